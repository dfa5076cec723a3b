using System;
using System.Data;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Model;

namespace BrivoFen.Bizlogic.AccessDAL
{
    public partial class DB_ZBGL_DyList
    {
        /// <summary>The round whose owner guid is clientGuid, or null.</summary>
        public ZBGL_DyList GetModel(string clientGuid)
        {
            DataTable table = new DBHelper().Query_Table("select * from ZBGL_DyList where ClientGuid=@p0", clientGuid);
            if (table.Rows.Count == 0)
                return null;
            DataRow row = table.Rows[0];
            return new ZBGL_DyList
            {
                DyGuid = row["ClientGuid"].ToString(),
                Dynum = row["DyNum"] is DBNull ? 0 : Convert.ToInt32(row["DyNum"]),
                CreateDate = row["CreateDate"] is DBNull ? DateTime.MinValue : Convert.ToDateTime(row["CreateDate"]),
                LastGenDate = row["LastGenDate"] is DBNull || row["LastGenDate"].ToString() == "" ? (DateTime?)null : Convert.ToDateTime(row["LastGenDate"]),
                LastGenSavePath = row["LastGenSavePath"].ToString()
            };
        }

        /// <summary>Writes the round's final-file date and path back.</summary>
        public void Update(ZBGL_DyList model)
        {
            new DBHelper().ExecuteSql("update ZBGL_DyList set LastGenDate=@p0, LastGenSavePath=@p1 where ClientGuid=@p2",
                (object)model.LastGenDate ?? DBNull.Value, model.LastGenSavePath, model.DyGuid);
        }
    }
}
