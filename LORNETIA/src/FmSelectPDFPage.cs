using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LORNETIA
{
    /// <summary>
    /// Asks which page (1-based) of a PDF becomes the background. Form1 sets Value and Maximum
    /// and reads Value on OK.
    /// </summary>
    public class FmSelectPDFPage : Form
    {
        private Label label1;
        public NumericUpDown numericPage;
        private Button btnOK;
        private Button btnCancel;

        public FmSelectPDFPage()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.numericPage = new NumericUpDown();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((ISupportInitialize)(this.numericPage)).BeginInit();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 22);
            this.label1.Text = "页码：";
            this.numericPage.Location = new Point(110, 20);
            this.numericPage.Minimum = 1;
            this.numericPage.Name = "numericPage";
            this.btnOK.Location = new Point(30, 62);
            this.btnOK.Text = "确定";
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnCancel.Location = new Point(130, 62);
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(240, 102);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numericPage);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FmSelectPDFPage";
            this.Text = "PDF";
            ((ISupportInitialize)(this.numericPage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
