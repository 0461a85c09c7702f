/*
 * Draws an EAN-13 style barcode on a Graphics surface from 12 entered digits plus a computed check
 * digit. The Text setter turns input into exactly 12 digits. returncodeEAN turns them into a
 * 95-character module string ('1' bar, '0' space) and stores the check digit in checkcode, which
 * Draw reads afterwards. Draw rebuilds that string on every call, works in millimetres through
 * Parameter.ratex/ratey, and in design mode may snap the module width to whole printer dots before
 * painting bars and optional digits. The module width, font and text offset are persisted with the
 * base object's fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Runtime.Serialization;

namespace LORNETIA
{
	public class BarcodeEAN:DrawRectangle
	{
		Font font;
		/// <summary>
		/// Module string from returncodeEAN; rebuilt at the start of every Draw, and built on
		/// demand by the 宽度 setter if still empty.
		/// </summary>
		string fullprintcode;
		/// <summary>
		/// Check digit as a one-character string, valid only after returncodeEAN has run.
		/// </summary>
		string checkcode;
		int barcodelen=12;
		float textvoffset=2;
		static string entryFont="Font";
		static string entryFlineWidth="FlineWidth";
		static string entryTextvoffset="Textvoffset";
		/// <summary>
		/// Width of one module in millimetres; outside design mode Draw uses the stored value, from
		/// the last design-mode draw or from LoadFromStream.
		/// </summary>
		float flineWidth=1;
		public BarcodeEAN()
		{
			SetRectangle(0,0,1,1);
			Initialize();
			font = new Font("crystal",11);
		}
		public BarcodeEAN(int x, int y ,int width , int height)
		{
			rectangle = new Rectangle(x,y,width,height);
			text ="010025360093";
			descrip ="这是一个条码说明";
			printreadable=true;
			font = new Font("crystal",11);
		}
		public string 条码
		{
			get{return this.Text;}
			set{this.Text=value;}
		}
		[Description("指定可读字符纵向偏移高度 mm")]
		public float 文字垂直偏移
		{
			get{return textvoffset;}
			set{textvoffset=value;}
		}

		public override string Text
		{
			get{return text;}
			set
			{
				// Left-pads with zeros and keeps the first 12 characters, so "12345" becomes
				// "000000012345"; if any character is not a digit the whole value becomes the
				// default, so the pattern lookups never meet a non-digit.
				string newvalue=value;
				while(newvalue.Length<barcodelen)
					newvalue="0"+newvalue;
				if(newvalue.Length>barcodelen)
					newvalue=newvalue.Substring(0,barcodelen);
				for(int i=0;i<barcodelen;i++)
					if(newvalue[i]<'0'||newvalue[i]>'9')
						newvalue="010025360093";
				text=newvalue;
			}
		}
		
		public override int 左边距
		{
			get{return rectangle.X;}
			set{rectangle.X=value;}
		}
		
		public override int 上边距
		{
			get{return rectangle.Y;}
			set{rectangle.Y=value;}
		}
		[Description("指定是否打印可读字符")]
		public bool 打印字符
		{
			get{return printreadable;}
			set{printreadable=value;}
		}

		[Description("指定栏号在打印时将用表格中相应栏数据代替,无则不替换")]
		public Fields 栏号
		{
			get{return this.field;}
			set
			{
				this.field = value;
				if(field!=Fields.无)
				{
					// Offsets the enum's numeric value from 64 to get a letter: value 1 gives 'A',
					// 2 gives 'B'.
					int temp=Convert.ToInt32(this.field)+64;
					char c =Convert.ToChar(temp);
					string str =Convert.ToString(c);
					this.Text = str;
				}
			}
		}

		public override string 类别
		{get{return "条码";}}
				
		[Description("rotate angle")]
		[TypeConverter(typeof(AngleItem))]
		public double 旋转角度
		{
			get {return angle;}

			set
			{angle = (float)value;}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public float 线宽
		{get{return linewidth;}
			set{if(value>0)linewidth=value;}}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public DashStyle 虚线样式
		{get{return dashStyle;}
			set{dashStyle=value;}}

		public override int 宽度
		{
			get{return rectangle.Width;}
			set{
				if(string.IsNullOrEmpty(fullprintcode))
					fullprintcode=returncodeEAN(text);
				//计算打印识别码能包含的像素点的数量
				int XWishWidthint=value;
				// Module width in millimetres at the requested width, i.e. width times the
				// unit-to-mm ratio over 95 modules; with ratex 0.1 and value 95 each module is 0.1
				// mm.
				float XReallyWidthfloat=XWishWidthint*Parameter.ratex/(fullprintcode.Length);
				//计算打印机最小像素点的长度
				float printResolutionXfloat=25.4f/Parameter.printResolutionX;
				//设置  每个识别码占用的像素点数量必须要大于打印机像素点尺寸
				if(XReallyWidthfloat>printResolutionXfloat)
					rectangle.Width=value;
			}
		}

		public bool 自由缩放
		{get{return pageScale;}set{pageScale=value;}}

		public Font 字体
		{get{return font;}set{font=value;}}

		public override DrawObject CopySelf()
		{
			// Returns null unless the object is flagged as copyable; the copy is placed 150 units
			// to the right.
			if (!this.Copyed) return null;
			BarcodeEAN point = new BarcodeEAN();
			point.rectangle=this.rectangle;  //rectangle 为类型 Rectangle 的 结构体
			point.rectangle.X=this.rectangle.X+150;
			point.rectangle.Y=this.rectangle.Y;
			point.PenWidth=this.PenWidth;  //PenWidth 来自 DrawObject
			point.Color=this.Color;   //来自 DrawObject
			point.text=this.text;
			point.field=this.field;   //栏位号   类型为枚举
			point.printreadable=this.printreadable; //布尔类型

			point.pageScale = this.pageScale; //布尔类型
			point.angle = this.angle;  // float  度数角度
			point.font = this.font;  // 字体类型
			point.flineWidth = this.flineWidth;  //float 类型
			point.isdetail = this.isdetail;  //布尔类型
			point.textvoffset = this.textvoffset;  //float
			return point;
		}

		public override void Draw(Graphics g)
		{
			GraphicsState gs;
			// Both the state and the transform are saved so the page unit, scale and rotation set
			// below do not carry over to later drawing.
			gs = g.Save();
			bool haveTransform = false;

			g.PageUnit=GraphicsUnit.Millimeter;
			Matrix matrix = g.Transform;

			// Rebuilt here so fullprintcode and checkcode match the current text before either is
			// read.
			fullprintcode=returncodeEAN(text);
			if(font==null) font = new Font("宋体",11);

			int leftdistance = Rectangle.X;
			int updistance = Rectangle.Y;
			int width = Rectangle.Width;
			int height = Rectangle.Height;
			if(Parameter.scale!=1) 
			{
				g.ScaleTransform(Parameter.scale,Parameter.scale);
				haveTransform=true;
			}

			// Position and size in millimetres, matching the page unit set above.
			float llx = leftdistance*Parameter.ratex;
			float lly = updistance*Parameter.ratey;

			float urx = Rectangle.Width*Parameter.ratex;
			float ury = Rectangle.Height*Parameter.ratey;

			if(Parameter.printmode==Printmode.design)
			{
				if(!pageScale)
				{
					flineWidth = Rectangle.Width*Parameter.ratex/fullprintcode.Length;
					//判断范围过小
					if(flineWidth >25.4f/Parameter.printResolutionX)
					{
						// Rounds the module width to a whole number of dots and resizes the stored
						// width to fit: with 0.0847 mm dots a 0.2 mm module becomes 2 dots, 0.1694
						// mm, and the width becomes 0.1694*95/ratex units.
						flineWidth=(float)Math.Round(flineWidth/(25.4f/Parameter.printResolutionX))*(25.4f/Parameter.printResolutionX);
						rectangle.Width=Convert.ToInt32(flineWidth*fullprintcode.Length/Parameter.ratex);
					}
					else
					{
						// Narrower than one dot, so each module is forced to exactly one dot and
						// the width grows to match.
						flineWidth=25.4f/Parameter.printResolutionX;
						rectangle.Width=Convert.ToInt32(flineWidth*fullprintcode.Length/Parameter.ratex);
					}
				}
				else flineWidth = Rectangle.Width*Parameter.ratex/fullprintcode.Length;
			}
			if(angle!=0)
			{
				haveTransform=true;
				Matrix t=g.Transform;
				// Rotates about the centre of the barcode rectangle, in millimetres.
				t.RotateAt(angle,new PointF(llx+urx/2,lly+ury/2));

				g.Transform=t;
			}
			
			SolidBrush brush= new SolidBrush(Color);
			if(printreadable==false)
			{
				//没有可读字符
				for(int i=0;i<fullprintcode.Length;i++)
				{
					// Only '1' modules are painted; llx advances for every module so spaces keep
					// their width.
					if(fullprintcode[i]=='1')
						g.FillRectangle(brush,llx,lly,flineWidth,ury);	
					llx+=flineWidth;
				}
			}
			else
			{
				//有可读字符
				int itextheight = g.MeasureString("0",font).ToSize().Height;
				float iminusheight;
				float itextwidth = g.MeasureString("0",font,1000,StringFormat.GenericTypographic).Width;
				float iminuswidth  = itextwidth;
				float hversion =textvoffset;
				for(int i=0;i<fullprintcode.Length;i++)
				{
					if(fullprintcode[i]=='1')
					{
						// Start (0-2), centre (45-49) and end (92-94) guard bars keep full height;
						// data bars are shortened by the text offset plus 0.2 mm to leave room for
						// the digits.
						if(i<=2||(i>=45&&i<=49)||i>=92)
							iminusheight = 0;
						else iminusheight = hversion+0.2f;
						g.FillRectangle(brush,llx,lly,flineWidth,ury-iminusheight);
					}
					
					// The first digit has no bars of its own, so it is drawn one digit width left
					// of the start guard.
					if(i==0)
							g.DrawString(text[0].ToString(), font,brush,llx-iminuswidth,lly+Rectangle.Height*Parameter.ratey-hversion);
					else if(i==3)
					{
						// At module 3, where the left half begins, digits 2-7 are drawn, each
						// under its own 7-module block.
						string readtext = text.Substring(1,6);
						float floatx = llx;
						for(int d=0;d<6;d++)
						{
							string temp1 = (string)readtext[d].ToString();
							g.DrawString(temp1, font,brush,floatx,lly+ury-hversion);
							floatx+=flineWidth*7;
						}
					}
					else if(i==50)
					{
						// At module 50, just after the centre guard, the last five entered digits
						// and the check digit are drawn the same way.
						string readtext = text.Substring(7,5)+checkcode;
						float floatx = llx;
						for(int d=0;d<6;d++)
						{
							string temp1 = (string)readtext[d].ToString();
							g.DrawString(temp1, font,brush,floatx,lly+ury-hversion);
							floatx+=flineWidth*7;
						}
					}
					llx+=flineWidth;
				}	
			}
			brush.Dispose();
			if(haveTransform==true)
				g.Transform = matrix;
			g.Restore(gs);
		}
		/// <summary>
		/// Picks, from the first digit, whether each of the six left-half digits uses the A or the
		/// B pattern; the first digit is encoded only through this choice.
		/// </summary>
		private string getBMFS(char c)
		{
			switch (c)
			{
				case '0':return "AAAAAA";
				case '1':return "AABABB";
				case '2':return "AABBAB";
				case '3':return "AABBBA";
				case '4':return "ABAABB";
				case '5':return "ABBAAB";
				case '6':return "ABBBAA";
				case '7':return "ABABAB";
				case '8':return "ABABBA";
				case '9':return "ABBABA";
				default: return "";
			}
		}
		/// <summary>
		/// Seven-module patterns, '1' bar and '0' space; the A and B sets serve the left half and
		/// the C set the right half. A non-digit yields an empty string.
		/// </summary>
		private string getAcode(char c)
		{
			switch (c)
			{
				case '0':return "0001101";
				case '1':return "0011001";
				case '2':return "0010011";
				case '3':return "0111101";
				case '4':return "0100011";
				case '5':return "0110001";
				case '6':return "0101111";
				case '7':return "0111011";
				case '8':return "0110111";
				case '9':return "0001011";
				default: return "";
			}
		}
		private string getBcode(char c)
		{
			switch (c)
			{
				case '0':return "0100111";
				case '1':return "0110011";
				case '2':return "0011011";
				case '3':return "0100001";
				case '4':return "0011101";
				case '5':return "0111001";
				case '6':return "0000101";
				case '7':return "0010001";
				case '8':return "0001001";
				case '9':return "0010111";
				default: return "";
			}
		}
		private string getCcode(char c)
		{
			switch (c)
			{
				case '0':return "1110010";
				case '1':return "1100110";
				case '2':return "1101100";
				case '3':return "1000010";
				case '4':return "1011100";
				case '5':return "1001110";
				case '6':return "1010000";
				case '7':return "1000100";
				case '8':return "1001000";
				case '9':return "1110100";
				default: return "";
			}
		}

		private string returncodeEAN(string s)
		{
			int i;
			int odd=0;
			// Digits at even indices count once, those at odd indices three times. With sums 14
			// and 15 the total is 59, 59 % 10 is 9, so the check digit is 1; a total ending in 0
			// gives 10, mapped to 0.
			for(i=0;i<=10;i+=2)
				odd+=s[i]-'0';
			int even=0;
			for(i=1;i<=11;i+=2)
				even+=s[i]-'0';
			int checksum=odd+even*3;
			checksum=checksum%10;
			checksum=10-checksum;
			if(checksum==10)
			    checksum=0;
			this.checkcode=checksum.ToString();
		
			string rtnstring;
			string preString=getBMFS(s[0]);
			// Start guard, six left digits (42 modules), centre guard, five right digits plus the
			// check digit (42), end guard: 3+42+5+42+3 = 95, the layout Draw's indices depend on.
			rtnstring="101";
			for(i=1;i<barcodelen;i++)
			{
				if(i<=6)
				{
					if(preString[i-1]=='A')
						rtnstring+=this.getAcode(s[i]);
					else
						rtnstring+=this.getBcode(s[i]);
				}
				else
				{
					// The centre guard is inserted once, before the first right-half digit.
					if(i==7)
						rtnstring+="01010";
					rtnstring+=this.getCcode(s[i]);
				}
			}
			rtnstring+=this.getCcode(this.checkcode[0]);
			rtnstring+="101";
			return rtnstring;
		}
		public override void SaveToStream(SerializationInfo info, int orderNumber)
		{
			// Keys join the entry name with the order number, e.g. "FlineWidth3", so several
			// objects can share one SerializationInfo; LoadFromStream must build identical keys.
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0:d}{1:d}", entryFont, orderNumber), this.font);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0:d}{1:d}", entryFlineWidth, orderNumber), this.flineWidth);
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0:d}{1:d}", entryTextvoffset, orderNumber), this.textvoffset);
			base.SaveToStream(info,orderNumber);
		}

		public override void LoadFromStream(SerializationInfo info, int orderNumber)
		{
			// The three reads share one try, so a failure skips the remaining reads and leaves
			// those fields unchanged; the base fields are still loaded afterwards.
			try
			{
				this.font = (Font)info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0:d}{1:d}", entryFont, orderNumber), typeof(Font));

				this.flineWidth = (float) info.GetDouble(string.Format(CultureInfo.InvariantCulture, "{0:d}{1:d}", entryFlineWidth, orderNumber));
 
				this.textvoffset = (float) info.GetDouble(string.Format(CultureInfo.InvariantCulture, "{0:d}{1:d}", entryTextvoffset, orderNumber));
 
			}
			catch (Exception){}
			base.LoadFromStream(info,orderNumber);
		}
	}
}
