using System;
using System.Data;
using System.Linq;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.Bizlogic.Logic
{
    public partial class SCFile
    {
        /// <summary>
        /// What bidders must submit, for a section that has none yet (004's BSTool.GetSelectTBFileContent):
        /// a ZBGL_TBFileNodes row of the ClientGuid for each row of the template's ZBTemplate_TBFileNode,
        /// with the template row's values of the columns both have and its RowGuid as TemplateRowGuid.
        /// </summary>
        public virtual void InsertTBFileIfNotExisted(string clientGuid)
        {
            CopyTemplateNodes("ZBTemplate_TBFileNode", "ZBGL_TBFileNodes", clientGuid);
        }

        /// <summary>The same for the other parts (the template's ZBTemplate_TBFileOtherNode into ZBGL_TBFileOtherNodes).</summary>
        public virtual void InsertTBOtherFileIfNotExisted(string clientGuid)
        {
            CopyTemplateNodes("ZBTemplate_TBFileOtherNode", "ZBGL_TBFileOtherNodes", clientGuid);
        }

        /// <summary>The customer variant's name of ReplaceIllegal (for the names of files it stores).</summary>
        public static string ReplaceIllegal1(string text)
        {
            return ReplaceIllegal(text);
        }

        private static void CopyTemplateNodes(string templateTable, string table, string clientGuid)
        {
            DataTable template = GlobalCache.Instance.CurTemplate.dsTemplate.Tables[templateTable];
            DBHelper db = new DBHelper();
            if (template == null || db.Query_Table("select 1 from " + table + " where ClientGuid=@p0", clientGuid).Rows.Count > 0)
                return;
            string[] columns = db.GetColumns(table).Rows.Cast<DataRow>().Select(r => r["COLUMN_NAME"].ToString())
                .Where(c => template.Columns.Contains(c) && !new[] { "Row_ID", "RowGuid", "ClientGuid", "TemplateRowGuid" }.Contains(c)).ToArray();
            string sql = "insert into " + table + "(RowGuid, ClientGuid, TemplateRowGuid" + string.Concat(columns.Select(c => ", " + c))
                + ") values(@p0, @p1, @p2" + string.Concat(columns.Select((c, i) => ", @p" + (i + 3))) + ")";
            foreach (DataRow row in template.Rows)
                db.ExecuteSql(sql, new object[] { Guid.NewGuid().ToString(), clientGuid, template.Columns.Contains("RowGuid") ? row["RowGuid"] : "" }.Concat(columns.Select(c => row[c])).ToArray());
        }
    }
}
