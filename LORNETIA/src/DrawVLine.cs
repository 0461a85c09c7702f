/*
 * Models a vertical line on top of DrawLine. Its position and height properties read and write the
 * start and end points, CopySelf makes a shifted duplicate, and handle drags change only Y values
 * after mapping screen points through Parameter.scale.
 */
using System;
using System.Drawing;

namespace LORNETIA
{
    public class DrawVLine : DrawLine
    {
        public DrawVLine()
        {

            startPoint.X = 0;
            startPoint.Y = 0;
            endPoint.X = 1;
            endPoint.Y = 1;
            Initialize();
        }

        public DrawVLine(int x1, int y1, int x2, int y2)
        {
            startPoint.X = x1;
            startPoint.Y = y1;
            endPoint.X = x2;
            endPoint.Y = y2;
            PenWidth = 1;
            Initialize();
        }

        public override string 类别
        {
            get { return "垂直线"; }
        }

        public override int 左边距
        {
            get { return startPoint.X; }
            // Both points take the same X, so the line stays vertical.
            set
            {
                startPoint.X = value;
                endPoint.X = value;
            }
        }

        public override int 上边距
        {
            get { return startPoint.Y; }
            // Moves the line and keeps its length: with start Y 10, end Y 40 and value 100, h is
            // 30, so the line runs from 100 to 130.
            set
            {
                int h = endPoint.Y - startPoint.Y;
                startPoint.Y = value;
                endPoint.Y = value + h;
            }
        }

        public int 高度
        {
            get { return (endPoint.Y - startPoint.Y); }
            // Only the end point moves, and the start stays fixed.
            set { endPoint.Y = startPoint.Y + value; }
        }

        public override DrawObject CopySelf()
        {
            // Returns null unless Copyed is set; the copy is placed 150 units right of the
            // original with the same pen and style.
            if (Copyed == true)
            {
                DrawVLine dv = new DrawVLine
                {
                    startPoint = this.startPoint,
                    endPoint = this.endPoint
                };
                dv.startPoint.X = startPoint.X + 150;
                dv.endPoint.X = endPoint.X + 150;
                dv.PenWidth = this.PenWidth;
                dv.Color = this.Color;
                dv.linewidth = this.linewidth;
                dv.dashStyle = this.dashStyle;
                dv.isdetail = this.isdetail;
                return dv;
            }
            else
            {
                return null;
            }
        }

        public override void MoveHandleTo(Point point, int handleNumber)
        {
            // Handle 1 moves the start and any other number moves the end. Dividing by scale turns
            // screen pixels into drawing units: at scale 1.5, Y 300 becomes 200.
            if (handleNumber == 1)
            {
                float s = Parameter.scale;
                int x = Convert.ToInt32(point.X / s);
                int y = Convert.ToInt32(point.Y / s);
                startPoint.Y = y;
            }
            else
            {
                float s = Parameter.scale;
                int x = Convert.ToInt32(point.X / s);
                int y = Convert.ToInt32(point.Y / s);
                endPoint.Y = y;
            }

            Invalidate();
        }
    }
}
