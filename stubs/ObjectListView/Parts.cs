// Stand-in for the small parts of ObjectListView (BrightIdeasSoftware), outside code: the typed view
// over a list, the list item, the cell click arguments, the hot row style, the editing decoration, the
// value-to-image renderer and the overlay settings. Own code written from the suite's callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>A view of an ObjectListView whose rows are all of type T.</summary>
    public partial class TypedObjectListView<T> where T : class
    {
        public TypedObjectListView(ObjectListView olv)
        {
            ListView = olv;
        }

        public ObjectListView ListView { get; private set; }

        /// <summary>
        /// Gives every column with an AspectName and no AspectGetter a getter that reads the property
        /// or field of that name from a T, looked up once here instead of on every cell.
        /// </summary>
        public void GenerateAspectGetters()
        {
            foreach (OLVColumn column in ListView.AllColumns.Union(ListView.Columns.OfType<OLVColumn>()))
            {
                if (string.IsNullOrEmpty(column.AspectName) || column.AspectGetter != null)
                {
                    continue;
                }
                MemberInfo member = OLVColumn.FindMember(typeof(T), column.AspectName);
                PropertyInfo property = member as PropertyInfo;
                FieldInfo field = member as FieldInfo;
                if (property != null && property.CanRead)
                {
                    column.AspectGetter = row => row == null ? null : property.GetValue(row, null);
                }
                else if (field != null)
                {
                    column.AspectGetter = row => row == null ? null : field.GetValue(row);
                }
            }
        }
    }

    /// <summary>A row of an ObjectListView, holding the object it shows.</summary>
    public partial class OLVListItem : ListViewItem
    {
        public OLVListItem(object rowObject)
        {
            RowObject = rowObject;
            UseItemStyleForSubItems = false;
        }

        public object RowObject { get; private set; }

        /// <summary>The cell under the column of that index in Columns, or null.</summary>
        public ListViewSubItem GetSubItem(int index)
        {
            return index >= 0 && index < SubItems.Count ? SubItems[index] : null;
        }
    }

    public partial class CellClickEventArgs : EventArgs
    {
        public CellClickEventArgs(int rowIndex, int columnIndex, OLVColumn column, object model)
        {
            RowIndex = rowIndex;
            ColumnIndex = columnIndex;
            Column = column;
            Model = model;
        }

        /// <summary>Index of the clicked row in Items (the object's index in the list given).</summary>
        public int RowIndex { get; private set; }

        /// <summary>Index of the clicked column in Columns (the cell's index in SubItems).</summary>
        public int ColumnIndex { get; private set; }

        public OLVColumn Column { get; private set; }

        /// <summary>The object shown in the clicked row.</summary>
        public object Model { get; private set; }
    }

    /// <summary>Colours of the row under the mouse.</summary>
    public partial class HotItemStyle
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
    }

    /// <summary>Added to a list: the cell editor gets a border while a cell is edited.</summary>
    public partial class EditingCellBorderDecoration
    {
        public EditingCellBorderDecoration(bool showBorder)
        {
            ShowBorder = showBorder;
        }

        public bool ShowBorder { get; private set; }
    }

    /// <summary>Shows an image in place of a cell value, from pairs of value and image.</summary>
    public partial class MappedImageRenderer
    {
        private readonly List<KeyValuePair<object, Image>> map = new List<KeyValuePair<object, Image>>();

        public MappedImageRenderer(object[] keysAndImages)
        {
            for (int i = 0; i + 1 < keysAndImages.Length; i += 2)
            {
                object image = keysAndImages[i + 1];
                map.Add(new KeyValuePair<object, Image>(keysAndImages[i], image is Icon ? ((Icon)image).ToBitmap() : image as Image));
            }
        }

        /// <summary>True when the value is mapped; image is then its image (null when none was given).</summary>
        public bool TryGetImage(object value, out Image image)
        {
            foreach (KeyValuePair<object, Image> pair in map)
            {
                if (Equals(pair.Key, value))
                {
                    image = pair.Value;
                    return true;
                }
            }
            image = null;
            return false;
        }
    }

    /// <summary>Settings of an image drawn over the list (kept as set; the callers give no image).</summary>
    public partial class ImageOverlay
    {
        public ContentAlignment Alignment { get; set; }
    }

    /// <summary>Settings of a text drawn over the list (kept as set; the callers give an empty text).</summary>
    public partial class TextOverlay
    {
        public ContentAlignment Alignment { get; set; }
        public Color BorderColor { get; set; }
        public float BorderWidth { get; set; }
        public int InsetX { get; set; }
        public int InsetY { get; set; }
        public int Rotation { get; set; }
        public string Text { get; set; }
        public Color TextColor { get; set; }
    }
}
