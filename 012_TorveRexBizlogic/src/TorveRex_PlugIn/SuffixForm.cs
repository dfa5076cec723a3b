using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex_PlugIn
{
    /// <summary>Lists the file extensions taken: txtSuffix ("*.a;*.b"), or by kind in dicSuffix.</summary>
    public class SuffixForm : Form
    {
        public string txtSuffix = "";
        public Dictionary<string, string> dicSuffix;

        public SuffixForm()
        {
            Text = "支持的文件后缀";
            ClientSize = new Size(360, 220);
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
        }

        protected override void OnLoad(System.EventArgs e)
        {
            List<string> lines = new List<string>();
            if (dicSuffix != null)
                foreach (KeyValuePair<string, string> kind in dicSuffix)
                    lines.Add(kind.Key + "：" + kind.Value);
            else
                lines.AddRange((txtSuffix.Contains("|") ? txtSuffix.Split('|')[1] : txtSuffix).Split(';'));
            Controls.Add(new TextBox { Name = "txtList", Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, BackColor = Color.White, Lines = lines.ToArray() });
            base.OnLoad(e);
        }
    }
}
