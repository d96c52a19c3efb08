/*
 * Records spacebar taps as millisecond offsets from the moment Start was pressed. Once End is
 * pressed, it draws each tap as a short red tick scaled across the control's width. Start and End
 * are wired to two child buttons. Taps are taken only while Active is true, and ticks are drawn
 * only while it is false. The constructor also fills dataSource with three sample notes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using SyriLio.Core;
 
namespace SyriLio.Controls {
	public class RhythmBar : Control   {
        private NoteCollection dataSource=new NoteCollection();
        private DateTime startTime;
		private bool Active = false;
		ArrayList taps = new ArrayList();
        public RhythmBar()  {
            //Control Buttons
            Button btnStart = new Button();
			btnStart.Text="Start";
			btnStart.Click+=new EventHandler(btnStart_Click);
			btnStart.Location=new Point(0,0);
			Button btnEnd = new Button();
			btnEnd.Text="End";
			btnEnd.Click+=new EventHandler(btnEnd_Click);
			btnEnd.Location=new Point(80,0);
			this.Controls.Add(btnEnd);
			this.Controls.Add(btnStart);

            
            Note an = new Note(Key.C,4);
			an.DeltaTime=0;
			an.Duration=4;
            dataSource.Add(an);
			
			an = new Note(Key.CS,4);
			an.DeltaTime=120;
			an.Duration=4;
            dataSource.Add(an);

            an = new Note(Key.EF,4);
			an.DeltaTime=120;
			an.Duration=4;
            dataSource.Add(an);
        }

		public void Start()	{
            Active = true;
            taps.Clear();
            // Tap times are measured from this moment. The previous run's taps are cleared, so the
            // ticks show one run only.
            startTime=System.DateTime.Now;
			this.Invalidate();
		}

		public void End() {
            Active = false;
           
            this.Invalidate();
        }

		protected override void OnPaint(PaintEventArgs e)
		{
			if(!Active) {
				int max=GetMax(taps);
				double latest=Convert.ToDouble(max);

				foreach(int ms in taps) {
                    double tap=Convert.ToDouble(ms);
                    // The latest tap lands at Width-1. With taps of 500 and 1000 ms and a width of
                    // 200, x is 99 and 199.
                    double x=(tap/latest)*this.Width-1;
					int ix=Convert.ToInt32(x);
					e.Graphics.DrawLine(System.Drawing.Pens.Red,ix,30,ix,40);
				}
			}
			base.OnPaint(e);
		}
		
		private int GetMax(ArrayList al)
		{
			int max = 0;
			foreach(int ms in al) {if(ms>max)max=ms;}
			return max;
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if(Active)
			{
				if(e.KeyChar==' ') {
                    TimeSpan ts=DateTime.Now-startTime;

                    // Invariant culture makes '.' the decimal separator, so cutting at it keeps
                    // the whole milliseconds: 1234.56 becomes 1234.
                    string elapsed = ts.TotalMilliseconds.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    int indx=elapsed.IndexOf('.');
                    if(indx!=-1)elapsed = elapsed.Substring(0,elapsed.IndexOf('.'));

                    int ms=int.Parse(elapsed);
					taps.Add(ms);
					this.Focus();
				}
				base.OnKeyPress (e);
			}
		}
		private void btnStart_Click(object sender, System.EventArgs e)
		{
			Start();
			
			// Focus moves from the button to this control, so spacebar presses reach OnKeyPress.
			this.Focus();
		}

		private void btnEnd_Click(object sender, System.EventArgs e)
		{
			End();
		}
    }    
}
