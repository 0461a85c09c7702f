/*
 * Event handlers for the layout designer form act on the objects held in drawArea.GraphicsList.
 * Double-click and the property menu look at the single selected object's 类别 string and open the
 * editor that matches it. Background insertion turns an image file or a chosen PDF page into a
 * locked DrawImage that covers the whole drawing area. The paper buttons write a size into the
 * width and height text boxes and then call button2_Click. Handlers that change the layout call
 * drawArea.SetDirty, and handlers that change locks or the selection call setproperty. Grid
 * editing and background insertion set Parameter.scale to 1 while they run and put the old value
 * back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Printing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;

using O2S.Components.PDFRender4NET;
namespace LORNETIA
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Acts only when exactly one object is selected, and picks a branch by its 类别 string. A
        /// "文本" object does nothing here. "图片" asks for a new image file. "grid" opens the grid
        /// editor. "明细区域" needs a database (db) and lays out one placeholder text per ticked field
        /// across the detail band.
        /// </summary>
        private void drawArea_DoubleClick(object sender, EventArgs e)
        {
            if (drawArea.GraphicsList.SelectionCount == 1 )
            {
                DrawObject D = drawArea.GraphicsList.GetSelectedObject();
                if (D.类别 == "文本")
                {
                }
                else if (D.类别 == "图片")
                {
                    // The image branch stops if the dialog is cancelled, so the object stays
                    // unchanged and the layout is not marked dirty.
                    OpenFileDialog openFileDialog1 = new OpenFileDialog();
                    openFileDialog1.Filter = "图像文件(*.jpg;*.bmp;*.png;*.gif) |*.jpg;*.bmp;*.png;*.gif";
                    if (openFileDialog1.ShowDialog() != DialogResult.OK)
                        return;

                    string fname = openFileDialog1.FileName;

                    ((DrawImage)D).ReplaceImage(fname);
                    drawArea.Refresh();
                    drawArea.SetDirty();

                }
                else if (D.类别 == "grid")
                {
                    // The grid editor runs with Parameter.scale at 1, so anything that reads the
                    // scale while the dialog is open sees 1. The previous zoom is restored once
                    // the dialog closes.
                    float tscale = Parameter.scale;
                    Parameter.scale = 1f;
                    FmEditGrid fmEditGrid1 = new FmEditGrid();
                    // The editor's panel is sized to match the drawing area, so the grid appears
                    // at the same size it has in the designer.
                    fmEditGrid1.panel1.Height = drawArea.Height;
                    fmEditGrid1.panel1.Width = drawArea.Width;
                    fmEditGrid1.drawGrid = (DrawGrid)D;
                    fmEditGrid1.ShowDialog();
                    fmEditGrid1.Close();
                    Parameter.scale = tscale;
                    drawArea.Refresh();
                    drawArea.SetDirty();
                }
                else if (D.类别 == "明细区域" && db!=null)
                {
                    FmSelectDetailField fmSelectDetailField = new FmSelectDetailField();
                    fmSelectDetailField.db = this.db;
                    fmSelectDetailField.billtype = this.billtype;
                   
                    if (fmSelectDetailField.ShowDialog() == DialogResult.OK)
                    {
                        // Nothing is added unless the field dialog returns OK. Either way the
                        // dialog is closed afterwards.
                        DetailBand tdetailband = (DetailBand)D;
                        int count = 0;
                        // The first pass over the rows only counts the rows whose "选择" cell reads
                        // "是". That count gives the even column width and is passed to
                        // getDrawGrid.
                        for (int i = 0; i < fmSelectDetailField.dataGridView.Rows.Count; i++)
                        {

                            if (fmSelectDetailField.dataGridView.Rows[i].Cells["选择"].Value.ToString() == "是")
                            {
                                count++;
                            }

                        }
                        // Column width is the band width split evenly over the ticked fields, e.g.
                        // a 600 wide band with 4 ticked fields gives 150 each. With no field
                        // ticked, count is 0 and the width is left at 0.
                        int colwidth = count > 0 ? tdetailband.宽度 / count : 0;
                        // Row height is the band height split over its maximum row count. For
                        // example, a band 300 high with 10 rows gives rows 30 high.
                        int rowheight = tdetailband.高度 / tdetailband.最大行数;

                        int x = tdetailband.左边距+1;
                        int y = tdetailband.上边距+3;
                        // y is the vertical centre of the first row. With 上边距 100 and rowheight
                        // 30, y is 100 + 15 = 115. The value set on the line above is overwritten
                        // here.
                        y = tdetailband.上边距 + rowheight / 2;

                        //获取网格
                        DrawGrid gridtemp = drawArea.GraphicsList.getDrawGrid(count);
                        bool hasgrid = false;
                        if (gridtemp!=null)
                            hasgrid=true;


                        // colindex counts only ticked rows, so the n-th ticked field lines up with
                        // grid column n no matter where it sits in the list.
                        int colindex = 0;
                        for (int i = 0; i < fmSelectDetailField.dataGridView.Rows.Count; i++)
                        {

                            if (fmSelectDetailField.dataGridView.Rows[i].Cells["选择"].Value.ToString() == "是")
                            {
                                string tableandfield = fmSelectDetailField.dataGridView.Rows[i].Cells["表名和字段名"].Value.ToString();
                                // The text shown in the designer is the field name wrapped in
                                // angle brackets. The table-and-field string and the plain field
                                // name are passed separately to DrawText.
                                string text = "<" + fmSelectDetailField.dataGridView.Rows[i].Cells["字段名称"].Value.ToString() + ">";
                                string fieldname = fmSelectDetailField.dataGridView.Rows[i].Cells["字段名称"].Value.ToString();

                                DrawText newtext = new DrawText(x, y, drawArea.fontname, drawArea.fontsize, text, tableandfield, fieldname);
                                // Moving the top up by half the text height centres the text on y
                                // rather than hanging it below y.
                                newtext.上边距 = newtext.上边距 - newtext.高度 / 2;
                                // isdetail marks this text as a detail placeholder. The optional
                                // header text below is created with isdetail false.
                                newtext.isdetail = true;
                                int cellwidth=0;
                                newtext.文字对齐 = DrawObject.Alignment.居中;
                                if (hasgrid)
                                {
                                    cellwidth = gridtemp.getColumnWidth(colindex);
                                    newtext.宽度 = cellwidth;
                                }
                                drawArea.GraphicsList.Add(newtext);

                                //是否添加表头
                                if (fmSelectDetailField.cbxAddTitle.Checked)
                                {
                                    text = fmSelectDetailField.dataGridView.Rows[i].Cells["字段名称"].Value.ToString();

                                    // The header goes one row height above the first row's centre.
                                    // With y 115 and rowheight 30 it is centred on 85, 15 above
                                    // the band's top edge. Its table and field strings are empty,
                                    // so it prints as fixed text.
                                    DrawText newtext2 = new DrawText(x, y - rowheight, drawArea.fontname, drawArea.fontsize, text, "", "");
                                    newtext2.isdetail = false;
                                    newtext2.上边距 = newtext2.上边距 - newtext2.高度 / 2;
                                    newtext2.文字对齐 = DrawObject.Alignment.居中;
                                    if (hasgrid)
                                    {
                                        newtext2.宽度 = cellwidth;
                                    }
                                    drawArea.GraphicsList.Add(newtext2);

                                }

                                // x moves right by the width just used, so with a grid each
                                // placeholder starts where the previous grid column ended.
                                if (hasgrid)
                                {
                                    x = x + cellwidth;
                                }
                                else
                                {
                                    x = x + colwidth;
                                }

                                colindex = colindex + 1;

                            }

                        }
                        // The new texts are added without being selected. The selection is cleared
                        // so that no earlier selection stays highlighted after the batch insert.
                        drawArea.GraphicsList.UnselectAll();
                        drawArea.Refresh();
                        drawArea.SetDirty();
                    }
                    fmSelectDetailField.Close();

                }
            }
            
        }

        /// <summary>
        /// Unbinding clears the data file name in two places: on the graphics list, which is saved
        /// with the layout, and in the form's own fields. It also resets the data file index and
        /// restores the menu caption.
        /// </summary>
        private void menuunbinddatafile_Click(object sender, EventArgs e)
        {

            drawArea.GraphicsList.Datafilename = "";
            datafilename = "";
            datafileindex = 0;
            // SetDirty marks the layout as changed, so the cleared file name is written on the
            // next save.
            drawArea.SetDirty();
            this.menudatafile.Text = "关联数据文件";
            MessageBox.Show("解除关联数据文件成功。");

        }

        
        /// <summary>
        /// Does nothing without formmain. The field list is rebuilt only when toopendata_npoi
        /// reports success.
        /// </summary>
        private void menudatafile_Click(object sender, EventArgs e)
        {
            if (this.formmain == null)
                return;

            if (this.formmain.toopendata_npoi(""))
            {
                initListField();
            }
        }

        /// <summary>
        /// Fills in the A4 size, 210 wide by 297 high, and applies it through the same
        /// button2_Click path that the other paper controls use.
        /// </summary>
        private void btnA4_Click(object sender, EventArgs e)
        {
            this.tbwidth_cm.Text="210";
            this.tbheight_cm.Text = "297";
            button2_Click(null,null);
            
        }

        private void toolmenuinsertback_Click(object sender, EventArgs e)
        {
            // Switches to the pointer tool so that the inserted background is not drawn over by
            // whatever tool was active.
            drawArea.ActiveTool = DrawArea.DrawToolType.Pointer;

            string fname = "";
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "图像文件(pdf,jpg;*.bmp;*.png;*.gif) |*.pdf;*.jpg;*.bmp;*.png;*.gif";
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
                return;

            // The scale is forced to 1 and setdrawwith is called, so drawArea.Width and Height
            // give the unscaled page size used for the image. Each exit after this point restores
            // the old scale and calls setdrawwith again.
            float tscale = Parameter.scale;
            Parameter.scale = 1f;
            setdrawwith();
            fname = openFileDialog1.FileName;
            string fpath = "";
            // Splits the chosen path into a folder and an extension. For "C:\img\back.png", fpath
            // is "C:\img\" and fextname is ".png". With no backslash, fpath stays empty.
            int fpos = fname.LastIndexOf(@"\");
            if (fpos > 0)
                fpath = fname.Substring(0, fpos + 1);

            fpos = fname.LastIndexOf(".");
            string fextname = "";
            if (fpos > 0)
            {
                fextname = fname.Substring(fpos);
            }
            DrawImage drawimage=null;
            // The comparison ignores case, so ".pdf" and ".PDF" both take the PDF branch. Every
            // other extension is handed to DrawImage as a file path.
            if (fextname.ToUpper() == ".PDF")
            {
                O2S.Components.PDFRender4NET.PDFFile file = O2S.Components.PDFRender4NET.PDFFile.Open(fname);

                int topage = 1;
                // A one-page PDF uses page 1 without asking. Otherwise the page dialog is limited
                // to 1..PageCount, and cancelling it ends the insert with the scale restored.
                if (file.PageCount > 1)
                {

                    FmSelectPDFPage fmSelectPDFPage = new FmSelectPDFPage();
                    fmSelectPDFPage.numericPage.Value = 1;
                    fmSelectPDFPage.numericPage.Maximum = file.PageCount;

                    if (fmSelectPDFPage.ShowDialog() == DialogResult.OK)
                    {
                        topage = Convert.ToInt32(fmSelectPDFPage.numericPage.Value);
                    }
                    else
                    {
                        Parameter.scale = tscale;
                        setdrawwith();
                        return;
                    }

                    fmSelectPDFPage.Close();

                }


                int imgwidthscale = 5;//图像缩放比例。

                // Page numbers are 1-based in the dialog, so one is subtracted for the page index.
                // The second argument is 56 * imgwidthscale = 280.
                System.Drawing.Bitmap pdfpic=file.GetPageImage(topage - 1, 56 * imgwidthscale);
                
                if (pdfpic != null)
                {
                    // The rendered page is stretched over the whole drawing area from (0, 0). If
                    // no bitmap comes back, nothing is added.
                    drawimage = new DrawImage(0, 0, drawArea.Width, drawArea.Height, pdfpic, true);
                }
                else
                {
                    Parameter.scale = tscale;
                    setdrawwith();
                    return;
                }
            }
            else
            {
                drawimage = new DrawImage(0, 0, drawArea.Width, drawArea.Height, fname,fpath,fextname, true);
            }
            drawArea.GraphicsList.UnselectAll();
            // The background is locked before it is added, and the selection is cleared first.
            // setproperty at the end refreshes the property panel.
            drawimage.Islock = true;
            drawArea.GraphicsList.Add(drawimage);
            Parameter.scale = tscale;
            setdrawwith();
            drawArea.Refresh();
            drawArea.SetDirty();
            setproperty();
        }

        //插入底图
        private void lblinsertbackground_Click(object sender, EventArgs e)
        {
            // Same action as the background menu item. Null sender and args are passed because
            // that handler does not read them.
            toolmenuinsertback_Click(null, null);
        }

        private void toolmenuhelp_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process Proc;
            // Opens the document in the program's base directory through the shell, with whatever
            // application is registered for .doc files.
            Proc = System.Diagnostics.Process.Start(AppDomain.CurrentDomain.BaseDirectory+@"设计说明.doc");
        }

        private void menulock_Click(object sender, EventArgs e)
        {
            // After the lock state changes, the area is redrawn and setproperty brings the
            // property panel up to date.
            drawArea.GraphicsList.Setlock();
            drawArea.Refresh();
            setproperty();
        }

        private void menuunlock_Click(object sender, EventArgs e)
        {
            drawArea.GraphicsList.Unlock();
            drawArea.Refresh();
            setproperty();
        }

        private void menuunselectall_Click(object sender, EventArgs e)
        {
            drawArea.GraphicsList.UnselectAll();
            drawArea.Refresh();
            setproperty();
        }

        private void propertyGrid_Click(object sender, EventArgs e)
        {

        }

        private void button1_Click_2(object sender, EventArgs e)
        {
            // Does the same as menuunlock_Click.
            drawArea.GraphicsList.Unlock();
            drawArea.Refresh();
            setproperty();
        }

        /// <summary>
        /// Picks the command by the clicked item's Name. A name that is not listed does nothing.
        /// </summary>
        private void toolStrip2_ItemClicked_1(object sender, ToolStripItemClickedEventArgs e)
        {
            string name = e.ClickedItem.Name;
            if (name == "toolalign")
            {
                commandalign();
            }
            else if (name == "tooldistancedowerequal")
            {
                commandspaceequallyv();
            }
            else if (name == "tooldistancerightequal")
            {
                commandspaceequallyh();
            }
            else if (name == "toolalignhor")
            {
                commandalignhor();
            }
            else if (name == "toolcopy")
            {
                drawArea.GraphicsList.SetCopyed();
            }
            else if (name == "toolpaste")
            {
                command_paste();
            }
            else if (name == "toolwidthequal")
            {
                commandwidthequal();
            }
            else if (name == "toolleftalign")
            {
                // commandtextalign takes 1, 2 or 3, matching the left, centre and right buttons.
                commandtextalign(1);
            }
            else if (name == "tooltextcenteralign")
            {
                commandtextalign(2);
            }
            else if (name == "tooltextrightalign")
            {
                commandtextalign(3);
            }
            else if (name == "tooltextmultiline")
            {
                commandtextmultiline();
            }

            else if (name == "toolctrlleft")
            {
                // The four arrow buttons nudge the selection by one unit along one axis. The
                // negative values move left and up.
                movecontrol(-1, 0);
            }
            else if (name == "toolctrlup")
            {
                movecontrol(0, -1);
            }
            else if (name == "toolctrldown")
            {
                movecontrol(0, 1);
            }
            else if (name == "toolctrlright")
            {
                movecontrol(1, 0);
            }
            else if (name == "tooltextvalignleft")
            {
                commandtextVerticalAlign(DrawObject.VerticalAlignment.顶端对齐);
            }
            else if (name == "tooltextvalignmiddle")
            {
                commandtextVerticalAlign(DrawObject.VerticalAlignment.垂直居中);
            }
            else if (name == "tooltextvalignright")
            {
                commandtextVerticalAlign(DrawObject.VerticalAlignment.底端对齐);
            }
        }

        private void button3_Click_2(object sender, EventArgs e)
        {
            // Landscape A4: the portrait values swapped, 297 wide by 210 high.
            this.tbwidth_cm.Text = "297";
            this.tbheight_cm.Text = "210";
            button2_Click(null, null);
        }

        private void radioButton1_Click(object sender, EventArgs e)
        {
            // Both radio buttons simply re-apply the current size through button2_Click.
            button2_Click(null, null);

        }

        private void radioButton2_Click(object sender, EventArgs e)
        {
            button2_Click(null, null);
        }

        /// <summary>
        /// Moves every selected object by the same offset, so their relative positions stay the
        /// same.
        /// </summary>
        private void movecontrol(int x, int y)
        {
            int count = drawArea.GraphicsList.SelectionCount;
            for (int i = 0; i < count; i++)
            {
                drawArea.GraphicsList.GetSelectedObject(i).Move(x, y);
            }
            drawArea.SetDirty();
            drawArea.Refresh();
        }

        private void cboformat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Enum.Parse is case sensitive here, so the combo text must match a DrawObject.Format
            // member name exactly, otherwise it throws ArgumentException. The chosen format is
            // then applied through the graphics list.
            DrawObject.Format format = (DrawObject.Format)(Enum.Parse(typeof(DrawObject.Format), this.cboformat.SelectedItem.ToString(), false));
            this.drawArea.GraphicsList.settextformat(format);
            this.drawArea.Refresh();
            this.drawArea.SetDirty();
        }

        /// <summary>
        /// Returns the first paper in the printer's list whose width and height both match exactly,
        /// in the hundredths of an inch that PaperSize uses. If none matches, it returns a new
        /// custom size named "纸张" with those dimensions, so it never returns null.
        /// </summary>
        public PaperSize getStandardPaper(int width, int height, PrintDocument printDoc)
        {
            PaperSize myPaperSize = null;
            foreach (PaperSize pSize in printDoc.PrinterSettings.PaperSizes)
            {
                if (pSize.Width == width && pSize.Height == height)
                {
                    myPaperSize = pSize;
                    break;
                }
            }

            if (myPaperSize == null)
            {
                myPaperSize = new PaperSize("纸张", width, height);
            }

            return myPaperSize;

        }

        private void btnA5_Click(object sender, EventArgs e)
        {
            // The page size dialog opens with the printer and the current width and height.
            // Convert.ToDecimal throws if either box does not hold a number.
            FmSelectPageSize fmSelectPageSize = new FmSelectPageSize();

            fmSelectPageSize.printername = defaultprinter;
            fmSelectPageSize.nudWitdh.Value = Convert.ToDecimal(tbwidth_cm.Text);
            fmSelectPageSize.nudHeight.Value = Convert.ToDecimal(tbheight_cm.Text);

            if (fmSelectPageSize.ShowDialog() == DialogResult.OK)
            {
                this.tbwidth_cm.Text=fmSelectPageSize.nudWitdh.Value.ToString();
                this.tbheight_cm.Text = fmSelectPageSize.nudHeight.Value.ToString();
                button2_Click(null, null);
            }
        }

        private void combxRotateangle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the rotation angle re-applies the print setup straight away.
            applyprintsetup();
        }

        private void btnlock_Click(object sender, EventArgs e)
        {
            drawArea.GraphicsList.Setlock();
            drawArea.Refresh();
            setproperty();
        }

        private void tooladdDetailBand_Click(object sender, EventArgs e)
        {
            // Only one detail band may exist. If getDetailBand finds one, the insert is refused.
            if (drawArea.GraphicsList.getDetailBand() != null)
            {
                MessageBox.Show("当前已经插入明细区域，不能重复插入。");
                return;
            }

            FmInsertBand fmInsertBand = new FmInsertBand();

            if (fmInsertBand.ShowDialog() == DialogResult.OK)
            {
                int rowcount = Convert.ToInt32(fmInsertBand.numeric_row.Value);
                // The band is half the drawing area high and sits 30 above the bottom edge, 60
                // from the left and 30 short of the right edge. On an 800 by 1000 area that gives
                // x 60, y 470, width 710 and height 500.
                int height = drawArea.Height/2;
                int y = drawArea.Height - height - 30;
                DetailBand detailband = new DetailBand(60, y, drawArea.Width - 90, height, rowcount);
                drawArea.GraphicsList.UnselectAll();
                drawArea.GraphicsList.Add(detailband);
                drawArea.Refresh();
                drawArea.SetDirty();
                setproperty();

            }
            fmInsertBand.Close();
        }

        private void cboField_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Works the same way as cboformat: the combo text must exactly match a
            // DrawObject.Fields member name.
            DrawObject.Fields format = (DrawObject.Fields)(Enum.Parse(typeof(DrawObject.Fields), this.cboField.SelectedItem.ToString(), false));
            this.drawArea.GraphicsList.settextField(format);
            this.drawArea.Refresh();
            this.drawArea.SetDirty();
        }

        private void comboPaperSource_Enter(object sender, EventArgs e)
        {
            // The list is rebuilt each time the combo gains focus. It reads the paper sources of
            // defaultprinter and adds the PaperSource objects themselves, so the selected item is
            // the PaperSource.
            this.comboPaperSource.Items.Clear();
            PrintDocument pdoc = new PrintDocument();
            pdoc.PrinterSettings.PrinterName = defaultprinter;

            this.comboPaperSource.DisplayMember = "RawKindName";
            for (int i = 0; i < pdoc.PrinterSettings.PaperSources.Count; i++)
            {
                PaperSource p = pdoc.PrinterSettings.PaperSources[i];
                comboPaperSource.Items.Add(p);
            }
        }

        private void menuproperty_Click(object sender, EventArgs e)
        {
            // Works only with exactly one selected object. Each editor form is created on first
            // use, kept in a field and reused. On each call it gets the target object again and a
            // fresh copy of listfield's items, so the field choices match the current list.
            if (drawArea.GraphicsList.SelectionCount == 1)
            {
                DrawObject D = drawArea.GraphicsList.GetSelectedObject();
                if (D.类别 == "文本")
                {
                    if (fmDesign_text == null)
                    {

                        fmDesign_text = new FmDesign_text();
                        fmDesign_text.drawArea = drawArea;
                        fmDesign_text.form1 = this;
                    }

                    fmDesign_text.drawText = (DrawText)D;
                    fmDesign_text.cbomixfield.Items.Clear();
                    object[] items = new object[listfield.Items.Count];
                    listfield.Items.CopyTo(items, 0); // copy all items from listfield to items array
                    fmDesign_text.cbomixfield.Items.AddRange(items);
                    fmDesign_text.ShowDialog();
                }
                else if (D.类别 == "条形码")
                {
                    if (design_barcode == null)
                    {

                        design_barcode = new Design_barcode();
                        design_barcode.drawArea = drawArea;
                        design_barcode.form1 = this;
                    }

                    design_barcode.barcode = (Barcode128b)D;
                    design_barcode.cbomixfield.Items.Clear();
                    object[] items = new object[listfield.Items.Count];
                    listfield.Items.CopyTo(items, 0); // copy all items from listfield to items array
                    design_barcode.cbomixfield.Items.AddRange(items);
                    design_barcode.ShowDialog();
                }
                else if (D.类别 == "二维码")
                {
                    if (design_qrcode == null)
                    {

                        design_qrcode = new Design_qrcode();
                        design_qrcode.drawArea = drawArea;
                        design_qrcode.form1 = this;
                    }

                    design_qrcode.qrcode = (Qrcode)D;
                    design_qrcode.cbomixfield.Items.Clear();
                    object[] items = new object[listfield.Items.Count];
                    listfield.Items.CopyTo(items, 0); // copy all items from listfield to items array
                    design_qrcode.cbomixfield.Items.AddRange(items);
                    design_qrcode.ShowDialog();
                }
                else if (D.类别 == DrawingTools.Pdf417)
                {
                    if (design_pdf417 == null)
                    {

                        design_pdf417 = new Design_pdf417();
                        design_pdf417.drawArea = drawArea;
                        design_pdf417.form1 = this;
                    }

                    design_pdf417.pdf417 = (Pdf417)D;
                    design_pdf417.cbomixfield.Items.Clear();
                    object[] items = new object[listfield.Items.Count];
                    listfield.Items.CopyTo(items, 0); // copy all items from listfield to items array
                    design_pdf417.cbomixfield.Items.AddRange(items);
                    design_pdf417.ShowDialog();
                }
                else if (D.类别 == "图片")
                {
                    if (design_image == null)
                    {

                        design_image = new Design_image();
                        design_image.drawArea = drawArea;
                        design_image.form1 = this;
                    }

                    design_image.picture = (DrawImage)D;
                    design_image.ShowDialog();
                }
                else
                {
                    // Reached for any category without an editor here, including grids and detail
                    // bands.
                    MessageBox.Show("该命令不支持此对象的属性修改。");
                }
            }
        }

        private void tooltextleftalign_Click(object sender, EventArgs e)
        {

        }

        private void toolmenuprotect_Click(object sender, EventArgs e)
        {
            FmSetPassword fmSetPassword = new FmSetPassword();
            if (fmSetPassword.ShowDialog() == DialogResult.OK)
            {
                // The password is stored on the graphics list and saved straight away through
                // commandsave.
                drawArea.GraphicsList.password = fmSetPassword.password;
                commandsave("");
            }
        }

        private void toolmenucategory_Click(object sender, EventArgs e)
        {
            //配置
            FmSetFormula fmsetformula = new FmSetFormula();
            // The four settings are copied into the dialog and copied back only on OK, so
            // cancelling leaves the layout as it was. Accepting saves at once.
            fmsetformula.masterformula = drawArea.GraphicsList.masterformula;
            fmsetformula.detailformula = drawArea.GraphicsList.detailformula;
            fmsetformula.sumtomaster = drawArea.GraphicsList.sumtomaster;
            fmsetformula.category = drawArea.GraphicsList.category;
            if (fmsetformula.ShowDialog() == DialogResult.OK)
            {
                drawArea.GraphicsList.masterformula = fmsetformula.masterformula;
                drawArea.GraphicsList.detailformula = fmsetformula.detailformula;
                drawArea.GraphicsList.sumtomaster = fmsetformula.sumtomaster;
                drawArea.GraphicsList.category = fmsetformula.category;


                commandsave("");
            }
        }

        private void btnselectpaper_Click(object sender, EventArgs e)
        {
            // Unlike btnA5_Click, the dialog is not filled with current values, and the result
            // goes into the txtbigwidth and txtbigheight boxes.
            FmSelectPageSize fmSelectPageSize = new FmSelectPageSize();
            fmSelectPageSize.printername = defaultprinter;
            if (fmSelectPageSize.ShowDialog() == DialogResult.OK)
            {
                this.txtbigwidth.Text = fmSelectPageSize.nudWitdh.Value.ToString();
                this.txtbigheight.Text = fmSelectPageSize.nudHeight.Value.ToString();
                button2_Click(null, null);
            }
        }

        private void toolCloseEdit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void fileToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void toolmenuChangSelectedField_Click(object sender, EventArgs e)
        {
            FmInputNumber fmInputNumber = new FmInputNumber();
            if (fmInputNumber.ShowDialog() == DialogResult.OK)
            {
                // The number from the dialog goes to BatchChangeField as deltacols. The area is
                // then redrawn and the property panel refreshed.
                int deltacols = Convert.ToInt32(fmInputNumber.numeric_col.Value);
                drawArea.GraphicsList.BatchChangeField(deltacols);
                drawArea.Refresh();
                setproperty();
            }
        }

        private void menuredo_Click(object sender, EventArgs e)
        {
            // The top redo item is moved onto the undo stack, and RestoreTopUndoItem then applies
            // it, so the redone state becomes the current one. EnableUndo then updates the undo
            // and redo controls.
            UndoList.Push(RedoList.Pop());
            RestoreTopUndoItem();
            EnableUndo();
        }

        private void tbsave_Click(object sender, EventArgs e)
        {

        }

        private void txttext_Leave(object sender, EventArgs e)
        {
            // When the text box loses focus, drawArea.SaveByChanged is called.
            drawArea.SaveByChanged();
        }

        private void toolchangebyrate_Click(object sender, EventArgs e)
        {
            FmInputtwoNumber fmInputtwoNumber = new FmInputtwoNumber();
            if (fmInputtwoNumber.ShowDialog() == DialogResult.OK)
            {
                String stringhor = fmInputtwoNumber.txthor.Text;
                String stringver = fmInputtwoNumber.txtver.Text;

                float horunitrate = (float)(Convert.ToDouble(stringhor) / 100);
                float verunitrate = (float)(Convert.ToDouble(stringver) / 100);

                drawArea.GraphicsList.adjust(horunitrate, verunitrate);

                drawArea.SetDirty();
                drawArea.Refresh();
            }
        }

        private void toolsetcopyscolumn_Click(object sender, EventArgs e)
        {
            if (drawArea.GraphicsList != null)
            {
                string copyscolumnstring = drawArea.GraphicsList.copyscolumn;
                // copyscolumn is stored as text. CharFieldToIndex turns it into an index, and one
                // is added before it goes to the dialog. Only on OK is the dialog's index turned
                // back into text with IndexToCharField and stored.
                int copyscol = CharFieldToIndex(copyscolumnstring) + 1;

                FmSetCopysColumn fmSetCopysColumn = new FmSetCopysColumn();
                fmSetCopysColumn.columnindex = copyscol;
                if (fmSetCopysColumn.ShowDialog() == DialogResult.OK)
                {
                    string newcopyscolumnindex = this.IndexToCharField(fmSetCopysColumn.columnindex);
                    drawArea.GraphicsList.copyscolumn = newcopyscolumnindex;
                    drawArea.SetDirty();
                }

                fmSetCopysColumn.Close();
            }

        }

        protected override void Dispose(bool disposing)
        {
            // The usual Windows Forms pattern: components is disposed only on an explicit Dispose,
            // then the base Form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
