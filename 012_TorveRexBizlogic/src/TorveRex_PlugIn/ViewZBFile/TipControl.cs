using System.Drawing;
using System.Windows.Forms;

namespace TorveRex_PlugIn.ViewZBFile
{
    /// <summary>
    /// A bar above a drawing link that shows the link's address, ready to copy.
    /// </summary>
    public class TipControl : UserControl
    {
        private readonly TextBox txtUrl;

        public TipControl()
        {
            Height = 28;
            BackColor = Color.FromArgb(255, 250, 220);
            Label lbl = new Label { Text = "图纸链接：", Dock = DockStyle.Left, Width = 70, TextAlign = ContentAlignment.MiddleLeft };
            txtUrl = new TextBox { Dock = DockStyle.Fill, ReadOnly = true, BorderStyle = BorderStyle.None, Name = "txtUrl", BackColor = BackColor };
            Controls.Add(txtUrl);
            Controls.Add(lbl);
        }

        public string Url
        {
            get { return txtUrl.Text; }
            set { txtUrl.Text = value; }
        }
    }
}
