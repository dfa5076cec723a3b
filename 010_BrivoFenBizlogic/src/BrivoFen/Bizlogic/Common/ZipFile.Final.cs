using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace BrivoFen.Bizlogic.Common
{
    public partial class ZipFile
    {
        /// <summary>Unpacks the zip file into the folder it is in.</summary>
        public void UnZip(string zipFile)
        {
            UnZipFile(zipFile, Path.GetDirectoryName(LocalPath(zipFile)), null);
        }

        /// <summary>
        /// Packs the files of each folder (their paths within baseDir) at the compression level
        /// (0–9) into zipFile; zipFile itself is left out when it lies in one of them.
        /// </summary>
        public void Zip(string zipFile, string baseDir, int level, string[] folders)
        {
            string target = Path.GetFullPath(LocalPath(zipFile));
            string root = Path.GetFullPath(LocalPath(baseDir));
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(target)))
            {
                zip.SetLevel(level);
                foreach (string folder in folders)
                {
                    foreach (string file in Directory.GetFiles(LocalPath(folder), "*", SearchOption.AllDirectories))
                    {
                        string full = Path.GetFullPath(file);
                        if (full == target)
                            continue;
                        zip.PutNextEntry(new ZipEntry(full.Substring(root.Length).TrimStart(Path.DirectorySeparatorChar).Replace('\\', '/')));
                        byte[] data = File.ReadAllBytes(full);
                        zip.Write(data, 0, data.Length);
                    }
                }
            }
        }
    }
}
