/*
 * The program's one shared database connection (Globals.DBT), written from its callers. A query is
 * read whole by load_records, which returns the exact row count and leaves the cursor on the first
 * row; read_field reads a column of the current row by name, any case, and gives the caller's
 * default for NULL or when there is no such row or column; next_record moves on and says whether a
 * row is there. A GUID reads as its braced text, {XXXXXXXX-...}, as the callers take it. The cursor belongs to the calling thread, so the player download thread
 * (ProcessPlayerDataThread) and the window each keep their own, and statements run one at a time.
 */
namespace DBTools
{
	using System;
	using System.Collections.Generic;
	using System.Data.OleDb;
	using System.Threading;

	public class DBAccess
	{
		class RecordSet
		{
			public Dictionary<string, int> Columns = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
			public List<object[]> Rows = new List<object[]>();
			public int Position;
		}

		readonly object gate = new object();
		OleDbConnection connection;
		readonly ThreadLocal<RecordSet> current = new ThreadLocal<RecordSet>();

		public void open_connection(string connectionString)
		{
			OleDbConnection c = new OleDbConnection(connectionString);
			c.Open();
			lock (gate)
			{
				if (connection != null)
					connection.Close();
				connection = c;
			}
		}

		public void close_connection()
		{
			lock (gate)
			{
				if (connection != null)
					connection.Close();
				connection = null;
			}
		}

		/// <summary>Runs the query and keeps all its rows; returns how many, with the first one current.</summary>
		public int load_records(string sql)
		{
			RecordSet rs = new RecordSet();
			lock (gate)
			{
				// the program reads on while it shuts down (Utility.AppShutDown closes first): no connection, no rows
				if (connection == null)
				{
					current.Value = rs;
					return 0;
				}
				using (OleDbDataReader r = new OleDbCommand(sql, connection).ExecuteReader())
				{
					for (int i = 0; i < r.FieldCount; i++)
						if (!rs.Columns.ContainsKey(r.GetName(i)))
							rs.Columns.Add(r.GetName(i), i);
					while (r.Read())
					{
						object[] row = new object[r.FieldCount];
						for (int i = 0; i < row.Length; i++)
						{
							row[i] = r.GetValue(i);
							if (row[i] is Guid)
								row[i] = ((Guid)row[i]).ToString("B").ToUpperInvariant();
						}
						rs.Rows.Add(row);
					}
				}
			}
			current.Value = rs;
			return rs.Rows.Count;
		}

		/// <summary>Moves to the next row; false once past the last one.</summary>
		public bool next_record()
		{
			RecordSet rs = current.Value;
			if (rs == null || rs.Position >= rs.Rows.Count)
				return false;
			rs.Position++;
			return rs.Position < rs.Rows.Count;
		}

		/// <summary>
		/// Puts the named column of the current row into value and returns true; puts default_value
		/// there and returns false when the value is NULL or there is no such row or column.
		/// </summary>
		public bool read_field(string name, ref object value, object default_value)
		{
			RecordSet rs = current.Value;
			int column;
			if (rs == null || rs.Position >= rs.Rows.Count || !rs.Columns.TryGetValue(name, out column)
				|| rs.Rows[rs.Position][column] is DBNull)
			{
				value = default_value;
				return false;
			}
			value = rs.Rows[rs.Position][column];
			return true;
		}

		public void CloseRecordSet()
		{
			current.Value = null;
		}

		/// <summary>Runs a statement that returns no rows (INSERT, UPDATE, DELETE).</summary>
		public void process_SQL(string sql)
		{
			lock (gate)
			{
				new OleDbCommand(sql, connection).ExecuteNonQuery();
			}
		}
	}
}
