using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Alvorio.Controls
{
    /// <summary>
    /// A group of radio buttons made from Items (text and value). Value is the value of the
    /// checked item ("" when none is). A click on an item first raises BeforeChecked, which may
    /// cancel the change; ValueChanged follows every change of Value, by the user or by code.
    /// The items stand in a row (IsVirtical) or a column, Space pixels apart (the evaluation page's
    /// ParameterSet puts its IsVirtical lists in one-line boxes, the other in a box of three lines);
    /// the control takes the size they need (with AutoWidth each item is as wide as its text).
    /// </summary>
    public partial class EpRadioButtonList : UserControl
    {
        /// <summary>One choice: the text shown and the value it stands for.</summary>
        public partial class RadioItem
        {
            public RadioItem(string text, string value)
            {
                Text = text;
                Value = value;
            }

            public string Text { get; set; }
            public string Value { get; set; }

            public override string ToString() { return Text; }
        }

        /// <summary>Lets a BeforeChecked handler stop the change.</summary>
        public partial class CanCelEventArgs : EventArgs
        {
            public CanCelEventArgs(RadioItem item) { Item = item; }

            /// <summary>The item about to be checked.</summary>
            public RadioItem Item { get; }

            public bool Cancel { get; set; }
        }

        public delegate void DelgRadioCancelChecked(object sender, CanCelEventArgs e);

        /// <summary>The items of the list; any change rebuilds the radio buttons.</summary>
        public partial class RadioItemCollection : IEnumerable<RadioItem>
        {
            private readonly List<RadioItem> items = new List<RadioItem>();
            private readonly EpRadioButtonList owner;

            internal RadioItemCollection(EpRadioButtonList owner) { this.owner = owner; }

            public int Count => items.Count;

            public RadioItem this[int index] => items[index];

            public void Add(RadioItem item) { items.Add(item); owner.Rebuild(); }

            /// <summary>Removes the item (nothing happens for null or an item not in the list).</summary>
            public void Remove(RadioItem item)
            {
                if (item != null && items.Remove(item))
                    owner.Rebuild();
            }

            public void Clear() { items.Clear(); owner.Rebuild(); }

            /// <summary>The first item with this value, or null.</summary>
            public RadioItem FindByValue(string value) { return items.Find(i => i.Value == value); }

            public IEnumerator<RadioItem> GetEnumerator() { return items.GetEnumerator(); }

            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        private string _value = "";
        private bool _isVirtical;
        private int _space = 10;
        private bool _autoWidth;

        public EpRadioButtonList()
        {
            Items = new RadioItemCollection(this);
        }

        public RadioItemCollection Items { get; }

        public event EventHandler ValueChanged;

        public event DelgRadioCancelChecked BeforeChecked;

        public bool IsVirtical
        {
            get { return _isVirtical; }
            set { _isVirtical = value; ArrangeItems(); }
        }

        public int Space
        {
            get { return _space; }
            set { _space = value; ArrangeItems(); }
        }

        public bool AutoWidth
        {
            get { return _autoWidth; }
            set { _autoWidth = value; ArrangeItems(); }
        }

        /// <summary>The value of the checked item; setting a value no item has unchecks all.</summary>
        public string Value
        {
            get { return _value; }
            set
            {
                value = value ?? "";
                if (Items.FindByValue(value) == null)
                    value = "";
                if (value == _value)
                    return;
                _value = value;
                ShowChecks();
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void Rebuild()
        {
            SuspendLayout();
            foreach (Control c in new ArrayList(Controls))
            {
                Controls.Remove(c);
                c.Dispose();
            }
            foreach (RadioItem item in Items)
            {
                RadioButton rb = new RadioButton { Text = item.Text, Tag = item, AutoCheck = false };
                rb.Click += RadioClick;
                Controls.Add(rb);
            }
            ResumeLayout(false);
            ArrangeItems();
            if (Items.FindByValue(_value) == null)
                Value = "";
            else
                ShowChecks();
        }

        private void RadioClick(object sender, EventArgs e)
        {
            RadioItem item = (RadioItem)((Control)sender).Tag;
            if (item.Value == _value)
                return;
            CanCelEventArgs args = new CanCelEventArgs(item);
            BeforeChecked?.Invoke(this, args);
            if (!args.Cancel)
                Value = item.Value;
        }

        private void ShowChecks()
        {
            foreach (Control c in Controls)
                if (c is RadioButton rb)
                    rb.Checked = ((RadioItem)rb.Tag).Value == _value;
        }

        private void ArrangeItems()
        {
            int x = 0, y = 0, width = 0, height = 0;
            int count = Controls.Count;
            foreach (Control c in Controls)
            {
                RadioButton rb = (RadioButton)c;
                rb.AutoSize = _autoWidth;
                if (!_autoWidth)
                    rb.Width = !_isVirtical || count == 0 ? Width : Math.Max(20, (Width - _space * (count - 1)) / count);
                rb.Location = new System.Drawing.Point(x, y);
                width = Math.Max(width, rb.Right);
                height = Math.Max(height, rb.Bottom);
                if (!_isVirtical)
                    y = rb.Bottom + _space;
                else
                    x = rb.Right + _space;
            }
            if (count > 0)
                Size = new System.Drawing.Size(_autoWidth ? width : Width, height);
        }
    }
}
