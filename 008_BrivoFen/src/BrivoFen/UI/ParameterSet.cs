/*
 * Hosts a settings panel of four stacked group boxes: a scoring-method radio list, a second radio
 * list whose options depend on that method, a pair of pass-mark boxes, and a 明标/暗标 choice.
 * Choosing a scoring method rebuilds the second list's options, filtered by the allowed-value
 * strings, and that in turn relabels the pass-mark captions, raises Saved and re-lays out the
 * panel through ReSetSize. ReSetSize widens each group to the control's width, stacks the visible
 * groups and sets the control's own height, detaching its SizeChanged handler while it does so.
 * Saved is also raised when a pass-mark box loses focus or the 明标/暗标 choice changes, and the
 * BeforeChecked events of both main radio lists are relayed to outside subscribers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alvorio.Controls;
using BrivoFen.Bizlogic.Component;
using RadioItem = Alvorio.Controls.EpRadioButtonList.RadioItem;
using DelgRadioCancelChecked = Alvorio.Controls.EpRadioButtonList.DelgRadioCancelChecked;
using CanCelEventArgs = Alvorio.Controls.EpRadioButtonList.CanCelEventArgs;

namespace BrivoFen.UI
{
    /// <summary>
    /// 常用参数设置与统计分析设置
    /// </summary>
    public class ParameterSet : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Holds the allowed PFMethod values as a string of digit characters; empty means
        /// AllowPFMethod falls back to its built-in default.
        /// </summary>
        private string m_AllowPFMethod = "";
        /// <summary>
        /// Holds the allowed radPWS values in the same digit-string form; empty means AllowPWS
        /// falls back to its built-in default.
        /// </summary>
        private string m_AllowPWS = "";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.GroupBox HZResult;
        private System.Windows.Forms.Label PSHZResualt;
        private System.Windows.Forms.GroupBox trHZModeZH;
        private System.Windows.Forms.Label SummaryModelZH;
        private System.Windows.Forms.GroupBox SetMingAnBiao;
        public System.Windows.Forms.Label label4;
        private EpNumberBox txtLastPassPoint;
        private System.Windows.Forms.Label ZZGongGuoLv;
        private EpNumberBox txtPassPoint;
        private System.Windows.Forms.Label FXTongGuoLv;
        public EpRadioButtonList PFMethod;
        public EpRadioButtonList radPWS;
        public EpRadioButtonList Tech_IsAnBiao;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;

        public ParameterSet()
        {
            #region //构造函数

            // The 明标/暗标 items are added after InitializeComponent, because Tech_IsAnBiao is only
            // created there.
            this.InitializeComponent();
            this.Tech_IsAnBiao.Items.Add(new RadioItem("设置为明标", "3"));
            this.Tech_IsAnBiao.Items.Add(new RadioItem("设置为暗标", "1"));

            #endregion
        }

        #region 属性

        /// <summary>
        /// 评分方法
        /// </summary>
        public string PingFenMethod
        {
            get
            {
                return this.PFMethod.Value;
            }
            set
            {
                this.PFMethod.Value = value;
            }
        }

        /// <summary>
        /// 获取和设置允许的评分方法
        /// </summary>
        public string AllowPFMethod
        {
            // An empty or null backing string yields "121".
            get
            {
                if (string.IsNullOrEmpty(m_AllowPFMethod))
                {
                    return "121";
                }

                return this.m_AllowPFMethod;
            }
            // Storing the string before rebuilding matters, because the filters below read it back
            // through the getter. Each option is kept when its digit appears anywhere in the
            // string. For example, "34" keeps 分数累计法 and the trimmed-mean option. The default "121"
            // keeps only 加权平均法, because it contains no "3" and no "4".
            set
            {
                this.m_AllowPFMethod = value;

                // The handler is detached while the items are cleared and refilled, so that any
                // ValueChanged raised mid-rebuild does not cascade into rebuilding radPWS and
                // raising Saved.
                this.PFMethod.ValueChanged -= new EventHandler(this.PFMethod_ValueChanged);

                this.PFMethod.Items.Clear();
                this.PFMethod.Items.Add(new RadioItem("加权平均法", "1"));
                this.PFMethod.Items.Add(new RadioItem("分数累计法", "3"));
                this.PFMethod.Items.Add(new RadioItem("去掉最高、最低分后算术平均法", "4"));

                if (!this.AllowPFMethod.Contains("1"))
                {
                    this.PFMethod.Items.Remove(this.PFMethod.Items.FindByValue("1"));
                }

                if (!this.AllowPFMethod.Contains("3"))
                {
                    this.PFMethod.Items.Remove(this.PFMethod.Items.FindByValue("3"));
                }

                if (!this.AllowPFMethod.Contains("4"))
                {
                    this.PFMethod.Items.Remove(this.PFMethod.Items.FindByValue("4"));
                }

                this.PFMethod.ValueChanged += new EventHandler(this.PFMethod_ValueChanged);

                // Called here because the option count can change the list's size and so the
                // stacked layout.
                this.ReSetSize();
            }
        }

        /// <summary>
        /// 分数之和
        /// </summary>
        public string FenShuSum
        {
            set
            {
            }
        }

        /// <summary>
        /// 有效标评委打分分数含查阅份数
        /// </summary>
        public string PWS
        {
            // An unselected list reads as "2", so callers never get an empty value. Any other
            // selection is returned as is.
            get
            {
                if (this.radPWS.Value == "" || this.radPWS.Value == "2")
                {
                    return "2";
                }
                else
                {
                    return this.radPWS.Value;
                }
            }
            set
            {
                this.radPWS.Value = value;
            }
        }

        /// <summary>
        /// 获取和设置允许的评委打分分数含查阅份数
        /// </summary>
        public string AllowPWS
        {
            // The default "12" keeps options 1 and 2 and drops 3.
            get
            {
                if (string.IsNullOrEmpty(m_AllowPWS))
                {
                    return "12";
                }

                return m_AllowPWS.ToString();
            }
            set
            {
                this.m_AllowPWS = value;
                // The same detach, rebuild, filter and reattach pattern as AllowPFMethod. The
                // filtering is by substring, so the order of digits in the string does not matter.
                this.radPWS.ValueChanged -= new EventHandler(this.radPWS_ValueChanged);

                this.radPWS.Items.Clear();

                this.radPWS.Items.Add(new RadioItem("有效标不含查阅份数的", "1"));
                this.radPWS.Items.Add(new RadioItem("保证金逐个查阅无效标的", "3"));
                this.radPWS.Items.Add(new RadioItem("有效标含查阅份数的", "2"));

                if (!this.AllowPWS.Contains("1"))
                {
                    this.radPWS.Items.Remove(this.radPWS.Items.FindByValue("1"));
                }

                if (!this.AllowPWS.Contains("2"))
                {
                    this.radPWS.Items.Remove(this.radPWS.Items.FindByValue("2"));
                }

                if (!this.AllowPWS.Contains("3"))
                {
                    this.radPWS.Items.Remove(this.radPWS.Items.FindByValue("3"));
                }

                this.radPWS.ValueChanged += new EventHandler(this.radPWS_ValueChanged);

                this.ReSetSize();
            }
        }

        /// <summary>
        /// 及格分
        /// </summary>
        public string PassPoint
        {
            // An empty box reads as "0", so callers always get a non-empty string.
            get
            {
                if (string.IsNullOrEmpty(this.txtPassPoint.Text))
                {
                    return "0";
                }
                else
                {
                    return this.txtPassPoint.Text;
                }
            }
            set
            {
                // The box is written only when the text actually differs from the new value.
                if (this.txtPassPoint.Text != value)
                {
                    this.txtPassPoint.Text = value;
                }
            }
        }

        /// <summary>
        /// 去最低最高及格分
        /// </summary>
        public string LastPassPoint
        {
            get
            {
                if (string.IsNullOrEmpty(this.txtLastPassPoint.Text))
                {
                    return "0";
                }
                else
                {
                    return this.txtLastPassPoint.Text;
                }
            }
            set
            {
                if (this.txtLastPassPoint.Text != value)
                {
                    this.txtLastPassPoint.Text = value;
                }
            }
        }

        /// <summary>
        /// 允许设置暗标特性
        /// </summary>
        public bool EnableAnBiao
        {
            get
            {
                return this.SetMingAnBiao.Visible;
            }
            // Hiding or showing the 明标/暗标 group changes the stacked height, so the layout is
            // recomputed at once.
            set
            {
                this.SetMingAnBiao.Visible = value;
                this.ReSetSize();
            }

        }

        /// <summary>
        /// 是否明标
        /// </summary>
        public string MingAnBiao
        {
            get
            {
                return this.Tech_IsAnBiao.Value;
            }
            set
            {
                this.Tech_IsAnBiao.Value = value;
            }
        }

        #endregion

        #region 事件

        /// <summary>
        /// 常用设置保存后引发的事件
        /// </summary>
        public event EventHandler Saved;

        #endregion

        #region 页面

        /// <summary>
        /// 页面初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl2_Load(object sender, System.EventArgs e)
        {
            // The pass-mark group starts hidden when the scoring method is "1" and shown for any
            // other value, including empty.
            this.trHZModeZH.Visible = (this.PFMethod.Value != "1");
        }

        /// <summary>
        /// 页面尺寸控制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl2_SizeChanged(object sender, System.EventArgs e)
        {
            this.ReSetSize();
        }

        /// <summary>
        /// 控制页面尺寸
        /// </summary>
        private void ReSetSize()
        {
            // The 4-pixel margin keeps each group box just inside the control's width.
            this.groupBox1.Width = this.Width - 4;
            this.HZResult.Width = this.Width - 4;
            this.trHZModeZH.Width = this.Width - 4;
            this.SetMingAnBiao.Width = this.Width - 4;

            // ReSetSize sets this.Height further down, and that raises SizeChanged. Detaching the
            // handler first stops it from calling ReSetSize again recursively. It is reattached at
            // the end.
            this.SizeChanged -= new EventHandler(this.UserControl2_SizeChanged);

            int shengyu = 211;//本页初始可用空间
            if (!this.SetMingAnBiao.Visible)
            {
                shengyu -= this.SetMingAnBiao.Height;
                shengyu += 6;
            }
            if (!this.trHZModeZH.Visible)
            {
                shengyu -= this.trHZModeZH.Height;
                shengyu += 6;
            }
            if (!this.HZResult.Visible)
            {
                shengyu -= this.HZResult.Height;
                shengyu += 6;
            }
            else
            {
                // The result group is sized to fit radPWS plus a fixed margin, so that adding or
                // removing options, or wrapping them, grows or shrinks the group.
                this.HZResult.Height = this.radPWS.Height + 19;
                this.PSHZResualt.Height = this.radPWS.Height + 12;

                int caijiancd = 97 - this.HZResult.Height;

                this.trHZModeZH.Top = 122 - caijiancd;
                this.SetMingAnBiao.Top = 160 - caijiancd;

                shengyu -= caijiancd;
            }

            // SetMingAnBiao is placed so the group boxes overlap by 10 pixels. For example, with
            // the designer's radPWS height of 27, HZResult becomes 46 high at top 34, so its
            // bottom is 80 and maxbotm is 70. Adding the 47-high pass-mark group gives 70 + 37 =
            // 107.
            int maxbotm = this.HZResult.Bottom - 10;
            if (this.trHZModeZH.Visible)
            {
                maxbotm += (this.trHZModeZH.Height - 10);
            }
            if (this.SetMingAnBiao.Top != maxbotm)
            {
                this.SetMingAnBiao.Top = maxbotm;
            }


            // The control's height is the top group plus each visible lower group minus its
            // 10-pixel overlap. Continuing the example with all groups visible: 47 + 36 + 37 + 37
            // = 157.
            shengyu = this.groupBox1.Height;
            if (this.HZResult.Visible)
            {
                shengyu += (this.HZResult.Height - 10);
            }
            if (this.trHZModeZH.Visible)
            {
                shengyu += (this.trHZModeZH.Height - 10);
            }
            if (this.SetMingAnBiao.Visible)
            {
                shengyu += (this.SetMingAnBiao.Height - 10);
            }
            if (this.Height != shengyu)
            {
                this.Height = shengyu;
            }

            this.SizeChanged += new EventHandler(this.UserControl2_SizeChanged);

        }

        #endregion

        #region 评分方法和有效标

        /// <summary>
        /// 刷新控件
        /// </summary>
        public void ResetCtls()
        {
            // This runs the full rebuild with a null sender and null args, which are then passed
            // to Saved subscribers.
            PFMethod_ValueChanged(null, null);
        }

        /// <summary>
        /// Each run starts from the defaults: the result group shown, the pass-mark group hidden
        /// and the default captions. Only methods "3" and "4" turn the pass-mark group back on.
        /// </summary>
        protected virtual void PFMethod_ValueChanged(object sender, System.EventArgs e)
        {
            this.HZResult.Visible = true;
            this.trHZModeZH.Visible = false;
            this.PSHZResualt.Text = "查阅份数";
            this.SummaryModelZH.Text = "及格标准";

            // The current selection is captured before Clear so that it can be restored if the
            // rebuilt list still offers it.
            string perSel = this.radPWS.Value;
            this.radPWS.ValueChanged -= new EventHandler(this.radPWS_ValueChanged);
            this.radPWS.Items.Clear();

            switch (this.PFMethod.Value)
            {
                case "1":
                // Any value not matched below, including empty, gets the same three options as
                // method "1".
                default:
                    this.radPWS.Items.Add(new RadioItem("有效标不含查阅份数的", "1"));
                    this.radPWS.Items.Add(new RadioItem("保证金逐个查阅无效标的", "3"));
                    this.radPWS.Items.Add(new RadioItem("有效标含查阅份数的", "2"));
                    break;
                case "3":
                    this.trHZModeZH.Visible = true;
                    this.radPWS.Items.Add(new RadioItem("有效标不含查阅份数的", "1"));
                    this.radPWS.Items.Add(new RadioItem("有效标含查阅份数的", "2"));

                    // Method "3" offers no option "3", so an earlier selection of "3" is carried
                    // over as "2".
                    if (perSel == "3")
                    {
                        perSel = "2";
                    }
                    break;
                case "4":
                    this.radPWS.Items.Add(new RadioItem("有效标不含查阅份数的", "1"));
                    this.radPWS.Items.Add(new RadioItem("保证金逐个查阅无效标的", "3"));
                    this.radPWS.Items.Add(new RadioItem("有效标含查阅份数的", "2"));

                    this.trHZModeZH.Visible = true;

                    this.PSHZResualt.Text = "泎制份数";
                    this.SummaryModelZH.Text = "分数累计法";
                    break;
            }

            // The AllowPWS filter runs after the method-specific list is built, so only options
            // that both rules permit remain.
            if (!this.AllowPWS.Contains("1"))
            {
                this.radPWS.Items.Remove(this.radPWS.Items.FindByValue("1"));
            }

            if (!this.AllowPWS.Contains("2"))
            {
                this.radPWS.Items.Remove(this.radPWS.Items.FindByValue("2"));
            }

            if (!this.AllowPWS.Contains("3"))
            {
                this.radPWS.Items.Remove(this.radPWS.Items.FindByValue("3"));
            }

            // When the earlier selection was removed, the first remaining option is selected
            // instead.
            if (this.radPWS.Items.FindByValue(perSel) == null)
            {
                perSel = this.radPWS.Items[0].Value;
            }
            this.radPWS.Value = perSel;
            this.radPWS.ValueChanged += new EventHandler(this.radPWS_ValueChanged);

            // ValueChanged was detached while Value was set, so the handler is called directly
            // here. This makes the captions, Saved and the layout update exactly once per rebuild.
            this.radPWS_ValueChanged(null, null);
        }

        private void radPWS_ValueChanged(object sender, System.EventArgs e)
        {
            // Any method other than "1" forces the pass-mark group visible, even when this handler
            // is raised by the list itself rather than through PFMethod_ValueChanged.
            if (this.PFMethod.Value != "1")
            {
                this.trHZModeZH.Visible = true;
            }

            if (this.trHZModeZH.Visible)
            {
                // Options "2" and "3" share one pair of captions. Option "1" switches both
                // captions to the cumulative-to-pass-mark wording.
                switch (this.radPWS.Value)
                {
                    case "3":
                        this.FXTongGuoLv.Text = "固有顺序，固有通过率";
                        this.ZZGongGuoLv.Text = "固有通过率，从上至下累加至通过率";
                        break;
                    case "2":
                        this.FXTongGuoLv.Text = "固有顺序，固有通过率";
                        this.ZZGongGuoLv.Text = "固有通过率，从上至下累加至通过率";
                        break;
                    case "1":
                        this.FXTongGuoLv.Text = "固定通过标分累加至及格分";
                        this.ZZGongGuoLv.Text = "固定通过标明细分累加至及格分";
                        break;
                }
            }

            // Saved receives whatever sender and args triggered this handler. These are null when
            // it is reached through ResetCtls.
            if (this.Saved != null)
            {
                this.Saved.Invoke(sender, e);
            }

            this.ReSetSize();
        }

        #endregion

        #region 暗标

        /// <summary>
        /// Changing the 明标/暗标 choice is treated as a save point, with no layout change.
        /// </summary>
        protected virtual void Tech_IsAnBiao_ValueChanged(object sender, System.EventArgs e)
        {
            if (this.Saved != null)
            {
                this.Saved.Invoke(sender, e);
            }
        }

        #endregion

        #region 分数设置

        private void txtPassPoint_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtLastPassPoint_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtPassPoint_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void txtLastPassPoint_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// The pass mark is reported as saved on focus loss rather than on every keystroke.
        /// </summary>
        private void txtPassPoint_Leave(object sender, EventArgs e)
        {
            if (this.Saved != null)
            {
                this.Saved.Invoke(sender, e);
            }
        }

        private void txtLastPassPoint_Leave(object sender, EventArgs e)
        {
            if (this.Saved != null)
            {
                this.Saved.Invoke(sender, e);
            }
        }

        #endregion

        #region 拦截切换事件
        /// <summary>
        /// 评分方法
        /// </summary>
        public event DelgRadioCancelChecked PFMethodBeforeChecked;

        /// <summary>
        /// 有效标计算方法
        /// </summary>
        public event DelgRadioCancelChecked radPWSBeforeChecked;

        /// <summary>
        /// The list's own event args object is relayed unchanged, so outside subscribers act on the
        /// same instance the radio list raised.
        /// </summary>
        private void PFMethod_BeforeChecked(object sender, CanCelEventArgs e)
        {
            if (this.PFMethodBeforeChecked != null)
            {
                this.PFMethodBeforeChecked(sender, e);
            }

        }

        private void radPWS_BeforeChecked(object sender, CanCelEventArgs e)
        {
            if (this.radPWSBeforeChecked != null)
            {
                this.radPWSBeforeChecked(sender, e);
            }
        }

        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// The components container owns the two EpNumberBox instances created with it, so
        /// disposing it releases them too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer places the groups at tops -4, 34, 125 and 163 within a 604 by 211 control.
        /// ReSetSize later overrides the heights and tops of the lower groups, so these are only
        /// the starting values.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.PFMethod = new EpRadioButtonList();
            this.label1 = new System.Windows.Forms.Label();
            this.HZResult = new System.Windows.Forms.GroupBox();
            this.radPWS = new EpRadioButtonList();
            this.PSHZResualt = new System.Windows.Forms.Label();
            this.trHZModeZH = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtLastPassPoint = new EpNumberBox(this.components);
            this.ZZGongGuoLv = new System.Windows.Forms.Label();
            this.txtPassPoint = new EpNumberBox(this.components);
            this.FXTongGuoLv = new System.Windows.Forms.Label();
            this.SummaryModelZH = new System.Windows.Forms.Label();
            this.SetMingAnBiao = new System.Windows.Forms.GroupBox();
            this.Tech_IsAnBiao = new EpRadioButtonList();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.HZResult.SuspendLayout();
            this.trHZModeZH.SuspendLayout();
            this.SetMingAnBiao.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.PFMethod);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(0, -4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(600, 47);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // PFMethod
            // 
            this.PFMethod.AutoWidth = true;
            this.PFMethod.BackColor = System.Drawing.Color.Transparent;
            this.PFMethod.IsVirtical = true;
            this.PFMethod.Location = new System.Drawing.Point(124, 17);
            this.PFMethod.Name = "PFMethod";
            this.PFMethod.Size = new System.Drawing.Size(150, 27);
            this.PFMethod.Space = 10;
            this.PFMethod.TabIndex = 1;
            this.PFMethod.Value = "";
            this.PFMethod.ValueChanged += new System.EventHandler(this.PFMethod_ValueChanged);
            this.PFMethod.BeforeChecked += new DelgRadioCancelChecked(this.PFMethod_BeforeChecked);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(129, 138, 153);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(2, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(109, 36);
            this.label1.TabIndex = 0;
            this.label1.Text = "";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // HZResult
            // 
            this.HZResult.Controls.Add(this.radPWS);
            this.HZResult.Controls.Add(this.PSHZResualt);
            this.HZResult.Location = new System.Drawing.Point(0, 34);
            this.HZResult.Name = "HZResult";
            this.HZResult.Size = new System.Drawing.Size(600, 100);
            this.HZResult.TabIndex = 1;
            this.HZResult.TabStop = false;
            // 
            // radPWS
            // 
            this.radPWS.AutoWidth = true;
            this.radPWS.BackColor = System.Drawing.Color.Transparent;
            this.radPWS.IsVirtical = false;
            this.radPWS.Location = new System.Drawing.Point(124, 18);
            this.radPWS.Name = "radPWS";
            this.radPWS.Size = new System.Drawing.Size(150, 27);
            this.radPWS.Space = 10;
            this.radPWS.TabIndex = 2;
            this.radPWS.Value = "";
            this.radPWS.ValueChanged += new System.EventHandler(this.radPWS_ValueChanged);
            this.radPWS.BeforeChecked += new DelgRadioCancelChecked(this.radPWS_BeforeChecked);
            // 
            // PSHZResualt
            // 
            this.PSHZResualt.BackColor = System.Drawing.Color.FromArgb(129, 138, 153);
            this.PSHZResualt.ForeColor = System.Drawing.Color.White;
            this.PSHZResualt.Location = new System.Drawing.Point(2, 5);
            this.PSHZResualt.Name = "PSHZResualt";
            this.PSHZResualt.Size = new System.Drawing.Size(109, 93);
            this.PSHZResualt.TabIndex = 0;
            this.PSHZResualt.Text = "查阅份数";
            this.PSHZResualt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // trHZModeZH
            // 
            this.trHZModeZH.Controls.Add(this.label7);
            this.trHZModeZH.Controls.Add(this.label9);
            this.trHZModeZH.Controls.Add(this.txtLastPassPoint);
            this.trHZModeZH.Controls.Add(this.ZZGongGuoLv);
            this.trHZModeZH.Controls.Add(this.txtPassPoint);
            this.trHZModeZH.Controls.Add(this.FXTongGuoLv);
            this.trHZModeZH.Controls.Add(this.SummaryModelZH);
            this.trHZModeZH.Location = new System.Drawing.Point(0, 125);
            this.trHZModeZH.Name = "trHZModeZH";
            this.trHZModeZH.Size = new System.Drawing.Size(600, 47);
            this.trHZModeZH.TabIndex = 2;
            this.trHZModeZH.TabStop = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(562, 21);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(23, 12);
            this.label7.TabIndex = 9;
            this.label7.Text = "";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(325, 21);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(23, 12);
            this.label9.TabIndex = 9;
            this.label9.Text = "";
            // 
            // txtLastPassPoint
            // 
            this.txtLastPassPoint.Location = new System.Drawing.Point(485, 17);
            this.txtLastPassPoint.MaxDecimalLength = 4;
            this.txtLastPassPoint.MaxIntegerLength = 10;
            this.txtLastPassPoint.MinDecimalLength = 0;
            this.txtLastPassPoint.MinIntegerLength = 0;
            this.txtLastPassPoint.Name = "txtLastPassPoint";
            this.txtLastPassPoint.Size = new System.Drawing.Size(72, 21);
            this.txtLastPassPoint.TabIndex = 4;
            this.txtLastPassPoint.TextChanged += new System.EventHandler(this.txtLastPassPoint_TextChanged);
            this.txtLastPassPoint.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLastPassPoint_KeyPress);
            this.txtLastPassPoint.Leave += new System.EventHandler(this.txtLastPassPoint_Leave);
            // 
            // ZZGongGuoLv
            // 
            this.ZZGongGuoLv.AutoSize = true;
            this.ZZGongGuoLv.Location = new System.Drawing.Point(354, 21);
            this.ZZGongGuoLv.Name = "ZZGongGuoLv";
            this.ZZGongGuoLv.Size = new System.Drawing.Size(125, 12);
            this.ZZGongGuoLv.TabIndex = 3;
            this.ZZGongGuoLv.Text = "固有通过率，从上至下累加至通过率";
            // 
            // txtPassPoint
            // 
            this.txtPassPoint.Location = new System.Drawing.Point(248, 17);
            this.txtPassPoint.MaxDecimalLength = 4;
            this.txtPassPoint.MaxIntegerLength = 10;
            this.txtPassPoint.MinDecimalLength = 0;
            this.txtPassPoint.MinIntegerLength = 0;
            this.txtPassPoint.Name = "txtPassPoint";
            this.txtPassPoint.Size = new System.Drawing.Size(75, 21);
            this.txtPassPoint.TabIndex = 2;
            this.txtPassPoint.TextChanged += new System.EventHandler(this.txtPassPoint_TextChanged);
            this.txtPassPoint.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPassPoint_KeyPress);
            this.txtPassPoint.Leave += new System.EventHandler(this.txtPassPoint_Leave);
            // 
            // FXTongGuoLv
            // 
            this.FXTongGuoLv.AutoSize = true;
            this.FXTongGuoLv.Location = new System.Drawing.Point(117, 21);
            this.FXTongGuoLv.Name = "FXTongGuoLv";
            this.FXTongGuoLv.Size = new System.Drawing.Size(125, 12);
            this.FXTongGuoLv.TabIndex = 1;
            this.FXTongGuoLv.Text = "固有顺序，固有通过率";
            // 
            // SummaryModelZH
            // 
            this.SummaryModelZH.BackColor = System.Drawing.Color.FromArgb(129, 138, 153);
            this.SummaryModelZH.ForeColor = System.Drawing.Color.White;
            this.SummaryModelZH.Location = new System.Drawing.Point(2, 5);
            this.SummaryModelZH.Name = "SummaryModelZH";
            this.SummaryModelZH.Size = new System.Drawing.Size(109, 40);
            this.SummaryModelZH.TabIndex = 0;
            this.SummaryModelZH.Text = "及格标准";
            this.SummaryModelZH.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SetMingAnBiao
            // 
            this.SetMingAnBiao.Controls.Add(this.Tech_IsAnBiao);
            this.SetMingAnBiao.Controls.Add(this.label4);
            this.SetMingAnBiao.Location = new System.Drawing.Point(0, 163);
            this.SetMingAnBiao.Name = "SetMingAnBiao";
            this.SetMingAnBiao.Size = new System.Drawing.Size(600, 47);
            this.SetMingAnBiao.TabIndex = 3;
            this.SetMingAnBiao.TabStop = false;
            // 
            // Tech_IsAnBiao
            // 
            this.Tech_IsAnBiao.AutoWidth = true;
            this.Tech_IsAnBiao.BackColor = System.Drawing.Color.Transparent;
            this.Tech_IsAnBiao.IsVirtical = true;
            this.Tech_IsAnBiao.Location = new System.Drawing.Point(124, 18);
            this.Tech_IsAnBiao.Name = "Tech_IsAnBiao";
            this.Tech_IsAnBiao.Size = new System.Drawing.Size(150, 27);
            this.Tech_IsAnBiao.Space = 10;
            this.Tech_IsAnBiao.TabIndex = 2;
            this.Tech_IsAnBiao.Value = "";
            this.Tech_IsAnBiao.ValueChanged += new System.EventHandler(this.Tech_IsAnBiao_ValueChanged);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.FromArgb(129, 138, 153);
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(2, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(109, 39);
            this.label4.TabIndex = 0;
            this.label4.Text = "";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ParameterSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.HZResult);
            this.Controls.Add(this.trHZModeZH);
            this.Controls.Add(this.SetMingAnBiao);
            this.Name = "ParameterSet";
            this.Size = new System.Drawing.Size(604, 211);
            this.Load += new System.EventHandler(this.UserControl2_Load);
            this.SizeChanged += new System.EventHandler(this.UserControl2_SizeChanged);
            this.groupBox1.ResumeLayout(false);
            this.HZResult.ResumeLayout(false);
            this.trHZModeZH.ResumeLayout(false);
            this.trHZModeZH.PerformLayout();
            this.SetMingAnBiao.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
