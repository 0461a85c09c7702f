/*
 * Drives Formmain's data side without showing the window. It opens an xlsx file built with NPOI,
 * opens a template that links to such a file, pastes tab-separated clipboard lines into the grid,
 * and saves the options to the application config file. Private fields and methods are reached by
 * reflection, and the config test writes the file's original text back afterwards.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NPOI.XSSF.UserModel;
using Xunit;

namespace LORNETIA.Tests
{
    public class MainWindowDataTests
    {
        /// <summary>
        /// Both helpers find non-public instance members only, and they fail with a
        /// NullReferenceException when a name is wrong.
        /// </summary>
        static object Field(Formmain fm, string name)
        {
            return typeof(Formmain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fm);
        }

        static object Call(Formmain fm, string name, params object[] args)
        {
            return typeof(Formmain).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(fm, args);
        }

        /// <summary>
        /// Writes a header row and two text data rows into sheet S1, plus one numeric cell, 12.5,
        /// in column E of the first data row. The widest row therefore has five cells.
        /// </summary>
        static string MakeXlsx(string path)
        {
            var wb = new XSSFWorkbook();
            var sh = wb.CreateSheet("S1");
            string[][] rows = { new[] { "姓名", "编号", "数量" }, new[] { "张三", "A001", "3" }, new[] { "李四", "A002", "2" } };
            for (int r = 0; r < rows.Length; r++)
                for (int c = 0; c < rows[r].Length; c++)
                    (sh.GetRow(r) ?? sh.CreateRow(r)).CreateCell(c).SetCellValue(rows[r][c]);
            sh.GetRow(1).CreateCell(4).SetCellValue(12.5);
            using (var fs = File.Create(path)) wb.Write(fs);
            return path;
        }

        static System.Data.DataTable Table(Formmain fm)
        {
            return (System.Data.DataTable)Field(fm, "maintable");
        }

        [Fact]
        public void OpeningAnXlsxFillsTheGridWithLetteredColumnsAndTheStatusColumn()
        {
            // A fixed file name in the temp folder, overwritten on each run.
            string xlsx = MakeXlsx(Path.Combine(Path.GetTempPath(), "i6a-data.xlsx"));
            using (var fm = new Formmain(new string[0]))
            {
                Assert.Null(fm.gotoFirstrow());   // no rows at all: nothing after the (absent) title row
                Assert.True(fm.toopendata_npoi(xlsx));
                var t = Table(fm);
                // Columns are named by letter across the widest row, A to E, followed by the
                // status column 状态. The header row is kept as row 0, so there are three rows in
                // all.
                Assert.Equal(new[] { "A", "B", "C", "D", "E", "状态" }, t.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
                Assert.Equal(3, t.Rows.Count);
                Assert.Equal("李四", t.Rows[2]["A"]);
                // The numeric cell comes back as the text "12.5".
                Assert.Equal("12.5", t.Rows[1]["E"]);
                Assert.Equal(xlsx, fm.datafilename);
                // Once data is loaded, the first row after the title row is index 1.
                Assert.Equal(1, fm.gotoFirstrow().Index);
            }
        }

        [Fact]
        public void OpeningATemplateOpensItsLinkedDataFile()
        {
            string dir = Path.Combine(Path.GetTempPath(), "i6a-tpl");
            Directory.CreateDirectory(dir);
            string xlsx = MakeXlsx(Path.Combine(dir, "rows.xlsx"));
            // The template file takes the extension Parameter.m47. Datafilename and Datafileindex
            // are saved with it, so opening the template loads that xlsx.
            string tpl = Path.Combine(dir, "label" + Parameter.m47);
            var list = new GraphicsList();
            list.Datafilename = xlsx;
            list.Datafileindex = 0;
            new Serializer().SerializeObject(tpl, list);
            using (var fm = new Formmain(new string[0]))
            {
                // After opentemplate runs with the flag true, selectedmodel holds the path and the
                // linked file's rows are in the table, with 张三 in row 1.
                Call(fm, "opentemplate", tpl, true);
                Assert.Equal(tpl, Field(fm, "selectedmodel"));
                Assert.Equal(xlsx, fm.datafilename);
                Assert.Equal("张三", Table(fm).Rows[1]["A"]);
            }
        }

        [Fact]
        public void PastingSpreadsheetLinesAddsTheRowsTheyNeed()
        {
            using (var fm = new Formmain(new string[0]))
            {
                // Five letter columns plus the rows x and y. CreateControl makes the window
                // handles without showing the form, so the grid builds its rows from the bound
                // table before the current cell is set.
                fm.initMaintable(5);
                var t = Table(fm);
                t.Rows.Add("x");
                t.Rows.Add("y");
                fm.dataGridView1.DataSource = t;
                fm.CreateControl();
                // Three lines of two tab-separated cells each; the trailing line break adds no
                // fourth row.
                Clipboard.SetText("a\tb\r\nc\td\r\ne\tf\r\n");
                fm.dataGridView1.CurrentCell = fm.dataGridView1[0, 1];
                // Ctrl+V goes straight to the KeyDown handler with a null sender. Row x keeps
                // DBNull in B, which prints as an empty string in the "x|" entry.
                Call(fm, "dataGridView1_KeyDown", null, new KeyEventArgs(Keys.Control | Keys.V));
                // Pasted from the last row: it is overwritten, and the grid grows by the lines after it.
                Assert.Equal(new[] { "x|", "a|b", "c|d", "e|f" }, t.Rows.Cast<System.Data.DataRow>().Select(r => r["A"] + "|" + r["B"]));
            }
        }

        [Fact]
        public void OptionsAreSavedUnderTheKeysThatTheNextStartReads()
        {
            // The config file's text is kept first, so the finally block can write it back
            // whatever the test changes.
            var path = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath;
            string saved = File.ReadAllText(path);
            try
            {
                using (var fm = new Formmain(new string[0]))
                {
                    ((CheckBox)Field(fm, "checkBox1")).Checked = false;
                    ((CheckBox)Field(fm, "cbxscanprint")).Checked = false;
                    ((TextBox)Field(fm, "txtnumber")).Text = "0007";
                    // Enter in txtnumber saves the number. toolopenscanprint_Click turns scan
                    // print on, even though its box was just cleared, and
                    // menuitem_setstartguide_Click turns the start guide on.
                    Call(fm, "txtnumber_KeyPress", null, new KeyPressEventArgs('\r'));
                    Call(fm, "toolopenscanprint_Click", null, EventArgs.Empty);
                    Call(fm, "menuitem_setstartguide_Click", null, EventArgs.Empty);
                    fm.printersList.Items.Add("P1");
                    fm.printersList.SelectedIndex = 0;
                    ((ListBox)Field(fm, "lstTemplate")).Items.AddRange(new object[] { "a.fpa", "a.fpa;b.fpa" });
                    // The template list is stored joined by commas, so an entry that holds ";"
                    // stays one entry.
                    Call(fm, "saveCommonTemplate");
                }
                // The configuration is opened again from disk, so the checked values are the 是/否
                // text actually written.
                var s = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings;
                Assert.Equal("否", s["DoubleClickToPrint"].Value);
                Assert.Equal("否", s["EnableScanDetail"].Value);
                Assert.Equal("0007", s["DefaultPrintNumber"].Value);
                Assert.Equal("是", s["EnableScanPrint"].Value);
                Assert.Equal("是", s["ShowTemplateSelection"].Value);
                Assert.Equal("P1", s["printername"].Value);
                Assert.Equal(new[] { "a.fpa", "a.fpa;b.fpa" }, s["commonlyusedtemplates"].Value.Split(','));
            }
            finally
            {
                File.WriteAllText(path, saved);
            }
        }
    }
}
