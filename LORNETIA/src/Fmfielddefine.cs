/*
 * Lets a user define the columns of one bill type's table. The z_w_billdefine rows for billtype
 * and tablename are loaded into maindesign, shown in dataGridView through bindingSource1, edited
 * there and written back by btnsave_Click. The caller must set db, billtype, tablename and the two
 * show flags before the form loads, because Fmfielddefine_Load uses them to build default rows,
 * choose which grid columns show and fill the formula boxes from z_w_formuladef. For mainfield it
 * also loads the bill's header settings from z_w_bill and z_w_billno and a shortcut entry in the
 * app config, and writes them back only when datachanged is set. btncompile_Click wraps the code
 * box in a class, compiles it to a DLL and stores the code.
 */
using System;
using System.Configuration; // 返回所有AppSettings元素
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.CodeDom.Compiler;   //CompilerParameters  CompilerResults
using Microsoft.CSharp;
using System.Windows.Forms;

namespace LORNETIA
{
    public partial class Fmfielddefine : Form
    {
        /// <summary>
        /// Window caption; Fmfielddefine_Load copies it to Text.
        /// </summary>
        public string title;
        /// <summary>
        /// Number of design rows built when none are stored and on initialisation; the default 65
        /// gives codes A to Z and then AA to BM.
        /// </summary>
        public int fieldcount;
        /// <summary>
        /// Design rows for billtype and tablename; the grid edits them through bindingSource1, and
        /// db.UpdateData writes them back on save.
        /// </summary>
        DataTable maindesign;
        public DataGridView datagrid;
        public Database db;
        public string designtable;
        /// <summary>
        /// Visibility of groupBoxformula and groupBox1; when either is true, load fills the formula
        /// boxes and save checks them and writes them to z_w_formuladef.
        /// </summary>
        public bool showgroupBoxformula;
        public bool showgroupbox;
        /// <summary>
        /// Filled from z_w_formuladef at load only when exactly one row matches; save reads the
        /// text boxes, not these fields.
        /// </summary>
        public string sumrelation;
        public string formula;
        public string tablename;
        public string billtype;
        public int maxlines;
        public bool isend;
        public bool onload;
        /// <summary>
        /// Set by the header-setting controls' handlers; btnsave_Click writes the mainfield header
        /// settings only when it is true.
        /// </summary>
        private bool datachanged;
        public Fmfielddefine()
        {
            // Defaults for the public fields; callers overwrite them between construction and
            // showing the form.
            title = "栏目定义";
            fieldcount = 65;
            designtable = "";
            sumrelation="";
            formula="";
            tablename="";
            billtype="";
            maxlines=1;
            InitializeComponent();
        }
        private static string sqlstr(string str)
        {
            return str == null ? "" : str.Replace("'", "''");
        }
        /// <summary>
        /// Acts only when the changed column is named aa. A value from 1 to 254 becomes an update
        /// of bb and cc in tablename; any other number shows a message, and conversion errors are
        /// shown as messages too. The update has no where clause, so it applies to every row of
        /// tablename.
        /// </summary>
        protected void OnColumnChanged(object sender, DataColumnChangeEventArgs args)
        {
            string col = args.Column.ToString();
            if (col == "aa")
            {
                DataRow dr = args.Row;
                string str1 = dr[col].ToString();
                if (str1 != "")
                {
                    try
                    {
                        Int32 int1 = Convert.ToInt32(str1);
                        // Accepts 1 to 254 only; 0, negatives and anything from 255 up go to the
                        // message branch.
                        if (int1 > 0 && int1 < 255)
                        {
                            string str2 = dr["A"].ToString();
                            int col1 = 0;
                            // Letters map to 1 to 26 by subtracting 64 from their char code, so
                            // the code becomes its 1-based position: C gives 3 and AB gives 1 * 26
                            // + 2 = 28. Codes of any other length leave col1 at 0.
                            if (str2.Length == 1)
                            {
                                col1 = str2[0] - 64;
                            }
                            else if (str2.Length == 2)
                            {
                                char c2 = str2[0];
                                char c3 = str2[1];
                                col1 = (c2 - 64) * 26 + c3 - 64;
                            }
                            // For z_w_bill, bb is assigned A followed by the position, e.g. A28;
                            // for other tables it is assigned the code itself. Either way the text
                            // is placed unquoted after bb=.
                            string col2 = "A" + col1.ToString();
                            if (tablename != "z_w_bill")
                            {
                                col2 = str2;
                            }
                            string sql1 = "update " + tablename + " set bb=" + col2 + ",cc=" + str1;
                            db.Execute(sql1);
                        }
                        else
                        {
                            MessageBox.Show("栏目宽度要在1到254之间");
                        }
                    }
                    catch (Exception exp1)
                    {
                        MessageBox.Show(exp1.Message);
                    }
                }
            }
        }
        /// <summary>
        /// Reads the shortcut setting, loads or builds the design rows, binds the grid and,
        /// depending on tablename, shows or hides grid columns and loads the mainfield header
        /// settings. The flags are reset at the end.
        /// </summary>
        private void Fmfielddefine_Load(object sender, EventArgs e)
        {
            onload = true;
            this.Text = title;

            //从config读取快捷方式的设置
            Configuration cc = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // The shortcut appSettings key must exist, or reading Value throws. The box is checked
            // when that entry names this bill type, and the Save after it writes the config back
            // unchanged.
            if (cc.AppSettings.Settings["shortcut"].Value == billtype)
            {
                cbxshortcut.Checked = true;
            }
            else
            {
                cbxshortcut.Checked = false;
            }
            cc.Save();

            // An empty DataError handler keeps the grid from raising its default error dialog when
            // a cell value cannot be shown or parsed.
            dataGridView.DataError += new DataGridViewDataErrorEventHandler(delegate (Object sender1, DataGridViewDataErrorEventArgs e1) { });
            // Columns come from the table's Cols extended property below rather than
            // auto-generation, and users cannot add rows, so the row count stays at what was
            // stored or built.
            dataGridView.AutoGenerateColumns = false;
            dataGridView.AllowUserToAddRows = false;
            //为控制formula栏位,检查z_w_billdefine
            string sql = "";
            sql = "select a.* from z_w_billdefine a where a.billtype='" + billtype +"' and tablename='" + tablename +  "'";
            groupBoxformula.Visible = showgroupBoxformula;
            groupBox1.Visible = showgroupbox;

            maindesign = db.GetFielddesignTable(sql);
            // With no stored design, builds fieldcount default rows whose A codes run like
            // spreadsheet column letters; nothing here writes them to the database.
            if (maindesign.Rows.Count == 0)
            {
                for (int i = 0; i < this.fieldcount; i++)
                {
                    DataRow dr1 = maindesign.NewRow();
                    string str1 = "";
                    if (i < 26)
                    {
                        str1 = Convert.ToString(Convert.ToChar(i + 65));
                    }
                    else
                    {
                        // From i = 26 the code has two letters taken from the 1-based position: i
                        // = 26 gives 27, which is 1 rem 1, AA. i = 51 gives 52, which is 2 rem 0,
                        // corrected to 1 and 26, AZ. i = 64 gives 65, which is 2 rem 13, BM.
                        int i1 = i + 1;
                        Int32 i2 = i1 / 26;
                        Int32 i3 = i1 % 26;
                        if (i3 == 0) { i2 -= 1; i3 = 26; }
                        str1 = Convert.ToChar(i2 + 64).ToString() + Convert.ToChar(i3 + 64).ToString();
                    }
                    dr1["A"] = str1;
                    dr1["B"] = "";
                    dr1["C"] = 130;
                    dr1["D"] = false;
                    dr1["default"] = "";
                    dr1["rule"] = "";
                    dr1["billtype"] = billtype;
                    dr1["tablename"] = tablename;
                    maindesign.Rows.Add(dr1);
                }
            }
            bindingSource1.DataSource = maindesign;
            dataGridView.DataSource = bindingSource1;
            // The grid columns come from the Cols extended property that GetFielddesignTable puts
            // on the table; the index-based hiding below depends on their order.
            dataGridView.Columns.AddRange(maindesign.ExtendedProperties["Cols"] as DataGridViewColumn[]);
            if (showgroupbox || showgroupBoxformula)
            {
                sql = "select * from z_w_formuladef where billtype='" + billtype +
                    "' and tablename='" + tablename + "'";
                DataTable dt1 = db.GetFormuladefTable(sql);
                // Only exactly one matching row is shown; with none or several, the boxes keep
                // their designer text.
                if (dt1.Rows.Count == 1)
                {
                    sumrelation = dt1.Rows[0]["sumrelation"].ToString();
                    txtsumrelation.Text = sumrelation;
                    formula = dt1.Rows[0]["formula"].ToString();
                    txtformula.Text = formula;
                    txtcode.Text = dt1.Rows[0]["code"].ToString();

                }
            }

            // Attached only after the table is filled and bound, so only edits made after loading
            // reach OnColumnChanged.
            maindesign.ColumnChanged += new DataColumnChangeEventHandler(this.OnColumnChanged);

            if (tablename == "mainfield" || tablename == "mainfield")
            {
                btnadvanced.Visible = true;
                if (tablename == "mainfield")
                {
                    gbxtitle.Visible = true;
                    sql = "select title,perline,billno,appenddate,append_one_everyday,append_attach,showmastergrid,in_out," +
                              "btypename1,btypename2,btypename3,btypename4,newbillafterprint,enlargerate from z_w_bill where " +
                              "billtype='" + billtype + "'";
                    // Both queries take Rows[0], so a z_w_bill row and a z_w_billno row for
                    // billtype must exist, or loading throws.
                    DataRow dr1 = db.queryTable(sql).Rows[0];
                    // The bill code and number counters are the ones the bill window counts on, in z_w_billno.
                    DataRow dr2 = db.queryTable("select billindex, billno from z_w_billno where billtype=@billtype", "@billtype", billtype).Rows[0];
                    gbxtitle.Visible = true;
                    txttitle.Text = dr1["title"].ToString();
                    string vari1 = dr2["billindex"].ToString();
                    if (vari1 == "") vari1 = "0";
                    string vari2 = dr1["btypename1"].ToString();
                    if (vari2 == "" || vari2 == "0") vari2 = "0";
                    // btypename1 holds the zero-padding width. billindex 7 with btypename1 4
                    // builds {0:D4} and shows 0007; an empty value or 0 gives D0, which means no
                    // padding. Save stores the typed text's length back as the width.
                    Int64 int1 = Convert.ToInt64(vari1);
                    string format = "{0:D" + vari2 + "}";
                    txtperline.Text = String.Format(format, int1);

                    string vari3 = dr2["billno"].ToString();
                    if (vari3 == "") vari3 = "0";
                    vari1 = dr1["btypename2"].ToString();
                    if (vari1 == "" || vari1 == "0") vari1 = "0";
                    int1 = Convert.ToInt64(vari3);
                    // btypename2 pads billno the same way, e.g. 12 with width 5 shows 00012.
                    format = "{0:D" + vari1 + "}";
                    txtbillno.Text = String.Format(format, int1);
                    if (dr1["append_attach"].ToString() == "Y")
                        chbAppendAttach.Checked = true;
                    else
                        chbAppendAttach.Checked = false;
                    // Any appenddate other than 0 checks the box; save writes back only 4 or 0.
                    if (dr1["appenddate"].ToString() == "0")
                    {
                        cbxAppendDate.Checked = false;
                    }
                    else
                    {
                        cbxAppendDate.Checked = true;
                    }
                    // append_one_everyday and showmastergrid match lowercase y only, append_attach
                    // needs uppercase Y, and newbillafterprint accepts either case. These match
                    // the letters save writes.
                    if (dr1["append_one_everyday"].ToString() == "y")
                    {
                        chbFromOneEveryday.Checked = true;
                    }
                    else
                    {
                        chbFromOneEveryday.Checked = false;
                    }
                    if (dr1["showmastergrid"].ToString() == "y")
                    {
                        cbxShowMasterGrid.Checked = true;
                    }
                    else
                    {
                        cbxShowMasterGrid.Checked = false;
                    }
                    vari3 = dr1["in_out"].ToString();
                    // An empty in_out shows as 0.
                    if (vari3 == "")
                        vari3 = "0";
                    cbxIn_out.Text = vari3;
                    vari3 = dr1["enlargerate"].ToString();
                    txtEnlargeRate.Text = vari3;
                    if (dr1["newbillafterprint"].ToString().ToUpper() == "Y")
                    {
                        chbNewbillAfterprint.Checked = true;
                    }
                    else
                        chbNewbillAfterprint.Checked = false;


                }
            }
            else if (tablename != "detailfields")
            {
                // Tables other than mainfield and detailfields hide grid columns 3 to 7.
                // detailfields hides 3 to 6, 8 and 9 instead, and mainfield hides none.
                btnadvanced.Visible = false;
                dataGridView.Columns[3].Visible = false;
                dataGridView.Columns[4].Visible = false;
                dataGridView.Columns[5].Visible = false;
                dataGridView.Columns[6].Visible = false;
                dataGridView.Columns[7].Visible = false;
            }
            else
            {
                btnadvanced.Visible = false;
                dataGridView.Columns[3].Visible = false;
                dataGridView.Columns[4].Visible = false;
                dataGridView.Columns[5].Visible = false;
                dataGridView.Columns[6].Visible = false;
                dataGridView.Columns[8].Visible = false;
                dataGridView.Columns[9].Visible = false;

            }
            // Clearing datachanged last discards any change handler fired while the values above
            // were filled in, so only later user changes count.
            onload = false;
            datachanged = false;
        }

        private void dataGridView1_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }
        /// <summary>
        /// Checks one formula expression. Every char from A up to [ is replaced by 1, so column
        /// codes become plain numbers, and CalFormula.Parse must not return -10000, which is taken
        /// as failure. For example, AB+C*2 becomes 11+1*2.
        /// </summary>
        private bool checkone(string str)
        {
            var newstr = "";
            for (int i = 0; i < str.Length; i++)
            {
                char ch1 = str[i];
                if (ch1 >= 'A' && ch1 <= '[')
                {
                    newstr += "1";
                }
                else
                {
                    newstr += str[i].ToString();
                }
            }
            var res = CalFormula.Parse(newstr);
            if (res == -10000) return false;
            return true;
        }
        /// <summary>
        /// Validates txtformula as comma-separated assignments after uppercasing it and removing
        /// every " AND ". Each part needs an =, and the piece after the first = (up to any second
        /// =) must pass checkone: C=A+B,D=C*2 checks A+B and C*2. An empty box passes. A part with
        /// no =, such as the empty part after a trailing comma, fails.
        /// </summary>
        private bool checkformula()
        {
            string str = txtformula.Text.ToUpper();
            if (str == "") { return true; }
            str = str.Replace(" AND ", "");

            string[] strs = str.Split(',');
            foreach (string aaa in strs)
            {
                string[] arr1 = aaa.Split('=');
                if (arr1.Length < 2) return false;
                string str1 = arr1[1];
                bool aa = checkone(str1);
                if (aa == false) return false;
            }
            return true;
        }
        /// <summary>
        /// Saves maindesign first, then the formula row, then (for mainfield with datachanged set)
        /// the header settings and shortcut, and closes with OK. The design is written before the
        /// formula check, so a rejected formula keeps the form open with the grid already saved. An
        /// unparsable bill number returns silently after the formula is saved.
        /// </summary>
        private void btnsave_Click(object sender, EventArgs e)
        {
            // Ends the current cell edit so its value is in maindesign before UpdateData runs.
            dataGridView.EndEdit();
            db.UpdateData(maindesign);
            string sql = "";
            if (showgroupbox || showgroupBoxformula)
            {
                if (!checkformula())
                {
                    MessageBox.Show("公式中出现意外字符");
                    return;
                }
                sql = "select * from z_w_formuladef where billtype='" + billtype + "' and tablename='" + tablename + "'";
                DataTable dt1 = db.GetFormuladefTable(sql);
                // Adds a blank row when none matches, so the assignments below have a Rows[0] to
                // write.
                if (dt1.Rows.Count == 0)
                {
                    DataRow dr1 = dt1.NewRow();
                    dr1["billtype"] = billtype;
                    dr1["tablename"] = tablename;
                    dr1["formula"] = "";
                    dr1["sumrelation"] = "";
                    dt1.Rows.Add(dr1);
                }
                // Stored uppercase with every " AND " removed, the same form checkformula
                // validated.
                string str = txtformula.Text.ToUpper();
                str=str.Replace(" AND ", "");
                string str1=txtsumrelation.Text.ToUpper();
                str1 = str1.Replace(" AND ", "");
                dt1.Rows[0]["formula"] = str;
                dt1.Rows[0]["sumrelation"] = str1;
                db.UpdateData(dt1);
            }


            if (tablename == "mainfield" && datachanged == true)
            {
                Int64 int1 = 0;
                try
                {
                    // Both boxes must parse as Int64 before anything is written; on failure the
                    // method returns without saving the header settings or closing.
                    int1 = Convert.ToInt64(this.txtperline.Text);
                    int1 = Convert.ToInt64(this.txtbillno.Text);
                }
                catch (Exception)
                {
                    return;
                }

                db.Execute("update z_w_billno set billindex=@billindex where billtype=@billtype", "@billindex", Convert.ToInt64(this.txtperline.Text), "@billtype", billtype);
                // Leading zeros count toward the width: typing 0007 stores billindex 7 and
                // btypename1 4, so the next load shows 0007 again.
                int leng = this.txtperline.Text.Length;
                sql = "update z_w_bill set btypename1='" + leng.ToString() + "' where billtype='" + billtype + "'";
                db.Execute(sql);

                db.Execute("update z_w_billno set billno=@billno where billtype=@billtype", "@billno", Convert.ToInt64(this.txtbillno.Text), "@billtype", billtype);
                leng = this.txtbillno.Text.Length;
                sql = "update z_w_bill set btypename2='" + leng.ToString() + "' where billtype='" + billtype + "'";
                db.Execute(sql);

                // Each check box is stored as a flag letter or code; these values must stay in
                // step with the comparisons in Fmfielddefine_Load.
                if (chbAppendAttach.Checked)
                    sql = "update z_w_bill set append_attach='Y' where billtype='" + billtype + "'";
                else
                    sql = "update z_w_bill set append_attach='N' where billtype='" + billtype + "'";
                db.Execute(sql);

                if (cbxAppendDate.Checked)
                    sql = "update z_w_bill set appenddate='4' where billtype='" + billtype + "'";
                else
                {
                    sql = "update z_w_bill set appenddate='0' where billtype='" + billtype + "'";
                }
                db.Execute(sql);
                if (chbFromOneEveryday.Checked)
                    sql = "update z_w_bill set append_one_everyday='y' where billtype='" + billtype + "'";
                else
                {
                    sql = "update z_w_bill set append_one_everyday='n' where billtype='" + billtype + "'";
                }
                db.Execute(sql);
                // The title and enlargerate go through sqlstr, so quotes in them are doubled
                // inside the literal.
                sql = "update z_w_bill set title='" + sqlstr(txttitle.Text) + "' where billtype='" + billtype + "'";
                db.Execute(sql);
                string vari1 = cbxIn_out.Text;
                sql = "update z_w_bill set in_out='" + vari1 + "' where billtype='" + billtype + "'";
                db.Execute(sql);
                if (cbxShowMasterGrid.Checked)
                {
                    sql = "update z_w_bill set showmastergrid='y' where billtype='" + billtype + "'";
                    db.Execute(sql);
                }
                else
                {
                    sql = "update z_w_bill set showmastergrid='n' where billtype='" + billtype + "'";
                    db.Execute(sql);
                }

                sql = "update z_w_bill set enlargerate='" + sqlstr(txtEnlargeRate.Text) + "' where billtype='" + billtype + "'";
                db.Execute(sql);
                if (chbNewbillAfterprint.Checked)
                {
                    sql = "update z_w_bill set newbillafterprint='Y' where billtype='" + billtype + "'";
                    db.Execute(sql);
                }
                else
                {
                    sql = "update z_w_bill set newbillafterprint='N' where billtype='" + billtype + "'";
                    db.Execute(sql);
                }

                //更新config
                Configuration cc = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                // An unchecked box empties the shortcut entry; a checked one stores this billtype,
                // which load compares against.
                String str2 = billtype;
                if (!cbxshortcut.Checked)
                    str2 = "";
                cc.AppSettings.Settings["shortcut"].Value = str2;
                cc.Save();
            }

            // Setting DialogResult to OK lets the caller tell a save from a cancel.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Paints each row's 1-based number in its row header, 20 pixels right of and 6 below the
        /// row's corner, using the header fore colour and the grid's default font.
        /// </summary>
        private void dataGridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            SolidBrush drawBrush = new SolidBrush(this.dataGridView.RowHeadersDefaultCellStyle.ForeColor);
            e.Graphics.DrawString((e.RowIndex + 1).ToString(CultureInfo.CurrentUICulture), this.dataGridView.DefaultCellStyle.Font, drawBrush, e.RowBounds.Location.X + 20, e.RowBounds.Location.Y + 6);
        }
        /// <summary>
        /// Opens the search-field lookup for the current design row. The lookup gets that row to
        /// write into, plus a list of every row as its first two cell values joined by a dash.
        /// Edits are ended first so the current row's pending value is in the table.
        /// </summary>
        void btnfind(object sender, EventArgs e)
        {

            FmSelectLookup fm1 = new FmSelectLookup();
            fm1.tablename = "searchfield";
            fm1.billtype = this.billtype;
            fm1.db = this.db;
            fm1.opentable();
            //保存一下当前编辑数据
            dataGridView.EndEdit();
            bindingSource1.EndEdit();
            // Needs a current row; CellClick adds this button only over a data cell.
            DataRow dr1 = (dataGridView.CurrentRow.DataBoundItem as DataRowView).Row;
            fm1.todatarow = dr1;
            fm1.comboBox2.Items.Clear();
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                string str1 = dataGridView.Rows[i].Cells[0].Value.ToString() + "-" + dataGridView.Rows[i].Cells[1].Value.ToString();
                fm1.comboBox2.Items.Add(str1);
            }
            fm1.ShowDialog();
        }
        /// <summary>
        /// Shows the default-value picker and, on OK, writes its selectvalue into the default
        /// column of the current row.
        /// </summary>
        void btnfind_default(object sender, EventArgs e)
        {
            FmDefaultValue fm1 = new FmDefaultValue();
            dataGridView.EndEdit();
            bindingSource1.EndEdit();
            if (fm1.ShowDialog() == DialogResult.OK)
            {
                var dr2 = (dataGridView.CurrentRow.DataBoundItem as DataRowView).Row;
                dr2["default"] = fm1.selectvalue;
            }
            fm1.Close();
        }
        /// <summary>
        /// Floats a small button over the right end of the clicked cell: in column 5 it opens the
        /// lookup through btnfind, and in column 4 the default picker through btnfind_default.
        /// Header clicks (row -1) are ignored. The grid's child controls are cleared first, so a
        /// button from an earlier click goes away.
        /// </summary>
        private void dataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            dataGridView.Controls.Clear();
            if (e.ColumnIndex.Equals(5))
            {
                Button btnSelDate = new Button();
                btnSelDate.Text = "...";
                btnSelDate.Font = new Font("宋体", 8, FontStyle.Bold);
                btnSelDate.FlatStyle = FlatStyle.Popup;
                btnSelDate.Visible = true;
                // The button is the cell height plus 4 wide and the cell height tall, e.g. 26 by
                // 22 for a 22-pixel row, and it is placed so its right edge meets the cell's.
                btnSelDate.Width = dataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Height + 4;
                btnSelDate.Height = dataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Height;
                btnSelDate.Click += new EventHandler(btnfind);
                this.dataGridView.Controls.Add(btnSelDate);
                btnSelDate.Location = new Point(dataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Right - btnSelDate.Width,
                    dataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Y);
                return;
            }
            if (e.ColumnIndex.Equals(4))
            {
                Button btnSelDate = new Button();
                btnSelDate.Text = "...";
                btnSelDate.Font = new Font("宋体", 8, FontStyle.Bold);
                btnSelDate.FlatStyle = FlatStyle.Popup;
                btnSelDate.Visible = true;
                btnSelDate.Width = dataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Height + 4;
                btnSelDate.Height = dataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Height ;
                btnSelDate.Click += new EventHandler(btnfind_default);
                this.dataGridView.Controls.Add(btnSelDate);
                btnSelDate.Location = new Point(dataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Right - btnSelDate.Width,
                    dataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Y);
            }
        }

        /// <summary>
        /// Titles copied in Excel (one row or one column of cells) go to column B of the rows in turn.
        /// </summary>
        private void btncopyfromexcel_Click(object sender, EventArgs e)
        {
            // TrimEnd drops the newline Excel puts after the last cell. With a tab present, the
            // first line is split on tabs (a copied row); otherwise each line is a title (a copied
            // column). Trim then removes the \r left from \r\n. For example, Name\tQty\r\n gives
            // Name and Qty for rows 0 and 1, and titles past the last row are ignored.
            string text = Clipboard.GetText().TrimEnd('\r', '\n');
            string[] titles = text.IndexOf('\t') >= 0 ? text.Split('\n')[0].Split('\t') : text.Split('\n');
            for (int i = 0; i < titles.Length && i < maindesign.Rows.Count; i++)
            {
                maindesign.Rows[i]["B"] = titles[i].Trim();
            }
        }

        private void btncopyfielddef_Click(object sender, EventArgs e)
        {

        }

        private void btnadvanced_Click(object sender, EventArgs e)
        {
            groupBox2.Visible = true;
        }

        /// <summary>
        /// Compiles the code box as the body of DynamicCouplingcsfun in class Dynamiccouplingcs
        /// into a DLL. On success it stores the code in z_w_formuladef; an empty box just stores an
        /// empty code. A failed compile lists every error in txtResult and stores nothing.
        /// </summary>
        private void btncompile_Click(object sender, EventArgs e)
        {
            // A relative name, resolved against the current directory; for example, tablename
            // mainfield with bill type 12 gives mainfield12.dll.
            String dllpath = tablename + billtype + ".dll";   //生成的dll的主文件名

            // An existing DLL is deleted first; if that fails, for example because it is in use,
            // the method stops with a message.
            if (File.Exists(dllpath))
            {
                try
                {
                    File.Delete(dllpath);
                }
                catch
                {
                    MessageBox.Show("文件" + dllpath + "被其它程序锁定，请先关闭其它程序");
                    return;
                }
            }

            String fullstr = txtcode.Text;
            // An empty box makes sure a z_w_formuladef row exists and clears its code without
            // compiling.
            if (fullstr == "")   //没有代码时只保存空代码
            {
                String sqlin2 = "select * from z_w_formuladef where billtype='" + billtype + "' and tablename='" + tablename + "'";
                DataTable dt1 = db.GetFormuladefTable(sqlin2);
                if (dt1.Rows.Count == 0)   //找不到就是新增 加入z_w_formuladef的一行默认公式
                {
                    DataRow dr1 = dt1.NewRow();
                    dr1["billtype"] = billtype;
                    dr1["tablename"] = tablename;
                    dr1["formula"] = "";
                    dr1["sumrelation"] = "";
                    dt1.Rows.Add(dr1);
                    db.UpdateData(dt1);
                }
                sqlin2 = "update z_w_formuladef set code='" + fullstr + "' where tablename='" + tablename + "' and billtype='" + billtype + "'";
                db.Execute(sqlin2);
                return;
            }

            String sourcecs = "using System; \n using System.Collections.Generic; \n using System.Linq; \n using System.Text; \n using System.Threading.Tasks; \n using Database;  \n using System.Data; \n using System.Windows.Forms; \n   namespace Dynacouplingcs {\n      public class Dynamiccouplingcs:MarshalByRefObject   {  \nstruct Dbinfo { public String folder; public String afolder; public String ip; public String databasename; public String recbill_folder; public String recbill_alias; public String recbill_file; public String tablename; public String tablename1;   }  \n private String ip = \"\";       private String afolder = \"\";        private String folder = \"\";     private String databasename = \"\";    private String report_afolder = \"\";    private String report_ip = \"\";    private String recbill_folder = \"\";   private String recbill_alias = \"\";    private String recbill_file = \"\";     private Database.Database db = null;  private Database.FmYxxHistory fm1 = null;  \n         public void DynamicCouplingcsfun(Database.FmYxxHistory fm,Database.Database db1)   {  \ncode\n} \n }  \n  }";
            sourcecs = sourcecs.Replace("code", fullstr);
            AppDomainSetup MySetup = new AppDomainSetup();
            MySetup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
            AppDomain newAppDomain = AppDomain.CreateDomain("csCOMPLIE", null, MySetup);
            CSharpCodeProvider csc = new CSharpCodeProvider();
            CompilerParameters cp = new CompilerParameters();
            cp.ReferencedAssemblies.Add("System.dll");
            cp.ReferencedAssemblies.Add("System.Windows.Forms.dll");
            cp.ReferencedAssemblies.Add("Database.dll");
            cp.ReferencedAssemblies.Add("System.Core.dll");
            cp.ReferencedAssemblies.Add("System.Data.dll");
            // With GenerateInMemory false and OutputAssembly set, the assembly is written to
            // dllpath.
            cp.GenerateInMemory = false;
            cp.OutputAssembly = dllpath;    //输出的dll文件名


            CompilerResults cr = csc.CompileAssemblyFromSource(cp, sourcecs);
            if (cr.Errors.HasErrors)
            {
                string alls = cr.Errors.Count.ToString() + "个错误:";
                for (int i = 0; i < cr.Errors.Count; i++)
                {
                    // Each error adds its line in the generated source and its text, with no
                    // separator between errors.
                    alls = alls + "第" + cr.Errors[i].Line + "行,错误代码:" + cr.Errors[i].ErrorText;
                }
                this.txtResult.Text = alls;
                MessageBox.Show("编译失败!请检查代码", "警告");
                return;
            }


            //验证语句并写入数据库
            string sqlin1 = "select * from z_w_formuladef where billtype='" + billtype + "' and tablename='" + tablename + "'";
            DataTable dt2 = db.GetFormuladefTable(sqlin1);
            // After a clean compile, the row is created if missing and the code is stored with its
            // quotes doubled by sqlstr.
            if (dt2.Rows.Count == 0)   //找不到就是新增 加入z_w_formuladef的一行默认公式
            {
                DataRow dr1 = dt2.NewRow();
                dr1["billtype"] = billtype;
                dr1["tablename"] = tablename;
                dr1["formula"] = "";
                dr1["sumrelation"] = "";
                dt2.Rows.Add(dr1);
                db.UpdateData(dt2);
            }
            sqlin1 = "update z_w_formuladef set code='" + sqlstr(fullstr) + "' where tablename='" + tablename + "' and billtype='" + billtype + "'";

            db.Execute(sqlin1);
            MessageBox.Show("语法测试无误!");

            AppDomain.Unload(newAppDomain);
        }
    

        private void button1_Click(object sender, EventArgs e)
        {
        }

        private void txtperline_KeyPress(object sender, KeyPressEventArgs e)
        {
         
        }

        /// <summary>
        /// After confirmation, deletes the stored design rows for billtype and tablename straight
        /// away, then rebuilds fieldcount rows in maindesign. In these rows B repeats the code and
        /// C is 90, unlike the empty B and 130 used at load. Rows.Clear removes rows from the table
        /// outright, which is why the database delete is run directly; the new rows exist only in
        /// maindesign until saved.
        /// </summary>
        private void btninit_Click(object sender, EventArgs e)
        {
            MessageBoxButtons messButton = MessageBoxButtons.OKCancel;
            DialogResult dr = MessageBox.Show("确定要初始化吗?", "警告", messButton);
            if (dr != DialogResult.OK)
                return;
            string str = "delete from z_w_billdefine where billtype='" + billtype + "' and tablename='" + tablename + "'";
            db.Execute(str);
            maindesign.Rows.Clear();
            for (int i = 0; i < this.fieldcount; i++)
            {
                DataRow dr1 = maindesign.NewRow();
                string str1 = "";
                if (i < 26)
                {
                    str1 = Convert.ToString(Convert.ToChar(i + 65));
                }
                else
                {
                    // Same two-letter coding as in Fmfielddefine_Load, e.g. i = 26 gives AA.
                    int i1 = i + 1;
                    Int32 i2 = i1 / 26;
                    Int32 i3 = i1 % 26;
                    if (i3 == 0) { i2 -= 1; i3 = 26; }
                    str1 = Convert.ToChar(i2 + 64).ToString() + Convert.ToChar(i3 + 64).ToString();
                }
                dr1["A"] = str1;
                dr1["B"] = str1;
                dr1["C"] = 90;
                dr1["D"] = false;
                dr1["default"] = "";
                dr1["rule"] = "";
                dr1["billtype"] = this.billtype;
                dr1["tablename"] = this.tablename;
                maindesign.Rows.Add(dr1);
            }

        }

        private void txtperline_KeyUp(object sender, KeyEventArgs e)
        {

        }

        private void btnupdateBillindex_Click(object sender, EventArgs e)
        {

        }

        private void txtVarialLen_TextChanged(object sender, EventArgs e)
        {
           
        }

        private void nudVarialLen_ValueChanged(object sender, EventArgs e)
        {
        }


 
        private void cbxAppendDate_CheckedChanged(object sender, EventArgs e)
        {
            this.datachanged = true;
        }

        private void dataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Uses Click rather than CheckedChanged, so only a user click marks the shortcut as
        /// changed, not the value set during load.
        /// </summary>
        private void cbxshortcut_Click(object sender, EventArgs e)
        {
            this.datachanged = true;
        }
        /// <summary>
        /// Opens the formula help document in the doc folder under the application base directory
        /// with its associated program.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(AppDomain.CurrentDomain.BaseDirectory + @"doc\公式使用帮助.docx");

        }

        private void cbxshortcut_CheckedChanged_1(object sender, EventArgs e)
        {
 
        }

        private void txtEnlargeRate_TextChanged(object sender, EventArgs e)
        {
            this.datachanged = true;
        }

        private void txttitle_TextChanged(object sender, EventArgs e)
        {
            this.datachanged = true;
        }

        /// <summary>
        /// Lets through digits and backspace (char 8) only; any other key is marked handled and not
        /// entered.
        /// </summary>
        private void txtEnlargeRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The same filter but also allows a dot, so a decimal rate can be typed.
        /// </summary>
        private void txtEnlargeRate_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
        }

        private void chbNewbillAfterprint_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void chbFromOneEveryday_CheckedChanged(object sender, EventArgs e)
        {
            this.datachanged = true;
        }

        /// <summary>
        /// Opens a blank slot at the current row. The values at indexes 2 to 7 of each later row
        /// move down one, working from the bottom up so each value is copied before it is
        /// overwritten, and the last row's values are dropped. Indexes 0 and 1 stay with their
        /// rows. The current row then gets empty text at 2, 5, 6 and 7 and 60 at 3, while 4 keeps
        /// its old value.
        /// </summary>
        private void toolInsertBlank_Click(object sender, EventArgs e)
        {
            if (this.dataGridView.CurrentRow.DataBoundItem == null) return;
            DataRow dr1 = (dataGridView.CurrentRow.DataBoundItem as DataRowView).Row;
            if (dr1 == null) return;
            int index1 = -1;
            // Finds the current row's position in maindesign by reference.
            for (int i = 0; i < maindesign.Rows.Count; i++)
            {
                if (dr1 == maindesign.Rows[i])
                {
                    index1 = i;
                    break;
                }
            }
            if (index1 == -1) return;
            for (int i = maindesign.Rows.Count - 1; i > index1; i--)
            {
                maindesign.Rows[i][2] = maindesign.Rows[i - 1][2];
                maindesign.Rows[i][3] = maindesign.Rows[i - 1][3];
                maindesign.Rows[i][4] = maindesign.Rows[i - 1][4];
                maindesign.Rows[i][5] = maindesign.Rows[i - 1][5];
                maindesign.Rows[i][6] = maindesign.Rows[i - 1][6];
                maindesign.Rows[i][7] = maindesign.Rows[i - 1][7];
            }
            maindesign.Rows[index1][2] = "";
            maindesign.Rows[index1][3] = 60; maindesign.Rows[index1][5] = ""; maindesign.Rows[index1][6] = "";
            maindesign.Rows[index1][7] = "";

        }

        /// <summary>
        /// Removes the current row's contents by moving indexes 2 to 7 of each later row up one,
        /// from the top down. The row count does not change, and the last row keeps its values, so
        /// afterwards it matches the row above it.
        /// </summary>
        private void toolDeleteRow_Click(object sender, EventArgs e)
        {
            if (this.dataGridView.CurrentRow.DataBoundItem == null) return;
            DataRow dr1 = (dataGridView.CurrentRow.DataBoundItem as DataRowView).Row;
            if (dr1 == null) return;
            int index1 = -1;
            for (int i = 0; i < maindesign.Rows.Count; i++)
            {
                if (dr1 == maindesign.Rows[i])
                {
                    index1 = i;
                    break;
                }
            }
            if (index1 == -1) return;
            for (int i = index1; i < maindesign.Rows.Count - 1; i++)
            {
                maindesign.Rows[i][2] = maindesign.Rows[i + 1][2];
                maindesign.Rows[i][3] = maindesign.Rows[i + 1][3];
                maindesign.Rows[i][4] = maindesign.Rows[i + 1][4];
                maindesign.Rows[i][5] = maindesign.Rows[i + 1][5];
                maindesign.Rows[i][6] = maindesign.Rows[i + 1][6];
                maindesign.Rows[i][7] = maindesign.Rows[i + 1][7];
            }
        }

        /// <summary>
        /// As with the shortcut box, Click handlers mark only user changes; values set during load
        /// do not raise Click.
        /// </summary>
        private void chbAppendAttach_Click(object sender, EventArgs e)
        {
            this.datachanged = true;
        }

        private void chbNewbillAfterprint_Click(object sender, EventArgs e)
        {
            this.datachanged = true;
        }

        private void cbxShowMasterGrid_Click(object sender, EventArgs e)
        {
            this.datachanged = true;
        }
        private void cbxIn_out_Click(object sender, EventArgs e)
        {
            this.datachanged = true;
        }
    }





}
