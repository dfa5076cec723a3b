using System.Drawing;
using System.Windows.Forms;

namespace BrivoFen.Bizlogic.Common
{
    public static partial class ControlMethod
    {
        /// <summary>The lists' look: whole rows selected, no row heads, no added rows, columns filling the width.</summary>
        public static void DrawDataGrid(params DataGridView[] grids)
        {
            foreach (DataGridView grid in grids)
            {
                grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                grid.RowHeadersVisible = false;
                grid.AllowUserToAddRows = false;
                grid.AllowUserToResizeRows = false;
                grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                grid.BackgroundColor = Color.White;
            }
        }
    }

    /// <summary>The grids' colours: the theme's header, alternate rows tinted.</summary>
    public class DataViewStyle
    {
        public void SetDataViewStyle(DataGridView grid)
        {
            grid.EnableHeadersVisualStyles = false;
            grid.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(129, 138, 153);
            grid.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            grid.AlternatingRowsDefaultCellStyle.BackColor = Color.AliceBlue;
            grid.DefaultCellStyle.SelectionBackColor = Color.FromArgb(59, 188, 240);
            grid.GridColor = SystemColors.GradientActiveCaption;
        }
    }

    /// <summary>How check results are shown.</summary>
    public partial class ValidateFun
    {
        /// <summary>How many of a check's faults a message lists (the count it gives is of all).</summary>
        public int ShowInfoMaxCount = 20;
    }
}
