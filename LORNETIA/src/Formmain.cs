/*
 * Loads print templates and opens the data that goes with them, drives the template editor, checks
 * for program updates, and turns strings to and from DES-encrypted hex. The constructor records
 * screen DPI in the shared Parameter class before anything else runs. opentemplate and
 * openmultitemplate both replace graphicsList with a template read from disk and keep controlcount
 * equal to its size. opentemplate can go on to open a data file. selectmodel and toeditmodel both
 * end by calling opentemplate, so the window title, status label, selectedmodel and graphicsList
 * always describe the template opened last.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using Microsoft.Office.Interop.Excel;
using System.Configuration;
using MessageBox = System.Windows.Forms.MessageBox;
using Application = Microsoft.Office.Interop.Excel.Application;

namespace LORNETIA
{
    public partial class Formmain : Form
    {
        /// <summary>
        /// The grid's data. toeditmodel hands the editor this same table object, not a copy, so
        /// both forms work on one set of rows.
        /// </summary>
        private System.Data.DataTable maintable = new System.Data.DataTable();
        /// <summary>
        /// Replaced each time a template is deserialized. Any code that reads it sees only the most
        /// recently loaded template, and controlcount is reset alongside it.
        /// </summary>
        private GraphicsList graphicsList;

        private int pages = 1;
        private int curpage = 1;
        string defaultpath;
        PrintDocument pd;
        PrintDocument pd_single;
        PrintDocument pd_single_multi;
        string selectedmodel = "";
        private string prikey;
        private string pubkey;
        private int copys = 1;
        /// <summary>
        /// Names the grid column that holds the number of copies for each row. toolgetallpage
        /// treats the value "printnumber" as meaning no such column, and then counts one page per
        /// row.
        /// </summary>
        private string printcopycolumn=Parameter.m38;
        int bmpwidth=100;
        int bmpheight = 100;
        int LastCellNum=20;
        int maxFieldCount = 146;
        private DetailBand detailBand ;
        bool isrepeat;
        private int repeatx = 1;
        private int repeaty = 1;
        /// <summary>
        /// openmultitemplate sets sw and sh to the template page size times 100, rounded to an int,
        /// and sets dsw_inch and dsh_inch to the same sizes unrounded.
        /// </summary>
        private int sw;
        private int sh;
        double dsw_inch;
        double dsh_inch;
        /// <summary>
        /// openmultitemplate fills topmargin and leftmargin with offsets already scaled by the
        /// screen DPI.
        /// </summary>
        private int topmargin;
        private int leftmargin;
        private int rightmargin;
        private int bottomargin;
        /// <summary>
        /// Always reassigned as graphicsList.Count right after a load, so loops over
        /// graphicsList.List stay within its bounds.
        /// </summary>
        private int controlcount;
        private int currentno=0;
        private int currentno_back=0;
        private string lastmodel="";
        /// <summary>
        /// opentemplate compares the template's stored data file with this value and skips
        /// reloading when they match. savedata_Click treats the empty string as meaning there is no
        /// file to save to.
        /// </summary>
        private string lastdatafile = "";
        bool tipped;
        bool ismultipage;
        ArrayList multipage = new ArrayList();
        int multino=-1;
        NewBill newBill;
        int scancount = 1;
        int printcopy = 1;
        public string datafilename = "";
        public int datafileindex;
        bool fromdatabase;
        Database database;
        string serialfield = "";
        private System.Windows.Forms.Label label1;
        int lastfindrow=0;
        private int counterPage = 1;
        private string errormessage="";
        private int erroritems=0;
        private DataGridViewRow multiprintrow;
        private string wordmodel="";
        Application objApp = null;
        _Workbook objBook = null;
        _Worksheet objSheet = null;
        ArrayList ExcelGridlist = null;
        /// <summary>
        /// Set back to false just before DirectorOcr and DirectorPrint start a folder run.
        /// </summary>
        bool theEnd=false;
        bool reverseprint=false;
        FmPrintOption fmPrintOption;
        bool printtopdf = false;
        string savefilepath = "";
        string savefilecolumn = "";
        int angle = 0;
        /// <summary>
        /// openmultitemplate divides these by 100 and adds them to the negated template margin
        /// before scaling by DPI.
        /// </summary>
        double hdx;
        double hdy;
        private string associatedname = "";
        private ContextMenuStrip contextMenuGenerary;
        private ToolStripMenuItem toolopenselectmodel;
        private ToolStripMenuItem toolappendsinglemodel;
        private ToolStripMenuItem toolappendmultimodel;
        private ToolStripMenuItem tooldeletselectmodel;
        private string statement1 = "";
        private ToolStripMenuItem toolaboutus;
        private ToolStripMenuItem toolmenudelete;
        private int digits = 4;
        private string power = "";
        private int saveno = 1;
        /// <summary>
        /// menuPopPrintOption_Click sets this to false together with the DynamicPrinting config
        /// setting, so the flag and the saved setting agree.
        /// </summary>
        private bool fastprint = false;
        private string programversion="";
        private string programcode=Parameter.m39;
        /// <summary>
        /// Read while the form is being constructed, because field initializers run before the
        /// constructor body. The updateaddress key must exist in the exe config, since the indexer
        /// returns null for a missing key and .Value would then throw.
        /// </summary>
        private string updateaddress = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["updateaddress"].Value;
        private int tryday = 888;
        private ToolStripMenuItem toolcheckImageIsExist;
        private string maintext = "";
        private ToolStripMenuItem toolIdCardGetData;
        private ToolStripMenuItem toolPrintDirectory;
        private ToolStripMenuItem toolgetallpage;
        private ToolStripMenuItem toolreadImagePath;
        private fmSaveDataQuery fmsave;
        private System.ComponentModel.IContainer components;
        private DataGridViewTextBoxColumn Column1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem filemenu;
        private ToolStripMenuItem editmodel;
        private ToolStripMenuItem openmodel;
        private ToolStripMenuItem opendata;
        private ToolStripMenuItem savedata;
        private ToolStrip toolputin;
        private ToolStripButton tooleditmodel;
        private ToolStripButton toolopenmodel;
        private ToolStripButton toolopendata;
        private ToolStripButton toolsavedata;
        private ToolStripButton toolprint;
        private ToolStripButton toolpreview;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel status2;
        private ToolStripMenuItem register;
        private ToolStripButton pinttoimage;
        private ToolStripMenuItem menulastdata;
        private ToolStripButton toolStripmultilmodel;
        private System.Windows.Forms.CheckBox chkconfirm;
        private ToolStripButton toolnewbill;
        private System.Windows.Forms.Label lblpausetime;
        private System.Windows.Forms.TextBox txtpausetime;
        private System.Windows.Forms.GroupBox groupBoxScan;
        private System.Windows.Forms.TextBox textbarcode;
        private System.Windows.Forms.TextBox txtnumber;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chbquerydatabase;
        private ToolStripButton toola;
        private System.Windows.Forms.CheckBox cbxscanprint;
        private System.Windows.Forms.Panel paneltip;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox gbxCommonTemplate;
        private System.Windows.Forms.ListBox lstTemplate;
        private System.Windows.Forms.Button btnOpen;
        private ToolStripStatusLabel toolstatus2;
        private System.Windows.Forms.CheckBox cbxPrint;
        private System.Windows.Forms.TextBox txtSerialField;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtKeyWord;
        private System.Windows.Forms.Label label7;
        private ToolStripMenuItem menuitem_setstartguide;
        private System.Windows.Forms.Label lblstatus;
        private System.Windows.Forms.TextBox txterrormessage;
        private System.Windows.Forms.Button printerproperty;
        public System.Windows.Forms.ComboBox printersList;
        private ToolStripMenuItem toolmenuClose;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem contextPreview;
        private ToolStripMenuItem contextprint;
        private ToolStripButton toolexcelprint;
        private System.Windows.Forms.CheckBox ckbreverse;
        private ToolStripMenuItem toolopenscanprint;
        private ToolStripMenuItem ToolStripMenuItemdatasource;
        private ToolStripMenuItem toolvideo;
        private ToolStripMenuItem toollabelvideo;
        private ToolStripMenuItem toolzhengshuvideo;
        private ToolStripMenuItem toolhetongvideo;
        private ToolStripMenuItem toolzhucongvideo;
        private ToolStripButton toolpreviewmulti;
        private ToolStripMenuItem menuquery;
        private ToolStripMenuItem toolbackupAndRestore;
        private ToolStripMenuItem menuBackup;
        private ToolStripMenuItem menuRestore;
        private ToolStripMenuItem toolOperatorHelp;
        private System.Windows.Forms.Label lblcount;
        private ToolStripMenuItem tooldesignhelp;
        private ToolStripMenuItem toolmenudownload;
        private ToolStripButton toolEditDataFile;
        private ToolStripButton toolprintdouble;
        private ToolStripMenuItem toolmenuCopy;
        private ToolStripMenuItem toolmenuPaste;
        private ToolStripMenuItem toolmenuSelectall;
        private ToolStripMenuItem toolmenuClear;
        public CustomDataGridView dataGridView1;
        private ToolStripMenuItem toolgetnewversion;
        private ToolStripMenuItem toolmenusaveColumnWidth;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboPaperSource;
        private ToolStripMenuItem tooltemplatebase;
        private ToolStripMenuItem toolhowtoprintpicture;
        private ToolStripMenuItem toolprintword;
        private ToolStripMenuItem toolprintbarcode;
        private ToolStripMenuItem tooladjustposition;
        private ToolStripMenuItem toolmenuprintdetail;
        private ToolStripMenuItem menuPopPrintOption;

        /// <summary>
        /// Win32 hotkey registration through P/Invoke. A non-zero return means the hotkey was
        /// registered.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "RegisterHotKey")]
        public static extern uint RegisterHotKey(IntPtr hWnd, uint id, uint fsModifiers, uint vk);

        /// <summary>
        /// InitializeComponent has to run first so that every control exists before domy and the
        /// rest of the constructor use them.
        /// </summary>
        public Formmain(string[] Args)
        { 
            InitializeComponent();
            

            this.pubkey=Parameter.m41;
            this.prikey=Parameter.m42;

            // Graphics.FromHwnd(IntPtr.Zero) gives a screen graphics object, and it is disposed
            // once the DPI values have been read.
            using (var g = Graphics.FromHwnd(IntPtr.Zero))
            {
                Parameter.dpiX = g.DpiX;
                Parameter.dpiY = g.DpiY;
                Parameter.m10 = false;
                // Millimetres per screen pixel. At 96 DPI, 25.4 / 96 gives about 0.2646 mm for
                // each pixel.
                Parameter.ratex = 25.4f / Parameter.dpiX;
                Parameter.ratey = 25.4f / Parameter.dpiY;

            }

            // Only the first command-line argument is kept, and it is stored before domy runs so
            // that domy can see it.
            if (Args.Length > 0)
            {
                associatedname = Args[0];
            }
                domy();
            // The title prefix. opentemplate appends text and the template path to it whenever it
            // sets the window title.
            maintext = Parameter.m1 + Parameter.m2;
        }

        /// <summary>
        /// Creates a new RSA key pair and replaces the keys set in the constructor.
        /// ToXmlString(false) exports only the public part, and ToXmlString(true) adds the private
        /// parameters.
        /// </summary>
        private void getKeys()
        {
            using (var rsa = new RSACryptoServiceProvider())
            {
                this.pubkey = rsa.ToXmlString(false);   // 获取公钥
                this.prikey = rsa.ToXmlString(true);    // 获取私钥
            }
        }

        /// <summary>
        /// If the file is missing, only a message is shown and no state changes. Otherwise the
        /// template is loaded and the UI updated, and when opendata is true the matching data file
        /// is looked for and opened.
        /// </summary>
        private void opentemplate(string filename,bool opendata)
        {
            if (!File.Exists(filename))
            { MessageBox.Show(Parameter.m43); return; }
            lastmodel = filename;
            Serializer serializer = new Serializer();

            graphicsList = serializer.DeSerializeObject(filename);
            controlcount = graphicsList.Count;
            // Any error while matching the printer is swallowed, so a broken printer name never
            // stops the template from loading. printersList changes only on an exact match with an
            // installed printer.
            try
            {
                string printername=graphicsList.Printername;
                if (printername != "")
                {
                    foreach (object s in PrinterSettings.InstalledPrinters)
                    {
                        if (s.ToString() == printername) { printersList.Text = printername; break; }
                    }
                }
            }
            catch { }

            this.Text = maintext + Parameter.m44 + filename;
            selectedmodel = filename;

            // 显示模板名
            string showname = filename;
            // Only the last 30 characters of the path are shown. A 45-character path therefore
            // displays its final 30 characters.
            if (showname.Length > 30)
            { showname = showname.Substring(showname.Length - 30); }
            lblstatus.Text = Parameter.m45 + showname;

            string currentdatafile = graphicsList.Datafilename;
            int currentdatafileindex = graphicsList.Datafileindex;
            // The data file is looked up only when the caller asks for it and the template points
            // somewhere other than lastdatafile. toeditmodel passes false so the data already open
            // is kept.
            if (opendata&&currentdatafile != lastdatafile)
            {
                if (currentdatafile != "")
                {
                    // When the stored data path no longer exists, the same file name is tried in
                    // the template's own folder. For example, stored D:\old\data.xls with template
                    // E:\t\a.fpa gives E:\t\data.xls.
                    if (!File.Exists(currentdatafile))
                    {
                        string samename= currentdatafile.Substring(currentdatafile.LastIndexOf("\\") + 1);
                        string newdatafile = filename.Substring(0,filename.LastIndexOf("\\")+1)+samename;
                        if (File.Exists(newdatafile))
                        {
                             openexcelfile(newdatafile, currentdatafileindex);
                             return;
                        }
                        else
                        {
                            // 查找源文件后缀名
                            string newfilename = filename.Replace(Parameter.m47, Parameter.m48);
                            if (File.Exists(newfilename))
                            {
                                this.toopendata_npoi(newfilename);
                                return;
                            }
                        }
                    }
                    else
                    { openexcelfile(currentdatafile,currentdatafileindex); return; }
                }
                else
                {
                    // 查找源文件后缀名
                    string newfilename = filename.Replace(Parameter.m47, Parameter.m48);
                    if (File.Exists(newfilename))
                    {
                        this.toopendata_npoi(newfilename);
                    }
                }
            }
        }

        /// <summary>
        /// Only the results "ok" and "none" get their own messages. Any other non-empty result is
        /// used as the download source, and an empty result does nothing.
        /// </summary>
        private void checkupdate()
        {
            UpdateProgram updateprogram = new UpdateProgram();
            string result=updateprogram.checkProgramVersion(programcode, programversion,updateaddress);
            if (result == "ok")
            { MessageBox.Show(Parameter.m49); return; }
            else if(result=="none")
            { MessageBox.Show(Parameter.m50); return; }
            else if (result != "")
            {
                // The wait form is shown and repainted before the download, which blocks the UI
                // thread, so its label is visible while the download runs.
                FmWait fmw = new FmWait();
                fmw.Show();
                fmw.lbltip.Text = Parameter.m51;
                fmw.Update();

                string savepath = Parameter.m52;
                // Any earlier download at the same path is removed first.
                if (File.Exists(savepath))
                { File.Delete(savepath); }
                updateprogram.downLoadFile(savepath, result);
                fmw.Close();

                // Passing true keeps the exe file name on the clipboard after this process exits,
                // so the helper program started next can still read it.
                System.Windows.Forms.Clipboard.SetDataObject(System.IO.Path.GetFileName(System.Windows.Forms.Application.ExecutablePath), true);
                System.Diagnostics.Process.Start(System.Windows.Forms.Application.StartupPath + "\\OutlookUp.exe");
                // Closing the main form follows immediately, leaving the helper to run on its own.
                this.Close();
            }


        }

        /// <summary>
        /// Unlike opentemplate, this does not check that the file exists and does not touch the UI.
        /// It reloads the template and then moves every object by the margin offset, so each load
        /// applies the shift exactly once.
        /// </summary>
        private void openmultitemplate(string filename)
         {

            Serializer serializer = new Serializer();
            
            graphicsList = serializer.DeSerializeObject(filename);
            controlcount = graphicsList.Count;
            selectedmodel = filename;

            angle=graphicsList.rotateangle;
            int tw = Convert.ToInt32(graphicsList.PWdith*100);
            int th = Convert.ToInt32(graphicsList.PHeight*100);
            sw = tw;
            sh = th;
            dsw_inch=graphicsList.PWdith;
            dsh_inch=graphicsList.PHeight;
            // Example: with Leftmargin 0.1, hdx 0 and 96 DPI, -0.1 * 96 = -9.6, and
            // Convert.ToInt32 rounds that to -10.
            leftmargin = Convert.ToInt32((-graphicsList.Leftmargin + hdx / 100) * Parameter.dpiX);
            topmargin = Convert.ToInt32((-graphicsList.Topmargin + hdy / 100) * Parameter.dpiY);

            int rangex = 0;
            int rangey = 0;

            // The margin offset is rotated to match the page. At 0 degrees with leftmargin -10,
            // rangex is 10, so objects move 10 units in x. Any angle other than 0, 90, 180 or 270
            // leaves both ranges at 0.
            angle = graphicsList.rotateangle;
            if (angle == 0)
            { rangex = -leftmargin; rangey = -topmargin; }
            else if (angle == 90)
            { rangex = -topmargin; rangey = leftmargin; }
            else if (angle == 180)
            { rangex = leftmargin; rangey = topmargin; }
            else if (angle == 270)
            { rangex = topmargin; rangey = -leftmargin; }

            // When both margins are zero, no object is changed.
            if (topmargin != 0 || leftmargin != 0)
            {
                ArrayList list1 = graphicsList.List;
                for (int i = 0; i < controlcount; i++)
                {
                    DrawObject drawobj = (DrawObject)list1[i];

                    drawobj.左边距 = drawobj.左边距 +rangex;
                    drawobj.上边距 = drawobj.上边距+ rangey;


                }
            }
        }

        /// <summary>
        /// Cancelling the dialog leaves everything as it was. After a file is chosen, the template
        /// is opened with its data and the path is recorded in the comma-separated recent list in
        /// the app config.
        /// </summary>
        private void selectmodel(string filepath)
        {
            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
            dialog.Filter = Parameter.m53;
            dialog.InitialDirectory = filepath;
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string filename = dialog.FileName;

            // 保存到最近打开的模板中
            Configuration aa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // The recent list is read before opentemplate runs, and later it is saved through a
            // fresh configuration object.
            string xmlstring = aa.AppSettings.Settings[Parameter.m30].Value;
            
            opentemplate(filename,true);
            ismultipage = false;

            if (!xmlstring.Contains(filename))
            {
                // Newest first, at most ten entries. With ten entries already stored, the last one
                // is cut off, leaving nine, and the new path goes in front, making ten again.
                if (xmlstring.Split(',').Length >= 10)
                {
                    int lastindex = xmlstring.LastIndexOf(',');
                    xmlstring = xmlstring.Substring(0, lastindex);
                }
                if (xmlstring != "")
                    xmlstring = filename + "," + xmlstring;
                else
                    xmlstring = filename;
                Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                cfa.AppSettings.Settings[Parameter.m30].Value = xmlstring;
                cfa.Save();
            }
        }

        /// <summary>
        /// An empty modelname means a new template, which first goes through page setup. Either
        /// way, the editor is given this form's table, grid and data file, and once it saves, the
        /// saved file is reopened here.
        /// </summary>
        private void toeditmodel(string modelname)
        {
            // Only when no data file is open and no title row is found is the user offered the
            // chance to open data first. tipped records that this prompt was shown.
            if (datafilename == "" && getTitleRow() == -1)
            {

                tipped = true;
                DialogResult result = (MessageBox.Show(null, Parameter.m56,
                       Parameter.m57, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk));
                if (result == DialogResult.Yes)
                { toopendata_npoi(""); }
            }
            Form1 editmodelform = new Form1();
            editmodelform.defaultpath = defaultpath;
            // A printer must be selected here, because SelectedItem.ToString() is called with no
            // null check.
            editmodelform.defaultprinter = printersList.SelectedItem.ToString();
            editmodelform.editmodel = modelname;
            editmodelform.maintable = maintable;
            editmodelform.dataGridView1 = this.dataGridView1;
            editmodelform.formmain = this;
            editmodelform.datafilename = datafilename;
            editmodelform.datafileindex=datafileindex ;

            int num = getTitleRow();
            // The sample row for the editor is the current row unless that row is the header row.
            // In that case the row just after the header is used. Nothing is assigned when there
            // is no row after the header.
            if (num >= 0&& dataGridView1.RowCount>num+1)
            {
                if (dataGridView1.CurrentRow != null && dataGridView1.CurrentRow != dataGridView1.Rows[num] )
                {  editmodelform.firstrow = dataGridView1.CurrentRow; }
                else
                { 
                    editmodelform.firstrow = dataGridView1.Rows[num+1];
                }
            }

            int headrow = num;
            if (headrow >= 0)
            {
                editmodelform.listfield.Items.Clear();
                DataGridViewRow row = dataGridView1.Rows[headrow];
                int n = dataGridView1.ColumnCount;
                for (int i = 0; i < n; i++)
                {

                    if (row.Cells[i].Value!=null&& row.Cells[i].Value.ToString() != "")
                    {
                        // Converts a zero-based column index to spreadsheet letters. For example,
                        // i=26 gives ii=27, h=1, k=1, which is "AA". i=51 gives ii=52, h=2, k=0,
                        // which becomes h=1, k=26, which is "AZ". Two letters reach as far as
                        // i=701, which is "ZZ".
                        string x = "";
                        if (i < 26)
                        {
                            x =Convert.ToString(Convert.ToChar(i + 65));
                        }
                        else
                        {
                            int ii=i+1;
                            int h = ii / 26;
                            int k = ii % 26;
                            if (k == 0)
                            { h--; k = 26; }
                            x = Convert.ToChar(h + 64).ToString() + Convert.ToChar(k + 64).ToString();
                        }
                        // Each field entry is the column letters, a fixed separator and the header
                        // text. Columns whose header cell is empty are left out.
                        string fruit1 = x +Parameter.m58+ row.Cells[i].Value.ToString();
                        editmodelform.listfield.Items.Add(fruit1);
                    }
                }
            }

            // For a new template, the printer list is copied into the page setup dialog.
            // Cancelling that dialog returns before the editor is shown.
            if (modelname == "")
            {
                FmPageSetup fmpg = new FmPageSetup();

                object[] objs = new object[this.printersList.Items.Count];
                this.printersList.Items.CopyTo(objs, 0);
                fmpg.printersList.Items.AddRange(objs);
                fmpg.printersList.Text = printersList.Text;

                if (fmpg.ShowDialog() == DialogResult.OK)
                {
                    if (fmpg.printersList.Text != printersList.Text)
                    {
                        this.printersList.Text = fmpg.printersList.Text;
                        editmodelform.defaultprinter = fmpg.printersList.Text;
                    }
                    editmodelform.radioButton1.Checked = fmpg.radioButton1.Checked;
                    editmodelform.radioButton2.Checked = fmpg.radioButton2.Checked;
                    // Page index 0 passes on only the width and height. Any other page passes the
                    // small label size, the sheet size, the margins, the repeat counts and the
                    // spacing.
                    if (fmpg.pageindex == 0)
                    {
                        editmodelform.tbwidth_cm.Text = fmpg.txtwidth.Text;
                        editmodelform.tbheight_cm.Text = fmpg.txtheight.Text;
                    }
                    else
                    {
                        editmodelform.tbwidth_cm.Text = fmpg.smalltw;
                        editmodelform.tbheight_cm.Text = fmpg.smallth;
                        editmodelform.txtbigwidth.Text = fmpg.txtwidth.Text;
                        editmodelform.txtbigheight.Text = fmpg.txtheight.Text;
                        editmodelform.tbtop_cm.Text = fmpg.ttop;
                        editmodelform.tbbottom_cm.Text = fmpg.tbottom;
                        editmodelform.tbleft_cm.Text = fmpg.tleft;
                        editmodelform.tbright_cm.Text = fmpg.tright;
                        editmodelform.txtrepeatx.Text = fmpg.tcolumn;
                        editmodelform.txtrepeaty.Text = fmpg.trow;
                        editmodelform.horspace.Text = fmpg.thor;
                        editmodelform.verspace.Text = fmpg.tver;
                    }

                }
                else
                {
                    return;
                }
                // Button2 is the default, so pressing Enter answers No and the template starts
                // with no background.
                DialogResult result = (MessageBox.Show(Parameter.m59,
                       Parameter.m60, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2, MessageBoxOptions.ServiceNotification));
                if (result == DialogResult.Yes)
                { editmodelform.selectBackground = true; }
                else
                { editmodelform.selectBackground = false; }
            }
            // Runs modally, so the code below waits until the editor is closed.
            editmodelform.ShowDialog();
            if (editmodelform.saved == true)
            {
                selectedmodel = editmodelform.filename;
                opentemplate(selectedmodel,false);
            }
 
            editmodelform.Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {

        }

         /// <summary>
         /// Null or empty input gives an empty string. The text is turned into bytes with the
         /// system ANSI code page and DES-encrypted, and the result is written as uppercase hex,
         /// two characters per byte.
         /// </summary>
         public string Encrypt(string targetValue,string key)
        {
            if (string.IsNullOrEmpty(targetValue)) return string.Empty;
            StringBuilder builder = new StringBuilder();
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] data = Encoding.Default.GetBytes(targetValue);
            // The key string is MD5-hashed to hex, cut to 8 characters, hashed again and cut to 8
            // again. Those 8 ASCII bytes fit DES's 8-byte key, and the IV is derived the same way,
            // so it holds the same bytes.
            des.Key = Encoding.ASCII.GetBytes(System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(
                System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(key, "MD5").Substring(0, 8), "MD5").Substring(0, 8));
            des.IV = Encoding.ASCII.GetBytes(System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(
                System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(key, "MD5").Substring(0, 8), "MD5").Substring(0, 8));
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(data, 0, data.Length);
            cs.FlushFinalBlock();

            // DES pads to whole 8-byte blocks. A 5-byte input therefore becomes 8 bytes, which is
            // 16 hex characters.
            foreach (byte b in ms.ToArray())
            {
                builder.AppendFormat("{0:X2}", b);
            }
            return builder.ToString();
        }


         /// <summary>
         /// The reverse of Encrypt: hex pairs back to bytes, decryption with the same key and IV,
         /// then decoding with the system ANSI code page. A round trip gives back the same text
         /// only where both sides use the same code page.
         /// </summary>
         public static string Decrypt(string targetValue, string key)
        {
            if (string.IsNullOrEmpty(targetValue)) return string.Empty;
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            // Each pair of hex characters makes one byte, and integer division drops a trailing
            // odd character. A character that is not hex makes Convert.ToInt32 throw.
            int len = targetValue.Length / 2;
            byte[] bytes = new byte[len];
            int x, i;
            for (x = 0; x < len; x++)
            {
                i = Convert.ToInt32(targetValue.Substring(x * 2, 2), 16);
                bytes[x] = (byte)i;
            }
            des.Key = Encoding.ASCII.GetBytes(System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(
                System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(key, "MD5").Substring(0, 8), "MD5").Substring(0, 8));
            des.IV = Encoding.ASCII.GetBytes(System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(
                System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(key, "MD5").Substring(0, 8), "MD5").Substring(0, 8));
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(bytes, 0, bytes.Length);
            // With the wrong key, the padding check at this point normally fails and throws a
            // CryptographicException.
            cs.FlushFinalBlock();
            return Encoding.Default.GetString(ms.ToArray());
        }





    }
}
