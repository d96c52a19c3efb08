/*
 * Carries one row's Name, Value and AltValue columns, filled by DB.GetAxis.
 */
namespace SyriLio.Core
{
	public class Axis
	{
		public string Name;
		public string Value;
		public string AltValue;

		public Axis()
		{
		}
	}
}
