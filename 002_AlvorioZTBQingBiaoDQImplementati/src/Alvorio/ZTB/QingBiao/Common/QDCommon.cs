/*
 * Implements the shared bill-of-quantities (清单) operations of QDBase: XSD validation, XML-to-PDF
 * conversion, signature checks, version detection, file-filter choice and display of 清标 results.
 * Most operations branch on context.QDHandAreaPath. When it is set, the work goes to
 * ZtbQingBiaoProxy, and any ErrorInfo it returns is logged and rethrown. Otherwise the work runs
 * in-process, often by loading external assemblies and calling their types through reflection.
 * Settings come from ComFunction configuration lookups and AlvoRioQD.GetProjectInfor().
 * GetQDVersion writes the detected versions and the decrypted 招标 path back into context through
 * SetQDContext.
 */
using Alvorio.Data;
using AlvorioXSDCheck;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace Alvorio.ZTB.QingBiao.Common
{
    /// <summary>
    /// The class is abstract, so concrete area classes derive from it and inherit these overrides.
    /// Shared state is read from the inherited context and from AlvoRioQD.context.
    /// </summary>
    abstract class QDCommon : Common.QDBase
    {
        /// <summary>
        /// XSD检查
        /// </summary>
        public override string CheckQDXML(string AreaName, string XmlFilePath, string clsDiQu, string clsProjectType, string clsBiaoDuanType, string strUseZBTempCode)
        {
            // A non-empty QDHandAreaPath sends validation to the proxy, and its Message is
            // returned directly. The other branch runs FileXSDCheck locally and formats the error
            // list itself.
            if (!string.IsNullOrEmpty(context.QDHandAreaPath))
            {
                // The custom node name from the 清单 hash table is stored in context before use.
                // When it is empty, the proxy is told to check against "Default".
                context.CustomNode = this.GetNodeByQDHashTable("QingBiao.CustomNode");
                var proxy = new ZtbQingBiaoProxy();
                QingBiaoInfo info;
                if (string.IsNullOrEmpty(context.CustomNode))
                {
                    info = proxy.CheckQDXSD(context.QDHandAreaPath, XmlFilePath, "Default");
                }
                else
                {
                    info = proxy.CheckQDXSD(context.QDHandAreaPath, XmlFilePath, context.CustomNode);
                }
                // Any ErrorInfo from the proxy counts as a failure. It is logged and raised as an
                // exception rather than returned, so callers only see Message on success.
                if (!string.IsNullOrEmpty(info.ErrorInfo))
                {
                    Golobal.Log.Error(info.ErrorInfo);
                    throw new Exception(info.ErrorInfo);
                }
                return info.Message;
            }
            else
            {
                string errInfo;
                // BiaoDuanTypeReset has the form projectType:biaoDuanType. When the first part
                // equals clsProjectType, the second part replaces clsBiaoDuanType for this check
                // only. For example, "A:B" with project type "A" validates as biao duan type "B".
                if (!string.IsNullOrEmpty(context.BiaoDuanTypeReset))
                {
                    string[] spArr = context.BiaoDuanTypeReset.Split(':');
                    if (spArr[0] == clsProjectType)
                    {
                        clsBiaoDuanType = spArr[1];
                    }
                }
                // The checker fills errInfo. It is used only as the heading of the returned text
                // when at least one error exists.
                List<String> lstXSDError = new FileXSDCheck().CheckXSDFile(XmlFilePath, clsDiQu, clsProjectType, clsBiaoDuanType, "", strUseZBTempCode, "", "", "", out errInfo);
                // The description method is resolved once per call, before the loop. It may be
                // null, in which case the raw messages are kept.
                MethodInfo methodThreeParam = GetXSDCheckDescMethod(AreaName);

                string result = "";
                foreach (var item in lstXSDError)
                {
                    var xsdError = item;
                    // GetXSDCheckDesc is invoked with a null target, "C#" and the raw message, and
                    // the string form of its result replaces the message.
                    if (methodThreeParam != null)
                        xsdError = methodThreeParam.Invoke(null, new Object[] { "C#", xsdError }).ToString();
                    result += xsdError + "\r\n";
                }
                // An empty result means the file passed. Otherwise the lines, each ending in CRLF,
                // are prefixed by errInfo and a hint telling the user to copy the text and search
                // for it.
                if (result != "")
                    result = errInfo + " (可复制错误内容(ctrl+c)在百度(ctrl+v)搜索解决方法)：\r\n" + result;
                return result;
            }
        }
        public override string CheckQDXML(string AreaName, string XmlFilePath)
        {
            // Convenience overload: the check area comes from AlvoRioQD.context.XSDCheckArea, and
            // the project type, biao duan type and template code come from the current project
            // info.
            return CheckQDXML(AreaName, XmlFilePath, AlvoRioQD.context.XSDCheckArea, AlvoRioQD.GetProjectInfor().XMType, AlvoRioQD.GetProjectInfor().BiaoDuanType, AlvoRioQD.GetProjectInfor().UseZBTempCode);
        }
        public MethodInfo GetXSDCheckDescMethod(string AreaName)
        {
            // The default candidate is <StartupPath>\<AreaName>.dll. Each later candidate is tried
            // only while the previous one does not exist, so the first existing file in the order
            // below wins.
            string path = System.Windows.Forms.Application.StartupPath + "\\" + AreaName + ".dll";
            // Mock mode uses the same search order, rooted at TBContext.BinPathQD instead of the
            // start-up folder: AreaName.dll, then AreaName\<project area>\XSDCheck.dll, then
            // AreaName\<XSDCheckArea>\XSDCheck.dll, then AreaName\XSDCheck.dll, and finally
            // XSDCheck.dll in the root.
            if (TBContext.IsMockQD)
            {
                path = TBContext.BinPathQD + "\\" + AreaName + ".dll";
                if (!System.IO.File.Exists(path))
                {
                    path = TBContext.BinPathQD + "\\" + AreaName + "\\" + AlvoRioQD.GetProjectInfor().AreaName + "\\XSDCheck.dll";
                }
                if (!System.IO.File.Exists(path))
                {
                    path = TBContext.BinPathQD + "\\" + AreaName + "\\" + AlvoRioQD.context.XSDCheckArea + "\\XSDCheck.dll";
                }
                if (!System.IO.File.Exists(path))
                {
                    path = TBContext.BinPathQD + "\\" + AreaName + "\\XSDCheck.dll";
                }
                if (!System.IO.File.Exists(path))
                {
                    path = TBContext.BinPathQD + "\\XSDCheck.dll";
                }
            }
            else
            {
                // This is the same fallback chain, rooted at the start-up folder. For example,
                // with AreaName "X" and no X.dll, X\<project area>\XSDCheck.dll is tried next.
                if (!System.IO.File.Exists(path))
                {
                    path = System.Windows.Forms.Application.StartupPath + "\\" + AreaName + "\\" + AlvoRioQD.GetProjectInfor().AreaName + "\\XSDCheck.dll";
                }
                if (!System.IO.File.Exists(path))
                {
                    path = System.Windows.Forms.Application.StartupPath + "\\" + AreaName + "\\" + AlvoRioQD.context.XSDCheckArea + "\\XSDCheck.dll";
                }
                if (!System.IO.File.Exists(path))
                {
                    path = System.Windows.Forms.Application.StartupPath + "\\" + AreaName + "\\XSDCheck.dll";
                }
                if (!System.IO.File.Exists(path))
                {
                    path = System.Windows.Forms.Application.StartupPath + "\\XSDCheck.dll";
                }
            }

            // Returns null when no description DLL is found or it lacks the XSDCheckDlg type, so
            // callers then pass raw XSD messages through unchanged.
            Assembly asm = System.IO.File.Exists(path) ? Assembly.LoadFile(path) : null;
            if (asm == null)
                return null;
            // The type is looked up by its full name. A DLL that exists but lacks this type yields
            // null, the same as a missing file.
            Type tp = asm.GetType("Alvorio.ZTB.QingBiao.XSDCheck.XSDCheckDlg");
            if (tp == null)
                return null;
            // The method is found by name alone. CheckQDXML calls it with two arguments, so it
            // must accept two strings.
            return tp.GetMethod("GetXSDCheckDesc");
        }
        /// <summary>
        /// XmlToPDF
        /// </summary>
        public override void ConvertXML2PDF(object obj, System.Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            // With a hand area path, the proxy performs the conversion and also receives
            // XSDCheckArea, "C#" and 12000 as arguments. obj and tp are only used by the
            // reflective branch.
            if (!string.IsNullOrEmpty(context.QDHandAreaPath))
            {
                var proxy = new ZtbQingBiaoProxy();
                var info = proxy.ConvertQDPDF(context.QDHandAreaPath, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, context.XSDCheckArea, "C#", "", 12000);
                if (!string.IsNullOrEmpty(info.ErrorInfo))
                {
                    Golobal.Log.Error(info.ErrorInfo);
                    throw new Exception(info.ErrorInfo);
                }
            }
            else
            {
                System.Reflection.MethodInfo m;
                // An overload of StartUp taking eight strings is preferred, so that project type,
                // biao duan type and area reach the converter. tp must be the type of obj for
                // Invoke to succeed.
                m = tp.GetMethod("StartUp", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
                if (m != null)
                {
                    m.Invoke(obj, new object[] { "C#", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName });
                }
                else
                {
                    // This is the fallback for converters without the eight-string overload.
                    // StartUp is found by name and called with only the first five values.
                    m = tp.GetMethod("StartUp");
                    m.Invoke(obj, new object[] { "C#", XMLPath, SMPDFFile, CoverPDFFile, OutPDF });
                }
            }
        }
        public override void ConvertXML2PDF(object obj, System.Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string[] ExtFile = null)
        {
            // The three type arguments are filled from the current project info, using its
            // AreaName rather than an XSD check area.
            ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, AlvoRioQD.GetProjectInfor().XMType, AlvoRioQD.GetProjectInfor().BiaoDuanType, AlvoRioQD.GetProjectInfor().AreaName, ExtFile);
        }
        /// <summary>
        /// 进度条
        /// </summary>
        internal void ImportProgressBar(string stepName, int percent, string stepUserTime)
        {
            // The callback is a field shared with the base class. With none registered, the call
            // does nothing, so reporting is optional for callers.
            if (importProcess != null)
            {
                importProcess(stepName, percent, stepUserTime);
            }
        }
        /// <summary>
        /// Same pattern for the 清标 progress callback, which also carries the unit and unit-project
        /// names and an integer progress value.
        /// </summary>
        internal void QingBiaoProgressBar(string StepName, string DWName, string DWGCName, int process)
        {
            if (qbProcess != null)
            {
                qbProcess(StepName, DWName, DWGCName, process);
            }
        }

        /// <summary>
        /// 电签检测
        /// </summary>
        public override void CallQDCheck(string PDFWriterDllPath, string QBDllPath, DbConnection conn, Database db, string ZBQDXML, string TBQDXML, string BDQDXML, string DQInfo)
        {
            // In the hand-area branch, the open connection is closed first and the proxy performs
            // the check from the 招标 and 投标 XML files, with TemplateTmpPath plus a backslash as its
            // temp folder. The in-process branch runs up to four reflective stages, each given the
            // same db and conn.
            if (!string.IsNullOrEmpty(context.QDHandAreaPath))
            {
                conn.Close();
                string tempPath = context.TemplateTmpPath + "\\";
                var proxy = new ZtbQingBiaoProxy();
                var info = proxy.DoQingBiao(context.QDHandAreaPath, ZBQDXML, TBQDXML, tempPath, "");
                if (!string.IsNullOrEmpty(info.ErrorInfo))
                {
                    Golobal.Log.Error(info.ErrorInfo);
                    throw new Exception(info.ErrorInfo);
                }
            }
            else
            {
                // TBQDXML is replaced by the path that ComFunction.GetEconTBFile returns. That
                // path is what the byte-array and stream reads below open.
                TBQDXML = ComFunction.GetEconTBFile(TBQDXML);
                Assembly asm = Assembly.LoadFile(PDFWriterDllPath);
                Type tp = asm.GetType("Alvorio.PDFWriter.TextPDF.PdfConvertSignForHT");
                object obj = System.Activator.CreateInstance(tp);
                // LOGEVENT is wired to this object's non-public instance method LogConvert, which
                // is found on the runtime type by reflection. CreateDelegate requires its
                // signature to match the event's handler type, otherwise it throws before any
                // check runs.
                EventInfo eventInfo = tp.GetEvent("LOGEVENT");
                MethodInfo methodInfo = this.GetType().GetMethod("LogConvert", BindingFlags.NonPublic | BindingFlags.Instance);
                Delegate handler = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, methodInfo);
                eventInfo.AddEventHandler(obj, handler);

                // DQInfo is set on the instance first. PutQDDataInDbFromSLZBDQ then runs with
                // "Default" and "C2_1", and only after it does startSignCheck run for the same
                // code.
                tp.GetProperty("DQInfo").SetValue(obj, DQInfo, null);
                MethodInfo m = tp.GetMethod("PutQDDataInDbFromSLZBDQ", new Type[] { typeof(string), typeof(string), typeof(Database), typeof(DbConnection) });
                m.Invoke(obj, new object[] { "Default", "C2_1", db, conn });
                // The byte-array overload is tried first. If it does not exist, GetMethod returns
                // null and the Invoke throws. The catch then retries with the Stream overload,
                // reading the same file through a FileStream that is disposed after the call. Any
                // failure inside the byte-array call also leads to this retry.
                try
                {
                    m = tp.GetMethod("startSignCheck", new Type[] { typeof(string), typeof(string), typeof(string), typeof(byte[]), typeof(Database), typeof(DbConnection), typeof(string), typeof(string) });
                    m.Invoke(obj, new object[] { "Default", "C2_1", "C2_1", System.IO.File.ReadAllBytes(TBQDXML), db, conn, AlvoRioQD.GetProjectInfor().XMType, AlvoRioQD.GetProjectInfor().BiaoDuanType });
                }
                catch
                {
                    m = tp.GetMethod("startSignCheck", new Type[] { typeof(string), typeof(string), typeof(string), typeof(Stream), typeof(Database), typeof(DbConnection), typeof(string), typeof(string) });
                    using (FileStream fs = new FileStream(TBQDXML, FileMode.Open))
                    {
                        m.Invoke(obj, new object[] { "Default", "C2_1", "C2_1", fs, db, conn, AlvoRioQD.GetProjectInfor().XMType, AlvoRioQD.GetProjectInfor().BiaoDuanType });
                    }
                }
                // The "C4_6" pass runs only when a BDQDXML path is given. It repeats the DQInfo,
                // data and byte-array check steps on that file, with no Stream fallback.
                if (!string.IsNullOrEmpty(BDQDXML))
                {
                    tp.GetProperty("DQInfo").SetValue(obj, DQInfo, null);
                    m = tp.GetMethod("PutQDDataInDbFromSLZBDQ", new Type[] { typeof(string), typeof(string), typeof(Database), typeof(DbConnection) });
                    m.Invoke(obj, new object[] { "Default", "C4_6", db, conn });
                    m = tp.GetMethod("startSignCheck", new Type[] { typeof(string), typeof(string), typeof(string), typeof(byte[]), typeof(Database), typeof(DbConnection), typeof(string), typeof(string) });
                    m.Invoke(obj, new object[] { "Default", "C4_6", "C4_6", System.IO.File.ReadAllBytes(BDQDXML), db, conn, AlvoRioQD.GetProjectInfor().XMType, AlvoRioQD.GetProjectInfor().BiaoDuanType});
                }

                //exec zb check
                {
                    // A second type from the same PDFWriter assembly checks ZBQDXML. Its overloads
                    // take no table code, and it gets its own instance and LOGEVENT handler.
                    tp = asm.GetType("Alvorio.PDFWriter.TextPDF.PdfConvertSignForPRH");
                    obj = System.Activator.CreateInstance(tp);
                    eventInfo = tp.GetEvent("LOGEVENT");
                    methodInfo = this.GetType().GetMethod("LogConvert", BindingFlags.NonPublic | BindingFlags.Instance);
                    handler = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, methodInfo);
                    eventInfo.AddEventHandler(obj, handler);

                    tp.GetProperty("DQInfo").SetValue(obj, DQInfo, null);
                    m = tp.GetMethod("PutQDDataInDbFromSLZBDQ", new Type[] { typeof(string), typeof(Database), typeof(DbConnection) });
                    m.Invoke(obj, new object[] { "Default", db, conn });
                    m = tp.GetMethod("startSignCheck", new Type[] { typeof(string), typeof(byte[]), typeof(Database), typeof(DbConnection), typeof(string), typeof(string) });
                    m.Invoke(obj, new object[] { "Default", System.IO.File.ReadAllBytes(ZBQDXML), db, conn, AlvoRioQD.GetProjectInfor().XMType, AlvoRioQD.GetProjectInfor().BiaoDuanType});
                }

                // The final stage loads QBDllPath and runs QDPDFWriter. DQInfo and the project
                // type are passed as method arguments rather than through a property, and no file
                // bytes are read.
                asm = Assembly.LoadFile(QBDllPath);
                tp = asm.GetType("Alvorio.ZTB.QingBiao.QDPDFWriter");
                obj = System.Activator.CreateInstance(tp);
                EventInfo evAsm = tp.GetEvent("LOGEVENT");
                methodInfo = this.GetType().GetMethod("LogConvert", BindingFlags.NonPublic | BindingFlags.Instance);
                handler = Delegate.CreateDelegate(evAsm.EventHandlerType, this, methodInfo);
                evAsm.AddEventHandler(obj, handler);
                m = tp.GetMethod("PutQDDataInDbFrom", new Type[] { typeof(string), typeof(Database), typeof(DbConnection), typeof(string), typeof(string) });
                m.Invoke(obj, new object[] { "Default", db, conn, DQInfo, AlvoRioQD.GetProjectInfor().XMType });
                m = tp.GetMethod("startSignCheck", new Type[] { typeof(string), typeof(string), typeof(string), typeof(Database), typeof(DbConnection), typeof(string), typeof(string) });
                m.Invoke(obj, new object[] { "Default", "C2_1", "C2_1", db, conn, DQInfo, AlvoRioQD.GetProjectInfor().XMType });
            }
        }
        /// <summary>
        /// 电签导入投标书时生成电签表
        /// </summary>
        public override string GenDQTable(string dllPath, string qdPath, string XMType = "")
        {
            // GetEconGCInfo supplies a config string of the form element|fileAttr|projectAttr.
            // When it is empty, the table is produced by the external QDPDFWriterDlg instead.
            string area = ComFunction.GetEconGCInfo();
            if (string.IsNullOrEmpty(area))
            {
                return GenDQTableByQDPDFWriterDlg(dllPath, qdPath, XMType);
            }
            string jsons;
            string title;
            DataTable dt = new DataTable("table");
            dt.Columns.Add(new DataColumn("序号"));
            dt.Columns.Add(new DataColumn("文件名称"));
            dt.Columns.Add(new DataColumn("项目名称"));
            // strs[0] is the element to collect, and strs[1] and strs[2] are the attributes read
            // into 文件名称 and 项目名称. For example, with "Item|A|B", each <Item A="f" B="p"> adds a
            // row, and two such elements give 序号 "1" and "2".
            string[] strs = area.Split('|');
            XmlReader r = XmlReader.Create(qdPath);
            jsons = "qingbiao";
            title = "title";
            int j = 0;
            while (r.Read())
            {
                if (r.NodeType == XmlNodeType.Element && r.Name == strs[0])
                {
                    j++;
                    DataRow dr = dt.NewRow();
                    dr["序号"] = j.ToString();
                    dr["文件名称"] = r.GetAttribute(strs[1]);
                    dr["项目名称"] = r.GetAttribute(strs[2]);
                    dt.Rows.Add(dr);
                }
            }
            r.Close();
            // The result is three parts joined by "||": the fixed key "qingbiao", the fixed title
            // "title", and the DataTable serialized as JSON. An element missing an attribute
            // stores null in that cell.
            return jsons + "||" + title + "||" + JSONHelper.JsonSerializer(dt);
        }
        public string GenDQTableByQDPDFWriterDlg(string dllPath, string qdPath, string XMType = "")
        {
            Type t = Assembly.LoadFile(dllPath).GetType("Alvorio.TendeTool.QDPDFWriterDlg");
            object obj = System.Activator.CreateInstance(t);
            // GenDQTable2 is called with XMType first and qdPath second, the reverse of this
            // method's parameter order, and its result is returned as text.
            return t.GetMethod("GenDQTable2", new Type[] { typeof(string), typeof(string) }).Invoke(obj, new object[] { XMType, qdPath }).ToString();
        }
        /// <summary>
        /// 获取清单检查HashTable
        /// </summary>
        public override Dictionary<string, string[]> GetQDHashTable(string XMType, string BiaoDuanType, string ZBQDPath = "")
        {
            // Configured entries take precedence. If ComFunction returns any, they are returned as
            // they are and the built-in sets below are skipped.
            var outDic = ComFunction.GetQDHashTable();
            if (outDic.Count > 0)
                return outDic;

            // Without configuration, the entries depend on the project and biao duan type pair,
            // and each value is {element path or name, attribute}. Only the three pairs below, all
            // with BiaoDuanType equal to TBContext.设备, add entries; any other pair returns an
            // empty dictionary.
            if (XMType == TBContext.设备 && BiaoDuanType == TBContext.设备)
            {
                outDic.Add("TZAnten.ErrorXpath", new string[] { "/Root/表5-造价汇总/Tr/造价汇总[1]", "ID" });//高压设备接主变电量错误设备编号
                outDic.Add("TZAnten.CheckType35", new string[] { "/Root/表5-造价汇总/Tr/造价汇总[2]", "表格5_1" });//35kV 表格5_1
            }
            else if (XMType == TBContext.安装 && BiaoDuanType == TBContext.设备)
            {
                // Here the first element is the bare element name "File" rather than a path.
                outDic.Add("TZAnten.ErrorXpath", new string[] { "File", "ID" });//高压设备接主变电量错误设备编号
                outDic.Add("TZAnten.CheckType一次设备", new string[] { "File", "一次设备" });//一次设备
                outDic.Add("TZAnten.CheckType二次设备", new string[] { "File", "二次设备" });//二次设备
                outDic.Add("TZAnten.CheckType其他", new string[] { "File", "其他" });//其他
            }
            else if (XMType == TBContext.单位 && BiaoDuanType == TBContext.设备)
            {
                outDic.Add("TZAnten.ErrorXpath", new string[] { "/Root/表5-造价汇总/Tr/造价汇总[1]", "ID" });//高压设备接主变电量错误设备编号
                outDic.Add("TZAnten.CheckType一次设备", new string[] { "/Root/表5-造价汇总/Tr/造价汇总[1]", "一次设备" });//一次设备
                outDic.Add("TZAnten.CheckType二次设备", new string[] { "/Root/表5-造价汇总/Tr/造价汇总[1]", "二次设备" });//二次设备
                outDic.Add("TZAnten.CheckType电缆", new string[] { "/Root/表5-造价汇总/Tr/造价汇总[1]", "电缆" });//电缆
                outDic.Add("TZAnten.CheckType其他", new string[] { "/Root/表5-造价汇总/Tr/造价汇总[1]", "其他" });//其他
            }

            return outDic;
        }

        /// <summary>
        /// 获取清单检查HashTable
        /// </summary>
        public override Dictionary<string, string[]> GetQDHashTable(string ZBQDPath = "")
        {
            // Uses the current project's types and passes ZBQDPath through unchanged.
            return GetQDHashTable(AlvoRioQD.GetProjectInfor().XMType, AlvoRioQD.GetProjectInfor().BiaoDuanType, ZBQDPath);
        }

        /// <summary>
        /// 获取清单
        /// </summary>
        public override string GetEconTBFileFilter(string EconTBFileFilter, string XMType, string ZBQDPath = "")
        {
            // The order of precedence is: a configured filter, then the caller's filter when
            // IsCtrChooseFile is set, then a filter chosen by project type. TBContext.安装 selects
            // 投标设备清单文件过滤器, TBContext.单位 selects 投标安装清单文件过滤器, and any other type keeps the caller's
            // filter.
            string outQD = ComFunction.GetQDFilter();
            if (!string.IsNullOrEmpty(outQD))
            {
                return outQD;
            }
            if (AlvoRioQD.context.IsCtrChooseFile)
            {
                return EconTBFileFilter;
            }
            switch (XMType)
            {
                case TBContext.安装:
                    outQD = TBContext.投标设备清单文件过滤器;
                    break;
                case TBContext.单位:
                    outQD = TBContext.投标安装清单文件过滤器;
                    break;
                default:
                    outQD = EconTBFileFilter;
                    break;
            }
            return outQD;
        }
        /// <summary>
        /// 获取招标清单过滤器
        /// </summary>
        public override string GetEconZBFileFilter(string orgEconZBFileFilter, string XMType, string ZBQDPath = "")
        {
            // Same precedence without the IsCtrChooseFile step: a configured 招标 filter wins,
            // otherwise the project type picks the filter, falling back to orgEconZBFileFilter.
            string outQD = ComFunction.GetZBQDFilter();
            if (!string.IsNullOrEmpty(outQD))
            {
                return outQD;
            }
            switch (XMType)
            {
                case TBContext.安装:
                    outQD = TBContext.招标设备清单文件过滤器;
                    break;
                case TBContext.单位:
                    outQD = TBContext.招标安装清单文件过滤器;
                    break;
                default:
                    outQD = orgEconZBFileFilter;
                    break;
            }
            return outQD;
        }
        /// <summary>
        /// 获取科总监过滤器
        /// </summary>
        public override string GetEconKZJFileFilter(string orgEconKZJFileFilter, string ZBQDPath = "")
        {
            // Works like GetEconTBFileFilter, including the IsCtrChooseFile step, but reads the
            // project type from the current project info instead of a parameter.
            string outQD = ComFunction.GetKZJQDFilter();
            if (!string.IsNullOrEmpty(outQD))
            {
                return outQD;
            }
            if (AlvoRioQD.context.IsCtrChooseFile)
            {
                return orgEconKZJFileFilter;
            }
            switch (AlvoRioQD.GetProjectInfor().XMType)
            {
                case TBContext.安装:
                    outQD = TBContext.科总监设备清单文件过滤器;
                    break;
                case TBContext.单位:
                    outQD = TBContext.科总监安装清单文件过滤器;
                    break;
                default:
                    outQD = orgEconKZJFileFilter;
                    break;
            }
            return outQD;
        }

        public override string GetEconTBFileFilter(string EconTBFileFilter, string ZBQDPath = "")
        {
            // Takes the project type from the current project info.
            return GetEconTBFileFilter(EconTBFileFilter, AlvoRioQD.GetProjectInfor().XMType, ZBQDPath);
        }

        /// <summary>
        /// 从清单加密数据中获取清单版本
        /// </summary>
        public override string GetQDVersion(string QDPath, out string FinalQDPath, TBContext.Econ econ = TBContext.Econ.ZB)
        {
            // FinalQDPath starts as the input path and is replaced as the detected format is
            // unpacked. qdPath receives the alternative path found by XmlReaderGetQDType, which
            // the DotZLib and OCXZip cases use.
            FinalQDPath = QDPath;
            string resultString = "";
            string qdPath = "";
            TBContext.EconType qdType = ComFunction.XmlReaderGetQDType(QDPath, out qdPath, econ);
            // For 招标 files only, a configured ZBEconType overrides detection. A configured DotZLib
            // is changed to Xml when the file is not actually zlib data, so a plain XML file still
            // reaches the version read below.
            if (econ == TBContext.Econ.ZB && !string.IsNullOrEmpty(AlvoRioQD.context.ZBEconType))
            {
                qdType = GetZBEconTypeByConfig(qdType);
                if (qdType == TBContext.EconType.DotZLib && !ComFunction.IsZlibFile(QDPath))
                {
                    qdType = TBContext.EconType.Xml;
                }
            }

            // DotZLib and HNZip are finished here and return at once. Zip only sets FinalQDPath
            // via GetEconZBFile and continues to the project-type switch, and other types continue
            // unchanged.
            switch (qdType)
            {
                case TBContext.EconType.DotZLib:
                    FinalQDPath = qdPath;
                    resultString = GetQDXmlVersion(qdPath);
                    SetQDContext(econ, resultString,FinalQDPath);
                    return resultString;
                case TBContext.EconType.Zip:
                    FinalQDPath = GetEconZBFile(QDPath);
                    break;
                case TBContext.EconType.HNZip:
                    FinalQDPath = ComFunction.GetEconTBFile(qdType, QDPath, econ);
                    // HNZip stores the converted path in context but reads the version from the
                    // original QDPath.
                    resultString = GetQDXmlVersion(QDPath);
                    SetQDContext(econ, resultString, FinalQDPath);
                    return resultString;
            }
            string oFile = "";
            // For 设备, an mdb file's version is the enum name "mdb". For 安装, an Unknown file is
            // tried as OCXZip. For 单位, the file is mapped to an extracted path according to its
            // type.
            switch (AlvoRioQD.GetProjectInfor().XMType)
            {
                case TBContext.设备:
                    if (qdType == TBContext.EconType.mdb)
                    {
                        resultString = qdType.ToString();
                        SetQDContext(econ, resultString,FinalQDPath);
                        return resultString;
                    }
                    break;
                case TBContext.安装:
                    // A failed OCXZip conversion is swallowed, and FinalQDPath keeps its previous
                    // value.
                    if (qdType == TBContext.EconType.Unknown)
                    {
                        try
                        {
                            FinalQDPath = ComFunction.GetEconTBFile(TBContext.EconType.OCXZip, QDPath, TBContext.Econ.TB);
                        }
                        catch
                        {
                        }
                    }
                    break;
                case TBContext.单位:
                    oFile = "";
                    switch (qdType)
                    {
                        // A dat file under 单位 reports TBContext.履约合同 as its version instead of
                        // reading XML.
                        case TBContext.EconType.dat:
                            resultString = TBContext.履约合同;
                            SetQDContext(econ, resultString, FinalQDPath);
                            return resultString;
                        case TBContext.EconType.Unknown:
                            try
                            {
                                oFile = ComFunction.GetEconTBFile(TBContext.EconType.OCXZip, QDPath, TBContext.Econ.TB);
                            }
                            catch
                            {
                            }
                            break;
                        case TBContext.EconType.OCXZip:
                            oFile = qdPath;
                            break;
                        case TBContext.EconType.Xml_OCXZip:
                            oFile = GetEconZBFile(QDPath);
                            break;
                        case TBContext.EconType.Jsslzb:
                            oFile = GetEconZBFile(QDPath);
                            break;
                        case TBContext.EconType.Yznk:
                            oFile = GetEconZBFile(QDPath);
                            break;
                    }
                    // The extracted file is used only if it exists. When oFile is empty or
                    // missing, the original QDPath is used, even if the Zip case above had already
                    // set FinalQDPath.
                    FinalQDPath = File.Exists(oFile) ? oFile : QDPath;
                    break;
            }

            // Files still of Unknown type are checked with ComFunction.IsMutipleEcon, and the
            // result is stored in context. When a converted file is produced, that file becomes
            // FinalQDPath.
            if (qdType == TBContext.EconType.Unknown)
            {
                string convertFile;
                context.IsMutipleEcon = ComFunction.IsMutipleEcon(FinalQDPath, out convertFile);
                if (!string.IsNullOrEmpty(convertFile))
                {
                    FinalQDPath = convertFile;
                }
            }

            // Every path that reaches this point reads the version from FinalQDPath and stores
            // both through SetQDContext.
            resultString = GetQDXmlVersion(FinalQDPath);
            SetQDContext(econ,resultString,FinalQDPath);
            return resultString;
        }

        /// <summary>
        /// Routes the version by file role. QD sets NormalQDVersion and TB sets TBQDVersion. ZB, or
        /// any other value, sets ZBQDVersion and ZBDecryptQDPath, and this is the only case that
        /// records the path.
        /// </summary>
        private void SetQDContext(TBContext.Econ econ, string version, string zbDecryptQDPath)
        {
            switch (econ)
            {
                case TBContext.Econ.QD:
                    context.NormalQDVersion = version;
                    break;
                default:
                    context.ZBQDVersion = version;
                    context.ZBDecryptQDPath = zbDecryptQDPath;
                    break;
                case TBContext.Econ.TB:
                    context.TBQDVersion = version;
                    break;
            }
        }

        /// <summary>
        /// ZBEconType is either a single EconType name or a list such as "F1:Zip;F2:DotZLib". In
        /// list form, every entry whose key equals ZBEconFilter sets the type, so the last match
        /// wins; with no match, the passed-in type is returned. For example, filter "F2" gives
        /// DotZLib. Enum.Parse throws for names not in EconType.
        /// </summary>
        private TBContext.EconType GetZBEconTypeByConfig(TBContext.EconType qdType)
        {
            // Only a string containing both ';' and ':' is treated as a list. Anything else is
            // parsed whole as one enum name.
            if (AlvoRioQD.context.ZBEconType.Contains(";") && AlvoRioQD.context.ZBEconType.Contains(":"))
            {
                List<string> lst = new List<string>(AlvoRioQD.context.ZBEconType.Split(';'));
                foreach (var str in lst)
                {
                    if (str.Split(':')[0] == AlvoRioQD.context.ZBEconFilter)
                    {
                        qdType = (TBContext.EconType)Enum.Parse(typeof(TBContext.EconType), str.Split(':')[1]);
                    }
                }
            }
            else
            {
                qdType = (TBContext.EconType)Enum.Parse(typeof(TBContext.EconType), AlvoRioQD.context.ZBEconType);
            }
            return qdType;
        }

        /// <summary>
        /// 获取清单XML版本
        /// </summary>
        public string GetQDXmlVersion(string xmlPath)
        {
            // Version attributes come from configuration. Each key containing "QDVersion" maps to
            // "element|attribute", and the optional "Version" key gives the value used when
            // reading fails.
            string resultString = "";
            string defaultVer = "";
            var attrDic = ComFunction.GetQDVersionAttr();
            if (attrDic.ContainsKey("Version"))
            {
                defaultVer = attrDic["Version"];
            }
            Dictionary<string, string> tmpLstAttrValue = new Dictionary<string, string>();
            foreach (var items in attrDic)
            {
                if (items.Key.Contains("QDVersion"))
                {
                    // A new reader per key scans the file from the start, so each
                    // element|attribute pair is found on its own. Any exception, including a value
                    // without '|', stores the default version instead.
                    XmlReader r = XmlReader.Create(xmlPath);
                    try
                    {
                        resultString = ComFunction.XmlReaderGetAttribute(r, items.Value.Split('|')[0], items.Value.Split('|')[1]);
                    }
                    catch
                    {
                        resultString = defaultVer;
                    }
                    r.Close();
                    tmpLstAttrValue.Add(items.Key, resultString);
                }
            }
            // All values read, keyed by their config key, are published to context before one is
            // chosen.
            AlvoRioQD.context.QDVersionDic = tmpLstAttrValue;
            // When GetVersionType is set, the value under "QDVersion"+GetVersionType is returned;
            // for example, "2" selects "QDVersion2", and that key must be configured for the
            // lookup to succeed. Otherwise, the first non-empty value in dictionary order is
            // returned, or the last value read when all are empty.
            if (!string.IsNullOrEmpty(AlvoRioQD.context.GetVersionType))
            {
                resultString = tmpLstAttrValue["QDVersion" + AlvoRioQD.context.GetVersionType];
            }
            else
            {
                foreach (var qv in tmpLstAttrValue)
                {
                    if (!string.IsNullOrEmpty(qv.Value))
                    {
                        resultString = qv.Value;
                        break;
                    }
                }
            }
            return resultString;
        }
        /// <summary>
        /// 清单导入检测
        /// </summary>
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            // QDType is loaded from configuration on first use and kept in context. It must hold a
            // value convertible to an EconType integer.
            if (AlvoRioQD.context.QDType == null)
            {
                AlvoRioQD.context.QDType = ComFunction.GetEconType();
            }
            string exportPath = AlvoRioQD.context.TemplateTmpPath + "ctr_test";
            TBContext.EconType qdType = (TBContext.EconType)Convert.ToInt32(AlvoRioQD.context.QDType);
            // Returns an empty string when the file is accepted and a message otherwise. Types
            // other than DotZLib_Only and SL6_Only accept any file.
            switch (qdType)
            {
                // The file must be zlib data and must decompress into
                // <TemplateTmpPath>ctr_test.xml. A decompression error is reported with the same
                // message as a non-zlib file.
                case TBContext.EconType.DotZLib_Only:
                    if (ComFunction.IsZlibFile(XMLPath) == false)
                        return "该文件不是郑州格式招标文件";
                    try
                    {
                        exportPath += ".xml";
                        DelSole.DotZLibCompressor.DotZLib.Decompress(XMLPath, exportPath);
                    }
                    catch
                    {
                        return "该文件不是郑州格式招标文件";
                    }
                    break;
                // The reverse test: plain XML is rejected, and the file must decrypt with the
                // Sixth generation to a file that exists.
                case TBContext.EconType.SL6_Only:
                    if (ComFunction.IsXml(XMLPath) == true)
                        return "该文件不是郑州格式招标文件";
                    if (File.Exists(CheckHashQD.GetXmlFromFileNew(XMLPath, 1, CheckHashQD.EncryptGeneration.Sixth)) == false)
                        return "该文件不是郑州格式招标文件";
                    break;
            }
            return "";
        }

        /// <summary>
        /// 清单导入前端检测
        /// </summary>
        public override bool QDExtCheck(string XMLPath, string ZBQDPath = "")
        {
            // Accepts every file.
            return true;
        }

        public override string GetOrgEconTBFile(string econPath)
        {
            // GetOrgEconTBFile and the one-argument GetOrgEconXml resolve the path in the same
            // way.
            return ComFunction.GetEconTBFile(econPath);
        }

        public override string GetOrgEconXml(string econPath)
        {
            return ComFunction.GetEconTBFile(econPath);
        }

        public override string GetOrgEconXml(string econPath, TBContext.Econ econ)
        {
            // econ selects the file role passed to ComFunction.
            return ComFunction.GetEconTBFile(econPath,econ);
        }

        public override string GetQDTips()
        {
            return ComFunction.GetTips();
        }

        public override string GetNodeByQDHashTable(string nodeName)
        {
            return ComFunction.GetQDHashTableByNode(nodeName);
        }
        public override string GetFBNodeByQDHashTable()
        {
            return ComFunction.GetQDHashTableByFBNode();
        }
        /// <summary>
        /// Bold top-level nodes come from QBInfo["Default"], each named 名称 plus 清标. Menu entries
        /// then come from QBInfo["Default|"+project type] and are placed by their layer value.
        /// </summary>
        public override void LoadTreeQB(TreeView tv)
        {
            tv.Nodes.Clear();
            var bFont = new System.Drawing.Font(tv.Font, System.Drawing.FontStyle.Bold);
            foreach (var items in context.QBInfo["Default"])
            {
                tv.Nodes.Add(items["名称"] + "清标").NodeFont = bFont;
            }

            foreach (var items in context.QBInfo["Default|" + AlvoRioQD.GetProjectInfor().XMType])
            {
                // layer must parse as an integer, or int.Parse throws.
                ComFunction.AddNode(tv, items["menu"], items["path"], int.Parse(items["layer"]));
            }
            // Selection moves to the first node and then to its first child, so the tree needs at
            // least one top node that has a child. AutoScrollOffset is reset between the two
            // selections.
            tv.ExpandAll();
            tv.SelectedNode = tv.Nodes[0];
            tv.AutoScrollOffset = new System.Drawing.Point(0, 0);
            tv.SelectedNode = tv.Nodes[0].Nodes[0];
        }

        /// <summary>
        /// 加载清标检查Grid
        /// </summary>
        public override void ShowTableQB(DataGridView dgDataShow, string title, out DataTable outTable, string TableName, int tp, Alvorio.Data.DB db, List<string> lstTxt, out Dictionary<string, string> outDicTxt, string cbxDWGC, Hashtable errorCode)
        {
            // Expression becomes the WHERE clause of the table query. tp 0 or -1 takes it from
            // configuration, while tp 1 or 2 filters by the selected unit project.
            string Expression = "";
            dgDataShow.Columns.Clear();
            Dictionary<string, string> dicTxt = new Dictionary<string, string>();
            // Every requested text name starts as an empty string. Duplicate names in lstTxt make
            // Dictionary.Add throw.
            foreach (var items in lstTxt)
            {
                dicTxt.Add(items, "");
            }
            DataTable dt = new DataTable();
            if (tp == 0 || tp == -1)//一般名称
            {
                dt.Columns.Add("项目名称");
                dt.Columns.Add("错漏行数");
                // For P15_1, only the summary table and text values are filled, and the method
                // returns before the grid is bound. The count of rows with 序号='错误类型' chooses the
                // layout. Zero uses the fixed cordinate values from "Default|"+project type.
                // Otherwise each "Default2|" entry runs its sqlstr, and the result is stored under
                // txtname and shown as a row.
                if (TableName == "P15_1")
                {
                    int errType = 0;
                    if (!string.IsNullOrEmpty(context.QDHandAreaPath))
                    {
                        errType = db.ExecuteToInt("SELECT count(1) from Default_P15_1_a1 WHERE 序号='错误类型'");
                    }
                    else
                    {
                        // Outside hand-area mode, the comparison carries an explicit SQL Server
                        // collation, while the hand-area query has none.
                        errType = db.ExecuteToInt("SELECT count(1) from Default_P15_1_a1 WHERE 序号 collate Chinese_PRC_CI_AS ='错误类型'");
                    }
                    if (errType == 0)
                    {
                        foreach (var items in context.QBInfo["Default|" + AlvoRioQD.GetProjectInfor().XMType])
                        {
                            ComFunction.AddRow(items["名称"] + "行数", items["cordinate"], dt);
                        }
                    }
                    else
                    {
                        foreach (var items in context.QBInfo["Default2|" + AlvoRioQD.GetProjectInfor().XMType])
                        {
                            string sql = items["sqlstr"];
                            // The indexer setter adds txtname even when lstTxt did not include it.
                            dicTxt[items["txtname"]] = db.ExecuteToString(sql);
                            ComFunction.AddRow(items["名称"] + "行数", dicTxt[items["txtname"]], dt);
                        }
                    }
                    outDicTxt = dicTxt;
                    outTable = dt;
                    return;
                }
                // With a hand area path, the Col and Ext keys also include the title, such as
                // "P5_1|<title>|Col"; otherwise the key is "P5_1|Col". When present, Ext supplies
                // the filter in the cordinate field of its first row.
                if (!string.IsNullOrEmpty(context.QDHandAreaPath))
                {
                    if (context.QBInfo.ContainsKey(TableName + "|" + title + "|Ext"))
                    {
                        Expression = context.QBInfo[TableName + "|" + title + "|Ext"][0]["cordinate"];
                    }
                    ComFunction.AddColumns(dgDataShow, context.QBInfo[TableName + "|" + title + "|Col"]);
                }
                else
                {
                    if (context.QBInfo.ContainsKey(TableName + "|Ext"))
                    {
                        Expression = context.QBInfo[TableName + "|Ext"][0]["cordinate"];
                    }
                    ComFunction.AddColumns(dgDataShow, context.QBInfo[TableName + "|Col"]);
                }

            }
            else if (tp == 1 || tp == 2)//表11
            {
                // Single quotes in the selected name are doubled so the value stays one SQL string
                // literal, and null becomes an empty name. The columns come from the key
                // TableName|tp.
                Expression = "DWMC='" + (cbxDWGC ?? "").Replace("'", "''") + "'";
                ComFunction.AddColumns(dgDataShow, context.QBInfo[TableName + "|" + tp.ToString()]);
            }
            dgDataShow.AutoGenerateColumns = false;
            DataView dv = db.ExecuteDataView("SELECT * FROM [" + TableName + "] WHERE " + Expression);
            // Error type codes are replaced through errorCode before binding, for both the main
            // rows and the Ext2 rows.
            ComFunction.ReplaceErrorTypeCode(dv, errorCode);
            // Ext2 appends rows from a second configured query. ImportRow copies them into the
            // table built from the main view, matching columns by name.
            if (context.QBInfo.ContainsKey(TableName + "|Ext2"))
            {
                DataView dv2 = db.ExecuteDataView(context.QBInfo[TableName + "|Ext2"][0]["sqlstr"]);
                ComFunction.ReplaceErrorTypeCode(dv2, errorCode);
                DataTable dtTmp = dv.ToTable();
                foreach (DataRow dr in dv2.ToTable().Rows)
                {
                    dtTmp.ImportRow(dr);
                }
                dv = new DataView(dtTmp);
            }
            dgDataShow.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgDataShow.DataSource = dv;
            outDicTxt = dicTxt;
            outTable = dt;
            // The adjustments below run only outside hand-area mode. They edit the view already
            // bound to the grid, so the grid shows the changed values.
            if (string.IsNullOrEmpty(context.QDHandAreaPath))
            {
                // Every "SB" is removed from 自订序号, so "SB12" becomes "12".
                if (TableName == "P5_1")
                {
                    for (int i = 0; i < dv.Count; i++)
                    {
                        string sName = dv[i]["自订序号"].ToString();
                        if (sName.Contains("SB"))
                        {
                            sName = sName.Replace("SB", "");
                            dv[i]["自订序号"] = sName;
                        }
                    }
                }
                else if (TableName == "P11")
                {
                    foreach (DataColumn dc in dv.Table.Columns)
                    {
                        if (dc.ColumnName == "假设条件1" || dc.ColumnName == "（2）路基土石方_工程量")
                        {
                            for (int i = 0; i < dv.Count; i++)
                            {
                                dv[i][dc.ColumnName] = Convert.ToDouble(dv[i][dc.ColumnName]) * 100;
                            }
                        }
                    }
                    // Rows are shown in red, also when selected, if 名称 parses as a non-zero number
                    // or 序号 is "总计". For example, "3.5" and "-1" turn red, while "0" and plain
                    // text do not.
                    foreach (DataGridViewRow dr in dgDataShow.Rows)
                    {
                        string value = ((DataRowView)dr.DataBoundItem)["名称"].ToString();
                        double d = 0;
                        if (((double.TryParse(value, out d) && ((d > 0) || (d < 0)))) || ((DataRowView)dr.DataBoundItem)["序号"].ToString() == "总计")
                        {
                            dr.DefaultCellStyle.SelectionForeColor = dr.DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                        }
                    }

                    
                }
                else if (TableName == "P5_1_2")
                {
                    // 综合单价 is overwritten with 本次工程量 × 综合单价, and a value that fails to parse
                    // counts as 0. For example, 3 and 12.5 give 37.5, while an empty quantity
                    // gives 0.
                    foreach (DataRowView dr in dv)
                    {
                        double dValue = 0;
                        double.TryParse(dr["本次工程量"].ToString(), out dValue);
                        double dSum = 0;
                        double.TryParse(dr["综合单价"].ToString(), out dSum);
                        dr["综合单价"] = (dValue * dSum);
                    }
                }
            }
        }

        /// <summary>
        /// 变电业绩文件提取
        /// </summary>
        public override string GetEconZBFile(string orgPath)
        {
            // Returns an empty string unless ZBEconType is configured. The configured type, not
            // the file, chooses the extraction, and Mutipule, GXZip and SCZip leave the result
            // empty.
            string outFilePath = "";
            TBContext.EconType qdType = TBContext.EconType.Unknown;
            if (!string.IsNullOrEmpty(AlvoRioQD.context.ZBEconType))
            {
                qdType = GetZBEconTypeByConfig(qdType);
                switch (qdType)
                {
                    case TBContext.EconType.Mutipule:
                        break;
                    case TBContext.EconType.GXZip:
                        break;
                    case TBContext.EconType.SCZip:
                        break;
                    case TBContext.EconType.DotZLib:
                        // A zlib file is decompressed to <TemplateTmpPath>zb.xml and that path is
                        // returned. If the file is not zlib, or decompression fails, the original
                        // path is returned.
                        if (ComFunction.IsZlibFile(orgPath))
                        {
                            string outFile = AlvoRioQD.context.TemplateTmpPath + "zb.xml";
                            try
                            {
                                DelSole.DotZLibCompressor.DotZLib.Decompress(orgPath, outFile);
                                orgPath = outFile;
                            }
                            catch
                            {
                            }
                        }
                        outFilePath = orgPath;
                        break;
                    case TBContext.EconType.Zip:
                        // The zb folder is emptied before unzipping, so files from an earlier run
                        // are not picked up. The last *.mdb returned by GetFiles becomes the
                        // result, or "" when there is none.
                        string decompressPath = AlvoRioQD.context.TemplateTmpPath + "zb\\";
                        if (DirectoryOpi.Exists(decompressPath))
                        {
                            DirectoryOpi.TruncateDirPath(decompressPath);
                        }
                        new ZipFile().UnZipFile(orgPath, decompressPath, "");
                        DirectoryInfo dir = new DirectoryInfo(decompressPath);
                        foreach (var items in dir.GetFiles("*.mdb"))
                        {
                            outFilePath = items.FullName;
                        }
                        break;
                    // Only the first File element is used. ConvertBase64ToFile turns its Content
                    // into a file, which Zip.FileDecode unpacks into the zb folder; if the decoded
                    // path exists it is returned, otherwise the written file itself is. Empty
                    // Content stops the scan and leaves the result empty. Any exception is
                    // swallowed, and the path set so far is returned.
                    case TBContext.EconType.Xml_OCXZip:
                        try
                        {
                            XmlReader xr = XmlReader.Create(orgPath);
                            while (xr.Read())
                            {
                                if (xr.NodeType == XmlNodeType.Element && xr.Name == "File")
                                {
                                    string filevalue = xr.GetAttribute("Content");
                                    if (string.IsNullOrEmpty(filevalue))
                                        break;
                                    string stemp = ComFunction.ConvertBase64ToFile(filevalue);
                                    outFilePath = System.IO.Path.Combine(AlvoRioQD.context.TemplateTmpPath, "zb\\");
                                    DirectoryOpi.Exists(outFilePath, true);
                                    Zip z = new Zip();
                                    outFilePath = z.FileDecode(stemp, outFilePath);
                                    if (File.Exists(outFilePath))
                                        break;
                                    outFilePath = stemp;
                                    break;
                                }
                            }
                            xr.Close();
                        }
                        catch
                        {
                        }
                        break;
                    // The File content is unzipped into the emptied zb folder, and the last *.mdb
                    // becomes the result. With no mdb, the folder path itself is returned, and
                    // errors are swallowed as in the Xml_OCXZip case.
                    case TBContext.EconType.Jsslzb:
                        try
                        {
                            XmlReader xr = XmlReader.Create(orgPath);
                            while (xr.Read())
                            {
                                if (xr.NodeType == XmlNodeType.Element && xr.Name == "File")
                                {
                                    string filevalue = xr.GetAttribute("Content");
                                    if (string.IsNullOrEmpty(filevalue))
                                        break;
                                    orgPath = ComFunction.ConvertBase64ToFile(filevalue);
                                    outFilePath = AlvoRioQD.context.TemplateTmpPath + "zb\\";
                                    if (DirectoryOpi.Exists(outFilePath))
                                    {
                                        DirectoryOpi.TruncateDirPath(outFilePath);
                                    }
                                    new ZipFile().UnZipFile(orgPath, outFilePath, "");
                                    DirectoryInfo zbDir = new DirectoryInfo(outFilePath);
                                    foreach (var items in zbDir.GetFiles("*.mdb"))
                                    {
                                        outFilePath = items.FullName;
                                    }
                                    break;
                                }
                            }
                            xr.Close();
                        }
                        catch
                        {
                        }
                        break;
                    // Zip.YznkDecode receives the emptied zb folder by ref, and whatever it leaves
                    // in outFilePath is returned.
                    case TBContext.EconType.Yznk:
                        try
                        {
                            XmlReader xr = XmlReader.Create(orgPath);
                            while (xr.Read())
                            {
                                if (xr.NodeType == XmlNodeType.Element && xr.Name == "File")
                                {
                                    string filevalue = xr.GetAttribute("Content");
                                    if (string.IsNullOrEmpty(filevalue))
                                        break;
                                    string stemp = ComFunction.ConvertBase64ToFile(filevalue);
                                    outFilePath = System.IO.Path.Combine(AlvoRioQD.context.TemplateTmpPath, "zb\\");
                                    if (DirectoryOpi.Exists(outFilePath))
                                    {
                                        DirectoryOpi.TruncateDirPath(outFilePath);
                                    }
                                    Zip.YznkDecode(stemp, ref outFilePath);

                                    break;
                                }
                            }
                            xr.Close();
                        }
                        catch
                        {
                        }
                        break;
                }
            }
            return outFilePath;
        }

        /// <summary>
        /// 获取清单汇总表
        /// </summary>
        public override bool GetInfoList(string filePath, out Dictionary<string, string> map)
        {
            // Only the keys 清标.招标方信息 and 清标.中标方信息 are read. Each value is {path, attribute}, and
            // only the last path segment is matched as the element name, so "/Root/A/B" matches
            // element B.
            var dicGs = ComFunction.GetQDHashTable();
            Dictionary<string, string> tmpDic = new Dictionary<string, string>();
            foreach (var items in dicGs)
            {
                if (items.Key != "清标.招标方信息" && items.Key != "清标.中标方信息")
                {
                    continue;
                }
                string xmlName = items.Value[0];
                if (xmlName.Contains("/"))
                {
                    xmlName = xmlName.Split('/')[xmlName.Split('/').Length - 1];
                }
                // The file is read again from the start for each key, and the attribute of the
                // first matching element is stored. A missing attribute stores null, a missing
                // element adds no entry, and the method returns true in every case that completes.
                XmlReader r = XmlReader.Create(filePath);
                while (r.Read())
                {
                    if (r.NodeType == XmlNodeType.Element && r.Name == xmlName)
                    {
                        tmpDic.Add(items.Key, r[items.Value[1]]);
                        break;
                    }
                }
                r.Close();
            }
            map = tmpDic;
            return true;
        }

        public override void GetQDItems(string filePath, out Dictionary<string, string> outMap)
        {
            outMap = new Dictionary<string, string>();
            Dictionary<string, string> tmpDic = new Dictionary<string, string>();
            Dictionary<string, string[]> dicGs = GetQDHashTable("");
            string xmlName = "";
            Dictionary<string, string> reads = new Dictionary<string, string>();
            // Collects attribute-to-element pairs for keys starting with 项目信息, trimming paths to
            // their last segment. Two keys naming the same attribute make reads.Add throw.
            foreach (var items in dicGs)
            {
                if (items.Key.StartsWith("项目信息"))
                {
                    if (items.Value[0].Contains("/"))
                    {
                        reads.Add(items.Value[1], items.Value[0].Split('/')[items.Value[0].Split('/').Length - 1]);
                    }
                    else
                    {
                        reads.Add(items.Value[1], items.Value[0]);
                    }
                }
            }
            if (reads.Count != 0)
            {
                // One pass over the file: every element whose name matches records that attribute.
                // A second matching element for the same attribute throws on tmpDic.Add.
                XmlReader r = XmlReader.Create(filePath);
                while (r.Read())
                {
                    if (r.NodeType == XmlNodeType.Element)
                    {
                        foreach (KeyValuePair<string, string> pair in reads)
                        {
                            if (r.Name == pair.Value)
                            {
                                xmlName = r[pair.Key];
                                tmpDic.Add(pair.Key, xmlName);
                            }
                        }
                    }
                }
                r.Close();
            }
            // Each attribute read is mapped back to every 项目信息 key that names it. The first four
            // characters, the length of 项目信息, are dropped from the key, so "项目信息X" becomes "X".
            foreach (KeyValuePair<string, string> pair in tmpDic)
            {
                foreach (var items in dicGs)
                {
                    if ((pair.Key == items.Value[1]) && items.Key.StartsWith("项目信息"))
                    {
                        outMap.Add(items.Key.Substring(4), pair.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null, so callers receive no special key/value pairs from this class and must
        /// allow for null.
        /// </summary>
        public override Dictionary<string, string> GetSpecialKeyValue(string filePath)
        {
            return null;
        }
    }
}
