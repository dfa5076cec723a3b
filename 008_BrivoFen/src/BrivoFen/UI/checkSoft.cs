using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Alvorio.CtlSkin;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.UI
{
    /// <summary>
    /// The software check (menu menu_checksoft): whether what the program needs is in place — the
    /// system database, the standard pages, the template and work folders, the help file and Word.
    /// Each item shows 正常 or what is wrong; 重新检查 runs the checks again.
    /// </summary>
    public class checkSoft : BaseForm
    {
        private IContainer components;
        private EpDataGridView dgvCheck;
        private DataGridViewTextBoxColumn colItem;
        private DataGridViewTextBoxColumn colResult;
        private EpButton btnCheck;
        private EpButton btnExit;

        public checkSoft()
        {
            InitializeComponent();
            dgvCheck.SetDefaultStyle();
        }

        private void checkSoft_Load(object sender, EventArgs e)
        {
            RunChecks();
        }

        private void RunChecks()
        {
            dgvCheck.Rows.Clear();
            Check("系统数据库", () => new DBHelper(0).Query_Table("select ConfigName from Frame_Config").Rows.Count > 0 ? "" : "没有配置数据");
            Check("标准页面组件", () => File.Exists(Path.Combine(FileOpi.GetCurrentDir(), "ZTBBiz.dll")) ? "" : "缺少ZTBBiz.dll");
            Check("模板目录", () => Directory.Exists(FileOpi.GetTemplateDir()) ? "" : "不存在：" + FileOpi.GetTemplateDir());
            Check("工作目录", () =>
            {
                Directory.CreateDirectory(FileOpi.GetWorkSpaceDir());
                string probe = Path.Combine(FileOpi.GetWorkSpaceDir(), Guid.NewGuid().ToString("N"));
                File.WriteAllText(probe, "");
                File.Delete(probe);
                return "";
            });
            Check("帮助文件", () => File.Exists(Path.Combine(FileOpi.GetCurrentDir(), "help", "help.pdf")) ? "" : "缺少help\\help.pdf");
            Check("Word", () => string.IsNullOrEmpty(GlobalCache.Instance.WordVersion) ? "没有找到Word" : "");
            dgvCheck.ClearSelection();
        }

        /// <summary>One row: the item and 正常, or the problem the check names (or its error).</summary>
        private void Check(string item, Func<string> check)
        {
            string problem;
            try
            {
                problem = check();
            }
            catch (Exception ex)
            {
                problem = ex.Message;
            }
            dgvCheck.Rows.Add(item, problem == "" ? "正常" : problem);
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            RunChecks();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dgvCheck = new EpDataGridView();
            this.colItem = new DataGridViewTextBoxColumn();
            this.colResult = new DataGridViewTextBoxColumn();
            this.btnCheck = new EpButton(this.components);
            this.btnExit = new EpButton(this.components);
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCheck)).BeginInit();
            this.SuspendLayout();
            this.pnlMain.Controls.Add(this.dgvCheck);
            this.pnlMain.Controls.Add(this.btnCheck);
            this.pnlMain.Controls.Add(this.btnExit);
            this.dgvCheck.AllowUserToAddRows = false;
            this.dgvCheck.AllowUserToDeleteRows = false;
            this.dgvCheck.BackgroundColor = SystemColors.Window;
            this.dgvCheck.Columns.AddRange(new DataGridViewColumn[] { this.colItem, this.colResult });
            this.dgvCheck.Location = new Point(0, 0);
            this.dgvCheck.Name = "dgvCheck";
            this.dgvCheck.ReadOnly = true;
            this.dgvCheck.RowHeadersVisible = false;
            this.dgvCheck.Size = new Size(460, 220);
            this.colItem.HeaderText = "检查项";
            this.colItem.Name = "colItem";
            this.colItem.Width = 140;
            this.colResult.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colResult.HeaderText = "检查结果";
            this.colResult.Name = "colResult";
            this.btnCheck.Location = new Point(290, 230);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new Size(75, 25);
            this.btnCheck.Text = "重新检查";
            this.btnCheck.Click += new EventHandler(this.btnCheck_Click);
            this.btnExit.DialogResult = DialogResult.Cancel;
            this.btnExit.Location = new Point(375, 230);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(75, 25);
            this.btnExit.Text = "关闭";
            this.CancelButton = this.btnExit;
            this.ClientSize = new Size(460, 265);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "checkSoft";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "软件检查";
            this.TitleText = "软件检查";
            this.Load += new EventHandler(this.checkSoft_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCheck)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
