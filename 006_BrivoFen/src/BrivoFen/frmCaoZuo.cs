using System;
using System.ComponentModel;
using System.Windows.Forms;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen
{
    /// <summary>
    /// The operation settings (menu_zmtset): the minutes between the automatic saves and backups of
    /// the open project (configuration AutoBackupTime, read when a project is opened).
    /// </summary>
    public class frmCaoZuo : BaseForm
    {
        private IContainer components;
        private Label lblBackup;
        private NumericUpDown numBackup;
        private Alvorio.CtlSkin.EpButton btnOk;
        private Alvorio.CtlSkin.EpButton btnCancel;

        public frmCaoZuo()
        {
            InitializeComponent();
        }

        private void frmCaoZuo_Load(object sender, EventArgs e)
        {
            decimal minutes;
            numBackup.Value = decimal.TryParse(Frame_Config.GetConfigValue("AutoBackupTime"), out minutes) ? Math.Max(numBackup.Minimum, Math.Min(numBackup.Maximum, minutes)) : 5;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Frame_Config.SetConfigValue("AutoBackupTime", numBackup.Value.ToString());
            this.DialogResult = DialogResult.OK;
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
            this.lblBackup = new System.Windows.Forms.Label();
            this.numBackup = new System.Windows.Forms.NumericUpDown();
            this.btnOk = new Alvorio.CtlSkin.EpButton(this.components);
            this.btnCancel = new Alvorio.CtlSkin.EpButton(this.components);
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBackup)).BeginInit();
            this.SuspendLayout();
            this.pnlMain.Controls.Add(this.lblBackup);
            this.pnlMain.Controls.Add(this.numBackup);
            this.pnlMain.Controls.Add(this.btnOk);
            this.pnlMain.Controls.Add(this.btnCancel);
            this.lblBackup.Location = new System.Drawing.Point(24, 30);
            this.lblBackup.Name = "lblBackup";
            this.lblBackup.Size = new System.Drawing.Size(180, 20);
            this.lblBackup.Text = "自动保存及备份间隔（分钟）：";
            this.numBackup.Location = new System.Drawing.Point(210, 28);
            this.numBackup.Maximum = new decimal(new int[] { 120, 0, 0, 0 });
            this.numBackup.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numBackup.Name = "numBackup";
            this.numBackup.Size = new System.Drawing.Size(80, 21);
            this.numBackup.Value = new decimal(new int[] { 5, 0, 0, 0 });
            this.btnOk.Location = new System.Drawing.Point(130, 76);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 25);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(215, 76);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.Text = "取消";
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(320, 120);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCaoZuo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "操作设置";
            this.Load += new System.EventHandler(this.frmCaoZuo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numBackup)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
