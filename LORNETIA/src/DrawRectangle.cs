/*
 * Defines a rectangle shape for the drawing surface, kept as an integer rectangle in document
 * units. Draw multiplies those units by Parameter.ratex/ratey to get millimetres. Handles, hit
 * testing and selection multiply by Parameter.scale to get screen points, and MoveHandleTo divides
 * by it to go back. When angle is 90 or 270, the shape is treated as the stored rectangle turned
 * about its own centre, with width and height swapped. The same conversion is repeated in
 * GetHandle, PointInObject, MoveHandleTo and IntersectsWith. SaveToStream and LoadFromStream write
 * and read the same keys, with the order number appended to each key.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Globalization;
using System.Runtime.Serialization;


namespace LORNETIA
{
    // 矩形类
	
    public class DrawRectangle : DrawObject
    {
		/// <summary>
		/// Rectangle in document units; a width or height can be negative during a drag until
		/// Normalize runs.
		/// </summary>
		protected Rectangle rectangle; // 存储矩形对象的宽度和高度
		protected Rectangle rect_rotate; // 与角度旋转相关
		protected bool printreadable; // 是否可印

        /// <summary>
        /// Saved and loaded with the object but not read by any code here.
        /// </summary>
        protected bool pageScale = false; // 是否按照纸张来缩放
		protected float scale = 1.0f;
		protected bool isfill;

		protected Rectangle Rectangle
		{
			get { return rectangle; }
			set {
				rectangle = value;
			}
		}
        /// <summary>
        /// Starts as a 1 by 1 rectangle at the origin before the base Initialize runs.
        /// </summary>
        public DrawRectangle()
        {
			rect_rotate = new Rectangle(1, 1, 1, 1);
			scale = 1.0f;
			SetRectangle(0, 0, 1, 1); // 设置矩形的坐标和宽高
            Initialize();

        }

        /// <summary>
        /// Unlike the default constructor, this one sets PenWidth to 1 explicitly.
        /// </summary>
        public DrawRectangle(int x, int y, int width, int height)
        {
			rect_rotate = new Rectangle(1, 1, 1, 1);
			scale = 1.0f;
			rectangle.X = x;
            rectangle.Y = y;
            rectangle.Width = width;
            rectangle.Height = height;
			PenWidth = 1; // 为了好看，我还是改成1
            Initialize();
        }


		public override string 类别
		{
			get
			{
				return "方框";
			}
		}
		//所占宽度
		public float 宽度mm
		{
			get
			{
				// Converts the stored width to millimetres and rounds it to one decimal.
				return (float)Math.Round((rectangle.Width * Parameter.ratex),1);
			}
			set
			{
				// Divides by ratex to turn millimetres back into document units, and
				// Convert.ToInt32 rounds to the nearest integer. For example, if ratex were 0.25,
				// entering 10 mm would store a width of 40.
				float f = value;
				f /= Parameter.ratex;
				rectangle.Width = Convert.ToInt32(f);
			}
		}

		public float 高度mm
		{
			get
			{
				return (float)Math.Round((rectangle.Height * Parameter.ratey),1);
			}
			set
			{
				float f = value;
				f /=  Parameter.ratey;
				rectangle.Height = Convert.ToInt32(f);
			}
		}


		/// <summary>
		/// 绘图，将会被调用多次，会调用基类来设置不同的属性，比如颜色和线宽等
		/// </summary>
		/// <param name="g"></param>
		public override void Draw(Graphics g)
        {
			bool need_change = false;
			// The graphics state is saved so that the page unit and scale set below do not leak
			// into shapes drawn afterwards.
			GraphicsState gs = g.Save();
			g.PageUnit = GraphicsUnit.Millimeter;
			Matrix mtx = g.Transform;
			
			// The pen width is linewidth converted with ratex, so it is in millimetres like the
			// coordinates.
			Pen pen = new Pen(this.Color, linewidth * Parameter.ratex);
			pen.DashStyle = this.dashStyle;

			float x = rectangle.X * Parameter.ratex;
			float y = rectangle.Y * Parameter.ratey;
			float width = rectangle.Width * Parameter.ratex;
			float height = rectangle.Height * Parameter.ratey;

			// The zoom factor is applied as a transform here, not folded into the coordinates as
			// the handle and hit-test code does.
			if (Parameter.scale != 1)
			{ g.ScaleTransform(Parameter.scale, Parameter.scale); need_change = true; }
			// A filled rectangle uses a solid brush in the same colour, and no outline is drawn.
			if (!isfill)
			{
				g.DrawRectangle(pen, x, y, width, height);
                
			}
			else
			{
				System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(this.Color);
				g.FillRectangle(brush, x, y, width, height);
			}
			pen.Dispose();			
			if (need_change) g.Transform = mtx; // 恢复旧的变换矩阵
			g.Restore(gs);
        }
       
        // 设置矩形对象的左上角和右下角的位置
        protected void SetRectangle(int x, int y, int width, int height)
        {
            rectangle.X = x;
            rectangle.Y = y;
            rectangle.Width = width;
            rectangle.Height = height;
        }

        // 更改后的表明该类有8个控制点
        public override int HandleCount
        {
            get { return 8; }
        }

		public override int 左边距
		{
			get
			{
				return this.rectangle.X;
			}
			set
			{
				this.rectangle.X = value;
			}
		}
		public override int 上边距
		{
			get
			{
				return this.rectangle.Y;
			}
			set
			{
				this.rectangle.Y = value;
			}
		}
		public virtual int 宽度
		{
			get
			{
				return this.rectangle.Width;
			}
			set
			{
				this.rectangle.Width = value;
			}
		}
		public int 高度
		{
			get
			{
				return this.rectangle.Height;
			}
			set
			{
				this.rectangle.Height = value;
			}
		}
		public bool 填充
		{
			get { return isfill; }
			set { isfill = value; }
		}
		/// <summary>
		/// 线宽
		/// </summary>
		[System.ComponentModel.Description("线宽")]
		public float 线宽
		{
			get { return linewidth; }
			// Negative values are silently ignored, so the previous width is kept.
			set
			{
				if (value >= 0)
				{
					linewidth = value;
				}
			}
		}
		/// <summary>
		/// 虚线样式
		/// </summary>
		[System.ComponentModel.Description("虚线样式")]
		public System.Drawing.Drawing2D.DashStyle 虚线样式
		{
			get { return dashStyle; }
			set { this.dashStyle = value; }
		}
		/// <summary>
		/// 拷贝自己形成一个对象，给拷贝命令使用
		/// </summary>
		/// <returns></returns>
		public override DrawObject CopySelf()
		{
			// Returns null unless the copyed flag from the base class is set. The copy is shifted
			// 150 units to the right so it does not sit on the original.
			if (copyed)
			{
				DrawRectangle dr = new DrawRectangle();
				// Rectangle is a struct, so this assignment gives the copy its own value, and the
				// next line changes only the copy.
				dr.rectangle = rectangle;
				dr.rectangle.X = rectangle.X + 150;
				dr.PenWidth = this.PenWidth;
				dr.Color = this.Color;
				dr.isfill = this.isfill;
				dr.linewidth = this.linewidth;
				dr.dashStyle = this.dashStyle;
				dr.isdetail = this.isdetail;
				dr.angle = this.angle;

				return dr;
			}
			else return null;
			
		}
        // 返回一个控制点里边每个小方块的位置
        // 依据handleNumber取值，返回位置
        // handleNumber意义对应如下：
        /*
         123
         8 4
         765      */
        // 注意返回之前要将结果乘以scale，因为文档有放大缩小的概念
        public override Point GetHandle(int handleNumber)
        {
             int x, y, xCenter, yCenter;          
             Rectangle m_rect;
             // For a turned shape, the box keeps its centre but swaps width and height. For
             // example, stored (0,0,100,40) becomes (30,-30,40,100), and both have their centre at
             // (50,20).
             if (angle == 90 || angle == 270)
             {
                 x = rectangle.X;
                 y = rectangle.Y;
                 y = rectangle.Y;
                 int h_ = rectangle.Width;
                 int w_ = rectangle.Height;
                 x += (h_ - w_) / 2;
                 y -= (h_ - w_) / 2;
                 int tmp = h_;
                 h_ = w_;
                 w_ = tmp;
                  m_rect = new Rectangle(x, y, h_, w_);
             }
             else
             {
                 m_rect = rectangle;
             }
             x = m_rect.X;
             y = m_rect.Y;
             xCenter = m_rect.X + m_rect.Width / 2;
             yCenter = m_rect.Y + m_rect.Height / 2;
          
            switch (handleNumber)
            {
                case 1:
                    x = m_rect.X;
                    y = m_rect.Y;
                    break;
                case 2:
                    x = xCenter;
                    y = m_rect.Y;
                    break;

                case 3:
                    x = m_rect.Right;
                    y = m_rect.Y;
                    break;
                case 4:
                    x = m_rect.Right;
                    y = yCenter;
                    break;
                case 5:
                    x = m_rect.Right;
                    y = m_rect.Bottom;
                    break;
                case 6:
                    x = xCenter;
                    y = m_rect.Bottom;
                    break;
                case 7:
                    x = m_rect.X;
                    y = m_rect.Bottom;
                    break;
                case 8:
                    x = m_rect.X;
                    y = yCenter;
                    break;
            }
            // The document point is scaled to screen coordinates and rounded to the nearest
            // integer.
            float xx = x * Parameter.scale;
            float yy = y * Parameter.scale;
            x = Convert.ToInt32(xx);
            y = Convert.ToInt32(yy);
            return new Point(x, y);
        }

        // --得到摸着某个格子返回值及判断该对象是否选中
        public override int HitTest(Point point)
        {
            // Handles are checked only while the shape is selected, so an unselected shape never
            // reports a handle number.
            if (Selected)
            {
                for (int i = 1; i <= HandleCount; i++)
                {
                    if (GetHandleRectangle(i).Contains(point))
                    {
                        return i;
                    }
                }
            }

            // A point in the body returns 0, a point on a handle returns 1 to 8, and any other
            // point returns -1.
            if (PointInObject(point) == true)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

		//用于直接选中和tab选中
		protected override bool PointInObject(Point point)
        {
			int x, y, width, height;

			// Uses the same centre-preserving swap as GetHandle, but scales the result so it can
			// be compared with a screen point.
			if (angle == 90 | angle == 270)
			{
				x = rectangle.X;
				y = rectangle.Y;
				width = rectangle.Width;
				height = rectangle.Height;
				x = Convert.ToInt32((x + (width - height) / 2) * Parameter.scale);
				y = Convert.ToInt32((y - (width - height) / 2) * Parameter.scale);
				width = Convert.ToInt32(rectangle.Width * Parameter.scale);
				height = Convert.ToInt32(rectangle.Height * Parameter.scale);
				Rectangle m_rect = new Rectangle(x, y, height, width);
				return m_rect.Contains(point);

			}
			else
			{
				x = rectangle.X;
				y = rectangle.Y;
				x = Convert.ToInt32(x * Parameter.scale);
				y = Convert.ToInt32(y * Parameter.scale);
				width = Convert.ToInt32(rectangle.Width * Parameter.scale);
				height = Convert.ToInt32(rectangle.Height * Parameter.scale);
				Rectangle m_rect = new Rectangle(x, y, width, height);
				return m_rect.Contains(point);
			}
        }
        //鼠标经过不同角点，变换成不同形状
        public override System.Windows.Forms.Cursor GetHandleCursor(int handleNumber)
        {
            // Opposite handles share a cursor: corners get the diagonal cursors, and edge
            // midpoints get the vertical or horizontal ones.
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

		//拉伸对象，8种类型
		public override void MoveHandleTo(Point point, int handleNumber)
		{
			// Works on the box as it appears on screen. For a turned shape this is the swapped
			// box, and the result is mapped back to stored form at the end.
			Rectangle m_rect = rectangle;

			int x, y, width, height;
			if (angle == 90 || angle == 270)
			{
				x = m_rect.Left;
				y = m_rect.Top;
				width = m_rect.Width;
				height = m_rect.Height;
				int x2 = x + (width - height) / 2;
				int y2 = y - (width - height) / 2;
				m_rect = new Rectangle(x2, y2, height, width);
			}
            
			int left = m_rect.Left;
			int top = m_rect.Top;
			int right = m_rect.Right;
			int bottom = m_rect.Bottom;
			width = right - left;
			height = bottom - top;
			switch (handleNumber)
			{
				case 1:
					// The mouse point is divided by the zoom to return to document units. Dragging
					// past the opposite edge gives a negative width or height, which is left for
					// Normalize.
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
			// Reverses the swap. The stored left is the visible left minus half of (visible height
			// minus visible width), and the stored top is corrected the other way. For example,
			// visible (30,-30,40,100) with handle 4 dragged to x=80 becomes visible
			// (30,-30,50,100), which is stored as (5,-5,100,50).
			if (angle == 90 || angle==270)
			{
				int tmp;
				tmp = left - (height - width) / 2;
				top = top + (height - width) / 2;
				int oldWidth = width;
				width = height;
				height = oldWidth;
				SetRectangle(tmp, top, width, height);
			}
			else
			SetRectangle(left, top, width, height);
		}

		//用在Ctrl+a搜集所有对象
		public override bool IntersectsWith(System.Drawing.Rectangle rectangle)
		{
			
			// A selection box with zero width or height never selects the shape.
			if (rectangle.Width == 0 || rectangle.Height == 0)
			{
				return false;
			}
			int x, y, width, height;
			// The parameter hides the field, so the capitalised Rectangle property is used to
			// reach the stored shape. The comparison is in scaled screen coordinates, like
			// PointInObject.
			if (angle == 90 | angle == 270)
			{
				x = Rectangle.X;
				y = Rectangle.Y;
				width = Rectangle.Width;
				height = Rectangle.Height;
				x = Convert.ToInt32((x + (width - height) / 2) * Parameter.scale);
				y = Convert.ToInt32((y - (width - height) / 2) * Parameter.scale);
				width = Convert.ToInt32(Rectangle.Width * Parameter.scale);
				height = Convert.ToInt32(Rectangle.Height * Parameter.scale);
				Rectangle m_rect = new Rectangle(x, y, height, width);
				return m_rect.IntersectsWith(rectangle);

			}
			else
			{
				int x1 = Convert.ToInt32(Rectangle.X * Parameter.scale);
				int y1 = Convert.ToInt32(Rectangle.Y * Parameter.scale);
				int width1 = Convert.ToInt32(Rectangle.Width * Parameter.scale);
				int height1 = Convert.ToInt32(Rectangle.Height * Parameter.scale);
				Rectangle m_rect = new Rectangle(x1, y1, width1, height1);
				return m_rect.IntersectsWith(rectangle);
			}
		}

		//移动对象
		public override void Move(int deltaX, int deltaY)
		{
			// Deltas are added unscaled, so they must already be in document units.
			rectangle.X += deltaX;
			rectangle.Y += deltaY;
		}
		/// <summary>
		/// 输出属性数据到跟踪信息
		/// </summary>
		public override void Dump()
		{
			base.Dump();
			// The invariant culture keeps the traced numbers free of locale-specific formatting.
			System.Diagnostics.Trace.WriteLine("矩形left:" + rectangle.X.ToString(System.Globalization.CultureInfo.InvariantCulture));
			System.Diagnostics.Trace.WriteLine("矩形top:" + rectangle.Y.ToString(System.Globalization.CultureInfo.InvariantCulture));
			System.Diagnostics.Trace.WriteLine("矩形width:" + rectangle.Width.ToString(System.Globalization.CultureInfo.InvariantCulture));
			System.Diagnostics.Trace.WriteLine("矩形height:" + rectangle.Height.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}
        public override void Normalize() // 把矩形对象左上角的值设为不大于右下角的值
        {
			// For example, X=50 with Width=-20 becomes X=30 with Width=20.
			rectangle = GetNormalizedRectangle(rectangle); //  调用自己重载的方法
        }

		public override void SaveToStream(SerializationInfo info, int orderNumber)
		{
			// Each key is a Legacy name followed by the order number, so several shapes can share
			// one SerializationInfo. LoadFromStream must build the same keys.
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", Legacy.rectangle, orderNumber), this.rectangle);

			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", Legacy.printreadable, orderNumber), this.printreadable);
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", Legacy.pageScale, orderNumber), this.pageScale);
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", Legacy.isfill, orderNumber), this.isfill);
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryAngle, orderNumber), this.angle);
			// Base-class fields are written after the rectangle's own fields.
			base.SaveToStream(info, orderNumber);
		}

		public override void LoadFromStream(SerializationInfo info, int orderNumber)
		{
			rectangle =
				 (Rectangle)info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", Legacy.rectangle, orderNumber), typeof(Rectangle));

			// When a conversion is required, X and Width go through changePixelX and Y and Height
			// go through changePixelY.
			if (Parameter.requireChange)
			{
				rectangle.X = Parameter.changePixelX(rectangle.X);
				rectangle.Y = Parameter.changePixelY(rectangle.Y);
				rectangle.Width = Parameter.changePixelX(rectangle.Width);
				rectangle.Height = Parameter.changePixelY(rectangle.Height);
			}
			// This entry is read outside the try block, so a stream without it makes loading fail.
			printreadable =
				 info.GetBoolean(string.Format(CultureInfo.InvariantCulture, "{0}{1}", Legacy.printreadable, orderNumber));
			// If one of these entries is missing, the exception is swallowed. That field and the
			// fields after it keep their current values, so streams without them still load.
			try
			{
				pageScale =
				info.GetBoolean(string.Format(CultureInfo.InvariantCulture, "{0}{1}", Legacy.pageScale, orderNumber));
				isfill =
				 info.GetBoolean(string.Format(CultureInfo.InvariantCulture, "{0}{1}", Legacy.isfill, orderNumber));
				// The angle is read as a double and narrowed to float.
				angle = (float)info.GetDouble(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryAngle, orderNumber));
			}
			catch (Exception)
			{


			}
			
			base.LoadFromStream(info, orderNumber);

		}
		// 返回一个矩形对象
		public static Rectangle GetNormalizedRectangle(int x1, int y1, int x2, int y2)
		{
			// The corners are swapped on each axis where needed, so the returned width and height
			// are never negative.
			if (x2 < x1)
			{
				int tmp = x2;
				x2 = x1;
				x1 = tmp;
			}
			if (y2 < y1)
			{
				int tmp = y2;
				y2 = y1;
				y1 = tmp;
			}
			return new Rectangle(x1, y1, x2 - x1, y2 - y1);
		}
        public static RectangleF GetNormalizedRectangleF(int x1, int y1, int x2, int y2)
        {
            if (x2 < x1)
            {
                int tmp = x2;
                x2 = x1;
                x1 = tmp;
            }
            if (y2 < y1)
            {
                int tmp = y2;
                y2 = y1;
                y1 = tmp;
            }
            // Unlike GetNormalizedRectangle, the result is converted to millimetres using ratex
            // and ratey.
            return new RectangleF(x1 * Parameter.ratex, y1 * Parameter.ratey, (x2 - x1) * Parameter.ratex, (y2 - y1) * Parameter.ratey);
        }

		public static Rectangle GetNormalizedRectangle(Point p1, Point p2)
		{
			return GetNormalizedRectangle(p1.X, p1.Y, p2.X, p2.Y);
		}
		

		public static Rectangle GetNormalizedRectangle(Rectangle r)
		{
			// The second corner is computed from X+Width and Y+Height, so a negative size produces
			// a swapped corner pair that is then put in order.
			return GetNormalizedRectangle(r.X, r.Y, r.X + r.Width, r.Y + r.Height);
		}
	
		/// <summary>
		/// Key name for the angle entry, shared by SaveToStream and LoadFromStream.
		/// </summary>
		private static string entryAngle = Legacy.angle;
    }
}
