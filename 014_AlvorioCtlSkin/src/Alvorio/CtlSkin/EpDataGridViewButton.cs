using System.Windows.Forms;

namespace Alvorio.CtlSkin
{
    /// <summary>A grid column of EpDataGridViewButtonCells.</summary>
    public partial class EpDataGridViewButtonColumn : DataGridViewButtonColumn
    {
        public EpDataGridViewButtonColumn()
        {
            CellTemplate = new EpDataGridViewButtonCell();
            FlatStyle = FlatStyle.Flat;
        }
    }

    /// <summary>A grid button cell whose caption is its Value (set per row by the caller).</summary>
    public partial class EpDataGridViewButtonCell : DataGridViewButtonCell
    {
    }
}
