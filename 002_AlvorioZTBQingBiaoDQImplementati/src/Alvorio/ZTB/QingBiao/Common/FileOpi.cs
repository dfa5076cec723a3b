using System.IO;

namespace Alvorio.ZTB.QingBiao.Common
{
    public static class FileOpi
    {
        public static bool Exists(string path)
        {
            return File.Exists(path);
        }

        /// <summary>Deletes the file if it is there.</summary>
        public static void Delete(string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
    }
}
