/*
 * Turns the data gathered for the current tender section into stored document files. One path
 * collects a table of inputs from the cached template, local database queries and work-folder
 * files. It passes that table to a template-supplied assembly, loaded by reflection, which writes
 * a Word body; the body is then converted to PDF, optionally watermarked, and both files are
 * upserted into the attachment table. A second path turns uploaded bill-of-quantity files into XML
 * and PDF through the same assembly family, checks the XML against a schema when a config value is
 * set, and stores both. Nearly every method reads GlobalCache.Instance.CurTemplate or CurBiaoDuan,
 * so a template and a section must already be loaded. The template's DllFileName value is split on
 * '★' to pick an assembly: index 3 for the body writer, index 2 for bill and fee work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Component;
using System.Data;
using System.Reflection;
using static BrivoFen.Bizlogic.ProcessEventArgs;
using AlvorioXSDCheck;
using ClsEnum = AlvorioXSDCheck.ClsEnum;
using System.Xml;
using System.Security.Cryptography;
using AlvorioWinLib.Common;
using BrivoFen.Bizlogic.Model;
using BrivoFen.Bizlogic.Logic;

namespace BrivoFen.UI.MIREVEX
{
    /// <summary>
    /// Almost every member is static. FileToDB and GetQDFileFormat are instance members, so callers
    /// such as ConvertQingDanAndSave create a throwaway BSTool just to reach them; the class holds
    /// no fields of its own.
    /// </summary>
    public class BSTool
    {
        /// <summary>
        /// GetXSDFilePath calls ToString() on a member and uses the result verbatim as a column
        /// name in the template version row, so renaming a member changes which column is read.
        /// </summary>
        public enum XSDType
        {
            QDXSD,
            ZBFileXSD,
            BDQDXSD,
            BDFileXSD
        }

        #region 将字符串中的全角字符转化成半角
        /// <summary>
        /// Upper end of the shifted block, U+FF5E; characters above it are left as they are.
        /// </summary>
        private const int MaxSBCcaseToInt = 65374;  //全角~
        /// <summary>
        /// Lower end of the shifted block, U+FF01; 65281 - Margin = 33, which is '!'.
        /// </summary>
        private const int MinSBCcaseToInt = 65281;  //全角!
        private const int MaxDBCcaseToInt = 126; //半角~
        private const int MinDBCcaseToInt = 33;//半角！
        /// <summary>
        /// Subtracting this from any code in 65281..65374 lands in 33..126, so the whole block maps
        /// one-to-one onto printable ASCII.
        /// </summary>
        private const int Margin = 65248;  //full，half相互差的值
        /// <summary>
        /// 将字符串中的全角字符转化成半角
        /// </summary>
        /// <returns></returns>
        public static string ToDBC(string originalStr)
        {
            // Only the empty string takes this shortcut. A null argument goes on to
            // originalStr.Length and throws NullReferenceException.
            if (originalStr == "")
            {
                return "";
            }
            StringBuilder sbstr = new StringBuilder();
            // Each UTF-16 code unit is mapped on its own. Surrogate halves and CJK ideographs fall
            // outside 65281..65374, so they pass through unchanged and the output length equals
            // the input length.
            for (int i = 0; i < originalStr.Length; i++)
            {
                sbstr.Append(ConvertSBCcaseToDBCcase(originalStr[i]));
            }
            return sbstr.ToString();
        }
        /// <summary>
        /// 全角转换为半角
        /// </summary>
        private static char ConvertSBCcaseToDBCcase(char originalChar)
        {
            // 空格
            if (originalChar == 0x3000)
            {
                // The ideographic space U+3000 lies outside the shifted block, so it needs its own
                // case and becomes an ordinary ASCII space.
                return (char)' ';
            }
            // 转换 !"#$%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\]^_`abcdefghijklmnopqrstuvwxyz{|}~
            if (originalChar >= MinSBCcaseToInt && originalChar <= MaxSBCcaseToInt)
            {
                // Worked example: full-width 'Ａ' is 65313, and 65313 - 65248 = 65, which is 'A'.
                // Full-width '～' (65374) becomes 126, '~'.
                return (char)(originalChar - Margin);
            }
            // Any code outside the block, including characters that are already half-width, is
            // returned unchanged.
            return originalChar;
        }
        #endregion

        /// <summary>
        /// Builds dtDoc, invokes the template writer to produce the Word body in a fresh temp
        /// folder, converts it to PDF and stores both under client types chosen by cFileType. It
        /// returns false only when no PDF exists after the manual conversion dialog or before
        /// storage. Most other failures reset the progress bar and throw EpToolException.
        /// OldClientGuid is read only when cFileType is DYDocument.
        /// </summary>
        public static bool ConvertZhengWenAndSave(FileType cFileType, String ClientGuid,string OldClientGuid)
        {
            // The bar starts at 0 of 100 percent. Each throwing branch below first calls
            // OnInitProcessBar with 100/100, so the bar is closed before the exception reaches the
            // caller.
            GlobalCache.Instance.OnInitProcessBar("招标正文生成", "正文数据初始化中", 100, 0, SowType.Percent);

            DB_PingBiao_Parameter db2 = new DB_PingBiao_Parameter();
            // Evaluation parameters must already exist for this ClientGuid. Without them the
            // method throws an informational exception before any file work starts.
            if (db2.GetModel(ClientGuid) == null)
            {
                throw new BrivoFen.Bizlogic.Common.EpToolException("尚未设置评标办法，请先设置评标办法！", EpToolException.ExceptionType.info);
            }

            // Patches a stored form attachment for this ClientGuid in place. Failures there are
            // logged, not thrown, so they never stop body generation.
            Checkzbr_zzyq(ClientGuid);



            DB_ZHGL_AttachInfo_YeWu db = new DB_ZHGL_AttachInfo_YeWu();

            #region 招标正文


            //正文DS内容
            System.Data.DataSet dsTemplate = GlobalCache.Instance.CurTemplate.dsTemplate;

            // The first ZhengWenContent row supplies two values: DSContent, the XML that GetzzyqID
            // also parses, and ReportContent, the Word body. When the table has no rows, both stay
            // null.
            DataView ZhengWenContentDv = dsTemplate.Tables["ZhengWenContent"].DefaultView;


            byte[] DSContent = null;
            if (ZhengWenContentDv.Count > 0)
            {
                DSContent = ZhengWenContentDv[0]["DSContent"] as byte[];
            }

            byte[] WordContent = null;
            if (ZhengWenContentDv.Count > 0)
            {
                WordContent = ZhengWenContentDv[0]["ReportContent"] as byte[];
            }

            //查询Word正文出来
            if (WordContent == null && GlobalCache.Instance.CurTemplate.FanBenType == "0")
            {
                string sType = cFileType == FileType.ZBDocument ? GlobalParams.SF_招标Word正文 : GlobalParams.SF_答疑Word正文;
                WordContent = db.GetContentByClientGuidClientType(ClientGuid, sType);
            }

            //得到要转换成PDF和Html的Word或者Html文件列表 格式:  Content(Word或者Html内容)  FileType(FileName)  FileName(FileName)   Content(Word或者Html内容)
            DataTable dtDoc = new DataTable();
            dtDoc.Columns.Add("Content", typeof(byte[]));
            dtDoc.Columns.Add("OldContent", typeof(byte[]));
            dtDoc.Columns.Add("DataTable", typeof(DataTable));
            dtDoc.Columns.Add("FileType");
            dtDoc.Columns.Add("FileName");
            dtDoc.Columns.Add("Dictionary", typeof(Dictionary<string, string>));

            DataView ScanFileInfoDv = dsTemplate.Tables["ZHGL_ScanFileInfo"].DefaultView;
            // These default views belong to the cached template DataSet and are shared with other
            // code. Clearing the filters drops any filter left over from an earlier caller.
            ScanFileInfoDv.RowFilter = "";

            DataView ScanFileContentDv = dsTemplate.Tables["ZHGL_ScanFileContent"].DefaultView;
            ScanFileContentDv.RowFilter = "";

            // Each scan-file entry is matched to its content rows through ParentRowGuid, and only
            // the first content row is used. Entries without content rows are skipped, and only
            // FileType "6" and "5" add rows to dtDoc.
            foreach (DataRowView ScanFileInfoDrv in ScanFileInfoDv)
            {
                ScanFileContentDv.RowFilter = " ParentRowGuid='" + ScanFileInfoDrv["RowGuid"]?.ToString() + "' ";
                if (ScanFileContentDv.Count != 0)
                {//含有ScanFileContent的
                    string sFileType = ScanFileContentDv[0]["FileType"].ToString();  //1 Word 2 Html  3 Pdf  4 图片
                    DataRow rNew1 = dtDoc.NewRow();
                    rNew1["FileType"] = sFileType;
                    rNew1["FileName"] = Convert.ToString(ScanFileInfoDrv["FileName"]);

                    //查找
                    DataView dv1 = db.Select(" and ClientGuid='" + ClientGuid + "' and ClientType = '" + Convert.ToString(ScanFileInfoDrv["FileCode"]) + "' ");
                    //找不到则新增
                    if (dv1.Count == 0 && sFileType == "6")
                    {
                        String ContentRowGuid = ScanFileContentDv[0]["RowGuid"].ToString();
                        // Page path: template dir\TemplateCode\TemplateGuid\WordForm, then the
                        // content RowGuid with its hyphens removed, then ".htm". A RowGuid "a-b-c"
                        // gives "...\WordFormabc.htm".
                        string NavUri = FileOpi.GetTemplateDir() + "\\" + GlobalCache.Instance.CurTemplate.TemplateCode + "\\" + GlobalCache.Instance.CurTemplate.TemplateGuid + "\\WordForm" + ContentRowGuid.Replace("-", "") + ".htm";
                        Dictionary<string, object> paramValues = new Dictionary<string, object>();
                        paramValues.Add("FileCode", ScanFileInfoDrv["FileCode"]);
                        paramValues.Add("NavUri", new Uri("File://" + NavUri));
                        BaseForm frmHtm = ControlMethod.GetFormFromHash("frmHtmEdit");
                        // The form receives the current section's BiaoDuanGuid from the cache, not
                        // the ClientGuid parameter.
                        frmHtm.ClientGuid = GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid;
                        frmHtm.param = paramValues;
                        frmHtm.RefreshPage();

                        dv1 = db.Select(" and ClientGuid='" + ClientGuid + "' and ClientType = '" + Convert.ToString(ScanFileInfoDrv["FileCode"]) + "' ");
                    }

                    //防止丢失投标人须知
                    if (sFileType == "6")
                    {
                        string sFileName = Convert.ToString(ScanFileInfoDrv["FileName"]);
                        if (sFileName.Contains("投标人须知") || sFileName.Contains("投标须知"))
                        {
                            String ContentRowGuid = ScanFileContentDv[0]["RowGuid"].ToString();
                            string NavUri = FileOpi.GetTemplateDir() + "\\" + GlobalCache.Instance.CurTemplate.TemplateCode + "\\" + GlobalCache.Instance.CurTemplate.TemplateGuid + "\\WordForm" + ContentRowGuid.Replace("-", "") + ".htm";
                            Dictionary<string, object> paramValues = new Dictionary<string, object>();
                            paramValues.Add("FileCode", ScanFileInfoDrv["FileCode"]);
                            paramValues.Add("NavUri", new Uri("File://" + NavUri));
                            BaseForm frmHtm = ControlMethod.GetFormFromHash("frmHtmEdit");
                            frmHtm.ClientGuid = GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid;
                            frmHtm.param = paramValues;
                            frmHtm.RefreshPage();
                            dv1 = db.Select(" and ClientGuid='" + ClientGuid + "' and ClientType = '" + Convert.ToString(ScanFileInfoDrv["FileCode"]) + "' ");
                        }
                    }

                    // A type "6" entry is added only when a saved row exists. Its Content is this
                    // section's saved attachment. For DYDocument, OldContent carries the same
                    // FileCode's attachment from OldClientGuid, so the writer receives both
                    // versions in one row.
                    if (dv1.Count > 0 && sFileType == "6")
                    {
                        if (dv1.Count == 0 && sFileType == "6")
                        {
                            String ContentRowGuid = ScanFileContentDv[0]["RowGuid"].ToString();
                            string NavUri = FileOpi.GetTemplateDir() + "\\" + GlobalCache.Instance.CurTemplate.TemplateCode + "\\" + GlobalCache.Instance.CurTemplate.TemplateGuid + "\\WordForm" + ContentRowGuid.Replace("-", "") + ".htm";
                            Dictionary<string, object> paramValues = new Dictionary<string, object>();
                            paramValues.Add("FileCode", ScanFileInfoDrv["FileCode"]);
                            paramValues.Add("NavUri", new Uri("File://" + NavUri));
                            BaseForm frmHtm = ControlMethod.GetFormFromHash("frmHtmEdit");
                            frmHtm.ClientGuid = GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid;
                            frmHtm.param = paramValues;
                            frmHtm.RefreshPage();

                            dv1 = db.Select(" and ClientGuid='" + ClientGuid + "' and ClientType = '" + Convert.ToString(ScanFileInfoDrv["FileCode"]) + "' ");
                        }
                        rNew1["Content"] = db.GetContentByClientGuidClientType(ClientGuid, Convert.ToString(ScanFileInfoDrv["FileCode"]));
                        if (cFileType == FileType.DYDocument)
                        {
                            rNew1["OldContent"] = db.GetContentByClientGuidClientType(OldClientGuid, Convert.ToString(ScanFileInfoDrv["FileCode"]));
                        }

                        dtDoc.Rows.Add(rNew1);
                    }
                    else if (sFileType == "5")
                    {//纯Html格式
                        rNew1["Content"] = ScanFileContentDv[0]["ReportContent"] as byte[];

                        //再次从数据库中查询出来
                        if (dv1.Count > 0)
                        {
                            // Any non-null saved content, even a zero-length array, replaces the
                            // template copy.
                            byte[] bft = db.GetContentByClientGuidClientType(ClientGuid, Convert.ToString(ScanFileInfoDrv["FileCode"]));
                            if (bft != null && bft.Length >= 0)
                            {
                                rNew1["Content"] = bft;
                            }

                            if (cFileType == FileType.DYDocument)
                            {
                                rNew1["OldContent"] = db.GetContentByClientGuidClientType(OldClientGuid, Convert.ToString(ScanFileInfoDrv["FileCode"]));
                            }
                        }
                        dtDoc.Rows.Add(rNew1);
                    }
                }
            }

            //得到货物需求清单
            GlobalCache.Instance.OnProcess("正文数据拼接", 20);
            DataTable HWQDTable = null;
            // The goods list rows for the section travel as a DataTable under the "货物清单" tag.
            HWQDTable = (new DBHelper().Query("select * from HWQingDan where ClientGuid='" + ClientGuid + "'")).Tables[0];

            DataRow rNew3 = dtDoc.NewRow();
            rNew3["FileType"] = "货物清单";
            rNew3["FileName"] = "货物清单";
            rNew3["DataTable"] = HWQDTable;
            dtDoc.Rows.Add(rNew3);

            // The full PingBiao_Parameter rows go in under a tag equal to the table name.
            DataTable dtPingBiao_Parameter = (new DBHelper().Query("select * from PingBiao_Parameter where ClientGuid='" + ClientGuid + "'")).Tables[0];
            DataRow rNewdtPingBiao_Parameter = dtDoc.NewRow();
            rNewdtPingBiao_Parameter["FileType"] = "PingBiao_Parameter";
            rNewdtPingBiao_Parameter["FileName"] = "PingBiao_Parameter";
            rNewdtPingBiao_Parameter["DataTable"] = dtPingBiao_Parameter;
            dtDoc.Rows.Add(rNewdtPingBiao_Parameter);


            DataTable KBFJTable = new DataTable();

            // KBFJTable is not put into dtDoc. It is passed to the writer as its own argument,
            // ordered by pfdtype.
            KBFJTable = new DBHelper().Query("select * from PingBiao_PFD where ClientGuid='" + ClientGuid + "' order by pfdtype").Tables[0];

            DataRow rNew4 = dtDoc.NewRow();
            // The "DS" row repeats DSContent inside dtDoc, even though the same bytes are also
            // passed as a separate writer argument.
            rNew4["FileType"] = "DS";
            rNew4["FileName"] = "DS";
            rNew4["Content"] = DSContent;
            dtDoc.Rows.Add(rNew4);
            // The evaluation method code is carried in the FileName column of the "评标办法类型" row.
            // Convert.ToString turns a null or DBNull result into "".
            string sPingbiaoBF = Convert.ToString(new DBHelper().GetSingle("select PingBiaoBF from PingBiao_Parameter where ClientGuid='" + ClientGuid + "' "));
            DataRow rNew2 = dtDoc.NewRow();
            rNew2["FileType"] = "评标办法类型";
            rNew2["FileName"] = sPingbiaoBF;
            dtDoc.Rows.Add(rNew2);

            string BDDate = "";

            DataRow rNew = dtDoc.NewRow();
            rNew["FileType"] = "引用Y";
            rNew["FileName"] = "引用Y";
            // Section fields keyed by Chinese labels, as built by GetInitFormData, go into the
            // "引用Y" row's Dictionary column.
            rNew["Dictionary"] = GetInitFormData();
            dtDoc.Rows.Add(rNew);

            //开标一览表
            DataTable dtKB = new DBHelper().Query("SELECT * FROM KBInfoSet WHERE  ClientGuid='" + ClientGuid + "'  order by Row_ID ").Tables[0];
            DataRow rNew5 = dtDoc.NewRow();
            rNew5["FileName"] = "开标一览表";
            rNew5["FileType"] = "开标一览表";
            rNew5["DataTable"] = dtKB;
            dtDoc.Rows.Add(rNew5);

            //废标条款
            DataTable dtFB = new DBHelper().Query("SELECT * FROM  PingBiao_ZB_FBTK WHERE  ClientGuid='" + ClientGuid + "' order by Row_ID  ").Tables[0];
            DataRow rNew6 = dtDoc.NewRow();
            rNew6["FileName"] = "废标条款";
            rNew6["FileType"] = "废标条款";
            rNew6["DataTable"] = dtFB;
            dtDoc.Rows.Add(rNew6);

            //投标组成
            DataTable dtTbzc = GetSelectTBFileContent(ClientGuid);
            DataRow rNew7 = dtDoc.NewRow();
            rNew7["FileName"] = "投标组成";
            rNew7["FileType"] = "投标组成";
            rNew7["DataTable"] = dtTbzc;
            dtDoc.Rows.Add(rNew7);
            // Logs each composition node name for diagnosis. It does not change dtDoc.
            for (int i = 0; dtTbzc != null && i < dtTbzc.Rows.Count; i++)
            {
                GlobalCache.Instance.Log.Info("投标组成节点：" + dtTbzc.Rows[i]["NodeName"]?.ToString());
            }

            //投标组成其他材料
            DataTable dtTbzcOther = GetTBFileOtherContent(ClientGuid);
            DataRow rNew7other = dtDoc.NewRow();
            rNew7other["FileName"] = "投标组成其他材料";
            rNew7other["FileType"] = "投标组成其他材料";
            rNew7other["DataTable"] = dtTbzcOther;
            dtDoc.Rows.Add(rNew7other);
            //工程量清单
            DataView dd=new DB_ZHGL_AttachInfo_YeWu().Select("and ClientGuid='" + ClientGuid + "' and ClientType='" + GlobalParams.SF_清单文件XML + "' ");
            if (dd.Count > 0)
            {
                byte[] btQDFile = new DB_ZHGL_AttachInfo_YeWu().GetContentByClientGuidClientType(ClientGuid, GlobalParams.SF_清单文件XML);
                DataRow QDrNew7other = dtDoc.NewRow();
                QDrNew7other["FileName"] = "工程量清单";
                QDrNew7other["FileType"] = "投标组成";
                QDrNew7other["Content"] = btQDFile;
                dtDoc.Rows.Add(QDrNew7other);
                
            }
            // The sub-section price table is empty, with no columns, when neither the section XML
            // nor a matching sample file exists.
            DataTable dtsl = ZiBiaoDuandt();
            DataRow rowsl = dtDoc.NewRow();
            rowsl["FileName"] = "子标段报价表";
            rowsl["FileType"] = "子标段报价";
            rowsl["DataTable"] = dtsl;
            dtDoc.Rows.Add(rowsl);

            // Two extra single-value tables are added only when CheckFB is true. The supplier
            // table is further limited to pre-qualification templates.
            if ((new QUAROVOExpandMenthod().CheckFB()))
            {
                if (GlobalCache.Instance.CurTemplate.IsZGYS)  //是否是资格预审
                {
                    DataTable dtsupplier = GetSupplierTable();
                    DataRow rowsupplier = dtDoc.NewRow();
                    rowsupplier["FileName"] = "入围供应商数量表";
                    rowsupplier["FileType"] = "入围供应商";
                    rowsupplier["DataTable"] = dtsupplier;
                    dtDoc.Rows.Add(rowsupplier);
                }

                DataTable dtTechPingFenMethod = GetTechPingFenMethod(ClientGuid);
                DataRow rowTechPingFenMethod = dtDoc.NewRow();
                rowTechPingFenMethod["FileName"] = "技术标打分方式表";
                rowTechPingFenMethod["FileType"] = "TechPingFenMethod";
                rowTechPingFenMethod["DataTable"] = dtTechPingFenMethod;
                dtDoc.Rows.Add(rowTechPingFenMethod);
            }


            //排序原则
            DataView dvbdextend = (new BiaoDuanInfoEx()).GetAllExData();
            dvbdextend.RowFilter = "ExternVal='pfyz'";
            DataTable dt_pfyz = dvbdextend.ToTable();
            DataRow drpfyz = dtDoc.NewRow();
            drpfyz["FileName"] = "排序原则";
            drpfyz["FileType"] = "pfyz";
            drpfyz["DataTable"] = dt_pfyz;
            dtDoc.Rows.Add(drpfyz);

            GlobalCache.Instance.OnProcess("清单、开标一览表、废标条款、投标组成拼接中", 60);

            // The first ZBGL_ZtbFileVersion row names the writer assembly.
            DataView TemplateDataView = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_ZtbFileVersion"].DefaultView;
            string TemplateCode = GlobalCache.Instance.CurTemplate.TemplateCode;

            // With '★' separators, the fourth segment is the body writer: "a★b★c★d.dll" gives
            // "d.dll". Fewer than four segments throws, and a value without '★' is used whole.
            string DllFileName = Convert.ToString(TemplateDataView[0]["DllFileName"]);
            if (DllFileName.Contains("★"))
            {
                if (DllFileName.Split('★').Length < 4)
                {
                    GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, SowType.Percent);
                    throw new BrivoFen.Bizlogic.Common.EpToolException("模板配置异常！", EpToolException.ExceptionType.info);
                }
                DllFileName = DllFileName.Split('★')[3];
            }

            FileOpi.GetTemplateDir();
            // Resolved path: template dir\TemplateCode\TemplateGuid\file name. The existence check
            // below turns a missing file into a readable message.
            string DllFileFullPath = Path.Combine(Path.Combine(Path.Combine(FileOpi.GetTemplateDir(), TemplateCode), GlobalCache.Instance.CurTemplate.TemplateGuid), DllFileName);
            if (!File.Exists(DllFileFullPath))
            {
                GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, SowType.Percent);
                throw new BrivoFen.Bizlogic.Common.EpToolException("模板写入组件Dll无法找到！", EpToolException.ExceptionType.info);
            }
            // Assembly.LoadFile loads the exact path. The assembly then stays loaded for the rest
            // of the process.
            Assembly a = Assembly.LoadFile(DllFileFullPath);
            if (a == null)
            {
                GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, SowType.Percent);
                throw new BrivoFen.Bizlogic.Common.EpToolException("模块丢失，请检查。", EpToolException.ExceptionType.info);
            }
            // The type and method are looked up by fixed names, and each missing piece throws its
            // own message.
            Type type = a.GetType("ZWDocWriterDlg.ZWFileCreate4CS");
            if (type == null)
            {
                GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, SowType.Percent);
                throw new BrivoFen.Bizlogic.Common.EpToolException("ZWDocWriterDlg.ZWFileCreate4CS模块类丢失，请检查。", EpToolException.ExceptionType.info);
            }
            if (type.GetMethod("CreateZhengWenFile") == null)
            {
                GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, SowType.Percent);
                throw new BrivoFen.Bizlogic.Common.EpToolException("CreateZhengWenFile模块方法丢失，请检查。", EpToolException.ExceptionType.info);
            }

            // A new GUID-named folder under WorkDir\Temp is made on each run, so output files from
            // earlier runs are never overwritten or reused.
            string wordPath = System.IO.Path.Combine(GlobalCache.Instance.CurBiaoDuan.WorkDir, "Temp");
            wordPath = System.IO.Path.Combine(wordPath, Guid.NewGuid().ToString());
            Directory.CreateDirectory(wordPath);

            GlobalCache.Instance.OnProcess("正文Word生成中", 80);
            string WordPath = System.IO.Path.Combine(wordPath, GlobalParams.FN_招标文件正文Word);
            string PdfPath = System.IO.Path.Combine(wordPath, GlobalParams.FN_招标文件正文PDF);
            // A new writer instance is created on every call; nothing is cached between runs.
            Object obj = Activator.CreateInstance(type);
            try
            {
                // The argument order must match the writer's signature: dtDoc, WordContent,
                // DSContent, WordPath, TemplateCode, KBFJTable, BDDate. The returned flag is not
                // checked; success is judged only by whether WordPath exists afterwards.
                bool created = (bool)type.GetMethod("CreateZhengWenFile").Invoke(obj, new object[] { dtDoc, WordContent, DSContent, WordPath, TemplateCode, KBFJTable, BDDate });
            }
            catch (Exception e)
            {
                GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, SowType.Percent);
                string sMsg = e.Message;
                // Reflection wraps the writer's exception in a TargetInvocationException. The
                // inner message is preferred because it holds the writer's own text.
                if (e.InnerException != null)
                {
                    sMsg = e.InnerException.Message;
                }
                throw new BrivoFen.Bizlogic.Common.EpToolException("生成招标正文出现异常，请联系系统管理员！" + Environment.NewLine + sMsg, EpToolException.ExceptionType.info);
            }

            // A writer that returns without producing the file is treated as a failure.
            if (!File.Exists(WordPath))
            {
                GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, SowType.Percent);

                throw new BrivoFen.Bizlogic.Common.EpToolException("文件没有生成成功，请检查模板配置！", EpToolException.ExceptionType.info);
            }

            GlobalCache.Instance.OnProcess("完成", 100);
            GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, SowType.Percent);
            // The first bar is closed, then a second bar is opened for the PDF stage.
            GlobalCache.Instance.OnInitProcessBar("正文转换中", "打印初始化中", 100, 0, SowType.Percent);

            //转换成PDF之后再Insert
            try
            {
                // A null or empty message means the conversion succeeded. A non-empty message, or
                // any exception in the catch below, opens frmWordtoPdf modally so the user can
                // supply the PDF. If PdfPath still does not exist after the dialog, the method
                // shows an error and returns false.
                string msg = new ZtbFileExternalProxy().ConvertFile2PDF(WordPath, PdfPath, (true));
                if (!string.IsNullOrEmpty(msg))
                {
                    Form frm = new frmWordtoPdf() { WordPath = WordPath, PdfPath = PdfPath };
                    frm.ShowDialog();
                    if (!File.Exists(PdfPath))
                    {
                        GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, SowType.Percent);
                        EpMsgBox.ShowError("未导入文件正文，请导入！");
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                Form frm = new frmWordtoPdf() { WordPath = WordPath, PdfPath = PdfPath };
                frm.ShowDialog();
                if (!File.Exists(PdfPath))
                {
                    GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, SowType.Percent);
                    EpMsgBox.ShowError("未导入文件正文，请导入！");
                    return false;
                }
            }

            #region 招标Word正文

            // The Word body is stored before the PDF checks below. A later PDF failure therefore
            // leaves the new Word row in place.
            byte[] bt = File.ReadAllBytes(WordPath);
            ZHGL_AttachInfo_YeWu m = new ZHGL_AttachInfo_YeWu();
            m.RowGuid = Guid.NewGuid().ToString();
            m.AttachGuid = m.RowGuid;
            m.AttachLength = (int)new FileInfo(Path.Combine(wordPath,"招标文件正文.doc")).Length;
            m.Content = bt;
            // The client type and stored file name follow cFileType: ZBDocument uses the tender
            // entries, and every other type uses the Q&A entries.
            m.ClientType = cFileType == FileType.ZBDocument ? GlobalParams.SF_招标Word正文 : GlobalParams.SF_答疑Word正文;
            m.ClientGuid = ClientGuid;
            if (cFileType == FileType.ZBDocument)
            {
                m.AttachFileName = GlobalParams.FN_招标文件正文Word;
            }
            else
            {
                m.AttachFileName = GlobalParams.FN_答疑文件正文Word;
            }
            DB_ZHGL_AttachInfo_YeWu db1 = new DB_ZHGL_AttachInfo_YeWu();

            // This is an upsert keyed by ClientGuid and ClientType. An existing row is overwritten
            // through the same where clause, and a new RowGuid is generated each time.
            if (!db1.Exists(" and ClientGuid='" + ClientGuid + "' and ClientType='" + (cFileType == FileType.ZBDocument ? GlobalParams.SF_招标Word正文 : GlobalParams.SF_答疑Word正文) + "'"))
            {
                db1.Add(m);
            }
            else
            {
                db1.Update(m, " and ClientGuid='" + ClientGuid + "' and ClientType='" + (cFileType == FileType.ZBDocument ? GlobalParams.SF_招标Word正文 : GlobalParams.SF_答疑Word正文) + "'");
            }

            #endregion

            #region 招标PDF正文
            GlobalCache.Instance.OnProcess("文件入库中", 40);

            // Guards the normal path, where ConvertFile2PDF reported success but may not have
            // written the file.
            if (!File.Exists(PdfPath))
            {
                GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, SowType.Percent);
                EpMsgBox.ShowError("生成PDF失败，请再重试");
                return false;
            }

            // A watermark is applied only when "水印.jpg" sits next to the executable. The text is
            // ProjectName + "☆" + BiaoDuanNo. The watermarked copy is written beside the original,
            // and PdfPath is switched to it, so that copy is what gets stored.
            string ShuiYinPath = Application.StartupPath + "\\水印.jpg";
            BiaoDuanInfo biaoduaninfo = new DB_BiaoDuanInfo().GetSingleModel();
            string ShuiYinText = biaoduaninfo.ProjectName + "☆" + biaoduaninfo.BiaoDuanNo;
            if (File.Exists(ShuiYinPath))
            {
                string bt_t = Path.Combine(wordPath,"招标文件正文-带水印.pdf");
                ComFunction.ChangePDF(PdfPath, bt_t, true, ShuiYinPath, false, ShuiYinText);
                PdfPath = bt_t;
            }
            GlobalCache.Instance.OnProcess("文件入库中", 90);
            byte[] bt1 = File.ReadAllBytes(PdfPath);
            ZHGL_AttachInfo_YeWu m1 = new ZHGL_AttachInfo_YeWu();
            m1.RowGuid = Guid.NewGuid().ToString();
            m1.AttachGuid = m1.RowGuid;
            m1.AttachLength = (int)new FileInfo(Path.Combine(wordPath,"招标文件正文.pdf")).Length;
            m1.Content = bt1;
            // The PDF is stored under the body-PDF client type for the file kind. The stored file
            // name is the same constant for both kinds.
            m1.ClientType = cFileType == FileType.ZBDocument ? GlobalParams.SF_招标正文 : GlobalParams.SF_答疑正文;
            m1.ClientGuid = ClientGuid;
            m1.AttachFileName = GlobalParams.FN_招标文件正文PDF;
            DB_ZHGL_AttachInfo_YeWu db3 = new DB_ZHGL_AttachInfo_YeWu();

            // Same upsert pattern as the Word body, keyed on the PDF client type.
            if (!db3.Exists(" and ClientGuid='" + ClientGuid + "' and ClientType='" + (cFileType == FileType.ZBDocument ? GlobalParams.SF_招标正文 : GlobalParams.SF_答疑正文) + "'"))
            {
                db3.Add(m1);
            }
            else
            {
                db3.Update(m1, " and ClientGuid='" + ClientGuid + "' and ClientType='" + (cFileType == FileType.ZBDocument ? GlobalParams.SF_招标正文 : GlobalParams.SF_答疑正文) + "'");
            }

            #endregion

            // The success message is shown before the bar is closed and true is returned.
            GlobalCache.Instance.OnProcess("正文转换成功！", 100);
            EpMsgBox.ShowInformation("正文转换成功！");
            GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, SowType.Percent);
            

            #endregion

            return true;
        }

        /// <summary>
        /// Returns the other-material nodes for the section, ordered by Row_ID. For each row, a
        /// file at WorkDir\saveData\ZBGL_TBFileOtherNodes\&lt;ClientGuid&gt;\&lt;NodeName&gt; fills
        /// Content when it exists; otherwise Content keeps whatever the query returned. The query
        /// result must therefore include a Content column.
        /// </summary>
        public static DataTable GetTBFileOtherContent(string ClientGuid)
        {
           DataTable dt = new DBHelper().Query("SELECT * FROM  ZBGL_TBFileOtherNodes WHERE  ClientGuid='" + ClientGuid + "' order by Row_ID  ").Tables[0];
           for (int i = 0; i < dt.Rows.Count; i++)
           {
               string sUpFilePath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\saveData" + "\\ZBGL_TBFileOtherNodes\\" + ClientGuid + "\\" + dt.Rows[i]["NodeName"]?.ToString();
               if (File.Exists(sUpFilePath))
               {
                   dt.Rows[i]["Content"] = File.ReadAllBytes(sUpFilePath);
               }
           }
           return dt;
        }

        /// <summary>
        /// Returns the composition nodes for the section, enriched from the template node table
        /// with Word and HTML content, catalog, display type and a material description. Uploaded
        /// files are added to UpContent. It returns null when the template table has no WordContent
        /// column, so callers must handle null.
        /// </summary>
        public static DataTable GetSelectTBFileContent(string ClientGuid)
        {
            //模板里是否配置
            DataView TemplateDV = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBTemplate_TBFileNode"].DefaultView;
          
            //先查询该标段是否生成过投标组成
            DataTable dt = new DBHelper().Query(" Select * from ZBGL_TBFileNodes where ClientGuid='" + ClientGuid + "' ").Tables[0];
            //如果没有，再从标段任务中增加
            if (dt.Rows.Count == 0)
            {
                SCFile.Instance.InsertTBFileIfNotExisted(ClientGuid);
                SCFile.Instance.InsertTBOtherFileIfNotExisted(ClientGuid);
                dt =  new DBHelper().Query(" Select * from ZBGL_TBFileNodes where ClientGuid='" + ClientGuid + "' ").Tables[0];
            }

            //XML表 中没有 WordContent 字段，原因写入XML文件时按顺序写入，如果所有记录行中 第一列无内容，则所有的均不会写入，只有 第一行开始有任意可写入的内容，那么之后的均会写入，因此才会导致字段丢失。
            if (!TemplateDV.Table.Columns.Contains("WordContent"))
            {
                return null;
            }

            //data中没有WordContent 需要先加，再赋值
            dt.Columns.Add("WordContent", typeof(byte[]));
            //HTMLContent 同WordContent
            dt.Columns.Add("HTMLContent", typeof(byte[]));
            if (!dt.Columns.Contains("DisplayType"))
            {
                dt.Columns.Add("DisplayType", typeof(string));
            }
            dt.Columns.Add("MeterialDesc", typeof(string));//材料清单预览使用
            // The section's scan-file list is loaded once and reused for every DisplayType "24"
            // row.
            DataView scanfileInfoDV = new DB_ZBGL_ZtbScanFile().Select(" and ClientGuid='" + ClientGuid + "' ");
            if (!dt.Columns.Contains("FileCatalog"))
            {
                dt.Columns.Add("FileCatalog");
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                //查询投标文件组成模板的内容
                TemplateDV.RowFilter = " RowGuid='" + Convert.ToString(dt.Rows[i]["TemplateRowGuid"]) + "' ";
                if (TemplateDV.Count > 0)
                {
                    dt.Rows[i]["WordContent"] = TemplateDV[0]["WordContent"] as byte[];
                    dt.Rows[i]["HTMLContent"] = TemplateDV[0]["Content"] as byte[];
                    dt.Rows[i]["FileCatalog"] = Convert.ToString(TemplateDV[0]["FileCatalog"]);
                    dt.Rows[i]["DisplayType"] = Convert.ToString(TemplateDV[0]["DisplayType"]);
                    // For DisplayType "24", MeterialDesc lists the selected scan files whose code
                    // starts with ScanFileClass1 but is not equal to it. With class "01" and
                    // selected "0101 A" and "0102 B", the result is "A，B".
                    if (dt.Rows[i]["DisplayType"].ToString() == "24")
                    {
                        string scanFileClass1 = TemplateDV[0]["ScanFileClass1"].ToString();
                        if (!string.IsNullOrEmpty(scanFileClass1))
                        {
                            scanfileInfoDV.RowFilter = "isselect=1 and scanFileCode like '" + scanFileClass1 + "%' and scanFileCode<>'" + scanFileClass1 + "'";
                            string desc = "";
                            foreach (DataRowView rv1 in scanfileInfoDV)
                            {
                                desc = desc + rv1["ScanFileName"]?.ToString() + "，";
                            }
                            // The loop appends '，' after every name, so the last one is removed
                            // here. An empty list stays "".
                            if (desc.EndsWith("，"))
                            {
                                desc = desc.Substring(0, desc.Length - 1);
                            }
                            dt.Rows[i]["MeterialDesc"] = desc;
                        }
                    }

                    // For DisplayType "22", the template HTML is written to a temp .htm file and
                    // passed to AlterTBHyBDInfo, which returns a path. Only when that path exists
                    // do its bytes replace HTMLContent.
                    if (dt.Rows[i]["DisplayType"].ToString() == "22")
                    {
                        byte[] content = TemplateDV[0]["Content"] as byte[];
                        if (content != null && content.Length > 0)
                        {
                            // WorkDir\Temp must already exist; this method does not create it.
                            string tempPath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp\\" + Guid.NewGuid().ToString() + ".htm";
                            File.WriteAllBytes(tempPath, content);
                            string newTempPath = new QUAROVOExpandMenthod().AlterTBHyBDInfo(tempPath);
                            if (!string.IsNullOrEmpty(newTempPath) && File.Exists(newTempPath))
                            {
                                dt.Rows[i]["HTMLContent"] = File.ReadAllBytes(newTempPath);
                            }
                        }
                    }
                }

                //读取上传文件,因为不是309字段所以返回时是不给予返回内容的，需要在此读取
                string upFilePathdir = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\saveData" + "\\ZBGL_TBFileNodes\\" + ClientGuid;
                string sUpFilePath = upFilePathdir +"\\" + dt.Rows[i]["TemplateRowGuid"]?.ToString();
                if (new QUAROVOExpandMenthod().CheckFB())
                {
                    // When CheckFB is true, nodes without a TemplateRowGuid look for a file named
                    // by their own RowGuid instead.
                    if (string.IsNullOrEmpty(dt.Rows[i]["TemplateRowGuid"].ToString()))
                    {
                        sUpFilePath = upFilePathdir + "\\" + dt.Rows[i]["RowGuid"]?.ToString();
                    }
                }
                if (File.Exists(sUpFilePath))
                {
                    // The query result must have an UpContent column. Rows without a file keep the
                    // value the query returned.
                    dt.Rows[i]["UpContent"] = File.ReadAllBytes(sUpFilePath);
                }
            }
            return dt;
        }

        /// <summary>
        /// Forwards a progress message and percentage to the shared progress bar. Its signature
        /// suits use as a callback.
        /// </summary>
        public static void printer_logOutput(string log, int per)
        {
            GlobalCache.Instance.OnProcess(log, per);
        }

        /// <summary>
        /// Writes each stored bill file for the section to the temp folder and builds the bill XML
        /// when needed. It then renders the PDF through XmlQDToPDF, optionally checks the XML
        /// against a schema, and stores the XML and PDF through FileToDB. Any missing input or
        /// failed check throws EpToolException after closing the bar.
        /// </summary>
        public static void ConvertQingDanAndSave(String ClientGuid, FileType cFileType, Object sender,bool GenZHQDFX)
        {
            DB_ZHGL_AttachInfo_YeWu db16 = new DB_ZHGL_AttachInfo_YeWu();

            GlobalCache.Instance.OnInitProcessBar("清单转换", "准备", 100, 0, SowType.Percent);

            // ZjPos stays -1 unless cFileType is TBFile and one of the files is named exactly
            // "总价文件". It then holds that file's index in filemdb.
            int ZjPos = -1;
            DataView dbLQD = db16.Select("and ClientGuid='" + ClientGuid + "' And ClientType='" + GlobalParams.SF_清单文件 + "'");

            //获取不到清单文件，则取清单XML
            bool isxml = false;
            // Uploaded bill files take priority. Only when there are none is the stored bill XML
            // used, and isxml records that fallback.
            if (dbLQD.Count == 0)
            {
                dbLQD = db16.Select("and ClientGuid='" + ClientGuid + "' And ClientType='" + GlobalParams.SF_清单文件XML + "'");
                isxml = true;
            }

            if (dbLQD.Count == 0)
            {
                GlobalCache.Instance.OnProcess("", 100);
                GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, SowType.Percent);
                throw new BrivoFen.Bizlogic.Common.EpToolException("还未上传清单文件，请先上传！", EpToolException.ExceptionType.info);
            }
            dbLQD.RowFilter = "";

            //临时mdb文件路径
            string[] filemdb = new string[dbLQD.Count];
            //临时目录
            string tempPath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp\\";
            FileOpi.CreateDir(tempPath, false);

            for (int k = 0; k < dbLQD.Count; k++)
            {
                string fileName = Convert.ToString(dbLQD[k]["AttachFileName"]);
                byte[] fby = dbLQD[k]["Content"] as byte[];
                // The stored AttachFileName is used directly as the temp file name. Two rows with
                // the same name write to the same file.
                File.WriteAllBytes(tempPath + fileName, fby);
                filemdb[k] = tempPath + fileName;
                if (cFileType == FileType.TBFile && fileName == "总价文件")
                {
                    ZjPos = k;
                }
            }
            string pdfPath = "";
            string xmlQDPath = "";
            string ClientType = "ZB";
            if (cFileType == FileType.TBFile)
            {
                ClientType = "TB";
            }
            else
            {
                ClientType = "ZB";
            }
            String xmlAttchGuid = "";
            string sSMPDFPath = "";
            string sTitlePDFPath = "";
            // Cover and explanation rows come from one query. RowFilter then separates them, and
            // only non-empty content is written out. A missing part leaves its path "", which is
            // passed on as is.
            DataView dsfile = db16.Select(" And ClientGuid='" + ClientGuid + "' And (ClientType='" + GlobalParams.SF_清单封面 + "' or ClientType='" + GlobalParams.SF_清单说明文件 + "') ");
            dsfile.RowFilter = " ClientType='" + GlobalParams.SF_清单说明文件 + "' ";
            if (dsfile.Count > 0)
            {
                byte[] btSMPDF = dsfile[0]["Content"] as byte[];
                if (btSMPDF != null && btSMPDF.Length > 0)
                {
                    File.WriteAllBytes(tempPath + "\\清单说明文件.pdf", btSMPDF);
                    sSMPDFPath = tempPath + "\\清单说明文件.pdf";
                }
            }
            
            dsfile.RowFilter = " ClientType='" + GlobalParams.SF_清单封面 + "' ";
            if (dsfile.Count > 0)
            {
                byte[] btTitlePDF = dsfile[0]["Content"] as byte[];
                if (btTitlePDF != null && btTitlePDF.Length > 0)
                {
                    File.WriteAllBytes(tempPath + "\\清单封面.pdf", btTitlePDF);
                    sTitlePDFPath = tempPath + "\\清单封面.pdf";
                }
            }

            //清单XML
            xmlAttchGuid = (new DB_ZHGL_AttachInfo_YeWu()).GetRowGuid(ClientGuid, GlobalParams.SF_清单文件XML);
            if (xmlAttchGuid == "" && !isxml)
            {
                xmlAttchGuid = Guid.NewGuid().ToString();
                xmlQDPath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp\\" + xmlAttchGuid + ".xml";
                pdfPath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp\\" + xmlAttchGuid + ".pdf";
                ConvertToXMLQD(ClientType, filemdb, ZjPos, xmlQDPath);
            }
            // The paths are recomputed from xmlAttchGuid in every case. An already-stored XML
            // therefore keeps its RowGuid as the temp file name.
            xmlQDPath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp\\" + xmlAttchGuid + ".xml";
            pdfPath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp\\" + xmlAttchGuid + ".pdf";
            if (!File.Exists(xmlQDPath))
            {
                // If no XML file is at the path, the stored bill XML bytes are written there. This
                // reads the first row of the stored bill XML query.
                byte[] btQD = (byte[])(new DB_ZHGL_AttachInfo_YeWu()).Select(ClientGuid, GlobalParams.SF_清单文件XML)[0]["Content"];
                if (btQD != null && btQD.Length > 0)
                {
                    File.WriteAllBytes(xmlQDPath, btQD);
                }
            }

            #region 转换PDF

            // The XML is rendered to PDF together with the explanation and cover files. For TB,
            // the "BD" mode is tried first, as XmlQDToPDF describes.
            XmlQDToPDF(ClientType, xmlQDPath, sSMPDFPath, sTitlePDFPath, pdfPath, sender, GenZHQDFX);

            #endregion

            #region 检查

            GlobalCache.Instance.OnProcess("清单检查", 20);
            // The schema check runs only when the XSDCheckArea config value is non-empty. It
            // passes the template's ProjectType and BiaoDuanType and picks the schema kind from
            // cFileType.
            string XSDCheckArea = Frame_Config.GetConfigValueFromDB("XSDCheckArea");
            if (!string.IsNullOrEmpty(XSDCheckArea))
            {
                string StrCheckRange = "";
                List<string> lstError = new FileXSDCheck().CheckXSDFile(xmlQDPath, XSDCheckArea, GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_ZtbFileVersion"].Rows[0]["ProjectType"].ToString(), GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_ZtbFileVersion"].Rows[0]["BiaoDuanType"].ToString(), Convert.ToInt32(cFileType == FileType.TBFile ? ClsEnum.文件类型.投标工程量清单TBGCLQDXSD : ClsEnum.文件类型.招标工程量清单XSD).ToString(), GlobalCache.Instance.CurTemplate.TemplateCode, "", "", "", out StrCheckRange);
                if (lstError.Count > 0)
                {
                    ValidateFun vfun = new ValidateFun();
                    StringBuilder sbm = new StringBuilder();
                    for (int i = 0; i < lstError.Count; i++)
                    {
                        // The test is >, so up to ShowInfoMaxCount + 1 lines are listed. With a
                        // limit of 10, indices 0 to 10 give 11 lines, while the message still
                        // reports the full error count.
                        if (i > vfun.ShowInfoMaxCount)
                        {
                            break;
                        }
                        sbm.AppendLine(lstError[i]);
                    }
                    GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, SowType.Percent);
                    throw new BrivoFen.Bizlogic.Common.EpToolException("系统检测共有错误项(" + StrCheckRange + ")" + lstError.Count + "个，明细如下:" + Environment.NewLine + sbm.ToString(), EpToolException.ExceptionType.info);
                }
            }

            #endregion

            #region 文件入库

            GlobalCache.Instance.OnProcess("文件保存", 80);
            //插入XML
            //主键
            string AttachGuid = (new DB_ZHGL_AttachInfo_YeWu()).GetAutoRowGuid(ClientGuid, GlobalParams.SF_清单文件XML);
            new BSTool().FileToDB(xmlQDPath, GlobalParams.SF_清单文件XML, ClientGuid, "text/xml", AttachGuid, "工程量清单.xml", true);

            GlobalCache.Instance.OnProcess("入库", 90);
            AttachGuid = (new DB_ZHGL_AttachInfo_YeWu()).GetAutoRowGuid(ClientGuid, GlobalParams.SF_清单文件PDF);
            //插入PDF
            new BSTool().FileToDB(pdfPath, GlobalParams.SF_清单文件PDF, ClientGuid, "application/pdf", AttachGuid, "工程量清单.pdf", true);

            GlobalCache.Instance.OnProcess("转换成功", 100);
            GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, SowType.Percent);

            #endregion
        }

        /// <summary>
        /// Maps the first BiaoDuanInfo row to Chinese-labelled keys and returns null when there is
        /// no row. Extension key/values follow, but a key already present is skipped. The fixed
        /// fields therefore win over same-named extension keys, and among duplicate extension keys
        /// the first one read wins.
        /// </summary>
        public static Dictionary<string, string> GetInitFormData()
        {
            DB_BiaoDuanInfo db = new DB_BiaoDuanInfo();
            DataView dv = db.Select("");
            if (dv.Count == 0)
            {
                return null;
            }
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("项目名称", Convert.ToString(dv[0]["ProjectName"]));
            dic.Add("项目编号", Convert.ToString(dv[0]["ProjectNo"]));
            dic.Add("标段名称", Convert.ToString(dv[0]["BiaoDuanName"]));
            dic.Add("标段编号", Convert.ToString(dv[0]["BiaoDuanNo"]));
            dic.Add("招标人", Convert.ToString(dv[0]["JianSheDanWei"]));
            dic.Add("招标代理", Convert.ToString(dv[0]["DaiLiName"]));
            dic.Add("资金来源", Convert.ToString(dv[0]["ZhiJinSource"]));            
            dic.Add("招标人联系人", Convert.ToString(dv[0]["ZBRContact"]));
            dic.Add("经办人联系电话", Convert.ToString(dv[0]["ZBDLContact"]));
            dic.Add("招标范围内容", Convert.ToString(dv[0]["ZBDetail"]));
            dic.Add("项目地点", Convert.ToString(dv[0]["JianSheDiDian"]));
            dic.Add("招标方式", Convert.ToString(dv[0]["ZhaoBiaoFangShi"]));
            dic.Add("工程总投资", Convert.ToString(dv[0]["TouZiGuSuan"]));
            dic.Add("开工日期", Convert.ToString(dv[0]["KaiGongDate"]));
            dic.Add("竣工日期", Convert.ToString(dv[0]["JunGongDate"]));
            dic.Add("建设单位单位地址", Convert.ToString(dv[0]["JianSheAddress"]));

            BiaoDuanInfoEx bdEx = new BiaoDuanInfoEx();
            foreach (DataRowView drv in bdEx.GetAllExData())
            {
                if (!dic.ContainsKey(drv["KeyName"].ToString()))
                {
                    dic.Add(drv["KeyName"].ToString(), drv["KeyValue"].ToString());
                }
            }
            return dic;
        }

        /// <summary>
        /// 获取XSD文件路径
        /// </summary>
        /// <param name="xsdtype"></param>
        /// <returns></returns>
        public static string GetXSDFilePath(XSDType xsdtype)
        {
            // The XSDType member name selects the column. An empty value returns "" so callers can
            // tell no schema is configured.
            string CurXSDFileName = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_ZtbFileVersion"].Rows[0][xsdtype.ToString()].ToString();
            if (string.IsNullOrEmpty(CurXSDFileName))
            {
                return "";
            }
            if (CurXSDFileName.Contains("\\"))
            {
                // Both separators are accepted. Only the last segment is kept, and it is looked up
                // in the template folder: "xsd\sub/QD.xsd" gives template
                // dir\TemplateCode\TemplateGuid\QD.xsd.
                CurXSDFileName = CurXSDFileName.Replace('\\', '/');
            }
            string[] strXSDs = CurXSDFileName.Split('/');
            return FileOpi.GetTemplateDir() + "\\" + GlobalCache.Instance.CurTemplate.TemplateCode + "\\" + GlobalCache.Instance.CurTemplate.TemplateGuid + "\\" + strXSDs[strXSDs.Length - 1];
        }

        /// <summary>
        /// Compares two byte arrays by their SHA-1 digests, rendered as hex strings. A null
        /// argument makes ComputeHash throw ArgumentNullException.
        /// </summary>
        public static bool CheckIsSameByHash(byte[] NewBts, byte[] OldBts)
        {
            SHA1Managed sm = new SHA1Managed();
            string NewStr = BitConverter.ToString(sm.ComputeHash(NewBts));
            string OldStr = BitConverter.ToString(sm.ComputeHash(OldBts));
            if (NewStr.Equals(OldStr))
            {
                return true;
            }
            return false;
        }

        public static void DeleteZhengWenAndFinalFile(FileType cFile, string ClientGuid)
        {
            // Only the part before the first '_' is used as the key: "abc_2" becomes "abc".
            if (ClientGuid.Contains("_"))
            {
                ClientGuid = ClientGuid.Substring(0, ClientGuid.IndexOf("_"));
            }
            DB_ZHGL_AttachInfo_YeWu db = new DB_ZHGL_AttachInfo_YeWu();
            if (cFile == FileType.ZBDocument)
            {
                // For tender and Q&A files, the body PDF, final file and Word body are deleted
                // only when FanBenType is not "0".
                if (GlobalCache.Instance.CurTemplate.FanBenType != "0")
                {
                    db.Delete(" and  ClientGuid='" + ClientGuid + "' and ClientType='" + GlobalParams.SF_招标正文 + "' ");
                    db.Delete(" and  ClientGuid='" + ClientGuid + "' and ClientType='" + GlobalParams.SF_招标文件 + "' ");
                    db.Delete(" and  ClientGuid='" + ClientGuid + "' and ClientType='" + GlobalParams.SF_招标Word正文 + "' ");
                }
            }
            else if (FileType.DYDocument == cFile)
            {
                if (GlobalCache.Instance.CurTemplate.FanBenType != "0")
                {
                    db.Delete(" and  ClientGuid='" + ClientGuid + "' and ClientType='" + GlobalParams.SF_答疑正文 + "' ");
                    db.Delete(" and  ClientGuid='" + ClientGuid + "' and ClientType='" + GlobalParams.SF_补充招标文件 + "' ");
                    db.Delete(" and  ClientGuid='" + ClientGuid + "' and ClientType='" + GlobalParams.SF_答疑Word正文 + "' ");
                }
            }
            else if (FileType.ZhGFFile == cFile)
            {
                // The max-price row is deleted regardless of FanBenType. File types not listed
                // here delete nothing.
                db.Delete(" and  ClientGuid='" + ClientGuid + "' and ClientType='" + GlobalParams.SF_最高限价 + "' ");
            }
        }

        public static void DeleteFinalFile(FileType cFile, string ClientGuid)
        {
            // Same '_' trimming as DeleteZhengWenAndFinalFile. Only the final file is removed, and
            // the body rows are kept.
            if (ClientGuid.Contains("_"))
            {
                ClientGuid = ClientGuid.Substring(0, ClientGuid.IndexOf("_"));
            }
            DB_ZHGL_AttachInfo_YeWu db = new DB_ZHGL_AttachInfo_YeWu();
            if (cFile == FileType.ZBDocument)
            {
                db.Delete(" and  ClientGuid='" + ClientGuid + "' and ClientType='" + GlobalParams.SF_招标文件 + "' ");
            }
            else if (FileType.DYDocument == cFile)
            {
                db.Delete(" and  ClientGuid='" + ClientGuid + "' and ClientType='" + GlobalParams.SF_补充招标文件 + "' ");
            }
            else if (FileType.ZhGFFile == cFile)
            {
                db.Delete(" and ClientGuid='" + ClientGuid + "' and ClientType='" + GlobalParams.SF_最高限价 + "' ");
            }
        }

        public string GetQDFileFormat()
        {
            // Reads QDFileFormat from the first template version row. A missing row or column
            // throws.
            return GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_ZtbFileVersion"].Rows[0]["QDFileFormat"].ToString();
        }

        /// <summary>
        /// Calls GetGuiFeiList on QDPDFWriterDlg.QuFeiInfo from the bill assembly. Unlike the body
        /// writer, the bill assembly is the third '★' segment: "a★b★c.dll" gives "c.dll". A value
        /// without '★' throws here.
        /// </summary>
        public static System.Data.DataTable GetGuiFeiList()
        {
            #region old frame

            DataView TemplateDataView = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_ZtbFileVersion"].DefaultView;
            string TemplateCode = GlobalCache.Instance.CurTemplate.TemplateCode;

            string DllFileName = Convert.ToString(TemplateDataView[0]["DllFileName"]);
            if (DllFileName.Contains("★"))
            {
                if (DllFileName.Split('★').Length < 3)
                {
                    throw new Exception("模板配置异常！");
                }
                DllFileName = DllFileName.Split('★')[2];
            }
            else
            {
                throw new Exception("模板配置异常！");
            }
            string DllFileFullPath = Path.Combine(Path.Combine(Path.Combine(FileOpi.GetTemplateDir(), TemplateCode), GlobalCache.Instance.CurTemplate.TemplateGuid), DllFileName);
            // There is no File.Exists check here. A missing assembly surfaces as the loader's
            // exception rather than one of the messages below.
            Assembly a = Assembly.LoadFile(DllFileFullPath);
            if (a == null)
            {
                throw new Exception("模块丢失，请检查。");
            }
            Type type = a.GetType("QDPDFWriterDlg.QuFeiInfo");
            if (type == null)
            {
                throw new Exception("模块丢失，请检查。");
            }
            // The empty Type array selects only the parameterless overload.
            MethodInfo mType = type.GetMethod("GetGuiFeiList", new Type[] { });
            if (mType == null)
            {
                throw new Exception("模块丢失，请检查。");
            }
            Object obj = Activator.CreateInstance(type);

            try
            {
                // A non-DataTable result is turned into null by the as-cast, the same as a null
                // result.
                Object r = mType.Invoke(obj, new object[] { });
                if (r != null)
                {
                    return r as DataTable;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                // The wrapped message carries the full exception text and stack trace, not just
                // the message.
                throw new BrivoFen.Bizlogic.Common.EpToolException("转换工程量清单出错:" + e.ToString() + "\r\n" + e.StackTrace, EpToolException.ExceptionType.info);
            }


            #endregion
        }
        /// <summary>
        /// 获取工程量清单中的规费项目设置
        /// </summary>
        /// <returns></returns>
        public static System.Data.DataTable GetGuiFeiProjectSet()
        {
            #region old frame

            DataView TemplateDataView = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_ZtbFileVersion"].DefaultView;
            string TemplateCode = GlobalCache.Instance.CurTemplate.TemplateCode;

            string DllFileName = Convert.ToString(TemplateDataView[0]["DllFileName"]);
            if (DllFileName.Contains("★"))
            {
                if (DllFileName.Split('★').Length < 3)
                {
                    throw new Exception("模板配置异常！");
                }
                DllFileName = DllFileName.Split('★')[2];
            }
            else
            {
                throw new Exception("模板配置异常！");
            }
            string DllFileFullPath = Path.Combine(Path.Combine(Path.Combine(FileOpi.GetTemplateDir(), TemplateCode), GlobalCache.Instance.CurTemplate.TemplateGuid), DllFileName);
            Assembly a = Assembly.LoadFile(DllFileFullPath);
            if (a == null)
            {
                throw new Exception("模块丢失，请检查。");
            }
            Type type = a.GetType("QDPDFWriterDlg.QuFeiInfo");
            if (type == null)
            {
                throw new Exception("模块丢失，请检查。");
            }
            MethodInfo mType = type.GetMethod("GetGuiFeiProjectSet", new Type[] { });
            if (mType == null)
            {
                throw new Exception("模块丢失，请检查。");
            }
            Object obj = Activator.CreateInstance(type);

            try
            {
                Object r = mType.Invoke(obj, new object[] { });
                if (r != null)
                {
                    return r as DataTable;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                throw new BrivoFen.Bizlogic.Common.EpToolException("转换工程量清单出错:" + e.ToString() + "\r\n" + e.StackTrace, EpToolException.ExceptionType.info);
            }


            #endregion
        }
        /// <summary>
        /// 获取工程量清单XML中规费实际部分
        /// </summary>
        /// <param name="xmlPath"></param>
        /// <returns></returns>
        public static string GetGFSJXMLInfo(string xmlPath)
        {
            #region old frame

            DataView TemplateDataView = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_ZtbFileVersion"].DefaultView;
            string TemplateCode = GlobalCache.Instance.CurTemplate.TemplateCode;

            string DllFileName = Convert.ToString(TemplateDataView[0]["DllFileName"]);
            if (DllFileName.Contains("★"))
            {
                if (DllFileName.Split('★').Length < 3)
                {
                    throw new Exception("模板配置异常！");
                }
                DllFileName = DllFileName.Split('★')[2];
            }
            else
            {
                throw new Exception("模板配置异常！");
            }
            string DllFileFullPath = Path.Combine(Path.Combine(Path.Combine(FileOpi.GetTemplateDir(), TemplateCode), GlobalCache.Instance.CurTemplate.TemplateGuid), DllFileName);
            Assembly a = Assembly.LoadFile(DllFileFullPath);
            if (a == null)
            {
                throw new Exception("模块丢失，请检查。");
            }
            Type type = a.GetType("QDPDFWriterDlg.QuFeiInfo");
            if (type == null)
            {
                throw new Exception("模块丢失，请检查。");
            }
            MethodInfo mType = type.GetMethod("GetGFSJXMLInfo", new Type[] { typeof(string) });
            if (mType == null)
            {
                throw new Exception("模块丢失，请检查。");
            }
            Object obj = Activator.CreateInstance(type);

            try
            {
                Object r = mType.Invoke(obj, new object[] { xmlPath });
                if (r != null)
                {
                    return r.ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception e)
            {
                throw new BrivoFen.Bizlogic.Common.EpToolException("转换工程量清单出错:" + e.ToString() + "\r\n" + e.StackTrace, EpToolException.ExceptionType.info);
            }


            #endregion
        }
        /// <summary>
        /// 保存工程量清单XML中规费实际部分
        /// </summary>
        /// <param name="xmlPath"></param>
        /// <param name="GFSJXMLInfo"></param>
        public static void SaveGFSJXMLInfo(string xmlPath, string GFSJXMLInfo)
        {
            #region old frame

            DataView TemplateDataView = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_ZtbFileVersion"].DefaultView;
            string TemplateCode = GlobalCache.Instance.CurTemplate.TemplateCode;

            string DllFileName = Convert.ToString(TemplateDataView[0]["DllFileName"]);
            if (DllFileName.Contains("★"))
            {
                if (DllFileName.Split('★').Length < 3)
                {
                    throw new Exception("模板配置异常！");
                }
                DllFileName = DllFileName.Split('★')[2];
            }
            else
            {
                throw new Exception("模板配置异常！");
            }
            string DllFileFullPath = Path.Combine(Path.Combine(Path.Combine(FileOpi.GetTemplateDir(), TemplateCode), GlobalCache.Instance.CurTemplate.TemplateGuid), DllFileName);
            Assembly a = Assembly.LoadFile(DllFileFullPath);
            if (a == null)
            {
                throw new Exception("模块丢失，请检查。");
            }
            Type type = a.GetType("QDPDFWriterDlg.QuFeiInfo");
            if (type == null)
            {
                throw new Exception("模块丢失，请检查。");
            }
            MethodInfo mType = type.GetMethod("SaveGFSJXMLInfo", new Type[] { typeof(string), typeof(string) });
            if (mType == null)
            {
                throw new Exception("模块丢失，请检查。");
            }
            Object obj = Activator.CreateInstance(type);

            try
            {
                Object r = mType.Invoke(obj, new object[] { xmlPath, GFSJXMLInfo });
            }
            catch (Exception e)
            {
                throw new BrivoFen.Bizlogic.Common.EpToolException("转换工程量清单出错:" + e.ToString() + "\r\n" + e.StackTrace, EpToolException.ExceptionType.info);
            }
            #endregion
        }

        /// <summary>
        /// XML转换成PDF文件
        /// </summary>
        /// <param name="xmlPath"></param>
        /// <param name="outPDFPath"></param>
        public static void XmlQDToPDF(string FileType, string xmlPath, string smPDFPath, string CoverPDFPath, string outPDFPath, Object sender, bool GenZHQDFX)
        {
            DataView TemplateDataView = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_ZtbFileVersion"].DefaultView;
            string TemplateCode = GlobalCache.Instance.CurTemplate.TemplateCode;

            string DllFileName = Convert.ToString(TemplateDataView[0]["DllFileName"]);
            if (DllFileName.Contains("★"))
            {
                if (DllFileName.Split('★').Length < 3)
                {
                    throw new Exception("模板配置异常！");
                }
                DllFileName = DllFileName.Split('★')[2];
            }
            else
            {
                throw new Exception("模板配置异常！");
            }
            string DllFileFullPath = Path.Combine(Path.Combine(Path.Combine(FileOpi.GetTemplateDir(), TemplateCode), GlobalCache.Instance.CurTemplate.TemplateGuid), DllFileName);
            Assembly a = Assembly.LoadFile(DllFileFullPath);
            if (a == null)
            {
                throw new Exception("模块丢失，请检查。");
            }
            Type type = a.GetType("QDPDFWriterDlg.QDPDFCreate");
            if (type == null)
            {
                throw new Exception("模块丢失，请检查。");
            }

            bool isOldMethod = false;
            // The eight-parameter form also receives the project type, section type and area name;
            // the older form receives only the file kind and paths.
            MethodInfo mType = type.GetMethod("ConvertQDPDF", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
            if (mType == null)
            {
                mType = type.GetMethod("ConvertQDPDF");
                isOldMethod = true;
            }
            if (mType == null)
            {
                throw new Exception("模块丢失，请检查。");
            }
            Object obj = Activator.CreateInstance(type);

            try
            {
                // If sender has a public QDConvertProcess method, it is subscribed to the writer's
                // convertProcess event so progress reaches the sender. The writer type must then
                // expose that event with a handler type the method fits.
                MethodInfo evnt = sender.GetType().GetMethod("QDConvertProcess");
                if (evnt != null)
                {
                    EventInfo eventInfo = type.GetEvent("convertProcess");
                    Delegate x = Delegate.CreateDelegate(eventInfo.EventHandlerType, sender, evnt);
                    eventInfo.AddEventHandler(obj, x);
                }

                // GenZHQDFX is set only when the writer exposes such a property. Otherwise the
                // flag is dropped.
                PropertyInfo GenZHQDFX_p = type.GetProperty("GenZHQDFX");
                if (GenZHQDFX_p != null)
                {
                    GenZHQDFX_p.SetValue(obj, GenZHQDFX, null);
                }
                if (!isOldMethod)
                {
                    string SFProjectType = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_ZtbFileVersion"].Rows[0]["ProjectType"].ToString();
                    string SFBDType = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_ZtbFileVersion"].Rows[0]["BiaoDuanType"].ToString();
                    // The area name comes from a separate DBHelper(0) query that joins the version
                    // and file tables on the current TemplateGuid. The result must have at least
                    // one row.
                    string ZtbAreaName = new DBHelper(0).Query("select AreaName from ZBGL_ZtbFileVersion,ZBGL_ZtbFile  where ZBGL_ZtbFileVersion.FileGuid=ZBGL_ZtbFile.RowGuid and ZBGL_ZtbFileVersion.RowGuid='" + GlobalCache.Instance.CurTemplate.TemplateGuid + "'").Tables[0].Rows[0][0].ToString();
                    object r;
                    // For "TB", the conversion runs first in "BD" mode and runs again in "TB" mode
                    // only when no PDF file appeared. Other kinds run once with their own value.
                    if (FileType == "TB")
                    {
                        r = mType.Invoke(obj, new object[] { "BD", xmlPath, smPDFPath, CoverPDFPath, outPDFPath, SFProjectType, SFBDType, ZtbAreaName });
                        if (!File.Exists(outPDFPath))
                        {
                            r = mType.Invoke(obj, new object[] { "TB", xmlPath, smPDFPath, CoverPDFPath, outPDFPath, SFProjectType, SFBDType, ZtbAreaName });
                        }
                    }
                    else
                    {
                        r = mType.Invoke(obj, new object[] { FileType, xmlPath, smPDFPath, CoverPDFPath, outPDFPath, SFProjectType, SFBDType, ZtbAreaName });
                    }

                }
                else
                {
                    object r = mType.Invoke(obj, new object[] { FileType, xmlPath, smPDFPath, CoverPDFPath, outPDFPath });
                }

            }
            catch (Exception e)
            {
                throw new BrivoFen.Bizlogic.Common.EpToolException("转换工程量清单出错:" + e.ToString() + "\r\n" + e.StackTrace, EpToolException.ExceptionType.info);
            }
        }

        /// <summary>
        /// Builds the bill XML at outXMLPath from the temp bill files through ConvertToXMLQD,
        /// passing zjPos so the writer knows the total-price file. It returns true whenever it
        /// returns, and writer failures are rethrown as EpToolException.
        /// </summary>
        public static bool ConvertToXMLQD(string FileType, string[] mdbPath, int zjPos, string outXMLPath)
        {
            DataView TemplateDataView = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_ZtbFileVersion"].DefaultView;
            string TemplateCode = GlobalCache.Instance.CurTemplate.TemplateCode;

            string DllFileName = Convert.ToString(TemplateDataView[0]["DllFileName"]);
            if (DllFileName.Contains("★"))
            {
                if (DllFileName.Split('★').Length < 3)
                {
                    throw new Exception("模板配置异常！");
                }
                DllFileName = DllFileName.Split('★')[2];
            }
            else
            {
                throw new Exception("模板配置异常！");
            }
            string DllFileFullPath = Path.Combine(Path.Combine(Path.Combine(FileOpi.GetTemplateDir(), TemplateCode), GlobalCache.Instance.CurTemplate.TemplateGuid), DllFileName);
            Assembly a = Assembly.LoadFile(DllFileFullPath);
            if (a == null)
            {
                throw new Exception("模块丢失，请检查。");
            }
            Type type = a.GetType("QDPDFWriterDlg.QDPDFCreate");
            if (type == null)
            {
                throw new Exception("模块丢失，请检查。");
            }
            MethodInfo mType = type.GetMethod("ConvertToXMLQD");
            if (mType == null)
            {
                throw new Exception("模块丢失，请检查。");
            }
            Object obj = Activator.CreateInstance(type);
            bool flag = true;
            try
            {
                Object r = mType.Invoke(obj, new object[] { FileType, mdbPath, zjPos, outXMLPath });
            }
            catch (Exception e)
            {
                flag = false;
                throw new BrivoFen.Bizlogic.Common.EpToolException("转换工程量清单出错:" + e.ToString() + "\r\n" + e.StackTrace, EpToolException.ExceptionType.info);
            }
            return flag;
        }

        /// <summary>
        /// Returns the GetXSDCheckDesc method of QDPDFWriterDlg.QDCheck for the caller to invoke.
        /// It returns null when there is no '★', the assembly is null or the type is missing. A
        /// value with fewer than three segments still throws.
        /// </summary>
        public static MethodInfo GetXSDCheckDescMethod()
        {
            DataView TemplateDataView = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_ZtbFileVersion"].DefaultView;
            string TemplateCode = GlobalCache.Instance.CurTemplate.TemplateCode;

            string DllFileName = Convert.ToString(TemplateDataView[0]["DllFileName"]);
            if (DllFileName.Contains("★"))
            {
                if (DllFileName.Split('★').Length < 3)
                {
                    throw new Exception("模板配置异常！");
                }
                DllFileName = DllFileName.Split('★')[2];
            }
            else
            {
                return null;
            }

            string DllFileFullPath = Path.Combine(Path.Combine(Path.Combine(FileOpi.GetTemplateDir(), TemplateCode), GlobalCache.Instance.CurTemplate.TemplateGuid), DllFileName);

            Assembly a = Assembly.LoadFile(DllFileFullPath);
            if (a == null)
            {
                return null;
            }
            Type type = a.GetType("QDPDFWriterDlg.QDCheck");
            if (type == null)
            {
                return null;
            }
            return type.GetMethod("GetXSDCheckDesc");
        }

        /// <summary>
        /// Computes the bill assembly path with the same '★' index-2 rule as the methods above,
        /// without loading it. A value without '★' throws.
        /// </summary>
        public static string GetDllPath()
        {
            DataView TemplateDataView = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_ZtbFileVersion"].DefaultView;
            string TemplateCode = GlobalCache.Instance.CurTemplate.TemplateCode;

            string DllFileName = Convert.ToString(TemplateDataView[0]["DllFileName"]);
            if (DllFileName.Contains("★"))
            {
                if (DllFileName.Split('★').Length < 3)
                {
                    throw new Exception("模板配置异常！");
                }
                DllFileName = DllFileName.Split('★')[2];
            }
            else
            {
                throw new Exception("模板配置异常！");
            }
            return Path.Combine(Path.Combine(Path.Combine(FileOpi.GetTemplateDir(), TemplateCode), GlobalCache.Instance.CurTemplate.TemplateGuid), DllFileName);
        }

        /// <summary>
        /// Writes the first attachment with this AttachGuid to WorkDir\Temp\&lt;RowGuid&gt;.pdf. An
        /// existing file is not rewritten.
        /// </summary>
        public static void FileToTemp(String AttachGuid)
        {
            string tempPath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp";
            FileOpi.CreateDir(tempPath, false);
            DataView dv = (new DB_ZHGL_AttachInfo_YeWu()).Select("and AttachGuid = '" + AttachGuid + "'");
            if (dv.Count > 0)
            {
                if (dv[0]["Content"] != null)
                {
                    tempPath = tempPath + "\\" + dv[0]["RowGuid"].ToString() + ".pdf";
                    if (!File.Exists(tempPath))
                    {
                        // DBNull content becomes null through the as-cast. Null or zero-length
                        // content deletes every attachment row with this AttachGuid, and no file
                        // is written.
                        byte[] btFile = ((DataView)dv)[0]["Content"] as byte[];
                        if (btFile == null || btFile.Length == 0)
                        {
                            new DB_ZHGL_AttachInfo_YeWu().Delete("and AttachGuid = '" + AttachGuid + "'");
                            return;
                        }
                        File.WriteAllBytes(tempPath, btFile);
                    }
                }
            }
        }

     

        //附件写入临时目录
        public static void FileToTemp2(String RowGuid)
        {
            string tempPath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp";
            FileOpi.CreateDir(tempPath, false);
            DataView dv = (new DB_ZHGL_AttachInfo_YeWu()).Select("and RowGuid = '" + RowGuid + "'");
            if (dv.Count > 0)
            {
                if (dv[0]["Content"] != null)
                {
                    tempPath = tempPath + "\\" + dv[0]["RowGuid"].ToString() + ".pdf";
                    if (!File.Exists(tempPath))
                    {
                        byte[] btFile = ((DataView)dv)[0]["Content"] as byte[];
                        if (btFile == null || btFile.Length == 0)
                        { 
                            new DB_ZHGL_AttachInfo_YeWu().Delete("and RowGuid = '" + RowGuid + "'");
                            return;
                        }
                        File.WriteAllBytes(tempPath, btFile);
                    }
                }
            }
        }

        /// <summary>
        /// 写文件到数据库
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <param name="clientType"></param>
        /// <param name="clientGuid"></param>
        /// <param name="contentType"></param>
        /// <param name="rowGuid"></param>
        /// <param name="fileName"></param>
        /// <param name="delete"></param>
        /// <returns></returns>
        public bool FileToDB(string path, string clientType, string clientGuid, string contentType, string rowGuid, string fileName, bool delete)
        {
            bool state = true;
            ZHGL_AttachInfo_YeWu mod = new ZHGL_AttachInfo_YeWu();
            mod.RowGuid = rowGuid;
            mod.AttachGuid = rowGuid;
            mod.Attach_ConnectionStringName = "";
            mod.UploadUserGuid = "";
            mod.ContentType = contentType;
            mod.UploadUserDisplayName = "";
            mod.UploadDateTime = DateTime.Now.ToString();
            mod.AttachFileName = fileName;
            mod.ClientGuid = clientGuid;
            mod.ClientType = clientType;
            mod.AuditStatus = "";
            mod.UploadDWName = "";
            mod.UploadDWGuid = "";
            mod.PartType = "";
            mod.IsQianZhang = "";

            byte[] bt = null;

            if (File.Exists(path))
            {
                bt = File.ReadAllBytes(path);
            }
            else
            {
                state = false;
                throw new EpToolException("文件转化失败!", EpToolException.ExceptionType.info);
            }

            mod.AttachLength = bt.Length;

            mod.Content = bt;

            //任何主键都使用GetAutoRowGuid管理，以保证与中间库的数据一致(增量)性
            new DB_ZHGL_AttachInfo_YeWu().Delete("and RowGuid='" + rowGuid + "' ");

            // The delete above and this add run as two separate calls. The new row reuses rowGuid
            // as both RowGuid and AttachGuid.
            new DB_ZHGL_AttachInfo_YeWu().Add(mod);

            return state;
        }

        #region 答疑内容放到招标文件投标人资质要求部分

        /// <summary>
        /// Finds the menu entry whose URL contains "RedirectByRQ.aspx?" and whose name contains
        /// "投标人须知" or "投标须知"; a later match overwrites an earlier one. The saved form XML for that
        /// module is then patched. Its value attributes are updated from forSZ extension data,
        /// evaluation items and the opening method, and the form is written back only when its hash
        /// changed. Any exception is logged and swallowed.
        /// </summary>
        public static void Checkzbr_zzyq(String ClientGuid)
        {
            try
            {
                string moduleCode = "";
                string tempPath = Application.StartupPath + "\\FileViewTemp";
                DataView dv2 = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_MenuManage"].DefaultView;
                foreach (DataRowView drv in ((DataView)dv2))
                {
                    string sUrl = drv["ModuleUrl"].ToString();
                    string modelName = drv["ModuleName"].ToString();
                    if (sUrl.Contains("RedirectByRQ.aspx?"))
                    {
                        if (modelName.Contains("投标人须知"))
                        {
                            moduleCode = drv["ModuleCode"].ToString();
                        }
                        if (modelName.Contains("投标须知"))
                        {
                            moduleCode = drv["ModuleCode"].ToString();
                        }
                    }
                }
                if (!string.IsNullOrEmpty(moduleCode))
                {
                    string zzyqID = "";
                    string kbfsID = "";
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    DB_ZHGL_AttachInfo_YeWu db = new DB_ZHGL_AttachInfo_YeWu();
                    // When no form has been saved for this module, btContent is null and nothing
                    // below is patched or saved.
                    byte[] btContent = db.GetContentByClientGuidClientType(ClientGuid, moduleCode);
                    // An empty result, from missing template XML or an early failure there, ends
                    // the method without changes.
                    dic = GetzzyqID(ClientGuid);
                    if (dic.Count == 0)
                    {
                        return;
                    }
                    foreach (KeyValuePair<string, string> kvp in dic)
                    {
                        if (kvp.Key.Equals("zzyqID"))
                        {
                            zzyqID = kvp.Value;
                        }
                        else if (kvp.Key.Equals("kbfsID"))
                        {
                            kbfsID = kvp.Value;
                        }
                    }
                    if (btContent != null)
                    {
                        XmlDocument tmpDoc = new XmlDocument();
                        tmpDoc.Load(new MemoryStream(btContent));

                        BrivoFen.Bizlogic.Common.DirectoryOpi.Exists(tempPath, true);
                        tempPath = tempPath + "\\" + Guid.NewGuid().ToString() + ".xml";
                        if (File.Exists(tempPath))
                        {
                            File.Delete(tempPath);
                        }
                        DataView dvEX = new DBHelper().Query_Table("select KeyName,KeyValue from BiaoDuanInfoEx where ExternVal = 'forSZ'").DefaultView;
                        // Each entry's value is an element id. When a forSZ extension row has the
                        // same KeyName and a different KeyValue, that KeyValue is copied into the
                        // element. The zzyqID and kbfsID entries take part too, matching only if
                        // such a KeyName exists.
                        foreach (KeyValuePair<string, string> kvp in dic)
                        {
                            dvEX.RowFilter = "KeyName='" + kvp.Key + "'";
                            XmlNode n = tmpDoc.SelectSingleNode("/elements/element[@id='" + kvp.Value + "']");
                            if (n != null)
                            {
                                string val = n.Attributes["value"].Value;
                                if (dvEX.Count > 0)
                                {
                                    if (dvEX[0]["KeyValue"] != null)
                                    {
                                        if (!dvEX[0]["KeyValue"].ToString().Equals(val))
                                        {
                                            n.Attributes["value"].Value = dvEX[0]["KeyValue"].ToString();
                                        }
                                    }
                                }


                            }
                        }
                        // The save below sits inside this block. Changes from the loop above are
                        // written only when at least one of the two ids is non-empty.
                        if ((!string.IsNullOrEmpty(zzyqID)) || (!string.IsNullOrEmpty(kbfsID)))
                        {
                            XmlNode nzzyq = tmpDoc.SelectSingleNode("/elements/element[@id='" + zzyqID + "']");
                            XmlNode nkbfs = tmpDoc.SelectSingleNode("/elements/element[@id='" + kbfsID + "']");

                            if (nzzyq != null)
                            {
                                string val = nzzyq.Attributes["value"].Value;
                                // Type-5 evaluation items are sorted by XH as a number, since XH-0
                                // forces numeric order. Two rows give "1.A：x\r\n2.B：y\r\n", which
                                // is compared with the element's current value.
                                DataView dv3 = new DB_PingBiao_PFD().GetList("PFDType =5 and ClientGuid = '" + ClientGuid + "' order by (XH-0) asc").Tables[0].DefaultView;
                                string pfdnames = "";
                                for (int i = 0; i < dv3.Count; i++)
                                {
                                    pfdnames = pfdnames + (i + 1).ToString() + "." + dv3[i]["PFDName"].ToString() + "：" + dv3[i]["PFDRemark"].ToString() + "\r\n";
                                }

                                if (!val.Equals(pfdnames))
                                {
                                    // When CheckFB is true, an empty item list leaves the value
                                    // untouched. Otherwise the value is overwritten even with "".
                                    if (new QUAROVOExpandMenthod().CheckFB())
                                    {
                                        if (!string.IsNullOrEmpty(pfdnames))
                                        {
                                            nzzyq.Attributes["value"].Value = pfdnames;
                                        }
                                    }
                                    else
                                    {
                                        nzzyq.Attributes["value"].Value = pfdnames;
                                    }
                                }
                            }
                            if (nkbfs != null)
                            {
                                // The opening-method text is filled only when the element is
                                // empty. Method codes outside the six listed leave kbfs "" and the
                                // value empty.
                                if (string.IsNullOrEmpty(nkbfs.Attributes["value"].Value))
                                {
                                    var sPingbiaoBF = new DBHelper().Query("select * from PingBiao_Parameter where ClientGuid='" + ClientGuid + "'").Tables[0].DefaultView;
                                    string kbfs = "";
                                    if (sPingbiaoBF.Count > 0)
                                    {
                                        if (sPingbiaoBF.Count > 0)
                                        {
                                            var bf = sPingbiaoBF[0]["PingBiaoBF"].ToString();
                                            switch (bf)
                                            {
                                                case "ZHPGF_SZ":
                                                case "ZDTBJF_SZ":
                                                case "ZGTBJF_SZ":
                                                    kbfs = "0";
                                                    break;
                                                case "SXFZHPGF_SZ":
                                                case "SXFZDTBJF_SZ":
                                                case "SXFZGTBJF_SZ":
                                                    kbfs = "1";
                                                    break;
                                                default:
                                                    break;
                                            }
                                        }
                                    }
                                    if (kbfs == "1")
                                    {
                                        var strtemp = "采用双信封开标方式，第一信封（商务文件和技术文件）先开标；第一信封评审完成后，第二信封（报价文件）开标。";
                                        nkbfs.Attributes["value"].Value = strtemp;
                                    }
                                    else if (kbfs == "0")
                                    {
                                        var strtemp = "采用单信封开标方式，投标报价文件、商务文件和技术文件同时开标。";
                                        nkbfs.Attributes["value"].Value = strtemp;
                                    }
                                }
                            }
                            tmpDoc.Save(tempPath);
                            byte[] zzyqByte = File.ReadAllBytes(tempPath);
                            ZHGL_AttachInfo_YeWu model = new ZHGL_AttachInfo_YeWu();

                            string wheres = " and ClientGuid='" + ClientGuid + "' and ClientType='" + moduleCode + "' ";
                            // Only an existing attachment row is updated; when none exists,
                            // nothing is inserted. Each update gets a new RowGuid and AttachGuid.
                            if (db.Select(wheres).Count > 0)
                            {
                                byte[] btFile = db.GetContentByClientGuidClientType(ClientGuid, moduleCode);
                                if (!CheckIsSameByHash(zzyqByte, btFile))
                                {
                                    model.Content = zzyqByte;
                                    model.RowGuid = Guid.NewGuid().ToString();
                                    model.AttachGuid = model.RowGuid;
                                    model.AttachLength = zzyqByte.Length;
                                    model.ClientType = moduleCode;
                                    model.ClientGuid = ClientGuid;
                                    db.Update(model, wheres);
                                }
                            }
                        }

                    }
                }

            }
            catch (Exception ex)
            {
                GlobalCache.Instance.Log.Info("投标人资质要求设置出错：" + ex);
            }
        }
        /// <summary>
        /// 获取答疑招标人资质要求（资质要求）Id
        /// </summary>
        /// <param name="ClientGuid">标段标识</param>
        /// <returns></returns>
        private static Dictionary<string, string> GetzzyqID(String ClientGuid)
        {
            // Parses the template's DSContent XML and maps element ids to keys: one entry per
            // forSZ extension key, plus zzyqID and kbfsID. It returns an empty dictionary when the
            // XML is missing. If an exception occurs, it returns what was added so far, without
            // those two keys.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            string zzyqID = "";
            string kbfsID = "";
            try
            {
                var sPingbiaoBF = new DBHelper().Query("select * from PingBiao_Parameter where ClientGuid='" + ClientGuid + "'").Tables[0].DefaultView;

                // The first ZhengWenContent row is required; an empty table throws and lands in
                // the outer catch.
                byte[] btContent = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZhengWenContent"].DefaultView[0]["DSContent"] as byte[];
                if (btContent == null || btContent.Length == 0)
                {
                    return dic;
                }
                XmlDocument tmpDoc = new XmlDocument();
                tmpDoc.Load(new MemoryStream(btContent));
                string sKey = "";
                DataView dvEX = new DBHelper().Query_Table("select KeyName,KeyValue from BiaoDuanInfoEx where ExternVal = 'forSZ'").DefaultView;
                if (dvEX.Count > 0)
                {
                    // For each forSZ key, the first root-level Control whose Mark equals the key,
                    // ignoring case, maps it to "ctl00_ContentPlaceHolder1_EB" + id. An id "12"
                    // gives "ctl00_ContentPlaceHolder1_EB12".
                    foreach (DataRowView dv in dvEX)
                    {
                        sKey = dv["KeyName"].ToString();
                        string sValue = dv["KeyValue"].ToString();
                        foreach (XmlNode xNode in tmpDoc.ChildNodes[0])
                        {
                            if (xNode.Name == "Control")
                            {
                                // Controls whose sysTableName is "□", or that have no Mark, are
                                // skipped. A Control without sysTableName throws, which ends the
                                // method through the outer catch.
                                if (!(xNode.Attributes["sysTableName"].Value.ToLower() == "□") && xNode.Attributes["Mark"] != null)
                                {
                                    try
                                    {
                                        if (xNode.Name == "Control")
                                        {
                                            if (xNode.Attributes["Mark"].Value.ToLower() == sKey.ToLower() && !dic.ContainsKey(sKey))
                                            {
                                                dic.Add(sKey, "ctl00_ContentPlaceHolder1_EB" + xNode.Attributes["id"].Value);
                                            }
                                        }
                                    }
                                    catch (Exception ex4)
                                    {
                                        string iid = xNode.Attributes["sysTableName"].Value.ToLower();
                                        string idd = xNode.Attributes["id"].Value.ToLower();
                                        AlvorioWinLib.Common.MsgBox.ShowError(iid + idd + ex4);
                                    }
                                }
                            }
                        }
                    }
                }
                // Second pass over the same nodes. Any of the four qualification marks sets
                // zzyqID, and a later matching node overwrites an earlier one. "zbr_kbfs" is
                // matched case-sensitively and only when the section has evaluation parameters.
                foreach (XmlNode xNode in tmpDoc.ChildNodes[0])
                {
                    if (xNode.Name == "Control")
                    {
                        if (!(xNode.Attributes["sysTableName"].Value.ToLower() == "□") && xNode.Attributes["Mark"] != null)
                        {
                            if (xNode.Name == "Control" && xNode.Attributes["Mark"].Value.ToLower() == "zbr_zzyq".ToLower())
                            {
                                zzyqID = "ctl00_ContentPlaceHolder1_EB" + xNode.Attributes["id"].Value;
                            }
                            else if (xNode.Name == "Control" && xNode.Attributes["Mark"].Value.ToLower() == "zbdl_zzyq".ToLower())
                            {
                                zzyqID = "ctl00_ContentPlaceHolder1_EB" + xNode.Attributes["id"].Value;
                            }
                            else if (xNode.Name == "Control" && xNode.Attributes["Mark"].Value.ToLower() == "zbdl_zgyq".ToLower())
                            {
                                zzyqID = "ctl00_ContentPlaceHolder1_EB" + xNode.Attributes["id"].Value;
                            }
                            if (xNode.Name == "Control" && xNode.Attributes["Mark"].Value.ToLower() == "ylx_zigetiaojiao".ToLower())
                            {
                                zzyqID = "ctl00_ContentPlaceHolder1_EB" + xNode.Attributes["id"].Value;
                            }
                            if (xNode.Name == "Control" && xNode.Attributes["Mark"].Value.Equals("zbr_kbfs") && sPingbiaoBF.Count > 0)
                            {
                                kbfsID = "ctl00_ContentPlaceHolder1_EB" + xNode.Attributes["id"].Value;
                            }
                        }
                    }
                }
                // Both keys are added whenever this point is reached, possibly with "" values, so
                // Checkzbr_zzyq finds a non-empty dictionary.
                dic.Add("zzyqID", zzyqID);
                dic.Add("kbfsID", kbfsID);
            }
            catch (Exception er)
            {
                zzyqID = "";
                kbfsID = "";
                GlobalCache.Instance.Log.Info("获取投标人资质要求id或者开标方式id出错：" + er);
            }
            return dic;
        }

        #endregion


        #region 组装子标段报价

        /// <summary>
        /// Builds the sub-section price table from the section's ZiBiaoDuanInfo.xml, or from the
        /// sample copy under StartupPath\jsbpfdMB. A sample is rejected when its biaoduanno node is
        /// present and differs from the current BiaoDuanNo. A missing or rejected file returns an
        /// empty table with no columns, and errors are logged with the partial table returned.
        /// </summary>
        public static DataTable ZiBiaoDuandt()
        {
            string filename = GlobalCache.Instance.CurBiaoDuan.TemplateSavaPath + "ZiBiaoDuanInfo\\ZiBiaoDuanInfo.xml";
            DataTable dt = new DataTable("ZiBiaoDuanInfo");
            try
            {
                bool isMB = false;
                if (!File.Exists(filename))
                {
                    filename = Application.StartupPath + "\\jsbpfdMB\\ZiBiaoDuanInfo.xml"; //查看范本
                    isMB = true;
                }
                if (!File.Exists(filename))
                {
                    return dt;
                }

                XmlDocument doc = new XmlDocument();
                doc.Load(filename);

                if (isMB)  //范本文件夹中的标段编号与当前编辑的标段编号对不上
                {
                    XmlNode node = doc.SelectSingleNode("/BiaoDuanList/biaoduanno");
                    if (node != null)
                    {
                        // Returns before any columns are added, so callers must handle a table
                        // with no columns.
                        if (!node.InnerText.Equals(GlobalCache.Instance.CurBiaoDuan.BiaoDuanNo))
                            return dt;
                    }
                }

                dt.Columns.Add("XH", typeof(string));
                dt.Columns.Add("ZiBiaoDuanName", typeof(string));
                dt.Columns.Add("BiaoName", typeof(string));
                dt.Columns.Add("BiaoDiscription", typeof(string));
                dt.Columns.Add("Num", typeof(string));
                dt.Columns.Add("Unit", typeof(string));
                dt.Columns.Add("UnitPrice", typeof(string));   //投标单价
                dt.Columns.Add("TotalPrice", typeof(string));   //投标总价  
                dt.Columns.Add("Summation", typeof(string));//小计
                dt.Columns.Add("departureplace", typeof(string));   //配送地点 
                dt.Columns.Add("destination", typeof(string));   //目的地
                int iXh = 0;
                // Each group pairs with every item that has the same groupguid. Items in no group
                // are left out, and the scan costs groups × items comparisons.
                foreach (XmlNode zibdXNode in doc.SelectNodes("/BiaoDuanList/ItemEntryGroupList/ItemEntryGroup"))
                {
                    foreach (XmlNode bdAXmlNode in doc.SelectNodes("/BiaoDuanList/ItemEntryList/ItemEntry"))
                    {
                        if (BSTool.GetNodeValue(zibdXNode, "groupguid").Equals(BSTool.GetNodeValue(bdAXmlNode, "groupguid")))
                        {
                            DataRow dr = dt.NewRow();
                            // XH counts groups, not rows, so every item in a group shares a
                            // number: two items in the first group both get XH 1.
                            dr["XH"] = iXh + 1;
                            dr["ZiBiaoDuanName"] = BSTool.GetNodeValue(zibdXNode, "groupname");
                            dr["BiaoName"] = BSTool.GetNodeValue(bdAXmlNode, "materielname");
                            dr["BiaoDiscription"] = BSTool.GetNodeValue(bdAXmlNode, "materieldescription");
                            dr["Num"] = BSTool.GetNodeValue(bdAXmlNode, "materienumber");
                            dr["Unit"] = BSTool.GetNodeValue(bdAXmlNode, "units");
                            // The price and subtotal columns are left blank.
                            dr["UnitPrice"] = "";
                            dr["TotalPrice"] = "";
                            dr["Summation"] = "";
                            dr["departureplace"] = BSTool.GetNodeValue(bdAXmlNode, "departureplace");
                            dr["destination"] = BSTool.GetNodeValue(bdAXmlNode, "destination");
                            dt.Rows.Add(dr);
                        }
                    }
                    iXh++;
                }
            }
            catch (Exception ex)
            {
                GlobalCache.Instance.Log.Info("获取子标段报价失败：" + ex);
            }
            return dt;
        }

        /// <summary>
        /// Returns the InnerText of the first direct child whose name matches, ignoring case. It
        /// returns "" for a null node or when no child matches; deeper descendants are not
        /// searched.
        /// </summary>
        public static string GetNodeValue(XmlNode node, string NodeName)
        {
            if (node == null)
            {
                return "";
            }
            foreach (XmlNode xNode in node.ChildNodes)
            {
                if (xNode.Name.ToLower().Equals(NodeName.ToLower()))
                {
                    return xNode.InnerText;
                }
            }
            return "";

        }

        #endregion

        #region 综评法需求
        /// <summary>
        /// 获取资格预审的模板供应商入围类型表格
        /// </summary>
        public static DataTable GetSupplierTable()
        {
            DataTable dt = new DataTable("zdtbsx");
            dt.Columns.Add("ylx_zdtbsx", typeof(string));
            var strtemp = new BiaoDuanInfoEx().GetExValue("ylx_zdtbsx");
            DataRow dr = dt.NewRow();
            dr["ylx_zdtbsx"] = strtemp;
            dt.Rows.Add(dr);
            return dt;
        }
        //获取技术标打分方式表
        public static DataTable GetTechPingFenMethod(string ClientGuid)
        {
            DataTable dt = new DataTable("ylx_TechPingFenMethod");
            dt.Columns.Add("ylx_TechPingFenMethod", typeof(string));
            var strtemp = new BiaoDuanInfoEx().GetExValue("ylx_TechPingFenMethod");
            DataRow dr = dt.NewRow();
            dr["ylx_TechPingFenMethod"] = strtemp;
            dt.Rows.Add(dr);
            return dt;
        }

        #endregion
    }
}
