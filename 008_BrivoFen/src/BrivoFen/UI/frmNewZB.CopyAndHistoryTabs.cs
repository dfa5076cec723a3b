/*
 * Handles the two ways this dialog creates or opens a project: building a new project from a
 * packaged template file on the copy tab, and reopening a saved project from the history grid. The
 * copy path checks the form fields and unpacks the source file into a workspace folder. It writes
 * the form values into the section record, then either clears outline data or copies rows keyed by
 * the template's client guid onto the section's own guid. After that it asks for a save path,
 * saves, records history and returns DialogResult.OK. Progress, the current section, the current
 * template and the database file name are all shared through GlobalCache.Instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using Alvorio.CtlSkin;
using AlvorioWinLib.Common;
using Alvorio.Data;
using System.Text;

namespace BrivoFen . UI
{
    public partial class frmNewZB :BrivoFen. Bizlogic.Component. BaseForm 
    {
        /// <summary>
        /// 基于模板数据新建 项目文件
        /// </summary>
        /// <param name="sender"></param>
        protected virtual void TabPageCopy2New(object sender)
        {
            // The path of the packaged source file chosen on the copy tab; it is the archive
            // unzipped below.
            string tempPath = txtCopyPrjPath.Text ;
            if (string.IsNullOrEmpty(tempPath))
            {
                MsgBox.ShowWarning("请选择要另存项目的来源zbt文件。");
                return;
            }
            if (!File.Exists(tempPath))
            { 
                new Bizlogic.Common.EpToolException("要另存项目的来源zbt文件丢失，请检查  "+tempPath , Bizlogic.Common.EpToolException.ExceptionType.System);
            }

            string newText;
            // Each CheckIllegal call passes the field text and its label. On true, the cleaned
            // text in newText is written back to the box, so later steps read normalised values.
            // On false, the method stops without touching any files.
            if (CheckIllegal(txtCopyPrjName.Text, out newText, lbCopyPrjName.Text))
            {
                txtCopyPrjName.Text = newText;
            }
            else
            {
                return;
            }
            if (CheckIllegal(txtCopyPrjNo.Text, out newText, lbCopyPrjNo.Text))
            {
                txtCopyPrjNo.Text = newText;
            }
            else
            {
                return;
            }
            if (CheckIllegal(txtCopyBDName.Text, out newText, lbCopyBDName.Text))
            {
                txtCopyBDName.Text = newText;
            }
            else
            {
                return;
            }
            if (CheckIllegal(txtCopyBDNo.Text, out newText, lbCopyBDNo.Text))
            {
                txtCopyBDNo.Text = newText;
            }
            else
            {
                return;
            }
            if (CheckIllegal(txtCopyJSDW.Text, out newText, lbCopyJSDW.Text))
            {
                txtCopyJSDW.Text = newText;
            }
            else
            {
                return;
            }
            if (CheckIllegal(txtCopyZBDL.Text, out newText, lbCopyZBDL.Text))
            {
                txtCopyZBDL.Text = newText;
            }
            else
            {
                return;
            }
            // Required-field check on the cleaned values. Only five boxes are required; the agency
            // box (txtCopyZBDL) may be empty. Each empty field adds its label plus two spaces, so
            // empty name and number give "label1  label2  ", shown in one message.
            Boolean hasEmpty = false;
            string empty = "";
            if (this.txtCopyPrjName.Text == "")
            {
                hasEmpty = true;
                empty += this.lbCopyPrjName.Text + "  ";
            }
            if (this.txtCopyPrjNo.Text == "")
            {
                hasEmpty = true;
                empty += this.lbCopyPrjNo.Text + "  ";
            }
            if (this.txtCopyBDName.Text == "")
            {
                hasEmpty = true;
                empty += this.lbCopyBDName.Text + "  ";
            }
            if (this.txtCopyBDNo.Text == "")
            {
                hasEmpty = true;
                empty += this.lbCopyBDNo.Text + "  ";
            }
            if (this.txtCopyJSDW.Text == "")
            {
                hasEmpty = true;
                empty += this.lbCopyJSDW.Text + "  ";
            }
            if (hasEmpty)
            {
                Bizlogic.EpMsgBox.ShowInformation(empty);
                return;
            }  
            // The progress bar runs from 0 to 100. Later OnProcess calls set its position and
            // text.
            Bizlogic.Component.GlobalCache.Instance.OnInitProcessBar("基于epzbt模板文件创建标段", "正在处理标段数据", 100, 0, BrivoFen.Bizlogic.ProcessEventArgs.SowType.ProgressBar);
            Bizlogic.Component.GlobalCache.Instance.OnProcess("正在创建标段目录", 20);

            FileInfo fi = new FileInfo(tempPath);
            // The project name and section name are joined with no separator, e.g. "Road" + "Lot1"
            // gives "RoadLot1". This is used as the workspace folder name, the WorkProName and the
            // default save file name.
            string newPrjName = txtCopyPrjName.Text + txtCopyBDName.Text;
            Bizlogic.Component.GlobalCache.Instance.CurBiaoDuan.WorkProName = newPrjName;
            string tempPath1 = Bizlogic.FileOpi.GetWorkSpaceDir() + "\\" + newPrjName;
            Bizlogic.FileOpi.CreateDir(tempPath1, true);
            Bizlogic.Common.ZipFile zf = new Bizlogic.Common.ZipFile();
            // The archive is extracted into the new folder; the trailing backslash marks the
            // target as a directory.
            zf.UnZipFile(tempPath, tempPath1 + "\\", "");
            // MDBName is set only when the archive held data.mdb; otherwise it keeps whatever
            // value GlobalCache already had.
            if (File.Exists(tempPath1 + "/data.mdb"))
            {
                Bizlogic.Component.GlobalCache.Instance.MDBName = "data.mdb";
            }

            try
            {
                // When an .accdb is present, it is written out under the MDBName file name in the
                // same folder. A failure is logged, shown to the user, and ends the method before
                // any section data is read.
                if (File.Exists(tempPath1 + "/data.accdb"))
                { 
                    new Bizlogic.Component.DBHelper().SaveAsACCDB(tempPath1 + "/data.accdb", tempPath1 + "\\" + Bizlogic.Component.GlobalCache.Instance.MDBName);
                
                }
            }
            catch (Exception e1)
            {
                Bizlogic.Component.GlobalCache.Instance.Log.Error("转换数据库文件", e1);
                MsgBox.ShowError("转换数据库文件 出错,    原因是：" + e1.Message);
                return;
            }
            Bizlogic.Component.GlobalCache.Instance.OnProcess("正在初始化标段数据", 20);

            // WorkDir is assigned here, before the data-access object on the next line reads the
            // section record from the extracted project.
            Bizlogic.Component.GlobalCache.Instance.CurBiaoDuan.WorkDir = tempPath1;
            Bizlogic.AccessDAL.DB_BiaoDuanInfo dal2 = new Bizlogic.AccessDAL.DB_BiaoDuanInfo();
            Bizlogic.Model.BiaoDuanInfo bModel = dal2.GetSingleModel();

            // The template code and version guid stored in the section record are validated before
            // any form values are written over the record.
            Bizlogic.Logic.Template.DoTemplateValidate(bModel.UseZBTempCode, bModel.FileVersionGuid);

            // The form values overwrite the single section record, are saved with Update, and are
            // then mirrored into GlobalCache's current section and template.
            bModel.BiaoDuanName = txtCopyBDName.Text;
            bModel.BiaoDuanNo = txtCopyBDNo.Text;
            bModel.JianSheDanWei = txtCopyJSDW.Text;
            bModel.ProjectName = txtCopyPrjName.Text;
            bModel.ProjectNo = txtCopyPrjNo.Text;
            bModel.DaiLiName = txtCopyZBDL.Text;
            dal2.Update(bModel);
            Bizlogic.Component.GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid = bModel.RowGuid;
            Bizlogic.Component.GlobalCache.Instance.CurBiaoDuan.BiaoDuanName = bModel.BiaoDuanName;
            Bizlogic.Component.GlobalCache.Instance.CurBiaoDuan.BiaoDuanNo = bModel.BiaoDuanNo;
            Bizlogic.Component.GlobalCache.Instance.CurBiaoDuan.BdClientGuid = bModel.BdGuid;
            Bizlogic.Component.GlobalCache.Instance.CurTemplate.TemplateCode = bModel.UseZBTempCode;
            Bizlogic.Component.GlobalCache.Instance.CurTemplate.TemplateGuid = bModel.FileVersionGuid;
            Bizlogic.Component.GlobalCache.Instance.CurTemplate.TemplateName = bModel.FileVersionName;
            string curToolVer = Bizlogic.Common.Frame_Config . GetConfigValue("CurToolVersion");
            // The SQL upgrade runs only when the stored tool version is older than the configured
            // current version, compared part by part numerically.
            if (Bizlogic.Common.ComFunction.CompareVersion(bModel.ToolVersion, curToolVer) < 0)
            {
                Bizlogic.Logic.SaveThread.UpdateSqlVersion(bModel.ToolVersion, curToolVer);
            }
            // Outline rows whose ClientGuid is 'auto' choose the branch below. With none, existing
            // outline and attachment data is cleared. Otherwise the first such row's
            // PrjDetailsGuid is the source guid for copying.
            Bizlogic.AccessDAL.DB_ZBGL_DyList dlDAL = new Bizlogic.AccessDAL.DB_ZBGL_DyList();
            DataTable dyTable = dlDAL.GetList("ClientGuid='auto'").Tables[0];
            if (dyTable.Rows.Count == 0)
            {
                // No template rows: attachments under the section's BdGuid are deleted, then
                // DeleteDy is called for every outline entry.
                Bizlogic.Component.GlobalCache.Instance.OnInitProcessBar("从模板库中复制大纲节点", "", 100, 0, BrivoFen.Bizlogic.ProcessEventArgs.SowType.ProgressBar);
                Bizlogic.AccessDAL.DB_BiaoDuanInfo dal = new Bizlogic.AccessDAL.DB_BiaoDuanInfo();
                Bizlogic.Model.BiaoDuanInfo bModel2 = dal.GetSingleModel();
                string clntGuid = bModel2.BdGuid;


                Bizlogic.AccessDAL.DB_ZHGL_AttachInfo_YeWu yewuFileDAL = new Bizlogic.AccessDAL.DB_ZHGL_AttachInfo_YeWu();
                yewuFileDAL.Delete(" clientguid='" + clntGuid + "'");


                Bizlogic.AccessDAL.DB_ZBGL_ZtbScanFile scanDal = new Bizlogic.AccessDAL.DB_ZBGL_ZtbScanFile();
                Bizlogic.AccessDAL.DB_ZBGL_TBFileNodes tbnodeDal = new Bizlogic.AccessDAL.DB_ZBGL_TBFileNodes();

                Bizlogic.Component.GlobalCache.Instance.OnProcess("ZBGL_Evalution_Data依赖的大纲节点", 30);

                Bizlogic.AccessDAL.DB_ZBGL_DyList dlDal = new Bizlogic.AccessDAL.DB_ZBGL_DyList();
                // An empty filter selects every outline row, so DeleteDy runs for each
                // PrjDetailsGuid in the table.
                DataView dv = dlDal.Select("");
                Bizlogic.Logic.Dyinfo dyLogic = new Bizlogic.Logic.Dyinfo();
                foreach (DataRowView drv in dv)
                {
                    string curguid = Convert.ToString(drv["PrjDetailsGuid"]);
                    dyLogic.DeleteDy(curguid);
                }

                Bizlogic.Component.GlobalCache.Instance.OnProcess("正在复制项目信息", 60);


                // This delete uses the record's RowGuid, unlike the BdGuid used above. It also
                // removes attachments under three fixed client guids from GlobalParams.
                string bdclntguid = bModel2.RowGuid;
                yewuFileDAL.Delete(" clientguid='" + bdclntguid + "' or clientguid in('" + Bizlogic.Component.GlobalParams.SF_招标文件 + "','" + Bizlogic.Component.GlobalParams.SF_招标正文 + "','" + Bizlogic.Component.GlobalParams.SF_清单文件PDF + "')");

                // The bookmark values inside the template documents are refreshed only for
                // templates whose FanBenType is "V".
                if (Bizlogic.Component.GlobalCache.Instance.CurTemplate.FanBenType == "V")
                {
                    UpDateVIPData();
                }
                Bizlogic.Component.GlobalCache.Instance.OnProcess("正在复制项目信息", 100);

            }
            else
            {
                // Template rows present: the section record is re-read after the earlier Update.
                // BdGuid is used for the first attachment delete, and RowGuid is the target guid
                // for every copy.
                Bizlogic.AccessDAL.DB_BiaoDuanInfo dal = new Bizlogic.AccessDAL.DB_BiaoDuanInfo();
                Bizlogic.Model.BiaoDuanInfo bModel2 = dal.GetSingleModel();
                string clntGuid = bModel2.BdGuid;

                Bizlogic.AccessDAL.DB_ZHGL_AttachInfo_YeWu yewuFileDAL = new Bizlogic.AccessDAL.DB_ZHGL_AttachInfo_YeWu();
                yewuFileDAL.Delete(" clientguid='" + clntGuid + "'");


                Bizlogic.AccessDAL.DB_ZBGL_ZtbScanFile scanDal = new Bizlogic.AccessDAL.DB_ZBGL_ZtbScanFile();
                Bizlogic.AccessDAL.DB_ZBGL_TBFileNodes tbnodeDal = new Bizlogic.AccessDAL.DB_ZBGL_TBFileNodes();
                Bizlogic.Logic.Dyinfo dlLogic = new Bizlogic.Logic.Dyinfo();
                Bizlogic.AccessDAL.DB_ZBGL_DyList dlDAL2 = new Bizlogic.AccessDAL.DB_ZBGL_DyList();
                string bdClientGuid = bModel2.RowGuid;

                // The outline entry keyed by the section's RowGuid is deleted before the template
                // data is copied onto that guid.
                dlLogic.DeleteDy(bdClientGuid);
                // Only the first 'auto' row is used as the source, even if several exist.
                string modelClientGuid = dyTable.Rows[0]["PrjDetailsGuid"].ToString();
                // Attachment rows are re-keyed between the template guid and the section guid
                // before the per-table copies run.
                yewuFileDAL.UpdateClientGuid(bdClientGuid, modelClientGuid);

                Bizlogic.AccessDAL.DB_PingBiao_Parameter parDAL = new Bizlogic.AccessDAL.DB_PingBiao_Parameter();
                Bizlogic.Model.PingBiao_Parameter parModel = parDAL.GetModel(modelClientGuid);
                //首先创建ClientGuid=标段ClientGuid的参数
                Bizlogic.Component.GlobalCache.Instance.OnInitProcessBar("正在复制无分段招标内容", "", 100, 0, BrivoFen.Bizlogic.ProcessEventArgs.SowType.ProgressBar);
                // The template's parameter row is reused with ClientGuid and RowGuid both set to
                // the section guid. Add then inserts it as the section's own parameter row.
                parModel.ClientGuid = bdClientGuid;
                parModel.RowGuid = bdClientGuid;

                Bizlogic.AccessDAL.DB_PingBiao_Parameter pardal = new Bizlogic.AccessDAL.DB_PingBiao_Parameter();
                pardal.Add(parModel);
                // The percentages come from the expressions: 1*100/10.0 gives 10, 2.5 gives 25 and
                // 4.5 gives 45. Fixed values of 65, 75 and 85 follow. The "n/18" text is set
                // separately and does not affect the bar.
                Bizlogic.Component.GlobalCache.Instance.OnProcess("复制无分段招标内容 11/18", (int)(1 * 100 / 10.0));

                ///模式二 评分办法
                Bizlogic.AccessDAL.DB_PingBiao_PFD PFD_DAL = new Bizlogic.AccessDAL.DB_PingBiao_PFD();
                //需要将模板ClientGuid=“auto”的数据  复制成ClientGuid=标段客户端Guid的数据
                PFD_DAL.Copy(modelClientGuid, bdClientGuid);



                Bizlogic.Component.GlobalCache.Instance.OnProcess("复制无分段招标内容 16/18", (int)(2.5 * 100 / 10.0  ));

        
                ///模式二 投标文件格式
                Bizlogic.AccessDAL.DB_PingBiao_ZB_FBTK peizhiDAL = new Bizlogic.AccessDAL.DB_PingBiao_ZB_FBTK();
                peizhiDAL.Copy(modelClientGuid, bdClientGuid);
                ///模式二 货物清单
                Bizlogic.AccessDAL.DB_HWQingDan hwqdDal = new Bizlogic.AccessDAL.DB_HWQingDan();
                hwqdDal.Copy(modelClientGuid, bdClientGuid);

                Bizlogic.Component.GlobalCache.Instance.OnProcess("复制无分段招标内容 18/18", (int)(4.5 * 100 / 10.0));

                Bizlogic.AccessDAL.DB_ZBGL_TBFileNodes dl = new Bizlogic.AccessDAL.DB_ZBGL_TBFileNodes();
                // Each Copy call below duplicates rows keyed by the template guid into rows keyed
                // by the section guid, one table at a time.
                dl.Copy(modelClientGuid, bdClientGuid);

                Bizlogic.Component.GlobalCache.Instance.OnProcess("保存大纲节点", 65);
                Bizlogic.AccessDAL.DB_ZBGL_TBFileOtherNodes anodeDal = new Bizlogic.AccessDAL.DB_ZBGL_TBFileOtherNodes();
                anodeDal.Copy(modelClientGuid, bdClientGuid);

                Bizlogic.Component.GlobalCache.Instance.OnProcess("从模板库中复制扫描件", 75);
                Bizlogic.AccessDAL.DB_ZBGL_ZtbScanFile scanfileDal = new Bizlogic.AccessDAL.DB_ZBGL_ZtbScanFile();
                scanfileDal.Copy(modelClientGuid, bdClientGuid);
                Bizlogic.Component.GlobalCache.Instance.OnProcess("从模板库中复制附件", 85);
                Bizlogic.AccessDAL.DB_ZHGL_AttachInfo_YeWu attachDal = new Bizlogic.AccessDAL.DB_ZHGL_AttachInfo_YeWu();
                // This attachment copy also passes a condition built from SF_补充招标文件, matching
                // Title on that name plus ".docx" and ClientGuid on the same name.
                attachDal.Copy(modelClientGuid, bdClientGuid, "(Title='" + Bizlogic.Component.GlobalParams.SF_补充招标文件 + ".docx' and ClientGuid='" + Bizlogic.Component.GlobalParams.SF_补充招标文件 + "')");
                // After copying, attachments under the section guid and under four fixed client
                // guids are deleted. This list adds SF_答疑说明文件 to the three used in the other
                // branch.
                yewuFileDAL.Delete(" clientguid='" + bdClientGuid + "' or clientguid in('" + Bizlogic.Component.GlobalParams.SF_招标文件 + "','" + Bizlogic.Component.GlobalParams.SF_招标正文 + "','" + Bizlogic.Component.GlobalParams.SF_清单文件PDF + "','" + Bizlogic.Component.GlobalParams.SF_答疑说明文件 + "')");

                // DeleteDy then runs for every outline entry, including the 'auto' source entry
                // the copies were read from.
                DataView tempDv = dlDAL2.Select("");

                foreach (DataRowView dr in tempDv)
                {
                    string curguid = Convert.ToString(dr["PrjDetailsGuid"]);
                    dlLogic.DeleteDy(curguid);
                }
            }

            // By this point the workspace folder and its database have already been changed.
            // Cancelling here only sets DialogResult.Cancel.
            System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
            using (sfd)
            {
                sfd.RestoreDirectory = true;

                sfd.AddExtension = true;
                sfd.CheckPathExists = true;
                sfd.OverwritePrompt = true;

                sfd.ShowHelp = false;
                sfd.Filter = Bizlogic.Component.GlobalParams.SaveProFileFilter;

                sfd.RestoreDirectory = true;
                // The default file name is the joined project and section name; the filter comes
                // from GlobalParams.SaveProFileFilter.
                sfd.FileName = newPrjName;
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    if (File.Exists(sfd.FileName.ToString()))
                    {
                        // Answering No leaves the existing file in place and cancels the form.
                        if (Bizlogic.EpMsgBox.ShowQuestionYesNo("文件已存在，是否覆盖？"))
                        {
                            // The existing file is deleted before the save, so the save writes to
                            // a path that no longer exists.
                            File.Delete(sfd.FileName);
                        }
                        else
                        {
                            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                            return;
                        }
                    }
                    // The chosen path is kept on the current section and is also the path added to
                    // history below.
                    Bizlogic.Component.GlobalCache.Instance.CurBiaoDuan.SaveProFilePath = sfd.FileName.ToString();
                }
                else
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    return;
                }
            }

            // The project is saved first. A separate SaveThread instance then adds the saved path
            // to history, so history is written only after ProcessSave returns.
            Bizlogic.Logic.SaveThread th = new Bizlogic.Logic.SaveThread();
            th.ProcessSave(false, true);
            Bizlogic.Component.GlobalCache.Instance.OnProcess("正在初始化标段数据", 60);
            Bizlogic.Logic.SaveThread sth = new Bizlogic.Logic.SaveThread();
            sth.InsertHistory(Bizlogic.Component.GlobalCache.Instance.CurBiaoDuan.SaveProFilePath);


            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            return;
        }
        /// <summary>
        /// Fills the bookmark values of the tender documents from the form. The template's "File"
        /// table holds, in its first row, a serialised DataSet whose "VIP" table maps document file
        /// names to a KeyValue. Each attachment under the three document client guids is parsed as
        /// XML. Every child of its second top-level node has its BM attribute set to the text box
        /// chosen by that KeyValue, and the document is written back.
        /// </summary>
        public void UpDateVIPData()
        {
            DataView dv= Bizlogic.Component.GlobalCache.Instance.CurTemplate.dsTemplate.Tables["File"].DefaultView;
            byte[] Content = null;
            // With no "File" rows, Content stays null and the next line returns without changing
            // anything.
            if(dv.Count >0)
                 Content = Bizlogic.Component.GlobalCache.Instance.CurTemplate.dsTemplate.Tables["File"].DefaultView[0]["Content"] as byte[];
            if (Content == null || Content.Length==0) return;
            DataSet ds = new DataSet();
            ds.ReadXml(new MemoryStream(Content));

            DataView dvVIP= ds.Tables["VIP"].DefaultView;
            Bizlogic.AccessDAL.DB_ZHGL_AttachInfo_YeWu yewudal = new Bizlogic.AccessDAL.DB_ZHGL_AttachInfo_YeWu();
            DataView dvFiles= yewudal.Select("ClientGuid in('招标文件','招标正文','清单文件PDF')");
            byte[] Content2 = null;
            XmlDocument xmlDoc = new XmlDocument();
            // The same XmlDocument is reused; Load replaces its contents for each attachment.
            foreach (DataRowView drv in dvFiles)
            {
                Content2= yewudal.GetContentByRowGuid(drv["RowGuid"].ToString());
                // Attachments that are empty or fail to parse as XML are skipped and left
                // unchanged.
                if (Content2 == null || Content2.Length == 0) continue;
                try
                {
                    xmlDoc.Load(new MemoryStream(Content2));
                }
                catch 
                {
                    continue ;
                }

                // ChildNodes[1] is the second top-level node, e.g. the root element when an XML
                // declaration comes first.
                foreach(XmlNode xmlNode in  xmlDoc.ChildNodes[1].ChildNodes )
                {
                    // The Title minus ".docx" is matched against the VIP filename, with single
                    // quotes doubled for the RowFilter syntax. For example, "A'B.docx" becomes
                    // filename='A''B'.
                    dvVIP.RowFilter = "filename='" +xmlNode.Attributes["Title"].Value.Replace(".docx","").Replace("'", "''") +"'";
                    if (dvVIP.Count > 0)
                    {
                        // A KeyValue outside these six cases leaves BM unchanged. Every matched
                        // value is passed through BSTool.ToDBC before it is stored.
                        switch (Convert.ToString(dvVIP[0]["KeyValue"]))
                        {
                            case "PrjName":
                                xmlNode.Attributes["BM"].Value = Bizlogic.Logic.BSTool.ToDBC(txtCopyPrjName.Text);
                                break;
                            case "PrjNo":
                                xmlNode.Attributes["BM"].Value = Bizlogic.Logic.BSTool.ToDBC(txtCopyPrjNo.Text);
                                break;
                            case "BiaoduanName":
                                xmlNode.Attributes["BM"].Value = Bizlogic.Logic.BSTool.ToDBC(txtCopyBDName.Text);
                                break;
                            case "BiaoduanNo":
                                xmlNode.Attributes["BM"].Value = Bizlogic.Logic.BSTool.ToDBC(txtCopyBDNo.Text);
                                break;
                            case "JianSheDanWei":
                                xmlNode.Attributes["BM"].Value = Bizlogic.Logic.BSTool.ToDBC(txtCopyJSDW.Text);
                                break;
                            case "DaiLiName":
                                xmlNode.Attributes["BM"].Value = Bizlogic.Logic.BSTool.ToDBC(txtCopyZBDL.Text);
                                break;
                            default:
                                break ;
                        }
                    }
                }
                // The edited document is serialised to a string and encoded as UTF-8. It is then
                // stored over the attachment with the same RowGuid.
                StringWriter sw = new StringWriter();
                XmlTextWriter xmlText = new XmlTextWriter(sw);
                xmlDoc.WriteTo(xmlText);
                Content2 = new UTF8Encoding().GetBytes(sw.ToString());
                yewudal.UpdateContent(Content2  , " RowGuid='"+Convert.ToString(drv["RowGuid"])+"'");
            }
        }
        /// <summary>
        /// A double-click on a history row takes the same path as the open action.
        /// </summary>
        protected virtual void dgvHistory_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            tabPageHistory2New(sender);
        }
        /// <summary>
        /// Opens the first selected history entry. If its file exists, the path is handed back and
        /// the dialog closes with OK. If not, the user may drop the record from both the history
        /// store and the grid; either answer returns with the dialog still open.
        /// </summary>
        protected virtual void tabPageHistory2New(object sender)
        {
            if (dgvHistory.SelectedRows.Count == 0)
            {
                Bizlogic.EpMsgBox.ShowInformation("请先选择要打开的项目文件。");
                return;
            }
            // EditedFormattedValue reads the cell as it is displayed in the grid, converted to a
            // string.
            string tempPath = Convert.ToString(dgvHistory.SelectedRows[0].Cells["FilePath"].EditedFormattedValue);
            if (File.Exists(tempPath))
            {
                // The chosen path is handed to the caller through 'param' under "ProjectFilePath"
                // (the key the main window opens) and is then followed by DialogResult.OK.
                param.Add("ProjectFilePath", tempPath);

            }
            else
            {
                if (Bizlogic.EpMsgBox.ShowQuestionYesNo("项目文件不存在，是否删除该记录？"))
                {
                    Bizlogic.Logic.SaveThread sth = new Bizlogic.Logic.SaveThread();
                    sth.RemoveHistory(tempPath);
                    dgvHistory.Rows.Remove(dgvHistory.SelectedRows[0]);

                    return;
                }
                else
                { 
                    return ;
                }
            }
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Builds a one-column table from the array in reverse order, so {"a","b","c"} gives rows
        /// c, b, a. An empty array gives a table with the column and no rows.
        /// </summary>
        protected System.Data.DataTable StringArr2DataTable(string[] his, string ColunmnName)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(ColunmnName);
            for (int i = his.Length-1; i >=0; i--)
            {
                DataRow dr = dt.NewRow();
                dr[ColunmnName] = his[i];
                dt.Rows.Add(dr);
            }
            return dt;
        }
    }
}
