/*
 * Builds a JSON table of ID and Dqr values from a bill-of-quantities XML file when GetEconGCInfo
 * supplies a lookup spec, and otherwise returns the result of GenDQTableByQDPDFWriterDlg. The spec
 * is a '|'-separated string: an XPath that selects nodes, then the attribute name read for ID,
 * then the one read for Dqr.
 */
using System;
using System.Xml;
using Alvorio.ZTB.QingBiao.Common;
using System.Runtime.InteropServices;
using Alvorio.ZTB.QingBiao.Models;
using System.Windows.Forms;

namespace Alvorio.ZTB.QingBiao.DQImplementation._180
{
    [AreaIdent("180", "", "", "", "", "")]
    class JiangSu180XmlImple : QDCommon
    {
        [DllImport("StringCal.Dll", EntryPoint = "StringSet")]
        public static extern IntPtr StringSet(String content);

        public override string GenDQTable(string dllPath, string qdPath, string XMType = "")
        {
            string ECONGCInfo = ComFunction.GetEconGCInfo();
            // A null or empty spec means no lookup is configured, so GenDQTableByQDPDFWriterDlg
            // produces the result instead.
            if (string.IsNullOrEmpty(ECONGCInfo))
            {
                return GenDQTableByQDPDFWriterDlg(dllPath, qdPath, XMType);
            }
            else
            {
                string jsonstr, json1;
                System.Data.DataTable dt = new System.Data.DataTable("General");
                dt.Columns.Add(new System.Data.DataColumn("status"));
                dt.Columns.Add(new System.Data.DataColumn("ID"));
                dt.Columns.Add(new System.Data.DataColumn("Dqr"));
                string[] strArray = ECONGCInfo.Split('|');

                jsonstr = "{\"" + dt.TableName + "\": " + Environment.NewLine;
                json1 = Environment.NewLine + "}";
                int k1 = 0;
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                // Any failure ends the loop silently, such as a spec with fewer than three parts
                // or a node that lacks one of the attributes. Rows already added are still
                // serialized, so the result may be partial or an empty table.
                try
                {
                    xmlDoc.Load(qdPath);
                    // With spec "a|b|c", each node matched by XPath a becomes one row: status is
                    // its 1-based position, ID is attribute b and Dqr is attribute c.
                    foreach (XmlNode NodeOne in xmlDoc.SelectNodes(strArray[0]))
                    {
                        k1 = k1 + 1;
                        System.Data.DataRow dr = dt.NewRow();
                        dr["status"] = k1.ToString();
                        dr["ID"] = NodeOne.Attributes[strArray[1]].Value;
                        dr["Dqr"] = NodeOne.Attributes[strArray[2]].Value;
                        dt.Rows.Add(dr);

                    }
                }
                catch
                (System.Exception)
                {
                }


                // Output is the table-name header, the serialized table (an array), then the
                // closing "}", in that order.
                return jsonstr + JSONHelper.JsonSerializer(dt) + json1;
            }
        }
    }
}
