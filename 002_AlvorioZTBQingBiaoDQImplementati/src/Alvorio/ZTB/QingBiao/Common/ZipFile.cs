namespace Alvorio.ZTB.QingBiao.Common
{
    /// <summary>Unpacks zip bill packages into a folder (without the archive's folder structure).</summary>
    public class ZipFile
    {
        /// <summary>Extracts the entry fileName ("" for all entries) of zipFile into toFolder.</summary>
        public void UnZipFile(string zipFile, string toFolder, string fileName)
        {
            XCE.XceedUnzip.Extract(zipFile, toFolder, fileName, "");
        }

        /// <summary>Extracts the entries matching any of the patterns (such as "*.txt") into toFolder.</summary>
        public void UnZipFile(string zipFile, string toFolder, string[] patterns, string password)
        {
            XCE.XceedUnzip.Extract(zipFile, toFolder, string.Join("|", patterns), password);
        }
    }
}
