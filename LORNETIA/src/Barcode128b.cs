/*
 * Draws a Code 128 barcode as a printable element, with optional readable text under the bars.
 * Draw merges an optional counter value into the content, adds prefix and suffix, and passes the
 * result to Encode128. The encoders look up bar patterns in code128tab by symbol value and append
 * a modulo-103 check symbol. The resulting module string, where '1' is a bar, is kept in
 * fullprintcode. Draw fills one rectangle per bar, and the 宽度 setter reuses the string to check a
 * new width. SaveToStream and LoadFromStream persist the barcode settings under keys suffixed with
 * the object's order number.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace LORNETIA
{
    /// <summary>
    /// Code128条形码
    /// </summary>
   public   class Barcode128b:DrawRectangle
    {

   
       /// <summary>
       /// Font of the readable text. Draw replaces a null font with a default one, and CopySelf
       /// gives the copy the same Font object.
       /// </summary>
       private System.Drawing.Font font; 
       /// <summary>
       /// Module string from the last encoding, one character per module, with '1' drawn as a bar.
       /// Draw rewrites it on every call, and the 宽度 setter encodes into it only while it is still
       /// empty.
       /// </summary>
       string fullprintcode ;
       /// <summary>
       /// Encoder choice dispatched by Encode128. Auto mixes text and digit-pair runs, C falls back
       /// to the B encoder when the content has a non-digit, and A is handled by the B encoder.
       /// </summary>
       public enum Code128Set
       {
           Auto,
           A, 
           B,
           C
       }
       /// <summary>
       /// Stays at Auto, the enum's default member, until set through 字符集, CopySelf or
       /// LoadFromStream.
       /// </summary>
       Code128Set code128Set;
       /// <summary>
       /// Measured in millimetres, as Draw uses it after setting the page unit to millimetres. Draw
       /// recomputes it only in design mode; otherwise the stored or loaded value is used as is.
       /// </summary>
       float flineWidth = 1F;  //每条编码的宽度
       /// <summary>
       /// Serialization key prefix for the character set; the static constructor assigns the same
       /// text again.
       /// </summary>
       static string entryCode128Set= "Code128Set";
       /// <summary>
       /// Extra gap in millimetres added below the bottom edge of the rectangle before the readable
       /// text starts.
       /// </summary>
       float textvoffset =0.8f;

       public string mixfield = "";

       /// <summary>
       /// Draw merges this counter's current string into the content. The 计数器 setter and
       /// LoadFromStream replace the instance, while CopySelf copies its fields into the copy's own
       /// instance.
       /// </summary>
       Counter counter = new Counter();

       /// <summary>
       /// Starts from a 1 by 1 rectangle and the default font before the base class Initialize
       /// runs.
       /// </summary>
       public Barcode128b()
       {
           SetRectangle(0, 0, 1, 1);
           font = new System.Drawing.Font("宋体", 11);     
           Initialize();  
       }


       /// <summary>
       /// Places the barcode in the given rectangle with content "code128" and readable text turned
       /// on.
       /// </summary>
       public Barcode128b(int x, int y, int width, int height)
       {
           this.Rectangle = new System.Drawing.Rectangle(x, y, width, height);

           Text ="code128";

           this.PenWidth = 1;
           font = new System.Drawing.Font("宋体",11);
           descrip = "条形码";
           printreadable = true;
       }


       public override int PenWidth
       {
           get { return penWidth; }
           set { penWidth = value; }
       }

        /// <summary>
        /// Alias of Text, the content before the counter value, prefix and suffix are applied.
        /// </summary>
        public   string 条码
       {
           get { return Text; }
           set { Text = value; }
       }

       public bool 自由缩放
       {
           get { return pageScale; }
           set { pageScale = value; }
       }

       /// <summary>
       /// A new width is accepted only if it gives each module more than one printer dot. Example:
       /// width 200 at ratex 0.1 is 20 mm; over 57 modules that is about 0.35 mm, above the 0.0847
       /// mm dot at 300 dpi, so the rectangle takes 200. A width whose module is at most one dot is
       /// dropped without notice.
       /// </summary>
       public override int 宽度
       {
           get { return Rectangle.Width; }
           set
           {
                int w = value;
                // Encodes prefix, content and suffix only when nothing is cached yet. After a
                // Draw, the check uses that Draw's string, counter value included.
                if (string.IsNullOrEmpty(fullprintcode))
                {
                    string codevalue = prefix + text + suffix;
                    fullprintcode = Encode128(codevalue);
                }
                // This local hides the field of the same name, so setting the width leaves the
                // module width used by Draw unchanged.
                float flineWidth = 0;
                flineWidth = w * Parameter.ratex / fullprintcode.Length;
                float lineWidth2 = 25.4F / Parameter.printResolutionX;
                if (flineWidth > lineWidth2) rectangle.Width = w;
            }
       }


       [Description("定义后将忽略栏号字段定义,可包含多个字段,字段用[]包含,如 No:[A];sex:[B]")]
       public string 复合字段表达式
       {
           get { return mixfield; }
           set { mixfield = value; }
       }

       public override string Text
       {
           get { return text; }
           set { text = value; }
       }


       public override int 左边距
       {
           get { return Rectangle.X; }
           set { rectangle.X = value; }
       }

       public override int 上边距
       {
           get { return Rectangle.Y; }
           set { rectangle.Y = value; }
       }


       [Description("指定可读字符纵向偏移高度 mm")]
       public float 文字垂直偏移
       {
           get { return textvoffset; }
           set { textvoffset = value; }
       }

       [Description("旋转角度"), TypeConverter(typeof(AngleItem))]
       public double 旋转角度
       {
           get { return angle; }
           set
           {
               // Degrees, used by Draw to rotate about the rectangle's centre; the double is
               // narrowed to float.
               angle = (float)value;
           }
       }

       [Description("指定是否打印可读字符")]
       public Boolean 打印字符
       {
           get { return printreadable; }
           set { printreadable = value; }
       }


       [Description("指定栏号在打印时将用表格中相应栏数据代替,无则不替换")]
       public DrawObject.Fields 栏号
       {
           get { return base.field; }
           set
           {
               base.field = value;

               // Maps the field's numeric value to a column name that replaces the content text: 1
               // to 26 become A to Z via +64, and higher values become A followed by a letter.
               // Example: 28 becomes 28-26=2, giving "AB".
               if (field != DrawObject.Fields.无)
               {
                   int _field = Convert.ToInt32(field);
                   if (_field <=26)
                   {
                       char c = Convert.ToChar(_field + 64);
                       text = Convert.ToString(c);
                       return;
                   }
                   _field = _field - 26;
                   char c1 = Convert.ToChar(_field + 64);
                   text = "A"+Convert.ToString(c1);

               }
           }
       }


        public override string 类别
        {
            get {return "条形码"; }
        }

       /// <summary>
       /// 包含其他字段的值组合成代码，如表格中其它内容写进条码
       /// </summary>
       [Description("指条码内容还包含其他字段的内容，多个字段用逗号隔开")]
       public string 包含字段
       {
           get
           {
               return addField;
           }
           set
           {
               // The list is upper-cased and must hold comma-separated names, each one letter or
               // two letters starting with A. Example: "b,ac" becomes "B,AC" and is kept. "BC"
               // alone fails the two-letter rule, shows a message and clears the list.
               string _add=value.ToUpper();
               // Non-empty input is refused, keeping the previous value, while no data field is
               // chosen.
               if (_add != "" && field == DrawObject.Fields.无)
               {
                   MessageBox.Show("请首先选择本条码数据的字段再增加包含字段！");
                   return;
               }

               string[] list = _add.Split(',');
               // Three or more characters without a comma are refused and keep the previous value;
               // shorter input may be a single name.
               if (_add.Length >=3)
               {
                   if (_add.IndexOf(',') < 0)
                   {
                       MessageBox.Show("包含字段用逗号隔开！");
                       return;
                   }
               }
               bool valid=true;
               for (int i = 0; i < list.Length;i++ )
               {
                   string _field = list[i];
                   if (_field.Length == 1)
                   {
                       char c = _field[0];
                       if (c >= 'A' && c <= '[') continue;
                       else {
                           MessageBox.Show("有效的字段值是A-Z!");
                           valid = false;
                           break;
                       }
                   }
                   if (_field.Length == 2)
                   {
                       char c1 = _field[0];
                       char c2 = _field[1];
                       if (c1 =='A' && c2 >= 'A' && c2 < '[') continue;
                       else
                       {
                           MessageBox.Show("有效的字段值是A-Z!");
                           valid = false;
                           break;
                       }
                   }
                   // Names of any other length end the check as invalid. This includes the empty
                   // entry produced by empty input or by "A,,B".
                   valid = false;
                   break;
               }
               // A failed check clears the stored list, unlike the two early returns above, which
               // keep it.
               if (valid)
               {
                   addField = _add;
               }
               else addField = "";
               
           }
           
       }


       [Description("当包含多个字段时，各字段值组合时分隔符号")]
       public string 字段分隔符
       {
           get { return delimiter; }
           set { delimiter = value; }
       }


        public override DrawObject CopySelf()
        {
            // Copies only objects flagged as Copyed; otherwise it returns null, so callers must
            // check the result.
            if (this.Copyed)
            {
                Barcode128b newObj = new Barcode128b();
                newObj.rectangle = this.rectangle;
                // The copy is shifted 150 layout units right, keeping Y and size.
                newObj.rectangle.X = rectangle.X +150;
                newObj.rectangle.Y = rectangle.Y;

                newObj.PenWidth = this.PenWidth;
                newObj.Color = this.Color;
               
                newObj.text = this.text;
                newObj.field = this.field;
                newObj.printreadable = this.printreadable;
                newObj.pageScale = this.pageScale;
                newObj.angle = this.angle;
                newObj.code128Set = this.code128Set;
                newObj.addField = this.addField;
                newObj.prefix = this.prefix;
                newObj.suffix = this.suffix;
                // Counter settings are copied field by field into the Counter created by the
                // copy's constructor, rather than sharing this object's Counter.
                newObj.counter.initialvalue = this.counter.initialvalue;
                newObj.counter.increment = this.counter.increment;
                newObj.counter.everypage = this.counter.everypage;
                newObj.counter.curpage = this.counter.curpage;
                newObj.counter.iscounter = this.counter.iscounter;
                newObj.counter.prefix = this.counter.prefix;
                newObj.counter.curvalue = this.counter.curvalue;
                newObj.counter.curvaluestr = this.counter.curvaluestr;
                newObj.counter.independent = this.counter.independent;
                newObj.counter.pos = this.counter.pos;
                newObj.counter.formatlen = this.counter.formatlen;
                newObj.counter.initialvalueField = this.counter.initialvalueField;
                newObj.counter.carrybit = this.counter.carrybit;
                newObj.font = this.font;
                newObj.flineWidth = this.flineWidth;
                newObj.isdetail = this.isdetail;
                newObj.mixfield = this.mixfield;
                newObj.delimiter = this.delimiter;
                newObj.textvoffset = this.textvoffset;

                
                return newObj;
            }
            return null;
        }

        /// <summary>
        /// Sets the rectangle from two corners. A right or bottom smaller than the top-left gives a
        /// negative width or height, which is stored as is.
        /// </summary>
        protected void SetRectangle_p(int x,int y,int right,int bottom)
        {
            rectangle.X = x;
            rectangle.Y = y;
            rectangle.Width = right - x;
            rectangle.Height = bottom - y;
        }

        public string X坐标
        {
            get
            {
                // Converts the left edge to millimetres and rounds to one decimal. Example: 123
                // units at ratex 0.254 gives 31.242, shown as 31.2毫米.
                float x1 = rectangle.Left * Parameter.ratex;
                x1 = (float)Math.Round(x1, 1);
                return x1.ToString() + "毫米";
            }

           
        }

        public string Y坐标
        {
            get
            {
                // Same conversion for the top edge, using the vertical ratio.
                float x1 = rectangle.Top * Parameter.ratey;
                x1 = (float)Math.Round(x1, 1);
                return x1.ToString() + "毫米";
            }
        }

        [Description("指定可读字符字体和大小")]
        public Font 字体
        {
            get { return font; }
            set { font = value; }
        }
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public float 线宽
         { 
            get {return  linewidth; }
            // Zero or negative values are ignored, keeping the previous width.
            set { if (value > 0) linewidth = value; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public  System.Drawing.Drawing2D.DashStyle 虚线样式
        {
            get { return dashStyle; }
            set { dashStyle = value; }
        }

        /// <summary>
        /// Wrapped around the content after the counter value is merged and before encoding, so
        /// they appear in both the bars and the readable text.
        /// </summary>
        string prefix = "",suffix="";

        public string 前缀
        {
            get { return prefix; }
            set { prefix= value; }
        }
        public string 后缀
        {
            get { return suffix; }
            set { suffix = value; }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Counter 计数器
        {
            get { return counter; }
            set { counter = value; }
        }

        public Code128Set 字符集
        {
            get { return code128Set; }
            set { code128Set = value; }
        }

        /// <summary>
        /// Bar patterns indexed by symbol value 0 to 106, where each '1' is a bar module and each
        /// '0' a space. All entries are 11 modules except the last, whose 13-module pattern the
        /// encoders also append as their end pattern.
        /// </summary>
        private string[] code128tab =
            {
  "11011001100",
  "11001101100",
  "11001100110",
  "10010011000",
  "10010001100",
  "10001001100",
  "10011001000",
  "10011000100",
  "10001100100",
  "11001001000",
  "11001000100",
  "11000100100",
  "10110011100",
  "10011011100",
  "10011001110",
  "10111001100",
  "10011101100",
  "10011100110",
  "11001110010",
  "11001011100",
  "11001001110",
  "11011100100",
  "11001110100",
  "11101101110",
  "11101001100",
  "11100101100",
  "11100100110",
  "11101100100",
  "11100110100",
  "11100110010",
  "11011011000",
  "11011000110",
  "11000110110",
  "10100011000",
  "10001011000",
  "10001000110",
  "10110001000",
  "10001101000",
  "10001100010",
  "11010001000",
  "11000101000",
  "11000100010",
  "10110111000",
  "10110001110",
  "10001101110",
  "10111011000",
  "10111000110",
  "10001110110",
  "11101110110",
  "11010001110",
  "11000101110",
  "11011101000",
  "11011100010",
  "11011101110",
  "11101011000",
  "11101000110",
  "11100010110",
  "11101101000",
  "11101100010",
  "11100011010",
  "11101111010",
  "11001000010",
  "11110001010",
  "10100110000",
  "10100001100",
  "10010110000",
  "10010000110",
  "10000101100",
  "10000100110",
  "10110010000",
  "10110000100",
  "10011010000",
  "10011000010",
  "10000110100",
  "10000110010",
  "11000010010",
  "11001010000",
  "11110111010",
  "11000010100",
  "10001111010",
  "10100111100",
  "10010111100",
  "10010011110",
  "10111100100",
  "10011110100",
  "10011110010",
  "11110100100",
  "11110010100",
  "11110010010",
  "11011011110",
  "11011110110",
  "11110110110",
  "10101111000",
  "10100011110",
  "10001011110",
  "10111101000",
  "10111100010",
  "11110101000",
  "11110100010",
  "10111011110",
  "10111101110",
  "11101011110",
  "11110101110",
  "11010000100",
  "11010010000",
  "11010011100",
  "1100011101011"
        };

        
        /// <summary>
        /// Subtracts 32 from the character to get the table index, so a space gives entry 0 and 'A'
        /// (65) gives entry 33. Characters outside 32 to 138 yield an empty string and add no bars.
        /// </summary>
        private string returncodeUPClogic(char c)
        {
          int asc = c;
          asc -= 32;
          if ((asc >= 0) && (asc <= 106))
            {
                        return code128tab[asc];
            }

            return "";
        }

        /// <summary>
        /// Uses char.IsDigit, so an empty string counts as all digits and Unicode decimal digits
        /// also pass.
        /// </summary>
        private bool isAllNumber(string s)
        {
           
            bool ret = true;
            for (int i = 0; i < s.Length; i++)
                if (!char.IsDigit(s[i])) {ret = false; break;}
            return ret;
            
        }


        /// <summary>
        /// Chooses the encoder by 字符集; a value outside the four members yields an empty module
        /// string.
        /// </summary>
        private string Encode128(string s)
        {
            if (code128Set == Code128Set.Auto)
            {
                return get128AutoEncode(s);
            }
            else if (code128Set == Code128Set.A)
            {
                return returncodeUPC_CodeB(s);  //未实现
            }
            else if (code128Set == Code128Set.B)
            {
                return returncodeUPC_CodeB(s);
            }
            else if (code128Set == Code128Set.C)
            {
                return returncodeUPC_CodeC(s);
            }

            return "";
        }

        /// <summary>
        /// Splits the content into runs. getContinueDigit picks digit runs of at least four,
        /// trimmed to an even length, and everything else collects into text runs. A digit left
        /// over by trimming is too short for a run and joins the next text run, so runs alternate
        /// between text and digits.
        /// </summary>
        private string get128AutoEncode(string s)
        {
            ArrayList list = new ArrayList();
            int index = 0;
            bool hasContinueDigit=false;
            string tempStr = "";
            while (index < s.Length)
            {
                string continueDigit = getContinueDigit(s, index);
                if (continueDigit != "")
                {
                    index += continueDigit.Length;
                    if (tempStr != "")
                    {
                        Barcodestr bm = new Barcodestr();
                        bm.type = 0;
                        bm.str = tempStr;
                        list.Add(bm);
                        tempStr = "";
                    }
                    Barcodestr bb = new Barcodestr();
                    bb.type = 1;
                    bb.str = continueDigit;
                    list.Add(bb);
                    hasContinueDigit = true;
                }
                else { tempStr += s[index];
                index++;
                     }
            }

            if (tempStr != "")
            {
                Barcodestr bm = new Barcodestr();
                bm.type = 0;
                bm.str = tempStr;
                list.Add(bm);
            }

             // Content with no digit run is encoded entirely by the set B routine.
             if (!hasContinueDigit)
             {
                 return returncodeUPC_CodeB(s);
             }


            int w = 0;
            int intv = 0;
            int intChecksumF = 0;
            int asc1 = 0;
            // This local hides the field; Draw stores the returned string in the field.
            string fullprintcode = "";

            for (int i = 0; i < list.Count; i++)
            {
                Barcodestr bm = (Barcodestr)list[i];
                tempStr = bm.str;
                // The first run picks the start pattern and checksum seed: 104 for text, 105 for
                // digits.
                if (i == 0)
                {
                    if (bm.type == 0)
                    {
                        fullprintcode = "11010010000";  //start
                        intChecksumF = 104;
                    }
                    else
                    {
                        fullprintcode = "11010011100";  //start
                        intChecksumF = 105;
                    }
                }
                else
                {
                    // Each later run is preceded by a switch symbol whose checksum value is 100
                    // before text and 99 before digits. The switch takes the next weight position
                    // like any data symbol.
                    if (bm.type == 0)
                    {
                        fullprintcode += "10111101110";
                        w++;
                        intChecksumF += w * 100;
                    }
                    else
                    {
                        fullprintcode += "10111011110";
                        w++;
                        intChecksumF += w * 99;
                    }
                }

                // Text characters use value char - 32, with weights continuing from the last
                // position used.
                if (bm.type == 0)
                {
                    for (index = 0; index < tempStr.Length; index++)
                    {
                        asc1 = tempStr[index] - 32;
                        w++;
                        intChecksumF += asc1 * w;
                        if ((asc1 >= 0) && (asc1 <= 106))
                        {
                            fullprintcode += code128tab[asc1];
                        }
                    }
                }
                else
                {
                    // Digit runs are read two digits at a time as values 0 to 99. getContinueDigit
                    // returns only even lengths, so no digit is left over.
                    for (index = 0; index < tempStr.Length - 1; index += 2)
                    {
                        int num1 = Convert.ToInt32(tempStr.Substring(index, 2));
                        fullprintcode += code128tab[num1];
                        w ++;
                        intChecksumF += w * num1;
                    }
                    
                }


            }

            // Example "AB1234": 104 + 33*1 + 34*2 + 100*3 + 12*4 + 34*5 = 723, and 723 mod 103 =
            // 2, so entry 2 is appended before the end pattern.
            intv = intChecksumF % 103;
            fullprintcode += code128tab[intv];
            fullprintcode += "1100011101011"; //end

            return fullprintcode;
        }
        private string returncodeUPC_CodeA(string s)
        {
            return "";
        }
        
        /// <summary>
        /// Uses the same run splitting as get128AutoEncode but has no set B fallback. It also
        /// places a symbol of checksum value 102 right after the start pattern at weight 1, which
        /// shifts every later weight by one.
        /// </summary>
        private string get128AutoEncode_GS1(string s)
        {
            ArrayList list = new ArrayList();
            int index = 0;
            string tempStr = "";
            while (index < s.Length)
            {
                string continueDigit = getContinueDigit(s, index);
                if (continueDigit != "")
                {
                    index += continueDigit.Length;
                    if (tempStr != "")
                    {
                        Barcodestr bm = new Barcodestr();
                        bm.type = 0;
                        bm.str = tempStr;
                        list.Add(bm);
                        tempStr = "";
                    }
                    Barcodestr bb = new Barcodestr();
                    bb.type = 1;
                    bb.str = continueDigit;
                    list.Add(bb);
                }
                else { tempStr += s[index].ToString();
                 index++;
                }
            }

            if (tempStr != "")
            {
                Barcodestr bm = new Barcodestr();
                bm.type = 0;
                bm.str = tempStr;
                list.Add(bm);
            }


            int w = 0;
            int intv = 0;
            int intChecksumF = 0;
            int asc1 = 0;
            string fullprintcode = "";

            string gs1_128 = "11110101110";
            for (int i = 0; i < list.Count; i++)
            {
                Barcodestr bm = (Barcodestr)list[i];
                tempStr = bm.str;
                if (i == 0)
                {
                    if (bm.type == 0)
                    {
                        fullprintcode = "11010010000";  //start
                        intChecksumF = 104;
                    }
                    else
                    {
                        fullprintcode = "11010011100";  //start
                        intChecksumF = 105;
                    }
                    fullprintcode += gs1_128;
                    w++;
                    intChecksumF += w * 102;
                }
                else
                {
                    if (bm.type == 0)
                    {
                        fullprintcode += "10111101110";
                        w++;
                        intChecksumF += w * 100;
                    }
                    else
                    {
                        fullprintcode += "10111011110";
                        w++;
                        intChecksumF += w * 99;
                    }
                }

                if (bm.type == 0)
                {
                    for (index = 0; index < tempStr.Length; index++)
                    {
                        asc1 = tempStr[index] - 32;
                        w++;
                        intChecksumF += asc1 * w;
                        if ((asc1 >= 0) && (asc1 <= 106))
                        {
                            fullprintcode += code128tab[asc1];
                        }
                    }
                }
                else
                {
                    for (index = 0; index < tempStr.Length - 1; index += 2)
                    {
                        int num1 = Convert.ToInt32(tempStr.Substring(index, 2));
                        fullprintcode += code128tab[num1];
                        w ++;
                        intChecksumF += w * num1;
                    }
                    
                }


            }

            intv = intChecksumF % 103;
            fullprintcode += code128tab[intv];
            fullprintcode += "1100011101011"; //end

            return fullprintcode;
        }


        private string getGS1_128(string s)
        {
            s = "[00]01000012345678902";
            string gs1_128list = "";
            int w;
            int intv;
            int intChecksumF;
            char asc1;
            string fullprintcode = "";

            // Starts with seed 105 and the value-102 symbol at weight 1, then encodes the content
            // as digit pairs from weight 2.
            intChecksumF = 105;
            fullprintcode = "11010011100";  //start
            gs1_128list = "11110101110";
            fullprintcode += gs1_128list;
            w = 1;
            intChecksumF += w * 102;

            for (int i = 0; i < s.Length-1; i+= 2)
            {
                int num1 = Convert.ToInt32(s.Substring(i,2));
                fullprintcode += code128tab[num1];
                w ++;
                intChecksumF += w * num1;
            }

             bool isOdd;
             if (s.Length % 2 == 0) isOdd = true;
             else isOdd = false;
            
             // Runs only for odd lengths: the unpaired last character follows a switch valued 100,
             // and the two take the next two weights.
             if (!isOdd)
             {
             fullprintcode += "10111101110";
             asc1 = s[s.Length - 1];
             fullprintcode += returncodeUPClogic(asc1);
             w++;
             int c = asc1 - 32;
             intChecksumF += w * 100;
             w++;
             intChecksumF += w * c;
             }
             intv = intChecksumF % 103;
             fullprintcode += code128tab[intv];
             
             fullprintcode += "1100011101011"; //end

             return fullprintcode;
        }
        private string returncodeUPC_CodeC(string s)
        {
            // Any non-digit sends the whole content to the set B encoder.
            if (!isAllNumber(s))
            {
                return returncodeUPC_CodeB(s);
            }
            int w;
            int intv;
            int intChecksumF;
            char asc1;
            string fullprintcode = "";

            intChecksumF = 105;

            fullprintcode = "11010011100";  //start
            

            // Pairs take weights 1, 2, 3 and so on from i / 2 + 1; for odd lengths the loop stops
            // before the last digit.
            for (int i = 0; i < s.Length - 1; i += 2)
            {
                int num1 = Convert.ToInt32(s.Substring(i, 2));
                fullprintcode += code128tab[num1];
                w = i / 2 + 1;
                intChecksumF += w * num1;

            }

            bool isOdd;
            if (s.Length % 2 == 0) isOdd = true;
            else isOdd = false;

            // Runs only for odd lengths: the last digit follows a switch of value 100 at weight
            // len/2+1 and is itself weighted len/2+2. Example "12345": 105 + 12*1 + 34*2 + 100*3 +
            // 21*4 = 569, and 569 mod 103 = 54.
            if (!isOdd)
            {
                fullprintcode += "10111101110";
                asc1 = s[s.Length - 1];
                fullprintcode += returncodeUPClogic(asc1);
                w = s.Length / 2 + 1;
                int c = asc1 - 32;
                intChecksumF += w * 100;
                w = s.Length / 2 + 2;
                intChecksumF += w * c;
            }
            // An empty string yields only the start pattern, check entry 2 (105 mod 103) and the
            // end pattern.
            intv = intChecksumF % 103;
            fullprintcode += code128tab[intv];

            fullprintcode += "1100011101011"; //end

            return fullprintcode;
        }

        private string returncodeUPC_CodeB(string s)
        {
            int i;
            int intv;
            int intChecksumF;
            string fullprintcode = "";

            // The checksum weights each character value (char - 32) by its 1-based position.
            // Example "AB": 104 + 33*1 + 34*2 = 205, giving check value 205 mod 103 = 102.
            intChecksumF = 104;
            for (i = 0; i < s.Length; i++)
            {
                int asc1 = s[i] - 32;
                intChecksumF += asc1 * (i + 1);
            }

            fullprintcode = "11010010000";  //start

            for (i = 0; i < s.Length; i++)
            {
                fullprintcode += returncodeUPClogic(s[i]);
            }

            intv = intChecksumF % 103;
            fullprintcode += code128tab[intv];

            fullprintcode += "1100011101011"; //end

            return fullprintcode;
        }




        /// <summary>
        /// Counts consecutive digits from index. Fewer than four gives an empty string; otherwise
        /// an odd count drops its last digit. From index 0, "123456A" gives "123456", "12345X"
        /// gives "1234", and "123X" gives "".
        /// </summary>
        private string getContinueDigit(string s,int index)
        {
            int j = 0;
            for (int i = index; i < s.Length; i++)
            {
                if (!char.IsDigit(s[i]))
                {
                    break;
                }
                else
                {
                    j++;
                }
            }

            if (j>=4)
            {
                if (j % 2 != 0) j--;
                return s.Substring(index,j);
            }

            return "";
        }

        public override void Draw(System.Drawing.Graphics g)
        {
            bool hasTransform = false;
            string printStr = text;
            // Merges the counter string: pos 0 appends, -1 prepends and a positive pos inserts.
            // Any exception here is swallowed, and the content keeps its earlier value because
            // each branch assigns only after computing.
            if (counter.是否计数器)
            {
                try
                {
                    if (counter.pos == 0)
                    {
                        printStr += counter.curvaluestr;
                    }
                    else if (counter.pos == -1)
                    {
                        printStr = counter.curvaluestr + printStr;
                    }
                    else if (counter.pos > 0)
                    {
                        // With a delimiter, pos counts pieces and the counter string is added at
                        // the end of piece pos. Example: "A;B;C" with ';', pos 2 and counter "007"
                        // gives "A;B007;C". A pos not below the piece count leaves the content
                        // unchanged. Without a delimiter, pos is a character index for Insert.
                        if (delimiter != "")
                        {
                            string[] s = printStr.Split(new string[] { delimiter }, StringSplitOptions.None);

                            int k = counter.pos;

                            if (k < s.Length)
                            {
                                string tempstr = "";
                                for (int i = 0; i < s.Length; i++)
                                {
                                    if (tempstr != "")
                                        tempstr += delimiter;
                                    tempstr += s[i];

                                    if (i == k - 1) tempstr += counter.curvaluestr;
                                }
                                printStr = tempstr;
                            }
                        }
                        else
                        {
                            printStr = printStr.Insert(counter.pos, counter.curvaluestr);
                        }
                    }
                }
                catch { }
            }

            // Blank content draws nothing; prefix and suffix are not part of this test.
            if (printStr.Trim() == "") return;

            #region 代码

            if (font == null)
            {
                font = new Font("宋体", 11);
            }


            // Saving the state lets the end of Draw undo the page unit, scale and rotation set
            // below.
            GraphicsState initState = g.Save();  //保存绘制对象的初始表面

            g.PageUnit = System.Drawing.GraphicsUnit.Millimeter;
            Matrix initMatrix = g.Transform;

            printStr = prefix + printStr + suffix;
            // Stored in the field so the 宽度 setter can reuse the last encoding.
            fullprintcode = Encode128(printStr);

            int x, y, width, height;
            x = rectangle.X;
            y = rectangle.Y;
            width = rectangle.Width;
            height = rectangle.Height;

             int _x;   //为解决超界,增加的变量
            _x = x;
            // A global scale other than 1 scales everything drawn below, bars and text alike.
            if (Parameter.scale != 1.0F)
            {
                g.ScaleTransform(Parameter.scale, Parameter.scale);
                hasTransform = true;
            }

            // Converts layout units to millimetres with the per-axis ratios.
            float fx1 = (float)(_x * Parameter.ratex);
            float fy1 = (float)(y * Parameter.ratey);
            float fWidth = ((float)Rectangle.Width * Parameter.ratex);
            float fHeight = ((float)Rectangle.Height * Parameter.ratey);

               if (Parameter.printmode == Printmode.design)   //为了编辑时确保条码可扫,不另外增加变量,在此强制定义线宽
                {
                    // With 自由缩放 on, the module width simply divides the rectangle width. Otherwise
                    // it is snapped to a whole number of printer dots, at least one, and the
                    // rectangle width is rewritten to match. Example: width 200 at ratex 0.1 over
                    // 57 modules is 0.351 mm; at 300 dpi a dot is 0.0847 mm, so this rounds to 4
                    // dots (0.3387 mm) and the width becomes 193.
                    if (pageScale)
                    {
                        flineWidth = Rectangle.Width * Parameter.ratex / fullprintcode.Length;
                    }
                    else
                    {
                        flineWidth = Rectangle.Width * Parameter.ratex / fullprintcode.Length;
                           float lineWidth2 = 25.4F / Parameter.printResolutionX;
                        if (flineWidth <= lineWidth2)
                        {
                            flineWidth = lineWidth2;

                            rectangle.Width = Convert.ToInt32(flineWidth * fullprintcode.Length / Parameter.ratex);
                        }
                        else
                        {
                            flineWidth = (float)Math.Round(flineWidth / lineWidth2) * lineWidth2;
                            rectangle.Width = Convert.ToInt32(flineWidth * fullprintcode.Length / Parameter.ratex);
                        }

                    }
                }

                SolidBrush br = new SolidBrush(this.Color);
               // Rotation is applied about the rectangle's centre, on top of any scale already
               // set.
               if (angle != 0)
               {
                   hasTransform = true;
                    Matrix angleMatrix = g.Transform;
                   angleMatrix.RotateAt(angle, new PointF(fx1 + fWidth / 2, fy1 + fHeight / 2));
                   g.Transform = angleMatrix;
               }

                // fx11 keeps the left edge so the readable text can be centred on the bars
                // actually drawn.
                float fx11 = fx1;
                // Every module advances x by one module width; only '1' modules are filled, each
                // as a full-height bar.
                for (int w = 0; w < fullprintcode.Length; w++)
                {
                    if (fullprintcode[w] == '1')
                        g.FillRectangle(br,
                            fx1,
                            fy1,
                            flineWidth,
                            fHeight);
                    fx1 += flineWidth;
                }
            #endregion

            #region 打印字符
            if (printreadable)
            {
                // The line height is measured from a single character and the width from the whole
                // content, so the text box fits the string on one line.
                float lineh = g.MeasureString("w", font).Height;
                float w1 = g.MeasureString(printStr, font).Width;

                int intw = Rectangle.Width;
                float fw1 = intw * Parameter.ratex;
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                // The box is centred on the middle of the drawn bars and starts below the
                // rectangle's bottom edge plus 文字垂直偏移.
                RectangleF r = new RectangleF(fx11+(fx1-fx11)/2-w1/2, (float)(Rectangle.Y * Parameter.ratey + Rectangle.Height * Parameter.ratey) + textvoffset, w1, lineh);
                g.DrawString(printStr, font, new SolidBrush(Color), r, sf);
            }
            #endregion

            br.Dispose();



            // Restoring the matrix and then the saved state returns the Graphics to the state the
            // caller passed in.
            if (hasTransform)
            {
                g.Transform = initMatrix;
            }
            g.Restore(initState);
        }

        public override void SaveToStream(SerializationInfo info, int orderNumber)
        {
            // Each key is the entry name plus the order number, such as "prefix_3", so several
            // objects can share one SerializationInfo.
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, entryCode128Set + "_{0}", new object[] { orderNumber }), this.code128Set);
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, entryCounter + "_{0}", new object[] { orderNumber }), counter);
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, entryPrefix + "_{0}", new object[] { orderNumber }), this.prefix);
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, entrySuffix + "_{0}", new object[] { orderNumber }), this.suffix);
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, entryFont + "_{0}", new object[] { orderNumber }), this.font);
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, entryFlineWidth + "_{0}", new object[] { orderNumber }), this.flineWidth);
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, entryTextvoffset + "_{0}", new object[] { orderNumber }), this.textvoffset);
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, entryDelimiter + "_{0}", new object[] { orderNumber }), this.delimiter);
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, entryMixField + "_{0}", new object[] { orderNumber }), this.mixfield);
            // Base fields are written after the barcode fields, under the same order number.
            base.SaveToStream(info, orderNumber);

        }

        public override void LoadFromStream(SerializationInfo info, int orderNumber)
        {
            // A missing or mismatched entry stops reading at that point. Fields read before it
            // keep their loaded values, the rest keep their current ones, and the base fields are
            // still loaded.
            try
            {
                this.code128Set = (Code128Set)info.GetValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, entryCode128Set + "_{0}", new object[] { orderNumber }), typeof(Code128Set));
                this.prefix = info.GetString(string.Format(System.Globalization.CultureInfo.InvariantCulture, entryPrefix + "_{0}", new object[] { orderNumber }));
                this.suffix = info.GetString(string.Format(System.Globalization.CultureInfo.InvariantCulture, entrySuffix + "_{0}", new object[] { orderNumber }));
                this.counter = (Counter)info.GetValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, entryCounter + "_{0}", new object[] { orderNumber }), typeof(Counter));
                this.font = (Font)info.GetValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, entryFont + "_{0}", new object[] { orderNumber }), typeof(Font));
                this.flineWidth = (float)info.GetDouble(string.Format(System.Globalization.CultureInfo.InvariantCulture, entryFlineWidth + "_{0}", new object[] { orderNumber }));
                this.textvoffset = (float)info.GetDouble(string.Format(System.Globalization.CultureInfo.InvariantCulture, entryTextvoffset + "_{0}", new object[] { orderNumber }));
                this.delimiter = info.GetString(string.Format(System.Globalization.CultureInfo.InvariantCulture, entryDelimiter + "_{0}", new object[] { orderNumber }));
                this.mixfield = info.GetString(string.Format(System.Globalization.CultureInfo.InvariantCulture, entryMixField + "_{0}", new object[] { orderNumber }));
            }
            catch (Exception)
            {

            }
            base.LoadFromStream(info, orderNumber);
          
        }

        /// <summary>
        /// Entry names for the SaveToStream and LoadFromStream keys, assigned by the static
        /// constructor.
        /// </summary>
        private static string entryPrefix;
        private static string entrySuffix;
        private static string entryCounter;
        private static string entryFont;
        private static string entryFlineWidth;
        private static string entryTextvoffset;
        private static string entryDelimiter;
        private static string entryMixField;

        /// <summary>
        /// Runs before any instance is created, so the key names are set before the first save or
        /// load.
        /// </summary>
        static Barcode128b()
        {
            entryCode128Set = "Code128Set";
            entryPrefix = "prefix";
            entrySuffix = "suffix";
            entryCounter = "counter";
            entryFont = "font";
            entryFlineWidth = "flineWidth";
            entryTextvoffset = "textvoffset";
            entryDelimiter = "delimiter";
            entryMixField = "mixfield";
        }

      

    }


}
