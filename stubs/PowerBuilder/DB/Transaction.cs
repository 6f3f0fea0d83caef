// Runtime stand-in (part of the 4GL runtime stand-in, see README): the transaction object. It holds one
// System.Data.Odbc connection (DBMS "ODBC", DBParm ConnectString='...') and, when AutoCommit is false,
// the open database transaction that COMMIT/ROLLBACK end.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Text.RegularExpressions;
using Sybase.PowerBuilder.DB;

namespace Sybase.PowerBuilder
{
	public interface IPBPowerObject { }
	public partial class PBPowerObject : IPBPowerObject { }

	public partial class PBTransaction : PBNonVisualObject, IDBTransaction
	{
		public PBString DBMS = PBString.DefaultValue;
		public PBString Database = PBString.DefaultValue;
		public PBString LogID = PBString.DefaultValue;
		public PBString LogPass = PBString.DefaultValue;
		public PBString ServerName = PBString.DefaultValue;
		public PBString DBParm = PBString.DefaultValue;
		/// <summary>A field, so that both PBBoolean and bool can be assigned and it can be passed by ref.</summary>
		public PBBoolean AutoCommit = new PBBoolean(false);
		public PBLong SQLCode = PBLong.DefaultValue;
		public PBLong SQLNRows = PBLong.DefaultValue;
		public PBLong SQLDBCode = PBLong.DefaultValue;
		public PBString SQLErrText = PBString.DefaultValue;

		OdbcConnection connection;
		OdbcTransaction transaction;
		readonly PBTransactionSql sql;

		public PBTransaction() { sql = new PBTransactionSql(this); }

		internal PBTransactionSql Sql => sql;

		// A destroyed transaction object, or one the code dropped while connected (several connectors do),
		// gives its connection back to the server.
		public override void destroy() { if (connection != null) Drop(); base.destroy(); }
		~PBTransaction() { try { connection?.Dispose(); } catch { } }

		/// <summary>Whether CONNECT succeeded and no DISCONNECT followed.</summary>
		public bool IsConnected => connection != null && connection.State == ConnectionState.Open;

		/// <summary>DataWindow syntax for a SELECT (the presentation is ignored), in the form PBDataStore.Create reads.</summary>
		public virtual PBString SyntaxFromSQL(PBString sql, PBString presentation, ref PBString err)
		{
			err = new PBString("");
			// The 4GL's syntax, reduced to what the DataStore stand-in reads: table(retrieve="<select>"), ~ escaping.
			return new PBString("release 10;\r\ntable(retrieve=\"" + ((string)sql ?? "").Replace("~", "~~").Replace("\"", "~\"") + "\")");
		}

		// ---- results
		/// <summary>Sets SQLCode 0 (or 100 when <paramref name="notFound"/>), SQLNRows, clears the error texts.</summary>
		public void SetResult(int rows, bool notFound = false)
		{
			SQLCode = new PBLong(notFound ? 100 : 0);
			SQLNRows = new PBLong(rows);
			SQLDBCode = new PBLong(0);
			SQLErrText = new PBString("");
		}

		/// <summary>Sets SQLCode -1 with the error's text and native code.</summary>
		public void SetResult(Exception e)
		{
			SQLCode = new PBLong(-1);
			SQLNRows = new PBLong(0);
			int code = 0;
			string text = e?.Message ?? "";
			if (e is OdbcException oe && oe.Errors.Count > 0) { code = oe.Errors[0].NativeError; text = oe.Errors[0].Message; }
			SQLDBCode = new PBLong(code == 0 ? -1 : code);
			SQLErrText = new PBString(text);
		}

		/// <summary>Sets either result: an error when <paramref name="e"/> is not null, else success with the rows.</summary>
		public void SetResult(Exception e, int rows) { if (e != null) SetResult(e); else SetResult(rows); }

		// ---- connection
		internal void Connect()
		{
			try
			{
				// Every operation connects the shared transaction again; a connection an earlier one left open is
				// dropped with what it left uncommitted.
				if (connection != null) Drop();
				string dbms = ((string)DBMS ?? "").Trim();
				if (!dbms.StartsWith("ODBC", StringComparison.OrdinalIgnoreCase))
					throw new NotSupportedException("DBMS '" + dbms + "' is not supported by the stand-in (only ODBC)");
				var cs = ConnectString(DBParm);
				if (string.IsNullOrEmpty(cs)) throw new ArgumentException("DBParm has no ConnectString");
				var c = new OdbcConnection(ForPostgreSql(cs));
				c.Open();
				connection = c;
				transaction = null;
				SetResult(0);
			}
			catch (Exception e) { connection = null; SetResult(e); }
		}

		void Drop()
		{
			try { transaction?.Rollback(); } catch { }
			try { connection.Dispose(); } catch { }
			transaction = null;
			connection = null;
		}

		internal void Disconnect()
		{
			try
			{
				if (connection == null) throw new InvalidOperationException("Transaction not connected");
				// Disconnecting commits what AutoCommit=false left open, as the 4GL does.
				if (transaction != null) { try { transaction.Commit(); } catch { } transaction = null; }
				connection.Close();
				connection.Dispose();
				connection = null;
				SetResult(0);
			}
			catch (Exception e) { connection = null; SetResult(e); }
		}

		internal void EndTransaction(bool commit)
		{
			try
			{
				if (!IsConnected) throw new InvalidOperationException("Transaction not connected");
				if (transaction != null)
				{
					if (commit) transaction.Commit(); else transaction.Rollback();
					transaction.Dispose();
					transaction = null;
				}
				SetResult(0);
			}
			catch (Exception e) { transaction = null; SetResult(e); }
		}

		/// <summary>The ConnectString value of a DBParm (other DBParm items such as ConnectOption are ignored).</summary>
		internal static string ConnectString(string dbparm)
		{
			if (string.IsNullOrEmpty(dbparm)) return null;
			var m = Regex.Match(dbparm, @"ConnectString\s*=\s*'((?:[^']|'')*)'", RegexOptions.IgnoreCase);
			if (!m.Success) m = Regex.Match(dbparm, "ConnectString\\s*=\\s*\"([^\"]*)\"", RegexOptions.IgnoreCase);
			return m.Success ? m.Groups[1].Value.Replace("''", "'") : null;
		}

		static readonly Regex OdbcItem = new Regex(@"([^;=]+?)\s*=\s*(?:\{((?:[^}]|\}\})*)\}|([^;]*))");

		/// <summary>A SQL Server connect string (Driver={SQL Server}, as the code writes one) as one for the PostgreSQL
		/// stand-in on that server, with that database, user and password, on the port PostgreSQL listens on
		/// (PGPORT, as db/up.sh); any other connect string as it is.</summary>
		internal static string ForPostgreSql(string cs)
		{
			var items = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			foreach (Match m in OdbcItem.Matches(cs))
				items[m.Groups[1].Value.Trim()] = m.Groups[2].Success ? m.Groups[2].Value.Replace("}}", "}") : m.Groups[3].Value.Trim();
			if (!items.TryGetValue("Driver", out var driver) || !driver.Equals("SQL Server", StringComparison.OrdinalIgnoreCase)) return cs;
			string Item(string key) => items.TryGetValue(key, out var v) ? v : "";
			return "Driver={PostgreSQL Unicode};Server=" + Item("Server").Split(',')[0] + ";Port=" + (Environment.GetEnvironmentVariable("PGPORT") is string port && port != "" ? port : "5432")
				+ ";Database=" + Item("Database") + ";Uid=" + Item("UID") + ";Pwd={" + Item("PWD").Replace("}", "}}") + "};";
		}

		// ---- commands
		/// <summary>
		/// A command on this transaction's connection: <paramref name="sql"/> is T-SQL with '?' placeholders; it is
		/// rewritten for PostgreSQL, the values are bound in order (null → DBNull), and, when AutoCommit is false,
		/// the command joins the open database transaction (begun here if none is open).
		/// Throws when not connected. Callers report the outcome with <see cref="SetResult(Exception,int)"/>.
		/// </summary>
		public OdbcCommand CreateCommand(string sql, IEnumerable<IPBValue> binds)
		{
			if (!IsConnected) throw new InvalidOperationException("Transaction not connected");
			var cmd = connection.CreateCommand();
			var values = new List<IPBValue>(binds ?? new IPBValue[0]);
			var empty = new HashSet<int>();
			for (int i = 0; i < values.Count; i++) if ("".Equals(SqlValues.ToDb(values[i]))) empty.Add(i);
			cmd.CommandText = SqlRewrite.Rewrite(sql, empty);
			if (!(bool)AutoCommit && transaction == null) transaction = connection.BeginTransaction();
			cmd.Transaction = transaction;
			for (int i = 0; i < values.Count; i++) if (!empty.Contains(i)) cmd.Parameters.Add(SqlValues.ToParameter(values[i]));
			return cmd;
		}

		/// <summary>Runs an INSERT/UPDATE/DELETE (or any statement without a result set); sets SQLCode/SQLNRows.</summary>
		internal void ExecuteNonQuery(string sql, IEnumerable<IPBValue> binds, bool notFoundWhenNone)
		{
			try
			{
				using (var cmd = CreateCommand(sql, binds))
				{
					int n = RunGuarded(() => cmd.ExecuteNonQuery());
					SetResult(Math.Max(n, 0), notFoundWhenNone && n == 0);
				}
			}
			catch (Exception e) { SetResult(e); }
		}

		/// <summary>Runs a query and reads at most <paramref name="max"/> rows (all when max &lt; 0); sets SQLCode.</summary>
		internal List<object[]> Query(string sql, IEnumerable<IPBValue> binds, int max)
		{
			try
			{
				var rows = new List<object[]>();
				using (var cmd = CreateCommand(sql, binds))
					RunGuarded(() =>
					{
						using (var r = cmd.ExecuteReader())
						{
							while ((max < 0 || rows.Count < max) && r.Read())
							{
								var row = new object[r.FieldCount];
								for (int i = 0; i < row.Length; i++) row[i] = ReadField(r, i);
								rows.Add(row);
							}
							LastColumns = new string[r.FieldCount];
							for (int i = 0; i < r.FieldCount; i++) LastColumns[i] = r.GetName(i);
						}
						return 0;
					});
				SetResult(rows.Count, rows.Count == 0);
				return rows;
			}
			catch (Exception e) { SetResult(e); return null; }
		}

		/// <summary>Column names of the last query that <see cref="Query"/> ran.</summary>
		internal string[] LastColumns = new string[0];

		static object ReadField(IDataRecord r, int i)
		{
			if (r.IsDBNull(i)) return DBNull.Value;
			try { return r.GetValue(i); }
			catch (Exception) { return r.GetString(i); }
		}

		// Inside a database transaction, PostgreSQL refuses every later statement once one failed; SQL Server,
		// which the code was written for, undoes only the failed statement. A savepoint around each statement
		// keeps the SQL Server behaviour.
		T RunGuarded<T>(Func<T> run)
		{
			if (transaction == null) return run();
			Exec("SAVEPOINT pb_stmt");
			try { var r = run(); Exec("RELEASE SAVEPOINT pb_stmt"); return r; }
			catch { try { Exec("ROLLBACK TO SAVEPOINT pb_stmt"); } catch { } throw; }
		}

		void Exec(string text)
		{
			using (var c = connection.CreateCommand()) { c.CommandText = text; c.Transaction = transaction; c.ExecuteNonQuery(); }
		}
	}

	/// <summary>The object <c>sqlca.PBSQL()</c> returns: embedded SQL with PBRef-wrapped variables.</summary>
	public partial class PBTransactionSql
	{
		readonly PBTransaction tr;
		internal PBTransactionSql(PBTransaction t) { tr = t; }

		public void Select<T>(IntPtr h, DBStatement stmt, PBRef<IPBValue>[] binds, PBRef<T>[] outputs, PBDataType[] types) where T : class
		{
			var outs = new IPBValue[outputs?.Length ?? 0];
			for (int i = 0; i < outs.Length; i++) outs[i] = outputs[i]?.val as IPBValue;
			DB.PBSQL.Select(h, stmt, Values(binds), outs, types, tr);
			for (int i = 0; i < outs.Length; i++) if (outs[i] is T v) outputs[i].val = v;
		}

		public ConnectionCursor DeclareCursor(IntPtr h, PBPowerObject owner, DBCursor cursor)
		{
			if (cursor == null) return null;
			cursor.Transaction = tr;
			return new ConnectionCursor(cursor);
		}

		public void Open(IntPtr h, ConnectionCursor c) => DB.PBSQL.Open(h, c?.Cursor);
		public void Close(IntPtr h, ConnectionCursor c) => DB.PBSQL.Close(h, c?.Cursor);

		public void Fetch<T>(IntPtr h, ConnectionCursor c, DBStatement stmt, PBDataType[] types, PBRef<T>[] outputs) where T : class
		{
			var outs = new IPBValue[outputs?.Length ?? 0];
			for (int i = 0; i < outs.Length; i++) outs[i] = outputs[i]?.val as IPBValue;
			DB.PBSQL.Fetch(h, c?.Cursor, stmt, types, outs);
			for (int i = 0; i < outs.Length; i++) if (outs[i] is T v) outputs[i].val = v;
		}

		internal static IPBValue[] Values<T>(PBRef<T>[] refs)
		{
			if (refs == null) return null;
			var r = new IPBValue[refs.Length];
			for (int i = 0; i < r.Length; i++) r[i] = refs[i] == null ? null : refs[i].val as IPBValue;
			return r;
		}
	}
}

namespace Sybase.PowerBuilder.DB
{
	public interface IDBTransaction { }

	public static class PBTransactionExtensions
	{
		/// <summary>The instance form of embedded SQL, <c>sqlca.PBSQL().Select(...)</c>. An extension method, so that
		/// inside a transaction subclass the simple name PBSQL still means the static class.</summary>
		public static PBTransactionSql PBSQL(this PBTransaction t) => t.Sql;
	}

	/// <summary>A cursor declared through <c>sqlca.PBSQL().DeclareCursor</c>.</summary>
	public partial class ConnectionCursor
	{
		public readonly DBCursor Cursor;
		public ConnectionCursor(DBCursor cursor) { Cursor = cursor; }
	}
}
