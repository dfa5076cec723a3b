using System.Data;
using System.Linq;

namespace BrivoFen.Bizlogic.Common
{
    public static partial class ComFunction
    {
        /// <summary>
        /// Adds the column isleaf to the view's table (004's evaluation-method page): 1 for a row whose
        /// XH no other row's XH continues (as 2.1 continues 2), else 0; the leaves are the points scored.
        /// </summary>
        public static void AddXHIsLeaf(DataView dv)
        {
            DataTable table = dv.Table;
            if (!table.Columns.Contains("isleaf"))
                table.Columns.Add("isleaf", typeof(int));
            string[] numbers = table.Rows.Cast<DataRow>().Select(r => r["XH"].ToString()).ToArray();
            foreach (DataRow row in table.Rows)
                row["isleaf"] = numbers.Any(n => n.StartsWith(row["XH"] + ".")) ? 0 : 1;
        }
    }
}
