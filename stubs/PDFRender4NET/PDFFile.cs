// Stand-in for the PDF renderer and printer (O2S.Components.PDFRender4NET), outside code. A plain
// renderer: it reads the PDF with the served PdfPig package and draws each page as the page's words
// at their places (no images, no vector drawing) on a 100 dpi bitmap, then prints the bitmaps through
// System.Drawing.Printing, or, when the settings say "print to file", writes them as PNG files
// (PrintFileName, else the PDF's name, with -1.png, -2.png...), which needs no installed printer.
// Only the members the suite calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using O2S.Components.PDFRender4NET.Printing;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;

namespace O2S.Components.PDFRender4NET
{
    public partial class PDFFile : IDisposable
    {
        PdfDocument document;
        string fileName;

        /// <summary>Raised before each page is printed; setting Cancel stops the printing.</summary>
        public event PrintPageEventHandler BeforePrintPage;

        /// <summary>Raised after each page is printed.</summary>
        public event PrintPageEventHandler AfterPrintPage;

        public static PDFFile Open(string fileName)
        {
            return new PDFFile { document = PdfDocument.Open(fileName), fileName = fileName };
        }

        public int PageCount
        {
            get { return document.NumberOfPages; }
        }

        /// <summary>Prints the pages that the settings' range names (all when none).</summary>
        public void Print(PDFPrintSettings settings)
        {
            PrinterSettings ps = settings.PrinterSettings;
            int first = 1, last = PageCount;
            if (ps.PrintRange == PrintRange.SomePages)
            {
                first = Math.Max(1, ps.FromPage);
                last = Math.Min(PageCount, ps.ToPage);
            }
            var pages = new List<Bitmap>();
            try
            {
                for (int number = first; number <= last; number++)
                {
                    Page page = document.GetPage(number);
                    // 100 dpi: one pixel per print unit (1/100 inch); PDF points are 1/72 inch.
                    var bmp = new Bitmap((int)(page.Width * 100 / 72), (int)(page.Height * 100 / 72));
                    bmp.SetResolution(100, 100);
                    pages.Add(bmp);
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        g.Clear(Color.White);
                        var bounds = new Rectangle(0, 0, bmp.Width, bmp.Height);
                        var e = new PrintPageEventArgs(g, bounds, bounds, new PageSettings(ps));
                        if (BeforePrintPage != null) BeforePrintPage(this, e);
                        if (e.Cancel) { pages.Remove(bmp); bmp.Dispose(); break; }
                        DrawPage(page, g, 100f / 72f);
                        if (AfterPrintPage != null) AfterPrintPage(this, e);
                        if (e.Cancel) break;
                    }
                }
                if (pages.Count == 0) return;
                if (ps.PrintToFile)
                    SavePages(pages, string.IsNullOrEmpty(ps.PrintFileName) ? fileName : ps.PrintFileName);
                else
                    SendToPrinter(pages, ps, settings.PageScaling);
            }
            finally
            {
                pages.ForEach(b => b.Dispose());
            }
        }

        static void DrawPage(Page page, Graphics g, float scale)
        {
            foreach (Word word in page.GetWords())
            {
                float size = (float)Math.Max(1, word.BoundingBox.Height) * scale;
                using (var font = new Font(FontFamily.GenericSansSerif, size, GraphicsUnit.Pixel))
                {
                    g.DrawString(word.Text, font, Brushes.Black, (float)word.BoundingBox.Left * scale,
                        (float)(page.Height - word.BoundingBox.Top) * scale);
                }
            }
        }

        static void SavePages(List<Bitmap> pages, string target)
        {
            string stem = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(target)), Path.GetFileNameWithoutExtension(target));
            for (int i = 0; i < pages.Count; i++) pages[i].Save(stem + "-" + (i + 1) + ".png", ImageFormat.Png);
        }

        static void SendToPrinter(List<Bitmap> pages, PrinterSettings ps, PageScaling scaling)
        {
            int index = 0;
            using (var doc = new PrintDocument())
            {
                doc.PrinterSettings = ps;
                doc.PrintController = new StandardPrintController();
                doc.PrintPage += (o, e) =>
                {
                    Bitmap bmp = pages[index++];
                    Rectangle area = scaling == PageScaling.FitToPrinterMargins ? e.MarginBounds : new Rectangle(e.PageBounds.Location, bmp.Size);
                    e.Graphics.DrawImage(bmp, area);
                    e.HasMorePages = index < pages.Count;
                };
                doc.Print();
            }
        }

        public void Dispose()
        {
            document.Dispose();
        }
    }
}

namespace O2S.Components.PDFRender4NET.Printing
{
    public enum PageScaling
    {
        ActualSize,
        FitToPrinterMargins
    }

    public partial class PDFPrintSettings
    {
        public PrinterSettings PrinterSettings;
        public PageScaling PageScaling = PageScaling.FitToPrinterMargins;

        public PDFPrintSettings(PrinterSettings printerSettings)
        {
            PrinterSettings = printerSettings;
        }
    }
}
