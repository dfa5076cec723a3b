/*
 * Handles the scoring part of the parameter settings form. It reads name/value pairs from the
 * template's pfd_defaultvalue text, saves the embedded HTML editor and prunes empty FBTK rows when
 * saving, and puts confirmation prompts in front of the scoring-method and ranking radio lists. A
 * yes/no radio pair shows or hides the four weight inputs, loading them from or clearing them in
 * the PingBiao_Parameter record for ClientGuid. The save button checks that the visible weights
 * add up to 100 before storing them. Accepted changes that affect scoring call
 * BSTool.DeleteZhengWenAndFinalFile, so the generated body and final documents for this client are
 * discarded.
 */
using System;
using System.Windows.Forms;
using AlvorioWinLib.Common;
using System.Linq;
using Alvorio.Data;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Enum;
using BrivoFen.Resource;

using BrivoFen.Bizlogic.Logic;
using BrivoFen.Bizlogic.Model;
using Alvorio.Controls;

namespace BrivoFen.UI
{
    /// <summary>
    /// 参数设置
    /// </summary>
    public partial class frmFrame_CanShuSZ : BaseForm
    {
        #region 类模块公共方法

        /// <summary>
        /// 获取PFD_Type对应的name,value对
        /// </summary>
        public string GetPFDTypeRename(string PFDType)
        {
            // The value comes from the first row of the templateinfo view, and the leading ';'
            // lets the first pair match the same ';name:' pattern as every later pair.
            string pfdstring = ";" + Convert.ToString(GlobalCache.Instance.CurTemplate.dsTemplate.Tables["templateinfo"].DefaultView[0]["pfd_defaultvalue"]);
            // A trailing ';' ensures the IndexOf below always finds an end for the last pair.
            if (!pfdstring.EndsWith(";"))
            {
                pfdstring += ";";
            }
            if (pfdstring.Contains(";" + PFDType + ":"))
            {
                // For stored text "A:1;B:2", pfdstring is ";A:1;B:2;". With PFDType "B", start
                // points at ";B:" and end at the final ';', so tempstring is ";B:2" and "2" is
                // returned.
                int start = pfdstring.IndexOf(";" + PFDType + ":");
                int end = pfdstring.IndexOf(";", start + 1);
                string tempstring = pfdstring.Substring(start, end - start);
                return tempstring.Split(':')[1].TrimEnd(';');
            }
            else
            {
                // A name that is not present yields an empty string, not null.
                return "";
            }
        }

        #endregion


        #region  重写基类方法
        /// <summary>
        /// 保存程序
        /// </summary>
        public override void SaveEpForm()
        {
            // The embedded HTML editor is saved only while the supplementary tab is the one
            // selected.
            if (this.TabCtlCanShuSZ.SelectedTab == this.tabPageBuChong)
            {
                // An empty panel returns at once, so the FBTK cleanup at the end of this method
                // does not run in that case.
                if (this.panelBuChong.Controls.Count == 0)
                    return;
                // The editor is looked for only as the first child control, and the as-cast makes
                // any other control type a no-op.
                frmHtmEdit frm = this.panelBuChong.Controls[0] as frmHtmEdit;
                if (frm != null)
                {
                    frm.SaveEpForm();
                }
            }

            DB_PingBiao_ZB_FBTK db = new DB_PingBiao_ZB_FBTK();
            // Deletes the empty FBTK rows for this client whenever the save gets this far.
            db.DeleteAllNullFBTK(this.ClientGuid);
        }

        /// <summary>
        /// 关闭程序
        /// </summary>
        public override void CloseEpForm()
        {
            // Saving first means pending edits are persisted before the base class closes the
            // form.
            this.SaveEpForm();
            base.CloseEpForm();
        }

        #endregion
        /// <summary>
        /// Runs before the scoring-method list changes its selection. paraSet.PFMethod.Value
        /// chooses the prompt, and setting e.Cancel to true keeps the selection unchanged.
        /// </summary>
        private void paraSet_PFMethodBeforeChecked(object sender, EpRadioButtonList.CanCelEventArgs e)
        {
            // Value "0" passes with no prompt and leaves the documents in place.
            if (this.paraSet.PFMethod.Value == "0")  //由综合合理最低价、 其他因素类、投标报价类分值统一组成加权后的总得分，根据总得分是由高向低评分
            {
                return;
            }
            else if (this.paraSet.PFMethod.Value == "1")   //先按总得分（由高至低）确定排名，再按报价分（由高至低）确定最终名次
            {
                if (MsgBox.ShowQuestionYesNo("需先按总得分（由高至低）确定排名，再按报价分（由高至低）确定最终名次，您确定要改变该操作吗？") == false)
                {
                    e.Cancel = true;
                    return;
                }
                // This runs only when the user confirms the change, so the documents are kept if
                // it is cancelled.
                BSTool.DeleteZhengWenAndFinalFile(this.cFileType, this.ClientGuid);
                return;
            }
            else if (this.paraSet.PFMethod.Value == "2") //先按报价得分排名，并以此为依据确定总得分
            {
                if (MsgBox.ShowQuestionYesNo("需先按报价得分排名，并以此为依据确定总得分，您确定要改变该操作吗？") == false)
                {
                    e.Cancel = true;
                    return;
                }
                BSTool.DeleteZhengWenAndFinalFile(this.cFileType, this.ClientGuid);
                return;
            }
        }

        /// <summary>
        /// Values other than "0", "1" and "2" fall through with no prompt and no document deletion.
        /// </summary>
        private void paraSet_radPWSBeforeChecked(object sender, EpRadioButtonList.CanCelEventArgs e)
        {
            // The radPWS handler follows the same pattern: ask, cancel on No, and clear the
            // documents.
            if (this.paraSet.radPWS.Value == "2")  //系统自动排序
            {
                if (MsgBox.ShowQuestionYesNo("如果系统自动排序，在评审过程中如出现打分雷同时，系统将自动取报价较低者为排序第一名。您确定要此要求吗？") == false)
                {
                    e.Cancel = true;
                    return;
                }
                BSTool.DeleteZhengWenAndFinalFile(this.cFileType, this.ClientGuid);
                return;
            }
            else if (this.paraSet.radPWS.Value == "0") //人工排序
            {
                if (MsgBox.ShowQuestionYesNo("如果由人工来排序，在评审过程中要出现打分雷同时，系统将显示提示信息。由人工来确定排序结果。您确定吗？") == false)
                {
                    e.Cancel = true;
                    return;
                }
                BSTool.DeleteZhengWenAndFinalFile(this.cFileType, this.ClientGuid);
                return;
            }
            else if (this.paraSet.radPWS.Value == "1") //人工干预
            {
                if (MsgBox.ShowQuestionYesNo("分值需要经过人工干预的原则，在评审过程中需要将所有投标方打分结果呈现给评委组，由评委组进行人为干预，调整分值后确定排序结果。您确定吗？") == false)
                {
                    e.Cancel = true;
                    return;
                }
                BSTool.DeleteZhengWenAndFinalFile(this.cFileType, this.ClientGuid);
                return;
            }


        }

        /// <summary>
        /// The branch is decided only by rdoYes, so any state where rdoYes is unchecked takes the
        /// clearing path.
        /// </summary>
        protected virtual void rdo_CheckedChanged(object sender, EventArgs e)
        {

            if (rdoYes.Checked)
            {
                flowLayoutPanel1.Visible = true;

                DB_PingBiao_Parameter db = new DB_PingBiao_Parameter();
                PingBiao_Parameter model = db.GetModel(ClientGuid);
                if (model != null)
                {

                    // A missing weight becomes an empty text box, which btnSave_Click then reports
                    // as a required field if its panel is visible.
                    if (model.Eco_Heavyweights.HasValue)
                    {
                        txtEco_Heavyweights.Text = model.Eco_Heavyweights.Value.ToString();
                    }
                    else
                    {
                        txtEco_Heavyweights.Text = null;
                    }

                    if (model.Tech_Heavyweights.HasValue)
                    {
                        txtTech_Heavyweights.Text = model.Tech_Heavyweights.Value.ToString();
                    }
                    else
                    {
                        txtTech_Heavyweights.Text = null;
                    }

                    if (model.ZhongHe_Heavyweights.HasValue)
                    {
                        txtZhongHe_Heavyweights.Text = model.ZhongHe_Heavyweights.Value.ToString();
                    }
                    else
                    {
                        txtZhongHe_Heavyweights.Text = null;
                    }

                    if (model.QiTa_Heavyweights.HasValue)
                    {
                        txtQiTa_Heavyweights.Text = model.QiTa_Heavyweights.Value.ToString();
                    }
                    else
                    {
                        txtQiTa_Heavyweights.Text = null;
                    }
                }
            }
            else
            {
                // Turning the weights off clears all four stored weights at once and rebuilds the
                // documents. As in the Yes branch, the model is checked for null before use.
                flowLayoutPanel1.Visible = false;
                // The record is reloaded here rather than reused from the Yes branch, because each
                // call to this handler runs only one branch.
                DB_PingBiao_Parameter db = new DB_PingBiao_Parameter();
                PingBiao_Parameter model = db.GetModel(ClientGuid);
                if (model != null)
                {
                    model.Eco_Heavyweights = null;
                    model.Tech_Heavyweights = null;
                    model.ZhongHe_Heavyweights = null;
                    model.QiTa_Heavyweights = null;
                    db.Update(model);
                }
                // The documents are discarded even when no parameter record exists.
                BSTool.DeleteZhengWenAndFinalFile(this.cFileType, this.ClientGuid);
            }


        }

        public void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                string strResult = "";
                // Only text boxes whose panel is visible are required. Messages are collected so
                // that one dialog lists every empty field.
                if (txtEco_Heavyweights.Text == "" && panel1.Visible)
                {
                    strResult += label3.Text + "不能为空！\r\n";
                }
                if (txtTech_Heavyweights.Text == "" && panel2.Visible)
                {
                    strResult += label6.Text + "不能为空！\r\n";
                }
                if (txtZhongHe_Heavyweights.Text == "" && panel3.Visible)
                {
                    strResult += label8.Text + "不能为空！\r\n";
                }
                if (txtQiTa_Heavyweights.Text == "" && panel4.Visible)
                {
                    strResult += label10.Text + "不能为空！\r\n";
                }
                if (strResult != "")
                {
                    MsgBox.ShowError(strResult);
                    return;
                }

                // The sum must equal exactly 100. For example, 40 + 50 + 10 passes, while 40 + 50
                // gives 90 and is rejected. Non-numeric text throws here and is handled by the
                // catch below.
                double value = 0;
                if (panel1.Visible)
                {
                    value += Convert.ToDouble(txtEco_Heavyweights.Text);
                }
                if (panel2.Visible)
                {
                    value += Convert.ToDouble(txtTech_Heavyweights.Text);
                }
                if (panel3.Visible)
                {
                    value += Convert.ToDouble(txtZhongHe_Heavyweights.Text);
                }
                if (panel4.Visible)
                {
                    value += Convert.ToDouble(txtQiTa_Heavyweights.Text);
                }

                if (value != 100)
                {
                    MsgBox.ShowError("经济标、技术标、商务标（包含其他因素类）权重之和需等于100%!");
                    return;
                }

                // Validation is finished before the record is loaded, so a rejected entry never
                // reaches the database.
                DB_PingBiao_Parameter db = new DB_PingBiao_Parameter();
                PingBiao_Parameter model = db.GetModel(ClientGuid);
                // Hidden panels store null, so a weight that is not in use does not keep an old
                // value.
                if (panel1.Visible)
                {
                    model.Eco_Heavyweights = decimal.Parse(txtEco_Heavyweights.Text);
                }
                else
                {
                    model.Eco_Heavyweights = null;
                }
                if (panel2.Visible)
                {
                    model.Tech_Heavyweights = decimal.Parse(txtTech_Heavyweights.Text);
                }
                else
                {
                    model.Tech_Heavyweights = null;
                }
                if (panel3.Visible)
                {
                    model.ZhongHe_Heavyweights = decimal.Parse(txtZhongHe_Heavyweights.Text);
                }
                else
                {
                    model.ZhongHe_Heavyweights = null;
                }
                if (panel4.Visible)
                {
                    model.QiTa_Heavyweights = decimal.Parse(txtQiTa_Heavyweights.Text);
                }
                else
                {
                    model.QiTa_Heavyweights = null;
                }
                // The record is written before the documents are discarded, and the success
                // message appears only if both calls return without throwing.
                db.Update(model);
                BSTool.DeleteZhengWenAndFinalFile(this.cFileType, this.ClientGuid);
                MsgBox.ShowInformation("数据存储成功！");
            }
            catch (Exception ex)
            {

                // Any exception from parsing or storage is shown with its message instead of
                // escaping the click handler.
                MsgBox.ShowError("数据存储失败：" + ex.Message);
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on explicit disposal, and the base form then
            // finishes its own cleanup.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
