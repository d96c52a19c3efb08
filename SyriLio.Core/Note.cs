using System;
using System.Collections;
using System.Collections.Generic;

namespace SyriLio.Core
{
	/// <summary>
	/// A musical note
	/// </summary>
	public class Note : IFormattable
	{		
		/// <summary>
		/// The pitch of the note (A,B,C,etc.)
		/// </summary>
		public Pitch Pitch;
		/// <summary>
		/// The accidental (sharp, flat, natural)
		/// </summary>
		public Alter Alter;
		/// <summary>
		/// The octave (1-7)
		/// </summary>
		public int Octave;
		/// <summary>
		/// THe duration of the note (used when playing the melody via MIDI)
		/// </summary>
		public int Duration=120;
		/// <summary>
		/// The time since the previous note began.  For example, for a melody in quarter notes
		/// the Delta would be 120 for each note (also the tempo)
		/// For chords, the Delta would be 0
		/// </summary>
		public int DeltaTime=0;
	
		/// <summary>
		/// Note
		/// </summary>
		/// <param name="pitch">The pitch (A,B,C, etc)</param>
		/// <param name="alter">The accidental (sharp,flat,natural)</param>
		/// <param name="octave">The octave (1-7)</param>
		public Note(Pitch pitch, Alter alter, int octave)
		{
			this.Pitch=pitch;
			this.Alter=alter;
			this.Octave=octave;
		}

		/// <summary>
		/// Note
		/// </summary>
		/// <param name="key">A key (ex: Bb, F#, etc.)</param>
		/// <param name="octave">The octave(1-7)</param>
		public Note(Key key, int octave)
		{			
			Duration=120;
			DeltaTime=0;
			// The key's member name, e.g. "BF": the first letter is the pitch and the second, if
			// any, is "F" for flat or "S" for sharp.
			string k=key.ToString();

			// Only the first character is parsed, so every Key member name must start with a Pitch
			// letter.
			Pitch=(Pitch)Enum.Parse(typeof(Pitch),k.Substring(0,1));
			string a="";
			if(k.Length>1)
			{
				a=k.Substring(1,1);
			}
			switch(a)
			{
				case "F":
					this.Alter=Alter.Flat;
					break;
				case "S":
					this.Alter=Alter.Sharp;
					break;
				default:
					this.Alter=Alter.Natural;
					break;
			}
			this.Octave=octave;
		}

		/// <summary>
		/// Compares two notes
		/// </summary>
		/// <param name="obj">The compared note</param>
		/// <returns>bool</returns>
		public override bool Equals(object obj)
		{
			if(obj!=null && obj.GetType()==this.GetType())
			{
				Note n=(Note)obj;
				if((n.Pitch==this.Pitch)&&(n.Alter==this.Alter)&&(n.Octave==this.Octave))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Compares two notes
		/// </summary>
		/// <param name="obj">The note to compare</param>
		/// <param name="ignoreOctaves">Determines whether to compare the octaves of not</param>
		/// <returns></returns>
		public bool Equals(object obj,bool ignoreOctaves)
		{
			if(ignoreOctaves)
			{
				if(obj!=null && obj.GetType()==this.GetType())
				{
					Note n=(Note)obj;
					if((n.Pitch==this.Pitch)&&(n.Alter==this.Alter))
					{
						return true;
					}
					else
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}
			else
			{	
				return this.Equals(obj);
			}
		}

		/// <summary>
		/// Hashing; equal notes have the same pitch, accidental and octave, so the same text
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			return this.ToString().GetHashCode();
		}

		/// <summary>
		/// A string representation
		/// </summary>
		/// <returns>String</returns>
		public override string ToString()
		{
			string s=this.Pitch.ToString("g");
			switch(this.Alter)
			{
				case Alter.Sharp:
					s+="#";
					break;
				case Alter.Flat:
					s+="b";
					break;
				case Alter.DoubleSharp:
					s+="##";
					break;
				case Alter.DoubleFlat:
					s+="bb";
					break;
			}
			s+=this.Octave.ToString();
			return s;
		}

		/// <summary>
		/// Transposes the note up by the interval
		/// </summary>
		/// <param name="i">The interval (minor 2nd, Major Third, etc)</param>
		/// <returns></returns>
		public Note TransposeUp(Interval i)
		{
			return this.TransposeUp((int)i);
		}

		/// <summary>
		/// Transposes the note up by a given number of semitones
		/// </summary>
		/// <param name="semitone">Int for the number of notes to transpose</param>
		/// <returns></returns>
		public Note TransposeUp(int semitone)
		{
			int outPitchInt=0;
			int outAlter=0;
			int outOctave=0;
			// Semitone position within the octave, e.g. Bb is 11 + (-1) = 10; values can run from
			// -1 (Cb) to 12 (B#) before the shift.
			int tempVal=(int)this.Pitch+(int)this.Alter;

			tempVal+=semitone;
			// Whole octaves carried by the shift: E4 up a perfect fifth gives 4 + 7 = 11, so
			// octave 4 and pitch B; A4 up a minor third gives 12, so C5.
			outOctave=(tempVal/12)+this.Octave;
			tempVal=tempVal%12;
			// Positions that are not a Pitch value are black keys and always come back spelled as
			// the lower pitch plus a sharp, e.g. 10 becomes A#, never Bb.
			if(Enum.IsDefined(typeof(Pitch),tempVal))
			{
				outPitchInt=tempVal;
				outAlter=0;
			}
			else
			{
				outPitchInt=tempVal-1;
				outAlter=1;
			}
			return new Note((Pitch)outPitchInt,(Alter)outAlter,outOctave);
		}

		/// <summary>
		/// Transposes a note down by the given interval
		/// </summary>
		/// <param name="i">The interval (minor 2nd, Major 3rd, etc.)</param>
		/// <returns></returns>
		public Note TransposeDown(Interval i)
		{
			return this.TransposeDown((int)i);
		}

		/// <summary>
		/// Transposes a note down by the given semitones
		/// </summary>
		/// <param name="semitone">The semitnes to transpose</param>
		/// <returns></returns>
		public Note TransposeDown(int semitone)
		{
			int outPitchInt=0;
			int outAlter=0;
			int outOctave=0;
			int tempVal=(int)this.Pitch+(int)this.Alter;

			tempVal-=semitone;		
			// Integer division truncates toward zero, so a negative total leaves the octave
			// unchanged here and the remainder below is negative.
			outOctave=(tempVal/12)+this.Octave;
			tempVal=tempVal%12;
			// C4 down a minor second gives -1: remainder -1 becomes 11 and the octave drops to 3,
			// giving B3.
			if(tempVal<0)
			{
				tempVal=(tempVal+12)%12;
				outOctave--;
			}
			// As in TransposeUp, black-key results are always spelled as sharps.
			if(Enum.IsDefined(typeof(Pitch),tempVal))
			{
				outPitchInt=tempVal;
				outAlter=0;
			}
			else
			{
				outPitchInt=tempVal-1;
				outAlter=1;
			}
			return new Note((Pitch)outPitchInt,(Alter)outAlter,outOctave);
		}

		private string KeyToString(Key k)
		{
			switch(k)
			{
				case Key.AS:
					return "A#";
				case Key.BS:
					return "B#";
				case Key.CS:
					return "C#";
				case Key.DS:
					return "D#";
				case Key.ES:
					return "E#";
				case Key.FS:
					return "F#";
				case Key.GS:
					return "G#";
				case Key.AF:
					return "Ab";
				case Key.BF:
					return "Bb";
				case Key.CF:
					return "Cb";
				case Key.DF:
					return "Db";
				case Key.EF:
					return "Eb";
				case Key.FF:
					return "Fb";
				case Key.GF:
					return "Gb";
				default:
					return k.ToString();

			}
		}

		/// <summary>
		/// ToString overload
		/// </summary>
		/// <param name="format">formatProvider=null returns normal format (i.e. Ab4 instead of G#4)</param>
		/// <param name="formatProvider"></param>
		/// <returns></returns>
		public string ToString(string format, IFormatProvider formatProvider)
		{
			if(format==null)
			{
				format="G";
			}
			if(formatProvider!=null)
			{
				// A provider that returns an ICustomFormatter for Note takes over formatting
				// completely, so the "m" check below is skipped.
				System.ICustomFormatter fmt=formatProvider.GetFormat(this.GetType()) as System.ICustomFormatter;
				if(fmt!=null)
				{
					return fmt.Format(format,this,formatProvider);
				}
			}			
			// Only the exact lowercase "m" selects MIDI spelling; "G" and every other format give
			// the plain ToString form.
			if(format=="m")
			{
				return ToMidiString();
			}
			return this.ToString();
		}

		/// <summary>
		/// Returns the absolute semitone distance, so the result never depends on operand order: C4
		/// - E4 and E4 - C4 are both 4.
		/// </summary>
		public static int operator -(Note n1, Note n2)
		{
			return n1.Difference(n2);
		}

		private int Difference(Note n2)
		{
			// Same linear value as ToPlanar, e.g. A4 is 9 + 48 = 57; enharmonic spellings such as
			// G#4 and Ab4 give the same number.
			int t1=(int)this.Pitch+(int)this.Alter+(this.Octave*12);
			int t2=(int)n2.Pitch+(int)n2.Alter+(n2.Octave*12);
			return Math.Abs(t2-t1);
		}

		/// <summary>
		/// A string representation of the note
		/// </summary>
		/// <param name="format">"m" returns MIDI notation (i.e. G# instead of Ab), anything else the normal format</param>
		/// <returns></returns>
		public string ToString(string format)
		{
			return ToString(format,null);
		}

		/// <summary>
		/// string representation
		/// </summary>
		/// <param name="formatProvider">Use this to specify if MIDI notation is needed, i.e G# instead of Ab </param>
		/// <returns></returns>
		public string ToString(IFormatProvider formatProvider)
		{
			return ToString(null,formatProvider);
		}

		/// <summary>
		/// An Int value representing the note
		/// </summary>
		/// <returns></returns>
		public int ToPlanar()
		{
			// Octave times twelve plus the semitone offset, e.g. C#3 is 0 + 1 + 36 = 37; B#3 and
			// C4 both give 48.
			return (int)this.Pitch+(int)this.Alter+(this.Octave*12);
		}

		/// <summary>
		/// Respells flats as sharps for the MIDI event text; Cb and Fb become B an octave lower and
		/// E, and sharps, naturals and double accidentals fall through to ToString.
		/// </summary>
		private string ToMidiString()
		{
			string s="";
			switch(this.Alter)
			{
				case Alter.Flat:
					switch(this.Pitch)
					{
						case Pitch.A:
							s="G#"+this.Octave.ToString();
							break;
						case Pitch.B:
							s="A#"+this.Octave.ToString();
							break;
						case Pitch.C:
							s="B"+(this.Octave-1).ToString();
							break;
						case Pitch.D:
							s="C#"+this.Octave.ToString();
							break;
						case Pitch.E:
							s="D#"+this.Octave.ToString();
							break;
						case Pitch.F:
							s="E"+this.Octave.ToString();
							break;
						case Pitch.G:
							s="F#"+this.Octave.ToString();
							break;
					}
					break;
				default:
					s=this.ToString();
					break;
			}
			return s;
		}

		public static Note Parse(string s)
		{
			try
			{
				//The input strings are like this
				// "B4" or "F#3"
				Pitch p=Pitch.C;
				Alter a=Alter.Natural;
				//We find the Octave first since it's easy
				string oct=s.Substring(s.Length-1);
				int octi=Int32.Parse(oct);
				//Then we eliminate it from the string
				string tns=s.Substring(0,s.Length-1);
				string pc="";
				string accd="";
				// Input of any other length keeps only the first letter and treats the note as
				// natural, so "Cbb4" parses as C4.
				if(tns.Length==2)
				{
					pc=tns.Substring(0,1);
					accd=tns.Substring(1,1);
				}
				else
				{
					pc=tns.Substring(0,1);
					accd="";
				}

				switch(accd)
				{
					case "#":
						a=Alter.Sharp;
						break;
					case "b":
						a=Alter.Flat;
						break;
					default:
						a=Alter.Natural;
						break;
				}
				// An unrecognised letter is rejected as a format error.
				switch(pc)
				{
					case "A":
						p=Pitch.A;
						break;
					case "B":
						p=Pitch.B;
						break;
					case "C":
						p=Pitch.C;
						break;
					case "D":
						p=Pitch.D;
						break;
					case "E":
						p=Pitch.E;
						break;
					case "F":
						p=Pitch.F;
						break;
					case "G":
						p=Pitch.G;
						break;
					default:
						throw new FormatException(pc);
				}
				return new Note(p,a,octi);
			}
			catch(Exception ex)
			{
				// Any failure, including null, empty or too-short text and a non-digit octave,
				// surfaces as this one exception with the cause inside.
				throw new Exception("Input string was not in the right format",ex);
			}
		}	
	}

	/// <summary>
	/// A Collection of notes
	/// </summary>
	public class NoteCollection : CollectionBase
	{
		/// <summary>
		/// Indexer
		/// </summary>
		public Note this[int index]
		{
			get
			{
				return (Note)List[index];
			}
			set
			{
				List[index]=value;
			}
		}
	
		/// <summary>
		/// Adds a note to the collection
		/// </summary>
		public int Add(Note value)
		{
			return List.Add(value);
		}

		/// <summary>
		/// Gets a note's index by value
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public int IndexOf(Note value)
		{
			return List.IndexOf(value);
		}
	
		/// <summary>
		/// Inserts a note at a particular index
		/// </summary>
		public void Insert(int index,Note value)
		{
			List.Insert(index,value);
		}
	
		/// <summary>
		/// Removes a note from the collection
		/// </summary>
		/// <param name="value"></param>
		public void Remove(Note value)
		{
			List.Remove(value);
		}
	
		/// <summary>
		/// Determines whether a value exists in the collection
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public bool Contains(Note value)
		{
			return List.Contains(value);
		}

		/// <summary>
		/// Built from the notes in order, as Equals compares them
		/// </summary>
		public override int GetHashCode()
		{
			int h=0;
			foreach(Note n in this)
			{
				h=h*31+n.GetHashCode();
			}
			return h;
		}

		public int Tempo=120;
		public byte Divisions=1;
		public byte TimeNumerator=4;
		public byte TimeDenominator=4;
		public Key Key=Key.C;
		public Toub.Sound.Midi.GeneralMidiInstruments Instrument=Toub.Sound.Midi.GeneralMidiInstruments.AcousticGrandPiano;
		private byte Channel=0;
		public bool Harmonic=false;

		/// <summary>
		/// Compares notes position by position, so order matters and a different count is never
		/// equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if(obj.GetType()==this.GetType())
			{
				NoteCollection n=(NoteCollection)obj;
				if(n.Count!=this.Count)
				{
					return false;
				}
				else
				{
					for (int i=0;i<n.Count;i++)
					{
						if(n[i].Equals(this[i])==false)
						{
							return false;
						}
					}
					return true;
				}
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// With ignoreOctaves each position compares only pitch and accidental, so C4 E4 equals C5
		/// E3.
		/// </summary>
		public bool Equals(object obj, bool ignoreOctaves)
		{
			if(ignoreOctaves)
			{
				if(obj.GetType()==this.GetType())
				{
					NoteCollection n=(NoteCollection)obj;
					if(n.Count!=this.Count)
					{
						return false;
					}
					else
					{
						for(int i=0;i<n.Count;i++)
						{
							if(n[i].Equals(this[i],true)==false)
							{
								return false;
							}
						}
						return true;
					}
				}
				else
				{
					return false;
				}
			}
			return Equals(obj);
		}
		
		/// <summary>
		/// Without ignoreOctaves this uses the list's own Contains, which relies on Note.Equals and
		/// so matches pitch, accidental and octave.
		/// </summary>
		public bool Contains(Note value, bool ignoreOctaves)
		{
			if(ignoreOctaves)
			{
				foreach(Note n in this)
				{
					if(n.Equals(value,true))
					{
						return true;
					}
				}
				return false;
			}
			return Contains(value);
		}		


		/// <summary>
		/// Plays the collection as a sequence
		/// </summary>
		public void Play()
		{
			Toub.Sound.Midi.MidiSequence m=new Toub.Sound.Midi.MidiSequence(0,this.Tempo);
			Toub.Sound.Midi.MidiTrack t=m.AddTrack();
			t.Events.Add(new Toub.Sound.Midi.TimeSignature(0,this.TimeNumerator,this.TimeDenominator,24,this.Divisions));
			t.Events.Add(new Toub.Sound.Midi.KeySignature(0,Toub.Sound.Midi.Key.NoFlatsOrSharps,Toub.Sound.Midi.Tonality.Major));
			// MIDI tempo is given in microseconds per quarter note: 120 beats per minute gives
			// 60000000 / 120 = 500000; a Tempo of zero throws.
			t.Events.Add(new Toub.Sound.Midi.Tempo(0,60000000/this.Tempo));
			t.Events.Add(new Toub.Sound.Midi.ProgramChange(0,0,Toub.Sound.Midi.GeneralMidiInstruments.AcousticGrandPiano));
			t.Events.Add(new Toub.Sound.Midi.Controller(0,0,Toub.Sound.Midi.Controllers.EffectControl1Fine,127));
			t.Events.Add(new Toub.Sound.Midi.Controller(0,0,Toub.Sound.Midi.Controllers.EffectControl1Fine,0));

			t.Events.Add(new Toub.Sound.Midi.TimeSignature(0,this.TimeNumerator,this.TimeDenominator,24,8));
			t.Events.Add(new Toub.Sound.Midi.KeySignature(0,Toub.Sound.Midi.Key.NoFlatsOrSharps,Toub.Sound.Midi.Tonality.Major));
			t.Events.Add(new Toub.Sound.Midi.ProgramChange(0,0,Instrument));
			this.AddNotes(t);
			// The end-of-track time is fixed at 10000 regardless of how many notes were added.
			t.Events.Add(new Toub.Sound.Midi.EndOfTrack(10000));
			Toub.Sound.Midi.MidiPlayer.Play(m);
		}

		/// <summary>
		/// Each NoteOn time is the note's own DeltaTime or DeltaTime plus Duration; a velocity of 0
		/// ends the note.
		/// </summary>
		private void AddNotes(Toub.Sound.Midi.MidiTrack track)
		{
			if(this.Harmonic)
			{
				// In harmonic mode all note-ons are written before any note-off so the notes sound
				// together.
				foreach(Note n in this)
				{
					track.Events.Add(new Toub.Sound.Midi.NoteOn(n.DeltaTime,Channel,n.ToString(),127));
				}
				foreach(Note n in this)
				{
					track.Events.Add(new Toub.Sound.Midi.NoteOn((n.DeltaTime+n.Duration),Channel,n.ToString(),0));
				}				
			}
			else
			{
				// In melodic mode each note is switched off before the next one starts.
				foreach(Note n in this)
				{
					track.Events.Add(new Toub.Sound.Midi.NoteOn(n.DeltaTime,Channel,n.ToString(),127));
					track.Events.Add(new Toub.Sound.Midi.NoteOn((n.DeltaTime+n.Duration),Channel,n.ToString(),0));
				}
			}
		}

		/// <summary>
		/// String Rep
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			string s="";
			foreach(Note n in this)
			{
				// Every note, including the last, is followed by a space; an empty collection
				// gives "".
				s=s+n.ToString()+" ";
			}
			return s;
		}
	}
}
