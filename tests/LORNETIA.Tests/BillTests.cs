/*
 * Drives the bill form Fmdanju and the client picker Fmclient without showing them and without a
 * database. Tables, formulas and counters are put straight into private fields by reflection, and
 * private handlers are wired to DataTable.ColumnChanged as the form wires them. Each test then
 * changes a cell or calls a private method and checks where the values land. The tests cover a
 * compiled per-bill-type plugin, detail and header formulas with a detail-to-header total, copying
 * a picked client into a header field, blank-row insertion, Enter navigation in the detail grid,
 * page counts and new bill numbers.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Xunit;

namespace LORNETIA.Tests
{
    // Fmdanju is built without a database (its constructor opens none); its state is set as OpenPage sets it.
    public class BillTests
    {
        /// <summary>
        /// Instance members of any visibility. The helpers below throw a NullReferenceException
        /// when a name is not found, so a renamed member fails the test at once.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        static void Set(object o, string f, object v) { o.GetType().GetField(f, Any).SetValue(o, v); }
        static T Get<T>(object o, string f) { return (T)o.GetType().GetField(f, Any).GetValue(o); }
        static object Call(object o, string m, params object[] a) { return o.GetType().GetMethod(m, Any).Invoke(o, a); }

        /// <summary>
        /// The libc symlink call returns 0 on success; its result is not checked here.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("libc")]
        static extern int symlink(string target, string link);

        /// <summary>
        /// Every column is a string column, and one empty row is already added so that Rows[0]
        /// exists. Callers add further rows with NewRow.
        /// </summary>
        static DataTable Table(params string[] cols)
        {
            var t = new DataTable();
            foreach (string c in cols) t.Columns.Add(c);
            t.Rows.Add(t.NewRow());
            return t;
        }

        /// <summary>
        /// Binds the form's private handler to this form instance as a ColumnChanged delegate, so
        /// setting a cell runs it as it runs in the opened form.
        /// </summary>
        static void Watch(Fmdanju fm, DataTable t, string handler)
        {
            var m = typeof(Fmdanju).GetMethod(handler, Any);
            t.ColumnChanged += (DataColumnChangeEventHandler)Delegate.CreateDelegate(typeof(DataColumnChangeEventHandler), fm, m);
        }

        /// <summary>
        /// Header(n) yields n + 1 names: the key column 数据编码, then 栏位1 to 栏位n. As the assertions
        /// show, field letter A maps to 栏位1, B to 栏位2, and so on.
        /// </summary>
        static string[] Header(int n)
        {
            var c = new string[n + 1];
            c[0] = "数据编码";
            for (int i = 1; i <= n; i++) c[i] = "栏位" + i;
            return c;
        }

        [Fact]
        public void BillTypePluginIsCompiledLoadedInASecondDomainAndCalledOnAHeaderChange()
        {
            // A fresh folder for each run, deleted again in the finally block.
            string dir = Path.Combine(Path.GetTempPath(), "bill" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "main"));
            // The plugin answers only a change of 栏位1. It writes into f[2] the new value joined to
            // the name of the application domain it runs in, so the expected "Domain001" shows it
            // ran outside the test's own domain.
            File.WriteAllText(Path.Combine(dir, "main", "t9.cs"),
                "public class fmusercode : System.MarshalByRefObject, RemoteAccess.IRemoteInterface {\n" +
                " public object Invoke(string m, object[] p) { return GetType().InvokeMember(m, System.Reflection.BindingFlags.InvokeMethod, null, this, p); }\n" +
                " public object Form2_OnColumnChanged_main(string[] f) { if (f[0] != \"栏位1\") return null; f[2] = f[1] + \"!\" + System.AppDomain.CurrentDomain.FriendlyName; return f; } }");
            // Fmdanju's relative path main\t9.cs: Mono tests it under that very name and opens main/t9.cs.
            symlink(Path.Combine(dir, "main", "t9.cs"), Path.Combine(dir, "main\\t9.cs"));
            string cwd = Environment.CurrentDirectory;
            using (var fm = new Fmdanju())
            {
                try
                {
                    // The plugin source is opened by a relative path, so the working folder must
                    // be the temp folder while loadusercode runs. The finally block restores it.
                    Environment.CurrentDirectory = dir;
                    fm.billtype = "t9";
                    Call(fm, "loadusercode");
                    fm.maintable = Table(Header(26));
                    Set(fm, "headerformula", new[] { "" });
                    Watch(fm, fm.maintable, "OnColumnChanged_main");

                    // Setting 栏位1 raises ColumnChanged. The handler passes the change to the
                    // plugin, and the array the plugin returns ends up in the header row, so 栏位2
                    // becomes "x!" plus the domain name.
                    fm.maintable.Rows[0]["栏位1"] = "x";
                    Assert.Equal("x!Domain001", fm.maintable.Rows[0]["栏位2"]);
                }
                finally
                {
                    // Restores the working folder, then runs the close handler with a null sender
                    // and null arguments before the folder is removed.
                    Environment.CurrentDirectory = cwd;
                    Call(fm, "Fmdanju_FormClosed", null, null);
                    Directory.Delete(dir, true);
                }
            }
        }

        [Fact]
        public void DetailFormulaFeedsTheTotalAndTheTotalFeedsTheHeaderFormula()
        {
            using (var fm = new Fmdanju())
            {
                fm.maintable = Table(Header(5));
                // The detail table has columns ID, A, B and C, and after the NewRow below it has
                // two rows. The header has 栏位1 to 栏位5.
                fm.detailtable = Table("ID", "A", "B", "C");
                fm.detailtable.Rows.Add(fm.detailtable.NewRow());
                Set(fm, "headerformula", new[] { "E=D*2" });
                Set(fm, "detailformula", new[] { "C=A*B" });
                // "C>D" totals detail column C into header field D, which is 栏位4. sumrelation_left
                // names the detail side.
                Set(fm, "sumrelation", new[] { "C>D" });
                Set(fm, "sumrelation_left", "C");
                Set(fm, "detaildefault", new[] { "", "", "" });
                Set(fm, "detailDesign", new DataTable());
                // countcalfield is called once every formula field is in place and before any
                // handler is wired or any cell changes.
                Call(fm, "countcalfield");
                Watch(fm, fm.maintable, "OnColumnChanged_main");
                Watch(fm, fm.detailtable, "OnColumnChanged_detail");

                // Worked through: row 0 gives C = 2 × 3 = 6 and row 1 gives C = 1.5 × -2 = -3. The
                // total D = 6 + -3 = 3 goes to 栏位4, and the header formula E = D × 2 = 6 goes to
                // 栏位5. All values are stored as text.
                fm.detailtable.Rows[0]["A"] = "2";
                fm.detailtable.Rows[0]["B"] = "3";
                fm.detailtable.Rows[1]["A"] = "1.5";
                fm.detailtable.Rows[1]["B"] = "-2";

                Assert.Equal("6", fm.detailtable.Rows[0]["C"]);
                Assert.Equal("-3", fm.detailtable.Rows[1]["C"]);
                Assert.Equal("3", fm.maintable.Rows[0]["栏位4"]);
                Assert.Equal("6", fm.maintable.Rows[0]["栏位5"]);
            }
        }

        static DataGridView Bind(Form fm, DataTable t, DataGridViewColumn[] cols = null)
        {
            var grid = Get<DataGridView>(fm, "dataGridView");
            grid.BindingContext = new BindingContext();
            grid.AutoGenerateColumns = cols == null;
            grid.DataSource = t;
            if (cols != null) grid.Columns.AddRange(cols);
            return grid;
        }

        [Fact]
        public void ClientPickedForAHeaderFieldLandsInItsColumnInputBoxAndGridCell()
        {
            using (var fm = new Fmdanju())
            using (var client = new Fmclient())
            {
                fm.maintable = Table(Header(3));
                // Laid out as Fmdanju_Load lays out the header grid.
                var db = (Database)FormatterServices.GetUninitializedObject(typeof(Database));
                DataGridView head = Bind(fm, fm.maintable, db.GetMainTableColsVar(3, "栏位"));
                var box = new TextBox { Name = "txt1" };
                Get<GroupBox>(fm, "groupBox1").Controls.Add(box);
                DataTable clients = Table("客户名称");
                clients.Rows[0][0] = "甲公司";
                DataGridView picks = Bind(client, clients);
                picks.CurrentCell = picks.Rows[0].Cells[0];
                // findbutton_Click's set-up, with the copy rule setmaindatagrid gives the second field.
                client.copydef = "客户名称>" + fm.iFieldToChar(1);
                client.ismain = true;
                client.todatarow = fm.maintable.Rows[0];

                // copyfromselect writes into todatarow. dataToTextbox then puts the header row's
                // value into the box named txt1, and the bound header grid shows the same row.
                client.copyfromselect();
                Call(fm, "dataToTextbox");

                Assert.Equal("甲公司", fm.maintable.Rows[0]["栏位2"]);
                Assert.Equal("甲公司", box.Text);
                Assert.Equal("甲公司", head.Rows[0].Cells[fm.columnnameconvert("B")].Value);
            }
        }

        [Fact]
        public void BlankRowInsertedInAClientTableSkipsDeletedRowsAndClearsNumberColumns()
        {
            using (var client = new Fmclient())
            {
                // ID and 删除标志 are integer columns; 名称 is text.
                var t = new DataTable();
                t.Columns.Add("ID", typeof(int));
                t.Columns.Add("名称");
                t.Columns.Add("删除标志", typeof(int));
                t.Rows.Add(1, "甲", 0);
                t.Rows.Add(2, "乙", 0);
                t.Rows.Add(3, "丙", 0);
                // Changes are accepted first, so Delete marks row 1 as deleted and it stays in
                // t.Rows. That is why the later indexes count four rows. Reading a deleted row's
                // values would throw.
                t.AcceptChanges();
                t.Rows[1].Delete();
                client.maintable = t;
                DataGridView grid = Bind(client, t);
                grid.CurrentCell = grid.Rows[0].Cells[1];

                Call(client, "toolInsertBlank_Click", null, null);

                // The blank row gets an empty string in the text column and DBNull in the integer
                // column 删除标志. 甲 and 丙 now sit at indexes 2 and 3.
                Assert.Equal("", t.Rows[0]["名称"]);
                Assert.Equal(DBNull.Value, t.Rows[0]["删除标志"]);
                Assert.Equal("甲", t.Rows[2]["名称"]);
                Assert.Equal("丙", t.Rows[3]["名称"]);
            }
        }

        [Fact]
        public void EnterInTheDetailGridSkipsHiddenColumnsAndWrapsToTheFirstShownOne()
        {
            using (var fm = new Fmdanju())
            {
                // Four text columns and two rows. A and D are hidden, and the current cell is C on
                // row 0.
                DataTable t = Table("A", "B", "C", "D");
                t.Rows.Add(t.NewRow());
                var grid = Get<CustomDataGridView>(fm, "dataGridView2");
                grid.BindingContext = new BindingContext();
                grid.DataSource = t;
                grid.Columns[0].Visible = false;
                grid.Columns[3].Visible = false;
                grid.CurrentCell = grid.Rows[0].Cells[2];
                // 0x100 is WM_KEYDOWN and 13 is the Enter key code; both are passed with
                // Keys.Enter to the grid's key override.
                var args = new object[] { Message.Create(IntPtr.Zero, 0x100, (IntPtr)13, IntPtr.Zero), Keys.Enter };

                typeof(CustomDataGridView).GetMethod("ProcessCmdKey", Any).Invoke(grid, args);

                // From C, the next column D is hidden, so the cell wraps to the first visible
                // column B of the next row: column 1, row 1.
                Assert.Equal(1, grid.CurrentCell.ColumnIndex);
                Assert.Equal(1, grid.CurrentCell.RowIndex);
            }
        }

        [Fact]
        public void BillLayoutWithoutADetailBandPrintsDetailRowsOnOnePage()
        {
            using (var fm = new Fmdanju())
            {
                // OpenPage leaves cperline at 0 when the layout has no detail band.
                Assert.Equal(1, Call(fm, "countAllPage", 5));
                Set(fm, "cperline", 2);
                Assert.Equal(3, Call(fm, "countAllPage", 5));
            }
        }

        [Fact]
        public void NewBillNumbersKeepTheirPrefixAndPadTheNextCounter()
        {
            using (var fm = new Fmdanju())
            {
                // These are the default entries for header fields 1 to 3, and setdefaultvalue
                // replaces each as the assertions show. varialLen and varialNoLen are the padded
                // widths, 4 and 3.
                Set(fm, "headerdefault", new[] { "SO-BILLINDEX", "BILLNO", "ADDDATE1" });
                Set(fm, "varialLen", "4");
                Set(fm, "varialNoLen", "3");
                // The type's z_w_billno row, its key first.
                var counters = Table("billtype", "billindex", "billno");
                counters.Rows[0]["billtype"] = "1";
                counters.Rows[0]["billindex"] = "41";
                counters.Rows[0]["billno"] = "6";
                DataRow dr = Table(Header(3)).Rows[0];

                Call(fm, "setdefaultvalue", dr, counters);

                // Worked through: billindex 41 + 1 = 42, padded to 4 digits, gives SO-0042 with
                // the prefix kept. billno 6 + 1 = 7, padded to 3 digits, follows today's yyMMdd.
                // ADDDATE1 gives tomorrow's short date.
                Assert.Equal("SO-0042", dr["栏位1"]);
                Assert.Equal(DateTime.Now.ToString("yyMMdd") + "007", dr["栏位2"]);
                Assert.Equal(DateTime.Now.AddDays(1).ToShortDateString(), dr["栏位3"]);
                // The bill code and number are the counters as stored, each from its own column.
                Assert.Equal("0041", Call(fm, "getbillcode", counters));
                Assert.Equal(DateTime.Now.ToString("yyyy.MM.dd") + "006", Call(fm, "getbillno", counters));
            }
        }
    }
}
