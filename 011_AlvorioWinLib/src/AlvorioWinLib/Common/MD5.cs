using System.Text;

namespace AlvorioWinLib.Common
{
    /// <summary>The MD5 of a text (UTF-8) as 32 upper-case hex digits (the variant's check numbers).</summary>
    public static class MD5
    {
        public static string MD5Encrypt(string text)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? "")))
                    sb.Append(b.ToString("X2"));
                return sb.ToString();
            }
        }
    }
}
