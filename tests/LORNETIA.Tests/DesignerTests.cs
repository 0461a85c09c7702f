/*
 * xUnit tests that drive the Form1 designer the way a user would. Open builds and shows a form at
 * scale 1, optionally tied to a Formmain. Click finds a named button, or a tool strip item at any
 * depth, and presses it. Mouse and Drag call DrawArea's protected mouse handlers through
 * reflection. The tests cover placing, moving, resizing and undoing a box, saving and reopening a
 * template, A4 sizing with millimetre-to-inch margins, and field objects that read rows from a
 * spreadsheet built with NPOI.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NPOI.XSSF.UserModel;
using Xunit;

namespace LORNETIA.Tests
{
    // The designer as Formmain.toeditmodel opens it (shown, not modal), driven by its toolbar items and mouse events on the canvas.
    public class DesignerTests
    {
        static Form1 Open(string model = "", Formmain fm = null)
        {
            // Parameter.scale is static, so each Open resets it to 1 before the form is built; the
            // pixel values the tests expect, such as an 80 by 50 box from an 80 by 50 drag, depend
            // on it.
            Parameter.scale = 1;
            var f = new Form1 { defaultprinter = "PDF", editmodel = model, formmain = fm };
            // Sharing the Formmain's grid is what lets field objects read values from the data
            // file that Formmain loaded.
            if (fm != null) f.dataGridView1 = fm.dataGridView1;
            f.Show();
            return f;
        }

        static void Click(Control c, string name)
        {
            // Walks every control depth-first, keeps the ToolStrips among them, and flattens their
            // items together with all nested drop-down items.
            var all = c.Controls.Cast<Control>().SelectMany(Controls).OfType<ToolStrip>()
                .SelectMany(s => s.Items.Cast<ToolStripItem>()).SelectMany(Items);
            // Controls.Find with true searches all descendants, and a Button with the name is used
            // before any tool strip item.
            var b = c.Controls.Find(name, true).OfType<Button>().FirstOrDefault();
            if (b != null) { b.PerformClick(); return; }
            // First throws when nothing has the name, so a mistyped name fails the test instead of
            // being skipped.
            var item = all.First(i => i.Name == name);
            item.PerformClick();
            // a mouse click also raises the strip's ItemClicked, which Mono's PerformClick leaves out
            typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(item.Owner, new object[] { new ToolStripItemClickedEventArgs(item) });
        }
        static System.Collections.Generic.IEnumerable<Control> Controls(Control c) =>
            new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(Controls));
        static System.Collections.Generic.IEnumerable<ToolStripItem> Items(ToolStripItem i) =>
            new[] { i }.Concat((i as ToolStripDropDownItem)?.DropDownItems.Cast<ToolStripItem>().SelectMany(Items) ?? new ToolStripItem[0]);

        /// <summary>
        /// The handlers are protected, so reflection calls them directly with the left button, one
        /// click and no wheel delta.
        /// </summary>
        static void Mouse(DrawArea a, string what, int x, int y) =>
            typeof(DrawArea).GetMethod("OnMouse" + what, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(a, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        static void Drag(DrawArea a, int x0, int y0, int x1, int y1)
        {
            // A drag from 50,40 to 130,90 goes down at 50,40, moves through 90,65 and then 130,90,
            // and goes up at 130,90.
            Mouse(a, "Down", x0, y0); Mouse(a, "Move", (x0 + x1) / 2, (y0 + y1) / 2); Mouse(a, "Move", x1, y1); Mouse(a, "Up", x1, y1);
        }
        static DrawRectangle PlaceBox(Form1 f)
        {
            Click(f, "Rectangle");
            Drag(f.drawArea, 50, 40, 130, 90);
            // This assumes the only object on the canvas is the new box at index 0.
            return (DrawRectangle)f.drawArea.GraphicsList[0];
        }

        [Fact]
        public void BoxToolPlacesABoxWhereTheMouseDrags()
        {
            using (var f = Open())
            {
                var box = PlaceBox(f);
                Assert.Equal(1, f.drawArea.GraphicsList.Count);
                // 130 − 50 gives a width of 80, and 90 − 40 gives a height of 50.
                Assert.Equal(new[] { 50, 40, 80, 50 }, new[] { box.左边距, box.上边距, box.宽度, box.高度 });
                Assert.Equal(DrawArea.DrawToolType.Pointer, f.drawArea.ActiveTool);
                Assert.True(f.drawArea.Dirty);
            }
        }

        [Fact]
        public void PointerMovesTheBoxAndResizesItThroughItsHandle()
        {
            using (var f = Open())
            {
                var box = PlaceBox(f);
                // The drag starts inside the box and shifts it by 20,10, from 50,40 to 70,50.
                Drag(f.drawArea, 70, 60, 90, 70);
                Assert.Equal(new[] { 70, 50 }, new[] { box.左边距, box.上边距 });
                var h = box.GetHandle(5);
                // Dragging handle 5 by 20,10 changes only the size, from 80 by 50 to 100 by 60,
                // and leaves left and top at 70,50.
                Drag(f.drawArea, h.X, h.Y, h.X + 20, h.Y + 10);
                Assert.Equal(new[] { 70, 50, 100, 60 }, new[] { box.左边距, box.上边距, box.宽度, box.高度 });
            }
        }

        [Fact]
        public void UndoPutsTheMovedBoxBack()
        {
            using (var f = Open())
            {
                PlaceBox(f);
                Drag(f.drawArea, 70, 60, 90, 70);
                // toolcancel reverses the move, so the box returns to 50,40.
                Click(f, "toolcancel");
                Assert.Equal(new[] { 50, 40 }, new[] { f.drawArea.GraphicsList[0].左边距, f.drawArea.GraphicsList[0].上边距 });
            }
        }

        [Fact]
        public void SavedTemplateOpensTheSame()
        {
            string path = Path.Combine(Path.GetTempPath(), "designer-" + Guid.NewGuid() + ".fpa");
            try
            {
                using (var f = Open())
                {
                    PlaceBox(f);
                    Click(f, "Text");
                    // A drag with no length acts as a single click, which places the text at
                    // 20,120.
                    Drag(f.drawArea, 20, 120, 20, 120);
                    Click(f, "Combine");
                    Drag(f.drawArea, 20, 160, 20, 160);
                    f.tbwidth_cm.Text = "80";
                    // button2 applies the typed width of 80, which the reopened template has to
                    // show again.
                    Click(f, "button2");
                    f.filename = path;
                    // The filename and isnewfile are set before saving, so the save targets the
                    // temporary path.
                    f.isnewfile = false;
                    Click(f, "saveToolStripButton");
                }
                using (var g = Open(path))
                {
                    var list = g.drawArea.GraphicsList;
                    // After the reload the list runs from the last object placed to the first:
                    // combine, then text, then rectangle.
                    Assert.Equal(new[] { typeof(DrawCombine), typeof(DrawText), typeof(DrawRectangle) }, Enumerable.Range(0, list.Count).Select(i => list[i].GetType()));
                    ((DrawCombine)list[0]).字段个数 = 4;
                    // The test draws to an off-screen bitmap to check that rendering the loaded
                    // objects leaves their saved positions unchanged.
                    using (var bmp = new System.Drawing.Bitmap(100, 100)) list.Draw(System.Drawing.Graphics.FromImage(bmp));
                    Assert.Equal(new[] { 20, 120, 50, 40 }, new[] { list[1].左边距, list[1].上边距, list[2].左边距, list[2].上边距 });
                    Assert.Equal("80", g.tbwidth_cm.Text);
                    // A freshly opened template must not count as modified.
                    Assert.False(g.drawArea.Dirty);
                }
            }
            finally { File.Delete(path); }
        }

        [Fact]
        public void A4ButtonSizesTheCanvasTo210By297Millimetres()
        {
            using (var f = Open())
            {
                Click(f, "btnA4");
                Assert.Equal("210", f.tbwidth_cm.Text);
                // Millimetres are divided by 25.4 to get inches, then multiplied by dpi; at 96
                // dpi, for example, 210 / 25.4 × 96 ≈ 793.7, which becomes 794.
                Assert.Equal(Convert.ToInt32(210 / 25.4 * Parameter.dpiX), f.drawArea.Width);
                Assert.Equal(Convert.ToInt32(297 / 25.4 * Parameter.dpiY), f.drawArea.Height);
                // A margin typed as ".5" passes through a lone "." and is then converted.
                f.tbtop_cm.Text = ".";
                f.tbtop_cm.Text = "12.7";
                // 12.7 mm divided by 25.4 is 0.5 inch.
                Assert.Equal("0.5", f.Controls.Find("tbtop_inch", true)[0].Text);
            }
        }

        [Fact]
        public void FieldFromTheDataFileShowsEachRowsValue()
        {
            string xlsx = Path.Combine(Path.GetTempPath(), "designer-" + Guid.NewGuid() + ".xlsx");
            var wb = new XSSFWorkbook();
            var sheet = wb.CreateSheet("s");
            string[] names = { "Name", "Apple", "Pear" };
            // Rows 0 to 2 hold "Name", "Apple" and "Pear" in column A, with 0, 1 and 2 in column
            // B.
            for (int r = 0; r < 3; r++) { var row = sheet.CreateRow(r); row.CreateCell(0).SetCellValue(names[r]); row.CreateCell(1).SetCellValue(r); }
            using (var fs = File.Create(xlsx)) wb.Write(fs);
            try
            {
                using (var fm = new Formmain(new string[0]))
                using (var f = Open("", fm))
                {
                    Assert.True(fm.openexcelfile(xlsx, 0));
                    // what the data-file menu runs once the file is open
                    typeof(Form1).GetMethod("initListField", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, null);
                    // With the first list entry selected, a click on the canvas places a field
                    // object bound to Fields.A, which shows the first data row.
                    f.listfield.SelectedIndex = 0;
                    Drag(f.drawArea, 20, 20, 20, 20);
                    var list = f.drawArea.GraphicsList;
                    var field = Enumerable.Range(0, list.Count).Select(i => list[i]).Single(o => o.Field == DrawObject.Fields.A);
                    Assert.Equal("Apple", field.Text);
                    // toolforward moves to the next data row, so the same field object now shows
                    // "Pear".
                    Click(f, "toolforward");
                    Assert.Equal("Pear", field.Text);
                }
            }
            finally { File.Delete(xlsx); }
        }
    }
}
