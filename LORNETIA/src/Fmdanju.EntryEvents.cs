/*
 * Runs a document-entry form that keeps one header row in maintable, shown through the controls in
 * groupBox1, and detail lines in detailtable, shown in dataGridView2. A header control's name from
 * its fourth character on gives a field number n, and its value sits in column n+1 of maintable's
 * first row. dataToTextbox copies that row into the controls. The Leave and checkbox handlers copy
 * edits back, using the shared fieldchanged flag to skip untouched boxes. Lookup buttons and
 * detail cell clicks open search forms cached per index in fmmainarry and fmdetailarray, passing
 * them the row to fill. The field editors unload the user-code AppDomain before they open and call
 * loadusercode afterwards.
 */
using System;
using System.Configuration;
using System.Data;
using System.Windows.Forms;


namespace LORNETIA
{
    public partial class Fmdanju : Form
        {
        /// <summary>
        /// Asks for confirmation and then removes the document held in header row 0, either only in
        /// memory or also in the database. Both paths end in toolnewbill_Click with null sender and
        /// args, so that handler must not read them.
        /// </summary>
        private void bindingNavigatorDeleteItem_Click(object sender, EventArgs e)
        {
            MessageBoxButtons buttons = MessageBoxButtons.OKCancel;
            DialogResult result;   //定义一个变量来保存用户的选择
            result = MessageBox.Show("你确定删除此单据吗？", "提示", buttons);

            // Any answer other than OK, including closing the message box, cancels the delete.
            if (result != DialogResult.OK)
            {
                return;
            }

            // 目前表头小于1，直接退出
            if (maintable.Rows.Count < 1){
                return;
            }

            // The form holds a single header row, so index 0 is the document being deleted.
            int row = 0;
                string id = maintable.Rows[row]["数据编码"].ToString();
                // A 数据编码 of "0" marks a document that was never saved. Only the in-memory rows are
                // cleared and no database call is made.
                if (id == "0")
                {
                        // 单据除表头外，还有表体
                        detailtable.Rows.Clear();

                      maintable.Rows.Clear();
                }
                else
                {
                    // Detail rows are cleared in memory only, and no save call is made for
                    // detailtable here. Only the header update and the SQL statement below reach
                    // the database.
                    detailtable.Rows.Clear();
                    // The header row is deleted through the grid's current row when there is one,
                    // otherwise through row 0 directly. Either way db.UpdateData(maintable) sends
                    // the deletion.
                    if (dataGridView.CurrentRow != null)
                    {
                        (dataGridView.CurrentRow.DataBoundItem as System.Data.DataRowView).Delete();
                        db.UpdateData(maintable);
                    }
                    else if (maintable.Rows.Count > 0)
                    {

                        maintable.Rows[0].Delete();
                        db.UpdateData(maintable);
                    }

                    // The id is joined without quotes, so the statement expects 数据编码 to hold a
                    // number. For id 25 the text is: delete 单据主表 where 数据编码=25.
                    String sql = "delete 单据主表 where 数据编码=" + id;
                    db.Execute(sql, new object[0]);
                }
            

            toolnewbill_Click(null, null);
        }
        private void btnfielddefine_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the header field editor with fieldcount fixed at 15 and this grid attached. On OK
        /// the whole form closes instead of reloading. User code is not unloaded first, unlike in
        /// the detail editor.
        /// </summary>
        private void dataGridView_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Fmfielddefine fm = new Fmfielddefine();
                    fm.title = "编辑表头";
                    int n = 15;
                    fm.fieldcount = n;
                    fm.tablename = "mainfield";
                    fm.billtype = billtype;
                    fm.datagrid = dataGridView;
                    fm.db = db;
                    if (fm.ShowDialog() == DialogResult.OK)
                    {
                        fm.Close();
                        Close();
                        return;
                    }

                    fm.Close();
        }

        /// <summary>
        /// Opens the field editor for the detail grid, with fieldcount equal to its current column
        /// count. tooldetaildefine_Click also calls it with null arguments, which works because
        /// neither argument is read.
        /// </summary>
        private void dataGridView2_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {

            // Loaded user code must be released before fields are redefined. The objects are
            // nulled first, then their AppDomain is unloaded. Both flags are cleared so later
            // handlers, including FormClosed, do not unload the same domain again. loadusercode
            // loads it again once the editor is closed.
            if (useusercode_main == true || useusercode_detail == true)
            {
                //关闭用户自定义编码
                useusercode_main = false;
                useusercode_detail = false;
                objObject_main = null;
                objObject_detail = null;
                AppDomain.Unload(objAppDomain);
            }

            Fmfielddefine fm = new Fmfielddefine();
            fm.title = "编辑表体";

            int i = dataGridView2.Columns.Count;
            fm.fieldcount = i;
            fm.tablename = "detailfields";
            fm.billtype = billtype;
            fm.showgroupBoxformula = true;
            fm.showgroupbox = true;
            fm.datagrid = dataGridView2;
            fm.db = db;
            // On OK the page is rebuilt by OpenPage before loadusercode runs. On cancel only
            // loadusercode runs, so the user code unloaded above is loaded again either way.
            if (fm.ShowDialog() == DialogResult.OK)
            {
                fm.Close();
                OpenPage();
                loadusercode();
                return;
            }
            loadusercode();

            fm.Close();
        }

        private void btnfielddefinedetail_Click(object sender, EventArgs e)
        {
            
        }

      
        /// <summary>
        /// Handles a detail lookup button. The Btntag on the button's Tag gives an index into
        /// fmdetailarray, the lookup table and copydef.
        /// </summary>
        private void btnfind(object sender, EventArgs e)
        {
           if (dataGridView2.CurrentRow == null)
           {
               return;
           }
            // find button, 用tag里的值对应关系
            Object obj = (sender as Button).Tag;
            int i = (obj as Btntag).index;

            // The FmSearch is built and its table opened only on the first click for this index.
            // Later clicks reuse it, so its tablename and copydef keep their first values.
            if (fmdetailarray[i] == null)
            {
                /** init **/
                String tablename = (obj as Btntag).lookuptable;
                string copydef = (obj as Btntag).copydef;
                fmdetailarray[i] = new FmSearch();
                fmdetailarray[i].tablename = tablename;
                fmdetailarray[i].billtype = billtype;
                fmdetailarray[i].copydef = copydef;

                fmdetailarray[i].db = db;
                fmdetailarray[i].opentable();
                // The dialog title is the value column of the [system define] row whose table
                // equals the lookup table name.
                string sql = "select value from [system define] where [system define].[table]='" + tablename + "'";
                fmdetailarray[i].title = db.queryFieldValue(sql);
                fmdetailarray[i].ismain = false;
            }


            // Ending the edits first pushes any pending cell text into the bound row before that
            // row is handed over as todatarow.
            dataGridView2.EndEdit();
            bindingSource2.EndEdit();
            // With no bound item there is no DataRow to fill, so no dialog opens.
            if (dataGridView2.CurrentRow.DataBoundItem == null)
            {
                return;
            }

            DataRow row = (dataGridView2.CurrentRow.DataBoundItem as System.Data.DataRowView).Row;
            fmdetailarray[i].todatarow = row;


            // 弹出查找窗口
            fmdetailarray[i].ShowDialog();

        }
        /// <summary>
        /// Opens a lookup popup next to a clicked detail cell. The column index also serves as a
        /// row index into detailDesign, so design row k describes grid column k. Clicks on the
        /// column header row (row -1) return before the grid's child controls are cleared. Clicks
        /// on a row header (column -1) return after they are cleared.
        /// </summary>
        private void dataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            dataGridView2.Controls.Clear();
            
            if (e.ColumnIndex < 0)
            {
                return;
            }

            
            // Columns beyond the design rows have no definition and are ignored. For example, with
            // 8 design rows a click on column 8 returns here.
            if (detailDesign.Rows.Count <= e.ColumnIndex)
            {
                return;
            }
            if (detailDesign.Rows.Count == 0)
            {
                return;
            }
            DataRow row = detailDesign.Rows[e.ColumnIndex];

            // A column whose design row has an empty lookuptable gets no popup.
            if (row["lookuptable"].ToString() == "")
            {
                return;
            }
            string tablename = (row["lookuptable"]).ToString();
            string copydef = (row["copydef"]).ToString();
            // A blank copydef defaults to a single quote followed by what iFieldToChar returns for
            // the clicked column index.
            if (copydef.Trim() == "")
            {
                copydef = "'" + iFieldToChar(e.ColumnIndex);
            }

            // The cache slot comes from the design row's id, not from the column index. Two
            // columns share a search form only if their design rows share an id.
            int i = (int)(row["id"]);  //返回列index

            if (dataGridView2.CurrentRow == null)
            {
                return;
            }
            // Created and opened only on the first click for this id. Later clicks reuse the form
            // with the settings it was first given.
            if (fmdetailarray[i] == null)
            {
                fmdetailarray[i] = new FmSearch();
                fmdetailarray[i].tablename = tablename;
                fmdetailarray[i].billtype = billtype;
                fmdetailarray[i].copydef = copydef;
                fmdetailarray[i].db = db;
                fmdetailarray[i].opentable();
                fmdetailarray[i].ismain = false;
            }
            dataGridView2.EndEdit();
            bindingSource2.EndEdit();
            if (dataGridView2.CurrentRow.DataBoundItem == null)
            {
                return;
            }
            DataRow torow = (dataGridView2.CurrentRow.DataBoundItem as System.Data.DataRowView).Row;

            fmdetailarray[i].todatarow = torow;
           
            // The cell rectangle is in grid client coordinates, and PointToScreen turns its corner
            // into a screen position for the popup. The popup is as wide as the grid, and its
            // keyword box matches the cell width.
            int px = dataGridView2.PointToScreen(dataGridView2.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Location).X;
            int py = dataGridView2.PointToScreen(dataGridView2.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Location).Y;
            fmdetailarray[i].left = px;
            fmdetailarray[i].top = py;
            fmdetailarray[i].formwidth = dataGridView2.Width;
            fmdetailarray[i].txtkeywordWidth = dataGridView2.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Width ;
            object cellValue = dataGridView2.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            String objStr = "";
            if(cellValue != null)
              objStr = cellValue.ToString();
            // The current cell text, or an empty string for a null value, is passed to the search
            // form as name.
            fmdetailarray[i].name = objStr;

            if (fmdetailarray[i].ShowDialog() == DialogResult.OK)
            {

                // Only when the form reports isnewdata does the returned name replace the cell
                // value. After OK a Right key press is sent so focus moves to the next cell.
                if (fmdetailarray[i].isnewdata == true)
                {
                    dataGridView2.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = fmdetailarray[i].name;

                }
                SendKeys.Send("{RIGHT}");
            }

        }

        #region define code
        private void btn1_Click(object sender, EventArgs e)
        {

        }

        private void dataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void richTextBox1_TextChanged(object sender, EventArgs e)
        {


        }
        /// <summary>
        /// Turns Enter (char 13) into Tab so focus moves on, except in multiline TextBoxes, which
        /// keep Enter for new lines. A sender that is not a TextBox is also sent Tab.
        /// </summary>
        private void txt2_KeyPress_1(object sender, KeyPressEventArgs e)
        {

            //textbox回车，代表，1行编辑结束，直接退出编辑
            if (e.KeyChar == 13)
            {
                if (sender is TextBox)
                    if ((sender as TextBox).Multiline)
                    {
                        return;
                    }
      
                System.Windows.Forms.SendKeys.Send("{tab}");
                return;
            }

        }

        


        /// <summary>
        /// Copies header row 0 into the group box controls. For example, a TextBox named txt5 shows
        /// column 6 of the row. A PictureBox instead uses the int in its Tag as the column index,
        /// without adding 1.
        /// </summary>
        private void dataToTextbox()
        {
            int num;
            // With no header row, every TextBox and ComboBox is blanked and every CheckBox keeps
            // its state.
            if (maintable.Rows.Count == 0)
            {
                foreach (Control c in groupBox1.Controls)
                {
                    if (c is TextBox)
                    {
                        (c as TextBox).Text = "";
                    }
                    else if (c is CheckBox)
                    {
                    }
                    else if (c is ComboBox)
                    {
                        (c as ComboBox).Text = "";
                    }
                }
                return;
            }
            num = 0;
            if (num < 0) return;
            if (num >= maintable.Rows.Count) return;
            foreach(Control c in groupBox1.Controls)
            {
                if (c is TextBox)
                {

                    // Every TextBox, CheckBox, ComboBox and DateTimePicker in the group box must
                    // carry a numeric suffix from index 3 on. Otherwise Convert.ToInt32 throws.
                    int n = Convert.ToInt32((c as TextBox).Name.Substring(3));

                    // Text is assigned only when it differs, so unchanged values raise no
                    // TextChanged event.
                    if ((c as TextBox).Text != maintable.Rows[num][n + 1].ToString())
                    {
                        (c as TextBox).Text = maintable.Rows[num][n + 1].ToString();
                    }

                }
                else if (c is CheckBox)
                {
                    int n = Convert.ToInt32((c as CheckBox).Name.Substring(3));

                    // Any non-empty value checks the box, which matches checkboxChanged writing
                    // either "true" or an empty string.
                    if (maintable.Rows[num][n + 1].ToString() != "")
                    {
                        (c as CheckBox).Checked = true;
                    }
                    else
                    {
                        (c as CheckBox).Checked = false;
                    }
                }
                else if (c is ComboBox)
                {
                    int n = Convert.ToInt32((c as ComboBox).Name.Substring(3));
                    
                    if ((c as ComboBox).Text != maintable.Rows[num][n + 1].ToString())
                    {
                        (c as ComboBox).SelectedIndex = -1;
                        (c as ComboBox).Text = maintable.Rows[num][n + 1].ToString();
                    }
                }
                else if (c is DateTimePicker)
                {

                    int n = Convert.ToInt32((c as DateTimePicker).Name.Substring(3));
                    if ((c as DateTimePicker).Text != maintable.Rows[num][n + 1].ToString())
                    {
                        (c as DateTimePicker).Text = maintable.Rows[num][n + 1].ToString();
                    }
                }
                else if (c is PictureBox)
                {
                    PictureBox pic = (PictureBox)c;
                    // A PictureBox with no Tag is skipped.
                    object obj = pic.Tag; if (obj == null) continue;
                    int n = (int)obj;
                    // A picture is cleared only when its column is empty. A non-empty value does
                    // not load an image here.
                    if (maintable.Rows[num][n].ToString() == "" && pic.Image != null)
                        pic.Image = null;
                }

            }
            // Resetting the flag after loading means the assignments above are not treated as user
            // edits by the next Leave handler.
            fieldchanged = false;
        }

        private void textboxToData()
        {

        }
        /// <summary>
        /// Writes at once instead of waiting for Leave: "true" or an empty string goes into column
        /// n+1 of row 0. With no header row nothing is written.
        /// </summary>
        private void checkboxChanged(object sender, EventArgs e)
        {
            if (maintable.Rows.Count == 0) return;
            

            String strname = (sender as CheckBox).Name.Substring(3);
            int a = 0;
            int n = Convert.ToInt32(strname);
               

            if ((sender as CheckBox).Checked)
                maintable.Rows[a][n + 1] = "true";
            else
                maintable.Rows[a][n + 1] = "";
        }

        /// <summary>
        /// Sets the shared dirty flag. Whichever Leave handler runs next consumes it and resets it.
        /// </summary>
        private void textBox2_TextChanged(object sender, EventArgs e)
        {
            fieldchanged = true;
        }

        /// <summary>
        /// Writes the text back only when fieldchanged is set, so tabbing through untouched boxes
        /// leaves the row as it is. Uses the same n+1 mapping as dataToTextbox.
        /// </summary>
        private void txt2_Leave(object sender, EventArgs e)
        {
            if (maintable.Rows.Count == 0) return;
            if (fieldchanged)
            {
                fieldchanged = false;
                String strnameid = (sender as TextBox).Name.Substring(3);
                int a = 0;
                int n =Convert.ToInt32(strnameid);
                   

                
                maintable.Rows[a][n + 1] = (sender as TextBox).Text;
            }
        }

        private void dateTimePicker_Leave(object sender, EventArgs e)
        {
            if (maintable.Rows.Count == 0) return;
            if (fieldchanged)
            {
                fieldchanged = false;

                String strnameid = (sender as DateTimePicker).Name.Substring(3);
                int a = 0;
                int n = Convert.ToInt32(strnameid);
               
                // The date is stored as text formatted with the picker's CustomFormat, so changing
                // that format changes the saved text. An empty format gives DateTime's general
                // format.
                String s = (sender as DateTimePicker).CustomFormat;
                maintable.Rows[a][n + 1] = (sender as DateTimePicker).Value.ToString(s);

            }
        }

        /// <summary>
        /// Stores the combo box text, whether typed or picked from the list, into column n+1 of row
        /// 0 when fieldchanged is set.
        /// </summary>
        private void combobox_Leave(object sender, EventArgs e)
        {
            if (maintable.Rows.Count == 0) return;
            if (fieldchanged)
            {
                fieldchanged = false;

                String strnameid = (sender as ComboBox).Name.Substring(3);
                int a = 0;
                int n = Convert.ToInt32(strnameid);
               
                maintable.Rows[a][n + 1] = (sender as ComboBox).Text;
            }
        }

        private void bindingSource1_CurrentItemChanged(object sender, EventArgs e)
        {
        }
        #endregion

        private void bindingNavigator_MouseClick(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Releases user code before editing the header fields, as the detail editor does, then
        /// reloads the page on OK and the user code in any case.
        /// </summary>
        private void toolsetup_Click(object sender, EventArgs e)
        {
            if (useusercode_main == true || useusercode_detail == true)
            {
                //关闭用户自定义编码
                useusercode_main = false;
                useusercode_detail = false;
                objObject_main = null;
                objObject_detail = null;
                AppDomain.Unload(objAppDomain);
            }

            Fmfielddefine fm = new Fmfielddefine();
            fm.title = "编辑表头";
            fm.tablename = "mainfield";
            fm.billtype = billtype;
            // The header field count comes from maintablefield here, not from the fixed 15 used by
            // the column-header double-click.
            fm.fieldcount = maintablefield;
            fm.showgroupBoxformula = true;
            fm.db = db;
            if (fm.ShowDialog() == DialogResult.OK)
            {
                fm.Close();
                OpenPage();
                loadusercode();
                return;
            }
            loadusercode();

            fm.Close();
        }

        private void bindingNavigator_Click(object sender, EventArgs e)
        {

        }

        private void bindingSource1_PositionChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// dataToTextbox reads row 0 whatever the navigator position is, so every move button
        /// refreshes the controls from that row.
        /// </summary>
        private void bindingNavigatorMoveFirstItem_Click(object sender, EventArgs e)
        {
            dataToTextbox();

        }

        private void bindingNavigatorMovePreviousItem_Click(object sender, EventArgs e)
        {
            dataToTextbox();
        }

        private void bindingNavigatorMoveNextItem_Click(object sender, EventArgs e)
        {
            dataToTextbox();
        }

        private void bindingNavigatorMoveLastItem_Click(object sender, EventArgs e)
        {
            dataToTextbox();
        }

        private void bindingNavigatorPositionItem_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Handles a header lookup button. An Fmclient is built once per Btntag index and cached in
        /// fmmainarry, and its target row is header row 0.
        /// </summary>
        private void findbutton_Click(object sender, EventArgs e)
        {
            if (maintable.Rows.Count == 0) return;
            // find button, 用tag里的值对应关系
            Object obj = (sender as Button).Tag;
            int i=(obj as Btntag).index;

            if (fmmainarry[i] == null)
            {
                /** init **/
                String tablename = (obj as Btntag).lookuptable;
                string copydef = (obj as Btntag).copydef;
                fmmainarry[i] = new Fmclient();
                fmmainarry[i].tablename = tablename;
                fmmainarry[i].billtype = billtype;
                fmmainarry[i].copydef = copydef;
                fmmainarry[i].db = db;
                fmmainarry[i].maintablefield = maintablefield;
                fmmainarry[i].opentable();
                // A table name that contains a space is used as the title as it stands. Only a
                // name without spaces is looked up in [system define].
                if (tablename.IndexOf(' ') < 0)
                {
                    string sql = "select value from [system define] where [system define].[table]='" + tablename + "'";
                    fmmainarry[i].title = db.queryFieldValue(sql);
                }
                else
                {
                    fmmainarry[i].title = tablename;
                }
                fmmainarry[i].ismain = true;
            }
            DataRow row = maintable.Rows[0];
            fmmainarry[i].todatarow = row;


         
            // On OK the controls are refreshed from row 0, so they show the row's current values
            // after the dialog.
            if (fmmainarry[i].ShowDialog() == DialogResult.OK)
            {

                dataToTextbox(); 
            }

        }

        private void btnlookupclient_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Unloads the user-code domain if either flag is still set. Unless restart is set, it also
        /// closes formmain when this form's billtype equals the billtype setting in the
        /// executable's configuration.
        /// </summary>
        private void Fmdanju_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (useusercode_main == true || useusercode_detail == true)
            {
                objObject_main = null;
                objObject_detail = null;
                AppDomain.Unload(objAppDomain);
            }
            if (restart==false)
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                if (config.AppSettings.Settings["billtype"].Value == billtype)
                {
                    formmain.Close();
                }
            }


        }


        private void btneditheader_Click(object sender, EventArgs e)
        {
            
        }

        private void btneditdetail_Click(object sender, EventArgs e)
        {
            
        }

        private void toolbtnimport_Click(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Reuses the detail field editor. The null arguments are never read there.
        /// </summary>
        private void tooldetaildefine_Click(object sender, EventArgs e)
        {
            dataGridView2_ColumnHeaderMouseDoubleClick(null, null);

        }

        /// <summary>
        /// Opens the print-template editor Form1 with the template path, the first header grid row
        /// and a list of fields. The page is reloaded only if Form1 reports saved.
        /// </summary>
        private void tooleditmaster_Click(object sender, EventArgs e)
        {

            // The template path is per billtype, the one openmodel reads and Fmselectbill creates: for
            // billtype "A" it is <startup path>\modal\A分.idt.
            string editmodel = Application.StartupPath + "\\modal\\" + billtype + "分.idt";

            Form1 form1 = new Form1();
            form1.defaultpath = defaultpath;
            form1.defaultprinter = defaultprinter;
            form1.editmodel = editmodel;
            form1.db = db;
            form1.billtype = billtype;
            if (dataGridView.RowCount > 0)
                form1.firstrow = dataGridView.Rows[0];

            // Only header fields ([table]=0) with a non-empty keyworld are listed, each as
            // field-keyworld. For example, field 3 with keyworld 名称 gives "3-名称".
            string sql = "select * from [printsetupField9] where billtype='" + billtype + "' and [table]=0 and [keyworld]<>''";
            DataTable fillfielddesign = db.queryTable(sql, new object[0]);
            if (fillfielddesign != null)
            {
                for (int i = fillfielddesign.Rows.Count, k = 0; k < i; k++)
                {
                    DataRow tablerow = fillfielddesign.Rows[k];
                    string keyworld = tablerow["keyworld"].ToString();

                    if (keyworld != "")
                    {
                        string strcb = tablerow["field"].ToString() + "-" + keyworld;
                        form1.listfield.Items.Add(strcb);
                        continue;
                    }
                }
               
            }
            // useGuide is cleared before the first prompt, so the page size and background
            // questions are asked only once. Cancelling the page size dialog passes an empty width
            // and height.
            if (useGuide)
            {
                useGuide = false;
                FmSelectPageSize fm = new FmSelectPageSize();
                if (fm.ShowDialog() == DialogResult.OK)
                {
                    string w = fm.nudWitdh.Value.ToString() ?? "";
                    string h = fm.nudHeight.Value.ToString() ?? "";
                    form1.pageWith = w;
                    form1.pageHeight = h;
                }
                else
                {
                    form1.pageWith = "";
                    form1.pageHeight = "";
                }

                if (System.Windows.Forms.MessageBox.Show("是否使用底图？", "使用底图", MessageBoxButtons.YesNo,
                        MessageBoxIcon.None, MessageBoxDefaultButton.Button2,
                        MessageBoxOptions.ServiceNotification) == DialogResult.Yes)
                {
                    form1.selectBackground = true;
                }
                else
                {
                    form1.selectBackground = false;
                }
            }

            form1.ShowDialog();
            bool saved = form1.saved;

            form1.Close();
            if (saved)
                OpenPage();

        }

        private void tooleditdetail_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Opens FieldSetup for the searchfield table, naming the TextBox or ComboBox that was
        /// double-clicked. comboBox2 is filled with columns 1 and 2 of each maindesign row, joined
        /// by a hyphen, and the page reloads on OK. toolreload_Click passes null MouseEventArgs,
        /// which is never read.
        /// </summary>
        private void inputBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            FieldSetup fieldSetup = new FieldSetup();

            fieldSetup.tablename = "searchfield";
            fieldSetup.billtype = billtype;

            fieldSetup.maintablefield = maintablefield;
            fieldSetup.db = db;
            fieldSetup.opentable();


            if (sender is TextBox)
            {
                string boxname = (sender as TextBox).Name;
                fieldSetup.boxname = boxname;
            }
            else if (sender is ComboBox)
            {
                string obj1 = (sender as ComboBox).Name;
                fieldSetup.boxname = obj1;
            }


            fieldSetup.comboBox2.Items.Clear();
            for (int i = 0; i < maindesign.Rows.Count; i++)
            {
                string k = maindesign.Rows[i][1].ToString() + "-" + maindesign.Rows[i][2].ToString();
                fieldSetup.comboBox2.Items.Add(k);
            }
            fieldSetup.dataGridView.ClearSelection();
            if (fieldSetup.ShowDialog() == DialogResult.OK)
            {
                OpenPage();

            }
            fieldSetup.Close();
        }        
        /// <summary>
        /// Looks for the first focused ComboBox or TextBox in groupBox1 and opens its field setup.
        /// If none has focus, it shows a message instead.
        /// </summary>
        private void toolreload_Click(object sender, EventArgs e)
        {

            bool componentfocus = false;
            foreach (Control c in groupBox1.Controls)
            {
                if (c is ComboBox && (c as ComboBox).Focused == true)
                {
                    componentfocus = true;
                    this.inputBox_MouseDoubleClick(c, null);
                    break;
                }
                else if (c is TextBox && (c as TextBox).Focused == true)
                {
                    componentfocus = true;
                    this.inputBox_MouseDoubleClick(c, null);
                    break;
                }


            }
            if (componentfocus == false)
            {
                MessageBox.Show("没有选中需要配置的输入框");
                return;
            }


        }



        private void toolclose_Click(object sender, EventArgs e)
        {
        }
    }
}
