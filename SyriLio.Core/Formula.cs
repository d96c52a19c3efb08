/*
 * Adds a short and a long name to an interval list; ToString returns the short name, which is null
 * when unset.
 */
namespace SyriLio.Core
{
	public class Formula : IntervalCollection
	{
		private string shortName;
		private string longName;

		public string ShortName
		{
			get { return shortName; }
			set { shortName = value; }
		}

		public string LongName
		{
			get { return longName; }
			set { longName = value; }
		}

		public override string ToString() 
		{
			return ShortName;
		}
	}
}
