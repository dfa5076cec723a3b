using System.IO;
using System.Linq;

namespace BrivoFen.Bizlogic.Logic
{
    /// <summary>The project's files: names entered for them, and the final file made from them.</summary>
    public partial class SCFile
    {
        private static SCFile instance;

        /// <summary>The variant's SCFile when a UI plug-in brings a subclass, else this one.</summary>
        public static SCFile Instance
        {
            get { return instance ?? (instance = ZBContext.Instance.NewExt<SCFile>()); }
        }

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
