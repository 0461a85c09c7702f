using System;
using System.Drawing;
using System.Windows.Forms;

namespace LORNETIA
{
    /// <summary>
    /// Picks the column whose value gives each row's number of copies. columnindex is 1-based
    /// (A = 1); 0 means none. The choices are the DrawObject.Fields names, whose values are exactly
    /// that index.
    /// </summary>
    public class FmSetCopysColumn : Form
    {
        public int columnindex;
        private Label label1;
        private ComboBox cboField;
        private Button btnOK;
        private Button btnCancel;

        public FmSetCopysColumn()
        {
            InitializeComponent();
            cboField.DataSource = Enum.GetValues(typeof(DrawObject.Fields));
        }

        private void FmSetCopysColumn_Load(object sender, EventArgs e)
        {
            cboField.SelectedItem = (DrawObject.Fields)columnindex;
            if (cboField.SelectedIndex < 0)
            {
                cboField.SelectedIndex = 0;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            columnindex = Convert.ToInt32(cboField.SelectedItem);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.cboField = new ComboBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 22);
            this.label1.Text = "份数列：";
            this.cboField.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboField.Location = new Point(110, 20);
            this.cboField.Name = "cboField";
            this.cboField.Size = new Size(100, 23);
            this.btnOK.Location = new Point(30, 62);
            this.btnOK.Text = "确定";
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(130, 62);
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(240, 102);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboField);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FmSetCopysColumn";
            this.Text = "份数列";
            this.Load += new EventHandler(this.FmSetCopysColumn_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
