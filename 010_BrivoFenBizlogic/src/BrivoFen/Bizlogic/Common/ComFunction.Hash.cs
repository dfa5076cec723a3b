using System.IO;

namespace BrivoFen.Bizlogic.Common
{
    public static partial class ComFunction
    {
        /// <summary>The SHA-256 of the bytes as upper-case hex (ZtbHash).</summary>
        public static string ComputeHashString(byte[] data)
        {
            return new ZtbHash().ComputeHashString(new MemoryStream(data ?? new byte[0]));
        }
    }
}
