using System.Windows.Forms;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.UI.MIREVEX
{
    /// <summary>Asks for the contract platform's account (LoginID, LoginPWD); OK with both filled.</summary>
    public class frmC2PLogin : BaseForm
    {
        private readonly TextBox txtLoginID = new TextBox { Name = "txtLoginID", Location = new System.Drawing.Point(90, 20), Width = 200 };
        private readonly TextBox txtLoginPWD = new TextBox { Name = "txtLoginPWD", Location = new System.Drawing.Point(90, 55), Width = 200, UseSystemPasswordChar = true };

        public frmC2PLogin()
        {
            TitleText = Text = "合同平台登录";
            Size = new System.Drawing.Size(340, 180);
            var ok = new Button { Name = "btnOK", Text = "登录", Location = new System.Drawing.Point(90, 90) };
            ok.Click += (s, e) =>
            {
                if (LoginID != "" && LoginPWD != "")
                    DialogResult = DialogResult.OK;
            };
            pnlMain.Controls.AddRange(new Control[] { new Label { Text = "账号：", Location = new System.Drawing.Point(20, 23), AutoSize = true }, txtLoginID,
                new Label { Text = "密码：", Location = new System.Drawing.Point(20, 58), AutoSize = true }, txtLoginPWD, ok });
        }

        public string LoginID
        {
            get { return txtLoginID.Text.Trim(); }
        }

        public string LoginPWD
        {
            get { return txtLoginPWD.Text; }
        }
    }
}
