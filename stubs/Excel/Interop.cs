// Stand-in for Microsoft.Office.Interop.Excel: Excel is a host program that is not on this machine (no COM).
// Plain in-memory workbooks with only the members LORNETIA calls; no file is read or written and PrintOut prints nothing.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSheetType { xlWorksheet = -4167 }

    public delegate void AppEvents_WorkbookBeforeCloseEventHandler(Workbook Wb, ref bool Cancel);

    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();
        public bool Visible { get; set; }
        public event AppEvents_WorkbookBeforeCloseEventHandler WorkbookBeforeClose;

        public _Worksheet ActiveSheet => Workbooks.Count > 0 ? Workbooks[Workbooks.Count - 1].ActiveSheet : null;
        public Range Cells => ActiveSheet?.Cells;

        public void Quit()
        {
            foreach (Workbook wb in Workbooks.ToArray())
            {
                bool cancel = false;
                WorkbookBeforeClose?.Invoke(wb, ref cancel);
                if (cancel) return;
                Workbooks.Remove(wb);
            }
        }
    }

    public class Workbooks : List<Workbook>
    {
        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null,
            object Password = null, object WriteResPassword = null, object IgnoreReadOnlyRecommended = null,
            object Origin = null, object Delimiter = null, object Editable = null, object Notify = null,
            object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
        {
            var wb = new Workbook { FullName = Filename };
            base.Add(wb);
            return wb;
        }

        public Workbook Add(object Template)
        {
            var wb = new Workbook();
            base.Add(wb);
            return wb;
        }
    }

    public class _Workbook
    {
        public string FullName { get; set; }
        public bool Saved { get; set; }
        public Sheets Sheets { get; } = new Sheets();
        public _Worksheet ActiveSheet => Sheets.Active;
    }

    public class Workbook : _Workbook { }

    public class Sheets : List<_Worksheet>
    {
        internal _Worksheet Active;

        public _Worksheet Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            var ws = new _Worksheet(this) { Name = "Sheet" + (base.Count + 1) };
            Insert(0, ws);
            Active = ws;
            return ws;
        }

        public Sheets() { Add(); }
    }

    public class _Worksheet
    {
        readonly Sheets sheets;
        internal readonly Dictionary<long, object> values = new Dictionary<long, object>();
        internal _Worksheet(Sheets owner) { sheets = owner; }

        public string Name { get; set; }
        public Range Cells => new Range(this, 0, 0);
        public Range UsedRange => new Range(this, 0, 0);
        public void Activate() { sheets.Active = this; }

        public void PrintOut(object From = null, object To = null, object Copies = null, object Preview = null,
            object ActivePrinter = null, object PrintToFile = null, object Collate = null, object PrToFileName = null,
            object IgnorePrintAreas = null) { }
    }

    // A single cell, or (row 0, column 0) the used area of a sheet; Rows and Columns of the used area count them.
    public class Range
    {
        readonly _Worksheet sheet;
        readonly int row, col;
        readonly object pending;
        internal Range(_Worksheet ws, int r, int c) { sheet = ws; row = r; col = c; }
        Range(object v) { pending = v; }

        public static implicit operator Range(string v) => new Range(v);

        public Range this[object RowIndex, object ColumnIndex]
        {
            get { return new Range(sheet, System.Convert.ToInt32(RowIndex), System.Convert.ToInt32(ColumnIndex)); }
            set { new Range(sheet, System.Convert.ToInt32(RowIndex), System.Convert.ToInt32(ColumnIndex)).Value = value?.pending; }
        }

        long Key => (long)row << 32 | (uint)col;

        public object Value
        {
            get { object v; return sheet.values.TryGetValue(Key, out v) ? v : null; }
            set { if (value == null) sheet.values.Remove(Key); else sheet.values[Key] = value; }
        }

        public Range Cells => this;
        public Range Rows => new Range(sheet, -1, 0);
        public Range Columns => new Range(sheet, 0, -1);

        public int Count
        {
            get
            {
                int n = 0;
                foreach (long k in sheet.values.Keys)
                    n = System.Math.Max(n, row == -1 ? (int)(k >> 32) : (int)(k & 0xffffffff));
                return n;
            }
        }
    }
}
