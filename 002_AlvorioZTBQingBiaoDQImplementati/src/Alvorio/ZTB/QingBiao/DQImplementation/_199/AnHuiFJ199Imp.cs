/*
 * Screens an imported bid XML before it is processed. The real file is first resolved through
 * ComFunction.GetEconTBFile, then every element is scanned once with a forward-only reader, noting
 * three things: a 备案登记编码 element, the 转换摘要 attribute on RootType.基本信息, and a TableType.投标人身份
 * element. A registration-code element rejects the file outright. Otherwise, when the
 * bidder-identity table is present, the digest is passed through the native StringSet call and the
 * result must contain one of the codes listed for the current area in the 开放接口授权码 resource. An
 * empty return means the file passed.
 */
using System;
using System.IO;
using System.Xml;
using Alvorio.ZTB.QingBiao.Common;
using Alvorio.ZTB.QingBiao.Properties;
using DelSole.DotZLibCompressor;
using System.Windows.Forms;
using AlvorioQD;
using System.Runtime.InteropServices;

namespace Alvorio.ZTB.QingBiao.DQImplementation._199
{
    //安徽非介质
    [AreaIdent("199", "", "", "1", "", "")]
    class AnHuiFJ199Imp : QDCommon
    {
        /// <summary>
        /// Native entry point: QDImportCheck passes it the digest string and reads the returned
        /// pointer back as an ANSI string.
        /// </summary>
        [DllImport("StringCal.Dll", EntryPoint = "StringSet")]
        public static extern IntPtr StringSet(string content);


        public AnHuiFJ199Imp()
        {

        }


        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string title = "";
            string jmHashCode = "";
            var flag = false;

            XMLPath = ComFunction.GetEconTBFile((TBContext.EconType)Convert.ToInt32(context.QDType), XMLPath, TBContext.Econ.TB);

            try
            {
                XmlReader xmlReader = XmlReader.Create(XMLPath);
                // The continue statements in the cases below resume this while loop, so reading
                // always runs to the end even after a rejecting element is seen.
                while (xmlReader.Read()) //读所有节点
                {
                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        switch (xmlReader.Name)
                        {
                            case "备案登记编码":
                                title = "导入的文件不是投标文件，不能办理业务。";
                                continue;
                            case "RootType.基本信息":
                                if (xmlReader["转换摘要"] == null)
                                {
                                    continue;
                                }
                                jmHashCode = xmlReader["转换摘要"].ToString();
                                continue;
                            case "TableType.投标人身份":
                                flag = true;
                                continue;
                        }
                    }
                }
                xmlReader.Close();

                // The registration-code rejection takes priority over the machine-code check.
                if (!string.IsNullOrEmpty(title))
                {
                    return title;
                }
                else if (flag)
                {
                    var strValue = Marshal.PtrToStringAnsi(StringSet(jmHashCode));
                    var creditCode = false;

                    var cdXML = new System.Xml.XmlDocument();
                    cdXML.LoadXml(Resources.开放接口授权码);
                    var cr = cdXML.SelectSingleNode("RootType/Area[@name='" + AlvoRioQD.GetProjectInfor().AreaName + "']");
                    string str = "";
                    // A missing Area node leaves cr null, so the resulting exception reaches the
                    // catch below and is reported as an illegal file.
                    foreach (System.Xml.XmlNode element in cr.ChildNodes)
                    {
                        str = str + element.Attributes["Code"].Value + ",";
                    }
                    if (str.EndsWith(","))
                    {
                        str = str.TrimEnd(new char[] { ',' });
                    }
                    // The codes are joined and then split again, so codes A and B give str "A,B".
                    // An Area with no children yields one empty code, which Contains matches for
                    // any strValue.
                    foreach (string Code in str.Split(new char[] { ',' }))
                    {
                        if (strValue.Contains(Code))
                        {
                            creditCode = true;
                        }
                    }
                    
                    if (!creditCode)
                    {
                        title = "电子标书机器码不匹配，无法办理出表。";
                        Golobal.Log.Error("电子标书机器码不匹配 JiMaQiuHash ：" + strValue);
                    }
                }
            }
            catch
            {
                return "电子标书文件非法，无法导入。";
            }
            return title;
        }
    }
}
