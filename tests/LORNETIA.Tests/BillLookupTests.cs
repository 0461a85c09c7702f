/*
 * Tests the bill forms' private handlers by reflection, on grids bound to DataTables built in
 * memory. Bind fills a table and binds it to a form's grid, and it has to run before a handler is
 * called. Get and Call then reach the form's private fields and methods. ExportTo answers each
 * SaveFileDialog through a timer that fills in the file name and clicks Save, and it collects the
 * text of any message box shown. Export reads back the workbook that was written. The template
 * test changes the program's config file and puts back its text in a finally block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace LORNETIA.Tests
{
    // The bill forms run on a database that Mono cannot open; these drive their own methods on
    // grids filled in place of the database, and never construct a Database (its OleDb would).
    public class BillLookupTests
    {
        [Fact]
        public void LookupTableExportWritesTheGridToXlsx()
        {
            var fm = new FieldSetup();
            var grid = Bind(fm, "dataGridView2", Table("F1", "F2"), new[] { "甲", "3" }, new[] { "乙", "4" });
            grid.AutoGenerateColumns = false;
            grid.Columns.Clear();
            // The expected header row is A, B, not the table's F1, F2, so the export takes header
            // text from these grid columns, not from the DataTable.
            grid.Columns.AddRange(NoDb().GetMainTableColsVar(2)); // as openDataTableMain lays it out
            ISheet sheet = Export(fm, "btntoexcel_Click");
            Assert.Equal(new[] { "A", "B" }, Row(sheet, 0));
            Assert.Equal(new[] { "甲", "3" }, Row(sheet, 1));
            Assert.Equal(new[] { "乙", "4" }, Row(sheet, 2));
        }

        [Fact]
        public void StockExportKeepsTheSummedLastColumn()
        {
            var fm = new Fmstock();
            Bind(fm, "dataGridView", Table("A", "B"), new[] { "螺丝", "12" });
            // Row 0 is the header, so row 1 holds the first data row.
            Assert.Equal(new[] { "螺丝", "12" }, Row(Export(fm, "btnexport_Click"), 1));
        }

        [Fact]
        public void TemplateExportFillsEveryPlaceholderOfACell()
        {
            var fm = new Fmlookup();
            DataGridView grid = Bind(fm, "dataGridView", Table("b1", "b2"), new[] { "X01", "12.5" });
            DataGridViewRow row = grid.Rows[0];
            // The letter in a placeholder picks a grid column by position: A reads b1 and B reads
            // b2. A format after the comma is applied, so 12.5 with 0.00 gives 12.50.
            Assert.Equal("X01", Call(fm, "ReplaceKey", "%%A%", row, 2));
            Assert.Equal("No.X01 / 12.50", Call(fm, "ReplaceKey", "No.%%A% / %%B,0.00%", row, 2));
            ICell cell = new XSSFWorkbook().CreateSheet().CreateRow(0).CreateCell(0);
            // With NUMBER the cell gets a numeric value rather than text, so 12.5 reads back as a
            // double.
            Call(fm, "ReplaceCell", "%%B,NUMBER%", row, 2, cell);
            Assert.Equal(12.5, cell.NumericCellValue);
        }

        [Fact]
        public void TemplateExportSaysWhenTheTemplateOrTheTargetFails()
        {
            // The directory name is unique, and the directory is deleted in finally with all its
            // files.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string template = Path.Combine(dir, "t.xlsx"), target = Path.Combine(dir, "out.xlsx");
            var book = new XSSFWorkbook();
            book.CreateSheet().CreateRow(0).CreateCell(0).SetCellValue("No.%%A%");
            using (var fs = File.Create(template)) book.Write(fs);
            // The handler reads its template path from the excelprintfilepath setting. The whole
            // config text is kept so it can be restored even when an assertion fails. The setting
            // must already exist, or the indexer yields null.
            Configuration cfg = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            string saved = File.ReadAllText(cfg.FilePath);
            try
            {
                var fm = new Fmlookup();
                DataGridView grid = Bind(fm, "dataGridView", Table("b1"), new[] { "X01" });
                grid.CurrentCell = grid[0, 0];
                cfg.AppSettings.Settings["excelprintfilepath"].Value = template;
                cfg.Save();
                // Exactly one message is expected, so any extra box shown during the export fails
                // the test.
                Assert.Equal(new[] { "转换成功" }, ExportTo(fm, "toolexecelExport_Click", target));
                using (var fs = File.OpenRead(target))
                    Assert.Equal("No.X01", new XSSFWorkbook(fs).GetSheetAt(0).GetRow(0).GetCell(0).StringCellValue);
                // A target that cannot be written is not reported as converted.
                Assert.NotEqual(new[] { "转换成功" }, ExportTo(fm, "toolexecelExport_Click", Path.Combine(dir, "none", "out.xlsx")));
                // A template that is no workbook is reported, and nothing is written.
                File.WriteAllText(template, "text");
                // The target is removed first, so the File.Exists check afterwards shows the
                // failed run wrote nothing.
                File.Delete(target);
                Assert.Equal(new[] { "对应的Excel源文件不存在，请选择" }, ExportTo(fm, "toolexecelExport_Click", target));
                Assert.False(File.Exists(target));
            }
            finally
            {
                File.WriteAllText(cfg.FilePath, saved);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void GroupSumsTakeTwoLetterColumns()
        {
            var fm = new Fmlookup();
            ListBox numbers = Get<ListBox>(fm, "lbxnumberfield"), groups = Get<ListBox>(fm, "lbxgroup");
            numbers.Items.AddRange(new object[] { "B-数量", "AB-金额" });
            groups.Items.AddRange(new object[] { "AA-客户", "B-数量" });
            numbers.SetSelected(0, true); numbers.SetSelected(1, true);
            groups.SetSelected(0, true); groups.SetSelected(1, true);
            // The letters before '-' count like spreadsheet columns, A=1 up to Z=26, then AA=27
            // and AB=28. This gives b2 for B and b28 for AB.
            string sums = (string)Call(fm, "getnumberfield");
            Assert.Equal("b2,b28", sums);
            // The group B maps to b2, which is already among the sums, so only AA's b27 is left.
            Assert.Equal("b27", Call(fm, "getgroupbyfield2", sums));
        }

        [Fact]
        public void DisplayPairJoinsTheLookupColumnAndTheBillField()
        {
            var fm = new FieldSetup();
            ComboBox lookup = Get<ComboBox>(fm, "comboBox1");
            lookup.Items.Add("C 名称");
            lookup.SelectedIndex = 0;
            fm.comboBox2.Items.Add("D-客户名称");
            fm.comboBox2.SelectedIndex = 0;
            Call(fm, "button4_Click", null, EventArgs.Empty);
            // The lookup's first token, C, and the bill field's letter, D, are joined into a
            // fragment of a like clause.
            Assert.Equal("C%' or lookupnames like '%D", Get<TextBox>(fm, "textBox1").Text);
        }

        [Fact]
        public void InsertedAndDeletedFieldsMoveTheirOwnSettingsAndKeepTheirType()
        {
            // The field table as Setup/YF.sql makes it: the editor moves its columns by position.
            string sql = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Setup", "YF.sql"));
            // The column list is taken from the CREATE TABLE statement. Each definition keeps its
            // first word without brackets, so the table's column order matches the script's.
            string cols = System.Text.RegularExpressions.Regex.Match(sql, @"CREATE TABLE z_w_billdefine \((.*)\);").Groups[1].Value;
            DataTable design = Table(cols.Split(',').Select(c => c.Trim().Split(' ')[0].Trim('[', ']')).ToArray());
            foreach (string letter in new[] { "A", "B", "C", "D" })
            {
                DataRow r = design.Rows.Add();
                r["A"] = letter; r["B"] = "t" + letter; r["在正常输入框直接输入时的拷贝下拉菜单"] = "cp" + letter;
                r["billtype"] = "1"; r["tablename"] = "mainfield";
            }
            var fm = new Fmfielddefine();
            // Setting the private table lets the editor work on these rows and never load its own.
            typeof(Fmfielddefine).GetField("maindesign", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(fm, design);
            DataGridView grid = Bind(fm, "dataGridView", design);
            grid.CurrentCell = grid.Rows[1].Cells[0];
            Call(fm, "toolInsertBlank_Click", null, EventArgs.Empty);
            // Rows from the current one down shift one place. The blank takes row 1, and D's
            // values fall off the end because the row count stays at 4.
            Assert.Equal(new[] { "tA", "", "tB", "tC" }, design.Rows.Cast<DataRow>().Select(r => r["B"].ToString()));
            Assert.Equal(new[] { "cpA", "", "cpB", "cpC" }, design.Rows.Cast<DataRow>().Select(r => r["在正常输入框直接输入时的拷贝下拉菜单"].ToString()));
            Call(fm, "toolDeleteRow_Click", null, EventArgs.Empty);
            // Deleting row 1 shifts the later rows up, and the last row keeps its old tC. The
            // letters in column A and the billtype and tablename columns are not moved.
            Assert.Equal(new[] { "tA", "tB", "tC", "tC" }, design.Rows.Cast<DataRow>().Select(r => r["B"].ToString()));
            Assert.Equal(new[] { "A", "B", "C", "D" }, design.Rows.Cast<DataRow>().Select(r => r["A"].ToString()));
            Assert.All(design.Rows.Cast<DataRow>(), r => Assert.Equal("1 mainfield", r["billtype"] + " " + r["tablename"]));
        }

        static Database NoDb()
        {
            // No constructor or field initializer runs, so every field holds its default and no
            // connection is opened.
            return (Database)FormatterServices.GetUninitializedObject(typeof(Database));
        }

        static DataTable Table(params string[] cols)
        {
            var t = new DataTable();
            foreach (string c in cols) t.Columns.Add(c);
            return t;
        }

        static DataGridView Bind(Form fm, string gridName, DataTable t, params string[][] rows)
        {
            foreach (string[] r in rows) t.Rows.Add(r);
            var grid = Get<DataGridView>(fm, gridName);
            // With no new-row placeholder, grid rows match table rows one for one. The grid gets
            // its own BindingContext so binding takes effect on a form that is never shown.
            grid.AllowUserToAddRows = false;
            grid.BindingContext = new BindingContext();
            grid.DataSource = t;
            return grid;
        }

        // Answers the SaveFileDialog that the export opens with a fresh path, then reads the file.
        static ISheet Export(Form fm, string handler)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            try { ExportTo(fm, handler, path); }
            catch (TargetInvocationException e) when (e.InnerException is Win32Exception) { } // no program here opens the file afterwards
            // The sheet is read fully into memory, so it stays readable after the stream closes.
            // The file is deleted even when the read throws.
            try { using (var fs = File.OpenRead(path)) return new XSSFWorkbook(fs).GetSheetAt(0); }
            finally { File.Delete(path); }
        }

        // Runs an export handler, answering its SaveFileDialog with path; returns the messages it shows.
        static List<string> ExportTo(Form fm, string handler, string path)
        {
            var shown = new List<string>();
            // A WinForms timer ticks on the UI thread, so it keeps running inside the modal loop
            // of the dialog that the handler blocks on.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The open forms are copied first because closing a form changes
                // Application.OpenForms.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    var text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    // Only a ComboBox of that exact type with an editable drop-down counts as the
                    // file name box, so derived combo boxes are skipped.
                    var name = All(f).OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                    var save = All(f).OfType<Button>().FirstOrDefault(b => b.Text == "Save");
                    // A form with a private msgbox_text field counts as a message box. Its text is
                    // recorded and the form is closed. The name.Text check stops the same save
                    // dialog from being clicked again on every tick.
                    if (text != null) { shown.Add((string)text.GetValue(f)); f.Close(); }
                    else if (name != null && save != null && name.Text != path) { name.Text = path; save.PerformClick(); }
                }
            };
            timer.Start();
            try { Call(fm, handler, null, EventArgs.Empty); }
            finally { timer.Dispose(); }
            return shown;
        }

        static string[] Row(ISheet sheet, int i)
        {
            // Each cell is read as a string, so the exported cells must hold text, not numbers.
            return sheet.GetRow(i).Cells.Select(c => c.StringCellValue).ToArray();
        }

        static IEnumerable<Control> All(Control c)
        {
            // Walks depth first and lists each parent before its children.
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        }

        static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        static object Call(object o, string method, params object[] args)
        {
            // Only non-public instance methods are searched. Any exception the method throws
            // arrives wrapped in a TargetInvocationException.
            return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }
    }
}
