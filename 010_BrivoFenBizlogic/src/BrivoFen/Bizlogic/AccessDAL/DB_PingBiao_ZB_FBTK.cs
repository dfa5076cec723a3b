using System;
using System.Data;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Model;

namespace BrivoFen.Bizlogic.AccessDAL
{
    public partial class DB_PingBiao_ZB_FBTK
    {
        /// <summary>Adds the clause (with a new RowGuid when it has none).</summary>
        public void Add(PingBiao_ZB_FBTK model)
        {
            if (string.IsNullOrEmpty(model.RowGuid))
                model.RowGuid = Guid.NewGuid().ToString();
            ModelRows.Insert("PingBiao_ZB_FBTK", model);
        }

        /// <summary>Writes the clause to its row (Row_ID).</summary>
        public void Update(PingBiao_ZB_FBTK model)
        {
            ModelRows.Update("PingBiao_ZB_FBTK", model, "Row_ID");
        }

        public void Delete(int rowId)
        {
            new DBHelper().ExecuteSql("delete from PingBiao_ZB_FBTK where Row_ID=@p0", rowId);
        }

        public void DeleteByGuid(string clientGuid)
        {
            new DBHelper().ExecuteSql("delete from PingBiao_ZB_FBTK where ClientGuid=@p0", clientGuid);
        }

        /// <summary>Deletes the owner's clauses that were added but never given a text.</summary>
        public void DeleteAllNullFBTK(string clientGuid)
        {
            new DBHelper().ExecuteSql("delete from PingBiao_ZB_FBTK where ClientGuid=@p0 and ifnull(trim(FeiBiaoReason),'')=''", clientGuid);
        }

        /// <summary>
        /// The clauses matching the condition as the page lists them, as the one table of a
        /// DataSet: 序号 (the row's key), 废标原因 (the text) and the flags isOriginalFB,
        /// IsYuWeiFile, BiaoHao; the condition may name the columns either way. A condition with
        /// its own order (the customer variant's page: "… Order By Row_ID asc") gets the columns
        /// that page lists: Row_ID, RowGuid, ClientGuid, BiaoDuanGuid, OrderNum, FeiBiaoReason.
        /// </summary>
        public DataSet GetList(string where)
        {
            DataSet ds = new DataSet();
            bool ordered = (where ?? "").IndexOf("order by", StringComparison.OrdinalIgnoreCase) >= 0;
            ds.Tables.Add(new DBHelper().Query_Table((ordered ? "select Row_ID, RowGuid, ClientGuid, BiaoDuanGuid, OrderNum, FeiBiaoReason from PingBiao_ZB_FBTK"
                : "select Row_ID as 序号, FeiBiaoReason as 废标原因, isOriginalFB, IsYuWeiFile, BiaoHao from PingBiao_ZB_FBTK")
                + (string.IsNullOrEmpty(where) ? "" : " where " + where) + (ordered ? "" : " order by Row_ID")));
            return ds;
        }

        /// <summary>The rows matching the condition (all for "").</summary>
        public DataView Select(string where)
        {
            return new DBHelper().Query_Table("select * from PingBiao_ZB_FBTK" + (string.IsNullOrEmpty(where) ? "" : " where " + where)).DefaultView;
        }

        /// <summary>The clause of the row, or null.</summary>
        public PingBiao_ZB_FBTK GetModel(int rowId)
        {
            DataTable table = new DBHelper().Query_Table("select * from PingBiao_ZB_FBTK where Row_ID=@p0", rowId);
            return table.Rows.Count == 0 ? null : ModelRows.Read<PingBiao_ZB_FBTK>(table.Rows[0]);
        }
    }
}
