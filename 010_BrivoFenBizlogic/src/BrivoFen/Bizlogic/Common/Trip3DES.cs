using System;
using System.Security.Cryptography;
using System.Text;

namespace BrivoFen.Bizlogic.Common
{
    /// <summary>Triple-DES of short texts (marker dates): the key is the MD5 of the key text, output Base64.</summary>
    public class Trip3DES
    {
        private static TripleDESCryptoServiceProvider Provider(string key)
        {
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
            using (MD5 md5 = MD5.Create())
                des.Key = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.PKCS7;
            return des;
        }

        public string EncryptString(string text, string key)
        {
            using (TripleDESCryptoServiceProvider des = Provider(key))
            {
                byte[] data = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }

        public string DecryptString(string text, string key)
        {
            using (TripleDESCryptoServiceProvider des = Provider(key))
            {
                byte[] data = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
