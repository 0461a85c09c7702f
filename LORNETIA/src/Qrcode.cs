using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Runtime.Serialization;
using ZXing;
using ZXing.QrCode;

namespace LORNETIA
{
    /// <summary>
    /// 二维码(QR): 前缀+内容(含计数器)+后缀, 用 ZXing 生成位图后拉伸到方框中
    /// </summary>
    public class Qrcode : DrawRectangle
    {
        public string mixfield = "";
        string prefix = "", suffix = "";
        Counter counter = new Counter();
        Bitmap bitmap;
        string bitmapText;

        public Qrcode()
        {
        }

        public Qrcode(int x, int y, int width, int height) : base(x, y, width, height)
        {
            text = "qrcode";
            descrip = "二维码";
        }

        public override string 类别
        {
            get { return DrawingTools.Qrcode; }
        }

        public string 条码
        {
            get { return Text; }
            set { Text = value; }
        }

        [Description("指定栏号在打印时将用表格中相应栏数据代替,无则不替换")]
        public Fields 栏号
        {
            get { return field; }
            set
            {
                field = value;
                if (field != Fields.无) text = field.ToString();
            }
        }

        [Description("指条码内容还包含其他字段的内容，多个字段用逗号隔开")]
        public string 包含字段
        {
            get { return addField; }
            set { addField = value.ToUpper(); }
        }

        [Description("当包含多个字段时，各字段值组合时分隔符号")]
        public string 字段分隔符
        {
            get { return delimiter; }
            set { delimiter = value; }
        }

        [Description("定义后将忽略栏号字段定义,可包含多个字段,字段用[]包含,如 No:[A];sex:[B]")]
        public string 复合字段表达式
        {
            get { return mixfield; }
            set { mixfield = value; }
        }

        public string 前缀
        {
            get { return prefix; }
            set { prefix = value; }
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

        // 计数器值: 0 在最后, -1 在最前, n 在第 n 段之后(有分隔符)或第 n 个字符处
        private string withCounter(string s)
        {
            if (!counter.是否计数器) return s;
            string v = counter.curvaluestr;
            if (counter.pos == 0) return s + v;
            if (counter.pos == -1) return v + s;
            if (delimiter == "") return counter.pos <= s.Length ? s.Insert(counter.pos, v) : s;
            string[] parts = s.Split(new string[] { delimiter }, StringSplitOptions.None);
            if (counter.pos < parts.Length) parts[counter.pos - 1] += v;
            return string.Join(delimiter, parts);
        }

        public Bitmap GenerateQR(string s)
        {
            BarcodeWriter writer = new BarcodeWriter();
            writer.Format = BarcodeFormat.QR_CODE;
            writer.Options = new QrCodeEncodingOptions { CharacterSet = "UTF-8", Width = 1, Height = 1 };
            return writer.Write(s);
        }

        public override void Draw(Graphics g)
        {
            string s = prefix + withCounter(text) + suffix;
            if (s.Trim() == "") return;
            if (bitmap == null || bitmapText != s)
            {
                bitmap = GenerateQR(s);
                bitmapText = s;
            }
            GraphicsState st = g.Save();
            g.PageUnit = GraphicsUnit.Millimeter;
            if (Parameter.scale != 1) g.ScaleTransform(Parameter.scale, Parameter.scale);
            g.InterpolationMode = InterpolationMode.NearestNeighbor;
            g.PixelOffsetMode = PixelOffsetMode.Half;
            g.DrawImage(bitmap, new RectangleF(rectangle.X * Parameter.ratex, rectangle.Y * Parameter.ratey,
                rectangle.Width * Parameter.ratex, rectangle.Height * Parameter.ratey));
            g.Restore(st);
        }

        public override DrawObject CopySelf()
        {
            if (!Copyed) return null;
            Qrcode q = new Qrcode();
            q.rectangle = rectangle;
            q.rectangle.X = rectangle.X + 150;
            q.PenWidth = PenWidth;
            q.Color = Color;
            q.text = text;
            q.field = field;
            q.addField = addField;
            q.delimiter = delimiter;
            q.isdetail = isdetail;
            q.mixfield = mixfield;
            q.prefix = prefix;
            q.suffix = suffix;
            Counter c = q.counter;
            c.initialvalue = counter.initialvalue; c.increment = counter.increment; c.everypage = counter.everypage;
            c.curpage = counter.curpage; c.iscounter = counter.iscounter; c.prefix = counter.prefix;
            c.curvalue = counter.curvalue; c.curvaluestr = counter.curvaluestr; c.independent = counter.independent;
            c.pos = counter.pos; c.formatlen = counter.formatlen; c.initialvalueField = counter.initialvalueField;
            c.incrementField = counter.incrementField; c.carrybit = counter.carrybit;
            return q;
        }

        private static string key(string name, int orderNumber)
        {
            return string.Format(CultureInfo.InvariantCulture, "Qr{0}_{1}", name, orderNumber);
        }

        public override void SaveToStream(SerializationInfo info, int orderNumber)
        {
            info.AddValue(key("prefix", orderNumber), prefix);
            info.AddValue(key("suffix", orderNumber), suffix);
            info.AddValue(key("mixfield", orderNumber), mixfield);
            info.AddValue(key("counter", orderNumber), counter);
            base.SaveToStream(info, orderNumber);
        }

        public override void LoadFromStream(SerializationInfo info, int orderNumber)
        {
            try
            {
                prefix = info.GetString(key("prefix", orderNumber));
                suffix = info.GetString(key("suffix", orderNumber));
                mixfield = info.GetString(key("mixfield", orderNumber));
                counter = (Counter)info.GetValue(key("counter", orderNumber), typeof(Counter));
            }
            catch (SerializationException)
            {
            }
            base.LoadFromStream(info, orderNumber);
        }
    }
}
