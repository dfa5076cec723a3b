using System.IO;

namespace Alvorio.ZTB.QingBiao.Common
{
    public static class DirectoryOpi
    {
        /// <summary>Whether the folder is there; with create set, a missing folder is made (and true returned).</summary>
        public static bool Exists(string path, bool create = false)
        {
            if (Directory.Exists(path))
            {
                return true;
            }
            if (create)
            {
                Directory.CreateDirectory(path);
                return true;
            }
            return false;
        }

        /// <summary>Empties the folder (files and subfolders); with create set, a missing folder is made.</summary>
        public static void TruncateDirPath(string path, bool create = true)
        {
            if (!Directory.Exists(path))
            {
                if (create)
                {
                    Directory.CreateDirectory(path);
                }
                return;
            }
            foreach (string file in Directory.GetFiles(path))
            {
                File.Delete(file);
            }
            foreach (string dir in Directory.GetDirectories(path))
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
