using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

/// <summary>
/// One connection to the local SQLite database, opened from a "URI=file:..." string. Table and
/// column names and operators come from the code and go into the SQL text; every value is bound
/// as a parameter. A value written as a SQL text literal ('open', inner quotes doubled) is bound
/// as its plain text; any other value is bound as given, and the column's affinity stores digits
/// as numbers.
/// </summary>
public class DbAccess
{
	private SqliteConnection gConnection;
	private SqliteCommand gCommand;
	private SqliteDataReader gReader;

	/// <summary>
	/// Connections whose reader was handed out and never closed by the caller. The game reads
	/// and writes on one thread, one helper call at a time, so when a new connection opens they
	/// are done with and are closed here, before they could hold a lock against a later write.
	/// </summary>
	private static List<DbAccess> gUnclosed = new List<DbAccess> ();

	public DbAccess (string connectionString)
	{
		CloseUnclosed ();
		gConnection = new SqliteConnection (connectionString);
		gConnection.Open ();
	}

	public SqliteDataReader ReadFullTable (string table)
	{
		return ExecuteReader ("SELECT * FROM " + table, new string[0]);
	}

	/// <summary>
	/// Rows of table whose columns[i] operators[i] values[i] all hold, with the items asked for.
	/// </summary>
	public SqliteDataReader SelectWhere (string table, string[] items, string[] columns, string[] operators, string[] values)
	{
		string sql = "SELECT " + string.Join (", ", items) + " FROM " + table;
		for (int i = 0; i < columns.Length; i++) {
			sql += (i == 0 ? " WHERE " : " AND ") + columns [i] + " " + operators [i] + " @p" + i;
		}
		return ExecuteReader (sql, values);
	}

	/// <summary>
	/// Sets cols[i] to values[i] in the rows whose keyColumn equals keyValue.
	/// </summary>
	public void UpdateInto (string table, string[] cols, string[] values, string keyColumn, string keyValue)
	{
		string sql = "UPDATE " + table + " SET ";
		string[] args = new string[values.Length + 1];
		for (int i = 0; i < cols.Length; i++) {
			sql += (i == 0 ? "" : ", ") + cols [i] + " = @p" + i;
			args [i] = values [i];
		}
		sql += " WHERE " + keyColumn + " = @p" + values.Length;
		args [values.Length] = keyValue;

		using (SqliteCommand command = CreateCommand (sql, args)) {
			command.ExecuteNonQuery ();
		}
	}

	public void CloseSqlConnection ()
	{
		if (gReader != null) {
			gReader.Close ();
			gReader = null;
		}
		if (gCommand != null) {
			gCommand.Dispose ();
			gCommand = null;
		}
		if (gConnection != null) {
			gConnection.Close ();
			gConnection = null;
		}
		gUnclosed.Remove (this);
	}

	private SqliteDataReader ExecuteReader (string sql, string[] values)
	{
		if (gReader != null) {
			gReader.Close ();
		}
		if (gCommand != null) {
			gCommand.Dispose ();
		}
		gCommand = CreateCommand (sql, values);
		gReader = gCommand.ExecuteReader ();
		if (!gUnclosed.Contains (this)) {
			gUnclosed.Add (this);
		}
		return gReader;
	}

	private SqliteCommand CreateCommand (string sql, string[] values)
	{
		SqliteCommand command = gConnection.CreateCommand ();
		command.CommandText = sql;
		for (int i = 0; i < values.Length; i++) {
			command.Parameters.Add (new SqliteParameter ("@p" + i, Unquote (values [i])));
		}
		return command;
	}

	/// <summary>
	/// 'it''s' becomes it's; anything not wrapped in single quotes is kept as it is.
	/// </summary>
	private static string Unquote (string value)
	{
		if (value != null && value.Length >= 2 && value.StartsWith ("'") && value.EndsWith ("'")) {
			return value.Substring (1, value.Length - 2).Replace ("''", "'");
		}
		return value;
	}

	private static void CloseUnclosed ()
	{
		foreach (DbAccess db in gUnclosed.ToArray ()) {
			db.CloseSqlConnection ();
		}
	}
}
