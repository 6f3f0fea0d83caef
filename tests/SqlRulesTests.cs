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
		static PBTransaction Connected()
		{
			PBSessionBase.CurrentBase = new PBSession();
			Assert.Equal(0, (int)c__f_setup_transaction.f_setup_transaction());
			return c__traveller.GetCurrentApplication().sqlca;
		}

		static IPBValue[] Select(PBTransaction sqlca, string sql, IPBValue key, params IPBValue[] outputs)
		{
			PBSQL.Select(PBSession.SessionThis, new DBStatement(new[] { sql, "" }, key), new[] { key }, outputs, new PBDataType[] { PBDataType.String }, sqlca);
			return outputs;
		}

		static void Change(PBTransaction sqlca, string sql, params IPBValue[] binds) =>
			PBSQL.Update(PBSession.SessionThis, new DBStatement(sql.Split('?'), binds), binds, sqlca);

		[Fact]
		public void Statements_report_found_not_found_and_errors_in_SQLCode()
		{
			var sqlca = Connected();
			Db.Sql("delete from sr_comments where key_id = 980001");
			try
			{
				Change(sqlca, "insert into sr_comments (key_id, key_type, comment_txt) values (?, 'R', ?)", new PBLong(980001), PBString.Null);
				Assert.Equal(0, (int)sqlca.SQLCode);
				Assert.Equal(1, (int)sqlca.SQLNRows);

				var kept = new PBString("unchanged");
				var found = Select(sqlca, "select comment_txt from sr_comments where key_id = ", new PBLong(980001), kept);
				Assert.Equal(0, (int)sqlca.SQLCode);
				Assert.True((bool)PBSystemFunctions.IsNull(found[0]));

				var missing = Select(sqlca, "select comment_txt from sr_comments where key_id = ", new PBLong(980002), kept);
				Assert.Equal(100, (int)sqlca.SQLCode);
				Assert.Same(kept, missing[0]);

				Change(sqlca, "update sr_comments set comment_txt = 'x' where key_id = ?", new PBLong(980002));
				Assert.Equal(100, (int)sqlca.SQLCode);

				Change(sqlca, "update sr_no_such_table set x = ?", new PBLong(1));
				Assert.Equal(-1, (int)sqlca.SQLCode);
				Assert.False(string.IsNullOrEmpty(sqlca.SQLErrText.Value));

				Change(sqlca, "update sr_comments set comment_txt = 'after' where key_id = ?", new PBLong(980001));
				Assert.Equal(0, (int)sqlca.SQLCode);
				PBSQL.Rollback(PBSession.SessionThis, sqlca);
				Assert.Equal(0L, Convert.ToInt64(Db.Scalar("select count(*) from sr_comments where key_id = 980001")));
			}
			finally
			{
				Db.Sql("delete from sr_comments where key_id = 980001");
			}
		}
	}
}
