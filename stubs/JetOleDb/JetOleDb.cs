/*
 * Stand-in for the Jet 4.0 OLE DB provider (Microsoft.Jet.OLEDB.4.0) behind System.Data.OleDb, which
 * Mono does not implement. These types are compiled into the program itself, so its
 * "using System.Data.OleDb;" finds them before the ones in System.Data (warning CS0436). They hold
 * only the members the program calls, over SQLite (Mono.Data.Sqlite and the system's libsqlite3):
 *   - A connection string naming a .mdb opens that file as an SQLite database; the Jet password is
 *     not checked. A missing or empty file is first built from the schema and seed rows embedded
 *     from db/mantis.sql.
 *   - A connection string with Extended Properties "Text" (Jet's text driver) names a folder;
 *     "Select * from [file]" reads that CSV file, with the columns that Schema.ini gives it.
 *   - SQL goes through JetSql for Jet's dialect. Values read back as Jet gives them: whole numbers
 *     that fit as Int32, Yes/No columns as Boolean, date columns as DateTime, GUID columns as Guid.
 */
namespace System.Data.OleDb
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.Common;
	using System.Globalization;
	using System.IO;
	using System.Text;
	using System.Text.RegularExpressions;
	using Mono.Data.Sqlite;

	internal sealed class OleDbException : Exception
	{
		internal OleDbException(string message, Exception inner) : base(message, inner) { }
	}

	internal sealed class OleDbConnection : IDisposable
	{
		readonly string dataSource;
		readonly bool textDriver;
		internal SqliteConnection Sqlite;
		ConnectionState state = ConnectionState.Closed;

		public OleDbConnection(string connectionString)
		{
			DbConnectionStringBuilder b = new DbConnectionStringBuilder();
			b.ConnectionString = connectionString;
			object v;
			dataSource = b.TryGetValue("Data Source", out v) ? Convert.ToString(v).Trim() : "";
			if (Path.DirectorySeparatorChar == '/')
				dataSource = dataSource.Replace('\\', '/');
			textDriver = b.TryGetValue("Extended Properties", out v)
				&& Convert.ToString(v).Split(';')[0].Trim().Equals("Text", StringComparison.OrdinalIgnoreCase);
		}

		public ConnectionState State { get { return state; } }

		internal bool IsText { get { return textDriver; } }
		internal string Folder { get { return dataSource; } }

		public void Open()
		{
			if (textDriver)
			{
				if (!Directory.Exists(dataSource))
					throw new OleDbException("Folder not found: " + dataSource, null);
				state = ConnectionState.Open;
				return;
			}
			try
			{
				JetSql.RegisterFunctions();
				bool build = !File.Exists(dataSource) || new FileInfo(dataSource).Length == 0;
				SqliteConnectionStringBuilder sb = new SqliteConnectionStringBuilder();
				sb.DataSource = dataSource;
				Sqlite = new SqliteConnection(sb.ToString());
				Sqlite.Open();
				if (build)
					BuildDatabase(Sqlite);
			}
			catch (SqliteException e)
			{
				Sqlite = null;
				throw new OleDbException(e.Message, e);
			}
			state = ConnectionState.Open;
		}

		/// <summary>Runs the embedded mantis.sql (tables and seed rows) on a new database.</summary>
		static void BuildDatabase(SqliteConnection c)
		{
			string script;
			using (Stream s = typeof(OleDbConnection).Assembly.GetManifestResourceStream("mantis.sql"))
			using (StreamReader r = new StreamReader(s, Encoding.UTF8))
				script = r.ReadToEnd();
			using (SqliteTransaction t = c.BeginTransaction())
			using (SqliteCommand cmd = c.CreateCommand())
			{
				cmd.Transaction = t;
				cmd.CommandText = script;
				cmd.ExecuteNonQuery();
				t.Commit();
			}
		}

		public void Close()
		{
			if (Sqlite != null)
			{
				Sqlite.Close();
				Sqlite = null;
			}
			state = ConnectionState.Closed;
		}

		public void Dispose()
		{
			Close();
		}
	}

	internal sealed class OleDbParameterCollection
	{
		internal readonly List<object> Values = new List<object>();

		/// <summary>Jet binds "?" by position: the name is not used, only the order.</summary>
		public void AddWithValue(string parameterName, object value)
		{
			Values.Add(value);
		}
	}

	internal sealed class OleDbCommand : IDisposable
	{
		readonly string commandText;
		readonly OleDbConnection connection;
		readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			commandText = cmdText;
			this.connection = connection;
		}

		public OleDbParameterCollection Parameters { get { return parameters; } }

		internal OleDbConnection Connection { get { return connection; } }
		internal string CommandText { get { return commandText; } }

		SqliteCommand Prepare()
		{
			if (connection == null || connection.State != ConnectionState.Open || connection.Sqlite == null)
				throw new InvalidOperationException("The connection is not open.");
			SqliteCommand cmd = connection.Sqlite.CreateCommand();
			cmd.CommandText = JetSql.Translate(commandText);
			foreach (object value in parameters.Values)
			{
				SqliteParameter p = cmd.CreateParameter();
				p.Value = value is bool ? ((bool)value ? -1 : 0) : (value ?? DBNull.Value);
				cmd.Parameters.Add(p);
			}
			return cmd;
		}

		public OleDbDataReader ExecuteReader()
		{
			SqliteCommand cmd = Prepare();
			try
			{
				return new OleDbDataReader(cmd.ExecuteReader());
			}
			catch (SqliteException e)
			{
				cmd.Dispose();
				throw new OleDbException(e.Message, e);
			}
		}

		public int ExecuteNonQuery()
		{
			using (SqliteCommand cmd = Prepare())
			{
				try
				{
					return cmd.ExecuteNonQuery();
				}
				catch (SqliteException e)
				{
					throw new OleDbException(e.Message, e);
				}
			}
		}

		/// <summary>The first column of the first row, or null when there is no row.</summary>
		public object ExecuteScalar()
		{
			using (OleDbDataReader r = ExecuteReader())
				return r.Read() ? r.GetValue(0) : null;
		}

		public void Dispose()
		{
		}
	}

	internal sealed class OleDbDataReader : IDisposable
	{
		readonly SqliteDataReader reader;

		internal OleDbDataReader(SqliteDataReader reader)
		{
			this.reader = reader;
		}

		public bool Read()
		{
			return reader.Read();
		}

		public int FieldCount { get { return reader.FieldCount; } }

		public string GetName(int i)
		{
			return reader.GetName(i);
		}

		public object this[string name] { get { return GetValue(reader.GetOrdinal(name)); } }

		/// <summary>
		/// The value as Jet would give it: whole numbers that fit as Int32 (SQLite hands out Int64),
		/// date columns parsed from the text they were written as, GUID columns as Guid.
		/// </summary>
		public object GetValue(int i)
		{
			if (reader.IsDBNull(i))
				return DBNull.Value;
			string declared = reader.GetDataTypeName(i) ?? "";
			if (declared.Equals("DATETIME", StringComparison.OrdinalIgnoreCase))
			{
				string text = reader.GetString(i);
				DateTime d;
				if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)
					|| DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
					return d;
				return text;
			}
			Guid g;
			if (declared.Equals("GUID", StringComparison.OrdinalIgnoreCase))
				return Guid.TryParse(reader.GetString(i), out g) ? (object)g : reader.GetString(i);
			object v = reader.GetValue(i);
			if (v is long && (long)v >= int.MinValue && (long)v <= int.MaxValue)
				return (int)(long)v;
			return v;
		}

		public void Close()
		{
			reader.Close();
		}

		public void Dispose()
		{
			Close();
		}
	}

	internal sealed class OleDbDataAdapter
	{
		public OleDbDataAdapter() { }

		public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
		{
			SelectCommand = new OleDbCommand(selectCommandText, selectConnection);
		}

		public OleDbCommand SelectCommand { get; set; }

		public int Fill(DataSet dataSet)
		{
			return Fill(dataSet, "Table");
		}

		/// <summary>Adds the rows to the named table, making it (with the columns read) when missing.</summary>
		public int Fill(DataSet dataSet, string srcTable)
		{
			List<string> names = new List<string>();
			List<object[]> rows = new List<object[]>();
			OleDbConnection c = SelectCommand.Connection;
			if (c != null && c.IsText)
				ReadText(c.Folder, SelectCommand.CommandText, names, rows);
			else
			{
				using (OleDbDataReader r = SelectCommand.ExecuteReader())
				{
					for (int i = 0; i < r.FieldCount; i++)
						names.Add(r.GetName(i));
					while (r.Read())
					{
						object[] row = new object[r.FieldCount];
						for (int i = 0; i < row.Length; i++)
							row[i] = r.GetValue(i);
						rows.Add(row);
					}
				}
			}
			DataTable table = dataSet.Tables[srcTable];
			if (table == null)
			{
				table = dataSet.Tables.Add(srcTable);
				for (int i = 0; i < names.Count; i++)
				{
					// The column takes the type its values share; mixed types stay object.
					Type type = null;
					foreach (object[] row in rows)
					{
						if (row[i] is DBNull) continue;
						if (type == null) type = row[i].GetType();
						else if (type != row[i].GetType()) { type = typeof(object); break; }
					}
					table.Columns.Add(names[i], type ?? typeof(string));
				}
			}
			foreach (object[] row in rows)
				table.Rows.Add(row);
			return rows.Count;
		}

		/// <summary>
		/// Jet's text driver: "Select * from [file]" reads folder/file as CSV. Schema.ini in the folder
		/// names the columns (ColN=Name Type) and says whether the first line is a header.
		/// </summary>
		static void ReadText(string folder, string sql, List<string> names, List<object[]> rows)
		{
			Match m = Regex.Match(sql, @"\bfrom\s+(?:\[([^\]]+)\]|(\S+))", RegexOptions.IgnoreCase);
			if (!m.Success)
				throw new OleDbException("Only Select * from [file] is read from a text folder.", null);
			string file = m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value;
			List<bool> integer = new List<bool>();
			bool header = false;
			string ini = Path.Combine(folder, "Schema.ini");
			if (File.Exists(ini))
			{
				bool inSection = false;
				foreach (string raw in File.ReadAllLines(ini))
				{
					string line = raw.Trim();
					if (line.StartsWith("["))
					{
						inSection = line.Trim('[', ']').Equals(file, StringComparison.OrdinalIgnoreCase);
						continue;
					}
					int eq = line.IndexOf('=');
					if (!inSection || eq < 0) continue;
					string key = line.Substring(0, eq).Trim();
					string val = line.Substring(eq + 1).Trim();
					if (key.Equals("ColNameHeader", StringComparison.OrdinalIgnoreCase))
						header = val.Equals("True", StringComparison.OrdinalIgnoreCase);
					else if (Regex.IsMatch(key, @"^Col\d+$", RegexOptions.IgnoreCase))
					{
						string[] parts = val.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
						names.Add(parts[0]);
						integer.Add(parts.Length > 1 && Regex.IsMatch(parts[1], "^(Integer|Short|Long|Byte)$", RegexOptions.IgnoreCase));
					}
				}
			}
			bool first = true;
			foreach (string line in File.ReadAllLines(Path.Combine(folder, file)))
			{
				if (line.Trim().Length == 0) continue;
				List<string> fields = SplitCsv(line);
				if (first && header && names.Count == 0)
					names.AddRange(fields);
				bool skip = first && header;
				first = false;
				if (skip) continue;
				while (names.Count < fields.Count)
					names.Add("F" + (names.Count + 1));
				object[] row = new object[names.Count];
				for (int i = 0; i < row.Length; i++)
				{
					string f = i < fields.Count ? fields[i] : "";
					int n;
					if (f.Length == 0)
						row[i] = DBNull.Value;
					else if (i < integer.Count && integer[i])
						row[i] = int.TryParse(f.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out n) ? (object)n : DBNull.Value;
					else
						row[i] = f;
				}
				rows.Add(row);
			}
		}

		static List<string> SplitCsv(string line)
		{
			List<string> fields = new List<string>();
			StringBuilder f = new StringBuilder();
			bool quoted = false;
			for (int i = 0; i < line.Length; i++)
			{
				char c = line[i];
				if (quoted)
				{
					if (c == '"' && i + 1 < line.Length && line[i + 1] == '"') { f.Append('"'); i++; }
					else if (c == '"') quoted = false;
					else f.Append(c);
				}
				else if (c == '"') quoted = true;
				else if (c == ',') { fields.Add(f.ToString()); f.Length = 0; }
				else f.Append(c);
			}
			fields.Add(f.ToString());
			return fields;
		}
	}
}
