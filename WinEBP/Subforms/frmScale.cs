/*
 * Runs a scale ear-training dialog. Start builds a random scale from the engine's formulas on the
 * chosen root note, plays it and enables the scale button list. Picking a button compares
 * formulas: a correct pick stores the score in the database, and a wrong pick is logged as an
 * attempt. Reset is shared by load, Start and a correct answer, and disables answering until the
 * next Start. The question and total-wrong counters live as long as the form, while the
 * per-question wrong count is zeroed by Reset.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using SyriLio.Core;

// Form Code for testing scales

namespace WinEBP.Subforms
{
	/// <summary>
	/// Scale test dialog class
	/// </summary>
	public class frmScale : System.Windows.Forms.Form
	{
		#region Control Definitions

		private System.Windows.Forms.Label lblTask;
		private System.Windows.Forms.Panel pnlTask;
		private System.Windows.Forms.Label lblTask2;
		private System.Windows.Forms.Label lblRoot;
		private System.Windows.Forms.Label lblOptions;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private SyriLio.Controls.ScaleButtonList blScales;
		private System.Windows.Forms.Label lblAnswer;
		private System.Windows.Forms.Label lblResult;
		private SyriLio.Controls.NoteSelector nsRoot;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Button btnRepeat;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox gbDirection;
		private System.Windows.Forms.RadioButton rbBoth;
		private System.Windows.Forms.RadioButton rbUp;
		private System.Windows.Forms.RadioButton rbDown;
		/// <summary>
		/// Set by SetScale on each Start; the list and Repeat stay disabled until then, so handlers
		/// that read it run only after a Start.
		/// </summary>
		private Scale answer;
		private System.Windows.Forms.HScrollBar scrTempo;
		private System.Windows.Forms.Label lblTempo;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label lblTotalWrong;
		private System.Windows.Forms.Label lblTotalWrong2;
		private System.Windows.Forms.Label lblWrong2;
		private System.Windows.Forms.Label lblQuestions2;
		private System.Windows.Forms.Label lblWrong;
		private System.Windows.Forms.Label lblQuestions;
		private SyriLio.Controls.Indicator indicator1;
		private System.Windows.Forms.Label lblHint;
		private System.Windows.Forms.Label lblView;
		private SyriLio.Controls.KeyboardView keyboardView;

		#endregion
		
		private Engine en = Engine.GetInstance();
		private int questions = 0;
		private int wrong = 0;
		private int totalWrong = 0;
		/// <summary>
		/// One score per question, created on Start; wrong picks add attempts to it until a correct
		/// pick saves it.
		/// </summary>
		private Score score;

		#region Constructor

		public frmScale()
		{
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
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmScale));
			this.btnStart = new System.Windows.Forms.Button();
			this.btnRepeat = new System.Windows.Forms.Button();
			this.lblTask = new System.Windows.Forms.Label();
			this.pnlTask = new System.Windows.Forms.Panel();
			this.lblTask2 = new System.Windows.Forms.Label();
			this.lblRoot = new System.Windows.Forms.Label();
			this.lblOptions = new System.Windows.Forms.Label();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.lblAnswer = new System.Windows.Forms.Label();
			this.lblResult = new System.Windows.Forms.Label();
			this.nsRoot = new SyriLio.Controls.NoteSelector();
			this.lblHint = new System.Windows.Forms.Label();
			this.gbDirection = new System.Windows.Forms.GroupBox();
			this.rbBoth = new System.Windows.Forms.RadioButton();
			this.rbUp = new System.Windows.Forms.RadioButton();
			this.rbDown = new System.Windows.Forms.RadioButton();
			this.lblTempo = new System.Windows.Forms.Label();
			this.lblTotalWrong = new System.Windows.Forms.Label();
			this.lblTotalWrong2 = new System.Windows.Forms.Label();
			this.lblWrong2 = new System.Windows.Forms.Label();
			this.lblQuestions2 = new System.Windows.Forms.Label();
			this.lblWrong = new System.Windows.Forms.Label();
			this.lblQuestions = new System.Windows.Forms.Label();
			this.indicator1 = new SyriLio.Controls.Indicator();
			this.lblView = new System.Windows.Forms.Label();
			this.blScales = new SyriLio.Controls.ScaleButtonList();
			this.scrTempo = new System.Windows.Forms.HScrollBar();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.keyboardView = new SyriLio.Controls.KeyboardView();
			this.pnlTask.SuspendLayout();
			this.gbDirection.SuspendLayout();
			this.SuspendLayout();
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
			this.btnRepeat.Image = ((System.Drawing.Image)(resources.GetObject("btnRepeat.Image")));
			this.btnRepeat.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.btnRepeat.Location = new System.Drawing.Point(240, 48);
			this.btnRepeat.Name = "btnRepeat";
			this.btnRepeat.TabIndex = 5;
			this.btnRepeat.Text = " Repeat";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnRepeat, true);
			this.btnRepeat.Click += new System.EventHandler(this.btnRepeat_Click);
			// 
			// lblTask
			// 
			this.lblTask.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTask.Location = new System.Drawing.Point(8, 0);
			this.lblTask.Name = "lblTask";
			this.lblTask.Size = new System.Drawing.Size(56, 16);
			this.lblTask.TabIndex = 39;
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
			this.pnlTask.TabIndex = 38;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlTask, true);
			// 
			// lblTask2
			// 
			this.lblTask2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblTask2.Location = new System.Drawing.Point(0, 0);
			this.lblTask2.Name = "lblTask2";
			this.lblTask2.Size = new System.Drawing.Size(212, 60);
			this.lblTask2.TabIndex = 0;
			this.lblTask2.Text = "Identify the correct scale heard when you click the Start button.";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblTask2, true);
			// 
			// lblRoot
			// 
			this.lblRoot.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.lblRoot.Location = new System.Drawing.Point(16, 320);
			this.lblRoot.Name = "lblRoot";
			this.lblRoot.Size = new System.Drawing.Size(80, 23);
			this.lblRoot.TabIndex = 59;
			this.lblRoot.Text = "Root note";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblRoot, true);
			// 
			// lblOptions
			// 
			this.lblOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblOptions.Location = new System.Drawing.Point(8, 296);
			this.lblOptions.Name = "lblOptions";
			this.lblOptions.Size = new System.Drawing.Size(56, 16);
			this.lblOptions.TabIndex = 58;
			this.lblOptions.Text = "Options";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblOptions, true);
			// 
			// lblAnswer
			// 
			this.lblAnswer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAnswer.Location = new System.Drawing.Point(480, 0);
			this.lblAnswer.Name = "lblAnswer";
			this.lblAnswer.Size = new System.Drawing.Size(56, 16);
			this.lblAnswer.TabIndex = 1;
			this.lblAnswer.Text = "Answer";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblAnswer, true);
			// 
			// lblResult
			// 
			this.lblResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblResult.Location = new System.Drawing.Point(672, 0);
			this.lblResult.Name = "lblResult";
			this.lblResult.Size = new System.Drawing.Size(56, 16);
			this.lblResult.TabIndex = 62;
			this.lblResult.Text = "Result";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblResult, true);
			// 
			// nsRoot
			// 
			this.nsRoot.Location = new System.Drawing.Point(144, 320);
			this.nsRoot.Name = "nsRoot";
			this.nsRoot.ShowOctave = true;
			this.nsRoot.Size = new System.Drawing.Size(81, 22);
			this.nsRoot.TabIndex = 2;
			this.visualStyleProvider1.SetVisualStyleSupport(this.nsRoot, true);
			// 
			// lblHint
			// 
			this.lblHint.Location = new System.Drawing.Point(336, 16);
			this.lblHint.Name = "lblHint";
			this.lblHint.Size = new System.Drawing.Size(120, 80);
			this.lblHint.TabIndex = 64;
			this.lblHint.Text = "lblHint";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblHint, true);
			// 
			// gbDirection
			// 
			this.gbDirection.BackColor = System.Drawing.Color.Lavender;
			this.gbDirection.Controls.Add(this.rbBoth);
			this.gbDirection.Controls.Add(this.rbUp);
			this.gbDirection.Controls.Add(this.rbDown);
			this.gbDirection.Location = new System.Drawing.Point(16, 344);
			this.gbDirection.Name = "gbDirection";
			this.gbDirection.Size = new System.Drawing.Size(208, 48);
			this.gbDirection.TabIndex = 4;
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
			// 
			// rbUp
			// 
			this.rbUp.Checked = true;
			this.rbUp.Location = new System.Drawing.Point(8, 16);
			this.rbUp.Name = "rbUp";
			this.rbUp.Size = new System.Drawing.Size(40, 24);
			this.rbUp.TabIndex = 1;
			this.rbUp.TabStop = true;
			this.rbUp.Text = "Up";
			this.visualStyleProvider1.SetVisualStyleSupport(this.rbUp, true);
			// 
			// rbDown
			// 
			this.rbDown.Location = new System.Drawing.Point(72, 16);
			this.rbDown.Name = "rbDown";
			this.rbDown.Size = new System.Drawing.Size(56, 24);
			this.rbDown.TabIndex = 0;
			this.rbDown.Text = "Down";
			this.visualStyleProvider1.SetVisualStyleSupport(this.rbDown, true);
			// 
			// lblTempo
			// 
			this.lblTempo.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.lblTempo.Location = new System.Drawing.Point(248, 320);
			this.lblTempo.Name = "lblTempo";
			this.lblTempo.Size = new System.Drawing.Size(80, 23);
			this.lblTempo.TabIndex = 67;
			this.lblTempo.Text = "Tempo";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblTempo, true);
			// 
			// lblTotalWrong
			// 
			this.lblTotalWrong.Location = new System.Drawing.Point(736, 120);
			this.lblTotalWrong.Name = "lblTotalWrong";
			this.lblTotalWrong.Size = new System.Drawing.Size(40, 23);
			this.lblTotalWrong.TabIndex = 74;
			this.lblTotalWrong.Text = "0";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblTotalWrong, true);
			// 
			// lblTotalWrong2
			// 
			this.lblTotalWrong2.Location = new System.Drawing.Point(648, 120);
			this.lblTotalWrong2.Name = "lblTotalWrong2";
			this.lblTotalWrong2.Size = new System.Drawing.Size(72, 23);
			this.lblTotalWrong2.TabIndex = 73;
			this.lblTotalWrong2.Text = "Total Wrong";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblTotalWrong2, true);
			// 
			// lblWrong2
			// 
			this.lblWrong2.Location = new System.Drawing.Point(648, 96);
			this.lblWrong2.Name = "lblWrong2";
			this.lblWrong2.Size = new System.Drawing.Size(88, 23);
			this.lblWrong2.TabIndex = 72;
			this.lblWrong2.Text = "Wrong Guesses";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblWrong2, true);
			// 
			// lblQuestions2
			// 
			this.lblQuestions2.Location = new System.Drawing.Point(648, 72);
			this.lblQuestions2.Name = "lblQuestions2";
			this.lblQuestions2.Size = new System.Drawing.Size(62, 23);
			this.lblQuestions2.TabIndex = 71;
			this.lblQuestions2.Text = "Questions";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblQuestions2, true);
			// 
			// lblWrong
			// 
			this.lblWrong.Location = new System.Drawing.Point(736, 96);
			this.lblWrong.Name = "lblWrong";
			this.lblWrong.Size = new System.Drawing.Size(40, 23);
			this.lblWrong.TabIndex = 70;
			this.lblWrong.Text = "0";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblWrong, true);
			// 
			// lblQuestions
			// 
			this.lblQuestions.Location = new System.Drawing.Point(736, 72);
			this.lblQuestions.Name = "lblQuestions";
			this.lblQuestions.Size = new System.Drawing.Size(40, 23);
			this.lblQuestions.TabIndex = 69;
			this.lblQuestions.Text = "0";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblQuestions, true);
			// 
			// indicator1
			// 
			this.indicator1.Answer = false;
			this.indicator1.GreyedOut = true;
			this.indicator1.Location = new System.Drawing.Point(648, 16);
			this.indicator1.Name = "indicator1";
			this.indicator1.Size = new System.Drawing.Size(108, 45);
			this.indicator1.TabIndex = 75;
			this.visualStyleProvider1.SetVisualStyleSupport(this.indicator1, true);
			// 
			// lblView
			// 
			this.lblView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblView.Location = new System.Drawing.Point(8, 104);
			this.lblView.Name = "lblView";
			this.lblView.Size = new System.Drawing.Size(56, 16);
			this.lblView.TabIndex = 77;
			this.lblView.Text = "View";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblView, true);
			// 
			// blScales
			// 
			this.blScales.DataSource = null;
			this.blScales.Location = new System.Drawing.Point(480, 24);
			this.blScales.Name = "blScales";
			this.blScales.Size = new System.Drawing.Size(160, 368);
			this.blScales.TabIndex = 60;
			this.blScales.Text = "scaleButtonList1";
			this.blScales.PlayClicked += new SyriLio.Controls.ScaleButtonList.PlayClickedEventHandler(this.blScales_PlayClicked);
			this.blScales.ButtonEntered += new SyriLio.Controls.ScaleButtonList.ButtonEnteredEventHandler(this.blScales_ButtonEntered);
			this.blScales.ButtonClicked += new SyriLio.Controls.ScaleButtonList.ButtonClickedEventHandler(this.blScales_ButtonClicked);
			// 
			// scrTempo
			// 
			this.scrTempo.Location = new System.Drawing.Point(336, 320);
			this.scrTempo.Maximum = 300;
			this.scrTempo.Minimum = 60;
			this.scrTempo.Name = "scrTempo";
			this.scrTempo.TabIndex = 3;
			this.toolTip1.SetToolTip(this.scrTempo, "120");
			this.scrTempo.Value = 120;
			this.scrTempo.ValueChanged += new System.EventHandler(this.scrTempo_ValueChanged);
			// 
			// keyboardView
			// 
			this.keyboardView.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.keyboardView.Location = new System.Drawing.Point(8, 128);
			this.keyboardView.Name = "keyboardView";
			this.keyboardView.OtherColor = System.Drawing.Color.Orange;
			this.keyboardView.RootColor = System.Drawing.Color.Red;
			this.keyboardView.Size = new System.Drawing.Size(422, 122);
			this.keyboardView.TabIndex = 76;
			this.keyboardView.Text = "keyboardView2";
			// 
			// frmScale
			// 
			this.AcceptButton = this.btnStart;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Lavender;
			this.ClientSize = new System.Drawing.Size(792, 466);
			this.Controls.Add(this.lblView);
			this.Controls.Add(this.keyboardView);
			this.Controls.Add(this.indicator1);
			this.Controls.Add(this.lblTotalWrong);
			this.Controls.Add(this.lblTotalWrong2);
			this.Controls.Add(this.lblWrong2);
			this.Controls.Add(this.lblQuestions2);
			this.Controls.Add(this.lblWrong);
			this.Controls.Add(this.lblQuestions);
			this.Controls.Add(this.lblTempo);
			this.Controls.Add(this.scrTempo);
			this.Controls.Add(this.gbDirection);
			this.Controls.Add(this.lblHint);
			this.Controls.Add(this.nsRoot);
			this.Controls.Add(this.lblResult);
			this.Controls.Add(this.lblAnswer);
			this.Controls.Add(this.blScales);
			this.Controls.Add(this.lblRoot);
			this.Controls.Add(this.lblOptions);
			this.Controls.Add(this.btnStart);
			this.Controls.Add(this.btnRepeat);
			this.Controls.Add(this.lblTask);
			this.Controls.Add(this.pnlTask);
			this.Name = "frmScale";
			this.Text = "Scale";
			this.Load += new System.EventHandler(this.Scale_Load);
			this.pnlTask.ResumeLayout(false);
			this.gbDirection.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void Scale_Load(object sender, System.EventArgs e)
		{
			//get the scales
			blScales.DataSource = DB.GetScales();
			//call reset
			Reset();
			// DisplayShow still fills the hint on every Start, but it stays hidden unless made
			// visible elsewhere.
			lblHint.Visible = false;
		}

		private void btnStart_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			// Reset disables the list and Repeat and zeroes the wrong count, so the next two lines
			// re-enable answering for the new question.
			Reset();
			blScales.Enabled = true;
			btnRepeat.Enabled = true;
			//set up new scale question
			answer = SetScale();
			//start a score
			score = new Score("EarTraining","Scale",answer.Formula.ToString());
			answer.Play();
			blScales.Focus();
			DisplayShow();
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		private void Reset()
		{
			btnStart.Focus();
			btnRepeat.Enabled = false;
			blScales.Enabled = false;
			indicator1.GreyedOut = true;
			wrong = 0;
			btnStart.Focus();
		}

		private void DisplayShow()
		{
			//set answer on screen
			//NOTE:  This is for demo purposes only
			lblHint.Text = "";
			// Builds the hint as the note names separated by spaces, then a new line and the
			// scale's own text.
			foreach(Note x in answer.Notes)
			{
				lblHint.Text = lblHint.Text + x.ToString() + " ";
			}
			lblHint.Text = lblHint.Text + Environment.NewLine + answer.ToString();
		}

		private void btnRepeat_Click(object sender, System.EventArgs e)
		{
			answer.Play();
			blScales.Focus();
		}

		private void scrTempo_ValueChanged(object sender, System.EventArgs e)
		{
			// The tooltip mirrors the tempo, which the designer limits to 60 through 300.
			toolTip1.SetToolTip(scrTempo, scrTempo.Value.ToString());
		}

		private void ShowResults()
		{
			lblWrong.Text = wrong.ToString();
			lblQuestions.Text = questions.ToString();
			lblTotalWrong.Text = totalWrong.ToString();
		}

		/// <summary>
		/// Matching is by Formula. A right pick counts one question and saves the score with every
		/// wrong attempt already added. Reset then disables the list until the next Start. A wrong
		/// pick keeps the question open.
		/// </summary>
		private void blScales_ButtonClicked(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Button b = (System.Windows.Forms.Button)sender;
			Scale s = (Scale)(b.Tag);
			// Only formulas are compared, so the root note and direction never affect correctness.
			if (answer.Formula == s.Formula)
			{
				questions = questions + 1;
				// Reset runs before ShowResults and zeroes the wrong count: after two wrong picks
				// and then a right one, the display shows questions up by one, wrong 0 and total
				// wrong 2.
				Reset();
				DB.SetScore(score);
				indicator1.Answer = true;
			}
			else
			{
				wrong = wrong + 1;
				totalWrong = totalWrong + 1;
				indicator1.Answer = false;
				// The wrong formula is logged with the time it was picked.
				score.Attempts.Add(new Attempt(s.Formula.ToString(),DateTime.Now));
			}
			ShowResults();
		}

		private void blScales_PlayClicked(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Button b = (System.Windows.Forms.Button)sender;
			Scale s = (Scale)(b.Tag);
			s.Play();
		}

		private Scale SetScale()
		{
			Note rootNote = new Note(nsRoot.Key, nsRoot.Octave);
			Random r = new Random();
			// Picks an index from 0 to Count-1, with a new Random created on each call.
			int pos = r.Next(en.ScaleFormulas.Count);
			Scale sc = new Scale(rootNote,en.ScaleFormulas[pos]);
			// Both scales start with the same notes. With Both checked, the reversed notes are
			// appended, so A B C becomes A B C C B A. With Down checked, the list is cleared and
			// refilled reversed, giving C B A.
			Scale sc2 = new Scale(rootNote,en.ScaleFormulas[pos]);
			if(rbBoth.Checked)
			{
				for(int j = sc.Notes.Count; j > 0; j--)
				{
					sc2.Notes.Add(sc.Notes[j-1]);
				}
				sc = sc2;
			}
			if (rbDown.Checked)
			{
				sc2.Notes.Clear();
				for(int j = sc.Notes.Count; j > 0; j--)
				{
					sc2.Notes.Add(sc.Notes[j-1]);
				}
				sc = sc2;
			}
			// The tempo is applied to the returned scale's notes, so Repeat replays it at the
			// tempo chosen at Start.
			sc.Notes.Tempo = scrTempo.Value;
			return sc;
		}

		private void blScales_ButtonEntered(object sender, EventArgs e)
		{
			System.Windows.Forms.Button b = (System.Windows.Forms.Button)sender;
			Scale s = (Scale)(b.Tag);
			//show the scale on the keyboard
			Note rootNote = new Note(nsRoot.Key, nsRoot.Octave);
			// Rebuilt on the current root note, so the keyboard preview follows the root selector
			// rather than the root stored in the button's scale.
			Scale sc = new Scale(rootNote,s.Formula);
			keyboardView.DataSource = sc.Notes;			
		}
	}
}
