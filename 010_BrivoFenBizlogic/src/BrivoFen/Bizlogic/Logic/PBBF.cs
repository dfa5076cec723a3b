using System;
using System.Data;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Model;

namespace BrivoFen.Bizlogic.Logic
{
    /// <summary>
    /// The evaluation methods (评标办法) the current template offers: its table PBBF, one row per
    /// method (Mark, Text and the method's settings), and the scoring points and disqualification
    /// clauses each method starts with (its tables PingBiao_PFD and PingBiao_ZB_FBTK, by Mark).
    /// </summary>
    public class PBBF
    {
        /// <summary>A view of its own on the template's methods (empty when the template has none).</summary>
        public DataView GetPBBFList()
        {
            return new DataView(GlobalCache.Instance.CurTemplate.dsTemplate.Tables["PBBF"] ?? new DataTable("PBBF"));
        }

        /// <summary>
        /// The name a method gives a part or way of scoring: pfdDaoType lists them as
        /// "type:name;type:name"; "" when it names none for the type.
        /// </summary>
        public string GetPFDTypeRename(string pfdDaoType, string type)
        {
            foreach (string entry in (pfdDaoType ?? "").Split(';'))
            {
                string[] parts = entry.Split(':');
                if (parts.Length > 1 && parts[0] == type)
                    return parts[1];
            }
            return "";
        }

        /// <summary>
        /// Gives the owner the method's starting scoring points and clauses from the template in
        /// place of those it had.
        /// </summary>
        public void InsertPFDFromTemplate(string mark, string clientGuid)
        {
            DataSet ds = GlobalCache.Instance.CurTemplate.dsTemplate;
            new DB_PingBiao_PFD().DeleteByGuid(clientGuid);
            new DB_PingBiao_ZB_FBTK().DeleteByGuid(clientGuid);
            foreach (DataRow row in TemplateRows(ds, "PingBiao_PFD", mark))
            {
                PingBiao_PFD pfd = ModelRows.Read<PingBiao_PFD>(row);
                pfd.ClientGuid = clientGuid;
                pfd.RowGuid = pfd.PFDGuid = Guid.NewGuid().ToString();
                new DB_PingBiao_PFD().Add(pfd);
            }
            foreach (DataRow row in TemplateRows(ds, "PingBiao_ZB_FBTK", mark))
            {
                PingBiao_ZB_FBTK clause = ModelRows.Read<PingBiao_ZB_FBTK>(row);
                clause.ClientGuid = clientGuid;
                clause.RowGuid = Guid.NewGuid().ToString();
                new DB_PingBiao_ZB_FBTK().Add(clause);
            }
        }

        private static DataRow[] TemplateRows(DataSet ds, string table, string mark)
        {
            return ds.Tables.Contains(table) ? ds.Tables[table].Select("Mark='" + mark.Replace("'", "''") + "'") : new DataRow[0];
        }
    }
}
