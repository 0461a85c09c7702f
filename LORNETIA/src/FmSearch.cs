/*
 * A borderless lookup popup that lists the rows of one bz_ table and either hands a picked row
 * back to the caller or lets the user edit the table in place. The caller sets db, tablename,
 * todatarow and copydef, then calls opentable, because Load does not fill maintable. Typing in
 * txtkeyword filters the grid on its name column. Enter on the grid or a click on a data row
 * copies grid values into todatarow through copydef and closes with OK, while Enter in the keyword
 * box returns the typed text instead. The context menu switches isEditing on, which unlocks
 * insert, paste, delete, Excel import and save.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using NPOI.XSSF.UserModel;
namespace LORNETIA
{
    public partial class FmSearch : Form
    {
        /// <summary>
        /// Rows shown in the grid: filled by opentable, edited in place during edit mode and
        /// written back by toolsavedata_Click.
        /// </summary>
        public DataTable maintable;
        public int in_out = 0;
        public Database db;
        public string keyname = "";
        public string sqlstatement = "";
        /// <summary>
        /// Target row that copyfromselect writes into; when several grid rows are selected, its
        /// Table receives one new row per selection instead.
        /// </summary>
        public DataRow todatarow;
        public string billtype;
        public string tablename;
        /// <summary>
        /// Comma-separated "gridColumn&gt;targetColumn" pairs, e.g.
        /// "code&gt;itemcode,name&gt;itemname"; empty entries and entries without exactly one
        /// '&gt;' are skipped.
        /// </summary>
        public string copydef = "";
        public string title = "";
        /// <summary>
        /// When true, the target column names in copydef are spreadsheet letters turned into
        /// "columnN" names by columnnameconvert.
        /// </summary>
        public bool ismain = false;
        int ii = 0;
        /// <summary>
        /// Cache of column 1 of maintable for the combobox suggestions; built once on first use and
        /// not rebuilt when maintable reloads.
        /// </summary>
        string[] data = null;
        /// <summary>
        /// left, top, formwidth and txtkeywordWidth are only read in Fmclient_Load, so they must be
        /// set before the form is shown.
        /// </summary>
        public int left = 0;
        public int top = 0;
        public int formwidth = 500;
        public int txtkeywordWidth = 100;
        /// <summary>
        /// Carries the initial keyword text in, and on Enter in txtkeyword carries the typed text
        /// back out.
        /// </summary>
        public string name="";
        /// <summary>
        /// True only when the form closed from Enter in the keyword box; copyfromselect clears it.
        /// </summary>
        public bool isnewdata = false;
        public FmSearch()
        {
            InitializeComponent();
        }
        //转到所选的行的数据，设置到对应的数据到数据集合

        public void copyfromselect()
        {
            DataGridViewRow row = dataGridView.CurrentRow;
            if (row == null)
            {
                return;
            }
            if (copydef == "")
            {
                MessageBox.Show("错误，tocopy定义为空");
                return;
            }
          
            isnewdata = false;
            // Multi-select branch: the original target row is deleted and one new row per selected
            // grid row is added, in grid order.
            if (dataGridView.SelectedRows.Count > 1)
            {
                todatarow.Delete();
                string[] defs = copydef.Split(',');
                for (int i = 0; i < dataGridView.Rows.Count; i++)
                {
                    if (dataGridView.Rows[i].Selected)
                    {
                        row = dataGridView.Rows[i];

                        DataRow newrow = todatarow.Table.NewRow();
                        for (int j = 0; j < defs.Length; j++)
                        {
                            string def = defs[j];
                            if (def != "")
                            {
                                string[] ss = def.Split('>');
                                if (ss.Length == 2)
                                {
                                    string gridname = ss[0];
                                    string detailname = ss[1];
                                    // Grid cells are looked up by column name, so each gridname
                                    // must match a grid column's Name or this throws.
                                    newrow[detailname] = row.Cells[gridname].Value;
                                }
                            }
                        }
                        todatarow.Table.Rows.Add(newrow);
                    }
                }
                // Return here so the single-row mapping below does not also write into the deleted
                // todatarow.
                return;
            }
            
            foreach (string s in copydef.Split(','))
            {
                if (s != "")
                {
                    string[] ss = s.Split('>');
                    if (ss.Length == 2)
                    {
                        string gridname = ss[0];
                        string detailname = ss[1];
                        if (ismain)
                        {
                            todatarow[columnnameconvert(detailname)] = row.Cells[gridname].Value;
                        }
                        else
                            todatarow[detailname] = row.Cells[gridname].Value;
                    }
                }
            }
        }
        /// <summary>
        /// Turns one or two spreadsheet letters into "columnN": "C" gives 3 and "column3"; "AB"
        /// gives 1*26+2 = 28 and "column28". Any other length returns "".
        /// </summary>
        public string columnnameconvert(string sourcename)
        {
            string retvalue = "";
            if (sourcename.Length == 1)
            {
                int ascint = sourcename[0] - 'A' + 1;
                retvalue = "column" + ascint.ToString();

            }
            else if (sourcename.Length == 2)
            {
                char ch1 = sourcename[0];
                char ch2 = sourcename[1];
                int ascint1 = ch1 - 'A' + 1;
                int ascint2 = ch2 - 'A' + 1;
                int ascint = ascint1 * 26 + ascint2;
                retvalue = "column" + ascint.ToString();

            }
            return retvalue;
        }
        /// <summary>
        /// Repeated calls, after save or delete-all, are safe because Columns.Clear drops the old
        /// columns before the prebuilt ones are added again.
        /// </summary>
        public void opentable()
        {
            string sql2 = "";
            // The rows and the column setup that GetClientTable stores in ExtendedProperties["Cols"].
            sql2 = @"select * from bz_"+tablename;
            maintable = db.GetClientTable(sql2);
            bindingSource1.DataSource = maintable;
            // Auto-generation is switched off before binding so the grid shows only the columns
            // supplied in "Cols", not one per table column.
            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();
            dataGridView.DataSource = this.bindingSource1; 
            // The "Cols" property must hold a DataGridViewColumn[]; the as cast yields null for
            // anything else.
            dataGridView.Columns.AddRange(maintable.ExtendedProperties["Cols"] as DataGridViewColumn[]);
            setdetaildatagrid();
        }

        protected void OnColumnChanged_main(
         object sender, DataColumnChangeEventArgs args)
        {
        }
        private void maintable_RowChanged(object sender, DataRowChangeEventArgs args)
        {
        }
        private void maintable_RowChanging(object sender, DataRowChangeEventArgs e)
        {
        }
        void MyTableNewRow(object sender, DataTableNewRowEventArgs e)
        {
        }

        /// <summary>
        /// Applies bz_detail_view settings by position: the i-th definition row, ordered by
        /// position, styles the i-th grid column, not the column with a matching name.
        /// </summary>
        public void setdetaildatagrid()
        {
            string sql = "select * from bz_detail_view where tablename='"+tablename+"' order by position";
            DataTable dt = db.queryTable(sql);
            if (dt != null)
            {
                // Only min(definitions, columns) entries are applied; with 12 definition rows and
                // 10 grid columns, the last 2 rows are ignored.
                int maxcount = dt.Rows.Count;
                if (maxcount > dataGridView.ColumnCount)
                    maxcount = dataGridView.ColumnCount;
                for (int i = 0; i < maxcount; i++)
                {
                    DataRow row = dt.Rows[i];
                    
                    string aliasname = row["aliasname"].ToString();
                    
                    // Header text and width change only when gridwidth is non-empty; a width of 0
                    // or less keeps the column's current width.
                    if (row["gridwidth"].ToString() != "")
                    {
                        int width = (int)row["gridwidth"];
                        dataGridView.Columns[i].HeaderText = aliasname;

                        if (width > 0)
                        {
                            dataGridView.Columns[i].Width = width;
                        }
                    }
                    // isreadonly and ishidden are cast directly to bool, so they must hold
                    // booleans, not DBNull.
                    bool isreadonly= (bool)row["isreadonly"];
                        dataGridView.Columns[i].ReadOnly = isreadonly ;

                    if ((bool)row["ishidden"] == true)
                    {
                        dataGridView.Columns[i].Visible = false;
                    }
                    else
                    {
                        dataGridView.Columns[i].Visible = true;
                    }
                }
            }
        }
        /// <summary>
        /// Opens in browse mode: the grid is read-only, so Enter and clicks select a row rather
        /// than edit it.
        /// </summary>
        private void Fmclient_Load(object sender, EventArgs e)
        {
            this.Location = new Point(left, top);
            this.Width = formwidth - 10;
            txtkeyword.Text = name;
            txtkeyword.Width = txtkeywordWidth;
            Rectangle rect = this.ClientRectangle;
            dataGridView.Width = rect.Width-5;
            isEditing = false;
            dataGridView.ReadOnly = true;
        }

        private void dataGridView_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Fmfielddefine fm = new Fmfielddefine();
            fm.title = "字段名称设置";
            int fieldcount = 10;
            fm.fieldcount = fieldcount;
            fm.tablename = tablename;
            fm.billtype = "column";
            fm.datagrid = dataGridView;
            fm.db = db;

            // On OK the column settings are read back from the database so the changes show in the
            // grid at once.
            if (fm.ShowDialog() == DialogResult.OK)
            {

                fm.Close();
                setdetaildatagrid();
                return;
            }
            fm.Close();
        }

        private void btnsave_Click(object sender, EventArgs e)
        {
        }

        private void btndel_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Pastes tab-separated clipboard text starting at the current cell, one line per grid row
        /// and one tab field per column.
        /// </summary>
        private void paste()
        {
            string s;
            String[] lines;

            s = Clipboard.GetText();//获取剪贴板

            lines = s.Replace("\r\n", "\n").Split('\n');
            int row = this.dataGridView.CurrentCell.RowIndex;
            int col = this.dataGridView.CurrentCell.ColumnIndex;
            int max = lines.Length;//行数
            // Adds blank rows to maintable when the paste runs past the end: current row 8, 5
            // lines, RowCount 10 gives 3 new rows. A trailing newline adds an empty last line, and
            // it counts here.
            if (row + max > this.dataGridView.RowCount)
            {
                int tmpn = (row + max) - this.dataGridView.RowCount;
                for (int i = 0; i < tmpn; i++)
                {
                    DataRow newrow = maintable.NewRow();
                    maintable.Rows.Add(newrow);
                }
            }
            try
            {

                foreach (string line in lines)//开始赋值
                {
                    string linetext = line.TrimEnd('\r');
                    // Stops at the first empty line or once past the last grid row.
                    if (row >= this.dataGridView.RowCount || linetext.Length <= 0) break;
                    string[] vals = linetext.Split('\t');//通过Tab分列
                    for (int i = 0; i < vals.GetLength(0); ++i)
                    {
                        if (col + i >= this.dataGridView.ColumnCount) break;
                        // Each text is converted to the cell's ValueType. Any exception, a failed
                        // conversion included, ends the whole paste with the one message below,
                        // and rows already written stay changed.
                        this.dataGridView[col + i, row].Value = Convert.ChangeType(vals[i], this.dataGridView[col + i, row].ValueType);

                    }
                    row++;



                }
            }
            catch (Exception)
            {

                MessageBox.Show("货号重复，跳过!!!");
            }

        }

        /// <summary>
        /// Ctrl+V on the grid runs the same paste as the context-menu item.
        /// </summary>
        private void dataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.V)
            {
               paste();
            }
        }

        private void btnsetup_Click(object sender, EventArgs e)
        {
        }

        private void btnselect_Click(object sender, EventArgs e)
        {
        }

        private void btnsavesetup_Click(object sender, EventArgs e)
        {
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Enter in the keyword box returns the typed text as a new entry; setting DialogResult
        /// closes the modal form.
        /// </summary>
        private void txtkeyword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                name = txtkeyword.Text;
                isnewdata = true;
                DialogResult = DialogResult.OK;
            }
        }

        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void btntoexcel_Click(object sender, EventArgs e)
        {
            tosave_npoi();

        }
        /// <summary>
        /// Writes the grid to an .xlsx file: a header row of HeaderText, then one row per grid row
        /// with every value stored as its ToString text and null cells left empty. Hidden columns
        /// are written too.
        /// </summary>
        private void tosave_npoi()
        {
            string fname = "";
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "*.xlsx|*.xlsx";
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            fname = dlg.FileName;

            var book = new XSSFWorkbook();
            book.CreateSheet("Sheet1");
            XSSFSheet sheet = (XSSFSheet)book.GetSheet("Sheet1");
            int cellcount = dataGridView.ColumnCount;
            XSSFRow clientrow1 = (XSSFRow)sheet.CreateRow(0);
            XSSFCell[] clientcells1 = new XSSFCell[cellcount];
            for (int i = 0; i < cellcount; i++)
            {
                clientcells1[i] = (XSSFCell)clientrow1.CreateCell(i);
                string name = dataGridView.Columns[i].HeaderText;
                clientcells1[i].SetCellValue(name);
            }
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                XSSFRow clientrow = (XSSFRow)sheet.CreateRow(i + 1);
                XSSFCell[] clientcells = new XSSFCell[cellcount];
                for (int j = 0; j < cellcount; j++)
                {
                    clientcells[j] = (XSSFCell)clientrow.CreateCell(j);
                    if (dataGridView.Rows[i].Cells[j].Value != null)
                    {
                        string name = dataGridView.Rows[i].Cells[j].Value.ToString();
                        clientcells[j].SetCellValue(name);
                    }
                }

            }
            try
            {
                // FileMode.Create overwrites an existing file; if writing fails, the error is
                // shown and the file is not opened.
                FileStream fs = new FileStream(fname, FileMode.Create);
                book.Write(fs);
                fs.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            // Opens the saved workbook with whatever program the system associates with .xlsx.
            System.Diagnostics.Process.Start(fname);
        }
        private void button1_Click_1(object sender, EventArgs e)
        {
        }

        private void btnimport_Click(object sender, EventArgs e)
        {
        }

        private void label1_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Fills the suggestion cache from column index 1 of maintable, only when the cache is
        /// still null.
        /// </summary>
        private void openComboboxTable(object sender)
        {
            ComboBox cb = (ComboBox)sender;
            if (data == null)
            {
                data = new string[maintable.Rows.Count];
                for (int i = 0; i < maintable.Rows.Count; i++)
                {
                    data[i] = maintable.Rows[i][1].ToString();
                }
            }
        }
        
        /// <summary>
        /// Refills the combobox with entries containing the typed text, ignoring case; empty or
        /// whitespace input lists every entry. Any exception is swallowed.
        /// </summary>
        private void comboBox1_TextUpdate(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;

            try
            {
                if (data == null)
                {
                    openComboboxTable(sender);
                }
                var input = cb.Text;
                cb.Items.Clear();
                if (string.IsNullOrWhiteSpace(input)) cb.Items.AddRange(data);
                else
                {
                    var matches = data.Where(x => x.IndexOf(input, StringComparison.CurrentCultureIgnoreCase) != -1).ToArray();

                    if (matches.Count() != 0)
                    {
                        cb.Items.AddRange(matches);
                        cb.Select(cb.Text.Length, 0); // 备注：放在首行也互有影响，这一行可加可不加
                        this.Cursor = Cursors.Default; // 备注：执行完毕后，将鼠标重置

                        //下拉框弹出
                        cb.DroppedDown = true;
                    }
                    else
                    {
                        // With no match, a single empty item keeps the list non-empty, and the
                        // caret is moved to the end of the text.
                        cb.Items.Add("");
                     
                        cb.SelectionStart = cb.Text.Length;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Filters on the name column with LIKE: '*' becomes '%', so "ab*" gives name like 'ab%',
        /// and text without '*' matches whole names only. Single quotes are doubled so they stay
        /// inside the literal.
        /// </summary>
        private void txtkeyword_TextChanged(object sender, EventArgs e)
        {
            string s = txtkeyword.Text;
            if (s=="")
            {
                // Empty text binds maintable straight to the grid, bypassing bindingSource1.
                dataGridView.DataSource = maintable;
                return;
            }
            if(s.Contains('*'))
            {
                s = s.Replace("*", "%");
            }
            string filter = "name like '" + s.Replace("'", "''") + "'";
            DataView dv = new DataView(maintable, filter, "", DataViewRowState.CurrentRows);
            
            dataGridView.DataSource = dv;
        }

      

        private void comboBox1_DropDown(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            if (data == null)
            {
                openComboboxTable(sender);
            }
            // Items are added only while the list is empty, so text already filtered by TextUpdate
            // is not overwritten.
            if (cb.Items.Count == 0)
            {
                cb.Items.AddRange(data);
            }
        }

        private void comboBox1_TextChanged(object sender, EventArgs e)
        {
            txtkeyword.Text = "";
        }

        private void comboBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
   
        }

        private void button1_Click_2(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Inserts a blank row above the current one by appending a row, shifting columns 1 and up
        /// down one row from the end, then setting the current row's columns to "". Column 0 never
        /// moves, so it stays with its row position.
        /// </summary>
        private void toolInsertBlank_Click(object sender, EventArgs e)
        {
            DataRow nowrow;
            // With no bound item under the cursor, the blank row is simply appended.
            if (dataGridView.CurrentRow.DataBoundItem == null)
            {
                DataRow newrow1 = maintable.NewRow();
                maintable.Rows.Add(newrow1);
                return;
            }
            nowrow = (dataGridView.CurrentRow.DataBoundItem as DataRowView).Row;
            if (nowrow == null)
            {
                return;
            }
            int nowrowindex;

            nowrowindex = -1;
            // The position is found by reference in maintable.Rows, so it is the table order, not
            // the order of a filtered view.
            for (int i = 0; i < maintable.Rows.Count; i++)
            {
                if (nowrow == maintable.Rows[i])
                {
                    nowrowindex = i;
                    break;
                }
            }
            if (nowrowindex == -1)
            {
                return;
            }
            DataRow newrow = maintable.NewRow();
            maintable.Rows.Add(newrow);

            // With 5 rows and the current row at index 2, a sixth row is added and values move
            // 4→5, 3→4, 2→3, leaving row 2 to be blanked.
            for (int i = maintable.Rows.Count-1; i > nowrowindex; i--)
            {
                for(int j=1;j< maintable.Columns.Count; j++)
                {
                    maintable.Rows[i][j] = maintable.Rows[i-1][j];
                }
            }
            for(int j = 1; j < maintable.Columns.Count; j++)
            {
                maintable.Rows[nowrowindex][j] = "";
            }

        }

        private void toolpaste_Click(object sender, EventArgs e)
        {
            paste();
        }

        private void toolcopyselection_Click(object sender, EventArgs e)
        {
            // Sends Ctrl+C to the focused control, using the grid's own copy of the selected
            // cells.
            SendKeys.Send("^c");
        }

        private void tooldeleteAll_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定要把所有数据都删除吗?","警告",MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }
            // Deletes every row straight in the database rather than through maintable, then
            // reloads the bz_ table the form shows.
            string sql = "delete from bz_" + tablename;
            db.Execute(sql);
            opentable();
        }

        /// <summary>
        /// The row is only marked deleted in maintable; it leaves the database when the data is
        /// saved.
        /// </summary>
        private void tooldelete_Click(object sender, EventArgs e)
        {
            if (dataGridView.CurrentRow==null)
            {
                return;
            }
            DataRowView todelrow = dataGridView.CurrentRow.DataBoundItem as DataRowView;
            if (todelrow == null)
            {
                return;
            }
            todelrow.Delete();
        }

        /// <summary>
        /// Outside edit mode only edit, copy and export stay enabled.
        /// </summary>
        private void contextMenu_Opening(object sender, CancelEventArgs e)
        {
            toolsavedata.Enabled = isEditing;
            toolInsertBlank.Enabled = isEditing;
            toolpaste.Enabled = isEditing;
            toolImportFromExcel.Enabled = isEditing;
            tooldelete.Enabled = isEditing;
            tooldeleteAll.Enabled = isEditing;
        }

        private void toolImportFromExcel_Click(object sender, EventArgs e)
        {
            ExcelImport.Fill(maintable, dataGridView);
        }

        private void toolsavedata_Click(object sender, EventArgs e)
        {
            // Pending cell and binding edits must be committed before UpdateData, or the last
            // edited value is not saved.
            dataGridView.EndEdit();
            bindingSource1.EndEdit();
            db.UpdateData(maintable);
            // Reloading after the save shows the stored data and rebuilds the columns; the grid
            // then goes back to browse mode.
            opentable();
            isEditing = false;
            dataGridView.ReadOnly = true;
            dataGridView.AllowUserToAddRows = false;
        }
        /// <summary>
        /// Catches Enter before the grid moves to the next row. Enter selects only when the grid
        /// has focus outside edit mode; Escape cancels in any mode.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool bProcess = false;
            int iMsg = msg.WParam.ToInt32();
            if (iMsg == (int)Keys.Enter && dataGridView.Focused && !isEditing)
            {
                if (dataGridView.CurrentRow == null)
                {
                    // Enter with no current row closes the form with Cancel.
                    DialogResult = DialogResult.Cancel;
                }
                else
                {
                    object o = dataGridView.CurrentRow.DataBoundItem;
                    copyfromselect();
                    DialogResult = DialogResult.OK;
                }

                bProcess = true;
                this.Close();
            }
            else if (iMsg == (int)Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                bProcess = true;
                this.Close();
            }
            else
            {
                bProcess = base.ProcessCmdKey(ref msg, keyData);
            }
            return bProcess;
        }

        private void toolExportToExcel_Click(object sender, EventArgs e)
        {
            tosave_npoi();
        }

        private void txtkeyword_KeyDown(object sender, KeyEventArgs e)
        {
            // Down arrow moves focus from the keyword box into the result grid.
            if (e.KeyCode==Keys.Down)
            {
                dataGridView.Focus();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void dataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
           
        }

        private void dataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row, so header clicks never select. In browse mode a
            // single click on a data row selects it and closes the form.
            if(e.RowIndex>=0)
            {
                if (isEditing)
                {
                   
                }
                else
                {
                    copyfromselect();
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }

        private void FmSearch_Shown(object sender, EventArgs e)
        {
            // Focus starts in the keyword box so the user can type a filter at once.
            txtkeyword.Focus();
        }
        /// <summary>
        /// Browse mode when false and edit mode when true; set by toolEditData_Click, cleared by
        /// Load and toolsavedata_Click, and read by the menu, click and key handlers.
        /// </summary>
        bool isEditing = false;
        /// <summary>
        /// Edit mode binds maintable directly, which drops any keyword filter, and lets the user
        /// add rows.
        /// </summary>
        private void toolEditData_Click(object sender, EventArgs e)
        {
            isEditing=true;
            dataGridView.DataSource = maintable;
            dataGridView.ReadOnly = false;
            dataGridView.AllowUserToAddRows = true;
        }
    }
}
