// Stand-in for ObjectListView (BrightIdeasSoftware), an outside list control that is not served here.
// Own code written from the suite's callers only (008 frmTBFileNodes and NetMaterial_Display, 004
// frmTBFileNodes): a WinForms ListView in details view that shows a list of model objects, one row per
// object and one cell per column of Columns, the cell values read from the objects through the columns
// (OLVColumn.AspectGetter, else the property or field named by AspectName). It draws the cells itself
// (check-box cells, mapped images, alternating and hot rows), raises CellClick, toggles check-box cells
// and edits text cells through the columns (AspectPutter, else the named property), and puts the rows
// into groups by a column (BuildGroups). Rows keep the order of the objects given to SetObjects; a
// click hands the clicked row's object on (CellClickEventArgs.Model).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public delegate void RowFormatterDelegate(OLVListItem olvItem);

    public partial class ObjectListView : ListView, System.ComponentModel.ISupportInitialize
    {
        public enum ColumnSelectBehaviour { None }

        public enum CellEditActivateMode { None, SingleClick, DoubleClick }

        private ArrayList objects;
        private readonly List<OLVColumn> allColumns = new List<OLVColumn>();
        private readonly List<EditingCellBorderDecoration> decorations = new List<EditingCellBorderDecoration>();
        private OLVListItem hotItem;
        private int rowHeight = -1;
        private OLVColumn groupColumn;
        private SortOrder groupOrder;
        private TextBox editor;
        private OLVListItem editItem;
        private OLVColumn editColumn;

        /// <summary>True on Windows Vista or later; false elsewhere (Mono on Linux included).</summary>
        public static bool IsVistaOrLater
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6; }
        }

        /// <summary>Every column the list knows, shown or not; the shown ones are in Columns.</summary>
        public List<OLVColumn> AllColumns { get { return allColumns; } }

        /// <summary>The objects given to SetObjects, in their order; null before the first call.</summary>
        public IEnumerable Objects { get { return objects; } }

        public event EventHandler<CellClickEventArgs> CellClick;

        public Color AlternateRowBackColor { get; set; } = Color.Empty;
        public bool UseAlternatingBackColors { get; set; }
        public HotItemStyle HotItemStyle { get; set; }
        public bool UseHotItem { get; set; }
        public CellEditActivateMode CellEditActivation { get; set; }
        public bool UseSubItemCheckBoxes { get; set; }
        public RowFormatterDelegate RowFormatter { get; set; }
        public string GroupWithItemCountFormat { get; set; }
        public string GroupWithItemCountSingularFormat { get; set; }

        // Kept as set. The callers set them to their plain values; they change nothing here (the row
        // check boxes stay off, as the callers leave CheckBoxes false, and no overlay text is given).
        public string CheckedAspectName { get; set; }
        public bool CopySelectionOnControlC { get; set; }
        public bool CopySelectionOnControlCUsesDragSource { get; set; }
        public string EmptyListMsg { get; set; }
        public bool HeaderUsesThemes { get; set; }
        public bool IsSearchOnSortColumn { get; set; }
        public ImageOverlay OverlayImage { get; } = new ImageOverlay();
        public TextOverlay OverlayText { get; } = new TextOverlay();
        public OLVColumn PrimarySortColumn { get; set; }
        public bool SelectColumnsMenuStaysOpen { get; set; }
        public bool SelectColumnsOnRightClick { get; set; }
        public ColumnSelectBehaviour SelectColumnsOnRightClickBehaviour { get; set; }
        public bool ShowFilterMenuOnRightClick { get; set; }
        public bool ShowHeaderInAllViews { get; set; }
        public bool ShowImagesOnSubItems { get; set; }
        public bool ShowSortIndicators { get; set; }
        public bool SortGroupItemsByPrimaryColumn { get; set; }
        public int SpaceBetweenGroups { get; set; }
        public bool UseExplorerTheme { get; set; }
        public bool UseFiltering { get; set; }
        public bool UseHyperlinks { get; set; }
        public bool UseTranslucentHotItem { get; set; }
        public bool UseTranslucentSelection { get; set; }

        /// <summary>Row height in pixels, made by a small image list of that height.</summary>
        public int RowHeight
        {
            get { return rowHeight; }
            set
            {
                rowHeight = value;
                if (value > 0)
                {
                    SmallImageList = new ImageList { ImageSize = new Size(1, Math.Min(value, 256)) };
                }
            }
        }

        // The designer brackets its settings with these; nothing waits for the end of them here.
        void System.ComponentModel.ISupportInitialize.BeginInit() { }

        void System.ComponentModel.ISupportInitialize.EndInit() { }

        /// <summary>The editing cell gets a border while it is edited.</summary>
        public void AddDecoration(EditingCellBorderDecoration decoration)
        {
            decorations.Add(decoration);
        }

        /// <summary>Shows these objects, one row each, in their order.</summary>
        public void SetObjects(IEnumerable collection)
        {
            EndEdit(false);
            objects = collection == null ? null : new ArrayList(collection.Cast<object>().ToArray());
            hotItem = null;
            BeginUpdate();
            Items.Clear();
            if (objects != null)
            {
                List<ListViewItem> items = new List<ListViewItem>();
                foreach (object row in objects)
                {
                    OLVListItem item = new OLVListItem(row);
                    while (item.SubItems.Count < Columns.Count)
                    {
                        item.SubItems.Add("");
                    }
                    FormatItem(item);
                    items.Add(item);
                }
                Items.AddRange(items.ToArray());
            }
            if (groupColumn != null)
            {
                ApplyGroups();
            }
            EndUpdate();
            ResizeFreeSpaceFillingColumns();
        }

        /// <summary>
        /// Puts the rows into one group per value of groupByColumn, the groups ordered by that value
        /// (SortOrder.None keeps the order in which the values first appear). Within a group the rows
        /// keep their list order; the two sort columns are not applied, so that an item's Index stays
        /// the index of its object in the list.
        /// </summary>
        public void BuildGroups(OLVColumn groupByColumn, SortOrder groupByOrder, OLVColumn column, SortOrder order,
            OLVColumn secondaryColumn, SortOrder secondaryOrder)
        {
            groupColumn = groupByColumn;
            groupOrder = groupByOrder;
            if (groupColumn != null)
            {
                ApplyGroups();
            }
        }

        private void ApplyGroups()
        {
            Dictionary<string, List<ListViewItem>> byKey = new Dictionary<string, List<ListViewItem>>();
            List<string> keys = new List<string>();
            foreach (OLVListItem item in Items)
            {
                string key = groupColumn.GetStringValue(item.RowObject);
                if (!byKey.ContainsKey(key))
                {
                    byKey[key] = new List<ListViewItem>();
                    keys.Add(key);
                }
                byKey[key].Add(item);
            }
            if (groupOrder != SortOrder.None)
            {
                keys.Sort(StringComparer.CurrentCulture);
                if (groupOrder == SortOrder.Descending)
                {
                    keys.Reverse();
                }
            }
            BeginUpdate();
            Groups.Clear();
            foreach (string key in keys)
            {
                int count = byKey[key].Count;
                string format = count == 1 ? GroupWithItemCountSingularFormat : GroupWithItemCountFormat;
                ListViewGroup group = new ListViewGroup(key, string.Format(string.IsNullOrEmpty(format) ? "{0}" : format, key, count));
                Groups.Add(group);
                foreach (ListViewItem item in byKey[key])
                {
                    item.Group = group;
                }
            }
            EndUpdate();
        }

        /// <summary>Writes the cell texts of a row from its object, then lets RowFormatter restyle it.</summary>
        private void FormatItem(OLVListItem item)
        {
            for (int i = 0; i < item.SubItems.Count; i++)
            {
                OLVColumn column = i < Columns.Count ? Columns[i] as OLVColumn : null;
                item.SubItems[i].Text = column == null ? "" : column.GetStringValue(item.RowObject);
                item.SubItems[i].ForeColor = ForeColor;
            }
            if (RowFormatter != null)
            {
                RowFormatter(item);
            }
        }

        /// <summary>After a put every row is rewritten, as a putter may change other objects too.</summary>
        private void UpdateRows()
        {
            foreach (OLVListItem item in Items)
            {
                FormatItem(item);
            }
            Invalidate();
        }

        /// <summary>The bounds of one cell, from the row's left edge and the column widths in display order.</summary>
        private Rectangle CellBounds(ListViewItem item, int columnIndex)
        {
            Rectangle row = item.Bounds;
            int x = row.X;
            foreach (ColumnHeader column in Columns.Cast<ColumnHeader>().OrderBy(c => c.DisplayIndex))
            {
                if (column.Index == columnIndex)
                {
                    return new Rectangle(x, row.Y, column.Width, row.Height);
                }
                x += column.Width;
            }
            return Rectangle.Empty;
        }

        private bool HitCell(Point point, out OLVListItem item, out int columnIndex)
        {
            columnIndex = -1;
            item = GetItemAt(point.X, point.Y) as OLVListItem;
            if (item == null)
            {
                return false;
            }
            for (int i = 0; i < Columns.Count; i++)
            {
                if (CellBounds(item, i).Contains(point))
                {
                    columnIndex = i;
                    return true;
                }
            }
            return false;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            OLVListItem item;
            int columnIndex;
            if (e.Button != MouseButtons.Left || !HitCell(e.Location, out item, out columnIndex))
            {
                return;
            }
            OLVColumn column = Columns[columnIndex] as OLVColumn;
            if (CellClick != null)
            {
                CellClick(this, new CellClickEventArgs(item.Index, columnIndex, column, item.RowObject));
            }
            if (column == null || item.ListView != this)
            {
                return;
            }
            if (UseSubItemCheckBoxes && column.CheckBoxes)
            {
                if (column.IsEditable)
                {
                    column.PutValue(item.RowObject, !IsChecked(column.GetValue(item.RowObject)));
                    UpdateRows();
                }
            }
            else if (CellEditActivation == CellEditActivateMode.SingleClick)
            {
                StartEdit(item, columnIndex);
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            OLVListItem item;
            int columnIndex;
            if (e.Button == MouseButtons.Left && CellEditActivation == CellEditActivateMode.DoubleClick
                && HitCell(e.Location, out item, out columnIndex))
            {
                StartEdit(item, columnIndex);
            }
        }

        private void StartEdit(OLVListItem item, int columnIndex)
        {
            OLVColumn column = Columns[columnIndex] as OLVColumn;
            if (column == null || !column.IsEditable || column.CheckBoxes)
            {
                return;
            }
            EndEdit(true);
            editItem = item;
            editColumn = column;
            editor = new TextBox
            {
                Bounds = CellBounds(item, columnIndex),
                Font = Font,
                Text = Convert.ToString(column.GetValue(item.RowObject)),
                BorderStyle = decorations.Count > 0 ? BorderStyle.FixedSingle : BorderStyle.None
            };
            editor.KeyDown += delegate (object sender, KeyEventArgs ke)
            {
                if (ke.KeyCode == Keys.Enter || ke.KeyCode == Keys.Escape)
                {
                    EndEdit(ke.KeyCode == Keys.Enter);
                    ke.Handled = true;
                }
            };
            editor.LostFocus += delegate { EndEdit(true); };
            Controls.Add(editor);
            editor.Focus();
            editor.SelectAll();
        }

        private void EndEdit(bool commit)
        {
            if (editor == null)
            {
                return;
            }
            TextBox box = editor;
            editor = null;
            if (commit)
            {
                editColumn.PutValue(editItem.RowObject, box.Text);
            }
            Controls.Remove(box);
            box.Dispose();
            if (commit)
            {
                UpdateRows();
            }
        }

        private static bool IsChecked(object value)
        {
            return value is bool && (bool)value;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (UseHotItem)
            {
                SetHotItem(GetItemAt(e.X, e.Y) as OLVListItem);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            SetHotItem(null);
        }

        private void SetHotItem(OLVListItem item)
        {
            if (item == hotItem)
            {
                return;
            }
            OLVListItem old = hotItem;
            hotItem = item;
            if (old != null && old.ListView == this)
            {
                Invalidate(old.Bounds);
            }
            if (item != null)
            {
                Invalidate(item.Bounds);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ResizeFreeSpaceFillingColumns();
        }

        /// <summary>Columns marked FillsFreeSpace share the width the other columns leave.</summary>
        private void ResizeFreeSpaceFillingColumns()
        {
            List<OLVColumn> fill = Columns.OfType<OLVColumn>().Where(c => c.FillsFreeSpace).ToList();
            if (fill.Count == 0 || ClientSize.Width <= 0)
            {
                return;
            }
            int used = Columns.Cast<ColumnHeader>().Where(c => !fill.Contains(c)).Sum(c => c.Width);
            int free = ClientSize.Width - used - SystemInformation.VerticalScrollBarWidth;
            foreach (OLVColumn column in fill)
            {
                column.Width = Math.Max(free / fill.Count, 30);
            }
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            OLVColumn column = e.Header as OLVColumn;
            if (column == null)
            {
                e.DrawDefault = true;
                return;
            }
            e.DrawBackground();
            TextRenderer.DrawText(e.Graphics, column.Text, e.Font ?? Font, Rectangle.Inflate(e.Bounds, -3, 0),
                SystemColors.ControlText, TextFlags(column.HeaderTextAlign ?? column.TextAlign));
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            // The cells are drawn one by one in OnDrawSubItem.
            e.DrawDefault = View != View.Details;
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            OLVListItem item = e.Item as OLVListItem;
            OLVColumn column = e.Header as OLVColumn;
            if (item == null || column == null)
            {
                e.DrawDefault = true;
                return;
            }
            Rectangle bounds = e.Bounds;
            bounds.Width = Math.Min(bounds.Width, column.Width);
            if (bounds.Width <= 0)
            {
                return;
            }
            Graphics g = e.Graphics;
            bool selected = item.Selected && (Focused || !HideSelection);
            bool hot = UseHotItem && HotItemStyle != null && item == hotItem;
            Color back = selected ? SystemColors.Highlight
                : hot && !HotItemStyle.BackColor.IsEmpty ? HotItemStyle.BackColor
                : UseAlternatingBackColors && !AlternateRowBackColor.IsEmpty && item.Index % 2 == 1 ? AlternateRowBackColor
                : BackColor;
            Color fore = e.SubItem.ForeColor;
            if (fore == ForeColor)
            {
                fore = selected ? SystemColors.HighlightText : hot && !HotItemStyle.ForeColor.IsEmpty ? HotItemStyle.ForeColor : fore;
            }
            using (SolidBrush brush = new SolidBrush(back))
            {
                g.FillRectangle(brush, bounds);
            }
            if (UseSubItemCheckBoxes && column.CheckBoxes)
            {
                Rectangle box = new Rectangle(0, bounds.Y + (bounds.Height - 13) / 2, 13, 13);
                box.X = AlignedX(bounds, box.Width, column.TextAlign);
                ControlPaint.DrawCheckBox(g, box, (IsChecked(column.GetValue(item.RowObject)) ? ButtonState.Checked : ButtonState.Normal) | ButtonState.Flat);
                return;
            }
            if (column.Renderer != null)
            {
                // A mapped value shows its image; an unmapped value shows nothing. A mapped value
                // whose image is missing shows its text, so that the cell can still be found.
                Image image;
                if (!column.Renderer.TryGetImage(column.GetValue(item.RowObject), out image))
                {
                    return;
                }
                if (image != null)
                {
                    g.DrawImage(image, AlignedX(bounds, image.Width, column.TextAlign), bounds.Y + (bounds.Height - image.Height) / 2, image.Width, image.Height);
                    return;
                }
            }
            TextRenderer.DrawText(g, e.SubItem.Text, e.SubItem.Font ?? Font, Rectangle.Inflate(bounds, -3, 0), fore, TextFlags(column.TextAlign));
        }

        private static int AlignedX(Rectangle bounds, int width, HorizontalAlignment align)
        {
            switch (align)
            {
                case HorizontalAlignment.Center: return bounds.X + (bounds.Width - width) / 2;
                case HorizontalAlignment.Right: return bounds.Right - width - 3;
                default: return bounds.X + 3;
            }
        }

        private static TextFormatFlags TextFlags(HorizontalAlignment align)
        {
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
            if (align == HorizontalAlignment.Center)
            {
                return flags | TextFormatFlags.HorizontalCenter;
            }
            return align == HorizontalAlignment.Right ? flags | TextFormatFlags.Right : flags;
        }
    }
}
