using System.Threading;

namespace SyriLio.Core
{
	/// <summary>
	/// Gets all Midi Data.
	/// </summary>
	public class Engine 
	{	
		/// <summary>
		/// The single shared instance, created on first use by GetInstance.
		/// </summary>
		private static Engine engine;

		/// <summary>
		/// One lock shared by every caller of GetInstance.
		/// </summary>
		private static Mutex mut = new Mutex();

		public FormulaCollection ChordFormulas = new FormulaCollection();
		public FormulaCollection ScaleFormulas = new FormulaCollection();

		/// <summary>
		/// Constructor.
		/// </summary>
		protected Engine()
		{
			// load formulas in from the database
			ChordFormulas = DB.GetFormulas("Chord");
			// Both formula sets are read when the instance is built, so database errors surface
			// from the first GetInstance call.
			ScaleFormulas = DB.GetFormulas("Scale");
		}


		/// <summary>
		/// Returns single instance of this class.
		/// </summary>
		/// <returns>Engine</returns>
		public static Engine GetInstance()
		{
			// Checked once without the lock and again inside it, so the instance is created only
			// once.
			if (Engine.engine == null)
			{
				mut.WaitOne();
				try
				{
					if (Engine.engine == null)
					{
						Engine.engine = new Engine();
					}
				}
				finally
				{
					mut.ReleaseMutex();
				}
			}

			return Engine.engine;
		}


	}
}
