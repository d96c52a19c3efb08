/*
 * Keeps Axis entries in order inside CollectionBase's List; each typed member forwards to it, and
 * Add returns the new item's index.
 */
using System;
using System.Collections;

namespace SyriLio.Core
{
	public class AxisCollection : CollectionBase
	{
		public Axis this[int index]
		{
			get { return (Axis) List[index]; }
			set { List[index] = value; }
		}

		public int Add(Axis value) { return List.Add(value); }
		public int IndexOf(Axis value) { return List.IndexOf(value); }
		public void Insert(int index, Axis value) { List.Insert(index, value); }
		public void Remove(Axis value) { List.Remove(value); }
	}
}
