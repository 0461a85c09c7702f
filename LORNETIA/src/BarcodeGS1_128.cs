/*
 * Draws a GS1-128 barcode on a Graphics surface and saves and loads its settings. Draw merges the
 * counter value into the text and wraps it in the prefix and suffix. getdatatext then splits the
 * result into application identifier fields, checks their lengths against the GS1_AI tables and
 * recomputes required check digits, which yields a readable form and an encoded form.
 * get128AutoEncode_GS1 turns the encoded form into a string of bar and space widths taken from
 * code128tab, switching between a character set and a digit-pair set. Draw paints that string in
 * millimetres, scaled, optionally rotated, with the readable text beneath it.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LORNETIA
{
    /// <summary>
    /// A drawing object whose rectangle sets where the bars go and how wide they are; in design
    /// mode, Draw also writes the width back after it snaps the module width.
    /// </summary>
    public class BarcodeGS1_128 : DrawRectangle
    {
        /// <summary>
        /// Parameterless constructor used by CopySelf; it gives the counter, strings and table
        /// their defaults, so a copy's nested counter initializer has an instance to fill.
        /// </summary>
        public BarcodeGS1_128()
        {
            textvoffset = 0.8f;
            counter = new Counter();
            aidata = "";
            flineWidth = 1.0f;
            prefix = "";
            suffix = "";
            // delimitchar is kept as the highest character code checktext accepts, so the
            // delimiter can pass through validation while every higher code is rejected.
            delimitchar = (char)134;
            // Each entry lists the module widths of one symbol, bar first and alternating with
            // spaces, and the index is the symbol value used by the encoders and checksums;
            // indices run from 0 to 106.
            code128tab = new string[107] {
              "212222",
              "222122","222221","121223","121322","131222","122213","122312","132212","221213",
              "221312","231212","112232","122132","122231","113222","123122","123221","223211",
              "221132","221231","213212","223112","312131","311222","321122","321221","312212",
              "322112","322211","212123","212321","232121","111323","131123","131321","112313",
              "132113","132311","211313","231113","231311","112133","112331","132131","113123",
              "113321","133121","313121","211331","231131","213113","213311","213131","311123",
              "311321","331121","312113","312311","332111","314111","221411","431111","111224",
              "111422","121124","121421","141122","141221","112214","112412","122114","122411",
              "142112","142211","241211","221114","413111","241112","134111","111242","121142",
              "121241","114212","124112","124211","411212","421112","421211","212141","214121",
              "412121","111143","111341","131141","114113","114311","411113","411311","113141",
              "114131","311141","411131","211412","211214","211232","2331112"};

            SetRectangle(0, 0, 1, 1);
            // Initialize runs before font and delimiter are set, so nothing it does can rely on
            // those two.
            this.Initialize();
            font = new System.Drawing.Font("宋体", 11);
            // delimiter is built from delimitchar last; getdatatext, doOneAi and Draw all read it,
            // and delimiter[0] is used for IndexOf and Split.
            delimiter = delimitchar.ToString();
        }
        /// <summary>
        /// Places the barcode at the given rectangle with a sample two-field value and readable
        /// text turned on.
        /// </summary>
        public BarcodeGS1_128(int x, int y, int width, int height)
        {
            textvoffset = 0.8f;
            counter = new Counter();
            aidata = "";
            flineWidth = 1.0f;
            prefix = "";
            suffix = "";
            delimitchar = (char)134;


            code128tab = new string[107] {
              "212222",
              "222122","222221","121223","121322","131222","122213","122312","132212","221213",
              "221312","231212","112232","122132","122231","113222","123122","123221","223211",
              "221132","221231","213212","223112","312131","311222","321122","321221","312212",
              "322112","322211","212123","212321","232121","111323","131123","131321","112313",
              "132113","132311","211313","231113","231311","112133","112331","132131","113123",
              "113321","133121","313121","211331","231131","213113","213311","213131","311123",
              "311321","331121","312113","312311","332111","314111","221411","431111","111224",
              "111422","121124","121421","141122","141221","112214","112412","122114","122411",
              "142112","142211","241211","221114","413111","241112","134111","111242","121142",
              "121241","114212","124112","124211","411212","421112","421211","212141","214121",
              "412121","111143","111341","131141","114113","114311","411113","411311","113141",
              "114131","311141","411131","211412","211214","211232","2331112"};

            // Rectangle values are in layout units that Draw multiplies by Parameter.ratex and
            // Parameter.ratey to get millimetres.
            this.Rectangle = new System.Drawing.Rectangle(x, y, width, height);
            this.text = "(02)0123456789012";
            this.font = new System.Drawing.Font("宋体", 11);
            this.PenWidth = 1;
            this.descrip = "UPC/EAN 128";
            this.printreadable = true;

            delimiter = delimitchar.ToString();
        }

        /// <summary>
        /// Fixes the base names of the serialization keys; SaveToStream and LoadFromStream append
        /// "_" and the order number, so one SerializationInfo can hold many shapes.
        /// </summary>
        static BarcodeGS1_128()
        {
            entryCode128Set = "Code128Set";
            entryPrefix = "Prefix";
            entrySuffix = "Suffix";
            entryCounter = "Counter";
            entryAidata = "Aidata";
            entryFont = "Font";
            entryFlineWidth = "FlineWidth";
            entryTextvoffset = "Textvoffset";
        }



        public override int PenWidth
        {
            get
            {
                return this.penWidth;
            }
            set
            {
                this.penWidth = value;
            }
        }

        /// <summary>
        /// Alias of Text, so the same string is edited under either name.
        /// </summary>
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

        /// <summary>
        /// Read-only width in unscaled rectangle units; in design mode Draw may change it when it
        /// snaps the module width.
        /// </summary>
        public override int 宽度
        {
            get
            {
                return this.rectangle.Width;
            }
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

        public string 标识符定义
        {
            get
            {
                return this.aidata;
            }
            set
            {
                this.aidata = value;
            }
        }

        public override int 左边距
        {
            get
            {
                return this.rectangle.X;
            }
            set
            {
                this.rectangle.X = value;
            }
        }

        public override int 上边距
        {
            get
            {
                return this.rectangle.Y;
            }
            set
            {
                this.rectangle.Y = value;
            }
        }

        /// <summary>
        /// The angle is held as a float, so the double set here loses precision; Draw rotates about
        /// the rectangle centre only when it is non-zero.
        /// </summary>
        [TypeConverter(typeof(AngleItem)), Description("rotate angle")]
        public double 旋转角度
        {
            get
            {
                return this.angle;
            }
            set
            {
                this.angle = (float)value;
            }
        }

        [Description("指定是否打印可读字符")]
        public bool 打印字符
        {
            get
            {
                return this.printreadable;
            }
            set
            {
                this.printreadable = value;
            }
        }

        /// <summary>
        /// Setting a column also overwrites text with that column's letter name, and choosing 无
        /// leaves text as it was.
        /// </summary>
        [Description("指定栏号在打印时将用表格中相应栏数据代替,无则不替换")]
        public DrawObject.Fields 栏号
        {
            get
            {
                return this.field;
            }
            set
            {
                this.field = value;
                if (this.field != DrawObject.Fields.无)
                {
                    // The enum's numeric value gives the column, for example 3 becomes "C".
                    int num = Convert.ToInt32(this.field);
                    char c;
                    if (num <= 26)
                    {
                        c = Convert.ToChar(num + 64);
                        this.text = Convert.ToString(c);
                        return;
                    }
                    // Values above 26 get a two-letter name: 28 becomes 2 here and then "AB".
                    num -= 26;
                    char c2 = Convert.ToChar(num + 64);
                    this.text = "A" + Convert.ToString(c2);
                }
            }
        }

        public override string 类别
        {
            get
            {
                return "BarcodeGS1_128";
            }
        }
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        public Counter 计数器
        {
            get
            {
                return this.counter;
            }
            set
            {
                this.counter = value;
            }
        }

        public string 前缀
        {
            get
            {
                return this.prefix;
            }
            set
            {
                this.prefix = value;
            }
        }
        public string 后缀
        {
            get
            {
                return this.suffix;
            }
            set
            {
                this.suffix = value;
            }
        }
        public System.Drawing.Font 字体
        {
            get
            {
                return this.font;
            }
            set
            {
                this.font = value;
            }
        }

        [Description("指定可读字符纵向偏移高度 mm")]
        public float 文字垂直偏移
        {
            get
            {
                return this.textvoffset;
            }
            set
            {
                this.textvoffset = value;
            }
        }


        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public float 线宽
        {
            get
            {
                return this.linewidth;
            }
            set
            {
                if (value > 0f)
                {
                    this.linewidth = value;
                }
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public DashStyle 虚线样式
        {
            get
            {
                return this.dashStyle;
            }
            set
            {
                this.dashStyle = value;
            }
        }


        /// <summary>
        /// Values are stored upper-cased and must be comma-separated column names of one letter, or
        /// of two letters starting with A.
        /// </summary>
        [Description("指条码内容还包含其他字段的内容，多个字段用逗号隔开")]
        public string 包含字段
        {
            get
            {
                return this.addField;
            }
            set
            {
                // A null value throws here, because ToUpper is called before any check.
                string text = value.ToUpper();
                // A non-empty value is refused while no column is set, and addField then keeps its
                // old value.
                if (text != "" && this.field == DrawObject.Fields.无)
                {
                    MessageBox.Show("指定属性【栏号】后才能使用本项");
                    return;
                }
                string[] array = text.Split(new char[]
				{
					','
				});
                bool flag = true;
                for (int i = 0; i < array.Length; i++)
                {
                    string text2 = array[i];
                    if (text2.Length == 1)
                    {
                        char c = text2[0];
                        if (c < 'A' || c > '[')
                        {
                            MessageBox.Show("第一位需为A，第二位可为A~Z，使用逗号隔开多个字段");
                            flag = false;
                            break;
                        }
                    }
                    else if (text2.Length == 2)
                    {
                        char c2 = text2[0];
                        char c3 = text2[1];
                        if (c2 != 'A' || c3 < 'A' || c3 >= '[')
                        {
                            MessageBox.Show("第一位需为A，第二位可为A~Z，使用逗号隔开多个字段");
                            flag = false;
                            break;
                        }
                    }
                    else
                    {
                        // A part of zero length or longer than two characters fails without a
                        // message; for example "AB," has an empty last part, so the whole value is
                        // dropped.
                        flag = false;
                        break;
                    }
                }
                if (flag)
                {
                    this.addField = text;
                    return;
                }
                // Any failed part clears addField completely; an empty value reaches this line
                // too, because splitting "" gives one empty part.
                this.addField = "";

            }
        }

        /// <summary>
        /// Only works when Copyed is set and returns null otherwise, so callers must check the
        /// result.
        /// </summary>
        public override DrawObject CopySelf()
        {
            if (this.Copyed)
            {
                // The copy is shifted 150 units to the right. The nested counter initializer fills
                // the new object's own Counter, so copies do not share counter state, but they do
                // share the same Font instance.
                return new BarcodeGS1_128
                {
                    rectangle = new System.Drawing.Rectangle(this.rectangle.X + 150, this.rectangle.Y, this.rectangle.Width, this.rectangle.Height),
                    PenWidth = this.PenWidth,
                    Color = this.Color,
                    text = this.text,
                    field = this.field,
                    printreadable = this.printreadable,
                    pageScale = this.pageScale,
                    angle = this.angle,
                    addField = this.addField,
                    prefix = this.prefix,
                    suffix = this.suffix,
                    counter =
                    {
                        initialvalue = this.counter.initialvalue,
                        increment = this.counter.increment,
                        everypage = this.counter.everypage,
                        curpage = this.counter.curpage,
                        iscounter = this.counter.iscounter,
                        prefix = this.counter.prefix,
                        curvalue = this.counter.curvalue,
                        curvaluestr = this.counter.curvaluestr,
                        independent = this.counter.independent,
                        pos = this.counter.pos,
                        formatlen = this.counter.formatlen,
                        initialvalueField = this.counter.initialvalueField,
                        incrementField = this.counter.incrementField,
                        carrybit = this.counter.carrybit
                    },
                    aidata = this.aidata,
                    delimiter = this.delimiter,
                    font = this.font,
                    flineWidth = this.flineWidth,
                    isdetail = this.isdetail,
                    textvoffset = this.textvoffset
                };
            }
            return null;
        }

        /// <summary>
        /// Turns right and bottom edges into width and height, so a right edge left of x gives a
        /// negative width.
        /// </summary>
        protected void SetRectangle_p(int x, int y, int right, int bottom)
        {
            this.rectangle.X = x;
            this.rectangle.Y = y;
            this.rectangle.Width = right - x;
            this.rectangle.Height = bottom - y;
        }

        /// <summary>
        /// Returns false as soon as any character code exceeds 134 and true for an empty string;
        /// the delimiter itself is allowed.
        /// </summary>
        public bool checktext(string s)
        {
            bool result = true;
            for (int i = 0; i < s.Length; i++)
            {

                if (s[i] > 134)
                {
                    result = false;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// Returns a pair: index 0 is the readable text with parentheses around each identifier,
        /// and index 1 is the data to encode. It returns null when the text is empty or fails
        /// checktext.
        /// </summary>
        public string[] getdatatext(string stext)
        {
            string[] result = new string[2];
            result[0] = "";
            result[1] = "";
            // Empty input returns null whether or not aidata is set, so Draw prints nothing.
            if (stext == "" && aidata == "")
            {
                return null;
            }
            else if (stext == "" && aidata != "")
            {
                return null;
            }
            else if (stext != "" && aidata == "")
            {
                if (!checktext(stext))
                {
                    return null;
                }
                string ts="";
                // Without a delimiter present, one is inserted before every "(" after the first
                // character, so "(01)X(10)Y" becomes "(01)X", delimiter, "(10)Y". Text that
                // already holds a delimiter is split only where the delimiter stands.
                if (stext.IndexOf(delimiter[0]) < 0)
                {
                    ts = stext[0].ToString();
                    for (int j = 1; j < stext.Length; j++)
                    {
                        if (stext[j] == '(')
                        {
                            ts += delimiter + stext[j].ToString();
                        }
                        else
                            ts += stext[j].ToString();
                    }
                }
                else
                    ts = stext;
                string[] tss = ts.Split(delimiter[0]);
                for (int i = 0; i < tss.Length; i++)
                {
                    string ts2 = tss[i];
                    bool between = true;
                    // Only the last field is marked as not between, so it never gets a trailing
                    // delimiter.
                    if (i == (tss.Length - 1))
                    {
                        between = false;
                    }
                    // A field that doOneAi rejects is skipped without notice, and the remaining
                    // fields still go into the result.
                    string[] tssone = doOneAi(ts2, between);
                    if (tssone != null)
                    {
                        result[0] += tssone[0];
                        result[1] += tssone[1];
                    }
                }

            }
            

            // When aidata is non-empty and stext is not, no branch fills the result, so both
            // strings stay empty and Draw stops at its check of ttt[1].
            return result;
        }

        /// <summary>
        /// Checks one "(ai)data" field against the GS1_AI tables by the identifier's index and
        /// returns its readable and encoded forms, or null when the field has no ")" or the
        /// identifier is unknown.
        /// </summary>
        private string[] doOneAi(string stext, bool between)
        {
            string[] result = new string[2];
            int index = stext.IndexOf(')');
            if (index < 0)
            {
                return null;
            }
            // The identifier is read from index 1 up to ")", so the field is expected to start
            // with "(".
            string ai = stext.Substring(1, index - 1);
            string data = stext.Substring(index + 1);
            int n = GS1_AI.queryAiID(ai);
            if (n == -1)
            {
                return null;
            }
            int len = GS1_AI.datalength[n];
            bool vlen = GS1_AI.variableLength[n];
            if (!vlen)
            {
                // A fixed-length field may be one character short, which lets the check digit be
                // left off; for example, with a length of 14, 13 characters are accepted.
                if (data.Length < len - 1)
                {
                    return null;
                }
            }
            // Data longer than the table length is cut to that length.
            if (data.Length > len)
            {
                data = data.Substring(0, len);
            }
            if (GS1_AI.checkcodeRequired[n])//if check code required
            {
                // Any supplied check digit is replaced: the first len-1 characters are kept and
                // calCheckCode appends a new digit.
                string tsd = data.Substring(0, len-1);
                string sc = calCheckCode(tsd);
                data = tsd + sc;
            }
            string printtext="("+ai+")"+data;
            // Only a variable-length field followed by another field gets the delimiter, and it
            // goes into the encoded form alone, never into the printed text.
            if ((between) && vlen)
            {
                data += delimiter;
            }
            // The encoded form drops the parentheses, so "(10)AB" becomes "10AB".
            string realtext = ai + data;
            result[0] = printtext;
            result[1] = realtext;

            return result;
        }

        /// <summary>
        /// Mod-10 check digit: weight 3 on the last digit and every second one before it. Example
        /// for "123": 3*(1+3)+2 = 14, and 10-4 gives 6.
        /// </summary>
        private string calCheckCode(string s)
        {
            int count, total, count1, ch;
            int n = s.Length;
            total = 0;
            for (count = n - 1; count >= 0; count = count - 2)
            {
                // Subtracting 48 turns '0' through '9' into 0 through 9, so the input is expected
                // to be digits only.
                total = total + (s[count] - 48);
            }
            count1 = 0;
            for (count = n - 2; count >= 0; count = count - 2)
            {
                count1 = count1 + (s[count] - 48);
            }
            ch = total * 3 + count1;
            ch = ch % 10;
            ch = 10 - ch;
            // A sum that is a multiple of 10 gives 10 here, which becomes 0; for "55", 3*5+5=20
            // and 20%10=0, so the check digit is 0.
            if (ch == 10) ch = 0;
            return ch.ToString();
        }
        /// <summary>
        /// Linear search of GS1_AI.ai that returns the first matching index or -1; doOneAi calls
        /// GS1_AI.queryAiID instead.
        /// </summary>
        private int queryAiID(string ai)
        {
            int index = -1;
            for (int i = 0; i < GS1_AI.ai.Length; i++)
            {
                if (GS1_AI.ai[i] == ai)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// The order is merge counter, add prefix and suffix, split into fields, encode, size and
        /// paint; an empty result at any step returns before the Graphics state is touched.
        /// </summary>
        public override void Draw(Graphics g)
        {
            int x1, x2, y1, y2;
            bool changed = false;
            string printtext = this.text;

            // The counter value is merged only while 是否计数器 is set, and counter.pos selects the
            // spot: 0 appends, -1 prepends, and a positive value inserts.
            if (counter.是否计数器)
            {
                try
                {
                    if (counter.pos == 0)
                    {
                        // When 独立标识符数据 is set, the counter value is kept apart from existing text
                        // by the delimiter, so getdatatext treats it as a separate field.
                        if (printtext != "" && counter.独立标识符数据)
                        {
                            printtext += delimiter;
                        }
                        printtext += counter.curvaluestr;
                    }
                    else if (counter.pos == -1)
                    {
                        string cur = counter.curvaluestr;
                        if (printtext != "" && counter.独立标识符数据)
                        {
                            printtext = cur + delimiter + printtext;
                        }
                        else
                        {
                            printtext = cur + printtext;
                        }
                    }
                    else if (counter.pos > 0)
                    {
                        string tp = counter.curvaluestr;
                        if (counter.独立标识符数据)
                        {
                            tp = delimiter + tp + delimiter;
                        }
                        // Inside the text, the raw counter value is inserted at pos; for example,
                        // "(10)ABCD" with pos 4 and value "77" gives "(10)77ABCD". When pos is at
                        // or past the end, tp, which may be wrapped in delimiters, is appended.
                        if(counter.pos<printtext.Length)
                            printtext = printtext.Insert(counter.pos, counter.curvaluestr);
                        else{
                            printtext+=tp;
                        }
                    }


                }
                catch
                {
                }
            }

            // Drawing nothing for empty text avoids encoding a symbol that holds only start and
            // stop codes.
            if (printtext == "")
            {
                return;
            }

            // The prefix and suffix join the text before it is split into fields, so a prefix such
            // as "(01)" becomes the start of the first field.
            printtext = prefix + printtext + suffix;
            string[] ttt = getdatatext(printtext);
            if (ttt == null || ttt[1] == "")
                return;
            printtext = ttt[1];
            string readtext = ttt[0];

            // The saved state is restored at the end, which undoes the unit, scale and rotation
            // changes made below.
            System.Drawing.Drawing2D.GraphicsState gs = g.Save();//save the graphics state before any transformations
            // With millimetre page units, realx1, flineWidth and textvoffset below are all in
            // millimetres.
            g.PageUnit = System.Drawing.GraphicsUnit.Millimeter;
            Matrix orgT = g.Transform;


            fullprintcode = get128AutoEncode_GS1(printtext);
            // fullprintcode 为条空宽度串, 求模块总数
            int modules = 0;
            // Summing the digits gives the width in modules; the stop pattern "2331112" alone adds
            // 13.
            foreach (char c in fullprintcode) modules += c - '0';
            int x = this.rectangle.X;
            int y = this.rectangle.Y;
            int width = this.rectangle.Width;
            int height = this.rectangle.Height;

            x1 = x;
            y1 = y;




            if (Parameter.scale != 1f) //scale
            {
                g.ScaleTransform(Parameter.scale, Parameter.scale);
                changed = true;
            }
            // Parameter.ratex and Parameter.ratey convert rectangle units to millimetres.
            float realx1 = x1 * Parameter.ratex;
            float realy1 = y1 * Parameter.ratey;
            float realwidth = this.Rectangle.Width * Parameter.ratex;
            float realheight = this.Rectangle.Height * Parameter.ratey;

            // In design mode the module width is snapped to whole printer dots. f is the size of
            // one dot in millimetres, for example 0.0847 at 300 dpi. A width of 40 mm over 200
            // modules gives 0.2 mm, which rounds to 2 dots, or 0.1693 mm.
            if (Parameter.printmode == Printmode.design)
            {
                float f = 25.4f / Parameter.printResolutionX;
                flineWidth = this.Rectangle.Width * Parameter.ratex / modules;//单个矩形的宽度 mm
                // A module narrower than one dot is raised to one dot, so the barcode grows wider
                // than the rectangle.
                if (flineWidth <= f)
                {
                    flineWidth = f;
                    // The rectangle width is rewritten to match the snapped module width, so the
                    // shape in the layout shows the real printed width.
                    rectangle.Width = Convert.ToInt32(flineWidth * modules / Parameter.ratex);

                }
                else
                {
                    flineWidth = ((float)(Math.Round((double)(flineWidth / f))) * f);//调整条码每个黑条宽度到设定打印分辨率的整数倍
                    rectangle.Width = Convert.ToInt32(flineWidth * modules / Parameter.ratex);

                }
            }
            SolidBrush sb = new SolidBrush(this.Color);
            // Outside design mode flineWidth keeps its last value, whether from an earlier
            // design-mode Draw or from LoadFromStream.
            if (angle != 0)
            {
                changed = true;
                Matrix currentT = g.Transform;
                // The rotation centre uses realwidth from before any snapping, and it is applied
                // on top of the scale transform.
                currentT.RotateAt(angle, new PointF(realx1 + realwidth / 2, realy1 + realheight / 2));
                g.Transform = currentT;

            }
            for (int i = 0; i < fullprintcode.Length; i++)
            {
                // Each digit is the width in modules of a bar (even index) or a space (odd index).
                float ew = (fullprintcode[i] - '0') * flineWidth;
                if (i % 2 == 0)
                {
                    g.FillRectangle(sb, realx1, realy1, ew, realheight);
                }
                // The x position advances for spaces too, so gaps come from skipping the odd
                // entries.
                realx1 += ew;
            }

            if (printreadable)
            {
                // One line's height is measured with "3", and the text box is exactly as wide as
                // the measured text.
                float h = g.MeasureString("3", font).Height;
                float w = g.MeasureString(readtext, font).Width;
                float fw = Rectangle.Width * Parameter.ratex;
                StringFormat drawFormat = new StringFormat();
                drawFormat.Alignment = StringAlignment.Center;



                // The text box is centred under the rectangle's current, possibly snapped, width
                // and sits textvoffset millimetres below the bottom edge.
                RectangleF ff = new RectangleF(Rectangle.X * Parameter.ratex + (fw - w) / 2, Rectangle.Y * Parameter.ratey + Rectangle.Height * Parameter.ratey + textvoffset, w, h);
                g.DrawString(readtext, font, new SolidBrush(Color), ff, drawFormat);
            }

            sb.Dispose();

            // The transform is reset only when scale or rotation changed it; g.Restore then brings
            // back the rest of the saved state.
            if (changed)
            {
                g.Transform = orgT;
            }
            g.Restore(gs);





        }








        /// <summary>
        /// Maps a character to the pattern of its Set B value, which is its code minus 32, so 'A'
        /// (65) gives entry 33; out-of-range characters give an empty pattern.
        /// </summary>
        private string returncodeUPClogic(char c)
        {
            int index = c;
            index -= 32;
            if (index >= 0 && index <= 106)
            {
                return code128tab[index];
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Returns true for an empty string; Char.IsDigit also accepts non-ASCII decimal digits.
        /// </summary>
        private bool isAllNumber(string s)
        {
            bool yes = true;
            for (int i = 0; i < s.Length; i++)
            {
                if (!System.Char.IsDigit(s[i]))
                {
                    yes = false;
                    break;
                }
            }
            return yes;
        }
        /// <summary>
        /// Chooses an encoder from code128Set: Auto splits the input into runs, Sets A and B share
        /// the returncodeUPC_CodeB encoder, and C uses the digit-pair encoder; an enum value
        /// without a case returns "".
        /// </summary>
        private string Encode128(string s)
        {
            switch (code128Set)
            {
                case Code128Set.Auto:
                    {
                        return get128AutoEncode(s);

                    }
                case Code128Set.A:
                    {
                        return returncodeUPC_CodeB(s);

                    }
                case Code128Set.B:
                    {
                        return returncodeUPC_CodeB(s);

                    }
                case Code128Set.C:
                    {
                        return returncodeUPC_CodeC(s);

                    }
            }
            return "";
        }
        /// <summary>
        /// Splits s into digit runs of at least four digits, kept at an even length and encoded as
        /// pairs, and other characters. For example, "AB12345C" becomes "AB", "1234", "5C", encoded
        /// as Start B, A, B, switch to C, 12, 34, switch to B, 5, C. Input with no such run goes
        /// straight to the plain Set B encoder.
        /// </summary>
        private string get128AutoEncode(string s)
        {
            ArrayList al = new ArrayList();
            int count = 0;
            bool digit = false;

            //分析字符

            string d = "";
            while (count < s.Length)
            {
                string content = getContinueDigit(s, count);
                if (content != "")
                {
                    count += content.Length;
                    if (d != "")
                    {
                        Barcodestr bb = new Barcodestr();
                        bb.type = 0;
                        bb.str = d;
                        al.Add(bb);
                        d = "";
                    }
                    Barcodestr b = new Barcodestr();
                    b.type = 1;
                    b.str = content;
                    al.Add(b);
                    digit = true;
                }
                else
                {
                    d += s[count];
                    count++;
                }
            }
            if (d != "")
            {
                Barcodestr b = new Barcodestr();
                b.type = 0;
                b.str = d;
                al.Add(b);
            }

            if (!digit)
            {
                return returncodeUPC_CodeB(s);
                
            }

            // mode is the position weight for the checksum: the start symbol counts with weight 1,
            // and each later symbol, switches included, adds its value times its position.
            int i, value, checksum;
            int mode = 0;
            int total = 0;
            string result = "";
            for (int ii = 0; ii < al.Count; ii++)
            {
               
                Barcodestr bb = (Barcodestr)(al[ii]);
                d = bb.str;
                if (ii == 0)
                {
                    if (bb.type == 0)
                    {
                        // The first segment picks the start symbol, index 104 for characters or
                        // 105 for digits, and no switch symbol is emitted for it.
                        result = code128tab[104];
                        total = 104;
                    }
                    else
                    {
                        result = code128tab[105];
                        total = 105;
                    }
                }
                else
                {
                    if (bb.type == 0)
                    {
                        // Each later segment begins with a switch symbol, index 100 before
                        // characters or 99 before digits, and the switch is weighted like any data
                        // symbol.
                        result += code128tab[100];
                        mode++;
                        total += mode * 100;
                    }
                    else
                    {
                        result += code128tab[99];
                        mode++;
                        total += mode * 99;
                    }
                }
                if (bb.type == 0)
                {
                    i = 0;
                    for (; i < d.Length; i++)
                    {
                        value = d[i] - 32;
                        mode++;
                        total += value * mode;
                        if (value >= 0 && value <= 106)
                        {
                            result += code128tab[value];
                        }
                    }
                }
                else
                {
                    i = 0;
                    for (; i < d.Length - 1; i = i + 2)
                    {
                        // Each pair of digits is one symbol whose value is the two-digit number,
                        // for example "34" becomes entry 34.
                        int v = System.Convert.ToInt32(d.Substring(i, 2));
                        result += code128tab[v];
                        mode++;
                        total += mode * v;
                    }
                }
            }
            
            // The check symbol is the weighted total modulo 103, followed by the stop pattern.
            checksum = total % 103;

            result += code128tab[checksum];
            result += "2331112";//结束符STOP
            return result;
        }
        private string returncodeUPC_CodeA(string s)
        {
            return "";
        }
        /// <summary>
        /// Works like get128AutoEncode, but always uses the segment path and puts the index-102
        /// symbol right after the start symbol. For example, "011234" is a single digit run: 105 +
        /// 1*102 + 2*1 + 3*12 + 4*34 = 381, and 381 % 103 = 72, so the check symbol is 72.
        /// </summary>
        private string get128AutoEncode_GS1(string s)
        {
            ArrayList al = new ArrayList();
            int count = 0;

            //分析字符

            string d = "";
          
            while (count < s.Length)
            {
                string content = getContinueDigit(s, count);
                if (content != "")
                {
                    count += content.Length;
                    if (d != "")
                    {
                        Barcodestr bb = new Barcodestr();
                        bb.type = 0;
                        bb.str = d;
                        al.Add(bb);
                        d = "";
                    }
                    Barcodestr b = new Barcodestr();
                    b.type = 1;
                    b.str = content;
                    al.Add(b);
                }
                else
                {
                    d += s[count];
                    count++;
                }
            }
            if (d != "")
            {
                Barcodestr b = new Barcodestr();
                b.type = 0;
                b.str = d;
                al.Add(b);
            }


       

            int i, checksum,value;
            int mode = 0;
            int total = 0;
            string result = "";
            // In Code 128, index 102 is the FNC1 symbol that marks the code as GS1-128; it takes
            // position 1 in the checksum.
            string gs1symbol = code128tab[102];
            for (int ii = 0; ii < al.Count; ii++)
            {
                Barcodestr bb = (Barcodestr)al[ii];
                d = bb.str;
                if (ii == 0)
                {
                    if (bb.type == 0)
                    {
                        result = code128tab[104];
                        total = 104;
                    }
                    else
                    {
                        result = code128tab[105];
                        total = 105;
                    }
                    result += gs1symbol;                 
                    mode++;
                    total += mode * 102;
                }
                else
                {
                    if (bb.type == 0)
                    {
                        result += code128tab[100];
                        mode++;
                        total += mode * 100;
                    }
                    else
                    {
                        result += code128tab[99];
                        mode++;
                        total += mode * 99;
                    }
                }
                if (bb.type == 0)
                {
                    i = 0;
                    for (; i < d.Length; i++)
                    {
                        // The delimiter, code 134, gives value 102 here, so a field separator
                        // encodes as the same symbol as gs1symbol.
                        value = d[i] - 32;
                        mode++;
                        total += value * mode;
                        if (value >= 0 && value <= 106)
                        {
                            result += code128tab[value];
                        }
                    }
                }
                else
                {
                    i = 0;
                    for (; i < d.Length - 1; i = i + 2)
                    {
                        int v = System.Convert.ToInt32(d.Substring(i, 2));
                        result += code128tab[v];
                        mode++;
                        total += mode * v;
                    }
                }
            }

            checksum = total % 103;

            result += code128tab[checksum];
            result += "2331112";//结束符STOP

            return result;
        }



        /// <summary>
        /// Builds Start C, the index-102 symbol at weight 1 and then the digit pairs of the string
        /// held in s; the checksum and stop follow the same rules as the other encoders.
        /// </summary>
        private string getGS1_128(string s)
        {
                s = "130496950476722110201202";
            int i, count, total;
            char c;
            string result = "";//完整编码
            total = 105;
            int k;
            int testmod = 0;
            //再来个 102
                result = code128tab[105];
                string d = code128tab[102];
                result += d;
                testmod++;
                total += testmod * 102;

            
            for (i = 0; i < s.Length - 1; i += 2)
            {
                k = System.Convert.ToInt32(s.Substring(i, 2));
                result += code128tab[k];
                testmod++;
                total += testmod * k;

            }
            // An odd trailing character is sent after a switch to index 100 and takes its Set B
            // value, with both symbols weighted by their positions.
            if ((s.Length % 2) != 0)
            {
                result += code128tab[100];//128B
                c = s[s.Length - 1];
                result += returncodeUPClogic(c);//

                testmod++;
                count = c - 32;//a的assic为0 128B
                total += testmod * 100;//s.length*上去 start B
                testmod++;
                total += testmod * count;



            }
            int checksum = total % 103;
            result += code128tab[checksum];//校验字符
            result += "2331112";
            return result;
        }




        /// <summary>
        /// Digits-only input is encoded as pairs after Start C, and anything else falls back to Set
        /// B. For "12345", 105 + 1*12 + 2*34 + 3*100 + 4*21 = 569, so the check symbol is 569 % 103
        /// = 54. Empty input gives 105 % 103 = 2.
        /// </summary>
        private string returncodeUPC_CodeC(string s)
        {
            if (!isAllNumber(s))
            {
                return returncodeUPC_CodeB(s);
            }
            int i, count, total;
            char c;
            string result = "";//完整编码
            total = 105;
            int k;
            int testmod = 0;

            result = code128tab[105];//Start C
            for (i = 0; i < s.Length - 1; i += 2)
            {
                k = System.Convert.ToInt32(s.Substring(i, 2));
                result += code128tab[k];
                testmod++;
                total += testmod * k;

            }
            if ((s.Length % 2) != 0)
            {
                result += code128tab[100];//128B
                c = s[s.Length - 1];
                result += returncodeUPClogic(c);//

                testmod++;
                count = c - 32;//a的assic为0 128B
                total += testmod * 100;//s.length*上去 start B
                testmod++;
                total += testmod * count;



            }
            int checksum = total % 103;
            result += code128tab[checksum];//校验字符
            result += "2331112";//CODE 128 stop
            return result;
        }
        /// <summary>
        /// Encodes every character in Set B after Start B, weighting each by its position from 1.
        /// For "AB", 104 + 1*33 + 2*34 = 205, and 205 % 103 = 102.
        /// </summary>
        private string returncodeUPC_CodeB(string s)
        {
            int i, j, count, total;
            char c;
            string result = "";//完整编码
                          
            total = 104;//Start B

            for (j = 0; j < s.Length; j++)
            {
                c = s[j];
                count = c - 32;
                total += count * (j + 1);
            }

            result = code128tab[104];//Start B
            for (i = 0; i < s.Length; i++)
            {
                result += returncodeUPClogic(s[i]);
            }
            int checksum = total % 103;
            result += code128tab[checksum];//校验字符
            result += "2331112";//CODE 128 stop
            return result;
        }
        /// <summary>
        /// Counts the digits from index on and returns them only when there are at least four,
        /// dropping the last one when the count is odd, so "12345X" gives "1234" and "123" gives
        /// "".
        /// </summary>
        private string getContinueDigit(string s, int index)
        {
            int count = 0;
            for (int i = index; i < s.Length; i++)
            {
                if (!System.Char.IsDigit(s[i]))
                {
                    break;
                }
                count++;
            }
            if (count >= 4)
            {
                if (count % 2 != 0) { count--; }
                return s.Substring(index, count);
            }
            return "";
        }



        /// <summary>
        /// Each value is stored under a key such as "Prefix_3" for order number 3, and base data is
        /// added after the fields of this class; delimiter is not stored, because the constructors
        /// rebuild it.
        /// </summary>
        public override void SaveToStream(System.Runtime.Serialization.SerializationInfo info, int orderNumber)
        {
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}_{1}", new object[]
			{
				BarcodeGS1_128.entryCode128Set,
				orderNumber
			}), this.code128Set);
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}_{1}", new object[]
			{
				BarcodeGS1_128.entryCounter,
				orderNumber
			}), this.counter);

            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}_{1}", new object[]
			{
				BarcodeGS1_128.entryPrefix,
				orderNumber
			}), this.prefix);

            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}_{1}", new object[]
			{
				BarcodeGS1_128.entrySuffix,
				orderNumber
			}), this.suffix);

            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}_{1}", new object[]
			{
				BarcodeGS1_128.entryAidata,
				orderNumber
			}), this.aidata);

            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}_{1}", new object[]
			{
				BarcodeGS1_128.entryFont,
				orderNumber
			}), this.font);

            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}_{1}", new object[]
			{
				BarcodeGS1_128.entryFlineWidth,
				orderNumber
			}), this.flineWidth);

            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}_{1}", new object[]
			{
				BarcodeGS1_128.entryTextvoffset,
				orderNumber
			}), this.textvoffset);

            base.SaveToStream(info, orderNumber);
        }
        /// <summary>
        /// All reads share one try block: a missing key stops the reads that follow it, so those
        /// fields keep their constructor values and earlier reads stay applied. The base class
        /// always loads after that.
        /// </summary>
        public override void LoadFromStream(System.Runtime.Serialization.SerializationInfo info, int orderNumber)
        {
            try
            {
                this.code128Set = (BarcodeGS1_128.Code128Set)info.GetValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}_{1}", new object[]
				{
					BarcodeGS1_128.entryCode128Set,
					orderNumber
				}), typeof(BarcodeGS1_128.Code128Set));

                this.prefix = info.GetString(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}_{1}", new object[]
				{
					BarcodeGS1_128.entryPrefix,
					orderNumber
				}));

                this.suffix = info.GetString(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}_{1}", new object[]
				{
					BarcodeGS1_128.entrySuffix,
					orderNumber
				}));

                this.counter = (Counter)info.GetValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}_{1}", new object[]
			    {
				    BarcodeGS1_128.entryCounter,
				    orderNumber
			    }), typeof(Counter));
                this.aidata = info.GetString(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}_{1}", new object[]
				{
					BarcodeGS1_128.entryAidata,
					orderNumber
				}));
                this.font = (System.Drawing.Font)info.GetValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}_{1}", new object[]
				{
					BarcodeGS1_128.entryFont,
					orderNumber
				}), typeof(System.Drawing.Font));
                this.flineWidth = (float)info.GetDouble(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}_{1}", new object[]
				{
					BarcodeGS1_128.entryFlineWidth,
					orderNumber
				}));
                this.textvoffset = (float)info.GetDouble(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}_{1}", new object[]
				{
					BarcodeGS1_128.entryTextvoffset,
					orderNumber
				}));

            }
            catch (Exception)
            {
            }
            base.LoadFromStream(info, orderNumber);
        }






        /// <summary>
        /// Base names of the serialization keys, set once by the static constructor.
        /// </summary>
        private static string entryCode128Set;
        private static string entryPrefix;
        private static string entrySuffix;
        private static string entryCounter;
        private static string entryAidata;
        private static string entryFont;
        private static string entryFlineWidth;
        private static string entryTextvoffset;


        /// <summary>
        /// The last width string produced by Draw, with one module-width digit per bar or space.
        /// </summary>
        private string fullprintcode;
        private Font font;
        /// <summary>
        /// Gap in millimetres between the bottom of the bars and the readable text.
        /// </summary>
        private float textvoffset;
        private float flineWidth;     //条码横线的实际宽度 mm

        /// <summary>
        /// Read by Encode128 and serialized; Draw encodes with get128AutoEncode_GS1 and does not
        /// consult it.
        /// </summary>
        private Code128Set code128Set;
        private Counter counter;
        private string prefix;
        private string suffix;
        /// <summary>
        /// In getdatatext, a non-empty value makes non-empty text produce no output.
        /// </summary>
        private string aidata;//应用标识符
        private char delimitchar;

        string[] code128tab;


        /// <summary>
        /// The numeric values are what SaveToStream stores, so existing saved files depend on them
        /// staying the same.
        /// </summary>
        public enum Code128Set
        {
            Auto = 0,
            A = 1,
            B = 2,
            C = 3,

        }

        

    }


}
