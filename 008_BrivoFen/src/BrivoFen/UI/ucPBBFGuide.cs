/*
 * Lets the user pick a shielding-ratio scheme either from a preset list or by importing a local
 * file, and hands the choice to the owning frmFrame_CanShuSZ form. The constructor that takes the
 * form fills the combo box through BindPBBF, shows the note for the selected scheme and builds the
 * tip text from the template's file extension. The two check boxes act as a pair through
 * chk_CheckedChanged, which enables the combo box or the file-path controls. btnTypA_Click then
 * saves or imports through frmParent and reloads the parent form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using static l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Logic;


namespace BrivoFen.UI
{
    public partial class ucPBBFGuide : UserControl
    {
        /// <summary>
        /// Host form used to save, import and reload; it stays null when the parameterless
        /// constructor is used.
        /// </summary>
        public frmFrame_CanShuSZ frmParent;

        /// <summary>
        /// Builds only the controls: no binding, tips or layout, and frmParent stays null.
        /// </summary>
        public ucPBBFGuide()
        {
            InitializeComponent();
        }

        public ucPBBFGuide(frmFrame_CanShuSZ frm)
        {
            InitializeComponent();
            frmParent = frm;
            // Runs first, so an empty scheme list throws before any tip text or layout is set.
            BindPBBF();
            //获取当前文件扩展名，判断需要支持txt还是epb,不要都支持
            string fileExtension = GlobalCache.Instance.CurTemplate.dsTemplate.Tables[qZdWvqGMnV(3342)].DefaultView[0][qZdWvqGMnV(6194)].ToString();
            //获取扩展名后缀需要处理下获取 .之后的字符
            fileExtension = fileExtension.Contains(qZdWvqGMnV(6658)) ? (fileExtension.Substring(fileExtension.IndexOf(qZdWvqGMnV(6658)) + 1)) : qZdWvqGMnV(22510);
            // When the stored extension has no separator, fileExtension was replaced by a fixed
            // string, and the Replace calls here swap that same string for another.
            this.lblTips.Text = qZdWvqGMnV(53098) + fileExtension.ToUpper() + qZdWvqGMnV(53152) + fileExtension.ToUpper().Replace(qZdWvqGMnV(22510), qZdWvqGMnV(23908)) + qZdWvqGMnV(53178);
            // For IsZGYS templates the tip is rebuilt and replaces the text set just above.
            if (GlobalCache.Instance.CurTemplate.IsZGYS)
            {
                this.lblTips.Text = qZdWvqGMnV(53254) + fileExtension.Replace(qZdWvqGMnV(22510), qZdWvqGMnV(23932)) + qZdWvqGMnV(53308) + fileExtension.ToUpper().Replace(qZdWvqGMnV(22510), qZdWvqGMnV(50866)) + qZdWvqGMnV(53338);
            }
            // rdbA starts checked in the designer, so this call puts the controls into preset
            // mode: combo box on, file path and browse button off.
            chk_CheckedChanged(rdbA, null);

            // Centres the title horizontally; with Width 917 and a title 149 wide, X = (917 - 149)
            // / 2 = 384.
            lblTitle.Location = new Point((this.Width - lblTitle.Width) / 2, lblTitle.Location.Y);
            // Places the button 110 pixels right of the title's left edge, for example 384 + 110 =
            // 494.
            btnTypA.Location = new Point(lblTitle.Location.X + 110, btnTypA.Location.Y);
        }

        /// <summary>
        /// 绑定屏蔽比方案
        /// </summary>
        protected virtual void BindPBBF()
        {
            // Case-insensitive match on the area name hides the whole file-import group box.
            if (GlobalCache.Instance.CurTemplate.AreaName.ToLower() == qZdWvqGMnV(53414).ToLower())
            {
                groupBox1.Visible = false;
            }

            // An empty list raises an AppExit exception rather than showing an empty combo box.
            DataView dv = new PBBF().GetPBBFList();
            if (dv.Count == 0)
                throw new EpToolException(qZdWvqGMnV(18116), EpToolException.ExceptionType.AppExit);

            DataTable dtPBBF = new DataTable();
            // Sorting is applied to a copy, so the view returned by GetPBBFList keeps its own
            // order.
            dtPBBF = dv.Table.Copy();
            dtPBBF.DefaultView.Sort = qZdWvqGMnV(53434);
            cboBoxPBBF.Width = GetLongestWidth(dtPBBF, cboBoxPBBF);
            cboBoxPBBF.DisplayMember = qZdWvqGMnV(18192);
            cboBoxPBBF.ValueMember = qZdWvqGMnV(18210);
            // Binding selects the first sorted row, whose note is then shown.
            cboBoxPBBF.DataSource = dtPBBF.DefaultView;
            if (cboBoxPBBF.SelectedValue != null)
            {
                ShowNote(cboBoxPBBF.SelectedValue.ToString());
            }

            // Attached only after binding, so the selection changes made while binding do not
            // reach the handler.
            cboBoxPBBF.SelectedIndexChanged += new System.EventHandler(this.cboBoxPBBF_SelectedValueChanged);
        }
        /// <summary>
        /// 得到dt中的某个列中最长的一个字符串的显示宽度
        /// </summary>
        /// <param name="dt">指定的数据表</param>
        /// <returns>最长值</returns>
        private int GetLongestWidth(DataTable dt, Control ctrl)
        {
            // The width never drops below 200; each entry adds 15 pixels of padding, so a text
            // measuring 250.4 gives 265.
            int maxWidth = 200;
            Font f = ctrl.Font;
            Graphics g = CreateGraphics();
            SizeF s = new SizeF();
            foreach (DataRowView dr in dt.DefaultView)
            {
                // Reads the same column that is used as DisplayMember.
                string str = Convert.ToString(dr[qZdWvqGMnV(18192)]);
                s = g.MeasureString(str, f);
                int i = (int)s.Width + 15;
                if (i > maxWidth)
                {
                    maxWidth = i;
                }
            }
            return maxWidth;
        }
        private void ShowNote(string Mark)
        {
            // The filter is set on the table's shared DefaultView, so it stays in effect for any
            // other code that reads that view.
            DataView dvNote = GlobalCache.Instance.CurTemplate.dsTemplate.Tables[qZdWvqGMnV(13442)].DefaultView;
            dvNote.RowFilter = qZdWvqGMnV(13494) + Mark + qZdWvqGMnV(1962);
            if (dvNote.Count > 0)
            {
                lblPBBFNote.Text = dvNote[0][qZdWvqGMnV(10656)].ToString();
            }
            else
            {
                // No matching row clears the note.
                lblPBBFNote.Text = "";
            }
        }

        protected virtual void cboBoxPBBF_SelectedValueChanged(object sender, EventArgs e)
        {
            if (cboBoxPBBF.SelectedValue != null)
            {
                ShowNote(cboBoxPBBF.SelectedValue.ToString());
            }
        }
        /// <summary>
        /// In preset mode the selected value is saved with the parent's ClientGuid and cFileType.
        /// In file mode the path must exist. After either one, the parent's load routine runs to
        /// refresh it. If neither box is checked, an error is shown.
        /// </summary>
        protected virtual void btnTypA_Click(object sender, EventArgs e)
        {
            if (rdbA.Checked)
            {
                if (cboBoxPBBF.SelectedValue.ToString() != "")
                {
                    frmParent.SavePBBF(frmParent.ClientGuid, frmParent.cFileType, cboBoxPBBF.SelectedValue.ToString());
                    frmParent.frmFrame_CanShuSZ_Load(sender, e);
                }
                else
                {
                    EpMsgBox.ShowError(qZdWvqGMnV(53456));
                }
            }
            else if (this.rdbB.Checked)
            {
                string file = txtFilePath.Text;
                // An empty path also fails here, because no file has been chosen yet.
                if (!File.Exists(file))
                {
                    EpMsgBox.ShowError(qZdWvqGMnV(53488));
                    return;
                }
                frmParent.ImportPBBF(file);
                frmParent.frmFrame_CanShuSZ_Load(sender, e);
            }
            else
            {
                EpMsgBox.ShowError(qZdWvqGMnV(53564));
            }
        }

        /// <summary>
        /// Keeps the two check boxes mutually exclusive. Clearing the other box raises this handler
        /// again, but that box is now unchecked, so neither branch runs. If the user unchecks the
        /// active box, the enabled states stay as they were.
        /// </summary>
        protected void chk_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdbA.Checked && ((CheckBox)sender).Name == qZdWvqGMnV(53586))
            {
                rdbB.Checked = false;
                cboBoxPBBF.Enabled = true;
                txtFilePath.Enabled = false;
                btnSel.Enabled = false;
            }
            if (rdbB.Checked && ((CheckBox)sender).Name == qZdWvqGMnV(53598))
            {
                rdbA.Checked = false;
                cboBoxPBBF.Enabled = false;
                txtFilePath.Enabled = true;
                btnSel.Enabled = true;
            }
        }

        /// <summary>
        /// Derives the extension the same way as the constructor and builds the dialog filter from
        /// it, with a different filter for IsZGYS templates.
        /// </summary>
        protected virtual void btnSel_Click(object sender, EventArgs e)
        {
            //获取当前文件扩展名，判断需要支持txt还是epb,不要都支持
            string fileExtension = GlobalCache.Instance.CurTemplate.dsTemplate.Tables[qZdWvqGMnV(3342)].DefaultView[0][qZdWvqGMnV(6194)].ToString();
            //获取扩展名后缀需要处理下获取 .之后的字符
            fileExtension = fileExtension.Contains(qZdWvqGMnV(6658)) ? (fileExtension.Substring(fileExtension.IndexOf(qZdWvqGMnV(6658)) + 1)) : qZdWvqGMnV(22510);


            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Multiselect = false;
                ofd.Filter = qZdWvqGMnV(23874) + fileExtension.ToUpper() + qZdWvqGMnV(6256) + fileExtension + qZdWvqGMnV(23890) + fileExtension.ToUpper().Replace(qZdWvqGMnV(22510), qZdWvqGMnV(23908)) + qZdWvqGMnV(6256) + fileExtension.ToUpper().Replace(qZdWvqGMnV(22510), qZdWvqGMnV(23908)) + qZdWvqGMnV(53610);
                if (GlobalCache.Instance.CurTemplate.IsZGYS)
                {
                    ofd.Filter = qZdWvqGMnV(23916) + fileExtension.ToUpper().Replace(qZdWvqGMnV(22510), qZdWvqGMnV(23932)) + qZdWvqGMnV(6256) + fileExtension.ToUpper().Replace(qZdWvqGMnV(22510), qZdWvqGMnV(23932)) + qZdWvqGMnV(53638) + fileExtension.ToUpper().Replace(qZdWvqGMnV(22510), qZdWvqGMnV(50866)) + qZdWvqGMnV(6256) + fileExtension.ToUpper().Replace(qZdWvqGMnV(22510), qZdWvqGMnV(50866)) + qZdWvqGMnV(53610);
                }
                ofd.RestoreDirectory = true;
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // The path box is read-only, so this is the only way this control fills it,
                    // and a cancelled dialog keeps the previous path.
                    txtFilePath.Text = ofd.FileName;
                }
            }
        }
    }
}
