/*
 * Represents a picture placed on a page layout. It holds either a stored image or a file path
 * worked out from its text, plus a bounding rectangle in the layout's integer units, a rotation
 * angle and a print/preview selection. The constructors size the rectangle from the image and
 * shrink it to the page's longer side when the image reaches the page size. Draw works in
 * millimetres by multiplying stored values by Parameter.ratex/ratey, while hit-testing and handle
 * methods work on screen by multiplying by Parameter.scale. At exactly 90 or 270 degrees those
 * methods swap width and height about the rectangle's centre, and SaveToStream/LoadFromStream
 * persist state under keys suffixed with the object's order number.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
namespace LORNETIA
{
    /// <summary>
    /// Picture element derived from DrawObject, which supplies the shared state used here without
    /// being declared in this class, such as angle, field, text, Islock, Selected, Copyed and the
    /// common save/load of base properties.
    /// </summary>
    public  class DrawImage : DrawObject
    {
        /// <summary>
        /// Position and size in layout units; Draw multiplies these by Parameter.ratex/ratey to get
        /// millimetres, and the hit-test and handle methods multiply them by Parameter.scale to get
        /// screen pixels.
        /// </summary>
        protected Rectangle rectangle;
        /// <summary>
        /// When true, Draw shrinks or grows one side of the drawn area to the image's proportions;
        /// persisted under the key printreadable.
        /// </summary>
        protected bool keepAspectRatio=false;
        /// <summary>
        /// Folder joined to a bare file name by the Text setter; the stored value may or may not
        /// end with a backslash.
        /// </summary>
        public string picturepath = ""; //默认路径
        /// <summary>
        /// Last path built by the Text setter, kept even when no file exists there.
        /// </summary>
        public string fullpath = "";
        /// <summary>
        /// Draw checks this value: in print mode only 打印和预览 is drawn, in preview mode 不打印无预览 is
        /// skipped, and design mode draws every value.
        /// </summary>
        public  enum PicPrintSelection
        {
            打印和预览 = 0, 不打印有预览 = 1, 不打印无预览 = 2,
        }
        public PicPrintSelection printSelection;
        /// <summary>
        /// Extension appended by the Text setter when the name has none; 文件扩展名 limits what can be
        /// stored, and empty means probe .png/.bmp/.jpg instead.
        /// </summary>
        protected string extension="";
        /// <summary>
        /// Key prefix for the rotation angle in SaveToStream and LoadFromStream, giving keys such
        /// as angle0, angle1.
        /// </summary>
        private static string entryAngle = "angle";
        /// <summary>
        /// Image drawn in design mode and, outside it, when no field is bound; CopySelf leaves it
        /// null on copies of field-bound pictures.
        /// </summary>
        public Image newImage;
        /// <summary>
        /// Equals fullpath only when that file existed at the time Text was set, otherwise empty;
        /// Draw loads from it for field-bound pictures outside design mode.
        /// </summary>
        public string imagepath = "";
        protected Rectangle Rectangle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            get { return rectangle; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            set { rectangle = value; }
        }
        /// <summary>
        /// Default construction gives a 1-by-1 rectangle at the origin; CopySelf relies on it and
        /// then overwrites the fields.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public DrawImage() { SetRectangle(0, 0, 1, 1); Initialize(); }
        /// <summary>
        /// Exposes the inherited angle as a double, narrowed to float on set; GetHandle,
        /// PointInObject, MoveHandleTo and IntersectsWith treat only exactly 90 and 270 as swapped.
        /// </summary>
        public double  旋转角度
        { 
           [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
           set{
                angle=(float)value;
            }

           [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
           get { return angle; }
        }

        /// <summary>
        /// Loads the image from filename. With bnotprint true the rectangle takes the given width
        /// and height less 2 and the picture is marked 不打印有预览; otherwise width and height are not
        /// read and the size comes from the image, fitted to the page when it reaches the page
        /// width or height.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DrawImage(int x, int y, int width, int height, string filename, string path = "", string extname = "",bool bnotprint=false)
        {
            // Image.FromFile throws when the file is missing or cannot be decoded, before any
            // field of the object is set.
            newImage = System.Drawing.Image.FromFile(filename);
            rectangle.X = x;
            rectangle.Y = y;
            if (bnotprint)
            {
                rectangle.Width = width-2;
                rectangle.Height = height-2;
            }else if(newImage.Width>=Parameter.pagewidth||newImage.Height>=Parameter.pageheight )
            {
                //获取图像的比较大小
                int w, h;
                // Width-to-height ratio of the image, e.g. a 1200 by 800 image gives 1.5.
                float prate = (float)(newImage.Width)/newImage.Height;
                // Fits to the page's longer side less 5: on a landscape page the height is fixed
                // and the width derived. With pagewidth 1000, pageheight 700 and ratio 1.5, h =
                // 695 and w = Convert.ToInt32(1042.5) = 1042, since halves round to even.
                if (Parameter.pagewidth > Parameter.pageheight)
                {
                    h = Parameter.pageheight-5;
                    w = Convert.ToInt32(h* prate);
                }else
                {
                    // On a portrait or square page the width is fixed instead: pagewidth 700 and
                    // an 800 by 1200 image (ratio about 0.667) give w = 695 and h about 1042.
                    w= Parameter.pagewidth-5;
                    h = Convert.ToInt32(w/prate);
                }
                rectangle.Width = w;
                rectangle.Height = h;
            }else
            {
                rectangle.Width = newImage.Width;
                rectangle.Height = newImage.Height;
            }
                      
            
            picturepath = path;
            // Goes through the 文件扩展名 setter, so an extname other than .png, .bmp, .jpg, .ifo or
            // empty leaves extension at its initial empty value.
            文件扩展名 = extname;
            PenWidth = 1;
            if (bnotprint)
            {
                printSelection = PicPrintSelection.不打印有预览;
            }
            else
            {
                printSelection = PicPrintSelection.打印和预览;
            }
            // Initialize runs last, after position, size, path and print selection are in place.
            Initialize();
        }
        /// <summary>
        /// Stores the given Image reference and sizes the rectangle like the file constructor,
        /// without a bnotprint option; width and height are not read, and picturepath, extension
        /// and printSelection keep their field defaults, the latter being 打印和预览 (value 0).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public DrawImage(int x, int y, int width, int height, Image copyedImage)
        {
            newImage = copyedImage;
            rectangle.X = x;
            rectangle.Y = y;
            if ( newImage.Width >= Parameter.pagewidth || newImage.Height>= Parameter.pageheight)
            {
                //调整大小
                int w, h;
                float prate = (float)newImage.Width / newImage.Height;
                if (Parameter.pagewidth > Parameter.pageheight)
                {
                    h = Parameter.pageheight-5;
                    w = Convert.ToInt32(h * prate);
                }
                else
                {
                    w = Parameter.pagewidth-5;
                    h = Convert.ToInt32(w / prate);
                }
                rectangle.Width =w;
                rectangle.Height = h;
            }
            else
            {
                rectangle.Width = newImage.Width;
                rectangle.Height = newImage.Height;
            }
            Initialize();
        }
        /// <summary>
        /// Loads a new image and sets picturepath to the folder part including its trailing
        /// backslash, e.g. D:\img\a.png gives D:\img\; a name with no backslash, or one only at
        /// index 0, leaves picturepath as it was. The rectangle is not resized.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public void ReplaceImage(string filename)
        {
            newImage = System.Drawing.Image.FromFile(filename);
            int n = filename.LastIndexOf(@"\");
            if (n > 0)
            {
                picturepath = filename.Substring(0, n + 1);
            }
        }
        /// <summary>
        /// Swaps only the image reference; rectangle, paths and print selection stay unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public void ReplaceImage(Image image)
        {
            newImage = image;
        }
        /// <summary>
        /// Wraps a bitmap. With bnotprint false the rectangle takes the bitmap's own size with no
        /// page fitting; with true it takes width-2 by height-2 and 不打印有预览. Clearing picturepath
        /// makes a later Text set use the text as the whole path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public DrawImage(int x, int y, int width, int height, Bitmap bitmap, bool bnotprint = false)
        {
            newImage = bitmap;
            rectangle.X = x;
            rectangle.Y = y;

            if (bnotprint)
            {
                rectangle.Width = width-2;
                rectangle.Height = height-2;
            }
            else
            {
                rectangle.Width = bitmap.Width;
                rectangle.Height = bitmap.Height;
            }
            picturepath = "";
            extension = "";
            PenWidth = 1;
            if (bnotprint)
            {
                printSelection = PicPrintSelection.不打印有预览;
            }
            else
            {
                printSelection = PicPrintSelection.打印和预览;
            }
            Initialize();
        }
        /// <summary>
        /// Binds the picture to a field so outside design mode its file name comes from text; 0
        /// means unbound and newImage is drawn. A nonzero set prefixes text directly, bypassing the
        /// Text setter's path resolution, and each set prefixes again.
        /// </summary>
        [System.ComponentModel.Description("指定栏号，确定图片所关联的字段，即图片文件名由该字段值表示")]

        public DrawObject.Fields 栏号 {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return field; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                field = value;
                if (field != 0)
                {
                    int no = Convert.ToInt32(field);
                    if (no <= 26)
                    {
                        // Numbers 1 to 26 become letters via their character code, e.g. field 3
                        // gives 'C' and text becomes C字段值 followed by the old text.
                        char c = Convert.ToChar(no + 64);
                        text = Convert.ToString(c) + "字段值" + text;
                    }
                    else
                    {
                        // Numbers above 26 restart at A with an extra prefix, e.g. field 28 gives
                        // B and text becomes 答案区域填写值B字段值 followed by the old text.
                        no = no - 26;
                        char c = Convert.ToChar(no + 64);
                        text = "答案区域填写值" + Convert.ToString(c) + "字段值" + text;
                    }
                }

            }
        }

        public bool 保持纵横比 {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return keepAspectRatio; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { keepAspectRatio = value; }
         }
        /// <summary>
        /// Only the setter is overridden: it stores the text, then turns it into a candidate file
        /// path in fullpath and, if that file exists, in imagepath.
        /// </summary>
        public override System.String Text
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            set
            {
                text = value;
                String str="";
                // A text with no backslash counts as a bare name and is joined to picturepath with
                // one separator, e.g. folder D:\img and text 001 give D:\img\001; a text
                // containing a backslash is used as it stands.
                if(picturepath!=""&&text.IndexOf('\\')<0) //图片名称不带路径
                {
                    if (picturepath.EndsWith(@"\"))
                    {
                        str = picturepath + text;
                    }else
                    {
                        str = picturepath + @"\" + text;
                    }
                    
                }else
                {
                    str = text;
                }
                // With a fixed extension it is added only when the path has none, so 001 becomes
                // 001.jpg while 001.png stays as is.
                if (extension != "")
                {
                    if (System.IO.Path.GetExtension(str) == "")
                    {
                        str = str + extension;
                    }

                }else // 没有扩展名，必须加扩展名
                {
                    // Any extension other than .png, .bmp or .jpg, compared in lower case, gets
                    // one appended: .png if that file exists, else .bmp if that exists, else .jpg
                    // without checking. A name such as 1.5 has extension .5 and so becomes
                    // 1.5.png, 1.5.bmp or 1.5.jpg.
                    string ext = System.IO.Path.GetExtension(str).ToLower();
                    if (ext==""|| (ext != ".png" && ext != ".bmp" && ext != ".jpg"))
                    {
                        string str2 = str + ".png";
                        if (!File.Exists(str2))
                        {
                            str2 = str + ".bmp";
                            if (!File.Exists(str2))
                            {
                                str2 = str + ".jpg";
                            }
                        }
                        str = str2;
                    }
                }
                // imagepath is cleared for a missing file, which makes Draw skip the field-bound
                // branch entirely.
                fullpath = str;
                if(File.Exists(str))
                {
                    imagepath = str;
                }else
                {
                    imagepath = "";
                }
            }
        }
        /// <summary>
        /// Width in raw layout units, without conversion.
        /// </summary>
        public int 宽度
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            get { return rectangle.Width; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            set { rectangle.Width = value; }
        }
        
        public int 高度
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            get { return rectangle.Height; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            set { rectangle.Height = value; }
        }
        /// <summary>
        /// 单位是mm
        /// </summary>
        public float 宽度mm
        {
            // Converts to millimetres with Parameter.ratex and rounds to one decimal; if ratex
            // were 0.25, width 101 gives 25.25, which rounds to even as 25.2.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            get {

                return   (float )Math.Round((float)rectangle.Width*Parameter.ratex, 1);
                
                    }
            // Divides by ratex and rounds to the nearest integer, halves to even; with ratex 0.25,
            // setting 25.2 gives 100.8, stored as 101, which reads back as 25.2.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            set {
            float f = value;
            f =f/ Parameter.ratex;
            rectangle.Width =Convert.ToInt32(f);
            }
        }
        /// <summary>
        ///单位是mm
        /// </summary>
        public float 高度mm
        {
            // Same conversion as the width but with Parameter.ratey.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            get {
                //保留1位小数
                return   (float)Math.Round((float)rectangle.Height * Parameter.ratey, 1);
            }
            // Inverse of the getter with Parameter.ratey, rounded to a whole layout unit.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            set
            {
                float f = value;
                f = f / Parameter.ratey;
                rectangle.Height = Convert.ToInt32(f);
            }
        }
        /// <summary>
        /// Constant category label for this element type.
        /// </summary>
        public override string 类别
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            get
            {
                return "图片";
            }
        }
        /// <summary>
        /// Changing the folder does not refresh fullpath or imagepath; they update only on the next
        /// Text set.
        /// </summary>
        [System.ComponentModel.Description("图片路径指图片所在文件夹,设置后图片默认为此位置")]

        public string 图片路径
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            get { return picturepath; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            set
            {
                picturepath = value;
            }
        }
        /// <summary>
        /// Accepts only .png, .bmp, .jpg, .ifo or empty, compared in upper case, and stores the
        /// value in its given case; any other value is ignored and the previous extension stays.
        /// Calling it with null throws at ToUpper.
        /// </summary>
        [System.ComponentModel.Description("指定图像扩展名,若同时有jpg和 png图片 ,不要指定，请删除")]

        public string 文件扩展名
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            get { return extension; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            set
            {
                 string v = value.ToUpper();
                if (v == ".PNG" || v == ".BMP"|| v == ".JPG" || v==".IFO" || v=="")
                {
                    extension = value;
                }
            }
        }
        /// <summary>
        /// Print and preview behaviour as described on PicPrintSelection; no other state changes
        /// with it.
        /// </summary>
        [System.ComponentModel.Description("打印选项作用是否打印和窗体输入时显示")]

        public PicPrintSelection 打印选项
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            get { return printSelection; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            set { printSelection=value; }
        }
        /// <summary>
        /// Returns early based on Parameter.printmode and printSelection. In design mode it draws
        /// newImage plus a lock marker or field label; otherwise it draws newImage when no field is
        /// bound, or loads the file at imagepath on every call. Graphics state is saved first and
        /// restored at the end, so the page unit, scale and rotation set here do not reach later
        /// objects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override void Draw(Graphics g)
        {
            if (Parameter.printmode == Printmode.print)
            {
                if (printSelection != PicPrintSelection.打印和预览)
                {
                    return;
                }
            }
            else if (Parameter.printmode == Printmode.preview && printSelection == PicPrintSelection.不打印无预览)
            {
                return;
            }
            bool bTransform = false;
            var gs = g.Save();
            // From here on, drawing coordinates are millimetres: layout units times ratex or
            // ratey.
            g.PageUnit = GraphicsUnit.Millimeter;

            // Transform before scaling and rotation, put back once drawing ends.
            var oldm = g.Transform;
            int x = Rectangle.X;
            int y = Rectangle.Y;

            //注意: 图片任务用mm 伸缩后会导致拖动到边界的时候，会产生一个误差，
            //  故图片的伸缩都处理为整数，周围像素为空不影响图像在打印机上的显示效果
            int width = rectangle.Width;
            int height = rectangle.Height;
            // Top-left corner in millimetres, also used for the rotation centre.
            float fx = x * Parameter.ratex; ;
            float fy = y * Parameter.ratey;

            float width2 = Rectangle.Width * Parameter.ratex;
            float height2 = Rectangle.Height * Parameter.ratey;

            // Both transforms are prepended, so the rotation added next acts first, about the
            // picture's centre in unscaled millimetres, and the result is then scaled.
            if (Parameter.scale!=1f)
            {
                g.ScaleTransform(Parameter.scale, Parameter.scale);
                bTransform = true;
            }
            g.SmoothingMode = SmoothingMode.AntiAlias;
            if (angle != 0f)
            {
                bTransform = true;
                //设置组合变换，先旋转
                System.Drawing.Drawing2D.Matrix oldMatrix = g.Transform;
                // Rotates about the rectangle's centre; with ratex = ratey = 0.25, a rectangle at
                // (100, 40) sized 200 by 80 turns about (25 + 25, 10 + 10) = (50, 20).
                oldMatrix.RotateAt(angle, new PointF(fx + width2 / 2, fy + height2 / 2));
                g.Transform = oldMatrix;
            }
            if (Parameter.printmode == Printmode.design)
            {
                    //绘图，单位使用毫米
                    if (newImage != null)
                    {
                        var wd = rectangle.Width;
                        var hg = rectangle.Height;
                        // Keeps proportions with integer arithmetic: a 400 by 300 image in a 200
                        // by 200 rectangle gives hg = 200 * 300 / 400 = 150, so 200 by 150. A
                        // portrait or square image keeps hg and derives wd instead.
                        if (keepAspectRatio)
                        {
                            int bl = newImage.Width;
                            int hl = newImage.Height;
                            if (bl > hl)
                            {
                                hg = wd * hl / bl;
                            }
                            else
                            {
                                wd = hg * bl / hl;
                            }
                        }
                        RectangleF rectangleF = new RectangleF(x * Parameter.ratex, y * Parameter.ratey, wd * Parameter.ratex, hg * Parameter.ratey);

                        g.DrawImage(newImage, rectangleF);
                    }
                    if (Islock == true)
                    {

                        // Lock marker: a black square 10 units wide placed 5 units in from the
                        // corner, plus an ellipse drawn with the object's dashStyle.
                        SolidBrush sb = new SolidBrush(Color.Black);
                        //改变图元的显示结果
                        g.FillRectangle(sb, (x + 5) * Parameter.ratex, (y + 5) * Parameter.ratey, 10 * Parameter.ratex, 10 * Parameter.ratey);
                        System.Drawing.Pen pen = new Pen(Color.Black, 1 * Parameter.ratex);
                        pen.DashStyle = dashStyle;
                        Int32 wp2 = 7;
                        g.DrawEllipse(pen, DrawRectangle.GetNormalizedRectangleF(x + 6, y, x + 6 + wp2, y + wp2));
                    }
                    else if (field != 0)  //未锁定时才显示
                    {
                        // The label shows text, which carries the field prefix added by the 栏号
                        // setter.
                        System.Drawing.Font font = new System.Drawing.Font("宋体", 11);
                        g.DrawString(text, font, new SolidBrush(Color.Blue), (x + 5) * Parameter.ratex, (y) * Parameter.ratey);
                    }
            }
            else if (field == 0)
            {
                // Unbound pictures outside design mode fill the whole rectangle; keepAspectRatio
                // is not applied on this path.
                if (newImage != null)
                {
                    RectangleF rectangleF = new RectangleF(x * Parameter.ratex, y * Parameter.ratey, width * Parameter.ratex, height * Parameter.ratey);

                    g.DrawImage(newImage, rectangleF);

                }
            }
            else if (imagepath != "")
            {
                    // Field-bound pictures read their file on each draw and dispose the decoded
                    // image after drawing; any error while opening or decoding is written to the
                    // console and nothing is drawn for this object.
                    try
                    {
                        System.IO.FileStream fs = new System.IO.FileStream(imagepath, System.IO.FileMode.Open,
                                                   System.IO.FileAccess.Read);
                        using (Image img = Image.FromStream(fs))
                        {
                            if (img != null)
                            {
                                var wd = rectangle.Width;
                                var hg = rectangle.Height;
                                if (keepAspectRatio)
                                {
                                    int bl = img.Width;
                                    int hl = img.Height;
                                    if (bl > hl)
                                    {
                                        hg = wd * hl / bl;
                                    }
                                    else
                                    {
                                        wd = hg * bl / hl;
                                    }
                                }
                                RectangleF rectangleF = new RectangleF(x * Parameter.ratex, y * Parameter.ratey, wd * Parameter.ratex, hg * Parameter.ratey);

                                g.DrawImage(img, rectangleF);
                            }
                        }
                        fs.Close();
                        fs.Dispose();

                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("读取图片时出错:" + e.ToString());
                    }
            }
            if (bTransform)
            {
                g.Transform = oldm;
            }

            //转换回来
            g.Restore(gs);
            
        }
        /// <summary>
        /// Builds a closed path of four quarter arcs of radius cornerRadius at the corners of rect,
        /// joined by straight edges, running clockwise from the top-left (start angles 180, 270, 0,
        /// 90). The caller owns the returned GraphicsPath.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public GraphicsPath CreateRoundedRectanglePath(Rectangle rect, int cornerRadius)
        {
            GraphicsPath roundedRect = new GraphicsPath();
            roundedRect.AddArc(rect.X, rect.Y, cornerRadius * 2, cornerRadius * 2, 180, 90);
            roundedRect.AddLine(rect.X + cornerRadius, rect.Y, rect.Right - cornerRadius * 2, rect.Y);
            roundedRect.AddArc(rect.X + rect.Width - cornerRadius * 2, rect.Y, cornerRadius * 2, cornerRadius * 2, 270, 90);
            roundedRect.AddLine(rect.Right, rect.Y + cornerRadius * 2, rect.Right, rect.Y + rect.Height - cornerRadius * 2);
            roundedRect.AddArc(rect.X + rect.Width - cornerRadius * 2, rect.Y + rect.Height - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 0, 90);
            roundedRect.AddLine(rect.Right - cornerRadius * 2, rect.Bottom, rect.X + cornerRadius * 2, rect.Bottom);
            roundedRect.AddArc(rect.X, rect.Bottom - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 90, 90);
            roundedRect.AddLine(rect.X, rect.Bottom - cornerRadius * 2, rect.X, rect.Y + cornerRadius * 2);
            roundedRect.CloseFigure();
            return roundedRect;
        }
        /// <summary>
        /// Sets all four values as given, without normalizing, so negative sizes from MoveHandleTo
        /// stay until Normalize runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        protected void SetRectangle(int x, int y, int width, int height)
        {

            rectangle.X = x;
            rectangle.Y = y;
            rectangle.Width = width;
            rectangle.Height = height;
        }
      
        /// <summary>
        /// Eight resize handles, numbered 1 to 8 clockwise from the top-left corner, matching
        /// GetHandle, GetHandleCursor and MoveHandleTo.
        /// </summary>
        public override int HandleCount
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            get { return 8; }
        }
        /// <summary>
        /// Left position in layout units, mapped straight onto rectangle.X.
        /// </summary>
        public override int 左边距 { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            get{return rectangle.X;} 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            set {rectangle.X=value ;} }
        /// <summary>
        /// Top position in layout units, mapped straight onto rectangle.Y.
        /// </summary>
        public override int 上边距 {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            get { return rectangle.Y; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            set { rectangle.Y = value; } }
        /// <summary>
        /// Returns null unless the inherited Copyed flag is set. The copy sits 150 units to the
        /// right and carries over the style, field, path, print, lock and angle settings. A
        /// field-bound copy gets no image because its picture comes from a file; an unbound copy
        /// shares the same newImage reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override DrawObject CopySelf()
        {
            if(Copyed)
            {
            DrawImage drawpicture = new DrawImage();
            // Rectangle is a struct, so this copies position and size by value before X is
            // shifted.
            drawpicture.rectangle = rectangle;
            drawpicture.rectangle.X = rectangle.X + 150;
            drawpicture.rectangle.Y = rectangle.Y;
            drawpicture.PenWidth = PenWidth;
            drawpicture.Color = Color;
                drawpicture.text = text;
                drawpicture.field = field;
                if (field != 0)
                {
                    drawpicture.newImage = null;
                }else
                {
                    drawpicture.newImage = newImage;
                }
                drawpicture.picturepath = picturepath;
                drawpicture.extension = extension;
                drawpicture.printSelection = printSelection;
                drawpicture.Islock = Islock;
                drawpicture.isdetail=isdetail;
                drawpicture.angle = angle;
                drawpicture.keepAspectRatio = keepAspectRatio;
                return drawpicture;

            }
            return null;
        }
        /// <summary>
        /// Returns the handle's point in screen units: handle points on the on-screen rectangle,
        /// scaled by Parameter.scale and rounded. Numbers outside 1 to 8 fall through and return
        /// the top-left corner.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override System.Drawing.Point GetHandle(int handleNumber)
        {
            int x, y, xCenter, yCenter, w, h;
            // At 90 or 270 degrees the on-screen box is the stored one turned about its centre.
            // Rectangle (100, 50, 200, 80) becomes (160, -10, 80, 200); both are centred on (200,
            // 90).
            if (angle == 90f || angle == 270f)
            {
                x = rectangle.X;
                y = rectangle.Y;
                w = rectangle.Width;
                h = rectangle.Height;
                x = x + (w - h) / 2;
                y = y - (w - h) / 2;
                int iswap = w;
                w = h;
                h = iswap;
                //重新设置位置，高宽转换
                
            }
            else
            {
                x = rectangle.X;
                y = rectangle.Y;
                w = rectangle.Width;
                h = rectangle.Height;
            }

            Rectangle r = new Rectangle(x, y, w, h);
            x = r.X;
            y = r.Y;
            xCenter = r.X + r.Width / 2;
            yCenter = r.Y + r.Height / 2;
            switch (handleNumber)
            {
                case 1:
                    x = r.X;
                    y = r.Y;
                    break;
                case 2:
                    x = xCenter;
                    y = r.Y;
                    break;
                case 3:
                    x = r.Right;
                    y = r.Y;
                    break;
                case 4:
                    x = r.Right;
                    y = yCenter;
                    break;
                case 5:
                    x = r.Right;
                    y = r.Bottom;
                    break;
                case 6:
                    x = xCenter;
                    y = r.Bottom;
                    break;
                case 7:
                    x = r.X;
                    y = r.Bottom;
                    break;
                case 8:
                    x = r.X;
                    y = yCenter;
                    break;

            }
            float fx = x * Parameter.scale, fy = y * Parameter.scale;
            x = Convert.ToInt32(fx);
            y = Convert.ToInt32(fy);
            return new Point(x, y);
        }
        /// <summary>
        /// Works in screen units. Locked pictures never respond. When selected, handles are checked
        /// before the body so a click on a handle wins; the result is 1 to 8 for a handle, 0 inside
        /// the picture, and -1 otherwise.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override int HitTest(System.Drawing.Point point)
        {

            if (Islock == true) { return -1; }
            if (Selected == true)
            {
                for (int i = 1; i <= HandleCount; i++)
                {
                    if (GetHandleRectangle(i).Contains(point))
                        return i;
                }
            }
            if (PointInObject(point) == true)
            {
                return (0);
            }
            return -1;
        }
        /// <summary>
        /// Builds the same swapped box as GetHandle for 90 and 270 degrees, then scales it by
        /// Parameter.scale and tests the point against it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        protected override bool PointInObject(System.Drawing.Point point)
        {

            int x, y, w, h;
            if (angle == 90 | angle == 270.0f)
            {
                x = rectangle.X;
                y = rectangle.Y;
                w = rectangle.Width;
                h = rectangle.Height;
                x = Convert.ToInt32((x + (w - h) / 2) * Parameter.scale);
                y = Convert.ToInt32((y - (w - h) / 2) * Parameter.scale);
                w = Convert.ToInt32(rectangle.Width * Parameter.scale);
                h = Convert.ToInt32(rectangle.Height * Parameter.scale);
                Rectangle rc = new Rectangle(x, y, h, w);
                return rc.Contains(point);
            }
            x = rectangle.X;
            y = rectangle.Y;
            x = Convert.ToInt32(x * Parameter.scale);
            y = Convert.ToInt32(y * Parameter.scale);
            int w2 = Convert.ToInt32(rectangle.Width * Parameter.scale); ;
            int h2 = Convert.ToInt32(rectangle.Height * Parameter.scale);
            Rectangle rc2 = new Rectangle(x, y, w2, h2);
            return rc2.Contains(point);
        }
        /// <summary>
        /// Corners get diagonal resize cursors, top and bottom middles vertical, side middles
        /// horizontal; any other number gets the default cursor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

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
        /// Divides the screen point by Parameter.scale to get layout units, moves only the edges
        /// tied to the handle, and keeps the opposite edges fixed. At 90 or 270 degrees the edit is
        /// made on the on-screen box and mapped back. Dragging past the opposite edge leaves a
        /// negative width or height for Normalize to fix.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override void MoveHandleTo(Point point, int handleNumber)
        {
            Rectangle r;
            if (angle == 90 || angle == 270)
            {
                int l1 = rectangle.Left;
                int t1 = rectangle.Top;
                int w1 = rectangle.Width;
                int h1 = rectangle.Height;
                // Same centre-preserving swap as GetHandle, so the handles dragged match those
                // drawn.
                int l2 = l1 + (w1 - h1) / 2;
                int t2 = t1 - (w1 - h1) / 2;
                r = new Rectangle(l2, t2, h1, w1);
            }
            else
            {  r = Rectangle;  }
            int left, top, right, bottom, width, height, delx, dely;
            left = r.Left;
            top = r.Top;
            right = r.Right;
            bottom = r.Bottom;
            width = right - left;
            height = bottom - top;
            switch (handleNumber)
            {
                case 1:
                    top = Convert.ToInt32(point.Y / Parameter.scale);
                    height = bottom - top;
                    left = Convert.ToInt32(point.X / Parameter.scale);
                    width = right - left;
                    break;
                case 2:
                    top = Convert.ToInt32(point.Y / Parameter.scale);
                    height = bottom - top;
                    break;
                case 3:
                    top = Convert.ToInt32(point.Y / Parameter.scale);
                    height = bottom - top;
                    right = Convert.ToInt32(point.X / Parameter.scale);
                    width = right - left;
                    break;
                case 4:
                    right = Convert.ToInt32(point.X / Parameter.scale);
                    width = right - left;
                    break;
                case 5:
                    right = Convert.ToInt32(point.X / Parameter.scale);
                    width = right - left;
                    bottom = Convert.ToInt32(point.Y / Parameter.scale);
                    height = bottom - top;
                    break;
                case 6:
                    bottom = Convert.ToInt32(point.Y / Parameter.scale);
                    height = bottom - top;
                    break;
                case 7:
                    bottom = Convert.ToInt32(point.Y / Parameter.scale);
                    height = bottom - top;
                    left = Convert.ToInt32(point.X / Parameter.scale);
                    width = right - left;
                    break;
                case 8:
                    left = Convert.ToInt32(point.X / Parameter.scale);
                    width = right - left;
                    break;
            }

            // Maps the edited on-screen box back to stored form about the same centre. At scale 1,
            // dragging handle 6 of (160, -10, 80, 200) to y = 210 gives (160, -10, 80, 220),
            // stored as (90, 60, 220, 80), still centred on (200, 100).
            if (angle == 90 || angle == 270)
            {
                
                int l1 = left;
                int t1 = top;
                int w1 = width;
                int h1 = height;
                int l2 = l1 - (h1 - w1) / 2;
                int t2 = t1 + (h1 - w1) / 2;
                //恢复数据
                w1 = h1;
                h1 = width;
                SetRectangle(l2, t2, w1, h1);
            }
            else
            {
                SetRectangle(left, top, width, height);
            }
        }
        /// <summary>
        /// Tests a screen-unit rectangle, such as a selection box, against this picture's on-screen
        /// box, swapped at 90 or 270 degrees. An empty box never intersects. The parameter named
        /// rectangle hides the field, which is why the Rectangle property is read here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override bool IntersectsWith(System.Drawing.Rectangle rectangle)
        {
            if(rectangle.Width==0 || rectangle.Height==0)
            {
                return false;
            }
            int x, y, w, h;
            if (angle == 90 | angle == 270.0f)
            {
                x = Rectangle.X;
                y = Rectangle.Y;
                w = Rectangle.Width;
                h = Rectangle.Height;
                x = Convert.ToInt32((x + (w - h) / 2) * Parameter.scale);
                y = Convert.ToInt32((y - (w - h) / 2) * Parameter.scale);
                w = Convert.ToInt32(Rectangle.Width * Parameter.scale);
                h = Convert.ToInt32(Rectangle.Height * Parameter.scale);
                Rectangle rc = new Rectangle(x, y, h, w);
                return rc.IntersectsWith(rectangle);
            }
            //将内存的矩形转换为显示的矩形
            x = Convert.ToInt32(Rectangle.X * Parameter.scale);
            y = Convert.ToInt32(Rectangle.Y * Parameter.scale);
            w = Convert.ToInt32(Rectangle.Width * Parameter.scale);
            h = Convert.ToInt32(Rectangle.Height * Parameter.scale);
            Rectangle re = new Rectangle(x, y, w, h);
            return re.IntersectsWith(rectangle);
        }
        /// <summary>
        /// Adds the deltas straight to the stored position, with no scale conversion.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override void Move(int deltaX, int deltaY)
        {
            rectangle.X += deltaX;
            rectangle.Y += deltaY;
        }
        /// <summary>
        /// Writes the base object's trace output, then the rectangle's four values in invariant
        /// culture.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override void Dump()
        {
            base.Dump();
            System.Diagnostics.Trace.WriteLine("Location.X:" + rectangle.X.ToString(CultureInfo.InvariantCulture));
            System.Diagnostics.Trace.WriteLine("Location.Y:" + rectangle.Y.ToString(CultureInfo.InvariantCulture));
            System.Diagnostics.Trace.WriteLine("Location.Width:" + rectangle.Width.ToString(CultureInfo.InvariantCulture));
            System.Diagnostics.Trace.WriteLine("Location.Height:" + rectangle.Height.ToString(CultureInfo.InvariantCulture));
        }
        /// <summary>
        /// Replaces rectangle with the result of DrawRectangle.GetNormalizedRectangle, for use
        /// after handle drags may have left a negative size.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override void Normalize()
        {
            rectangle = DrawRectangle.GetNormalizedRectangle(rectangle);
        }
        /// <summary>
        /// Each key is a name plus orderNumber, e.g. Rectangle3 for object 3, so many objects share
        /// one SerializationInfo. keepAspectRatio goes under printreadable, the Image object itself
        /// under newImage, and the enum as an int. The keys must match LoadFromStream.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override void SaveToStream(SerializationInfo info, int orderNumber)
        {
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "Rectangle{0}", orderNumber), rectangle);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "printreadable{0}", orderNumber), keepAspectRatio);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "newImage{0}", orderNumber), newImage);       
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "picturepath{0}", orderNumber), picturepath);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "extension{0}", orderNumber), extension);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "printSelection{0}", orderNumber), (int)printSelection);
            info.AddValue(string.Format(CultureInfo.InvariantCulture, entryAngle+"{0}" , orderNumber), angle);
            base.SaveToStream(info, orderNumber);
        }
        /// <summary>
        /// Reads back the keys that SaveToStream wrote for the same orderNumber, then lets the base
        /// class load its own values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override void LoadFromStream(SerializationInfo info, int orderNumber)
        {

            // Rectangle, keepAspectRatio and newImage are read outside the try block, so every saved
            // picture must contain them.
            rectangle = (Rectangle)info.GetValue(string.Format(CultureInfo.InvariantCulture, "Rectangle{0}", orderNumber), typeof(Rectangle));
            // When Parameter.requireChange is set, position and size pass through
            // Parameter.changePixelX for X and Width and changePixelY for Y and Height.
            if (Parameter.requireChange)
            {
                rectangle.X = Parameter.changePixelX(rectangle.X);
                rectangle.Y = Parameter.changePixelY(rectangle.Y);
                rectangle.Width = Parameter.changePixelX(rectangle.Width);
                rectangle.Height = Parameter.changePixelY(rectangle.Height);
            }
            keepAspectRatio=info.GetBoolean(string.Format(CultureInfo.InvariantCulture, "printreadable{0}",  orderNumber));
            newImage = (Image)info.GetValue(string.Format(CultureInfo.InvariantCulture, "newImage{0}",  orderNumber), typeof(Image));
            // These keys are optional: the first missing one ends the block, so a missing
            // picturepath also leaves extension, printSelection and angle at their current values.
            try
            {
                picturepath = (string)info.GetString(string.Format(CultureInfo.InvariantCulture, "picturepath{0}", orderNumber));
                extension = (string)info.GetString(string.Format(CultureInfo.InvariantCulture, "extension{0}", orderNumber));
                printSelection = (PicPrintSelection)info.GetInt32(string.Format(CultureInfo.InvariantCulture, "printSelection{0}", orderNumber));
               angle = (float)info.GetDouble(string.Format(CultureInfo.InvariantCulture, entryAngle + "{0}", orderNumber));
            }
            catch
            {
                  
            }
            // Base values load last, in the same order as in SaveToStream.
            base.LoadFromStream(info,  orderNumber);
       
        }
        /// <summary>
        /// Swaps the coordinates so width and height are never negative, e.g. (50, 80) to (10, 20)
        /// gives (10, 20, 40, 60).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static Rectangle GetNormalizedRectangle(int x1, int y1, int x2, int y2)
        {
            // Normalize the rectangle.
            if (x2 < x1)
            {
                int tmp = x2;
                x2 = x1;
                x1 = tmp;
            }
            if (y2 < y1)
            {
                int tmp = y2;
                y2 = y1;
                y1 = tmp;
            }
            return new Rectangle(x1, y1, x2 - x1, y2 - y1);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static Rectangle GetNormalizedRectangle(Point p1, Point p2)
        {
            // Uses the two points as opposite corners, whichever way round they are.
            return GetNormalizedRectangle(p1.X, p1.Y, p2.X, p2.Y);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static Rectangle GetNormalizedRectangle(Rectangle r)
        {
            // Uses the rectangle's corners, so (50, 80, -40, -60) becomes (10, 20, 40, 60).
            return GetNormalizedRectangle(r.X, r.Y, r.X + r.Width, r.Y + r.Height);
        }
    }
}
