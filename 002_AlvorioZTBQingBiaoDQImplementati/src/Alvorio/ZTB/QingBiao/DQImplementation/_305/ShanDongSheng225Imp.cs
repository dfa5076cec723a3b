/*
 * Validates import files by decrypting them with CheckHashQD's sixth generation and requiring one
 * version attribute to equal a fixed value.
 */
namespace Alvorio.ZTB.QingBiao.DQImplementation._305;

using Alvorio.ZTB.QingBiao.Common;
using System;
using System.Xml;

[AreaIdent("305", "", "", "", "", "")]
class ShanDongSheng225Imp : QDCommon
{

    public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
    {
        try
        {
            // The decrypted path replaces XMLPath, and a decrypt or load failure falls to the
            // outer catch.
            XMLPath = CheckHashQD.GetXmlFromFileNew(XMLPath, 1, CheckHashQD.EncryptGeneration.Sixth);
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.Load(XMLPath);
            try
            {
                if (!xml.SelectSingleNode("UNREADABLE_5828").Attributes["UNREADABLE_5274"].Value.Equals("UNREADABLE_7708"))
                {
                    return "UNREADABLE_6966";
                }
            }
            catch (Exception)
            {
                // A missing node or attribute is logged and reported apart from a plain value
                // mismatch.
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
