/*
 * Draws a circular seal. The object's text is spread evenly around a circle whose diameter is the
 * width, and each glyph is rotated to face outward and can be squeezed horizontally. The glyphs
 * are painted on an off-screen bitmap, which is then stretched onto the page graphics; a blur
 * value other than 100 whitens random pixels of that bitmap first. The editor methods give eight
 * resize handles, hit testing, moving and an intersection test, all scaling model coordinates by
 * Parameter.scale and swapping width and height about the centre when the angle is 90 or 270.
 * SaveToStream and LoadFromStream keep the fields under keys built from a fixed entry stem plus
 * the object's order number.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace LORNETIA

{
    /// <summary>
    /// Layout lives in the int fields left, top, width and height, in unscaled model units. Only
    /// width sets the circle's diameter in Draw, while height feeds the page placement, the handles
    /// and the hit tests.
    /// </summary>
    public class DrawSeal : DrawObject
    {
        private int height;
        private int width;
        private Font font;
        private Counter counter;
        private Substr substr;
        private string prefix;
        private string suffix;
        private Format format;
        private Alignment alignment;
        /// <summary>
        /// Holds the value exposed as 模糊程度, which Draw and GetGrayImage read as a percentage. The
        /// default of 100 draws the bitmap unchanged; any other value keeps each pixel with that
        /// probability, so 70 leaves about 30% of the pixels whitened.
        /// </summary>
        private int maxlength;
        private bool multiline;
        private bool textchange;
        private int charPitch;
        private int formatlength;
        /// <summary>
        /// Draw resets this on every call to the circle width plus the measured margin, so the 200
        /// set in the constructors holds only until the first draw.
        /// </summary>
        private int tem_Line;
        /// <summary>
        /// Bounding square for ComputeCharPos: X and Y are its top-left corner and Width is the
        /// circle's diameter. The constructors start it at 1 by 1.
        /// </summary>
        protected Rectangle NewRect;
        /// <summary>
        /// Key stems shared by SaveToStream and LoadFromStream, each joined with the order number.
        /// Renaming one stops data saved under the old key from loading, so the Substr stem must
        /// keep its stored spelling.
        /// </summary>
        private static string entryLeft = "Left";
        private static string entryTop = "Top";
        private static string entryWidth = "Width";
        private static string entryHeight = "Height";
        private static string entryText = "Text";
        private static string entryFont = "Font";
        private static string entryAngle = "Angle";
        private static string entryPrefix = "Prefix";
        private static string entrySuffix = "Suffix";
        private static string entryFormat = "Format";
        private static string entryMaxlength = "MaxLength";
        private static string entryAlignment = "Alignment";
        private static string entryMultiline = "Multiline";
        private static string entryCounter = "Counter";
        private static string entryCharPitch = "CharPitch";
        private static string entrySubstr = "Substrr";
        private static string entryFormatLength = "FormatLength";
        private static string entryDelimiter = "Delimiter";
        /// <summary>
        /// Creates an 80 by 16 seal at (1, 1) with angle 0, the default font and sample text.
        /// maxlength 100 means no blurring, and charPitch 5 is the gap ComputeCharPos adds between
        /// characters.
        /// </summary>
        public DrawSeal()
        {
            this.counter = new Counter();
            this.substr = new Substr();
            this.prefix = "";
            this.suffix = "";

            this.maxlength = 100;
            this.charPitch = 5;
                        
            this.tem_Line = 200;
            
            this.NewRect = new Rectangle(1, 1, 1, 1);

            this.left = 1;
            this.top = 1;
            this.font = new Font("楷体", 9);
            this.text = "图章";

            this.height = 16;
            this.width = 80;
            this.angle = 0;
        }
    
        /// <summary>
        /// Returns null unless the Copyed flag is set. The copy sits 150 units right of this one
        /// and holds the same Font object. Properties not assigned in the initializer, such as the
        /// counter and the blur value, keep the parameterless constructor's defaults.
        /// </summary>
        public override DrawObject CopySelf()
        {
            if (this.Copyed)
            {
                return new DrawSeal
                {
                    text = this.text,
                    font = this.font,
                    left = this.left + 150,
                    top = this.top,
                    Color = this.Color,
                    width = this.width,
                    field = this.field,
                    prefix = this.prefix,
                    suffix = this.suffix,
                    substr = this.substr,
                    charPitch = this.charPitch,
                    addField = this.addField, 
                    delimiter = this.delimiter,
                    height = this.height,
                    linewidth = this.linewidth,
                    angle = this.angle,

                };  
            }
            return null;
        }
        /// <summary>
        /// Creates a seal at (x, y) with width 80. Height is not assigned, so it stays at the int
        /// default of zero, and angle is left to the base class.
        /// </summary>
        public DrawSeal(int x, int y)
        {
            this.counter = new Counter();
            this.substr = new Substr();
            this.prefix = "";
            this.suffix = "";

            this.maxlength = 100;
            this.charPitch = 5;

            this.tem_Line = 200;

            this.NewRect = new Rectangle(1, 1, 1, 1);

            this.left = x;
            this.top = y;
            this.font = new Font("楷体", 9);
            this.text = "外部字段";
            this.width = 80;
        }
        /// <summary>
        /// Creates a 130 by 130 red seal at (x, y) with angle 45, which leaves a 90-degree sector
        /// empty at the bottom. linewidth 80 squeezes each glyph to 80% of its width.
        /// </summary>
        public DrawSeal(int x, int y, string fontname, float fontsize)
        {
            this.counter = new Counter();
            this.substr = new Substr();
            this.prefix = "";
            this.suffix = "";

            this.maxlength = 100;
            this.charPitch = 5;

            this.tem_Line = 200;

            this.NewRect = new Rectangle(1, 1, 1, 1);

            this.left = x;
            this.top = y;
            this.font = new Font("楷体", 18, FontStyle.Regular);
            this.linewidth = 80;
            this.text = "此处为附件章";
            this.width = 130;
            this.height = 130;
            this.angle = 45;
            this.Color = Color.Red;
            
        }
        /// <summary>
        /// Percentage width of each glyph, stored in linewidth. The setter ignores zero or negative
        /// values and keeps the old one, and Draw raises anything below 10 to 10%.
        /// </summary>
        [DescriptionAttribute("字宽百分比，若值80，表示字体宽度按80%压缩")]
        public float 字宽
        {
            get { return this.linewidth; }
            set 
            {
                if (value > 0)
                {
                    this.linewidth = value;
                }
                else
                {
                    return;
                }
            }
        }
        public override string 类别
        {
            get { return "合成印章"; }
        }
        /// <summary>
        /// ExpandableObjectConverter lets a property grid expand the Counter so its own properties
        /// can be edited in place.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Counter 计数器
        {
            get { return this.counter; }
            set { this.counter = value; }
        }
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Substr 取子串
        {
            get { return this.substr; }
            set { this.substr = value; }
        }
        public string 前缀
        {
            get { return this.prefix; }
            set { this.prefix = value; }
        }
        public string 后缀
        {
            get { return this.suffix; }
            set { this.suffix = value; }
        }
        public int 字符间距
        {
            get { return this.charPitch; }
            set { this.charPitch = value; }
        }
        /// <summary>
        /// The setter uppercases the value and accepts a comma-separated list. Each item must be
        /// one character from 'A' up to '[', or two characters made of 'A' followed by A–Z, the
        /// same labels 栏号 produces. Example: "b,ac" becomes "B,AC" and is stored.
        /// </summary>
        [DescriptionAttribute("指数据内容除栏号指定的字段外,还包含其他字段的内容,多个字段用逗号隔开")]
        public string 包含字段
        {
            get
            {
                return this.addField;
            }
            set
            {
                string tem_addField = value.ToUpper();
                // While no column is chosen in field, a non-empty list is refused with a message
                // and addField keeps its previous value.
                if ((tem_addField != "") && (this.field == DrawObject.Fields.无))
                {
                    MessageBox.Show("未指定栏号, 不能有包含字段");
                    return;
                }

                // An empty value splits into one empty item, which fails both length checks, so
                // assigning "" ends with addField cleared.
                string[] Adt = tem_addField.Split(',');
                bool IsOk = true;
                for (int i = 0; i < Adt.Length; i++)
                {
                    string tem_str = Adt[i];
                    if (tem_str.Length == 1)
                    {
                        char tem_char = tem_str[0];
                        if ((tem_char >= 'A') && (tem_char <= '['))
                            continue;
                        MessageBox.Show("首字符或单字符:必须在A-Z之间");
                        IsOk = false;
                        break;
                    }
                    else if (tem_str.Length == 2)
                    {
                        char tem_char = tem_str[0];
                        char tem_char1 = tem_str[1];
                        if ((tem_char == 'A') && (tem_char1 >= 'A') && (tem_char1 <= 'Z'))
                            continue;
                        MessageBox.Show("首字符或单字符:必须在A-Z之间");
                        IsOk = false;
                        break;
                    }
                    // Items of zero, or of three or more, characters reach here and reject the
                    // whole list without any message.
                    IsOk = false;
                    break;

                }
                // One rejected item clears the whole list; the valid items are not kept.
                if (IsOk == true)
                {
                    this.addField = tem_addField;
                }
                else
                {
                    this.addField = "";
                }
            }
        }
        public string 字段分隔符
        {
            get { return this.delimiter; }
            set { this.delimiter = value; }
        }
        
        /// <summary>
        /// Glyphs are painted on a bitmap first so that each can be rotated about its own point
        /// through the bitmap's transform; that bitmap is then placed on g. g's saved state is
        /// restored at the end so the millimetre unit and the zoom do not carry over to later
        /// drawing.
        /// </summary>
        public override void Draw(Graphics g)
        {
            bool adjust = false;
            GraphicsState gs = g.Save();
            g.PageUnit = GraphicsUnit.Millimeter;
            Matrix m = g.Transform;
            // adjust records whether the transform was changed, so it can be put back from m
            // before the state is restored.
            if (Parameter.scale != 1)
            {
                g.ScaleTransform(Parameter.scale, Parameter.scale);
                adjust = true;
            }

            Rectangle rect = new Rectangle(this.left, this.top, this.width, this.height);
            Font font = this.font;
            // The margin is twice the width of one glyph, measured on g after its unit became
            // millimetres and truncated to an int by ToSize. It serves both as the circle's offset
            // inside the bitmap and as extra bitmap size.
            int tem_char_width = g.MeasureString("我",font).ToSize().Width * 2;
            string tem_str = this.text;

            int x = tem_char_width;
            int y = tem_char_width;
            int width = rect.Width;
            // radius is integer half the width, so an odd width loses half a unit: 81 gives 40.
            int radius = width / 2;

            double angle = this.angle;

            int len = tem_str.Length;
            PointF[] recChars = new PointF[len];
            double[] CharAngle = new double[len];
            // Characters are spread evenly over 360 degrees minus twice angle, from 180 + angle to
            // 180 − angle, so the gap is centred at the bottom. Example: angle 45 with 7
            // characters gives steps of 270 / 6 = 45 degrees, placing them at 225, 270, 315, 0,
            // 45, 90 and 135.
            double tem_char_angle = (360.0 - angle*2) / (len - 1);
            double tem_angle = 180.0 + angle;

            for (int nFlag = 0; nFlag < len; nFlag++)
            {
                CharAngle[nFlag] = tem_angle;
                tem_angle += tem_char_angle;
                if (tem_angle >= 360)
                    tem_angle = tem_angle - 360;
            }

            // Angle 0 is the top and angles grow clockwise on screen: 0 gives (r, 0), 90 gives
            // (2r, r), 180 gives (r, 2r) and 270 gives (0, r), measured from the circle box's
            // corner. Both branches come to r(1 + sin θ), r(1 − cos θ), because subtracting 180
            // flips the signs of sine and cosine.
            for (int nFlag = 0; nFlag < len; nFlag++)
            {
                double tem_angle_1 = CharAngle[nFlag];
                if (tem_angle_1 >= 180)
                {
                    tem_angle_1 = tem_angle_1 - 180;
                    tem_angle_1 = Math.PI * (tem_angle_1) / 180;
                    double seXmljX = (radius * (1 - Math.Sin(tem_angle_1)));
                    double seXmljY = (radius * (1 + Math.Cos(tem_angle_1)));
                    recChars[nFlag].X = (float)seXmljX;
                    recChars[nFlag].Y = (float)seXmljY;
                }
                else
                {
                    tem_angle_1 = Math.PI * (tem_angle_1) / 180;
                    double seXmljX = (radius * (1 + Math.Sin(tem_angle_1)));
                    double seXmljY = (radius * (1 - Math.Cos(tem_angle_1)));
                    recChars[nFlag].X = (float)seXmljX;
                    recChars[nFlag].Y = (float)seXmljY; 
                }
            }

            // The bitmap is square, with side width plus two margins. A circle offset by one
            // margin therefore has a margin's room on every side for glyphs that stick out.
            int image_wid = tem_char_width;
            Bitmap imgTest = new Bitmap(
                width + tem_char_width + image_wid,
                width + tem_char_width + image_wid);
            Graphics gp = Graphics.FromImage(imgTest);
            gp.SmoothingMode = SmoothingMode.AntiAlias;
            gp.TextRenderingHint = TextRenderingHint.AntiAlias;

            // Glyph size is measured once on the bitmap graphics with GenericTypographic, which
            // drops the default format's padding. It is used to centre every glyph on its point.
            int one_wa = gp.MeasureString("我", font, 1000, StringFormat.GenericTypographic).ToSize().Width;
            int one_ha = gp.MeasureString("我", font, 1000, StringFormat.GenericTypographic).ToSize().Height;
            float tem_scal_x = this.linewidth * 0.01F;
            if (tem_scal_x < 0.1)
                tem_scal_x = 0.1F;

            this.tem_Line = width + tem_char_width;
            for (int sound = 0; sound < len; sound++)
            {
                // Moves from circle-box coordinates to bitmap coordinates by the margin on both
                // axes.
                int xees = (int)(recChars[sound].X) + x;
                int yees = (int)(recChars[sound].Y) + y;
                float true_wid = one_wa * tem_scal_x;
                // The rotation starts from an identity matrix, so the bitmap is drawn unscaled and
                // the zoom on g is applied only when the bitmap is drawn.
                Matrix m1 = new Matrix();
                float tem_angle_len = (float)CharAngle[sound];
                // Rotating by the glyph's own angle about its point turns the glyph's top outward:
                // it stands upright at the top of the circle and upside down at the bottom.
                m1.RotateAt(tem_angle_len,
                    new PointF(xees, yees));
                gp.Transform = m1;
                // The squeeze is prepended, so it acts on the glyph before the rotation. The
                // drawing x must therefore be divided by the factor to land back on the point.
                gp.ScaleTransform(tem_scal_x, 1);
                // Example: factor 0.8, glyph width 20 and xees 100 give true_wid 16 and x = (100 −
                // 8) / 0.8 = 115. That scales back to 92, half of 16 left of 100, so the squeezed
                // glyph is centred.
                float tem_xSound = (xees - true_wid / 2) / tem_scal_x;
                float tem_ySound = yees - one_ha / 2;
                gp.DrawString(tem_str[sound].ToString(),font,new SolidBrush(this.Color),
                    tem_xSound, tem_ySound);
                // Reset before the next glyph so that its rotation does not compound with this
                // one.
                gp.ResetTransform();
            }

            // The origin moves back by the margin so the circle's box lands at (left, top), and
            // the size is multiplied by Parameter.ratex and Parameter.ratey. The height comes from
            // the height field while the bitmap's rows come from the width, so a height that
            // differs from the width stretches the image vertically.
            RectangleF img_Position = new RectangleF(
                (this.left-x)*Parameter.ratex,
                (this.top-y)*Parameter.ratey,
                (width + tem_char_width + image_wid)*Parameter.ratex,
                (this.height + tem_char_width + image_wid) * Parameter.ratey);
            // Only a blur value other than 100 passes the bitmap through GetGrayImage. That method
            // returns null for 100, so this test also keeps a null image from reaching DrawImage.
            if (this.maxlength != 100)
            {
                Bitmap image = GetGrayImage(imgTest);
                g.DrawImage(image, img_Position);
            }
            else
            {
                g.DrawImage(imgTest, img_Position);
            }

            // Puts back the transform captured before scaling; Restore then returns g to its saved
            // state, unit included.
            if (adjust)
                g.Transform = m;
            g.Restore(gs);
        }
        /// <summary>
        /// Returns a copy of the image in which each pixel, transparent background included, is
        /// replaced by opaque white with probability 1 − maxlength / 100. The input bitmap is left
        /// as it was. Example: 60 keeps about 60% of pixels. Values above 100 whiten none, 0 or
        /// less whitens nearly all, and exactly 100 returns null.
        /// </summary>
        private Bitmap GetGrayImage(Bitmap image)
        {
            if (this.maxlength == 100)
            {
                return null;
            }

            Bitmap orignImage = image.Clone() as Bitmap;
            // A new Random is created on each call, so the speckle pattern normally changes on
            // every redraw.
            Random ran = new Random();
            double percent = this.maxlength*0.01;
            for (int x = 0; x < image.Width; x++)
            {
                for (int y = 0; y < image.Height; y++)
                {
                    if (ran.NextDouble() > percent)
                    {
                        orignImage.SetPixel(x, y, Color.White);
                    }
                }
            }
            return orignImage;
        }
        /// <summary>
        /// Choosing a column other than 无 prepends its letter label and a colon to the text. Values
        /// 1–26 map to A–Z through the character code value + 64, and larger ones to 'A' plus the
        /// letter for value − 26. Example: 3 gives "C:" and 28 gives "AB:". The label is added on
        /// every such assignment, so setting a column twice stacks two labels.
        /// </summary>
        [DescriptionAttribute("指定栏号在打印时将用表格中相应栏数据代替内容,无则不替换")]
        public DrawObject.Fields 栏号
        {
            get { return this.field; }
            set
            {
                this.field = value;
                if (this.field != Fields.无)
                {
                    int tem = Convert.ToInt32(this.field);
                    if (tem > 26)
                    {
                        tem = tem - 26;
                        char tem_char = Convert.ToChar(tem + 64);
                        this.text = "A" + Convert.ToString(tem_char) + ":" + this.text;
                    }
                    else
                    {
                        char tem_char = Convert.ToChar(tem + 64);
                        this.text = Convert.ToString(tem_char) + ":" + this.text;
                    }
                }
            }
        }
        
        public Font 字体
        {
            get { return this.font; }
            set
            {
                this.font = value;
                this.textchange = true;
            }
        }
        public string 文字
        {
            get { return this.text; }
            set { this.text = value; }
        }
        public override int 左边距
        {
            get { return this.left; }
            set { this.left = value; }
        }
     
        /// <summary>
        /// Exposes maxlength: 100 draws the seal solid, and other values make Draw whiten random
        /// pixels.
        /// </summary>
        public int 模糊程度
        {
            get { return this.maxlength; }
            set { this.maxlength = value; }
        }
        /// <summary>
        /// Half the empty sector at the bottom of the circle; Draw spreads the characters over 360
        /// degrees minus twice this value. The value is stored as float, so the double passed in is
        /// narrowed. A value of 90 or 270 also switches the handle and hit-test methods to their
        /// swapped rectangle.
        /// </summary>
        [DescriptionAttribute("指底部空置扇形角度(一半值)")]
        public double 偏移角度
        {
            get { return this.angle; }
            set { this.angle = (float)value; }
        }
        public override int 上边距
        {
            get { return this.top; }
            set { this.top = value; }
        }

        public int 宽度
        {
            get { return this.width; }
            set { this.width = value; }
        }
        public int 高度
        {
            get { return this.height; }
            set { this.height = value; }
        }
        
        /// <summary>
        /// Handles are numbered 1 to 8 clockwise from the top-left corner. GetHandle,
        /// GetHandleCursor, MoveHandleTo and HitTest all use this numbering.
        /// </summary>
        public override int HandleCount
        {
            get { return 8; }
        }
        public override string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value;
            }
        }
        /// <summary>
        /// Fills fCharWidth with each character's measured width and returns their sum plus one
        /// interval between each pair, so n characters add n − 1 intervals. Example: widths 10, 12
        /// and 10 with interval 5 give 32 + 15 = 47. An empty string returns the negative interval.
        /// fCharWidth needs a slot for every character, and GDI+ measures at most 32 character
        /// ranges in one call.
        /// </summary>
        private float ComputeStringLength(string sText, Graphics g,
           float[] fCharWidth, float fIntervalWidth, Font text_Font)
        {
            StringFormat stringFormat = new StringFormat();
            stringFormat.Trimming = StringTrimming.None;
            stringFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
            SizeF sizeText;
            sizeText = g.MeasureString(sText, text_Font,
                (int)text_Font.Style);
            RectangleF rectText = new RectangleF(0, 0, sizeText.Width, sizeText.Height);
            // One range per character, so MeasureCharacterRanges returns one region for each, in
            // text order.
            CharacterRange[] cRanges = new CharacterRange[sText.Length];
            for (int nCount = 0; nCount < sText.Length; nCount++)
            {
                cRanges[nCount] = new CharacterRange(nCount, 1);
            }
            stringFormat.FormatFlags = StringFormatFlags.NoClip;
            stringFormat.SetMeasurableCharacterRanges(cRanges);
            stringFormat.Alignment = StringAlignment.Near;
            Region[] cRegions = g.MeasureCharacterRanges(sText, text_Font, rectText, stringFormat);
            float StringWidth = 0;
            for (int Flag = 0; Flag < cRegions.Length; Flag++)
            {
                fCharWidth[Flag] = (cRegions[Flag]).GetBounds(g).Width;
                StringWidth += fCharWidth[Flag] + fIntervalWidth;
            }
            // Removes the interval that the loop added after the last character.
            StringWidth -= fIntervalWidth;

            return StringWidth;
        }
        /// <summary>
        /// Places characters on the circle inscribed in NewRect, advancing by each character's arc.
        /// Here 270 is the top of the circle, 180 the left and 360 the right. Each character's
        /// angle is the middle of its own arc, and the next start adds its width plus charPitch,
        /// converted to degrees.
        /// </summary>
        private void ComputeCharPos(float[] CharWidth, PointF[] recChars,
            double[] CharAngle, double StartAngle)
        {
            double angle;
            // Circumference from the diameter NewRect.Width; a length L along it spans L × 360 /
            // circumference degrees. Example: width 100 gives about 314.16, so a 20-wide character
            // spans about 22.9 degrees and its centre sits 11.5 degrees past the start.
            double tem_len = NewRect.Width * Math.PI;

            for (int nCount = 0; nCount < CharWidth.Length; nCount++)
            {

                angle = CharWidth[nCount] * 360.0 / tem_len;
                CharAngle[nCount] = StartAngle + angle / 2;
                // Below 270 the point lies left of the vertical centre line, and from 270 up it
                // lies right of it. Both branches measure the angle from 270, so the sine gives
                // the sideways distance and the cosine the height above the centre, which is
                // negative below it.
                if (CharAngle[nCount] < 270)
                {
                    recChars[nCount] = new PointF(NewRect.X + NewRect.Width / 2 - (float)((NewRect.Width / 2) * Math.Sin(Math.Abs(CharAngle[nCount] - 270) * Math.PI / 180)), NewRect.Y + NewRect.Width / 2 - (float)((NewRect.Width / 2) * Math.Cos(Math.Abs(CharAngle[nCount] - 270) * Math.PI / 180)));
                }
                else
                {
                    recChars[nCount] = new PointF(NewRect.X + NewRect.Width / 2 + (float)((NewRect.Width / 2) * Math.Sin(Math.Abs(CharAngle[nCount] - 270) * Math.PI / 180)), NewRect.Y + NewRect.Width / 2 - (float)((NewRect.Width / 2) * Math.Cos(Math.Abs(CharAngle[nCount] - 270) * Math.PI / 180)));
                }
                angle = (CharWidth[nCount] + charPitch) * 360.0 / tem_len;
                StartAngle = StartAngle + angle;
            }
        }
        /// <summary>
        /// Builds a path from the text centred on the point, rotates about that point, then strokes
        /// the path with myPen and fills it with the object's colour. It assigns g.Transform
        /// outright, dropping any transform already on g, and leaves the rotation in place
        /// afterwards, so callers must save and restore g themselves.
        /// </summary>
        private void DrawRotatedText(System.Drawing.Graphics g, string _text,
            float _angle, System.Drawing.PointF text_Point, Pen myPen, Font text_Font)
        {
            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Center;
            strFormat.LineAlignment = StringAlignment.Center;

            GraphicsPath myDrawPath = new GraphicsPath(FillMode.Winding);
            int nX = (int)text_Point.X;
            int nY = (int)text_Point.Y;
            myDrawPath.AddString(_text, text_Font.FontFamily, (int)text_Font.Style, text_Font.Size,
                new Point(nX, nY), strFormat);
            Matrix transform = new Matrix();
            transform.RotateAt(_angle, new PointF(nX, nY));
            g.Transform = transform;

            g.DrawPath(myPen, myDrawPath);
            g.FillPath(new SolidBrush(this.Color), myDrawPath);

        }
        /// <summary>
        /// The bounds are swapped about their centre when angle is 90 or 270. The handle is then
        /// taken from the edges and edge centres, and the result is multiplied by Parameter.scale
        /// and rounded. Example of the swap: left 10, top 20, width 80 and height 16 give x 42, y
        /// −12, width 16 and height 80, keeping the centre at (50, 28). A number outside 1–8
        /// returns the top-left corner.
        /// </summary>
        public override Point GetHandle(int handleNumber)
        {
            int x, y, xCenter, yCenter;
            int width, height;
            Rectangle R = new Rectangle(this.left, this.top, this.width, this.height);
            if (angle == 90 || angle == 270)
            {
                x = R.X;
                y = R.Y;
                width = R.Width;
                height = R.Height;
                x = x + (width - height) / 2;
                y = y - (width - height) / 2;
                int temp;
                temp = width;
                width = height;
                height = temp;
                R = new Rectangle(x, y, width, height);
            }
            else
            {
                R = new Rectangle(this.left, this.top, this.width, this.height);
            }
            x = R.X;
            y = R.Y;
            xCenter = R.X + R.Width / 2;
            yCenter = R.Y + R.Height / 2;

            switch (handleNumber)
            {

                case 1:
                    x = R.X;
                    y = R.Y;
                    break;

                case 2:
                    x = xCenter;
                    y = R.Y;
                    break;

                case 3:
                    x = R.Right;
                    y = R.Y;
                    break;

                case 4:
                    x = R.Right;
                    y = yCenter;
                    break;

                case 5:
                    x = R.Right;
                    y = R.Bottom;
                    break;

                case 6:
                    x = xCenter;
                    y = R.Bottom;
                    break;

                case 7:
                    x = R.X;
                    y = R.Bottom;
                    break;

                case 8:
                    x = R.X;
                    y = yCenter;
                    break;
            }

            // Convert.ToInt32 rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
            float tempX = x * Parameter.scale;
            float tempY = y * Parameter.scale;
            x = Convert.ToInt32(tempX);
            y = Convert.ToInt32(tempY);

            return new Point(x, y);
        }
        /// <summary>
        /// Returns the handle number when the object is selected and the point falls in that
        /// handle's rectangle, 0 inside the body and −1 otherwise. Handles are checked first, so a
        /// handle overlapping the body takes precedence.
        /// </summary>
        public override int HitTest(Point point)
        {
            if (this.Selected)
            {
                for (int i = 1; i <= this.HandleCount; i++)
                {
                    if (this.GetHandleRectangle(i).Contains(point))
                        return i;
                }
            }
            if (this.PointInObject(point))
                return 0;
            return -1;
        }
        /// <summary>
        /// Compares the screen point with the bounds scaled by Parameter.scale, using the same swap
        /// about the centre as GetHandle when angle is 90 or 270. In the swapped case the offset is
        /// worked out in model units before scaling, and the scaled height becomes the rectangle's
        /// width and the scaled width its height.
        /// </summary>
        protected override bool PointInObject(Point point)
        {
            Rectangle R = new Rectangle(this.left, this.top, this.width, this.height);
            int x0;
            int y0;
            int width;
            int height;
            Rectangle R0;
            if ((angle == 90) | (angle == 270))
            {
                x0 = R.X;
                y0 = R.Y;
                width = R.Width;
                height = R.Height;
                x0 = Convert.ToInt32((x0 + (width - height) / 2) * Parameter.scale);
                y0 = Convert.ToInt32((y0 - (width - height) / 2) * Parameter.scale);
                width = Convert.ToInt32(R.Width * Parameter.scale);
                height = Convert.ToInt32(R.Height * Parameter.scale);
                R0 = new Rectangle(x0, y0, height, width);
                return R0.Contains(point);
            }
            else
            {
                int x1 = R.X;
                int y1 = R.Y;
                x1 = Convert.ToInt32(x1 * Parameter.scale);
                y1 = Convert.ToInt32(y1 * Parameter.scale);
                int width1 = Convert.ToInt32(R.Width * Parameter.scale);
                int height1 = Convert.ToInt32(R.Height * Parameter.scale);
                Rectangle R1 = new Rectangle(x1, y1, width1, height1);
                return R1.Contains(point);
            }
        }
        /// <summary>
        /// Opposite handles share a cursor: corners 1 and 5 use the NW–SE arrow, 3 and 7 the NE–SW
        /// arrow, 2 and 6 the vertical arrow and 4 and 8 the horizontal one. Any other number gets
        /// the default cursor.
        /// </summary>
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
        /// <summary>
        /// Moves the edges tied to the handle to the screen point divided by Parameter.scale, then
        /// writes back left, top, width and height. With angle 90 or 270 the edit is made on the
        /// swapped rectangle GetHandle shows and then swapped back about its centre, so the handles
        /// stay under the mouse.
        /// </summary>
        public override void MoveHandleTo(Point point, int handleNumber)
        {
            int x0, y0;
            x0 = 0;
            y0 = 0;
            int width0, height0;
            width0 = 0;
            height0 = 0;
            Rectangle r = new Rectangle(this.left, this.top, this.width, this.height);
            if (angle == 90 || angle == 270)
            {
                x0 = r.Left;
                y0 = r.Top;
                width0 = r.Width;
                height0 = r.Height;
                int new_x0 = x0 + (width0 - height0) / 2;
                int new_y0 = y0 - (width0 - height0) / 2;
                r = new Rectangle(new_x0, new_y0, height0, width0);
            }
            int left = r.Left;
            int top = r.Top;
            int right = r.Right;
            int bottom = r.Bottom;
            width0 = right - left;
            height0 = bottom - top;
            float forCase;
            // Each case moves only its handle's edges and recomputes width or height from the
            // fixed opposite edge. Any other handle number leaves the rectangle as it was.
            switch (handleNumber)
            {

                case 1:
                    forCase = point.Y / Parameter.scale;
                    top = Convert.ToInt32(forCase);
                    height0 = bottom - top;
                    left = Convert.ToInt32(point.X / Parameter.scale);
                    width0 = right - left;
                    break;

                case 2:
                    forCase = point.Y / Parameter.scale;
                    top = Convert.ToInt32(forCase);
                    height0 = bottom - top; //注意top的变化
                    break;

                case 3:
                    forCase = point.Y / Parameter.scale;
                    top = Convert.ToInt32(forCase);
                    height0 = bottom - top;
                    right = Convert.ToInt32(point.X / Parameter.scale);
                    width0 = right - left;
                    break;

                case 4:
                    right = Convert.ToInt32(point.X / Parameter.scale);
                    width0 = right - left;
                    break;

                case 5:
                    right = Convert.ToInt32(point.X / Parameter.scale);
                    width0 = right - left;
                    bottom = Convert.ToInt32(point.Y / Parameter.scale);
                    height0 = bottom - top;
                    break;

                case 6:
                    bottom = Convert.ToInt32(point.Y / Parameter.scale);
                    height0 = bottom - top;
                    break;

                case 7:
                    bottom = Convert.ToInt32(point.Y / Parameter.scale);
                    height0 = bottom - top;
                    left = Convert.ToInt32(point.X / Parameter.scale);
                    width0 = right - left;
                    break;

                case 8:
                    left = Convert.ToInt32(point.X / Parameter.scale);
                    width0 = right - left;
                    break;
            }

            if (angle == 90 || angle == 270)
            {
                int tempx = left;
                int tempy = top;
                int tempWidth = width0;
                int tempHeight = height0;
                // Reverses the swap: a swapped box at x 42, y −12, width 16 and height 80 gives
                // back left 10, top 20, width 80 and height 16.
                x0 = tempx - (tempHeight - tempWidth) / 2;
                y0 = tempy + (tempHeight - tempWidth) / 2;
                width0 = tempHeight;
                height0 = tempWidth;
                this.left = x0;
                this.top = y0;
                this.width = width0;
                this.height = height0;
                return;
            }
            this.left = left;
            this.top = top;
            this.width = width0;
            this.height = height0;
        }
        /// <summary>
        /// The deltas are added as given, with no conversion by Parameter.scale.
        /// </summary>
        public override void Move(int deltaX, int deltaY)
        {
            this.left = this.left + deltaX;
            this.top = this.top + deltaY;
        }
        /// <summary>
        /// Tests against the bounds scaled by Parameter.scale, without the 90 or 270 swap the other
        /// methods use. A rectangle with zero width or height never counts as intersecting.
        /// </summary>
        public override bool IntersectsWith(Rectangle rectangle)
        {
            if (rectangle.Width == 0 || rectangle.Height == 0)
            {
                return false;
            }

            int x0 = Convert.ToInt32(this.left * Parameter.scale);
            int y0 = Convert.ToInt32(this.top * Parameter.scale);
            int width0 = Convert.ToInt32(this.width * Parameter.scale);
            int height0 = Convert.ToInt32(this.height * Parameter.scale);
            Rectangle r = new Rectangle(x0, y0, width0, height0);
            return r.IntersectsWith(rectangle);
        }
        /// <summary>
        /// Writes each field under its entry stem followed by the order number, formatted with the
        /// invariant culture, so for order 3 the left edge goes under "Left3". Enum fields are
        /// stored as int, and the base version is called last.
        /// </summary>
        public override void SaveToStream(SerializationInfo info, int orderNumber)
        {
            info.AddValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryLeft, orderNumber), this.left);
            info.AddValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryTop, orderNumber), this.top);
            info.AddValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryWidth, orderNumber), this.width);
            info.AddValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryHeight, orderNumber), this.height);
            info.AddValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryFont, orderNumber), this.font);
            info.AddValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryCounter, orderNumber), this.counter);
            info.AddValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entrySubstr, orderNumber), this.substr);
            info.AddValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryAngle, orderNumber), this.angle);
            
            info.AddValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryFormat, orderNumber), (int)this.format);
            info.AddValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryAlignment, orderNumber), (int)this.alignment);
            info.AddValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryPrefix, orderNumber), this.prefix);
            info.AddValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entrySuffix, orderNumber), this.suffix);
            info.AddValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryMaxlength, orderNumber), this.maxlength);
            info.AddValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryMultiline, orderNumber), this.multiline);
            info.AddValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryCharPitch, orderNumber), this.charPitch);
            info.AddValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryFormatLength, orderNumber), this.formatlength);
            info.AddValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryDelimiter, orderNumber), this.delimiter);
            
            base.SaveToStream(info, orderNumber);
        }
        /// <summary>
        /// Left, top, width and font are read first, outside any guard, so a missing one throws to
        /// the caller. The other entries sit in a try block whose exceptions are discarded. Reading
        /// stops at the first entry that cannot be read, and every field after it, height included,
        /// keeps its current value. The base version is then called in either case.
        /// </summary>
        public override void LoadFromStream(SerializationInfo info, int orderNumber)
        {
            this.left = info.GetInt32(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryLeft, orderNumber));
            this.top = info.GetInt32(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryTop, orderNumber));
            this.width = info.GetInt32(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryWidth, orderNumber));
            this.font = (Font)info.GetValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryFont, orderNumber), typeof(Font));
            // Left, top and width are converted here, height where it is read.
            if (Parameter.requireChange)
            {
                this.left = Parameter.changePixelX(this.left);
                this.top = Parameter.changePixelY(this.top);
                this.width = Parameter.changePixelX(this.width);
            }
            try
            {

                // Read back through GetDouble, which converts whatever numeric type angle was
                // saved as, then narrowed to float.
                this.angle = (float)info.GetDouble(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryAngle, orderNumber));
                this.counter = (Counter)info.GetValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryCounter, orderNumber), typeof(Counter));
                this.format = (Format)info.GetInt32(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryFormat, orderNumber));
                this.prefix = info.GetString(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryPrefix, orderNumber));
                this.suffix = info.GetString(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entrySuffix, orderNumber));
                this.maxlength = info.GetInt32(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryMaxlength, orderNumber));
                this.alignment = (Alignment)info.GetInt32(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryAlignment, orderNumber));
                this.multiline = info.GetBoolean(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryMultiline, orderNumber));
                this.charPitch = info.GetInt32(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryCharPitch, orderNumber));
                this.substr = (Substr)info.GetValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entrySubstr, orderNumber), typeof(Substr));
                this.formatlength = info.GetInt32(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryFormatLength, orderNumber));
                this.delimiter = info.GetString(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryDelimiter, orderNumber));
                this.height = info.GetInt32(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryHeight, orderNumber));
                if (Parameter.requireChange)
                    this.height = Parameter.changePixelY(this.height);

            }
            catch (Exception)
            {
            }
            
            base.LoadFromStream(info, orderNumber);
        }
    }
}
