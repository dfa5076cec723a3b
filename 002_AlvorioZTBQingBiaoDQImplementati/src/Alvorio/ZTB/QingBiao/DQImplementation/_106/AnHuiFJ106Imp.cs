/*
 * Import check and PDF conversion for XSDCode "106", ProjectType "1". QDImportCheck resolves the
 * bid file, rejects it at once if it contains an InvalidFile element, and otherwise passes any
 * SecretKey value to the native StringSet function; the returned text must contain one of a fixed
 * set of phrases for the file to be accepted. ConvertXML2PDF prefers a reflected nine-string
 * converter overload and falls back to QDCommon.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;
using System.Reflection;

using Alvorio.ZTB.QingBiao.Common;

namespace Alvorio.ZTB.QingBiao.DQImplementation._106
{
    [AreaIdent("106", "", "", "1", "", "")]
    class AnHuiFJ106Imp : QDCommon
    {
        #region 地区判断
        /// <summary>
        /// Native entry point that takes the key text and returns a pointer to an ANSI string, read
        /// below with Marshal.PtrToStringAnsi.
        /// </summary>
        [DllImport("StringCal.Dll", EntryPoint = "StringSet")]
        public static extern IntPtr StringSet(String content);

        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string strMessage = "";
            string XmlStr = "";
            bool blnCheck = false;
            XMLPath = ComFunction.GetEconTBFile((TBContext.EconType)System.Convert.ToInt32(context.QDType), XMLPath, TBContext.Econ.TB);
            try
            {
                XmlReader reader = XmlReader.Create(XMLPath);
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            // Presence of the element alone marks the file expired; this message
                            // is returned before any key check.
                            case "InvalidFile":
                                strMessage ="电子标书已失效，如需继续使用，请联系技术服务人员！";
                                break;
                            case "SecretKey":
                                // A SecretKey element turns the check on even without a Value
                                // attribute, in which case an empty string is passed to StringSet;
                                // files with no SecretKey skip the check and pass.
                                blnCheck = true;
                                if (reader["Value"] != null)
                                {
                                    XmlStr = reader["Value"].ToString();                                   
                                }
                                break;
                        }
                    }
                }
                reader.Close();

                if (!string.IsNullOrEmpty(strMessage)) return strMessage;

                if (blnCheck)
                {
                    string ResultDesencry = Marshal.PtrToStringAnsi(StringSet(XmlStr));
                    bool blnCheckbox = false;
                    string[] XmlStrArray = { "MD5集合","与DESkey相同", "加密算法无效", "SecretKey为空", "密文解密失败", "与算法密钥key不符", "MD5集合不全" };
                    // Accepts when the result contains any listed phrase; if none appears, the
                    // user gets a contact message and the full decoded result is logged.
                    foreach (string strCheck in XmlStrArray)
                    {
                        if (ResultDesencry.Contains(strCheck))
                        {
                            blnCheckbox = true;
                        }
                    }
                    if (!blnCheckbox)
                    {
                        strMessage = "请联系技术服务人员";
                        Golobal.Log.Error("解密失败，返回前128个字符串：" + ResultDesencry);

                    }
                }
            }
            catch
            {
                // Any exception, including a null result from the native call reaching Contains,
                // returns GFileOpi.ERROR.
                return GFileOpi.ERROR;
            }

            return strMessage;
        }

        public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile,
            string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            // Passes an empty ninth argument; unlike the Jiangxi class, a missing overload falls
            // back to the base conversion.
            MethodInfo mi = tp.GetMethod("ConvertXML2PDF", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
            if (mi != null)
            {
                mi.Invoke(obj, new object[] { "DQCommon", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, "" });
            }
            else
            {
                base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName);
            }

        }
        #endregion
    }
}
