/*
 * Draws an ellipse inside the rectangle inherited from DrawRectangle, either as an outline with
 * the object's line width and dash style or filled with its colour, and makes offset copies of
 * itself.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace LORNETIA
{
    /// <summary>
    /// Summary description for DrawEllipse.
    /// </summary>
    public class DrawEllipse : DrawRectangle
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public DrawEllipse()
        {
            SetRectangle(0, 0, 1, 1);
            Initialize();
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        public DrawEllipse(int x, int y, int width, int height)
        {

            this.Rectangle = new Rectangle(x, y, width, height);
            Initialize();
        }
        public override string 类别
        {
            get
            {
                return DSRCommon.getDesPwd("Ellipse");
            }
        }
        /// <summary>
        /// 复制椭圆
        /// </summary>
        /// <returns></returns>
        public override DrawObject CopySelf()
        {
            // Returns null unless Copyed is set. The copy is shifted 150 units right and carries
            // over pen width, colour, fill, line width, dash style and isdetail.
            if (Copyed)
            {
                DrawEllipse drawEllipse = new DrawEllipse();//用一个新的构造注册
                drawEllipse.Rectangle = this.Rectangle;
                drawEllipse.rectangle.X += 150;
                drawEllipse.PenWidth = this.PenWidth;
                drawEllipse.Color = this.Color;
                drawEllipse.isfill = this.isfill;
                drawEllipse.linewidth = this.linewidth;
                drawEllipse.dashStyle = this.dashStyle;
                drawEllipse.isdetail = this.isdetail;
                return drawEllipse;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 绘制椭圆
        /// </summary>
        /// <param name="g"></param>
        public override void Draw(Graphics g)
        {
            bool flag = false;
            GraphicsState gs = g.Save();
            g.PageUnit = GraphicsUnit.Millimeter;
            // 获取世界变换矩阵
            Matrix mx = g.Transform;
            float x = rectangle.X * Parameter.ratex;
            float y = rectangle.Y * Parameter.ratey;
            float width = rectangle.Width * Parameter.ratex;
            float height = rectangle.Height * Parameter.ratey;
            if (Parameter.scale != 1)
            {
                g.ScaleTransform(Parameter.scale, Parameter.scale);
                flag = true;
            }
            // Line width is converted with ratex only, so with millimetre page units the stroke
            // does not follow ratey.
            Pen pen = new Pen(Color, linewidth*Parameter.ratex);
            pen.DashStyle = dashStyle;
            // When filled, only the colour is used: pen width and dash style are ignored and no
            // outline is drawn.
            if (!this.isfill)
            {
                g.DrawEllipse(pen, x, y, width, height);
            }
            else
            {
                SolidBrush solidBrush = new SolidBrush(this.Color);
                g.FillEllipse(solidBrush, x, y, width, height);
            }
            pen.Dispose();
            // The matrix saved before scaling is put back before the graphics state is restored.
            if (flag)
            {
                g.Transform = mx;
            }
            g.Restore(gs);
        }
    }
}
