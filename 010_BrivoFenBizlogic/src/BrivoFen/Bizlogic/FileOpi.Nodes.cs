using System.IO;
using BrivoFen.Bizlogic.Common;

namespace BrivoFen.Bizlogic
{
    public static partial class FileOpi
    {
        /// <summary>Deletes the file, when it is there.</summary>
        public static void Delete(string path)
        {
            path = ZipFile.LocalPath(path);
            if (File.Exists(path))
                File.Delete(path);
        }
    }
}
