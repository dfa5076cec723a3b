/*
 * Changes two behaviours. PDF conversion renames one area name before deferring to the base class.
 * The import check compares the header version attribute with context.QDVersion.
 */
namespace Alvorio.ZTB.QingBiao.DQImplementation._294;

using Alvorio.ZTB.QingBiao.Common;
using System;
using System.Xml;

[AreaIdent("294", "", "", "1", "", "")]
class HeilLongJiangFJ294 : QDCommon
{

    public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
    {
        // Only an exact match is replaced; every other name passes through unchanged.
        if (AreaName == "UNREADABLE_7718")
        {
            AreaName = "UNREADABLE_7738";
        }
        base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, ExtFile);
    }

    public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
    {
        XMLPath = ComFunction.GetEconTBFile(XMLPath);
        string version = "";
        try
        {
            // Reading stops at the first matching element. If none is found, version stays empty
            // and fails unless QDVersion is also empty.
            XmlReader reader = XmlReader.Create(XMLPath);
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name == "UNREADABLE_5250")
                {
                    version = reader.GetAttribute("UNREADABLE_5274");
                    break;
                }
            }
            reader.Close();
            if (version != context.QDVersion)
            {
                return "UNREADABLE_7426";
            }
        }
        catch
        {
            // Read errors return the same message as a version mismatch.
            return "UNREADABLE_7426";
        }
        return "";
    }
}
