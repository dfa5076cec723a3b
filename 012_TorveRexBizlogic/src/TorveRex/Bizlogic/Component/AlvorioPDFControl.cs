// Plain stand-in for the PDF renderer control the viewer embeds: it reads the PDF with the served
// PdfPig package and shows the document's page count and each page's text (no images, no layout).
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;

namespace TorveRex.Bizlogic.Component
{
    public class AlvorioPDFControl : UserControl
    {
        private readonly TextBox txtPages;

        public AlvorioPDFControl()
        {
            BackColor = Color.White;
            txtPages = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, BackColor = Color.White, Name = "txtPages" };
            Controls.Add(txtPages);
        }

        /// <summary>The PDF view mode (BasicDB.PdfOpenType) the control was made for.</summary>
        public string ControlType { get; set; }

        public void LoadFile(string path)
        {
            StringBuilder sb = new StringBuilder();
            // Read from a copy in memory, so the file stays free to be deleted.
            using (PdfDocument doc = PdfDocument.Open(File.ReadAllBytes(path)))
            {
                sb.AppendLine(Path.GetFileName(path) + "（共 " + doc.NumberOfPages + " 页）");
                foreach (Page page in doc.GetPages())
                {
                    sb.AppendLine();
                    sb.AppendLine("—— 第 " + page.Number + " 页 ——");
                    sb.AppendLine(page.Text);
                }
            }
            txtPages.Text = sb.ToString();
        }

        public void CloseFile()
        {
            txtPages.Text = "";
        }
    }
}
