using System;
using System.Drawing;
using System.Windows.Forms;

namespace LORNETIA
{
    /// <summary>
    /// Edits the lines of one grid at scale 1, on a panel the size of the canvas: dragging an inner
    /// line moves it, a click on an inner line hides or shows the segment under the pointer (to
    /// merge or split cells). drawGrid is edited in place.
    /// </summary>
    public class FmEditGrid : Form
    {
        public DrawGrid drawGrid;
        public Panel panel1;
        private Panel panel2;
        private Button btnOK;
        private int handle = -1;
        private Point downPoint;
        private Point lastPoint;
        private bool moved;

        public FmEditGrid()
        {
            InitializeComponent();
        }

        private void FmEditGrid_Load(object sender, EventArgs e)
        {
            Rectangle wa = Screen.FromControl(this).WorkingArea;
            this.ClientSize = new Size(Math.Min(panel1.Width + 20, wa.Width - 40),
                Math.Min(panel1.Height + panel2.Height + 20, wa.Height - 40));
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            if (drawGrid != null)
            {
                drawGrid.Draw(e.Graphics);
            }
        }

        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            handle = -1;
            if (drawGrid == null || e.Button != MouseButtons.Left) { return; }
            // HitTest reports the inner lines (9 + column line, 100 + row line) only when selected.
            bool sel = drawGrid.Selected;
            drawGrid.Selected = true;
            int h = drawGrid.HitTest(e.Location);
            drawGrid.Selected = sel;
            if (h >= 9)
            {
                handle = h;
                downPoint = lastPoint = e.Location;
                moved = false;
            }
        }

        private void panel1_MouseMove(object sender, MouseEventArgs e)
        {
            if (handle < 9) { return; }
            if (!moved && Math.Abs(e.X - downPoint.X) + Math.Abs(e.Y - downPoint.Y) < 3) { return; }
            moved = true;
            if (handle < 100)
            {
                drawGrid.MoveColumnTo(handle, e.X - lastPoint.X);
            }
            else
            {
                drawGrid.MoveRowTo(handle, e.Y - lastPoint.Y);
            }
            lastPoint = e.Location;
            panel1.Invalidate();
        }

        private void panel1_MouseUp(object sender, MouseEventArgs e)
        {
            if (handle >= 9 && !moved)
            {
                if (handle < 100)
                {
                    int j = segmentAt(e.Y - drawGrid.上边距, drawGrid.rowspos, drawGrid.表格行数);
                    drawGrid.colline[handle - 9, j] = 1 - drawGrid.colline[handle - 9, j];
                }
                else
                {
                    int j = segmentAt(e.X - drawGrid.左边距, drawGrid.colspos, drawGrid.表格列数);
                    drawGrid.rowline[handle - 100, j] = 1 - drawGrid.rowline[handle - 100, j];
                }
                panel1.Invalidate();
            }
            handle = -1;
        }

        // The row (or column) whose band holds offset; pos holds the inner line offsets.
        private static int segmentAt(int offset, int[] pos, int count)
        {
            int j = 0;
            while (j < count - 1 && offset > pos[j])
            {
                j++;
            }
            return j;
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.btnOK = new Button();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Height = 40;
            this.panel2.Controls.Add(this.btnOK);
            this.btnOK.Location = new Point(10, 8);
            this.btnOK.Text = "确定";
            this.btnOK.DialogResult = DialogResult.OK;
            this.panel1.BackColor = Color.White;
            this.panel1.Location = new Point(10, 50);
            this.panel1.Name = "panel1";
            this.panel1.Paint += new PaintEventHandler(this.panel1_Paint);
            this.panel1.MouseDown += new MouseEventHandler(this.panel1_MouseDown);
            this.panel1.MouseMove += new MouseEventHandler(this.panel1_MouseMove);
            this.panel1.MouseUp += new MouseEventHandler(this.panel1_MouseUp);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.AutoScroll = true;
            this.ClientSize = new Size(600, 400);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FmEditGrid";
            this.Text = "Grid";
            this.Load += new EventHandler(this.FmEditGrid_Load);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
