/*
 * Sets up the tabs and the evaluation-method picker on the review-parameter form, using the
 * evaluation method list and the current template dataset held in GlobalCache. BindPBBF fills the
 * combo box once, selects the client's saved method and sets IsLoadComplate. After that,
 * cboBoxPBBF_SelectedValueChanged refreshes the note and the "currently used" label whenever the
 * selection differs from the saved one. InitTabsFromPBBF rebuilds the main and detail tab sets for
 * one method mark, drops pages whose flags or scoring columns are empty, and embeds an HTML editor
 * for a supplementary template. tsbtnSave_Click saves a changed selection once the user confirms
 * it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.AccessDAL;
using Alvorio.Data.Component;

using BrivoFen.Bizlogic;
using AlvorioWinLib.Common;
using Alvorio.Controls;
using BrivoFen.Bizlogic.ThreadHelper;


namespace BrivoFen.UI
{
    public partial class frmFrame_CanShuSZ : BaseForm
    {
        /// <summary>
        /// Shows only the tabs that apply to the method whose Mark column equals Mark. When no
        /// method matches, the tab controls are left as they were, and only the combo box selection
        /// and the event wiring are updated.
        /// </summary>
        protected virtual void InitTabsFromPBBF(string Mark)
        {
            DataView dvPBBF = new PBBF().GetPBBFList();

            // Mark is placed into the filter expression as a quoted literal, and only the first
            // matching row is used below.
            dvPBBF.RowFilter = "Mark='" + Mark + "'";
            if (dvPBBF.Count > 0)
            {
                // Clearing the pages and adding them back in a fixed order restores every page
                // removed by an earlier call, so each call starts from the full set of four pages.
                TabCtlCanShuSZ.TabPages.Clear();
                TabCtlCanShuSZ.TabPages.Add(TabPagePBBF);
                TabCtlCanShuSZ.TabPages.Add(TabPageCBPS);
                TabCtlCanShuSZ.TabPages.Add(TabPageXXPS);
                TabCtlCanShuSZ.TabPages.Add(tabPageBuChong);

                //是否具有详细评审
                if (!IsValueTrue(dvPBBF[0][ClientConstName.DES_IsQuery])
                    && !IsValueTrue(dvPBBF[0][ClientConstName.DES_IsQualifiedDSHZ])
                    && !IsValueTrue(dvPBBF[0][ClientConstName.DES_IsQualitySelect])
                    && !IsValueTrue(dvPBBF[0][ClientConstName.DES_IsRptContractBiaoDuan]))
                {
                    // The detailed review page stays only when at least one of the four flags
                    // reads as true through IsValueTrue.
                    TabCtlCanShuSZ.TabPages.Remove(TabPageXXPS);
                }

                //判断是否有超标排序
                bool YnHasCBPS = false;

                // The over-limit ranking page is kept when any of the six price-method columns has
                // text. A DBNull value gives an empty string here, so it counts as unset.
                if (!string.IsNullOrEmpty(dvPBBF[0]["PFDMethod_JuBiJiaQuan"].ToString())
                || !string.IsNullOrEmpty(dvPBBF[0]["PFDMethod_ZhongJianJia"].ToString())
                || !string.IsNullOrEmpty(dvPBBF[0]["PFDMethod_ShuangPingJunJiaMing"].ToString())
                || !string.IsNullOrEmpty(dvPBBF[0]["PFDMethod_FengXianJiaGe"].ToString())
                || !string.IsNullOrEmpty(dvPBBF[0]["PFDMethod_JingBiaoJiaGe"].ToString())
                || !string.IsNullOrEmpty(dvPBBF[0]["PFDMethod_QiJuBi"].ToString()))
                {
                    YnHasCBPS = true;
                }

                if (!YnHasCBPS)
                {
                    TabCtlCanShuSZ.TabPages.Remove(TabPageCBPS);
                }

                //判断是否有详细评审
                if ((!string.IsNullOrEmpty(dvPBBF[0][ClientConstName.DES_IsQuery].ToString())
                || !string.IsNullOrEmpty(dvPBBF[0][ClientConstName.DES_IsQualifiedDSHZ].ToString())
                || !string.IsNullOrEmpty(dvPBBF[0][ClientConstName.DES_IsQualitySelect].ToString())
                || !string.IsNullOrEmpty(dvPBBF[0][ClientConstName.DES_IsRptContractBiaoDuan].ToString())))
                {
                }
                else
                {
                    // In this second check a flag counts as present when its column holds any text
                    // at all, even text that IsValueTrue treats as false. The page may already
                    // have been removed above.
                    TabCtlCanShuSZ.TabPages.Remove(TabPageXXPS);
                }

                //判断是否有补充评审模板
                DataView dvMubanName = null;
                // The supplementary template name comes from the first row of tbl_Style in the
                // current template, if that table exists.
                DataSet dsTemplate = GlobalCache.Instance.CurTemplate.dsTemplate;
                if (dsTemplate.Tables.Contains("tbl_Style"))
                {
                    dvMubanName = dsTemplate.Tables["tbl_Style"].DefaultView;
                }
                // dvMubanName stays null when the template has no tbl_Style table, and the name is
                // then empty. It also needs at least one row in tbl_Style.
                string MubanName = dvMubanName == null ? "" : dvMubanName[0][ClientConstName.DY_TemplateName].ToString();
                // Outside the ZhaoBao template type this view stays unbound and empty, so its
                // count is 0 and the supplementary page is removed below.
                DataView dvBuChong = new DataView();
                if (GlobalCache.Instance.CurTemplate.FanBenType == ClientConstName.sFT_ZhaoBao)
                {
                    // This is the table's shared DefaultView, which is why the filter set here is
                    // cleared again after use.
                    dvBuChong = dsTemplate.Tables["tbl_NewBidRatify_Template"].DefaultView;
                    dvBuChong.RowFilter = "PIB_BuChong='" + MubanName + "'";
                    if (dvBuChong.Count == 0)
                    {
                        // Runs only when the name alone matched no row; the Mark condition is then
                        // added to the same filter.
                        dvBuChong.RowFilter = "PIB_BuChong='" + MubanName + "'AND Mark='" + Mark + "'";
                    }
                }



                //判断是否有补充项
                if (dvBuChong.Count == 1)
                {
                    // Builds a relative resource path from the template name in the single
                    // matching row.
                    string tepTmpName=@"..\..\..\Resource\Template\" + dvBuChong[0][ClientConstName.DY_TemplateName].ToString() ;
                    // IndexOf returns the position of the leading backslash of \Template\, and
                    // adding 9 lands on its trailing backslash. So _dir is that backslash followed
                    // by the template name.
                    string _dir = tepTmpName.Substring(tepTmpName.IndexOf(@"\Template\")+9) ;
                    DataView dvTmp = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["tbl_NewBidRatify_Template"].DefaultView;
                    dvTmp.RowFilter = "TemplateName='" + _dir + "'";
                    // _dir must match a TemplateName in tbl_NewBidRatify_Template, and that row's
                    // Mark must exist in tbl_Context. Either gap throws a SystemException and
                    // stops the rest of the tab setup.
                    if (dvTmp.Count == 0)
                    {
                        throw new EpToolException("子模板配置不完整！", EpToolException.ExceptionType.SystemException);
                    }
                    DataView dvTmp1 = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["tbl_Context"].DefaultView;
                    dvTmp1.RowFilter = "Mark='" + dvTmp[0]["Mark"].ToString() + "'";
                    if (dvTmp1.Count == 0)
                    {
                        throw new EpToolException("子模板配置不完整！", EpToolException.ExceptionType.SystemException);
                    }
                    string cfZiMuban = dvTmp1[0]["Mark"].ToString();
                    // For example, a Mark of "Sub.htm" gives <template
                    // dir>\<TemplateCode>\<TemplateGuid>\Sub\Index.htm, which is the page the
                    // embedded editor opens.
                    string formDirectory = FileOpi.GetTemplateDir() + "\\"
                                              + GlobalCache.Instance.CurTemplate.TemplateCode
                                              + "\\" + GlobalCache.Instance.CurTemplate.TemplateGuid + @"\" + cfZiMuban.Replace(".htm", "") + @"\" + "Index.htm"; ;
                    // An editor already hosted in panelBuChong is reused, so repeated calls do not
                    // stack new forms. A newly created editor is given this name so the next
                    // lookup finds it.
                    frmHtmEdit f = ControlMethod.FindControl(panelBuChong, "frmHtmEdit") as frmHtmEdit;
                    if (f==null) {
                        f = new frmHtmEdit();
                        f.Name = "frmHtmEdit";
                    }
                    
                    Dictionary<string, object> param = new Dictionary<string, object>();
                    param.Add(ClientConstName.DY_TemplateName, _dir);

                    // A form that is still top-level cannot be placed inside a panel, so TopLevel
                    // is cleared before Parent is set. The editor receives the file type, the
                    // client and the template name through these properties and param.
                    f.TopLevel = false;
                    f.cFileType = cFileType;
                    f.ClientGuid = ClientGuid;
                    f.NavUri = new Uri(@"file://" + formDirectory);
                    f.Dock = DockStyle.Fill;
                    f.param = param;
                    f.Parent = panelBuChong;
                    f.Show();
                }
                else
                {
                    // Without exactly one supplementary row, the supplementary page is dropped.
                    TabCtlCanShuSZ.TabPages.Remove(tabPageBuChong);
                }



                // Clears the filter left on the shared default view so that other readers of
                // tbl_NewBidRatify_Template see all rows again.
                dvBuChong.RowFilter = "";
                
                PBBF p = new PBBF();
                
                // Every control in flpPSWays is treated as a RadioButton. A non-empty result from
                // GetPFDTypeRename for the method's scoring type replaces the text; an empty
                // result keeps the designer text.
                foreach (var item in flpPSWays.Controls)
                {
                    RadioButton radio = item as RadioButton;
                    radio.AutoSize = true;
                    string newTxt = p.GetPFDTypeRename(dvPBBF[0][ClientConstName.DES_PingFenDaoType].ToString(), radio.Name);

                    if (!string.IsNullOrEmpty(newTxt))
                    {
                        radio.Text = newTxt;
                    }
                }

                // Checking the first radio button gives a defined review mode after each rebuild.
                if (flpPSWays.Controls.Count > 0)
                {
                    (flpPSWays.Controls[0] as RadioButton).Checked = true;
                }

                // The detail tabs are rebuilt the same way: all four pages are restored, retitled
                // by the scoring type, then each is removed when its flag is not true.
                TabCtlXxPSArgs.TabPages.Clear();
                TabCtlXxPSArgs.TabPages.Add(tabPageEco);
                TabCtlXxPSArgs.TabPages.Add(tabPageTech);
                TabCtlXxPSArgs.TabPages.Add(tabPageZongHe);
                TabCtlXxPSArgs.TabPages.Add(tabPageOther);


                // Pages are looked up by Name through the collection's string indexer. The renames
                // therefore depend on the pages being present, which the Add calls above ensure.
                PBBF p3 = new PBBF();
                string newTxt3=p3.GetPFDTypeRename(dvPBBF[0][ClientConstName.DES_PingFenDaoType].ToString(), ClientConstName.sECO);
                if(!string.IsNullOrEmpty(newTxt3))
                {
                    TabCtlXxPSArgs.TabPages[tabPageEco.Name].Text = newTxt3;
                }
                newTxt3 = p3.GetPFDTypeRename(dvPBBF[0][ClientConstName.DES_PingFenDaoType].ToString(), ClientConstName.sTEC);
                if (!string.IsNullOrEmpty(newTxt3))
                {
                    TabCtlXxPSArgs.TabPages[tabPageTech.Name].Text = newTxt3;
                }

                newTxt3 = p3.GetPFDTypeRename(dvPBBF[0][ClientConstName.DES_PingFenDaoType].ToString(), ClientConstName.sZFB);
                if (!string.IsNullOrEmpty(newTxt3))
                {
                    TabCtlXxPSArgs.TabPages[tabPageZongHe.Name].Text = newTxt3;
                }

                newTxt3 = p3.GetPFDTypeRename(dvPBBF[0][ClientConstName.DES_PingFenDaoType].ToString(), ClientConstName.sOther);
                if (!string.IsNullOrEmpty(newTxt3))
                {
                    TabCtlXxPSArgs.TabPages[tabPageOther.Name].Text = newTxt3;
                }



                // Each flag keeps one detail page: IsQuery keeps tabPageEco, IsQualifiedDSHZ keeps
                // tabPageTech, IsQualitySelect keeps tabPageZongHe and IsRptContractBiaoDuan keeps
                // tabPageOther.
                if (!IsValueTrue(dvPBBF[0][ClientConstName.DES_IsQuery]))
                {
                    TabCtlXxPSArgs.TabPages.Remove(TabCtlXxPSArgs.TabPages[tabPageEco.Name]);
                }
                if (!IsValueTrue(dvPBBF[0][ClientConstName.DES_IsQualifiedDSHZ]))
                {
                    TabCtlXxPSArgs.TabPages.Remove(TabCtlXxPSArgs.TabPages[tabPageTech.Name]);
                }
                if (!IsValueTrue(dvPBBF[0][ClientConstName.DES_IsQualitySelect]))
                {
                    TabCtlXxPSArgs.TabPages.Remove(TabCtlXxPSArgs.TabPages[tabPageZongHe.Name]);
                }
                if (!IsValueTrue(dvPBBF[0][ClientConstName.DES_IsRptContractBiaoDuan]))
                {
                    TabCtlXxPSArgs.TabPages.Remove(TabCtlXxPSArgs.TabPages[tabPageOther.Name]);
                }


            }

            // Clears the Mark filter so the list is unfiltered for later readers, then points the
            // combo box at the method just shown.
            dvPBBF.RowFilter = "";
            cboBoxPBBF.SelectedValue = Mark;

            //重新绑定选中发生变化事件
            TabCtlXxPSArgs.SelectedIndexChanged -= new EventHandler(TabCtlXxPSArgs_SelectedIndexChanged);
            // Removing the handler before adding it keeps exactly one subscription however many
            // times this method runs. Removing a handler that was never added does nothing.
            TabCtlXxPSArgs.SelectedIndexChanged += new EventHandler(TabCtlXxPSArgs_SelectedIndexChanged);
        }

        /// <summary>
        /// Reads a database flag value. Null gives false; otherwise the result is true only when
        /// the text equals CV_SQL_TRUE or CV_SQL_Y, so any other text gives false.
        /// </summary>
        protected bool IsValueTrue(object IsQuery)
        {
            if (IsQuery == null)
            {
                return false;
            }

            if (IsQuery.ToString() == ClientConstName.CV_SQL_TRUE || IsQuery.ToString() == ClientConstName.CV_SQL_Y)
            {
                return true;
            }


            return false;
        }

        /// <summary>
        /// 当前客户使用的评标办法
        /// </summary>
        protected virtual bool BindPBBF()
        {
            //绑定评标办法
            lblCurrentPBBF.Text = "";
            // The group box starts hidden and is shown only when the client's saved method is
            // found in the list.
            groupBoxFBTK.Visible = false;

            // The list is loaded only on the first call; later calls keep the existing data
            // source.
            if (cboBoxPBBF.Items.Count == 0)
            {
                DataView dvPBBF = new PBBF().GetPBBFList();
                if (dvPBBF.Count == 0)
                {
                    throw new EpToolException("没有定义评标办法,请到系统管理中增加评标办法。", EpToolException.ExceptionType.ClientException);
                }
                DataTable dtTmp = new DataTable();
                // The table is copied and sorted by Mark descending on the copy's own view, so the
                // sort does not change the view returned by GetPBBFList.
                dtTmp = dvPBBF.Table.Copy();
                dtTmp.DefaultView.Sort = "Mark Desc";
                cboBoxPBBF.DisplayMember = "Text";
                cboBoxPBBF.ValueMember = "Mark";
                cboBoxPBBF.DataSource = dtTmp;
            }


            // An empty string means the client has no saved method yet.
            CurrentClientPBBF = new DB_PingBiao_Parameter().GetPBBF(ClientGuid);

            if (CurrentClientPBBF != "")
            {

                cboBoxPBBF.SelectedValue = CurrentClientPBBF;

                CurrentClientPBBFName = cboBoxPBBF.Text;

                // A saved mark that is not in the list leaves SelectedValue null. The first entry
                // is then selected and the group box stays hidden. CurrentClientPBBFName was read
                // before this fallback.
                if (cboBoxPBBF.SelectedValue == null)
                {
                    cboBoxPBBF.SelectedIndex = 0;
                }
                else
                {
                    groupBoxFBTK.Visible = true;
                }
            }
            else
            {
                // Returns early without setting IsLoadComplate, so this call leaves the selection
                // handler inactive.
                return false;

            }

            if (cboBoxPBBF.SelectedValue != null)
            {
                ShowNote(cboBoxPBBF.SelectedValue.ToString());
                ShowHeavyweights(cboBoxPBBF.SelectedValue.ToString());
            }

            // Set last so that the SelectedValueChanged events raised while binding and selecting
            // above are ignored by the handler.
            IsLoadComplate = true;

            return true;
        }

        /// <summary>
        /// Handles a selection change: calls ShowNote and ShowHeavyweights for the chosen mark, and
        /// shows the saved method's name only when the choice differs from it.
        /// </summary>
        protected virtual void cboBoxPBBF_SelectedValueChanged(object sender, EventArgs e)
        {
            if (cboBoxPBBF.SelectedValue != null && IsLoadComplate)
            {
                ShowNote(cboBoxPBBF.SelectedValue.ToString());
                ShowHeavyweights(cboBoxPBBF.SelectedValue.ToString());

                if (IsChangePBBF())
                {
                    lblCurrentPBBF.Text = "当前使用：" + CurrentClientPBBFName;
                }
                else
                {
                    lblCurrentPBBF.Text = "";
                }
            }
        }



        /// <summary>
        /// True only when something is selected and its value differs from the saved mark. With
        /// nothing saved (an empty string), any selection counts as a change.
        /// </summary>
        protected bool IsChangePBBF()
        {
            if ((cboBoxPBBF.SelectedValue != null) && (cboBoxPBBF.SelectedValue.ToString() != CurrentClientPBBF))
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Shows the Note column of the first template row whose Mark matches, or blanks the label
        /// when no row matches.
        /// </summary>
        protected void ShowNote(string Mark)
        {
            DataView dvPBBF = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["tbl_NewBidRatify_Template"].DefaultView;

            dvPBBF.RowFilter = "Mark='" + Mark + "'";
            if (dvPBBF.Count > 0)
            {
                lblPBBFNote.Text = dvPBBF[0]["Note"].ToString();
            }
            else
            {
                lblPBBFNote.Text = "";
            }
        }

        /// <summary>
        /// Saves only a changed selection; an unchanged one is ignored without any message.
        /// </summary>
        protected virtual void tsbtnSave_Click(object sender, EventArgs e)
        {
            if (IsChangePBBF())
            {
                string tipText = "";
                // A first-time setup gets a plain confirmation. Replacing a saved method warns
                // that the project's earlier review settings will be deleted.
                if (CurrentClientPBBF == "")
                {
                    tipText = "你确定要设置评标办法吗？";
                }
                else
                {
                    tipText = "原评标办法为：[ " + CurrentClientPBBFName + " ]， 你确定要将评标办法改变为[ " + ((ComboBox)cboBoxPBBF).Text + "]吗？" + System.Environment.NewLine + "即将从此项目中删除之前的评标设置！";

                }

                // Cancel leaves everything as it is. A failure while saving is logged with the
                // exception and shown to the user instead of being rethrown, so the form stays
                // open.
                if (EpMsgBox.ShowQuestionOKCancel(tipText))
                {
                    try
                    {
                        SavePBBF(ClientGuid, cFileType, cboBoxPBBF.SelectedValue.ToString());
                        EpMsgBox.ShowInformation("评标办法保存成功！");
                    }
                    catch (Exception ec)
                    {
                        GlobalCache.Instance.Log.Error("保存评标办法失败！", ec);
                        MsgBox.ShowError("保存评标办法失败！异常原因：" + ec.Message);
                    }
                }
            }
        }


    }
}
