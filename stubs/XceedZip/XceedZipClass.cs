// Replacement for the Xceed Zip component's class XceedZipLib.XceedZipClass (outside code, a COM
// control): the members the suite calls, handing the work on to SharpZipLib. No licence is checked.
using System;
using System.IO;
using System.Text.RegularExpressions;
using ICSharpCode.SharpZipLib.Zip;

namespace XceedZipLib
{
    public class XceedZipClass
    {
        public string ZipFilename { get; set; } = "";

        /// <summary>Entries to take: names or wildcards (* and ?), separated by '|' or ';'; empty takes all.</summary>
        public string FilesToProcess { get; set; } = "";

        public string UnzipToFolder { get; set; } = "";

        public bool ProcessSubfolders { get; set; } = true;

        public bool PreservePaths { get; set; } = true;

        public bool SkipIfExisting { get; set; }

        public bool SkipIfNotExisting { get; set; }

        public bool SkipIfOlderDate { get; set; }

        public bool SkipIfOlderVersion { get; set; }

        public string EncryptionPassword { get; set; } = "";

        public void License(string license)
        {
        }

        /// <summary>Reads the archive's directory; returns the number of entries that
        /// FilesToProcess selects. A file that is not a zip archive throws.</summary>
        public int ListZipContents()
        {
            int count = 0;
            using (var zip = new ZipFile(ZipFilename))
            {
                foreach (ZipEntry entry in zip)
                {
                    if (entry.IsFile && Selected(entry.Name))
                    {
                        count++;
                    }
                }
            }
            return count;
        }

        /// <summary>Extracts the selected entries into UnzipToFolder; returns the number written.</summary>
        public int Unzip()
        {
            Directory.CreateDirectory(UnzipToFolder);
            int count = 0;
            using (var zip = new ZipFile(ZipFilename))
            {
                if (!string.IsNullOrEmpty(EncryptionPassword))
                {
                    zip.Password = EncryptionPassword;
                }
                foreach (ZipEntry entry in zip)
                {
                    string name = entry.Name.Replace('\\', '/');
                    // Without ProcessSubfolders a named selection takes entries at the archive's top level only.
                    if (!entry.IsFile || !Selected(name) || (!ProcessSubfolders && !string.IsNullOrEmpty(FilesToProcess) && name.Contains("/")))
                    {
                        continue;
                    }
                    string relative = PreservePaths ? name : Path.GetFileName(name);
                    string target = Path.GetFullPath(Path.Combine(UnzipToFolder, relative));
                    if (!target.StartsWith(Path.GetFullPath(UnzipToFolder), StringComparison.Ordinal))
                    {
                        continue;
                    }
                    bool exists = File.Exists(target);
                    if ((SkipIfExisting && exists) || (SkipIfNotExisting && !exists)
                        || ((SkipIfOlderDate || SkipIfOlderVersion) && exists && File.GetLastWriteTime(target) > entry.DateTime))
                    {
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    using (Stream input = zip.GetInputStream(entry))
                    using (Stream output = File.Create(target))
                    {
                        input.CopyTo(output);
                    }
                    count++;
                }
            }
            return count;
        }

        private bool Selected(string entryName)
        {
            if (string.IsNullOrEmpty(FilesToProcess))
            {
                return true;
            }
            string fileName = Path.GetFileName(entryName.Replace('\\', '/'));
            foreach (string pattern in FilesToProcess.Split(new[] { '|', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string regex = "^" + Regex.Escape(pattern.Trim()).Replace("\\*", ".*").Replace("\\?", ".") + "$";
                if (Regex.IsMatch(fileName, regex, RegexOptions.IgnoreCase) || Regex.IsMatch(entryName, regex, RegexOptions.IgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
