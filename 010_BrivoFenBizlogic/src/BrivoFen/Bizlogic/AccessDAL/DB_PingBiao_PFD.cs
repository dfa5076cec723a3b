using System;
using System.Data;
using System.Linq;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Model;

namespace BrivoFen.Bizlogic.AccessDAL
{
    public partial class DB_PingBiao_PFD
    {
        /// <summary>Adds the scoring point (with a new RowGuid when it has none).</summary>
        public void Add(PingBiao_PFD model)
        {
            if (string.IsNullOrEmpty(model.RowGuid))
                model.RowGuid = Guid.NewGuid().ToString();
            ModelRows.Insert("PingBiao_PFD", model);
        }

        /// <summary>Writes the scoring point to its row (Row_ID).</summary>
        public void Update(PingBiao_PFD model)
        {
            ModelRows.Update("PingBiao_PFD", model, "Row_ID");
        }

        public void Delete(int rowId)
        {
            new DBHelper().ExecuteSql("delete from PingBiao_PFD where Row_ID=@p0", rowId);
        }

        /// <summary>Deletes all scoring points of the owner.</summary>
        public void DeleteByGuid(string clientGuid)
        {
            new DBHelper().ExecuteSql("delete from PingBiao_PFD where ClientGuid=@p0", clientGuid);
        }

        /// <summary>The scoring points matching the condition (it may end in "order by"), as the one table of a DataSet.</summary>
        public DataSet GetList(string where)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(new DBHelper().Query_Table("select * from PingBiao_PFD" + (string.IsNullOrEmpty(where) ? "" : " where " + where)));
            return ds;
        }

        public DataView Select(string where)
        {
            return GetList(where).Tables[0].DefaultView;
        }

        /// <summary>The scoring point of the row, or null.</summary>
        public PingBiao_PFD GetModel(int rowId)
        {
            DataTable table = new DBHelper().Query_Table("select * from PingBiao_PFD where Row_ID=@p0", rowId);
            return table.Rows.Count == 0 ? null : ModelRows.Read<PingBiao_PFD>(table.Rows[0]);
        }

        /// <summary>The next free top-level order number of the owner's points of the part: one more than the highest.</summary>
        public int GetMaxPFDXH(string clientGuid, int pfdType)
        {
            DataTable table = new DBHelper().Query_Table("select XH from PingBiao_PFD where ClientGuid=@p0 and PFDType=@p1", clientGuid, pfdType);
            int n;
            return table.Rows.Cast<DataRow>().Select(r => int.TryParse(Convert.ToString(r[0]).Split('.')[0], out n) ? n : 0).DefaultIfEmpty(0).Max() + 1;
        }
    }
}
