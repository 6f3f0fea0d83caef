// ws_elrilin_request read operations (slot rqa) through the host's dispatch, on rows each test inserts (ids 920000–929999, codes RQA…).
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Xunit;

namespace Traveller.Tests
{
	[Collection("host")]
	public class RequestReadTests
	{
		const string Svc = "ws_elrilin_request";
		static readonly XNamespace Tns = Db.Tns;

		/// <summary>A user for the test and the query of its login plus the given parameters.</summary>
		static NameValueCollection Login(string user, params string[] pairs)
		{
			Db.AddUser(user, "pw", user.ToUpperInvariant());
			var q = new NameValueCollection { { "user_id", user }, { "password", "pw" } };
			for (int i = 0; i < pairs.Length; i += 2) q.Add(pairs[i], pairs[i + 1]);
			return q;
		}

		static XElement Get(string op, NameValueCollection q) => Db.Get(Svc, op, q);
		static string F(XElement e, string name) => Db.Field(e, name);
		static string Decode(string b64) => Encoding.UTF8.GetString(Convert.FromBase64String(b64));

		/// <summary>Deletes the rows of the given tables whose column lies in the slot's id range.</summary>
		static void Clear(string column, params string[] tables)
		{
			foreach (var t in tables) Db.Sql("delete from " + t + " where " + column + " between 920000 and 929999");
		}

		[Fact]
		public void Audit_count_adds_event_rows_and_audit_rows()
		{
			Action clean = () => { Clear("key_id", "sr_event_det"); Db.Sql("delete from pb_audit where record_key = '920001'"); };
			clean();
			Db.Sql("insert into sr_event_det (key_id, key_class, event_desc) values (920001, 'R', 'a'), (920001, 'R', 'b'), (920001, 'A', 'c')");
			Db.Sql("insert into pb_audit (record_key, entity, operation) values ('920001', 'Request', 'U'), ('920001', 'request', 'I'), ('920001', 'ACTION', 'I')");
			try
			{
				var r = Get("ws_get_audit_count", Login("rqa_ac", "a_id", "920001", "a_type", "R"));
				Assert.Equal("4", r.Value);
			}
			finally { clean(); }
		}

		[Fact]
		public void Request_description_joins_the_parts_in_order_as_base64()
		{
			Clear("request_id", "sr_req_det_texts");
			Db.Sql("insert into sr_req_det_texts (request_id, part_no, part_text) values (920002, 2, ' two'), (920002, 1, 'part one')");
			try
			{
				var r = Get("ws_get_request_description", Login("rqa_rd", "request_id", "920002"));
				Assert.Equal("part one two", Decode(r.Value));
			}
			finally { Clear("request_id", "sr_req_det_texts"); }
		}

		[Fact]
		public void Request_reassigns_come_newest_first()
		{
			Clear("request_id", "sr_new_reassign");
			Db.Sql("insert into sr_new_reassign (request_id, action_id, change_date, change_time, change_officer, reassign_type, old_responsible, new_responsible, reassign_comments, active_ind) values " +
				"(920003, 1, '2021-01-01', '2021-01-01 09:00', 'RQA1', 'R', 'RQAOLD', 'RQAMID', 'first', 'N'), (920003, 2, '2021-02-01', '2021-02-01 10:00', 'RQA2', 'R', 'RQAMID', 'RQANEW', 'second', 'Y')");
			try
			{
				var r = Get("ws_get_request_reassigns", Login("rqa_rr", "request_id", "920003"));
				var rows = r.Descendants(Tns + "reassign_details").ToList();
				Assert.Equal(2, rows.Count);
				Assert.Equal("second", F(rows[0], "comments"));
				Assert.Equal("RQANEW", F(rows[0], "new_responsible"));
				Assert.Equal("first", F(rows[1], "comments"));
				Assert.Equal("920003", F(r, "request_id"));
			}
			finally { Clear("request_id", "sr_new_reassign"); }
		}
	}
}
