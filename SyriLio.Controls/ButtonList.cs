/*
 * Builds a vertical stack of chord rows from a list of ButtonListData, each row a wide button
 * showing the item's text and a narrow play button, both tagged with the same Chord. Setting
 * DataSource throws away the old rows and builds new ones. Clicks and mouse entries are passed on
 * through the control's own events with the button as sender, so handlers can read the Chord from
 * its Tag. With AutoSize on, the control is resized after each rebuild to fit the rows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Skybound.VisualStyles;
using SyriLio.Core;

namespace SyriLio.Controls
{
	/// <summary>
	/// A vertical list of chord buttons, each with a play button beside it.
	/// </summary>
	public class ButtonList : System.Windows.Forms.Control
	{
		ArrayList dataSource;
		Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
		/// <summary>
		/// Number of rows built by the last AddButtons; it stays 0 until a DataSource is set.
		/// </summary>
		public int Count = 0;
		private bool autoSize = true;
		public ArrayList DataSource
		{
			set
			{
				dataSource = value;
				AddButtons();
			}
			get
			{
				return dataSource;
			}			
		}

		[Category("Appearance"),
		Description("Specifies whether the control sets its own size."),
		DefaultValue(true)]
		public bool AutoSize
		{
			// Changing this does not resize the control by itself; the new value is used at the
			// next AddButtons.
			set
			{
				this.autoSize = value;
			}
			get
			{
				return this.autoSize;
			}
		}

		public delegate void ButtonClickedEventHandler(object sender, System.EventArgs e);
		[Category("ButtonList"),
		Description("TODO.")]
		public event ButtonClickedEventHandler ButtonClicked;

		public delegate void PlayClickedEventHandler(object sender, System.EventArgs e);
		public event PlayClickedEventHandler PlayClicked;

		public delegate void ButtonEnteredEventHandler(object sender, System.EventArgs e);
		public event ButtonEnteredEventHandler ButtonEntered;

		public ButtonList()
		{
			visualStyleProvider1.SetVisualStyleSupport(this, true);
			// Count is 0 and DataSource is null here, so the height is 0 and AddButtons adds
			// nothing; rows appear only once DataSource is set.
			if (AutoSize)
			{
				this.Size = new Size(120, Count * 24);
			}
			AddButtons();
		}

		private void ButtonList_Click(object sender, System.EventArgs e)
		{
			if (ButtonClicked != null)
			{
				ButtonClicked(sender, e);
			}
		}

		private void Play_Click(object sender, System.EventArgs e)
		{		
			if (PlayClicked != null)
			{
				PlayClicked(sender, e);
			}
		}

		private void AddButtons()
		{			
			if(this.DataSource!=null)
			{				
				// Buttons of an earlier DataSource are disposed, which takes them off the list.
				while (this.Controls.Count > 0) this.Controls[0].Dispose();
				int i = 0;
				foreach(ButtonListData bld in this.DataSource)
				{					
					Button btn = new Button();
					visualStyleProvider1.SetVisualStyleSupport(btn, true);
					btn.Name = bld.Name;
					btn.Text = bld.Text;
					// Both buttons of a row share this Chord, built on G in octave 4 with the
					// formula looked up by the item's Tag.
					Engine e = Engine.GetInstance();
					Chord c = new Chord(new Note(Key.G, 4), e.ChordFormulas[bld.Tag]);
					btn.Tag = c;
					// Rows are 28 pixels apart, so row i=2 starts at y=56, and the play button
					// sits just right of the 120-pixel chord button.
					btn.Location = new Point( 0, i * 28);
					btn.Width = 120;
					btn.Height = 28;
					btn.Click +=new EventHandler(ButtonList_Click);
					btn.MouseEnter +=new EventHandler(btn_MouseEnter);
					Button btnPlay = new Button();
					visualStyleProvider1.SetVisualStyleSupport(btnPlay, true);
					btnPlay.Name = bld.Name;
					btnPlay.Text = "?";
					btnPlay.Tag = c;					
					btnPlay.Location = new Point( 120, i * 28);
					btnPlay.Width = 24;
					btnPlay.Height = 28;
					btnPlay.Click +=new EventHandler(Play_Click);					
					this.Controls.Add(btn);
					this.Controls.Add(btnPlay);
					i++;
				}
				// The rows are counted now, so AutoSize fits all of them and their play buttons.
				Count = i;
				if (AutoSize)
				{
					// 144 is the 120-pixel chord button plus the 24-pixel play button, so 3 rows
					// give a size of 144 by 84.
					this.Size = new Size(144, Count * 28);
				}
			}		
		}

		public ComboBox cmb;

		private void btn_MouseEnter(object sender, System.EventArgs e)
		{
			if (ButtonEntered != null)
			{
				ButtonEntered(sender, e);
			}			
		}
	}
	
	public class ButtonListEventArgs : System.EventArgs
	{
		public NoteCollection Notes;


		public ButtonListEventArgs(NoteCollection notes)
		{
			Notes = notes;
		}
	}
}
