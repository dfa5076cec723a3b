using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alvorio.CtlSkin;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Model;

namespace BrivoFen.UI
{
    /// <summary>
    /// Edits the open project's bid section (menu bjbg): project and section names and numbers, the
    /// owner and the tender agent of the ZBGL_BiaoDuanInfo row. OK writes them back and marks the
    /// project changed.
    /// </summary>
    public class frmChooseBD : BaseForm
    {
        private static readonly string[,] Items =
        {
            { "ProjectName", "项目名称：" }, { "ProjectNo", "项目编号：" }, { "BiaoDuanName", "标段名称：" },
            { "BiaoDuanNo", "标段编号：" }, { "JianSheDanWei", "建设单位：" }, { "DaiLiName", "招标代理：" }
        };

        private IContainer components;
        private EpButton btnOk;
        private EpButton btnExit;
        private BiaoDuanInfo model;

        public frmChooseBD()
        {
            InitializeComponent();
        }

        private void frmChooseBD_Load(object sender, EventArgs e)
        {
            model = new DB_BiaoDuanInfo().GetSingleModel();
            for (int i = 0; i < Items.GetLength(0); i++)
                pnlMain.Controls["txt" + Items[i, 0]].Text = (string)typeof(BiaoDuanInfo).GetField(Items[i, 0]).GetValue(model);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (pnlMain.Controls["txtBiaoDuanName"].Text.Trim() == "")
            {
                EpMsgBox.ShowWarning("标段名称不能为空!");
                return;
            }
            for (int i = 0; i < Items.GetLength(0); i++)
                typeof(BiaoDuanInfo).GetField(Items[i, 0]).SetValue(model, pnlMain.Controls["txt" + Items[i, 0]].Text.Trim());
            new DB_BiaoDuanInfo().Update(model);
            GlobalCache.Instance.OnChange(this, new EpNoticeEventArgs(true));
            this.DialogResult = DialogResult.OK;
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
            this.btnOk = new EpButton(this.components);
            this.btnExit = new EpButton(this.components);
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            for (int i = 0; i < Items.GetLength(0); i++)
            {
                Label label = new Label();
                label.Location = new Point(20, 24 + i * 34);
                label.Size = new Size(90, 20);
                label.Text = Items[i, 1];
                label.TextAlign = ContentAlignment.MiddleRight;
                EpTextBox text = new EpTextBox();
                text.Location = new Point(114, 22 + i * 34);
                text.Name = "txt" + Items[i, 0];
                text.Size = new Size(330, 21);
                this.pnlMain.Controls.Add(label);
                this.pnlMain.Controls.Add(text);
            }
            this.pnlMain.Controls.Add(this.btnOk);
            this.pnlMain.Controls.Add(this.btnExit);
            this.btnOk.Location = new Point(284, 232);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 25);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnExit.DialogResult = DialogResult.Cancel;
            this.btnExit.Location = new Point(369, 232);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(75, 25);
            this.btnExit.Text = "取消";
            this.CancelButton = this.btnExit;
            this.ClientSize = new Size(470, 272);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmChooseBD";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "标段信息编辑";
            this.TitleText = "标段信息编辑";
            this.Load += new EventHandler(this.frmChooseBD_Load);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
