using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BrivoFen.Bizlogic.Component;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;

namespace BrivoFen
{
    /// <summary>
    /// Shows a PDF file (menu help: help\help.pdf beside the program): the text of its pages, read
    /// with PdfPig, one page after the other. A missing file is said in the window.
    /// </summary>
    public class frmViewPDF : BaseForm
    {
        private IContainer components;
        private TextBox txtPages;
        private readonly string pdfPath;

        public frmViewPDF(string pdfPath)
        {
            this.pdfPath = pdfPath;
            InitializeComponent();
        }

        private void frmViewPDF_Load(object sender, EventArgs e)
        {
            string path = Path.DirectorySeparatorChar == '/' ? pdfPath.Replace('\\', '/') : pdfPath;
            if (!File.Exists(path))
            {
                txtPages.Text = "文件不存在：" + pdfPath;
                return;
            }
            StringBuilder sb = new StringBuilder();
            using (PdfDocument doc = PdfDocument.Open(File.ReadAllBytes(path)))
            {
                foreach (Page page in doc.GetPages())
                {
                    sb.AppendLine("—— 第 " + page.Number + " 页 / 共 " + doc.NumberOfPages + " 页 ——");
                    // The page's letters line by line, from the top.
                    foreach (var line in page.Letters.GroupBy(l => Math.Round(l.StartBaseLine.Y)).OrderByDescending(g => g.Key))
                        sb.AppendLine(string.Concat(line.OrderBy(l => l.StartBaseLine.X).Select(l => l.Value)));
                    sb.AppendLine();
                }
            }
            txtPages.Text = sb.ToString();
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
            this.components = new System.ComponentModel.Container();
            this.txtPages = new System.Windows.Forms.TextBox();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            this.pnlMain.Controls.Add(this.txtPages);
            this.txtPages.BackColor = System.Drawing.Color.White;
            this.txtPages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPages.Multiline = true;
            this.txtPages.Name = "txtPages";
            this.txtPages.ReadOnly = true;
            this.txtPages.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ClientSize = new System.Drawing.Size(760, 560);
            this.Name = "frmViewPDF";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "帮助";
            this.Load += new System.EventHandler(this.frmViewPDF_Load);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
