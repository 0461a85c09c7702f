using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace LORNETIA
{
    public enum Printmode { design, preview, print }

    // 所有绘图对象的基类: 控制点、选中、移动、拷贝与存取
    [Serializable]
    public abstract class DrawObject
    {
        /// <summary>
        /// 无 comes first so the default value means no field; A is 1, Z is 26, AA is 27 and BZ is
        /// 78. The value is saved as an int, so reordering changes the meaning of existing files.
        /// </summary>
        public enum Fields
        {
            无, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
            AA, AB, AC, AD, AE, AF, AG, AH, AI, AJ, AK, AL, AM, AN, AO, AP, AQ, AR, AS, AT, AU, AV, AW, AX, AY, AZ,
            BA, BB, BC, BD, BE, BF, BG, BH, BI, BJ, BK, BL, BM, BN, BO, BP, BQ, BR, BS, BT, BU, BV, BW, BX, BY, BZ
        }

        public enum Format
        {
            无, 货币数字, 会计专用, 大写金额, 支票大写金额, 中文大写数字, 大写无单位, 大写数字, 大写会计专用, 支票日期, 大写日期, 长日期,
            短日期, 当前日期, 当前年, 当前月, 当前日, 当前时间, 日期年号, 日期月份, 日期日, 日期月天数, 时间, 身份证取年龄, 身份证取性别
        }

        public enum Alignment { 左对齐, 居中, 右对齐 }

        public enum VerticalAlignment { 顶端对齐, 垂直居中, 底端对齐 }

        public enum Category
        {
            类别_文本, 类别_图片, 类别_矩形, 类别_横线, 类别_纵线, 类别_线, 类别_Barcode128b2, 类别_Barcode39,
            类别_Barcode93, 类别_BarcodeEAN, 类别_BarcodeUPC, 类别_Barcodeitf14, 类别_BarcodeGS1_128
        }

        // 返回与各类“类别”属性相同的名称
        public static string GetCategoryName(Category c)
        {
            switch (c)
            {
                case Category.类别_文本: return DrawingTools.Text;
                case Category.类别_图片: return DrawingTools.Image;
                case Category.类别_矩形: return DrawingTools.Rectangle;
                case Category.类别_横线: return DrawingTools.HLine;
                case Category.类别_纵线: return DrawingTools.VLine;
                case Category.类别_线: return DrawingTools.Line;
                case Category.类别_Barcode128b2: return DrawingTools.Barcode128b;
                case Category.类别_Barcode39: return DrawingTools.Barcode39;
                case Category.类别_Barcode93: return DrawingTools.Barcode93;
                case Category.类别_BarcodeEAN: return DrawingTools.BarcodeEAN;
                case Category.类别_BarcodeUPC: return DrawingTools.BarcodeUPC;
                case Category.类别_Barcodeitf14: return DrawingTools.Barcodeitf14;
                // The default branch covers 类别_BarcodeGS1_128 and any out-of-range value, so no
                // input throws.
                default: return DrawingTools.Barcode128gs1;
            }
        }

        protected string text = "";
        protected int left;
        protected int top;
        protected float angle;
        protected Fields field;
        public string addField = "";
        public string delimiter = "";
        protected string descrip = "";
        public bool isdetail;
        /// <summary>
        /// The float linewidth is separate from the int penWidth, and DrawLine draws with
        /// linewidth.
        /// </summary>
        protected float linewidth = 1;
        protected DashStyle dashStyle = DashStyle.Solid;
        public bool copyed;
        protected int penWidth = 1;
        private Color color = Color.Black;
        private bool selected;
        private bool islock;

        public virtual string 类别 { get { return ""; } }

        public virtual string Text
        {
            get { return text; }
            set { text = value; }
        }

        public Fields Field
        {
            get { return field; }
            set { field = value; }
        }

        public string 说明
        {
            get { return descrip; }
            set { descrip = value; }
        }

        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        /// <summary>
        /// 颜色 and Color read and write the same field.
        /// </summary>
        public Color 颜色
        {
            get { return color; }
            set { color = value; }
        }

        public virtual int PenWidth
        {
            get { return penWidth; }
            set { penWidth = value; }
        }

        public bool Selected
        {
            get { return selected; }
            set { selected = value; }
        }

        public bool Copyed
        {
            get { return copyed; }
            set { copyed = value; }
        }

        public bool Islock
        {
            get { return islock; }
            set { islock = value; }
        }

        public virtual int 左边距
        {
            get { return left; }
            set { left = value; }
        }

        public virtual int 上边距
        {
            get { return top; }
            set { top = value; }
        }

        public virtual int HandleCount { get { return 0; } }

        // 新对象的默认颜色和笔宽
        protected void Initialize()
        {
            // Called from subclass constructors. It restores black in place of Color.Empty and
            // width 1 in place of zero or negative widths.
            if (color.IsEmpty) color = Color.Black;
            if (penWidth <= 0) penWidth = 1;
        }

        public virtual DrawObject CopySelf() { return null; }

        public virtual void Draw(Graphics g) { }

        // 画出选中对象的控制点
        public virtual void DrawTracker(Graphics g)
        {
            // Handles are drawn only for selected objects.
            if (!Selected) return;
            using (SolidBrush brush = new SolidBrush(Color.Black))
            {
                for (int i = 1; i <= HandleCount; i++)
                    g.FillRectangle(brush, GetHandleRectangle(i));
            }
        }

        public virtual Point GetHandle(int handleNumber) { return new Point(0, 0); }

        public virtual Rectangle GetHandleRectangle(int handleNumber)
        {
            Point point = GetHandle(handleNumber);
            // This is a 7×7 square centred on the handle. A handle at (10,10) covers X 7 to 13
            // inclusive, because Contains excludes the right and bottom edges.
            return new Rectangle(point.X - 3, point.Y - 3, 7, 7);
        }

        public virtual int HitTest(Point point) { return -1; }

        protected virtual bool PointInObject(Point point) { return false; }

        public virtual Cursor GetHandleCursor(int handleNumber) { return Cursors.Default; }

        public virtual void MoveHandleTo(Point point, int handleNumber) { }

        public virtual void MoveColumnTo(int handleNumber, int dx) { }

        public virtual void MoveRowTo(int handleNumber, int dy) { }

        public virtual bool IntersectsWith(Rectangle rectangle) { return false; }

        public virtual void Move(int deltaX, int deltaY) { }

        public virtual void Normalize() { }

        public virtual void Dump()
        {
            System.Diagnostics.Trace.WriteLine(GetType().Name);
            System.Diagnostics.Trace.WriteLine("Selected = " + selected.ToString(CultureInfo.InvariantCulture));
        }

        private static string Key(string name, int orderNumber)
        {
            // Key("Text", 3) gives "ObjectText3". The "Object" prefix keeps these keys apart from
            // subclass keys such as "Start3".
            return string.Format(CultureInfo.InvariantCulture, "Object{0}{1}", name, orderNumber);
        }

        // 保存子类不保存的公共数据
        public virtual void SaveToStream(SerializationInfo info, int orderNumber)
        {
            info.AddValue(Key("Text", orderNumber), text);
            // Enums are stored as their numbers, so member order is part of the saved format.
            info.AddValue(Key("Field", orderNumber), (int)field);
            info.AddValue(Key("AddField", orderNumber), addField);
            info.AddValue(Key("Delimiter", orderNumber), delimiter);
            info.AddValue(Key("Descrip", orderNumber), descrip);
            info.AddValue(Key("IsDetail", orderNumber), isdetail);
            // Stored as ARGB, so alpha survives, but a loaded color is no longer a named color.
            info.AddValue(Key("Color", orderNumber), color.ToArgb());
            info.AddValue(Key("PenWidth", orderNumber), penWidth);
            info.AddValue(Key("LineWidth", orderNumber), linewidth);
            info.AddValue(Key("DashStyle", orderNumber), (int)dashStyle);
            info.AddValue(Key("Lock", orderNumber), islock);
        }

        // 缺少的键保持当前值
        public virtual void LoadFromStream(SerializationInfo info, int orderNumber)
        {
            // Each value is applied only when its key is present, so files saved before a key
            // existed still load and keep the defaults. The casts expect the exact types that
            // SaveToStream writes.
            object v;
            if ((v = Read(info, "Text", orderNumber)) != null) text = (string)v;
            if ((v = Read(info, "Field", orderNumber)) != null) field = (Fields)(int)v;
            if ((v = Read(info, "AddField", orderNumber)) != null) addField = (string)v;
            if ((v = Read(info, "Delimiter", orderNumber)) != null) delimiter = (string)v;
            if ((v = Read(info, "Descrip", orderNumber)) != null) descrip = (string)v;
            if ((v = Read(info, "IsDetail", orderNumber)) != null) isdetail = (bool)v;
            if ((v = Read(info, "Color", orderNumber)) != null) color = Color.FromArgb((int)v);
            if ((v = Read(info, "PenWidth", orderNumber)) != null) penWidth = (int)v;
            if ((v = Read(info, "LineWidth", orderNumber)) != null) linewidth = (float)v;
            if ((v = Read(info, "DashStyle", orderNumber)) != null) dashStyle = (DashStyle)(int)v;
            if ((v = Read(info, "Lock", orderNumber)) != null) islock = (bool)v;
        }

        private static object Read(SerializationInfo info, string name, int orderNumber)
        {
            // A missing key raises SerializationException and reads as null. A stored null string
            // also reads as null, so it leaves the field unchanged too.
            try { return info.GetValue(Key(name, orderNumber), typeof(object)); }
            catch (SerializationException) { return null; }
        }
    }
}
