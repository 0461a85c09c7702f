using System;
using System.Drawing;
using System.Windows.Forms;

namespace LORNETIA
{
    /// <summary>
    /// Edits the template's master and detail formulas, the detail-to-master sums and the
    /// category columns. Form1 sets the four strings before and reads them back on OK.
    /// </summary>
    public class FmSetFormula : Form
    {
        public string masterformula = "";
        public string detailformula = "";
        public string sumtomaster = "";
        public string category = "";
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private TextBox txtmasterformula;
        private TextBox txtdetailformula;
        private TextBox txtsumtomaster;
        private TextBox txtcategory;
        private Button btnOK;
        private Button btnCancel;

        public FmSetFormula()
        {
            InitializeComponent();
        }

        private void FmSetFormula_Load(object sender, EventArgs e)
        {
            txtmasterformula.Text = masterformula;
            txtdetailformula.Text = detailformula;
            txtsumtomaster.Text = sumtomaster;
            txtcategory.Text = category;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            masterformula = txtmasterformula.Text.Trim();
            detailformula = txtdetailformula.Text.Trim();
            sumtomaster = txtsumtomaster.Text.Trim();
            category = txtcategory.Text.Trim();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.txtmasterformula = new TextBox();
            this.txtdetailformula = new TextBox();
            this.txtsumtomaster = new TextBox();
            this.txtcategory = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.label5.AutoSize = true;
            this.label5.Location = new Point(20, 12);
            this.label5.Text = "栏目计算公式,例如: C=A*B,E=C+D";
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 42);
            this.label1.Text = "Master:";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(20, 76);
            this.label2.Text = "Detail:";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(20, 110);
            this.label3.Text = "合计关系:";
            this.label4.AutoSize = true;
            this.label4.Location = new Point(20, 144);
            this.label4.Text = "Category:";
            this.txtmasterformula.Location = new Point(110, 40);
            this.txtmasterformula.Name = "txtmasterformula";
            this.txtmasterformula.Size = new Size(360, 23);
            this.txtdetailformula.Location = new Point(110, 74);
            this.txtdetailformula.Name = "txtdetailformula";
            this.txtdetailformula.Size = new Size(360, 23);
            this.txtsumtomaster.Location = new Point(110, 108);
            this.txtsumtomaster.Name = "txtsumtomaster";
            this.txtsumtomaster.Size = new Size(360, 23);
            this.txtcategory.Location = new Point(110, 142);
            this.txtcategory.Name = "txtcategory";
            this.txtcategory.Size = new Size(360, 23);
            this.btnOK.Location = new Point(140, 184);
            this.btnOK.Text = "确定";
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(260, 184);
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(490, 224);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtmasterformula);
            this.Controls.Add(this.txtdetailformula);
            this.Controls.Add(this.txtsumtomaster);
            this.Controls.Add(this.txtcategory);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FmSetFormula";
            this.Text = "Formula";
            this.Load += new EventHandler(this.FmSetFormula_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
