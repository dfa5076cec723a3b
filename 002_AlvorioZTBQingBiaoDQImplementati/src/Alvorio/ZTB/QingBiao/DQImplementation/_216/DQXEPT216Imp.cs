/*
 * Builds the region table for area 216 by streaming an XML file rather than querying a database.
 * When no engineering info is available it falls back to the PDF writer dialog route. The
 * engineering info string, split on '|', names the element and the two attributes to read, and the
 * result is the same '$'-separated ids-plus-JSON string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Alvorio.ZTB.QingBiao.Common;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Alvorio.Data;
using Alvorio.ZTB.QingBiao.CA;

namespace Alvorio.ZTB.QingBiao.DQImplementation._216
{
    [AreaIdent("216", "DQXEPT", "", "3", "", "")]
    class DQXEPT216Imp : QDCommon
    {
        public override string GenDQTable(string dllPath, string qdPath, string XMType = "")
        {
            string strEconGCInfo = Alvorio.ZTB.QingBiao.Common.ComFunction.GetEconGCInfo();
            if (string.IsNullOrEmpty(strEconGCInfo))
            {
                return GenDQTableByQDPDFWriterDlg(dllPath, qdPath, XMType);
            }
            string strEconTBFile = Alvorio.ZTB.QingBiao.Common.ComFunction.GetEconTBFile(qdPath);
            string strFBSqlId;
            string strDQSqlId;
            DataTable dt = new DataTable("List");
            dt.Columns.Add(new DataColumn("No"));
            dt.Columns.Add(new DataColumn("DQDM_LocalCode"));
            dt.Columns.Add(new DataColumn("DQDM_FullCode"));
            dt.Columns.Add(new DataColumn("DQDM_Desc"));

            // Expects at least three parts: element name, local code attribute and full code
            // attribute. For "Org|Code|Full", each <Org Code="01" Full="0101"/> becomes a row,
            // numbered "1", "2" and so on in document order.
            string[] lines = strEconGCInfo.Split('|');
                strFBSqlId = "FB_FGS_TABLE";
                strDQSqlId = "ORG_INFO_TABLE";

                XmlReader reader = XmlReader.Create(strEconTBFile);

                int index = 0;

                // The forward-only reader visits every element, so matches at any depth are
                // collected in a single pass; DQDM_Desc is never filled.
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == lines[0])
                    {
                        index++;
                        DataRow dr = dt.NewRow();
                        dr["No"] = index.ToString();
                        dr["DQDM_LocalCode"] = reader.GetAttribute(lines[1]);
                        dr["DQDM_FullCode"] = reader.GetAttribute(lines[2]);
                        dt.Rows.Add(dr);
                    }
                }
                reader.Close();
            return strFBSqlId + "$" + strDQSqlId + "$" + JSONHelper.JsonSerializer(dt);
        }
    }
}
