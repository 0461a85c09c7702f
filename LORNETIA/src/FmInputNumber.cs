using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LORNETIA
{
    /// <summary>
    /// Asks by how many columns the bound fields of the selection move (negative moves left).
    /// Form1 reads numeric_col on OK.
    /// </summary>
    public class FmInputNumber : Form
    {
        private Label label1;
        public NumericUpDown numeric_col;
        private Button btnOK;
        private Button btnCancel;

        public FmInputNumber()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.numeric_col = new NumericUpDown();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((ISupportInitialize)(this.numeric_col)).BeginInit();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 22);
            this.label1.Text = "列 +/-：";
            this.numeric_col.Location = new Point(110, 20);
            this.numeric_col.Minimum = -77;
            this.numeric_col.Maximum = 77;
            this.numeric_col.Value = 1;
            this.numeric_col.Name = "numeric_col";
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
            this.Controls.Add(this.numeric_col);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FmInputNumber";
            this.Text = "列";
            ((ISupportInitialize)(this.numeric_col)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
