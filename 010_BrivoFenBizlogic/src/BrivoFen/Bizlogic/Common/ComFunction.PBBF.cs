using System;
using System.Data;

namespace BrivoFen.Bizlogic.Common
{
    public static partial class ComFunction
    {
        /// <summary>How often part occurs in text ("1.2.3" holds "." twice).</summary>
        public static int GetAppearTimes(string text, string part)
        {
            int times = 0;
            for (int at = text.IndexOf(part, StringComparison.Ordinal); at >= 0 && part.Length > 0; at = text.IndexOf(part, at + part.Length, StringComparison.Ordinal))
                times++;
            return times;
        }

        /// <summary>
        /// Scoring points (rows of PingBiao_PFD) as the scoring-point grids show them: ROWGUID (the
        /// row's Row_ID), index (XH), NAME (PFDName), D1Max, D1Min, PSFSName (PingFenMethod), NOTE
        /// (PFDRemark), in the order of the list's last column (the sort key the caller adds).
        /// </summary>
        public static DataView TransformationDV(DataView dv)
        {
            DataTable table = new DataTable();
            foreach (string name in new[] { "ROWGUID", "index", "NAME", "D1Max", "D1Min", "PSFSName", "NOTE" })
                table.Columns.Add(name);
            DataView sorted = new DataView(dv.Table, dv.RowFilter, "[" + dv.Table.Columns[dv.Table.Columns.Count - 1].ColumnName + "]", DataViewRowState.CurrentRows);
            foreach (DataRowView row in sorted)
                table.Rows.Add(row["Row_ID"], row["XH"], row["PFDName"], row["D1Max"], row["D1Min"], row["PingFenMethod"], row["PFDRemark"]);
            return table.DefaultView;
        }
    }
}
