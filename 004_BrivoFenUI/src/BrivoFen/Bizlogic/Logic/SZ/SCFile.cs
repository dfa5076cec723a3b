/*
 * Builds, exports and packages the tender documents for one client record. GenHTTK gathers the
 * parts of an evaluation-method Word file and passes them to a writer class loaded from the
 * template's own DLL. CreateFinalFile signs a packaged file and has the CA context encrypt it into
 * the final XML. CreateBDPBZBxml and CreateBDPBZBxmlV30 each write a filing XML named PBZB.xml:
 * the first embeds zipped attachments in it, the second zips BD.xml together with signed
 * attachment files. Most methods read the current template's DataSet from GlobalCache and query
 * the local database by ClientGuid, so a template must be loaded first. The generating methods end
 * with an optional XSD check that throws with the errors it lists.
 */
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Model;
using AlvorioCaDotNet;
using AlvorioCaDotNet.TBFile;
using AlvorioXSDCheck;
using ClsEnum = AlvorioXSDCheck.ClsEnum;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.UI.MIREVEX;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.Ztb;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using log4net;

namespace BrivoFen.Bizlogic.Logic.SZ
{
    /// <summary>
    /// Overrides part of the base SCFile. Static helpers such as ReplaceIllegal1, GetTBZJ and
    /// CannotEmpty are reached through the class name, and the export in DownloadAllFile goes
    /// through the base class's Instance.
    /// </summary>
    public class SCFile : Bizlogic.Logic.SCFile
    {
        /// <summary>
        /// Returns the bytes of a .doc built for ClientGuid. It fills dtSub with one row per part
        /// (scanned files, goods list, evaluation parameters, DS content, method type, opening
        /// summary, disqualification terms), then loads the template's writer DLL and calls
        /// CreateZhengWenFile on it through reflection. Progress is reported at 20, 60 and 80
        /// percent along the way.
        /// </summary>
        public Byte[] GenHTTK(string ClientGuid)
        {
            // This is the template DataSet held in GlobalCache. Its tables' DefaultView objects
            // are shared with every other caller, which is why the row filters below are set
            // explicitly.
            DataSet dsTemplate = GlobalCache.Instance.CurTemplate.dsTemplate;
            DataView dvZheng = dsTemplate.Tables["ZhengWenContent"].DefaultView;
            // Both DSContent and ReportContent come only from the first ZhengWenContent row. They
            // stay null when that table has no rows or when the cell is not a byte array.
            Byte[] DSContent = null;
            if (dvZheng.Count > 0)
            {
                DSContent = dvZheng[0]["DSContent"] as byte[];
            }
            Byte[] ReportContent = null;
            if (dvZheng.Count > 0)
            {
                ReportContent = dvZheng[0]["ReportContent"] as byte[];
            }

            // Each row of dtSub is one part handed to the writer. Binary parts go in Content,
            // tabular parts go in DataTable, and FileType/FileName tell the writer which part a
            // row is. The writer reads these columns by name, so the names must stay as they are.
            DataTable dtSub = new DataTable();
            dtSub.Columns.Add("Content", typeof(Byte[]));
            dtSub.Columns.Add("OldContent", typeof(Byte[]));
            dtSub.Columns.Add("DataTable", typeof(DataTable));
            dtSub.Columns.Add("FileType");
            dtSub.Columns.Add("FileName");
            dtSub.Columns.Add("Dictionary", typeof(Dictionary<string, string>));
            DataView dvFile1 = dsTemplate.Tables["ZHGL_ScanFileInfo"].DefaultView;
            // Clears any filter left on the shared view by earlier code, so that every scan-file
            // row is visited.
            dvFile1.RowFilter = "";
            DataView dvFile2 = dsTemplate.Tables["ZHGL_ScanFileContent"].DefaultView;
            dvFile2.RowFilter = "";
            foreach (DataRowView view in dvFile1)
            {
                // Narrows the content view to this scan file's children. Only the first matching
                // content row is used, and the filter is still set when the loop ends.
                dvFile2.RowFilter = " ParentRowGuid='" + view["RowGuid"]?.ToString() + "' ";
                if (dvFile2.Count != 0)
                {
                    string s1 = dvFile2[0]["FileType"].ToString();
                    DataRow row = dtSub.NewRow();
                    row["FileType"] = s1;
                    row["FileName"] = Convert.ToString(view["FileName"]);
                    // Looks up the uploaded attachment for this client whose ClientType equals the
                    // scan file's FileCode.
                    DataView view2 = new DB_ZHGL_AttachInfo_YeWu().Select(" and ClientGuid='"
                        + ClientGuid + "' and ClientType = '" + Convert.ToString(view["FileCode"]) + "' ");
                    // A type "6" part is added only when an upload exists. A type "5" part is
                    // always added: it starts from the template's ReportContent and is replaced by
                    // a non-empty upload. Content rows of any other type add nothing.
                    if (view2.Count > 0 && s1 == "6")
                    {
                        row["Content"] = view2[0]["Content"] as byte[];
                        dtSub.Rows.Add(row);
                    }
                    else if (s1 == "5")
                    {
                        row["Content"] = dvFile2[0]["ReportContent"] as byte[];

                        if (view2.Count > 0)
                        {
                            Byte[] Content1 = view2[0]["Content"] as byte[];
                            if (Content1 != null && Content1.Length != 0)
                            {
                                row["Content"] = Content1;
                            }
                        }
                        dtSub.Rows.Add(row);
                    }
                }
            }

            GlobalCache.Instance.OnProcess("正文数据拼接", 20);

            // The goods list is added as a DataTable even when the query returns no rows, so the
            // writer always finds a 货物清单 row.
            DataTable dtHWQingDan = new DBHelper().Query(" select * from HWQingDan where ClientGuid='" + ClientGuid + "'").Tables[0];
            DataRow drIDHWQingDan = dtSub.NewRow();
            drIDHWQingDan["FileType"] = "货物清单";
            drIDHWQingDan["FileName"] = "货物清单";
            drIDHWQingDan["DataTable"] = dtHWQingDan as DataTable;
            dtSub.Rows.Add(drIDHWQingDan);


            DataTable dtPingBiaoParameter = new DBHelper().Query(" select * from PingBiao_Parameter where ClientGuid='" + ClientGuid + "'").Tables[0];
            DataRow drIDPingBiaoParameter = dtSub.NewRow();
            drIDPingBiaoParameter["FileType"] = "PingBiao_Parameter";
            drIDPingBiaoParameter["FileName"] = "PingBiao_Parameter";
            drIDPingBiaoParameter["DataTable"] = dtPingBiaoParameter as DataTable;
            dtSub.Rows.Add(drIDPingBiaoParameter);
            // dtPingBiaoPFD is not put into dtSub. It goes to the writer as its own argument in
            // the Invoke call.
            DataTable dtPingBiaoPFD = new DataTable();
            dtPingBiaoPFD = new DBHelper().Query(" select * from PingBiao_PFD where ClientGuid='" + ClientGuid + "'").Tables[0];
            DataRow dr1 = dtSub.NewRow();
            dr1["FileType"] = "DS";
            dr1["FileName"] = "DS";
            dr1["Content"] = DSContent;
            dtSub.Rows.Add(dr1);

            // Convert.ToString turns a missing or null result into "". The value travels in the
            // FileName column of the 评标办法类型 row, not in Content.
            string PingBiaoBF = Convert.ToString(new DBHelper().GetSingle("select PingBiaoBF from PingBiao_Parameter where ClientGuid='" + ClientGuid + "' "));
            DataRow drPingBiaoBF = dtSub.NewRow();
            drPingBiaoBF["FileType"] = "评标办法类型";
            drPingBiaoBF["FileName"] = PingBiaoBF;
            dtSub.Rows.Add(drPingBiaoBF);
            // Passed to the writer as the last argument, still empty.
            string BiaoDetial = "";

            // Ordering by Row_ID keeps the opening-summary rows in their entered order for the
            // writer. The disqualification terms below are ordered the same way.
            DataTable dtKBInfoSet = new DBHelper().Query("SELECT * FROM KBInfoSet WHERE  ClientGuid='" + ClientGuid + "'  order by Row_ID ").Tables[0];
            DataRow drIDKB = dtSub.NewRow();
            drIDKB["FileName"] = "开标一览表";
            drIDKB["FileType"] = "开标一览表";
            drIDKB["DataTable"] = dtKBInfoSet;
            dtSub.Rows.Add(drIDKB);

            DataTable dtPingBiao_ZB_FBTK = new DBHelper().Query("SELECT * FROM  PingBiao_ZB_FBTK WHERE  ClientGuid='" + ClientGuid + "' order by Row_ID  ").Tables[0];
            DataRow drIDFBTK = dtSub.NewRow();
            drIDFBTK["FileName"] = "废标条款";
            drIDFBTK["FileType"] = "废标条款";
            drIDFBTK["DataTable"] = dtPingBiao_ZB_FBTK;
            dtSub.Rows.Add(drIDFBTK);

            GlobalCache.Instance.OnProcess("清单、开标一览表、废标条款、投标组成拼接中", 60);

            // Only the first row of ZBGL_ZtbFileVersion is read. It must exist, or the indexer
            // throws.
            DataView dvver = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_ZtbFileVersion"].DefaultView;
            string TemplateCode = GlobalCache.Instance.CurTemplate.TemplateCode;
            string ZAssemblyName = Convert.ToString(dvver[0]["DllFileName"]);



            // A ★-separated value must have at least four parts, and the fourth part is the DLL
            // name. For example, "a★b★c★Writer.dll" gives "Writer.dll", while "a★b★c" throws the
            // configuration error.
            if (ZAssemblyName.Contains("★"))
            {
                if (ZAssemblyName.Split('★').Length < 4)
                {
                    throw new EpToolException("模板配置异常！", EpToolException.ExceptionType.内部异常);
                }
                ZAssemblyName = ZAssemblyName.Split('★')[3];
            }

            FileOpi.GetTemplateDir();
            // The DLL is expected at templateDir\TemplateCode\TemplateGuid\dllName.
            string TempDllFilePath = Path.Combine(Path.Combine(Path.Combine(FileOpi.GetTemplateDir(), TemplateCode), GlobalCache.Instance.CurTemplate.TemplateGuid), ZAssemblyName);
            if (!File.Exists(TempDllFilePath))
            {
                throw new EpToolException("模板写入组件Dll无法找到！", EpToolException.ExceptionType.内部异常);
            }

            Assembly classAssembly = Assembly.LoadFile(TempDllFilePath);

            if (classAssembly == null)
            {
                throw new EpToolException("模块丢失，请检查。", EpToolException.ExceptionType.内部异常);
            }

            // The writer type is found by its full name, and its method by name alone. Both must
            // exist in the loaded assembly before an instance is created.
            Type factoryType = classAssembly.GetType("ZWDocWriterDlg.ZWFileCreate4CS");
            if (factoryType == null)
            {
                throw new EpToolException("ZWDocWriterDlg.ZWFileCreate4CS模块类丢失，请检查。", EpToolException.ExceptionType.内部异常);
            }
            if (factoryType.GetMethod("CreateZhengWenFile") == null)
            {
                throw new EpToolException("CreateZhengWenFile模块方法丢失，请检查。", EpToolException.ExceptionType.内部异常);
            }
            // A new GUID-named folder under the bid section's work directory's Temp keeps this
            // output apart from earlier runs.
            string zTempDir = Path.Combine(Path.Combine(GlobalCache.Instance.CurBiaoDuan.WorkDir, "Temp"), Guid.NewGuid().ToString());
            Directory.CreateDirectory(zTempDir);

            GlobalCache.Instance.OnProcess("正文Word生成中", 80);

            // The writer must create its file at exactly this path, because the result is read
            // back from it after the call.
            string HTTKPath = zTempDir + "\\评标办法.doc";
            object obj = Activator.CreateInstance(factoryType);
            try
            {
                // Arguments are passed by position. The order (parts table, report bytes, DS
                // bytes, output path, the "HTTK" mode string, PFD table, detail text) must match
                // the DLL method's signature.
                bool bRet = (bool)factoryType.GetMethod("CreateZhengWenFile").Invoke(obj, new object[] { dtSub, ReportContent, DSContent, HTTKPath, "HTTK", dtPingBiaoPFD, BiaoDetial });
            }
            catch (Exception ex)
            {
                throw new EpToolException("生成招标正文出现异常，请联系系统管理员！" + Environment.NewLine + ex.Message, EpToolException.ExceptionType.内部异常);
            }
            // The generated file stays in the temp folder, and only its bytes are returned.
            return File.ReadAllBytes(HTTKPath);
        }






        /// <summary>
        /// Returns the client's bid-opening summary as a KBInfo element string with one KBInfoMX
        /// child per row. When the client has no rows yet, it first seeds them from the template's
        /// KBInfoTemplateSet.
        /// </summary>
        protected override string GetKBInfoXmlString(string ClientGuid)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // The XML is written into a StringBuilder and re-parsed at the end, so that only the
            // element is returned.
            XmlWriter xmlwriter = XmlWriter.Create(stringBuilder);
            xmlwriter.WriteStartDocument();
            xmlwriter.WriteStartElement("KBInfo");
            // Select takes an extra WHERE fragment, which is why the condition starts with " and".
            DataView dvKBInfSet = new DB_KBInfoSet().Select(" and ClientGuid='" + ClientGuid + "'");
            if (dvKBInfSet.Count == 0)
            {
                DataTable dataTable = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["KBInfoTemplateSet"];
                // One KBInfoSet object is reused for every template row. Each Add stores the field
                // values the object holds at that moment, and IsTempRow "1" marks the seeded rows.
                KBInfoSet kbinfoset = new KBInfoSet();
                kbinfoset.ClientGuid = ClientGuid;
                kbinfoset.IsTempRow = "1";
                kbinfoset.FileVersionGuid = "";
                if (dataTable.Rows.Count == 0)
                {
                    // When the template has no rows either, "" is returned and nothing is stored,
                    // so callers that append this string add no KBInfo element.
                    return "";
                }
                for (int j = 0; j < dataTable.Rows.Count; j++)
                {
                    kbinfoset.DanWei = dataTable.Rows[j]["DanWei"].ToString();
                    kbinfoset.Item = dataTable.Rows[j]["Item"].ToString();
                    kbinfoset.ItemStyle = dataTable.Rows[j]["ItemStyle"].ToString();
                    kbinfoset.Remark = dataTable.Rows[j]["Remark"].ToString();
                    kbinfoset.RowGuid = dataTable.Rows[j]["RowGuid"].ToString();
                    new DB_KBInfoSet().Add(kbinfoset);
                }
                // Re-queries so that the loop below sees the rows just seeded.
                dvKBInfSet = new DB_KBInfoSet().Select(" and ClientGuid='" + ClientGuid + "'");
            }
            for (int i = 0; i < dvKBInfSet.Count; i++)
            {
                xmlwriter.WriteStartElement("KBInfoMX");
                // IDs are 1-based positions in the view, not stored keys. The third row gets ID
                // "3".
                xmlwriter.WriteAttributeString("ID", Convert.ToString(i + 1));
                xmlwriter.WriteAttributeString("MC", Convert.ToString(dvKBInfSet[i]["Item"]));
                xmlwriter.WriteAttributeString("Type", Convert.ToString(dvKBInfSet[i]["ItemStyle"]));
                xmlwriter.WriteAttributeString("DW", Convert.ToString(dvKBInfSet[i]["DanWei"]));
                xmlwriter.WriteAttributeString("AttributeBeiZhu", Convert.ToString(dvKBInfSet[i]["Remark"]));
                xmlwriter.WriteEndElement();
            }
            xmlwriter.WriteEndElement();
            xmlwriter.Flush();
            xmlwriter.Close();
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(stringBuilder.ToString());
            // ChildNodes[0] is the declaration written by WriteStartDocument, so ChildNodes[1] is
            // KBInfo. Returning its OuterXml gives a fragment that can be spliced into another
            // document, as CreateBDPBZBxml does.
            return xmlDocument.ChildNodes[1].OuterXml;
        }

        /// <summary>
        /// Exports the attachments belonging to a tender (ZB) or Q&amp;A (DY) document into OpPath.
        /// List files are zipped only when the menu table has the matching upload page. Afterwards
        /// it writes pfyz.xml when any 'pfyz' settings exist.
        /// </summary>
        public override void DownloadAllFile(FileType cFileType, string OpPath, string ClientGuid)
        {
            // Menu rows from the template decide below whether multi-file list uploads exist for
            // this document type.
            DataView dv = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_MenuManage"].DefaultView;

            string ClientTypeStr = "";
            // The two enum values are compared by their names.
            if (cFileType.ToString() == FileType.ZBDocument.ToString())
            {
                // Only the main-text export's result is kept. DownloadFile returns "" when no such
                // attachment exists, and the check after the branches relies on that.
                ClientTypeStr = Bizlogic.Logic.SCFile.Instance.DownloadFile(OpPath, ClientGuid, GlobalParams.SF_招标正文);
                Bizlogic.Logic.SCFile.Instance.DownloadFile(OpPath, ClientGuid, GlobalParams.SF_招标其他文件);
                Bizlogic.Logic.SCFile.Instance.DownloadFile(OpPath, ClientGuid, GlobalParams.SF_清单文件PDF);
                // Sets a filter on the shared menu view and leaves it in place. The list-file zip
                // is made only if a ZB row for UploadMutliFileQD.aspx exists.
                dv.RowFilter = " ModuleUrl like '%UploadMutliFileQD.aspx%' and ModuleType like '%ZB%' ";
                if (dv.Count > 0)
                {
                    Bizlogic.Logic.SCFile.Instance.DownloadMutilFile2Zip(OpPath, ClientGuid, GlobalParams.SF_清单文件);
                }
            }
            else if (cFileType.ToString() == FileType.DYDocument.ToString())
            {
                ClientTypeStr = Bizlogic.Logic.SCFile.Instance.DownloadFile(OpPath, ClientGuid, GlobalParams.SF_答疑正文);
                Bizlogic.Logic.SCFile.Instance.DownloadFile(OpPath, ClientGuid, GlobalParams.SF_答疑说明文件);
                Bizlogic.Logic.SCFile.Instance.DownloadFile(OpPath, ClientGuid, GlobalParams.SF_招标其他文件);
                Bizlogic.Logic.SCFile.Instance.DownloadFile(OpPath, ClientGuid, GlobalParams.SF_清单文件PDF);
                dv.RowFilter = " ModuleUrl like '%UploadMutliFileQD.aspx%' and ModuleType like '%DY%' ";
                if (dv.Count > 0)
                {
                    Bizlogic.Logic.SCFile.Instance.DownloadMutilFile2Zip(OpPath, ClientGuid, GlobalParams.SF_清单文件);
                }

            }
            // This also throws for any FileType other than ZBDocument and DYDocument, because
            // ClientTypeStr is then never set.
            if (string.IsNullOrEmpty(ClientTypeStr))
            {
                if (GlobalCache.Instance.CurTemplate.IsZGYS)
                {
                    throw new Exception("资审文件正文正文丢失！");
                }
                throw new Exception(cFileType.ToString() + "正文丢失！");
            }


            // The settings are read from BiaoDuanInfoEx by ExternVal. The file is written only
            // when at least one such key/value row exists.
            DataTable dtpfyz = new DBHelper().ExecuteDataView("select KeyName,KeyValue from BiaoDuanInfoEx where ExternVal='pfyz'").ToTable();
            if (dtpfyz.Rows.Count > 0)
            {
                // DataTable.WriteXml uses TableName to name each row's element, so the rows come
                // out as pfyz elements.
                dtpfyz.TableName = "pfyz";
                string pfyzPath = Path.Combine(OpPath, "pfyz.xml");
                dtpfyz.WriteXml(pfyzPath);
            }
        }

        /// <summary>
        /// 将一个Client下面的所有附件生成到制定的目录
        /// </summary>
        /// <returns></returns>
        public override string DownloadFile(string DownloadDir, string ClientGuid, string ClientType)
        {
            // Fetches every attachment row of this client and ClientType.
            DB_ZHGL_AttachInfo_YeWu dbFj = new DB_ZHGL_AttachInfo_YeWu();
            DataView dvFile = dbFj.Select("and ClientGuid='" + ClientGuid + "' and ClientType='" + ClientType + "' ");
            string fileName = "";
            // Creates the target folder if needed, so callers may pass a new path.
            if (!Directory.Exists(DownloadDir))
            {
                Directory.CreateDirectory(DownloadDir);
            }

            // Each row becomes one file. With the fixed 资审 names, several rows write to the same
            // path, and the last one written remains.
            foreach (DataRowView drv in dvFile)
            {
                if (ClientType == GlobalParams.SF_招标正文)
                {
                    // When IsZGYS is set, each of the four main-text types gets a fixed file name
                    // instead of the stored attachment name.
                    if (GlobalCache.Instance.CurTemplate.IsZGYS)
                    {
                        fileName = "资审文件正文.pdf";
                    }
                    else
                    {
                        // ReplaceIllegal1 turns the stored attachment name into the file name used
                        // on disk.
                        fileName = SCFile.ReplaceIllegal1(Convert.ToString(drv["AttachFileName"]));
                    }
                }
                else if (ClientType == GlobalParams.SF_招标Word正文)
                {
                    if (GlobalCache.Instance.CurTemplate.IsZGYS)
                    {
                        fileName = "资审文件正文.doc";
                    }
                    else
                    {
                        fileName = SCFile.ReplaceIllegal1(Convert.ToString(drv["AttachFileName"]));
                    }
                }
                else if (ClientType == GlobalParams.SF_答疑正文)
                {
                    if (GlobalCache.Instance.CurTemplate.IsZGYS)
                    {
                        fileName = "资审澄清文件正文.pdf";
                    }
                    else
                    {
                        fileName = SCFile.ReplaceIllegal1(Convert.ToString(drv["AttachFileName"]));
                    }
                }
                else if (ClientType == GlobalParams.SF_答疑Word正文)
                {
                    if (GlobalCache.Instance.CurTemplate.IsZGYS)
                    {
                        fileName = "资审澄清文件正文.doc";
                    }
                    else
                    {
                        fileName = SCFile.ReplaceIllegal1(Convert.ToString(drv["AttachFileName"]));
                    }
                }
                else
                {
                    fileName = SCFile.ReplaceIllegal1(Convert.ToString(drv["AttachFileName"]));
                }
                fileName = Path.Combine(DownloadDir, fileName);
                // File.WriteAllBytes throws if this cell is not a byte array, because the `as`
                // cast then yields null.
                byte[] content = drv["Content"] as byte[];
                File.WriteAllBytes(fileName, content);
            }
            // Returns the path of the last file written. It is "" when no rows matched, and
            // DownloadAllFile uses that to detect a missing main text.
            return fileName;
        }

        public bool CheckUpContent(byte[] UpContent, string FileName)
        {


            bool bRet = true;
            try
            {
                // Accepts the content only if its first two bytes equal one of two fixed pairs.
                if (UpContent[0] == 0xd0 && UpContent[1] == 0xcf ||
                    UpContent[0] == 0x50 && UpContent[1] == 0x4b)
                {
                    bRet = true;
                }
                else
                {
                    bRet = false;
                }
            }
            catch (Exception ex)
            {
                // A null or one-byte array makes the indexing throw. That is caught, logged, and
                // returns false.
                bRet = false;
                GlobalCache.Instance.Log.Info("校验word出错：" + ex);
            }
            return bRet;
        }
        /// <summary>
        /// 生成最终供确认的投标文件
        /// </summary>
        /// <returns></returns>
        public override string CreateFinalFile(FileType cFileType, string pbzbPathDir, string ZipFileName, string AttachFileName)
        {
            // This is the path of the encrypted XML to be produced, and the method returns the
            // same path.
            string XMLPath = Path.Combine(pbzbPathDir, AttachFileName);
            // The version is lowercased and every "v" removed, so "V3.0" becomes "3.0".
            string sVersion = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_ZtbFileVersion"].Rows[0]["CreateFileVersion"].ToString().ToLower().Replace("v", "");
            string str = "select BiaoDuanName,BiaoDuanNo from BiaoDuanInfo";
            // Only the first BiaoDuanInfo row is used for BiaoDuanNo and BiaoDuanName further
            // down, so at least one row must exist.
            DataView view = new DBHelper().Query(str).Tables[0].DefaultView;

            // The hash is taken over the packaged zip, and that hash is what the CA is asked to
            // sign. The stream is closed before the CA call.
            FileStream infile = new FileStream(Path.Combine(pbzbPathDir, ZipFileName), FileMode.Open, FileAccess.Read);
            string Hash = new BrivoFen.Bizlogic.ZtbHash().ComputeHashString(infile);
            infile.Close();

            // In a single call, the CA context is asked for the certificate serial number, unit
            // name, a signature over Hash, and the certificate's signing and encryption contexts.
            CaCerInfo certInfo = ZBContext.Instance.ZtbCaExternalProxy.GetCertInfo(GlobalCache.Instance.CAType, 
                GlobalCache.Instance.Bid_KeyType, "GetCertSN★GetCertUnitName★SignData★GetCertConext★GetCertEncrypt",
                new Dictionary<string, string>() 
                { 
                    { "IsNeedRegistCert", "true" }, { "SignData", Hash } 
                });

            if (!string.IsNullOrEmpty(certInfo.ErrorInfo))
            {
                throw new Exception(certInfo.ErrorInfo);
            }

            string FileDigitalSignal = certInfo.SignData;
            if (string.IsNullOrEmpty(FileDigitalSignal))
            {
                // An empty signature with no ErrorInfo gets the message about a wrong password.
                throw new Exception("请确认输入正确密码！");
            }

            // The file GUID is derived from the current bid section number and the signature. Its
            // hyphens are stripped when it is passed on.
            string EpFileGuid = VaildateHelper.GetZBFileZBGuid(GlobalCache.Instance.CurBiaoDuan.BiaoDuanNo, FileDigitalSignal);
            // The signature string is hashed as UTF-8 bytes and sent alongside the signature
            // itself.
            string FileDigitalSignalHash = ComFunction.ComputeHashString(Encoding.UTF8.GetBytes(FileDigitalSignal));

            if (string.IsNullOrEmpty(certInfo.CertEncrypt) || string.IsNullOrEmpty(certInfo.CertConext))
            {
                throw new Exception("请确认您是否已插入正确的CA锁！");
            }
            // The software version comes from the Version app setting. It is sent both as plain
            // text and as a UTF-8 hash.
            string CerVersion = System.Configuration.ConfigurationManager.AppSettings["Version"];
            string CerVersionSign = ComFunction.ComputeHashString(Encoding.UTF8.GetBytes(CerVersion));
            string ZBRPublicKey = certInfo.CertConext;
            string ZBREncryptPublicKey = certInfo.CertEncrypt;
            if (string.IsNullOrEmpty(ZBRPublicKey) || string.IsNullOrEmpty(ZBREncryptPublicKey))
            {
                throw new EpToolException("未读取到您的证书信息，不允许生成招标文件", EpToolException.ExceptionType.内部异常);
            }


            // The parameter dictionary starts from the CA context's base set, and the entries
            // below fill or override its keys.
            Dictionary<string, string> createTBFileParams = ZBContext.Instance.CAContext.CAParamInstance();
            createTBFileParams["OrgFilePath"] = Path.Combine(pbzbPathDir, ZipFileName);
            createTBFileParams["FilePath"] = XMLPath;
            createTBFileParams["FileGuid"] = EpFileGuid.Replace("-", "");
            createTBFileParams["UserIdentifier"] = ZBContext.Instance.CAContext.GetCertSN();
            createTBFileParams["ZBRPublicKey"] = ZBRPublicKey;
            createTBFileParams["ZBREncryptPublicKey"] = ZBREncryptPublicKey;
            createTBFileParams["FileDigitalSignal"] = FileDigitalSignal;
            createTBFileParams["FileDigitalSignalHash"] = FileDigitalSignalHash;
            createTBFileParams["IsHaveCAD"] = "0";
            createTBFileParams["BiaoDuanNo"] = view[0]["BiaoDuanNo"].ToString();
            createTBFileParams["BiaoDuanName"] = view[0]["BiaoDuanName"].ToString();
            createTBFileParams["UnitName"] = ZBContext.Instance.CAContext.GetCertUnitName();
            createTBFileParams["Version"] = sVersion;
            createTBFileParams["SoftName"] = GlobalParams.CompanyName;
            createTBFileParams["SoftVersion"] = CerVersion;
            createTBFileParams["SoftVersionHash"] = CerVersionSign;
            createTBFileParams["CAType"] = ZBContext.Instance.CAContext.CAType.ToString();
            createTBFileParams["QrCodeType"] = "9";
            // AppSecret is blanked whenever scan-code mode is off.
            if (!ZBContext.Instance.IsScanCode)
            {
                createTBFileParams["AppSecret"] = "";
            }
            // Each supported document type maps to a fixed FileType code. Any other type sets no
            // FileType here.
            if (cFileType == FileType.ZBDocument)
            {
                createTBFileParams["FileType"] = "21";
            }
            else if (cFileType == FileType.DYDocument)
            {
                createTBFileParams["FileType"] = "31";
            }
            else if (cFileType == FileType.清标文件)
            {
                createTBFileParams["FileType"] = "41";
            }

            RtnMsg rtnMsg = ZBContext.Instance.CAContext.CreateZBFile(createTBFileParams);

            // Return codes "0" and "-1" are treated as failures, and any other code continues. The
            // "-1" message says the encryption certificate came back as a signing certificate.
            if (rtnMsg.RtnCode == "0")
            {
                throw new EpToolException("生成最终加密招标文件XML失败！ 返回值：" + rtnMsg, EpToolException.ExceptionType.内部异常);
            }
            if (rtnMsg.RtnCode == "-1")
            {
                throw new EpToolException("生成最终加密招标文件XML失败,招标人加密证书获取出来的是签名证书！ 返回值：" + rtnMsg, EpToolException.ExceptionType.内部异常);
            }

            #region XSD验证
            // XSD validation runs only when XSDCheckArea is configured in the database. An empty
            // value skips it.
            string XSDCheckArea = Frame_Config.GetConfigValueFromDB("XSDCheckArea");
            if (!string.IsNullOrEmpty(XSDCheckArea))
            {


                // The validator's file-type enum defaults to the tender type. Q&A and 清标 documents
                // switch it.
                ClsEnum.文件类型 fileType = ClsEnum.文件类型.招标文件;
                if (cFileType == FileType.DYDocument)
                {
                    fileType = ClsEnum.文件类型.答疑文件;
                }
                else if (cFileType == FileType.清标文件)
                {
                    fileType = ClsEnum.文件类型.清标文件;
                }
                string CheckLuoJi = "";
                // The project and bid-section types come from the first version row. CheckLuoJi
                // receives text that is placed in the error message.
                List<string> listInfo = new FileXSDCheck().CheckXSDFile(XMLPath, XSDCheckArea, GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_ZtbFileVersion"].Rows[0]["ProjectType"].ToString(),
                    GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_ZtbFileVersion"].Rows[0]["BiaoDuanType"].ToString(), ((int)fileType).ToString(), GlobalCache.Instance.CurTemplate.TemplateCode, "", "", "", out CheckLuoJi);
                if (listInfo.Count > 0)
                {
                    StringBuilder sbInfo = new StringBuilder();
                    ValidateFun validateFunInstance = new ValidateFun();
                    try
                    {
                        // Indexes 0 through ShowInfoMaxCount are listed. With a maximum of 10, up
                        // to 11 lines appear, while the count in the message covers every error.
                        for (int k = 0; k < listInfo.Count; k++)
                        {
                            if (k > validateFunInstance.ShowInfoMaxCount)
                            {
                                break;
                            }
                            sbInfo.AppendLine(listInfo[k]);
                        }
                        throw new EpToolException("系统检测共有错误项(" + CheckLuoJi + ")" + listInfo.Count + "个，明细如下:" + Environment.NewLine + sbInfo.ToString(), EpToolException.ExceptionType.内部异常);
                    }
                    catch (Exception ex)
                    {
                        GlobalCache.Instance.Log.Info("xsd校验提示语置换失败：" + ex);
                        throw new EpToolException(ex.ToString(), EpToolException.ExceptionType.内部异常);
                    }
                }
            }
            #endregion
            return Path.Combine(pbzbPathDir, AttachFileName);
        }


        /// <summary>
        /// Collects field values for ClientGuid into a Hashtable keyed by field name. Values come
        /// first from the edited XML of type "6" scan-file attachments, then from the Default
        /// inside the template DS XML's Prop attribute, and any field still missing gets "".
        /// ChargeKBTime reads 开标时间完整 from the result.
        /// </summary>
        public Hashtable ZDGetVIPDataAfterEdit(string ClientGuid)
        {
            Hashtable ht = new Hashtable();
            // alReplace holds the field names still lacking a value. It starts with eight fixed
            // names plus the template's ExtFetch list.
            ArrayList alReplace = new ArrayList();
            alReplace.Add("开标时间完整");
            alReplace.Add("开标时间天");
            alReplace.Add("开标时间时");
            alReplace.Add("开标时间分");
            alReplace.Add("解密用时");
            alReplace.Add("是否暗标");
            alReplace.Add("计划工期");
            alReplace.Add("质量标准");
            string extFetch = System.Convert.ToString(GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_ZtbFileVersion"].DefaultView[0]["ExtFetch"]);
            // ExtFetch is comma-separated, and empty pieces are skipped, so "a,,b" adds a and b.
            foreach (string str in extFetch.Split(','))
            {
                if (!string.IsNullOrEmpty(str))
                {
                    alReplace.Add(str);
                }
            }


            System.Xml.XmlDocument docResult = new System.Xml.XmlDocument();
            DataView scanFileInfoview = new DataView();
            DataTable scanFileInfotable = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZHGL_ScanFileInfo"];
            if (scanFileInfotable != null)
            {
                DataView dvFile1 = scanFileInfotable.DefaultView;
                dvFile1.RowFilter = "";
                DataTable tableScanFileContent = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZHGL_ScanFileContent"];
                if (tableScanFileContent != null)
                {
                    DataView scanFileContentView = tableScanFileContent.DefaultView;
                    scanFileContentView.RowFilter = "";

                    // Maps the 32-character control key found in element ids to the field name
                    // stored as the hashtable key.
                    Dictionary<string, string> htParam = GetNeedVIPData_ID();

                    foreach (DataRowView view in dvFile1)
                    {
                        scanFileContentView.RowFilter = " ParentRowGuid='" + view["RowGuid"]?.ToString() + "' ";
                        if (scanFileContentView.Count != 0)
                        {
                            // Only scan files whose first content row has type "6" carry editable
                            // XML. Every other type is skipped.
                            if (scanFileContentView[0]["FileType"].ToString() != "6")
                            {
                                continue;
                            }
                            // ClientType is matched with LIKE here, not with equality as in
                            // GenHTTK, and only the first matching attachment is read.
                            scanFileInfoview = new DB_ZHGL_AttachInfo_YeWu().Select(" and ClientGuid='"
                                + ClientGuid + "' and ClientType like '%" + Convert.ToString(view["FileCode"]) + "%'");
                            if (scanFileInfoview.Count > 0)
                            {
                                byte[] tableContent = new DB_ZHGL_AttachInfo_YeWu().GetContentByAttachGuid(scanFileInfoview[0]["RowGuid"].ToString());
                                docResult = new System.Xml.XmlDocument();
                                // A null XmlResolver means external references in the loaded XML
                                // are not resolved.
                                docResult.XmlResolver = null;
                                // The content is parsed only when its first byte differs from all
                                // four listed values. Content starting with any of them is
                                // skipped.
                                if (tableContent != null &&
                                       tableContent[0] != 0x4B &&
                                       tableContent[0] != 0x50 &&
                                       tableContent[0] != 0xD0 &&
                                       tableContent[0] != 0xCF)
                                {
                                    docResult.Load(new System.IO.MemoryStream(tableContent));
                                    // ChildNodes[1] is the second top-level node, which is the
                                    // element after the declaration. Its children are the saved
                                    // controls.
                                    foreach (System.Xml.XmlNode item in docResult.ChildNodes[1])
                                    {
                                        foreach (KeyValuePair<string, string> ht1 in htParam)
                                        {
                                            // The prefix is removed and the next 32 characters are
                                            // compared with each key. A shorter remainder makes
                                            // Substring throw, and an element without an id
                                            // attribute also throws.
                                            if (item.Attributes["id"].Value.Replace("ctl00_ContentPlaceHolder1_EB", "").Substring(0, 32) == ht1.Key)
                                            {
                                                // Removing the name here keeps the DS fallback below
                                                // from overwriting a value taken from the edited
                                                // form.
                                                if (alReplace.Contains(ht1.Value)) //包含非勾选控件额外处理逻辑
                                                {
                                                    alReplace.Remove(ht1.Value); //移除此信息
                                                }
                                                if (item.Attributes["checked"] != null)
                                                {
                                                    // Values are appended with a leading space. A
                                                    // checked "A" followed by an unchecked "B" gives "
                                                    // ☑A □B". An element with no checked attribute adds
                                                    // just " " plus its value.
                                                    if (item.Attributes["checked"].Value == "True")
                                                        ht[ht1.Value] = ht[ht1.Value]?.ToString() + " " + "☑" + item.Attributes["value"].Value;
                                                    else if (item.Attributes["checked"].Value == "False")
                                                        ht[ht1.Value] = ht[ht1.Value]?.ToString() + " " + "□" + item.Attributes["value"].Value;
                                                }
                                                else
                                                {
                                                    ht[ht1.Value] = ht[ht1.Value]?.ToString() + " " + item.Attributes["value"].Value;
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }

                }
            }

            //剩余没有值的填充
            ArrayList alReplaceClone = (ArrayList)alReplace.Clone();//不能直接从alReplace删除的值，会影响idx
            // Fields still listed in alReplace are looked up in the DS XML of the first
            // ZhengWenContent row.
            DataTable tableZhengWenContentT = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZhengWenContent"];
            if (tableZhengWenContentT != null)
            {
                DataView viewZhengWenT = tableZhengWenContentT.DefaultView;
                if (viewZhengWenT.Count > 0)
                {
                    byte[] DSContent = viewZhengWenT[0]["DSContent"] as byte[];
                    if (DSContent != null && DSContent.Length > 0)
                    {
                        System.Xml.XmlDocument docDs = new System.Xml.XmlDocument();
                        docDs.XmlResolver = null;
                        docDs.Load(new System.IO.MemoryStream(DSContent));
                        // The children of the DS document's first node are scanned for every
                        // remaining field name.
                        XmlNodeList nodesDs = docDs.ChildNodes[0].ChildNodes;
                        string xmlNodeDs = "";
                        XmlElement xmlElementDs = null;
                        // The loop walks the clone while removing names from alReplace, so the
                        // collection being enumerated is never changed.
                        foreach (string fieldName in alReplaceClone)
                        {
                            for (int i = 0; i < nodesDs.Count; i++)
                            {
                                // A node matches when it has sysTableName and Prop, and its
                                // sysFieldName equals the field name.
                                if (nodesDs[i].Attributes["sysTableName"] != null && nodesDs[i].Attributes["sysFieldName"] != null
                                && fieldName == nodesDs[i].Attributes["sysFieldName"].Value && nodesDs[i].Attributes["Prop"] != null)
                                {
                                    // Prop holds raw attribute text. Wrapping it as `<prop
                                    // …></prop>` lets it be parsed, so Prop `Default="X" W="2"`
                                    // yields "X". A Prop without Default yields "", because
                                    // GetAttribute returns "" for a missing attribute.
                                    xmlNodeDs = @"<prop " + nodesDs[i].Attributes["Prop"].Value + "></prop>";
                                    System.Xml.XmlDocument xmlDocTemp = new System.Xml.XmlDocument();
                                    xmlDocTemp.LoadXml(xmlNodeDs);
                                    xmlElementDs = (XmlElement)xmlDocTemp.ChildNodes[0];
                                    ht[nodesDs[i].Attributes["sysFieldName"].Value] = xmlElementDs.GetAttribute("Default");
                                    alReplace.Remove(fieldName);
                                }
                            }
                        }
                    }
                }
            }
            //填默认值
            foreach (string fieldName in alReplace)
            {
                // Every field found in neither source is present in the result with an empty
                // value.
                ht[fieldName] = "";
            }
            return ht;
        }




        /// <summary>
        /// 时间收费，没时间或者过时间返回true
        /// </summary>
        /// <param name="ClientGuid"></param>
        /// <returns></returns>
        public override bool ChargeKBTime(string ClientGuid)
        {
            // When CheckFB is false, the base class's rule decides instead.
            if (new QUAROVOExpandMenthod().CheckFB())
            {
                string KBTime = "";

                // The opening time comes first from the edited scan-file XML. If that is empty, it
                // comes from ex.GetExValue.
                Hashtable htVipParam = ZDGetVIPDataAfterEdit(ClientGuid);//自定义填充
                if (htVipParam.ContainsKey("开标时间完整"))
                {
                    KBTime = htVipParam["开标时间完整"].ToString();
                }
                if (string.IsNullOrEmpty(KBTime))
                {
                    KBTime = this.ex.GetExValue("开标时间完整");
                }
                DateTime dtKB = DateTime.Now;
                // An opening time that cannot be parsed returns true, as the summary says for "no
                // time".
                if (!DateTime.TryParse(KBTime, out dtKB))
                {
                    return true;
                }

                string certvaliddate = ZBContext.Instance.CAContext.GetCertValidDate();//当前ca证书的过期时间

                DateTime dtnow = DateTime.Now;
                // A certificate validity date that cannot be parsed also returns true.
                if (!DateTime.TryParse(certvaliddate, out dtnow))
                {
                    return true;
                }
                // Returns true when the opening time is earlier than the certificate's validity
                // date. An equal or later opening time returns false.
                return DateTime.Compare(dtKB, dtnow) < 0 ? true : false;
            }
            else
            {
                return base.ChargeKBTime(ClientGuid);
            }
        }

        public override string CreateBDPBZBxml(string BiaoDuanGuid, string VirtulDicPath, string FileName, string ClientGuid, string CertSubjectKeyID)
        {
            // Reads the bid section by its RowGuid. Only the first row is used, so one must exist.
            DataView dv = new DataView(new DBHelper().Query("select * from BiaoDuanInfo where RowGuid='" + BiaoDuanGuid + "'").Tables[0]);
            XmlWriterSettings xmlSettings = new XmlWriterSettings();
            xmlSettings.Indent = true;
            xmlSettings.IndentChars = "    ";
            // Writes to PBZB.xml inside VirtulDicPath, replacing any earlier file of that name.
            string ZipFilePath = VirtulDicPath + "\\PBZB.xml";
            XmlWriter xw = XmlWriter.Create(ZipFilePath, xmlSettings);
            xw.WriteStartDocument();

            // CheckNo is the CA-encrypted MD5 of GetTBZJ(FileName), the certificate serial number
            // and the current time to the minute. Calls within the same minute with the same
            // inputs hash the same text.
            string sTBZJ = AlvorioWinLib.Common.MD5.MD5Encrypt(SCFile.GetTBZJ(FileName) + ZBContext.Instance.CAContext.GetCertSN() + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
            string sEncrpt = ZBContext.Instance.CAContext.EncryptStr(sTBZJ);

            xw.WriteStartElement("XiangMuInfo");
            xw.WriteAttributeString("XiangMuBM", Convert.ToString(dv[0]["ProjectNo"]));
            xw.WriteAttributeString("XiangMuMC", Convert.ToString(dv[0]["ProjectName"]));
            xw.WriteAttributeString("BiaoDuanBM", Convert.ToString(dv[0]["BiaoDuanNo"]));
            xw.WriteAttributeString("BiaoDuanMC", Convert.ToString(dv[0]["BiaoDuanName"]));
            // CannotEmpty is given SCFile.SPACE as the fallback for an empty agent name.
            xw.WriteAttributeString("ZhaoBiaoDL", SCFile.CannotEmpty(Convert.ToString(dv[0]["DaiLiName"]), SCFile.SPACE));
            xw.WriteAttributeString("JianSheDW", Convert.ToString(dv[0]["JianSheDanWei"]));
            xw.WriteAttributeString("SoftWare", "belrevio");
            xw.WriteAttributeString("CheckNo", sEncrpt);
            string sVersion = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_ZtbFileVersion"].Rows[0]["CreateFileVersion"].ToString();
            xw.WriteAttributeString("Version", sVersion.ToLower().Replace("v", ""));
            // FileName is the list XML file. When it is empty, no JingJiBiao element is written.
            if (!string.IsNullOrEmpty(FileName))
            {
                // Formats "0", "2" and "4" use the unguarded merge. Any other format uses the
                // guarded copy below, which falls back to raw bytes on failure.
                string ss = new BrivoFen.UI.MIREVEX.BSTool().GetQDFileFormat();
                if (ss == "0" || ss == "2" || ss == "4")
                {
                    XPathDocument docqd = new XPathDocument(FileName);
                    XPathNavigator qdNav = docqd.CreateNavigator();
                    qdNav.MoveToFirstChild();

                    System.Xml.XmlDocument qdDoc = new System.Xml.XmlDocument();
                    qdDoc.Load(FileName);
                    // The last top-level node is taken as the root, which skips a declaration or
                    // comments placed before it.
                    XmlNode qdNode = qdDoc.ChildNodes[qdDoc.ChildNodes.Count - 1];

                    // Rebuilds the root as JingJiBiao, escaping its attribute values and appending
                    // the KBInfo fragment after its children. `<R a="x&y"><I/></R>` becomes
                    // `<JingJiBiao a="x&amp;y"><I/><KBInfo>…</KBInfo></JingJiBiao>`.
                    string qdInner = @"<JingJiBiao ";
                    foreach (XmlAttribute item in qdNode.Attributes)
                    {
                        qdInner = qdInner + item.Name + "=\"" + System.Security.SecurityElement.Escape(item.Value) + "\" ";
                    }
                    qdInner = qdInner + ">" + qdNode.InnerXml + this.GetKBInfoXmlString(ClientGuid) + "</JingJiBiao>";
                    // The list file is overwritten with the merged element and no declaration,
                    // then read back so it can be copied.
                    File.WriteAllText(FileName, qdInner);

                    XPathDocument qdDoc2 = new XPathDocument(FileName);
                    qdNav = qdDoc2.CreateNavigator();
                    // WriteNode copies the whole merged element into PBZB.xml at the current
                    // position inside XiangMuInfo.
                    xw.WriteNode(qdNav, false);
                    if (System.IO.File.Exists(FileName))
                    {
                        // The merged list file is deleted once its content is copied.
                        System.IO.File.Delete(FileName);
                    }
                }
                else
                {
                    try
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(FileName);
                        XPathDocument qdDoc1 = new XPathDocument(FileName);
                        XPathNavigator qdNav = qdDoc1.CreateNavigator();
                        qdNav.MoveToFirstChild();

                        System.Xml.XmlDocument qdDoc = new System.Xml.XmlDocument();
                        qdDoc.Load(FileName);
                        XmlNode qdNode = qdDoc.LastChild;
                        string qdInner = @"<JingJiBiao ";
                        foreach (XmlAttribute item in qdNode.Attributes)
                        {
                            qdInner = qdInner + item.Name + "=\"" + System.Security.SecurityElement.Escape(item.Value) + "\" ";
                        }
                        qdInner = qdInner + ">" + qdNode.InnerXml + this.GetKBInfoXmlString(ClientGuid) + "</JingJiBiao>";
                        File.WriteAllText(FileName, qdInner);

                        XPathDocument qdDoc2 = new XPathDocument(FileName);
                        qdNav = qdDoc2.CreateNavigator();
                        xw.WriteNode(qdNav, false);
                    }
                    catch (Exception err)
                    {
                        // On failure, the raw file bytes are written as base64 inside JingJiBiao,
                        // and then the error propagates.
                        xw.WriteStartElement("JingJiBiao");
                        Byte[] content = System.IO.File.ReadAllBytes(FileName);
                        xw.WriteBase64(content, 0, content.Length);
                        xw.WriteEndElement();
                        throw err;
                    }

                    if (System.IO.File.Exists(FileName))
                    {
                        System.IO.File.Delete(FileName);
                    }
                }
            }

            // BiaoShu wraps KongZhiJia, which holds the price-limit note and list PDF attachments.
            xw.WriteStartElement("BiaoShu");

            //下载控制价说明文件、工程量清单PDF
            string sql = "select * from zhgl_attachinfo_yewu where (clientType='" + GlobalParams.SF_最高限价说明文件 + "' or clientType='" + GlobalParams.SF_清单文件PDF + "') and ClientGuid='" + ClientGuid + "' Order by clientType asc";
            // Sorting by clientType groups the two attachment kinds. Xh below numbers rows across
            // both groups, so skipped empty rows leave gaps.
            DataView dbF = new DataView(new DBHelper().Query(sql).Tables[0]);
            xw.WriteStartElement("KongZhiJia");
            for (int i = 0; i < dbF.Count; i++)
            {
                // The attachment is written into VirtulDicPath itself under its stored name.
                string filePath = VirtulDicPath + "\\" + dbF[i]["attachFileName"].ToString();
                if (dbF[i]["clientType"].ToString() == GlobalParams.SF_最高限价说明文件)
                {
                    byte[] cont = (byte[])new DBHelper().GetSingle("select Content from ZHGL_AttachInfo_YeWu where RowGuid = '" + dbF[i]["RowGuid"].ToString() + "'");
                    if (cont != null && cont.Length > 0)
                    {
                        //生成备案文件后，把要上传附件拷贝出来
                        File.WriteAllBytes(filePath, cont);
                        xw.WriteStartElement("OtherFile");
                        xw.WriteAttributeString("FileType", "1");
                        xw.WriteAttributeString("Xh", Convert.ToString(i + 1));
                        if (!string.IsNullOrEmpty(dbF[i]["attachFileName"].ToString()))
                        {
                            // The name shown is the text before the first dot, so "a.b.pdf" gives
                            // "a". A name without a dot makes IndexOf return -1, and Substring
                            // then throws.
                            xw.WriteAttributeString("FileName", dbF[i]["attachFileName"].ToString().Substring(0, dbF[i]["attachFileName"].ToString().IndexOf(".")));
                        }
                        else
                        {
                            xw.WriteAttributeString("FileName", Convert.ToString(dbF[i]["attachFileName"]));
                        }
                        xw.WriteAttributeString("TenderName", Convert.ToString(dbF[i]["attachFileName"]));
                        // TenderLx "1" marks the price-limit note, and EconFile below uses "2".
                        xw.WriteAttributeString("TenderLx", "1");
                        xw.WriteAttributeString("SignatureType", Convert.ToString(dbF[i]["SignatureType"]));
                        xw.WriteAttributeString("FileSignature", "");
                        xw.WriteAttributeString("PbSignatureKey", "");
                        xw.WriteStartElement("OtherPDFFile");
                        ZipFile zf = new ZipFile();
                        // The file is zipped on its own, and the archive is read back from
                        // filePath + ".zip" as base64 element text.
                        zf.Zip(new string[] { filePath });
                        string sb = Convert.ToBase64String(File.ReadAllBytes(filePath + ".zip"));
                        xw.WriteValue(sb);
                        xw.WriteEndElement();
                        xw.WriteEndElement();
                    }
                }
                else
                {
                    byte[] cont = (byte[])new DBHelper().GetSingle("select Content from ZHGL_AttachInfo_YeWu where RowGuid = '" + dbF[i]["RowGuid"].ToString() + "'");
                    if (cont != null && cont.Length > 0)
                    {
                        File.WriteAllBytes(filePath, cont);
                        xw.WriteStartElement("EconFile");
                        xw.WriteAttributeString("FileType", "1");
                        xw.WriteAttributeString("Xh", Convert.ToString(i + 1));
                        if (!string.IsNullOrEmpty(dbF[i]["attachFileName"].ToString()))
                        {
                            xw.WriteAttributeString("FileName", dbF[i]["attachFileName"].ToString().Substring(0, dbF[i]["attachFileName"].ToString().IndexOf(".")));
                        }
                        else
                        {
                            xw.WriteAttributeString("FileName", Convert.ToString(dbF[i]["attachFileName"]));
                        }
                        xw.WriteAttributeString("TenderName", Convert.ToString(dbF[i]["attachFileName"]));
                        xw.WriteAttributeString("TenderLx", "2");
                        xw.WriteAttributeString("SignatureType", Convert.ToString(dbF[i]["SignatureType"]));
                        xw.WriteAttributeString("FileSignature", "");
                        xw.WriteAttributeString("PbSignatureKey", "");
                        xw.WriteStartElement("EconPDFFile");
                        ZipFile zf = new ZipFile();
                        zf.Zip(new string[] { filePath });
                        string sb = Convert.ToBase64String(File.ReadAllBytes(filePath + ".zip"));
                        xw.WriteValue(sb);
                        xw.WriteEndElement();
                        xw.WriteEndElement();
                    }
                }
            }
            // These three calls close KongZhiJia, BiaoShu and XiangMuInfo, in that order.
            xw.WriteEndElement();

            xw.WriteEndElement();
            xw.WriteEndElement();
            // Closing flushes PBZB.xml to disk before the XSD check reads it.
            xw.Close();

            #region XSD验证
            string XSDCheckArea = Frame_Config.GetConfigValueFromDB("XSDCheckArea");
            if (!string.IsNullOrEmpty(XSDCheckArea))
            {
                string BeiAnPath = ZipFilePath;
                string CheckLuoJi = "";
                List<string> listInfo = new FileXSDCheck().CheckXSDFile(BeiAnPath, XSDCheckArea, GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_ZtbFileVersion"].Rows[0]["ProjectType"].ToString(),
                    GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_ZtbFileVersion"].Rows[0]["BiaoDuanType"].ToString(), ((int)(ClsEnum.文件类型.备案文件.GetHashCode())).ToString(), GlobalCache.Instance.CurTemplate.TemplateCode, "", "", "", out CheckLuoJi);
                if (listInfo.Count > 0)
                {
                    ValidateFun validateFunInstance = new ValidateFun();
                    StringBuilder sbInfo = new StringBuilder();
                    for (int k = 0; k < listInfo.Count; k++)
                    {
                        if (k > validateFunInstance.ShowInfoMaxCount)
                        {
                            break;
                        }
                        sbInfo.AppendLine(listInfo[k]);
                    }
                    throw new EpToolException("系统检测共有错误项(" + CheckLuoJi + ")" + listInfo.Count + "个，明细如下:" + Environment.NewLine + sbInfo.ToString(), EpToolException.ExceptionType.内部异常);
                }
            }
            #endregion

            // The same encrypted check value was written as CheckNo.
            return sEncrpt;
        }

        /// <summary>
        /// 生成备案文件
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <returns></returns>
        public override string CreateBDPBZBxmlV30(string BiaoDuanGuid, string VirtulDicPath, string FileName, string ClientGuid, string CertSubjectKeyID)
        {
            // Each call works in a new GUID folder, so the zip contains only this run's files.
            string dirpath = VirtulDicPath + "\\" + Guid.NewGuid().ToString();
            if (!Directory.Exists(dirpath))
            {
                Directory.CreateDirectory(dirpath);
            }
            string ZipFilePath = dirpath + "\\BD.xml";

            // JingJibiao and BiaoShu are the subfolders whose files are added to the archive
            // beside BD.xml.
            string jjbFilePath = dirpath + "\\JingJibiao";
            if (!Directory.Exists(jjbFilePath))
            {
                Directory.CreateDirectory(jjbFilePath);
            }
            string bsFilePath = dirpath + "\\BiaoShu";
            if (!Directory.Exists(bsFilePath))
            {
                Directory.CreateDirectory(bsFilePath);
            }

            DataView dv = new DataView(new DBHelper().Query("select * from BiaoDuanInfo where RowGuid='" + BiaoDuanGuid + "'").Tables[0]);
            XmlWriterSettings xmlSettings = new XmlWriterSettings();
            xmlSettings.Indent = true;
            xmlSettings.IndentChars = "    ";
            // This is the archive's path in VirtulDicPath. The XML written by this method goes to
            // BD.xml.
            string PBZBfilePath = VirtulDicPath + "\\PBZB.xml";

            XmlWriter xw = XmlWriter.Create(ZipFilePath, xmlSettings);
            xw.WriteStartDocument();

            string sTBZJ = AlvorioWinLib.Common.MD5.MD5Encrypt(SCFile.GetTBZJ(FileName) +
                ZBContext.Instance.CAContext.GetCertSN() + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
            string sEncrpt = ZBContext.Instance.CAContext.EncryptStr(sTBZJ);

            xw.WriteStartElement("XiangMuInfo");
            xw.WriteAttributeString("XiangMuBM", Convert.ToString(dv[0]["ProjectNo"]));
            xw.WriteAttributeString("XiangMuMC", Convert.ToString(dv[0]["ProjectName"]));
            xw.WriteAttributeString("BiaoDuanBM", Convert.ToString(dv[0]["BiaoDuanNo"]));
            xw.WriteAttributeString("BiaoDuanMC", Convert.ToString(dv[0]["BiaoDuanName"]));
            xw.WriteAttributeString("ZhaoBiaoDL", SCFile.CannotEmpty(Convert.ToString(dv[0]["DaiLiName"]), SCFile.SPACE));
            xw.WriteAttributeString("JianSheDW", Convert.ToString(dv[0]["JianSheDanWei"]));
            xw.WriteAttributeString("SoftWare", "belrevio");
            xw.WriteAttributeString("CheckNo", sEncrpt);
            string sVersion = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_ZtbFileVersion"].Rows[0]["CreateFileVersion"].ToString();
            xw.WriteAttributeString("Version", sVersion.ToLower().Replace("v", ""));

            // Unlike CreateBDPBZBxml, this method writes the attribute ZipContent="1".
            xw.WriteAttributeString("ZipContent", "1");

            // The list file is copied as JingJibiao\Echo.xml, and only an empty JingJiBiao element
            // is written. No KBInfo is merged in here. The element is written even when the file
            // does not exist.
            if (!string.IsNullOrEmpty(FileName))
            {
                //经济标
                if (File.Exists(FileName))
                {
                    File.Copy(FileName, jjbFilePath + "\\Echo.xml");
                }
                xw.WriteStartElement("JingJiBiao");
                xw.WriteEndElement();
            }

            xw.WriteStartElement("BiaoShu");

            //下载控制价说明文件、工程量清单PDF
            string sql = "select * from zhgl_attachinfo_yewu where (clientType='" + GlobalParams.SF_最高限价说明文件 + "' or clientType='" + GlobalParams.SF_清单文件PDF + "') and ClientGuid='" + ClientGuid + "' Order by clientType asc";
            DataView dbF = new DataView(new DBHelper().Query(sql).Tables[0]);
            xw.WriteStartElement("KongZhiJia");
            for (int i = 0; i < dbF.Count; i++)
            {
                string filePath = VirtulDicPath + "\\" + dbF[i]["attachFileName"].ToString();
                if (dbF[i]["clientType"].ToString() == GlobalParams.SF_最高限价说明文件)
                {
                    byte[] cont = (byte[])new DBHelper().GetSingle("select Content from ZHGL_AttachInfo_YeWu where RowGuid = '" + dbF[i]["RowGuid"].ToString() + "'");
                    if (cont != null && cont.Length > 0)
                    {
                        //生成备案文件后，把要上传附件拷贝出来
                        File.WriteAllBytes(filePath, cont);
                        // The attachment is written to VirtulDicPath and then moved into BiaoShu,
                        // so that it is added to the archive.
                        string filePath1 = bsFilePath + "\\" + dbF[i]["attachFileName"].ToString();
                        //把这个文件移入上传文件夹下面
                        File.Move(filePath, filePath1);
                        xw.WriteStartElement("OtherFile");

                        xw.WriteAttributeString("FileType", "1");
                        xw.WriteAttributeString("Xh", Convert.ToString(i + 1));
                        if (!string.IsNullOrEmpty(dbF[i]["attachFileName"].ToString()))
                        {
                            xw.WriteAttributeString("FileName", dbF[i]["attachFileName"].ToString().Substring(0, dbF[i]["attachFileName"].ToString().IndexOf(".")));
                        }
                        else
                        {
                            xw.WriteAttributeString("FileName", Convert.ToString(dbF[i]["attachFileName"]));
                        }
                        xw.WriteAttributeString("TenderName", Convert.ToString(dbF[i]["attachFileName"]));
                        xw.WriteAttributeString("TenderLx", "1");
                        xw.WriteAttributeString("SignatureType", Convert.ToString(dbF[i]["SignatureType"]));

                        // The signature is computed over the moved file, in the CA's Base64Encode
                        // hash mode. PbSignatureKey carries the certificate context, and Ehash
                        // carries FileOpi's hash of the same file.
                        string FileSignature = ZBContext.Instance.CAContext.SignFile(filePath1, AlvorioCaDotNet.AlvorioCAType.EpCreateTBFileHashMode.Base64Encode);
                        xw.WriteAttributeString("FileSignature", FileSignature);
                        xw.WriteAttributeString("PbSignatureKey", ZBContext.Instance.CAContext.GetCertConext());
                        string FileHash = FileOpi.HashFile(filePath1);
                        xw.WriteAttributeString("Ehash", FileHash);

                        xw.WriteStartElement("OtherPDFFile");
                        // The PDF element stays empty because the file itself is in the archive.
                        xw.WriteValue("");
                        xw.WriteEndElement();
                        xw.WriteEndElement();
                    }
                }
                else
                {
                    byte[] cont = (byte[])new DBHelper().GetSingle("select Content from ZHGL_AttachInfo_YeWu where RowGuid = '" + dbF[i]["RowGuid"].ToString() + "'");
                    if (cont != null && cont.Length > 0)
                    {
                        //生成备案文件后，把要上传附件拷贝出来
                        File.WriteAllBytes(filePath, cont);
                        string filePath1 = bsFilePath + "\\" + dbF[i]["attachFileName"].ToString();
                        File.Move(filePath, filePath1);
                        xw.WriteStartElement("EconFile");
                        // FileType is "1" here as well, so only TenderLx tells the two attachment
                        // kinds apart.
                        xw.WriteAttributeString("FileType", "1");
                        xw.WriteAttributeString("Xh", Convert.ToString(i + 1));
                        if (!string.IsNullOrEmpty(dbF[i]["attachFileName"].ToString()))
                        {
                            xw.WriteAttributeString("FileName", dbF[i]["attachFileName"].ToString().Substring(0, dbF[i]["attachFileName"].ToString().IndexOf(".")));
                        }
                        else
                        {
                            xw.WriteAttributeString("FileName", Convert.ToString(dbF[i]["attachFileName"]));
                        }
                        xw.WriteAttributeString("TenderName", Convert.ToString(dbF[i]["attachFileName"]));
                        xw.WriteAttributeString("TenderLx", "2");
                        xw.WriteAttributeString("SignatureType", Convert.ToString(dbF[i]["SignatureType"]));
                        string FileSignature = ZBContext.Instance.CAContext.SignFile(filePath1, AlvorioCaDotNet.AlvorioCAType.EpCreateTBFileHashMode.Base64Encode);
                        xw.WriteAttributeString("FileSignature", FileSignature);
                        xw.WriteAttributeString("PbSignatureKey", ZBContext.Instance.CAContext.GetCertConext());
                        string FileHash = FileOpi.HashFile(filePath1);
                        xw.WriteAttributeString("Ehash", FileHash);
                        xw.WriteStartElement("EconPDFFile");
                        xw.WriteValue("");
                        xw.WriteEndElement();
                        xw.WriteEndElement();
                    }
                }
            }
            xw.WriteEndElement();

            xw.WriteEndElement();
            xw.WriteEndElement();
            // BD.xml must be closed before it is validated and zipped.
            xw.Close();

            #region XSD验证
            string XSDCheckArea = Frame_Config.GetConfigValueFromDB("XSDCheckArea");
            if (!string.IsNullOrEmpty(XSDCheckArea))
            {
                string BeiAnPath = ZipFilePath;
                // xsdErrInfo receives the validator's text, which is placed in the error message.
                string xsdErrInfo = "";

                List<string> listInfo = new FileXSDCheck().CheckXSDFile(BeiAnPath, XSDCheckArea, GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_ZtbFileVersion"].Rows[0]["ProjectType"].ToString(),
                    GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_ZtbFileVersion"].Rows[0]["BiaoDuanType"].ToString(), ((int)(ClsEnum.文件类型.备案文件.GetHashCode())).ToString(), GlobalCache.Instance.CurTemplate.TemplateCode, "", "", "", out xsdErrInfo);
                if (listInfo.Count > 0)
                {
                    ValidateFun validateFunInstance = new ValidateFun();
                    StringBuilder sbInfo = new StringBuilder();
                    for (int k = 0; k < listInfo.Count; k++)
                    {
                        if (k > validateFunInstance.ShowInfoMaxCount)
                        {
                            break;
                        }
                        sbInfo.AppendLine(listInfo[k]);
                    }
                    throw new EpToolException("系统检测共有错误项(" + xsdErrInfo + ")" + listInfo.Count + "个，明细如下:" + Environment.NewLine + sbInfo.ToString(), EpToolException.ExceptionType.内部异常);
                }
            }
            #endregion

            // BD.xml comes first, followed by the files at the top level of each subfolder.
            // Directory.GetFiles without search options does not recurse.
            List<string> listFiles = new List<string>();
            listFiles.Add(ZipFilePath);
            listFiles.AddRange(Directory.GetFiles(jjbFilePath));
            listFiles.AddRange(Directory.GetFiles(bsFilePath));
            ZipFile zipFile = new ZipFile();
            // The archive is written to PBZB.xml, with the GUID folder passed as the base
            // directory.
            zipFile.Zip(PBZBfilePath, dirpath + "\\", 5, listFiles.ToArray() as string[]);

            // Returns the encrypted check value that was written as CheckNo in BD.xml.
            return sEncrpt;
        }
    }
}
