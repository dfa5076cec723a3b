/*
 * Unpacks four kinds of bid-package files into a folder the user picks, then opens that folder in
 * Explorer. Each public Exp method follows the same order. It asks for a target folder and makes a
 * fresh GUID-named temp folder under the program's FileTemp directory. ZBFileInfo or TBFileInfo
 * then reads and unpacks the package there. The method builds a time-stamped output folder named
 * after BiaoDuanBM, copies or unzips the listed files into it, reports success, and hands the temp
 * folder to Directory.Delete or ComFunction.DeleteFolder. File names read from the package's data
 * rows are joined through CombineInside. No state is kept between calls.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Data.OleDb;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.@global;
using AlvorioWinLib.Common;
using DelSole.DotZLibCompressor;
using Newtonsoft.Json;
using TorveRex.Bizlogic;
using System.Diagnostics;

namespace RalroTec
{
    /// <summary>
    /// Has no fields, so each export is independent; the methods show FolderBrowserDialog, which
    /// needs an STA thread such as the WinForms UI thread.
    /// </summary>
    public class FileExport
    {
        /// <summary>
        /// 导出招标文件
        /// </summary>
        public void ExpZBFile(string fileName)
        {
            FolderBrowserDialog fdig = new FolderBrowserDialog();
            fdig.Description = "请选择解开后招标文件存放目录";
            // Cancelling the folder picker returns before anything is created on disk.
            if (fdig.ShowDialog() != DialogResult.OK) return;

            // A new GUID per call keeps repeated exports from sharing a temp folder; later steps
            // read the unpacked package from tmpPath\ZB.
            string tmpPath = Application.StartupPath + @"\FileTemp\" + Guid.NewGuid().ToString();
            Directory.CreateDirectory(tmpPath);
            ZBFileInfo zbFileInfo = ZBFileInfo.CreateInstance("", tmpPath);
            // BiaoDuanBM, BiaoDuanType, UseZBTempCode and ProjectType are read only after these
            // two calls.
            zbFileInfo.InitFormFile(fileName);
            zbFileInfo.SeparateZBFile();            //解开招标文件压缩包 

            // Output is <chosen folder>\<HHmmss>\<BiaoDuanBM after ReplaceFileName>, e.g. 14:05:09
            // with code A1 gives ...\140509\A1; a second export in the same second reuses that
            // path, so it is wiped below.
            string tmpZBFile = Path.Combine(fdig.SelectedPath, DateTime.Now.ToString("HHmmss") + @"\" + ComFunction.ReplaceFileName(zbFileInfo.BiaoDuanBM));

            if (Directory.Exists(tmpZBFile))
                Directory.Delete(tmpZBFile, true);
            Directory.CreateDirectory(tmpZBFile);

            // The bill of quantities is exported only for BiaoDuanType "1" with a template code
            // outside this list and an EcoMain.xml that holds a JingJiBiao; otherwise only the
            // tender documents are copied.
            if (zbFileInfo.BiaoDuanType == "1" && zbFileInfo.UseZBTempCode != "SZZBFB" && zbFileInfo.UseZBTempCode != "GCZB-JXFW" && zbFileInfo.UseZBTempCode != "GCZBGC" && zbFileInfo.UseZBTempCode != "HRGCZB" && zbFileInfo.UseZBTempCode != "GCZBWJ" && zbFileInfo.UseZBTempCode != "GCZB-PC" && zbFileInfo.UseZBTempCode != "GCLZB" && zbFileInfo.UseZBTempCode != "GCLZB")
            {
                // The configured suffix gets a leading dot if it lacks one, e.g. "xml" becomes
                // ".xml"; ProjectType "7" replaces it with .DLZB.
                string econFileSuffix = BasicDB.Instance.EconZBFileFilter;
                if (!econFileSuffix.StartsWith(".")) econFileSuffix = "." + econFileSuffix;
                if (zbFileInfo.ProjectType.Equals("7"))
                {
                    econFileSuffix = ".DLZB";
                }
                // Load throws if the unpacked package has no EcoMain.xml under ZB.
                XmlDocument xdoc = new XmlDocument();
                xdoc.Load(tmpPath + @"\ZB\EcoMain.xml");

                // JingJiBiao may sit under XiangMuInfo or be the root element; if neither is
                // found, no bill of quantities is written.
                XmlNode node = xdoc.SelectSingleNode(@"/XiangMuInfo/JingJiBiao");
                if (node == null) node = xdoc.SelectSingleNode(@"/JingJiBiao");
                if (node != null)
                {
                    // KBInfo is dropped so the exported bill does not carry it.
                    XmlNode deleNode = node.SelectSingleNode("KBInfo");
                    if (deleNode != null)
                    {
                        node.RemoveChild(deleNode);
                    }
                    // RemoveAll clears the whole document, including the declaration and old root,
                    // and the detached JingJiBiao then becomes the sole root of the saved file.
                    xdoc.RemoveAll();
                    xdoc.AppendChild(node);

                    // 导出经济标信息
                    xdoc.Save(tmpZBFile + @"\工程量清单" + econFileSuffix);

                    // && binds tighter than ||, so this holds when Version is "4.0" or the suffix
                    // ends in DLZB; e.g. Version "3.0" with ".xml" leaves the saved XML as it is.
                    if (!string.IsNullOrEmpty(node.Attributes["Version"].Value)
                        && node.Attributes["Version"].Value == "4.0"
                        || econFileSuffix.EndsWith("DLZB"))
                    {
                        // Source and target are the same path, so the just-saved XML is handed to
                        // DotZLib.Compress in place.
                        DotZLib.Compress(tmpZBFile + @"\工程量清单" + econFileSuffix
                            , tmpZBFile + @"\工程量清单" + econFileSuffix);
                    }
                }
            }
            //拷贝招标文件
            DataView dv = zbFileInfo.GetZBFileTender();
            // Each row's file is copied from tmpPath\ZB under the same name; File.Copy throws if
            // two rows name the same file or the source is absent.
            foreach (DataRowView drv in dv)
            {
                File.Copy(CombineInside(tmpPath + @"\ZB", drv["FileName"]?.ToString()), CombineInside(tmpZBFile, drv["FileName"]?.ToString()));
            }

            //拷贝招标文件正文
            string zbwbzw = tmpPath + @"\ZB\招标文件正文.doc";
            // The .doc bodies are optional and copied only when present.
            if (File.Exists(zbwbzw))
            {
                File.Copy(tmpPath + @"\ZB\招标文件正文.doc", tmpZBFile + @"\招标文件正文.doc");
            }
            string zswjzw = tmpPath + @"\ZB\资审文件正文.doc";
            if (File.Exists(zswjzw))
            {
                File.Copy(tmpPath + @"\ZB\资审文件正文.doc", tmpZBFile + @"\资审文件正文.doc");
            }

            MsgBox.ShowInformation("招标文件解开成功!\r\n请查看" + tmpZBFile + "目录");

            // Reached only if every copy above succeeded; it removes the whole unpacked package.
            Directory.Delete(tmpPath, true);
            System.Diagnostics.Process.Start("Explorer", tmpZBFile);
        }
        /// <summary>
        /// 导出答疑文件
        /// </summary>
        public void ExpDYFile(string fileName)
        {
            // Follows ExpZBFile's steps, but renames the main text to 答疑文件正文 and handles a
            // different set of .doc files.
            FolderBrowserDialog fdig = new FolderBrowserDialog();
            fdig.Description = "请选择解开后招标文件存放目录";
            if (fdig.ShowDialog() != DialogResult.OK) return;

            string tmpPath = Application.StartupPath + @"\FileTemp\" + Guid.NewGuid().ToString();
            Directory.CreateDirectory(tmpPath);
            ZBFileInfo zbFileInfo = ZBFileInfo.CreateInstance("", tmpPath);
            zbFileInfo.InitFormFile(fileName);
            zbFileInfo.SeparateZBFile();            //解开招标文件压缩包 

            string tmpZBFile = Path.Combine(fdig.SelectedPath, DateTime.Now.ToString("HHmmss") + @"\" + ComFunction.ReplaceFileName(zbFileInfo.BiaoDuanBM));

            if (Directory.Exists(tmpZBFile))
                Directory.Delete(tmpZBFile, true);
            Directory.CreateDirectory(tmpZBFile);

            // Same bill-of-quantities export as ExpZBFile, with the same template-code exclusions.
            if (zbFileInfo.BiaoDuanType == "1" && zbFileInfo.UseZBTempCode != "SZZBFB" && zbFileInfo.UseZBTempCode != "GCZB-JXFW" && zbFileInfo.UseZBTempCode != "GCZBGC" && zbFileInfo.UseZBTempCode != "HRGCZB" && zbFileInfo.UseZBTempCode != "GCZBWJ" && zbFileInfo.UseZBTempCode != "GCZB-PC" && zbFileInfo.UseZBTempCode != "GCLZB"&& zbFileInfo.UseZBTempCode != "GCLZB")
            {
                string econFileSuffix = BasicDB.Instance.EconZBFileFilter;
                if (!econFileSuffix.StartsWith(".")) econFileSuffix = "." + econFileSuffix;
                if (zbFileInfo.ProjectType.Equals("7"))
                {
                    econFileSuffix = ".DLZB";
                }
                XmlDocument xdoc = new XmlDocument();
                xdoc.Load(tmpPath + @"\ZB\EcoMain.xml");

                XmlNode node = xdoc.SelectSingleNode(@"/XiangMuInfo/JingJiBiao");
                if (node == null) node = xdoc.SelectSingleNode(@"/JingJiBiao");
                if (node != null)
                {
                    XmlNode deleNode = node.SelectSingleNode("KBInfo");
                    if (deleNode != null)
                    {
                        node.RemoveChild(deleNode);
                    }
                    xdoc.RemoveAll();
                    xdoc.AppendChild(node);

                    // 导出经济标信息
                    xdoc.Save(tmpZBFile + @"\工程量清单" + econFileSuffix);

                    if (!string.IsNullOrEmpty(node.Attributes["Version"].Value)
                        && node.Attributes["Version"].Value == "4.0"
                        || econFileSuffix.EndsWith("DLZB"))
                    {
                        DotZLib.Compress(tmpZBFile + @"\工程量清单" + econFileSuffix
                            , tmpZBFile + @"\工程量清单" + econFileSuffix);
                    }
                }
            }

            //拷贝招标文件
            DataView dv = zbFileInfo.GetZBFileTender();
            foreach (DataRowView drv in dv)
            {
                // 招标文件正文.pdf is written as 答疑文件正文.pdf while other rows keep their names; Equals
                // compares the boxed cell, so a DBNull FileName goes to the else branch.
                if (drv["FileName"].Equals("招标文件正文.pdf"))
                {
                    File.Copy(CombineInside(tmpPath + @"\ZB", drv["FileName"]?.ToString()), tmpZBFile + @"\答疑文件正文.pdf");
                }
                else
                {
                    File.Copy(CombineInside(tmpPath + @"\ZB", drv["FileName"]?.ToString()), CombineInside(tmpZBFile, drv["FileName"]?.ToString()));
                }
            }

            //拷贝招标文件正文
            string zbwbzw = tmpPath + @"\ZB\答疑文件正文.doc";
            if (File.Exists(zbwbzw))
            {
                File.Copy(tmpPath + @"\ZB\答疑文件正文.doc", tmpZBFile + @"\答疑文件正文.doc");
            }
            string zbzbwj = tmpPath + @"\ZB\招标文件正文.doc";
            // Fallback: 招标文件正文.doc is copied as 答疑文件正文.doc only when no 答疑文件正文.doc exists, so at
            // most one file of that name is written.
            if (!File.Exists(zbwbzw) && File.Exists(zbzbwj))
            {
                File.Copy(tmpPath + @"\ZB\招标文件正文.doc", tmpZBFile + @"\答疑文件正文.doc");
            }
            // The qualification-clarification body is optional and copied under its own name.
            string zswjzw = tmpPath + @"\ZB\资审澄清文件正文.doc";
            if (File.Exists(zswjzw))
            {
                File.Copy(tmpPath + @"\ZB\资审澄清文件正文.doc", tmpZBFile + @"\资审澄清文件正文.doc");
            }

            MsgBox.ShowInformation("澄清文件解开成功!\r\n请查看" + tmpZBFile + "目录");

            Directory.Delete(tmpPath, true);
            System.Diagnostics.Process.Start("Explorer", tmpZBFile);
        }
        /// <summary>
        /// 导出标段文件
        /// </summary>
        public void ExpBDFile(string fileName)
        {
            FolderBrowserDialog fdig = new FolderBrowserDialog();
            fdig.Description = "请选择解开后招标文件存放目录";
            if (fdig.ShowDialog() != DialogResult.OK) return;

            string tmpPath = Application.StartupPath + @"\FileTemp\" + Guid.NewGuid().ToString();
            Directory.CreateDirectory(tmpPath);

            // Unlike the tender exports, this one passes SoftWareArea to CreateInstance and calls
            // SeparateBDFile; later steps read tmpPath\bd.xml.
            ZBFileInfo zbFileInfo = ZBFileInfo.CreateInstance(BasicDB.Instance.SoftWareArea, tmpPath);
            zbFileInfo.InitFormFile(fileName);
            zbFileInfo.SeparateBDFile();            //解开标底文件压缩包 

            // Time parts are unpadded, e.g. 09:05:07 gives "957" rather than "090507".
            string tmpZBFile = Path.Combine(fdig.SelectedPath, DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + @"\" + ComFunction.ReplaceFileName(zbFileInfo.BiaoDuanBM));

            if (Directory.Exists(tmpZBFile))
                Directory.Delete(tmpZBFile, true);
            Directory.CreateDirectory(tmpZBFile);


            string econFileSuffix = BasicDB.Instance.EconTBFileFilter;
            // "jstb" is mapped to "xml" before the dot is added, so a configured ".jstb" is not
            // mapped; ProjectType "7" then forces .SZKB.
            if (econFileSuffix == "jstb") econFileSuffix = "xml";
            if (!econFileSuffix.StartsWith(".")) econFileSuffix = "." + econFileSuffix;
            if (zbFileInfo.ProjectType.Equals("7"))
            {
                econFileSuffix = ".SZKB";
            }

            // bd.xml is copied whole as the bill of quantities, overwriting any existing file of
            // that name.
            File.Copy(tmpPath + @"\bd.xml", tmpZBFile + @"\工程量清单" + econFileSuffix, true);

            //拷贝标段
            DataView dv = zbFileInfo.GetBDFileTender(tmpPath + @"\bd.xml");
            string FileName = "";
            // Each row's BinFile bytes are written to tmpPath under the row's FileName and then
            // treated as a zip archive, which is unzipped straight into the output folder even
            // when the name ends in .pdf.
            foreach (DataRowView drv in dv)
            {
                byte[] bf = drv["BinFile"] as byte[];

                FileName = drv["FileName"].ToString().Replace(".pdf", ".zip");
                 string file = CombineInside(tmpPath, drv["FileName"]?.ToString());
                File.WriteAllBytes(file, bf);

                // 解压包
                new ZipFile().UnZipFile(file, tmpZBFile, "");

            }
            MsgBox.ShowInformation("标底文件解开成功!\r\n请查看" + tmpZBFile + "目录");

            Directory.Delete(tmpPath, true);
            System.Diagnostics.Process.Start("Explorer", tmpZBFile);


        }
        /// <summary>
        /// 导出投标文件
        /// </summary>
        public void ExpTBFile(string fileName)
        {
            FolderBrowserDialog fdig = new FolderBrowserDialog();
            fdig.Description = "请选择解开后招标文件存放目录";
            if (fdig.ShowDialog() != DialogResult.OK) return;

            string tmpPath = Application.StartupPath + @"\FileTemp\" + Guid.NewGuid().ToString();
            Directory.CreateDirectory(tmpPath);

            // BiaoDuanBM and TmpPath used below are read only after InitTBInfo has processed the
            // bid file.
            TBFileInfo tbFileZipInfo = TBFileInfo.CreateInstance("", tmpPath + "\\zb.zip");
            tbFileZipInfo.InitTBInfo(fileName);

            string tmpZBFile = Path.Combine(fdig.SelectedPath, DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + @"\" + ComFunction.ReplaceFileName(tbFileZipInfo.BiaoDuanBM));

            if (Directory.Exists(tmpZBFile))
                Directory.Delete(tmpZBFile, true);
            Directory.CreateDirectory(tmpZBFile);

            DataView dv = tbFileZipInfo.GetTBFileTender();

            foreach (DataRowView drv in dv)
            {
                // Rows with FileLx "-1" are skipped entirely.
                if (drv["FileLx"].ToString() == "-1") { continue; }
                byte[] bf = drv["BinFile"] as byte[];
                // Rows with bytes are unzipped into tmpPath\ZB and the wanted file is copied out;
                // rows without bytes fall back to a TenderName file under TmpPath\BiaoShu.
                if (bf != null && bf.Length != 0)
                {
                    // The archive is named FileName plus ".zip", e.g. plan.dwg becomes
                    // plan.dwg.zip.
                    string fileSourceName = drv["FileName"]?.ToString() + ".zip";
                    string file = CombineInside(tmpPath, fileSourceName);
                    File.WriteAllBytes(file, bf);

                    // 解压包
                    new ZipFile().UnZipFile(file, tmpPath + @"\ZB", "");

                    // Drawings ending in .dwg or .dwf, in any letter case, are copied under their
                    // own name.
                    if (drv["FileName"].ToString().ToLower().EndsWith(".dwg") || drv["FileName"].ToString().ToLower().EndsWith(".dwf"))
                        File.Copy(CombineInside(tmpPath + @"\ZB", drv["FileName"].ToString()), CombineInside(tmpZBFile, drv["FileName"].ToString()));
                    else
                    {
                        // FileLx "7" with a three-part FileCatalog such as "1.2.3" copies the file
                        // under its own name; any other row expects the unzipped file to be
                        // FileName plus ".pdf".
                        if (drv["FileLx"].ToString() == "7" && drv["FileCatalog"].ToString().Split('.').Length == 3)
                        {
                            if (drv["FileName"].ToString().ToLower().EndsWith(".dwg") || drv["FileName"].ToString().ToLower().EndsWith(".dwf"))
                                File.Copy(CombineInside(tmpPath + @"\ZB", drv["FileName"].ToString() + ".dwg"), CombineInside(tmpZBFile, drv["FileName"].ToString() + ".dwg"));
                            else
                                File.Copy(CombineInside(tmpPath + @"\ZB", drv["FileName"].ToString()), CombineInside(tmpZBFile, drv["FileName"].ToString()));
                        }
                        else
                            File.Copy(CombineInside(tmpPath + @"\ZB", drv["FileName"].ToString() + ".pdf"), CombineInside(tmpZBFile, drv["FileName"].ToString() + ".pdf"));
                    }
                }
                else
                {
                    // TenderName is joined inside BiaoShu; a missing file is skipped without
                    // notice, and an existing output file is overwritten.
                    string fileBookPath = CombineInside(tbFileZipInfo.TmpPath + @"\BiaoShu", drv["TenderName"]?.ToString());
                    if (File.Exists(fileBookPath))
                        File.Copy(fileBookPath, CombineInside(tmpZBFile, drv["TenderName"].ToString()), true);
                }
            }

            MsgBox.ShowInformation("投标文件解开成功!\r\n请查看" + tmpZBFile + "目录");

            ComFunction.DeleteFolder(tmpPath);
            System.Diagnostics.Process.Start("Explorer", tmpZBFile);
        }

        /// <summary>
        /// 将文件名合并到目录下，并确保结果位于该目录内
        /// </summary>
        private static string CombineInside(string baseDir, string name)
        {
            // Both sides are made absolute and the base gets a trailing separator, so C:\out does
            // not accept C:\outX\a. E.g. "..\x" under C:\t\ZB resolves to C:\t\x and throws
            // IOException, a rooted name elsewhere is likewise rejected, and a null name resolves
            // to the base folder itself.
            string root = Path.GetFullPath(baseDir);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString())) root += Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(Path.Combine(root, name ?? ""));
            // The comparison ignores case, matching Windows paths that differ only in letter case.
            if (!full.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                throw new IOException("文件名无效: " + name);
            return full;
        }
    }
}
