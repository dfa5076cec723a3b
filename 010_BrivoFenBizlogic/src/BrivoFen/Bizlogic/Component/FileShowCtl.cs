using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace BrivoFen.Bizlogic.Component
{
    /// <summary>
    /// Shows a document inside a page (the help page's guide, the pages' PDFs): a web page as its
    /// text, with the line breaks of its paragraphs, headings, list items and rows; a PDF as the
    /// text of its pages; any other file as its text.
    /// </summary>
    public partial class FileShowCtl : UserControl
    {
        private readonly RichTextBox view;

        public FileShowCtl()
        {
            view = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, BorderStyle = BorderStyle.None, BackColor = Color.White, Name = "view" };
            Controls.Add(view);
        }

        /// <summary>How a PDF would be laid out (the viewer's page mode); text is shown the same in every mode.</summary>
        public int PDFViewMode { get; set; }

        /// <summary>The file shown ("" when none).</summary>
        public string FileName { get; private set; } = "";

        /// <summary>Shows the file; a file attached to the project is shown the same way.</summary>
        public void ShowFile(string path, bool isAttachment)
        {
            FileName = path;
            strNewFileName = path;
            string text = Regex.IsMatch(path, @"\.pdf$", RegexOptions.IgnoreCase) ? PdfText(path) : File.ReadAllText(path);
            if (Regex.IsMatch(Path.GetExtension(path), @"^\.html?$", RegexOptions.IgnoreCase))
            {
                text = Regex.Replace(text, @"<(script|style|head)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                text = Regex.Replace(text, @"\s+", " ");
                text = Regex.Replace(text, @"<br\s*/?>|</(p|div|h\d|li|tr|title)>", "\n", RegexOptions.IgnoreCase);
                text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", ""));
                text = Regex.Replace(text, @" *\n *", "\n").Trim();
            }
            view.Text = text;
        }

        /// <summary>Lets go of the file shown.</summary>
        public void CloseFile()
        {
            FileName = "";
            strNewFileName = "";
            view.Text = "";
        }
    }
}
