/*
 * An interval ear-training form: Start builds a note sequence from the chosen root, plays it, and
 * the user names each interval by picking it in intervalView1. Reset seeds both answer and guess
 * with the root, so index 0 of each is the root and guess.Count points at the answer note
 * currently being asked. A correct pick appends that note to guess and saves the score; a wrong
 * pick increments the counters and logs an attempt. Hovering an interval previews it on the
 * keyboard and in lblShow, and the play event sounds it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SyriLio.Core;
namespace WinEBP.Subforms
{
	public class frmInterval : System.Windows.Forms.Form
	{
		#region Windows variables
		private System.Windows.Forms.ComboBox cmbScale;
		private System.Windows.Forms.NumericUpDown udSemitones;
		private System.Windows.Forms.Label lblScale;
		private System.Windows.Forms.Label lblSemitones;
		private SyriLio.Controls.NoteSelector nsRoot;
		private System.Windows.Forms.Label lblNotes;
		private System.Windows.Forms.NumericUpDown udNotes;
		private System.Windows.Forms.GroupBox gbDirection;
		private System.Windows.Forms.RadioButton rbBoth;
		private System.Windows.Forms.RadioButton rbUp;
		private System.Windows.Forms.RadioButton rbDown;
		private System.Windows.Forms.Label lblRoot;
		private System.Windows.Forms.Label lblOptions;
		private System.Windows.Forms.Label lblView;
		private System.Windows.Forms.Label lblResult;
		private System.Windows.Forms.Label lblAnswer;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Button btnRepeat;
		private System.Windows.Forms.Label lblTask;
		private System.Windows.Forms.Panel pnlTask;
		private System.Windows.Forms.Label lblTask2;
		private SyriLio.Controls.IntervalView intervalView1;
		private System.Windows.Forms.GroupBox gbType;
		private System.Windows.Forms.RadioButton rbMelodic;
		private System.Windows.Forms.RadioButton rbHarmonic;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private SyriLio.Controls.KeyboardView keyboardView1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblShow;
		private System.Windows.Forms.Label lblHint;
		private System.Windows.Forms.Label lblWrong;
		private System.Windows.Forms.Label lblWrong2;
		private System.Windows.Forms.Label lblQuestions;
		private System.Windows.Forms.Label lblQuestions2;
		private SyriLio.Core.Note root;
		private System.Windows.Forms.Label lblTotalWrong;
		private SyriLio.Controls.Indicator indicator1;
		private System.Windows.Forms.Label lblTotalWrong2;
		private System.Windows.Forms.ToolTip toolTip1; 
		#endregion
		/// <summary>
		/// Scratch collection for the keyboard preview, cleared and rebuilt on every
		/// IntervalEnterEvent.
		/// </summary>
		private SyriLio.Core.NoteCollection nc = new SyriLio.Core.NoteCollection();
		/// <summary>
		/// Root followed by the generated notes; Play sounds it, melodically or harmonically as set
		/// by the Type radio buttons.
		/// </summary>
		private SyriLio.Core.NoteCollection answer = new SyriLio.Core.NoteCollection();
		/// <summary>
		/// Root followed by each correctly named note; its Count is the answer index of the pending
		/// note.
		/// </summary>
		private SyriLio.Core.NoteCollection guess = new SyriLio.Core.NoteCollection();
		/// <summary>
		/// Reset zeroes this, while questions and totalWrong keep counting across sequences.
		/// </summary>
		private int wrong = 0;
		private int questions = 0;
		private int totalWrong = 0;
		/// <summary>
		/// Created on each Start; wrong picks add attempts to it and correct picks store it through
		/// DB.SetScore.
		/// </summary>
		private SyriLio.Core.Score score;

		public frmInterval()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmInterval));
			this.cmbScale = new System.Windows.Forms.ComboBox();
			this.udSemitones = new System.Windows.Forms.NumericUpDown();
			this.lblScale = new System.Windows.Forms.Label();
			this.lblSemitones = new System.Windows.Forms.Label();
			this.nsRoot = new SyriLio.Controls.NoteSelector();
			this.lblNotes = new System.Windows.Forms.Label();
			this.udNotes = new System.Windows.Forms.NumericUpDown();
			this.gbDirection = new System.Windows.Forms.GroupBox();
			this.rbBoth = new System.Windows.Forms.RadioButton();
			this.rbUp = new System.Windows.Forms.RadioButton();
			this.rbDown = new System.Windows.Forms.RadioButton();
			this.lblRoot = new System.Windows.Forms.Label();
			this.lblOptions = new System.Windows.Forms.Label();
			this.lblView = new System.Windows.Forms.Label();
			this.lblResult = new System.Windows.Forms.Label();
			this.lblAnswer = new System.Windows.Forms.Label();
			this.btnStart = new System.Windows.Forms.Button();
			this.btnRepeat = new System.Windows.Forms.Button();
			this.lblTask = new System.Windows.Forms.Label();
			this.pnlTask = new System.Windows.Forms.Panel();
			this.lblTask2 = new System.Windows.Forms.Label();
			this.keyboardView1 = new SyriLio.Controls.KeyboardView();
			this.intervalView1 = new SyriLio.Controls.IntervalView();
			this.gbType = new System.Windows.Forms.GroupBox();
			this.rbMelodic = new System.Windows.Forms.RadioButton();
			this.rbHarmonic = new System.Windows.Forms.RadioButton();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.lblShow = new System.Windows.Forms.Label();
			this.lblHint = new System.Windows.Forms.Label();
			this.lblWrong = new System.Windows.Forms.Label();
			this.lblWrong2 = new System.Windows.Forms.Label();
			this.lblQuestions = new System.Windows.Forms.Label();
			this.lblQuestions2 = new System.Windows.Forms.Label();
			this.lblTotalWrong2 = new System.Windows.Forms.Label();
			this.lblTotalWrong = new System.Windows.Forms.Label();
			this.indicator1 = new SyriLio.Controls.Indicator();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.udSemitones)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.udNotes)).BeginInit();
			this.gbDirection.SuspendLayout();
			this.pnlTask.SuspendLayout();
			this.gbType.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmbScale
			// 
			this.cmbScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbScale.Items.AddRange(new object[] {
													  "Diatonic",
													  "Major",
													  "Minor"});
			this.cmbScale.Location = new System.Drawing.Point(352, 344);
			this.cmbScale.Name = "cmbScale";
			this.cmbScale.Size = new System.Drawing.Size(80, 21);
			this.cmbScale.TabIndex = 6;
			this.cmbScale.SelectedIndexChanged += new System.EventHandler(this.cmbScale_SelectedIndexChanged);
			// 
			// udSemitones
			// 
			this.udSemitones.Cursor = System.Windows.Forms.Cursors.Default;
			this.udSemitones.Location = new System.Drawing.Point(392, 320);
			this.udSemitones.Maximum = new System.Decimal(new int[] {
																		12,
																		0,
																		0,
																		0});
			this.udSemitones.Name = "udSemitones";
			this.udSemitones.Size = new System.Drawing.Size(40, 20);
			this.udSemitones.TabIndex = 4;
			this.udSemitones.Value = new System.Decimal(new int[] {
																	  12,
																	  0,
																	  0,
																	  0});
			this.visualStyleProvider1.SetVisualStyleSupport(this.udSemitones, true);
			this.udSemitones.ValueChanged += new System.EventHandler(this.udSemitones_ValueChanged);
			// 
			// lblScale
			// 
			this.lblScale.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.lblScale.Location = new System.Drawing.Point(248, 344);
			this.lblScale.Name = "lblScale";
			this.lblScale.Size = new System.Drawing.Size(96, 23);
			this.lblScale.TabIndex = 57;
			this.lblScale.Text = "Notes from scale";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblScale, true);
			// 
			// lblSemitones
			// 
			this.lblSemitones.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.lblSemitones.Location = new System.Drawing.Point(248, 320);
			this.lblSemitones.Name = "lblSemitones";
			this.lblSemitones.Size = new System.Drawing.Size(112, 23);
			this.lblSemitones.TabIndex = 56;
			this.lblSemitones.Text = "Semitones from root";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblSemitones, true);
			// 
			// nsRoot
			// 
			this.nsRoot.Location = new System.Drawing.Point(144, 320);
			this.nsRoot.Name = "nsRoot";
			this.nsRoot.ShowOctave = true;
			this.nsRoot.Size = new System.Drawing.Size(81, 22);
			this.nsRoot.TabIndex = 55;
			this.visualStyleProvider1.SetVisualStyleSupport(this.nsRoot, true);
			// 
			// lblNotes
			// 
			this.lblNotes.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.lblNotes.Location = new System.Drawing.Point(16, 344);
			this.lblNotes.Name = "lblNotes";
			this.lblNotes.TabIndex = 54;
			this.lblNotes.Text = "Number of notes";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblNotes, true);
			// 
			// udNotes
			// 
			this.udNotes.Cursor = System.Windows.Forms.Cursors.Default;
			this.udNotes.Location = new System.Drawing.Point(184, 344);
			this.udNotes.Maximum = new System.Decimal(new int[] {
																	10,
																	0,
																	0,
																	0});
			this.udNotes.Minimum = new System.Decimal(new int[] {
																	2,
																	0,
																	0,
																	0});
			this.udNotes.Name = "udNotes";
			this.udNotes.Size = new System.Drawing.Size(40, 20);
			this.udNotes.TabIndex = 5;
			this.udNotes.Value = new System.Decimal(new int[] {
																  2,
																  0,
																  0,
																  0});
			this.visualStyleProvider1.SetVisualStyleSupport(this.udNotes, true);
			this.udNotes.ValueChanged += new System.EventHandler(this.udNotes_ValueChanged);
			// 
			// gbDirection
			// 
			this.gbDirection.BackColor = System.Drawing.Color.Lavender;
			this.gbDirection.Controls.Add(this.rbBoth);
			this.gbDirection.Controls.Add(this.rbUp);
			this.gbDirection.Controls.Add(this.rbDown);
			this.gbDirection.Location = new System.Drawing.Point(16, 368);
			this.gbDirection.Name = "gbDirection";
			this.gbDirection.Size = new System.Drawing.Size(208, 48);
			this.gbDirection.TabIndex = 7;
			this.gbDirection.TabStop = false;
			this.gbDirection.Text = "Direction";
			this.visualStyleProvider1.SetVisualStyleSupport(this.gbDirection, true);
			// 
			// rbBoth
			// 
			this.rbBoth.Location = new System.Drawing.Point(152, 16);
			this.rbBoth.Name = "rbBoth";
			this.rbBoth.Size = new System.Drawing.Size(48, 24);
			this.rbBoth.TabIndex = 2;
			this.rbBoth.Text = "Both";
			this.visualStyleProvider1.SetVisualStyleSupport(this.rbBoth, true);
			this.rbBoth.CheckedChanged += new System.EventHandler(this.rbBoth_CheckedChanged);
			// 
			// rbUp
			// 
			this.rbUp.Checked = true;
			this.rbUp.Location = new System.Drawing.Point(8, 16);
			this.rbUp.Name = "rbUp";
			this.rbUp.Size = new System.Drawing.Size(40, 24);
			this.rbUp.TabIndex = 0;
			this.rbUp.TabStop = true;
			this.rbUp.Text = "Up";
			this.visualStyleProvider1.SetVisualStyleSupport(this.rbUp, true);
			this.rbUp.CheckedChanged += new System.EventHandler(this.rbUp_CheckedChanged);
			// 
			// rbDown
			// 
			this.rbDown.Location = new System.Drawing.Point(72, 16);
			this.rbDown.Name = "rbDown";
			this.rbDown.Size = new System.Drawing.Size(56, 24);
			this.rbDown.TabIndex = 1;
			this.rbDown.Text = "Down";
			this.visualStyleProvider1.SetVisualStyleSupport(this.rbDown, true);
			this.rbDown.CheckedChanged += new System.EventHandler(this.rbDown_CheckedChanged);
			// 
			// lblRoot
			// 
			this.lblRoot.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.lblRoot.Location = new System.Drawing.Point(16, 320);
			this.lblRoot.Name = "lblRoot";
			this.lblRoot.Size = new System.Drawing.Size(80, 23);
			this.lblRoot.TabIndex = 50;
			this.lblRoot.Text = "Root note";
			this.toolTip1.SetToolTip(this.lblRoot, "The root note is the first note in the interval");
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblRoot, true);
			// 
			// lblOptions
			// 
			this.lblOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblOptions.Location = new System.Drawing.Point(8, 296);
			this.lblOptions.Name = "lblOptions";
			this.lblOptions.TabIndex = 49;
			this.lblOptions.Text = "Options";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblOptions, true);
			// 
			// lblView
			// 
			this.lblView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblView.Location = new System.Drawing.Point(8, 104);
			this.lblView.Name = "lblView";
			this.lblView.Size = new System.Drawing.Size(32, 16);
			this.lblView.TabIndex = 48;
			this.lblView.Text = "View";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblView, true);
			// 
			// lblResult
			// 
			this.lblResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblResult.Location = new System.Drawing.Point(672, 0);
			this.lblResult.Name = "lblResult";
			this.lblResult.Size = new System.Drawing.Size(56, 16);
			this.lblResult.TabIndex = 46;
			this.lblResult.Text = "Result";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblResult, true);
			// 
			// lblAnswer
			// 
			this.lblAnswer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAnswer.Location = new System.Drawing.Point(480, 0);
			this.lblAnswer.Name = "lblAnswer";
			this.lblAnswer.Size = new System.Drawing.Size(56, 16);
			this.lblAnswer.TabIndex = 1;
			this.lblAnswer.Text = "Answer";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblAnswer, true);
			// 
			// btnStart
			// 
			this.btnStart.Image = ((System.Drawing.Image)(resources.GetObject("btnStart.Image")));
			this.btnStart.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.btnStart.Location = new System.Drawing.Point(240, 16);
			this.btnStart.Name = "btnStart";
			this.btnStart.TabIndex = 0;
			this.btnStart.Text = "Start";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnStart, true);
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// btnRepeat
			// 
			this.btnRepeat.Enabled = false;
			this.btnRepeat.Image = ((System.Drawing.Image)(resources.GetObject("btnRepeat.Image")));
			this.btnRepeat.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.btnRepeat.Location = new System.Drawing.Point(240, 48);
			this.btnRepeat.Name = "btnRepeat";
			this.btnRepeat.TabIndex = 9;
			this.btnRepeat.Text = " Repeat";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnRepeat, true);
			this.btnRepeat.Click += new System.EventHandler(this.btnRepeat_Click);
			// 
			// lblTask
			// 
			this.lblTask.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTask.Location = new System.Drawing.Point(8, 0);
			this.lblTask.Name = "lblTask";
			this.lblTask.Size = new System.Drawing.Size(56, 16);
			this.lblTask.TabIndex = 41;
			this.lblTask.Text = "Task";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblTask, true);
			// 
			// pnlTask
			// 
			this.pnlTask.BackColor = System.Drawing.Color.Linen;
			this.pnlTask.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlTask.Controls.Add(this.lblTask2);
			this.pnlTask.ForeColor = System.Drawing.SystemColors.ControlText;
			this.pnlTask.Location = new System.Drawing.Point(8, 16);
			this.pnlTask.Name = "pnlTask";
			this.pnlTask.Size = new System.Drawing.Size(216, 64);
			this.pnlTask.TabIndex = 40;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlTask, true);
			// 
			// lblTask2
			// 
			this.lblTask2.BackColor = System.Drawing.Color.Linen;
			this.lblTask2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblTask2.Location = new System.Drawing.Point(0, 0);
			this.lblTask2.Name = "lblTask2";
			this.lblTask2.Size = new System.Drawing.Size(212, 60);
			this.lblTask2.TabIndex = 0;
			this.lblTask2.Text = "Identify the correct interval distance between the notes heard when you click the" +
				" Start button.";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblTask2, true);
			// 
			// keyboardView1
			// 
			this.keyboardView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.keyboardView1.Location = new System.Drawing.Point(8, 128);
			this.keyboardView1.Name = "keyboardView1";
			this.keyboardView1.OtherColor = System.Drawing.Color.Orange;
			this.keyboardView1.RootColor = System.Drawing.Color.Red;
			this.keyboardView1.Size = new System.Drawing.Size(422, 122);
			this.keyboardView1.TabIndex = 39;
			this.keyboardView1.Text = "keyboardView";
			// 
			// intervalView1
			// 
			this.intervalView1.IntervalDirection = SyriLio.Core.Direction.Above;
			this.intervalView1.Location = new System.Drawing.Point(480, 16);
			this.intervalView1.Name = "intervalView1";
			this.intervalView1.RestrictToScale = null;
			this.intervalView1.Semitones = 12;
			this.intervalView1.Size = new System.Drawing.Size(152, 344);
			this.intervalView1.TabIndex = 37;
			this.visualStyleProvider1.SetVisualStyleSupport(this.intervalView1, true);
			this.intervalView1.IntervalPlayEvent += new SyriLio.Controls.IntervalView.IntervalPlayEventHandler(this.intervalView1_IntervalPlayEvent);
			this.intervalView1.IntervalEnterEvent += new SyriLio.Controls.IntervalView.IntervalEnterEventHandler(this.intervalView1_IntervalEnterEvent);
			this.intervalView1.IntervalSelectedEvent += new SyriLio.Controls.IntervalView.IntervalSelectedEventHandler(this.intervalView1_IntervalSelectedEvent);
			// 
			// gbType
			// 
			this.gbType.Controls.Add(this.rbMelodic);
			this.gbType.Controls.Add(this.rbHarmonic);
			this.gbType.Location = new System.Drawing.Point(248, 368);
			this.gbType.Name = "gbType";
			this.gbType.Size = new System.Drawing.Size(184, 48);
			this.gbType.TabIndex = 8;
			this.gbType.TabStop = false;
			this.gbType.Text = "Type";
			this.visualStyleProvider1.SetVisualStyleSupport(this.gbType, true);
			// 
			// rbMelodic
			// 
			this.rbMelodic.Checked = true;
			this.rbMelodic.Location = new System.Drawing.Point(8, 16);
			this.rbMelodic.Name = "rbMelodic";
			this.rbMelodic.Size = new System.Drawing.Size(72, 24);
			this.rbMelodic.TabIndex = 0;
			this.rbMelodic.TabStop = true;
			this.rbMelodic.Text = "Melodic";
			this.visualStyleProvider1.SetVisualStyleSupport(this.rbMelodic, true);
			this.rbMelodic.CheckedChanged += new System.EventHandler(this.rbMelodic_CheckedChanged);
			// 
			// rbHarmonic
			// 
			this.rbHarmonic.Location = new System.Drawing.Point(104, 16);
			this.rbHarmonic.Name = "rbHarmonic";
			this.rbHarmonic.Size = new System.Drawing.Size(72, 24);
			this.rbHarmonic.TabIndex = 1;
			this.rbHarmonic.Text = "Harmonic";
			this.visualStyleProvider1.SetVisualStyleSupport(this.rbHarmonic, true);
			this.rbHarmonic.CheckedChanged += new System.EventHandler(this.rbHarmonic_CheckedChanged);
			// 
			// lblShow
			// 
			this.lblShow.Location = new System.Drawing.Point(648, 152);
			this.lblShow.Name = "lblShow";
			this.lblShow.Size = new System.Drawing.Size(100, 96);
			this.lblShow.TabIndex = 60;
			this.lblShow.Text = "lblShow";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblShow, true);
			// 
			// lblHint
			// 
			this.lblHint.Location = new System.Drawing.Point(328, 16);
			this.lblHint.Name = "lblHint";
			this.lblHint.Size = new System.Drawing.Size(110, 72);
			this.lblHint.TabIndex = 61;
			this.lblHint.Text = "lblHint";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblHint, true);
			// 
			// lblWrong
			// 
			this.lblWrong.Location = new System.Drawing.Point(736, 96);
			this.lblWrong.Name = "lblWrong";
			this.lblWrong.Size = new System.Drawing.Size(40, 16);
			this.lblWrong.TabIndex = 62;
			this.lblWrong.Text = "0";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblWrong, true);
			// 
			// lblWrong2
			// 
			this.lblWrong2.Location = new System.Drawing.Point(648, 96);
			this.lblWrong2.Name = "lblWrong2";
			this.lblWrong2.Size = new System.Drawing.Size(88, 16);
			this.lblWrong2.TabIndex = 63;
			this.lblWrong2.Text = "Wrong Guesses";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblWrong2, true);
			// 
			// lblQuestions
			// 
			this.lblQuestions.Location = new System.Drawing.Point(736, 72);
			this.lblQuestions.Name = "lblQuestions";
			this.lblQuestions.Size = new System.Drawing.Size(40, 16);
			this.lblQuestions.TabIndex = 64;
			this.lblQuestions.Text = "0";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblQuestions, true);
			// 
			// lblQuestions2
			// 
			this.lblQuestions2.Location = new System.Drawing.Point(648, 72);
			this.lblQuestions2.Name = "lblQuestions2";
			this.lblQuestions2.Size = new System.Drawing.Size(64, 16);
			this.lblQuestions2.TabIndex = 65;
			this.lblQuestions2.Text = "Questions";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblQuestions2, true);
			// 
			// lblTotalWrong2
			// 
			this.lblTotalWrong2.Location = new System.Drawing.Point(648, 120);
			this.lblTotalWrong2.Name = "lblTotalWrong2";
			this.lblTotalWrong2.Size = new System.Drawing.Size(72, 16);
			this.lblTotalWrong2.TabIndex = 66;
			this.lblTotalWrong2.Text = "Total Wrong";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblTotalWrong2, true);
			// 
			// lblTotalWrong
			// 
			this.lblTotalWrong.Location = new System.Drawing.Point(736, 120);
			this.lblTotalWrong.Name = "lblTotalWrong";
			this.lblTotalWrong.Size = new System.Drawing.Size(40, 16);
			this.lblTotalWrong.TabIndex = 67;
			this.lblTotalWrong.Text = "0";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblTotalWrong, true);
			// 
			// indicator1
			// 
			this.indicator1.Answer = false;
			this.indicator1.GreyedOut = true;
			this.indicator1.Location = new System.Drawing.Point(648, 16);
			this.indicator1.Name = "indicator1";
			this.indicator1.Size = new System.Drawing.Size(108, 45);
			this.indicator1.TabIndex = 68;
			this.visualStyleProvider1.SetVisualStyleSupport(this.indicator1, true);
			// 
			// frmInterval
			// 
			this.AcceptButton = this.btnStart;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Lavender;
			this.ClientSize = new System.Drawing.Size(792, 466);
			this.Controls.Add(this.indicator1);
			this.Controls.Add(this.lblTotalWrong);
			this.Controls.Add(this.lblTotalWrong2);
			this.Controls.Add(this.lblQuestions2);
			this.Controls.Add(this.lblQuestions);
			this.Controls.Add(this.lblWrong2);
			this.Controls.Add(this.lblWrong);
			this.Controls.Add(this.lblHint);
			this.Controls.Add(this.lblShow);
			this.Controls.Add(this.cmbScale);
			this.Controls.Add(this.udSemitones);
			this.Controls.Add(this.lblScale);
			this.Controls.Add(this.lblSemitones);
			this.Controls.Add(this.nsRoot);
			this.Controls.Add(this.lblNotes);
			this.Controls.Add(this.udNotes);
			this.Controls.Add(this.gbDirection);
			this.Controls.Add(this.lblRoot);
			this.Controls.Add(this.lblOptions);
			this.Controls.Add(this.lblView);
			this.Controls.Add(this.lblResult);
			this.Controls.Add(this.lblAnswer);
			this.Controls.Add(this.btnStart);
			this.Controls.Add(this.btnRepeat);
			this.Controls.Add(this.lblTask);
			this.Controls.Add(this.pnlTask);
			this.Controls.Add(this.keyboardView1);
			this.Controls.Add(this.intervalView1);
			this.Controls.Add(this.gbType);
			this.Name = "frmInterval";
			this.Text = "Interval";
			this.Load += new System.EventHandler(this.Interval_Load);
			((System.ComponentModel.ISupportInitialize)(this.udSemitones)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.udNotes)).EndInit();
			this.gbDirection.ResumeLayout(false);
			this.pnlTask.ResumeLayout(false);
			this.gbType.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region User Methods
		/// <summary>
		/// Selecting index 0 picks "[none]", which raises SelectedIndexChanged and clears any scale
		/// restriction before the first question.
		/// </summary>
		private void Interval_Load(object sender, System.EventArgs e)
		{
			cmbScale.DisplayMember = "Display";
			cmbScale.ValueMember = "Value";
			cmbScale.DataSource = GetScales();
			cmbScale.SelectedIndex = 0;
			Reset();
			this.lblShow.Text = "";
			btnRepeat.Enabled = false;
			intervalView1.Enabled = false;
			lblHint.Visible = false;
		}

		/// <summary>
		/// "[none]" comes first, then one item per engine scale formula; the ShortName value is the
		/// key used in cmbScale_SelectedIndexChanged.
		/// </summary>
		private ArrayList GetScales()
		{
			ArrayList list = new ArrayList();
			list.Add(new ValueDisplayItem("[none]", "[none]"));

			SyriLio.Core.Engine engine = SyriLio.Core.Engine.GetInstance();
			foreach (SyriLio.Core.Formula f in engine.ScaleFormulas)
			{
				list.Add(new ValueDisplayItem(f.ShortName, f.LongName));
			}
			return list;
		}

		/// <summary>
		/// Each direction handler acts only for the button becoming checked, because CheckedChanged
		/// also fires on the one being unchecked.
		/// </summary>
		private void rbUp_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rbUp.Checked) intervalView1.IntervalDirection = Direction.Above;
		}

		private void rbDown_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rbDown.Checked) intervalView1.IntervalDirection = Direction.Below;
		}

		private void rbBoth_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rbBoth.Checked) intervalView1.IntervalDirection = Direction.Both;
		}

		private void udSemitones_ValueChanged(object sender, System.EventArgs e)
		{
			// Limits the intervals the view offers; btnStart_Click reads udSemitones separately
			// for the random range.
			intervalView1.Semitones = Convert.ToInt32(udSemitones.Value);
		}

		private void cmbScale_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SyriLio.Core.Engine engine = SyriLio.Core.Engine.GetInstance();
			string scale = cmbScale.SelectedValue.ToString();
			if (scale == "[none]")
			{
				intervalView1.RestrictToScale = null;
			}
			else
			{
				// The scale is built on the root selected in nsRoot at the moment the scale
				// selection changes.
				Note n = new Note(nsRoot.Key, nsRoot.Octave);
				Scale s = new Scale(n, engine.ScaleFormulas[scale]);
				intervalView1.RestrictToScale = s;
			}
		}

		private void intervalView1_IntervalEnterEvent(object sender, SyriLio.Controls.IntervalEventArgs e)
		{
			Note n = new Note(nsRoot.Key, nsRoot.Octave);
			nc.Clear();
			nc.Add(n);
			Note n2;
			// Any direction other than Above, including Both, previews the note below the root.
			if(intervalView1.IntervalDirection == Direction.Above)
				n2 = n.TransposeUp ((int)e.Interval);
			else
				n2 = n.TransposeDown ((int)e.Interval);
			nc.Add(n2);
			keyboardView1.DataSource = nc;

			int n_notes = int.Parse(udNotes.Value.ToString());
			lblShow.Text = "";
			// Lines before guess.Count show confirmed notes, the pending line shows the hovered
			// note with "?", later lines "??"; e.g. 3 notes with only the root guessed gives root,
			// hovered note?, then ??.
			for (int i = 0; i < n_notes; i++)
				if(i < guess.Count)
					lblShow.Text += "Note " + (i + 1) + ":" + guess[i] + Environment.NewLine;
				else if(i == guess.Count)
					lblShow.Text+= "Note " + (i + 1) + ":" + n2 + "?"+ Environment.NewLine;
				else
					lblShow.Text+= "Note " + (i + 1) + ":??"+ Environment.NewLine;
		}

		private void btnStart_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			Reset();
			
			lblShow.Text = "";
			intervalView1.Enabled = true;
			intervalView1.Invalidate();
			btnRepeat.Enabled = true;

			int interval = 0;
			Random ran = new Random();
			int notes = int.Parse(udNotes.Value.ToString());
			for (int i = 1; i < notes; i++)
			{
				// Adding 1 makes Next inclusive of the spinner value: 12 gives intervals 0 to 12.
				int maximumSemitones = Convert.ToInt32(udSemitones.Value) + 1;
				interval = ran.Next(maximumSemitones);
				Note x = root.TransposeUp(interval);
				// Redraws until the up-transposed note lies in the scale; with Down the accepted
				// interval is then applied below the root instead.
				if (intervalView1.RestrictToScale != null)
					while (!intervalView1.RestrictToScale.Notes.Contains(x))
					{
						interval = ran.Next(maximumSemitones);
						x = root.TransposeUp(interval);
					}
				if (rbDown.Checked)
				{
					x = root.TransposeDown(interval);
					answer.Add(x);
				}
				else if (!rbBoth.Checked)
					answer.Add(x);

				// Both picks with even odds between the up note and the same note an octave lower.
				if (rbBoth.Checked)
				{
					// The loop's own generator; a new time-seeded one per note can repeat its value.
					double d = ran.NextDouble();
					if(d > .5)
						answer.Add(x);
					else
						answer.Add(x.TransposeDown(12));
				}
			}

			// Only the interval drawn for the last note goes into the score message.
			SyriLio.Core.Interval myinterval = (SyriLio.Core.Interval) interval;
			string message = String.Format(new SyriLio.Core.IntervalFormatInfo(), "{0:d}", myinterval);
			
			score = new Score("EarTraining", "Interval", message);
			answer.Play();
			this.intervalView1.Focus();
			// The hint label receives the answer text, but Load keeps it hidden.
			this.lblHint.Text = answer.ToString();
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		private void intervalView1_IntervalSelectedEvent(object sender, SyriLio.Controls.IntervalEventArgs e)
		{
			// The expected interval is the Note difference between the root and the pending answer
			// note.
			int interval = answer[0] - answer[guess.Count];
			SyriLio.Core.Interval myint = (SyriLio.Core.Interval) interval;
			if (e.Interval == myint)
			{
				if (intervalView1.IntervalDirection == Direction.Above)
					guess.Add(answer[0].TransposeUp((int)e.Interval));
				else
					guess.Add(answer[0].TransposeDown((int)e.Interval));
				indicator1.Answer = true;
				SyriLio.Core.DB.SetScore(score);
			}
			else
			{
				wrong++;
				totalWrong++;
				indicator1.Answer = false;
				score.Attempts.Add(new SyriLio.Core.Attempt(e.Interval.ToString(), DateTime.Now));
			}
			// The sequence is done once every answer note has a matching guess; Reset then
			// disables the view, so answer[guess.Count] is not read again past the end.
			if (guess.Count == answer.Count)
			{
				questions++;
				// Drops the "?" and line break that IntervalEnterEvent writes after the pending
				// note.
				lblShow.Text = lblShow.Text.Substring (0, lblShow.Text.Length - 1 - Environment.NewLine.Length );
				lblHint.Text = "Correct!!";
				Reset();
				indicator1.Answer = true;
			}
			ShowResults();
		}

		private void ShowResults()
		{
			lblWrong.Text = wrong.ToString();
			lblQuestions.Text = questions.ToString();
			lblTotalWrong.Text = totalWrong.ToString();
		}

		/// <summary>
		/// Plays the root plus the interval; with Direction.Both neither branch adds a note, so
		/// only the root sounds.
		/// </summary>
		private void intervalView1_IntervalPlayEvent(object sender, SyriLio.Controls.IntervalEventArgs e)
		{
			SyriLio.Core.NoteCollection tmp = new SyriLio.Core.NoteCollection();
			Note root = new Note(nsRoot.Key, nsRoot.Octave);
			tmp.Add(root);
			if (intervalView1.IntervalDirection == Direction.Below)
			{
				tmp.Add(root.TransposeDown((int)e.Interval));
			}
			if (intervalView1.IntervalDirection == Direction.Above)
			{
				tmp.Add(root.TransposeUp((int)e.Interval));
			}
			tmp.Play();
		}

		private void rbHarmonic_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only the flag on answer changes; the next Play or Repeat uses it.
			if(rbHarmonic.Checked)answer.Harmonic = true;
		}

		private void rbMelodic_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rbMelodic.Checked)answer.Harmonic = false;
		}

		/// <summary>
		/// Re-reads the root from nsRoot, seeds answer and guess with it, zeroes wrong and disables
		/// picking and Repeat until Start; questions and totalWrong are left as they are.
		/// </summary>
		private void Reset()
		{
			answer.Clear();
			guess.Clear();
			btnStart.Focus();
			root = new SyriLio.Core.Note(nsRoot.Key, nsRoot.Octave);
			answer.Add(root);
			guess.Add(root);
			wrong = 0;
			ShowResults();
			intervalView1.Enabled = false;
			btnRepeat.Enabled = false;
			indicator1.GreyedOut = true;
			btnStart.Focus();
		}

		private void btnRepeat_Click(object sender, System.EventArgs e)
		{
			answer.Play();
			this.intervalView1.Focus();
		}

		/// <summary>
		/// Changing the note count abandons any question in progress.
		/// </summary>
		private void udNotes_ValueChanged(object sender, System.EventArgs e)
		{
			Reset();
		}
		#endregion
	}
}
