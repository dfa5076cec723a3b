/*
 * Encrypts a string with the RSA public key stored in the "PublicKey" app setting. GetEncryptData
 * reads the Base64 key, RSAPublicKey parses it with BouncyCastle and rewrites it as the XML form
 * that RSACryptoServiceProvider loads, and RSAEncrypt returns the ciphertext as Base64.
 */
using System;
using System.Text;
using System.Configuration;
using System.Security.Cryptography;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Crypto.Parameters;

namespace BrivoFen.UI.MIREVEX
{
    public class HRRSAHelper
    {
        /// <summary>
        /// 加密字符串
        /// </summary>
        public string GetEncryptData(string content)
        {
            // 配置文件中设置的公钥
            string publicKey = ConfigurationManager.AppSettings["PublicKey"];
            if (string.IsNullOrEmpty(publicKey))
            {
                // With no configured key, nothing is encrypted and the caller gets an empty string
                // instead of an error.
                return "";
            }
            // 将公钥从 Base64 编码的字符串转换为 XML 格式
            var encodePublicKey = RSAPublicKey(publicKey);
            // 加密
            return RSAEncrypt(encodePublicKey, content);
        }

        /// <summary>
        /// 公钥
        /// </summary>
        public string RSAPublicKey(string publicKey)
        {
            // The bytes must be a DER-encoded public key; a non-RSA key makes the cast throw.
            var rsaPublicKeyParam = (RsaKeyParameters)PublicKeyFactory.CreateKey(Convert.FromBase64String(publicKey));
            return string.Format("<RSAKeyValue><Modulus>{0}</Modulus><Exponent>{1}</Exponent></RSAKeyValue>",
                                 Convert.ToBase64String(rsaPublicKeyParam.Modulus.ToByteArrayUnsigned()),
                                 Convert.ToBase64String(rsaPublicKeyParam.Exponent.ToByteArrayUnsigned()));
        }
        /// <summary>
        /// 加密
        /// </summary>
        public string RSAEncrypt(string xmlPublicKey, string content)
        {
            string encryptString = string.Empty;
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(xmlPublicKey);
                // false selects PKCS#1 v1.5 padding, so the Encoding.Default bytes must fit the
                // key size minus 11, e.g. 245 bytes for a 2048-bit key.
                encryptString = Convert.ToBase64String(rsa.Encrypt(Encoding.Default.GetBytes(content), false));
            }
            return encryptString;
        }
    }
}
