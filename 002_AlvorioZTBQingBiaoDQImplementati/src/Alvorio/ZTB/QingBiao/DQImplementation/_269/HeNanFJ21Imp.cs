/*
 * Converts and validates bid lists for area 269. ConvertXML2PDF calls a conversion method on the
 * caller's type by reflection. It prefers an overload with ten string parameters that also
 * receives the first extension file, and otherwise calls the name-only lookup with five arguments.
 * QDImportCheck screens the path with ComFunction.IsXml and swaps in the file from
 * ComFunction.GetEconTBFile. It then reads that XML once, collecting two attributes from elements
 * with one name. It checks the bid-list attribute's layout and requires the version attribute to
 * equal context.QDVersion, returning a message on any mismatch or exception and an empty string on
 * success.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml;
using Alvorio.ZTB.QingBiao.Common;
using System.IO.Compression;
using System.Windows.Forms;
using System.Reflection;
using System.Security.Cryptography;
using System.Xml.Serialization;
using AlvorioXSDCheck;

namespace Alvorio.ZTB.QingBiao.DQImplementation._269
{
    /// <summary>
    /// 安徽省新系统
    /// </summary>
    [AreaIdent("269", "", "", "", "", "")]
    internal class HeNanFJ21Imp : QDCommon
    {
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
            // Ten string parameters: the eight shared with other areas, then an extension file
            // path, then one more that this code always fills with an empty string.
            MethodInfo methodInfo = tp.GetMethod(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5214), new Type[] {
                typeof(string),
                typeof(string),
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
                // ExtFile[0] is read only on this path, so a caller that reaches this overload
                // must supply at least one extension file.
                methodInfo.Invoke(obj, new object[] {  l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5242),//错误！NULL对象引用
                        XMLPath,
                        SMPDFFile,
                        CoverPDFFile,
                        OutPDF,
                        XMType,
                        BiaoDuanType,
                        AreaName,
                        ExtFile[0],
                        ""
                    });
                // Stops here so the five-argument fallback is not also invoked.
                return;
            }
            methodInfo = tp.GetMethod(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5214));
            // The fallback forwards only the first five values; the type arguments, AreaName and
            // ExtFile are dropped.
            methodInfo.Invoke(obj, new object[] {l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5242) , //错误！NULL对象引用
                        XMLPath, //录入清单.xml
                        SMPDFFile, //生成.pdf
                        CoverPDFFile, //封面.pdf
                        OutPDF //.pdf
                    });
        }


        /// <summary>
        /// 清单导入检查
        /// </summary>
        /// <param name="XMLPath"></param>
        /// <param name="ZBQDPath">可投标检查的项目路径</param>
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            // The path is screened before any file access: when ComFunction.IsXml returns true,
            // the method returns the illegal-format message at once.
            if (ComFunction.IsXml(XMLPath))
            {
                return l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5096);//清单格式非法
            }
            // From here on XMLPath refers to whatever file GetEconTBFile returns, and that file is
            // the one the reader opens.
            XMLPath = ComFunction.GetEconTBFile(XMLPath);
            //清单格式判断
            string QDexport1011 = "";
            string BidList = "";
            try
            {
                // A forward-only reader scans the whole file once. If several matching elements
                // occur, the last one's attributes win, and GetAttribute yields null for an absent
                // attribute.
                XmlReader reader = XmlReader.Create(XMLPath);
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5250))
                    {
                        BidList = reader.GetAttribute(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8522));
                    }
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5250))
                    {
                        QDexport1011 = reader.GetAttribute(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5274));
                    }
                }
                reader.Close();
                // A null BidList (attribute absent) skips all bid-list checks and goes straight to
                // the version test.
                if (BidList != null)
                {
                    // With the first marker present, the text before the first ';' (after removing
                    // the qZdWvqGMnV(8542) string) is tested for a second marker, and a non-empty
                    // part after the ';' is then required. Without the first marker, finding the
                    // second marker anywhere is itself a rejection.
                    if (BidList.Contains(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6570)))
                    {
                        if (BidList.Replace(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8542), "").Split(';')[0].Contains(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8548)))
                        {
                            try
                            {
                                // Example: a value with no ';' splits into one element, so index 1
                                // throws IndexOutOfRangeException and the catch returns the same
                                // message. A value ending in ';' yields an empty second element
                                // and is rejected here. This split uses the original BidList, not
                                // the replaced text.
                                if (string.IsNullOrEmpty(BidList.Split(';')[1]))
                                {
                                    return l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8576);//该清单格式可能是不同的文件格式,或分包编号不匹配,请用全球眼制作正确的清单.
                                }
                            }
                            catch
                            {
                                return l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8576);
                            }
                        }
                    }
                    else if (BidList.Replace(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8542), "").Contains(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8548)))
                    {
                        return l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8576);//该清单格式可能是不同的文件格式,或分包编号不匹配,请用全球眼制作正确的清单.
                    }
                }
                // A null QDexport1011 (attribute absent) fails this test unless context.QDVersion
                // is also null.
                if (QDexport1011 != context.QDVersion)
                {
                    return l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5096);//清单格式非法
                }
            }
            catch
            {
                // Any exception while reading, such as a missing file or malformed XML, is
                // reported as an illegal format instead of being rethrown.
                return l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5096);//清单格式非法
            }
            //解析电子标时使用
            return "";
        }
    }
}
