using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace BrivoFen.Bizlogic.Component
{
    /// <summary>
    /// A text box for a decimal number: it takes digits, one point and a leading minus only, at
    /// most MaxIntegerLength digits before the point and MaxDecimalLength after it; on leaving it
    /// the number is padded to MinIntegerLength and MinDecimalLength digits. Enter raises
    /// EnterKeyPress. Value is the number (0 while the box is empty or holds no number).
    /// </summary>
    public class EpNumberBox : TextBox
    {
        public EpNumberBox() { }

        public EpNumberBox(IContainer container) : this() { container?.Add(this); }

        public int MaxIntegerLength { get; set; } = 10;
        public int MaxDecimalLength { get; set; } = 4;
        public int MinIntegerLength { get; set; }
        public int MinDecimalLength { get; set; }

        public event EventHandler<EventArgs> EnterKeyPress;

        public decimal Value
        {
            get
            {
                decimal value;
                return decimal.TryParse(Text, NumberStyles.Number, CultureInfo.InvariantCulture, out value) ? value : 0m;
            }
            set { Text = value.ToString(CultureInfo.InvariantCulture); }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                EnterKeyPress?.Invoke(this, EventArgs.Empty);
                e.Handled = true;
            }
            else if (!char.IsControl(e.KeyChar))
            {
                string text = Text.Substring(0, SelectionStart) + e.KeyChar + Text.Substring(SelectionStart + SelectionLength);
                e.Handled = !Fits(text);
            }
            base.OnKeyPress(e);
        }

        private bool Fits(string text)
        {
            if (text.StartsWith("-"))
                text = text.Substring(1);
            string[] parts = text.Split('.');
            foreach (char c in text)
                if (c != '.' && !char.IsDigit(c))
                    return false;
            return parts.Length <= 2 && parts[0].Length <= MaxIntegerLength && (parts.Length == 1 || parts[1].Length <= MaxDecimalLength);
        }

        protected override void OnLeave(EventArgs e)
        {
            decimal value;
            if (Text != "" && (MinIntegerLength > 0 || MinDecimalLength > 0)
                && decimal.TryParse(Text, NumberStyles.Number, CultureInfo.InvariantCulture, out value))
                Text = value.ToString(new string('0', Math.Max(1, MinIntegerLength)) + (MinDecimalLength > 0 ? "." + new string('0', MinDecimalLength) : ""), CultureInfo.InvariantCulture);
            base.OnLeave(e);
        }
    }
}
