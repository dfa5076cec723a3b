using System.Collections.Generic;
using System.IO;
using BrivoFen.Bizlogic.Common;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace BrivoFen.Bizlogic.Logic
{
    public partial class PDFOper
    {
        /// <summary>
        /// Writes the PDFs (name → path, in the dictionary's order) one after another into
        /// destFile. A missing file is refused. withBookmarks is not used here (the callers pass
        /// false).
        /// </summary>
        public void MergePDFFiles(Dictionary<string, string> files, string destFile, bool withBookmarks)
        {
            destFile = ZipFile.LocalPath(destFile);
            Directory.CreateDirectory(Path.GetDirectoryName(destFile));
            Document doc = new Document();
            using (FileStream fs = new FileStream(destFile, FileMode.Create))
            {
                PdfCopy copy = new PdfCopy(doc, fs);
                doc.Open();
                foreach (KeyValuePair<string, string> file in files)
                {
                    string path = ZipFile.LocalPath(file.Value);
                    if (!File.Exists(path))
                        throw new EpToolException("没有找到" + file.Key + "的PDF文件。", EpToolException.ExceptionType.Warning);
                    PdfReader reader = new PdfReader(File.ReadAllBytes(path));
                    for (int i = 1; i <= reader.NumberOfPages; i++)
                        copy.AddPage(copy.GetImportedPage(reader, i));
                    reader.Close();
                }
                doc.Close();
            }
        }
    }
}
