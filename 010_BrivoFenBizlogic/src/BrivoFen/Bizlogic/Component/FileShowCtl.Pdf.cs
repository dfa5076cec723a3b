using System.IO;
using System.Text;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;

namespace BrivoFen.Bizlogic.Component
{
    public partial class FileShowCtl
    {
        /// <summary>The page modes of PDFViewMode.</summary>
        public static class ePDFViewMode
        {
            /// <summary>Pages side by side, as for comparing.</summary>
            public const int PDFCompare = 6;
        }

        /// <summary>The file shown; "" (or null once a page cleared it) when none.</summary>
        public string strNewFileName = "";

        /// <summary>The PDF's page count and the text of each page, read from a copy in memory so the file stays free.</summary>
        private static string PdfText(string path)
        {
            StringBuilder sb = new StringBuilder();
            using (PdfDocument doc = PdfDocument.Open(File.ReadAllBytes(path)))
            {
                sb.AppendLine(Path.GetFileName(path) + "（共 " + doc.NumberOfPages + " 页）");
                foreach (Page page in doc.GetPages())
                {
                    sb.AppendLine();
                    sb.AppendLine("—— 第 " + page.Number + " 页 ——");
                    sb.AppendLine(ContentOrderTextExtractor.GetText(page));
                }
            }
            return sb.ToString();
        }
    }
}
