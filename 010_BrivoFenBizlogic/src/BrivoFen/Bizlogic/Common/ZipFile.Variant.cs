using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace BrivoFen.Bizlogic.Common
{
    public partial class ZipFile
    {
        /// <summary>Unpacks each zip file into the folder it is in (the variant's final-file page).</summary>
        public void UnZip(string[] zipFiles)
        {
            foreach (string zipFile in zipFiles)
                UnZip(zipFile);
        }

        /// <summary>
        /// Packs the files (named by their paths within baseDir) at the compression level into zipFile,
        /// with the password and the comment when they are not empty (the variant's export of the body).
        /// </summary>
        public void MakeZipFile(string baseDir, string[] files, string zipFile, int level, string password, string comment)
        {
            string root = Path.GetFullPath(LocalPath(baseDir));
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(LocalPath(zipFile))))
            {
                zip.SetLevel(level);
                if (!string.IsNullOrEmpty(password))
                    zip.Password = password;
                if (!string.IsNullOrEmpty(comment))
                    zip.SetComment(comment);
                foreach (string file in files)
                {
                    string full = Path.GetFullPath(LocalPath(file));
                    zip.PutNextEntry(new ZipEntry(full.Substring(root.Length).TrimStart(Path.DirectorySeparatorChar).Replace('\\', '/')));
                    byte[] data = File.ReadAllBytes(full);
                    zip.Write(data, 0, data.Length);
                }
            }
        }
    }
}
