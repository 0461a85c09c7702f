/*
 * Defines a printable text element for a page layout. It turns a stored value into the printed
 * string and draws it with GDI+ in millimetre page units. Draw first calls getFormatText, which
 * runs the raw text through these steps in order: numeric format, substring, the chosen Format,
 * counter, converter and character template. Draw then pads the result, adds prefix and suffix,
 * and lays it out as one line, as wrapped lines or as vertical columns. measureLines, adjustFont
 * and IsChinese serve that layout, and all of them read the millimetre size that Draw stores in
 * fwidth and fheight. Handles, hit testing and resizing work on the design-unit box times
 * Parameter.scale, with width and height swapped at 90 or 270 degrees. SaveToStream and
 * LoadFromStream store each setting under a key built from a static template and an order number.
 */
namespace LORNETIA
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Globalization;
    using System.Runtime.Serialization;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// left, top, width and height are kept in design units. Every drawing step multiplies them by
    /// Parameter.ratex or Parameter.ratey to reach millimetres, and every editing step multiplies
    /// them by Parameter.scale to reach screen units.
    /// </summary>
    [Serializable]
    public class DrawText : DrawObject
    {
        /// <summary>
        /// Height in design units. Draw can overwrite it in design mode while textchange is set.
        /// The 多行文本 and 竖排文字 setters can raise it to three lines.
        /// </summary>
        private int height;
        private int width;
        private Font font;
        private Counter counter;
        private Substr substr;
        private ConvertData convertData;
        public string prefix;
        public string suffix;
        /// <summary>
        /// Selects which branch of the Format step in getFormatText runs; 无 skips that step
        /// entirely.
        /// </summary>
        private DrawObject.Format format;
        private DrawObject.Alignment alignment;
        private DrawObject.VerticalAlignment verticalalignment;
        /// <summary>
        /// Despite its name, this is used as a fixed line step in millimetres. It sets the spacing
        /// of wrapped lines and of rows in vertical text, and 0 switches wrapped text to the
        /// auto-fitting font path.
        /// </summary>
        private float maxlength;
        private bool multiline;
        /// <summary>
        /// When set, the next design-mode Draw re-measures height from the font and widens width to
        /// fit the text, then clears the flag. This happens only for single-line horizontal text.
        /// </summary>
        public bool textchange;
        /// <summary>
        /// Extra millimetres between characters. Any nonzero value makes Draw place characters one
        /// by one instead of drawing the whole string.
        /// </summary>
        private float charPitch;
        /// <summary>
        /// When positive, Draw pads an integer result with leading zeros to this many digits.
        /// </summary>
        private int formatlength;
        private string formatstring;
        private bool inputbyhand;
        public bool ischeckbox;
        public string defaultvalue;
        public string lookuptable;
        public string copyref;
        private bool verticaltext;
        /// <summary>
        /// Horizontal scale factor for narrow text. A value above 0 is applied as given (not below
        /// 0.1); 0 lets Draw squeeze only text that overflows the box.
        /// </summary>
        public float compression;
        /// <summary>
        /// Millimetre width and height of the box, recomputed at each Draw. measureLines and
        /// adjustFont read them, so outside Draw they hold the last drawn size, or 15 and 8 before
        /// any draw.
        /// </summary>
        private float fwidth;
        private float fheight;
        private string chartemplate;
        private bool verticalnotrotate;
        public String mixfield;
        /// <summary>
        /// Only the 输入提示 value changes drawing: such an object is drawn in design mode and skipped
        /// otherwise.
        /// </summary>
        public PrintSelection printSelection;

        /// <summary>
        /// Key templates for serialization. "{0}" is replaced by the object's order number, so
        /// several objects can share one SerializationInfo; for example "Left{0}" with order number
        /// 3 becomes "Left3".
        /// </summary>
        private static string entryLeft;
        private static string entryTop;
        private static string entryWidth;
        private static string entryHeight;
        private static string entryText;
        private static string entryFont;
        private static string entryAngle;
        private static string entryPrefix;
        private static string entrySuffix;
        private static string entryFormat;
        private static string entryMaxlength;
        private static string entryAlignment;
        private static string entryVerticalAlignment;
        private static string entryMultiline;
        private static string entryCounter;
        private static string entryCharPitch;
        private static string entrySubstr;
        private static string entryFormatLength;
        private static string entryDelimiter;
        private static string entryFormatstring;
        private static string entryInputByHand;
        private static string entryMixField;
        private static string entryChartemplate;

        /// <summary>
        /// Sets defaults for a fresh element at (1,1) with height 16. Width stays 0, and textchange
        /// stays false, so Draw will not widen the box on its own.
        /// </summary>
        public DrawText()
        {
            this.counter = new Counter();
            this.substr = new Substr();
            this.convertData = new ConvertData();
            this.prefix = "";
            this.suffix = "";
            this.formatstring = "";
            this.inputbyhand = true;
            this.defaultvalue = "";
            this.lookuptable = "";
            this.copyref = "";
            this.fwidth = 15f;
            this.fheight = 8f;
            this.chartemplate = "";
            this.mixfield = "";
            this.left = 1;
            this.top = 1;
            this.font = new Font("宋体", 9f);
            this.text = "文字标签";
            this.height = 16;
            this.angle = 0f;
        }

        /// <summary>
        /// Returns a copy 150 units to the right only when the Copyed flag is set, and null
        /// otherwise. Font is shared by reference, substr is cloned. The counter and
        /// converter get new objects with their fields copied.
        /// </summary>
        public override DrawObject CopySelf()
        {
            if (this.Copyed)
            {
                // Fields not listed here (lookuptable, copyref, compression, textchange, descrip)
                // keep the constructor defaults in the copy, so a copied element starts with
                // compression 0 and empty lookuptable and copyref. The nested counter = { ... }
                // and convertData = { ... } forms assign into the objects the constructor just
                // created.
                return new DrawText { 
                    text = this.text, font = this.font, left = this.left + 150, top = this.top, Color = this.Color, width = this.width, field = this.field, format = this.format, maxlength = this.maxlength, 
                    alignment = this.alignment, verticalalignment = this.verticalalignment, multiline = this.multiline, prefix = this.prefix, suffix = this.suffix, angle = this.angle, counter = { initialvalue = this.counter.initialvalue, increment = this.counter.increment, everypage = this.counter.everypage, curpage = this.counter.curpage, iscounter = this.counter.iscounter, prefix = this.counter.prefix, curvalue = this.counter.curvalue, curvaluestr = this.counter.curvaluestr, independent = this.counter.independent, pos = this.counter.pos, formatlen = this.counter.formatlen, initialvalueField = this.counter.initialvalueField, carrybit = this.counter.carrybit }, substr = this.substr.Clone(), charPitch = this.charPitch, formatlength = this.formatlength, addField = this.addField, delimiter = this.delimiter, height = this.height, printSelection = this.printSelection,
					defaultvalue = this.defaultvalue, verticaltext = this.verticaltext, verticalnotrotate = this.verticalnotrotate, ischeckbox = this.ischeckbox, isdetail = this.isdetail, inputbyhand = this.inputbyhand, formatstring = this.formatstring, convertData = { isconvert = this.convertData.isconvert, sourcedata = this.convertData.sourcedata, destdata = this.convertData.destdata, defaultvalue = this.convertData.defaultvalue }, mixfield = this.mixfield, chartemplate = this.chartemplate };
            }
            // Callers get null when Copyed is not set and must check for it before using the
            // result.
            return null;
        }

        /// <summary>
        /// Applied as the very last step of getFormatText, after the converter, through
        /// Chartemplate.formatText.
        /// </summary>
        [Description("字符模板可以按一定格式输出字符串,如添加分隔符: ?????-?????")]
        public string 字符模板
        {
            get
            {
                return this.chartemplate;
            }
            set
            {
                this.chartemplate = value;
            }
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one sets no height, so height stays 0 until
        /// it is set or measured.
        /// </summary>
        public DrawText(int x, int y)
        {
            this.counter = new Counter();
            this.substr = new Substr();
            this.convertData = new ConvertData();
            this.prefix = "";
            this.suffix = "";
            this.formatstring = "";
            this.inputbyhand = true;
            this.defaultvalue = "";
            this.lookuptable = "";
            this.copyref = "";
            this.fwidth = 15f;
            this.fheight = 8f;
            this.chartemplate = "";
            this.mixfield = "";
            this.left = x;
            this.top = y;
            this.font = new Font("宋体", 9f);
            this.text = "文字标签";
        }

        /// <summary>
        /// Height is 1.5 times the font size, truncated: size 9 gives 13.5 and so 13. textchange is
        /// set so the first design-mode Draw re-measures the box.
        /// </summary>
        public DrawText(int x, int y, string fontname, float fontsize)
        {
            this.counter = new Counter();
            this.substr = new Substr();
            this.convertData = new ConvertData();
            this.prefix = "";
            this.suffix = "";
            this.formatstring = "";
            this.inputbyhand = true;
            this.defaultvalue = "";
            this.lookuptable = "";
            this.copyref = "";
            this.fwidth = 15f;
            this.fheight = 8f;
            this.chartemplate = "";
            this.mixfield = "";
            this.left = x;
            this.top = y;
            this.font = new Font(fontname, fontsize);
            float lineHeight = fontsize + (fontsize / 2f);
            this.height = (int) lineHeight;
            this.text = "文字标签";
            this.textchange = true;
        }

        /// <summary>
        /// Same defaults as the font constructor, plus the initial text and a column binding taken
        /// from a spreadsheet-style column name.
        /// </summary>
        public DrawText(int x, int y, string fontname, float fontsize, string newtext, string columnname, string descrip)
        {
            this.counter = new Counter();
            this.substr = new Substr();
            this.convertData = new ConvertData();
            this.prefix = "";
            this.suffix = "";
            this.formatstring = "";
            this.inputbyhand = true;
            this.defaultvalue = "";
            this.lookuptable = "";
            this.copyref = "";
            this.fwidth = 15f;
            this.fheight = 8f;
            this.chartemplate = "";
            this.mixfield = "";
            this.left = x;
            this.top = y;
            this.font = new Font(fontname, fontsize);
            this.text = newtext;
            this.textchange = true;
            float lineHeight = fontsize + (fontsize / 2f);
            this.height = (int) lineHeight;
            // Letters map to field numbers by subtracting '@', so 'A' is 1 and 'Z' is 26. Two
            // letters give first times 26 plus second, so "AB" is 1*26+2 = 28. Names of any other
            // length leave field and descrip unchanged.
            int length = columnname.Length;
            if (length == 1)
            {
                int column = columnname[0] - '@';
                this.field = (DrawObject.Fields) column;
                this.descrip = descrip;
            }
            else if (length == 2)
            {
                char first = columnname[0];
                char second = columnname[1];
                int high = first - '@';
                int low = second - '@';
                int column = (high * 26) + low;
                this.field = (DrawObject.Fields) column;
                this.descrip = descrip;
            }
        }

        public override string 类别
        {
            get
            {
                return "文本";
            }
        }

        /// <summary>
        /// Stored, copied and saved here; nothing in this class reads it while formatting or
        /// drawing.
        /// </summary>
        [Description("定义后将忽略栏号字段定义,可包含多个字段,字段用[]包含,如 No:[A];sex:[B]")]
        public string 复合字段表达式
        {
            get
            {
                return this.mixfield;
            }
            set
            {
                this.mixfield = value;
            }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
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

        [Description("转换器可以对数据值转换打印"), TypeConverter(typeof(ExpandableObjectConverter))]
        public ConvertData 转换器
        {
            get
            {
                return this.convertData;
            }
            set
            {
                this.convertData = value;
            }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Substr 取子串
        {
            get
            {
                return this.substr;
            }
            set
            {
                this.substr = value;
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

        [Description("如设为 0:0.0000 表示保留4位小数")]
        public string 格式字符串
        {
            get
            {
                return this.formatstring;
            }
            set
            {
                this.formatstring = value;
            }
        }

        /// <summary>
        /// Turning this on grows a box that holds one line or less to three lines. It also pulls
        /// the right edge back inside the page width.
        /// </summary>
        [Description("为 True 时文字自动换行")]
        public bool 多行文本
        {
            get
            {
                return this.multiline;
            }
            set
            {
                this.multiline = value;
                // Line height is 1.5 times the font size, truncated. With size 9 that is 13, so a
                // height of 16 (at most 13+5) becomes 39. The width check then runs: with
                // pagewidth 800, left 700 and width 200, the right edge 900 is past the page, so
                // width becomes 800-700-5 = 95.
                if (this.multiline)
                {
                    float size = this.font.Size;
                    int lineHeight = (int) (size + (size / 2f));
                    if (this.height <= (lineHeight + 5))
                    {
                        this.height = 3 * lineHeight;
                    }
                    int right = this.left + this.width;
                    if (right > Parameter.pagewidth)
                    {
                        right = Parameter.pagewidth - this.left;
                        this.width = right - 5;
                    }
                }
            }
        }

        [Description("为 True 时文字竖排打印,可同时设置左对齐或右对齐")]
        public bool 竖排文字
        {
            get
            {
                return this.verticaltext;
            }
            set
            {
                this.verticaltext = value;
                // Uses the same three-line growth as 多行文本, but leaves width alone because vertical
                // text grows in columns.
                if (this.verticaltext)
                {
                    float size = this.font.Size;
                    int lineHeight = (int) (size + (size / 2f));
                    if (this.height <= (lineHeight + 5))
                    {
                        this.height = 3 * lineHeight;
                    }
                }
            }
        }

        [Description("为 True 时 ，竖排文字中字母及数字不会旋转90")]
        public bool 竖排数字不旋转
        {
            get
            {
                return this.verticalnotrotate;
            }
            set
            {
                this.verticalnotrotate = value;
            }
        }

        [Description("为 True 时 ，在单据中添加输入框")]
        public bool 手动输入
        {
            get
            {
                return this.inputbyhand;
            }
            set
            {
                this.inputbyhand = value;
            }
        }

        [Description("为 True 时 ，表单输入时作为单选框")]
        public bool 是否单选
        {
            get
            {
                return this.ischeckbox;
            }
            set
            {
                this.ischeckbox = value;
            }
        }

        [Description("打印选项作用是否打印和窗体输入时显示")]
        public PrintSelection 打印选项
        {
            get
            {
                return this.printSelection;
            }
            set
            {
                this.printSelection = value;
            }
        }

        [Description(" 字符间距,单位毫米")]
        public float 字符间距
        {
            get
            {
                return this.charPitch;
            }
            set
            {
                this.charPitch = value;
            }
        }

        /// <summary>
        /// The setter upper-cases the value and accepts a comma-separated list of column names. It
        /// shows a message box and keeps the old value when no main field is set or when three or
        /// more characters contain no comma. Otherwise it stores the list only if every part passes
        /// the checks, and stores "" if any part fails. A null value throws at ToUpper.
        /// </summary>
        [Description("指数据内容除栏号指定的字段外,还包含其他字段的内容,多个字段用逗号隔开")]
        public string 包含字段
        {
            get
            {
                return this.addField;
            }
            set
            {
                string upper = value.ToUpper();
                if (upper != "" && this.field == DrawObject.Fields.无)
                {
                    MessageBox.Show("请先指定主栏号字段标识");
                }
                else if ((upper.Length >= 3) && (upper.IndexOf(',') < 0))
                {
                    MessageBox.Show("多栏号请用逗号隔开");
                }
                else
                {
                    // "a,bc" becomes "A,BC", and both parts pass, so "A,BC" is stored. An empty
                    // value splits into one empty part, which is neither 1 nor 2 characters long,
                    // so addField is set to "" with no message.
                    string[] parts = upper.Split(new char[] { ',' });
                    bool valid = true;
                    for (int i = 0; i < parts.Length; i++)
                    {
                        string part = parts[i];
                        // A one-character part is checked against the range 'A' to '[' inclusive.
                        // A two-character part needs both characters from 'A' to 'Z'. Parts of any
                        // other length fail without a message.
                        if (part.Length == 1)
                        {
                            char ch = part[0];
                            if ((ch >= 'A') && (ch <= '['))
                            {
                                continue;
                            }
                            MessageBox.Show("栏号只能是 A - Z 或 AA - BZ 中的内容,如 A 或 AF");
                            valid = false;
                            break;
                        }
                        if (part.Length != 2)
                        {
                            valid = false;
                            break;
                        }
                        char first = part[0];
                        char second = part[1];
                        if (((first >= 'A') && (first < '[')) && ((second >= 'A') && (second < '[')))
                        {
                            continue;
                        }
                        MessageBox.Show("栏号只能是 A - Z 或 AA - BZ 中的内容,如 A 或 AF");
                        valid = false;
                        break;
                    }
                    if (valid)
                    {
                        this.addField = upper;
                    }
                    else
                    {
                        this.addField = "";
                    }
                }
            }
        }

        /// <summary>
        /// Also used by the counter step in getFormatText: with a nonzero counter position, the
        /// counter value goes after the segment at that position.
        /// </summary>
        [Description("当包含多个字段时，各字段值组合时分隔符号")]
        public string 字段分隔符
        {
            get
            {
                return this.delimiter;
            }
            set
            {
                this.delimiter = value;
            }
        }

        /// <summary>
        /// Builds the printed string from the raw text. The order of steps matters: each step works
        /// on the running result, but several Format branches test or reparse the raw this.text
        /// instead. Every step swallows its own parse or range exception and leaves the running
        /// text as it was.
        /// </summary>
        public string getFormatText()
        {
            string text = this.text;
            // Applies a .NET numeric format to the raw text when it parses as a double in the
            // current culture. For example, formatstring "0.0000" turns "3.14159" into "3.1416";
            // text that is not numeric is left unchanged.
            if (this.formatstring != "")
            {
                try
                {
                    double value = double.Parse(this.text);
                    text = string.Format("{0:" + this.formatstring + "}", value);
                }
                catch
                {
                }
            }
            // The substring step runs when a length is set and the raw text is longer than the
            // start position, when a trailing count is set, or when a split delimiter is set.
            // this.text.Length is read outside any try, so a null text throws here.
            if (((this.substr.长度 > 0) && (this.text.Length > this.substr.开始位置)) || (this.substr.删除最后文字个数 != 0 || ((this.substr.分隔符 != null) && (this.substr.分隔符 != ""))))
            {
                try
                {
                    // A zero trailing count means plain substring or split. With no delimiter,
                    // "ABCDEFG" with start 2 and length 3 gives "CDE". A length of 10 is more than
                    // the 5 characters left, so the result is "CDEFG".
                    if (this.substr.删除最后文字个数 == 0)
                    {
                        if (this.substr.分隔符 == null || this.substr.分隔符 == "")
                        {
                            if (this.substr.长度 > (text.Length - this.substr.开始位置))
                            {
                                text = text.Substring(this.substr.开始位置);
                            }
                            else
                            {
                                text = text.Substring(this.substr.开始位置, this.substr.长度);
                            }
                        }
                        else
                        {
                            // With a delimiter, the start position picks a segment: "a-b-c" split
                            // on "-" with start 1 gives "b". A start past the last segment gives
                            // "". If the length is longer than the segment, Substring throws after
                            // the segment has already been assigned, so the whole segment is kept.
                            string[] parts = text.Split(new string[] { this.substr.分隔符 }, StringSplitOptions.None);
                            if (this.substr.开始位置 < parts.Length)
                            {
                                text = parts[this.substr.开始位置];
                                if (this.substr.长度 > 0)
                                {
                                    text = text.Substring(0, this.substr.长度);
                                }
                            }
                            else
                            {
                                text = "";
                            }
                        }
                    }
                    else if (this.substr.删除最后文字个数 == -1)
                    {
                        if (text.Trim() != "")
                        {
                            text = "√";
                        }
                        else
                        {
                            text = "";
                        }
                    }
                    else
                    {
                        // A positive trailing count drops that many characters from the end:
                        // "12345" with 2 gives "123". A count larger than the text throws, and the
                        // text is kept.
                        text = text.Substring(0, text.Length - this.substr.删除最后文字个数);
                    }
                }
                catch
                {
                }
            }
            if (this.format != DrawObject.Format.无)
            {
                // Tests the raw text but parses the running text, then writes two decimals:
                // "1234.5" becomes "1234.50".
                if ((this.format == DrawObject.Format.货币数字) && (this.text != ""))
                {
                    try
                    {
                        double amount = double.Parse(text);
                        text = string.Format("{0:##0.00}", amount);
                    }
                    catch
                    {
                    }
                }
                else if ((this.format == DrawObject.Format.会计专用) && (this.text != ""))
                {
                    // Parses the raw text, not the substring result, and writes it in the current
                    // culture's currency format with the "￥" symbol removed. In a culture using
                    // that symbol, 1234.5 becomes "1,234.50". A zero amount prints as empty.
                    try
                    {
                        double amount = double.Parse(this.text);
                        if (amount != 0.0)
                        {
                            text = string.Format("{0:C}", amount);
                            text = text.Replace("￥", "");
                        }
                        else
                        {
                            text = "";
                        }
                    }
                    catch
                    {
                    }
                }
                else if ((this.format == DrawObject.Format.大写金额) && (this.text != ""))
                {
                    // The amount is passed to MoneyConvert unchecked; any exception it raises
                    // leaves the running text as it was.
                    try
                    {
                        text = MoneyConvert.GetUpper(text);
                    }
                    catch
                    {
                    }
                }
                else if ((this.format == DrawObject.Format.支票大写金额) && (this.text != ""))
                {
                    try
                    {
                        text = MoneyConvert.CheckUpperMoney(text);
                    }
                    catch
                    {
                    }
                }
                else if ((this.format == DrawObject.Format.中文大写数字) && (this.text != ""))
                {
                    try
                    {
                        // The parse result is discarded. In this branch and the next five, the
                        // parse only serves to skip the MoneyConvert call, through the exception,
                        // when the running text is not numeric.
                        double.Parse(text);
                        text = MoneyConvert.GetUpperNoYuan(text);
                    }
                    catch
                    {
                    }
                }
                else if ((this.format == DrawObject.Format.大写无单位) && (this.text != ""))
                {
                    try
                    {
                        float.Parse(text);
                        text = MoneyConvert.GetUpperNoUnit(text);
                    }
                    catch
                    {
                    }
                }
                else if ((this.format == DrawObject.Format.大写数字) && (this.text != ""))
                {
                    try
                    {
                        float.Parse(text);
                        text = MoneyConvert.GetUpperNumber(text);
                    }
                    catch
                    {
                    }
                }
                else if ((this.format == DrawObject.Format.大写会计专用) && (this.text != ""))
                {
                    try
                    {
                        float.Parse(text);
                        text = MoneyConvert.GetUpperNoUnitAll(text);
                    }
                    catch
                    {
                    }
                }
                else if ((this.format == DrawObject.Format.支票日期) && (text != ""))
                {
                    try
                    {
                        float.Parse(text);
                        text = MoneyConvert.GetUpperDate(text);
                    }
                    catch
                    {
                    }
                }
                else if ((this.format == DrawObject.Format.大写日期) && (text != ""))
                {
                    try
                    {
                        float.Parse(text);
                        text = MoneyConvert.GetBirthdayDate(text);
                    }
                    catch
                    {
                    }
                }
                else if ((this.format == DrawObject.Format.长日期) && (this.text.Length >= 8))
                {
                    try
                    {
                        DateTime date = Convert.ToDateTime(this.text);
                        string year = date.Year.ToString();
                        string month = date.Month.ToString();
                        if (month.Length == 1)
                        {
                            month = "0" + month;
                        }
                        string day = date.Day.ToString();
                        if (day.Length == 1)
                        {
                            day = "0" + day;
                        }
                        text = year + "年" + month + "月" + day + "日";
                    }
                    catch
                    {
                        text = this.text;
                    }
                }
                else if ((this.format == DrawObject.Format.短日期) && (this.text.Length >= 10))
                {
                    text = this.text.Substring(0, 10);
                }
                else if (this.format == DrawObject.Format.当前日期)
                {
                    DateTime now = DateTime.Now;
                    text = now.ToString("yyyy-MM-dd");
                }
                else if (this.format == DrawObject.Format.当前年)
                {
                    DateTime now = DateTime.Now;
                    text = now.Year.ToString();
                    // The substring settings apply again to the year, so start 2 and length 2
                    // print only its last two digits.
                    if ((this.substr.长度 > 0) && (text.Length > this.substr.开始位置))
                    {
                        try
                        {
                            text = text.Substring(this.substr.开始位置, this.substr.长度);
                        }
                        catch
                        {
                        }
                    }
                }
                else if (this.format == DrawObject.Format.当前月)
                {
                    DateTime now = DateTime.Now;
                    text = now.Month.ToString();
                }
                else if (this.format == DrawObject.Format.当前日)
                {
                    DateTime now = DateTime.Now;
                    text = now.Day.ToString();
                }
                else if (this.format == DrawObject.Format.当前时间)
                {
                    DateTime now = DateTime.Now;
                    text = now.ToString("HH:mm:ss");
                    // Start 0 and length 5 cut "HH:mm:ss" down to "HH:mm".
                    if ((this.substr.长度 > 0) && (text.Length > this.substr.开始位置))
                    {
                        try
                        {
                            text = text.Substring(this.substr.开始位置, this.substr.长度);
                        }
                        catch
                        {
                        }
                    }
                }
                else if ((this.format == DrawObject.Format.日期年号) && (this.text.Length >= 8))
                {
                    try
                    {
                        text = this.text.Substring(0, 4);
                    }
                    catch
                    {
                    }
                }
                else if ((this.format == DrawObject.Format.日期月份) && (this.text.Length >= 8))
                {
                    // Picks the separator. If the first '-' is missing or sits within the first
                    // four characters, '/' is used when it appears after index 3, and '.' is used
                    // otherwise.
                    int firstDash = this.text.IndexOf('-');
                    char separator = '-';
                    if (firstDash <= 3)
                    {
                        if (this.text.IndexOf('/') > 3)
                        {
                            separator = '/';
                        }
                        else
                        {
                            separator = '.';
                        }
                    }
                    try
                    {
                        // The month is read at fixed index 5. A last separator at index 6 means a
                        // one-digit month ("yyyy-M-d"), and at index 7 a two-digit month
                        // ("yyyy-MM-dd"). Any other layout leaves the running text unchanged.
                        int index = this.text.LastIndexOf(separator);
                        if (index == 6)
                        {
                            text = this.text.Substring(5, 1);
                        }
                        else if (index == 7)
                        {
                            text = this.text.Substring(5, 2);
                        }
                    }
                    catch
                    {
                    }
                }
                else if ((this.format == DrawObject.Format.日期日) && (this.text.Length >= 8))
                {
                    int firstDash = this.text.IndexOf('-');
                    char separator = '-';
                    if (firstDash <= 3)
                    {
                        if (this.text.IndexOf('/') > 3)
                        {
                            separator = '/';
                        }
                        else
                        {
                            separator = '.';
                        }
                    }
                    try
                    {
                        // Takes everything after the last separator and keeps at most two
                        // characters, so a trailing time such as in "yyyy/MM/dd HH:mm" is cut to
                        // "dd". If the separator is missing, LastIndexOf gives -1 and the first
                        // two characters of the whole text are used.
                        int lastSeparator = this.text.LastIndexOf(separator);
                        text = this.text.Substring(lastSeparator + 1);
                        if (text.Length > 2)
                        {
                            text = text.Substring(0, 2);
                        }
                    }
                    catch
                    {
                    }
                }
                else if ((this.format == DrawObject.Format.日期月天数) && (this.text.Length >= 8))
                {
                    try
                    {
                        // Prints the number of days in the month of the parsed date (28 to 31).
                        // Unparsable text leaves the running text unchanged.
                        DateTime date = Convert.ToDateTime(this.text);
                        int days = DateTime.DaysInMonth(date.Year, date.Month);
                        text = days.ToString();
                    }
                    catch
                    {
                    }
                }
                else if ((this.format == DrawObject.Format.时间) && (this.text.Length >= 10))
                {
                    try
                    {
                        // Keeps everything after the first 10 raw characters, so "yyyy-MM-dd
                        // HH:mm:ss" gives " HH:mm:ss" with its leading space.
                        text = this.text.Substring(10);
                    }
                    catch
                    {
                    }
                }
                else if ((this.format == DrawObject.Format.身份证取年龄) && (this.text.Length == 18))
                {
                    // Builds a "yyyy-MM-dd" date from the 18-character identity number: 4 digits
                    // at index 6, then 2 at index 10 and 2 at index 12.
                    string birthday = this.text.Substring(6, 4) + "-" + this.text.Substring(10, 2) + "-" + this.text.Substring(12, 2);
                    try
                    {
                        DateTime birthDate = Convert.ToDateTime(birthday);
                        // Age is whole calendar years elapsed, less one before this year's birthday.
                        int age = DateTime.Now.Year - birthDate.Year;
                        if (DateTime.Now.Date < birthDate.AddYears(age)) age--;
                        text = age.ToString();
                    }
                    catch
                    {
                        text = this.text;
                    }
                }
                else if ((this.format == DrawObject.Format.身份证取性别) && (this.text.Trim().Length == 18))
                {
                    // Character 17 (index 16) decides the result: an even digit gives "女" and an
                    // odd digit gives "男". A non-digit there falls back to the raw text.
                    string genderDigit = this.text.Trim().Substring(16, 1);
                    try
                    {
                        if ((Convert.ToInt32(genderDigit) % 2) == 0)
                        {
                            text = "女";
                        }
                        else
                        {
                            text = "男";
                        }
                    }
                    catch
                    {
                        text = this.text;
                    }
                }
            }
            // Adds the counter's current string. Position 0 appends it and -1 prepends it, both to
            // the raw text, so these two cases discard every earlier step.
            if (this.counter.是否计数器)
            {
                try
                {
                    if (this.counter.pos == 0)
                    {
                        text = this.text + this.counter.curvaluestr;
                    }
                    else if (this.counter.pos == -1)
                    {
                        text = this.counter.curvaluestr + this.text;
                    }
                    else if (this.counter.pos > 0)
                    {
                        // With a delimiter, the value goes after segment pos: "A|B|C" with "|",
                        // pos 2 and value "007" gives "A|B007|C". A pos equal to or past the
                        // segment count leaves the text unchanged.
                        if (this.delimiter != "")
                        {
                            string[] segments = text.Split(new string[] { this.delimiter }, StringSplitOptions.None);
                            int pos = this.counter.pos;
                            if (pos < segments.Length)
                            {
                                string joined = "";
                                for (int i = 0; i < segments.Length; i++)
                                {
                                    if (joined != "")
                                    {
                                        joined = joined + this.delimiter;
                                    }
                                    joined = joined + segments[i];
                                    if (i == (pos - 1))
                                    {
                                        joined = joined + this.counter.curvaluestr;
                                    }
                                }
                                text = joined;
                            }
                        }
                        else
                        {
                            // With an empty delimiter, pos is a character index: "ABCD" with pos 2
                            // and "07" gives "AB07CD". A pos past the end throws, and the text is
                            // kept.
                            text = text.Insert(this.counter.pos, this.counter.curvaluestr);
                        }
                    }
                }
                catch
                {
                }
            }
            // The value mapping runs after the counter, so it sees the counter digits as part of
            // the text.
            if ((this.convertData != null) && this.convertData.isconvert)
            {
                text = this.convertData.getConvertdata(text);
            }
            if ((this.chartemplate != null) && (this.chartemplate != ""))
            {
                text = Chartemplate.formatText(text, this.chartemplate);
            }
            return text;
        }

        /// <summary>
        /// Draws the element on g. The graphics state and transform are saved first and restored at
        /// the end, so PageUnit, scale, rotation and squeeze changes do not leak to the next
        /// object.
        /// </summary>
        public override void Draw(Graphics g)
        {
            if (this.printSelection == PrintSelection.输入提示 && Parameter.printmode != Printmode.design)
            {
                return;
            }
            bool transformed = false;
            // Falls back to a default font so that measuring below never gets a null font.
            if (this.font == null)
            {
                this.font = new Font("宋体", 11f);
            }
            string formatText = this.getFormatText();
            // A positive format length pads integer text with leading zeros to that many digits,
            // as Counter does. Text that is not an integer is left alone.
            if (this.formatlength > 0 && this.text.Length > 0)
            {
                string lengthFormat = "{0:D" + this.formatlength.ToString() + "}";
                try
                {
                    long number = Convert.ToInt64(formatText);
                    formatText = string.Format(lengthFormat, number);
                }
                catch { }
            }
            // Outside design mode, an empty result draws nothing at all, not even the prefix and
            // suffix.
            if (formatText == "" && Parameter.printmode != Printmode.design)
            {
                return;
            }
            string text = prefix + formatText + suffix;
            SizeF size;
            // In design mode a check-box element shows "□" in place of its value. The measurements
            // below happen before PageUnit is switched to millimetres, so they are in the unit g
            // already had.
            if (Parameter.printmode == Printmode.design)
            {
                if (this.ischeckbox)
                {
                    text = "□";
                }
                if (this.textchange)
                {
                    if (!this.multiline && !this.verticaltext)
                    {
                        // Height comes from a fixed two-character sample, so it matches the font's
                        // line height whatever the text is. Width only grows to fit the text,
                        // never shrinks.
                        this.height = g.MeasureString("宋体", this.font).ToSize().Height;
                        int textWidth = (int)g.MeasureString(text, this.font).Width;
                        if (this.width < textWidth)
                        {
                            this.width = textWidth;
                        }
                    }
                    // Clearing the flag keeps later manual resizes from being undone at the next
                    // paint.
                    this.textchange = false;
                }
            }
            // savedTransform keeps the caller's transform for the end. baseTransform follows each
            // later scale or rotation, so that vertical text can rotate single characters and then
            // return to the object's own transform.
            Matrix savedTransform = g.Transform;
            Matrix baseTransform = g.Transform;
            GraphicsState state = g.Save();
            g.PageUnit = GraphicsUnit.Millimeter;
            // Position and size are converted to millimetres; with ratex 0.25, left 200 becomes
            // posX 50. fwidth and fheight are stored here for measureLines and adjustFont.
            float posX = this.left * Parameter.ratex;
            float posY = this.top * Parameter.ratey;
            this.fwidth = this.width * Parameter.ratex;
            this.fheight = this.height * Parameter.ratey;
            // Zoom scales the whole coordinate system, so positions stay unscaled and the
            // transform applies the zoom.
            if (Parameter.scale != 1f)
            {
                g.ScaleTransform(Parameter.scale, Parameter.scale);
                transformed = true;
                baseTransform = g.Transform;
            }
            // Rotates about the centre of the box, so rotated text turns in place instead of
            // swinging around the page origin.
            if (this.angle != 0f)
            {
                Matrix rotation = g.Transform;
                rotation.RotateAt(this.angle, new PointF(posX + (this.fwidth / 2f), posY + (this.fheight / 2f)));
                g.Transform = rotation;
                transformed = true;
                baseTransform = g.Transform;
            }
            float scaleX = 1f;
            if (!this.verticaltext)
            {
                if (this.alignment == DrawObject.Alignment.左对齐)
                {
                    if (!this.multiline)
                    {
                        if (this.charPitch == 0f)
                        {
                            size = g.MeasureString(text, this.font);
                            float measuredWidth = size.Width / Parameter.ratex;
                            // Single-line text wider than the box plus one design unit is squeezed
                            // horizontally to fit, but only when no fixed compression is set.
                            // Width 100 and a measured 150 give scaleX 0.667, with a floor of 0.1.
                            if (measuredWidth > (this.width + 1) && this.compression == 0f)
                            {
                                scaleX = ((float) this.width) / measuredWidth;
                                if (scaleX < 0.1)
                                {
                                    scaleX = 0.1f;
                                }
                                g.ScaleTransform(scaleX, 1f);
                                transformed = true;
                                // ScaleTransform also shrinks the x position, so left is divided
                                // by scaleX first: (100/0.667)*ratex drawn at 0.667 lands back at
                                // 100*ratex, and the text still starts at the box's left edge.
                                float drawX = (((float) this.left) / scaleX) * Parameter.ratex;
                                g.DrawString(text, this.font, new SolidBrush(this.Color), drawX, posY);
                            }
                            else if (this.compression > 0f)
                            {
                                // A fixed compression applies even when the text already fits, and
                                // uses the same divide-by-scale trick to keep the left edge in
                                // place.
                                scaleX = this.compression;
                                if (scaleX < 0.1)
                                {
                                    scaleX = 0.1f;
                                }
                                g.ScaleTransform(scaleX, 1f);
                                transformed = true;
                                float drawX = (this.left / scaleX) * Parameter.ratex;
                                g.DrawString(text, this.font, new SolidBrush(this.Color), drawX, posY);
                            }
                            else
                            {
                                g.DrawString(text, this.font, new SolidBrush(this.Color), posX, posY);
                            }
                        }
                        else
                        {
                            StringFormat charFormat = new StringFormat();
                            charFormat.Alignment = StringAlignment.Near;
                            float charX = posX;
                            for (int i = 0; i < text.Length; i++)
                            {
                                string ch = text[i].ToString();
                                // With character pitch, each character is measured with
                                // GenericTypographic (no padding) and advanced by its width plus
                                // the pitch in millimetres. Width 1000 only serves as a
                                // generous layout limit.
                                size = g.MeasureString(ch, this.font, 1000, StringFormat.GenericTypographic);
                                float charWidth = size.Width;
                                // Each character gets its own cell starting at charX, which moves
                                // right by the measured glyph width plus charPitch.
                                RectangleF cell = new RectangleF(charX, posY, this.fwidth, this.fheight);
                                charX = (charX + charWidth) + this.charPitch;
                                g.DrawString(ch, this.font, new SolidBrush(this.Color), cell, charFormat);
                            }
                        }
                    }
                    else if (this.maxlength > 0f)
                    {
                        // Wrapped text with a fixed line step. avgCharWidth serves as a right
                        // margin when breaking lines, and the block height (line count times step)
                        // places the block vertically.
                        Font lineFont = this.font;
                        int length = text.Length;
                        int index = 0;
                        float lineY = this.top * Parameter.ratey;
                        size = g.MeasureString(text, lineFont);
                        float avgCharWidth = size.Width / ((float) text.Length);
                        float blockHeight = this.measureLines(text, lineFont, avgCharWidth, g) * this.maxlength;
                        if (this.verticalalignment == DrawObject.VerticalAlignment.垂直居中)
                        {
                            // Centring puts the block's middle at the box's middle: with fheight
                            // 30 and a block of 20, the first line starts 5 mm below the top.
                            lineY = (lineY + (this.fheight / 2f)) - (blockHeight / 2f);
                        }
                        else if (this.verticalalignment == DrawObject.VerticalAlignment.底端对齐)
                        {
                            lineY = (lineY + this.fheight) - blockHeight;
                        }
                        // Builds each line greedily, one character at a time, with no word breaks.
                        // A line ends with the first character that brings it to fwidth minus
                        // avgCharWidth. measureLines uses the same rule, so the counted and drawn
                        // lines stay equal only while both keep it. Lines are not clipped at the
                        // box bottom.
                        while (index < length)
                        {
                            string line = "";
                            do
                            {
                                if (index >= length)
                                {
                                    break;
                                }
                                line = line + text[index++].ToString();
                                size = g.MeasureString(line, lineFont);
                            }
                            while (size.Width < (this.fwidth - avgCharWidth));
                            g.DrawString(line, lineFont, new SolidBrush(this.Color), posX, lineY);
                            lineY += this.maxlength;
                        }
                    }
                    else
                    {
                        // Wrapped text with automatic line height. adjustFont shrinks the font
                        // until the text fits, and GDI+ does the wrapping inside the rectangle.
                        // measureLines only estimates the block height for the vertical offset.
                        Font fitFont = this.adjustFont(text, g);
                        float lineY = this.top * Parameter.ratey;
                        size = g.MeasureString(text, fitFont);
                        float totalWidth = size.Width;
                        size = g.MeasureString("宋体", fitFont);
                        float lineHeight = size.Height;
                        float avgCharWidth = totalWidth / ((float) text.Length);
                        float blockHeight = this.measureLines(text, fitFont, avgCharWidth, g) * lineHeight;
                        if (this.verticalalignment == DrawObject.VerticalAlignment.垂直居中)
                        {
                            lineY = (lineY + (this.fheight / 2f)) - (blockHeight / 2f);
                        }
                        else if (this.verticalalignment == DrawObject.VerticalAlignment.底端对齐)
                        {
                            lineY = (lineY + this.fheight) - blockHeight;
                        }
                        StringFormat nearFormat = new StringFormat();
                        nearFormat.Alignment = StringAlignment.Near;
                        RectangleF area = new RectangleF(posX, lineY, this.fwidth, this.fheight);
                        g.DrawString(text, fitFont, new SolidBrush(this.Color), area, nearFormat);
                    }
                }
                else if (this.alignment == DrawObject.Alignment.居中)
                {
                    // Centred single-line text. Overflow without compression is squeezed like the
                    // left-aligned case, with one extra unit of width as slack.
                    StringFormat centerFormat = new StringFormat();
                    centerFormat.Alignment = StringAlignment.Center;
                    RectangleF area = new RectangleF(posX, posY, this.fwidth, this.fheight);
                    if (this.charPitch == 0f)
                    {
                        if (!this.multiline)
                        {
                            size = g.MeasureString(text, this.font);
                            float textWidth = size.Width;
                            if (textWidth > this.fwidth && this.compression == 0f)
                            {
                                textWidth++;
                                scaleX = this.fwidth / textWidth;
                                if (scaleX < 0.1)
                                {
                                    scaleX = 0.1f;
                                }
                                g.ScaleTransform(scaleX, 1f);
                                transformed = true;
                                // The rectangle starts at posX/scaleX with the unscaled text
                                // width, so after squeezing it covers exactly the box. With fwidth
                                // 20 and a measured 25 (26 with slack), scaleX is 0.769 and
                                // 26*0.769 = 20 mm.
                                float drawX = posX / scaleX;
                                area = new RectangleF(drawX, posY, textWidth, this.fheight);
                                g.DrawString(text, this.font, new SolidBrush(this.Color), area, centerFormat);
                            }
                            else if (this.compression > 0f)
                            {
                                // Centring under a fixed compression works in design units. With
                                // left 100, width 80, a text width of 60 and compression 0.5, the
                                // scaled width is 30 and the start is 100+40-15 = 125. That is
                                // divided by 0.5 before drawing so the scale brings it back to
                                // 125.
                                textWidth /= Parameter.ratex;
                                scaleX = this.compression;
                                if (scaleX < 0.1)
                                {
                                    scaleX = 0.1f;
                                }
                                g.ScaleTransform(scaleX, 1f);
                                transformed = true;
                                float scaledWidth = textWidth * scaleX;
                                float drawX = (((this.left + (this.width / 2)) - (scaledWidth / 2f)) / scaleX) * Parameter.ratex;
                                g.DrawString(text, this.font, new SolidBrush(this.Color), drawX, posY);
                            }
                            else
                            {
                                g.DrawString(text, this.font, new SolidBrush(this.Color), area, centerFormat);
                            }
                        }
                        else
                        {
                            Font fitFont = this.adjustFont(text, g);
                            float lineY = this.top * Parameter.ratey;
                            size = g.MeasureString(text, fitFont);
                            float totalWidth = size.Width;
                            size = g.MeasureString("宋体", fitFont);
                            float lineHeight = size.Height;
                            float avgCharWidth = totalWidth / ((float) text.Length);
                            float blockHeight = this.measureLines(text, fitFont, avgCharWidth, g) * lineHeight;
                            if (this.verticalalignment == DrawObject.VerticalAlignment.垂直居中)
                            {
                                lineY = (lineY + (this.fheight / 2f)) - (blockHeight / 2f);
                            }
                            else if (this.verticalalignment == DrawObject.VerticalAlignment.底端对齐)
                            {
                                lineY = (lineY + this.fheight) - blockHeight;
                            }
                            area = new RectangleF(posX, lineY, this.fwidth, this.fheight);
                            centerFormat.Alignment = StringAlignment.Center;
                            g.DrawString(text, fitFont, new SolidBrush(this.Color), area, centerFormat);
                        }
                    }
                    else
                    {
                        // Centred text with pitch: the run's total width is the padding-free glyph
                        // width plus pitch between characters. The area's right edge is set where
                        // the centred run must end, so with fwidth 40 and a run of 20 the edge is
                        // at 30.
                        size = g.MeasureString(text, this.font, 1000, StringFormat.GenericTypographic);
                        float totalWidth = size.Width;
                        int count = text.Length;
                        totalWidth += (count - 1) * this.charPitch;
                        centerFormat.Alignment = StringAlignment.Far;
                        float areaWidth = (this.fwidth / 2f) + (totalWidth / 2f);
                        RectangleF charArea = new RectangleF(posX, posY, areaWidth, this.fheight);
                        // Characters are drawn right to left, each right-aligned at the area's
                        // current right edge. The edge then moves left by that character's width
                        // plus the pitch.
                        for (int i = text.Length - 1; i >= 0; i--)
                        {
                            string ch = text[i].ToString();
                            g.DrawString(ch, this.font, new SolidBrush(this.Color), charArea, centerFormat);
                            size = g.MeasureString(ch, this.font, 1000, StringFormat.GenericTypographic);
                            float charWidth = size.Width;
                            charArea.Width = (charArea.Width - charWidth) - this.charPitch;
                        }
                    }
                }
                else if (this.alignment == DrawObject.Alignment.右对齐)
                {
                    // Right-aligned text; the wrapped case repeats the left-aligned auto-fit path
                    // with Far alignment.
                    StringFormat farFormat = new StringFormat();
                    farFormat.Alignment = StringAlignment.Far;
                    if (this.charPitch == 0f)
                    {
                        if (!this.multiline)
                        {
                            RectangleF area = new RectangleF(posX, posY, this.fwidth, this.fheight);
                            g.DrawString(text, this.font, new SolidBrush(this.Color), area, farFormat);
                        }
                        else
                        {
                            Font fitFont = this.adjustFont(text, g);
                            float lineY = this.top * Parameter.ratey;
                            size = g.MeasureString(text, fitFont);
                            float totalWidth = size.Width;
                            size = g.MeasureString("宋体", fitFont);
                            float lineHeight = size.Height;
                            float avgCharWidth = totalWidth / ((float) text.Length);
                            float blockHeight = this.measureLines(text, fitFont, avgCharWidth, g) * lineHeight;
                            if (this.verticalalignment == DrawObject.VerticalAlignment.垂直居中)
                            {
                                lineY = (lineY + (this.fheight / 2f)) - (blockHeight / 2f);
                            }
                            else if (this.verticalalignment == DrawObject.VerticalAlignment.底端对齐)
                            {
                                lineY = (lineY + this.fheight) - blockHeight;
                            }
                            RectangleF area = new RectangleF(posX, lineY, this.fwidth, this.fheight);
                            g.DrawString(text, fitFont, new SolidBrush(this.Color), area, farFormat);
                        }
                    }
                    else
                    {
                        RectangleF area = new RectangleF(posX, posY, this.fwidth, this.fheight);
                        // Here the right edge moves left by charPitch alone, not by glyph width.
                        // So in this mode charPitch is the full distance between character
                        // positions, like fixed cells, and the accounting formats preset it that
                        // way.
                        for (int i = text.Length - 1; i >= 0; i--)
                        {
                            string ch = text[i].ToString();
                            g.DrawString(ch, this.font, new SolidBrush(this.Color), area, farFormat);
                            area.Width -= this.charPitch;
                        }
                    }
                }
            }
            else
            {
                // Vertical text. Column spacing is 1.3 times the width of a fixed two-character
                // sample, and the row step is the sample height unless 行高 sets a fixed step.
                size = g.MeasureString("宋体", this.font);
                float charW = size.Width;
                size = g.MeasureString("宋体", this.font);
                float charH = size.Height;
                float lineStep = charH;
                if (this.maxlength > 0f)
                {
                    lineStep = this.maxlength;
                }
                float columnStep = charW * 1.3f;
                int count = text.Length;
                int index = -1;
                // Left-aligned vertical text fills columns from left to right, each from top to
                // bottom.
                if (this.alignment == DrawObject.Alignment.左对齐)
                {
                    index = 0;
                    float columnX = posX;
                    while (index < count)
                    {
                        float rowY = posY;
                        bool afterRotated = false;
                        int startIndex = index;
                        // A character is placed only while a full row step still fits above the
                        // box bottom.
                        while ((rowY < (posY + this.fheight - lineStep)) && (index < count))
                        {
                            string ch = text[index++].ToString();
                            float rotatedHeight = 0f;
                            // Characters IsChinese rejects, such as Latin letters and digits, are
                            // turned 90 degrees about a point near the character's centre. They
                            // advance by 0.6 of their measured width, and the transform is reset
                            // to baseTransform right away so the next character is upright again.
                            if (!this.IsChinese(ch))
                            {
                                if (!this.verticalnotrotate)
                                {
                                    afterRotated = true;
                                    size = g.MeasureString(ch, this.font);
                                    rotatedHeight = size.Width * 0.6f;
                                    Matrix rotation = g.Transform;
                                    rotation.RotateAt(90f, new PointF(columnX + (charW / 2f), rowY + (charH * 0.45f)));
                                    g.Transform = rotation;
                                    g.DrawString(ch, this.font, new SolidBrush(this.Color), columnX, rowY - (rotatedHeight / 2f));
                                    g.Transform = baseTransform;
                                    rowY += rotatedHeight;
                                }
                                else
                                {
                                    g.DrawString(ch, this.font, new SolidBrush(this.Color), columnX + (charW / 4f), rowY);
                                    rowY += lineStep;
                                }
                            }
                            else
                            {
                                // The first upright character after a rotated run gets an extra
                                // half row step as a gap.
                                if (afterRotated)
                                {
                                    rowY += lineStep / 2f;
                                    afterRotated = false;
                                }
                                g.DrawString(ch, this.font, new SolidBrush(this.Color), columnX, rowY);
                                rowY += lineStep;
                            }
                        }
                        columnX += columnStep;
                        // If a column took no character, because the box is shorter than one row
                        // step, the loop stops here; without this it would add empty columns
                        // forever.
                        if (startIndex == index)
                        {
                            break;
                        }
                    }
                }
                else if (this.alignment == DrawObject.Alignment.右对齐)
                {
                    index = 0;
                    // Right-aligned vertical text starts one column step in from the right edge
                    // and fills columns from right to left.
                    float columnX = (posX + this.fwidth) - columnStep;
                    while (index < count)
                    {
                        float rowY = posY;
                        bool afterRotated = false;
                        int startIndex = index;
                        while ((rowY < (posY + this.fheight - lineStep)) && (index < count))
                        {
                            string ch = text[index++].ToString();
                            float rotatedHeight = 0f;
                            if (!this.IsChinese(ch))
                            {
                                if (!this.verticalnotrotate)
                                {
                                    afterRotated = true;
                                    size = g.MeasureString(ch, this.font);
                                    rotatedHeight = size.Width * 0.6f;
                                    Matrix rotation = g.Transform;
                                    rotation.RotateAt(90f, new PointF(columnX + (charW / 2f), rowY + (charH * 0.45f)));
                                    g.Transform = rotation;
                                    g.DrawString(ch, this.font, new SolidBrush(this.Color), columnX, rowY - (rotatedHeight / 2f));
                                    g.Transform = baseTransform;
                                    rowY += rotatedHeight;
                                }
                                else
                                {
                                    g.DrawString(ch, this.font, new SolidBrush(this.Color), columnX + (charW / 4f), rowY);
                                    rowY += lineStep;
                                }
                            }
                            else
                            {
                                if (afterRotated)
                                {
                                    rowY += lineStep / 2f;
                                    afterRotated = false;
                                }
                                g.DrawString(ch, this.font, new SolidBrush(this.Color), columnX, rowY);
                                rowY += lineStep;
                            }
                        }
                        columnX -= columnStep;
                        if (startIndex == index)
                        {
                            break;
                        }
                    }
                }
                else if (this.alignment == DrawObject.Alignment.居中)
                {
                    // Centred vertical text needs two passes. The first counts columns with the
                    // same advance rules but draws nothing, and the second draws. Both passes must
                    // keep identical advance rules, or the count no longer matches the drawn
                    // width.
                    index = 0;
                    float columnX = (posX + this.fwidth) - columnStep;
                    int columns = 0;
                    while (index < count)
                    {
                        float rowY = posY;
                        bool afterRotated = false;
                        columns++;
                        int startIndex = index;
                        while ((rowY < (posY + this.fheight - lineStep)) && (index < count))
                        {
                            string ch = text[index++].ToString();
                            float rotatedHeight = 0f;
                            if (!this.IsChinese(ch))
                            {
                                if (!this.verticalnotrotate)
                                {
                                    afterRotated = true;
                                    size = g.MeasureString(ch, this.font);
                                    rotatedHeight = size.Width * 0.6f;
                                    rowY += rotatedHeight;
                                }
                                else
                                {
                                    rowY += lineStep;
                                }
                            }
                            else
                            {
                                if (afterRotated)
                                {
                                    rowY += lineStep / 2f;
                                    afterRotated = false;
                                }
                                rowY += lineStep;
                            }
                        }
                        columnX -= columnStep;
                        if (startIndex == index)
                        {
                            break;
                        }
                    }
                    index = 0;
                    float totalWidth = columns * columnStep;
                    // The first column starts so that the whole block is centred. With fwidth 40,
                    // two columns and a step of 10, the total is 20 and the first column is at
                    // posX+20; the columns then span posX+10 to posX+30.
                    columnX = ((posX + (this.fwidth / 2f)) + (totalWidth / 2f)) - columnStep;
                    while (index < count)
                    {
                        float rowY = posY;
                        bool afterRotated = false;
                        int startIndex = index;
                        while ((rowY < (posY + this.fheight - lineStep)) && (index < count))
                        {
                            string ch = text[index++].ToString();
                            float rotatedHeight = 0f;
                            if (!this.IsChinese(ch))
                            {
                                if (!this.verticalnotrotate)
                                {
                                    afterRotated = true;
                                    size = g.MeasureString(ch, this.font);
                                    rotatedHeight = size.Width * 0.6f;
                                    Matrix rotation = g.Transform;
                                    rotation.RotateAt(90f, new PointF(columnX + (charW / 2f), rowY + (charH * 0.45f)));
                                    g.Transform = rotation;
                                    g.DrawString(ch, this.font, new SolidBrush(this.Color), columnX, rowY - (rotatedHeight / 2f));
                                    g.Transform = baseTransform;
                                    rowY += rotatedHeight;
                                }
                                else
                                {
                                    g.DrawString(ch, this.font, new SolidBrush(this.Color), columnX + (charW / 4f), rowY);
                                    rowY += lineStep;
                                }
                            }
                            else
                            {
                                if (afterRotated)
                                {
                                    rowY += lineStep / 2f;
                                    afterRotated = false;
                                }
                                g.DrawString(ch, this.font, new SolidBrush(this.Color), columnX, rowY);
                                rowY += lineStep;
                            }
                        }
                        columnX -= columnStep;
                        if (startIndex == index)
                        {
                            break;
                        }
                    }
                }
            }
            // Design-mode markers: a small square and circle for a locked element, and a dotted
            // blue line under a data-bound box. x values are divided by scaleX because a
            // horizontal squeeze transform may still be active.
            if (Parameter.printmode == Printmode.design)
            {
                if (base.Islock)
                {
                    SolidBrush brush = new SolidBrush(Color.Black);
                    g.FillRectangle(brush, (posX - 1f) / scaleX, posY, 2f / scaleX, 2f);
                    Pen pen = new Pen(Color.Black, 1f * Parameter.ratex);
                    pen.DashStyle = this.dashStyle;
                    g.DrawEllipse(pen, new RectangleF((posX - 0.5f) / scaleX, posY - 1f, 1f / scaleX, 1f));
                }
                if (this.field != DrawObject.Fields.无)
                {
                    Pen linePen = new Pen(Color.Blue, 1f * Parameter.ratex);
                    linePen.DashStyle = DashStyle.Dot;
                    g.DrawLine(linePen, posX / scaleX, posY + this.fheight, (posX + this.fwidth) / scaleX, posY + this.fheight);
                }
            }
            // The transform is reset before Restore because the transform changes above were made
            // after Save.
            if (transformed)
            {
                g.Transform = savedTransform;
            }
            g.Restore(state);
        }

        /// <summary>
        /// Counts lines with the same greedy rule that Draw uses for wrapped lines, against the
        /// current fwidth. Ignoring padding, with 3 mm characters, fwidth 20 and adjust 3, a line
        /// holds 6 characters (18 mm ≥ 17), so 14 characters give 3 lines. Empty text gives 0.
        /// </summary>
        private int measureLines(string pretext, Font newfont, float adjust, Graphics g)
        {
            int index = 0;
            int length = pretext.Length;
            int lines = 0;
            while (index < length)
            {
                string line = "";
                while (index < length)
                {
                    line = line + pretext[index++].ToString();
                    SizeF size = g.MeasureString(line, newfont);
                    if (size.Width >= (this.fwidth - adjust))
                    {
                        break;
                    }
                }
                lines++;
            }
            return lines;
        }

        /// <summary>
        /// A character counts as Chinese if it is "√", or if it takes 2 bytes in the Chinese ANSI
        /// code page (936).
        /// </summary>
        private bool IsChinese(string ch)
        {
            if (ch == "√")
            {
                return true;
            }
            // In that code page ASCII letters, digits and punctuation take one byte, so vertical
            // text turns them sideways unless 竖排数字不旋转 is set.
            if (Encoding.GetEncoding(936).GetBytes(ch).Length == 2)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns a font small enough for the text to fit in the box. The font steps down 0.5
        /// points at a time while the number of whole lines times fwidth is less than the text
        /// width, and stops before going below 3 points. If it already fits, the element's own font
        /// object is returned.
        /// </summary>
        public Font adjustFont(string t, Graphics g)
        {
            float width = g.MeasureString(t, this.font).Width;
            float height = g.MeasureString("宋体", this.font).Height;
            // Fitting lines is fheight divided by line height, truncated: fheight 10 and line
            // height 4 give 2 lines, room for 40 mm at fwidth 20. A box shorter than one line
            // gives 0, so the font shrinks to the floor.
            int lineCount = (int) (this.fheight / height);
            Font font = this.font;
            while ((lineCount * this.fwidth) < width)
            {
                float size = font.Size - 0.5f;
                if (size < 3f)
                {
                    break;
                }
                font = new Font(this.font.Name, size, this.font.Style);
                width = g.MeasureString(t, font).Width;
                height = g.MeasureString("宋体", font).Height;
                lineCount = (int) (this.fheight / height);
            }
            return font;
        }

        /// <summary>
        /// Like adjustFont, but the line count comes from the fixed step in maxlength, rounded half
        /// up, and stays fixed while the font shrinks; the floor is 6 points. fheight 25 with step
        /// 6 gives 4.17+0.5, so 4 lines.
        /// </summary>
        public Font adjustFont_fixLineHeight(string t, Graphics g)
        {
            float textWidth = g.MeasureString(t, this.font).Width;
            float lineHeight = this.maxlength;
            float lines = this.fheight / lineHeight;
            float rounding = 0.5f;
            int lineCount = (int) (lines + rounding);
            Font font = this.font;
            while ((lineCount * this.fwidth) < textWidth)
            {
                float size = font.Size - 0.5f;
                if (size < 6f)
                {
                    break;
                }
                font = new Font(this.font.Name, size, this.font.Style);
                textWidth = g.MeasureString(t, font).Width;
                lineCount = (int) (lines + rounding);
            }
            return font;
        }

        /// <summary>
        /// Setting a column also writes a placeholder "({name})" into text, and 无 leaves text
        /// alone. This is the reverse of the constructor's mapping: 28 gives high 1 and low 2, so
        /// "AB". For 52 the low part is 0, which becomes high 1 and low 26, so "AZ".
        /// </summary>
        [Description("指定栏号在打印时将用表格中对应栏数据代替内容(变量),无则不替换(固定文字)")]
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
                    int index = Convert.ToInt32((DrawObject.Fields)this.field);
                    if (index <= 26)
                    {
                        char ch = Convert.ToChar(index + 64);
                        this.text = "({" + Convert.ToString(ch) + "})";
                    }
                    else
                    {
                        int high = index / 26;
                        int low = index % 26;
                        if (low == 0)
                        {
                            high--;
                            low = 26;
                        }
                        this.text = "({" + Convert.ToChar(high + 64).ToString() + Convert.ToChar(low + 64).ToString() + "})";
                    }
                }
            }
        }

        public Font 字体
        {
            get
            {
                return this.font;
            }
            set
            {
                // Only left-aligned horizontal text re-measures its box after a font change; other
                // layouts keep their size.
                this.font = value;
                if ((this.alignment == DrawObject.Alignment.左对齐) && !this.verticaltext)
                {
                    this.textchange = true;
                }
            }
        }

        [Description("当为固定文字时(栏号为无),文字内容")]
        public string 文字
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

        public override int 左边距
        {
            get
            {
                return this.left;
            }
            set
            {
                this.left = value;
            }
        }
        /// <summary>
        /// 0 selects the auto-fitting font for wrapped text, and a positive value is a fixed line
        /// step in millimetres.
        /// </summary>
        [Description("多行文本时每行的高度，若设为0，行高自动设置")]
        public float 行高
        {
            get
            {
                return this.maxlength;
            }
            set
            {
                this.maxlength = value;
            }
        }

        public override int 上边距
        {
            get
            {
                return this.top;
            }
            set
            {
                this.top = value;
            }
        }

        [TypeConverter(typeof(AngleItem)), Description("rotate angle")]
        public double 旋转角度
        {
            get
            {
                return (double) this.angle;
            }
            set
            {
                this.angle = (float) value;
            }
        }

        [Description("若使字体变窄，设值为 0-1之间的小数")]
        public float 字宽压缩比
        {
            get
            {
                return this.compression;
            }
            set
            {
                this.compression = value;
            }
        }

        /// <summary>
        /// Read-only display of the position in millimetres, rounded to one decimal: left 123 with
        /// ratex 0.25 gives "30.8mm".
        /// </summary>
        public string X坐标
        {
            get
            {
                float mm = ((float)this.left) * Parameter.ratex;
                mm = (float) Math.Round((double) mm, 1);
                return (mm.ToString() + "mm");
            }
        }

        public string Y坐标
        {
            get
            {
                float mm = ((float) this.top) * Parameter.ratey;
                mm = (float) Math.Round((double) mm, 1);
                return (mm.ToString() + "mm");
            }
        }

        public DrawObject.Format 格式
        {
            get
            {
                return this.format;
            }
            // The two accounting formats preset right alignment, a character step, a width and
            // placeholder text. They clear textchange so the next design Draw does not re-measure
            // over these values.
            set
            {
                this.format = value;
                if (this.format == DrawObject.Format.大写会计专用)
                {
                    this.文字对齐 = DrawObject.Alignment.右对齐;
                    this.字符间距 = 8f;
                    this.width = 350;
                    this.text = "({C3})";
                    this.textchange = false;
                }
                else if (this.format == DrawObject.Format.会计专用)
                {
                    this.文字对齐 = DrawObject.Alignment.右对齐;
                    this.字符间距 = 5f;
                    this.width = 138;
                    this.text = "({C3})";
                    this.textchange = false;
                }
            }
        }

        public int 数字格式化长度
        {
            get
            {
                return this.formatlength;
            }
            set
            {
                this.formatlength = value;
            }
        }

        public DrawObject.Alignment 文字对齐
        {
            get
            {
                return this.alignment;
            }
            set
            {
                this.alignment = value;
            }
        }

        public DrawObject.VerticalAlignment 垂直对齐
        {
            get
            {
                return this.verticalalignment;
            }
            set
            {
                // Choosing a vertical alignment forces multiline on. The field is set directly, so
                // the height growth of the 多行文本 setter does not happen.
                if (!this.multiline)
                {
                    this.multiline = true;
                }
                this.verticalalignment = value;
            }
        }

        [Description("开单中使用，默认值可以设置为:页码,总页数")]
        public string 默认值
        {
            get
            {
                return this.defaultvalue;
            }
            set
            {
                this.defaultvalue = value;
            }
        }

        public int 宽度
        {
            get
            {
                return this.width;
            }
            set
            {
                this.width = value;
            }
        }

        public int 高度
        {
            get
            {
                return this.height;
            }
            set
            {
                this.height = value;
            }
        }

        /// <summary>
        /// Eight resize handles, matching the cases in GetHandle, GetHandleCursor and MoveHandleTo.
        /// </summary>
        public override int HandleCount
        {
            get
            {
                return 8;
            }
        }

        /// <summary>
        /// Handles are numbered clockwise from the top-left corner: 1 to 8 are top-left,
        /// top-middle, top-right, right-middle, bottom-right, bottom-middle, bottom-left and
        /// left-middle. Any other number returns the top-left corner.
        /// </summary>
        public override Point GetHandle(int handleNumber)
        {
            Rectangle bounds = new Rectangle(this.left, this.top, this.width, this.height);
            // At 90 or 270 degrees the box is swapped around its centre. Width 100 and height 20
            // at the origin give offset 40 and the box (40,-40,20,100), whose centre (50,10) is
            // unchanged.
            if ((angle == 90) || (angle == 270))
            {
                int offset = (bounds.Width - bounds.Height) / 2;
                bounds = new Rectangle(bounds.X + offset, bounds.Y - offset, bounds.Height, bounds.Width);
            }
            int x = bounds.X;
            int y = bounds.Y;
            int centerX = bounds.X + (bounds.Width / 2);
            int centerY = bounds.Y + (bounds.Height / 2);
            switch (handleNumber)
            {
                case 1:
                    x = bounds.X;
                    y = bounds.Y;
                    break;

                case 2:
                    x = centerX;
                    y = bounds.Y;
                    break;

                case 3:
                    x = bounds.Right;
                    y = bounds.Y;
                    break;

                case 4:
                    x = bounds.Right;
                    y = centerY;
                    break;

                case 5:
                    x = bounds.Right;
                    y = bounds.Bottom;
                    break;

                case 6:
                    x = centerX;
                    y = bounds.Bottom;
                    break;

                case 7:
                    x = bounds.X;
                    y = bounds.Bottom;
                    break;

                case 8:
                    x = bounds.X;
                    y = centerY;
                    break;
            }
            // Handle points are returned in screen units, zoomed and rounded.
            float scaledX = ((float)x) * Parameter.scale;
            float scaledY = ((float)y) * Parameter.scale;
            x = Convert.ToInt32(scaledX);
            y = Convert.ToInt32(scaledY);
            return new Point(x, y);
        }

        public override int HitTest(Point point)
        {
            // Handles are checked only on a selected object and win over the body. The result is a
            // handle number, 0 for the body or -1 for a miss.
            if (this.Selected)
            {
                for (int i = 1; i <= this.HandleCount; i++)
                {
                    if (this.GetHandleRectangle(i).Contains(point))
                    {
                        return i;
                    }
                }
            }
            if (this.PointInObject(point))
            {
                return 0;
            }
            return -1;
        }

        protected override bool PointInObject(Point point)
        {
            Rectangle rect = new Rectangle(this.left, this.top, this.width, this.height);
            // Uses the same centre-preserving swap as GetHandle, so the clickable area matches the
            // drawn handles at 90 and 270 degrees.
            if ((angle == 90) | (angle == 270))
            {
                int x = rect.X;
                int y = rect.Y;
                int height = rect.Width;
                int width = rect.Height;
                x = Convert.ToInt32((x + ((height - width) / 2)) * Parameter.scale);
                y = Convert.ToInt32((y - ((height - width) / 2)) * Parameter.scale);
                height = Convert.ToInt32(rect.Width * Parameter.scale);
                width = Convert.ToInt32(rect.Height * Parameter.scale);
                Rectangle rotated = new Rectangle(x, y, width, height);
                return rotated.Contains(point);
            }
            int scaledX = rect.X;
            int scaledY = rect.Y;
            scaledX = Convert.ToInt32(scaledX * Parameter.scale);
            scaledY = Convert.ToInt32(scaledY * Parameter.scale);
            int scaledWidth = Convert.ToInt32(rect.Width * Parameter.scale);
            int scaledHeight = Convert.ToInt32(rect.Height * Parameter.scale);
            Rectangle scaled = new Rectangle(scaledX, scaledY, scaledWidth, scaledHeight);
            return scaled.Contains(point);
        }

        /// <summary>
        /// Corners get diagonal cursors, top and bottom middles vertical, left and right middles
        /// horizontal.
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
            }
            return Cursors.Default;
        }

        /// <summary>
        /// Moves only the edges that belong to the dragged handle, after dividing the mouse point
        /// by the zoom to get back to design units. Width or height is not normalised, so dragging
        /// past the opposite edge leaves it negative.
        /// </summary>
        public override void MoveHandleTo(Point point, int handleNumber)
        {
            Rectangle rectangle = new Rectangle(this.left, this.top, this.width, this.height);
            if ((angle == 90) || (angle == 270))
            {
                int offset = (rectangle.Width - rectangle.Height) / 2;
                rectangle = new Rectangle(rectangle.Left + offset, rectangle.Top - offset, rectangle.Height, rectangle.Width);
            }
            int left = rectangle.Left;
            int top = rectangle.Top;
            int right = rectangle.Right;
            int bottom = rectangle.Bottom;
            int newWidth = right - left;
            int newHeight = bottom - top;
            switch (handleNumber)
            {
                case 1:
                    top = Convert.ToInt32(point.Y / Parameter.scale);
                    newHeight = bottom - top;
                    left = Convert.ToInt32(point.X / Parameter.scale);
                    newWidth = right - left;
                    break;

                case 2:
                    top = Convert.ToInt32(point.Y / Parameter.scale);
                    newHeight = bottom - top;
                    break;

                case 3:
                    top = Convert.ToInt32(point.Y / Parameter.scale);
                    newHeight = bottom - top;
                    right = Convert.ToInt32(point.X / Parameter.scale);
                    newWidth = right - left;
                    break;

                case 4:
                    right = Convert.ToInt32(point.X / Parameter.scale);
                    newWidth = right - left;
                    break;

                case 5:
                    right = Convert.ToInt32(point.X / Parameter.scale);
                    newWidth = right - left;
                    bottom = Convert.ToInt32(point.Y / Parameter.scale);
                    newHeight = bottom - top;
                    break;

                case 6:
                    bottom = Convert.ToInt32(point.Y / Parameter.scale);
                    newHeight = bottom - top;
                    break;

                case 7:
                    bottom = Convert.ToInt32(point.Y / Parameter.scale);
                    newHeight = bottom - top;
                    left = Convert.ToInt32(point.X / Parameter.scale);
                    newWidth = right - left;
                    break;

                case 8:
                    left = Convert.ToInt32(point.X / Parameter.scale);
                    newWidth = right - left;
                    break;

                default:
                    break;
            }
            // Reverses the swap from GetHandle. The unchanged rotated box (40,-40,20,100) gives
            // offset (100-20)/2 = 40 and so returns to left 0, top 0, width 100, height 20.
            if ((angle == 90) || (angle == 270))
            {
                int offset = (newHeight - newWidth) / 2;
                this.left = left - offset;
                this.top = top + offset;
                this.width = newHeight;
                this.height = newWidth;
            }
            else
            {
                this.left = left;
                this.top = top;
                this.width = newWidth;
                this.height = newHeight;
            }
        }

        /// <summary>
        /// Moves by a delta in design units. Clamping happens only at angle 0: a left or top below
        /// -10 snaps to 0, and at zoom 1 a value past the page size snaps to 20 inside it. Left 5
        /// moved by -20 becomes 0, but moved by -12 it stays at -7.
        /// </summary>
        public override void Move(int deltaX, int deltaY)
        {
            this.left += deltaX;
            this.top += deltaY;
            if ((this.left < -10) && (angle == 0))
            {
                this.left = 0;
            }
            if ((Parameter.scale == 1f) && ((this.left > Parameter.pagewidth) && (angle == 0)))
            {
                this.left = Parameter.pagewidth - 20;
            }
            if ((this.top < -10) && (angle == 0))
            {
                this.top = 0;
            }
            if ((Parameter.scale == 1f) && ((this.top > Parameter.pageheight) && (angle == 0)))
            {
                this.top = Parameter.pageheight - 20;
            }
        }

        public override bool IntersectsWith(Rectangle rectangle)
        {
            // A zero-size selection rectangle never selects anything. The test uses the unrotated
            // box, zoomed.
            if ((rectangle.Width == 0) || (rectangle.Height == 0))
            {
                return false;
            }
            int left = Convert.ToInt32(this.left * Parameter.scale);
            int top = Convert.ToInt32(this.top * Parameter.scale);
            int width = Convert.ToInt32(this.width * Parameter.scale);
            int height = Convert.ToInt32(this.height * Parameter.scale);
            Rectangle rect = new Rectangle(left, top, width, height);
            return rect.IntersectsWith(rectangle);
        }

        /// <summary>
        /// Every value goes under its template key plus the order number. The key strings must stay
        /// exactly as LoadFromStream reads them, or saved layouts stop loading.
        /// </summary>
        public override void SaveToStream(SerializationInfo info, int orderNumber)
        {
            info.AddValue(string.Format(CultureInfo.InvariantCulture, entryLeft, new object[] { orderNumber }), this.left);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, entryTop, new object[] { orderNumber }), this.top);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, entryWidth, new object[] { orderNumber }), this.width);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, entryHeight, new object[] { orderNumber }), this.height);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, entryFont, new object[] { orderNumber }), this.font);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, entryCounter, new object[] { orderNumber }), this.counter);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, entrySubstr, new object[] { orderNumber }), this.substr);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, entryAngle, new object[] { orderNumber }), this.angle);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, entryFormat, new object[] { orderNumber }), (int)this.format);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, entryAlignment, new object[] { orderNumber }), (int)this.alignment);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, entryVerticalAlignment, new object[] { orderNumber }), (int)this.verticalalignment);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, entryPrefix, new object[] { orderNumber }), this.prefix);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, entrySuffix, new object[] { orderNumber }), this.suffix);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, entryMaxlength, new object[] { orderNumber }), this.maxlength);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, entryMultiline, new object[] { orderNumber }), this.multiline);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, entryCharPitch, new object[] { orderNumber }), this.charPitch);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, entryFormatLength, new object[] { orderNumber }), this.formatlength);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, entryDelimiter, new object[] { orderNumber }), this.delimiter);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, entryFormatstring, new object[] { orderNumber }), this.formatstring);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, entryInputByHand, new object[] { orderNumber }), this.inputbyhand);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "printselection{0}", new object[] { orderNumber }), (int)this.printSelection);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "ischeckbox{0}", new object[] { orderNumber }), this.ischeckbox);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "defaultvalue{0}", new object[] { orderNumber }), this.defaultvalue);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "lookuptable{0}", new object[] { orderNumber }), this.lookuptable);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "copyref{0}", new object[] { orderNumber }), this.copyref);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "verticaltext{0}", new object[] { orderNumber }), this.verticaltext);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "compression{0}", new object[] { orderNumber }), this.compression);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "verticalnotrotate{0}", new object[] { orderNumber }), this.verticalnotrotate);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "convertdata{0}", new object[] { orderNumber }), this.convertData);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, entryMixField, new object[] { orderNumber }), this.mixfield);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, entryChartemplate, new object[] { orderNumber }), this.chartemplate);
            base.SaveToStream(info, orderNumber);
        }

        /// <summary>
        /// left, top, width and font are read outside the try, so a missing key there reaches the
        /// caller. In the try block the first missing key ends reading, and every field after it
        /// keeps its constructor default. So the read order decides which settings survive a save
        /// that lacks later keys.
        /// </summary>
        public override void LoadFromStream(SerializationInfo info, int orderNumber)
        {
            this.left = info.GetInt32(string.Format(CultureInfo.InvariantCulture, entryLeft, new object[] { orderNumber }));
            this.top = info.GetInt32(string.Format(CultureInfo.InvariantCulture, entryTop, new object[] { orderNumber }));
            this.width = info.GetInt32(string.Format(CultureInfo.InvariantCulture, entryWidth, new object[] { orderNumber }));
            this.font = (Font)info.GetValue(string.Format(CultureInfo.InvariantCulture, entryFont, new object[] { orderNumber }), typeof(Font));
            // When the layout was saved at another resolution, left, top and width are converted
            // here, and height where it is read.
            if (Parameter.requireChange)
            {
                this.left = Parameter.changePixelX(this.left);
                this.top = Parameter.changePixelY(this.top);
                this.width = Parameter.changePixelX(this.width);
            }
            try
            {
                this.angle = (float)info.GetDouble(string.Format(CultureInfo.InvariantCulture, entryAngle, new object[] { orderNumber }));
                this.counter = (Counter)info.GetValue(string.Format(CultureInfo.InvariantCulture, entryCounter, new object[] { orderNumber }), typeof(Counter));
                this.format = (DrawObject.Format)info.GetInt32(string.Format(CultureInfo.InvariantCulture, entryFormat, new object[] { orderNumber }));
                this.prefix = info.GetString(string.Format(CultureInfo.InvariantCulture, entryPrefix, new object[] { orderNumber }));
                this.suffix = info.GetString(string.Format(CultureInfo.InvariantCulture, entrySuffix, new object[] { orderNumber }));
                this.maxlength = (float)info.GetDouble(string.Format(CultureInfo.InvariantCulture, entryMaxlength, new object[] { orderNumber }));
                this.alignment = (DrawObject.Alignment)info.GetInt32(string.Format(CultureInfo.InvariantCulture, entryAlignment, new object[] { orderNumber }));
                this.multiline = info.GetBoolean(string.Format(CultureInfo.InvariantCulture, entryMultiline, new object[] { orderNumber }));
                this.charPitch = (float)info.GetDouble(string.Format(CultureInfo.InvariantCulture, entryCharPitch, new object[] { orderNumber }));
                this.formatlength = info.GetInt32(string.Format(CultureInfo.InvariantCulture, entryFormatLength, new object[] { orderNumber }));
                this.delimiter = info.GetString(string.Format(CultureInfo.InvariantCulture, entryDelimiter, new object[] { orderNumber }));
                this.height = info.GetInt32(string.Format(CultureInfo.InvariantCulture, entryHeight, new object[] { orderNumber }));
                if (Parameter.requireChange)
                {
                    this.height = Parameter.changePixelY(this.height);
                }
                this.formatstring = info.GetString(string.Format(CultureInfo.InvariantCulture, entryFormatstring, new object[] { orderNumber }));
                this.inputbyhand = info.GetBoolean(string.Format(CultureInfo.InvariantCulture, entryInputByHand, new object[] { orderNumber }));
                this.printSelection = (PrintSelection)info.GetInt32(string.Format(CultureInfo.InvariantCulture, "printselection{0}", new object[] { orderNumber }));
                this.ischeckbox = info.GetBoolean(string.Format(CultureInfo.InvariantCulture, "ischeckbox{0}", new object[] { orderNumber }));
                this.defaultvalue = info.GetString(string.Format(CultureInfo.InvariantCulture, "defaultvalue{0}", new object[] { orderNumber }));
                this.lookuptable = info.GetString(string.Format(CultureInfo.InvariantCulture, "lookuptable{0}", new object[] { orderNumber }));
                this.copyref = info.GetString(string.Format(CultureInfo.InvariantCulture, "copyref{0}", new object[] { orderNumber }));
                this.verticaltext = info.GetBoolean(string.Format(CultureInfo.InvariantCulture, "verticaltext{0}", new object[] { orderNumber }));
                this.compression = (float)info.GetDouble(string.Format(CultureInfo.InvariantCulture, "compression{0}", new object[] { orderNumber }));
                this.verticalnotrotate = info.GetBoolean(string.Format(CultureInfo.InvariantCulture, "verticalnotrotate{0}", new object[] { orderNumber }));
                this.substr = (Substr)info.GetValue(string.Format(CultureInfo.InvariantCulture, entrySubstr, new object[] { orderNumber }), typeof(Substr));
                this.verticalalignment = (DrawObject.VerticalAlignment)info.GetInt32(string.Format(CultureInfo.InvariantCulture, entryVerticalAlignment, new object[] { orderNumber }));
                this.convertData = (ConvertData)info.GetValue(string.Format(CultureInfo.InvariantCulture, "convertdata{0}", new object[] { orderNumber }), typeof(ConvertData));
                this.mixfield = info.GetString(string.Format(CultureInfo.InvariantCulture, entryMixField, new object[] { orderNumber }));
                this.chartemplate = info.GetString(string.Format(CultureInfo.InvariantCulture, entryChartemplate, new object[] { orderNumber }));
            }
            catch (Exception) { }
            base.LoadFromStream(info, orderNumber);
        }

        /// <summary>
        /// Fills the key templates once before any instance saves or loads.
        /// </summary>
        static DrawText()
        {
            entryLeft = "Left{0}";
            entryTop = "Top{0}";
            entryWidth = "Width{0}";
            entryHeight = "Height{0}";
            entryText = "Text{0}";
            entryFont = "Font{0}";
            entryAngle = "Angle{0}";
            entryPrefix = "Prefix{0}";
            entrySuffix = "Suffix{0}";
            entryFormat = "Format{0}";
            entryMaxlength = "Maxlength{0}";
            entryAlignment = "Alignment{0}";
            entryVerticalAlignment = "verticalalignment{0}";
            entryMultiline = "Multiline{0}";
            entryCounter = "Counter{0}";
            entryCharPitch = "CharPitch{0}";
            entrySubstr = "Substr{0}";
            entryFormatLength = "FormatLength{0}";
            entryDelimiter = "Delimiter{0}";
            entryFormatstring = "formatstring{0}";
            entryInputByHand = "inputbyhand{0}";
            entryMixField = "mixfield{0}";
            entryChartemplate = "chartemplate{0}";
        }

        /// <summary>
        /// Only 输入提示 changes Draw, which then skips the element outside design mode. The field is
        /// never set in the constructors, so new elements start at 打印内容.
        /// </summary>
        public enum PrintSelection
        {
            打印内容,
            输入提示,
            打印和输入
        }
    }
}
