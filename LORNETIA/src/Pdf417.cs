/*
 * Defines a PDF417 barcode object for a drawing surface that keeps its box in unscaled model units
 * and encodes prefix + text + suffix through ZXing into a cached Bitmap. Setters that change the
 * content either clear the cache or rebuild it, and Draw regenerates it lazily before stretching
 * it into the box. Editing goes through eight handles, hit tests and handle drags, which move
 * between model and screen coordinates with Parameter.scale and, at 90 or 270 degrees, use a box
 * with width and height swapped about the same centre. Settings are stored under keys ending in
 * the object's order number, and the base class's state is saved and loaded after them.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using ZXing;
using ZXing.PDF417;
using ZXing.PDF417.Internal;

namespace LORNETIA
{
	public class Pdf417 : DrawObject
	{		
		/// <summary>
		/// Position and size in unscaled model units; every screen-facing method multiplies these
		/// by Parameter.scale.
		/// </summary>
		protected Rectangle rectangle;
		protected Boolean printreadable = false;	
		protected String picturepath = "";
		public String fullpath = "";
		public String mixfield = "";
		/// <summary>
		/// Passed to ZXing on each generation; AUTO leaves the choice of level to the encoder.
		/// </summary>
		PDF417ErrorCorrectionLevel errorLevel = PDF417ErrorCorrectionLevel.AUTO;
		public String prefix = "";
		public String suffix = "";
		public Image newImage;
		/// <summary>
		/// Cached barcode image. Null means it must be rebuilt, which Draw does on its next call.
		/// </summary>
		public Bitmap bitmap;
		/// <summary>
		/// Base names of the serialization keys; SaveToStream and LoadFromStream must use the same
		/// strings, or saved layouts stop loading.
		/// </summary>
		static string entryPrefix = "Prefix";
		static string entrySuffix = "Suffix";
		static string entryErrorLevel = "排错级别";
		static string entryMixField = "混合字段";
		static string entryDelimiter = "字段分隔符";

		protected Rectangle Rectangle
		{
			get { return rectangle; }
			set { rectangle = value; }
		}		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Pdf417() {			
			// Gives a 1x1 box and leaves text unset; CopySelf relies on this and overwrites every
			// field afterwards.
			SetRectangle(0, 0, 1, 1);		
		    Initialize();
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Pdf417(int x, int y, int width, int height) {		
			Rectangle = new Rectangle(x, y, width, height);			
			// Writes the field directly, so no bitmap is built here; the first Draw builds it.
			text = HZ.Cs[71];
		    Initialize();		
		}

		[Description("指定栏号，条码内容由该字段值表示")]
		public Fields 栏号 {
			get {
				return field;
			}
			set {
				// 要把该内容前加上栏字母
				field = value;
				// The label changes below, so the cache is dropped rather than rebuilt; rebuilding
				// waits until Draw.
				bitmap = null;
				if (field!=Fields.无) {
					// Values 1 to 26 map to a single letter, e.g. 3 gives 'C' and "C:" is put
					// before the text. Larger values restart at 'A' behind a 【 mark, e.g. 28 gives
					// 2, then 'B', then "【B:".
					int a=Convert.ToInt32(field);	// A=65  Z=90
					if (a<=26) {
						char c= Convert.ToChar(a+64);
						text = Convert.ToString(c)+":"+ text;
					}
					else {
						a = a - 26;
						char c= Convert.ToChar(a+64);
						text = "【"+Convert.ToString(c)+":"+ text;						
					}
				}
			}

		}

		[Description("指数据内容还包含其他字段的内容，多个字段用逗号隔开")]
		public string 包含字段 {
			get {
				return addField;
			}
			set {
				// Letters are made upper case first, so the checks below compare only against
				// capitals.
				string f = value.ToUpper();
				// An extra field cannot be named while no column is chosen; the old value is kept
				// and the setter returns.
				if ((f!="") && (field==Fields.无)) {						
					MessageBox.Show(HZ.Cs[11]);
					return;
				}

				// Any empty piece, including the single piece an empty string gives or the one
				// left after a trailing comma, fails the length test and clears addField without a
				// message.
				string[] str = f.Split(',');
				bool t = true;
				for (int i=0; (i<str.Length) && t; i++) {
					string s = str[i];
					// Accepts one character from 'A' up to '[' or two characters of the form 'A'
					// plus 'A' to 'Z'; the first invalid entry stops the loop.
					if ((s.Length>0) && (s.Length<=2)) {
						if (s.Length==1) {
							char p = s[0];
							if ((p<'A') || (p>'[')) {
								MessageBox.Show(HZ.Cs[26]);
								t = false;
							}
						}
						else {
							char p1 = s[0];
							char p2 = s[1];
							if ((p1!='A') || (p2<'A') || (p2>='[')) {
								MessageBox.Show(HZ.Cs[26]);
								t = false;
							}
						}
					}
					else {
						t = false;
					}				
				}

				// All-or-nothing: one bad entry discards the whole list rather than keeping the
				// valid part.
				if (t) {
					addField = f;
				}
				else {
					addField = "";
				}		
			}
		}

		[Description("多个字段时的分隔符，可输入字符或者ASCII码数字，如换行符为10,空格 32")]
		public string 字段分隔符 {			
			get {
				// A one-character delimiter is shown as its character code, e.g. a newline reads
				// back as "10". This matches the setter, which turns digits into a character.
				if (delimiter.Length==1) {
					int c=delimiter[0];
					return c.ToString();
				}
				else {
					return delimiter;
				}
			}
			set {

				string s = value;

				// The length check is needed because isAllNumber returns true for an empty string.
				// "32" becomes a space, and even a single digit such as "5" is read as code 5, not
				// as the digit.
				if ((s.Length>0) && this.isAllNumber(s)) {
					char c= (char)Convert.ToInt32(s);					
					delimiter = c.ToString();
				}
				else {
					delimiter = value;			
				}
				
			}
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
        //检查是不是全是数字：
        private bool isAllNumber(string s) {	
			// Char.IsDigit accepts any Unicode decimal digit, not only 0 to 9.
			bool t = true;
			for (int i=0;i<s.Length;i++) {
				if (!Char.IsDigit(s[i]))	{
					t = false;
					break;
				}
			}
			return t;
		}

		[Description("定义后将忽略栏号字段定义,可包含多个字段,字段用[]包含,如 No:[A];sex:[B]")]
		public string 复合字段表达式 {			
			get {
				return mixfield;
			}
			set {
				mixfield = value;
			}
		}

        /// <summary>
        /// PDF417纠错级别
        /// </summary>
        public PDF417ErrorCorrectionLevel 更正级别 
        {
            get
            {
                return errorLevel;
            }
            set
            {
                errorLevel = value;
                // The level only takes effect when ZXing encodes, so the cache is cleared to force
                // a new encode on the next Draw.
                bitmap = null;
            }
        }

		public string 条码 {
			get {
				return Text;
			}
			set  {
				Text = value;
			}
		}


		public override string Text {
			get {
				return text;
			}
			set {
				// Assigning the same text again keeps the cached bitmap. A change rebuilds it at
				// once, and an empty result leaves it null.
				if (text != value) {
					text = value;
					bitmap = this.GeneratePdf417();
				}
			}
		}

		
		/// <summary>
		/// 生成二维码
		/// </summary>
		/// <returns>二维码图片</returns>
		 [MethodImpl(MethodImplOptions.NoInlining)]
		public Bitmap GeneratePdf417()
		{
			// Width and Height of 1 ask for the smallest output; Draw scales the image to the
			// object's box.
			PDF417EncodingOptions pdf417Options = new PDF417EncodingOptions();
			pdf417Options.AspectRatio = PDF417AspectRatio.AUTO;
			pdf417Options.Compact = false;
			pdf417Options.Compaction = Compaction.AUTO;
			pdf417Options.DisableECI = true;
			pdf417Options.ErrorCorrection = this.更正级别;
			pdf417Options.PureBarcode = false;
			pdf417Options.GS1Format = false;
			pdf417Options.Width = 1;
			pdf417Options.Height = 1;
			pdf417Options.Margin = 5;
			BarcodeWriter writer = new BarcodeWriter();
			//生成二维码参数设置
			writer.Options = pdf417Options;//设置参数
			writer.Format = BarcodeFormat.PDF_417;

			// ZXing rejects empty content with an exception, so when prefix, text and suffix are
			// all empty no bitmap is made.
			string content = this.prefix + this.text + this.suffix;
			if (String.IsNullOrEmpty(content))
				return null;
			// The assignment picks the generic writer's Write overload, which returns a bitmap,
			// and the new Bitmap wraps that result.
			BarcodeWriter<Bitmap> barcodeWriter = writer;
			Bitmap bitmap = new Bitmap(barcodeWriter.Write(content));
			return bitmap;
		}

		public int 宽度 {
			get {
				return rectangle.Width;
			}
			set {
				// Size changes do not clear the cache, because the same bitmap is only stretched
				// to the new box.
				rectangle.Width = value;
			}
		}

		public int 高度 {
			get {
				return rectangle.Height;
			}
			set {
				rectangle.Height = value;
			}
		}
		public override String 类别 {
			get { return HZ.Cs[63]; }			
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
				// The prefix is part of the encoded content, so the cached image is dropped.
				this.bitmap = null;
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
				this.bitmap = null;
			}
		}				
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Draw(Graphics g)
		{			
			bool scaled = false;

			// Every change to the Graphics below is undone by the matching Restore at the end, so
			// callers get their page unit and transform back.
			GraphicsState aa = g.Save();//状态备份
			g.PageUnit = GraphicsUnit.Millimeter;

			Matrix mat = g.Transform;
			int x = Rectangle.X;//X位置
			int y = Rectangle.Y;//Y位置
			int w = rectangle.Width;//宽度
			int h = rectangle.Height;//高度

			// Zoom is applied as a transform on the Graphics, so the drawing coordinates below
			// stay in model units times ratex and ratey.
			if (Parameter.scale != 1)
			{
				//若缩放不为1  缩放状态备份
				g.ScaleTransform(Parameter.scale, Parameter.scale);
				scaled = true;
			}
			if (this.bitmap == null)
			{				
				bitmap = GeneratePdf417();
			}
			#region  画出二维码
			if (this.bitmap != null)
			{
				// Nearest-neighbour sampling with a half-pixel offset keeps bar edges hard when
				// the small bitmap is stretched; smoothing would blur the modules.
				g.InterpolationMode = InterpolationMode.NearestNeighbor;
				g.PixelOffsetMode = PixelOffsetMode.Half;
				RectangleF dt = new RectangleF((float)(x * Parameter.ratex), (float)(y * Parameter.ratey), (float)(w * Parameter.ratex), (float)(h * Parameter.ratey));
				g.DrawImage(this.bitmap, dt);
				// In design mode a locked object gets a filled square and an outline circle near
				// its top-left corner as a lock mark; print output never shows them.
				if ((Parameter.printmode == Printmode.design) && this.Islock)
				{
					SolidBrush br = new SolidBrush(Color.Black);
					g.FillRectangle(br, (x + 5) * Parameter.ratex, (y + 5) * Parameter.ratey, 10 * Parameter.ratex, 10 * Parameter.ratey);
					Pen pa = new Pen(Color.Black, 1 * Parameter.ratex);//圆形边框颜色，宽度
					pa.DashStyle = dashStyle;//样式
					int lt = 7;//半径
					g.DrawEllipse(pa, DrawRectangle.GetNormalizedRectangleF(x + 6, y, x + 6 + lt, y + lt));
				}
			}
			#endregion
			if (scaled)
			{
				g.Transform = mat;//解除缩放
			}
			g.Restore(aa);
		}

		#region 绘制圆角矩形
		[MethodImpl(MethodImplOptions.NoInlining)]
		public GraphicsPath CreateRoundedRectanglePath(Rectangle rect, int cornerRadius)
		{
			// Builds the outline clockwise from the top-left: each arc spans 90 degrees, starting
			// at 180, 270, 0 and 90, with straight edges between, and CloseFigure joins the end
			// back to the start.
			GraphicsPath roundedRect = new GraphicsPath();
			roundedRect.AddArc(rect.X, rect.Y, cornerRadius * 2, cornerRadius * 2, 180, 90);
			roundedRect.AddLine(rect.X + cornerRadius, rect.Y, rect.Right -cornerRadius * 2, rect.Y);
			roundedRect.AddArc(rect.X + rect.Width - (cornerRadius * 2), rect.Y, cornerRadius * 2, cornerRadius * 2, 270, 90);
			roundedRect.AddLine(rect.Right, rect.Y + cornerRadius * 2, rect.Right, rect.Y + rect.Height - (cornerRadius * 2));
			roundedRect.AddArc(rect.X + rect.Width - (cornerRadius * 2), rect.Y + rect.Height - (cornerRadius * 2), cornerRadius * 2, cornerRadius * 2, 0, 90);
			roundedRect.AddLine(rect.Right - cornerRadius * 2, rect.Bottom, rect.X + cornerRadius * 2, rect.Bottom);
			roundedRect.AddArc(rect.X, rect.Bottom - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 90, 90);
			roundedRect.AddLine(rect.X, rect.Bottom - cornerRadius * 2, rect.X, rect.Y + cornerRadius * 2);
			roundedRect.CloseFigure();
			return roundedRect;
		}
		#endregion
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetRectangle (int x, int y, int width, int height) {
			// The Rectangle struct is changed field by field in place; going through the property
			// would change a copy instead.
			rectangle.X = x;
			rectangle.Y = y;
			rectangle.Width = width;
			rectangle.Height = height;
		}

		public override int HandleCount {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return 8; }
		}

		public override int 左边距 {
			get {
				return rectangle.X;
			}
			set {
				rectangle.X = value;
			}
		}

		public override int 上边距 {
			get {
				return rectangle.Y;
			}
			set {
				rectangle.Y = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override DrawObject CopySelf() {
			// Returns null unless the object is marked as copyable. The copy sits 150 units to the
			// right at the same height.
			if (this.Copyed) {
				Pdf417 copy = new Pdf417();
				// Rectangle is a value type, so the offset below changes only the copy. The bitmap
				// is not copied, so the copy builds its own on its first Draw.
				copy.rectangle = this.rectangle;
				copy.rectangle.X = rectangle.X + 150;
				copy.rectangle.Y = rectangle.Y;
				copy.PenWidth = this.PenWidth ;
				copy.Color = this.Color;
				copy.text = this.text;               
				copy.field = this.field;
				copy.suffix = this.suffix;
				copy.prefix = this.prefix;
				copy.Islock = this.Islock;
				copy.isdetail = this.isdetail;				
				copy.addField = this.addField;
				copy.mixfield = this.mixfield;
				copy.delimiter = this.delimiter;
				copy.errorLevel = this.errorLevel;
				return copy;
			}
			else
				return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Point GetHandle(int handleNumber) {
			int x,y;
			Rectangle rr;	// 实际计算中的方框
			// At 90 or 270 degrees the shown box has width and height swapped around the same
			// centre. For example (100,50,60,20) becomes (120,30,20,60), and both have their
			// centre at (130,60).
			if ((angle==90) || (angle==270)) {		// 在这种情况下，反转位置
				x = rectangle.X;
				y = rectangle.Y;
				int w = rectangle.Width;
				int h = rectangle.Height;
				x = x + (w-h)/2;
				y = y - (w-h)/2;

				int z = w;
				w = h;
				h = z;				
				rr = new Rectangle(x,y,w,h);	// x,y是方框左上角坐标，w,h是方框宽度和高度				
			}
			else {
				rr = rectangle;
			}
			x = rr.X;
			y = rr.Y;
			int cornerx = rr.X + rr.Width/2;
			int cornery = rr.Y + rr.Height/2;

			// Handles are numbered clockwise from 1 at the top-left: the odd numbers are corners
			// and the even numbers are edge midpoints. Any other number returns the top-left
			// corner.
			switch (handleNumber){
				case 1:
					x = rr.X;
					y = rr.Y;
					break;
				case 2:
					x = cornerx;
					y = rr.Y;
					break;
				case 3:
					x = rr.Right;
					y = rr.Y;
					break;
				case 4:
					x = rr.Right;
					y = cornery;
					break;
				case 5:
					x = rr.Right;
					y = rr.Bottom;
					break;
				case 6:
					x = cornerx;
					y = rr.Bottom;
					break;
				case 7:
					x = rr.X;
					y = rr.Bottom;
					break;
				case 8:
					x = rr.X;
					y = cornery;
					break;
			}

			// Converts to screen pixels. Convert.ToInt32 rounds halves to the even number, e.g.
			// 2.5 gives 2.
			float dx =  x*Parameter.scale;
			float dy =  y*Parameter.scale;

			x = Convert.ToInt32(dx);
			y = Convert.ToInt32(dy);
			return new Point(x,y);
		}

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int HitTest(Point point) {
			// A locked object never reports a hit, so it cannot be selected, moved or resized with
			// the mouse.
			if (this.Islock) // 因为锁定，不被选择
				return -1;

			if (Selected) {
				// Handles are tested before the body, so a click on a handle inside the box starts
				// a resize and not a move.
				for (int i=1;i<=HandleCount;i++) {

					if (GetHandleRectangle(i).Contains(point)) {
						return i;
					}
				}						
			}
			if (PointInObject(point)) {
				return 0;
			}

			return -1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override bool PointInObject(Point point) {

			int x,y,w,h;
			Rectangle rr;		// 实际计算中的方框

			if ((angle==90) || (angle==270)) {
				x = rectangle.X;
				y = rectangle.Y;
				w = rectangle.Width;
				h = rectangle.Height;
				// The shift is applied in model units and then scaled, which gives the same
				// rotated box that GetHandle uses. The swapped sides go into the Rectangle as
				// (h,w).
				x = Convert.ToInt32((x+(w-h)/2)*Parameter.scale);
				y = Convert.ToInt32((y-(w-h)/2)*Parameter.scale);
				w = Convert.ToInt32(rectangle.Width*Parameter.scale);
				h = Convert.ToInt32(rectangle.Height*Parameter.scale);
				rr = new Rectangle(x,y,h,w);	// x,y是方框左上角坐标，w,h是方框宽度和高度				

				if (rr.Contains(point)) {
					return true;
				}
			}
			else {
				x = rectangle.X;
				y = rectangle.Y;

				x = Convert.ToInt32(x*Parameter.scale);
				y = Convert.ToInt32(y*Parameter.scale);
				w = Convert.ToInt32(rectangle.Width*Parameter.scale);
				h = Convert.ToInt32(rectangle.Height*Parameter.scale);
				rr = new Rectangle(x,y,w,h);	// x,y是方框左上角坐标，w,h是方框宽度和高度

				if (rr.Contains(point)) {
					return true;
				}
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Cursor GetHandleCursor(int handleNumber) {
			// Opposite handles share a cursor, e.g. 1 and 5 both resize along the NW-SE diagonal.
			switch (handleNumber) {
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void MoveHandleTo(Point point, int handleNumber) {
			Rectangle r = rectangle;

			int x1,y1,x2,y2,ww,hh;

			// Works in the rotated box the user sees. The conversion back below turns it into the
			// stored, unrotated box.
			if ((angle==90) || (angle==270)) {		// 在这种情况下，反转位置
				int x = r.Left;
				int y = r.Top;
				int w = r.Width;
				int h = r.Height;
				int a = x + (w-h)/2;
				int b = y - (w-h)/2;
			
				r = new Rectangle(a,b,h,w);	// x,y是方框左上角坐标，w,h是方框宽度和高度				
			}
			x1 = r.Left;
			y1 = r.Top;
			x2 = r.Right;
			y2 = r.Bottom;
			ww = x2-x1;
			hh = y2-y1;

			// 812是把handleNumber从1到8顺时针排序，从左上角算第一个,每4个handle为一组，0,4为左右的handle

			switch( handleNumber  ) {
				case  1 :   // 左上角,把右下角点固定
					// The point is in screen pixels; dividing by Parameter.scale brings it back to
					// model units. Only the edges under the handle move, and the opposite edges
					// stay fixed.
					y1 = Convert.ToInt32(point.Y/Parameter.scale);
					hh = y2-y1;					
					x1 = Convert.ToInt32(point.X/Parameter.scale);
					ww = x2-x1;					
					break;
				case  2 :   //上边中点
					y1 = Convert.ToInt32(point.Y/Parameter.scale);
					hh = y2-y1;
					break;
				case  3 :   // 右上角
					y1 = Convert.ToInt32(point.Y/Parameter.scale);
					hh = y2-y1;					
					x2 = Convert.ToInt32(point.X/Parameter.scale);
					ww = x2-x1;					
					break;
				case  4 : // 右边中点
					x2 = Convert.ToInt32(point.X/Parameter.scale);
					// ww or hh can go negative when a handle is dragged past the opposite side.
					// Normalize turns such a box back into one with positive size.
					ww = x2-x1;
					break;
				case  5 :  // 右下角
					x2 = Convert.ToInt32(point.X/Parameter.scale);
					ww = x2-x1;
					y2 = Convert.ToInt32(point.Y/Parameter.scale);
					hh = y2-y1;
					break;
				case  6 :  // 下边中点
					y2 = Convert.ToInt32(point.Y/Parameter.scale);
					hh = y2-y1;
					break;
				case  7 : // 左下角
					y2 = Convert.ToInt32(point.Y/Parameter.scale);
					hh = y2-y1;					
					x1 = Convert.ToInt32(point.X/Parameter.scale);
					ww = x2-x1;					
					break;
				case  8 : // 左边中点
					x1 = Convert.ToInt32(point.X/Parameter.scale);
					ww = x2-x1;					
					break;
			}

			if ((angle==90) || (angle==270)) {		// 在这种情况下，反转位置

				int x = x1;
				int y = y1;
				int w = ww;
				int h = hh;
				// The inverse of the earlier swap. The shown box (120,30,20,60) gives a=100 and
				// b=50 with size 60x20, which is the stored box again.
				int a = x - (h-w)/2;
				int b = y + (h-w)/2;
				ww = h;
				hh = w;
				SetRectangle(a,b,ww,hh);
			}
			else {
				SetRectangle(x1,y1,ww,hh);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool IntersectsWith(Rectangle rectangle) {

			// A selection box with no width or height never counts as touching this object.
			if ((rectangle.Width==0) || (rectangle.Height==0))
				return false;

			int x,y,w,h;
			Rectangle rr;		// 实际计算中的方框

			if ((angle==90) || (angle==270)) {
				// The parameter hides the field with the same name, so the object's own box must
				// be read through the Rectangle property here, while the bare name means the
				// caller's selection box.
				x = Rectangle.X;
				y = Rectangle.Y;
				w = Rectangle.Width;
				h = Rectangle.Height;
				x = Convert.ToInt32((x+(w-h)/2)*Parameter.scale);
				y = Convert.ToInt32((y-(w-h)/2)*Parameter.scale);
				w = Convert.ToInt32(Rectangle.Width*Parameter.scale);
				h = Convert.ToInt32(Rectangle.Height*Parameter.scale);
				rr = new Rectangle(x,y,h,w);	// x,y是方框左上角坐标，w,h是方框宽度和高度				
				return rr.IntersectsWith(rectangle);
			}
			else {
				int dx = Convert.ToInt32(Rectangle.X*Parameter.scale);
				int dy = Convert.ToInt32(Rectangle.Y*Parameter.scale);
				int dw = Convert.ToInt32(Rectangle.Width*Parameter.scale);
				int dh = Convert.ToInt32(Rectangle.Height*Parameter.scale);
				Rectangle r = new Rectangle(dx,dy,dw,dh);
				return r.IntersectsWith(rectangle);
			}		
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Move(int deltaX,int deltaY) {
			// Deltas are in model units, and no scaling is applied.
			rectangle.X += deltaX;
			rectangle.Y += deltaY;			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Dump() {
			base.Dump();
			Trace.WriteLine(HZ.Cs[70] + rectangle.X.ToString(CultureInfo.InvariantCulture));
			Trace.WriteLine(HZ.Cs[72] + rectangle.Y.ToString(CultureInfo.InvariantCulture));
			Trace.WriteLine(HZ.Cs[73] + rectangle.Width.ToString(CultureInfo.InvariantCulture));
			Trace.WriteLine(HZ.Cs[74] + rectangle.Height.ToString(CultureInfo.InvariantCulture));			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Normalize() {
			rectangle = DrawRectangle.GetNormalizedRectangle(rectangle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SaveToStream(SerializationInfo info, int orderNumber) {
			// Each key is "name.order", e.g. "Prefix.3", so several objects can share one
			// SerializationInfo.
			info.AddValue(String.Format(CultureInfo.InvariantCulture, "{0}.{1}", HZ.Cs[75], orderNumber), rectangle);
			info.AddValue(String.Format(CultureInfo.InvariantCulture, "{0}.{1}", entryPrefix, orderNumber) ,this.prefix);
			info.AddValue(String.Format(CultureInfo.InvariantCulture, "{0}.{1}", entrySuffix, orderNumber) ,this.suffix);
			info.AddValue(String.Format(CultureInfo.InvariantCulture, "{0}.{1}", entryErrorLevel, orderNumber) ,this.errorLevel);
			info.AddValue(String.Format(CultureInfo.InvariantCulture, "{0}.{1}", entryMixField, orderNumber) ,this.mixfield);
			info.AddValue(String.Format(CultureInfo.InvariantCulture, "{0}.{1}", entryDelimiter, orderNumber) ,this.delimiter);
			base.SaveToStream(info, orderNumber);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void LoadFromStream(SerializationInfo info, int orderNumber) {
			rectangle = (Rectangle)info.GetValue(String.Format(CultureInfo.InvariantCulture, "{0}.{1}", HZ.Cs[75], orderNumber), typeof(Rectangle));
			// Stored pixel values are converted through Parameter's changePixelX and changePixelY
			// before use.
			if (Parameter.requireChange) {
				rectangle.X = Parameter.changePixelX(rectangle.X);
				rectangle.Y = Parameter.changePixelY(rectangle.Y);
				rectangle.Width = Parameter.changePixelX(rectangle.Width);
				rectangle.Height = Parameter.changePixelY(rectangle.Height);
			}
			this.prefix = info.GetString(String.Format(CultureInfo.InvariantCulture, "{0}.{1}", entryPrefix, orderNumber));
			this.suffix = info.GetString(String.Format(CultureInfo.InvariantCulture, "{0}.{1}", entrySuffix, orderNumber));
			this.errorLevel = (PDF417ErrorCorrectionLevel)info.GetValue(String.Format(CultureInfo.InvariantCulture, "{0}.{1}", entryErrorLevel, orderNumber), typeof(PDF417ErrorCorrectionLevel));
			
			// SerializationInfo throws when a name is missing. If that happens here, each entry
			// not yet read keeps its current value, and anything already read is kept.
			try {
				this.mixfield = info.GetString(String.Format(CultureInfo.InvariantCulture, "{0}.{1}", entryMixField, orderNumber));
				this.delimiter = info.GetString(String.Format(CultureInfo.InvariantCulture, "{0}.{1}", entryDelimiter, orderNumber));
			}
			catch (Exception) {
				// 未知原因，上述两个条码无法装载，已用Try包含
			}
			base.LoadFromStream(info, orderNumber);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Rectangle GetNormalizedRectangle(int x1, int y1, int x2, int y2) {
			// Swaps corners so the result always has non-negative size, e.g. (10,20) and (4,5)
			// give (4,5,6,15).
			if (x2 <x1) {
				int tmp = x2;
				x2 = x1;
				x1 = tmp;
			}
			if (y2 <y1) {
				int tmp = y2;
				y2 = y1;
				y1 = tmp;
			}
			return new Rectangle(x1, y1, x2-x1, y2-y1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Rectangle GetNormalizedRectangle(Point p1, Point p2) {
			return GetNormalizedRectangle(p1.X, p1.Y, p2.X, p2.Y);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Rectangle GetNormalizedRectangle(Rectangle r) {
			// Turns the rectangle into its two opposite corners, so a negative width or height is
			// flipped into a positive one.
			return GetNormalizedRectangle(r.X, r.Y, r.X+r.Width, r.Y+r.Height);
		}
	}
}
