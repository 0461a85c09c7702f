/*
 * Edits the settings of one bill column, stored as a row of jzconset keyed by billtype and the
 * column letter: its label, default, lookup table, lookup names and noshow flag. The caller fills
 * the public fields (db, boxname, billtype, tablename) and fills dataGridView through opentable,
 * which lists the lookup tables. Load then reads the row and, if a lookup table is set, opens it
 * into dataGridView2 through openDataTable. That text may instead hold "name billtype days", which
 * routes to openDataTableMain and shows submitted or verified master rows. The flags modified,
 * maintablechanged and requireReLoad track edits, and btnselect uses them to write everything back
 * and choose the DialogResult.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace LORNETIA
{
    public partial class FieldSetup : Form
    {
        /// <summary>
        /// Load passes this to ObjectToLetter, so the text from index 3 onward must parse as an
        /// integer.
        /// </summary>
        public string boxname;
        /// <summary>
        /// Rows that list the lookup tables, with tablename and label columns. It is bound to
        /// dataGridView and saved through db.UpdateData.
        /// </summary>
        public DataTable maintable;
        /// <summary>
        /// Rows shown in dataGridView2 through bindingSource2. They come either from the open
        /// lookup table or from master rows.
        /// </summary>
        public DataTable datatable;
        public int in_out;
        public Database db;
        public string keyname = "";
        public string sqlstatement = "";
        public DataRow todatarow;
        /// <summary>
        /// Together with field, this selects the jzconset row that Load reads and btnselect
        /// updates.
        /// </summary>
        public string billtype;
        public string tablename;
        /// <summary>
        /// Name of the lookup table open in dataGridView2. btnfrombill clears it while master rows
        /// are shown.
        /// </summary>
        public string datatablename = "";
        public string datatablenamedesc;
        /// <summary>
        /// Column letter that ObjectToLetter derives from boxname.
        /// </summary>
        private string field;
        public string datafield;
        public string copydef = "";
        public string title = "项目对照表";
        /// <summary>
        /// Set by edits, imports and pastes in dataGridView2. When true, btnsave_Click runs before
        /// another table is opened or the form closes.
        /// </summary>
        private bool modified;
        /// <summary>
        /// Set by almost every edit. btnselect returns DialogResult.OK only when this is true, and
        /// Cancel otherwise.
        /// </summary>
        public bool requireReLoad;
        private int ii;
        /// <summary>
        /// Set by edits in dataGridView. maintable is saved on btnselect only when this is true.
        /// </summary>
        private bool maintablechanged;
        /// <summary>
        /// Set once btnfrombill shows master rows, so that btnselect does not save datatable back.
        /// </summary>
        private bool selectmainbill;
        /// <summary>
        /// Number of F columns read from master: F1 through F65 unless the caller changes it.
        /// </summary>
        public int maintablefield = 65;
        public FieldSetup()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Loads every row of tablename, ordered by its first column. With automatic columns off
        /// and the old columns cleared, only the columns from GetTablelistCols appear.
        /// </summary>
        public void opentable()
        {
            string sqlstatement = "";
            sqlstatement = "select * from " + tablename + " order by 1";
            maintable = db.GetTableNoColumns(sqlstatement);

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();
            dataGridView.DataSource = maintable;
            dataGridView.Columns.AddRange(db.GetTablelistCols());
        }

        /// <summary>
        /// Applies the jzconset rows for billtype tablename + "_edit" to dataGridView by position,
        /// so row i configures column i.
        /// </summary>
        public void setdetaildatagrid()
        {
            string sqlstatement = "select * from jzconset where billtype= '" + tablename + "_edit'";
            DataTable data = db.queryTable(sqlstatement);
            if (data != null)
            {
                int rcount = data.Rows.Count;
                // Extra settings rows are ignored: with 5 rows and 3 columns, only the first 3
                // rows are used.
                if (rcount > dataGridView.ColumnCount)
                {
                    rcount = dataGridView.ColumnCount;
                }
                for (int i = 0; i < rcount; i++)
                {
                    DataRow drow = data.Rows[i];
                    string colname = drow["label"].ToString();
                    // The header and width are set only when width is non-empty. The cast requires
                    // an int, and a width of 0 keeps the current width.
                    if (drow["width"].ToString() != "")
                    {
                        int width = (int)drow["width"];
                        dataGridView.Columns[i].HeaderText = (colname);
                        if (width > 0)
                            dataGridView.Columns[i].Width = width;
                    }
                    // The casts need readonly and noshow to hold booleans.
                    bool vl = (bool)drow["readonly"];
                    dataGridView.Columns[i].ReadOnly = (vl);
                    if ((bool)drow["noshow"] == true)
                        dataGridView.Columns[i].Visible = false;
                    else
                        dataGridView.Columns[i].Visible = true;
                }
            }
        }

        /// <summary>
        /// An empty name opens nothing.
        /// </summary>
        public void openDataTable(string tn)
        {
            string sqlstatement = "";
            if (tn == "")
            {
                return;
            }
            // A space after the first character marks the "name billtype days" text that
            // btnfrombill writes. For "Orders SO 7" the words after the first space are
            // ["SO","7"], which calls openDataTableMain("SO","7"). With any other word count, the
            // first word is used with 30 days.
            int pos = tn.IndexOf(' ');
            if (pos > 0)
            {
                string[] dayss = tn.Substring(pos + 1).Split(new char[] { ' ' });
                if (dayss.Length == 2)
                {
                    openDataTableMain(dayss[0], dayss[1]);
                    return;
                }
                else
                    openDataTableMain(dayss[0], "30");
                return;
            }
            // A plain table name loads the table through GetClientTable, and its column set comes
            // from the table's "Cols" extended property.
            sqlstatement = "select * from " + tn + " order by 1 ";
            datatable = db.GetClientTable(sqlstatement);
            bindingSource2.DataSource = datatable;

            dataGridView2.AutoGenerateColumns = false;
            dataGridView2.Columns.Clear();
            dataGridView2.DataSource = bindingSource2;
            dataGridView2.Columns.AddRange(datatable.ExtendedProperties["Cols"] as System.Windows.Forms.DataGridViewColumn[]);
            // Labels and combo items must be applied after the columns exist, because setdatagrid
            // addresses the columns by index.
            setdatagrid(tn);
            enablebutton(true);
        }

        /// <summary>
        /// Reads master rows of one bill type, limited to submitted or verified rows dated within
        /// the last days days.
        /// </summary>
        public void openDataTableMain(string selectbilltype, string days)
        {
            string sqlstatement = "";
            string columnlist = "";
            // Builds "F1,F2,...,Fn". For maintablefield 3 the list is "F1,F2,F3".
            for (int i = 1; i <= maintablefield; i++)
            {
                if (columnlist != "")
                {
                    columnlist += ",";
                }
                columnlist += "F" + i.ToString();

            }
            // days must be numeric, or Convert.ToInt32 throws. For "30" the cutoff is today minus
            // 30 days, formatted as yyyy-MM-dd.
            int idays = Convert.ToInt32(days);
            DateTime d = DateTime.Now;
            d = d.AddDays(-idays);

            string date = d.ToString("yyyy-MM-dd");
            sqlstatement = "select " + columnlist + " from master where billtype= '" + selectbilltype + "' and date1>='" + date + "' and (submitted>0 or verified=1)";
            datatable = db.GetMainTable(sqlstatement);
            bindingSource2.DataSource = datatable;

            dataGridView2.AutoGenerateColumns = false;
            dataGridView2.Columns.Clear();

            dataGridView2.DataSource = bindingSource2;
            dataGridView2.Columns.AddRange(db.GetMainTableColsVar(maintablefield));
            setdatagridMain(selectbilltype);
            // Import, save, delete, clear-all and field-define are disabled while master rows are
            // shown.
            enablebutton(false);
        }

        /// <summary>
        /// Works like setdetaildatagrid on dataGridView2, using billtype tn without a suffix. It
        /// also rebuilds comboBox1 with "col label" items.
        /// </summary>
        public void setdatagrid(string tn)
        {
            comboBox1.Items.Clear();
            string sqlstatement = "select * from jzconset where billtype= '" + tn + "'";
            DataTable data = db.queryTable(sqlstatement);
            if (data != null)
            {
                int rcount = data.Rows.Count;
                if (rcount > dataGridView2.ColumnCount)
                {
                    rcount = dataGridView2.ColumnCount;
                }
                for (int i = 0; i < rcount; i++)
                {

                    DataRow drow = data.Rows[i];
                    string colname = drow["label"].ToString();
                    if (drow["width"].ToString() != "")
                    {
                        int width = (int)drow["width"];
                        dataGridView2.Columns[i].HeaderText = (colname);
                        // button4 later splits this item at its first space to get the column
                        // code.
                        string ind = (drow["col"].ToString()) + " " + colname;
                        comboBox1.Items.Add(ind);
                        if (width > 0)
                            dataGridView2.Columns[i].Width = width;
                    }
                    bool vl = (bool)drow["readonly"];
                    dataGridView2.Columns[i].ReadOnly = (vl);
                    if ((bool)drow["noshow"] == true)
                        dataGridView2.Columns[i].Visible = false;
                    else
                        dataGridView2.Columns[i].Visible = true;
                }
            }
        }

        /// <summary>
        /// Uses the "_edit" settings of the chosen bill type to set headers, widths and comboBox1
        /// items on the master columns. readonly and noshow are not applied here.
        /// </summary>
        public void setdatagridMain(string tn)
        {
            comboBox1.Items.Clear();
            string sqlstatement = "select * from jzconset where billtype= '" + tn + "_edit'";
            DataTable data = db.queryTable(sqlstatement);
            if (data != null)
            {
                int rcount = data.Rows.Count;
                if (rcount > dataGridView2.ColumnCount)
                {
                    rcount = dataGridView2.ColumnCount;
                }
                for (int i = 0; i < rcount; i++)
                {

                     
                    DataRow drow = data.Rows[i];
                    string colname = drow["label"].ToString();
                    if (drow["width"].ToString() != "")
                    {
                        int width = (int)drow["width"];
                        dataGridView2.Columns[i].HeaderText = (colname);
                        string ind = (drow["col"].ToString()) + " " + colname;
                        comboBox1.Items.Add(ind);
                        if (width > 0)
                            dataGridView2.Columns[i].Width = width;
                    }

                }
            }
        }

        /// <summary>
        /// Turns the number in columnname, starting at index 3, into a column letter after adding
        /// 1. "col0" gives "A" and "col25" gives "Z".
        /// </summary>
        public string ObjectToLetter(string columnname)
        {
            string num = columnname.Substring(3);
            string excelcol = "";
            int dataco = Convert.ToInt32(num) + 1;
            if (dataco <= 26)
            {
                excelcol = Convert.ToString(Convert.ToChar(dataco + 64));
            }
            else//大于26
            {
                // "col27" gives 28, which becomes 1 and 2, so the result is "AB". When the
                // remainder is 0, the result borrows from the quotient: 52 becomes 1 and 26, so
                // the result is "AZ". Only two letters are produced.
                int dd = dataco;
                int shang = dd / 26;//先计算出倍数
                int shengyushu = dd % 26;

                if (shengyushu == 0)
                {
                    shang = shang - 1;
                    shengyushu = 26;
                }
                excelcol = Convert.ToChar(shang + 64) + Convert.ToChar(shengyushu + 64).ToString();
            }
            return excelcol;
        }

        #region

        private void btnSaveDescrip_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// After confirmation, this deletes every row of the open lookup table and reloads it. It
        /// does nothing unless dataGridView has a current row.
        /// </summary>
        private void btndelall_Click(object sender, EventArgs e)
        {
            MessageBoxButtons messButton = MessageBoxButtons.OKCancel;
            if (MessageBox.Show("操作将会删除本表内所有内容,您确定要删除吗?", "操作警告", messButton) != DialogResult.OK)
            {
                return;
            }
            if (dataGridView.CurrentRow == null)
            {
                return;
            }
            string sqlstatement = "delete from " + datatablename;
            db.Execute(sqlstatement);
            openDataTable(datatablename);
        }

        private void textBox2_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Showing or hiding the lookup group follows the checkbox. The warning appears when the
        /// label equals the column letter, but nothing is blocked.
        /// </summary>
        private void cbxInputLookup_Click(object sender, EventArgs e)
        {
            if (cbxInputLookup.Checked == true)
            {
                groupBox1.Visible = true;
                if (txtRemark.Text == txtField.Text)
                {
                    MessageBox.Show("第一列的标题名称不能给查找框,请重设.");
                }
            }
            else
            {
                groupBox1.Visible = false;
            }
            requireReLoad = true;
        }

        /// <summary>
        /// Fills the editors from the first jzconset row (by number) for billtype and field. If a
        /// lookup table is named, it opens that table and selects its row in dataGridView.
        /// </summary>
        private void FieldSetup_Load(object sender, EventArgs e)
        {
            dataGridView.AllowUserToAddRows = false;

            field = ObjectToLetter(boxname);
            txtField.Text = field;

            string sqlstatement = "select * from jzconset where billtype= '" + billtype + "' and col= '" + field + "' order by number";
            DataTable data = db.queryTable(sqlstatement);
            if (data.Rows.Count > 0)
            {
                txtRemark.Text = data.Rows[0]["label"].ToString();
                string cd = data.Rows[0]["def"].ToString();
                // An empty default clears both the selection and the text, so no item stays shown.
                if (cd == "") { cbxDefault.SelectedIndex = -1; cbxDefault.Text ="" ; }
                else
                    cbxDefault.Text = cd;
                txtlookuptable.Text = data.Rows[0]["lookuptable"].ToString();
                textBox1.Text = data.Rows[0]["lookupnames"].ToString();
                // noshow is stored inverted in cbxPopup, and btnselect writes the inverse back.
                bool val = Convert.ToBoolean(data.Rows[0]["noshow"].ToString());
                cbxPopup.Checked = !val;
                if (txtlookuptable.Text != "")
                {
                    datatablename = txtlookuptable.Text;
                    openDataTable(datatablename);
                    groupBox1.Visible = true;
                    cbxInputLookup.Checked = true;

                    // Only a plain table name can match here. A "name billtype days" text selects
                    // no row.
                    for (int i = 0; i < dataGridView.Rows.Count; i++)
                    {
                        if (dataGridView.Rows[i].Cells[0].Value.ToString() == datatablename)
                        {
                            dataGridView.Rows[i].Selected = true;
                            dataGridView.CurrentCell = dataGridView.Rows[i].Cells[0];
                            break;
                        }
                    }
                }
                else
                {
                    groupBox1.Visible = false;
                    cbxInputLookup.Checked = false;
                }
            }
            // Setting the text boxes above fires their TextChanged handlers, so the flags are
            // reset last to mark the form as unchanged.
            requireReLoad = false;
            modified = false;
            maintablechanged = false;
        }

        private void cbxDefault_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Switches dataGridView2 to the lookup table whose name is in the first cell of the
        /// clicked row. Clicking the table that is already open does nothing.
        /// </summary>
        private void dataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewRow dr = dataGridView.CurrentRow;
            if (dr == null)
            {
                return;
            }
            string tn = dr.Cells[0].Value.ToString();
            if (tn == datatablename)
            {
                return;
            }
            // The save must run while datatablename still names the old table, because
            // btnsave_Click reloads datatablename.
            if (modified == true)
            {
                btnsave_Click(null, null);
                modified = false;
            }
            datatablename = tn;
            datatablenamedesc = dr.Cells[1].Value.ToString();
            // Setting this text also sets requireReLoad through txtlookuptable_TextChanged.
            txtlookuptable.Text = tn;
            openDataTable(datatablename);
        }

        private void enablebutton(bool bl)
        {
            btnimport.Enabled = bl;
            btnsave.Enabled = bl;
            btndel.Enabled = bl;
            btndelall.Enabled = bl;
            button1.Enabled = bl;
        }

        /// <summary>
        /// Creates a table with an identity id key, grants access on it to public, and adds its row
        /// to maintable. This happens only when Execute returns zero or more.
        /// </summary>
        private void btnappend_Click(object sender, EventArgs e)
        {
            FmCreateTable create = new FmCreateTable();

            if (create.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string tb = create.txtTablename.Text;
                string rt = create.txtRemark.Text;
                string sqlstatement;
                sqlstatement = "create table " + QuoteIdentifier(tb) + " (  [id] INT IDENTITY (1, 1) NOT NULL PRIMARY KEY ) ";
                if (db.Execute(sqlstatement) >= 0)
                {
                    sqlstatement = "grant select,insert,delete,update on " + QuoteIdentifier(tb) + " to  public";
                    db.Execute(sqlstatement);
                    DataRow dr = maintable.NewRow();
                    dr["tablename"] = tb;
                    dr["label"] = (rt);
                    maintable.Rows.Add(dr);
                    db.UpdateData(maintable);
                }
            }
            create.Close();
        }

        /// <summary>
        /// Brackets the name and doubles any ']'. "a]b" becomes "[a]]b]".
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Removes the table's listing row, saves maintable, then deletes all rows of the table.
        /// The table itself is not dropped.
        /// </summary>
        private void btndelete_Click(object sender, EventArgs e)
        {
            if (dataGridView.CurrentRow == null)
            {
                return;
            }
            DataRowView dr = dataGridView.CurrentRow.DataBoundItem as DataRowView;
            string tb = dr["tablename"].ToString();
            MessageBoxButtons messButton = MessageBoxButtons.OKCancel;
            if (MessageBox.Show("您确定要删除此表及里面的数据吗?", "操作提示", messButton) != DialogResult.OK)
            {
                return;
            }
            dr.Delete();
            db.UpdateData(maintable);
            string sqlstatement = "delete from " + tb;
            db.Execute(sqlstatement);
            datatable.Rows.Clear();
            txtlookuptable.Text = "";
        }

        /// <summary>
        /// EndEdit on the grid and on the binding source moves any cell still being edited into
        /// datatable before UpdateData. The table is then reloaded.
        /// </summary>
        private void btnsave_Click(object sender, EventArgs e)
        {
            dataGridView2.EndEdit();
            bindingSource2.EndEdit();
            db.UpdateData(datatable);
            openDataTable(datatablename);
            modified = false;
        }

        /// <summary>
        /// modified is set only when the import reports at least one row.
        /// </summary>
        private void btnimport_Click(object sender, EventArgs e)
        {
            if (ExcelImport.Fill(datatable, dataGridView2) > 0)
            {
                modified = true;
            }
        }

        private void btntoexcel_Click(object sender, EventArgs e)
        {
            tosave_npoi();
        }
        /// <summary>
        /// Writes dataGridView2 to an .xlsx file chosen by the user, then opens it with the
        /// associated program. The header row holds every column's HeaderText, hidden columns
        /// included.
        /// </summary>
        private void tosave_npoi()
        {
            string savef = "";
            SaveFileDialog sf = new SaveFileDialog();
            sf.Filter = "excel文件(LtrQuery*.xlsx)|LtrQuery*.xlsx";
            if (sf.ShowDialog() != DialogResult.OK)
                return;
            savef = sf.FileName;

            IWorkbook hssfworkbook = new XSSFWorkbook();
            hssfworkbook.CreateSheet("sheet1");

            XSSFSheet hssfsheet = (XSSFSheet)hssfworkbook.GetSheet("sheet1");
            int colcount = dataGridView2.ColumnCount;
            XSSFRow rowhead = (XSSFRow)hssfsheet.CreateRow(0);
            XSSFCell[] cell = new XSSFCell[colcount];
            for (int j = 0; j < colcount; j++)
            {
                cell[j] = (XSSFCell)rowhead.CreateCell(j);
                string str = dataGridView2.Columns[j].HeaderText;
                cell[j].SetCellValue(str);
            }
            for (int i = 0; i < dataGridView2.Rows.Count; i++)
            {
                XSSFRow rowbody = (XSSFRow)hssfsheet.CreateRow(i + 1);
                XSSFCell[] cells = new XSSFCell[colcount];
                for (int j = 0; j < colcount; j++)
                {
                    cells[j] = (XSSFCell)rowbody.CreateCell(j);
                    // Null cells stay empty, and every other value is written as text.
                    if (dataGridView2.Rows[i].Cells[j].Value != null)
                    {
                        string strv = dataGridView2.Rows[i].Cells[j].Value.ToString();
                        cells[j].SetCellValue(strv);
                    }
                }
            }
            // If the write fails, the message is shown and the file is not opened.
            try
            {
                FileStream file = new FileStream(savef, FileMode.Create);
                hssfworkbook.Write(file);
                file.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return;
            }
            System.Diagnostics.Process.Start(savef);
        }

        /// <summary>
        /// This only marks the row deleted in datatable. The change reaches the database on the
        /// next save.
        /// </summary>
        private void btndel_Click(object sender, EventArgs e)
        {
            if (dataGridView2.CurrentRow == null)
            {
                return;
            }
            DataRowView dr = dataGridView2.CurrentRow.DataBoundItem as DataRowView;
            dr.Delete();
        }

        /// <summary>
        /// Builds a condition fragment from the column code before the first space in comboBox1 and
        /// the text before the first '-' in comboBox2. For "B Name" and "C-x" the fragment is "B%'
        /// or lookupnames like '%C", which is appended to textBox1 after a comma.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            if (comboBox1.Text == "" || comboBox2.Text == "")
            {
                MessageBox.Show("必须选择第一个组合项及第二个显示项.");
                return;
            }
            requireReLoad = true;
            string s1 = comboBox1.Text;
            string s2 = comboBox2.Text;
            int pos1 = s1.IndexOf(' ');
            int pos2 = s2.IndexOf('-');
            // Nothing is added unless both separators sit after the first character.
            if (pos1 > 0 && pos2 > 0)
            {
                string pid = s1.Substring(0, pos1);
                string pid1 = s2.Substring(0, pos2);

                string strs = pid + "%' or lookupnames like '%" + pid1;
                string ss = textBox1.Text;
                // A fragment already in the text is not added twice.
                if (ss.Contains(strs)) //如果是多个输入
                {
                    return;
                }
                if (ss != "")
                {
                    ss += ",";
                }
                ss += strs;
                textBox1.Text = ss;
                comboBox1.SelectedIndex = -1;
                comboBox2.SelectedIndex = -1;
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            textBox1.Text = "";
        }

        /// <summary>
        /// Saves the column settings. Quotes in the edited text are doubled, and the lookup fields
        /// are cleared when lookup input is unchecked. The DialogResult is set before Close, so the
        /// caller sees OK only when something changed.
        /// </summary>
        private void btnselect_Click(object sender, EventArgs e)
        {
            string rt = txtRemark.Text;
            string def = cbxDefault.Text;
            bool flag = cbxInputLookup.Checked;
            bool popup = cbxPopup.Checked;
            string lookuptable = txtlookuptable.Text;
            string lname = textBox1.Text;
            if (flag == false) { lookuptable = ""; lname = ""; }
            string nshow = "";
            if (popup == true)
                nshow = "0";
            else
                nshow = "1";

            string sqlstatement = "update jzconset set label='" + rt.Replace("'", "''") + "' " +
            ",def='" + def.Replace("'", "''") + "' " +
            ",lookuptable='" + lookuptable.Replace("'", "''") + "' " +
            ",lookupnames='" + lname.Replace("'", "''") + "' " +
            ",noshow=" + nshow +
            " where billtype= '" + billtype + "' and col= '" + field + "'";
            db.Execute(sqlstatement);
            if (requireReLoad == true)
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
            // Master rows shown through btnfrombill are never written back.
            if (modified == true && selectmainbill == false)
            {
                btnsave_Click(null, null);
            }
            if (maintablechanged == true)
            {
                maintablechanged = false;
                db.UpdateData(maintable);
            }
            Close();
        }

        /// <summary>
        /// Opens the field definition dialog for the open lookup table with 26 fields. On OK, the
        /// new labels are reapplied to dataGridView2.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (txtlookuptable.Text == "")
            {
                MessageBox.Show("请选择对照表再操作");
                return;
            }
            Fmfielddefine fmf = new Fmfielddefine();
            fmf.title = datatablenamedesc + "--字段设置";
            int nnn = 26;
            fmf.fieldcount = nnn;
            fmf.tablename = datatablename;
            fmf.billtype = "";
            fmf.datagrid = dataGridView2;
            fmf.db = db;

            if (fmf.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                fmf.Close();
                setdatagrid(datatablename);
            }
            else
                fmf.Close();
        }

        /// <summary>
        /// Ctrl+V pastes clipboard lines into dataGridView2 from the current cell. Tabs separate
        /// cells and each line fills the next row.
        /// </summary>
        private void dataGridView2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.V)
            {
                String[] strs = Clipboard.GetText().Replace("\r\n", "\n").Split('\n');
                int rowindex, colindex;
                int ss = strs.Length;
                rowindex = dataGridView2.CurrentCell.RowIndex;
                colindex = dataGridView2.CurrentCell.ColumnIndex;
                int tt = 0;
                // When the lines run past RowCount, tt - 1 rows are appended, because the loop
                // starts at 1.
                if (rowindex + ss > dataGridView2.RowCount)
                {
                    tt = rowindex + ss - dataGridView2.RowCount;
                    for (int i = 1; i < tt; i++)
                    {
                        DataRow cc = datatable.NewRow();
                        datatable.Rows.Add(cc);
                    }
                }
                try
                {
                    foreach (String s in strs)
                    {
                        // Pasting stops at the first empty line, such as one after a trailing
                        // newline, or at the last row. Values past the last column are dropped.
                        if (rowindex >= dataGridView2.RowCount || s.Length <= 0) { break; };
                        string[] vals = s.Split('\t');
                        for (int cc = 0; cc < vals.GetLength(0); cc++)
                        {
                            if (colindex + cc >= dataGridView2.ColumnCount) { break; };
                            // Each value is converted to the column's ValueType. A conversion
                            // failure ends the paste with a message, and cells already set keep
                            // their values.
                            dataGridView2[colindex + cc, rowindex].Value =
                            Convert.ChangeType(vals[cc], dataGridView2[colindex + cc, rowindex].ValueType);
                        }
                        rowindex = rowindex + 1;
                    }

                }
                catch (System.Exception e1)
                {
                    MessageBox.Show("在粘贴时出现错误.");
                }
            }
        }

        private void txtlookuptable_TextChanged(object sender, EventArgs e)
        {
            requireReLoad = true;
        }

        private void cbxPopup_Click(object sender, EventArgs e)
        {
            requireReLoad = true;
        }

        private void dataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            modified = true;
            requireReLoad = true;
        }


        private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            maintablechanged = true;
        }

        private void toolpaste_Click(object sender, EventArgs e)
        {
            pasteGridData();
        }

        /// <summary>
        /// Works like the Ctrl+V paste, but splits lines on '\r' and appends tt rows rather than tt
        /// - 1.
        /// </summary>
        private void pasteGridData()
        {
            // The column limit is the count of visible columns, compared against column indexes.
            // With 10 columns and 2 hidden, only indexes below 8 are written, wherever the hidden
            // columns sit.
            int actcol = 0;
            for (int i = 0; i < dataGridView2.Columns.Count; i++)
            {
                if (dataGridView2.Columns[i].Visible)
                    actcol++;
            }
            String[] strs = Clipboard.GetText().Replace("\n", "").Split('\r');
            int rowindex, colindex;
            int ss = strs.Length;
            rowindex = dataGridView2.CurrentCell.RowIndex;
            colindex = dataGridView2.CurrentCell.ColumnIndex;
            int tt = 0;
            if (rowindex + ss > dataGridView2.RowCount)
            {
                tt = rowindex + ss - dataGridView2.RowCount;
                for (int i = 0; i < tt; i++)
                {
                    DataRow cc = datatable.NewRow();
                    datatable.Rows.Add(cc);
                }
            }
            try
            {
                foreach (String s in strs)
                {
                    if (rowindex >= dataGridView2.RowCount || s.Length <= 0) { break; };
                    string[] vals = s.Split('\t');
                    for (int cc = 0; cc < vals.GetLength(0); cc++)
                    {
                        if (colindex + cc >= actcol) { break; };
                        dataGridView2[colindex + cc, rowindex].Value =
                        Convert.ChangeType(vals[cc], dataGridView2[colindex + cc, rowindex].ValueType);
                    }
                    // Each row's edit is committed before moving to the next row.
                    dataGridView2.EndEdit();
                    rowindex = rowindex + 1;
                }

            }
            catch (System.Exception e1)
            {
                MessageBox.Show("在粘贴时出现错误.");
            }
            dataGridView2.EndEdit();
        }

        private void toolcopyselection_Click(object sender, EventArgs e)
        {
            // Sends Ctrl+C to the focused control, so the grid's own copy handles the selection.
            SendKeys.Send("^c");
        }

        private void txtRemark_TextChanged(object sender, EventArgs e)
        {
            requireReLoad = true;
        }

        /// <summary>
        /// Shows recent master rows of another bill type as the lookup source. The "name billtype
        /// days" text written here is what openDataTable parses on a later Load.
        /// </summary>
        private void btnfrombill_Click(object sender, EventArgs e)
        {
            FmSelectOtherBill fmf = new FmSelectOtherBill();
            fmf.sourcebilltype = billtype;
            fmf.db = db;
            if (fmf.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                datatablename = "";
                selectmainbill = true;
                openDataTableMain(fmf.selectbilltype, fmf.days);
                // Clearing modified here means earlier unsaved edits to a lookup table are not
                // saved by btnselect.
                modified = false;
                txtlookuptable.Text = fmf.selectbillname + " "+fmf.selectbilltype +" " + fmf.days;
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        #endregion
    }
}
