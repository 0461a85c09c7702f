/*
 * A horizontal-line shape built on DrawLine that keeps a start and an end point. Its property
 * setters move the two points together or apart. CopySelf returns a copy shifted right when Copyed
 * is set. MoveHandleTo turns a pointer position into an X coordinate for one end.
 */
using System;
using System.Drawing;

namespace LORNETIA
{
    //绘制水平线
    public class DrawHLine : DrawLine
    {
        public DrawHLine()
        {
            startPoint.X = 0;
            startPoint.Y = 0;
            endPoint.X = 1;
            endPoint.Y = 1;
            Initialize();
        }

        /// <summary>
        /// y1 and y2 are stored as given; only the 上边距 setter makes both ends share one Y.
        /// </summary>
        public DrawHLine(int x1, int y1, int x2, int y2)
        {
            startPoint.X = x1;
            startPoint.Y = y1;
            endPoint.X = x2;
            endPoint.Y = y2;
            PenWidth = 1;
            Initialize();
        }

        public override int 左边距
        {
            get
            {
                return startPoint.X;
            }
            set
            {
                // The length is read before start X changes. Example: start 10 and end 60 give 50,
                // so setting 30 yields start 30 and end 80.
                int wid = endPoint.X - startPoint.X;
                startPoint.X = value;
                left = value;
                endPoint.X = left + wid;
            }
        }

        public override int 上边距
        {
            get
            {
                return startPoint.Y;
            }
            set
            {
                // Both ends take the same Y, so the whole line moves vertically.
                startPoint.Y = value;
                endPoint.Y = value;
            }
        }

        public int 宽度
        {
            get
            {
                // This is negative when the end lies left of the start.
                return endPoint.X - startPoint.X;
            }
            set
            {
                endPoint.X = startPoint.X + value;
            }
        }

        public override string 类别
        {
            get
            {
                return "水平线";
            }
        }

        public override DrawObject CopySelf()
        {
            if (Copyed)
            {
                DrawHLine drawLine = new DrawHLine() { startPoint = this.startPoint, endPoint = this.endPoint };
                // The copy sits 150 units right of the original and keeps its Y values.
                drawLine.startPoint.X = this.startPoint.X + 150;
                drawLine.endPoint.X = this.endPoint.X + 150;
                drawLine.PenWidth = this.PenWidth;
                drawLine.Color = this.Color;
                drawLine.linewidth = this.linewidth;
                drawLine.dashStyle = this.dashStyle;
                drawLine.isdetail = this.isdetail;
                return drawLine;
            }
            // Callers get null when Copyed is false.
            return null;
        }

        public override void MoveHandleTo(Point point, int handleNumber)
        {

            // Handle 1 sets start X and any other number sets end X; neither changes Y.
            if (handleNumber == 1)
            {
                float scale = Parameter.scale;
                // This divides by Parameter.scale, so a scale of 2 turns point.X 300 into 150.
                int x = Convert.ToInt32(point.X / scale);
                int y = Convert.ToInt32(point.Y / scale);
                startPoint.X = x;

            }
            else
            {
                float scale = Parameter.scale;
                int x = Convert.ToInt32(point.X / scale);
                int y = Convert.ToInt32(point.Y / scale);
                endPoint.X = x;
            }
            Invalidate();
        }
    }
}
