/*
 * Draws a rounded rectangle on the drawing surface and lets the editor select, move, resize, copy
 * and serialize it. The shape is held in a Rectangle in stored units. Parameter.ratex and
 * Parameter.ratey turn those units into millimetres for drawing and for the size properties, and
 * Parameter.scale turns them into screen coordinates for handles and hit tests. MoveHandleTo
 * divides a screen point by the scale to get back to stored units. Resizing can leave a negative
 * width or height, which Normalize later corrects.
 */
using System;
using System.Globalization;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime .Serialization ;
using System.Windows .Forms;
using System .ComponentModel ;
namespace LORNETIA
{
	/// <summary>
	/// Encapsulates a rectangle on our drawing surface
	/// </summary>
	/// 
	[SerializableAttribute]
	public class DrawRoundRectangle : DrawObject
	{
		//存储Rectangle的X、Y、Width、Height属性
		protected Rectangle rectangle;
        /// <summary>
        /// Written by SaveToStream and read by LoadFromStream; nothing else in this class reads it.
        /// </summary>
        protected bool printreadable;
		/// <summary>
		/// Kept in stored units like the rectangle, so the path converts it separately on each
		/// axis.
		/// </summary>
		private int cornerRadius;
        /// <summary>
        /// Exposes the field so subclasses can reach it; the setter replaces the whole struct.
        /// </summary>
        protected Rectangle Rectangle
        {
            get { return rectangle; }
            set { rectangle=value; }
        }
        public override string 类别
        {
            get
            {
                return "圆角矩形";
            }
        }
		/// <summary>
		/// Starts as a 1x1 rectangle at the origin, presumably for LoadFromStream or CopySelf to
		/// fill in.
		/// </summary>
		public DrawRoundRectangle() : base()
		{
            this.cornerRadius = 10;
            SetRectangle(0, 0, 1, 1);
			Initialize();
		}

        public float 宽度mm
        {
            get
            {
                // Converts the stored width to millimetres and rounds to one decimal, e.g. Width
                // 41 with ratex 0.25 gives 10.3.
                float ret = (float)Math.Round((double)(Rectangle.Width * Parameter.ratex), 1);
                return ret;
            }
            set
            {
                float tmp = value;
                // Reverses the getter's conversion; Convert.ToInt32 rounds half to even, so 10.3 /
                // 0.25 = 41.2 is stored as 41.
                tmp = tmp / Parameter.ratex;
                rectangle.Width = Convert.ToInt32(tmp);
            }
        }
        public float 高度mm
        {
            get
            {
                // Uses ratey for height, as the path does for vertical values, so the two axes may
                // use different factors.
                float ret = (float)Math.Round((double)(Rectangle.Height * Parameter.ratey), 1);
                return ret;
            }
            set
            {
                float tmp = value;
                tmp = tmp / Parameter.ratey;
                rectangle.Height = Convert.ToInt32(tmp);
            }
        }

		/// <summary>
		/// Unlike the parameterless constructor, this one also sets PenWidth to 1 before
		/// Initialize.
		/// </summary>
		public DrawRoundRectangle(int x, int y, int width, int height) : base()
		{
            this.cornerRadius = 10;
			rectangle.X = x;
			rectangle.Y = y;
			rectangle.Width = width;
			rectangle.Height = height;
			this.PenWidth = 1;
			Initialize();
		}

		public override void Draw(Graphics g)
		{
            // Records whether a zoom transform was applied, so only then is the old transform put
            // back.
            bool scale = false;
            // Saves the graphics state first, so the Millimeter page unit and any scaling are
            // undone by Restore at the end.
            GraphicsState old = g.Save();
            g.PageUnit = GraphicsUnit.Millimeter;
            System.Drawing.Drawing2D.Matrix oldTransform = g.Transform;
            if (Parameter.scale != 1)
            {
                g.ScaleTransform(Parameter.scale, Parameter.scale);
                scale = true;
            }
            // The line width is multiplied by ratex like other horizontal sizes, keeping it in the
            // same millimetre space as the path.
            Pen p = new Pen(this.Color, linewidth*Parameter.ratex);
            p.DashStyle = this.dashStyle;
            // The path is disposed as soon as it has been drawn; the pen is disposed by hand
            // below.
            using (GraphicsPath roundedRect = CreateRoundedRectanglePath(this.Rectangle,this.cornerRadius))
            {
                g.DrawPath(p, roundedRect);
            }
            p.Dispose();
            if (scale)
            {
                g.Transform = oldTransform;
            }
            g.Restore(old);
		}
        /// <summary>
        /// Builds the outline clockwise, starting at the top-left corner, in millimetre
        /// coordinates. Each corner is a 90-degree arc whose bounding box is 2*cR wide and 2*cR2
        /// high. Straight lines are added between the arcs, and GraphicsPath joins consecutive
        /// segments of a figure. For a rectangle of (0,0,100,50) with both ratios 1 and radius 10,
        /// the top-left arc sits in the box (0,0,20,20) and the top-right arc in (80,0,20,20).
        /// </summary>
        public GraphicsPath CreateRoundedRectanglePath(Rectangle rect, int cornerRadius)//rect为圆角矩形的边框
        {
            GraphicsPath roundedRect = new GraphicsPath();
            float pX = (rect.X) * Parameter.ratex;
            float pY = (rect.Y) * Parameter.ratey;
            // The radius is converted on each axis, so the corners become elliptical when ratex
            // and ratey differ.
            float cR = (cornerRadius) * Parameter.ratex;
            float cR2 = (cornerRadius) * Parameter.ratey;
            float pW = (rect.Width) * Parameter.ratex;
            float pH = (rect.Height) * Parameter.ratey;
            float rX = rect.Right * Parameter.ratex;
            float rY = rect.Bottom * Parameter.ratey;
            // Angles run clockwise from the positive x axis, so a 180-degree start with a
            // 90-degree sweep traces the top-left quarter.
            roundedRect.AddArc(pX, pY, cR * 2, cR2 * 2, 180, 90);
            roundedRect.AddLine(pX + cR, pY, rX - ( cR * 2), pY);
            roundedRect.AddArc(pX + pW - (cR * 2), pY, cR * 2, cR2 * 2, 270, 90);
            roundedRect.AddLine(rX, pY + (cR2 * 2), rX, pY + pH - (cR2 * 2));
            roundedRect.AddArc(pX + pW - (cR * 2), pY + pH - (cR2 * 2), cR * 2, cR2 * 2, 0, 90);
            roundedRect.AddLine(rX - ( cR * 2), rY, pX + (cR * 2), rY);
            roundedRect.AddArc(pX, rY - ( cR2 * 2), cR * 2, cR2 * 2, 90, 90);
            roundedRect.AddLine(pX, rY - (cR2 * 2), pX, pY + (cR2 * 2));
            // Closes the figure, joining the last line back to the starting arc.
            roundedRect.CloseFigure();
            return roundedRect;
        }
		/// <summary>
		/// Assigns the fields one by one without normalizing, so a negative width or height passed
		/// in is kept.
		/// </summary>
		protected void SetRectangle(int x, int y, int width, int height)
		{
			rectangle.X = x;
			rectangle.Y = y;
			rectangle.Width = width;
			rectangle.Height = height;
		}
        public override int HandleCount
        {
            // Eight handles: the four corners and the four edge midpoints.
            get { return 8; } 
        }
        public override int 左边距
        {
            get { return rectangle.X; }
            set { rectangle.X = value; }
        }

        public override int 上边距
        {
            get { return rectangle.Y; }
            set { rectangle.Y = value; }
        }

        [Description("线宽")]
        public float 线宽
        {
            get { return linewidth; }
            set
            {
                if (value > 0)
                {
                    linewidth = value;
                }
            }
        }
        [Description("虚线样式")]
        public DashStyle 虚线样式
        {
            get { return dashStyle; }
            set { dashStyle = value; }
        }

        public override DrawObject CopySelf()
        {
            if (Copyed)
            {
				DrawRoundRectangle ret = new DrawRoundRectangle();
				ret.rectangle = rectangle;
                ret.rectangle.X = rectangle.X + 150;
                ret.PenWidth = PenWidth;
                ret.Color = this.Color;
                ret.linewidth = this.linewidth;
                ret.dashStyle = this.dashStyle;
                ret.isdetail = this.isdetail;
                return ret;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Numbers handles clockwise from 1 at the top-left through 8 at the middle of the left
        /// edge. It returns them in screen coordinates by multiplying by Parameter.scale. For
        /// example, with scale 2 and a rectangle of (10,10,40,20), handle 4 is at (100,40). Any
        /// other number falls back to the top-left corner.
        /// </summary>
        public override Point GetHandle(int handleNumber)
        {
            //以编辑器为默认比例处理矩形句柄坐标
            int x = rectangle.X;
            int y = rectangle.Y;
            int xCenter, yCenter;
            Rectangle r = this.rectangle;
            // Integer division, so an odd width puts the midpoint handle half a unit to the left.
            xCenter = r.X + r.Width / 2;
            yCenter = r.Y + r.Height / 2;

            switch (handleNumber)
            {
                case 1:
                    x = r.X;
                    y = r.Y;
                    break;
                case 2:
                    x = xCenter;
                    y = r.Y;
                    break;
                case 3:
                    x = r.Right;
                    y = r.Y;
                    break;
                case 4:
                    x = r.Right;
                    y = yCenter;
                    break;
                case 5:
                    x = r.Right;
                    y = r.Bottom;
                    break;
                case 6:
                    x = xCenter;
                    y = r.Bottom;
                    break;
                case 7:
                    x = r.X;
                    y = r.Bottom;
                    break;
                case 8:
                    x = r.X;
                    y = yCenter;
                    break;
            }
            float newx = x * Parameter.scale;
            float newy = y * Parameter.scale;
            x = Convert.ToInt32(newx);
            y = Convert.ToInt32(newy);
            return new Point(x, y);
        }

        /// <summary>
        /// Returns a handle number 1 to 8 when the point is on a handle of a selected object, 0
        /// when it is inside the object, and -1 otherwise. Handles are tested before the body, so a
        /// handle wins where they overlap.
        /// </summary>
        public override int HitTest(System.Drawing.Point point)
        {
            if (this.Selected)
            {
                for (int i = 1; i <= HandleCount; i++)
                {
                    if (GetHandleRectangle(i).Contains(point))
                        return i;
                }
            }
            if (PointInObject(point))
                return 0;
            return -1;
        }

        /// <summary>
        /// Tests against the bounding rectangle in screen coordinates, so points in the cut-off
        /// corners also count as hits.
        /// </summary>
        protected override bool PointInObject(System.Drawing.Point point)
        {
            int x1,y1,x2,y2;
            Rectangle r;
            // At 90 or 270 degrees, width and height are swapped but the box keeps the same
            // top-left corner.
            if (this.angle == 90 || this.angle == 270)
            {
                x1 = Convert.ToInt32(rectangle.X * Parameter.scale);
                y1 = Convert.ToInt32(rectangle.Y * Parameter.scale);
                x2 = Convert.ToInt32(this.rectangle.Width * Parameter.scale);
                y2 = Convert.ToInt32(this.rectangle.Height * Parameter.scale);
                r = new Rectangle(x1, y1, y2, x2);
                return r.Contains(point);
            }
            x1 = rectangle.X;
            y1 = rectangle.Y;
            x1 = Convert.ToInt32(x1 * Parameter.scale);
            y1 = Convert.ToInt32(y1 * Parameter.scale);
            x2 = Convert.ToInt32(this.rectangle.Width * Parameter.scale);
            y2 = Convert.ToInt32(this.rectangle.Height * Parameter.scale);
            r = new Rectangle(x1, y1, x2, y2);
            return r.Contains(point);
        }

        /// <summary>
        /// Matches the numbering in GetHandle: opposite corners share a diagonal cursor, and edge
        /// midpoints use vertical or horizontal cursors.
        /// </summary>
        public override Cursor GetHandleCursor(int handleNumber)
        {
            switch (handleNumber)
            {
                case 1:
                    return Cursors.SizeNWSE;
                case 2:
                    return Cursors.SizeNS;
                case 3:
                    return Cursors.SizeNESW;
                case 4:
                    return Cursors.SizeWE;
                case 5:
                    return Cursors.SizeNWSE;
                case 6:
                    return Cursors.SizeNS;
                case 7:
                    return Cursors.SizeNESW;
                case 8:
                    return Cursors.SizeWE;
                default:
                    return Cursors.Default;
            }
        }

        /// <summary>
        /// Turns the screen point back into stored units by dividing by Parameter.scale, then moves
        /// only the edges tied to the handle. For example, with scale 2, left at 50 and a handle-4
        /// point at x 300, right becomes 150 and width 100. Dragging past the opposite edge gives a
        /// negative size, which is left for Normalize.
        /// </summary>
        public override void MoveHandleTo(Point point, int handleNumber)
        {
            int left = Rectangle.Left;
            int top = Rectangle.Top;
            int right = Rectangle.Right;
            int bottom = Rectangle.Bottom;
            int width = right - left;
            int height = bottom - top;

            switch (handleNumber)
            {
                case 1:
                    top = Convert.ToInt32(point.Y / Parameter.scale);
                    height = bottom - top;
                    left = Convert.ToInt32(point.X / Parameter.scale);
                    width = right - left;
                    break;
                case 2:
                    top = Convert.ToInt32(point.Y / Parameter.scale);
                    height = bottom - top;
                    break;
                case 3:
                    top = Convert.ToInt32(point.Y / Parameter.scale);
                    height = bottom - top;
                    right = Convert.ToInt32(point.X / Parameter.scale);
                    width = right - left;
                    break;
                case 4:
                    right = Convert.ToInt32(point.X / Parameter.scale);
                    width = right - left;
                    break;
                case 5:
                    right = Convert.ToInt32(point.X / Parameter.scale);
                    width = right - left;
                    bottom = Convert.ToInt32(point.Y / Parameter.scale);
                    height = bottom - top;
                    break;
                case 6:
                    bottom = Convert.ToInt32(point.Y / Parameter.scale);
                    height = bottom - top;
                    break;
                case 7:
                    bottom = Convert.ToInt32(point.Y / Parameter.scale);
                    height = bottom - top;
                    left = Convert.ToInt32(point.X / Parameter.scale);
                    width = right - left;
                    break;
                case 8:
                    left = Convert.ToInt32(point.X / Parameter.scale);
                    width = right - left;
                    break;
            }
            SetRectangle(left, top, width, height);
        }

        /// <summary>
        /// A selection box with zero width or height never matches. Otherwise both boxes are
        /// compared in scaled screen coordinates, like PointInObject.
        /// </summary>
        public override bool IntersectsWith(Rectangle rectangle)
        {
            if (rectangle.Width == 0 || rectangle.Height == 0)
                return false;
            int x, y, width, height;
            x = Convert.ToInt32(this.Rectangle.X * Parameter.scale);
            y = Convert.ToInt32(this.Rectangle.Y * Parameter.scale);
            width = Convert.ToInt32(this.Rectangle.Width * Parameter.scale);
            height = Convert.ToInt32(this.Rectangle.Height * Parameter.scale);
            Rectangle r = new Rectangle(x,y,width,height);
            return r.IntersectsWith(rectangle);
        }

        /// <summary>
        /// Deltas are added straight to stored units without dividing by the scale, so callers must
        /// pass stored-unit offsets.
        /// </summary>
        public override void Move(int deltaX, int deltaY)
        {
            rectangle.X += deltaX;
            rectangle.Y += deltaY;
        }

        public override void Dump()
        {
            base.Dump();
            Trace.WriteLine("Rectangle.X: " +
            rectangle.X.ToString(CultureInfo.InvariantCulture));
            Trace.WriteLine("Rectangle.Y: " +
            rectangle.Y.ToString(CultureInfo.InvariantCulture));
            Trace.WriteLine("Rectangle.Width: " +
            rectangle.Width.ToString(CultureInfo.InvariantCulture));
            Trace.WriteLine("Rectangle.Height: " +
            rectangle.Height.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Swaps edges so width and height are not negative after a resize. It calls
        /// DrawRectangle's helper rather than the static overloads below.
        /// </summary>
        public override void Normalize()
        {
            rectangle = DrawRectangle.GetNormalizedRectangle(rectangle);
        }
        // Save the object to a stream
        public override void SaveToStream(SerializationInfo info, int orderNumber)
        {
            info.AddValue(string.Format(CultureInfo.InvariantCulture,"rectangle_{0}", orderNumber),rectangle);
            info.AddValue(string.Format(CultureInfo.InvariantCulture,"printreadable_{0}", orderNumber), printreadable);
            base.SaveToStream(info, orderNumber);
        }

        // Load the object from a stream
        public override void LoadFromStream(SerializationInfo info, int orderNumber)
        {
            rectangle = (Rectangle)info.GetValue(string.Format(CultureInfo.InvariantCulture, "rectangle_{0}", orderNumber),typeof(Rectangle));
            // When Parameter.requireChange is set, the loaded position and size are converted per
            // axis with Parameter's pixel functions.
            if (Parameter.requireChange)
            {
                rectangle.X = Parameter.changePixelX(rectangle.X);
                rectangle.Y = Parameter.changePixelY(rectangle.Y);
                rectangle.Width = Parameter.changePixelX(rectangle.Width);
                rectangle.Height = Parameter.changePixelY(rectangle.Height);
            }
		    printreadable = info.GetBoolean(string.Format(CultureInfo.InvariantCulture, "printreadable_{0}", orderNumber));
            base.LoadFromStream(info, orderNumber);
        }

        /// <summary>
        /// Swaps coordinates so the result always has a non-negative width and height. For example,
        /// (10,20) and (4,5) give the rectangle (4,5,6,15).
        /// </summary>
        public static Rectangle GetNormalizedRectangle(int x1, int y1, int x2, int y2)
        {
            if (x2 < x1)
            {
                int tmp = x2; x2 = x1; x1 = tmp;
            }
            if (y2 < y1)
            {
                int tmp = y2; y2 = y1; y1 = tmp;
            }
            return new Rectangle(x1, y1, x2 - x1, y2 - y1);
        }

        public static Rectangle GetNormalizedRectangle(Point p1, Point p2)
        {
            return GetNormalizedRectangle(p1.X, p1.Y, p2.X, p2.Y);
        }

        /// <summary>
        /// Converts the rectangle to its two corner points first, so a negative width or height is
        /// turned into a positive one.
        /// </summary>
        public static Rectangle GetNormalizedRectangle(Rectangle r)
        {
            return GetNormalizedRectangle(r.X, r.Y, r.X + r.Width,
            r.Y + r.Height);
        }
	}
}
