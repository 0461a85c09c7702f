/*
 * Draws a Code 93 barcode item onto a GDI+ Graphics surface. Draw builds a string of '1' and '0'
 * modules through returncode93, which checks the text against alphabet93 and adds the two checksum
 * characters from GetCheckCKValue. It then fills one bar rectangle per '1' and can print the text
 * centred under the bars. In design mode the module width is fitted to the item's rectangle and
 * that rectangle is resized to match. The font, module width and text offset are saved and loaded
 * with per-item keys alongside the base class data.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace LORNETIA
{
    public class Barcode93 : DrawRectangle
    {
        /// <summary>
        /// Module string built by the most recent Draw call; it is rebuilt on every call.
        /// </summary>
        string fullprintcode;
        Font font;
        /// <summary>
        /// Gap in millimetres between the bottom of the bars and the readable text.
        /// </summary>
        float textvoffset = 0.8f;
        /// <summary>
        /// A character's position in this string is its Code 93 value, used both as the index into
        /// coded93Char and as the checksum weight multiplicand.
        /// </summary>
        string alphabet93 = "0123456789"
          + "ABCDEFGHIJKLMNOPQRSTUVWXYZ"
          + "-. $/+%";

        /// <summary>
        /// Width of one module in millimetres. It is recomputed in design mode and otherwise keeps
        /// its saved value.
        /// </summary>
        float flineWidth = 1.0f;

        static string entryFont = "Font";
        static string entryFlineWidth = "FlineWidth";
        static string entryTextvoffset = "Textvoffset";

        /// <summary>
        /// Module patterns indexed by character value; GetCheckCKValue can index up to 46 here.
        /// </summary>
        string[] coded93Char = new string[]
    { "100010100", "101001000", "101000100", "101000010",
      "100101000", "100100100", "100100010", "101010000",
      "100010010", "100001010", "110101000", "110100100", 
      "110100010", "110010100", "110010010", "110001010",
      "101101000", "101100100", "101100010", "100110100",
      "100011010", "101011000", "101001100", "101000110",
      "100101100", "100010110", "110110100", "110110010",
      "110101100", "110100110", "110010110", "110011010",
      "101101100", "101100110", "100110110", "100111010",
      "100101110", "111010100", "111010010", "111001010",
      "101101110", "101110110", "110101110", "100100110",
      "111011010", "111010110", "100110010", "101011110"
     };

        public Barcode93(int x, int y, int width, int height)
        {
            Rectangle = new Rectangle(x, y, width, height);
            text = "XZC93";
            descrip = "条码93";
            printreadable = true;
            font = new Font("Courier New", 11);
        }

        public Barcode93()
        {
            SetRectangle(0, 0, 1, 1);
            font = new Font("Courier New", 11);
            Initialize();
        }

        public string 条码
        {
            get { return Text; }
            set { Text = value; }
        }


        /// <summary>
        /// Values are upper-cased so lowercase letters still match alphabet93 when the code is
        /// built.
        /// </summary>
        public override string Text
        {
            get { return text; }
            set { 
                text = value;
                text = text.ToUpper();
            }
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

        [Description("指定是否打印可读字符")]
        public bool 打印字符
        {
            get { return printreadable; }
            set { printreadable = value; }
        }

        /// <summary>
        /// The Fields value sets the text to a column letter. Values 1..26 give "A".."Z" (for
        /// example 3 + 64 = 67 gives "C"), and larger values restart with a "1" prefix, so 28 gives
        /// "1B".
        /// </summary>
        [Description("指定栏号在打印时将用表格中相应栏数据代替,无则不替换")]
        public Fields 栏号
        {
            get { return field; }
            set
            {
                field = value;
                if (field != Fields.无)
                {
                    int myint = Convert.ToInt32(field);
                    if (myint <= 26)
                    {
                        char mychar = Convert.ToChar(myint + 64);
                        text = Convert.ToString(mychar);
                    }
                    else
                    {
                        myint = myint - 26;
                        char mychar = Convert.ToChar(myint + 64);
                        text = "1" + Convert.ToString(mychar);
                    }
                }
            }
        }

        public override string 类别
        {
            get
            {
                return "条码93";
            }
        }

        [Description("rotate angle")]
        [TypeConverter(typeof(AngleItem))]
        public double 旋转角度
        {
            get { return base.angle; }
            set { base.angle = (float)value; }
        }

        public System.Drawing.Font 字体
        {
            get { return font; }
            set { font = value; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public float 线宽
        {
            get { return base.linewidth; }
            set { if (value > 0) base.linewidth = value; }
        }

        [Description("指定可读字符纵向偏移高度 mm")]
        public float 文字垂直偏移
        {
            get { return textvoffset; }
            set { textvoffset = value; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public DashStyle 虚线样式
        {
            get { return base.dashStyle; }
            set { base.dashStyle = value; }
        }

        public bool 自由缩放
        {
            get { return base.pageScale; }
            set { base.pageScale = value; }
        }

        #region "Base Override Methods"

        /// <summary>
        /// Returns null unless Copyed is set. The copy shares the same Font instance and is moved
        /// 150 units right so it does not cover the source.
        /// </summary>
        public override DrawObject CopySelf()
        {
            if (Copyed)
            {
                Barcode93 tempObject = new Barcode93();
                //复制新对象数据
                tempObject.rectangle = rectangle;
                tempObject.PenWidth = PenWidth;
                tempObject.Color = Color;
                tempObject.text = text;
                tempObject.field = field;
                tempObject.printreadable = printreadable;
                tempObject.pageScale = pageScale;
                tempObject.angle = angle;
                tempObject.font = font;
                tempObject.flineWidth = flineWidth;
                tempObject.isdetail = isdetail;
                tempObject.textvoffset = textvoffset;
                tempObject.rectangle.X += 150;
                return tempObject;
            }
            else
            {
                return null;
            }
        }

        public override void Draw(Graphics g)
        {
            // An empty result means the text had a character outside alphabet93, and nothing is
            // drawn.
            fullprintcode = returncode93(text);
            if (fullprintcode == "")
                return;
            if (font == null)
            {
                font = new Font("Arial", 11);
            }

            // The graphics state is saved so the millimetre unit, scale and rotation set below do
            // not leak to later drawing.
            System.Drawing.Drawing2D.GraphicsState oldState = g.Save();
            g.PageUnit = GraphicsUnit.Millimeter;
            System.Drawing.Drawing2D.Matrix oldMatrix = g.Transform;

            bool changeMatrix = false;
            int x = rectangle.X;
            int y = rectangle.Y;

            if (Parameter.scale != 1.0f)
            {
                g.ScaleTransform(Parameter.scale, Parameter.scale);
                changeMatrix = true;
            }

            // Item coordinates are converted to millimetres through the rate factors before any
            // drawing.
            float oldfx = x * Parameter.ratex;
            float oldfy = y * Parameter.ratey;
            float oldfw = rectangle.Width * Parameter.ratex;
            float oldfh = rectangle.Height * Parameter.ratey;

            if (Parameter.printmode == Printmode.design)
            {
                if (pageScale)
                {
                    // Free scaling simply divides the available width by the module count, so the
                    // bars stretch to fill the rectangle exactly.
                    flineWidth = (float)(rectangle.Width * Parameter.ratex / fullprintcode.Length);
                }
                else
                {
                    flineWidth = (float)(rectangle.Width * Parameter.ratex / fullprintcode.Length);
                    // One printer dot in millimetres; at 600 dpi this is about 0.0423 mm.
                    float minLineX = 25.4f / Parameter.printResolutionX; //mm
                    if (flineWidth <= minLineX)
                    {
                        flineWidth = minLineX;
                        rectangle.Width = Convert.ToInt32(flineWidth * fullprintcode.Length / Parameter.ratex);
                    }
                    else
                    {
                        // The width is snapped to a whole number of printer dots so every bar
                        // prints evenly. The rectangle width is then recomputed, so the stored
                        // size follows the rounded width.
                        flineWidth = (float)Math.Round(flineWidth / minLineX) * minLineX;
                        rectangle.Width = Convert.ToInt32(flineWidth * fullprintcode.Length / Parameter.ratex);
                    }
                }
            }


            SolidBrush printBrush = new SolidBrush(Color);

            if (angle != 0)
            {
                changeMatrix = true;
                System.Drawing.Drawing2D.Matrix newMatrix = g.Transform;
                // Rotation is about the rectangle centre computed before any resize, so bars and
                // text turn together.
                newMatrix.RotateAt(angle, new PointF(oldfx + oldfw / 2, oldfy + oldfh / 2));
                g.Transform = newMatrix;
            }

            // The start x is kept so the text can be centred on the full width of the drawn bars.
            float oldfx1 = oldfx;

            // Each module advances x by one width, but only '1' modules are filled, so '0' modules
            // leave gaps.
            for (int i = 0; i < fullprintcode.Length; i++)
            {
                if (fullprintcode[i] == '1')
                    g.FillRectangle(printBrush, oldfx, oldfy, flineWidth, oldfh);
                oldfx += flineWidth;
            }


            if (printreadable)
            {
                float y2 = g.MeasureString("X", font).Height;
                float x2 = g.MeasureString(text, font).Width;

                StringFormat sf1 = new StringFormat();
                sf1.Alignment = StringAlignment.Center;

                // The text box is centred horizontally on the bar run. Vertically it starts at the
                // rectangle's bottom edge plus textvoffset millimetres.
                System.Drawing.RectangleF rect = new RectangleF(oldfx1 + (oldfx - oldfx1) / 2 - x2 / 2,
                        rectangle.Y * Parameter.ratey + rectangle.Height * Parameter.ratey + textvoffset, x2, y2); g.DrawString(text, font, new SolidBrush(Color), rect, sf1);
            }
            printBrush.Dispose();

            // The transform is put back before Restore whenever scale or rotation changed it.
            if (changeMatrix) g.Transform = oldMatrix;
            g.Restore(oldState);
        }

        /// <summary>
        /// Computes the C and K check characters. C weights characters from the right with 1..20,
        /// cycling, and K uses 1..15. K also counts C itself at weight 1, so the data weights for K
        /// start at 2. For "A" (value 10), C = 10 % 47 = 10 and K = (10·1 + 10·2) % 47 = 30.
        /// </summary>
        private string GetCheckCKValue(string data)
        {
            int length = data.Length;
            int weight = 1;
            int weightedSum = 0; ;
            //C 
            for (int i = length - 1; i >= 0; i--)
            {
                char curChar = data[i];
                int codeValue = alphabet93.IndexOf(curChar);
                weightedSum += weight * codeValue;
                weight++;
                if (weight > 20)
                    weight = 1;
            }

            // The sum modulo 47 gives the index of the C character.
            int checSum = weightedSum % 47;
            //K
            weight = 1;
            weightedSum = checSum * weight;
            weight++;
            for (int i = length - 1; i >= 0; i--)
            {
                char curChar = data[i];
                int codeValue = alphabet93.IndexOf(curChar);
                weightedSum += weight * codeValue;
                weight++;
                if (weight > 15)
                    weight = 1;
            }

            int checkSum2 = weightedSum % 47;
            return coded93Char[checSum] + coded93Char[checkSum2];
        }

        private string returncode93(string s)
        {
            string code = "";

            //判断给定的数据是否符合93条码的规范
            for (int i = 0; i < s.Length; i++)
            {
                // Any character outside alphabet93 rejects the whole text.
                if ((alphabet93.IndexOf(s[i]) == -1) || s[i] == '*')
                {
                    return "";
                }
            }

            string startStopChar = "101011110"; //'*'
            string terminateChar = "1"; //终止字符。只有一个‘1’

            // The layout is start pattern, data characters, C and K, stop pattern and a single
            // termination bar. A one-character text gives 9 + 9 + 18 + 9 + 1 = 46 modules.
            code = startStopChar;
            for (int i = 0; i < s.Length; i++)
            {
                code += this.coded93Char[alphabet93.IndexOf(s[i])];
            }
            //计算效验码
            code = code + GetCheckCKValue(s);
            code = code + startStopChar;
            code = code + terminateChar;
            return code;
        }

        #endregion

        /// <summary>
        /// Each key is the entry name joined to orderNumber, for example "Font3", so several items
        /// can share one SerializationInfo. LoadFromStream must use the same names.
        /// </summary>
        public override void SaveToStream(SerializationInfo info, int orderNumber)
        {
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}",
               entryFont, orderNumber), this.font);
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}",
                 entryFlineWidth, orderNumber), this.flineWidth);
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}",
                 entryTextvoffset, orderNumber), this.textvoffset);
            base.SaveToStream(info, orderNumber);
        }

        /// <summary>
        /// If any value fails to read, the rest are skipped and keep their current values, but base
        /// loading still runs.
        /// </summary>
        public override void LoadFromStream(SerializationInfo info, int orderNumber)
        {
            try
            {
                this.font = (Font)info.GetValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}",
                   entryFont, orderNumber), typeof(Font));
                this.flineWidth = (float)info.GetDouble(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}",
                entryFlineWidth, orderNumber));
                this.textvoffset = (float)info.GetDouble(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}",
               entryTextvoffset, orderNumber));
            }
            catch (System.Exception)
            {
            }
            base.LoadFromStream(info, orderNumber);
        }
    }
}
