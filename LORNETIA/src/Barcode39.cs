/*
 * Draws a one-dimensional barcode inside a rectangle shape and saves the extra settings it needs.
 * Draw passes the text through returncode39 to get a string of '0'/'1' element flags. It then
 * fills every other element as a bar across the rectangle in millimetre page units: narrow
 * elements are flineWidth wide, and '1' elements are ratio times that. In design print mode Draw
 * first recomputes flineWidth from the rectangle width and may resize the rectangle to fit the
 * result. In other modes it draws with the stored value, which SaveToStream and LoadFromStream
 * carry along with the font and text offset.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Globalization;
using System.ComponentModel;

namespace LORNETIA
{
    /// <summary>
    /// Reuses the rectangle, text, colour, angle and field state of DrawRectangle. Rectangle
    /// coordinates are multiplied by Parameter.ratex and ratey to get millimetres when drawing.
    /// </summary>
    public class Barcode39 : DrawRectangle
    {
        /// <summary>
        /// Width of one narrow element in page millimetres. Draw recomputes it in design mode;
        /// otherwise the saved or loaded value is used as is.
        /// </summary>
        private float flineWidth;
        private Font font;
        private string fullprintcode;
        /// <summary>
        /// Multiplier for elements flagged '1': with flineWidth 0.3 and ratio 2, such an element is
        /// 0.6 mm wide.
        /// </summary>
        private float ratio;
        /// <summary>
        /// Gap in millimetres between the bottom of the bars and the readable text.
        /// </summary>
        private float textvoffset;
        /// <summary>
        /// Characters accepted by returncode39. A character's index here selects its pattern in
        /// coded39Char, so both must keep the same order and length, 44 entries each.
        /// </summary>
        private string alphabet39;
        /// <summary>
        /// Key prefixes for serialization, set once in the static constructor.
        /// </summary>
        private static string entryFlineWidth;
        private static string entryFont;
        private static string entryTextvoffset;
        /// <summary>
        /// Nine-character flag strings read by Draw, where '1' marks a wide element and '0' a
        /// narrow one.
        /// </summary>
        private string[] coded39Char;

        public Barcode39()
        {
            flineWidth = 1F;
            ratio = 2F;
            textvoffset = 0.8F;
            alphabet39 = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. *$/+%";
            this.coded39Char = new string[]{
            "000110100", 
            "100100001", 
            "001100001", 
            "101100000", 
            "000110001", 
            "100110000", 
            "001110000", 
            "000100101", 
            "100100100", 
            "001100100", 
            "100001001", 
            "001001001", 
            "101001000", 
            "000011001", 
            "100011000", 
            "001011000", 
            "000001101", 
            "100001100", 
            "001001100", 
            "000011100", 
            "100000011", 
            "001000011", 
            "101000010", 
            "000010011", 
            "100010010", 
            "001010010", 
            "000000111", 
            "100000110", 
            "001000110", 
            "000010110", 
            "110000001", 
            "011000001", 
            "111000000", 
            "010010001", 
            "110010000", 
            "011010000", 
            "010000101", 
            "110000100", 
            "011000100", 
            "010010100", 
            "010101000", 
            "010100010", 
            "010001010", 
            "000101010"
            };
            this.SetRectangle(0, 0, 1, 1);
            font = new Font("Arial", 11F);
            Initialize();
        }

        public Barcode39(int x, int y, int width, int height)
        {
            flineWidth = 1F;
            ratio = 2F;
            textvoffset = 0.8F;
            alphabet39 = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. *$/+%";
            this.coded39Char = new string[]{
            "000110100", 
            "100100001", 
            "001100001", 
            "101100000", 
            "000110001", 
            "100110000", 
            "001110000", 
            "000100101", 
            "100100100", 
            "001100100", 
            "100001001", 
            "001001001", 
            "101001000", 
            "000011001", 
            "100011000", 
            "001011000", 
            "000001101", 
            "100001100", 
            "001001100", 
            "000011100", 
            "100000011", 
            "001000011", 
            "101000010", 
            "000010011", 
            "100010010", 
            "001010010", 
            "000000111", 
            "100000110", 
            "001000110", 
            "000010110", 
            "110000001", 
            "011000001", 
            "111000000", 
            "010010001", 
            "110010000", 
            "011010000", 
            "010000101", 
            "110000100", 
            "011000100", 
            "010010100", 
            "010101000", 
            "010100010", 
            "010001010", 
            "000101010"
            };
            // Unlike the parameterless constructor, this one places the shape at the given
            // rectangle and turns on the readable text.
            this.Rectangle = new Rectangle(x, y, width, height);
            this.text = "code39";
            font = new Font("Arial", 11F);
            descrip = "Barcode39";
            printreadable = true;
        }

        public string 条码
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        public override string Text
        {
            get { return this.text; }
            // Uppercasing lets lowercase letters pass returncode39, whose alphabet has only
            // capitals. A null value throws here.
            set { this.text = value; this.text = this.text.ToUpper(); }
        }

        public override int 左边距
        {
            get { return this.rectangle.X; }
            set { this.rectangle.X = value; }
        }

        public override int 上边距
        {
            get { return this.rectangle.Y; }
            set { this.rectangle.Y = value; }
        }

        [Description("指定是否打印可读字符")]
        public bool 打印字符
        {
            get { return this.printreadable; }
            set { this.printreadable = value; }
        }

        [Description("指定栏号在打印时将用表格中相应栏数据代替,无则不替换")]
        public DrawObject.Fields 栏号
        {
            get { return this.field; }
            set
            {
                this.field = value;
                // Choosing a column replaces text with a letter name derived from the enum value;
                // Fields.无 leaves text unchanged.
                if (this.field != Fields.无)
                {
                    // Underlying values up to 26 map to one letter by adding 0x40, so 1 gives "A".
                    // Larger values become two letters: 28 gives 28-26=2, 0x42, "AB".
                    int index = Convert.ToInt32(this.field);
                    if (index <= 26)
                    {
                        char ch = Convert.ToChar((int)(index + 0x40));
                        this.text = Convert.ToString(ch);
                    }
                    else
                    {
                        index -= 26;
                        char ch2 = Convert.ToChar((int)(index + 0x40));
                        this.text = "A" + Convert.ToString(ch2);
                    }
                }
            }
        }

        public override string 类别 { get { return "Barcode39"; } }

        [TypeConverter(typeof(AngleItem)), Description("rotate angle")]
        public double 旋转角度
        {
            get { return (double)this.angle; }
            set { this.angle = (float)value; }
        }

        public Font 字体
        {
            get { return this.font; }
            set { this.font = value; }
        }

        [Description("指定可读字符纵向偏移高度 mm")]
        public float 文字垂直偏移
        {
            get { return this.textvoffset; }
            set { this.textvoffset = value; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public float 线宽
        {
            get { return this.linewidth; }
            // Non-positive widths are ignored, keeping the previous value.
            set { if (value > 0.0F) { this.linewidth = value; } }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public DashStyle 虚线样式
        {
            get { return this.dashStyle; }
            set { this.dashStyle = value; }
        }

        public bool 自由缩放
        {
            get { return this.pageScale; }
            set { this.pageScale = value; }
        }

        public override DrawObject CopySelf()
        {
            // Returns null unless the Copyed flag is set. The copy is shifted 150 units right of
            // the original and refers to the same Font object.
            if (this.Copyed)
            {
                LORNETIA.Barcode39 barCode = new Barcode39();
                barCode.rectangle = this.rectangle;
                barCode.rectangle.X = this.rectangle.X + 150;
                barCode.rectangle.Y = this.rectangle.Y;
                barCode.PenWidth = this.PenWidth;
                barCode.Color = this.Color;
                barCode.text = this.text;
                barCode.field = this.@field;
                barCode.printreadable = this.printreadable;
                barCode.pageScale = this.pageScale;
                barCode.flineWidth = this.flineWidth;
                barCode.font = this.font;
                barCode.flineWidth = this.flineWidth;
                barCode.isdetail = this.isdetail;
                barCode.textvoffset = this.textvoffset;
                barCode.angle = this.angle;
                return barCode;
            }
            return null;
        }

        public override void Draw(Graphics g)
        {
            int i;
            bool transformChanged = false;
            // Text is re-encoded on each call, so changes take effect on the next paint. Nothing
            // is drawn when the text has a character outside alphabet39 or contains '*'.
            this.fullprintcode = this.returncode39(this.text);
            if (this.fullprintcode == "")
            {
                return;
            }
            if (this.font == null)
            {
                // Falls back to a default font when none was set or loaded.
                this.font = new System.Drawing.Font("宋体", 11.0F);
            }
            // Saving the graphics state first lets the PageUnit, scale and rotation changes below
            // be undone by g.Restore at the end.
            System.Drawing.Drawing2D.GraphicsState state = g.Save();
            g.PageUnit = GraphicsUnit.Millimeter;
            System.Drawing.Drawing2D.Matrix transform = g.Transform;
            int x = this.Rectangle.X;
            int y = this.Rectangle.Y;
            if (LORNETIA.Parameter.scale != 1.0F)
            {
                g.ScaleTransform(Parameter.scale, Parameter.scale);
                transformChanged = true;
            }
            // Rectangle values become millimetres here. barWidth and barHeight are taken before
            // any design-mode resize, so the rotation centre uses the old width.
            float ix = x * LORNETIA.Parameter.ratex;
            float iy = y * LORNETIA.Parameter.ratey;
            float barWidth = this.Rectangle.Width * LORNETIA.Parameter.ratex;
            float barHeight = this.Rectangle.Height * LORNETIA.Parameter.ratey;
            // Only design mode recalculates the element width and may change the rectangle; other
            // modes print with flineWidth as stored.
            if (LORNETIA.Parameter.printmode == Printmode.design)
            {
                // Counting '1' flags gives the total width in narrow units: wideCount*ratio +
                // narrowCount.
                int wideCount = 0;
                for (i = 0; i < this.fullprintcode.Length; i++)
                {
                    if (this.fullprintcode[i] == '1')
                    {
                        wideCount++;
                    }
                }
                int narrowCount = this.fullprintcode.Length - wideCount;
                // Smallest allowed element is 25.4 divided by the printer resolution; with
                // printResolutionX 300 this is about 0.0847 mm.
                float minLineWidth = 25.4F / LORNETIA.Parameter.printResolutionX;
                // With free scaling the element width just fills the rectangle, even below the
                // minimum. For example, a width of 40 with 10 wide and 20 narrow elements at ratio
                // 2 gives 40/40 = 1 mm.
                if (this.pageScale)
                {
                    this.flineWidth = (this.Rectangle.Width * Parameter.ratex) / (wideCount * this.ratio + narrowCount);
                }
                else
                {
                    this.flineWidth = (this.Rectangle.Width * LORNETIA.Parameter.ratex) / (wideCount * this.ratio + narrowCount);
                    // Too-thin elements are raised to the minimum, and the rectangle is widened to
                    // the resulting barcode width, converted back through ratex.
                    if (this.flineWidth <= minLineWidth)
                    {
                        this.flineWidth = minLineWidth;
                        float totalWidth = (wideCount * this.flineWidth * this.ratio) + (narrowCount * this.flineWidth);
                        this.rectangle.Width = Convert.ToInt32((float)(totalWidth / LORNETIA.Parameter.ratex));
                    }
                    else
                    {
                        // Otherwise the width snaps to the nearest whole multiple of the minimum:
                        // a minimum of 0.1 and a raw width of 0.26 give round(2.6)=3, so 0.3. The
                        // rectangle is then resized to match, which may shrink or grow it.
                        this.flineWidth = ((float)Math.Round((double)(this.flineWidth / minLineWidth))) * minLineWidth;
                        float roundedWidth = (wideCount * this.flineWidth * this.ratio) + (narrowCount * this.flineWidth);
                        this.rectangle.Width = Convert.ToInt32((float)(roundedWidth / LORNETIA.Parameter.ratex));
                    }
                }
            }
            System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(this.Color);
            // Rotation is about the centre of the bar area and is applied after any zoom, so both
            // combine.
            if (this.angle != 0.0F)
            {
                transformChanged = true;
                System.Drawing.Drawing2D.Matrix rotated = g.Transform;
                rotated.RotateAt(this.angle, new PointF(ix + (barWidth / 2.0F), iy + (barHeight / 2.0F)));
                g.Transform = rotated;
            }
            // phase alternates 0,1 along the flags, so even positions are filled bars and odd ones
            // are spaces. The '0' gap that returncode39 inserts after each nine-flag character
            // keeps every character starting on a bar.
            int phase = 0;
            float startX = ix;
            for (i = 0; i < this.fullprintcode.Length; i++)
            {
                float width;
                if (this.fullprintcode[i] == '1')
                {
                    width = this.flineWidth * this.ratio;
                }
                else
                {
                    width = this.flineWidth;
                }
                if (phase == 0)
                {
                    g.FillRectangle(brush, ix, iy, width, barHeight);
                }
                // Spaces advance x too, so after the loop ix is the right edge of the drawn
                // barcode.
                ix += width;
                phase++;
                if (phase > 1)
                {
                    phase = 0;
                }
            }
            if (this.printreadable)
            {
                // Height is measured from a fixed sample so it does not depend on the text; width
                // is measured from the text itself.
                float textHeight = g.MeasureString("测试", this.font).Height;
                float textWidth = g.MeasureString(this.text, this.font).Width;
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                // The text box is centred under the bars actually drawn, from startX to ix, and
                // placed textvoffset mm below the rectangle's bottom edge.
                RectangleF layoutRectangle = new RectangleF(startX + ((ix - startX) / 2.0F) - (textWidth / 2.0F), this.Rectangle.Y * LORNETIA.Parameter.ratey + this.Rectangle.Height * LORNETIA.Parameter.ratey + this.textvoffset, textWidth, textHeight);
                g.DrawString(this.text, this.font, new System.Drawing.SolidBrush(this.Color), layoutRectangle, format);
            }
            brush.Dispose();
            // The transform is put back before Restore, which also reverts PageUnit.
            if (transformChanged)
            {
                g.Transform = transform;
            }
            g.Restore(state);
        }

        /// <summary>
        /// Returns "" when any character is outside alphabet39 or is '*', since '*' is added only
        /// as the start and stop frame. An empty string still yields the two frame characters.
        /// </summary>
        private string returncode39(string s)
        {
            int i;
            string gap = "0";
            // For "A" the framed text is "*A*": three nine-flag patterns plus two '0' gaps, 29
            // flags.
            string framed = "*" + s + "*";
            int len = framed.Length;
            for (i = 0; i < s.Length; i++)
            {
                if ((this.alphabet39.IndexOf(s[i]) == -1) || (s[i] == '*'))
                {
                    return "";
                }
            }
            string result = "";
            for (i = 0; i < len; i++)
            {
                if (i > 0)
                {
                    result = result + gap;
                }
                result = result + this.coded39Char[this.alphabet39.IndexOf(framed[i])];
            }
            return result;
        }

        public override void SaveToStream(SerializationInfo info, int orderNumber)
        {
            // Keys combine the prefix with orderNumber, e.g. "Font3", so several shapes can share
            // one SerializationInfo.
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", new object[] { entryFlineWidth, orderNumber }), this.flineWidth);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", new object[] { entryFont, orderNumber }), this.font);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", new object[] { entryTextvoffset, orderNumber }), this.textvoffset);
            base.SaveToStream(info, orderNumber);
        }

        public override void LoadFromStream(SerializationInfo info, int orderNumber)
        {
            // The three reads share one try block, so if one entry is missing or of another type,
            // the reads after it are skipped and keep their current values. The base class still
            // loads.
            try
            {
                this.flineWidth = (float)info.GetDouble(string.Format(CultureInfo.InvariantCulture, "{0}{1}", new object[] { entryFlineWidth, orderNumber }));
                this.font = (Font)info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", new object[] { entryFont, orderNumber }), typeof(Font));
                this.textvoffset = (float)info.GetDouble(string.Format(CultureInfo.InvariantCulture, "{0}{1}", new object[] { entryTextvoffset, orderNumber }));
            }
            catch (Exception)
            { }
            base.LoadFromStream(info, orderNumber);
        }

        /// <summary>
        /// Sets the key prefixes used by SaveToStream and LoadFromStream. Changing them leaves
        /// entries saved under the old keys unread.
        /// </summary>
        static Barcode39()
        {
            entryFlineWidth = "FlineWidth";
            entryFont = "Font";
            entryTextvoffset = "textVoffset";
        }
    }
}
