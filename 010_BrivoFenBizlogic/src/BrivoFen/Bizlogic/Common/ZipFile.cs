using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace BrivoFen.Bizlogic.Common
{
    /// <summary>The program's zip packages (project files, templates).</summary>
    public class ZipFile
    {
        /// <summary>Unpacks the zip file into targetDir; an empty password means none.</summary>
        public void UnZipFile(string zipFile, string targetDir, string password)
        {
            FastZip zip = new FastZip();
            if (!string.IsNullOrEmpty(password))
                zip.Password = password;
            zip.ExtractZip(LocalPath(zipFile), LocalPath(targetDir), null);
        }

        internal static string LocalPath(string path)
        {
            return Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;
        }
    }
}
