/*
 * Exports a bill-of-quantities file to a folder the user picks, then opens that folder in
 * Explorer. It first looks in TBFiles for a stored zip of FileType 12 under a fixed name and, if
 * that row has binary content, writes it out unchanged. Otherwise it takes the type "99" project
 * file as XML and keeps only its JingJiBiao element. It then writes either that element's Base64
 * payload or the trimmed XML, and compresses the result in place for version 4.0 or DLZB output.
 * On a name clash the user either overwrites or gets a GUID-prefixed copy.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using AlvorioWinLib.Common;
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using static TorveRex.Bizlogic.ComFunction;

namespace TorveRex.UI.NewProject
{
    [TBUIAttribute("M_ExpQD", true)]
    public class ZBQDExp : TorveRex_PlugIn.ExpFile.ZBQDExp
    {
        /// <summary>
        /// parameters is never read; every input comes from the folder dialog and TBContext.
        /// </summary>
        public override void RunModule(params object[] parameters)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.Description = "请选择您要导出清单文件的位置：";
            // Cancelling the dialog returns before any database read or file write.
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;

            string qdmc = "";
            string fileName = "工程量清单.zip";

            // Sorting by ZBDYTimes descending makes dv[0] the most recent stored copy, and only
            // that row is used.
            DataView dv = this.TBContext.ProjectFileInfo.ExecuteDataView("select BinFile,FileName from TBFiles where FileType=12 and FileName ='" + fileName + "' order by ZBDYTimes desc");
            // The file is built from the project XML when no row exists or its BinFile is null or
            // DBNull.
            if(dv.Count == 0 || dv[0]["BinFile"] == null || dv[0]["BinFile"] is DBNull)
            {
                //导出清单
                byte[] data = this.TBContext.ProjectFileInfo.GetFileByFileType("99", out qdmc);
                // With no source file the method returns after a warning, so no file is written
                // and no success message is shown.
                if (data == null)
                {
                    MsgBox.ShowWarning("清单文件不存在");
                    return;
                }

                // The output extension comes from EconZBFileFilter, and project type "7" forces
                // DLZB; for example "a.xml" becomes "a.DLZB", while "jszb" keeps ".xml". The
                // project name, passed through ReplaceFileName, is then put in front.
                string type = this.TBContext.BasicDB.EconZBFileFilter;
                if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "7")
                    type = "DLZB";
                if (type != "jszb")
                    qdmc = qdmc.Replace(".xml", "." + type);
                qdmc = ComFunction.ReplaceFileName(this.TBContext.ProjectFileInfo.CurrentProject.XiangMuMC) + qdmc;
                MemoryStream stream = new MemoryStream(data); 
                XmlDocument xmlDoc = new XmlDocument();
                // With a null resolver, Load does not fetch external DTDs or entities referenced
                // by the data.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(stream);
                // JingJiBiao may be nested under a XiangMuInfo root or be the root itself.
                XmlNode xn = xmlDoc.SelectSingleNode("/XiangMuInfo/JingJiBiao");
                if (xn == null)
                {
                    xn = xmlDoc.SelectSingleNode("/JingJiBiao");
                }
                // If JingJiBiao is found in neither place, InsertQDZBFile takes over and the
                // success message below is skipped.
                if (xn == null)
                {
                    this.InsertQDZBFile();
                    return;
                }
                if (xn != null)
                {
                    // KBInfo is removed so it does not appear in the exported file.
                    XmlNode kbInfo = xn.SelectSingleNode("KBInfo");
                    if (kbInfo != null)
                        xn.RemoveChild(kbInfo);
                }
                // AppendChild detaches xn from any former parent, so in both layouts xn ends up as
                // the document's only root.
                xmlDoc.RemoveAll();
                xmlDoc.AppendChild(xn);

                bool saved = false;
                if (xn.Attributes["DataType"] != null)
                {
                    // For zip or EZB, the element text is Base64 of the real file, and the filter
                    // extension is swapped for the DataType (for example "p.DLZB" becomes
                    // "p.zip").
                    if (xn.Attributes["DataType"].Value == "zip" || xn.Attributes["DataType"].Value == "EZB")
                    {
                        qdmc = qdmc.Replace("." + type, "." + xn.Attributes["DataType"].Value);
                        byte[] fileCotent = System.Convert.FromBase64String(xn.InnerText);

                        // Choosing Cancel saves under a GUID-prefixed name and stores that name
                        // back into qdmc, so the compression step below targets the same file.
                        if (File.Exists(dlg.SelectedPath + "\\" + qdmc))
                        {
                            if (MsgBox.ShowQuestionOKCancel("目录下存在同名文件，是否覆盖？"))
                                File.WriteAllBytes(dlg.SelectedPath + "\\" + qdmc, fileCotent);
                            else
                                File.WriteAllBytes(dlg.SelectedPath + "\\" + (qdmc = Guid.NewGuid().ToString() + qdmc), fileCotent);
                        }
                        else
                            File.WriteAllBytes(dlg.SelectedPath + "\\" + qdmc, fileCotent);

                        saved = true;
                    }
                }

                // Used only when no Base64 payload was written; the trimmed document is serialized
                // again and written as bytes.
                if (!saved)
                {
                    stream = new MemoryStream();
                    xmlDoc.Save(stream);

                    stream.Position = 0;
                    data = new byte[stream.Length];
                    stream.Read(data, 0, data.Length);

                    if (File.Exists(dlg.SelectedPath + "\\" + qdmc))
                    {
                        if (MsgBox.ShowQuestionOKCancel("目录下存在同名文件，是否覆盖？"))
                            File.WriteAllBytes(dlg.SelectedPath + "\\" + qdmc, data);
                        else
                            File.WriteAllBytes(dlg.SelectedPath + "\\" + (qdmc = Guid.NewGuid().ToString() + qdmc), data);
                    }
                    else
                        File.WriteAllBytes(dlg.SelectedPath + "\\" + qdmc, data);
                }

                // Compression reads and writes the same path, replacing the written file. A name
                // still ending in DLZB (not swapped for zip or EZB) triggers it even without
                // Version 4.0.
                if ((!string.IsNullOrEmpty(xn.Attributes["Version"]?.Value) && xn.Attributes["Version"].Value == "4.0") || qdmc.EndsWith("DLZB"))
                {
                    DelSole.DotZLibCompressor.DotZLib.Compress(dlg.SelectedPath + "\\" + qdmc, dlg.SelectedPath + "\\" + qdmc);
                }
            }
            else
            {
                //导出工程量清单文件
                byte[] data = dv[0]["BinFile"] as byte[];
                // The stored BinFile is written under the file name stored in that row.
                if (File.Exists(dlg.SelectedPath + "\\" + dv[0]["FileName"]?.ToString()))
                {
                    if (MsgBox.ShowQuestionOKCancel("目录下存在同名文件，是否覆盖？"))
                        File.WriteAllBytes(dlg.SelectedPath + "\\" + dv[0]["FileName"]?.ToString(), data);
                    else
                        File.WriteAllBytes(dlg.SelectedPath + "\\" + Guid.NewGuid().ToString() + dv[0]["FileName"]?.ToString(), data);
                }
                else
                    File.WriteAllBytes(dlg.SelectedPath + "\\" + dv[0]["FileName"]?.ToString(), data);
            }


            // Both branches reach this point; the early returns above do not.
            MsgBox.ShowInformation("清单文件导出成功，保存在：" + dlg.SelectedPath);
            ComFunction.CallAppExRun("Explorer", dlg.SelectedPath);
        }
    }
}
