/*
 * Lets the user run a saved query against an Excel workbook named in the application's config
 * file, pick an area from the result grid, and copy that area's sheet rows into maintable. On
 * load, the data source path, a saved area query and a saved sheet name are read from config; a
 * Jet OLE DB connection is built from the path, and the saved query is run. The query button fills
 * the grid from whatever SQL is in textBox1. The open button filters the named sheet by the
 * selected row's first cell, rebuilds maintable, saves the sheet name and closes the form. The
 * connection and both saved texts are set only during load and are shared by both buttons.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace LORNETIA
{
	/// <summary>
	/// Lets the user pick a usage area and copies that area's rows into maintable; the caller must
	/// assign maintable before Open is pressed, since it is never created here.
	/// </summary>
	public class Formselectdata : System.Windows.Forms.Form
	{
		/// <summary>
		/// Workbook path read from the datasource setting; it stays empty until Load runs.
		/// </summary>
		private string datasource = "";

		/// <summary>
		/// The query text loaded from config, compared against textBox1 to decide whether to write
		/// config again; it is not updated after a save.
		/// </summary>
		private string statement1 = "";

		private string statement2 = "";

		/// <summary>
		/// Null when no data source is set; the adapters open and close it themselves during Fill.
		/// </summary>
		private OleDbConnection connection;

		/// <summary>
		/// Rows are copied into it by column index, so it needs at least as many columns as the
		/// sheet query returns.
		/// </summary>
		public DataTable maintable;

		private System.ComponentModel.IContainer components;

		private Label label1;

		private TextBox textBox1;

		private Button btnquery;

		private CustomDataGridView customDataGridView1;

		private Label label2;

		private Button btnOpen;

		private Label label3;

		private TextBox textBox2;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Formselectdata()
		{
			InitializeComponent();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Formselectdata_Load(object sender, EventArgs e)
		{
			Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
			// The datasource key must exist in appSettings, since the indexer yields no setting
			// for an unknown key.
			datasource = config.AppSettings.Settings["datasource"].Value;
			// With no data source the connection stays null, so any later query fails and only
			// shows its error message.
			if (datasource == "")
			{
				MessageBox.Show("第一次使用需要指明管制器数据源。");
			}
			else
			{
				// HDR=Yes takes the first sheet row as column names; IMEX=1 reads mixed-type
				// columns as text.
				string strConn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + datasource + ";Extended Properties='Excel 8.0;HDR=Yes;IMEX=1'";
				connection = new OleDbConnection(strConn);
				statement1 = config.AppSettings.Settings["statement1"].Value;
				statement2 = config.AppSettings.Settings["statement2"].Value;
				if (!(statement1 == ""))
				{
					textBox1.Text = statement1;
					// Reruns the saved query on load so the area list is filled without a click.
					btnquery_Click(btnquery, null);
				}
				if (!(statement2 == ""))
				{
					textBox2.Text = statement2;
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void btnquery_Click(object sender, EventArgs e)
		{
			// An empty query leaves the grid as it was.
			if (textBox1.Text == "")
			{
				return;
			}
			try
			{
				string mytext = textBox1.Text;
				OleDbDataAdapter dataAdpter = new OleDbDataAdapter(mytext, connection);
				DataSet dataDs = new DataSet();
				dataAdpter.Fill(dataDs);
				// Only the first result table is shown in the grid.
				customDataGridView1.DataSource = dataDs.Tables[0];
				if (!(mytext == statement1))
				{
					Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
					config.AppSettings.Settings["statement1"].Value = mytext;
					config.Save();
				}
			}
			catch
			{
				MessageBox.Show("数据源定义的sheet查询出现错误。");
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void btnOpen_Click(object sender, EventArgs e)
		{
			DataGridViewRow row7 = customDataGridView1.CurrentRow;
			if (row7 == null || row7.IsNewRow)
			{
				return;
			}
			// The area value is taken from the first column, so the query must return usearea
			// first.
			string a = row7.Cells[0].Value.ToString();
			// The name is typed without the "$", e.g. "sharedata" becomes [sharedata$] in the
			// query.
			string sheetname = textBox2.Text;
			// OleDb binds the ? placeholder by position, so the parameter name is ignored.
			OleDbDataAdapter odda = new OleDbDataAdapter("select * from [" + sheetname + "$] where rowgroup>2 and usearea=?", connection);
			odda.SelectCommand.Parameters.AddWithValue("@usearea", a);
			try
			{
				DataSet data = new DataSet();
				odda.Fill(data);
				// Fill runs first, so a failed query leaves maintable's old rows in place.
				maintable.Rows.Clear();
				DataTable youtable = data.Tables[0];
				// Row 0 holds the column captions, so the data starts at row 1.
				DataRow header = maintable.NewRow();
				// Columns beyond the result's count stay empty in maintable; e.g. three matching
				// rows give four rows in all.
				for (int i = 0; i < youtable.Columns.Count; i++)
				{
					header[i] = youtable.Columns[i].Caption;
				}
				maintable.Rows.Add(header);
				for (int j = 0; j < youtable.Rows.Count; j++)
				{
					DataRow dr1 = youtable.Rows[j];
					DataRow dr2 = maintable.NewRow();
					for (int k = 0; k < youtable.Columns.Count; k++)
					{
						dr2[k] = dr1[k];
					}
					maintable.Rows.Add(dr2);
				}
			}
			catch
			{
				MessageBox.Show("请仔细核对数据源定义的sheetname或检查更该管制器后重新启动程序。");
				return;
			}
			// The sheet name is saved, and the form closed, only after a successful load.
			if (textBox2.Text != statement2)
			{
				Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
				config.AppSettings.Settings["statement2"].Value = sheetname;
				config.Save();
			}
			((Form)this).Close();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// Releases the designer-created components before the base form disposes its controls.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls, gives textBox1 a default area query and wires Load and both button
		/// handlers.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Formselectdata));
			label1 = new Label();
			textBox1 = new TextBox();
			btnquery = new Button();
			customDataGridView1 = new CustomDataGridView();
			label2 = new Label();
			btnOpen = new Button();
			label3 = new Label();
			textBox2 = new TextBox();
			((System.ComponentModel.ISupportInitialize)customDataGridView1).BeginInit();
			this.SuspendLayout();
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(29, 28);
			label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(67, 15);
			label1.TabIndex = 0;
			label1.Text = "数据集名";
			textBox1.Location = new System.Drawing.Point(120, 24);
			textBox1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			textBox1.Name = "textBox1";
			textBox1.Size = new System.Drawing.Size(1017, 25);
			textBox1.TabIndex = 1;
			textBox1.Text = "select distinct usearea from [sharedata$] where rowgroup>2 and usearea!=' ' and usearea is not null";
			btnquery.Location = new System.Drawing.Point(1147, 24);
			btnquery.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			btnquery.Name = "btnquery";
			btnquery.Size = new System.Drawing.Size(81, 29);
			btnquery.TabIndex = 2;
			btnquery.Text = "查询";
			btnquery.UseVisualStyleBackColor = true;
			btnquery.Click += new System.EventHandler(btnquery_Click);
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(48, 522);
			label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(375, 15);
			label2.TabIndex = 4;
			label2.Text = "注：要想按照目标数据集继续调整定位请关闭本窗口，按钮界面上按钮";
			btnOpen.Location = new System.Drawing.Point(481, 515);
			btnOpen.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			btnOpen.Name = "btnOpen";
			btnOpen.Size = new System.Drawing.Size(100, 29);
			btnOpen.TabIndex = 5;
			btnOpen.Text = "打开数据集";
			btnOpen.UseVisualStyleBackColor = true;
			btnOpen.Click += new System.EventHandler(btnOpen_Click);
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(29, 472);
			label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(97, 15);
			label3.TabIndex = 6;
			label3.Text = "选中的数据源";
			textBox2.Location = new System.Drawing.Point(140, 469);
			textBox2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			textBox2.Name = "textBox2";
			textBox2.Size = new System.Drawing.Size(1635, 25);
			textBox2.TabIndex = 7;
			textBox2.Text = resources.GetString("textBox2.Text");
			customDataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			customDataGridView1.EnterKeyTo = DataGridViewEnterKeyTo.NextColumn;
			customDataGridView1.Location = new System.Drawing.Point(32, 81);
			customDataGridView1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			customDataGridView1.Name = "customDataGridView1";
			customDataGridView1.RowTemplate.Height = 23;
			customDataGridView1.Size = new System.Drawing.Size(1649, 360);
			customDataGridView1.TabIndex = 3;
			this.AutoScaleDimensions = new System.Drawing.SizeF(8f, 15f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1833, 559);
			this.Controls.Add(textBox2);
			this.Controls.Add(label3);
			this.Controls.Add(btnOpen);
			this.Controls.Add(label2);
			this.Controls.Add(customDataGridView1);
			this.Controls.Add(btnquery);
			this.Controls.Add(textBox1);
			this.Controls.Add(label1);
			this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.Name = "Formselectdata";
			this.Text = "数据集选取";
			this.Load += new System.EventHandler(Formselectdata_Load);
			((System.ComponentModel.ISupportInitialize)customDataGridView1).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
