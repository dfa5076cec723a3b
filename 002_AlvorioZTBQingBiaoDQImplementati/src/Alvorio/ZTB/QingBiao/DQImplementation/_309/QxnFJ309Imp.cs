/*
 * Checks import files in three stages, and the first stage that fails returns its message. A mark
 * attribute, decoded by the native StringSet, must contain one of three markers. The file version
 * must equal context.ZBQDVersion unless the project area name matches one exemption. A dexx
 * attribute must equal the one GetQDDexx reads from the decrypted tender file. Success returns an
 * empty string.
 */
namespace Alvorio.ZTB.QingBiao.DQImplementation._309;

using Alvorio.ZTB.QingBiao.Common;
using System;
using System.Runtime.InteropServices;
using System.Xml;

[AreaIdent("309", "", "", "1", "", "")]
class QxnFJ309Imp : QDCommon
{

    [DllImport("StringCal.Dll")]
    public static extern IntPtr StringSet(string content);

    public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
    {
        XmlDocument xml = new XmlDocument();
        xml.XmlResolver = null;
        xml.Load(XMLPath);
        // Null-conditional access turns a missing node or attribute into null, which takes the
        // rejection branch.
        string mark = xml.SelectSingleNode("UNREADABLE_7072")?.Attributes?["UNREADABLE_4686"]?.Value?.ToString();
        if (!string.IsNullOrEmpty(mark))
        {
            // The native result is read as an ANSI string from the returned pointer.
            mark = Marshal.PtrToStringAnsi(StringSet(mark));//调用C++DLL转换方法返回字符串
            if (!mark.Contains("UNREADABLE_7124") && !mark.Contains("UNREADABLE_7162") && !mark.Contains("UNREADABLE_7208"))
            {
                return "UNREADABLE_7256";
            }
        }
        else
        {
            return "UNREADABLE_7256";
        }
        XmlNode versionNode = xml.SelectSingleNode("UNREADABLE_5828");
        XmlNode qdNode = xml.SelectSingleNode("UNREADABLE_7338");
        string fileVersion = "";
        string fileDexx = "";
        // A missing version or dexx attribute is swallowed and leaves an empty string, which fails
        // its comparison unless the expected value is also empty.
        try
        {
            fileVersion = versionNode.Attributes["UNREADABLE_5274"].Value.ToString();
        }
        catch { }
        try
        {
            fileDexx = qdNode.Attributes["UNREADABLE_7392"].Value.ToString();
        }
        catch { }
        string zbqdVersion = AlvoRioQD.context.ZBQDVersion;
        string zbqdDexx = GetQDDexx();
        if (AlvoRioQD.GetProjectInfor().AreaName != "UNREADABLE_7404" && zbqdVersion != fileVersion)
        {
            return "UNREADABLE_7426";
        }
        if (zbqdDexx != fileDexx)
        {
            // The message embeds both the expected dexx and the file's dexx.
            return "UNREADABLE_7492" + zbqdDexx + "UNREADABLE_7516" + fileDexx + "UNREADABLE_7542";
        }
        return "";
    }

    /// <summary>
    /// Reads dexx from the file at context.ZBDecryptQDPath, preferring one node and falling back to
    /// another, and returns empty when the attribute is absent.
    /// </summary>
    private string GetQDDexx()
    {
        string qdPath = AlvoRioQD.context.ZBDecryptQDPath;
        string dexx = "";
        XmlDocument xml = new XmlDocument();
        xml.XmlResolver = null;
        xml.Load(qdPath);
        XmlNode node = xml.SelectSingleNode("UNREADABLE_7630");
        if (node == null)
        {
            node = xml.SelectSingleNode("UNREADABLE_7338");
        }
        xml.RemoveAll();
        xml.AppendChild(node);
        try
        {
            dexx = node.Attributes["UNREADABLE_7392"].Value;
        }
        catch { }
        return dexx;
    }
}
