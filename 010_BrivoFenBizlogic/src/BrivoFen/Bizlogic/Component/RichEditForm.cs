using System.Windows.Forms;

namespace BrivoFen.Bizlogic.Component
{
    /// <summary>A dialog editing a rich text (RTF): Content in, the edited Content out on OK.</summary>
    public class RichEditForm : Form
    {
        private readonly RichTextBox editor = new RichTextBox { Dock = DockStyle.Fill };

        public RichEditForm()
        {
            Text = "编辑";
            Width = 640;
            Height = 480;
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(editor);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>The text edited, as RTF (plain text given is taken as it is).</summary>
        public string Content
        {
            get { return editor.Rtf; }
            set
            {
                if (value != null && value.StartsWith(@"{\rtf"))
                    editor.Rtf = value;
                else
                    editor.Text = value ?? "";
            }
        }
    }
}
