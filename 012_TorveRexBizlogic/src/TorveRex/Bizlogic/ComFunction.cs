using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Exceptions;

namespace TorveRex.Bizlogic
{
    /// <summary>
    /// Common helpers of the bid tool and the viewer.
    /// </summary>
    public static class ComFunction
    {
        /// <summary>Deletes the folder with everything in it; a missing folder is left alone.</summary>
        public static void DeleteFolder(string path)
        {
            if (!Directory.Exists(path)) return;
            foreach (string file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
                File.SetAttributes(file, FileAttributes.Normal);
            Directory.Delete(path, true);
        }

        /// <summary>Replaces every character that a file or folder name may not hold with "_".</summary>
        public static string ReplaceFileName(string name)
        {
            if (name == null) return "";
            foreach (char c in Path.GetInvalidFileNameChars())
                name = name.Replace(c, '_');
            // Windows names also may not hold these; on Mono they are not in the invalid list.
            foreach (char c in "\\/:*?\"<>|")
                name = name.Replace(c, '_');
            return name;
        }

        /// <summary>
        /// The view type of a file by its extension: "1" PDF, "2" Word/RTF document, "3" picture,
        /// "5" text or web page, "4" spreadsheet, "7" drawing, "66" archive; "" for anything else.
        /// The viewer shows 1, 2, 3 and 5 inline and offers 4, 7, 66 and "" for download.
        /// </summary>
        public static string GetFileTypeByFileName(string fileName)
        {
            switch (Path.GetExtension(fileName ?? "").ToLower())
            {
                case ".pdf":
                    return "1";
                case ".doc":
                case ".docx":
                case ".rtf":
                case ".wps":
                    return "2";
                case ".jpg":
                case ".jpeg":
                case ".png":
                case ".bmp":
                case ".gif":
                case ".tif":
                case ".tiff":
                    return "3";
                case ".xls":
                case ".xlsx":
                case ".et":
                    return "4";
                case ".txt":
                case ".xml":
                case ".htm":
                case ".html":
                    return "5";
                case ".dwg":
                case ".dwf":
                case ".dxf":
                    return "7";
                case ".zip":
                case ".rar":
                case ".7z":
                    return "66";
                default:
                    return "";
            }
        }

        /// <summary>Starts a program (found on PATH) with the arguments, e.g. Explorer with a folder.</summary>
        public static void CallAppExRun(string app, string args)
        {
            Process.Start(new ProcessStartInfo(app, args) { UseShellExecute = false });
        }

        /// <summary>Opens the address in the system's browser.</summary>
        public static void CallWebBrowserRun(string url)
        {
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }

        /// <summary>True when the PDF opens only with a password.</summary>
        public static bool CheckPDFHasPassword(string path)
        {
            try
            {
                using (PdfDocument.Open(File.ReadAllBytes(path)))
                    return false;
            }
            catch (PdfDocumentEncryptedException)
            {
                return true;
            }
        }

        /// <summary>The addresses of the PDF's hyperlinks, page by page.</summary>
        public static List<string> GetPdfLinks(string path)
        {
            List<string> links = new List<string>();
            using (PdfDocument doc = PdfDocument.Open(File.ReadAllBytes(path)))
            {
                foreach (Page page in doc.GetPages())
                    foreach (Hyperlink link in page.GetHyperlinks())
                        if (!string.IsNullOrEmpty(link.Uri))
                            links.Add(link.Uri);
            }
            return links;
        }
    }
}
