/*
 * Sets up the evaluation-parameter screen for the current client. On load it reads the client's
 * evaluation method through DB_PingBiao_Parameter. If there is none, or loading fails, it hides
 * the tab control and shows a ucPBBFGuide inside pnlMain instead. Otherwise it removes three tab
 * pages, loads toolbar and grid images, then calls BindPBBF, BindFBTK and InitTabsFromPBBF in that
 * order. ShowHeavyweights uses the TemPBBF template row for a mark to decide which weight panels
 * show, and fills them from the stored parameter record.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;

using Alvorio.Data;
using BrivoFen.Bizlogic.Model;
using BrivoFen.Bizlogic.Component;
using System.Data;
using BrivoFen.Bizlogic.AccessDAL;
using Alvorio.CtlSkin;
using AlvorioWinLib.Common;
using AlvorioWinLib.Tool;

namespace BrivoFen.UI
{
    public partial class frmFrame_CanShuSZ : BaseForm
    {
        /// <summary>
        /// Guide shown in place of the tab control while the client has no evaluation method;
        /// created by ShowGuid and set back to null once a later load finds a method.
        /// </summary>
        protected ucPBBFGuide ucGuide;
        /// <summary>
        /// Read during load from the ZhaoBiaoTypeNum column of the first TemFixedData row; the
        /// value "39" switches the rejection-clause captions.
        /// </summary>
        protected string ProjectType;
        /// <summary>
        /// 是否检查评标办法
        /// </summary>
        protected bool IsCheckPBBF;
        /// <summary>
        /// An empty string means no method is set, and load then takes the guide path.
        /// </summary>
        protected string CurrentClientPBBF;	//当前评标办法
        protected string CurrentClientPBBFName; //当前评标办法名称
        protected bool IsLoadComplate;

        private System.ComponentModel.IContainer components;
        protected EpTabControl TabCtlCanShuSZ;
        protected EpTabPage TabPagePBBF;
        protected EpTabPage TabPageCBPS;
        protected GroupBox groupBoxFBTK;
        protected EpTabPage tabPageEco;
        protected EpTabPage tabPageTech;
        protected EpTabPage tabPageZongHe;
        protected EpTabPage tabPageOther;
        protected EpTabPage tabPageBuChong;
        public Panel panelBuChong;
        protected ContextMenuStrip cmsFBTK;
        protected ToolStripMenuItem 新增废标条款ToolStripMenuItem;
        protected ToolStripMenuItem 删除选中条款ToolStripMenuItem;
        protected ContextMenuStrip cmsPFD;
        protected ToolStripMenuItem 新增评分点ToolStripMenuItem;
        protected ToolStripMenuItem 删除选中评分点ToolStripMenuItem;
        protected ToolStrip tsPbbf;
        protected ToolStripButton tsbtnSave;
        protected ToolStripSeparator toolStripSeparator1;
        protected ToolStripButton tsbtnExport;
        protected ToolStripSeparator toolStripSeparator2;
        protected ToolStripDropDownButton tsbtnImport;
        protected ToolStripMenuItem importFromXml;
        protected ToolStripMenuItem ImportFromPro;
        protected ToolStripButton tsbtnAddPFD_Cb;
        protected ToolStrip tsXXPS;
        protected ToolStripButton tsbtnAddPFD_XX;
        protected FlowLayoutPanel flpXiangMuSD;
        protected ToolStripSeparator toolStripSeparator3;
        protected ToolStripButton tsbtnSaveXxPS;
        protected GroupBox groupBoxPBBF;
        protected Label lblCurrentPBBF;
        protected Label lblPBBFNote;
        protected Label label2;
        protected EpComboBox cboBoxPBBF;
        protected Label label1;
        protected ToolStripMenuItem 编辑废标条款ToolStripMenuItem;
        protected ParameterSet paraSet;
        protected EpTabPage TabPageXXPS;
        protected EpTabControl TabCtlXxPSArgs;
        protected FlowLayoutPanel flowLayoutPanel1;
        protected Panel panel1;
        protected Label label4;
        protected Label label3;
        protected EpNumberBox txtEco_Heavyweights;
        protected Panel panel2;
        protected Label label5;
        protected Label label6;
        protected EpNumberBox txtTech_Heavyweights;
        protected Panel panel3;
        protected Label label7;
        protected Label label8;
        protected EpNumberBox txtZhongHe_Heavyweights;
        protected Panel panel4;
        protected Label label9;
        protected Label label10;
        protected EpNumberBox txtQiTa_Heavyweights;
        protected Panel panel5;
        protected RadioButton rdoNo;
        protected RadioButton rdoYes;
        protected Label label11;
        protected EpButton btnSave;
        protected FlowLayoutPanel flpPSWays;
        protected EpDataGridView dgvChuBuPFD;
        public ToolStrip tsCBPS;
        protected EpDataGridView dgvFBCases;
        protected DataGridViewTextBoxColumn Row_ID;
        protected Alvorio.Controls.EpDataGridViewXHColumn XHColumn;
        protected DataGridViewTextBoxColumn PFDName;
        protected DataGridViewTextBoxColumn D1Max;
        protected DataGridViewTextBoxColumn D1Min;
        protected DataGridViewTextBoxColumn PingFenMethod;
        protected DataGridViewTextBoxColumn PSBZ;
        protected DataGridViewImageColumn editColumn;
        protected DataGridViewImageColumn deleteColumn;


        /// <summary>
        /// Defaults start with checking on and no method; InitializeComponent has to run before
        /// InitTabPage because it creates the controls being styled.
        /// </summary>
        public frmFrame_CanShuSZ()
        {

            IsCheckPBBF = true;
            CurrentClientPBBF = "";
            CurrentClientPBBFName = "";
            InitializeComponent();
            InitTabPage();
        }

        /// <summary>
        /// Applies the shared default style to both tab controls and both grids.
        /// </summary>
        private void InitTabPage()
        {
            TabCtlCanShuSZ.SetDefaultStyle();
            TabCtlXxPSArgs.SetDefaultStyle();
            dgvFBCases.SetDefaultStyle();
            dgvChuBuPFD.SetDefaultStyle();
        }

        /// <summary>
        /// Order matters: method lookup, then the guide or tab-page pruning, then images, then
        /// binding; any step that bails out returns early and skips the rest.
        /// </summary>
        public virtual void frmFrame_CanShuSZ_Load(object sender, EventArgs e)
        {
            // In the designer, returning here keeps the database and the global template cache
            // untouched.
            if (DesignMode) return;
            try
            {
                DB_PingBiao_Parameter ddpb = new DB_PingBiao_Parameter();
                // An empty result means the client has no evaluation method yet.
                CurrentClientPBBF = ddpb.GetPBBFAndCheck(ClientGuid);

                // A false value later makes ShowHeavyweights default to rdoYes when no weights are
                // stored.
                if (CurrentClientPBBF == "")
                    IsCheckPBBF = false;

                // Rows[0] throws on an empty TemFixedData table; the catch below handles that like
                // any other load failure.
                ProjectType = Convert.ToString(GlobalCache.Instance.CurTemplate.dsTemplate.Tables["TemFixedData"].Rows[0]["ZhaoBiaoTypeNum"]);

            }
            catch (Exception error)
            {
                // A failure is logged and shown, and the method is cleared so the guide path below
                // is taken.
                GlobalCache.Instance.Log.Error("加载评标办法出错！", error);
                MsgBox.ShowError("加载评标办法出错！" + error.Message);
                CurrentClientPBBF = "";
            }
            // The guide path returns at once, so the image assignment and all binding below are
            // skipped.
            if (CurrentClientPBBF == "")
            {
                
                ucGuide=ShowGuid();
                pnlMain.Controls.Add(ucGuide);
                ucGuide.BringToFront();

                return;
            }
            else
            {
                // Covers a reload after the guide was shown earlier: it hides the guide, brings
                // the tab control back and drops the reference.
                if (ucGuide != null)
                {
                    ucGuide.Visible = false;
                    TabCtlCanShuSZ.Visible = true;
                    TabCtlCanShuSZ.BringToFront();
                    ucGuide = null;
                }
                //无论如何  都不显示出主评点因素设置页面
                TabCtlCanShuSZ.TabPages.Remove(TabPageCBPS);
                
                
                    // The detailed-review page is removed on every load that finds a method,
                    // together with the preliminary-review page above.
                    TabCtlCanShuSZ.TabPages.Remove(TabPageXXPS);
                    //无论如何把补充filePanel都移除
               
                    tabPageBuChong.Controls["panelBuChong"].Controls.Clear();
               
                    // The supplement panel is emptied before its page leaves the tab control.
                    TabCtlCanShuSZ.TabPages.Remove(tabPageBuChong);
             

            }

            ResourceManager fileResource = new ResourceManager(typeof(BrivoFen.Resource.file));
            ResourceManager menuResource = new ResourceManager(typeof(BrivoFen.Resource.MenuBar));

            // Toolbar images come from the MenuBar resources at runtime; save and both add buttons
            // share the "back" image.
            tsbtnSave.Image = ((System.Drawing.Image)(menuResource.GetObject("back")));
            tsbtnExport.Image = ((System.Drawing.Image)(menuResource.GetObject("多格式导出")));
            tsbtnImport.Image = ((System.Drawing.Image)(menuResource.GetObject("制作项目信息描述文件")));

            tsbtnAddPFD_Cb.Image = ((System.Drawing.Image)(menuResource.GetObject("back")));
            tsbtnAddPFD_XX.Image = ((System.Drawing.Image)(menuResource.GetObject("back")));

            // The grid's delete and edit image columns get their icons here.
            deleteColumn.Image = ((System.Drawing.Image)(menuResource.GetObject("delete")));
            editColumn.Image = ((System.Drawing.Image)(menuResource.GetObject("review")));


            // If BindPBBF returns false, loading stops before clauses and tabs are bound.
            if (!BindPBBF())
            {
                return;
            }
            BindFBTK(ClientGuid);

            // This needs the combo to hold a selected value after BindPBBF; the tabs are built for
            // that method value.
            InitTabsFromPBBF(cboBoxPBBF.SelectedValue.ToString());

            // For project type "39" the group box and its add menu item get different captions.
            if (ProjectType == "39")
            {
                groupBoxFBTK.Text = "投标人必须避免出现的问题";
                新增废标条款ToolStripMenuItem.Text = "新增投标人必须避免出现的问题";
            }
        }

        /// <summary>
        /// Builds the guide for this form, docked to fill with a 9-point font, and stores it in
        /// ucGuide. It also hides the tab control and returns the same instance; the caller adds it
        /// to pnlMain.
        /// </summary>
        protected virtual ucPBBFGuide ShowGuid()
        {
            ucGuide = new ucPBBFGuide(this);
            ucGuide.Parent = this;
            ucGuide.Font = new Font("宋体", 9F);
            ucGuide.Dock = DockStyle.Fill;
            ucGuide.ForeColor = System.Drawing.Color.Black;
           

            TabCtlCanShuSZ.Visible = false;
            return ucGuide;
        }

        /// <summary>
        /// Mark selects the TemPBBF template row. Visibility is decided first, and stored weights
        /// are loaded only if the weight area ends up visible.
        /// </summary>
        protected virtual void ShowHeavyweights(string Mark)
        {

            // The weight save button shows only when IsChangePBBF returns false.
            if (IsChangePBBF())
            {
                btnSave.Visible = false;
            }
            else
            {
                btnSave.Visible = true;
            }

            // RowFilter is set on the table's shared DefaultView, so the filter stays in place for
            // other code that reads this view.
            DataView dv = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["TemPBBF"].DefaultView;
            dv.RowFilter = "PingBiaoMark='" + Mark + "'";

            // Both start hidden, so a mark with no matching template row leaves the weight area
            // and radio panel hidden.
            flowLayoutPanel1.Visible = false;
            panel5.Visible = false;

            if (dv.Count > 0)
            {
                // A column enables its panel when its text contains "显示"; HThasheke controls both
                // the weight area and the yes/no panel.
                flowLayoutPanel1.Visible = dv[0]["HThasheke"].ToString().Contains("显示");
                panel5.Visible = dv[0]["HThasheke"].ToString().Contains("显示");


                // Each of the four weight panels (economic, technical, composite, other) follows
                // its own template column in the same way.
                if (!dv[0]["ecoIsCheck"].ToString().Contains("显示"))
                {
                    panel1.Visible = false;
                }
                else
                {
                    panel1.Visible = true;
                }

                if (!dv[0]["techIsCheck"].ToString().Contains("显示"))
                {
                    panel2.Visible = false;
                }
                else
                {
                    panel2.Visible = true;
                }

                if (!dv[0]["zhongheIsCheck"].ToString().Contains("显示"))
                {
                    panel3.Visible = false;
                }
                else
                {
                    panel3.Visible = true;
                }

                if (!dv[0]["qitaIsCheck"].ToString().Contains("显示"))
                {
                    panel4.Visible = false;
                }
                else
                {
                    panel4.Visible = true;
                }
            }

            // The group box grows from 114 to 152 pixels to make room for the weight row.
            groupBoxPBBF.Height = flowLayoutPanel1.Visible ? 152 : 114;

            if (flowLayoutPanel1.Visible)
            {
                DB_PingBiao_Parameter ddpb = new DB_PingBiao_Parameter();
                // The weights are stored per client, keyed by ClientGuid.
                PingBiao_Parameter pb = ddpb.GetModel(this.ClientGuid);

                if (pb != null)
                {
                    // Each weight fills its box only when it has a value; a box whose weight is
                    // null keeps its earlier text.
                    if (pb.Eco_Heavyweights != null)
                    {
                        this.txtEco_Heavyweights.Text = pb.Eco_Heavyweights.Value.ToString();
                    }
                    if (pb.Tech_Heavyweights != null)
                    {
                        this.txtTech_Heavyweights.Text = pb.Tech_Heavyweights.Value.ToString();
                    }
                    if (pb.ZhongHe_Heavyweights != null)
                    {
                        this.txtZhongHe_Heavyweights.Text = pb.ZhongHe_Heavyweights.Value.ToString();
                    }
                    if (pb.QiTa_Heavyweights != null)
                    {
                        this.txtQiTa_Heavyweights.Text = pb.QiTa_Heavyweights.Value.ToString();
                    }
                    // Any stored weight selects Yes. For example, only Tech_Heavyweights = 40 sets
                    // rdoYes.
                    if (pb.Eco_Heavyweights != null || pb.Tech_Heavyweights != null || pb.ZhongHe_Heavyweights != null || pb.QiTa_Heavyweights != null)
                    {
                        rdoYes.Checked = true;
                    }
                    else
                    {
                        // With no weights stored, No is chosen while checking is on; if load found
                        // no method, Yes is chosen.
                        if (IsCheckPBBF)
                        {
                            rdoNo.Checked = true;
                        }
                        else
                        {
                            rdoYes.Checked = true;
                        }
                    }
                }
                else
                {
                    // With no parameter record at all, the same default applies as when no weights
                    // are stored.
                    if (IsCheckPBBF)
                    {
                        rdoNo.Checked = true;
                    }
                    else
                    {
                        rdoYes.Checked = true;
                    }
                }
            }
        }
    }
}
