using System.Security.Cryptography;
using System.Text;

namespace BrivoFen.Bizlogic
{
    public static partial class FileOpi
    {
        /// <summary>The MD5 of the text's UTF-8 bytes, 32 upper-case hex digits.</summary>
        public static string GetMD5_Str(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? "")))
                    sb.Append(b.ToString("X2"));
                return sb.ToString();
            }
        }
    }
}
