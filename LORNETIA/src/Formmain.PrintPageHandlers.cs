/*
 * Fills label templates with grid-row values and draws them onto printed pages. preview_repeat
 * builds one sheet holding many copies of the template, one copy per row, and then opens a print
 * preview on pd. Each of the three PrintPage handlers prepares the data for one page, sets
 * millimetre units and the rotation given by angle, draws graphicsList, and counts pages down to
 * decide whether another page follows. They share form state such as pages, curpage, counterPage,
 * currentno and the template object list. getreplacevalue turns a field reference plus an optional
 * format into text, and setexcelgrid uses it to fill worksheet cells.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Printing;




using Microsoft.Office.Interop.Excel;
using NPOI.SS.UserModel;


namespace LORNETIA
{
	/// <summary>
	/// 模板打印的实现
	/// </summary>
	public partial class Formmain : System.Windows.Forms.Form
	{
        
        /// <summary>
        /// 重复打印的预览
        /// </summary>
		private void preview_repeat()
		{
			// The whole repeated layout goes on one sheet, so pages starts at 1.
			pages=1;
			System.Collections.ArrayList list;
			// Copies from an earlier run sit after the first controlcount entries, and new copies
			// are appended there too; trimming them leaves only the template's own objects.
			list=graphicsList.List;
			while(list.Count>controlcount)
				list.RemoveAt(controlcount);

			// With nothing selected, selectall is tried and the count is read again; if it is
			// still zero (for example an empty grid), the user is warned and no preview opens.
			int rowcount=dataGridView1.SelectedRows.Count;
			if(rowcount<1)
			{
				selectall();
				rowcount=dataGridView1.SelectedRows.Count;
			}
			if(rowcount<1)
			{
				MessageBox.Show("请选中数据库中的某一条记录！");
				return;
			}
			int x,y;
			// The row cursor is reset before movenext is first called, so the layout starts again
			// from the beginning for every preview.
			currentno=-1;
			bool findend=false;
			for(y=0;y<repeaty;y++)
			{
				System.Windows.Forms.DataGridViewRow drow;
				// On the first grid row, slot x=0 is the template itself: settext writes the first
				// row into it and copying starts at x=1. Later grid rows start copying at x=0. Any
				// error text that settext returns is appended to txterrormessage, and the box is
				// shown.
				if(y==0)
				{
					x=1;
					drow=movenext();
					counterPage++;
					if(drow!=null)
					{
						string str=settext(drow);
						if(str!="")
						{
							txterrormessage.Text+=str+"\r\n";
							txterrormessage.Visible=true;
						}
					}
					else
					{
						findend=true;
					}
				}
				else
				{
					x=0;
				}
				if(findend)
					break;
				// Each slot takes the next row; a null row means the data has run out, and findend
				// ends both loops.
				while(x<repeatx)
				{
					System.Windows.Forms.DataGridViewRow dt=movenext();
					counterPage++;
					if(dt==null)
					{
						findend=true;
						break;
					}
					// Only the first controlcount objects, the template's own, are copied. Copyed
					// is set on each source object before CopySelf, and a null copy is skipped.
					for (int i = 0; i < controlcount; i++)
					{
						DrawObject d = ((DrawObject)(list[i]));
						// 复制进入下一个
						d.Copyed=true;
						DrawObject newd = d.CopySelf();

						if (newd != null)
						{
							// Offsets are the slot size in inches times the dpi. With dsw_inch 2,
							// dpiX 96 and x 3, the copy moves 576 units to the right.
							double dd=dsw_inch*Parameter.dpiX*x;
							double dy=dsh_inch*Parameter.dpiY*y;
							newd.左边距 = d.左边距+Convert.ToInt32(dd);
							newd.上边距 = newd.上边距+Convert.ToInt32(dy);
							
							// settext_one fills only this copy from its own row and is passed
							// counterPage.
							settext_one(dt,newd,counterPage);
							
							list.Add(newd);
						}
						
					}				
					x++;
				}
			}
			PrintPreviewDialog ppd = new PrintPreviewDialog();

			ppd.Document = pd;
			ppd.ShowDialog();
			ppd.Focus();		
		}
		
		
        /// <summary>
        /// 重复打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ev"></param>
		public void pd_PrintPage(object sender,
			System.Drawing.Printing.PrintPageEventArgs ev)
		{
			Graphics graph;
					
			// 如果全部重复打印，则只对第一个页面调整它的数据，否则每个页面都需要调整
			if(!isrepeat)
			{
				// 设置当前页
				System.Collections.ArrayList list;
				list=graphicsList.List;
				// In normal mode, every text, Code128B, GS1-128 and QR object that has a counter
				// gets curpage before drawing, so each page shows its own counter value.
				for (int i= 0; i < list.Count; i++)
				{
					DrawObject d = ((DrawObject)(list[i]));
					// The casts rely on 类别 matching the object's concrete type; a mismatch throws
					// InvalidCastException.
					if(d.类别==Parameter.controlTEXT)
					{
						DrawText dt=(DrawText)d;
						if(dt.计数器.是否计数器)
							dt.计数器.Curpage=curpage;
					}
					else if(d.类别==Parameter.controlBarCode128B)
					{
						Barcode128b dt=(Barcode128b)d;
						if(dt.计数器.是否计数器)
							dt.计数器.Curpage=curpage;
					}
					else if(d.类别==Parameter.controlBarCode128)
					{
						BarcodeGS1_128 dt=(BarcodeGS1_128)d;
						if(dt.计数器.是否计数器)
							dt.计数器.Curpage=curpage;
					}
					else if(d.类别==Parameter.controlQrcode)
					{
						Qrcode dt=(Qrcode)d;
						if(dt.计数器.是否计数器)
							dt.计数器.Curpage=curpage;
					}
				}
			}
			// 调整数据完毕
			
			
			graph = ev.Graphics;
			
			graph.SmoothingMode = SmoothingMode.HighQuality;//消除锯齿；
			graph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;//消除文字锯齿；

			// 选择打印单位，绘图时需要用到
			System.Drawing.GraphicsUnit gu= new System.Drawing.GraphicsUnit() ;
			// With millimetre units, the 0.254 factor below treats sw and sh as hundredths of an
			// inch, so sw 400 is 101.6 mm.
			gu = GraphicsUnit.Millimeter;
			graph.PageUnit = gu;

            if (angle == 90 || angle == 270)
            {
                // At 90 or 270 degrees, width and height trade places, so the origin is moved by
                // half their difference. With sw 400 and sh 200, the shift is (-25.4, 25.4) mm.
                graph.TranslateTransform((sh - sw) * 0.254f / 2, (sw - sh) * 0.254f / 2);
            }


            if (angle != 0)
            {
                Matrix myMatrix = graph.Transform;
                // The rotation turns about the centre of the sw by sh area, expressed in
                // millimetres.
                myMatrix.RotateAt(angle, new PointF(sw * 0.254f / 2, sh * 0.254f / 2));
                graph.Transform = myMatrix;
            }
			// 对需要绘图的项目 开始绘图
			if (graphicsList != null)
			{
                
                graphicsList.Draw(graph);
			}
			
			// 每个页面重复打印	
			pages--;
			// pages falls by one per page, and HasMorePages stays true until it reaches zero.
			// curpage advances so the next page's counters differ.
			curpage++;
			if (pages > 0)
				ev.HasMorePages = true;
			else
				ev.HasMorePages = false;
	}

        /// <summary>
        /// 批量打印 单标签的打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ev"></param>
		public void pd_PrintPage_single(object sender,
			System.Drawing.Printing.PrintPageEventArgs ev)
		{
			Graphics graph;
			// In normal mode, movenext_single supplies the next row and settext writes it into the
			// template; a null row leaves the previous values in place, but counterPage still
			// increases. In repeat mode, print_repeat_single fills the page instead.
			if(!isrepeat)
			{
                //对页面需要显示的信息进行设置显示
                System.Windows.Forms.DataGridViewRow drow = movenext_single();
                
				counterPage++;
                if (drow != null)
                {
                    settext(drow);
                }
			}
			else
			{
				// 全部重复打印模式
				print_repeat_single();
			}
			//设置当前计数器页
			if(!isrepeat)
			{
				// 设置当前页
				System.Collections.ArrayList list;
				list=graphicsList.List;
				for (int i= 0; i < list.Count; i++)
				{
					DrawObject d = ((DrawObject)(list[i]));
					if(d.类别==Parameter.controlTEXT)
					{
						DrawText dt=(DrawText)d;
						if(dt.计数器.是否计数器)
							dt.计数器.Curpage=curpage;
					}
					else if(d.类别==Parameter.controlBarCode128B)
					{
						Barcode128b dt=(Barcode128b)d;
						if(dt.计数器.是否计数器)
							dt.计数器.Curpage=curpage;
					}
					else if(d.类别==Parameter.controlBarCode128)
					{
						BarcodeGS1_128 dt=(BarcodeGS1_128)d;
						if(dt.计数器.是否计数器)
							dt.计数器.Curpage=curpage;
					}
					else if(d.类别==Parameter.controlQrcode)
					{
						Qrcode dt=(Qrcode)d;
						if(dt.计数器.是否计数器)
							dt.计数器.Curpage=curpage;
					}
				}
			}
			// 调整数据完毕

			graph = ev.Graphics;

			graph.SmoothingMode = SmoothingMode.HighQuality;//消除锯齿；
			graph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;//消除文字锯齿；

			// 选择打印单位，绘图时需要用到
			System.Drawing.GraphicsUnit gu= new System.Drawing.GraphicsUnit() ;
			gu = GraphicsUnit.Millimeter;
			graph.PageUnit = gu;

            if (angle == 90 || angle == 270)
            {
                graph.TranslateTransform((sh - sw) * 0.254f / 2, (sw - sh) * 0.254f / 2);
            }


            if (angle != 0)
            {
                Matrix myMatrix = graph.Transform;
                myMatrix.RotateAt(angle, new PointF(sw * 0.254f / 2, sh * 0.254f / 2));
                graph.Transform = myMatrix;
            }
			// 对需要绘图的项目 开始绘图
			if (graphicsList != null)
			{
                
                graphicsList.Draw(graph);
			}

			// 每个页面重复打印	
			pages--;
			// curpage only advances in normal mode, matching the counter update above that repeat
			// mode skips.
			if(!isrepeat)
			curpage++;
			if (pages > 0)
				ev.HasMorePages = true;
			else
				ev.HasMorePages = false;
	}

        /// <summary>
        /// 单页多模板打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ev"></param>
		public void pd_PrintPage_single_multi(object sender,
			System.Drawing.Printing.PrintPageEventArgs ev)
		{
			// 加载到下一个模板
			multino++;
			// multino cycles through multipage, wrapping to 0 after the last entry, and each page
			// reopens the template stored under that name. With three templates, it goes 0, 1, 2,
			// 0 and so on.
			if(multino>=multipage.Count) multino=0;
			openmultitemplate(multipage[multino].ToString());

			if(!isrepeat)
			{
				// 显示数据库内容			 
				if(multino==0)
				{
					// A new row is read only when the cycle comes back to the first template, so
					// every template in one cycle prints the same row held in multiprintrow.
					multiprintrow=movenext();
				}
                
                if (multiprintrow != null)
                {
                    settext(multiprintrow);
                }
			}
			else
			{


				// 全部打印模式		
				currentno_back=currentno;
                
				// currentno is saved beforehand and restored for every template except the last.
				// Whatever print_repeat_single does to it is undone, so only the last template in
				// a cycle moves the cursor on.
				print_repeat_single();
				if(multino<multipage.Count-1)
				{
					//重置currentno(多个模板循环的时候使用)
					currentno=currentno_back;
				}

			}

			Graphics graph = ev.Graphics;

			graph.SmoothingMode = SmoothingMode.HighQuality;//消除锯齿；
			graph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;//消除文字锯齿；

			// 选择打印单位，绘图时需要用到
			System.Drawing.GraphicsUnit gu= new System.Drawing.GraphicsUnit() ;
			gu = GraphicsUnit.Millimeter;
			graph.PageUnit = gu;

            if (angle == 90 || angle == 270)
            {
                graph.TranslateTransform((sh - sw) * 0.254f / 2, (sw - sh) * 0.254f / 2);
            }


            if (angle != 0)
            {
                Matrix myMatrix = graph.Transform;
                myMatrix.RotateAt(angle, new PointF(sw * 0.254f / 2, sh * 0.254f / 2));
                graph.Transform = myMatrix;
            }
			// 对需要绘图的项目 开始绘图
			if (graphicsList != null)
			{
                
                graphicsList.Draw(graph);
			}

			// 每个页面重复打印	
			pages--;
			// Only pages decides when the job ends here; curpage is not changed.
			if (pages > 0)
				ev.HasMorePages = true;
			else
				ev.HasMorePages = false;
	}

        
        

        /// <summary>
        /// 打印完成之后的掉用事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="endPrintE"></param>
		private void pd_EndPrint(object sender,System.Drawing.Printing.PrintEventArgs endPrintE)
		{
			// Opens the print server named by the selected item in printersList, counts its queues
			// by enumerating them, and shows the count.
			System.Printing.PrintServer myPrintServer = new System.Printing.PrintServer(printersList.SelectedItem.ToString());
			System.Printing.PrintQueueCollection myPrintQueues = myPrintServer.GetPrintQueues();
			int iPrintCount = 0;
			foreach(System.Printing.PrintQueue pq in myPrintQueues)
			{
				iPrintCount++;
			}
			MessageBox.Show(iPrintCount.ToString());
		}
        

        /// <summary>
        /// 判断是不是数字
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
		private bool isnumeric(string str)
		{
			int i;
			bool isn=true;
			// Null and empty give false. Otherwise every character must be a digit or '.', so
			// "12.5" passes while "-3" and "1e5" fail.
			if(str==null||str=="")
			{
				return false;
			}
			for(i=0;i<str.Length;i++)
			{
				if(!char.IsDigit(str[i])&&str[i]!='.')
				{isn=false;break;}
			}
			return isn;
		}
		private void app_WorkbookBeforeClose(Workbook Wb,ref bool Cancel)
		{
			// Yes clears objApp and lets the workbook close; No sets Cancel, so Excel keeps the
			// workbook open.
			if(MessageBox.Show("确定要关闭Excel吗？", "关闭Excel", MessageBoxButtons.YesNo,MessageBoxIcon.None ,MessageBoxDefaultButton.Button2,MessageBoxOptions.ServiceNotification)==DialogResult.Yes)
			{
				objApp=null;
			}
			else
			{
				Cancel=true;
			}
		}

        /// <summary>
        /// 获取替换为数据库值的文本
        /// </summary>
        /// <param name="text"></param>
        /// <param name="datarow"></param>
        /// <returns></returns>
        public string getreplacevalue(string text, System.Windows.Forms.DataGridViewRow datarow)
        {
            string sf = text;
            if (sf != "")
            {
                // text is a field reference, optionally followed by a comma and a format, such as
                // "B,0.00". A comma at index 0 is not treated as a separator.
                int sp0 = sf.IndexOf(',');
                string sfield = sf.Trim();
                string sformat = "";
                if (sp0 > 0)
                {
                    sfield = sf.Substring(0, sp0).Trim();
                    sformat = sf.Substring(sp0 + 1).Trim();
                }
                string v = "";
                // "DateTime" is matched case-sensitively before the name is upper-cased and
                // returns the current time, not a cell.
                if (sfield == "DateTime")
                {//时间情况
                    v = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    sfield = sfield.ToUpper();
                    v = "";
                    // Names longer than two characters go to getCalculateField; one or two letters
                    // are read as column letters.
                    if (sfield.Length > 2)
                    {//公式
                        v = getCalculateField(datarow, sfield);
                    }
                    else
                    {
                        // A B AA AB的类型
                        int pos = -1;
                        if (sfield.Length == 1)
                        {
                            // Letters map to zero-based cell indexes: A is 0, Z is 25, and "AB"
                            // gives 1*26 + 1 = 27.
                            pos = sfield[0] - 'A';
                        }
                        else if (sfield.Length == 2)
                        {
                            char a = sfield[0];
                            char b = sfield[1];
                            pos = (a - '@') * 26 + b - 'A';
                        }
                        // Negative or too-large indexes, including those from characters that are
                        // not letters, and null cells all give an empty value.
                        if (pos >= 0 && pos < LastCellNum && datarow.Cells[pos].Value != null)
                        {
                            v = datarow.Cells[pos].Value.ToString();
                        }
                    }
                }

                if (sformat != "")
                {
                    if (sformat == "1")
                    {// 大写
                        // v goes to MoneyConvert.GetUpper only if it parses as a double; otherwise
                        // the exception is swallowed and v is kept.
                        try
                        {
                            double d = double.Parse(v);
                            v = MoneyConvert.GetUpper(v);
                        }
                        catch
                        {


                        }
                    }
                    else if (sformat == "year" && v.Length >= 10)
                    {// 年
                        // The date parts are cut by position and need at least ten characters:
                        // year is characters 0–3, month 5–6, day 8–9. Shorter values fall through
                        // to the numeric branch.
                        v = v.Substring(0, 4);
                    }
                    else if (sformat == "month" && v.Length >= 10)
                    { // 月
                        v = v.Substring(5, 2);
                    }
                    else if (sformat == "day" && v.Length >= 10)
                    { // 日
                        v = v.Substring(8, 2);
                    }
                    else if (sformat == "dayYMD" && v.Length >= 10)
                    { // 年月日
                        // Substring(0, 10) keeps the first ten characters, so
                        // "2019-05-01 08:30:00" yields "2019-05-01".
                        v = v.Substring(0, 10);
                    }
                    else
                    {
                        //0.00  变成 v.ToString("0.00")
                        try
                        {
                            // Any other format is used as a .NET numeric format string: with
                            // "0.00", 3.14159 becomes "3.14". Zero becomes an empty string, and
                            // text that doesn't parse is returned unchanged.
                            double d = double.Parse(v);
                            if (d != 0)
                            {
                                v = string.Format("{0:" + sformat + "}", d);
                            }
                            else
                            {
                                v = "";
                            }
                        }
                        catch
                        { }
                    }
                }
                return v;
            }
            // Empty input gives an empty result without looking at the row.
            return "";
        }
        
        /// <summary>
        /// 设置EXCEL表格
        /// </summary>
        /// <param name="list"></param>
        /// <param name="aSheet"></param>
        /// <param name="datarow"></param>
		public void setexcelgrid(System.Collections.ArrayList list, _Worksheet aSheet, DataGridViewRow datarow)
		{
			// For each ExcelGrid entry, the {@field} placeholder in its source text is replaced by
			// the row's value, and the result is written to the cell at row, col. For example,
			// "No. {@A}" with column A holding "17" writes "No. 17".
			for(int i=0;i<list.Count;i++)
			{
				ExcelGrid eg = ((ExcelGrid)(list[i]));
				// 获取要赋值的字符
				string sFieldvalue  ="{@"+eg.field+"}";
				string sourceValue=eg.sourcevalue;
				// 数据库记录中的字段
				string csValue=getreplacevalue(eg.field,datarow);				
				sourceValue=sourceValue.Replace(sFieldvalue,csValue);
                aSheet.Cells[eg.row, eg.col] = sourceValue;
			}

		}

        /// <summary>
        /// 获取最大列数  找最多20行
        /// </summary>
        /// <param name="rows">行的指示</param>
        /// <returns>最多的列数</returns>
        int getMaxColumnCount(System.Collections.IEnumerator rows)
        {
            // Scans at most 20 rows and keeps the largest LastCellNum, with a floor of 2 and a
            // ceiling of maxFieldCount. Rows with 5, 9 and 7 cells and maxFieldCount 8 give 8.
            // Each item must be an IRow, or the cast throws.
            int max = 2;
            for (var it = 0; rows.MoveNext() && it < 20; it++) {
                int count = ((IRow)rows.Current).LastCellNum;
                if (count > max)
                    max = count;
            }

            if(max> maxFieldCount)
            {
                max = maxFieldCount;
            }
            return max;
        }

	}
}
