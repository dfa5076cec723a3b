using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alvorio.CtlSkin;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.UI
{
    /// <summary>
    /// Chooses the project whose backups BackFileList lists when no project is open: xmlst holds
    /// the project names, SelXM the chosen one after OK.
    /// </summary>
    public class frmChooseBackProjectList : BaseForm
    {
        private IContainer components;
        private ListBox lstProject;
        private EpButton btnOk;
        private EpButton btnExit;

        public ArrayList xmlst = new ArrayList();
        public string SelXM = "";

        public frmChooseBackProjectList()
        {
            InitializeComponent();
        }

        private void frmChooseBackProjectList_Load(object sender, EventArgs e)
        {
            lstProject.Items.AddRange(xmlst.ToArray());
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (lstProject.SelectedItem == null)
            {
                EpMsgBox.ShowWarning("请选择一个项目!");
                return;
            }
            SelXM = lstProject.SelectedItem.ToString();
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
            this.lstProject = new ListBox();
            this.btnOk = new EpButton(this.components);
            this.btnExit = new EpButton(this.components);
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            this.pnlMain.Controls.Add(this.lstProject);
            this.pnlMain.Controls.Add(this.btnOk);
            this.pnlMain.Controls.Add(this.btnExit);
            this.lstProject.Location = new Point(12, 12);
            this.lstProject.Name = "lstProject";
            this.lstProject.Size = new Size(336, 220);
            this.lstProject.DoubleClick += new EventHandler(this.btnOk_Click);
            this.btnOk.Location = new Point(188, 242);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 25);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnExit.DialogResult = DialogResult.Cancel;
            this.btnExit.Location = new Point(273, 242);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(75, 25);
            this.btnExit.Text = "取消";
            this.CancelButton = this.btnExit;
            this.ClientSize = new Size(360, 278);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmChooseBackProjectList";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "选择项目";
            this.TitleText = "选择项目";
            this.Load += new EventHandler(this.frmChooseBackProjectList_Load);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
