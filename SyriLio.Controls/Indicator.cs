/*
 * Shows a right and a wrong picture side by side and lights one of them to mark an answer. Four
 * bitmaps are loaded from embedded resources when the control is built and freed on Dispose.
 * Setting Answer clears the greyed state and calls Redraw, which blinks the chosen picture by
 * showing the grey image, repainting, sleeping BlinkSpeed milliseconds on the calling thread and
 * then showing the lit image. Setting GreyedOut also redraws, and even when greyed the blink runs
 * before both pictures are set grey.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using SyriLio.Core;

namespace SyriLio.Controls
{
	/// <summary>
	/// Shows whether an answer was right or wrong.
	/// </summary>
	public class Indicator : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.PictureBox pbWrong;
		private System.Windows.Forms.PictureBox pbRight;
		private bool greyedOut = true;
		private Bitmap RightSelected, RightGrey, WrongSelected, WrongGrey;
		private bool answer;
		
		private System.ComponentModel.Container components = null;
		
		public bool GreyedOut
		{
			set
			{				
				this.greyedOut = value;
				this.Redraw();
			}
			get
			{
				return greyedOut;
			}
		}

		public bool Answer
		{
			set
			{
				this.answer = value;
				// Sets the field rather than GreyedOut so that Redraw runs once instead of twice.
				greyedOut = false;
				this.Redraw();
			}
			get
			{
				return answer;
			}
		}
		/// <summary>
		/// Milliseconds that Redraw blocks between the grey and lit images, so the default freezes
		/// the UI for 200 ms on each redraw.
		/// </summary>
		public int BlinkSpeed = 200;
		public int BlinkCount = 1;

		public Indicator()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			string resource = "SyriLio.Controls.RightSelected.gif";
			Stream imageStream = this.GetType().Assembly.GetManifestResourceStream(resource);
			RightSelected = new Bitmap(imageStream);
			resource = "SyriLio.Controls.RightGrey.gif";
			imageStream = this.GetType().Assembly.GetManifestResourceStream(resource);
			RightGrey = new Bitmap(imageStream);
			resource = "SyriLio.Controls.WrongSelected.gif";
			imageStream = this.GetType().Assembly.GetManifestResourceStream(resource);
			WrongSelected = new Bitmap(imageStream);
			resource = "SyriLio.Controls.WrongGrey.gif";
			imageStream = this.GetType().Assembly.GetManifestResourceStream(resource);
			WrongGrey = new Bitmap(imageStream);
		}
	
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				RightSelected.Dispose();
				RightGrey.Dispose();
				WrongSelected.Dispose();
				WrongGrey.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Indicator));
			this.pbWrong = new System.Windows.Forms.PictureBox();
			this.pbRight = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// pbWrong
			// 
			this.pbWrong.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbWrong.BackgroundImage")));
			this.pbWrong.Location = new System.Drawing.Point(56, 0);
			this.pbWrong.Name = "pbWrong";
			this.pbWrong.Size = new System.Drawing.Size(52, 52);
			this.pbWrong.TabIndex = 9;
			this.pbWrong.TabStop = false;
			// 
			// pbRight
			// 
			this.pbRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbRight.BackgroundImage")));
			this.pbRight.Location = new System.Drawing.Point(0, 0);
			this.pbRight.Name = "pbRight";
			this.pbRight.Size = new System.Drawing.Size(52, 52);
			this.pbRight.TabIndex = 8;
			this.pbRight.TabStop = false;
			// 
			// Indicator
			// 
			this.Controls.Add(this.pbWrong);
			this.Controls.Add(this.pbRight);
			this.Name = "Indicator";
			this.Size = new System.Drawing.Size(112, 56);
			this.ResumeLayout(false);

		}
		#endregion
	
		public void Redraw()
		{
			if (answer)
			{
				pbRight.Image = RightGrey;				
				// Refresh paints the grey image at once; without it the sleep would pass before
				// the screen showed any change.
				pbRight.Refresh();
				Thread.Sleep(BlinkSpeed);
				pbRight.Image = RightSelected;
				pbWrong.Image = WrongGrey;
			}
			else
			{				
				pbWrong.Image = WrongGrey;				
				pbWrong.Refresh();
				Thread.Sleep(BlinkSpeed);
				pbWrong.Image = WrongSelected;								
				pbRight.Image = RightGrey;	
			}
			if(GreyedOut)
			{
				pbRight.Image = RightGrey;				
				pbRight.Refresh();
				pbWrong.Image = WrongGrey;				
				pbWrong.Refresh();
			}			
		}
	}

	public class IntervalEventArgs : System.EventArgs
	{
		public Interval Interval;


		public IntervalEventArgs(Interval interval)
		{
			Interval = interval;
		}
	}
}
