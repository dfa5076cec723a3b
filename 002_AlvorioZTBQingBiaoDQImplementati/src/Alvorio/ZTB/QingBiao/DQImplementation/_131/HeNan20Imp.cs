/*
 * Handles area code "131": it overrides the QDCommon hooks that build the project list, convert a
 * package to PDF, pre-check a package before import, validate it against XSD files and run the
 * rule checks. Most methods branch on whether context.QDVersion equals V4定制版本代码. In that mode the
 * package is read as is, or from the folder TemplateTmpPath/extract. Otherwise the path goes
 * through ComFunction.GetEconTBFile, or the base class does the work. CheckQDXML fills the extract
 * folder, and QDImportCheck later reads the XML files left there to build its encrypt-ID tables.
 * XsdCheck and Doc_Validate share the ValidateInfos list, and CallQDCheck loads external check
 * assemblies by reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using Alvorio.ZTB.QingBiao.Common;
using System.Xml.Schema;
using System.Reflection;
using System.Data.Common;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Windows.Forms;

using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace Alvorio.ZTB.QingBiao.DQImplementation._131
{
    /// <summary>
    /// The AreaIdent attribute carries this class's area code, "131"; the other five arguments are
    /// left empty.
    /// </summary>
    [AreaIdent("131", "", "", "", "", "")]
    internal class HeNan20Imp : QDCommon
    {

        /// <summary>
        /// Holds the schema messages that Doc_Validate adds during XsdCheck. It is cleared at the
        /// start of every XsdCheck call and returned by reference, so a list a caller got earlier
        /// is emptied by the next call.
        /// </summary>
        private List<string> ValidateInfos = new List<string>();

        /// <summary>
        /// Native entry point in StringCal.Dll. It takes a string and returns a pointer, which
        /// every caller here reads with Marshal.PtrToStringAnsi.
        /// </summary>
        [DllImport("StringCal.Dll")]
        public static extern IntPtr StringSet(string content);

        /// <summary>
        /// Returns "RootNode|||AttrNode|||json", where the JSON is a table with one row per
        /// matching element. Element and attribute names come from ComFunction.GetEconGCInfo as a
        /// '|'-separated string: element, gch attribute, gcmc attribute. Example: "GC|Code|Name"
        /// turns each &lt;GC Code="A" Name="B"&gt; into the row rn "1", gch "A", gcmc "B".
        /// </summary>
        public override String GenDQTable(String dllPath, String path, String XMType = "")
        {
            //稍加改动即可兼容econ/xml格式
            if (context.QDVersion == V4定制版本代码)
            { 
                // Only the V4 version swaps the path for the result of GetEconTBFile; every later
                // step, including the base fallback, reads the swapped path.
                path = ComFunction.GetEconTBFile(path);
            }
            String s = ComFunction.GetEconGCInfo();
            // A null or empty descriptor means there is no element mapping, so the base class
            // builds the table instead.
            if (string.IsNullOrEmpty(s))
            {
                return base.GenDQTable(dllPath, path, XMType);
            }
            String RootNode = "", AttrNode = "";

            System.Data.DataTable dt = new DataTable("Result");
            dt.Columns.Add(new DataColumn("rn"));
            dt.Columns.Add(new DataColumn("gch"));
            dt.Columns.Add(new DataColumn("gcmc"));
            // At least three parts are expected: parts[1] and parts[2] are indexed as soon as an
            // element named parts[0] is found.
            string[] parts = s.Split('|');
            XmlReader reader = XmlReader.Create(path);
            RootNode = "/Econ/GC";
            AttrNode = "@Name";
            int gch = 0;
            // A forward-only scan over the whole file. Matching is by name at any depth, so nested
            // elements also become rows, numbered 1, 2, 3… in document order.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == parts[0])
                    {
                        gch++;
                        var dr = dt.NewRow();
                        dr["rn"] = gch.ToString();
                        dr["gch"] = reader.GetAttribute(parts[1]);
                        dr["gcmc"] = reader.GetAttribute(parts[2]);
                        dt.Rows.Add(dr);
                    }

                }
            }
            reader.Close();



            // RootNode and AttrNode are fixed values, not taken from parts, so callers always get
            // "/Econ/GC" and "@Name" whatever element matched.
            return RootNode + "|||" + AttrNode + "|||" + JSONHelper.JsonSerializer(dt);
        }



        /// <summary>
        /// Forwards to a ConvertXML2PDF method on the reflected type tp, called on obj with
        /// "HeNan20" as the first argument. The ten-string overload is used when present; otherwise
        /// the method is looked up by name and given five arguments.
        /// </summary>
        public override void ConvertXML2PDF(Object obj, Type tp, String XMLPath, String SMPDFFile, String CoverPDFFile, String OutPDF, String XMType, String BiaoDuanType, String AreaName, String[] ExtFile = null)
        {
            MethodInfo mi;
            // In V4 mode a path with no extension is copied to checkresult.econ in the temp
            // folder, and the copy is converted instead. The caller's file is left untouched.
            if (context.QDVersion == V4定制版本代码 && string.IsNullOrEmpty(Path.GetExtension(XMLPath)))
            {
                string tmpxmlpath = context.TemplateTmpPath + "/checkresult.econ";
                if (File.Exists(tmpxmlpath))
                {
                    File.Delete(tmpxmlpath);
                }
                File.Copy(XMLPath, tmpxmlpath, true);
                XMLPath = tmpxmlpath;

            }
            // The exact Type array picks the overload with ten string parameters; GetMethod
            // returns null when no such overload exists.
            mi = tp.GetMethod("ConvertXML2PDF", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
            if (mi != null)
            {
                // This call reads ExtFile[0], so callers that reach it must pass at least one
                // extra file. The tenth argument is always "".
                mi.Invoke(obj, new object[] { "HeNan20", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, ExtFile[0], "" });
            }
            else
            {
                // Fallback path: the method is looked up by name alone and only the first five
                // values are passed.
                mi = tp.GetMethod("ConvertXML2PDF");
                mi.Invoke(obj, new object[] { "HeNan20", XMLPath, SMPDFFile, CoverPDFFile, OutPDF });
            }
        }

        /// <summary>
        /// Returns "" when the package passes, otherwise a message. In V4 mode one scan of the file
        /// collects SubJM's ZBT value, run through StringSet, and ExtendData's Id. For one area
        /// name it also writes three encrypt-ID JSON files. It then checks the ZBT value for "5100"
        /// fields and requires an Id of "5". Other versions compare XMGY's QDVersion with
        /// context.QDVersion.
        /// </summary>
        public override string QDImportCheck(String XMLPath, String ZBQDPath="")
        {
            #region
            //如果是.econ格式，需转换干.xml格式
            XMLPath = ComFunction.GetEconTBFile(XMLPath);
            // Holds the StringSet result of ZBT in V4 mode, or XMGY's QDVersion otherwise. It
            // stays "" if no such element is found or the native call throws.
            string qddll = "";

            try
            {

                if (context.QDVersion == V4定制版本代码)
                {
                    
                    //获取算法法标识
                    string suanfafs = "";
                    XmlReader reader = XmlReader.Create(XMLPath);
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element && reader.Name == "SubJM")
                        {
                            try
                            {
                                // A failing native call is swallowed, so qddll keeps its previous
                                // value.
                                qddll =Marshal.PtrToStringAnsi(StringSet(reader.GetAttribute("ZBT")));
                                
                            }
                            catch { }
                            // The area name is fetched again for each SubJM element; the
                            // encrypt-ID block runs only when it equals this one string.
                            if (AlvoRioQD.GetProjectInfor().AreaName=="海南省")
                            {

                                Golobal.Log.Info("海南沿海开发开始执行XML转Json...");
                                //将标段加密ID保存到文件中
                                string czHNEncryptIDSD1JsonPath = context.TemplateSavaPath + "/海南(加密ID一致性检测-施工).json";
                                string czHNEncryptIDSD2JsonPath = context.TemplateSavaPath + "/海南(加密ID一致性检测-监理).json";
                                string czHNEncryptIDGC1JsonPath = context.TemplateSavaPath + "/海南(加密ID一致性检测).json";

                                //如果存在json文件先删除
                                FileOpi.Delete(czHNEncryptIDSD1JsonPath);
                                FileOpi.Delete(czHNEncryptIDSD2JsonPath);
                                FileOpi.Delete(czHNEncryptIDGC1JsonPath);

                                // A missing attribute and a blank attribute are logged separately,
                                // and both abandon only the consistency check, so the remaining
                                // import checks still run.
                                if (reader.GetAttribute("EncryptID_SG") == null || reader.GetAttribute("EncryptID_JL") == null)
                                {
                                    //删除文件
                                    FileOpi.Delete(czHNEncryptIDSD1JsonPath);
                                    FileOpi.Delete(czHNEncryptIDSD2JsonPath);
                                    FileOpi.Delete(czHNEncryptIDGC1JsonPath);

                                    Golobal.Log.Error("标段加密ID不存在,加密ID一致性检测失败");
                                    // continue moves on to the next node. The node is SubJM, so
                                    // the ExtendData test below could not have matched it anyway.
                                    continue;
                                }
                                else
                                {
                                    if (reader.GetAttribute("EncryptID_SG").Trim() == "" || reader.GetAttribute("EncryptID_JL").Trim() == "")
                                    {
                                        //删除文件
                                        FileOpi.Delete(czHNEncryptIDSD1JsonPath);
                                        FileOpi.Delete(czHNEncryptIDSD2JsonPath);
                                        FileOpi.Delete(czHNEncryptIDGC1JsonPath);

                                        Golobal.Log.Error("标段加密ID为空,加密ID一致性检测失败");
                                        continue;
                                    }

                                    try
                                    {
                                        // Each ID is run through StringSet and split on '-'. The
                                        // part count of the SG value picks the layout for both
                                        // rows: "a-b-c-d-e" fills parts one to five and leaves
                                        // part six "", while six parts fill all six. Any other
                                        // count adds no rows, and an empty table is written. A JL
                                        // value with fewer parts than SG throws and reaches the
                                        // catch below.
                                        var sgaesenid = Marshal.PtrToStringAnsi(StringSet(reader.GetAttribute("EncryptID_SG")));
                                        var jlaesenid = Marshal.PtrToStringAnsi(StringSet(reader.GetAttribute("EncryptID_JL")));
                                        DataTable dtEncryptID1 = new DataTable();
                                        dtEncryptID1.Columns.Add("文件名称");
                                        dtEncryptID1.Columns.Add("第一部分");
                                        dtEncryptID1.Columns.Add("第二部分");
                                        dtEncryptID1.Columns.Add("第三部分");
                                        dtEncryptID1.Columns.Add("第四部分");
                                        dtEncryptID1.Columns.Add("第五部分");
                                        dtEncryptID1.Columns.Add("第六部分");

                                        //分别保存施工单位和监理单位的加密ID
                                        if (sgaesenid.Split('-').Length == 5)
                                        {
                                            var dr = dtEncryptID1.NewRow();
                                            dr["文件名称"] = "EncryptID_SG";
                                            dr["第一部分"] = sgaesenid.Split('-')[0];
                                            dr["第二部分"] = sgaesenid.Split('-')[1];
                                            dr["第三部分"] = sgaesenid.Split('-')[2];
                                            dr["第四部分"] = sgaesenid.Split('-')[3];
                                            dr["第五部分"] = sgaesenid.Split('-')[4];
                                            dr["第六部分"] = "";
                                            dtEncryptID1.Rows.Add(dr);

                                            var dr1 = dtEncryptID1.NewRow();
                                            dr1["文件名称"] = "EncryptID_JL";
                                            dr1["第一部分"] = jlaesenid.Split('-')[0];
                                            dr1["第二部分"] = jlaesenid.Split('-')[1];
                                            dr1["第三部分"] = jlaesenid.Split('-')[2];
                                            dr1["第四部分"] = jlaesenid.Split('-')[3];
                                            dr1["第五部分"] = jlaesenid.Split('-')[4];
                                            dr1["第六部分"] = "";
                                            dtEncryptID1.Rows.Add(dr1);
                                        }
                                        else if (sgaesenid.Split('-').Length == 6)
                                        {
                                            var dr = dtEncryptID1.NewRow();
                                            dr["文件名称"] = "EncryptID_SG";
                                            dr["第一部分"] = sgaesenid.Split('-')[0];
                                            dr["第二部分"] = sgaesenid.Split('-')[1];
                                            dr["第三部分"] = sgaesenid.Split('-')[2];
                                            dr["第四部分"] = sgaesenid.Split('-')[3];
                                            dr["第五部分"] = sgaesenid.Split('-')[4];
                                            dr["第六部分"] = sgaesenid.Split('-')[5];
                                            dtEncryptID1.Rows.Add(dr);

                                            var dr1 = dtEncryptID1.NewRow();
                                            dr1["文件名称"] = "EncryptID_JL";
                                            dr1["第一部分"] = jlaesenid.Split('-')[0];
                                            dr1["第二部分"] = jlaesenid.Split('-')[1];
                                            dr1["第三部分"] = jlaesenid.Split('-')[2];
                                            dr1["第四部分"] = jlaesenid.Split('-')[3];
                                            dr1["第五部分"] = jlaesenid.Split('-')[4];
                                            dr1["第六部分"] = jlaesenid.Split('-')[5];
                                            dtEncryptID1.Rows.Add(dr1);
                                        }
                                        // Only SD1 is written here. SD2 and GC1 are written after
                                        // every extracted file has passed.
                                        File.WriteAllText(czHNEncryptIDSD1JsonPath, JsonConvert.SerializeObject(dtEncryptID1));

                                    }
                                    catch
                                    {

                                        // Unlike the missing and blank cases above, this failure
                                        // ends the whole method at once, so the version and
                                        // producer checks below are not reached.
                                        FileOpi.Delete(czHNEncryptIDSD1JsonPath);
                                        FileOpi.Delete(czHNEncryptIDSD2JsonPath);
                                        FileOpi.Delete(czHNEncryptIDGC1JsonPath);

                                        Golobal.Log.Error("解密标段加密ID失败,加密ID一致性检测失败");
                                        return "";
                                    }
                                    //将单位加密ID保存到文件中
                                    DataTable dtEncryptID2 = new DataTable();
                                    dtEncryptID2.Columns.Add("文件名称");
                                    dtEncryptID2.Columns.Add("第一部分");
                                    dtEncryptID2.Columns.Add("第二部分");
                                    dtEncryptID2.Columns.Add("第三部分");
                                    dtEncryptID2.Columns.Add("第四部分");
                                    dtEncryptID2.Columns.Add("第五部分");
                                    dtEncryptID2.Columns.Add("第六部分");
                                    DataTable dtEncryptID3 = new DataTable();
                                    dtEncryptID3.Columns.Add("文件名称");
                                    dtEncryptID3.Columns.Add("第一部分");
                                    dtEncryptID3.Columns.Add("第二部分");
                                    dtEncryptID3.Columns.Add("第三部分");
                                    dtEncryptID3.Columns.Add("第四部分");
                                    dtEncryptID3.Columns.Add("第五部分");
                                    dtEncryptID3.Columns.Add("第六部分");
                                    // This is the folder that CheckQDXML unpacks into. If it is
                                    // missing, GetFiles throws and the outer catch returns the
                                    // version-mismatch message.
                                    System.IO.DirectoryInfo dirInfo = new DirectoryInfo(Path.Combine(AlvoRioQD.context.TemplateTmpPath, "extract"));
                                    foreach (FileInfo fileInfo in dirInfo.GetFiles())
                                    {
                                        // Checks every top-level file whose full path contains
                                        // ".xml", except Checkinfo.xml. The test is a substring
                                        // match, so a name such as "a.xml.bak" also counts.
                                        if (!fileInfo.FullName.Contains("Checkinfo.xml") && fileInfo.FullName.Contains(".xml"))
                                        {
                                            try
                                            {
                                                // A file with no SGCommon element, or one that fails
                                                // a check, makes the result false. That abandons the
                                                // whole check and returns "" after removing the JSON
                                                // files.
                                                if (!IsEncryptIDCorrect(fileInfo.FullName, dtEncryptID2, dtEncryptID3))
                                                {
                                                    FileOpi.Delete(czHNEncryptIDSD1JsonPath);
                                                    FileOpi.Delete(czHNEncryptIDSD2JsonPath);
                                                    FileOpi.Delete(czHNEncryptIDGC1JsonPath);

                                                    return "";
                                                }
                                            }
                                            catch
                                            {
                                                FileOpi.Delete(czHNEncryptIDSD1JsonPath);
                                                FileOpi.Delete(czHNEncryptIDSD2JsonPath);
                                                FileOpi.Delete(czHNEncryptIDGC1JsonPath);

                                                return "";
                                            }
                                        }
                                    }
                                    // Reached only when every file passed. On success all three
                                    // JSON files exist, and every failure path above deletes all
                                    // three.
                                    File.WriteAllText(czHNEncryptIDSD2JsonPath, JsonConvert.SerializeObject(dtEncryptID2));
                                    File.WriteAllText(czHNEncryptIDGC1JsonPath, JsonConvert.SerializeObject(dtEncryptID3));
                                }
                            }
                        }
                        if (reader.NodeType == XmlNodeType.Element && reader.Name == "ExtendData")
                        {
                            // If several ExtendData elements appear, the last Id read wins.
                            suanfafs = reader.GetAttribute("Id");
                        }
                    }
                    reader.Close();
                    //解密下ZBR，将单位部分解是否存在
                    if(qddll.Contains("[;"))
                    {
                        if(qddll.Replace("[;","").Split(';')[0].Contains("5100"))
                        {
                            try
                            {
                                if(string.IsNullOrEmpty(qddll.Split(';')[2])||string.IsNullOrEmpty(qddll.Split(';')[3]))
                                {
                                    return "标段加密ID部分缺失！";
                                }
                            }
                            catch
                            {
                                return "标段加密ID部分缺失！";
                            }
                        }
                    }
                    else if(qddll.Replace("[;","").Contains("5100"))
                    {
                        return "标段加密ID部分缺失！";
                    }




                    // Maps the Ids "0" to "8" to the producer name shown in the message; any other
                    // Id leaves DemName "".
                    string DemName = "";
                    switch (suanfafs)
                    {
                        case "0":
                            DemName = "浙江大学";
                            break;
                        case "1":
                            DemName = "金建科技";
                            break;
                        case "2":
                            DemName = "筑鑫软件";
                            break;
                        case "3":
                            DemName = "易思拓";
                            break;
                        case "4":
                            DemName = "甘肃天宝";
                            break;
                        case "5":
                            DemName = "广联达";
                            break;
                        case "6":
                            DemName = "检察官";
                            break;
                        case "7":
                            DemName = "勘信超盟";
                            break;
                        case "8":
                            DemName = "青岛天恒";
                            break;
                    }
                    // Only Id "5" passes. Any other value fails, including null when no ExtendData
                    // element exists, and the message names the mapped producer.
                    if (suanfafs != "5")
                    {
                        return "文件类型、标段加密ID部分与报文生成软件不匹配" + "报文生成软件为--" + DemName + "--";
                    }
                }
                else
                {
                    // Stops at the first XMGY element. A package without one leaves qddll "" for
                    // the comparison below, which is exact and case-sensitive.
                    XmlReader reader = XmlReader.Create(XMLPath);
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element && reader.Name == "XMGY")
                        {
                            qddll = reader.GetAttribute("QDVersion");
                            break;
                        }
                    }
                    reader.Close();

                    if (qddll != context.QDVersion)
                    {
                        return "标段报文版本与租赁平台不匹配";
                    }
                }
            }
            catch
            {
                // Any exception not caught inside either branch gives this message, for example
                // unreadable XML or a missing extract folder.
                return "标段报文版本与租赁平台不匹配";
            }
            #endregion
            return "";
        }



        /// <summary>
        /// Scans xmlPath for SGCommon elements. Each one needs both attributes present and a
        /// non-blank AesEncryptID. That value goes through StringSet and is added to dtEncryptID1
        /// as a 5- or 6-part row; other part counts add nothing. The signer ID goes to dtEncryptID2
        /// in the same way. Returns true only if at least one SGCommon was processed and none
        /// failed; several SGCommon elements give several rows with the same file name.
        /// </summary>
        public static bool IsEncryptIDCorrect(String xmlPath, DataTable dtEncryptID1, DataTable dtEncryptID2)
        {
            bool isCheck = false;
            XmlReader reader = XmlReader.Create(xmlPath);
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    var xmltype = reader.Name;
                    if (xmltype != null && xmltype == "SGCommon")
                    {
                        try
                        {
                            // SignerCompanyAesEncryptID must exist but may be blank; only
                            // AesEncryptID must also be non-blank.
                            if (reader.GetAttribute("AesEncryptID") == null || reader.GetAttribute("SignerCompanyAesEncryptID") == null)
                            {

                                Golobal.Log.Error(Path.GetFileName(xmlPath) + "单位一致性加密ID不存在");
                                return false;
                            }
                            else
                            {
                                if (reader.GetAttribute("AesEncryptID").Trim() == "")
                                {

                                    Golobal.Log.Error(Path.GetFileName(xmlPath) + "单位加密ID为空");
                                    return false;
                                }
                            }
                            var sgaesenid = Marshal.PtrToStringAnsi(StringSet(reader.GetAttribute("AesEncryptID")));
                            if (sgaesenid.Split('-').Length == 5)
                            {
                                var dr = dtEncryptID1.NewRow();
                                dr["文件名称"] = Path.GetFileName(xmlPath);
                                dr["第一部分"] = sgaesenid.Split('-')[0];
                                dr["第二部分"] = sgaesenid.Split('-')[1];
                                dr["第三部分"] = sgaesenid.Split('-')[2];
                                dr["第四部分"] = sgaesenid.Split('-')[3];
                                dr["第五部分"] = sgaesenid.Split('-')[4];
                                dr["第六部分"] = "";
                                dtEncryptID1.Rows.Add(dr);
                            }
                            else if (sgaesenid.Split('-').Length == 6)
                            {
                                var dr = dtEncryptID1.NewRow();
                                dr["文件名称"] = Path.GetFileName(xmlPath);
                                dr["第一部分"] = sgaesenid.Split('-')[0];
                                dr["第二部分"] = sgaesenid.Split('-')[1];
                                dr["第三部分"] = sgaesenid.Split('-')[2];
                                dr["第四部分"] = sgaesenid.Split('-')[3];
                                dr["第五部分"] = sgaesenid.Split('-')[4];
                                dr["第六部分"] = sgaesenid.Split('-')[5];
                                dtEncryptID1.Rows.Add(dr);
                            }
                            // A blank signer ID adds an all-empty row, so the file still shows up
                            // in dtEncryptID2. A non-blank ID whose part count is neither 5 nor 6
                            // adds no row.
                            if (reader.GetAttribute("SignerCompanyAesEncryptID").Trim() != "")
                            {
                                var sgaesenid1 = Marshal.PtrToStringAnsi(StringSet(reader.GetAttribute("SignerCompanyAesEncryptID")));
                                if (sgaesenid1.Split('-').Length == 5)
                                {
                                    var dr = dtEncryptID2.NewRow();
                                    dr["文件名称"] = Path.GetFileName(xmlPath);
                                    dr["第一部分"] = sgaesenid1.Split('-')[0];
                                    dr["第二部分"] = sgaesenid1.Split('-')[1];
                                    dr["第三部分"] = sgaesenid1.Split('-')[2];
                                    dr["第四部分"] = sgaesenid1.Split('-')[3];
                                    dr["第五部分"] = sgaesenid1.Split('-')[4];
                                    dr["第六部分"] = "";
                                    dtEncryptID2.Rows.Add(dr);
                                }
                                else if (sgaesenid1.Split('-').Length == 6)
                                {
                                    var dr = dtEncryptID2.NewRow();
                                    dr["文件名称"] = Path.GetFileName(xmlPath);
                                    dr["第一部分"] = sgaesenid1.Split('-')[0];
                                    dr["第二部分"] = sgaesenid1.Split('-')[1];
                                    dr["第三部分"] = sgaesenid1.Split('-')[2];
                                    dr["第四部分"] = sgaesenid1.Split('-')[3];
                                    dr["第五部分"] = sgaesenid1.Split('-')[4];
                                    dr["第六部分"] = sgaesenid1.Split('-')[5];
                                    dtEncryptID2.Rows.Add(dr);
                                }
                            }
                            else
                            {
                                var dr = dtEncryptID2.NewRow();
                                dr["文件名称"] = Path.GetFileName(xmlPath);
                                dr["第一部分"] = "";
                                dr["第二部分"] = "";
                                dr["第三部分"] = "";
                                dr["第四部分"] = "";
                                dr["第五部分"] = "";
                                dr["第六部分"] = "";
                                dtEncryptID2.Rows.Add(dr);
                            }
                        }
                        catch
                        {
                            // Any exception here, including from the native call or a split with
                            // too few parts, is logged with the file name and reported as false.
                            Golobal.Log.Error(Path.GetFileName(xmlPath) + "解密单位加密ID时异常");
                            return false;
                        }
                        isCheck = true;

                    }
                }
            }
            reader.Close();
            return isCheck;
        }




        /// <summary>
        /// Always false, so the V4 XSD check in CheckQDXML depends only on the two area-name tests.
        /// </summary>
        public bool IsNeedVersion4XsdCheck()
        {
            return false;
        }

        /// <summary>
        /// 报文XsdCheck
        /// </summary>
        public override string CheckQDXML(String AreaName,String XmlFilePath, string clsDiQu, string clsProjectType, string clsBiaoDuanType,String strUseZBTempCode)
        {
            // In V4 mode validation runs only for the two area names; otherwise "" is returned
            // unchecked. The package is unzipped into TemplateTmpPath/extract. Checkinfo.xml is
            // checked against Check.xsd, and each RP file against Ext.xsd, with every message
            // followed by "\r\n". Other versions defer to the base class.
            string strCheckMsg = "";
            if (context.QDVersion == V4定制版本代码)
            {
                if (IsNeedVersion4XsdCheck() || AlvoRioQD.GetProjectInfor().AreaName == "陕西省" || AlvoRioQD.GetProjectInfor().AreaName == "海口市")
                {

                    string sDir = Path.GetDirectoryName(XmlFilePath);
                    try
                    {
                        string ExtractFile = Path.Combine(AlvoRioQD.context.TemplateTmpPath, "extract");
                        if (Directory.Exists(ExtractFile))
                        {
                            // The previous extract is removed, so files from an earlier package
                            // are neither validated nor read later by QDImportCheck.
                            Directory.Delete(ExtractFile, true);
                        }
                        ZipFile zf = new ZipFile();
                        zf.UnZipFile(XmlFilePath, ExtractFile, "");

                        // 载入测试的xml文件
                        var n = new XmlDocument();
                        // With no resolver, loading this document fetches no external resources.
                        n.XmlResolver = null;
                        n.Load(ExtractFile + "/Checkinfo.xml");

                        XmlNode ExtendNode = n.SelectSingleNode("/Check/ExtendData");
                        string xsdbanben = "";
                        // A missing ExtendData node or QDVersion attribute throws, and the empty
                        // catch keeps xsdbanben as "".
                        try
                        {
                            xsdbanben = ExtendNode.Attributes["QDVersion"].Value;
                        }
                        catch 
                        { 
                        }
                        
                        // Example: AreaName "X" with QDVersion "V1" gives
                        // StartupPath\X/V1/Check.xsd; with no version it gives
                        // StartupPath\X/Check.xsd.
                        string strxsdpath = System.Windows.Forms.Application.StartupPath + @"\" + AreaName + "/Check.xsd";
                        if (!string.IsNullOrEmpty(xsdbanben))
                        {
                            strxsdpath = System.Windows.Forms.Application.StartupPath + @"\" + AreaName + "/" + xsdbanben + "/Check.xsd";
                        }

                        List<string> ListStr = new List<string>();
                        Stream ss = null;
                        try
                        {
                            // The schema file is read fully into memory. A missing or unreadable
                            // schema throws, the exception is swallowed, and Checkinfo.xml adds no
                            // messages.
                            ss = new MemoryStream(File.ReadAllBytes(strxsdpath));
                            ListStr = XsdCheck(ExtractFile + "/Checkinfo.xml", ss);
                            foreach (var strItem in ListStr)
                                strCheckMsg = strCheckMsg + strItem + "\r\n";
                        }
                        catch (Exception)
                        {
                            //出现异常可能是文件不存在，不做限制
                        }
                        finally
                        {
                            if (ss != null)
                                ss.Close();
                        }


                        string fileName = "";
                        List<string> ListExt = new List<string>();
                        string strextpath = System.Windows.Forms.Application.StartupPath + @"\" + AreaName + "/Ext.xsd";
                        if (!string.IsNullOrEmpty(xsdbanben))
                        {
                            strextpath = System.Windows.Forms.Application.StartupPath + @"\" + AreaName + "/" + xsdbanben + "/Ext.xsd";
                        }

                        Stream ssExt = null;
                        // Each RP element names one report file to check. Its gcmc and Path
                        // attributes are read outside the inner try, so if either is missing the
                        // outer catch replaces all messages collected so far.
                        foreach (XmlNode FileNode in n.SelectNodes("/Check/ReportFileTable/RP"))
                        {
                            var strReportName = FileNode.Attributes["gcmc"].Value;
                            fileName = FileNode.Attributes["Path"].Value;
                            try
                            {
                                string rpFilePath = ExtractFile + @"\" + fileName;
                                // The Path value is joined to the extract folder. A value that
                                // resolves outside it, such as "..\..\a.xml", is skipped without a
                                // message.
                                if (!IsPathInsideFolder(ExtractFile, rpFilePath))
                                {
                                    continue;
                                }
                                // Ext.xsd is read again for each report because XsdCheck consumes
                                // the stream it is given.
                                ssExt = new MemoryStream(File.ReadAllBytes(strextpath));
                                ListExt = XsdCheck(rpFilePath, ssExt);
                                foreach (var strItem in ListExt)
                                    strCheckMsg = strCheckMsg + strItem + "\r\n";
                            }
                            catch (Exception)
                            {
                                //出现异常可能是文件不存在，不做限制
                            }
                            finally
                            {
                                if (ssExt != null)
                                    ssExt.Close();
                            }
                        }


                    }
                    catch (Exception)
                    {
                        // Replaces, rather than adds to, any messages already collected.
                        strCheckMsg = "文件格式或命名不正确，格式未校验";
                    }
                }
            }
            else
            {
                strCheckMsg = base.CheckQDXML(AreaName, XmlFilePath, clsDiQu, clsProjectType, clsBiaoDuanType,strUseZBTempCode);
            }
            return strCheckMsg;
        }

        private static bool IsPathInsideFolder(string baseDir, string filePath)
        {
            // Both paths are normalised with GetFullPath, and the root gets exactly one trailing
            // separator, so "extract2\a.xml" does not count as inside "extract". Example:
            // "C:\t\extract\..\a.xml" becomes "C:\t\a.xml", which does not start with
            // "C:\t\extract\", so the result is false.
            string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(filePath).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Loads the XML into an XmlDocument, compiles the schema from ss and validates the whole
        /// document. Doc_Validate adds each reported problem to ValidateInfos, and that same list
        /// is returned.
        /// </summary>
        public List<string> XsdCheck(string XmlFilePath, Stream ss)
        {
            ValidateInfos.Clear();
            var doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(XmlFilePath);

            XmlReaderSettings settings = new XmlReaderSettings();
            // DTDs in the schema stream are allowed, and the null resolver stops any external
            // resource from being fetched.
            settings.ProhibitDtd = false;
            settings.XmlResolver = null;

            using (XmlReader r = XmlReader.Create(ss, settings))
            {
                XmlSchemaSet sc = new XmlSchemaSet();
                // A null namespace takes the target namespace from the schema itself. An invalid
                // schema throws here, and every caller in this class catches that.
                sc.Add(null, r);
                doc.Schemas = sc;
                ValidateInfos.Clear();
                doc.Validate(new ValidationEventHandler(Doc_Validate));
            }

            XmlReader reader = XmlReader.Create(XmlFilePath);
            while (reader.Read())
            {
                if (reader.IsStartElement())
                {
                    reader.Read();
                }
            }
            reader.Close();
            return ValidateInfos;
        }

        /// <summary>
        /// Turns each validation event into one message. For a node error it builds a backslash
        /// path from the root; for an attribute it starts at the owning element. Example: an
        /// attribute of &lt;Item&gt; inside &lt;Root&gt; walks Item, Root, #document. That gives
        /// "#document\Root\Item\", which is trimmed to "Root\Item：message". Severity is not
        /// checked, so warnings are recorded too.
        /// </summary>
        void Doc_Validate(object sender, ValidationEventArgs e)
        {
            string errPath = "";
            if (e.Exception is XmlSchemaValidationException)
            {
                var v = ((XmlSchemaValidationException)e.Exception).SourceObject;
                XmlNode o = null;
                if (v is XmlAttribute)
                {
                    o = (v as XmlAttribute).OwnerElement;
                }
                else if (v is XmlNode)
                {
                    o = v as XmlNode;
                }
                while (o != null)
                {
                    errPath = o.Name + @"\" + errPath;
                    o = o.ParentNode;
                }

                if (errPath.StartsWith(@"#document\"))
                {
                    errPath = errPath.Substring(@"#document\".Length);
                }
                errPath = errPath.TrimEnd('\\');
            }

            string err = "";
            if (!string.IsNullOrEmpty(errPath))
            {
                err = errPath + "：" + e.Message;
            }
            else
            {
                err = e.Message;
            }

            // Only this handler adds to ValidateInfos; XsdCheck clears the list before validating.
            ValidateInfos.Add(err);
        }

        /// <summary>
        /// In V4 mode the path is returned unchanged; otherwise it goes through GetEconTBFile.
        /// </summary>
        public override string GetOrgEconTBFile(string econPath)
        {
            if (context.QDVersion == V4定制版本代码)
            {
                return econPath;
            }
            return ComFunction.GetEconTBFile(econPath);
        }

        /// <summary>
        /// Runs the rule checks one after another on the same db and conn. First the HeNan20PDF
        /// type from PDFWriterDllPath checks TBQD, then BDQD when given. The ZBQDImp type from the
        /// same assembly then checks ZBQDXML, and QBImp from QBDllPath runs Check_QB twice.
        /// Exceptions thrown by the invoked methods propagate wrapped in TargetInvocationException.
        /// </summary>
        public override void CallQDCheck(String PDFWriterDllPath, String QBDllPath, DbConnection conn, Database db, String ZBQDXML, String TBQDXML, String BDQDXML, String DQInfo)
        {
            // TBQDXML is converted only for non-V4 versions, as GetOrgEconTBFile decides.
            TBQDXML = GetOrgEconTBFile(TBQDXML);
            //TBQD检查
            Assembly assemblyDLL1 = Assembly.LoadFile(PDFWriterDllPath);
            Type type1 = assemblyDLL1.GetType("Alvorio.ZTB.QingBiao.DQNXPDF._131.HeNan20PDF");
            object obj1 = Activator.CreateInstance(type1);
            //事件实现的一种方式
            EventInfo myEventInfo = type1.GetEvent("OnMsg");
            //此处的事件EventHandler类，此类中只有公共构造函数，参数为绑定事件的对象和绑定事件的方法
            MethodInfo medth1 = this.GetType().GetMethod("OnMsginfo", BindingFlags.Instance | BindingFlags.NonPublic);
            //创建一个委托对象用于绑定事件
            System.Delegate mydelegate1 = System.Delegate.CreateDelegate(myEventInfo.EventHandlerType, this, medth1);

            myEventInfo.AddEventHandler(obj1, mydelegate1);
            // DQInfo is set before each Check_ZBQD/Check_TBQD pair.
            type1.GetProperty("DQInfo").SetValue(obj1, DQInfo, null);

            // The second and third arguments, "TBQD" here and "BDQD" below, pick which bill each
            // check pair handles. The file contents are passed as bytes.
            type1.GetMethod("Check_ZBQD", new Type[] { typeof(string), typeof(string), typeof(Database), typeof(DbConnection) }).Invoke(obj1, new object[] { "HeNan20", "TBQD", db, conn });
            type1.GetMethod("Check_TBQD", new Type[] { typeof(String), typeof(string), typeof(string), typeof(byte[]), typeof(Database), typeof(DbConnection), typeof(string), typeof(string) }).Invoke(obj1, new object[] { "HeNan20", "TBQD", "TBQD", File.ReadAllBytes(TBQDXML), db, conn, AlvoRioQD.GetProjectInfor().XMType, AlvoRioQD.GetProjectInfor().BiaoDuanType });
            // The BDQD pass reuses the same instance and event subscription as the TBQD pass.
            if (!string.IsNullOrEmpty(BDQDXML))
            {
                type1.GetProperty("DQInfo").SetValue(obj1, DQInfo, null);
                type1.GetMethod("Check_ZBQD", new Type[] { typeof(string), typeof(string), typeof(Database), typeof(DbConnection) }).Invoke(obj1, new object[] { "HeNan20", "BDQD", db, conn });
                type1.GetMethod("Check_TBQD", new Type[] { typeof(String), typeof(string), typeof(string), typeof(byte[]), typeof(Database), typeof(DbConnection), typeof(string), typeof(string) }).Invoke(obj1, new object[] { "HeNan20", "BDQD", "BDQD", File.ReadAllBytes(BDQDXML), db, conn, AlvoRioQD.GetProjectInfor().XMType, AlvoRioQD.GetProjectInfor().BiaoDuanType });
            }
            //ZBQD检查
            type1 = assemblyDLL1.GetType("Alvorio.ZTB.QingBiao.DQNXPDF.ZBQDImp");
            obj1 = Activator.CreateInstance(type1);
            myEventInfo = type1.GetEvent("OnMsg");
            medth1 = this.GetType().GetMethod("OnMsginfo", BindingFlags.Instance | BindingFlags.NonPublic); ;
            mydelegate1 = System.Delegate.CreateDelegate(myEventInfo.EventHandlerType, this, medth1);
            myEventInfo.AddEventHandler(obj1, mydelegate1);
            type1.GetProperty("DQInfo").SetValue(obj1, DQInfo, null);
            type1.GetMethod("Check_ZBQD", new Type[] { typeof(String), typeof(Database), typeof(DbConnection) }).Invoke(obj1, new object[] { "HeNan20", db, conn });
            type1.GetMethod("Check_TBQD", new Type[] { typeof(String), typeof(byte[]), typeof(Database), typeof(DbConnection), typeof(string), typeof(string) }).Invoke(obj1, new object[] { "HeNan20", File.ReadAllBytes(ZBQDXML), db, conn, AlvoRioQD.GetProjectInfor().XMType, AlvoRioQD.GetProjectInfor().BiaoDuanType });




            //QB检查
            var qbdll = Assembly.LoadFile(QBDllPath);
            // No OnMsg handler is attached to the QBImp instance.
            var qbtype = qbdll.GetType("Alvorio.ZTB.QingBiao.QBImp");
            var qbobj = Activator.CreateInstance(qbtype);
            qbtype.GetMethod("Check_QB", new Type[] { typeof(string), typeof(Database), typeof(DbConnection), typeof(string), typeof(string) }).Invoke(qbobj, new object[] { "HeNan20", db, conn, DQInfo, AlvoRioQD.GetProjectInfor().XMType });
            // The second overload adds the "TBQD" pair; it runs after the general Check_QB call on
            // the same instance.
            qbtype.GetMethod("Check_QB", new Type[] { typeof(string), typeof(string), typeof(string), typeof(Database), typeof(DbConnection), typeof(string), typeof(string) }).Invoke(qbobj, new object[] { "HeNan20", "TBQD", "TBQD", db, conn, DQInfo, AlvoRioQD.GetProjectInfor().XMType });

        }
    }
}
