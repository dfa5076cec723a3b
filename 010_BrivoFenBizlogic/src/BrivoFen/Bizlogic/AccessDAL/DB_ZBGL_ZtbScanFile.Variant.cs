using System.Data;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.Bizlogic.AccessDAL
{
    public partial class DB_ZBGL_ZtbScanFile
    {
        /// <summary>The scanned documents matching the condition (which may begin with "and"), for the customer variant (004).</summary>
        public DataView Select(string where)
        {
            return new DBHelper().Query_Table("select * from ZBGL_ZtbScanFile where 1=1 " + where).DefaultView;
        }
    }
}
