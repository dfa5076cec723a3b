using System.Data;

namespace BrivoFen.Bizlogic.Component
{
    public partial class DBHelper
    {
        /// <summary>The rows of the query as the one table of a DataSet.</summary>
        public DataSet Query(string sql)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(Query_Table(sql));
            return ds;
        }
    }
}
