/*
 * Main window of the ear-training program. Each button opens its exercise window alongside this
 * one, and a shared MISV.Helper is asked at every chord or scale click whether the trial is over,
 * which picks the full exercise or its trial screen. Buy hands the purchase to the same helper and
 * reports its outcome in a message box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WinEBP.Subforms;

namespace WinEBP
{
	/// <summary>
	/// Main window: opens each exercise, and Buy. Once the trial is over the chord and scale
	/// exercises open their trial screens instead.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnInterval;
		private System.Windows.Forms.Button btnChord;
		private System.Windows.Forms.Button btnScale;
		private System.Windows.Forms.Button btnBuy;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private MISV.Helper helper = new MISV.Helper();

		public frmMain()
		{
			InitializeComponent();
		}

		[STAThread]
		static void Main()
		{
			Application.Run(new frmMain());
		}

		private void InitializeComponent()
		{
			this.btnInterval = new System.Windows.Forms.Button();
			this.btnChord = new System.Windows.Forms.Button();
			this.btnScale = new System.Windows.Forms.Button();
			this.btnBuy = new System.Windows.Forms.Button();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.SuspendLayout();
			// 
			// btnInterval
			// 
			this.btnInterval.Location = new System.Drawing.Point(16, 16);
			this.btnInterval.Name = "btnInterval";
			this.btnInterval.Size = new System.Drawing.Size(120, 28);
			this.btnInterval.TabIndex = 0;
			this.btnInterval.Text = "Interval";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnInterval, true);
			this.btnInterval.Click += new System.EventHandler(this.btnInterval_Click);
			// 
			// btnChord
			// 
			this.btnChord.Location = new System.Drawing.Point(16, 52);
			this.btnChord.Name = "btnChord";
			this.btnChord.Size = new System.Drawing.Size(120, 28);
			this.btnChord.TabIndex = 1;
			this.btnChord.Text = "Chord";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnChord, true);
			this.btnChord.Click += new System.EventHandler(this.btnChord_Click);
			// 
			// btnScale
			// 
			this.btnScale.Location = new System.Drawing.Point(16, 88);
			this.btnScale.Name = "btnScale";
			this.btnScale.Size = new System.Drawing.Size(120, 28);
			this.btnScale.TabIndex = 2;
			this.btnScale.Text = "Scale";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnScale, true);
			this.btnScale.Click += new System.EventHandler(this.btnScale_Click);
			// 
			// btnBuy
			// 
			this.btnBuy.Location = new System.Drawing.Point(16, 136);
			this.btnBuy.Name = "btnBuy";
			this.btnBuy.Size = new System.Drawing.Size(120, 28);
			this.btnBuy.TabIndex = 3;
			this.btnBuy.Text = "Buy";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnBuy, true);
			this.btnBuy.Click += new System.EventHandler(this.btnBuy_Click);
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Lavender;
			this.ClientSize = new System.Drawing.Size(152, 180);
			this.Controls.Add(this.btnInterval);
			this.Controls.Add(this.btnChord);
			this.Controls.Add(this.btnScale);
			this.Controls.Add(this.btnBuy);
			this.Name = "frmMain";
			this.Text = "Ear Training";
			this.ResumeLayout(false);
		}

		private void btnInterval_Click(object sender, System.EventArgs e)
		{
			// Show rather than ShowDialog, so this window stays usable and several exercise
			// windows can be open at once; the interval exercise is never checked against the
			// trial.
			new frmInterval().Show();
		}

		private void btnChord_Click(object sender, System.EventArgs e)
		{
			// The trial is checked afresh on each click, so a trial that ends while this window is
			// open takes effect at the next click.
			if(helper.IsExpired())
				new frmChordTrial().Show();
			else
				new frmChord().Show();
		}

		private void btnScale_Click(object sender, System.EventArgs e)
		{
			if(helper.IsExpired())
				new frmScaleTrial().Show();
			else
				new frmScale().Show();
		}

		private void btnBuy_Click(object sender, System.EventArgs e)
		{
			// Only a message follows either outcome; no button or window is changed here.
			if(helper.Buy())
				MessageBox.Show("Thank you for your purchase.");
			else
				MessageBox.Show("The purchase was cancelled.");
		}
	}
}
