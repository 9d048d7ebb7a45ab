/*
 * Stand-in for the SQL dialect of the Jet 4.0 engine (Microsoft.Jet.OLEDB.4.0), which cannot be had
 * here: the OleDb stand-in in this folder runs the SQL the program sends on SQLite, and this class
 * turns the Jet constructs that SQL uses into SQLite's:
 *   TOP n            -> LIMIT n at the end of the same SELECT (also inside a sub-select)
 *   True / False     -> -1 / 0 (Jet's Yes/No values, so "openflag = -1" finds what "= true" wrote)
 *   "text"           -> 'text' (Jet reads double quotes as a string literal)
 *   'a' + b          -> 'a' || b (+ next to a string literal joins strings)
 *   left( len( int( cint(  -> jet_left( length( jet_int( jet_cint(  (functions registered below)
 * [bracketed] names and ? parameters are SQLite's own syntax as well and pass through.
 */
namespace System.Data.OleDb
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Text;
	using Mono.Data.Sqlite;

	internal static class JetSql
	{
		static readonly Dictionary<string, string> functions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
		{
			{ "left", "jet_left" }, { "len", "length" }, { "int", "jet_int" }, { "cint", "jet_cint" }
		};

		static bool registered;

		/// <summary>Registers jet_left, jet_int, jet_cint and the jet_guid collation with SQLite before the first connection opens.</summary>
		internal static void RegisterFunctions()
		{
			lock (functions)
			{
				if (registered)
					return;
				SqliteFunction.RegisterFunction(typeof(JetLeft));
				SqliteFunction.RegisterFunction(typeof(JetInt));
				SqliteFunction.RegisterFunction(typeof(JetCInt));
				SqliteFunction.RegisterFunction(typeof(JetGuid));
				registered = true;
			}
		}

		internal static string Translate(string sql)
		{
			StringBuilder sb = new StringBuilder(sql.Length + 16);
			// LIMIT owed by a SELECT TOP, by the bracket depth that SELECT sits at.
			Dictionary<int, string> limits = new Dictionary<int, string>();
			int depth = 0;
			bool lastWasString = false;
			int i = 0;
			while (i < sql.Length)
			{
				char c = sql[i];
				if (c == '\'' || c == '"')
				{
					// A literal in either quote; a doubled quote stands for one inside it.
					StringBuilder text = new StringBuilder();
					int j = i + 1;
					while (j < sql.Length)
					{
						if (sql[j] == c)
						{
							if (j + 1 < sql.Length && sql[j + 1] == c) { text.Append(c); j += 2; continue; }
							break;
						}
						text.Append(sql[j]);
						j++;
					}
					sb.Append('\'').Append(text.ToString().Replace("'", "''")).Append('\'');
					i = j + 1;
					lastWasString = true;
					continue;
				}
				if (c == '{')
				{
					// Jet's GUID literal {xxxxxxxx-...}: the text of it, which a GUID column compares by jet_guid
					int end = sql.IndexOf('}', i);
					if (end < 0) end = sql.Length - 1;
					sb.Append('\'').Append(sql, i, end - i + 1).Append('\'');
					i = end + 1;
					lastWasString = false;
					continue;
				}
				if (c == '[')
				{
					int end = sql.IndexOf(']', i);
					if (end < 0) end = sql.Length - 1;
					sb.Append(sql, i, end - i + 1);
					i = end + 1;
					lastWasString = false;
					continue;
				}
				if (char.IsLetter(c) || c == '_')
				{
					int j = i;
					while (j < sql.Length && (char.IsLetterOrDigit(sql[j]) || sql[j] == '_')) j++;
					string word = sql.Substring(i, j - i);
					i = j;
					lastWasString = false;
					string mapped;
					if (word.Equals("true", StringComparison.OrdinalIgnoreCase))
						sb.Append("-1");
					else if (word.Equals("false", StringComparison.OrdinalIgnoreCase))
						sb.Append("0");
					else if (NextChar(sql, i) == '(' && functions.TryGetValue(word, out mapped))
						sb.Append(mapped);
					else
					{
						sb.Append(word);
						if (word.Equals("select", StringComparison.OrdinalIgnoreCase))
							i = TakeTop(sql, i, depth, limits);
					}
					continue;
				}
				if (c == '(')
					depth++;
				else if (c == ')')
				{
					string limit;
					if (limits.TryGetValue(depth, out limit))
					{
						sb.Append(" LIMIT ").Append(limit);
						limits.Remove(depth);
					}
					depth--;
				}
				else if (c == '+' && (lastWasString || NextChar(sql, i + 1) == '\'' || NextChar(sql, i + 1) == '"'))
				{
					sb.Append("||");
					i++;
					continue;
				}
				if (!char.IsWhiteSpace(c))
					lastWasString = false;
				sb.Append(c);
				i++;
			}
			string top;
			if (limits.TryGetValue(0, out top))
			{
				string body = sb.ToString().TrimEnd();
				bool semicolon = body.EndsWith(";");
				if (semicolon) body = body.Substring(0, body.Length - 1);
				return body + " LIMIT " + top + (semicolon ? ";" : "");
			}
			return sb.ToString();
		}

		/// <summary>After SELECT at pos: drops a following "TOP n" and records n for this depth.</summary>
		static int TakeTop(string sql, int pos, int depth, Dictionary<int, string> limits)
		{
			int j = pos;
			while (j < sql.Length && char.IsWhiteSpace(sql[j])) j++;
			if (j + 3 > sql.Length || string.Compare(sql, j, "top", 0, 3, StringComparison.OrdinalIgnoreCase) != 0)
				return pos;
			int k = j + 3;
			if (k >= sql.Length || !char.IsWhiteSpace(sql[k]))
				return pos;
			while (k < sql.Length && char.IsWhiteSpace(sql[k])) k++;
			int start = k;
			while (k < sql.Length && char.IsDigit(sql[k])) k++;
			if (k == start)
				return pos;
			limits[depth] = sql.Substring(start, k - start);
			return k;
		}

		static char NextChar(string sql, int pos)
		{
			while (pos < sql.Length && char.IsWhiteSpace(sql[pos])) pos++;
			return pos < sql.Length ? sql[pos] : '\0';
		}

		static double ToNumber(object value)
		{
			return Convert.ToDouble(value is string ? ((string)value).Trim() : value, CultureInfo.InvariantCulture);
		}

		/// <summary>Jet's Left(text, n).</summary>
		[SqliteFunction(Name = "jet_left", Arguments = 2, FuncType = FunctionType.Scalar)]
		class JetLeft : SqliteFunction
		{
			public override object Invoke(object[] args)
			{
				if (args[0] == null || args[0] is DBNull)
					return DBNull.Value;
				string s = Convert.ToString(args[0], CultureInfo.InvariantCulture);
				int n = (int)ToNumber(args[1]);
				return s.Substring(0, Math.Min(Math.Max(n, 0), s.Length));
			}
		}

		/// <summary>Jet's Int(number): the whole part, rounded down; text holding a number counts as that number.</summary>
		[SqliteFunction(Name = "jet_int", Arguments = 1, FuncType = FunctionType.Scalar)]
		class JetInt : SqliteFunction
		{
			public override object Invoke(object[] args)
			{
				if (args[0] == null || args[0] is DBNull)
					return DBNull.Value;
				return (long)Math.Floor(ToNumber(args[0]));
			}
		}

		/// <summary>Jet's CInt(value): rounds to the nearest whole number, halves to even.</summary>
		[SqliteFunction(Name = "jet_cint", Arguments = 1, FuncType = FunctionType.Scalar)]
		class JetCInt : SqliteFunction
		{
			public override object Invoke(object[] args)
			{
				if (args[0] == null || args[0] is DBNull)
					return DBNull.Value;
				return (long)Math.Round(ToNumber(args[0]), MidpointRounding.ToEven);
			}
		}

		/// <summary>A GUID column's comparison: the same GUID with or without braces, in any case.</summary>
		[SqliteFunction(Name = "jet_guid", FuncType = FunctionType.Collation)]
		class JetGuid : SqliteFunction
		{
			public override int Compare(string param1, string param2)
			{
				return string.Compare(param1.Trim('{', '}'), param2.Trim('{', '}'), StringComparison.OrdinalIgnoreCase);
			}
		}
	}
}
