using System.Data;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.Bizlogic.AccessDAL
{
    public partial class DB_KBInfoSet
    {
        /// <summary>The items matching the condition (the variant's begin with "and"), in the order they were added.</summary>
        public DataView Select(string where)
        {
            return new DBHelper().Query_Table("select * from KBInfoSet" + Condition.Where(where) + " order by Row_ID").DefaultView;
        }
    }
}
