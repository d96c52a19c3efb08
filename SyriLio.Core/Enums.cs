#region Using Directives

using System;

#endregion

namespace SyriLio.Core
{
    public enum Direction
    {
        Above = 1,
        Below = 2,
        Both = 3,
    }

    /// <summary>
    /// Each value is the interval's size in semitones, which TransposeUp and TransposeDown use
    /// directly.
    /// </summary>
    public enum Interval
    {
        /// <summary>
        /// Unison
        /// </summary>
        [System.ComponentModel.Description("Unison")]
        U = 0,

        /// <summary>
        /// Minor Second (w/h)
        /// </summary>
        [System.ComponentModel.Description("Minor Second")]
        m2 = 1,

        /// <summary>
        /// Major 2nd
        /// </summary>
        [System.ComponentModel.Description("Major Second")]
        M2 = 2,

        /// <summary>
        /// Minor 3rd
        /// </summary>
        [System.ComponentModel.Description("Minor Third")]
        m3 = 3,

        /// <summary>
        /// Major 3rd
        /// </summary>
        [System.ComponentModel.Description("Major Third")]
        M3 = 4,

        /// <summary>
        /// Perfect 4th
        /// </summary>
        [System.ComponentModel.Description("Perfect Fourth")]
        P4 = 5,

        /// <summary>
        /// Alternate Names: Augmented 4th, Diminished 5th
        /// </summary>
        [System.ComponentModel.Description("Diminished Fifth")]
        d5 = 6,

        /// <summary>
        /// Perfeft 5th
        /// </summary>
        [System.ComponentModel.Description("Perfect Fifth")]
        P5 = 7,

        /// <summary>
        /// Minor 6th
        /// </summary>
        [System.ComponentModel.Description("Minor Sixth")]
        m6 = 8,

        /// <summary>
        /// Major 6th
        /// </summary>
        [System.ComponentModel.Description("Major Sixth")]
        M6 = 9,

        /// <summary>
        /// Minor 7th
        /// </summary>
        [System.ComponentModel.Description("Minor Seventh")]
        m7 = 10,

        /// <summary>
        /// Major 7th
        /// </summary>
        [System.ComponentModel.Description("Major Seventh")]
        M7 = 11,

        /// <summary>
        /// Octave
        /// </summary>
        [System.ComponentModel.Description("Octave")]
        O = 12,
    }

    /// <summary>
    /// Member names follow letter plus F for flat or S for sharp; the Note(Key, int) constructor
    /// depends on this pattern to read the pitch and accidental.
    /// </summary>
    public enum Key
    {
        /// <summary>
        ///  The Letter A
        /// </summary>
        [System.ComponentModel.Description("A")]
        A = 1,

        /// <summary>
        /// A Flat
        /// </summary>
        [System.ComponentModel.Description("Ab")]
        AF = 2,

        /// <summary>
        /// A Sharp
        /// </summary>
        [System.ComponentModel.Description("A#")]
        AS = 3,
        /// <summary>
        /// B
        /// </summary>
        [System.ComponentModel.Description("B")]
        B = 4,
        /// <summary>
        /// B Flat
        /// </summary>
        [System.ComponentModel.Description("Bb")]
        BF = 5,
        /// <summary>
        /// B Sharp
        /// </summary>
        [System.ComponentModel.Description("B#")]
        BS = 6,
        /// <summary>
        /// C
        /// </summary>
        [System.ComponentModel.Description("C")]
        C = 7,
        /// <summary>
        /// C Flat
        /// </summary>
        [System.ComponentModel.Description("Cb")]
        CF = 8,
        /// <summary>
        /// C Sharp
        /// </summary>
        [System.ComponentModel.Description("C#")]
        CS = 9,
        /// <summary>
        /// D
        /// </summary>
        [System.ComponentModel.Description("D")]
        D = 10,
        /// <summary>
        /// D Flat
        /// </summary>
        [System.ComponentModel.Description("Db")]
        DF = 11,
        /// <summary>
        /// D Sharp
        /// </summary>
        [System.ComponentModel.Description("D#")]
        DS = 12,
        /// <summary>
        /// E
        /// </summary>
        [System.ComponentModel.Description("E")]
        E = 13,
        /// <summary>
        /// E Flat
        /// </summary>
        [System.ComponentModel.Description("Eb")]
        EF = 14,
        /// <summary>
        /// E Sharp
        /// </summary>
        [System.ComponentModel.Description("E#")]
        ES = 15,
        /// <summary>
        /// F
        /// </summary>
        [System.ComponentModel.Description("F")]
        F = 16,
        /// <summary>
        /// F Falt
        /// </summary>
        [System.ComponentModel.Description("Fb")]
        FF = 17,
        /// <summary>
        /// F Sharp
        /// </summary>
        [System.ComponentModel.Description("F#")]
        FS = 18,
        /// <summary>
        /// G
        /// </summary>
        [System.ComponentModel.Description("G")]
        G = 19,
        /// <summary>
        /// G Flat
        /// </summary>
        [System.ComponentModel.Description("Gb")]
        GF = 20,
        /// <summary>
        /// G Sharp
        /// </summary>
        [System.ComponentModel.Description("G#")]
        GS = 21,
    }

    public delegate void KeyChangedEventHandler(object sender, EventArgs e);
    /// <summary>
    /// Values are semitones above C within one octave; the gaps at 1, 3, 6, 8 and 10 are the black
    /// keys, which transposition relies on to detect accidentals.
    /// </summary>
    public enum Pitch
        : int
    {

        /// <summary>
        /// C
        /// </summary>
        C = 0,
        /// <summary>
        /// D
        /// </summary>
        D = 2,
        /// <summary>
        /// E
        /// </summary>
        E = 4,
        /// <summary>
        /// F
        /// </summary>
        F = 5,
        /// <summary>
        /// G
        /// </summary>
        G = 7,
        /// <summary>
        /// A
        /// </summary>
        A = 9,
        /// <summary>
        /// B
        /// </summary>
        B = 11,
    }

    /// <summary>
    /// Values are semitone offsets added to the Pitch value, e.g. Bb is 11 + (-1) = 10.
    /// </summary>
    public enum Alter
        : int
    {
        Natural = 0,
        Flat = -1,
        Sharp = 1,
        DoubleFlat = -2,
        DoubleSharp = 2,
    }

    public enum Style 
    {
        Melodic = 0,
        Harmonic = 1,
    }
}
