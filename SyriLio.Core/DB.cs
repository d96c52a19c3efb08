using System;
using System.Collections;
using System.Data;
using System.Configuration;
using Finisar.SQLite;

namespace SyriLio.Core
{
	/// <summary>
	/// Static data access for the SQLite database: formulas, scores, statistics queries and
	/// settings. Each call opens its own connection.
	/// </summary>
	public class DB
	{
		// Returns the database connection string from the config file
		private static string GetConn()
		{
			string conn = "";

			try
			{
				// A missing DBConn entry gives null, and ToString then throws, which the catch
				// turns into a configuration error.
				conn = ConfigurationSettings.AppSettings["DBConn"].ToString();
			}
			catch
			{
				System.Diagnostics.Trace.WriteLine("Config Error -- Key: [DBConn]");
				throw (new Exception("Database cannot be configured! DBConn not set"));
			}

			return conn;
		}

		// Makes a value safe to place inside a quoted SQL string literal
		private static string Escape(string value)
		{
			// Null is written as an empty string, so a null and an empty value are stored the same
			// way.
			if (value == null) return "";
			// Doubling single quotes keeps the value inside a single-quoted SQL literal.
			return value.Replace("'", "''");
		}

		// Runs a SQL Command
		private static void ExecuteNonQuery(string sql)
		{
			// Errors are traced and rethrown, so a failed insert or update reaches the caller; the
			// connection is closed either way.
			SQLiteConnection conn = null;
			try
			{
				conn = new SQLiteConnection(GetConn());
				conn.Open();
				
				SQLiteCommand cmd = new SQLiteCommand(sql, conn);
				cmd.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.ToString());
				throw;
			}
			finally
			{
				if (conn != null)
				{
					conn.Close();
					conn.Dispose();
				}
			}
		}


		// Return result of SQL Query
		private static IDataReader ExecuteReader(string sql)
		{
			try
			{
				SQLiteConnection conn = new SQLiteConnection(GetConn());
				conn.Open();

				SQLiteCommand cmd = new SQLiteCommand(sql, conn);
			
				// CloseConnection ties the connection's life to the reader, so the connection
				// closes only when the caller closes the reader.
				SQLiteDataReader dr = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);

				return dr;
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine("ExecuteReader exception!");
				// Rethrown as a plain Exception whose message is the full original text, so
				// callers cannot catch the SQLite error by its type.
				throw new Exception(ex.ToString());
			}
		}

		// Get list of chord formulas from database
		public static ArrayList GetChords()
		{
			ArrayList al = new ArrayList();

			IDataReader reader = ExecuteReader("SELECT LongName, ShortName FROM Formula WHERE Type='Chord'");

			while (reader.Read())
			{
				// The long name is used as both Name and Text, and the short name goes in Tag.
				ButtonListData item = new ButtonListData(reader[0].ToString(), reader[0].ToString(), reader[1].ToString(), 0);
				al.Add(item);
			}
			reader.Close();
			reader.Dispose();

			return al;
		}

		// Get list of chord scales from database
		public static ArrayList GetScales()
		{
			ArrayList al = new ArrayList();

			IDataReader reader = ExecuteReader("SELECT LongName, ShortName FROM Formula WHERE Type='Scale'");

			while (reader.Read())
			{
				ButtonListData item = new ButtonListData(reader[0].ToString(), reader[0].ToString(), reader[1].ToString(), 0);
				al.Add(item);
			}
			reader.Close();
			reader.Dispose();

			return al;
		}

		// Load Formulas from DB
		public static FormulaCollection GetFormulas(string formulaType)
		{
			string sqlQuery = "SELECT LongName, ShortName, Intervals ";
			sqlQuery += "FROM Formula ";
			sqlQuery += "WHERE Type = '" + Escape(formulaType) + "'";

			IDataReader reader = ExecuteReader(sqlQuery);

			FormulaCollection formulas = new FormulaCollection();

			while (reader.Read())
			{
				Formula f = new Formula();
				f.LongName = reader["LongName"].ToString();
				f.ShortName = reader["ShortName"].ToString();
				string str = reader["Intervals"].ToString();
				// Intervals are stored as space-separated semitone counts, such as "0 4 7"; a
				// doubled space or an empty column makes int.Parse throw.
				string[] intervals = str.Split(' ');
				foreach (string s in intervals)
				{
					int i = int.Parse(s);
					f.Add((Interval) i);
				}
				formulas.Add(f);
			}
			reader.Close();
			reader.Dispose();

			return formulas;
		}

		// Load keys
		public static ArrayList GetKeys()
		{
			ArrayList KeyList = new ArrayList();

			// Twelve keys in chromatic order from C; each value names a key and each display text
			// shows the sharp and flat spelling together.
			ValueDisplayItem vdi = new ValueDisplayItem("C", "C");
			KeyList.Add(vdi);

			vdi = new ValueDisplayItem("CS", "C#/Db");
			KeyList.Add(vdi);

			vdi = new ValueDisplayItem("D", "D");
			KeyList.Add(vdi);

			vdi = new ValueDisplayItem("DS", "D#/Eb");
			KeyList.Add(vdi);

			vdi = new ValueDisplayItem("E", "E");
			KeyList.Add(vdi);

			vdi = new ValueDisplayItem("F", "F");
			KeyList.Add(vdi);

			vdi = new ValueDisplayItem("FS", "F#/Gb");
			KeyList.Add(vdi);

			vdi = new ValueDisplayItem("G", "G");
			KeyList.Add(vdi);

			vdi = new ValueDisplayItem("GS", "G#/Ab");
			KeyList.Add(vdi);

			vdi = new ValueDisplayItem("A", "A");
			KeyList.Add(vdi);

			vdi = new ValueDisplayItem("AS", "A#/Bb");
			KeyList.Add(vdi);

			vdi = new ValueDisplayItem("B", "B");
			KeyList.Add(vdi);
			return KeyList;
		}

		public static void SetScore(Score score)
		{
			// Insert Score
			string sqlQuery;
			// The score row is inserted first because its new ID is needed for each attempt row.
			sqlQuery = "INSERT INTO Score ('Type', 'Area', 'CorrectAnswer') VALUES ('" + Escape(score.Type)  + "','" + Escape(score.Area) + "','" + Escape(score.CorrectAnswer) + "')";
			ExecuteNonQuery(sqlQuery);
			
			// Get ID of Score
			sqlQuery = "SELECT MAX(ID) FROM Score";
			IDataReader reader = ExecuteReader(sqlQuery);
			reader.Read();
			int scoreID = int.Parse(reader[0].ToString());
			reader.Close();
			reader.Dispose();

			foreach (Attempt a in score.Attempts)
			{
				// The "s" format writes a sortable ISO-style timestamp, so entries sort correctly
				// as text.
				sqlQuery = "INSERT INTO Attempt ('ScoreID', 'Answer', 'EnteredOn') VALUES ('" + scoreID + "','" + Escape(Convert.ToString(a.Answer)) + "','" + a.EnteredOn.ToString("s") + "')";
				ExecuteNonQuery(sqlQuery);
			}
		}

		public static Query GetQuery(int ID)
		{
			IDataReader reader;
			// The ID is an int, so it can be joined into the SQL without escaping.
			string sql = "SELECT * FROM QUERY WHERE ID  = " + ID;
			reader = ExecuteReader(sql);
			Query q = new Query();

			// If more than one row matches, the last row wins; with none, the Query keeps its
			// default values.
			while (reader.Read())
			{
				q.Name = reader["Name"].ToString();
				q.Sql = reader["Sql"].ToString();
				q.XAxis = GetAxis(reader["XAxis"].ToString());
				q.YAxis = GetAxis(reader["YAxis"].ToString());
			}
			reader.Close();
			reader.Dispose();

			return q;
		}

		private static AxisCollection GetAxis(string axisSql)
		{
			// An empty axis query gives an empty collection rather than a database call.
			if (axisSql == "") return new AxisCollection();

			// Each axis query runs as stored text and must return Name, Value and AltValue
			// columns.
			IDataReader reader = ExecuteReader(axisSql);
			AxisCollection axis = new AxisCollection();

			while (reader.Read())
			{
				Axis a = new Axis();
				a.Name = reader["Name"].ToString();
				a.Value = reader["Value"].ToString();
				a.AltValue = reader["AltValue"].ToString();
				axis.Add(a);
			}
			reader.Close();
			reader.Dispose();
			return axis;
		}

		public static double[,] GetQueryResult(Query q)
		{
			double[,] queryResult;

			// The query runs twice: first to count rows, then to fill an array of that size, since
			// the reader cannot report its row count in advance.
			IDataReader reader = ExecuteReader(q.Sql);

			int yNum = 0;
			
			// get number of rows in query
			while (reader.Read())
			{
				yNum++;
			}

			reader.Close();
			reader.Dispose();

			reader = ExecuteReader(q.Sql);
			int xNum = reader.FieldCount;

			// create double array set to fit output of sqlquery
			queryResult = new double[xNum, yNum];

			int row = 0;
			while (reader.Read())
			{
				// query result has x columns
				for (int i = 0; i < reader.FieldCount; i++)
				{
					// Every column must parse as a double; a null or text value throws.
					queryResult[i, row] = double.Parse(reader[i].ToString());
				}
			
				row++;
			}
			reader.Close();
			reader.Dispose();

			// Transpose matrix!

			// create double array set to fit output of sqlquery
			double [,] results = new double[yNum, xNum];

			for (int i = 0; i < xNum; i++)
			{
				for (int j = 0; j < yNum; j++)
				{
					results[j, i] = queryResult[i, j];
				}
			}

			return results;
		}

		// Returns an arraylist of ValueDisplayItems determining those Queries that are 
		//		part of the input Area.
		// the value of the ValueDisplayItem is a string of the integer primary key, and the Display Property
		//		is the name of the Query
		public static ArrayList GetQueryDDL(string area)
		{
			ArrayList al = new ArrayList();
			IDataReader reader;
			string sqlQuery = "SELECT ID, Name FROM Query WHERE Area = '" + Escape(area) + "'";
			reader = ExecuteReader(sqlQuery);

			while (reader.Read())
			{
				ValueDisplayItem vdi = new ValueDisplayItem(reader[0].ToString(), reader[1].ToString());
				al.Add(vdi);
			}
			reader.Close();
			reader.Dispose();

			return al;
		}

		public static ArrayList GetAreaDDL()
		{
			ArrayList al = new ArrayList();
			IDataReader reader;
			// Distinct areas, sorted, for a drop-down list.
			string sqlQuery = "SELECT DISTINCT Area FROM Query ORDER BY Area";
			reader = ExecuteReader(sqlQuery);
			while (reader.Read())
			{
				al.Add(reader[0].ToString());
			}
			reader.Close();
			reader.Dispose();

			return al;
		}

		// retrieves the value of a Config entry from the database with the given key
		public static string GetConfig(string configKey, bool encrypt)
		{
			IDataReader reader;
			string secret = "secret";		// password for Crypto

			string result = "";
			string sqlQuery = "SELECT Value FROM Config WHERE Key = '" + Escape(configKey) + "'";
			reader = ExecuteReader(sqlQuery);
			
			// An unknown key leaves the result empty, and an empty value is never decrypted.
			if(reader != null && reader.Read())
			{
				result = reader[0].ToString();
			}

			if(encrypt && result!= "")
			{
				// An empty or unset setting is returned as empty even when encrypt is true.
				result = SyriLio.Core.Crypto.Decrypt(result, secret);
			}
			reader.Close();
			reader.Dispose();
			return result;
		}

		// inserts a new value of a Config entry in the database with the given key
		public static void SetConfig(string configKey, string configValue, bool encrypt)
		{
			IDataReader reader;
			string secret = "secret";		// password for Crypto

			// Empty values are stored as is, matching GetConfig, which skips decryption for empty
			// text.
			if(encrypt && configValue != "")
			{
				configValue = SyriLio.Core.Crypto.Encrypt(configValue, secret);
			}


			string sqlQuery = "SELECT Key FROM Config WHERE Key = '" + Escape(configKey) + "'";
			reader = ExecuteReader(sqlQuery);

			// Inserts when the key is new and updates it otherwise, so each key keeps a single
			// row.
			if (reader == null || !reader.Read())
			{
				// The INSERT names no columns, so it depends on Config having exactly the Key and
				// Value columns in that order.
				ExecuteNonQuery("INSERT INTO Config VALUES ('" + Escape(configKey) + "','" + Escape(configValue) + "')");
			}
			else
			{
				ExecuteNonQuery("UPDATE Config SET Value = '" + Escape(configValue) + "' WHERE Key = '" + Escape(configKey) + "'");
			}

			if (reader != null)
			{
				reader.Close();
				reader.Dispose();
			}
		}
	}
}
