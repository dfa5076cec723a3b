/*
 * Builds a numbered three-column table from an XML bill file and returns it as JSON behind two
 * prefix strings. A configuration string from ComFunction.GetEconGCInfo is split on '|' into an
 * XPath and two attribute names. When that string is empty, the inherited PDF-writer dialog
 * generator handles the request instead.
 */
namespace Alvorio.ZTB.QingBiao.DQImplementation._290;

using Alvorio.ZTB.QingBiao.Common;
using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Xml;

[AreaIdent("290", "", "", "", "", "")]
class JiangSu290XmlImple : QDCommon
{

    [DllImport("StringCal.Dll")]
    public static extern IntPtr StringSet(string content);

    public override string GenDQTable(string dllPath, string qdPath, string XMType = "")
    {
        string gcInfo = ComFunction.GetEconGCInfo();
        // Null or empty config means there is no extraction rule, so nothing below runs.
        if (string.IsNullOrEmpty(gcInfo))
        {
            return GenDQTableByQDPDFWriterDlg(dllPath, qdPath, XMType);
        }
        string head, title;
        DataTable table = new DataTable("UNREADABLE_4242");
        table.Columns.Add(new DataColumn("UNREADABLE_4254"));
        table.Columns.Add(new DataColumn("UNREADABLE_4262"));
        table.Columns.Add(new DataColumn("UNREADABLE_4270"));
        // Example: "a/b|x|y" selects every a/b node and copies attributes x and y; fewer than
        // three parts throws inside the try and gives an empty table.
        string[] parts = gcInfo.Split(new char[] { '|' });
        head = "UNREADABLE_4282";
        title = "UNREADABLE_4294";
        int index = 0;
        XmlDocument xml = new XmlDocument();
        xml.XmlResolver = null;
        try
        {
            xml.Load(qdPath);
            foreach (XmlNode node in xml.SelectNodes(parts[0]))
            {
                // Row numbers start at 1.
                index++;
                DataRow row = table.NewRow();
                row["UNREADABLE_4254"] = index.ToString();
                row["UNREADABLE_4262"] = node.Attributes[parts[1]].Value;
                row["UNREADABLE_4270"] = node.Attributes[parts[2]].Value;
                // A row is added only after both attributes are read, so a failure mid-loop keeps
                // earlier rows and the partial table is still serialized.
                table.Rows.Add(row);
            }
        }
        catch (Exception)
        {
        }
        return head + "UNREADABLE_4306" + title + "UNREADABLE_4306" + JSONHelper.JsonSerializer(table);
    }
}
