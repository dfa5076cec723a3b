namespace BrivoFen.UI
{
    partial class ZHDJParamEditCtl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZHDJParamEditCtl));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panelPingShenFW = new System.Windows.Forms.Panel();
            this.btnSelect = new Alvorio.CtlSkin.EpButton();
            this.DDLPingShenFW = new System.Windows.Forms.ComboBox();
            this.panelQDFormulas = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtQDFormulas = new System.Windows.Forms.TextBox();
            this.btnQDFormulas = new Alvorio.CtlSkin.EpButton();
            this.txtQDFormulaParams = new System.Windows.Forms.TextBox();
            this.flpQDFormulas = new System.Windows.Forms.FlowLayoutPanel();
            this.panelQDKFFormulas = new System.Windows.Forms.FlowLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.txtQDKFFormulas = new System.Windows.Forms.TextBox();
            this.btnQDKFFormulas = new Alvorio.CtlSkin.EpButton();
            this.txtQDKFFormulaParams = new System.Windows.Forms.TextBox();
            this.flpQDKFFormulas = new System.Windows.Forms.FlowLayoutPanel();
            this.panelJiZhunFS = new System.Windows.Forms.Panel();
            this.txtTXVal = new BrivoFen.Bizlogic.Component.EpNumberBox(this.components);
            this.DDLJiZhunFS = new System.Windows.Forms.ComboBox();
            this.panelTbSheZhiValue = new System.Windows.Forms.Panel();
            this.txtTbSheZhiValue = new System.Windows.Forms.TextBox();
            this.panelJZFormulas = new System.Windows.Forms.FlowLayoutPanel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.txtJZFormulas = new System.Windows.Forms.TextBox();
            this.btnJZFormulas = new Alvorio.CtlSkin.EpButton();
            this.txtJZFormulaParams = new System.Windows.Forms.TextBox();
            this.flpJZFormulas = new System.Windows.Forms.FlowLayoutPanel();
            this.panelKFFormulas = new System.Windows.Forms.FlowLayoutPanel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.txtKFFormulas = new System.Windows.Forms.TextBox();
            this.btnKFFormulas = new Alvorio.CtlSkin.EpButton();
            this.txtKFFormulaParams = new System.Windows.Forms.TextBox();
            this.flpKFFormulas = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel1.SuspendLayout();
            this.panelPingShenFW.SuspendLayout();
            this.panelQDFormulas.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelQDKFFormulas.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panelJiZhunFS.SuspendLayout();
            this.panelTbSheZhiValue.SuspendLayout();
            this.panelJZFormulas.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panelKFFormulas.SuspendLayout();
            this.panel7.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.flowLayoutPanel1.Controls.Add(this.panelPingShenFW);
            this.flowLayoutPanel1.Controls.Add(this.panelQDFormulas);
            this.flowLayoutPanel1.Controls.Add(this.panelQDKFFormulas);
            this.flowLayoutPanel1.Controls.Add(this.panelJiZhunFS);
            this.flowLayoutPanel1.Controls.Add(this.panelTbSheZhiValue);
            this.flowLayoutPanel1.Controls.Add(this.panelJZFormulas);
            this.flowLayoutPanel1.Controls.Add(this.panelKFFormulas);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(229, 339);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // panelPingShenFW
            // 
            this.panelPingShenFW.Controls.Add(this.btnSelect);
            this.panelPingShenFW.Controls.Add(this.DDLPingShenFW);
            this.panelPingShenFW.Location = new System.Drawing.Point(3, 3);
            this.panelPingShenFW.Name = "panelPingShenFW";
            this.panelPingShenFW.Size = new System.Drawing.Size(223, 31);
            this.panelPingShenFW.TabIndex = 0;
            // 
            // btnSelect
            // 
            this.btnSelect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnSelect.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnSelect.BorderColor = System.Drawing.Color.Transparent;
            this.btnSelect.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnSelect.DownBack = null;
            this.btnSelect.DownBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(153)))), ((int)(((byte)(75)))));
            this.btnSelect.FadeGlow = false;
            this.btnSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelect.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSelect.ForeColor = System.Drawing.Color.White;
            this.btnSelect.IsDrawBorder = false;
            this.btnSelect.IsDrawGlass = false;
            this.btnSelect.MouseBack = null;
            this.btnSelect.MouseBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnSelect.NormlBack = null;
            this.btnSelect.Radius = 4;
            this.btnSelect.Location = new System.Drawing.Point(105, 1);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(42, 23);
            this.btnSelect.TabIndex = 1;
            this.btnSelect.Text = "Select";
            this.btnSelect.UseVisualStyleBackColor = true;
            // 
            // DDLPingShenFW
            // 
            this.DDLPingShenFW.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DDLPingShenFW.FormattingEnabled = true;
            this.DDLPingShenFW.Location = new System.Drawing.Point(6, 4);
            this.DDLPingShenFW.Name = "DDLPingShenFW";
            this.DDLPingShenFW.Size = new System.Drawing.Size(93, 20);
            this.DDLPingShenFW.TabIndex = 0;
            // 
            // panelQDFormulas
            // 
            this.panelQDFormulas.AutoSize = true;
            this.panelQDFormulas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelQDFormulas.Controls.Add(this.panel1);
            this.panelQDFormulas.Controls.Add(this.flpQDFormulas);
            this.panelQDFormulas.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panelQDFormulas.Location = new System.Drawing.Point(3, 40);
            this.panelQDFormulas.Name = "panelQDFormulas";
            this.panelQDFormulas.Size = new System.Drawing.Size(223, 45);
            this.panelQDFormulas.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.Controls.Add(this.txtQDFormulas);
            this.panel1.Controls.Add(this.btnQDFormulas);
            this.panel1.Controls.Add(this.txtQDFormulaParams);
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(217, 33);
            this.panel1.TabIndex = 0;
            // 
            // txtQDFormulas
            // 
            this.txtQDFormulas.Enabled = false;
            this.txtQDFormulas.Location = new System.Drawing.Point(3, 7);
            this.txtQDFormulas.Name = "txtQDFormulas";
            this.txtQDFormulas.Size = new System.Drawing.Size(179, 21);
            this.txtQDFormulas.TabIndex = 0;
            // 
            // btnQDFormulas
            // 
            this.btnQDFormulas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnQDFormulas.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnQDFormulas.BorderColor = System.Drawing.Color.Transparent;
            this.btnQDFormulas.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnQDFormulas.DownBack = null;
            this.btnQDFormulas.DownBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(153)))), ((int)(((byte)(75)))));
            this.btnQDFormulas.FadeGlow = false;
            this.btnQDFormulas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnQDFormulas.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQDFormulas.ForeColor = System.Drawing.Color.White;
            this.btnQDFormulas.Image = ((System.Drawing.Image)(resources.GetObject("btnQDFormulas.Image")));
            this.btnQDFormulas.IsDrawBorder = false;
            this.btnQDFormulas.IsDrawGlass = false;
            this.btnQDFormulas.MouseBack = null;
            this.btnQDFormulas.MouseBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnQDFormulas.NormlBack = null;
            this.btnQDFormulas.Radius = 4;
            this.btnQDFormulas.Location = new System.Drawing.Point(181, 3);
            this.btnQDFormulas.Name = "btnQDFormulas";
            this.btnQDFormulas.Size = new System.Drawing.Size(33, 27);
            this.btnQDFormulas.TabIndex = 32;
            this.btnQDFormulas.UseVisualStyleBackColor = true;
            this.btnQDFormulas.Click += new System.EventHandler(this.QDSelectFormula);
            // 
            // txtQDFormulaParams
            // 
            this.txtQDFormulaParams.Location = new System.Drawing.Point(204, 7);
            this.txtQDFormulaParams.Name = "txtQDFormulaParams";
            this.txtQDFormulaParams.Size = new System.Drawing.Size(10, 21);
            this.txtQDFormulaParams.TabIndex = 2;
            this.txtQDFormulaParams.Visible = false;
            // 
            // flpQDFormulas
            // 
            this.flpQDFormulas.AutoSize = true;
            this.flpQDFormulas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flpQDFormulas.Location = new System.Drawing.Point(3, 42);
            this.flpQDFormulas.MaximumSize = new System.Drawing.Size(217, 0);
            this.flpQDFormulas.MinimumSize = new System.Drawing.Size(217, 0);
            this.flpQDFormulas.Name = "flpQDFormulas";
            this.flpQDFormulas.Size = new System.Drawing.Size(217, 0);
            this.flpQDFormulas.TabIndex = 33;
            this.flpQDFormulas.Visible = false;
            // 
            // panelQDKFFormulas
            // 
            this.panelQDKFFormulas.AutoSize = true;
            this.panelQDKFFormulas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelQDKFFormulas.Controls.Add(this.panel3);
            this.panelQDKFFormulas.Controls.Add(this.flpQDKFFormulas);
            this.panelQDKFFormulas.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panelQDKFFormulas.Location = new System.Drawing.Point(3, 91);
            this.panelQDKFFormulas.Name = "panelQDKFFormulas";
            this.panelQDKFFormulas.Size = new System.Drawing.Size(223, 47);
            this.panelQDKFFormulas.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.AutoSize = true;
            this.panel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel3.Controls.Add(this.txtQDKFFormulas);
            this.panel3.Controls.Add(this.btnQDKFFormulas);
            this.panel3.Controls.Add(this.txtQDKFFormulaParams);
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(217, 35);
            this.panel3.TabIndex = 0;
            // 
            // txtQDKFFormulas
            // 
            this.txtQDKFFormulas.Enabled = false;
            this.txtQDKFFormulas.Location = new System.Drawing.Point(3, 9);
            this.txtQDKFFormulas.Name = "txtQDKFFormulas";
            this.txtQDKFFormulas.Size = new System.Drawing.Size(179, 21);
            this.txtQDKFFormulas.TabIndex = 0;
            // 
            // btnQDKFFormulas
            // 
            this.btnQDKFFormulas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnQDKFFormulas.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnQDKFFormulas.BorderColor = System.Drawing.Color.Transparent;
            this.btnQDKFFormulas.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnQDKFFormulas.DownBack = null;
            this.btnQDKFFormulas.DownBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(153)))), ((int)(((byte)(75)))));
            this.btnQDKFFormulas.FadeGlow = false;
            this.btnQDKFFormulas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnQDKFFormulas.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQDKFFormulas.ForeColor = System.Drawing.Color.White;
            this.btnQDKFFormulas.Image = ((System.Drawing.Image)(resources.GetObject("btnQDKFFormulas.Image")));
            this.btnQDKFFormulas.IsDrawBorder = false;
            this.btnQDKFFormulas.IsDrawGlass = false;
            this.btnQDKFFormulas.MouseBack = null;
            this.btnQDKFFormulas.MouseBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnQDKFFormulas.NormlBack = null;
            this.btnQDKFFormulas.Radius = 4;
            this.btnQDKFFormulas.Location = new System.Drawing.Point(181, 5);
            this.btnQDKFFormulas.Name = "btnQDKFFormulas";
            this.btnQDKFFormulas.Size = new System.Drawing.Size(33, 27);
            this.btnQDKFFormulas.TabIndex = 32;
            this.btnQDKFFormulas.UseVisualStyleBackColor = true;
            this.btnQDKFFormulas.Click += new System.EventHandler(this.QDSelectFormula);
            // 
            // txtQDKFFormulaParams
            // 
            this.txtQDKFFormulaParams.Location = new System.Drawing.Point(204, 9);
            this.txtQDKFFormulaParams.Name = "txtQDKFFormulaParams";
            this.txtQDKFFormulaParams.Size = new System.Drawing.Size(10, 21);
            this.txtQDKFFormulaParams.TabIndex = 33;
            this.txtQDKFFormulaParams.Visible = false;
            // 
            // flpQDKFFormulas
            // 
            this.flpQDKFFormulas.AutoSize = true;
            this.flpQDKFFormulas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flpQDKFFormulas.Location = new System.Drawing.Point(3, 44);
            this.flpQDKFFormulas.MaximumSize = new System.Drawing.Size(217, 0);
            this.flpQDKFFormulas.MinimumSize = new System.Drawing.Size(217, 0);
            this.flpQDKFFormulas.Name = "flpQDKFFormulas";
            this.flpQDKFFormulas.Size = new System.Drawing.Size(217, 0);
            this.flpQDKFFormulas.TabIndex = 33;
            this.flpQDKFFormulas.Visible = false;
            // 
            // panelJiZhunFS
            // 
            this.panelJiZhunFS.Controls.Add(this.txtTXVal);
            this.panelJiZhunFS.Controls.Add(this.DDLJiZhunFS);
            this.panelJiZhunFS.Location = new System.Drawing.Point(3, 144);
            this.panelJiZhunFS.Name = "panelJiZhunFS";
            this.panelJiZhunFS.Size = new System.Drawing.Size(154, 44);
            this.panelJiZhunFS.TabIndex = 2;
            // 
            // txtTXVal
            // 
            this.txtTXVal.Location = new System.Drawing.Point(105, 12);
            this.txtTXVal.MaxDecimalLength = 4;
            this.txtTXVal.MaxIntegerLength = 10;
            this.txtTXVal.MinDecimalLength = 0;
            this.txtTXVal.MinIntegerLength = 0;
            this.txtTXVal.Name = "txtTXVal";
            this.txtTXVal.Size = new System.Drawing.Size(41, 21);
            this.txtTXVal.TabIndex = 2;
            // 
            // DDLJiZhunFS
            // 
            this.DDLJiZhunFS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DDLJiZhunFS.FormattingEnabled = true;
            this.DDLJiZhunFS.Location = new System.Drawing.Point(6, 12);
            this.DDLJiZhunFS.Name = "DDLJiZhunFS";
            this.DDLJiZhunFS.Size = new System.Drawing.Size(93, 20);
            this.DDLJiZhunFS.TabIndex = 0;
            // 
            // panelTbSheZhiValue
            // 
            this.panelTbSheZhiValue.Controls.Add(this.txtTbSheZhiValue);
            this.panelTbSheZhiValue.Location = new System.Drawing.Point(3, 194);
            this.panelTbSheZhiValue.Name = "panelTbSheZhiValue";
            this.panelTbSheZhiValue.Size = new System.Drawing.Size(223, 32);
            this.panelTbSheZhiValue.TabIndex = 3;
            // 
            // txtTbSheZhiValue
            // 
            this.txtTbSheZhiValue.Location = new System.Drawing.Point(6, 3);
            this.txtTbSheZhiValue.Name = "txtTbSheZhiValue";
            this.txtTbSheZhiValue.Size = new System.Drawing.Size(121, 21);
            this.txtTbSheZhiValue.TabIndex = 0;
            // 
            // panelJZFormulas
            // 
            this.panelJZFormulas.AutoSize = true;
            this.panelJZFormulas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelJZFormulas.Controls.Add(this.panel5);
            this.panelJZFormulas.Controls.Add(this.flpJZFormulas);
            this.panelJZFormulas.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panelJZFormulas.Location = new System.Drawing.Point(3, 232);
            this.panelJZFormulas.Name = "panelJZFormulas";
            this.panelJZFormulas.Size = new System.Drawing.Size(223, 51);
            this.panelJZFormulas.TabIndex = 4;
            // 
            // panel5
            // 
            this.panel5.AutoSize = true;
            this.panel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel5.Controls.Add(this.txtJZFormulas);
            this.panel5.Controls.Add(this.btnJZFormulas);
            this.panel5.Controls.Add(this.txtJZFormulaParams);
            this.panel5.Location = new System.Drawing.Point(3, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(217, 39);
            this.panel5.TabIndex = 0;
            // 
            // txtJZFormulas
            // 
            this.txtJZFormulas.Enabled = false;
            this.txtJZFormulas.Location = new System.Drawing.Point(3, 9);
            this.txtJZFormulas.Name = "txtJZFormulas";
            this.txtJZFormulas.Size = new System.Drawing.Size(179, 21);
            this.txtJZFormulas.TabIndex = 0;
            // 
            // btnJZFormulas
            // 
            this.btnJZFormulas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnJZFormulas.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnJZFormulas.BorderColor = System.Drawing.Color.Transparent;
            this.btnJZFormulas.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnJZFormulas.DownBack = null;
            this.btnJZFormulas.DownBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(153)))), ((int)(((byte)(75)))));
            this.btnJZFormulas.FadeGlow = false;
            this.btnJZFormulas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnJZFormulas.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnJZFormulas.ForeColor = System.Drawing.Color.White;
            this.btnJZFormulas.Image = ((System.Drawing.Image)(resources.GetObject("btnJZFormulas.Image")));
            this.btnJZFormulas.IsDrawBorder = false;
            this.btnJZFormulas.IsDrawGlass = false;
            this.btnJZFormulas.MouseBack = null;
            this.btnJZFormulas.MouseBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnJZFormulas.NormlBack = null;
            this.btnJZFormulas.Radius = 4;
            this.btnJZFormulas.Location = new System.Drawing.Point(181, 9);
            this.btnJZFormulas.Name = "btnJZFormulas";
            this.btnJZFormulas.Size = new System.Drawing.Size(33, 27);
            this.btnJZFormulas.TabIndex = 32;
            this.btnJZFormulas.UseVisualStyleBackColor = true;
            this.btnJZFormulas.Click += new System.EventHandler(this.QDSelectFormula);
            // 
            // txtJZFormulaParams
            // 
            this.txtJZFormulaParams.Location = new System.Drawing.Point(204, 9);
            this.txtJZFormulaParams.Name = "txtJZFormulaParams";
            this.txtJZFormulaParams.Size = new System.Drawing.Size(10, 21);
            this.txtJZFormulaParams.TabIndex = 33;
            this.txtJZFormulaParams.Visible = false;
            // 
            // flpJZFormulas
            // 
            this.flpJZFormulas.AutoSize = true;
            this.flpJZFormulas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flpJZFormulas.Location = new System.Drawing.Point(3, 48);
            this.flpJZFormulas.MaximumSize = new System.Drawing.Size(217, 0);
            this.flpJZFormulas.MinimumSize = new System.Drawing.Size(217, 0);
            this.flpJZFormulas.Name = "flpJZFormulas";
            this.flpJZFormulas.Size = new System.Drawing.Size(217, 0);
            this.flpJZFormulas.TabIndex = 33;
            this.flpJZFormulas.Visible = false;
            // 
            // panelKFFormulas
            // 
            this.panelKFFormulas.AutoSize = true;
            this.panelKFFormulas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelKFFormulas.Controls.Add(this.panel7);
            this.panelKFFormulas.Controls.Add(this.flpKFFormulas);
            this.panelKFFormulas.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panelKFFormulas.Location = new System.Drawing.Point(3, 289);
            this.panelKFFormulas.Name = "panelKFFormulas";
            this.panelKFFormulas.Size = new System.Drawing.Size(223, 47);
            this.panelKFFormulas.TabIndex = 5;
            // 
            // panel7
            // 
            this.panel7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel7.Controls.Add(this.txtKFFormulas);
            this.panel7.Controls.Add(this.btnKFFormulas);
            this.panel7.Controls.Add(this.txtKFFormulaParams);
            this.panel7.Location = new System.Drawing.Point(3, 3);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(217, 35);
            this.panel7.TabIndex = 0;
            // 
            // txtKFFormulas
            // 
            this.txtKFFormulas.Enabled = false;
            this.txtKFFormulas.Location = new System.Drawing.Point(3, 9);
            this.txtKFFormulas.Name = "txtKFFormulas";
            this.txtKFFormulas.Size = new System.Drawing.Size(179, 21);
            this.txtKFFormulas.TabIndex = 0;
            // 
            // btnKFFormulas
            // 
            this.btnKFFormulas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnKFFormulas.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnKFFormulas.BorderColor = System.Drawing.Color.Transparent;
            this.btnKFFormulas.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnKFFormulas.DownBack = null;
            this.btnKFFormulas.DownBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(153)))), ((int)(((byte)(75)))));
            this.btnKFFormulas.FadeGlow = false;
            this.btnKFFormulas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKFFormulas.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnKFFormulas.ForeColor = System.Drawing.Color.White;
            this.btnKFFormulas.Image = ((System.Drawing.Image)(resources.GetObject("btnKFFormulas.Image")));
            this.btnKFFormulas.IsDrawBorder = false;
            this.btnKFFormulas.IsDrawGlass = false;
            this.btnKFFormulas.MouseBack = null;
            this.btnKFFormulas.MouseBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnKFFormulas.NormlBack = null;
            this.btnKFFormulas.Radius = 4;
            this.btnKFFormulas.Location = new System.Drawing.Point(181, 5);
            this.btnKFFormulas.Name = "btnKFFormulas";
            this.btnKFFormulas.Size = new System.Drawing.Size(33, 27);
            this.btnKFFormulas.TabIndex = 32;
            this.btnKFFormulas.UseVisualStyleBackColor = true;
            this.btnKFFormulas.Click += new System.EventHandler(this.QDSelectFormula);
            // 
            // txtKFFormulaParams
            // 
            this.txtKFFormulaParams.Location = new System.Drawing.Point(204, 9);
            this.txtKFFormulaParams.Name = "txtKFFormulaParams";
            this.txtKFFormulaParams.Size = new System.Drawing.Size(10, 21);
            this.txtKFFormulaParams.TabIndex = 34;
            this.txtKFFormulaParams.Visible = false;
            // 
            // flpKFFormulas
            // 
            this.flpKFFormulas.AutoSize = true;
            this.flpKFFormulas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flpKFFormulas.Location = new System.Drawing.Point(3, 44);
            this.flpKFFormulas.MaximumSize = new System.Drawing.Size(217, 0);
            this.flpKFFormulas.MinimumSize = new System.Drawing.Size(217, 0);
            this.flpKFFormulas.Name = "flpKFFormulas";
            this.flpKFFormulas.Size = new System.Drawing.Size(217, 0);
            this.flpKFFormulas.TabIndex = 33;
            this.flpKFFormulas.Visible = false;
            // 
            // ZHDJParamEditCtl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "ZHDJParamEditCtl";
            this.Size = new System.Drawing.Size(232, 345);
            this.Load += new System.EventHandler(this.ZHDJParamEditCtl_Load);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.panelPingShenFW.ResumeLayout(false);
            this.panelQDFormulas.ResumeLayout(false);
            this.panelQDFormulas.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelQDKFFormulas.ResumeLayout(false);
            this.panelQDKFFormulas.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panelJiZhunFS.ResumeLayout(false);
            this.panelJiZhunFS.PerformLayout();
            this.panelTbSheZhiValue.ResumeLayout(false);
            this.panelTbSheZhiValue.PerformLayout();
            this.panelJZFormulas.ResumeLayout(false);
            this.panelJZFormulas.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panelKFFormulas.ResumeLayout(false);
            this.panelKFFormulas.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel panelPingShenFW;
        private Alvorio.CtlSkin.EpButton btnSelect;
        private System.Windows.Forms.ComboBox DDLPingShenFW;
        private System.Windows.Forms.FlowLayoutPanel panelQDFormulas;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtQDFormulas;
        private Alvorio.CtlSkin.EpButton btnQDFormulas;
        private System.Windows.Forms.FlowLayoutPanel panelQDKFFormulas;
        private System.Windows.Forms.Panel panel3;
        private Alvorio.CtlSkin.EpButton btnQDKFFormulas;
        private System.Windows.Forms.TextBox txtQDKFFormulas;
        private System.Windows.Forms.Panel panelJiZhunFS;
        private System.Windows.Forms.ComboBox DDLJiZhunFS;
        private System.Windows.Forms.Panel panelTbSheZhiValue;
        private System.Windows.Forms.TextBox txtTbSheZhiValue;
        private System.Windows.Forms.FlowLayoutPanel panelJZFormulas;
        private System.Windows.Forms.Panel panel5;
        private Alvorio.CtlSkin.EpButton btnJZFormulas;
        private System.Windows.Forms.TextBox txtJZFormulas;
        private System.Windows.Forms.FlowLayoutPanel panelKFFormulas;
        private System.Windows.Forms.Panel panel7;
        private Alvorio.CtlSkin.EpButton btnKFFormulas;
        private System.Windows.Forms.TextBox txtKFFormulas;
        private System.Windows.Forms.TextBox txtQDFormulaParams;
        private System.Windows.Forms.TextBox txtQDKFFormulaParams;
        private System.Windows.Forms.TextBox txtJZFormulaParams;
        private System.Windows.Forms.TextBox txtKFFormulaParams;
        private System.Windows.Forms.FlowLayoutPanel flpQDFormulas;
        private System.Windows.Forms.FlowLayoutPanel flpQDKFFormulas;
        private System.Windows.Forms.FlowLayoutPanel flpJZFormulas;
        private System.Windows.Forms.FlowLayoutPanel flpKFFormulas;
        private BrivoFen.Bizlogic.Component.EpNumberBox txtTXVal;
    }
}
