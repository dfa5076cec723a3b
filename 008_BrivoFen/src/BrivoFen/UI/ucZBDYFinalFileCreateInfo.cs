/*
 * Packages the current lot's attachments into one final file, records it as an attachment row and
 * hands a copy to the user. The button handler checks attachment order and settings, builds XML
 * and downloads attachments into a fresh temporary folder, zips that folder into an .mdc archive
 * and passes it to SCFile.CreateFinalFile. It then stores the result, optionally unpacks and
 * verifies it through CheckBS and CheckBSExtern, and lets the user save it through DownloadFile.
 * SetInfoAndLayout fills the info labels on Load and again after a successful run. ClientGuid and
 * cFileType must be set before Load fires, and Tag must hold the hosting form so
 * RedirectUCFinalFileConvertInfo can cast it.
 */
using AlvorioWinLib.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Bizlogic.Model;
using Alvorio.ZTB.Core;
using Alvorio.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Xml;

namespace BrivoFen.UI
{
    public partial class ucZBDYFinalFileCreateInfo : UserControl
    {
        /// <summary>
        /// Lot key used in every SQL filter and model lookup in this control; empty until the host
        /// sets ClientGuid.
        /// </summary>
        protected string clientGuid = "";

        /// <summary>
        /// Chooses between the Wenjian and Dayi branches throughout; until the host sets it, it
        /// holds the enum's zero value.
        /// </summary>
        protected FileType cfileType;

        /// <summary>
        /// 标段IDE
        /// </summary>
        public string ClientGuid
        {
            set { clientGuid = value; }
            get { return clientGuid; }
        }
        /// <summary>
        /// 文件类别
        /// </summary>
        public FileType cFileType
        {
            set { cfileType = value; }
            get { return cfileType; }
        }

        public ucZBDYFinalFileCreateInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, and turns
        /// null into an empty string; for example a'b becomes a''b.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return (value ?? "").Replace("'", "''");
        }
     
        /// <summary>
        /// 获取生成的文件名称
        /// </summary>
        /// <param name="cFileType"></param>
        /// <returns></returns>
        protected virtual string GetFileName(FileType cFileType)
        {
            // Builds the name from the lot number, the upper-cased "Company" setting and a fixed
            // body. Example: lot B01, company abc, Wenjian gives B01_ABC_投标文件.doc, while Dayi
            // upper-cases the whole name and gives B01_ABC_投标文件补遗.DOC.
            string iRetValue = "";
            string strBDNo = GlobalCache.Instance.CurBiaoDuan.BiaoDuanNo;//获取标段编号
            string FileName = "_" + Frame_Config.GetConfigValueFromDB("Company").ToUpper() + "_" + "投标文件" + ".doc";
            if (cFileType.ToString() == "Dayi")
            {
                FileName = FileName.ToUpper().Replace("投标文件", "投标文件" + "补遗");
            }

            // Each of these replacements works on the text produced by the steps before it, so
            // their order decides the result; for Wenjian this gives B01_ABC_开标一览表.DOC.
            if (GlobalCache.Instance.IsOnlyQDFB())
            {
                FileName = FileName.ToUpper().Replace("投标文件", "开标一览表").Replace("投标文件补遗", "开标一览表");
            }

            // For Dayi only the exact text 投标文件补遗 is swapped, so it matches only when the earlier
            // steps left that text in place.
            if (GlobalCache.Instance.CurTemplate.IsZGYS)//如果是资格预审
            {
                if (cFileType.ToString() == "Dayi")
                {
                    FileName = FileName.Replace("投标文件补遗", "回迁函");
                }
                else
                {
                    FileName = FileName.Replace("投标文件", "申请文件");
                }
            }
            iRetValue = strBDNo + FileName;
            return iRetValue;
        }

        /// <summary>
        /// 跳转最终版本转换控件
        /// </summary>
        protected void RedirectUCFinalFileConvertInfo(bool IsWufanben)
        {
            // The flag picks which form type Tag is cast to; callers pass FanBenType == "ZB". A
            // Tag of any other type makes the cast throw.
            if (IsWufanben)
            {
                //跳转最终版本转换空间
                ((frmShengChengZBFile_ZW)this.Tag).LoaducFinalFileConvertInfo();
            }
            else
            {
                //跳转最终版本转换空间
                ((frmShengChengZBFile)this.Tag).LoaducFinalFileConvertInfo();
            }
        }

        /// <summary>
        /// 生成最终版本
        /// </summary>
        protected virtual void btnFinalCreate_Click(object sender, EventArgs e)
        {
            // Blocks a second click while generation runs; the finally block re-enables the button
            // on every exit, early returns included.
            this.btnFinalCreate.Enabled = false;

            try
            {
                // Generation only proceeds when the CAMode dialog returns OK; the return still
                // runs the finally block.
                if (new CAMode().ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // When only the bill is generated, all attachment checks and the
                // evaluation-settings check are skipped.
                if (!GlobalCache.Instance.IsOnlyQDFB())
                {
                    // Only the exact value "0" turns off the order checks; any other value keeps
                    // them on.
                    bool enableCheckWord = true;
                    if (Frame_Config.GetConfigValue("EnableCheckWord") == "0")
                    {
                        enableCheckWord = false;
                    }

                    // One query loads every attachment of the lot in AttachOrder order; the checks
                    // below reuse it by changing RowFilter, and the rows keep that order, so
                    // myView[0] is the lowest-ordered attachment of the filtered type.
                    DataView myView = new DBHelper().Query_Table("select attachguid,clienttype,AttachOrder from zhgl_attachinfo_yewu where ClientGuid='" + EscapeSql(ClientGuid) + "' order by AttachOrder").DefaultView;
                    if (enableCheckWord)
                    {
                        if (cFileType == FileType.Wenjian)
                        {
                            myView.RowFilter = "clienttype='" + GlobalParams.SF_招标正文 + "'";
                            if (myView.Count == 0)
                            {
                                EpMsgBox.ShowInformation("招标文件生成失败，标段里没有招标文件！");
                                this.RedirectUCFinalFileConvertInfo(GlobalCache.Instance.CurTemplate.FanBenType == "ZB");
                                return;
                            }
                            // AttachOrder is compared as text, so the first attachment of this
                            // type must hold exactly 1.
                            if (Convert.ToString(myView[0]["AttachOrder"]) != "1")
                            {
                                if (GlobalCache.Instance.CurTemplate.IsZGYS)
                                {
                                    EpMsgBox.ShowInformation("回迁函生成失败，回迁函必须排在其他标段文件前面！");
                                }
                                else
                                {
                                    EpMsgBox.ShowInformation("投标文件生成失败，投标文件必须排在其它标段文件前面！");
                                }
                                this.RedirectUCFinalFileConvertInfo(GlobalCache.Instance.CurTemplate.FanBenType == "ZB");
                                return;
                            }
                        }
                        else if (cFileType == FileType.Dayi)
                        {
                            myView.RowFilter = "clienttype='" + GlobalParams.SF_答疑正文 + "'";
                            if (myView.Count == 0)
                            {
                                EpMsgBox.ShowInformation("招标文件生成失败，标段里没有招标文件！");
                                this.RedirectUCFinalFileConvertInfo(GlobalCache.Instance.CurTemplate.FanBenType == "ZB");
                                return;
                            }
                            if (Convert.ToString(myView[0]["AttachOrder"]) != "1")
                            {
                                EpMsgBox.ShowInformation("补遗生成失败，" +
                                "【补遗正文】必须排在其它标段文件前面！");
                                this.RedirectUCFinalFileConvertInfo(GlobalCache.Instance.CurTemplate.FanBenType == "ZB");
                                return;
                            }
                        }

                        //清单pdf检查
                        DataView qdView = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["templatesegmentchild"].DefaultView;
                        // The filter is a DataView LIKE pattern matching text that starts with "[C"
                        // ("[[]" is a literal "["); any such template segment means the lot needs a
                        // bill-of-quantities PDF.
                        qdView.RowFilter = "childName like '[[]C%'";
                        if (qdView.Count > 0)
                        {
                            // Same rule for the bill PDF: it must exist and its first row must
                            // have order 1.
                            myView.RowFilter = "clienttype='" + GlobalParams.SF_清单文件PDF + "'";
                            if (myView.Count == 0)
                            {
                                EpMsgBox.ShowInformation("文件生成失败，因为下属标段里没有清单PDF文件。");
                                this.RedirectUCFinalFileConvertInfo(GlobalCache.Instance.CurTemplate.FanBenType == "ZB");
                                return;
                            }
                            if (Convert.ToString(myView[0]["AttachOrder"]) != "1")
                            {
                                EpMsgBox.ShowInformation("文件生成失败，" +
                                "【清单文件PDF】必须排在其它标段文件前面！");
                                this.RedirectUCFinalFileConvertInfo(GlobalCache.Instance.CurTemplate.FanBenType == "ZB");
                                return;
                            }
                        }
                    }

                    // This check sits outside the EnableCheckWord block, so it runs even with
                    // order checks off; a missing explanation file only asks the user, and
                    // answering no ends the run.
                    if (cFileType.ToString() == "Dayi")
                    {
                        myView.RowFilter = "clienttype='" + GlobalParams.SF_答疑说明文件 + "'";
                        if (myView.Count == 0)
                        {
                            if (!EpMsgBox.ShowQuestionYesNo("下属标段里没有补遗说明文件，是否继续生成？"))
                            {
                                return;
                            }
                        }
                    }

                    // Evaluation settings must exist for the lot; the thrown EpToolException
                    // passes through the first catch below unchanged.
                    if (new DB_PingBiao_Parameter().GetModel(clientGuid) == null)
                    {
                        throw new EpToolException("请先进行评标办法设置，生成该标段最终版本失败！", EpToolException.ExceptionType.Warning);
                    }
                }

                // The date dialog's result is not read, so generation continues however it is
                // closed.
                if (GlobalCache.Instance.CurTemplate.FanBenType == "ZB")
                {
                    frmSetKbDate frmKbDate = new frmSetKbDate();
                    frmKbDate.ShowDialog();
                }

                // Resets the progress bar to 0 of 100; the steps below advance it to 30, 60, 80,
                // 90, 91 and 100.
                GlobalCache.Instance.OnInitProcessBar("最终版本生成", "开始生成！", 100, 0);

                // Reads the signing certificate; any non-empty ErrorInfo stops the run before any
                // folder is created.
                CaCerInfo caInfo = new ZtbCaExternalProxy().GetCertInfo(GlobalCache.Instance.CAType, GlobalCache.Instance.Bid_KeyType, "1", new Dictionary<string, string> {
                    {"errInfo", "获取证书失败,无法生成最终版本！" }
                });
                if (!string.IsNullOrEmpty(caInfo.ErrorInfo))
                {
                    MsgBox.ShowError(caInfo.ErrorInfo);
                    return;
                }

                // A false result from ChargeKBTime aborts the run with a warning.
                if (!SCFile.Instance.ChargeKBTime(this.ClientGuid))
                {
                    throw new EpToolException("此版本已生成，请重新维护该标段的投标范围！", EpToolException.ExceptionType.Warning);
                }

                //临时创建文件夹,开始生成
                string savepath = System.IO.Path.Combine(GlobalCache.Instance.CurBiaoDuan.WorkDir, "Author");
                // A new GUID subfolder under WorkDir\Author keeps each run's files apart; it is
                // deleted at the end only on the normal path, so an early return or exception
                // leaves it behind.
                savepath = System.IO.Path.Combine(savepath, Guid.NewGuid().ToString());
                Directory.CreateDirectory(savepath);

                GlobalCache.Instance.OnProcess("生成招标文件清单", 30);

                //生成清单和邀请文件
                SCFile.Instance.CreateZBorDYPBZBxml("", savepath, "", ClientGuid, "", GlobalCache.Instance.CurTemplate.TemplateGuid, cFileType, "");
                // Lets the window repaint the progress bar between long steps; the disabled button
                // keeps this handler from starting again while events are pumped.
                Application.DoEvents();

                GlobalCache.Instance.OnProcess("下载其他附件", 60);

                // Attachments go into the same folder as the generated XML so the archive below
                // holds both.
                SCFile.Instance.DownloadAllFile(cFileType, savepath, ClientGuid);

                Application.DoEvents();

                //压缩生成的文件
                string compressName = Guid.NewGuid().ToString() + ".mdc";
                // The archive is written inside the folder it packs.
                string compressDir = Path.Combine(savepath, compressName);

                GlobalCache.Instance.OnProcess("最终版本压缩", 80);

                new ZipFile().Zip(compressDir, savepath, 6, new string[] { savepath });

                Application.DoEvents();

                // RowGuid and AttachGuid share one new GUID, and AttachLength is the archive size
                // in bytes.
                ZHGL_AttachInfo_YeWu attach = new ZHGL_AttachInfo_YeWu();
                attach.ClientGuid = ClientGuid;
                attach.AttachFileName = GetFileName(cFileType);//生成文件名称
                attach.AttachLength = (int)(new FileInfo(compressDir).Length);
                attach.RowGuid = Guid.NewGuid().ToString();
                attach.AttachGuid = attach.RowGuid;
                attach.UploadDateTime = DateTime.Now.ToString();
                // Any file type other than Wenjian is stored under the SF_补充招标文件 type.
                attach.ClientType = cFileType.ToString() == "Wenjian" ? GlobalParams.SF_招标文件 : GlobalParams.SF_补充招标文件;

                //结果文件拷贝到缓存
                string stroldpath = Application.StartupPath + "\\Temp\\" + GlobalCache.Instance.CurBiaoDuan.BiaoDuanNo;
                // Local cache Temp\<lot number> under the program folder; the cached file is named
                // by file type plus the attachment's extension, for example Wenjian.doc, and
                // llLastGenSavePath_Click and DownloadFile read that same path.
                if (!Directory.Exists(stroldpath))
                {
                    Directory.CreateDirectory(stroldpath);
                }
                string oldpath = stroldpath + "\\" + cFileType.ToString() + Path.GetExtension(attach.AttachFileName);
                // File.Copy below does not overwrite, so an earlier cached copy is deleted first.
                if (File.Exists(oldpath))
                {
                    File.Delete(oldpath);
                }

                GlobalCache.Instance.OnProcess("上传最终版本", 90);

                // CreateFinalFile returns the path of the finished file, which is copied into the
                // cache.
                string finalPath = SCFile.Instance.CreateFinalFile(cFileType, savepath, compressName, attach.AttachFileName);
                File.Copy(finalPath, oldpath);
                // A missing or zero-length final file ends the run with a warning.
                if (!File.Exists(finalPath) || new FileInfo(finalPath).Length == 0)
                {
                    GlobalCache.Instance.OnInitProcessBar("", "", 100, 100);
                    throw new EpToolException("最终版本上传失败！", EpToolException.ExceptionType.Warning);
                }

                DB_ZHGL_AttachInfo_YeWu dbAttach = new DB_ZHGL_AttachInfo_YeWu();
                // Removes earlier rows of the same lot and type before inserting the new one.
                dbAttach.Delete("clientguid='" + EscapeSql(ClientGuid) + "' and clienttype='" + EscapeSql(attach.ClientType) + "'");
                dbAttach.Add(attach);
                // The checkbox is checked by default. A CheckBS error returns after the attachment
                // row is already saved, and the working folder is not deleted.
                if (ckbCheckBS.Checked)
                {
                    GlobalCache.Instance.OnProcess("在线查看正本", 91);
                    string errStr = CheckBS(finalPath);
                    if (!string.IsNullOrEmpty(errStr))
                    {
                        MsgBox.ShowError("正本查看失败，原因:" + errStr);
                        return;
                    }
                }
                if (Directory.Exists(savepath))
                {
                    Directory.Delete(savepath, true);
                }
                GlobalCache.Instance.OnProcess("生成完毕", 100);
                GlobalCache.Instance.OnInitProcessBar("", "", 100, 100);
                // An empty result means the user cancelled saving or nothing was found; then the
                // last-generation record is not updated and no success message appears.
                var finalFile = DownloadFile(ClientGuid, cFileType, oldpath);
                if (finalFile != "")
                {
                    // Wenjian updates the single BiaoDuanInfo record; Dayi updates the ZBGL_DyList
                    // row of this lot.
                    if (cfileType == FileType.Wenjian)
                    {
                        //成功以后更新本地数据库标段信息
                        BiaoDuanInfo bdinfo = new DB_BiaoDuanInfo().GetSingleModel();
                        bdinfo.LastGenDate = DateTime.Now;
                        bdinfo.LastGenSavePath = finalFile;
                        new DB_BiaoDuanInfo().Update(bdinfo);
                        if (GlobalCache.Instance.CurTemplate.IsZGYS)
                        {
                            EpMsgBox.ShowInformation("最终版本(回迁函)生成完毕！");
                        }
                        else
                        {
                            EpMsgBox.ShowInformation("最终版本(招标文件)生成完毕！");
                        }
                    }
                    else if (cfileType == FileType.Dayi)
                    {
                        ZBGL_DyList dyInfo = new DB_ZBGL_DyList().GetModel(clientGuid);
                        dyInfo.LastGenDate = DateTime.Now;
                        dyInfo.LastGenSavePath = finalFile;
                        new DB_ZBGL_DyList().Update(dyInfo);
                        EpMsgBox.ShowInformation("最终版本(补遗文件)生成完毕！");
                    }

                    // Refreshes the labels so they show the new date and path.
                    SetInfoAndLayout();
                }
            }
            catch (EpToolException ex)
            {
                // Warnings raised above go to the caller as they are, while any other exception is
                // logged and wrapped as a warning carrying its message.
                throw ex;
            }
            catch (Exception ex)
            {
                GlobalCache.Instance.Log.Error("生成最终版本失败！", ex);
                throw new EpToolException("生成最终版本失败！" + Environment.NewLine + ex.Message, EpToolException.ExceptionType.Warning);
            }
            finally
            {
                // Runs on every exit, so the progress bar is always closed and the button always
                // re-enabled.
                GlobalCache.Instance.OnInitProcessBar("", "", 100, 100);
                this.btnFinalCreate.Enabled = true;
            }
        }
        /// <summary>
        /// 测试新的版本
        /// </summary>
        /// <returns></returns>
        public virtual string CheckBS(string path)
        {
            // Unpacks the final file, builds two filtered copies of its Contents.xml, checks the
            // referenced Word files, optionally loads data through a template assembly and then
            // checks for duplicate keys. Returns "" on success or an error text; exceptions are
            // caught and their message returned.
            string checkdir = Path.Combine(GlobalCache.Instance.CurBiaoDuan.WorkDir, "Author");
            // Fixed database name under Author; it is deleted before and after the check, and
            // failed deletes are ignored because the file may still be in use.
            string newDbPath = checkdir + "\\CheckBS.mdb";//查看时可能会被占用,添加模板数据库名称判断
            try
            {
                if (File.Exists(newDbPath))//先删除同名文件
                {
                    File.Delete(newDbPath);
                }
            }
            catch
            {

            }
            try
            {

                //评标Author目录
                checkdir = Path.Combine(GlobalCache.Instance.CurBiaoDuan.WorkDir, "Author");
                // A new GUID folder for each check; this method never deletes it.
                checkdir = checkdir + "\\" + Guid.NewGuid().ToString();
                if (!Directory.Exists(checkdir))
                {
                    Directory.CreateDirectory(checkdir);
                }

                //decompression使用的路径
                string strXmlPath = "";
                GlobalCache.Instance.OnProcess("开始生成最终版本", 92);
                //缓存解压过程
                var doc = new System.Xml.XmlDocument();
                // The payload is the base64 text of the "data" element, or of "SK_ZBZBFile" when
                // "data" is absent; with neither, strXmlPath stays empty, File.Exists fails and
                // the method returns its content-changed message.
                doc.Load(path);
                var node = doc.DocumentElement.SelectSingleNode("data");
                if (node == null)
                {
                    node = doc.DocumentElement.SelectSingleNode("SK_ZBZBFile");
                }
                if (node != null)
                {
                    byte[] bt = Convert.FromBase64String(node.InnerXml);
                    string xmlzippath = checkdir + "\\test.rar";
                    File.WriteAllBytes(xmlzippath, bt);
                    new ZipFile().UnZip(xmlzippath);
                    strXmlPath = checkdir + "\\Contents.xml";
                }
                if (!File.Exists(strXmlPath))
                {
                    return "压缩包内容改变";
                }
                // Build.xml is Contents.xml without SQL_State children; WBuild.xml is Contents.xml
                // without Sys_State children.
                string strbdPath = checkdir + "\\Build.xml";
                string strWPath = checkdir + "\\WBuild.xml";
                //处理出来两个XML文件
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(strXmlPath);
                XmlNodeList xmlnodelist = xmldoc.SelectSingleNode("Build_FIle").ChildNodes;
                // ChildNodes is live, so removing a node shifts the later ones down; i-- re-reads
                // the same index. With children SQL_State, SQL_State, X the second SQL_State is
                // still removed instead of being skipped.
                for (int i = 0; i < xmlnodelist.Count; i++)
                {
                    XmlNode subnode = xmlnodelist[i];
                    if (subnode.Name == "SQL_State")
                    {
                        subnode.ParentNode.RemoveChild(subnode);
                        i--;
                    }
                }
                xmldoc.Save(strbdPath);
                XmlDocument xmldocw = new XmlDocument();
                xmldocw.Load(strXmlPath);
                XmlNodeList xmlnodelistw = xmldocw.SelectSingleNode("Build_FIle").ChildNodes;
                for (int i = 0; i < xmlnodelistw.Count; i++)
                {
                    XmlNode subnode = xmlnodelistw[i];
                    if (subnode.Name == "Sys_State")
                    {
                        subnode.ParentNode.RemoveChild(subnode);
                        i--;
                    }
                }
                xmldocw.Save(strWPath);

                // Each node this selects must name in Word_File a file present in the check
                // folder; the first missing one is returned as the error.
                GlobalCache.Instance.OnProcess("新的数据文件创建中", 93);
                //检查文件是否存在,不存在则缺少文件,返回未保存完毕
                XmlDocument Wordsa = new XmlDocument();
                Wordsa.Load(strWPath);
                XmlNodeList filesWord = Wordsa.SelectNodes("Sys_State");
                foreach (XmlNode node1 in filesWord)
                {
                    if (!File.Exists(checkdir + "\\" + node1.Attributes["Word_File"].Value))
                    {
                        return node1.Attributes["Word_File"].Value + "文件丢失";
                    }
                }

                //保存处理过的数据
                GlobalCache.Instance.OnProcess("入库二次整理资料", 95);

                try
                {
                    // Creates the working database at newDbPath; a failure here is ignored and
                    // shows up later when the database is opened.
                    ImportCommon.CopyDB(newDbPath);
                }
                catch
                {

                }
                DataView myView = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["Template"].DefaultView;
                // The template assembly runs only when the first Template row has both SaveToDB
                // and SaveToReview set to "1".
                if (myView[0]["SaveToDB"].ToString() == "1" && myView[0]["SaveToReview"].ToString() == "1")
                {
                    string strDBTemplate = GlobalCache.Instance.CurTemplate.TemplateCode;
                    string strDLL = Convert.ToString(myView[0]["FrameWork"]);
                    string strSelPath = Path.Combine(FileOpi.GetTemplateDir(), strDBTemplate);
                    strSelPath = Path.Combine(strSelPath, GlobalCache.Instance.CurTemplate.TemplateGuid);
                    // FrameWork holds '★'-separated parts; with three or more the third is the DLL
                    // name, for example a★b★c.dll gives c.dll, otherwise the whole value is used.
                    // The DLL is looked up under template dir\TemplateCode\TemplateGuid.
                    if (strDLL.Split('★').Length >= 3)
                    {
                        strDLL = strDLL.Split('★')[2];
                    }
                    strSelPath = Path.Combine(strSelPath, strDLL);
                    // Without the DLL the method returns success at once and CheckBSExtern is not
                    // run.
                    if (!File.Exists(strSelPath))
                    {
                        return "";//没有对应的解析工具
                    }

                    System.Data.Common.DbConnection objConTP = null;
                    try
                    {
                        // Loads the template assembly, creates User_FangAn.AfterGenerateContent
                        // and opens an OLE DB connection to newDbPath; InitValue must run before
                        // ConvertAndSave, which reads Build.xml with the two flags.
                        var type = Assembly.LoadFile(strSelPath).GetType("User_FangAn.AfterGenerateContent");
                        var obj = Activator.CreateInstance(type);
                        Database db = DatabaseFactory.CreateDatabase("WorkSpace" + newDbPath + ";UID=sa;PWD=sa;Persist Security Info=False", "System.Data.OleDb");
                        objConTP = db.CreateConnection();
                        objConTP.Open();
                        type.GetMethod("InitValue", new Type[] { typeof(string), typeof(Database), typeof(System.Data.Common.DbConnection) }).Invoke(obj, new object[] { "Build", db, objConTP });//这个方法要求oledb,ado.net重载
                        type.GetMethod("ConvertAndSave", new Type[] { typeof(string), typeof(string), typeof(Database), typeof(System.Data.Common.DbConnection), typeof(string), typeof(string) }).Invoke(obj, new object[] { "Build", strbdPath, db, objConTP, myView[0]["SaveToDB"].ToString(), myView[0]["SaveToReview"].ToString() });
                    }
                    catch (Exception ex)
                    {
                        // The outer catch returns this wrapper's message, not the inner one.
                        throw new Exception("保存处理过的数据失败", ex);
                    }
                    finally
                    {
                        // The connection is closed even when reflection or conversion fails.
                        if (objConTP != null)
                        {
                            objConTP.Close();
                        }
                    }
                }
                // Also runs when the SaveToDB branch was skipped.
                var checkEror = CheckBSExtern(newDbPath);
                if (!string.IsNullOrEmpty(checkEror))
                {
                    return checkEror;
                }
            }
            catch (Exception ex)
            {
                GlobalCache.Instance.Log.Error("保存处理过的数据失败", ex);
                return ex.Message;
            }
            finally
            {
                try
                {
                    if (File.Exists(newDbPath))//先删除同名文件
                    {
                        File.Delete(newDbPath);
                    }
                }
                catch
                {

                }
            }
            return "";
        }

        /// <summary>
        /// Reads the Build table and builds the key path★code for each row; the first repeated key
        /// returns an error and otherwise "" is returned. Example: two rows with path p and code 1
        /// both give p★1 and fail. DBNull values become empty text.
        /// </summary>
        protected virtual string CheckBSExtern(string DBPath)
        {
            DB db = new DB(Connection.GetConnectionString_Access2007(DBPath, "sa"), ProviderType.OleDB);
            DataView myView = null;
            try
            {
                myView = db.ExecuteDataView(@"select * from Build");
            }
            catch (Exception error)
            {
                throw error;
            }
            finally
            {
                if (db != null)
                {
                    db.CloseConn();
                }
            }
            Hashtable myHash = new Hashtable();
            foreach (DataRowView row in myView)
            {
                string strKey = row["path"]?.ToString() + "★" + row["code"]?.ToString();
                if (myHash.ContainsKey(strKey))
                {
                    return "正则表达式配置错误:有重复的符号！";
                }
                else
                {
                    myHash.Add(strKey, "");
                }
            }
            return "";//一层校验完成
        }

        /// <summary>
        /// Prefers the cached copy at dpath and copies it, overwriting, to a user-chosen path named
        /// after the lot. Otherwise it loads the stored content of the first non-deleted attachment
        /// of the matching type from the database. Returns the chosen path, or "" on cancel or when
        /// nothing is stored.
        /// </summary>
        protected virtual string DownloadFile(string ClientGuid, FileType ClienType, string dpath)
        {
            if (File.Exists(dpath))
            {
                SaveFileDialog sf = new SaveFileDialog();
                sf.Reset();
                sf.CheckPathExists = true;
                string fileName = GlobalCache.Instance.CurBiaoDuan.BiaoDuanNo + Path.GetExtension(dpath);
                sf.FileName = fileName;
                sf.Filter = "格式（*" + Path.GetExtension(dpath) + "）|*" + Path.GetExtension(dpath);
                if (sf.ShowDialog() == DialogResult.OK)
                {
                    File.Copy(dpath, sf.FileName, true);
                    return sf.FileName;
                }
            }
            else
            {
                DB_ZHGL_AttachInfo_YeWu DB_AttachInfo = new DB_ZHGL_AttachInfo_YeWu();
                DataView myView = new DataView();
                myView = DB_AttachInfo.Select("clientguid='" + EscapeSql(ClientGuid) + "' and clienttype='" + (ClienType.ToString() == "Wenjian" ? GlobalParams.SF_招标文件 : GlobalParams.SF_补充招标文件) + "' and FILE_DELETED=0");
                if (myView.Count > 0)
                {
                    SaveFileDialog sf = new SaveFileDialog();
                    byte[] content = DB_AttachInfo.GetContentByRowGuid(myView[0]["AttachGuid"].ToString());
                    sf.Reset();
                    sf.CheckPathExists = true;
                    string fileName = Convert.ToString(myView[0]["AttachFileName"]);
                    sf.FileName = fileName;
                    // The extension includes its dot; for qualification pre-review "doc" is
                    // replaced, so .doc becomes .申请文件 before upper-casing, and the dialog filter
                    // uses it.
                    string filetype = fileName.Substring(fileName.LastIndexOf('.'), fileName.Length - fileName.LastIndexOf('.'));
                    if (GlobalCache.Instance.CurTemplate.IsZGYS)
                    {
                        filetype = filetype.Replace("doc", "申请文件");
                    }
                    filetype = filetype.ToUpper();
                    sf.Filter = "格式（*" + filetype + "）|*" + filetype;
                    if (sf.ShowDialog() == DialogResult.OK)
                    {
                        File.WriteAllBytes(sf.FileName, content);
                        return sf.FileName;
                    }
                }
                else
                {
                    EpMsgBox.ShowWarning("该标段还未生成正式版本");
                }
            }
            return "";
        }

        /// <summary>
        /// In the designer there is no loaded template or lot, so filling the labels is skipped.
        /// </summary>
        protected virtual void ucFinalFileCreateInfo_Load(object sender, EventArgs e)
        {
            if (this.DesignMode)
                return;
            SetInfoAndLayout();
        }

        /// <summary>
        /// Needs the cached template's first Template row for TemplateType, which
        /// ComFunction.ReplaceName uses to adjust label captions; the last-generation date and path
        /// come from BiaoDuanInfo for Wenjian and from this lot's ZBGL_DyList row otherwise.
        /// </summary>
        public virtual void SetInfoAndLayout()
        {
            string templateType = Convert.ToString(GlobalCache.Instance.CurTemplate.dsTemplate.Tables["Template"].Rows[0]["TemplateType"]);
            BiaoDuanInfo bidinfo = new DB_BiaoDuanInfo().GetSingleModel();
            SetLabelText(lbMoBan, "模板名称:" + GlobalCache.Instance.CurTemplate.TemplateName);
            SetLabelText(lbPrjName, "项目名称:" + bidinfo.ProjectName);
            SetLabelText(lbPrjNo, "项目编号:" + bidinfo.ProjectNo);
            SetLabelText(lbBDName, ComFunction.ReplaceName("标段名称:", templateType) + ":" + bidinfo.BiaoDuanName);
            SetLabelText(lbBDNo, ComFunction.ReplaceName("标段编号:", templateType) + ":" + bidinfo.BiaoDuanNo);
            SetLabelText(lblZBDL, ComFunction.ReplaceName("招标代理:", templateType) + ":" + bidinfo.DaiLiName);
            SetLabelText(lblDW, ComFunction.ReplaceName("建设单位:", templateType) + "：" + bidinfo.JianSheDanWei);
            if (cfileType == FileType.Wenjian)
            {
                // The date label changes only when a non-empty date exists; otherwise it keeps its
                // current text.
                if (bidinfo.LastGenDate != null)
                    if (bidinfo.LastGenDate.ToString() != "")
                        lblLastGenDate.Text = "上一次最终版本生成时间:" + bidinfo.LastGenDate.ToString();
                llLastGenSavePath.Text = bidinfo.LastGenSavePath;
            }
            else
            {
                ZBGL_DyList dyInfo = new DB_ZBGL_DyList().GetModel(clientGuid);
                if (dyInfo.LastGenDate != null)
                    if (dyInfo.LastGenDate.ToString() != "")
                        lblLastGenDate.Text = "上一次最终版本生成时间:" + dyInfo.LastGenDate.ToString();
                llLastGenSavePath.Text = dyInfo.LastGenSavePath;
            }
            // The designed button spans y 345 to 390, so a control shorter than 380 would cut it
            // off; it is moved into the group box 60 pixels above the checkbox and brought to the
            // front so other children do not cover it.
            if (this.Size.Height < 380)
            {
                gpBDInfo.Controls.Add(btnFinalCreate);
                btnFinalCreate.Location = new System.Drawing.Point(btnFinalCreate.Location.Y, ckbCheckBS.Location.Y - 60);
                btnFinalCreate.BringToFront();
            }
        }

        /// <summary>
        /// Labels use AutoEllipsis, so the tooltip shows the full text when it is cut off.
        /// </summary>
        public void SetLabelText(Label lbl, string text)
        {
            lbl.Text = text;
            toolTip.SetToolTip(lbl, text);
        }

        /// <summary>
        /// Centres the button horizontally in the panel and keeps its height. Example: panel width
        /// 1127, button width 160 gives X = 0 + (1127 − 160) / 2 = 483.
        /// </summary>
        protected virtual void ucFinalFileCreateInfo_SizeChanged(object sender, EventArgs e)
        {
            Point newPoint = new Point();
            newPoint.X = panelInfoCreate.Location.X + (panelInfoCreate.Width - btnFinalCreate.Width) / 2;
            newPoint.Y = btnFinalCreate.Location.Y;
            btnFinalCreate.Location = newPoint;
        }

        /// <summary>
        /// When the saved file is gone it is first restored from the cache path Temp\&lt;lot
        /// number&gt;\&lt;type&gt;&lt;extension&gt;; if that copy is missing too, File.Copy throws.
        /// Explorer then opens with the file selected.
        /// </summary>
        private void llLastGenSavePath_Click(object sender, EventArgs e)
        {
            if (!File.Exists(llLastGenSavePath.Text))
            {
                File.Copy(Application.StartupPath + "\\Temp\\" + GlobalCache.Instance.CurBiaoDuan.BiaoDuanNo + "\\" + cFileType.ToString() + Path.GetExtension(llLastGenSavePath.Text), llLastGenSavePath.Text);
            }
            Process.Start("Explorer", "/select," + llLastGenSavePath.Text);
        }
    }
}
