/*
 * Manages one client's "other materials" list, keyed by clientGuid and stored through
 * DB_ZBGL_TBFileOtherNodes. ClientGuid, and cFileType for imports and deletes, must be set before
 * InitOtherFileTemplate seeds rows from a template or ShowOtherFile fills the grid. AddFile_Click
 * validates and imports a Word document, and the grid handlers preview, delete or rename a row,
 * each write followed by ShowOtherFile to rebuild the grid. Cell clicks store the clicked row's
 * database id in intRow_ID, which the preview and delete paths then read, so it always refers to
 * the most recently clicked row.
 */
using AlvorioWinLib.Common;
using System;
using System.Diagnostics;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Bizlogic.Model;
using BrivoFen.Resource;

namespace BrivoFen.UI
{
    /// <summary>
    /// 其他材料
    /// </summary>
    public partial class ucTBOtherNode : UserControl
    {
        /// <summary>
        /// Client key used in every query and insert made by this control; set it through
        /// ClientGuid before loading or seeding data.
        /// </summary>
        public string clientGuid = "";
        /// <summary>
        /// Passed with clientGuid to BSTool.DeleteZhengWenAndFinalFile after an import or delete.
        /// </summary>
        public FileType cfiletype;
        /// <summary>
        /// Resource set holding the toolbar and grid icons; the constructor reads the add-button
        /// image from it.
        /// </summary>
        private System.Resources.ResourceManager resources_menubar = new System.Resources.ResourceManager(typeof(MenuBar));
        /// <summary>
        /// Holds the last query result of ShowOtherFile.
        /// </summary>
        private DataView dv = null;
        /// <summary>
        /// Database Row_ID of the row last clicked in an image column or first selected for a
        /// context-menu delete; stays null until then, and Convert.ToInt32(null) turns that into 0.
        /// </summary>
        public int? intRow_ID = null;

        public ucTBOtherNode()
        {
            InitializeComponent();
            // SetDefaultStyle runs after InitializeComponent so it acts on the grid and columns
            // the designer built.
            this.dgvOtherFile.SetDefaultStyle();
            this.tsbtnAdd.Image = ((System.Drawing.Image)(this.resources_menubar.GetObject("tsmenuItemAdd_Image")));
        }
        /// <summary>
        /// 获取或设置clientGuid
        /// </summary>
        public string ClientGuid
        {
            get { return clientGuid; }
            set { clientGuid = value; }
        }
        /// <summary>
        /// 获取或设置文件类型
        /// </summary>
        public FileType cFileType
        {
            get { return cfiletype; }
            set { cfiletype = value; }
        }
        /// <summary>
        /// 显示其他材料列表
        /// </summary>
        public void ShowOtherFile()
        {
            DB_ZBGL_TBFileOtherNodes db_TBFileOtherNodes = new DB_ZBGL_TBFileOtherNodes();
            // Only rows with integrity '1' for the current client are listed; an empty clientGuid
            // gives the filter TBClientGuid=''.
            dv = db_TBFileOtherNodes.Select("where TBClientGuid='" + clientGuid + "' and integrity= '1' ");
            // Builds a fresh display table whose column names match the grid columns'
            // DataPropertyName, so binding fills them by name.
            DataTable dt = new DataTable();
            dt.Columns.Add("XuHao");
            dt.Columns.Add("NodeName");
            dt.Columns.Add("TemplateRowGuid");
            dt.Columns.Add("Row_ID");
            dt.Columns.Add("ViewFile", typeof(System.Drawing.Image));
            dt.Columns.Add("DelFile", typeof(System.Drawing.Image));
            System.Resources.ResourceManager resources_menubar = new System.Resources.ResourceManager(typeof(MenuBar));
            Image Img_Upload = ((System.Drawing.Image)(resources_menubar.GetObject("Img_Upload")));
            Image Img_Delete = ((System.Drawing.Image)(resources_menubar.GetObject("Img_Delete")));
            // Display number starts at 1 and follows query order: three records become 1, 2, 3,
            // independent of Row_ID.
            int i = 1;
            foreach (DataRowView drv in dv)
            {
                DataRow dr = dt.NewRow();
                dr["XuHao"] = i++;
                dr["Row_ID"] = drv["Row_ID"].ToString();
                string nodeName = drv["NodeName"].ToString();
                dr["NodeName"] = nodeName;
                dr["TemplateRowGuid"] = drv["TemplateRowGuid"].ToString();

                dr["ViewFile"] = Img_Delete;
                dr["DelFile"] = Img_Upload;
                dt.Rows.Add(dr);
            }
            // Replacing the DataSource discards any pending edit and the previous selection;
            // ClearSelection then leaves no row highlighted.
            this.dgvOtherFile.DataSource = dt;
            this.dgvOtherFile.ClearSelection();
        }
        /// <summary>
        /// 初始化其它材料模板
        /// </summary>
        /// <param name="dvTemp">Dataview</param>
        public void InitOtherFileTemplate(DataView dvTemp)
        {
            ZBGL_TBFileOtherNodes model = new ZBGL_TBFileOtherNodes();
            DB_ZBGL_TBFileOtherNodes db_tbfileOtherNode = new DB_ZBGL_TBFileOtherNodes();
            // Seeding happens only when the client has no intact rows yet, so calling this again
            // after any row exists, seeded or imported, adds nothing.
            if (!db_tbfileOtherNode.Exists(" where TBClientGuid='" + clientGuid + "' and integrity= '1'"))
            {
                // The first row whose pGuid is '0' supplies the parent Code, and the filter is
                // then swapped to that parent's children.
                dvTemp.RowFilter = "pGuid='0'";
                string coCode = dvTemp[0]["Code"].ToString();
                dvTemp.RowFilter = "pCode = '" + coCode + "'";
                // One model instance is refilled for every child row, each time with a new
                // RowGuid, before being passed to Add.
                foreach (DataRowView drv in dvTemp)
                {
                    model.TemplateRowGuid = Convert.ToString(drv["TenderDocTemplateID"]);
                    model.ClientGuid = clientGuid;
                    model.RowGuid = Guid.NewGuid().ToString();
                    model.NodeName = Convert.ToString(drv["NodeName"]);
                    // The as-cast gives null for DBNull, so a template row without Content falls
                    // back to its ExampleFile bytes.
                    model.Content = drv["Content"] as byte[];
                    if (model.Content == null)
                    {
                        model.Content = drv["ExampleFile"] as byte[];
                    }
                    model.Content_ContentType = Convert.ToString(drv["ExampleFileExtenName"]);
                    db_tbfileOtherNode.Add(model);
                }
            }
        }
        /// <summary>
        /// 编辑结束，更新节点名称
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvOtherFile_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            ZBGL_TBFileOtherNodes model = new ZBGL_TBFileOtherNodes();
            DB_ZBGL_TBFileOtherNodes db = new DB_ZBGL_TBFileOtherNodes();
            int index = e.RowIndex;
            // EditedFormattedValue returns what the cell shows including the just-finished edit,
            // so the new name is written by Row_ID.
            int Row_ID = Convert.ToInt32(this.dgvOtherFile.Rows[index].Cells["Row_ID"].EditedFormattedValue);
            string NodeName = Convert.ToString(this.dgvOtherFile.Rows[index].Cells["NodeName"].EditedFormattedValue);
            db.UpdateNodeNameByRow_ID(Row_ID, NodeName);
        }
        private void dgvOtherFile_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // Deletion is limited to this client's intact rows, so a Row_ID belonging to another
            // client deletes nothing.
            string Row_ID = Convert.ToString(e.Row.Cells["Row_ID"].EditedFormattedValue);
            DB_ZBGL_TBFileOtherNodes db_ZBFile = new DB_ZBGL_TBFileOtherNodes();
            db_ZBFile.Delete("where Row_ID='" + Row_ID + "' and TBClientGuid='" + clientGuid + "' and integrity = '1'");
        }

        /// <summary>
        /// 新增材料
        /// </summary>
        private void AddItem_Click(object sender, EventArgs e)
        {
            ZBGL_TBFileOtherNodes model = new ZBGL_TBFileOtherNodes();
            DB_ZBGL_TBFileOtherNodes db = new DB_ZBGL_TBFileOtherNodes();
            model.ClientGuid = clientGuid;
            model.RowGuid = Guid.NewGuid().ToString();
            // The new node has an empty name and no content, which the delete paths later treat as
            // a system-created node.
            model.NodeName = "";
            db.Add(model);
            this.ShowOtherFile();
        }

        /// <summary>
        /// 新增自定义文件
        /// </summary>
        public void AddFile_Click(object sender, EventArgs e)
        {
            ZBGL_TBFileOtherNodes model = new ZBGL_TBFileOtherNodes();
            DB_ZBGL_TBFileOtherNodes db_ZBTBFileOtherNodes = new DB_ZBGL_TBFileOtherNodes();
            model.ClientGuid = clientGuid;
            model.RowGuid = Guid.NewGuid().ToString();
            string FilePathName = "";
            openFileDialog1.FileName = "";
            // Only one Word format is offered, .doc or .docx, chosen by
            // GlobalCache.Instance.IsWord03.
            openFileDialog1.Filter = GlobalCache.Instance.IsWord03 ? "文档文件(*.doc)|*.doc" : "文档文件(*.docx)|*.docx";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                FilePathName = openFileDialog1.FileName;
                // Splits on both separators and drops the extension at the last dot, so
                // "C:\a\Plan.v2.docx" gives fileName "Plan.v2.docx" and tempName "Plan.v2", which
                // ComFunction.ReplaceFileName then turns into the stored name.
                var arr = FilePathName.Split('\\', '/');
                var fileName = arr[arr.Length - 1];
                var tempName = fileName.Substring(0, fileName.LastIndexOf('.'));
                var name = ComFunction.ReplaceFileName(tempName);

                //该文件名称在共有文件中重复
                if (new DBHelper().Exists("select top 1 1 from ZBGL_TBFileExMatFile where integrity = '1' and ExMatFileContent_ContentType is not null and ExMatFileName = '" + name.Replace("'", "''") + "'"))
                {
                    MsgBox.ShowWarning("文件名称已存在，请修改后重新导入");
                    return;
                }
                DataView temp = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_TenderDocTemplate"].DefaultView;
                // The RowFilter stays set on the cached template DefaultView after this method
                // returns.
                temp.RowFilter = "TenderDocTemplateTitle='" + name.Replace("'", "''") + "'";
                if (temp.Count > 0)
                {
                    //文件名称不能与共有文件相同
                    MsgBox.ShowWarning("文件名称已存在，请修改后重新导入");
                    return;
                }
                // Rejects 50 or more characters, so at most 49 are accepted.
                if (name.Length >= 50)
                {
                    //文件名称不能超过50
                    MsgBox.ShowWarning("文件名称长度不能使用50，请修改后重新导入");
                    return;
                }
                FileInfo fi = new FileInfo(FilePathName);
                var length = fi.Length;
                // The limit is 26,214,400 bytes; a file of exactly that size passes, one byte more
                // fails.
                if (length > 1024 * 1024 * 25)
                {
                    //文件大小超过25M的导入失败
                    MsgBox.ShowError("文件大小不能超过25M");
                    return;
                }
                if (length == 0)
                {
                    //非空文件才能导入
                    MsgBox.ShowError("该文件为空文件，无法导入");
                    return;
                }

                if (fileName == "taolun")
                {
                    MsgBox.ShowWarning("文件名为taolun的文档为本系统中特殊保留文件,不允许上传文件名为taolun的doc或docx文档");
                    return;
                }
                if (name == "taolun")
                {
                    MsgBox.ShowWarning("文件名为taolun的文档为本系统中特殊保留文件,不允许创建文件名为taolun的材料");
                    return;
                }
                var level1ExMatFile = new DBHelper().GetSingle("select Row_ID from ZBGL_TBFileExMatFile where TBClientGuid = '" + clientGuid + "' and integrity = '1' and ExMatFileContent_ContentType is null and ExMatFileName = '" + name.Replace("'", "''") + "'");
                int temp1 = 0;
                // GetSingle's result is converted through a string; a null result becomes "" and
                // fails TryParse, leaving temp1 at 0 so the check passes.
                int.TryParse(Convert.ToString(level1ExMatFile), out temp1);
                if (temp1 > 0)
                {
                    //文件名称不能与一级材料相同
                    MsgBox.ShowWarning("文件名称已存在，请修改后重新导入");
                    return;
                }
                // Renaming the file away and back fails while another process holds it open, which
                // is how an open document is detected before reading; any leftover .bak with that
                // name is removed first so the first Move has a free target.
                var newFile = FilePathName + ".bak";
                if (File.Exists(newFile))
                    File.Delete(newFile);
                try
                {
                    File.Move(FilePathName, newFile);
                    File.Move(newFile, FilePathName);
                }
                catch (Exception)
                {
                    MsgBox.ShowInformation("当前文件已打开,请关闭后重新导入");
                    return;
                }
                // The whole file is read into memory; the size check above keeps it to 25 MB at
                // most.
                byte[] file = System.IO.File.ReadAllBytes(FilePathName);
                model.Content = file;
                // Content type is the text after the last dot, such as "docx", and is used later
                // as the preview file's extension.
                var FileExtension = fileName.Substring(fileName.LastIndexOf('.') + 1);
                model.Content_ContentType = FileExtension;
                model.NodeName = name;
                db_ZBTBFileOtherNodes.Add(model);

                #region 删除原有的正文文件
                // Every change to this material list, import here or delete in the grid and menu,
                // is followed by this removal for the current file type and client.
                BSTool.DeleteZhengWenAndFinalFile(this.cfiletype, this.clientGuid);
                #endregion
                EpMsgBox.ShowInformation("导入成功");
                this.ShowOtherFile();
            }
        }

        /// <summary>
        /// 删除当前文件
        /// </summary>
        private void DelItem_Click(object sender, EventArgs e)
        {
            // Works on intRow_ID, so a row must have been clicked first; Convert.ToString of a
            // byte array is non-empty, so only a null Content counts as system-created.
            ZBGL_TBFileOtherNodes model = new DB_ZBGL_TBFileOtherNodes().GetModel(Convert.ToInt32(this.intRow_ID));
            if (string.IsNullOrEmpty(Convert.ToString(model.Content)))
            {
                MsgBox.ShowInformation("当前节点名称为系统创建，无需删除");
                return;
            }
            if (EpMsgBox.ShowQuestionYesNo("是否确认删除当前文件？"))
            {
                DB_ZBGL_TBFileOtherNodes db_ZBFile = new DB_ZBGL_TBFileOtherNodes();
                // Deletes by Row_ID alone, without the client and integrity conditions used in
                // dgvOtherFile_UserDeletingRow.
                db_ZBFile.Delete("where Row_ID=" + this.intRow_ID);
                this.ShowOtherFile();
            }
        }

        /// <summary>
        /// 预览文件
        /// </summary>
        private void UpItem_Click(object sender, EventArgs e)
        {
            // The form receives only the table name and Row_ID as text.
            frmShowDoc frm = new frmShowDoc { TableName = "ZBGL_TBFileOtherNodes", Row_ID = Convert.ToString(this.intRow_ID) };
            frm.Show();
        }

        /// <summary>
        /// 点击预览或删除文件
        /// </summary>
        public virtual void dgvOtherFile_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only image or link columns react; clicks on the number or name cells fall through so
            // double-click editing is undisturbed.
            if (this.dgvOtherFile.Columns[e.ColumnIndex] is DataGridViewLinkColumn || this.dgvOtherFile.Columns[e.ColumnIndex] is DataGridViewImageColumn)
            {
                #region
                // RowIndex -1 is the header row, which has no Row_ID to read.
                if (e.RowIndex > -1)
                {
                    this.intRow_ID = Convert.ToInt32(this.dgvOtherFile.Rows[e.RowIndex].Cells["Row_ID"].EditedFormattedValue);

                    if (this.dgvOtherFile.Columns[e.ColumnIndex].Name == "ViewFile")
                    {

                        #region 预览

                        //预览之前先从工作目录加载文件内容
                        DB_ZBGL_TBFileOtherNodes db_TBFileOtherNodes = new DB_ZBGL_TBFileOtherNodes();
                        ZBGL_TBFileOtherNodes model = db_TBFileOtherNodes.GetModel(Convert.ToInt32(this.intRow_ID));
                        // The same record is also read as a DataView to obtain TBClientGuid and
                        // NodeName for the working-directory path.
                        DataView otherFileDv = db_TBFileOtherNodes.Select("where Row_ID=" + this.intRow_ID);
                        if (otherFileDv.Count > 0)
                        {
                            var path = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\Other";
                            // A copy at WorkDir\Other\<TBClientGuid>\<NodeName> overrides the
                            // database bytes when present; PathUnder yields null if the name would
                            // leave that folder, and the database content is then used.
                            string filePath = PathUnder(path, otherFileDv[0]["TBClientGuid"].ToString() + "\\" + otherFileDv[0]["NodeName"].ToString());
                            if (filePath != null && File.Exists(filePath))
                            {
                                model.Content = File.ReadAllBytes(filePath);
                            }
                        }
                        // Checked after the working-directory lookup, so a node with no stored
                        // bytes but a working copy still previews.
                        if (string.IsNullOrEmpty(Convert.ToString(model.Content)))
                        {
                            MsgBox.ShowInformation("当前节点名称为系统创建，无内容");
                            return;
                        }
                        string tempFile = null;
                        try
                        {
                            if (string.IsNullOrEmpty(model.Content_ContentType))
                            {
                                // A missing content type defaults to "doc" so the temporary file
                                // still gets an extension that selects a viewer.
                                model.Content_ContentType = "doc";
                            }
                            // For NodeName "Plan" and type "docx" this is <temp dir>\Plan.docx; a
                            // name that escapes the temp directory yields null and the IOException
                            // below.
                            tempFile = PathUnder(FileOpi.GetSysTempDir(), model.NodeName + "." + model.Content_ContentType);
                            if (tempFile == null)
                            {
                                throw new IOException("临时文件名无效：" + model.NodeName + "." + model.Content_ContentType);
                            }
                            if (otherFileDv.Count > 0)
                            {
                                var path1 = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\Other";
                                string filePath = PathUnder(path1, otherFileDv[0]["TBClientGuid"].ToString() + "\\" + otherFileDv[0]["NodeName"].ToString());
                                if (filePath != null && File.Exists(filePath))
                                {
                                    // The working copy is preferred again here, overwriting any
                                    // earlier temp file of the same name.
                                    File.Copy(filePath, tempFile, true);
                                }
                                else
                                {
                                    File.WriteAllBytes(tempFile, model.Content);
                                }
                            }
                            else
                            {
                                File.WriteAllBytes(tempFile, model.Content);
                            }

                        }
                        catch (Exception ex)
                        {
                            GlobalCache.Instance.Log.Error("写临时文件到本地临时目录产生异常！\r\n", ex);
                            MsgBox.ShowError("写临时文件到本地临时目录产生异常！\r\n原因：" + ex.Message);
                            return;
                        }
                        try
                        {
                            // Opens the temp file with the program registered for its extension;
                            // failure is logged and reported, the temp file is left in place.
                            System.Diagnostics.Process.Start(tempFile);
                        }
                        catch (Exception ex)
                        {

                            GlobalCache.Instance.Log.Error("系统无法预览此类型的文件。文件类型：" + model.Content_ContentType + "。为了能预览，请安装此类型的文件的预览软件。\r\n", ex);
                            MsgBox.ShowError("系统无法预览此类型的文件。文件类型：" + model.Content_ContentType + "。为了能预览，请安装此类型的文件的预览软件。\r\n原因：" + ex.Message);
                        }

                        #endregion
                    }
                    else if (this.dgvOtherFile.Columns[e.ColumnIndex].Name == "DelFile")
                    {
                        // Reloads the record to tell system-created nodes (null Content) from
                        // imported ones before asking for confirmation.
                        if (string.IsNullOrEmpty(Convert.ToString(new DB_ZBGL_TBFileOtherNodes().GetModel(Convert.ToInt32(this.intRow_ID)).Content)))
                        {
                            MsgBox.ShowInformation("当前节点名称为系统创建，无需删除");
                            return;
                        }
                        if (EpMsgBox.ShowQuestionYesNo("是否确认删除当前文件？"))
                        {
                            DB_ZBGL_TBFileOtherNodes db_ZBFile = new DB_ZBGL_TBFileOtherNodes();
                            db_ZBFile.Delete("where Row_ID=" + this.intRow_ID);
                            //删除原有的正文文件
                            BSTool.DeleteZhengWenAndFinalFile(this.cfiletype, this.clientGuid);

                            this.ShowOtherFile();
                        }

                    }
                }
                #endregion
            }
        }
        /// <summary>
        /// 右键菜单：新增或删除材料
        /// </summary>
        public void cmsAddNode_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The menu is dismissed before dispatch so the file dialog or message boxes do not
            // appear under it.
            this.cmsAddNode.Visible = false;
            this.dgvOtherFile.Enabled = false;
            this.dgvOtherFile.Enabled = true;
            // Dispatch is by the menu item's display text, so changing an item's Text in the
            // designer must be matched here.
            switch (e.ClickedItem.Text)
            {
                case "新增材料":
                    this.cmsAddNode.Hide();
                    this.AddFile_Click(null, null);
                    break;
                case "删除选中材料":
                    // Any number of selected rows greater than zero is accepted here.
                    if (this.dgvOtherFile.SelectedRows.Count == 0)
                    {
                        EpMsgBox.ShowError("请至少并且只选择一行数据!");
                    }
                    else
                    {
                        // The system-created check is made on every selected row. The loop
                        // below then deletes every selected row.
                        this.intRow_ID = Convert.ToInt32(this.dgvOtherFile.SelectedRows[0].Cells["Row_ID"].EditedFormattedValue);
                        foreach (DataGridViewRow selRow in this.dgvOtherFile.SelectedRows)
                        {
                            if (string.IsNullOrEmpty(Convert.ToString(new DB_ZBGL_TBFileOtherNodes().GetModel(Convert.ToInt32(selRow.Cells["Row_ID"].EditedFormattedValue)).Content)))
                            {
                                MsgBox.ShowInformation("当前节点名称为系统创建，无需删除");
                                return;
                            }
                        }
                        if (EpMsgBox.ShowQuestionYesNo("是否确认删除当前文件？"))
                        {
                            foreach (DataGridViewRow dr in this.dgvOtherFile.SelectedRows)
                            {
                                // Reads Value rather than EditedFormattedValue; the grid is
                                // read-only outside name editing, so both hold the stored Row_ID.
                                int rowId = Convert.ToInt32(dr.Cells["Row_ID"].Value);
                                var db = new DB_ZBGL_TBFileOtherNodes();
                                db.Delete("where Row_ID=" + rowId);
                            }
                            #region 删除正文
                            BSTool.DeleteZhengWenAndFinalFile(this.cfiletype, this.clientGuid);
                            #endregion
                            this.ShowOtherFile();
                        }

                    }
                    break;
            }
        }
        /// <summary>
        /// Resolves name under baseDir and returns the full path only if it stays inside; e.g. base
        /// C:\Work\Other with "g\..\..\x" resolves to C:\Work\x and gives null. The appended
        /// separator stops C:\Work\OtherX from matching, and invalid path characters also give
        /// null.
        /// </summary>
        private static string PathUnder(string baseDir, string name)
        {
            try
            {
                string basePath = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string full = Path.GetFullPath(Path.Combine(basePath, name));
                return full.StartsWith(basePath, StringComparison.OrdinalIgnoreCase) ? full : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void dgvOtherFile_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && this.dgvOtherFile.Columns[e.ColumnIndex].Name == "NodeName")
            {
                // The whole grid is unlocked, the NodeName column locked again, then only the
                // double-clicked cell unlocked, so just that one name can be edited.
                this.dgvOtherFile.ReadOnly = false;
                this.dgvOtherFile.Columns["NodeName"].ReadOnly = true;
                this.dgvOtherFile.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = false;
                // BeginEdit(true) selects the existing text; committing the edit raises
                // CellEndEdit, which saves the name.
                this.dgvOtherFile.BeginEdit(true);
            }
        }

        /// <summary>
        /// 鼠标移动样式
        /// </summary>
        private void dgvOtherFile_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Shows a hand cursor only over data cells of the two image columns, and the default
            // cursor elsewhere including their headers.
            this.Cursor = (this.dgvOtherFile.Columns["ViewFile"].Index == e.ColumnIndex || this.dgvOtherFile.Columns["DelFile"].Index == e.ColumnIndex) && e.RowIndex > -1 ? Cursors.Hand : Cursors.Default;
        }
    }
}
