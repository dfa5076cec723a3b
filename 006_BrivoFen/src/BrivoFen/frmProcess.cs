/*
 * A progress dialog for work that runs on the UI thread. Callers set Minimum and Maximum, then
 * push Message and CurrentValue as the work proceeds. Each value update repaints the form and
 * pumps pending messages so the window stays responsive. Closing the form sends a false notice to
 * the global cache.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen
{
    public class frmProcess : BaseForm
    {
        private IContainer components;

        private ProgressBar progressBar1;

        private Label lblStatus;
        public frmProcess()
        {
            InitializeComponent();
        }

        public string Message
        {
            set
            {
                lblStatus.Text = value;
                base.Invalidate();
            }
        }

        public int Minimum
        {
            set
            {
                progressBar1.Minimum = value;
                progressBar1.Invalidate();
            }
        }

        public int Maximum
        {
            set
            {
                progressBar1.Maximum = value;
                progressBar1.Invalidate();
            }
        }

        /// <summary>
        /// Set Minimum and Maximum first, because ProgressBar throws when Value falls outside that
        /// range.
        /// </summary>
        public int CurrentValue
        {
            set
            {
                progressBar1.Value = value;
                base.Invalidate();
                base.Activate();
                // Lets the bar and label redraw during long UI-thread work, but also lets other
                // queued input run before this setter returns.
                Application.DoEvents();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        private void frmProcess_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Sends this notice on every close, whatever the reason for closing.
            BrivoFen.Bizlogic.Component.GlobalCache.Instance.OnChange(this, new BrivoFen.Bizlogic.Component.EpNoticeEventArgs(false, ""));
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrivoFen.frmProcess));
            progressBar1 = new System.Windows.Forms.ProgressBar();
            lblStatus = new System.Windows.Forms.Label();
            pnlMain.SuspendLayout();
            SuspendLayout();
            pnlMain.Controls.Add(progressBar1);
            pnlMain.Controls.Add(lblStatus);
            pnlMain.Size = new System.Drawing.Size(477, 73);
            progressBar1.Location = new System.Drawing.Point(23, 27);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new System.Drawing.Size(432, 23);
            progressBar1.TabIndex = 0;
            lblStatus.AutoSize = true;
            lblStatus.BackColor = System.Drawing.Color.Transparent;
            lblStatus.ForeColor = System.Drawing.Color.Black;
            lblStatus.Location = new System.Drawing.Point(22, 9);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new System.Drawing.Size(0, 12);
            lblStatus.TabIndex = 1;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(485, 106);
            base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmProcess";
            base.Shadow = true;
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            base.Text = "生成中";
            base.TitleText = "生成中";
            base.TopMost = true;
            base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmProcess_FormClosing);
            pnlMain.ResumeLayout(false);
            pnlMain.PerformLayout();
            ResumeLayout(false);
        }
    }
}
