/*
 * Shows a column of thirteen interval buttons, each with a play button beside it, plus Above and
 * Below radio buttons, and turns user actions into three events that carry an Interval. Clicking
 * an interval button raises IntervalSelectedEvent, clicking its play button raises
 * IntervalPlayEvent, and hovering an interval button raises IntervalEnterEvent; the two click
 * paths first require a direction to be checked. SetControls recomputes which interval buttons are
 * enabled from two pieces of state, RestrictToScale and Semitones, whenever either is set or the
 * control's Enabled changes. IntervalDirection keeps the radio buttons and its backing field in
 * step, and the radio handlers write the field back when the user clicks.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SyriLio.Core;
using Skybound.VisualStyles;

namespace SyriLio.Controls
{
	public class IntervalView : UserControl
	{
		/// <summary>
		/// Above matches the designer state, where Above is checked and Below is disabled. The field
		/// initializer bypasses the setter, so changing this default also means changing that
		/// designer state.
		/// </summary>
		private Direction intervalDirection = Direction.Above;	
		/// <summary>
		/// The getter returns the backing field, which the radio handlers also write, so it
		/// reflects the user's last radio click as well as the last value assigned here.
		/// </summary>
		public Direction IntervalDirection
		{
			get{return this.intervalDirection;}
			// Above and Below lock the choice by disabling the other radio button. Both
			// clears both, so the user must pick one before any select or play click is accepted.
			// Checking a radio button here re-enters its CheckedChanged handler, which writes back
			// the same direction. This setter does not touch the interval buttons.
			set
			{
				// A Direction value that matches none of the three cases below is still stored
				// here but leaves both radio buttons as they were.
				this.intervalDirection = value;
					switch(this.intervalDirection)
					{
						case Direction.Above:
							this.rbAbove.Enabled = true;
							this.rbAbove.Checked = true;
							this.rbBelow.Checked = false;
							this.rbBelow.Enabled = false;
						break;
					
						case Direction.Below:
							this.rbAbove.Checked = false;
							this.rbAbove.Enabled = false;
							this.rbBelow.Enabled = true;
							this.rbBelow.Checked = true;
						break;
					
						// With both unchecked, neither CheckedChanged handler changes the field,
						// so it stays Both until the user picks a side.
						case Direction.Both:
							this.rbAbove.Enabled = true;
							this.rbAbove.Checked = false;
							this.rbBelow.Enabled = true;
							this.rbBelow.Checked = false;
						break;
					}
			}
		}

		/// <summary>
		/// Starts at 12 through the initializer, which bypasses the setter, so no limit is applied
		/// to the buttons until Semitones or RestrictToScale is set or Enabled changes.
		/// </summary>
		private int semitones = 12;
		public int Semitones
		{
			get{return this.semitones;}
			// Assigning the same value again still rebuilds every interval button state and
			// repaints.
			set
			{
				this.semitones = value;
				this.SetControls();
			}
		}
		/// <summary>
		/// Rebuilds the interval button states from scratch in a fixed order: all off, then on for
		/// the scale (or all on with no scale), then off for any beyond the semitone limit.
		/// SetSemitones can only turn buttons off, so it must run after SetScale; swapping them
		/// would let the scale re-enable buttons past the limit. Play buttons are never touched, so
		/// they stay clickable whatever the scale or limit.
		/// </summary>
		private void SetControls()
		{
			this.SwitchButtons(false);
			this.SetScale();
			this.SetSemitones();
			// Refresh invalidates and immediately redraws the control and its children, so the new
			// enabled states show at once.
			this.Refresh();
		}
		/// <summary>
		/// Each line keeps the button's current Enabled and ANDs in a threshold test, so this step
		/// can only disable. A button passes when semitones is greater than the enum value of the
		/// interval on the row above it; unison alone uses &gt;= against its own value. For
		/// example, setting Semitones to exactly (int)Interval.P4 fails the diminished fifth test
		/// (semitones &gt; P4), so that button is disabled along with any later one whose threshold
		/// is at least that value.
		/// </summary>
		private void SetSemitones()
		{
			// While this control itself is disabled, each child's Enabled reads false, so running
			// this step then leaves every interval button off; OnEnabledChanged rebuilds them when
			// the control is enabled again.
			this.btnUnison.Enabled				= ((this.semitones >= (int)Interval.U)				&& this.btnUnison.Enabled);
			this.btnMinorSecond.Enabled			= ((this.semitones > (int)Interval.U)				&& this.btnMinorSecond.Enabled);
			this.btnMajorSecond.Enabled			= ((this.semitones > (int)Interval.m2)			&& this.btnMajorSecond.Enabled);
			this.btnMinorThird.Enabled			= ((this.semitones > (int)Interval.M2)			&& this.btnMinorThird.Enabled);
			this.btnMajorThird.Enabled			= ((this.semitones > (int)Interval.m3)			&& this.btnMajorThird.Enabled);
			this.btnPerfectFourth.Enabled		= ((this.semitones > (int)Interval.M3)			&& this.btnPerfectFourth.Enabled);
			this.btnDiminishedFifth.Enabled		= ((this.semitones > (int)Interval.P4)		&& this.btnDiminishedFifth.Enabled);
			this.btnPerfectFifth.Enabled		= ((this.semitones > (int)Interval.d5)		&& this.btnPerfectFifth.Enabled);
			this.btnMinorSixth.Enabled			= ((this.semitones > (int)Interval.P5)		&& this.btnMinorSixth.Enabled);
			this.btnMajorSixth.Enabled			= ((this.semitones > (int)Interval.m6)			&& this.btnMajorSixth.Enabled);
			this.btnMinorSeventh.Enabled		= ((this.semitones > (int)Interval.M6)			&& this.btnMinorSeventh.Enabled);
			this.btnMajorSeventh.Enabled		= ((this.semitones > (int)Interval.m7)		&& this.btnMajorSeventh.Enabled);
			this.btnOctave.Enabled				= ((this.semitones > (int)Interval.M7)		&& this.btnOctave.Enabled);
		}

		/// <summary>
		/// Null means no restriction: SetScale then enables every interval button before the
		/// semitone limit is applied.
		/// </summary>
		private Scale restrictToScale;
		public Scale RestrictToScale
		{
			// Each assignment rebuilds the buttons at once from both fields, so the order in which
			// RestrictToScale and Semitones are set does not change the final state.
			set
			{
				this.restrictToScale = value;
				this.SetControls();
			}
			get
			{return	this.restrictToScale;}
		}
		private void SetScale()
		{
			// The early return skips the loop; SwitchButtons(true) undoes the blanket disable that
			// SetControls did just before.
			if(this.restrictToScale == null)
			{this.SwitchButtons(true);return;}

			// Only intervals present in Formula turn their button back on; duplicates just set the
			// same button again, and a value matched by no case is ignored. For example, a Formula
			// of U, M3 and P5 leaves exactly Unison, Major Third and Perfect Fifth enabled going
			// into SetSemitones.
			foreach(Interval interval in this.restrictToScale.Formula)
			{
				switch(interval)
				{
					case Interval.U:
						this.btnUnison.Enabled = true;
					break;

					case Interval.m2:
						this.btnMinorSecond.Enabled = true;
					break;

					case Interval.M2:
						this.btnMajorSecond.Enabled = true;
					break;

					case Interval.m3:
						this.btnMinorThird.Enabled = true;
					break;

					case Interval.M3:
						this.btnMajorThird.Enabled = true;
					break;

					case Interval.P4:
						this.btnPerfectFourth.Enabled = true;
					break;

					case Interval.d5:
						this.btnDiminishedFifth.Enabled = true;
					break;

					case Interval.P5:
						this.btnPerfectFifth.Enabled = true;
					break;

					case Interval.m6:
						this.btnMinorSixth.Enabled = true;
					break;

					case Interval.M6:
						this.btnMajorSixth.Enabled = true;
					break;

					case Interval.m7:
						this.btnMinorSeventh.Enabled = true;
					break;

					case Interval.M7:
						this.btnMajorSeventh.Enabled = true;
					break;

					case Interval.O:
						this.btnOctave.Enabled = true;
					break;
				}
			}
		}
		/// <summary>
		/// Sets only the thirteen interval buttons; the play buttons and the radio buttons are left
		/// as they are.
		/// </summary>
		private void SwitchButtons(bool val)
		{
			this.btnUnison.Enabled = val;
			this.btnMinorSecond.Enabled = val;
			this.btnMajorSecond.Enabled = val;
			this.btnMinorThird.Enabled = val;
			this.btnMajorThird.Enabled = val;
			this.btnPerfectFourth.Enabled = val;
			this.btnDiminishedFifth.Enabled = val;
			this.btnPerfectFifth.Enabled = val;
			this.btnMinorSixth.Enabled = val;
			this.btnMajorSixth.Enabled = val;
			this.btnMinorSeventh.Enabled = val;
			this.btnMajorSeventh.Enabled = val;
			this.btnOctave.Enabled = val;
		}

		/// <summary>
		/// Raised when an enabled interval button is clicked and a direction is checked. The args
		/// hold only the Interval; a handler that needs the direction reads IntervalDirection.
		/// </summary>
		public delegate void IntervalSelectedEventHandler(object sender, IntervalEventArgs e);
		public event IntervalSelectedEventHandler IntervalSelectedEvent;

		/// <summary>
		/// Raised whenever the mouse enters an interval button, with no direction check, so
		/// hovering raises it even while the direction is Both.
		/// </summary>
		public delegate void IntervalEnterEventHandler(object sender, IntervalEventArgs e);
		public event IntervalEnterEventHandler IntervalEnterEvent;

		/// <summary>
		/// Raised from the play button beside each interval under the same direction check as
		/// selection. Play buttons are not disabled by the scale or semitone limit, so a play event
		/// can name an interval whose select button is disabled.
		/// </summary>
		public delegate void IntervalPlayEventHandler(object sender, IntervalEventArgs e);
		public event IntervalPlayEventHandler IntervalPlayEvent;

		/// <summary>
		/// Each play button shares a row with its interval button and is wired in Load to the
		/// matching Play_Click handler.
		/// </summary>
		private System.Windows.Forms.Button btnUnisonPlay;
		private System.Windows.Forms.Button btnMinorSecondPlay;
		private System.Windows.Forms.Button btnMajorSecondPlay;
		private System.Windows.Forms.Button btnMinorThirdPlay;
		private System.Windows.Forms.Button btnMajorThirdPlay;
		private System.Windows.Forms.Button btnPerfectFourthPlay;
		private System.Windows.Forms.Button btnDiminishedFifthPlay;
		private System.Windows.Forms.Button btnPerfectFifthPlay;
		private System.Windows.Forms.Button btnMinorSixthPlay;
		private System.Windows.Forms.Button btnMajorSixthPlay;
		private System.Windows.Forms.Button btnMinorSeventhPlay;
		private System.Windows.Forms.Button btnMajorSeventhPlay;
		private System.Windows.Forms.Button btnOctavePlay;
		private System.Windows.Forms.GroupBox gbDirection;
		/// <summary>
		/// These thirteen interval buttons are the only controls whose Enabled state SetControls
		/// manages.
		/// </summary>
		private System.Windows.Forms.Button btnOctave;
		private System.Windows.Forms.Button btnMajorSeventh;
		private System.Windows.Forms.Button btnMinorSeventh;
		private System.Windows.Forms.Button btnMajorSixth;
		private System.Windows.Forms.Button btnMinorSixth;
		private System.Windows.Forms.Button btnPerfectFifth;
		private System.Windows.Forms.Button btnDiminishedFifth;
		private System.Windows.Forms.Button btnPerfectFourth;
		private System.Windows.Forms.Button btnMajorThird;
		private System.Windows.Forms.Button btnMinorThird;
		private System.Windows.Forms.Button btnMajorSecond;
		private System.Windows.Forms.Button btnMinorSecond;
		private System.Windows.Forms.Button btnUnison;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		/// <summary>
		/// Their CheckedChanged handlers are attached in InitializeComponent, so they already fire
		/// before Load, including when IntervalDirection is set early.
		/// </summary>
		private System.Windows.Forms.RadioButton rbAbove;
		private System.Windows.Forms.RadioButton rbBelow;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds the designer layout only; no setter runs here and the button handlers are
		/// attached later in Load, so the control starts with every interval button enabled and
		/// Above checked.
		/// </summary>
		public IntervalView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// base.Dispose also disposes the child controls held in Controls, which covers every
			// button and the group box.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnUnison = new System.Windows.Forms.Button();
			this.btnMinorSecond = new System.Windows.Forms.Button();
			this.btnMajorSecond = new System.Windows.Forms.Button();
			this.btnMinorThird = new System.Windows.Forms.Button();
			this.btnMajorThird = new System.Windows.Forms.Button();
			this.btnPerfectFourth = new System.Windows.Forms.Button();
			this.btnDiminishedFifth = new System.Windows.Forms.Button();
			this.btnPerfectFifth = new System.Windows.Forms.Button();
			this.btnMinorSixth = new System.Windows.Forms.Button();
			this.btnMajorSixth = new System.Windows.Forms.Button();
			this.btnMinorSeventh = new System.Windows.Forms.Button();
			this.btnMajorSeventh = new System.Windows.Forms.Button();
			this.btnOctave = new System.Windows.Forms.Button();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.rbAbove = new System.Windows.Forms.RadioButton();
			this.rbBelow = new System.Windows.Forms.RadioButton();
			this.btnUnisonPlay = new System.Windows.Forms.Button();
			this.btnMinorSecondPlay = new System.Windows.Forms.Button();
			this.btnMajorSecondPlay = new System.Windows.Forms.Button();
			this.btnMinorThirdPlay = new System.Windows.Forms.Button();
			this.btnMajorThirdPlay = new System.Windows.Forms.Button();
			this.btnPerfectFourthPlay = new System.Windows.Forms.Button();
			this.btnDiminishedFifthPlay = new System.Windows.Forms.Button();
			this.btnPerfectFifthPlay = new System.Windows.Forms.Button();
			this.btnMinorSixthPlay = new System.Windows.Forms.Button();
			this.btnMajorSixthPlay = new System.Windows.Forms.Button();
			this.btnMinorSeventhPlay = new System.Windows.Forms.Button();
			this.btnMajorSeventhPlay = new System.Windows.Forms.Button();
			this.btnOctavePlay = new System.Windows.Forms.Button();
			this.gbDirection = new System.Windows.Forms.GroupBox();
			this.gbDirection.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnUnison
			// 
			this.btnUnison.BackColor = System.Drawing.SystemColors.Control;
			this.btnUnison.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnUnison.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnUnison.Location = new System.Drawing.Point(0, 24);
			this.btnUnison.Name = "btnUnison";
			this.btnUnison.Size = new System.Drawing.Size(120, 24);
			this.btnUnison.TabIndex = 1;
			this.btnUnison.Text = "Unison";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnUnison, true);
			// 
			// btnMinorSecond
			// 
			this.btnMinorSecond.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMinorSecond.Location = new System.Drawing.Point(0, 48);
			this.btnMinorSecond.Name = "btnMinorSecond";
			this.btnMinorSecond.Size = new System.Drawing.Size(120, 24);
			this.btnMinorSecond.TabIndex = 3;
			this.btnMinorSecond.Text = "Minor Second";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnMinorSecond, true);
			// 
			// btnMajorSecond
			// 
			this.btnMajorSecond.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMajorSecond.Location = new System.Drawing.Point(0, 72);
			this.btnMajorSecond.Name = "btnMajorSecond";
			this.btnMajorSecond.Size = new System.Drawing.Size(120, 24);
			this.btnMajorSecond.TabIndex = 5;
			this.btnMajorSecond.Text = "Major Second";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnMajorSecond, true);
			// 
			// btnMinorThird
			// 
			this.btnMinorThird.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMinorThird.Location = new System.Drawing.Point(0, 96);
			this.btnMinorThird.Name = "btnMinorThird";
			this.btnMinorThird.Size = new System.Drawing.Size(120, 24);
			this.btnMinorThird.TabIndex = 7;
			this.btnMinorThird.Text = "Minor Third";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnMinorThird, true);
			// 
			// btnMajorThird
			// 
			this.btnMajorThird.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMajorThird.Location = new System.Drawing.Point(0, 120);
			this.btnMajorThird.Name = "btnMajorThird";
			this.btnMajorThird.Size = new System.Drawing.Size(120, 24);
			this.btnMajorThird.TabIndex = 9;
			this.btnMajorThird.Text = "Major Third";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnMajorThird, true);
			// 
			// btnPerfectFourth
			// 
			this.btnPerfectFourth.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnPerfectFourth.Location = new System.Drawing.Point(0, 144);
			this.btnPerfectFourth.Name = "btnPerfectFourth";
			this.btnPerfectFourth.Size = new System.Drawing.Size(120, 24);
			this.btnPerfectFourth.TabIndex = 11;
			this.btnPerfectFourth.Text = "Perfect Fouth";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnPerfectFourth, true);
			// 
			// btnDiminishedFifth
			// 
			this.btnDiminishedFifth.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnDiminishedFifth.Location = new System.Drawing.Point(0, 168);
			this.btnDiminishedFifth.Name = "btnDiminishedFifth";
			this.btnDiminishedFifth.Size = new System.Drawing.Size(120, 24);
			this.btnDiminishedFifth.TabIndex = 13;
			this.btnDiminishedFifth.Text = "Diminished Fifth";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnDiminishedFifth, true);
			// 
			// btnPerfectFifth
			// 
			this.btnPerfectFifth.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnPerfectFifth.Location = new System.Drawing.Point(0, 192);
			this.btnPerfectFifth.Name = "btnPerfectFifth";
			this.btnPerfectFifth.Size = new System.Drawing.Size(120, 24);
			this.btnPerfectFifth.TabIndex = 15;
			this.btnPerfectFifth.Text = "Perfect Fifth";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnPerfectFifth, true);
			// 
			// btnMinorSixth
			// 
			this.btnMinorSixth.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMinorSixth.Location = new System.Drawing.Point(0, 216);
			this.btnMinorSixth.Name = "btnMinorSixth";
			this.btnMinorSixth.Size = new System.Drawing.Size(120, 24);
			this.btnMinorSixth.TabIndex = 17;
			this.btnMinorSixth.Text = "Minor Sixth";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnMinorSixth, true);
			// 
			// btnMajorSixth
			// 
			this.btnMajorSixth.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMajorSixth.Location = new System.Drawing.Point(0, 240);
			this.btnMajorSixth.Name = "btnMajorSixth";
			this.btnMajorSixth.Size = new System.Drawing.Size(120, 24);
			this.btnMajorSixth.TabIndex = 19;
			this.btnMajorSixth.Text = "Major Sixth";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnMajorSixth, true);
			// 
			// btnMinorSeventh
			// 
			this.btnMinorSeventh.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMinorSeventh.Location = new System.Drawing.Point(0, 264);
			this.btnMinorSeventh.Name = "btnMinorSeventh";
			this.btnMinorSeventh.Size = new System.Drawing.Size(120, 24);
			this.btnMinorSeventh.TabIndex = 21;
			this.btnMinorSeventh.Text = "Minor Seventh";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnMinorSeventh, true);
			// 
			// btnMajorSeventh
			// 
			this.btnMajorSeventh.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMajorSeventh.Location = new System.Drawing.Point(0, 288);
			this.btnMajorSeventh.Name = "btnMajorSeventh";
			this.btnMajorSeventh.Size = new System.Drawing.Size(120, 24);
			this.btnMajorSeventh.TabIndex = 23;
			this.btnMajorSeventh.Text = "Major Seventh";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnMajorSeventh, true);
			// 
			// btnOctave
			// 
			this.btnOctave.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOctave.Location = new System.Drawing.Point(0, 312);
			this.btnOctave.Name = "btnOctave";
			this.btnOctave.Size = new System.Drawing.Size(120, 24);
			this.btnOctave.TabIndex = 25;
			this.btnOctave.Text = "Octave";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnOctave, true);
			// 
			// rbAbove
			// 
			this.rbAbove.Checked = true;
			this.rbAbove.Location = new System.Drawing.Point(8, 8);
			this.rbAbove.Name = "rbAbove";
			this.rbAbove.Size = new System.Drawing.Size(56, 15);
			this.rbAbove.TabIndex = 0;
			this.rbAbove.TabStop = true;
			this.rbAbove.Text = "&Above";
			this.visualStyleProvider1.SetVisualStyleSupport(this.rbAbove, true);
			this.rbAbove.CheckedChanged += new System.EventHandler(this.rbAbove_CheckedChanged);
			// 
			// rbBelow
			// 
			this.rbBelow.Enabled = false;
			this.rbBelow.Location = new System.Drawing.Point(64, 8);
			this.rbBelow.Name = "rbBelow";
			this.rbBelow.Size = new System.Drawing.Size(56, 15);
			this.rbBelow.TabIndex = 1;
			this.rbBelow.Text = "&Below";
			this.visualStyleProvider1.SetVisualStyleSupport(this.rbBelow, true);
			this.rbBelow.CheckedChanged += new System.EventHandler(this.rbBelow_CheckedChanged);
			// 
			// btnUnisonPlay
			// 
			this.btnUnisonPlay.Location = new System.Drawing.Point(120, 24);
			this.btnUnisonPlay.Name = "btnUnisonPlay";
			this.btnUnisonPlay.Size = new System.Drawing.Size(24, 24);
			this.btnUnisonPlay.TabIndex = 2;
			this.btnUnisonPlay.Text = "?";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnUnisonPlay, true);
			// 
			// btnMinorSecondPlay
			// 
			this.btnMinorSecondPlay.Location = new System.Drawing.Point(120, 48);
			this.btnMinorSecondPlay.Name = "btnMinorSecondPlay";
			this.btnMinorSecondPlay.Size = new System.Drawing.Size(24, 24);
			this.btnMinorSecondPlay.TabIndex = 4;
			this.btnMinorSecondPlay.Text = "?";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnMinorSecondPlay, true);
			// 
			// btnMajorSecondPlay
			// 
			this.btnMajorSecondPlay.Location = new System.Drawing.Point(120, 72);
			this.btnMajorSecondPlay.Name = "btnMajorSecondPlay";
			this.btnMajorSecondPlay.Size = new System.Drawing.Size(24, 24);
			this.btnMajorSecondPlay.TabIndex = 6;
			this.btnMajorSecondPlay.Text = "?";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnMajorSecondPlay, true);
			// 
			// btnMinorThirdPlay
			// 
			this.btnMinorThirdPlay.Location = new System.Drawing.Point(120, 96);
			this.btnMinorThirdPlay.Name = "btnMinorThirdPlay";
			this.btnMinorThirdPlay.Size = new System.Drawing.Size(24, 24);
			this.btnMinorThirdPlay.TabIndex = 8;
			this.btnMinorThirdPlay.Text = "?";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnMinorThirdPlay, true);
			// 
			// btnMajorThirdPlay
			// 
			this.btnMajorThirdPlay.Location = new System.Drawing.Point(120, 120);
			this.btnMajorThirdPlay.Name = "btnMajorThirdPlay";
			this.btnMajorThirdPlay.Size = new System.Drawing.Size(24, 24);
			this.btnMajorThirdPlay.TabIndex = 10;
			this.btnMajorThirdPlay.Text = "?";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnMajorThirdPlay, true);
			// 
			// btnPerfectFourthPlay
			// 
			this.btnPerfectFourthPlay.Location = new System.Drawing.Point(120, 144);
			this.btnPerfectFourthPlay.Name = "btnPerfectFourthPlay";
			this.btnPerfectFourthPlay.Size = new System.Drawing.Size(24, 24);
			this.btnPerfectFourthPlay.TabIndex = 12;
			this.btnPerfectFourthPlay.Text = "?";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnPerfectFourthPlay, true);
			// 
			// btnDiminishedFifthPlay
			// 
			this.btnDiminishedFifthPlay.Location = new System.Drawing.Point(120, 168);
			this.btnDiminishedFifthPlay.Name = "btnDiminishedFifthPlay";
			this.btnDiminishedFifthPlay.Size = new System.Drawing.Size(24, 24);
			this.btnDiminishedFifthPlay.TabIndex = 14;
			this.btnDiminishedFifthPlay.Text = "?";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnDiminishedFifthPlay, true);
			// 
			// btnPerfectFifthPlay
			// 
			this.btnPerfectFifthPlay.Location = new System.Drawing.Point(120, 192);
			this.btnPerfectFifthPlay.Name = "btnPerfectFifthPlay";
			this.btnPerfectFifthPlay.Size = new System.Drawing.Size(24, 24);
			this.btnPerfectFifthPlay.TabIndex = 16;
			this.btnPerfectFifthPlay.Text = "?";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnPerfectFifthPlay, true);
			// 
			// btnMinorSixthPlay
			// 
			this.btnMinorSixthPlay.Location = new System.Drawing.Point(120, 216);
			this.btnMinorSixthPlay.Name = "btnMinorSixthPlay";
			this.btnMinorSixthPlay.Size = new System.Drawing.Size(24, 24);
			this.btnMinorSixthPlay.TabIndex = 18;
			this.btnMinorSixthPlay.Text = "?";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnMinorSixthPlay, true);
			// 
			// btnMajorSixthPlay
			// 
			this.btnMajorSixthPlay.Location = new System.Drawing.Point(120, 240);
			this.btnMajorSixthPlay.Name = "btnMajorSixthPlay";
			this.btnMajorSixthPlay.Size = new System.Drawing.Size(24, 24);
			this.btnMajorSixthPlay.TabIndex = 20;
			this.btnMajorSixthPlay.Text = "?";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnMajorSixthPlay, true);
			// 
			// btnMinorSeventhPlay
			// 
			this.btnMinorSeventhPlay.Location = new System.Drawing.Point(120, 264);
			this.btnMinorSeventhPlay.Name = "btnMinorSeventhPlay";
			this.btnMinorSeventhPlay.Size = new System.Drawing.Size(24, 24);
			this.btnMinorSeventhPlay.TabIndex = 22;
			this.btnMinorSeventhPlay.Text = "?";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnMinorSeventhPlay, true);
			// 
			// btnMajorSeventhPlay
			// 
			this.btnMajorSeventhPlay.Location = new System.Drawing.Point(120, 288);
			this.btnMajorSeventhPlay.Name = "btnMajorSeventhPlay";
			this.btnMajorSeventhPlay.Size = new System.Drawing.Size(24, 24);
			this.btnMajorSeventhPlay.TabIndex = 24;
			this.btnMajorSeventhPlay.Text = "?";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnMajorSeventhPlay, true);
			// 
			// btnOctavePlay
			// 
			this.btnOctavePlay.Location = new System.Drawing.Point(120, 312);
			this.btnOctavePlay.Name = "btnOctavePlay";
			this.btnOctavePlay.Size = new System.Drawing.Size(24, 24);
			this.btnOctavePlay.TabIndex = 26;
			this.btnOctavePlay.Text = "?";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnOctavePlay, true);
			// 
			// gbDirection
			// 
			this.gbDirection.Controls.Add(this.rbAbove);
			this.gbDirection.Controls.Add(this.rbBelow);
			this.gbDirection.Location = new System.Drawing.Point(2, -4);
			this.gbDirection.Name = "gbDirection";
			this.gbDirection.Size = new System.Drawing.Size(140, 27);
			this.gbDirection.TabIndex = 0;
			this.gbDirection.TabStop = false;
			this.visualStyleProvider1.SetVisualStyleSupport(this.gbDirection, true);
			// 
			// IntervalView
			// 
			this.Controls.Add(this.gbDirection);
			this.Controls.Add(this.btnOctavePlay);
			this.Controls.Add(this.btnMajorSeventhPlay);
			this.Controls.Add(this.btnMinorSeventhPlay);
			this.Controls.Add(this.btnMajorSixthPlay);
			this.Controls.Add(this.btnMinorSixthPlay);
			this.Controls.Add(this.btnPerfectFifthPlay);
			this.Controls.Add(this.btnDiminishedFifthPlay);
			this.Controls.Add(this.btnPerfectFourthPlay);
			this.Controls.Add(this.btnMajorThirdPlay);
			this.Controls.Add(this.btnMinorThirdPlay);
			this.Controls.Add(this.btnMajorSecondPlay);
			this.Controls.Add(this.btnMinorSecondPlay);
			this.Controls.Add(this.btnUnisonPlay);
			this.Controls.Add(this.btnUnison);
			this.Controls.Add(this.btnMinorSecond);
			this.Controls.Add(this.btnMajorSecond);
			this.Controls.Add(this.btnMinorThird);
			this.Controls.Add(this.btnMajorThird);
			this.Controls.Add(this.btnPerfectFourth);
			this.Controls.Add(this.btnDiminishedFifth);
			this.Controls.Add(this.btnPerfectFifth);
			this.Controls.Add(this.btnMinorSixth);
			this.Controls.Add(this.btnMajorSixth);
			this.Controls.Add(this.btnMinorSeventh);
			this.Controls.Add(this.btnMajorSeventh);
			this.Controls.Add(this.btnOctave);
			this.Name = "IntervalView";
			this.Size = new System.Drawing.Size(144, 336);
			this.visualStyleProvider1.SetVisualStyleSupport(this, false);
			this.Load += new System.EventHandler(this.IntervalView_Load);
			this.gbDirection.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region Events on Buttons

		/// <summary>
		/// Attaches the Click and MouseEnter handlers only when the control loads, so before Load
		/// no interval or play click raises any of this control's events. Each interval button gets
		/// a Click and a MouseEnter handler and each play button a Click handler, and every handler
		/// names a fixed Interval.
		/// </summary>
		private void IntervalView_Load(object sender, System.EventArgs e)
		{
			this.btnUnison.Click						+= new System.EventHandler(this.btnUnison_Click);
			this.btnMinorSecond.Click					+= new System.EventHandler(this.btnMinorSecond_Click);
			this.btnMajorSecond.Click					+= new System.EventHandler(this.btnMajorSecond_Click);
			this.btnMinorThird.Click					+= new System.EventHandler(this.btnMinorThird_Click);
			this.btnMajorThird.Click					+= new System.EventHandler(this.btnMajorThird_Click);
			this.btnPerfectFourth.Click					+= new System.EventHandler(this.btnPerfectFourth_Click);
			this.btnDiminishedFifth.Click				+= new System.EventHandler(this.btnDiminishedFifth_Click);
			this.btnPerfectFifth.Click					+= new System.EventHandler(this.btnPerfectFifth_Click);
			this.btnMinorSixth.Click					+= new System.EventHandler(this.btnMinorSixth_Click);
			this.btnMajorSixth.Click					+= new System.EventHandler(this.btnMajorSixth_Click);
			this.btnMinorSeventh.Click					+= new System.EventHandler(this.btnMinorSeventh_Click);
			this.btnMajorSeventh.Click					+= new System.EventHandler(this.btnMajorSeventh_Click);
			this.btnOctave.Click						+= new System.EventHandler(this.btnOctave_Click);
			this.btnUnisonPlay.Click					+= new System.EventHandler(this.btnUnisonPlay_Click);
			this.btnMinorSecondPlay.Click				+= new System.EventHandler(this.btnMinorSecondPlay_Click);
			this.btnMajorSecondPlay.Click				+= new System.EventHandler(this.btnMajorSecondPlay_Click);
			this.btnMinorThirdPlay.Click				+= new System.EventHandler(this.btnMinorThirdPlay_Click);
			this.btnMajorThirdPlay.Click				+= new System.EventHandler(this.btnMajorThirdPlay_Click);
			this.btnPerfectFourthPlay.Click				+= new System.EventHandler(this.btnPerfectFourthPlay_Click);
			this.btnDiminishedFifthPlay.Click			+= new System.EventHandler(this.btnDiminishedFifthPlay_Click);
			this.btnPerfectFifthPlay.Click				+= new System.EventHandler(this.btnPerfectFifthPlay_Click);
			this.btnMinorSixthPlay.Click				+= new System.EventHandler(this.btnMinorSixthPlay_Click);
			this.btnMajorSixthPlay.Click				+= new System.EventHandler(this.btnMajorSixthPlay_Click);
			this.btnMinorSeventhPlay.Click				+= new System.EventHandler(this.btnMinorSeventhPlay_Click);
			this.btnMajorSeventhPlay.Click				+= new System.EventHandler(this.btnMajorSeventhPlay_Click);
			this.btnOctavePlay.Click					+= new System.EventHandler(this.btnOctavePlay_Click);
			this.btnUnison.MouseEnter					+= new System.EventHandler(this.btnUnison_MouseEnter);
			this.btnMinorSecond.MouseEnter				+= new System.EventHandler(this.btnMinorSecond_MouseEnter);
			this.btnMajorSecond.MouseEnter				+= new System.EventHandler(this.btnMajorSecond_MouseEnter);
			this.btnMinorThird.MouseEnter				+= new System.EventHandler(this.btnMinorThird_MouseEnter);
			this.btnMajorThird.MouseEnter				+= new System.EventHandler(this.btnMajorThird_MouseEnter);
			this.btnPerfectFourth.MouseEnter			+= new System.EventHandler(this.btnPerfectFourth_MouseEnter);
			this.btnDiminishedFifth.MouseEnter			+= new System.EventHandler(this.btnDiminishedFifth_MouseEnter);
			this.btnPerfectFifth.MouseEnter				+= new System.EventHandler(this.btnPerfectFifth_MouseEnter);
			this.btnMinorSixth.MouseEnter				+= new System.EventHandler(this.btnMinorSixth_MouseEnter);
			this.btnMajorSixth.MouseEnter				+= new System.EventHandler(this.btnMajorSixth_MouseEnter);
			this.btnMinorSeventh.MouseEnter				+= new System.EventHandler(this.btnMinorSeventh_MouseEnter);
			this.btnMajorSeventh.MouseEnter				+= new System.EventHandler(this.btnMajorSeventh_MouseEnter);
			this.btnOctave.MouseEnter					+= new System.EventHandler(this.btnOctave_MouseEnter);

		}
		/// <summary>
		/// Returns false only when both radio buttons are unchecked, which the direction setter
		/// produces for Both. It then shows a modal message, and the caller drops the
		/// click without raising any event.
		/// </summary>
		private bool AboveBelowSelected()
		{
			if(!this.rbAbove.Checked && !this.rbBelow.Checked)
			{
				MessageBox.Show("Please select Above or Below before clicking the interval");
				return false;
			}
			return true;
		}
		/// <summary>
		/// All thirteen select handlers follow this pattern: the direction check runs first, and
		/// only then is the event raised with this button's fixed Interval. One new args object is
		/// built per click and shared by all subscribers of that raise.
		/// </summary>
		private void btnUnison_Click(object sender, System.EventArgs e)
		{
			if(this.AboveBelowSelected())
			{
				IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.U);
				if(this.IntervalSelectedEvent != null  ){this.IntervalSelectedEvent(this, eventArgs);}
			}
		}
		private void btnMinorSecond_Click(object sender, System.EventArgs e)
		{
			if(this.AboveBelowSelected())
			{
				IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.m2);
				if(this.IntervalSelectedEvent != null  ){this.IntervalSelectedEvent(this, eventArgs);}
			}
		}

		private void btnMajorSecond_Click(object sender, System.EventArgs e)
		{
			if(this.AboveBelowSelected())
			{
				IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.M2);
				if(this.IntervalSelectedEvent != null  ){this.IntervalSelectedEvent(this, eventArgs);}
			}
		}

		private void btnMinorThird_Click(object sender, System.EventArgs e)
		{
			if(this.AboveBelowSelected())
			{
				IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.m3);
				if(this.IntervalSelectedEvent != null  ){this.IntervalSelectedEvent(this, eventArgs);}
			}
		}

		private void btnMajorThird_Click(object sender, System.EventArgs e)
		{
			if(this.AboveBelowSelected())
			{
				IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.M3);
				if(this.IntervalSelectedEvent != null  ){this.IntervalSelectedEvent(this, eventArgs);}
			}
		}

		private void btnPerfectFourth_Click(object sender, System.EventArgs e)
		{
			if(this.AboveBelowSelected())
			{
				IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.P4);
				if(this.IntervalSelectedEvent != null  ){this.IntervalSelectedEvent(this, eventArgs);}
			}
		}

		private void btnDiminishedFifth_Click(object sender, System.EventArgs e)
		{
			if(this.AboveBelowSelected())
			{
				IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.d5);
				if(this.IntervalSelectedEvent != null  ){this.IntervalSelectedEvent(this, eventArgs);}
			}
		}

		private void btnPerfectFifth_Click(object sender, System.EventArgs e)
		{
			if(this.AboveBelowSelected())
			{
				IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.P5);
				if(this.IntervalSelectedEvent != null  ){this.IntervalSelectedEvent(this, eventArgs);}
			}
		}

		private void btnMinorSixth_Click(object sender, System.EventArgs e)
		{
			if(this.AboveBelowSelected())
			{
				IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.m6);
				if(this.IntervalSelectedEvent != null  ){this.IntervalSelectedEvent(this, eventArgs);}
			}
		}

		private void btnMajorSixth_Click(object sender, System.EventArgs e)
		{
			if(this.AboveBelowSelected())
			{
				IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.M6);
				if(this.IntervalSelectedEvent != null  ){this.IntervalSelectedEvent(this, eventArgs);}
			}
		}

		private void btnMinorSeventh_Click(object sender, System.EventArgs e)
		{
			if(this.AboveBelowSelected())
			{
				IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.m7);
				if(this.IntervalSelectedEvent != null  ){this.IntervalSelectedEvent(this, eventArgs);}
			}
		}

		private void btnMajorSeventh_Click(object sender, System.EventArgs e)
		{
			if(this.AboveBelowSelected())
			{
				IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.M7);
				if(this.IntervalSelectedEvent != null  ){this.IntervalSelectedEvent(this, eventArgs);}
			}
		}

		private void btnOctave_Click(object sender, System.EventArgs e)
		{
			if(this.AboveBelowSelected())
			{
				IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.O);
				if(this.IntervalSelectedEvent != null  ){this.IntervalSelectedEvent(this, eventArgs);}
			}
		}
		//Mouse enter for interval
		private void btnUnison_MouseEnter(object sender, System.EventArgs e)
		{
			// Unlike the click handlers there is no direction check here, so hovering never brings
			// up the message box.
			IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.U);
			if(this.IntervalEnterEvent != null  ){this.IntervalEnterEvent(this, eventArgs);}
		}

		private void btnMinorSecond_MouseEnter(object sender, System.EventArgs e)
		{
			IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.m2);
			if(this.IntervalEnterEvent != null  ){this.IntervalEnterEvent(this, eventArgs);}
		}

		private void btnMajorSecond_MouseEnter(object sender, System.EventArgs e)
		{
			IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.M2);
			if(this.IntervalEnterEvent != null  ){this.IntervalEnterEvent(this, eventArgs);}
		}

		private void btnMinorThird_MouseEnter(object sender, System.EventArgs e)
		{
			IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.m3);
			if(this.IntervalEnterEvent != null  ){this.IntervalEnterEvent(this, eventArgs);}
		}

		private void btnMajorThird_MouseEnter(object sender, System.EventArgs e)
		{
			IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.M3);
			if(this.IntervalEnterEvent != null  ){this.IntervalEnterEvent(this, eventArgs);}
		}

		private void btnPerfectFourth_MouseEnter(object sender, System.EventArgs e)
		{
			IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.P4);
			if(this.IntervalEnterEvent != null  ){this.IntervalEnterEvent(this, eventArgs);}
		}

		private void btnDiminishedFifth_MouseEnter(object sender, System.EventArgs e)
		{
			IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.d5);
			if(this.IntervalEnterEvent != null  ){this.IntervalEnterEvent(this, eventArgs);}
		}

		private void btnPerfectFifth_MouseEnter(object sender, System.EventArgs e)
		{
			IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.P5);
			if(this.IntervalEnterEvent != null  ){this.IntervalEnterEvent(this, eventArgs);}
		}

		private void btnMinorSixth_MouseEnter(object sender, System.EventArgs e)
		{
			IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.m6);
			if(this.IntervalEnterEvent != null  ){this.IntervalEnterEvent(this, eventArgs);}
		}

		private void btnMajorSixth_MouseEnter(object sender, System.EventArgs e)
		{
			IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.M6);
			if(this.IntervalEnterEvent != null  ){this.IntervalEnterEvent(this, eventArgs);}
		}

		private void btnMinorSeventh_MouseEnter(object sender, System.EventArgs e)
		{
			IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.m7);
			if(this.IntervalEnterEvent != null  ){this.IntervalEnterEvent(this, eventArgs);}
		}

		private void btnMajorSeventh_MouseEnter(object sender, System.EventArgs e)
		{
			IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.M7);
			if(this.IntervalEnterEvent != null  ){this.IntervalEnterEvent(this, eventArgs);}
		}

		private void btnOctave_MouseEnter(object sender, System.EventArgs e)
		{
			IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.O);
			if(this.IntervalEnterEvent != null  ){this.IntervalEnterEvent(this, eventArgs);}
		}

		//Play buttons
		private void btnUnisonPlay_Click(object sender, System.EventArgs e)
		{
			// Play clicks go through the same AboveBelowSelected gate as selection clicks, so with
			// Both set a play click shows the message and raises nothing.
			if(this.AboveBelowSelected())
			{
				IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.U);
				if(this.IntervalPlayEvent != null  ){this.IntervalPlayEvent(this, eventArgs);}
			}
		}

		private void btnMinorSecondPlay_Click(object sender, System.EventArgs e)
		{
			if(this.AboveBelowSelected())
			{
				IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.m2);
				if(this.IntervalPlayEvent != null  ){this.IntervalPlayEvent(this, eventArgs);}
			}
		}

		private void btnMajorSecondPlay_Click(object sender, System.EventArgs e)
		{
			if(this.AboveBelowSelected())
			{
				IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.M2);
				if(this.IntervalPlayEvent != null  ){this.IntervalPlayEvent(this, eventArgs);}
			}
		}

		private void btnMinorThirdPlay_Click(object sender, System.EventArgs e)
		{
			if(this.AboveBelowSelected())
			{
				IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.m3);
				if(this.IntervalPlayEvent != null  ){this.IntervalPlayEvent(this, eventArgs);}
			}
		}

		private void btnMajorThirdPlay_Click(object sender, System.EventArgs e)
		{
			if(this.AboveBelowSelected())
			{
				IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.M3);
				if(this.IntervalPlayEvent != null  ){this.IntervalPlayEvent(this, eventArgs);}
			}
		}

		private void btnPerfectFourthPlay_Click(object sender, System.EventArgs e)
		{
			if(this.AboveBelowSelected())
			{
				IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.P4);
				if(this.IntervalPlayEvent != null  ){this.IntervalPlayEvent(this, eventArgs);}
			}
		}

		private void btnDiminishedFifthPlay_Click(object sender, System.EventArgs e)
		{
			if(this.AboveBelowSelected())
			{
				IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.d5);
				if(this.IntervalPlayEvent != null  ){this.IntervalPlayEvent(this, eventArgs);}
			}
		}

		private void btnPerfectFifthPlay_Click(object sender, System.EventArgs e)
		{
			if(this.AboveBelowSelected())
			{
				IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.P5);
				if(this.IntervalPlayEvent != null  ){this.IntervalPlayEvent(this, eventArgs);}
			}
		}

		private void btnMinorSixthPlay_Click(object sender, System.EventArgs e)
		{
			if(this.AboveBelowSelected())
			{
				IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.m6);
				if(this.IntervalPlayEvent != null  ){this.IntervalPlayEvent(this, eventArgs);}
			}
		}

		private void btnMajorSixthPlay_Click(object sender, System.EventArgs e)
		{
			if(this.AboveBelowSelected())
			{
				IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.M6);
				if(this.IntervalPlayEvent != null  ){this.IntervalPlayEvent(this, eventArgs);}
			}
		}

		private void btnMinorSeventhPlay_Click(object sender, System.EventArgs e)
		{
			if(this.AboveBelowSelected())
			{
				IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.m7);
				if(this.IntervalPlayEvent != null  ){this.IntervalPlayEvent(this, eventArgs);}
			}
		}

		private void btnMajorSeventhPlay_Click(object sender, System.EventArgs e)
		{
			if(this.AboveBelowSelected())
			{
				IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.M7);
				if(this.IntervalPlayEvent != null  ){this.IntervalPlayEvent(this, eventArgs);}
			}
		}

		private void btnOctavePlay_Click(object sender, System.EventArgs e)
		{
			if(this.AboveBelowSelected())
			{
				IntervalEventArgs eventArgs = new IntervalEventArgs(Interval.O);
				if(this.IntervalPlayEvent != null  ){this.IntervalPlayEvent(this, eventArgs);}
			}
		}

		/// <summary>
		/// Only a newly checked button writes the field, and it writes it directly rather than
		/// through the setter, so a user's radio click never changes which radio button is enabled.
		/// Since Above disables Below and Below disables Above, the user can switch sides only
		/// after IntervalDirection is set to Both; once the user picks from there, both stay
		/// enabled and the user can keep switching.
		/// </summary>
		private void rbAbove_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.rbAbove.Checked){this.intervalDirection = Direction.Above;}
		}

		private void rbBelow_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.rbBelow.Checked){this.intervalDirection = Direction.Below;}
		}
		#endregion
		/// <summary>
		/// Rebuilds the interval buttons whenever this control's Enabled changes, before base
		/// raises EnabledChanged, so subscribers already see the rebuilt states. On re-enabling,
		/// this undoes the all-off result that SetSemitones produces while the control is disabled.
		/// </summary>
		protected override void OnEnabledChanged(EventArgs e)
		{
			this.SetControls();
			base.OnEnabledChanged(e);
		}
	}
}
