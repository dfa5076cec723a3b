// Stand-in for ObjectListView's column (BrightIdeasSoftware.OLVColumn), outside code: a ColumnHeader
// that reads its cell value from a row object (AspectGetter, else the public property or field named
// by AspectName) and writes an edited value back (AspectPutter, else that property or field). Own code
// written from the suite's callers.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public delegate object AspectGetterDelegate(object rowObject);

    public delegate void AspectPutterDelegate(object rowObject, object newValue);

    public partial class OLVColumn : ColumnHeader
    {
        public string AspectName { get; set; }
        public AspectGetterDelegate AspectGetter { get; set; }
        public AspectPutterDelegate AspectPutter { get; set; }
        /// <summary>Format for the cell text, {0} being the value.</summary>
        public string AspectToStringFormat { get; set; }
        /// <summary>The cell is a check box for a bool value (with the list's UseSubItemCheckBoxes).</summary>
        public bool CheckBoxes { get; set; }
        public bool FillsFreeSpace { get; set; }
        /// <summary>Alignment of the header text; unset, the header follows TextAlign.</summary>
        public HorizontalAlignment? HeaderTextAlign { get; set; }
        public bool IsEditable { get; set; } = true;
        public MappedImageRenderer Renderer { get; set; }
        public string ToolTipText { get; set; }

        // Kept as set; they change nothing here. Columns stay as the callers put them into Columns
        // (hidden ones included), as the callers' sub-item indexes follow that order.
        public bool Groupable { get; set; } = true;
        public bool IsTileViewColumn { get; set; }
        public bool IsVisible { get; set; } = true;
        public bool Sortable { get; set; } = true;

        public object GetValue(object rowObject)
        {
            if (AspectGetter != null)
            {
                return AspectGetter(rowObject);
            }
            MemberInfo member = FindMember(rowObject);
            if (member is PropertyInfo)
            {
                return ((PropertyInfo)member).GetValue(rowObject, null);
            }
            return member is FieldInfo ? ((FieldInfo)member).GetValue(rowObject) : null;
        }

        public string GetStringValue(object rowObject)
        {
            object value = GetValue(rowObject);
            if (value == null)
            {
                return "";
            }
            return string.IsNullOrEmpty(AspectToStringFormat) ? value.ToString() : string.Format(AspectToStringFormat, value);
        }

        public void PutValue(object rowObject, object newValue)
        {
            if (AspectPutter != null)
            {
                AspectPutter(rowObject, newValue);
                return;
            }
            MemberInfo member = FindMember(rowObject);
            PropertyInfo property = member as PropertyInfo;
            if (property != null && property.CanWrite)
            {
                property.SetValue(rowObject, ChangeType(newValue, property.PropertyType), null);
            }
            else if (member is FieldInfo)
            {
                ((FieldInfo)member).SetValue(rowObject, ChangeType(newValue, ((FieldInfo)member).FieldType));
            }
        }

        private MemberInfo FindMember(object rowObject)
        {
            if (rowObject == null || string.IsNullOrEmpty(AspectName))
            {
                return null;
            }
            return FindMember(rowObject.GetType(), AspectName);
        }

        /// <summary>The public instance property (the most derived one) or field of that name.</summary>
        internal static MemberInfo FindMember(Type type, string name)
        {
            MemberInfo member = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.Name == name && p.GetIndexParameters().Length == 0)
                .OrderByDescending(p => Depth(p.DeclaringType)).FirstOrDefault();
            return member ?? type.GetField(name, BindingFlags.Public | BindingFlags.Instance);
        }

        private static int Depth(Type type)
        {
            int depth = 0;
            for (; type != null; type = type.BaseType)
            {
                depth++;
            }
            return depth;
        }

        private static object ChangeType(object value, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || target.IsInstanceOfType(value))
            {
                return value;
            }
            if (value is string && (string)value == "" && target != typeof(string))
            {
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            }
            return Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
        }
    }
}
