
namespace LORNETIA
{
    partial class Fmlookup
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.lbxnumberfield = new System.Windows.Forms.ListBox();
            this.lbxgroup = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnquerygroup = new System.Windows.Forms.Button();
            this.btnsum = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnexport = new System.Windows.Forms.Button();
            this.btnquerybydate = new System.Windows.Forms.Button();
            this.txtkeyword = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.dtp1 = new System.Windows.Forms.DateTimePicker();
            this.dtp2 = new System.Windows.Forms.DateTimePicker();
            this.btnmodify = new System.Windows.Forms.Button();
            this.txtWord = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btncopynewbill = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtdetailword = new System.Windows.Forms.TextBox();
            this.txtBillcodeTo = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btndelete = new System.Windows.Forms.Button();
            this.lbxAllfield = new System.Windows.Forms.ListBox();
            this.lblselectfield = new System.Windows.Forms.Label();
            this.lblSelectedField = new System.Windows.Forms.Label();
            this.txtBycondition = new System.Windows.Forms.TextBox();
            this.btnByCondition = new System.Windows.Forms.Button();
            this.btnByConditiondetail = new System.Windows.Forms.Button();
            this.btnCopyTo = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnPreview = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolbatchappenddata = new System.Windows.Forms.ToolStripMenuItem();
            this.toolPasteGridData = new System.Windows.Forms.ToolStripMenuItem();
            this.toolmenuimport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolmenudelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolmenusavedata = new System.Windows.Forms.ToolStripMenuItem();
            this.toolexecelExport = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridView = new CustomDataGridView();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.chbbyfromto = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.lbxnumberfield);
            this.groupBox1.Controls.Add(this.lbxgroup);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.btnquerygroup);
            this.groupBox1.Location = new System.Drawing.Point(595, 56);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(637, 231);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // textBox1
            // 
            this.textBox1.Enabled = false;
            this.textBox1.Font = new System.Drawing.Font("", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox1.Location = new System.Drawing.Point(0, 89);
            this.textBox1.Margin = new System.Windows.Forms.Padding(4);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(219, 142);
            this.textBox1.TabIndex = 18;
            this.textBox1.Text = "";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(409, 14);
            this.label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(127, 15);
            this.label11.TabIndex = 16;
            this.label11.Text = "";
            // 
            // lbxnumberfield
            // 
            this.lbxnumberfield.Font = new System.Drawing.Font("", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbxnumberfield.FormattingEnabled = true;
            this.lbxnumberfield.ItemHeight = 17;
            this.lbxnumberfield.Location = new System.Drawing.Point(412, 32);
            this.lbxnumberfield.Margin = new System.Windows.Forms.Padding(4);
            this.lbxnumberfield.Name = "lbxnumberfield";
            this.lbxnumberfield.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lbxnumberfield.Size = new System.Drawing.Size(159, 140);
            this.lbxnumberfield.TabIndex = 15;
            // 
            // lbxgroup
            // 
            this.lbxgroup.Font = new System.Drawing.Font("", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbxgroup.FormattingEnabled = true;
            this.lbxgroup.ItemHeight = 17;
            this.lbxgroup.Location = new System.Drawing.Point(224, 34);
            this.lbxgroup.Margin = new System.Windows.Forms.Padding(4);
            this.lbxgroup.Name = "lbxgroup";
            this.lbxgroup.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lbxgroup.Size = new System.Drawing.Size(159, 191);
            this.lbxgroup.TabIndex = 14;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(225, 12);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(97, 15);
            this.label2.TabIndex = 13;
            this.label2.Text = "";
            // 
            // btnquerygroup
            // 
            this.btnquerygroup.Location = new System.Drawing.Point(55, 29);
            this.btnquerygroup.Margin = new System.Windows.Forms.Padding(4);
            this.btnquerygroup.Name = "btnquerygroup";
            this.btnquerygroup.Size = new System.Drawing.Size(109, 48);
            this.btnquerygroup.TabIndex = 8;
            this.btnquerygroup.Text = "";
            this.btnquerygroup.UseVisualStyleBackColor = true;
            this.btnquerygroup.Click += new System.EventHandler(this.btnquerygroup_Click);
            // 
            // btnsum
            // 
            this.btnsum.Location = new System.Drawing.Point(902, 3);
            this.btnsum.Margin = new System.Windows.Forms.Padding(4);
            this.btnsum.Name = "btnsum";
            this.btnsum.Size = new System.Drawing.Size(103, 46);
            this.btnsum.TabIndex = 7;
            this.btnsum.Text = "";
            this.btnsum.UseVisualStyleBackColor = true;
            this.btnsum.Click += new System.EventHandler(this.btnsum_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(317, 20);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(67, 15);
            this.label7.TabIndex = 2;
            this.label7.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(55, 19);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "";
            // 
            // btnexport
            // 
            this.btnexport.Location = new System.Drawing.Point(789, 288);
            this.btnexport.Margin = new System.Windows.Forms.Padding(4);
            this.btnexport.Name = "btnexport";
            this.btnexport.Size = new System.Drawing.Size(113, 29);
            this.btnexport.TabIndex = 6;
            this.btnexport.Text = "";
            this.btnexport.UseVisualStyleBackColor = true;
            this.btnexport.Click += new System.EventHandler(this.btnexport_Click);
            // 
            // btnquerybydate
            // 
            this.btnquerybydate.Location = new System.Drawing.Point(1219, 3);
            this.btnquerybydate.Margin = new System.Windows.Forms.Padding(4);
            this.btnquerybydate.Name = "btnquerybydate";
            this.btnquerybydate.Size = new System.Drawing.Size(139, 46);
            this.btnquerybydate.TabIndex = 5;
            this.btnquerybydate.Text = "";
            this.btnquerybydate.UseVisualStyleBackColor = true;
            this.btnquerybydate.Click += new System.EventHandler(this.btnquerybydate_Click);
            // 
            // txtkeyword
            // 
            this.txtkeyword.Location = new System.Drawing.Point(405, 296);
            this.txtkeyword.Margin = new System.Windows.Forms.Padding(4);
            this.txtkeyword.Name = "txtkeyword";
            this.txtkeyword.Size = new System.Drawing.Size(333, 25);
            this.txtkeyword.TabIndex = 10;
            this.txtkeyword.TextChanged += new System.EventHandler(this.txtkeyword_TextChanged);
            this.txtkeyword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtkeyword_KeyPress);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(61, 300);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(308, 15);
            this.label8.TabIndex = 9;
            this.label8.Text = "";
            // 
            // dtp1
            // 
            this.dtp1.CustomFormat = "yyyy-MM-dd";
            this.dtp1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp1.Location = new System.Drawing.Point(133, 15);
            this.dtp1.Margin = new System.Windows.Forms.Padding(4);
            this.dtp1.Name = "dtp1";
            this.dtp1.Size = new System.Drawing.Size(175, 25);
            this.dtp1.TabIndex = 11;
            this.dtp1.Value = new System.DateTime(2019, 4, 11, 10, 42, 0, 0);
            this.dtp1.ValueChanged += new System.EventHandler(this.dtp1_ValueChanged);
            // 
            // dtp2
            // 
            this.dtp2.CustomFormat = "yyyy-MM-dd";
            this.dtp2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp2.Location = new System.Drawing.Point(400, 12);
            this.dtp2.Margin = new System.Windows.Forms.Padding(4);
            this.dtp2.Name = "dtp2";
            this.dtp2.Size = new System.Drawing.Size(187, 25);
            this.dtp2.TabIndex = 12;
            this.dtp2.ValueChanged += new System.EventHandler(this.dtp2_ValueChanged);
            // 
            // btnmodify
            // 
            this.btnmodify.Enabled = false;
            this.btnmodify.Location = new System.Drawing.Point(982, 288);
            this.btnmodify.Margin = new System.Windows.Forms.Padding(4);
            this.btnmodify.Name = "btnmodify";
            this.btnmodify.Size = new System.Drawing.Size(113, 29);
            this.btnmodify.TabIndex = 13;
            this.btnmodify.Text = "";
            this.btnmodify.UseVisualStyleBackColor = true;
            this.btnmodify.Click += new System.EventHandler(this.btnmodify_Click);
            // 
            // txtWord
            // 
            this.txtWord.Location = new System.Drawing.Point(688, 12);
            this.txtWord.Margin = new System.Windows.Forms.Padding(4);
            this.txtWord.Name = "txtWord";
            this.txtWord.Size = new System.Drawing.Size(159, 25);
            this.txtWord.TabIndex = 14;
            this.txtWord.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWord_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(613, 19);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 15);
            this.label3.TabIndex = 15;
            this.label3.Text = "";
            // 
            // btncopynewbill
            // 
            this.btncopynewbill.Enabled = false;
            this.btncopynewbill.Location = new System.Drawing.Point(1368, 288);
            this.btncopynewbill.Margin = new System.Windows.Forms.Padding(4);
            this.btncopynewbill.Name = "btncopynewbill";
            this.btncopynewbill.Size = new System.Drawing.Size(125, 29);
            this.btncopynewbill.TabIndex = 16;
            this.btncopynewbill.Text = "";
            this.btncopynewbill.UseVisualStyleBackColor = true;
            this.btncopynewbill.Click += new System.EventHandler(this.btncopynewbill_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(1028, 19);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 15);
            this.label4.TabIndex = 18;
            this.label4.Text = "";
            // 
            // txtdetailword
            // 
            this.txtdetailword.Location = new System.Drawing.Point(1119, 15);
            this.txtdetailword.Margin = new System.Windows.Forms.Padding(4);
            this.txtdetailword.Name = "txtdetailword";
            this.txtdetailword.Size = new System.Drawing.Size(92, 25);
            this.txtdetailword.TabIndex = 17;
            // 
            // txtBillcodeTo
            // 
            this.txtBillcodeTo.Location = new System.Drawing.Point(442, 88);
            this.txtBillcodeTo.Margin = new System.Windows.Forms.Padding(4);
            this.txtBillcodeTo.Name = "txtBillcodeTo";
            this.txtBillcodeTo.Size = new System.Drawing.Size(145, 25);
            this.txtBillcodeTo.TabIndex = 26;
            this.txtBillcodeTo.TextChanged += new System.EventHandler(this.txtBillcodeTo_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(410, 93);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(22, 15);
            this.label6.TabIndex = 25;
            this.label6.Text = "";
            // 
            // btndelete
            // 
            this.btndelete.Location = new System.Drawing.Point(1561, 288);
            this.btndelete.Margin = new System.Windows.Forms.Padding(4);
            this.btndelete.Name = "btndelete";
            this.btndelete.Size = new System.Drawing.Size(113, 29);
            this.btndelete.TabIndex = 27;
            this.btndelete.Text = "";
            this.btndelete.UseVisualStyleBackColor = true;
            this.btndelete.Click += new System.EventHandler(this.btndelete_Click);
            // 
            // lbxAllfield
            // 
            this.lbxAllfield.Font = new System.Drawing.Font("", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbxAllfield.FormattingEnabled = true;
            this.lbxAllfield.ItemHeight = 17;
            this.lbxAllfield.Location = new System.Drawing.Point(52, 84);
            this.lbxAllfield.Margin = new System.Windows.Forms.Padding(4);
            this.lbxAllfield.Name = "lbxAllfield";
            this.lbxAllfield.Size = new System.Drawing.Size(159, 191);
            this.lbxAllfield.TabIndex = 28;
            this.lbxAllfield.Click += new System.EventHandler(this.lbxAllfield_Click);
            // 
            // lblselectfield
            // 
            this.lblselectfield.AutoSize = true;
            this.lblselectfield.Location = new System.Drawing.Point(49, 62);
            this.lblselectfield.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblselectfield.Name = "lblselectfield";
            this.lblselectfield.Size = new System.Drawing.Size(157, 15);
            this.lblselectfield.TabIndex = 29;
            this.lblselectfield.Text = "";
            // 
            // lblSelectedField
            // 
            this.lblSelectedField.AutoSize = true;
            this.lblSelectedField.Location = new System.Drawing.Point(255, 65);
            this.lblSelectedField.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSelectedField.Name = "lblSelectedField";
            this.lblSelectedField.Size = new System.Drawing.Size(52, 15);
            this.lblSelectedField.TabIndex = 30;
            this.lblSelectedField.Text = "";
            // 
            // txtBycondition
            // 
            this.txtBycondition.Location = new System.Drawing.Point(235, 88);
            this.txtBycondition.Margin = new System.Windows.Forms.Padding(4);
            this.txtBycondition.Name = "txtBycondition";
            this.txtBycondition.Size = new System.Drawing.Size(168, 25);
            this.txtBycondition.TabIndex = 31;
            // 
            // btnByCondition
            // 
            this.btnByCondition.Enabled = false;
            this.btnByCondition.Location = new System.Drawing.Point(235, 159);
            this.btnByCondition.Margin = new System.Windows.Forms.Padding(4);
            this.btnByCondition.Name = "btnByCondition";
            this.btnByCondition.Size = new System.Drawing.Size(209, 46);
            this.btnByCondition.TabIndex = 32;
            this.btnByCondition.Text = "";
            this.btnByCondition.UseVisualStyleBackColor = true;
            this.btnByCondition.Click += new System.EventHandler(this.btnByCondition_Click_1);
            // 
            // btnByConditiondetail
            // 
            this.btnByConditiondetail.Enabled = false;
            this.btnByConditiondetail.Location = new System.Drawing.Point(235, 219);
            this.btnByConditiondetail.Margin = new System.Windows.Forms.Padding(4);
            this.btnByConditiondetail.Name = "btnByConditiondetail";
            this.btnByConditiondetail.Size = new System.Drawing.Size(209, 46);
            this.btnByConditiondetail.TabIndex = 33;
            this.btnByConditiondetail.Text = "";
            this.btnByConditiondetail.UseVisualStyleBackColor = true;
            this.btnByConditiondetail.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnCopyTo
            // 
            this.btnCopyTo.Location = new System.Drawing.Point(1175, 288);
            this.btnCopyTo.Margin = new System.Windows.Forms.Padding(4);
            this.btnCopyTo.Name = "btnCopyTo";
            this.btnCopyTo.Size = new System.Drawing.Size(117, 29);
            this.btnCopyTo.TabIndex = 34;
            this.btnCopyTo.Text = "";
            this.btnCopyTo.UseVisualStyleBackColor = true;
            this.btnCopyTo.Click += new System.EventHandler(this.btnCopyTo_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Enabled = false;
            this.btnPrint.Location = new System.Drawing.Point(1366, 144);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(113, 48);
            this.btnPrint.TabIndex = 35;
            this.btnPrint.Text = "";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Enabled = false;
            this.btnPreview.Location = new System.Drawing.Point(1564, 146);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(113, 48);
            this.btnPreview.TabIndex = 36;
            this.btnPreview.Text = "";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label9.Location = new System.Drawing.Point(1239, 112);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(435, 15);
            this.label9.TabIndex = 37;
            this.label9.Text = "";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbatchappenddata,
            this.toolPasteGridData,
            this.toolmenuimport,
            this.toolmenudelete,
            this.toolStripSeparator1,
            this.toolmenusavedata,
            this.toolexecelExport});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(216, 182);
            // 
            // toolbatchappenddata
            // 
            this.toolbatchappenddata.Name = "toolbatchappenddata";
            this.toolbatchappenddata.Size = new System.Drawing.Size(215, 24);
            this.toolbatchappenddata.Text = "";
            this.toolbatchappenddata.Click += new System.EventHandler(this.toolbatchappenddata_Click);
            // 
            // toolPasteGridData
            // 
            this.toolPasteGridData.Enabled = false;
            this.toolPasteGridData.Name = "toolPasteGridData";
            this.toolPasteGridData.Size = new System.Drawing.Size(215, 24);
            this.toolPasteGridData.Text = "";
            this.toolPasteGridData.Click += new System.EventHandler(this.toolPasteGridData_Click);
            // 
            // toolmenuimport
            // 
            this.toolmenuimport.Name = "toolmenuimport";
            this.toolmenuimport.Size = new System.Drawing.Size(215, 24);
            this.toolmenuimport.Text = "";
            this.toolmenuimport.Click += new System.EventHandler(this.toolmenuimport_Click);
            // 
            // toolmenudelete
            // 
            this.toolmenudelete.Enabled = false;
            this.toolmenudelete.Name = "toolmenudelete";
            this.toolmenudelete.Size = new System.Drawing.Size(215, 24);
            this.toolmenudelete.Text = "";
            this.toolmenudelete.Click += new System.EventHandler(this.toolmenudelete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(212, 6);
            // 
            // toolmenusavedata
            // 
            this.toolmenusavedata.Enabled = false;
            this.toolmenusavedata.Name = "toolmenusavedata";
            this.toolmenusavedata.Size = new System.Drawing.Size(215, 24);
            this.toolmenusavedata.Text = "";
            this.toolmenusavedata.Click += new System.EventHandler(this.toolmenusavedata_Click);
            // 
            // toolexecelExport
            // 
            this.toolexecelExport.Name = "toolexecelExport";
            this.toolexecelExport.Size = new System.Drawing.Size(215, 24);
            this.toolexecelExport.Text = "";
            this.toolexecelExport.Click += new System.EventHandler(this.toolexecelExport_Click);
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridView.EnterKeyTo = DataGridViewEnterKeyTo.NextColumn;
            this.dataGridView.Location = new System.Drawing.Point(52, 330);
            this.dataGridView.Margin = new System.Windows.Forms.Padding(4);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersWidth = 51;
            this.dataGridView.RowTemplate.Height = 23;
            this.dataGridView.Size = new System.Drawing.Size(1681, 440);
            this.dataGridView.TabIndex = 0;
            this.dataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellContentClick);
            this.dataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
            this.dataGridView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView_RowPostPaint);
            // 
            // chbbyfromto
            // 
            this.chbbyfromto.AutoSize = true;
            this.chbbyfromto.Location = new System.Drawing.Point(237, 127);
            this.chbbyfromto.Name = "chbbyfromto";
            this.chbbyfromto.Size = new System.Drawing.Size(104, 19);
            this.chbbyfromto.TabIndex = 38;
            this.chbbyfromto.Text = "";
            this.chbbyfromto.UseVisualStyleBackColor = true;
            // 
            // Fmlookup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1876, 812);
            this.Controls.Add(this.chbbyfromto);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnCopyTo);
            this.Controls.Add(this.btnByConditiondetail);
            this.Controls.Add(this.btnByCondition);
            this.Controls.Add(this.txtBycondition);
            this.Controls.Add(this.lblSelectedField);
            this.Controls.Add(this.lblselectfield);
            this.Controls.Add(this.lbxAllfield);
            this.Controls.Add(this.btndelete);
            this.Controls.Add(this.txtBillcodeTo);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtdetailword);
            this.Controls.Add(this.btncopynewbill);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtWord);
            this.Controls.Add(this.btnmodify);
            this.Controls.Add(this.dtp2);
            this.Controls.Add(this.dtp1);
            this.Controls.Add(this.btnquerybydate);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btnexport);
            this.Controls.Add(this.btnsum);
            this.Controls.Add(this.txtkeyword);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dataGridView);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "Fmlookup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Fmlookup_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label1;
        private CustomDataGridView dataGridView;
        private System.Windows.Forms.Button btnexport;
        private System.Windows.Forms.Button btnquerybydate;
        private System.Windows.Forms.Button btnsum;
        private System.Windows.Forms.TextBox txtkeyword;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ListBox lbxnumberfield;
        private System.Windows.Forms.ListBox lbxgroup;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnquerygroup;
        private System.Windows.Forms.DateTimePicker dtp1;
        private System.Windows.Forms.DateTimePicker dtp2;
        private System.Windows.Forms.Button btnmodify;
        private System.Windows.Forms.TextBox txtWord;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btncopynewbill;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtdetailword;
        private System.Windows.Forms.TextBox txtBillcodeTo;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btndelete;
        private System.Windows.Forms.ListBox lbxAllfield;
        private System.Windows.Forms.Label lblselectfield;
        private System.Windows.Forms.Label lblSelectedField;
        private System.Windows.Forms.TextBox txtBycondition;
        private System.Windows.Forms.Button btnByCondition;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button btnByConditiondetail;
        private System.Windows.Forms.Button btnCopyTo;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolPasteGridData;
        private System.Windows.Forms.ToolStripMenuItem toolmenusavedata;
        private System.Windows.Forms.ToolStripMenuItem toolmenuimport;
        private System.Windows.Forms.ToolStripMenuItem toolbatchappenddata;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.ToolStripMenuItem toolmenudelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolexecelExport;
        private System.Windows.Forms.CheckBox chbbyfromto;
    }
}
