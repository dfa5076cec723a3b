using System;
using System.Security.Cryptography;
using System.Text;

namespace BrivoFen.Bizlogic.Common
{
    /// <summary>Identifiers of the final files (the variant's SCFile).</summary>
    public static class VaildateHelper
    {
        /// <summary>
        /// The final tender file's GUID: made from the section number and the signature over the file,
        /// so the same signed file always has the same GUID and another file another one.
        /// </summary>
        public static string GetZBFileZBGuid(string biaoDuanNo, string signature)
        {
            using (MD5 md5 = MD5.Create())
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes((biaoDuanNo ?? "") + "|" + (signature ?? "")))).ToString();
        }
    }
}
