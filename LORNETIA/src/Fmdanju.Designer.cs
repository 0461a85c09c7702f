using System;
using System.Drawing;
using System.Windows.Forms;

namespace LORNETIA
{
    partial class Fmdanju
    {
        const string table_billno = "z_w_billno";
        const string table_option = "searchfield";
        const string table_client = "客户";
        const string BT_客户 = "客户";

        private ToolStripButton NewToolButton(string name, string text, EventHandler click)
        {
            ToolStripButton b = new ToolStripButton();
            b.Name = name;
            b.Text = text;
            b.DisplayStyle = ToolStripItemDisplayStyle.Text;
            b.Click += click;
            return b;
        }

        private ToolStripMenuItem NewMenuItem(string name, string text, EventHandler click)
        {
            ToolStripMenuItem m = new ToolStripMenuItem();
            m.Name = name;
            m.Text = text;
            m.Click += click;
            return m;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindingNavigator = new BindingNavigator(false);
            this.bindingNavigatorDeleteItem = NewToolButton("bindingNavigatorDeleteItem", "删除", this.bindingNavigatorDeleteItem_Click);
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolnewbill = NewToolButton("toolnewbill", "新单", this.toolnewbill_Click);
            this.saveButton = NewToolButton("saveButton", "保存", this.saveButton_Click);
            this.toolprior = NewToolButton("toolprior", "上一单", this.toolprior_Click);
            this.toolnext = NewToolButton("toolnext", "下一单", this.toolnext_Click);
            this.toolquery = NewToolButton("toolquery", "查询", this.toolquery_Click);
            this.toolprint = NewToolButton("toolprint", "打印", this.toolprint_Click);
            this.toolpreview = NewToolButton("toolpreview", "预览", this.toolpreview_Click);
            this.toolprinter = NewToolButton("toolprinter", "打印机", this.toolprinter_Click);
            this.toolcopy = NewToolButton("toolcopy", "复制", this.toolcopy_Click);
            this.toolpaste = NewToolButton("toolpaste", "粘贴", this.toolpaste_Click);
            this.toolsetup = NewToolButton("toolsetup", "表头栏位", this.toolsetup_Click);
            this.tooldetaildefine = NewToolButton("tooldetaildefine", "明细栏位", this.tooldetaildefine_Click);
            this.toolSetAfield = NewToolButton("toolSetAfield", "设置输入框", this.toolreload_Click);
            this.tooleditmaster = NewToolButton("tooleditmaster", "设计模板", this.tooleditmaster_Click);
            this.toolmodiDatabase = NewToolButton("toolmodiDatabase", "资料维护", this.toolmodiDatabase_Click);
            this.tooluserAdmin = NewToolButton("tooluserAdmin", "客户档案", this.tooluserAdmin_Click);
            this.lbltips1 = new Label();
            this.dataGridView = new CustomDataGridView();
            this.groupBox1 = new GroupBox();
            this.dataGridView2 = new CustomDataGridView();
            this.bindingSource2 = new BindingSource(this.components);
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.toolAddrow = NewMenuItem("toolAddrow", "增加行", this.toolAddrow_Click);
            this.toolInsertBlank = NewMenuItem("toolInsertBlank", "插入空行", this.toolInsertBlank_Click);
            this.toolDeleteRow = NewMenuItem("toolDeleteRow", "删除行", this.toolDeleteRow_Click);
            this.toolcopyselection = NewMenuItem("toolcopyselection", "复制", this.toolcopyselection_Click);
            this.toolPasteGridData = NewMenuItem("toolPasteGridData", "粘贴", this.toolPasteGridData_Click);
            this.gbxattach = new GroupBox();
            this.lbxattach = new ListBox();
            this.contextMenuAttach = new ContextMenuStrip(this.components);
            this.appendattach = NewMenuItem("appendattach", "添加附件", this.appendattach_Click);
            this.openattach = NewMenuItem("openattach", "打开附件", this.openattach_Click);
            this.deleteattach = NewMenuItem("deleteattach", "删除附件", this.deleteattach_Click);
            this.openfiledirctory = NewMenuItem("openfiledirctory", "打开目录", this.openfiledirctory_Click);
            this.bindingNavigator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.gbxattach.SuspendLayout();
            this.contextMenuAttach.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindingNavigator
            // 
            this.bindingNavigator.AddNewItem = null;
            this.bindingNavigator.CountItem = null;
            this.bindingNavigator.DeleteItem = null;
            this.bindingNavigator.Dock = DockStyle.Top;
            this.bindingNavigator.Items.AddRange(new ToolStripItem[] {
            this.toolnewbill, this.saveButton, this.bindingNavigatorDeleteItem, this.toolStripSeparator1,
            this.toolprior, this.toolnext, this.toolquery, this.toolStripSeparator2,
            this.toolprint, this.toolpreview, this.toolprinter, this.toolcopy, this.toolpaste, this.toolStripSeparator3,
            this.toolsetup, this.tooldetaildefine, this.toolSetAfield, this.tooleditmaster, this.toolmodiDatabase, this.tooluserAdmin});
            this.bindingNavigator.Location = new Point(0, 0);
            this.bindingNavigator.MoveFirstItem = null;
            this.bindingNavigator.MoveLastItem = null;
            this.bindingNavigator.MoveNextItem = null;
            this.bindingNavigator.MovePreviousItem = null;
            this.bindingNavigator.Name = "bindingNavigator";
            this.bindingNavigator.PositionItem = null;
            this.bindingNavigator.Size = new Size(1024, 25);
            this.bindingNavigator.TabIndex = 0;
            this.bindingNavigator.RefreshItems += new EventHandler(this.bindingNavigator_RefreshItems);
            this.bindingNavigator.Click += new EventHandler(this.bindingNavigator_Click);
            this.bindingNavigator.MouseClick += new MouseEventHandler(this.bindingNavigator_MouseClick);
            // 
            // lbltips1
            // 
            this.lbltips1.AutoSize = true;
            this.lbltips1.Location = new Point(4, 29);
            this.lbltips1.Name = "lbltips1";
            this.lbltips1.Size = new Size(0, 15);
            this.lbltips1.TabIndex = 1;
            // 
            // dataGridView
            // 
            this.dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.EnterKeyTo = DataGridViewEnterKeyTo.NextColumn;
            this.dataGridView.Location = new Point(0, 50);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowTemplate.Height = 23;
            this.dataGridView.Size = new Size(1000, 90);
            this.dataGridView.TabIndex = 2;
            this.dataGridView.Visible = false;
            this.dataGridView.CellClick += new DataGridViewCellEventHandler(this.dataGridView_CellClick);
            this.dataGridView.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView_CellContentClick);
            this.dataGridView.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridView_CellValueChanged);
            this.dataGridView.ColumnHeaderMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.dataGridView_ColumnHeaderMouseDoubleClick);
            this.dataGridView.RowEnter += new DataGridViewCellEventHandler(this.dataGridView_RowEnter);
            this.dataGridView.Scroll += new ScrollEventHandler(this.dataGridView_Scroll);
            this.dataGridView.KeyDown += new KeyEventHandler(this.dataGridView_KeyDown);
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new Point(0, 50);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(1000, 600);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Enter += new EventHandler(this.groupBox1_Enter);
            // 
            // dataGridView2
            // 
            this.dataGridView2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridView2.EnterKeyTo = DataGridViewEnterKeyTo.NextColumn;
            this.dataGridView2.Location = new Point(20, 300);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.RowTemplate.Height = 23;
            this.dataGridView2.Size = new Size(900, 200);
            this.dataGridView2.TabIndex = 4;
            this.dataGridView2.CellClick += new DataGridViewCellEventHandler(this.dataGridView2_CellClick);
            this.dataGridView2.CellEnter += new DataGridViewCellEventHandler(this.dataGridView2_CellEnter);
            this.dataGridView2.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridView2_CellValueChanged);
            this.dataGridView2.ColumnHeaderMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.dataGridView2_ColumnHeaderMouseDoubleClick);
            this.dataGridView2.RowEnter += new DataGridViewCellEventHandler(this.dataGridView2_RowEnter);
            this.dataGridView2.Scroll += new ScrollEventHandler(this.dataGridView2_Scroll);
            this.dataGridView2.KeyDown += new KeyEventHandler(this.dataGridView2_KeyDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolAddrow, this.toolInsertBlank, this.toolDeleteRow, this.toolcopyselection, this.toolPasteGridData});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // gbxattach
            // 
            this.gbxattach.Controls.Add(this.lbxattach);
            this.gbxattach.Location = new Point(0, 650);
            this.gbxattach.Name = "gbxattach";
            this.gbxattach.Size = new Size(1000, 110);
            this.gbxattach.TabIndex = 5;
            this.gbxattach.TabStop = false;
            this.gbxattach.Text = "附件";
            this.gbxattach.Visible = false;
            // 
            // lbxattach
            // 
            this.lbxattach.ContextMenuStrip = this.contextMenuAttach;
            this.lbxattach.FormattingEnabled = true;
            this.lbxattach.ItemHeight = 15;
            this.lbxattach.Location = new Point(3, 20);
            this.lbxattach.Name = "lbxattach";
            this.lbxattach.Size = new Size(995, 85);
            this.lbxattach.TabIndex = 0;
            this.lbxattach.MouseDoubleClick += new MouseEventHandler(this.lbxattach_MouseDoubleClick);
            // 
            // contextMenuAttach
            // 
            this.contextMenuAttach.Items.AddRange(new ToolStripItem[] {
            this.appendattach, this.openattach, this.deleteattach, this.openfiledirctory});
            this.contextMenuAttach.Name = "contextMenuAttach";
            this.contextMenuAttach.Opened += new EventHandler(this.contextMenuAttach_Opened);
            // 
            // Fmdanju
            // 
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new Size(1024, 740);
            this.Controls.Add(this.dataGridView2);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.gbxattach);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lbltips1);
            this.Controls.Add(this.bindingNavigator);
            this.Name = "Fmdanju";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "单据";
            this.WindowState = FormWindowState.Maximized;
            this.FormClosed += new FormClosedEventHandler(this.Fmdanju_FormClosed);
            this.Load += new EventHandler(this.Fmdanju_Load);
            this.bindingNavigator.ResumeLayout(false);
            this.bindingNavigator.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.gbxattach.ResumeLayout(false);
            this.contextMenuAttach.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
