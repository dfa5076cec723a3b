using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Alvorio.CtlSkin
{
    /// <summary>
    /// The suite's grid. With EnableHeadersVisualStyles off, column heads are painted with a
    /// vertical gradient from TitleBackColorBegin to TitleBackColorEnd (or the TitleBack image)
    /// in HeadFont and HeadForeColor; AlternatingCellBackColor and DefaultCellBackColor colour
    /// the rows, SkinGridColor the grid lines, and the row under the mouse takes
    /// MouseCellBackColor.
    /// </summary>
    public partial class EpDataGridView : DataGridView
    {
        private Color _alternating = Color.Empty, _defaultBack = Color.Empty, _gridColor = Color.Empty;
        private int _hotRow = -1;

        public EpDataGridView()
        {
            DoubleBuffered = true;
        }

        public Image TitleBack { get; set; }
        public Color TitleBackColorBegin { get; set; } = Color.White;
        public Color TitleBackColorEnd { get; set; } = Color.FromArgb(234, 241, 251);
        public Font HeadFont { get; set; }
        public Color HeadForeColor { get; set; } = Color.Empty;
        public Color HeadSelectBackColor { get; set; } = Color.Empty;
        public Color HeadSelectForeColor { get; set; } = Color.Empty;
        public Font ColumnFont { get; set; }
        public Color ColumnForeColor { get; set; } = Color.Empty;
        public Color ColumnSelectBackColor { get; set; } = Color.Empty;
        public Color ColumnSelectForeColor { get; set; } = Color.Empty;
        public Color MouseCellBackColor { get; set; } = Color.Empty;
        public Color BorderColor { get; set; } = Color.Empty;

        public Color AlternatingCellBackColor
        {
            get { return _alternating; }
            set { _alternating = value; if (!value.IsEmpty) AlternatingRowsDefaultCellStyle.BackColor = value; }
        }

        public Color DefaultCellBackColor
        {
            get { return _defaultBack; }
            set { _defaultBack = value; if (!value.IsEmpty) RowsDefaultCellStyle.BackColor = value; }
        }

        public Color SkinGridColor
        {
            get { return _gridColor; }
            set { _gridColor = value; if (!value.IsEmpty) GridColor = value; }
        }

        /// <summary>
        /// Applies the house look (appearance only; editing and selection settings stay): white,
        /// borderless, gradient column heads 30 high, no row heads, light alternate rows.
        /// </summary>
        public void SetDefaultStyle()
        {
            BackgroundColor = Color.White;
            BorderStyle = BorderStyle.None;
            EnableHeadersVisualStyles = false;
            ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            ColumnHeadersHeight = 30;
            ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ColumnHeadersDefaultCellStyle.Font = HeadFont = HeadFont ?? EpStyle.Font;
            ColumnHeadersDefaultCellStyle.ForeColor = EpStyle.Text;
            RowHeadersVisible = false;
            RowTemplate.Height = 26;
            SkinGridColor = Color.FromArgb(225, 225, 225);
            AlternatingCellBackColor = Color.FromArgb(247, 250, 255);
            DefaultCellStyle.SelectionBackColor = EpStyle.Light;
            DefaultCellStyle.SelectionForeColor = EpStyle.Text;
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (e.Handled || e.RowIndex != -1 || e.ColumnIndex < 0 || EnableHeadersVisualStyles)
                return;
            Rectangle r = e.CellBounds;
            if (r.Width <= 0 || r.Height <= 0)
                return;
            if (TitleBack != null)
                e.Graphics.DrawImage(TitleBack, r);
            else
                using (Brush b = new LinearGradientBrush(r, TitleBackColorBegin, TitleBackColorEnd, LinearGradientMode.Vertical))
                    e.Graphics.FillRectangle(b, r);
            e.Paint(r, DataGridViewPaintParts.Border | DataGridViewPaintParts.ContentForeground);
            e.Handled = true;
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            if (e.RowIndex == _hotRow && !MouseCellBackColor.IsEmpty)
                e.CellStyle.BackColor = MouseCellBackColor;
        }

        protected override void OnCellMouseEnter(DataGridViewCellEventArgs e)
        {
            base.OnCellMouseEnter(e);
            SetHotRow(e.RowIndex);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            SetHotRow(-1);
        }

        private void SetHotRow(int row)
        {
            if (row == _hotRow || MouseCellBackColor.IsEmpty)
                return;
            int old = _hotRow;
            _hotRow = row;
            if (old >= 0 && old < RowCount) InvalidateRow(old);
            if (row >= 0 && row < RowCount) InvalidateRow(row);
        }
    }
}
