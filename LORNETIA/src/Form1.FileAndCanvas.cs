/*
 * Edits a label template on a canvas and prints it. `settext` copies one data-grid row into the
 * canvas objects' text and counters. `applyprintsetup` reads the page-setup text boxes into
 * `drawArea.GraphicsList`, sizes the canvas in pixels and lays out the rulers, field list and
 * scroll bars around it. `setdrawwith` resizes the canvas from values already stored in the list.
 * The toolbar handlers pick drawing tools or insert images and grids. `commandopen` loads an .fpa
 * template, checks its password, pushes its settings into the controls and then calls
 * `applyprintsetup`, which reads them back. `commandsave` writes the template and keeps a
 * recent-templates list in the exe config. `pd_PrintPage` draws one rotated page per call and
 * counts the remaining pages down through the `pages` and `curpage` fields.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Configuration;
using System.Data.OleDb;
using System.IO;
using System.Xml.Serialization;
using System.Drawing.Printing;
using System.Runtime.Serialization.Formatters.Binary;
using System.Net.Sockets;
using System.Printing;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Management;



namespace LORNETIA
{
    /// <summary>
    /// Summary description for Form1.
    /// </summary>
    public partial class Form1 : System.Windows.Forms.Form
    {

        #region "窗体事件"




        /// <summary>
        /// Fills each canvas object's Text from `row`. Text, QR, PDF417 and Code128 objects with a
        /// non-blank mixfield take the value from `MoneyConvert.getMixfieldValue` and skip the rest
        /// of the loop, including counter setup. Every other object is bound only when `row` is not
        /// null.
        /// </summary>
        private void settext(DataGridViewRow row)
        {
            for (int i = 0; i < this.drawArea.GraphicsList.Count; i++)
            {


                DrawObject go = drawArea.GraphicsList[i];
                // Only these four kinds carry a mixfield. GS1-128 objects are not in this list, so
                // they always go through the Field path below.
                if (go.类别 == "文本" || go.类别 == "二维码" || go.类别 == DrawingTools.Pdf417 || go.类别 == "条形码")
                {

                    string mixfiealds = "";
                    if (go.类别 == "文本")
                    {
                        mixfiealds = ((DrawText)go).mixfield;
                    }
                    else if (go.类别 == "二维码")
                    {
                        mixfiealds = ((Qrcode)go).mixfield;
                    }
                    else if (go.类别 == DrawingTools.Pdf417)
                    {
                        mixfiealds = ((Pdf417)go).mixfield;
                    }
                    else if (go.类别 == "条形码")
                    {
                        mixfiealds = ((Barcode128b)go).mixfield;
                    }
                    // A blank mixfield falls through to column binding. The `continue` means an
                    // object with a mixfield never reaches the counter block.
                    if (mixfiealds.Trim() != "")
                    {
                        string txt = MoneyConvert.getMixfieldValue(row, mixfiealds);
                        go.Text = txt;

                        continue;
                    }
                }
                if (row != null)
                {
                    // `Field` is a 1-based column number, and 0 means the object is not bound to a
                    // column.
                    if ((int)go.Field != 0)
                    {

                        // Converts to a zero-based cell index, so Field 3 reads `Cells[2]`.
                        int i0 = System.Convert.ToInt32(go.Field) - 1;

                        // With 5 cells, Field 5 gives i0 = 4, which is >= 4, so the text is
                        // blanked. A Field at or past the last cell clears the object instead of
                        // reading a cell.
                        if (i0 >= (row.Cells.Count - 1))
                        {
                            go.Text = "";
                            continue;
                        }
                        if (row.Cells[i0].Value != null)
                        {
                            // Detail objects keep their current text even when the cell has a
                            // value.
                            if (go.isdetail == false)
                            {
                                string value = row.Cells[i0].Value.ToString();
                                // `addField` is a comma list of extra columns. Each one is
                                // appended after `delimiter`. For example, with addField "B,C" the
                                // text becomes cell + delimiter + B value + delimiter + C value,
                                // and a null cell adds an empty string.
                                if (go.addField != "")
                                {
                                    string[] fields = go.addField.Split(',');
                                    foreach (string field in fields)
                                    {
                                        value += go.delimiter;
                                        value += System.Convert.ToString(row.Cells[CharFieldToIndex(field)].Value);
                                    }

                                }
                                go.Text = value;
                            }
                        }
                    }
                    else if (go.类别 == DrawingTools.Combine)
                    {
                        DrawCombine drawCombinespecial = (DrawCombine)go;
                        for (int j1 = 0; j1 < drawCombinespecial.drawTextList.Length; j1++)
                        {
                            DrawText drawTextspecial = (DrawText)drawCombinespecial.drawTextList[j1];
                            if ((int)drawTextspecial.Field != 0)
                            {

                                int i0 = System.Convert.ToInt32(drawTextspecial.Field) - 1;
                                if (row.Cells[i0].Value != null)
                                {
                                    string value = row.Cells[i0].Value.ToString();
                                    drawTextspecial.Text = value;

                                }
                            }
                        }
                    }
                    // Only text, Code128, GS1-128 and QR objects expose a counter. For other kinds
                    // `ct` stays null and nothing more happens.
                    Counter ct = null;
                    if (go.类别 == "文本")
                    {
                        ct = ((DrawText)go).计数器;
                    }
                    else if (go.类别 == "条形码")
                    {
                        ct = ((Barcode128b)go).计数器;
                    }
                    else if (go.类别 == "BarcodeGS1_128")
                    {
                        ct = ((BarcodeGS1_128)go).计数器;
                    }
                    else if (go.类别 == "二维码")
                    {
                        ct = ((Qrcode)go).计数器;
                    }
                    // When a counter is active, a start-value column takes precedence. The
                    // increment column is read only when no start column is named.
                    if (ct != null && ct.是否计数器)
                    {
                        if (ct.初始值字段 != null && ct.初始值字段 != "")
                        {
                            string field = ct.初始值字段;
                            // A cell that is not an integer is ignored, and the counter keeps its
                            // previous start value.
                            try
                            {
                                // `row.Cells[field]` looks the column up by name, and `formmain`
                                // must be set for any column value to be used.
                                if (this.formmain != null && row.Cells[field].Value != null)
                                {
                                    int val = System.Convert.ToInt32(row.Cells[field].Value.ToString());
                                    ct.初始值 = val;
                                }
                            }
                            catch
                            {

                            }
                        }
                        else if (ct.递增值字段 != null && ct.递增值字段 != "")
                        {
                            string field = ct.递增值字段;
                            // Here the name lookup sits outside the try, and only the integer
                            // conversion failure is swallowed.
                            if (this.formmain != null && row.Cells[field].Value != null)
                            {
                                string val = row.Cells[field].Value.ToString();
                                try
                                {
                                    int val0 = System.Convert.ToInt32(val);
                                    ct.递增值 = val0;
                                }
                                catch
                                {

                                }
                            }
                        }
                    }

                }
            }

        }

        /// <summary>
        /// Rebuilds the canvas size and the surrounding layout by re-reading the page-setup text
        /// boxes.
        /// </summary>
        private void ResizeDrawArea()
        {
            applyprintsetup();
            
        }

        /// <summary>
        /// Recomputes the canvas pixel size from the width, height, orientation and repeat counts
        /// already stored in GraphicsList, without touching the text boxes.
        /// </summary>
        private void setdrawwith()
        {
            double width = this.drawArea.GraphicsList.PWdith;
            double height = this.drawArea.GraphicsList.PHeight;
            int repeatx = this.drawArea.GraphicsList.Repeatx;
            int repeaty = this.drawArea.GraphicsList.Repeaty;
            if (this.drawArea.GraphicsList.Fangxiang == "横向")
            {
                // Landscape swaps width and height only for a single label. When labels repeat
                // across or down, the sheet keeps its stored proportions.
                if (repeatx <= 1 && repeaty <= 1)
                {
                    double tmp = width;
                    width = height; height = tmp;
                }
            }
            // For example, PWdith 4 and PHeight 2 in landscape with no repeat become 2 by 4. With
            // dpiX and dpiY of 96 and scale 1, that gives a 192 × 384 canvas.
            width = width * Parameter.dpiX;
            height = height * Parameter.dpiY;
            this.drawArea.Width = System.Convert.ToInt32(width * Parameter.scale);
            this.drawArea.Height = System.Convert.ToInt32(height * Parameter.scale);
             // The scroll ranges follow the new canvas size so the whole canvas can be scrolled
             // into view.
             hScrollBar1.Maximum = drawArea.Width;
            vScrollBar1.Maximum = drawArea.Height;
        }

        private void applyprintsetup()
        {
            System.Drawing.Rectangle r = this.ClientRectangle;
            double width = 0;
            double height = 0;
            width = System.Convert.ToDouble(tbwidth_inch.Text);
            height = System.Convert.ToDouble(tbheight_inch.Text);
            this.drawArea.GraphicsList.PWdith = width;
            this.drawArea.GraphicsList.PHeight = height;
            this.drawArea.GraphicsList.Topmargin = System.Convert.ToDouble(tbtop_inch.Text);
            this.drawArea.GraphicsList.Leftmargin = System.Convert.ToDouble(tbleft_inch.Text);
            this.drawArea.GraphicsList.Rightmargin = System.Convert.ToDouble(tbright_inch.Text);
            this.drawArea.GraphicsList.Bottommargin = System.Convert.ToDouble(tbbottom_inch.Text);

            //新增重复打印参数
            this.drawArea.GraphicsList.Horspace = System.Convert.ToDouble(horspace.Text);
            this.drawArea.GraphicsList.Verspace = System.Convert.ToDouble(verspace.Text);
            this.drawArea.GraphicsList.Bigwidth = System.Convert.ToDouble(txtbigwidth.Text);
            this.drawArea.GraphicsList.Bigheight = System.Convert.ToDouble(txtbigheight.Text);
            int repeatx = System.Convert.ToInt32(txtrepeatx.Text);
            int repeaty = System.Convert.ToInt32(txtrepeaty.Text);
            this.drawArea.GraphicsList.Repeatx = repeatx;
            this.drawArea.GraphicsList.Repeaty = repeaty;
            // Stores the current data source, sheet index and printer in the template, so saving
            // it records them along with the layout.
            this.drawArea.GraphicsList.Datafilename = datafilename;
            this.drawArea.GraphicsList.Datafileindex = datafileindex;
            this.drawArea.GraphicsList.Printername = this.defaultprinter;
            this.drawArea.GraphicsList.rotateangle = System.Convert.ToInt32(this.combxRotateangle.Text);
            // `radioButton2` selects landscape. `Fangxiang` stores "横向" for landscape and "纵向"
            // otherwise, and `commandopen` maps these values back to the radio buttons.
            if (radioButton2.Checked == true)
            {
                // This is the same single-label swap rule as in `setdrawwith`, so both methods
                // produce the same canvas size.
                if (repeatx <= 1 && repeaty <= 1)
                {
                    double tmp = width;
                    width = height; height = tmp;
                }
                this.drawArea.GraphicsList.Fangxiang = "横向";
            }
            else
            {
                this.drawArea.GraphicsList.Fangxiang = "纵向";
            }
            width = width * Parameter.dpiX;
            height = height * Parameter.dpiY;

            this.drawArea.Width = System.Convert.ToInt32(width * Parameter.scale);
            this.drawArea.Height = System.Convert.ToInt32(height * Parameter.scale);
            // Publishes the canvas pixel size in the shared Parameter values.
            Parameter.pagewidth = this.drawArea.Width;
            Parameter.pageheight = this.drawArea.Height;

            // Arranges the controls from left to right: panel2, the field list (`titlewidth`
            // wide), the vertical ruler (`scale` wide) and then panel3, which holds the canvas.
            // Here `scale` is this form's ruler thickness, not `Parameter.scale`.
            panel2.Height = r.Height;
            panel3.Left = panel2.Width + scale + titlewidth;
            this.panel3.Width = r.Width - panel2.Width - scale - titlewidth;
            panel3.Top = tabControl1.Top + tabControl1.Height + scale;
            // The panel height leaves room for the tab control, the horizontal ruler, the
            // horizontal scroll bar and a 20-pixel margin.
            panel3.Height = r.Height - tabControl1.Height - scale - hScrollBar1.Height - 20;
            hScrollBar1.Top = panel3.Top + panel3.Height;
            hScrollBar1.Left = panel3.Left;
            hScrollBar1.Width = this.panel3.Width - vScrollBar1.Width;
            vScrollBar1.Left = r.Width - vScrollBar1.Width;
            vScrollBar1.Height = panel3.Height;
            vScrollBar1.Top = this.panel3.Top;
            hScrollBar1.Maximum = drawArea.Width;
            vScrollBar1.Maximum = drawArea.Height;
            // The canvas is placed back at the top-left of panel3.
            drawArea.Left = 0;
            drawArea.Top = 0;

            // The horizontal ruler sits directly under the tab control, above panel3 and just as
            // wide.
            panel_hscale.Left = panel3.Left;
            panel_hscale.Top = tabControl1.Top + tabControl1.Height;
            panel_hscale.Height = scale;
            panel_hscale.Width = panel3.Width;
            pbhscale.Width = panel_hscale.Width;
            pbhscale.Height = panel_hscale.Height;

            // The vertical ruler sits immediately left of panel3, and its picture box fills it.
            panel_vscale.Top = this.panel3.Top;
            panel_vscale.Left = panel3.Left - scale;
            panel_vscale.Width = scale;
            panel_vscale.Height = r.Height - tabControl1.Height - hScrollBar1.Height - scale;
            pbvscale.Width = panel_vscale.Width;
            pbvscale.Height = panel_vscale.Height;

            lbl_unit.Left = panel_vscale.Left;
            lbl_unit.Top = panel_hscale.Top;


            // The field list fills the gap between panel2 and the vertical ruler.
            listfield.Width = titlewidth;
            listfield.Left = panel2.Width;
            listfield.Height = panel_vscale.Height - 20;
        }



        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // An empty model name makes `commandopen` show a file dialog.
            commandopen("");
            
        }

       
        private void Form1_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Makes the clicked toolbar button the only checked one and selects the matching drawing
        /// tool. Every tool except Pointer gets a cross cursor.
        /// </summary>
        private void toolStrip2_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {

            foreach (ToolStripButton tb in this.toolBar1.Items)
            {
                tb.Checked = false;
            }
            ((ToolStripButton)e.ClickedItem).Checked = true;
            string s = e.ClickedItem.Name;
            if (s != "Pointer")
            {
                this.drawArea.Cursor = Cursors.Cross;
            }
            if (s == "Pointer")
                this.drawArea.ActiveTool = DrawArea.DrawToolType.Pointer;
            else if (s == "Line")
                this.drawArea.ActiveTool = DrawArea.DrawToolType.Line;
            else if (s == "HLine")
                this.drawArea.ActiveTool = DrawArea.DrawToolType.HLine;
            else if (s == "VLine")
                this.drawArea.ActiveTool = DrawArea.DrawToolType.VLine;
            else if (s == "Rectangle")
                this.drawArea.ActiveTool = DrawArea.DrawToolType.Rectangle;
            else if (s == "Ellipse")
                this.drawArea.ActiveTool = DrawArea.DrawToolType.Ellipse;
            else if (s == "Seal")
                this.drawArea.ActiveTool = DrawArea.DrawToolType.Seal;
            else if (s == "Text")
                this.drawArea.ActiveTool = DrawArea.DrawToolType.Text;
            else if (s == "RoundRectangle")
                this.drawArea.ActiveTool = DrawArea.DrawToolType.RoundRectangle;

            else if (s == "Image")
            {
                // Image insertion is immediate, not a drag tool, so the active tool goes back to
                // Pointer.
                this.drawArea.ActiveTool = DrawArea.DrawToolType.Pointer;
                string fn = "";
                OpenFileDialog od = new OpenFileDialog();
                od.Filter = "图片文件(*.bmp; *.gif; *.jpg; *.png; *.jpeg)|*.bmp;*.gif;*.jpg;*.png;*.jpeg";
                if (od.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                fn = od.FileName;
                string p = "";
                // Splits the chosen path into a folder that keeps its trailing backslash and an
                // extension that keeps its dot. For example, "C:\img\a.png" gives p "C:\img\" and
                // ext ".png". A missing separator leaves that part empty.
                int pos = fn.LastIndexOf("\\");
                if (pos > 0)
                    p = fn.Substring(0, pos + 1);
                pos = fn.LastIndexOf(".");
                string ext = "";
                if (pos > 0)
                    ext = fn.Substring(pos);
                // The new image is placed at (1,1) with size 80×50. It becomes the only selected
                // object, the canvas is marked dirty and the property panel is refreshed.
                DrawImage di = new DrawImage(1, 1, 80, 50, fn, p, ext, false);
                this.drawArea.GraphicsList.UnselectAll();
                di.Selected = true;
                this.drawArea.GraphicsList.Add(di);
                this.drawArea.Refresh();
                this.drawArea.SetDirty();
                this.setproperty();
            }
            else if (s == "Grid")
            {
                this.drawArea.ActiveTool = DrawArea.DrawToolType.Pointer;
                FmInsertGrid fmInsertGrid = new FmInsertGrid();
                if (fmInsertGrid.ShowDialog() == DialogResult.OK)
                {
                    int cols = System.Convert.ToInt32(fmInsertGrid.numeric_col.Value);
                    int rows = System.Convert.ToInt32(fmInsertGrid.numeric_row.Value);
                    // Inserts a 150×150 grid with the row and column counts from the dialog, and
                    // selects it the same way as an image.
                    DrawGrid dg = new DrawGrid(1, 1, 150, 150, rows, cols);
                    this.drawArea.GraphicsList.UnselectAll();
                    dg.Selected = true;
                    this.drawArea.GraphicsList.Add(dg);
                    this.drawArea.Refresh();
                    this.drawArea.SetDirty();
                    this.setproperty();
                }
                fmInsertGrid.Close();
            }
            else if (s == "Combine")
            {
                // Combine is a drawing tool, so the object is created by the mouse on the canvas
                // rather than here.
                this.drawArea.ActiveTool = DrawArea.DrawToolType.Combine;
            }
        }

        private void saveToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            commandsave("save");
            
        }

        /// <summary>
        /// After any mouse release on the canvas, resets the tool buttons to Pointer on whichever
        /// toolbar is visible, checks both Pointer buttons and refreshes the property panel.
        /// </summary>
        private void drawArea_MouseUp(object sender, MouseEventArgs e)
        {
            if (toolBar1.Visible)
            {
                foreach (ToolStripButton tb in this.toolBar1.Items)
                {
                    tb.Checked = false;
                }
            }
            else
            {
                foreach (ToolStripButton tb in this.toolBar2.Items)
                {
                    tb.Checked = false;
                }
            }
            this.Pointer.Checked = true;
            this.Pointer1.Checked = true;
            this.setproperty();
            // A text object that was just created moves focus to the text box with its content
            // selected, so typing replaces it. Clearing `objIsNew` makes this happen only once per
            // object.
            if (this.drawArea.objIsNew && this.drawArea.currentObj != null && this.drawArea.currentObj.类别 == "文本")
            {
                this.txttext.Focus();
                this.txttext.SelectAll();
                this.drawArea.objIsNew = false;
            }
        }

        private void propertyGrid_SelectedGridItemChanged(object sender, System.Windows.Forms.SelectedGridItemChangedEventArgs e)
        {

        }

        private void propertyGrid_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
        {

            // Property-grid edits change objects directly, so the canvas is repainted and marked
            // unsaved.
            this.drawArea.Invalidate();
            this.drawArea.Dirty = true;
        }

        private void cutToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            commandcut();
        }

        public void commandcut()
        {

        }



        /// <summary>
        /// Lets through only digits, '.' and backspace (char 8). Setting `Handled` suppresses any
        /// other key.
        /// </summary>
        private void textBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {

            base.OnKeyPress(e);
            if (e.KeyChar != '.' && e.KeyChar != (char)8)
            {
                if (!Char.IsDigit(e.KeyChar))
                {
                    e.Handled = true;
                }
            }


        }

        private void button1_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Renders one printed page per call. The graphics unit is millimetres, and `sw` and `sh`
        /// are scaled by 0.254, which converts hundredths of an inch to millimetres.
        /// </summary>
        public void pd_PrintPage(object sender, PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            g.PageUnit = GraphicsUnit.Millimeter;
            // For quarter turns, this offset centres the rotated page. For example, with sw 400
            // and sh 600 it shifts by 25.4 mm in x and −25.4 mm in y before rotating about the
            // page centre.
            if (angle == 90 || angle == 270)
            {
                g.TranslateTransform((sh - sw) * 0.254F / 2.0F, (sw - sh) * 0.254F / 2.0F);
            }
            if (angle != 0)
            {
                System.Drawing.Drawing2D.Matrix mtx = g.Transform;
                mtx.RotateAt((float)angle, new PointF(sw * 0.254F / 2, sh * 0.254F / 2));
                g.Transform = mtx;
            }
            if (isRepeatPrint)
            {
                preview_repeat();
            }
            else
            {
                // Before drawing, every active counter on a text, Code128, GS1-128 or QR object
                // gets the current page index.
                ArrayList lst = this.drawArea.GraphicsList.List;
                for (int i = 0; i < lst.Count; i++)
                {
                    DrawObject go = (DrawObject)lst[i];
                    if (go.类别 == "文本")
                    {
                        DrawText dt = (DrawText)go;
                        if (dt.计数器.是否计数器)
                        {
                            dt.计数器.Curpage = curpage;
                        }
                    }
                    else if (go.类别 == "条形码")
                    {
                        Barcode128b bc = (Barcode128b)go;
                        if (bc.计数器.是否计数器)
                        {
                            bc.计数器.Curpage = curpage;
                        }
                    }
                    else if (go.类别 == "BarcodeGS1_128")
                    {
                        BarcodeGS1_128 bc = (BarcodeGS1_128)go;
                        if (bc.计数器.是否计数器)
                        {
                            bc.计数器.Curpage = curpage;
                        }
                    }
                    else if (go.类别 == "二维码")
                    {
                        Qrcode bc = (Qrcode)go;
                        if (bc.计数器.是否计数器)
                        {
                            bc.计数器.Curpage = curpage;
                        }
                    }
                }
            }
            if (this.drawArea.GraphicsList != null)
            {
                this.drawArea.GraphicsList.Draw(g);
            }
            // `pages` counts the pages still to print, and `HasMorePages` asks for another call
            // while any remain. For example, pages = 3 gives three calls, and the third ends the
            // job. `curpage` advances once per page.
            pages--;
            curpage++;
            if (pages > 0)
            {
                ev.HasMorePages = true;
            }
            else
            {
                ev.HasMorePages = false;
            }
        }

        private void tbwidth_inch_TextChanged(object sender, System.EventArgs e)
        {
            // The inch and centimetre boxes are kept in step in pairs. Each handler passes the
            // paired box of the other unit.
            inchChanged(sender, tbwidth_cm);
        }

        private void tbheight_inch_TextChanged(object sender, System.EventArgs e)
        {
            inchChanged(sender, tbheight_cm);
        }

        private void tbwidth_cm_TextChanged(object sender, System.EventArgs e)
        {
            cmChanged(sender, tbwidth_inch);
        }

        private void tbheight_cm_TextChanged(object sender, System.EventArgs e)
        {
            cmChanged(sender, tbheight_inch);
        }
        private void hScrollBar1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            // The canvas moves opposite to the scroll value inside panel3 to scroll it.
            drawArea.Left = -e.NewValue;
            drawArea.Refresh();
        }
        private void vScrollBar1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            drawArea.Top = -e.NewValue;
            // The vertical offset is kept in `prevscrollpos` and assigned to `Top` again after the
            // refresh.
            prevscrollpos = -e.NewValue;
            drawArea.Refresh();
            drawArea.Top = prevscrollpos;
        }

        private void button2_Click(object sender, EventArgs e)
        {

            // Applies page setup and marks the template changed. It saves only when the template
            // already has a file name, so no save dialog appears.
            applyprintsetup();
            this.drawArea.SetDirty();
            if (filename != null)
                commandsave("save");


        }

        /// <summary>
        /// Shows the password dialog with the expected password. The method returns true only when
        /// the dialog ends with OK.
        /// </summary>
        private bool checkPassword(string password)
        {
            FmInputPassword form = new FmInputPassword();
            form.password = password;
            if (form.ShowDialog() == DialogResult.OK)
            {
                return true;
            }
            return false;

        }

        /// <summary>
        /// Loads an .fpa template, either from `modelname` or, when that is empty, from a dialog
        /// opened in `defaultpath`. It returns false if unsaved changes block the open, the dialog
        /// is cancelled or the password fails.
        /// </summary>
        private bool commandopen(string modelname)
        {
            bool newdatafilehas = true; //判断新打开的文件数据源是否和原来的数据相同
            if (!showsave())
            {
                return false;
            }
            if (modelname == "")
            {
                OpenFileDialog od = new OpenFileDialog();
                od.Filter = "打印分割模板文件(*.fpa)|*.fpa";
                od.InitialDirectory = this.defaultpath;
                if (od.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                filename = od.FileName;
            }
            else
            {
                filename = modelname;
            }
            Serializer s = new Serializer();
            // The loaded list replaces the canvas contents before the password check. A failed
            // check closes the whole form.
            this.drawArea.GraphicsList = s.DeSerializeObject(this.filename);
            string password = this.drawArea.GraphicsList.password;
            if (password != "")
            {
                if (!checkPassword(password))
                {
                    this.Close();
                    return false;
                }

            }
            this.Text = filename;
            this.drawArea.Dirty = false;
            // The controls must be filled from the template before `applyprintsetup` runs, because
            // that method reads these text boxes, radio buttons and the angle box back into
            // GraphicsList.
            if (this.drawArea.GraphicsList.Fangxiang == "纵向")
                this.radioButton1.Checked = true;
            else
                this.radioButton2.Checked = true;


            this.tbwidth_inch.Text = this.drawArea.GraphicsList.PWdith.ToString();
            this.tbheight_inch.Text = this.drawArea.GraphicsList.PHeight.ToString();
            this.txtrepeatx.Text = this.drawArea.GraphicsList.Repeatx.ToString();
            this.txtrepeaty.Text = this.drawArea.GraphicsList.Repeaty.ToString();
            this.tbtop_inch.Text = this.drawArea.GraphicsList.Topmargin.ToString();
            this.tbleft_inch.Text = this.drawArea.GraphicsList.Leftmargin.ToString();
            this.tbright_inch.Text = this.drawArea.GraphicsList.Rightmargin.ToString();
            this.tbbottom_inch.Text = this.drawArea.GraphicsList.Bottommargin.ToString();
            horspace.Text = this.drawArea.GraphicsList.Horspace.ToString();
            verspace.Text = this.drawArea.GraphicsList.Verspace.ToString();
            txtbigwidth.Text = this.drawArea.GraphicsList.Bigwidth.ToString();
            txtbigheight.Text = this.drawArea.GraphicsList.Bigheight.ToString();
            //是不是新数据源
            if (datafilename == this.drawArea.GraphicsList.Datafilename)
            {
                newdatafilehas = false;
            }
            else
            {
                newdatafilehas = true;
                datafilename = this.drawArea.GraphicsList.Datafilename;
            }
            datafileindex = this.drawArea.GraphicsList.Datafileindex;
            this .combxRotateangle.Text =this.drawArea.GraphicsList.rotateangle.ToString();
            applyprintsetup();
            this.drawArea.Invalidate();
            // Called directly with null arguments to rerun the repeat-count handling for the
            // loaded values.
            this.txtrepeatx_TextChanged(null, null);
            //判断是否要导入数据源
            if (newdatafilehas && datafilename != "" && formmain != null && formmain.dataGridView1.Rows.Count < 2)
            {
                if (File.Exists(datafilename) && formmain.openexcelfile(datafilename, datafileindex))
                {
                    initListField();
                }
            }
            // Flagging the file as new makes its first save add it to the recent-templates list.
            // The undo history is cleared and restarted for the loaded template.
            this.isnewfile = true;
            this.backlist.Clear();
            this.toolcancel.Enabled = false;
            initStack();
            return true;
        }

        /// <summary>
        /// 保存文件
        /// </summary>
        /// <param name="savetype"></param>
        /// <returns></returns>
        private bool commandsave(string savetype)
        {

            // "saveas", or a template that was never saved, asks for a file name. Cancelling
            // returns false and leaves `filename` unchanged.
            if (savetype == "saveas" || filename == null)
            {
                SaveFileDialog sd = new SaveFileDialog();
                sd.Filter = "打印分割模板文件(*.fpa)|*.fpa"; //保存类型
                sd.InitialDirectory = this.defaultpath;
                if (sd.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                filename = sd.FileName;
            }
            this.drawArea.GraphicsList.Save(filename);
            this.Text = filename;
            this.drawArea.Dirty = false;
            this.saved = true;
            //新保存的文件，修改历史记录
            if (this.isnewfile == true)
            {
                isnewfile = false;
                // The recent-template paths are a comma-separated list in the exe's appSettings
                // under "Templates", newest first. `co.Save` writes them back to the config file.
                Configuration co = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                string historyfilelist = co.AppSettings.Settings["Templates"].Value;
                
                // The test is a substring check over the whole joined list.
                if (historyfilelist.Contains(filename)==false)//没有记录过
                {
                    // With 10 or more entries, the last one is dropped before the new path is
                    // added. For example, 10 entries are trimmed to 9, and prepending gives 10
                    // again.
                    if (historyfilelist.Split(new char[]{','}).Length>=10)//超过十个就把最后一个移除
                    {
                       int pos= historyfilelist.LastIndexOf(',');
                       historyfilelist=historyfilelist.Substring(0, pos);
                    }
                    
                    // An empty list becomes just the file name, with no trailing comma.
                    if (historyfilelist != "")
                    {
                        historyfilelist = filename + "," + historyfilelist;
                    }
                    else
                    {
                        historyfilelist = filename;
                    }
                    co.AppSettings.Settings["Templates"].Value = historyfilelist;
                    co.Save();
                }
            }
            return true;
        }

        private void saveasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            commandsave("saveas");
        }

        private void toolStrip1_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            // Dispatches on the clicked item's Name. Names not listed here do nothing, and copy
            // only marks the selection through `SetCopyed`.
            string s = e.ClickedItem.Name;
            if (s == "saveToolStripButton")
                this.commandsave("save");
            else if (s == "openToolStripButton")
                this.commandopen("");
            else if (s == "alignToolStripButton")
                this.commandalign();
            else if (s == "spaceVToolStripButton")
                this.commandspaceequallyv();
            else if (s == "spaceHoolStripButton")
                this.commandspaceequallyh();
            else if (s == "alignHorToolStripButton")
                this.commandalignhor();
            else if (s == "copyToolStripButton")
                this.drawArea.GraphicsList.SetCopyed();
            else if (s == "pasteToolStripButton")
                this.command_paste();
            else if (s == "newToolStripButton")
                this.commandnew();
            else if (s == "toolbackward")
                this.moveprior();
            else if (s == "toolforward")
                this.movenext();
            else if (s == "toolrefresh")
                this.refresh();

        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts a new template through `commandnew`.
            this.commandnew();
        }
        #endregion
    }
}
