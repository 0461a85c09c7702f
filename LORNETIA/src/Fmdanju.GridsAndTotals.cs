/*
 * Sets up the detail grid from bill-definition rows and recalculates formula fields whenever a
 * cell of the main or detail DataTable changes, optionally sending the row through a remote
 * IRemoteInterface hook first. Column names of the form 栏位N are converted to and from
 * spreadsheet-style letters (1 → A, 27 → AA), so formulas written in letters read and write the
 * right columns. A detail change feeds calculatesum, which writes column totals into the first
 * header row, and both handlers end by calling dataToTextbox. Saving writes the header first,
 * reloads it to get the generated key when the key reads "0", stamps that key on the non-deleted
 * detail rows, then saves and reloads the details. setprint builds a PrintDocument whose PrintPage
 * handler updates counters, draws the layout and counts pages down.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections;
    
namespace LORNETIA
{
	   public partial class Fmdanju:Form 
	   {
    /// <summary>
    /// Doubles single quotes so the value can sit inside a quoted SQL literal, e.g. a'b becomes
    /// a''b; null becomes an empty string.
    /// </summary>
    private static string quotesql(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }
    /// <summary>
    /// Applies detail definition row i to column i of dataGridView2, so the definition order (by
    /// id) must match the grid's column order.
    /// </summary>
    public void setdetaildatagrid()
    {
        // The detail fields are the rows the field editor (Fmfielddefine, "detailfields") writes.
        string sql = "select A as 栏位代号, B as 栏位名称, d_type as 资料型态, [default] as 初始值, 0 as 栏位排序, C as 栏位宽度, 只读 as 只读否, A as 栏位, [rule] as 备用2, id as ID, [rule] as lookuptable, 在正常输入框直接输入时的拷贝下拉菜单 as copydef from z_w_billdefine where billtype=@billtype and tablename='detailfields' order by id";
	    detailDesign=db.queryTable(sql, "@billtype", billtype);
	    if(detailDesign != null)
        {
            int rows = detailDesign.Rows.Count;
            // Rows beyond the grid's column count are ignored, which keeps Columns[i] in range;
            // detaildefault then has one entry per applied column.
            if(rows>dataGridView2.ColumnCount)
            {
                rows=dataGridView2.ColumnCount;
            }
            detaildefault=new string[rows];
            int calc=0;
            for(int i=0;i<rows;i++)
            {
                DataRow newrow = detailDesign.Rows[i];
                string fieldname =newrow["栏位"].ToString();
                string fieldtitle=newrow["栏位名称"].ToString();
                newrow["栏位排序"].ToString();
                detaildefault[i] = newrow["初始值"].ToString();
                // A column is shown only when its title is non-empty and differs from its field
                // name; otherwise it is hidden but still gets its read-only flag.
                if(fieldname!=fieldtitle&&fieldtitle!="")
                {
                    dataGridView2.Columns[i].HeaderText=fieldtitle;
                    // A nonzero width from getdetailWidth wins; zero falls back to the defined
                    // 栏位宽度, and either is passed through changeCoords before use.
                    int width=getdetailWidth(i);
                    if(width==0)
                    {
                       // The unboxing cast needs 栏位宽度 to hold an int value.
                       width= (int)(newrow["栏位宽度"]);
                    }
                    else
                    {
                            
                    }
                    dataGridView2.Columns[i].Width = changeCoords(width);
					dataGridView2.Columns[i].Visible = true;
                }
				else
                {
                    dataGridView2.Columns[i].Visible = false;
                }
                // 只读否 must hold a boolean for this cast to succeed.
                bool isreadonly=(bool)(newrow["只读否"]);
                dataGridView2.Columns[i].ReadOnly=isreadonly;
                // Rows with a non-empty rule get consecutive numbers in the in-memory ID column,
                // starting at 0; rules on rows 2 and 5 give IDs 0 and 1 and calc ends at 2.
                if(newrow["备用2"].ToString()!="")
                {
                    newrow["ID"]=calc;
                    calc++;
                }


            }
            if(calc>0)
            {
                // One FmSearch slot is made per numbered row, all starting null; with no rules the
                // array is not recreated.
                fmdetailarray=new FmSearch[calc];
                for(int i=0;i<calc;i++)
                {
                    fmdetailarray[i]=null;
                }
            }
        }
    }

    public void setbinding(DataRow dr)
    {

    }
    public string columnnameToLetter(string columnname)//将数字变为字母
    {
        // Only names of the form 栏位 followed by a number, as columnnameconvert makes them, are
        // converted; any other name is returned unchanged.
        if (!columnname.StartsWith("栏位"))
            return columnname;
        // The two-character prefix is dropped and the rest must parse as an integer, or
        // Convert.ToInt32 throws FormatException.
        string nub = columnname.Substring(2);
        string le="";
        int nubi=Convert.ToInt32(nub);
        // "栏位27" becomes "AA". For an exact multiple of 26, one is borrowed so that 52 becomes "AZ"
        // instead of "B@".
        if(nubi <= 26)
        {
            // Adding 64 maps 1 to 'A' and 26 to 'Z'.
            le= Convert.ToString(Convert.ToChar(nubi + 64));
        }
        else
        {
            int t=nubi;
            // 28 gives x1 = 1 and x2 = 2, so "AB"; with two letters the largest name is 702, which
            // gives "ZZ".
            int x1=t/26;
            int x2=t%26;
            if(x2 == 0)
            {
                x1--;
                x2=26;
            }
            le=Convert.ToChar(x1+64).ToString() + Convert.ToChar(x2+64).ToString();
        }
        return le;
    }
    /// <summary>
    /// Takes a zero-based index and applies the same letter scheme to index + 1: 0 gives "A", 26
    /// gives "AA", 51 gives "AZ".
    /// </summary>
    public string iFieldToChar(int ifd)//将1：A变为字母
    {
        int nubi = ifd + 1;
        string le="";
        if(nubi <= 26)
        {
            le= Convert.ToString(Convert.ToChar(nubi + 64));
        }
        else
        {
            int t=nubi;
            int x1 = t / 26;
            int x2 = t % 26;
            if(x2 == 0)
            {
                x1--;
                x2 = 26;
            }
            le = Convert.ToChar(x1+64).ToString() + Convert.ToChar(x2+64).ToString();
        }
        return le;
    }
    /// <summary>
    /// Handles maintable.ColumnChanged: marks the bill modified, lets the optional hook rewrite the
    /// row, then reruns every header formula if the changed column feeds one.
    /// </summary>
    protected void OnColumnChanged_main(object sender, DataColumnChangeEventArgs args)
    {
		Modified=true;
        string cc=args.Column.ToString();
        bool ImporOk=false;
        bool usercode=false;
        if(useusercode_main)
        {
            // The hook gets one string array: element 0 is the changed column's name and elements
            // 1 to 26 are the row's columns 1 to 26; column 0 is not sent.
            RemoteAccess.IRemoteInterface r=(RemoteAccess.IRemoteInterface)objObject_main;
            object[] objArgs=new object[1];
            int len=26;
            string[] ss=new string[len+1];
            ss[0]=cc;
            DataRow dr=args.Row;
            for(int i=0;i<len;i++)
            {
                ss[i+1]=dr[i+1].ToString();
            }
            objArgs[0] = ss;            
            object result = null;
            result = r.Invoke("Form2_OnColumnChanged_main", objArgs);
            // A non-null result is read as the same layout, and its elements 1 to 26 overwrite the
            // row's columns 1 to 26.
            if(result != null)
            {
                usercode=true;
                string[] okargs=(string[])result;
                // Detaching stops each write-back from re-entering this handler; it is attached
                // again right after the loop.
                maintable.ColumnChanged -= OnColumnChanged_main;
                for(int i=0;i<len;i++)
                {
                    dr[i+1]=okargs[i+1];
                }
                maintable.ColumnChanged += OnColumnChanged_main;
                ImporOk=true;

            }
        }


        string dc=columnnameToLetter(cc);
        // Calculated header fields are stored as a delimited list like ",B,AB,". Wrapping the
        // letter in the same delimiters keeps B from matching inside AB.
        string cal=","+dc+",";

        // Nothing is recalculated unless the changed column's letter is listed in headercalfield
        // or the hook returned a result.
        if(headercalfield.Contains(cal)==false&&usercode==false)
        {
            if(ImporOk)
            {
                dataToTextbox();
            }
            return;
        }
        // Detached while formulas write their targets, so those writes don't start nested
        // recalculations.
        maintable.ColumnChanged -= OnColumnChanged_main;

        // Each entry has the form target=expression, e.g. "C=A*B"; empty entries and entries
        // without exactly one '=' are skipped. Entries run in array order, so a later formula sees
        // earlier results.
        for(int sj=0;sj<headerformula.Length;sj++)
        {
            string formula;
            formula=headerformula[sj];
            if(formula!="")
            {
                string[] f=formula.Split('=');
                if(f.Length==2)
                {
                    string f1=f[0];
                    string f2=f[1];
                    // Lowercase characters fall outside the column-letter range, so the
                    // replacement "a" is copied through as literal text.
                    f2=f2.Replace("ADDNEW","a");
                    string getstr="";
                    for(int i=0;i<f2.Length;i++)
                    {
                        char m=f2[i];
                        // Characters 'A' through '[' count as column letters. A letter followed by
                        // another letter is read as one two-letter name, so "AB+C" reads 栏位28 and
                        // 栏位3, not A and B.
                        if('A'<=m&&m<='[')
                        {
                            char n='\0';
                            if(i+1 <f2.Length)
                            {
                                n=f2[i+1];
                                if('A'<= n&&n<='[')
                                    i++;
                                else
                                    n='\0';
                            }
                            string key=m.ToString();
                            if(n!='\0')
                                key+=n.ToString();
                            key=columnnameconvert(key);
                            string value= args.Row[key].ToString();
                            // An empty cell counts as 0. A negative value is wrapped, so "A-B"
                            // with B = -5 becomes "3-(0-5)" instead of "3--5". A non-numeric cell
                            // is reset to "0" and used as 0.
                            if(value=="")
                            {
                                value="0";
                            }
                            else
                            {
                                try
                                {
                                    if(Convert.ToDouble(value)<0)
                                    {
                                        value="(0"+value+")";
                                    }
                                }
                                catch
                                {
                                    args.Row[key]="0";
                                    value="0";
                                }
                            }
                            getstr+=value;
                        }
                        else
                        {
                            getstr+=m.ToString();
                        }
                    }
                    // CalFormula.calculatefun evaluates the built text; the result is rounded to
                    // digits decimal places and stored as a string in the target column named by
                    // the letters left of '='.
                    double tf=CalFormula.calculatefun(getstr);
                    tf=Math.Round(tf,digits);
                    args.Row[columnnameconvert(f1)]=tf.ToString();
                }
            }
        }
        // Re-attached only after all formulas, then the grid and the text boxes are refreshed with
        // the computed values.
        maintable.ColumnChanged += OnColumnChanged_main;
        dataGridView.Refresh();
		dataToTextbox();

    }
	private void ComboBoxSelectedIndexChanged(object sender, EventArgs e)
	{
         // Any combo box selection change marks the form as having a changed field.
         fieldchanged=true;
	}
	
	/// <summary>
	/// Inverse of columnnameToLetter: "C" gives 栏位3 and "AB" gives 1*26+2 = 28, so 栏位28. Names of
	/// any other length return an empty string.
	/// </summary>
	public string columnnameconvert(string sourcename)//将AA转为字段
    {
        string res="";
        if(sourcename.Length==1)
        {
            int t=sourcename[0]-65+1;
            res="栏位"+t.ToString();
        }
        else if(sourcename.Length==2)
        {
            char t1=sourcename[0];
            char t2=sourcename[1];
            int tt1=t1-65+1;
            int tt2=t2-65+1;
            int t3=tt1*26+tt2;
            res="栏位"+t3.ToString();
        }
        return res;
    }
    /// <summary>
    /// Handles detailtable.ColumnChanged: optional hook, a numeric check for "NO"-typed columns,
    /// then detail formulas, header totals and text box refresh, in that order.
    /// </summary>
    protected void OnColumnChanged_detail(object sender, DataColumnChangeEventArgs args)
    {
        string cc=args.Column.ToString();
        Modified=true;
        if(useusercode_detail)
        {
            RemoteAccess.IRemoteInterface r=(RemoteAccess.IRemoteInterface)objObject_detail;
            object[] objArgs=new object[1];
			// Unlike the header hook, this one exchanges 15 values and addresses columns by the
			// letter names A to O instead of by index.
			int len=15;
            string[] ss=new string[len+1];
            ss[0]=cc;
			DataRow dr=args.Row;
            for(int i=0;i<len;i++)
            {
				// 65 + i gives 'A' for i = 0 and 'O' for i = 14.
				char cha = Convert.ToChar(65+i);
				string fieldstring = cha.ToString();
		
                ss[i+1]=dr[fieldstring].ToString();
            }
            objArgs[0] = ss;            
            object result = null;
            result = r.Invoke("Form2_OnColumnChanged_main", objArgs);
            if(result != null)
            {
                string[] okargs=(string[])result;
                // Detached so the copied-back values don't re-enter this handler.
                detailtable.ColumnChanged -= OnColumnChanged_detail;
                for(int i=0;i<len;i++)
				{
				char cha = Convert.ToChar(65+i);
				string fieldstring = cha.ToString();
                    dr[fieldstring]=okargs[i+1];
				}
                detailtable.ColumnChanged += OnColumnChanged_detail;
            }
        }
        // The column name is turned into an index into detailDesign; indexes outside its rows skip
        // the type check.
        int ifd=CharFieldToIndex(cc);
        if(ifd<detailDesign.Rows.Count&&ifd>=0)
        {
            string dt=detailDesign.Rows[ifd]["资料型态"].ToString().ToUpper();
            // For a column typed "NO" in any letter case, text that isnumeric rejects shows a
            // message, resets the cell to "0" with the handler detached, and returns before any
            // formula runs.
            if(dt=="NO")
            {
                string asas=args.Row[cc].ToString();
                if(asas!=""&&isnumeric(asas)==false)
                {
                    MessageBox.Show("请输入数字型数据！");
                    detailtable.ColumnChanged -= OnColumnChanged_detail;
                    args.Row[cc]="0";
                    detailtable.ColumnChanged += OnColumnChanged_detail;
                    return ;
                }
            }
        }
        // Recalculation runs only when the changed column is listed in detailcalfield or in
        // sumrelation_left.
        if((detailcalfield.Contains(cc) == false) && (sumrelation_left.Contains(cc) == false))
            return;
        detailtable.ColumnChanged -= OnColumnChanged_detail;

        // Detail formulas use single-letter columns only: each letter is read alone, so "C=A*B"
        // reads A and B from the same row.
        for(int sj=0;sj<detailformula.Length;sj++)
        {
            string formula;
            formula=detailformula[sj];
            if(formula!="")
            {
                string[] f=formula.Split('=');
                if(f.Length==2)
                {
                    string f1=f[0];
                    string f2=f[1];
                    f2=f2.Replace("ADDNEW","a");
                    string getstr="";
                    for(int i=0;i<f2.Length;i++)
                    {
                        char m=f2[i];
                        if('A'<=m&&m<='[')
                        {
                            string key=m.ToString();
                            string value= args.Row[key].ToString();
                            // An empty cell takes the column's default from detaildefault, indexed
                            // by letter ('C' gives index 2), so setdetaildatagrid must have run
                            // first; an empty default counts as 0.
                            if(value=="")
                            {
                                int idf=m-65;
                                string ss= detaildefault[idf];
                                if(ss=="")
                                {
                                    value="0";
                                }
                                else
                                {
                                    value=ss;
                                }
                            }
                            else
                            {
                                try
                                {
                                    if(Convert.ToDouble(value)<0)
                                    {
                                        value="(0"+value+")";
                                    }
                                }
                                catch
                                {
                                    args.Row[key]="0";
                                    value="0";
                                }
                            }
                            getstr+=value;
                        }
                        else
                        {
                            getstr+=m.ToString();
                        }
                    }
                    double tf=CalFormula.calculatefun(getstr);
                    tf=Math.Round(tf,digits);
                    // A zero result is not written, so the target keeps its previous value
                    // whenever the formula evaluates to 0.
                    if(tf!=0)
                    {
                        args.Row[f1]=tf.ToString();
                    }
                }
            }
        }
        detailtable.ColumnChanged += OnColumnChanged_detail;
        dataGridView2.Refresh();
        // Totals are recomputed after the detail formulas, so they include this row's new values.
        calculatesum();
        dataToTextbox();
    }
    /// <summary>
    /// Accepts only strings made of digits and '.', so "12.5" passes while "-3" and "1e5" fail;
    /// null and empty fail.
    /// </summary>
    private bool isnumeric(string str)
    {
        if(str == null || str == "")
            return false;
        int i;
        bool res=true;
        for(i=0;i<str.Length;i++)
        {
            if (!char.IsDigit(str[i])&&str[i]!='.')
            {
                res=false;
                break;
            }
        }
        return res;
    }
    /// <summary>
    /// Each sumrelation entry reads "source&gt;target". For "E&gt;F", column E of every non-deleted
    /// detail row is summed into header column 栏位6 of row 0. An empty source adds 1 per row, which
    /// gives a row count.
    /// </summary>
    private void calculatesum()
    {
        if(sumrelation==null)
            return;
        decimal[] sums=new decimal[sumrelation.Length];
        // Commits a pending grid edit so the cell being edited is included in the sums.
        bindingSource2.EndEdit();
        for (int i = 0; i < detailtable.Rows.Count; i++)
        {
            if (detailtable.Rows[i].RowState != DataRowState.Deleted)
            {
                for(int j=0;j<sumrelation.Length;j++)
                {
                    string ri=sumrelation[j];
                    if(ri != "")
                    {
                        string[] ri1=ri.Split('>');
                        if(ri1.Length==2)
                        {
                            string datafield="";
                            string detailn=ri1[0];
                            if(detailn.Trim()=="")
                            {
                                datafield="1";
                            }
                            else
                            {
                                datafield=detailtable.Rows[i][detailn].ToString();
                            }
                            // Empty cells are skipped. A value decimal.Parse rejects shows a
                            // message and returns before any total is written.
                            if(datafield!="")
                                try
                                {
                                    decimal ss=decimal.Parse(datafield);
                                    sums[j]+=ss;
                                }
                            catch
                            {
                                MessageBox.Show("数据不完整不能进行汇总！");
                                return;
                            }
                        }
                    }
                }
            }
        }
        // Totals always go to the first header row; with OnColumnChanged_main attached, each write
        // can start header formulas.
        int maintabregrow=0;
        for(int i=0;i<sumrelation.Length;i++)
        {
            string mtr = sumrelation[i];
            if(mtr != "")
            {
                string[] mtr1=mtr.Split('>');
                if(mtr1.Length==2)
                {
                    string datafield=mtr1[1];

                    maintable.Rows[maintabregrow][columnnameconvert(datafield)]=sums[i];
                }
            }
        }
    }
    /// <summary>
    /// Sums at most cperline non-deleted detail rows, starting at currentno + 1, for entries
    /// written as "source&lt;target", and writes the double totals into header row 0. Deleted rows
    /// don't count toward cperline.
    /// </summary>
    private void calculatesum_page()
    {
        double[] sums=new double[sumrelation.Length];
        int jj=currentno+1;
        int linecnt=0;
        for (int k = jj; k < detailtable.Rows.Count; k++)
        {
            if (detailtable.Rows[k].RowState != DataRowState.Deleted)
            {
                for(int j=0;j<sumrelation.Length;j++)
                {
                    string ri=sumrelation[j];
                    if(ri != "")
                    {
                        string[] ri1=ri.Split('<');
                        if(ri1.Length==2)
                        {
                            string detailn=ri1[0];
                            string datafield=detailtable.Rows[k][detailn].ToString();

                            if(datafield!="")
                                
                                try
                                {
                                    double ss=Convert.ToDouble(datafield);
                                    sums[j]+=ss;
                                }
                            catch
                            {
                                // A value that doesn't convert shows a message and returns before
                                // any total is written.
                                MessageBox.Show("数据不完整不能进行汇总！");
                                return;
                            }
                        }
                    }
                }
                linecnt++;
                if(linecnt >=cperline)
                {
                    break;
                }
            }
        }
        int maintabregrow=0;
        for(int i=0;i<sumrelation.Length;i++)
        {
            string mtr = sumrelation[i];
            if(mtr != "")
            {
                string[] mtr1=mtr.Split('<');
                if(mtr1.Length==2)
                {
                    string datafield=mtr1[1];
                    double datavalue=sums[i];
                    maintable.Rows[maintabregrow][columnnameconvert(datafield)]=datavalue;
                }
            }
        }


    }

    private void reopen()
    {
        // Clear removes rows without marking them deleted, so the next update sends no deletes for
        // them.
        maintable.Rows.Clear();
        // The bill just saved is the newest of its type.
        DataTable dt=db.queryTable("select max(数据编码) from 单据主表 where 单据类型=@billtype", "@billtype", billtype);
        // The row comes with its key and unchanged, so maintable's own adapter still saves it.
        maintable.Merge(db.queryTable("select * from 单据主表 where 数据编码=@id", "@id", Convert.ToInt64(dt.Rows[0][0])));
    }
    /// <summary>
    /// Replaces detailtable's rows with the details linked to rel_id, which is quoted before it
    /// goes into the SQL text.
    /// </summary>
    private void reopendetail(string rel_id)
    {
        detailtable.Rows.Clear();
        string sql="select * from 单据附表 where 联系用ID='"+quotesql(rel_id)+"';";

        db.FillTable(detailtable, sql, "");
    }


    private void groupBox1_Enter(object sender, EventArgs e)
    {

    }
    private void toolsave_Click(object sender, EventArgs e)
    {

    }

    private void bindingNavigator_RefreshItems(object sender, EventArgs e)
    {

    }

    private void saveButton_Click(object sender, EventArgs e)
    {
        // Moving focus to a label lets any control still being edited finish before the checks.
        lbltips1.Focus();
            // Saving stops silently when nothing changed, when there is no header row, or when
            // checkdata rejects the data.
            if(Modified==false)
            {
                return;
            }
            if(maintable.Rows.Count <1)
            {
                return;
            }
			if(checkdata()==false)
			{
			return;
			}

            // EndEdit pushes pending cell edits from both grids into their tables before the
            // update.
            dataGridView.EndEdit();
            dataGridView2.EndEdit();
            bindingSource2.EndEdit();
            int cid=0;
            // Read before the update so the same value can be copied into every detail row.
            string indexid = maintable.Rows[cid]["栏位474"].ToString();
            // A new bill takes the numbers its defaults showed, so the counters move on.
            if(maintable.Rows[cid].RowState==DataRowState.Added&&headerdefault!=null)
            {
                foreach(string d in headerdefault)
                {
                    // Each default that contains BILLINDEX calls AddBillIndex once; one with
                    // BILLNO but not BILLINDEX calls AddBillNo.
                    if(d.Contains("BILLINDEX")) AddBillIndex();
                    else if(d.Contains("BILLNO")) AddBillNo();
                }
            }
            db.UpdateData(maintable);
            string newrelkey = maintable.Rows[cid]["数据编码"].ToString();
            // A 数据编码 of "0" after the update marks a new header. The table is reloaded to get the
            // generated key before the details are linked.
            if(newrelkey == "0")
            {
                // The header column named by copyscolumn is read before reopen clears the rows; an
                // empty name or empty value gives "1", which is then written to 栏位155 of the
                // reloaded row.
                string copystr=graphicsListm.copyscolumn;
                string vi="1";
                if(copystr != "")
                {
                    string rt=columnnameconvert(copystr);
                    vi = maintable.Rows[cid][rt].ToString();
                    if(vi==""){vi="1";}
                }
                reopen();
                newrelkey = maintable.Rows[0]["数据编码"].ToString();
                // billtype is quoted into the text while the key is bound as @id.
                string sql1="update 单据主表 set 栏位155 ='"+quotesql(vi)+"'" +" where 单据类型='"+quotesql(billtype)+"' and 数据编码=@id;";
                db.Execute(sql1, "@id", Convert.ToInt64(newrelkey));
            }

			// Details are saved only once the header has a real key.
			if(newrelkey!=""&&newrelkey!="0")
			{
                // Detached so stamping the link fields doesn't run type checks, formulas or
                // totals.
                detailtable.ColumnChanged-=OnColumnChanged_detail;
                for(int i=0;i<detailtable.Rows.Count;i++)
				{
					// Deleted rows are skipped because their fields can't be written, but
					// UpdateData still sends them as deletes.
					if(detailtable.Rows[i].RowState != DataRowState.Deleted)
					{
						detailtable.Rows[i]["联系用ID"]=newrelkey;
						detailtable.Rows[i]["进出境"]=detail_in_out;
						detailtable.Rows[i]["单据类型"]=billtype;
                        detailtable.Rows[i]["栏位474"]=indexid;
					}
				}
				detailtable.ColumnChanged+=OnColumnChanged_detail;
				db.UpdateData(detailtable);
                // Reloading gives detailtable the stored state of the saved rows.
                reopendetail(newrelkey);
			}
            Modified=false;
			toolprior.Enabled=true;
            updateClient();
                
    }
    /// <summary>
    /// Returns the 栏位 of the first detail definition whose 栏位排序 equals 103, treating an empty sort
    /// value as 0; with no match it returns an empty string.
    /// </summary>
    private string get103Field()
    {
        string cap103="";
        if(detailDesign != null)
        {
            int max=detailDesign.Rows.Count;
            for(int i=0;i<max;i++)
            {
                string oreder_no = detailDesign.Rows[i]["栏位排序"].ToString();
                if(oreder_no=="")
                    oreder_no="0";
                if(Convert.ToInt32(oreder_no)==103)
                {
                    cap103=detailDesign.Rows[i]["栏位"].ToString();
                    break;
                }
            }
        }
        return cap103;
    }

    private void refreshbtn_Click(object sender, EventArgs e)
    {

    }

	private void bindingNavigatorAddNewItem_Click(object sender, EventArgs e)
	{
		
	}
    private void bindingNavigatorAddNewItem_Click_1(object sender, EventArgs e)
    {

    }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }







        private bool setprint()
        {

            pd = new PrintDocument();
            pd.PrinterSettings.PrinterName = defaultprinter;

            // PWdith and PHeight are inches; times 100 gives hundredths of an inch, the unit
            // PaperSize uses.
            int w1 = System.Convert.ToInt32(graphicsListm.PWdith * 100);
            int h1 = System.Convert.ToInt32(graphicsListm.PHeight * 100);

            sw = w1;
            sh = h1;
            db_sh = graphicsListm.PHeight * 100;
			dsh_inch=graphicsListm.PHeight;
            // When labels repeat, sw and sh become the pitch of one cell (label plus gap, with the
            // gaps converted from millimetres to inches), and the paper size comes from Bigwidth
            // and Bigheight in millimetres. For example, 210 mm gives 210 / 25.4 * 100 ≈ 827.
            if (graphicsListm.Repeatx > 1 || graphicsListm.Repeaty > 1)
            {
                isrepeat = true;

                double hor1 = graphicsListm.Horspace/25.4;
                double ver1 = graphicsListm.Verspace/25.4;

                sw = System.Convert.ToInt32((graphicsListm.PWdith + hor1) * 100);
                sh = System.Convert.ToInt32((graphicsListm.PHeight + ver1) * 100);
                db_sh = (graphicsListm.PHeight + ver1) * 100;
				dsh_inch=(graphicsListm.PHeight + ver1);
                repeatx = graphicsListm.Repeatx;
                repeaty = graphicsListm.Repeaty;
                double bigwidth1 = graphicsListm.Bigwidth;
                double bigheight1 = graphicsListm.Bigheight;
                w1 = System.Convert.ToInt32((bigwidth1) / 25.4 * 100);
                h1 = System.Convert.ToInt32((bigheight1) / 25.4 * 100);

            }
            else
            {
                isrepeat = false;
            }
            angle = graphicsListm.rotateangle;
            // For 0 or 180 degrees an installed paper of the same size is used when one exists;
            // for 90 or 270 a custom size is made with width and height swapped.
            if(angle==0||angle==180)
            {
                pd.DefaultPageSettings.PaperSize = getStandardPaper(w1, h1, pd);
            }
            else
            {
                pd.DefaultPageSettings.PaperSize = new PaperSize("自定义", h1, w1);//自定义纸张
            }
			// The landscape flag follows Fangxiang on its own, separately from rotateangle.
			if(graphicsListm.Fangxiang=="横向")
            {
				pd.DefaultPageSettings.Landscape = true;
			}
            else
            {
				pd.DefaultPageSettings.Landscape = false;
			}
            // The page handler is attached to this new PrintDocument; the method returns true in
            // every case.
            pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(pd_PrintPage);
			return true;

        }
        /// <summary>
        /// Matches an installed paper only on exact width and height in hundredths of an inch, e.g.
        /// 827 by 1169; otherwise it makes a custom size with those values.
        /// </summary>
        public PaperSize getStandardPaper(int width, int height, PrintDocument printDoc)
        {
            PaperSize selPaperSize = null;
            foreach (PaperSize paperSize in printDoc.PrinterSettings.PaperSizes)
            {
                if (paperSize.Width == width && paperSize.Height == height)
                {
                    selPaperSize = paperSize;
                    break;
                }
            }
            if (selPaperSize == null)
            {
                selPaperSize = new PaperSize("自定义", width, height);
            }
            return selPaperSize;
        }
		public void pd_PrintPage(object sender, PrintPageEventArgs ev)
        {
			// Before drawing, each text, Code 128, GS1-128 or QR object whose counter is enabled
			// gets the current page number, so each printed page shows its own count.
			ArrayList ls=graphicsListm.List;
			for(int i=0;i<ls.Count;i++)
			{			
				DrawObject o=(DrawObject)ls[i];
				if(o.类别=="文本")
				{
					DrawText temp=(DrawText)o;
					if(temp.计数器.是否计数器)
					{
						temp.计数器.Curpage=curpage;
					}
				}
				else if(o.类别=="条形码")
				{
					Barcode128b temp=(Barcode128b)o;
					if(temp.计数器.是否计数器)
					{
						temp.计数器.Curpage=curpage;
					}
				}
                else if (o.类别 == "BarcodeGS1_128")
                {
                    BarcodeGS1_128 temp = (BarcodeGS1_128)o;
                    if (temp.计数器.是否计数器)
                    {
                        temp.计数器.Curpage = curpage;
                    }
                }
				else if(o.类别=="二维码")
				{
					Qrcode temp=(Qrcode)o;
					if(temp.计数器.是否计数器)
					{
						temp.计数器.Curpage=curpage;
					}
				}
			}			
            Graphics g = ev.Graphics;
            g.Clear(Color.White);
            // sw and sh are in hundredths of an inch, so multiplying by 0.254 gives millimetres;
            // 400 becomes 101.6 mm.
            g.PageUnit = GraphicsUnit.Millimeter;
            // For 90 and 270 degrees, shifting by half the width and height difference places the
            // rotated cell back at the page origin after it turns about its centre.
            if(angle==90||angle==270)
            {
                g.TranslateTransform((sh-sw) *0.254f / 2f, (sw-sh) *0.254f / 2f);
            }
            if(angle!=0)
            {
                Matrix m1=g.Transform;
                // The rotation is about the centre of one cell, computed in the same millimetre
                // units as the page.
                m1.RotateAt(angle, new PointF(sw*0.254f/ 2f, sh*0.254f / 2f));
                g.Transform=m1;

            }

            if (graphicsListm != null)
            {
                graphicsListm.Draw(g);
            }
					
			// pages must be set to the number of pages before printing starts; printing continues
			// while any remain after this one.
			pages--;			
			curpage++;
			if(pages>0)
			{
            ev.HasMorePages = true;
			}
			else
			{
            ev.HasMorePages = false;			
			}
		}
    }
}
