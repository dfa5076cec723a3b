/*
 * Imports bill-of-quantities (清单) files, a cover PDF and an explanation document for the current
 * ClientGuid, keeps each one as a row of the ZHGL_AttachInfo_YeWu attachment table, and builds a
 * combined XML and a final PDF from them. Each imported bill file is stored with a ★-packed string
 * holding its path and unit details, and InitQDDataGrid unpacks that string for the grid. Opening
 * the fee tab or pressing generate writes the stored files back under WorkDir\ClientGuid. If no
 * XML is stored yet, they are converted to XML, which may be checked against an XSD before the PDF
 * is rendered. When an input changes, the stored final PDF is dropped, mostly through
 * QDorSMChanged, so it has to be generated again. The fields filePath, zjPos, QDXmlGuid,
 * QDXmlPath, QDCoverPath and QDZongSMPath carry state between these handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using CCWin;
using CCWin.SkinControl;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Model;
using BrivoFen.Bizlogic.Logic;
using AlvorioWinLib.Common;


namespace BrivoFen.UI
{
    ///<summary>
    ///清单导入
    ///</summary>
    public class frmUploadMutliFileQD : BaseForm
    {
		///<summary>
		///要上传的清单文件的路径
		///</summary>
        string[] filePath;
		///<summary>
		///封面文件的位置
		///</summary>
        int zjPos = -1;
		///<summary>
		///清单PDF文件的GUID
		///</summary>
        protected string QDPdfGuid = "";
		///<summary>
		///清单XML文件的GUID
		///</summary>
        protected string QDXmlGuid = "";
		///<summary>
		///清单说明文件的存放路径
		///</summary>
        protected string QDZongSMPath = "";
		///<summary>
		///封面文件的存放路径
		///</summary>
        protected string QDCoverPath = "";
		///<summary>
		///清单XML文件的存放位置
		///</summary>
        string QDXmlPath = "";
        #region
        /// <summary>
        /// 资源管理文件
        /// </summary>
        System.Resources.ResourceManager resources_menubar = new System.Resources.ResourceManager(typeof(BrivoFen.Resource.MenuBar));
        #endregion
		
		
		///<summary>
		///清单上传窗体，主要进行清单文件、清单说明文件、清单封面文件的上传
		///</summary>
        public frmUploadMutliFileQD()
        {
            // InitializeComponent must run first so the controls exist before the tabs and grid
            // are styled. The toolbar icons then come from the MenuBar resource class. The
            // generate button and the three import buttons share one image, and the four delete
            // buttons share another.
            InitializeComponent();
            InitTabpage();
            new DataViewStyle().SetDataViewStyle(dgvList);
            toolBtnSCQD.Image = (Image)(resources_menubar.GetObject("toolBtnWB"));           
            toolBtnSMFile.Image = (Image)(resources_menubar.GetObject("toolBtnWB"));
            toolBtnOpen.Image = (Image)(resources_menubar.GetObject("toolBtnWB"));
            toolBtnExport.Image = (Image)(resources_menubar.GetObject("toolBtnWB"));
            tsbtnClearSelect.Image = (Image)(resources_menubar.GetObject("clearTemp"));
            tsbtnClearAll.Image = (Image)(resources_menubar.GetObject("clearTemp"));

            tsbDeleteCover.Image = (Image)(resources_menubar.GetObject("clearTemp"));
            this.tsbDeleteSM.Image = (Image)(resources_menubar.GetObject("clearTemp"));
        }
		///<summary>
		///初始化TabPage页备用
		///</summary>
        private void InitTabpage()
        {
            // Applies the tab control's default skin; the tab pages themselves are added in
            // InitializeComponent.
            tabUploadQD.SetDefaultStyle();
        }
		///<summary>
		///窗体加载事件，发改委格式的清单不显示归费和说明页
		///</summary>
        protected virtual void frmUploadMutliFileQD_Load(object sender, EventArgs e)
        {
            // For the 发改委 format the fee tab and the explanation tab are taken out, so the fee
            // step and the explanation import cannot be reached from the tabs in that mode.
            if (cFileType == FileType.发改委格式)
            {
                ((SkinTabControl)tabUploadQD).TabPages.Remove(tabGuiFei);
                ((SkinTabControl)tabUploadQD).TabPages.Remove(tabZongSM);
            }
            // The checkbox is shown only for the 发改委 format; its Checked value is passed to
            // BSTool.XmlQDToPDF when the final file is generated.
            ckbGenZHQDFX.Visible = cFileType == FileType.发改委格式;

            ControlMethod.DrawDataGrid(dgvList);

            //发改委格式的清单
            if (cFileType == FileType.发改委格式)
            {
                this.Text = "发改委格式－";
                ((SkinTabControl)this.tabUploadQD).TabPages.Remove(this.tabZongSM);
            }

            DB_ZHGL_AttachInfo_YeWu bizAttach = new DB_ZHGL_AttachInfo_YeWu();


            // These stored paths only seed filePath. GenFinalQingDan and the fee tab replace it
            // with paths of files written out from the database before they use it.
            string[] paths = bizAttach.GetQDPath(ClientGuid);
            filePath = paths;
            // InitQDDataGrid reads the attachment rows directly, so the grid reflects the database
            // rather than filePath.
            InitQDDataGrid();

            // GUIDs of the stored PDF and XML, used to name files under WorkDir\ClientGuid.
            // GenFinalQingDan reads QDXmlGuid again with GetRowGuid before it builds its paths.
            QDPdfGuid = bizAttach.GetAutoRowGuid(ClientGuid, GlobalParams.SF_清单文件PDF);
            QDXmlGuid = bizAttach.GetAutoRowGuid(ClientGuid, GlobalParams.SF_清单文件XML);
        }




		///<summary>
		///导入清单文件
		///</summary>
        private void ImportQingDan()
        {

            // Clearing FileName stops the last chosen name from being offered again; Multiselect
            // lets several files be imported in one go.
            openFileDialogSelectQD.FileName = "";
            openFileDialogSelectQD.Multiselect = true;
            // The accepted pattern comes from the first row of the current template's Setting
            // table. Only the text before the first ★ is used, and for the 发改委 format every
            // "Excel" in it becomes "XML".
            string fileType = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["Setting"].Rows[0]["TemplateSource_QD_FileType"].ToString();
            fileType = fileType.Split('★')[0];
            if (cFileType == FileType.发改委格式)
            {
                fileType = fileType.Replace("Excel", "XML");
            }
            // The same text serves as both the label and the pattern of the "description|pattern"
            // filter, so it must be a valid dialog pattern.
            openFileDialogSelectQD.Filter = "请选择提交的清单文件（支持" + fileType + "）|" + fileType;
            if (openFileDialogSelectQD.ShowDialog() == DialogResult.OK)
            {


                this.filePath = openFileDialogSelectQD.FileNames;
                InsertQDFile(this.filePath);
                this.InitQDDataGrid();
                // Once the set of files changes, the stored combined XML no longer matches it, so
                // it is deleted here and QDorSMChanged drops the generated PDF. The next fee tab
                // visit or generation rebuilds both.
                new DB_ZHGL_AttachInfo_YeWu().Delete("ClientGuid='" + this.ClientGuid + "' and ClientType='" + GlobalParams.SF_清单文件XML + "'");
                QDorSMChanged();
            }
        }
		///<summary>
		///将所选清单文件存入数据库
		///</summary>
        private void InsertQDFile(string[] filePath)
        {
            // Stores each chosen file as a 清单文件 attachment and asks before replacing an entry with
            // the same unit number. The metadata variables live outside the loop, so a file whose
            // info table cannot be read keeps the values of the file before it, or empty strings
            // if it is the first.
            string name = "";
            System.IO.FileInfo fi = null;
            string danWeiNum = "";
            string dangWeiName = "";
            string QDName = "";
            List<string> list = new List<string>();
            GlobalCache.Instance.OnInitProcessBar("", "正在导入...", 1000, 10, BrivoFen.Bizlogic.ProcessEventArgs.SowType.StepProgressBar);

            for (int i = 0; i < filePath.Length; i++)
            {
                fi = new System.IO.FileInfo(filePath[i]);
                name = fi.Name;


                // Progress uses integer division. For 4 files the step is 900 / 4 = 225, giving 0,
                // 225, 450 and 675; with more than 900 files the step is 0.
                GlobalCache.Instance.OnProcess(name, (900 / filePath.Length) * i);

                #region 获取清单信息
                // A file with rows in the 单位工程文件信息表 table counts as the cover. It is stored with
                // the file name and unit number "封面", which GenFinalQingDan and the fee tab use to
                // set zjPos and dgvList_CellPainting checks for.
                if (new DBHelper(filePath[i]).GetTables("单位工程文件信息表").Rows.Count > 0)
                {
                    name = "封面";
                    danWeiNum = "封面";
                    dangWeiName = "";
                    QDName = "";
                }
                else
                {
                    try
                    {
                        // Rows with ID 1, 2 and 3 of 单位工程信息表 hold the unit number, unit name and
                        // project name in F_Text; a missing row leaves that value as it was.
                        DataView dv = new DBHelper(filePath[i]).Query_Table("单位工程信息表").DefaultView;
                        dv.RowFilter = "ID=1";
                        if (dv.Count > 0)
                            danWeiNum = Convert.ToString(dv[0]["F_Text"]);
                        dv.RowFilter = "ID=2";
                        if (dv.Count > 0)
                            dangWeiName = Convert.ToString(dv[0]["F_Text"]);
                        dv.RowFilter = "ID=3";
                        if (dv.Count > 0)
                            QDName = Convert.ToString(dv[0]["F_Text"]);
                    }
                    catch (Exception e1)
                    {
						#region 日志记录及提示
                        // A parse failure is logged and shown, but the file is still stored below.
                        GlobalCache.Instance.Log.Error("Excel解析失败！", e1);
                        MsgBox.ShowError("Excel解析失败！" + e1.Message);
						#endregion
                    }
                }
                #endregion

                // The duplicate check looks at unit numbers already in the grid (the stored rows)
                // and at those added earlier in this batch through list. The grid value is
                // compared as text.
                bool exists = false;
                foreach (DataGridViewRow row in dgvList.Rows)
                {
                    if (danWeiNum == Convert.ToString(row.Cells["单位工程编号"].EditedFormattedValue))
                    {
                        exists = true;
                        break;
                    }
                }
                if (exists || list.Contains(danWeiNum))
                {
                    // Cancel skips the file. OK deletes the stored entry with that number before
                    // the new one is added, and clearing exists lets the number be recorded in
                    // list.
                    if (!MsgBox.ShowQuestionOKCancel("文件“" + filePath[i] + "”的单位工程编号已存在，是否覆盖？"))
                    {
                        exists = true;
                        continue;
                    }
                    exists = false;
                    // On overwrite, the existing attachment is removed by its unit number (the part
                    // after the first ★ of Attach_ConnectionStringName), whatever its file name.
                    new DBHelper().ExecuteSql("delete from ZHGL_AttachInfo_YeWu where instr(substr(Attach_ConnectionStringName, instr(Attach_ConnectionStringName, '★')), '★' || @p0 || '★')=1 and ClientGuid=@p1 and ClientType=@p2", danWeiNum, this.ClientGuid, GlobalParams.SF_清单文件);
                }

                ZHGL_AttachInfo_YeWu attach = new ZHGL_AttachInfo_YeWu();
                attach.ClientGuid = this.ClientGuid;
                attach.ClientType = GlobalParams.SF_清单文件;
                // Convert.ToInt32 throws OverflowException for a file longer than int.MaxValue
                // bytes, and ReadAllBytes loads the whole file into memory.
                attach.AttachLength = Convert.ToInt32(fi.Length);
                attach.Content = File.ReadAllBytes(filePath[i]);
                attach.AttachFileName = name;
                // The layout is path★unitNumber★unitName★projectName. InitQDDataGrid splits on ★
                // and reads the parts by position, so none of these parts may contain ★ without
                // shifting the grid columns.
                attach.Attach_ConnectionStringName = filePath[i] + "★" + danWeiNum + "★" + dangWeiName + "★" + QDName;
                new DB_ZHGL_AttachInfo_YeWu().Add(attach);
                // A number is recorded once per batch, so a later file in the same batch with that
                // number still reaches the prompt through list.
                if (!exists)
                {
                    list.Add(danWeiNum);
                }
            }
            // Empty text and zero values reset the progress bar after the loop.
            GlobalCache.Instance.OnInitProcessBar("", "", 0, 0);
        }

        /// <summary>
        /// 材料清单更改后的处理
        /// </summary>
        private void QDorSMChanged()
        {
            // Drops the generated output after the bill files, explanation or fee data change. It
            // removes the stored final PDF attachment, closes its preview and has BSTool delete
            // the final file for this format and client. The inputs and the combined XML are left
            // alone; callers delete the XML themselves when it no longer fits.
            new DB_ZHGL_AttachInfo_YeWu().Delete("ClientGuid='" + this.ClientGuid + "' and ClientType='" + GlobalParams.SF_清单文件PDF + "'");
            basePdfFinal.CloseFile();
            BSTool.DeleteFinalFile(cFileType, ClientGuid);
        }

        /// <summary>
        /// Runs after a fresh generation: only the final file is deleted, and the PDF attachment
        /// just stored is kept.
        /// </summary>
        private void QDPDFChanged()
        {
            BSTool.DeleteFinalFile(cFileType, ClientGuid);
        }
        /// <summary>
        /// 初始化清单列表
        /// </summary>

        private void InitQDDataGrid()
        {

            // The column names match the designer columns' DataPropertyName values, so binding
            // fills those columns. The delete column shows the clearTemp image in each row, and
            // Row_ID carries attach_Id for the delete handlers.
            DataTable dt = new DataTable("dtQD");

            dt.Columns.Add(new DataColumn("序号", typeof(string)));
            dt.Columns.Add(new DataColumn("文件名", typeof(string)));
            dt.Columns.Add(new DataColumn("单位工程编号", typeof(string)));
            dt.Columns.Add(new DataColumn("单位工程名称", typeof(string)));
            dt.Columns.Add(new DataColumn("工程名称", typeof(string)));
            dt.Columns.Add(new DataColumn("路径", typeof(string)));
            dt.Columns.Add(new DataColumn("Row_ID", typeof(string)));
            dt.Columns.Add(new DataColumn("delete", typeof(Image)));
            Image img = (Image)(resources_menubar.GetObject("clearTemp"));
            DataRow dr = dt.NewRow();
            DB_ZHGL_AttachInfo_YeWu bizAttack = new DB_ZHGL_AttachInfo_YeWu();
            DataView dv = bizAttack.Select("ClientGuid='" + this.ClientGuid + "' and ClientType='" + GlobalParams.SF_清单文件 + "'");
            for (int i = 0; i < dv.Count; i++)
            {
                dr = dt.NewRow();


                // 序号 is the 1-based position in the DataView, not a stored value.
                dr["序号"] = (i + 1);
                dr["Row_ID"] = Convert.ToString(dv[i]["attach_Id"]);
                dr["delete"] = img;
                string[] ss = Convert.ToString(dv[i]["Attach_ConnectionStringName"]).Split('★');
                // For "a.xls★001★U★P" the parts give path a.xls, number 001, unit name U and
                // project P. A string with fewer than four parts shows only the file name and the
                // whole string as path, and the unit columns stay empty.
                if (ss.Length >= 4)
                {
                    dr["文件名"] = Convert.ToString(dv[i]["AttachFileName"]);
                    dr["路径"] = ss[0];

                    dr["单位工程编号"] = ss[1];


                    // ss[2] (the unit's name) goes to the 单位工程名称 column and ss[3] (the project's)
                    // to 工程名称, following the order written in InsertQDFile.
                    dr["单位工程名称"] = ss[2];
                    dr["工程名称"] = ss[3];
                }
                else
                {

                    dr["文件名"] = Convert.ToString(dv[i]["AttachFileName"]);
                    dr["路径"] = Convert.ToString(dv[i]["Attach_ConnectionStringName"]);
                }
                dt.Rows.Add(dr);
            }

            dgvList.DataSource = dt;
            // Nothing stays selected after a reload, so 删除所选 needs an explicit selection.
            dgvList.ClearSelection();
        }

		///<summary>
		///为列表中的新增内容上色
		///</summary>
        private void dgvList_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Walks every row on each paint call and sets the row's text colour from its file
            // name: red for "任意格式" and blue for the cover entry "封面". Cells[1] is the 文件名 column
            // in the designer's order.
            for (int i = 0; i < this.dgvList.Rows.Count; i++)
            {
                DataGridViewRow dr = dgvList.Rows[i];
                if (dr.Cells[1] is DataGridViewTextBoxCell)
                {
                    if (Convert.ToString(dr.Cells["文件名"].EditedFormattedValue) == "任意格式")
                    {
                        dr.DefaultCellStyle.ForeColor = Color.Red;
                    }
                    if (Convert.ToString(dr.Cells["文件名"].EditedFormattedValue) == "封面")
                    {
                        dr.DefaultCellStyle.ForeColor = Color.Blue;
                    }
                }
            }
        }

		///<summary>
		///鼠标事件，展示删除菜单
		///</summary>
        private void dgvList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Right-click opens contextMenuStrip1 at the cursor only when more than one row is
            // selected.
            if (e.Button == MouseButtons.Right)
            {
                if (dgvList.SelectedRows.Count > 1)
                {
                    this.contextMenuStrip1.Show(MousePosition.X, MousePosition.Y);
                }
            }
        }

		/// <summary>
		/// 删除清单文件
		/// </summary>
		private void DeleteQDFileByClick(bool IsDelAll)
        {
            // The "all" branch checks the grid's row count, then removes every 清单文件 attachment of
            // the client and the combined XML. The "selected" branch removes each selected row by
            // attach_Id and then the XML. If the user cancels a prompt, the method returns before
            // the cleanup below.
            if (IsDelAll)
            {
                if (dgvList.Rows.Count == 0)
                {
                    EpMsgBox.ShowInformation("清单列表为空，无需删除");
                    return;
                }
                if (EpMsgBox.ShowQuestionOKCancel("是否确定删除全部清单文件"))
                {
                    new DB_ZHGL_AttachInfo_YeWu().Delete("ClientType='" + GlobalParams.SF_清单文件 + "' and ClientGuid='" + this.ClientGuid + "'");
                    new DB_ZHGL_AttachInfo_YeWu().Delete("ClientGuid='" + this.ClientGuid + "' and ClientType='" + GlobalParams.SF_清单文件XML + "'");
                    EpMsgBox.ShowInformation("清单文件删除成功");
                }
                else
                    return;
            }
            else
            {
                if (dgvList.SelectedRows.Count == 0)
                {
                    EpMsgBox.ShowInformation("您未勾选任何清单，无需删除");
                    return;
                }
              
                if (EpMsgBox.ShowQuestionOKCancel("是否确定删除已选清单文件"))
                {
                    foreach (DataGridViewRow drv in dgvList.SelectedRows)
                    {
                        // A null cell value becomes an empty string inside the filter.
                        new DB_ZHGL_AttachInfo_YeWu().Delete("attach_Id='" + drv.Cells["Row_ID"].EditedFormattedValue?.ToString() + "' and ClientGuid='" + this.ClientGuid + "'");
                    }
                    EpMsgBox.ShowInformation("清单文件删除成功");
                    new DB_ZHGL_AttachInfo_YeWu().Delete("ClientGuid='" + this.ClientGuid + "' and ClientType='" + GlobalParams.SF_清单文件XML + "'");
                }
                else
                    return;
            }

            // QDXmlPath is set only by the fee tab. Until then it is empty, File.Exists returns
            // false for an empty path, and nothing is deleted.
            if (System.IO.File.Exists(QDXmlPath))
            {
                System.IO.File.Delete(QDXmlPath);
            }

            // Drops the final PDF, then rebuilds the grid from the database.
            QDorSMChanged();
            this.InitQDDataGrid();
        }
		
		///<summary>
		///菜单栏事件，对应新增和删除操作
		///</summary>
        private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Items are dispatched on their Text, so these literals must match the designer's menu
            // texts exactly; an item with any other text does nothing.
            this.contextMenuStrip1.Hide();
            switch (e.ClickedItem.Text)
            {
                case "删除所选":
                    DeleteQDFileByClick(false);
                    break;
                case "删除全部":
                    DeleteQDFileByClick(true);
                    break;
                case "新增":
                    ImportQingDan();
                    break;
            }
        }

		/// <summary>
		/// 导入清单说明文件
		/// </summary>
		private void ImportSMFile()
        {

            openFileDialogSelectSM.FileName = "";
            // When GlobalCache.Instance.IsWord03 is true, .docx is left out of the filter; .doc
            // and .pdf are offered either way.
            openFileDialogSelectSM.Filter = GlobalCache.Instance.IsWord03 == false ? "请选择提交的清单说明文件（支持：Word、PDF）|*.docx;*.doc;*.pdf;" : "请选择提交的清单说明文件（支持：Word、PDF）|*.doc;*.pdf;";

            if (openFileDialogSelectSM.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // ToDB copies or converts the file to a PDF under WorkDir\ClientGuid and
                    // stores it. The path returned by OpenPDFOnBasePDF is kept in QDZongSMPath,
                    // which GenFinalQingDan passes to BSTool.XmlQDToPDF.
                    if (!this.ToDB(openFileDialogSelectSM.FileName, GlobalParams.SF_清单说明文件))
                    {
                        MsgBox.ShowError("清单说明文件上传失败！");
                        return;
                    }
                    EpMsgBox.ShowInformation("清单说明文件上传成功");
                    this.QDZongSMPath = PDFOper.OpenPDFOnBasePDF(ClientGuid, GlobalParams.SF_清单说明文件, basePdfSM, false);
                    QDorSMChanged();
                }
                catch (Exception e1)
                {
					#region 日志记录及提示
                    GlobalCache.Instance.Log.Error("清单说明文件上传失败！", e1);
                    MsgBox.ShowError("清单说明文件上传失败！" + e1.Message);
					#endregion
                }
            }
        }
		///导入封面文件
        private void ImportCover()
        {
            // The cover uses the same dialog as the explanation but with a PDF-only filter; its
            // path ends up in QDCoverPath for the final PDF.
            openFileDialogSelectSM.FileName = "";
            openFileDialogSelectSM.Filter = "请选择封面文件（支持：PDF文件）|*.pdf;";
            if (openFileDialogSelectSM.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    if (!this.ToDB(openFileDialogSelectSM.FileName, GlobalParams.SF_清单封面))
                    {
                        MsgBox.ShowError("清单封面文件上传失败！");
                        return;
                    }
                    EpMsgBox.ShowInformation("清单封面文件上传成功");
                    this.QDCoverPath = PDFOper.OpenPDFOnBasePDF(ClientGuid, GlobalParams.SF_清单封面, basePdfCover, false);
                    QDorSMChanged();
                }
                catch (Exception e1)
                {
					#region 日志记录
                    GlobalCache.Instance.Log.Error("清单封面文件上传失败！", e1);
                    MsgBox.ShowError("清单封面文件上传失败！" + e1.Message);
					#endregion
                }
            }
        }
		
		///<summary>
		///文件上传
		///</summary>
        private bool ToDB(string filePath, string clientType)
        {
            // Picks the attachment kind and stored format for clientType; an unrecognised type
            // returns false before anything is written. For the XML type the format depends on
            // BSTool's bill format name: 番禺 and 花都 give SF_FILEFORMAT_XML, 深圳市政府投资类 and 湖南 give
            // SF_FILEFORMAT_XML_SHENZHEN, and any other name leaves it empty.
            string attachType = "";
            string fileFormat = "";
            if (clientType == GlobalParams.SF_清单文件XML)
            {
                attachType = BSTool.SF_CLIENTFILE_XML;

                string queDanFormat = new BSTool().GetQDFileFormat();
                if (queDanFormat == "番禺" || queDanFormat == "花都")
                    fileFormat = GlobalParams.SF_FILEFORMAT_XML;
                else if (queDanFormat == "深圳市政府投资类" || queDanFormat == "湖南")
                fileFormat = BSTool.SF_FILEFORMAT_XML_SHENZHEN;
            }
            else if (clientType == GlobalParams.SF_清单说明文件)
            {
                attachType = BSTool.SF_CLIENTFILE_WORD;
                fileFormat = GlobalParams.SF_FILEFORMAT_PDF;
            }
            else if (clientType == GlobalParams.SF_清单文件PDF)
            {
                attachType = BSTool.SF_CLIENTFILE_WORD;
                fileFormat = GlobalParams.SF_FILEFORMAT_PDF;
            }
            else if (clientType == GlobalParams.SF_清单封面)
            {
                attachType = BSTool.SF_CLIENTFILE_WORD;
                fileFormat = GlobalParams.SF_FILEFORMAT_PDF;
            }
            else
            {
                return false;
            }
            //获取新的AttachGuid
            string clientFileGuid = new DB_ZHGL_AttachInfo_YeWu().GetAutoRowGuid(this.ClientGuid, clientType);
            // Only the explanation and cover are first placed at WorkDir\ClientGuid\<guid>.pdf;
            // the XML and final PDF are stored straight from the path given.
            if (clientType == GlobalParams.SF_清单说明文件 || clientType == GlobalParams.SF_清单封面)
            {
                // The file name is the text after the last backslash; a path written with forward
                // slashes yields the whole path here.
                string[] ss = filePath.Split('\\');
                string fileName = ss[ss.Length - 1];

                string toPath = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\" + this.ClientGuid;
                FileOpi.CreateDir(toPath, false);
                toPath = toPath + @"\" + clientFileGuid + ".pdf";
                // File.Copy without the overwrite flag throws if the target exists, so an older
                // copy under the same GUID is removed first.
                if (File.Exists(toPath))
                {
                    File.Delete(toPath);
                }
                // The extension test ignores case, so "A.PDF" is copied as it is. Anything else
                // goes through ConvertFile2PDF; a non-empty result counts as failure, which resets
                // the progress bar and returns false.
                if (fileName.ToLower().EndsWith(".pdf"))
                {
                    File.Copy(filePath, toPath);
                }
                else
                {
                    GlobalCache.Instance.OnInitProcessBar("文件上传", "正在转成PDF格式，请稍候...", 100, 0, BrivoFen.Bizlogic.ProcessEventArgs.SowType.StepProgressBar);
                    GlobalCache.Instance.OnProcess("正在转成PDF格式，请稍候...", 10);
                    if (!string.IsNullOrEmpty(new ZtbFileExternalProxy().ConvertFile2PDF(filePath, toPath, true)))
                    {
                        GlobalCache.Instance.OnInitProcessBar("", "", 0, 0);
                        return false;
                    }
                }
                // From here on, FileToDB stores the PDF copy, not the user's original file.
                filePath = toPath;
            }

            bool flag = false;
            flag = new BSTool().FileToDB(filePath, clientType, this.ClientGuid, fileFormat, clientFileGuid, attachType, true);
            // The progress bar is reset whether or not a conversion ran.
            GlobalCache.Instance.OnInitProcessBar("", "", 0, 0);
            return flag;
        }

		/// <summary>
		/// 保存操作
		/// </summary>
		public override void SaveEpForm()
        {

        }
		
		/// <summary>
		/// 关闭操作
		/// </summary>
		public override void CloseEpForm()
        {
            // Each PDF preview is closed before it is disposed, and the base close runs last.
            basePdfSM.CloseFile();
            basePdfFinal.CloseFile();
            basePdfCover.CloseFile();
            basePdfSM.Dispose();
            basePdfFinal.Dispose();
            basePdfCover.Dispose();
            base.CloseEpForm();
        }

        private void frmUploadQD_Shown(object sender, EventArgs e)
        {
            // View mode 6 is set on each preview before loading. The cover and explanation paths
            // returned here are the ones GenFinalQingDan passes on, so files stored in an earlier
            // session are included even without a new import.
            this.basePdfCover.PDFViewMode = 6;
            this.QDCoverPath = PDFOper.OpenPDFOnBasePDF(ClientGuid, GlobalParams.SF_清单封面, basePdfCover, false);
            this.basePdfSM.PDFViewMode = 6;
            this.QDZongSMPath = PDFOper.OpenPDFOnBasePDF(ClientGuid, GlobalParams.SF_清单说明文件, basePdfSM, false);
            this.basePdfFinal.PDFViewMode = 6;
            PDFOper.OpenPDFOnBasePDF(ClientGuid, GlobalParams.SF_清单文件PDF, this.basePdfFinal, false);
        }

        #region 清单过费相关

        private void GenFinalQingDan()
        {
			// zjPos is reset on each run so a cover index from an earlier run cannot remain when
			// no 封面 entry is found.
			zjPos = -1;
			DB_ZHGL_AttachInfo_YeWu attachBiz = new DB_ZHGL_AttachInfo_YeWu();
			DataView dv = attachBiz.Select("ClientGuid='" + this.ClientGuid + "' and ClientType='" + GlobalParams.SF_清单文件 + "'");

			// There is nothing to convert without stored bill files, so the user is sent back to
			// the selection tab.
			if (dv.Count == 0)
			{
				EpMsgBox.ShowInformation("请先上传工程量清单文件");
				tabUploadQD.SelectedTab = tabSelectQD;
				return;
			}

			if (cFileType == FileType.发改委格式)
			{
				// For the 发改委 format there must be a stored row whose file_Guid equals
				// SF_Guid_BOQ_ZJ. The filter is cleared afterwards so the loop sees every row.
				dv.RowFilter = "file_Guid='" + GlobalParams.SF_Guid_BOQ_ZJ + "'";
				if (dv.Count == 0)
				{
					EpMsgBox.ShowError("没有封面文档，请联系招标单位添加新版本的封面文档");
					tabUploadQD.SelectedTab = tabSelectQD;
					return;
				}
			}

			GlobalCache.Instance.OnInitProcessBar("正在转换...", "正在转换...", 100, 0);

			dv.RowFilter = "";
			// Each attachment is written back to WorkDir\ClientGuid\ under its AttachFileName, and
			// filePath is rebuilt from those copies, so two entries with the same file name end up
			// as one file on disk. InsertQDFile names the cover "封面": with entries [a.xls, 封面,
			// b.xls], zjPos becomes 1.
			this.filePath = new string[dv.Count];
			string toMainPath = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\" + this.ClientGuid + @"\";
			FileOpi.CreateDir(toMainPath, false);
			for (int i = 0; i < dv.Count; i++)
			{
				string sbFileName = Convert.ToString(dv[i]["AttachFileName"]);
				byte[] qdAttach = attachBiz.GetContentByRowGuid(dv[i]["attach_Id"].ToString());
				File.WriteAllBytes(toMainPath + sbFileName, qdAttach);
				this.filePath[i] = toMainPath + sbFileName;
				//获取封面文件位置
				if (cFileType == FileType.发改委格式 && sbFileName == "封面")
				{
					zjPos = i;
				}
			}

			GlobalCache.Instance.OnProcess("清单文件导入完成", 10);

			string qdXmlPath = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\" + this.ClientGuid + @"\" + QDXmlGuid + ".xml";

			string fileName = cFileType == FileType.发改委格式 ? "封面" : "工程量清单文件";
			string qdPdfPath = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\" + this.ClientGuid + @"\" + QDPdfGuid + ".pdf";

			GlobalCache.Instance.OnProcess("清单XML文件导入完成", 15);

			// A stored XML GUID takes priority. If one exists, the bill files are not converted
			// again and the stored XML, fee data included, is reused; only when none is stored is
			// a new GUID made and ConvertToXMLQD run.
			this.QDXmlGuid = new DB_ZHGL_AttachInfo_YeWu().GetRowGuid(ClientGuid, GlobalParams.SF_清单文件XML);
			if (this.QDXmlGuid == "")
			{
				this.QDXmlGuid = Guid.NewGuid().ToString();
				qdXmlPath = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\" + this.ClientGuid + @"\" + QDXmlGuid + ".xml";
				qdPdfPath = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\" + this.ClientGuid + @"\" + QDXmlGuid + ".pdf";
				BSTool.ConvertToXMLQD(fileName, this.filePath, zjPos, qdXmlPath);
			}

			// Both paths are rebuilt from QDXmlGuid, so the PDF is named after the XML GUID in
			// every case.
			qdXmlPath = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\" + this.ClientGuid + @"\" + QDXmlGuid + ".xml";
			qdPdfPath = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\" + this.ClientGuid + @"\" + QDXmlGuid + ".pdf";
			// An XML that is stored in the database but missing on disk is written back before it
			// is rendered.
			if (!File.Exists(qdXmlPath))
			{
				byte[] xmlBytes = new DB_ZHGL_AttachInfo_YeWu().GetContentByClientGuidClientType(ClientGuid, GlobalParams.SF_清单文件XML);
				if (xmlBytes != null && xmlBytes.Length > 0)
				{
					File.WriteAllBytes(qdXmlPath, xmlBytes);
				}
			}

			// QDConvertProcess maps progress 0–100 into 20–80: a reported 50 becomes 20 + 50 * 60
			// / 100 = 50, and 100 becomes 80. These values are not reset after the run.
			startPos = 20;
			Percent = 60;

			// Renders the XML, with the explanation and cover paths, into qdPdfPath; the checkbox
			// decides the last argument.
			BSTool.XmlQDToPDF(fileName, qdXmlPath, QDZongSMPath, QDCoverPath, qdPdfPath, this, ckbGenZHQDFX.Checked);
			// The XSD check runs only when the config value QDTEMPLATEPATH is set. It passes the
			// template's user name and password, plus file type 16 for the 发改委 format or the 工程量清单
			// enum value otherwise.
			string sXSDTemplate = Frame_Config.GetConfigValueFromDB("QDTEMPLATEPATH");
			if (!string.IsNullOrEmpty(sXSDTemplate))
			{
				List<string> exceptionList = new AlvorioXSDCheck.FileXSDCheck().CheckXSDFile(qdXmlPath, sXSDTemplate,
					GlobalCache.Instance.CurTemplate.dsTemplate.Tables["Setting"].Rows[0]["UserName"].ToString(),
					GlobalCache.Instance.CurTemplate.dsTemplate.Tables["Setting"].Rows[0]["Password"].ToString(),
					(cFileType == FileType.发改委格式 ? 16 : (int)AlvorioXSDCheck.ClsEnum.文件类型.工程量清单).ToString(),
					GlobalCache.Instance.CurTemplate.TemplateCode, "", "", "");
				if (exceptionList.Count > 0)
				{
					System.Reflection.MethodInfo descMethod = BSTool.GetXSDCheckDescMethod();
					ValidateFun vf = new ValidateFun();
					StringBuilder paraValue = new StringBuilder();
					for (int mm = 0; mm < exceptionList.Count; mm++)
					{
						// The test is mm > ShowInfoMaxCount, so up to ShowInfoMaxCount + 1
						// messages are listed. With a limit of 10, indices 0 through 10 give 11
						// lines, while the count in the message is the full total.
						if (mm > vf.ShowInfoMaxCount)
						{
							break;
						}
						string info = exceptionList[mm];
						if (descMethod != null)
						{
							// When BSTool supplies a description method, each raw message is
							// passed through it as a static call with the file kind and the
							// message.
							info = descMethod.Invoke(null, new object[] { "工程量清单文件", info }).ToString();
						}
						paraValue.AppendLine(info);
					}
					GlobalCache.Instance.OnInitProcessBar("正在转换...", "", 100, 100);
					// Throwing here means this run stores neither the XML nor the PDF, and the
					// final preview is not reloaded.
					throw new EpToolException("对不起,清单文件校验没有通过。" + exceptionList.Count + "个条件不满足：" + Environment.NewLine + paraValue.ToString(), EpToolException.ExceptionType.Warning);
				}
			}
			// The XML is stored before the PDF. ToDB stores the PDF from the given path, since
			// only the explanation and cover get copied there. QDPDFChanged then deletes the older
			// final file but keeps the new PDF attachment.
			this.PdfToDB(qdXmlPath, GlobalParams.SF_清单文件XML);
			this.ToDB(qdPdfPath, GlobalParams.SF_清单文件PDF);
			PDFOper.OpenPDFOnBasePDF(ClientGuid, GlobalParams.SF_清单文件PDF, this.basePdfFinal, false);
			QDPDFChanged();
			GlobalCache.Instance.OnInitProcessBar("正在转换...", "", 100, 100);
		}


        public virtual void QDConvertProcess(string msg, int value)
        {
            // Integer arithmetic multiplies before dividing, so small steps are not lost to
            // truncation. With the defaults 0 and 100, the value passes through unchanged.
            value = startPos + (value * Percent) / 100;
            GlobalCache.Instance.OnProcess(msg, value);
        }

        /// <summary>
        /// Offset and span used by QDConvertProcess; GenFinalQingDan sets them to 20 and 60.
        /// </summary>
        int startPos = 0;
        int Percent = 100;

        private bool PdfToDB(string path, string ClientType)
        {
            // Stores the file at path as an attachment of the given type. The PDF type gets the
            // PDF format and the WORD kind, and the XML type gets the plain XML format and the XML
            // kind. Any other type leaves both empty but still calls FileToDB.
            string clientFileGuid = new DB_ZHGL_AttachInfo_YeWu().GetAutoRowGuid(ClientGuid, ClientType);
            string fileFormat = "";
            string attachType = "";
            if (ClientType == GlobalParams.SF_清单文件PDF)
            {
                fileFormat = GlobalParams.SF_FILEFORMAT_PDF;
                attachType = BSTool.SF_CLIENTFILE_WORD;

            }
            else if (ClientType == GlobalParams.SF_清单文件XML)
            {
                fileFormat = GlobalParams.SF_FILEFORMAT_XML;
                attachType = BSTool.SF_CLIENTFILE_XML;

            }

            return new BSTool().FileToDB(path, ClientType, this.ClientGuid, fileFormat, clientFileGuid, attachType, true);
        }


        #endregion

        #region 按钮处理方法
        /// <summary>
        /// 删除文件操作
        /// </summary>
        private void dgvList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have RowIndex −1 and are ignored. The handler is bound to
            // CellContentClick, so only clicks on a cell's content reach it.
            if (e.RowIndex < 0)
            {
                return;
            }
            string columnName = dgvList.Columns[e.ColumnIndex].Name;
            switch (columnName)
            {
                // Deleting one entry also deletes the combined XML, which was built from the full
                // set, then refreshes the grid and drops the final PDF.
                case "delete":
                    if (EpMsgBox.ShowQuestionOKCancel("是否确定删除所选文件"))
                    {
                        new DB_ZHGL_AttachInfo_YeWu().Delete("attach_id='" + dgvList.Rows[e.RowIndex].Cells["Row_ID"].EditedFormattedValue?.ToString() + "' and ClientGuid='" + this.ClientGuid + "'");
                        new DB_ZHGL_AttachInfo_YeWu().Delete("ClientGuid='" + this.ClientGuid + "' and ClientType='" + GlobalParams.SF_清单文件XML + "'");
                        this.InitQDDataGrid();
                        QDorSMChanged();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 打开按钮
        /// </summary>
        private void toolBtnOpen_Click(object sender, EventArgs e)
        {
            this.ImportQingDan();
        }

        private void toolBtnExport_Click(object sender, EventArgs e)
        {
            ImportCover();
        }

        /// <summary>
        /// 打开说明文件
        /// </summary>
        private void toolBtnSMFile_Click(object sender, EventArgs e)
        {
            ImportSMFile();
        }

        private void toolBtnSCQD_Click(object sender, EventArgs e)
        {
            GenFinalQingDan();
        }

        private void tabUploadQD_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the fee tab does work here. The stored bill files are written back to
            // WorkDir\ClientGuid\, and zjPos is found from the "封面" name. If no XML is stored, one
            // is generated, checked and stored; otherwise it is restored from the database. A new
            // fee form built from the XML's fee data is then embedded in the tab.
            if (tabUploadQD.SelectedTab == this.tabGuiFei)
            {
                zjPos = -1;
                //归费界面调取上传的清单，通过解析地址找到封面文件位置
                DB_ZHGL_AttachInfo_YeWu attachBiz = new DB_ZHGL_AttachInfo_YeWu();
                DataView dv = attachBiz.Select("ClientGuid='" + this.ClientGuid + "' and ClientType='" + GlobalParams.SF_清单文件 + "'");
                if (dv.Count == 0)
                {
                    EpMsgBox.ShowInformation("请先导入清单文件");
                    tabUploadQD.SelectedTab = this.tabSelectQD;
                    return;
                }
                // Clearing the tab's controls removes the fee form from the previous visit before
                // a new one is embedded.
                tabGuiFei.Controls.Clear();
                this.filePath = new string[dv.Count];

                //工程量清单的导出路径
                string toMainPath = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\" + this.ClientGuid + @"\";
                FileOpi.CreateDir(toMainPath, false);
                for (int i = 0; i < dv.Count; i++)
                {
                    string sbFileName = Convert.ToString(dv[i]["AttachFileName"]);
                    byte[] qdAttach = attachBiz.GetContentByRowGuid(dv[i]["attach_Id"].ToString());
                    File.WriteAllBytes(toMainPath + sbFileName, qdAttach);
                    this.filePath[i] = toMainPath + sbFileName;
                    if (cFileType == FileType.发改委格式 && (sbFileName == "封面"))
                    {
                        zjPos = i;
                    }
                }

                // QDXmlPath is assigned only in this handler; DoAfterGuiFeiComplate and
                // DeleteQDFileByClick both depend on it.
                this.QDXmlGuid = new DB_ZHGL_AttachInfo_YeWu().GetRowGuid(ClientGuid, GlobalParams.SF_清单文件XML);
                if (this.QDXmlGuid == "")
                {
                    if (this.filePath.Length > 0)
                    {
                        string ansiFileName = cFileType == FileType.发改委格式 ? "封面" : "工程量清单文件";
                        this.QDXmlGuid = Guid.NewGuid().ToString();
                        this.QDXmlPath = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\" + this.ClientGuid + @"\" + QDXmlGuid + ".xml";
                        BSTool.ConvertToXMLQD(ansiFileName, this.filePath, zjPos, this.QDXmlPath);

                        // Unlike GenFinalQingDan, this check passes the XML-specific file type
                        // enums and reads strInfo for the message. On failure the exception comes
                        // after the XML file is written but before it is stored, so the next visit
                        // converts again.
                        string xsdPath = Frame_Config.GetConfigValueFromDB("QDTEMPLATEPATH");
                        string strInfo = "";
                        if (!string.IsNullOrEmpty(xsdPath))
                        {
                            var exceptionslist = new AlvorioXSDCheck.FileXSDCheck().CheckXSDFile(this.QDXmlPath, Frame_Config.GetConfigValueFromDB("QDTEMPLATEPATH"),
                                                             GlobalCache.Instance.CurTemplate.dsTemplate.Tables["Setting"].Rows[0]["UserName"].ToString(),
                                                             GlobalCache.Instance.CurTemplate.dsTemplate.Tables["Setting"].Rows[0]["Password"].ToString(),
                                                             ((int)(cFileType == FileType.发改委格式 ? AlvorioXSDCheck.ClsEnum.文件类型.清单文件XML发改委 : AlvorioXSDCheck.ClsEnum.文件类型.清单文件XML)).ToString(),
                                                             GlobalCache.Instance.CurTemplate.TemplateCode, "", "", "", out strInfo);
                            if (exceptionslist.Count > 0)
                            {
                                ValidateFun vf = new ValidateFun();
                                StringBuilder paraValue = new StringBuilder();
                                for (int mm = 0; mm < exceptionslist.Count; mm++)
                                {
                                    if (mm > vf.ShowInfoMaxCount)
                                    {
                                        break;
                                    }
                                    paraValue.AppendLine(exceptionslist[mm]);
                                }

                                throw new EpToolException("对不起,您上传的文件“" + strInfo + "”校验没有通过。" + exceptionslist.Count + "个条件不满足：" + Environment.NewLine + paraValue.ToString(), EpToolException.ExceptionType.Warning);

                            }
                        }
                        // Once the XML is stored, later visits and GenFinalQingDan reuse it
                        // instead of converting again.
                        PdfToDB(this.QDXmlPath, GlobalParams.SF_清单文件XML);
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // The stored XML is written over whatever file is at that path, so the fee
                    // form starts from the database copy.
                    this.QDXmlPath = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\" + this.ClientGuid + @"\" + QDXmlGuid + ".xml";
                    byte[] xmlBytes = new DB_ZHGL_AttachInfo_YeWu().GetContentByClientGuidClientType(ClientGuid, GlobalParams.SF_清单文件XML);
                    File.WriteAllBytes(this.QDXmlPath, xmlBytes);
                }

                // The fee form is hosted as a non-top-level child that fills the tab, and its
                // afterSave event calls DoAfterGuiFeiComplate.
                BrivoFen.UI.GCQD.GFSJ.frmGuiFei guifei = new BrivoFen.UI.GCQD.GFSJ.frmGuiFei(BSTool.GetGFSJXMLInfo(this.QDXmlPath));
                guifei.afterSave += new BrivoFen.UI.GCQD.GFSJ.frmGuiFei.DoAfterGuiFeiComplate(DoAfterGuiFeiComplate);
                guifei.TopLevel = false;
                guifei.Parent = tabGuiFei;
                guifei.Dock = DockStyle.Fill;
                guifei.ShowInTaskbar = false;
                guifei.Show();
            }
        }

        /// <summary>
        /// 归费，保存完成之后，将填表信息更新到xml文件中，然后再将xml文件更新到数据库中
        /// </summary>
        public void DoAfterGuiFeiComplate(BrivoFen.UI.GCQD.GFSJ.frmGuiFei frm)
        {
            // Writes the fee data the form saved into the XML at QDXmlPath and stores that XML
            // again. The final PDF is dropped because it no longer matches.
            string data = frm.GetSavedGFSJInfo();
            BSTool.SaveGFSJXMLInfo(this.QDXmlPath, data);
            this.PdfToDB(this.QDXmlPath, GlobalParams.SF_清单文件XML);
            this.QDorSMChanged();
        }

        #endregion

        #region 右键菜单处理方法

        /// <summary>
        /// 全部删除
        /// </summary>
        private void tsbtnClearAll_Click(object sender, EventArgs e)
        {
            DeleteQDFileByClick(true);
        }

        /// <summary>
        /// 根据鼠标所在单元格切换光标
        /// </summary>
		private void dgvList_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The hand cursor shows only over data cells of the column at index 7; header cells
            // have RowIndex −1 and get the default cursor.
            if (e.ColumnIndex == 7 && e.RowIndex > -1)
            {
                this.Cursor = System.Windows.Forms.Cursors.Hand;
            }
            else
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
		/// 删除所选
		/// </summary>
		private void tsbtnClearSelect_Click(object sender, EventArgs e)
        {
            DeleteQDFileByClick(false);
        }

        /// <summary>
        /// 删除封面
        /// </summary>
        private void tsbDeleteCover_Click(object sender, EventArgs e)
        {
            // Deletion goes ahead only when the cover preview has a file loaded and the user
            // confirms. It removes the final file, the cover attachment and the stored final PDF,
            // and closes both previews. Clearing QDCoverPath keeps the next generation from
            // passing the old cover.
            if (this.basePdfCover.strNewFileName != "")
            {
                if (EpMsgBox.ShowQuestionYesNo("删除清单封面后，清单文件将重新生成,谨慎进行删除操作，是否确认删除"))
                {
                    BSTool.DeleteFinalFile(cFileType, ClientGuid);
                    new DB_ZHGL_AttachInfo_YeWu().Delete("ClientGuid='" + this.ClientGuid + "' and ClientType='" + GlobalParams.SF_清单封面 + "'");
                    new DB_ZHGL_AttachInfo_YeWu().Delete("ClientGuid='" + this.ClientGuid + "' and ClientType='" + GlobalParams.SF_清单文件PDF + "'");
                    this.basePdfCover.CloseFile();
                    this.basePdfFinal.CloseFile();
                    QDCoverPath = "";
                }
            }
        }

        /// <summary>
        /// 删除说明
        /// </summary>
        private void tsbDeleteSM_Click(object sender, EventArgs e)
        {
            // Same steps as deleting the cover, applied to the explanation file and QDZongSMPath.
            if (this.basePdfSM.strNewFileName != "")
            {
                if (EpMsgBox.ShowQuestionYesNo("删除清单说明文件后，清单文件将重新生成，谨慎进行删除操作，是否确认删除"))
                {
                    BSTool.DeleteFinalFile(cFileType, ClientGuid);
                    new DB_ZHGL_AttachInfo_YeWu().Delete("ClientGuid='" + this.ClientGuid + "' and ClientType='" + GlobalParams.SF_清单说明文件 + "'");
                    new DB_ZHGL_AttachInfo_YeWu().Delete("ClientGuid='" + this.ClientGuid + "' and ClientType='" + GlobalParams.SF_清单文件PDF + "'");
                    this.basePdfSM.CloseFile();
                    this.basePdfFinal.CloseFile();
                    this.QDZongSMPath = "";
                }
            }

        }

        #endregion

        #region 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;
        public Alvorio.CtlSkin.EpTabControl tabUploadQD;
        public Alvorio.CtlSkin.EpTabPage tabSelectQD;
        protected Alvorio.CtlSkin.EpTabPage tabZongSM;
        public Alvorio.CtlSkin.EpTabPage tabGuiFei;
        public Alvorio.CtlSkin.EpTabPage tabGenerateQD;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.OpenFileDialog openFileDialogSelectQD;
        private System.Windows.Forms.OpenFileDialog openFileDialogSelectSM;
        protected Alvorio.CtlSkin.EpTabPage tabPageCover;
        private BrivoFen.Bizlogic.Component.FileShowCtl basePdfCover;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton toolBtnExport;
        private System.Windows.Forms.ToolStrip tstripQD;
        private System.Windows.Forms.ToolStripButton toolBtnOpen;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripButton toolBtnSMFile;
        private BrivoFen.Bizlogic.Component.FileShowCtl basePdfSM;
        private BrivoFen.Bizlogic.Component.FileShowCtl basePdfFinal;
        private System.Windows.Forms.ToolStrip toolStrip4;
        public System.Windows.Forms.ToolStripButton toolBtnSCQD;
        private System.Windows.Forms.DataGridView dgvList;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbtnClearSelect;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripLabel lblQDTips;
        private System.Windows.Forms.DataGridViewTextBoxColumn 序号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 文件名;
        private System.Windows.Forms.DataGridViewTextBoxColumn 单位工程编号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 单位工程名称;
        private System.Windows.Forms.DataGridViewTextBoxColumn 工程名称;
        private System.Windows.Forms.DataGridViewTextBoxColumn 路径;
        /// <summary>
        /// The column Name "delete" is the value dgvList_CellClick switches on.
        /// </summary>
        private System.Windows.Forms.DataGridViewImageColumn delete;
        /// <summary>
        /// Hidden column that holds attach_Id; both delete handlers read it through
        /// EditedFormattedValue.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Row_ID;
        private System.Windows.Forms.ToolStripMenuItem 删除全部ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 新增ToolStripMenuItem;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripButton tsbtnClearAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton tsbDeleteCover;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton tsbDeleteSM;
        private System.Windows.Forms.CheckBox ckbGenZHQDFX;

        /// <summary>
        /// Disposes the designer components container before the base dispose; CloseEpForm
        /// separately closes and disposes the PDF previews.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds the five tab pages in the order cover, explanation, selection, fee, generate, and
        /// binds the grid columns by DataPropertyName. It also wires dgvList_CellClick to
        /// CellContentClick and the form's Load and Shown events to frmUploadMutliFileQD_Load and
        /// frmUploadQD_Shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUploadMutliFileQD));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabUploadQD = new Alvorio.CtlSkin.EpTabControl();
            this.tabPageCover = new Alvorio.CtlSkin.EpTabPage();
            this.basePdfCover = new BrivoFen.Bizlogic.Component.FileShowCtl();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolBtnExport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDeleteCover = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tabZongSM = new Alvorio.CtlSkin.EpTabPage();
            this.basePdfSM = new BrivoFen.Bizlogic.Component.FileShowCtl();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.toolBtnSMFile = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDeleteSM = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tabSelectQD = new Alvorio.CtlSkin.EpTabPage();
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.序号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.文件名 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.单位工程编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.单位工程名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.工程名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.路径 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.delete = new System.Windows.Forms.DataGridViewImageColumn();
            this.Row_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新增ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.删除全部ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tstripQD = new System.Windows.Forms.ToolStrip();
            this.toolBtnOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnClearSelect = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnClearAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.lblQDTips = new System.Windows.Forms.ToolStripLabel();
            this.tabGuiFei = new Alvorio.CtlSkin.EpTabPage();
            this.tabGenerateQD = new Alvorio.CtlSkin.EpTabPage();
            this.ckbGenZHQDFX = new System.Windows.Forms.CheckBox();
            this.basePdfFinal = new BrivoFen.Bizlogic.Component.FileShowCtl();
            this.toolStrip4 = new System.Windows.Forms.ToolStrip();
            this.toolBtnSCQD = new System.Windows.Forms.ToolStripButton();
            this.openFileDialogSelectQD = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialogSelectSM = new System.Windows.Forms.OpenFileDialog();
            this.pnlMain.SuspendLayout();
            this.tabUploadQD.SuspendLayout();
            this.tabPageCover.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.tabZongSM.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.tabSelectQD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.tstripQD.SuspendLayout();
            this.tabGenerateQD.SuspendLayout();
            this.toolStrip4.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tabUploadQD);
            this.pnlMain.Size = new System.Drawing.Size(1131, 592);
            // 
            // tabUploadQD
            // 
            this.tabUploadQD.AnimatorType = CCWin.SkinControl.AnimationType.HorizSlide;
            this.tabUploadQD.CloseRect = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.tabUploadQD.Controls.Add(this.tabPageCover);
            this.tabUploadQD.Controls.Add(this.tabZongSM);
            this.tabUploadQD.Controls.Add(this.tabSelectQD);
            this.tabUploadQD.Controls.Add(this.tabGuiFei);
            this.tabUploadQD.Controls.Add(this.tabGenerateQD);
            this.tabUploadQD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabUploadQD.HeadBack = null;
            this.tabUploadQD.ImgTxtOffset = new System.Drawing.Point(0, 0);
            this.tabUploadQD.ItemSize = new System.Drawing.Size(140, 30);
            this.tabUploadQD.Location = new System.Drawing.Point(0, 0);
            this.tabUploadQD.Name = "tabUploadQD";
            this.tabUploadQD.PageArrowDown = ((System.Drawing.Image)(resources.GetObject("tabUploadQD.PageArrowDown")));
            this.tabUploadQD.PageArrowHover = ((System.Drawing.Image)(resources.GetObject("tabUploadQD.PageArrowHover")));
            this.tabUploadQD.PageCloseHover = ((System.Drawing.Image)(resources.GetObject("tabUploadQD.PageCloseHover")));
            this.tabUploadQD.PageCloseNormal = ((System.Drawing.Image)(resources.GetObject("tabUploadQD.PageCloseNormal")));
            this.tabUploadQD.PageDown = ((System.Drawing.Image)(resources.GetObject("tabUploadQD.PageDown")));
            this.tabUploadQD.PageDownTxtColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(155)))), ((int)(((byte)(225)))));
            this.tabUploadQD.PageHover = ((System.Drawing.Image)(resources.GetObject("tabUploadQD.PageHover")));
            this.tabUploadQD.PageImagePosition = CCWin.SkinControl.SkinTabControl.ePageImagePosition.Left;
            this.tabUploadQD.PageNorml = null;
            this.tabUploadQD.SelectedIndex = 0;
            this.tabUploadQD.Size = new System.Drawing.Size(1131, 592);
            this.tabUploadQD.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabUploadQD.TabIndex = 0;
            this.tabUploadQD.SelectedIndexChanged += new System.EventHandler(this.tabUploadQD_SelectedIndexChanged);
            // 
            // tabPageCover
            // 
            this.tabPageCover.BackColor = System.Drawing.Color.White;
            this.tabPageCover.Controls.Add(this.basePdfCover);
            this.tabPageCover.Controls.Add(this.toolStrip2);
            this.tabPageCover.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageCover.Location = new System.Drawing.Point(0, 30);
            this.tabPageCover.Name = "tabPageCover";
            this.tabPageCover.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCover.Size = new System.Drawing.Size(1131, 562);
            this.tabPageCover.TabIndex = 4;
            this.tabPageCover.TabItemImage = null;
            this.tabPageCover.Text = "";
            // 
            // basePdfCover
            // 
            this.basePdfCover.Dock = System.Windows.Forms.DockStyle.Fill;
            this.basePdfCover.Location = new System.Drawing.Point(3, 31);
            this.basePdfCover.Name = "basePdfCover";
            this.basePdfCover.PDFViewMode = 6;
            this.basePdfCover.Size = new System.Drawing.Size(1125, 528);
            this.basePdfCover.TabIndex = 8;
            // 
            // toolStrip2
            // 
            this.toolStrip2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBtnExport,
            this.toolStripSeparator6,
            this.tsbDeleteCover,
            this.toolStripSeparator1,
            this.toolStripLabel1});
            this.toolStrip2.Location = new System.Drawing.Point(3, 3);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Padding = new System.Windows.Forms.Padding(2);
            this.toolStrip2.Size = new System.Drawing.Size(1125, 28);
            this.toolStrip2.TabIndex = 7;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolBtnExport
            // 
            this.toolBtnExport.ForeColor = System.Drawing.Color.Black;
            this.toolBtnExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnExport.Name = "toolBtnExport";
            this.toolBtnExport.Size = new System.Drawing.Size(36, 21);
            this.toolBtnExport.Text = "新增";
            this.toolBtnExport.Click += new System.EventHandler(this.toolBtnExport_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 24);
            // 
            // tsbDeleteCover
            // 
            this.tsbDeleteCover.ForeColor = System.Drawing.Color.Black;
            this.tsbDeleteCover.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeleteCover.Name = "tsbDeleteCover";
            this.tsbDeleteCover.Size = new System.Drawing.Size(36, 21);
            this.tsbDeleteCover.Text = "delete";
            this.tsbDeleteCover.Click += new System.EventHandler(this.tsbDeleteCover_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 24);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.ForeColor = System.Drawing.Color.Red;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(500, 21);
            this.toolStripLabel1.Text = "";
            // 
            // tabZongSM
            // 
            this.tabZongSM.BackColor = System.Drawing.Color.White;
            this.tabZongSM.Controls.Add(this.basePdfSM);
            this.tabZongSM.Controls.Add(this.toolStrip3);
            this.tabZongSM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabZongSM.Location = new System.Drawing.Point(0, 36);
            this.tabZongSM.Name = "tabZongSM";
            this.tabZongSM.Padding = new System.Windows.Forms.Padding(3);
            this.tabZongSM.Size = new System.Drawing.Size(1131, 556);
            this.tabZongSM.TabIndex = 1;
            this.tabZongSM.TabItemImage = null;
            this.tabZongSM.Text = "";
            // 
            // basePdfSM
            // 
            this.basePdfSM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.basePdfSM.Location = new System.Drawing.Point(3, 31);
            this.basePdfSM.Name = "basePdfSM";
            this.basePdfSM.PDFViewMode = 6;
            this.basePdfSM.Size = new System.Drawing.Size(1125, 522);
            this.basePdfSM.TabIndex = 6;
            // 
            // toolStrip3
            // 
            this.toolStrip3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.toolStrip3.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBtnSMFile,
            this.toolStripSeparator7,
            this.tsbDeleteSM,
            this.toolStripSeparator3,
            this.toolStripLabel2});
            this.toolStrip3.Location = new System.Drawing.Point(3, 3);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Padding = new System.Windows.Forms.Padding(2);
            this.toolStrip3.Size = new System.Drawing.Size(1125, 28);
            this.toolStrip3.TabIndex = 5;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // toolBtnSMFile
            // 
            this.toolBtnSMFile.ForeColor = System.Drawing.Color.Black;
            this.toolBtnSMFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnSMFile.Name = "toolBtnSMFile";
            this.toolBtnSMFile.Size = new System.Drawing.Size(36, 21);
            this.toolBtnSMFile.Text = "新增";
            this.toolBtnSMFile.Click += new System.EventHandler(this.toolBtnSMFile_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 24);
            // 
            // tsbDeleteSM
            // 
            this.tsbDeleteSM.ForeColor = System.Drawing.Color.Black;
            this.tsbDeleteSM.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeleteSM.Name = "tsbDeleteSM";
            this.tsbDeleteSM.Size = new System.Drawing.Size(36, 21);
            this.tsbDeleteSM.Text = "delete";
            this.tsbDeleteSM.Click += new System.EventHandler(this.tsbDeleteSM_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 24);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.ForeColor = System.Drawing.Color.Red;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(561, 21);
            this.toolStripLabel2.Text = "";
            // 
            // tabSelectQD
            // 
            this.tabSelectQD.BackColor = System.Drawing.Color.White;
            this.tabSelectQD.Controls.Add(this.dgvList);
            this.tabSelectQD.Controls.Add(this.tstripQD);
            this.tabSelectQD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSelectQD.Location = new System.Drawing.Point(0, 36);
            this.tabSelectQD.Name = "tabSelectQD";
            this.tabSelectQD.Padding = new System.Windows.Forms.Padding(3);
            this.tabSelectQD.Size = new System.Drawing.Size(412, 297);
            this.tabSelectQD.TabIndex = 0;
            this.tabSelectQD.TabItemImage = null;
            this.tabSelectQD.Text = "";
            // 
            // dgvList
            // 
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            this.dgvList.AllowUserToResizeColumns = false;
            this.dgvList.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.AliceBlue;
            this.dgvList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvList.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this.dgvList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.序号,
            this.文件名,
            this.单位工程编号,
            this.单位工程名称,
            this.工程名称,
            this.路径,
            this.delete,
            this.Row_ID});
            this.dgvList.ContextMenuStrip = this.contextMenuStrip1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvList.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvList.Location = new System.Drawing.Point(3, 31);
            this.dgvList.Name = "dgvList";
            this.dgvList.ReadOnly = true;
            this.dgvList.RowHeadersVisible = false;
            this.dgvList.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dgvList.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.dgvList.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvList.RowTemplate.Height = 23;
            this.dgvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvList.Size = new System.Drawing.Size(406, 263);
            this.dgvList.TabIndex = 6;
            this.dgvList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvList_CellClick);
            this.dgvList.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvList_CellMouseMove);
            // 
            // 序号
            // 
            this.序号.DataPropertyName = "序号";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.序号.DefaultCellStyle = dataGridViewCellStyle3;
            this.序号.HeaderText = "序号";
            this.序号.Name = "序号";
            this.序号.ReadOnly = true;
            this.序号.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.序号.Width = 60;
            // 
            // 文件名
            // 
            this.文件名.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.文件名.DataPropertyName = "文件名";
            this.文件名.HeaderText = "文件名";
            this.文件名.Name = "文件名";
            this.文件名.ReadOnly = true;
            this.文件名.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.文件名.Visible = false;
            // 
            // 单位工程编号
            // 
            this.单位工程编号.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.单位工程编号.DataPropertyName = "单位工程编号";
            this.单位工程编号.HeaderText = "单位工程编号";
            this.单位工程编号.MinimumWidth = 100;
            this.单位工程编号.Name = "单位工程编号";
            this.单位工程编号.ReadOnly = true;
            this.单位工程编号.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // 单位工程名称
            // 
            this.单位工程名称.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.单位工程名称.DataPropertyName = "单位工程名称";
            this.单位工程名称.HeaderText = "单位工程名称";
            this.单位工程名称.Name = "单位工程名称";
            this.单位工程名称.ReadOnly = true;
            this.单位工程名称.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // 工程名称
            // 
            this.工程名称.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.工程名称.DataPropertyName = "工程名称";
            this.工程名称.HeaderText = "工程名称";
            this.工程名称.Name = "工程名称";
            this.工程名称.ReadOnly = true;
            this.工程名称.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.工程名称.Visible = false;
            // 
            // 路径
            // 
            this.路径.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.路径.DataPropertyName = "路径";
            this.路径.HeaderText = "路径";
            this.路径.Name = "路径";
            this.路径.ReadOnly = true;
            this.路径.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // delete
            // 
            this.delete.DataPropertyName = "delete";
            this.delete.HeaderText = "delete";
            this.delete.Name = "delete";
            this.delete.ReadOnly = true;
            this.delete.Width = 40;
            // 
            // Row_ID
            // 
            this.Row_ID.DataPropertyName = "Row_ID";
            this.Row_ID.HeaderText = "Row_ID";
            this.Row_ID.Name = "Row_ID";
            this.Row_ID.ReadOnly = true;
            this.Row_ID.Visible = false;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新增ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.删除全部ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(125, 70);
            this.contextMenuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip1_ItemClicked);
            // 
            // 新增ToolStripMenuItem
            // 
            this.新增ToolStripMenuItem.Name = "新增ToolStripMenuItem";
            this.新增ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.新增ToolStripMenuItem.Text = "新增";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(124, 22);
            this.toolStripMenuItem1.Text = "删除所选";
            // 
            // 删除全部ToolStripMenuItem
            // 
            this.删除全部ToolStripMenuItem.Name = "删除全部ToolStripMenuItem";
            this.删除全部ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.删除全部ToolStripMenuItem.Text = "删除全部";
            // 
            // tstripQD
            // 
            this.tstripQD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tstripQD.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tstripQD.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBtnOpen,
            this.toolStripSeparator2,
            this.tsbtnClearSelect,
            this.toolStripSeparator4,
            this.tsbtnClearAll,
            this.toolStripSeparator5,
            this.lblQDTips});
            this.tstripQD.Location = new System.Drawing.Point(3, 3);
            this.tstripQD.Name = "tstripQD";
            this.tstripQD.Padding = new System.Windows.Forms.Padding(2);
            this.tstripQD.Size = new System.Drawing.Size(406, 28);
            this.tstripQD.TabIndex = 4;
            this.tstripQD.Text = "";
            // 
            // toolBtnOpen
            // 
            this.toolBtnOpen.ForeColor = System.Drawing.Color.Black;
            this.toolBtnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnOpen.Name = "toolBtnOpen";
            this.toolBtnOpen.Size = new System.Drawing.Size(36, 21);
            this.toolBtnOpen.Text = "新增";
            this.toolBtnOpen.Click += new System.EventHandler(this.toolBtnOpen_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 24);
            // 
            // tsbtnClearSelect
            // 
            this.tsbtnClearSelect.ForeColor = System.Drawing.Color.Black;
            this.tsbtnClearSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnClearSelect.Name = "tsbtnClearSelect";
            this.tsbtnClearSelect.Size = new System.Drawing.Size(60, 21);
            this.tsbtnClearSelect.Text = "删除所选";
            this.tsbtnClearSelect.Click += new System.EventHandler(this.tsbtnClearSelect_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 24);
            // 
            // tsbtnClearAll
            // 
            this.tsbtnClearAll.ForeColor = System.Drawing.Color.Black;
            this.tsbtnClearAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnClearAll.Name = "tsbtnClearAll";
            this.tsbtnClearAll.Size = new System.Drawing.Size(60, 21);
            this.tsbtnClearAll.Text = "删除全部";
            this.tsbtnClearAll.Click += new System.EventHandler(this.tsbtnClearAll_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 24);
            // 
            // lblQDTips
            // 
            this.lblQDTips.ForeColor = System.Drawing.Color.Red;
            this.lblQDTips.Name = "lblQDTips";
            this.lblQDTips.Size = new System.Drawing.Size(368, 21);
            this.lblQDTips.Text = "";
            // 
            // tabGuiFei
            // 
            this.tabGuiFei.BackColor = System.Drawing.Color.White;
            this.tabGuiFei.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabGuiFei.Location = new System.Drawing.Point(0, 36);
            this.tabGuiFei.Name = "tabGuiFei";
            this.tabGuiFei.Padding = new System.Windows.Forms.Padding(3);
            this.tabGuiFei.Size = new System.Drawing.Size(412, 297);
            this.tabGuiFei.TabIndex = 2;
            this.tabGuiFei.TabItemImage = null;
            this.tabGuiFei.Text = "";
            // 
            // tabGenerateQD
            // 
            this.tabGenerateQD.BackColor = System.Drawing.Color.White;
            this.tabGenerateQD.Controls.Add(this.ckbGenZHQDFX);
            this.tabGenerateQD.Controls.Add(this.basePdfFinal);
            this.tabGenerateQD.Controls.Add(this.toolStrip4);
            this.tabGenerateQD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabGenerateQD.Location = new System.Drawing.Point(0, 36);
            this.tabGenerateQD.Name = "tabGenerateQD";
            this.tabGenerateQD.Padding = new System.Windows.Forms.Padding(3);
            this.tabGenerateQD.Size = new System.Drawing.Size(412, 297);
            this.tabGenerateQD.TabIndex = 3;
            this.tabGenerateQD.TabItemImage = null;
            this.tabGenerateQD.Text = "";
            // 
            // ckbGenZHQDFX
            // 
            this.ckbGenZHQDFX.AutoSize = true;
            this.ckbGenZHQDFX.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.ckbGenZHQDFX.ForeColor = System.Drawing.Color.Black;
            this.ckbGenZHQDFX.Location = new System.Drawing.Point(102, 9);
            this.ckbGenZHQDFX.Name = "ckbGenZHQDFX";
            this.ckbGenZHQDFX.Size = new System.Drawing.Size(132, 16);
            this.ckbGenZHQDFX.TabIndex = 8;
            this.ckbGenZHQDFX.Text = "";
            this.ckbGenZHQDFX.UseVisualStyleBackColor = false;
            // 
            // basePdfFinal
            // 
            this.basePdfFinal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.basePdfFinal.Location = new System.Drawing.Point(3, 31);
            this.basePdfFinal.Name = "basePdfFinal";
            this.basePdfFinal.PDFViewMode = 6;
            this.basePdfFinal.Size = new System.Drawing.Size(406, 263);
            this.basePdfFinal.TabIndex = 7;
            // 
            // toolStrip4
            // 
            this.toolStrip4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.toolStrip4.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBtnSCQD});
            this.toolStrip4.Location = new System.Drawing.Point(3, 3);
            this.toolStrip4.Name = "toolStrip4";
            this.toolStrip4.Padding = new System.Windows.Forms.Padding(2);
            this.toolStrip4.Size = new System.Drawing.Size(406, 28);
            this.toolStrip4.TabIndex = 6;
            this.toolStrip4.Text = "toolStrip4";
            // 
            // toolBtnSCQD
            // 
            this.toolBtnSCQD.ForeColor = System.Drawing.Color.Black;
            this.toolBtnSCQD.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnSCQD.Name = "toolBtnSCQD";
            this.toolBtnSCQD.Size = new System.Drawing.Size(60, 21);
            this.toolBtnSCQD.Text = "";
            this.toolBtnSCQD.Click += new System.EventHandler(this.toolBtnSCQD_Click);
            // 
            // openFileDialogSelectQD
            // 
            this.openFileDialogSelectQD.RestoreDirectory = true;
            // 
            // openFileDialogSelectSM
            // 
            this.openFileDialogSelectSM.RestoreDirectory = true;
            // 
            // frmUploadMutliFileQD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1139, 625);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmUploadMutliFileQD";
            this.ShowTitle = false;
            this.Text = "";
            this.TitleText = "";
            this.VisibleTitle = false;
            this.Load += new System.EventHandler(this.frmUploadMutliFileQD_Load);
            this.Shown += new System.EventHandler(this.frmUploadQD_Shown);
            this.Controls.SetChildIndex(this.pnlMain, 0);
            this.pnlMain.ResumeLayout(false);
            this.tabUploadQD.ResumeLayout(false);
            this.tabPageCover.ResumeLayout(false);
            this.tabPageCover.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.tabZongSM.ResumeLayout(false);
            this.tabZongSM.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.tabSelectQD.ResumeLayout(false);
            this.tabSelectQD.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.tstripQD.ResumeLayout(false);
            this.tstripQD.PerformLayout();
            this.tabGenerateQD.ResumeLayout(false);
            this.tabGenerateQD.PerformLayout();
            this.toolStrip4.ResumeLayout(false);
            this.toolStrip4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
