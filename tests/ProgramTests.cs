/*
 * Drives the program's real forms and controls the way a learner would, by reaching their private
 * fields through reflection, clicking buttons and raising input events, then checks what was
 * played by reading the MIDI file the player writes to the temporary folder and what was stored
 * through DB. The trial, stored scores, settings and custom controls are checked as well. Tests
 * run one at a time because they share that MIDI file, the stored install date, the score tables
 * and Application.OpenForms.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NAudio.Midi;
using SyriLio.Controls;
using SyriLio.Core;
using WinEBP.Subforms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization=true)]

namespace Tests
{
	/// <summary>
	/// Reaches the forms' own controls and clicks them as the learner would.
	/// </summary>
	static class Ui
	{
		/// <summary>
		/// GetField returns null for an unknown name, so a wrong field name ends in a
		/// NullReferenceException here rather than a clear message.
		/// </summary>
		public static T Get<T>(object o, string field)
		{
			return (T)o.GetType().GetField(field,BindingFlags.NonPublic|BindingFlags.Instance).GetValue(o);
		}

		/// <summary>
		/// PerformClick does nothing for a button that can't be selected, so the forms are shown
		/// before their buttons are clicked.
		/// </summary>
		public static void Click(object o, string button) { Get<Button>(o,button).PerformClick(); }

		/// <summary>
		/// Calls a protected On... method by name so the control handles the event as if it came
		/// from input.
		/// </summary>
		public static void Raise(Control c, string method, EventArgs e)
		{
			c.GetType().GetMethod(method,BindingFlags.NonPublic|BindingFlags.Instance).Invoke(c,new object[]{e});
		}

		/// <summary>
		/// Picks the root by its index in the selector's key list.
		/// </summary>
		public static void SetRoot(Form f, int key) { Get<ComboBox>(Get<NoteSelector>(f,"nsRoot"),"cmbKey").SelectedIndex=key; }

		/// <summary>The answer button of a ButtonList or ScaleButtonList (120 px wide, its play button 24).</summary>
		public static Button Answer(Control list, string text, bool play=false)
		{
			// A row's answer and play buttons carry the same Name, so width tells them apart: play
			// asks for the 24-pixel button, otherwise any other width.
			return list.Controls.Cast<Button>().First(b => b.Name==text && (b.Width==24)==play);
		}

		public static string[] Played()
		{
			MidiFile file=new MidiFile(Path.Combine(Path.GetTempPath(),"WinEBP.mid"),false);
			// Keeps only note starts (velocity above 0) and names them with sharps, octave being
			// number/12-1: 61 gives 61%12 = 1, C#, and 61/12-1 = 4, so "C#4".
			return file.Events[0].OfType<NoteEvent>().Where(e => e.CommandCode==MidiCommandCode.NoteOn && e.Velocity>0)
				.Select(e => "C C# D D# E F F# G G# A A# B".Split(' ')[e.NoteNumber%12]+(e.NoteNumber/12-1)).ToArray();
		}

		/// <summary>Wrong attempts of the area's last stored score, from its statistics query.</summary>
		public static double LastWrongCount(string area)
		{
			// The first query listed for the area holds its query id in Value; the last result row
			// is the newest score, and its column 1 the wrong attempts.
			ValueDisplayItem query=(ValueDisplayItem)DB.GetQueryDDL(area)[0];
			double[,] rows=DB.GetQueryResult(DB.GetQuery(int.Parse(query.Value)));
			return rows[rows.GetLength(0)-1,1];
		}
	}

	public class MainWindowTests
	{
		static Type Opened(Form main, string button)
		{
			Ui.Click(main,button);
			// The form a click just opened is last in OpenForms; closing it keeps the next lookup
			// from finding it.
			Form f=Application.OpenForms[Application.OpenForms.Count-1];
			f.Close();
			return f.GetType();
		}

		[Fact]
		public void OpensEachExerciseThenTrialScreensAfterFifteenDays()
		{
			using(Form main=new WinEBP.frmMain())
			{
				main.Show();
				Assert.Equal(typeof(frmInterval),Opened(main,"btnInterval"));
				Assert.Equal(typeof(frmChord),Opened(main,"btnChord"));
				Assert.Equal(typeof(frmScale),Opened(main,"btnScale"));
			}
			// Stores an install date 16 days back, encrypted as the helper reads it, so the trial
			// counts as over; the finally block puts back today's date for later tests.
			DB.SetConfig("INSTALLDATE",DateTime.Now.AddDays(-16).ToString(),true);
			try
			{
				using(Form main=new WinEBP.frmMain())
				{
					main.Show();
					Assert.Equal(typeof(frmInterval),Opened(main,"btnInterval"));
					Assert.Equal(typeof(frmChordTrial),Opened(main,"btnChord"));
					Assert.Equal(typeof(frmScaleTrial),Opened(main,"btnScale"));
				}
			}
			finally
			{
				DB.SetConfig("INSTALLDATE",DateTime.Now.ToString(),true);
			}
		}

		[Fact]
		public void TrialRunsFromTheStoredInstallDateAndSerialsAreRefused()
		{
			MISV.Helper helper=new MISV.Helper();
			Assert.False(helper.IsExpired());
			// The range allows either 14 or 15 days left from an install date of today.
			Assert.InRange(helper.DaysLeft,14,15);
			Assert.True(helper.IsUnregistered());
			Assert.False(helper.Buy());
			// A refused purchase stores no serial, and an unset key reads as "".
			Assert.Equal("",DB.GetConfig("SERIAL",false));

			// An install date that can't be read counts as an expired trial.
			DB.SetConfig("INSTALLDATE","not a date",true);
			try
			{
				Assert.True(new MISV.Helper().IsExpired());
			}
			finally
			{
				DB.SetConfig("INSTALLDATE",DateTime.Now.ToString(),true);
			}
		}
	}

	public class ExerciseTests
	{
		[Fact]
		public void ChordQuestionOnRootOtherThanC()
		{
			using(frmChord f=new frmChord())
			{
				f.Show();
				ButtonList list=Ui.Get<ButtonList>(f,"blChords");
				// Each row holds an answer button and a play button, so half the controls are the
				// 10 chords.
				Assert.Equal(10,list.Controls.Count/2);
				Ui.SetRoot(f,2);
				Ui.Click(f,"btnStart");
				Chord answer=Ui.Get<Chord>(f,"answer");
				Assert.Equal(answer.Notes.Cast<Note>().Select(n => n.ToString()).ToArray(),Ui.Played());
				// Of two names that can't both be the answer, the one that isn't gives a sure
				// wrong answer.
				string wrong=answer.Formula.LongName=="Minor" ? "Major" : "Minor";
				Ui.Answer(list,wrong).PerformClick();
				Assert.False(Ui.Get<Indicator>(f,"indicator1").Answer);
				Ui.Answer(list,answer.Formula.LongName).PerformClick();
				Assert.True(Ui.Get<Indicator>(f,"indicator1").Answer);
				Assert.Equal("1",Ui.Get<Label>(f,"lblQuestions").Text);
				Assert.Equal("1",Ui.Get<Label>(f,"lblTotalWrong").Text);
				Assert.Equal(1,Ui.LastWrongCount("Chord"));
				// After the right answer the list is disabled, so no further click counts for this
				// question.
				Assert.False(list.Enabled);
			}
		}

		[Fact]
		public void ScaleQuestionOnRootOtherThanC()
		{
			using(frmScale f=new frmScale())
			{
				f.Show();
				ScaleButtonList list=Ui.Get<ScaleButtonList>(f,"blScales");
				Ui.SetRoot(f,2);
				Ui.Click(f,"btnStart");
				Scale answer=Ui.Get<Scale>(f,"answer");
				Assert.Equal(answer.Notes.Cast<Note>().Select(n => n.ToString()).ToArray(),Ui.Played());
				// Same pick of a sure wrong name as in the chord test, among scale names.
				string wrong=answer.Formula.LongName=="Dorian" ? "Major" : "Dorian";
				Ui.Answer(list,wrong).PerformClick();
				Ui.Answer(list,answer.Formula.LongName).PerformClick();
				Assert.True(Ui.Get<Indicator>(f,"indicator1").Answer);
				Assert.Equal("1",Ui.Get<Label>(f,"lblQuestions").Text);
				Assert.Equal(1,Ui.LastWrongCount("Scale"));
			}
		}

		[Fact]
		public void ScalePlayButtonPlaysItsScaleAndDownReverses()
		{
			using(frmScale f=new frmScale())
			{
				f.Show();
				ScaleButtonList list=Ui.Get<ScaleButtonList>(f,"blScales");
				// Down is chosen before Start, so the question's scale is the one reversed.
				Ui.Get<RadioButton>(f,"rbDown").Checked=true;
				Ui.Click(f,"btnStart");
				Ui.Answer(list,"Major",true).PerformClick();
				// The play button still plays its own scale on C rising, whatever the direction
				// chosen.
				Assert.Equal(new[]{"C4","D4","E4","F4","G4","A4","B4","C5"},Ui.Played());
				Note[] notes=Ui.Get<Scale>(f,"answer").Notes.Cast<Note>().ToArray();
				// The question's notes run downward: the first is above the last.
				Assert.True(notes.First().ToPlanar()>notes.Last().ToPlanar());
			}
		}

		static readonly string[] IntervalButtons={"btnUnison","btnMinorSecond","btnMajorSecond","btnMinorThird","btnMajorThird","btnPerfectFourth",
			"btnDiminishedFifth","btnPerfectFifth","btnMinorSixth","btnMajorSixth","btnMinorSeventh","btnMajorSeventh","btnOctave"};

		[Fact]
		public void IntervalQuestionFromStartToStoredScore()
		{
			using(frmInterval f=new frmInterval())
			{
				f.Show();
				IntervalView view=Ui.Get<IntervalView>(f,"intervalView1");
				Ui.Click(f,"btnStart");
				NoteCollection answer=Ui.Get<NoteCollection>(f,"answer");
				Assert.Equal(2,answer.Count);
				string second=answer[1].ToString();
				Assert.Equal(new[]{"C4",second},Ui.Played());
				int semitones=answer[1]-answer[0];

				// The neighbouring button is always wrong; modulo 13 wraps the octave, 12, to
				// 13%13 = 0, the unison.
				Button wrong=Ui.Get<Button>(view,IntervalButtons[(semitones+1)%13]);
				Ui.Raise(wrong,"OnMouseEnter",EventArgs.Empty);
				// Hovering an answer shows two notes on the keyboard view.
				Assert.Equal(2,Ui.Get<KeyboardView>(f,"keyboardView1").DataSource.Count);
				wrong.PerformClick();
				Assert.Equal("1",Ui.Get<Label>(f,"lblWrong").Text);

				Button right=Ui.Get<Button>(view,IntervalButtons[semitones]);
				Ui.Raise(right,"OnMouseEnter",EventArgs.Empty);
				right.PerformClick();
				// After the right answer the label names both notes of the question.
				Assert.Equal("Note 1:C4"+Environment.NewLine+"Note 2:"+second,Ui.Get<Label>(f,"lblShow").Text);
				Assert.Equal("1",Ui.Get<Label>(f,"lblQuestions").Text);
				Assert.Equal(1,Ui.LastWrongCount("Interval"));
			}
		}

		[Fact]
		public void IntervalBothDirectionsPlaysOneNoteEach()
		{
			using(frmInterval f=new frmInterval())
			{
				f.Show();
				Ui.Get<RadioButton>(f,"rbBoth").Checked=true;
				// With both directions and 3 notes, the answer holds three notes and three note
				// starts are played.
				Ui.Get<NumericUpDown>(f,"udNotes").Value=3;
				Ui.Click(f,"btnStart");
				Assert.Equal(3,Ui.Get<NoteCollection>(f,"answer").Count);
				Assert.Equal(3,Ui.Played().Length);
			}
		}
	}

	public class StatisticsAndSettingsTests
	{
		[Fact]
		public void QueriesForEachArea()
		{
			Assert.Equal(new[]{"Chord","Interval","Scale"},DB.GetAreaDDL().Cast<string>().ToArray());
			Query q=DB.GetQuery(2);
			Assert.Equal("Question",q.XAxis[0].Name);
			Assert.Equal("Wrong attempts",q.YAxis[0].Name);
			// The apostrophe in an attempt checks that quoted text is stored; two attempts give a
			// wrong count of 2.
			Score score=new Score("EarTraining","Chord","dim");
			score.Attempts.Add(new Attempt("m"));
			score.Attempts.Add(new Attempt("it's"));
			DB.SetScore(score);
			Assert.Equal(2,Ui.LastWrongCount("Chord"));
			Assert.Empty(DB.GetQueryDDL("Unknown"));

			// A refused insert reaches the caller, and its attempts go nowhere
			Finisar.SQLite.SQLiteConnection conn=new Finisar.SQLite.SQLiteConnection(System.Configuration.ConfigurationManager.AppSettings["DBConn"]);
			conn.Open();
			new Finisar.SQLite.SQLiteCommand("CREATE TRIGGER Refuse BEFORE INSERT ON Score BEGIN SELECT RAISE(ABORT,'refused'); END",conn).ExecuteNonQuery();
			try
			{
				Assert.ThrowsAny<Exception>(() => DB.SetScore(score));
			}
			finally
			{
				new Finisar.SQLite.SQLiteCommand("DROP TRIGGER Refuse",conn).ExecuteNonQuery();
				conn.Close();
			}
			// The count is still 2, so none of the failed score's attempts were stored.
			Assert.Equal(2,Ui.LastWrongCount("Chord"));
		}

		[Fact]
		public void PlainAndEncrypted()
		{
			DB.SetConfig("Plain","it's plain",false);
			// Setting a key twice replaces its value rather than adding a second one.
			DB.SetConfig("Plain","changed",false);
			Assert.Equal("changed",DB.GetConfig("Plain",false));
			DB.SetConfig("Hidden","secret value",true);
			Assert.Equal("secret value",DB.GetConfig("Hidden",true));
			// Reading an encrypted value without decrypting gives the stored cipher text, not the
			// value.
			Assert.NotEqual("secret value",DB.GetConfig("Hidden",false));
			// An unknown key gives "" even when asked to decrypt.
			Assert.Equal("",DB.GetConfig("Unknown",true));
		}
	}

	public class ControlTests
	{
		[Fact]
		public void RhythmBarRecordsTapsOnlyBetweenStartAndEnd()
		{
			RhythmBar bar=new RhythmBar();
			KeyPressEventArgs space=new KeyPressEventArgs(' ');
			System.Globalization.CultureInfo culture=System.Threading.Thread.CurrentThread.CurrentCulture;
			// A culture whose decimal separator is a comma
			System.Threading.Thread.CurrentThread.CurrentCulture=new System.Globalization.CultureInfo("de-DE");
			try
			{
				Ui.Raise(bar,"OnKeyPress",space);
				bar.Start();
				Ui.Raise(bar,"OnKeyPress",space);
				Ui.Raise(bar,"OnKeyPress",new KeyPressEventArgs('x'));
				Ui.Raise(bar,"OnKeyPress",space);
				bar.End();
				Ui.Raise(bar,"OnKeyPress",space);
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture=culture;
			}
			// Only the two spaces between Start and End count; the earlier and later spaces and
			// the x are ignored.
			Assert.Equal(2,Ui.Get<System.Collections.ArrayList>(bar,"taps").Count);
			bar.Start();
			// Start clears the taps of the previous run.
			Assert.Empty(Ui.Get<System.Collections.ArrayList>(bar,"taps"));
		}

		static void FitsAndReplacesItsRows(Control list, Action<System.Collections.ArrayList> setSource, System.Collections.ArrayList items)
		{
			setSource(items);
			// Each row is 28 pixels high and the list 144 wide, so its size follows the row count.
			Assert.Equal(new System.Drawing.Size(144,items.Count*28),list.Size);
			setSource(items.GetRange(0,2));
			// A new source of two rows replaces the old ones: 2 answer and 2 play buttons, 2*28 =
			// 56 pixels high.
			Assert.Equal(4,list.Controls.Count);
			Assert.Equal(56,list.Height);
		}

		[Fact]
		public void ButtonListsFitTheirRowsAndReplaceThemOnANewSource()
		{
			ButtonList chords=new ButtonList();
			FitsAndReplacesItsRows(chords,a => chords.DataSource=a,DB.GetChords());
			ScaleButtonList scales=new ScaleButtonList();
			FitsAndReplacesItsRows(scales,a => scales.DataSource=a,DB.GetScales());
		}

		[Fact]
		public void ViewsDrawNotesAndSelectorGivesItsNote()
		{
			NoteCollection notes=new NoteCollection();
			notes.Add(Note.Parse("E4"));
			notes.Add(Note.Parse("A#3"));
			StaffView staff=new StaffView();
			staff.RootColor=System.Drawing.Color.Red;
			staff.DataSource=notes;
			KeyboardView keys=new KeyboardView();
			keys.RootColor=System.Drawing.Color.Red;
			keys.DataSource=notes;
			foreach(Control view in new Control[]{staff,keys})
			{
				view.Size=new System.Drawing.Size(422,122);
				System.Drawing.Bitmap b=new System.Drawing.Bitmap(422,122);
				view.DrawToBitmap(b,new System.Drawing.Rectangle(0,0,b.Width,b.Height));
				// Collects the x of every strongly red pixel, red being the root colour.
				int[] redColumns=Enumerable.Range(0,b.Width*b.Height).Select(i => new{x=i%b.Width,c=b.GetPixel(i%b.Width,i/b.Width)})
					.Where(p => p.c.R>200 && p.c.G<80 && p.c.B<80).Select(p => p.x).ToArray();
				Assert.NotEmpty(redColumns);
				// The sharp of A#3 is drawn left of the circles, which start at x 45
				if(view==staff) Assert.Contains(redColumns,x => x<44);
			}

			NoteSelector selector=new NoteSelector();
			// Index 6 of the key list gives F#, octave 4.
			Ui.Get<ComboBox>(selector,"cmbKey").SelectedIndex=6;
			Assert.Equal(new Note(Pitch.F,Alter.Sharp,4),selector.Note);

			Indicator indicator=new Indicator();
			indicator.BlinkSpeed=0;
			indicator.Answer=true;
			// With blinking off, setting an answer leaves the indicator not greyed out.
			Assert.False(indicator.GreyedOut);
		}
	}
}
