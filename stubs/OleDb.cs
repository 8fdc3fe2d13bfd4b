// Stand-in for the Jet OLE DB provider, which Mono lacks: only the members the program calls, in
// System.Data.OleDb, handing the work on to Mono.Data.Sqlite. It reads the code's SQL as Jet
// would: Yes/No literals, a bare Index column, a number run into "and", "?" parameters by position.
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbConnection
	{
		internal readonly SqliteConnection inner;

		// "Provider=...;Data Source=path": only the data source is used.
		public OleDbConnection(string connectionString)
		{
			inner = new SqliteConnection("Data Source=" + Regex.Match(connectionString, "Data Source=([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value);
		}

		public void Open() => inner.Open();

		public void Close() => inner.Close();
	}

	public class OleDbParameterCollection
	{
		internal readonly SqliteCommand inner;

		internal OleDbParameterCollection(SqliteCommand command) => inner = command;

		// Jet binds by position, whatever the name: the parameter goes unnamed to the next "?".
		public SqliteParameter AddWithValue(string parameterName, object value)
		{
			SqliteParameter parameter = new SqliteParameter { Value = value };
			inner.Parameters.Add(parameter);
			return parameter;
		}
	}

	public class OleDbCommand
	{
		readonly SqliteCommand inner;

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			inner = new SqliteCommand(ToSqlite(cmdText), connection.inner);
			Parameters = new OleDbParameterCollection(inner);
		}

		public OleDbParameterCollection Parameters { get; }

		public OleDbDataReader ExecuteReader() => new OleDbDataReader(inner.ExecuteReader());

		public int ExecuteNonQuery() => inner.ExecuteNonQuery();

		// Rewrites the parts outside quoted strings; the odd parts of the split are the strings.
		internal static string ToSqlite(string sql)
		{
			string[] parts = Regex.Split(sql, "('[^']*')");
			for (int i = 0; i < parts.Length; i += 2) {
				string part = Regex.Replace(parts[i], @"(\d)(and\b)", "$1 $2", RegexOptions.IgnoreCase);
				part = Regex.Replace(part, @"\byes\b", "1", RegexOptions.IgnoreCase);
				part = Regex.Replace(part, @"\bno\b", "0", RegexOptions.IgnoreCase);
				parts[i] = Regex.Replace(part, @"(?<!\[)\bIndex\b(?!\])", "[Index]", RegexOptions.IgnoreCase);
			}
			return string.Concat(parts);
		}
	}

	public class OleDbDataReader
	{
		readonly SqliteDataReader inner;

		internal OleDbDataReader(SqliteDataReader reader) => inner = reader;

		public bool HasRows => inner.HasRows;

		public object this[int ordinal] => inner[ordinal];

		public object this[string name] => inner[name];

		public bool Read() => inner.Read();

		public void Close() => inner.Close();
	}
}
