/*
 * Import check and PDF conversion for area 40. The check scans the whole economic bid file. An
 * economic-bid element anywhere refuses the file. A signature element's Data attribute is run
 * through the native StringSet export, and the returned text must contain one of the markers
 * listed for the project's area name. Conversion prefers a nine-string ConvertXML2PDF found by
 * reflection on the supplied type and falls back to the base class.
 */
using System;
using Alvorio.ZTB.QingBiao.Common;
using System.Xml;
using System.IO;
using Alvorio.Data;
using System.Reflection;
using AlvorioXSDCheck;
using System.Runtime.InteropServices;

namespace Alvorio.ZTB.QingBiao.DQImplementation._40
{
    [AreaIdent("40", "", "", "1", "", "")]
    class AnHuiFJ40Imp : QDCommon
    {
        //声明为非托管类型，告诉CLR调用非托管代码
        [DllImport("StringCal.Dll", EntryPoint = "StringSet")]
        public static extern IntPtr StringSet(string content);

        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string retMsg = "";

            string STR = "";
            bool flag = false;

            XMLPath = ComFunction.GetEconTBFile((TBContext.EconType)Convert.ToInt32(context.QDType), XMLPath, TBContext.Econ.TB);

            try
            {
                XmlReader xmlReader = XmlReader.Create(XMLPath);

                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        switch (xmlReader.Name)
                        {
                            case "经济标":
                               // The scan continues after this, so the refusal is returned only
                               // once the whole file has been read.
                               retMsg = "该地区不能导入：" + "商务及技术标*.ept！";
                                break;
                            case "经济技术文件签名验签信息":
                                // The flag records that a signature element was seen even when it
                                // has no Data attribute; in that case STR stays empty.
                                flag = true;

                                if (xmlReader["Data"] != null)
                                {
                                    STR = xmlReader["Data"].ToString();
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
                xmlReader.Close();

                // 不是商务标时避免出现2次弹框，所以放在非商务标里判断
                if (retMsg != "")
                {
                    return retMsg;
                }

                // A file without a signature element is accepted with an empty message.
                if (flag)
                {
                    // The returned pointer is read as an ANSI string; an exception here lands in
                    // the catch below and is reported as a parse error.
                    string Data = Marshal.PtrToStringAnsi(AnHuiFJ40Imp.StringSet(STR));
                    bool isHasLuxfdmApply = false;
                    string[] arr = new string[0];

                    if ((AlvoRioQD.GetProjectInfor().AreaName == "安徽省省直" || AlvoRioQD.GetProjectInfor().AreaName == "安徽省省本级"))
                    {
                        arr = new string[] { "安徽省", "AnHuiSheng", "PlatName=\"安徽省建设工程招标投标电子交易系统\"", "PlatName=\"安徽省合肥市建设工程招标投标电子交易系统\"", "PlatName=\"安徽省合肥市蜀山区建设工程招标投标电子交易系统\"", "PlatName=\"安徽省合肥市包河区建设工程招标投标电子交易系统\"" };
                    }

                    // Areas other than the named ones keep an empty marker list, so a signed file
                    // from them is always refused.
                    if (AlvoRioQD.GetProjectInfor().AreaName == "合肥市")
                    {
                        arr = new string[] { "安徽省", "..\\XMLSign.inf", "安徽省合肥市蜀山区建设工程招标投标电子交易系统", "安徽省合肥市包河区建设工程招标投标电子交易系统", "安徽交易分公司", "为合肥结果考核平台", "安徽合肥长丰县" };
                    }

                    // One matching marker is enough; the loop keeps going but never clears the
                    // flag.
                    foreach (var item in arr)
                    {
                        if (Data.Contains(item))
                        {
                            isHasLuxfdmApply = true;
                        }
                    }

                    if (!isHasLuxfdmApply)
                    {

                        retMsg = "该地区不能导入：" + "商务及技术标*.ept！";
                        Golobal.Log.Error("入围推荐表-- " + Data);
                    }
                }
            }
            catch
            {
                return "文件解析出错！";
            }

            return retMsg;
        }
        public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            // The lookup needs exactly nine string parameters; the call passes "jxgl2020" first,
            // then the file arguments, and an empty last argument.
            MethodInfo mi = tp.GetMethod("ConvertXML2PDF", new Type[] { typeof(String), typeof(String), typeof(String), typeof(String), typeof(String), typeof(String), typeof(String), typeof(String), typeof(String) });
            if (mi != null)
            {
                mi.Invoke(obj, new object[] { "jxgl2020", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, "" });
                return;
            }
            base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName);
        }
    }
}
