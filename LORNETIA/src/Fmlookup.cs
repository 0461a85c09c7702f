/*
 * Looks up saved bills of one bill type. Header and detail field definitions are read from
 * z_w_billdefine. Queries against the view v<billtype> are built from them, limited to the text
 * dates from the two date pickers, and the results are shown in dataGridView with the definitions'
 * descriptions as headers. Field letters (A, B, … AA) map to result columns b1, b2, … b27, and the
 * row order of the header definitions maps to the same b-columns. Results can be searched,
 * totalled, grouped, exported to Excel as-is or through a %%…% placeholder template, edited or
 * pasted into, and saved back with numbers generated from setup02. A chosen row's rowid is handed
 * to the Fmdanju form in fmdanju to open, copy, print or preview it. db and billtype must be set
 * before the form loads, because the load handler queries with both.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System.Diagnostics;
using System.Configuration;

namespace LORNETIA
{
    public partial class Fmlookup : Form
    {
        /// <summary>
        /// Every string field starts empty so that later concatenations into SQL never meet null.
        /// The date strings stay empty until a date picker's ValueChanged handler runs.
        /// </summary>
        public Fmlookup()
        {
            InitializeComponent();
            sqlstatement = "";
            sqlstatementcopy = "";
            billtype = "";
            startdate = "";
            enddate = "";
            lastcondition = "";
        }

        public DataGridView grid;
        public DataGridView griddetail;
        public string sqlstatement;
        public string sqlstatementcopy;
        /// <summary>
        /// The data-access object that every query, update and delete in this form goes through.
        /// </summary>
        public Database db;
        /// <summary>
        /// The table currently shown in the grid. Each search replaces it, and the save handler
        /// writes its changes back and then refills it.
        /// </summary>
        public DataTable maintable;
        /// <summary>
        /// Selects the definition rows in z_w_billdefine, setup01 and setup02, and is appended to
        /// "v" to name the view that is queried.
        /// </summary>
        public string billtype;
        /// <summary>
        /// Header field definitions in definition order. Row i stands for result column b(i+1) in
        /// getMainField, the summing code and the grouping headers.
        /// </summary>
        DataTable maindesign = null;
        /// <summary>
        /// Detail field definitions. Their columns are selected by their own colname, not by a
        /// b-number.
        /// </summary>
        DataTable detaildesign = null;
        /// <summary>
        /// Range bounds as yyyy-MM-dd text. They are pasted as literals into billdate&gt;= and
        /// billdate&lt;= conditions, which makes both ends inclusive.
        /// </summary>
        string startdate, enddate;
        /// <summary>
        /// The bill window that receives a chosen rowid for loading, copying, printing or
        /// previewing.
        /// </summary>
        public Fmdanju fmdanju;
        /// <summary>
        /// Presets the range from thirty days back to tomorrow, so that with the inclusive text
        /// bound the bills dated today are still inside the range.
        /// </summary>
        public void initdate()
        {
            dtp1.Value = System.DateTime.Now.AddDays(-30);
            dtp2.Value = System.DateTime.Now.AddDays(1);
        }

        /// <summary>
        /// The SQL of the last summing search. Save reruns it to refresh the grid. When it is
        /// empty, as after initgrid, save instead reloads only the rows stamped by that save.
        /// </summary>
        string lastcondition;

        /// <summary>
        /// Rebuilds the three field list boxes from the header definitions and fills headerdefault.
        /// It then preselects the sum fields stored in setup01. A row counts as a field only when
        /// its description is non-empty and differs from its letter, and every query builder here
        /// uses the same test.
        /// </summary>
        private void Fmlookup_Load(object sender, EventArgs e)
        {
            // Paste, save and delete stay off until a summing search or initgrid turns them on.
            toolPasteGridData.Enabled = false;
            toolmenusavedata.Enabled = false;
            toolmenudelete.Enabled = false;
            sqlstatement = "";
            sqlstatementcopy = "";
            int i = 0;
            lbxgroup.Items.Clear();
            lbxnumberfield.Items.Clear();
            lbxAllfield.Items.Clear();
            // The header fields are the rows the bill window's field editor (Fmfielddefine, "mainfield") writes.
            string sql = "select A as colname, B as colnamedesc, D as isnumber, C as colwidth from z_w_billdefine where billtype=@billtype and tablename='mainfield' order by id";
            maindesign = db.queryTable(sql, "@billtype", billtype);
            if (maindesign != null)
            {
                // One entry per definition row, so index j lines up with column b(j+1) when save
                // looks for numbering templates.
                headerdefault = new string[maindesign.Rows.Count];
                for (i = 0; i < maindesign.Rows.Count; i++)
                {
                    DataRow dr = maindesign.Rows[i];
                    string colname = dr["colname"].ToString();
                    string colnamedesc = dr["colnamedesc"].ToString();
                    headerdefault[i] = dr["colnamedesc"].ToString();
                    // Only described fields are offered for grouping and condition search. This
                    // keeps the lists in step with the columns that getMainField selects.
                    if (colnamedesc != colname && colnamedesc != "")
                    {
                        lbxgroup.Items.Add(colname + "-" + colnamedesc);
                        lbxAllfield.Items.Add(colname + "-" + colnamedesc);
                    }

                    // Numeric fields are listed whether or not they are described, so this list
                    // can hold fields that are missing from the other two.
                    if (Convert.ToBoolean(dr["isnumber"]) == true)
                    {
                        lbxnumberfield.Items.Add(colname + "-" + colnamedesc);
                    }
                }
            }

            // The detail fields likewise ("detailfields"); the view names each detail column by its letter.
            sql = "select A as colname, B as colnamedesc, D as isnumber from z_w_billdefine where billtype=@billtype and tablename='detailfields' order by id";
            detaildesign = db.queryTable(sql, "@billtype", billtype);
            for (i = 0; i < detaildesign.Rows.Count; i++)
            {
                DataRow dr = detaildesign.Rows[i];
                string colname = dr["colname"].ToString();
                string colnamedesc = dr["colnamedesc"].ToString();
            }

            //相关默认定义
            sql = "select level1,level2,numberfield,fliter from setup01 where billtype='" + billtype + "' ";
            // Defaults are applied only when exactly one setup01 row exists for the bill type.
            // Zero or several rows leave the list unselected.
            DataTable tb = db.queryTable(sql);
            if (tb != null && tb.Rows.Count == 1)
            {
                string level1 = tb.Rows[0]["level1"].ToString();
                string numberfield = tb.Rows[0]["numberfield"].ToString();
                string fliter = tb.Rows[0]["fliter"].ToString();
                // An item is preselected when its letter occurs anywhere in the stored text. For
                // example, a stored value "C,AB" selects the items lettered C, A, B and AB.
                if (numberfield != "")
                {
                    for (int j = 0; j < lbxnumberfield.Items.Count; j++)
                    {
                        string aa = lbxnumberfield.Items[j].ToString();
                        // The field letter is the text before the first '-' in the
                        // "letter-description" item.
                        aa = aa.Substring(0, aa.IndexOf('-'));
                        if (numberfield.IndexOf(aa) >= 0)
                        {
                            lbxnumberfield.SelectedItems.Add(lbxnumberfield.Items[j]);
                        }
                    }
                }
            }
            
        }

        private void btnBycondition_Click(object sender, EventArgs e)
        {
        }

        private void btnquery_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Joins b&lt;n&gt; for each described header row, where n is its 1-based row position. For
        /// example, rows 1 and 3 described give "b1,b3". When nothing is described, it warns the
        /// user and returns "*".
        /// </summary>
        string getMainField()
        {
            string fieldname = "";
            int num = maindesign.Rows.Count;
            for (int i = 0; i < num; i++)
            {
                DataRow dr = maindesign.Rows[i];
                string colname = dr["colname"].ToString();
                string colnamedesc = dr["colnamedesc"].ToString();
                if (colnamedesc != colname && colnamedesc != "")
                {
                    if (fieldname != "")
                    {
                        fieldname += ",";
                    }
                    fieldname = fieldname + "b" + (i + 1).ToString();

                }
            }
            if (fieldname == "")
            {
                fieldname = "*";
                MessageBox.Show("没有定义查询字段");
            }
            return fieldname;
        }

        /// <summary>
        /// Joins the detail fields by their own colname, each with a leading space; for example,
        /// columns C and E give " C, E". The same described-row test applies, and it falls back to
        /// "*" with a warning.
        /// </summary>
        string getDetailField()
        {
            string fieldname = "";
            int num = detaildesign.Rows.Count;
            for (int i = 0; i < num; i++)
            {
                DataRow dr = detaildesign.Rows[i];
                string colname = dr["colname"].ToString();
                string colnamedesc = dr["colnamedesc"].ToString();
                if (colnamedesc != colname && colnamedesc != "")
                {
                    if (fieldname != "")
                    {
                        fieldname += ",";
                    }
                    fieldname = fieldname + " " + colname;
                }
            }
            if (fieldname == "")
            {
                fieldname = "*";
                MessageBox.Show("没有定义查询字段");
            }
            return fieldname;
        }

        /// <summary>
        /// Header-plus-detail search. It selects header columns, then detail columns, then rowid,
        /// in the date range and ordered by id, and labels the columns by position.
        /// </summary>
        private void btnquerybydate_Click(object sender, EventArgs e)
        {
            toolmenusavedata.Enabled = false;
            string fieldname = getMainField();
            string detailfieldname = getDetailField();
            // Doubling single quotes keeps the typed word inside the quoted LIKE literal.
            string txtword = txtWord.Text.Trim().Replace("'", "''");
            string keywordcondition = "";
            string keywordcondition1 = "";
            if (txtword != "")
            {
                // The header keyword is matched against the fixed columns b1 to b8, whatever the
                // definitions say.
                keywordcondition = "and (b1 like '%" + txtword + "%' or b2 like '%" + txtword + "%' or b3 like '%" + txtword + "%'"
                     +" or b4 like '%" + txtword + "%' or b5 like '%" + txtword + "%' or b6 like '%" + txtword + "%' "
                     +" or b7 like '%" + txtword + "%' or b8 like '%" + txtword + "%' " + ") ";
            }
            string detailword = txtdetailword.Text.Trim().Replace("'", "''");
            if (detailword != "")
            {
                // The detail keyword is matched against the fixed columns colname1 to colname8.
                keywordcondition1 = "and ( colname1 like '%" + detailword + "%' or colname2 like '%" + detailword + "%' or colname3 like '%" + detailword + "%'"
                    + " or colname4 like '%" + detailword + "%' or colname5 like '%" + detailword + "%' or colname6 like '%" + detailword + "%' "
                    + " or colname7 like '%" + detailword + "%' or colname8 like '%" + detailword + "%') ";
            }
            
            string sqlstr = "select " + fieldname + "," + detailfieldname + ",rowid from v" + billtype +
                " where billdate>='" + startdate + "' and billdate<='" + enddate + "' " + keywordcondition + keywordcondition1 + " order by id";


                maintable = db.queryTable(sqlstr);
                // Clearing the columns first lets the grid regenerate them from the new table
                // instead of keeping the previous layout.
                dataGridView.Columns.Clear();
                dataGridView.DataSource = maintable;
                //设定grid默认值
                int colnumber = 0;
                // Headers are assigned by position. The n-th described header row labels grid
                // column n because getMainField emitted the columns in that order. The colnumber
                // bound stops the loop when fewer columns came back, as with the "*" fallback.
                for (int i = 0; i < maindesign.Rows.Count; i++)
                {
                    DataRow dr = maindesign.Rows[i];
                    string colname = dr["colname"].ToString();
                    string colnamedesc = dr["colnamedesc"].ToString();
                    if (colnamedesc != colname && colnamedesc != "" && colnumber<dataGridView.ColumnCount)
                    {
                        dataGridView.Columns[colnumber].HeaderText = colnamedesc;
                        colnumber++;
                    }
                }
                //仅在明细中有的话，就在此加入.

                for (int i = 0; i < detaildesign.Rows.Count; i++)
                {
                    // Labelling continues at the column after the last header column, matching the
                    // detail columns' place in the select list.
                    DataRow dr = detaildesign.Rows[i];
                    string colname = dr["colname"].ToString();
                    string colnamedesc = dr["colnamedesc"].ToString();
                    if (colnamedesc != colname && colnamedesc != "" && colnumber < dataGridView.ColumnCount)
                    {
                        dataGridView.Columns[colnumber].HeaderText = colnamedesc;
                        colnumber++;
                    }
                }
            // The last column is rowid, which is kept for opening the bill but hidden.
            dataGridView.Columns[dataGridView.Columns.Count - 1].Visible = false;
            btnmodify.Enabled = true;
        }

        /// <summary>
        /// Header-only search by date and optional keyword. It appends a totals row for the numeric
        /// fields and leaves the result editable and deletable through bindingSource1.
        /// </summary>
        private void btnsum_Click(object sender, EventArgs e)
        {
            toolPasteGridData.Enabled = false;  //汇总的不允许编辑保存
            toolmenusavedata.Enabled = true;
            toolmenudelete.Enabled = true;

            string fieldname = getMainField()+",rowid";
            
            ////进行数字类型的求和计算
            int countnum = 0;
            string countcol = "";
            // Builds the list of columns to total. For example, if rows 4 and 6 are numeric and
            // described, countcol becomes "b4,b6" and countnum is 2.
            for (int i = 0; i < maindesign.Rows.Count; i++)
            {
                // The sums go to the result columns, which getMainField names b<n> for the described rows.
                string desc = maindesign.Rows[i]["colnamedesc"].ToString();
                if (Convert.ToBoolean(maindesign.Rows[i]["isnumber"]) == true && desc != "" && desc != maindesign.Rows[i]["colname"].ToString())
                {
                    countnum++;
                    if (countcol != "")
                    {
                        countcol += ",";
                    }
                    countcol += "b" + (i + 1);
                }
            }
            // With no numeric fields, the split yields one empty entry. countnum is then 0, so
            // that entry is never read.
            string[] colarray = countcol.Split(',');

            string txtword = txtWord.Text.Trim().Replace("'", "''");
            string sqlstr = "select " + fieldname + " from v" + billtype +
                 " where billdate>='" + startdate + "' and billdate<='" + enddate + "'";
            if (txtword != "")
            {
                sqlstr = "select " + fieldname + " from v" + billtype +
                    " where billdate>='" + startdate + "' and billdate<='" + enddate + "' " +
                     "and (b1 like '%" + txtword + "%' or b2 like '%" + txtword + "%' " + "or b3 like '%" + txtword + "%' " + "or b4 like '%" + txtword + "%' " + "or b5 like '%" + txtword + "%' " +
                   " or b6  like '%" + txtword + "%' or b7  like '%" + txtword + "%' or b8  like '%" + txtword + "%'" + ") ";
            }
            // Kept so that save can reload exactly this result after writing.
            lastcondition = sqlstr;
            dataGridView.Columns.Clear();

            // Binding through bindingSource1 lets grid edits and deletes land in maintable, which
            // save writes with UpdateData.
            maintable = db.GetMainTable(sqlstr);
            bindingSource1.DataSource = maintable;
            dataGridView.DataSource = bindingSource1;

            double[] sumnum = new double[countnum];
            for (int j = 0; j < countnum; j++)
            {
                sumnum[j] = 0;
            }
            // Values that fail to convert, such as empty cells, are skipped by the empty catch.
            // For example, "3", "" and "4.5" total 7.5.
            for (int i = 0; i < maintable.Rows.Count; i++)
            {
                DataRow dr = maintable.Rows[i];
                for (int j = 0; j < countnum; j++)
                {
                    string col = colarray[j];
                    string value = dr[col].ToString();
                    try
                    {
                        double i_v = Convert.ToDouble(value);
                        sumnum[j] = (sumnum[j] + i_v);
                    }
                    catch
                    {

                    }
                }
            }
            // The totals row is a new row in maintable, filled only in the summed columns. It is
            // added last so it shows at the bottom, and its rowid stays empty.
            DataRow sumrow = maintable.NewRow();
            for (int i = 0; i < countnum; i++)
            {
                string col = colarray[i];
                sumrow[col] = sumnum[i];
            }
            maintable.Rows.Add(sumrow);

            //设定grid默认值
            int num = maindesign.Rows.Count;
            // Limits the loop to the smaller of the definition count and the grid's column count.
            int gridcolcount = dataGridView.ColumnCount;
            int min = num;
            if (num > gridcolcount)
            {
                min = gridcolcount;
            }
            for (int i = 0; i < min; i++)
            {
                DataRow dr = maindesign.Rows[i];
                string colname1char = dr["colname"].ToString();
                string colnamedesc = dr["colnamedesc"].ToString();
                // The letter is converted to its b-name so the grid column can be found by name,
                // for example C becomes b3.
                string colnamechanged = columnnameconvert(colname1char);
                if (colnamedesc != colname1char && colnamedesc != "")
                {
                    dataGridView.Columns[colnamechanged].HeaderText = colnamedesc;
                }
            }
                // rowid is hidden, and b9, the column that save stamps with the save date, gets a
                // fixed header.
                dataGridView.Columns["rowid"].Visible = false;
                dataGridView.Columns["b9"].HeaderText = "修改时间";

            btnmodify.Enabled = true;
            btncopynewbill.Enabled = true;

            btnPrint.Enabled = true;
            btnPreview.Enabled = true;
        }

        private void btnexport_Click(object sender, EventArgs e)
        {
            tosave_npoi();
        }

        /// <summary>
        /// Writes the grid to a new .xlsx file the user picks. The first row holds the column
        /// headers and each later row one grid row as text. The file is then opened with its
        /// associated program.
        /// </summary>
        void tosave_npoi()
        {
            string filename = "";
            SaveFileDialog file1 = new SaveFileDialog();
            file1.Filter = "Excel文件(*.xlsx)|*.xlsx|所有文件(*.*)|*.*";
            if (file1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            filename = file1.FileName;
            IWorkbook workbook = new XSSFWorkbook();
            workbook.CreateSheet("Sheet1");
            XSSFSheet sheet = (XSSFSheet)workbook.GetSheet("Sheet1");

            // Leaves out the last column, which is rowid in every layout that has a rowid column.
            int columns = dataGridView.ColumnCount - 1;

            XSSFRow headerpRow = (XSSFRow)sheet.CreateRow(0);
            XSSFCell[] cell = new XSSFCell[columns];
            for (int i = 0; i < columns; i++)
            {
                cell[i] = (XSSFCell)headerpRow.CreateCell(i);
                string fieldname = dataGridView.Columns[i].HeaderText;
                cell[i].SetCellValue(fieldname);
            }

            // Cells whose value is null are created but left empty.
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                XSSFRow Row = (XSSFRow)sheet.CreateRow(i + 1);
                XSSFCell[] cell1 = new XSSFCell[columns];
                for (int j = 0; j < columns; j++)
                {
                    cell1[j] = (XSSFCell)Row.CreateCell(j);
                    if (dataGridView.Rows[i].Cells[j].Value != null)
                    {
                        string cellvalue = dataGridView.Rows[i].Cells[j].Value.ToString();
                        cell1[j].SetCellValue(cellvalue);
                    }
                }
            }
            try
            {
                // FileMode.Create overwrites an existing file. A write error is shown to the user
                // and the file is not opened.
                FileStream fs = new FileStream(filename,FileMode.Create);
                workbook.Write(fs);
                fs.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            Process.Start(filename);
        }

        string getgroupbyfield()
        {
            return "";
        }

        /// <summary>
        /// Converts each selected numeric item's letter to its b-name. For example, items lettered
        /// C and AA give "b3,b27". If nothing is selected it warns and returns "", which stops the
        /// grouping query.
        /// </summary>
        string getnumberfield()
        {
            if (lbxnumberfield.SelectedItems.Count == 0)
            {
                MessageBox.Show("没有选中合计字段");
                return "";
            }
            string numberfield = "";
            for (int i = 0; i < lbxnumberfield.SelectedItems.Count; i++)
            {
                string line = lbxnumberfield.SelectedItems[i].ToString();
                if (numberfield != "")
                {
                    numberfield += ",";
                }
                numberfield += columnnameconvert(line.Substring(0, line.IndexOf('-')));
            }
            return numberfield;
        }

        /// <summary>
        /// Returns the selected grouping fields as b-names, leaving out any that are also being
        /// summed so that no column is both grouped and summed. For example, groups b1 and b3 with
        /// sums b3 give "b1". With no selection it warns and returns "".
        /// </summary>
        string getgroupbyfield2(string numberfield)
        {
            string groupbyfield = "";
            if (lbxgroup.SelectedItems.Count == 0)
            {
                MessageBox.Show("没有设置汇总字段");
                return "";
            }
            for (int i = 0; i < lbxgroup.SelectedItems.Count; i++)
            {
                string line = lbxgroup.SelectedItems[i].ToString();
                line = line.Substring(0, line.IndexOf('-'));
                line = columnnameconvert(line);
                string[] numberfield_str = numberfield.Split(',');
                bool isin = false;
                for (int j = 0; j < numberfield_str.Length; j++)
                {
                    if (line == numberfield_str[j])
                    {
                        isin = true; break;
                    }
                }
                if (isin == false)
                {
                    if (groupbyfield != "")
                    {
                        groupbyfield += ",";
                    }
                    groupbyfield += line;
                }
            }
            return groupbyfield;
        }

        private void btnstock_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Enter starts a forward text search from row ii, selecting the first cell whose text
        /// contains the typed value. It continues after that hit on the next Enter. When no further
        /// match is found, ii is reset to 0 so the next search restarts from the top.
        /// </summary>
        private void txtkeyword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
            {
                return;
            }
            if (txtkeyword.Text == "")
            {
                return;
            }
            if (dataGridView.Rows.Count == 0)
            {
                MessageBox.Show("没有搜索到表体记录，无法搜索");
                return;
            }
            // Clearing the current cell lets the selection move even when the match is in the row
            // already current.
            dataGridView.CurrentCell = null;
            string keyvalue = txtkeyword.Text;
            for (int i = ii; i < dataGridView.Rows.Count; i++)
            {
                for (int j = 0; j < dataGridView.Columns.Count; j++)
                {
                    if (dataGridView.Rows[i].Cells[j].Value != null &&
                        dataGridView.Rows[i].Cells[j].Value.ToString().Contains(keyvalue))
                    {
                        dataGridView.Rows[i].Selected = true;
                        dataGridView.CurrentCell = dataGridView.Rows[i].Cells[j];
                        ii = i + 1;
                        return;

                    }
                }
            }
            ii = 0;

        }

        /// <summary>
        /// The row index where the next incremental search starts.
        /// </summary>
        int ii = 0;
        private void btnsave_Click(object sender, EventArgs e)
        {
            
        }

        private void txtkeyword_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Turns a spreadsheet-style letter into a b-name: one letter gives its position, so A is
        /// b1 and Z is b26. Two letters give first*26+second, so AA is 1*26+1=27 (b27) and AB is
        /// b28. Any other length returns "". Only uppercase letters land in the 1-26 range per
        /// position.
        /// </summary>
        public string columnnameconvert(string sourcename)
        {
            string destname = "";
            if (sourcename.Length == 1)
            {
                int fn = sourcename[0] - 65 + 1;
                destname = "b" + fn.ToString();
            }
            else if (sourcename.Length == 2)
            {
                char fn1 = sourcename[0];
                char fn2 = sourcename[1];
                int fn1i = fn1 - 65 + 1;
                int fn2i = fn2 - 65 + 1;
                int fn = fn1i * 26 + fn2i;
                destname = "b" + fn.ToString();
            }
            return destname;
        }

        /// <summary>
        /// Grouped totals over the date range: the selected grouping fields are grouped and the
        /// selected numeric fields are summed. If either selection is empty it returns after the
        /// helper's warning.
        /// </summary>
        private void btnquerygroup_Click(object sender, EventArgs e)
        {
            string numberfield = getnumberfield();
            if (numberfield == "")
            {
                return;
            }
            string groupbyfield = getgroupbyfield2(numberfield);
            if (groupbyfield == "")
            {
                return;
            }
            string[] numberfield_str = numberfield.Split(',');
            string numberfieldsql = "";
            for (int i = 0; i < numberfield_str.Length; i++)
            {
                if (numberfieldsql != "")
                {
                    numberfieldsql += ",";
                }
                // Each sum is aliased to its own column name, for example "sum(b3) b3", so the
                // result keeps b-names for labelling.
                numberfieldsql = numberfieldsql + "sum(" + numberfield_str[i] + ") " + numberfield_str[i];
            }
            string sqlstr = "select " + groupbyfield + "," + numberfieldsql + " from v" + billtype 
                + " where billdate>='"+startdate+"' and billdate<='"+enddate+"' group by " + groupbyfield;
            maintable = db.queryTable(sqlstr);
            dataGridView.Columns.Clear();
            dataGridView.DataSource = maintable;
            // The result columns come back in select order, grouping fields then sums, so position
            // i pairs with name i.
            string[] groupbyfield_str = (groupbyfield + "," + numberfield).Split(',');
            for (int i = 0; i < groupbyfield_str.Length; i++)
            {
                // The b-number minus one indexes maindesign. For example, b27 reads row 26. This
                // holds only while the definition rows are in letter order.
                int m = Convert.ToInt32(groupbyfield_str[i].Substring(1)) - 1;
                dataGridView.Columns[i].HeaderText = maindesign.Rows[m]["colnamedesc"].ToString();
                dataGridView.Columns[i].Width = Convert.ToInt32(maindesign.Rows[m]["colwidth"]);
            }
            // Grouped rows carry no rowid, so opening a bill is switched off.
            btnmodify.Enabled = false;
        }

        private void btnsaveselectfield_Click(object sender, EventArgs e)
        {
            
        }

        private void dataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        

        private void dtp1_ValueChanged(object sender, EventArgs e)
        {
            // The yyyy-MM-dd text sorts the same as the date, which the billdate text comparisons
            // rely on.
            startdate = dtp1.Value.ToString("yyyy-MM-dd");
        }

        private void dtp2_ValueChanged(object sender, EventArgs e)
        {
            enddate = dtp2.Value.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Opens the current row's bill in fmdanju and closes this window. The totals row has an
        /// empty rowid, so nothing happens on it.
        /// </summary>
        private void btnmodify_Click(object sender, EventArgs e)
        {
            string skey = dataGridView.CurrentRow.Cells["rowid"].Value.ToString();
            if (skey != "")
            {
                fmdanju.LoadDataById(skey);
                this.Close();
            }
        }

        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a cell does the same as the modify button.
            btnmodify_Click(null, null);
        }

        private void btncopynewbill_Click(object sender, EventArgs e)
        {
            // Like modify, but asks fmdanju to start a copy of the bill instead of loading it.
            string skey = dataGridView.CurrentRow.Cells["rowid"].Value.ToString();
            if (skey != "")
            {
                fmdanju.copyDataById(skey);
                this.Close();
            }
        }

        private void txtWord_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the keyword box only moves focus to the sum button; the search still needs
            // that button.
            if (e.KeyChar == 13)
            {
                btnsum.Focus(); 
            }
        }

        /// <summary>
        /// Deletes the current bill at once: its billteaching row by rowid, then its
        /// billteachingdetail rows by pid. After that it removes the row from the bound table. A
        /// row with an empty rowid, such as an unsaved or totals row, is only removed from the
        /// table.
        /// </summary>
        private void btndelete_Click(object sender, EventArgs e)
        {
            MessageBoxButtons messButton = MessageBoxButtons.OKCancel;
            if (MessageBox.Show("确定要删除选中的单据吗?", "删除", messButton) != DialogResult.OK)
            {
                return;
            }
            DataGridViewRow dr = dataGridView.CurrentRow;
            if (dr == null)
            {
                return;
            }
            string rowid = dr.Cells["rowid"].Value.ToString();
            if (rowid != "")
            {
                string sqlstatement = "delete [billteaching] where rowid="+rowid;
                db.Execute(sqlstatement);
                sqlstatement = "delete [billteachingdetail] where pid=" + rowid;
                db.Execute(sqlstatement);
                (dataGridView.CurrentRow.DataBoundItem as DataRowView).Delete();
            }
            else
            {
                (dataGridView.CurrentRow.DataBoundItem as DataRowView).Delete();
            }
        }

        /// <summary>
        /// Stores the chosen "letter-description" item in the label. Both condition searches later
        /// read the letter from that label.
        /// </summary>
        private void lbxAllfield_Click(object sender, EventArgs e)
        {
            string sqlstr = lbxAllfield.SelectedItem.ToString();
            lblSelectedField.Text = sqlstr;
            btnByCondition.Enabled = true;
            btnByConditiondetail.Enabled = true;
            btnByCondition.Text = "按"+sqlstr + "检索";
            btnByConditiondetail.Text = "按" + sqlstr + "检索";
        }

        /// <summary>
        /// Header-only search on the field picked in lbxAllfield, matching its column with LIKE on
        /// the typed text. It totals and labels the result the same way btnsum does.
        /// </summary>
        private void btnByCondition_Click_1(object sender, EventArgs e)
        {
            toolPasteGridData.Enabled = false;  //汇总的不允许编辑保存
            toolmenusavedata.Enabled = true;
            toolmenudelete.Enabled = true;

            string curCondition = lblSelectedField.Text;
            int index = curCondition.IndexOf('-');
            string curFieldName = curCondition.Substring(0, index);
            // The text before the first '-' in the label is the field letter, turned into its
            // b-name for the condition.
            string b_fieldname = columnnameconvert(curFieldName);
            string fieldname = getMainField() + ",rowid";

            ////进行数字类型的求和计算
            int countnum = 0;
            string countcol = "";
            for (int i = 0; i < maindesign.Rows.Count; i++)
            {
                // The sums go to the result columns, which getMainField names b<n> for the described rows.
                string desc = maindesign.Rows[i]["colnamedesc"].ToString();
                if (Convert.ToBoolean(maindesign.Rows[i]["isnumber"]) == true && desc != "" && desc != maindesign.Rows[i]["colname"].ToString())
                {
                    countnum++;
                    if (countcol != "")
                    {
                        countcol += ",";
                    }
                    countcol += "b" + (i + 1);
                }
            }
            string[] colarray = countcol.Split(',');

            string sqlstr = "select " + fieldname + " from v" + billtype +
                 " where billdate>='" + startdate + "' and billdate<='" + enddate + "' and " + b_fieldname + " like "
                 +"'%" +txtBycondition.Text.Replace("'", "''") +"%'";
            // With the checkbox on, either box's text may match (OR). For example, "A1" and "A9"
            // give b2 like '%A1%' or b2 like '%A9%' when the chosen field is B. If both boxes are
            // empty, the single-field query above, with '%%', stays.
            if (chbbyfromto.Checked)
            {
                string filter = "";
                if (txtBycondition.Text != "")
                {
                    filter = b_fieldname + " like '%" + txtBycondition.Text.Replace("'", "''") + "%'";
                }
                if (txtBillcodeTo.Text != "")
                {
                    if (filter != "")
                    {
                        filter += " or ";
                    }
                    filter = filter + b_fieldname + " like " + "'%" + txtBillcodeTo.Text.Replace("'", "''") + "%'";
                }

                if (filter != "")
                {
                    sqlstr = "select " + fieldname + " from v" + billtype +
                " where billdate>='" + startdate + "' and billdate<='" + enddate + "' and (" + filter + ")";
                }

            }
            
            // As in btnsum, the query is kept for save's refresh, and the result is bound through
            // bindingSource1 so it stays editable.
            lastcondition = sqlstr;
            dataGridView.Columns.Clear();
            maintable = db.GetMainTable(sqlstr);
            bindingSource1.DataSource = maintable;
            dataGridView.DataSource = bindingSource1;

            // Same totalling as in btnsum, over the columns collected in colarray.
            double[] sumnum = new double[countnum];
            for (int j = 0; j < countnum; j++)
            {
                sumnum[j] = 0;
            }
            for (int i = 0; i < maintable.Rows.Count; i++)
            {
                DataRow dr = maintable.Rows[i];
                for (int j = 0; j < countnum; j++)
                {
                    string col = colarray[j];
                    string value = dr[col].ToString();
                    try
                    {
                        double i_v = Convert.ToDouble(value);
                        sumnum[j] = (sumnum[j] + i_v);
                    }
                    catch
                    {

                    }
                }
            }
            // The totals row again goes last with only the summed columns set.
            DataRow sumrow = maintable.NewRow();
            for (int i = 0; i < countnum; i++)
            {
                string col = colarray[i];
                sumrow[col] = sumnum[i];
            }
            maintable.Rows.Add(sumrow);

            //设定grid默认值
            int num = maindesign.Rows.Count;
            int gridcolcount = dataGridView.ColumnCount;
            int min = num;
            if (num > gridcolcount)
            {
                min = gridcolcount;
            }
            // Headers are found by b-name, as in btnsum.
            for (int i = 0; i < min; i++)
            {
                DataRow dr = maindesign.Rows[i];
                string colname1char = dr["colname"].ToString();
                string colnamedesc = dr["colnamedesc"].ToString();
                string colnamechanged = columnnameconvert(colname1char);
                if (colnamedesc != colname1char && colnamedesc != "")
                {
                    dataGridView.Columns[colnamechanged].HeaderText = colnamedesc;
                }
            }
            dataGridView.Columns["rowid"].Visible = false;
            dataGridView.Columns["b9"].HeaderText = "修改时间";

            btnmodify.Enabled = true;
            btncopynewbill.Enabled = true;

            btnPrint.Enabled = true;
            btnPreview.Enabled = true;
        }

        void reopen(string billcode)
        {
            int usecolcount=0;
            for (int i = 0; i < dataGridView.Columns.Count; i++)
            {
                if (dataGridView.Columns[i].Visible == true)
                {
                    usecolcount++;
                }
            }
            maintable.Rows.Clear();
            string sqlstr = "select * from v" + billtype + " where b2='" + billcode + "' and billtype='" + billtype + "'";
            db.FillTable(maintable,sqlstr);
            for (int i = 0; i < dataGridView.ColumnCount; i++)
            {
                if (i >= usecolcount)
                {
                    dataGridView.Columns[i].Visible = false;
                }
            }
        }

        /// <summary>
        /// Header-plus-detail version of the condition search. It selects header, detail and rowid
        /// columns with the chosen field's LIKE filter and labels the columns by position. Print
        /// and preview are switched off for this layout.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string curCondition = lblSelectedField.Text;
            int index = curCondition.IndexOf('-');
            string curFieldName = curCondition.Substring(0, index);
            string b_fieldname = columnnameconvert(curFieldName);
            string fieldname = getMainField();
            string detailfieldname = getDetailField();
            string sqlstr = "select " + fieldname + "," + detailfieldname + ",rowid from v" + billtype +
                 " where billdate>='" + startdate + "' and billdate<='" + enddate + "' and " + b_fieldname + " like "
                 + "'%" + txtBycondition.Text.Replace("'", "''") + "%'";
            // With the checkbox on, the query is rebuilt with the two texts joined by OR and
            // ordered by id.
            if (chbbyfromto.Checked)
            {
                string pluscondition = "";
                if (txtBycondition.Text != "")
                {
                    pluscondition = b_fieldname + " like '%" + txtBycondition.Text.Replace("'", "''") + "%'";
                }
                if (txtBillcodeTo.Text != "")
                {
                    if (pluscondition != "")
                    {
                        pluscondition += " or ";
                    }
                    pluscondition = pluscondition + b_fieldname + " like " + "'%" + txtBillcodeTo.Text.Replace("'", "''") + "%'";
                }
                sqlstr = "select " + fieldname + "," + detailfieldname + ",rowid from v" + billtype +
                 " where billdate>='" + startdate + "' and billdate<='" + enddate + "' and (" + pluscondition + ") order by id";
            }
            
                maintable = db.queryTable(sqlstr);
                dataGridView.Columns.Clear();
                dataGridView.DataSource = maintable;
                //设定grid默认值
                int colnumber = 0;
                for (int i = 0; i < maindesign.Rows.Count; i++)
                {
                    DataRow dr = maindesign.Rows[i];
                    string colname = dr["colname"].ToString();
                    string colnamedesc = dr["colnamedesc"].ToString();
                    if (colnamedesc != colname && colnamedesc != "" && colnumber < dataGridView.ColumnCount)
                    {
                        dataGridView.Columns[colnumber].HeaderText = colnamedesc;
                        colnumber++;
                    }
                }
                //仅在明细中有的话，就在此加入.

                for (int i = 0; i < detaildesign.Rows.Count; i++)
                {
                    DataRow dr = detaildesign.Rows[i];
                    string colname = dr["colname"].ToString();
                    string colnamedesc = dr["colnamedesc"].ToString();
                    if (colnamedesc != colname && colnamedesc != "" && colnumber < dataGridView.ColumnCount)
                    {
                        dataGridView.Columns[colnumber].HeaderText = colnamedesc;
                        colnumber++;
                    }
                }
            // rowid is the last selected column and is hidden.
            dataGridView.Columns[dataGridView.Columns.Count - 1].Visible = false;
            btnmodify.Enabled = true;
            btnPrint.Enabled = false;
            btnPreview.Enabled = false;
        }


        /// <summary>
        /// Selects every cell and sends Ctrl+C to the focused grid, so the grid's own clipboard
        /// copy produces text that can be pasted into Excel.
        /// </summary>
        private void btnCopyTo_Click(object sender, EventArgs e)
        {
            MessageBox.Show("现在的数据表格的表头信息等信息可直接复制到Excel粘贴，请点确定后查看");
            dataGridView.Focus();
            dataGridView.SelectAll();
            SendKeys.Send("^C");

        }

        private void dataGridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            //为DataGridView每行加上行首的数字             
           
            SolidBrush forecolor = new SolidBrush(dataGridView.RowHeadersDefaultCellStyle.ForeColor);
            // Draws the 1-based row number in each row header, offset 10 and 6 pixels from the
            // row's top-left corner.
            e.Graphics.DrawString((e.RowIndex + 1).ToString(System.Globalization.CultureInfo.CurrentUICulture), dataGridView.DefaultCellStyle.Font, forecolor, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 6); 
        }

        /// <summary>
        /// Loads each selected row's bill into fmdanju and prints it, one bill after another. Rows
        /// with an empty rowid are skipped.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (dataGridView.SelectedRows.Count == 0)
            {
                MessageBox.Show("请从从表格中选择一行数据");
                return;
            }
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                if (dataGridView.Rows[i].Selected == true)
                {
                    string skey = dataGridView.Rows[i].Cells["rowid"].Value.ToString();
                    if (skey != "")
                    {
                        fmdanju.LoadDataById(skey);
                        fmdanju.toolprint_Click(null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Previews only the first selected row that has a rowid, then stops.
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            if (dataGridView.SelectedRows.Count == 0)
            {
                MessageBox.Show("请从从表格中选择一行数据");
                return;
            }
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                if (dataGridView.Rows[i].Selected == true)
                {
                    string skey = dataGridView.Rows[i].Cells["rowid"].Value.ToString();
                    if (skey != "")
                    {
                        fmdanju.LoadDataById(skey);
                        fmdanju.toolpreview_Click(null, null);
                        break;
                    }
                }
            }
        }

        private void toolAddrow_Click(object sender, EventArgs e)
        {
           

        }

        /// <summary>
        /// Sets up an empty grid for batch entry. "top 0" returns only the column layout, which is
        /// bound with one blank starting row. The columns that save fills itself (rowid, b6, b7,
        /// b9) are hidden.
        /// </summary>
        void initgrid()
        {
            // Cleared so that save reloads the newly stamped rows instead of a previous search.
            lastcondition = "";
            string fieldname = getMainField()+ ",rowid";

            string sqlstr = "select top 0 " + fieldname +
                 " from v" + billtype + " order by id";

            dataGridView.Columns.Clear();

            maintable = db.GetMainTable(sqlstr);
            bindingSource1.DataSource = maintable;
            dataGridView.DataSource = bindingSource1;
            //设定grid默认值
            int num = maindesign.Rows.Count;
            int gridcolcount = dataGridView.ColumnCount;
            int min = num;
            if (num > gridcolcount)
            {
                min = gridcolcount;
            }
            for (int i = 0; i < min; i++)
            {
                DataRow dr = maindesign.Rows[i];
                string colname1char = dr["colname"].ToString();
                string colnamechanged = columnnameconvert(colname1char);
                string colnamedesc = dr["colnamedesc"].ToString();
                if (colnamedesc != "" && colnamedesc != colname1char)
                {
                    dataGridView.Columns[colnamechanged].HeaderText = colnamedesc;
                }
            }
            dataGridView.AllowUserToAddRows = true;
            // A blank row is added only when the grid has no current cell, so paste has a starting
            // position.
            if (dataGridView.CurrentCell == null)
            {
                DataRow dr = maintable.NewRow();
                maintable.Rows.Add(dr);
            }
            dataGridView.Columns["rowid"].Visible = false;
            dataGridView.Columns["b7"].Visible = false;
            dataGridView.Columns["b6"].Visible = false;
            dataGridView.Columns["b9"].Visible = false;

            toolmenusavedata.Enabled = true;
            toolmenuimport.Enabled = true;
            toolPasteGridData.Enabled = true;
            toolmenudelete.Enabled = true;
        }

        private void toolPasteGridData_Click(object sender, EventArgs e)
        {
            pasteGridData();
        }

        /// <summary>
        /// Pastes tab-separated clipboard text starting at the current cell, one line per row.
        /// Table rows are added when the text runs past the end. Each value is converted to the
        /// cell's value type, and any failure stops the paste with a message.
        /// </summary>
        void pasteGridData()
        {
            // Counts visible columns and uses the count as a column-index limit. This matches the
            // layout only when the visible columns come first.
            int usecolcount = 0;
            for (int i = 0; i < dataGridView.Columns.Count; i++)
            {
                if (dataGridView.Columns[i].Visible == true)
                {
                    usecolcount++;
                }
            }
            // Text copied from Excel ends with CRLF, so the last piece is empty. It still counts
            // in rowcount, but the loop below stops on it.
            string[] pasteStr = Clipboard.GetText().Split(new string[] { "\r\n" }, StringSplitOptions.None);
            int rowIndex = dataGridView.CurrentCell.RowIndex;
            int colIndex = dataGridView.CurrentCell.ColumnIndex;
            int rowcount = pasteStr.Length;
            // For example, 3 lines pasted at row 5 of a 6-row grid need 5+3-6 = 2 new table rows.
            if (rowIndex + rowcount > dataGridView.RowCount)
            {
                int appendcount = rowIndex + rowcount - dataGridView.RowCount;
                for (int i = 0; i < appendcount; i++)
                {
                    DataRow dr = maintable.NewRow();
                    maintable.Rows.Add(dr);
                }
            }
            try
            {
                foreach (string rowStr in pasteStr)
                {
                    if (rowIndex >= dataGridView.RowCount || rowStr.Length <= 0)
                    {
                        break;
                    }
                    string[] colStr = rowStr.Split('\t');
                    for (int i = 0; i < colStr.GetLength(0); i++)
                    {
                        if (colIndex + i >= usecolcount)
                        {
                            break;
                        }
                        dataGridView[colIndex + i, rowIndex].Value = Convert.ChangeType(colStr[i],
                           dataGridView[colIndex + i, rowIndex].ValueType);//将剪贴板的内容依次赋值给DataGridView控件      
                    }
                    // Ending the edit after each row commits the values to the bound table.
                    this.dataGridView.EndEdit();
                    rowIndex++;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(@"不能将值粘贴到DataGridView所在的单元格中。可能值的格式不正确。");
            }
            this.dataGridView.EndEdit();
        }

        private void toolmenuimport_Click(object sender, EventArgs e)
        {
            // Fills the bound table from an Excel file through ExcelImport.
            ExcelImport.Fill(maintable, dataGridView);
        }

        private void toolbatchappenddata_Click(object sender, EventArgs e)
        {
            initgrid();
        }

        /// <summary>
        /// Each header definition's description, indexed like maindesign. A description containing
        /// %n% or %d% is treated as a numbering template by save.
        /// </summary>
        string[] headerdefault;

        /// <summary>
        /// Saves the grid. Every new row is stamped and numbered, the table is written with
        /// UpdateData, and the setup02 counters are advanced by the number of new rows. The grid is
        /// then reloaded.
        /// </summary>
        private void toolmenusavedata_Click(object sender, EventArgs e)
        {
            // Both edits must end first, or the value being typed would not reach maintable.
            dataGridView.EndEdit();
            bindingSource1.EndEdit();
            string updatetime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            //在此完成继续编码的问题
            string querystr = "select * from setup02 where setno=1 and billtype='" + billtype + "'";
            DataTable settb = db.queryTable(querystr);
            // The code requires a setup02 row with setno 1 for this bill type. setvalue is the
            // last number used for %n%, and plusdate is the counter used for %d%.
            string setvalue = settb.Rows[0]["setvalue"].ToString();
            string plusdate = settb.Rows[0]["plusdate"].ToString();
            string numberformat = settb.Rows[0]["numberformat"].ToString();
            string dateformat = settb.Rows[0]["dateformat"].ToString();
            string isyeartag = settb.Rows[0]["isyeartag"].ToString();
            // An empty plusdate counts as 0 so that the conversion below succeeds.
            if (plusdate == "") {
                plusdate = "0";
            }
            int basenumber = Convert.ToInt32(setvalue);
            int datedisplacement = Convert.ToInt32(plusdate);
            bool isyeartagsetting = false;
            // The year prefix is used only when the stored flag equals that fixed marker value.
            if (isyeartag == "是")
            {
                isyeartagsetting = true;
            }
            else {
                isyeartagsetting = false;
            }
            string today = System.DateTime.Now.ToString("yyyy-MM-dd");
            string yearstr = System.DateTime.Now.ToString("yyyy-");
            int insert_count = 0;
            for (int i = 0; i < maintable.Rows.Count; i++)
            {
                DataRow dr = maintable.Rows[i];
                // The deleted-state test must come first, because reading a deleted row's fields
                // throws. An empty b9 marks a row that has never been saved.
                if (dr.RowState != DataRowState.Deleted && dr["b9"].ToString() == "") 
                {
                    dr["b9"] = today;
                    dr["b6"] = updatetime;
                    dr["b7"] = billtype;
                    insert_count++;
                    // Both counters are raised before use, so the first new row gets setvalue+1.
                    // For example, setvalue 120 and numberformat "0000" give "0121" and then
                    // "0122", and setup02 is then raised by 2.
                    basenumber++;
                    datedisplacement++;
                    for (int j = 0; j < headerdefault.Length; j++)
                    {

                        if (headerdefault[j].Contains("%n%"))
                        {
                            long cnumber = basenumber;
                            string sstr = string.Format("{0:" + numberformat + "}", cnumber);
                            string curformater = headerdefault[j];
                            // The last three characters, the marker, are cut off and the rest
                            // becomes the prefix, so the marker is expected at the end. For
                            // example, "TX%n%" yields "TX0121".
                            string shortformater = curformater.Substring(0, curformater.Length - 3);
                            dr["b" + (j + 1)] = shortformater + sstr;
                           
                        }
                        else if (headerdefault[j].Contains("%d%"))
                        {
                            long dday = datedisplacement;
                            // The %d% counter is formatted with dateformat. For example, plusdate
                            // 7 with "000" gives "008" for the first new row, optionally preceded
                            // by the four-digit year and a dash.
                            string sstr = string.Format("{0:" + dateformat + "}", dday);
                            if (isyeartagsetting)
                            {
                                sstr = yearstr + sstr;
                            }
                            string curformater = headerdefault[j];
                            string shortformater = curformater.Substring(0, curformater.Length - 3);
                            dr["b" + (j + 1)] = shortformater + sstr;
                        }
                        
                    }
                }
                
            }
            // Writes inserts, edits and deletions to the database before the counters are
            // advanced.
            db.UpdateData(maintable);
            if (insert_count > 0)
            {
                // The counters are advanced only after the rows are written, so numbers go up by
                // exactly the number of rows saved here.
                querystr = "update setup02 set setvalue =setvalue+" + insert_count.ToString() + ", plusdate=plusdate+" + insert_count.ToString() + " where setno=1 and billtype='" + billtype + "'";  //这个需要更新至数据库中
                db.Execute(querystr);
            }
            //第二次检索
            maintable.Rows.Clear();
            // Reruns the last search when there was one. Otherwise it reloads the rows whose b6
            // equals this save's timestamp, which are the rows just inserted.
            if (lastcondition != "")
            {
                db.FillTable(maintable, lastcondition);
            }
            else
            {
                querystr = "select * from v" + billtype + " where b6='" + updatetime + "' and billtype='" +
                    billtype + "'";
                db.FillTable(maintable, querystr);
            }

            //检索完成.查询完成,数据记载入成功以后,打印按钮即可使用.
            btnPrint.Enabled = true;
            btnPreview.Enabled = true;

            MessageBox.Show("数据保存成功!");
    }




        /// <summary>
        /// Marks the selected rows, or the current row when none is selected, as deleted in the
        /// bound table. Nothing reaches the database until save.
        /// </summary>
        private void toolmenudelete_Click(object sender, EventArgs e)
        {
            MessageBoxButtons messButton = MessageBoxButtons.OKCancel;
            int iSelectCount = dataGridView.SelectedRows.Count;
            if (iSelectCount > 0)
            {
                if (MessageBox.Show("确定要删除选中的单据吗?", "删除选中项数" +
                    iSelectCount.ToString(), messButton) != DialogResult.OK)
                    return;
            }
            else
            {
                if (dataGridView.CurrentRow == null)
                    return;
                if (MessageBox.Show("确定要删除选中的单据吗?", "删除", messButton) != DialogResult.OK)
                    return;
            }
            if (iSelectCount == 0)
            {
                (dataGridView.CurrentRow.DataBoundItem as DataRowView).Delete();
            }
            else
            {
                // Each Delete removes its row from the selection. A row without a DataRowView,
                // such as the new-row placeholder, is deselected instead, so the loop always makes
                // progress.
                while (dataGridView.SelectedRows.Count > 0)
                {
                    DataRowView currentRowView = dataGridView.SelectedRows[0].DataBoundItem as DataRowView;
                    if (currentRowView != null)
                    {
                        currentRowView.Delete();
                    }
                    else
                    {
                        dataGridView.SelectedRows[0].Selected = false;
                    }
                }
            }
            MessageBox.Show("删除完成");
        }

        /// <summary>
        /// Reads a template cell as text. Dates become yyyy-MM-dd. Numbers use their own format
        /// unless it is General, @ or contains '_'. Formulas are formatted the same way when
        /// possible, otherwise read as strings. Other types use their string value. A null cell or
        /// a failed read gives "".
        /// </summary>
        string getcelltext(ICell cell)
        {
            string celltext = "";
            if (cell != null)
            {
                if (cell.CellType == CellType.Numeric)
                {
                    if (NPOI.SS.UserModel.DateUtil.IsCellDateFormatted(cell) == true)
                    {
                        try
                        {
                            celltext = cell.DateCellValue.Value.ToString("yyyy-MM-dd");
                        }
                        catch
                        { }
                    }
                    else
                    {
                        string formatstr = cell.CellStyle.GetDataFormatString();
                        if (formatstr != null && formatstr != "General" && formatstr != "@" && formatstr.IndexOf('_') == -1)
                        {
                            celltext = cell.NumericCellValue.ToString(formatstr);
                        }
                        else
                        {
                            celltext = cell.NumericCellValue.ToString();
                        }
                    }
                }
                else if (cell.CellType == CellType.Formula)
                {
                    string formatstr = cell.CellStyle.GetDataFormatString();
                    if (formatstr != "General" && formatstr != "@" && formatstr.IndexOf('_') == -1 && formatstr.IndexOf('/') == -1 && !formatstr.Contains("[$-F800]"))
                    {
                        try
                        {
                            celltext = cell.NumericCellValue.ToString(formatstr);
                        }
                        catch (Exception)
                        {
                            // Forcing the cell to string type changes that cell in the loaded
                            // workbook as well, and it is written out that way.
                            cell.SetCellType(CellType.String);
                            celltext = cell.StringCellValue;
                        }
                    }
                    else
                    {
                        cell.SetCellType(CellType.String);
                        celltext = cell.StringCellValue;
                    }
                }
                else
                {
                    try
                    {
                        celltext = cell.StringCellValue;
                    }
                    catch (Exception)
                    { 
                    
                    }
                }
            }
            return celltext;
        }

        /// <summary>
        /// Replaces every %%name% or %%name,format% placeholder in the text with a value from the
        /// given grid row. The name is a column letter (A is cell 0) or "date" for the current
        /// timestamp. Text without "%%" returns "", which tells the caller to leave the cell alone.
        /// For example, "No.%%B%" with cell 1 holding "X7" gives "No.X7".
        /// </summary>
        string ReplaceKey(string text, DataGridViewRow datarow, int LastCellNum)
        {
            string text_new = "";
            if (text.Contains("%%"))
            {
                text_new = text;
            }
            else {
                return "";
            }
            while (true)
            {
                int startIndex = text.IndexOf("%%");
                // The closing mark is the first single '%' after the opening "%%". Without one,
                // scanning stops.
                int endIndex = startIndex < 0 ? -1 : text.IndexOf("%", startIndex + 2);
                if (startIndex<0 || endIndex <= 2)
                {
                    break;
                }
                // For example, "%%C,0.00%" gives an inner text of "C,0.00", that is, column C with
                // format "0.00".
                string toreplacestr = text.Substring(startIndex, endIndex - startIndex + 1);
                string inSymbol = toreplacestr.Substring(2, toreplacestr.Length - 3);
                if (inSymbol != "")
                {
                    int dotindex = inSymbol.IndexOf(',');
                    string colname = inSymbol.Trim();
                    string format = "";
                    if (dotindex > 0)
                    {
                        colname = inSymbol.Substring(0, dotindex).Trim();
                        format = inSymbol.Substring(dotindex + 1).Trim();
                    }
                    string Value = "";
                    if (colname == "date")
                    {
                        DateTime date = System.DateTime.Now;
                        Value = date.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else if (colname.Contains("date%voffDate("))
                    {
                        if (colname.Contains("begindate,"))
                        {
                            // The text after the first eight characters of the name is read as a
                            // day offset from today. If it does not parse, the value stays empty.
                            string str = colname.Substring(8);
                            if (str != "")
                            {
                                try
                                {
                                    double d = Convert.ToDouble(str);
                                    DateTime date = System.DateTime.Now;
                                    date = date.AddDays(d);
                                    Value = date.ToString("yyyy-MM-dd");
                                }
                                catch
                                { 
                                   
                                }
                            }
                        }
                        else {
                            Value = System.DateTime.Now.ToString("yyyy-MM-dd");
                        }
                    }
                    else 
                    {
                        colname = colname.ToUpper();
                        Value = "";
                        int i = -1;
                        // Letters map to zero-based cell indexes: A is 0, Z is 25, AA is 1*26+0 =
                        // 26 and AB is 27, one less than columnnameconvert's b-number.
                        if (colname.Length == 1)
                        {
                            i = colname[0] - 65;
                        }
                        else if (colname.Length == 2)
                        {
                            char chNum1 = colname[0];
                            char chNum2 = colname[1];
                            i = (chNum1 - 64) * 26 + chNum2 - 65;
                        }
                        // An index outside the row's cell count, or a null cell, leaves the value
                        // empty.
                        if (i >= 0 && i < LastCellNum && datarow.Cells[i].Value != null)
                        {
                            Value = datarow.Cells[i].Value.ToString();
                        }
                    }

                    // The format is uppercased before matching, so a .NET format such as "n2" is
                    // applied as "N2".
                    format = format.ToUpper();
                    if (format != "" && !(format.Substring(0, 1) == "COUNTNUMBER"))
                    {
                        if (format == "MONEYCASE")
                        {
                            try
                            {
                                double.Parse(Value);
                                // Applied only when the value parses as a number; otherwise the
                                // value is kept as it is.
                                Value = MoneyConvert.GetUpper(Value);
                            }
                            catch
                            { }
                        }
                        else if (format == "DATESPLIT1" && Value.Length >= 8)
                        {
                            // The DATESPLIT formats take the first, second or third dash-separated
                            // part of a value at least 8 characters long.
                            Value = Value.Split('-')[0];
                        }
                        else if (format == "DATESPLIT2" && Value.Length >= 8)
                        {
                            Value = Value.Split('-')[1];
                        }
                        else if (format == "DATESPLIT3" && Value.Length >= 8)
                        {
                            Value = Value.Split('-')[2];
                        }
                        else if (format == "SIMPLECHINESEMONTHSPLIT" && Value.Length >= 10)
                        {
                            Value = Value.Substring(10);
                        }
                        else if (format != "COUNTNUMBER")
                        {
                            try
                            {
                                // Any other format is a .NET numeric format. For example, "1234.5"
                                // with "#,##0.00" gives "1,234.50", a zero becomes empty, and
                                // non-numbers are left as they are.
                                double countnum = double.Parse(Value);
                                if (countnum != 0)
                                {
                                    Value = string.Format("{0:" + format + "}", countnum);
                                }
                                else
                                {
                                    Value = "";
                                }
                            }
                            catch
                            { }
                        }
                    }
                    // Replace swaps every occurrence of this placeholder in the output. The scan
                    // then continues after its closing mark.
                    text_new = text_new.Replace(toreplacestr, Value);
                }
                text = text.Substring(endIndex + 1);
            }
            return text_new;
        }

        /// <summary>
        /// Applies the same placeholder rules as ReplaceKey but writes the result into the given
        /// cell. With a NUMBER format anywhere in the text, the whole result is written as a double
        /// if it parses, and nothing is written if it does not. Null or placeholder-free text
        /// returns without writing, so the cell stays blank.
        /// </summary>
        private void ReplaceCell(string text, DataGridViewRow datarow, int LastCellNum, ICell cell)
        {
            string text_new = "";
            bool isnumber = false;
            if (text == null)
            {
                return;
            }
            if (text.Contains("%%"))
            {
                text_new = text;
            }
            else
            {
                return;
            }
            while (true)
            {
                int startIndex = text.IndexOf("%%");
                int endIndex = startIndex < 0 ? -1 : text.IndexOf("%", startIndex + 2);
                if (startIndex < 0 || endIndex <= 2)
                {
                    break;
                }
                string toreplacestr = text.Substring(startIndex, endIndex - startIndex + 1);
                string inSymbol = toreplacestr.Substring(2, toreplacestr.Length - 3);
                if (inSymbol != "")
                {
                    int dotindex = inSymbol.IndexOf(',');
                    string colname = inSymbol.Trim();
                    string format = "";
                    if (dotindex > 0)
                    {
                        colname = inSymbol.Substring(0, dotindex).Trim();
                        format = inSymbol.Substring(dotindex + 1).Trim();
                    }
                    string Value = "";
                    if (colname == "date")
                    {
                        DateTime date = System.DateTime.Now;
                        Value = date.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else if (colname.Contains("date%voffDate("))
                    {
                        if (colname.Contains("begindate,"))
                        {
                            string str = colname.Substring(8);
                            if (str != "")
                            {
                                try
                                {
                                    double d = Convert.ToDouble(str);
                                    DateTime date = System.DateTime.Now;
                                    date = date.AddDays(d);
                                    Value = date.ToString("yyyy-MM-dd");
                                }
                                catch
                                {

                                }
                            }
                        }
                        else
                        {
                            Value = System.DateTime.Now.ToString("yyyy-MM-dd");
                        }
                    }
                    else
                    {
                        colname = colname.ToUpper();
                        Value = "";
                        int i = -1;
                        if (colname.Length == 1)
                        {
                            i = colname[0] - 65;
                        }
                        else if (colname.Length == 2)
                        {
                            char chNum1 = colname[0];
                            char chNum2 = colname[1];
                            i = (chNum1 - 64) * 26 + chNum2 - 65;
                        }
                        if (i >= 0 && i < LastCellNum && datarow.Cells[i].Value != null)
                        {
                            Value = datarow.Cells[i].Value.ToString();
                        }
                    }

                    format = format.ToUpper();
                    if (format != "")
                    {
                        if (format == "MONEYCASE")
                        {
                            try
                            {
                                double.Parse(Value);
                                Value = MoneyConvert.GetUpper(Value);
                            }
                            catch
                            { }
                        }
                        else if (format == "DATESPLIT1" && Value.Length >= 8)
                        {
                            Value = Value.Split('-')[0];
                        }
                        else if (format == "DATESPLIT2" && Value.Length >= 8)
                        {
                            Value = Value.Split('-')[1];
                        }
                        else if (format == "DATESPLIT3" && Value.Length >= 8)
                        {
                            Value = Value.Split('-')[2];
                        }
                        else if (format == "SIMPLECHINESEMONTHSPLIT" && Value.Length >= 10)
                        {
                            Value = Value.Substring(10);
                        }
                        else if (format == "NUMBER")
                        {
                            isnumber = true;
                        }
                        else if (format != "COUNTNUMBER")
                        {
                            try
                            {
                                double countnum = double.Parse(Value);
                                if (countnum != 0)
                                {
                                    Value = string.Format("{0:" + format + "}", countnum);
                                }
                                else
                                {
                                    Value = "";
                                }
                            }
                            catch
                            { }
                        }
                    }
                    text_new = text_new.Replace(toreplacestr, Value);
                }
                text = text.Substring(endIndex + 1);
            }
            if (isnumber)
            {
                try
                {
                    double i_v = Convert.ToDouble(text_new);
                    cell.SetCellValue(i_v);
                }
                catch
                {

                }
            }
            else
            {
                cell.SetCellValue(text_new);
            }
        }


        /// <summary>
        /// Fills an Excel template and saves it under a new name. Every placeholder cell in the
        /// template's first sheet is filled from the current grid row. The last row holding
        /// placeholders is then repeated once per grid row, filled from each row in turn.
        /// </summary>
        private void toolexecelExport_Click(object sender, EventArgs e)
        {
            if (dataGridView.Rows.Count < 1)
            {
                return;
            }
            DataGridViewRow datarow = dataGridView.CurrentRow;
            IWorkbook workbook = new XSSFWorkbook();
            Configuration cfg = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // The template path comes from the excelprintfilepath app setting. If that file is
            // missing, the user's pick is written back to the config for next time.
            string printfilepath = cfg.AppSettings.Settings["excelprintfilepath"].Value;

            string msg = "对应的Excel源文件不存在，请选择";
            if (!File.Exists(printfilepath))
            {
                OpenFileDialog oFile = new OpenFileDialog();
                oFile.Filter = "Excel文件(*.xlsx)|*.xlsx|所有文件(*.*)|*.*";
                if (oFile.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                printfilepath = oFile.FileName;
                cfg.AppSettings.Settings["excelprintfilepath"].Value = printfilepath;
                cfg.Save();
            }
            string filename = "";
            SaveFileDialog file1 = new SaveFileDialog();
            file1.Filter = "Excel文件(*.xlsx)|*.xlsx|所有文件(*.*)|*.*";
            if (file1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            filename = file1.FileName;
           
            try
            {
                // The template is opened read-only with ReadWrite sharing, so the file can be read
                // while it is open elsewhere.
                using (FileStream fs = new FileStream(printfilepath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    workbook = new XSSFWorkbook(fs);
                }
            }
            catch
            {
                MessageBox.Show(msg);
                return;
            }

            int maxLastCellNum = 0;
            ISheet sheet = workbook.GetSheetAt(0);
            int runrow = -1;
            int row = 0;
            string[] cellcontent = new string[dataGridView.ColumnCount];
            XSSFRow nextrow;
            // Scanning stops at the first missing row, so a gap in the template ends it.
            while ((nextrow = (XSSFRow)sheet.GetRow(row)) != null)
            {
                // The row's cell count also bounds the letter lookups. The value left from the
                // last scanned row sets the width of the repeated rows.
                maxLastCellNum = nextrow.LastCellNum;

                ICell cell;
                for (int j = 0; j < maxLastCellNum; j++)
                {
                    cell = nextrow.GetCell(j);
                    string t_cellvalue = getcelltext(cell);
                    if (t_cellvalue.Contains("%%"))
                    {
                        // runrow ends as the last row that holds a placeholder. cellcontent keeps
                        // that row's placeholder text per column, where earlier rows' texts are
                        // overwritten.
                        runrow = row;
                        cellcontent[j] = t_cellvalue;
                    }
                    string formattedvalue = ReplaceKey(t_cellvalue, datarow, maxLastCellNum);
                    // Only cells that contained placeholders are rewritten. A null cell yields ""
                    // through both helpers and is never touched.
                    if (formattedvalue != "")
                    {
                        cell.SetCellValue(formattedvalue);
                    }
                }
                row++;
            }
            if (runrow!=-1)
            {
                int irow = runrow;
                int gridcolcount = dataGridView.ColumnCount;
                for (int i = 0; i < dataGridView.Rows.Count; i++)
                {
                    // CreateRow at runrow replaces the template row, so grid row i lands on sheet
                    // row runrow+i.
                    XSSFRow funcfirstrow = (XSSFRow)sheet.CreateRow(irow); irow++;
                    DataGridViewRow thisrow = dataGridView.Rows[i];
                    ICell[] cellarray = new NPOI.XSSF.UserModel.XSSFCell[maxLastCellNum];
                    for (int j = 0; j < maxLastCellNum; j++)
                    {
                        cellarray[j] = (XSSFCell)funcfirstrow.CreateCell(j);
                        // The grid's column count bounds the letter lookups here, instead of the
                        // sheet row width.
                        ReplaceCell(cellcontent[j], thisrow, gridcolcount, cellarray[j]);
                   }
                }
            }
        
            try
            {
                // FileMode.Create overwrites the target, and a write error is reported without the
                // success message.
                using (FileStream fs = new FileStream(filename, FileMode.Create))
                {
                    workbook.Write(fs);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            MessageBox.Show("转换成功");
        }

        private void txtBillcodeTo_TextChanged(object sender, EventArgs e)
        {
            // Typing a second value turns on the two-value OR search used by both condition
            // buttons.
            chbbyfromto.Checked = true;
        }


    }
}
