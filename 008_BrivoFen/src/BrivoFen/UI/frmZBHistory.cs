using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Alvorio.CtlSkin;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;

namespace BrivoFen.UI
{
    /// <summary>
    /// The history of opened project files (menu Open_History), newest first, with the time each
    /// file was last saved. OK or a double-click returns the chosen file's path in Tag.
    /// </summary>
    public class frmZBHistory : BaseForm
    {
        private IContainer components;
        private EpDataGridView dgvList;
        private DataGridViewTextBoxColumn colPath;
        private DataGridViewTextBoxColumn colTime;
        private EpButton btnOk;
        private EpButton btnExit;

        public frmZBHistory()
        {
            InitializeComponent();
            dgvList.SetDefaultStyle();
        }

        private void frmZBHistory_Load(object sender, EventArgs e)
        {
            dgvList.Rows.Clear();
            string[] history = new SaveThread().GetOpenHistory();
            for (int i = history.Length - 1; i >= 0; i--)
            {
                string time = File.Exists(history[i]) ? File.GetLastWriteTime(history[i]).ToString("yyyy-MM-dd HH:mm:ss") : "文件不存在";
                dgvList.Rows.Add(history[i], time);
            }
            dgvList.ClearSelection();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (dgvList.SelectedRows.Count == 0)
            {
                EpMsgBox.ShowWarning("请选择一个文件!");
                return;
            }
            string path = dgvList.SelectedRows[0].Cells[0].Value.ToString();
            if (!File.Exists(path))
            {
                EpMsgBox.ShowWarning("不存在这个文件!");
                return;
            }
            this.Tag = path;
            this.DialogResult = DialogResult.OK;
        }

        private void dgvList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
                btnOk_Click(sender, e);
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
            this.dgvList = new EpDataGridView();
            this.colPath = new DataGridViewTextBoxColumn();
            this.colTime = new DataGridViewTextBoxColumn();
            this.btnOk = new EpButton(this.components);
            this.btnExit = new EpButton(this.components);
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.SuspendLayout();
            this.pnlMain.Controls.Add(this.dgvList);
            this.pnlMain.Controls.Add(this.btnOk);
            this.pnlMain.Controls.Add(this.btnExit);
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            this.dgvList.BackgroundColor = SystemColors.Window;
            this.dgvList.Columns.AddRange(new DataGridViewColumn[] { this.colPath, this.colTime });
            this.dgvList.Location = new Point(0, 0);
            this.dgvList.MultiSelect = false;
            this.dgvList.Name = "dgvList";
            this.dgvList.ReadOnly = true;
            this.dgvList.RowHeadersVisible = false;
            this.dgvList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvList.Size = new Size(600, 300);
            this.dgvList.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvList_CellDoubleClick);
            this.colPath.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colPath.HeaderText = "文件路径";
            this.colPath.Name = "colPath";
            this.colTime.HeaderText = "保存时间";
            this.colTime.Name = "colTime";
            this.colTime.Width = 140;
            this.btnOk.Location = new Point(430, 310);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 25);
            this.btnOk.Text = "打开";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnExit.DialogResult = DialogResult.Cancel;
            this.btnExit.Location = new Point(515, 310);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(75, 25);
            this.btnExit.Text = "取消";
            this.CancelButton = this.btnExit;
            this.ClientSize = new Size(600, 345);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmZBHistory";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "历史文件记录";
            this.TitleText = "历史文件记录";
            this.Load += new EventHandler(this.frmZBHistory_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
