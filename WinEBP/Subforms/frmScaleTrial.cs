using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WinEBP.Subforms
{
	/// <summary>
	/// Summary description for frmScaleTrial.
	/// </summary>
	public class frmScaleTrial : System.Windows.Forms.Form
	{
		/// <summary>
		/// Static preview form with one picture and no handlers. The 800 by 500 picture starts just
		/// off the top-left corner and exceeds the 792 by 466 client area, so it covers the whole
		/// form.
		/// </summary>
		private System.Windows.Forms.PictureBox pictureBox2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmScaleTrial()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmScaleTrial));
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(-3, -1);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(800, 500);
			this.pictureBox2.TabIndex = 0;
			this.pictureBox2.TabStop = false;
			// 
			// frmScaleTrial
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(792, 466);
			this.Controls.Add(this.pictureBox2);
			this.Name = "frmScaleTrial";
			this.Text = "frmChordTrial";
			this.ResumeLayout(false);

		}
		#endregion

	}
}
