using System;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using System.Windows.Forms;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.UI.MIREVEX
{
    /// <summary>
    /// Adds (IsEdit false) or edits (IsEdit true, the rule's key pfGuid) a scoring principle of the
    /// evaluation method: an extra bid-section value (BiaoDuanInfoEx: ExType/ExternVal 'pfyz', the key its name, the text its value),
    /// which the evaluation-method page lists (ShowPFYZ).
    /// </summary>
    public class frmAddPingFenYuanZe : BaseForm
    {
        private readonly TextBox txtPFYZ = new TextBox { Name = "txtPFYZ", Multiline = true, Dock = DockStyle.Fill };

        public bool IsEdit;
        public string pfGuid = "";

        public frmAddPingFenYuanZe()
        {
            TitleText = Text = "评分原则";
            Size = new System.Drawing.Size(460, 260);
            var ok = new Button { Name = "btnOK", Text = "确定", Dock = DockStyle.Bottom };
            ok.Click += btnOK_Click;
            pnlMain.Controls.Add(txtPFYZ);
            pnlMain.Controls.Add(ok);
            Load += (s, e) =>
            {
                if (IsEdit)
                    txtPFYZ.Text = new BiaoDuanInfoEx().GetExValue(pfGuid);
            };
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtPFYZ.Text.Trim() == "")
            {
                EpMsgBox.ShowWarning("评分原则不能为空！");
                return;
            }
            if (IsEdit)
                new BiaoDuanInfoEx().UpdateExValue(pfGuid, txtPFYZ.Text.Trim());
            else
                new BiaoDuanInfoEx().AddExInfo(Guid.NewGuid().ToString(), txtPFYZ.Text.Trim(), "pfyz", "评分原则");
            DialogResult = DialogResult.OK;
        }
    }
}
