/*
 * Area "ydbx" implementation for type "DQXEPT". GenDQTable streams the resolved list file and
 * turns each element whose name matches the configured info into a numbered row, falling back to
 * the base generator when no info is configured. CheckQDXML delegates schema checking to
 * ZtbQingBiaoProxy when a hand-area path is set. Otherwise it validates the main file against
 * zbqd_cheat.xsd and each file listed under QDChild/QDWJSet against zbqd_cheat_ext.xsd, joining
 * all the messages. XsdCheck and its Doc_Validate handler share the ValidateInfos list, which each
 * check clears and refills.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using Alvorio.ZTB.QingBiao.Common;

using System.Xml.Schema;

namespace Alvorio.ZTB.QingBiao.DQImplementation.ydbx
{
    [AreaIdent("ydbx", "DQXEPT", "", "", "", "")]
    class DQXEPTydbxImp : QDCommon
    {
        public DQXEPTydbxImp()
        {
            // Created once per instance; XsdCheck returns this same list, not a copy.
            this.ValidateInfos = new List<string>();
        }

        List<string> ValidateInfos;
        /// <summary>
        /// 生成资料清单表
        /// </summary> 
        /// <param name="dllPath">datadic.dll地址</param>
        /// <param name="qdPath">清单路径</param>
        /// <returns>string资料清单表(jsonString)</returns>
        public override string GenDQTable(string dllPath, string qdPath, string XMType = "")
        {

            string strECONGCInfo = ComFunction.GetEconGCInfo();

            if (string.IsNullOrEmpty(strECONGCInfo))
            {
                //原来正常流程处理
                return base.GenDQTableByQDPDFWriterDlg(dllPath, qdPath, XMType);
            }

            //处理DataTable部分 直接生成Json
            string qdPDFInfo = ComFunction.GetEconTBFile(qdPath);
            string returnJson;
            string head;
            string foot;

            #region DataTable部分
            DataTable dtResult = new DataTable("资料清单表");
            dtResult.Columns.Add(new DataColumn("序号"));
            dtResult.Columns.Add(new DataColumn("类别"));
            dtResult.Columns.Add(new DataColumn("名称"));
            // The first part is compared to each element's Name, so it must be a plain element
            // name rather than an XPath; the other two are attribute names, e.g.
            // "Item|Kind|Title".
            string[] strECONGCInfoAry = strECONGCInfo.Split('|');
            
            // No try surrounds this reading, so a missing or malformed file throws out of
            // GenDQTable.
            XmlReader reader = XmlReader.Create(qdPDFInfo);
            head = "{\"total\":0,\"rows\":";
            foot = "}";
            int index = 0;
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name == strECONGCInfoAry[0])
                {
                    index++;
                    DataRow dr = dtResult.NewRow();
                    dr["序号"] = index.ToString();
                    dr["类别"] = reader.GetAttribute(strECONGCInfoAry[1]);
                    dr["名称"] = reader.GetAttribute(strECONGCInfoAry[2]);
                    dtResult.Rows.Add(dr);
                }
            }
            reader.Close();

            // The output has the same head||foot||rows layout as the other list generators, with
            // total fixed at 0.
            returnJson = head + "||" + foot + "||" + JSONHelper.JsonSerializer(dtResult);
            return returnJson;
            #endregion
        }

        public override string CheckQDXML(string AreaName, string XmlFilePath, string clsDiQu, string clsProjectType, string clsBiaoDuanType, string strUseZBTempCode)
        {
            // A non-empty QDHandAreaPath selects the proxy check; otherwise schema files under the
            // application's startup folder are used.
            if (!string.IsNullOrEmpty(this.context.QDHandAreaPath))
            {
                // The node chosen from the hash table is stored in the shared context as well as
                // used here.
                this.context.CustomNode = this.GetNodeByQDHashTable("DQ");
                ZtbQingBiaoProxy  ztbQingBiaoProxy = new ZtbQingBiaoProxy();
                QingBiaoInfo q = null;
                // With no custom node, the proxy checks against "DQXEPT".
                if (string.IsNullOrEmpty(this.context.CustomNode))
                {
                    q = ztbQingBiaoProxy.CheckQDXSD(this.context.QDHandAreaPath, XmlFilePath, "DQXEPT");
                }
                else
                {
                    q = ztbQingBiaoProxy.CheckQDXSD(this.context.QDHandAreaPath, XmlFilePath, this.context.CustomNode);
                }
                // Proxy errors are logged and thrown; otherwise the proxy's Message is the result.
                if (!string.IsNullOrEmpty(q.ErrorInfo))
                {
                    Golobal.Log.Error(q.ErrorInfo);
                    throw new Exception(q.ErrorInfo);
                }
                return q.Message;
            }
            else
            {
                string checkresults = "";
                string xmlPath = ComFunction.GetEconTBFile(XmlFilePath);
                string errorsBuilder = "";
                string path = System.IO.Path.GetDirectoryName(xmlPath);
                // Example: AreaName "A" and clsDiQu "B" give StartupPath\插件\A\B\zbqd_cheat.xsd.
                string xsdFile = Application.StartupPath + "\\插件\\" + AreaName + "\\" + clsDiQu + "\\zbqd_cheat.xsd";
                XmlDocument xdoc = new XmlDocument();
                xdoc.XmlResolver = null;
                // The main file is loaded outside any try, so a load failure propagates.
                xdoc.Load(xmlPath);
                Stream sm = null;
                string name;
                string xsdFileExt;
                try
                {
                    // The schema is read fully into memory; a missing schema or any failure during
                    // validation is swallowed and simply adds no messages.
                    sm = new MemoryStream(File.ReadAllBytes(xsdFile));
                    List<String> list = this.XsdCheck(xmlPath, sm);
                    if (list.Count > 0)
                    {
                        foreach (string l in list)
                        {
                            // Messages are copied out at once because the next XsdCheck call
                            // clears the shared list.
                            errorsBuilder += l + "\r\n";
                        }
                    }
                }
                catch (Exception) { }
                finally
                {
                    if (sm != null)
                    {
                        sm.Close();
                    }
                }

                name = "";
                xsdFileExt = Application.StartupPath + "\\插件\\" + AreaName + "\\" + clsDiQu + "\\zbqd_cheat_ext.xsd";
                sm = null;
                // A relative XPath from the document node, selecting the QDWJSet children of the
                // root QDChild element.
                XmlNodeList nodeExts = xdoc.SelectNodes("QDChild/QDWJSet");
                foreach (XmlElement nodeExt in nodeExts)
                {
                    // Both attributes are read outside the try, so an element lacking either one
                    // throws out of CheckQDXML.
                    string value = nodeExt.Attributes["OUFILE_NAME"].Value;
                    name = nodeExt.Attributes["FILENAME"].Value;

                    try
                    {
                        sm = new MemoryStream(File.ReadAllBytes(xsdFileExt));
                        // FILENAME is resolved against the main file's directory, and the
                        // extension schema is reread for each listed file.
                        List<String> list = this.XsdCheck(path + @"\" + name, sm);
                        if (list.Count > 0)
                        {
                            foreach (string l in list)
                            {
                                errorsBuilder += l + "\r\n";
                            }
                        }
                    }
                    catch (Exception) { }
                    finally
                    {
                        if (sm != null)
                        {
                            sm.Close();
                        }
                    }
                }

                // An empty string means no schema errors were collected.
                checkresults = errorsBuilder;
                return checkresults;
            }
        }

        /// <summary>
        /// Validation callback that turns each error into "path:message", where the path is built
        /// from the failing node up through its ancestors.
        /// </summary>
        void Doc_Validate(object sender, ValidationEventArgs e)
        {
            string parentName = "";
            if (e.Exception is XmlSchemaValidationException)
            {
                object sourceObject = (e.Exception as XmlSchemaValidationException).SourceObject;
                XmlNode parentNode = null;
                if (sourceObject is XmlAttribute)
                {
                    // Attribute errors are reported against their owning element.
                    parentNode = (sourceObject as XmlAttribute).OwnerElement;
                }
                else if (sourceObject is XmlNode)
                {
                    parentNode = (sourceObject as XmlNode);
                }

                // Each step prepends the ancestor's Name, so the chain reads from the top down and
                // ends with the failing node plus a trailing backslash, which is trimmed below.
                while (parentNode != null)
                {
                    parentName = parentNode.Name + "\\" + parentName;
                    parentNode = parentNode.ParentNode;
                }
                // 再把头部的（QDChild\）去掉.
                if (parentName.StartsWith("QDChild\\"))
                {
                    parentName = parentName.Substring("QDChild\\".Length);
                }
                parentName = parentName.TrimEnd('\\');
            }

            string message = "";
            // Errors with no node source, or that are not schema validation errors, keep the bare
            // message.
            if (!string.IsNullOrEmpty(parentName))
            {
                message = parentName + ":" + e.Message;
            }
            else
            {
                message = e.Message;
            }

            this.ValidateInfos.Add(message);
        }

        /// <summary>
        /// Loads the XML without a resolver, builds a schema set from the stream, and validates the
        /// loaded document; because a handler is supplied, errors are collected rather than thrown.
        /// </summary>
        public List<String> XsdCheck(String XmlFilePath, Stream ss)
        {
            ValidateInfos.Clear();
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(XmlFilePath);
            XmlReaderSettings readerSetting = new XmlReaderSettings();
            readerSetting.ProhibitDtd = false;
            using (XmlReader reader = XmlReader.Create(ss, readerSetting))
            {
                XmlSchemaSet schemaSet = new XmlSchemaSet();
                // A null target namespace takes the namespace declared in the schema itself.
                schemaSet.Add(null, reader);
                doc.Schemas = schemaSet;
                ValidateInfos.Clear();
                doc.Validate(new ValidationEventHandler(Doc_Validate));
            }


            XmlReader reader2 = XmlReader.Create(XmlFilePath);
            while (reader2.Read())
            {
                if (reader2.IsStartElement())
                {
                    reader2.Read();
                }
            }
            reader2.Close();

            // The returned list is ValidateInfos itself, so its contents last only until the next
            // XsdCheck call.
            return ValidateInfos;
        }
    }
}
