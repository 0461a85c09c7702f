/*
 * Prints, previews and exports the selected rows of dataGridView1 through the templates held in
 * graphicsList, and fills computed columns first. The row cursors movenext, movenext_single and
 * movenext_detail walk the selected rows using the shared fields currentno and printcopy, so
 * currentno must be set to -1 before a walk starts. The page builders clone template objects with
 * CopySelf, shift each clone by a cell or row offset, and fill it with settext_one. They then add
 * the clones to graphicsList.List next to the first controlcount originals. print and printmulti
 * send one row to the shared PrintDocument pd after setting pages from copys or a grid column,
 * while preview_detail splits rows into pages by category columns and band rows. calculateARow and
 * calculatesum evaluate per-row formulas and roll detail rows up into the first row of each group.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Threading;


namespace LORNETIA
{
    public partial class Formmain : Form
    {
        /// <summary>
        /// Lays out the selected rows as a grid of repeatx by repeaty template cells per sheet and
        /// saves each sheet as a PNG through toimage_repeate. Each pass of the outer loop trims
        /// graphicsList.List back to its first controlcount objects, so only the current sheet's
        /// clones are drawn. Cell (0, 0) is filled in place with settext, and every other cell gets
        /// shifted clones of the originals.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void print_repeat_toimage(string path, int dpi)
        {
            // saveno numbers the output files from 1, so a run writes 1.png, 2.png and so on into
            // path, one per sheet.
            saveno = 1;

            // movenext only returns selected rows, so with none selected there is nothing to
            // export.
            if (dataGridView1.SelectedRows.Count < 1)
            {
                MessageBox.Show("请至少选择一条记录");
                return;
            }

            // The grid geometry is recomputed only when the template repeats in at least one
            // direction; otherwise isrepeat, repeatx, repeaty and the cell sizes keep the values
            // they already hold.
            if (graphicsList.Repeatx > 1 || graphicsList.Repeaty > 1)
            {
                printtopdf = false;
                isrepeat = true;

                // The spacings are divided by 25.4, millimetres to inches, so they can be added to
                // the page width and height, which are used in inches.
                double horspace = graphicsList.Horspace / 25.4;
                double verspace = graphicsList.Verspace / 25.4;

                //每个份数的宽度和高度
                sw = Convert.ToInt32((graphicsList.PWdith + horspace) * 100);
                // sw and sh are the cell size times 100, in hundredths of an inch; for example
                // PWdith 2 and Horspace 2.54 give horspace 0.1 and sw = Convert.ToInt32(2.1 * 100)
                // = 210.
                sh = Convert.ToInt32((graphicsList.PHeight + verspace) * 100);

                // The unrounded inch sizes are kept separately and are converted to pixel offsets
                // for each cell below.
                dsw_inch = (graphicsList.PWdith + horspace);
                dsh_inch = (graphicsList.PHeight + verspace);
                repeatx = graphicsList.Repeatx;
                repeaty = graphicsList.Repeaty;
            }

            // list is the live template list, so removing and adding objects here changes what
            // graphicsList.Draw renders.
            ArrayList list = graphicsList.List;
            //在第二轮以上的时候，需要把后面的清除掉            
            currentno = -1;
            // flag ends the sheet loop once movenext runs out of rows; isalreadsave suppresses
            // saving a sheet whose very first cell found no row, so no empty sheet is written.
            bool flag = false;
            bool isalreadsave=false;
            while (!flag)
            {
                pages = 1;

                // The previous sheet's clones sit after the first controlcount originals and are
                // removed from the end, which leaves the originals in place.
                while (list.Count > controlcount)
                {
                    list.RemoveAt(controlcount);
                }
                isalreadsave = false;               
                // Cells are filled row by row: for y = 0 the loop starts at x = 1 because cell (0,
                // 0) uses the originals filled by settext, while later rows start at x = 0 with
                // clones only. With repeatx 3 and repeaty 2 one sheet takes 6 movenext calls: 1 in
                // place and 5 cloned.
                for (int y = 0; y < repeaty; y++)
                {
                    int x = 0;
                    if (y == 0)
                    {
                        x = 1;
                        DataGridViewRow row = movenext();
                        // movenext resets counterPage to 0 when it moves to a new row, so after
                        // this increment it numbers the copies of one row 1, 2, 3, and the clone
                        // loop passes that number to settext_one.
                        counterPage++;
                        if (row != null)
                        {
                            settext(row);
                        }
                        else
                        {
                            // The rows ran out at the first cell of a sheet, so the loop ends and
                            // this empty sheet is not saved.
                            flag = true;
                            isalreadsave = true;
                            break;
                        }
                    }
                    else
                    {
                        x = 0;
                    }
                    while (x < repeatx)
                    {
                        DataGridViewRow row = movenext();
                        counterPage++;
                        // Running out in mid-sheet stops adding clones but leaves isalreadsave
                        // false, so the partly filled sheet is still saved.
                        if (row == null)
                        {
                            flag = true;
                            break;
                        }

                        // Only the first controlcount objects are template originals, and each of
                        // them is cloned for this cell.
                        for (int i = 0; i < controlcount; i++)
                        {
                            DrawObject doj = (DrawObject)(list[i]);
                            doj.Copyed = true;
                            DrawObject copyo = doj.CopySelf();
                            if (copyo != null)
                            {                                
                                // Offsets are pixels at Parameter.dpiX and dpiY: with dsw_inch
                                // 2.1, dpiX 96 and x = 2 the clone moves right by
                                // Convert.ToInt32(403.2) = 403. The left position starts from the
                                // original's margin, and the top position starts from the clone's
                                // own margin.
                                double newx = dsw_inch * Parameter.dpiX*x;
                                double newy = dsh_inch * Parameter.dpiY* y;
                                copyo.左边距 = doj.左边距 + Convert.ToInt32(newx);
                                copyo.上边距 = copyo.上边距 + Convert.ToInt32(newy);
                                settext_one(row, copyo, counterPage);
                                // Clones are appended after the originals, which is where the trim
                                // at the start of the next sheet finds them.
                                list.Add(copyo);                                
                            }
                        }
                        x++;                                              

                    }

                }


                // Reached once per sheet after its loops end, including the last, partly filled
                // sheet.
                if (!isalreadsave)
                    toimage_repeate(path, dpi);

                // A garbage collection is forced once per sheet, before the next sheet's clones
                // are built.
                GC.Collect();
            }

            // Marks every exported row in the status column.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1.Rows[i].Selected)
                {
                    dataGridView1.Rows[i].Cells["状态"].Value = "已打";
                }
            }

            return;

        }


        /// <summary>
        /// Renders all of graphicsList onto a white 24-bit bitmap sized from Bigwidth and
        /// Bigheight, saves it as saveno.png in path, then advances saveno. Pixel sizes are
        /// millimetres / 25.4 * dpi: Bigwidth 210 at dpi 300 gives Convert.ToInt32(2480.31) = 2480
        /// pixels.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void toimage_repeate(string path, int dpi)
        {

            double w = graphicsList.Bigwidth;
            double h = graphicsList.Bigheight;

            int xdpi = dpi;
            int ydpi = dpi;

            int iw = Convert.ToInt32(w / 25.4 * xdpi);
            int ih = Convert.ToInt32(h / 25.4 * ydpi);

            Bitmap mybitmap = new Bitmap(iw, ih, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            // The same dpi used for the pixel size is stored in the bitmap, so the saved PNG and
            // the Graphics made from it report it.
            mybitmap.SetResolution(xdpi, ydpi);

            if (graphicsList != null)
            {
                Graphics g = Graphics.FromImage(mybitmap);
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                g.Clear(Color.White);
                graphicsList.Draw(g);

                // The file name is only the running number, so the third sheet becomes 3.png
                // inside path.
                string filename = System.IO.Path.Combine(path, (saveno).ToString() + ".png");
                mybitmap.Save(filename);

                saveno++;
            }
        }




        #region 打印单页，直接就是打印本页，不需要打印模模拟器
        /// <summary>
        /// Prints or previews one row once per template listed in multipage, switching templates by
        /// setting selectedmodel before setprint and settext. printtype 1 opens a preview dialog
        /// per template, and any other value prints through pd. The row's status cell is set only
        /// after every template has been handled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void printmulti(int printtype, DataGridViewRow row)
        {
            if (row == null)
            {
                MessageBox.Show("没有数据要操作");
                return;
            }

            string sf = "";
            bool ispirng = true;

            // A row whose first 8 cells all hold empty text is skipped without a message; each of
            // those cells must be non-null here, as Value.ToString() is called on it.
            for (int i = 0; i < 8; i++)
            {
                sf = row.Cells[i].Value.ToString();
                if (sf != "")
                {
                    ispirng = false;
                    break;
                }
            }

            if (ispirng)
            {

                return;
            }



            sf = "";
            // The copy count comes from the copys field when printcopycolumn is the literal
            // "printnumber", otherwise from that column of the row; null, empty and non-numeric
            // text all become "0".
            if (printcopycolumn == "printnumber")
            {
                sf = copys + "";
            }
            else
            {
                if (row.Cells[printcopycolumn].Value == null)
                {
                    sf = "0";
                }
                else
                {
                    sf = row.Cells[printcopycolumn].Value.ToString();
                    if (sf == "")
                    {
                        sf = "0";
                    }
                }
            }

            if (!isnumeric(sf))
            {
                sf = "0";
            }

            double dd = Convert.ToDouble(sf);
            // Convert.ToInt32 on a double rounds to the nearest integer, with halves going to the
            // even one, so "2.5" gives 2 pages and "3.5" gives 4.
            pages = (int)Convert.ToInt32(dd);

            // The order of multipage is the print order, and every template is filled from the
            // same row.
            for (int i = 0; i < multipage.Count; i++)
            {
                string file = multipage[i].ToString();

                selectedmodel = file;

                setprint();
                settext(row);

                if (printtype == 1)
                {
                    PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog();
                    printPreviewDialog.Document = pd;
                    printPreviewDialog.ShowDialog();
                    printPreviewDialog.Focus();
                }
                else
                {
                    // When the confirm box is visible and checked, a message box blocks before
                    // each print until dismissed; otherwise the loop sleeps txtpausetime seconds
                    // after each print, and that text must be an integer for Convert.ToInt32 to
                    // accept it.
                    if (chkconfirm.Visible && chkconfirm.Checked)
                    {
                        MessageBox.Show("请选择要打印的单据");
                    }
                    pd.Print();
                    if (!chkconfirm.Visible || !chkconfirm.Checked)
                    {
                        Thread.Sleep(Convert.ToInt32(txtpausetime.Text) * 1000);
                    }

                }
            }

            row.Cells["状态"].Value = "已打";
        }
        #endregion

        #region  按多模板顺序取数打印
        /// <summary>
        /// Follows the same flow as printmulti, including the 8-cell emptiness test and the copy
        /// count, but each template is opened with openmultitemplate(file) instead of being
        /// selected through selectedmodel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void printmulti_single(int printtype, DataGridViewRow row)
        {
            if (row == null)
            {
                MessageBox.Show("没有数据要操作");
                return;
            }

            string sf = "";


            bool ispirng = true;
            for (int i = 0; i < 8; i++)
            {
                sf = row.Cells[i].Value.ToString();
                if (sf != "")
                {
                    ispirng = false;
                    break;
                }
            }

            if (ispirng)
            {

                return;
            }


            sf = "";

            if (printcopycolumn == "printnumber")
            {
                sf = copys + "";
            }
            else
            {
                if (row.Cells[printcopycolumn].Value == null)
                {
                    sf = "0";
                }
                else
                {
                    sf = row.Cells[printcopycolumn].Value.ToString();
                    if (sf == "")
                    {
                        sf = "0";
                    }
                }
            }

            if (!isnumeric(sf))
            {
                sf = "0";
            }

            double dd = Convert.ToDouble(sf);
            pages = (int)Convert.ToInt32(dd);

            // For each template file, openmultitemplate runs before setprint and settext, and the
            // pause or confirm rule after pd.Print matches printmulti.
            for (int i = 0; i < multipage.Count; i++)
            {
                string file = multipage[i].ToString();
                openmultitemplate(file);
                setprint();
                settext(row);

                if (printtype == 1)
                {
                    PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog();
                    printPreviewDialog.Document = pd;
                    printPreviewDialog.ShowDialog();
                    printPreviewDialog.Focus();
                }
                else
                {
                    if (chkconfirm.Visible && chkconfirm.Checked)
                    {
                        MessageBox.Show("请选择要打印的单据");

                    }
                    pd.Print();
                    if (!chkconfirm.Visible || !chkconfirm.Checked)
                    {
                        Thread.Sleep(Convert.ToInt32(txtpausetime.Text) * 1000);
                    }

                }
            }

            row.Cells["状态"].Value = "已打";

        }
        #endregion

        #region  打印一页
        /// <summary>
        /// Prints or previews a single row with the current template. It returns early without
        /// marking the row when the row is empty, its copy count is "0" or above 50000, or settext
        /// returns an error text. In print mode with printtopdf set, output goes to a PDF file
        /// named from savefilecolumn.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void print(int printtype, DataGridViewRow row)
        {

            // With no current row, a new row is added to maintable with 1 in its first column, and
            // grid row 0 is used in its place.
            if (row == null)
            {
                DataRow rowx = maintable.NewRow();
                rowx[0] = 1;
                maintable.Rows.Add(rowx);
                row = dataGridView1.Rows[0];
            }

            string sf = "";

            bool ispirng = true;
            // Unlike printmulti, null cells are allowed here; the row counts as empty only if none
            // of its first 8 cells has non-empty text.
            for (int i = 0; i < 8; i++)
            {
                if (row.Cells[i].Value != null)
                {
                    sf = row.Cells[i].Value.ToString();
                    if (sf != "")
                    {
                        ispirng = false;
                        break;
                    }
                }
            }

            if (ispirng)
            {

                return;
            }


            sf = "";

            if (printcopycolumn == "printnumber")
            {
                sf = copys + "";
            }
            else
            {
                if (row.Cells[printcopycolumn].Value == null)
                {
                    sf = "0";
                }
                else
                {
                    sf = row.Cells[printcopycolumn].Value.ToString();
                    if (sf == "")
                    {
                        sf = "0";
                    }
                }
            }

            if (!isnumeric(sf))
            {
                sf = "0";
            }

            // Only the exact text "0" stops here; a value such as "0.4" passes and later rounds to
            // 0 pages. The message appears only in preview mode, and in print mode the row is
            // skipped silently.
            if (sf == "0")
            {
                if (printtype == 1)
                {
                    MessageBox.Show("这里没有要打印的记录，可能是行打印记录=0");
                }
                return;
            }

            double dd = Convert.ToDouble(sf);
            pages = (int)Convert.ToInt32(dd);
            // Counts above 50000 abort this row with a message naming the requested count.
            if (pages > 50000)
            {
                MessageBox.Show("这个文档 需要打印的份数为" + sf + "份，数值过大，程序终止打印");
                return;
            }

            // curpage restarts at 1 for every row printed here.
            curpage = 1;

            // A non-empty string from settext is treated as an error text: it adds to erroritems,
            // is appended to errormessage on a new line and is shown in txterrormessage. In
            // preview mode it is also copied to the clipboard. The row is then neither printed nor
            // marked.
            string str = settext(row);
            if (str != "")
            {
                erroritems++;
                errormessage = errormessage + "\n" + str + "";
                txterrormessage.Text = str + "\ndfms为错误的字段，可能该字段录入等情况比较特殊，请交由软件开发人员解决";
                if (printtype == 1)
                {                    
                    Clipboard.SetDataObject(str, true);
                    MessageBox.Show(str + "\r\n\r\n   此错误信息为文本信息");
                }
                return;
            }

            if (printtype == 1)
            {
                PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog();
                printPreviewDialog.Document = pd;
                printPreviewDialog.ShowDialog();
                printPreviewDialog.Focus();
            }
            else
            {
                // PrintFileName is set to savefilepath joined with the savefilecolumn value plus
                // ".pdf", and a blank value becomes no.pdf, so rows with the same value get the
                // same file name.
                if (printtopdf)
                {

                    string filename = row.Cells[savefilecolumn].Value.ToString();
                    if (filename.Trim() == "")
                    {
                        filename = "no";
                    }

                    filename = System.IO.Path.Combine(savefilepath, filename + ".pdf");

                    pd.PrinterSettings.PrintFileName = filename;                   
                }
                pd.Print();

            }

            // The status cell is set after pd.Print returns or the preview dialog closes.
            row.Cells["状态"].Value = "已打";


        }

        #endregion






        #region  预览
        /// <summary>
        /// Previews with several templates: when getFirstCategroy returns a non-empty string the
        /// category path toprintmulti_category runs with mode 1, otherwise printmulti previews only
        /// the grid's current row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void previewmulti()
        {

            string category = getFirstCategroy();
            if (category != "")
            {

                toprintmulti_category(category, 1);
                return;
            }

            printmulti(1, dataGridView1.CurrentRow);

        }
        #endregion








        /// <summary>
        /// Replaces pd with a new PrintDocument bound to the printer selected in printersList,
        /// which must have a selection. It returns the first paper source whose SourceName equals
        /// sorceName exactly, or null when none matches. Settings made on the previous pd object do
        /// not carry over to the new one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private PaperSource GetPaperSource(string sorceName)
        {
            pd = new PrintDocument();
            pd.PrinterSettings.PrinterName = printersList.SelectedItem.ToString();

            PaperSource sourse = new PaperSource();

            for (int i = 0; i < pd.PrinterSettings.PaperSources.Count; i++)
            {
                if (pd.PrinterSettings.PaperSources[i].SourceName == sorceName)
                {
                    return (pd.PrinterSettings.PaperSources[i]);
                }
            }

            return null;
        }



        #region  预览
        /// <summary>
        /// Picks the preview path once setprint succeeds. Detail formulas are applied first. A
        /// template with a detail band then goes to preview_detail, a non-repeating one previews
        /// only the current row through print, and a repeating one goes to preview_repeat.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void preview()
        {
            if (!setprint())
            {
                return;
            }

            // calculate_detail runs before every path, so the formula columns are already filled
            // in the grid when rows are read for the preview.
            calculate_detail();
            if (detailBand != null)
            {
                preview_detail(1);
                return;
            }


            if (!isrepeat)
            {
                //逐行打印
                print(1, dataGridView1.CurrentRow);
                return;
            }

            preview_repeat();
        }

        #endregion





        #region 计算一行明细
        /// <summary>
        /// Evaluates each formula entry on one row and writes the rounded result into the target
        /// column. An empty cell is read as 0, and a negative value is wrapped in parentheses. A
        /// non-numeric cell is overwritten with "0". Entries run left to right and read the cells
        /// live, so "D=B*C,E=D+1" lets E use the D just written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void calculateARow(DataGridViewRow row, string formula)
        {

            // The formula is a comma-separated list like "D=B*C". Each single letter from A to Z
            // on the right side is a column name, replaced by that row's cell value.
            string[] ss = formula.Split(new char[] { ',' });

            foreach (string s in ss)
            {
                if (s != "")
                {
                    string[] sss = s.Split(new Char[] { '=' });
                    // Entries without exactly one '=' are ignored, and the target name left of '='
                    // is used untrimmed.
                    if (sss.Length == 2)
                    {
                        String columnname = sss[0];
                        String rightformulat = sss[1];

                        String f = "";
                        double value;
                        for (int i = 0; i < rightformulat.Length; i++)
                        {
                            char c = rightformulat[i];
                            // Every uppercase letter in the expression is substituted wherever it
                            // appears; lowercase letters, digits and operators are copied
                            // unchanged.
                            if (c >= 'A' && c <= 'Z')
                            {
                                string tcolname = c + "";
                                string tempv = row.Cells[tcolname].Value.ToString();
                                if (tempv == "")
                                {
                                    tempv = "0";
                                }
                                else
                                {
                                    try
                                    {
                                        // Negative values are parenthesised so they stay one
                                        // operand: with B = "3" and C = "-2", "B*C" becomes
                                        // "3*(-2)" rather than "3*-2".
                                        if (Convert.ToDouble(tempv) < 0)
                                        {
                                            tempv = "(" + tempv + ")";
                                        }
                                    }
                                    catch
                                    {
                                        // A cell that is not a number is written back into the
                                        // grid as "0" as well as being used as 0 in the
                                        // expression.
                                        row.Cells[tcolname].Value = "0";
                                        tempv = "0";
                                    }

                                }
                                f += tempv;
                            }
                            else
                            {
                                f += c + "";
                            }
                        }
                        value = CalFormula.Parse(f);
                        // digits sets the decimal places of the stored result; a result that
                        // rounds to exactly 0 is not written, so the target column keeps its
                        // previous value.
                        value = Math.Round(value, digits);
                        if (value != 0)
                        {
                            row.Cells[columnname].Value = value.ToString();
                        }
                    }
                }
            }
        }

        #endregion

        #region 从明细直接算回主表         
        /// <summary>
        /// Rolls selected detail rows up into the first row of each group. In sumtomaster,
        /// "src&gt;dst" adds a group's numeric src values into dst, and "src=dst" copies src into
        /// dst from the group's last row. A group starts when any category column changes to a
        /// non-blank value, or after detailBand.最大行数 rows. With category "A", "C&gt;D" and A values
        /// x, x, y, row 1 gets D = C1 + C2 and row 3 gets D = C3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void calculatesum(String sumtomaster, String category)
        {
            string[] ss = sumtomaster.Split(new char[] { ',' });
            int len = ss.Length;
            double[] sumv = new double[len];
            String[] cv = new string[len];

            // maxrow is read from detailBand before any other check, so detailBand must be set
            // whenever this runs.
            int maxrow = detailBand.最大行数;

            // An empty category list ends the method here without writing to any row.
            if (category == "")
            {
                return;
            }

            String[] categroys = category.Split(new char[] { ',' });
            int clen = categroys.Length;
            String[] clast = new String[clen];
            for (int i = 0; i < clen; i++)
            {
                // The sentinel differs from the first row's text unless a cell holds exactly
                // "xxx|xxx", so the first selected row with non-blank category text starts a
                // group.
                clast[i] = "xxx|xxx";
            }

            String[] ccurrent = new String[clen];

            DataGridViewRow zrow = null;
            DataGridViewRow crow = null;

            bool targetisset = false;
            //在对大分类求和的时候要用
            int m = 0;

            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1.Rows[i].Selected)
                {
                    crow = dataGridView1.Rows[i];
                    // m counts rows since the last group start, and the start row resets it to 0;
                    // with maxrow 5, rows 1 to 5 form a group and row 6, where m reaches 5, starts
                    // the next.
                    m++;
                    for (int n = 0; n < clen; n++)
                    {
                        ccurrent[n] = crow.Cells[categroys[n]].Value.ToString();
                    }

                    bool ncategory = false;
                    for (int n = 0; n < clen; n++)
                    {
                        if (ccurrent[n] != clast[n])
                        {
                            // A change to blank text does not start a group, and clast keeps the
                            // group's values, so a blank cell followed by the old value stays in
                            // the same group.
                            if (ccurrent[n].Trim() != "")
                            {
                                ncategory = true;
                                break;
                            }

                        }
                    }
                    if (m >= maxrow)
                    {
                        ncategory = true;
                    }


                    if (ncategory)
                    {
                        for (int n = 0; n < clen; n++)
                        {
                            clast[n] = ccurrent[n];
                        }

                        m = 0;
                        // On every group start except the first, the finished group's totals and
                        // copied values are written into its first row zrow, and the accumulators
                        // are cleared before crow becomes the new zrow.
                        if (targetisset)
                        {
                            //不是第一次了，而是到了新的category大类别了
                            //先把上条记录的产品的求和值赋过去后放入
                            for (int j = 0; j < len; j++)
                            {
                                string sf = ss[j];
                                // '>' is tested first, so an entry containing both '>' and '=' is
                                // handled as a sum split at '>'.
                                if (sf != "" && sf.IndexOf('>') >= 0)
                                {
                                    string[] sff = sf.Split(new char[] { '>' });
                                    if (sff.Length == 2)
                                    {
                                        string make = sff[1];
                                        double vv = sumv[j];
                                        zrow.Cells[make].Value = vv;
                                    }
                                }
                                else if (sf != "" && sf.IndexOf('=') > 0)
                                {
                                    string[] sff = sf.Split(new Char[] { '=' });
                                    if (sff.Length == 2)
                                    {
                                        string make = sff[1];
                                        zrow.Cells[make].Value = cv[j];
                                    }
                                }
                            }
                            for (int k = 0; k < len; k++)
                            {
                                sumv[k] = 0;
                                cv[k] = "";
                            }
                        }
                        zrow = crow;
                    }

                    // The current row is added to the accumulators after any write-back, so it
                    // counts toward the group it starts.
                    for (int j = 0; j < len; j++)
                    {
                        string sf = ss[j];
                        if (sf != "" && sf.IndexOf('>') >= 0)
                        {
                            string[] sff = sf.Split(new char[] { '>' });
                            if (sff.Length == 2)
                            {
                                string temp = "";
                                string make = sff[0];
                                // A sum entry with an empty source side, such as ">D", adds 0 for
                                // each row, so dst receives 0 for every group.
                                if (make.Trim() == "")
                                {
                                    temp = "0";
                                }
                                else
                                {
                                    temp = crow.Cells[make].Value.ToString();
                                }
                                if (temp != "")
                                {
                                    // Text that does not convert to a number is skipped and leaves
                                    // the sum unchanged.
                                    try
                                    {
                                        double dd = Convert.ToDouble(temp);
                                        sumv[j] += dd;
                                    }
                                    catch
                                    {
                                    }
                                }

                            }
                        }
                        else if (sf != "" && sf.IndexOf('=') > 0)
                        {
                            string[] sff = sf.Split(new Char[] { '=' });
                            if (sff.Length == 2)
                            {
                                string temp = "";
                                string make = sff[0];
                                // A copy entry needs '=' after at least one character; a source
                                // that is only spaces stores "" as the group's value.
                                if (make.Trim() != "")
                                {
                                    temp = crow.Cells[make].Value.ToString();
                                }
                                cv[j] = temp;
                            }
                        }
                    }
                    // targetisset records that at least one row has been accumulated, which the
                    // final block uses to write the last group, since no later group start writes
                    // it.
                    targetisset = true;
                }
            }

            //最后还有收尾
            if (targetisset)
            {
                for (int j = 0; j < len; j++)
                {
                    string sf = ss[j];
                    if (sf != "" && sf.IndexOf('>') >= 0)
                    {
                        string[] sff = sf.Split(new char[] { '>' });
                        if (sff.Length == 2)
                        {
                            string make = sff[1];
                            double vv = sumv[j];
                            zrow.Cells[make].Value = vv;
                        }
                    }
                    else if (sf != "" && sf.IndexOf('=') > 0)
                    {
                        string[] sff = sf.Split(new Char[] { '=' });
                        if (sff.Length == 2)
                        {
                            string make = sff[1];
                            zrow.Cells[make].Value = cv[j];
                        }
                    }
                }
            }


        }

        #endregion

        #region 从明细中计算得到主表
        /// <summary>
        /// Applies the template's detailformula to every selected grid row through calculateARow;
        /// an empty formula leaves the grid unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void calculate_detail()
        {
            //计算明细内的数字
            string commoncol = graphicsList.detailformula;
            if (commoncol != "")
            {                
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1.Rows[i].Selected)
                    {
                        calculateARow(dataGridView1.Rows[i], commoncol);
                    }
                }
            }
         }


        /// <summary>
        /// Runs the roll-up into group rows when the template's sumtomaster is not blank, passing
        /// the template's category list to calculatesum.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void calculate()
        {
            string tomasterformula = graphicsList.sumtomaster;
            string category = graphicsList.category;
            if (tomasterformula.Trim() != "")
            {
                calculatesum(tomasterformula, category);
            }
        }
        #endregion

        #region 获取数据表明细中的第一行记录 ，必须要明细中大部门列有内容
        /// <summary>
        /// Returns the index of the first grid row with at least two non-empty cells among its
        /// first min(ColumnCount - 1, 4) columns. Failing that, it returns the first row whose cell
        /// 0 is non-empty, and otherwise -1. With 3 columns only cells 0 and 1 are checked, and
        /// with one column none are, so the result is -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int getTitleRow()
        {
            int i = 0;
            bool hasfind = false;
            int targetrow = -1;
            for (i = 0; i < dataGridView1.Rows.Count; i++)
            {
                DataGridViewRow row = dataGridView1.Rows[i];
                //找出有2列以上有值的。

                int len = dataGridView1.ColumnCount - 1;
                if (len > 4)
                {
                    len = 4;
                }


                int notnullcount = 0;
                for (int j = 0; j < len; j++)
                {
                    if (row.Cells[j].Value != null && row.Cells[j].Value.ToString() != "")
                    {
                        notnullcount++;
                        // targetrow keeps only the first row with a value in cell 0; any later row
                        // with two values still takes precedence through hasfind.
                        if (targetrow == -1)
                        {
                            if (j == 0)
                            {
                                targetrow = i;
                            }
                        }
                    }
                }

                if (notnullcount >= 2)
                {
                    hasfind = true;
                    break;
                }
            }

            if (hasfind)
            {
                // i is the loop index left by the break, the row that had two values.
                return i;
            }

            if (targetrow != -1)
            {
                return targetrow;
            }

            return -1;
        }
        #endregion

        #region  获取
        /// <summary>
        /// Returns the next row to print, repeating a selected row until its copy count is used up.
        /// printcopy drops by one on each call, and while it stays positive the same row is
        /// returned again. Otherwise the cursor moves to the next selected row and printcopy is
        /// reloaded. A count of 3 makes three calls return the row before the fourth moves on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataGridViewRow movenext()
        {

            printcopy--;
            if (printcopy > 0)
            {
                // The bounds check also covers the start of a walk, where currentno is -1 and a
                // leftover printcopy must not return a row.
                if (currentno > -1 && currentno < dataGridView1.Rows.Count)
                {
                    return dataGridView1.Rows[currentno];
                }
            }
            // counterPage restarts at 0 only on moving to a new row, so callers that increment it
            // after each call number a row's copies from 1.
            counterPage = 0;
            currentno++;

            while (currentno < dataGridView1.Rows.Count && !dataGridView1.Rows[currentno].Selected)
            {
                currentno++;
            }

            if (currentno < dataGridView1.Rows.Count)
            {
                printcopy = copys;
                // With a count column in use, null, empty or non-numeric text keeps printcopy at
                // copys, and a numeric count of 0 or less is raised to 1 so the row is still
                // returned once.
                if (printcopycolumn != "printnumber")
                {
                    if (dataGridView1.Rows[currentno].Cells[printcopycolumn].Value != null)
                    {
                        string pc = dataGridView1.Rows[currentno].Cells[printcopycolumn].Value.ToString();
                        if (pc != "")
                        {
                            if (isnumeric(pc))
                            {
                                // The text is converted through double, so "2.7" gives
                                // Convert.ToInt32(2.7) = 3 copies.
                                int dd = Convert.ToInt32(Convert.ToDouble(pc));
                                printcopy = dd;
                                if (printcopy <= 0)
                                {
                                    printcopy = 1;
                                }
                            }
                        }
                    }
                }
                return dataGridView1.Rows[currentno];
            }
            // null marks the end of the selection; currentno stays past the last row, so later
            // calls keep returning null until the cursor is reset to -1.
            return null;
        }
        #endregion

        #region  获取有明显详细的前往后
        /// <summary>
        /// Moves currentno to the next selected row with no copy handling and returns null after
        /// the last; preview_detail steps currentno back by one when it needs the same row read
        /// again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataGridViewRow movenext_detail()
        {

            currentno++;

            while (currentno < dataGridView1.Rows.Count && !dataGridView1.Rows[currentno].Selected)
            {
                currentno++;
            }

            if (currentno < dataGridView1.Rows.Count)
            {
                return dataGridView1.Rows[currentno];
            }
            return null;
        }

        /// <summary>
        /// Works like movenext, but rows whose count is 0 or less are skipped instead of raised to
        /// 1. With a count column in use, empty or non-numeric text counts as 0, while a null cell
        /// keeps the count at copys. curpage is reset to 1 whenever the cursor moves to a new row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataGridViewRow movenext_single()
        {

            printcopy--;
            if (printcopy > 0)
            {
                if (currentno > -1 && currentno < dataGridView1.Rows.Count)
                {
                    return dataGridView1.Rows[currentno];
                }
            }
            counterPage = 0;
            currentno++;


            curpage = 1;
            while (currentno < dataGridView1.Rows.Count)
            {
                while (currentno < dataGridView1.Rows.Count && !dataGridView1.Rows[currentno].Selected)
                {
                    currentno++;
                }


                if (currentno < dataGridView1.Rows.Count)
                {
                    printcopy = copys;
                    if (printcopycolumn != "printnumber")
                    {
                        if (dataGridView1.Rows[currentno].Cells[printcopycolumn].Value != null)
                        {
                            string pc = dataGridView1.Rows[currentno].Cells[printcopycolumn].Value.ToString();
                            if (pc != "")
                            {
                                if (isnumeric(pc))
                                {
                                    int dd = Convert.ToInt32(Convert.ToDouble(pc));
                                    printcopy = dd;
                                }
                                else
                                {
                                    printcopy = 0;
                                }
                            }
                            else
                            {
                                printcopy = 0;
                            }
                        }
                    }
                    if (printcopy > 0)
                    {
                        break;
                    }
                }
                // A selected row whose count is 0 or less is passed over here, and the search
                // continues from the next index.
                currentno++;
            }

            if (currentno < dataGridView1.Rows.Count)
            {
                return dataGridView1.Rows[currentno];
            }

            return null;
        }


        #endregion



        /// <summary>
        /// Splits the selected rows into pages through the template's detail band. The first row of
        /// a page fills the template's own objects, and each further row gets detail clones shifted
        /// down by one band row. A page ends at detailBand.最大行数 rows, at the end of the selection,
        /// or where a category group changes. It is then previewed (type 1) or printed (type 2).
        /// With no selection every row is selected first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void preview_detail(int type)
        {
            int i = dataGridView1.SelectedRows.Count;
            if (i < 1)
            {
                selectall();
                i = dataGridView1.SelectedRows.Count;
            }

            if (i < 1)
            {
                MessageBox.Show("你没有选择任意的记录");
                return;
            }



            //先对得分类求和进行求和
            calculate();



            ArrayList list = graphicsList.List;


            //需要打印的最大行数
            int num = 0;

            double eachdetailrowheight = 0;

            int maxrow = 0;

            ArrayList detailcomponent = null;


            //在增加分类例子的时候            
            string category = graphicsList.category;
            string[] ss = category.Split(new char[] { ',' });
            int len = ss.Length;

            String[] lastc = new String[len];
            detailcomponent = new ArrayList();

            // Detail objects are cloned once here as templates, and the per-row clones below are
            // made from these copies rather than from the originals.
            foreach (DrawObject doj in graphicsList.List)
            {
                if (doj.isdetail)
                {
                    num++;
                    doj.copyed = true;
                    DrawObject copyo = doj.CopySelf();
                    copyo.左边距 = doj.左边距;
                    if (copyo != null)
                    {
                        detailcomponent.Add(copyo);
                    }
                }
            }

            //p 最后表示这一张纸到了多少行，超过了就
            //k 算一个详细明细的高度
            //maxrow 算得可以打印的最大行数

            eachdetailrowheight = detailBand.高度 * 1.0 / detailBand.最大行数;
            // Each detail row is the band height divided by its row count; with 高度 100 and 最大行数 5,
            // row p of a page moves down by Convert.ToInt32(20 * p).
            maxrow = detailBand.最大行数;


            currentno = -1;
            bool isend = false;


            int p = 0;

            //表示图层上到第几行了。
            bool haspages = false;

            //上一次取的记录

            string[] last = new string[len];
            string[] current = new string[len];
            for (int i1 = 0; i1 < len; i1++)
            {
                last[i1] = "";
            }


            DataGridViewRow lastrow = null;

            // mm counts preview dialogs shown, and kk counts rows since the current group started,
            // in the same way as m in calculatesum.
            int mm = 0;
            int kk = 0;

            while (p < maxrow && !isend)
            {

                haspages = false;
                p = 0;
                // Clones are inserted at index 0 while the originals sit at the end, so removing
                // from the front until controlcount objects remain drops only the previous page's
                // clones.
                while (list.Count > controlcount)
                {
                    list.RemoveAt(0);
                }

                DataGridViewRow row = movenext_detail();

                if (row != null)
                {
                    kk++;
                    //没有设置分类，就一直下去
                    if (category != "")
                    {
                        for (int i1 = 0; i1 < len; i1++)
                        {
                            current[i1] = row.Cells[ss[i1]].Value.ToString();

                        }
                        bool ncategory = false;
                        for (int i1 = 0; i1 < len; i1++)
                        {
                            if (current[i1] != last[i1])
                            {

                                if (current[i1].Trim() != "")
                                {
                                    ncategory = true;
                                    break;
                                }

                            }
                        }
                        // The first row read, and any row once kk reaches maxrow, starts a new
                        // group even without a category change.
                        if (kk >= maxrow || lastrow == null)
                        {
                            ncategory = true;
                        }

                        if (ncategory)
                        {

                            for (int i1 = 0; i1 < len; i1++)
                            {
                                last[i1] = current[i1];
                            }

                            lastrow = row;
                            // A new group fills the whole template from this row and keeps the row
                            // as lastrow for pages that continue the group.
                            settext(row);
                            kk = 0;
                        }
                        else
                        {

                            // A page that continues a group refills the template from the group's
                            // first row, then overrides the detail objects with this row, so
                            // non-detail objects show the group's first row on each of its pages.
                            settext(lastrow);

                            foreach (DrawObject doj in (graphicsList.List))
                            {
                                if (doj.isdetail)
                                {
                                    settext_one(row, doj, 1);
                                }
                            }

                        }
                    }
                    else
                    {
                        settext(row);
                    }
                    // p counts rows placed on this page; the first row uses the originals at
                    // offset 0, so clones start at p = 1.
                    p = 1;
                    haspages = true;
                }
                else
                {
                    isend = true;
                }

                //不在一个组
                while (p < maxrow && !isend)
                {
                    // The rest of the page is filled until maxrow rows are placed, rows run out,
                    // or a group ends.
                    DataGridViewRow row1 = movenext_detail();
                    if (row1 == null)
                    {
                        isend = true;
                        break;
                    }
                    kk++;
                    if (category != "")
                    {
                        for (int i1 = 0; i1 < len; i1++)
                        {
                            current[i1] = row1.Cells[ss[i1]].Value.ToString();
                        }
                        bool ncategory = false;
                        for (int i1 = 0; i1 < len; i1++)
                        {
                            if (current[i1] != last[i1])
                            {
                                if (current[i1].Trim() != "")
                                {
                                    ncategory = true;
                                    break;
                                }
                            }
                        }
                        // kk carries over from the page's first row, so a group longer than maxrow
                        // rows is split across pages.
                        if (kk >= maxrow)
                        {
                            ncategory = true;
                        }

                        if (ncategory) //不是这一组得了
                        {
                            // Stepping currentno back one makes the next page's first
                            // movenext_detail call return this row again, so the row that starts
                            // the new group is not lost.
                            currentno--;
                            kk = 0;
                            break;
                        }

                        for (int j = 0; j < detailcomponent.Count; j++)
                        {

                            DrawObject dj = (DrawObject)(detailcomponent[j]);
                            dj.Copyed = true;
                            DrawObject copyo = dj.CopySelf();
                            if (copyo != null)
                            {
                                copyo.左边距 = dj.左边距;
                                int newh = Convert.ToInt32(eachdetailrowheight * p);
                                copyo.上边距 = copyo.上边距 + newh;
                                settext_one(row1, copyo, 1);
                                // Clones go to the front of the list, ahead of the originals,
                                // which is what the front trim at the top of the page loop relies
                                // on.
                                list.Insert(0, copyo);
                            }

                        }
                        haspages = true;
                        p++;
                    }
                    else
                    {
                        // Without categories every row goes straight onto the current page until
                        // it is full.
                        for (int j = 0; j < detailcomponent.Count; j++)
                        {

                            DrawObject dj = (DrawObject)(detailcomponent[j]);
                            dj.Copyed = true;
                            DrawObject copyo = dj.CopySelf();
                            if (copyo != null)
                            {
                                copyo.左边距 = dj.左边距;
                                int newh = Convert.ToInt32(eachdetailrowheight * p);
                                copyo.上边距 = copyo.上边距 + newh;
                                settext_one(row1, copyo, 1);
                                list.Insert(0, copyo);
                            }

                        }
                        haspages = true;
                        p++;
                        continue;
                    }

                }

                // A page with no rows is neither previewed nor printed.
                if (haspages)
                {
                    //绘制
                    if (type == 1)
                    {
                        PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog();
                        printPreviewDialog.Document = pd;
                        printPreviewDialog.ShowDialog();
                        printPreviewDialog.Focus();

                        // Previewing stops with a message once a fourth preview dialog has closed,
                        // so one call previews at most four pages.
                        mm++;
                        if (mm > 3)
                        {
                            MessageBox.Show("过于频繁");
                            return;
                        }
                    }
                    else if (type == 2)
                    {
                        pd.Print();
                    }
                }

                // p is cleared after each page, so the outer loop condition depends only on isend.
                p = 0;
            }



        }
    }

}
