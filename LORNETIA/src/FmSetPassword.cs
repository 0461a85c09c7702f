using System;
using System.Drawing;
using System.Windows.Forms;

namespace LORNETIA
{
    /// <summary>
    /// Sets the template password, typed twice. An empty password removes the protection.
    /// Form1 reads password on OK.
    /// </summary>
    public class FmSetPassword : Form
    {
        /// <summary>
        /// Stays empty unless OK is pressed with matching entries.
        /// </summary>
        public string password = "";
        private Label label1;
        private Label label2;
        private TextBox txtpassword;
        private TextBox txtconfirm;
        private Button btnOK;
        private Button btnCancel;

        public FmSetPassword()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only matching entries are accepted. Two empty boxes also match, which gives the
            // empty password that removes protection.
            if (txtpassword.Text != txtconfirm.Text)
            {
                MessageBox.Show("The two entries differ.");
                txtconfirm.Focus();
                return;
            }
            password = txtpassword.Text;
            // Setting DialogResult closes the modal dialog.
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.txtpassword = new TextBox();
            this.txtconfirm = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 22);
            this.label1.Text = "Password:";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(20, 56);
            this.label2.Text = "Again:";
            this.txtpassword.Location = new Point(100, 20);
            this.txtpassword.Name = "txtpassword";
            this.txtpassword.PasswordChar = '*';
            this.txtpassword.Size = new Size(150, 23);
            this.txtconfirm.Location = new Point(100, 54);
            this.txtconfirm.Name = "txtconfirm";
            this.txtconfirm.PasswordChar = '*';
            this.txtconfirm.Size = new Size(150, 23);
            this.btnOK.Location = new Point(40, 96);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(150, 96);
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(280, 136);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtpassword);
            this.Controls.Add(this.txtconfirm);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FmSetPassword";
            this.Text = "Password";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
