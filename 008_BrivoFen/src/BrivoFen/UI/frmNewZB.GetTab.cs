/*
 * Part of the new-section form. It handles two tasks: creating a new project file from a template
 * picked in a grid, and loading an existing project file to prefill the copy fields.
 * TabPageGet2New checks and rewrites the entered fields, asks for confirmation and a save path,
 * and then builds a workspace folder and database. It fills both _BiaoDuan and the shared
 * GlobalCache.Instance state, optionally merges extra info returned by a web service, and finally
 * saves and records history. btnCopySelect_Click unzips a chosen file into a temp folder, settles
 * which database file name exists there, points CurBiaoDuan.WorkDir at that folder and shows the
 * stored record in the copy text boxes. Both paths change GlobalCache.Instance values, such as
 * MDBName, WorkDir and the current template and section, that other code reads afterwards.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Web.Services;
using AlvorioWinLib.Common;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.Model;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Bizlogic.Common;
using System.Xml;

namespace BrivoFen.UI
{
    public partial class frmNewZB : BaseForm
    {
        /// <summary>
        /// Any failed check returns early after a message, with nothing created. Only a selected
        /// template row leads to the build. Declining the confirmation returns, and cancelling the
        /// save dialog sets DialogResult to Cancel. Success ends with DialogResult OK after the
        /// save and history steps.
        /// </summary>
        protected virtual void TabPageGet2New(object sender)
        {           
            // Assigned later from txtProjectNo and txtBiaoDuanNo, not the _Url fields. It names
            // the workspace subfolder created below.
            string biaoduanno = "";          
            // A row GUID on _BiaoDuan must already exist, because it is copied into
            // CurBiaoDuan.BiaoDuanGuid further down.
            if (string.IsNullOrEmpty(_BiaoDuan.RowGuid))
            {
                EpMsgBox.ShowInformation("未获取标段编号");
                return;
            }
            if (this.dgvTemplate_Url.SelectedRows.Count > 0)
            {
                string strInfo = "";
                // CheckIllegal returns false to stop, otherwise it hands back a value through
                // strInfo. That value is written back into the box, so the emptiness checks, the
                // confirmation text and the saved model all use it. The same pattern repeats for
                // all six fields.
                if (!CheckIllegal(this.txtProName_Url.Text.ToString(), out strInfo, this.label10.Text))
                {
                    return;
                }
                this.txtProName_Url.Text = strInfo;

                if (!CheckIllegal(this.txtProNo_Url.Text.ToString(), out strInfo, this.label9.Text))
                {
                    return ;
                }
                this.txtProNo_Url.Text = strInfo;

                if (!CheckIllegal(this.txtBDName_Url.Text.ToString(), out strInfo, this.label12.Text))
                {
                    return;
                }
                this.txtBDName_Url.Text = strInfo;

                if (!CheckIllegal(this.txtBDNo_Url.Text.ToString(), out strInfo, this.label11.Text))
                {
                    return;
                }
                this.txtBDNo_Url.Text = strInfo;

                if (!CheckIllegal(this.txtJianSheDanWei_Url.Text.ToString(), out strInfo, this.label8.Text))
                {
                    return;
                }
                this.txtJianSheDanWei_Url.Text = strInfo;

                if (!CheckIllegal(this.txtZhaoBiaoDaiLi_Url.Text.ToString(), out strInfo, this.label7.Text))
                {
                    return;
                }
                this.txtZhaoBiaoDaiLi_Url.Text = strInfo;

      
                // Runs after the rewrites, gathering every missing field into one message. The
                // agent field txtZhaoBiaoDaiLi_Url is the only one of the six not required.
                bool hasempty = false;
                string emptystr = "";
                if (this.txtProName_Url.Text == "")
                {
                    hasempty = true;
                    emptystr += this.label10.Text + "不能为空\n";
                }
                if (this.txtProNo_Url.Text == "")
                {
                    hasempty = true;
                    emptystr += this.label9.Text + "不能为空\n";
                }
                if (this.txtBDName_Url.Text == "")
                {
                    hasempty = true;
                    emptystr += this.label12.Text + "不能为空\n";
                }
                if (this.txtBDNo_Url.Text == "")
                {
                    hasempty = true;
                    emptystr += this.label11.Text + "不能为空\n";
                }
                if (this.txtJianSheDanWei_Url.Text == "")
                {
                    hasempty = true;
                    emptystr += this.label8.Text + "不能为空\n";
                }
                if (hasempty)
                {
                    EpMsgBox.ShowInformation(emptystr);
                    return;
                }

                GlobalCache.Instance.CurBiaoDuan.WorkProName = biaoduanno;
                // The selected row's bound DataRowView must carry name, code and rowguid columns.
                DataRowView rowview = this.dgvTemplate_Url.SelectedRows[0].DataBoundItem as DataRowView;
                GlobalCache.Instance.CurTemplate.TemplateName = rowview["name"].ToString();
                GlobalCache.Instance.CurTemplate.TemplateCode=rowview["code"].ToString();
                //获取模板信息                
                string templateGuid = new BrivoFen.Bizlogic.Component.DBHelper(0).GetSingle("select guid from frame_template where rowguid='" + rowview["rowguid"].ToString().Replace("'", "''") + "'").ToString();
                // Runs before the user confirms, so validation happens even if the confirmation is
                // then declined.
                Template.DoTemplateValidate(GlobalCache.Instance.CurTemplate.TemplateCode, templateGuid);
                // Example: project no "P01" with section no "P01-B2" keeps "P01-B2", while section
                // no "B2" gives "P01B2".
                if (this.txtBiaoDuanNo.Text.Contains(this.txtProjectNo.Text))
                {
                    biaoduanno = this.txtBiaoDuanNo.Text;
                }
                else
                {
                    biaoduanno = this.txtProjectNo.Text + this.txtBiaoDuanNo.Text;
                }
                string projectname = "";
                // Example: project "Bridge" with section "Bridge Lot 1" gives "Bridge Lot 1",
                // while section "Lot 1" gives "BridgeLot 1". The result then passes through
                // FormatFileName. Both fields are known to be non-empty here.
                if (this.txtBDName_Url.Text.Contains(this.txtProName_Url.Text))
                {
                    projectname = FileOpi.FormatFileName(this.txtBDName_Url.Text);
                }
                else
                {
                    projectname = FileOpi.FormatFileName(this.txtProName_Url.Text + this.txtBDName_Url.Text);
                }
                // Lists every label:value pair and the template name. Declining returns before any
                // file or folder is touched.
                if (!EpMsgBox.ShowQuestionOKCancel(this.label10.Text + ":" + this.txtProName_Url.Text + " " +
                                                 this.label9.Text + ":" + this.txtProNo_Url.Text + " " + this.label12.Text + ":" +
                                                 this.txtBDName_Url.Text + " " +
                                                 this.label11.Text + ":" + this.txtBDNo_Url.Text + " " + 
                                                 this.label8.Text + ":" + this.txtJianSheDanWei_Url.Text + " " + 
                                                 this.label7.Text + ":" + this.txtZhaoBiaoDaiLi_Url.Text + " \n" +
                                                 "以上信息请逐条核对是否填写正确，部分信息可以一经设置不可更改（如：项目名称、项目编号、标段编号、标段名称、安全文明施工费），\n确认是否使用模板:'" + rowview["name"].ToString() + " "))
                {
                    return;
                }
             
                // The suggested name is projectname plus ".bdap2010". On OK, an existing file at
                // that path is deleted at once, after the dialog's own overwrite prompt, and the
                // path is kept as SaveProFilePath for the later save and history steps.
                using (SaveFileDialog sd = new SaveFileDialog())
                {
                    sd.RestoreDirectory = true;
                    sd.AddExtension = true;
                    sd.CheckPathExists = true;
                    sd.OverwritePrompt = true;
                    sd.ShowHelp = false;
                    sd.Filter = GlobalParams.SaveProFileFilter;
                    sd.RestoreDirectory = true;
                    sd.FileName = projectname + ".bdap2010";
                    if (sd.ShowDialog() == DialogResult.OK)
                    {
                        if (System.IO.File.Exists(sd.FileName.ToString()))
                        {
                            System.IO.File.Delete(sd.FileName);
                        }                        
                        GlobalCache.Instance.CurBiaoDuan.SaveProFilePath = sd.FileName.ToString();
                       
                    }
                    else
                    {
                        // Setting DialogResult on a form shown modally closes it.
                        this.DialogResult = DialogResult.Cancel;
                        return;
                    }
                }

                // Stored only after a save path has been chosen.
                GlobalCache.Instance.CurTemplate.TemplateGuid = templateGuid;                

                // The bar runs from 0 to 100 and this method advances it to 20, 40 and 60.
                GlobalCache.Instance.OnInitProcessBar("正在保存，请稍候", "预完成", 100, 0, ProcessEventArgs.SowType.None);
                GlobalCache.Instance.OnProcess("生成模板代码及工作存储空间！", 20);
                //生成目录和db
                FileOpi.CreateDir(FileOpi.GetWorkSpaceDir() + "\\" + biaoduanno, true);
                FileOpi.CreateTemplateDB(FileOpi.GetWorkSpaceDir() + "\\" + biaoduanno + "\\" + GlobalCache.Instance.MDBName);

                GlobalCache.Instance.CurBiaoDuan.WorkDir = FileOpi.GetWorkSpaceDir() + "\\" + biaoduanno;

                SaveThread.CopyTBFileCssAndJs();

                // If any step inside throws, the workspace folder created above is deleted and the
                // exception is thrown again.
                try
                {
                    DataSet dsTemplate = GlobalCache.Instance.CurTemplate.dsTemplate;
                    // Without a TemplateInfo table no record is written, yet the flow still goes
                    // on to saving. Its first row is assumed to exist.
                    if (dsTemplate.Tables.Contains("TemplateInfo"))
                    {
                        #region 数据获取

                        this._BiaoDuan.ProjectName = this.txtProName_Url.Text;
                        this._BiaoDuan.ProjectNo = this.txtProNo_Url.Text;
                        this._BiaoDuan.BiaoDuanName = this.txtBDName_Url.Text;
                        this._BiaoDuan.BiaoDuanNo = this.txtBDNo_Url.Text;

                        // This comes from the template dataset's first row, not from the
                        // templateGuid queried earlier.
                        this._BiaoDuan.FileVersionGuid = dsTemplate.Tables["TemplateInfo"].Rows[0]["RowGuid"].ToString(); //模板GUID
                        this._BiaoDuan.FileVersionName = GlobalCache.Instance.CurTemplate.TemplateName;
                        this._BiaoDuan.CreateDate = DateTime.Now;
                        this._BiaoDuan.UseZBTempCode = GlobalCache.Instance.CurTemplate.TemplateCode;
                        this._BiaoDuan.ToolVersion = Frame_Config.GetConfigValue("ProductVersion");
                        this._BiaoDuan.JianSheDanWei = this.txtJianSheDanWei_Url.Text;
                       
                        this._BiaoDuan.DaiLiName = this.txtZhaoBiaoDaiLi_Url.Text;
                        // selDataRowView is optional. Convert.ToString yields an empty string for
                        // DBNull column values.
                        if (this.selDataRowView != null)
                        {
                            this._BiaoDuan.ZhiJinSource = Convert.ToString(selDataRowView["ZhiJinSource"]);
                            this._BiaoDuan.ZBDLContact = Convert.ToString(selDataRowView["ZBDLContact"]);
                            this._BiaoDuan.ZBDetail = Convert.ToString(selDataRowView["ZBDetail"]);
                            this._BiaoDuan.JianSheAddress = Convert.ToString(selDataRowView["JianSheAddress"]);
                            this._BiaoDuan.BDSecondType = Convert.ToString(selDataRowView["BDSecondType"]);
                            this._BiaoDuan.ZhaoBiaoFangShi = Convert.ToString(selDataRowView["ZhaoBiaoFangShi"]);
                            this._BiaoDuan.TouZiGuSuan = Convert.ToString(selDataRowView["TouZiGuSuan"]);
                            this._BiaoDuan.KaiGongDate = Convert.ToString(selDataRowView["KaiGongDate"]);
                            this._BiaoDuan.JunGongDate = Convert.ToString(selDataRowView["JunGongDate"]);
                            this._BiaoDuan.JianSheDiDian = Convert.ToString(selDataRowView["JianSheDiDian"]);
                        }

                        GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid = this._BiaoDuan.RowGuid;
                        GlobalCache.Instance.CurBiaoDuan.BiaoDuanName = this._BiaoDuan.BiaoDuanName;
                        GlobalCache.Instance.CurBiaoDuan.BiaoDuanNo = this._BiaoDuan.BiaoDuanNo;
                        GlobalCache.Instance.CurBiaoDuan.BdClientGuid = "";
                        XmlDocument doc = null;
                        string strLogoContent = dsTemplate.Tables["TemplateInfo"].Rows[0]["LogoContent"].ToString();
                        // The service is called only when a row is selected and the template has
                        // LogoContent. It sends LogoContent, the row's ZBTextInfo and ClientGuid
                        // to InfoToZhaoBiao, and the reply must parse as XML.
                        if (selDataRowView != null && !string.IsNullOrEmpty(strLogoContent))
                        {
                            try
                            {
                                string reqXml = selDataRowView["ZBTextInfo"].ToString();

                                string strUpdateRet = ComFunction.InvokeWebService(strUpdateBDUrl, "InfoToZhaoBiao", "", new object[] { strLogoContent, reqXml, ClientGuid }) as string;
                                doc = new XmlDocument();
                                doc.LoadXml(strUpdateRet);
                            }
                            catch (Exception ex)
                            {
                                // Handled here rather than by the outer catch: the error is logged
                                // and shown, and the method returns before the record is added.
                                GlobalCache.Instance.Log.Error("调用更新接口失败,", ex);
                                MsgBox.ShowError("调用更新接口失败，错误信息：" + ex.Message);
                                return;
                            }
                        }

                                     
                        // The section record is added first. Then each /list/Info node is stored
                        // as extra info keyed by its Name attribute, with the node's text as the
                        // value. A node without Name makes Attributes["Name"] null, which throws
                        // into the outer catch.
                        new DB_BiaoDuanInfo().Add(this._BiaoDuan);
                        if (doc != null)
                        {
                            BiaoDuanInfoEx tempobj = new BiaoDuanInfoEx();
                            foreach (XmlNode node in doc.SelectNodes("/list/Info"))
                            {
                                tempobj.AddExInfo(node.Attributes["Name"].Value, node.InnerText, "",node.Attributes["Name"].Value);
                            }
                        }
                      

                        #endregion
                    }
                    GlobalCache.Instance.OnProcess("生成模板代码及工作存储空间！", 40);
                 
                }
                catch (Exception ex)
                {
                    FileOpi.DeleteDir(FileOpi.GetWorkSpaceDir() + "\\" + biaoduanno);
                    throw ex;
                }
            }
            else
            {
                // No template row selected, so nothing is created.
                EpMsgBox.ShowError("您未选择模板");
                return;
            }
            //压缩zip
            new SaveThread().ProcessSave(false,true);
          
            GlobalCache.Instance.OnProcess("生成模板代码及工作存储空间！", 60);
            new SaveThread().InsertHistory(GlobalCache.Instance.CurBiaoDuan.SaveProFilePath);  
            this.DialogResult = DialogResult.OK;

        }

        /// <summary>
        /// Opens an existing project file and fills the copy fields from its stored section record.
        /// Cancelling the picker changes nothing.
        /// </summary>
        protected virtual void btnCopySelect_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDlg = new OpenFileDialog();
            fileDlg.Filter = GlobalParams.SaveProFileFilter;
            fileDlg.Multiselect = false;
            if (fileDlg.ShowDialog() == DialogResult.OK)
            {
                this.txtCopyPrjPath.Text = fileDlg.FileName;
                string zipfile = this.txtCopyPrjPath.Text;
                FileInfo fi = new FileInfo(this.txtCopyPrjPath.Text);
                //解压到工作目录
                string workDir = FileOpi.GetSysTempDir() + "\\" + fi.Name.Substring(0, fi.Name.LastIndexOf("."));
                DirectoryOpi.TruncateDirPath(workDir, true);
                new ZipFile().UnZipFile(zipfile, workDir + "\\", "");//解压时不能覆盖，有的文件被占用会异常               
                // The global MDBName is switched to the formal name, or to the temp name if that
                // file is missing. The change persists for later database access.
                GlobalCache.Instance.MDBName = GlobalParams.ZBMDBName;
                
                string dblocalpath = workDir + "\\" + GlobalCache.Instance.MDBName;
                if (!System.IO.File.Exists(dblocalpath)) //若正式的名称不存在，则还是临时的名称
                {
                    GlobalCache.Instance.MDBName = GlobalParams.ZBMDBName_Temp;
                    dblocalpath = workDir + "\\" + GlobalCache.Instance.MDBName;
                }
                try//兼容之前的旧版本
                {
                    // If ProjectPmBid.ACCDB is present, it is saved as the resolved database path.
                    // A conversion error is logged and shown, but loading continues.
                    if (System.IO.File.Exists(workDir + "\\ProjectPmBid.ACCDB")) //如果存在则是新版本，转换为正常的ACCDB                    
                    {
                        BrivoFen.Bizlogic.Component.DBHelper dbHelper = new BrivoFen.Bizlogic.Component.DBHelper();
                        dbHelper.SaveAsACCDB(workDir + "\\ProjectPmBid.ACCDB", dblocalpath);
                    }
                }
                catch (Exception ex)
                {
                    GlobalCache.Instance.Log.Error("转换时异常：" ,ex);
                    MsgBox.ShowError("转换时异常：" + ex.Message);
                }
                // Set to the extracted folder right before the stored record is read.
                GlobalCache.Instance.CurBiaoDuan.WorkDir = workDir;
                // A null record, or a project name plus section name that formats to an empty
                // string, throws the same MsgOnly exception, so the text boxes below are filled
                // only from a usable record.
                BiaoDuanInfo model = new DB_BiaoDuanInfo().GetSingleModel();
                if (model != null)
                {
                    if (FileOpi.FormatFileName(model.ProjectName + model.BiaoDuanName) == "")
                    {
                        throw new EpToolException("该工作空间不存在或项目名称、编号为空。", EpToolException.ExceptionType.MsgOnly);
                    }                    
                }
                else
                {
                    throw new EpToolException("该工作空间不存在或项目名称、编号为空。", EpToolException.ExceptionType.MsgOnly);
                }
                // Copies the six stored values into the read-only copy fields for display.
                this.txtCopyBDName.Text = model.BiaoDuanName;
                this.txtCopyBDNo.Text = model.BiaoDuanNo;

                this.txtCopyJSDW.Text = model.JianSheDanWei;
                this.txtCopyZBDL.Text = model.DaiLiName;
                this.txtCopyPrjName.Text = model.ProjectName;
                this.txtCopyPrjNo.Text = model.ProjectNo;
            }

        }
    }
}
