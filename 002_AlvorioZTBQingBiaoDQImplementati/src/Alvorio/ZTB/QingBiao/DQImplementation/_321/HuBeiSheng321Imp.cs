/*
 * Validates import files by loading the XML as given and requiring one version attribute to equal
 * a fixed value.
 */
namespace Alvorio.ZTB.QingBiao.DQImplementation._321;

using Alvorio.ZTB.QingBiao.Common;
using System;
using System.Xml;

[AreaIdent("321", "", "", "3", "", "")]
class HuBeiSheng321Imp : QDCommon
{

    public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
    {
        try
        {
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.Load(XMLPath);
            try
            {
                // A mismatch, a missing node or attribute, and a load failure each return their
                // own message; the last two are also logged.
                if (!xml.SelectSingleNode("UNREADABLE_5828").Attributes["UNREADABLE_5274"].Value.Equals("UNREADABLE_6956"))
                {
                    return "UNREADABLE_6966";
                }
            }
            catch (Exception)
            {
                Golobal.Log.Error("UNREADABLE_6990");
                return "UNREADABLE_7010";
            }
        }
        catch
        {
            Golobal.Log.Error("UNREADABLE_7032");
            return "UNREADABLE_7050";
        }
        return "";
    }
}
