/*
 * Builds a "name|label|json" string for area 229. If ComFunction.GetEconGCInfo returns nothing, it
 * delegates to GenDQTableByQDPDFWriterDlg. Otherwise it loads the XML at path and turns each
 * /GCJS/QDindex/add node into a row holding a running number and the text of the node's first two
 * children.
 */
using System;
using System.Data;
using System.Xml;
using Alvorio.ZTB.QingBiao.Common;

namespace Alvorio.ZTB.QingBiao.DQImplementation._229
{
    [AreaIdent("229", "", "", "1", "", "")]
    class JaldaNexFJ229Imp : QDCommon
    {
        public override string GenDQTable(string dllPath, string path, string XMType = "")
        {
            string dqinfo = ComFunction.GetEconGCInfo();
            if (string.IsNullOrEmpty(dqinfo))
            {
                return GenDQTableByQDPDFWriterDlg(dllPath, path, XMType);
            }
            string DQName = string.Empty;
            string XMNAME = string.Empty;
            DataTable dt = new DataTable("Table1");
            dt.Columns.Add(new DataColumn("code"));
            dt.Columns.Add(new DataColumn("name"));
            dt.Columns.Add(new DataColumn("name1"));
            string[] t = dqinfo.Split(new char[] { '|' });
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(path);
            DQName = "湖北省工程项目";
            XMNAME = "项目";
            // Codes start at 1. Three add nodes give codes "1", "2" and "3" in document order.
            int rownum = 0;
            foreach (XmlNode ZBInfo in xmlDoc.SelectNodes("/GCJS/QDindex/add"))
            {
                rownum = rownum + 1;
                DataRow dr = dt.NewRow();
                dr["code"] = rownum.ToString();
                // Each add node needs at least two child nodes, because indexing past the end
                // yields null and InnerText then throws.
                dr["name"] = ZBInfo.ChildNodes[0].InnerText;
                dr["name1"] = ZBInfo.ChildNodes[1].InnerText;
                dt.Rows.Add(dr);
            }
            // The fixed name and label come first, for example "湖北省工程项目|项目|" followed by the
            // serialized table.
            return DQName + "|" + XMNAME + "|" + JSONHelper.JsonSerializer(dt);
        }
    }
}
