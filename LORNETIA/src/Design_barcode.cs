/*
 * Edits one Barcode128b in place. Load copies each of its properties into a control while byuser
 * is off. After that, each control writes its value straight back to the barcode and calls
 * changed, which repaints drawArea and marks it dirty. Combo boxes, check boxes, the content box
 * and the mixed-field box commit on every change. The included-field, delimiter, prefix and suffix
 * boxes only raise a flag while typing and commit when focus leaves. The caller must set barcode
 * and drawArea before the form loads, because Load and changed use them directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static LORNETIA.DrawObject;

namespace LORNETIA
{
    /// <summary>
    /// Property dialog of one Code128 barcode, a sibling of FmDesign_text: every change is applied
    /// to the drawing at once and marks the template changed; OK only closes.
    /// </summary>
    public class Design_barcode : Form
    {
        /// <summary>
        /// The object being edited, written to directly, so closing the form never undoes a change.
        /// </summary>
        public Barcode128b barcode;
        public DrawArea drawArea;
        public Form1 form1;
        /// <summary>
        /// Stays false by default and during Load, so change events raised while the controls are
        /// being filled return without writing to barcode.
        /// </summary>
        public bool byuser;
        /// <summary>
        /// Each of these four flags is set by its box's TextChanged and cleared by its Leave
        /// handler, so leaving an unedited box commits nothing.
        /// </summary>
        private bool addfieldchange;
        private bool delimiterchange;
        private bool prefixchange;
        private bool suffixchange;

        private Label label1;
        private TextBox textContent;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private ComboBox cboField;
        private Label label2;
        private TextBox txtAddfield;
        private Label label3;
        private TextBox txtDelimiter;
        private Label label4;
        private TextBox txtprefix;
        private Label label5;
        private TextBox txtsuffix;
        private Label label6;
        private ComboBox cbxAngle;
        private CheckBox chbprint;
        private Button btn_font;
        private TextBox textFont;
        private CheckBox chbiscounter;
        private GroupBox groupBox2;
        private Label label26;
        private TextBox txtmixfield;
        private Label label27;
        public ComboBox cbomixfield;
        private Button button1;
        private Button btnOK;

        public Design_barcode()
        {
            InitializeComponent();
            // Binding the names raises SelectedIndexChanged while byuser is still false, so the
            // handler returns before barcode is used.
            cboField.DataSource = Enum.GetNames(typeof(Fields));
        }

        private void Design_barcode_Load(object sender, EventArgs e)
        {
            byuser = false;
            textContent.Text = barcode.条码;
            bool hasfield = barcode.栏号 != Fields.无;
            radioButton1.Checked = !hasfield;
            radioButton2.Checked = hasfield;
            // FindStringExact gives -1 when no item matches, which leaves nothing selected.
            cboField.SelectedIndex = cboField.FindStringExact(barcode.栏号.ToString());
            cboField.Enabled = hasfield;
            txtAddfield.Text = barcode.包含字段;
            txtDelimiter.Text = barcode.字段分隔符;
            txtprefix.Text = barcode.前缀;
            txtsuffix.Text = barcode.后缀;
            cbxAngle.Text = barcode.旋转角度.ToString();
            chbprint.Checked = barcode.打印字符;
            // Shown as name, a semicolon and the size, for example "Arial; 9".
            textFont.Text = barcode.字体.Name + "; " + barcode.字体.Size.ToString();
            chbiscounter.Checked = barcode.计数器.是否计数器;
            txtmixfield.Text = barcode.mixfield;
            byuser = true;
            // The flags are cleared only here because filling the four boxes above raised their
            // unguarded TextChanged handlers and set them.
            addfieldchange = false;
            delimiterchange = false;
            prefixchange = false;
            suffixchange = false;
        }

        private void changed()
        {
            drawArea.Refresh();
            drawArea.SetDirty();
        }

        private void textContent_TextChanged(object sender, EventArgs e)
        {
            if (!byuser) { return; }
            barcode.条码 = textContent.Text;
            changed();
        }

        private void radioButton1_Click(object sender, EventArgs e)
        {
            // With byuser on, this raises cboField_SelectedIndexChanged, which stores the first
            // Fields name in 栏号 and reloads the content box.
            cboField.SelectedIndex = 0;
            cboField.Enabled = false;
        }

        private void radioButton2_Click(object sender, EventArgs e)
        {
            cboField.Enabled = true;
        }

        private void cboField_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!byuser || cboField.SelectedItem == null) { return; }
            barcode.栏号 = (Fields)Enum.Parse(typeof(Fields), cboField.SelectedItem.ToString());
            // This shows 条码 as it reads after the field change. Setting the text raises
            // textContent_TextChanged, which writes the same text back and repaints once more.
            textContent.Text = barcode.条码;
            changed();
        }

        private void txtAddfield_TextChanged(object sender, EventArgs e) { addfieldchange = true; }
        private void txtDelimiter_TextChanged(object sender, EventArgs e) { delimiterchange = true; }
        private void txtprefix_TextChanged(object sender, EventArgs e) { prefixchange = true; }
        private void txtsuffix_TextChanged(object sender, EventArgs e) { suffixchange = true; }

        private void txtAddfield_Leave(object sender, EventArgs e)
        {
            if (!addfieldchange) { return; }
            addfieldchange = false;
            barcode.包含字段 = txtAddfield.Text;
            changed();
        }

        private void txtDelimiter_Leave(object sender, EventArgs e)
        {
            if (!delimiterchange) { return; }
            delimiterchange = false;
            barcode.字段分隔符 = txtDelimiter.Text;
            changed();
        }

        private void txtprefix_Leave(object sender, EventArgs e)
        {
            if (!prefixchange) { return; }
            prefixchange = false;
            barcode.前缀 = txtprefix.Text;
            changed();
        }

        private void txtsuffix_Leave(object sender, EventArgs e)
        {
            if (!suffixchange) { return; }
            suffixchange = false;
            barcode.后缀 = txtsuffix.Text;
            changed();
        }

        private void cbxAngle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!byuser) { return; }
            barcode.旋转角度 = Convert.ToDouble(cbxAngle.Text);
            changed();
        }

        /// <summary>
        /// Click comes only from the user, after Checked has toggled, so Load's assignment of
        /// Checked never reaches here and no byuser check is needed.
        /// </summary>
        private void chbprint_Click(object sender, EventArgs e)
        {
            barcode.打印字符 = chbprint.Checked;
            changed();
        }

        private void btn_font_Click(object sender, EventArgs e)
        {
            FontDialog fontdialog = new FontDialog();
            fontdialog.Font = barcode.字体;
            if (fontdialog.ShowDialog() == DialogResult.OK)
            {
                barcode.字体 = fontdialog.Font;
                textFont.Text = fontdialog.Font.Name + "; " + fontdialog.Font.Size.ToString();
                changed();
            }
        }

        private void chbiscounter_Click(object sender, EventArgs e)
        {
            // Unchecking only stores the flag and repaints. Checking also opens FmCounterSetup
            // modally on the same counter object, seeded with the barcode's current text.
            barcode.计数器.iscounter = chbiscounter.Checked;
            if (chbiscounter.Checked)
            {
                FmCounterSetup cs = new FmCounterSetup();
                cs.counter = barcode.计数器;
                cs.txtvalue.Text = barcode.Text;
                cs.ShowDialog();
                cs.Close();
            }
            changed();
        }

        /// <summary>
        /// Appends "[字段:X]", X being the column letters that begin the chosen field item.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (cbomixfield.SelectedItem == null) { return; }
            string temp = cbomixfield.SelectedItem.ToString();
            int n = 0;
            // Counts the leading A–Z letters. For an item such as "AB 名称", n is 2 and "[字段:AB]" is
            // appended; an item that does not start with A–Z appends nothing.
            while (n < temp.Length && temp[n] >= 'A' && temp[n] <= 'Z') { n++; }
            if (n == 0) { return; }
            txtmixfield.Text = txtmixfield.Text + "[字段:" + temp.Substring(0, n) + "]";
            // Steps to the next item so repeated clicks add consecutive fields; on the last item
            // the selection stays put.
            if (cbomixfield.SelectedIndex < cbomixfield.Items.Count - 1)
            {
                cbomixfield.SelectedIndex = cbomixfield.SelectedIndex + 1;
            }
        }

        private void txtmixfield_TextChanged(object sender, EventArgs e)
        {
            if (!byuser) { return; }
            // The text is trimmed, and appends made by button1_Click also reach barcode through
            // this handler.
            barcode.mixfield = txtmixfield.Text.Trim();
            changed();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Nothing is saved here, since every edit has already been applied.
            this.Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.textContent = new TextBox();
            this.radioButton1 = new RadioButton();
            this.radioButton2 = new RadioButton();
            this.cboField = new ComboBox();
            this.label2 = new Label();
            this.txtAddfield = new TextBox();
            this.label3 = new Label();
            this.txtDelimiter = new TextBox();
            this.label4 = new Label();
            this.txtprefix = new TextBox();
            this.label5 = new Label();
            this.txtsuffix = new TextBox();
            this.label6 = new Label();
            this.cbxAngle = new ComboBox();
            this.chbprint = new CheckBox();
            this.btn_font = new Button();
            this.textFont = new TextBox();
            this.chbiscounter = new CheckBox();
            this.groupBox2 = new GroupBox();
            this.label26 = new Label();
            this.txtmixfield = new TextBox();
            this.label27 = new Label();
            this.cbomixfield = new ComboBox();
            this.button1 = new Button();
            this.btnOK = new Button();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 18);
            this.label1.Text = "条码：";
            this.textContent.Location = new Point(130, 15);
            this.textContent.Size = new Size(380, 23);
            this.textContent.TextChanged += new EventHandler(this.textContent_TextChanged);
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new Point(20, 52);
            this.radioButton1.Text = "固定文本";
            this.radioButton1.Click += new EventHandler(this.radioButton1_Click);
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new Point(130, 52);
            this.radioButton2.Text = "数据字段";
            this.radioButton2.Click += new EventHandler(this.radioButton2_Click);
            this.cboField.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboField.Location = new Point(250, 50);
            this.cboField.Size = new Size(100, 23);
            this.cboField.SelectedIndexChanged += new EventHandler(this.cboField_SelectedIndexChanged);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(20, 88);
            this.label2.Text = "包含字段：";
            this.txtAddfield.Location = new Point(130, 85);
            this.txtAddfield.Size = new Size(120, 23);
            this.txtAddfield.TextChanged += new EventHandler(this.txtAddfield_TextChanged);
            this.txtAddfield.Leave += new EventHandler(this.txtAddfield_Leave);
            this.label3.AutoSize = true;
            this.label3.Location = new Point(270, 88);
            this.label3.Text = "字段分隔符：";
            this.txtDelimiter.Location = new Point(390, 85);
            this.txtDelimiter.Size = new Size(120, 23);
            this.txtDelimiter.TextChanged += new EventHandler(this.txtDelimiter_TextChanged);
            this.txtDelimiter.Leave += new EventHandler(this.txtDelimiter_Leave);
            this.label4.AutoSize = true;
            this.label4.Location = new Point(20, 122);
            this.label4.Text = "前缀";
            this.txtprefix.Location = new Point(130, 119);
            this.txtprefix.Size = new Size(120, 23);
            this.txtprefix.TextChanged += new EventHandler(this.txtprefix_TextChanged);
            this.txtprefix.Leave += new EventHandler(this.txtprefix_Leave);
            this.label5.AutoSize = true;
            this.label5.Location = new Point(270, 122);
            this.label5.Text = "后缀";
            this.txtsuffix.Location = new Point(390, 119);
            this.txtsuffix.Size = new Size(120, 23);
            this.txtsuffix.TextChanged += new EventHandler(this.txtsuffix_TextChanged);
            this.txtsuffix.Leave += new EventHandler(this.txtsuffix_Leave);
            this.label6.AutoSize = true;
            this.label6.Location = new Point(20, 156);
            this.label6.Text = "旋转角度：";
            this.cbxAngle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxAngle.Items.AddRange(new object[] { "0", "90", "180", "270" });
            this.cbxAngle.Location = new Point(130, 153);
            this.cbxAngle.Size = new Size(120, 23);
            this.cbxAngle.SelectedIndexChanged += new EventHandler(this.cbxAngle_SelectedIndexChanged);
            this.chbprint.AutoSize = true;
            this.chbprint.Location = new Point(270, 155);
            this.chbprint.Text = "打印字符";
            this.chbprint.Click += new EventHandler(this.chbprint_Click);
            this.btn_font.Location = new Point(20, 188);
            this.btn_font.Size = new Size(100, 27);
            this.btn_font.Text = "设置字体";
            this.btn_font.Click += new EventHandler(this.btn_font_Click);
            this.textFont.Location = new Point(130, 190);
            this.textFont.ReadOnly = true;
            this.textFont.Size = new Size(220, 23);
            this.chbiscounter.AutoSize = true;
            this.chbiscounter.Location = new Point(20, 226);
            this.chbiscounter.Text = "作为计数器";
            this.chbiscounter.Click += new EventHandler(this.chbiscounter_Click);
            this.groupBox2.Controls.Add(this.label26);
            this.groupBox2.Controls.Add(this.txtmixfield);
            this.groupBox2.Controls.Add(this.label27);
            this.groupBox2.Controls.Add(this.cbomixfield);
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Location = new Point(12, 258);
            this.groupBox2.Size = new Size(510, 120);
            this.label26.AutoSize = true;
            this.label26.Location = new Point(10, 22);
            this.label26.Text = "组合字段内容：";
            this.txtmixfield.Location = new Point(118, 19);
            this.txtmixfield.Size = new Size(380, 23);
            this.txtmixfield.TextChanged += new EventHandler(this.txtmixfield_TextChanged);
            this.label27.AutoSize = true;
            this.label27.Location = new Point(10, 62);
            this.label27.Text = "选择字段：";
            this.cbomixfield.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbomixfield.Location = new Point(118, 59);
            this.cbomixfield.Name = "cbomixfield";
            this.cbomixfield.Size = new Size(230, 23);
            this.button1.Location = new Point(360, 57);
            this.button1.Size = new Size(100, 27);
            this.button1.Text = "添加字段";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.btnOK.Location = new Point(420, 390);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.ClientSize = new Size(536, 428);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textContent);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.cboField);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtAddfield);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtDelimiter);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtprefix);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtsuffix);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cbxAngle);
            this.Controls.Add(this.chbprint);
            this.Controls.Add(this.btn_font);
            this.Controls.Add(this.textFont);
            this.Controls.Add(this.chbiscounter);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "Design_barcode";
            this.Text = "条形码";
            this.Load += new EventHandler(this.Design_barcode_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
