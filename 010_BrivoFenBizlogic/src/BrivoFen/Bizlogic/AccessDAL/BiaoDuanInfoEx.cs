using System.Data;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.Bizlogic.AccessDAL
{
    /// <summary>The open project's extra bid-section values by name (dg0_ZBGL_BiaoDuanInfoEx).</summary>
    public partial class BiaoDuanInfoEx
    {
        public void AddExInfo(string exName, string exValue, string exType, string exRemark)
        {
            new DBHelper().ExecuteSql("insert into dg0_ZBGL_BiaoDuanInfoEx(ExName, ExValue, ExType, ExRemark) values(@p0, @p1, @p2, @p3)",
                exName, exValue, exType, exRemark);
        }

        /// <summary>The value of the name, or "" when the project has none.</summary>
        public string GetExValue(string exName)
        {
            DataTable table = new DBHelper().Query_Table("select ExValue from dg0_ZBGL_BiaoDuanInfoEx where ExName=@p0", exName);
            return table.Rows.Count == 0 ? "" : table.Rows[0][0].ToString();
        }
    }
}
