/*
 * Builds a chord from a root note and a formula of intervals. The constructor names the chord,
 * derives its Key from the root's pitch and accidental, and adds one transposed note per interval
 * to a harmonic note collection. Setting Key raises KeyChanged, which also happens during
 * construction, before any handler can attach. Equality, hashing and playback all go to the note
 * collection.
 */
using System;

namespace SyriLio.Core
{
	public class Chord
	{
		/// <summary>
		/// The add and remove accessors are synchronized, so concurrent subscription changes on one
		/// chord do not lose handlers.
		/// </summary>
		private EventHandler keyChanged;
		private Key key;
		private string name;
		public Formula Formula;
		public NoteCollection Notes;

		/// <summary>
		/// Raised when the Key changes
		/// </summary>
		public event EventHandler KeyChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { keyChanged = (EventHandler) System.Delegate.Combine(keyChanged, value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { keyChanged = (EventHandler) System.Delegate.Remove(keyChanged, value); }
		}

		public Key Key
		{
			get { return key; }
			set 
			{ 
				key = value; 
				// Fires on every assignment, even when the new key equals the old one.
				OnKeyChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Raises the OnKeyChanged event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnKeyChanged(EventArgs e) 
		{
			if (keyChanged != null) 
			{
				keyChanged(this, e);
			}
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public Chord(Note root, Formula f)
		{
			Notes = new NoteCollection();
			Notes.Harmonic = true;

			// An unknown short name gives FormulaCollection's empty Formula, whose null ShortName
			// stops construction here.
			if (f.ShortName == null) throw new InvalidFormulaException("Invalid Chord Formula");

			// E.g. root pitch C with short name "m7" gives "Cm7"; the accidental is left out of
			// the name.
			Name = root.Pitch.ToString() + f.ShortName;
			Formula = f;
			Key = NoteToKey(root);
			// Intervals are taken in formula order, so intervals 0, 4, 7 give the root plus notes
			// transposed by 4 and 7.
			for (int i = 0; i < f.Count; i++)
			{
				Notes.Add(root.TransposeUp(f[i]));
			}
		}

		public void Play()
		{
			Notes.Play();
		}

		/// <summary>
		/// Returns whether the input Chord == this Chord
		/// </summary>
		/// <remarks>
		/// Two chords are considered equal if their Notes collections are equal.
		/// </remarks>
		/// <param name="obj">Chord to check</param>
		/// <returns>A bool determining whether obj == this</returns>
		public override bool Equals(object obj)
		{
			// Exact types must match, so a subclass never equals a Chord; a null obj makes GetType
			// throw.
			if (obj.GetType() == GetType())
			{
				Chord c = (Chord) obj;
				if (c.Notes.Equals(Notes)) return true;
				else return false;
			}
			else return false;
		}

		public override int GetHashCode()
		{
			return Notes.GetHashCode ();
		}
		
		
		
		
		/// <summary>
		/// Maps pitches A to G; an Alter value not listed falls back to Key.C.
		/// </summary>
		private Key NoteToKey(Note n)
		{
			Key k = Key.C;
			// E.g. B with Sharp gives Key.BS, not Key.C, because keys follow the spelled pitch.
			switch (n.Pitch)
			{
				case Pitch.A:
					switch (n.Alter)
					{
						case Alter.Flat: k = Key.AF; break;
						case Alter.Natural: k = Key.A; break;
						case Alter.Sharp: k = Key.AS; break;
					}
					break;

				case Pitch.B:
					switch (n.Alter)
					{
						case Alter.Flat: k = Key.BF; break;
						case Alter.Natural: k = Key.B; break;
						case Alter.Sharp: k = Key.BS; break;
					}
					break;

				case Pitch.C:
					switch (n.Alter)
					{
						case Alter.Flat: k = Key.CF; break;
						case Alter.Natural: k = Key.C; break;
						case Alter.Sharp: k = Key.CS; break;
					}
					break;

				case Pitch.D:
					switch (n.Alter)
					{
						case Alter.Flat: k = Key.DF; break;
						case Alter.Natural: k = Key.D; break;
						case Alter.Sharp: k = Key.DS; break;
					}
					break;

				case Pitch.E:
					switch (n.Alter)
					{
						case Alter.Flat: k = Key.EF; break;
						case Alter.Natural: k = Key.E; break;
						case Alter.Sharp: k = Key.ES; break;
					}
					break;
	
				case Pitch.F:
					switch (n.Alter)
					{
						case Alter.Flat: k = Key.FF; break;
						case Alter.Natural: k = Key.F; break;
						case Alter.Sharp: k = Key.FS; break;
					}
					break;

				case Pitch.G:
					switch (n.Alter)
					{
						case Alter.Flat: k = Key.GF; break;
						case Alter.Natural: k = Key.G; break;
						case Alter.Sharp: k = Key.GS; break;
					}
					break;
			}

			return k;
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
