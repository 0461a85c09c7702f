/*
 * A Windows Forms dialog that edits a caller-supplied Counter in place and shows a preview of its
 * output across several pages. On Load, the counter's settings are copied into the text boxes and
 * the field combo, and then preview runs. Leaving any numeric box or the prefix box runs preview
 * again, which writes every box back into counter and rebuilds the preview by stepping counter
 * through pages 1 to N. After loading, a combo selection writes straight into counter. The onload
 * flag keeps the combo handler from acting while Load sets the selection.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;


namespace LORNETIA
{
    public class FmCounterSetup : Form
    {
        /// <summary>
        /// Must be assigned before the form is shown, because Load reads it without a null check.
        /// </summary>
        public Counter counter = null;
        /// <summary>
        /// True only while FmCounterSetup_Load runs.
        /// </summary>
        bool onload;

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private TextBox txtinitialvalue;
        private Label label2;
        private ComboBox cboField;
        private Label label3;
        private Label label4;
        private TextBox txtformatlen;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private TextBox txteverypage;
        private Label label9;
        private Label label10;
        private TextBox txtincrement;
        private Label label11;
        private Label label12;
        private TextBox txtprefix;
        private Label label13;
        private Label label14;
        private TextBox txtpreview;
        private Label label15;
        private Label label16;
        private Button btnConfirm;
        /// <summary>
        /// Disabled, and it has no handlers here. preview places its text in front of each page's
        /// value.
        /// </summary>
        public TextBox txtvalue;
        /// <summary>
        /// The number of pages preview walks through. It starts at "1".
        /// </summary>
        private TextBox txtpage;

        public FmCounterSetup()
        {
            InitializeComponent();
            // The combo is OwnerDrawFixed, so without this handler its items would be drawn blank.
            this.cboField.DrawItem += new DrawItemEventHandler(comboBox1_DrawItem);
            // This runs after InitializeComponent because cboField must exist before a list is
            // bound to it.
            initControl();
        }
        public  void initControl()
        {
            // Binding the list fires SelectedIndexChanged while counter is still null, which is
            // why that handler checks for null.
            cboField.DataSource =Enum.GetNames(typeof(DrawObject.Fields));
        }

        /// <summary>
        /// This filter is shared by txtinitialvalue, txtformatlen, txteverypage, txtincrement and
        /// txtpage. It is wired up in InitializeComponent.
        /// </summary>
        private void txtincrement_KeyPress(object sender, KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // Only digits and backspace get through, so typed values cannot be negative.
            if (e.KeyChar != '\b' && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Each item is drawn as its plain text in black, inside the item bounds. When the index is
        /// -1 (nothing to draw), only the background is painted.
        /// </summary>
        private void comboBox1_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            int num = comboBox.ItemHeight;
            e.DrawBackground();
            if (e.Index < 0)
            {
                return;
            }
            e.Graphics.DrawString(comboBox.Items[e.Index].ToString(), comboBox.Font, Brushes.Black, new RectangleF((float)e.Bounds.X, (float)e.Bounds.Y, (float)e.Bounds.Width, (float)e.Bounds.Height));
            e.DrawFocusRectangle();
        }

        private void FmCounterSetup_Load(object sender, EventArgs e)
        {
            onload = true;
            // Values go in through ToString, so a box may show a number that could not have been
            // typed, such as a negative one.
            this.txtinitialvalue.Text = this.counter.initialvalue.ToString();
            this.txtformatlen.Text = this.counter.formatlen.ToString();
            this.txteverypage.Text = this.counter.everypage.ToString();
            this.txtincrement.Text = this.counter.increment.ToString();
            this.txtprefix.Text = this.counter.prefix ?? "";
            // The "无" entry means no field, which is stored as an empty string. If FindString
            // finds no match, the selection becomes -1 and preview then stores an empty field.
            if (this.counter.初始值字段 == "")
            {
                this.cboField.SelectedIndex = this.cboField.FindString("无");
            }
            else
            {
                this.cboField.SelectedIndex = this.cboField.FindString(this.counter.初始值字段);
            }
            // This also writes the textbox values back into counter. onload stays true so the
            // combo handler ignores the selections made above.
            this.preview();
            onload = false;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Edits were already written into counter by preview on each Leave, so closing commits
            // nothing further.
            this.Close();
        }
        /// <summary>
        /// Every field of counter is overwritten from the boxes on each call, not just the field
        /// that changed. Convert.ToInt32 throws OverflowException on a digit string beyond the
        /// Int32 range, and FormatException on empty text.
        /// </summary>
        void preview()
        {
            counter.initialvalue = Convert.ToInt32(this.txtinitialvalue.Text);
            counter.increment = Convert.ToInt32(this.txtincrement.Text);
            // Empty text is skipped because the Leave handler for this box does not replace it
            // with "0".
            if (this.txtformatlen.Text != "")
            {
                counter.formatlen = Convert.ToInt32(this.txtformatlen.Text);
            }
            counter.everypage = Convert.ToInt32(this.txteverypage.Text);
            counter.prefix = this.txtprefix.Text;
            // With a DropDownList combo, this is the selected enum name, "无", or empty when
            // nothing is selected.
            string str = this.cboField.Text;
            if (str != "无")
            {
                counter.initialvalueField = str;
            }
            else
            {
                counter.initialvalueField = "";
            }
            string strValue = this.txtvalue.Text;
          
            string str2 = "";
            // When txtpage is "0", the loop never runs. The preview is then empty and Curpage
            // stays as it was.
            int num = Convert.ToInt32(this.txtpage.Text);
            for (int i = 1; i <= num; i++)
            {
                // Setting Curpage changes counter itself, which is left on the last previewed
                // page. For example, 3 pages give "    a1    a2    a3".
                counter.Curpage = i;
                str2 = str2 + "    " + strValue + counter.curvaluestr;
            }
            this.txtpreview.Text = str2;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
          
        }

        private void txtinitialvalue_Leave(object sender, EventArgs e)
        {
         
        }

        /// <summary>
        /// This handler serves txtinitialvalue, txteverypage and txtincrement directly, and txtpage
        /// through txtpage_Leave.
        /// </summary>
        private void txtincrement_Leave(object sender, EventArgs e)
        {
            // This stops Convert.ToInt32 in preview from failing on an empty box.
            if ((sender as TextBox).Text == "")
            {
                (sender as TextBox).Text = "0";
            }
            preview();
        }

        /// <summary>
        /// This box is not reset to "0" when empty, so preview leaves counter.formatlen as it was.
        /// </summary>
        private void txtformatlen_Leave(object sender, EventArgs e)
        {
            preview();
        }

        /// <summary>
        /// The prefix box has no key filter, so any text goes into counter.prefix.
        /// </summary>
        private void txtprefix_Leave(object sender, EventArgs e)
        {
            preview();
        }

        private void txtpage_Leave(object sender, EventArgs e)
        {
            txtincrement_Leave(sender, e);
        }

        /// <summary>
        /// Unlike the Leave handlers, this one updates only initialvalueField and does not rebuild
        /// the preview text.
        /// </summary>
        private void cboField_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (onload || counter==null)
            {
                return;
            }
            if (this.cboField.Text == "无")
            {
                counter.initialvalueField = "";
                return;
            }
            counter.initialvalueField = this.cboField.Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this wires the handlers. Five boxes share the digit filter, three boxes
        /// share txtincrement_Leave, txtpage reuses it through txtpage_Leave, and btnConfirm closes
        /// the form through button1_Click. txtpreview is read-only, so only preview fills it.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.txtinitialvalue = new TextBox();
            this.label2 = new Label();
            this.cboField = new ComboBox();
            this.label3 = new Label();
            this.label4 = new Label();
            this.txtformatlen = new TextBox();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.label8 = new Label();
            this.txteverypage = new TextBox();
            this.label9 = new Label();
            this.label10 = new Label();
            this.txtincrement = new TextBox();
            this.label11 = new Label();
            this.label12 = new Label();
            this.txtprefix = new TextBox();
            this.label13 = new Label();
            this.label14 = new Label();
            this.txtpreview = new TextBox();
            this.label15 = new Label();
            this.label16 = new Label();
            this.txtvalue = new TextBox();
            this.btnConfirm = new Button();
            this.txtpage = new TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = SystemColors.Highlight;
            this.label1.Location = new Point(52, 40);
            this.label1.Name = "label1";
            this.label1.Size = new Size(843, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "";
            // 
            // txtinitialvalue
            // 
            this.txtinitialvalue.Location = new Point(228, 91);
            this.txtinitialvalue.Margin = new Padding(3, 2, 3, 2);
            this.txtinitialvalue.Name = "txtinitialvalue";
            this.txtinitialvalue.Size = new Size(72, 28);
            this.txtinitialvalue.TabIndex = 3;
            this.txtinitialvalue.Text = "0";
            this.txtinitialvalue.KeyPress += new KeyPressEventHandler(this.txtincrement_KeyPress);
            this.txtinitialvalue.Leave += new EventHandler(this.txtincrement_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(156, 91);
            this.label2.Name = "label2";
            this.label2.Size = new Size(66, 19);
            this.label2.TabIndex = 2;
            this.label2.Text = "";
            // 
            // cboField
            // 
            this.cboField.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboField.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboField.Font = new Font("", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.cboField.FormattingEnabled = true;
            this.cboField.ItemHeight = 18;
            this.cboField.Location = new Point(228, 131);
            this.cboField.Margin = new Padding(4);
            this.cboField.Name = "cboField";
            this.cboField.Size = new Size(72, 24);
            this.cboField.TabIndex = 46;
            this.cboField.SelectedIndexChanged += new EventHandler(this.cboField_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = SystemColors.Highlight;
            this.label3.Location = new Point(319, 137);
            this.label3.Name = "label3";
            this.label3.Size = new Size(465, 19);
            this.label3.TabIndex = 45;
            this.label3.Text = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(80, 136);
            this.label4.Name = "label4";
            this.label4.Size = new Size(142, 19);
            this.label4.TabIndex = 44;
            this.label4.Text = "";
            // 
            // txtformatlen
            // 
            this.txtformatlen.Location = new Point(228, 172);
            this.txtformatlen.Margin = new Padding(3, 2, 3, 2);
            this.txtformatlen.Name = "txtformatlen";
            this.txtformatlen.Size = new Size(72, 28);
            this.txtformatlen.TabIndex = 48;
            this.txtformatlen.Text = "";
            this.txtformatlen.KeyPress += new KeyPressEventHandler(this.txtincrement_KeyPress);
            this.txtformatlen.Leave += new EventHandler(this.txtformatlen_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(137, 181);
            this.label5.Name = "label5";
            this.label5.Size = new Size(85, 19);
            this.label5.TabIndex = 47;
            this.label5.Text = "";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = SystemColors.Highlight;
            this.label6.Location = new Point(319, 96);
            this.label6.Name = "label6";
            this.label6.Size = new Size(171, 19);
            this.label6.TabIndex = 49;
            this.label6.Text = "";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = SystemColors.Highlight;
            this.label7.Location = new Point(319, 178);
            this.label7.Name = "label7";
            this.label7.Size = new Size(469, 19);
            this.label7.TabIndex = 50;
            this.label7.Text = "";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = SystemColors.Highlight;
            this.label8.Location = new Point(319, 231);
            this.label8.Name = "label8";
            this.label8.Size = new Size(515, 19);
            this.label8.TabIndex = 53;
            this.label8.Text = "";
            // 
            // txteverypage
            // 
            this.txteverypage.Location = new Point(228, 225);
            this.txteverypage.Margin = new Padding(3, 2, 3, 2);
            this.txteverypage.Name = "txteverypage";
            this.txteverypage.Size = new Size(72, 28);
            this.txteverypage.TabIndex = 52;
            this.txteverypage.Text = "0";
            this.txteverypage.KeyPress += new KeyPressEventHandler(this.txtincrement_KeyPress);
            this.txteverypage.Leave += new EventHandler(this.txtincrement_Leave);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(118, 232);
            this.label9.Name = "label9";
            this.label9.Size = new Size(104, 19);
            this.label9.TabIndex = 51;
            this.label9.Text = "";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = SystemColors.Highlight;
            this.label10.Location = new Point(319, 280);
            this.label10.Name = "label10";
            this.label10.Size = new Size(180, 19);
            this.label10.TabIndex = 56;
            this.label10.Text = "";
            // 
            // txtincrement
            // 
            this.txtincrement.Location = new Point(228, 274);
            this.txtincrement.Margin = new Padding(3, 2, 3, 2);
            this.txtincrement.Name = "txtincrement";
            this.txtincrement.Size = new Size(72, 28);
            this.txtincrement.TabIndex = 55;
            this.txtincrement.Text = "0";
            this.txtincrement.KeyPress += new KeyPressEventHandler(this.txtincrement_KeyPress);
            this.txtincrement.Leave += new EventHandler(this.txtincrement_Leave);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(152, 281);
            this.label11.Name = "label11";
            this.label11.Size = new Size(66, 19);
            this.label11.TabIndex = 54;
            this.label11.Text = "";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = SystemColors.Highlight;
            this.label12.Location = new Point(319, 327);
            this.label12.Name = "label12";
            this.label12.Size = new Size(218, 19);
            this.label12.TabIndex = 59;
            this.label12.Text = "";
            // 
            // txtprefix
            // 
            this.txtprefix.Location = new Point(228, 321);
            this.txtprefix.Margin = new Padding(3, 2, 3, 2);
            this.txtprefix.Name = "txtprefix";
            this.txtprefix.Size = new Size(72, 28);
            this.txtprefix.TabIndex = 58;
            this.txtprefix.Leave += new EventHandler(this.txtprefix_Leave);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(118, 328);
            this.label13.Name = "label13";
            this.label13.Size = new Size(104, 19);
            this.label13.TabIndex = 57;
            this.label13.Text = "";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = SystemColors.Highlight;
            this.label14.Location = new Point(80, 393);
            this.label14.Name = "label14";
            this.label14.Size = new Size(808, 19);
            this.label14.TabIndex = 60;
            this.label14.Text = "";
            // 
            // txtpreview
            // 
            this.txtpreview.Location = new Point(12, 489);
            this.txtpreview.Margin = new Padding(3, 2, 3, 2);
            this.txtpreview.Name = "txtpreview";
            this.txtpreview.ReadOnly = true;
            this.txtpreview.Size = new Size(982, 28);
            this.txtpreview.TabIndex = 62;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(28, 438);
            this.label15.Name = "label15";
            this.label15.Size = new Size(190, 19);
            this.label15.TabIndex = 61;
            this.label15.Text = "";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new Point(140, 367);
            this.label16.Name = "label16";
            this.label16.Size = new Size(66, 19);
            this.label16.TabIndex = 63;
            this.label16.Text = "";
            // 
            // txtvalue
            // 
            this.txtvalue.Enabled = false;
            this.txtvalue.Location = new Point(228, 363);
            this.txtvalue.Margin = new Padding(3, 2, 3, 2);
            this.txtvalue.Name = "txtvalue";
            this.txtvalue.Size = new Size(72, 28);
            this.txtvalue.TabIndex = 65;
            this.txtvalue.Text = "";
            // 
            // btnConfirm
            // 
            this.btnConfirm.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnConfirm.Location = new Point(740, 544);
            this.btnConfirm.Margin = new Padding(3, 2, 3, 2);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new Size(148, 49);
            this.btnConfirm.TabIndex = 67;
            this.btnConfirm.Text = "";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new EventHandler(this.button1_Click);
            // 
            // txtpage
            // 
            this.txtpage.Location = new Point(224, 435);
            this.txtpage.Margin = new Padding(3, 2, 3, 2);
            this.txtpage.Name = "txtpage";
            this.txtpage.Size = new Size(103, 28);
            this.txtpage.TabIndex = 68;
            this.txtpage.Text = "1";
            this.txtpage.KeyPress += new KeyPressEventHandler(this.txtincrement_KeyPress);
            this.txtpage.Leave += new EventHandler(this.txtpage_Leave);
            // 
            // FmCounterSetup
            // 
            this.AutoScaleDimensions = new SizeF(9F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1006, 604);
            this.Controls.Add(this.txtpage);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.txtvalue);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.txtpreview);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.txtprefix);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtincrement);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txteverypage);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtformatlen);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cboField);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtinitialvalue);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = new Font("", 10.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "FmCounterSetup";
            this.Text = "";
            this.Load += new EventHandler(this.FmCounterSetup_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
