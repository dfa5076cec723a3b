/*
 * A user control that lists, adds, renames, opens and deletes the extra bid-document materials
 * stored in ZBGL_TBFileOtherNodes for one client, scoped by clientGuid. InitOtherFileTemplate
 * seeds those rows from a template view the first time a client has none, and ShowOtherFile
 * rebinds the grid from the database after every change. The toolbar button, the context menu and
 * clicks on the grid's image cells all lead into add, view or delete handlers. Those handlers
 * share intRow_ID, which the last image-cell click or a context-menu delete sets. After each add
 * or delete, BSTool.DeleteZhengWenAndFinalFile is called with cfiletype and clientGuid, so both
 * should be set before the control is used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Alvorio.CtlSkin;
using AlvorioWinLib.Common;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Model;

namespace BrivoFen.UI.MIREVEX
{
    public partial class ucTBOtherNode : UserControl
    {
        /// <summary>
        /// Every query, insert and delete in this control filters on this value, so it must be set
        /// before ShowOtherFile or InitOtherFileTemplate runs.
        /// </summary>
        public string clientGuid = "";
        public string ClientGuid
        {
            get { return clientGuid; }
            set { clientGuid = value; }
        }

        /// <summary>
        /// Passed only to BSTool.DeleteZhengWenAndFinalFile after an add or a delete.
        /// </summary>
        public FileType cfiletype;
        public FileType cFileType
        {
            set { cfiletype = value; }
            get { return cfiletype; }
        }

        /// <summary>
        /// Holds the rows from the last ShowOtherFile query; the grid binds to a separate table
        /// built from it.
        /// </summary>
        System.Data.DataView dv; //投标文件其他材料
        /// <summary>
        /// Row_ID of the last row acted on, set by an image-cell click or by a context-menu delete;
        /// while still null, Convert.ToInt32 turns it into 0.
        /// </summary>
        public int? intRow_ID;//投标文件其他材料ID

        private System.Resources.ResourceManager resources_menubar = new System.Resources.ResourceManager(typeof(Resource.MenuBar));
        
    #region//初始化
        public ucTBOtherNode()
        {
            InitializeComponent();
            this.dgvOtherFile.SetDefaultStyle();
            // The toolbar add button gets its icon from the same resource set the grid images come
            // from.
            tsbtnAdd.Image = (System.Drawing.Image)resources_menubar.GetObject("Import");
        }
    #endregion

        //SQL字符串中的单引号转义
        private static string SqlText(string value)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal, e.g.
            // a'b becomes a''b; null is returned as null.
            return value == null ? value : value.Replace("'", "''");
        }

        public void ShowOtherFile()
        {
            // Reloads this client's rows and builds a new DataTable whose column names match the
            // grid columns' DataPropertyName values, so the designer bindings pick them up.
            DB_ZBGL_TBFileOtherNodes tbfile = new DB_ZBGL_TBFileOtherNodes();
            dv = tbfile.Select(" and ClientGuid='" + SqlText(clientGuid) + "' ");
            DataTable dt = new System.Data.DataTable();
            dt.Columns.Add("XuHao");
            dt.Columns.Add("NodeName");
            dt.Columns.Add("TemplateRowGuid");
            dt.Columns.Add("Row_ID");
            dt.Columns.Add("ViewFile", typeof(System.Drawing.Image));
            dt.Columns.Add("DelFile", typeof(System.Drawing.Image));
            System.Resources.ResourceManager rm_menubar = new System.Resources.ResourceManager(
                typeof(Resource.MenuBar));
            System.Drawing.Image del = (System.Drawing.Image)rm_menubar.GetObject("delete16");
            System.Drawing.Image doc = (System.Drawing.Image)rm_menubar.GetObject("word16");
            // XuHao is a display sequence starting at 1 in query order, not a stored value; the
            // same two Image objects are shared by every row.
            int intXuHao = 1;
            foreach (DataRowView drv in dv)
            {
                System.Data.DataRow dr = dt.NewRow();

                dr["XuHao"] = intXuHao++;
                dr["Row_ID"] = drv["Row_ID"].ToString();
                string name = drv["NodeName"].ToString();
                dr["NodeName"] = name;
                dr["TemplateRowGuid"] = drv["TemplateRowGuid"].ToString();
                dr["ViewFile"] = doc;
                dr["DelFile"] = del;
                dt.Rows.Add(dr);
            }
            this.dgvOtherFile.DataSource = dt;
            // Binding selects a row by default, so selection is cleared to avoid a stray
            // highlighted row.
            this.dgvOtherFile.ClearSelection();//清除行选择
        }

        public void InitOtherFileTemplate(System.Data.DataView dvTemp)
        {
            ZBGL_TBFileOtherNodes ofn = new ZBGL_TBFileOtherNodes();
            DB_ZBGL_TBFileOtherNodes TemplateOtherFileHelper = new DB_ZBGL_TBFileOtherNodes();        
            // Seeding happens only when the client has no rows at all, so a second call does
            // nothing.
            if (!TemplateOtherFileHelper.Exists(" and ClientGuid='" + SqlText(clientGuid) + "' "))
            {
                //只取DisplayType为10的节点下的子节点
                dvTemp.RowFilter = " DisplayType = '10' ";               
                // The first row with DisplayType 10 gives the parent catalog, and its children are
                // the rows whose FileCatalog begins with that value and a dot, e.g. 3 matches 3.1
                // and 3.2.1 but not 31; the caller's view keeps this second filter afterward.
                string FileCatalog = dvTemp[0]["FileCatalog"].ToString();
                dvTemp.RowFilter = " FileCatalog like '" + FileCatalog + ".%' ";            
                foreach (DataRowView drv in dvTemp)
                {
                    // One model object is reused for every row; each Add gets a new RowGuid, and
                    // Content falls back to WordContent when Content is not a byte array.
                    ofn.TemplateRowGuid = Convert.ToString(drv["RowGuid"]);
                    ofn.ClientGuid = clientGuid;
                    ofn.RowGuid = Guid.NewGuid().ToString();
                    ofn.NodeName = Convert.ToString(drv["NodeName"]);
                    ofn.Content = drv["Content"] as byte[];
                    if (ofn.Content == null) {
                        ofn.Content = drv["WordContent"] as byte[];
                    }
                    ofn.Content_ContentType = Convert.ToString(drv["WordContent_ContentType"]);
                    TemplateOtherFileHelper.Add(ofn);
                }
            }
        }

        //编辑节点名称然后保存
        private void dgvOtherFile_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
             // Runs when a name edit started by a double click ends; it saves the edited text
             // straight to the database by Row_ID without reloading the grid.
             ZBGL_TBFileOtherNodes ofn = new ZBGL_TBFileOtherNodes();
             DB_ZBGL_TBFileOtherNodes TemplateOtherFileHelper = new DB_ZBGL_TBFileOtherNodes();
            int rowIndex = e.RowIndex;
            int Row_ID = Convert.ToInt32(dgvOtherFile.Rows[rowIndex].Cells["Row_ID"].EditedFormattedValue);
            string NodeName = Convert.ToString(dgvOtherFile.Rows[rowIndex].Cells["NodeName"].EditedFormattedValue);
            TemplateOtherFileHelper.UpdateNodeNameByRow_ID(Row_ID, NodeName);
        }

        private void dgvOtherFile_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
             // Deletes the database row for the grid row being removed, matching both Row_ID and
             // this client.
             string Row_ID = Convert.ToString(e.Row.Cells["Row_ID"].EditedFormattedValue);
             DB_ZBGL_TBFileOtherNodes get = new DB_ZBGL_TBFileOtherNodes();
             get.Delete(" and Row_ID=" + Row_ID + " and ClientGuid='" + SqlText(clientGuid) + "' ");  
        }

        //增加节点
        private void AddItem_Click(object sender, EventArgs e)
        {
            // Inserts a node with an empty name and no content, then reloads so it shows up.
            ZBGL_TBFileOtherNodes ofn = new ZBGL_TBFileOtherNodes();
            DB_ZBGL_TBFileOtherNodes TemplateOtherFileHelper = new DB_ZBGL_TBFileOtherNodes();
                        ofn.ClientGuid = clientGuid;
                ofn.RowGuid = Guid.NewGuid().ToString();
                ofn.NodeName = "";
                TemplateOtherFileHelper.Add(ofn); 
            ShowOtherFile();
        }

        //添加文件加选中状态
        public void AddFile_Click(object sender, System.EventArgs e)
        {
            // Runs from the toolbar button and from the context menu; sender and e are not read,
            // so it can be called with nulls.
            ZBGL_TBFileOtherNodes ofn = new ZBGL_TBFileOtherNodes();
            DB_ZBGL_TBFileOtherNodes TemplateOtherFileHelper = new DB_ZBGL_TBFileOtherNodes();
                    ofn.ClientGuid = clientGuid;
                    ofn.RowGuid = Guid.NewGuid().ToString();
            openFileDialog1.FileName = "";
            // The dialog offers only .doc when the Word 2003 flag is set, otherwise .doc and
            // .docx.
            openFileDialog1.Filter = GlobalCache.Instance.IsWord03 ? "支持文件类型(*.doc)|*.doc;" : "支持文件类型(*.doc,*.docx)|*.doc;*.docx";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string strFilePath = openFileDialog1.FileName;
                string[] arrayFile = strFilePath.Split('\\', '/');
                string FileName = arrayFile[arrayFile.Length - 1];
                // The node name is the file name without folder or extension, passed through
                // ComFunction.ReplaceFileName, e.g. C:\x\Plan.docx becomes Plan (before that
                // call).
                string strNodeFileName = ComFunction.ReplaceFileName(FileName.Substring(0, FileName.LastIndexOf('.')));//投标文件其他材料节点名称
                //该文件是否包含特殊字符
                if (ReplaceZhunYiFileName(strNodeFileName) != strNodeFileName)
                {
                    MsgBox.ShowWarning("导入的文件名包含特殊字符，请修改文件名称！");
                    return;
                }

                // The name must not match any NodeName in ZBGL_TBFileNodes nor any in the cached
                // template table; the RowFilter stays set on the cached template's DefaultView
                // afterward.
                DBHelper dbhelp = new DBHelper();
                if (dbhelp.Exists("select * from ZBGL_TBFileNodes where NodeName = '" + strNodeFileName + "'"))
                {
                    MsgBox.ShowWarning("导入的文件名已经存在于投标组成设置里，请核对！");
                    return;
                }

                DataView dvFileNodes = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBTemplate_TBFileNode"].DefaultView;
                dvFileNodes.RowFilter = " NodeName = '" + strNodeFileName + "' ";
                if (dvFileNodes.Count>0)
                {
                    MsgBox.ShowWarning("导入的文件名已经存在于投标组成设置里，请核对！");
                    return;
                }
                
                // The check is >= 50, so a 50-character name is rejected as well.
                if (strNodeFileName.Length >= 50)
                {
                    MsgBox.ShowWarning("导入的文件名称长度不允许大于50,请修改文件名称！");
                    return;
                }
                //25兆文档控制
                FileInfo yourFileName = new FileInfo(strFilePath);
                // 26214400 is 25 × 1024 × 1024 bytes; a larger file or an empty one is refused.
                long filelength = yourFileName.Length;
                if (filelength > 26214400)
                {
                    MsgBox.ShowError("文件大于25兆，无法导入，请裁剪后再导入！");
                    return;
                }
                if (filelength == 0)
                {
                    MsgBox.ShowError("文件大小为0，无法导入，请填写内容后再导入！");
                    return;
                }
                // This test is on the full file name with its extension, while the next one is on
                // the name without the extension.
                if (FileName == "工程量清单")//导入失败
                {
                    MsgBox.ShowWarning("导入的文件名存在歧义,请修改文件名称！");
                    return;
                }
                else
                {
                    if (strNodeFileName == "工程量清单")//导入失败
                    {
                        MsgBox.ShowWarning("导入的文件名已经存在，请修改文件名称！");
                        return;
                    }
                    else
                    {
                        DBHelper helper = new DBHelper();
                        // A name already used by another node of this client is refused; if the
                        // count cannot be parsed, i stays 0 and the import goes ahead.
                        object o = helper.GetSingle("select count(1) from ZBGL_TBFileOtherNodes where ClientGuid='" + SqlText(clientGuid) + "' and NodeName='" + strNodeFileName + "'");
                        int i = 0;
                        int.TryParse(o.ToString(), out i);
                        if (i > 0)
                        {
                            MsgBox.ShowWarning("导入的文件名已经存在！");
                            return;
                        }

                        // An existing .bak file is deleted first so the first Move has a free
                        // target.
                        string  phyBakPath = strFilePath + "bak";
                        if (File.Exists(phyBakPath))
                        {
                            File.Delete(phyBakPath);
                        }
                        try
                        {
                            // Renaming the file away and back fails while another program holds it
                            // open, so the exception is taken to mean the document is still open
                            // and the import stops before reading it.
                            System.IO.File.Move(strFilePath, phyBakPath);//打开文件时无法修改写入
                            System.IO.File.Move(phyBakPath, strFilePath);
                        }
                        catch (System.Exception)
                        {
                            MsgBox.ShowInformation("您的文档好像还开着，请关闭后重试！");
                            return;
                        }

                        byte[] buffer = File.ReadAllBytes(strFilePath);
                        ofn.Content = buffer;
                        // The stored content type is the text after the last dot, e.g. Plan.docx
                        // gives docx.
                        ofn.Content_ContentType = FileName.Substring(FileName.LastIndexOf('.') + 1);
                        ofn.NodeName = strNodeFileName;
                        TemplateOtherFileHelper.Add(ofn);
                    }
                }

                //文件相关数据删除
                BSTool.DeleteZhengWenAndFinalFile(cfiletype, clientGuid);

                // Reached only after an insert, since every refusal above returns first; the
                // BSTool call before this message runs only in that case too.
                EpMsgBox.ShowInformation("文件新增成功！");
                ShowOtherFile(); 
            }

        }


        //删除选中已添加的材料
        private void DelItem_Click(object sender, EventArgs e)
        {
            DB_ZBGL_TBFileOtherNodes ofn = new DB_ZBGL_TBFileOtherNodes();
            // Works on intRow_ID from the last image-cell click. Convert.ToString of a byte array
            // gives its type name, so the empty check is true only when Content is null, which is
            // how template-seeded rows without a file are marked.
            ZBGL_TBFileOtherNodes model = ofn.GetModel(Convert.ToInt32(intRow_ID));
            //如果该内容为空则不允许删除
            if (string.IsNullOrEmpty(Convert.ToString(model.Content)))
            {
                MsgBox.ShowInformation("该节点为模板默认节点，不允许被删除！");
                return;
            }
            if (EpMsgBox.ShowQuestionYesNo("确认删除该文件？"))
            {
                DB_ZBGL_TBFileOtherNodes get = new DB_ZBGL_TBFileOtherNodes();
                // Unlike the other delete paths, this one does not call
                // BSTool.DeleteZhengWenAndFinalFile.
                get.Delete(" and Row_ID=" + intRow_ID);
                ShowOtherFile();
            }

        }

        //打开材料
        private void UpItem_Click(object sender, EventArgs e)
        {
            // Opens a viewer form given the table name and the row id as text.
            frmShowDoc frmGongCheng = new frmShowDoc();
            frmGongCheng.TableName = "ZBGL_TBFileOtherNodes";
            frmGongCheng.Row_ID = Convert.ToString(intRow_ID);
            frmGongCheng.Show();
        }
    #region //查看文件，删除文件
        /// <summary>
        /// Wired to CellContentClick, so it fires when the content of a cell is clicked; only the
        /// image columns on data rows are handled, and the clicked Row_ID is saved in intRow_ID
        /// first.
        /// </summary>
        public virtual void dgvOtherFile_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((dgvOtherFile.Columns[e.ColumnIndex] is DataGridViewLinkColumn || dgvOtherFile.Columns[e.ColumnIndex] is DataGridViewImageColumn) && e.RowIndex > -1)
            {
                intRow_ID = Convert.ToInt32(dgvOtherFile.Rows[e.RowIndex].Cells["Row_ID"].EditedFormattedValue);
                
                
                if (dgvOtherFile.Columns[e.ColumnIndex].Name == "ViewFile")
                {
                    DB_ZBGL_TBFileOtherNodes ofnget = new DB_ZBGL_TBFileOtherNodes();
                    ZBGL_TBFileOtherNodes ofn = ofnget.GetModel(Convert.ToInt32(intRow_ID));
                    DataView dv1 = ofnget.Select(" and Row_ID=" + intRow_ID);

                    // A copy under WorkDir\saveData\ZBGL_TBFileOtherNodes\<ClientGuid>\<NodeName>,
                    // if present, is preferred to the database bytes and also satisfies the
                    // empty-content check.
                    if (dv1.Count>0)
                    {
                        string phyCurPath1 = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\saveData";
                        string savePath = phyCurPath1 + "\\ZBGL_TBFileOtherNodes\\" + dv1[0]["ClientGuid"].ToString() + "\\" + dv1[0]["NodeName"].ToString();
                        if (File.Exists(savePath))
                        {
                            ofn.Content = File.ReadAllBytes(savePath);
                        }
                    }
                    //如果该内容为空则提示没有导入文件
                    if (string.IsNullOrEmpty(Convert.ToString(ofn.Content)))
                    {
                        MsgBox.ShowInformation("该节点没有导入文件！");
                        return;
                    }
                    // The file is written to the system temp folder as <NodeName>.<type>, with doc
                    // as the default type; the disk copy is copied over it, otherwise the bytes
                    // are written, and either step fails while that temp file is open.
                    try
                    {
                        if (string.IsNullOrEmpty(ofn.Content_ContentType))
                        {
                            ofn.Content_ContentType = "doc";
                        }
                        if (dv1.Count > 0)
                        {
                            string phyCurPath1 = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\saveData";
                            string savePath = phyCurPath1 + "\\ZBGL_TBFileOtherNodes\\" + dv1[0]["ClientGuid"].ToString() + "\\" + dv1[0]["NodeName"].ToString();
                            if (File.Exists(savePath))
                            {
                                File.Copy(savePath, FileOpi.GetSysTempDir() + "\\" + ofn.NodeName + "." + ofn.Content_ContentType, true);
                            }
                            else
                            {
                                File.WriteAllBytes(FileOpi.GetSysTempDir() + "\\" + ofn.NodeName + "." + ofn.Content_ContentType, ofn.Content);
                            }
                        }
                        else
                        {
                            File.WriteAllBytes(FileOpi.GetSysTempDir() + "\\" + ofn.NodeName + "." + ofn.Content_ContentType, ofn.Content);
                        }
                    }
                    catch (Exception ex)
                    {
                        GlobalCache.Instance.Log.Error("系统检测到此文件尚未关闭，无法打开，请关闭工具栏上的打开文档，再次尝试！", ex);
                        MsgBox.ShowError("系统检测到此文件尚未关闭，无法打开，请关闭工具栏上的打开文档，再次尝试：" + ex.Message);
                        return;
                    }
                    try
                    {
                        // Process.Start on a file path opens it with the program the system has
                        // registered for its extension, so a missing handler lands in the catch
                        // below.
                        System.Diagnostics.Process.Start(FileOpi.GetSysTempDir() + "\\" + ofn.NodeName + "." + ofn.Content_ContentType);
                    }
                    catch (Exception ex)
                    {
                        GlobalCache.Instance.Log.Error("本机没有软件能打开后缀名为（" + ofn.Content_ContentType + "）的软件，请安装对应的程序！", ex);
                        MsgBox.ShowError("本机没有软件能打开后缀名为（" + ofn.Content_ContentType + "）的软件，请安装对应的程序：" + ex.Message);
                        return;
                    }
                }
                else if (dgvOtherFile.Columns[e.ColumnIndex].Name == "DelFile")
                {
                    DB_ZBGL_TBFileOtherNodes get = new DB_ZBGL_TBFileOtherNodes();
                    // Same guard and confirmation as the menu delete, but it acts on the single
                    // clicked row and then calls the BSTool cleanup and reloads.
                    ZBGL_TBFileOtherNodes model = get.GetModel(Convert.ToInt32(intRow_ID));
                    //如果该内容为空则不允许删除
                    if (string.IsNullOrEmpty(Convert.ToString(model.Content)))
                    {
                        MsgBox.ShowInformation("该节点为模板默认节点，不允许被删除！");
                        return;
                    }
                    if (EpMsgBox.ShowQuestionYesNo("确认删除该文件？"))
                    {
                        DB_ZBGL_TBFileOtherNodes ofd = new DB_ZBGL_TBFileOtherNodes();
                        ofd.Delete(" and Row_ID=" + intRow_ID);

                        //文件相关数据删除
                        BSTool.DeleteZhengWenAndFinalFile(cfiletype, clientGuid);

                        ShowOtherFile();
                    }
                }
            }
        }
    #endregion

        //右键事件
        public void cmsAddNode_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Menu items are told apart by their Text, so renaming an item in the designer without
            // updating these cases stops it from doing anything.
            cmsAddNode.Visible = false;
            dgvOtherFile.Enabled = false;
            dgvOtherFile.Enabled = true;
            switch (e.ClickedItem.Text)
            {
                case "新增材料":
                    cmsAddNode.Hide();
                    AddFile_Click(null, null);
                    break;
                case "删除选中材料":
                    if (dgvOtherFile.SelectedRows.Count == 0)
                    {
                        EpMsgBox.ShowError("请选择删除项");
                        break;
                    }
                    // The template-default check is made on every selected row. Once the
                    // user confirms, every selected row is deleted.
                    intRow_ID = Convert.ToInt32(dgvOtherFile.SelectedRows[0].Cells["Row_ID"].EditedFormattedValue);
                    // intRow_ID is set to the first selected row, but both loops read the Row_ID
                    // of every selected row.
                    DB_ZBGL_TBFileOtherNodes ofn = new DB_ZBGL_TBFileOtherNodes();
                    foreach (DataGridViewRow selRow in dgvOtherFile.SelectedRows)
                    {
                        ZBGL_TBFileOtherNodes model = ofn.GetModel(Convert.ToInt32(selRow.Cells["Row_ID"].EditedFormattedValue));
                        //如果该内容为空则不允许删除
                        if (string.IsNullOrEmpty(Convert.ToString(model.Content)))
                        {
                            MsgBox.ShowInformation("该节点为模板默认节点，不允许被删除！");
                            // Returning here leaves the generated files untouched.
                            return;
                        }
                    }
                    if (EpMsgBox.ShowQuestionYesNo("确认删除该文件？"))
                    {
                        // Deletion reads Cells.Value while the check above read
                        // EditedFormattedValue; both come from the same hidden Row_ID column.
                        foreach (DataGridViewRow item in dgvOtherFile.SelectedRows)
                        {
                            int delItem = Convert.ToInt32(item.Cells["Row_ID"].Value);
                            DB_ZBGL_TBFileOtherNodes ofd = new DB_ZBGL_TBFileOtherNodes();
                            ofd.Delete(" and Row_ID=" + delItem);
                        }
                        //文件相关数据删除
                        BSTool.DeleteZhengWenAndFinalFile(cfiletype, clientGuid);
                        ShowOtherFile();
                    }
                    break;
                default:
                    break;
            }
        }

        //双击编辑节点名称
        private void dgvOtherFile_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only NodeName cells on data rows become editable: the grid is unlocked, the column
            // is locked again, and just the clicked cell is opened; BeginEdit(true) selects its
            // text, and the save happens in the end-edit handler.
            if (e.RowIndex > -1 && dgvOtherFile.Columns[e.ColumnIndex].Name == "NodeName")
            {
                dgvOtherFile.ReadOnly = false;
                dgvOtherFile.Columns["NodeName"].ReadOnly = true;
                dgvOtherFile.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = false;
                dgvOtherFile.BeginEdit(true);
            }
        }

        /// <summary>
        /// Shows a hand cursor over the view and delete image cells on data rows, and the default
        /// cursor elsewhere.
        /// </summary>
        private void dgvOtherFile_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            if ((dgvOtherFile.Columns["DelFile"].Index == e.ColumnIndex 
                || dgvOtherFile.Columns["ViewFile"].Index == e.ColumnIndex) 
                && e.RowIndex > -1)
                this.Cursor = Cursors.Hand;
            else
                this.Cursor = Cursors.Default;
        }

        //替换文件名中的 & < > ' "
        public string ReplaceZhunYiFileName(string ret)
        {
            // The result differs from the input exactly when the name holds one of & < > ' ", e.g.
            // A&B becomes A&amp;B, and AddFile_Click uses that difference to refuse such names.
            if (ret == null)
                return ret;

            ret = ret.Replace("&", "&amp;");
            ret = ret.Replace("<", "&lt;");
            ret = ret.Replace(">", "&gt;");
            ret = ret.Replace("'", "&apos;");
            ret = ret.Replace("\"", "&quot;");
            return ret;
        }

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Public, so outer code can reach the grid and its context menu directly.
        /// </summary>
        public Alvorio.CtlSkin.EpDataGridView dgvOtherFile;
        protected System.Windows.Forms.OpenFileDialog openFileDialog1;
        public System.Windows.Forms.ContextMenuStrip cmsAddNode;
        private System.Windows.Forms.ToolStripMenuItem 新增材料ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除选中材料ToolStripMenuItem;
        private System.Windows.Forms.ToolStrip tsXXPS;
        private System.Windows.Forms.ToolStripButton tsbtnAdd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;

        /// <summary>
        /// The container holds the context menu, which was created with this.components, so it is
        /// disposed here too.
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
        /// Besides the layout, this wires the events: CellContentClick runs dgvOtherFile_CellClick,
        /// the toolbar button runs AddFile_Click, and menu clicks go through
        /// cmsAddNode_ItemClicked; columns bind by DataPropertyName to the names ShowOtherFile
        /// creates.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.cmsAddNode = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新增材料ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除选中材料ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.tsXXPS = new System.Windows.Forms.ToolStrip();
            this.tsbtnAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.dgvOtherFile = new Alvorio.CtlSkin.EpDataGridView();
            this.XuHao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NodeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ViewFile = new System.Windows.Forms.DataGridViewImageColumn();
            this.DelFile = new System.Windows.Forms.DataGridViewImageColumn();
            this.TemplateRowGuid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Row_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmsAddNode.SuspendLayout();
            this.tsXXPS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOtherFile)).BeginInit();
            this.SuspendLayout();
            // 
            // cmsAddNode
            // 
            this.cmsAddNode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新增材料ToolStripMenuItem,
            this.删除选中材料ToolStripMenuItem});
            this.cmsAddNode.Name = "cmsAddNode";
            this.cmsAddNode.Size = new System.Drawing.Size(149, 48);
            this.cmsAddNode.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmsAddNode_ItemClicked);
            // 
            // 新增材料ToolStripMenuItem
            // 
            this.新增材料ToolStripMenuItem.Name = "新增材料ToolStripMenuItem";
            this.新增材料ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.新增材料ToolStripMenuItem.Text = "新增材料";
            // 
            // 删除选中材料ToolStripMenuItem
            // 
            this.删除选中材料ToolStripMenuItem.Name = "删除选中材料ToolStripMenuItem";
            this.删除选中材料ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.删除选中材料ToolStripMenuItem.Text = "删除选中材料";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.RestoreDirectory = true;
            // 
            // tsXXPS
            // 
            this.tsXXPS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tsXXPS.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsXXPS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnAdd,
            this.toolStripSeparator3,
            this.toolStripLabel1});
            this.tsXXPS.Location = new System.Drawing.Point(0, 0);
            this.tsXXPS.Name = "tsXXPS";
            this.tsXXPS.Padding = new System.Windows.Forms.Padding(2);
            this.tsXXPS.Size = new System.Drawing.Size(812, 28);
            this.tsXXPS.TabIndex = 29;
            this.tsXXPS.Text = "toolStrip2";
            // 
            // tsbtnAdd
            // 
            this.tsbtnAdd.ForeColor = System.Drawing.Color.Black;
            this.tsbtnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnAdd.Name = "tsbtnAdd";
            this.tsbtnAdd.Size = new System.Drawing.Size(192, 21);
            this.tsbtnAdd.Text = "投标所需其他材料（点击可新增）";
            this.tsbtnAdd.Click += new System.EventHandler(this.AddFile_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 24);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.ForeColor = System.Drawing.Color.Red;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(560, 21);
            this.toolStripLabel1.Text = "提示：新增时会弹出要求导入文件对话框，请导入对应的文档。";
            // 
            // dgvOtherFile
            // 
            this.dgvOtherFile.AllowUserToAddRows = false;
            this.dgvOtherFile.AllowUserToDeleteRows = false;
            this.dgvOtherFile.AllowUserToResizeColumns = false;
            this.dgvOtherFile.AllowUserToResizeRows = false;
            this.dgvOtherFile.AlternatingCellBackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.AliceBlue;
            this.dgvOtherFile.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvOtherFile.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvOtherFile.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvOtherFile.ColumnFont = null;
            this.dgvOtherFile.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(138)))), ((int)(((byte)(153)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvOtherFile.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvOtherFile.ColumnHeadersHeight = 28;
            this.dgvOtherFile.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvOtherFile.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.XuHao,
            this.NodeName,
            this.ViewFile,
            this.DelFile,
            this.TemplateRowGuid,
            this.Row_ID});
            this.dgvOtherFile.ColumnSelectForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvOtherFile.ContextMenuStrip = this.cmsAddNode;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(188)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvOtherFile.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvOtherFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvOtherFile.EnableHeadersVisualStyles = false;
            this.dgvOtherFile.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dgvOtherFile.HeadFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvOtherFile.HeadForeColor = System.Drawing.Color.White;
            this.dgvOtherFile.HeadSelectForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvOtherFile.Location = new System.Drawing.Point(0, 28);
            this.dgvOtherFile.Name = "dgvOtherFile";
            this.dgvOtherFile.ReadOnly = true;
            this.dgvOtherFile.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvOtherFile.RowHeadersVisible = false;
            this.dgvOtherFile.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvOtherFile.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvOtherFile.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
            this.dgvOtherFile.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.InfoText;
            this.dgvOtherFile.RowTemplate.Height = 23;
            this.dgvOtherFile.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOtherFile.Size = new System.Drawing.Size(812, 318);
            this.dgvOtherFile.TabIndex = 30;
            this.dgvOtherFile.TitleBack = null;
            this.dgvOtherFile.TitleBackColorBegin = System.Drawing.Color.White;
            this.dgvOtherFile.TitleBackColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));

            this.dgvOtherFile.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOtherFile_CellClick);
            this.dgvOtherFile.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOtherFile_CellDoubleClick);
            this.dgvOtherFile.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOtherFile_CellEndEdit);
            this.dgvOtherFile.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvOtherFile_CellMouseMove);

            // 
            // XuHao
            // 
            this.XuHao.DataPropertyName = "XuHao";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.XuHao.DefaultCellStyle = dataGridViewCellStyle5;
            this.XuHao.HeaderText = "序号";
            this.XuHao.Name = "XuHao";
            this.XuHao.ReadOnly = true;
            this.XuHao.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.XuHao.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.XuHao.Width = 70;
            // 
            // NodeName
            // 
            this.NodeName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NodeName.DataPropertyName = "NodeName";
            this.NodeName.HeaderText = "材料名称";
            this.NodeName.Name = "NodeName";
            this.NodeName.ReadOnly = true;
            this.NodeName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.NodeName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ViewFile
            // 
            this.ViewFile.DataPropertyName = "ViewFile";
            this.ViewFile.HeaderText = "查看文件";
            this.ViewFile.Name = "ViewFile";
            this.ViewFile.ReadOnly = true;
            this.ViewFile.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ViewFile.Width = 70;
            // 
            // DelFile
            // 
            this.DelFile.DataPropertyName = "DelFile";
            this.DelFile.HeaderText = "删除文件";
            this.DelFile.Name = "DelFile";
            this.DelFile.ReadOnly = true;
            this.DelFile.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DelFile.Width = 70;
            // 
            // TemplateRowGuid
            // 
            this.TemplateRowGuid.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.TemplateRowGuid.DataPropertyName = "TemplateRowGuid";
            this.TemplateRowGuid.HeaderText = "TemplateRowGuid";
            this.TemplateRowGuid.Name = "TemplateRowGuid";
            this.TemplateRowGuid.ReadOnly = true;
            this.TemplateRowGuid.Visible = false;
            // 
            // Row_ID
            // 
            this.Row_ID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Row_ID.DataPropertyName = "Row_ID";
            this.Row_ID.HeaderText = "Row_ID";
            this.Row_ID.Name = "Row_ID";
            this.Row_ID.ReadOnly = true;
            this.Row_ID.Visible = false;
            // 
            // ucTBOtherNode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.dgvOtherFile);
            this.Controls.Add(this.tsXXPS);
            this.Name = "ucTBOtherNode";
            this.Size = new System.Drawing.Size(812, 346);
            this.cmsAddNode.ResumeLayout(false);
            this.tsXXPS.ResumeLayout(false);
            this.tsXXPS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOtherFile)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.Windows.Forms.DataGridViewTextBoxColumn XuHao;
        private System.Windows.Forms.DataGridViewTextBoxColumn NodeName;
        private System.Windows.Forms.DataGridViewImageColumn ViewFile;
        private System.Windows.Forms.DataGridViewImageColumn DelFile;
        /// <summary>
        /// TemplateRowGuid and Row_ID are hidden columns; handlers read Row_ID from them to find
        /// the database row.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn TemplateRowGuid;
        private System.Windows.Forms.DataGridViewTextBoxColumn Row_ID;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        #endregion
    }
}
