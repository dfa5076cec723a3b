using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace TorveRex.Bizlogic.Common
{
    /// <summary>
    /// Zip archives of the tender, control-price and bid files, through SharpZipLib.
    /// </summary>
    public class ZipFile
    {
        /// <summary>Unpacks the archive into the folder, overwriting files already there.</summary>
        public void UnZipFile(string zipFile, string targetDir)
        {
            UnZipFile(zipFile, targetDir, "");
        }

        /// <summary>Unpacks the archive into the folder; a non-empty password opens encrypted entries.</summary>
        public void UnZipFile(string zipFile, string targetDir, string password)
        {
            Directory.CreateDirectory(targetDir);
            FastZip zip = new FastZip();
            if (!string.IsNullOrEmpty(password))
                zip.Password = password;
            zip.ExtractZip(zipFile, targetDir, FastZip.Overwrite.Always, null, null, null, true);
        }
    }
}
