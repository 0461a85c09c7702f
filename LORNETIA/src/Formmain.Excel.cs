using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using NPOI.SS.UserModel;
using Application = Microsoft.Office.Interop.Excel.Application;

namespace LORNETIA
{
    public partial class Formmain
    {
        /// <summary>
        /// Opens an Excel data file (.xls or .xlsx) into the grid, asking for one when filename is "".
        /// The workbook's active sheet is read.
        /// </summary>
        public bool toopendata_npoi(string filename)
        {
            if (filename == "")
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = "Excel(*.xls;*.xlsx)|*.xls;*.xlsx";
                dialog.InitialDirectory = defaultpath;
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                filename = dialog.FileName;
            }
            IWorkbook workbook = readworkbook(filename);
            // The sheet that was active when the workbook was saved is the one loaded.
            return workbook != null && loadsheet(workbook, filename, workbook.ActiveSheetIndex);
        }

        /// <summary>
        /// Opens the given sheet of an Excel data file into the grid.
        /// </summary>
        public bool openexcelfile(string filename, int sheetIndex)
        {
            IWorkbook workbook = readworkbook(filename);
            return workbook != null && loadsheet(workbook, filename, sheetIndex);
        }

        private IWorkbook readworkbook(string filename)
        {
            try
            {
                // FileShare.ReadWrite lets the file be read while another process, such as Excel,
                // still has it open for writing. The stream is closed as soon as Create returns,
                // so the workbook must not need the stream after that.
                using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    return WorkbookFactory.Create(fs);
                }
            }
            catch (Exception ex)
            {
                // Any open or parse failure is shown to the user and returns null. Both callers
                // then return false without touching the grid or the stored file settings.
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        // Every sheet row becomes a grid row, blank rows too, with each cell's text as Excel shows it.
        private bool loadsheet(IWorkbook workbook, string filename, int sheetIndex)
        {
            // An index outside 0..NumberOfSheets-1 falls back to the first sheet. datafileindex
            // then records 0, not the index that was asked for.
            if (sheetIndex < 0 || sheetIndex >= workbook.NumberOfSheets)
            {
                sheetIndex = 0;
            }
            ISheet sheet = workbook.GetSheetAt(sheetIndex);
            IFormulaEvaluator evaluator = workbook.GetCreationHelper().CreateFormulaEvaluator();
            DataFormatter formatter = new DataFormatter();

            initMaintable(getMaxColumnCount(sheet.GetRowEnumerator()));
            // At most Columns.Count - 1 cells are copied per row, so the table's last column is
            // never filled from the sheet. For example, with 5 columns, cells 0..3 are copied.
            int colcount = maintable.Columns.Count - 1;
            // LastRowNum is the zero-based index of the last row, hence <=. A null row still adds
            // an empty grid row, so grid row r always matches sheet row r.
            for (int r = 0; r <= sheet.LastRowNum; r++)
            {
                System.Data.DataRow newRow = maintable.NewRow();
                IRow row = sheet.GetRow(r);
                if (row != null)
                {
                    // LastCellNum is one past the last cell index, hence <. It is -1 for a row
                    // with no cells, which skips the loop.
                    for (int c = 0; c < colcount && c < row.LastCellNum; c++)
                    {
                        ICell cell = row.GetCell(c);
                        if (cell == null)
                        {
                            continue;
                        }
                        // The evaluator lets formula cells show their computed result. If
                        // formatting or evaluation throws, NPOI's own text for the cell is used
                        // instead.
                        try
                        {
                            newRow[c] = formatter.FormatCellValue(cell, evaluator);
                        }
                        catch
                        {
                            newRow[c] = cell.ToString();
                        }
                    }
                }
                maintable.Rows.Add(newRow);
            }
            dataGridView1.DataSource = maintable;
            setDataGridWidth();

            // These fields change only after the grid is filled, so a failed open leaves the
            // previous data file recorded.
            datafilename = filename;
            datafileindex = sheetIndex;
            lastdatafile = filename;
            defaultpath = Path.GetDirectoryName(filename);
            fromdatabase = false;
            return true;
        }

        /// <summary>
        /// Opens an Excel template in Excel and lists each cell that holds a field key {@field} in ExcelGridlist.
        /// </summary>
        private bool selecExcelModel()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Excel(*.xls;*.xlsx)|*.xls;*.xlsx";
            dialog.InitialDirectory = defaultpath;
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            // Each call starts a new Excel instance. objApp, objBook and objSheet stay open after
            // this method returns.
            objApp = new Application();
            objApp.WorkbookBeforeClose += new AppEvents_WorkbookBeforeCloseEventHandler(app_WorkbookBeforeClose);
            objBook = objApp.Workbooks.Open(dialog.FileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            objSheet = (_Worksheet)objBook.ActiveSheet;

            ExcelGridlist = new ArrayList();
            // The scan runs from A1 for as many rows and columns as UsedRange spans.
            int rows = objSheet.UsedRange.Cells.Rows.Count;
            int cols = objSheet.UsedRange.Cells.Columns.Count;
            for (int r = 1; r <= rows; r++)
            {
                for (int c = 1; c <= cols; c++)
                {
                    object v = objSheet.Cells[r, c].Value;
                    if (v == null)
                    {
                        continue;
                    }
                    string s = v.ToString();
                    // Each {@field} in a cell gives its own entry, all sharing that cell's row,
                    // column and full text. For example, "{@a}-{@b}" adds fields a and b. A key
                    // cannot contain braces.
                    foreach (Match m in Regex.Matches(s, @"\{@([^{}]+)\}"))
                    {
                        ExcelGrid eg = new ExcelGrid();
                        eg.row = r;
                        eg.col = c;
                        eg.field = m.Groups[1].Value;
                        eg.sourcevalue = s;
                        ExcelGridlist.Add(eg);
                    }
                }
            }
            return true;
        }
    }
}
