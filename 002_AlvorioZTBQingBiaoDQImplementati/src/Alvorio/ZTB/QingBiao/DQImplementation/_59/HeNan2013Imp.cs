/*
 * Area "59" hooks: PDF conversion is forwarded by reflection to a method on a caller-supplied
 * object, and the import check accepts a list only when its first QDMain element's VERSION
 * attribute equals the context's QDVersion.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Alvorio.ZTB.QingBiao.Common;
namespace Alvorio.ZTB.QingBiao.DQImplementation._59
{
    [AreaIdent("59", "", "", "", "", "")]
    class HeNan2013Imp : QDCommon
    {
        public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            // Looks first for the overload that takes exactly ten strings; if the type has none,
            // mi is null and the shorter call below is used.
            MethodInfo mi = tp.GetMethod("ConvertXML2PDF", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
            if (mi != null)
            {
                // The first and last arguments are passed as empty strings, and only the first
                // extra file is forwarded.
                mi.Invoke(obj, new object[] { @"", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, ExtFile[0], "" });
            }
            else
            {
                // The fallback looks the method up by name alone and passes just the first five
                // arguments.
                mi = tp.GetMethod("ConvertXML2PDF");
                mi.Invoke(obj, new object[] { @"", XMLPath, SMPDFFile, CoverPDFFile, OutPDF });
            }

        }
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            XMLPath = ComFunction.GetEconTBFile(XMLPath);
            string checkresults = "";
            try
            {
                XmlReader reader = XmlReader.Create(XMLPath);
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == "QDMain")
                    {
                        checkresults = reader.GetAttribute("VERSION");
                        break;
                    }
                }
                reader.Close();
                // A missing QDMain or VERSION leaves checkresults empty or null, so the list
                // passes only if QDVersion compares equal to that value.
                if (checkresults != this.context.QDVersion)
                {
                    return "资料清单不是本评标体系版本";
                }
            }
            catch
            {
                // Unreadable or malformed files get the same mismatch message as a wrong version.
                return "资料清单不是本评标体系版本";
            }
            return "";
        }

    }
}
