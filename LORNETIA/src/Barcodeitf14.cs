/*
 * Renders a 14-digit ITF-14 barcode as a drawable, serializable document object. Text assignments
 * normalize input to 13 digits and append a computed check digit. Draw expands that string with
 * returncodeitf14 into a sequence of wide and narrow elements and derives a module width from the
 * rectangle, snapped to printer pixels in design mode unless free scaling is on. It then fills
 * alternate elements as bars, optionally adding a bearer frame and a centred human-readable line.
 * The module width flineWidth is state carried between calls: it is recomputed only in design mode
 * and otherwise reused as last computed or loaded.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace LORNETIA
{
    public class Barcodeitf14:DrawRectangle 
    {
        private Font font;

        /// <summary>
        /// Element string rebuilt on each Draw call; 77 characters for a valid 14-digit text, empty
        /// otherwise.
        /// </summary>
        private string fullprintcode;
        private string chartemplate = "";

        //条码的长度
        private int barcodelen = 13;

        /// <summary>
        /// Gap between the bottom of the bars and the readable text, added directly to page
        /// coordinates, which Draw sets to millimetres.
        /// </summary>
        private float textvoffset = 6;

        /// <summary>
        /// Key prefixes for serialization; each gets the order number appended, so entryFont with
        /// order 3 becomes "Font3".
        /// </summary>
        private static string entryFont = "Font";
        private static string entryFlineWidth = "FlineWidth";
        private static string entryTextvoffset = "Textvoffset";
        private static string entryChartemplate = "Chartemplate";

        /// <summary>
        /// Width of one narrow module in page units; a wide element is three of these.
        /// </summary>
        private float flineWidth = 1;

        /// <summary>
        /// Pattern of five elements per digit, indexed by digit value; every pattern has exactly
        /// two W and three N, so each digit spans 2×3+3 = 9 modules.
        /// </summary>
        private string[] codeditf14Char = { "NNWWN", //0
		                                    "WNNNW", //1
                                            "NWNNW", //2
                                            "WWNNN", //3
                                            "NNWNW", //4
                                            "WNWNN", //5
                                            "NWWNN", //6
                                            "NNNWW", //7
                                            "WNNWN", //8
                                            "NWNWN"};//9

        /// <summary>
        /// Sets a 1×1 rectangle and the default font before Initialize; text is left for the caller
        /// to assign, as CopySelf does.
        /// </summary>
        public Barcodeitf14()
        {
            this.SetRectangle(0, 0, 1, 1);
            font = new Font("Arial", 11);
            Initialize();
        }

        /// <summary>
        /// Places a new barcode at the given rectangle with sample data, readable text switched on
        /// and a bearer frame of width 6.
        /// </summary>
        public Barcodeitf14(int x, int y, int width, int height)
        {
            Rectangle = new Rectangle(x, y, width, height);
            text = "1234567890123";
            // Writes the field directly, bypassing the Text setter; the check digit for
            // "1234567890123" is 1 (3×(1+3+5+7+9+1+3) = 87, plus 2+4+6+8+0+2 = 22, total 109, and
            // 10−9 = 1), giving "12345678901231".
            text += this.GetCheckCKValue(text);
            
            font = new Font("Arial", 11);
            
            descrip = "ITF14";

            printreadable = true;

            linewidth = 6;
        }

        public string 条码
        {
            get
            {
                return Text;
            }
            set
            {
                Text = value;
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
                // Normalizes input to exactly 13 characters before appending the check digit, so
                // text holds 14 digits after this setter; for example "12345" becomes
                // "0000000012345".
                string s = value;

                //补足位数
                while (s.Length < barcodelen)
                {
                    s = "0" + s;
                }
                // Longer input keeps its first 13 characters, so a 14-digit value that already has
                // a check digit loses that digit and gets it recomputed.
                if (s.Length > barcodelen)
                {
                    s = s.Substring(0, barcodelen);
                }
                // A single non-digit anywhere replaces the whole value with the sample
                // "1234567890123"; checking then continues over that replacement, which is all
                // digits.
                for (int i = 0; i < barcodelen; i++)
                {
                    if (s[i] < '0' || s[i] > '9')
                    {
                        s = "1234567890123";
                    }
                }
                this.text = s;
                this.text += this.GetCheckCKValue(this.text);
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
            get
            {
                return printreadable;
            }
            set
            {
                printreadable = value;
            }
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
                    // Selecting a column replaces text with a placeholder letter instead of
                    // digits. Values 1–26 map to "A"–"Z" (3 gives "C"), and higher values map to
                    // "." plus a letter (27 gives ".A"). Such text is one or two characters long,
                    // so returncodeitf14 rejects it and Draw draws nothing until digits are
                    // assigned again.
                    int i = System.Convert.ToInt32(field);
                    char ch;
                    if (i <= 26)
                    {
                        ch = System.Convert.ToChar(i + 64);
                        this.text = System.Convert.ToString(ch);
                    }
                    else
                    {
                        i = i - 26;
                        ch = System.Convert.ToChar(i + 64);
                        this.text = "." + System.Convert.ToString(ch);
                    }

                }
            }
        }
	
        public override string 类别
        {
            get
            {
                return "ITF14";
            }
        }

        [Description("字符模板可以按一定格式输出字符串,如添加分隔符: ?????-?????")]
        public string 字符模板
        {
            get
            {
                return chartemplate;
            }
            set
            {
                chartemplate = value;
            }
        }


      
        [TypeConverter(typeof(AngleItem))]
        [Description("rotate angle")]
        public double 旋转角度
        {
            get { return angle; }
            set { angle = (float)value; }
        }

        public Font 字体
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

        [Description("指定可读字符纵向偏移高度 mm")]
        public float 文字垂直偏移
        {
            get
            {
                return textvoffset;
            }
            set
            {
                textvoffset = value;
            }
        }


        [Browsable(false)]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public DashStyle 虚线样式
        {
            get
            {
                return dashStyle;
            }
            set
            {
                dashStyle = value;
            }
        }

        //条码是否自由缩放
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


        /// <summary>
        /// Returns null unless Copyed is set. Otherwise it builds a new object with the
        /// parameterless constructor and copies the drawing state field by field.
        /// </summary>
        public override DrawObject CopySelf()
        {
            if (this.Copyed)
            {
                Barcodeitf14 copyitf14 = new Barcodeitf14();
                copyitf14.rectangle = this.rectangle;
                copyitf14.rectangle.X = this.rectangle.X + 150; //偏移证明是另一个对象
                copyitf14.rectangle.Y = this.rectangle.Y;
                copyitf14.PenWidth = this.PenWidth;
                copyitf14.Color = this.Color;
                copyitf14.text = this.text;
                copyitf14.field = this.field;
                copyitf14.printreadable = this.printreadable;
                copyitf14.pageScale = this.pageScale;
                copyitf14.angle = this.angle;
                copyitf14.font = this.font;
                copyitf14.flineWidth = this.flineWidth;
                copyitf14.linewidth = this.linewidth;
                copyitf14.isdetail = this.isdetail;
                copyitf14.textvoffset = this.textvoffset;
                copyitf14.chartemplate = this.chartemplate;
                return copyitf14;
            }
            else
            {

                return null;
            }
        }


        public override void Draw(Graphics g)
        {
            int i;
            float rightOfPreHighBar;
            bool changed = false;
            // An empty result means text is not 14 characters long; the method then returns before
            // touching the graphics state.
            fullprintcode = this.returncodeitf14(this.text);  
            if (fullprintcode == "")
            {
                return;
            }
            // 宽单元为3个模块
            int modules = 0;
            // For a valid code this totals 135: the start uses 4 narrow modules, the 14 digits use
            // 9 each, and the stop uses wide + narrow + narrow = 5.
            foreach (char c in fullprintcode) modules += (c == 'W' || c == '1') ? 3 : 1;
            // Restored at the end, undoing the page unit, scale and rotation changes made below.
            GraphicsState  gs = g.Save();

            g.PageUnit = System.Drawing.GraphicsUnit.Millimeter;
            System.Drawing.Drawing2D.Matrix myMatrix = g.Transform;
          
            int x = this.Rectangle.X;
            int y = this.Rectangle.Y;

            if (Parameter.scale != 1)
            {
                // The scale applies to everything drawn afterwards, including the rotation set up
                // below.
                g.ScaleTransform(Parameter.scale, Parameter.scale);
                changed = true;
            }
            
                // Rectangle values are converted with ratex and ratey into the millimetre page
                // unit set above.
                float dx = x * Parameter.ratex;
                float dy = y * Parameter.ratey;
                float dbarheight = this.Rectangle.Height * Parameter.ratey;
                float dwidth = this.Rectangle.Width * Parameter.ratex;


                // Module width is recomputed only in design mode; other modes use the value last
                // computed here or read by LoadFromStream.
                if (Parameter.printmode == Printmode.design)
                {
                    if (pageScale == true)
                    {
                        // With free scaling the modules fill the rectangle exactly, whatever
                        // fraction of a printer pixel results.
                        flineWidth = this.Rectangle.Width * Parameter.ratex / modules;
                    }
                    else
                    {
                        //加上打印机分辨率
                        float minDevPixW = 25.4f / Parameter.printResolutionX;

                        // Otherwise the module width is snapped to a whole number of printer
                        // pixels (25.4 mm per inch divided by the printer's dots per inch), and
                        // the rectangle width is rewritten to match.
                        flineWidth = this.Rectangle.Width * Parameter.ratex / modules;

                        // Below one pixel, the module is forced to one pixel and the rectangle
                        // becomes 135 pixels wide.
                        if (flineWidth <= minDevPixW)
                        {
                            flineWidth = minDevPixW;

                            rectangle.Width = System.Convert.ToInt32(flineWidth * modules / Parameter.ratex);
                        }
                        else
                        {
                            // At 300 dpi one pixel is about 0.0847 mm; a 30 mm span gives 30/135 ≈
                            // 0.222 mm, which rounds to 3 pixels (0.254 mm), and the width becomes
                            // 0.254×135 = 34.29 mm divided by ratex.
                            flineWidth = (float)Math.Round(flineWidth / minDevPixW) * minDevPixW;
                            rectangle.Width = System.Convert.ToInt32(flineWidth * modules / Parameter.ratex);
                        }




                    }
                }

                     SolidBrush  brush = new SolidBrush(this.Color);
                // Rotation is about the centre of the bar area. The transform is read, rotated and
                // assigned back because Graphics.Transform returns a copy.
                if (angle != 0)
                {
                    changed = true;

                    System.Drawing.Drawing2D.Matrix myMatrix1 = g.Transform;

                    myMatrix1.RotateAt(angle, new PointF(dx + dwidth / 2, dy + dbarheight / 2));

                    g.Transform = myMatrix1;
                }

                // Remembers the left edge of the bars so the readable text can be centred between
                // it and the final dx.
                rightOfPreHighBar = dx;

                // Each character is one element, bars and spaces in turn; 'W' and '1' are wide.
                for (i = 0; i < fullprintcode.Length; i++)
                {
                    float ew = (fullprintcode[i] == 'W' || fullprintcode[i] == '1') ? 3 * flineWidth : flineWidth;
                    // Spaces only advance dx. Even indices stay bars because the start code and
                    // each digit pair add an even number of characters.
                    if (i % 2 == 0)
                    {
                        g.FillRectangle(brush, dx, dy, ew, dbarheight);
                    }

                    //加上条空
                    
                    dx = dx + ew;                   
                }

                // The pen is centred on the rectangle edge, so raising the top by half the pen
                // width and growing the height by the full width puts the stroke's inner edges on
                // the top and bottom of the bars. Horizontally the frame extends 30 units beyond
                // each side.
                if (linewidth > 0)
                {
                    Pen p = new Pen(Color, linewidth * Parameter.ratex);

                    RectangleF r = new RectangleF((Rectangle.X - 30) * Parameter.ratex,
                        Rectangle.Y * Parameter.ratey - p.Width / 2, (Rectangle.Width + 60) * Parameter.ratex, Rectangle.Height * Parameter.ratey + p.Width);
                   
                    g.DrawRectangle(p, r.Left, r.Top, r.Width, r.Height);

                    p.Dispose();
                }
                
                if (printreadable)
                {
                    // Shows the full 14-digit string, passed through Chartemplate.formatText only
                    // when a template is set.
                    string dispStr = this.text;
                    if (this.chartemplate != "")
                    {
                        dispStr = Chartemplate.formatText(dispStr, this.chartemplate);
                    }
                   

                    // The height of "1" sets the layout box height, and the measured width of the
                    // whole string sets its width.
                    float x1 = g.MeasureString("1", font).Height;

                    float x2 = g.MeasureString(dispStr, font).Width;

                    StringFormat stringformat1 = new StringFormat();

                    stringformat1.Alignment = StringAlignment.Center;

                    // dx is now the right end of the bars, so dx + (left − dx)/2 is their
                    // midpoint, and subtracting half the text width centres the box there. Its top
                    // is the bottom of the bars plus textvoffset.
                    RectangleF layoutrect = new RectangleF(dx + (rightOfPreHighBar - dx) / 2 - x2 / 2, this.Rectangle.Y * Parameter.ratey
                            + this.Rectangle.Height * Parameter.ratey + this.textvoffset, x2, x1);

                    g.DrawString(dispStr, font, new SolidBrush(this.Color), layoutrect, stringformat1);


                }
                   


                brush.Dispose();
           
            // Resets the transform if scale or rotation changed it; Restore then brings back every
            // saved setting, the page unit included.
            if (changed)
                g.Transform = myMatrix;

            g.Restore(gs);
           
        }

        /// <summary>
        /// Weighs characters at even indices (0, 2, …) by 3 and the rest by 1, then returns the
        /// amount that brings the sum up to a multiple of 10. The GS1 rule weighs from the right,
        /// and both agree because every caller passes exactly 13 digits.
        /// </summary>
        private string GetCheckCKValue(string data)
        {

            int len = data.Length;

            int oddSum;
            int evenSum;
            bool odd = false;
            int sum;
            int i;

            oddSum = 0;
            evenSum = 0;
            for (i = 0; i < len; i++)
            {
                if (odd)
                {
                    evenSum += data[i] - '0';
                }
                else
                {
                    oddSum += data[i] - '0';
                }
                odd = !odd;
            }
            oddSum *= 3;

            sum = oddSum + evenSum;
            // A remainder of 0 gives check digit 0 rather than 10.
            sum = sum % 10;
            if (sum > 0)
                sum = 10 - sum;
            return ((char)(sum + '0')).ToString();
        }

        /// <summary>
        /// Starts with "NNNN", then interleaves each digit pair element by element: the first
        /// digit's pattern gives bars (N/W) and the second's gives spaces (0/1). It ends with
        /// "WNN". Input must be exactly 14 characters, and Draw relies on "" for anything else.
        /// </summary>
        private string returncodeitf14(string s)
        {
            int i;
            string keyStartS = "NNNN";
            string keyCenS = "WNN";

            string rs = keyStartS;

            string code = s;
            if (code.Length != this.barcodelen + 1)
            {
                return "";
            }

            // 14 digits give 7 pairs of 10 characters, so a valid code yields 4 + 70 + 3 = 77
            // characters. For example, pair "12" uses "WNNNW" for bars and "NWNNW" for spaces,
            // producing "W0N1N0N0W1".
            for (i = 0; i < (barcodelen + 1); i += 2)
            {
                char keya = code[i];
                char keyb = code[i + 1];

                int row = keya - '0';

                int col = keyb - '0';

                string codeoddS = this.codeditf14Char[row];

                string codeevenS = this.codeditf14Char[col];

                for (int j = 0; j < 5; j++)
                {

                    if (codeoddS[j] == 'N')
                    {

                        rs += 'N';
                    }
                    else
                    {

                        rs += 'W';
                    }
                    if (codeevenS[j] == 'N')
                    {
                        rs += '0';
                    }
                    else
                    {

                        rs += '1';
                    }

                }
                
            }
            rs += keyCenS;
            return rs;
        }

        /// <summary>
        /// Keys carry the order number so several objects can share one SerializationInfo; the base
        /// class data is written after these four entries.
        /// </summary>
        public override void SaveToStream(SerializationInfo info, int orderNumber)
        {
            info.AddValue(String.Format(CultureInfo.InvariantCulture, "{0}{1}",
                entryFont, orderNumber), font);
            info.AddValue(String.Format(CultureInfo.InvariantCulture, "{0}{1}",
                entryFlineWidth, orderNumber), flineWidth);
            info.AddValue(String.Format(CultureInfo.InvariantCulture, "{0}{1}",
                entryTextvoffset, orderNumber), textvoffset);
            info.AddValue(String.Format(CultureInfo.InvariantCulture, "{0}{1}",
                entryChartemplate, orderNumber), chartemplate);
            base.SaveToStream(info, orderNumber);
        }

        public override void LoadFromStream(SerializationInfo info, int orderNumber)
        {
            
            // Reads in the same order as written. If any entry is missing or fails to convert, the
            // rest of this block is skipped and the unread fields keep their current values, but
            // the base class still loads.
            try
            {
                font = (Font)info.GetValue(String.Format(CultureInfo.InvariantCulture, "{0}{1}",
                entryFont, orderNumber), typeof(Font));
                flineWidth = (float)info.GetDouble(String.Format(CultureInfo.InvariantCulture, "{0}{1}",
                    entryFlineWidth, orderNumber));
                textvoffset = (float)info.GetDouble(String.Format(CultureInfo.InvariantCulture, "{0}{1}",
                    entryTextvoffset, orderNumber));

                chartemplate = info.GetString(String.Format(CultureInfo.InvariantCulture, "{0}{1}",
                    entryChartemplate, orderNumber));
            }
            catch (Exception )
            {
            }
            base.LoadFromStream(info, orderNumber);
        }              
    }
}
