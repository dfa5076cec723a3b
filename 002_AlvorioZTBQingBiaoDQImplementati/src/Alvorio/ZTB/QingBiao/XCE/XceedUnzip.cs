namespace Alvorio.ZTB.QingBiao.XCE
{
    /// <summary>Unpacks archives through the Xceed Zip component, as ZipFile and Zip do.</summary>
    public static class XceedUnzip
    {
        /// <summary>
        /// Extracts the entries that filesToProcess names ("" for all, wildcards allowed, several
        /// joined by '|') from every folder of the archive into toFolder, without their paths.
        /// </summary>
        public static int Extract(string zipFile, string toFolder, string filesToProcess, string password)
        {
            XceedZipLib.XceedZipClass xz = new XceedZipLib.XceedZipClass();
            xz.License(Common.NagUtils.LICENSE);
            xz.ZipFilename = zipFile;
            xz.UnzipToFolder = toFolder;
            xz.FilesToProcess = filesToProcess;
            xz.ProcessSubfolders = true;
            xz.PreservePaths = false;
            xz.EncryptionPassword = password;
            return xz.Unzip();
        }
    }
}
