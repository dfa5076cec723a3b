using System;
using System.Security.Cryptography;

namespace Alvorio.ZTB.QingBiao.CA
{
    /// <summary>Checks the signatures of signed bill files with the public key the assembly ships (resource PublicKey).</summary>
    public static class BillSignature
    {
        /// <summary>
        /// Whether signature is the RSA (PKCS#1 v1.5, SHA-1) signature of data by the key: a 128-byte
        /// modulus followed by a 128-byte exponent. No key ships, so nothing verifies.
        /// </summary>
        public static bool Verify(byte[] data, byte[] signature)
        {
            byte[] key = Properties.Resources.PublicKey;
            if (key.Length < 256 || signature == null)
            {
                return false;
            }
            byte[] modulus = new byte[128];
            Array.Copy(key, modulus, 128);
            int start = 128;
            while (start < 255 && key[start] == 0)
            {
                start++;
            }
            byte[] exponent = new byte[256 - start];
            Array.Copy(key, start, exponent, 0, exponent.Length);
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.ImportParameters(new RSAParameters { Modulus = modulus, Exponent = exponent });
                return rsa.VerifyData(data, "SHA1", signature);
            }
        }
    }
}
