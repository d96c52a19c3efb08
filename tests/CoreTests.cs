/*
 * Tests of SyriLio.Core: notes parsed, formatted, transposed and subtracted; chords and scales
 * built from interval formulas; the Engine instance built once under concurrent first calls;
 * Crypto round trips on strings, bytes and files; and NoteCollection.Play, whose output is read
 * back from the MIDI file the player writes to the temporary folder.
 */
using System;
using System.IO;
using System.Linq;
using NAudio.Midi;
using SyriLio.Core;
using Xunit;

namespace Tests
{
	public class NoteTests
	{
		[Fact]
		public void ParseAndFormat()
		{
			Note n=Note.Parse("F#3");
			Assert.Equal(new Note(Pitch.F,Alter.Sharp,3),n);
			Assert.Equal("F#3",n.ToString());
			// The "m" format respells with sharps, while "G" keeps the written spelling; Cb4
			// becomes B3 because it is the same pitch one octave number lower.
			Assert.Equal("G#4",Note.Parse("Ab4").ToString("m"));
			Assert.Equal("Ab4",Note.Parse("Ab4").ToString("G"));
			Assert.Equal("B3",Note.Parse("Cb4").ToString("m"));
			Assert.Equal("E4",Note.Parse("Fb4").ToString("m"));
			Assert.Equal("d5",string.Format(new IntervalFormatInfo(),"{0:d}",Interval.d5));
			Assert.Equal("d5 up 3",string.Format(new IntervalFormatInfo(),"{0:d} {1} {2}",Interval.d5,"up",3));
			Assert.Contains(Note.Parse("Ab4"),new System.Collections.Generic.HashSet<Note>{Note.Parse("Ab4")});
			// Assert.Throws requires exactly System.Exception, so a note without an octave number
			// must fail with that base type, not a subclass.
			Assert.Throws<Exception>(() => Note.Parse("C"));
		}

		[Fact]
		public void TransposeAcrossOctaveEdges()
		{
			Assert.Equal("C5",Note.Parse("A4").TransposeUp(Interval.m3).ToString());
			Assert.Equal("B3",Note.Parse("C4").TransposeDown(Interval.m2).ToString());
			// An integer transposes by semitones: C4 down 2 is A#3, named with a sharp.
			Assert.Equal("A#3",Note.Parse("C4").TransposeDown(2).ToString());
			Assert.Equal(4,Note.Parse("E4")-Note.Parse("C4"));
			// Subtraction gives the distance in semitones, so enharmonic spellings of one pitch
			// give 0.
			Assert.Equal(0,Note.Parse("G#4")-Note.Parse("Ab4"));
		}
	}

	public class ChordAndScaleTests
	{
		/// <summary>
		/// Builds a formula from semitone steps cast to Interval; only ShortName is set.
		/// </summary>
		static Formula F(string name, params int[] steps)
		{
			Formula f=new Formula();
			f.ShortName=name;
			foreach(int s in steps) f.Add((Interval)s);
			return f;
		}

		[Fact]
		public void BuiltFromFormula()
		{
			Chord c=new Chord(Note.Parse("D4"),F("m",0,3,7));
			// Each note is followed by a space, including the last.
			Assert.Equal("D4 F4 A4 ",c.Notes.ToString());
			Assert.Equal(Key.D,c.Key);
			Assert.True(c.Notes.Harmonic);
			Assert.Equal(Key.G,new Chord(Note.Parse("G4"),F("m",0,3,7)).Key);
			// The key follows the root's spelling, so G# and Gb give different keys.
			Assert.Equal(Key.GS,new Chord(Note.Parse("G#4"),F("m",0,3,7)).Key);
			Assert.Equal(Key.GF,new Chord(Note.Parse("Gb4"),F("m",0,3,7)).Key);
			Scale s=new Scale(Note.Parse("A4"),F("maj",0,2,4,5,7,9,11,12));
			Assert.Equal("A4 B4 C#5 D5 E5 F#5 G#5 A5 ",s.Notes.ToString());
		}

		[Fact]
		public void FormulasAreReadOnceForCallersAtTheSameTime()
		{
			// Clears the private static engine field so the next GetInstance must build it anew;
			// the barrier releases all four threads together so they race on that first build, and
			// each must get the same instance.
			typeof(Engine).GetField("engine",System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Static).SetValue(null,null);
			Engine[] got=new Engine[4];
			System.Threading.Barrier barrier=new System.Threading.Barrier(got.Length);
			System.Threading.Thread[] threads=Enumerable.Range(0,got.Length)
				.Select(i => new System.Threading.Thread(() => { barrier.SignalAndWait(); got[i]=Engine.GetInstance(); })).ToArray();
			foreach(System.Threading.Thread t in threads) t.Start();
			foreach(System.Threading.Thread t in threads) t.Join();
			Assert.All(got,e => Assert.Same(got[0],e));
		}

		[Fact]
		public void FormulaWithNoNameIsRefused()
		{
			FormulaCollection formulas=new FormulaCollection();
			formulas.Add(F("m",0,3,7));
			// The lambda covers both the lookup of an unknown name and the constructor, so the
			// exception may come from either.
			Assert.Throws<InvalidFormulaException>(() => new Chord(Note.Parse("C4"),formulas["nope"]));
			Assert.Throws<InvalidFormulaException>(() => new Scale(Note.Parse("C4"),new Formula()));
		}
	}

	public class CryptoTests
	{
		[Fact]
		public void RoundTrips()
		{
			string cipher=Crypto.Encrypt("15/12/2026 13:00","secret");
			Assert.NotEqual("15/12/2026 13:00",cipher);
			Assert.Equal("15/12/2026 13:00",Crypto.Decrypt(cipher,"secret"));
			byte[] bytes={1,2,3,250};
			Assert.Equal(bytes,Crypto.Decrypt(Crypto.Encrypt(bytes,"pw"),"pw"));
			Assert.ThrowsAny<System.Security.Cryptography.CryptographicException>(() => Crypto.Decrypt(cipher,"wrong"));

			string dir=Path.Combine(Path.GetTempPath(),Guid.NewGuid().ToString());
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir,"in"),"some text to keep");
			// Both target files start longer than the input, so reading back only the decrypted
			// text shows the output replaces the old contents rather than overwriting its start.
			File.WriteAllText(Path.Combine(dir,"enc"),new string('x',100));
			File.WriteAllText(Path.Combine(dir,"out"),new string('x',100));
			Crypto.Encrypt(Path.Combine(dir,"in"),Path.Combine(dir,"enc"),"pw");
			Crypto.Decrypt(Path.Combine(dir,"enc"),Path.Combine(dir,"out"),"pw");
			Assert.Equal("some text to keep",File.ReadAllText(Path.Combine(dir,"out")));
			Assert.ThrowsAny<System.Security.Cryptography.CryptographicException>(() => Crypto.Decrypt(Path.Combine(dir,"enc"),Path.Combine(dir,"out"),"wrong"));
			// Writing both files again after the failed decrypt would fail if that call had left a
			// stream open on them.
			File.WriteAllText(Path.Combine(dir,"out"),"free again");
			File.WriteAllText(Path.Combine(dir,"enc"),"free again");
			Directory.Delete(dir,true);
		}
	}

	public class PlayTests
	{
		/// <summary>
		/// Plays three notes and returns each NoteOn as note number and velocity; note ends are
		/// written as NoteOn with velocity 0, so they appear here with velocity 0.
		/// </summary>
		static int[][] Played(bool harmonic)
		{
			NoteCollection nc=new NoteCollection();
			nc.Add(Note.Parse("C4"));
			nc.Add(Note.Parse("Eb4"));
			// G#3 is below C4 yet is kept in the order added: C4 is 60, Eb4 63, G#3 (3+1)*12+8 =
			// 56.
			nc.Add(Note.Parse("G#3"));
			nc.Harmonic=harmonic;
			nc.Play();
			MidiFile file=new MidiFile(Path.Combine(Path.GetTempPath(),"WinEBP.mid"),false);
			return file.Events[0].OfType<NoteEvent>().Where(e => e.CommandCode==MidiCommandCode.NoteOn)
				.Select(e => new[]{e.NoteNumber,e.Velocity}).ToArray();
		}

		[Fact]
		public void MelodicWritesEachNoteOnThenOff()
		{
			Assert.Equal(new[]{new[]{60,127},new[]{60,0},new[]{63,127},new[]{63,0},new[]{56,127},new[]{56,0}},Played(false));
		}

		[Fact]
		public void HarmonicWritesAllNotesOnBeforeAnyOff()
		{
			// Harmonic playing starts every note before ending any, and ends them in the same
			// order.
			Assert.Equal(new[]{new[]{60,127},new[]{63,127},new[]{56,127},new[]{60,0},new[]{63,0},new[]{56,0}},Played(true));
		}
	}
}
