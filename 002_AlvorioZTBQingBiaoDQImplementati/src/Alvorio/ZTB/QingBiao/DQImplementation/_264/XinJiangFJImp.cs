/*
 * Runs the area-264 checks and the area-264 PDF preview. QDImportCheck reads one attribute from
 * the imported list XML and passes it through the native StringSet export. It rejects the file
 * unless the result contains one of two expected substrings, and returns an empty string when the
 * file is accepted. ConvertXML2PDF finds a conversion method on the caller-supplied type by
 * reflection. It prefers an overload with eight string parameters and otherwise falls back to a
 * lookup by name alone, which it calls with five arguments.
 */
using System;
using System.Linq;
using System.Xml;
using Alvorio.ZTB.QingBiao.Common;
using System.IO.Compression;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace Alvorio.ZTB.QingBiao.DQImplementation._264
{
    /// <summary>
    /// 省市县级地方化定制实现
    /// </summary>
    [AreaIdent("264", "", "", "1", "", "")]
    internal class XinJiangFJImp : QDCommon
    {
        /// <summary>
        /// Native export from StringCal.Dll that takes the attribute text and returns a pointer;
        /// QDImportCheck copies the pointed-to ANSI string with Marshal.PtrToStringAnsi.
        /// </summary>
        [DllImport("StringCal.Dll", EntryPoint = "StringSet")]
        public static extern IntPtr StringSet(string content);

        /// <summary>
        /// 清单导入检查
        /// </summary>
        /// <param name="XMLPath"></param>
        /// <param name="ZBQDPath">可投标检查的项目路径</param>
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            // An empty result means the import is accepted, and any non-empty value is the
            // rejection message returned to the caller.
            string result = "";
            XmlDocument doc = new XmlDocument();
            // Load throws on a missing file or malformed XML, and nothing in this method catches
            // it, so the exception reaches the caller.
            doc.Load(XMLPath);
            // A missing node or attribute yields a null value, which falls to the else branch
            // below.
            string zbwjJobid = doc.SelectSingleNode(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5250))?.Attributes?[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4686)]?.Value?.ToString();//频道、标段
            if (!string.IsNullOrEmpty(zbwjJobid))
            {
                // The substring test applies to StringSet's output, not to the raw attribute
                // value.
                string jobid = Marshal.PtrToStringAnsi(StringSet(zbwjJobid));
                // Either of the two substrings is enough to accept the file; the rejection message
                // is set only when both are absent.
                if (!jobid.Contains(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4704)) && !jobid.Contains(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6772)))
                {
                    result = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6812);//清单只能在相应地区制作
                }
            }
            else
            {
                // A missing or empty attribute gets the same rejection message as a failed
                // substring test.
                result = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6812);
            }
            //解析电子标时使用
            return result;
        }

        /// <summary>
        /// 信阳1011格式预览
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="tp">类实体</param>
        /// <param name="XMLPath">xml路径</param>
        /// <param name="SMPDFFile">PDF文件路径</param>
        /// <param name="CoverPDFFile">PDF封面</param>
        /// <param name="OutPDF">输出Pdf文件</param>
        /// <param name="XMType">项目类型</param>
        /// <param name="BiaoDuanType">标段类型</param>
        /// <param name="AreaName">区域</param>
        public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            // Asks for an overload taking exactly eight strings; GetMethod with a type array
            // returns null when no such overload exists, which routes to the name-only fallback
            // below.
            MethodInfo methodInfo = tp.GetMethod(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5214), new Type[] {
                typeof(string),
                typeof(string),
                typeof(string),
                typeof(string),
                typeof(string),
                typeof(string),
                typeof(string),
                typeof(string)
             });
            if (methodInfo != null)
            {
                // When the project's UseZBTempCode equals the string from qZdWvqGMnV(6870), the
                // cover argument is replaced by an empty string; otherwise CoverPDFFile is passed
                // through unchanged.
                if (AlvoRioQD.GetProjectInfor().UseZBTempCode == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6870))
                {
                    methodInfo.Invoke(obj, new object[] {  l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5242),//错误！NULL对象引用
                        XMLPath,
                        SMPDFFile,
                        "",
                        OutPDF,
                        XMType,
                        BiaoDuanType,
                        AreaName
                    });
                }
                else
                {
                    methodInfo.Invoke(obj, new object[] {  l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5242),//错误！NULL对象引用
                        XMLPath,
                        SMPDFFile,
                        CoverPDFFile,
                        OutPDF,
                        XMType,
                        BiaoDuanType,
                        AreaName
                    });
                }
                // Returning here keeps the five-argument fallback from running a second
                // conversion.
                return;
            }
            // GetMethod by name alone throws AmbiguousMatchException if several public overloads
            // share the name, and only the first five values are passed, so XMType, BiaoDuanType
            // and AreaName are not forwarded.
            methodInfo = tp.GetMethod(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5214));
            methodInfo.Invoke(obj, new object[] {l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5242) , //错误！NULL对象引用
                        XMLPath, //录入清单.xml
                        SMPDFFile, //生成.pdf
                        CoverPDFFile, //封面.pdf
                        OutPDF //.pdf
                    });
        }
    }
}
