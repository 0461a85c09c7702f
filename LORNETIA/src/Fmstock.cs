/*
 * A Windows form that totals stock per item for one bill type. On Load, and again after the field
 * editor closes with OK, getmaindesignData reads the field definitions into `fields` (the columns
 * to group by) and `qtyfield` (the columns to sum), and sets `fieldok`. btnsum_Click and
 * btnByCondition_Click_1 each build one aggregate SQL query from that state, the date pickers and
 * a text filter. They bind the result to the grid through bindingSource1. The grid can then be
 * exported to an .xlsx file, searched row by row with the keyword box, or copied to the clipboard.
 * `db` and `billtype` must be set before the form loads.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace LORNETIA
{
    public class Fmstock : Form
    {
        public DataGridView grid;
        public DataGridView griddetail;
        public string sqlstatement = "";
        public string sqlstatementcopy = "";
        public Database db;
        public DataTable maintable;
        public string billtype = "";
        DataTable maindesign;
        DataTable detaildesign;
        string startdate = "";
        string enddate = "";
        public Fmdanju fmdanju;
        int idno = 3;
        /// <summary>
        /// Row index where the next keyword search starts. Each hit moves it past that row, and a
        /// full pass with no hit resets it to 0.
        /// </summary>
        int ii;
        string deletedId = "";
        bool onprint;
        /// <summary>
        /// Result of the last getmaindesignData call. Both query buttons do nothing while it is
        /// false.
        /// </summary>
        bool fieldok;
        /// <summary>
        /// Comma-separated columns whose D flag is true, for example "shuliang,jine". Each one
        /// becomes a sum(...) in the query.
        /// </summary>
        string qtyfield = "";
        /// <summary>
        /// Comma-separated displayed columns that are not summed, for example "mingcheng,guige".
        /// The list is used both as the select list and as the GROUP BY list.
        /// </summary>
        string fields = "";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label1;
        private CustomDataGridView dataGridView;
        private System.Windows.Forms.Button btnexport;
        private System.Windows.Forms.Button btnsum;
        private System.Windows.Forms.TextBox txtkeyword;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DateTimePicker dtp1;
        private System.Windows.Forms.DateTimePicker dtp2;
        private System.Windows.Forms.Button btnmodify;
        private System.Windows.Forms.TextBox txtWord;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListBox lbxAllfield;
        private System.Windows.Forms.Label lblselectfield;
        private System.Windows.Forms.Label lblSelectedField;
        private System.Windows.Forms.TextBox txtBycondition;
        private System.Windows.Forms.Button btnByCondition;
        private System.Windows.Forms.Button btnCopyTo;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;

        public Fmstock()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Sets the default range from 730 days ago to tomorrow, so the range runs past today's
        /// date.
        /// </summary>
        public void initdate()
        {
            dtp1.Value = DateTime.Now.AddDays(-730);
            dtp2.Value = DateTime.Now.AddDays(1);
        }


        /// <summary>
        /// Rebuilds the field list box and recomputes `fields` and `qtyfield`. It returns true only
        /// when definition rows exist and at least one of them is a summed column.
        /// </summary>
        private bool getmaindesignData()
        {
            lbxAllfield.Items.Clear();
            // The stock fields are the rows btnmodify's field editor writes: A the column, B its title, D a summed quantity.
            maindesign = db.queryTable("select A, B as I, D from z_w_billdefine where billtype=@billtype and tablename='zhidanshezhi' order by id", "@billtype", billtype);
            int countzhunce = 0;
            fields = "";
            qtyfield = "";

            if (maindesign != null)
            {
                for (int i = 0; i < maindesign.Rows.Count; i++)
                {
                    DataRow drowt = maindesign.Rows[i];

                    string col = drowt["A"].ToString();
                    string FM10C = drowt["I"].ToString();

                    // A row counts as displayed only when its title is non-empty and differs from
                    // its column name; other rows are skipped entirely. Example:
                    // mingcheng/Name/false goes to `fields`, shuliang/Qty/true goes to `qtyfield`.
                    if (FM10C != col && FM10C != "")
                    {
                        lbxAllfield.Items.Add(col + ";" + FM10C);
                        // D must convert to bool; a DBNull value makes Convert.ToBoolean throw.
                        if (Convert.ToBoolean(drowt["D"]))
                        {
                            countzhunce++;
                            if (qtyfield != "")
                            {
                                qtyfield = qtyfield + ",";
                            }
                            qtyfield = qtyfield + col;
                        }
                        else
                        {
                            if (fields != "")
                            {
                                fields = fields + ",";
                            }
                            fields = fields + col;
                        }
                    }
                }
            }

            // This check runs after the loop, so the list box is already cleared even when no
            // definitions are found.
            if (maindesign == null || maindesign.Rows.Count < 1)
            {
                MessageBox.Show("未找到单据的显示字段名称，请联系管理员");
                return false;
            }

            // Without a summed column the query would have nothing to total, so querying stays
            // disabled.
            if (countzhunce == 0)
            {
                MessageBox.Show("未找到准确单据数据的字段名称，故不能进行库存量准确计算");
                return false;
            }

            return true;
        }


        private void Fmstock_Load(object sender, EventArgs e)
        {
            initdate();

            sqlstatement = "";
            sqlstatementcopy = "";

            // The definitions are loaded only here and after the field editor, so changes made
            // elsewhere appear only on reload.
            fieldok = getmaindesignData();
        }

        private void btnBycondition_Click(object sender, EventArgs e)
        {
        }

        private void btnquery_Click(object sender, EventArgs e)
        {
        }

        //主表关联字段
        private string getMainField()
        {

            String fields = "";

            int count = maindesign.Rows.Count;

            for (int i = 0; i < count; i++)
            {
                DataRow row = maindesign.Rows[i];

                string col = row["A"].ToString();
                string FM10C = row["I"].ToString();

                if (FM10C != col && FM10C != "")
                {
                    if (fields != "")
                    {
                        fields = fields + ",";
                    }

                    // Uses the row's 1-based position, not its column name. If rows 1 and 3 are
                    // displayed, the result is "m.1,m.3".
                    fields = fields + "m." + (i + 1).ToString();
                }
            }

            // When no row is displayed, it falls back to "*" and shows a warning.
            if (fields == "")
            {
                fields = "*";
                MessageBox.Show("未找到显示字段，无法进行查询");
            }

            return fields;


        }

        //子表相关字段
        private string getDetailField()
        {

            String fields = "";

            int count = detaildesign.Rows.Count;

            for (int i = 0; i < count; i++)
            {
                DataRow row = detaildesign.Rows[i];

                string col = row["A"].ToString();
                string FM10C = row["I"].ToString();

                if (FM10C != col && FM10C != "")
                {
                    if (fields != "")
                    {
                        fields = fields + ",";
                    }

                    // Unlike getMainField, this prefixes the column name itself, for example
                    // "d.guige".
                    fields = fields + "d." + col;
                }
            }

            if (fields == "")
            {
                fields = "*";
                MessageBox.Show("未找到显示字段，无法进行查询");
            }

            return fields;
        }

        private void btnquerybydate_Click(object sender, EventArgs e)
        {
            
        }

        private void btnsum_Click(object sender, EventArgs e)
        {
            if (!fieldok)
            {
                return;
            }

            // Both dates are re-read here, so the query does not depend on the ValueChanged
            // handlers having run.
            startdate = dtp1.Value.ToString("d");
            enddate = dtp2.Value.ToString("d");

            string sqlt="";

            sqlt = fields;
            // fieldok guarantees `qtyfield` is non-empty, so every element of the split is a
            // column name.
            string[] qr = qtyfield.Split(',');
            string totalqty = "";
            //求和部分对，
            for (int i = 0; i < qr.Length; i++)
            {
                // Example: with fields "mingcheng" and qtyfield "shuliang,jine", sqlt becomes
                // "mingcheng,sum(shuliang) as shuliang,sum(jine) as jine".
                sqlt = sqlt + "," + "sum(" + qr[i] + ") as " + qr[i];

                // Only the first summed column goes into HAVING. A group whose first total is zero
                // is dropped even if its other totals are not.
                if (i == 0)
                {
                    totalqty = " having sum(" + qr[i] + ")<>0";
                }

            }

            // Doubling single quotes keeps the keyword inside the SQL string literal.
            string keyword = txtWord.Text.Trim().Replace("'", "''");

            string selectStr = "SELECT *  FROM  [" + billtype + "]  where " + "riqi between '" + startdate + "' and '" + enddate + "'";

            if (keyword != "")
            {
                // A keyword matches if it appears in any of the three columns.
                selectStr = selectStr + " and (mingcheng like '%" + keyword + "%' or guige like '%" + keyword + "%' or beizhu like '%" + keyword + "%') ";
            }
            




            // Columns are cleared and re-added on every query, so field edits show up at once.
            // Because AutoGenerateColumns is false, the grid shows only these columns.
            dataGridView.Columns.Clear();

            //设置DataGridView自动生成列为false 
            //如果这里不设置为false，那么DataGridView在绑定数据源的时候自动生成的列将会是绑定行数据中包含的列，而不是用户自经设置的列
            dataGridView.AutoGenerateColumns = false;


            int count = maindesign.Rows.Count;

            for (int i = 0; i < count; i++)
            {
                DataRow row = maindesign.Rows[i];

                string col = row["A"].ToString();
                string FM10C = row["I"].ToString();
                string mc = col;

                if (FM10C != col && FM10C != "")
                {
                    // One grid column is added per displayed definition row, in definition order,
                    // and summed columns are included. Their names match the aliases the query
                    // gives the sums.
                    dataGridView.Columns.Add(db.NewTextBoxColumn(FM10C, mc, false, 80));
                }
            }


            string froms = ") t group by " + fields + totalqty;
            // The final shape is: select mingcheng,sum(shuliang) as shuliang from (SELECT * FROM
            // [billtype] where riqi between 'start' and 'end') t group by mingcheng having
            // sum(shuliang)<>0.
            selectStr = "select " + sqlt + " from (" + selectStr + froms;
            maintable = db.queryTable(selectStr);

            // Binding through bindingSource1 rather than directly lets the grid use the defined
            // columns over the new table.
            bindingSource1.DataSource = maintable;

            dataGridView.DataSource = bindingSource1;
        }

        private void btnexport_Click(object sender, EventArgs e)
        {
            tosave_npoi();
        }


        private void tosave_npoi()
        {
            System.Windows.Forms.SaveFileDialog sf = new SaveFileDialog();
            sf.Filter = "Excel(*.xlsx)|*.xlsx";
            // Cancelling the dialog exits before any workbook is built.
            if (sf.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string path = sf.FileName;
            //创建一个文档流
            NPOI.SS.UserModel.IWorkbook workbook = new NPOI.XSSF.UserModel.XSSFWorkbook();
            workbook.CreateSheet("Sheet1");

            NPOI.XSSF.UserModel.XSSFSheet sheet = (NPOI.XSSF.UserModel.XSSFSheet)workbook.GetSheet("Sheet1");
            //写入表头 

            //这里假设第一行为列名row
            //取出列数
            int columnNum = dataGridView.ColumnCount;
            NPOI.XSSF.UserModel.XSSFRow headerRow = (NPOI.XSSF.UserModel.XSSFRow)sheet.CreateRow(0);//在Excel中创建一行
            NPOI.XSSF.UserModel.XSSFCell[] headercell = new NPOI.XSSF.UserModel.XSSFCell[columnNum];
            for (int i = 0; i < columnNum; i++)//循环表头将其值放入单元格
            {
                headercell[i] = (NPOI.XSSF.UserModel.XSSFCell)headerRow.CreateCell(i);
                string cellValue = dataGridView.Columns[i].HeaderText;
                headercell[i].SetCellValue(cellValue);
            }

            //读取内容
            for (int j = 0; j < dataGridView.Rows.Count; j++)
            {
                //创建第j行
                NPOI.XSSF.UserModel.XSSFRow rowtemp = (NPOI.XSSF.UserModel.XSSFRow)sheet.CreateRow(j + 1);
                NPOI.XSSF.UserModel.XSSFCell[] maincell = new NPOI.XSSF.UserModel.XSSFCell[columnNum];
                for (int i = 0; i < columnNum; i++)
                {
                    maincell[i] = (NPOI.XSSF.UserModel.XSSFCell)rowtemp.CreateCell(i);
                    // A null cell value leaves an empty cell.
                    if (dataGridView.Rows[j].Cells[i].Value != null)
                    {
                        string cellValue = dataGridView.Rows[j].Cells[i].Value.ToString();

                        // Only the last column has its True/False strings replaced by the two
                        // fixed labels.
                        if (i == (columnNum - 1))//最后一个字段
                        {
                            if (cellValue == "True")
                            {
                                cellValue = "是";
                            }
                            else if (cellValue == "False")
                            {
                                cellValue = "否";
                            }
                        }

                        maincell[i].SetCellValue(cellValue);
                    }
                }
            }

            // If the write fails, the error is shown and the method returns before trying to open
            // the file.
            try
            {
                //向excel中写入文件     
                FileStream fs = new FileStream(path, FileMode.Create);
                workbook.Write(fs);
                fs.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            // Opens the saved file with the program the shell associates with .xlsx.
            System.Diagnostics.Process.Start(path);
        }
        /// <summary>
        /// Each Enter moves to the next row that contains the keyword. Rows are scanned from `ii`
        /// onward and cells left to right, and the search wraps after a pass with no hit.
        /// </summary>
        private void txtkeyword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {

                if (txtkeyword.Text == "")
                {
                    return;
                }


                if (dataGridView.Rows.Count == 0)
                {
                    MessageBox.Show("表格记录为空，不能定位");
                    return;
                }

                // Clearing the current cell first means a search with no hit leaves nothing
                // current.
                dataGridView.CurrentCell = null;
                string keyWord = txtkeyword.Text;
                for (int i = ii; i < dataGridView.Rows.Count; i++)
                {
                    for (int j = 0; j < dataGridView.Columns.Count; j++)
                    {
                        if ((dataGridView.Rows[i].Cells[j].Value != null) && (dataGridView.Rows[i].Cells[j].Value.ToString().Contains(keyWord)))
                        {
                            dataGridView.Rows[i].Selected = true;//被选中的行显示状况
                            dataGridView.CurrentCell = dataGridView.Rows[i].Cells[j];     //设置的列不能大于每一行的数据量
                            // Moving past the whole row means further matches in that same row are
                            // not visited.
                            ii = i + 1;
                            return;
                        }

                    }
                }

                //如果本地循环完，准备重新开始循序
                ii = 0;

            }
        }

        private void txtkeyword_TextChanged(object sender, EventArgs e)
        {
        }




        /// <summary>
        /// Turns a one- or two-letter column label into "A" plus its number, counting A as 1. "C"
        /// gives A3; "AB" gives 1*26+2, so A28. Any other length returns "". Letters are taken as
        /// uppercase.
        /// </summary>
        public string columnnameconvert(string sourcename)
        {
            string aimname = "";

            if (sourcename.Length == 1)
            {
                int x = sourcename[0] - 64;


                aimname = "A" + x.ToString();
            }
            else if (sourcename.Length == 2)
            {
                char first = sourcename[0];
                char second = sourcename[1];

                int firstindex = first - 64;
                int secondindex = second - 64;
                int bh = firstindex * 26 + secondindex;

                aimname = "A" + bh.ToString();

            }


            return aimname;


        }
        private void dataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dtp1_ValueChanged(object sender, EventArgs e)
        {
            // Keeps startdate in step with the picker; the query buttons also re-read both dates
            // themselves.
            startdate = dtp1.Value.ToString("d");
        }

        private void dtp2_ValueChanged(object sender, EventArgs e)
        {
            enddate = dtp2.Value.ToString("d");
        }

        /// <summary>
        /// Opens the field editor on the same definition table that getmaindesignData reads.
        /// </summary>
        private void btnmodify_Click(object sender, EventArgs e)
        {
            Fmfielddefine fm = new Fmfielddefine();
            fm.title = "字段设置";
            fm.tablename = "zhidanshezhi";
            fm.billtype = billtype;
            fm.fieldcount = 44;
            fm.showgroupBoxformula = false;
            fm.db = db;

            if (fm.ShowDialog() == DialogResult.OK)
            {
                // Reloading only on OK means a cancelled edit keeps the current fields and
                // fieldok.
                fieldok = getmaindesignData();
            }


            fm.Close();


        }

        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void txtWord_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Enter only moves focus to the sum button; a second Enter or a click runs the
                // query.
                btnsum.Focus();
            }
        }


        private void lbxAllfield_Click(object sender, EventArgs e)
        {
            if (lbxAllfield.SelectedItem == null)
            {
                return;
            }

            // List items have the form "column;title". The whole string is stored in
            // lblSelectedField, and btnByCondition_Click_1 later splits it.
            string selectfiedl = lbxAllfield.SelectedItem.ToString();

            lblSelectedField.Text = selectfiedl;


            // Enabling the button here makes sure a field was picked before that query can run.
            btnByCondition.Enabled = true;

            btnByCondition.Text = "按" + selectfiedl + "查询";
        }

        /// <summary>
        /// Runs the same aggregate query as btnsum_Click, but replaces the keyword filter with a
        /// LIKE test on the picked field.
        /// </summary>
        private void btnByCondition_Click_1(object sender, EventArgs e)
        {
            if (!fieldok)
            {
                return;
            }

            startdate = dtp1.Value.ToString("d");
            enddate = dtp2.Value.ToString("d");

            string sqlt = "";

            sqlt = fields;
            string[] qr = qtyfield.Split(',');
            string totalqty = "";
            //求和部分对，
            for (int i = 0; i < qr.Length; i++)
            {
                sqlt = sqlt + "," + "sum(" + qr[i] + ") as " + qr[i];

                if (i == 0)
                {
                    totalqty = " having sum(" + qr[i] + ")<>0";
                }

            }

            string selectStr = "SELECT *  FROM  [" + billtype + "]  where " + "riqi between '" + startdate + "' and '" + enddate + "'";

            

            //查询字段
            string allfield = lblSelectedField.Text;
            // The label always contains ';' here, because the button is enabled only after a list
            // item is copied into it. The part before the semicolon is the column name.
            int len = allfield.IndexOf(';');
            string field=allfield.Substring(0,len);

            // Quotes are doubled as in btnsum_Click. Empty text gives like '%%', which filters
            // nothing but NULLs.
            selectStr = selectStr + " AND (" + field + " like '%" + txtBycondition.Text.Replace("'", "''") + "%') ";


            dataGridView.Columns.Clear();

            //设置DataGridView自动生成列为false 
            //如果这里不设置为false，那么DataGridView在绑定数据源的时候自动生成的列将会是绑定行数据中包含的列，而不是用户自经设置的列
            dataGridView.AutoGenerateColumns = false;


            int count = maindesign.Rows.Count;

            for (int i = 0; i < count; i++)
            {
                DataRow row = maindesign.Rows[i];

                string col = row["A"].ToString();
                string FM10C = row["I"].ToString();
                string mc = col;

                if (FM10C != col && FM10C != "")
                {
                    dataGridView.Columns.Add(db.NewTextBoxColumn(FM10C, mc, false, 80));
                }
            }


            string froms = ") t group by " + fields + totalqty;
            selectStr = "select " + sqlt + " from (" + selectStr + froms;
            maintable = db.queryTable(selectStr);

            bindingSource1.DataSource = maintable;

            dataGridView.DataSource = bindingSource1;
        }

        private void btnCopyTo_Click(object sender, EventArgs e)
        {
            // The message box comes first. After it closes, focus and selection go to the grid, so
            // the Ctrl+C keystroke copies all rows through the grid's clipboard support.
            MessageBox.Show("光标将聚焦到表格中，按确定将复制所有记录。然后自行粘贴 ");
            dataGridView.Focus();
            dataGridView.SelectAll();
            SendKeys.Send("^c");
        }

        private void dataGridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
        }

        private void dataGridView_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container that owns bindingSource1 before the base form is disposed.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates, lays out and wires the controls. btnByCondition starts disabled, and dtp1's
        /// fixed value is replaced by initdate on Load. AllowUserToAddRows is false, so Rows.Count
        /// counts only data rows, which the export and search loops rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnsum = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnexport = new System.Windows.Forms.Button();
            this.txtkeyword = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.dtp1 = new System.Windows.Forms.DateTimePicker();
            this.dtp2 = new System.Windows.Forms.DateTimePicker();
            this.btnmodify = new System.Windows.Forms.Button();
            this.txtWord = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lbxAllfield = new System.Windows.Forms.ListBox();
            this.lblselectfield = new System.Windows.Forms.Label();
            this.lblSelectedField = new System.Windows.Forms.Label();
            this.txtBycondition = new System.Windows.Forms.TextBox();
            this.btnByCondition = new System.Windows.Forms.Button();
            this.btnCopyTo = new System.Windows.Forms.Button();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.dataGridView = new CustomDataGridView();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // btnsum
            // 
            this.btnsum.Location = new System.Drawing.Point(960, 13);
            this.btnsum.Margin = new System.Windows.Forms.Padding(4);
            this.btnsum.Name = "btnsum";
            this.btnsum.Size = new System.Drawing.Size(110, 36);
            this.btnsum.TabIndex = 7;
            this.btnsum.Text = "";
            this.btnsum.UseVisualStyleBackColor = true;
            this.btnsum.Click += new System.EventHandler(this.btnsum_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(438, 27);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(67, 15);
            this.label7.TabIndex = 2;
            this.label7.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(176, 26);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "";
            // 
            // btnexport
            // 
            this.btnexport.Location = new System.Drawing.Point(789, 288);
            this.btnexport.Margin = new System.Windows.Forms.Padding(4);
            this.btnexport.Name = "btnexport";
            this.btnexport.Size = new System.Drawing.Size(113, 29);
            this.btnexport.TabIndex = 6;
            this.btnexport.Text = "";
            this.btnexport.UseVisualStyleBackColor = true;
            this.btnexport.Click += new System.EventHandler(this.btnexport_Click);
            // 
            // txtkeyword
            // 
            this.txtkeyword.Location = new System.Drawing.Point(368, 296);
            this.txtkeyword.Margin = new System.Windows.Forms.Padding(4);
            this.txtkeyword.Name = "txtkeyword";
            this.txtkeyword.Size = new System.Drawing.Size(413, 25);
            this.txtkeyword.TabIndex = 10;
            this.txtkeyword.TextChanged += new System.EventHandler(this.txtkeyword_TextChanged);
            this.txtkeyword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtkeyword_KeyPress);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(61, 300);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(308, 15);
            this.label8.TabIndex = 9;
            this.label8.Text = "";
            // 
            // dtp1
            // 
            this.dtp1.CustomFormat = "d";
            this.dtp1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp1.Location = new System.Drawing.Point(254, 22);
            this.dtp1.Margin = new System.Windows.Forms.Padding(4);
            this.dtp1.Name = "dtp1";
            this.dtp1.Size = new System.Drawing.Size(175, 25);
            this.dtp1.TabIndex = 11;
            this.dtp1.Value = new System.DateTime(2019, 4, 11, 10, 42, 0, 0);
            this.dtp1.ValueChanged += new System.EventHandler(this.dtp1_ValueChanged);
            // 
            // dtp2
            // 
            this.dtp2.CustomFormat = "d";
            this.dtp2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp2.Location = new System.Drawing.Point(521, 19);
            this.dtp2.Margin = new System.Windows.Forms.Padding(4);
            this.dtp2.Name = "dtp2";
            this.dtp2.Size = new System.Drawing.Size(187, 25);
            this.dtp2.TabIndex = 12;
            this.dtp2.ValueChanged += new System.EventHandler(this.dtp2_ValueChanged);
            // 
            // btnmodify
            // 
            this.btnmodify.Location = new System.Drawing.Point(43, 19);
            this.btnmodify.Margin = new System.Windows.Forms.Padding(4);
            this.btnmodify.Name = "btnmodify";
            this.btnmodify.Size = new System.Drawing.Size(125, 36);
            this.btnmodify.TabIndex = 13;
            this.btnmodify.Text = "";
            this.btnmodify.UseVisualStyleBackColor = true;
            this.btnmodify.Click += new System.EventHandler(this.btnmodify_Click);
            // 
            // txtWord
            // 
            this.txtWord.Location = new System.Drawing.Point(809, 19);
            this.txtWord.Margin = new System.Windows.Forms.Padding(4);
            this.txtWord.Name = "txtWord";
            this.txtWord.Size = new System.Drawing.Size(143, 25);
            this.txtWord.TabIndex = 14;
            this.txtWord.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWord_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(734, 26);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 15);
            this.label3.TabIndex = 15;
            this.label3.Text = "";
            // 
            // lbxAllfield
            // 
            this.lbxAllfield.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbxAllfield.FormattingEnabled = true;
            this.lbxAllfield.ItemHeight = 17;
            this.lbxAllfield.Location = new System.Drawing.Point(52, 84);
            this.lbxAllfield.Margin = new System.Windows.Forms.Padding(4);
            this.lbxAllfield.Name = "lbxAllfield";
            this.lbxAllfield.Size = new System.Drawing.Size(159, 191);
            this.lbxAllfield.TabIndex = 28;
            this.lbxAllfield.Click += new System.EventHandler(this.lbxAllfield_Click);
            // 
            // lblselectfield
            // 
            this.lblselectfield.AutoSize = true;
            this.lblselectfield.Location = new System.Drawing.Point(49, 62);
            this.lblselectfield.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblselectfield.Name = "lblselectfield";
            this.lblselectfield.Size = new System.Drawing.Size(157, 15);
            this.lblselectfield.TabIndex = 29;
            this.lblselectfield.Text = "";
            // 
            // lblSelectedField
            // 
            this.lblSelectedField.AutoSize = true;
            this.lblSelectedField.Location = new System.Drawing.Point(255, 65);
            this.lblSelectedField.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSelectedField.Name = "lblSelectedField";
            this.lblSelectedField.Size = new System.Drawing.Size(52, 15);
            this.lblSelectedField.TabIndex = 30;
            this.lblSelectedField.Text = "";
            // 
            // txtBycondition
            // 
            this.txtBycondition.Location = new System.Drawing.Point(235, 91);
            this.txtBycondition.Margin = new System.Windows.Forms.Padding(4);
            this.txtBycondition.Name = "txtBycondition";
            this.txtBycondition.Size = new System.Drawing.Size(168, 25);
            this.txtBycondition.TabIndex = 31;
            // 
            // btnByCondition
            // 
            this.btnByCondition.Enabled = false;
            this.btnByCondition.Location = new System.Drawing.Point(235, 146);
            this.btnByCondition.Margin = new System.Windows.Forms.Padding(4);
            this.btnByCondition.Name = "btnByCondition";
            this.btnByCondition.Size = new System.Drawing.Size(169, 46);
            this.btnByCondition.TabIndex = 32;
            this.btnByCondition.Text = "";
            this.btnByCondition.UseVisualStyleBackColor = true;
            this.btnByCondition.Click += new System.EventHandler(this.btnByCondition_Click_1);
            // 
            // btnCopyTo
            // 
            this.btnCopyTo.Location = new System.Drawing.Point(1008, 288);
            this.btnCopyTo.Margin = new System.Windows.Forms.Padding(4);
            this.btnCopyTo.Name = "btnCopyTo";
            this.btnCopyTo.Size = new System.Drawing.Size(113, 29);
            this.btnCopyTo.TabIndex = 34;
            this.btnCopyTo.Text = "";
            this.btnCopyTo.UseVisualStyleBackColor = true;
            this.btnCopyTo.Click += new System.EventHandler(this.btnCopyTo_Click);
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.EnterKeyTo = DataGridViewEnterKeyTo.NextColumn;
            this.dataGridView.Location = new System.Drawing.Point(52, 330);
            this.dataGridView.Margin = new System.Windows.Forms.Padding(4);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersWidth = 51;
            this.dataGridView.RowTemplate.Height = 23;
            this.dataGridView.Size = new System.Drawing.Size(1348, 440);
            this.dataGridView.TabIndex = 0;
            this.dataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellContentClick);
            this.dataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
            this.dataGridView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView_RowPostPaint);
            this.dataGridView.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dataGridView_RowPrePaint);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(507, 202);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(489, 15);
            this.label2.TabIndex = 35;
            this.label2.Text = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(507, 232);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(594, 15);
            this.label4.TabIndex = 36;
            this.label4.Text = "";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(509, 260);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(277, 15);
            this.label5.TabIndex = 37;
            this.label5.Text = "";
            // 
            // Fmstock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1415, 812);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnCopyTo);
            this.Controls.Add(this.btnByCondition);
            this.Controls.Add(this.txtBycondition);
            this.Controls.Add(this.lblSelectedField);
            this.Controls.Add(this.lblselectfield);
            this.Controls.Add(this.lbxAllfield);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtWord);
            this.Controls.Add(this.btnmodify);
            this.Controls.Add(this.dtp2);
            this.Controls.Add(this.dtp1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btnexport);
            this.Controls.Add(this.btnsum);
            this.Controls.Add(this.txtkeyword);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataGridView);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "Fmstock";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Fmstock_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
