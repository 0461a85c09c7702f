
namespace LORNETIA
{
    partial class Fmselectbill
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
            this.btnselect = new System.Windows.Forms.Button();
            this.btnnewbill = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txttitle = new System.Windows.Forms.TextBox();
            this.btnselectmodel = new System.Windows.Forms.Button();
            this.btndelete = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnup = new System.Windows.Forms.Button();
            this.btndown = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.btnExportModal = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cbxStartBillPrint = new System.Windows.Forms.CheckBox();
            this.btnsetuplogin = new System.Windows.Forms.Button();
            this.dataGridView = new CustomDataGridView();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolcurrentuser = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnquerystock = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnselect
            // 
            this.btnselect.Location = new System.Drawing.Point(556, 55);
            this.btnselect.Name = "btnselect";
            this.btnselect.Size = new System.Drawing.Size(208, 34);
            this.btnselect.TabIndex = 4;
            this.btnselect.Text = "选择单据";
            this.btnselect.UseVisualStyleBackColor = true;
            this.btnselect.Click += new System.EventHandler(this.btnselect_Click);
            // 
            // btnnewbill
            // 
            this.btnnewbill.Location = new System.Drawing.Point(24, 83);
            this.btnnewbill.Name = "btnnewbill";
            this.btnnewbill.Size = new System.Drawing.Size(208, 34);
            this.btnnewbill.TabIndex = 5;
            this.btnnewbill.Text = "新建单据";
            this.btnnewbill.UseVisualStyleBackColor = true;
            this.btnnewbill.Click += new System.EventHandler(this.btnnewbill_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 18);
            this.label1.TabIndex = 6;
            this.label1.Text = "新单名称：";
            // 
            // txttitle
            // 
            this.txttitle.Location = new System.Drawing.Point(24, 47);
            this.txttitle.Name = "txttitle";
            this.txttitle.Size = new System.Drawing.Size(208, 27);
            this.txttitle.TabIndex = 7;
            // 
            // btnselectmodel
            // 
            this.btnselectmodel.Location = new System.Drawing.Point(24, 135);
            this.btnselectmodel.Name = "btnselectmodel";
            this.btnselectmodel.Size = new System.Drawing.Size(208, 34);
            this.btnselectmodel.TabIndex = 8;
            this.btnselectmodel.Text = "从模板新建";
            this.btnselectmodel.UseVisualStyleBackColor = true;
            this.btnselectmodel.Click += new System.EventHandler(this.btnselectmodel_Click);
            // 
            // btndelete
            // 
            this.btndelete.Location = new System.Drawing.Point(556, 444);
            this.btndelete.Name = "btndelete";
            this.btndelete.Size = new System.Drawing.Size(208, 34);
            this.btndelete.TabIndex = 11;
            this.btndelete.Text = "删除单据";
            this.btndelete.UseVisualStyleBackColor = true;
            this.btndelete.Click += new System.EventHandler(this.btndelete_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(84, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 25);
            this.label3.TabIndex = 12;
            this.label3.Text = "单据类型";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(567, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(242, 18);
            this.label4.TabIndex = 13;
            this.label4.Text = "双击单据类型即可选择";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnselectmodel);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnnewbill);
            this.groupBox1.Controls.Add(this.txttitle);
            this.groupBox1.Location = new System.Drawing.Point(534, 113);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(248, 186);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "新建单据";
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // btnup
            // 
            this.btnup.Location = new System.Drawing.Point(385, 150);
            this.btnup.Name = "btnup";
            this.btnup.Size = new System.Drawing.Size(76, 48);
            this.btnup.TabIndex = 15;
            this.btnup.Text = "上移";
            this.btnup.UseVisualStyleBackColor = true;
            this.btnup.Click += new System.EventHandler(this.btnup_Click);
            // 
            // btndown
            // 
            this.btndown.Location = new System.Drawing.Point(385, 251);
            this.btndown.Name = "btndown";
            this.btndown.Size = new System.Drawing.Size(76, 48);
            this.btndown.TabIndex = 16;
            this.btndown.Text = "下移";
            this.btndown.UseVisualStyleBackColor = true;
            this.btndown.Click += new System.EventHandler(this.btndown_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(556, 394);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(208, 34);
            this.button2.TabIndex = 23;
            this.button2.Text = "导入模板";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // btnExportModal
            // 
            this.btnExportModal.Location = new System.Drawing.Point(556, 345);
            this.btnExportModal.Name = "btnExportModal";
            this.btnExportModal.Size = new System.Drawing.Size(208, 34);
            this.btnExportModal.TabIndex = 24;
            this.btnExportModal.Text = "导出模板";
            this.btnExportModal.UseVisualStyleBackColor = true;
            this.btnExportModal.Click += new System.EventHandler(this.button3_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(531, 309);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(368, 18);
            this.label2.TabIndex = 25;
            this.label2.Text = "导入或导出所选单据类型的模板";
            // 
            // cbxStartBillPrint
            // 
            this.cbxStartBillPrint.AutoSize = true;
            this.cbxStartBillPrint.Location = new System.Drawing.Point(15, 478);
            this.cbxStartBillPrint.Name = "cbxStartBillPrint";
            this.cbxStartBillPrint.Size = new System.Drawing.Size(264, 22);
            this.cbxStartBillPrint.TabIndex = 26;
            this.cbxStartBillPrint.Text = "启动时进入单据打印";
            this.cbxStartBillPrint.UseVisualStyleBackColor = true;
            this.cbxStartBillPrint.Click += new System.EventHandler(this.cbxStartBillPrint_Click);
            // 
            // btnsetuplogin
            // 
            this.btnsetuplogin.Location = new System.Drawing.Point(12, 510);
            this.btnsetuplogin.Name = "btnsetuplogin";
            this.btnsetuplogin.Size = new System.Drawing.Size(267, 36);
            this.btnsetuplogin.TabIndex = 27;
            this.btnsetuplogin.Text = "登录设置";
            this.btnsetuplogin.UseVisualStyleBackColor = true;
            this.btnsetuplogin.Click += new System.EventHandler(this.btnsetuplogin_Click);
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.EnterKeyTo = DataGridViewEnterKeyTo.NextColumn;
            this.dataGridView.Location = new System.Drawing.Point(12, 34);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersWidth = 51;
            this.dataGridView.RowTemplate.Height = 23;
            this.dataGridView.Size = new System.Drawing.Size(358, 366);
            this.dataGridView.TabIndex = 0;
            this.dataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolcurrentuser});
            this.statusStrip1.Location = new System.Drawing.Point(0, 569);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(929, 22);
            this.statusStrip1.TabIndex = 30;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolcurrentuser
            // 
            this.toolcurrentuser.Name = "toolcurrentuser";
            this.toolcurrentuser.Size = new System.Drawing.Size(0, 16);
            // 
            // btnquerystock
            // 
            this.btnquerystock.Location = new System.Drawing.Point(15, 423);
            this.btnquerystock.Name = "btnquerystock";
            this.btnquerystock.Size = new System.Drawing.Size(264, 34);
            this.btnquerystock.TabIndex = 31;
            this.btnquerystock.Text = "库存查询";
            this.btnquerystock.UseVisualStyleBackColor = true;
            this.btnquerystock.Click += new System.EventHandler(this.btnquerystock_Click);
            // 
            // Fmselectbill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(929, 591);
            this.Controls.Add(this.btnquerystock);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnsetuplogin);
            this.Controls.Add(this.cbxStartBillPrint);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnExportModal);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.btndown);
            this.Controls.Add(this.btnup);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btndelete);
            this.Controls.Add(this.btnselect);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "Fmselectbill";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择单据类型";
            this.Load += new System.EventHandler(this.Fmselectbill_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private CustomDataGridView dataGridView;
        private System.Windows.Forms.Button btnselect;
        private System.Windows.Forms.Button btnnewbill;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txttitle;
        private System.Windows.Forms.Button btnselectmodel;
        private System.Windows.Forms.Button btndelete;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnup;
        private System.Windows.Forms.Button btndown;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button btnExportModal;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox cbxStartBillPrint;
        private System.Windows.Forms.Button btnsetuplogin;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolcurrentuser;
        private System.Windows.Forms.Button btnquerystock;
    }
}
