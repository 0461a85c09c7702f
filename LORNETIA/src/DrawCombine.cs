/*
 * Draws a box of text fields on a label canvas and lets the editor select, move and resize it. The
 * fields are kept in drawTextList. Draw joins each field's prefix, formatted text and suffix, and
 * flows the fields left to right inside the box width, wrapping onto new lines spaced by the line
 * height. The stored rectangle is in unscaled units. Draw maps it to millimetres through
 * Parameter.ratex and ratey, while the handle, hit-test and intersection methods multiply it by
 * Parameter.scale to compare with screen points, and MoveHandleTo divides screen points back. For
 * a rotation of 90 or 270 degrees those methods swap width and height about the box centre, and
 * SaveToStream and LoadFromStream write and read the same per-object keys built from the order
 * number.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Diagnostics;
using System.Globalization;

namespace LORNETIA
{
    /// <summary>
    /// Summary description for DrawCombine.
    /// </summary>
    public class DrawCombine : DrawObject
    {
        //fields
        /// <summary>
        /// 起始点坐标
        /// </summary>
        protected Rectangle rectangle = new Rectangle();
        protected Rectangle rect_rotate = new Rectangle(1, 1, 1, 1);
       
        //fields
        private Font font;//字体型
        /// <summary>
        /// Key fragments that SaveToStream and LoadFromStream combine with the order number; a
        /// changed fragment no longer matches data written under the old key.
        /// </summary>
        private static string entryFont = "Font";
        private static string entryLineHeight = "lineHeight";
        private static string entryDrawTextList = "drawTextList";
        private static string entryCharPitch = "CharPitch";
        /// <summary>
        /// Gap added after each drawn piece of text in Draw, in the page unit, which Draw sets to
        /// millimetres.
        /// </summary>
        private float charPitch =(float)0.5;
        protected float scale = 1;
        /// <summary>
        /// Line height in unscaled units; Draw multiplies it by Parameter.ratey to get the downward
        /// step for each wrapped line.
        /// </summary>
        private int lineheight = 35;
        /// <summary>
        /// Draw renders the entries in array order, and each entry supplies its own font, colour,
        /// prefix and suffix.
        /// </summary>
        public DrawText[] drawTextList;//从内到外依次为：（优先级从高到低）文字对象[] ，一行，整张图片，所有图片

        //property
        protected Rectangle Rectangle
        {
            get { return rectangle; }
            set { rectangle = value; }
        }
        //constructor

        /// <summary>
        /// 构造方法
        /// </summary>
        public DrawCombine()
        {
            // This constructor sets neither drawTextList nor font, so Draw, the 字体 setter and the
            // 字段个数 getter need a list assigned first, for example through LoadFromStream or 字段列表.
            SetRectangle(0, 0, 1, 1);
            Initialize();
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        public DrawCombine(int x, int y, int width, int height, int fieldcount)
        {
            rectangle.X = x;
            rectangle.Y = y;
            rectangle.Width = width;
            rectangle.Height = height;
            PenWidth = 1;

            // The family name comes from a DSRCommon.getDesPwd key at 16 points, and this one Font
            // object is shared by every field created below.
            font = new Font(DSRCommon.getDesPwd("MyTextbox"), 16f);

            // Only counts from 3 to 49 build a list; any other count leaves drawTextList null.
            if (fieldcount > 2 && fieldcount < 50)
            {
                drawTextList = new DrawText[fieldcount];
                for (int i = 0; i < fieldcount; i++)
                {
                    drawTextList[i] = new DrawText();
                    drawTextList[i].字体 = font;
                    // Only a three-field box gets preset text: the first field also gets a prefix
                    // and the second is red. Other counts get fields that carry just the shared
                    // font.
                    if (fieldcount == 3)
                    {
                        if (i == 0)
                        {
                            drawTextList[i].Text = DSRCommon.getDesPwd("WebSite");
                            drawTextList[i].prefix = DSRCommon.getDesPwd("WebSiteToshow");
                        }
                        else if (i == 1)
                        {
                            drawTextList[i].Text = DSRCommon.getDesPwd("WebSiteToshow");
                            drawTextList[i].Color = Color.Red;
                        }
                        else if (i == 2)
                        {
                            drawTextList[i].Text = DSRCommon.getDesPwd("WebSitePlus");
                        }
                    }
                }
            }
            Initialize();
        }


        public Font 字体
        {
            get
            {
                return this.font;
            }
            set
            {
                this.font = value;
                // Pushes the same Font object into every field, replacing any per-field font;
                // throws when drawTextList is null.
                for (int i = 0; i < drawTextList.Length; i++)
                {
                    drawTextList[i].字体 = this.font;
                }
            }
        }

        //methods
        public override string 类别
        {
            get
            {
                return DSRCommon.getDesPwd("TextBox");
            }
        }
        /// <summary>
        /// 绘制组合文本，超出宽度时自动换行
        /// </summary>
        /// <param name="g"></param>
        public override void Draw(Graphics g)
        {
            bool flag = false;
            GraphicsState gs = g.Save();
            // With millimetre page units, the ratex/ratey-converted coordinates below are drawn as
            // millimetres.
            g.PageUnit = GraphicsUnit.Millimeter;
            // 获取世界变换矩阵
            Matrix mx = g.Transform;
            //文本绘制的起始坐标
            float x = rectangle.X * Parameter.ratex;
            float y = rectangle.Y * Parameter.ratey;
            float x0 = x;

            float width = rectangle.Width * Parameter.ratex;
            float height = rectangle.Height * Parameter.ratey;
            //行高
            float lineheights = lineheight * Parameter.ratey;
            // Scaling goes on the Graphics, not on the stored rectangle, so zoom changes only the
            // rendering. The flag records it so the earlier matrix can be put back at the end.
            if (Parameter.scale != 1)
            {
                g.ScaleTransform(Parameter.scale, Parameter.scale);
                flag = true;
            }
            string strText = "";
            //当前字符位置
            int templine = 0;
            Font font = drawTextList[0].字体;
            // thelengh is the width still free on the current line. It carries over from one field
            // to the next, so after a short field the next field continues on the same line.
            float thelengh = width;
            float templengh = 0;
            for (int i = 0; i < drawTextList.Length; i++)
            {
                DrawText drawText = drawTextList[i];
                string temptext = drawText.prefix + drawText.getFormatText() + drawText.suffix;
                int charcount = temptext.Length;
                strText = "";
                templine = 0;
                Boolean isChanged = false;
                float count = 1;
                if (temptext.Length > 0)
                {
                    // count is half the width of the field's first character and serves as a
                    // margin: a piece stops growing once it comes within that margin of the free
                    // width. An empty text leaves count at 1.
                    count = (float)g.MeasureString(temptext.Substring(0, 1), drawText.字体).Width / 2;
                }
                while (templine < charcount)
                {
                    // Grows strText one character at a time until its measured width passes the
                    // free width minus the margin; the character that crosses the limit stays in
                    // the piece.
                    while (templine < charcount)
                    {
                        strText += temptext[templine++];
                        templengh = g.MeasureString(strText, drawText.字体).Width;
                        if (templengh > thelengh - count)//这里表示需要换行了
                        {
                            isChanged = true;
                            break;
                        }
                    }
                    if (strText != "")
                    {
                        g.DrawString(strText, drawText.字体, new SolidBrush(drawText.颜色), x, y);
                        // Worked example: with a free width of 100, a piece measuring 40
                        // typographically and charPitch 0.5, x moves right by 40.5 and 59.5 is
                        // left for the next piece or field.
                        templengh = g.MeasureString(strText, drawText.字体, 1000, StringFormat.GenericTypographic).Width;//使用这种方法才能避免在后面加空格
                        templengh += charPitch;//绘制完后加上间隔
                        x += templengh;
                        thelengh -= templengh;
                        // Wraps when the piece hit the limit or when no more than the margin
                        // remains. x returns to the box's left edge, the full width is free again,
                        // and y does not stop at the box height.
                        if (thelengh <= count || isChanged)//剩下的宽度比一个字符还小，则换行
                        {
                            thelengh = width;
                            y += lineheights;
                            x = x0;
                            isChanged = false;
                        }
                        strText = "";
                    }
                }
            }
            // The matrix saved before scaling is put back and then the saved graphics state is
            // restored, leaving the caller's Graphics as it was.
            if (flag)
            {
                g.Transform = mx;
            }
            g.Restore(gs);
        }


        /// <summary>
        /// Writes all four values as given, with no normalisation, so negative sizes pass through.
        /// </summary>
        protected void SetRectangle(int x, int y, int width, int height)
        {
            rectangle.X = x;
            rectangle.Y = y;
            rectangle.Width = width;
            rectangle.Height = height;
        }

        /// <summary>
        /// 编辑时 句柄数
        /// </summary>
        public override int HandleCount
        {
            get
            {

                // Eight handles: four corners and four edge midpoints, as numbered in GetHandle.
                return 8;
            }
        }
        
        /// <summary>
        /// 左边距
        /// </summary>
        public override int 左边距
        {
            get
            {
                return rectangle.X;
            }
            set
            {
                rectangle.X = value;
            }
        }
        /// <summary>
        /// 上边距
        /// </summary>
        public override int 上边距
        {
            get
            {
                return rectangle.Y;
            }
            set
            {
                rectangle.Y = value;
            }
        }
        /// <summary>
        /// 宽度
        /// </summary>
        public virtual int 宽度
        {
            get
            {
                return (rectangle.Width);
            }
            set
            {
                rectangle.Width= value;
                
            }
        }
        /// <summary>
        /// 高度
        /// </summary>
        public  int 高度
        {
            get
            {
                return (rectangle.Height);
            }
            set
            {
                 rectangle.Height= value;
 
            }
        }
        public int 字段个数
        {
            // Throws when drawTextList is null.
            get { return drawTextList.Length; }
            set
            {
                int num = value;
                // Accepts 2 to 49 and ignores any other value. An accepted value replaces every
                // field with a fresh one, losing the earlier text and settings, and labels each by
                // its 1-based number: the third field gets "字段[3".
                if (num >= 2 && num < 50)
                {
                    drawTextList = new DrawText[num];
                    for (int i = 0; i < num; i++)
                    {
                        drawTextList[i] = new DrawText();
                        drawTextList[i].字体 = font;
                        drawTextList[i].Text = @"字段[" + (i + 1).ToString();
                    }
                }
            }
        }
        [Description("可设置每个字段的栏号和属性")]
        public DrawText[] 字段列表
        {
            get { return drawTextList; }
            // Stores the given array itself, so later changes the caller makes to that array show
            // up in this object.
            set { drawTextList = value; }
        }
        public int 行高
        {
            get { return this.lineheight; }
            set {
                this.lineheight = value;
            }
        }
        [Description(@" 字段间距,单位毫米")]
        public float 字段间距
        {
            get { return this.charPitch; }
            set { this.charPitch = value; }
        }
        /// <summary>
        /// 复制对象
        /// </summary>
        /// <returns></returns>
        public override DrawObject CopySelf()
        {
            // Returns null unless the base class's copyed flag is set.
            if (copyed)
            {
                DrawCombine drawCombine = new DrawCombine();//用一个新的构造注册
                // Rectangle is a struct, so the copy gets its own value and the 150-unit shift to
                // the right leaves the source box in place.
                drawCombine.rectangle = this.rectangle;
                drawCombine.rectangle.X = rectangle.X + 150;
                if (drawTextList != null)
                {
                    drawCombine.drawTextList = new DrawText[drawTextList.Length];
                    for (int i = 0; i < drawTextList.Length; i++)
                    {
                        // Each field's Copyed flag is raised for its own CopySelf call and
                        // restored afterwards, so the source fields keep their flag.
                        bool c = drawTextList[i].Copyed;
                        drawTextList[i].Copyed = true;
                        drawCombine.drawTextList[i] = (DrawText)drawTextList[i].CopySelf();
                        drawTextList[i].Copyed = c;
                    }
                }
                drawCombine.lineheight = this.lineheight;
                drawCombine.isdetail = this.isdetail;
                drawCombine.charPitch = charPitch;
                return drawCombine;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取某个调整大小的句柄的位置
        /// </summary>
        /// <param name="handleNumber">调整大小的句柄的数目，数值从 1-8 顺时针递增，从左上角开始。</param>
        /// <returns>有关调整大小的句柄的 Point</returns>
        public override Point GetHandle(int handleNumber)
        {
            int x, y, xCenter, yCenter, dx, dy;

            Rectangle r;
            // For 90 or 270 degrees the handles follow the box as displayed, with width and height
            // swapped about the same centre. Example: rectangle (10, 20, 100, 40) gives (w - h) /
            // 2 = 30 and r = (40, -10, 40, 100), still centred on (60, 40).
            if (angle == 90f || angle == 270f)
            {
                x = rectangle.X;
                y = rectangle.Y;
                dx = rectangle.Width;
                dy = rectangle.Height;
                x += (dx - dy) / 2;
                y -= (dx - dy) / 2;
                int temp = dx;
                dx = dy;
                dy = temp;
                r = new Rectangle(x, y, dx, dy);
            }
            else
            {
                r = rectangle;
            }
            x = r.X;
            y = r.Y;
            xCenter = r.X + r.Width / 2;
            yCenter = r.Y + r.Height / 2;
            // Handles run clockwise from the top-left corner; a number outside 1 to 8 keeps the
            // top-left corner.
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
            // Scales stored units to screen units; Convert.ToInt32 rounds to the nearest integer,
            // sending halves to the even number.
            float _x = x * (Parameter.scale);
            float _y = y * (Parameter.scale);
            x = Convert.ToInt32(_x);
            y = Convert.ToInt32(_y);
            return new Point(x, y);
        }

        /// <summary>
        /// 检测点击是否在句柄中
        /// </summary>
        /// <param name="point">点击点</param>
        /// <returns></returns>
        public override int HitTest(Point point)
        {
            // Handles are tested only while selected and before the body, so a handle on the edge
            // takes priority. Returns the handle number, 0 for a hit on the body, or -1.
            if (Selected)
            {
                for (int i = 1; i <= HandleCount; i++)
                    if (GetHandleRectangle(i).Contains(point))
                        return i;
            }
            if (PointInObject(point))
                return 0;
            return -1;
        }

        /// <summary>
        /// 检测坐标是否在对象体内
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        protected override bool PointInObject(Point point)
        {
            int x, y, w, h;
            Rectangle r;
            if (angle == 90f | angle == 270f)
            {
                x = rectangle.X; y = rectangle.Y; w = rectangle.Width; h = rectangle.Height;
                // Applies the same centred swap as GetHandle in stored units and then scales the
                // result; (w - h) / 2 is integer division, so an odd difference drops half a unit.
                x = Convert.ToInt32((x + (w - h) / 2) * (Parameter.scale));
                y = Convert.ToInt32((y - (w - h) / 2) * (Parameter.scale));
                w = Convert.ToInt32(rectangle.Width * (Parameter.scale));
                h = Convert.ToInt32(rectangle.Height * (Parameter.scale));
                // Width and height go in as h and w, which performs the swap.
                r = new Rectangle(x, y, h, w);
                return r.Contains(point);
            }
            else
            {
                x = rectangle.X; y = rectangle.Y;
                x = Convert.ToInt32(x * (Parameter.scale));
                y = Convert.ToInt32(y * (Parameter.scale));
                int _w = Convert.ToInt32(rectangle.Width * (Parameter.scale));
                int _h = Convert.ToInt32(rectangle.Height * (Parameter.scale));
                r = new Rectangle(x, y, _w, _h);
                return r.Contains(point);
            }
        }

        /// <summary>
        /// 根据需要调整大小的句柄的编号返回光标类型。
        /// </summary>
        /// <param name="handleNumber">句柄的编号</param>
        /// <returns>光标类型</returns>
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
        public override void MoveHandleTo(Point point, int handleNumber)
        {
            // The handle moves on the box as displayed. For 90 or 270 degrees the stored rectangle
            // is first swapped about its centre as in GetHandle, then swapped back at the end.
            Rectangle r_rectangle = rectangle;
            if (angle == 90f || angle == 270f)
            {
                int x, y, w, h;
                x = r_rectangle.Left;
                y = r_rectangle.Top;
                w = r_rectangle.Width;
                h = r_rectangle.Height;
                int nx = x + (w - h) / 2;
                int ny = y - (w - h) / 2;
                r_rectangle = new Rectangle(nx, ny, h, w);
            }
            int left = r_rectangle.Left;
            int top = r_rectangle.Top;
            int right = r_rectangle.Right;
            int bottom = r_rectangle.Bottom;
            int width = right - left;
            int height = bottom - top;
            switch (handleNumber)
            {
                case 1:
                    // Dividing the screen point by Parameter.scale returns it to stored units.
                    // Only the edges this handle owns change; the opposite edges stay fixed.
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
            // Converts back: displayed (l, t, w, h) becomes stored (l - (h - w) / 2, t + (h - w) /
            // 2, h, w). Example: displayed (40, -10, 40, 100) gives back (10, 20, 100, 40).
            if (angle == 90f || angle == 270f)
            {
                int l, t, w, h;
                l = left; t = top; w = width; h = height;
                int nx = l - (h - w) / 2;
                int ny = t + (h - w) / 2;
                width = h; height = w;
                SetRectangle(nx, ny, width, height);
            }
            else
            {
                // Dragging a handle past the opposite edge leaves a negative width or height here.
                SetRectangle(left, top, width, height);
            }
        }
        /// <summary>
        /// The parameter is a selection rectangle in screen units and hides the field; inside this
        /// method the Rectangle property reaches the stored box.
        /// </summary>
        public override bool IntersectsWith(Rectangle rectangle)
        {
            //图形为0 相交为false
            if (rectangle.Width == 0 || rectangle.Height == 0)
            {
                // A selection with zero width or height never intersects.
                return false;
            }

            int cursor_x, cursor_y, cursor_w, cursor_h;
            Rectangle r;

            //倾斜90 270 情况处理下 图像坐标原点
            if (angle == 90f | angle == 270f)
            {
                //倾斜坐标系转换
                cursor_x = Rectangle.X; cursor_y = Rectangle.Y; cursor_w = Rectangle.Width; cursor_h = Rectangle.Height;
                // Uses the same centred swap and scaling as PointInObject, so selection agrees
                // with what hit testing treats as the body.
                cursor_x = Convert.ToInt32((cursor_x + (cursor_w - cursor_h) / 2) * (Parameter.scale));
                cursor_y = Convert.ToInt32((cursor_y - (cursor_w - cursor_h) / 2) * (Parameter.scale));
                cursor_w = Convert.ToInt32(Rectangle.Width * (Parameter.scale));
                cursor_h = Convert.ToInt32(Rectangle.Height * (Parameter.scale));
                r = new Rectangle(cursor_x, cursor_y, cursor_h, cursor_w);

                return r.IntersectsWith(rectangle);
            }
            else
            {
                cursor_x = Rectangle.X; cursor_y = Rectangle.Y;
                cursor_x = Convert.ToInt32(cursor_x * (Parameter.scale));
                cursor_y = Convert.ToInt32(cursor_y * (Parameter.scale));
                int _w = Convert.ToInt32(Rectangle.Width * (Parameter.scale));
                int _h = Convert.ToInt32(Rectangle.Height * (Parameter.scale));
                r = new Rectangle(cursor_x, cursor_y, _w, _h);

                return r.IntersectsWith(rectangle);
            }

        }

        public override void Move(int deltaX, int deltaY)
        {
            // The deltas are in stored units, not scaled screen units.
            rectangle.X += deltaX;
            rectangle.Y += deltaY;
        }

        /// <summary>
        /// See Base class.
        /// </summary>
        public override void Dump()
        {
            base.Dump();
            Trace.WriteLine("Rectangle.X =" + rectangle.X.ToString(CultureInfo.InvariantCulture));
            Trace.WriteLine("Rectangle.Y =" + rectangle.Y.ToString(CultureInfo.InvariantCulture));
            Trace.WriteLine("Rectangle.Width =" + rectangle.Width.ToString(System.Globalization.CultureInfo.InvariantCulture));
            Trace.WriteLine("Rectangle.Height =" + rectangle.Height.ToString(CultureInfo.InvariantCulture));
        }
        public override void Normalize()
        {
            rectangle = DrawRectangle.GetNormalizedRectangle(rectangle);
        }
        public override void SaveToStream(SerializationInfo info, int orderNumber)
        {
            // Each key is the same format string filled with an entry name and orderNumber, so
            // several objects can share one SerializationInfo; LoadFromStream must build identical
            // keys. The base class data is written last.
            info.AddValue(string.Format(CultureInfo.InvariantCulture, DSRCommon.getDesPwd("SomethingLikeField"), DSRCommon.getDesPwd("RecX"), orderNumber), rectangle);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, DSRCommon.getDesPwd("SomethingLikeField"), entryLineHeight, orderNumber), lineheight);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, DSRCommon.getDesPwd("SomethingLikeField"), entryDrawTextList, orderNumber), drawTextList);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, DSRCommon.getDesPwd("SomethingLikeField"), entryCharPitch, orderNumber), charPitch);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, DSRCommon.getDesPwd("SomethingLikeField"), entryFont, orderNumber), font);
            base.SaveToStream(info, orderNumber);
        }
        public override void LoadFromStream(SerializationInfo info, int orderNumber)
        {
            // When Parameter.requireChange is set, the loaded rectangle is converted through
            // changePixelX for X and width and changePixelY for Y and height; line height and
            // spacing are not converted.
            rectangle = (Rectangle)info.GetValue(string.Format(CultureInfo.InvariantCulture, DSRCommon.getDesPwd("SomethingLikeField"), DSRCommon.getDesPwd("RecX"), orderNumber), typeof(Rectangle)); if (Parameter.requireChange)
            {
                rectangle.X = Parameter.changePixelX(rectangle.X);
                rectangle.Y = Parameter.changePixelY(rectangle.Y);
                rectangle.Width = Parameter.changePixelX(rectangle.Width);
                rectangle.Height = Parameter.changePixelY(rectangle.Height);
            }
            lineheight = info.GetInt32(string.Format(CultureInfo.InvariantCulture, DSRCommon.getDesPwd("SomethingLikeField"), entryLineHeight, orderNumber));
            drawTextList = (DrawText[])info.GetValue(string.Format(CultureInfo.InvariantCulture, DSRCommon.getDesPwd("SomethingLikeField"), entryDrawTextList, orderNumber), typeof(DrawText[]));
            // If the spacing or font entry is absent or cannot be read, the read throws and the
            // current value is kept: a spacing of 0.5 by default, no font.
            try
            {
                // Spacing was stored as a float and is read back as a double, then narrowed. Both
                // reads share one try, so a missing spacing entry also skips the font read. A
                // loaded font is not pushed into the fields, which keep the fonts stored with
                // them.
                charPitch = (float)info.GetDouble(string.Format(CultureInfo.InvariantCulture, DSRCommon.getDesPwd("SomethingLikeField"), entryCharPitch, orderNumber));
                font = (Font)info.GetValue(string.Format(CultureInfo.InvariantCulture, DSRCommon.getDesPwd("SomethingLikeField"), entryFont, orderNumber), typeof(Font));
            }
            catch (Exception)
            {

            }
            base.LoadFromStream(info, orderNumber);
        }
        /// <summary>
        /// Swaps coordinates so the result has non-negative size. Example: (50, 30) and (10, 70)
        /// swap only X and give (10, 30, 40, 40).
        /// </summary>
        public static Rectangle GetNormalizedRectangle(int x1, int y1, int x2, int y2)
        {
            if (x2 < x1)
            {
                // swap X
                int t = x2; x2 = x1; x1 = t;
            }
            if (y2 < y1)
            {
                // swap Y
                int t = y2; y2 = y1; y1 = t;
            }
            return new Rectangle(x1, y1, x2 - x1, y2 - y1);
        }
        public static Rectangle GetNormalizedRectangle(Point p1, Point p2)
        {
            return GetNormalizedRectangle(p1.X, p1.Y, p2.X, p2.Y);
        }
        /// <summary>
        /// Turns the rectangle into corner points first, so a negative size is fixed. Example: (50,
        /// 30, -40, 40) gives X corners 50 and 10 and the result (10, 30, 40, 40).
        /// </summary>
        public static Rectangle GetNormalizedRectangle(Rectangle r)
        {
            return GetNormalizedRectangle(r.X, r.Y, r.X + r.Width, r.Y + r.Height);
        }

    }
}
