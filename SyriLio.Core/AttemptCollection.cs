/*
 * Records an answer together with the moment it was entered, and keeps such records in a typed
 * list built on CollectionBase whose indexer casts each item back to Attempt.
 */
using System;
using System.Collections;


namespace SyriLio.Core
{
	public class Attempt
	{
		public string Answer;
		public DateTime EnteredOn;
		
		public Attempt(string answer)
		{
			Answer=answer;
			// Uses the local clock at creation; the other constructor takes the time from the
			// caller.
			EnteredOn=DateTime.Now;
		}
		public Attempt(string answer, DateTime enteredOn)
		{
			Answer=answer;
			EnteredOn=enteredOn;
		}
	}
	
	public class AttemptCollection : CollectionBase
	{

		public Attempt this[int index]
		{
			get
			{
				return (Attempt)List[index];
			}
			set
			{
				List[index]=value;
			}
		}

	
		// AttemptCollection methods
		public int Add(Attempt value)
		{
			return List.Add(value);
		}

		public int IndexOf(Attempt value)
		{			
			return List.IndexOf(value);
		}
	
		public void Insert(int index,Attempt value)
		{
			List.Insert(index,value);
		}
	
		public void Remove(Attempt value)
		{
			List.Remove(value);
		}
		}

}
