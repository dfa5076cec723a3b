using System.IO;

namespace BrivoFen.Bizlogic.Common
{
    /// <summary>Folders of the project's working space.</summary>
    public static class DirectoryOpi
    {
        /// <summary>Whether the folder is there; with isdeleteold set, a missing folder is made (and true returned).</summary>
        public static bool Exists(string path, bool isdeleteold)
        {
            path = ZipFile.LocalPath(path);
            if (Directory.Exists(path))
                return true;
            if (isdeleteold)
                Directory.CreateDirectory(path);
            return isdeleteold;
        }

        /// <summary>Empties the folder (files and subfolders); with create set, a missing folder is made.</summary>
        public static void TruncateDirPath(string path, bool create)
        {
            path = ZipFile.LocalPath(path);
            if (!Directory.Exists(path))
            {
                if (create)
                    Directory.CreateDirectory(path);
                return;
            }
            foreach (string file in Directory.GetFiles(path))
                File.Delete(file);
            foreach (string dir in Directory.GetDirectories(path))
                Directory.Delete(dir, true);
        }
    }
}
