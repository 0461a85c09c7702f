/*
 * Connects the label designer's toolbar, property boxes and data-source list to the drawing
 * surface, and runs printing and preview. Text, size and field selections are pushed into the
 * drawing area's graphics list and then redrawn. Field values come from one DataGridView row,
 * starting at `firstrow`, the row after the title row. `print` sets up a PrintDocument from the
 * template size, margins, rotation and repeat counts, and shifts every designed object by an
 * offset. After the preview or print finishes, it removes the extra copies and undoes the shift.
 * `preview_repeat` fills one sheet of repeated labels, one data row per label, using the fields
 * `print` has set.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Win32;
using O2S.Components.PDFRender4NET;

namespace LORNETIA
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Applies the chosen font name to the graphics list and keeps it in `drawArea.fontname`;
        /// an empty or blank selection changes nothing.
        /// </summary>
        private void comboxfont_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboxfont.Text.Trim() != "")
            {
                this.drawArea.GraphicsList.settextfontname(comboxfont.Text);
                this.drawArea.Refresh();
                this.drawArea.SetDirty();
                this.drawArea.fontname = comboxfont.Text.Trim();
            }
        }

        /// <summary>
        /// Parses the size text as a double, applies it as a float to the graphics list and keeps
        /// it in `drawArea.fontsize`; blank text is ignored.
        /// </summary>
        private void comboxsize_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboxsize.Text.Trim() != "")
            {
                float fontsize = (float)Convert.ToDouble(this.comboxsize.Text);
                this.drawArea.GraphicsList.settextsize(fontsize);
                this.drawArea.Refresh();
                this.drawArea.SetDirty();
                this.drawArea.fontsize = fontsize;
            }
        }
        /// <summary>
        /// Keeps only digits, '.' and Backspace in the size box by marking every other key as
        /// handled.
        /// </summary>
        private void comboxsize_KeyPress(object sender, KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            if ((e.KeyChar != (char)Keys.Back && !char.IsDigit(e.KeyChar) && e.KeyChar != '.'))
                e.Handled = true;
        }

        /// <summary>
        /// Turns on the Field drawing tool for the chosen data column. It unchecks every toolbar
        /// button and looks up a sample value from `firstrow` to show in the new field object.
        /// </summary>
        private void listfield_SelectedIndexChanged(object sender, EventArgs e)
        {
            //选中添加数据框工具
            foreach (ToolStripButton toolbutton in toolBar1.Items)
            {
                //清除其他按钮选中状态  
                toolbutton.Checked = false;
            }
            // Stays empty when no data row is loaded, so the tool is still turned on but carries
            // no sample value.
            string fieldvalue = "";

            if (this.firstrow != null)
            {
                // The field name is the column letters before the first space or dash in the item text.
                int k = this.listfield.Text.IndexOfAny(new char[] { ' ', '-' });
                string fieldname = "";
                // Items are built as "letters--header". For "C--Name", k is 1 and the field name
                // is "C". Text with no separator, or one at position 0, leaves the method before
                // the tool is switched.
                if (k > 0)
                {
                    fieldname = this.listfield.Text.Substring(0, k);
                }
                else return;

                // Spreadsheet-style letters become a 1-based column: "A" gives 1, and "AB" gives
                // 1*26+2 = 28, so cell 27 is read. Only one or two letters are handled; longer
                // names leave findex at 0.
                int len = fieldname.Length;
                int findex = 0;
                if (len == 1)
                {
                    findex = (int)(fieldname[0] - 64);
                }
                else if (len == 2)
                {
                    char t1 = fieldname[0];
                    char t2 = fieldname[1];
                    int z1 = t1 - 64;
                    int z2 = t2 - 64;
                    findex = z1 * 26 + z2;

                }
                if (this.firstrow.Cells[findex - 1].Value != null)
                {
                    fieldvalue = this.firstrow.Cells[findex - 1].Value.ToString();
                }
            }
            // The tool takes the full item text as its field name, together with the "only field"
            // checkbox and the sample value, and the cursor changes to a crosshair for placing the
            // box.
            this.drawArea.ActiveTool = DrawArea.DrawToolType.Field;
            this.drawArea.Tools[(int)this.drawArea.ActiveTool].Fieldname = listfield.Text;
            this.drawArea.Tools[(int)this.drawArea.ActiveTool].Onlyfield = this.checkOnlyfield.Checked;
            this.drawArea.Tools[(int)this.drawArea.ActiveTool].Fieldvalue = fieldvalue;
            this.drawArea.Cursor = Cursors.Cross;

        }

        /// <summary>
        /// 跳过第一行：标题行，专门用于预览预览
        /// </summary>
        private void preview_repeat()
        {
            // Gets the current data row again from the main form, so the first label on the sheet
            // uses that row.
            if (formmain != null)
            {
                this.firstrow = formmain.gotoFirstrow();
            }

            ArrayList list = graphicsList.List;//list集合就是标签设计器上的个元素

            // Removes any copies left from the sheet before, keeping only the first `controlcount`
            // objects, which are the designed ones.
            while (list.Count > controlcount)
            {
                list.RemoveAt(controlcount);
            }
            // `currentpage` counts labels, not sheets: it goes up once per label and is passed to
            // counters as their page number.
            currentpage++;
            //每个单元都是从第二行开始，因为第一行是列名

            for (int i = 0; i < this.controlcount; i++)
            {
                DrawObject obj = (DrawObject)list[i];
                settext_one(firstrow, obj, currentpage);
            }
            // The cell at row 0, column 0 uses the designed objects themselves, so `j` starts at 1
            // on the first row. Every other cell gets copies.
            for (int k = 0; k < repeaty; k++)
            {
                int j;
                if (k == 0)
                {
                    j = 1;
                }
                else
                {
                    j = 0;
                }

                for (; j < repeatx; j++)
                {
                    // Moves on to the next data row before each added label, so each label on the
                    // sheet gets its own row.
                    movenextRepeat();
                    currentpage++;

                    for (int i = 0; i < this.controlcount; i++)
                    {
                        DrawObject obj = (DrawObject)list[i];
                        // The original is flagged as copied before `CopySelf`. A null copy is
                        // skipped, so that object is missing from this cell.
                        obj.Copyed = true;
                        DrawObject objcopy = obj.CopySelf();
                        if (objcopy != null)
                        {
                            // Offsets are one cell pitch times the column or row index, turned
                            // from inches to device units. With pitch 2.1 in, dpiX 96 and j = 2,
                            // dx = 403.2, which is placed 403 units to the right.
                            double dx = dsw_inch * Parameter.dpiX * j;
                            double dy = dsh_inch * Parameter.dpiY * k;
                            objcopy.左边距 = obj.左边距 + Convert.ToInt32(dx);
                            // The vertical offset is added to the copy's own top value, while the
                            // horizontal line adds dx to the original's left value.
                            objcopy.上边距 = objcopy.上边距 + Convert.ToInt32(dy);
                            settext_one(firstrow, objcopy, currentpage);
                            list.Add(objcopy);
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Writes one data row into one object: a combined field, a bound column with any extra
        /// columns, and counter settings read from columns. A null row leaves the object unchanged.
        /// </summary>
        private void settext_one(DataGridViewRow row, DrawObject o, int counterPage)
        {
            if (row == null) return;
            bool mixtext = false;
            if (o.类别 == DrawingTools.Text || o.类别 == DrawingTools.Qrcode
                || o.类别 == DrawingTools.Pdf417 || o.类别 == DrawingTools.Barcode128b)
            {
                string mixfield = "";
                if (o.类别 == DrawingTools.Text) { mixfield = ((DrawText)o).mixfield; }
                else if (o.类别 == DrawingTools.Qrcode) { mixfield = ((Qrcode)o).mixfield; }
                else if (o.类别 == DrawingTools.Pdf417) { mixfield = ((Pdf417)o).mixfield; }
                else if (o.类别 == DrawingTools.Barcode128b) { mixfield = ((Barcode128b)o).mixfield; }
                // A non-blank combined-field expression wins. Its text comes from
                // `MoneyConvert.getMixfieldValue`, and the single-column binding below is then
                // skipped.
                if (mixfield.Trim() != "")
                {
                    mixtext = true;
                    String str = MoneyConvert.getMixfieldValue(row, mixfield);
                    o.Text = str;
                }
            }
            // `Field` is a 1-based column number, and 0 means not bound. A column past the row's
            // last cell clears the text. A null cell keeps the old text.
            if (o.Field != 0 && !mixtext)
            {
                int index = Convert.ToInt32(o.Field) - 1;
                if (index >= row.Cells.Count)
                {
                    o.Text = "";
                    return;
                }
                if (row.Cells[index].Value != null)
                {
                    string text = row.Cells[index].Value.ToString();
                    //增加i域
                    if (o.addField != "")
                    {
                        // Extra fields are comma-separated column names, each added after the
                        // delimiter. With the bound value "A1", extra fields "Qty,Unit" and
                        // delimiter "-", the text becomes "A1-<Qty>-<Unit>".
                        String[] addf = o.addField.Split(',');

                        foreach (string f in addf)
                        {
                            text += o.delimiter;
                            text += row.Cells[f].Value.ToString();
                        }
                    }
                    o.Text = text;

                }
            }
            // Counters are read only for Text, Barcode128b, BarcodeGS1_128 and Qrcode objects. A
            // Pdf417 object can take a combined field but gets no counter handling here.
            Counter counter = null;
            if (o.类别 == DrawingTools.Text)
            {
                counter = ((DrawText)o).计数器;

            }
            else if (o.类别 == DrawingTools.Barcode128b)
            {
                counter = ((Barcode128b)o).计数器;
            }
            else if (o.类别 == DrawingTools.Barcode128gs1)
            {
                counter = ((BarcodeGS1_128)o).计数器;
            }
            else if (o.类别 == DrawingTools.Qrcode)
            {
                counter = ((Qrcode)o).计数器;
            }
            if (counter != null && counter.是否计数器)
            {
                // The start value can come from a named column. Text that is not an integer is
                // ignored, so the counter keeps its earlier start value.
                if (counter.初始值字段 != null && counter.初始值字段 != "")
                {
                    string field = counter.初始值字段;
                    if (row.Cells[field].Value != null)
                    {
                        string text = row.Cells[field].Value.ToString();
                        try
                        {
                            int val = Convert.ToInt32(text);
                            counter.初始值 = val;

                        }
                        catch
                        {
                        }
                    }
                }
                // The step value works the same way: it is read from its named column, and text
                // that is not an integer is skipped.
                if (counter.递增值字段 != null && counter.递增值字段 != "")
                {
                    string field = counter.递增值字段;
                    if (row.Cells[field].Value != null)
                    {
                        string text = row.Cells[field].Value.ToString();
                        try
                        {
                            int val = Convert.ToInt32(text);

                            counter.递增值 = val;

                        }
                        catch
                        {
                        }
                    }
                }
            }
            if (counter != null && counter.是否计数器)
            {
                // The counter gets the label's position in the print run, so counting can move
                // forward from label to label.
                counter.Curpage = counterPage;
            }
        }
        /// <summary>
        /// Shows the repeat-layout controls (spacing, large-sheet size, auto-calculate, paper
        /// select) when passed true, and hides them when passed false.
        /// </summary>
        private void displaysomething(bool bhide)
        {
            label17.Visible = bhide;
            label18.Visible = bhide;
            label20.Visible = bhide;
            label21.Visible = bhide;

            horspace.Visible = bhide;
            verspace.Visible = bhide;
            txtbigwidth.Visible = bhide;
            txtbigheight.Visible = bhide;
            btnautocal.Visible = bhide;
            btnselectpaper.Visible = bhide;
        }
        #region 打印设置

        /// <summary>
        /// Prints or previews the template. Any `printtype` of 1 opens the preview dialog; any
        /// other value prints directly. Zoom is forced to 1 during output and restored afterward.
        /// The object shifts made here are undone after the dialog or print call returns.
        /// </summary>
        private void print(int printtype)
        {
            float oldsalce = Parameter.scale;
            if (Parameter.scale != 1.0f) Parameter.scale = 1;

            curpage = 1;
            previewDlg = new PrintPreviewDialog();
            PrintDocument pd = new PrintDocument();
            // The paper source is chosen by the combo's index, so the combo items must be in the
            // same order as the printer's `PaperSources`.
            pd.PrinterSettings.PrinterName = this.defaultprinter;

            if (comboPaperSource.SelectedIndex != -1)
            {
                pd.DefaultPageSettings.PaperSource = pd.PrinterSettings.PaperSources[comboPaperSource.SelectedIndex];
            }
            this.drawArea.GraphicsList.UnselectAll();
            // `controlcount` marks the boundary between designed objects and the copies added for
            // repeated labels.
            controlcount = drawArea.GraphicsList.Count;
            graphicsList = this.drawArea.GraphicsList;

            // Label size is changed from inches to hundredths of an inch, the unit PrintDocument
            // paper sizes use.
            int w = Convert.ToInt32(this.drawArea.GraphicsList.PWdith * 100);
            int h = Convert.ToInt32(this.drawArea.GraphicsList.PHeight * 100);
            this.sw = w;
            this.sh = h;
            this.dsw_inch = this.drawArea.GraphicsList.PWdith;
            this.dsh_inch = this.drawArea.GraphicsList.PHeight;
            double px = pd.DefaultPageSettings.HardMarginX;
            double py = pd.DefaultPageSettings.HardMarginY;
            // The offset is the printer's hard margin, which HardMarginX gives in hundredths of an
            // inch, minus the template margin, in device units. With Leftmargin 0.2, HardMarginX
            // 25 and dpiX 100, the result is (-0.2+0.25)*100 = 5, so objects shift 5 units left at
            // 0°.
            this.leftmargin = Convert.ToInt32((drawArea.GraphicsList.Leftmargin * -1 + px / 100) * Parameter.dpiX);
            this.topmargin = Convert.ToInt32((drawArea.GraphicsList.Topmargin * -1 + py / 100) * Parameter.dpiY);
            this.angle = drawArea.GraphicsList.rotateangle;
            // At 90°, 180° and 270°, the offset axes are swapped or negated to match the rotated
            // output. Any other angle leaves `dtx` and `dty` as they were.
            if (angle == 0)
            {
                this.dtx = leftmargin * -1;
                this.dty = topmargin * -1;
            }
            else if (angle == 90)
            {
                this.dtx = topmargin * -1;
                this.dty = leftmargin;
            }
            else if (angle == 180)
            {
                this.dtx = leftmargin;
                this.dty = topmargin;
            }
            else if (angle == 270)
            {
                this.dtx = topmargin;
                this.dty = leftmargin * -1;
            }
            if (drawArea.GraphicsList.Repeatx > 1 ||
                drawArea.GraphicsList.Repeaty > 1)
            {
                // Spacing is in millimetres and becomes inches here. With a 2.1 in label and 2 mm
                // spacing, the cell pitch is about 2.1787 in, so `sw` is 218.
                double horspace = drawArea.GraphicsList.Horspace / 25.4;//横距必须以英寸为单位，因为重复印刷的基本单位是对象的左边距和上边距，
                double verspace = drawArea.GraphicsList.Verspace / 25.4; //而左边距和上边距和render中的坐标是一致的，坐标的单位是英寸。
                this.repeatx = drawArea.GraphicsList.Repeatx;
                this.repeaty = drawArea.GraphicsList.Repeaty;

                this.sw = Convert.ToInt32((drawArea.GraphicsList.PWdith + horspace) * 100);
                this.sh = Convert.ToInt32((drawArea.GraphicsList.PHeight + verspace) * 100);
                this.dsw_inch = drawArea.GraphicsList.PWdith + horspace;
                this.dsh_inch = drawArea.GraphicsList.PHeight + verspace;
                this.isRepeatPrint = true;
                double px1 = drawArea.GraphicsList.Bigwidth;
                double ph1 = drawArea.GraphicsList.Bigheight;
                // In repeat mode the paper size is the large-sheet size in millimetres, changed to
                // hundredths of an inch. A width of 100 mm gives 393.7, which rounds to 394.
                w = Convert.ToInt32(px1 / 25.4 * 100);
                h = Convert.ToInt32(ph1 / 25.4 * 100);
                // Repeat mode always shifts the designed objects, because their copies are
                // positioned from them. Text is not filled in here; `preview_repeat` does that per
                // sheet.
                for (int i = 0; i < controlcount; i++)
                {
                    DrawObject obj = (DrawObject)drawArea.GraphicsList.List[i];
                    obj.左边距 = obj.左边距 + this.dtx;
                    obj.上边距 = obj.上边距 + this.dty;
                }
            }
            else
            {
                this.isRepeatPrint = false;

                // Single-label mode fills the fields from the first data row once. It shifts
                // objects only when an offset is not zero, and the undo step below uses the same
                // test.
                settext(firstrow);
                if (this.topmargin != 0 ||
                this.leftmargin != 0)
                {
                    for (int i = 0; i < this.controlcount; i++)
                    {
                        DrawObject obj = (DrawObject)drawArea.GraphicsList.List[i];
                        obj.左边距 = obj.左边距 + this.dtx;
                        obj.上边距 = obj.上边距 + this.dty;
                    }
                }
            }

            // At 90° or 270° width and height are swapped before the matching paper size is found.
            if (angle == 0 || angle == 180)
            {
                pd.DefaultPageSettings.PaperSize = getStandardPaper(w, h, pd);
            }
            else
            {
                pd.DefaultPageSettings.PaperSize = getStandardPaper(h, w, pd);
            }
            // Only this exact orientation string turns on landscape; any other value means
            // portrait.
            if (drawArea.GraphicsList.Fangxiang == "横向")
            {
                pd.DefaultPageSettings.Landscape = true;
            }
            else
            {
                pd.DefaultPageSettings.Landscape = false;
            }
            pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
            previewDlg.Document = pd;

            // Page count comes from the numeric box, and the label counter starts at 0 for
            // `preview_repeat` to increase.
            pages = (int)this.numPages.Value;
            currentpage = 0;
            if (printtype == 1)
            {
                previewDlg.ShowDialog();
            }
            else
            {
                pd.Print();
            }

            // Repeat mode removes the copies made while printing and moves the designed objects
            // back. Without this, the design view would keep the copies and the margin shift.
            if (drawArea.GraphicsList.Repeatx > 1 ||
                drawArea.GraphicsList.Repeaty > 1)
            {
                while (drawArea.GraphicsList.List.Count > controlcount)
                {
                    drawArea.GraphicsList.List.RemoveAt(controlcount);
                }
                for (int i = 0; i < this.controlcount; i++)
                {
                    DrawObject obj = (DrawObject)drawArea.GraphicsList.List[i];
                    obj.左边距 = obj.左边距 - this.dtx;
                    obj.上边距 = obj.上边距 - this.dty;
                }
            }
            else
            {
                if (this.topmargin != 0 ||
                this.leftmargin != 0)
                {
                    for (int i = 0; i < this.controlcount; i++)
                    {
                        DrawObject obj = (DrawObject)drawArea.GraphicsList.List[i];
                        obj.左边距 = obj.左边距 - this.dtx;
                        obj.上边距 = obj.上边距 - this.dty;
                    }
                }
            }
            // Restores the zoom the user had before printing.
            if (oldsalce != 1.0f) Parameter.scale = oldsalce;
        }

        private void menuitempreview_Click(object sender, EventArgs e)
        {
            // The print mode is set to preview only during the call, so drawing code can tell
            // output from design view.
            Parameter.printmode = Printmode.preview;
            print(1);
            Parameter.printmode = Printmode.design;
        }

        #endregion

        private void tbtop_inch_TextChanged(object sender, EventArgs e)
        {
            this.inchChanged(sender, this.tbtop_cm);
        }
        private void tbtop_cm_TextChanged(object sender, EventArgs e)
        {
            this.cmChanged(sender, this.tbtop_inch);
        }
        /// <summary>
        /// Copies an inch value into its paired box in millimetres (×25.4, rounded to 4 decimals):
        /// 1 becomes 25.4. `bchange` is on while the target is written, so the target's own
        /// TextChanged returns at once and does not convert back.
        /// </summary>
        private void inchChanged(object sender, object target)
        {
            string text = ((TextBox)sender).Text;

            if (text.Trim() != "")
            {
                double value;
                // A box holding no number yet, such as a lone ".", converts nothing.
                if (bchange || !double.TryParse(text, out value))
                    return;

                bchange = true;
                value = value * 25.4;
                value = Math.Round(value, 4);
                ((TextBox)target).Text = value.ToString();
                bchange = false;
            }
        }

        /// <summary>
        /// The reverse step: it divides by 25.4 without rounding, so 25.4 becomes 1. Blank text is
        /// skipped.
        /// </summary>
        private void cmChanged(object sender, object target)
        {
            string text = ((TextBox)sender).Text;
            if (text.Trim() == "")
            {
                return;
            }
            if (text.Trim() != "")
            {
                double value;
                // A box holding no number yet, such as a lone ".", converts nothing.
                if (bchange || !double.TryParse(text, out value))
                    return;

                bchange = true;
                value = value / 25.4;
                ((TextBox)target).Text = value.ToString();
                bchange = false;
            }

        }

        private void tbleft_inch_TextChanged(object sender, EventArgs e)
        {
            this.inchChanged(sender, this.tbleft_cm);
        }

        private void tbleft_cm_TextChanged(object sender, EventArgs e)
        {
            this.cmChanged(sender, this.tbleft_inch);
        }

        private void tbright_inch_TextChanged(object sender, EventArgs e)
        {
            this.inchChanged(sender, this.tbright_cm);
        }

        private void tbright_cm_TextChanged(object sender, EventArgs e)
        {
            this.cmChanged(sender, this.tbright_inch);
        }

        private void tbbottom_inch_TextChanged(object sender, EventArgs e)
        {
            this.inchChanged(sender, this.tbbottom_cm);
        }

        private void tbbottom_cm_TextChanged(object sender, EventArgs e)
        {
            this.cmChanged(sender, this.tbbottom_inch);
        }


        /// <summary>
        /// Selects every object, redraws, loads the selection into the property panel and gives the
        /// drawing area keyboard focus.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            this.drawArea.GraphicsList.SelectAll();
            this.drawArea.Refresh();
            setproperty();
            this.drawArea.Focus();
        }


        /// <summary>
        /// Keeps only digits, '.' and Backspace in the spacing box.
        /// </summary>
        private void horspace_KeyPress(object sender, KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            if ((e.KeyChar != '.' && e.KeyChar != (char)Keys.Back && !char.IsDigit(e.KeyChar)))
                e.Handled = true;
        }

        /// <summary>
        /// The repeat controls are hidden only when both counts are exactly "1"; blank or other
        /// text shows them.
        /// </summary>
        private void txtrepeatx_TextChanged(object sender, EventArgs e)
        {
            string txtrepeatxstr = this.txtrepeatx.Text.Trim();
            string txtrepeatystr = this.txtrepeaty.Text.Trim();
            if (txtrepeatxstr == "1" && txtrepeatystr == "1")
            {
                displaysomething(false);
            }
            else
            {
                displaysomething(true);
            }
        }

        /// <summary>
        /// Works out the large-sheet size in millimetres from the inch fields. With 50 mm labels, 3
        /// across, 2 mm spacing and 5 mm side margins, the width is 5+3*(50+2)+5 = 166. Spacing is
        /// counted after the last label too.
        /// </summary>
        private void btnautocal_Click(object sender, EventArgs e)
        {
            double wid = Convert.ToDouble(this.tbwidth_inch.Text) * 25.4;
            double hei = Convert.ToDouble(this.tbheight_inch.Text) * 25.4;

            double top = Convert.ToDouble(this.tbtop_inch.Text) * 25.4;
            double left = Convert.ToDouble(this.tbleft_inch.Text) * 25.4;
            double right = Convert.ToDouble(this.tbright_inch.Text) * 25.4;
            double bottom = Convert.ToDouble(this.tbbottom_inch.Text) * 25.4;
            int repeatx = Convert.ToInt32(this.txtrepeatx.Text);
            int repeaty = Convert.ToInt32(this.txtrepeaty.Text);
            float horsp = (float)Convert.ToDouble(this.horspace.Text);
            float versp = (float)Convert.ToDouble(this.verspace.Text);

            double cx = left + repeatx * (wid + horsp) + right;
            double cy = top + repeaty * (hei + versp) + bottom;
            int cxx = Convert.ToInt32(cx);
            int cyy = Convert.ToInt32(cy);
            // Portrait writes width and height as computed; otherwise the two values are swapped.
            if (this.radioButton1.Checked)//纵向
            {
                this.txtbigwidth.Text = cxx.ToString();
                this.txtbigheight.Text = cyy.ToString();
            }
            else
            {
                this.txtbigwidth.Text = cyy.ToString();
                this.txtbigheight.Text = cxx.ToString();
            }
            // Then runs the button2 handler with null arguments.
            this.button2_Click(null, null);

        }
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled when `showsave` returns false.
            if (!showsave())
                e.Cancel = true;
        }

        private void toolcancel_Click(object sender, EventArgs e)
        {
            // Transfer the last undo item to the redo list
            RedoList.Push(UndoList.Pop());

            // Restore the last object undone
            RestoreTopUndoItem();

            // Now update the menus and the buttons' enabled states
            EnableUndo();
        }

        private void toollarge_Click(object sender, EventArgs e)
        {
            // Each zoom-in adds 0.2 to the scale, then resizes the drawing surface and redraws it
            // along with both rulers.
            Parameter.scale = Parameter.scale + 0.2f;
            this.setdrawwith();
            this.drawArea.Refresh();
            this.panel_hscale.Refresh();
            this.panel_vscale.Refresh();
            this.toolsmall.Enabled = true;
        }

        private void toolsmall_Click(object sender, EventArgs e)
        {

            // Zoom-out is refused once the scale is at or below 0.5, and that click disables the
            // button. Starting at 1.0, clicks give 0.8, 0.6 and 0.4, and the next click disables
            // the button.
            if (Parameter.scale <= 0.5)
            {
                this.toolsmall.Enabled = false;
                return;
            }
            Parameter.scale = Parameter.scale - 0.2f;
            this.setdrawwith();
            this.drawArea.Refresh();
            this.panel_hscale.Refresh();
            this.panel_vscale.Refresh();

        }
        private void toolreality_Click(object sender, EventArgs e)
        {
            // Returns to 100% zoom and redraws only if the scale was different.
            float t = Parameter.scale;
            Parameter.scale = 1.0f;
            if (t != 1.0f)
            {
                this.setdrawwith();
                this.drawArea.Refresh();
                this.panel_hscale.Refresh();
                this.panel_vscale.Refresh();
                this.toolsmall.Enabled = true;
            }
        }

        private void txttext_TextChanged(object sender, EventArgs e)
        {
            // `textchange` turns on after the first non-Enter key press, so setting the box's text
            // in code before any typing is not pushed into the objects. Redraw happens only when
            // `settextcontent` reports a change.
            if (this.textchange)
            {
                if (drawArea.GraphicsList.settextcontent(this.txttext.Text))
                {
                    this.drawArea.Refresh();
                    this.drawArea.SetDirtyNoSave();
                }

            }
        }

        private void txttext_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
            {
                this.textchange = true;
            }
        }

        private void toolprint_Click(object sender, EventArgs e)
        {
            // After printing, it moves on to the next data row. If `movenext` returns false, the
            // view is only redrawn.
            Parameter.printmode = Printmode.print;

            print(2);
            Parameter.printmode = Printmode.design;
            bool bmove = movenext();
            if (!bmove)
            {
                this.drawArea.Refresh();
            }
        }


        /// <summary>
        /// Binds the main form's data file. It labels the menu, records the file on the graphics
        /// list and fills the field list from the title row.
        /// </summary>
        private void initListField()
        {
            string filename = formmain.datafilename; ;
            // Names longer than 35 characters keep their first and last 10 characters around "
            // ...".
            if (filename.Length > 35)
            {
                filename = filename.Substring(0, 10) + " ..." + filename.Substring(filename.Length - 10);
            }
            if (filename == "")
                this.menudatafile.Text = "数据源：无";
            else
                this.menudatafile.Text = "数据源：" + filename;
            this.menuunbinddatafile.Enabled = true;

            datafileindex = formmain.datafileindex;
            datafilename = formmain.datafilename;
            this.datafileindex = formmain.datafileindex;
            this.drawArea.GraphicsList.Datafilename = datafilename;
            this.drawArea.GraphicsList.Datafileindex = datafileindex;
            this.drawArea.SetDirty();
            int titlerow = this.getTitleRow();
            if (titlerow >= 0)
            {
                // `firstrow` is set only when a data row exists below the title row.
                if (this.dataGridView1.RowCount > (titlerow + 1))
                {
                    firstrow = this.dataGridView1.Rows[titlerow + 1];
                }
            }
            int row = titlerow;
            if (row >= 0)//编辑模板
            {
                this.listfield.Items.Clear();
                DataGridViewRow rowOne = this.dataGridView1.Rows[row];
                int cou = dataGridView1.ColumnCount;

                for (int i = 0; i < cou; i++)
                {
                    // Columns with a null or empty header get no item, so list positions do not
                    // match columns. That is why `listfield_SelectedIndexChanged` reads the column
                    // from the item's letters.
                    if (rowOne.Cells[i].Value != null)
                    {
                        string text = rowOne.Cells[i].Value.ToString();
                        if (text != "")
                        {
                            string sh = "";
                            // Makes column letters: 0 to 25 give A to Z. Otherwise, for i = 26
                            // then tt = 27, giving col 1 and rr 1, so "AA". For i = 51 then rr is
                            // 0, so col drops to 1 and rr becomes 26, giving "AZ".
                            if (i < 26)
                            {
                                sh = Convert.ToString(Convert.ToChar(i + 65));
                            }
                            else
                            {
                                int tt = i + 1;
                                int col = tt / 26;
                                int rr = tt % 26;
                                if (rr == 0)
                                {
                                    col--;
                                    rr = 26;

                                }
                                sh = Convert.ToString(Convert.ToChar(col + 64)) + Convert.ToString(Convert.ToChar(rr + 64));
                            }

                            string st = sh + "--" + text;
                            this.listfield.Items.Add(st);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Despite the name, this lets the user pick a printer. The choice is kept in the template
        /// and the main form's printer box, and `Parameter.getPrintResolution` is called with the
        /// new name.
        /// </summary>
        private void menuresetdatafile_Click(object sender, EventArgs e)
        {
            PrintDialog dlgPrint = new PrintDialog();
            dlgPrint.PrinterSettings.PrinterName = this.defaultprinter;
            if (dlgPrint.ShowDialog() == DialogResult.OK)  //用户选择指定打印机
            {
                defaultprinter = dlgPrint.PrinterSettings.PrinterName;
                string printername = defaultprinter;
                // Names longer than 20 characters are cut to 20 and followed by " ..." in the
                // menu.
                if (printername.Length > 20)
                {
                    printername = printername.Substring(0, 20) + " ...";
                }
                this.menuselectprinter.Text = "打印机：" + printername;
                this.drawArea.GraphicsList.Printername = defaultprinter;
                if (formmain != null)
                {
                    this.formmain.printersList.Text = defaultprinter;
                }
                Parameter.getPrintResolution(defaultprinter);
            }

        }

        /// <summary>
        /// Sets the bold style through the graphics list, then redraws and marks the template as
        /// changed.
        /// </summary>
        private void btnBold_Click(object sender, EventArgs e)
        {
            drawArea.GraphicsList.setBoldStyle();
            this.drawArea.Refresh();
            this.drawArea.SetDirty();
        }
    }

}
