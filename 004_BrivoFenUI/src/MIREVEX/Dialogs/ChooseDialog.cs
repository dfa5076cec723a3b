using System.Windows.Forms;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.UI.MIREVEX
{
    /// <summary>The variant's dialogs that offer a list to choose one entry from (OK takes the selected one).</summary>
    public abstract class ChooseDialog : BaseForm
    {
        protected readonly ListBox list = new ListBox { Name = "list", Dock = DockStyle.Fill };

        protected ChooseDialog(string title)
        {
            TitleText = Text = title;
            Size = new System.Drawing.Size(420, 320);
            var ok = new Button { Name = "btnOK", Text = "确定", Dock = DockStyle.Bottom };
            ok.Click += (s, e) =>
            {
                if (list.SelectedItem == null)
                    return;
                Choose(list.SelectedItem);
                DialogResult = DialogResult.OK;
            };
            pnlMain.Controls.Add(list);
            pnlMain.Controls.Add(ok);
        }

        /// <summary>Takes the entry chosen.</summary>
        protected abstract void Choose(object item);
    }
}
