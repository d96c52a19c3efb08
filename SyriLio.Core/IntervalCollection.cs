/*
 * Stores Interval values, which DB creates by casting parsed integers, in CollectionBase's List;
 * Formula inherits these typed members.
 */
using System;
using System.Collections;

namespace SyriLio.Core
{
	// base collection that formula collection inherits from
	public class IntervalCollection : CollectionBase
	{
		public Interval this[int index]
		{
			get { return (Interval) List[index]; }
			set { List[index] = value; }
		}

		public int Add(Interval value) { return List.Add(value); }
		public int IndexOf(Interval value) { return List.IndexOf(value); }
		public void Insert(int index, Interval value) { List.Insert(index, value); }
		/// <summary>
		/// Matches by value and removes only the first equal interval when duplicates exist.
		/// </summary>
		public void Remove(Interval value) { List.Remove(value); }
	}
}
