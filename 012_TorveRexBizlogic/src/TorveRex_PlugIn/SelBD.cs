using System.Drawing;
using System.Windows.Forms;

namespace TorveRex_PlugIn
{
    /// <summary>Picks one lot of a tender file that holds several: index is the one chosen.</summary>
    public class SelBD : Form
    {
        private readonly ListBox lstBD;

        public string[] BiaoDuanS;
        public string[] BiaoDuanN;
        public int index = -1;

        public SelBD()
        {
            Text = "选择标段";
            ClientSize = new Size(380, 260);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            lstBD = new ListBox { Name = "lstBD", Location = new Point(12, 12), Size = new Size(356, 200) };
            Button btnOK = new Button { Text = "确定", Location = new Point(206, 222), Size = new Size(75, 26) };
            Button btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(293, 222), Size = new Size(75, 26) };
            btnOK.Click += (s, e) =>
            {
                if (lstBD.SelectedIndex < 0) return;
                index = lstBD.SelectedIndex;
                DialogResult = DialogResult.OK;
            };
            lstBD.DoubleClick += (s, e) => btnOK.PerformClick();
            Controls.AddRange(new Control[] { lstBD, btnOK, btnCancel });
            CancelButton = btnCancel;
        }

        protected override void OnLoad(System.EventArgs e)
        {
            for (int i = 0; i < BiaoDuanN.Length; i++)
                lstBD.Items.Add(BiaoDuanN[i] + "  " + (BiaoDuanS != null && i < BiaoDuanS.Length ? BiaoDuanS[i] : ""));
            base.OnLoad(e);
        }
    }
}
