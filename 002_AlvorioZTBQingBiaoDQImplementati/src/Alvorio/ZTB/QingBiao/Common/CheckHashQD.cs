using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace Alvorio.ZTB.QingBiao.Common
{
    /// <summary>
    /// Reads the packed and signed bill files of the water-works regions: a zlib-packed XML, in
    /// signed files followed by a 128-byte RSA signature.
    /// </summary>
    public class CheckHashQD
    {
        /// <summary>Generation of the encrypted bill format.</summary>
        public enum EncryptGeneration
        {
            Fifth = 5,
            Sixth = 6
        }

        /// <summary>
        /// Unpacks the bill into the temp folder and returns the XML's path. With ztbFlag other than 1
        /// the file is signed: the last 128 bytes must be the signature, by the shipped public key,
        /// of SHA-1(framework version + entry code) followed by SHA-1(packed data), as hex text; the
        /// entry code is 编码 for flag 2, else 备案登记编码. "" when the file does not pass.
        /// </summary>
        public string GetXmlFromFile(string file, int ztbFlag)
        {
            try
            {
                byte[] raw = File.ReadAllBytes(file);
                byte[] data = raw;
                byte[] signature = null;
                string packed = file;
                if (ztbFlag != 1)
                {
                    data = new byte[raw.Length - 128];
                    signature = new byte[128];
                    Array.Copy(raw, data, data.Length);
                    Array.Copy(raw, data.Length, signature, 0, 128);
                    packed = Path.Combine(Path.GetTempPath(), "H.zlib");
                    File.WriteAllBytes(packed, data);
                }
                string xmlFile = Path.Combine(Path.GetTempPath(), "H.xml");
                DelSole.DotZLibCompressor.DotZLib.Decompress(packed, xmlFile);
                if (ztbFlag == 1)
                {
                    return xmlFile;
                }
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(xmlFile);
                XmlNode root = doc.SelectSingleNode(XMLConstData.RootNodeType.基本信息);
                string versionNo = root.Attributes.GetNamedItem(XMLConstData.PublicAttributeNo.框架版本编号).Value;
                string entry = ztbFlag == 2 ? XMLConstData.Element_编码 : XMLConstData.Element_备案登记编码;
                string entryCode = ((XmlElement)root.SelectSingleNode(entry)).GetAttribute(XMLConstData.PublicAttributeNo.值);
                string signed = Sha1(Encoding.UTF8.GetBytes(versionNo + entryCode)) + Sha1(data);
                return CA.BillSignature.Verify(Encoding.ASCII.GetBytes(signed), signature) ? xmlFile : "";
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("清单文件读取失败：" + file, ex);
                return "";
            }
        }

        /// <summary>
        /// Decrypts a bill of the fifth or sixth generation. These are encrypted for the key device
        /// (the Dog key files); no key ships, so every such bill is refused with "".
        /// </summary>
        public static string GetXmlFromFileNew(string file, int ztbFlag, EncryptGeneration generation)
        {
            Golobal.Log.Error("没有解密第" + (int)generation + "代清单文件的密钥：" + file);
            return "";
        }

        private static string Sha1(byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in SHA1.Create().ComputeHash(data))
            {
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }
    }
}
