/*
 * Builds and drives the main window of a template-based printing tool. The load handler reads
 * settings from the exe config file, fills the printer list, runs the Fm3 check and then either
 * handles a start-up argument and closes, or lays out the grid and opens a template. initMaintable
 * builds the string table behind the grid, named like spreadsheet columns, with a trailing "状态"
 * column. toprint and toprintmulti print the grid rows: one row per page, rows grouped by category
 * fields, or several records tiled on one page by print_repeat. settext_one fills one drawing
 * object from a row.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Configuration;
using System.Data;
namespace LORNETIA
{
    public partial class Formmain : Form
    {

        [MethodImpl(MethodImplOptions.NoInlining)] 
        private void Formmain_Load(object sender, EventArgs e)
        {
            // The form stays hidden while FmStart is shown. It is made visible only near the end
            // of the normal path.
            Visible = false;
            FmStart fm = new FmStart();
            fm.Show();
            Text = maintext;
            System.Configuration.Configuration cfg = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Every setting read here is indexed directly by key. Each key must exist in the
            // config file, or the Value access fails.
            string printername = cfg.AppSettings.Settings["printername"].Value;
            string defaultnumber = cfg.AppSettings.Settings["DefaultPrintNumber"].Value;
 
            string scanprint = cfg.AppSettings.Settings["scanprint"].Value;
            Parameter.m10 = false;
            statement1 = cfg.AppSettings.Settings["ColomWidthList"].Value;
            string statement2 = cfg.AppSettings.Settings["statement2"].Value;
            serialfield = cfg.AppSettings.Settings["serialfield"].Value;
            txtSerialField.Text=serialfield;
            txtnumber.Text = defaultnumber;
            // Flag settings are true only when the stored value is exactly "是". Any other text,
            // including an empty value, counts as false.
            if (cfg.AppSettings.Settings["DynamicPrinting"].Value == "是")
            {
                fastprint = true;
            }
            else
            {
                fastprint = false;
            }
            string argstr = cfg.AppSettings.Settings["openparameter"].Value;

            if (cfg.AppSettings.Settings["EnableScanPrint"].Value == "是")
            {
                groupBoxScan.Visible = true;
            }
            else
            {
                groupBoxScan.Visible = false;
            }
            if (scanprint=="是")
            {
                this.cbxPrint.Checked = true;
            }
            Parameter.statement2 = statement2;
            if (cfg.AppSettings.Settings["DoubleClickToPrint"].Value == "是")
            {
                checkBox1.Checked = true;
            }
            else
            {
                checkBox1.Checked = false;
            }
            if (cfg.AppSettings.Settings["AllowJoinRowsPrint"].Value == "是")
            {
                checkBox2.Checked = true;
            }
            else
            {
                checkBox2.Checked = false;
            }

            if (cfg.AppSettings.Settings["ShowDetailPreview"].Value == "是")
            {
                chbquerydatabase.Checked = true;
            }
            else
            {
                chbquerydatabase.Checked = false;
            }
            if (cfg.AppSettings.Settings["EnableScanDetail"].Value == "是")
            {
                this.cbxscanprint.Checked = true;
            }
            else
            {
                this.cbxscanprint.Checked = false;
            }
            DateTime now1 = DateTime.Now;
            TimeSpan delta;
            Parameter.m10 = false;

            // The handler is detached while the list is filled and its Text is set, so that setup
            // does not run printersList_SelectedIndexChanged. It is attached again afterwards.
            printersList.SelectedIndexChanged -= new EventHandler(this.printersList_SelectedIndexChanged);
            bool isfound = false;
            foreach (String strPrinter in PrinterSettings.InstalledPrinters)
            {
                printersList.Items.Add(strPrinter.ToString());
                if (strPrinter.ToString() == printername)
                {
                    isfound = true;
                }
            }

            if (isfound)
            {
                printersList.Text = printername;
            }
            else
            {
                // If the configured name is not installed, a new PrintDocument supplies the system
                // default printer's name.
                PrintDocument pdtemp = new PrintDocument();
                printersList.Text = pdtemp.PrinterSettings.PrinterName;
            }

            printersList.SelectedIndexChanged += new EventHandler(this.printersList_SelectedIndexChanged);



            // If filling the printer list took more than 8 seconds, loading stops here. The Fm3
            // check, the grid setup and Visible = true are all skipped.
            delta = DateTime.Now - now1;
            if (delta.TotalMilliseconds > 8000)
            {
                return;
            }

            Fm3 fm3 = new Fm3();
         
            fm3.byhand = false;
            // The load continues into changeone when ifactive() is true, or when
            // istryexpired(tryday) is false. Otherwise the Fm3 dialog decides: OK continues, and
            // any other result closes the form.
            if (!fm3.ifactive())
            {
                if (!fm3.istryexpired(tryday))
                {
                    Parameter.m10 = true;
                    changeone();
                }
                else
                {
                    Parameter.m10 = false;
                    fm.Hide();
                    DialogResult dd = fm3.ShowDialog();
                    if (dd == DialogResult.OK)
                    {
                        Parameter.m10 = true;
                        changeone();
                    }
                    else
                    {
                        Parameter.m10 = false;
                        this.Close();
                        return;
                    }
                }
            }
            else
            {
                Parameter.m10 = true;
                changeone();
            }




            fm.Hide();
            fm.Close();

            
            // A non-empty openparameter means the form runs without showing itself and closes once
            // the request is handled. A one-character value goes to OpenFmdanju. "新单" opens a new
            // bill directly. Any other value opens a new bill only after the login dialog returns
            // OK, and takes its power value.
            if (argstr != "")
            {
                this.Visible = false;
                if (database == null)
                {
                    database = new Database();
                    // If a freshly created Database reports it is not ok, the method returns
                    // without closing the form.
                    if (!database.databaseok)
                    {
                        return;
                    }
                }
                
                if (argstr.Length == 1)
                {
                    OpenFmdanju(argstr);
                }
                else if (argstr == "新单")
                {
                    opennewbill();

                }
                else
                {
                    fmlogin fml = new fmlogin();
                    DialogResult dr = fml.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        power = fml.power;
                        opennewbill();
                    }
                }
                this.Close();
                return;
            }


            // The table is rebuilt with LastCellNum columns before it is bound, because binding
            // with no columns set would give an empty grid.
            initMaintable(LastCellNum);
            

            dataGridView1.Columns.Clear();
            dataGridView1.DataSource = maintable;
            Rectangle r = ClientRectangle;

            // The grid takes 4/7 of the client height. For a client height of 700 the grid is 400
            // high, and the other controls move to grid top + 416.
            int heightG = r.Height*4/7;
            dataGridView1.Height = heightG;
            dataGridView1.Width=r.Width-10;
            int toppre = dataGridView1.Top + heightG + 16;
            foreach (Control ctrl in Controls)
            {
                // Every control except the grid and the three named bottom buttons is moved below
                // the grid. The named label, combo and scan group then get a 3-pixel offset, and
                // some are placed again just below.
                if(ctrl != dataGridView1 && ctrl.Name!="btmnavigate"&& ctrl.Name != "btmdesign"  && ctrl.Name != "btmprint") ctrl.Top = toppre;
                if (ctrl.Name == "label3" || ctrl.Name == "cbxtotemplate" || ctrl.Name == "groupBoxScan") ctrl.Top = toppre+3;
                
            }
            groupBoxScan.Top = toppre+20;
            paneltip.Top = toppre + groupBoxScan.Height+20;
            gbxCommonTemplate.Top = toppre + 20;
            txtKeyWord.Focus();
            // Empty entries are skipped, so a trailing comma or an empty setting adds no blank
            // item to the list.
            string[] ss = cfg.AppSettings.Settings["commonlyusedtemplates"].Value.Split(',');
            for (int i = 0; i < ss.Length; i++)
            {
                if (ss[i] != "")
                {
                    lstTemplate.Items.Add(ss[i]);
                }
            }
            Visible = true;
            // A non-empty associatedname opens that template and returns, so the status bar text
            // at the end is not set on this path.
            if (associatedname != "")
            {
                opentemplate(associatedname,true);
                return;
            }else if (cfg.AppSettings.Settings["ShowTemplateSelection"].Value == "是")
            {

                string hd = cfg.AppSettings.Settings["Templates"].Value;
                Fmguide fmguide = new Fmguide();

                DialogResult dr = fmguide.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    if (fmguide.action == "新建模板")
                    {
                        toeditmodel("");
                    }
                    else if (fmguide.action != "")
                    {
                        // A template path chosen from the guide that no longer exists is removed
                        // from the comma-separated Templates setting and saved. Then the method
                        // returns without opening anything.
                        if (!System.IO.File.Exists(fmguide.action))
                        {
                            MessageBox.Show("该模板已不存在，请重新选择");
                            string[] ss1 = hd.Split(',');
                            string newhd = "";
                            for (int i = 0; i < ss1.Length; i++)
                            {
                                if (ss1[i] != fmguide.action)
                                {
                                    if (newhd!="")
                                    {
                                        newhd += ",";
                                    }
                                    newhd += ss1[i];
                                }
                            }
                            System.Configuration.Configuration cfg1 = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                            cfg1.AppSettings.Settings["Templates"].Value = newhd;
                            cfg1.Save();
                            return;
                        }
                        opentemplate(fmguide.action, true);
                        lastmodel = fmguide.action;
                        ismultipage = false;
                        string newone = fmguide.action;
                        
                        // The opened template is added to the front of the recent Templates list
                        // unless the list text already contains it. When the list already has 10
                        // or more entries, the last one is dropped first. For example, "a,...,j"
                        // with 10 entries becomes "new,a,...,i".
                        if (!hd.Contains(newone))
                        {
                            
                            string[] ss1 = hd.Split(',');
                            if (ss1.Length >= 10)
                            {
                                int lpos = hd.LastIndexOf(',');
                                hd = hd.Substring(0, lpos);
                            }
                            if (hd != "")
                                hd = newone + "," + hd;
                            else
                                hd = newone;

                            System.Configuration.Configuration cfg1 = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                            cfg1.AppSettings.Settings["Templates"].Value = hd;
                            cfg1.Save();
                        }
                    }
                }
                fmguide.Close();
              
            }
            status2.Text = "三层架构版本3.0.R   样例客户专用.小明" + Parameter.m4 + "    示例软件科技" + Parameter.m11 + "             授权单位: " + Parameter.m5;
        }
        [MethodImpl(MethodImplOptions.NoInlining)] 
        public void setDataGridWidth()
        {
            // Applies the comma-separated widths from the ColomWidthList setting to the leading
            // grid columns. Extra widths beyond the column count are ignored. The first
            // non-numeric entry ends the loop quietly, and widths set before it are kept.
            if (statement1!="")
            {
                string[] s = statement1.Split(',');
                int cnt = s.Length;
                int countcnt = dataGridView1.Columns.Count;
                if (cnt>countcnt)
                {
                    cnt=countcnt;
                }
                try
                {
                    for (int i=0;i<cnt;i++)
                    {
                        dataGridView1.Columns[i].Width = Convert.ToInt32(s[i]);
                    }
                }
                catch { }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)] 
        public void initMaintable(int columnCount)
        {
            // 初始化数据表格  


            dataGridView1.DataSource = null;
            // The table is unbound first, then emptied of both rows and columns, so it can be
            // rebuilt with a different column count.
            maintable.Clear();
            maintable.Columns.Clear();
            DataColumn dc;
            for (int i = 0; i < columnCount; i++)
            {
                dc = new DataColumn();
                dc.DataType = Type.GetType("System.String");
                String tmpcolname = "";
                // The first 26 columns are named A to Z. After that the name is two letters, using
                // base-26 digits where 26 means Z. For i=26, tmp=27 gives p2=1 and p1=1, which is
                // "AA". For i=51, tmp=52 gives p1=0, which becomes p2=1 and p1=26, so "AZ". For
                // i=52 the name is "BA".
                if (i < 26)
                {
                    tmpcolname = Convert.ToString(Convert.ToChar(i + 65));
                }
                else
                {
                    int tmp = i + 1;
                    int p2 = tmp / 26;
                    var p1 = tmp % 26;
                    if (p1 == 0)
                    {
                        p2--;
                        p1 = 26;
                    }

                    tmpcolname = Convert.ToChar(p2 + 64).ToString() + Convert.ToChar(p1 + 64).ToString();
                }
                dc.ColumnName = tmpcolname;
                dc.AutoIncrement = false;
                maintable.Columns.Add(dc);
            }
            // The extra "状态" column holds the printed mark that print_repeat writes as "已打".
            DataColumn dc1 = new DataColumn();
            dc1.DataType = Type.GetType("System.String");
            dc1.ColumnName = "状态";
            maintable.Columns.Add(dc1);
        }
        [MethodImpl(MethodImplOptions.NoInlining)] 
        private string getFirstCategroy()
        {
            // Needs multipage to be non-empty. Deserializing the first template replaces
            // graphicsList as a side effect, so later code sees that template's objects.
            string s1 = multipage[0].ToString();
            Serializer ser = new Serializer();
            graphicsList = ser.DeSerializeObject(s1);
            return graphicsList.category;
        }
        [MethodImpl(MethodImplOptions.NoInlining)] 
        private void printonegroup(int startno, int endno, int printtype, int[] sArr)
        {
            // Selects only the rows with indices sArr[startno..endno]. Then every template in
            // multipage is printed (printtype 2) or previewed (any other value) through toprint or
            // preview, which work on that selection.
            dataGridView1.ClearSelection();
            for (int k = startno; k <= endno; k++)
            {
                this.dataGridView1.Rows[sArr[k]].Selected = true;
            }
           
            for (int i = 0; i < multipage.Count; i++)
            {
                string filename = multipage[i].ToString();
                selectedmodel = filename;
                if (printtype == 2)
                {
                    toprint();
                }
                else
                {
                    preview();
                }

            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)] 
        private void toprintmulti_category(string category,int printtype)
        {
            

            int s1 = dataGridView1.SelectedRows.Count;

            if (s1 == 0)
            {
                return;
            }

            // Collects the grid indices of the selected rows in top-to-bottom order. The array is
            // sized to SelectedRows.Count, so k never passes its end.
            int[] sArr = new int[s1];
            int k = 0;

            DataGridViewRow tmpRow = null;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
               
                tmpRow = dataGridView1.Rows[i];
                if (tmpRow.Selected)
                {
                    sArr[k++] = i;
                }
            }

            // category is a comma-separated list of column names. s2 holds the current group's key
            // values, taken from the first selected row.
            string[] cs = category.Split(',');
            int csl = cs.Length;
            string[] s2 = new string[csl];
            string[] s3 = new string[csl];
            tmpRow = dataGridView1.Rows[sArr[0]];
            for (int j = 0; j < csl; j++)
            {
                s2[j] = tmpRow.Cells[cs[j]].Value.ToString();
            }


            int startno = 0;
            int endno = 0;
            int m;
            for (m = 1; m < s1; m++)
            {
                tmpRow = dataGridView1.Rows[sArr[m]];
                for(int n = 0; n < csl; n++)
                {
                    s3[n] = tmpRow.Cells[cs[n]].Value.ToString();
                }

                bool newg = false;
                for (int j = 0; j < csl; j++)
                {
                    // A row starts a new group when any key cell differs from the current key and
                    // is not blank. A blank cell keeps the row in the current group. With key rows
                    // "X", "X", " ", "Y", the groups are rows 0–2 and row 3.
                    if (s3[j] != s2[j] && s3[j].Trim() != "")
                    {
                        newg = true;
                        break;
                    }
                }
                if (newg)
                {
                    for (int j = 0; j < csl; j++)
                    {
                        s2[j] = s3[j];
                    }
                    endno = m - 1;

                    printonegroup(startno, endno, printtype, sArr);
                    // For preview (printtype 1) only the first group is shown.
                    if (printtype == 1)
                    {
                        return;
                    }

                    startno = m;
                }
            }
            // After the loop m equals s1, so the last group runs to the last selected row. With a
            // single selected row it is group 0..0.
            endno = m - 1;
            
            printonegroup(startno, endno, printtype, sArr);



        }
        [MethodImpl(MethodImplOptions.NoInlining)] 
        private void toprintmulti()
        {


            // If the first template defines a category, the selection is printed in groups by that
            // category. Otherwise each selected row is sent to printmulti, or the current row when
            // nothing is selected.
            string c = getFirstCategroy();
            
            if (c != "")
            {
                toprintmulti_category(c,2);
                return;
            }

            chkconfirm.Focus();
            if (dataGridView1.SelectedRows.Count > 0)
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1.Rows[i].Selected)
                        printmulti(2, dataGridView1.Rows[i]);
                }
            }
            else
            {
                printmulti(2, dataGridView1.CurrentRow);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)] 
        private void toprint()
        {
            Parameter.printmode = Printmode.print;
            Parameter.scale = 1;
            erroritems = 0;
            errormessage = "";
            txterrormessage.Text = "";
          
            
            // setprint returning false stops printing before any error state is used. erroritems
            // and errormessage were reset just above so that only this run's problems are
            // reported.
            bool ck = setprint();
            if (!ck) { 
                return;
            }
            calculate_detail();
            // When calculate_detail leaves a detailBand, the detail printer handles the whole job.
            // The per-row and repeat paths below are skipped.
            if (detailBand != null)
            {// 打印明细
                preview_detail(2);
                setPrintState();
                return;
            }
            // 重复打印

            if (!isrepeat)
            {
              
                if (dataGridView1.SelectedRows.Count > 0)
                {// 选择多行打印

                    // reverseprint sends the selected rows from the bottom of the grid to the top,
                    // instead of in grid order.
                    if (!reverseprint)
                    {
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            if (dataGridView1.Rows[i].Selected)
                                print(2, dataGridView1.Rows[i]);
                        }
                    }
                    else
                    {
                        for (int i = dataGridView1.Rows.Count-1; i >=0 ; i--)
                        {
                            if (dataGridView1.Rows[i].Selected)
                                print(2, dataGridView1.Rows[i]);
                        }
                    }
                }
                else
                {// 当前行打印
                    print(2, dataGridView1.CurrentRow);
                }
            }
            else
            {
                
                print_repeat();
                
            }
            // errormessage and erroritems are filled by the print calls above. A non-empty message
            // is shown in a box and also left in the side text panel.
            if (errormessage!="")
            {
                MessageBox.Show(errormessage + "本次打印共有"+erroritems.ToString()+"个字段缺失，详细信息可参考右侧提示框");
                this.txterrormessage.Text = errormessage + "打印未成功 \n 本次打印共有" + erroritems.ToString() + "个字段缺失，请双击数据网格框中的对应记录，查看修改";
                txterrormessage.Visible = true;
            }
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)] 
        private void print_repeat()
        {
            if (dataGridView1.SelectedRows.Count < 1)
            {
                MessageBox.Show("请选择需要打印的行");
                return;
            }
            // Tiles records on each page: repeatx columns by repeaty rows. The first cell of each
            // page fills the template's own controls through settext. Every other cell adds offset
            // copies of the first controlcount controls, so controlcount must equal the template's
            // own control count.
            ArrayList controlArrayList = graphicsList.List;

            currentno = -1;
            int i;
            int j;
            bool eof = false;
            bool instop = false;
            while (!eof)
            {
                pages = 1;
                // Copies added for the previous page are removed, leaving only the template's own
                // controls before this page is built.
                while (controlArrayList.Count > controlcount)
                {
                    controlArrayList.RemoveAt(controlcount);
                }

                instop = false;

                for (j = 0; j < repeaty; j++)
                {
                    // Cell (row 0, column 0) uses the original controls, so the column loop starts
                    // at 1 on the first row. If there is no record for it, the page is not printed
                    // and the loop ends.
                    if (j == 0)
                    {
                        i = 1;
                        DataGridViewRow dr = movenext();
                        counterPage++;
                        if (dr != null)
                        {
                            string sresult = settext(dr);
                            if (sresult != "")
                            {
                                txterrormessage.Text += sresult + " \n";
                                txterrormessage.Visible = true;
                            }
                        }
                        else
                        {
                            eof = true;
                            instop = true;
                            break;
                        }
                    }
                    else
                    {
                        i = 0;
                    }
                    while (i < repeatx)
                    {
                        DataGridViewRow da0 = movenext();
                        counterPage++;
                        // Running out of records partway through a page sets eof. The page already
                        // built is still printed, and then the outer loop ends.
                        if (da0 == null)
                        {
                            eof = true;
                            break;
                        }

                        for (int k = 0; k < controlcount; k++)
                        {
                            DrawObject dra = (DrawObject)controlArrayList[k];
                            dra.Copyed = true;
                            DrawObject draNew = dra.CopySelf();
                            if (draNew != null)
                            {
                                // The copy is offset by whole cell sizes. With dsw_inch=2 and
                                // dpiX=100, column i=1 shifts 200 units right. Row offsets use
                                // dsh_inch and dpiY the same way.
                                double inch_pos_x = dsw_inch * Parameter.dpiX * i;
                                double inch_pos_y = dsh_inch * Parameter.dpiY * j;

                                draNew.左边距 = dra.左边距 + Convert.ToInt32(inch_pos_x);
                                draNew.上边距 = draNew.上边距 + Convert.ToInt32(inch_pos_y);
                                // counterPage has been increased once per record, so each tile's
                                // counter gets its own running number.
                                settext_one(da0, draNew,counterPage);
                                controlArrayList.Add(draNew);
                            }
                        }
                        i = i + 1;
                    }
                   
                }
                if (!instop)
                {
                    pd.Print();
                }
                GC.Collect();
            }
            // After all pages, every selected row is marked "已打" in the "状态" column created by
            // initMaintable.
            for (int u = 0; u < dataGridView1.Rows.Count; u++)
            {
                if (dataGridView1.Rows[u].Selected)
                {
                    dataGridView1.Rows[u].Cells["状态"].Value = "已打";
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)] 
        private void print_repeat_single() 
        {
            // Builds a single tiled page the same way as print_repeat, but reads records through
            // movenext_single. It does not call pd.Print, ignores the settext result and does not
            // mark rows.
            ArrayList controlArrayList = graphicsList.List;

            while (controlArrayList.Count > controlcount)
            {
                controlArrayList.RemoveAt(controlcount);
            }

            int j;
            for (j = 0; j < repeaty; j++)
            {
                int i;
                if (j == 0)
                {
                    i = 1;
                    DataGridViewRow dr = movenext_single();
                    counterPage++;
                    if (dr == null)
                    {
                        break;
                    }
                    else
                    {
                        settext(dr);
                    }
                }
                else
                {
                    i = 0;
                }
                while (i < repeatx)
                {
                    DataGridViewRow da0 = movenext_single();
                    counterPage++;
                    if (da0 == null)
                    {
                        break;
                    }

                    for (int k = 0; k < controlcount; k++)
                    {
                        DrawObject dra = (DrawObject)controlArrayList[k];
                        dra.Copyed = true;
                        DrawObject draNew = dra.CopySelf();
                        if (draNew != null)
                        {
                            double inch_pos_x = dsw_inch * Parameter.dpiX * i;
                            double inch_pos_y = dsh_inch * Parameter.dpiY * j;

                            draNew.左边距 = dra.左边距 + Convert.ToInt32(inch_pos_x);
                            draNew.上边距 = draNew.上边距 + Convert.ToInt32(inch_pos_y);


                            settext_one(da0, draNew,counterPage);

                            controlArrayList.Add(draNew);
                        }
                    }
                    i = i + 1;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)] 
        private void button4_Click(object sender, EventArgs e)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)] 
        private void settext_one(DataGridViewRow row, DrawObject o,int counterPage)
        {
            bool ismopany = false;
            // For text, QR, PDF417 and Code128B objects, a non-empty mixfield takes precedence.
            // Its combined value from MoneyConvert.getMixfieldValue becomes the text, and the
            // plain Field mapping below is skipped.
            if (o.类别 == DrawingTools.Text || o.类别 == DrawingTools.Qrcode || o.类别 == DrawingTools.Pdf417 || o.类别 == DrawingTools.Barcode128b)
            {
                string mixfield = "";
                if (o.类别 == DrawingTools.Text)
                {
                    mixfield = ((DrawText)o).mixfield;
                }
                else if (o.类别 == DrawingTools.Qrcode)
                {
                    mixfield = ((Qrcode)o).mixfield;
                }
                else if (o.类别 == DrawingTools.Pdf417)
                {
                    mixfield = ((Pdf417)o).mixfield;
                }
                else if (o.类别 == DrawingTools.Barcode128b)
                {
                    mixfield = ((Barcode128b)o).mixfield;
                }
                if (mixfield.Trim() != "")
                {
                    ismopany = true;
                    string content2 = MoneyConvert.getMixfieldValue(row,mixfield);
                    o.Text = content2;
                }
            }

            // Field is a 1-based column index, where 0 means unbound. For example, Field 3 reads
            // cell 2. An index past the row's last cell blanks the text and returns before any
            // counter is set up.
            if (o.Field != 0 && !ismopany)
            {
                int b = Convert.ToInt32(o.Field) - 1;
                if (b >= row.Cells.Count)
                {
                    o.Text = "";
                    return;
                }
                else
                {
                    // A null cell leaves the object's existing text unchanged. Otherwise each name
                    // listed in addField appends that column's value, preceded by delimiter. For
                    // example, "A" plus addField "C,D" with delimiter "-" gives "A-c-d".
                    if (row.Cells[b].Value != null)
                    {
                        String content = row.Cells[b].Value.ToString();
                        if (o.addField != "")
                        {
                            string[] ss = o.addField.Split(',');
                            foreach (string s in ss)
                            {
                                content += o.delimiter;
                                content += row.Cells[s].Value.ToString();
                            }
                        }
                        o.Text = content;
                    }
                }
            }
            Counter counter = null;
            if (o.类别 == DrawingTools.Text)
            {
                counter = ((DrawText)o).计数器;
            }
            else if (o.类别 == DrawingTools.Barcode128b)
            {
                counter = ((Barcode128b)o).计数器;
            }
            else if (o.类别 == DrawingTools.Barcode128gs1)
            {
                counter = ((BarcodeGS1_128)o).计数器;
            }
            else if (o.类别 == DrawingTools.Qrcode)
            {
                counter = ((Qrcode)o).计数器;
            }
            if (counter != null && counter.是否计数器)
            {


                // The counter's start and step may come from named columns for each row. A value
                // that does not convert to Int32 is ignored, and the counter keeps its earlier
                // setting.
                if (counter.初始值字段 != null && counter.初始值字段 != "")
                {
                    string fname = counter.初始值字段;
                    if (row.Cells[fname].Value != null)
                    {
                        string val = row.Cells[fname].Value.ToString();
                        try
                        {
                            int v = Convert.ToInt32(val);
                            counter.初始值 = v;

                        }
                        catch { }
                    }
                }
                if (counter.递增值字段 != null && counter.递增值字段 != "")
                {
                    string fname = counter.递增值字段;
                    if (row.Cells[fname].Value != null)
                    {
                        string val = row.Cells[fname].Value.ToString();
                        try
                        {
                            int v = Convert.ToInt32(val);
                            counter.递增值 = v;

                        }
                        catch { }
                    }
                }
                // Curpage receives the running record number that print_repeat passes in, so a
                // counting field can advance per record.
                if (counter != null && counter.是否计数器)
                {
                    counter.Curpage = counterPage;
                }
            }

        }
    }
}
