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
            { "W002", new[] { "文件大小超过{FileSize}M，无法导入。", "请压缩文件或分开导入。" } },
            { "ZL001", new[] { "该PDF中含有超链接，无法导入！请去除超链接后重新导入。", "{LinkList}" } },
        };

        public MsgTips(string code)
            : this(code, null)
        {
        }

        /// <summary>
        /// A tip whose texts take the values of args for their {name} marks; "_solutionTitle" is
        /// put before the solution text.
        /// </summary>
        public MsgTips(string code, Dictionary<string, string> args)
        {
            string[] msg;
            if (!Messages.TryGetValue(code, out msg))
                msg = new[] { code, "" };
            msg = (string[])msg.Clone();
            if (args != null)
            {
                foreach (KeyValuePair<string, string> arg in args)
                    for (int i = 0; i < msg.Length; i++)
                        msg[i] = msg[i].Replace("{" + arg.Key + "}", arg.Value);
                string title;
                if (args.TryGetValue("_solutionTitle", out title))
                    msg[1] = title + "\r\n" + msg[1];
            }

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
