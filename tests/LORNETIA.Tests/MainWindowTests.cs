/*
 * Builds the main window as the program's entry point builds it and checks that its menu bar and
 * main grid are in place.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LORNETIA.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainWindowIsBuiltAsProgramMainBuildsIt()
        {
            // Constructed as Program.Main does; not shown, so the licence check in Load does not run.
            using (var fm = new Formmain(new string[0]))
            {
                // Flatten walks the whole control tree, so the menu strip is found at any depth.
                var menu = Flatten(fm).OfType<MenuStrip>().First();
                Assert.True(menu.Items.Count > 3);
                Assert.Contains(menu.Items.OfType<ToolStripMenuItem>(), i => i.DropDownItems.Count > 0);
                Assert.Same(fm, fm.dataGridView1.FindForm());
            }
        }

        /// <summary>
        /// Depth-first: each control comes before its children, with one recursion per level of
        /// nesting.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> Flatten(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Flatten(x)));
        }
    }
}
