using System;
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
            get
            {
                if (instance == null)
                {
                    Type ext = ZBContext.Instance.GetExtType(typeof(SCFile));
                    instance = ext == null ? new SCFile() : (SCFile)Activator.CreateInstance(ext);
                }
                return instance;
            }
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
