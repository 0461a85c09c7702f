/*
 * Lets the user pick, create, reorder, delete and exchange templates for bill types kept in the
 * billtypedef table, and hands the chosen type number back to the caller through selectbilltype.
 * The grid is bound to billtypedef ordered by vieworder, and openbilltype reloads it after each
 * change made while the form stays open. A new type gets a number from a counter in syssetup,
 * settings rows and views from addbillsettings, a page file under modal, and seeded rows in the
 * field table. Templates carry formulas and per-field text, which are copied between the .idt file
 * and the formula and field tables in both directions. The caller must set db before the form
 * loads.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Configuration;

namespace LORNETIA
{
    public partial class Fmselectbill : Form
    {
        /// <summary>
        /// Rows of billtypedef bound to the grid. Each openbilltype call replaces this table, so a
        /// DataRow taken before a reload belongs to the old table.
        /// </summary>
        private DataTable maintable;
        /// <summary>
        /// Must be assigned before the form is shown, because Load calls openbilltype, which
        /// queries through it at once.
        /// </summary>
        public Database db;
        /// <summary>
        /// The chosen or newly created type number (txlx&lt;n&gt;) that the caller reads after the
        /// form closes. It stays empty if the form is closed without a choice.
        /// </summary>
        public string selectbilltype = "";
        public string result = "";
        public string billtitle = "";
        public string defaultprinter = "";
        int num_col = 65;    //主表字段最大数
        /// <summary>
        /// Header rows seeded for each type: 65 rows, named A through BM by the letter scheme used
        /// below.
        /// </summary>
        int main_fieldcount = 65;  //主表字段数
        /// <summary>
        /// Body rows seeded for a type whose template has a detail band: 44 rows, named A through
        /// AR.
        /// </summary>
        int detail_fieldcount = 44;  //表体字段数

        public string power = "";

        public Fmselectbill()
        {
            InitializeComponent();
        }

        private void btnselect_Click(object sender, EventArgs e)
        {
            copyfromselect();
        }

        private void Fmselectbill_Load(object sender, EventArgs e)
        {
            openbilltype();
           
            System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // The StartBillPrint key must exist in appSettings, because the indexer returns null
            // for a missing key and reading Value would then throw. Only the exact value YES
            // checks the box, and cbxStartBillPrint_Click writes either YES or an empty string.
            if(config.AppSettings.Settings["StartBillPrint"].Value=="YES")
            {
                cbxStartBillPrint.Checked = true;
            }
            else
            {
                cbxStartBillPrint.Checked = false;
            }
            toolcurrentuser.Text="当前用户："+UserInfo.username;
        }

        public void openbilltype()
        {
            string SQL = "";
            // The ORDER BY makes grid row order match vieworder order, which btnup, btndown and
            // move depend on.
            SQL = "select * from billtypedef order by vieworder ";
            // Columns are cleared and auto-generation is turned off before binding. The grid then
            // shows only the columns from GetBilltypeCols rather than one per table column, and
            // repeated reloads do not add the columns again.
            dataGridView.Columns.Clear();
            dataGridView.AutoGenerateColumns = false;
            maintable = db.queryTable(SQL);
            dataGridView.DataSource = maintable;
            dataGridView.Columns.AddRange(db.GetBilltypeCols());
        }

        public void copyfromselect()
        {
            // Shared by the select button and cell double-click. It reads CurrentRow rather than
            // the clicked cell, so a double-click on a header acts on whichever row is current.
            if (dataGridView.CurrentRow == null)
            {
                System.Windows.Forms.MessageBox.Show("选择要复制的单据类型");
                return;
            }
            // DataBoundItem is a DataRowView because the grid is bound to a DataTable; its Row
            // gives access to billtypeno.
            DataRow dr = (dataGridView.CurrentRow.DataBoundItem as DataRowView).Row;
            selectbilltype = dr["billtypeno"].ToString();
            // Closing the form is how the choice is returned: the caller reads selectbilltype
            // afterwards.
            this.Close();
        }

        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            copyfromselect();
        }

        private void btnnewbill_Click(object sender, EventArgs e)
        {
            // The title becomes the billtypedef description, the modulename and the z_w_bill
            // title, so an empty title is refused before any number is used.
            if(txttitle.Text=="")
            {
                System.Windows.Forms.MessageBox.Show("请输入要复制新单的名称");
                return;
            }
            string SQL = "";
            string ret= "";
            // ret starts empty, so this block runs on every call and allocates the next number.
            // Example: if vibsetup0 holds 7, the result is txlx8, and both 8 and vc1 = txlx8 are
            // written back. The counter advances before the insert, so a later failure still
            // leaves that number used.
            if(ret=="")
            {
                SQL = "select vibsetup0 from syssetup where vcname='ArmsyS'";
                int newbilltype = Convert.ToInt32(db.queryFieldValue(SQL));
                newbilltype++;
                ret = "txlx" + newbilltype.ToString();
                SQL = "update syssetup set vc1='" + ret + "', vibsetup0=" + newbilltype.ToString() + " where vcname= 'ArmsyS'";  //sql语句
                db.Execute(SQL);
            }

             // Single quotes in the title are doubled for the literal description, while
             // modulename gets the same text as a parameter.
             SQL = "insert into billtypedef(description,note,billtypeno,basebillTypeNo,dllname,datasetname,modulename) "
             + " values('" + txttitle.Text.Replace("'", "''") + "','','" + ret + "','','','DSPZ',@modulename) ";

            db.Execute(SQL, "@modulename", txttitle.Text);
            // Must run after txttitle is checked, because addbillsettings reads it for the
            // z_w_bill title.
            addbillsettings(ret);

            // The page file is named <no>分.idt, the same path that export and import read, and
            // starts as a copy of default原1.idt. The true argument overwrites any file already at
            // that name.
            string strdir = Application.StartupPath + @"\modal\" + ret + "分.idt";
            string softfile = Application.StartupPath + @"\modal\default原1.idt";
            bool bl = true;
            File.Copy(softfile, strdir, bl);

            string max_vieworder = "0";

            // Clears any header rows under the new number. The select that follows uses the same
            // filter and returns an empty table that only supplies the schema for the new rows.
            SQL = "delete from field where billno = '" + ret + "' and viewpart= '" + max_vieworder + "' ";
            db.Execute(SQL);

            DataTable mdt = null;
            SQL = "select * from field where billno='" + ret + "' and viewpart= '" + max_vieworder + "' ";
            mdt = db.GetFielddesignTable(SQL);

            for (int i = 0; i < main_fieldcount; i++ )
            {
                DataRow dr = mdt.NewRow();
                string letter = "";
                // Rows get spreadsheet-style names from their 0-based index. Indexes 0 to 25 give
                // A to Z. From 26 on, temp = i + 1 is split in base 26, and a remainder of 0 is
                // taken as Z. Examples: i = 26 gives temp 27, high 1, low 1, so AA. i = 51 gives
                // temp 52 and low 0, which becomes high 1, low 26, so AZ. i = 64 gives temp 65,
                // high 2, low 13, so BM.
                if (i < 26)
                    letter = Convert.ToString(Convert.ToChar(i + 65));
                else
                {
                    int temp = i + 1;
                    int high = temp / 26;
                    int low = temp % 26;
                    if (low == 0)
                    {
                        high--;
                        low = 26;
                    }
                    letter = Convert.ToChar(high + 64).ToString() + Convert.ToChar(low + 64).ToString();
                }
                dr["description"] = letter;
                // Here both description and field take the letter, and the width is 90. The
                // template paths leave field empty and use width 130 for header rows.
                dr["field"] = letter;
                dr["fieldwidth"] = 90;
                dr["needpick"] = false;
                dr["defaultvalue"] = "";
                dr["lookuptable"] = "";
                dr["billno"] = ret;
                dr["viewpart"] = max_vieworder;


                mdt.Rows.Add(dr);
            }

            // All 65 new rows are written in a single UpdateData call.
            db.UpdateData(mdt);

            // Removes any formula row under vieworder 0 for the new number, so a type made this
            // way starts without header formulas.
            SQL = "delete from formula where billtypeno='" + ret + "' and vieworder='" + max_vieworder + "' ";

            db.Execute(SQL);

            MessageBox.Show("添加成功");

            // Unlike the template path, this path returns the new type to the caller at once by
            // closing the form.
            selectbilltype = ret;

            this.Close();

        }

        private void btnselectmodel_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Iprinter File|*.idt";    //设置openFileDialog的后缀名过滤：只显示idt文件
            string filepath = Application.StartupPath + @"\modal";
            openFileDialog.InitialDirectory = filepath;

            // Cancelling returns before any number is allocated or any row is written.
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
 
            string SQL = "";
            string ret = "";
            // Same allocation as btnnewbill: the counter in the ArmsyS row is read, raised by one
            // and stored, giving txlx<n>.
            if (ret == "")
            {
                SQL = "select vibsetup0 from syssetup where vcname='ArmsyS'";
                int newbilltype = Convert.ToInt32(db.queryFieldValue(SQL));
                newbilltype++;
                ret = "txlx" + newbilltype.ToString();
                SQL = "update syssetup set vc1='" + ret + "', vibsetup0=" + newbilltype.ToString() + " where vcname= 'ArmsyS'";
                db.Execute(SQL);
            }

            string file = openFileDialog.FileName;
            // A blank title falls back to the file name without extension, so report.idt gives
            // report. This must happen before the insert and addbillsettings, since both read
            // txttitle.
            if (txttitle.Text == "")
            {
                txttitle.Text = System.IO.Path.GetFileNameWithoutExtension(file);
            }

            SQL = "insert into billtypedef(description,note,billtypeno,basebillTypeNo,dllname,datasetname,modulename) "
            + " values('" + txttitle.Text.Replace("'", "''") + "','','" + ret + "','','','DSPZ',@modulename) ";

            db.Execute(SQL, "@modulename", txttitle.Text);
            addbillsettings(ret);

            string strdir = Application.StartupPath + @"\modal\" + ret + "分.idt";
            string softfile = file;
            bool bl = true;
            // The chosen file is copied into modal under the new number and then read back from
            // that copy, so the stored page and the parsed template are the same file.
            File.Copy(softfile, strdir, bl);

            Serializer xml = new Serializer();
            string file1 = Application.StartupPath + @"\modal\" + ret + "分.idt";
            GraphicsList list = xml.DeSerializeObject(file1);

            // The three template formulas are spread over two formula rows. Row vieworder 0 holds
            // masterformula in headerformula. Row vieworder 1 holds detailformula in headerformula
            // and sumtomaster in detailformula. button3_Click reads them back with the same
            // mapping.
            string a, b, c;
            a = list.masterformula;         //标题公式
            b = list.detailformula;        //表体公式
            c = list.sumtomaster;         //汇总公式
            string max_vieworder = "0";

            SQL = "select * from formula where billtypeno='" + ret + "' and vieworder='" + max_vieworder + "' ";
            DataTable ftable = db.GetFormuladefTable(SQL);

            // A missing row is created with empty formulas so that Rows[0] below always exists; an
            // existing row is overwritten.
            if (ftable.Rows.Count == 0)
            {
                DataRow frdr = ftable.NewRow();

                frdr["billtypeno"] = ret;
                frdr["vieworder"] = max_vieworder;
                frdr["headerformula"] = "";
                frdr["detailformula"] = "";

                ftable.Rows.Add(frdr);
            }

            ftable.Rows[0]["headerformula"] = a;
            db.UpdateData(ftable);

            max_vieworder = "1";
            SQL = "select * from formula where billtypeno='" + ret + "' and vieworder='" + max_vieworder + "' ";
            ftable = db.GetFormuladefTable(SQL);

            if (ftable.Rows.Count == 0)
            {
                DataRow frdr = ftable.NewRow();

                frdr["billtypeno"] = ret;
                frdr["vieworder"] = max_vieworder;
                frdr["headerformula"] = "";
                frdr["detailformula"] = "";

                ftable.Rows.Add(frdr);
            }

            ftable.Rows[0]["headerformula"] = b;
            ftable.Rows[0]["detailformula"] = c;
            db.UpdateData(ftable);

            int cnt = list.Count;
            int fieldcount = main_fieldcount;

            // Every field row of the type, header and body alike, is deleted before reseeding, so
            // nothing from an earlier definition under this number remains.
            SQL = "delete from field where billno = '" + ret + "' ";
            db.Execute(SQL);

            SQL = "select * from field where billno='" + ret + "' and viewpart = '0' ";
            ftable = db.GetFielddesignTable(SQL);

            // Header rows use the same naming as btnnewbill, but field is left empty and the width
            // is 130.
            for (int i = 0; i < fieldcount; i++)
            {
                DataRow dr = ftable.NewRow();
                string letter = "";
                if (i < 26)
                {
                    letter = Convert.ToString(Convert.ToChar(i + 65));
                }
                else
                {
                    int temp = i + 1;
                    int high = temp / 26;
                    int low = temp % 26;
                    if (low == 0)
                    {
                        high--;
                        low = 26;
                    }
                    letter = Convert.ToChar(high + 64).ToString() + Convert.ToChar(low + 64).ToString();
                }

                dr["description"] = letter;
                dr["field"] = "";
                dr["fieldwidth"] = 130;
                dr["needpick"] = false;
                dr["defaultvalue"] = "";
                dr["lookuptable"] = "";
                dr["billno"] = ret;
                dr["viewpart"] = "0";
                ftable.Rows.Add(dr);

            }
            // Each header text object (isdetail false, category 文本) with a nonzero Field fills the
            // row at Field - 1. Field 1 fills row A and Field 27 fills row AA. An object with an
            // empty 说明 leaves the seeded row unchanged.
            for (int i = 0; i < cnt; i++)
            {
                DrawObject o = (DrawObject)list.List[i];
                if (o.isdetail == false && o.类别 == "文本")
                {
                    DrawText text = (DrawText)o;
                    if (text.Field != 0)
                    {
                        int index = System.Convert.ToInt32(text.Field) - 1;
                        // A Field value past the seeded rows is ignored rather than throwing.
                        if (index < fieldcount)
                        {
                            string note = text.说明;
                            if (note != "")
                            {
                                DataRow dr = ftable.Rows[index];
                                dr["description"] = note;
                                dr["defaultvalue"] = text.defaultvalue;
                                dr["lookuptable"] = text.lookuptable;
                                dr["copyref"] = text.copyref;
                            }
                        }

                    }
                }

            }
            // Header rows are saved and the grid is reloaded before the detail band is checked. A
            // template without a detail band therefore still yields a usable type that has header
            // rows only.
            db.UpdateData(ftable);

            // The form stays open and selectbilltype is not set; the new type only appears in the
            // reloaded grid.
            openbilltype();
            txttitle.Text = "";

            // Without a detail band the method stops after showing the message, and no body rows
            // are created.
            if (list.getDetailBand() == null)
            {
                System.Windows.Forms.MessageBox.Show("没有定义表体");
                return;
            }

            SQL = "delete from field where billno = '" + ret + "' and viewpart <> '0' ";
            db.Execute(SQL);

            SQL = "select * from field where billno='" + ret + "' and viewpart = '2' ";
            ftable = db.GetFielddesignTable(SQL);

            // Body rows use detail_fieldcount and are seeded the same way as the header rows. They
            // go in with viewpart "2" and width 90.
            fieldcount = detail_fieldcount;

            for (int i = 0; i < fieldcount; i++)
            {
                DataRow dr = ftable.NewRow();
                string letter = "";
                if (i < 26)
                {
                    letter = Convert.ToString(Convert.ToChar(i + 65));
                }
                else
                {
                    int temp = i + 1;
                    int high = temp / 26;
                    int low = temp % 26;
                    if (low == 0)
                    {
                        high--;
                        low = 26;
                    }
                    letter = Convert.ToChar(high + 64).ToString() + Convert.ToChar(low + 64).ToString();
                }

                dr["description"] = letter;
                dr["field"] = "";
                dr["fieldwidth"] = 90;
                dr["needpick"] = false;
                dr["defaultvalue"] = "";
                dr["lookuptable"] = "";
                dr["billno"] = ret;
                dr["viewpart"] = "2";
                ftable.Rows.Add(dr);

            }
            // Same Field - 1 mapping as the header loop, but for objects marked isdetail, filling
            // the 44 body rows.
            for (int i = 0; i < cnt; i++)
            {
                DrawObject o = (DrawObject)list.List[i];
                if (o.isdetail == true && o.类别 == "文本")
                {
                    DrawText text = (DrawText)o;
                    if (text.Field != 0)
                    {
                        int index = System.Convert.ToInt32(text.Field) - 1;
                        if (index < fieldcount)
                        {
                            string note = text.说明;
                            if (note != "")
                            {
                                DataRow dr = ftable.Rows[index];
                                dr["description"] = note;
                                dr["defaultvalue"] = text.defaultvalue;
                                dr["lookuptable"] = text.lookuptable;
                                dr["copyref"] = text.copyref;
                            }
                        }
                    }
                }

            }
            db.UpdateData(ftable);

            MessageBox.Show("添加成功");
        }

        private void btncancel_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Deletes by the bill type's number, the key the chooser returns. The number is quoted with
        /// doubled apostrophes, matching the inserts.
        /// </summary>
        private void btndelete_Click(object sender, EventArgs e)
        {
            // With no current row, nothing happens and no message is shown.
            if (dataGridView.CurrentRow == null)
            {
                return;
            }

            DataRow dr = (dataGridView.CurrentRow.DataBoundItem as DataRowView).Row;
            string str = dr["billtypeno"].ToString();
            MessageBoxButtons messButton = MessageBoxButtons.OKCancel;
            // Any answer other than OK leaves the table untouched.
            if (MessageBox.Show("确定删除吗?", "单据类型删除", messButton) != DialogResult.OK) return;
            // Only the billtypedef row is removed here. The grid is then reloaded so the type
            // disappears from the list.
            string SQL = "delete from billtypedef where billtypeno = '" + str.Replace("'", "''") + "' ";
            db.Execute(SQL);
            openbilltype();
        }

        private void btndown_Click(object sender, EventArgs e)
        {
            if (dataGridView.CurrentRow == null)
            {
                return;
            }
            int rowdindex = dataGridView.CurrentRow.Index;
            // Rows.Count counts only data rows because AllowUserToAddRows is off, so the last real
            // row cannot move down.
            if (rowdindex >= dataGridView.Rows.Count - 1)
            {
                return;
            }
                DataRow dr1 = (dataGridView.CurrentRow.DataBoundItem as DataRowView).Row;
                string id1 = dr1["billtypeno"].ToString();
                string vieworder1 = dr1["vieworder"].ToString();
                rowdindex++;
                // The next grid row is the next vieworder only because openbilltype binds the rows
                // sorted by vieworder.
                DataRow dr2 = (dataGridView.Rows[rowdindex].DataBoundItem as DataRowView).Row;
                string id2 = dr2["billtypeno"].ToString();
                string vieworder2 = dr2["vieworder"].ToString();
                move(id1, vieworder1, id2, vieworder2);
        }

        private void btnup_Click(object sender, EventArgs e)
        {
            if (dataGridView.CurrentRow == null)
            {
                return;
            }
            int rowdindex = dataGridView.CurrentRow.Index;
            // The first row has nothing above it to swap with.
            if (rowdindex == 0)
            {
                return;
            }
                DataRow dr1 = (dataGridView.CurrentRow.DataBoundItem as DataRowView).Row;
                string id1 = dr1["billtypeno"].ToString();
                string vieworder1 = dr1["vieworder"].ToString();
                rowdindex--;
                DataRow dr2 = (dataGridView.Rows[rowdindex].DataBoundItem as DataRowView).Row;
                string id2 = dr2["billtypeno"].ToString();
                string vieworder2 = dr2["vieworder"].ToString();
                move(id1, vieworder1, id2, vieworder2);
            
        }

        private void move(string id1, string vieworder1, string id2, string vieworder2)
        {
            // Swaps the two vieworder values with two separate updates, each value quoted by
            // quotesql. Example: moving down type A at vieworder 3 past B at 4 gives A 4 and B 3,
            // and the reload shows A one row lower. If both rows hold the same vieworder, the same
            // values are written back and the order does not change.
            string SQL = "update billtypedef set vieworder = "
            + quotesql(vieworder2) + " where billtypeno = "
            + quotesql(id1);
            db.Execute(SQL);

            SQL = "update billtypedef set vieworder = "
            + quotesql(vieworder1) + " where billtypeno = "
            + quotesql(id2);
            db.Execute(SQL);

            // After the reload, the moved type id1 is found by its number and made current, so
            // repeated clicks keep moving the same type.
            openbilltype();
            dataGridView.ClearSelection();
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                DataRow dr2 = (dataGridView.Rows[i].DataBoundItem as DataRowView).Row;
                if (dr2["billtypeno"].ToString() == id1)
                {
                    dataGridView.Rows[i].Selected = true;
                    dataGridView.CurrentCell = dataGridView.Rows[i].Cells[0];
                    break;
                }
            }

        }

        /// <summary>
        /// The bill window and its field editor read a type's title and settings from z_w_bill and
        /// its number counters from z_w_billno, the query window's batch entry its counter from
        /// setup02; its page is the type's modal\&lt;no&gt;分.idt. The query window and the stock query read its bills
        /// as views v&lt;no&gt; and [&lt;no&gt;] over the views vbills and stockbills of Setup\YF.sql.
        /// </summary>
        private void addbillsettings(string billtype)
        {
            // The title comes from txttitle at call time, so callers must fill it first.
            // appenddate, in_out and enlargerate start at '0', '0' and '1'.
            db.Execute("insert into z_w_bill (billtype, title, appenddate, in_out, enlargerate) values (@billtype, @title, '0', '0', '1')", "@billtype", billtype, "@title", txttitle.Text);
            // The numbering row for the new type starts with billindex 0 and billno 0.
            db.Execute("insert into z_w_billno (billtype, billindex, billno) values (@billtype, 0, 0)", "@billtype", billtype);
            db.Execute("insert into setup02 (setno, billtype, setvalue, plusdate) values (1, @billtype, 0, 0)", "@billtype", billtype);
            // A view's definition takes no parameters: its name and filter are the type number made above (txlx<n>).
            db.Execute("create view v" + billtype + " as select * from vbills where billtype='" + billtype + "'");
            // The bracketed name lets the view be addressed by the bare type number.
            db.Execute("create view [" + billtype + "] as select * from stockbills where billtype='" + billtype + "'");
        }

        private static string quotesql(string value)
        {
            // Null becomes the empty literal '' and apostrophes are doubled, so 12'a becomes
            // '12''a'.
            return "'" + (value ?? "").Replace("'", "''") + "'";
        }

        private void btnselectall_Click(object sender, EventArgs e)
        {
            
        }

        private void btnunselectall_Click(object sender, EventArgs e)
        {
            
        }

        private void btnexport_Click(object sender, EventArgs e)
        {
           
        }

        private void button1_Click(object sender, EventArgs e)
        {

            
        }

        private void button3_Click(object sender, EventArgs e)
        {
            DataGridViewRow dr = dataGridView.CurrentRow;
            if (dr == null)
            {
                // Without a current row, nothing is exported.
                return;
            }
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Iprinter File|*.idt";
            // The suggested file name is the value in the first grid column of the current row.
            saveFileDialog.FileName = dr.Cells[0].Value.ToString();
            if (saveFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            string strdir = saveFileDialog.FileName;
            string str = (dataGridView.CurrentRow.DataBoundItem as DataRowView).Row["billtypeno"].ToString();
            Serializer xml = new Serializer();
            // The type's own page file is read, and only the in-memory copy is changed below. The
            // result goes to the chosen path, so the stored page file itself is not rewritten.
            string File = Application.StartupPath + @"/modal/" + str + "分.idt";
            GraphicsList list = xml.DeSerializeObject(File);

            string SQL = "select * from formula where billtypeno='" + str + "' and vieworder='0' ";
            DataTable ftable = db.queryTable(SQL);
            // Database formulas replace the ones from the file only when exactly one row matches;
            // otherwise the file's values are kept. The column mapping is the inverse of the one
            // used on import.
            if (ftable!=null&&ftable.Rows.Count == 1)
            {
                string a = ftable.Rows[0]["headerformula"].ToString();
                list.masterformula = a;
            }

        
            SQL = "select * from formula where billtypeno='" + str + "' and vieworder='1' ";
            ftable = db.queryTable(SQL);
            if (ftable != null && ftable.Rows.Count == 1)
            {
                string a = ftable.Rows[0]["headerformula"].ToString();
                list.detailformula = a;
                string b = ftable.Rows[0]["detailformula"].ToString();
                list.sumtomaster = b;
            }

            SQL = "select * from field where billno='" + str + "' and viewpart = '0' ";
            DataTable mdt = db.GetFielddesignTable(SQL);

            // Here the bound comes from the rows actually stored, not main_fieldcount. Field
            // numbers past the stored rows are skipped.
            int fieldcount = mdt.Rows.Count;

           
            int cnt = list.Count;

 
            // Reverses the import mapping. Each header text object with a nonzero Field takes its
            // 说明, default value, lookup table and copy reference from stored row Field - 1, even
            // when that row still holds only its seeded letter.
            for (int i = 0; i < cnt; i++)
            {
                DrawObject o = (DrawObject)list.List[i];
                if (o.isdetail == false && o.类别 == "文本")
                {
                    DrawText text = (DrawText)o;
                    if (text.Field != 0)
                    {
                        int index = System.Convert.ToInt32(text.Field) - 1;
                        if(index<fieldcount)
                        {
                        DataRow fdr = mdt.Rows[index];
                        text.说明 = fdr["description"].ToString();
                        text.defaultvalue = fdr["defaultvalue"].ToString();
                        text.lookuptable = fdr["lookuptable"].ToString();
                        text.copyref = fdr["copyref"].ToString();
                        }
                    }
                }
            }

            SQL = "select * from field where billno='" + str + "' and viewpart = '2' ";
            DataTable dettable = db.GetFielddesignTable(SQL);

            // Body objects are filled the same way from the viewpart 2 rows. With no body rows
            // stored, fieldcount is 0 and every body object is skipped.
            fieldcount = dettable.Rows.Count;

            for (int i = 0; i < cnt; i++)
            {
                DrawObject o = (DrawObject)list.List[i];
                if (o.isdetail == true && o.类别 == "文本")
                {
                    DrawText text = (DrawText)o;
                    if (text.Field != 0)
                    {
                        int index = System.Convert.ToInt32(text.Field) - 1;
                        if(index<fieldcount)
                        {
                        DataRow fdr = dettable.Rows[index];
                        text.说明 = fdr["description"].ToString();
                        text.defaultvalue = fdr["defaultvalue"].ToString();
                        text.lookuptable = fdr["lookuptable"].ToString();
                        text.copyref = fdr["copyref"].ToString();
                        }
                    }
                }
            }


            // Writes the merged template to the path chosen in the save dialog.
            xml.SerializeObject(strdir, list);
            MessageBox.Show("导出成功");
        }

        private void button2_Click(object sender, EventArgs e)
        {
            if (dataGridView.CurrentRow == null)
            {
                return;
            }

            DataRow dr1 = (dataGridView.CurrentRow.DataBoundItem as DataRowView).Row;
            string str = dr1["billtypeno"].ToString();
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Iprinter File|*.idt";
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string file = openFileDialog.FileName;
            string strdir = Application.StartupPath + @"\modal\" + str + "分.idt";
            bool bl = true;
            // Replaces the current type's page file with the chosen file; the true argument allows
            // overwriting.
            File.Copy(file, strdir, bl);

            //按键2导入后，去数据库查询，要是有数据库有数据，就在原有的基础上更新
            //否则，将导入的这份模板文件里面的内容操作后，一起string插入到数据库里
            Serializer xml = new Serializer();
            string modalfile = Application.StartupPath + @"\modal\" + str + "分.idt";
            GraphicsList list = xml.DeSerializeObject(modalfile);

            string masterformula = list.masterformula;
            string detailformula = list.detailformula;
            string sumtomaster = list.sumtomaster;
            string max_vieworder = "0";

            string SQL = "select * from formula where billtypeno='" + str + "' and vieworder='" + max_vieworder + "' ";
            DataTable ftable = db.GetFormuladefTable(SQL);

            // Existing formula rows are updated in place and missing ones are created, with the
            // same two-row mapping as btnselectmodel.
            if (ftable.Rows.Count == 0)
            {
                DataRow frdr = ftable.NewRow();

                frdr["billtypeno"] = str;
                frdr["vieworder"] = max_vieworder;
                frdr["headerformula"] = "";
                frdr["detailformula"] = "";

                ftable.Rows.Add(frdr);
            }

            ftable.Rows[0]["headerformula"] = masterformula;
            db.UpdateData(ftable);
            max_vieworder = "1";
            SQL = "select * from formula where billtypeno='" + str + "' and vieworder='" + max_vieworder + "' ";
            ftable = db.GetFormuladefTable(SQL);

            if (ftable.Rows.Count == 0)
            {
                DataRow frdr = ftable.NewRow();

                frdr["billtypeno"] = str;
                frdr["vieworder"] = max_vieworder;
                frdr["headerformula"] = "";
                frdr["detailformula"] = "";

                ftable.Rows.Add(frdr);
            }

            ftable.Rows[0]["headerformula"] = detailformula;
            ftable.Rows[0]["detailformula"] = sumtomaster;
            db.UpdateData(ftable);
            int cnt = list.Count;
            int fieldcount = main_fieldcount;

            //删除原单类型中所有的对应的字段
            SQL = "delete from field where billno = '" + str + "' ";
            // Drops every stored field setting of the type, including widths, field names and pick
            // flags, and rebuilds fresh seeded rows. Only description, default value, lookup table
            // and copy reference come back from the template.
            db.Execute(SQL);

            SQL = "select * from field where billno='" + str + "' and viewpart = '0' ";
            ftable = db.GetFielddesignTable(SQL);

            for (int i = 0; i < fieldcount; i++)
            {
                DataRow dr = ftable.NewRow();
                string letter = "";
                if (i < 26)
                {
                    letter = Convert.ToString(Convert.ToChar(i + 65));
                }
                else
                {
                    int temp = i + 1;
                    int high = temp / 26;
                    int low = temp % 26;
                    if (low == 0)
                    {
                        high--;
                        low = 26;
                    }
                    letter = Convert.ToChar(high + 64).ToString() + Convert.ToChar(low + 64).ToString();
                }

                dr["description"] = letter;
                dr["field"] = "";
                dr["fieldwidth"] = 130;
                dr["needpick"] = false;
                dr["defaultvalue"] = "";
                dr["lookuptable"] = "";
                dr["billno"] = str;
                dr["viewpart"] = "0";
                ftable.Rows.Add(dr);

            }
            for (int i = 0; i < cnt; i++)
            {
                DrawObject o = (DrawObject)list.List[i];
                if (o.isdetail == false && o.类别 == "文本")
                {
                    DrawText text = (DrawText)o;
                    if (text.Field != 0)
                    {
                        int index = System.Convert.ToInt32(text.Field) - 1;
                        // Same 1-based mapping and bound as above; a larger Field value is ignored.
                        if (index < fieldcount)
                        {
                            string ret = text.说明;
                            if (ret != "")
                            {
                                DataRow dr = ftable.Rows[index];
                                dr["description"] = ret;
                                dr["defaultvalue"] = text.defaultvalue;
                                dr["lookuptable"] = text.lookuptable;
                                dr["copyref"] = text.copyref;
                            }
                        }

                    }
                }

            }
            db.UpdateData(ftable);

            openbilltype();
            txttitle.Text = "";

            // A template without a detail band ends here with the success message. The body rows
            // deleted above are not recreated, so the type keeps header rows only.
            if (list.getDetailBand() == null)
            {
                System.Windows.Forms.MessageBox.Show("导入模板设置成功");
                return;
            }
            SQL = "delete from field where billno = '" + str + "' and viewpart <> '0' ";
            db.Execute(SQL);

            SQL = "select * from field where billno='" + str + "' and viewpart = '2' ";
            ftable = db.GetFielddesignTable(SQL);

            // Body rows are reseeded as 44 letters with viewpart 2 and width 90, then filled from
            // the detail text objects.
            fieldcount = detail_fieldcount;

            for (int i = 0; i < fieldcount; i++)
            {
                DataRow dr = ftable.NewRow();
                string letter = "";
                if (i < 26)
                {
                    letter = Convert.ToString(Convert.ToChar(i + 65));
                }
                else
                {
                    int temp = i + 1;
                    int high = temp / 26;
                    int low = temp % 26;
                    if (low == 0)
                    {
                        high--;
                        low = 26;
                    }
                    letter = Convert.ToChar(high + 64).ToString() + Convert.ToChar(low + 64).ToString();
                }

                dr["description"] = letter;
                dr["field"] = "";
                dr["fieldwidth"] = 90;
                dr["needpick"] = false;
                dr["defaultvalue"] = "";
                dr["lookuptable"] = "";
                dr["billno"] = str;
                dr["viewpart"] = "2";
                ftable.Rows.Add(dr);

            }
            for (int i = 0; i < cnt; i++)
            {
                DrawObject o = (DrawObject)list.List[i];
                if (o.isdetail == true && o.类别 == "文本")
                {
                    DrawText text = (DrawText)o;
                    if (text.Field != 0)
                    {
                        int index = System.Convert.ToInt32(text.Field) - 1;
                        if (index < fieldcount)
                        {
                            string ret = text.说明;
                            if (ret != "")
                            {
                                DataRow dr = ftable.Rows[index];
                                dr["description"] = ret;
                                dr["defaultvalue"] = text.defaultvalue;
                                dr["lookuptable"] = text.lookuptable;
                                dr["copyref"] = text.copyref;
                            }
                        }
                    }
                }

            }
            db.UpdateData(ftable);

            MessageBox.Show("导入模板设置成功");
        }

        private void cbxStartBillPrint_Click(object sender, EventArgs e)
        {
            System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Checked already holds the new state when Click fires, because the box toggles itself
            // before raising the event. Unchecking stores an empty string, which Load reads as
            // off. The change is saved to the executable's config file at once.
            if (cbxStartBillPrint.Checked == false)
            {
                config.AppSettings.Settings["StartBillPrint"].Value = "";
              
            }
            else
            {
                config.AppSettings.Settings["StartBillPrint"].Value ="YES";
            }
            config.Save();
            MessageBox.Show("启动单据打印设置成功");
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void btnsetuplogin_Click(object sender, EventArgs e)
        {
            fmloginsetup fm = new fmloginsetup();
            // The login setup dialog works on this form's Database. ShowDialog blocks until the
            // dialog is dismissed.
            fm.database = db;
            fm.ShowDialog();
            fm.Close();
        }

        private void btnUseradmin_Click(object sender, EventArgs e)
        {
  
           
        }

        private void btnquerystock_Click(object sender, EventArgs e){
            Fmstock fm = new Fmstock();
            fm.db = db;
            // With a current row, the stock window gets that type's number; otherwise billtype is
            // left as Fmstock sets it.
            if (dataGridView.CurrentRow != null)
                fm.billtype = (dataGridView.CurrentRow.DataBoundItem as DataRowView).Row["billtypeno"].ToString();
            fm.ShowDialog();
            fm.Close();
        }
    }

}
