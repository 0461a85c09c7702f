using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LORNETIA
{
    /// <summary>
    /// Asks the row count of a new detail band. Form1 reads numeric_row on OK.
    /// </summary>
    public class FmInsertBand : Form
    {
        private Label label1;
        public NumericUpDown numeric_row;
        private Button btnOK;
        private Button btnCancel;

        public FmInsertBand()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.numeric_row = new NumericUpDown();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((ISupportInitialize)(this.numeric_row)).BeginInit();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 22);
            this.label1.Text = "最大行数：";
            this.numeric_row.Location = new Point(110, 20);
            this.numeric_row.Minimum = 1;
            this.numeric_row.Maximum = 1000;
            this.numeric_row.Value = 10;
            this.numeric_row.Name = "numeric_row";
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
            this.Controls.Add(this.numeric_row);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FmInsertBand";
            this.Text = "明细区域";
            ((ISupportInitialize)(this.numeric_row)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
