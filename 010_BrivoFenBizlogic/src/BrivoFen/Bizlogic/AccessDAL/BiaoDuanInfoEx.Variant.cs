using System.Data;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.Bizlogic.AccessDAL
{
    /// <summary>The calls of the customer variant (004) on the extra bid-section values.</summary>
    public partial class BiaoDuanInfoEx
    {
        /// <summary>True when the project has a value of that name.</summary>
        public bool IsExKeyExit(string exName)
        {
            return new DBHelper().Query_Table("select 1 from dg0_ZBGL_BiaoDuanInfoEx where ExName=@p0", exName).Rows.Count > 0;
        }

        /// <summary>All the project's extra values (ExName, ExValue, ExType, ExRemark).</summary>
        public DataView GetAllExData()
        {
            return new DBHelper().Query_Table("select * from dg0_ZBGL_BiaoDuanInfoEx").DefaultView;
        }
    }
}
