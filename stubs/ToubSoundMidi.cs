// Stand-in for Toub.Sound.Midi, a MIDI sequence library that played through the Windows MIDI
// device. The sequence and its events are real; MidiPlayer.Play stands in for the device and
// writes the sequence as a standard MIDI file, through NAudio.Midi.
using System.Collections.Generic;
using System.IO;
using NAudio.Midi;

namespace Toub.Sound.Midi
{
	public enum GeneralMidiInstruments { AcousticGrandPiano=0 }
	public enum Controllers { EffectControl1Fine=44 }
	public enum Key { NoFlatsOrSharps=0 }
	public enum Tonality { Major=0, Minor=1 }

	/// <summary>
	/// Format 0 or 1; division is the number of ticks in a quarter note.
	/// </summary>
	public class MidiSequence
	{
		internal int Format;
		internal int Division;
		internal List<MidiTrack> Tracks=new List<MidiTrack>();

		public MidiSequence(int format, int division)
		{
			Format=format;
			Division=division;
		}

		public MidiTrack AddTrack()
		{
			MidiTrack track=new MidiTrack();
			Tracks.Add(track);
			return track;
		}
	}

	public class MidiTrack
	{
		public List<MidiEvent> Events=new List<MidiEvent>();
	}

	/// <summary>
	/// An event's time is the delta in ticks from the previous event of its track; channels count
	/// from 0.
	/// </summary>
	public abstract class MidiEvent
	{
		internal long DeltaTime;

		protected MidiEvent(long deltaTime)
		{
			DeltaTime=deltaTime;
		}

		internal abstract NAudio.Midi.MidiEvent ToFileEvent(long absoluteTime);
	}

	public class TimeSignature : MidiEvent
	{
		private byte numerator, denominator, clocks, thirtySeconds;

		public TimeSignature(long deltaTime, byte numerator, byte denominator, byte midiClocksPerClick, byte thirtySecondNotesPerQuarter) : base(deltaTime)
		{
			this.numerator=numerator;
			this.denominator=denominator;
			clocks=midiClocksPerClick;
			thirtySeconds=thirtySecondNotesPerQuarter;
		}

		internal override NAudio.Midi.MidiEvent ToFileEvent(long absoluteTime)
		{
			// The file keeps the denominator as a power of two: 4 is written as 2.
			int power=0;
			while((1<<power)<denominator)
			{
				power++;
			}
			return new TimeSignatureEvent(absoluteTime,numerator,power,clocks,thirtySeconds);
		}
	}

	public class KeySignature : MidiEvent
	{
		private Key key;
		private Tonality tonality;

		public KeySignature(long deltaTime, Key key, Tonality tonality) : base(deltaTime)
		{
			this.key=key;
			this.tonality=tonality;
		}

		internal override NAudio.Midi.MidiEvent ToFileEvent(long absoluteTime)
		{
			return new KeySignatureEvent((int)key,(int)tonality,absoluteTime);
		}
	}

	public class Tempo : MidiEvent
	{
		private int microsecondsPerQuarter;

		public Tempo(long deltaTime, int microsecondsPerQuarterNote) : base(deltaTime)
		{
			microsecondsPerQuarter=microsecondsPerQuarterNote;
		}

		internal override NAudio.Midi.MidiEvent ToFileEvent(long absoluteTime)
		{
			return new TempoEvent(microsecondsPerQuarter,absoluteTime);
		}
	}

	public class ProgramChange : MidiEvent
	{
		private byte channel;
		private GeneralMidiInstruments instrument;

		public ProgramChange(long deltaTime, byte channel, GeneralMidiInstruments instrument) : base(deltaTime)
		{
			this.channel=channel;
			this.instrument=instrument;
		}

		internal override NAudio.Midi.MidiEvent ToFileEvent(long absoluteTime)
		{
			return new PatchChangeEvent(absoluteTime,channel+1,(int)instrument);
		}
	}

	public class Controller : MidiEvent
	{
		private byte channel, value;
		private Controllers controller;

		public Controller(long deltaTime, byte channel, Controllers controller, byte value) : base(deltaTime)
		{
			this.channel=channel;
			this.controller=controller;
			this.value=value;
		}

		internal override NAudio.Midi.MidiEvent ToFileEvent(long absoluteTime)
		{
			return new ControlChangeEvent(absoluteTime,channel+1,(MidiController)controller,value);
		}
	}

	/// <summary>
	/// The note is named as in "C4" or "F#3", middle C being C4 (note 60); a velocity of 0 ends
	/// the note.
	/// </summary>
	public class NoteOn : MidiEvent
	{
		private byte channel, velocity;
		private int note;

		public NoteOn(long deltaTime, byte channel, string note, byte velocity) : base(deltaTime)
		{
			this.channel=channel;
			this.velocity=velocity;
			this.note="C D EF G A B".IndexOf(note[0]);
			int i=1;
			for(;note[i]=='#'||note[i]=='b';i++)
			{
				this.note+=note[i]=='#' ? 1 : -1;
			}
			this.note+=(int.Parse(note.Substring(i))+1)*12;
		}

		internal override NAudio.Midi.MidiEvent ToFileEvent(long absoluteTime)
		{
			return new NoteEvent(absoluteTime,channel+1,MidiCommandCode.NoteOn,note,velocity);
		}
	}

	public class EndOfTrack : MidiEvent
	{
		public EndOfTrack(long deltaTime) : base(deltaTime)
		{
		}

		internal override NAudio.Midi.MidiEvent ToFileEvent(long absoluteTime)
		{
			return new MetaEvent(MetaEventType.EndTrack,0,absoluteTime);
		}
	}

	/// <summary>
	/// Stands in for the MIDI output device: each Play writes the sequence to WinEBP.mid in the
	/// temporary folder, replacing the file of the previous Play.
	/// </summary>
	public class MidiPlayer
	{
		public static void Play(MidiSequence sequence)
		{
			MidiEventCollection file=new MidiEventCollection(sequence.Format,sequence.Division);
			foreach(MidiTrack track in sequence.Tracks)
			{
				IList<NAudio.Midi.MidiEvent> events=file.AddTrack();
				long time=0;
				foreach(MidiEvent e in track.Events)
				{
					time+=e.DeltaTime;
					events.Add(e.ToFileEvent(time));
				}
			}
			MidiFile.Export(Path.Combine(Path.GetTempPath(),"WinEBP.mid"),file);
		}
	}
}
