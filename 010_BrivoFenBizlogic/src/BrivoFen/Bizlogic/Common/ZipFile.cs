using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace BrivoFen.Bizlogic.Common
{
    /// <summary>The program's zip packages (project files, templates).</summary>
    public partial class ZipFile
    {
        /// <summary>Unpacks the zip file into targetDir; an empty password means none.</summary>
        public void UnZipFile(string zipFile, string targetDir, string password)
        {
            FastZip zip = new FastZip();
            if (!string.IsNullOrEmpty(password))
                zip.Password = password;
            zip.ExtractZip(LocalPath(zipFile), LocalPath(targetDir), null);
        }

        private static readonly System.Collections.Generic.Dictionary<string, string> passwords = new System.Collections.Generic.Dictionary<string, string>();

        /// <summary>
        /// Stores the zip package (its bytes) as a new file in dir and returns the file's path; the
        /// package's password is kept for UnZipToFile.
        /// </summary>
        public string CreateZip(byte[] content, string password, string dir)
        {
            Directory.CreateDirectory(LocalPath(dir));
            string file = Path.Combine(LocalPath(dir), System.Guid.NewGuid().ToString("N") + ".zip");
            File.WriteAllBytes(file, content);
            lock (passwords)
                passwords[file] = password;
            return file;
        }

        /// <summary>Unpacks the zip file (one CreateZip stored: with its password) into targetDir.</summary>
        public void UnZipToFile(string zipFile, string targetDir)
        {
            string password;
            lock (passwords)
                passwords.TryGetValue(LocalPath(zipFile), out password);
            UnZipFile(zipFile, targetDir, password);
        }

        /// <summary>Packs the files into one zip, named after the first with ".epzip" added.</summary>
        public void Zip(string[] files)
        {
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(LocalPath(files[0]) + ".epzip")))
            {
                foreach (string file in files)
                {
                    zip.PutNextEntry(new ZipEntry(Path.GetFileName(LocalPath(file))));
                    byte[] data = File.ReadAllBytes(LocalPath(file));
                    zip.Write(data, 0, data.Length);
                }
            }
        }

        internal static string LocalPath(string path)
        {
            return Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;
        }
    }
}
