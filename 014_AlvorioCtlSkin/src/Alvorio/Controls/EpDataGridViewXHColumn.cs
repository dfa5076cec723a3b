using System.Windows.Forms;

namespace Alvorio.Controls
{
    /// <summary>
    /// A read-only grid column for hierarchical item numbers ("1", "1.2", "1.2.3"). After Init
    /// each number is indented by its depth: one step of <c>indent</c> spaces for every
    /// separator it holds.
    /// </summary>
    public partial class EpDataGridViewXHColumn : DataGridViewTextBoxColumn
    {
        private string separator = ".";
        private int indent;

        public EpDataGridViewXHColumn()
        {
            ReadOnly = true;
            SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>Sets the level separator of the numbers and the indent (in spaces) per level, and starts indenting.</summary>
        public void Init(string separator, int indent)
        {
            this.separator = string.IsNullOrEmpty(separator) ? "." : separator;
            this.indent = indent;
            if (DataGridView != null)
            {
                DataGridView.CellFormatting -= FormatNumber;
                DataGridView.CellFormatting += FormatNumber;
                DataGridView.InvalidateColumn(Index);
            }
        }

        private void FormatNumber(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex != Index || e.RowIndex < 0 || e.Value == null)
                return;
            string number = e.Value.ToString().Trim();
            int depth = 0;
            for (int at = number.IndexOf(separator); at >= 0; at = number.IndexOf(separator, at + separator.Length))
                depth++;
            e.Value = new string(' ', depth * indent) + number;
            e.FormattingApplied = true;
        }
    }
}
