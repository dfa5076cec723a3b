/*
 * Unpacks and authenticates protected bid files for region 210 and supplies that region's PDF
 * conversion hook. GetXmlFromFileNew and GetXmlFromFileNew6 hand the file and an embedded resource
 * to a native decryptor, then zlib-uncompress the result. GetXmlFromFile strips a 128-byte
 * trailing signature, decompresses the rest, and verifies the signature over SHA-1 hex digests
 * with an RSA public key read from resources. Each route writes to the same temporary H.xml and
 * returns its path, or returns an empty string, in most cases after a message box.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Security.Cryptography;
using System.Xml;
using AlvorioQD;
using System.Windows.Forms;
using Alvorio.ZTB.QingBiao.Common;
using Alvorio.ZTB.QingBiao.Properties;
using DelSole.DotZLibCompressor;

namespace Alvorio.ZTB.QingBiao.DQImplementation._210
{
    public class CheckHashSL
    {
        /// <summary>
        /// Mirrors the native public-key structure field by field; each array assigned to it needs
        /// exactly 128 elements to match SizeConst when marshaled.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct R_RSA_PUBLIC_KEY
        {
            public uint bits;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] modulus;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] exponent;
        }

        /// <summary>
        /// Returns 0 when the signature verifies, and CheckHash treats any other value as failure.
        /// </summary>
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPVerify")]
        private static extern UInt32 Verify(Int32 digestAlgorithm, byte[] plain, UInt32 plainLen,
            byte[] signature, UInt32 signatureLen, ref R_RSA_PUBLIC_KEY publicKey);

        /// <summary>
        /// As used below, it takes the file path, an output buffer, the resource bytes and their
        /// length, outputs for the decrypted size and the uncompressed length, and the ztbFlag; a
        /// nonzero return means failure.
        /// </summary>
        [DllImport("EP_WPF_ZJ_32.dll", EntryPoint = "func3", CharSet = CharSet.Ansi)]
        private static extern int Decrypt(string a, [MarshalAs(UnmanagedType.LPArray)] byte[] b, [MarshalAs(UnmanagedType.LPArray)] byte[] c, int d, ref int e, ref int f, int g);

        /// <summary>
        /// zlib's uncompress: destination, in/out destination length, source, and source length.
        /// </summary>
        [DllImport("zlib.dll", EntryPoint = "uncompress", CharSet = CharSet.Ansi)]
        static extern int uncompress([MarshalAs(UnmanagedType.LPArray)] byte[] a, ref int b, [MarshalAs(UnmanagedType.LPArray)] byte[] c, int d);


        /// <summary>
        /// 从文件中获取文件体解密压缩后的数据
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string GetXmlFromFileNew(string filePath, int ztbFlag = 1)
        {
            // The output buffer is sized to the whole input file, so the decrypted data must fit
            // within the file's length.
            byte[] HArawData = new byte[Alvorio.ZTB.QingBiao.DQImplementation._210.CheckHashSL.GetFileData(filePath).Length];
            Stream stream = new MemoryStream(Resources.Dog_xml);
            BinaryReader binReader1 = new BinaryReader(stream);
            binReader1.BaseStream.Seek(0, SeekOrigin.Begin);
            var arrBuff = binReader1.ReadBytes(int.Parse(stream.Length.ToString()));

            int outsize = 0;
            int outlen = 0;

            if (Decrypt(filePath, HArawData, arrBuff, int.Parse(stream.Length.ToString()), ref outsize, ref outlen, ztbFlag) != 0)
            {
                MessageBox.Show("中标候选人公示资料单一文件非法，不能办理业务。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return "";
            }

            string file = Path.Combine(System.IO.Path.GetTempPath(), "H.xml");
            // Only the first outsize bytes are decrypted payload, so they are copied out before
            // being uncompressed into an outlen-byte buffer.
            byte[] inbuf = new byte[outsize];
            Array.Copy(HArawData, 0, inbuf, 0, outsize);

            byte[] outbuf1 = new byte[outlen];
            uncompress(outbuf1, ref outlen, inbuf, outsize);
            // Overwrites any earlier H.xml in the temp folder, including one written by the other
            // routes.
            File.WriteAllBytes(file, outbuf1);

            binReader1.Close();
            binReader1 = null;
            stream.Close();
            stream.Dispose();
            stream = null;
            return file;
        }

        /// <summary>
        /// 从zlib压缩的文件中获取deflate压缩的XML文件
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public string GetXmlFromFile(string file, int ztbFlag)
        {
            try
            {
                byte[] HArawData = GetFileData(file);
                // A file shorter than 128 bytes makes this length negative, and the resulting
                // exception goes to the catch below.
                byte[] DataBuffer = new byte[HArawData.Length - 128];
                byte[] HashBuffer = new byte[128];
                // With ztbFlag 1 the file is decompressed as is and no signature is checked. Any
                // other flag treats the last 128 bytes as the signature.
                if (ztbFlag != 1)
                {
                    Array.Copy(HArawData, 0, DataBuffer, 0, HArawData.Length - 128);
                    Array.Copy(HArawData, DataBuffer.Length, HashBuffer, 0, 128);
                    //重写不含128个字节摘要的文件
                    file = Path.Combine(System.IO.Path.GetTempPath(), "H.zlib");
                    // Decompression below then reads this rewritten H.zlib instead of the original
                    // file.
                    WriteByteToFile(DataBuffer, file);
                }

                string tempFile = Path.Combine(System.IO.Path.GetTempPath(), "H.xml");
                DotZLib.Decompress(file, tempFile);
                if (File.Exists(tempFile))
                {
                    if (ztbFlag != 1)
                    {
                        XmlDocument doc = new XmlDocument();
                        // A null resolver keeps the loader from fetching external DTDs or entities
                        // referenced by the file.
                        doc.XmlResolver = null;
                        doc.Load(tempFile);
                        XmlNode root = doc.SelectSingleNode(XMLConstData.RootNodeType.基本信息);
                        string VersionNo = root.Attributes.GetNamedItem(XMLConstData.PublicAttributeNo.框架版本编号).Value;
                        string EntryCode = "";
                        // Flag 2 takes the code from the 编码 element, and every other non-1 flag
                        // takes it from 备案登记编码; both read the 值 attribute of the first match.
                        if (ztbFlag == 2)
                        {
                            EntryCode = (root.SelectNodes(XMLConstData.Element_编码).Item(0) as XmlElement).GetAttribute(XMLConstData.PublicAttributeNo.值);
                        }
                        else
                        {
                            EntryCode = (root.SelectNodes(XMLConstData.Element_备案登记编码).Item(0) as XmlElement).GetAttribute(XMLConstData.PublicAttributeNo.值);
                        }
                        // Each Sha1 result is 40 hex characters, so the signed text is 80
                        // characters: the digest of version plus code, followed by the digest of
                        // the payload without its signature.
                        string hashString = Sha1(VersionNo + EntryCode);
                        string fileStreamHash = Sha1(DataBuffer);
                        if (CheckHash((hashString + fileStreamHash), HashBuffer))
                        {
                            return tempFile;
                        }

                        MessageBox.Show("中标候选人公示资料单一文件非法，不能办理业务。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return "";
                    }
                    else
                    {
                        return tempFile;
                    }
                }
                // Decompress produced no file, so this returns empty without a message box.
                return "";
            }
            catch (Exception)
            {
                MessageBox.Show("中标候选人公示资料单一文件非法，不能办理业务。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return "";
            }
        }

        /// <summary>
        /// Reads the whole file in one Read call. An open failure throws to the caller because the
        /// stream is created outside the try, while a read failure returns null.
        /// </summary>
        protected static byte[] GetFileData(string fileUrl)
        {
            FileStream fs = new FileStream(fileUrl, FileMode.Open, FileAccess.Read);
            try
            {
                byte[] buffur = new byte[fs.Length];
                fs.Read(buffur, 0, (int)fs.Length);
                return buffur;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }


        /// <summary>
        /// 写入文件
        /// </summary>
        /// <param name="pReadByte"></param>
        /// <param name="fileName"></param>
        public static bool WriteByteToFile(byte[] pReadByte, string fileName)
        {
            FileStream writefs = null;
            try
            {
                // FileMode.Create replaces an existing file, and any exception is reported as
                // false rather than thrown.
                writefs = new FileStream(fileName, FileMode.Create);
                writefs.Write(pReadByte, 0, pReadByte.Length);

            }
            catch
            {
                return false;
            }
            finally
            {
                if (writefs != null)
                {
                    writefs.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Hashes the UTF-8 bytes and renders the 20-byte digest as 40 lowercase hex characters
        /// with x2.
        /// </summary>
        protected static string Sha1(string str)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(str);
            byte[] bytes2 = SHA1.Create().ComputeHash(bytes);
            StringBuilder stringBuilder = new StringBuilder();
            byte[] array = bytes2;
            foreach (byte b in array)
            {
                stringBuilder.Append(b.ToString("x2"));
            }
            return stringBuilder.ToString();
        }

        protected static string Sha1(byte[] fileInfo)
        {
            byte[] bytes2 = SHA1.Create().ComputeHash(fileInfo);
            StringBuilder stringBuilder = new StringBuilder();
            byte[] array = bytes2;
            foreach (byte b in array)
            {
                stringBuilder.Append(b.ToString("x2"));
            }
            return stringBuilder.ToString();
        }

        //从资源中获取公钥
        //获取出来之后转换成公钥的结构体

        public static bool CheckHash(string hash, byte[] outBuff)
        {
            byte[] bs;
            // Encoding.Default is the system ANSI code page, which gives one byte per hex digit
            // produced by Sha1.
            byte[] RawData = System.Text.Encoding.Default.GetBytes(hash);
            // bs has one spare byte: the 80 bytes go to positions 1–80 and are then shifted down
            // to 0–79, so Verify reads exactly those 80 bytes. The hash must supply at least 80
            // bytes.
            bs = new byte[81];
            bs[0] = 0;
            for (int i = 1; i <= 80; i++)
            {
                bs[i] = RawData[i - 1];
            }

            MemoryStream stream = new MemoryStream(Resources.PublicKey);



            byte[] publicKeyByte;

            BinaryReader binReader = new BinaryReader(stream);
            binReader.BaseStream.Seek(0, SeekOrigin.Begin);
            publicKeyByte = new byte[(binReader.BaseStream.Length - 1) + 1];
            publicKeyByte = binReader.ReadBytes((int)binReader.BaseStream.Length);
            binReader.Close();
            stream.Close();
            stream.Dispose();
            R_RSA_PUBLIC_KEY paulicKey;
            // The resource must hold at least 256 bytes: the first 128 become the modulus and the
            // next 128 the exponent.
            paulicKey.bits = 1024;
            paulicKey.modulus = new byte[128];
            paulicKey.exponent = new byte[128];
            for (int i = 0; i <= 127; i++)
            {
                paulicKey.modulus[i] = publicKeyByte[i];
            }
            for (int i = 128; i <= 255; i++)
            {
                paulicKey.exponent[i - 128] = publicKeyByte[i];
            }

            for (int i = 1; i <= 80; i++)
            {
                bs[i - 1] = bs[i];
            }
            // 26 is passed through as the digest algorithm argument, and outBuff is read as a
            // 128-byte signature.
            if (Verify(26, bs, 80, outBuff, 128, ref paulicKey) == 0)
            {
                return true;
            }
            return false;
        }

        public string GetXmlFromFileNew6(string filePath, int ztbFlag = 1)
        {
            // Follows the same steps as GetXmlFromFileNew, except that it reads the Dog6_xml
            // resource and is an instance method.
            byte[] HArawData = new byte[Alvorio.ZTB.QingBiao.DQImplementation._210.CheckHashSL.GetFileData(filePath).Length];
            Stream stream = new MemoryStream(Resources.Dog6_xml);
            BinaryReader binReader1 = new BinaryReader(stream);
            binReader1.BaseStream.Seek(0, SeekOrigin.Begin);
            var arrBuff = binReader1.ReadBytes(int.Parse(stream.Length.ToString()));

            int outsize = 0;
            int outlen = 0;

            if (Decrypt(filePath, HArawData, arrBuff, int.Parse(stream.Length.ToString()), ref outsize, ref outlen, ztbFlag) != 0)
            {
                MessageBox.Show("中标候选人公示资料单一文件非法，不能办理业务。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return "";
            }

            string file = Path.Combine(System.IO.Path.GetTempPath(), "H.xml");
            byte[] inbuf = new byte[outsize];
            Array.Copy(HArawData, 0, inbuf, 0, outsize);

            byte[] outbuf1 = new byte[outlen];
            uncompress(outbuf1, ref outlen, inbuf, outsize);
            File.WriteAllBytes(file, outbuf1);

            binReader1.Close();
            binReader1 = null;
            stream.Close();
            stream.Dispose();
            stream = null;
            return file;
        }
    }

    [AreaIdent("210", "", "DQSHENFU", "3", "", "")]
    class LiaoNing210Imp : QDCommon
    {
        public LiaoNing210Imp()
        {
        }

        public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            // AreaName is overwritten, so the caller's value is never used.
            AreaName = "210LiaoNing";
            if (ExtFile == null)
            {
                base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, null);
                return;
            }
            var method = tp.GetMethod("ConvertXML2PDF", new Type[] {typeof(string), typeof(string), typeof(string),
                typeof(string),typeof(string),typeof(string),typeof(string),typeof(string),typeof(string),typeof(string)});
            if (method != null)
            {
                // ExtFile must hold at least one element. Only the first is passed, followed by an
                // empty tenth argument.
                method.Invoke(obj, new object[] { context.AreaPath, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, ExtFile[0], "" });
            }
            else
            {
                // The fallback passes just the area path and the four file paths to the method
                // found by name.
                method = tp.GetMethod("ConvertXML2PDF");
                method.Invoke(obj, new object[] { context.AreaPath, XMLPath, SMPDFFile, CoverPDFFile, OutPDF });
            }
        }
    }


}
