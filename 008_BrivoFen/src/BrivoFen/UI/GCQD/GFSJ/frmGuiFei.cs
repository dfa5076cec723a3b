// Missing from the first commit; written from its callers (frmUploadMutliFileQD's fee tab,
// frmUploadExcelQD.DoAfterGuiFeiComplate).
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using AlvorioWinLib.Common;

namespace BrivoFen.UI.GCQD.GFSJ
{
    /// <summary>
    /// The fee tab of the bill (规费实际): the fees of the bill's fee part (&lt;GFSJ&gt; with one
    /// &lt;Fee Name Rate Amount/&gt; each, BSTool.GetGFSJXMLInfo) in a grid to edit; 保存 hands
    /// them to afterSave, which writes them back into the bill.
    /// </summary>
    public class frmGuiFei : Form
    {
        public delegate void DoAfterGuiFeiComplate(frmGuiFei frm);

        public event DoAfterGuiFeiComplate afterSave;

        private readonly DataTable fees = new DataTable("Fee");
        private readonly DataGridView dgvFee;

        public frmGuiFei(string gfsjInfo)
        {
            Text = "规费";
            BackColor = Color.White;
            FormBorderStyle = FormBorderStyle.None;
            fees.Columns.Add("Name");
            fees.Columns.Add("Rate");
            fees.Columns.Add("Amount");
            XmlDocument xml = new XmlDocument { XmlResolver = null };
            xml.LoadXml(string.IsNullOrEmpty(gfsjInfo) ? "<GFSJ />" : gfsjInfo);
            foreach (XmlElement fee in xml.DocumentElement.SelectNodes("Fee"))
                fees.Rows.Add(fee.GetAttribute("Name"), fee.GetAttribute("Rate"), fee.GetAttribute("Amount"));

            dgvFee = new DataGridView { Name = "dgvFee", Dock = DockStyle.Fill, DataSource = fees, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, BackgroundColor = Color.White, RowHeadersVisible = false };
            ToolStrip tools = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, BackColor = Color.FromArgb(250, 250, 250) };
            ToolStripButton btnSave = new ToolStripButton("保存") { Name = "btnSave" };
            btnSave.Click += btnSave_Click;
            tools.Items.Add(btnSave);
            tools.Items.Add(new ToolStripLabel("提示：按费用名称填写费率和金额，保存后写入清单文件。") { ForeColor = Color.Red });
            Controls.Add(dgvFee);
            Controls.Add(tools);
            dgvFee.DataBindingComplete += (s, e) =>
            {
                dgvFee.Columns["Name"].HeaderText = "费用名称";
                dgvFee.Columns["Rate"].HeaderText = "费率(%)";
                dgvFee.Columns["Amount"].HeaderText = "金额(元)";
            };
        }

        /// <summary>The fees as they stand, as the bill's fee part (XML text).</summary>
        public string GetSavedGFSJInfo()
        {
            XmlDocument xml = new XmlDocument();
            XmlElement root = xml.CreateElement("GFSJ");
            foreach (DataRow row in fees.Rows)
            {
                if (row.RowState == DataRowState.Deleted || string.IsNullOrEmpty(Convert.ToString(row["Name"])))
                    continue;
                XmlElement fee = xml.CreateElement("Fee");
                fee.SetAttribute("Name", Convert.ToString(row["Name"]));
                fee.SetAttribute("Rate", Convert.ToString(row["Rate"]));
                fee.SetAttribute("Amount", Convert.ToString(row["Amount"]));
                root.AppendChild(fee);
            }
            return root.OuterXml;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            dgvFee.EndEdit();
            BindingContext[fees].EndCurrentEdit();
            afterSave?.Invoke(this);
            MsgBox.ShowInformation("规费保存成功！");
        }
    }
}
