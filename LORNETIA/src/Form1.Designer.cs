using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LORNETIA
{
    partial class Form1
    {
        private void InitializeComponent()
        {
            this.components = new Container();
            this.imageList1 = new ImageList(this.components);
            this.panel1 = new Panel();
            this.pictureBox1 = new PictureBox();
            this.lblheight = new Label();
            this.SuspendLayout();
            this.ClientSize = new Size(1200, 800);

            // 菜单
            ToolStripMenuItem M(ToolStripMenuItem m, string name, string text, EventHandler click)
            {
                m.Name = name;
                m.Text = text;
                if (click != null) m.Click += click;
                return m;
            }
            this.menuStrip1 = new MenuStrip() { Name = "menuStrip1" };
            this.fileToolStripMenuItem = M(new ToolStripMenuItem(), "fileToolStripMenuItem", "文件", this.fileToolStripMenuItem_Click);
            this.editToolStripMenuItem = M(new ToolStripMenuItem(), "editToolStripMenuItem", "编辑", null);
            this.editToolStripMenuItem.DropDownOpening += this.editToolStripMenuItem_DropDownOpening;
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.newToolStripMenuItem = M(new ToolStripMenuItem(), "newToolStripMenuItem", "新建", this.newToolStripMenuItem_Click),
                this.openToolStripMenuItem = M(new ToolStripMenuItem(), "openToolStripMenuItem", "打开", this.openToolStripMenuItem_Click),
                this.closeToolStripMenuItem = M(new ToolStripMenuItem(), "closeToolStripMenuItem", "关闭", this.toolCloseEdit_Click),
                this.saveToolStripMenuItem = M(new ToolStripMenuItem(), "saveToolStripMenuItem", "保存", this.saveToolStripMenuItem_Click),
                this.saveasToolStripMenuItem = M(new ToolStripMenuItem(), "saveasToolStripMenuItem", "另存为", this.saveasToolStripMenuItem_Click),
                new ToolStripSeparator(),
                this.menuitempreview = M(new ToolStripMenuItem(), "menuitempreview", "打印预览", this.menuitempreview_Click),
                this.toolprint = M(new ToolStripMenuItem(), "toolprint", "打印", this.toolprint_Click),
                this.menuselectprinter = M(new ToolStripMenuItem(), "menuselectprinter", "打印机:", this.menuresetdatafile_Click),
                new ToolStripSeparator(),
                this.menudatafile = M(new ToolStripMenuItem(), "menudatafile", "无数据文件", this.menudatafile_Click),
                this.menuunbinddatafile = M(new ToolStripMenuItem(), "menuunbinddatafile", "解除关联数据文件", this.menuunbinddatafile_Click),
                this.toolmenuinsertback = M(new ToolStripMenuItem(), "toolmenuinsertback", "插入背景", this.toolmenuinsertback_Click),
                this.tooladdDetailBand = M(new ToolStripMenuItem(), "tooladdDetailBand", "插入明细区域", this.tooladdDetailBand_Click),
                this.toolmenuprotect = M(new ToolStripMenuItem(), "toolmenuprotect", "设置密码", this.toolmenuprotect_Click),
                this.toolmenucategory = M(new ToolStripMenuItem(), "toolmenucategory", "公式设置", this.toolmenucategory_Click),
                this.toolsetcopyscolumn = M(new ToolStripMenuItem(), "toolsetcopyscolumn", "份数列", this.toolsetcopyscolumn_Click),
                new ToolStripSeparator(),
                this.quitToolStripMenuItem = M(new ToolStripMenuItem(), "quitToolStripMenuItem", "退出", this.quitToolStripMenuItem_Click) });
            this.editToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.toolcancel = M(new ToolStripMenuItem(), "toolcancel", "撤销", this.toolcancel_Click),
                this.menuredo = M(new ToolStripMenuItem(), "menuredo", "重做", this.menuredo_Click),
                this.toollarge = M(new ToolStripMenuItem(), "toollarge", "放大", this.toollarge_Click),
                this.toolsmall = M(new ToolStripMenuItem(), "toolsmall", "缩小", this.toolsmall_Click),
                this.toolreality = M(new ToolStripMenuItem(), "toolreality", "实际大小", this.toolreality_Click),
                this.toolchangebyrate = M(new ToolStripMenuItem(), "toolchangebyrate", "按比例调整", this.toolchangebyrate_Click) });
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
                this.fileToolStripMenuItem, this.editToolStripMenuItem,
                this.toolCloseEdit = M(new ToolStripMenuItem(), "toolCloseEdit", "关闭设计", this.toolCloseEdit_Click),
                this.toolmenuhelp = M(new ToolStripMenuItem(), "toolmenuhelp", "帮助", this.toolmenuhelp_Click) });

            // 右键菜单（打开编辑菜单时移入编辑菜单，右键时由 drawArea 收回）
            this.contextMenuStrip1 = new ContextMenuStrip(this.components) { Name = "contextMenuStrip1" };
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                this.copyToolStripMenuItem = M(new ToolStripMenuItem(), "copyToolStripMenuItem", "复制", this.copyToolStripMenuItem_Click),
                this.pasteToolStripMenuItem = M(new ToolStripMenuItem(), "pasteToolStripMenuItem", "粘贴", this.pasteToolStripMenuItem_Click),
                this.deleteToolStripMenuItem = M(new ToolStripMenuItem(), "deleteToolStripMenuItem", "删除", this.deleteToolStripMenuItem_Click),
                this.selectallToolStripMenuItem = M(new ToolStripMenuItem(), "selectallToolStripMenuItem", "全选", this.selectallToolStripMenuItem_Click),
                this.ToolStripMenuItemleftalign = M(new ToolStripMenuItem(), "ToolStripMenuItemleftalign", "左对齐", this.ToolStripMenuItemleftalign_Click),
                this.spaceToolStripMenuItem = M(new ToolStripMenuItem(), "spaceToolStripMenuItem", "等垂直间距", this.spaceToolStripMenuItem_Click),
                this.spacehorToolStripMenuItem = M(new ToolStripMenuItem(), "spacehorToolStripMenuItem", "等水平间距", this.spacehorToolStripMenuItem_Click),
                this.alignhorToolStripMenuItem = M(new ToolStripMenuItem(), "alignhorToolStripMenuItem", "水平对齐", this.alignhorToolStripMenuItem_Click),
                this.selecAllTextMenuItem = M(new ToolStripMenuItem(), "selecAllTextMenuItem", "选择所有文字", this.selecAllTextMenuItem_Click),
                this.selectAllRectMenuItem = M(new ToolStripMenuItem(), "selectAllRectMenuItem", "选择所有方框", this.selectAllRectMenuItem_Click),
                this.selectAllHLineMenuItem = M(new ToolStripMenuItem(), "selectAllHLineMenuItem", "选择所有横线", this.selectAllHLineMenuItem_Click),
                this.selectAllVLineMenuItem = M(new ToolStripMenuItem(), "selectAllVLineMenuItem", "选择所有竖线", this.selectAllVLineMenuItem_Click),
                this.selectAllLineMenuItem = M(new ToolStripMenuItem(), "selectAllLineMenuItem", "选择所有斜线", this.selectAllLineMenuItem_Click),
                this.mumovetotop = M(new ToolStripMenuItem(), "mumovetotop", "移到最前", this.mumovetotop_Click),
                this.mumovetobottom = M(new ToolStripMenuItem(), "mumovetobottom", "移到最后", this.mumovetobottom_Click),
                this.menulock = M(new ToolStripMenuItem(), "menulock", "锁定", this.menulock_Click),
                this.menuunlock = M(new ToolStripMenuItem(), "menuunlock", "解锁", this.menuunlock_Click),
                this.menuunselectall = M(new ToolStripMenuItem(), "menuunselectall", "取消选择", this.menuunselectall_Click),
                this.menuproperty = M(new ToolStripMenuItem(), "menuproperty", "属性", this.menuproperty_Click),
                this.toolmenuChangSelectedField = M(new ToolStripMenuItem(), "toolmenuChangSelectedField", "批量改变字段", this.toolmenuChangSelectedField_Click) });

            // 工具条：处理方法按 Name 分派，Name 取处理方法所认的字符串
            ToolStripButton B(string name, string text)
            {
                return new ToolStripButton() { Name = name, Text = text, DisplayStyle = ToolStripItemDisplayStyle.Text };
            }
            this.toolStrip1 = new ToolStrip() { Name = "toolStrip1", GripStyle = ToolStripGripStyle.Hidden, LayoutStyle = ToolStripLayoutStyle.Flow };
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.tbnewmodel = B("newToolStripButton", "新建"),
                this.tbopen = B("openToolStripButton", "打开"),
                this.tbsave = B("saveToolStripButton", "保存"),
                this.toolStripSeparator2 = new ToolStripSeparator(),
                this.toolprior = B("toolbackward", "上一条"),
                this.toolStripSeparator3 = new ToolStripSeparator(),
                this.toolnext = B("toolforward", "下一条"),
                this.toolrefresh = B("toolrefresh", "刷新") });
            this.tbopen.Click += this.tbopen_Click;
            this.tbsave.Click += this.tbsave_Click;
            this.toolStrip1.ItemClicked += this.toolStrip1_ItemClicked;

            this.toolStrip2 = new ToolStrip() { Name = "toolStrip2", GripStyle = ToolStripGripStyle.Hidden, LayoutStyle = ToolStripLayoutStyle.Flow };
            this.toolStrip2.Items.AddRange(new ToolStripItem[] {
                this.toolleftalign = B("toolalign", "左对齐"),
                this.toolverticequal = B("tooldistancedowerequal", "等垂直间距"),
                this.toolhorequal = B("tooldistancerightequal", "等水平间距"),
                this.toolhoralignment = B("toolalignhor", "水平对齐"),
                this.toolwidthequal = B("toolwidthequal", "等宽"),
                this.toolcopy = B("toolcopy", "复制"),
                this.toolpaste = B("toolpaste", "粘贴"),
                this.toolStripSeparator1 = new ToolStripSeparator(),
                this.tooltextleftalign = B("toolleftalign", "文字居左"),
                this.tooltextmiddlealign = B("tooltextcenteralign", "文字居中"),
                this.tooltextrightalign = B("tooltextrightalign", "文字居右"),
                this.tooltextmultiline = B("tooltextmultiline", "多行"),
                this.toolmoveleft = B("toolctrlleft", "←"),
                this.toolmoveup = B("toolctrlup", "↑"),
                this.toolmovedown = B("toolctrldown", "↓"),
                this.toolmoveright = B("toolctrlright", "→"),
                this.tooltexttopalign = B("tooltextvalignleft", "顶端对齐"),
                this.tooltextvmiddlealign = B("tooltextvalignmiddle", "垂直居中"),
                this.tooltextbottomalign = B("tooltextvalignright", "底端对齐") });
            this.tooltextleftalign.Click += this.tooltextleftalign_Click;
            this.toolStrip2.ItemClicked += this.toolStrip2_ItemClicked_1;

            this.toolBar1 = new ToolStrip() { Name = "toolBar1", GripStyle = ToolStripGripStyle.Hidden };
            this.toolBar1.Items.AddRange(new ToolStripItem[] {
                this.Pointer = B("Pointer", "选择"),
                this.Line = B("Line", "斜线"),
                this.HLine = B("HLine", "横线"),
                this.VLine = B("VLine", "竖线"),
                this.Rectangle = B("Rectangle", "方框"),
                this.Ellipse = B("Ellipse", "椭圆"),
                this.RoundRectangle = B("RoundRectangle", "圆角框"),
                this.SText = B("Text", "文字"),
                this.toolCombineText = B("Combine", "组合文字"),
                B("Seal", "印章"),
                this.SImage = B("Image", "图片"),
                this.toolgrid = B("Grid", "表格"),
                this.Polygon = B("Polygon", "多边形") });
            this.Pointer.Checked = true;
            this.Polygon.Visible = false;
            this.toolBar1.ItemClicked += this.toolStrip2_ItemClicked;

            this.toolBar2 = new ToolStrip() { Name = "toolBar2", GripStyle = ToolStripGripStyle.Hidden };
            this.toolBar2.Items.AddRange(new ToolStripItem[] {
                this.Pointer1 = B("ToolBarBtn_选择", "选择"),
                this.Barcode128b = B("ToolBarBtn_barcode128", "Code128"),
                this.BarcodeUPC = B("ToolBarBtn_barcodeupc", "UPC"),
                this.BarcodeEAN = B("ToolBarBtn_barcodeean", "EAN13"),
                this.Barcode39 = B("ToolBarBtn_barcode39", "Code39"),
                this.Barcode93 = B("ToolBarBtn_barcode93", "Code93"),
                this.Barcodeitf14 = B("ToolBarBtn_barcodeitf14", "ITF14"),
                this.BarcodeGS1_128 = B("ToolBarBtn_barcode128b", "GS1-128"),
                this.Qrcode = B("ToolBarBtn_Qrcode", "QR"),
                this.Pdf417 = B("ToolBarBtn_pdf417", "PDF417") });
            this.Pointer1.Checked = true;
            this.toolBar2.ItemClicked += this.toolBar2_ItemClicked;

            this.tabControl1 = new TabControl() { Name = "tabControl1", Location = new Point(258, 0), Size = new Size(942, 58), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            this.Draw = new TabPage() { Name = "Draw", Text = "绘图" };
            this.barcode = new TabPage() { Name = "barcode", Text = "条码" };
            this.Draw.Controls.Add(this.toolBar1);
            this.barcode.Controls.Add(this.toolBar2);
            this.tabControl1.TabPages.AddRange(new TabPage[] { this.Draw, this.barcode });

            // 左侧一栏：菜单、工具条，下面是可滚动的属性区
            T C<T>(T c, Control parent, string name, string text, int x, int y, int w) where T : Control
            {
                c.Name = name;
                if (text != "") c.Text = text;
                c.Location = new Point(x, y);
                c.Width = w;
                parent.Controls.Add(c);
                return c;
            }
            this.panel2 = new Panel() { Name = "panel2", Dock = DockStyle.Left, Width = 258 };
            this.panel4 = new Panel() { Name = "panel4", Dock = DockStyle.Fill, AutoScroll = true };
            this.groupBox1 = C(new GroupBox(), this.panel4, "groupBox1", "页面设置", 3, 3, 230);
            this.groupBox1.Height = 312;
            GroupBox g1 = this.groupBox1;
            this.label1 = C(new Label(), g1, "label1", "宽(mm)", 6, 21, 54);
            this.tbwidth_cm = C(new TextBox(), g1, "tbwidth_cm", "101.6", 60, 18, 55);
            this.label4 = C(new Label(), g1, "label4", "高(mm)", 120, 21, 50);
            this.tbheight_cm = C(new TextBox(), g1, "tbheight_cm", "152.4", 170, 18, 55);
            this.label14 = C(new Label(), g1, "label14", "上边距", 6, 47, 54);
            this.tbtop_cm = C(new TextBox(), g1, "tbtop_cm", "0", 60, 44, 55);
            this.label15 = C(new Label(), g1, "label15", "下边距", 120, 47, 50);
            this.tbbottom_cm = C(new TextBox(), g1, "tbbottom_cm", "0", 170, 44, 55);
            this.label16 = C(new Label(), g1, "label16", "左边距", 6, 73, 54);
            this.tbleft_cm = C(new TextBox(), g1, "tbleft_cm", "0", 60, 70, 55);
            this.label5 = C(new Label(), g1, "label5", "右边距", 120, 73, 50);
            this.tbright_cm = C(new TextBox(), g1, "tbright_cm", "0", 170, 70, 55);
            this.radioButton1 = C(new RadioButton(), g1, "radioButton1", "纵向", 10, 96, 70);
            this.radioButton1.Checked = true;
            this.radioButton2 = C(new RadioButton(), g1, "radioButton2", "横向", 120, 96, 70);
            this.label9 = C(new Label(), g1, "label9", "横向个数", 6, 125, 54);
            this.txtrepeatx = C(new TextBox(), g1, "txtrepeatx", "1", 60, 122, 55);
            this.label10 = C(new Label(), g1, "label10", "纵向个数", 120, 125, 50);
            this.txtrepeaty = C(new TextBox(), g1, "txtrepeaty", "1", 170, 122, 55);
            this.label17 = C(new Label(), g1, "label17", "水平间距", 6, 151, 54);
            this.horspace = C(new TextBox(), g1, "horspace", "0", 60, 148, 55);
            this.label18 = C(new Label(), g1, "label18", "垂直间距", 120, 151, 50);
            this.verspace = C(new TextBox(), g1, "verspace", "0", 170, 148, 55);
            this.label20 = C(new Label(), g1, "label20", "纸宽(mm)", 6, 177, 54);
            this.txtbigwidth = C(new TextBox(), g1, "txtbigwidth", "210", 60, 174, 55);
            this.label21 = C(new Label(), g1, "label21", "纸高(mm)", 120, 177, 50);
            this.txtbigheight = C(new TextBox(), g1, "txtbigheight", "297", 170, 174, 55);
            this.btnautocal = C(new Button(), g1, "btnautocal", "自动计算", 6, 200, 105);
            this.btnselectpaper = C(new Button(), g1, "btnselectpaper", "选择纸张", 120, 200, 105);
            this.button2 = C(new Button(), g1, "button2", "应用", 6, 228, 52);
            this.btnA4 = C(new Button(), g1, "btnA4", "A4", 61, 228, 52);
            this.button3 = C(new Button(), g1, "button3", "A4横向", 116, 228, 52);
            this.btnA5 = C(new Button(), g1, "btnA5", "尺寸", 171, 228, 54);
            this.label2 = C(new Label(), g1, "label2", "旋转", 6, 261, 54);
            this.combxRotateangle = C(new ComboBox(), g1, "combxRotateangle", "", 60, 258, 55);
            this.combxRotateangle.Items.AddRange(new object[] { "0", "90", "180", "270" });
            this.combxRotateangle.SelectedIndex = 0;
            this.label3 = C(new Label(), g1, "label3", "页数", 120, 261, 50);
            this.numPages = C(new NumericUpDown() { Minimum = 1, Maximum = 100000 }, g1, "numPages", "", 170, 258, 55);
            this.numPages.Value = 1;
            this.label11 = C(new Label(), g1, "label11", "纸张来源", 6, 287, 54);
            this.comboPaperSource = C(new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList }, g1, "comboPaperSource", "", 60, 284, 165);
            this.tbwidth_inch = C(new TextBox() { Visible = false }, g1, "tbwidth_inch", "4", 0, 0, 10);
            this.tbheight_inch = C(new TextBox() { Visible = false }, g1, "tbheight_inch", "6", 0, 0, 10);
            this.tbtop_inch = C(new TextBox() { Visible = false }, g1, "tbtop_inch", "0", 0, 0, 10);
            this.tbbottom_inch = C(new TextBox() { Visible = false }, g1, "tbbottom_inch", "0", 0, 0, 10);
            this.tbleft_inch = C(new TextBox() { Visible = false }, g1, "tbleft_inch", "0", 0, 0, 10);
            this.tbright_inch = C(new TextBox() { Visible = false }, g1, "tbright_inch", "0", 0, 0, 10);

            this.groupBox2 = C(new GroupBox(), this.panel4, "groupBox2", "对象", 3, 320, 230);
            this.groupBox2.Height = 210;
            GroupBox g2 = this.groupBox2;
            this.lbltext = C(new Label(), g2, "lbltext", "文字", 6, 21, 54);
            this.txttext = C(new TextBox(), g2, "txttext", "", 60, 18, 165);
            this.label7 = C(new Label(), g2, "label7", "字体", 6, 47, 54);
            this.comboxfont = C(new ComboBox(), g2, "comboxfont", "", 60, 44, 165);
            this.label12 = C(new Label(), g2, "label12", "字号", 6, 73, 54);
            this.comboxsize = C(new ComboBox(), g2, "comboxsize", "", 60, 70, 55);
            this.comboxsize.Items.AddRange(new object[] { "5", "6", "7", "8", "9", "10", "10.5", "11", "12", "14", "16", "18", "20", "22", "24", "26", "28", "36", "48", "72" });
            this.btnBold = C(new Button(), g2, "btnBold", "B", 120, 69, 30);
            this.btnBold.Font = new Font(this.btnBold.Font, FontStyle.Bold);
            this.btnproperty = C(new Button(), g2, "btnproperty", "属性", 155, 69, 70);
            this.label6 = C(new Label(), g2, "label6", "格式", 6, 99, 54);
            this.cboformat = C(new ComboBox() { DrawMode = DrawMode.OwnerDrawFixed, DropDownStyle = ComboBoxStyle.DropDownList }, g2, "cboformat", "", 60, 96, 165);
            this.label8 = C(new Label(), g2, "label8", "字段", 6, 125, 54);
            this.cboField = C(new ComboBox() { DrawMode = DrawMode.OwnerDrawFixed, DropDownStyle = ComboBoxStyle.DropDownList }, g2, "cboField", "", 60, 122, 165);
            this.btnselectall = C(new Button(), g2, "btnselectall", "全选", 6, 150, 70);
            this.btnlock = C(new Button(), g2, "btnlock", "锁定", 80, 150, 70);
            this.btnunlock = C(new Button(), g2, "btnunlock", "解锁", 155, 150, 70);
            this.lblinsertbackground = C(new Label() { ForeColor = Color.Blue, Cursor = Cursors.Hand }, g2, "lblinsertbackground", "插入背景", 6, 183, 100);
            this.checkOnlyfield = C(new CheckBox(), g2, "checkOnlyfield", "只有字段", 120, 180, 105);
            this.propertyGrid = C(new PropertyGrid(), this.panel4, "propertyGrid", "", 3, 535, 230);
            this.propertyGrid.Height = 320;

            // 画布区：位置由 applyprintsetup 排定
            this.listfield = C(new ListBox() { IntegralHeight = false }, this, "listfield", "", 258, 58, 100);
            this.listfield.Height = 500;
            this.lbl_unit = C(new Label() { AutoSize = false, Height = 26, TextAlign = ContentAlignment.MiddleCenter }, this, "lbl_unit", "mm", 358, 58, 26);
            this.panel_hscale = C(new Panel(), this, "panel_hscale", "", 384, 58, 800);
            this.pbhscale = C(new PictureBox(), this.panel_hscale, "pbhscale", "", 0, 0, 800);
            this.panel_vscale = C(new Panel(), this, "panel_vscale", "", 358, 84, 26);
            this.pbvscale = C(new PictureBox(), this.panel_vscale, "pbvscale", "", 0, 0, 26);
            // 竖滚动条压在画布区右边，先加入以居上层
            this.hScrollBar1 = C(new HScrollBar() { SmallChange = 20, LargeChange = 100 }, this, "hScrollBar1", "", 384, 740, 800);
            this.vScrollBar1 = C(new VScrollBar() { SmallChange = 20, LargeChange = 100 }, this, "vScrollBar1", "", 1183, 84, 17);
            this.panel3 = C(new WheelessPanel() { BackColor = SystemColors.ControlDark }, this, "panel3", "", 384, 84, 800);
            this.drawArea = C(new DrawArea(), this.panel3, "drawArea", "", 0, 0, 384);
            this.drawArea.Height = 576;

            // 事件
            foreach (TextBox t in new[] { this.tbwidth_cm, this.tbheight_cm, this.tbtop_cm, this.tbbottom_cm, this.tbleft_cm, this.tbright_cm })
                t.KeyPress += this.textBox1_KeyPress;
            foreach (TextBox t in new[] { this.horspace, this.verspace, this.txtbigwidth, this.txtbigheight })
                t.KeyPress += this.horspace_KeyPress;
            this.txtrepeatx.KeyPress += this.txtrepeatx_KeyPress;
            this.txtrepeaty.KeyPress += this.txtrepeatx_KeyPress;
            this.txtrepeatx.TextChanged += this.txtrepeatx_TextChanged;
            this.txtrepeaty.TextChanged += this.txtrepeatx_TextChanged;
            this.tbwidth_cm.TextChanged += this.tbwidth_cm_TextChanged;
            this.tbheight_cm.TextChanged += this.tbheight_cm_TextChanged;
            this.tbtop_cm.TextChanged += this.tbtop_cm_TextChanged;
            this.tbbottom_cm.TextChanged += this.tbbottom_cm_TextChanged;
            this.tbleft_cm.TextChanged += this.tbleft_cm_TextChanged;
            this.tbright_cm.TextChanged += this.tbright_cm_TextChanged;
            this.tbwidth_inch.TextChanged += this.tbwidth_inch_TextChanged;
            this.tbheight_inch.TextChanged += this.tbheight_inch_TextChanged;
            this.tbtop_inch.TextChanged += this.tbtop_inch_TextChanged;
            this.tbbottom_inch.TextChanged += this.tbbottom_inch_TextChanged;
            this.tbleft_inch.TextChanged += this.tbleft_inch_TextChanged;
            this.tbright_inch.TextChanged += this.tbright_inch_TextChanged;
            this.radioButton1.Click += this.radioButton1_Click;
            this.radioButton2.Click += this.radioButton2_Click;
            this.btnautocal.Click += this.btnautocal_Click;
            this.btnselectpaper.Click += this.btnselectpaper_Click;
            this.button2.Click += this.button2_Click;
            this.btnA4.Click += this.btnA4_Click;
            this.button3.Click += this.button3_Click_2;
            this.btnA5.Click += this.btnA5_Click;
            this.combxRotateangle.SelectedIndexChanged += this.combxRotateangle_SelectedIndexChanged;
            this.comboPaperSource.Enter += this.comboPaperSource_Enter;
            this.txttext.TextChanged += this.txttext_TextChanged;
            this.txttext.KeyPress += this.txttext_KeyPress;
            this.txttext.Leave += this.txttext_Leave;
            this.comboxfont.SelectedIndexChanged += this.comboxfont_SelectedIndexChanged;
            this.comboxsize.SelectedIndexChanged += this.comboxsize_SelectedIndexChanged;
            this.comboxsize.KeyPress += this.comboxsize_KeyPress;
            this.btnBold.Click += this.btnBold_Click;
            this.btnproperty.Click += this.menuproperty_Click;
            this.cboformat.SelectedIndexChanged += this.cboformat_SelectedIndexChanged;
            this.cboField.SelectedIndexChanged += this.cboField_SelectedIndexChanged;
            this.btnselectall.Click += this.button1_Click_1;
            this.btnlock.Click += this.btnlock_Click;
            this.btnunlock.Click += this.button1_Click_2;
            this.lblinsertbackground.Click += this.lblinsertbackground_Click;
            this.propertyGrid.PropertyValueChanged += this.propertyGrid_PropertyValueChanged;
            this.propertyGrid.SelectedGridItemChanged += this.propertyGrid_SelectedGridItemChanged;
            this.propertyGrid.Click += this.propertyGrid_Click;
            this.listfield.SelectedIndexChanged += this.listfield_SelectedIndexChanged;
            this.panel_hscale.Paint += this.panel_hscale_Paint;
            this.pbhscale.Paint += this.pbhscale_Paint;
            this.pbvscale.Paint += this.pbvscale_Paint;
            this.hScrollBar1.Scroll += this.hScrollBar1_Scroll;
            this.vScrollBar1.Scroll += this.vScrollBar1_Scroll;
            this.drawArea.MouseUp += this.drawArea_MouseUp;
            this.drawArea.DoubleClick += this.drawArea_DoubleClick;
            this.drawArea.KeyPress += this.drawArea_KeyPress;
            this.drawArea.KeyDown += this.drawArea_KeyDown;
            this.drawArea.KeyUp += this.drawArea_KeyUp;

            // 窗体
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.toolStrip2);
            this.panel2.Controls.Add(this.toolStrip1);
            this.panel2.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel2);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "答疑贴纸";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += this.Form1_Load;
            this.FormClosing += this.Form1_FormClosing;
            this.FormClosed += this.Form1_FormClosed;
            this.Resize += this.Form1_Resize;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
