/*
 * Unpacks offline packages that are either plain zip archives or zip archives wrapped in a
 * 256-byte header and a 256-byte trailer. YznkDecode first scans the entries with
 * IsZipFileEncrypted. A plain archive is extracted and its inner OfflineServices file, if present,
 * is passed to YznkUnZip; an encrypted one goes to YznkUnZip directly. YznkUnZip strips the
 * wrapper into TempDocuments\Output.xml.zip, extracts OfflineServices.xml there and redirects the
 * caller's output folder to TempDocuments. FileDecode applies the same stripping to pull nr.docx
 * out through the Xceed-based UnZipFile.
 */
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Alvorio.ZTB.QingBiao.Common
{
    /// <summary>
    /// Zip解包
    /// </summary>
    public class Zip
    {
        /// <summary>
        /// 明文文件解密，对明文文件进行加密
        /// </summary>
        /// <param name="filePath">文件的路径及文件名</param>
        /// <returns>返回唯一能点开的文件</returns>
        public string FileDecode(string filePath, string outPath)
        {
            //去掉文件的头和尾各256位，写入新文件
            byte[] source = File.ReadAllBytes(filePath);
            // The payload is the file minus 512 wrapper bytes, so a 10,000-byte file yields 9,488
            // bytes copied from offset 256. A file shorter than 512 bytes gives a negative length,
            // and the allocation throws OverflowException.
            byte[] temp = new byte[source.Length - 256 - 256];
            Array.Copy(source, 256, temp, 0, temp.Length);
            //生成临时的文件夹，将此临时的文件夹下的唯一文件的后缀名改回和output的同名
            string tempPath = Path.Combine(outPath, "TempFile");
            DirectoryOpi.Exists(tempPath, true);
            File.WriteAllBytes(tempPath + "\\temp.zip", temp);
            // Removes any nr.docx left by an earlier run, so the File.Exists check below reports
            // only this extraction. File.Delete does nothing when the file is absent.
            File.Delete(tempPath + @"\nr.docx");
            UnZipFile(tempPath + "\\temp.zip", tempPath, "nr.docx", "");
            tempPath += @"\nr.docx";
            // Paths are joined with a backslash, so an outPath of D:\pkg gives D:\pkg\nr.docx, and
            // the copy overwrites any file already there.
            outPath += @"\nr.docx";
            //如果临时文件存在，则复制到输出路径
            if (File.Exists(tempPath))
            {
                File.Copy(tempPath, outPath, true);
                return outPath;
            }
            return filePath;
        }

        /// <summary>
        /// 离线包解压缩
        /// </summary>
        /// <param name="ZipFile">需要解压的文件及路径</param>
        /// <param name="PathTo">解压后的路径</param>
        /// <param name="FileName">解压的文件名（全是单字节的字符串）</param>
        public static void UnZipFile(string ZipFile, string PathTo, string FileName, string password)
        {
            // Lists the whole archive once with an empty filter, then sets the filter to FileName
            // and unzips that entry into PathTo. With every skip option off, an existing file is
            // overwritten.
            XceedZipLib.XceedZipClass xzClass = new XceedZipLib.XceedZipClass();
            xzClass.License(NagUtils.LICENSE);
            xzClass.ZipFilename = ZipFile;//压缩文件名称
            xzClass.FilesToProcess = "";//需要解压的文件名
            xzClass.ListZipContents();
            xzClass.UnzipToFolder = PathTo;//解压后输出文件目录
            xzClass.FilesToProcess = FileName;
            xzClass.ProcessSubfolders = false;//是否连子目录也解压缩
            xzClass.PreservePaths = false;//是否保持原压缩文件中是否存在目录,否：所有文件都解压到制定的文件夹下，不保留原压缩文件中的子目录
            xzClass.SkipIfExisting = false;
            xzClass.SkipIfExisting = false;
            xzClass.SkipIfNotExisting = false;
            xzClass.SkipIfOlderDate = false;
            xzClass.SkipIfOlderVersion = false;
            xzClass.EncryptionPassword = password;//解密的密码
            xzClass.Unzip();
        }

        /// <summary>
        /// 对源文件进行解包(包含处理已经加密zip和未加密zip)
        /// </summary>
        /// <param name="filePath">文件的路径及文件名</param>
        /// <param name="outPath">输出文件的路径</param>
        /// <returns>返回值决定进度条的出现</returns>
        public static bool YznkDecode(string filePath, ref string outPath)
        {
            //判断是否为临时解压缩的文件包，如果不是则直接解压，获取文件存放位置
            //如果是则对文件进行裁剪在进行解压
            bool isNotEncrypted = !IsZipFileEncrypted(filePath, out List<string> fileNameList);
            // Unencrypted packages are extracted directly, keeping only .txt, .docx and .xml entries.
            // The inner package is OfflineServices.txt if listed, else OfflineServices.xml.
            if (isNotEncrypted)
            {
                new ZipFile().UnZipFile(filePath, outPath, new string[] { "*.txt", "*.docx", "*.xml" }, "");
                string xmlOrTt;
                // This is an exact, case-sensitive match on the entry names as listed, so an entry
                // stored under a folder prefix does not match and the .xml name is used.
                if (fileNameList.Contains("OfflineServices.txt"))
                {
                    xmlOrTt = Path.Combine(outPath, "OfflineServices.txt");
                }
                else
                {
                    xmlOrTt = Path.Combine(outPath, "OfflineServices.xml");
                }
                // If neither file was extracted, outPath keeps its value: D:\pkg stays D:\pkg.
                // Otherwise it becomes D:\pkg\TempDocuments.
                if (File.Exists(xmlOrTt))
                {
                    YznkUnZip(xmlOrTt, ref outPath);
                }
            }
            else
            {
                // Here fileNameList is not used; it holds only the entries read up to the first
                // encrypted one.
                YznkUnZip(filePath, ref outPath);
            }
            return isNotEncrypted;
        }

        /// <summary>
        /// 临时处理加密的zip为未加密
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="tempPath"></param>
        public static void YznkUnZip(string filePath, ref string tempPath)
        {
            // Work folder under the caller's path. The ref parameter is pointed at it at the end,
            // so the caller finds OfflineServices.xml there.
            string outFile = Path.Combine(tempPath, "TempDocuments");
            DirectoryOpi.Exists(outFile, true);
            string outTempFile = Path.Combine(outFile, "Output.xml.zip");
            //开始临时解压缩
            using (FileStream input = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                using (FileStream outstream = new FileStream(outTempFile, FileMode.Create, FileAccess.Write))
                {
                    byte[] buffer = new byte[4096];
                    //跳过文件头的256字节
                    input.Seek(256, SeekOrigin.Begin);

                    //将文件的中间部分从开头复制到结束
                    int size;
                    // For a 10,000-byte file lSize starts at 9,488, and the loop reads 4,096,
                    // 4,096 and 1,296 bytes. Capping the last chunk keeps the trailing 256 bytes
                    // out. At 512 bytes or fewer the loop does not run and the zip is empty.
                    long lSize = input.Length - 256 - 256;

                    while (lSize > 0)
                    {
                        int iNow = buffer.Length;
                        if (lSize < iNow)
                        {
                            iNow = (int)lSize;
                        }

                        size = input.Read(buffer, 0, iNow);

                        outstream.Write(buffer, 0, size);

                        lSize -= size;
                    }
                }
            }
            //对.zip文件进行解压获取包中的内容
            new ZipFile().UnZipFile(outTempFile, outFile, "OfflineServices.xml");
            tempPath = Path.Combine(tempPath, "TempDocuments");
        }

        /// <summary>
        /// 判断是否是受保护的Zip
        /// </summary>
        /// <param name="zipFilePath"></param>
        /// <returns></returns>
        public static bool IsZipFileEncrypted(string zipFilePath, out List<string> fileNameList)
        {
            fileNameList = new List<string>();
            using (FileStream fileStream = new FileStream(zipFilePath, FileMode.Open, FileAccess.Read))
            {
                using (ZipInputStream s = new ZipInputStream(fileStream))
                {
                    ZipEntry theEntry = s.GetNextEntry();
                    while (theEntry != null)
                    {
                        if (theEntry.IsFile)
                        {
                            fileNameList.Add(theEntry.Name);
                        }
                        if (theEntry.IsCrypted)
                        {
                            // Returns at the first encrypted entry, so the list then ends with
                            // that entry; for a plain archive it holds every file entry, since
                            // IsFile leaves directories out.
                            return true;
                        }
                        theEntry = s.GetNextEntry();
                    }
                }
            }
            return false;
        }
    }
}
