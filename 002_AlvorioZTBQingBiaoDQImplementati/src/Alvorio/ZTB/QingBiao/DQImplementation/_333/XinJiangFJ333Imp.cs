/*
 * Handles import checks and PDF conversion. QDImportCheck decodes a header mark through the native
 * StringSet and accepts the file only if the result contains one of two markers. ConvertXML2PDF
 * finds a conversion method on the supplied type by reflection and calls it with a fixed first
 * argument. It prefers an eight-string signature and falls back to a five-argument call.
 */
namespace Alvorio.ZTB.QingBiao.DQImplementation._333;

using Alvorio.ZTB.QingBiao.Common;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml;

[AreaIdent("333", "", "", "1", "", "")]
class XinJiangFJ333Imp : QDCommon
{

    [DllImport("StringCal.Dll")]
    public static extern IntPtr StringSet(string content);

    public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
    {
        string result = "";
        XmlDocument xml = new XmlDocument();
        xml.XmlResolver = null;
        xml.Load(XMLPath);
        // A missing header or mark gives null and the same rejection message as a decoded mark
        // that lacks both markers.
        string mark = xml.SelectSingleNode("UNREADABLE_5250")?.Attributes?["UNREADABLE_4686"]?.Value?.ToString();
        if (!string.IsNullOrEmpty(mark))
        {
            mark = Marshal.PtrToStringAnsi(StringSet(mark));//调用C++DLL转换方法返回字符串
            if (!mark.Contains("\u4e13\u76d1\u7ba1\u5904") && !mark.Contains("UNREADABLE_6772"))
            {
                result = "UNREADABLE_6812";
            }
        }
        else
        {
            result = "UNREADABLE_6812";
        }
        return result;
    }

    public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
    {
        // Whether the eight-string overload exists decides which argument list is used.
        MethodInfo method = tp.GetMethod("UNREADABLE_5214", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
        if (method != null)
        {
            // For any of these four template codes, an empty string replaces the cover PDF.
            if (AlvoRioQD.GetProjectInfor().UseZBTempCode == "UNREADABLE_6870"
                || AlvoRioQD.GetProjectInfor().UseZBTempCode == "UNREADABLE_6892"
                || AlvoRioQD.GetProjectInfor().UseZBTempCode == "UNREADABLE_6912"
                || AlvoRioQD.GetProjectInfor().UseZBTempCode == "UNREADABLE_6932")
            {
                method.Invoke(obj, new object[] { "UNREADABLE_5242", XMLPath, SMPDFFile, "", OutPDF, XMType, BiaoDuanType, AreaName });
                return;
            }
            method.Invoke(obj, new object[] { "UNREADABLE_5242", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName });
            return;
        }
        // GetMethod by name alone expects exactly one method with that name on the type.
        method = tp.GetMethod("UNREADABLE_5214");
        method.Invoke(obj, new object[] { "UNREADABLE_5242", XMLPath, SMPDFFile, CoverPDFFile, OutPDF });
    }
}
