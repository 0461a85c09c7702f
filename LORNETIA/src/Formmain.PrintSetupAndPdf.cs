/*
 * Fills the objects of a deserialized label template with values from a grid row and then sends
 * them to one of three outputs: a printer, one PDF per selected row, or one PNG per row.
 * graphicsList is shared by all of these methods and is changed in place. settext writes row
 * values, mixed-field text and counter settings into its objects. The setprint variants shift
 * object positions and fill the shared page, margin, pitch and page-count fields, then attach a
 * PrintPage handler. ExportToPdf calls PdfAddStamper for each row, which calls settext and may
 * build a background PDF with CreateBasePdf. toimage calls settext and then draws every object
 * onto a bitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace LORNETIA
{
    public partial class Formmain : Form
    {
        #region
        /// <summary>
        /// 设置DrawText,DrawImage,DrawCombine包含的DrawText等可变数据
        /// </summary>
        /// <param name="row">dataGridView1的行</param>
        /// <returns>返回DrawImage的fullpath</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string settext(DataGridViewRow row)
        {
            // Runs through every template object in order and changes each one in place. Because
            // the same list is reused for every row, an object whose bound cell is null keeps the
            // text it had from the previous row. Returns early with the first image object that is
            // bound to a column and has an empty imagepath. In that case the objects after it are
            // not updated for this row.
            for (int i = 0; i < graphicsList.Count; i++)
            {           
                DrawObject drawObject = graphicsList[i];
                // 处理等距离文字的條碼打印
                bool ismix = false;
                // Only these four kinds can carry a mixed field, which builds its text from
                // several columns at once. A non-blank mixfield takes priority over the
                // single-column binding handled below.
                if (drawObject.类别 == DrawingTools.Text || drawObject.类别 == DrawingTools.Qrcode ||
                   drawObject.类别 == DrawingTools.Pdf417 || drawObject.类别 == DrawingTools.Barcode128b)
                {
                    string mixfield = "";
                    if (drawObject.类别 == DrawingTools.Text)
                    {
                        mixfield = (drawObject as DrawText).mixfield;
                    }
                    else if (drawObject.类别 == DrawingTools.Qrcode)
                    {
                        mixfield = (drawObject as Qrcode).mixfield;
                    }
                    else if (drawObject.类别 == DrawingTools.Pdf417)
                    {
                        mixfield = (drawObject as Pdf417).mixfield;
                    }
                    else if (drawObject.类别 == DrawingTools.Barcode128b)
                    {
                        mixfield = (drawObject as Barcode128b).mixfield;
                    }
                    if (mixfield.Trim() != "")
                    {
                        ismix = true;
                        // The value is built from the whole row by MoneyConvert. ismix then stops
                        // the plain Field binding from overwriting it.
                        string mixtext = MoneyConvert.getMixfieldValue(row, mixfield);
                        drawObject.Text = mixtext;
                    }

                }
                if ((int)drawObject.Field != 0 && !ismix) //如果是绑定显示文字
                {
                    // Field is one-based, so 0 means unbound. For example, Field 3 reads cell
                    // index 2.
                    int columnindex =Convert.ToInt32(drawObject.Field) - 1;
                    // When the index is at or beyond Cells.Count - 1, the text is cleared. For
                    // example, Field 3 gives index 2, which is cleared on a row with 3 cells. The
                    // continue also skips the counter handling below for this object.
                    if (columnindex >= row.Cells.Count - 1)
                    {
                        drawObject.Text = "";
                        continue;//可以继续打印
                    }
                    if (row.Cells[columnindex].Value != null)
                    {
                        string text = row.Cells[columnindex].Value.ToString();
                        // addField is a comma-separated list of column names. Each value is
                        // appended after the object's delimiter. For example, a cell "A", addField
                        // "c1,c2" and delimiter "-" give "A-x-y". Convert.ToString turns a null
                        // cell into an empty string, so the delimiter still appears.
                        if (drawObject.addField != "")
                        {
                            string[] fileds = drawObject.addField.Split(',');
                            foreach (string col in fileds)
                            {
                                text += drawObject.delimiter;
                                text += Convert.ToString(row.Cells[col].Value);
                            }
                        }

                        drawObject.Text = text;
                    }
                    // This is reached only for image objects bound to a column. An empty imagepath
                    // sends fullpath back to the caller in place of a drawn path.
                    if (drawObject.类别 == DrawingTools.Image)
                    {
                        DrawImage di = (DrawImage)drawObject;

                        if (di.imagepath == "")
                        {

                            return di.fullpath;
                        }
                    }
                }
                else if (drawObject.类别 == DrawingTools.Combine)
                {
                    DrawCombine dcombine = (DrawCombine)drawObject;
                    for (int j = 0; j < dcombine.drawTextList.Length; j++)
                    {
                        DrawText dt = dcombine.drawTextList[j];
                        if ((int)dt.Field != 0)
                        {
                            int columnindex = Convert.ToInt32(dt.Field) - 1;
                            if (row.Cells[columnindex].Value != null)
                            {
                                string text = row.Cells[columnindex].Value.ToString();
                                dt.Text = text;

                            }
                        }



                    }

                }
                // 处理计数器
                Counter cnt = null;
                // Only these four kinds have a counter. For any other kind cnt stays null and the
                // counter steps are skipped.
                if (drawObject.类别 == DrawingTools.Text)
                {
                    
                    cnt = (drawObject as DrawText).计数器;
                }
                else if (drawObject.类别 == DrawingTools.Barcode128b)
                {
                    cnt = (drawObject as Barcode128b).计数器;
                }
                else if (drawObject.类别 == DrawingTools.Barcode128gs1)
                {
                    cnt = (drawObject as BarcodeGS1_128).计数器;
                }
                else if (drawObject.类别 == DrawingTools.Qrcode)
                {
                    cnt = (drawObject as Qrcode).计数器;
                }
                if (cnt != null && cnt.是否计数器)
                {
                    // The counter's start value can come from a named column of this row. When the
                    // cell text is not an integer, the exception is swallowed and the previous 初始值
                    // stays in effect.
                    if (cnt.初始值字段 != null && cnt.初始值字段 != "")
                    {
                        string columnname = cnt.初始值字段;
                        if (row.Cells[columnname].Value != null)
                        {
                            string text = row.Cells[columnname].Value.ToString();
                            try
                            {
                                int tmp = Convert.ToInt32(text);
                                cnt.初始值 = tmp;
                            }
                            catch
                            { }

                        }
                    }
                    // The step value is read the same way from its own column. A non-integer cell
                    // leaves the earlier 递增值 unchanged.
                    if (cnt.递增值字段 != null && cnt.递增值字段 != "")
                    {
                        string columnname = cnt.递增值字段;
                        if (row.Cells[columnname].Value != null)
                        {
                            string text = row.Cells[columnname].Value.ToString();
                            try
                            {
                                int tmp = Convert.ToInt32(text);
                                cnt.递增值 = tmp;
                            }
                            catch { }
                        }
                    }
                }
                // Every enabled counter is given the shared counterPage, whatever the start and
                // step columns held.
                if (cnt != null && cnt.是否计数器)
                {
                    cnt.Curpage = counterPage;
                }
            }
            // An empty string means no unbound image was found. ExportToPdf and toimage ignore the
            // return value.
            return "";
        }

        /// <summary>
        /// 取得宽高与width*height相同的纸张大小,找不到则新建
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PaperSize getStandardPaper(int width, int height, PrintDocument printDoc)
        {
            
            // PaperSize units are hundredths of an inch, so width and height must be in those
            // units. The first printer paper that matches both sides exactly is used. For example,
            // 400 x 300 matches only a 4 x 3 inch paper in that orientation. Without a match, a
            // paper named "Custom" is made with the requested size.
            PaperSize standardPaper = null;
            foreach (PaperSize p in printDoc.PrinterSettings.PaperSizes)
            {
                if (p.Width == width && p.Height == height)
                {
                    standardPaper = p;
                    break;
                }
            }
            if (standardPaper == null)//找不到标准纸张,重建一个
            {
                standardPaper = new PaperSize("Custom", width, height);
            }
           
            return standardPaper;
        }

        /// <summary>
        /// Makes one PDF for each selected grid row. The order is: choose a background PDF, choose
        /// the file-name column, choose the output folder, and only then load the template.
        /// Cancelling the background dialog leaves secondfilepath empty, which makes PdfAddStamper
        /// generate its own background. Cancelling the column or folder dialog aborts with false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ExportToPdf()
        {
            if (selectedmodel == "")
            {
                MessageBox.Show("请先选择模板");
                return false;
            }
            if (!File.Exists(selectedmodel))
            {
                MessageBox.Show("请先选择模板");
                return false;
            }
            //选择导出的文件
            
            string secondfilepath = "";
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "PDF (*.pdf)|*.pdf";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                secondfilepath = openFileDialog.FileName;
            }
            FmExportToImage fm = new FmExportToImage();
            if (fm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            savefilecolumn = fm.filenamecol;
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.Description = "请选择PDF文件存放目录";

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                savefilepath = dialog.SelectedPath;
            }
            else
            {
                return false;
            }
            fm.Close();

            Serializer serializer = new Serializer();
            // The template is loaded once for the whole export. Every row therefore writes over
            // the same objects in turn.
            graphicsList = serializer.DeSerializeObject(selectedmodel);//根据模板初始化打印参数
            controlcount = graphicsList.Count;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1.Rows[i].Selected)
                {
                    // The file name comes from the column chosen in FmExportToImage. A blank cell
                    // falls back to a fixed default name. Two rows with the same name write to the
                    // same file, and the later row replaces the earlier one.
                    string filename = Convert.ToString(dataGridView1.Rows[i].Cells[savefilecolumn].Value);
                    if (filename.Trim() == "")
                    {
                        filename = "防伪标签";
                    }
                    filename = savefilepath + @"\" + filename + ".pdf";
                    PdfAddStamper(dataGridView1.Rows[i], secondfilepath, filename);
                }
            }
            // Shown after the loop even when no row was selected and no file was written.
            MessageBox.Show("文件创建成功");


            return true;
        }
        /// <summary>
        /// Draws one line of text onto a PDF content stream. Template pixel coordinates are turned
        /// into PDF points using the scale factors and the page height. The font file is chosen by
        /// the font's name, and any other name falls back to SIMHEI.ttf. IDENTITY_H with embedding
        /// lets the file's CJK glyphs be written and shown without installed fonts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteText(PdfContentByte cb, string text, System.Drawing.Font font, Color color, int x, int y,float fratex,float fratey,float ph)
        {
            BaseFont bf;
            if (font.Name == "宋体")
            {
                bf = BaseFont.CreateFont("simsun.ttc,0", BaseFont.IDENTITY_H, BaseFont.EMBEDDED);
            }
            else if (font.Name == "新宋体")
            {
                bf = BaseFont.CreateFont("simsun.ttc,1", BaseFont.IDENTITY_H, BaseFont.EMBEDDED);
            }
            else if (font.Name == "仿宋")
            {
                bf = BaseFont.CreateFont("SIMFANG.ttf", BaseFont.IDENTITY_H, BaseFont.EMBEDDED);
            }
            else
            {
                bf = BaseFont.CreateFont("SIMHEI.ttf", BaseFont.IDENTITY_H, BaseFont.EMBEDDED);
            }
           
            // The size is taken from the GDI font as it is. Unlike the position, it is not
            // multiplied by fratex or fratey.
            float fontsize = font.Size;
            BaseColor fontColor = new BaseColor(color);
            cb.SetColorFill(fontColor);
            cb.SetFontAndSize(bf, fontsize);
            // A scratch bitmap provides a Graphics for measuring the pixel height of "A" in this
            // font. That height is used to move the text's baseline down from the object's top
            // edge.
            Graphics graphics = Graphics.FromImage(new Bitmap(100, 100));
            int height = graphics.MeasureString("A", font).ToSize().Height;
            // x and y are template pixels measured from the top left. PDF measures from the bottom
            // left, so the scaled y is subtracted from the page height. For example, y 40, height
            // 20, fratey 0.75 and ph 283 give (40 + 15) * 0.75 = 41.25, so the text goes at 283 -
            // 41.25 = 241.75.
            float newx = x * fratex;
            float newy = (y + height * 0.75f) * fratey;
            newy = ph-newy;
            cb.ShowTextAligned(0, text, newx, newy, 0);   

        }
        /// <summary>
        /// Writes one row into a new PDF. settext must run first so the objects hold this row's
        /// values. oldFile is read as the background and is not changed. The stamped copy goes to
        /// newFile, which is overwritten if it exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PdfAddStamper(DataGridViewRow row, string oldFile, string newFile)
        {
            settext(row);
            if (oldFile == "")
            {
                // With no background chosen, the non-text objects are rendered into base.pdf in
                // the working directory. This happens again for every row.
                CreateBasePdf();
                oldFile = "base.pdf";
            }
            PdfReader pdfReader = null;
            PdfStamper pdfStamper = null;
            pdfReader = new PdfReader(oldFile);
            pdfStamper = new PdfStamper(pdfReader, new FileStream(
                newFile, FileMode.Create));
            //读取模板PDF 纸张大小
            iTextSharp.text.Rectangle rectangle = pdfReader.GetPageSize(1);
            float pdfwidth = rectangle.Width;//pdf的宽
            float pdfheight = rectangle.Height;//pdf的高
            // The template's size in pixels is its inch size times the screen dpi. The ratio to
            // the first page's size in points maps template coordinates onto the PDF. For example,
            // with a 4 inch template, dpiX 96 and the 288 pt page from CreateBasePdf, fratex is
            // 288 / 384 = 0.75.
            float haspdfwidth = (float)graphicsList.PWdith * Parameter.dpiX;
            float haspdfheight = (float)graphicsList.PHeight * Parameter.dpiY;
            float pdfzoom_width = haspdfwidth;//预设显示制式的缩放比例
            float pdfzoom_height = haspdfheight;//预设显示制式的缩放比例
            float fratex = pdfwidth / pdfzoom_width;
            float fratey = pdfheight / pdfzoom_height;
            // The over content layer draws on top of the page's existing content, so the text
            // lands above the background image.
            PdfContentByte cb = pdfStamper.GetOverContent(1);
            // start text
            cb.BeginText();
            for (int i = 0; i < graphicsList.Count; i++)
            {
                DrawObject drawObject = graphicsList[i];
  
                // Only plain text objects are written here. Barcodes, images and other kinds
                // appear in the output only if the background PDF already contains them.
                if (drawObject.类别 == DrawingTools.Text)
                {
                    DrawText mixtext = (DrawText)drawObject;
                    WriteText(cb, mixtext.getFormatText(), mixtext.字体, mixtext.Color, mixtext.左边距, mixtext.上边距, fratex, fratey,pdfheight);
                }
            }//for
            cb.EndText();
            // The stamper is closed before the reader because it still reads pages from it while
            // writing newFile.
            if (pdfStamper != null)
            {
                pdfStamper.Close();
            }
            if (pdfReader != null)
            {
                pdfReader.Close();
            }
        }//func

        /// <summary>
        /// Builds base.pdf, a single page that is the template's size in points (inches times 72).
        /// Its only content is a bitmap of every non-text object, drawn at screen dpi and stretched
        /// over the whole page. The image goes through tmp.png in the working directory. Any
        /// exception while writing the PDF is swallowed, and the document is always closed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateBasePdf()
        {
            //首先创建一个pdf图纸
            float fw = (float)graphicsList.PWdith * 72.0f;
            float fh = (float)graphicsList.PHeight * 72.0f;
            
            Document document = new Document(new iTextSharp.text.Rectangle(fw, fh));
            // The bitmap size is in pixels at Parameter's dpi. bmpwidth and bmpheight are shared
            // fields, so this also changes them for other code in the form.
            bmpwidth = Convert.ToInt32(graphicsList.PWdith*Parameter.dpiX);
            bmpheight = Convert.ToInt32(graphicsList.PHeight*Parameter.dpiY);

            Bitmap bmp = new Bitmap(bmpwidth, bmpheight);
            
            if (graphicsList != null)
            {
                Graphics gx = Graphics.FromImage(bmp);

                //设置图片的显示模式，可以保证在放大后的图片能和原图几乎一样。
                gx.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                gx.TextRenderingHint = TextRenderingHint.AntiAlias;
                //遍历链表中的所有可绘制对象，将文字以外的对象画到新建的图片上。
                graphicsList.DrawNoText(gx);
                string tosave = "tmp.png";
                //注意，只能是png格式，以支持透明。
                
                bmp.Save(tosave);
            }
            else return;
            //将图片作为模板生成一个新的PDF
            try
            {
                PdfWriter.GetInstance(document, new FileStream(
                  "base.pdf", FileMode.Create));
                //打开文件  
                document.Open();
                iTextSharp.text.Image imgx = iTextSharp.text.Image.GetInstance("tmp.png");   //这个是刚才保存的临时文件
                // The image is anchored at the bottom-left origin and scaled to fw by fh points,
                // so it fills the page whatever its pixel size.
                imgx.SetAbsolutePosition(0f, 0f);
                imgx.ScaleAbsoluteHeight(fh);
                imgx.ScaleAbsoluteWidth(fw);
                document.Add(imgx);//加入image对象
                
            }
            catch (Exception)
            {
            }
            finally
            {
                document.Close();
            }

        }
        #endregion

        /// <summary>
        /// Prepares the shared PrintDocument pd for the normal print run. It checks the template
        /// and printer, reloads the template, moves every object to allow for margins and rotation,
        /// and works out the label pitch and sheet size. It then picks the paper and attaches
        /// pd_PrintPage. The template is reloaded from disk on every call, so the position shifts
        /// below are applied once to fresh objects and do not pile up.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool setprint()
        {
            if (selectedmodel == "")
            {
                MessageBox.Show("请先选择模板");
                return false;
            }
            if (printersList.SelectedItem == null)
            {
                MessageBox.Show("请先选择打印机");
                return false;
            }
            if (!File.Exists(selectedmodel))
            {
                MessageBox.Show("请先选择模板");
                return false;
            }

            Serializer serializer = new Serializer();
            graphicsList = serializer.DeSerializeObject(selectedmodel);//根据模板初始化打印参数

            detailBand = graphicsList.getDetailBand();//找出detailBand中的DrawText
            pd = new System.Drawing.Printing.PrintDocument();//申请一个打印对象

            controlcount = graphicsList.Count;
            pd.PrinterSettings.PrinterName = printersList.SelectedItem.ToString();

            // Choosing this printer list entry turns on PDF output. The dialogs further down can
            // switch it off again.
            if (printersList.SelectedItem.ToString().Trim() == "转换成PDF文件")
            {
                printtopdf = true;
                pd.PrinterSettings.PrintToFile = true;
            }
            //选择打印机纸张来源
            if (comboPaperSource.SelectedIndex != -1)
            {
                // The paper-source combo index is used directly as an index into the printer's
                // PaperSources collection.
                pd.DefaultPageSettings.PaperSource = pd.PrinterSettings.PaperSources[comboPaperSource.SelectedIndex];
            }
            

            // Hard margins are in hundredths of an inch. The offsets are worked out in pixels. For
            // example, a template Leftmargin of 0.2 inch, hdx 25 and dpiX 96 give (-0.2 + 0.25) *
            // 96 = 4.8, which rounds to 5.
            hdx = pd.DefaultPageSettings.HardMarginX;
            hdy = pd.DefaultPageSettings.HardMarginY;
          
            leftmargin = Convert.ToInt32((-graphicsList.Leftmargin + hdx / 100.0) * Parameter.dpiX);//减去左边无法打印的部分
            topmargin = Convert.ToInt32((-graphicsList.Topmargin + hdy / 100.0) * Parameter.dpiY);//减去上边无法打印的部分
            int skipx = 0;
            int skipy = 0;
            angle = graphicsList.rotateangle;
            // The margin offsets are turned into shifts along the template's own axes for each
            // supported rotation. For example, at 90 degrees the x shift is -topmargin and the y
            // shift is leftmargin. Any other angle leaves both shifts at 0.
            if (angle==0)
            {
                skipx=-leftmargin;
                skipy = -topmargin;
            }
            if (angle == 90)
            {
                skipx = -topmargin;
                skipy = leftmargin;
            }
            if (angle == 180)
            {
                skipx = leftmargin;
                skipy = topmargin;
            }
            if (angle == 270)
            {
                skipx = topmargin;
                skipy = -leftmargin;
            }
            // Unlike the left and top values, these margins are kept in hundredths of an inch and
            // not converted to pixels.
            rightmargin = Convert.ToInt32(graphicsList.Rightmargin * 100.0);//可打印的右边边距
            bottomargin = Convert.ToInt32(graphicsList.Bottommargin * 100.0);//可打印的下边边距
            // Shifts each object's stored position in place. When both offsets are zero, the
            // positions are left as loaded.
            if (topmargin!=0||leftmargin!=0)
            {
                System.Collections.ArrayList li = graphicsList.List;
                for (int i = 0; i < controlcount; i++)
                {
                    DrawObject docx =(DrawObject)li[i];
                    docx.左边距 = docx.左边距 + skipx;
                    docx.上边距 = docx.上边距 + skipy;
                }
            }
            
            //判断连续或不干胶打印时的纸张大小，这时的打印纸张大小不是模板上画的纸张大小，比如一长条连续纸张
            
            int width = Convert.ToInt32(graphicsList.PWdith * 100.0);
            // The page size is in hundredths of an inch. sw and sh hold the pitch between labels,
            // and dsw_inch and dsh_inch hold the same pitch in inches. For a single label these
            // are just the label size.
            int height = Convert.ToInt32(graphicsList.PHeight * 100.0);
            sw = width;
            sh = height;
            dsw_inch = graphicsList.PWdith;
            dsh_inch = graphicsList.PHeight;
            // For repeated labels, PDF output is turned off. The pitch adds the millimetre gaps,
            // converted to inches, to the label size. The paper becomes the whole sheet. For
            // example, a Bigwidth of 210 mm gives 210 / 25.4 * 100 = 826.77, which rounds to 827.
            if (graphicsList.Repeatx > 1 || graphicsList.Repeaty > 1)//如果是连续的纸张或不干胶纸成批打印
            {
                printtopdf = false;
                isrepeat = true;
                double horspace = graphicsList.Horspace / 25.4;
                double verspace = graphicsList.Verspace / 25.4;

                sw = Convert.ToInt32((graphicsList.PWdith + horspace) * 100.0);
                sh = Convert.ToInt32((graphicsList.PHeight + verspace) * 100.0);
                dsw_inch = graphicsList.PWdith + horspace;
                dsh_inch = graphicsList.PHeight + verspace;
                repeatx = graphicsList.Repeatx;
                repeaty = graphicsList.Repeaty;
                double bigwidth = graphicsList.Bigwidth;
                double bigheight = graphicsList.Bigheight;
                width = Convert.ToInt32(bigwidth / 25.4 * 100.0);
                height = Convert.ToInt32(bigheight / 25.4 * 100.0);

            }
            else
            {
                isrepeat = false;
            }
            // In preview mode no dialogs are shown. Cancelling either dialog turns printtopdf off
            // again.
            if (printtopdf&&Parameter.printmode!=Printmode.preview)
            {
                FmExportToImage fm = new FmExportToImage();
                if (fm.ShowDialog() != DialogResult.OK)
                {
                    printtopdf = false;
                }
                else
                {

                    savefilecolumn = fm.filenamecol;
                    FolderBrowserDialog dialog = new FolderBrowserDialog();
                    dialog.Description = "请选择PDF文件存放目录";

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        savefilepath = dialog.SelectedPath;
                    }
                    else
                    {
                        printtopdf = false;
                    }
                }
                fm.Close();
               
            }
            // At 90 and 270 degrees the requested paper has its width and height swapped.
            if (angle == 0 || angle == 180)
            {
                pd.DefaultPageSettings.PaperSize = getStandardPaper(width, height, pd);
            }
            else
            {
                // Rotated pages pass the sheet size with width and height swapped, like the
                // single-row setups.
                pd.DefaultPageSettings.PaperSize = getStandardPaper(height, width, pd);
            }
                 
            // Landscape is set only when Fangxiang equals this exact string. Any other value gives
            // portrait.
            if (graphicsList.Fangxiang == "横向")
            {
                pd.DefaultPageSettings.Landscape = true;
            }
            else
            {
                pd.DefaultPageSettings.Landscape = false;
            }
            // pd is a new object on each call, so it carries only this one handler.
            pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
            return true;
        }


        /// <summary>
        /// Works like setprint but fills pd_single and attaches pd_PrintPage_single. It sets Duplex
        /// to Default and does not read the detail band or ask about PDF output. For repeated
        /// labels it also turns the shared pages count from labels into sheets.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool setprint_single()
        {
            if (selectedmodel == "")
            {
                MessageBox.Show("请先打开一个模板");
                return false;
            }
            if (printersList.SelectedItem == null)
            {
                MessageBox.Show("请先选择打印机");
                return false;
            }
            if (!File.Exists(selectedmodel))
            {
                MessageBox.Show("请先选择模板"); return false;
            }
           
            Serializer serializer = new Serializer();

            graphicsList = serializer.DeSerializeObject(selectedmodel);
            controlcount = graphicsList.Count;
            pd_single = new System.Drawing.Printing.PrintDocument();
            pd_single.PrinterSettings.PrinterName = printersList.SelectedItem.ToString();
            pd_single.PrinterSettings.Duplex = Duplex.Default;
            if (comboPaperSource.SelectedIndex != -1)
            {
                pd_single.DefaultPageSettings.PaperSource = pd_single.PrinterSettings.PaperSources[comboPaperSource.SelectedIndex];
            }
            int width = Convert.ToInt32(graphicsList.PWdith * 100.0);
            int height = Convert.ToInt32(graphicsList.PHeight * 100.0);
            sw = width;
            sh = height;
            dsw_inch = graphicsList.PWdith;
            dsh_inch = graphicsList.PHeight;
            // The hard margins come from the printer's default page settings at this point.
            hdx = pd_single.DefaultPageSettings.HardMarginX;
            hdy = pd_single.DefaultPageSettings.HardMarginY;
            leftmargin = Convert.ToInt32((-graphicsList.Leftmargin + hdx / 100.0) * Parameter.dpiX);//减去左边无法打印的部分
            topmargin = Convert.ToInt32((-graphicsList.Topmargin + hdy / 100.0) * Parameter.dpiY);//减去上边无法打印的部分
            int skipx = 0;
            int skipy = 0;
            angle = graphicsList.rotateangle;
            if (angle == 0)
            {
                skipx = -leftmargin;
                skipy = -topmargin;
            }
            if (angle == 90)
            {
                skipx = -topmargin;
                skipy = leftmargin;
            }
            if (angle == 180)
            {
                skipx = leftmargin;
                skipy = topmargin;
            }
            if (angle == 270)
            {
                skipx = topmargin;
                skipy = -leftmargin;
            }
            rightmargin = Convert.ToInt32(graphicsList.Rightmargin * 100.0);
            bottomargin = Convert.ToInt32(graphicsList.Bottommargin * 100.0);
            if (topmargin != 0 || leftmargin != 0)
            {
                System.Collections.ArrayList li = graphicsList.List;
                for (int i = 0; i < controlcount; i++)
                {
                    DrawObject docx = (DrawObject)li[i];
                    docx.左边距 = docx.左边距 + skipx;
                    docx.上边距 = docx.上边距 + skipy;
                }
            }
            if (graphicsList.Repeatx > 1 || graphicsList.Repeaty > 1)//如果是连续的纸张或不干胶纸成批打印
            {
                isrepeat = true;
                double horspace = graphicsList.Horspace / 25.4;
                double verspace = graphicsList.Verspace / 25.4;

                sw = Convert.ToInt32((graphicsList.PWdith + horspace) * 100.0);
                sh = Convert.ToInt32((graphicsList.PHeight + verspace) * 100.0);
                dsw_inch = graphicsList.PWdith + horspace;
                dsh_inch = graphicsList.PHeight + verspace;
                repeatx = graphicsList.Repeatx;
                repeaty = graphicsList.Repeaty;
                double bigwidth = graphicsList.Bigwidth;
                double bigheight = graphicsList.Bigheight;
                width = Convert.ToInt32(bigwidth / 25.4 * 100.0);
                height = Convert.ToInt32(bigheight / 25.4 * 100.0);
                // This is a ceiling division of labels by labels per sheet. For example, pages 10
                // with repeatx 2 and repeaty 3 gives 10 / 6 = 1 with 4 left over, so the result is
                // 2 sheets.
                int papercount = repeatx * repeaty;
                int leftpages = pages % papercount;
                pages = pages / papercount;
                if (leftpages != 0)
                {
                    pages++;
                }
                
            }
            else
            {
                isrepeat = false;
            }
            angle = graphicsList.rotateangle;
            if (angle == 0 || angle == 180)
            {
                pd_single.DefaultPageSettings.PaperSize = getStandardPaper(width, height, pd_single);
            }
            else
            {
                pd_single.DefaultPageSettings.PaperSize = getStandardPaper(height, width, pd_single);
            }
            
            if (graphicsList.Fangxiang == "横向")
            {
                pd_single.DefaultPageSettings.Landscape = true;
            }
            else
            {
                pd_single.DefaultPageSettings.Landscape = false;
            }
            pd_single.PrintPage += new PrintPageEventHandler(pd_PrintPage_single);
            return true;
        }

        /// <summary>
        /// Prepares pd_single_multi for printing several templates in one run. The first entry of
        /// multipage gives the paper, pitch and rotation settings, so multipage must have at least
        /// one entry. No template check or margin shift is done here. hdx and hdy are only stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool setprint_single_multi()
        {
            if (printersList.SelectedItem == null)
            {
                MessageBox.Show("请先选择打印机");
                return false;
            }
            openmultitemplate(multipage[0].ToString());//打开第一份模板
            pd_single_multi = new System.Drawing.Printing.PrintDocument();
            pd_single_multi.PrinterSettings.PrinterName = printersList.SelectedItem.ToString();
            pd_single_multi.PrinterSettings.Duplex = Duplex.Default;
            if (comboPaperSource.SelectedIndex != -1)
            {
                pd_single_multi.DefaultPageSettings.PaperSource = pd_single_multi.PrinterSettings.PaperSources[comboPaperSource.SelectedIndex];
            }
            //打印机参数
            int width = Convert.ToInt32(graphicsList.PWdith * 100.0);
            int height = Convert.ToInt32(graphicsList.PHeight * 100.0);
            sw = width;
            sh = height;
            dsw_inch = graphicsList.PWdith;
            dsh_inch = graphicsList.PHeight;

            hdx = pd_single_multi.DefaultPageSettings.HardMarginX;
            hdy = pd_single_multi.DefaultPageSettings.HardMarginY;

            if (graphicsList.Repeatx > 1 || graphicsList.Repeaty > 1)//如果是连续的纸张或不干胶纸成批打印
            {
                isrepeat = true;
                double horspace = graphicsList.Horspace / 25.4;
                double verspace = graphicsList.Verspace / 25.4;

                sw = Convert.ToInt32((graphicsList.PWdith + horspace) * 100.0);
                sh = Convert.ToInt32((graphicsList.PHeight + verspace) * 100.0);
                dsw_inch = graphicsList.PWdith + horspace;
                dsh_inch = graphicsList.PHeight + verspace;
                repeatx = graphicsList.Repeatx;
                repeaty = graphicsList.Repeaty;
                double bigwidth = graphicsList.Bigwidth;
                double bigheight = graphicsList.Bigheight;
                width = Convert.ToInt32(bigwidth / 25.4 * 100.0);
                height = Convert.ToInt32(bigheight / 25.4 * 100.0);
                int papercount = repeatx * repeaty;
                int leftpages = pages % papercount;
                pages = pages / papercount;
                if (leftpages != 0)
                {
                    pages++;
                }
                // The sheet count is multiplied by the number of templates. For example, 10 labels
                // at 6 per sheet give 2 sheets, and 3 templates make that 6 pages. Without
                // repeats, the label count itself is multiplied.
                pages =pages * multipage.Count;
            }
            else
            {
                pages *= multipage.Count;
                isrepeat = false;
            }
            angle = graphicsList.rotateangle;
            if (angle == 0 || angle == 180)
            {
                pd_single_multi.DefaultPageSettings.PaperSize = getStandardPaper(width, height, pd_single_multi);
            }
            else
            {
                pd_single_multi.DefaultPageSettings.PaperSize = getStandardPaper(height, width, pd_single_multi);
            }
            if (graphicsList.Fangxiang == "横向")
            {
                pd_single_multi.DefaultPageSettings.Landscape = true;
            }
            else
            {
                pd_single_multi.DefaultPageSettings.Landscape = false;
            }
            pd_single_multi.PrintPage += new PrintPageEventHandler(pd_PrintPage_single_multi);
            return true;
        }
        /// <summary>
        /// Only checks that a template name is set, then opens it with opentemplate. Unlike the
        /// print setups, it does not check that the file exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool setPictureBox()
        {
            if (selectedmodel == "")
            {
                MessageBox.Show("请先打开一个模板");
                return false;
            }

            //根据模板显示 预览
            opentemplate(selectedmodel, false);



            return true;
        }

        /// <summary>
        /// Renders one row to a PNG in path, named from that row's filenamecol cell. A null or
        /// empty cell skips the row without any message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void toimage(DataGridViewRow row, string path, string filenamecol, int dpi)
        {
            string filename = "";
            if (row.Cells[filenamecol].Value == null)
            {
                return;
            }
            filename = row.Cells[filenamecol].Value.ToString();
            if (filename == "")
            {
                return;
            }
            // IndexOf returns -1 when ".png" is absent and 0 when the name starts with it. In both
            // cases the extension is appended. For example, "a" becomes "a.png", while "x.png" is
            // left unchanged.
            if (filename.IndexOf(".png")<= 0)
            {
                filename += ".png";
            }
            settext(row);
            int dpix = dpi;
            int dpiy = dpi;
            // The bitmap size follows the requested dpi, not the screen dpi. For example, a 4 x 3
            // inch template at 300 dpi gives 1200 x 900 pixels. SetResolution stores the same dpi
            // in the image.
            bmpwidth = Convert.ToInt32(graphicsList.PWdith * dpix);
            bmpheight = Convert.ToInt32(graphicsList.PHeight * dpiy);
            Bitmap bmp = new Bitmap(bmpwidth, bmpheight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            bmp.SetResolution(dpix, dpiy);
            
            if (graphicsList != null)
            {
                Graphics g = Graphics.FromImage(bmp);

                //设置图片的显示模式，可以保证在放大后的图片能和原图几乎一样。

                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.TextRenderingHint = TextRenderingHint.AntiAlias;
                // The 24-bit format has no alpha channel, so the background is filled with white
                // before every object, text included, is drawn. An existing file with the same
                // name is overwritten.
                g.Clear(Color.White);
                graphicsList.Draw(g);
                
                string tosave = Path.Combine(path, filename);
                
                bmp.Save(tosave);
            }
        }

      

    }
}
