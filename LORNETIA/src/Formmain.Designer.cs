using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace LORNETIA
{
    public partial class Formmain : Form
    {
        /// <summary>
        /// Positions are laid out for 120 DPI and rescaled for other screens; each SuspendLayout
        /// and BeginInit must keep its matching resume call at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Formmain));
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            this.printersList = new ComboBox();
            this.label1 = new Label();
            this.menuStrip1 = new MenuStrip();
            this.filemenu = new ToolStripMenuItem();
            this.editmodel = new ToolStripMenuItem();
            this.openmodel = new ToolStripMenuItem();
            this.opendata = new ToolStripMenuItem();
            this.savedata = new ToolStripMenuItem();
            this.register = new ToolStripMenuItem();
            this.menuitem_setstartguide = new ToolStripMenuItem();
            this.toolopenscanprint = new ToolStripMenuItem();
            this.menuPopPrintOption = new ToolStripMenuItem();
            this.toolmenuClose = new ToolStripMenuItem();
            this.tooltemplatebase = new ToolStripMenuItem();
            this.menulastdata = new ToolStripMenuItem();
            this.ToolStripMenuItemdatasource = new ToolStripMenuItem();
            this.menuquery = new ToolStripMenuItem();
            this.toolbackupAndRestore = new ToolStripMenuItem();
            this.menuBackup = new ToolStripMenuItem();
            this.menuRestore = new ToolStripMenuItem();
            this.toolvideo = new ToolStripMenuItem();
            this.toollabelvideo = new ToolStripMenuItem();
            this.toolzhengshuvideo = new ToolStripMenuItem();
            this.toolhetongvideo = new ToolStripMenuItem();
            this.toolzhucongvideo = new ToolStripMenuItem();
            this.toolOperatorHelp = new ToolStripMenuItem();
            this.tooldesignhelp = new ToolStripMenuItem();
            this.toolmenudownload = new ToolStripMenuItem();
            this.tooladjustposition = new ToolStripMenuItem();
            this.toolhowtoprintpicture = new ToolStripMenuItem();
            this.toolprintword = new ToolStripMenuItem();
            this.toolprintbarcode = new ToolStripMenuItem();
            this.toolmenuprintdetail = new ToolStripMenuItem();
            this.toolgetnewversion = new ToolStripMenuItem();
            this.toolaboutus = new ToolStripMenuItem();
            this.toolputin = new ToolStrip();
            this.tooleditmodel = new ToolStripButton();
            this.toolopenmodel = new ToolStripButton();
            this.toolopendata = new ToolStripButton();
            this.toolEditDataFile = new ToolStripButton();
            this.toolsavedata = new ToolStripButton();
            this.toolprint = new ToolStripButton();
            this.toolpreview = new ToolStripButton();
            this.toolpreviewmulti = new ToolStripButton();
            this.toolprintdouble = new ToolStripButton();
            this.pinttoimage = new ToolStripButton();
            this.toolStripmultilmodel = new ToolStripButton();
            this.toolnewbill = new ToolStripButton();
            this.toolexcelprint = new ToolStripButton();
            this.toola = new ToolStripButton();
            this.statusStrip1 = new StatusStrip();
            this.status2 = new ToolStripStatusLabel();
            this.toolstatus2 = new ToolStripStatusLabel();
            this.chkconfirm = new CheckBox();
            this.lblpausetime = new Label();
            this.txtpausetime = new TextBox();
            this.groupBoxScan = new GroupBox();
            this.txtSerialField = new TextBox();
            this.label6 = new Label();
            this.chbquerydatabase = new CheckBox();
            this.textBox1 = new TextBox();
            this.label5 = new Label();
            this.checkBox2 = new CheckBox();
            this.checkBox1 = new CheckBox();
            this.txtnumber = new TextBox();
            this.label4 = new Label();
            this.textbarcode = new TextBox();
            this.cbxscanprint = new CheckBox();
            this.paneltip = new Panel();
            this.lblcount = new Label();
            this.txterrormessage = new TextBox();
            this.lblstatus = new Label();
            this.txtKeyWord = new TextBox();
            this.label7 = new Label();
            this.button1 = new Button();
            this.gbxCommonTemplate = new GroupBox();
            this.cbxPrint = new CheckBox();
            this.lstTemplate = new ListBox();
            this.contextMenuGenerary = new ContextMenuStrip(this.components);
            this.toolopenselectmodel = new ToolStripMenuItem();
            this.toolappendsinglemodel = new ToolStripMenuItem();
            this.toolappendmultimodel = new ToolStripMenuItem();
            this.tooldeletselectmodel = new ToolStripMenuItem();
            this.btnOpen = new Button();
            this.printerproperty = new Button();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.contextPreview = new ToolStripMenuItem();
            this.contextprint = new ToolStripMenuItem();
            this.toolmenuCopy = new ToolStripMenuItem();
            this.toolmenuPaste = new ToolStripMenuItem();
            this.toolmenuSelectall = new ToolStripMenuItem();
            this.toolmenuClear = new ToolStripMenuItem();
            this.toolmenudelete = new ToolStripMenuItem();
            this.toolmenusaveColumnWidth = new ToolStripMenuItem();
            this.toolcheckImageIsExist = new ToolStripMenuItem();
            this.toolIdCardGetData = new ToolStripMenuItem();
            this.toolPrintDirectory = new ToolStripMenuItem();
            this.toolgetallpage = new ToolStripMenuItem();
            this.toolreadImagePath = new ToolStripMenuItem();
            this.ckbreverse = new CheckBox();
            this.label3 = new Label();
            this.comboPaperSource = new ComboBox();
            this.dataGridView1 = new CustomDataGridView();
            this.menuStrip1.SuspendLayout();
            this.toolputin.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.groupBoxScan.SuspendLayout();
            this.paneltip.SuspendLayout();
            this.gbxCommonTemplate.SuspendLayout();
            this.contextMenuGenerary.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // printersList
            // 
            this.printersList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.printersList.FormattingEnabled = true;
            this.printersList.Location = new Point(67, 324);
            this.printersList.Margin = new Padding(3, 2, 3, 2);
            this.printersList.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22642);
            this.printersList.Size = new Size(312, 23);
            this.printersList.TabIndex = 10;
            this.printersList.SelectedIndexChanged += new EventHandler(this.printersList_SelectedIndexChanged);
            this.printersList.TextChanged += new EventHandler(this.printersList_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3144), 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new Point(8, 329);
            this.label1.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10470);
            this.label1.Size = new Size(55, 15);
            this.label1.TabIndex = 11;
            this.label1.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(24934);
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new Size(20, 20);
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.filemenu,
            this.tooltemplatebase,
            this.menulastdata,
            this.ToolStripMenuItemdatasource,
            this.menuquery,
            this.toolbackupAndRestore,
            this.toolvideo});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(54856);
            this.menuStrip1.Padding = new Padding(5, 2, 0, 2);
            this.menuStrip1.Size = new Size(1847, 28);
            this.menuStrip1.TabIndex = 18;
            this.menuStrip1.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(54856);
            this.menuStrip1.ItemClicked += new ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            // 
            // filemenu
            // 
            this.filemenu.DropDownItems.AddRange(new ToolStripItem[] {
            this.editmodel,
            this.openmodel,
            this.opendata,
            this.savedata,
            this.register,
            this.menuitem_setstartguide,
            this.toolopenscanprint,
            this.menuPopPrintOption,
            this.toolmenuClose});
            this.filemenu.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(69742);
            this.filemenu.ShortcutKeys = Keys.F10;
            this.filemenu.Size = new Size(53, 24);
            this.filemenu.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(54926);
            // 
            // editmodel
            // 
            this.editmodel.Image = ((Image)(resources.GetObject(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(69762))));
            this.editmodel.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(69796);
            this.editmodel.Size = new Size(227, 26);
            this.editmodel.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(69818);
            this.editmodel.Click += new EventHandler(this.editmodel_Click);
            // 
            // openmodel
            // 
            this.openmodel.Image = ((Image)(resources.GetObject(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(69830))));
            this.openmodel.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(69864);
            this.openmodel.Size = new Size(227, 26);
            this.openmodel.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(69886);
            this.openmodel.Click += new EventHandler(this.openmodel_Click);
            // 
            // opendata
            // 
            this.opendata.Image = ((Image)(resources.GetObject(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(69898))));
            this.opendata.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(69930);
            this.opendata.Size = new Size(227, 26);
            this.opendata.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(69950);
            this.opendata.Click += new EventHandler(this.opendata_Click);
            // 
            // savedata
            // 
            this.savedata.Image = ((Image)(resources.GetObject(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(69962))));
            this.savedata.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(69994);
            this.savedata.Size = new Size(227, 26);
            this.savedata.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23304);
            this.savedata.Click += new EventHandler(this.savedata_Click);
            // 
            // register
            // 
            this.register.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70014);
            this.register.Size = new Size(227, 26);
            this.register.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70034);
            this.register.Click += new EventHandler(this.register_Click);
            // 
            // menuitem_setstartguide
            // 
            this.menuitem_setstartguide.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70046);
            this.menuitem_setstartguide.Size = new Size(227, 26);
            this.menuitem_setstartguide.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70094);
            this.menuitem_setstartguide.Click += new EventHandler(this.menuitem_setstartguide_Click);
            // 
            // toolopenscanprint
            // 
            this.toolopenscanprint.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70116);
            this.toolopenscanprint.Size = new Size(227, 26);
            this.toolopenscanprint.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70154);
            this.toolopenscanprint.Click += new EventHandler(this.toolopenscanprint_Click);
            // 
            // menuPopPrintOption
            // 
            this.menuPopPrintOption.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70178);
            this.menuPopPrintOption.Size = new Size(227, 26);
            this.menuPopPrintOption.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70218);
            this.menuPopPrintOption.Click += new EventHandler(this.menuPopPrintOption_Click);
            // 
            // toolmenuClose
            // 
            this.toolmenuClose.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70240);
            this.toolmenuClose.Size = new Size(227, 26);
            this.toolmenuClose.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23798);
            this.toolmenuClose.Click += new EventHandler(this.toolmenuClose_Click);
            // 
            // tooltemplatebase
            // 
            this.tooltemplatebase.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70270);
            this.tooltemplatebase.Size = new Size(68, 24);
            this.tooltemplatebase.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70306);
            this.tooltemplatebase.Click += new EventHandler(this.tooltemplatebase_Click);
            // 
            // menulastdata
            // 
            this.menulastdata.ForeColor = Color.MediumBlue;
            this.menulastdata.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70316);
            this.menulastdata.Size = new Size(135, 24);
            this.menulastdata.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70344);
            this.menulastdata.Click += new EventHandler(this.menulastdata_Click);
            // 
            // ToolStripMenuItemdatasource
            // 
            this.ToolStripMenuItemdatasource.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70368);
            this.ToolStripMenuItemdatasource.Size = new Size(68, 24);
            this.ToolStripMenuItemdatasource.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11310);
            this.ToolStripMenuItemdatasource.Click += new EventHandler(this.ToolStripMenuItemDataSource_Click);
            // 
            // menuquery
            // 
            this.menuquery.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70426);
            this.menuquery.Size = new Size(53, 24);
            this.menuquery.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(43498);
            this.menuquery.Click += new EventHandler(this.menuquery_Click);
            // 
            // toolbackupAndRestore
            // 
            this.toolbackupAndRestore.DropDownItems.AddRange(new ToolStripItem[] {
            this.menuBackup,
            this.menuRestore});
            this.toolbackupAndRestore.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70448);
            this.toolbackupAndRestore.Size = new Size(128, 24);
            this.toolbackupAndRestore.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70492);
            // 
            // menuBackup
            // 
            this.menuBackup.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70510);
            this.menuBackup.Size = new Size(197, 26);
            this.menuBackup.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70534);
            this.menuBackup.Click += new EventHandler(this.menuBackup_Click);
            // 
            // menuRestore
            // 
            this.menuRestore.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70552);
            this.menuRestore.Size = new Size(197, 26);
            this.menuRestore.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70578);
            this.menuRestore.Click += new EventHandler(this.menuRestore_Click);
            // 
            // toolvideo
            // 
            this.toolvideo.DropDownItems.AddRange(new ToolStripItem[] {
            this.toollabelvideo,
            this.toolzhengshuvideo,
            this.toolhetongvideo,
            this.toolzhucongvideo,
            this.toolOperatorHelp,
            this.tooldesignhelp,
            this.toolmenudownload,
            this.tooladjustposition,
            this.toolhowtoprintpicture,
            this.toolprintword,
            this.toolprintbarcode,
            this.toolmenuprintdetail,
            this.toolgetnewversion,
            this.toolaboutus});
            this.toolvideo.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70596);
            this.toolvideo.Size = new Size(98, 24);
            this.toolvideo.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70618);
            this.toolvideo.Click += new EventHandler(this.toolvideo_Click);
            // 
            // toollabelvideo
            // 
            this.toollabelvideo.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70632);
            this.toollabelvideo.Size = new Size(429, 26);
            this.toollabelvideo.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70664);
            this.toollabelvideo.Click += new EventHandler(this.toollabelvideo_Click);
            // 
            // toolzhengshuvideo
            // 
            this.toolzhengshuvideo.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70680);
            this.toolzhengshuvideo.Size = new Size(429, 26);
            this.toolzhengshuvideo.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70718);
            this.toolzhengshuvideo.Click += new EventHandler(this.toolzhengshuvideo_Click);
            // 
            // toolhetongvideo
            // 
            this.toolhetongvideo.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70734);
            this.toolhetongvideo.Size = new Size(429, 26);
            this.toolhetongvideo.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70768);
            this.toolhetongvideo.Click += new EventHandler(this.toolhetongvideo_Click);
            // 
            // toolzhucongvideo
            // 
            this.toolzhucongvideo.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70790);
            this.toolzhucongvideo.Size = new Size(429, 26);
            this.toolzhucongvideo.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70826);
            this.toolzhucongvideo.Click += new EventHandler(this.toolzhucongvideo_Click);
            // 
            // toolOperatorHelp
            // 
            this.toolOperatorHelp.Alignment = ToolStripItemAlignment.Right;
            this.toolOperatorHelp.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70852);
            this.toolOperatorHelp.Size = new Size(429, 26);
            this.toolOperatorHelp.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70888);
            this.toolOperatorHelp.Click += new EventHandler(this.查看帮助文档ToolStripMenuItem_Click);
            // 
            // tooldesignhelp
            // 
            this.tooldesignhelp.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70904);
            this.tooldesignhelp.Size = new Size(429, 26);
            this.tooldesignhelp.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70936);
            this.tooldesignhelp.Click += new EventHandler(this.tooldesignhelp_Click);
            // 
            // toolmenudownload
            // 
            this.toolmenudownload.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70952);
            this.toolmenudownload.Size = new Size(429, 26);
            this.toolmenudownload.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70988);
            this.toolmenudownload.Click += new EventHandler(this.toolmenudownload_Click);
            // 
            // tooladjustposition
            // 
            this.tooladjustposition.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(71048);
            this.tooladjustposition.Size = new Size(429, 26);
            this.tooladjustposition.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(71088);
            this.tooladjustposition.Click += new EventHandler(this.tooladjustposition_Click);
            // 
            // toolhowtoprintpicture
            // 
            this.toolhowtoprintpicture.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(71112);
            this.toolhowtoprintpicture.Size = new Size(429, 26);
            this.toolhowtoprintpicture.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(71158);
            this.toolhowtoprintpicture.Click += new EventHandler(this.toolhowtoprintpicture_Click);
            // 
            // toolprintword
            // 
            this.toolprintword.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(71178);
            this.toolprintword.Size = new Size(429, 26);
            this.toolprintword.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(71208);
            this.toolprintword.Click += new EventHandler(this.toolprintword_Click);
            // 
            // toolprintbarcode
            // 
            this.toolprintbarcode.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(71236);
            this.toolprintbarcode.Size = new Size(429, 26);
            this.toolprintbarcode.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(71272);
            this.toolprintbarcode.Click += new EventHandler(this.toolprintbarcode_Click);
            // 
            // toolmenuprintdetail
            // 
            this.toolmenuprintdetail.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(71300);
            this.toolmenuprintdetail.Size = new Size(429, 26);
            this.toolmenuprintdetail.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(71342);
            this.toolmenuprintdetail.Click += new EventHandler(this.toolmenuprintdetail_Click);
            // 
            // toolgetnewversion
            // 
            this.toolgetnewversion.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(71384);
            this.toolgetnewversion.Size = new Size(429, 26);
            this.toolgetnewversion.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(71422);
            this.toolgetnewversion.Click += new EventHandler(this.toolgetnewversion_Click);
            // 
            // toolaboutus
            // 
            this.toolaboutus.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(71436);
            this.toolaboutus.Size = new Size(429, 26);
            this.toolaboutus.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(71462);
            this.toolaboutus.Click += new EventHandler(this.toolaboutus_Click);
            // 
            // toolputin
            // 
            this.toolputin.ImageScalingSize = new Size(20, 20);
            this.toolputin.Items.AddRange(new ToolStripItem[] {
            this.tooleditmodel,
            this.toolopenmodel,
            this.toolopendata,
            this.toolEditDataFile,
            this.toolsavedata,
            this.toolprint,
            this.toolpreview,
            this.toolpreviewmulti,
            this.toolprintdouble,
            this.pinttoimage,
            this.toolStripmultilmodel,
            this.toolnewbill,
            this.toolexcelprint,
            this.toola});
            this.toolputin.Location = new Point(0, 28);
            this.toolputin.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(71474);
            this.toolputin.Size = new Size(1847, 27);
            this.toolputin.TabIndex = 19;
            this.toolputin.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(57236);
            // 
            // tooleditmodel
            // 
            this.tooleditmodel.Image = ((Image)(resources.GetObject(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(71496))));
            this.tooleditmodel.ImageTransparentColor = Color.Magenta;
            this.tooleditmodel.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(71538);
            this.tooleditmodel.Size = new Size(93, 24);
            this.tooleditmodel.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(69818);
            this.tooleditmodel.ToolTipText = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(71568);
            this.tooleditmodel.Click += new EventHandler(this.tooleditmodel_Click);
            // 
            // toolopenmodel
            // 
            this.toolopenmodel.Image = ((Image)(resources.GetObject(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(71596))));
            this.toolopenmodel.ImageTransparentColor = Color.Magenta;
            this.toolopenmodel.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(71638);
            this.toolopenmodel.Size = new Size(93, 24);
            this.toolopenmodel.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(69886);
            this.toolopenmodel.ToolTipText = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(71668);
            this.toolopenmodel.Click += new EventHandler(this.toolopenmodel_Click);
            // 
            // toolopendata
            // 
            this.toolopendata.Image = ((Image)(resources.GetObject(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(71712))));
            this.toolopendata.ImageTransparentColor = Color.Magenta;
            this.toolopendata.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(71752);
            this.toolopendata.Size = new Size(93, 24);
            this.toolopendata.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(69950);
            this.toolopendata.ToolTipText = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(71780);
            this.toolopendata.Click += new EventHandler(this.toolopendata_Click);
            // 
            // toolEditDataFile
            // 
            this.toolEditDataFile.Image = ((Image)(resources.GetObject(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(71814))));
            this.toolEditDataFile.ImageTransparentColor = Color.Magenta;
            this.toolEditDataFile.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(71862);
            this.toolEditDataFile.Size = new Size(93, 24);
            this.toolEditDataFile.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22982);
            this.toolEditDataFile.ToolTipText = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(71898);
            this.toolEditDataFile.Click += new EventHandler(this.toolEditDataFile_Click);
            // 
            // toolsavedata
            // 
            this.toolsavedata.Image = ((Image)(resources.GetObject(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(71956))));
            this.toolsavedata.ImageTransparentColor = Color.Magenta;
            this.toolsavedata.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23276);
            this.toolsavedata.Size = new Size(63, 24);
            this.toolsavedata.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(71996);
            this.toolsavedata.ToolTipText = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72004);
            this.toolsavedata.Click += new EventHandler(this.toolsavedata_Click);
            // 
            // toolprint
            // 
            this.toolprint.Image = ((Image)(resources.GetObject(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31758))));
            this.toolprint.ImageTransparentColor = Color.Magenta;
            this.toolprint.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31792);
            this.toolprint.Size = new Size(63, 24);
            this.toolprint.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(25398);
            this.toolprint.ToolTipText = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72026);
            this.toolprint.Click += new EventHandler(this.toolprint_Click);
            // 
            // toolpreview
            // 
            this.toolpreview.Image = ((Image)(resources.GetObject(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31830))));
            this.toolpreview.ImageTransparentColor = Color.Magenta;
            this.toolpreview.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31868);
            this.toolpreview.Size = new Size(63, 24);
            this.toolpreview.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31894);
            this.toolpreview.Click += new EventHandler(this.toolpreview_Click);
            // 
            // toolpreviewmulti
            // 
            this.toolpreviewmulti.Image = ((Image)(resources.GetObject(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72068))));
            this.toolpreviewmulti.ImageTransparentColor = Color.Magenta;
            this.toolpreviewmulti.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72116);
            this.toolpreviewmulti.Size = new Size(93, 24);
            this.toolpreviewmulti.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72152);
            this.toolpreviewmulti.Click += new EventHandler(this.toolpreviewmulti_Click);
            // 
            // toolprintdouble
            // 
            this.toolprintdouble.Image = ((Image)(resources.GetObject(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72164))));
            this.toolprintdouble.ImageTransparentColor = Color.Magenta;
            this.toolprintdouble.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72210);
            this.toolprintdouble.Size = new Size(93, 24);
            this.toolprintdouble.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72244);
            this.toolprintdouble.ToolTipText = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72256);
            this.toolprintdouble.Click += new EventHandler(this.toolprintdouble_Click);
            // 
            // pinttoimage
            // 
            this.pinttoimage.Image = ((Image)(resources.GetObject(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72294))));
            this.pinttoimage.ImageTransparentColor = Color.Magenta;
            this.pinttoimage.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72332);
            this.pinttoimage.Size = new Size(93, 24);
            this.pinttoimage.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72358);
            this.pinttoimage.Click += new EventHandler(this.pinttoimage_Click);
            // 
            // toolStripmultilmodel
            // 
            this.toolStripmultilmodel.Image = ((Image)(resources.GetObject(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72370))));
            this.toolStripmultilmodel.ImageTransparentColor = Color.Magenta;
            this.toolStripmultilmodel.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72426);
            this.toolStripmultilmodel.Size = new Size(134, 24);
            this.toolStripmultilmodel.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72470);
            this.toolStripmultilmodel.ToolTipText = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72490);
            this.toolStripmultilmodel.Click += new EventHandler(this.toolStripmultilmodel_Click);
            // 
            // toolnewbill
            // 
            this.toolnewbill.Image = ((Image)(resources.GetObject(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31366))));
            this.toolnewbill.ImageTransparentColor = Color.Magenta;
            this.toolnewbill.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31404);
            this.toolnewbill.Size = new Size(93, 24);
            this.toolnewbill.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72580);
            this.toolnewbill.ToolTipText = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72592);
            this.toolnewbill.Click += new EventHandler(this.toolnewbill_Click);
            // 
            // toolexcelprint
            // 
            this.toolexcelprint.Image = ((Image)(resources.GetObject(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72644))));
            this.toolexcelprint.ImageTransparentColor = Color.Magenta;
            this.toolexcelprint.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72688);
            this.toolexcelprint.Size = new Size(100, 24);
            this.toolexcelprint.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72720);
            this.toolexcelprint.Visible = false;
            this.toolexcelprint.Click += new EventHandler(this.toolexcelprint_Click);
            // 
            // toola
            // 
            this.toola.Image = ((Image)(resources.GetObject(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72738))));
            this.toola.ImageTransparentColor = Color.Magenta;
            this.toola.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72764);
            this.toola.Size = new Size(93, 24);
            this.toola.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72778);
            this.toola.ToolTipText = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(32516);
            this.toola.Click += new EventHandler(this.toolgeneral_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new Size(20, 20);
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.status2,
            this.toolstatus2});
            this.statusStrip1.Location = new Point(0, 674);
            this.statusStrip1.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(48300);
            this.statusStrip1.Padding = new Padding(1, 0, 13, 0);
            this.statusStrip1.Size = new Size(1847, 22);
            this.statusStrip1.TabIndex = 20;
            this.statusStrip1.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(48300);
            this.statusStrip1.Click += new EventHandler(this.toolaboutus_Click);
            // 
            // status2
            // 
            this.status2.Enabled = false;
            this.status2.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72790);
            this.status2.Size = new Size(0, 16);
            // 
            // toolstatus2
            // 
            this.toolstatus2.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72808);
            this.toolstatus2.Size = new Size(0, 16);
            // 
            // chkconfirm
            // 
            this.chkconfirm.AutoSize = true;
            this.chkconfirm.Location = new Point(1416, 325);
            this.chkconfirm.Margin = new Padding(4);
            this.chkconfirm.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72834);
            this.chkconfirm.Size = new Size(164, 19);
            this.chkconfirm.TabIndex = 26;
            this.chkconfirm.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72858);
            this.chkconfirm.UseVisualStyleBackColor = true;
            this.chkconfirm.Visible = false;
            // 
            // lblpausetime
            // 
            this.lblpausetime.AutoSize = true;
            this.lblpausetime.Location = new Point(1591, 325);
            this.lblpausetime.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72880);
            this.lblpausetime.Size = new Size(98, 15);
            this.lblpausetime.TabIndex = 27;
            this.lblpausetime.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72908);
            this.lblpausetime.Visible = false;
            // 
            // txtpausetime
            // 
            this.txtpausetime.Location = new Point(1687, 320);
            this.txtpausetime.Margin = new Padding(3, 2, 3, 2);
            this.txtpausetime.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72926);
            this.txtpausetime.Size = new Size(33, 25);
            this.txtpausetime.TabIndex = 28;
            this.txtpausetime.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22280);
            this.txtpausetime.Visible = false;
            this.txtpausetime.TextChanged += new EventHandler(this.txtpausetime_TextChanged);
            this.txtpausetime.KeyPress += new KeyPressEventHandler(this.txtpausetime_KeyPress);
            // 
            // groupBoxScan
            // 
            this.groupBoxScan.Controls.Add(this.txtSerialField);
            this.groupBoxScan.Controls.Add(this.label6);
            this.groupBoxScan.Controls.Add(this.chbquerydatabase);
            this.groupBoxScan.Controls.Add(this.textBox1);
            this.groupBoxScan.Controls.Add(this.label5);
            this.groupBoxScan.Controls.Add(this.checkBox2);
            this.groupBoxScan.Controls.Add(this.checkBox1);
            this.groupBoxScan.Controls.Add(this.txtnumber);
            this.groupBoxScan.Controls.Add(this.label4);
            this.groupBoxScan.Controls.Add(this.textbarcode);
            this.groupBoxScan.Location = new Point(13, 356);
            this.groupBoxScan.Margin = new Padding(3, 2, 3, 2);
            this.groupBoxScan.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72954);
            this.groupBoxScan.Padding = new Padding(3, 2, 3, 2);
            this.groupBoxScan.Size = new Size(776, 96);
            this.groupBoxScan.TabIndex = 29;
            this.groupBoxScan.TabStop = false;
            this.groupBoxScan.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72982);
            this.groupBoxScan.Visible = false;
            this.groupBoxScan.Enter += new EventHandler(this.groupBoxScan_Enter);
            // 
            // txtSerialField
            // 
            this.txtSerialField.Location = new Point(517, 71);
            this.txtSerialField.Margin = new Padding(4);
            this.txtSerialField.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(72994);
            this.txtSerialField.Size = new Size(45, 25);
            this.txtSerialField.TabIndex = 12;
            this.txtSerialField.TextChanged += new EventHandler(this.txtSerialField_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(427, 76);
            this.label6.Margin = new Padding(4, 0, 4, 0);
            this.label6.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11014);
            this.label6.Size = new Size(82, 15);
            this.label6.TabIndex = 11;
            this.label6.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73026);
            // 
            // chbquerydatabase
            // 
            this.chbquerydatabase.AutoSize = true;
            this.chbquerydatabase.Checked = true;
            this.chbquerydatabase.CheckState = CheckState.Checked;
            this.chbquerydatabase.Location = new Point(253, 74);
            this.chbquerydatabase.Margin = new Padding(3, 2, 3, 2);
            this.chbquerydatabase.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73040);
            this.chbquerydatabase.Size = new Size(164, 19);
            this.chbquerydatabase.TabIndex = 8;
            this.chbquerydatabase.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73076);
            this.chbquerydatabase.UseVisualStyleBackColor = true;
            this.chbquerydatabase.CheckedChanged += new EventHandler(this.chbquerydatabase_CheckedChanged);
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(368, 29);
            this.textBox1.Margin = new Padding(4);
            this.textBox1.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10518);
            this.textBox1.Size = new Size(40, 25);
            this.textBox1.TabIndex = 7;
            this.textBox1.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6742);
            this.textBox1.TextChanged += new EventHandler(this.textBox1_TextChanged);
            this.textBox1.KeyPress += new KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(312, 34);
            this.label5.Margin = new Padding(4, 0, 4, 0);
            this.label5.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11070);
            this.label5.Size = new Size(52, 15);
            this.label5.TabIndex = 6;
            this.label5.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73098);
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = CheckState.Checked;
            this.checkBox2.Location = new Point(157, 74);
            this.checkBox2.Margin = new Padding(4);
            this.checkBox2.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73108);
            this.checkBox2.Size = new Size(89, 19);
            this.checkBox2.TabIndex = 5;
            this.checkBox2.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73130);
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new EventHandler(this.checkBox2_CheckedChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = CheckState.Checked;
            this.checkBox1.Location = new Point(9, 74);
            this.checkBox1.Margin = new Padding(4);
            this.checkBox1.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(39028);
            this.checkBox1.Size = new Size(134, 19);
            this.checkBox1.TabIndex = 3;
            this.checkBox1.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73142);
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            // 
            // txtnumber
            // 
            this.txtnumber.Location = new Point(487, 29);
            this.txtnumber.Margin = new Padding(4);
            this.txtnumber.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73160);
            this.txtnumber.Size = new Size(192, 25);
            this.txtnumber.TabIndex = 2;
            this.txtnumber.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73182);
            this.txtnumber.KeyPress += new KeyPressEventHandler(this.txtnumber_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(407, 34);
            this.label4.Margin = new Padding(4, 0, 4, 0);
            this.label4.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11126);
            this.label4.Size = new Size(68, 15);
            this.label4.TabIndex = 1;
            this.label4.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73194);
            // 
            // textbarcode
            // 
            this.textbarcode.Font = new Font(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3144), 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.textbarcode.Location = new Point(13, 24);
            this.textbarcode.Margin = new Padding(3, 2, 3, 2);
            this.textbarcode.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73208);
            this.textbarcode.Size = new Size(291, 35);
            this.textbarcode.TabIndex = 0;
            this.textbarcode.KeyPress += new KeyPressEventHandler(this.textbarcode_KeyPress);
            // 
            // cbxscanprint
            // 
            this.cbxscanprint.AutoSize = true;
            this.cbxscanprint.Checked = true;
            this.cbxscanprint.CheckState = CheckState.Checked;
            this.cbxscanprint.Location = new Point(597, 19);
            this.cbxscanprint.Margin = new Padding(3, 2, 3, 2);
            this.cbxscanprint.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73234);
            this.cbxscanprint.Size = new Size(89, 19);
            this.cbxscanprint.TabIndex = 9;
            this.cbxscanprint.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73262);
            this.cbxscanprint.UseVisualStyleBackColor = true;
            this.cbxscanprint.CheckedChanged += new EventHandler(this.cbxscanprint_CheckedChanged);
            // 
            // paneltip
            // 
            this.paneltip.BackgroundImageLayout = ImageLayout.None;
            this.paneltip.Controls.Add(this.lblcount);
            this.paneltip.Controls.Add(this.txterrormessage);
            this.paneltip.Controls.Add(this.cbxscanprint);
            this.paneltip.Controls.Add(this.lblstatus);
            this.paneltip.Controls.Add(this.txtKeyWord);
            this.paneltip.Controls.Add(this.label7);
            this.paneltip.Location = new Point(16, 459);
            this.paneltip.Margin = new Padding(4);
            this.paneltip.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73274);
            this.paneltip.Size = new Size(772, 159);
            this.paneltip.TabIndex = 30;
            this.paneltip.Paint += new PaintEventHandler(this.paneltip_Paint);
            // 
            // lblcount
            // 
            this.lblcount.AutoSize = true;
            this.lblcount.Font = new Font(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3144), 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblcount.Location = new Point(28, 95);
            this.lblcount.Margin = new Padding(4, 0, 4, 0);
            this.lblcount.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73294);
            this.lblcount.Size = new Size(26, 18);
            this.lblcount.TabIndex = 14;
            this.lblcount.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(20520);
            // 
            // txterrormessage
            // 
            this.txterrormessage.BackColor = Color.White;
            this.txterrormessage.Font = new Font(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3144), 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.txterrormessage.ForeColor = Color.Red;
            this.txterrormessage.Location = new Point(12, 121);
            this.txterrormessage.Margin = new Padding(3, 2, 3, 2);
            this.txterrormessage.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73314);
            this.txterrormessage.ReadOnly = true;
            this.txterrormessage.Size = new Size(756, 35);
            this.txterrormessage.TabIndex = 13;
            this.txterrormessage.Visible = false;
            // 
            // lblstatus
            // 
            this.lblstatus.AutoSize = true;
            this.lblstatus.Font = new Font(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3144), 15F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblstatus.ForeColor = SystemColors.Highlight;
            this.lblstatus.Location = new Point(7, 55);
            this.lblstatus.Margin = new Padding(4, 0, 4, 0);
            this.lblstatus.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73348);
            this.lblstatus.Size = new Size(532, 25);
            this.lblstatus.TabIndex = 3;
            this.lblstatus.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73370);
            // 
            // txtKeyWord
            // 
            this.txtKeyWord.Font = new Font(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3144), 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtKeyWord.Location = new Point(324, 12);
            this.txtKeyWord.Margin = new Padding(4);
            this.txtKeyWord.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73414);
            this.txtKeyWord.Size = new Size(265, 27);
            this.txtKeyWord.TabIndex = 2;
            this.txtKeyWord.TextChanged += new EventHandler(this.txtKeyWord_TextChanged);
            this.txtKeyWord.KeyPress += new KeyPressEventHandler(this.txtKeyWord_KeyPress);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3144), 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new Point(9, 18);
            this.label7.Margin = new Padding(4, 0, 4, 0);
            this.label7.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10946);
            this.label7.Size = new Size(283, 20);
            this.label7.TabIndex = 1;
            this.label7.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73438);
            // 
            // button1
            // 
            this.button1.Location = new Point(16, 621);
            this.button1.Margin = new Padding(4);
            this.button1.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10538);
            this.button1.Size = new Size(100, 29);
            this.button1.TabIndex = 31;
            this.button1.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10538);
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new EventHandler(this.button1_Click_9);
            // 
            // gbxCommonTemplate
            // 
            this.gbxCommonTemplate.Controls.Add(this.cbxPrint);
            this.gbxCommonTemplate.Controls.Add(this.lstTemplate);
            this.gbxCommonTemplate.Controls.Add(this.btnOpen);
            this.gbxCommonTemplate.Location = new Point(796, 368);
            this.gbxCommonTemplate.Margin = new Padding(4);
            this.gbxCommonTemplate.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73470);
            this.gbxCommonTemplate.Padding = new Padding(4);
            this.gbxCommonTemplate.Size = new Size(1037, 248);
            this.gbxCommonTemplate.TabIndex = 32;
            this.gbxCommonTemplate.TabStop = false;
            this.gbxCommonTemplate.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73508);
            // 
            // cbxPrint
            // 
            this.cbxPrint.AutoSize = true;
            this.cbxPrint.Location = new Point(135, 28);
            this.cbxPrint.Margin = new Padding(4);
            this.cbxPrint.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73576);
            this.cbxPrint.Size = new Size(89, 19);
            this.cbxPrint.TabIndex = 4;
            this.cbxPrint.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73596);
            this.cbxPrint.UseVisualStyleBackColor = true;
            this.cbxPrint.Click += new EventHandler(this.cbxPrint_Click);
            // 
            // lstTemplate
            // 
            this.lstTemplate.BorderStyle = BorderStyle.None;
            this.lstTemplate.ContextMenuStrip = this.contextMenuGenerary;
            this.lstTemplate.Font = new Font(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3144), 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lstTemplate.FormattingEnabled = true;
            this.lstTemplate.ItemHeight = 20;
            this.lstTemplate.Location = new Point(8, 58);
            this.lstTemplate.Margin = new Padding(4);
            this.lstTemplate.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73608);
            this.lstTemplate.Size = new Size(1021, 180);
            this.lstTemplate.TabIndex = 3;
            this.lstTemplate.DoubleClick += new EventHandler(this.lstTemplate_DoubleClick);
            // 
            // contextMenuGenerary
            // 
            this.contextMenuGenerary.ImageScalingSize = new Size(20, 20);
            this.contextMenuGenerary.Items.AddRange(new ToolStripItem[] {
            this.toolopenselectmodel,
            this.toolappendsinglemodel,
            this.toolappendmultimodel,
            this.tooldeletselectmodel});
            this.contextMenuGenerary.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73634);
            this.contextMenuGenerary.Size = new Size(404, 100);
            // 
            // toolopenselectmodel
            // 
            this.toolopenselectmodel.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73676);
            this.toolopenselectmodel.Size = new Size(403, 24);
            this.toolopenselectmodel.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73718);
            this.toolopenselectmodel.Click += new EventHandler(this.toolopenselectmodel_Click);
            // 
            // toolappendsinglemodel
            // 
            this.toolappendsinglemodel.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73730);
            this.toolappendsinglemodel.Size = new Size(403, 24);
            this.toolappendsinglemodel.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73776);
            this.toolappendsinglemodel.Click += new EventHandler(this.toolappendsinglemodel_Click);
            // 
            // toolappendmultimodel
            // 
            this.toolappendmultimodel.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73788);
            this.toolappendmultimodel.Size = new Size(403, 24);
            this.toolappendmultimodel.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73832);
            this.toolappendmultimodel.Click += new EventHandler(this.toolappendmultimodel_Click);
            // 
            // tooldeletselectmodel
            // 
            this.tooldeletselectmodel.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73882);
            this.tooldeletselectmodel.Size = new Size(403, 24);
            this.tooldeletselectmodel.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73926);
            this.tooldeletselectmodel.Click += new EventHandler(this.tooldeletselectmodel_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new Point(8, 21);
            this.btnOpen.Margin = new Padding(4);
            this.btnOpen.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73938);
            this.btnOpen.Size = new Size(109, 29);
            this.btnOpen.TabIndex = 0;
            this.btnOpen.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55032);
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new EventHandler(this.btnOpen_Click);
            // 
            // printerproperty
            // 
            this.printerproperty.Location = new Point(596, 322);
            this.printerproperty.Margin = new Padding(4);
            this.printerproperty.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73956);
            this.printerproperty.Size = new Size(63, 29);
            this.printerproperty.TabIndex = 33;
            this.printerproperty.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(56472);
            this.printerproperty.UseVisualStyleBackColor = true;
            this.printerproperty.Click += new EventHandler(this.printerproperty_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.contextPreview,
            this.contextprint,
            this.toolmenuCopy,
            this.toolmenuPaste,
            this.toolmenuSelectall,
            this.toolmenuClear,
            this.toolmenudelete,
            this.toolmenusaveColumnWidth,
            this.toolcheckImageIsExist,
            this.toolIdCardGetData,
            this.toolPrintDirectory,
            this.toolgetallpage,
            this.toolreadImagePath});
            this.contextMenuStrip1.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30736);
            this.contextMenuStrip1.Size = new Size(199, 316);
            // 
            // contextPreview
            // 
            this.contextPreview.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73990);
            this.contextPreview.Size = new Size(198, 24);
            this.contextPreview.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31894);
            this.contextPreview.Click += new EventHandler(this.contextPreview_Click);
            // 
            // contextprint
            // 
            this.contextprint.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(74022);
            this.contextprint.ShortcutKeys = Keys.F12;
            this.contextprint.Size = new Size(198, 24);
            this.contextprint.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(25398);
            this.contextprint.Click += new EventHandler(this.contextprint_Click);
            // 
            // toolmenuCopy
            // 
            this.toolmenuCopy.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(74050);
            this.toolmenuCopy.Size = new Size(198, 24);
            this.toolmenuCopy.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(20234);
            this.toolmenuCopy.Click += new EventHandler(this.toolmenuCopy_Click);
            // 
            // toolmenuPaste
            // 
            this.toolmenuPaste.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(74078);
            this.toolmenuPaste.Size = new Size(198, 24);
            this.toolmenuPaste.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(20188);
            this.toolmenuPaste.Click += new EventHandler(this.toolmenuPaste_Click);
            // 
            // toolmenuSelectall
            // 
            this.toolmenuSelectall.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(74108);
            this.toolmenuSelectall.Size = new Size(198, 24);
            this.toolmenuSelectall.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(25760);
            this.toolmenuSelectall.Click += new EventHandler(this.toolmenuSelectall_Click);
            // 
            // toolmenuClear
            // 
            this.toolmenuClear.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(74146);
            this.toolmenuClear.Size = new Size(198, 24);
            this.toolmenuClear.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(74176);
            this.toolmenuClear.Click += new EventHandler(this.toolmenuClear_Click);
            // 
            // toolmenudelete
            // 
            this.toolmenudelete.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(44340);
            this.toolmenudelete.Size = new Size(198, 24);
            this.toolmenudelete.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(74188);
            this.toolmenudelete.Click += new EventHandler(this.toolmenudelete_Click);
            // 
            // toolmenusaveColumnWidth
            // 
            this.toolmenusaveColumnWidth.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(74204);
            this.toolmenusaveColumnWidth.Size = new Size(198, 24);
            this.toolmenusaveColumnWidth.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(74254);
            this.toolmenusaveColumnWidth.Click += new EventHandler(this.toolmenusaveColumnWidth_Click);
            // 
            // toolcheckImageIsExist
            // 
            this.toolcheckImageIsExist.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(74270);
            this.toolcheckImageIsExist.Size = new Size(198, 24);
            this.toolcheckImageIsExist.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(74316);
            this.toolcheckImageIsExist.Click += new EventHandler(this.toolcheckImageIsExist_Click);
            // 
            // toolIdCardGetData
            // 
            this.toolIdCardGetData.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(74336);
            this.toolIdCardGetData.Size = new Size(198, 24);
            this.toolIdCardGetData.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(74374);
            this.toolIdCardGetData.Click += new EventHandler(this.toolIdCardGetData_Click);
            // 
            // toolPrintDirectory
            // 
            this.toolPrintDirectory.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(74388);
            this.toolPrintDirectory.Size = new Size(198, 24);
            this.toolPrintDirectory.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(74428);
            this.toolPrintDirectory.Click += new EventHandler(this.toolPrintDirectory_Click);
            // 
            // toolgetallpage
            // 
            this.toolgetallpage.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(74442);
            this.toolgetallpage.Size = new Size(198, 24);
            this.toolgetallpage.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(74474);
            this.toolgetallpage.Click += new EventHandler(this.toolgetallpage_Click);
            // 
            // toolreadImagePath
            // 
            this.toolreadImagePath.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(74492);
            this.toolreadImagePath.Size = new Size(198, 24);
            this.toolreadImagePath.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(74530);
            this.toolreadImagePath.Click += new EventHandler(this.toolreadImagePath_Click);
            // 
            // ckbreverse
            // 
            this.ckbreverse.AutoSize = true;
            this.ckbreverse.Location = new Point(713, 328);
            this.ckbreverse.Margin = new Padding(4);
            this.ckbreverse.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(65118);
            this.ckbreverse.Size = new Size(89, 19);
            this.ckbreverse.TabIndex = 34;
            this.ckbreverse.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(74546);
            this.ckbreverse.UseVisualStyleBackColor = true;
            this.ckbreverse.CheckedChanged += new EventHandler(this.ckbreverse_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(385, 331);
            this.label3.Margin = new Padding(4, 0, 4, 0);
            this.label3.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11176);
            this.label3.Size = new Size(52, 15);
            this.label3.TabIndex = 35;
            this.label3.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(59980);
            // 
            // comboPaperSource
            // 
            this.comboPaperSource.FormattingEnabled = true;
            this.comboPaperSource.Location = new Point(441, 325);
            this.comboPaperSource.Margin = new Padding(4);
            this.comboPaperSource.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(59932);
            this.comboPaperSource.Size = new Size(147, 23);
            this.comboPaperSource.TabIndex = 36;
            this.comboPaperSource.Enter += new EventHandler(this.comboPaperSource_Enter);
            // 
            // dataGridView1
            // 
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeaderStyle.BackColor = SystemColors.Control;
            columnHeaderStyle.Font = new Font(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3144), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            columnHeaderStyle.ForeColor = SystemColors.MenuHighlight;
            columnHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridView1.EditMode = DataGridViewEditMode.EditOnKeystroke;
            this.dataGridView1.EnterKeyTo = DataGridViewEnterKeyTo.NextColumn;
            this.dataGridView1.Location = new Point(13, 70);
            this.dataGridView1.Margin = new Padding(3, 2, 3, 2);
            this.dataGridView1.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(65024);
            this.dataGridView1.RowHeadersWidth = 51;
            this.dataGridView1.RowTemplate.Height = 27;
            this.dataGridView1.Size = new Size(759, 228);
            this.dataGridView1.TabIndex = 9;
            this.dataGridView1.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellEnter += new DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellMouseUp += new DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseUp);
            this.dataGridView1.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.dataGridView1_RowPostPaint);
            this.dataGridView1.RowPrePaint += new DataGridViewRowPrePaintEventHandler(this.dataGridView1_RowPrePaint);
            this.dataGridView1.KeyDown += new KeyEventHandler(this.dataGridView1_KeyDown);
            // 
            // Formmain
            // 
            this.AutoScaleDimensions = new SizeF(120F, 120F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(1847, 696);
            this.Controls.Add(this.comboPaperSource);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.ckbreverse);
            this.Controls.Add(this.printerproperty);
            this.Controls.Add(this.gbxCommonTemplate);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.paneltip);
            this.Controls.Add(this.groupBoxScan);
            this.Controls.Add(this.txtpausetime);
            this.Controls.Add(this.lblpausetime);
            this.Controls.Add(this.chkconfirm);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolputin);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.printersList);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new Padding(3, 2, 3, 2);
            this.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(74558);
            this.WindowState = FormWindowState.Maximized;
            this.FormClosed += new FormClosedEventHandler(this.Formmain_FormClosed);
            this.Load += new EventHandler(this.Formmain_Load);
            this.Shown += new EventHandler(this.Formmain_Shown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolputin.ResumeLayout(false);
            this.toolputin.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBoxScan.ResumeLayout(false);
            this.groupBoxScan.PerformLayout();
            this.paneltip.ResumeLayout(false);
            this.paneltip.PerformLayout();
            this.gbxCommonTemplate.ResumeLayout(false);
            this.gbxCommonTemplate.PerformLayout();
            this.contextMenuGenerary.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
