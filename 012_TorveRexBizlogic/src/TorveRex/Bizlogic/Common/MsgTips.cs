using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Bizlogic.Common
{
    /// <summary>
    /// A tip dialog for a message code: the code's text and what the user can do about it.
    /// </summary>
    public class MsgTips : Form
    {
        /// <summary>Message code → text, solution.</summary>
        private static readonly Dictionary<string, string[]> Messages = new Dictionary<string, string[]>
        {
            { "NZB001", new[] { "文件无法解析，可能已损坏或不是本程序支持的文件。", "请确认文件完整，或重新获取文件后再打开。" } },
        };

        public MsgTips(string code)
        {
            string[] msg;
            if (!Messages.TryGetValue(code, out msg))
                msg = new[] { code, "" };

            Text = "提示";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(380, 150);
            BackColor = Color.White;

            Label lblMsg = new Label { Name = "lblMsg", Text = msg[0], Location = new Point(20, 20), Size = new Size(340, 40), ForeColor = Color.Red };
            Label lblSolution = new Label { Name = "lblSolution", Text = msg[1], Location = new Point(20, 65), Size = new Size(340, 35) };
            Button btnOK = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(150, 110), Size = new Size(80, 26) };
            Controls.Add(lblMsg);
            Controls.Add(lblSolution);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            CancelButton = btnOK;
        }
    }
}
