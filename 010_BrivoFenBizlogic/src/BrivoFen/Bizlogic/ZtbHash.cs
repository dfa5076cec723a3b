using System;
using System.IO;
using System.Security.Cryptography;

namespace BrivoFen.Bizlogic
{
    /// <summary>The hash the final file is signed over: SHA-256 as upper-case hex (as SCFile.CreateFinalFile's).</summary>
    public class ZtbHash
    {
        public string ComputeHashString(Stream stream)
        {
            using (SHA256 sha = SHA256.Create())
                return BitConverter.ToString(sha.ComputeHash(stream)).Replace("-", "");
        }
    }
}
