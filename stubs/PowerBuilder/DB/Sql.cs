// Runtime stand-in (part of the 4GL runtime stand-in, see README): embedded SQL. The generated code builds
// statements from text parts and bound values (DBStatement), declares cursors (DBCursor) and runs them through
// the static PBSQL class on a transaction object (PBTransaction, DB/Transaction.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Sybase.PowerBuilder
{
	/// <summary>SQLSA: holds the text of a PREPAREd dynamic statement and its transaction.</summary>
	public partial class PBDynamicStagingArea : PBNonVisualObject
	{
		public string Sql;
		public PBTransaction Transaction;
	}

	/// <summary>SQLDA: declared by the application object; the code passes no descriptor to the stand-in.</summary>
	public partial class PBDynamicDescriptionArea : PBNonVisualObject { }
}

namespace Sybase.PowerBuilder.DB
{
	/// <summary>Describes one INTO variable; implements IPBValue only so that a null second argument of
	/// <c>new DBStatement(string[], null)</c> has one meaning.</summary>
	public partial class DBOutputVarInfo : IPBValue
	{
		public readonly bool IsBlob;
		public readonly bool Milliseconds;
		public DBOutputVarInfo(bool isBlob = false, bool milliseconds = false) { IsBlob = isBlob; Milliseconds = milliseconds; }
		bool IPBValue.IsNullValue => true;
		object IPBValue.ToObject() => null;
	}

	public partial class DBStatement
	{
		public readonly string[] Parts = new string[0];
		public readonly IPBValue[] Binds;
		public readonly DBOutputVarInfo[] Outputs;
		public readonly DBFetchDirection Direction = DBFetchDirection.Next;
		/// <summary>The text of <c>new DBStatement(string)</c>: a cursor name or a procedure name.</summary>
		public readonly string Name;

		public DBStatement(string text) { Name = text; Parts = new[] { text ?? "" }; }
		public DBStatement(string[] parts, params IPBValue[] binds) { Parts = parts ?? new string[0]; Binds = binds; }
		public DBStatement(string[] parts, DBOutputVarInfo[] outputs) { Parts = parts ?? new string[0]; Outputs = outputs; }
		public DBStatement(DBStatement statement, DBOutputVarInfo[] outputs)
		{
			if (statement != null) { Parts = statement.Parts; Binds = statement.Binds; Name = statement.Name; }
			Outputs = outputs;
		}
		public DBStatement(DBOutputVarInfo[] outputs, DBFetchDirection direction) { Outputs = outputs; Direction = direction; }
		public DBStatement(params DBOutputVarInfo[] outputs) { Outputs = outputs; }
		public DBStatement(DBFetchDirection direction) { Direction = direction; }

		/// <summary>The statement text with a '?' for each bound value.</summary>
		public string Sql => JoinParts(Parts, Binds?.Length ?? 0);

		/// <summary>
		/// Joins text parts. Usually a value goes between each two parts; some generated code instead gives
		/// the '?' placeholders as parts of their own, which are then kept as they are.
		/// </summary>
		public static string JoinParts(string[] parts, int binds)
		{
			if (parts == null || parts.Length == 0) return "";
			int marks = parts.Count(p => p != null && p.Trim() == "?");
			if (binds > 0 && marks == binds) return string.Concat(parts);
			var sb = new StringBuilder(parts[0]);
			for (int i = 1; i < parts.Length; i++) sb.Append('?').Append(parts[i]);
			return sb.ToString();
		}
	}

	/// <summary>A declared cursor: static (text parts and values) or dynamic (the text PREPAREd into a staging area).</summary>
	public partial class DBDeclaration
	{
		public readonly string Name;
		public PBTransaction Transaction;
		internal string[] Parts;
		internal IPBValue[] Binds;
		internal PBDynamicStagingArea StagingArea;
		internal List<object[]> Rows;
		internal int Position;
		protected DBDeclaration(string name) { Name = name; }
	}

	public partial class DBCursor : DBDeclaration
	{
		public DBCursor(string name, string[] parts, IPBValue[] binds, object transaction) : base(name)
		{
			Parts = parts; Binds = binds; Transaction = transaction as PBTransaction;
		}
		public DBCursor(string name, string[] parts, PBRef<IPBValue>[] binds) : base(name)
		{
			Parts = parts; Binds = PBTransactionSql.Values(binds);
		}
		public DBCursor(string name, PBDynamicStagingArea stagingArea) : base(name) { StagingArea = stagingArea; }
	}

	public static partial class PBSQL
	{
		internal static PBTransaction Tr(object tr)
		{
			if (tr is PBTransaction t) return t;
			PBRuntimeError.Throw(RuntimeErrorCode.NullObjectReference, new object[] { "transaction object" });
			return null;
		}

		// ---- connection
		public static void Start(IntPtr h, object tr, bool freeLibraries = false) => Tr(tr).Connect();
		public static void Stop(IntPtr h, object tr) => Tr(tr).Disconnect();
		public static void Commit(IntPtr h, object tr) => Tr(tr).EndTransaction(true);
		public static void Rollback(IntPtr h, object tr) => Tr(tr).EndTransaction(false);

		// ---- singleton select
		/// <summary>
		/// SELECT ... INTO: the one row's columns go into <paramref name="outputs"/> (each element replaced by a new
		/// value of the given type). No row: SQLCode 100, outputs unchanged. More than one row: SQLCode -1,
		/// outputs unchanged, as the 4GL does.
		/// </summary>
		public static void Select(IntPtr h, DBStatement stmt, IPBValue[] binds, IPBValue[] outputs, PBDataType[] types, object tr)
		{
			var t = Tr(tr);
			var b = binds ?? stmt?.Binds;
			var rows = t.Query(DBStatement.JoinParts(stmt?.Parts, b?.Length ?? 0), b, 2);
			if (rows == null || rows.Count == 0) return;
			if (rows.Count > 1)
			{
				t.SetResult(new InvalidOperationException("Select returned more than one row"));
				return;
			}
			t.SetResult(1);
			SqlValues.Fill(rows[0], outputs, types);
		}

		// ---- changes
		public static void Insert(IntPtr h, DBStatement stmt, IPBValue[] binds, object tr) => Change(stmt, binds, tr, false);
		public static void Update(IntPtr h, DBStatement stmt, IPBValue[] binds, object tr) => Change(stmt, binds, tr, true);
		public static void Delete(IntPtr h, DBStatement stmt, IPBValue[] binds, object tr) => Change(stmt, binds, tr, true);

		static void Change(DBStatement stmt, IPBValue[] binds, object tr, bool notFoundWhenNone)
		{
			var b = binds ?? stmt?.Binds;
			Tr(tr).ExecuteNonQuery(DBStatement.JoinParts(stmt?.Parts, b?.Length ?? 0), b, notFoundWhenNone);
		}

		// ---- cursors
		public static void Open(IntPtr h, DBDeclaration cursor)
		{
			if (cursor == null) PBRuntimeError.Throw(RuntimeErrorCode.NullObjectReference, new object[] { "cursor" });
			// A cursor declared on a staging area (DECLARE c DYNAMIC CURSOR FOR SQLSA) opens what was PREPAREd there.
			if (cursor.StagingArea != null) { OpenCursor(cursor, cursor.StagingArea.Sql, null, cursor.StagingArea.Transaction); return; }
			OpenCursor(cursor, DBStatement.JoinParts(cursor.Parts, cursor.Binds?.Length ?? 0), cursor.Binds, cursor.Transaction);
		}

		public static void Prepare(IntPtr h, PBDynamicStagingArea stagingArea, string sql, object tr)
		{
			var t = Tr(tr);
			if (stagingArea == null) PBRuntimeError.Throw(RuntimeErrorCode.NullObjectReference, new object[] { "SQLSA" });
			stagingArea.Sql = sql;
			stagingArea.Transaction = t;
			t.SetResult(0);
		}

		/// <summary>OPEN DYNAMIC cursor USING values: runs the text PREPAREd into the cursor's staging area.</summary>
		public static void OpenDynamically3(IntPtr h, DBDeclaration cursor, DBStatement stmt, IPBValue[] binds)
		{
			if (cursor == null) PBRuntimeError.Throw(RuntimeErrorCode.NullObjectReference, new object[] { "cursor" });
			var sa = cursor.StagingArea;
			if (sa == null) { OpenCursor(cursor, DBStatement.JoinParts(cursor.Parts, binds?.Length ?? 0), binds ?? cursor.Binds, cursor.Transaction); return; }
			OpenCursor(cursor, sa.Sql, binds, sa.Transaction);
		}

		static void OpenCursor(DBDeclaration cursor, string sql, IPBValue[] binds, PBTransaction t)
		{
			t = Tr(t);
			cursor.Transaction = t;
			if (cursor.Rows != null) { t.SetResult(new InvalidOperationException("Cursor " + cursor.Name + " is already open")); return; }
			// Some declarations carry their own DECLARE head in the text: the cursor runs only the select after it.
			var head = System.Text.RegularExpressions.Regex.Match(sql, @"^\s*declare\s+\w+\s+cursor\s+for\s", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			if (head.Success) sql = sql.Substring(head.Length);
			var rows = t.Query(sql, binds, -1);
			if (rows == null) return;
			cursor.Rows = rows;
			cursor.Position = 0;
			t.SetResult(0);
		}

		/// <summary>FETCH cursor INTO: the next row into <paramref name="outputs"/>; SQLCode 100 after the last row.</summary>
		public static void Fetch(IntPtr h, DBDeclaration cursor, DBStatement stmt, PBDataType[] types, IPBValue[] outputs)
		{
			var row = NextRow(cursor);
			if (row != null) SqlValues.Fill(row, outputs, types);
		}

		static object[] NextRow(DBDeclaration cursor)
		{
			if (cursor == null) PBRuntimeError.Throw(RuntimeErrorCode.NullObjectReference, new object[] { "cursor" });
			var t = Tr(cursor.Transaction);
			if (cursor.Rows == null) { t.SetResult(new InvalidOperationException("Cursor " + cursor.Name + " is not open")); return null; }
			if (cursor.Position >= cursor.Rows.Count) { t.SetResult(0, true); return null; }
			t.SetResult(1);
			return cursor.Rows[cursor.Position++];
		}

		// FETCH cursor INTO :a, :b in the PowerScript-like form (NEXT() as the statement); the variables are
		// out parameters, so a fetch past the end sets them to null.
		public static void Fetch<T1>(IntPtr h, DBDeclaration c, DBStatement next, out T1 a1) where T1 : class
		{ var r = NextRow(c); a1 = SqlValues.Out<T1>(r, 0); }
		public static void Fetch<T1, T2>(IntPtr h, DBDeclaration c, DBStatement next, out T1 a1, out T2 a2) where T1 : class where T2 : class
		{ var r = NextRow(c); a1 = SqlValues.Out<T1>(r, 0); a2 = SqlValues.Out<T2>(r, 1); }
		public static void Fetch<T1, T2, T3>(IntPtr h, DBDeclaration c, DBStatement next, out T1 a1, out T2 a2, out T3 a3) where T1 : class where T2 : class where T3 : class
		{ var r = NextRow(c); a1 = SqlValues.Out<T1>(r, 0); a2 = SqlValues.Out<T2>(r, 1); a3 = SqlValues.Out<T3>(r, 2); }
		public static void Fetch<T1, T2, T3, T4>(IntPtr h, DBDeclaration c, DBStatement next, out T1 a1, out T2 a2, out T3 a3, out T4 a4) where T1 : class where T2 : class where T3 : class where T4 : class
		{ var r = NextRow(c); a1 = SqlValues.Out<T1>(r, 0); a2 = SqlValues.Out<T2>(r, 1); a3 = SqlValues.Out<T3>(r, 2); a4 = SqlValues.Out<T4>(r, 3); }

		public static void Close(IntPtr h, DBDeclaration cursor)
		{
			if (cursor == null) PBRuntimeError.Throw(RuntimeErrorCode.NullObjectReference, new object[] { "cursor" });
			var t = cursor.Transaction;
			bool open = cursor.Rows != null;
			cursor.Rows = null;
			cursor.Position = 0;
			if (t == null) return;
			if (open) t.SetResult(0); else t.SetResult(new InvalidOperationException("Cursor " + cursor.Name + " is not open"));
		}

		// ---- remote procedure call
		/// <summary>
		/// Calls a procedure declared as an RPC function on a transaction object. Runs
		/// <c>SELECT * FROM name(?, ?, ...)</c> with every argument (a leading "dbo." is dropped); by-reference
		/// arguments are read back from the result column of the same name (a PostgreSQL INOUT parameter), and the
		/// return value from a column named return_value (0 when there is none).
		/// </summary>
		public static void RpcFuncCall(IntPtr h, DBStatement stmt, IPBValue[] args, PBObProtoArg[] protos, PBObReturnArg ret, object tr)
		{
			var t = Tr(tr);
			string name = (stmt?.Name ?? "").Trim();
			if (name.StartsWith("dbo.", StringComparison.OrdinalIgnoreCase)) name = name.Substring(4);
			args = args ?? new IPBValue[0];
			string sql = "SELECT * FROM " + name + "(" + string.Join(", ", args.Select(_ => "?")) + ")";
			var rows = t.Query(sql, args, 1);
			if (rows == null) return;
			var cols = t.LastColumns;
			object[] row = rows.Count > 0 ? rows[0] : null;
			for (int i = 0; row != null && protos != null && i < protos.Length && i < args.Length; i++)
			{
				if (protos[i] == null || protos[i].CallingConvention != PBArgCallingConvention.rtbyref) continue;
				int c = Array.FindIndex(cols, n => string.Equals(n, protos[i].Name, StringComparison.OrdinalIgnoreCase));
				if (c >= 0) args[i] = SqlValues.FromDb(row[c], protos[i].Type);
			}
			if (ret != null)
			{
				int c = Array.FindIndex(cols, n => string.Equals(n, "return_value", StringComparison.OrdinalIgnoreCase));
				ret.returnValue = c >= 0 && row != null ? SqlValues.FromDb(row[c], ret.Type) : SqlValues.FromDb(0, ret.Type);
			}
			t.SetResult(rows.Count);
		}
	}

	/// <summary>One argument of an RPC function's prototype.</summary>
	public partial class PBObProtoArg
	{
		public readonly string Name;
		public readonly string ClassName;
		public readonly PBDataType Type;
		public readonly bool Flag;
		public readonly PBArgCallingConvention CallingConvention;
		public PBObProtoArg(string name, string className, PBDataType type, bool flag, PBArgCallingConvention callingConvention)
		{
			Name = name; ClassName = className; Type = type; Flag = flag; CallingConvention = callingConvention;
		}
	}

	/// <summary>The return value of an RPC function.</summary>
	public partial class PBObReturnArg
	{
		public readonly PBDataType Type;
		public IPBValue returnValue;
		public PBObReturnArg(PBDataType type) { Type = type; }
	}

	public static partial class DBContext
	{
		public static PBDataType LookupDataTypeByCSharpType(Type t) => PBDataType.Get(t);
	}

	public static partial class PBCompilerHelper
	{
		/// <summary>A host variable spliced into SQL text: the value as an SQL literal (NULL for a null value).</summary>
		public static string BuildSqlCode(bool isHostVariable, object value) => SqlValues.Literal(value);
	}

	/// <summary>Conversions between 4GL values and ODBC values.</summary>
	public static class SqlValues
	{
		/// <summary>The CLR value to bind for a 4GL value (DBNull for null).</summary>
		public static object ToDb(IPBValue v)
		{
			if (v is PBAny a) v = a.Value as IPBValue ?? (a.Value == null ? null : PBValue.FromObject(a.Value));
			if (v == null || v.IsNullValue || v is DBOutputVarInfo) return DBNull.Value;
			switch (v)
			{
				case PBTime t: return ((DateTime)t).TimeOfDay;
				case PBDate d: return ((DateTime)d).Date;
				case PBDateTime dt: return (DateTime)dt;
			}
			return v.ToObject() ?? DBNull.Value;
		}

		/// <summary>An ODBC parameter for a 4GL value, typed by the value's 4GL type (also when it is null).</summary>
		public static System.Data.Odbc.OdbcParameter ToParameter(IPBValue v)
		{
			var o = ToDb(v);
			var inner = v is PBAny a ? a.Value : v;
			System.Data.Odbc.OdbcType type;
			switch (inner)
			{
				case PBString _: type = System.Data.Odbc.OdbcType.NVarChar; break;
				case PBByte _: case PBInt _: type = System.Data.Odbc.OdbcType.SmallInt; break;
				case PBUInt _: case PBLong _: type = System.Data.Odbc.OdbcType.Int; break;
				case PBULong _: case PBLongLong _: type = System.Data.Odbc.OdbcType.BigInt; break;
				case PBDecimal _: type = System.Data.Odbc.OdbcType.Decimal; break;
				case PBDouble _: type = System.Data.Odbc.OdbcType.Double; break;
				case PBReal _: type = System.Data.Odbc.OdbcType.Real; break;
				case PBBoolean _: type = System.Data.Odbc.OdbcType.Bit; break;
				case PBDate _: type = System.Data.Odbc.OdbcType.Date; break;
				case PBTime _: type = System.Data.Odbc.OdbcType.Time; break;
				case PBDateTime _: type = System.Data.Odbc.OdbcType.DateTime; break;
				case PBBlob _: type = System.Data.Odbc.OdbcType.VarBinary; break;
				default: type = System.Data.Odbc.OdbcType.NVarChar; if (!(o is DBNull)) o = Convert.ToString(o, CultureInfo.InvariantCulture); break;
			}
			if (o is byte b8) o = (short)b8;
			if (o is ushort u16) o = (int)u16;
			if (o is uint u32) o = (long)u32;
			return new System.Data.Odbc.OdbcParameter { OdbcType = type, Value = o };
		}

		/// <summary>A database value as a 4GL value of the given type (a typed null for DBNull).</summary>
		public static IPBValue FromDb(object o, PBDataType type)
		{
			var t = type?.ValueType;
			if (o is TimeSpan ts) o = new DateTime(1900, 1, 1) + ts;
			if (o is string s && t != null && t != typeof(PBString) && t != typeof(PBAny)) o = s.Trim();
			if (o == null || o is DBNull)
			{
				if (t == null || t == typeof(PBAny) || !typeof(PBValue).IsAssignableFrom(t)) return new PBAny(null);
				var n = (PBValue)Activator.CreateInstance(t);
				n.SetNull();
				return n;
			}
			var v = PBValue.FromObject(o);
			if (t == null) return v;
			if (t == typeof(PBString) && o is DateTime d)
				return new PBString(d.TimeOfDay == TimeSpan.Zero ? d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
			if (t == typeof(PBString) && o is bool b) return new PBString(b ? "1" : "0");
			if (typeof(PBValue).IsAssignableFrom(t) && t != typeof(PBString) && t != typeof(PBAny) && !typeof(PBDateValue).IsAssignableFrom(t) && t != typeof(PBBoolean) && t != typeof(PBBlob) && o is string num)
				v = decimal.TryParse(num, NumberStyles.Any, CultureInfo.InvariantCulture, out var dec) ? new PBDecimal(dec) : v;
			if (t == typeof(PBBoolean) && o is string bs) return new PBBoolean(bs == "1" || bs.Equals("true", StringComparison.OrdinalIgnoreCase));
			return PBSystemFunctions.ConvertValue(v, t) as IPBValue ?? v;
		}

		/// <summary>Fills outputs[i] from row[i], converted to types[i] (or kept as read when no type is given).</summary>
		public static void Fill(object[] row, IPBValue[] outputs, PBDataType[] types)
		{
			if (outputs == null) return;
			for (int i = 0; i < outputs.Length && i < row.Length; i++)
			{
				var type = types != null && i < types.Length ? types[i] : null;
				if (type == null && outputs[i] != null) type = PBDataType.Get(outputs[i].GetType());
				var v = FromDb(row[i], type);
				// A number goes INTO its host variable as the variable's own numeric type (a DOUBLE fetched into a long is a long).
				if (outputs[i] is PBValue host && v is PBValue got && host.GetType() != got.GetType() && Numeric(host.GetType()) && Numeric(got.GetType()))
				{
					if (got.IsNullValue) { var n = (PBValue)Activator.CreateInstance(host.GetType()); n.SetNull(); v = n; }
					else v = PBSystemFunctions.ConvertValue(got, host.GetType()) as IPBValue ?? v;
				}
				outputs[i] = v;
			}
		}

		static bool Numeric(Type t) => t == typeof(PBInt) || t == typeof(PBUInt) || t == typeof(PBLong) || t == typeof(PBULong) || t == typeof(PBLongLong)
			|| t == typeof(PBDecimal) || t == typeof(PBDouble) || t == typeof(PBReal) || t == typeof(PBByte);

		internal static T Out<T>(object[] row, int i) where T : class
		{
			var v = FromDb(row != null && i < row.Length ? row[i] : DBNull.Value, PBDataType.Get(typeof(T)));
			return v as T ?? (typeof(T) == typeof(PBAny) ? new PBAny(v) as T : null);
		}

		/// <summary>A value as SQL text: NULL, a quoted string, a number, or a quoted date/time.</summary>
		public static string Literal(object value)
		{
			if (value is PBAny a) value = a.Value;
			if (value == null || value is IPBValue p && p.IsNullValue) return "NULL";
			switch (value)
			{
				case PBDate d: return "'" + ((DateTime)d).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "'";
				case PBTime t: return "'" + ((DateTime)t).ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture) + "'";
				case PBDateTime dt: return "'" + ((DateTime)dt).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "'";
				case DateTime x: return "'" + x.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "'";
				case PBString s: return "'" + s.Value.Replace("'", "''") + "'";
				case string s2: return "'" + s2.Replace("'", "''") + "'";
				case PBBoolean b: return (bool)b ? "1" : "0";
				case bool b2: return b2 ? "1" : "0";
				case IPBValue v: return Convert.ToString(v.ToObject(), CultureInfo.InvariantCulture);
				default: return Convert.ToString(value, CultureInfo.InvariantCulture);
			}
		}
	}
}
