using System.Data;

namespace BrivoFen.Bizlogic.Component
{
    /// <summary>The names under which the customer variant (004) runs its statements.</summary>
    public partial class DBHelper
    {
        /// <summary>The rows of the query as the only table of a DataSet.</summary>
        public DataSet Query(string sql)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(Query_Table(sql));
            return ds;
        }

        public DataView ExecuteDataView(string sql)
        {
            return Query_Table(sql).DefaultView;
        }

        /// <summary>The same as ExecuteDataView (the variant reads single rows through it).</summary>
        public DataView ExecuteReader(string sql)
        {
            return ExecuteDataView(sql);
        }

        public int ExecuteNonQuery(string sql)
        {
            return ExecuteSql(sql);
        }

        /// <summary>The first column of the first row as text; "" when there is none.</summary>
        public string ExecuteToString(string sql)
        {
            object value = GetSingle(sql);
            return value == null ? "" : value.ToString();
        }
    }
}
