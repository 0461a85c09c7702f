/*
 * Prints and navigates bills on the Fmdanju form. print fills the template objects in
 * graphicsListm from a master row and walks the detail grid through movenext, placing up to
 * cperline detail rows on each page by cloning detaillist objects at vertical offsets, then sends
 * the page to pd or a preview dialog. settext, settext_one and setSysVariable write field values,
 * counters and page numbers into the objects before each page. The toolbar handlers reset the
 * print counters before calling print, while openPriorAndNext, LoadDataById and copyDataById
 * reload maintable and detailtable from the database and refresh the bound text boxes. Grid
 * handlers paste tab-separated clipboard text, keep a running row number and set the Modified
 * flag.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;











namespace LORNETIA
{
	public partial class Fmdanju : Form
	{
		/// <summary>
		/// Prints or previews one bill: printtype 1 opens a preview dialog, and any other value
		/// prints directly through pd. row supplies the master values, while detail rows are read
		/// from dataGridView2 in order through movenext, which advances the shared currentno
		/// cursor, so the cursor is reset before the loop starts. Each pass of the outer loop
		/// builds and outputs one page.
		/// </summary>
		public void print(int printtype, DataGridViewRow row)
		{
            if (row == null)
            {
                MessageBox.Show("打印范围内没有记录！");
                return;
            }

            // The copy count comes from printPages. When a copies column is configured and only
            // one copy is asked for, a non-empty value in that column of the master row overrides
            // it; a cell holding 3 gives pages = 3. savepages keeps the value so every page starts
            // from it.
            pages = this.printPages;
            if (graphicsListm.copyscolumn!="" && printPages == 1)
            {
                string column = columnnameconvert(graphicsListm.copyscolumn);
                if (row.Cells[column].Value != null && row.Cells[column].Value.ToString() != "")
                    pages = Convert.ToInt32(row.Cells[column].Value.ToString());
            }
            savepages = pages;
            curpage = 1;
            bool isEndAll = false;
            // -1 makes the first movenext call return detail row 0.
            currentno = -1;
            bool isfirstprint=false;

            // The last grid row is left out, matching movenext, which never returns it.
            int detailrowcount = dataGridView2.Rows.Count - 1;
            int allpage = countAllPage(detailrowcount);
            int beginrow = 0;
            while (!isEndAll)
            {
                isfirstprint = false;
                int counter = 0;
                ArrayList list = graphicsListm.List;
                // Clones made for earlier pages are inserted at the front of the list, so removing
                // from the front until controlcount objects remain drops them and leaves the
                // template's own objects for this page.
                while (list.Count > this.controlcount)
                {
                    list.RemoveAt(0);
                }
                // Page numbers are 1-based and follow the count of pages already output, which the
                // click handlers reset to 0.
                printpageno = this.realprintcount + 1;
                if (needSumPage && cperline > 0)
                    this.calculatesum_page();

                // Master values and the page-number fields are rewritten for every page, so each
                // page shows its own printpageno.
                settext(row);
                setSysVariable(printpageno, allpage);

                // The first detail row for this page. When the template has detail objects and no
                // rows remain, printing ends here without another page.
                var nextRow = movenext();
                if (nextRow == null && this.detailcount > 0)
                {
                    isEndAll = true;
                    return;
                }

                // counterPage counts the detail rows placed on this page, starting at 1, and is
                // handed to counters as Curpage.
                counterPage = 1;
                if (this.detailcount > 0)
                {
                    // The first detail row is written straight into the template's own
                    // column-bound detail objects, so it prints at their designed positions.
                    for (int k = 0; k < graphicsListm.Count; k++)
                    {
                        DrawObject obj = graphicsListm[k];
                        if (obj.isdetail && obj.Field != 0)
                        {
                            settext_one(nextRow, obj);
                        }
                    }
                    beginrow++;
                    counter++;
                    isfirstprint = true;
                }
                int moveup = 1;
                // Each further detail row gets clones of the detaillist objects shifted down by
                // fshd times its place on the page. With cperline 3 and fshd 40, the second row is
                // drawn 40 units lower and the third 80, after which counter reaches 3 and the
                // loop stops.
                while (beginrow < detailrowcount && cperline>1)
                {
                    nextRow = this.movenext();
                    counterPage += 1;
                    if (nextRow == null)
                    {
                        isEndAll = true;
                        break;
                    }
                    for (int sub = 0; sub < detaillist.Count; sub++)
                    {
                        DrawObject temp = (DrawObject)detaillist[sub];
                        temp.Copyed = true;

                        DrawObject obj2 = (DrawObject)temp.CopySelf();
                        if (obj2 != null)
                        {
                            obj2.左边距 = temp.左边距;
                            int step_dpi = Convert.ToInt32(this.fshd * moveup);
                            obj2.上边距 = obj2.上边距 + step_dpi;
                            settext_one(nextRow, obj2);
                            // Clones go to the front of the list; the trimming at the top of the
                            // next page depends on that position.
                            list.Insert(0, obj2);
                        }
                    }
                    counter++;
                    isfirstprint = true;
                    beginrow++;

                    if (counter >= cperline || isEndAll)
                        break;

                    moveup++;
                }
                // With isrepeat, the whole page layout, including the detail clones just added, is
                // stamped repeaty - 1 more times, each copy moved down by dsh_inch converted to
                // dots with Parameter.dpiY, times its index. repeaty 3 adds two copies, at one and
                // two times that distance.
                if (isrepeat)
                {
                    // templist is a reversed snapshot taken before any repeat copies exist, so the
                    // copies made inside the loop are never copied again.
                    ArrayList templist = new ArrayList();
                    for (int ii = 0; ii < list.Count; ii++)
                    {
                        DrawObject obj = (DrawObject)list[ii];
                        templist.Insert(0, obj);
                    }
                    moveup = 1;
                    while (moveup < repeaty)
                    {

                        for (int ii = 0; ii < templist.Count; ii++)
                        {
                            DrawObject temp = (DrawObject)templist[ii];

                            temp.Copyed = true;
                            DrawObject obj2 = (DrawObject)temp.CopySelf();

                            if (obj2 != null)
                            {
                                //计算偏移距离
                                double step_inch = this.dsh_inch * Parameter.dpiY * moveup;

                                obj2.左边距 = temp.左边距;
                                int step_dpi = Convert.ToInt32(step_inch);
                                obj2.上边距 = obj2.上边距 + step_dpi;

                                list.Insert(0, obj2);
                            }

                        }
                        moveup++;
                    }
                }

                // When rows are laid out per page, a page on which no detail row was placed is not
                // output.
                if (cperline > 0 && isfirstprint == false)
                    break;


                // Every page starts from the copy count saved before the loop.
                pages = savepages;

                if (printtype == 1)
                {
                    PrintPreviewDialog ppd = new PrintPreviewDialog();
                    ppd.Document = pd;
                    ppd.ShowDialog();
                    ppd.Focus();

                    realprintcount += 1;

                }
                else
                {
                    pd.Print();
                    realprintcount += 1;
               }

               // With cperline 0 the template is output once, whatever the detail rows.
               if(cperline==0)
                    break;

            }
 
		}


        /// <summary>
        /// Total page count for the page-number fields: detail rows divided by rows per page,
        /// rounded up, and 1 when there are no rows or cperline is 0. For 7 rows at 3 per page, 7 /
        /// 3 = 2 with remainder 1, giving 3.
        /// </summary>
        private int countAllPage(int detailrowcount)
        {
            int allpage = 1;
            if (detailrowcount > 0 && cperline > 0)
            {
                allpage = detailrowcount / cperline;

                if (detailrowcount % cperline!= 0)
                    allpage++;
            }
            return allpage;
        }
        
        /// <summary>
        /// Fills one detail object from a detail row. A non-blank mixfield on a DrawText, Qrcode,
        /// Pdf417 or Barcode128b object sets the text from MoneyConvert.getMixfieldValue and
        /// returns at once, leaving that object's counter untouched. Otherwise Field is a 1-based
        /// column number, with 0 meaning unbound, and a null cell leaves the text as it was.
        /// </summary>
        private void settext_one(DataGridViewRow row, DrawObject o)
        {
            if (o.类别 == "文本" || o.类别 == "二维码" || o.类别 == DrawingTools.Pdf417 || o.类别 == "条形码")
            {
                string mixfield = "";
                if (o.类别 == "文本")
                    mixfield = ((DrawText)o).mixfield;
                else if (o.类别 == "二维码")
                    mixfield = ((Qrcode)o).mixfield;
                else if (o.类别 == DrawingTools.Pdf417)
                    mixfield = ((Pdf417)o).mixfield;
                else if (o.类别 == "条形码")
                    mixfield = ((Barcode128b)o).mixfield;

                if (mixfield.Trim() != "")
                {
                    string tt = MoneyConvert.getMixfieldValue(row, mixfield);
                    o.Text = tt;
                    return;//mixfield不为空时，单个field不再匹配
                }
            }

            if (o.Field != 0)
            {
                int columnno = Convert.ToInt32(o.Field) - 1;

                if (row.Cells[columnno].Value != null)
                {
                    string datavalue = row.Cells[columnno].Value.ToString();
                    // addField lists extra columns by letter, comma separated, each value appended
                    // after the object's delimiter. Field 1 with addField "B,C" and delimiter "-"
                    // joins the values of columns 0, 1 and 2 as "x-y-z".
                    if (o.addField != "")
                    {
                        string[] strs = o.addField.Split(new char[] { ',' });
                        foreach (string s in strs)
                        {
                            datavalue += o.delimiter;
                            datavalue += row.Cells[this.CharFieldToIndex(s)].Value.ToString();
                        }
                    }
                    o.Text = datavalue;
                }
            }
            // For a counter whose start value comes from a column, the cell replaces 初始值 when it
            // parses as an integer; a value that does not parse keeps the previous start value.
            // Curpage is then set to the row's position on the page.
            if (o.类别 == "文本")
            {
                DrawText t = (DrawText)o;
                if (t.计数器.是否计数器 && t.计数器.初始值字段 != "")
                {
                    string field = t.计数器.初始值字段;
                    if (row.Cells[field].Value != null)
                    {
                        string datavalue = row.Cells[field].Value.ToString();
                        try
                        {
                            int newvalue = Convert.ToInt32(datavalue);
                            t.计数器.初始值 = newvalue;
                        }
                        catch
                        {
                            ;
                        }
                    }
                }

                if (t.计数器.是否计数器)
                {
                    t.计数器.Curpage = counterPage;
                }
            }
            else if (o.类别 == "条形码")
            {
                Barcode128b t = (Barcode128b)o;
                if (t.计数器.是否计数器 && t.计数器.初始值字段 != "")
                {
                    string field = t.计数器.初始值字段;
                    if (row.Cells[field].Value != null)
                    {
                        string datavalue = row.Cells[field].Value.ToString();
                        try
                        {
                            int newvalue = Convert.ToInt32(datavalue);
                            t.计数器.初始值 = newvalue;
                        }
                        catch
                        {
                            ;
                        }
                    }
                }

                if (t.计数器.是否计数器)
                {
                    t.计数器.Curpage = counterPage;
                }
            }
            else if (o.类别 == "BarcodeGS1_128")
            {
                BarcodeGS1_128 t = (BarcodeGS1_128)o;
                if (t.计数器.是否计数器 && t.计数器.初始值字段 != "")
                {
                    string field = t.计数器.初始值字段;
                    if (row.Cells[field].Value != null)
                    {
                        string datavalue = row.Cells[field].Value.ToString();
                        try
                        {
                            int newvalue = Convert.ToInt32(datavalue);
                            t.计数器.初始值 = newvalue;
                        }
                        catch
                        {
                            ;
                        }
                    }
                }

                if (t.计数器.是否计数器)
                {
                    t.计数器.Curpage = counterPage;
                }
            }
            else if (o.类别 == "二维码")
            {
                Qrcode t = (Qrcode)o;
                if (t.计数器.是否计数器 && t.计数器.初始值字段 != "")
                {
                    string field = t.计数器.初始值字段;
                    if (row.Cells[field].Value != null)
                    {
                        string datavalue = row.Cells[field].Value.ToString();
                        try
                        {
                            int newvalue = Convert.ToInt32(datavalue);
                            t.计数器.初始值 = newvalue;
                        }
                        catch
                        {
                            ;
                        }
                    }
                }

                if (t.计数器.是否计数器)
                {
                    t.计数器.Curpage = counterPage;
                }
            }
        }


        /// <summary>
        /// Advances the shared detail cursor and returns that row of dataGridView2, or null once
        /// the cursor reaches the last grid row. The cursor stays advanced after null, so later
        /// calls keep returning null until print resets currentno.
        /// </summary>
        private DataGridViewRow movenext()
        {
            currentno += 1;

            if (currentno < (dataGridView2.Rows.Count - 1))
                return dataGridView2.Rows[currentno];
            else
                return null;
        }


        /// <summary>
        /// Turns a column letter into a 0-based index from character codes: "A" is 65 - 65 = 0 and
        /// "C" is 2. For two letters the first counts blocks of 26, so "AB" is (65 - 64) * 26 + (66
        /// - 65) = 27. Any other length gives -1, and only upper-case letters give these values.
        /// </summary>
        private int CharFieldToIndex(string field)
        {
            int index = -1;
            if (field.Length == 1)
            {
                index = (int)field[0] - 65;
            }
            else if (field.Length == 2)
            {
                char c1 = field[0];
                char c2 = field[1];
                index = (int)(c1 - 64) * 26 +(int)(c2 - 65);
            }

            return index;
        }

        //自动设置页码等系统参数
        private void setSysVariable(int pagenum, int allpages)
        {
            // Only non-detail text objects are touched; their defaultvalue picks between the page
            // number passed in and the total page count.
            for (int h = 0; h < graphicsListm.Count; h++)
            {
                DrawObject obj1 = graphicsListm[h];
                if (obj1.isdetail == false && obj1.类别 == "文本")
                {
                    DrawText t = (DrawText)obj1;
                    if (t.defaultvalue == "当前页码")
                        t.Text = pagenum.ToString();
                    else if (t.defaultvalue == "总页数")
                        t.Text = allpages.ToString();

                }
            }
        }
        /// <summary>
        /// Fills every object in graphicsListm from the master row. mixfield wins over Field as in
        /// settext_one, but here the loop goes on to the counter step. Field-bound detail objects
        /// are skipped, since print fills them from detail rows, while the counters of all objects,
        /// detail ones included, are refreshed.
        /// </summary>
        private void settext(DataGridViewRow row)
        {
            for (int h = 0; h < graphicsListm.Count; h++)
            {
                DrawObject obj1 = graphicsListm[h];

                bool haschange = false;


                if (obj1.类别 == "文本" || obj1.类别 == "二维码" || obj1.类别 == DrawingTools.Pdf417 || obj1.类别 == "条形码")
                { 
                    string mixfield = "";
                    if (obj1.类别 == "文本")
                        mixfield = ((DrawText)obj1).mixfield;
                    else if (obj1.类别 == "二维码")
                        mixfield = ((Qrcode)obj1).mixfield;
                    else if (obj1.类别 == DrawingTools.Pdf417)
                        mixfield = ((Pdf417)obj1).mixfield;
                    else if (obj1.类别 == "条形码")
                        mixfield = ((Barcode128b)obj1).mixfield;

                    if (mixfield.Trim() != "")
                    {
                        haschange = true;//mixfield不为空时，单个field不再匹配
                        string tt = MoneyConvert.getMixfieldValue(row, mixfield);
                        obj1.Text = tt;
                    }
                }

                if ((int)obj1.Field != 0 && haschange==false && obj1.isdetail == false)
                {
                    int columnno = Convert.ToInt32(obj1.Field) - 1;
                    if (row.Cells[columnno].Value != null)
                    {
                        string datavalue = row.Cells[columnno].Value.ToString();
                        if (obj1.addField != "")
                        {
                            string[] strs = obj1.addField.Split(new char[] { ',' });
                            foreach (string s in strs)
                            {
                                datavalue += obj1.delimiter;
                                datavalue += row.Cells[this.CharFieldToIndex(s)].Value.ToString();
                            }
                        }

                        // A value whose text is "DBNull" is shown as an empty string.
                        if (datavalue != "DBNull")
                        {
                            obj1.Text = datavalue;
                        }
                        else
                        {
                            obj1.Text = "";
                        }
                    }
                }
                
                
                // Only these four object kinds carry a counter; c stays null for the rest and the
                // counter steps are skipped.
                Counter c = null;

                if (obj1.类别 == "文本")
                {
                    c = ((DrawText)obj1).计数器;
                }
                else if (obj1.类别 == "条形码")
                {
                    c = ((Barcode128b)obj1).计数器;
                }
                else if (obj1.类别 == "BarcodeGS1_128")
                {
                    c = ((BarcodeGS1_128)obj1).计数器;
                }
                else if (obj1.类别 == "二维码")
                {
                    c = ((Qrcode)obj1).计数器;
                }



                if (c != null && c.是否计数器)
                {

                    // Start and step values can each come from a column, named after conversion by
                    // columnnameconvert; either is kept unchanged when the cell is null or does
                    // not parse as an integer.
                    if (c.初始值字段 != null && c.初始值字段 != "")
                    {
                        string field = c.初始值字段;
                        field = columnnameconvert(field);
                        if (row.Cells[field].Value != null)
                        {
                            string datavalue = row.Cells[field].Value.ToString();
                            try
                            {
                                int newvalue = Convert.ToInt32(datavalue);
                                c.初始值 = newvalue;
                            }
                            catch
                            {
                                ;
                            }
                        }
                    }
                    if (c.递增值字段 != null && c.递增值字段 != "")
                    {
                        string field = c.递增值字段;
                        field = columnnameconvert(field);
                        if (row.Cells[field].Value != null)
                        {
                            string datavalue = row.Cells[field].Value.ToString();
                            try
                            {
                                int newvalue = Convert.ToInt32(datavalue);
                                c.递增值 = newvalue;
                            }
                            catch
                            {
                                ;
                            }
                        }
                    }
                }


                if (c != null && c.是否计数器)
                {
                    c.Curpage = counterPage;
                }

             
            }
 
        }
 
		/// <summary>
		/// Preview path: resets the page counters that print uses for page numbers and previews
		/// from the first master row. setprint returning false stops before anything is shown.
		/// </summary>
		public void toolpreview_Click(object sender, System.EventArgs e)
		{
            Parameter.printmode = Printmode.preview;
            Parameter.scale = 1f;

            lbltips1.Focus();

            if (setprint()==false)
                return;

            this.printpageno = 0;
            this.realprintcount = 0;
            print(1, dataGridView.Rows[0]);
		}
		/// <summary>
		/// Print path: unsaved edits are saved first, and printing stops if Modified is still set
		/// afterwards.
		/// </summary>
		public void toolprint_Click(object sender, EventArgs e)
		{
            Parameter.printmode = Printmode.print;
            Parameter.scale = 1f;
            lbltips1.Focus();

            if (Modified == true)
                this.saveButton_Click(null, null);

            if (Modified == true)
            {
                return;
            }

            if (setprint()==false)
                return;

            this.printpageno = 0;
            this.realprintcount = 0;
            print(2, dataGridView.Rows[0]);

            // Resets the copy count to one, so the next print starts again from one copy or from
            // the copies column.
            this.printPages = 1;

            // With newbillAfterPrint, the printed bill is copied into a new unsaved bill with
            // today's date and a new code.
            if (this.newbillAfterPrint == true)
            {
                string dataid = maintable.Rows[0]["数据编码"].ToString();
                copyDataById(dataid);
            }
		}

        /// <summary>
        /// Print entry point for other callers: calls openmodel, then prints from the first master
        /// row without the save and setprint steps of the toolbar path.
        /// </summary>
        public void callprint()
        {
            Parameter.printmode = Printmode.print;
            openmodel();
            print(2, dataGridView.Rows[0]);
        }

        private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            this.Modified = true;
            // When showmastergrid is 1, the text boxes are refreshed from the grid on every cell
            // change.
            if (showmastergrid == 1)
                dataToTextbox();
        }

        private void dataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            this.Modified = true;
        }

        private void btndel_Click(object sender, EventArgs e)
        {
            
        }

        private void btnadd_Click(object sender, EventArgs e)
        {
            
        }


        /// <summary>
        /// Pastes clipboard text into the detail grid starting at the current cell: lines split on
        /// CRLF, cells on tabs, each value trimmed and converted to the target cell's ValueType.
        /// </summary>
        private void pasteGridData()
        {
            if (dataGridView2.CurrentCell == null)
            {
                return;
            }
            string rowsPasted = Clipboard.GetText().Trim();

            if (rowsPasted.Length > 2 && rowsPasted.Substring(rowsPasted.Length - 2) == "\r\n")
            {
                rowsPasted = rowsPasted.Substring(0, rowsPasted.Length - 2);
            }

            string[] arrRowsPasted = rowsPasted.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            int currentRowIndex = dataGridView2.CurrentCell.RowIndex;
            int currentColumnIndex = dataGridView2.CurrentCell.ColumnIndex;

            int rowscount = arrRowsPasted.Length;//复制进来的行数
            // Missing rows are added to detailtable first; pasting 3 lines at row 5 of a 6-row
            // grid adds 5 + 3 - 6 = 2 rows.
            if (currentRowIndex + rowscount > dataGridView2.RowCount)//如果表格的行数不够 则增加行数
            {
                int n = (currentRowIndex + rowscount) - dataGridView2.RowCount;
                for (int i = 0; i < n; i++)
                {
                    DataRow newRow = detailtable.NewRow();
                    detailtable.Rows.Add(newRow);
                }
            }

            // A conversion failure stops the paste at that cell and shows a message; cells already
            // written keep their new values.
            try
            {
                foreach (string thisRow in arrRowsPasted)
                {
                    if (currentRowIndex >= dataGridView2.RowCount || thisRow.Length <= 0)
                        break;
                    string[] arrItem = thisRow.Split(new char[] { '\t' });
                    for (int j = 0; j < arrItem.GetLength(0); j++)
                    {
                        // Cells past the right edge of the grid are dropped.
                        if (currentColumnIndex + j >= dataGridView2.ColumnCount) break;
                        dataGridView2[currentColumnIndex + j, currentRowIndex].Value = Convert.ChangeType(arrItem[j].Trim(), dataGridView2[currentColumnIndex + j, currentRowIndex].ValueType);
                    }
                    currentRowIndex++;
                }
            }
            catch (System.Exception)
            {
                MessageBox.Show("剪切板中的数据与指定的单元列中的数据类型不符，粘贴操作失败。");
            }

            // Commits the pasted values to the grid and to bindingSource2.
            dataGridView2.EndEdit();
            bindingSource2.EndEdit();
        }

        private void dataGridView2_KeyDown(object sender, KeyEventArgs e)
        {
            //粘贴时 看行数是否够 如果不够则增加行
            if (e.Control && e.KeyCode == Keys.V)
            {
                this.pasteGridData();
            }
        }



        /// <summary>
        /// Same paste for the master grid, but no rows are added, lines may end with CRLF or LF,
        /// and cells are converted untrimmed. A blank line or running past the last row ends the
        /// paste.
        /// </summary>
        private void dataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.V)
            {

                if (dataGridView.CurrentCell == null)
                {
                    return;
                }
                string[] lines = Clipboard.GetText().Replace("\r\n", "\n").Split('\n');
                int iRow = dataGridView.CurrentCell.RowIndex;
                int iCol = dataGridView.CurrentCell.ColumnIndex;

                try
                {
                    foreach (string line in lines)
                    {
                        if (iRow >= dataGridView.RowCount || line.Length <= 0) break;

                        string[] sCells = line.Split('\t');
                        for (int i = 0; i < sCells.GetLength(0); ++i)
                        {
                            if (iCol + i >= this.dataGridView.ColumnCount)
                                break;

                            dataGridView[iCol + i, iRow].Value = Convert.ChangeType(sCells[i], dataGridView[iCol + i, iRow].ValueType);

                        }
                        iRow++;
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("剪切板中的数据与指定的单元列中的数据类型不符，粘贴操作失败。");
                }

            }
        }
        private void dataGridView_Scroll(object sender, ScrollEventArgs e)
        {
        }

        private void dataGridView2_Scroll(object sender, ScrollEventArgs e)
        {
        }

        /// <summary>
        /// Writes the 1-based row number into the column get103Field returns, if any. Modified is
        /// saved and restored so that merely entering a row does not mark the bill changed.
        /// </summary>
        private void dataGridView2_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            //设置行号
            string field = get103Field();
            if (field == "") return;
            
            bool bModified = this.Modified;
            dataGridView2.Rows[e.RowIndex].Cells[field].Value = e.RowIndex + 1;
            this.Modified = bModified;
        }

        /// <summary>
        /// Renumbers detail rows 1, 2, 3 and so on, skipping deleted ones, so rows 1, deleted, 3
        /// become 1 and 2. OnColumnChanged_detail is detached while writing so it does not run for
        /// each assignment, and attached again afterwards.
        /// </summary>
        private void updateRowNo()
        {
            string field = get103Field();
            if (field == "") return;

            //更新表格上的行号
            detailtable.ColumnChanged -= new DataColumnChangeEventHandler(this.OnColumnChanged_detail);

            int n = 1;
            for (int i = 0; i < detailtable.Rows.Count; i++)
            {
                if (detailtable.Rows[i].RowState != DataRowState.Deleted)
                {
                    detailtable.Rows[i][field] = n++;
                }
            }
            detailtable.ColumnChanged += new DataColumnChangeEventHandler(this.OnColumnChanged_detail);
        }


        /// <summary>
        /// When the master grid holds several bills, entering a row reloads its detail rows by 数据编码
        /// and rebinds the form to that row. The position equal to maintable's row count and
        /// deleted rows are ignored.
        /// </summary>
        private void dataGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            int rowindex = e.RowIndex;

            if (maintable.Rows.Count <= 1)
                return;

            if (rowindex == maintable.Rows.Count) //进入最后一行时将数据加载重新定位 防止回跳
                return;
            if (maintable.Rows[rowindex].RowState == DataRowState.Deleted)
                return;

            if (maintable.Rows.Count > rowindex)
            {
                string rowindex_id = (maintable.Rows[e.RowIndex])["数据编码"].ToString();
                this.reopendetail(rowindex_id);

                //重新定位子表数据

                DataRow mrow = maintable.Rows[e.RowIndex];
                setbinding(mrow);
            }

		}

        /// <summary>
        /// The lookup form is created on first use and reused afterwards. newbillAfterPrint is
        /// switched off while the modal dialog is open and restored when it closes.
        /// </summary>
        private void toolquery_Click(object sender, EventArgs e)
		{
            if (fmlookup == null)
            {
                fmlookup = new Fmlookup();
                fmlookup.db = db;
                fmlookup.grid = dataGridView;
                fmlookup.griddetail = dataGridView2;
                fmlookup.billtype = billtype;
                fmlookup.initdate();
                fmlookup.fmdanju = this;
            }
            bool temp = this.newbillAfterPrint;
            this.newbillAfterPrint = false;
            fmlookup.ShowDialog();
            this.newbillAfterPrint = temp;
		}
        //查询按照单据类型 找到第一行 和最后一行的 方法时一样的。 第一行用前一单 最后一行用后一单
        private void openPriorAndNext(bool isnext)
        {
            //判断源表 有数据 找到源表的记录ID 如果无数据 ID为空值
            string searchsql="";


            // Unsaved changes are offered for saving; choosing Cancel moves on, and the changes
            // leave the tables when they are cleared below.
            if (Modified)
            {
                MessageBoxButtons messButton = MessageBoxButtons.OKCancel;
                if (MessageBox.Show("数据有变化是否保存？", "系统提示", messButton) == System.Windows.Forms.DialogResult.OK)
                {
                    this.saveButton_Click(null, null);
                }
            }



            string rowid = "";
            if (maintable.Rows.Count > 0)
                rowid= maintable.Rows[0]["数据编码"].ToString(); 
           
            // With no current bill, or an unsaved one (数据编码 0), the newest bill of this type is loaded.
            if (rowid == "" || rowid == "DBNull" || rowid == "0")
            {
                searchsql = @"SELECT * FROM 单据主表 where 单据类型='" + this.billtype.Replace("'", "''") + "' and 作废=0 order by 单据日期 desc,数据编码 desc limit 0,1";
            }
            else
            {
                // Next takes a bill with a larger 数据编码, ordered ascending by 单据日期 then 数据编码; prior
                // takes a smaller one in descending order. Only rows of this billtype with 作废=0
                // are considered, and quotes in values are doubled.
                if (isnext)
                {
                    searchsql = @"SELECT * FROM 单据主表 where 数据编码 > '" + rowid.Replace("'", "''") + "' and 单据类型='" + this.billtype.Replace("'", "''") + "' and 作废=0 order by 单据日期,数据编码  limit 0,1";
                }
                else
                {
                    searchsql = @"SELECT * FROM 单据主表 where 数据编码 < '" + rowid.Replace("'", "''") + "' and 单据类型='" + this.billtype.Replace("'", "''") + "' and 作废=0 order by 单据日期 desc,数据编码 desc limit 0,1";
                }
            }
            maintable.Rows.Clear();
            db.FillTable(maintable, searchsql, "");

            //detailtable为空 
            detailtable.Rows.Clear();
            // Finding a bill in one direction enables the button for the other, since the bill
            // just left lies that way. Finding none disables this direction's button and opens a
            // new bill.
            if (maintable.Rows.Count > 0)
            {
                string id = maintable.Rows[0]["数据编码"].ToString();
                this.reopendetail(id);
                if(isnext)
                    this.toolprior.Enabled = true;
                else
                    this.toolnext.Enabled = true;
            }
            else
            {
                //找不到任何记录
                if (isnext)
                    toolnext.Enabled = false;
                else
                    toolprior.Enabled = false;

                this.toolnewbill_Click(null, null); //自动进入新单据
            }


            // Adding detail rows and the text boxes in groupBox1 are turned back on whenever
            // adding rows was off.
            if (this.dataGridView2.AllowUserToAddRows == false)
            {
                this.dataGridView2.AllowUserToAddRows = true;
                foreach (Control c in this.groupBox1.Controls)
                {
                    if (c is TextBox)
                        c.Enabled = true;
                }
            }

            // The freshly loaded bill counts as unchanged before the text boxes are filled from
            // it.
            Modified = false;
            this.dataToTextbox();
            showattach(false);
        }

        /// <summary>
        /// Loads one bill by 数据编码, limited to this form's billtype, together with its detail rows;
        /// with no match both tables end up empty. maintable is rebound to the master grid here.
        /// </summary>
        public void LoadDataById(string dataid)
        {

            string searchsql = "";

            searchsql = @"SELECT * FROM 单据主表 where 数据编码 = '" + dataid.Replace("'", "''") + "' and 单据类型='" + this.billtype.Replace("'", "''") + "'";
            maintable.Rows.Clear();
            db.FillTable(maintable, searchsql,"");
        

            this.dataGridView.DataSource = maintable;
            //detailtable为空 
            detailtable.Rows.Clear();
            if (maintable.Rows.Count > 0)
            {
                string id = maintable.Rows[0]["数据编码"].ToString();
                this.reopendetail(id);
            }


            if (this.dataGridView2.AllowUserToAddRows == false)
            {
                this.dataGridView2.AllowUserToAddRows = true;
                foreach (Control c in this.groupBox1.Controls)
                {
                    if (c is TextBox)
                        c.Enabled = true;
                }
            }

            Modified = false;
            this.dataToTextbox();
            showattach(false);
        }
        

        /// <summary>
        /// Starts a new bill from an existing one. Master values go into a fresh row that gets
        /// today's date, a new code from getbillcode, this form's billtype and 数据编码 0, the value
        /// openPriorAndNext treats as unsaved, and setdefaultvalue then applies configured
        /// defaults. The source's detail rows are copied as well.
        /// </summary>
        public void copyDataById(string dataid)
        {

            string searchsql = "";

            searchsql = @"SELECT * FROM 单据主表 where 数据编码 = '" + dataid.Replace("'", "''") + "' and 单据类型='" + this.billtype.Replace("'", "''") + "'";

            DataTable temptable = db.queryTable(searchsql);

            string newBilltype = getbillcode();

            //增加一笔新记录 将上一笔的主要信息复制进入数据
            maintable.Rows.Clear();

            DataRow row = maintable.NewRow();
            for (int i = 0; i < temptable.Columns.Count; i++)
            {
                row[i] = temptable.Rows[0][i];
            }

            // Month and day are written without leading zeros and the time is fixed at midnight.
            string dd = System.DateTime.Now.ToString("yyyy-M-d 00:00:00");
            row["单据日期"] = dd;
            row["数据编码"] = 0;
            row["fbillcode"] = newBilltype;
            row["单据类型"] = this.billtype;

            setdefaultvalue(row);   //根据defaultvalue上的设置 将相关值赋值
            maintable.Rows.Add(row);

            //插入子表中
            detailtable.Rows.Clear();
            // The source bill's first column is the key its detail rows hold in 联系用ID; rows are
            // copied in 列2 order.
            string billguid = temptable.Rows[0][0].ToString();
            searchsql = "select * from 单据附表 where 联系用ID='" + billguid.Replace("'", "''") + "' order by 列2";
            DataTable dt2 = db.queryTable(searchsql);
            if (dt2 != null)
            {
                for (int i = 0; i < dt2.Rows.Count; i++)
                {
                    DataRow row2 = detailtable.NewRow();
                    // Column 0 of each detail row is not copied, so the new rows keep
                    // detailtable's own value for it.
                    for (int j = 1; j < dt2.Columns.Count;j++)
                    {
                        row2[j] = dt2.Rows[i][j];
                    }
                    detailtable.Rows.Add(row2);
                }
            }

            this.dataGridView2.AllowUserToAddRows = true;
            foreach (Control c in this.groupBox1.Controls)
            {
                if (c is TextBox)
                    c.Enabled = true;
            }

            this.dataToTextbox();
            showattach(true);
        }
	}
}
