using System.Data;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Model;

namespace BrivoFen.Bizlogic.AccessDAL
{
    /// <summary>The open project's bid-section table ZBGL_BiaoDuanInfo (one row).</summary>
    public class DB_BiaoDuanInfo
    {
        /// <summary>The rows matching the condition (all for "").</summary>
        public DataView Select(string where)
        {
            return new DBHelper().Query_Table("select * from ZBGL_BiaoDuanInfo" + (string.IsNullOrEmpty(where) ? "" : " where " + where)).DefaultView;
        }

        /// <summary>The project's bid section.</summary>
        public BiaoDuanInfo GetSingleModel()
        {
            DataRow row = new DBHelper().Query_Table("select * from ZBGL_BiaoDuanInfo limit 1").Rows[0];
            return new BiaoDuanInfo
            {
                RowGuid = row["RowGuid"].ToString(),
                BdGuid = row["BdGuid"].ToString(),
                UseZBTempCode = row["UseZBTempCode"].ToString(),
                FileVersionGuid = row["FileVersionGuid"].ToString(),
                FileVersionName = row["FileVersionName"].ToString()
            };
        }

        public void Update(BiaoDuanInfo model)
        {
            new DBHelper().ExecuteSql("update ZBGL_BiaoDuanInfo set BdGuid=@p0, UseZBTempCode=@p1, FileVersionGuid=@p2, FileVersionName=@p3 where RowGuid=@p4",
                model.BdGuid, model.UseZBTempCode, model.FileVersionGuid, model.FileVersionName, model.RowGuid);
        }
    }
}
