/*
 * Draws a staff picture from an embedded GIF and places a circle for each note in DataSource, at a
 * height taken from its pitch. Notes whose pitch class is 1, 3, 6, 8 or 10 get a sharp sign beside
 * them. The first note uses RootColor and the rest use OtherColor. A pen and brush are created and
 * disposed for each note.
 */
using System.Drawing;
using System.Windows.Forms;

using SyriLio.Core;
using SyriLio.Controls;
 
namespace SyriLio.Controls {
    public class StaffView : Control {
        private NoteCollection dataSource=new NoteCollection();
        private Bitmap b=new Bitmap(typeof(StaffView).Assembly.GetManifestResourceStream("SyriLio.Controls.StaffView.gif"));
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
			// Reading also schedules a repaint, so changes made to the returned collection show on
			// the next paint.
			get{			this.Invalidate();
							return dataSource;	
			}
			set	{dataSource = value;this.Invalidate();}
		}
        
		public StaffView() 
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint,true); //Prevents flickering
        }

		protected override void Dispose(bool disposing) {
			if(disposing) b.Dispose();
			base.Dispose(disposing);
		}

		protected override void OnPaint(PaintEventArgs e) 
        {
            DrawControl(e);
            DrawData(e);
            
            base.OnPaint(e);
        }

        private void DrawControl(PaintEventArgs e)
        {
            e.Graphics.DrawImage(b,0,0);
            this.Size=b.Size;
        }
        
        private void DrawData(PaintEventArgs e)
        {
            Pen p1;
            Brush b1;
			int k=0;
			foreach (Note a in dataSource) 
			{
				if(k==0)
				{
					p1=new System.Drawing.Pen(rootColor);
					b1=new System.Drawing.SolidBrush(rootColor);
				}
				else
				{
                    p1 = new System.Drawing.Pen(otherColor);
					b1=new System.Drawing.SolidBrush(otherColor);
				}
                int z=45; //y-Position of C4
				
				int p=a.ToPlanar();
				p=p-48; //Start Position - C4
                
				int x=45; //x-Position
                // Adding 12 before the second modulo keeps the pitch class in 0..11 when p is
                // negative, for notes below the start position.
                int i=(p%12+12)%12;//pitch class
				int y=z; //y-Position
				// Positions from 5 upward sit 5 pixels higher, and every two steps then rise 5
				// pixels. For example, p=7 gives y=45-5-15=25. For p=-3, integer division
				// truncates toward zero, so y=45+5=50.
				if(p>=5)y-=5;

				if((i==1)||(i==3)||(i==6)||(i==8)||(i==10))
				{
					y-=((p/2)*5);
					// The sharp sign is drawn at x=33, to the left of the circle at x=45.
					e.Graphics.DrawString("#",Font,b1,33,y);					
				}
				else
				{ 
					y-=((p/2)*5);
				}
				e.Graphics.DrawEllipse(p1,x,y,10,10);
				k++;
				p1.Dispose();
				b1.Dispose();
			}
		}
    }
}
