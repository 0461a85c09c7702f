/*
 * A Windows Forms picker that fills a grid from the database, lets the user search, edit, paste,
 * insert, delete, import and export rows, and copies the chosen row or rows into todatarow before
 * closing with DialogResult.OK. opentable decides the mode: a tablename holding a space loads
 * recent 进销存错误 rows in bill mode, and any other name loads that table with its saved column
 * layout. copyfromselect reads copydef, a comma list of "source>target" entries such as "A>B".
 * Letter names become grid column names through columnnameconvert ("栏位" plus a one-based number),
 * and getfieldno gives the zero-based index into isdigits. The isbill flag set by opentable,
 * together with ismain, picks the copy path, so opentable has to run before a selection is copied.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;


namespace LORNETIA
{
	/// <summary>
	/// Description of Fmgeneral.
	/// </summary>
	public partial class Fmclient : Form
	{	
		
		/// <summary>
		/// Table bound to the grid through bindingSource1; opentable replaces it on every load.
		/// </summary>
		public DataTable maintable;
		public int in_out;
		
		public Database db;
		
		public string keyname;
		public string sqlstatement;
		/// <summary>
		/// Row that copyfromselect writes into; with several rows selected and ismain false it is
		/// deleted and its table gets one new row per selected grid row.
		/// </summary>
		public DataRow  todatarow;
		public string billtype;
		/// <summary>
		/// Either a plain table name, or "name code days" separated by spaces; "X 12 30" loads bill
		/// mode with code "12" and a 30-day window.
		/// </summary>
		public string tablename;
		/// <summary>
		/// Comma list of "source&gt;target" pairs; getmainfields, setdatagridMain and
		/// copyfromselect all read the source side, and only copyfromselect reads the target side.
		/// </summary>
		public string copydef;
		public string title;
		/// <summary>
		/// Defaults to true; false sends multi-row selections down the path that adds new rows, and
		/// makes the last single-row path use target names without conversion.
		/// </summary>
		public bool ismain;
		
		private int ii;
		
		/// <summary>
		/// Set only by opentable: true when tablename holds a space, which selects the bill-mode
		/// layout, combo source column and copy paths.
		/// </summary>
		private bool isbill;
		
		/// <summary>
		/// Combo list cache built on first use by openComboboxTable and kept afterwards.
		/// </summary>
		private string[] data;
		/// <summary>
		/// Per-column flag from 复计 in setdatagridMain; when true, merged multi-row copies add
		/// values instead of joining text.
		/// </summary>
		private bool[] isdigits;
        /// <summary>
        /// Passed with the prefix "栏位" to db.GetMainTableColsVar when openDataTableMain builds the
        /// bill-mode columns.
        /// </summary>
        public int maintablefield;

		private System.ComponentModel.IContainer components;
		private CustomDataGridView dataGridView;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtkeyword;
		private System.Windows.Forms.BindingSource bindingSource1;
		private System.Windows.Forms.Button btnselect;
		private System.Windows.Forms.Button btnsave;
		private System.Windows.Forms.Button btndel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnlookup;
		private System.Windows.Forms.Button btntoexcel;
		private System.Windows.Forms.Button btndelall;
		private System.Windows.Forms.Button btnimport;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.ContextMenuStrip contextMenu;
		private System.Windows.Forms.ToolStripMenuItem toolInsertBlank;
		private System.Windows.Forms.ToolStripMenuItem toolpaste;
		private System.Windows.Forms.ToolStripMenuItem toolcopyselection;

        public Fmclient():base()
		{
			keyname="";
			sqlstatement="";
			copydef="";
			title="资料选择";
			ismain=true;
			maintablefield=65;
			InitializeComponent();
		}

		/// <summary>
		/// Builds the select list from the source side of copydef, so "A&gt;B,C&gt;D" gives
		/// "栏位1,栏位3" and an empty copydef gives "*". An entry without '&gt;' still uses its whole
		/// text as the source.
		/// </summary>
		private string getmainfields()
		{
			string[] fielddef=copydef.Split(',');
			string mainfields="";
			
			for(int i=0;i<fielddef.Length;i++)
			{
				string s=fielddef[i];
				if(s=="")
					continue;
				
				string[] ss=s.Split('>');
				if(mainfields!="")
					mainfields+=',';
				
				string field=ss[0];
				string fieldname=columnnameconvert(field);
				mainfields+=fieldname;
			}
			if(mainfields=="")
				mainfields="*";
				
			return mainfields;
		}

		
		/// <summary>
		/// Tries four paths in order and returns after the first that applies: multi-row non-main,
		/// multi-row bill, single-row bill, then the plain single-row copy from the current row. A
		/// non-main selection of several rows in bill mode therefore takes the first path.
		/// </summary>
		public void copyfromselect()
		{
			DataGridViewRow row=dataGridView.CurrentRow;;
			if(row==null)
				return;
			
				if(copydef=="")
			{
				MessageBox.Show("没有设置关联字段");
				return;
			}
			
			if (dataGridView.SelectedRows.Count>1 && !ismain)
			{
				// The target row is removed first, so the selection replaces it; source and target
				// names here are used as written, with no letter conversion.
				todatarow.Delete();
				string[] fielddef=copydef.Split(',');
				
				for(int i=0;i<dataGridView.Rows.Count;i++)
				{
					if(dataGridView.Rows[i].Selected)
					{
						row=dataGridView.Rows[i];
						DataRow newrow=todatarow.Table.NewRow();
						for(int j=0;j<fielddef.Length;j++)
						{
							string s=fielddef[j];
							if(s=="")
								continue;
							
							string[] ss=s.Split('>');
							if(ss.Length!=2)
								continue;
							
							string field=ss[0];
							string tofield=ss[1];
							
							newrow[tofield]=row.Cells[field].Value;
						}
						
						todatarow.Table.Rows.Add(newrow);
					}
				}
				return;
			}
			
			if(dataGridView.SelectedRows.Count>1 && isbill)
			{
				// Merges every selected row into one set of values and writes them to todatarow's
				// converted target columns.
				string[] fielddef=copydef.Split(',');
				string[] fieldname=new string[fielddef.Length];
				string[] tofieldname=new string[fielddef.Length];
				
				for (int i=0;i<fielddef.Length;i++)
				{
					string[] ss=fielddef[i].Split('>');
					fieldname[i]=ss[0];
					tofieldname[i]=ss[1];
				}
				
				string[] str=new string[fielddef.Length];
				
				bool isfirst=true;
				
				for(int i=0;i<dataGridView.Rows.Count;i++)
				{
					if(dataGridView.Rows[i].Selected)
					{
						row=dataGridView.Rows[i];
						
						// The first selected row seeds each value with its cell text; the rows
						// after it are combined into those values.
						if(isfirst)
						{
							isfirst=false;
							for(int j=0;j<str.Length;j++)
							{
								str[j]=row.Cells[columnnameconvert(fieldname[j])].Value.ToString();
							}
						}else
						{
							for (int j=0;j<str.Length;j++)
							{
								string field=fieldname[j];
								// getfieldno is zero-based while columnnameconvert is one-based,
								// so "B" gives isdigits[1] and the column named "栏位2".
								int fieldno=getfieldno(field);
								string str2=row.Cells[columnnameconvert(field)].Value.ToString();
								
								if(isdigits[fieldno])
								{
									try
									{
										string str1=str[j];
										if(str1=="")
											str1="0";
										double d1=Convert.ToDouble(str1);
										if(str2=="")
											str2="0";
										double d2=Convert.ToDouble(str2);
										str[j]=(d1+d2).ToString();
									}catch(Exception eee){
										Console.WriteLine(eee.Message);
									}
								}else
								{
									// Text columns append a value that differs from the whole
									// accumulated string: "a","b","b" gives "a,b" and then
									// "a,b,b".
									if(str2!=str[j])
										str[j]=str[j]+","+str2;
								}
							}
						}
					}
					
				}
				
				for(int j=0;j<str.Length;j++)
				{
					string tofield=tofieldname[j];
					string tofield1=columnnameconvert(tofield);
					todatarow[tofield1]=str[j];
				}
				
				return;
			}
			
			// Single selection in bill mode converts both the source and target letters to 栏位
			// names.
			if(isbill)
			{
				string[] fields=copydef.Split(',');
				foreach(string s in fields)
				{
					if(s=="")
						continue;
					
					string[] ss=s.Split('>');
					if(ss.Length!=2)
						continue;
					
					string field=ss[0];
					string tofield=ss[1];
					todatarow[columnnameconvert(tofield)]=row.Cells[columnnameconvert(field)].Value;
					
				}
				return;
			}
			
			
			// Client-table mode reads the grid cell by the source name as written and converts the
			// target only when ismain is true.
			string[] fields1=copydef.Split(',');
			foreach(string s in fields1)
			{
				if(s=="")
					continue;
				
				string[] ss=s.Split('>');
				if(ss.Length!=2)
					continue;
				
				string field=ss[0];
				string tofield=ss[1];
				if(ismain)
				{	
					todatarow[columnnameconvert(tofield)]=row.Cells[field].Value;
				}				else
					todatarow[tofield]=row.Cells[field].Value;
				
			}
		}
		
		
		/// <summary>
		/// field: A,B,...
		/// </summary>
		private int getfieldno(string field)
		{
			int returnval=-1;
			if(field.Length==1)
			{
				returnval=field[0]-'A';
			}else
			if(field.Length==2)
			{
				char d1=field[0];
				char d2=field[1];
				returnval=(d1-'A'+1)*26+d2-'A';
			}
			
			return returnval;
		}
		
		public string columnnameconvert(string sourcename)
		{
			// Returns "" for names that are not one or two letters long. "A" gives "栏位1", and
			// "AB" gives 1*26+2 = 28, which is "栏位28" (the bill's header columns).
			// That is always getfieldno plus 1.
			string tostr="";
			if(sourcename.Length==1)
			{
				int d1=sourcename[0]-'A'+1;
				tostr="栏位"+d1.ToString();
			}else if (sourcename.Length ==2)
			{
				char d1=sourcename[0];
				char d2=sourcename[1];
				
				int i1=d1-'A'+1;
				int i2=d2-'A'+1;
				int i3=i1*26+i2;
				
				tostr="栏位"+i3.ToString();
			}
			
			return tostr;			
		}
		
		
	/// <summary>
	/// Keeps rows whose 年月日 is strictly later than today minus days, written as yyyyMMdd; days must
	/// parse as an integer or Convert.ToInt32 throws. The code is placed in the SQL without quotes.
	/// </summary>
	public void openDataTableMain(string selectbilltype,string days)
	{
		string sqlselect="";
		string mainfields=getmainfields();
		int ii=Convert.ToInt32(days);
		string recorddate;
		DateTime d1=DateTime.Now;
		d1=d1.AddDays(-ii);
		recorddate=d1.ToString("yyyyMMdd");
		
		sqlselect="select "+mainfields+" from 进销存错误 where 动态代码="+selectbilltype +" and 年月日>"+recorddate+" order by 年月日,时间Text,序号";
		maintable = db.GetMainTable(sqlselect);
		
		bindingSource1.DataSource =maintable;
		dataGridView.AutoGenerateColumns=false;
			
		dataGridView.Columns.Clear();
		dataGridView.DataSource=bindingSource1;
		// Bill mode builds its columns through GetMainTableColsVar instead of the table's Cols
		// property, and these must exist before setdatagridMain indexes them.
		dataGridView.Columns.AddRange(db.GetMainTableColsVar(maintablefield, "栏位"));
		
		setdatagridMain(selectbilltype);
		// Import, save, delete and delete-all are turned off in bill mode; select, lookup and
		// export stay usable.
		enablebutton(false);
		return;
	}
		
		
		
	private void enablebutton(bool bl)
		{
			btnimport.Enabled=bl;
			btnsave.Enabled=bl;
			btndel.Enabled=bl;
			btndelall.Enabled=bl;
		}
		
		/// <summary>
		/// Row i of 错误解答 for code tn describes grid column i, and the count is capped at the grid's
		/// column count. It also clears the combo items so the next drop-down refills them from
		/// data.
		/// </summary>
		public void setdatagridMain(string tn)
		{
			comboBox1.Items.Clear();
			string sqlstr="select * from 错误解答 where 动态代码=" + tn+" order by 序号";
			DataTable defdt=db.queryTable(sqlstr);
			
			if ( defdt != null )
			{
				int j =defdt.Rows.Count;
				if (j>dataGridView.ColumnCount)
					j=dataGridView.ColumnCount;
				
				string[] fielddef=copydef.Split(',');
				string[] fields=new string[fielddef.Length];
				// Entries without '>', or with nothing before it, leave a null slot that matches
				// no column.
				for(int i=0;i<fields.Length;i++)
				{
					string s=fielddef[i];
					int pos=s.IndexOf('>');
					if(pos>0)
					{
						string ss=s.Substring(0,pos);
						fields[i]=ss;
					}
				}
				isdigits=new bool[j];
				
				for(  int i=0;i<j ;i++ )
				{
					DataRow dr=defdt.Rows[i];
					string str=dr["列名"].ToString();
					string str2=dr["宽度"].ToString();
					isdigits[i]=(bool)dr["复计"];
					if(str2!="")
					{
						int ss=(int)dr["宽度"];						
						dataGridView.Columns[i].HeaderText=str;
						string fieldname=dataGridView.Columns[i].DataPropertyName;
						bool isfind=false;
						for(int k=0;k<fields.Length;k++)
						{
							if(fieldname==columnnameconvert(fields[k]))
							{
								isfind=true;
								break;
							}
						}
						
						// A column with a 宽度 value is hidden unless its bound name matches a
						// converted source in copydef; columns with an empty 宽度 keep their
						// visibility and width.
						if(!isfind)
						{
							dataGridView.Columns[i].Visible=false;
							continue;
						}
							
						if(ss>0)
							dataGridView.Columns[i].Width=ss;
					}
				}
			}						
		}
		
		/// <summary>
		/// The test is on the first space being past position 0, so a name beginning with a space
		/// goes down the client-table path.
		/// </summary>
		public void opentable()
		{
			string sqlselect="";
			int index=tablename.IndexOf(' ');
			if (index>0)
			{
				isbill=true;
				string[] ss=tablename.Substring(index+1).Split(' ');
				openDataTableMain(ss[0],ss[1]);
				return;
			}
			
			isbill=false;
			// Only rows with 删除标志=0 are loaded, ordered by 序号.
			sqlselect="select * from " + tablename + " where 删除标志=0 order by 序号";
			maintable = db.GetClientTable(sqlselect);
			
			// A handler is attached to each newly loaded table; the handler has no body.
			maintable.RowChanged+=new DataRowChangeEventHandler(maintable_RowChanged);
			bindingSource1.DataSource =maintable;
			dataGridView.AutoGenerateColumns=false;
			dataGridView.Columns.Clear();

			dataGridView.DataSource=bindingSource1;
		
			// The column set comes from the table's "Cols" extended property, so the grid layout
			// follows whatever GetClientTable stored there.
			dataGridView.Columns.AddRange(maintable.ExtendedProperties["Cols"] as DataGridViewColumn []);
		
			setdetaildatagrid();
		}		

		protected void OnColumnChanged_main(Object sender,DataColumnChangeEventArgs args)
		{
			
		}

		
		private void maintable_RowChanged(object sender,DataRowChangeEventArgs args)
		{
		}

		private void maintable_RowChanging(object sender,DataRowChangeEventArgs e)
		{
		}

		private void MyTableNewRow(object sender, DataTableNewRowEventArgs e)
		{
		}

		/// <summary>
		/// Applies the saved layout from 客户厂商选择定义 for tablename, with quotes doubled, matching row
		/// i to column i up to the column count. Header and width apply only when 宽度 is non-empty,
		/// while 只读 and 隐藏 apply to every defined column.
		/// </summary>
		public void setdetaildatagrid()
		{
			string sqlstr="select * from 客户厂商选择定义 where 资料名称='" + tablename.Replace("'","''")+"' order by 序号";
			DataTable defdt=db.queryTable(sqlstr);
			
			if ( defdt != null )
			{
				int j =defdt.Rows.Count;
				if (j>dataGridView.ColumnCount)
					j=dataGridView.ColumnCount;
				
				for(  int i=0;i<j ;i++ )
				{
					DataRow dr=defdt.Rows[i];
					string str=dr["列名"].ToString();
					if(dr["宽度"].ToString()!="")
					{
						int ss=(int)dr["宽度"];						
						dataGridView.Columns[i].HeaderText=str;
						if(ss>0)
							dataGridView.Columns[i].Width=ss;
					}
					bool b=(bool)dr["只读"];
					
					dataGridView.Columns[i].ReadOnly=b;
					if((bool)dr["隐藏"])
						dataGridView.Columns[i].Visible=false;
					else
						dataGridView.Columns[i].Visible=true;
				}
			}			
		}
		
		void Fmclient_Load(object sender, EventArgs e)
		{
			txtkeyword.Focus();
			this.Text=title;
			// For the table named 征求意见用户 the delete and import buttons are hidden, column 0 is
			// read-only and rows cannot be deleted from the grid.
			if(tablename=="征求意见用户")
			{
				btndel.Visible=false;
				btndelall.Visible=false;
				btnimport.Visible=false;
				
				dataGridView.Columns[0].ReadOnly=true;
				
				dataGridView.AllowUserToDeleteRows=false;
			
			}
		}
		
		/// <summary>
		/// Opens the field editor with 10 fields for this table; after OK the layout is reapplied
		/// through setdetaildatagrid in either mode.
		/// </summary>
		void dataGridView_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			Fmfielddefine fmshow=new Fmfielddefine();
			fmshow.title="设置[客户-厂商-选择]字段属性";
			int n=10;
			fmshow.fieldcount =n ;
			fmshow.tablename=tablename;
			fmshow.billtype="column";
			fmshow.datagrid=dataGridView;
			fmshow.db=db;
		
			if(fmshow.ShowDialog()==DialogResult.OK)
			{
				fmshow.Close();
				setdetaildatagrid();
			}else
			{
				fmshow.Close();
			}
		}
		
		void btnsave_Click(object sender, EventArgs e)
		{
			// Pending edits in the grid and binding source are committed first so the cell still
			// being edited reaches UpdateData; opentable then reloads and rebuilds the columns.
			dataGridView.EndEdit();
        	bindingSource1.EndEdit();
            db.UpdateData(maintable);
            opentable();
		}
		
		void btnimport_Click(object sender, EventArgs e)
		{
			ExcelImport.Fill(maintable, dataGridView);
		}
		
		void btndel_Click(object sender, EventArgs e)
		{
        	if (dataGridView.CurrentRow==null)
				return;
			
			// Marks the bound row deleted in maintable; it reaches the database only through
			// btnsave.
			DataRowView dr=dataGridView.CurrentRow.DataBoundItem as DataRowView;
			dr.Delete();
		}
		
		/// <summary>
		/// Clipboard lines map to grid rows starting at the current cell, and tab-separated items
		/// map to columns to its right. If the current row is 8, there are 5 lines and the grid has
		/// 10 rows, 8+5-10 = 3 blank rows are first added to maintable.
		/// </summary>
		private void paste()
		{
			string[] vals=Clipboard.GetText().Replace("\r\n","\n").Split('\n');
			
			if(dataGridView.CurrentCell==null)
				return;
			
        	int r = dataGridView.CurrentCell.RowIndex;
            int c = dataGridView.CurrentCell.ColumnIndex;
            int rowlen=vals.Length;
        	if((r+rowlen) > dataGridView.RowCount)
            {
            	int addnum=r+rowlen-dataGridView.RowCount;
            	for(int i=0;i<addnum;i++)
            	{
            		DataRow dr1=maintable.NewRow();
            		maintable.Rows.Add(dr1);
            	}
            }
          
                    
            
            try{
            	foreach (string val in vals )
	          	{
	          		
	                // An empty line ends the paste, which includes the empty last item left after
	                // a trailing newline.
	                if (r >= dataGridView.RowCount || val.Length <=0)
	                    break ;

	                string[] items = val.Split('\t');
	                for (int i = 0; i < items.GetLength(0) ; ++i)
	                {	
	               	
	                    if (c + i >= dataGridView.ColumnCount )
	                        break;                   
	                    // Text is converted to the cell's value type; a failed conversion stops
	                    // the loop with a message, and cells already written keep their values.
	                    dataGridView[c + i, r].Value = Convert.ChangeType(items[i], dataGridView[c + i,r].ValueType);
	                }
	                r++;
	            }
            }
            catch ( Exception )
            {
            	MessageBox.Show("请输入正确的格式");
            }	            		
		}
		
		void dataGridView_KeyDown(object sender, KeyEventArgs e)
		{
			if ( e.Control && e.KeyCode == Keys.V)
            {
				paste();
           }
		}	
		
		void btnsetup_Click(object sender, EventArgs e)
		{
		}


		void btnselect_Click(object sender, EventArgs e)
		{
			copyfromselect();
			DialogResult=DialogResult.OK;
			this.Close();
		}
		
		void btnsavesetup_Click(object sender, EventArgs e)
		{
		}
		
		/// <summary>
		/// Wired to the lookup button. Keyword text takes precedence and is searched across all
		/// columns row by row; otherwise the combo text is searched only in column 0. Both searches
		/// stop at the first match, which becomes the current cell.
		/// </summary>
		void button1_Click(object sender, EventArgs e)
		{
			dataGridView.CurrentCell=null;
			
			if(txtkeyword.Text!="")
			{
				string str1=txtkeyword.Text;
				
				for(int i=0;i<dataGridView.Rows.Count;i++)
	            {
					for(int j=0;j<dataGridView.Columns.Count;j++)
					{
					
			         if(dataGridView.Rows[i].Cells[j].Value!=null && dataGridView.Rows[i].Cells[j].Value.ToString().Contains(str1))
			         {
			             dataGridView.Rows[i].Selected=true;
			              dataGridView.CurrentCell=dataGridView.Rows[i].Cells[j];
			            
			             return;
			         }
					}
	            }
			}else if (comboBox1.Text!="")
			{
				string str1=comboBox1.Text;
				int j=0;
				for(int i=0;i<dataGridView.Rows.Count;i++)
	            {					
			         if(dataGridView.Rows[i].Cells[j].Value!=null && dataGridView.Rows[i].Cells[j].Value.ToString().Contains(str1))
			         {
			             dataGridView.Rows[i].Selected=true;
			             dataGridView.CurrentCell=dataGridView.Rows[i].Cells[j];
			             break;
			         }					
	            }
			}

		}
		void txtkeyword_KeyPress(object sender, KeyPressEventArgs e)
		{	//回车键查询
			if(e.KeyChar=='\r')
			{
				button1_Click(null,null);
			}
		}		
		void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// A negative RowIndex is the header row, so header double-clicks do not make a
			// selection.
			if(e.RowIndex>=0)
			{
				copyfromselect();
				DialogResult=DialogResult.OK;
				this.Close();
			}
		}
		
		void btntoexcel_Click(object sender, EventArgs e)
		{
			tosave_npoi();
		}
		
		/// <summary>
		/// Row 0 of the sheet holds the header texts and grid row i goes to sheet row i+1. Every
		/// column is exported, hidden ones included, with values written as strings and null cells
		/// left empty.
		/// </summary>
		private void tosave_npoi()
		{
			string fn="";
			SaveFileDialog dig=new SaveFileDialog();
			dig.Filter="Excel文件|*.xlsx";
			if(dig.ShowDialog()!=DialogResult.OK)
				return;
			fn=dig.FileName;
			
			NPOI.SS.UserModel.IWorkbook workbook = new NPOI.XSSF.UserModel.XSSFWorkbook();
			
			workbook.CreateSheet ("Sheet1");
			
			
            NPOI.XSSF.UserModel.XSSFSheet sheet=(NPOI.XSSF.UserModel.XSSFSheet)workbook.GetSheet("Sheet1");
            
			int ccc=dataGridView.ColumnCount;
			
			NPOI.XSSF.UserModel.XSSFRow row=( NPOI.XSSF.UserModel.XSSFRow)sheet.CreateRow (0);
            
            NPOI.XSSF.UserModel.XSSFCell[] cc=new NPOI.XSSF.UserModel.XSSFCell[ccc];
            
            
            
            for(int i=0;i<ccc;i++)
            {
  				cc[i]=(NPOI.XSSF.UserModel.XSSFCell)row.CreateCell (i);
				string str=dataGridView.Columns[i].HeaderText;
				
				cc[i].SetCellValue(str);           	
            }
            
            for(int i=0;i<dataGridView.Rows.Count;i++)
            {
				NPOI.XSSF.UserModel.XSSFRow row1=( NPOI.XSSF.UserModel.XSSFRow)sheet.CreateRow (i+1);
	            NPOI.XSSF.UserModel.XSSFCell[] c1=new NPOI.XSSF.UserModel.XSSFCell[ccc];

	            for(int j=0;j<ccc;j++)
	            {
	   				c1[j]=(NPOI.XSSF.UserModel.XSSFCell)row1.CreateCell (j);
	   				if(dataGridView.Rows[i].Cells[j].Value!=null)
	   				{
						string str1=dataGridView.Rows[i].Cells[j].Value.ToString();
						c1[j].SetCellValue(str1);
	            	}
	            }
            }
            
            try{
            	System.IO.FileStream fs1 = new System.IO.FileStream(fn,System.IO.FileMode.Create);
				workbook.Write(fs1);
				fs1.Close();
            }catch(Exception ex)
            {
            	MessageBox.Show(ex.Message);
            	return;
            }
            // Reached only after a successful write; the saved file is handed to Process.Start.
            Process.Start(fn);
		}

		/// <summary>
		/// Wired to the delete-all button. After confirmation it deletes every row of tablename,
		/// including rows already flagged in 删除标志, and reloads.
		/// </summary>
		void button1_Click_1(object sender, EventArgs e)
		{
			MessageBoxButtons msg=MessageBoxButtons.OKCancel;
			DialogResult dlg=MessageBox.Show("该操作会删除本页所有的记录,确认删除吗?","确认删除",msg);
			if(dlg!=DialogResult.OK)
				return;
			
            string sqlstr="delete from "+ tablename ;
            db.Execute(sqlstr);
            opentable();
		}
		
		void label1_Click(object sender, EventArgs e)
		{
			
		}		

		/// <summary>
		/// Combo items come from column 1 of maintable for client tables and from column 0 in bill
		/// mode.
		/// </summary>
		void openComboboxTable(object sender)
		{
			ComboBox box =(ComboBox)sender;
			if(data==null)
			{
	            data=new string[maintable.Rows.Count];
	            for(int i=0;i<maintable.Rows.Count;i++)
				{
				
					if(isbill==false)
	   					data[i]=maintable.Rows[i][1].ToString();
	   				else
	   					data[i]=maintable.Rows[i][0].ToString();
	   			}
			}
			
			
		}
		
		/// <summary>
        /// 输入变化时触发
        /// </summary>
        void comboBox1_TextUpdate(object sender, EventArgs e)
        {
            // Each edit refills the list with the entries containing the typed text, ignoring
            // case; with no match a single empty item is added. Any exception is swallowed.
            ComboBox comboBox=(ComboBox)sender;
            try
            {
                //过滤项，从数据集中过滤出有该项的列表
            	if(data==null)
            		openComboboxTable(sender);
            	
            	string input=comboBox.Text;
                comboBox.Items.Clear();
                if (string.IsNullOrWhiteSpace(input))
                {
                    //当下拉列表中输入内容为空或空格时，此项列表将显示全部
                    comboBox.Items.AddRange(data);
                }
                else
                {
                    //过滤数据集合
                    string[] match = data.Where(x => x.IndexOf(input, StringComparison.CurrentCultureIgnoreCase) != -1).ToArray();
                    if (match.Count() != 0)
                    {
                        //重新填充数据项
                        comboBox.Items.AddRange(match);
                       
                        // Moves the caret to the end of the typed text before the list is dropped
                        // down.
                        comboBox.Select(comboBox.Text.Length, 0);

                        this.Cursor = Cursors.Default;
                        comboBox.DroppedDown = true;
                    }
                    else
                    {
                        //没有相关项，添加一个空项""
                        comboBox.Items.Add("");
                        comboBox.SelectionStart = comboBox.Text.Length;
                    }
                }
            }
            catch
            {
            }
        }

		/// <summary>
		/// Typing in either search box clears the other, so button1_Click searches with only the
		/// box last typed in.
		/// </summary>
		void txtkeyword_TextChanged(object sender, EventArgs e)
		{
			if(comboBox1.Text!="")
				comboBox1.Text="";
		}
		
		void comboBox1_DropDown(object sender, EventArgs e)
		{
			ComboBox comboBox=(ComboBox)sender;
			if(data==null)
				openComboboxTable(sender);
			
			// Fills the full list only when it is empty, which setdatagridMain and the text filter
			// can leave it.
			if(comboBox.Items.Count==0)
				comboBox.Items.AddRange(data);
		}
		
		void comboBox1_TextChanged(object sender, EventArgs e)
		{
			txtkeyword.Text="";
			
		}
		void comboBox1_KeyPress(object sender, KeyPressEventArgs e)
		{
			//回车键查询
			if(e.KeyChar=='\r')
			{
				button1_Click(null,null);
			}
		}
		
		void button1_Click_2(object sender, EventArgs e)
		{
		}
		
		/// <summary>
		/// Shifts columns 1 and later of each following non-deleted row down by one, starting from
		/// a new row added at the end, then blanks the current row. With rows r0, r1, r2 and r1
		/// current, the new row takes r2's values, r2 takes r1's, and r1 is cleared. Column 0 is
		/// not moved.
		/// </summary>
		void toolInsertBlank_Click(object sender, EventArgs e)
		{
			// A current row with no bound item, such as the grid's new-row line, just gets a blank
			// row appended to maintable.
			if(dataGridView.CurrentRow.DataBoundItem ==null)
			{
				DataRow dr1=maintable.NewRow();
                maintable.Rows.Add(dr1);
				return;
			}
		
			
			DataRow drs=(dataGridView.CurrentRow.DataBoundItem as DataRowView).Row;
			
			if(drs==null)
				return;
			
			int index2=-1;
			for(int i=0;i<maintable.Rows.Count;i++)
			{
				if(drs==maintable.Rows[i])
				{
					index2=i;
					break;
				}
			}
				
			if(index2==-1)
				return;
			
			
            
			DataRow dr=maintable.NewRow();
            maintable.Rows.Add(dr);
            
            int colcount= maintable.Columns.Count ;
            for(int i=maintable.Rows.Count-1 ; i>index2;i--)
            {
            	if(maintable.Rows[i].RowState==DataRowState.Deleted)
            		continue;
            	int p=i-1;
            	while(maintable.Rows[p].RowState==DataRowState.Deleted)
            		p--;
            	for(int j=1;j<colcount;j++)
            	{
            		maintable.Rows[i][j]=maintable.Rows[p][j];
            	}
            }
            
            for(int j=1;j<colcount;j++)
            {
            	// The freed row has text columns 1 and later set to "", other columns set to their
            	// default value, and keeps its own column 0.
            	if(maintable.Columns[j].DataType==typeof(string))
            		maintable.Rows[index2][j]="";
            	else
            		maintable.Rows[index2][j]=maintable.Columns[j].DefaultValue;
            }
            
		}
		
		void toolpaste_Click(object sender, EventArgs e)
		{
			paste();
            
		}
		
		void toolcopyselection_Click(object sender, EventArgs e)
		{
			// Sends a Ctrl+C keystroke to the focused control instead of copying cells directly.
			SendKeys.Send("^c");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Wires the lookup button to button1_Click and the delete-all button to button1_Click_1.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label1 = new System.Windows.Forms.Label();
			this.txtkeyword = new System.Windows.Forms.TextBox();
			this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
			this.btnselect = new System.Windows.Forms.Button();
			this.btnsave = new System.Windows.Forms.Button();
			this.btndel = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.btnlookup = new System.Windows.Forms.Button();
			this.btntoexcel = new System.Windows.Forms.Button();
			this.btndelall = new System.Windows.Forms.Button();
			this.btnimport = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolInsertBlank = new System.Windows.Forms.ToolStripMenuItem();
			this.toolpaste = new System.Windows.Forms.ToolStripMenuItem();
			this.toolcopyselection = new System.Windows.Forms.ToolStripMenuItem();
			this.dataGridView = new CustomDataGridView();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
			this.contextMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(18, 44);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(296, 18);
			this.label1.TabIndex = 1;
			this.label1.Text = "输入关键字查找（回车查询）：";
			this.label1.Click += new System.EventHandler(this.label1_Click);
			// 
			// txtkeyword
			// 
			this.txtkeyword.Location = new System.Drawing.Point(313, 37);
			this.txtkeyword.Name = "txtkeyword";
			this.txtkeyword.Size = new System.Drawing.Size(367, 27);
			this.txtkeyword.TabIndex = 2;
			this.txtkeyword.TextChanged += new System.EventHandler(this.txtkeyword_TextChanged);
			this.txtkeyword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtkeyword_KeyPress);
			// 
			// btnselect
			// 
			this.btnselect.Location = new System.Drawing.Point(865, 19);
			this.btnselect.Name = "btnselect";
			this.btnselect.Size = new System.Drawing.Size(140, 34);
			this.btnselect.TabIndex = 3;
			this.btnselect.Text = "选择";
			this.btnselect.UseVisualStyleBackColor = true;
			this.btnselect.Click += new System.EventHandler(this.btnselect_Click);
			// 
			// btnsave
			// 
			this.btnsave.Location = new System.Drawing.Point(798, 493);
			this.btnsave.Name = "btnsave";
			this.btnsave.Size = new System.Drawing.Size(153, 44);
			this.btnsave.TabIndex = 4;
			this.btnsave.Text = "保存";
			this.btnsave.UseVisualStyleBackColor = true;
			this.btnsave.Click += new System.EventHandler(this.btnsave_Click);
			// 
			// btndel
			// 
			this.btndel.Location = new System.Drawing.Point(971, 492);
			this.btndel.Name = "btndel";
			this.btndel.Size = new System.Drawing.Size(87, 44);
			this.btndel.TabIndex = 5;
			this.btndel.Text = "删除";
			this.btndel.UseVisualStyleBackColor = true;
			this.btndel.Click += new System.EventHandler(this.btndel_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(18, 506);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(494, 18);
			this.label2.TabIndex = 6;
			this.label2.Text = "双击记录选择，双击列标题设置字段属性";
			// 
			// btnlookup
			// 
			this.btnlookup.Location = new System.Drawing.Point(686, 19);
			this.btnlookup.Name = "btnlookup";
			this.btnlookup.Size = new System.Drawing.Size(140, 34);
			this.btnlookup.TabIndex = 9;
			this.btnlookup.Text = "查找";
			this.btnlookup.UseVisualStyleBackColor = true;
			this.btnlookup.Click += new System.EventHandler(this.button1_Click);
			// 
			// btntoexcel
			// 
			this.btntoexcel.Location = new System.Drawing.Point(664, 493);
			this.btntoexcel.Name = "btntoexcel";
			this.btntoexcel.Size = new System.Drawing.Size(97, 44);
			this.btntoexcel.TabIndex = 10;
			this.btntoexcel.Text = "导出";
			this.btntoexcel.UseVisualStyleBackColor = true;
			this.btntoexcel.Click += new System.EventHandler(this.btntoexcel_Click);
			// 
			// btndelall
			// 
			this.btndelall.Location = new System.Drawing.Point(1083, 492);
			this.btndelall.Name = "btndelall";
			this.btndelall.Size = new System.Drawing.Size(107, 44);
			this.btndelall.TabIndex = 11;
			this.btndelall.Text = "全部删除";
			this.btndelall.UseVisualStyleBackColor = true;
			this.btndelall.Click += new System.EventHandler(this.button1_Click_1);
			// 
			// btnimport
			// 
			this.btnimport.Location = new System.Drawing.Point(531, 493);
			this.btnimport.Name = "btnimport";
			this.btnimport.Size = new System.Drawing.Size(122, 44);
			this.btnimport.TabIndex = 12;
			this.btnimport.Text = "导入";
			this.btnimport.UseVisualStyleBackColor = true;
			this.btnimport.Click += new System.EventHandler(this.btnimport_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(20, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(269, 18);
			this.label3.TabIndex = 13;
			this.label3.Text = "下拉选择（回车查询）：";
			// 
			// comboBox1
			// 
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Location = new System.Drawing.Point(313, 8);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(367, 25);
			this.comboBox1.TabIndex = 14;
			this.comboBox1.DropDown += new System.EventHandler(this.comboBox1_DropDown);
			this.comboBox1.TextUpdate += new System.EventHandler(this.comboBox1_TextUpdate);
			this.comboBox1.TextChanged += new System.EventHandler(this.comboBox1_TextChanged);
			this.comboBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox1_KeyPress);
			// 
			// contextMenu
			// 
			this.contextMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolInsertBlank,
			this.toolpaste,
			this.toolcopyselection});
			this.contextMenu.Name = "contextMenu";
			this.contextMenu.Size = new System.Drawing.Size(139, 76);
			// 
			// toolInsertBlank
			// 
			this.toolInsertBlank.Name = "toolInsertBlank";
			this.toolInsertBlank.Size = new System.Drawing.Size(138, 24);
			this.toolInsertBlank.Text = "插入空行";
			this.toolInsertBlank.Click += new System.EventHandler(this.toolInsertBlank_Click);
			// 
			// toolpaste
			// 
			this.toolpaste.Name = "toolpaste";
			this.toolpaste.Size = new System.Drawing.Size(138, 24);
			this.toolpaste.Text = "粘贴";
			this.toolpaste.Click += new System.EventHandler(this.toolpaste_Click);
			// 
			// toolcopyselection
			// 
			this.toolcopyselection.Name = "toolcopyselection";
			this.toolcopyselection.Size = new System.Drawing.Size(138, 24);
			this.toolcopyselection.Text = "复制";
			this.toolcopyselection.Click += new System.EventHandler(this.toolcopyselection_Click);
			// 
			// dataGridView
			// 
			this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView.ContextMenuStrip = this.contextMenu;
			this.dataGridView.EnterKeyTo = DataGridViewEnterKeyTo.NextColumn;
			this.dataGridView.Location = new System.Drawing.Point(23, 64);
			this.dataGridView.Name = "dataGridView";
			this.dataGridView.RowHeadersWidth = 51;
			this.dataGridView.RowTemplate.Height = 23;
			this.dataGridView.Size = new System.Drawing.Size(1177, 405);
			this.dataGridView.TabIndex = 0;
			this.dataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
			this.dataGridView.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_ColumnHeaderMouseDoubleClick);
			this.dataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_KeyDown);
			// 
			// Fmclient
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1367, 567);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.btnimport);
			this.Controls.Add(this.btndelall);
			this.Controls.Add(this.btntoexcel);
			this.Controls.Add(this.btnlookup);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btndel);
			this.Controls.Add(this.btnsave);
			this.Controls.Add(this.btnselect);
			this.Controls.Add(this.txtkeyword);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dataGridView);
			this.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.Name = "Fmclient";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "资料选择";
			this.Load += new System.EventHandler(this.Fmclient_Load);
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
			this.contextMenu.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
