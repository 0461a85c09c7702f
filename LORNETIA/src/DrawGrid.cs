/*
 * Models a resizable table grid inside a drawing: an outer rectangle split into rows and columns
 * whose sizes come from relative weights, with a 0/1 flag for each inner line segment. The row and
 * column count setters reset the weights and line flags. Draw turns the weights into pixel offsets
 * (rowspos/colspos), paints the border and the flagged segments, and leaves those offsets for hit
 * testing, column widths and line dragging. HitTest returns 1–8 for resize handles, 9+ for column
 * lines and 100+ for row lines. GetHandleCursor, MoveHandleTo, MoveColumnTo and MoveRowTo
 * interpret those codes. The grid's state is written to and read from a SerializationInfo under
 * keys that carry the object's order number.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace LORNETIA {
    public class DrawGrid :DrawObject{
        #region 变量
        /// <summary>
        /// Position and size in stored units; Draw multiplies by Parameter.ratex/ratey to get
        /// millimetres, while hit testing multiplies by Parameter.scale to get screen pixels.
        /// </summary>
        protected Rectangle rectangle;
        /// <summary>
        /// Only written to and read from the stream in this class.
        /// </summary>
        protected bool printreadable;

        private int rows;
        private int cols;

        /// <summary>
        /// Cumulative offsets of the inner column lines from the left edge, filled by Draw; entry i
        /// is the right edge of column i, and the last entry is never written.
        /// </summary>
        public int[] colspos;
        public int[] rowspos;
        /// <summary>
        /// colline[i, j] is 1 when vertical line i is drawn across row j; rowline[i, j] is 1 when
        /// horizontal line i is drawn across column j.
        /// </summary>
        public int[,] colline;
        public int[,] rowline;

        /// <summary>
        /// Relative weights of each column and row; a column's share of the width is its weight
        /// divided by the sum of all weights.
        /// </summary>
        private double[] colscale, rowscale;
        #endregion
         
        #region 属性
        protected Rectangle Rectangle
        {
            get { return rectangle; }
            set { rectangle = value; }
        }

        public override string 类别
        {
            get { return "grid"; }
        }

        public virtual int 宽度
        {
            get { return rectangle.Width; }
            set { rectangle.Width = value; }
        }
        
        public int 高度
        {
            get { return rectangle.Height; }
            set { rectangle.Height = value; }
        }
        [System.ComponentModel.Description("线宽")]
        public float 线宽
        {
            // Non-positive values are ignored, so the pen width used in Draw stays above zero.
            get { return linewidth; }
            set 
            {
                if (value > 0) {
                    linewidth=value;
                }
            }
        }

        [System.ComponentModel.Description("虚线样式")]
        public System.Drawing.Drawing2D.DashStyle 虚线样式
        {
            get { return dashStyle; }
            set { dashStyle = value; }
        }
        #endregion
        #region 构造函数

        /// <summary>
        /// Leaves rows and cols at zero, so rowspos and colspos stay null until Draw allocates them
        /// or the count setters run.
        /// </summary>
        public DrawGrid()
        {
            SetRectangle(0, 0, 1, 1);
            Initialize();

        }

        public DrawGrid(int x, int y, int width, int height)
        {
            rectangle.X = x;
            rectangle.Y = y;
            rectangle.Width = width;
            rectangle.Height = height;
            // Rows are set before columns: with cols still zero, initline returns early, and the
            // column setter then builds both line arrays once both counts are known.
            表格行数 = 3;
            表格列数 = 4;
            PenWidth = 1;
            Initialize();
        }
        public DrawGrid(int x, int y, int width, int height,int gridrows,int gridcols)
        {
            rectangle.X = x;
            rectangle.Y = y;
            rectangle.Width = width;
            rectangle.Height = height;
            表格行数 = gridrows;
            表格列数 = gridcols;
            PenWidth = 1;
            Initialize();
        }
        #endregion
        #region 绘制功能

        public override void Draw(Graphics g)
        {
            bool flag = false;
            // Saving the state lets the page unit and scale transform changed below be undone by
            // Restore at the end.
            GraphicsState state = g.Save();
            g.PageUnit = System.Drawing.GraphicsUnit.Millimeter;


            Matrix rotateMatrix = g.Transform;
            #region 转换
            int x = rectangle.X;
            int y = rectangle.Y;
            int width = rectangle.Width;
            int height = rectangle.Height;

            // Stored units are converted to millimetres because PageUnit is now Millimeter.
            float ox = rectangle.X * Parameter.ratex;
            float oy = rectangle.Y * Parameter.ratey;
            float ow = rectangle.Width * Parameter.ratex;
            float oh = rectangle.Height * Parameter.ratey;
            
            if (Parameter.scale != 1)
            {
                g.ScaleTransform(Parameter.scale, Parameter.scale);
                flag = true;
            }
            #endregion

            Pen thinpen = new Pen(Color, linewidth * Parameter.ratex);
            thinpen.DashStyle = dashStyle;
            g.DrawRectangle(thinpen, ox, oy, ow, oh);

            // Row heights are each row's weight over the total weight, times the height.
            // Convert.ToInt32 rounds half to even. Example: height 100 with three equal weights
            // gives 33 per row, so rowspos becomes 33, 66, and the last row absorbs the remaining
            // 34.
            double allscale = 0.0;
            for (int i = 0; i < rows; i++)
            {
                allscale += rowscale[i];
            }
            int pos = 0;

            // Copies and default-constructed grids arrive with null position arrays, so they are
            // allocated here before being filled.
            if (rowspos == null)
            {
                rowspos = new int[rows];
            }
            if (colspos == null) {
                colspos = new int[cols];
            }
            for (int i = 0; i < rows-1; i++)
            {
                int hg = Convert.ToInt32((rowscale[i] / allscale) *Rectangle.Height);
                pos += hg;
                rowspos[i] = pos;
            }
            allscale = 0.0;
            for (int i = 0; i < cols; i++)
            {
                allscale += colscale[i];
            }
            pos = 0;
            for (int i = 0; i < cols - 1; i++)
            {
                int wd = Convert.ToInt32((colscale[i] / allscale) * Rectangle.Width);
                pos += wd;
                colspos[i] = pos;
            }

            // Each horizontal line is drawn in pieces, one per column, so single cells can omit a
            // border. Example: four equal columns on width 200 give pieces 0–50, 50–100, 100–150
            // and the final piece 150–200, which ends at the right edge.
            if ((rowline != null)&&(colline!=null)) {
                for (int i = 0; i < rows - 1; i++) {
                    int x1 = Rectangle.X;
                    int y1 = Rectangle.Y + rowspos[i];
                    for (int j = 0; j < cols - 1; j++) {
                        int v = this.rowline[i, j];
                        int hg =  colspos[j];
                        int x2 = Rectangle.X + hg;
                        if (v == 1) {
                            g.DrawLine(thinpen, x1*Parameter.ratex, y1*Parameter.ratey, x2 * Parameter.ratex, y1*Parameter.ratey);
                        }
                        x1 = x2;
                    }
                    // The last column's piece has no entry in colspos, so it runs from the
                    // previous boundary to the rectangle's right edge.
                    if (rowline[i, cols - 1] == 1) {
                        g.DrawLine(thinpen, x1 * Parameter.ratex, y1 * Parameter.ratey, (Rectangle.X + Rectangle.Width) * Parameter.ratex, y1 * Parameter.ratey);
                    }
                }
                for (int i = 0; i < cols - 1; i++) {
                    int x1 = Rectangle.X + colspos[i];
                    int y1 = Rectangle.Y;
                    for (int j = 0; j < rows - 1; j++) {
                        int v = this.colline[i, j];
                        int hg =rowspos[j];
                        int y2 = Rectangle.Y + hg;
                        if (v == 1) {
                            g.DrawLine(thinpen, x1 * Parameter.ratex, y1 * Parameter.ratey, x1 * Parameter.ratex, y2 * Parameter.ratey);
                        }
                        y1 = y2;
                    }
                    // As with rows, the bottom piece runs from the last row boundary to the
                    // rectangle's bottom edge.
                    if (colline[i, rows - 1] == 1) {
                        g.DrawLine(thinpen, x1 * Parameter.ratex, y1 * Parameter.ratey, x1 * Parameter.ratex, (Rectangle.Y + Rectangle.Height) * Parameter.ratey);
                    }
                }
            }

            #region 设计时绘制锁定标记
            // In design mode a locked grid gets a black square and a small circle near its
            // top-left corner as a lock marker; nothing is drawn when printing.
            if (Parameter.printmode == Printmode.design && Islock)
            {
                SolidBrush solidBrush = new SolidBrush(System.Drawing.Color.Black);
                g.FillRectangle(solidBrush, (x + 5) * Parameter.ratex, (y + 5) * Parameter.ratey, 10 * Parameter.ratex, 10 * Parameter.ratey);
                thinpen = new Pen(System.Drawing.Color.Black, 1 * Parameter.ratex);
                thinpen.DashStyle = dashStyle;
                int d = 7;
                g.DrawEllipse(thinpen, DrawRectangle.GetNormalizedRectangleF(x + 6, y, x + 6 + d, y + d));
            }
            #endregion
            thinpen.Dispose();
            if (flag)
            {
                // Puts back the transform captured before ScaleTransform; Restore then returns the
                // rest of the saved graphics state, including PageUnit.
                g.Transform = rotateMatrix;
            }
            g.Restore(state);
        }
        #endregion

        #region 获取某一列的宽度
        /// <summary>
        /// Reads colspos as filled by the most recent Draw, so before any draw the result reflects
        /// zeroed offsets. Example: width 200, four equal columns, colspos 50, 100, 150: column 0
        /// gives 50, column 2 gives 150 − 100 = 50, and column 3 gives 200 − 150 = 50. Out-of-range
        /// columns at or above cols give 0, and col must not be negative.
        /// </summary>
        public int getColumnWidth(int col) {
            if (col >= cols)
            {
                return 0;
            }
            else if (cols == 1)
            {
                // With a single column colspos has no useful entries, so the whole width is the
                // answer.
                return 宽度;
            }
            else if (col == 0)
            {
                return colspos[0];
            }
            else if (col < cols - 1)
            {
                int x = colspos[col - 1];
                return colspos[col] - x;
            }
            else {
                int x = colspos[col - 1];
                return 宽度 - x;
            }

        }
        #endregion

        #region 内部方法
        protected void SetRectangle(int x, int y, int width, int height)
        {
            rectangle.X = x;
            rectangle.Y = y;
            rectangle.Width = width;
            rectangle.Height = height;
        }

        /// <summary>
        /// Eight resize handles, numbered clockwise from the top-left corner; line handles start at
        /// 9 and are not counted here.
        /// </summary>
        public override int HandleCount
        {
            get
            {
                return 8;
            }
        }
        #region 位置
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
        #endregion
        #region 初始化线
        /// <summary>
        /// Marks every inner line segment as visible. Line arrays have one fewer line than rows or
        /// columns, and one segment per crossing row or column. A count below 1 returns without
        /// touching the existing arrays.
        /// </summary>
        private void initline() {
            if ((cols < 1) || (rows < 1)) {
                return;
            }
            rowline = new int[rows - 1, cols];
            colline = new int[cols - 1, rows];
            for (int i = 0; i < rows - 1; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    rowline[i, j] =1 ;
                }
            }
            for (int i = 0; i < cols - 1; i++)
            {
                for (int j = 0; j < rows; j++)
                {
                    colline[i, j] = 1;
                }
            }
        }
        #endregion
        #region 创建表格时的行和列
        /// <summary>
        /// Setting the row count caps it at 50, resets all row weights to 1.0, allocates fresh
        /// offsets and rebuilds every line flag, so custom row sizes and hidden segments in both
        /// directions are lost.
        /// </summary>
        public int 表格行数
        {
            get { return rows; }
            set { 
                rows = value;
                if (rows > 50)
                {
                    rows = 50;
                }
                rowscale = new double[rows];
                for (int i = 0; i < rows; i++) {
                    rowscale[i] = 1.0;
                }
                rowspos = new int[rows];
                initline();
            }
        }
        public int 表格列数
        {
            get { return cols; }
            set
            {
                cols = value;
                // The 50 cap keeps column line codes (9 + index, at most 57) below 100, where row
                // line codes begin.
                if (cols > 50)
                {
                    cols = 50;
                }
                colscale = new double[cols];
                for (int i = 0; i < cols; i++)
                {
                    colscale[i] = 1.0;
                }
                colspos = new int[cols];
                initline();
            }
        }
        #endregion
        #region 自身复制
        /// <summary>
        /// Returns null unless the base object is marked as copyable. The copy is shifted 150 units
        /// right, and its weight and line arrays are cloned so edits to one grid do not change the
        /// other; offsets are left null and rebuilt on the copy's first Draw.
        /// </summary>
        public override DrawObject CopySelf()
        {
            if (base.Copyed == false)
            {
                return null;
            }
            DrawGrid drawGrid = new DrawGrid()
            {
                rectangle = rectangle
            };
            drawGrid.rectangle.X = rectangle.X + 150;
            drawGrid.PenWidth = PenWidth;
            drawGrid.Color = Color;
            drawGrid.rows = rows;
            drawGrid.cols = cols;
            drawGrid.rowscale = (double[])rowscale.Clone();
            drawGrid.colscale = (double[])colscale.Clone();
            drawGrid.linewidth = linewidth;
            drawGrid.dashStyle = dashStyle;
            drawGrid.colline = (int[,])colline.Clone();
            drawGrid.rowline = (int[,])rowline.Clone();
            drawGrid.Islock = Islock;
            drawGrid.isdetail = isdetail;
            
            return drawGrid;
        }
        #endregion

        #region 移位操作
        public override Point GetHandle(int handleNumber)
        {
            int x, y, xCenter, yCenter,w,h;

            Rectangle nowrectangle;
            // At 90 or 270 degrees the visible box is the stored rectangle swapped around its
            // centre. Example: 0,0,100×40 becomes 30,−30,40×100, and the centre stays at 50,20.
            // Integer division can move the centre by one unit when w − h is odd.
            if ((base.angle == 90f) || (base.angle == 270F))
            {
                x = rectangle.X;
                y = rectangle.Y;
                w = rectangle.Width;
                h = rectangle.Height;
                x = x + (w - h) / 2 ;
                y = y - (w - h) / 2 ;
                int t = w;
                w = h;
                h = t;
                nowrectangle = new Rectangle(x, y, w, h);
            }
            else
            {
                nowrectangle = rectangle;
            }
            x = nowrectangle.X;
            y = nowrectangle.Y;
            xCenter = nowrectangle.X + nowrectangle.Width / 2;
            yCenter = nowrectangle.Y + nowrectangle.Height / 2;
            switch (handleNumber)
            {
                case 1:
                    x = nowrectangle.X;
                    y = nowrectangle.Y;
                    break;
                case 2:
                    x = xCenter;
                    y = nowrectangle.Y;
                    break;
                case 3:
                    x = nowrectangle.Right;
                    y = nowrectangle.Y;
                    break;
                case 4:
                    x = nowrectangle.Right;
                    y = yCenter;
                    break;
                case 5:
                    x = nowrectangle.Right;
                    y = nowrectangle.Bottom;
                    break;
                case 6:
                    x = xCenter;
                    y = nowrectangle.Bottom;
                    break;
                case 7:
                    x = nowrectangle.X;
                    y = nowrectangle.Bottom;
                    break;
                case 8:
                    x = nowrectangle.X;
                    y = yCenter;
                    break;
            }
            // Handles are returned in screen pixels, so stored coordinates are multiplied by the
            // view scale.
            float xp = x * Parameter.scale;
            float yp = y * Parameter.scale;

            x = Convert.ToInt32(xp);
            y = Convert.ToInt32(yp);

            return new Point(x, y);
        }

        public override int HitTest(Point point)
        {
            if (Selected)
            {
                // Resize handles take priority over lines, and line hits are only tested while the
                // grid is selected.
                for (int i = 1; i <= HandleCount; i++)
                {
                    if (GetHandleRectangle(i).Contains(point))
                    {
                        return i;
                    }
                }

                // The line tests compare against stored-unit rectangles, so the screen point is
                // divided by the view scale first.
                float fx = point.X / Parameter.scale;
                float fy = point.Y / Parameter.scale;

               
                int nx = Convert.ToInt32(fx);
                int ny = Convert.ToInt32(fy);
 

                Point p1 = new Point(nx, ny);
                //距离线
                int coline = this.PointOnColLine(p1);
                if (coline >= 9) {
                    return coline;
                }
                int rowline = PointOnRowLine(p1);
                if (rowline >= 100) {
                    return rowline;
                }
            }

            // PointInObject works in screen pixels, so it receives the unconverted point.
            if (PointInObject(point))
            {
                return 0;
            }
            return -1;//没有找到
        }
        #region 查询点是否在表格线上
        /// <summary>
        /// Each inner column line is hit within a strip four units wide centred on it, spanning the
        /// full height; the result is 9 + line index, or −1 when no line is hit. Offsets come from
        /// the last Draw.
        /// </summary>
        protected int PointOnColLine(Point point) {

            for (int i = 0; i < cols - 1; i++) {
                Rectangle r = new Rectangle(Rectangle.X + colspos[i] - 2, rectangle.Y, 4, rectangle.Height);                
                if (r.Contains(point))
                {
                    return 9 + i;
                }
            }
            return -1 ;
        }
        /// <summary>
        /// Same test for horizontal lines, returning 100 + line index, or −1.
        /// </summary>
        protected int PointOnRowLine(Point point)
        {

            for (int i = 0; i < rows - 1; i++)
            {
                Rectangle r = new Rectangle(Rectangle.X, rectangle.Y + rowspos[i] - 2, Rectangle.Width, 4);
                if (r.Contains(point))
                {
                    return 100 + i;
                }
            }
            return -1;
        }
        #endregion
        protected override bool PointInObject(Point point)
        {
            int x, y, w, h;
            Rectangle newRectangle;
            // For 90 or 270 degrees the box is rotated about its centre as in GetHandle, then
            // scaled to screen pixels, with width and height swapped.
            if (angle == 90 | angle == 270)
            {
                x = rectangle.X;
                y = rectangle.Y;
                w = rectangle.Width;
                h = rectangle.Height;
                x = Convert.ToInt32((x + (w - h) / 2) * Parameter.scale);
                y = Convert.ToInt32((y - (w - h) / 2) * Parameter.scale);
                w = Convert.ToInt32(rectangle.Width * Parameter.scale);
                h = Convert.ToInt32(rectangle.Height * Parameter.scale);
                newRectangle = new Rectangle(x, y, h, w);

                return newRectangle.Contains(point);
            }
            else
            {
                x = rectangle.X;
                y = rectangle.Y;
                x = Convert.ToInt32(x * Parameter.scale);
                y = Convert.ToInt32(y * Parameter.scale);
                int width = Convert.ToInt32(rectangle.Width * Parameter.scale);
                int height = Convert.ToInt32(rectangle.Height * Parameter.scale);
                Rectangle newrectangle = new Rectangle(x, y, width, height);
                return newrectangle.Contains(point);
            }
        }
        public override Cursor GetHandleCursor(int handleNumber)
        {
            // Codes 9–99 are column lines and get a left-right split cursor; 100 and above are row
            // lines and get an up-down split cursor.
            if (handleNumber > 8 && handleNumber < 100)
            {
                return Cursors.VSplit;
            }
            else if(handleNumber>=100){
                return Cursors.HSplit;
            }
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
        /// Moves weight between the column left of the dragged line and the one right of it, so the
        /// total weight and the other columns stay unchanged. Example: four columns, width 200, dx
        /// 10 gives 10 × 4 / 200 = 0.2, so the weights 1.0 and 1.0 become 1.2 and 0.8.
        /// </summary>
        public override void MoveColumnTo(int handleNumber, int dx)
        {
            double realWidth = Rectangle.Width;
            double scale = cols / realWidth;
            double moveScale = dx * scale;
            int pos = handleNumber - 9;
            if (pos >= 0)
            {
                colscale[pos] += moveScale;
                colscale[pos + 1] -= moveScale;
                // Only the left column's weight is checked: if it would drop below 0.2, the
                // transfer is reversed and the drag has no effect.
                if (colscale[pos] < 0.2) {
                    colscale[pos] -= moveScale;
                    colscale[pos + 1] += moveScale;
                }
            }
        }
        /// <summary>
        /// Row version of MoveColumnTo: dy is converted to weight using rows divided by height, and
        /// a row weight below 0.2 on the upper side cancels the move.
        /// </summary>
        public override void MoveRowTo(int handleNumber, int dy) {
            double realWidth = Rectangle.Height;
            double scale = rows / realWidth;
            double moveScale = dy * scale;
            int pos = handleNumber - 100;
            if (pos >= 0)
            {
                rowscale[pos] += moveScale;
                rowscale[pos + 1] -= moveScale;
                if (rowscale[pos] < 0.2)
                {
                    rowscale[pos] -= moveScale;
                    rowscale[pos + 1] += moveScale;
                }
            }
        }
        public override void MoveHandleTo(Point point, int handleNumber)
        {
            
            // For rotated grids the visible box is edited and then converted back to the stored,
            // unrotated rectangle below.
            Rectangle r = this.rectangle;
            if (angle == 90f || angle == 270F)
            {
                int x = r.Left;
                int y = r.Top;
                int w = r.Width;
                int h = r.Height;
                int X = x + (w - h) / 2;
                int Y = y - (w - h) / 2;
                r = new Rectangle(X, Y, h, w);
            }


            int left = r.Left;
            int top = r.Top;
            int right = r.Right;
            int bottom = r.Bottom;

            int width = right - left;
            int height = bottom - top;

            switch (handleNumber)
            {
                case 1:
                    // Screen coordinates are divided by the view scale to return to stored units;
                    // each handle moves only the edges it owns.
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
            // Reverses the rotation swap. With a visible box of left X, width h, height w, left
            // becomes X − (w − h)/2, the original x, and the width and height swap back. Dragging
            // past the opposite edge can give a negative size, which Normalize corrects.
            if (angle == 90f || angle == 270F)
            {
                int x = left;
                int y = top;
                int w = width;
                int h = height;
                left = x - (h - w) / 2;
                top = y + (h - w) / 2;
                width = h;
                height = w;
                SetRectangle(left, top, width, height);
            }
            else
            {
                SetRectangle(left, top, width, height);
            }

        }
        #endregion
        public override bool IntersectsWith(Rectangle rectangle)
        {
            // An empty selection rectangle never selects the grid.
            if (rectangle.Width == 0 || rectangle.Height == 0)
            {
                return false;
            }
            int x, y, w, h;

            Rectangle newRectangle;
            // The rectangle is built in screen pixels, rotated like PointInObject, because the
            // selection rectangle passed in is in screen coordinates.
            if (angle == 90 | angle == 270)
            {
                x = Rectangle.X;
                y = Rectangle.Y;
                w = Rectangle.Width;
                h = Rectangle.Height;
                x = Convert.ToInt32((x + (w - h) / 2) * Parameter.scale);
                y = Convert.ToInt32((y - (w - h) / 2) * Parameter.scale);
                w = Convert.ToInt32(Rectangle.Width * Parameter.scale);
                h = Convert.ToInt32(Rectangle.Height * Parameter.scale);
                newRectangle = new Rectangle(x, y, h, w);
                return newRectangle.IntersectsWith(rectangle);
            }
            else
            {
                x = Convert.ToInt32(Rectangle.X * Parameter.scale);
                y = Convert.ToInt32(Rectangle.Y * Parameter.scale);
                int width = Convert.ToInt32(Rectangle.Width * Parameter.scale);
                int height = Convert.ToInt32(Rectangle.Height * Parameter.scale);
                Rectangle newrectangle = new Rectangle(x, y, width, height);
                return newrectangle.IntersectsWith(rectangle);
            }
        }
        public override void Move(int deltaX, int deltaY)
        {
            rectangle.X += deltaX;
            rectangle.Y += deltaY;
        }
        #region Hit Test and Handle Support Code
        
        public override void Dump()
        {
            base.Dump();
            // Width and height are written under the labels x2 and y2.
            Trace.WriteLine("x=" + rectangle.X.ToString(CultureInfo.InvariantCulture));
            Trace.WriteLine("y=" + rectangle.Y.ToString(CultureInfo.InvariantCulture));
            Trace.WriteLine("x2=" + rectangle.Width.ToString(CultureInfo.InvariantCulture));
            Trace.WriteLine("y2=" + rectangle.Height.ToString(CultureInfo.InvariantCulture));
        }

        public override void Normalize()
        {
            rectangle = DrawRectangle.GetNormalizedRectangle(rectangle);
        }

        #endregion
        #region 序列化
        /// <summary>
        /// Every key carries the order number, so many objects can share one SerializationInfo; the
        /// key texts must match LoadFromStream exactly. Offsets are not stored, because Draw
        /// rebuilds them from the weights.
        /// </summary>
        public override void SaveToStream(SerializationInfo info, int orderNumber)
        {

            info.AddValue(String.Format(CultureInfo.InvariantCulture,
                "DrawRectangle.Rectangle({0})", orderNumber),
                rectangle);
            info.AddValue(String.Format(CultureInfo.InvariantCulture, "DrawRectangle.PrintReadable({0})",
                orderNumber), printreadable);
            info.AddValue(String.Format(CultureInfo.InvariantCulture, "DrawGrid.rows({0})",
               orderNumber), rows);
            info.AddValue(String.Format(CultureInfo.InvariantCulture, "DrawGrid.cols({0})",
                orderNumber), cols);
            info.AddValue(String.Format(CultureInfo.InvariantCulture, "DrawGrid.colscale({0})",
              orderNumber), colscale);
            info.AddValue(String.Format(CultureInfo.InvariantCulture, "DrawGrid.rowscale({0})",
              orderNumber), rowscale);
            info.AddValue(String.Format(CultureInfo.InvariantCulture, "DrawGrid.colline({0})",
            orderNumber), colline);
            info.AddValue(String.Format(CultureInfo.InvariantCulture, "DrawGrid.rowline({0})",
                orderNumber), rowline);
            base.SaveToStream(info, orderNumber);

        }


        public override void LoadFromStream(SerializationInfo info, int orderNumber)
        {
            try
            {
                rectangle = (Rectangle)info.GetValue(String.Format(CultureInfo.InvariantCulture,
                    "DrawRectangle.Rectangle({0})", orderNumber),
                    typeof(Rectangle));
                // When a unit change is requested, position and size are converted through
                // Parameter's pixel converters before use.
                if (Parameter.requireChange)
                {
                    rectangle.X = Parameter.changePixelX(rectangle.X);
                    rectangle.Y = Parameter.changePixelY(rectangle.Y);
                    rectangle.Width = Parameter.changePixelX(rectangle.Width);
                    rectangle.Height = Parameter.changePixelY(rectangle.Height);
                }
                printreadable = info.GetBoolean(String.Format(CultureInfo.InvariantCulture, 
                    "DrawRectangle.PrintReadable({0})", orderNumber));
                // rows and cols are assigned to the fields directly so the setters do not
                // overwrite the weights and line flags that are loaded next.
                rows = info.GetInt32(String.Format(CultureInfo.InvariantCulture,
                   "DrawGrid.rows({0})", orderNumber));
                cols = info.GetInt32(String.Format(CultureInfo.InvariantCulture,
                   "DrawGrid.cols({0})", orderNumber));
                colscale = (double[])info.GetValue(String.Format(CultureInfo.InvariantCulture,
              "DrawGrid.colscale({0})", orderNumber), typeof(double[]));
                rowscale = (double[])info.GetValue(String.Format(CultureInfo.InvariantCulture,
              "DrawGrid.rowscale({0})", orderNumber), typeof(double[]));
                colline = (int[,])info.GetValue(String.Format(CultureInfo.InvariantCulture,
              "DrawGrid.colline({0})", orderNumber), typeof(int[,]));
                rowline = (int[,])info.GetValue(String.Format(CultureInfo.InvariantCulture,
              "DrawGrid.rowline({0})", orderNumber), typeof(int[,]));

            }
            catch (Exception)
            {

            }
            base.LoadFromStream(info, orderNumber);
        }
        #endregion
        #region 类方法
        /// <summary>
        /// Swaps corners so width and height are never negative. Example: 10,20 to 4,5 gives a
        /// rectangle at 4,5 of size 6×15.
        /// </summary>
        public static Rectangle GetNormalizedRectangle(int x1, int y1, int x2, int y2)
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

            return new Rectangle(x1, y1, x2 - x1, y2 - y1);
        }

        public static Rectangle GetNormalizedRectangle(Point p1, Point p2)
        {
            return GetNormalizedRectangle(p1.X, p1.Y, p2.X, p2.Y);
        }

        /// <summary>
        /// Treats the rectangle's far corner as the second point, so negative sizes become positive
        /// with the origin moved to the smaller coordinate.
        /// </summary>
        public static Rectangle GetNormalizedRectangle(Rectangle r)
        {
            return GetNormalizedRectangle(r.X, r.Y, r.X + r.Width,
                r.Y + r.Height);
        }

    
        #endregion
        #endregion
    }
}
