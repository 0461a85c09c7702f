/*
 * Stores a row count beside an ordinary rectangle and saves and loads it under a key that carries
 * the object's order number. At design time it draws the rectangle in blue, split into equal rows
 * by dotted lines. The count is kept at 1 or more both when constructed and when loaded, so the
 * row arithmetic in Draw never divides by zero.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Runtime.Serialization;

namespace LORNETIA
{
    // 单据的明细区域: 高度按最大行数分成若干行,明细字段逐行重复打印;只在设计时显示
    public class DetailBand : DrawRectangle
    {
        private int maxRows = 1;

        public DetailBand()
        {
        }

        public DetailBand(int x, int y, int width, int height, int maxRows) : base(x, y, width, height)
        {
            // Zero or a negative count becomes 1.
            this.maxRows = maxRows > 0 ? maxRows : 1;
        }

        public override string 类别
        {
            get { return DrawingTools.DetailBand; }
        }

        public int 最大行数
        {
            get { return maxRows; }
        }

        public override void Draw(Graphics g)
        {
            // In any print mode other than design, the band draws nothing.
            if (Parameter.printmode != Printmode.design) return;
            // Saving and restoring the state keeps the millimetre unit and the scale transform
            // from leaking into objects drawn later.
            GraphicsState gs = g.Save();
            g.PageUnit = GraphicsUnit.Millimeter;
            if (Parameter.scale != 1)
                g.ScaleTransform(Parameter.scale, Parameter.scale);
            float x = rectangle.X * Parameter.ratex, y = rectangle.Y * Parameter.ratey;
            float w = rectangle.Width * Parameter.ratex, h = rectangle.Height * Parameter.ratey;
            using (Pen pen = new Pen(Color.Blue, Parameter.ratex))
            {
                g.DrawRectangle(pen, x, y, w, h);
                pen.DashStyle = DashStyle.Dot;
                // Draws maxRows - 1 inner lines: for h = 60 and maxRows = 3, they sit at y + 20
                // and y + 40.
                for (int i = 1; i < maxRows; i++)
                    g.DrawLine(pen, x, y + h * i / maxRows, x + w, y + h * i / maxRows);
            }
            g.Restore(gs);
        }

        public override DrawObject CopySelf()
        {
            // Returns null unless copyed is set; the copy is placed 150 units to the right with
            // the same size and rows.
            if (!copyed) return null;
            return new DetailBand(rectangle.X + 150, rectangle.Y, rectangle.Width, rectangle.Height, maxRows);
        }

        public override void SaveToStream(SerializationInfo info, int orderNumber)
        {
            // The order number in the key keeps the values of several bands in one stream apart.
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "MaxRows{0}", orderNumber), maxRows);
            base.SaveToStream(info, orderNumber);
        }

        public override void LoadFromStream(SerializationInfo info, int orderNumber)
        {
            // Math.Max lifts a stored count below 1 back to 1.
            maxRows = Math.Max(1, info.GetInt32(string.Format(CultureInfo.InvariantCulture, "MaxRows{0}", orderNumber)));
            base.LoadFromStream(info, orderNumber);
        }
    }
}
