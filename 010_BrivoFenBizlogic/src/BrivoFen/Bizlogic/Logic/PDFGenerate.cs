using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace BrivoFen.Bizlogic.Logic
{
    /// <summary>
    /// Writes a PDF made of other PDFs (the bill: cover, description, bill) and of text and tables
    /// (iTextSharp): NewDocumentFor416 opens the output, OpenPdf starts it, InsertPDF adds a
    /// file's pages under a bookmark, ClosePdf ends it.
    /// </summary>
    public class PDFGenerate
    {
        private Document document;
        private PdfOutline root;

        public PdfWriter Pdfwriter { get; private set; }

        public Document Document
        {
            get { return document; }
        }

        /// <summary>A new A4 document writing to path; fs is the output stream, which the caller closes.</summary>
        public void NewDocumentFor416(string path, out FileStream fs)
        {
            fs = new FileStream(path, FileMode.Create, FileAccess.Write);
            document = new Document(PageSize.A4, 36, 36, 36, 36);
            Pdfwriter = PdfWriter.GetInstance(document, fs);
        }

        public void OpenPdf()
        {
            document.Open();
            root = Pdfwriter.DirectContent.RootOutline;
        }

        /// <summary>Adds the pages of the PDF at path (none when there is no such file), the first under a bookmark named title.</summary>
        public void InsertPDF(string path, string title)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return;
            PdfReader reader = new PdfReader(File.ReadAllBytes(path));
            PdfContentByte content = Pdfwriter.DirectContent;
            for (int i = 1; i <= reader.NumberOfPages; i++)
            {
                document.SetPageSize(reader.GetPageSizeWithRotation(i));
                document.NewPage();
                content.AddTemplate(Pdfwriter.GetImportedPage(reader, i), 0, 0);
                if (i == 1)
                    new PdfOutline(root, new PdfDestination(PdfDestination.FITH, document.PageSize.Height), title);
            }
            document.SetPageSize(PageSize.A4);
        }

        /// <summary>Starts a new page with a bookmark named title.</summary>
        public void NewChapter(string title)
        {
            document.NewPage();
            // An empty paragraph puts the page in place, so the bookmark points at it.
            document.Add(new Paragraph(" "));
            new PdfOutline(root, new PdfDestination(PdfDestination.FITH, document.PageSize.Height), title);
        }

        public void ClosePdf()
        {
            if (document != null && document.IsOpen())
                document.Close();
        }

        /// <summary>
        /// A Chinese font for the text written here: the Windows SimSun, else the WenQuanYi font
        /// of Debian's fonts-wqy-microhei, else a font without Chinese glyphs.
        /// </summary>
        public static BaseFont ChineseFont()
        {
            string[] fonts =
            {
                Path.Combine(System.Environment.GetEnvironmentVariable("WINDIR") ?? "C:\\Windows", "Fonts", "simsun.ttc") + ",0",
                "/usr/share/fonts/truetype/wqy/wqy-microhei.ttc,0",
                "/usr/share/fonts/truetype/wqy/wqy-zenhei.ttc,0"
            };
            foreach (string font in fonts)
            {
                if (File.Exists(font.Substring(0, font.Length - 2)))
                    return BaseFont.CreateFont(font, BaseFont.IDENTITY_H, BaseFont.EMBEDDED);
            }
            return BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.WINANSI, BaseFont.NOT_EMBEDDED);
        }
    }
}
