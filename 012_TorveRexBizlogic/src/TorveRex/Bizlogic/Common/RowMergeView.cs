using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Alvorio.CtlSkin;

namespace TorveRex.Bizlogic.Common
{
    /// <summary>
    /// The suite's grid whose columns named in MergeColumnNames show a run of equal cells, row
    /// under row, as one cell: only the first of the run shows its value and the lines between
    /// them are not drawn.
    /// </summary>
    public class RowMergeView : EpDataGridView
    {
        public List<string> MergeColumnNames { get; set; } = new List<string>();

        public Color MergeColumnHeaderBackColor { get; set; } = SystemColors.Control;

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || !MergeColumnNames.Contains(Columns[e.ColumnIndex].Name))
            {
                base.OnCellPainting(e);
                return;
            }
            bool sameAbove = e.RowIndex > 0 && Equals(Rows[e.RowIndex - 1].Cells[e.ColumnIndex].Value, e.Value);
            bool sameBelow = e.RowIndex < Rows.Count - 1 && Equals(Rows[e.RowIndex + 1].Cells[e.ColumnIndex].Value, e.Value);
            e.PaintBackground(e.CellBounds, false);
            using (Pen grid = new Pen(GridColor))
            {
                e.Graphics.DrawLine(grid, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom);
                if (!sameBelow)
                    e.Graphics.DrawLine(grid, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right, e.CellBounds.Bottom - 1);
            }
            if (!sameAbove)
                e.PaintContent(e.CellBounds);
            e.Handled = true;
        }
    }
}
