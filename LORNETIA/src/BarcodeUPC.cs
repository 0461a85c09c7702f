/*
 * Draws an 11-digit UPC-A barcode with a computed check digit as a shape on the design surface.
 * Draw rebuilds a 95-module bar pattern from Text through returncodeUPC. That call also stores the
 * check digit in checkcode, which the readable labels drawn afterwards use. In design mode Draw
 * recalculates the module width flineWidth; unless free scaling is on, it snaps that width to
 * whole printer dots and resizes the rectangle to match. Other modes reuse the stored width, and
 * CopySelf, SaveToStream and LoadFromStream carry the barcode fields alongside the base shape
 * state.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Globalization;

namespace LORNETIA
{
    public class BarcodeUPC : DrawRectangle
    {
        /// <summary>
        /// Shared by reference with any copy made by CopySelf. The parameterless constructor does
        /// not set it, so Draw falls back to an 11-point default when it is null.
        /// </summary>
        private System.Drawing.Font font;

        /// <summary>
        /// Pattern of '1' (bar) and '0' (space) modules, rebuilt from text at the start of every
        /// Draw. It is 95 characters for an 11-digit text.
        /// </summary>
        private string fullprintcode;
        /// <summary>
        /// Check digit as a one-character string. returncodeUPC writes it and the label code in
        /// Draw reads it, so it always reflects the latest pattern build.
        /// </summary>
        private string checkcode;
        /// <summary>
        /// Distance the labels are raised from the bottom edge, also used to shorten the middle
        /// bars. It is in page units (millimetres per its description) and defaults to 2.
        /// </summary>
        private float textvoffset;

        /// <summary>
        /// Used by CopySelf, which overwrites the fields afterwards; the font is left unset.
        /// </summary>
        public BarcodeUPC()
        {
            textvoffset = 2;
            flineWidth = 1;
            this.SetRectangle(0, 0, 1, 1);
            Initialize();
        }

        public BarcodeUPC(int x, int y, int width, int height)
        {
            textvoffset = 2;
            flineWidth = 1;
            this.Rectangle = new Rectangle(x, y, width, height);
            // Assigned to the field directly, bypassing the Text setter; the value already has 11
            // digits.
            text = "01234567890";
            PenWidth = 2;
            descrip = "线条状码-ean13";
            printreadable = true;
            font = new System.Drawing.Font("宋体", 11);
        }

        public string 条码
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = value;
            }
        }

        [Description("指定可读字符纵向偏移高度 mm")]
        public float 文字垂直偏移
        {
            get { return textvoffset; }
            set
            {
                textvoffset = value;
            }
        }

        public override string Text
        {
            get
            {
                return text;
            }
            set
            {
                // Normalises any value to exactly 11 digits. Shorter values get leading zeros
                // ("123" becomes "00000000123"), longer ones keep their first 11 characters, and
                // if any character is not a digit the whole value becomes "01234567890".
                string temp = value;
                while (temp.Length < 11)
                    temp = "0" + temp;
                if (temp.Length > 11)
                    temp = temp.Substring(0, 11);
                for (int i = 0; i < 11; i++)
                {
                    if (temp[i] < '0' || temp[i] > '9')
                    {
                        temp = "01234567890";
                    }
                }
                // returncodeUPC indexes positions 0 to 10 without checks and relies on text
                // holding 11 digits.
                text = temp;
            }
        }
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

        [Description("指定是否打印可读字符")]
        public bool 打印字符
        {
            get { return printreadable; }
            set { printreadable = value; }
        }

        [Description("指定栏号在打印时将用表格中相应栏数据代替,无则不替换")]
        public DrawObject.Fields 栏号
        {
            get
            {
                return field;
            }
            set
            {
                field = value;
                if (field != DrawObject.Fields.无)
                {
                    // Maps the column enum to a letter by adding 64 to its integer value, so 1
                    // gives 'A' and 2 gives 'B'. The letter is then passed through the Text
                    // setter.
                    char ch = Convert.ToChar(Convert.ToInt32(field) + 64);
                    this.Text = Convert.ToString(ch);
                }
            }
        }

        public override string 类别
        {
            get
            {
                return "BarcodeUPC";
            }
        }

        [Description("rotate angle")]
        [TypeConverter(typeof(AngleItem))]
        public double 旋转角度
        {
            get
            {
                return angle;
            }
            set
            {
                // Stored as float, so the double is narrowed.
                angle = (float)value;
            }
        }

        public bool 自由缩放
        {
            get
            {
                return pageScale;
            }
            set
            {
                pageScale = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public float 线宽
        {
            get { return linewidth; }
            set
            {
                // Zero and negative widths are ignored, keeping the previous value.
                if (value > 0)
                    linewidth = value;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public DashStyle 虚线样式
        {
            get { return dashStyle; }
            set { dashStyle = value; }
        }



        public System.Drawing.Font 字体
        {
            get
            {
                return font;
            }
            set
            {
                font = value;
            }
        }

        /// <summary>
        /// Returns null when Copyed is false. Otherwise it builds the copy with the parameterless
        /// constructor, gives it this shape's rectangle shifted 150 units right, and copies the
        /// listed fields; the font object is shared, not cloned.
        /// </summary>
        public override DrawObject CopySelf()
        {
            if (Copyed)
            {
                BarcodeUPC newobj = new BarcodeUPC();
                // Rectangle is a value type, so this copies it and the following X change does not
                // move the original.
                newobj.rectangle = rectangle;
                newobj.rectangle.X = rectangle.X + 150;
                newobj.rectangle.Y = rectangle.Y;
                newobj.PenWidth = PenWidth;
                newobj.Color = Color;
                newobj.text = text;
                newobj.field = field;
                newobj.printreadable = printreadable;
                newobj.pageScale = pageScale;
                newobj.angle = angle;
                newobj.font = font;
                newobj.flineWidth = flineWidth;
                newobj.isdetail = isdetail;
                newobj.textvoffset = textvoffset;
                return newobj;
            }
            return null;
        }

        /// <summary>
        /// Draws in millimetres on g and puts back the caller's transform and graphics state at the
        /// end.
        /// </summary>
        public override void Draw(Graphics g)
        {
            int i, scalex, scaley;
            bool needtransform = false;
            GraphicsState gs = g.Save();
            g.PageUnit = GraphicsUnit.Millimeter;
            Matrix curMatrix = g.Transform;
            // Must run before the labels are drawn because it also sets checkcode.
            fullprintcode = returncodeUPC(text);
            Rectangle rect = new Rectangle();
            rect.X = Rectangle.X;
            rect.Y = Rectangle.Y;
            rect.Width = rectangle.Width;
            rect.Height = rectangle.Height;
            if (Parameter.scale != 1)
            {
                g.ScaleTransform(Parameter.scale, Parameter.scale);
                needtransform = true;
            }
            scalex = rect.X;
            scaley = rect.Y;
            // Converts rectangle units to page units with the global ratex/ratey factors.
            float x = scalex * Parameter.ratex;
            float y = scaley * Parameter.ratey;
            float w = Rectangle.Width * Parameter.ratex;
            float h = Rectangle.Height * Parameter.ratey;
            if (font == null)
            {
                font = new Font("宋体", 11);
            }

            // In design mode the module width is the scaled rectangle width divided by the pattern
            // length (95 modules).
            if (Parameter.printmode == Printmode.design)
            {
                if (pageScale)
                {
                    flineWidth = Rectangle.Width * Parameter.ratex / fullprintcode.Length;
                }
                else
                {
                    flineWidth = Rectangle.Width * Parameter.ratex / fullprintcode.Length;
                    // strtox is one printer dot in millimetres (25.4 mm per inch over dots per
                    // inch). Example: a 40 mm code gives 40/95 ≈ 0.421 mm per module; at 300 dpi a
                    // dot is ≈ 0.0847 mm, and the ratio ≈ 4.97 rounds to 5. Each module becomes 5
                    // dots ≈ 0.423 mm, and the rectangle width is recomputed from that.
                    float strtox = 25.4f / Parameter.printResolutionX;
                    // Widths at or below one dot are raised to a single dot, so the rectangle may
                    // grow.
                    if (flineWidth <= strtox)
                    {
                        flineWidth = strtox;
                        // Writing rectangle.Width back changes the stored shape size, so the next
                        // Draw starts from the snapped width.
                        rectangle.Width = Convert.ToInt32((flineWidth * fullprintcode.Length) / Parameter.ratex);
                    }
                    else
                    {
                        flineWidth = (float)Math.Round((flineWidth / strtox)) * strtox;
                        rectangle.Width = Convert.ToInt32((flineWidth * fullprintcode.Length) / Parameter.ratex);
                    }
                }
            }
            SolidBrush drawbrush = new SolidBrush(this.Color);
            // Rotation is about the centre of the scaled box, computed before x starts advancing
            // through the modules.
            if (angle != 0)
            {
                needtransform = true;

                Matrix tempMatrix = g.Transform;
                tempMatrix.RotateAt(angle, new PointF(x + w / 2, y + h / 2));
                g.Transform = tempMatrix;
            }
            if (!printreadable)
            {
                // Without labels every bar spans the full height h. x advances one module per
                // pattern character whether or not a bar is drawn.
                for (i = 0; i < fullprintcode.Length; i++)
                {
                    if (fullprintcode[i] == '1')
                    {
                        g.FillRectangle(drawbrush, x, y, flineWidth, h);
                    }
                    x += flineWidth;
                }
            }
            else
            {
                string s = "0";

                // charheight holds the measured width of a "0", used to place the first digit one
                // character width left of the code.
                float charheight = g.MeasureString(s, font, 1000, StringFormat.GenericTypographic).Width;
                float voffset = this.textvoffset;

                for (i = 0; i < fullprintcode.Length; i++)
                {
                    float tempvoffset;
                    if (fullprintcode[i] == '1')
                    {
                        // Modules 0–9 (start guard and first digit), 45–49 (centre guard) and 85
                        // onward (check digit and end guard) stay full height. Other bars are
                        // shortened by the offset plus 0.2 so the labels fit beneath them with a
                        // small gap.
                        if (i < 10 || (i >= 45 && i <= 49) || (i >= 85))
                        {
                            tempvoffset = 0;
                        }
                        else
                        {
                            tempvoffset = voffset + 0.2f;
                        }
                        g.FillRectangle(drawbrush, x, y, flineWidth, h - tempvoffset);

                    }
                    // Labels are tied to module indices: 0 for the first digit, 10 and 49 for the
                    // two groups of five, and 94 for the check digit.
                    if (i == 0)
                    {
                        g.DrawString(text[0].ToString(), font, drawbrush, x - charheight, y + Rectangle.Height * Parameter.ratey - voffset);
                    }
                    else if (i == 10)
                    {
                        // Digits 1–5 are spaced seven modules apart, the width of one digit
                        // pattern.
                        string str1 = text.Substring(1, 5);
                        float x1 = x;
                        for (int num = 0; num < 5; num++)
                        {
                            string s1 = str1[num]+"";
                            g.DrawString(s1, font, drawbrush, x1, y + h - voffset);
                            x1 += flineWidth * 7;
                        }
                    }
                    else if (i == 49)
                    {
                        string str1 = text.Substring(6, 5);
                        float x1 = x;
                        for (int num = 0; num < 5; num++)
                        {
                            string s1 = str1[num] + "";
                            g.DrawString(s1, font, drawbrush, x1, y + h - voffset);
                            x1 += flineWidth * 7;
                        }
                    }
                    else if (i == 94)
                    {
                        // Drawn one module past the start of the last module, to the right of the
                        // code.
                        string strcheck = checkcode;
                        g.DrawString(strcheck, font, drawbrush, x + flineWidth, y + h - voffset);
                    }
                    x += flineWidth;
                }
            }
            drawbrush.Dispose();
            if (needtransform)
            {
                g.Transform = curMatrix;
            }
            g.Restore(gs);
        }

        /// <summary>
        /// Right-half patterns, each the bit-for-bit complement of the same digit's left pattern in
        /// returncodeUPClogic. A non-digit shows a message box and adds nothing, which shortens the
        /// pattern.
        /// </summary>
        private string returncodeUPClogicright(char c)
        {
            switch (c)
            {
                case '0': return "1110010";
                case '1': return "1100110";
                case '2': return "1101100";
                case '3': return "1000010";
                case '4': return "1011100";
                case '5': return "1001110";
                case '6': return "1010000";
                case '7': return "1000100";
                case '8': return "1001000";
                case '9': return "1110100";

                default:
                    MessageBox.Show("error when convert to control string");
                    return "";
            }
        }

        /// <summary>
        /// Left-half seven-module patterns, '1' meaning a bar. Each has an odd number of ones; for
        /// example, '0' is 0001101, with three.
        /// </summary>
        private string returncodeUPClogic(char c)
        {
            switch (c)
            {
                case '0': return "0001101";
                case '1': return "0011001";
                case '2': return "0010011";
                case '3': return "0111101";
                case '4': return "0100011";
                case '5': return "0110001";
                case '6': return "0101111";
                case '7': return "0111011";
                case '8': return "0110111";
                case '9': return "0001011";
                default:
                    MessageBox.Show("error when convert to control string");
                    return "";
            }
        }
        /// <summary>
        /// Expects s to hold at least 11 digit characters. It stores the check digit in checkcode,
        /// then joins start guard, six left digits, centre guard, five right digits, the check
        /// digit as a right pattern and end guard: 3+42+5+35+7+3 = 95 modules.
        /// </summary>
        private string returncodeUPC(string s)
        {
            int i;
            int journal = 0;
            for (i = 0; i <= 10; i += 2)
            {
                journal += s[i] - '0';
            }
            int decide = 0;
            for (i = 1; i <= 9; i += 2)
            {
                decide += s[i] - '0';
            }

            // Example for "01234567890": even indices sum 0+2+4+6+8+0 = 20 and odd indices
            // 1+3+5+7+9 = 25. 20×3+25 = 85, 85 mod 10 = 5, and 10−5 gives check digit 5. A
            // remainder of 0 would give 10, which becomes 0.
            int jrest = journal * 3 + decide;
            jrest = jrest % 10;
            jrest = 10 - jrest;
            if (jrest == 10)
            {
                jrest = 0;
            }
            checkcode = jrest.ToString();
            string controlstring = "101";
            for (i = 0; i < 11; i++)
            {
                // Text digits 0–5 use left patterns and digits 6–10 use right patterns, with the
                // centre guard inserted once before digit 6.
                if (i < 6)
                {
                    controlstring += returncodeUPClogic(s[i]);
                }
                else
                {
                    if (i == 6)
                    {
                        controlstring += "01010";//中间分隔符
                    }
                    controlstring += returncodeUPClogicright(s[i]);
                }
            }

            controlstring += returncodeUPClogicright(checkcode[0]);

            controlstring += "101";
            return controlstring;
        }
        /// <summary>
        /// Each key is the entry name followed by the order number, e.g. "Font3", so several shapes
        /// can share one SerializationInfo.
        /// </summary>
        public override void SaveToStream(SerializationInfo info, int orderNumber)
        {
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryFont, orderNumber), font);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryFlineWidth, orderNumber), flineWidth);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryTextvoffset, orderNumber), textvoffset);

            base.SaveToStream(info, orderNumber);
        }

        public override void LoadFromStream(SerializationInfo info, int orderNumber)
        {
            // The three reads run in order. If one throws, for example because the entry is
            // absent, the exception is swallowed and the remaining fields keep their current
            // values; the base state is still loaded.
            try
            {
                font = (Font)info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryFont, orderNumber), typeof(Font));
                flineWidth = (float)info.GetDouble(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryFlineWidth, orderNumber));
                textvoffset = (float)info.GetDouble(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryTextvoffset, orderNumber));
            }
            catch (Exception)
            {
            }

            base.LoadFromStream(info, orderNumber);
        }
        private static string entryFont = "Font";
        private static string entryFlineWidth = "FlineWidth";
        /// <summary>
        /// Width of one module in page units. The constructors set it to 1, design-mode Draw
        /// recomputes it, and saved data or a copy can also supply it.
        /// </summary>
        private float flineWidth;

        private static string entryTextvoffset = "textvoffset";
    }
}
