// Runtime stand-in (part of the 4GL runtime stand-in, see README): the PowerScript-like embedded SQL forms that
// objects inherit: SELECT ... INTO out variables, DECLARE cursor, INSERT with spliced values, NEXT for FETCH,
// and SELECT into sqlStorageArray.
using System;
using System.Collections.Generic;
using System.Globalization;
using Sybase.PowerBuilder.DB;

namespace Sybase.PowerBuilder
{
	public partial class PBNonVisualObject
	{
		/// <summary>
		/// SELECT ... INTO: the text has its values spliced in already (PBCompilerHelper.BuildSqlCode). The query
		/// runs here, because the INTO variables are out parameters; <c>.Execute()</c> then does nothing.
		/// Without exactly one row the variables are set to null (and SQLCode is 100 or -1). The values after the
		/// variables are those spliced into the text.
		/// </summary>
		public static PBEmbeddedSql SELECT<TTr, T1>(ref TTr tr, string sql, out T1 a1, params object[] values) where TTr : PBTransaction where T1 : class
		{ var r = SelectRow(tr, sql); a1 = Out<T1>(r, 0); return PBEmbeddedSql.Done; }
		public static PBEmbeddedSql SELECT<TTr, T1, T2>(ref TTr tr, string sql, out T1 a1, out T2 a2, params object[] values) where TTr : PBTransaction where T1 : class where T2 : class
		{ var r = SelectRow(tr, sql); a1 = Out<T1>(r, 0); a2 = Out<T2>(r, 1); return PBEmbeddedSql.Done; }
		public static PBEmbeddedSql SELECT<TTr, T1, T2, T3>(ref TTr tr, string sql, out T1 a1, out T2 a2, out T3 a3, params object[] values) where TTr : PBTransaction where T1 : class where T2 : class where T3 : class
		{ var r = SelectRow(tr, sql); a1 = Out<T1>(r, 0); a2 = Out<T2>(r, 1); a3 = Out<T3>(r, 2); return PBEmbeddedSql.Done; }
		public static PBEmbeddedSql SELECT<TTr, T1, T2, T3, T4>(ref TTr tr, string sql, out T1 a1, out T2 a2, out T3 a3, out T4 a4, params object[] values) where TTr : PBTransaction where T1 : class where T2 : class where T3 : class where T4 : class
		{ var r = SelectRow(tr, sql); a1 = Out<T1>(r, 0); a2 = Out<T2>(r, 1); a3 = Out<T3>(r, 2); a4 = Out<T4>(r, 3); return PBEmbeddedSql.Done; }
		public static PBEmbeddedSql SELECT<TTr, T1, T2, T3, T4, T5>(ref TTr tr, string sql, out T1 a1, out T2 a2, out T3 a3, out T4 a4, out T5 a5, params object[] values) where TTr : PBTransaction where T1 : class where T2 : class where T3 : class where T4 : class where T5 : class
		{ var r = SelectRow(tr, sql); a1 = Out<T1>(r, 0); a2 = Out<T2>(r, 1); a3 = Out<T3>(r, 2); a4 = Out<T4>(r, 3); a5 = Out<T5>(r, 4); return PBEmbeddedSql.Done; }
		public static PBEmbeddedSql SELECT<TTr, T1, T2, T3, T4, T5, T6>(ref TTr tr, string sql, out T1 a1, out T2 a2, out T3 a3, out T4 a4, out T5 a5, out T6 a6, params object[] values) where TTr : PBTransaction where T1 : class where T2 : class where T3 : class where T4 : class where T5 : class where T6 : class
		{ var r = SelectRow(tr, sql); a1 = Out<T1>(r, 0); a2 = Out<T2>(r, 1); a3 = Out<T3>(r, 2); a4 = Out<T4>(r, 3); a5 = Out<T5>(r, 4); a6 = Out<T6>(r, 5); return PBEmbeddedSql.Done; }
		public static PBEmbeddedSql SELECT<TTr, T1, T2, T3, T4, T5, T6, T7>(ref TTr tr, string sql, out T1 a1, out T2 a2, out T3 a3, out T4 a4, out T5 a5, out T6 a6, out T7 a7, params object[] values) where TTr : PBTransaction where T1 : class where T2 : class where T3 : class where T4 : class where T5 : class where T6 : class where T7 : class
		{ var r = SelectRow(tr, sql); a1 = Out<T1>(r, 0); a2 = Out<T2>(r, 1); a3 = Out<T3>(r, 2); a4 = Out<T4>(r, 3); a5 = Out<T5>(r, 4); a6 = Out<T6>(r, 5); a7 = Out<T7>(r, 6); return PBEmbeddedSql.Done; }
		public static PBEmbeddedSql SELECT<TTr, T1, T2, T3, T4, T5, T6, T7, T8>(ref TTr tr, string sql, out T1 a1, out T2 a2, out T3 a3, out T4 a4, out T5 a5, out T6 a6, out T7 a7, out T8 a8, params object[] values) where TTr : PBTransaction where T1 : class where T2 : class where T3 : class where T4 : class where T5 : class where T6 : class where T7 : class where T8 : class
		{ var r = SelectRow(tr, sql); a1 = Out<T1>(r, 0); a2 = Out<T2>(r, 1); a3 = Out<T3>(r, 2); a4 = Out<T4>(r, 3); a5 = Out<T5>(r, 4); a6 = Out<T6>(r, 5); a7 = Out<T7>(r, 6); a8 = Out<T8>(r, 7); return PBEmbeddedSql.Done; }
		public static PBEmbeddedSql SELECT<TTr, T1, T2, T3, T4, T5, T6, T7, T8, T9>(ref TTr tr, string sql, out T1 a1, out T2 a2, out T3 a3, out T4 a4, out T5 a5, out T6 a6, out T7 a7, out T8 a8, out T9 a9, params object[] values) where TTr : PBTransaction where T1 : class where T2 : class where T3 : class where T4 : class where T5 : class where T6 : class where T7 : class where T8 : class where T9 : class
		{ var r = SelectRow(tr, sql); a1 = Out<T1>(r, 0); a2 = Out<T2>(r, 1); a3 = Out<T3>(r, 2); a4 = Out<T4>(r, 3); a5 = Out<T5>(r, 4); a6 = Out<T6>(r, 5); a7 = Out<T7>(r, 6); a8 = Out<T8>(r, 7); a9 = Out<T9>(r, 8); return PBEmbeddedSql.Done; }
		public static PBEmbeddedSql SELECT<TTr, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10>(ref TTr tr, string sql, out T1 a1, out T2 a2, out T3 a3, out T4 a4, out T5 a5, out T6 a6, out T7 a7, out T8 a8, out T9 a9, out T10 a10, params object[] values) where TTr : PBTransaction where T1 : class where T2 : class where T3 : class where T4 : class where T5 : class where T6 : class where T7 : class where T8 : class where T9 : class where T10 : class
		{ var r = SelectRow(tr, sql); a1 = Out<T1>(r, 0); a2 = Out<T2>(r, 1); a3 = Out<T3>(r, 2); a4 = Out<T4>(r, 3); a5 = Out<T5>(r, 4); a6 = Out<T6>(r, 5); a7 = Out<T7>(r, 6); a8 = Out<T8>(r, 7); a9 = Out<T9>(r, 8); a10 = Out<T10>(r, 9); return PBEmbeddedSql.Done; }
		public static PBEmbeddedSql SELECT<TTr, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11>(ref TTr tr, string sql, out T1 a1, out T2 a2, out T3 a3, out T4 a4, out T5 a5, out T6 a6, out T7 a7, out T8 a8, out T9 a9, out T10 a10, out T11 a11, params object[] values) where TTr : PBTransaction where T1 : class where T2 : class where T3 : class where T4 : class where T5 : class where T6 : class where T7 : class where T8 : class where T9 : class where T10 : class where T11 : class
		{ var r = SelectRow(tr, sql); a1 = Out<T1>(r, 0); a2 = Out<T2>(r, 1); a3 = Out<T3>(r, 2); a4 = Out<T4>(r, 3); a5 = Out<T5>(r, 4); a6 = Out<T6>(r, 5); a7 = Out<T7>(r, 6); a8 = Out<T8>(r, 7); a9 = Out<T9>(r, 8); a10 = Out<T10>(r, 9); a11 = Out<T11>(r, 10); return PBEmbeddedSql.Done; }
		public static PBEmbeddedSql SELECT<TTr, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12>(ref TTr tr, string sql, out T1 a1, out T2 a2, out T3 a3, out T4 a4, out T5 a5, out T6 a6, out T7 a7, out T8 a8, out T9 a9, out T10 a10, out T11 a11, out T12 a12, params object[] values) where TTr : PBTransaction where T1 : class where T2 : class where T3 : class where T4 : class where T5 : class where T6 : class where T7 : class where T8 : class where T9 : class where T10 : class where T11 : class where T12 : class
		{ var r = SelectRow(tr, sql); a1 = Out<T1>(r, 0); a2 = Out<T2>(r, 1); a3 = Out<T3>(r, 2); a4 = Out<T4>(r, 3); a5 = Out<T5>(r, 4); a6 = Out<T6>(r, 5); a7 = Out<T7>(r, 6); a8 = Out<T8>(r, 7); a9 = Out<T9>(r, 8); a10 = Out<T10>(r, 9); a11 = Out<T11>(r, 10); a12 = Out<T12>(r, 11); return PBEmbeddedSql.Done; }

		static object[] SelectRow(PBTransaction tr, string sql)
		{
			var t = PBSQL.Tr(tr);
			var rows = t.Query(sql, null, 2);
			if (rows == null || rows.Count == 0) return null;
			if (rows.Count > 1) { t.SetResult(new InvalidOperationException("Select returned more than one row")); return null; }
			t.SetResult(1);
			return rows[0];
		}

		static T Out<T>(object[] row, int i) where T : class
		{
			var v = SqlValues.FromDb(row != null && i < row.Length ? row[i] : DBNull.Value, PBDataType.Get(typeof(T)));
			return v as T ?? (typeof(T) == typeof(PBAny) ? new PBAny(v) as T : null);
		}

		/// <summary>DECLARE cursor CURSOR FOR text (values spliced in already); the further arguments are those values.</summary>
		public static DBCursor DECLARE<TTr>(ref TTr tr, string sql, params object[] values) where TTr : PBTransaction
			=> new DBCursor("cursor", new[] { sql }, null, tr);

		/// <summary>The fetch direction argument of <c>PBSQL.Fetch(h, cursor, NEXT(), out a, ...)</c>.</summary>
		public static DBStatement NEXT() => new DBStatement(DBFetchDirection.Next);

		/// <summary>
		/// INSERT: text, then for each value (bool isHostVariable, value, following text). Values are bound as
		/// parameters; the statement runs at <c>.Execute()</c>.
		/// </summary>
		public static PBEmbeddedSql INSERT<TTr>(ref TTr tr, string sql, params object[] rest) where TTr : PBTransaction
		{
			var parts = new List<string> { sql };
			var binds = new List<IPBValue>();
			for (int i = 0; i + 1 < rest.Length; i += 3)
			{
				binds.Add(rest[i + 1] as IPBValue ?? PBValue.FromObject(rest[i + 1]));
				parts.Add(i + 2 < rest.Length ? Convert.ToString(rest[i + 2], CultureInfo.InvariantCulture) : "");
			}
			var t = tr;
			return new PBEmbeddedSql(() => PBSQL.Insert(IntPtr.Zero, new DBStatement(parts.ToArray(), binds.ToArray()), binds.ToArray(), t));
		}

		/// <summary>SELECT with text parts and values on an object: the row's columns go into sqlStorageArray[1..n].</summary>
		public void SELECT(object tr, string[] parts, IPBValue[] binds)
		{
			var t = PBSQL.Tr(tr);
			var rows = t.Query(DBStatement.JoinParts(parts, binds?.Length ?? 0), binds, 2);
			if (rows == null || rows.Count == 0) return;
			if (rows.Count > 1) { t.SetResult(new InvalidOperationException("Select returned more than one row")); return; }
			t.SetResult(1);
			sqlStorageArray = new PBSqlStorage(rows[0]);
		}
	}

	/// <summary>An embedded SQL statement built by SELECT/INSERT; <c>Execute()</c> runs what is left to run.</summary>
	public sealed class PBEmbeddedSql
	{
		readonly System.Action run;
		internal static readonly PBEmbeddedSql Done = new PBEmbeddedSql(null);
		internal PBEmbeddedSql(System.Action run) { this.run = run; }
		public void Execute() => run?.Invoke();
	}

	/// <summary>The columns of the last SELECT into sqlStorageArray, indexed from 1.</summary>
	public sealed class PBSqlStorage
	{
		readonly object[] row;
		public PBSqlStorage() { row = new object[0]; }
		internal PBSqlStorage(object[] row) { this.row = row; }
		public PBSqlStorageItem this[int i] => new PBSqlStorageItem(i >= 1 && i <= row.Length ? row[i - 1] : null);
		public int Length => row.Length;
	}

	/// <summary>One column of sqlStorageArray; its Value converts to the CLR type of the variable it is assigned to.</summary>
	public struct PBSqlStorageItem
	{
		readonly object v;
		internal PBSqlStorageItem(object o) { v = o is DBNull ? null : o; }
		public PBSqlStorageItem Value => this;
		public static implicit operator string(PBSqlStorageItem x) => x.v == null ? null : x.v is DateTime d ? d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : Convert.ToString(x.v, CultureInfo.InvariantCulture);
		public static implicit operator int(PBSqlStorageItem x) => x.v == null ? 0 : Convert.ToInt32(x.v, CultureInfo.InvariantCulture);
		public static implicit operator short(PBSqlStorageItem x) => x.v == null ? (short)0 : Convert.ToInt16(x.v, CultureInfo.InvariantCulture);
		public static implicit operator long(PBSqlStorageItem x) => x.v == null ? 0 : Convert.ToInt64(x.v, CultureInfo.InvariantCulture);
		public static implicit operator decimal(PBSqlStorageItem x) => x.v == null ? 0 : Convert.ToDecimal(x.v, CultureInfo.InvariantCulture);
		public static implicit operator double(PBSqlStorageItem x) => x.v == null ? 0 : Convert.ToDouble(x.v, CultureInfo.InvariantCulture);
		public static implicit operator bool(PBSqlStorageItem x) => x.v != null && Convert.ToBoolean(x.v, CultureInfo.InvariantCulture);
		public static implicit operator DateTime(PBSqlStorageItem x) => x.v is DateTime d ? d : x.v is TimeSpan t ? new DateTime(1900, 1, 1) + t : x.v == null ? DateTime.MinValue : Convert.ToDateTime(x.v, CultureInfo.InvariantCulture);
	}
}
