/*
 * Edits one parameter string of the form name(value). The constructor only stores the raw string.
 * On Load, every panel is hidden, the two drop-down lists are bound, and the string is split at
 * its first "(" into ParamName and an inner value. Only the panel whose key matches ParamName is
 * then shown and filled. GetCtlValue reverses this, rebuilding name(value) from that panel's
 * controls. RefreshQDFormulas and QDSelectFormula fill each formula's flow panel with parameter
 * inputs through the hosting frmAddPFD form, so the control expects to sit on that form.
 */
using CCWin;
using Alvorio.CtlSkin;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.Component;
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace BrivoFen.UI
{
    public partial class ZHDJParamEditCtl : UserControl
    {
        /// <summary>
        /// Set only in Load. Before Load it is empty, matches no branch, and GetCtlValue then
        /// returns "()".
        /// </summary>
        private string ParamName;
        private string Value;

        /// <summary>
        /// Parsing is deferred to Load; InitializeComponent only builds the controls.
        /// </summary>
        public ZHDJParamEditCtl(string Value)
        {
            ParamName = "";
            this.Value = "";
            this.Value = Value;
            InitializeComponent();
        }

        private void BindPSFW()
        {
            // Key and value are the same text, so SelectedValue, and therefore the saved value, is
            // the full displayed sentence.
            ArrayList dataList = new ArrayList();
            dataList.Add(new DictionaryEntry("有效投标文件数量为5（及以上）的，投标文件被评审专家去头去尾后剩余投标文件的价格算术平均数","有效投标文件数量为5（及以上）的，投标文件被评审专家去头去尾后剩余投标文件的价格算术平均数"));
            dataList.Add(new DictionaryEntry("除上述情况外，算术平均数", "除上述情况外，算术平均数"));
            DDLPingShenFW.DisplayMember = "Key";
            DDLPingShenFW.ValueMember = "Value";
            DDLPingShenFW.DataSource = dataList;
        }

        /// <summary>
        /// Display text is the label and value is a short code; the code is what gets saved and
        /// what a stored value must match to be reselected.
        /// </summary>
        private void BindQDTX()
        {
            ArrayList dataList = new ArrayList();
            dataList.Add(new DictionaryEntry("取消投标资格", "KF"));
            dataList.Add(new DictionaryEntry("增加投标资格内容", "FJZ"));
            dataList.Add(new DictionaryEntry("扣分", "K"));
            dataList.Add(new DictionaryEntry("降级", "JJ"));
            DDLJiZhunFS.DisplayMember = "Key";
            DDLJiZhunFS.ValueMember = "Value";
            DDLJiZhunFS.DataSource = dataList;
        }

        private void ZHDJParamEditCtl_Load(object sender, EventArgs e)
        {
            panelPingShenFW.Visible = false;
            panelQDFormulas.Visible = false;
            panelQDKFFormulas.Visible = false;
            panelJiZhunFS.Visible = false;
            panelTbSheZhiValue.Visible = false;
            panelJZFormulas.Visible = false;
            panelKFFormulas.Visible = false;
            BindPSFW();
            BindQDTX();
            // Example: "jzfsfs(K 2.5)" gives ParamName "jzfsfs" and value "K 2.5". TrimEnd strips
            // every trailing ')', so a value that itself ends in ')' loses it. Input without "("
            // becomes the whole name with an empty value.
            int index = Value.IndexOf("(");
            string vlaueData = "";
            if (index < 0)
            {
                ParamName = Value; vlaueData = "";
            }
            else
            {
                ParamName = Value.Substring(0, Value.IndexOf("("));
                vlaueData = Value.Substring(Value.IndexOf("(") + 1).TrimEnd(new char[] { ')' });
            }
            if (ParamName.Equals("pingshenfw"))
            {
                panelPingShenFW.Visible = true;

                // An empty stored value falls back to the first list entry.
                if (vlaueData == "")
                {
                    this.DDLPingShenFW.SelectedIndex = 0;
                }
                else
                {
                    this.DDLPingShenFW.SelectedValue = vlaueData;
                }
            }
            else if (ParamName.Equals("qdformulas"))
            {
                panelQDFormulas.Visible = true;

                // The part before ★ is the formula code and the part after is its stored
                // parameters. Without ★, only the code is set and the parameter box keeps its
                // text.
                string[] str = vlaueData.Split(new char[] { '★' });
                this.txtQDFormulas.Text = str[0];
                if (str.Length > 1)
                {
                    this.txtQDFormulaParams.Text = str[1];
                }
                // Rebuilds the parameter inputs for all four formula kinds, each looked up by its
                // own code text box.
                RefreshQDFormulas();

            }
            else if (ParamName.Equals("qdkffomulas"))
            {
                panelQDKFFormulas.Visible = true;

                string[] str = vlaueData.Split(new char[] { '★' });
                this.txtQDKFFormulas.Text = str[0];
                if (str.Length > 1)
                {
                    this.txtQDKFFormulaParams.Text = str[1];
                }
                RefreshQDFormulas();
            }
            else if (ParamName.Equals("jzfsfs"))
            {
                panelJiZhunFS.Visible = true;

                // Split on a space: the first token is the list code and the second is the number.
                // "K 2.5" selects "K" and puts 2.5 in txtTXVal.
                string[] str = vlaueData.Split(new char[] { ' ' });
                if (str[0] == "")
                {
                    this.DDLJiZhunFS.SelectedIndex = 0;
                }
                else
                {
                    this.DDLJiZhunFS.SelectedValue = str[0];
                }
                if (str.Length > 1)
                {
                    this.txtTXVal.Text = str[1];
                }
            }
            else if (ParamName.Equals("tbshezhivalue"))
            {
                panelTbSheZhiValue.Visible = true;

                this.txtTbSheZhiValue.Text = vlaueData;
            }
            else if (ParamName.Equals("jzform"))
            {
                panelJZFormulas.Visible = true;

                string[] str = vlaueData.Split(new char[] { '★' });
                this.txtJZFormulas.Text = str[0];
                if (str.Length > 1)
                {
                    this.txtJZFormulaParams.Text = str[1];
                }
                RefreshQDFormulas();

            }
            else if (ParamName.Equals("kfform"))
            {
                panelKFFormulas.Visible = true;

                string[] str = vlaueData.Split(new char[] { '★' });
                this.txtKFFormulas.Text = str[0];
                if (str.Length > 1)
                {
                    this.txtKFFormulaParams.Text = str[1];
                }
                RefreshQDFormulas();
            }
        }

        /// <summary>
        /// Builds the string that Load can parse back. Only the branch for ParamName contributes,
        /// and any other name yields name().
        /// </summary>
        public string GetCtlValue()
        {
            string theValue = "";
            if (ParamName.Equals("pingshenfw"))
            {
                theValue = DDLPingShenFW.SelectedValue.ToString();
            }
            else if (ParamName.Equals("qdformulas"))
            {
                // Parameters are regathered from the generated inputs first, so edits made there
                // reach the hidden parameter box and the result.
                this.txtQDFormulaParams.Text = frmAddPFD.GetBidParams(this.flpQDFormulas);

                theValue = this.txtQDFormulas.Text + "★" + this.txtQDFormulaParams.Text;
            }
            else if (ParamName.Equals("qdkffomulas"))
            {
                this.txtQDKFFormulaParams.Text = frmAddPFD.GetBidParams(this.flpQDKFFormulas);

                theValue = this.txtQDKFFormulas.Text + "★" + this.txtQDKFFormulaParams.Text;
            }
            else if (ParamName.Equals("jzfsfs"))
            {
                // With no selection, "?." gives an empty code, producing e.g. " 2.5", which Load
                // reads back as the first list entry.
                theValue = DDLJiZhunFS.SelectedValue?.ToString() + " " + txtTXVal.Text;
            }
            else if (ParamName.Equals("tbshezhivalue"))
            {
                theValue = txtTbSheZhiValue.Text;
            }
            else if (ParamName.Equals("jzform"))
            {
                this.txtJZFormulaParams.Text = frmAddPFD.GetBidParams(this.flpJZFormulas);

                theValue = this.txtJZFormulas.Text + "★" + this.txtJZFormulaParams.Text;

            }
            else if (ParamName.Equals("kfform"))
            {
                this.txtKFFormulaParams.Text = frmAddPFD.GetBidParams(this.flpKFFormulas);

                theValue = this.txtKFFormulas.Text + "★" + this.txtKFFormulaParams.Text;
            }
            // Example: code "K" and number 2.5 give "jzfsfs(K 2.5)".
            return ParamName + "(" + theValue + ")";
        }

        /// <summary>
        /// Maps a parameter key to its display label. "qdkffomulas" returns its own key, and
        /// unknown keys return an empty string.
        /// </summary>
        public static string GetParamDesc(string ParamName)
        {
            if (ParamName.Equals("pingshenfw"))
            {
                return "有效性响应性评审响应合同条款评审方法";
            }
            else if (ParamName.Equals("qdformulas"))
            {
                return "投标人资格评审资格审查表评审公式";
            }
            else if (ParamName.Equals("qdkffomulas"))
            {
                return "qdkffomulas";
            }
            else if (ParamName.Equals("jzfsfs"))
            {
                return "评分标准条款或扣分方式";
            }
            else if (ParamName.Equals("tbshezhivalue"))
            {
                return "投标设置值";
            }
            else if (ParamName.Equals("jzform"))
            {
                return "资格审查表加减项评审公式";
            }
            else if (ParamName.Equals("kfform"))
            {
                return "扣分公式";
            }
            else return "";
        }

        private void RefreshQDFormulas()
        {
            // The formula table is read from a fixed file name under the current template's code
            // and guid folders in the template directory.
            string localPath = FileOpi.GetTemplateDir() + "\\" + GlobalCache.Instance.CurTemplate.TemplateCode + "\\" + GlobalCache.Instance.CurTemplate.TemplateGuid + "\\评审公式.xml";
            DataTable dt = new DataTable();
            dt.ReadXml(localPath);
            DataView dv = dt.DefaultView;
            // Only the first row whose CtlCode equals the formula code is used, and its Notes
            // drive the parameter inputs. No match leaves that panel unchanged.
            dv.RowFilter = "CtlCode='" + this.txtQDFormulas.Text + "'";
            if (dv.Count > 0)
            {
                (FindForm() as frmAddPFD).GetParamNoteDesc(dv[0]["Notes"].ToString(), this.txtQDFormulaParams.Text, this.flpQDFormulas);
            }

            // The same view is refiltered for each formula kind; each filter replaces the previous
            // one.
            dv.RowFilter = "CtlCode='" + this.txtQDKFFormulas.Text + "'";
            if (dv.Count > 0)
            {
                (FindForm() as frmAddPFD).GetParamNoteDesc(dv[0]["Notes"].ToString(), this.txtQDKFFormulaParams.Text, this.flpQDKFFormulas);
            }

            dv.RowFilter = "CtlCode='" + this.txtJZFormulas.Text + "'";
            if (dv.Count > 0)
            {
                (FindForm() as frmAddPFD).GetParamNoteDesc(dv[0]["Notes"].ToString(), this.txtJZFormulaParams.Text, this.flpJZFormulas);
            }

            dv.RowFilter = "CtlCode='" + this.txtKFFormulas.Text + "'";
            if (dv.Count > 0)
            {
                (FindForm() as frmAddPFD).GetParamNoteDesc(dv[0]["Notes"].ToString(), this.txtKFFormulaParams.Text, this.flpKFFormulas);
            }
        }

        /// <summary>
        /// Shared Click handler for all four formula buttons. The button name picks the formula
        /// type passed to frmBaseFormula. QDKF and KF both map to 1, and any other name keeps -1.
        /// </summary>
        private void QDSelectFormula(object sender, EventArgs e)
        {
            int formulaType = -1;
            Button btn = (Button)sender;
            switch (btn.Name)
            {
                case "btnQDFormulas":
                    formulaType = 6;
                    break;
                case "btnQDKFFormulas":
                    formulaType = 1;
                    break;
                case "btnJZFormulas":
                    formulaType = 0;
                    break;
                case "btnKFFormulas":
                    formulaType = 1;
                    break;
            }
            // Layout stays suspended over the dialog and rebuild, so the auto-sizing panels resize
            // once at ResumeLayout.
            this.Parent.SuspendLayout();

            frmBaseFormula f = new frmBaseFormula(formulaType);
            if (f.ShowDialog() == DialogResult.OK)
            {
                // Relies on the designer's Add order: in each row panel, Controls[0] is the
                // formula text box and Controls[2] the hidden parameter box. The row's parent
                // holds the flow panel at Controls[1]. Changing that order breaks the lookup.
                btn.Parent.Controls[0].Text = f.m_FormulaName;
                btn.Parent.Controls[2].Text = f.m_Param;
                string theNote = f.m_Note;
                FlowLayoutPanel flp = btn.Parent.Parent.Controls[1] as FlowLayoutPanel;
                // Old parameter inputs are cleared before regeneration so they do not accumulate.
                // Cancelling the dialog leaves everything as it was.
                flp.Controls.Clear();
                (FindForm() as frmAddPFD).GetParamNoteDesc(theNote, f.m_Param, flp);
            }
            this.Parent.ResumeLayout();
        }
    }
}
