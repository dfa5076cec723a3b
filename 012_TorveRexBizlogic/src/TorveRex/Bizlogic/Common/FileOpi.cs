using System.IO;

namespace TorveRex.Bizlogic.Common
{
    /// <summary>File operations of the bid tool.</summary>
    public class FileOpi
    {
        /// <summary>Deletes the file; a missing file is left alone.</summary>
        public static void Delete(string path)
        {
            if (File.Exists(path))
            {
                File.SetAttributes(path, FileAttributes.Normal);
                File.Delete(path);
            }
        }

        /// <summary>The path itself when free, else the first free "name(1).ext", "name(2).ext"… beside it.</summary>
        public static string GetAvailableFileName(string path)
        {
            string dir = Path.GetDirectoryName(path), name = Path.GetFileNameWithoutExtension(path), ext = Path.GetExtension(path);
            string result = path;
            for (int i = 1; File.Exists(result); i++)
                result = Path.Combine(dir, name + "(" + i + ")" + ext);
            return result;
        }

        /// <summary>Copies the file, making the target's folder; without overwrite an existing target is kept.</summary>
        public void Copy(string source, string target, bool overwrite)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            if (!overwrite && File.Exists(target))
                return;
            File.Copy(source, target, true);
        }
    }
}
