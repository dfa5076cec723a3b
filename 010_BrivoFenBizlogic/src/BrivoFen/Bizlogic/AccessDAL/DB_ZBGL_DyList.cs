using System.Data;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Model;

namespace BrivoFen.Bizlogic.AccessDAL
{
    /// <summary>The open project's clarification rounds (ZBGL_DyList).</summary>
    public partial class DB_ZBGL_DyList
    {
        /// <summary>The rows matching the condition (all for ""), as the one table of a DataSet.</summary>
        public DataSet GetList(string where)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(new DBHelper().Query_Table("select * from ZBGL_DyList" + (string.IsNullOrEmpty(where) ? "" : " where " + where)));
            return ds;
        }

        /// <summary>The rows matching the condition (all for "").</summary>
        public DataView Select(string where)
        {
            return GetList(where).Tables[0].DefaultView;
        }

        /// <summary>Adds the round; its name is its number.</summary>
        public void Add(ZBGL_DyList model)
        {
            new DBHelper().ExecuteSql("insert into ZBGL_DyList(DyGuid, ClientGuid, DyNum, DyName, CreateDate) values(@p0, @p0, @p1, @p2, @p3)",
                model.DyGuid, model.Dynum, model.Dynum.ToString(), model.CreateDate);
        }
    }
}
