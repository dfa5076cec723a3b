using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace BrivoFen.Bizlogic.Common
{
    public static partial class ComFunction
    {
        /// <summary>
        /// Writes target: the PDF source with a watermark on every page (004's BSTool, the tender
        /// body): the image at imagePath centred when withImage, the text across the page when withText.
        /// </summary>
        public static void ChangePDF(string source, string target, bool withImage, string imagePath, bool withText, string text)
        {
            PdfReader reader = new PdfReader(File.ReadAllBytes(source));
            using (FileStream output = new FileStream(target, FileMode.Create, FileAccess.Write))
            {
                PdfStamper stamper = new PdfStamper(reader, output);
                PdfGState faint = new PdfGState { FillOpacity = 0.3f };
                for (int page = 1; page <= reader.NumberOfPages; page++)
                {
                    Rectangle size = reader.GetPageSizeWithRotation(page);
                    PdfContentByte over = stamper.GetOverContent(page);
                    over.SaveState();
                    over.SetGState(faint);
                    if (withImage && File.Exists(imagePath))
                    {
                        Image image = Image.GetInstance(File.ReadAllBytes(imagePath));
                        image.SetAbsolutePosition((size.Width - image.Width) / 2, (size.Height - image.Height) / 2);
                        over.AddImage(image);
                    }
                    if (withText && !string.IsNullOrEmpty(text))
                    {
                        over.BeginText();
                        over.SetFontAndSize(BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.WINANSI, false), 36);
                        over.ShowTextAligned(Element.ALIGN_CENTER, text, size.Width / 2, size.Height / 2, 45);
                        over.EndText();
                    }
                    over.RestoreState();
                }
                stamper.Close();
            }
        }
    }
}
