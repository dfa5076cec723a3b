/*
 * Builds the sheet index for this area's bill file. It loads the XML and turns each listed table
 * into a row numbered from 1. It returns a header JSON, a column header and the serialized rows
 * joined by "//". Two layouts are handled: first the children of the root node, read by their
 * table-title attribute; if that pass throws, every element in the document that carries a title
 * attribute.
 */
using Alvorio.ZTB.QingBiao.Common;
using System.Xml;
using System.Web;
using Alvorio.Data;
using System.Data.SqlClient;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using AlvorioXSDCheck;
using System.Web.UI;

namespace Alvorio.ZTB.QingBiao.DQImplementation._3
{
    [AreaIdent("3", "", "DQJiangXi", "3", "", "")]
    class JiangXiSheng3Imp : QDCommon
    {
        public override string GenDQTable(string dllPath, string qdPath, string XMType = "")
        {
            string strJson, strXJTable;
            DataTable dtHashtableXJ = new DataTable("HashtableXJ");
            dtHashtableXJ.Columns.Add(new DataColumn("RowNumber"));
            dtHashtableXJ.Columns.Add(new DataColumn("Code"));
            dtHashtableXJ.Columns.Add(new DataColumn("ItemName"));
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            // With no resolver, the load does not fetch external DTDs or entities.
            xmlDoc.XmlResolver = null;
            strJson = @"{""总表"":""是""}";
            strXJTable = @"序号\项目名称";
            int rowNumber = 0;
            // Load sits outside the try, so a missing or malformed file throws to the caller
            // instead of reaching the fallback.
            xmlDoc.Load(qdPath);
            try 
            {
                XmlNodeList nodeList = xmlDoc.SelectSingleNode("根节点").ChildNodes;
                foreach(XmlNode node in nodeList)
                {
                    rowNumber++;
                    DataRow dr = dtHashtableXJ.NewRow();
                    dr["RowNumber"] = rowNumber.ToString();
                    // Code repeats the row number, so three children give rows whose RowNumber and
                    // Code are 1, 2 and 3.
                    dr["Code"] = rowNumber.ToString();
                    dr["ItemName"] = node.Attributes["表格标题"].Value;
                    dtHashtableXJ.Rows.Add(dr);
                }
            }
            catch
            {
                // Reached when the root node is absent or a child lacks the table-title attribute;
                // rows added before the throw stay in the table and numbering continues from
                // there.
                XmlNodeList nodeList = xmlDoc.SelectNodes("//*[@标题]");
                foreach (XmlNode node in nodeList)
                {
                    rowNumber++;
                    DataRow dr = dtHashtableXJ.NewRow();
                    dr["RowNumber"] = rowNumber.ToString();
                    dr["Code"] = rowNumber.ToString();
                    dr["ItemName"] = node.Attributes["标题"].Value;
                    dtHashtableXJ.Rows.Add(dr);
                }
            }

            return strJson + "//" + strXJTable + "//" + JSONHelper.JsonSerializer(dtHashtableXJ);
        }
    }
}
