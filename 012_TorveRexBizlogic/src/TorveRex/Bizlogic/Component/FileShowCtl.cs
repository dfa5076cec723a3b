using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Bizlogic.Component
{
    /// <summary>
    /// Shows one file by its view type (ComFunction.GetFileTypeByFileName): "1" a PDF in the PDF
    /// control, "3" a picture, "5" a text or web page as text, "6" a link (fileName is the
    /// address); other types by name and size.
    /// </summary>
    public class FileShowCtl : UserControl
    {
        private Control view;

        public FileShowCtl(string fileType, string fileName)
        {
            FileType = fileType;
            BackColor = Color.White;
            if (fileType == "1")
            {
                AlvorioPDFControl1 = new AlvorioPDFControl { Dock = DockStyle.Fill, ControlType = BasicDB.Instance.PdfOpenType };
                view = AlvorioPDFControl1;
            }
            else if (fileType == "3")
                view = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
            else if (fileType == "6")
            {
                LinkLabel link = new LinkLabel { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = fileName };
                view = link;
            }
            else if (fileType == "5")
                view = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, BackColor = Color.White };
            else
                view = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            view.Name = "view";
            Controls.Add(view);
        }

        /// <summary>The view type this control was made for.</summary>
        public string FileType { get; private set; }

        /// <summary>The PDF control of a type "1" view; null for other types.</summary>
        public AlvorioPDFControl AlvorioPDFControl1 { get; private set; }

        /// <summary>Shows the file; an attachment is shown the same way.</summary>
        public void ShowFile(string path, bool isAttachment = false)
        {
            CloseFile();
            if (!File.Exists(path))
            {
                view.Text = "文件不存在：" + Path.GetFileName(path);
                return;
            }
            if (AlvorioPDFControl1 != null)
                AlvorioPDFControl1.LoadFile(path);
            else if (view is PictureBox)
                // Loaded from a copy in memory, so the file stays free to be deleted.
                ((PictureBox)view).Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
            else if (view is TextBox)
                view.Text = File.ReadAllText(path);
            else
                view.Text = "文件：" + Path.GetFileName(path) + "（" + (new FileInfo(path).Length / 1024.0).ToString("0.#") + " KB）";
        }

        /// <summary>Lets go of the file shown.</summary>
        public void CloseFile()
        {
            if (AlvorioPDFControl1 != null)
                AlvorioPDFControl1.CloseFile();
            else if (view is PictureBox && ((PictureBox)view).Image != null)
            {
                ((PictureBox)view).Image.Dispose();
                ((PictureBox)view).Image = null;
            }
            else if (!(view is LinkLabel))
                view.Text = "";
        }
    }
}
