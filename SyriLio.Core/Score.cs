/*
 * Pairs a correct answer, labelled by type and area strings, with an initially empty list of
 * attempts.
 */
using System;

namespace SyriLio.Core {
	public class Score
	{
		public string Type;
		public string Area;
		public string CorrectAnswer;
		public AttemptCollection Attempts=new AttemptCollection();

		public Score (string type, string area,string correctAnswer)
		{
			Type=type;
			Area=area;
			CorrectAnswer=correctAnswer;	
		}


	}
}
