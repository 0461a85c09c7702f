/*
 * Menu and toolbar handlers for the main form: they fill printer paper sources, save data, manage
 * the template list, open help PDFs and scan grid rows or folders. Template entries live in
 * lstTemplate, and each change is persisted by calling saveCommonTemplate. Grid checks read rows
 * from dataGridView1, and the folder scans add rows to maintable, writing a caption row first so
 * that data starts on the second row. The theEnd flag is reset to false before each folder walk
 * (DirectorOcr, DirectorPrint) is started.
 */
using System;
using System.Configuration;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace LORNETIA
{
	public partial class Formmain : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void comboPaperSource_Enter(object sender, EventArgs e)
		{
			// The list is filled only while empty, so the trays shown stay those of the printer
			// selected the first time the box is entered; each item is a PaperSource displayed
			// through its SourceName property.
			if (comboPaperSource.Items.Count == 0)
			{
				System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
				pd.PrinterSettings.PrinterName = printersList.SelectedItem.ToString();
				comboPaperSource.DisplayMember = "SourceName";
				for (int j = 0; j < pd.PrinterSettings.PaperSources.Count; j++)

				{
					PaperSource ps = pd.PrinterSettings.PaperSources[j];
					comboPaperSource.Items.Add(ps);
				}

			}
		}



		//保存最新的数据
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void savedata_Click(object sender, EventArgs e)
		{
			// An empty lastdatafile means there is no target file, so the user is warned and
			// nothing is saved.
			if (lastdatafile != "")
			{
				tosave_npoi(lastdatafile);
			}
			else
			{
				MessageBox.Show("主备份数据目录被删除了！");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tooltemplatebase_Click(object sender, EventArgs e)
		{
			// Templates are looked up in the template folder under the executable's startup
			// directory.
			string templatepath = Application.StartupPath + "\\template";
			selectmodel(templatepath);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void paneltip_Paint(object sender, PaintEventArgs e)
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void toolhowtoprintpicture_Click(object sender, EventArgs e)
		{
			// Help documents are opened through the shell, so the system's default PDF viewer
			// shows them.
			System.Diagnostics.Process.Start(AppDomain.CurrentDomain.BaseDirectory + "\\软件使用说明\\打印图片_1_1_1.pdf");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void toolprintword_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start(AppDomain.CurrentDomain.BaseDirectory + "\\软件使用说明\\车型字库下载导入路径.pdf");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void toolprintbarcode_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start(AppDomain.CurrentDomain.BaseDirectory + "\\软件使用说明\\打印条码_1_1_1.pdf");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tooladjustposition_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start(AppDomain.CurrentDomain.BaseDirectory + "\\软件使用说明\\补充模板制作方法_1_1_1.pdf");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void printersList_TextChanged(object sender, EventArgs e)
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void menuPopPrintOption_Click(object sender, EventArgs e)
		{
			Configuration appcfg = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
			// Writing "否" to DynamicPrinting in the exe config keeps optional printing after a
			// restart, and clearing fastprint applies it to the running session.
			appcfg.AppSettings.Settings["DynamicPrinting"].Value = "否";
			appcfg.Save();
			fastprint = false;
			MessageBox.Show("更改为可选式打印成功。静默打印功能能快速打印，速度很快，能控制打印进度，在打印量少时推荐选用可选式打印方式。");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void toolopenselectmodel_Click(object sender, EventArgs e)
		{
			// Reuses the open button's handler; it receives null sender and args, so it must not
			// depend on them.
			btnOpen_Click(null, null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void toolappendsinglemodel_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog1 = new OpenFileDialog();
			openFileDialog1.Filter = "模板文件(*.fpa)|*.fpa";
			openFileDialog1.InitialDirectory = defaultpath;
			if (openFileDialog1.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			else
			{
				string selectedfile = openFileDialog1.FileName;
				// A single template is stored as one list item holding its full path.
				lstTemplate.Items.Add(selectedfile);
				saveCommonTemplate();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void toolappendmultimodel_Click(object sender, EventArgs e)
		{
			string selectedfile = "";
			// The dialog reopens until the user cancels, and each chosen file is joined with ";",
			// so picking a.fpa then b.fpa adds the single item "a.fpa;b.fpa"; cancelling the first
			// dialog adds nothing.
			while (true)
			{
				OpenFileDialog openFileDialog1 = new OpenFileDialog();
				openFileDialog1.Filter = "模板文件(*.fpa)|*.fpa";
				openFileDialog1.InitialDirectory = defaultpath;
				if (openFileDialog1.ShowDialog() != DialogResult.OK)
				{
					break;
				}
				else
				{
					string currentselected = openFileDialog1.FileName;
					if (selectedfile != "")
					{
						selectedfile += ";";
					}
					selectedfile += currentselected;
				}
			}
			if (selectedfile != "")
			{
				lstTemplate.Items.Add(selectedfile);
				saveCommonTemplate();
				MessageBox.Show("模板组合添加成功。");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tooldeletselectmodel_Click(object sender, EventArgs e)
		{
			MessageBoxButtons buttons = MessageBoxButtons.OKCancel;
			if (MessageBox.Show("确认删除吗？", "消息提示", buttons) != DialogResult.OK)
			{
				return;
			}
			//删除选中的模板项目包括组合模板
			lstTemplate.Items.Remove(lstTemplate.SelectedItem);
			// The list is persisted again after removal so the deletion survives a restart.
			saveCommonTemplate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void toolaboutus_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start("https://blog.example/category.html");
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnimportfile_Click(object sender, EventArgs e)//导入数据文件
		{
		}

		/// <summary>
		/// Only the bound DataRowView is deleted in the data source; nothing is written to a file
		/// here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void toolmenudelete_Click(object sender, EventArgs e)
		{
			//仅删除datatable中数据源
			if (dataGridView1.CurrentRow == null)
			{
				return;
			}
			(dataGridView1.CurrentRow.DataBoundItem as DataRowView).Delete();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void toolcheckImageIsExist_Click(object sender, EventArgs e)
		{
			if (selectedmodel == "")
			{
				MessageBox.Show("请先选择模板才能校验数据！");
				return;
			}
			else
			{
				// A set but missing template file gets the same message as no template at all.
				if (!File.Exists(selectedmodel))
				{
					MessageBox.Show("请先选择模板才能校验数据！");
					return;
				}
			}
			dataGridView1.ClearSelection();
			Serializer ser = new Serializer();
			// The template's graphics are reloaded into graphicsList and controlcount before
			// settext is called, and settext uses them to resolve each row; any non-empty result
			// selects that row.
			graphicsList = ser.DeSerializeObject(selectedmodel);
			controlcount = graphicsList.Count;
			for (int r = 0; r < dataGridView1.Rows.Count; r++)
			{
				string imgurl = settext(dataGridView1.Rows[r]);
				if (imgurl != "")
				{
					dataGridView1.Rows[r].Selected = true;
				}
			}
			// One selected row is left out of the reported count, so 5 selected rows report 4, and
			// fewer than 2 selected rows count as no data.
			if (dataGridView1.SelectedRows.Count < 2)
			{
				MessageBox.Show("系统中无有效图片数据源，请修改数据源或者取消图片校验重试！");
				return;
			}
			int rowscount = dataGridView1.SelectedRows.Count - 1;
			MessageBoxButtons buttons = MessageBoxButtons.OKCancel;
			if (MessageBox.Show("系统一共检查出" + rowscount.ToString() + "条没有核实图片的数据，现在选择是否创建清单确认无误再在打印或者导出？", "消息提示", buttons) == DialogResult.OK)
			{
				tosave_npoi(true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void toolIdCardGetData_Click(object sender, EventArgs e)
		{
			string path = "";
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.Description = "请选择图片文件夹";
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				path = dialog.SelectedPath;
			}
			else
			{
				return;
			}
			// The caption row is written into the first nine columns, so maintable needs at least
			// nine columns for the OCR folder walk.
			DataRow dr = maintable.NewRow();
			dr[0] = "NO";
			dr[1] = "图片路径";
			dr[2] = "姓名";
			dr[3] = "照片";
			dr[4] = "信息";
			dr[5] = "出生日期";
			dr[6] = "住址";
			dr[7] = "公民身份号码";
			dr[8] = "自动校验结果";
			maintable.Rows.Add(dr);
			//实际数据从第二行开始
			theEnd = false;
			DirectorOcr(path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void toolgetallpage_Click(object sender, EventArgs e)
		{
			// Counting stops unless selectprint succeeds, since it sets which column holds the
			// copy count.
			if (!selectprint())
			{
				return;
			}
			int totalpagenum = 0;
			int titlerow = getTitleRow();
			// With the "printnumber" mode each row counts as one page; rows start after the title
			// row, and the last grid row is left out.
			if (printcopycolumn == "printnumber")
			{
				for (int r = titlerow + 1; r < dataGridView1.Rows.Count - 1; r++)
				{
					if (dataGridView1.Rows[r] != null)
					{
						totalpagenum++;
					}
				}
				MessageBox.Show("打印的总数量为" + totalpagenum.ToString() + "张！");
				return;
			}

			for (int r = titlerow + 1; r < dataGridView1.Rows.Count - 1; r++)
			{
				DataGridViewRow cr = dataGridView1.Rows[r];
				string countstr = "";
				// A null or empty copy cell counts as one copy.
				if (cr.Cells[printcopycolumn].Value == null)
				{
					countstr = "1";
				}
				else
				{
					countstr = cr.Cells[printcopycolumn].Value.ToString();
					if (countstr == "")
					{
						countstr = "1";
					}
				}
				// One non-numeric cell cancels the whole count, and no total is shown.
				if (!isnumeric(countstr))
				{
					MessageBox.Show("打印的份数列中有非数字字符，请修正！");
					return;
				}
				// The value goes through double so decimals are accepted, and Convert.ToInt32
				// rounds to even: "2.5" gives 2 and "3.6" gives 4.
				int printcopys = Convert.ToInt32(Convert.ToDouble(countstr));
				totalpagenum += printcopys;
			}
			MessageBox.Show("打印的总数量为" + totalpagenum.ToString() + "张！");
		}



		[MethodImpl(MethodImplOptions.NoInlining)]
		private void toolPrintDirectory_Click(object sender, EventArgs e)
		{
			string path = "";
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.Description = "选择文件夹，扫描及其子文件夹";
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				path = dialog.SelectedPath;
			}
			else
			{
				return;
			}
			// theEnd is cleared so that DirectorPrint starts a fresh walk.
			theEnd = false;
			DirectorPrint(path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void toolreadImagePath_Click(object sender, EventArgs e)
		{
			string path = "";
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.Description = "选择文件夹，扫描及其子文件夹";
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				path = dialog.SelectedPath;
			}
			else
			{
				return;
			}
			//建立并初始化datatable 仅保存图片连接位置字段，以覆盖模式批量打印
			if (maintable.Rows.Count == 0 && maintable.Columns.Count > 5)
			{
				// The caption row is added only when the table is empty and has more than five
				// columns; otherwise paths are appended after the existing rows.
				DataRow dr = maintable.NewRow();
				dr[0] = "NO";
				dr[1] = "图片路径";
				dr[2] = "宽度";
				dr[3] = "高度";
				dr[4] = "像素";
				maintable.Rows.Add(dr);
			}
			//实际数据从第二行开始
			DirectoryInfo dinfo = new DirectoryInfo(path);
			// Only entries directly in the chosen folder are read, and directory entries are
			// skipped.
			foreach (FileSystemInfo fsinfo in dinfo.GetFileSystemInfos())
			{
				if (!(fsinfo is DirectoryInfo))
				{
					string picpath = fsinfo.FullName;
					// Lowercasing makes the match case-insensitive, so ".JPG" is accepted, but
					// ".jpeg" is not in the list.
					string pictype = Path.GetExtension(picpath).ToLower();
					if (pictype == ".jpg" || pictype == ".png" || pictype == ".bmp")
					{
						DataRow dr = maintable.NewRow();
						// Only column 1 is filled; the width, height and pixel columns stay empty
						// here.
						dr[1] = picpath;
						maintable.Rows.Add(dr);
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Formmain_Shown(object sender, EventArgs e)
		{
			// The keyword box gets focus once the form first appears, so typing can start at once.
			txtKeyWord.Focus();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void toolmenuprintdetail_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start(AppDomain.CurrentDomain.BaseDirectory + "\\软件使用说明\\其它.pdf");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// The designer's components are disposed only on explicit disposal, before the base
			// form releases its own resources.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
