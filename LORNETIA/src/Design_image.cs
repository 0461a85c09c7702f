/*
 * Edits one DrawImage in place. Load copies its field, path, extension, aspect flag, print option
 * and angle into the controls while byuser is off. Each control then writes straight back and
 * calls changed, which repaints drawArea and marks it dirty. The path box commits only when focus
 * leaves after an edit, and the replace button passes a chosen file to ReplaceImage. picture and
 * drawArea must be set before the form loads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using static LORNETIA.DrawObject;

namespace LORNETIA
{
    /// <summary>
    /// Property dialog of one picture, a sibling of FmDesign_text: every change is applied to the
    /// drawing at once and marks the template changed; OK only closes.
    /// </summary>
    public class Design_image : Form
    {
        public DrawImage picture;
        public DrawArea drawArea;
        public Form1 form1;
        public bool byuser;
        private bool pathchange;

        private Label label1;
        private ComboBox cboField;
        private Label label2;
        private TextBox txtpath;
        private Label label3;
        private ComboBox cboext;
        private CheckBox chbratio;
        private Label label4;
        private ComboBox cboprint;
        private Label label5;
        private ComboBox cbxAngle;
        private Button btnreplace;
        private Button btnOK;

        public Design_image()
        {
            InitializeComponent();
            cboField.DataSource = Enum.GetNames(typeof(Fields));
            // Binding the enum values makes SelectedItem the value itself, so Load can select by
            // value and cboprint_SelectedIndexChanged can cast it back.
            cboprint.DataSource = Enum.GetValues(typeof(DrawImage.PicPrintSelection));
        }

        private void Design_image_Load(object sender, EventArgs e)
        {
            byuser = false;
            cboField.SelectedIndex = cboField.FindStringExact(picture.栏号.ToString());
            txtpath.Text = picture.图片路径;
            // In a drop-down list, setting Text selects the matching item, and the blank item is
            // one of the choices.
            cboext.Text = picture.文件扩展名;
            chbratio.Checked = picture.保持纵横比;
            cboprint.SelectedItem = picture.打印选项;
            cbxAngle.Text = picture.旋转角度.ToString();
            byuser = true;
            // pathchange is cleared after filling txtpath, because its TextChanged has no byuser
            // guard and set the flag.
            pathchange = false;
        }

        private void changed()
        {
            drawArea.Refresh();
            drawArea.SetDirty();
        }

        private void cboField_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!byuser || cboField.SelectedItem == null) { return; }
            picture.栏号 = (Fields)Enum.Parse(typeof(Fields), cboField.SelectedItem.ToString());
            changed();
        }

        private void txtpath_TextChanged(object sender, EventArgs e) { pathchange = true; }

        private void txtpath_Leave(object sender, EventArgs e)
        {
            if (!pathchange) { return; }
            pathchange = false;
            picture.图片路径 = txtpath.Text;
            changed();
        }

        private void cboext_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!byuser) { return; }
            // Choosing the blank item stores an empty extension.
            picture.文件扩展名 = cboext.Text;
            changed();
        }

        private void chbratio_Click(object sender, EventArgs e)
        {
            picture.保持纵横比 = chbratio.Checked;
            changed();
        }

        private void cboprint_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!byuser || cboprint.SelectedItem == null) { return; }
            picture.打印选项 = (DrawImage.PicPrintSelection)cboprint.SelectedItem;
            changed();
        }

        private void cbxAngle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!byuser) { return; }
            picture.旋转角度 = Convert.ToDouble(cbxAngle.Text);
            changed();
        }

        private void btnreplace_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "图像文件(*.jpg;*.bmp;*.png;*.gif) |*.jpg;*.bmp;*.png;*.gif";
            // Cancelling leaves the picture unchanged and not dirty.
            if (openFileDialog1.ShowDialog() != DialogResult.OK) { return; }
            picture.ReplaceImage(openFileDialog1.FileName);
            changed();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.cboField = new ComboBox();
            this.label2 = new Label();
            this.txtpath = new TextBox();
            this.label3 = new Label();
            this.cboext = new ComboBox();
            this.chbratio = new CheckBox();
            this.label4 = new Label();
            this.cboprint = new ComboBox();
            this.label5 = new Label();
            this.cbxAngle = new ComboBox();
            this.btnreplace = new Button();
            this.btnOK = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 18);
            this.label1.Text = "选择数据字段：";
            this.cboField.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboField.Location = new Point(130, 15);
            this.cboField.Size = new Size(100, 23);
            this.cboField.SelectedIndexChanged += new EventHandler(this.cboField_SelectedIndexChanged);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(20, 52);
            this.label2.Text = "图片路径：";
            this.txtpath.Location = new Point(130, 49);
            this.txtpath.Size = new Size(300, 23);
            this.txtpath.TextChanged += new EventHandler(this.txtpath_TextChanged);
            this.txtpath.Leave += new EventHandler(this.txtpath_Leave);
            this.label3.AutoSize = true;
            this.label3.Location = new Point(20, 86);
            this.label3.Text = "文件扩展名：";
            this.cboext.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboext.Items.AddRange(new object[] { "", ".png", ".bmp", ".jpg" });
            this.cboext.Location = new Point(130, 83);
            this.cboext.Size = new Size(100, 23);
            this.cboext.SelectedIndexChanged += new EventHandler(this.cboext_SelectedIndexChanged);
            this.chbratio.AutoSize = true;
            this.chbratio.Location = new Point(250, 85);
            this.chbratio.Text = "保持纵横比";
            this.chbratio.Click += new EventHandler(this.chbratio_Click);
            this.label4.AutoSize = true;
            this.label4.Location = new Point(20, 120);
            this.label4.Text = "打印选项：";
            this.cboprint.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboprint.Location = new Point(130, 117);
            this.cboprint.Size = new Size(140, 23);
            this.cboprint.SelectedIndexChanged += new EventHandler(this.cboprint_SelectedIndexChanged);
            this.label5.AutoSize = true;
            this.label5.Location = new Point(20, 154);
            this.label5.Text = "旋转角度：";
            this.cbxAngle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxAngle.Items.AddRange(new object[] { "0", "90", "180", "270" });
            this.cbxAngle.Location = new Point(130, 151);
            this.cbxAngle.Size = new Size(100, 23);
            this.cbxAngle.SelectedIndexChanged += new EventHandler(this.cbxAngle_SelectedIndexChanged);
            this.btnreplace.Location = new Point(20, 192);
            this.btnreplace.Size = new Size(100, 27);
            this.btnreplace.Text = "...";
            this.btnreplace.Click += new EventHandler(this.btnreplace_Click);
            this.btnOK.Location = new Point(350, 192);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.ClientSize = new Size(450, 232);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboField);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtpath);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cboext);
            this.Controls.Add(this.chbratio);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cboprint);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cbxAngle);
            this.Controls.Add(this.btnreplace);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "Design_image";
            this.Text = "图片";
            this.Load += new EventHandler(this.Design_image_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
