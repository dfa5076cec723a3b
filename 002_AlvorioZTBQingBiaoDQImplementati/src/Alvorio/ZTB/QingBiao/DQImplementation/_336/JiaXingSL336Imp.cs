/*
 * Checks import files in two steps. The first wssbhead element must have xwlx equal to zbwj. Its
 * mark attribute, decoded by the native StringSet, must then contain one of three markers. A wrong
 * xwlx returns a configuration-mismatch message naming zbwj or zwrq, and a failing mark is logged
 * and rejected.
 */
namespace Alvorio.ZTB.QingBiao.DQImplementation._336;

using Alvorio.ZTB.QingBiao.Common;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

[AreaIdent("336", "", "DQJiaXing", "", "", "")]
class JiaXingSL336Imp : QDCommon
{

    [DllImport("StringCal.Dll")]
    public static extern IntPtr StringSet(string content);

    public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
    {
        XMLPath = ComFunction.GetEconTBFile(XMLPath);
        XmlDocument xml = new XmlDocument();
        xml.XmlResolver = null;
        XmlReader reader = XmlReader.Create(XMLPath);
        xml.Load(XMLPath);
        string result = "";
        string xwlx = "";
        string mark = "";
        // The reader stops at the first wssbhead element, so later ones are ignored.
        while (reader.Read())
        {
            try
            {
                //确定读取一个元素节点
                if (reader.NodeType == XmlNodeType.Element && reader.Name == "wssbhead")
                {

                    xwlx = reader.GetAttribute("xwlx");
                    mark = reader.GetAttribute("mark");
                    break;
                }
            }
            catch { }
        }
        reader.Close();
        // A missing element or attribute leaves xwlx empty or null, which also fails here.
        if (xwlx != "zbwj")
        {
            string messages = "标准节点的是【zbwj】";
            if (xwlx == "zwrq")
            {
                messages = "标准节点的是【zwrq】";
            }
            return "检查文件和上传配置不一致！此标段文件【" + messages + "】";
        }
        // The native result is read as an ANSI string from the returned pointer.
        string aa = Marshal.PtrToStringAnsi(StringSet(mark));//调用C++DLL转换方法返回字符串
        string[] array = new string[] { "\u4e13\u76d1\u7ba1\u5904", "\u5e73\u9ad8\u52ff\u6da8", "\u5143\u6790\u516c\u53f8" };
        bool isTrue = false;
        // A single marker is enough; the loop keeps going, but the outcome is the same.
        foreach (var item in array)
        {
            if (aa.Contains(item))
            {
                isTrue = true;
            }
        }
        if (!isTrue)
        {
            Common.Golobal.Log.Error("该文件为升级版的单售文件:" + aa);
            return "该文件不可用！";
        }
        return result;
    }



}
