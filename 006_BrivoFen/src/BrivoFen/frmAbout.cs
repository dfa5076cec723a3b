using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen
{
    /// <summary>
    /// The about box (menu_about): the program's name, version and tool version from the
    /// configuration, the service company (appSetting CompanyName, as the status bar) and
    /// its telephone (appSetting SupportTel).
    /// </summary>
    public class frmAbout : BaseForm
    {
        private IContainer components;
        private Label lblSoftName;
        private Label lblVersion;
        private Label lblCompany;
        private Label lblTel;
        private Alvorio.CtlSkin.EpButton btnOk;

        public frmAbout()
        {
            InitializeComponent();
        }

        private void frmAbout_Load(object sender, EventArgs e)
        {
            lblSoftName.Text = Frame_Config.GetConfigValue("SoftName") + Frame_Config.GetConfigValue("CurSoftVersion");
            lblVersion.Text = "程序版本：" + Frame_Config.GetConfigValue("CurToolVersion");
            string company = ConfigurationManager.AppSettings["CompanyName"];
            lblCompany.Text = "技术支持：" + (string.IsNullOrEmpty(company) ? "示例咨询服务机构" : company);
            lblTel.Text = "服务电话：" + ConfigurationManager.AppSettings["SupportTel"];
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblSoftName = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblCompany = new System.Windows.Forms.Label();
            this.lblTel = new System.Windows.Forms.Label();
            this.btnOk = new Alvorio.CtlSkin.EpButton(this.components);
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            this.pnlMain.Controls.Add(this.lblSoftName);
            this.pnlMain.Controls.Add(this.lblVersion);
            this.pnlMain.Controls.Add(this.lblCompany);
            this.pnlMain.Controls.Add(this.lblTel);
            this.pnlMain.Controls.Add(this.btnOk);
            this.lblSoftName.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lblSoftName.Location = new System.Drawing.Point(24, 24);
            this.lblSoftName.Name = "lblSoftName";
            this.lblSoftName.Size = new System.Drawing.Size(352, 24);
            this.lblVersion.Location = new System.Drawing.Point(24, 64);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(352, 20);
            this.lblCompany.Location = new System.Drawing.Point(24, 92);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(352, 20);
            this.lblTel.Location = new System.Drawing.Point(24, 120);
            this.lblTel.Name = "lblTel";
            this.lblTel.Size = new System.Drawing.Size(352, 20);
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(300, 156);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 25);
            this.btnOk.Text = "确定";
            this.AcceptButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(400, 196);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "关于";
            this.Load += new System.EventHandler(this.frmAbout_Load);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
