using System.IO;

namespace BrivoFen.Bizlogic
{
    public static partial class FileOpi
    {
        /// <summary>The file's SHA-256 as upper-case hex (the Ehash of a filing's documents).</summary>
        public static string HashFile(string path)
        {
            using (FileStream stream = File.OpenRead(path))
                return new ZtbHash().ComputeHashString(stream);
        }
    }
}
