namespace LORNETIA
{
    partial class FmSearch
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtkeyword = new System.Windows.Forms.TextBox();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolEditData = new System.Windows.Forms.ToolStripMenuItem();
            this.toolInsertBlank = new System.Windows.Forms.ToolStripMenuItem();
            this.toolpaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolcopyselection = new System.Windows.Forms.ToolStripMenuItem();
            this.tooldelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tooldeleteAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolImportFromExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolExportToExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsavedata = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.contextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // txtkeyword
            // 
            this.txtkeyword.Location = new System.Drawing.Point(0, 2);
            this.txtkeyword.Name = "txtkeyword";
            this.txtkeyword.Size = new System.Drawing.Size(238, 23);
            this.txtkeyword.TabIndex = 2;
            this.txtkeyword.TextChanged += new System.EventHandler(this.txtkeyword_TextChanged);
            this.txtkeyword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtkeyword_KeyDown);
            this.txtkeyword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtkeyword_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 363);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(343, 14);
            this.label2.TabIndex = 6;
            this.label2.Text = "回车选择，Esc取消，双击列标题可设置字段";
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolEditData,
            this.toolInsertBlank,
            this.toolpaste,
            this.toolcopyselection,
            this.tooldelete,
            this.tooldeleteAll,
            this.toolImportFromExcel,
            this.toolExportToExcel,
            this.toolsavedata});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(153, 242);
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
            // 
            // toolEditData
            // 
            this.toolEditData.Name = "toolEditData";
            this.toolEditData.Size = new System.Drawing.Size(152, 24);
            this.toolEditData.Text = "编辑数据";
            this.toolEditData.Click += new System.EventHandler(this.toolEditData_Click);
            // 
            // toolInsertBlank
            // 
            this.toolInsertBlank.Name = "toolInsertBlank";
            this.toolInsertBlank.Size = new System.Drawing.Size(141, 24);
            this.toolInsertBlank.Text = "插入空行";
            this.toolInsertBlank.Click += new System.EventHandler(this.toolInsertBlank_Click);
            // 
            // toolpaste
            // 
            this.toolpaste.Name = "toolpaste";
            this.toolpaste.Size = new System.Drawing.Size(141, 24);
            this.toolpaste.Text = "粘贴";
            this.toolpaste.Click += new System.EventHandler(this.toolpaste_Click);
            // 
            // toolcopyselection
            // 
            this.toolcopyselection.Name = "toolcopyselection";
            this.toolcopyselection.Size = new System.Drawing.Size(141, 24);
            this.toolcopyselection.Text = "复制所选";
            this.toolcopyselection.Click += new System.EventHandler(this.toolcopyselection_Click);
            // 
            // tooldelete
            // 
            this.tooldelete.Name = "tooldelete";
            this.tooldelete.Size = new System.Drawing.Size(141, 24);
            this.tooldelete.Text = "删除行";
            this.tooldelete.Click += new System.EventHandler(this.tooldelete_Click);
            // 
            // tooldeleteAll
            // 
            this.tooldeleteAll.Name = "tooldeleteAll";
            this.tooldeleteAll.Size = new System.Drawing.Size(141, 24);
            this.tooldeleteAll.Text = "全部删除";
            this.tooldeleteAll.Click += new System.EventHandler(this.tooldeleteAll_Click);
            // 
            // toolImportFromExcel
            // 
            this.toolImportFromExcel.Name = "toolImportFromExcel";
            this.toolImportFromExcel.Size = new System.Drawing.Size(141, 24);
            this.toolImportFromExcel.Text = "从Excel导入";
            this.toolImportFromExcel.Click += new System.EventHandler(this.toolImportFromExcel_Click);
            // 
            // toolExportToExcel
            // 
            this.toolExportToExcel.Name = "toolExportToExcel";
            this.toolExportToExcel.Size = new System.Drawing.Size(141, 24);
            this.toolExportToExcel.Text = "导出到Excel";
            this.toolExportToExcel.Click += new System.EventHandler(this.toolExportToExcel_Click);
            // 
            // toolsavedata
            // 
            this.toolsavedata.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolsavedata.Name = "toolsavedata";
            this.toolsavedata.Size = new System.Drawing.Size(141, 24);
            this.toolsavedata.Text = "保存数据";
            this.toolsavedata.Click += new System.EventHandler(this.toolsavedata_Click);
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.ContextMenuStrip = this.contextMenu;
            this.dataGridView.Location = new System.Drawing.Point(-2, 28);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowTemplate.Height = 23;
            this.dataGridView.Size = new System.Drawing.Size(839, 329);
            this.dataGridView.TabIndex = 0;
            this.dataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellClick);
            this.dataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellContentClick);
            this.dataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
            this.dataGridView.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_ColumnHeaderMouseDoubleClick);
            this.dataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_KeyDown);
            // 
            // FmSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(843, 400);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtkeyword);
            this.Controls.Add(this.dataGridView);
            this.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FmSearch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.Load += new System.EventHandler(this.Fmclient_Load);
            this.Shown += new System.EventHandler(this.FmSearch_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.contextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.TextBox txtkeyword;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem toolInsertBlank;
        private System.Windows.Forms.ToolStripMenuItem toolpaste;
        private System.Windows.Forms.ToolStripMenuItem toolcopyselection;
        private System.Windows.Forms.ToolStripMenuItem toolEditData;
        private System.Windows.Forms.ToolStripMenuItem tooldelete;
        private System.Windows.Forms.ToolStripMenuItem tooldeleteAll;
        private System.Windows.Forms.ToolStripMenuItem toolsavedata;
        private System.Windows.Forms.ToolStripMenuItem toolImportFromExcel;
        private System.Windows.Forms.ToolStripMenuItem toolExportToExcel;
    }
}
