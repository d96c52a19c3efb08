/*
 * Builds a column of scale rows from a list of ButtonListData. Each row has a 120-pixel scale
 * button with a 24-pixel play button beside it. Both buttons in a row carry the same Scale in Tag,
 * so handlers of ButtonClicked, ButtonEntered and PlayClicked can take it from the sender. The
 * control raises these events by forwarding the buttons' Click and MouseEnter events. Rows are
 * built whenever DataSource is set, and the control resizes to fit them when AutoSize is true.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SyriLio.Core;
using Skybound.VisualStyles;

namespace SyriLio.Controls {
	public class ScaleButtonList : Control {
		/// <summary>
		/// Number of rows built by the last AddButtons; it stays zero until a non-null DataSource
		/// is set.
		/// </summary>
		public int Count=0;


		private ArrayList dataSource;
		#region DelegateDeclarations
		public delegate void ButtonClickedEventHandler(object sender,EventArgs e);
		public delegate void PlayClickedEventHandler(object sender,EventArgs e);
		public delegate void ButtonEnteredEventHandler(object sender,EventArgs e);
		#endregion
		#region Events
		/// <summary>
		/// Backing delegates for the custom event accessors. Each is null while no handler is
		/// attached, and the raise methods check for that.
		/// </summary>
		private ButtonClickedEventHandler m_OnButtonClick;
		private PlayClickedEventHandler m_OnPlayClick;
		private ButtonEnteredEventHandler m_OnButtonEnter;
		#endregion
		#region EventDeclarations
		[Category("ButtonList"),Description("TODO.")]
		public event ButtonClickedEventHandler ButtonClicked
		{
			add { m_OnButtonClick += value; }
			remove { m_OnButtonClick -= value; }
		}

		public event PlayClickedEventHandler PlayClicked
		{
			add { m_OnPlayClick+= value; }
			remove { m_OnPlayClick-= value; }
		}
		
		public event ButtonEnteredEventHandler ButtonEntered
		{
			add { m_OnButtonEnter+= value; }
			remove { m_OnButtonEnter-= value; }
		}
		#endregion


		
		public System.Windows.Forms.ComboBox cmb;

		
		[Description("Specifies whether the control sets its own size."),
		Category("Appearance"),
		DefaultValue(true)
		]
		public bool AutoSize {
			get { return this.autoSize; }
			set { this.autoSize = value; }
		}
		
		public ArrayList DataSource
		{
			set
			{
				dataSource=value;
				// AddButtons replaces the buttons of an earlier DataSource.
				AddButtons();
			}

			get{return dataSource;}
		}

		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
		private bool autoSize = true;

		public ScaleButtonList()
		{
			visualStyleProvider1.SetVisualStyleSupport(this, true);

			//Set size
			if(AutoSize)
				this.Size=new Size(120,Count*24);

			// DataSource is still null here, so this builds nothing, and the size set above has a
			// height of zero.
			AddButtons();
		}

		private void ButtonList_Click(object sender,EventArgs e)
		{
			if(m_OnButtonClick!=null)
				m_OnButtonClick(sender,e);
		}

		private void Play_Click(object sender,EventArgs e)
		{
			if(m_OnPlayClick!=null)
				m_OnPlayClick(sender,e);
	}
		
		private void AddButtons()
		{
			if(DataSource!=null)
			{
				// Buttons of an earlier DataSource are disposed, which takes them off the list.
				while (this.Controls.Count > 0) this.Controls[0].Dispose();
				int i=0;
				
				// Every entry must be a ButtonListData, or the foreach cast throws.
				foreach(ButtonListData bld in DataSource)
				{
					//Scale button	
					Button btn = new Button();
	
					visualStyleProvider1.SetVisualStyleSupport(btn, true);

					btn.Name = bld.Name;
					btn.Text = bld.Text;
					
					Engine eng = Engine.GetInstance();
					// Every scale is rooted at Key.C in octave 4, and bld.Tag selects the formula
					// from ScaleFormulas.
					Scale s = new Scale(new Note(Key.C,4),eng.ScaleFormulas[bld.Tag]);
					btn.Tag=s;
					// Rows sit 28 pixels apart, so the third row (i=2) starts at y=56.
					btn.Location=new Point(0,i*28);
					btn.Width=120;
					btn.Height=28;
					btn.Click+=new EventHandler(this.ButtonList_Click);
					btn.MouseEnter+=new EventHandler(this.btn_MouseEnter);
                    //Play Button                    
					Button btnPlay = new Button();
					visualStyleProvider1.SetVisualStyleSupport(btnPlay, true);
                    // Both buttons of a row get the same Name; their Text differs.
                    btnPlay.Name = bld.Name;
					btnPlay.Text = "?";
					btnPlay.Tag = s;
					btnPlay.Location = new Point(120, i * 28);
					btnPlay.Width = 24;
					btnPlay.Height = 28;
					btnPlay.Click+=new EventHandler(Play_Click);
					this.Controls.Add(btn);
					this.Controls.Add(btnPlay);
					i++;
				}
				// The rows are counted now, so AutoSize fits all of them and their play buttons.
				Count=i;
				if(AutoSize)
					this.Size=new Size(144,Count*28);
			}
		}

		private void btn_MouseEnter(object sender, System.EventArgs e)
		{
			// Raised only when the pointer enters a scale button; play buttons don't raise it.
			if(m_OnButtonEnter!=null)
				m_OnButtonEnter(sender,e);
		}
		
		
	}
}
