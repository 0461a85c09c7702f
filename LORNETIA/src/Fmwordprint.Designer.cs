using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace LORNETIA
{
	public class Fmwordprint : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Fmwordprint()
		{
			cH8IXcwQY4Peh2qpAn.xrUtBVoaXtCT6B0w6a.SlM4YxJzmRn5H();
			printtarget = "";
			filenamecol = "";
			path = "";
			wordmodel = "";
			excelfilename = "";
			InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void button1_Click(object sender, EventArgs e)
		{
			this.printtarget = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22280);
			base.Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void button2_Click(object sender, EventArgs e)
		{
			this.printtarget = "";
			base.Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void printtoprinter_Click(object sender, EventArgs e)
		{
			this.printtarget = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6742);
			base.Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private int getTitleRow()
		{
			int i = 0;
			bool flag = false;
			int result = -1;
			while (i < this.dataGridView1.Rows.Count)
			{
				DataGridViewRow dataGridViewRow = this.dataGridView1.Rows[i];
				int num = 4;
				int num2 = 0;
				if (num > this.dataGridView1.ColumnCount)
				{
					num = this.dataGridView1.ColumnCount;
				}
				for (int j = 0; j < num; j++)
				{
					if (dataGridViewRow.Cells[j].Value != null && dataGridViewRow.Cells[j].Value.ToString() != "")
					{
						num2++;
						if (result == -1 && j == 0)
						{
							result = i;
						}
					}
				}
				if (num2 >= 2)
				{
					flag = true;
					break;
				}
				i++;
			}
			if (flag)
			{
				return i;
			}
			if (result != -1)
			{
				return result;
			}
			return -1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnModifyFile_Click(object sender, EventArgs e)
		{
			int num = this.getTitleRow();
			if (num >= 0 && this.dataGridView1.RowCount > num + 1)
			{
				this.firstrow = this.dataGridView1.Rows[num + 1];
			}
			int num2 = num;
			string text = this.wordmodel;
			if (num2 >= 0)
			{
				DataGridViewRow dataGridViewRow = this.dataGridView1.Rows[num2];
				int num3 = this.dataGridView1.ColumnCount;
				for (int j = 0; j < num3; j++)
				{
					if (dataGridViewRow.Cells[j].Value != null)
					{
						string text2 = dataGridViewRow.Cells[j].Value.ToString();
						if (text2 != "")
						{
							string text3 = "";
							if (j < 26)
							{
								text3 = Convert.ToString(Convert.ToChar(j + 65));
							}
							else
							{
								int num4 = j + 1;
								int num5 = num4 / 26;
								int num6 = num4 % 26;
								if (num6 == 0)
								{
									num5--;
									num6 = 26;
								}
								text3 = Convert.ToChar(num5 + 64).ToString() + Convert.ToChar(num6 + 64).ToString();
							}
							string str = text3 + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6896) + text2;
							text = text + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6966) + str;
						}
					}
				}
			}
			Clipboard.SetDataObject(text, true);
			Process.Start(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51604));
			this.btnModifyFile.Enabled = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnSelectFile_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51632);
			if (openFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			this.wordmodel = openFileDialog.FileName;
			this.txtfilename.Text = this.wordmodel;
			this.btnModifyFile.Enabled = true;
			this.btnpreview.Enabled = true;
			this.btnSaveToFile.Enabled = true;
			this.btnprinttoprinter.Enabled = true;
			this.btnInsertByHand.Enabled = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Fmwordprint_Load(object sender, EventArgs e)
		{
			this.txtfilename.Text = this.wordmodel;
			if (this.wordmodel != "")
			{
				this.btnModifyFile.Enabled = true;
				this.btnpreview.Enabled = true;
				this.btnSaveToFile.Enabled = true;
				this.btnprinttoprinter.Enabled = true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnSaveToFile_Click(object sender, EventArgs e)
		{
			this.printtarget = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22240);
			if (this.txtfilenamecolum.Text == "")
			{
				MessageBox.Show(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51704));
				return;
			}
			this.filenamecol = this.txtfilenamecolum.Text;
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			folderBrowserDialog.Description = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51726);
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				this.path = folderBrowserDialog.SelectedPath;
			}
			else
			{
				return;
			}
			base.Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnSelect_Click(object sender, EventArgs e)
		{
			this.formmain.selectprint_word();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void label2_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnInsertByHand_Click(object sender, EventArgs e)
		{
			if (this.txtfilename.Text == "")
			{
				MessageBox.Show(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51750));
				return;
			}
			Process.Start(this.txtfilename.Text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.btnpreview = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.txtfilenamecolum = new System.Windows.Forms.TextBox();
			this.btnprinttoprinter = new System.Windows.Forms.Button();
			this.btnSaveToFile = new System.Windows.Forms.Button();
			this.btnModifyFile = new System.Windows.Forms.Button();
			this.txtfilename = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.btnSelectFile = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.btnSelect = new System.Windows.Forms.Button();
			this.btnInsertByHand = new System.Windows.Forms.Button();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// btnpreview
			// 
			this.btnpreview.Enabled = false;
			this.btnpreview.Image = global::LORNETIA.Properties.Resources.Zoom;
			this.btnpreview.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnpreview.Location = new System.Drawing.Point(450, 272);
			this.btnpreview.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51776);
			this.btnpreview.Size = new System.Drawing.Size(139, 42);
			this.btnpreview.TabIndex = 2;
			this.btnpreview.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31894);
			this.btnpreview.UseVisualStyleBackColor = true;
			this.btnpreview.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(609, 272);
			this.button2.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10748);
			this.button2.Size = new System.Drawing.Size(138, 42);
			this.button2.TabIndex = 3;
			this.button2.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11708);
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(257, 348);
			this.label1.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10470);
			this.label1.Size = new System.Drawing.Size(161, 18);
			this.label1.TabIndex = 4;
			this.label1.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51800);
			// 
			// txtfilenamecolum
			// 
			this.txtfilenamecolum.Location = new System.Drawing.Point(423, 343);
			this.txtfilenamecolum.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51826);
			this.txtfilenamecolum.Size = new System.Drawing.Size(38, 27);
			this.txtfilenamecolum.TabIndex = 5;
			this.txtfilenamecolum.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(152);
			// 
			// btnprinttoprinter
			// 
			this.btnprinttoprinter.Enabled = false;
			this.btnprinttoprinter.Image = global::LORNETIA.Properties.Resources.Print;
			this.btnprinttoprinter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnprinttoprinter.Location = new System.Drawing.Point(82, 270);
			this.btnprinttoprinter.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51862);
			this.btnprinttoprinter.Size = new System.Drawing.Size(155, 47);
			this.btnprinttoprinter.TabIndex = 6;
			this.btnprinttoprinter.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(25398);
			this.btnprinttoprinter.UseVisualStyleBackColor = true;
			this.btnprinttoprinter.Click += new System.EventHandler(this.printtoprinter_Click);
			// 
			// btnSaveToFile
			// 
			this.btnSaveToFile.Enabled = false;
			this.btnSaveToFile.Image = global::LORNETIA.Properties.Resources.Save;
			this.btnSaveToFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSaveToFile.Location = new System.Drawing.Point(265, 270);
			this.btnSaveToFile.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51900);
			this.btnSaveToFile.Size = new System.Drawing.Size(158, 47);
			this.btnSaveToFile.TabIndex = 7;
			this.btnSaveToFile.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51930);
			this.btnSaveToFile.UseVisualStyleBackColor = true;
			this.btnSaveToFile.Click += new System.EventHandler(this.btnSaveToFile_Click);
			// 
			// btnModifyFile
			// 
			this.btnModifyFile.Enabled = false;
			this.btnModifyFile.Image = global::LORNETIA.Properties.Resources.Edit_page;
			this.btnModifyFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnModifyFile.Location = new System.Drawing.Point(686, 82);
			this.btnModifyFile.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51948);
			this.btnModifyFile.Size = new System.Drawing.Size(342, 40);
			this.btnModifyFile.TabIndex = 8;
			this.btnModifyFile.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51978);
			this.btnModifyFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnModifyFile.UseVisualStyleBackColor = true;
			this.btnModifyFile.Click += new System.EventHandler(this.btnModifyFile_Click);
			// 
			// txtfilename
			// 
			this.txtfilename.Location = new System.Drawing.Point(172, 44);
			this.txtfilename.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(52020);
			this.txtfilename.ReadOnly = true;
			this.txtfilename.Size = new System.Drawing.Size(383, 27);
			this.txtfilename.TabIndex = 9;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(68, 46);
			this.label2.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11202);
			this.label2.Size = new System.Drawing.Size(89, 18);
			this.label2.TabIndex = 10;
			this.label2.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(52046);
			this.label2.Click += new System.EventHandler(this.label2_Click);
			// 
			// btnSelectFile
			// 
			this.btnSelectFile.Image = global::LORNETIA.Properties.Resources.Open_file;
			this.btnSelectFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSelectFile.Location = new System.Drawing.Point(558, 39);
			this.btnSelectFile.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(52064);
			this.btnSelectFile.Size = new System.Drawing.Size(208, 34);
			this.btnSelectFile.TabIndex = 11;
			this.btnSelectFile.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(52094);
			this.btnSelectFile.UseVisualStyleBackColor = true;
			this.btnSelectFile.Click += new System.EventHandler(this.btnSelectFile_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3144), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label3.Location = new System.Drawing.Point(85, 93);
			this.label3.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11176);
			this.label3.Size = new System.Drawing.Size(557, 15);
			this.label3.TabIndex = 12;
			this.label3.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(52120);
			// 
			// btnSelect
			// 
			this.btnSelect.Location = new System.Drawing.Point(82, 215);
			this.btnSelect.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(52198);
			this.btnSelect.Size = new System.Drawing.Size(341, 36);
			this.btnSelect.TabIndex = 13;
			this.btnSelect.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(52220);
			this.btnSelect.UseVisualStyleBackColor = true;
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// btnInsertByHand
			// 
			this.btnInsertByHand.Location = new System.Drawing.Point(686, 154);
			this.btnInsertByHand.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(52248);
			this.btnInsertByHand.Size = new System.Drawing.Size(342, 34);
			this.btnInsertByHand.TabIndex = 15;
			this.btnInsertByHand.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(52282);
			this.btnInsertByHand.UseVisualStyleBackColor = true;
			this.btnInsertByHand.Click += new System.EventHandler(this.btnInsertByHand_Click);
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(7, 154);
			this.textBox1.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10518);
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(650, 27);
			this.textBox1.TabIndex = 16;
			this.textBox1.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(52318);
			// 
			// Fmwordprint
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1094, 418);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.btnInsertByHand);
			this.Controls.Add(this.btnSelect);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.btnSelectFile);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtfilename);
			this.Controls.Add(this.btnModifyFile);
			this.Controls.Add(this.btnSaveToFile);
			this.Controls.Add(this.btnprinttoprinter);
			this.Controls.Add(this.txtfilenamecolum);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.btnpreview);
			this.Font = new System.Drawing.Font(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3144), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(52420);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(52446);
			this.Load += new System.EventHandler(this.Fmwordprint_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		public string printtarget;
		public string filenamecol;
		public string path;
		public string wordmodel;
		public string excelfilename;
		public CustomDataGridView dataGridView1;
		public DataGridViewRow firstrow;
		public Formmain formmain;
		private IContainer components;
		private Button btnpreview;
		private Button button2;
		private Label label1;
		private TextBox txtfilenamecolum;
		private Button btnprinttoprinter;
		private Button btnSaveToFile;
		private Button btnModifyFile;
		private TextBox txtfilename;
		private Label label2;
		private Button btnSelectFile;
		private Label label3;
		private Button btnSelect;
		private Button btnInsertByHand;
		private TextBox textBox1;
	}
}
