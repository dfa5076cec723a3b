using System.Data;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Model;

namespace BrivoFen.Bizlogic.AccessDAL
{
    /// <summary>The items recorded at the bid opening (KBInfoSet).</summary>
    public partial class DB_KBInfoSet
    {
        public void Add(KBInfoSet model)
        {
            ModelRows.Insert("KBInfoSet", model);
        }

        /// <summary>Writes the item to its row (RowGuid); false when there is no such row.</summary>
        public bool Update(KBInfoSet model)
        {
            return new DBHelper().ExecuteSql("update KBInfoSet set Item=@p1, ItemStyle=@p2, DanWei=@p3, Remark=@p4 where RowGuid=@p0",
                model.RowGuid, model.Item, model.ItemStyle, model.DanWei, model.Remark) > 0;
        }

        /// <summary>Deletes the item of the row; false when there is no such row.</summary>
        public bool Delete(string rowGuid)
        {
            return new DBHelper().ExecuteSql("delete from KBInfoSet where RowGuid=@p0", rowGuid) > 0;
        }

        /// <summary>The items matching the condition, as the one table of a DataSet.</summary>
        public DataSet GetList(string where)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(new DBHelper().Query_Table("select * from KBInfoSet" + (string.IsNullOrEmpty(where) ? "" : " where " + where)));
            return ds;
        }

        /// <summary>The owner's items in the order they were added.</summary>
        public DataView SelectByClientGuid(string clientGuid)
        {
            return new DBHelper().Query_Table("select * from KBInfoSet where ClientGuid=@p0 order by Row_ID", clientGuid).DefaultView;
        }

        public void Copy(string fromGuid, string toGuid) { ClientGuidRows.Copy("KBInfoSet", fromGuid, toGuid, ""); }
    }
}
