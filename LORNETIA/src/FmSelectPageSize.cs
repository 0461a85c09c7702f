using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace LORNETIA
{
    /// <summary>
    /// Picks a page size in millimetres, typed or taken from the paper sizes of printername (the
    /// default printer when empty). Callers read nudWitdh and nudHeight on OK.
    /// </summary>
    public class FmSelectPageSize : Form
    {
        public string printername;
        private Label label1;
        private Label label2;
        private Label label3;
        private ListBox listPaper;
        public NumericUpDown nudWitdh;
        public NumericUpDown nudHeight;
        private Button btnOK;
        private Button btnCancel;

        public FmSelectPageSize()
        {
            InitializeComponent();
        }

        private void FmSelectPageSize_Load(object sender, EventArgs e)
        {
            listPaper.DisplayMember = "PaperName";
            try
            {
                PrinterSettings ps = new PrinterSettings();
                if (!string.IsNullOrEmpty(printername))
                {
                    ps.PrinterName = printername;
                }
                foreach (PaperSize p in ps.PaperSizes)
                {
                    listPaper.Items.Add(p);
                }
            }
            catch (Exception)
            {
                // No printer here: sizes are typed by hand.
            }
        }

        private void listPaper_SelectedIndexChanged(object sender, EventArgs e)
        {
            PaperSize p = listPaper.SelectedItem as PaperSize;
            if (p == null) { return; }
            // PaperSize is in hundredths of an inch.
            nudWitdh.Value = Math.Round((decimal)p.Width * 0.254m, 1);
            nudHeight.Value = Math.Round((decimal)p.Height * 0.254m, 1);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.listPaper = new ListBox();
            this.nudWitdh = new NumericUpDown();
            this.nudHeight = new NumericUpDown();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((ISupportInitialize)(this.nudWitdh)).BeginInit();
            ((ISupportInitialize)(this.nudHeight)).BeginInit();
            this.SuspendLayout();
            this.listPaper.Location = new Point(20, 12);
            this.listPaper.Name = "listPaper";
            this.listPaper.Size = new Size(260, 200);
            this.listPaper.SelectedIndexChanged += new EventHandler(this.listPaper_SelectedIndexChanged);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 226);
            this.label1.Text = "宽度：";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(20, 260);
            this.label2.Text = "高度：";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(210, 243);
            this.label3.Text = "mm";
            this.nudWitdh.DecimalPlaces = 1;
            this.nudWitdh.Location = new Point(90, 224);
            this.nudWitdh.Maximum = 10000;
            this.nudWitdh.Name = "nudWitdh";
            this.nudWitdh.Value = 210;
            this.nudHeight.DecimalPlaces = 1;
            this.nudHeight.Location = new Point(90, 258);
            this.nudHeight.Maximum = 10000;
            this.nudHeight.Name = "nudHeight";
            this.nudHeight.Value = 297;
            this.btnOK.Location = new Point(50, 300);
            this.btnOK.Text = "确定";
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnCancel.Location = new Point(170, 300);
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(300, 340);
            this.Controls.Add(this.listPaper);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.nudWitdh);
            this.Controls.Add(this.nudHeight);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FmSelectPageSize";
            this.Text = "纸张";
            this.Load += new EventHandler(this.FmSelectPageSize_Load);
            ((ISupportInitialize)(this.nudWitdh)).EndInit();
            ((ISupportInitialize)(this.nudHeight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
