using System.Data;
using System.IO;
using System.Windows.Forms;
using NPOI.SS.UserModel;

namespace LORNETIA
{
    /// <summary>
    /// The import side of the forms' tosave_npoi: reads a picked .xlsx/.xls whose row 0 holds the
    /// headers and adds each later row to table, cell j going to grid column j (a value the column
    /// cannot take is left empty).
    /// </summary>
    static class ExcelImport
    {
        public static int Fill(DataTable table, DataGridView grid)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "excel(*.xlsx;*.xls)|*.xlsx;*.xls";
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return -1;
            }
            IWorkbook book;
            using (FileStream fs = File.OpenRead(dlg.FileName))
            {
                book = WorkbookFactory.Create(fs);
            }
            ISheet sheet = book.GetSheetAt(0);
            IFormulaEvaluator ev = book.GetCreationHelper().CreateFormulaEvaluator();
            DataFormatter fmt = new DataFormatter();
            int count = 0;
            for (int i = 1; i <= sheet.LastRowNum; i++)
            {
                IRow row = sheet.GetRow(i);
                if (row == null)
                {
                    continue;
                }
                DataRow dr = table.NewRow();
                for (int j = 0; j < row.LastCellNum && j < grid.ColumnCount; j++)
                {
                    string p = grid.Columns[j].DataPropertyName;
                    string v = fmt.FormatCellValue(row.GetCell(j), ev);
                    try
                    {
                        if (v != "" && table.Columns.Contains(p))
                        {
                            dr[p] = v;
                        }
                    }
                    catch (System.ArgumentException)
                    {
                    }
                }
                table.Rows.Add(dr);
                count++;
            }
            return count;
        }
    }
}
