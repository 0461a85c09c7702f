/*
 * Loads spreadsheet rows into maintable, writes dataGridView1's contents out as .xlsx files, and
 * supports grid highlighting, selection and menu or toolbar handlers on the main form. Import goes
 * through Excel interop: each accepted sheet row becomes a new maintable row. The two tosave_npoi
 * overloads build an NPOI workbook cell by cell from the grid, then write it to a file. Both
 * exports take their column count from maintable but read values from dataGridView1, so the grid
 * must expose at least as many columns as the table. Selection and navigation count rows from the
 * index returned by getTitleRow.
 */
using System.Data;
using System.Windows.Forms;

using System.IO;



using System.Runtime.CompilerServices;
using _ = LORNETIA.vJiGl01UUJfXfNWas3;

using System;
using System.Drawing;

namespace LORNETIA
{
    public partial class Formmain : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void toopendata()
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Filter = _.DyyVDbaRvM1YfIq9il.KX0HrYNeb?.Invoke((int)66350);
            // The filter text comes from lookup id 66350; cancelling returns before Excel is
            // started.
            if (openDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string xxshufu = openDialog.FileName;
            // The file is opened in a new Excel instance, and the active sheet's used range sets
            // how many rows and columns are scanned.
            var excelApp = new Microsoft.Office.Interop.Excel.Application();
            DataRow newRow ;
            Microsoft.Office.Interop.Excel._Workbook workbook = excelApp.Workbooks.Open(xxshufu, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            Microsoft.Office.Interop.Excel._Worksheet ffxshufu = workbook.ActiveSheet;
            int iirow = ffxshufu.UsedRange.Cells.Rows.Count;
            int iicol = ffxshufu.UsedRange.Cells.Columns.Count;
            int lefealerow = 0;

            // Sheet row 1 is skipped, and the scan runs from row 2 through iirow + 3; for example,
            // a used range of 10 rows scans rows 2 to 13.
            for (int row = 2; row < iirow + 2+2; row++)
            {

                // A row counts as blank when columns 1 and 2 are both empty: up to five blank rows
                // in a row are passed over, and the sixth ends the import.
                if (excelApp.Cells[row, 1].Value == null && excelApp.Cells[row, 2].Value == null)
                {
                    lefealerow++;
                    if (lefealerow <= 5)
                    {
                        continue;
                    }

                    break;
                }

                // A row whose first cell holds non-numeric text is skipped, and it does not reset
                // the blank counter. A row with an empty first cell but a filled second cell is
                // still imported.
                if (excelApp.Cells[row, 1].Value != null)
                {
                    string firstCell = Convert.ToString(excelApp.Cells[row, 1].Value);
                    if (isnumeric(firstCell) == false) continue;
                }

                // The blank counter resets only when a row is accepted.
                lefealerow = 0;
                newRow  = maintable.NewRow();
                // Sheet columns 1..iicol map to table columns 0..iicol-1, so maintable needs at
                // least iicol columns. Empty cells leave the DataRow's default value.
                for (int col = 1; col <= iicol; col++)
                {
                    if (excelApp.Cells[row, col].Value != null)
                    {
                        newRow [col - 1] =
                            excelApp.Cells[row, col].Value;
                    }
                }

                maintable.Rows.Add(newRow );
            }

            excelApp.Quit();


        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dataGridView1_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // The last grid row is never recoloured.
            if (e.RowIndex >= dataGridView1.Rows.Count - 1)
            {
                return;
            }

            DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
            // The cell is looked up by the column name from id 65210 and compared as text with the
            // string from id 65276; the null check comes first so that ToString is never called on
            // an empty cell.
            if (row.Cells[_.DyyVDbaRvM1YfIq9il.KX0HrYNeb?.Invoke((int)65210)].Value != null &&
                row.Cells[_.DyyVDbaRvM1YfIq9il.KX0HrYNeb?.Invoke((int)65210)].Value.ToString() ==
                _.DyyVDbaRvM1YfIq9il.KX0HrYNeb?.Invoke((int)65276))
            {
                row.DefaultCellStyle.ForeColor = Color.Blue;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tosave_npoi(string filename)
        {
            // A single sheet is created and then fetched back under the same name (id 18946), so
            // both calls must use the same id.
            var workbook = new NPOI.XSSF.UserModel.XSSFWorkbook();
            workbook.CreateSheet(_.DyyVDbaRvM1YfIq9il.KX0HrYNeb?.Invoke((int)18946));
            NPOI.XSSF.UserModel.XSSFSheet sheet1 =  (NPOI.XSSF.UserModel.XSSFSheet)workbook.GetSheet(_.DyyVDbaRvM1YfIq9il.KX0HrYNeb?.Invoke((int)18946));
            //表的总行数
            int rowCount = maintable.Rows.Count;
            //表的总列数
            int colCount = maintable.Columns.Count;
            //单元格计数
            int i = 0;
            //逐行、逐列逐格提取数据
            for (int n = 0; n < dataGridView1.Rows.Count; n++)
            {
                //行对象
                NPOI.XSSF.UserModel.XSSFRow dataRow = (NPOI.XSSF.UserModel.XSSFRow)sheet1.CreateRow(i++);
                //列对象
                NPOI.XSSF.UserModel.XSSFCell[] newCells = new NPOI.XSSF.UserModel.XSSFCell[colCount];
                // Every grid row is written, one sheet row per grid row starting at 0. Each cell
                // is created even when the grid value is null, so empty positions still exist in
                // the sheet; non-null values are stored as text via ToString.
                for (int m = 0; m < colCount; m++)
                {
                    //创建单元格
                    newCells[m] = (NPOI.XSSF.UserModel.XSSFCell)dataRow.CreateCell(m);
                    //生成一行数据的每一列
                    if (dataGridView1.Rows[n].Cells[m].Value != null)
                    {
                        string str = dataGridView1.Rows[n].Cells[m].Value.ToString();
                        //赋值
                        newCells[m].SetCellValue(str);
                    }
                }
            }

            try
            {

                // FileMode.Create replaces any existing file at this path.
                FileStream file = new FileStream(filename, FileMode.Create);//产生文件
                workbook.Write(file);
                file.Close();
            }
            catch (Exception)
            {
            }

        }
        
        /// <summary>
        /// This overload asks for the target path itself, and can limit the export to selected grid
        /// rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tosave_npoi(bool selectedexport)
        {
            string filename = "";
            SaveFileDialog savefile = new SaveFileDialog();
            savefile.Filter = _.DyyVDbaRvM1YfIq9il.KX0HrYNeb?.Invoke((int)18846);
            // The dialog opens in defaultpath; cancelling writes nothing.
            savefile.InitialDirectory = defaultpath;
            if (savefile.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            filename = savefile.FileName;
            var workbook = new NPOI.XSSF.UserModel.XSSFWorkbook();
            workbook.CreateSheet(_.DyyVDbaRvM1YfIq9il.KX0HrYNeb?.Invoke((int)18946));
            NPOI.XSSF.UserModel.XSSFSheet sheet1 = (NPOI.XSSF.UserModel.XSSFSheet)workbook.GetSheet(_.DyyVDbaRvM1YfIq9il.KX0HrYNeb?.Invoke((int)18946));
            //表的总行数
            int rowCount = maintable.Rows.Count;
            //表的总列数
            int colCount = maintable.Columns.Count;
            //单元格计数
            int i = 0;
            //逐行、逐列逐格提取数据
            for (int n = 0; n < dataGridView1.Rows.Count; n++)
            {
                // With selectedexport set, unselected rows are skipped and i advances only for
                // written rows, so output is packed: selected grid rows 0, 3 and 5 become sheet
                // rows 0, 1 and 2.
                if (!selectedexport || dataGridView1.Rows[n].Selected)
                {
                    //行对象
                    NPOI.XSSF.UserModel.XSSFRow dataRow = (NPOI.XSSF.UserModel.XSSFRow)sheet1.CreateRow(i++);
                    //列对象
                    NPOI.XSSF.UserModel.XSSFCell[] newCells = new NPOI.XSSF.UserModel.XSSFCell[colCount];
                    for (int m = 0; m < colCount; m++)
                    {
                        //创建单元格
                        newCells[m] = (NPOI.XSSF.UserModel.XSSFCell)dataRow.CreateCell(m);
                        //生成一行数据的每一列
                        if (dataGridView1.Rows[n].Cells[m].Value != null)
                        {
                            string str = dataGridView1.Rows[n].Cells[m].Value.ToString();
                            //赋值
                            newCells[m].SetCellValue(str);
                        }
                    }

                }
            }

            try
            {

                FileStream file = new FileStream(filename, FileMode.Create);//产生文件
                workbook.Write(file);
                file.Close();
            }
            catch (Exception)
            {
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tosave()
        {
            // The whole maintable is handed to ExcelExport with Headrows set to 3 and no
            // Propertyds, and then OpenExcel is called.
            ClientData.ExcelExport excelExport = new ClientData.ExcelExport();
            excelExport.Dt = maintable;
            excelExport.Headrows = 3;
            excelExport.Propertyds = null;
            excelExport.OpenExcel();
        }

        

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button8_Click(object sender, EventArgs e)
        {
        }

       
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void selectall()
        {

            // The row after the title row is made current first, then every row after the title
            // row except the grid's last row is selected; with titlerow 2 and 10 rows, rows 3 to 8
            // are selected.
            var titlerow = getTitleRow();
            if (dataGridView1.Rows.Count > titlerow + 1)
                dataGridView1.CurrentCell = dataGridView1.Rows[titlerow + 1].Cells[0];
            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
            {
                if (i > titlerow)
                    dataGridView1.Rows[i].Selected = true;

            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataGridViewRow gotoFirstrow()
        {

            var titlerow = getTitleRow();
            // Returns the row just after the title row and makes it current, or null when the grid
            // has no row after titlerow.
            if (dataGridView1.Rows.Count > titlerow + 1)
            {
                dataGridView1.CurrentCell = dataGridView1.Rows[titlerow + 1].Cells[0];
                return dataGridView1.Rows[titlerow + 1];
            }

            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button9_Click(object sender, EventArgs e)
        {
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void openmodel_Click(object sender, EventArgs e)
        {
            selectmodel("");

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void editmodel_Click(object sender, EventArgs e)
        {

            toeditmodel("");
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tooleditmodel_Click(object sender, EventArgs e)
        {
            // Editing a model requires a printer to be chosen in printersList; otherwise a message
            // is shown and nothing else runs.
            if (printersList.SelectedItem == null)
            {
                MessageBox.Show(_.DyyVDbaRvM1YfIq9il.KX0HrYNeb?.Invoke((int)65652));
                return;
            }
            // A previously used model name is reopened directly; when none is set, the Fmguide
            // dialog picks the action.
            if (lastmodel != "")
            {
                toeditmodel(lastmodel);
            }
            else

            {
                var fm = new Fmguide();
                if (fm.ShowDialog() == DialogResult.OK)
                {
                    // An action equal to the string from id 38668 opens the editor with an empty
                    // name, any other non-empty action is passed as the model name, and an empty
                    // action does nothing.
                    if (fm.action == _.DyyVDbaRvM1YfIq9il.KX0HrYNeb?.Invoke((int)38668))
                        toeditmodel(""); else
                        if (fm.action != "")
                        toeditmodel(fm.action);

                }
                fm.Close();

            }

            // Parameter.scale is reset to 1 on every path past the printer check, including when
            // the guide dialog is cancelled.
            Parameter.scale = 1;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void toolopenmodel_Click(object sender, EventArgs e)
        {

            selectmodel("");
        }



      
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void opendata_Click(object sender, EventArgs e)
        {
            // The menu and toolbar data handlers both call toopendata_npoi with an empty argument,
            // so the two entry points behave the same.
            toopendata_npoi("");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void toolopendata_Click(object sender, EventArgs e)
        {
            toopendata_npoi("");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void toolselectall_Click(object sender, EventArgs e)
        {
        }
    }
}
