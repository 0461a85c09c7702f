/*
 * These are the bill-editing commands of the form Fmdanju. They fill a new header row from the
 * headerdefault template, preview and advance bill numbers kept in table_billno, choose the
 * printer, and copy and paste header and detail rows through the clipboard. They also add, insert
 * and delete detail rows, and manage attachment files kept under StartupPath\附件\billtype\billcode.
 * Template entry i always fills header column i+1, so column 0 is never set from the template. The
 * attachment handlers read fbillcode from maintable row 0 and do nothing while it is empty or
 * "[BILLINDEX]", so a bill must be saved before it can have attachments.
 */
using System;
using System.Data;
using System.Configuration;
using System.Windows.Forms;
using System.IO;

namespace LORNETIA
{
	public partial class Fmdanju : System.Windows.Forms.Form
	{
		/// <summary>
		/// Fills a header row, before it is added to a table, by reading each headerdefault entry
		/// as a keyword or as literal text. The number cases only read table_billno and show the
		/// stored value plus one; nothing is written back. The optional t lets a caller pass the
		/// bill-number row it already has, which saves a query. A null template leaves the row
		/// unchanged.
		/// </summary>
		void setdefaultvalue(System.Data.DataRow dr, System.Data.DataTable t=null)
		{
			string billno="";
			if(headerdefault==null)
			{
				return;
			}
			
			for ( int i=0;i < headerdefault.Length;i++ )
			{
				if(headerdefault[i]=="TODAY")
				{
					dr[i+1]=DateTime.Now.ToShortDateString().ToString();
				}
				else if(headerdefault[i]=="TIME")
				{
					dr[i+1]=DateTime.Now.ToLocalTime().ToString();
				}
				else if(headerdefault[i]=="TIME2")
				{
					// Index 11 onward is used because a date written in ten characters plus a
					// space leaves only the time part.
					string st=DateTime.Now.ToLocalTime().ToString();
					
					dr[i+1]=st.Substring(11);
				}
				else if(headerdefault[i].Contains("CDATE"))
				{
					// The entry must start with CDATE. The rest is a DateTime format string, so
					// "CDATEyyyyMMdd" gives today in that format. "CDATE" alone writes nothing.
					string st=headerdefault[i].Substring(5);
					if(st!="")
					{
						dr[i+1]=DateTime.Now.ToString(st);
					}
					
				}
				else if(headerdefault[i].Contains("ADDDATE"))
				{
					// "ADDDATE7" gives the date seven days ahead and "ADDDATE-1" gives yesterday.
					// If the text is not a number, the catch leaves the cell unchanged.
					string st=headerdefault[i].Substring(7);
					if(st!="")
					{
						try
						{
						   double n=Convert.ToDouble(st);
						   dr[i+1]=DateTime.Now.AddDays(n).ToShortDateString().ToString();
						}
						catch{}
					}
				}		
				else if(headerdefault[i]=="THISMONTH")
				{
					dr[i+1]=DateTime.Now.ToString("yyyy-MM");
				}
				else if(headerdefault[i]=="THISYEAR")
				{
					dr[i+1]=DateTime.Now.ToString("yyyy");
				}
				else if(headerdefault[i]=="DATE")
				{
					dr[i+1]=DateTime.Now.ToString("yyyy-MM-dd");
				}
				else if(headerdefault[i].Contains("BILLINDEX"))
				{
					string tm;
					
					if(t==null)
					{
						string sql="select * from "+table_billno+" where billtype='"+(billtype??"").Replace("'","''")+"'";
						t= db.queryTable(sql);
					}
					
					// The query must return at least one row for the current billtype. The stored
					// value must be an integer in text form.
					billno=t.Rows[0]["billindex"].ToString();
					long n=Convert.ToInt64(billno)+1;
					// The number is zero-padded to varialLen digits. A stored 41 with varialLen 4
					// becomes 42, which shows as "0042".
					billno=String.Format("{0:D"+varialLen+"}",n);
					
					
					string st=headerdefault[i];
					// The text before the keyword is kept as a prefix, so "SO-BILLINDEX" gives "SO-"
					// followed by the number.
					tm=st.Substring(0,st.IndexOf("BILLINDEX"));
					
					dr[i+1]=tm+billno;
					
				}
				else if(headerdefault[i].Contains("BILLNO"))
				{
					string tm;
					
					if(t==null)
					{
						string sql="select * from "+table_billno+" where billtype='"+(billtype??"").Replace("'","''")+"'";
						t= db.queryTable(sql);
					}
					
					billno=t.Rows[0]["billno"].ToString();
					long n=Convert.ToInt64(billno)+1;
					// A stored billno of 7 with varialNoLen 3 gives "008". With appendDate set,
					// the six-digit yyMMdd date goes in front of it. The same date is also stored
					// in the billdate field.
					billno=String.Format("{0:D"+varialNoLen+"}",n);
					
					if(appendDate)
					{
						billdate=DateTime.Now.ToString("yyMMdd");
						billno=billdate+billno;
					}
					
					string st=headerdefault[i];
					tm=st.Substring(0,st.IndexOf("BILLNO"));
					
					dr[i+1]=tm+billno;
					
				}
				else if(headerdefault[i]=="USERNAME")
				{
					dr[i+1]=UserInfo.username;
				}
				else if(headerdefault[i]!="")
				{
					dr[i+1]=headerdefault[i];
				}
			}
		}
		
		/// <summary>
		/// Starts a blank bill. Both tables are cleared, and one header row is built with fixed
		/// fields and then template defaults. The header text boxes are then refreshed and
		/// attachments are shown.
		/// </summary>
		void toolnewbill_Click(object sender, System.EventArgs e)
		{
			string tcode;
			tcode=getbillcode();
			maintable.Rows.Clear();
			System.Data.DataRow dr=null;
			
			dr=maintable.NewRow();
			string strdate=DateTime.Now.ToString("yyyy-MM-dd");

			dr["数据编码"]=0;
			dr["单据日期"]=strdate;
			dr["作废"]=0;
			dr["fbillcode"]=tcode;
			dr["fin_out"]=in_out;
			dr["单据类型"]=billtype;
			
			// setdefaultvalue runs before the row is added. If a template column index matches one
			// of the fixed fields above, the template value overwrites it.
			Modified=true;
			setdefaultvalue(dr);
			maintable.Rows.Add(dr);
			detailtable.Rows.Clear();
			dataGridView2.AllowUserToAddRows=true;
			foreach(System.Windows.Forms.Control ctl in groupBox1.Controls)
			{
				if(ctl is TextBox)
				{
					ctl.Enabled=true;
				}
			}
			dataToTextbox();
			// The form is set back to unmodified after dataToTextbox, so a freshly filled bill
			// does not count as changed.
			Modified=false;
			showattach(true);
		}

		/// <summary>
		/// Applies the template to the existing header row 0, which must already be in maintable.
		/// Unlike setdefaultvalue, BILLINDEX and BILLNO must match exactly. Here they take numbers
		/// from getbillcode and getbillno and then increment the stored counters. There is no CDATE
		/// or USERNAME case, so such entries are copied as literal text.
		/// </summary>
		void setDefalultValue()
		{
			if(this.headerdefault==null)
			{
				return;
			}
			
			DataRow dr=maintable.Rows[0];
			

			
			for ( int i=0;i < headerdefault.Length;i++ )
			{
				if(headerdefault[i]=="TODAY")
				{
					dr[i+1]=DateTime.Now.ToShortDateString().ToString();
				}
				else if(headerdefault[i]=="TIME")
				{
					dr[i+1]=DateTime.Now.ToLocalTime().ToString();
				}
				else if(headerdefault[i]=="TIME2")
				{
					string st=DateTime.Now.ToLocalTime().ToString();
					
					dr[i+1]=st.Substring(11);
				}
				else if(headerdefault[i].Contains("ADDDATE"))
				{
					string st=headerdefault[i].Substring(7);
					if(st!="")
					{
						try
						{
							double n=Convert.ToDouble(st);
							dr[i+1]=DateTime.Now.AddDays(n).ToShortDateString().ToString();
						}
						catch{}
					}
				}
				else if(headerdefault[i]=="THISMONTH")
				{
					dr[i+1]=DateTime.Now.ToString("yyyy-MM");
				}
				else if(headerdefault[i]=="THISYEAR")
				{
					dr[i+1]=DateTime.Now.ToString("yyyy");
				}
				else if(headerdefault[i]=="DATE")
				{
					dr[i+1]=DateTime.Now.ToString("yyyy-MM-dd");
				}
				else if(headerdefault[i]=="BILLINDEX")
				{
				    string tcode;
					tcode=getbillcode();
					dr[i+1]=tcode;
					AddBillIndex();
				}
				else if(headerdefault[i]=="BILLNO")
				{
					string tcode;
					tcode=getbillno();
					dr[i+1]=tcode;
					AddBillNo();
				}
				else if(headerdefault[i]!="")
				{
					dr[i+1]=headerdefault[i];
				}
			}
		}
		
		/// <summary>
		/// Raises the stored billindex for this billtype by one. setDefalultValue calls it after
		/// taking a code, so the next bill gets the following number.
		/// </summary>
		void AddBillIndex()
		{
			string sql="update "+table_billno+" set billindex=billindex+1 where billtype='"+(billtype??"").Replace("'","''")+"'";
			this.db.Execute(sql);
		}
		
		void AddBillNo()
		{
			string sql="update "+table_billno+" set billno=billno+1 where billtype='"+(billtype??"").Replace("'","''")+"'";
			this.db.Execute(sql);
		}
		
		
		/// <summary>
		/// On OK, the chosen printer and copy count are recorded and the button label is limited to
		/// 30 characters plus "...". The bill is printed at once. The printer name is saved to the
		/// exe configuration only when it differs, and the defaultprinter key must already exist in
		/// appSettings.
		/// </summary>
		void toolprinter_Click(object sender, System.EventArgs e)
		{
       
			PrintDialog printDialog1 = new PrintDialog ();
			printDialog1.PrinterSettings.PrinterName = this.defaultprinter;
			if (printDialog1.ShowDialog()== DialogResult.OK)
			{
				printerchanged=true;
				this.defaultprinter=printDialog1.PrinterSettings.PrinterName;
				printPages=printDialog1.PrinterSettings.Copies;
				string st=this.defaultprinter;
				if(st.Length>30)
				{
					st=st.Substring(0,30)+"...";
				}
				this.toolprinter.Text=st;
				
				this.openmodel();
				toolprint_Click(null,null);
				Configuration cfa=System.Configuration.ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
				if(cfa.AppSettings.Settings["defaultprinter"].Value!=this.defaultprinter)
				{
				   cfa.AppSettings.Settings["defaultprinter"].Value=this.defaultprinter;
				   cfa.Save();
				}
			}
		}
  

   
		/// <summary>
		/// Puts the first grid row on the clipboard as tab-separated cell values, with a trailing
		/// tab. Every cell in that row must hold a non-null value.
		/// </summary>
		void toolcopy_Click(object sender, System.EventArgs e)
		{
			dataGridView.Rows[0].Selected=true;
			string title="";
			for(int i=0;i<dataGridView.ColumnCount;i++)
			{
				title=title+dataGridView.Rows[0].Cells[i].Value.ToString()+"\t";
			}
			Clipboard.SetDataObject(title,true);
			MessageBox.Show("数据已经加载到剪贴板！");
		}

		void toolpaste_Click(object sender, System.EventArgs e)
		{
			int colCount=maintable.Columns.Count;

		    dataGridView.CurrentCell=dataGridView.Rows[0].Cells[0];

			string s=Clipboard.GetText();
			string []r=s.Replace("\r\n","\n").Split('\n');
			
			int row,col;
			int rcount=r.Length;
			
			row=dataGridView.CurrentCell.RowIndex;
			col=dataGridView.CurrentCell.ColumnIndex;
			
			
		   

			try
			{
				// Only the first clipboard line reaches the header, because of the break below.
				foreach(string ss in r)
				{
				  
					string [] stnew=ss.Split('\t');

					
					for(int i=0;i<stnew.GetLength(0);i++)
					{
						// At most colCount-5 fields are written, into columns 1 onward. With 12
						// header columns, fields 0 to 6 fill columns 1 to 7, and the last columns
						// stay untouched.
						if(i<colCount-5)
						{
							maintable.Rows[0][i+1]=stnew[i];
						}
					}
					break;
				}

			}
			catch(Exception ss)
			{
			   
				MessageBox.Show(ss.ToString());
			}
			dataToTextbox();
			// When the detail grid is shown, the existing details are replaced. Every non-blank
			// clipboard line, the first one included, becomes a detail row.
			if(dataGridView2.Visible)
			{
				detailtable.Rows.Clear();
				s=Clipboard.GetText();
				r=s.Replace("\r\n","\n").Split('\n');
				try
				{
					foreach(string s1 in r)
					{
						if(s1.Trim().Length>0)
						{
							System.Data.DataRow drnew=detailtable.NewRow();
							string [] s2=s1.Split('\t');

							for(int i=0;i<s2.GetLength(0);i++)
							{
								// Fields beyond the grid's column count are dropped. Field i goes
								// to column i+1.
								if(i>=dataGridView2.ColumnCount)
								    break;
								drnew[i+1]=s2[i];
							}
							

							detailtable.Rows.Add(drnew);
						}
					}

				}
				catch(Exception ss)
				{
				   
					MessageBox.Show(ss.ToString());
				}

				calculatesum();
				dataToTextbox();
			}
		}

        /// <summary>
        /// Opens the option table in the lookup editor with selecting and two buttons turned off.
        /// The page is reloaded only when the dialog returns OK.
        /// </summary>
        void toolmodiDatabase_Click(object sender, System.EventArgs e)
		{
              FmSelectLookup frm = new FmSelectLookup();
			  frm.tablename=table_option;
			  frm.db=this.db;
			  frm.opentable();
			  frm.btnselect.Visible=false;
			  frm.button3.Enabled=false;
              frm.button4.Enabled=false;
		    
			  if(frm.ShowDialog()==System.Windows.Forms.DialogResult.OK)
			  {
				  OpenPage();
			  }
			  frm.Close();
		}
        
		/// <summary>
		/// Opens the client archive editor as a modal dialog on table_client.
		/// </summary>
		void tooluserAdmin_Click(object sender, System.EventArgs e)
		{
			Fmclient frm = new Fmclient();
			frm.tablename=table_client;
			frm.billtype=BT_客户;
			frm.db=db;
			frm.opentable();
			frm.title="客户档案";
			frm.ShowDialog();
			frm.Close();

		}
		
		void toolmenuPrint_Click(object sender, System.EventArgs e)
		{
			toolprint_Click(null,null);
		}
        
		void dataGridView_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{

		}

		void toolAddrow_Click(object sender, System.EventArgs e)
		{
			System.Data.DataRow dr=detailtable.NewRow();
			detailtable.Rows.Add(dr);

		}
        
		void toolDeleteRow_Click(object sender, System.EventArgs e)
		{
			  if(dataGridView2.CurrentRow==null)
			  {
				  return;
			  }
			 (dataGridView2.CurrentRow.DataBoundItem as DataRowView).Delete(); 
			calculatesum();
			updateRowNo();
			dataToTextbox();
            
            
		}


		void toolprior_Click(object sender, System.EventArgs e)
		{
			openPriorAndNext(false);
		}

		void toolnext_Click(object sender, System.EventArgs e)
		{
			openPriorAndNext(true);
		}
        
		void appendattach_Click(object sender, System.EventArgs e)
		{
			if(maintable.Rows.Count<1)
			return;
		    string code=maintable.Rows[0]["fbillcode"].ToString();
			if(code=="[BILLINDEX]" || code=="")
			{
				MessageBox.Show("请先保存本张单据，获取单据编号，再做此操作！");
				return;
			}
		    // Each folder level is created if needed, giving 附件\billtype\billcode beneath the
		    // program folder.
		    string dir=Application.StartupPath+"\\附件";
			if(!System.IO.Directory.Exists(dir))
			{
				DirectoryInfo d=new DirectoryInfo(dir);
            	d.Create();
			}

			dir=dir+"\\"+this.billtype;
			if(!System.IO.Directory.Exists(dir))
			{
				DirectoryInfo d=new DirectoryInfo(dir);
            	d.Create();
			}

			dir=dir+"\\"+code;
			if(!System.IO.Directory.Exists(dir))
			{
				DirectoryInfo d=new DirectoryInfo(dir);
            	d.Create();
			}
           
		    OpenFileDialog ctrl =new OpenFileDialog();
			ctrl.Filter="全部文件(*.*)|*.*";
			if(ctrl.ShowDialog()!=System.Windows.Forms.DialogResult.OK)
			return;
            
			string oldFileName=ctrl.FileName;
			bool flag=true;
			string fileName=System.IO.Path.GetFileName(oldFileName);
			
			
			string newFileName=dir+"\\"+fileName;
			
			// The overwrite flag is true, so adding a file whose name is already in the folder
			// replaces the earlier copy.
			System.IO.File.Copy(oldFileName,newFileName,flag);
			
			this.lbxattach.Items.Add(fileName);
		}

		void openattach_Click(object sender, System.EventArgs e)
		{
			if(maintable.Rows.Count<1)
			return;
		    string code=maintable.Rows[0]["fbillcode"].ToString();
			if(code=="[BILLINDEX]" || code=="")
			{
				
				return;
			}
			if(lbxattach.SelectedItem==null)
			{
				return;
			}
            string fileName=lbxattach.SelectedItem.ToString();

			if(fileName=="")
			{
				return;
			}
		    string dir=Application.StartupPath+"\\附件";

			// The path is rebuilt in the same layout that appendattach_Click uses, and the file
			// opens only if it still exists there.
			string fullFile=dir+"\\"+this.billtype+"\\"+code+"\\"+fileName;
			
			if(System.IO.File.Exists(fullFile))
			{
				System.Diagnostics.Process.Start(fullFile);
			}
		}

		void deleteattach_Click(object sender, System.EventArgs e)
		{
			if(maintable.Rows.Count<1)
			return;
		    string code=maintable.Rows[0]["fbillcode"].ToString();
			if(code=="[BILLINDEX]" || code=="")
			{
				
				return;
			}
			if(lbxattach.SelectedItem==null)
			{
				return;
			}
			MessageBoxButtons buttons = MessageBoxButtons.OKCancel; 
			// The user must confirm with OK. The list entry is removed only when the file existed
			// and was deleted.
			if(MessageBox.Show("确实删除当前选择的附件？","删除附件确认",buttons)!=System.Windows.Forms.DialogResult.OK)
			{
				return;
			}
            string fileName=lbxattach.SelectedItem.ToString();

			if(fileName=="")
			{
				return;
			}
		    string dir=Application.StartupPath+"\\附件";

			string fullFile=dir+"\\"+this.billtype+"\\"+code+"\\"+fileName;
			
			if(System.IO.File.Exists(fullFile))
			{
				System.IO.File.Delete(fullFile);
				this.lbxattach.Items.Remove(lbxattach.SelectedItem);
			}
			
		}

		private void lbxattach_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			openattach_Click(null,null);
		}

		/// <summary>
		/// Open and delete are enabled only while a list item is selected.
		/// </summary>
		private void contextMenuAttach_Opened(object sender, EventArgs e)
		{
			if(lbxattach.SelectedItem==null)
			{
				this.deleteattach.Enabled=false;
				this.openattach.Enabled=false;
				return;
			}
			else{
				this.deleteattach.Enabled=true;
				this.openattach.Enabled=true;
			}
		}
		
		void openfiledirctory_Click(object sender, EventArgs e)
		{
			if(maintable.Rows.Count<1)
			return;
		    string code=maintable.Rows[0]["fbillcode"].ToString();
			if(code=="[BILLINDEX]" || code=="")
			{
				
				return;
			}
			string dir=Application.StartupPath+"\\附件";

			string fullFile=dir+"\\"+this.billtype+"\\"+code;
			System.Diagnostics.Process.Start("explorer.exe",fullFile);
		}
		private void toolPasteGridData_Click(object sender, EventArgs e)
		{
			this.pasteGridData();
		}

		/// <summary>
		/// Inserts a blank detail row above the current one. When the current grid row has no bound
		/// item, the blank row is just appended instead.
		/// </summary>
		void toolInsertBlank_Click(object sender, System.EventArgs e)
		{
			if(dataGridView2.CurrentRow.DataBoundItem==null)
			{
				DataRow newRow=detailtable.NewRow();
				detailtable.Rows.Add(newRow);
				return;
			}
			
			DataRow crow=(dataGridView2.CurrentRow.DataBoundItem as DataRowView).Row; 
            
            if(crow==null)
			    return;
			    
			int pos=-1;
				    
			for(int i=0;i<detailtable.Rows.Count;i++)
			{
				if(object.ReferenceEquals(crow,this.detailtable.Rows[i]))
				{
					pos=i;
					break;
				}
			}
			if(pos==-1)
			    return;
			    
			// A row is appended, then columns 1 onward are shifted down one row from the end to
			// pos, and row pos is cleared. For rows A, B, C with B current, the result is A,
			// blank, B, C. Column 0 is never shifted, so each row keeps its own first-column
			// value.
			DataRow newRow2=detailtable.NewRow();
			detailtable.Rows.Add(newRow2);
			
			for(int i=detailtable.Rows.Count-1;i>pos;i--)
			{
				for(int j=1;j<detailtable.Columns.Count;j++)
				{
				    detailtable.Rows[i][j]=detailtable.Rows[i-1][j];
				}
			}
			
			for(int j=1;j<detailtable.Columns.Count;j++)
			{
				detailtable.Rows[pos][j]=DBNull.Value;
			}
		}

		void toolcopyselection_Click(object sender, System.EventArgs e)
		{
			// Sends a Ctrl+C keystroke, so whatever control has focus copies its own selection.
			System.Windows.Forms.SendKeys.Send("^C");   
		}
		void toolInitial_Click(object sender, System.EventArgs e)
		{

		}
		void dataGridView2_CellEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
           
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

	}
}
