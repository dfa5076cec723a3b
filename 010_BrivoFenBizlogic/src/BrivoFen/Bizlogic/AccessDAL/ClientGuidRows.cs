using System;
using System.Data;
using System.Linq;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.Bizlogic.AccessDAL
{
    /// <summary>Rows of a project table that belong to one owner (ClientGuid): the template's ("auto") or a bid section's.</summary>
    internal static class ClientGuidRows
    {
        /// <summary>
        /// Adds a copy of each row of fromGuid (narrowed by the condition, when one is given) as a
        /// row of toGuid, with a new RowGuid.
        /// </summary>
        public static void Copy(string table, string fromGuid, string toGuid, string condition)
        {
            DBHelper db = new DBHelper();
            DataTable rows = db.Query_Table("select * from " + table + " where ClientGuid=@p0" + (string.IsNullOrEmpty(condition) ? "" : " and " + condition), fromGuid);
            string[] columns = rows.Columns.Cast<DataColumn>().Select(c => c.ColumnName).Where(c => !c.Equals("Row_ID", StringComparison.OrdinalIgnoreCase)).ToArray();
            string sql = "insert into " + table + "(" + string.Join(",", columns) + ") values(" + string.Join(",", columns.Select((c, i) => "@p" + i)) + ")";
            foreach (DataRow row in rows.Rows)
                db.ExecuteSql(sql, columns.Select(c => c.Equals("ClientGuid", StringComparison.OrdinalIgnoreCase) ? toGuid
                    : c.Equals("RowGuid", StringComparison.OrdinalIgnoreCase) ? Guid.NewGuid().ToString() : row[c]).ToArray());
        }
    }

    /// <summary>The evaluation method's scoring items (PingBiao_PFD).</summary>
    public partial class DB_PingBiao_PFD
    {
        public void Copy(string fromGuid, string toGuid) { ClientGuidRows.Copy("PingBiao_PFD", fromGuid, toGuid, ""); }
    }

    /// <summary>The bid file formats of the evaluation method (PingBiao_ZB_FBTK).</summary>
    public partial class DB_PingBiao_ZB_FBTK
    {
        public void Copy(string fromGuid, string toGuid) { ClientGuidRows.Copy("PingBiao_ZB_FBTK", fromGuid, toGuid, ""); }
    }

    /// <summary>The goods bill (HWQingDan).</summary>
    public class DB_HWQingDan
    {
        public void Copy(string fromGuid, string toGuid) { ClientGuidRows.Copy("HWQingDan", fromGuid, toGuid, ""); }
    }
}
