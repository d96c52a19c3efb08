/*
 * Builds a scale by transposing a root note up by each step of a Formula, collecting the results
 * in a NoteCollection that Play sends to MIDI. The root's letter and accidental are also mapped to
 * a Key. The parameterless constructor leaves Name and Formula null and Notes empty.
 */
namespace SyriLio.Core
{
	/// <summary>
	/// A musical scale built from a root note and a formula
	/// </summary>
	public class Scale
	{
		public Key Key;
		public string Name;
		public Formula Formula;

		public override string ToString()
		{
			string s=this.Key.ToString()+" "+this.Name.ToString();
			return s;
		}
		
		public Scale(Note root,Formula f)
		{
			Notes=new NoteCollection();
			// A formula with no short name is rejected before the name, key or notes are set.
			if(f.ShortName==null)
			{
				throw new InvalidFormulaException("Invalid Scale Formula");
			}
			// Only the root's letter goes into the name, so Bb and B roots with the same formula
			// get the same Name.
			Name=root.Pitch.ToString()+f.ShortName;
			this.Formula=f;
			this.Key=NoteToKey(root);
			for(int i=0;i<f.Count;i++)
			{
				// Every step transposes from the root itself, not from the previous note, so
				// formula entries act as offsets from the root.
				Notes.Add(root.TransposeUp(f[i]));
			}
		}
		
		public NoteCollection Notes=new NoteCollection();

		public Scale()
		{
		}
		
		public void Play()
		{
			// Plays with the note collection's own tempo, time signature and instrument fields.
			Notes.Play();
		}
		
		/// <summary>
		/// Maps letter plus single accidental to the matching Key member; a double flat or double
		/// sharp falls through the inner switch and leaves the result at C.
		/// </summary>
		private Key NoteToKey(Note n)
		{			
			Key k=Key.C;
			switch(n.Pitch)
			{
				case Pitch.A:
					switch(n.Alter)
					{
						case Alter.Flat:
							k=Key.AF;
							break;
						case Alter.Natural:
							k=Key.A;
							break;
						case Alter.Sharp:
							k=Key.AS;
							break;
					}
					break;
				case Pitch.B:
					switch(n.Alter)
					{
						case Alter.Flat:
							k=Key.BF;
							break;
						case Alter.Natural:
							k=Key.B;
							break;
						case Alter.Sharp:
							k=Key.BS;
							break;
					}
					break;
				case Pitch.C:
					switch(n.Alter)
					{
						case Alter.Flat:
							k=Key.CF;
							break;
						case Alter.Natural:
							k=Key.C;
							break;
						case Alter.Sharp:
							k=Key.CS;
							break;
					}
					break;
				case Pitch.D:
					switch(n.Alter)
					{
						case Alter.Flat:
							k=Key.DF;
							break;
						case Alter.Natural:
							k=Key.D;
							break;
						case Alter.Sharp:
							k=Key.DS;
							break;
					}
					break;
				case Pitch.E:
					switch(n.Alter)
					{
						case Alter.Flat:
							k=Key.EF;
							break;
						case Alter.Natural:
							k=Key.E;
							break;
						case Alter.Sharp:
							k=Key.ES;
							break;
					}
					break;
				case Pitch.F:
					switch(n.Alter)
					{
						case Alter.Flat:
							k=Key.FF;
							break;
						case Alter.Natural:
							k=Key.F;
							break;
						case Alter.Sharp:
							k=Key.FS;
							break;
					}
					break;
				case Pitch.G:
					switch(n.Alter)
					{
						case Alter.Flat:
							k=Key.GF;
							break;
						case Alter.Natural:
							k=Key.G;
							break;
						case Alter.Sharp:
							k=Key.GS;
							break;
					}
					break;
			}
			return k;
		}
	}
}
