using System;
using System.Drawing;
using System.Windows.Forms;

namespace LORNETIA
{
    /// <summary>
    /// Asks the password of a protected template. It closes with OK only when the typed text
    /// equals password.
    /// </summary>
    public class FmInputPassword : Form
    {
        public string password = "";
        private Label label1;
        private TextBox txtpassword;
        private Button btnOK;
        private Button btnCancel;

        public FmInputPassword()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtpassword.Text == password)
            {
                this.DialogResult = DialogResult.OK;
                return;
            }
            MessageBox.Show("Wrong password.");
            txtpassword.SelectAll();
            txtpassword.Focus();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.txtpassword = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 22);
            this.label1.Text = "Password:";
            this.txtpassword.Location = new Point(100, 20);
            this.txtpassword.Name = "txtpassword";
            this.txtpassword.PasswordChar = '*';
            this.txtpassword.Size = new Size(150, 23);
            this.btnOK.Location = new Point(40, 62);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(150, 62);
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(280, 102);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtpassword);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FmInputPassword";
            this.Text = "Password";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
