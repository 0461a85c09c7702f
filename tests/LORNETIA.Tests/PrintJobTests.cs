/*
 * Runs the main window's print, export, preview and scan commands end to end on a table of one
 * title row and three data rows, using a one-text template bound to column A. Run starts a timer
 * that answers each modal dialog as it opens, first through a per-test callback and then with a
 * default answer, so handlers can be called as from the toolbar. Pages are counted by swapping in
 * a preview controller and a PrintPage hook, and written files are checked in a per-test folder.
 * xUnit builds a new instance for each test and disposes it afterwards, so every test gets its own
 * window, table and folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace LORNETIA.Tests
{
    // The main window's print jobs, driven as a user does: its dialogs are answered by a timer.
    // Needs the setup's CUPS queues (PDF and 转换成PDF文件).
    public class PrintJobTests : IDisposable
    {
        /// <summary>
        /// The print-to-file queue; "PDF", used further down, is the other queue.
        /// </summary>
        const string PdfPrinter = "转换成PDF文件";
        readonly string dir = Path.Combine(Path.GetTempPath(), "lornetia-print-" + Guid.NewGuid().ToString("N"));
        readonly Formmain fm = new Formmain(new string[0]);
        readonly DataTable table;
        /// <summary>
        /// Dialogs already handled. The list is kept across Run calls in one test, so no dialog is
        /// answered twice, and the fast-print check counts the option dialogs in it.
        /// </summary>
        readonly List<Form> answered = new List<Form>();

        public PrintJobTests()
        {
            Directory.CreateDirectory(dir);
            fm.initMaintable(10);
            table = (DataTable)Get("maintable");
            // Row 0 is the title row. Rows 1 to 3 hold the name in column A, the category in B and
            // the file name in C.
            foreach (var r in new[] { "名称|分类|文件", "r1|x|f1", "r2|x|f2", "r3|y|f3" })
            {
                table.Rows.Add(r.Split('|'));
            }
            fm.dataGridView1.DataSource = table;
            fm.CreateControl();
            foreach (string p in PrinterSettings.InstalledPrinters)
            {
                fm.printersList.Items.Add(p);
            }
            // Every test starts with template t1, which has no category.
            Call("opentemplate", Template("t1", ""), false);
        }

        public void Dispose()
        {
            fm.Dispose();
            Directory.Delete(dir, true);
        }

        // A template as the designer saves it: one DrawText bound to column A.
        string Template(string name, string category)
        {
            var list = new GraphicsList();
            list.category = category;
            // A text at (20, 20) in 宋体 12 pt with width 300. Field A makes it show column A.
            var text = new DrawText(20, 20, "宋体", 12f);
            text.宽度 = 300;
            text.Field = DrawObject.Fields.A;
            list.Add(text);
            // One file per name in the test folder; a second call with the same name overwrites
            // it.
            string file = Path.Combine(dir, name + ".tdz");
            new Serializer().SerializeObject(file, list);
            return file;
        }

        object Get(string name)
        {
            return typeof(Formmain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fm);
        }

        void Set(string name, object value)
        {
            typeof(Formmain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(fm, value);
        }

        void Call(string name, params object[] args)
        {
            typeof(Formmain).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(fm, args);
        }

        // Runs a main-window method; each dialog it opens goes to answer, then gets the default answer:
        // OK for the program's dialogs, the test folder for a folder dialog, Close for the rest.
        void Run(string method, Action<Form> answer = null)
        {
            // A Windows Forms timer ticks on the UI thread. The modal dialog's own message loop
            // keeps it ticking while Call is blocked inside ShowDialog.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // ToList copies the forms before any are answered, because closing a form changes
                // Application.OpenForms.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !answered.Contains(f)).ToList())
                {
                    answered.Add(f);
                    answer?.Invoke(f);
                    // A private field named owner marks a window built for a common dialog. When
                    // that dialog is a folder browser, it is pointed at the test folder first.
                    var owner = f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (owner != null && owner.GetValue(f) is FolderBrowserDialog)
                    {
                        ((FolderBrowserDialog)owner.GetValue(f)).SelectedPath = dir;
                    }
                    // The program's option and export dialogs and any common-dialog window are
                    // accepted with their default button; every other modal form, such as a
                    // preview, is closed.
                    if (f is FmPrintOption || f is FmExportToImage || owner != null)
                    {
                        ((Button)f.AcceptButton).PerformClick();
                    }
                    else
                    {
                        f.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                Call(method, null, EventArgs.Empty);
            }
            finally
            {
                // The timer is disposed even when the method throws, so it never outlives the
                // call.
                timer.Dispose();
            }
        }

        static T Find<T>(Form f, string name) where T : Control
        {
            // Searches child controls at any depth and takes the first match; a missing name
            // throws.
            return (T)f.Controls.Find(name, true)[0];
        }

        // Counts the pages of the PrintDocument the code built and reads the template text on each.
        void Hook(PrintDocument pd, List<string> pages)
        {
            // PreviewPrintController renders pages in memory, so nothing reaches a printer. The
            // hook goes in once the code has built the document and records element 0's text for
            // each page.
            pd.PrintController = new PreviewPrintController();
            pd.PrintPage += (s, e) => pages.Add(((GraphicsList)Get("graphicsList"))[0].Text);
        }

        [Fact]
        public void PrintingARangeGivesAPagePerRowAndMarksEachRow()
        {
            // The print-to-file printer asks for a file-name column after building its PrintDocument: the hook goes in there.
            fm.printersList.SelectedItem = PdfPrinter;
            var pages = new List<string>();
            Run("toolprint_Click", f =>
            {
                if (f is FmPrintOption)
                {
                    // radioButton3 with 2 and 4 selects rows 2 to 4 counted from 1, which are the
                    // three data rows after the title row. Fast print is ticked here, so the
                    // second run shows no options dialog.
                    Find<RadioButton>(f, "radioButton3").Checked = true;
                    Find<TextBox>(f, "textBox1").Text = "2";
                    Find<TextBox>(f, "textBox2").Text = "4";
                    Find<CheckBox>(f, "chbfastprint").Checked = true;
                }
                if (f is FmExportToImage)
                {
                    Hook((PrintDocument)Get("pd"), pages);
                }
            });
            Assert.Equal(new[] { "r1", "r2", "r3" }, pages);
            Assert.False(((PrintDocument)Get("pd")).DefaultPageSettings.Landscape);
            // Each printed row gets 已打 in its 状态 cell.
            Assert.All(fm.dataGridView1.Rows.Cast<DataGridViewRow>().Skip(1).Take(3), r => Assert.Equal("已打", r.Cells["状态"].Value));
            // Fast print: no options dialog, the same rows again.
            pages.Clear();
            Run("toolprint_Click", f => { if (f is FmExportToImage) Hook((PrintDocument)Get("pd"), pages); });
            Assert.Equal(new[] { "r1", "r2", "r3" }, pages);
            // Two print runs, but only the first one showed an options dialog.
            Assert.Single(answered.OfType<FmPrintOption>());
        }

        [Fact]
        public void PdfPrinterWritesAFilePerRowNamedFromAColumn()
        {
            fm.printersList.SelectedItem = PdfPrinter;
            Run("toolprint_Click", f =>
            {
                // With radioButton2, and the column box changed from A to C, file names come from
                // column C: f1 to f3, one PDF per data row.
                if (f is FmPrintOption) Find<RadioButton>(f, "radioButton2").Checked = true;
                if (f is FmExportToImage) f.Controls.OfType<TextBox>().First(t => t.Text == "A").Text = "C";
            });
            Assert.Equal(new[] { "f1.pdf", "f2.pdf", "f3.pdf" }, Directory.GetFiles(dir, "*.pdf").Select(Path.GetFileName).OrderBy(n => n));
            // Each PDF must also be non-empty.
            Assert.All(Directory.GetFiles(dir, "*.pdf"), f => Assert.True(new FileInfo(f).Length > 0));
        }

        [Fact]
        public void ExportWritesAPngPerSelectedRow()
        {
            for (int i = 1; i < 4; i++) fm.dataGridView1.Rows[i].Selected = true;
            // Data rows 1 to 3 are selected, so one PNG is written per row, named from column A,
            // at the 100 dpi typed into the dialog.
            Run("pinttoimage_Click", f => { if (f is FmExportToImage) ((FmExportToImage)f).txtdpi.Text = "100"; });
            Assert.Equal(new[] { "r1.png", "r2.png", "r3.png" }, Directory.GetFiles(dir, "*.png").Select(Path.GetFileName).OrderBy(n => n));
            using (var png = new Bitmap(Path.Combine(dir, "r1.png")))
            {
                // At 100 dpi, 400 pixels is 4 inches.
                Assert.Equal(400, png.Width);
                // White paper with the row's text drawn on it.
                var colours = new HashSet<Color>();
                // Every second pixel in both directions is sampled. White plus at least one other
                // colour shows that text was drawn on the page.
                for (int x = 0; x < png.Width; x += 2) for (int y = 0; y < png.Height; y += 2) colours.Add(png.GetPixel(x, y));
                Assert.Contains(Color.White.ToArgb(), colours.Select(c => c.ToArgb()));
                Assert.True(colours.Count > 1);
            }
        }

        [Fact]
        public void CategoryPreviewShowsTheFirstGroupOncePerTemplate()
        {
            fm.printersList.SelectedItem = "PDF";
            // Multi-template mode uses t1, rewritten with category B, and t2, also in B. The
            // selected rows' 分类 values are x, x and y, so the first group is r1 and r2, and one
            // preview per template is expected.
            Set("ismultipage", true);
            ((System.Collections.ArrayList)Get("multipage")).AddRange(new[] { Template("t1", "B"), Template("t2", "B") });
            for (int i = 1; i < 4; i++) fm.dataGridView1.Rows[i].Selected = true;
            var previews = new List<Form>();
            Run("toolpreview_Click", f => { if (f is PrintPreviewDialog) previews.Add(f); });
            Assert.Equal(2, previews.Count);
        }

        [Fact]
        public void ScannedCodeAddsARowWithTheSerialAndAdvancesIt()
        {
            // textBox1, the database lookup, scan print, checkBox1 and the serial column B are all
            // set before the scan.
            var box = (TextBox)Get("textBox1");
            box.Text = "1";
            ((CheckBox)Get("chbquerydatabase")).Checked = false;
            ((CheckBox)Get("cbxscanprint")).Checked = false;
            ((CheckBox)Get("checkBox1")).Checked = false;
            ((TextBox)Get("txtSerialField")).Text = "B";
            ((TextBox)Get("txtnumber")).Text = "SN0099";
            ((TextBox)Get("textbarcode")).Text = "6901234567892";
            // Enter in the barcode box adds a row with the code in column A and the serial in B,
            // giving five rows with the title row.
            Call("textbarcode_KeyPress", null, new KeyPressEventArgs('\r'));
            DataRow added = table.Rows[table.Rows.Count - 1];
            Assert.Equal(5, table.Rows.Count);
            Assert.Equal("6901234567892", added["A"]);
            Assert.Equal("SN0099", added["B"]);
            // The serial's number part goes up by one and keeps its width: SN0099 becomes SN0100.
            Assert.Equal("SN0100", ((TextBox)Get("txtnumber")).Text);
        }
    }
}
