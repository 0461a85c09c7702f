/*
 * Runs a label-design window. The draw area holds the graphics list, and the form's controls and
 * menus edit that list, save it, and fill it from rows of the main form's data grid. Undo works
 * through numbered snapshot files written into a subfolder of the startup folder, and UndoList
 * holds the names of those files. Form1_Load has to run before any snapshot is taken, because it
 * sets and creates that folder and then either opens editmodel or seeds the undo stack with a
 * baseline snapshot. Row navigation moves firstrow through formmain's grid, passes the new row to
 * settext and redraws. Helpers convert column numbers to and from letter names and draw the
 * owner-drawn combo box items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Management;
using System.Reflection;
using System.Windows.Forms;

namespace LORNETIA
{
    public partial class Form1 : Form
    {
        private PrintPreviewDialog previewDlg = null;
        public EventHandler toolStripHanders;
        private bool bchange = false;

        public string filename;
        private int pages = 0;

        public string lastmodel = "";

        public string editmodel = "";

        public string defaultpath;

        public string defaultprinter;

        public Formmain formmain = null;
        public int currentno = 1;
        public System.Data.DataTable maintable;

        public CustomDataGridView dataGridView1;
        public System.Windows.Forms.DataGridViewRow firstrow;

        public bool saved = false;
        int scale = 26;
        int titlewidth = 100;
        int controlcount = 0;
        int repeatx = 1, repeaty = 1;//每一页打印的横向和纵向标签数

        bool isRepeatPrint;//是否是重复打印
        int currentpage;

        int sw;//显示器测试
        int sh;
        double dsw_inch;
        double dsh_inch;

        /// <summary>
        /// Copies of drawing objects that cancel() puts back into the draw area; cancel() empties
        /// it afterwards.
        /// </summary>
        ArrayList backlist = new ArrayList();

        string barcodetip = "设置条码：此工具用于设置标签上条码的参数。";
        string imagetip = "设置图案：此工具用于选择标签上要插入的图片。";
        string wordtip = "设置文字：此工具用于设置标签上文字框内要打印输出的文字。";

        GraphicsList graphicsList = null;

        int prevscrollpos = 0;
        bool textchange = false;
        public string datafilename = "";
        public int datafileindex = 0;
        public bool isnewfile = true;
        int angle = 0;
        FontDialog fontDialog;

        FmDesign_text fmDesign_text;
        Design_barcode design_barcode;
        Design_qrcode design_qrcode;
        Design_pdf417 design_pdf417;
        Design_image design_image;

        /// <summary>
        /// 当前文件的数据访问类
        /// </summary>
        public Database db;
        public string billtype = "";

        /// <summary>
        /// 绘图区的左边距
        /// </summary>
        int leftmargin;

        /// <summary>
        ///绘图区的上边距
        /// </summary>
        int topmargin;
        int dtx, dty;

        public string pageWith = "";
        public string pageHeight = "";
        public bool selectBackground = false;

        private IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem saveasToolStripMenuItem;
        private ToolStripMenuItem quitToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private Panel panel1;
        private ToolStrip toolStrip1;
        private ToolStripButton tbsave;
        private ToolStripButton tbopen;
        private TabControl tabControl1;
        private TabPage Draw;
        private TabPage barcode;
        private ImageList imageList1;
        private ToolStrip toolBar1;
        private ToolStripButton Pointer;
        private ToolStripButton Line;
        private ToolStripButton HLine;
        private ToolStripButton VLine;
        private ToolStripButton Rectangle;
        private ToolStripButton Ellipse;
        private ToolStripButton SText;
        private PropertyGrid propertyGrid;
        private ToolStrip toolBar2;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Label label1;
        private TextBox tbheight_inch;
        private TextBox tbwidth_inch;
        private Label label4;
        private HScrollBar hScrollBar1;
        private Panel panel2;
        private Button button2;
        private ToolStripMenuItem selectallToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripButton Pointer1;
        private ToolStripButton Barcode128b;
        private ToolStripButton BarcodeUPC;
        private ToolStripButton BarcodeEAN;
        private ToolStripButton Barcode39;
        private ToolStripMenuItem ToolStripMenuItemleftalign;
        private ToolStripMenuItem spaceToolStripMenuItem;
        private ToolStripMenuItem spacehorToolStripMenuItem;
        private ToolStripMenuItem alignhorToolStripMenuItem;
        private ToolStripButton Qrcode;
        private ToolStripButton RoundRectangle;
        private ToolStripButton SImage;
        private ToolStripMenuItem selecAllTextMenuItem;
        private ToolStripMenuItem selectAllRectMenuItem;
        private ToolStripMenuItem selectAllHLineMenuItem;
        private ToolStripMenuItem selectAllVLineMenuItem;
        private ToolStripMenuItem selectAllLineMenuItem;
        private PictureBox pictureBox1;
        private ToolStripButton Barcode93;
        private Panel panel_hscale;
        private Panel panel_vscale;
        private PictureBox pbhscale;
        private PictureBox pbvscale;
        private Label lbl_unit;
        private Label label10;
        private Label label9;
        private ToolStripMenuItem mumovetotop;
        private ToolStripMenuItem mumovetobottom;
        private ComboBox comboxfont;
        private ComboBox comboxsize;
        private Label label12;
        private Label label7;
        public ListBox listfield;
        private CheckBox checkOnlyfield;
        private ToolStripMenuItem menuitempreview;
        private TextBox tbbottom_inch;
        private TextBox tbright_inch;
        private TextBox tbleft_inch;
        private TextBox tbtop_inch;
        private Label label16;
        private Label label15;
        private Label label14;
        private Label label5;
        private Button btnselectall;
        private ToolStripButton toolgrid;
        private ToolStripButton Barcodeitf14;
        private Label label18;
        private Label label17;
        private Label label20;
        private Label label21;
        private Button btnautocal;
        private ToolStripMenuItem toolcancel;
        private ToolStripMenuItem toollarge;
        private ToolStripMenuItem toolsmall;
        private ToolStripMenuItem toolreality;
        private ToolStripButton BarcodeGS1_128;
        private Label lbltext;
        private TextBox txttext;
        private ToolStripMenuItem toolprint;
        private ToolStripMenuItem menudatafile;
        public ToolStripMenuItem menuselectprinter;
        private Button btnBold;
        private ToolStripMenuItem menuunbinddatafile;
        private Button btnA4;
        private ToolStripMenuItem toolmenuinsertback;
        private Label lblinsertbackground;
        private ToolStripMenuItem toolmenuhelp;
        private WheelessPanel panel3;
        public DrawArea drawArea;
        public VScrollBar vScrollBar1;
        private ToolStripMenuItem menulock;
        private ToolStripMenuItem menuunlock;
        private ToolStripMenuItem menuunselectall;
        public Label lblheight;
        private Button btnunlock;
        private Panel panel4;
        private Button button3;
        private Label label6;
        private ComboBox cboformat;
        private Button btnA5;
        private ToolStripButton toolCombineText;
        private ComboBox combxRotateangle;
        private Label label2;
        private Button btnlock;
        private ToolStripMenuItem tooladdDetailBand;
        private Label label3;
        private NumericUpDown numPages;
        private ToolStripButton Pdf417;
        private Label label8;
        private ComboBox cboField;
        private ToolStripButton tbnewmodel;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolprior;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolnext;
        private ComboBox comboPaperSource;
        private Label label11;
        private ToolStripMenuItem menuproperty;
        private Button btnproperty;
        private ToolStripMenuItem toolmenuprotect;
        private ToolStripMenuItem toolmenucategory;
        private Button btnselectpaper;
        private ToolStripMenuItem toolsetcopyscolumn;
        private ToolStrip toolStrip2;
        private ToolStripButton toolleftalign;
        private ToolStripButton toolverticequal;
        private ToolStripButton toolhorequal;
        private ToolStripButton toolhoralignment;
        private ToolStripButton toolwidthequal;
        private ToolStripButton toolcopy;
        private ToolStripButton toolpaste;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tooltextleftalign;
        private ToolStripButton tooltextmiddlealign;
        private ToolStripButton tooltextrightalign;
        private ToolStripButton tooltextmultiline;
        private ToolStripButton toolmoveleft;
        private ToolStripButton toolmoveup;
        private ToolStripButton toolmovedown;
        private ToolStripButton toolmoveright;
        private ToolStripButton tooltexttopalign;
        private ToolStripButton tooltextvmiddlealign;
        private ToolStripButton tooltextbottomalign;
        private ToolStripButton toolrefresh;
        private ToolStripMenuItem toolCloseEdit;
        private ToolStripButton Polygon;
        private ToolStripMenuItem toolmenuChangSelectedField;
        public RadioButton radioButton1;
        public RadioButton radioButton2;
        public TextBox tbheight_cm;
        public TextBox tbwidth_cm;
        public TextBox txtrepeaty;
        public TextBox txtrepeatx;
        public TextBox tbbottom_cm;
        public TextBox tbright_cm;
        public TextBox tbleft_cm;
        public TextBox tbtop_cm;
        public TextBox verspace;
        public TextBox horspace;
        public TextBox txtbigheight;
        public TextBox txtbigwidth;
        private ToolStripMenuItem menuredo;
        private ToolStripMenuItem toolchangebyrate;

        #region undo
        int curpage = 1;
        /// <summary>
        /// Each entry is the name of a snapshot file in temppath, and the bottom entry is the
        /// baseline pushed by initStack. SaveSnapshot clears RedoList whenever a new snapshot is
        /// pushed.
        /// </summary>
        Stack<string> UndoList;
        Stack<string> RedoList;
        /// <summary>
        /// Next snapshot file name. It is post-incremented in GetSnapshot, so the names run "1",
        /// "2", "3"… and start again at "1" after each initStack call.
        /// </summary>
        int fileno = 1;
        string temppath;

        /// <summary>
        /// EnableUndo runs before the baseline push, while both stacks are empty, so undo and redo
        /// start disabled. The baseline alone (Count 1) still leaves undo disabled afterwards.
        /// </summary>
        private void initStack()
        {
            UndoList = new Stack<string>();
            RedoList = new Stack<string>();
            fileno = 1;
            EnableUndo();

            UndoList.Push(GetSnapshot());
        }
        /// <summary>
        /// Works only when both pageWith and pageHeight are non-empty. It writes them into the cm
        /// size boxes and calls button2_Click with a null sender and null args to apply them.
        /// </summary>
        public void SetPageSize()
        {
            if (pageWith != "" && pageHeight != "")
            {
                tbwidth_cm.Text = pageWith;
                tbheight_cm.Text = pageHeight;
                button2_Click(null, null);
            }
        }
        /// <summary>
        /// A new edit replaces any redo path. With redo entries present, pushing a new snapshot
        /// clears them, so menuredo turns off in EnableUndo.
        /// </summary>
        private void SaveSnapshot()
        {
            UndoList.Push(GetSnapshot());
            if (RedoList.Count > 0)
            {
                RedoList.Clear();
            }
            EnableUndo();
        }

        /// <summary>
        /// Writes the current graphics list to temppath\&lt;name&gt; and returns only the name. The
        /// first call after initStack returns "1" and leaves fileno at 2.
        /// </summary>
        private string GetSnapshot()
        {
            string s = (fileno++).ToString();
            this.drawArea.GraphicsList.SaveTemp(temppath + @"\" + s);
            return s;
        }

        /// <summary>
        /// Undo needs more than one entry because the bottom entry is the baseline state and must
        /// never be restored away. With entries ["1","2"], undo is enabled; with ["1"] it is not.
        /// </summary>
        private void EnableUndo()
        {
            this.toolcancel.Enabled = UndoList.Count > 1;//忽略第一次调用。
            this.menuredo.Enabled = RedoList.Count > 0;
        }
        /// <summary>
        /// Only peeks, so the top name stays on UndoList, and the snapshot loaded is whichever one
        /// is on top when this is called. An empty stack returns with nothing changed.
        /// </summary>
        private void RestoreTopUndoItem()//Undo时候app图表列表的变化
        {
            if (UndoList.Count == 0) return;
            this.textchange = false;
            //1.读取前一个快照。
            string path = temppath + @"\" + UndoList.Peek();
            Serializer ser = new Serializer();
            // The deserialized list replaces the draw area's GraphicsList object as a whole,
            // rather than having its items copied in.
            drawArea.GraphicsList = ser.DeSerializeObject(path);//重修获得图表
            //2.绘图。
            drawArea.Invalidate();
            // Marks the restored drawing as changed, and setproperty then refreshes the property
            // controls to match it.
            drawArea.Dirty = true;
            setproperty();//1.将当前文件的属性显示在每个属性控件中。
        }

        #endregion undo



        public Form1()
        {
            scale = 26;

            // panel3 only exists after InitializeComponent, so its form link is set afterwards.
            // Both combo boxes share one DrawItem handler.
            InitializeComponent();
            this.panel3.form = this;
            //以下是下拉控件的owner drawn代码
            cboformat.DrawItem += new DrawItemEventHandler(comboBox1_DrawItem);
            cboField.DrawItem += new DrawItemEventHandler(comboBox1_DrawItem);
        }
        public void initForm()
        {
            this.drawArea.Initialize();

            combxRotateangle.Text = "0";
        }

        /// <summary>
        /// Builds a new model in order: new file, 190 × 90 in the cm size boxes, applyprintsetup,
        /// pointer tool, an optional PDF background, then a save under modelname. With an empty
        /// pdfname the model is saved with no background.
        /// </summary>
        public void createPdfModel(string pdfname, string modelname)
        {
            //建立空的模板文件
            commandnew();
            this.tbwidth_cm.Text = "190";
            this.tbheight_cm.Text = "90";
            applyprintsetup();
            drawArea.ActiveTool = DrawArea.DrawToolType.Pointer;
            //插入模板的背景Pdf文件
            if (pdfname != "")
            {
                string path = pdfname;
                // Path.GetExtension includes the dot, and ToUpper makes the ".PDF" test
                // case-insensitive, so "a.pdf" and "a.PDF" both match.
                string ext = System.IO.Path.GetExtension(path);
                DrawImage image = null;
                // The extension from Path.GetExtension includes the leading dot.
                if (ext.ToUpper() == ".PDF")
                {
                    O2S.Components.PDFRender4NET.PDFFile pdfFile = O2S.Components.PDFRender4NET.PDFFile.Open(path);
                    int pageNo = 1;
                    int zoom = 5;
                    // pageNo is one-based and GetPageImage takes a zero-based index, hence pageNo
                    // - 1. The second argument is 56 * zoom = 280.
                    Bitmap pageImage = pdfFile.GetPageImage(pageNo - 1, (float)(56 * zoom));
                    if (pageImage != null)
                    {
                        image = new DrawImage(0, 0, drawArea.Width, drawArea.Height, pageImage, true);
                    }
                    else
                    {
                        // When no page image is produced, the method returns here, before the
                        // refresh, the filename assignment and the save, so no model file is
                        // written.
                        return;
                    }
                }
                // Clears the current selection before adding the page image, which covers the
                // whole draw area from (0, 0) and is locked.
                drawArea.GraphicsList.UnselectAll();
                image.Islock = true;
                drawArea.GraphicsList.Add(image);
            }
            drawArea.Refresh();
            drawArea.SetDirty();
            setproperty();//1.将当前文件的属性显示在每个属性控件中。
            // filename must be set before commandsave so that the save goes under modelname.
            filename = modelname;
            commandsave("print");
        }

        private void Form1_Load(object sender, EventArgs e)//初始化，形成文件，给各属性控件赋值。
        {
            // Snapshot files for undo go in this fixed folder under the startup path, which is
            // created when it is missing.
            temppath = System.Windows.Forms.Application.StartupPath + @"\上下左右标签水位线隐藏";
            if (!System.IO.Directory.Exists(temppath))
            {
                System.IO.DirectoryInfo DirInfo = new System.IO.DirectoryInfo(temppath);
                DirInfo.Create();
            }

            // Without a main form there is no grid to step through, so the prior and next buttons
            // are disabled.
            if (this.formmain == null)
            {
                this.toolprior.Enabled = false;
                this.toolnext.Enabled = false;
            }
            //以下格式
            this.cboformat.SelectedIndexChanged -= new System.EventHandler(this.cboformat_SelectedIndexChanged);
            this.cboformat.DataSource = System.Enum.GetNames(typeof(DrawObject.Format));
            this.cboformat.SelectedIndexChanged += new System.EventHandler(this.cboformat_SelectedIndexChanged);

            this.cboField.SelectedIndexChanged -= new System.EventHandler(this.cboField_SelectedIndexChanged);
            this.cboField.DataSource = System.Enum.GetNames(typeof(DrawObject.Fields));
            this.cboField.SelectedIndexChanged += new System.EventHandler(this.cboField_SelectedIndexChanged);
            Parameter.printmode = Printmode.design;

            string s = defaultprinter;
            // Long printer names are shortened for the menu. A 25-character name shows as its
            // first 20 characters plus "...".
            if (s.Length > 20)
            {
                s = s.Substring(0, 20) + "...";

            }
            menuselectprinter.Text = "打印机:" + s;
            Parameter.scale = 1;

            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
            {
            }
            drawArea.Initialize();
            combxRotateangle.Text = "0";
            ResizeDrawArea();
            this.drawArea.EditMenu = this.editToolStripMenuItem; //编辑菜单
            this.drawArea.Contextmenu = this.contextMenuStrip1;
            drawArea.Owner = this;
            // Every installed font family name is added to comboxfont in the order the collection
            // returns them.
            System.Drawing.Text.InstalledFontCollection m = new System.Drawing.Text.InstalledFontCollection();
            FontFamily[] ff = m.Families;
            int ii = ff.Length;
            for (int k = 0; k < ii; k++)
            {
                string fn = ff[k].Name;
                comboxfont.Items.Add(fn);
            }
            // When commandopen returns false, Load returns here and skips the data file label,
            // print resolution and page size steps. On this path initStack is not called here.
            if (editmodel != "")//editmodel模板时主要进入该流程
            {
                if (!this.commandopen(editmodel))
                    return;
                isnewfile = false;
            }
            else
            {
                initStack();
            }

            string temp = datafilename;
            // Names longer than 35 characters keep the first and last 10 characters around "...".
            // A 40-character path becomes 23 characters.
            if (temp.Length > 35)
            {
                temp = temp.Substring(0, 10) + "..." +
                temp.Substring(temp.Length - 10);
            }
            if (temp == "")
            {
                menudatafile.Text = "无数据文件";
            }
            else
            {
                menudatafile.Text = "数据文件:" + temp;
            }
            // Unbinding is offered only while a data file name is set.
            if (datafilename != "")
            {
                menuunbinddatafile.Enabled = true;
            }
            else
            {
                menuunbinddatafile.Enabled = false;
            }
            //获取打印机的分辨率资料，然后进行标签文件的大小调整
            Parameter.getPrintResolution(defaultprinter);

            this.SetPageSize();

            // With selectBackground set, the background-insert handler runs at the end of load,
            // with null sender and args.
            if (this.selectBackground)
            {
                this.toolmenuinsertback_Click(null, null);
            }
        }

        /// <summary>
        /// Moves firstrow one row up in formmain's grid. The index &gt; 1 test means row 1 is the
        /// highest it reaches: from row 2 it moves to row 1, and from row 1 it stops and disables
        /// the prior button. A null firstrow also ends in the disabled state.
        /// </summary>
        bool moveprior()
        {
            {
                if (firstrow != null)
                {
                    int index = firstrow.Index;
                    if (index > 1)
                    {
                        firstrow = (DataGridViewRow)formmain.dataGridView1.Rows[index - 1];
                        settext(firstrow);
                        drawArea.Refresh();
                        toolnext.Enabled = true;
                        return true;
                    }
                }
                toolprior.Enabled = false;
                return false;
            }
        }


        /// <summary>
        /// Moves firstrow one row down, stopping at Rows.Count - 2. With 10 rows (0–9), moves
        /// happen while index &lt; 8, so row 8 is the last reached, and a further call disables the
        /// next button.
        /// </summary>
        bool movenext()
        {
            if (formmain == null) return false;

            {
                if (firstrow != null)
                {
                    int index = firstrow.Index;
                    if (index < formmain.dataGridView1.Rows.Count - 2)
                    {
                        firstrow = (DataGridViewRow)formmain.dataGridView1.Rows[index + 1];
                        settext(firstrow);
                        drawArea.Refresh();
                        toolprior.Enabled = true;
                        return true;
                    }

                }


                toolnext.Enabled = false;
                return false;
            }
        }
        /// <summary>
        /// Uses the same bound as movenext, but only advances firstrow. It does not call settext,
        /// redraw or change button states, and it returns false when there is no main form or no
        /// firstrow.
        /// </summary>
        bool movenextRepeat()
        {
            if (formmain == null) return false;
            {
                if (firstrow != null)
                {
                    int index = firstrow.Index;
                    if (index < formmain.dataGridView1.Rows.Count - 2)
                    {
                        firstrow = (DataGridViewRow)formmain.dataGridView1.Rows[index + 1];
                        return true;
                    }

                }
            }
            return false;

        }
        /// <summary>
        /// Returns true whenever formmain exists, even when there is no firstrow to redraw.
        /// </summary>
        bool refresh()
        {
            if (formmain == null) return false;

            if (firstrow != null)
            {
                settext(firstrow);
                drawArea.Refresh();
            }
            return true;
        }
        /// <summary>
        /// Finds the first row of dataGridView1 with at least two non-empty cells among its first
        /// ColumnCount - 1 columns, capped at 4 columns. If no row qualifies, it returns the first
        /// row whose column 0 is non-empty, else -1.
        /// </summary>
        int getTitleRow()
        {
            //计算空白行
            int i = 0;
            bool find = false;
            int headrow = -1;
            for (; i < dataGridView1.Rows.Count; i++)
            {
                DataGridViewRow r = dataGridView1.Rows[i];
                // The last column is never checked. With ColumnCount 3, only columns 0 and 1
                // count, so both must be filled. With ColumnCount 1, no column is checked and the
                // result is always -1.
                int fieldcount = dataGridView1.ColumnCount - 1;
                if (fieldcount > 4)
                    fieldcount = 4;
                int count = 0;
                for (int k = 0; k < fieldcount; k++)
                {
                    if (r.Cells[k].Value != null && r.Cells[k].Value.ToString() != "")
                    {
                        count++;
                        // Remembers only the first row with a non-empty column 0, as the fallback
                        // when no row reaches two filled cells.
                        if (headrow == -1 && k == 0)
                        {
                            headrow = i;
                        }
                    }
                }
                if (count >= 2)
                {
                    find = true;
                    break;
                }
            }
            if (find)
                return i;
            else
            {
                if (headrow != -1)
                    return headrow;
                else
                    return -1;
            }

        }
        void showtip(string tip)
        {
        }

        /// <summary>
        /// Replaces every object in the draw area with fresh copies of backlist, then empties
        /// backlist and disables undo. With an empty backlist, the drawing ends up with no objects.
        /// </summary>
        private void cancel()
        {
            ArrayList list = this.drawArea.GraphicsList.List;
            list.Clear();
            for (int i = 0; i < backlist.Count; i++)
            {
                DrawObject draw = (DrawObject)backlist[i];
                // Copyed is set on the source object before CopySelf, and 左边距 is copied by hand
                // afterwards.
                draw.Copyed = true;
                DrawObject newdraw = draw.CopySelf();
                newdraw.左边距 = draw.左边距;//CopySelf没有实现父类DrawObject的功能,现在补全
                list.Add(newdraw);
            }
            backlist.Clear();
            toolcancel.Enabled = false;
            drawArea.Refresh();
        }

        /// <summary>
        /// Entry point for outside callers to record the current drawing on the undo stack.
        /// </summary>
        public void backup()
        {
            SaveSnapshot();
        }

        /// <summary>
        /// Converts a one-based column number to letters: 1→"A", 26→"Z", 27→"AA", 52→"AZ",
        /// 702→"ZZ", and 0→"". Only 1 to 702 give two letters at most.
        /// </summary>
        private string IndexToCharField(int index)
        {
            string s = "";
            if (index == 0)
            {
                return "";
            }
            if (index <= 26)
            {
                s = Convert.ToString(Convert.ToChar(index + 64));
            }
            else
            {
                int a = index;
                int b = a / 26;
                int c = a % 26;
                // An exact multiple of 26 borrows from the first letter. For 52, b = 2 and c = 0
                // become b = 1 and c = 26, giving "AZ" rather than "B@".
                if (c == 0)
                {
                    b = b - 1;
                    c = 26;
                }
                s = Convert.ToChar(b + 64).ToString() + Convert.ToChar(c + 64);
            }
            return s;
        }

        /// <summary>
        /// Converts letters back to a zero-based index: "A"→0, "Z"→25, "AA"→(1 × 26) + 0 = 26. This
        /// is one less than the number IndexToCharField takes for the same letters. Any other
        /// length returns -1.
        /// </summary>
        private int CharFieldToIndex(string field)
        {
            int index = -1;
            if (field.Length == 1)
            {
                index = field[0] - 65;
            }
            else if (field.Length == 2)
            {
                char c = field[0];
                char c2 = field[1];
                index = ((c - 64) * 26) + c2 - 65;
            }
            return index;
        }

        /// <summary>
        /// Draws each combo item's text in black with the combo's font inside its bounds. When
        /// e.Index is -1, only the background and focus rectangle are drawn.
        /// </summary>
        private void comboBox1_DrawItem(object sender, DrawItemEventArgs e)//绘制下拉控件
        {
            ComboBox cmb = sender as ComboBox;

            {
                int vecino = cmb.ItemHeight;
                e.DrawBackground();

                if (e.Index > -1)
                {
                    e.Graphics.DrawString(cmb.Items[e.Index].ToString(), cmb.Font, System.Drawing.Brushes.Black,
                                new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
                }

                e.DrawFocusRectangle();
            }

        }

    }
}
