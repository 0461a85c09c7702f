/*
 * Drives a bill-entry form. At load it builds the main and detail tables and grids. OpenPage then
 * reads the bill type's formulas, sum relations and settings from the database and loads the saved
 * print layout, and any per-type user code is compiled into a separate AppDomain. The layout's
 * objects are shifted by the printer's hard margins according to the layout's rotation, and copies
 * of the detail band's objects are kept for repeated detail rows. Combo boxes on the main table
 * copy related values from lookup tables into other 栏位 columns when focus leaves them, but only
 * after a drop-down has set fieldchanged.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
namespace LORNETIA
{
    public partial class Fmdanju: Form
    {
        #region 成员变量
        /// <summary>
        /// Set through the Db property; it must be assigned before the form loads, because
        /// Fmdanju_Load queries and logs through it straight away.
        /// </summary>
        private Database db=null;
        public DataTable maintable=null;
        public DataTable detailtable=null;
        private GraphicsList graphicsListm = null;
        private int controlcount;
        private int detailcount;
        private int printcopy = 1;
        public string defaultpath = "";
        public string defaultprinter = "";
        private System.Drawing.Printing.PrintDocument pd=null;
        private int curpage = 1;
        private int pages = 1;
        private int savepages = 1;
        private int currentno;
        bool isrepeat;
        private int repeatx = 1;
        private int repeaty = 1;
        private int sw;//page width
        private int sh;//page height
        private double db_sh;//inch
        private int swd;
        private int shd;
        /// <summary>
        /// Height of one detail row: the detail band's height divided by its maximum row count, set
        /// in openmodel.
        /// </summary>
        private double fshd;

        public bool Modified;
        public Formmain formmain;
        
        /// <summary>
        /// Entries of the form target=expression, split on commas from the bill type's mainfield
        /// formula row; stays null when that row is missing.
        /// </summary>
        string[] headerformula = null;
        string[] detailformula = null;
        /// <summary>
        /// Comma-enclosed list of the column tokens used on the right side of header formulas,
        /// built by countcalfield, e.g. ",A,BC,".
        /// </summary>
        private string headercalfield = "";
        private string detailcalfield = "";
        private string[] headerdefault;
        private string[] detaildefault;
        
        /// <summary>
        /// Comma-split sum relations from the detailfields row; sumrelation_left keeps the first
        /// character of each non-empty entry.
        /// </summary>
        private string[] sumrelation = null;
        /// <summary>
        /// True when the relation text holds '&lt;' somewhere after its first character; a '&lt;'
        /// at index 0 does not count.
        /// </summary>
        bool needSumPage = false;
        private string sumrelation_left = "";
        /// <summary>
        /// Set when a combo box's list is dropped down; update_comboBox_Leave acts only while it is
        /// true and clears it first.
        /// </summary>
        bool fieldchanged = false;
        int popfield = -1;
        private string billdate = "";
        public int in_out=-1;
        public int detail_in_out = 0;
        public string billtype = "";
        public  Fmclient fmclient=null;
        public Fmclient fmproduct=null;
        private Fmclient[] fmmainarry = null;
        private FmSearch[] fmdetailarray = null;
        DataTable detailDesign = null;
        public string title="";
        bool useusercode_main;
        bool useusercode_detail;
        private System.AppDomainSetup objSetup;
        private System.AppDomain objAppDomain;
        private RemoteAccess.RemoteLoaderFactory factory = null;
        object objObject_main = null;
        object objObject_detail = null;
        int scancount = 0;
        DataRow scanrow = null;
        string allbarcode = "";
        Fmlookup fmlookup = null;
        private int counterPage = 1;
        private int cperline = 0;
        int oriention;
        int detailheight = 200;
        DataTable maindesign = null;
        public bool restart = false;
        private CustomDataGridView dataGridView;
        DetailBand detailBand = null;
        public int showmastergrid = 0;
        /// <summary>
        /// Copies of the layout's detail objects, made in openmodel when the layout has a detail
        /// band.
        /// </summary>
        ArrayList detaillist = null;
        int printpageno = 0;
        int realprintcount = 0;
        string varialLen="";
        string varialNoLen="";
        bool appendDate=true;
        /// <summary>
        /// Printer hard margins in hundredths of an inch, cached by getPrintMargin.
        /// </summary>
        double hdx = 0;
        double hdy = 0;
        int printPages = 1;
        public bool autoprint = false;
        public DataRow autodatarow = null;
        int angle = 0;
        public string power = "";
        private double enlargeRate = 1;
        /// <summary>
        /// Passed with the 栏位 prefix to GetMainTableColsVar when the main grid's columns are built.
        /// </summary>
        private int maintablefield = 65;
        private int digits = 4;
        private bool newbillAfterPrint;
        #endregion
        /// <summary>
        /// Reset when a combo box gains focus and set on any text change after that.
        /// </summary>
        bool comboboxchange=false;
        public Database Db { set { db = value; } }
        int largetabindex = 500;//for shift+tab
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private BindingSource bindingSource2;
        private CustomDataGridView dataGridView2;
        private GroupBox gbxattach;
        private System.Windows.Forms.Label lbltips1;
        private ToolStripButton bindingNavigatorDeleteItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton saveButton;
        private ToolStripButton toolprint;
        private ToolStripButton toolpreview;
        private ToolStripButton toolquery;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolsetup;
        private ToolStripButton tooldetaildefine;
        private ToolStripButton tooleditmaster;
        private BindingNavigator bindingNavigator;
        private ToolStripButton toolnewbill;
        private ToolStripButton toolprinter;
        private ToolStripButton toolcopy;
        private ToolStripButton toolpaste;
        private ToolStripButton toolmodiDatabase;
        private ToolStripButton tooluserAdmin;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolAddrow;
        private ToolStripMenuItem toolDeleteRow;
        private ToolStripMenuItem toolPasteGridData;
        private ToolStripMenuItem toolInsertBlank;
        private ToolStripMenuItem toolcopyselection;
        private ToolStripButton toolSetAfield;
        private ToolStripButton toolprior;
        private ToolStripButton toolnext;
        private ListBox lbxattach;
        private ContextMenuStrip contextMenuAttach;
        private ToolStripMenuItem appendattach;
        private ToolStripMenuItem deleteattach;
        private ToolStripMenuItem openattach;
        private ToolStripMenuItem openfiledirctory;
        /// <summary>
        /// Starts true so the first getPrintMargin call reads the margins; it is cleared once they
        /// are cached.
        /// </summary>
        private bool printerchanged = true;
        public Fmdanju()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Collects the column tokens that formulas read. For header formulas, each run of one or
        /// two characters in 'A'..'[' becomes a token; for example "C=A+BC" gives ",A,BC,", and
        /// "ABC" gives "AB," then "C,". Detail formulas append single characters with no separator,
        /// so "X=AB" adds "AB". Entries that are empty or do not split into exactly two parts on
        /// '=' are skipped.
        /// </summary>
        private void countcalfield()
        {
            if (headerformula != null)
            {
                // The leading comma means every token ends up enclosed in commas, so a search for
                // ",A," cannot match inside ",BA,".
                headercalfield = ",";
                for (int i = 0; i < headerformula.Length; i++)
                {
                    string s = headerformula[i];
                    if (s != "")
                    {
                        string[] ss = s.Split('=');
                        if (ss.Length == 2)
                        {
                            string r = ss[1];
                            for (int j = 0; j < r.Length; j++)
                            {
                                char c = r[j];
                                string t = c.ToString() ?? "";
                                // The range covers the uppercase letters and '['.
                                if (c >= 'A' && c <= '[')
                                {
                                    char c2 = char.MinValue;
                                    // A second in-range character is taken into the same token and
                                    // skipped by the loop; otherwise c2 goes back to zero so
                                    // nothing is appended.
                                    if (j + 1 < r.Length)
                                    {
                                        c2 = r[j + 1];
                                        if (c2 >= 'A' && c2 <= '[')
                                        {
                                            j++;
                                        }
                                        else
                                        {
                                            c2 = char.MinValue;
                                        }
                                    }
                                    if (c2 != 0)
                                    {
                                        t += c2.ToString();
                                    }
                                    t += ",";
                                    headercalfield += t;
                                }
                            }
                        }
                    }
                }
            }

            if (detailformula != null)
            {
                for (int i = 0; i < detailformula.Length; i++)
                {
                    string s = detailformula[i];
                    if (s != "")
                    {
                        string[] ss = s.Split('=');
                        if (ss.Length == 2)
                        {
                            string r = ss[1];
                            for (int j = 0; j < r.Length; j++)
                            {
                                char c = r[j];
                                if (c >= 'A' && c <= '[')
                                {
                                    detailcalfield += (c.ToString());
                                }

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads everything a bill type needs before the grids are set up: formulas, sum relations,
        /// the print layout and the z_w_bill settings. It is called by Fmdanju_Load after the
        /// tables exist, and it clears groupBox1 first, so its controls are rebuilt by the calls at
        /// its end.
        /// </summary>
        void OpenPage()
        {
            Parameter.printmode = Printmode.print;
            groupBox1.Controls.Clear();
            
            // Formulas and settings are read where the field editor (Fmfielddefine) writes them.
            DataTable dt = db.queryTable("select formula as d_definition from z_w_formuladef where billtype=@billtype and tablename='mainfield'", "@billtype", billtype);
            // Only an exact single-row result is used; otherwise headerformula keeps its previous
            // value.
            if (dt != null && dt.Rows.Count == 1)
            {
                string headerdef = dt.Rows[0]["d_definition"].ToString();
                headerformula = headerdef.Split(',');
            }
            dt = db.queryTable("select formula as d_definition, sumrelation as d_extend from z_w_formuladef where billtype=@billtype and tablename='detailfields'", "@billtype", billtype);
            if (dt != null && dt.Rows.Count == 1)
            {
                string detaildef = dt.Rows[0]["d_definition"].ToString();
                detailformula = detaildef.Split(',');
                string relation = dt.Rows[0]["d_extend"].ToString();
                // For example "A<B,C<D" sets needSumPage and appends "AC" to sumrelation_left.
                if (relation.IndexOf('<') > 0)
                {
                    needSumPage = true;
                }
                else
                {
                    needSumPage = false;
                }
                sumrelation = relation.Split(',');
                if (relation != "")
                {
                    for (int i = 0; i < sumrelation.Length; i++)
                    {
                        if (sumrelation[i] != "")
                        {
                            sumrelation_left += sumrelation[i][0].ToString();
                        }
                    }
                }
            }
            // Must run after both formula sets are read, because it scans them.
            countcalfield();
            openmodel();
            // Rows[0] assumes the bill type has a z_w_bill row; the columns are aliased to d_
            // names, which the reads below use.
            DataRow drc = db.queryTable("select title as d_name, append_attach as d_extend, btypename1 as d_varialLen, btypename2 as d_varialNoLen, appenddate as d_appendDate, 0 as d_oriention, showmastergrid as d_showmastergrid, enlargerate as d_enlargeRate, in_out as d_in_out, newbillafterprint as d_afterPrint from z_w_bill where billtype=@billtype", "@billtype", billtype).Rows[0];

            if (drc["d_extend"].ToString().ToUpper() == "Y")
            {
                gbxattach.Visible = true;
            }
            else
            {
                gbxattach.Visible = false;
            }
            varialLen = drc["d_varialLen"].ToString();
            varialNoLen = drc["d_varialNoLen"].ToString();
            if (drc["d_appendDate"].ToString() =="0" )
            {
                appendDate = false;
            }
            else
            {
                appendDate = true;
            }
            // The query selects a constant 0 for d_oriention, so oriention is always 0 here.
            oriention= Convert.ToInt32(drc["d_oriention"].ToString());
            // Only a lowercase "y" turns the master grid on, unlike the other flags, which are
            // compared after ToUpper.
            showmastergrid = drc["d_showmastergrid"].ToString() == "y" ? 1 : 0;
          
            string ser = drc["d_enlargeRate"].ToString();
            // An empty rate falls back to 1, and an empty in_out falls back to 0 below, so Convert
            // never sees an empty string.
            if (ser == "")
            {
                ser = "1";
            }
            enlargeRate = Convert.ToDouble(ser);

            string dio = drc["d_in_out"].ToString();
            if (dio == "")
            {
                dio = "0";
            }
            detail_in_out = Convert.ToInt32(dio);

            if (drc["d_afterPrint"].ToString().ToUpper() == "Y")
            {
                newbillAfterPrint = true;
            }
            else
            {
                newbillAfterPrint = false;
            }

            setmaindatagrid();
            setdetaildatagrid();
            dataToTextbox();
        }
        /// <summary>
        /// Builds the form in a fixed order: log the visit, create both tables and bind their
        /// grids, attach the change handlers, then OpenPage, user code and a new bill. With
        /// autoprint it prints and closes at once; otherwise a layout with fewer than two objects
        /// opens the master editor in guide mode.
        /// </summary>
        private void Fmdanju_Load(object sender, EventArgs e)
        {
            string logdt = DateTime.Now.ToString("yyyy.MM.dd");
            string logsql = "insert into dbsystem.dbo.doclog(d_time_visit,d_visitor) values('" + logdt + "','" + billtype + ":" + logdt + "')";
            db.Execute(logsql);
           
            dataGridView2.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dataGridView2.AllowUserToResizeRows = true;
            groupBox1.Left = 0;
            groupBox1.Top = 50;
            toolprinter.Text = defaultprinter;
            string sqlmain;
            sqlmain = "select * from 单据主表";
            // Both tables are created from these queries' schemas; the grids do not generate
            // columns, so their columns come from the column arrays the database object supplies.
            maintable = db.GetMainTable(sqlmain); //create table and schema
            dataGridView.AutoGenerateColumns = false;
            dataGridView.DataSource = maintable;
            dataGridView.Columns.AddRange(db.GetMainTableColsVar(maintablefield, "栏位"));
 
            string sqldetail;
            sqldetail = "select * from 单据附表";
            detailtable = db.GetDetailTable(sqldetail);  //create table and schema
            bindingSource2.DataSource = detailtable;
            this.dataGridView2.AutoGenerateColumns = false;
           
            dataGridView2.DataSource = bindingSource2;
            dataGridView2.Columns.AddRange(detailtable.ExtendedProperties["Cols"] as DataGridViewColumn[]);

            // The handlers are attached before OpenPage and the new bill, so values set during
            // loading already raise ColumnChanged.
            maintable.ColumnChanged += OnColumnChanged_main;
            detailtable.ColumnChanged += OnColumnChanged_detail;
            OpenPage();
            loadusercode();
            
            toolnewbill_Click(null, null);
            if (autoprint)
            {
                toolprint_Click(null, null);
                Close();
            }
            if (power != "admin")
            {
                tooluserAdmin.Visible = false;
            }
            // A layout with zero or one object is treated as not yet designed.
            if (graphicsListm.Count < 2)
            {
                useGuide = true;
                tooleditmaster_Click(null, null);
            }
            else
            {
                useGuide = false;
            }
            this.Text = db.queryTable("select title from z_w_bill where billtype=@billtype", "@billtype", billtype).Rows[0][0].ToString();
        }
        // A bill type's user code is C# source in main\<billtype>.cs or detail\<billtype>.cs: a class
        // fmusercode implementing RemoteAccess.IRemoteInterface, compiled here and loaded in its own AppDomain.
        void loadusercode()
        {
            string filename = "main\\" + billtype + ".cs";
            if (System.IO.File.Exists(filename))
            {
                useusercode_main = true;
            }
            string filename_detail = "detail\\" + billtype + ".cs";
            if (System.IO.File.Exists(filename_detail))
            {
                useusercode_detail = true;
            }
            // One AppDomain is created for both sources, and the factory inside it loads each
            // compiled assembly and creates its fmusercode instance there.
            if (useusercode_main || useusercode_detail)
            {
                objSetup = new AppDomainSetup();
                objSetup.ApplicationBase = System.AppDomain.CurrentDomain.BaseDirectory;

                objAppDomain = System.AppDomain.CreateDomain("Domain001", null, objSetup);
                factory = (RemoteAccess.RemoteLoaderFactory)objAppDomain.CreateInstance("RemoteAccess", "RemoteAccess.RemoteLoaderFactory").Unwrap();
                if (useusercode_main)
                {
                    objObject_main = factory.Create(compileusercode(filename), "fmusercode", null);
                }
                if (useusercode_detail)
                {
                    objObject_detail = factory.Create(compileusercode(filename_detail), "fmusercode", null);
                }
            }
        }
        /// <summary>
        /// Compiles the source file against System.dll and the assembly that defines
        /// IRemoteInterface. It throws with only the first compiler error, and otherwise returns
        /// the path of the assembly written to disk.
        /// </summary>
        string compileusercode(string filename)
        {
            System.CodeDom.Compiler.CompilerParameters cp = new System.CodeDom.Compiler.CompilerParameters(
                new string[] { "System.dll", typeof(RemoteAccess.IRemoteInterface).Assembly.Location });
            System.CodeDom.Compiler.CompilerResults cr = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(cp, System.IO.File.ReadAllText(filename));
            if (cr.Errors.HasErrors)
            {
                throw new Exception(cr.Errors[0].ToString());
            }
            return cr.PathToAssembly;
        }
        double dsh_inch=0.0;
        /// <summary>
        /// Reads the hard margins of defaultprinter only when printerchanged is set, creating the
        /// PrintDocument on first use; later calls keep the cached hdx and hdy.
        /// </summary>
        public void getPrintMargin()
        {
            if (printerchanged)
            {
                if (pd == null)
                {
                    pd = new System.Drawing.Printing.PrintDocument();
                }
                pd.PrinterSettings.PrinterName = defaultprinter;
                hdx = (double)(pd.DefaultPageSettings.HardMarginX);
                hdy = (double)(pd.DefaultPageSettings.HardMarginY);
                printerchanged = false;
            }
        }
        /// <summary>
        /// Loads the layout from modal\&lt;billtype&gt;分.idt under the startup path, then moves
        /// every object so that the printer's hard margin replaces the layout's own margin. For the
        /// detail band, it counts the detail objects, marks them copyed and keeps copies in
        /// detaillist, so cperline and fshd describe the band's rows.
        /// </summary>
        public void openmodel()
        {
            Serializer soap = new Serializer();
            string dfpath = System.Windows.Forms.Application.StartupPath +
                                 "\\modal\\" + billtype + "分.idt";
            graphicsListm = soap.DeSerializeObject(dfpath);
            controlcount = graphicsListm.Count;
            getPrintMargin();
            // hdx/100 turns hundredths of an inch into inches before scaling by dpi. For example,
            // Leftmargin 0.5, hdx 25 and dpiX 100 give x = (-0.5 + 0.25) * 100 = -25, so at angle
            // 0 every object moves 25 pixels right.
            int x = Convert.ToInt32(((-graphicsListm.Leftmargin) + (hdx / 100.0)) * Parameter.dpiX);
            int y = Convert.ToInt32(((-graphicsListm.Topmargin) + (hdy / 100.0)) * Parameter.dpiY);
            int xoffset = 0;
            int yoffset = 0;
            angle = graphicsListm.rotateangle;
            // A rotated layout swaps and negates the offsets so the shift follows the paper's
            // axes; any other angle leaves both offsets at 0.
            if (angle == 0)
            {
                xoffset = -x;
                yoffset = -y;
            }
            else if (angle == 90)
            {
                xoffset = -y;
                yoffset = x;
            }
            else if (angle == 180)
            {
                xoffset = x;
                yoffset = y;
            }
            else if (angle == 270)
            {
                xoffset = y;
                yoffset = -x;
            }
            // Objects are moved in place, so this runs once per load of the layout.
            if (y != 0 || x != 0)
            {
                ArrayList al = graphicsListm.List;
                for (int i = 0; i < controlcount; i++)
                {
                    DrawObject obj = (DrawObject)al[i];
                    obj.左边距 = obj.左边距 + xoffset;
                    obj.上边距 = obj.上边距 + yoffset;
                }
            }

            detailBand = graphicsListm.getDetailBand();
            detailcount = 0;
            cperline = 0;
            if (detailBand != null)
            {
                detaillist = new ArrayList();
                for (int i = 0; i < graphicsListm.Count; i++)
                {
                    DrawObject obj = (DrawObject)(graphicsListm.List[i]);
                    if (obj.isdetail)
                    {
                        detailcount++;
                        obj.copyed = true;

                        DrawObject tobj = obj.CopySelf();
                        tobj.左边距 = obj.左边距;
                        if (tobj != null)
                        {
                            detaillist.Add(tobj);
                        }
                    }
                }

                // For example, a band of height 200 with 10 maximum rows gives fshd = 20 and
                // cperline = 10; with no band, cperline stays 0.
                fshd = ((double)detailBand.高度) / ((double)detailBand.最大行数);
                cperline = detailBand.最大行数;
            }
        }
        // The counters are the type's row in z_w_billno, as setdefaultvalue reads them.
        DataTable billcounters()
        {
            return db.queryTable("select * from " + table_billno + " where billtype=@billtype", "@billtype", billtype);
        }
        /// <summary>
        /// Pads billindex from the given table, or from a fresh counters query, to varialLen
        /// digits. For example, varialLen "5" and count 42 give "00042", while an empty varialLen
        /// gives plain "42".
        /// </summary>
        public string getbillcode(DataTable t = null)
        {
            long count = Convert.ToInt64((t ?? billcounters()).Rows[0]["billindex"]);
            string code="";
            code = string.Format("{0:D" + varialLen + "}", count);
            return code;
        }
        /// <summary>
        /// Formats billno the same way with varialNoLen, and, when appendDate is on, puts the
        /// current date in yyyy.MM.dd form in front of it and keeps that date in billdate.
        /// </summary>
        public string getbillno(DataTable t = null)
        {
            string billno = "";
            long count = Convert.ToInt64((t ?? billcounters()).Rows[0]["billno"]);
            billno = string.Format("{0:D"+varialNoLen+"}", count);
            if (appendDate)
            {
                billdate = System.DateTime.Now.ToString("yyyy.MM.dd");
                billno = billdate + billno;
            }
            return billno;
        }
        /// <summary>
        /// Stores the current date in yyyy.MM.dd form in billdate, the same form getbillno uses.
        /// </summary>
        public void setbillcode()
        {
            billdate = System.DateTime.Now.ToString("yyyy.MM.dd");
            string sql = "select * from dbsystem.dbo.design_head where d_code='" + billtype + "' and d_kind='HEAD'";
            DataTable dtp = db.queryTable(sql);
        }
        
        /// <summary>
        /// Searches only the direct children of groupBox1 and returns the first control with that
        /// name, or null.
        /// </summary>
        public Control findControl(string name)
        {
            foreach (Control rs in groupBox1.Controls)
            {
                if (rs.Name == name)
                {
                    return rs;
                }
            }
            return null;
        }
       
        /// <summary>
        /// Integer division after subtracting 2: 17 gives 3, 6 gives 0, and 1 gives 0 because C#
        /// truncates -1/5 toward zero.
        /// </summary>
        public int getlineno(int x)
        {
            x = x- 2;
            return x/5;
        }
        /// <summary>
        /// Builds a select list from copy entries of the form from&gt;to. Each entry's source name
        /// is aliased back to itself after passing through columnnameconvert. An entry without
        /// '&gt;' uses its whole text, and an empty definition selects "*".
        /// </summary>
        private string getmainfields(string copydef)
        {
            string[] copys = copydef.Split(',');
            string sfield = "";
            for (int i = 0; i < copys.Length; i++)
            {
                string copy = copys[i];
                if (copy != "")
                {
                    string[] ss = copy.Split('>');
                    if (sfield != "")
                    {
                        sfield = sfield + ",";
                    }
                    string f1 = ss[0];
                    string f2 = columnnameconvert(f1);
                    sfield = sfield + f2 + " " + f1;
                }
            }
            if (sfield == "")
            {
                sfield = "*";
            }
            return sfield;
        }
        /// <summary>
        /// When a main-table combo box loses focus after a drop-down, writes its text into its 栏位
        /// column. If a copy definition exists, it looks the text up and copies the mapped source
        /// columns into other 栏位 columns, then refreshes the text boxes.
        /// </summary>
        private void update_comboBox_Leave(object sender, EventArgs e)
        {
            if (maintable.Rows.Count == 0)
            {
                return;
            }
            // Any exception from parsing the name, the lookup definition or the query is caught
            // and discarded, so values already written stay in the row.
            try
            {
                if (fieldchanged)
                {
                    fieldchanged = false;
                    // The characters after the first three of the control name are a zero-based
                    // field number, so a number 4 maps to column 栏位5.
                    string ctlname = (sender as ComboBox).Name.Substring(3);

                    int fieldno = Convert.ToInt32(ctlname) + 1;
                    string field = "栏位" + fieldno.ToString();
                    maintable.Rows[0][field] = (sender as ComboBox).Text;
                    string datetype = "C/";
                    // The column type comes from the matching maindesign row when there is one;
                    // otherwise it defaults to "C/".
                    if (maindesign != null && maindesign.Rows.Count >= fieldno)
                    {
                        datetype = maindesign.Rows[fieldno - 1]["d_type"].ToString();
                    }
                    ComboBox comboBox = (ComboBox)sender;
                    ComboBoxtag tag = comboBox.Tag as ComboBoxtag;
                    if (comboBox.Text != "" && tag.copydef != "")
                    {
                        // Single quotes are doubled so the typed text stays inside the SQL string
                        // literal.
                        string keyvalue = comboBox.Text.Replace("'", "''");
                        // A lookup table name without a space is matched on its code column; with
                        // a space, the text after the first space names a table and a day count.
                        if (tag.lookuptable.IndexOf(' ') < 0)
                        {
                            string sql = "select * from " + tag.lookuptable + " where code='" + keyvalue + "'";
                            DataTable dtp = db.queryTable(sql);
                            if (dtp.Rows.Count > 0)
                            {
                                foreach (string s in tag.copydef.Split(','))
                                {
                                    if (s != "")
                                    {
                                        string[] copy = s.Split('>');
                                        if (copy.Length == 2)
                                        {
                                            string from = copy[0];
                                            string to = copy[1];
                                            string tofield = columnnameconvert(to);
                                            // The edited field itself is never overwritten by the
                                            // copy, so the typed value is kept.
                                            if (field != tofield)
                                            {
                                                maintable.Rows[0][tofield] = dtp.Rows[0][from];
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // When nothing matches, only fields of type "C/" or "(C" are
                                // cleared; other types keep the typed text.
                                if (datetype == "C/" || datetype=="(C")
                                {
                                    maintable.Rows[0][field] = "";
                                }
                            }
                        }
                        else
                        {

                            // For example, a lookuptable of "x T 30" gives netid "T" and an
                            // interval of 30, so only rows with billdate on or after 30 days ago
                            // are searched.
                            string lpt = tag.lookuptable;
                            int spi = lpt.IndexOf(' ');
                            string[] tks = lpt.Substring(spi + 1).Split(' ');
                            string netid = tks[0];
                            int inteval = Convert.ToInt32(tks[1]);
                            DateTime dt = DateTime.Now;
                            dt = dt.AddDays(-inteval);
                            string startdate = dt.ToString("yyyy.MM.dd");
                           
                            string copyto = getmainfields(tag.copydef);
                            // The key column is the converted source name of the first copy entry;
                            // without a '>' after position 0, "Fie" is used instead.
                            int pos = tag.copydef.IndexOf('>');
                            string copyform = "Fie";
                            if (pos > 0)
                            {
                                copyform = tag.copydef.Substring(0, pos);
                            }
                            string keyfield = columnnameconvert(copyform);
                            string sql = "select top 1 " + copyto + " from " + netid + " where billdate>='" + startdate + "' and " + keyfield + "='" + keyvalue + "'";
                            DataTable dtp = db.queryTable(sql);
                            if (dtp.Rows.Count > 0)
                            {
                                foreach (string s in tag.copydef.Split(','))
                                {
                                    if (s != "")
                                    {
                                        string[] copy = s.Split('>');
                                        if (copy.Length == 2)
                                        {
                                            string from = copy[0];
                                            string to = copy[1];
                                            string tofield = columnnameconvert(to);
                                            if (field != tofield)
                                            {
                                                maintable.Rows[0][tofield] = dtp.Rows[0][from];
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (datetype == "C/" || datetype == "(C")
                                {
                                    maintable.Rows[0][field] = "";
                                }
                            }
                        }
                        // Runs only when a lookup was attempted, after the row has been updated.
                        dataToTextbox();
                    }
                }
            }
            catch
            {
                
            }
        }
        bool useGuide = false;
        private void comboBox_TextChanged(object sender, EventArgs e)
        {
            comboboxchange = true;
        }
        private void comboBox_Enter(object sender, EventArgs e)
        {
            comboboxchange = false;
        }
        /// <summary>
        /// Fills the list from tag.data, calling openComboboxTable while that is still null. An
        /// empty text resets the items to the full list, and an empty list is refilled. Setting
        /// fieldchanged makes the next Leave run the lookup.
        /// </summary>
        private void comboBox_DropDown(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            ComboBoxtag tag = cb.Tag as ComboBoxtag;
            if (tag.data ==null)
            {
                openComboboxTable(sender);
            }
            if (cb.Text == "")
            {
                cb.Items.Clear();
                cb.Items.AddRange(tag.data);
            }
            // A non-empty text keeps whatever items the list already has unless the list is empty.
            if (cb.Items.Count ==0)
            {
                cb.Items.AddRange(tag.data);
            }
            fieldchanged = true;
        }
    }
}
