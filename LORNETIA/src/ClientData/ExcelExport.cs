/*
 * Writes a DataTable, plus free-standing cell texts, into a new Excel workbook through Office
 * interop. Callers register texts with AddGrid, set Dt (which marks every column as shown) and may
 * then clear entries of disp. OpenExcel then writes the texts, a caption row at Headrows with data
 * rows beneath it, onto the active sheet or a new sheet named by Modalname, and leaves Excel open
 * and visible.
 */
using Excel = Microsoft.Office.Interop.Excel;
using System.Collections;

using System.Data;
namespace ClientData
{
    public class ExcelGrid
    {
        public int row;
        public int col;
        public string text;
        public ExcelGrid()
        { }
    }
    public class ExcelLineGrid
    {
        public string r1;
        public string r2;
        public int width;
        public ExcelLineGrid()
        { }
    }
    public class ExcelExport
    {
        DataSet propertyds;
        DataTable dt;
        /// <summary>
        /// The 1-based sheet row that gets the column captions; data starts one row below it.
        /// </summary>
        int headrows = 3;
        string modalname = "";

        /// <summary>
        /// Holds one flag per Dt column; false keeps that column off the sheet.
        /// </summary>
        public bool[] disp;
        private ArrayList ExcelGridlist = new ArrayList();
        
        private ArrayList  ExcelHLine = new ArrayList();
        private ArrayList ExcelVLine = new ArrayList();

        public string Modalname
        {
            set { modalname = value; }
        }
        public int Headrows
        {
            set { headrows = value; }
        }
       

        public DataSet Propertyds
        {
            get
            {
                return propertyds;
            }
            set
            {
                propertyds= value;
            }
        }

   

        public DataTable Dt
        {
            get
            {
                return dt;

            }
            set
            {
                dt = value;
                if (dt !=null)
                {
                    // Reassigning Dt rebuilds disp with every column shown, so any hiding must be
                    // done after setting Dt. A null table leaves disp as it was.
                    int columnc = dt.Columns.Count;
                    disp = new bool[columnc];
                    for (int i = 0; i < columnc; i++)
                    {
                        disp[i] = true;
                    }
                }
                
            }
        }


        public void AddHLine( string r1, string r2, int width)
        {
            ExcelLineGrid excellinegrid = new ExcelLineGrid();
            excellinegrid.r1 = r1;
            excellinegrid.r2 = r2;
            excellinegrid.width = width;
            ExcelHLine.Add(excellinegrid);
        }

        public void AddVLine(string r1, string r2, int width)
        {
            ExcelLineGrid excellinegrid = new ExcelLineGrid();
            excellinegrid.r1 = r1;
            excellinegrid.r2 = r2;
            excellinegrid.width = width;
            ExcelVLine.Add(excellinegrid);
        }

        public void AddGrid (int row, int col, string text)
        {
            ExcelGrid excelgrid = new ExcelGrid();
            excelgrid.row = row;
            excelgrid.col = col;
            excelgrid.text = text;
            ExcelGridlist.Add(excelgrid);
        }



        /// <summary>
        /// Scans the rows in order and returns the index of the first row whose field equals
        /// keyvalue as a string, or -1 when none match. The field's values are cast to string, so
        /// they must be strings.
        /// </summary>
        private int locate(DataTable atb, string field, string keyvalue)
        {
            for (int i = 0; i < atb.Rows.Count; i++)
            {
                if ((string)atb.Rows[i][field] == keyvalue)
                    return i;
            }
            return -1;
        }



        /// <summary>
        /// Puts the AddGrid texts, then the shown columns of Dt (captions in row Headrows, data
        /// below) on a sheet named Modalname, and shows Excel.
        /// </summary>
        public void OpenExcel()
        {
            Excel.Application app = new Excel.Application();
            Excel._Workbook wb = app.Workbooks.Add(System.Reflection.Missing.Value);
            // An empty Modalname writes into the workbook's active sheet; any other value gets a
            // new sheet with that name.
            Excel._Worksheet ws = modalname == "" ? (Excel._Worksheet)wb.ActiveSheet : getWorkSheet(wb, modalname);
            foreach (ExcelGrid g in ExcelGridlist)
            {
                // Grid texts go first, so a caption or value that lands on the same cell
                // overwrites them.
                ws.Cells[g.row, g.col] = g.text;
            }
            int c = 0;
            for (int j = 0; j < dt.Columns.Count; j++)
            {
                if (!disp[j])
                {
                    continue;
                }
                // c counts only shown columns, so hidden ones leave no gap. With disp
                // {true,false,true} and Headrows 3, captions land in row 3, columns 1 and 2, and
                // data starts at row 4.
                c++;
                ws.Cells[headrows, c] = dt.Columns[j].Caption;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ws.Cells[headrows + 1 + i, c] = dt.Rows[i][j].ToString();
                }
            }
            app.Visible = true;
        }

        private Excel._Worksheet getWorkSheet(Excel._Workbook excelWorkbook, string name)
        {
            Excel._Worksheet excelWorksheet = excelWorkbook.Sheets.Add(System.Reflection.Missing.Value, System.Reflection.
                Missing.Value, System.Reflection.Missing.Value, Excel.XlSheetType.xlWorksheet);
            excelWorksheet.Name = name;
            excelWorksheet.Name = excelWorksheet.Name;
            return excelWorksheet;
        }



    }
}
