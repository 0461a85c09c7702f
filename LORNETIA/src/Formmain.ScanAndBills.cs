/*
 * Fills Word template paragraphs from grid rows and turns barcode scans into rows of maintable,
 * alongside toolbar, paste and settings handlers. ReplaceKey walks a paragraph's text for
 * {%field,attr} placeholders. It resolves each field as a date expression, a calculated field or a
 * one- or two-letter column reference into the given DataGridViewRow, reshapes the value by attr,
 * then writes text or hands it to InsertImage. textbarcode_KeyPress counts Enter presses against
 * scancount, advances the serial in txtnumber, and either copies a database match into maintable
 * or writes the barcode into the grid, calling toprint when cbxscanprint is checked. The bill
 * windows, the NewBill dialog and the scan path share the lazily created database field, and small
 * settings are saved to the executable's config file.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Configuration;
using NPOI.XWPF.UserModel;

namespace LORNETIA
{
    public partial class Formmain : Form
    {
        // 替换关键字为表格中的内容
        void ReplaceKey(XWPFParagraph para,DataGridViewRow datarow)
        {
            string paraText ;
            
            // The search runs on this local copy, which is cut past each handled placeholder,
            // while para itself is edited through ReplaceText, so later placeholders are still
            // found in the untouched copy.
            paraText = para.ParagraphText;
            if (paraText.Contains("{%") )
            {
                while (true)
                {
                    // The loop ends when no "{%" is left or when the first "}" in the remaining
                    // text sits at index 2 or earlier.
                    int startpos = paraText.IndexOf("{%");
                    int endpos = paraText.IndexOf("}");
                    if (startpos < 0 || endpos <= 2)
                    {
                        break;
                    }
                    // keyname keeps both delimiters so it can be passed to ReplaceText. For "Qty
                    // {%C,0.00} pcs": startpos 4, endpos 12, keyname "{%C,0.00}" (9 chars),
                    // fieldwithattr "C,0.00".
                    string keyname = paraText.Substring(startpos, endpos - startpos + 1);
                    string fieldwithattr = keyname.Substring(2, keyname.Length - 3);
                    if (fieldwithattr == "")
                    {
                        // An empty "{%}" is skipped and the search resumes after its brace; the
                        // paragraph keeps that text.
                        paraText = paraText.Substring(endpos + 1);
                        continue;
                    }
                    int commaspos = fieldwithattr.IndexOf(',');
                    string field = fieldwithattr.Trim();
                    string attr = "";
                    // commaspos must be above 0, so a leading comma is not taken as a separator;
                    // only the first comma splits, and any later commas stay in attr.
                    if (commaspos > 0)
                    {
                        field = fieldwithattr.Substring(0, commaspos).Trim();
                        attr = fieldwithattr.Substring(commaspos+1).Trim();
                    }
                    string replacestr = "";
                    // TODAY is compared before uppercasing, so only that exact spelling gives the
                    // six-digit yyMMdd form.
                    if (field == "TODAY" )
                    {
                        DateTime dt = DateTime.Now;
                        replacestr = dt.ToString("yyMMdd");
                    }else if (field.Contains("NOW()"))
                    {
                        if (field.Contains("NOW()+"))
                        {
                            // The day count follows "NOW()+" (index 6), so "NOW()+30" yields
                            // "30"; leading text before "NOW()" shifts this and the number is then
                            // misread.
                            string daysstr = field.Substring(6);
                            if (daysstr != "")
                            {
                                try
                                {
                                    // When the day count cannot be converted, the exception is
                                    // swallowed and replacestr stays empty. Fractional counts are
                                    // accepted because the value is a double.
                                    double days = Convert.ToDouble(daysstr);
                                    DateTime dt = DateTime.Now;
                                    dt = dt.AddDays(days);
                                    replacestr = dt.ToString("yyyy-MM-dd");
                                }
                                catch
                                {

                                }
                            }
                        }
                        else
                        {
                            // Plain NOW(), with no "+", gives today's date as yyyy-MM-dd.
                            replacestr =  DateTime.Now.ToString("yyyy-MM-dd");
                        }
                    }
                    else
                    {
                        // After uppercasing, column letters match in either case. Three or more
                        // characters are treated as a calculated field name.
                        field = field.ToUpper();
                        replacestr = "";
                        if (field.Length > 2 )
                        {
                            replacestr = getCalculateField(datarow, field);
                        }else
                        {
                            int cell = -1;
                            if (field.Length == 1)
                            {
                                // One letter maps to a zero-based cell: A gives 0, C gives 2.
                                cell = field[0] - 'A';
                            }if (field.Length == 2)
                            {
                                char ch1 = field[0];
                                char ch2 = field[1];
                                // Two letters follow spreadsheet column order: AA gives (0+1)*26+0
                                // = 26, AB gives 27, BA gives 52.
                                cell = (ch1 - 'A' + 1) * 26 + ch2 - 'A';
                            }
                            // Characters that are not letters give an index outside
                            // 0..LastCellNum-1, and an empty or null cell also leaves replacestr
                            // as an empty string.
                            if (cell >= 0 && cell < LastCellNum)
                            {
                                if (datarow.Cells[cell].Value != null)
                                {
                                    replacestr = datarow.Cells[cell].Value.ToString();
                                }
                            }
                        }
                       
                    }
                    // attr is uppercased, and its first letter decides the output path: B means an
                    // image, anything else means text formatting.
                    attr = attr.ToUpper();
                    String pre = "";
                    if (attr != "")
                    {
                        pre = attr.Substring(0,1);
                        if (pre != "B")
                        {
                            if (attr == "RMB")
                            {
                                try
                                {
                                    // RMB converts only values that parse as a double; other text
                                    // passes through unchanged.
                                    double.Parse(replacestr);
                                    replacestr = MoneyConvert.GetUpper(replacestr);
                                }
                                catch
                                {

                                }

                            } else if (attr == "R1" && replacestr.Length >= 8)
                            {
                                // R1, R2 and R3 pick a dash-separated part of a value at least 8
                                // characters long. "AB12-CD-EF" gives "AB12", "CD" and "EF". R2
                                // needs at least one dash and R3 at least two.
                                replacestr = replacestr.Split('-')[0];
                            }
                            else if (attr == "R2" && replacestr.Length >= 8)
                            {
                                replacestr = replacestr.Split('-')[1];
                            }
                            else if (attr == "R3" && replacestr.Length >= 8)
                            {
                                replacestr = replacestr.Split('-')[2];
                            }
                            else if (attr == "R4" && replacestr.Length >= 10)
                            {
                                // R4 keeps the text from index 10 on, so "1234567890XY" gives "XY"
                                // and a 10-character value gives "".
                                replacestr = replacestr.Substring(10);
                            }
                            else if (attr != "B")
                            {
                                // 按0保留几位小数展示
                                try
                                {
                                    // Any other attr is used as a .NET numeric format. With attr
                                    // "0.00", "3.14159" becomes "3.14", a zero value becomes
                                    // empty, and text that is not a number is left as it is.
                                    Double num = Double.Parse(replacestr);
                                    if (num != 0)
                                    {
                                        replacestr = String.Format("{0:" + attr + "}", num);
                                    }
                                    else
                                    {
                                        replacestr = "";
                                    }
                                }catch
                                {

                                }
                                
                            }
                        }
                    }
                    

                    // 替换成二维码图片
                    if (pre == "B")
                    {
                        // For image attributes the placeholder text is removed first, then
                        // InsertImage receives the resolved value together with the full attr.
                        para.ReplaceText(keyname, "");
                        InsertImage(para, replacestr, attr);
                    }
                    else
                    {
                        para.ReplaceText(keyname, replacestr);
                    }
                    
                    // The search continues just past this placeholder's closing brace.
                    paraText = paraText.Substring(endpos + 1);
                }
                

            }
           
        }

        private void button1_Click_4(object sender, EventArgs e)
        {

        }

        private void button1_Click_5(object sender, EventArgs e)
        {
          
        }

        private void button1_Click_6(object sender, EventArgs e)
        {
           
        }

        private void toolnewbill_Click(object sender, EventArgs e)
        {
            if (newBill == null)
            {
                // The dialog is created once and reused, so values set on earlier clicks remain on
                // it.
                newBill = new NewBill();
            }

            newBill.maintable = maintable;
            // Passes one less than the table's row count to the dialog.
            int rows = maintable.Rows.Count-1;
            newBill.textBox3.Text = rows.ToString();
            newBill.firstrowindex = getTitleRow();
            // 根据不同的分类建立表格

            if (graphicsList != null)
            {
                string category = graphicsList.category;
                // The category becomes a one-based group column. A single letter gives A=1 through
                // Z=26. For two letters only the second letter is read, 26 + position + 1, so AA
                // gives 27 and AB gives 28.
                if (category.Length == 1)
                {
                    char c1 = category[0];
                    int c1ch = (c1 - 'A' + 1);
                    newBill.groupcolumn = c1ch;
                }
                else if (category.Length == 2)
                {
                    char c1 = category[0];
                    char c2 = category[1];
                    int col = (26 + c2 - 'A' + 1);
                    newBill.groupcolumn = col;
                }

            }

            if (newBill.ShowDialog()==DialogResult.OK)
            {
                // After OK, the first cell is made current, which needs at least one grid row.
                dataGridView1.CurrentCell = dataGridView1.Rows[0].Cells[0];
            }


        }

        private void txtpausetime_TextChanged(object sender, EventArgs e)
        {

            string pausetime = txtpausetime.Text;
            // Each accepted change is written straight to the config file. The code expects a
            // pausetime key to exist in appSettings.
            if (isnumeric(pausetime))
            {
                Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                cfa.AppSettings.Settings["pausetime"].Value = pausetime;
                cfa.Save();
            }

        
        }

        private void txtpausetime_KeyPress(object sender, KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // Only digits and backspace (char 8) get through; every other key is swallowed.
            if (e.KeyChar != 8 && !char.IsDigit(e.KeyChar)) //输入非数字时
            {
                e.Handled = true; //不接受键入的字符
            }
        }

        private void toolDataBase_Click(object sender, EventArgs e)
        {
    
        }

        private void toolalphacam_Click(object sender, EventArgs e)
        {

        }

        int numberlen(string s1)
        {
            // Returns the index of the last character that is not a digit, not a length. "LOT0099"
            // gives 2, an all-digit string or "" gives -1.
            Int32 startpos = -1;
            for (int i = s1.Length - 1; i >= 0; i--)
            {
                if (!Char.IsDigit(s1[i]))
                {
                    startpos = i;
                    break;
                }

            }

            return startpos;
        }

        private void textbarcode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                // Enter presses are counted down from scancount. Only the press that reaches zero
                // is processed, and it reloads the counter from textBox1. With textBox1 at "3",
                // the first two Enters are swallowed and the third runs the scan.
                scancount--;
                if (scancount <=0)
                {
                    scancount = Convert.ToInt32(textBox1.Text);
                }
                else
                {
                    e.Handled = true; //不接受键入的字符
                    return;
                }
                
                string scanbarcode = textbarcode.Text;
                string serial = txtnumber.Text;
                if (serial != "")
                {
                    // The trailing digits are incremented with their width kept: "LOT0099" splits
                    // into "LOT" and "0099", is formatted with D4 as "0100", and gives "LOT0100".
                    // "9999" grows to "10000". The local serial keeps the old value, and that
                    // value is what goes into the rows.
                    Int32 startpos = numberlen(serial);
                    string snumber = serial;
                    string prefix = "";
                    if (startpos > -1)
                    {
                        snumber = serial.Substring(startpos + 1);
                        prefix = serial.Substring(0, startpos + 1);
                    }
                    Int32 digits = snumber.Length;
                    string formatstr = "{0:D" + digits.ToString() + "}";
                    Int64 number = Convert.ToInt64(snumber);
                    number++;
                    string newserial = string.Format(formatstr, number);
                    txtnumber.Text = prefix + newserial;
                }

                // 查询数据库并赋值
                if (chbquerydatabase.Checked)
                {
                    // The database is created on first use. If it is not ready, the handler
                    // returns and the scanned text stays in the box.
                    if (database == null)
                    {
                        database = new Database();
                        if (!database.databaseok)
                        {
                            return;
                        }
                    }
                    // Only the first matching row is copied, column by column by position, capped
                    // at the grid's column count.
                    DataTable returntable = database.queryByKey(scanbarcode);
                    if (returntable != null && returntable.Rows.Count > 0)
                    {
                        DataRow sourcerow = returntable.Rows[0];
                        DataRow targetrow = maintable.NewRow();
                        Int32 colcount = returntable.Columns.Count;
                        if (colcount > dataGridView1.ColumnCount)
                        {
                            colcount = dataGridView1.ColumnCount; // 避免错行
                        }
                        for (int i = 0; i < colcount; i++)
                        {
                            if (sourcerow[i] != null)
                            {
                                targetrow[i] = sourcerow[i];
                            }
                           
                        }
                        maintable.Rows.Add(targetrow);

                        if (cbxscanprint.Checked)
                        {
                            // Index rows - 2 is the second-to-last grid row. The new row is given
                            // the pre-increment serial and made current before printing.
                            int rows = dataGridView1.Rows.Count;
                            if (rows > 1)
                            {
                                if (txtSerialField.Text != "")
                                {
                                    serialfield = txtSerialField.Text;
                                    dataGridView1.Rows[rows - 2].Cells[serialfield].Value = serial;
                                }
                                dataGridView1.CurrentCell = dataGridView1.Rows[rows - 2].Cells[0];
                            }
                            toprint();
                        }

                    }
                    // The database path ends here, so the manual row handling below runs only when
                    // the lookup is off.
                    textbarcode.Text = "";
                    return;
                }

                DataGridViewRow curruntrow = dataGridView1.CurrentRow;
                if (checkBox1.Checked)
                {
                    // With checkBox1 checked, the current serial is appended to the barcode before
                    // it is stored.
                    scanbarcode += serial;
                }
                // The current row's first cell is overwritten unless checkBox2 is checked or no
                // row is current. In those cases a new row is appended instead.
                if (!checkBox2.Checked && curruntrow != null)
                {

                    curruntrow.Cells[0].Value = scanbarcode;
                    if (txtSerialField.Text != "" )
                    {
                        serialfield = txtSerialField.Text;
                        curruntrow.Cells[serialfield].Value = serial;
                    }

                }else
                {
                    // All selection is cleared so that only the newly added row, the
                    // second-to-last grid row, ends up selected.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1.Rows[i].Selected = false;
                    }

                    DataRow dr = maintable.NewRow();
                    dr[0] = scanbarcode;
                    if (txtSerialField.Text != "")
                    {
                        serialfield = txtSerialField.Text;
                        dr[serialfield] = serial;
                    }
                    
                    maintable.Rows.Add(dr);
                    dataGridView1.Rows[dataGridView1.Rows.Count-2].Selected = true;
                }

                //打印
                if (cbxscanprint.Checked)
                {
                    toprint();
                }
                textbarcode.Text = "";
            }
        }

        private void txtnumber_KeyPress(object sender, KeyPressEventArgs e)
        {

            if (e.KeyChar == 13)
            {
                if (txtnumber.Text != "")
                {
                    Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                    cfa.AppSettings.Settings["DefaultPrintNumber"].Value = txtnumber.Text;
                    cfa.Save();
                    // Refreshing appSettings makes later ConfigurationManager.AppSettings reads
                    // return the value just saved.
                    ConfigurationManager.RefreshSection("appSettings");
                }

            }
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.V)
            {
                // Removing "\r" lets both CRLF and LF clipboard text split into lines. Each line's
                // tab-separated values fill cells to the right of the current cell.
                string[] Lines = Clipboard.GetText().Replace("\r", "").Split('\n');
                int iFail = dataGridView1.CurrentCell.RowIndex;
                int iCol = dataGridView1.CurrentCell.ColumnIndex;
                int linesCount = Lines.Length;
                if (iFail + linesCount > maintable.Rows.Count)
                {
                    //添加行
                    int insertrows = iFail + linesCount - maintable.Rows.Count;
                    
                    for (int i = 1; i < insertrows; i++)
                    {
                        DataRow newRow = maintable.NewRow();
                        maintable.Rows.Add(newRow);
                    }
                }
                try
                {
                    foreach (string Line in Lines)
                    {
                        // An empty line, or running past the grid's last row, stops the paste.
                        // Values beyond the last column are dropped.
                        if (iFail < dataGridView1.RowCount && Line.Length > 0)
                        {
                            string[] sCells = Line.Split('\t');
                            for (int i = 0; i < sCells.GetLength(0); ++i)
                            {
                                if (iCol + i < this.dataGridView1.ColumnCount)
                                {
                                    // Each value is converted to the target cell's ValueType. The
                                    // first failed conversion stops the paste with a message, and
                                    // cells already filled keep their values.
                                    dataGridView1[iCol + i, iFail].Value =
                                        Convert.ChangeType(sCells[i], dataGridView1[iCol + i, iFail].ValueType);
                                }
                                else
                                {
                                    break;
                                }
                            }
                            iFail++;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Clipbaord could not be pasted");
                }
            }
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.KeyChar != 8 && !char.IsDigit(e.KeyChar)) //输入非数字时
            {
                e.Handled = true; //不接受键入的字符
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (textBox1.Text != "")
            {
                // A non-empty value resets scancount at once, restarting the Enter count used by
                // textbarcode_KeyPress.
                int number = Convert.ToInt32(textBox1.Text);
                scancount = number;
            }
        }

        private void button1_Click_7(object sender, EventArgs e)
        {
           
        }

        bool isAllNumber(string s)
        {
            // Returns true only for strings holding at least one digit, nothing but digits, and at
            // most one dot: "3.5" and "12." pass, while ".", "1.2.3", "-1" and "" fail.
            bool isallnum = true;
            int dotnum = 0;
            bool hasnum = false;
            for (int i = 0; i < s.Length; i++)
            {
                char ch = s[i];
                if (ch == '.')
                {
                    dotnum++;
                    if (dotnum > 1)
                    {
                        return false;
                    }
                }else
                if (!char.IsDigit(ch))
                {
                     isallnum = false;
                    break;
                }
                else
                {
                    hasnum = true;
                }
            }
            if (!hasnum)
            {
                isallnum = false;
            }
            return isallnum;
        }

        private void button1_Click_8(object sender, EventArgs e)
        {
           
        }

        private void groupBoxScan_Enter(object sender, EventArgs e)
        {

        }

        private void toolDataSave_Click(object sender, EventArgs e)
        {
           
        }

        private void toolclear_Click(object sender, EventArgs e)
        {
           
        }

        private void tooldanju_Click(object sender, EventArgs e)
        {
            
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
           
        }

        private void toolsalebill_Click(object sender, EventArgs e)
        {
           
        }

        private void opennewbill()
        {
            // A printer must be selected because OpenFmdanju reads SelectedItem.ToString().
            if (printersList.SelectedItem == null)
            {
                MessageBox.Show("请选择打印机");
                return;
            }
            if (database == null)
            {
                database = new Database();
                if (!database.databaseok)
                {
                    return;
                }
            }
            // An existing database that is not ready gets setConnection. A newly created one that
            // fails ends the method instead.
            if (!database.databaseok)
            {
                database.setConnection();
            }
            String selectbilltype = "";

            Fmselectbill fms = new Fmselectbill();
            fms.power = power;
            fms.db = database;
            object[] newprinters = new object[printersList.Items.Count];
            printersList.Items.CopyTo(newprinters,0);
            while (true)
            {
                // selectbilltype is cleared before each showing, so closing the selector without a
                // choice ends the loop. Each choice opens a modal Fmdanju, and the selector comes
                // back when it closes.
                fms.selectbilltype = "";
                fms.ShowDialog();
                selectbilltype = fms.selectbilltype;
                if (selectbilltype == "")
                {
                    break;
                }
                else
                {
                   OpenFmdanju(selectbilltype);
                }

                    
            }


        }


        public void OpenFmdanju(string billtype)
        {
            if (database == null)
            {
                database = new Database();
                if (!database.databaseok)
                {
                    return;
                }
            }

            // The bill form receives this form, the shared database, the selected printer's text,
            // the bill type and power, and is shown modally.
            Fmdanju fm = new Fmdanju();

            fm.formmain = this;
            fm.Db = database;
            fm.defaultprinter = printersList.SelectedItem.ToString();
            fm.billtype = billtype;
            fm.power = power;
            fm.ShowDialog();
        }

        private void toolscanprint_Click(object sender, EventArgs e)
        {
            
        }


        private void toolgeneral_Click(object sender, EventArgs e)
        {
            opennewbill();

        }

        private void toolotherbill_Click(object sender, EventArgs e)
        {
           
        }

        private void toolbaoxiao_Click(object sender, EventArgs e)
        {
            
        }

        private void toolshenqing_Click(object sender, EventArgs e)
        {
          
        }

        // 执行

        void domy()
        {

            // Each listed Parameter field is replaced by Decrypt of itself, keyed on the
            // uppercased executable file name. The fields are overwritten in place, so a second
            // call would pass already-converted values to Decrypt, and renaming the executable
            // changes the key.
            string appName = System.IO.Path.GetFileName(Application.ExecutablePath).ToUpper();
            Parameter.m1 = Decrypt(Parameter.m1, appName);
            Parameter.m2 = Decrypt(Parameter.m2, appName);
            Parameter.m3 = Decrypt(Parameter.m3, appName);
            Parameter.m4 = Decrypt(Parameter.m4, appName);
            Parameter.m5 = Decrypt(Parameter.m5, appName);
            Parameter.m11 = Decrypt(Parameter.m11, appName);
            Parameter.m12 = Decrypt(Parameter.m12, appName);
            Parameter.m15 = Decrypt(Parameter.m15, appName);
            programversion = Parameter.m2;
            
        }

        void changeone()
        {
            // Sets m13 from m11's current length, so the result depends on whether domy has run
            // first.
            Parameter.m13 = Parameter.m11.Length;
        }

        private void button1_Click_9(object sender, EventArgs e)
        {
            
            string dd = "2016-10-24 09:58:31.387";
            decimal nn = decimal.Parse("3");
            System.Console.WriteLine(dd);
        }

        /// <summary>
        /// 中文抓换成拼音
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string GetPinyin(string str)
        {
            // Builds the result by appending getCharPin for each character in order; an empty
            // input returns an empty string.
            string r = string.Empty;

            string str_zh = str;
            for (int j = 0; j < str_zh.Length; j++)
            {
                char chinses = str_zh[j];
                r += getCharPin(chinses);
            }

            return r;
        }
    }
}
