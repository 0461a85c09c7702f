/*
 * Runs the main form's print commands: preview, printing after a print-option dialog, export of
 * rows to image files, filling a Word template per row with NPOI and then saving, opening or
 * printing it, and pushing rows into an Excel sheet. The grid's row selection is the shared state
 * that links them. selectprint and selectprint_word turn the dialog's choices into a selection,
 * and the output loops then walk the selected rows in grid order or fall back to CurrentRow.
 * Parameter.printmode and Parameter.scale are set before the preview or print routines run.
 * fmPrintOption is built once on first use and then reused across calls.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Configuration;
using NPOI.XWPF.UserModel;
using System.Runtime.CompilerServices;



namespace LORNETIA
{
    public partial class Formmain : Form
    {

        /// <summary>
        /// Preview handler: clears the error text, switches Parameter to preview mode and makes
        /// sure at least one row is selected before handing off to the single-page or multi-page
        /// preview routine.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void toolpreview_Click(object sender, EventArgs e)
        {

            txterrormessage.Text = "";
            Parameter.printmode = Printmode.preview;

            int titlerow = this.getTitleRow();
            // The title-row check is skipped when getTitleRow returns -1.
            if (titlerow != -1)
            {
                var current = dataGridView1.CurrentRow;
                if (dataGridView1.Rows[titlerow] == current)
                {
                    MessageBox.Show("当前是数据标题，不能打印！");
                }
            }

            // The preview routines work from the selection, so with nothing selected the current
            // row is selected to give them one row.
            if (dataGridView1.SelectedRows.Count == 0)
            {
                dataGridView1.CurrentRow.Selected = true;
            }
            // Scale is reset to 1 on every preview, so a zoom left over from an earlier run does
            // not carry into this one.
            Parameter.scale = 1;
            if (this.ismultipage == false)
            {
                this.preview();
            }
            else
            {
                this.previewmulti();
            }


            return;
        }


        /// <summary>
        /// Checks that there is data and a template, fills the shared option dialog, shows it
        /// unless fastprint is set, and copies the choices into copys, printcopy, printcopycolumn,
        /// fastprint, the printer combo and the grid selection. It returns false on an empty grid,
        /// on a missing template in single-page mode, or when the dialog is cancelled, and callers
        /// stop there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// 选择打印项目
        /// </summary>
        /// <returns></returns>
        public bool selectprint()
        {


            // A grid with one row or fewer counts as having no data.
            if (dataGridView1.Rows.Count <= 1)
            {
                MessageBox.Show("表格中无数据！");
                return false;
            }

            // A null graphicsList blocks printing only in single-page mode. Multi-page mode goes
            // on without it.
            if (this.graphicsList == null)
            {
                if (this.ismultipage == false)
                {
                    MessageBox.Show("当前模板无法打印，必须绘制/添加打印图片！");
                    return false;
                }
            }


            // The dialog is created once. Its printer names and total row count (Rows.Count - 1)
            // are set only at creation and are not refreshed on later calls.
            if (fmPrintOption == null)
            {
                fmPrintOption = new FmPrintOption();
                var items = new object[this.printersList.Items.Count];
                printersList.Items.CopyTo(items, 0);
                fmPrintOption.printersList.Items.AddRange(items);

                fmPrintOption.textBox2.Text = (this.dataGridView1.Rows.Count - 1).ToString();
            }
            // Turns the current row into the 1-based number shown in the dialog, skipping past the
            // title row. With titlerow 0 and the current index 0 this gives 2. With the current
            // index 4 it gives 5. With no title row (-1) and the current index 0 it gives 1.
            int titlerow = this.getTitleRow();
            int currentrow = this.dataGridView1.CurrentRow.Index;
            if (currentrow <= titlerow)
            {
                currentrow = titlerow + 2;
            }
            else
            {
                currentrow += 1;
            }
            fmPrintOption.textBox1.Text = currentrow.ToString();
            fmPrintOption.printersList.Text = this.printersList.Text;

            // The select-rows option is offered and preselected only when rows are already
            // selected, and its label shows how many rows are selected.
            if (this.dataGridView1.SelectedRows.Count != 0)
            {
                fmPrintOption.radioButton4.Checked = true;
                fmPrintOption.radioButton4.Enabled = true;
                fmPrintOption.radioButton4.Text = "已选择第" + dataGridView1.SelectedRows.Count.ToString() + "行";
            }
            else
            {
                fmPrintOption.radioButton1.Checked = true;
                fmPrintOption.radioButton4.Enabled = false;
                fmPrintOption.radioButton4.Text = "选择行";
            }
            fmPrintOption.maxcolumn = this.dataGridView1.ColumnCount;
            // CharFieldToIndex returns -1 for an unrecognised name, so copys_index becomes 0 and
            // the copies-by-data box is left unchanged. Otherwise the combo index is the column
            // index plus one, so "B" gives 1 + 1 = 2.
            if (graphicsList != null)
            {
                var copys_field = graphicsList.copyscolumn;
                var copys_index = this.CharFieldToIndex(copys_field) + 1;
                if (copys_index > 0)
                {
                    fmPrintOption.chbCopyByData.Checked = true;
                    fmPrintOption.cboField.SelectedIndex = copys_index;
                }
            }



            // In fast mode the dialog is skipped and the existing selection, copys and printer are
            // reused. Only printcopycolumn is refreshed from the template.
            if (fastprint)
            {
                this.printcopycolumn = graphicsList != null ? graphicsList.copyscolumn : "";
                // "printnumber" stands for no copies column, so printcopycolumn is never empty on
                // the fast path.
                if (printcopycolumn == "") printcopycolumn = "printnumber";
                return true;
            }

            // The fields are taken from the dialog only on OK. fastprint is also copied on cancel,
            // so unticking it takes effect even without printing.
            if (fmPrintOption.ShowDialog() == DialogResult.OK)
            {
                this.copys = fmPrintOption.copys;
                this.printcopy = this.copys;
                this.printcopycolumn = fmPrintOption.printcopycolumn;
                this.fastprint = fmPrintOption.fastprint;
                if (fmPrintOption.printersList.Text != printersList.Text)
                {
                    printersList.Text = fmPrintOption.printersList.Text;
                }
                // Option 1 selects just the current row, 2 selects every row, and 3 selects a
                // range of rows.
                if (fmPrintOption.selectoption == 1)
                {
                    //选中当前行
                    dataGridView1.ClearSelection();
                    dataGridView1.CurrentRow.Selected = true;
                }
                else if (fmPrintOption.selectoption == 2)
                {
                    //全部选中
                    selectall();
                }
                else if (fmPrintOption.selectoption == 3)
                {
                    dataGridView1.ClearSelection();
                    // The dialog's rows are 1-based. from1 becomes a 0-based start and torow
                    // serves as an exclusive 0-based end, which makes the range inclusive. fromrow
                    // 2 with torow 4 selects indices 1 to 3, that is, rows 2 to 4.
                    var from1 = fmPrintOption.fromrow - 1;
                    if (from1 < 0)
                    {
                        from1 = 0;
                    }
                    // Both bounds are clamped to Rows.Count - 1. With 10 rows and torow 12, to1
                    // becomes 9 and the loop stops after index 8.
                    if (from1 > dataGridView1.Rows.Count)
                    {
                        from1 = dataGridView1.Rows.Count - 1;
                    }
                    var to1 = fmPrintOption.torow;
                    if (to1 > dataGridView1.Rows.Count)
                    {
                        to1 = dataGridView1.Rows.Count - 1;
                    }
                    for (int i = from1; i < to1; i++)
                    {
                        dataGridView1.Rows[i].Selected = true;
                    }
                }
            }
            else
            {
                this.fastprint = fmPrintOption.fastprint;
                return false;
            }

            return true;


        }

        /// <summary>
        /// The Word variant of selectprint. It has no template check, no copies-column preset, no
        /// fast path and no count in the row label, and a cancel returns false without updating
        /// fastprint.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// 选择打印项目
        /// </summary>
        /// <returns></returns>
        public bool selectprint_word()
        {


            if (dataGridView1.Rows.Count <= 1)
            {
                MessageBox.Show("表格中无数据！");
                return false;
            }


            if (fmPrintOption == null)
            {
                fmPrintOption = new FmPrintOption();
                var items = new object[this.printersList.Items.Count];
                printersList.Items.CopyTo(items, 0);
                fmPrintOption.printersList.Items.AddRange(items);

                fmPrintOption.textBox2.Text = (this.dataGridView1.Rows.Count - 1).ToString();
            }
            int titlerow = this.getTitleRow();
            int currentrow = dataGridView1.CurrentRow.Index;
            if (currentrow <= titlerow)
            {
                currentrow = titlerow + 2;
            }
            else
            {
                currentrow += 1;
            }
            fmPrintOption.textBox1.Text = currentrow.ToString();
            fmPrintOption.printersList.Text = this.printersList.Text;

            if (this.dataGridView1.SelectedRows.Count != 0)
            {
                fmPrintOption.radioButton4.Checked = true;
                fmPrintOption.radioButton4.Enabled = true;
            }
            else
            {
                fmPrintOption.radioButton1.Checked = true;
                fmPrintOption.radioButton4.Enabled = false;
            }
            fmPrintOption.maxcolumn = this.dataGridView1.ColumnCount;

            if (fmPrintOption.ShowDialog() == DialogResult.OK)
            {
                this.copys = fmPrintOption.copys;
                this.printcopy = this.copys;
                this.printcopycolumn = fmPrintOption.printcopycolumn;
                this.fastprint = fmPrintOption.fastprint;
                if (fmPrintOption.printersList.Text != printersList.Text)
                {
                    printersList.Text = fmPrintOption.printersList.Text;
                }
                if (fmPrintOption.selectoption == 1)
                {
                    //选中当前行
                    dataGridView1.ClearSelection();
                    dataGridView1.CurrentRow.Selected = true;
                }
                else if (fmPrintOption.selectoption == 2)
                {
                    //全部选中
                    selectall();
                }
                else if (fmPrintOption.selectoption == 3)
                {
                    dataGridView1.ClearSelection();
                    var from1 = fmPrintOption.fromrow - 1;
                    if (from1 < 0)
                    {
                        from1 = 0;
                    }
                    if (from1 > dataGridView1.Rows.Count)
                    {
                        from1 = dataGridView1.Rows.Count - 1;
                    }
                    var to1 = fmPrintOption.torow;
                    if (to1 > dataGridView1.Rows.Count)
                    {
                        to1 = dataGridView1.Rows.Count - 1;
                    }
                    for (int i = from1; i < to1; i++)
                    {
                        dataGridView1.Rows[i].Selected = true;
                    }
                }
            }
            else
            {
                return false;
            }

            return true;


        }


        /// <summary>
        /// 把字母机制的字段A,B,C...AA,AB,AC转换为递增数字0，1，2，3...
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int CharFieldToIndex(string field)
        {
            // Turns a column letter into a 0-based index: "A" gives 0 and "Z" gives 25. Two
            // letters are computed as (first - 'A' + 1) * 26 + (second - 'A'), so "AA" gives 26
            // and "AB" gives 27. Any other length, including an empty string, gives -1. Letters
            // are not case-folded.
            var result = -1;
            if (field.Length == 1)
            {
                result = (int)field[0] - (int)'A';
            }
            else if (field.Length == 2)
            {
                var _1 = field[0];
                var _2 = field[1];
                result = (_1 - 'A' + 1) * 26 + _2 - 'A';
            }
            return result;
        }


        /// <summary>
        /// Print handler: clears printtopdf, lets selectprint settle the rows and options, and only
        /// then sets print mode and unit scale before calling the single-page or multi-page print
        /// routine.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void toolprint_Click(object sender, EventArgs e)
        {

            txterrormessage.Text = "";
            printtopdf = false;
            if (!selectprint())
            {
                return;
            }
            Parameter.printmode = Printmode.print;

            Parameter.scale = 1;
            if (this.ismultipage == false)
            {
                this.toprint();
            }
            else
            {
                this.toprintmulti();
            }


            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void printmenu_Click(object sender, EventArgs e)
        {



        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void printpreview_Click(object sender, EventArgs e)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void toolsavedata_Click(object sender, EventArgs e)
        {

            tosave_npoi(false);

        }






        [MethodImpl(MethodImplOptions.NoInlining)]
        private void helpmenu_Click(object sender, EventArgs e)
        {


        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button1_Click_2(object sender, EventArgs e)
        {




        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button2_Click_1(object sender, EventArgs e)
        {


        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button3_Click(object sender, EventArgs e)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void onlinehelp_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens Fm3 modally. byhand is set and ifactive is called before the dialog is shown, so
        /// both are in effect when it opens.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void register_Click(object sender, EventArgs e)
        {
            Fm3 frm = new Fm3();
            frm.byhand = true;

            frm.ifactive();

            frm.ShowDialog();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button1_Click(object sender, EventArgs e)
        {

        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button2_Click_2(object sender, EventArgs e)
        {





        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button1_Click_1(object sender, EventArgs e)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void printcopycolumnset_SelectedIndexChanged(object sender, EventArgs e)
        {

        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void printersList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Saves the chosen printer to the exe's appSettings under "printername". That key must
            // already exist, because the settings indexer returns null for a missing key.
            string prety = printersList.SelectedItem.ToString();
            System.Configuration.Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // The chosen printer is written back to the exe config.
            cfa.AppSettings.Settings["printername"].Value = prety;
            cfa.Save();
            // The paper-source list is emptied and deselected, so no source from the previously
            // chosen printer stays selected.
            comboPaperSource.Items.Clear();
            comboPaperSource.SelectedIndex = -1;
            comboPaperSource.Text = "";

        }

        /// <summary>
        /// Exports rows as images. setPictureBox must succeed first. The user then picks a DPI and
        /// filename column, followed by an output folder, and cancelling either one ends the export
        /// with nothing written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void pinttoimage_Click(object sender, EventArgs e)
        {
            if (!this.setPictureBox())
            {
                return;
            }

            //输出开始

            Parameter.printmode = Printmode.print;

            FmExportToImage fmDpi = new FmExportToImage();
            if (fmDpi.ShowDialog() != DialogResult.OK)
                return;
            var dpi = fmDpi.txtdpi.Text;
            // An empty DPI field falls back to 96.
            if (dpi == "")
                dpi = "96";
            var idpi = System.Convert.ToInt32(dpi);
            string filenamecol = fmDpi.filenamecol;
            fmDpi.Close();


            string adress = "";
            FolderBrowserDialog xfloder = new FolderBrowserDialog();
            xfloder.Description = "请选择输出图片存放的文件夹";
            if (xfloder.ShowDialog() == DialogResult.OK)
            {
                adress = xfloder.SelectedPath;
            }
            else
            {
                return;
            }

            // A repeated layout (Repeatx or Repeaty above 1) goes to print_repeat_toimage as a
            // whole. Otherwise one image is written for each selected row in grid order, or for
            // the current row when nothing is selected.
            if (this.graphicsList.Repeatx > 1 || this.graphicsList.Repeaty > 1)
            {
                this.print_repeat_toimage(adress, idpi);
            }
            else if (dataGridView1.SelectedRows.Count > 0)
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1.Rows[i].Selected == true)
                    {
                        toimage(dataGridView1.Rows[i], adress, filenamecol, idpi);
                    }
                }
            }
            else
            {
                toimage(dataGridView1.CurrentRow, adress, filenamecol, idpi);
            }
            MessageBox.Show("已输出完成！");
        }




        [MethodImpl(MethodImplOptions.NoInlining)]
        private void lbl_datafilelast_Click(object sender, EventArgs e)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void menulastmodel_Click(object sender, EventArgs e)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void menulastdata_Click(object sender, EventArgs e)
        {
            // An empty lastdatafile means no data file has been opened yet.
            if (lastdatafile != "")
            {

                toopendata_npoi(lastdatafile);
            }
            else
            {
                MessageBox.Show("暂时还没有上一次使用过的数据！");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button1_Click_3(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Hands the Word template path, this form and the grid to Fmwordprint. After the modal
        /// dialog closes, it reads back the target, folder, filename column and template, since the
        /// dialog may have replaced the template.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void toolStripmultilmodel_Click(object sender, EventArgs e)
        {

            if (dataGridView1.Rows.Count <= 1)
            {
                MessageBox.Show("表格中无数据！");
                return;
            }
            var fm = new Fmwordprint();
            fm.wordmodel = this.wordmodel;
            fm.formmain = this;
            fm.dataGridView1 = this.dataGridView1;
            fm.ShowDialog();
            var printtarget = fm.printtarget;
            var filenamecol = fm.filenamecol;
            var path = fm.path;
            this.wordmodel = fm.wordmodel;
            // An empty printtarget means the user chose no output, so nothing is generated.
            if (printtarget == "")
            {
                return;
            }
            this.printWrodFile(printtarget, path, filenamecol);
            // For "open" each document is already shown to the user, so no completion message is
            // added.
            if (printtarget != "open")
                MessageBox.Show("已输出完成！");

            return;
        }

        /// <summary>
        /// Fills and outputs the Excel sheet once per selected row in grid order, or once for the
        /// current row. mode is passed through to printASheet: 1 shows Excel and 2 prints.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void printExcelFile(int mode)
        {

            if (dataGridView1.SelectedRows.Count > 0)
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1.Rows[i].Selected == true)
                    {
                        printASheet(dataGridView1.Rows[i], mode);
                    }
                }
            }
            else
            {
                printASheet(dataGridView1.CurrentRow, mode);
            }
            return;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void printASheet(DataGridViewRow datarow, int mode)
        {
            // A null row is reported only in show mode (1). In print mode it is skipped silently.
            if (datarow == null)
            {
                if (mode == 1)
                    MessageBox.Show("出错了，没有数据！");
                return;
            }
            // The same sheet is activated and refilled for each row, so the rows are output one
            // after another through one workbook.
            objSheet.Activate();
            this.setexcelgrid(ExcelGridlist, objSheet, datarow);

            // Setting Saved to true marks the workbook as unchanged, so Excel does not ask to save
            // the filled-in values.
            objBook.Saved = true;
            if (mode == 1)
            {
                objApp.Visible = true;
            }
            else if (mode == 2)
            {
                var printername = this.printersList.Text;
                // The printer name is passed as PrintOut's ActivePrinter argument, so the sheet
                // goes to the printer chosen in the form rather than Excel's default.
                objApp.ActiveSheet.PrintOut(Type.Missing, Type.Missing, Type.Missing, Type.Missing, printername, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public void printWrodFile(string printtarget, string path, string filenamecol)
        {

            // With no template chosen the method returns without any message.
            if (this.wordmodel == "")
            {
                return;
            }
            try
            {
                if (dataGridView1.SelectedRows.Count > 0)
                {
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (dataGridView1.Rows[i].Selected == true)
                        {
                            // The template is reopened from disk for each row because printAWrod
                            // replaces placeholders in the loaded document itself. Each row
                            // therefore starts from the unfilled template.
                            using (var fs = new FileStream(this.wordmodel, FileMode.Open))
                            {
                                var doct = new XWPFDocument(fs);

                                this.printAWrod(doct, dataGridView1.Rows[i], printtarget, path, filenamecol);
                                if (printtarget == "open")
                                    MessageBox.Show("已发送打印作业！");
                            }

                        }
                    }
                }
                else
                {
                    using (var fs = new FileStream(this.wordmodel, FileMode.Open))
                    {


                        var doct = new XWPFDocument(fs);

                        this.printAWrod(doct, dataGridView1.CurrentRow, printtarget, path, filenamecol);
                    }
                }
            }
            catch (Exception xerr)
            {

                // Any exception is shown as a message and ends the loop, so rows after the failing
                // one are not produced.
                MessageBox.Show(xerr.Message);
            }
            return;
        }




        /// <summary>
        /// Fills one row into a loaded template by running ReplaceKey on the body paragraphs and on
        /// the paragraphs of every table cell. It then writes the result to a .doc file and,
        /// depending on printtarget, stops there, opens the file, or sends it to the selected
        /// printer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void printAWrod(NPOI.XWPF.UserModel.XWPFDocument doc, DataGridViewRow datarow, string printtarget, string path, string filenamecol)
        {
            if (datarow == null)
            {
                MessageBox.Show("出错了，没有数据！");
                return;
            }
            foreach (var para in doc.Paragraphs)
            {
                this.ReplaceKey(para, datarow);
            }

            foreach (XWPFTable tb in doc.Tables)
            {
                foreach (XWPFTableRow row in tb.Rows)
                {
                    foreach (XWPFTableCell cell in row.GetTableCells())
                    {
                        foreach (var para in cell.Paragraphs)
                        {
                            this.ReplaceKey(para, datarow);
                        }
                    }
                }
            }




            // The default name is a timestamp to the second under OUT in the application folder,
            // and FileMode.Create replaces any file already there with that name.
            var fordstr = System.DateTime.Now.ToString("yyyyMMddHHmmss");
            string NewFile = AppDomain.CurrentDomain.BaseDirectory + "OUT\\" + fordstr + ".doc"; ;
            if (printtarget == "onlyfile")
            {
                // Only the first letter of filenamecol is used, so "C" gives column 2. An empty
                // cell keeps the timestamp name in OUT.
                var icol = filenamecol.ToUpper()[0] - 'A';
                var filename = "";
                if (datarow.Cells[icol].Value != null)
                {
                    filename = datarow.Cells[icol].Value.ToString();

                }
                if (filename != "")
                {
                    NewFile = path + "\\" + filename + ".doc";
                }
            }

            using (FileStream fs = new FileStream(NewFile, FileMode.Create))
            {
                doc.Write(fs);
            }
            if (printtarget == "onlyfile")
            {
                return;
            }
            if (printtarget == "open")
            {
                Process.Start(NewFile);
                return;
            }

            if (printtarget == "print")
            {

                // Printing goes through the shell's "print" verb on the saved file, with the
                // printer name from printersList passed in the arguments.
                var sp = new ProcessStartInfo
                {
                    Arguments = "/pt " + " \"" + printersList.Text + "\" ",
                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    UseShellExecute = true,
                    Verb = "print",
                    FileName = NewFile
                };

                Process.Start(sp);

                return;
            }
        }


        /// <summary>
        /// Evaluates a formula that refers to columns by letter name. Each column name is swapped
        /// for that row's value, and empty or non-numeric values become 0. Negative values are
        /// wrapped in brackets, so with A = 1.5 and B = -2 the formula "A+B*2" becomes
        /// "1.5+(-2)*2", which CalFormula evaluates to -2.5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string getCalculateField(DataGridViewRow datarow, string field)
        {
            var formula = field;
            string mf = "";


            double d;

            for (int i = 0; i < formula.Length; i++)
            {
                char c = formula[i];
                // Up to two consecutive letters form one column name. Everything else, including
                // digits and operators, is copied into the expression unchanged.
                if (c >= 'A' && c <= 'Z')
                {
                    // Column names are read greedily in pairs, so "ABC" is read as column "AB"
                    // followed by column "C". Lowercase letters are copied as plain text.
                    char c2 = '\0';
                    if (i + 1 < formula.Length)
                    {
                        c2 = formula[i + 1];
                        if (c2 >= 'A' && c2 <= 'Z')
                        {
                            i++;
                        }
                        else
                        {
                            c2 = '\0';
                        }
                    }
                    string colname = c.ToString();
                    if (c2 != '\0')
                    {
                        colname += c2.ToString();
                    }
                    string val1 = "";
                    // The cell is looked up by column name, so the grid's column names must match
                    // the letters used in the formula.
                    if (datarow.Cells[colname].Value != null)
                    {
                        val1 = datarow.Cells[colname].Value.ToString();
                    }
                    if (val1 == "")
                    {
                        val1 = "0";
                    }
                    else
                    {
                        try
                        {
                            double d1 = Convert.ToDouble(val1);
                            if (d1 < 0)
                            {
                                val1 = "(" + val1 + ")";
                            }
                        }
                        catch
                        {
                            val1 = "0";
                        }
                    }
                    mf += val1;
                }
                else
                {
                    mf += c.ToString();
                }
            }



            d = CalFormula.Parse(mf);
            // Math.Round with no mode rounds a midpoint to the even neighbour, so 2.345 gives
            // 2.34.
            d = Math.Round(d, 2);
            return d.ToString();

        }



        /// <summary>
        /// Adds a picture run to a paragraph. style is comma-separated: part 1 is the width, part 2
        /// the height, and parts 3 and 4 are an optional folder and extension. Part 0 is not read
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InsertImage(XWPFParagraph para, string path, string style)
        {

            var sps = style.Split(',');
            // Fewer than three parts, or a size that is not an integer, leaves the paragraph
            // unchanged with no message.
            if (sps.Length < 3)
                return;
            int iwidth = 200;
            int iheight = 200;
            try
            {
                iwidth = Convert.ToInt32(sps[1]);
                iheight = Convert.ToInt32(sps[2]);
            }
            catch (Exception)
            {
                return;
            }
            string dir = "";
            string exsets = "";
            if (sps.Length >= 4)
            {
                dir = sps[3];
            }
            if (sps.Length >= 5)
            {
                exsets = sps[4];
            }

            string imagepath = "";
            // A folder is joined with a backslash only when it does not already end in one.
            if (dir != "")
            {
                if (dir.EndsWith("\\"))
                    imagepath = dir + path;
                else
                    imagepath = dir + "\\" + path;

            }
            else
            {
                imagepath = path;

            }

            // A given extension is appended as written, so it needs its own dot. The dot test
            // looks at the whole combined path, so a dot anywhere in the folder part also stops
            // the extension from being added.
            if (exsets != "")
            {
                if (imagepath.IndexOf('.') < 0)
                    imagepath = imagepath + exsets;
            }
            else
            {
                // With no extension given, the code tries .jpg and then .png and falls back to
                // .bmp without checking it. For the path "p1" in folder "photos", that is
                // photos\p1.jpg, then photos\p1.png, then photos\p1.bmp.
                if (imagepath.IndexOf('.') < 0)
                {
                    var flpath = imagepath + ".jpg";
                    if (!System.IO.File.Exists(flpath))
                    {
                        flpath = imagepath + ".png";
                        if (!System.IO.File.Exists(flpath))
                        {
                            flpath = imagepath + ".bmp";
                        }
                    }
                    imagepath = flpath;
                }
            }


            // A missing file is reported with its full path and the picture is skipped, while the
            // rest of the document is still produced.
            if (!System.IO.File.Exists(imagepath))
            {
                MessageBox.Show("图片文件不存在：" + imagepath);
                return;
            }

            using (FileStream fileStream1 = new FileStream(imagepath, FileMode.Open, FileAccess.Read))
            {
                para.CreateRun().AddPicture(fileStream1, 5, "", iwidth * 10000, iheight * 10000);
                fileStream1.Close();
            }
        }

    }


}
