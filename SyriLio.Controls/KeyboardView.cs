/*
 * Draws a fixed keyboard picture from an embedded GIF, then writes the name of each note in
 * DataSource over it. The first note is drawn in RootColor and every later one in OtherColor.
 * OnPaint draws the picture before the labels, so the labels stay on top. Setting DataSource
 * repaints the control.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

using SyriLio.Core;
 
namespace SyriLio.Controls {
    public class KeyboardView : Control {
        private NoteCollection dataSource=new NoteCollection();
		private Color rootColor = Color.Black;
        private Color otherColor = Color.Red;

		public Color RootColor
		{
			get{return rootColor;}
			set	{rootColor = value;}
		}

		public Color OtherColor
		{
			get{return otherColor;}
			set	{otherColor = value;}
		}

		public NoteCollection DataSource
		{
			get{return dataSource;}
			set	{dataSource = value;this.Invalidate();}
		}
        
		/// <summary>
		/// Keyboard picture, loaded from the assembly resources in the constructor and disposed
		/// together with the control.
		/// </summary>
		private Bitmap b;
        
        public KeyboardView() {
            SetStyle(ControlStyles.AllPaintingInWmPaint, true); //Don't flicker
            const string ResourceName = "SyriLio.Controls.KeyboardView.gif";
            System.IO.Stream s = GetType().Assembly.GetManifestResourceStream(ResourceName);
            b = new Bitmap(s);
        }

		protected override void Dispose(bool disposing) {
			if(disposing) b.Dispose();
			base.Dispose(disposing);
		}

		protected override void OnPaint(PaintEventArgs e)  {
            DrawControl(e);
            DrawData(e);
            base.OnPaint(e);
        }

		private void DrawControl(PaintEventArgs e) {
            e.Graphics.DrawImage(b,0,0);
            // The control takes the picture's size on every paint.
            this.Size=b.Size;
        }
        
        private void DrawData(PaintEventArgs e) {
			if (dataSource!=null && dataSource.Count>0)	{
			int k=0;
			foreach (Note a in dataSource) {
                // Positions wrap every 24, so the keyboard holds two runs of twelve. Each step
                // moves 15 pixels right, plus 15 more from 5, 12 and 17 upward. For example, p=13
                // gives 195+15+15=225, and the label is drawn at x=231.
                int p=a.ToPlanar()%24;
                int h=p*15;
                int v=100;
				System.Drawing.SolidBrush clr;

				if(p>=5)h+=15;
				if(p>=12)h+=15;
				if(p>=17)h+=15;
				// These positions are drawn at y=70, 30 pixels above the rest.
				if ((p == 1) || (p == 3) || (p == 6) || (p == 8) || (p == 10) || (p == 13) || (p == 15) || (p == 18) ||(p == 20) || (p == 22))
                    v=70;

				if(k==0) clr=new System.Drawing.SolidBrush(rootColor);
				else clr=new System.Drawing.SolidBrush(otherColor);

                e.Graphics.DrawString(a.ToString(),this.Font,clr,h+6,v);
				k++;
				clr.Dispose();
			}
			}		
        }        
    }
}
