/*
 * Keeps formulas in CollectionBase's List, reachable by position or by a linear search on short
 * name.
 */
using System;
using System.Collections;

namespace SyriLio.Core
{
	public class FormulaCollection : CollectionBase
	{
		public Formula this[string shortName]
		{
			get
			{
				foreach (Formula f in List)
				{
					if (f.ShortName == shortName) return f;
				}
				// The first formula with a matching short name wins; with no match, the result is
				// a new empty Formula rather than null.
				return new Formula();
			}
		}

		public Formula this[int index]
		{
			get { return (Formula) List[index]; }
			set { List[index] = value; }
		}

		public int Add(Formula value) { return List.Add(value); }
		public int IndexOf(Formula value) { return List.IndexOf(value); }
		public void Insert(int index, Formula value) { List.Insert(index, value); }
		public void Remove(Formula value) { List.Remove(value); }
	}
}
