using System.IO;
using System.Linq;

namespace BrivoFen.Bizlogic.Logic
{
    /// <summary>The project's files: names entered for them.</summary>
    public class SCFile
    {
        /// <summary>
        /// The text without the characters a name of the project's files cannot hold
        /// (\ / : * ? " &lt; &gt; | and control characters), which are dropped.
        /// </summary>
        public static string ReplaceIllegal(string text)
        {
            return new string((text ?? "").Where(c => !Path.GetInvalidFileNameChars().Contains(c) && "\\/:*?\"<>|".IndexOf(c) < 0 && !char.IsControl(c)).ToArray());
        }
    }
}
