using System.Data;
using System.Linq;

namespace BrivoFen.Bizlogic.Common
{
    public static partial class ComFunction
    {
        /// <summary>
        /// Adds the column IsLeaf (a bool, so that the filters "IsLeaf = 'true'" of 008 and
        /// "isleaf=1" of the customer variant both find the leaves) to the view's table: a row is a
        /// leaf unless another row's number (XH) goes on from its own, as "1.2" from "1" (without
        /// an XH column every row is a leaf).
        /// </summary>
        public static void AddXHIsLeaf(DataView dv)
        {
            DataTable table = dv.Table;
            if (!table.Columns.Contains("IsLeaf"))
                table.Columns.Add("IsLeaf", typeof(bool));
            bool hasXH = table.Columns.Contains("XH");
            string[] numbers = table.Rows.Cast<DataRow>().Select(r => hasXH ? r["XH"].ToString() : "").ToArray();
            foreach (DataRow row in table.Rows)
            {
                string xh = hasXH ? row["XH"].ToString() : "";
                row["IsLeaf"] = xh == "" || !numbers.Any(n => n.StartsWith(xh + "."));
            }
        }
    }
}
