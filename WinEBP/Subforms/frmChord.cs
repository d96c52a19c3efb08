/*
 * Runs a chord ear-training drill. Start takes the root from nsRoot, picks a random formula from
 * the engine's list, builds the answer chord, creates a Score for it and plays it. The user
 * answers by clicking a chord in blChords, which is compared against the answer by formula. A
 * correct answer saves the score and disables the answer controls until Start is pressed again. A
 * wrong answer is logged on the score as an attempt.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SyriLio.Core;
using SyriLio.Controls;

namespace WinEBP.Subforms
{
	public class frmChord : System.Windows.Forms.Form
	{
		private SyriLio.Controls.ButtonList blChords;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private SyriLio.Controls.NoteSelector nsRoot;
		private System.Windows.Forms.Label lblRoot;
		private System.Windows.Forms.Label lblOptions;
		private System.Windows.Forms.Label lblView;
		private SyriLio.Controls.KeyboardView keyboardView;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Button btnRepeat;
		private System.Windows.Forms.Label lblTask;
		private System.Windows.Forms.Label lblTask2;
		private System.Windows.Forms.Panel pnlTask;
		/// <summary>
		/// Set only by Start. Repeat and the answer check read it, so neither may run before the
		/// first Start.
		/// </summary>
		private Chord answer;
		/// <summary>
		/// Counts correctly answered questions only. Wrong is cleared by Reset for each new
		/// question, while totalWrong keeps growing for the life of the form.
		/// </summary>
		private int questions = 0;
		private int wrong = 0;
		private int totalWrong = 0;
		Engine en = Engine.GetInstance();
		private System.Windows.Forms.Label lblResult;
		private System.Windows.Forms.Label lblAnswer;
		private System.Windows.Forms.Label lblQuestions;
		private System.Windows.Forms.Label lblWrong;
		private System.Windows.Forms.Label lblQuestions2;
		private System.Windows.Forms.Label lblWrong2;
		private System.Windows.Forms.Label lblTotalWrong2;
		private System.Windows.Forms.Label lblTotalWrong;
		private SyriLio.Controls.Indicator indicator1;
		private System.Windows.Forms.Label lblHint;
		/// <summary>
		/// Created fresh for each question. It collects wrong guesses as attempts and is saved only
		/// when the right chord is picked.
		/// </summary>
		private Score score;
		
		public frmChord()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private System.ComponentModel.Container components = null;

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmChord));
			this.blChords = new SyriLio.Controls.ButtonList();
			this.lblOptions = new System.Windows.Forms.Label();
			this.lblView = new System.Windows.Forms.Label();
			this.keyboardView = new SyriLio.Controls.KeyboardView();
			this.btnStart = new System.Windows.Forms.Button();
			this.btnRepeat = new System.Windows.Forms.Button();
			this.lblTask = new System.Windows.Forms.Label();
			this.pnlTask = new System.Windows.Forms.Panel();
			this.lblTask2 = new System.Windows.Forms.Label();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.nsRoot = new SyriLio.Controls.NoteSelector();
			this.lblRoot = new System.Windows.Forms.Label();
			this.lblHint = new System.Windows.Forms.Label();
			this.lblResult = new System.Windows.Forms.Label();
			this.lblAnswer = new System.Windows.Forms.Label();
			this.lblQuestions = new System.Windows.Forms.Label();
			this.lblWrong = new System.Windows.Forms.Label();
			this.lblQuestions2 = new System.Windows.Forms.Label();
			this.lblWrong2 = new System.Windows.Forms.Label();
			this.lblTotalWrong2 = new System.Windows.Forms.Label();
			this.lblTotalWrong = new System.Windows.Forms.Label();
			this.indicator1 = new SyriLio.Controls.Indicator();
			this.pnlTask.SuspendLayout();
			this.SuspendLayout();
			// 
			// blChords
			// 
			this.blChords.AutoSize = false;
			this.blChords.DataSource = null;
			this.blChords.Location = new System.Drawing.Point(480, 24);
			this.blChords.Name = "blChords";
			this.blChords.Size = new System.Drawing.Size(160, 368);
			this.blChords.TabIndex = 45;
			this.blChords.Text = "buttonList1";
			this.blChords.ButtonEntered += new ButtonList.ButtonEnteredEventHandler(this.blChords_ButtonEntered);
			this.blChords.ButtonClicked += new ButtonList.ButtonClickedEventHandler(this.blChords_ButtonClicked);
			// 
			// lblOptions
			// 
			this.lblOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblOptions.Location = new System.Drawing.Point(8, 296);
			this.lblOptions.Name = "lblOptions";
			this.lblOptions.Size = new System.Drawing.Size(56, 16);
			this.lblOptions.TabIndex = 40;
			this.lblOptions.Text = "Options";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblOptions, true);
			// 
			// lblView
			// 
			this.lblView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblView.Location = new System.Drawing.Point(8, 104);
			this.lblView.Name = "lblView";
			this.lblView.Size = new System.Drawing.Size(56, 16);
			this.lblView.TabIndex = 39;
			this.lblView.Text = "View";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblView, true);
			// 
			// keyboardView
			// 
			this.keyboardView.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.keyboardView.Location = new System.Drawing.Point(8, 128);
			this.keyboardView.Name = "keyboardView";
			this.keyboardView.OtherColor = System.Drawing.Color.Orange;
			this.keyboardView.RootColor = System.Drawing.Color.Red;
			this.keyboardView.Size = new System.Drawing.Size(422, 122);
			this.keyboardView.TabIndex = 38;
			this.keyboardView.Text = "keyboardView2";
			// 
			// btnStart
			// 
			this.btnStart.Image = ((System.Drawing.Image)(resources.GetObject("btnStart.Image")));
			this.btnStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
			this.btnRepeat.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnRepeat.Location = new System.Drawing.Point(240, 48);
			this.btnRepeat.Name = "btnRepeat";
			this.btnRepeat.TabIndex = 3;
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
			this.lblTask.TabIndex = 35;
			this.lblTask.Text = "Task";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblTask, true);
			// 
			// pnlTask
			// 
			this.pnlTask.BackColor = System.Drawing.Color.Linen;
			this.pnlTask.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlTask.Controls.Add(this.lblTask2);
			this.pnlTask.ForeColor = System.Drawing.SystemColors.ControlText;
			this.pnlTask.Location = new System.Drawing.Point(8, 16);
			this.pnlTask.Name = "pnlTask";
			this.pnlTask.Size = new System.Drawing.Size(216, 64);
			this.pnlTask.TabIndex = 34;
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
			this.lblTask2.Text = "Identify the correct chord type heard when you click the Start button.";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblTask2, true);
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
			// lblRoot
			// 
			this.lblRoot.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.lblRoot.Location = new System.Drawing.Point(16, 320);
			this.lblRoot.Name = "lblRoot";
			this.lblRoot.Size = new System.Drawing.Size(80, 23);
			this.lblRoot.TabIndex = 56;
			this.lblRoot.Text = "Root note";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblRoot, true);
			// 
			// lblHint
			// 
			this.lblHint.Location = new System.Drawing.Point(352, 16);
			this.lblHint.Name = "lblHint";
			this.lblHint.Size = new System.Drawing.Size(100, 56);
			this.lblHint.TabIndex = 67;
			this.lblHint.Text = "lblHint";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblHint, true);
			// 
			// lblResult
			// 
			this.lblResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblResult.Location = new System.Drawing.Point(672, 0);
			this.lblResult.Name = "lblResult";
			this.lblResult.Size = new System.Drawing.Size(56, 16);
			this.lblResult.TabIndex = 48;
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
			// lblQuestions
			// 
			this.lblQuestions.Location = new System.Drawing.Point(736, 72);
			this.lblQuestions.Name = "lblQuestions";
			this.lblQuestions.Size = new System.Drawing.Size(40, 23);
			this.lblQuestions.TabIndex = 60;
			this.lblQuestions.Text = "0";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblQuestions, true);
			// 
			// lblWrong
			// 
			this.lblWrong.Location = new System.Drawing.Point(736, 96);
			this.lblWrong.Name = "lblWrong";
			this.lblWrong.Size = new System.Drawing.Size(40, 23);
			this.lblWrong.TabIndex = 61;
			this.lblWrong.Text = "0";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblWrong, true);
			// 
			// lblQuestions2
			// 
			this.lblQuestions2.Location = new System.Drawing.Point(648, 72);
			this.lblQuestions2.Name = "lblQuestions2";
			this.lblQuestions2.Size = new System.Drawing.Size(62, 23);
			this.lblQuestions2.TabIndex = 62;
			this.lblQuestions2.Text = "Questions";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblQuestions2, true);
			// 
			// lblWrong2
			// 
			this.lblWrong2.Location = new System.Drawing.Point(648, 96);
			this.lblWrong2.Name = "lblWrong2";
			this.lblWrong2.Size = new System.Drawing.Size(88, 23);
			this.lblWrong2.TabIndex = 63;
			this.lblWrong2.Text = "Wrong Guesses";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblWrong2, true);
			// 
			// lblTotalWrong2
			// 
			this.lblTotalWrong2.Location = new System.Drawing.Point(648, 120);
			this.lblTotalWrong2.Name = "lblTotalWrong2";
			this.lblTotalWrong2.Size = new System.Drawing.Size(72, 23);
			this.lblTotalWrong2.TabIndex = 64;
			this.lblTotalWrong2.Text = "Total Wrong";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblTotalWrong2, true);
			// 
			// lblTotalWrong
			// 
			this.lblTotalWrong.Location = new System.Drawing.Point(736, 120);
			this.lblTotalWrong.Name = "lblTotalWrong";
			this.lblTotalWrong.Size = new System.Drawing.Size(40, 23);
			this.lblTotalWrong.TabIndex = 65;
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
			this.indicator1.TabIndex = 66;
			this.visualStyleProvider1.SetVisualStyleSupport(this.indicator1, true);
			// 
			// frmChord
			// 
			this.AcceptButton = this.btnStart;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Lavender;
			this.ClientSize = new System.Drawing.Size(792, 466);
			this.Controls.Add(this.indicator1);
			this.Controls.Add(this.lblTotalWrong);
			this.Controls.Add(this.lblTotalWrong2);
			this.Controls.Add(this.lblWrong2);
			this.Controls.Add(this.lblQuestions2);
			this.Controls.Add(this.lblWrong);
			this.Controls.Add(this.lblQuestions);
			this.Controls.Add(this.lblAnswer);
			this.Controls.Add(this.lblHint);
			this.Controls.Add(this.nsRoot);
			this.Controls.Add(this.lblRoot);
			this.Controls.Add(this.blChords);
			this.Controls.Add(this.lblOptions);
			this.Controls.Add(this.lblView);
			this.Controls.Add(this.keyboardView);
			this.Controls.Add(this.btnStart);
			this.Controls.Add(this.btnRepeat);
			this.Controls.Add(this.lblTask);
			this.Controls.Add(this.pnlTask);
			this.Controls.Add(this.lblResult);
			this.Name = "frmChord";
			this.Text = "Chord";
			this.Load += new System.EventHandler(this.Chord_Load);
			this.pnlTask.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private void Chord_Load(object sender, System.EventArgs e)
		{
			blChords.DataSource = DB.GetChords();
			blChords.PlayClicked += new ButtonList.PlayClickedEventHandler(blChords_PlayClicked);
			Reset();
			// DisplayShow writes the answer's notes and name here, so the label stays hidden to
			// avoid giving the answer away.
			lblHint.Visible = false;

		}

		private void btnStart_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			Reset();
			blChords.Enabled = true;
			btnRepeat.Enabled = true;

			// get the root note
			Note rootNote = new Note(nsRoot.Key, nsRoot.Octave);

			// get a random chord
			Random r = new Random();
			// Next(Count) yields 0 to Count-1; with 12 formulas, any index from 0 to 11.
			int index = r.Next(en.ChordFormulas.Count);
			answer = new Chord(rootNote, en.ChordFormulas[index]);
			score = new Score("EarTraining","Chord",answer.Formula.ToString());

			// Show the chord to work with
			DisplayShow();

			// a different control has the focus
			blChords.Focus();

			// Play the chord
			answer.Play();

			Cursor.Current = Cursors.Default;
		}

		private void DisplayShow()
		{
			lblHint.Text = "";
			foreach(Note n in answer.Notes)

				lblHint.Text += n.ToString() + " ";

			lblHint.Text += Environment.NewLine + answer.ToString();

		}

		private void Reset()
		{
			btnStart.Focus();
			blChords.Enabled = false;
			btnRepeat.Enabled = false;
			wrong = 0;
			indicator1.GreyedOut = true;
			btnStart.Focus();
		}

		private void btnRepeat_Click(object sender, System.EventArgs e)
		{
			answer.Play();
			blChords.Focus();
		}

		private void blChords_ButtonClicked(object sender, System.EventArgs e)
		{
			Button clicked = (Button)sender;
			Chord choice = (Chord)clicked.Tag;

			// Only the formula is compared, so the root of the clicked list chord does not matter.
			if(answer.Formula == choice.Formula)
			{
				questions++;
				// Reset disables the list and Repeat, so no further answers count until Start is
				// pressed.
				Reset();
				DB.SetScore(score);
				indicator1.Answer = true;
			}
			else
			{
				wrong++;
				totalWrong++;
				indicator1.Answer = false;
				score.Attempts.Add(new Attempt(choice.Formula.ToString(),DateTime.Now));
			}

			ShowResults();
		}

		private void blChords_PlayClicked(object sender, System.EventArgs e)
		{
			Button clicked = (Button)sender;
			Chord choice = (Chord)clicked.Tag;
			choice.Play();
		}

		private void blChords_ButtonEntered(object sender, System.EventArgs e)
		{
			Button clicked = (Button)sender;
			Chord choice = (Chord)clicked.Tag;
			Note rootNote = new Note(nsRoot.Key, nsRoot.Octave);
			// The chord is rebuilt on the current root, so hovering previews the chosen chord type
			// at the selected note.
			Chord disp = new Chord(rootNote, choice.Formula);
			keyboardView.DataSource = disp.Notes;

		}

		private void ShowResults()
		{
			lblWrong.Text = wrong.ToString();
			lblQuestions.Text = questions.ToString();
			lblTotalWrong.Text = totalWrong.ToString();
		}


	}
}
