/*
 * Creates a bid project file from a chosen tender, Q&A or prequalification file, either as a new
 * project or through a copy tab that is shown only when enabled. The load handler builds the
 * dialog filters and fills the path combo from the file history. In DQHRBDQH mode it also starts
 * creation on its own. btnNew_Click validates the inputs, parses the file and fixes the target
 * path in TBContext.ProjectFilePathName. It then attaches the progress handlers and starts thd, a
 * worker that runs DoCreateProject. On success, CreateFinish moves back to the UI thread, closes
 * the dialog, opens the main form and offers to export the quantity list. GetButtonState swaps the
 * buttons for the progress bar while work is pending.
 */
using System.Windows.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Profile;
using System.Threading;
using Alvorio.CtlSkin;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.Entity;
using TorveRex.Bizlogic.Common;
using Alvorio.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Drawing;
using CCWin.SkinControl;

namespace TorveRex.UI.NewProject
{
    [TBUIAttribute("M_NewFile", true)]
    public partial class frmNew : BaseForm
    {
        /// <summary>
        /// Set only by the dictionary overload of SetLinkSuffix; when not null,
        /// linkSuffix_LinkClicked passes it to the suffix dialog in addition to the Tag text.
        /// </summary>
        private Dictionary<string, string> dicFilter;

        /// <summary>
        /// Worker thread that builds the project; stays null until the first build starts, and
        /// btnCancel_Click checks it before aborting.
        /// </summary>
        protected Thread thd = null;

        public frmNew()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it styles controls that are created there.
            SetControlsDefault();
        }

        /// <summary>
        /// Applies the default skin style to the tab control, the three form buttons and the browse
        /// button inside each TBProjectPath control.
        /// </summary>
        public override void SetControlsDefault()
        {
            tabControlNew.SetDefaultStyle();

            btnNew.SetDefaultStyle();
            btnBrouse.SetDefaultStyle();
            btnCancel.SetDefaultStyle();
            tbProjectNew.btnBrowseTBPath.SetDefaultStyle();
            tbProjectCopy.btnBrowseTBPath.SetDefaultStyle();
        }

        protected virtual void frmNew_Load(object sender, System.EventArgs e)
        {
            string ext = TBContext.BasicDB.FileFilter;
            // Each pattern is the configured FileFilter prefix followed by one of four suffixes;
            // with a prefix "X" the list reads *XZF;*XCF;*XZS;*XCS.
            openFileDialog1.Filter = "招标文件、答疑文件、资审文件、资审澄清文件|*" + ext + "ZF;*" + ext + "CF;*" + ext + "ZS;*" + ext + "CS";
            saveFileDialog1.Filter = "投标工程文件(*" + TBContext.BasicDB.ExtendFileName + ")|*" + TBContext.BasicDB.ExtendFileName;

            // Called after the filter is set, because SetLinkSuffix reads the pattern part after
            // the first '|'.
            SetLinkSuffix(openFileDialog1.Filter);

            RefreshControl();

            // Attached only after the first RefreshControl call, so that fill does not reach the
            // handler; later fills from browsing or DQHRBDQH mode do.
            this.cboZBFilePath.SelectedIndexChanged += new EventHandler(cboZBFilePath_SelectedIndexChanged);

            // A setting of "1" hides both help links.
            if (BasicDB.Instance.T_SHOW_QUrl == "1")
            {
                this.lbkNewTBFile.Visible = false;
                this.lbkDlZBFile.Visible = false;
            }

            // In DQHRBDQH mode the tender path is already in TBContext. It is recorded in the
            // history and selected, and creation starts straight away with a null sender. Since
            // ProjectFilePathName is already set, btnNew_Click keeps that path.
            if (TBContext.OpenModel == TBContext.OCType.DQHRBDQH)
            {
                ProZBFileHistory proHis = new ProZBFileHistory();
                proHis.InsertHistory(TBContext.ZbFilePathName);

                RefreshControl("ZB", TBContext.ZbFilePathName);
                this.btnNew_Click(null, null);
            }

            ResourceCulture.SetUIChanges(this);
        }

        /// <summary>
        /// Rebuilds the combo from the history, placing FilePath first and then each history entry
        /// that still exists and is not already listed. Example: FilePath "a" and history ["b",
        /// "a", missing "c"] give ["a", "b"]. An empty FileLx leaves nothing selected; any other
        /// value selects FilePath. Only "ZB" also fills tbProjectNew.
        /// </summary>
        public void RefreshControl(string FileLx = "", string FilePath = "")
        {
            string[] list = new ProZBFileHistory().ShowHistory();

            List<string> strlist = new List<string>();
            if (!string.IsNullOrEmpty(FilePath))
            {
                strlist.Add(FilePath);
            }

            if (list != null)
            {
                foreach (string str in list)
                {
                    if (!strlist.Contains(str) && File.Exists(str))
                        strlist.Add(str);
                }
            }
            // A new array is assigned on every call, so the combo shows the current history.
            this.cboZBFilePath.DataSource = strlist.ToArray();
            if (string.IsNullOrEmpty(FileLx))
            {
                this.cboZBFilePath.SelectedIndex = -1;
            }
            else
            {
                // With the change handler attached, this selection already sets tbProjectNew from
                // the file; the "ZB" branch below then overwrites the directory.
                this.cboZBFilePath.SelectedItem = FilePath;
            }

            if (FileLx == "ZB")
            {
                tbProjectNew.FileName = Path.GetFileNameWithoutExtension(FilePath);
                if (TBContext.OpenModel == TBContext.OCType.DQHRBDQH)
                {
                    tbProjectNew.FilePath = TBContext.ProjectFilePathName;
                }
                else
                {
                    // From the browse button this is the directory of the file just picked;
                    // otherwise it is whatever the open dialog last returned.
                    tbProjectNew.FilePath = Path.GetDirectoryName(this.openFileDialog1.FileName);
                }
            }

            // Runs on every refresh, so the copy tab stays removed unless IsCopyFromTBFile is "1".
            if (BasicDB.Instance.IsCopyFromTBFile != "1")
            {
                this.tabControlNew.TabPages.Remove(tabPageCopy);
            }
        }

        private void btnBrouse_Click(object sender, System.EventArgs e)
        {
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string filePathName = this.openFileDialog1.FileName;
                ProZBFileHistory proHis = new ProZBFileHistory();

                // The file goes into the history before the refresh, so the rebuilt list contains
                // it and can select it.
                proHis.InsertHistory(filePathName);

                RefreshControl("ZB", filePathName);
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Aborts the worker only while its state reads Running, then closes the dialog.
            if (thd != null)
            {
                if (thd.ThreadState == ThreadState.Running)
                {
                    thd.Abort();
                }
            }

            this.DialogResult = DialogResult.OK;
        }

        protected virtual void btnNew_Click(object sender, System.EventArgs e)
        {
            // Hides the buttons and shows the progress bar while checks run; every early return
            // below calls GetButtonState(true) to restore them.
            GetButtonState(false);

            #region 关闭当前工程

            //如果当前已经打开了工程，那么先给出关闭工程的提示
            EpModule module = new EpModule();
            module.ModuleCode = "M_CloseProj";
            // Runs the close-project module through the home form before any input is checked.
            frmHomeBase.OpenCustomForm(module, null);

            #endregion 关闭工程

            // SelectedValue is null when nothing is selected; a listed file that no longer exists
            // is rejected too.
            if (cboZBFilePath.SelectedValue == null || !File.Exists(cboZBFilePath.SelectedValue.ToString()))
            {
                MsgBoxA.ShowWarning("请选择招标或答疑文件!");
                GetButtonState(true);
                return;
            }

            // Each tab checks its own TBProjectPath against the same three rules: the directory
            // exists, the name is not empty and the name has at most 100 characters.
            if (tabControlNew.SelectedTab == tabPageNew)
            {
                if (string.IsNullOrEmpty(tbProjectNew.FilePath) || !Directory.Exists(tbProjectNew.FilePath))
                {
                    MsgBoxA.ShowWarning("请选择投标工程文件保存的路径或者所选目录不存在!");
                    GetButtonState(true);
                    return;
                }

                if (string.IsNullOrEmpty(tbProjectNew.FileName))
                {
                    MsgBoxA.ShowWarning("投标工程文件名称未填写，请修改!");
                    GetButtonState(true);
                    return;
                }

                if (tbProjectNew.FileName.Length > 100)
                {
                    MsgBoxA.ShowWarning("请限制投标工程文件名称在100字符以内!");
                    GetButtonState(true);
                    return;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(tbProjectCopy.FilePath) || !Directory.Exists(tbProjectCopy.FilePath))
                {
                    MsgBoxA.ShowWarning("请选择投标工程文件保存的路径或者所选目录不存在!");
                    GetButtonState(true);
                    return;
                }

                if (string.IsNullOrEmpty(tbProjectCopy.FileName))
                {
                    MsgBoxA.ShowWarning("投标工程文件名称未填写，请修改!");
                    GetButtonState(true);
                    return;
                }

                if (tbProjectCopy.FileName.Length > 100)
                {
                    MsgBoxA.ShowWarning("请限制投标工程文件名称在100字符以内!");
                    GetButtonState(true);
                    return;
                }
            }

            GetButtonState(false);

            // In DSR certificate mode, any certificate error stops creation. Otherwise the bidder
            // unit is taken from the certificate, and IsHaveCAZhengShu is true only when a serial
            // was returned.
            if (BasicDB.Instance.CAModeType == BasicDB.EpCAModeType.DSR)
            {
                //通过CA锁判断是否是当前的投标用户
                TorveRex.Bizlogic.Common.CaCerInfo certInfo = TBContext.ZtbCaExternalProxy.GetCertInfo("GetCertSN★GetCertUnitName", null);
                if (!string.IsNullOrEmpty(certInfo.ErrorInfo))
                {
                    MsgBoxA.ShowError(certInfo.ErrorInfo);
                    GetButtonState(true);
                    return;
                }
                TBContext.TBDW = certInfo.CertUnitName;
                TBContext.IsHaveCAZhengShu = !string.IsNullOrEmpty(certInfo.CertSN);
            }

            // The bar is reset to a 0–100 range before the long parsing step.
            pross.Minimum = 0;
            pross.Maximum = 100;
            pross.Value = 0;
            ZBFileInfo nFormFile = ZBFileInfo.CreateInstance(TBContext.Area, "");

            try
            {
                nFormFile.InitFormFile(cboZBFilePath.SelectedValue.ToString());
                // A file that lists more than one section number asks the user to pick one.
                // Cancelling stops creation, and the chosen index must be set before
                // SeparateZBFile runs.
                if (nFormFile.MultBiaoDuanNo != null && nFormFile.MultBiaoDuanNo.Length > 1)
                {
                    TorveRex_PlugIn.SelBD sel = new TorveRex_PlugIn.SelBD();
                    sel.BiaoDuanS = nFormFile.MultBiaoDuanName;
                    sel.BiaoDuanN = nFormFile.MultBiaoDuanNo;
                    if (sel.ShowDialog() != DialogResult.OK)
                    {
                        GetButtonState(true);
                        return;
                    }
                    nFormFile.MultIndex = sel.index;
                }

                nFormFile.SeparateZBFile();
            }
            catch (Exception ex)
            {
                // Any parse failure restores the buttons and is logged. One exact message gets its
                // own error text; all others show the NZB001 tip.
                GetButtonState(true);
                Golobal.Log.Error("招标或答疑文件有问题，无法正常解析", ex);
                if (ex.Message.ToString().Equals("该版本不支持接受该招标文件！"))
                {
                    TorveRex.Bizlogic.Common.MsgBoxA.ShowError("目前版本不支持接受该招标文件，请联系客服人员！");
                }
                else
                {
                    MsgTips msg = new MsgTips("NZB001");
                    msg.ShowDialog();
                }
                return;
            }
            // A null or empty version skips the version check entirely.
            if (nFormFile.Version != null && nFormFile.Version != "")
            {
                // The leading 'V' is stripped before comparing, so "V1.5" becomes 1.5, which is
                // below 2.0 and is rejected; a major number alone ("V3") is read as 3.0.
                if (new Version(nFormFile.Version.TrimStart('V') + (nFormFile.Version.Contains(".") ? "" : ".0")) < new Version("2.0"))
                {
                    GetButtonState(true);
                    MsgBoxA.ShowWarning("该招标文件需要用老版的投标工具来打开！");
                    return;
                }
            }


            // A path already set in TBContext takes priority over the text boxes. In the DQHRBDQH
            // mode the load handler fills it from ProjectFilePathName. A failed build, or a declined
            // replace of a path built here, clears it again so the next attempt rebuilds it from the
            // inputs.
            bool pathFromInputs = string.IsNullOrEmpty(TBContext.ProjectFilePathName);
            if (pathFromInputs)
            {
                if (tabControlNew.SelectedTab == tabPageNew)
                {
                    // Directory, name and configured extension are joined; FilePath "C:\work" with
                    // FileName "p1" gives "C:\work\p1" followed by ExtendFileName.
                    TBContext.ProjectFilePathName = tbProjectNew.FilePath + "\\" + tbProjectNew.FileName + TBContext.BasicDB.ExtendFileName;
                }
                else
                {
                    TBContext.ProjectFilePathName = tbProjectCopy.FilePath + "\\" + tbProjectCopy.FileName + TBContext.BasicDB.ExtendFileName;
                }
            }

            // Answering yes continues with the same path; answering no leaves a path that came
            // from TBContext untouched.
            if (File.Exists(TBContext.ProjectFilePathName) && !MsgBoxA.ShowQuestionYesNo("目录下已存在相同文件，是否替换？"))
            {
                if (pathFromInputs)
                    TBContext.ProjectFilePathName = "";
                GetButtonState(true);
                return;
            }
            if (TBContext.OpenModel == TBContext.OCType.EVBT)
            {
                // In EVBT mode the new tab's file name is stored as ZbFilePathName, whichever tab
                // is selected.
                TBContext.ZbFilePathName = tbProjectNew.FileName;
            }

            // The progress handlers are subscribed only after every check above has passed, so an
            // early return leaves nothing attached. CreateFinish removes them again once the
            // project is built, DoCreateProject when the build fails.
            TBContext.InitProcessBar += new TBContext.ProcessHandler(TBContext_InitProcessBar);
            TBContext.DoProcess += new TBContext.ProcessHandler(TBContext_DoProcess);
            // Sets the bar's starting range on the UI thread, before the worker begins reporting
            // progress.
            TBContext.FireInitProcessBar("新建工程", 0, 100, TorveRex.Bizlogic.ProcessEventArgs.SowType.Process, false);

            thd = new Thread(new ParameterizedThreadStart(this.DoCreateProject));
            // The worker runs in STA state; its argument array must keep the path-then-file order
            // that DoCreateProject unpacks.
            thd.SetApartmentState(ApartmentState.STA);
            thd.Start(new object[] { TBContext.ProjectFilePathName, nFormFile });
        }

        /// <summary>
        /// 选择zb文件的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void cboZBFilePath_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cboZBFilePath.SelectedIndex == -1)
            {
                return;
            }

            string filePathName = cboZBFilePath.SelectedValue.ToString();

            if (!File.Exists(filePathName))
            {
                ProZBFileHistory proHis = new ProZBFileHistory();
                proHis.RemoveHistory(filePathName);
                return;
            }

            tbProjectNew.FileName = Path.GetFileNameWithoutExtension(filePathName);
            tbProjectNew.FilePath = Path.GetDirectoryName(filePathName);
        }

        protected void TBContext_InitProcessBar(TorveRex.Bizlogic.ProcessEventArgs e)
        {
            // Value is assigned before Minimum and Maximum, and unlike DoProcess this handler does
            // no thread marshalling.
            this.pross.Value = e.CurrentVal;
            this.pross.Minimum = e.minVal;
            this.pross.Maximum = e.MaxVal;
            this.pross.Invalidate();
        }

        protected void TBContext_DoProcess(TorveRex.Bizlogic.ProcessEventArgs e)
        {
            // When raised from the worker, the handler re-invokes itself on the UI thread with the
            // same arguments before touching the bar.
            if (this.InvokeRequired)
            {
                TBContext.ProcessHandler fp = new TBContext.ProcessHandler(TBContext_DoProcess);
                this.Invoke(fp, new object[] { e });
            }
            else
            {
                this.pross.Value = e.CurrentVal;
                this.pross.Invalidate();
            }
        }

        /// <summary>
        /// Runs on the worker thread. An exception from CreateProject or from CreateFinish lands in
        /// the catch block. There the progress handlers are detached, the buttons come back on the
        /// UI thread, and the path is cleared so the next click rebuilds it from the inputs.
        /// </summary>
        protected void DoCreateProject(object val)
        {
            object[] objval = val as object[];
            string filename = objval[0].ToString();
            ZBFileInfo nFormFile = objval[1] as ZBFileInfo;
            try
            {
                TBContext.ProjectFileInfo.CreateProject(filename, nFormFile);
                CreateFinish(filename);
                Golobal.Log.Info("新建工程：" + TBContext.ProjectFileInfo.CurrentProject.XiangMuMC);
            }
            catch (Exception ex)
            {
                TBContext.InitProcessBar -= new TBContext.ProcessHandler(TBContext_InitProcessBar);
                TBContext.DoProcess -= new TBContext.ProcessHandler(TBContext_DoProcess);
                this.Invoke(new MethodInvoker(delegate { GetButtonState(true); }));
                Golobal.Log.Error("新建工程失败", ex);
                TBContext.ProjectFilePathName = "";
                this.Invoke(new MethodInvoker(delegate { MsgBoxA.ShowError("新建工程失败：" + ex.Message); }));
            }
        }

        /// <summary>
        /// Signature used by CreateFinish to re-invoke itself on the UI thread.
        /// </summary>
        protected delegate void dlgCreateFinish(string FileName);

        /// <summary>
        /// 工程创建完成
        /// </summary>
        protected virtual void CreateFinish(string FileName)
        {
            dlgCreateFinish fp = null;
            // Called from the worker, it marshals itself to the UI thread and returns; the rest
            // always runs on the UI thread.
            if (this.InvokeRequired)
            {
                fp = new dlgCreateFinish(CreateFinish);
                this.Invoke(fp, new object[] { FileName });
                return;
            }
            this.DialogResult = DialogResult.OK;

            //弹出插入清单招标文件框
            InsertQDZBFile();

            TBContext.InitProcessBar -= new TBContext.ProcessHandler(TBContext_InitProcessBar);
            TBContext.DoProcess -= new TBContext.ProcessHandler(TBContext_DoProcess);

            TorveRex_PlugIn.MainForm MainUi1 = new TorveRex_PlugIn.MainForm(FileName);
            MainUi1.TBContext = this.TBContext;
            MainUi1.frmHomeBase = frmHomeBase;
            // Stops here, after the dialog result is set, if the main form declines to open; the
            // list export is then skipped.
            if (!MainUi1.OnPrepareOpen()) return;
            OpenNewFrm(MainUi1);
            //获取工程量清单
            if (TBContext.CanExpQD)
            {
                string exportPath = TBContext.GetTemplatePath() + "\\tmp\\清单(解密).xml";
                string name = "工程量清单.zip";
                byte[] fileValue = null;
                // Prefers the newest stored list archive by ZBDYTimes. If no row has binary data,
                // it falls back to file type 911 and then 99, both of which also replace name.
                DataView dvQDNeedState = TBContext.ProjectFileInfo.ExecuteDataView("select BinFile,RealName from TBFiles where FileType=12 and RealName ='" + name + "' order by ZBDYTimes desc");
                DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("select * from TBFileForm where DisplayType=3");
                if (dvQDNeedState.Count != 0 && dvQDNeedState[0]["BinFile"] != null && !(dvQDNeedState[0]["BinFile"] is DBNull))
                {
                    fileValue = dvQDNeedState[0]["BinFile"] as byte[];
                }
                else
                {
                    fileValue = TBContext.ProjectFileInfo.GetFileByFileType("911", out name, 0);
                    if (fileValue == null)
                    {
                        fileValue = TBContext.ProjectFileInfo.GetFileByFileType("99", out name, 0);
                    }

                }

                // Offers the export only when bytes were found and the project has at least one
                // form with DisplayType 3.
                if (fileValue != null && fileValue.Length != 0 && dv.Count > 0)
                {
                    // 是否导出工程量清单
                    if (MsgBox.ShowQuestionYesNo("是否需要导出工程量清单?"))
                    {
                        string ext = TBContext.BasicDB.EconZBFileFilter;
                        // Replaces every "xml" in the name with the configured extension. The
                        // archive name from the TBFiles row contains no "xml", so it is left
                        // unchanged.
                        name = name.Replace("xml", ext);
                        SaveFileDialog saveDlg = new SaveFileDialog();
                        saveDlg.FileName = TBContext.ProjectFileInfo.CurrentProject.XiangMuMC + name;
                        saveDlg.Filter = "工程量清单|*." + ext;
                        if (saveDlg.ShowDialog() == DialogResult.OK)
                        {
                            // The bytes go to a temporary file under the template path, are
                            // compressed into the chosen file, and Explorer then opens with that
                            // file selected.
                            File.WriteAllBytes(exportPath, fileValue);
                            DelSole.DotZLibCompressor.DotZLib.Compress(exportPath, saveDlg.FileName);
                            ComFunction.CallAppExRun("Explorer", @"/select," + saveDlg.FileName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Passing true shows the buttons and hides the bar; passing false does the reverse. Only
        /// tbProjectNew's buttons follow the state.
        /// </summary>
        public void GetButtonState(bool isShow)
        {
            if (isShow)
            {
                pross.Visible = false;
                this.btnCancel.Visible = true;
                this.btnNew.Visible = true;
                this.btnBrouse.Visible = true;
            }
            else
            {
                pross.Visible = true;
                this.btnCancel.Visible = false;
                this.btnNew.Visible = false;
                this.btnBrouse.Visible = false;
            }
            tbProjectNew.setButtonState(isShow);
        }

        public virtual void InsertQDZBFile()
        {
            // Offers the list import only when a QDZBFileExt is configured, the template filter
            // allows it and the user agrees; the dialog opens 50 pixels right of and below this
            // form.
            if (!string.IsNullOrEmpty(BasicDB.Instance.QDZBFileExt) && TBContext.ProjectFileInfo.FilterByTemplate4InsertQDZBFile())
            {
                if (MsgBoxA.ShowQuestion("是否导入清单招标(答疑)文件？"))
                {
                    TorveRex_PlugIn.frmQDNew frmq = new TorveRex_PlugIn.frmQDNew();
                    frmq.TBContext = this.TBContext;
                    frmq.StartPosition = FormStartPosition.Manual;
                    frmq.Location = new Point(this.Location.X + 50, this.Location.Y + 50);
                    frmq.ShowDialog();
                }
            }
        }

        /// <summary>
        /// 弹出文件过滤器
        /// </summary>
        /// <param name="filter"></param>
        protected virtual void SetLinkSuffix(string filter)
        {
            // Precondition: the filter must contain a '|'. Tag keeps the whole filter, and the
            // tooltip shows only the pattern part after the first '|'.
            linkSuffix.Visible = true;
            linkSuffix.Tag = filter;
            toolTip1.SetToolTip(this.linkSuffix, filter.Split('|')[1]);
        }

        /// <summary>
        /// 弹出文件过滤器
        /// </summary>
        /// <param name="dic"></param>
        protected virtual void SetLinkSuffix(Dictionary<string, string> dic)
        {
            // Tag is set to empty here, so the suffix dialog relies on the stored dictionary
            // instead.
            linkSuffix.Visible = true;
            linkSuffix.Tag = "";
            dicFilter = dic;
        }
        private void linkSuffix_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            TorveRex_PlugIn.SuffixForm frm = new TorveRex_PlugIn.SuffixForm();
            // The cast works because LinkLabel derives from Label; Tag holds whatever the last
            // SetLinkSuffix call stored.
            frm.txtSuffix = ((Label)sender).Tag.ToString();
            if (dicFilter != null)
            {
                frm.dicSuffix = dicFilter;
            }
            frm.ShowDialog();
        }

        private void cboZBFilePath_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {

            // Paints only the selected row with a valid index. When its measured text is wider
            // than the combo, the full path appears in a tooltip at the row's lower-right corner.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected && e.Index != -1)
            {
                //在指定位置绘制选中行的文本
                string text = (sender as ComboBox).Items[e.Index].ToString();
                SizeF sizef = e.Graphics.MeasureString(text, e.Font);
                e.Graphics.DrawString(text, e.Font, System.Drawing.Brushes.Black, e.Bounds);
                //如果文本长度大于随后窗体的宽度显示Tooltip
                if ((int)sizef.Width > cboZBFilePath.Width)
                {
                    //在鼠标位置显示Tooltip
                    toolTip1.Show(text, cboZBFilePath, e.Bounds.X + e.Bounds.Width, e.Bounds.Y + e.Bounds.Height);
                    //设置ToolTip为激活状态
                    toolTip1.Active = true;
                }
                else
                {
                    toolTip1.Active = false;
                }
                //绘制获取焦点时的矩形框
                e.DrawFocusRectangle();
            }
        }

        /// <summary>
        /// Shared by the draw handler, the drop-down events and SetLinkSuffix. As a field
        /// initializer it exists before the constructor runs, so it is ready when Load calls
        /// SetLinkSuffix.
        /// </summary>
        private ToolTip toolTip1 = new ToolTip();

        private void cboZBFilePath_DropDownClosed(object sender, System.EventArgs e)
        {
            // Deactivating on close hides any path tooltip left from the drop-down list.
            toolTip1.Active = false;
        }

        private void cboZBFilePath_DropDown(object sender, System.EventArgs e)
        {
            toolTip1.Active = true;
        }

        private void lbkDlZBFile_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Opens the URL stored under message code NZB003; the other link uses NZB002.
            ComFunction.CallWebBrowserRun(TBContext.MsgCodeList["NZB003"].MsgUrl);
        }

        private void lbkNewTBFile_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            ComFunction.CallWebBrowserRun(TBContext.MsgCodeList["NZB002"].MsgUrl);
        }

    }
}
