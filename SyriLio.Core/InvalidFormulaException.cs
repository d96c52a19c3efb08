using System;

namespace SyriLio.Core
{
	/// <summary>
	/// Thrown when a Chord or scale is attempted to be played with no
	/// formula attached.
	/// </summary>
	public class InvalidFormulaException : Exception
	{
		/// <summary>
		/// Thrown by the Chord constructor when the formula has no short name.
		/// </summary>
		public InvalidFormulaException(string message) : base(message)
		{
			
		}
	}
}
