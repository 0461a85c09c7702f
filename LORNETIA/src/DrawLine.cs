using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace LORNETIA
{
    // 直线类: 两个控制点,按毫米绘制
    [Serializable]
    public class DrawLine : DrawObject
    {
        /// <summary>
        /// Endpoints are stored unscaled. GetHandle multiplies them by Parameter.scale to get
        /// screen pixels and MoveHandleTo divides back, while Draw multiplies by ratex and ratey in
        /// millimetre page units.
        /// </summary>
        protected Point startPoint;
        protected Point endPoint;
        private const int hitWidth = 7; // 选中判断的线宽(屏幕像素)

        /// <summary>
        /// The default line is one unit long and horizontal, so a new line never starts with zero
        /// length.
        /// </summary>
        public DrawLine() : this(0, 0, 1, 0)
        {
        }

        public DrawLine(int x1, int y1, int x2, int y2)
        {
            startPoint = new Point(x1, y1);
            endPoint = new Point(x2, y2);
            PenWidth = 1;
            Initialize();
        }

        public override string 类别
        {
            get { return DrawingTools.Line; }
        }

        public override int 左边距
        {
            get { return startPoint.X; }
            set
            {
                // Both endpoints shift by the same amount, which keeps the length and direction.
                // With start (10,5) and end (40,5), setting this to 20 moves end X to 50.
                endPoint.X += value - startPoint.X;
                startPoint.X = value;
            }
        }

        public override int 上边距
        {
            get { return startPoint.Y; }
            set
            {
                endPoint.Y += value - startPoint.Y;
                startPoint.Y = value;
            }
        }

        [System.ComponentModel.Description("线宽")]
        public float 线宽
        {
            get { return linewidth; }
            // Negative widths are ignored; zero is accepted.
            set { if (value >= 0) linewidth = value; }
        }

        [System.ComponentModel.Description("虚线样式")]
        public DashStyle 虚线样式
        {
            get { return dashStyle; }
            set { dashStyle = value; }
        }

        public override void Draw(Graphics g)
        {
            // Saving and restoring the state keeps the millimetre unit and the scale transform
            // from carrying over to whatever is drawn next on the same Graphics.
            GraphicsState gs = g.Save();
            g.PageUnit = GraphicsUnit.Millimeter;
            if (Parameter.scale != 1)
                g.ScaleTransform(Parameter.scale, Parameter.scale);
            // Pen width is converted with the horizontal ratio only.
            using (Pen pen = new Pen(Color, linewidth * Parameter.ratex))
            {
                pen.DashStyle = dashStyle;
                g.DrawLine(pen, startPoint.X * Parameter.ratex, startPoint.Y * Parameter.ratey,
                    endPoint.X * Parameter.ratex, endPoint.Y * Parameter.ratey);
            }
            g.Restore(gs);
        }

        public override DrawObject CopySelf()
        {
            // Returns null unless the object is flagged as copied, so callers must handle null.
            if (!Copyed) return null;
            // The copy is placed 150 units to the right so it does not cover the original.
            DrawLine line = new DrawLine(startPoint.X + 150, startPoint.Y, endPoint.X + 150, endPoint.Y);
            line.PenWidth = PenWidth;
            line.Color = Color;
            line.linewidth = linewidth;
            line.dashStyle = dashStyle;
            line.isdetail = isdetail;
            return line;
        }

        public override int HandleCount
        {
            get { return 2; }
        }

        // 1为起点,2为终点,返回屏幕坐标
        public override Point GetHandle(int handleNumber)
        {
            // Any handle number other than 1 returns the end point.
            Point p = handleNumber == 1 ? startPoint : endPoint;
            return new Point(Convert.ToInt32(p.X * Parameter.scale), Convert.ToInt32(p.Y * Parameter.scale));
        }

        public override int HitTest(Point point)
        {
            // Handles are tested only on a selected line and take priority over the body. The
            // result is 1 or 2 for a handle, 0 on the line and -1 otherwise.
            if (Selected)
            {
                for (int i = 1; i <= HandleCount; i++)
                {
                    if (GetHandleRectangle(i).Contains(point))
                        return i;
                }
            }
            return PointInObject(point) ? 0 : -1;
        }

        // 点到线段的距离不超过半个选中线宽
        protected override bool PointInObject(Point point)
        {
            Point a = GetHandle(1), b = GetHandle(2);
            double dx = b.X - a.X, dy = b.Y - a.Y;
            double len2 = dx * dx + dy * dy;
            // t is the position of the point's projection along the segment. When both handles
            // fall on the same pixel, t is 0 and the distance is measured to that pixel, which
            // avoids a division by zero.
            double t = len2 == 0 ? 0 : ((point.X - a.X) * dx + (point.Y - a.Y) * dy) / len2;
            // Clamping to 0..1 measures past either end to the nearest endpoint rather than to the
            // infinite line.
            t = Math.Max(0, Math.Min(1, t));
            double px = a.X + t * dx - point.X, py = a.Y + t * dy - point.Y;
            // Thin lines still get at least the 7-pixel band. Width 1 gives a 3.5-pixel tolerance;
            // width 10 at scale 1 gives 5.
            double half = Math.Max(hitWidth, linewidth * Parameter.scale) / 2.0;
            return px * px + py * py <= half * half;
        }

        public override bool IntersectsWith(Rectangle rectangle)
        {
            // An empty rectangle, such as a click without a drag, never selects the line.
            if (rectangle.Width == 0 || rectangle.Height == 0)
                return false;
            Point a = GetHandle(1), b = GetHandle(2);
            // Adding 1 keeps a horizontal or vertical line from having an empty bounding box.
            Rectangle r = Rectangle.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X) + 1, Math.Max(a.Y, b.Y) + 1);
            return r.IntersectsWith(rectangle);
        }

        public override Cursor GetHandleCursor(int handleNumber)
        {
            return handleNumber == 1 || handleNumber == 2 ? Cursors.SizeAll : Cursors.Default;
        }

        public override void MoveHandleTo(Point point, int handleNumber)
        {
            // This is the inverse of GetHandle; any handle number other than 1 moves the end
            // point.
            Point p = new Point(Convert.ToInt32(point.X / Parameter.scale), Convert.ToInt32(point.Y / Parameter.scale));
            if (handleNumber == 1)
                startPoint = p;
            else
                endPoint = p;
            Invalidate();
        }

        public override void Move(int deltaX, int deltaY)
        {
            startPoint.Offset(deltaX, deltaY);
            endPoint.Offset(deltaX, deltaY);
            Invalidate();
        }

        // 端点改变后调用;选中判断每次由端点直接计算,没有缓存需要清除
        protected void Invalidate()
        {
        }

        public override void Dump()
        {
            base.Dump();
            System.Diagnostics.Trace.WriteLine("start: " + startPoint.ToString() + " end: " + endPoint.ToString());
        }

        public override void SaveToStream(SerializationInfo info, int orderNumber)
        {
            // Keys carry orderNumber so that many objects can share one SerializationInfo. The
            // names must match LoadFromStream exactly.
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "Start{0}", orderNumber), startPoint);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "End{0}", orderNumber), endPoint);
            base.SaveToStream(info, orderNumber);
        }

        public override void LoadFromStream(SerializationInfo info, int orderNumber)
        {
            startPoint = (Point)info.GetValue(string.Format(CultureInfo.InvariantCulture, "Start{0}", orderNumber), typeof(Point));
            endPoint = (Point)info.GetValue(string.Format(CultureInfo.InvariantCulture, "End{0}", orderNumber), typeof(Point));
            // Coordinates are converted before the base data is read.
            if (Parameter.requireChange)
            {
                startPoint = new Point(Parameter.changePixelX(startPoint.X), Parameter.changePixelY(startPoint.Y));
                endPoint = new Point(Parameter.changePixelX(endPoint.X), Parameter.changePixelY(endPoint.Y));
            }
            base.LoadFromStream(info, orderNumber);
        }
    }
}
