/*
 * Menu, toolbar and grid handlers for the main form. Several print commands follow the same order:
 * selectprint, countselectedpages into pages, curpage set to 1, setprint_single or
 * setprint_single_multi, calculate_detail, then counters reset to -1 before preview or print.
 * Shared form state ties the steps together: the theEnd flag stops the directory print walk,
 * reverseprint mirrors a checkbox, and pages, curpage, currentno and multino are set here before a
 * print document runs. Other handlers copy the executable and .conf settings files for backup and
 * restore, toggle saved appSettings values, and show selection statistics for the grid.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Configuration;

namespace LORNETIA
{
    public partial class Formmain : Form
    {
        /// <summary>
        /// Forwards to toolprint_Click, which receives null for both sender and event arguments.
        /// </summary>
        private void contextprint_Click(object sender, EventArgs e)
        {
            toolprint_Click(null,null);
        }
        private void toolmenubillI_Click(object sender, EventArgs e)
        {
            
        }

        private void toolmenubillJ_Click(object sender, EventArgs e)
        {
            
        }

        private void toolmenubillK_Click(object sender, EventArgs e)
        {
            
        }

        private void toolmenubillL_Click(object sender, EventArgs e)
        {
            
        }

        private void toolmenuExcelmodal_Click(object sender, EventArgs e)
        {
            
        }


        /// <summary>
        /// Calls Quit on objApp when it is set and swallows any exception so the form still closes;
        /// objApp is cleared only if Quit returns normally.
        /// </summary>
        private void Formmain_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (objApp != null)
            {
                try
                {
                    objApp.Quit();
                    objApp = null;
                }
                catch
                {

                }
            }
        }

        private void toolexcelpreview_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When objApp is still null, asks for a template through selecExcelModel and stops if none
        /// is chosen; otherwise it passes 2 to printExcelFile.
        /// </summary>
        private void toolexcelprint_Click(object sender, EventArgs e)
        {
            if (objApp == null)
            {
                MessageBox.Show("请选择Excel制表模板文件");
                if (!selecExcelModel())
                {
                    MessageBox.Show("请选择有效的Excel模板");
                    return;
                }
            }
            printExcelFile(2);
        }

        private void toolmenufolderprint_Click(object sender, EventArgs e)
        {
            string dir = "";
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.Description = "请选择打印文件目录";

            // Cancelling the folder dialog returns before anything is sent to a printer.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                dir = dlg.SelectedPath;
            }
            else
            {
                return;
            }

            // Cleared before the walk so that a stop request left over from an earlier run does
            // not end this one at once.
            theEnd = false;

            DirectorPrint(dir);
        }
        //遍历目录下各级子目录与文件
        public void DirectorPrint(string dir)
        {
            DirectoryInfo fdir = new DirectoryInfo(dir);

            foreach (FileSystemInfo file in fdir.GetFileSystemInfos())
            {
                if (file is DirectoryInfo)
                {
                    if (theEnd)
                    {
                        return;
                    }
                    DirectorPrint(file.FullName);//递归子目录
                }
                else
                {
                    string filestr = file.FullName;
                    // Lowercasing makes the match case-insensitive, so "Scan.PNG" gives ".png". A
                    // file with no extension gives an empty string and is skipped.
                    string extstr = Path.GetExtension(filestr).ToLower();
                    // Only these extensions are sent. Each file goes to its associated application
                    // through the shell "printto" verb, so what is printed and how depends on that
                    // application.
                    if (extstr == ".xls" || extstr == ".xlsx" || extstr == ".jpg" || extstr == ".bmp" || extstr == ".png")
                    {
                        //创建一个新的ProcessStartInfo实例 
                        ProcessStartInfo myProcessStartInfo = new ProcessStartInfo(filestr);


                        //设置使用外部程序启动的值 
                        myProcessStartInfo.Arguments = "\"" + printersList.Text + "\"";

                        //设置窗口样式 
                        myProcessStartInfo.CreateNoWindow = true;
                        myProcessStartInfo.WindowStyle = ProcessWindowStyle.Hidden;

                        // The "printto" verb only works through the shell, so UseShellExecute must
                        // stay true. With it true, CreateNoWindow has no effect and only
                        // WindowStyle applies.
                        myProcessStartInfo.UseShellExecute = true;
                        //指定使用外部程序打开的文件的默认应用程序 
                        myProcessStartInfo.Verb = "printto";

                        //启动程序 
                        Process.Start(myProcessStartInfo);
                    }

                    
                    if (theEnd)
                    {
                        return;
                    }
                }
            }
            return;
        }
        /// <summary>
        /// Scans only the files directly in dir; subdirectories are skipped and theEnd is not
        /// checked. Unlike DirectorPrint, it takes only .bmp, .jpg and .png, and passes each file's
        /// full path to ocr.
        /// </summary>
        public void DirectorOcr(string dir)
        {
            DirectoryInfo fdir = new DirectoryInfo(dir);

            foreach (FileSystemInfo file in fdir.GetFileSystemInfos())
            {
                if (!(file is DirectoryInfo))
                {
                    string filestr = file.FullName;
                    string extstr = Path.GetExtension(filestr).ToLower();
                    if (extstr == ".bmp" || extstr == ".jpg" || extstr == ".png")
                    {
                        ocr(filestr);
                    }


                }
            }
            return;
        }
        /// <summary>
        /// Copies the checkbox state into reverseprint.
        /// </summary>
        private void ckbreverse_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbreverse.Checked)
            {
                reverseprint = true;
            }
            else
            {
                reverseprint = false;
            }
        }

        private void toolmenutotalprintpages_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Two ways to count. When printcopycolumn is "printnumber", every selected row counts
        /// copys times: 3 rows with copys 2 gives 6. Otherwise it sums each selected row's value
        /// from the column named by printcopycolumn. A null value, an empty string, or anything
        /// isnumeric rejects counts as 1. Negative values lower the total, so the result can be
        /// zero or below, and callers reject that.
        /// </summary>
        private int countselectedpages()//计算逐步选中的打印页数
        {
            int count = 0;
            if (printcopycolumn == "printnumber")
            {
                count = dataGridView1.SelectedRows.Count * copys;
            }
            else
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1.Rows[i].Selected)
                    {
                        string str = "";
                        if (dataGridView1.Rows[i].Cells[printcopycolumn].Value == null)
                        {
                            str = "1";
                        }
                        else
                        {
                            str = dataGridView1.Rows[i].Cells[printcopycolumn].Value.ToString();
                            if (str == "")
                            {
                                str = "1";
                            }
                        }
                        if (!isnumeric(str))
                        {
                            str = "1";
                        }
                        // Convert.ToInt32 on a double rounds to the nearest even number: "2.5"
                        // gives 2, "3.5" gives 4, "2.6" gives 3. A value beyond the int range
                        // throws OverflowException.
                        int tmpcopy = Convert.ToInt32(Convert.ToDouble(str));
                        count += tmpcopy;
                    }
                }
            }

            return count;
        }

        private void toolopenscanprint_Click(object sender, EventArgs e)
        {
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // The value is toggled between "是" and "否" and saved at once, so the scan panel's
            // visibility persists across runs.
            if (cfa.AppSettings.Settings["EnableScanPrint"].Value == "是")
            {
                cfa.AppSettings.Settings["EnableScanPrint"].Value = "否";
                cfa.Save();

                groupBoxScan.Visible = false;
            }
            else
            {
                cfa.AppSettings.Settings["EnableScanPrint"].Value = "是";
                cfa.Save();
                groupBoxScan.Visible = true;
            }

           
        }

        /// <summary>
        /// Shows the data source dialog modally and closes it once ShowDialog returns.
        /// </summary>
        private void ToolStripMenuItemDataSource_Click(object sender, EventArgs e)
        {
            fmDatasource frm = new fmDatasource();
            frm.ShowDialog();
            frm.Close();           
        }

        /// <summary>
        /// The path is BaseDirectory plus a relative path and is opened through the shell with its
        /// associated player. Any exception, such as a missing file or no player, shows a message
        /// with the full path. The three video handlers below work the same way.
        /// </summary>
        private void toollabelvideo_Click(object sender, EventArgs e)
        {
            String url = "";
            try
            {
                url = AppDomain.CurrentDomain.BaseDirectory + "视频教程-完整版\\快递面单\\批量打印快递面单.wmv";
                System.Diagnostics.Process.Start(url);
            }
            catch (Exception)
            {
                MessageBox.Show("无法运行:" + url + ",缺少播放组件,请安装万能解码器K-Lite");
            }
        }

        private void toolzhengshuvideo_Click(object sender, EventArgs e)
        {
            String url = "";
            try
            {
                url = AppDomain.CurrentDomain.BaseDirectory + "视频教程-完整版\\证书打印\\打印证书.wmv";
                System.Diagnostics.Process.Start(url);
            }
            catch (Exception)
            {
                MessageBox.Show("无法运行:" + url + ",缺少播放组件,请安装万能解码器K-Lite");
            }
        }

        private void toolhetongvideo_Click(object sender, EventArgs e)
        {
            String url = "";
            try
            {
                url = AppDomain.CurrentDomain.BaseDirectory + "视频教程-完整版\\合同打印\\合同打印.wmv";
                System.Diagnostics.Process.Start(url);
            }
            catch (Exception)
            {
                MessageBox.Show("无法运行:" + url + ",缺少播放组件,请安装万能解码器K-Lite");
            }
        }
        private void toolzhucongvideo_Click(object sender, EventArgs e)
        {
            String url = "";
            try
            {
                url = AppDomain.CurrentDomain.BaseDirectory + "视频教程-完整版\\封面打印\\打印小猪包.wmv";
                System.Diagnostics.Process.Start(url);
            }
            catch (Exception)
            {
                MessageBox.Show("无法运行:" + url + ",缺少播放组件,请安装万能解码器K-Lite");
            }
        }

        private void toolOcrIDCard_Click(object sender, EventArgs e)
        {
            
        }

        private void toolidcard_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// mode is fixed at 1 here, so only the preview branches run. The error text box is cleared
        /// first so that messages from an earlier run do not remain.
        /// </summary>
        private void toolpreviewmulti_Click(object sender, EventArgs e)
        {
            txterrormessage.Text = "";
            if (!selectprint())
            {
                return;
            }

            pages = countselectedpages();
            if (pages <= 0)
            {
                MessageBox.Show("没有有效的打印份数。");
                return;
            }
            int mode = 1;//预览
            curpage = 1;
            if (!ismultipage)//单模板打印
            {
                if (!setprint_single())
                {
                    return;
                }
                calculate_detail();
                // currentno is reset to -1 before every preview.
                currentno = -1;
                if (mode == 1)
                {
                    Parameter.printmode = Printmode.preview;
                    PrintPreviewDialog preview = new PrintPreviewDialog();
                    preview.Document = pd_single;
                    preview.ShowDialog();
                    preview.Focus();

                }
                else
                {
                    Parameter.printmode = Printmode.print;
                    pd_single.Print();
                }
            }
            else//多模板打印
            {
                if (!setprint_single_multi())//自动创建pd_single_multi对象
                {
                    return;
                }
                currentno = -1;
                multino = -1;

                // In the multi-template branch, pages is overwritten to selected rows times
                // templates, ignoring per-row copies: 4 rows and 3 templates give 12. Unlike
                // toolprintdouble_Click, this branch does not call calculate_detail.
                pages = dataGridView1.SelectedRows.Count * multipage.Count;

                if (mode == 1)
                {
                    Parameter.printmode = Printmode.preview;
                    PrintPreviewDialog preview = new PrintPreviewDialog();
                    preview.Document = pd_single_multi;
                    preview.ShowDialog();
                    preview.Focus();
                }
                else
                {
                    Parameter.printmode = Printmode.print;
                    pd_single_multi.Print();
                }
            }
        }
        /// <summary>
        /// fmsave is created once and reused. maintable and mainDataGrid are set only when it is
        /// created, while titalRowid, LastCellNum and main are set on every open. After the dialog
        /// closes, fromdatabase is read back so that the dialog can change the data source flag.
        /// </summary>
        private void menuquery_Click(object sender, EventArgs e)
        {
            int titlerow = getTitleRow();

            if (fmsave == null)
            {
                fmsave = new fmSaveDataQuery();
                fmsave.maintable = maintable;
                fmsave.mainDataGrid = dataGridView1;
            }
            fmsave.titalRowid = titlerow;
            fmsave.LastCellNum = LastCellNum;
            if (fromdatabase)
            {
                fmsave.titalRowid = -1;//参数中的titalRowid会导致无法显示数据库数据
            }
            fmsave.main = this;
            fmsave.ShowDialog();
            fromdatabase = fmsave.fromdatabase;
        }

        private void toolbackup_Click(object sender, EventArgs e)
        {
        }

        private void toolrestore_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Copies the executable, found by its file name under StartupPath, into the chosen folder,
        /// overwriting any existing copy. Then it creates the 设置 subfolder there if needed and
        /// copies only the .conf files directly inside StartupPath\设置; subfolders and other file
        /// types are left behind. There is no try block, so a failed copy stops the rest.
        /// </summary>
        private void menuBackup_Click(object sender, EventArgs e)
        {
            #region
            string dir = "";
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.Description = "请选择要备份到的目录";

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                dir = dlg.SelectedPath;
            }
            else
            {
                return;
            }
            {
                string filename = Path.GetFileName(Application.ExecutablePath);
                string destfilestr = dir + "\\" + filename;
                string sourcefilestr = Application.StartupPath + "\\" + filename;

                File.Copy(sourcefilestr, destfilestr, true);//复制一个文件
            }

            {
                string sourceDirectory = Application.StartupPath + "\\设置";
                string destDirectory = dir + "\\设置";

                if (!Directory.Exists(destDirectory))
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(destDirectory);
                    dirInfo.Create();    //Create the directory.
                }

                DirectoryInfo folder = new DirectoryInfo(sourceDirectory);

                foreach (FileSystemInfo file in folder.GetFileSystemInfos())
                {
                    if (!(file is DirectoryInfo))
                    {
                        string filestr = file.FullName;
                        string extstr = Path.GetExtension(filestr).ToLower();

                        if (extstr == ".conf")
                        {
                            string filename = Path.GetFileName(filestr);
                            string destfilestr = destDirectory + "\\" + filename;

                            File.Copy(filestr, destfilestr, true);//复制一个文件
                        }
                    }
                }
            }
            MessageBox.Show("文件备份完毕。");
            #endregion
        }

        /// <summary>
        /// Button2 (No) is the default, so pressing Enter cancels. The restore needs the
        /// executable's file name in the chosen folder and stops before copying anything if it is
        /// absent.
        /// </summary>
        private void menuRestore_Click(object sender, EventArgs e)
        {
            string dir = "";
            if (MessageBox.Show("此操作将覆盖当前文件，是否还原备份文件?", "恢复", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2, MessageBoxOptions.ServiceNotification) == DialogResult.Yes)
            {

            }
            else
            {
                return;
            }

            #region
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.Description = "请选择备份文件目录 ";

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                dir = dlg.SelectedPath;
            }
            else
            {
                return;
            }

            string filename = Path.GetFileName(Application.ExecutablePath);
            string sourcefilestr = dir + "\\" + filename;
            if (!File.Exists(sourcefilestr))
            {
                MessageBox.Show("文件不存在:" + sourcefilestr);
                return;
            }
            string destfilestr = Application.StartupPath;

            {
                string destfilestr1 = destfilestr + "\\" + filename;
                File.Copy(sourcefilestr, destfilestr1, true);//复制一个文件
            }

            // If the 设置 folder is missing, the method returns after the executable has already
            // been copied.
            string sourceDirectory = dir + "\\设置";
            if (!Directory.Exists(sourceDirectory))
            {
                MessageBox.Show("备份文件不存在:" + sourceDirectory);
                return;
            }
            // destfilestr is reused and now names the settings folder rather than the startup
            // folder.
            destfilestr = destfilestr + "\\设置";

            DirectoryInfo folder = new DirectoryInfo(sourceDirectory);

            foreach (FileSystemInfo file in folder.GetFileSystemInfos())
            {
                if (!(file is DirectoryInfo))
                {
                    string filestr = file.FullName;
                    string extstr = Path.GetExtension(filestr).ToLower();

                    if (extstr == ".conf")
                    {
                        // filename is reused for each .conf file; the executable name is no longer
                        // needed at this point.
                        filename = Path.GetFileName(filestr);
                        string destfilestr1 = destfilestr + "\\" + filename;


                        File.Copy(filestr, destfilestr1, true);//复制一个文件
                    }
                }
            }
            MessageBox.Show("文件还原完毕，请关闭软件重新启动。");
            #endregion
        }

        /// <summary>
        /// Opens help.docx from the base directory through the shell.
        /// </summary>
        private void 查看帮助文档ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(AppDomain.CurrentDomain.BaseDirectory + "help.docx");
        }

        /// <summary>
        /// On left mouse up, writes selection statistics to lblcount. When 2 to 499 cells are
        /// selected, it sums the trimmed values that pass isAllNumber. The average and total appear
        /// only when at least two cells are numeric: "1", "2" and "4" give an average of 2.333
        /// (three decimals) and a total of 7. One cell, or 500 or more, shows only the selected row
        /// count.
        /// </summary>
        private void dataGridView1_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                int CellCount = dataGridView1.SelectedCells.Count;
                if (CellCount > 1 && CellCount < 500)//太大的全选会死机
                {
                    int isnumberCount = 0;
                    double totalvalue = 0;
                    for (int i = 0; i < CellCount; i++)
                    {
                        if (dataGridView1.SelectedCells[i].Value != null)
                        {
                            string valuestr = dataGridView1.SelectedCells[i].Value.ToString().Trim();
                            if (valuestr != "")
                            {
                                if (isAllNumber(valuestr))
                                {
                                    isnumberCount += 1;
                                    totalvalue = totalvalue + Convert.ToDouble(valuestr);
                                }
                            }
                        }
                    }

                    int rowcount = dataGridView1.SelectedRows.Count;
                    string str = "[统计]选行:" + rowcount.ToString() + " 选格:" + CellCount.ToString();
                    if (isnumberCount > 1)
                    {
                        double avg = Math.Round(totalvalue / isnumberCount, 3);
                        str = str + " 平均:" + avg.ToString() + " 总量:" + totalvalue.ToString();
                    }
                    lblcount.Text = str;
                }
                else
                {
                    int rowcount = dataGridView1.SelectedRows.Count;
                    string str = "[统计]选行:" + rowcount.ToString();
                    lblcount.Text = str;
                }

            }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {

        }

        
        

        /// <summary>
        /// Opens the download page through the shell, which uses the default browser.
        /// </summary>
        private void toolmenudownload_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.labelprint.example/ModelDownload.html");
        }

        private void tooldesignhelp_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(AppDomain.CurrentDomain.BaseDirectory + "help.docx");
        }

        private void toolcheckimagefile_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// lastdatafile holds the data file from the last print run; an empty string means none has
        /// been recorded yet. A recorded file is opened with its associated application.
        /// </summary>
        private void toolEditDataFile_Click(object sender, EventArgs e)
        {
            if (lastdatafile != "")
            {
                System.Diagnostics.Process.Start(lastdatafile);
            }
            else
            {
                MessageBox.Show("没有打印记录，请先打印。");
            }
        }
       
        /// <summary>
        /// Follows the same order as toolpreviewmulti_Click, but mode is 2, so the print branches
        /// run and no preview is shown. In the multi-template branch, pages keeps the
        /// countselectedpages result and calculate_detail is called. txterrormessage is not cleared
        /// here.
        /// </summary>
        private void toolprintdouble_Click(object sender, EventArgs e)
        {
            if (!selectprint())
            {
                return;
            }

            pages = countselectedpages();
            if (pages <= 0)
            {
                MessageBox.Show("没有有效的打印份数。");
                return;
            }
            int mode = 2;
            curpage = 1;
            if (!ismultipage)//单模板打印
            {
                if (!setprint_single())
                {
                    return;
                }
                calculate_detail();
                currentno = -1;
                if (mode == 1)
                {
                    Parameter.printmode = Printmode.preview;
                    PrintPreviewDialog preview = new PrintPreviewDialog();
                    preview.Document = pd_single;
                    preview.ShowDialog();
                    preview.Focus();

                }
                else
                {
                    Parameter.printmode = Printmode.print;
                    pd_single.Print();
                }
            }
            else//多模板打印
            {
                if (!setprint_single_multi())//自动创建pd_single_multi对象
                {
                    return;
                }
                calculate_detail();
                currentno = -1;
                multino = -1;

                if (mode == 1)
                {
                    Parameter.printmode = Printmode.preview;
                    PrintPreviewDialog preview = new PrintPreviewDialog();
                    preview.Document = pd_single_multi;
                    preview.ShowDialog();
                    preview.Focus();
                }
                else
                {
                    Parameter.printmode = Printmode.print;
                    pd_single_multi.Print();
                }
            }
            // Rows are marked "已打" once Print() returns, whether or not the printer finished the
            // job.
            setPrintState();

        }
        /// <summary>
        /// Marks every selected row's 状态 cell as "已打". When no full row is selected, only the
        /// current row is marked. The grid must have a column named 状态.
        /// </summary>
        private void setPrintState()
        {
            if (dataGridView1.SelectedRows.Count > 0)
            {                
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1.Rows[i].Selected)
                    {
                        //设置打印状态
                        dataGridView1.Rows[i].Cells["状态"].Value = "已打";
                    }
                }
            }
            else
            {
                dataGridView1.CurrentRow.Cells["状态"].Value = "已打";
            }
        }
        /// <summary>
        /// Forwards to toolprint_Click with null sender and event arguments.
        /// </summary>
        private void menuToPrint_Click(object sender, EventArgs e)
        {
            toolprint_Click(null, null);
        }
        private void toolmenuClear_Click(object sender, EventArgs e)
        {
            // Removes every row from maintable.
            maintable.Rows.Clear();
        }

        private void toolmenuCopy_Click(object sender, EventArgs e)
        {
            // SendKeys sends Ctrl+C to whichever control has focus, so the result depends on focus
            // rather than on the grid. The paste handler below works the same way with Ctrl+V.
            SendKeys.Send("^c");
        }

        private void toolmenuPaste_Click(object sender, EventArgs e)
        {
            SendKeys.Send("^v");
        }

        private void toolmenuSelectall_Click(object sender, EventArgs e)
        {
            selectall();          
        }
        

        private void toolnetaddress_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.labelprint.example");
        }

        /// <summary>
        /// Saves the comma-joined widths of the leading visible columns, stopping at the first
        /// hidden column: widths 80, 120, then a hidden column, then 60 save "80,120". The string
        /// is stored under ColomWidthList.
        /// </summary>
        private void toolmenusaveColumnWidth_Click(object sender, EventArgs e)
        {
            string str = "";
            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                if (!dataGridView1.Columns[i].Visible)
                {
                    break;
                }

                if (str != "")
                {
                    str = str + ",";
                }
                str = str + dataGridView1.Columns[i].Width.ToString();
            }
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            cfa.AppSettings.Settings["ColomWidthList"].Value = str;
            cfa.Save();
        }

        private void toolgetnewversion_Click(object sender, EventArgs e)
        {
            // The update check is done entirely in checkupdate.
            checkupdate();
        }

        private void toolvideo_Click(object sender, EventArgs e)
        {
        }
    }//end class  
}//end namespace
