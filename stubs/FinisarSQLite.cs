// Stand-in for Finisar.SQLite, an ADO.NET provider for SQLite that can't be had here. It hands
// every call on to Mono.Data.Sqlite over the system's libsqlite3.
using System.Data;
using Mono.Data.Sqlite;

namespace Finisar.SQLite
{
	public class SQLiteConnection : System.IDisposable
	{
		internal SqliteConnection Connection;

		public SQLiteConnection(string connectionString)
		{
			Connection=new SqliteConnection(connectionString);
		}

		public void Open() { Connection.Open(); }
		public void Close() { Connection.Close(); }
		public void Dispose() { Connection.Dispose(); }
	}

	public class SQLiteCommand
	{
		private SqliteCommand command;

		public SQLiteCommand(string commandText, SQLiteConnection connection)
		{
			command=new SqliteCommand(commandText,connection.Connection);
		}

		public int ExecuteNonQuery() { return command.ExecuteNonQuery(); }

		/// <summary>
		/// Reads every row the query returns before handing them on, so the command holds no lock
		/// on the database file while the caller reads; CloseConnection then closes the connection
		/// at once.
		/// </summary>
		public SQLiteDataReader ExecuteReader(CommandBehavior behavior)
		{
			DataTable table=new DataTable();
			// CommandBehavior.CloseConnection acts when this reader is disposed, before the caller
			// reads a row, whereas a library reader closes the connection only when the caller
			// closes it.
			using(IDataReader reader=command.ExecuteReader(behavior))
			{
				for(int i=0;i<reader.FieldCount;i++)
				{
					// Every column is typed object, so GetFieldType reports object for each column
					// rather than the type a provider reader reports for the stored value.
					table.Columns.Add(reader.GetName(i),typeof(object));
				}
				object[] row=new object[reader.FieldCount];
				while(reader.Read())
				{
					reader.GetValues(row);
					table.Rows.Add(row);
				}
			}
			return new SQLiteDataReader(table);
		}
	}

	/// <summary>
	/// Reads the rows that ExecuteReader loaded; each member hands on to a DataTableReader.
	/// </summary>
	public class SQLiteDataReader : System.Data.Common.DbDataReader
	{
		private DataTableReader r;

		internal SQLiteDataReader(DataTable table) { r=new DataTableReader(table); }

		public override object this[int i] { get { return r[i]; } }
		public override object this[string name] { get { return r[name]; } }
		public override int Depth { get { return r.Depth; } }
		public override int FieldCount { get { return r.FieldCount; } }
		public override bool HasRows { get { return r.HasRows; } }
		public override bool IsClosed { get { return r.IsClosed; } }
		public override int RecordsAffected { get { return r.RecordsAffected; } }
		public override void Close() { r.Close(); }
		public override bool NextResult() { return r.NextResult(); }
		public override bool Read() { return r.Read(); }
		public override DataTable GetSchemaTable() { return r.GetSchemaTable(); }
		public override System.Collections.IEnumerator GetEnumerator() { return r.GetEnumerator(); }
		public override bool GetBoolean(int i) { return r.GetBoolean(i); }
		public override byte GetByte(int i) { return r.GetByte(i); }
		public override long GetBytes(int i, long offset, byte[] buffer, int bufferOffset, int length) { return r.GetBytes(i,offset,buffer,bufferOffset,length); }
		public override char GetChar(int i) { return r.GetChar(i); }
		public override long GetChars(int i, long offset, char[] buffer, int bufferOffset, int length) { return r.GetChars(i,offset,buffer,bufferOffset,length); }
		public override string GetDataTypeName(int i) { return r.GetDataTypeName(i); }
		public override System.DateTime GetDateTime(int i) { return r.GetDateTime(i); }
		public override decimal GetDecimal(int i) { return r.GetDecimal(i); }
		public override double GetDouble(int i) { return r.GetDouble(i); }
		public override System.Type GetFieldType(int i) { return r.GetFieldType(i); }
		public override float GetFloat(int i) { return r.GetFloat(i); }
		public override System.Guid GetGuid(int i) { return r.GetGuid(i); }
		public override short GetInt16(int i) { return r.GetInt16(i); }
		public override int GetInt32(int i) { return r.GetInt32(i); }
		public override long GetInt64(int i) { return r.GetInt64(i); }
		public override string GetName(int i) { return r.GetName(i); }
		public override int GetOrdinal(string name) { return r.GetOrdinal(name); }
		public override string GetString(int i) { return r.GetString(i); }
		public override object GetValue(int i) { return r.GetValue(i); }
		public override int GetValues(object[] values) { return r.GetValues(values); }
		public override bool IsDBNull(int i) { return r.IsDBNull(i); }
	}
}
