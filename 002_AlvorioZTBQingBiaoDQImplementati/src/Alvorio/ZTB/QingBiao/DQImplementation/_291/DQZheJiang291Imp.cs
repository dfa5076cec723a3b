/*
 * Checks an imported bid file by recomputing a hash over two header attributes and comparing it
 * with a stored attribute. QDImportCheck first resolves the real file through
 * ComFunction.GetEconTBFile, then builds the expected value with StringToUnicode and GetMD5. A
 * mismatch returns a message; a match returns an empty string.
 */
namespace Alvorio.ZTB.QingBiao.DQImplementation._291;

using Alvorio.ZTB.QingBiao.Common;
using System;
using System.Text;
using System.Web.Security;
using System.Xml;

[AreaIdent("291", "", "DQWenZhou", "2", "", "")]
class DQZheJiang291Imp : QDCommon
{

    public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
    {
        string result = "";
        XMLPath = ComFunction.GetEconTBFile(XMLPath);
        try
        {
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.Load(XMLPath);
            XmlNode headNode = xml.SelectSingleNode("UNREADABLE_5250");
            string first = headNode.Attributes["UNREADABLE_5816"].Value;
            string second = headNode.Attributes["UNREADABLE_7766"].Value;
            // The first attribute is hex-encoded per character, joined with a fixed literal and
            // the second attribute, then hashed and upper-cased before the comparison.
            string hash = GetMD5(StringToUnicode(first) + "\u4e13\u76d1\u7ba1\u5904" + second).ToUpper();
            if (xml.SelectSingleNode("UNREADABLE_7778").Attributes["UNREADABLE_4686"].Value != hash)
            {
                result = "该文件不可用！";
            }
        }
        catch (Exception)
        {
            // Any failure, including a missing node or attribute, becomes an exception rather than
            // a message string.
            throw new Exception("UNREADABLE_6732");
        }
        return result;
    }

    /// <summary>
    /// Walks the UTF-16 little-endian bytes two at a time, so each char contributes its high byte
    /// and then its low byte, each padded to at least two characters, to one format call.
    /// </summary>
    protected string StringToUnicode(string value)
    {
        byte[] bytes = Encoding.Unicode.GetBytes(value);
        StringBuilder builder = new StringBuilder();
        for (int i = 0; i < bytes.Length; i += 2)
        {
            builder.AppendFormat("UNREADABLE_7812", bytes[i + 1].ToString("UNREADABLE_7830").PadLeft(2, '0'), bytes[i].ToString("UNREADABLE_7830").PadLeft(2, '0'));
        }
        return builder.ToString();
    }

    /// <summary>
    /// Hashes through FormsAuthentication.HashPasswordForStoringInConfigFile with the algorithm
    /// named by the literal; exceptions reach the caller.
    /// </summary>
    public static string GetMD5(string key)
    {
        try
        {
            return FormsAuthentication.HashPasswordForStoringInConfigFile(key, "UNREADABLE_7836");
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
}
