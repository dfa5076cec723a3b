/*
 * Two steps of the new-project form live here: building a new tender project from a chosen
 * template, and loading an existing packed project file so its details can fill the copy-mode
 * fields. TabPageGet2New checks and confirms the entered fields and finds the template's active
 * file version. It then asks where to save, creates a workspace folder with a template database,
 * and fills and stores the _BiaoDuan record, optionally adding extra values from a web service. It
 * ends with a save and a history entry. btnCopySelect_Click unzips the chosen file into a temp
 * folder, picks its database file, and reads the single section record from it. Both methods share
 * state through GlobalCache.Instance, and each assigns CurBiaoDuan.WorkDir before its database
 * calls.
 */
using System;
using System.IO;
using System.Windows.Forms;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Bizlogic.Model;
using AlvorioWinLib.Common;
using System.Data;
using System.Xml;
using BrivoFen.UI.MIREVEX.cn.com.crc.galvaza;

namespace BrivoFen.UI.MIREVEX
{
    public partial class frmNewZB : BaseForm
    {
        /// <summary>
        /// Needs a chosen project (non-empty _BiaoDuan.RowGuid) and a selected template row. It
        /// ends with DialogResult OK only when every step passes. The early returns leave
        /// DialogResult untouched, except a cancelled save dialog, which sets it to Cancel.
        /// </summary>
        protected virtual void TabPageGet2New(object sender)
        {
            // Holds the workspace subfolder name built from the project and section numbers
            // further down.
            string _ProjectCode = "";
            if (string.IsNullOrEmpty(_BiaoDuan.RowGuid))
            {
                "尚未选中任何项目，无法新建，请点击挑选项目后再新建！".ShowInformation();
                return;
            }

            // With no template row selected, the else branch at the end shows an error and nothing
            // is created.
            if (dgvTemplate_Url.SelectedRows.Count > 0)
            {
                string value = "";
                // Each of the six fields is checked with its label's text. On success the field
                // takes the returned value; on failure the whole method stops.
                if (txtProName_Url.Text.CheckIllegal(out value, label10.Text))
                    txtProName_Url.Text = value;
                else
                    return;
                if (txtProNo_Url.Text.CheckIllegal(out value, label9.Text))
                    txtProNo_Url.Text = value;
                else
                    return;
                if (txtBDName_Url.Text.CheckIllegal(out value, label12.Text))
                    txtBDName_Url.Text = value;
                else
                    return;
                if (txtBDNo_Url.Text.CheckIllegal(out value, label11.Text))
                    txtBDNo_Url.Text = value;
                else
                    return;
                if (txtJianSheDanWei_Url.Text.CheckIllegal(out value, label8.Text))
                    txtJianSheDanWei_Url.Text = value;
                else
                    return;
                if (txtZhaoBiaoDaiLi_Url.Text.CheckIllegal(out value, label7.Text))
                    txtZhaoBiaoDaiLi_Url.Text = value;
                else
                    return;

                // Only five fields are required; the agent field may stay empty. Missing fields
                // are collected so all of them show in one message. For example, an empty project
                // name and section number give two lines.
                bool result = false;
                string _Msg = "";

                if (txtProName_Url.Text == "")
                {
                    result = true;
                    _Msg = _Msg + label10.Text + "必填！\n";
                }
                if (txtProNo_Url.Text == "")
                {
                    result = true;
                    _Msg = _Msg + label9.Text + "必填！\n";
                }
                if (txtBDName_Url.Text == "")
                {
                    result = true;
                    _Msg = _Msg + label12.Text + "必填！\n";
                }
                if (txtBDNo_Url.Text == "")
                {
                    result = true;
                    _Msg = _Msg + label11.Text + "必填！\n";
                }
                if (txtJianSheDanWei_Url.Text == "")
                {
                    result = true;
                    _Msg = _Msg + label8.Text + "必填！\n";
                }
                if (result)
                {
                    _Msg.ShowInformation();
                    return;
                }

                GlobalCache.Instance.CurBiaoDuan.WorkProName = "";

                DataRowView _DataRowView = dgvTemplate_Url.SelectedRows[0].DataBoundItem as DataRowView;
                GlobalCache.Instance.CurTemplate.TemplateName = _DataRowView["UseZbTempName"].ToString();
                GlobalCache.Instance.CurTemplate.TemplateCode = _DataRowView["UseZbTempCode"].ToString();
                // Looks up the template row's version that has IsUse='1'. Single quotes are
                // doubled so the guid stays inside the SQL literal. The result is used both for
                // validation and, later, as CurTemplate.TemplateGuid.
                object v = new DBHelper(0).GetSingle("Select [FileVersionGuid] From ZBGL_ZtbFileVersion Where FileGuid='" + _DataRowView["RowGuid"].ToString().Replace("'", "''") + "' And IsUse='1'");
                string _TemplateFileVersionGuid = v.ToString();
                Template.DoTemplateValidate(GlobalCache.Instance.CurTemplate.TemplateCode, _TemplateFileVersionGuid);

                // Example: project number "P01" with section number "P01-02" gives "P01-02", while
                // section number "02" gives "P0102". An empty project number is contained in any
                // text, so the section number is used alone.
                if (txtBiaoDuanNo.Text.Contains(txtProjectNo.Text))
                {
                    _ProjectCode = txtBiaoDuanNo.Text;
                }
                else
                {
                    _ProjectCode = txtProjectNo.Text + txtBiaoDuanNo.Text;
                }
                string fileName = "";
                // Same rule for the default file name. Project "Road" with section "Road Lot 1"
                // gives "Road Lot 1"; with section "Lot 1" it gives "RoadLot 1", passed through
                // FormatFileName.
                if (txtBDName_Url.Text.Contains(txtProName_Url.Text))
                    fileName = txtBDName_Url.Text.FormatFileName();
                else
                    fileName = (txtProName_Url.Text + txtBDName_Url.Text).FormatFileName();
                // Shows all six values and the template name for a last confirmation; Cancel stops
                // before any file or folder is touched.
                if (!EpMsgBox.ShowQuestionOKCancel(label10.Text + ": " + txtProName_Url.Text + "\n" + label9.Text + ": " + txtProNo_Url.Text + "\n" + label12.Text + ": " + txtBDName_Url.Text + "\n" + label11.Text + ": " + txtBDNo_Url.Text + "\n" + label8.Text + ": " + txtJianSheDanWei_Url.Text + "\n" + label7.Text + ": " + txtZhaoBiaoDaiLi_Url.Text + "\n模板名称: " + _DataRowView["UseZbTempName"].ToString() + "\n"))
                    return;

                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    dialog.RestoreDirectory = true;
                    dialog.AddExtension = true;
                    dialog.CheckPathExists = true;
                    dialog.OverwritePrompt = true;
                    dialog.ShowHelp = false;
                    dialog.Filter = GlobalParams.SaveProFileFilter;
                    dialog.RestoreDirectory = true;
                    // The suggested name gets the .ezbp extension.
                    dialog.FileName = fileName + ".ezbp";
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        // Any existing file at the chosen path is deleted right away, since
                        // OverwritePrompt has already asked the user.
                        if (File.Exists(dialog.FileName.ToString()))
                        {
                            File.Delete(dialog.FileName);
                        }
                        GlobalCache.Instance.CurBiaoDuan.SaveProFilePath = dialog.FileName.ToString();
                    }
                    else
                    {
                        // Setting DialogResult on the form marks the whole new-project dialog as
                        // cancelled, not just this step.
                        DialogResult = DialogResult.Cancel;
                        return;
                    }
                }

                GlobalCache.Instance.CurTemplate.TemplateGuid = _TemplateFileVersionGuid;

                // The progress bar runs from 0 to 100; this method reports 20, 40 and 60.
                GlobalCache.Instance.OnInitProcessBar("新建", "文件新建中...", 100, 0, ProcessEventArgs.SowType.EndTimeUI);
                GlobalCache.Instance.OnProcess("复制模板数据", 20);
                // The workspace folder is named by _ProjectCode. The template database inside it
                // uses the current MDBName, which btnCopySelect_Click may have changed.
                FileOpi.CreateDir(FileOpi.GetWorkSpaceDir() + @"\" + _ProjectCode, true);
                FileOpi.CreateTemplateDB(FileOpi.GetWorkSpaceDir() + @"\" + _ProjectCode + @"\" + GlobalCache.Instance.MDBName);
                GlobalCache.Instance.CurBiaoDuan.WorkDir = FileOpi.GetWorkSpaceDir() + @"\" + _ProjectCode;
                SaveThread.CopyTBFileCssAndJs();

                // Any exception thrown below deletes the workspace folder before being rethrown.
                try
                {
                    DataSet dsTemplate = GlobalCache.Instance.CurTemplate.dsTemplate;
                    // Only when the template data has a ZBGL_ZtbFileVersion table is the section
                    // record filled and added. Otherwise the code moves on to progress 40 and
                    // saving.
                    if (dsTemplate.Tables.Contains("ZBGL_ZtbFileVersion"))
                    {
                        _BiaoDuan.ProjectName = txtProName_Url.Text;
                        _BiaoDuan.ProjectNo = txtProNo_Url.Text;
                        _BiaoDuan.BiaoDuanName = txtBDName_Url.Text;
                        _BiaoDuan.BiaoDuanNo = txtBDNo_Url.Text;
                        // The version guid comes from the first row of that table.
                        _BiaoDuan.FileVersionGuid = dsTemplate.Tables["ZBGL_ZtbFileVersion"].Rows[0]["FileVersionGuid"].ToString();
                        _BiaoDuan.FileVersionName = GlobalCache.Instance.CurTemplate.TemplateName;
                        _BiaoDuan.CreateDate = DateTime.Now;
                        _BiaoDuan.UseZBTempCode = GlobalCache.Instance.CurTemplate.TemplateCode;
                        _BiaoDuan.ToolVersion = Frame_Config.GetConfigValue("Version");
                        _BiaoDuan.JianSheDanWei = txtJianSheDanWei_Url.Text;
                        _BiaoDuan.DaiLiName = txtZhaoBiaoDaiLi_Url.Text;
                        // When selDataRowView is set, ten more details come from its columns.
                        // Convert.ToString turns DBNull into an empty string.
                        if (selDataRowView != null)
                        {
                            _BiaoDuan.ZhiJinSource = Convert.ToString(selDataRowView["MoneySource"]);
                            _BiaoDuan.ZBDLContact =Convert.ToString(selDataRowView["SBR_Moblie"]);
                            _BiaoDuan.ZBDetail = Convert.ToString(selDataRowView["UnitProjectDesp"]);
                            _BiaoDuan.JianSheAddress = Convert.ToString(selDataRowView["JianSheDanWeiAddress"]);
                            _BiaoDuan.BDSecondType = Convert.ToString(selDataRowView["BDSecondType"]);
                            _BiaoDuan.ZhaoBiaoFangShi = Convert.ToString(selDataRowView["ZhaoBiaoFangShi"]);
                            _BiaoDuan.TouZiGuSuan = Convert.ToString(selDataRowView["TouZiGuSuan"]);                               
                            _BiaoDuan.KaiGongDate =Convert.ToString(selDataRowView["KaiGongDate"]);
                            _BiaoDuan.JunGongDate = Convert.ToString(selDataRowView["JunGongDate"]);
                            _BiaoDuan.JianSheDiDian = Convert.ToString(selDataRowView["JianSheDiDian"]);
                        }

                        // The cache mirrors the section's guid, name and number, and its client
                        // guid is cleared.
                        GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid = _BiaoDuan.RowGuid;
                        GlobalCache.Instance.CurBiaoDuan.BiaoDuanName = _BiaoDuan.BiaoDuanName;
                        GlobalCache.Instance.CurBiaoDuan.BiaoDuanNo = _BiaoDuan.BiaoDuanNo;
                        GlobalCache.Instance.CurBiaoDuan.BdClientGuid ="";
                        XmlDocument xmlDoc = null;

                        // A non-empty ExtQuery, together with a selected row, triggers the web
                        // service call below.
                        string strExtQuery = dsTemplate.Tables["ZBGL_ZtbFileVersion"].Rows[0]["ExtQuery"].ToString();

                        if (selDataRowView != null && !string.IsNullOrEmpty(strExtQuery))
                        {
                            try
                            {
                                string bdGuid = selDataRowView["BiaoDuanGuid"].ToString();
                                InfoToZhaoBiaoWebServiceService iWebService = new InfoToZhaoBiaoWebServiceService();
                                // Sends the query, the section guid from the selected row, and
                                // ClientGuid; the reply is parsed as XML.
                                String extResult = iWebService.GetExternBiaoDuanInfo(strExtQuery, bdGuid, ClientGuid);
                                xmlDoc = new XmlDocument();
                                xmlDoc.LoadXml(extResult);
                            }
                            catch (Exception ex)
                            {
                                GlobalCache.Instance.Log.Error("与网站服务器交互产生错误，请联系系统管理员！", ex);

                                // A failed call or unparsable reply is logged and shown, and the
                                // method returns before the section record is added.
                                MsgBox.ShowError("与网站服务器交互产生错误，请联系系统管理员：" + ex.Message);
                                return;
                            }

                        }

                        // The section record is stored before any extra values from the XML are
                        // added.
                        new DB_BiaoDuanInfo().Add(_BiaoDuan);
                        if (xmlDoc != null)
                        {
                            BiaoDuanInfoEx ex1 = new BiaoDuanInfoEx();
                            // Each /Values/Value node adds one entry, using its name attribute as
                            // the key and its inner text as the value. For example, <Value
                            // name="X">Y</Value> gives AddExInfo("X", "Y", "", "X").
                            foreach (XmlNode nd in xmlDoc.SelectNodes("/Values/Value"))
                            {
                                ex1.AddExInfo(nd.Attributes["name"].Value, nd.InnerText, "", nd.Attributes["name"].Value);
                            }
                        }
                    }

                    GlobalCache.Instance.OnProcess("工程信息初始化", 40);
                }
                catch (Exception ex)
                {
                    FileOpi.DeleteDir(FileOpi.GetWorkSpaceDir() + @"\" + _ProjectCode);
                    throw ex;
                }
            }
            else
            {
                EpMsgBox.ShowError("请选择一个招标文件范本！");
                return;
            }
            // Runs only after the template branch above completes. It saves the project, reports
            // 60, records the save path in history, and closes the dialog with OK.
            new SaveThread().ProcessSave(false, true);
            GlobalCache.Instance.OnProcess("工程信息初始化", 60);
            new SaveThread().InsertHistory(GlobalCache.Instance.CurBiaoDuan.SaveProFilePath);
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Fills the copy-mode text boxes from an existing project file chosen by the user; nothing
        /// happens if the file dialog is cancelled.
        /// </summary>
        protected virtual void btnCopySelect_Click(object sender, EventArgs e)
        {
            OpenFileDialog oFileDialog = new OpenFileDialog();

            oFileDialog.Filter = GlobalParams.SaveProFileFilter;
            oFileDialog.Multiselect = false;
            if (oFileDialog.ShowDialog() == DialogResult.OK)
            {
                txtCopyPrjPath.Text = oFileDialog.FileName;

                //2、解压
                String _CopyPrjPath = txtCopyPrjPath.Text; //复制方式-招标文件所在的路径
                FileInfo _FileInfo = new FileInfo(txtCopyPrjPath.Text);

                // The temp folder is named after the file name up to its last dot; for example,
                // "a.b.ezbp" gives "a.b". It is emptied before unzipping so no old files remain.
                String _TempDir = FileOpi.GetSysTempDir() + "\\" + _FileInfo.Name.Substring(0, _FileInfo.Name.LastIndexOf("."));
                DirectoryOpi.TruncateDirPath(_TempDir, true);//清空文件夹
                ZipFile zipFile = new ZipFile();
                zipFile.UnZipFile(_CopyPrjPath, _TempDir + "\\", "");


                // Prefers db.db3 and falls back to db.accdb. The choice is written to the shared
                // MDBName, which TabPageGet2New later uses for the new database.
                GlobalCache.Instance.MDBName = "db.db3";
                String _CopyMDBFileName = _TempDir + "\\" + GlobalCache.Instance.MDBName;
                if (!File.Exists(_CopyMDBFileName))
                {
                    GlobalCache.Instance.MDBName = "db.accdb";
                    _CopyMDBFileName = _TempDir + "\\" + GlobalCache.Instance.MDBName;
                }

                //将final.db另存为accdb
                try
                {
                    // If the package has final.db, it is converted into the chosen database file
                    // name. A failure here is only logged and shown, and the method carries on.
                    if (File.Exists(_TempDir + "\\final.db"))
                    {
                        new DBHelper().SaveAsACCDB(_TempDir + "\\final.db", _CopyMDBFileName);
                    }
                    
                }
                catch (Exception ex)
                {

                    GlobalCache.Instance.Log.Error("此文件无法打开，请联系系统管理员！", ex);
                    MsgBox.ShowError("此文件无法打开，请联系系统管理员：" + ex.Message);

                }

                //3、获取复制方式标段信息
                GlobalCache.Instance.CurBiaoDuan.WorkDir = _TempDir;
                // Reads from the temp folder set just above. It throws if there is no record, or
                // if the project and section names give an empty formatted file name.
                BiaoDuanInfo _SBiaoDuanInfo = new DB_BiaoDuanInfo().GetSingleModel();
                if (_SBiaoDuanInfo != null)
                {
                    if (FileOpi.FormatFileName(_SBiaoDuanInfo.ProjectName + _SBiaoDuanInfo.BiaoDuanName) == "")
                    {
                        throw new EpToolException("此工程文件异常，请联系系统管理员！", EpToolException.ExceptionType.Exclamation);
                    }
                }
                else
                {
                    throw new EpToolException("此工程文件异常，请联系系统管理员！", EpToolException.ExceptionType.Exclamation);
                }

                // Copies the stored section and project details into the copy-mode text boxes.
                txtCopyBDName.Text = _SBiaoDuanInfo.BiaoDuanName;
                txtCopyBDNo.Text = _SBiaoDuanInfo.BiaoDuanNo;
                txtCopyJSDW.Text = _SBiaoDuanInfo.JianSheDanWei;
                txtCopyZBDL.Text = _SBiaoDuanInfo.DaiLiName;
                txtCopyPrjName.Text = _SBiaoDuanInfo.ProjectName;
                txtCopyPrjNo.Text = _SBiaoDuanInfo.ProjectNo;
            }
        }
    }
}
