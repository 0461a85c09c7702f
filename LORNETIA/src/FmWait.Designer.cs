using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace LORNETIA
{
	public class FmWait : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public FmWait()
		{
			cH8IXcwQY4Peh2qpAn.xrUtBVoaXtCT6B0w6a.SlM4YxJzmRn5H();
			InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.lbltip = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lbltip
			// 
			this.lbltip.AutoSize = true;
			this.lbltip.Font = new System.Drawing.Font(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3144), 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lbltip.Location = new System.Drawing.Point(182, 53);
			this.lbltip.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51522);
			this.lbltip.Size = new System.Drawing.Size(208, 21);
			this.lbltip.TabIndex = 0;
			this.lbltip.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51538);
			// 
			// FmWait
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(608, 126);
			this.ControlBox = false;
			this.Controls.Add(this.lbltip);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51578);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51594);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		
		private IContainer components;
		public Label lbltip;
	}
}
