namespace LORNETIA
{
    partial class Fmfielddefine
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnsave = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtformula = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtsumrelation = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBoxformula = new System.Windows.Forms.GroupBox();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.btnadvanced = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtResult = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btncompile = new System.Windows.Forms.Button();
            this.txtcode = new System.Windows.Forms.TextBox();
            this.gbxtitle = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cbxIn_out = new System.Windows.Forms.ComboBox();
            this.chbAppendAttach = new System.Windows.Forms.CheckBox();
            this.chbFromOneEveryday = new System.Windows.Forms.CheckBox();
            this.chbNewbillAfterprint = new System.Windows.Forms.CheckBox();
            this.txtEnlargeRate = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cbxshortcut = new System.Windows.Forms.CheckBox();
            this.txtbillno = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cbxAppendDate = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbxShowMasterGrid = new System.Windows.Forms.CheckBox();
            this.txtperline = new System.Windows.Forms.TextBox();
            this.txttitle = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.btninit = new System.Windows.Forms.Button();
            this.btncopyfromexcel = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolInsertBlank = new System.Windows.Forms.ToolStripMenuItem();
            this.toolDeleteRow = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridView = new CustomDataGridView();
            this.groupBox1.SuspendLayout();
            this.groupBoxformula.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.gbxtitle.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // btnsave
            // 
            this.btnsave.Location = new System.Drawing.Point(923, 534);
            this.btnsave.Margin = new System.Windows.Forms.Padding(4);
            this.btnsave.Name = "btnsave";
            this.btnsave.Size = new System.Drawing.Size(199, 44);
            this.btnsave.TabIndex = 1;
            this.btnsave.Text = "保存";
            this.btnsave.UseVisualStyleBackColor = true;
            this.btnsave.Click += new System.EventHandler(this.btnsave_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(36, 21);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(503, 18);
            this.label1.TabIndex = 3;
            this.label1.Text = "栏目计算公式,例如: C=A*B,E=C+D";
            // 
            // txtformula
            // 
            this.txtformula.Font = new System.Drawing.Font("SimSun", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtformula.Location = new System.Drawing.Point(9, 91);
            this.txtformula.Margin = new System.Windows.Forms.Padding(4);
            this.txtformula.Name = "txtformula";
            this.txtformula.Size = new System.Drawing.Size(561, 36);
            this.txtformula.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(36, 58);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(404, 18);
            this.label2.TabIndex = 5;
            this.label2.Text = "多个公式之间用逗号分隔";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtsumrelation);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox1.Location = new System.Drawing.Point(923, 171);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(882, 105);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "合计关系";
            // 
            // txtsumrelation
            // 
            this.txtsumrelation.Font = new System.Drawing.Font("SimSun", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtsumrelation.Location = new System.Drawing.Point(5, 64);
            this.txtsumrelation.Margin = new System.Windows.Forms.Padding(4);
            this.txtsumrelation.Name = "txtsumrelation";
            this.txtsumrelation.Size = new System.Drawing.Size(566, 36);
            this.txtsumrelation.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(1, 35);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(863, 18);
            this.label3.TabIndex = 6;
            this.label3.Text = "明细栏目与主表栏目的合计关系,多个之间用逗号分隔";
            // 
            // groupBoxformula
            // 
            this.groupBoxformula.Controls.Add(this.label2);
            this.groupBoxformula.Controls.Add(this.txtformula);
            this.groupBoxformula.Controls.Add(this.label1);
            this.groupBoxformula.Location = new System.Drawing.Point(924, 6);
            this.groupBoxformula.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxformula.Name = "groupBoxformula";
            this.groupBoxformula.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxformula.Size = new System.Drawing.Size(881, 148);
            this.groupBoxformula.TabIndex = 7;
            this.groupBoxformula.TabStop = false;
            this.groupBoxformula.Visible = false;
            // 
            // btnadvanced
            // 
            this.btnadvanced.Location = new System.Drawing.Point(1349, 531);
            this.btnadvanced.Margin = new System.Windows.Forms.Padding(4);
            this.btnadvanced.Name = "btnadvanced";
            this.btnadvanced.Size = new System.Drawing.Size(187, 44);
            this.btnadvanced.TabIndex = 9;
            this.btnadvanced.Text = "高级";
            this.btnadvanced.UseVisualStyleBackColor = true;
            this.btnadvanced.Visible = false;
            this.btnadvanced.Click += new System.EventHandler(this.btnadvanced_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.txtResult);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.btncompile);
            this.groupBox2.Controls.Add(this.txtcode);
            this.groupBox2.Location = new System.Drawing.Point(31, 571);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(1606, 220);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Visible = false;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(979, 38);
            this.button1.Margin = new System.Windows.Forms.Padding(4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(147, 29);
            this.button1.TabIndex = 5;
            this.button1.Text = "使用帮助";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 39);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(456, 15);
            this.label5.TabIndex = 4;
            this.label5.Text = "在下面输入代码,编译通过后保存到数据库";
            // 
            // txtResult
            // 
            this.txtResult.Location = new System.Drawing.Point(1032, 75);
            this.txtResult.Margin = new System.Windows.Forms.Padding(4);
            this.txtResult.Multiline = true;
            this.txtResult.Name = "txtResult";
            this.txtResult.ReadOnly = true;
            this.txtResult.Size = new System.Drawing.Size(484, 137);
            this.txtResult.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 19);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(1262, 15);
            this.label4.TabIndex = 2;
            this.label4.Text = "代码在单据窗口中执行,可使用fm(单据窗口)和db1(数据库)两个参数";
            // 
            // btncompile
            // 
            this.btncompile.Location = new System.Drawing.Point(1318, 26);
            this.btncompile.Margin = new System.Windows.Forms.Padding(4);
            this.btncompile.Name = "btncompile";
            this.btncompile.Size = new System.Drawing.Size(147, 41);
            this.btncompile.TabIndex = 1;
            this.btncompile.Text = "编译";
            this.btncompile.UseVisualStyleBackColor = true;
            this.btncompile.Click += new System.EventHandler(this.btncompile_Click);
            // 
            // txtcode
            // 
            this.txtcode.Location = new System.Drawing.Point(20, 75);
            this.txtcode.Margin = new System.Windows.Forms.Padding(4);
            this.txtcode.Multiline = true;
            this.txtcode.Name = "txtcode";
            this.txtcode.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtcode.Size = new System.Drawing.Size(1004, 137);
            this.txtcode.TabIndex = 0;
            // 
            // gbxtitle
            // 
            this.gbxtitle.Controls.Add(this.label9);
            this.gbxtitle.Controls.Add(this.cbxIn_out);
            this.gbxtitle.Controls.Add(this.chbAppendAttach);
            this.gbxtitle.Controls.Add(this.chbFromOneEveryday);
            this.gbxtitle.Controls.Add(this.chbNewbillAfterprint);
            this.gbxtitle.Controls.Add(this.txtEnlargeRate);
            this.gbxtitle.Controls.Add(this.label8);
            this.gbxtitle.Controls.Add(this.cbxshortcut);
            this.gbxtitle.Controls.Add(this.txtbillno);
            this.gbxtitle.Controls.Add(this.label7);
            this.gbxtitle.Controls.Add(this.cbxAppendDate);
            this.gbxtitle.Controls.Add(this.label6);
            this.gbxtitle.Controls.Add(this.cbxShowMasterGrid);
            this.gbxtitle.Controls.Add(this.txtperline);
            this.gbxtitle.Controls.Add(this.txttitle);
            this.gbxtitle.Location = new System.Drawing.Point(928, 284);
            this.gbxtitle.Margin = new System.Windows.Forms.Padding(4);
            this.gbxtitle.Name = "gbxtitle";
            this.gbxtitle.Padding = new System.Windows.Forms.Padding(4);
            this.gbxtitle.Size = new System.Drawing.Size(877, 242);
            this.gbxtitle.TabIndex = 11;
            this.gbxtitle.TabStop = false;
            this.gbxtitle.Text = "单据标题";
            this.gbxtitle.Visible = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(2, 218);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(275, 15);
            this.label9.TabIndex = 24;
            this.label9.Text = "出入库方向";
            // 
            // cbxIn_out
            // 
            this.cbxIn_out.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxIn_out.FormattingEnabled = true;
            this.cbxIn_out.Items.AddRange(new object[] {
            "0",
            "-1",
            "1"});
            this.cbxIn_out.Location = new System.Drawing.Point(300, 215);
            this.cbxIn_out.Name = "cbxIn_out";
            this.cbxIn_out.Size = new System.Drawing.Size(59, 23);
            this.cbxIn_out.TabIndex = 23;
            this.cbxIn_out.Click += new System.EventHandler(this.cbxIn_out_Click);
            // 
            // chbAppendAttach
            // 
            this.chbAppendAttach.AutoSize = true;
            this.chbAppendAttach.Location = new System.Drawing.Point(3, 189);
            this.chbAppendAttach.Margin = new System.Windows.Forms.Padding(4);
            this.chbAppendAttach.Name = "chbAppendAttach";
            this.chbAppendAttach.Size = new System.Drawing.Size(149, 19);
            this.chbAppendAttach.TabIndex = 20;
            this.chbAppendAttach.Text = "附加附件";
            this.chbAppendAttach.UseVisualStyleBackColor = true;
            this.chbAppendAttach.Click += new System.EventHandler(this.chbAppendAttach_Click);
            // 
            // chbFromOneEveryday
            // 
            this.chbFromOneEveryday.AutoSize = true;
            this.chbFromOneEveryday.Location = new System.Drawing.Point(348, 81);
            this.chbFromOneEveryday.Margin = new System.Windows.Forms.Padding(4);
            this.chbFromOneEveryday.Name = "chbFromOneEveryday";
            this.chbFromOneEveryday.Size = new System.Drawing.Size(172, 19);
            this.chbFromOneEveryday.TabIndex = 19;
            this.chbFromOneEveryday.Text = "每天从1开始编号";
            this.chbFromOneEveryday.UseVisualStyleBackColor = true;
            this.chbFromOneEveryday.CheckedChanged += new System.EventHandler(this.chbFromOneEveryday_CheckedChanged);
            // 
            // chbNewbillAfterprint
            // 
            this.chbNewbillAfterprint.AutoSize = true;
            this.chbNewbillAfterprint.Location = new System.Drawing.Point(3, 130);
            this.chbNewbillAfterprint.Margin = new System.Windows.Forms.Padding(4);
            this.chbNewbillAfterprint.Name = "chbNewbillAfterprint";
            this.chbNewbillAfterprint.Size = new System.Drawing.Size(374, 19);
            this.chbNewbillAfterprint.TabIndex = 18;
            this.chbNewbillAfterprint.Text = "打印后自动新建单据";
            this.chbNewbillAfterprint.UseVisualStyleBackColor = true;
            this.chbNewbillAfterprint.CheckedChanged += new System.EventHandler(this.chbNewbillAfterprint_CheckedChanged);
            this.chbNewbillAfterprint.Click += new System.EventHandler(this.chbNewbillAfterprint_Click);
            // 
            // txtEnlargeRate
            // 
            this.txtEnlargeRate.Location = new System.Drawing.Point(332, 153);
            this.txtEnlargeRate.Margin = new System.Windows.Forms.Padding(4);
            this.txtEnlargeRate.Name = "txtEnlargeRate";
            this.txtEnlargeRate.Size = new System.Drawing.Size(83, 25);
            this.txtEnlargeRate.TabIndex = 17;
            this.txtEnlargeRate.TextChanged += new System.EventHandler(this.txtEnlargeRate_TextChanged);
            this.txtEnlargeRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEnlargeRate_KeyPress_1);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(229, 159);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(105, 15);
            this.label8.TabIndex = 16;
            this.label8.Text = "放大比例";
            // 
            // cbxshortcut
            // 
            this.cbxshortcut.AutoSize = true;
            this.cbxshortcut.Location = new System.Drawing.Point(3, 159);
            this.cbxshortcut.Margin = new System.Windows.Forms.Padding(4);
            this.cbxshortcut.Name = "cbxshortcut";
            this.cbxshortcut.Size = new System.Drawing.Size(209, 19);
            this.cbxshortcut.TabIndex = 15;
            this.cbxshortcut.Text = "启动时直接打开此单据";
            this.cbxshortcut.UseVisualStyleBackColor = true;
            this.cbxshortcut.CheckedChanged += new System.EventHandler(this.cbxshortcut_CheckedChanged_1);
            this.cbxshortcut.Click += new System.EventHandler(this.cbxshortcut_Click);
            // 
            // txtbillno
            // 
            this.txtbillno.Location = new System.Drawing.Point(232, 86);
            this.txtbillno.Margin = new System.Windows.Forms.Padding(4);
            this.txtbillno.MaxLength = 20;
            this.txtbillno.Name = "txtbillno";
            this.txtbillno.Size = new System.Drawing.Size(103, 25);
            this.txtbillno.TabIndex = 12;
            this.txtbillno.Text = "1";
            this.txtbillno.TextChanged += new System.EventHandler(this.txtEnlargeRate_TextChanged);
            this.txtbillno.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEnlargeRate_KeyPress);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 92);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(196, 15);
            this.label7.TabIndex = 11;
            this.label7.Text = "单据编号起始值";
            // 
            // cbxAppendDate
            // 
            this.cbxAppendDate.AutoSize = true;
            this.cbxAppendDate.Location = new System.Drawing.Point(348, 102);
            this.cbxAppendDate.Margin = new System.Windows.Forms.Padding(4);
            this.cbxAppendDate.Name = "cbxAppendDate";
            this.cbxAppendDate.Size = new System.Drawing.Size(149, 19);
            this.cbxAppendDate.TabIndex = 10;
            this.cbxAppendDate.Text = "编号附加日期";
            this.cbxAppendDate.UseVisualStyleBackColor = true;
            this.cbxAppendDate.CheckedChanged += new System.EventHandler(this.cbxAppendDate_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 61);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(180, 15);
            this.label6.TabIndex = 6;
            this.label6.Text = "流水号起始值";
            // 
            // cbxShowMasterGrid
            // 
            this.cbxShowMasterGrid.AutoSize = true;
            this.cbxShowMasterGrid.Location = new System.Drawing.Point(431, 155);
            this.cbxShowMasterGrid.Margin = new System.Windows.Forms.Padding(4);
            this.cbxShowMasterGrid.Name = "cbxShowMasterGrid";
            this.cbxShowMasterGrid.Size = new System.Drawing.Size(104, 19);
            this.cbxShowMasterGrid.TabIndex = 3;
            this.cbxShowMasterGrid.Text = "显示主表";
            this.cbxShowMasterGrid.UseVisualStyleBackColor = true;
            this.cbxShowMasterGrid.CheckedChanged += new System.EventHandler(this.cbxshortcut_CheckedChanged_1);
            this.cbxShowMasterGrid.Click += new System.EventHandler(this.cbxShowMasterGrid_Click);
            // 
            // txtperline
            // 
            this.txtperline.Location = new System.Drawing.Point(232, 56);
            this.txtperline.Margin = new System.Windows.Forms.Padding(4);
            this.txtperline.MaxLength = 20;
            this.txtperline.Name = "txtperline";
            this.txtperline.Size = new System.Drawing.Size(103, 25);
            this.txtperline.TabIndex = 2;
            this.txtperline.Text = "1";
            this.txtperline.TextChanged += new System.EventHandler(this.txtEnlargeRate_TextChanged);
            this.txtperline.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEnlargeRate_KeyPress);
            this.txtperline.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtperline_KeyUp);
            // 
            // txttitle
            // 
            this.txttitle.Location = new System.Drawing.Point(7, 21);
            this.txttitle.Margin = new System.Windows.Forms.Padding(4);
            this.txttitle.Name = "txttitle";
            this.txttitle.Size = new System.Drawing.Size(548, 25);
            this.txttitle.TabIndex = 0;
            this.txttitle.TextChanged += new System.EventHandler(this.txttitle_TextChanged);
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox1.Location = new System.Drawing.Point(28, 439);
            this.textBox1.Margin = new System.Windows.Forms.Padding(4);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(885, 146);
            this.textBox1.TabIndex = 12;
            this.textBox1.Text = "说明:每行定义一个栏目,填写栏目标题和宽度,可设置默认值和取值规则。右键可插入空行或删除行。";
            // 
            // btninit
            // 
            this.btninit.Location = new System.Drawing.Point(20, 399);
            this.btninit.Margin = new System.Windows.Forms.Padding(4);
            this.btninit.Name = "btninit";
            this.btninit.Size = new System.Drawing.Size(197, 40);
            this.btninit.TabIndex = 13;
            this.btninit.Text = "初始化栏目";
            this.btninit.UseVisualStyleBackColor = true;
            this.btninit.Click += new System.EventHandler(this.btninit_Click);
            // 
            // btncopyfromexcel
            // 
            this.btncopyfromexcel.Location = new System.Drawing.Point(260, 401);
            this.btncopyfromexcel.Margin = new System.Windows.Forms.Padding(4);
            this.btncopyfromexcel.Name = "btncopyfromexcel";
            this.btncopyfromexcel.Size = new System.Drawing.Size(209, 36);
            this.btncopyfromexcel.TabIndex = 14;
            this.btncopyfromexcel.Text = "从Excel复制栏目";
            this.btncopyfromexcel.UseVisualStyleBackColor = true;
            this.btncopyfromexcel.Click += new System.EventHandler(this.btncopyfromexcel_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolInsertBlank,
            this.toolDeleteRow});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(124, 52);
            // 
            // toolInsertBlank
            // 
            this.toolInsertBlank.Name = "toolInsertBlank";
            this.toolInsertBlank.Size = new System.Drawing.Size(123, 24);
            this.toolInsertBlank.Text = "插入空行";
            this.toolInsertBlank.Click += new System.EventHandler(this.toolInsertBlank_Click);
            // 
            // toolDeleteRow
            // 
            this.toolDeleteRow.Name = "toolDeleteRow";
            this.toolDeleteRow.Size = new System.Drawing.Size(123, 24);
            this.toolDeleteRow.Text = "删除行";
            this.toolDeleteRow.Click += new System.EventHandler(this.toolDeleteRow_Click);
            // 
            // dataGridView
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView.ColumnHeadersHeight = 29;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView.ContextMenuStrip = this.contextMenuStrip1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView.EnterKeyTo = DataGridViewEnterKeyTo.NextColumn;
            this.dataGridView.Location = new System.Drawing.Point(16, 15);
            this.dataGridView.Margin = new System.Windows.Forms.Padding(4);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersWidth = 51;
            this.dataGridView.RowTemplate.Height = 23;
            this.dataGridView.Size = new System.Drawing.Size(904, 376);
            this.dataGridView.TabIndex = 2;
            this.dataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellClick);
            this.dataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellContentClick);
            this.dataGridView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView_RowPostPaint);
            // 
            // Fmfielddefine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1818, 799);
            this.Controls.Add(this.btncopyfromexcel);
            this.Controls.Add(this.btninit);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.gbxtitle);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnadvanced);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.btnsave);
            this.Controls.Add(this.groupBoxformula);
            this.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "Fmfielddefine";
            this.Text = "Fmfielddefine";
            this.Load += new System.EventHandler(this.Fmfielddefine_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxformula.ResumeLayout(false);
            this.groupBoxformula.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.gbxtitle.ResumeLayout(false);
            this.gbxtitle.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnsave;
        private CustomDataGridView dataGridView;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtformula;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtsumrelation;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBoxformula;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.Button btnadvanced;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btncompile;
        private System.Windows.Forms.TextBox txtcode;
        private System.Windows.Forms.TextBox txtResult;
        private System.Windows.Forms.GroupBox gbxtitle;
        private System.Windows.Forms.TextBox txttitle;
        private System.Windows.Forms.TextBox txtperline;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button btninit;
        private System.Windows.Forms.Button btncopyfromexcel;
        private System.Windows.Forms.CheckBox cbxShowMasterGrid;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox cbxAppendDate;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtbillno;
        private System.Windows.Forms.CheckBox cbxshortcut;
        private System.Windows.Forms.TextBox txtEnlargeRate;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.CheckBox chbNewbillAfterprint;
        private System.Windows.Forms.CheckBox chbFromOneEveryday;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolInsertBlank;
        private System.Windows.Forms.ToolStripMenuItem toolDeleteRow;
        private System.Windows.Forms.CheckBox chbAppendAttach;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cbxIn_out;
    }
}
