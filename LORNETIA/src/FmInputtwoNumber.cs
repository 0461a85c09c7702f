using System;
using System.Drawing;
using System.Windows.Forms;

namespace LORNETIA
{
    /// <summary>
    /// Asks two percentages, across and down, by which Form1 resizes every element.
    /// </summary>
    public class FmInputtwoNumber : Form
    {
        private Label label1;
        private Label label2;
        public TextBox txthor;
        public TextBox txtver;
        private Button btnOK;
        private Button btnCancel;

        public FmInputtwoNumber()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.txthor = new TextBox();
            this.txtver = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 22);
            this.label1.Text = "宽度 %：";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(20, 56);
            this.label2.Text = "高度 %：";
            this.txthor.Location = new Point(110, 20);
            this.txthor.Name = "txthor";
            this.txthor.Text = "100";
            this.txtver.Location = new Point(110, 54);
            this.txtver.Name = "txtver";
            this.txtver.Text = "100";
            this.btnOK.Location = new Point(30, 96);
            this.btnOK.Text = "确定";
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnCancel.Location = new Point(130, 96);
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(240, 136);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txthor);
            this.Controls.Add(this.txtver);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FmInputtwoNumber";
            this.Text = "%";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
