/*
 * Adds or edits one goods list record in the DB_ZHGL_5_HWQD2jQD table through a dialog of text
 * boxes. The caller sets ID before the form loads. On Load, InitForm either reads the record with
 * that key into the boxes or, when ID is empty, proposes the next number as max(HWQD2jQD_ID)+1.
 * Saving runs CheckInput, then CreateNew or EditRecord on the shared oRow, then deletes two kinds
 * of stored attachments by ClientType and raises OnRefreshEvent. New mode clears the boxes and
 * proposes another number after each insert, while edit mode closes with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AlvorioWinLib.Common;
using Alvorio.CtlSkin;
using Alvorio.Data;
using BrivoFen.Bizlogic.Component;


namespace BrivoFen.UI.HWQD
{
    /// <summary>
    /// 货物清单修改
    /// </summary>
    public class frmHWQingDan2j_Add : BaseForm
    {
        /// <summary>
        /// Key of the record to edit; an empty string selects new mode. It is read on Load and on
        /// every save, so it must be set before the form is shown.
        /// </summary>
        public string ID = "";
        /// <summary>
        /// Raised after each save attempt, including one whose exception was caught and shown, so
        /// listeners can reload their grids.
        /// </summary>
        public event System.EventHandler OnRefreshEvent;
        /// <summary>
        /// Row shared by InitForm and EditRecord: edit mode loads it here and EditRecord writes
        /// back into it, so EditRecord needs InitForm to have run first. CreateNew replaces it with
        /// a fresh row and sets it to null after inserting.
        /// </summary>
        CommonDataRow oRow;

        private System.ComponentModel.IContainer components;
        protected EpButton ebtnCancel;
        protected EpButton ebtnAdd;
        protected Panel panel2;
        protected Label label5;
        protected Label label4;
        protected Label label3;
        protected Label label2;
        protected Label label1;
        protected TextBox txtBeiZhu;
        protected TextBox txtGuiGe;
        protected TextBox txtCount;
        protected TextBox txtDanWei;
        protected TextBox txtBookMarkName;
        protected TextBox txtQDNO;
        protected Label label6;
        protected TextBox txtID;
        protected Label label7;
        protected TextBox txtYSzj;
        protected Label label11;
        protected TextBox txtChanDi;
        protected Label label10;
        private Label label12;
        private Label label19;
        private Label label13;

        public frmHWQingDan2j_Add()
        {
            // This is a static Control property, so turning off the cross-thread check affects
            // every control in the process, not only this form.
            CheckForIllegalCrossThreadCalls = false;
			
            InitializeComponent();
        }

        //窗体初始化
        protected virtual void InitForm()
        {
            //表明是修改
            if (!string.IsNullOrEmpty(ID))
            {
                //判断ID是否为空，不空的话则为修改的打开
                oRow = new DBHelper().GetCommonDataRow(DataTableNames.DB_ZHGL_5_HWQD2jQD);
                // The key is set before Init so that the values read below belong to the record
                // with this ID.
                oRow.R_KeyField.FieldValue = ID;
                oRow.Init();

                this.txtID.Text = oRow[DB_ZHGL_5_HWQD2jQD_Header.HWQD2jQD_ID].ToString();                     //编号                                             
                this.txtBookMarkName.Text = oRow[DB_ZHGL_5_HWQD2jQD_Header.HWQD2jQD_BookMarkName].ToString(); //书签名称
                this.txtDanWei.Text = oRow[DB_ZHGL_5_HWQD2jQD_Header.HWQD2jQD_DanWei].ToString();             //单位                                             
                this.txtCount.Text = oRow[DB_ZHGL_5_HWQD2jQD_Header.HWQD2jQD_Count].ToString();               //数量                                       
                this.txtGuiGe.Text = oRow[DB_ZHGL_5_HWQD2jQD_Header.HWQD2jQD_GuiGe].ToString();               //规格                                             
                this.txtChanDi.Text = oRow[DB_ZHGL_5_HWQD2jQD_Header.HWQD2jQD_ChanDi].ToString();             //产地                                             
                this.txtYSzj.Text = oRow[DB_ZHGL_5_HWQD2jQD_Header.HWQD2jQD_YSzj].ToString();                 //预算总价                                       
                this.txtQDNO.Text = oRow[DB_ZHGL_5_HWQD2jQD_Header.HWQD2jQD_NO].ToString();                   //清单序号                                         
                this.txtBeiZhu.Text = oRow[DB_ZHGL_5_HWQD2jQD_Header.HWQD2jQD_BeiZhu].ToString();             //备注  

                this.Text = "修改货物清单";
            }
            else//表明是新建
            {
                //编码从1开始，采购清单根据这个排序
                object o = new DBHelper().GetSingle("select max(HWQD2jQD_ID) from [" + DataTableNames.DB_ZHGL_5_HWQD2jQD + "] ");
                // Example: if the largest stored ID is 7, the box shows 8. If the query returns
                // null or text that does not parse as an int, number stays 0 and the proposed ID
                // is 1.
                int number = 0;
                if (o != null)
                {
                    int.TryParse(o.ToString(), out number);
                }
                number++;
                txtID.Text = number.ToString();

                txtQDNO.Focus();
            }
        }

        //新增货物清单
        protected void CreateNew()
        {
            try
            {
               // A new empty row is taken each time, so one insert never reuses the row of an
               // earlier one.
               oRow = new DBHelper().GetCommonDataRow(DataTableNames.DB_ZHGL_5_HWQD2jQD);

                oRow[DB_ZHGL_5_HWQD2jQD_Header.HWQD2jQD_ID] = this.txtID.Text;                          //编号
                oRow[DB_ZHGL_5_HWQD2jQD_Header.HWQD2jQD_BookMarkName] = this.txtBookMarkName.Text;      //书签名称
                // CID, ParentCID and Sid are always written as empty strings; EditRecord does the
                // same, so editing also clears any earlier values of these columns.
                oRow[DB_ZHGL_5_HWQD2jQD_Header.HWQD2jQD_CID] = "";                                      //CID
                oRow[DB_ZHGL_5_HWQD2jQD_Header.HWQD2jQD_ParentCID] = "";                                //ParentCID
                oRow[DB_ZHGL_5_HWQD2jQD_Header.HWQD2jQD_DanWei] = this.txtDanWei.Text;                  //单位
                oRow[DB_ZHGL_5_HWQD2jQD_Header.HWQD2jQD_Count] = this.txtCount.Text;                    //数量
                oRow[DB_ZHGL_5_HWQD2jQD_Header.HWQD2jQD_GuiGe] = this.txtGuiGe.Text;                    //规格
                oRow[DB_ZHGL_5_HWQD2jQD_Header.HWQD2jQD_ChanDi] = this.txtChanDi.Text;                  //产地
                oRow[DB_ZHGL_5_HWQD2jQD_Header.HWQD2jQD_YSzj] = this.txtYSzj.Text;                      //预算总价
                oRow[DB_ZHGL_5_HWQD2jQD_Header.HWQD2jQD_NO] = this.txtQDNO.Text;                        //清单序号
                oRow[DB_ZHGL_5_HWQD2jQD_Header.HWQD2jQD_Sid] = "";                                      //sid
                oRow[DB_ZHGL_5_HWQD2jQD_Header.HWQD2jQD_BeiZhu] = this.txtBeiZhu.Text;                  //备注
                // Stamps the row with the base form's ClientGuid.
                oRow[DB_ZHGL_5_HWQD2jQD_Header.SYS_GUID] = this.ClientGuid;
                oRow.Insert();

                MsgBox.ShowInformation("新增成功!");

                // Each TextBox directly inside panel2 is emptied, which includes txtID; it is
                // refilled below so the form is ready for the next new record.
                oRow = null;
                foreach (Control control in panel2.Controls)
                {
                    if (control is TextBox)
                    {
                        ((TextBox)control).Text = "";
                    }
                }

                // Same next-number rule as InitForm, run again so the proposed ID follows the
                // record just inserted.
                object o = new DBHelper().GetSingle("select max(HWQD2jQD_ID) from [" + DataTableNames.DB_ZHGL_5_HWQD2jQD + "] ");
                int number = 0;
                if (o != null)
                {
                    int.TryParse(o.ToString(), out number);
                }
                number++;
                txtID.Text = number.ToString();
            }
            catch (Exception ex)
            {
                // Failures are reported and logged here and not rethrown, so the caller in
                // ebtnAdd_Click goes on with its deletions and refresh.
                MsgBox.ShowInformation("保存操作出现异常:" + ex.Message);
                GlobalCache.Instance.Log.Error("增加预算造价出现异常", ex);
            }
        }

        //编辑货物清单
        protected void EditRecord()
        {
            try
            {
                // Writes every box back into the row loaded by InitForm. The ID box is editable,
                // so the stored ID can change here.
                oRow[DB_ZHGL_5_HWQD2jQD_Header.HWQD2jQD_ID] = this.txtID.Text;                          //编号
                oRow[DB_ZHGL_5_HWQD2jQD_Header.HWQD2jQD_BookMarkName] = this.txtBookMarkName.Text;      //书签名称
                oRow[DB_ZHGL_5_HWQD2jQD_Header.HWQD2jQD_CID] = "";                                      //CID
                oRow[DB_ZHGL_5_HWQD2jQD_Header.HWQD2jQD_ParentCID] = "";                                //ParentCID
                oRow[DB_ZHGL_5_HWQD2jQD_Header.HWQD2jQD_DanWei] = this.txtDanWei.Text;                  //单位
                oRow[DB_ZHGL_5_HWQD2jQD_Header.HWQD2jQD_Count] = this.txtCount.Text;                    //数量
                oRow[DB_ZHGL_5_HWQD2jQD_Header.HWQD2jQD_GuiGe] = this.txtGuiGe.Text;                    //规格
                oRow[DB_ZHGL_5_HWQD2jQD_Header.HWQD2jQD_ChanDi] = this.txtChanDi.Text;                  //产地
                oRow[DB_ZHGL_5_HWQD2jQD_Header.HWQD2jQD_YSzj] = this.txtYSzj.Text;                      //预算总价
                oRow[DB_ZHGL_5_HWQD2jQD_Header.HWQD2jQD_NO] = this.txtQDNO.Text;                        //清单序号
                oRow[DB_ZHGL_5_HWQD2jQD_Header.HWQD2jQD_Sid] = "";                                      //sid
                oRow[DB_ZHGL_5_HWQD2jQD_Header.HWQD2jQD_BeiZhu] = this.txtBeiZhu.Text;                  //备注
                oRow[DB_ZHGL_5_HWQD2jQD_Header.SYS_GUID] = this.ClientGuid;
                oRow.Update();


                MsgBox.ShowInformation("新增成功!");
                // Setting DialogResult closes a modal form after an edit; CreateNew does not set
                // it, so new mode stays open.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MsgBox.ShowInformation("保存操作出现异常:" + ex.Message);
                GlobalCache.Instance.Log.Error("增加预算造价出现异常", ex);
            }
        }

        protected virtual void ebtnAdd_Click(object sender, EventArgs e)
        {
            // Nothing is written when a required box is empty or the count is not a number.
            if (!CheckInput())
            {
                return;
            }

            // The mode is chosen from ID, the same test InitForm uses, so the same form both loads
            // and saves in one mode.
            if (string.IsNullOrEmpty(ID))
            {
                CreateNew();
            }
            else
            {
                EditRecord();
            }

            //删除清单和招标正文
            new BrivoFen.Bizlogic.AccessDAL.DB_ZHGL_AttachInfo_YeWu().Delete("ClientType='" + GlobalParams.SF_招标正文 + "'");
            new BrivoFen.Bizlogic.AccessDAL.DB_ZHGL_AttachInfo_YeWu().Delete("ClientType='" + GlobalParams.SF_清单文件PDF + "'");


            //刷新表格
            if (OnRefreshEvent != null)
            {
                OnRefreshEvent(this, EventArgs.Empty);
            }
        }

        //检查输入数据
        protected bool CheckInput()
        {
            // ID, bookmark name and count are the only required boxes; they match the three red
            // asterisks placed beside them in InitializeComponent.
            if (string.IsNullOrEmpty(txtID.Text))
            {
                MsgBox.ShowInformation("请输入编号！");
                this.txtID.Focus();
                return false;
            }

            if (string.IsNullOrEmpty(txtBookMarkName.Text))
            {
                MsgBox.ShowInformation("请输入书签名称！");
                this.txtBookMarkName.Focus();
                return false;
            }

            if (string.IsNullOrEmpty(txtCount.Text))
            {
                MsgBox.ShowInformation("请输入数量！");
                this.txtCount.Focus();
                return false;
            }
            else
            {
                try
                {
                    Convert.ToDouble(this.txtCount.Text.ToString());
                }
                catch
                {
                    MsgBox.ShowInformation("数值格式不正确，请重新输入！");
                    this.txtCount.Focus();
                    return false;
                }
            }

            return true;
        }

        private void ebtnCancel_Click(object sender, EventArgs e)
        {
            // The button also carries DialogResult.Cancel and is the form's CancelButton, so Esc
            // closes the form as well.
            this.Close();
        }

        private void frmHWQingDan2j_Add_Load(object sender, EventArgs e)
        {
            // InitForm runs here and not in the constructor, so an ID set after construction but
            // before showing the form is seen.
            InitForm();
        }

        /// <summary>
        /// Disposes the container that owns the two EpButtons before the base form's own cleanup.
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
        /// Lays out the controls inside panel2, which fills the base form's pnlMain. It makes
        /// ebtnAdd the AcceptButton, so Enter triggers saving, and it hooks Load, which drives
        /// InitForm.
        /// </summary>
        protected void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ebtnCancel = new EpButton(this.components);
            this.ebtnAdd = new EpButton(this.components);
            this.panel2 = new Panel();
            this.label13 = new Label();
            this.label12 = new Label();
            this.label19 = new Label();
            this.txtYSzj = new TextBox();
            this.label11 = new Label();
            this.txtChanDi = new TextBox();
            this.label10 = new Label();
            this.txtID = new TextBox();
            this.label7 = new Label();
            this.txtQDNO = new TextBox();
            this.label6 = new Label();
            this.txtBeiZhu = new TextBox();
            this.txtGuiGe = new TextBox();
            this.txtCount = new TextBox();
            this.txtDanWei = new TextBox();
            this.txtBookMarkName = new TextBox();
            this.label5 = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.pnlMain.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.panel2);
            this.pnlMain.Size = new Size(467, 338);
            // 
            // ebtnCancel
            // 
            this.ebtnCancel.BackColor = Color.FromArgb(102, 149, 223);
            this.ebtnCancel.BaseColor = Color.FromArgb(102, 149, 223);
            this.ebtnCancel.BorderColor = Color.Transparent;
            this.ebtnCancel.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.ebtnCancel.DialogResult = DialogResult.Cancel;
            this.ebtnCancel.DownBack = null;
            this.ebtnCancel.DownBaseColor = Color.FromArgb(240, 153, 75);
            this.ebtnCancel.FadeGlow = false;
            this.ebtnCancel.FlatStyle = FlatStyle.Flat;
            this.ebtnCancel.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.ebtnCancel.ForeColor = Color.White;
            this.ebtnCancel.IsDrawBorder = false;
            this.ebtnCancel.IsDrawGlass = false;
            this.ebtnCancel.Location = new Point(253, 300);
            this.ebtnCancel.MouseBack = null;
            this.ebtnCancel.MouseBaseColor = Color.FromArgb(102, 149, 223);
            this.ebtnCancel.Name = "ebtnCancel";
            this.ebtnCancel.NormlBack = null;
            this.ebtnCancel.Radius = 4;
            this.ebtnCancel.Size = new Size(75, 23);
            this.ebtnCancel.TabIndex = 13;
            this.ebtnCancel.Text = "取消";
            this.ebtnCancel.UseVisualStyleBackColor = true;
            this.ebtnCancel.Click += new System.EventHandler(this.ebtnCancel_Click);
            // 
            // ebtnAdd
            // 
            this.ebtnAdd.BackColor = Color.FromArgb(102, 149, 223);
            this.ebtnAdd.BaseColor = Color.FromArgb(102, 149, 223);
            this.ebtnAdd.BorderColor = Color.Transparent;
            this.ebtnAdd.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.ebtnAdd.DownBack = null;
            this.ebtnAdd.DownBaseColor = Color.FromArgb(240, 153, 75);
            this.ebtnAdd.FadeGlow = false;
            this.ebtnAdd.FlatStyle = FlatStyle.Flat;
            this.ebtnAdd.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.ebtnAdd.ForeColor = Color.White;
            this.ebtnAdd.IsDrawBorder = false;
            this.ebtnAdd.IsDrawGlass = false;
            this.ebtnAdd.Location = new Point(147, 300);
            this.ebtnAdd.MouseBack = null;
            this.ebtnAdd.MouseBaseColor = Color.FromArgb(102, 149, 223);
            this.ebtnAdd.Name = "ebtnAdd";
            this.ebtnAdd.NormlBack = null;
            this.ebtnAdd.Radius = 4;
            this.ebtnAdd.Size = new Size(75, 23);
            this.ebtnAdd.TabIndex = 12;
            this.ebtnAdd.Text = "保存";
            this.ebtnAdd.UseVisualStyleBackColor = true;
            this.ebtnAdd.Click += new System.EventHandler(this.ebtnAdd_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label13);
            this.panel2.Controls.Add(this.label12);
            this.panel2.Controls.Add(this.label19);
            this.panel2.Controls.Add(this.txtYSzj);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.txtChanDi);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.txtID);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.txtQDNO);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.ebtnCancel);
            this.panel2.Controls.Add(this.txtBeiZhu);
            this.panel2.Controls.Add(this.ebtnAdd);
            this.panel2.Controls.Add(this.txtGuiGe);
            this.panel2.Controls.Add(this.txtCount);
            this.panel2.Controls.Add(this.txtDanWei);
            this.panel2.Controls.Add(this.txtBookMarkName);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(467, 338);
            this.panel2.TabIndex = 1;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = Color.Red;
            this.label13.Location = new Point(159, 82);
            this.label13.Name = "label13";
            this.label13.Size = new Size(11, 12);
            this.label13.TabIndex = 3;
            this.label13.Text = "*";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = Color.Red;
            this.label12.Location = new Point(445, 48);
            this.label12.Name = "label12";
            this.label12.Size = new Size(11, 12);
            this.label12.TabIndex = 26;
            this.label12.Text = "*";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = Color.Red;
            this.label19.Location = new Point(226, 15);
            this.label19.Name = "label19";
            this.label19.Size = new Size(11, 12);
            this.label19.TabIndex = 25;
            this.label19.Text = "*";
            // 
            // txtYSzj
            // 
            this.txtYSzj.Location = new Point(367, 78);
            this.txtYSzj.Name = "txtYSzj";
            this.txtYSzj.Size = new Size(78, 21);
            this.txtYSzj.TabIndex = 8;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = Color.Black;
            this.label11.Location = new Point(308, 81);
            this.label11.Name = "label11";
            this.label11.Size = new Size(53, 12);
            this.label11.TabIndex = 24;
            this.label11.Text = "预算总价:";
            // 
            // txtChanDi
            // 
            this.txtChanDi.Location = new Point(79, 185);
            this.txtChanDi.Name = "txtChanDi";
            this.txtChanDi.Size = new Size(366, 21);
            this.txtChanDi.TabIndex = 10;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = Color.Black;
            this.label10.Location = new Point(45, 190);
            this.label10.Name = "label10";
            this.label10.Size = new Size(29, 12);
            this.label10.TabIndex = 22;
            this.label10.Text = "产地:";
            // 
            // txtID
            // 
            this.txtID.Location = new Point(79, 11);
            this.txtID.Name = "txtID";
            this.txtID.Size = new Size(144, 21);
            this.txtID.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = Color.Black;
            this.label7.Location = new Point(45, 15);
            this.label7.Name = "label7";
            this.label7.Size = new Size(29, 12);
            this.label7.TabIndex = 16;
            this.label7.Text = "编号:";
            // 
            // txtQDNO
            // 
            this.txtQDNO.Location = new Point(301, 11);
            this.txtQDNO.Name = "txtQDNO";
            this.txtQDNO.Size = new Size(144, 21);
            this.txtQDNO.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = Color.Black;
            this.label6.Location = new Point(239, 15);
            this.label6.Name = "label6";
            this.label6.Size = new Size(53, 12);
            this.label6.TabIndex = 8;
            this.label6.Text = "清单序号:";
            // 
            // txtBeiZhu
            // 
            this.txtBeiZhu.Location = new Point(79, 217);
            this.txtBeiZhu.Multiline = true;
            this.txtBeiZhu.Name = "txtBeiZhu";
            this.txtBeiZhu.ScrollBars = ScrollBars.Vertical;
            this.txtBeiZhu.Size = new Size(366, 71);
            this.txtBeiZhu.TabIndex = 11;
            // 
            // txtGuiGe
            // 
            this.txtGuiGe.Location = new Point(79, 110);
            this.txtGuiGe.Multiline = true;
            this.txtGuiGe.Name = "txtGuiGe";
            this.txtGuiGe.ScrollBars = ScrollBars.Vertical;
            this.txtGuiGe.Size = new Size(366, 64);
            this.txtGuiGe.TabIndex = 9;
            // 
            // txtCount
            // 
            this.txtCount.Location = new Point(79, 78);
            this.txtCount.Name = "txtCount";
            this.txtCount.Size = new Size(78, 21);
            this.txtCount.TabIndex = 6;
            // 
            // txtDanWei
            // 
            this.txtDanWei.Location = new Point(228, 78);
            this.txtDanWei.Name = "txtDanWei";
            this.txtDanWei.Size = new Size(78, 21);
            this.txtDanWei.TabIndex = 7;
            // 
            // txtBookMarkName
            // 
            this.txtBookMarkName.Location = new Point(79, 43);
            this.txtBookMarkName.Name = "txtBookMarkName";
            this.txtBookMarkName.Size = new Size(366, 21);
            this.txtBookMarkName.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = Color.Black;
            this.label5.Location = new Point(9, 223);
            this.label5.Name = "label5";
            this.label5.Size = new Size(65, 12);
            this.label5.TabIndex = 13;
            this.label5.Text = "备注:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(9, 114);
            this.label4.MaximumSize = new Size(66, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(65, 24);
            this.label4.TabIndex = 12;
            this.label4.Text = "规格:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(45, 81);
            this.label3.Name = "label3";
            this.label3.Size = new Size(29, 12);
            this.label3.TabIndex = 11;
            this.label3.Text = "数量:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(173, 81);
            this.label2.Name = "label2";
            this.label2.Size = new Size(53, 12);
            this.label2.TabIndex = 10;
            this.label2.Text = "单位:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(21, 47);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 12);
            this.label1.TabIndex = 9;
            this.label1.Text = "书签名称:";
            // 
            // frmHWQingDan2j_Add
            // 
            this.AcceptButton = this.ebtnAdd;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.ebtnCancel;
            this.ClientSize = new Size(475, 371);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmHWQingDan2j_Add";
            this.Shadow = true;
            this.Text = "新增货物清单";
            this.TitleText = "新增货物清单";
            this.Load += new System.EventHandler(this.frmHWQingDan2j_Add_Load);
            this.pnlMain.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
