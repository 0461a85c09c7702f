using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LORNETIA
{
    /// <summary>
    /// Asks the row and column count of a new grid. Form1 reads numeric_row and numeric_col on OK.
    /// </summary>
    public class FmInsertGrid : Form
    {
        private Label label1;
        private Label label2;
        public NumericUpDown numeric_row;
        public NumericUpDown numeric_col;
        private Button btnOK;
        private Button btnCancel;

        public FmInsertGrid()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.numeric_row = new NumericUpDown();
            this.numeric_col = new NumericUpDown();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((ISupportInitialize)(this.numeric_row)).BeginInit();
            ((ISupportInitialize)(this.numeric_col)).BeginInit();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 22);
            this.label1.Text = "表格行数：";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(20, 56);
            this.label2.Text = "表格列数：";
            // DrawGrid keeps at most 50 rows and 50 columns.
            this.numeric_row.Location = new Point(110, 20);
            this.numeric_row.Minimum = 1;
            this.numeric_row.Maximum = 50;
            this.numeric_row.Value = 3;
            this.numeric_row.Name = "numeric_row";
            this.numeric_col.Location = new Point(110, 54);
            this.numeric_col.Minimum = 1;
            this.numeric_col.Maximum = 50;
            this.numeric_col.Value = 4;
            this.numeric_col.Name = "numeric_col";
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
            this.Controls.Add(this.numeric_row);
            this.Controls.Add(this.numeric_col);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FmInsertGrid";
            this.Text = "Grid";
            ((ISupportInitialize)(this.numeric_row)).EndInit();
            ((ISupportInitialize)(this.numeric_col)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
