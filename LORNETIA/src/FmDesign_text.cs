/*
 * A modal dialog that edits the properties of one text object on the drawing: its content, data
 * field, format, font, angle, line layout, alignment, counter and mixed-field template. Before the
 * form is shown, the caller assigns drawText, drawArea and form1. Load copies drawText's values
 * into the controls while byuser is false, and then sets byuser to true. From then on, each
 * handler writes one change back, either to drawText, through drawArea.GraphicsList, or through
 * form1. Each write ends with drawArea.Refresh and SetDirty. Prefix, suffix, delimiter and extra
 * fields are written only when their box loses focus, using the change flags.
 */
using static LORNETIA.DrawObject;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LORNETIA
{
    public class FmDesign_text : Form
    {
        public String Content;
        /// <summary>
        /// Set from drawText.Field in Load, where it picks the radio button and the list item.
        /// cboField_SelectedIndexChanged uses its own local of the same name.
        /// </summary>
        public Fields field ;
        public float angle ;
        /// <summary>
        /// Mirrors drawText.字体. Load and btn_font_Click both display it in textFont as "name;
        /// size", for example "宋体; 9".
        /// </summary>
        public Font font;
        public string descrip;
        public string fontname;
        public float fontsize;
        /// <summary>
        /// The object being edited. Load reads it without a null check, so it must be assigned
        /// before the form is first shown.
        /// </summary>
        public DrawText drawText;
        /// <summary>
        /// Receives Refresh and SetDirty after every write. Its GraphicsList applies the content,
        /// field and format changes.
        /// </summary>
        public DrawArea drawArea;
        /// <summary>
        /// Horizontal and vertical alignment changes are sent through this object, not written to
        /// drawText here.
        /// </summary>
        public Form1 form1;
        /// <summary>
        /// Public and false until Load finishes. Changes made from code before then, including the
        /// DataSource binding in initControl, are ignored by the handlers that check it.
        /// </summary>
        public bool byuser ;
        /// <summary>
        /// The four flags are set by TextChanged and read on Leave. Load resets them after it fills
        /// the boxes.
        /// </summary>
        private bool addfieldchange;
        private bool delimiterchange;
        private bool prefixchange;
        private bool suffixchange;

        /// <summary>
        /// Dispose releases this only when it is not null. InitializeComponent does not assign it.
        /// </summary>
        private IContainer components;
        private Label label1;
        private TextBox textContent;
        private Button btn_font;
        private TextBox textFont;
        private Label label2;
        private Label label3;
        private Button btnOK;
        private Label label4;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private ComboBox cbxAngle;
        private CheckBox chbAutoNextLine;
        private Label label6;
        private ComboBox cboformat;
        private Label label5;
        private TextBox txtLineHight;
        private Label label7;
        private Label label8;
        private ComboBox cbxAlign;
        private Label label9;
        private TextBox txtcharPitch;
        private Label label10;
        private ComboBox cboField;
        private Label label11;
        private CheckBox chbVertical;
        private Label label12;
        private TextBox txtFormatString;
        private Label label13;
        private NumericUpDown nudDecimal;
        private Label label14;
        private Button btnsetformatstring;
        private ComboBox cbxVerticalAlign;
        private Label label15;
        private Label label16;
        private TextBox txtAddfield;
        private Label label17;
        private Label label18;
        private TextBox txtDelimiter;
        private Label label19;
        private Label label20;
        private Label label21;
        private TextBox txtprefix;
        private TextBox txtsuffix;
        private CheckBox chbiscounter;
        private Label label22;
        private GroupBox groupBox2;
        private TextBox txtmixfield;
        private Label label23;
        private Label label24;
        private Button button1;
        private Label label25;
        public ComboBox cbomixfield;
        private Label label26;
        private Label label27;

        /// <summary>
        /// 无 is needed in both enums before initControl runs, because Load selects it by name.
        /// </summary>
        public FmDesign_text()
        {
            
            
            fontname = "宋体";
            fontsize = 9;
            InitializeComponent();
            // cboformat and cboField are set to OwnerDrawFixed in InitializeComponent, so their
            // items are painted only by this handler. The handler is attached after
            // InitializeComponent because the controls are created there.
            this.cboformat.DrawItem += new DrawItemEventHandler(comboBox1_DrawItem);
            this.cboField.DrawItem += new DrawItemEventHandler(comboBox1_DrawItem);
         
            this.initControl();
        }

        private void Design_text_Shown(object sender, EventArgs e)
        {
        }
        #region private methods
        /// <summary>
        /// Every setting is already applied as it is edited, so OK only closes the dialog.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
          
            
            this.Close();
        }
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
           
        }
        #endregion
        public void initControl()
        {
            // Binding the enum names puts them in declaration order. byuser is still false here,
            // so any SelectedIndexChanged that the binding raises does nothing.
            cboField.DataSource = Enum.GetNames(typeof(Fields));
            cboformat.DataSource = Enum.GetNames(typeof(Format));

        }
        private void Design_text_Load(object sender, EventArgs e)
        {
            // Handlers that check byuser ignore the control changes this method makes; byuser
            // turns true only after every control is filled, so opening the dialog writes nothing
            // back to the drawing.
            byuser = false;
            this.textContent.Text = drawText.Text;
            this.field = drawText.Field;
            if (this.field!=Fields.无)
            {
                // FindString matches by prefix and returns the first item that starts with the
                // name. The order of the enum names decides the match when one name begins with
                // another.
                cboField.SelectedIndex = cboField.FindString(field.ToString());
                radioButton1.Checked = false;
                radioButton2.Checked = true;
                cboField.Enabled = true;
            }
            else
            {
                
                radioButton1.Checked = true;
                radioButton2.Checked = false;
                // If FindString finds no match it returns -1, and that index leaves the box with
                // no selection.
                cboField.SelectedIndex = cboField.FindString(Fields.无.ToString());
                cboField.Enabled = false;
            }
            
            Format intformat = drawText.格式;
            if (intformat!= Format.无)
            {
                cboformat.SelectedIndex = cboformat.FindString(intformat.ToString());
            }
            else
            {
                cboformat.SelectedIndex = cboformat.FindString(Format.无.ToString());
            }
            double drawangle = drawText.旋转角度;
            // cbxAngle is a DropDownList, so this text selects an item only if it matches one. An
            // angle of 90 shows "90", but 45 leaves no selection.
            cbxAngle.Text = drawangle.ToString();

            
            this.font = drawText.字体;
            this.textFont.Text = this.font.Name + "; " + this.font.Size.ToString();
            txtAddfield.Text = drawText.addField;
            txtDelimiter.Text = drawText.delimiter;
            txtprefix.Text = drawText.prefix;
            txtsuffix.Text = drawText.suffix;
            txtmixfield.Text = drawText.mixfield;
            if (drawText.多行文本 == true)
            {
                chbAutoNextLine.Checked = true;
            }
            else
            {
                chbAutoNextLine.Checked = false;
            }
            // Shown as the stored integer. txtLineHight_TextChanged ignores this fill because
            // byuser is false.
            txtLineHight.Text = drawText.行高.ToString();

            // An alignment matching none of the three branches leaves the combo box with no
            // selection.
            if (drawText.文字对齐 == Alignment.左对齐)
            {
                cbxAlign.Text = "左对齐";
            }
            else if (drawText.文字对齐 == Alignment.居中)
            {
                cbxAlign.Text = "居中";
            }
            else if (drawText.文字对齐 == Alignment.右对齐)
            {
                cbxAlign.Text = "右对齐";
            }


            if (drawText.垂直对齐 == VerticalAlignment.顶端对齐)
            {
                this.cbxVerticalAlign.Text = "顶端对齐";
            }
            else if (drawText.垂直对齐 == VerticalAlignment.垂直居中)
            {
                this.cbxVerticalAlign.Text = "垂直居中";
            }
            else if (drawText.垂直对齐 == VerticalAlignment.底端对齐)
            {
                this.cbxVerticalAlign.Text = "底端对齐";
            }


            float charpitch = drawText.字符间距;
            txtcharPitch.Text = charpitch.ToString();

            if (drawText.竖排文字 == true)
            {
                chbVertical.Checked = true;
            }
            else
            {
                chbVertical.Checked = false;
            }

            this.txtFormatString.Text = drawText.格式字符串;
            // Load reads 是否计数器 on the counter, while chbiscounter_Click writes iscounter.
            this.chbiscounter.Checked = drawText.计数器.是否计数器;
            // The four change flags are cleared last, because filling the text boxes above raised
            // their TextChanged events and set every flag.
            byuser = true;
            addfieldchange = false;
            delimiterchange = false;
            prefixchange = false;
            suffixchange = false;
        }

        //*************************
        private void comboBox1_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Shared by cboformat and cboField through sender.
            ComboBox comboBox = sender as ComboBox;

            int ItemHeight = comboBox.ItemHeight;
            e.DrawBackground(); //画背景 如焦点框等
            // Index is -1 when the box has no selected item to paint. The background is still
            // drawn, so the empty area is cleared.
            if (e.Index < 0) { return; }
            // The item text is drawn in black with the combo box's own font, filling the item's
            // bounds.
            e.Graphics.DrawString(comboBox.Items[e.Index].ToString(),
                                  comboBox.Font,
                                  Brushes.Black,
                                  new RectangleF(e.Bounds.X,
                                                 e.Bounds.Y,
                                                 e.Bounds.Width, e.Bounds.Height));
             
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// The font is applied to the drawing immediately and does not wait for OK.
        /// </summary>
        private void btn_font_Click(object sender, System.EventArgs e)
        {
            FontDialog fontdialog = new FontDialog();
            fontdialog.Font = drawText.字体;
            // Cancelling the font dialog changes neither drawText nor the display.
            if (fontdialog.ShowDialog() == DialogResult.OK)
            {
                this.font = fontdialog.Font;
                this.textFont.Text = this.font.Name + "; " + this.font.Size.ToString();
                // Assigned straight to drawText, not through GraphicsList as the content is.
                drawText.字体 = this.font;
                this.drawArea.Refresh();
                drawArea.SetDirty();
            }
        }

        private void closewindow_CheckedChanged(object sender, System.EventArgs e)
        {
           
        }

        /// <summary>
        /// Lets through only digits, '.' and backspace (char 8). Pasted text skips this filter, so
        /// the TextChanged handlers still parse their input.
        /// </summary>
        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Raises the form's own KeyPress event with the text box's arguments, before the
            // filter below runs.
            base.OnKeyPress(e);
            // 只允许输入数字和小数点
            if ((e.KeyChar != '.') && (e.KeyChar != 8))
            {
                if (!char.IsDigit(e.KeyChar))
                {
                    // Setting Handled drops the character. A '-' is rejected this way, so a
                    // negative value cannot be typed, although "1..2" can.
                    e.Handled = true;
                }
                else { return; }
            }
            else
            {
                return;
               
            }
        }

        private void textContent_TextChanged(object sender, EventArgs e)
        {
            if (!byuser) { return; }
            // The new text goes to drawArea.GraphicsList, not straight to drawText.Text.
            this.drawArea.GraphicsList.settextcontent(this.textContent.Text);
            this.drawArea.Refresh();
            drawArea.SetDirty();
        }

        /// <summary>
        /// Selects index 0, which the code treats as Fields.无. This is set before the field is
        /// cleared. byuser is true here, so the selection change also reaches settextField.
        /// </summary>
        private void radioButton1_Click(object sender, EventArgs e)
        {
            cboField.SelectedIndex = 0;
            drawText.Field = Fields.无;
            cboField.Enabled = false;
        }

        private void radioButton2_Click(object sender, EventArgs e)
        {
            // Only enables the list. The field stays 无 until an item is chosen, which then goes
            // through cboField_SelectedIndexChanged.
            cboField.Enabled = true;
        }

        private void cboField_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!byuser) { return; }
            // The field list is filled from the Fields enum names, so the selected text always
            // parses back to the enum.
            Fields field = (Fields)Enum.Parse(typeof(Fields), cboField.SelectedItem.ToString());
            drawArea.GraphicsList.settextField(field);
            drawArea.Refresh();
            drawArea.SetDirty();
        }

        private void cboformat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!byuser) { return; }
            // Same pattern as the field list: the Format names come from initControl, so
            // Enum.Parse gets back the enum value.
            Format format = (Format)Enum.Parse(typeof(Format), cboformat.SelectedItem.ToString());
            drawArea.GraphicsList.settextformat(format);
            drawArea.Refresh();
            drawArea.SetDirty();
        }

        /// <summary>
        /// Alignment goes through form1 with codes 1 to 3 in list order: left, centre, right. Any
        /// other text sends nothing.
        /// </summary>
        private void cbxAlign_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!byuser) { return; }
           
            string sel = cbxAlign.Text;
            if (sel=="左对齐")
            {               
                form1.commandtextalign(1);
                return;
            }
            if (sel == "居中")
            {
                form1.commandtextalign(2);
                return;
            }
            if (sel == "右对齐")
            {
                form1.commandtextalign(3);
            
                return;
            }

        }

        private void cbxAngle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!byuser) { return; }
            // cbxAngle is a drop-down list of 0, 90, 180 and 270, so its text always converts.
            drawText.旋转角度 = Convert.ToDouble(cbxAngle.Text);
            this.drawArea.Refresh();
            drawArea.SetDirty();

        }

        /// <summary>
        /// Runs on Click, not CheckedChanged, so changing Checked from code in Load does not write
        /// back.
        /// </summary>
        private void chbAutoNextLine_Click(object sender, EventArgs e)
        {
            // Click runs after the check box has already toggled, so Checked here holds the new
            // state.
            if (chbAutoNextLine.Checked == true)
            {
                drawText.多行文本 = true;
            }
            else
            {
                drawText.多行文本 = false;
            }
           this.drawArea.Refresh();
            drawArea.SetDirty();
        }

        private void txtLineHight_TextChanged(object sender, EventArgs e)
        {
            if (!byuser) { return; }
            string value = this.txtLineHight.Text;
            // An empty box means 0. The hint label says a line height of 0 makes it calculated
            // automatically.
            if (value=="")
            {
                // Example: clearing the box stores 0, and typing "12" stores 12.
                value = "0";
            }
            int lineheight;
            // Text that does not parse, such as "1.5" or "1..", leaves the stored value as it was.
            // Line height is an int, so a decimal point the key filter allows is rejected here.
            if (!int.TryParse(value, out lineheight)) { return; }
            drawText.行高 = lineheight;
            this.drawArea.Refresh();
            drawArea.SetDirty();
        }

        private void txtcharPitch_TextChanged(object sender, EventArgs e)
        {
            if (!byuser) { return; }
            string value = this.txtcharPitch.Text;
            if (value == "")
            {
                // Example: "" stores 0f and "2.5" stores 2.5f. Text that does not parse returns
                // with the old value kept.
                value = "0";
            }
            double charpitch;
            // Character spacing parses as double and is stored as float, so unlike line height it
            // accepts "1.5".
            if (!double.TryParse(value, out charpitch)) { return; }
            drawText.字符间距 = (float)charpitch;
            this.drawArea.Refresh();
            drawArea.SetDirty();
        }

        /// <summary>
        /// Runs on CheckedChanged with no byuser check, so setting Checked in Load also writes 竖排文字
        /// and redraws once.
        /// </summary>
        private void chbVertical_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chbVertical.Checked == true)
            { 
                drawText.竖排文字 = true;
            }
            else
            {
                drawText.竖排文字 = false;
            }
            this.drawArea.Refresh();
            drawArea.SetDirty();
        }

        private void txtFormatString_TextChanged(object sender, EventArgs e)
        {
            if (!byuser) { return; }
            string value = this.txtFormatString.Text;            
            // Stored as typed, including an empty string. No check is made that it is a valid
            // number format.
            drawText.格式字符串 =value;
            this.drawArea.Refresh();
            drawArea.SetDirty();
        }

        /// <summary>
        /// Builds a number format string from the decimal count. For example 0 gives "0" and 3
        /// gives ".000". nudDecimal stays within 0 to 10, so the negative case never occurs.
        /// </summary>
        private void btnsetformatstring_Click(object sender, EventArgs e)
        {
            int sd = Convert.ToInt32(nudDecimal.Value);
            string formatstring = "";
            // Adds one "0" per decimal place. For example, sd = 2 gives "00" here, which becomes
            // ".00" below.
            for (int i = 0;i<sd;i++)
            {
                formatstring = formatstring + "0";
            }
            if (sd == 0)
            {
                formatstring = "0";
            }
            else if (sd>0)
            {
                formatstring = "." + formatstring;
            }
            // Setting the text raises txtFormatString_TextChanged, which stores the string on
            // drawText and redraws.
            this.txtFormatString.Text = formatstring;

        }

        private void chbAutoNextLine_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void label5_Click(object sender, EventArgs e)
        {

        }

        private void label7_Click(object sender, EventArgs e)
        {

        }

        private void cbxVerticalAlign_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!byuser) { return; }
            // Unlike horizontal alignment, the enum value itself is passed to form1, not a numeric
            // code.
            string sel = cbxVerticalAlign.Text;
            if (sel == "顶端对齐")
            {
                form1.commandtextVerticalAlign(VerticalAlignment.顶端对齐);
                return;
            }
            if (sel == "垂直居中")
            {
                form1.commandtextVerticalAlign(VerticalAlignment.垂直居中);
                return;
            }
            if (sel == "底端对齐")
            {
                form1.commandtextVerticalAlign(VerticalAlignment.底端对齐);

                return;
            }

        }

        private void txtAddfield_TextChanged(object sender, EventArgs e)
        {
            // Filling this box in Load also sets the flag, and Load then clears it. Only the
            // user's later edits leave it set for the Leave handler.
            addfieldchange = true;
            
        }

        private void txtDelimiter_TextChanged(object sender, EventArgs e)
        {
            delimiterchange = true;
        }

        private void txtprefix_TextChanged(object sender, EventArgs e)
        {
            prefixchange = true;
        }

        private void txtsuffix_TextChanged(object sender, EventArgs e)
        {
            suffixchange = true;
        }


        /// <summary>
        /// Prefix, suffix, field list and delimiter are written only on Leave, and only when the
        /// text changed since the last write. Each keystroke just sets a flag, so the drawing
        /// refreshes once per edit.
        /// </summary>
        private void txtAddfield_Leave(object sender, EventArgs e)
        {
            if (addfieldchange==true)
            {
                // The flag is cleared before the write, so leaving the box again with no new
                // typing does not write or refresh a second time.
                addfieldchange = false;
                drawText.包含字段 = txtAddfield.Text;
                drawArea.Refresh();
                drawArea.SetDirty();
            }
        }

        private void txtDelimiter_Leave(object sender, EventArgs e)
        {
            if (delimiterchange == true)
            {
                delimiterchange = false;
                // Load fills this box from drawText.delimiter, while this write goes to 字段分隔符.
                drawText.字段分隔符 = txtDelimiter.Text;
                drawArea.Refresh();
                drawArea.SetDirty();
            }
        }

        private void txtprefix_Leave(object sender, EventArgs e)
        {
            if (prefixchange == true)
            {
                prefixchange = false;
                // Load fills this box from drawText.prefix, while this write goes to 前缀.
                drawText.前缀 = txtprefix.Text;
                drawArea.Refresh();
                drawArea.SetDirty();
            }
        }

        private void txtsuffix_Leave(object sender, EventArgs e)
        {
            if (suffixchange == true)
            {
                suffixchange = false;
                // Load fills this box from drawText.suffix, while this write goes to 后缀.
                drawText.后缀 = txtsuffix.Text;
                drawArea.Refresh();
                drawArea.SetDirty();
            }
        }

        /// <summary>
        /// Checking the box turns the counter on and opens the counter setup on drawText's counter,
        /// with the current text as its start value. Unchecking only turns the counter off.
        /// </summary>
        private void chbiscounter_Click(object sender, EventArgs e)
        {
            
            if (chbiscounter.Checked == true)
            {
                this.drawText.计数器.iscounter = true;
                // ShowDialog blocks here until the counter setup closes. The refresh below then
                // runs with whatever the setup left on the counter.
                FmCounterSetup cs = new FmCounterSetup();
                cs.counter = this.drawText.计数器;
                // The setup starts from the text object's current content. For example, content
                // "0001" is placed in its value box.
                cs.txtvalue.Text = drawText.Text;
                cs.ShowDialog();
                cs.Close();
               
            }
            else
            {
                this.drawText.计数器.iscounter = false;
            }
            this.drawArea.Refresh();
            drawArea.SetDirty();
        }

        /// <summary>
        /// Appends the chosen item as "[字段:name]", where name is the item text before its first
        /// space or dash. For an item "A--product code" this adds "[字段:A]".
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (this.cbomixfield.SelectedItem == null) { return; }
            string temp = (string)this.cbomixfield.SelectedItem.ToString();
            if (temp!="")
            {

                string txx = (string)temp;
                int ixx = txx.IndexOfAny(new char[] { ' ', '-' });
                string txxx = "";
                // If the first space or dash is at index 0, or there is none, txxx stays empty and
                // "[字段:]" is appended.
                if (ixx > 0)
                {
                    txxx = txx.Substring(0, ixx);
                    string  ssss = txx.Substring(ixx + 1);

                }
                string tempfield = "";

                    // Example: for the item "B-amount", ixx is 1 and txxx is "B", so "[字段:B]" is
                    // added.
                    tempfield = tempfield+ "[字段:" +txxx+ "]";

                    // Changing the text raises txtmixfield_TextChanged, which stores the trimmed
                    // template on drawText.mixfield and marks the drawing dirty.
                    txtmixfield.Text = this.txtmixfield.Text + tempfield;                
                // Moves to the next item so fields can be added in list order by repeated clicks.
                // The last item stays selected.
                if (cbomixfield.SelectedIndex < cbomixfield.Items.Count - 1)
                {
                    // Setting SelectedIndex one past the current item moves the selection to the
                    // next field.
                    this.cbomixfield.SelectedIndex = cbomixfield.SelectedIndex + 1;
                }
            }
        }


        /// <summary>
        /// The trimmed text is stored on every change, including while Load fills it; a change
        /// by the user marks the template changed.
        /// </summary>
        private void txtmixfield_TextChanged(object sender, EventArgs e)
        {
            drawText.mixfield = this.txtmixfield.Text.Trim();
            if (byuser) { drawArea.SetDirty(); }
        }

        protected override void Dispose(bool disposing)
        {
            // The base class disposes the child controls. This only releases the component
            // container when one exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires their events. The content, format string,
        /// line height and character spacing boxes write on TextChanged. The prefix, suffix,
        /// delimiter and extra-field boxes only flag on TextChanged and write on Leave. The two
        /// check boxes that write on Click do not fire during Load, but chbVertical writes on
        /// CheckedChanged. nudDecimal is limited to 0 through 10 and starts at 4. The Load event
        /// wired here runs Design_text_Load when the form is first shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.textContent = new TextBox();
            this.btn_font = new Button();
            this.textFont = new TextBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.btnOK = new Button();
            this.label4 = new Label();
            this.radioButton1 = new RadioButton();
            this.radioButton2 = new RadioButton();
            this.cbxAngle = new ComboBox();
            this.chbAutoNextLine = new CheckBox();
            this.label6 = new Label();
            this.cboformat = new ComboBox();
            this.label5 = new Label();
            this.txtLineHight = new TextBox();
            this.label7 = new Label();
            this.label8 = new Label();
            this.cbxAlign = new ComboBox();
            this.label9 = new Label();
            this.txtcharPitch = new TextBox();
            this.label10 = new Label();
            this.cboField = new ComboBox();
            this.label11 = new Label();
            this.chbVertical = new CheckBox();
            this.label12 = new Label();
            this.txtFormatString = new TextBox();
            this.label13 = new Label();
            this.nudDecimal = new NumericUpDown();
            this.label14 = new Label();
            this.btnsetformatstring = new Button();
            this.cbxVerticalAlign = new ComboBox();
            this.label15 = new Label();
            this.label16 = new Label();
            this.txtAddfield = new TextBox();
            this.label17 = new Label();
            this.label18 = new Label();
            this.txtDelimiter = new TextBox();
            this.label19 = new Label();
            this.label20 = new Label();
            this.label21 = new Label();
            this.txtprefix = new TextBox();
            this.txtsuffix = new TextBox();
            this.chbiscounter = new CheckBox();
            this.label22 = new Label();
            this.groupBox2 = new GroupBox();
            this.txtmixfield = new TextBox();
            this.label23 = new Label();
            this.label24 = new Label();
            this.button1 = new Button();
            this.label25 = new Label();
            this.cbomixfield = new ComboBox();
            this.label26 = new Label();
            this.label27 = new Label();
            ((ISupportInitialize)(this.nudDecimal)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(193, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(67, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "文本内容：";
            // 
            // textContent
            // 
            this.textContent.Location = new Point(265, 7);
            this.textContent.Margin = new Padding(3, 2, 3, 2);
            this.textContent.Multiline = true;
            this.textContent.Name = "textContent";
            this.textContent.Size = new Size(576, 111);
            this.textContent.TabIndex = 1;
            this.textContent.TextChanged += new EventHandler(this.textContent_TextChanged);
            // 
            // btn_font
            // 
            this.btn_font.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btn_font.Location = new Point(72, 272);
            this.btn_font.Margin = new Padding(3, 2, 3, 2);
            this.btn_font.Name = "btn_font";
            this.btn_font.Size = new Size(191, 35);
            this.btn_font.TabIndex = 2;
            this.btn_font.Text = "设置字体";
            this.btn_font.UseVisualStyleBackColor = true;
            this.btn_font.Click += new EventHandler(this.btn_font_Click);
            // 
            // textFont
            // 
            this.textFont.Location = new Point(272, 277);
            this.textFont.Margin = new Padding(3, 2, 3, 2);
            this.textFont.Name = "textFont";
            this.textFont.ReadOnly = true;
            this.textFont.Size = new Size(248, 25);
            this.textFont.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(203, 139);
            this.label2.Name = "label2";
            this.label2.Size = new Size(97, 15);
            this.label2.TabIndex = 4;
            this.label2.Text = "选择数据字段：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = SystemColors.Highlight;
            this.label3.Location = new Point(392, 140);
            this.label3.Name = "label3";
            this.label3.Size = new Size(262, 15);
            this.label3.TabIndex = 6;
            this.label3.Text = "打印时用所选字段的内容替换文本";
            // 
            // btnOK
            // 
            this.btnOK.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnOK.Location = new Point(918, 4);
            this.btnOK.Margin = new Padding(3, 2, 3, 2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(135, 49);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new Point(523, 282);
            this.label4.Name = "label4";
            this.label4.Size = new Size(71, 15);
            this.label4.TabIndex = 10;
            this.label4.Text = "旋转角度：";
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new Point(75, 13);
            this.radioButton1.Margin = new Padding(4);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(88, 19);
            this.radioButton1.TabIndex = 15;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "固定文本";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.Click += new EventHandler(this.radioButton1_Click);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new Point(82, 137);
            this.radioButton2.Margin = new Padding(4);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(88, 19);
            this.radioButton2.TabIndex = 16;
            this.radioButton2.Text = "数据字段";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.Click += new EventHandler(this.radioButton2_Click);
            // 
            // cbxAngle
            // 
            this.cbxAngle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxAngle.FormattingEnabled = true;
            this.cbxAngle.Items.AddRange(new object[] {
            "0",
            "90",
            "180",
            "270"});
            this.cbxAngle.Location = new Point(605, 278);
            this.cbxAngle.Margin = new Padding(4);
            this.cbxAngle.Name = "cbxAngle";
            this.cbxAngle.Size = new Size(96, 23);
            this.cbxAngle.TabIndex = 17;
            this.cbxAngle.SelectedIndexChanged += new EventHandler(this.cbxAngle_SelectedIndexChanged);
            // 
            // chbAutoNextLine
            // 
            this.chbAutoNextLine.AutoSize = true;
            this.chbAutoNextLine.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.chbAutoNextLine.Location = new Point(97, 333);
            this.chbAutoNextLine.Margin = new Padding(4);
            this.chbAutoNextLine.Name = "chbAutoNextLine";
            this.chbAutoNextLine.Size = new Size(93, 19);
            this.chbAutoNextLine.TabIndex = 18;
            this.chbAutoNextLine.Text = "多行文本";
            this.chbAutoNextLine.UseVisualStyleBackColor = true;
            this.chbAutoNextLine.CheckedChanged += new EventHandler(this.chbAutoNextLine_CheckedChanged);
            this.chbAutoNextLine.Click += new EventHandler(this.chbAutoNextLine_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new Point(711, 284);
            this.label6.Margin = new Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new Size(39, 15);
            this.label6.TabIndex = 33;
            this.label6.Text = "格式";
            // 
            // cboformat
            // 
            this.cboformat.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboformat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboformat.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.cboformat.FormattingEnabled = true;
            this.cboformat.ItemHeight = 18;
            this.cboformat.Location = new Point(758, 278);
            this.cboformat.Margin = new Padding(4);
            this.cboformat.Name = "cboformat";
            this.cboformat.Size = new Size(202, 24);
            this.cboformat.TabIndex = 34;
            this.cboformat.SelectedIndexChanged += new EventHandler(this.cboformat_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(213, 333);
            this.label5.Margin = new Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(52, 15);
            this.label5.TabIndex = 35;
            this.label5.Text = "行高：";
            this.label5.Click += new EventHandler(this.label5_Click);
            // 
            // txtLineHight
            // 
            this.txtLineHight.Location = new Point(279, 327);
            this.txtLineHight.Margin = new Padding(4);
            this.txtLineHight.Name = "txtLineHight";
            this.txtLineHight.Size = new Size(163, 25);
            this.txtLineHight.TabIndex = 36;
            this.txtLineHight.TextChanged += new EventHandler(this.txtLineHight_TextChanged);
            this.txtLineHight.KeyPress += new KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(448, 333);
            this.label7.Margin = new Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new Size(23, 15);
            this.label7.TabIndex = 37;
            this.label7.Text = "mm";
            this.label7.Click += new EventHandler(this.label7_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label8.Location = new Point(77, 419);
            this.label8.Margin = new Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new Size(71, 15);
            this.label8.TabIndex = 38;
            this.label8.Text = "水平对齐：";
            // 
            // cbxAlign
            // 
            this.cbxAlign.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxAlign.FormattingEnabled = true;
            this.cbxAlign.Items.AddRange(new object[] {
            "左对齐",
            "居中",
            "右对齐"});
            this.cbxAlign.Location = new Point(155, 414);
            this.cbxAlign.Margin = new Padding(4);
            this.cbxAlign.Name = "cbxAlign";
            this.cbxAlign.Size = new Size(157, 23);
            this.cbxAlign.TabIndex = 39;
            this.cbxAlign.SelectedIndexChanged += new EventHandler(this.cbxAlign_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label9.Location = new Point(77, 462);
            this.label9.Margin = new Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new Size(71, 15);
            this.label9.TabIndex = 40;
            this.label9.Text = "字符间距：";
            // 
            // txtcharPitch
            // 
            this.txtcharPitch.Location = new Point(155, 458);
            this.txtcharPitch.Margin = new Padding(4);
            this.txtcharPitch.Name = "txtcharPitch";
            this.txtcharPitch.Size = new Size(157, 25);
            this.txtcharPitch.TabIndex = 41;
            this.txtcharPitch.TextChanged += new EventHandler(this.txtcharPitch_TextChanged);
            this.txtcharPitch.KeyPress += new KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(317, 462);
            this.label10.Margin = new Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new Size(23, 15);
            this.label10.TabIndex = 42;
            this.label10.Text = "mm";
            // 
            // cboField
            // 
            this.cboField.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboField.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboField.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.cboField.FormattingEnabled = true;
            this.cboField.ItemHeight = 18;
            this.cboField.Location = new Point(308, 134);
            this.cboField.Margin = new Padding(4);
            this.cboField.Name = "cboField";
            this.cboField.Size = new Size(72, 24);
            this.cboField.TabIndex = 43;
            this.cboField.SelectedIndexChanged += new EventHandler(this.cboField_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = SystemColors.Highlight;
            this.label11.Location = new Point(499, 333);
            this.label11.Name = "label11";
            this.label11.Size = new Size(309, 15);
            this.label11.TabIndex = 44;
            this.label11.Text = "多行文本时按行高换行，行高为0时自动计算";
            // 
            // chbVertical
            // 
            this.chbVertical.AutoSize = true;
            this.chbVertical.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.chbVertical.Location = new Point(80, 501);
            this.chbVertical.Margin = new Padding(4);
            this.chbVertical.Name = "chbVertical";
            this.chbVertical.Size = new Size(93, 19);
            this.chbVertical.TabIndex = 45;
            this.chbVertical.Text = "竖排文字";
            this.chbVertical.UseVisualStyleBackColor = true;
            this.chbVertical.CheckedChanged += new EventHandler(this.chbVertical_CheckedChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label12.Location = new Point(75, 374);
            this.label12.Margin = new Padding(4, 0, 4, 0);
            this.label12.Name = "label12";
            this.label12.Size = new Size(169, 15);
            this.label12.TabIndex = 46;
            this.label12.Text = "数字格式字符串：";
            // 
            // txtFormatString
            // 
            this.txtFormatString.Location = new Point(259, 368);
            this.txtFormatString.Margin = new Padding(4);
            this.txtFormatString.Name = "txtFormatString";
            this.txtFormatString.Size = new Size(157, 25);
            this.txtFormatString.TabIndex = 47;
            this.txtFormatString.TextChanged += new EventHandler(this.txtFormatString_TextChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = SystemColors.Highlight;
            this.label13.Location = new Point(655, 374);
            this.label13.Name = "label13";
            this.label13.Size = new Size(223, 15);
            this.label13.TabIndex = 48;
            this.label13.Text = "按小数位数生成格式字符串";
            // 
            // nudDecimal
            // 
            this.nudDecimal.Location = new Point(503, 369);
            this.nudDecimal.Margin = new Padding(4);
            this.nudDecimal.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudDecimal.Name = "nudDecimal";
            this.nudDecimal.Size = new Size(63, 25);
            this.nudDecimal.TabIndex = 49;
            this.nudDecimal.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label14.Location = new Point(423, 374);
            this.label14.Margin = new Padding(4, 0, 4, 0);
            this.label14.Name = "label14";
            this.label14.Size = new Size(71, 15);
            this.label14.TabIndex = 50;
            this.label14.Text = "小数位数：";
            // 
            // btnsetformatstring
            // 
            this.btnsetformatstring.Location = new Point(571, 368);
            this.btnsetformatstring.Margin = new Padding(4);
            this.btnsetformatstring.Name = "btnsetformatstring";
            this.btnsetformatstring.Size = new Size(75, 29);
            this.btnsetformatstring.TabIndex = 51;
            this.btnsetformatstring.Text = "设置";
            this.btnsetformatstring.UseVisualStyleBackColor = true;
            this.btnsetformatstring.Click += new EventHandler(this.btnsetformatstring_Click);
            // 
            // cbxVerticalAlign
            // 
            this.cbxVerticalAlign.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxVerticalAlign.FormattingEnabled = true;
            this.cbxVerticalAlign.Items.AddRange(new object[] {
            "顶端对齐",
            "垂直居中",
            "底端对齐"});
            this.cbxVerticalAlign.Location = new Point(469, 414);
            this.cbxVerticalAlign.Margin = new Padding(4);
            this.cbxVerticalAlign.Name = "cbxVerticalAlign";
            this.cbxVerticalAlign.Size = new Size(157, 23);
            this.cbxVerticalAlign.TabIndex = 53;
            this.cbxVerticalAlign.SelectedIndexChanged += new EventHandler(this.cbxVerticalAlign_SelectedIndexChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label15.Location = new Point(392, 419);
            this.label15.Margin = new Padding(4, 0, 4, 0);
            this.label15.Name = "label15";
            this.label15.Size = new Size(71, 15);
            this.label15.TabIndex = 52;
            this.label15.Text = "垂直对齐：";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label16.Location = new Point(131, 173);
            this.label16.Name = "label16";
            this.label16.Size = new Size(67, 15);
            this.label16.TabIndex = 54;
            this.label16.Text = "包含字段：";
            // 
            // txtAddfield
            // 
            this.txtAddfield.Location = new Point(206, 169);
            this.txtAddfield.Margin = new Padding(4);
            this.txtAddfield.Name = "txtAddfield";
            this.txtAddfield.Size = new Size(175, 25);
            this.txtAddfield.TabIndex = 55;
            this.txtAddfield.TextChanged += new EventHandler(this.txtAddfield_TextChanged);
            this.txtAddfield.Leave += new EventHandler(this.txtAddfield_Leave);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = SystemColors.Highlight;
            this.label17.Location = new Point(391, 174);
            this.label17.Name = "label17";
            this.label17.Size = new Size(446, 15);
            this.label17.TabIndex = 56;
            this.label17.Text = "可填写多个字段，与所选字段一起打印";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label18.Location = new Point(115, 203);
            this.label18.Name = "label18";
            this.label18.Size = new Size(82, 15);
            this.label18.TabIndex = 57;
            this.label18.Text = "字段分隔符：";
            // 
            // txtDelimiter
            // 
            this.txtDelimiter.Location = new Point(206, 199);
            this.txtDelimiter.Margin = new Padding(4);
            this.txtDelimiter.Name = "txtDelimiter";
            this.txtDelimiter.Size = new Size(175, 25);
            this.txtDelimiter.TabIndex = 58;
            this.txtDelimiter.TextChanged += new EventHandler(this.txtDelimiter_TextChanged);
            this.txtDelimiter.Leave += new EventHandler(this.txtDelimiter_Leave);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = SystemColors.Highlight;
            this.label19.Location = new Point(392, 204);
            this.label19.Name = "label19";
            this.label19.Size = new Size(382, 15);
            this.label19.TabIndex = 59;
            this.label19.Text = "多个字段之间用分隔符连接";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label20.Location = new Point(152, 234);
            this.label20.Name = "label20";
            this.label20.Size = new Size(39, 15);
            this.label20.TabIndex = 60;
            this.label20.Text = "前缀";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label21.Location = new Point(396, 235);
            this.label21.Name = "label21";
            this.label21.Size = new Size(39, 15);
            this.label21.TabIndex = 61;
            this.label21.Text = "后缀";
            // 
            // txtprefix
            // 
            this.txtprefix.Location = new Point(205, 231);
            this.txtprefix.Margin = new Padding(4);
            this.txtprefix.Name = "txtprefix";
            this.txtprefix.Size = new Size(175, 25);
            this.txtprefix.TabIndex = 63;
            this.txtprefix.TextChanged += new EventHandler(this.txtprefix_TextChanged);
            this.txtprefix.Leave += new EventHandler(this.txtprefix_Leave);
            // 
            // txtsuffix
            // 
            this.txtsuffix.Location = new Point(454, 231);
            this.txtsuffix.Margin = new Padding(4);
            this.txtsuffix.Name = "txtsuffix";
            this.txtsuffix.Size = new Size(175, 25);
            this.txtsuffix.TabIndex = 64;
            this.txtsuffix.TextChanged += new EventHandler(this.txtsuffix_TextChanged);
            this.txtsuffix.Leave += new EventHandler(this.txtsuffix_Leave);
            // 
            // chbiscounter
            // 
            this.chbiscounter.AutoSize = true;
            this.chbiscounter.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.chbiscounter.Location = new Point(79, 535);
            this.chbiscounter.Margin = new Padding(4);
            this.chbiscounter.Name = "chbiscounter";
            this.chbiscounter.Size = new Size(109, 19);
            this.chbiscounter.TabIndex = 65;
            this.chbiscounter.Text = "作为计数器";
            this.chbiscounter.UseVisualStyleBackColor = true;
            this.chbiscounter.Click += new EventHandler(this.chbiscounter_Click);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.ForeColor = SystemColors.Highlight;
            this.label22.Location = new Point(71, 567);
            this.label22.Name = "label22";
            this.label22.Size = new Size(667, 15);
            this.label22.TabIndex = 66;
            this.label22.Text = "作为计数器时，每打印一张数值按设置自动递增";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtmixfield);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.label24);
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.label25);
            this.groupBox2.Controls.Add(this.cbomixfield);
            this.groupBox2.Controls.Add(this.label26);
            this.groupBox2.Controls.Add(this.label27);
            this.groupBox2.Location = new Point(30, 587);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(930, 150);
            this.groupBox2.TabIndex = 81;
            this.groupBox2.TabStop = false;
            // 
            // txtmixfield
            // 
            this.txtmixfield.Location = new Point(7, 69);
            this.txtmixfield.Margin = new Padding(4);
            this.txtmixfield.Name = "txtmixfield";
            this.txtmixfield.Size = new Size(909, 25);
            this.txtmixfield.TabIndex = 78;
            this.txtmixfield.TextChanged += new EventHandler(this.txtmixfield_TextChanged);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label23.ForeColor = SystemColors.Highlight;
            this.label23.Location = new Point(469, 46);
            this.label23.Name = "label23";
            this.label23.Size = new Size(0, 15);
            this.label23.TabIndex = 76;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label24.ForeColor = SystemColors.Highlight;
            this.label24.Location = new Point(139, 19);
            this.label24.Name = "label24";
            this.label24.Size = new Size(442, 15);
            this.label24.TabIndex = 77;
            this.label24.Text = "将多个字段与文字组合成一段内容打印";
            // 
            // button1
            // 
            this.button1.ImageAlign = ContentAlignment.MiddleLeft;
            this.button1.Location = new Point(430, 100);
            this.button1.Margin = new Padding(3, 2, 3, 2);
            this.button1.Name = "button1";
            this.button1.Size = new Size(241, 37);
            this.button1.TabIndex = 75;
            this.button1.Text = "添加字段";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label25.ForeColor = SystemColors.Highlight;
            this.label25.Location = new Point(18, 46);
            this.label25.Name = "label25";
            this.label25.Size = new Size(840, 15);
            this.label25.TabIndex = 71;
            this.label25.Text = "字段以 [字段:名称] 的形式插入，其余文字原样打印";
            // 
            // cbomixfield
            // 
            this.cbomixfield.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbomixfield.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.cbomixfield.FormattingEnabled = true;
            this.cbomixfield.ItemHeight = 17;
            this.cbomixfield.Location = new Point(90, 102);
            this.cbomixfield.Margin = new Padding(4);
            this.cbomixfield.Name = "cbomixfield";
            this.cbomixfield.Size = new Size(275, 25);
            this.cbomixfield.TabIndex = 73;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label26.Location = new Point(14, 19);
            this.label26.Name = "label26";
            this.label26.Size = new Size(119, 15);
            this.label26.TabIndex = 70;
            this.label26.Text = "组合字段内容：";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label27.Location = new Point(19, 107);
            this.label27.Name = "label27";
            this.label27.Size = new Size(67, 15);
            this.label27.TabIndex = 74;
            this.label27.Text = "选择字段：";
            // 
            // FmDesign_text
            // 
            this.AutoScaleDimensions = new SizeF(120F, 120F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new Size(1173, 819);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.chbiscounter);
            this.Controls.Add(this.txtsuffix);
            this.Controls.Add(this.txtprefix);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.txtDelimiter);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.txtAddfield);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.cbxVerticalAlign);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.btnsetformatstring);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.nudDecimal);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.txtFormatString);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.chbVertical);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.cboField);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtcharPitch);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.cbxAlign);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtLineHight);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cboformat);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.chbAutoNextLine);
            this.Controls.Add(this.cbxAngle);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textFont);
            this.Controls.Add(this.btn_font);
            this.Controls.Add(this.textContent);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Location = new Point(200, 100);
            this.Margin = new Padding(3, 2, 3, 2);
            this.MinimizeBox = false;
            this.Name = "FmDesign_text";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "文本属性";
            this.Load += new EventHandler(this.Design_text_Load);
            ((ISupportInitialize)(this.nudDecimal)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
