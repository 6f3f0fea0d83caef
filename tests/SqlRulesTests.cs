// The embedded SQL's result rules the operations test after every statement: SQLCode 0, 100 (no row) and -1
// (an error, with its text), nulls both ways, and a rolled-back change leaving nothing.
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using Xunit;

namespace Traveller.Tests
{
	[Collection("host")]
	public class SqlRulesTests
	{
		/// <summary>
		/// Each test gets a fresh session with a set-up transaction, and returns the application's
		/// sqlca, whose SQLCode and SQLNRows are read after every statement.
		/// </summary>
		static PBTransaction Connected()
		{
			PBSessionBase.CurrentBase = new PBSession();
			Assert.Equal(0, (int)c__f_setup_transaction.f_setup_transaction());
			return c__traveller.GetCurrentApplication().sqlca;
		}

		/// <summary>
		/// The text array is the SQL, the one bound key, then an empty tail, so sql must end where
		/// the key goes, as in "... where key_id = ". The outputs are filled in place and returned.
		/// </summary>
		static IPBValue[] Select(PBTransaction sqlca, string sql, IPBValue key, params IPBValue[] outputs)
		{
			PBSQL.Select(PBSession.SessionThis, new DBStatement(new[] { sql, "" }, key), new[] { key }, outputs, new PBDataType[] { PBDataType.String }, sqlca);
			return outputs;
		}

		/// <summary>
		/// Splitting at each ? gives the text between binds, so the number of ? marks must match
		/// the binds given.
		/// </summary>
		static void Change(PBTransaction sqlca, string sql, params IPBValue[] binds) =>
			PBSQL.Update(PBSession.SessionThis, new DBStatement(sql.Split('?'), binds), binds, sqlca);

		[Fact]
		public void Statements_report_found_not_found_and_errors_in_SQLCode()
		{
			var sqlca = Connected();
			Db.Sql("delete from sr_comments where key_id = 980001");
			try
			{
				// PBString.Null is bound as a SQL null.
				Change(sqlca, "insert into sr_comments (key_id, key_type, comment_txt) values (?, 'R', ?)", new PBLong(980001), PBString.Null);
				Assert.Equal(0, (int)sqlca.SQLCode);
				Assert.Equal(1, (int)sqlca.SQLNRows);

				var kept = new PBString("unchanged");
				// kept starts non-null, so a null afterwards can only come from the found row's
				// column.
				var found = Select(sqlca, "select comment_txt from sr_comments where key_id = ", new PBLong(980001), kept);
				Assert.Equal(0, (int)sqlca.SQLCode);
				Assert.True((bool)PBSystemFunctions.IsNull(found[0]));

				var missing = Select(sqlca, "select comment_txt from sr_comments where key_id = ", new PBLong(980002), kept);
				Assert.Equal(100, (int)sqlca.SQLCode);
				// With no row the code is 100, and the output is the same object as passed, left
				// as it was.
				Assert.Same(kept, missing[0]);

				Change(sqlca, "update sr_comments set comment_txt = 'x' where key_id = ?", new PBLong(980002));
				// An update that matches no row also reports 100, not 0.
				Assert.Equal(100, (int)sqlca.SQLCode);

				// A missing table gives -1 with SQLErrText filled in.
				Change(sqlca, "update sr_no_such_table set x = ?", new PBLong(1));
				Assert.Equal(-1, (int)sqlca.SQLCode);
				Assert.False(string.IsNullOrEmpty(sqlca.SQLErrText.Value));

				Change(sqlca, "update sr_comments set comment_txt = 'after' where key_id = ?", new PBLong(980001));
				Assert.Equal(0, (int)sqlca.SQLCode);
				// Nothing done through sqlca was committed, so Rollback undoes both the update and
				// the insert. The separate connection of Db.Scalar then counts 0.
				PBSQL.Rollback(PBSession.SessionThis, sqlca);
				Assert.Equal(0L, Convert.ToInt64(Db.Scalar("select count(*) from sr_comments where key_id = 980001")));
			}
			finally
			{
				// This delete matters only when a failure skipped the rollback.
				Db.Sql("delete from sr_comments where key_id = 980001");
			}
		}

		[Fact]
		public void An_empty_string_given_for_a_datetime_column_is_stored_as_1900_01_01()
		{
			var sqlca = Connected();
			var key = new PBLong(914001);
			try
			{
				// '' written as a literal and '' bound as a string are both stored in a datetime
				// column as midnight of 1900-01-01. The text columns keep their empty strings.
				Change(sqlca, "insert into sr_comments (key_id, key_type, comment_txt, key_date, key_time) values (?, '', ?, '', ?)", key, new PBString(""), new PBString(""));
				Assert.Equal(0, (int)sqlca.SQLCode);
				// Stored ends at "key_id = " so that Select can append the key.
				const string Stored = "select key_type || '|' || comment_txt || '|' || to_char(key_date, 'YYYY-MM-DD HH24:MI') || '|' || to_char(key_time, 'YYYY-MM-DD HH24:MI') from sr_comments where key_id = ";
				Assert.Equal("||1900-01-01 00:00|1900-01-01 00:00", ((PBString)Select(sqlca, Stored, key, new PBString(""))[0]).Value);
				// Dates are set first so that the next update, which again gives '' both ways,
				// visibly replaces them.
				Change(sqlca, "update sr_comments set key_date = '2094-03-09', key_time = '2094-03-09' where key_id = ?", key);
				Change(sqlca, "update sr_comments set key_date = ?, key_time = '' where key_id = ?", new PBString(""), key);
				Assert.Equal(1, (int)sqlca.SQLNRows);
				Assert.Equal("||1900-01-01 00:00|1900-01-01 00:00", ((PBString)Select(sqlca, Stored, key, new PBString(""))[0]).Value);
			}
			finally { PBSQL.Rollback(PBSession.SessionThis, sqlca); }
		}

		[Fact]
		public void Text_compares_without_case_unless_the_statement_names_a_case_sensitive_collation()
		{
			var sqlca = Connected();
			// The insert goes through sqlca rather than Db.Sql, so the rollback in finally removes
			// it.
			Change(sqlca, "insert into sr_comments (key_id, key_type, comment_txt) values (914002, 'AniOwner', 'Call 555 0199')");
			try
			{
				// Found answers "none" when no row matches, because Select leaves the output as
				// given.
				string Found(string where, string value) =>
					((PBString)Select(sqlca, "select comment_txt from sr_comments where key_id = 914002 and " + where, new PBString(value), new PBString("none"))[0]).Value;
				// Equality ignores case, so "ANIOWNER" matches the stored "AniOwner".
				Assert.Equal("Call 555 0199", Found("key_type = ", "ANIOWNER"));
				// in, isnull with +, replace, like, not like and upper all compare without case
				// here as well.
				Assert.Equal("Call 555 0199", Found("key_type in ('x', 'aniowner') and isnull(key_type, '') + '!' = 'aniOWNER!' and replace(comment_txt, ' ', '') like 'call%' and key_type not like 'x%' and upper(key_type) like ", "ani%"));
				// <> also ignores case, so "aniowner" is not unequal to the stored value.
				Assert.Equal("none", Found("key_type <> ", "aniowner"));
				// Naming the case-sensitive collation makes that one comparison exact: "aniowner"
				// fails here, while "AniOwner" on the next line matches.
				Assert.Equal("none", Found("key_type = 'aniowner' collate SQL_Latin1_General_CP1_CS_AS and key_type = ", "AniOwner"));
				Assert.Equal("Call 555 0199", Found("key_type = 'AniOwner' collate SQL_Latin1_General_CP1_CS_AS and key_type = ", "AniOwner"));
			}
			finally { PBSQL.Rollback(PBSession.SessionThis, sqlca); }
		}
	}
}
