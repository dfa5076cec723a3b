/*
 * Validates a bill XML for area 238 along one of two paths. When context.QDHandAreaPath is set, it
 * uses ZtbQingBiaoProxy.CheckQDXSD with the node named under hash table key "3FBCLQDWJ", or "ZHQD"
 * if that is empty. Any ErrorInfo is logged and thrown; otherwise Message is returned. When the
 * path is not set, FileXSDCheck returns a list of problems. Each problem can be rewritten by an
 * area-specific method found through GetXSDCheckDescMethod, and the results are joined into one
 * text headed by the checker's message.
 */
using System;
using System.Collections.Generic;
using Alvorio.ZTB.QingBiao.Common;
using System.Reflection;
using Alvorio.ZTB.QingBiao.DQImplementation;
using AlvorioXSDCheck;

namespace Alvorio.ZTB.QingBiao.DQImplementation._238
{
    [AreaIdent("238", "DQanshan", "", "4", "", "")]
    class GarmeRio238lmp : QDCommon
    {
        public override string CheckQDXML(string AreaName, string XmlFilePath, string clsDiQu, string clsProjectType, string clsBiaoDuanType, string strUseZBTempCode)
        {
            if (!string.IsNullOrEmpty(context.QDHandAreaPath))
            {
                // The node name is stored on the shared context, so it stays set for later code
                // after this method returns.
                context.CustomNode = GetNodeByQDHashTable("3FBCLQDWJ");//文件分部分项
                ZtbQingBiaoProxy proxy = new ZtbQingBiaoProxy();
                QingBiaoInfo info;
                if (string.IsNullOrEmpty(context.CustomNode))
                {
                    info = proxy.CheckQDXSD(context.QDHandAreaPath, XmlFilePath, "ZHQD");
                }
                else
                {
                    info = proxy.CheckQDXSD(context.QDHandAreaPath, XmlFilePath, context.CustomNode);
                }
                // A non-empty ErrorInfo is treated as failure and raised as an exception, not
                // returned as text.
                if (!string.IsNullOrEmpty(info.ErrorInfo))
                {
                    Golobal.Log.Error(info.ErrorInfo);
                    //清单整体不符合要求，失败
                    throw new Exception(info.ErrorInfo);
                }
                return info.Message;
            }
            else
            {
                #region

                //清单校验内容,03表样模板
                List<string> xsdlist;
                string message;
                FileXSDCheck nn = new FileXSDCheck();

                xsdlist = nn.CheckXSDFile(XmlFilePath, clsDiQu, context.QDDLLName, clsBiaoDuanType, context.TemplateTmpPath, strUseZBTempCode, "", "", "", out message);

                // A null method means no area-specific rewriting exists, and each line is used as
                // returned.
                MethodInfo m = GetXSDCheckDescMethod(AreaName);
                string rs = "";
                foreach (string s in xsdlist)
                {
                    string _rs = s;
                    if (m != null)
                    {
                        // The method is called as static (null target) with the XSD check folder
                        // and the raw line, and its result replaces the line.
                        _rs = m.Invoke(null, new object[] { context.XSDCheckDirPath, _rs }).ToString();

                    }
                    rs += _rs + "\r\n";
                }
                // With message "M" and problems "A" and "B", the result is "M\r\nA\r\nB\r\n". With
                // no problems, it is "" even when message is not empty.
                if (rs != "")
                {
                    rs = message + "\r\n" + rs;
                }
                return rs;
                #endregion     
            }

        }
    }

}
