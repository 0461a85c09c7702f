using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace LORNETIA
{
    /// <summary>
    /// Lists the detail fields of billtype (table [printsetupField9], table=1, as Fmdanju lists the
    /// master fields with table=0). A click on the "选择" cell ticks it ("是") or not ("否").
    /// Form1 reads the ticked rows' "表名和字段名" (the field's column) and "字段名称", and
    /// cbxAddTitle.
    /// </summary>
    public class FmSelectDetailField : Form
    {
        public Database db;
        public string billtype = "";
        public DataGridView dataGridView;
        public CheckBox cbxAddTitle;
        private Button btnOK;
        private Button btnCancel;

        public FmSelectDetailField()
        {
            InitializeComponent();
        }

        private void FmSelectDetailField_Load(object sender, EventArgs e)
        {
            if (db == null) { return; }
            string sql = "select * from [printsetupField9] where billtype=@billtype and [table]=1 and [keyworld]<>''";
            DataTable fields = db.queryTable(sql, "@billtype", billtype);
            if (fields == null) { return; }
            foreach (DataRow r in fields.Rows)
            {
                dataGridView.Rows.Add("否", r["field"].ToString(), r["keyworld"].ToString());
            }
        }

        private void dataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex != 0) { return; }
            DataGridViewCell c = dataGridView.Rows[e.RowIndex].Cells["选择"];
            c.Value = c.Value.ToString() == "是" ? "否" : "是";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Form1 splits the band width over the ticked fields, so OK needs at least one.
            foreach (DataGridViewRow r in dataGridView.Rows)
            {
                if (r.Cells["选择"].Value.ToString() == "是")
                {
                    this.DialogResult = DialogResult.OK;
                    return;
                }
            }
        }

        private void InitializeComponent()
        {
            this.dataGridView = new DataGridView();
            this.cbxAddTitle = new CheckBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Location = new Point(12, 12);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.Size = new Size(400, 300);
            this.dataGridView.Columns.Add("选择", "选择");
            this.dataGridView.Columns.Add("表名和字段名", "表名和字段名");
            this.dataGridView.Columns.Add("字段名称", "字段名称");
            this.dataGridView.Columns[0].Width = 60;
            this.dataGridView.Columns[1].Width = 140;
            this.dataGridView.Columns[2].Width = 180;
            this.dataGridView.CellClick += new DataGridViewCellEventHandler(this.dataGridView_CellClick);
            this.cbxAddTitle.AutoSize = true;
            this.cbxAddTitle.Location = new Point(12, 324);
            this.cbxAddTitle.Name = "cbxAddTitle";
            this.cbxAddTitle.Text = "Title row";
            this.btnOK.Location = new Point(210, 320);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(318, 320);
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(424, 358);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.cbxAddTitle);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FmSelectDetailField";
            this.Text = "明细";
            this.Load += new EventHandler(this.FmSelectDetailField_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
