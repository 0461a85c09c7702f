/*
 * Paints the GraphicsList and a dashed net-selection frame, and sends left mouse events to the
 * Tool selected by ActiveTool. Right click opens a context menu; Tab cycles the selection and the
 * arrow keys nudge it. Initialize must run first: it creates the list and puts one Tool in the
 * Tools slot of each DrawToolType. ToolPointer selects, moves and resizes objects. ToolObject
 * creates an object where the mouse goes down, can drag one of its handles, and returns to the
 * pointer on release. Finished edits call SetDirty, which marks the template changed and asks
 * Owner for a backup.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LORNETIA
{
    /// <summary>
    /// 设计画布：按 Parameter.scale 绘制 GraphicsList，把鼠标交给当前工具
    /// </summary>
    public class DrawArea : Control
    {
        /// <summary>
        /// Each value is also an index into Tools, so a new member needs a matching entry in
        /// Initialize.
        /// </summary>
        public enum DrawToolType
        {
            Pointer, Line, HLine, VLine, Rectangle, Ellipse, RoundRectangle, Seal, Text, Combine, Field,
            Barcode128b, Barcode39, Barcode93, BarcodeEAN, BarcodeUPC, Barcodeitf14, BarcodeGS1_128, Qrcode, Pdf417
        }

        /// <summary>
        /// The Seal, Text and Field tools read this font when an object is created, so changing it
        /// affects later objects only.
        /// </summary>
        public string fontname = "宋体";
        public float fontsize = 9f;
        /// <summary>
        /// Set by ToolObject when it creates an object; nothing here resets them.
        /// </summary>
        public bool objIsNew;
        public DrawObject currentObj;
        public Tool[] Tools;

        private DrawToolType activeTool;
        /// <summary>
        /// True after SetDirtyNoSave until SetDirty runs, meaning a change is marked but its backup
        /// has not been taken.
        /// </summary>
        private bool pendingSave;
        private ToolStripMenuItem editMenu;
        private ContextMenuStrip contextmenu;
        /// <summary>
        /// Holds the context menu's items as they were when Contextmenu was assigned;
        /// ShowContextMenu pulls each one back from whichever menu currently owns it.
        /// </summary>
        private List<ToolStripItem> menuItems = new List<ToolStripItem>();
        /// <summary>
        /// Rubber-band frame in screen pixels; it is empty when no net selection is in progress.
        /// </summary>
        internal Rectangle netRectangle = Rectangle.Empty;

        public DrawArea()
        {
            // Double buffering avoids flicker from the Refresh on every mouse move. Selectable
            // with TabStop lets the canvas take focus and receive key events.
            DoubleBuffered = true;
            BackColor = Color.White;
            SetStyle(ControlStyles.Selectable, true);
            TabStop = true;
        }

        public GraphicsList GraphicsList { get; set; }
        public bool Dirty { get; set; }
        public Form1 Owner { get; set; }
        public ToolStripMenuItem EditMenu { get { return editMenu; } set { editMenu = value; } }

        public ContextMenuStrip Contextmenu
        {
            get { return contextmenu; }
            set
            {
                contextmenu = value;
                menuItems.Clear();
                if (value != null)
                    foreach (ToolStripItem item in value.Items) menuItems.Add(item);
            }
        }

        public DrawToolType ActiveTool
        {
            get { return activeTool; }
            set { activeTool = value; }
        }

        public void Initialize()
        {
            GraphicsList = new GraphicsList();
            GraphicsList.SetSourceDpi();
            // The array is sized from the enum, one slot per tool type.
            Tools = new Tool[Enum.GetValues(typeof(DrawToolType)).Length];
            Tools[(int)DrawToolType.Pointer] = new ToolPointer();
            // The second argument is the handle dragged right after the click; 0 means the new
            // object keeps its default size.
            Tools[(int)DrawToolType.Line] = new ToolObject((x, y) => new DrawLine(x, y, x + 100, y), 2);
            Tools[(int)DrawToolType.HLine] = new ToolObject((x, y) => new DrawHLine(x, y, x + 100, y), 2);
            Tools[(int)DrawToolType.VLine] = new ToolObject((x, y) => new DrawVLine(x, y, x, y + 100), 2);
            Tools[(int)DrawToolType.Rectangle] = new ToolObject((x, y) => new DrawRectangle(x, y, 80, 50), 5);
            Tools[(int)DrawToolType.Ellipse] = new ToolObject((x, y) => new DrawEllipse(x, y, 80, 50), 5);
            Tools[(int)DrawToolType.RoundRectangle] = new ToolObject((x, y) => new DrawRoundRectangle(x, y, 80, 50), 5);
            Tools[(int)DrawToolType.Seal] = new ToolObject((x, y) => new DrawSeal(x, y, fontname, fontsize), 0);
            Tools[(int)DrawToolType.Text] = new ToolObject((x, y) => new DrawText(x, y, fontname, fontsize), 0);
            Tools[(int)DrawToolType.Combine] = new ToolObject((x, y) => new DrawCombine(x, y, 200, 60, 3), 5);
            Tools[(int)DrawToolType.Field] = new ToolField();
            Tools[(int)DrawToolType.Barcode128b] = new ToolObject((x, y) => new Barcode128b(x, y, 160, 50), 5);
            Tools[(int)DrawToolType.Barcode39] = new ToolObject((x, y) => new Barcode39(x, y, 160, 50), 5);
            Tools[(int)DrawToolType.Barcode93] = new ToolObject((x, y) => new Barcode93(x, y, 160, 50), 5);
            Tools[(int)DrawToolType.BarcodeEAN] = new ToolObject((x, y) => new BarcodeEAN(x, y, 160, 50), 5);
            Tools[(int)DrawToolType.BarcodeUPC] = new ToolObject((x, y) => new BarcodeUPC(x, y, 160, 50), 5);
            Tools[(int)DrawToolType.Barcodeitf14] = new ToolObject((x, y) => new Barcodeitf14(x, y, 160, 50), 5);
            Tools[(int)DrawToolType.BarcodeGS1_128] = new ToolObject((x, y) => new BarcodeGS1_128(x, y, 160, 50), 5);
            Tools[(int)DrawToolType.Qrcode] = new ToolObject((x, y) => new Qrcode(x, y, 80, 80), 5);
            Tools[(int)DrawToolType.Pdf417] = new ToolObject((x, y) => new Pdf417(x, y, 160, 60), 5);
            activeTool = DrawToolType.Pointer;
            Dirty = false;
            pendingSave = false;
        }

        /// <summary>模板已修改，并记下撤销快照</summary>
        public void SetDirty()
        {
            Dirty = true;
            // The backup is taken now, so a later SaveByChanged has nothing left to save.
            pendingSave = false;
            if (Owner != null) Owner.backup();
        }

        /// <summary>模板已修改，快照留到 SaveByChanged</summary>
        public void SetDirtyNoSave()
        {
            Dirty = true;
            pendingSave = true;
        }

        public void SaveByChanged()
        {
            if (pendingSave) SetDirty();
        }

        /// <summary>屏幕点（已缩放）换成版面单位</summary>
        internal Point ToLayout(Point p)
        {
            // Divides by the zoom and rounds: at scale 2 the screen point (101, 50) becomes (50,
            // 25), because Convert.ToInt32 rounds 50.5 to the even value 50.
            return new Point(Convert.ToInt32(p.X / Parameter.scale), Convert.ToInt32(p.Y / Parameter.scale));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            if (GraphicsList != null) GraphicsList.Draw(e.Graphics);
            if (!netRectangle.IsEmpty)
                using (Pen pen = new Pen(Color.Gray) { DashStyle = DashStyle.Dash })
                    e.Graphics.DrawRectangle(pen, netRectangle);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            // Before Initialize, Tools is null and mouse input is ignored.
            if (GraphicsList != null && Tools != null)
            {
                if (e.Button == MouseButtons.Left)
                    Tools[(int)activeTool].OnMouseDown(this, e);
                else if (e.Button == MouseButtons.Right)
                    ShowContextMenu(e);
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // A move with no button lets ToolPointer set the hover cursor; moves with the right or
            // middle button are not forwarded.
            if (GraphicsList != null && Tools != null && (e.Button == MouseButtons.Left || e.Button == MouseButtons.None))
                Tools[(int)activeTool].OnMouseMove(this, e);
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (GraphicsList != null && Tools != null && e.Button == MouseButtons.Left)
                Tools[(int)activeTool].OnMouseUp(this, e);
            base.OnMouseUp(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // The wheel is handed to a parent WheelessPanel and the base handler is not called.
            WheelessPanel panel = Parent as WheelessPanel;
            if (panel != null) panel.Wheel(e.Delta);
        }

        /// <summary>右键：选中所点对象，把编辑菜单借走的菜单项收回，再弹出</summary>
        private void ShowContextMenu(MouseEventArgs e)
        {
            // A right click always returns to the pointer tool.
            activeTool = DrawToolType.Pointer;
            Cursor = Cursors.Default;
            DrawObject o = ToolPointer.ObjectAt(this, e.Location);
            // Right-clicking an unselected object makes it the only selection; right-clicking a
            // selected one keeps a multi-selection intact.
            if (o != null && !o.Selected)
            {
                GraphicsList.UnselectAll();
                o.Selected = true;
            }
            Refresh();
            if (contextmenu == null) return;
            foreach (ToolStripItem item in menuItems)
            {
                // Each item is removed from its current owner before being added, so the context
                // menu gets the full list each time.
                if (item.Owner != null) item.Owner.Items.Remove(item);
                contextmenu.Items.Add(item);
            }
            if (Owner != null) Owner.SetStateOfControls();
            contextmenu.Show(this, e.Location);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Reporting Tab and the arrows as input keys sends them to OnKeyDown instead of
            // letting them move focus to another control.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Tab:
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (GraphicsList != null)
            {
                int dx = 0, dy = 0;
                switch (e.KeyCode)
                {
                    case Keys.Tab: GraphicsList.tabSelectNext(); Refresh(); break;
                    case Keys.Left: dx = -1; break;
                    case Keys.Right: dx = 1; break;
                    case Keys.Up: dy = -1; break;
                    case Keys.Down: dy = 1; break;
                }
                // Each arrow press moves the selection by one layout unit. SetDirty, and with it a
                // backup, runs only if some selected object is unlocked.
                if ((dx != 0 || dy != 0) && ToolPointer.MoveSelection(this, dx, dy))
                {
                    SetDirty();
                    Refresh();
                }
            }
            base.OnKeyDown(e);
        }
    }

    /// <summary>画布工具的基类</summary>
    public abstract class Tool
    {
        /// <summary>
        /// ToolField reads these settings; a caller sets them on its Tools entry before clicking.
        /// </summary>
        public string Fieldname { get; set; }
        public bool Onlyfield { get; set; }
        public string Fieldvalue { get; set; }

        public virtual void OnMouseDown(DrawArea drawArea, MouseEventArgs e) { }
        public virtual void OnMouseMove(DrawArea drawArea, MouseEventArgs e) { }
        public virtual void OnMouseUp(DrawArea drawArea, MouseEventArgs e) { }
    }

    /// <summary>选择工具：点选、框选、移动、拖控制点改大小</summary>
    public class ToolPointer : Tool
    {
        private enum Command { None, Move, Resize, NetSelection }
        /// <summary>
        /// Fixed on mouse down by what was hit: a handle means Resize, an object means Move, empty
        /// space means NetSelection.
        /// </summary>
        private Command command = Command.None;
        private DrawObject resized;
        private int handle;
        private Point start, lastLayout;
        /// <summary>
        /// Set only when a move or resize was applied, so a plain click does not mark the template
        /// dirty.
        /// </summary>
        private bool changed;

        internal static DrawObject ObjectAt(DrawArea drawArea, Point p)
        {
            GraphicsList list = drawArea.GraphicsList;
            // The first object in list order whose HitTest returns 0, meaning its body was hit,
            // wins.
            for (int i = 0; i < list.Count; i++)
                if (list[i].HitTest(p) == 0) return list[i];
            return null;
        }

        internal static bool MoveSelection(DrawArea drawArea, int dx, int dy)
        {
            bool moved = false;
            GraphicsList list = drawArea.GraphicsList;
            for (int i = 0; i < list.Count; i++)
            {
                // Locked objects stay put; the result tells the caller whether anything moved.
                if (list[i].Selected && !list[i].Islock)
                {
                    list[i].Move(dx, dy);
                    moved = true;
                }
            }
            return moved;
        }

        private static int HandleAt(DrawArea drawArea, Point p, out DrawObject obj)
        {
            GraphicsList list = drawArea.GraphicsList;
            for (int i = 0; i < list.Count; i++)
            {
                DrawObject o = list[i];
                // Only selected, unlocked objects offer handles, and a positive HitTest result is
                // the handle number.
                if (!o.Selected || o.Islock) continue;
                int h = o.HitTest(p);
                if (h > 0) { obj = o; return h; }
            }
            obj = null;
            return 0;
        }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            Point p = e.Location;
            bool ctrl = (Control.ModifierKeys & Keys.Control) != 0;
            command = Command.None;
            changed = false;
            // Handles are checked before bodies, so a handle of a selected object wins over any
            // object lying under it.
            handle = HandleAt(drawArea, p, out resized);
            if (handle > 0)
            {
                command = Command.Resize;
            }
            else
            {
                DrawObject o = ObjectAt(drawArea, p);
                if (o != null)
                {
                    // Ctrl-click on a selected object deselects it; Ctrl-click on an unselected
                    // one adds it and starts a move.
                    if (ctrl && o.Selected)
                    {
                        o.Selected = false;
                    }
                    else
                    {
                        if (!o.Selected && !ctrl) drawArea.GraphicsList.UnselectAll();
                        o.Selected = true;
                        command = Command.Move;
                    }
                }
                else
                {
                    // Without Ctrl, a click on empty space clears the selection before the rubber
                    // band starts.
                    if (!ctrl) drawArea.GraphicsList.UnselectAll();
                    command = Command.NetSelection;
                }
            }
            start = p;
            // Moves use layout-unit deltas from this point, so zoom does not change how far
            // objects travel.
            lastLayout = drawArea.ToLayout(p);
            drawArea.Refresh();
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            Point p = e.Location;
            if (e.Button == MouseButtons.None)
            {
                DrawObject o;
                int h = HandleAt(drawArea, p, out o);
                drawArea.Cursor = h > 0 ? o.GetHandleCursor(h) : Cursors.Default;
                return;
            }
            Point layout = drawArea.ToLayout(p);
            // At scale 2, a move from x = 100 to x = 103 maps 50 to 52 (51.5 rounds to even), so
            // dx = 2.
            int dx = layout.X - lastLayout.X;
            int dy = layout.Y - lastLayout.Y;
            switch (command)
            {
                case Command.Resize:
                    // Handles of 100 and above move a row by dy, handles 9 to 99 move a column by
                    // dx, and lower ones take the screen point directly.
                    if (handle >= 100) { if (dy == 0) return; resized.MoveRowTo(handle, dy); }
                    else if (handle >= 9) { if (dx == 0) return; resized.MoveColumnTo(handle, dx); }
                    else resized.MoveHandleTo(p, handle);
                    changed = true;
                    break;
                case Command.Move:
                    // Returning here skips the lastLayout update, so motions smaller than one
                    // layout unit add up until they cross one.
                    if (dx == 0 && dy == 0) return;
                    changed |= MoveSelection(drawArea, dx, dy);
                    break;
                case Command.NetSelection:
                    // The frame is built in screen pixels from the press point and the current
                    // point, whichever corner is dragged.
                    drawArea.netRectangle = new Rectangle(Math.Min(start.X, p.X), Math.Min(start.Y, p.Y),
                        Math.Abs(p.X - start.X), Math.Abs(p.Y - start.Y));
                    break;
                default:
                    return;
            }
            lastLayout = layout;
            drawArea.Refresh();
        }

        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {
            if (command == Command.NetSelection && !drawArea.netRectangle.IsEmpty)
            {
                GraphicsList list = drawArea.GraphicsList;
                for (int i = 0; i < list.Count; i++)
                    if (list[i].IntersectsWith(drawArea.netRectangle)) list[i].Selected = true;
            }
            // Normalize runs once after a resize ends, not on each move.
            if (command == Command.Resize && resized != null) resized.Normalize();
            drawArea.netRectangle = Rectangle.Empty;
            command = Command.None;
            resized = null;
            if (changed)
            {
                changed = false;
                drawArea.SetDirty();
            }
            drawArea.Refresh();
        }
    }

    /// <summary>新建对象的工具：按下处建对象，拖动时拉控制点 dragHandle（0 为不拉），放开回到选择工具</summary>
    public class ToolObject : Tool
    {
        private readonly Func<int, int, DrawObject> create;
        private readonly int dragHandle;
        /// <summary>
        /// The last object that Create returned; it is the one whose handle is dragged and that
        /// becomes currentObj.
        /// </summary>
        protected DrawObject created;
        private Point down;
        private bool dragging;

        public ToolObject(Func<int, int, DrawObject> create, int dragHandle)
        {
            this.create = create;
            this.dragHandle = dragHandle;
        }

        protected virtual DrawObject[] Create(DrawArea drawArea, Point layout)
        {
            return new DrawObject[] { create(layout.X, layout.Y) };
        }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            DrawObject[] objs = Create(drawArea, drawArea.ToLayout(e.Location));
            // Only the newly created objects stay selected.
            drawArea.GraphicsList.UnselectAll();
            foreach (DrawObject o in objs)
            {
                o.Selected = true;
                drawArea.GraphicsList.Add(o);
            }
            created = objs[objs.Length - 1];
            down = e.Location;
            dragging = false;
            drawArea.currentObj = created;
            drawArea.objIsNew = true;
            drawArea.Refresh();
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && created != null && dragHandle > 0)
            {
                // Resizing starts only once the mouse has moved more than 3 pixels from the press
                // point; after that, dragging stays true.
                dragging |= Math.Abs(e.X - down.X) > 3 || Math.Abs(e.Y - down.Y) > 3;
                if (!dragging) return;
                created.MoveHandleTo(e.Location, dragHandle);
                drawArea.Refresh();
            }
        }

        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {
            if (created == null) return;
            // Releasing the mouse finishes the object, switches back to the pointer and records a
            // backup.
            created.Normalize();
            created = null;
            drawArea.ActiveTool = DrawArea.DrawToolType.Pointer;
            drawArea.Cursor = Cursors.Default;
            drawArea.SetDirty();
            drawArea.Refresh();
        }
    }

    /// <summary>数据字段工具：Fieldname 以列字母开头（如 "A--姓名"），建一个绑定该列的文字框，Onlyfield 为假时前面加标题文字</summary>
    public class ToolField : ToolObject
    {
        /// <summary>
        /// No factory and no drag handle are passed; Create is overridden and the new text box
        /// keeps its size.
        /// </summary>
        public ToolField() : base(null, 0) { }

        protected override DrawObject[] Create(DrawArea drawArea, Point layout)
        {
            string name = Fieldname ?? "";
            int n = 0;
            while (n < name.Length && n < 2 && name[n] >= 'A' && name[n] <= 'Z') n++;
            string column = name.Substring(0, n);
            string caption = name.Substring(n).TrimStart(' ', '-', ':');
            // With no Fieldvalue, the field shows its caption.
            string value = string.IsNullOrEmpty(Fieldvalue) ? caption : Fieldvalue;
            int x = layout.X;
            DrawText title = null;
            if (!Onlyfield && caption != "")
            {
                // The title "caption:" sits at the click point, and the field is shifted right by
                // the title's measured width in pixels.
                title = new DrawText(x, layout.Y, drawArea.fontname, drawArea.fontsize);
                title.Text = caption + ":";
                using (Font font = new Font(drawArea.fontname, drawArea.fontsize))
                    x += TextRenderer.MeasureText(title.Text, font).Width;
            }
            DrawText field = new DrawText(x, layout.Y, drawArea.fontname, drawArea.fontsize, value, column, caption);
            // The field comes last, so it becomes created and currentObj.
            return title == null ? new DrawObject[] { field } : new DrawObject[] { title, field };
        }
    }
}
