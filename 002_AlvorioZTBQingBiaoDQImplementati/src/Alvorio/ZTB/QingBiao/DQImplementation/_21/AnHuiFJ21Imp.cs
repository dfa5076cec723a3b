/*
 * Builds the region table for area 21 from an Access database. The engineering info string
 * supplies the body of a SELECT, and the FB_FGS_TABLE and ORG_INFO_TABLE rows of its result
 * (matched on JD_CODE) give the local and full codes. GenDQTable packs two fixed ids and the
 * table's JSON into one '$'-separated string. ConvertXML2PDF renames one area alias before handing
 * off to the base class, and CheckQDXML reports nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Alvorio.ZTB.QingBiao.Common;
using System.Windows.Forms;
using Alvorio.Data;
using System.Security.Cryptography;
using System.IO.Compression;
using Alvorio.ZTB.QingBiao.CA;

namespace Alvorio.ZTB.QingBiao.DQImplementation._21
{
    [AreaIdent("21", "", "", "1", "", "")]
    class AnHuiFJ21Imp : QDCommon
    {
        public override string GenDQTable(string dllPath, string path, string XMType = "")
        {
            string strEconGCInfo = Alvorio.ZTB.QingBiao.Common.ComFunction.GetEconGCInfo();
            if (string.IsNullOrEmpty(strEconGCInfo))
            {
                // With no engineering info there is nothing to query, so the base class builds the
                // table instead.
                return base.GenDQTable(dllPath, path, XMType);
            }
            string strEconTBFile = Alvorio.ZTB.QingBiao.Common.ComFunction.GetEconTBFile(TBContext.EconType.mdb, path, TBContext.Econ.TB);
            string strFBSqlId = "";
            string strDQSqlId = "";
            DataTable dt = new DataTable("List");
            dt.Columns.Add(new DataColumn("No"));
            dt.Columns.Add(new DataColumn("DQDM_LocalCode"));
            dt.Columns.Add(new DataColumn("DQDM_FullCode"));
            dt.Columns.Add(new DataColumn("DQDM_Desc"));

            // Only the first '|'-separated part is used, and it is appended to "SELECT ", so it
            // has to form the whole rest of the query.
            string[] lines = strEconGCInfo.Split('|');
            try
            {
                strFBSqlId = "FB_FGS_TABLE";
                strDQSqlId = "ORG_INFO_TABLE";

                DB db = new DB(Connection.GetConnectionString_Access2007(strEconTBFile, ""), ProviderType.Access2007);
                //拼接sql语句
                string sql = "SELECT " + lines[0];
                DataTable dtTemp = db.ExecuteDataView(sql).Table;
                // Exactly one row is produced, with an empty No. Both codes come from the
                // DATA_FIELD column of the matching JD_CODE row, and a missing FB_FGS_TABLE row
                // leaves the local code empty.
                DataRow dr = dt.NewRow();
                dr["No"] = "";
                dtTemp.DefaultView.RowFilter = "JD_CODE = 'FB_FGS_TABLE'";
                if (dtTemp.DefaultView.Count > 0)
                {
                    dr["DQDM_LocalCode"] = dtTemp.DefaultView[0]["DATA_FIELD"].ToString();
                }
                else
                {
                    dr["DQDM_LocalCode"] = "";
                }
                // Setting RowFilter again replaces the previous filter rather than narrowing it.
                // The full code falls back to the local code when the ORG_INFO_TABLE row is absent
                // or its DATA_FIELD is empty.
                dtTemp.DefaultView.RowFilter = "JD_CODE = 'ORG_INFO_TABLE'";
                if (dtTemp.DefaultView.Count > 0)
                {
                    dr["DQDM_FullCode"] = dtTemp.DefaultView[0]["DATA_FIELD"].ToString() == "" ? dr["DQDM_LocalCode"] : dtTemp.DefaultView[0]["DATA_FIELD"].ToString();
                }
                else
                {
                    dr["DQDM_FullCode"] = dr["DQDM_LocalCode"];
                }

                dt.Rows.Add(dr);
                db.CloseConn();
            }
            catch
            {
            }
            // The ids are assigned before anything in the try block can throw. If the query fails,
            // the catch discards the exception and the result is still
            // "FB_FGS_TABLE$ORG_INFO_TABLE$" followed by the JSON of a table with no rows.
            return strFBSqlId + "$" + strDQSqlId + "$" + JSONHelper.JsonSerializer(dt);
        }

        public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {

            // The alias GETXMLHASH is passed on as DQNJWLLS and every other name is passed
            // unchanged. ExtFile is never forwarded, so the base call always receives null.
            if (AreaName == "GETXMLHASH")
            {
                base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, "DQNJWLLS", null);
            }
            else
            {
                base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, null);
            }
        }

        /// <summary>
        /// Returns an empty message in every case, so no XSD check result is produced for this
        /// area.
        /// </summary>
        public override string CheckQDXML(string AreaName, string XmlFilePath, string clsDiQu, string clsProjectType, string clsBiaoDuanType, string strUseZBTempCode)
        {
            return "";
        }
    }
}
