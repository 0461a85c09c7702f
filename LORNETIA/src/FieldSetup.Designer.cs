namespace LORNETIA
{
    partial class FieldSetup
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
            this.label1 = new System.Windows.Forms.Label();
            this.txtRemark = new System.Windows.Forms.TextBox();
            this.txtField = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cbxDefault = new System.Windows.Forms.ComboBox();
            this.cbxInputLookup = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnfrombill = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.cbxPopup = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.button4 = new System.Windows.Forms.Button();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label_base = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtlookuptable = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnimport = new System.Windows.Forms.Button();
            this.btndelall = new System.Windows.Forms.Button();
            this.btntoexcel = new System.Windows.Forms.Button();
            this.btnsave = new System.Windows.Forms.Button();
            this.btndel = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.dataGridView2 = new CustomDataGridView();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolpaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolcopyselection = new System.Windows.Forms.ToolStripMenuItem();
            this.btnappend = new System.Windows.Forms.Button();
            this.btndelete = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.dataGridView = new CustomDataGridView();
            this.btnselect = new System.Windows.Forms.Button();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSource2 = new System.Windows.Forms.BindingSource(this.components);
            this.label10 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.contextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "";
            // 
            // txtRemark
            // 
            this.txtRemark.Location = new System.Drawing.Point(88, 24);
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(110, 27);
            this.txtRemark.TabIndex = 1;
            this.txtRemark.TextChanged += new System.EventHandler(this.txtRemark_TextChanged);
            // 
            // txtField
            // 
            this.txtField.Enabled = false;
            this.txtField.Location = new System.Drawing.Point(287, 24);
            this.txtField.Name = "txtField";
            this.txtField.Size = new System.Drawing.Size(63, 27);
            this.txtField.TabIndex = 3;
            this.txtField.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.textBox2_MouseDoubleClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(202, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 18);
            this.label2.TabIndex = 2;
            this.label2.Text = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(351, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(98, 18);
            this.label3.TabIndex = 4;
            this.label3.Text = "";
            // 
            // cbxDefault
            // 
            this.cbxDefault.FormattingEnabled = true;
            this.cbxDefault.Items.AddRange(new object[] {
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            ""});
            this.cbxDefault.Location = new System.Drawing.Point(427, 24);
            this.cbxDefault.Name = "cbxDefault";
            this.cbxDefault.Size = new System.Drawing.Size(182, 25);
            this.cbxDefault.TabIndex = 5;
            this.cbxDefault.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.cbxDefault_MouseDoubleClick);
            // 
            // cbxInputLookup
            // 
            this.cbxInputLookup.AutoSize = true;
            this.cbxInputLookup.Location = new System.Drawing.Point(632, 27);
            this.cbxInputLookup.Name = "cbxInputLookup";
            this.cbxInputLookup.Size = new System.Drawing.Size(498, 22);
            this.cbxInputLookup.TabIndex = 6;
            this.cbxInputLookup.Text = "";
            this.cbxInputLookup.UseVisualStyleBackColor = true;
            this.cbxInputLookup.Click += new System.EventHandler(this.cbxInputLookup_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnfrombill);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.cbxPopup);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.button4);
            this.groupBox1.Controls.Add(this.comboBox2);
            this.groupBox1.Controls.Add(this.comboBox1);
            this.groupBox1.Controls.Add(this.label_base);
            this.groupBox1.Controls.Add(this.button3);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.txtlookuptable);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.btnimport);
            this.groupBox1.Controls.Add(this.btndelall);
            this.groupBox1.Controls.Add(this.btntoexcel);
            this.groupBox1.Controls.Add(this.btnsave);
            this.groupBox1.Controls.Add(this.btndel);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.dataGridView2);
            this.groupBox1.Controls.Add(this.btnappend);
            this.groupBox1.Controls.Add(this.btndelete);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.dataGridView);
            this.groupBox1.Location = new System.Drawing.Point(12, 59);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1461, 616);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Visible = false;
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // btnfrombill
            // 
            this.btnfrombill.Location = new System.Drawing.Point(20, 552);
            this.btnfrombill.Name = "btnfrombill";
            this.btnfrombill.Size = new System.Drawing.Size(203, 37);
            this.btnfrombill.TabIndex = 52;
            this.btnfrombill.Text = "";
            this.btnfrombill.UseVisualStyleBackColor = true;
            this.btnfrombill.Click += new System.EventHandler(this.btnfrombill_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(773, 24);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(638, 18);
            this.label9.TabIndex = 51;
            this.label9.Text = "";
            // 
            // cbxPopup
            // 
            this.cbxPopup.AutoSize = true;
            this.cbxPopup.Checked = true;
            this.cbxPopup.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxPopup.Location = new System.Drawing.Point(502, 23);
            this.cbxPopup.Name = "cbxPopup";
            this.cbxPopup.Size = new System.Drawing.Size(264, 22);
            this.cbxPopup.TabIndex = 50;
            this.cbxPopup.Text = "";
            this.cbxPopup.UseVisualStyleBackColor = true;
            this.cbxPopup.Click += new System.EventHandler(this.cbxPopup_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(730, 55);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(116, 18);
            this.label6.TabIndex = 49;
            this.label6.Text = "";
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(996, 48);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(113, 30);
            this.button4.TabIndex = 48;
            this.button4.Text = "";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(856, 52);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(118, 25);
            this.comboBox2.TabIndex = 47;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(582, 52);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(126, 25);
            this.comboBox1.TabIndex = 45;
            // 
            // label_base
            // 
            this.label_base.AutoSize = true;
            this.label_base.Location = new System.Drawing.Point(477, 57);
            this.label_base.Name = "label_base";
            this.label_base.Size = new System.Drawing.Size(98, 18);
            this.label_base.TabIndex = 44;
            this.label_base.Text = "";
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(996, 79);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(113, 30);
            this.button3.TabIndex = 43;
            this.button3.Text = "";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(582, 83);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(392, 27);
            this.textBox1.TabIndex = 42;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(464, 85);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(116, 18);
            this.label8.TabIndex = 41;
            this.label8.Text = "";
            // 
            // txtlookuptable
            // 
            this.txtlookuptable.Location = new System.Drawing.Point(280, 44);
            this.txtlookuptable.Name = "txtlookuptable";
            this.txtlookuptable.ReadOnly = true;
            this.txtlookuptable.Size = new System.Drawing.Size(197, 27);
            this.txtlookuptable.TabIndex = 40;
            this.txtlookuptable.TextChanged += new System.EventHandler(this.txtlookuptable_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(276, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(107, 18);
            this.label5.TabIndex = 39;
            this.label5.Text = "";
            // 
            // btnimport
            // 
            this.btnimport.Location = new System.Drawing.Point(292, 538);
            this.btnimport.Name = "btnimport";
            this.btnimport.Size = new System.Drawing.Size(187, 34);
            this.btnimport.TabIndex = 38;
            this.btnimport.Text = "";
            this.btnimport.UseVisualStyleBackColor = true;
            this.btnimport.Click += new System.EventHandler(this.btnimport_Click);
            // 
            // btndelall
            // 
            this.btndelall.Location = new System.Drawing.Point(930, 538);
            this.btndelall.Name = "btndelall";
            this.btndelall.Size = new System.Drawing.Size(159, 34);
            this.btndelall.TabIndex = 37;
            this.btndelall.Text = "";
            this.btndelall.UseVisualStyleBackColor = true;
            this.btndelall.Click += new System.EventHandler(this.btndelall_Click);
            // 
            // btntoexcel
            // 
            this.btntoexcel.Location = new System.Drawing.Point(493, 538);
            this.btntoexcel.Name = "btntoexcel";
            this.btntoexcel.Size = new System.Drawing.Size(123, 34);
            this.btntoexcel.TabIndex = 36;
            this.btntoexcel.Text = "";
            this.btntoexcel.UseVisualStyleBackColor = true;
            this.btntoexcel.Click += new System.EventHandler(this.btntoexcel_Click);
            // 
            // btnsave
            // 
            this.btnsave.Location = new System.Drawing.Point(634, 538);
            this.btnsave.Name = "btnsave";
            this.btnsave.Size = new System.Drawing.Size(123, 34);
            this.btnsave.TabIndex = 34;
            this.btnsave.Text = "";
            this.btnsave.UseVisualStyleBackColor = true;
            this.btnsave.Click += new System.EventHandler(this.btnsave_Click);
            // 
            // btndel
            // 
            this.btndel.Location = new System.Drawing.Point(781, 538);
            this.btndel.Name = "btndel";
            this.btndel.Size = new System.Drawing.Size(87, 34);
            this.btndel.TabIndex = 35;
            this.btndel.Text = "";
            this.btndel.UseVisualStyleBackColor = true;
            this.btndel.Click += new System.EventHandler(this.btndel_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(280, 77);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(178, 32);
            this.button1.TabIndex = 33;
            this.button1.Text = "";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // dataGridView2
            // 
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.ContextMenuStrip = this.contextMenu;
            this.dataGridView2.EnterKeyTo = DataGridViewEnterKeyTo.NextColumn;
            this.dataGridView2.Location = new System.Drawing.Point(271, 111);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.RowHeadersWidth = 51;
            this.dataGridView2.RowTemplate.Height = 23;
            this.dataGridView2.Size = new System.Drawing.Size(1159, 393);
            this.dataGridView2.TabIndex = 32;
            this.dataGridView2.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView2_CellValueChanged);
            this.dataGridView2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView2_KeyDown);
            // 
            // contextMenu
            // 
            this.contextMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolpaste,
            this.toolcopyselection});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(109, 52);
            // 
            // toolpaste
            // 
            this.toolpaste.Name = "toolpaste";
            this.toolpaste.Size = new System.Drawing.Size(108, 24);
            this.toolpaste.Text = "";
            this.toolpaste.Click += new System.EventHandler(this.toolpaste_Click);
            // 
            // toolcopyselection
            // 
            this.toolcopyselection.Name = "toolcopyselection";
            this.toolcopyselection.Size = new System.Drawing.Size(108, 24);
            this.toolcopyselection.Text = "";
            this.toolcopyselection.Click += new System.EventHandler(this.toolcopyselection_Click);
            // 
            // btnappend
            // 
            this.btnappend.Location = new System.Drawing.Point(20, 510);
            this.btnappend.Name = "btnappend";
            this.btnappend.Size = new System.Drawing.Size(98, 34);
            this.btnappend.TabIndex = 31;
            this.btnappend.Text = "";
            this.btnappend.UseVisualStyleBackColor = true;
            this.btnappend.Click += new System.EventHandler(this.btnappend_Click);
            // 
            // btndelete
            // 
            this.btndelete.Location = new System.Drawing.Point(125, 510);
            this.btndelete.Name = "btndelete";
            this.btndelete.Size = new System.Drawing.Size(98, 34);
            this.btndelete.TabIndex = 30;
            this.btndelete.Text = "";
            this.btndelete.UseVisualStyleBackColor = true;
            this.btndelete.Click += new System.EventHandler(this.btndelete_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(224, 18);
            this.label4.TabIndex = 2;
            this.label4.Text = "";
            // 
            // dataGridView
            // 
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.EnterKeyTo = DataGridViewEnterKeyTo.NextColumn;
            this.dataGridView.Location = new System.Drawing.Point(12, 41);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersWidth = 51;
            this.dataGridView.RowTemplate.Height = 23;
            this.dataGridView.Size = new System.Drawing.Size(253, 463);
            this.dataGridView.TabIndex = 1;
            this.dataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellClick);
            this.dataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellValueChanged);
            // 
            // btnselect
            // 
            this.btnselect.Location = new System.Drawing.Point(1146, 19);
            this.btnselect.Name = "btnselect";
            this.btnselect.Size = new System.Drawing.Size(123, 34);
            this.btnselect.TabIndex = 50;
            this.btnselect.Text = "";
            this.btnselect.UseVisualStyleBackColor = true;
            this.btnselect.Click += new System.EventHandler(this.btnselect_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.Location = new System.Drawing.Point(424, 6);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(247, 15);
            this.label10.TabIndex = 52;
            this.label10.Text = "";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new System.Drawing.Point(12, 3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(240, 15);
            this.label7.TabIndex = 53;
            this.label7.Text = "";
            // 
            // FieldSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1512, 687);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.btnselect);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cbxInputLookup);
            this.Controls.Add(this.cbxDefault);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtField);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtRemark);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "FieldSetup";
            this.Text = "";
            this.Load += new System.EventHandler(this.FieldSetup_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.contextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbxDefault;
        private System.Windows.Forms.CheckBox cbxInputLookup;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnappend;
        private System.Windows.Forms.Button btndelete;
        private CustomDataGridView dataGridView2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnimport;
        private System.Windows.Forms.Button btndelall;
        private System.Windows.Forms.Button btntoexcel;
        private System.Windows.Forms.Button btnsave;
        private System.Windows.Forms.Button btndel;
        private System.Windows.Forms.TextBox txtlookuptable;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button button4;
        public System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label_base;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.Button btnselect;
        private System.Windows.Forms.CheckBox cbxPopup;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.BindingSource bindingSource2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem toolpaste;
        private System.Windows.Forms.ToolStripMenuItem toolcopyselection;
        public CustomDataGridView dataGridView;
        public System.Windows.Forms.TextBox txtRemark;
        public System.Windows.Forms.TextBox txtField;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnfrombill;
    }
}
