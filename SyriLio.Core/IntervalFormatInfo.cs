using System;

namespace SyriLio.Core
{
	/// <summary>
	/// Formats Interval values as short interval names when the format string is "d".
	/// </summary>
	public class IntervalFormatInfo : IFormatProvider, ICustomFormatter
	{
		// IFormatProvider.GetFormat implementation.
		public object GetFormat(Type formatType)
		{
			if (formatType == typeof(ICustomFormatter)) return this;
			return null;
		}

		// Format Intervals as PIANO strings
		public string Format(string format, object arg, IFormatProvider formatProvider)
		{
			// Any other argument, such as a word or a number, is formatted as it would be without
			// this provider.
			if (!(arg is Interval))
				return arg is IFormattable ? ((IFormattable)arg).ToString(format, null) : Convert.ToString(arg);
			int i = (int) (Interval) arg;
			string thisFormatted = "";

			// Any format other than "d" gives an empty string.
			if (format == "d")									// if the formatstring == d, use piano notation
			{
				// Values are semitones above the root, 0 to 12; any other value formats as "err".
				switch (i)
				{
					case 0: thisFormatted = "U"; break;			// unison
					case 1: thisFormatted = "m2"; break;		// minor 2nd
					case 2: thisFormatted = "M2"; break;		// Major 2nd
					case 3: thisFormatted = "m3"; break;		// Minor 3rd
					case 4: thisFormatted = "M3"; break;		// Major 3rd
					case 5: thisFormatted = "P4"; break;		// Perfect 4th
					case 6: thisFormatted = "d5"; break;		// Diminished 5th
					case 7: thisFormatted = "P5"; break;		// Perfect 5th
					case 8: thisFormatted = "m6"; break;		// Minor 6th
					case 9: thisFormatted = "M6"; break;		// Major 6th
					case 10: thisFormatted = "m7"; break;		// Minor 7th
					case 11: thisFormatted = "M7"; break;		// Major 7th
					case 12: thisFormatted = "O"; break;		// Octave
					default: thisFormatted = "err"; break;
				}
			}

			return thisFormatted;
		}
	}
}
