/*
 * Builds and runs the header entry area of a bill form. setmaindatagrid loads the field
 * definitions for the bill type and draws the print layout as a background picture inside
 * groupBox1. It then places input controls over that picture, positioned by changeCoords: check
 * boxes, text boxes with lookup buttons, date pickers, combo boxes and picture boxes. Each combo
 * box carries a ComboBoxtag whose lookuptable and copydef are used by openComboboxTable to load
 * its list once, by comboBox_TextUpdate to filter it while typing, and by updateClient to add new
 * names to the lookup table. checkdata validates required fields against the maindesign table that
 * setmaindatagrid loads. Controls are named "txt" plus the zero-based field row, which
 * existControlName checks to avoid duplicates.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Runtime.CompilerServices;

namespace LORNETIA
{
    public partial class Fmdanju : System.Windows.Forms.Form
    {
        /// <summary>
        /// For each combo box in groupBox1 with non-empty text, it checks whether the text is
        /// already in the cached list. If not, it inserts the text as a new row in the lookup
        /// table, copies mapped header values into that row, and appends the text to the cache so a
        /// second call does not insert it again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void updateClient()
        {
            foreach (Control c in groupBox1.Controls)
            {
                if (c is ComboBox)
                {
                    // Reads the number after the three-character prefix of the control name, so
                    // "txt12" gives 12.
                    int pos=Convert.ToInt32((c as ComboBox).Name.Substring(3));
                    string temp=(c as ComboBox).Text;
                    if (temp != "")
                    {
                        //更新客户列表
                        ComboBoxtag t = ((ComboBox)c).Tag as ComboBoxtag;
                        string tablename = t.lookuptable;
                        string copy = t.copydef.Trim();
                        // IndexOf(' ') <= 0 admits plain table names with no space. It excludes
                        // the "prefix table days" form handled in openComboboxTable, so
                        // date-filtered history lists are not written back. A null t.data means
                        // the list was never loaded, so no duplicate check is possible and the
                        // combo is skipped.
                        if ((tablename != "") && (t.data!=null)&&(tablename.IndexOf(' ')<=0))
                        {
                            //tablename is client
                            string[] ps1 = copy.Split(',');
                            string[] cliprop = new string[ps1.Length];
                            string[] cliheader = new string[ps1.Length];
                            for (int j = 0; j < ps1.Length; j++)
                            {
                                string s = ps1[j];
                                if (s != "")
                                {
                                    string[] clips = s.Split('>');
                                    if (clips.Length == 2)
                                    {
                                        string client = clips[0];
                                        string header = clips[1];
                                        cliprop[j] = client;
                                        cliheader[j] = columnnameconvert(header);
                                    }
                                }
                            }
                            // The 1=2 condition returns no rows, only the table's columns, so
                            // NewRow produces a row shaped like the target table.
                            string sql = "select * from " + tablename + " where 1=2";
                            DataTable dt = db.GetTable(sql);
                            DataRow newrow = null;
                            // Uses an exact, whole-string match against the cached list. The
                            // substring matches shown while typing do not count as existing
                            // entries.
                            if (t.data.Where(s=>s==temp).ToArray().Count()<1)
                            {
                                //add new client
                                newrow = dt.NewRow();
                                // The typed text always goes into the 名称 column, so the lookup
                                // table needs a column with that name.
                                newrow["名称"] = temp;
                                dt.Rows.Add(newrow);
                                if (copy != "")
                                {
                                    // Each mapped pair copies the current value from row 0 of
                                    // maintable. maintable must therefore already hold the header
                                    // row when this runs.
                                    for (int j = 0; j < ps1.Length; j++)
                                    {
                                        string tv = maintable.Rows[0][cliheader[j]].ToString();
                                        newrow[cliprop[j]] = tv;
                                    }
                                }
                                // Hands the table, which contains only the one added row, to
                                // db.UpdateData.
                                db.UpdateData(dt);
                                //refresh clientdt
                                List<string> li = new List<string>();
                                // Rebuilds the cached array with the new name at the end, so later
                                // filtering and duplicate checks see it without another query.
                                li.AddRange(t.data);
                                li.Add(temp);
                                t.data = li.ToArray();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// On each typed edit, it makes sure the lookup list is loaded, then replaces the items.
        /// Blank input shows the whole list; otherwise it shows entries that contain the input
        /// anywhere. For example, with the list {"华东","华南","北京"}, typing "华" shows the first two
        /// and opens the dropdown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void comboBox_TextUpdate(object sender, EventArgs e)
        {
            //combox key up
            ComboBox cmb = (ComboBox)sender;
            ComboBoxtag t = cmb.Tag as ComboBoxtag;
            // Any exception here is swallowed, including one from loading the list, so typing
            // never shows an error and the items stay as last set.
            try
            {
                string input=cmb.Text;
                if (t.data==null)
                {
                    openComboboxTable(sender);
                }
                cmb.Items.Clear(); //清空原来ComboBox中显示的内容

                if (string.IsNullOrWhiteSpace(input))
                {
                    cmb.Items.AddRange(t.data);

                }
                else
                {
                    //找到匹配的，并显示出来
                    string[] finds = t.data.Where(s => s.Contains(input)).ToArray();
                    if (finds.Count() != 0)
                    {
                        cmb.Items.AddRange(finds);
                        // Puts the caret after the typed text with nothing selected, so the next
                        // keystroke appends to the input instead of replacing it.
                        cmb.Select(cmb.Text.Length, 0);
                        // Resets the form's cursor to the default arrow before the list is dropped
                        // down.
                        Cursor = Cursors.Default;
                        cmb.DroppedDown = true;
                    }
                    else
                    {
                        // With no match, a single empty item is listed and the caret is kept at
                        // the end of the input, so the user can keep typing free text.
                        cmb.Items.Add("");
                        cmb.SelectionStart = cmb.Text.Length;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills t.data once per combo box and does nothing if it is already filled. A lookuptable
        /// with no space is a table name, and its first column is read for all rows, ordered by 编号.
        /// Otherwise the text after the first space must be "table days". Distinct values of one
        /// column are then read from that table for records whose A业务日期 is later than today minus
        /// that many days. The part before the first space is not used in that case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void openComboboxTable(object sender)
        {
            ComboBoxtag t = ((ComboBox)sender).Tag as ComboBoxtag;
            if (t.data==null)
            {
                string tblname = t.lookuptable; //tableName[keyword]
                int p = tblname.IndexOf(' ');
                if( p < 0)
                {
                    //tabname
                    string sqlx = "select * from " + tblname + " order by 编号";
                    DataTable dtx = db.queryTable(sqlx);
                    t.data = new string[dtx.Rows.Count];
                    for (int j = 0; j < dtx.Rows.Count; j++)
                    {
                        // Only column 0 of each row becomes a list entry, so the first column of
                        // the lookup table supplies the shown names.
                        t.data[j] = dtx.Rows[j][0].ToString();
                    }
                    dtx.Dispose();
                    return; 
                }
                // At least two space-separated tokens must follow the first space, or sp[1]
                // throws. With "x T 30", the table is T and the day count is 30.
                string[] sp = tblname.Substring(p+1).Split(' ');
                string field = sp[0];
                string days = sp[1];
                string[] ps = t.copydef.Split(',');//公司名>客户名称,地址>来源单位,联系人>联系人
                // Used when copydef has no non-empty entry. Otherwise the left side of the first
                // non-empty pair is used; for example, "公司名>客户名称" gives 公司名.
                string cliheader1 = "公司名"; //默认取值
                for (int j = 0;j<ps.Length;j++)
                {
                    string s = ps[j];
                    if (s != "")
                    {
                        string[] clips = s.Split('>');
                        cliheader1 = clips[0];
                        break;
                    }
                }

                //filter
                int imtime = Convert.ToInt32(days);
                // With days "30", the cutoff is the current date minus 30 days, written as
                // yyyy-MM-dd and compared with A业务日期 as a quoted literal. A non-integer day count
                // makes Convert.ToInt32 throw.
                DateTime dt = System.DateTime.Now;
                dt = dt.AddDays(0 - imtime);
                string dt1 = dt.ToString("yyyy-MM-dd");
                // The chosen name is mapped through columnnameconvert before it is used both as
                // the selected column and as the sort key.
                string field2 = columnnameconvert(cliheader1);
                string sql = "select distinct "+field2+" from " + field +
                    " where A业务日期 >'" + dt1 + "' order by " + field2;
                DataTable dx = db.queryTable(sql);
                t.data = new string[dx.Rows.Count];
                for (int j = 0; j < dx.Rows.Count; j++)
                {
                    t.data[j] = dx.Rows[j][0].ToString();
                }
                dx.Dispose();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void comboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            //enter
            if (e.KeyChar == '\r')
            {
                // Pressing Enter in a combo box sends Tab, so focus moves on to the next control
                // in tab order, as in a data-entry form.
                SendKeys.Send("{tab}");
            }
        }

        /// <summary>
        /// Walks maindesign in order and stops at the first field whose 宽度 is 100 or 101 and whose
        /// row-0 value in maintable is blank after trimming. It shows that field's 标题 followed by
        /// "不能为空" and returns false. It returns true when every such field is filled or maindesign
        /// is null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool checkdata() {
            if (maindesign != null) {
                int rc = maindesign.Rows.Count;
                for (int i = 0; i < rc; i++) {
                    //检查必须输入的字段为空
                    string isnull = maindesign.Rows[i][("宽度")].ToString ();
                    // An empty 宽度 counts as 0, so that field is not checked. Non-numeric text
                    // would make Convert.ToInt32 throw.
                    if (isnull == "") isnull = ("0");
                    int cwidth = Convert.ToInt32 (isnull);
                    if (cwidth == 100 || cwidth == 101) {
                        string param = maindesign.Rows[i] [("栏名")].ToString ();
                        // The 栏名 value is mapped by columnnameconvert before indexing maintable,
                        // which must already have row 0.
                        string param1 = columnnameconvert (param);
                        if (maintable.Rows[0][param1].ToString().Trim()=="") {
                            System.Windows.Forms.MessageBox.Show (maindesign.Rows[i][("标题")].ToString () + ("不能为空"));
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Lays out the header area in a fixed sequence. It resets scrolling and loads maindesign,
        /// then sets the header grid's column titles and widths. It sizes and centres the page,
        /// places both grids, and draws the background. Finally it overlays controls for the
        /// layout's objects, allocates one fmmainarry slot per lookup button, and moves the
        /// attachment box under the page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setmaindatagrid() {
            //progtables	2	width	LONG	100	101:必须输入 100:查1栏固定值 1:显示的宽度 0:隐藏域
            this.HorizontalScroll.Value = 0;//重置水平滚动条
            this.VerticalScroll.Value = 0;//重置垂直滚动条
           System.Windows.Forms.PictureBox picBox=null;
            // The header fields are the rows the field editor (Fmfielddefine, "mainfield") writes.
            string sql = "select id, A as 栏名, B as 标题, C as 宽度, [default], [rule] as 查1栏固定值, 在正常输入框直接输入时的拷贝下拉菜单, 正常输入框是否列出全部行, 只读, d_type from z_w_billdefine where billtype=@billtype and tablename='mainfield' order by id";
            // Rows are ordered by id, so row i describes field i. A text object with Field n maps
            // to row n-1 and to the control name "txt" plus n-1.
            maindesign = db.queryTable (sql, "@billtype", billtype);
            int tabcount = dataGridView.ColumnCount;
            if (maindesign != null) {
                int rc = maindesign.Rows.Count;
                // Fewer than 26 definitions returns before any layout. In that case headerdefault
                // is not set and no controls are created.
                if (rc<26) {
                    return;
                }
                // Only as many definitions as the grid has columns are applied to it. Extra rows
                // remain in maindesign and are still used for controls below.
                if (rc > dataGridView.ColumnCount) {
                    rc = dataGridView.ColumnCount;
                }
                headerdefault = new string[rc];
                for (int i = 0; i < rc; i++) {
                    DataRow dr = maindesign.Rows[i];
                    headerdefault[i] = dr [("default")].ToString ();
                    string txt = dr [("标题")].ToString ();
                    dataGridView.Columns[i].HeaderText = txt;
                    // This direct cast needs 宽度 to arrive as a boxed 32-bit integer, whereas
                    // checkdata parses the same column's text.
                    dataGridView.Columns[i].Width = (int)dr [("宽度")]; ;
                }
            }

            int count = graphicsListm.Count;
            if (count == 0) {
                return;
            }

            // Page size is converted with the dpi factors, swapped for landscape ("横向"), then
            // scaled. For example, 800 x 1100 becomes 1100 x 800 in landscape and 1650 x 1200 at
            // an enlargeRate of 1.5.
            int pwidth = Convert.ToInt32(graphicsListm.PWdith * Parameter.dpiX );
            int pheight = Convert.ToInt32(graphicsListm.PHeight* Parameter.dpiY);
            if (graphicsListm.Fangxiang == ("横向")) {
                int temp = pwidth;pwidth=pheight;pheight=temp;
            }

            int tempheight = 0;

            double ddd1 = pwidth * enlargeRate;
            double ddd2 = pheight * enlargeRate;
            pwidth = Convert.ToInt32(ddd1);
            pheight = Convert.ToInt32(ddd2);


            Rectangle rectangle = this.ClientRectangle;
            groupBox1.Width = pwidth;

            int tleft = 0;
            int btnindex = 0;
            // Centres the page in the client area, so a client width of 1000 and a page width of
            // 800 give a left of 100. A page wider than the client area is pinned to the left
            // edge.
            int xx = (rectangle.Width - pwidth) / 2;
            if (xx < 0 ) { xx = 0; }
            groupBox1.Left = xx;
            // When showmastergrid is 1, a 90-pixel header grid sits under lbltips1 and groupBox1
            // goes below it. Otherwise the grid is hidden and groupBox1 starts at 50.
            if (showmastergrid==1)
            {
                tempheight = 90;
                dataGridView.Visible = true;
                dataGridView.Height = tempheight;
                dataGridView.Top = lbltips1.Top + lbltips1.Height;
                groupBox1.Top = dataGridView.Top + dataGridView.Height;
                dataGridView.Left = xx;
                dataGridView.Width = pwidth;
            }
            else
            {
                tempheight = 0;
                dataGridView.Visible = false;
                groupBox1.Top = 50;
            }

            groupBox1.Height = pheight;

            if (detailBand != null)
            {
                dataGridView2.Visible = true;
                // The detail grid starts 30 units above the detail band and is 30 units taller, so
                // its bottom stays near the band's bottom. All values are converted with
                // changeCoords relative to groupBox1.
                dataGridView2.Left = xx + changeCoords(detailBand.左边距);
                dataGridView2.Top = groupBox1.Top + changeCoords(detailBand.上边距-30);
                dataGridView2.Height = changeCoords(detailBand.高度+30);
                dataGridView2.Width = changeCoords(detailBand.宽度 + 5);
            }
            else
            {
                dataGridView2.Visible = false;
            }

            // The last drawing object decides the background. If it is an image, that image alone
            // is shown, with its size scaled but its margins unscaled. Otherwise the whole layout
            // is drawn into a page-sized bitmap.
            DrawObject o = (DrawObject)graphicsListm.List[count - 1];
            if (o.类别 == ("图片")) {
                DrawImage img = (DrawImage)o;
                int width =img.宽度;
                int height = img.高度;
                double ddd3 = width * enlargeRate;
                double ddd4 = height * enlargeRate;
                width = Convert.ToInt32(ddd3);
                height = Convert.ToInt32(ddd4);
                int left = img.左边距;
                int top = img.上边距;
                picBox = new System.Windows.Forms.PictureBox();
                picBox.BackgroundImage = img.newImage;
                int nleft = tleft + left;
                int ntop = top;
                picBox.Width = width;
                picBox.Height = height;
                picBox.Left = nleft;
                picBox.Top = ntop;
                picBox.Visible = true;
                picBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                groupBox1.Controls.Add(picBox);
            } else {
                int width = pwidth;
                int height = pheight;
                int k1 = 0;
                int k2 = 0;
                int k3 = width;
                int k4 = height;
                int nleft = tleft + k1;
                int ntop = k2;
                picBox = new System.Windows.Forms.PictureBox();

                Bitmap bitmap = new Bitmap(pwidth,pheight );
                Graphics g = Graphics .FromImage(bitmap );
                //下面两句是抗锯齿
              g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
              g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
 // The scale is set to enlargeRate only while the list draws itself, then set back to 1 for later
 // drawing.
 Parameter.scale = (Single)enlargeRate;
                graphicsListm.Draw(g);
                Parameter.scale = 1;
                picBox.BackgroundImage = bitmap;
                picBox.Width = k3;
                picBox.Height = k4;
                picBox.Left = nleft;
                picBox.Top = ntop;
                picBox.Visible = true;
                picBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                groupBox1.Controls.Add(picBox);
            }
            
            // Objects are visited from last to first. Because existControlName skips a name that
            // already exists, the later object in the list wins when two text objects share a
            // field.
            for (int i = count - 1; i >= 0; i--) {
                o = (DrawObject)graphicsListm.List[i];
                if (o.类别==("文本")) {
                    DrawText t = (DrawText)o;
                    if (t.手动输入) {
                        // Field is 1-based, so Field 3 gives row 2 and control "txt2". Detail-band
                        // objects and fields beyond the number of maindesign rows get no control.
                        if (t.Field!=0&&!t.isdetail) {
                            int rown = Convert.ToInt32(t.Field)-1;
                            //这里要构造好控件名称
                            string controlname ="txt"+ rown.ToString();
                            bool exist =  existControlName(controlname);
                            if (!exist) {
                                if (rown < maindesign.Rows.Count)
                                {
                                    DataRow dr = maindesign.Rows[rown];
                                    bool ischeckbox = t.ischeckbox;
                                    string def = dr[("查1栏固定值")].ToString().Trim(); //正常输入框，支持键盘输入，enter tab输入后TAB形式，Browse输入 条码客户资料等方式形成的下拉菜单，不分打印时的点击的下拉菜单
                                    string copydef = dr[("在正常输入框直接输入时的拷贝下拉菜单")].ToString().Trim();//正常输入框，在键盘输入后将输入的值拷贝到指定的地方
                                    bool showall = System.Convert.ToBoolean(dr[("正常输入框是否列出全部行")]);
                                    bool readonlya = (bool)dr[("只读")];
                                    // The control type is chosen in order: a check box, a text box
                                    // when there is no fixed value or all rows are to be listed, a
                                    // date picker when the value contains "[时间]", and otherwise a
                                    // combo box.
                                    if (ischeckbox){
                                        CheckBox checkBox = new CheckBox();
                                        string desc = t.说明;
                                        // A description ending in a full-width space takes the
                                        // control out of Tab order. It receives the next
                                        // largetabindex value with TabStop off, and text boxes in
                                        // that case also get no KeyPress handler.
                                        if (desc != null && desc != "" && desc.Substring(desc.Length-1)==("　")) {
                                            checkBox.TabIndex = this.largetabindex++;
                                            checkBox.TabStop = false;
                                        }
                                        checkBox.Name= controlname;
                                        checkBox.Visible = true;
                                        checkBox.Width = 15;
                                        checkBox.Left = changeCoords(tleft + t.左边距);
                                        checkBox.Top = changeCoords(t.上边距);
                                        checkBox.CheckedChanged += new System.EventHandler(this.checkboxChanged);
                                        this.groupBox1.Controls.Add(checkBox);
                                        checkBox.BringToFront();
                                    } else if (def == "" || (def != "" && showall)){
                                        TextBox textBox2 = new TextBox();
                                        textBox2.Name = controlname;
                                        textBox2.Text = "";
                                        textBox2.Font = new Font(("宋体"), 10F, FontStyle.Regular);
                                        textBox2.Visible = true;
                                        textBox2.Enabled = true;
                                        bool creatkeypress = true;
                                        string desc = t.说明;
                                        if (desc != null && desc != "" && desc.Substring(desc.Length - 1) == ("　")) {
                                            textBox2.TabIndex = this.largetabindex++;
                                            textBox2.TabStop = false;
                                            creatkeypress = false;
                                        }
                                            textBox2.Left = changeCoords(tleft+t.左边距);
                                        textBox2.Top = changeCoords(t.上边距);
                                        textBox2.Width = changeCoords(t.宽度);
                                        if (t.多行文本) {
                                            textBox2.Multiline = true;
                                            textBox2.Height = t.高度;
                                        }
                                        textBox2.ReadOnly = readonlya;
                                        //创建查找用button
                                        if (def != "") {
                                            if(copydef ==""){
                                                copydef ="客户名称>" + iFieldToChar(rown);
                                            }
                                            int btnleft = textBox2.Left;
                                            int btntop = textBox2.Top;
                                            int btnwidth = textBox2.Width;
                                            int btnheight = textBox2.Height;
                                            Btntag obj2 = new Btntag();
                                            obj2.index = btnindex;btnindex++;
                                            obj2.lookuptable =def;
                                            obj2.copydef = copydef;
                                            Button findbutton = new Button();
                                            findbutton.Text = ("..");
                                            findbutton.Font = new Font(("微软雅黑"), 8F, FontStyle.Bold);
                                            findbutton.FlatStyle = FlatStyle.Popup;
                                            findbutton.Visible = true;
                                            findbutton.Width = 28;
                                            findbutton.Height = btnheight;
                                            findbutton.Tag = obj2;
                                            findbutton.Click += findbutton_Click;
                                            this.groupBox1.Controls.Add(findbutton);
                                            findbutton.Location = new System.Drawing.Point(btnleft + btnwidth -5, btntop);
                                            findbutton.BringToFront();
                                        }

                                        textBox2.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
                                        if (creatkeypress)
                                        {
                                            textBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt2_KeyPress_1);
                                        }
                                        textBox2.Leave += new System.EventHandler(this.txt2_Leave);
                                        textBox2.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.inputBox_MouseDoubleClick);
                                        this.groupBox1.Controls.Add(textBox2);
                                        textBox2.BringToFront();
                                    } else if (def.Contains("[时间]")) {
                                        string strformat = "yyyy-MM-dd";
                                        // "[时间]" is four characters long, so any longer value is
                                        // treated as "[时间]" followed by a format. For example,
                                        // "[时间]yyyy-MM" gives "yyyy-MM".
                                        if (def.Length>4) {
                                            strformat = def.Substring(4); //[时间]yyyy-MM-dd
                                        }
                                        DateTimePicker dateTimePicker = new DateTimePicker();
                                        dateTimePicker.Format = DateTimePickerFormat.Custom;
                                        dateTimePicker.CustomFormat = strformat;
                                        dateTimePicker.Name = controlname;
                                        dateTimePicker.Font = new Font(("宋体"), 11F, FontStyle.Regular);
                                        dateTimePicker.Visible = true;
                                        dateTimePicker.Enabled = true;
                                        dateTimePicker.Left = changeCoords(tleft + t.左边距);
                                        dateTimePicker.Top = changeCoords(t.上边距);
                                        dateTimePicker.Width = changeCoords(t.宽度);
                                        string desc = t.说明;
                                        if (desc != null && desc != "" && desc.Substring(desc.Length - 1) == ("　")) {
                                            dateTimePicker.TabIndex = this.largetabindex++;
                                            dateTimePicker.TabStop = false;
                                        }
                                        dateTimePicker.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
                                        dateTimePicker.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt2_KeyPress_1);
                                        dateTimePicker.Leave += new System.EventHandler(this.dateTimePicker_Leave);
                                        this.groupBox1.Controls.Add(dateTimePicker);
                                        dateTimePicker.BringToFront();
                                    } else
                                    {
                                        ComboBox combo =new ComboBox();
                                        combo.Name = controlname;
                                        combo.Text = "";
                                        combo.Font = new Font(("宋体"), 11F, FontStyle.Regular);
                                        combo.Visible = true;
                                        combo.Enabled = true;
                                        combo.Left = changeCoords(tleft + t.左边距);
                                        combo.Top = changeCoords(t.上边距);
                                        combo.Width = changeCoords(t.宽度);
                                        string desc = t.说明;
                                        if (desc != null && desc != "" && desc.Substring(desc.Length - 1) == ("　")) {
                                            combo.TabIndex = this.largetabindex++;
                                            combo.TabStop = false;
                                        }
                                        // The tag starts with data null, so the list is loaded on
                                        // first need by openComboboxTable and written back by
                                        // updateClient.
                                        ComboBoxtag tag = new ComboBoxtag();
                                        tag.lookuptable = def;
                                        tag.copydef = copydef;
                                        combo.Tag = tag;
                                        combo.DataSource = null;
                                        combo.DropDown += new System.EventHandler(comboBox_DropDown);
                                        combo.TextUpdate += new System.EventHandler(comboBox_TextUpdate);//客户或者成品输入
                                        combo.SelectedIndexChanged += new System.EventHandler(this.ComboBoxSelectedIndexChanged);
                                        combo.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
                                        combo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt2_KeyPress_1);
                                        combo.Leave += new System.EventHandler(this.update_comboBox_Leave);
                                        this.groupBox1.Controls.Add(combo);
                                        combo.BringToFront();
                                    }
                                }
                            }
                        } else if (t.格式==0 && t.printSelection !=0) {
                            Label l = new Label();
                            l.Text = t.Text;
                            l.Font = t.字体;
                            l.Visible = true;
                            l.Width = t.宽度+5;
                            l.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                            l.Left = changeCoords(tleft + t.左边距-5);
                            l.Top = changeCoords(t.上边距);
                            l.Height = t.高度;
                            this.groupBox1.Controls.Add(l);
                            l.BringToFront();
                        }
                    }
                } else if (o.类别 == ("图片") ) {
                    DrawImage img = (DrawImage)o;
                    // Only images bound to a field get a picture box. Its Tag keeps Field
                    // unchanged, and picBox_DoubleClick uses it directly as a maintable column
                    // index.
                    if (img.Field!=0 ) {
                        int height = img.高度;
                        int wid = Convert.ToInt32(rectangle.Width *0.75);
                        int left = img.左边距;
                        int top = img.上边距;
                        PictureBox pictureBox1 = new PictureBox();
                        int wid2 = img.宽度;
                        int height2 = img.高度;
                        pictureBox1.Width = this.changeCoords(wid2);;
                        pictureBox1.Height = this.changeCoords(height2);;
                        pictureBox1.Left = changeCoords(tleft + left);
                        pictureBox1.Top = changeCoords(top);
                        pictureBox1.Visible = true;
                        pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
                        pictureBox1.BorderStyle = BorderStyle.FixedSingle;
                        pictureBox1.Tag = Convert.ToInt32(img.Field);
                        pictureBox1.DoubleClick += new System.EventHandler(this.picBox_DoubleClick);
                        groupBox1.Controls.Add(pictureBox1);
                        pictureBox1.BringToFront();
                    }
                }
            }

            // fmmainarry gets one empty slot per lookup button, matching each Btntag.index. With
            // no buttons, it is left as it was.
            if (btnindex >0) {
                fmmainarry = new Fmclient[btnindex];
                for (int i = 0; i < btnindex; i++) {
                    fmmainarry[i] = null;
                }
            }

            // The attachment box is placed directly under the page with the same left edge and
            // width, and its list is 5 pixels narrower.
            this.gbxattach.Left = groupBox1.Left;
            this.gbxattach.Top = groupBox1.Top + this.groupBox1.Height;
            this.gbxattach.Width = groupBox1.Width;
            this.lbxattach.Width = groupBox1.Width-5;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void showattach(bool isnew)
        {

            // The list is always cleared first, so a new record shows no attachments. An existing
            // one needs maintable row 0 with an fbillcode column.
            lbxattach.Items.Clear();
            if(!isnew)
            {
                if (this.maintable.Rows.Count < 1)
                    return;
                // fbillcode names the attachment folder; "0" or empty means the record has none.
                string flag = maintable.Rows[0][("fbillcode")].ToString ();
                if (flag=="0" || flag=="") {
                    return;
                }
                // Attachments live under the program folder in 附件/bill type/fbillcode; only plain
                // files are listed, not subfolders.
                string sPath = System.Windows.Forms.Application.StartupPath + "/附件";
                string filepath = sPath + "/"+ this.billtype+"/" + flag;
                if (System.IO.Directory.Exists(filepath))
                {
                    DirectoryInfo di = new DirectoryInfo(filepath);
                    foreach (FileSystemInfo fsi in di.GetFileSystemInfos())
                    {
                        if (!(fsi is DirectoryInfo))     //判断是否文件夹
                        {
                            string filename = Path.GetFileName(fsi.FullName);
                            this.lbxattach.Items.Add(filename);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// At a rate of 1 it returns v unchanged. Otherwise it adds 2 before scaling and rounds, so
        /// 100 at 1.5 gives (102 × 1.5) = 153.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int changeCoords(int v)
        {
            if (enlargeRate == 1.0) { return v; }
            return Convert.ToInt32((v+2) * enlargeRate);
        }
        /// <summary>
        /// Lets the user pick a .jpg and shows it. It stores the file path, not the image, in
        /// maintable row 0 at the column given by the box's Tag. Cancelling leaves both the picture
        /// and the table unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void picBox_DoubleClick(object sender, EventArgs e)
        {
            OpenFileDialog file = new OpenFileDialog();
            string title = ("选择图片(.jpg)");
            file.Filter = title+ @"|*.jpg";
            DialogResult rs = file.ShowDialog ();
            if (rs != DialogResult.OK) return;
            string imgfilepath = file.FileName;
            (sender as PictureBox).Image = Image.FromFile(imgfilepath);
            int rown = (int)((sender as PictureBox) .Tag );
            maintable.Rows[0][rown] = imgfilepath;
        }

        /// <summary>
        /// Replaces the shown image with one from the clipboard if there is one. Unlike
        /// double-click, it does not change maintable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void picBox_MouseClick(object sender, EventArgs e)
        {
            Image temp = Clipboard.GetImage();
            if (temp != null)
                (sender as PictureBox).Image = temp;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void comboBox_Click(object sender, EventArgs e)
        {
            //初始化comb列表
            ComboBox cb = (ComboBox)sender;
            // A null DataSource marks the first click. The table named by FormatString up to its
            // first space is then bound with all its rows ordered by 编号, and later clicks reuse
            // that binding.
            if (cb.DataSource == null)
            {
                //仅在初次调用时加载数据
                string filter = cb.FormatString.Trim();
                int p = filter.IndexOf(' ');
                if (p > 0)
                {
                    filter = filter.Substring(0, p);
                }
                string sql = "select * from " + filter + " order by 编号";
                DataTable dt = db.queryTable(sql);
                cb.DataSource = dt;
            }
            // Every click, including later ones, marks the form as changed.
            fieldchanged = true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool existControlName(string cname) {
            foreach (Control control in this.groupBox1.Controls) {
                if (control.Name == cname) {
                    return true;
                }
            }
            return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int getdetailWidth (int d) {
            int r = 0;
            for (int i = 0; i < graphicsListm.Count; i++) {
                              DrawObject o = (DrawObject)graphicsListm[i];
                if (o.isdetail && o.Field!=0 && Convert.ToInt32(o.Field)-1==d && o.类别==("文本")) {
                    r =((DrawText)o).宽度;
                    break;
                }
            }
            return r;
        }
    }
}
