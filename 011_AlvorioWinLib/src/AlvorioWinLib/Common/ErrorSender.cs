using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace AlvorioWinLib.Common
{
    /// <summary>
    /// The error report dialog: shows the program and version, the open project file, the error
    /// text and the end of the day's log, so the user can pass them on to support.
    /// </summary>
    public class ErrorSender : Form
    {
        private const int LogTailChars = 4000;

        private TextBox txtReport;
        private Button btnClose;

        public string ErrorInfo { get; set; }
        public string ProjectFilePath { get; set; }
        public string SysNameAndVersion { get; set; }
        public string LogFile { get; set; }

        public ErrorSender()
        {
            txtReport = new TextBox();
            btnClose = new Button();
            SuspendLayout();
            txtReport.Multiline = true;
            txtReport.ReadOnly = true;
            txtReport.ScrollBars = ScrollBars.Both;
            txtReport.Location = new Point(12, 12);
            txtReport.Size = new Size(520, 300);
            txtReport.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btnClose.Text = "关闭";
            btnClose.Location = new Point(457, 322);
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.DialogResult = DialogResult.OK;
            ClientSize = new Size(544, 356);
            Controls.Add(txtReport);
            Controls.Add(btnClose);
            AcceptButton = btnClose;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            Text = "错误报告";
            ResumeLayout(false);
        }

        protected override void OnLoad(EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("软件：" + SysNameAndVersion);
            sb.AppendLine("工程文件：" + ProjectFilePath);
            sb.AppendLine("错误信息：" + ErrorInfo);
            sb.AppendLine("日志文件：" + LogFile);
            if (!string.IsNullOrEmpty(LogFile) && File.Exists(LogFile))
            {
                string log = File.ReadAllText(LogFile);
                sb.AppendLine(log.Length > LogTailChars ? log.Substring(log.Length - LogTailChars) : log);
            }
            txtReport.Text = sb.ToString();
            base.OnLoad(e);
        }
    }
}
