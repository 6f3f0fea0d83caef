// ws_elrilin_action operations through the host's dispatch, on rows each test inserts (and deletes): action ids
// 940000-949999, codes and user ids prefixed ACT / act.
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Traveller.Tests
{
	[Collection("host")]
	public class ActionTests
	{
		const string Svc = "ws_elrilin_action";

		static NameValueCollection Q(params string[] kv)
		{
			var q = new NameValueCollection { { "user_id", "act_u" }, { "password", "pw" } };
			for (int i = 0; i < kv.Length; i += 2) q.Add(kv[i], kv[i + 1]);
			return q;
		}

		static XElement Get(string op, params string[] kv) => Db.Get(Svc, op, Q(kv));

		/// <summary>Removes every row this class keys: ids 940000-949999, codes ACT*.</summary>
		static void Clean()
		{
			foreach (var t in new[] { "sr_assigned_to" }) Db.Sql("delete from " + t + " where action_id between 940000 and 949999");
			Db.Sql("delete from sr_requests where request_id between 940000 and 949999");
			foreach (var t in new[] { "sr_escalate_log" }) Db.Sql("delete from " + t + " where action_id between 940000 and 949999 or request_id between 940000 and 949999");
			Db.Sql("delete from sr_comments where key_code between 940000 and 949999 or key_id between 940000 and 949999");
			Db.Sql("delete from sr_event_det where key_id between 940000 and 949999");
			Db.Sql("delete from pb_audit where record_key between '940000' and '949999'");
			Db.Sql("delete from sr_actn_reqd_code where assign_code like 'ACT%'");
			Db.Sql("delete from sr_actn_comp_code where action_code like 'ACT%'");
			Db.Sql("delete from sr_status_types where status_code like 'ACT%'");
			Db.Sql("delete from sr_priority_codes where priority_code like 'ACT%'");
			Db.Sql("delete from sr_div_codes where div_code like 'ACT%'");
			Db.Sql("delete from sr_dep_codes where div_code like 'ACT%'");
			Db.Sql("delete from sr_cal_dates where cal_code like 'ACT%'");
			Db.Sql("delete from sr_special_dates where special_date >= '2094-01-01' and special_date < '2095-01-01'");
		}

		static void User() => Db.AddUser("act_u", "pw", "ACTU");

		[Fact]
		public void Action_details_give_the_action_its_names_and_audit_count()
		{
			Clean(); User();
			try
			{
				Db.Sql("insert into sr_div_codes (div_code, div_name) values ('ACTD', 'Act Division')");
				Db.Sql("insert into sr_dep_codes (div_code, dep_code, dep_name) values ('ACTD', 'ACTP', 'Act Dept')");
				Db.Sql("insert into sr_priority_codes (priority_code, priority_name) values ('ACTP', 'Urgent')");
				Db.Sql("insert into sr_status_types (status_code, status_name) values ('ACTS', 'Open')");
				Db.Sql("insert into sr_actn_reqd_code (assign_code, assign_name) values ('ACTR', 'Inspect')");
				Db.Sql("insert into sr_assigned_to (action_id, request_id, responsible_code, assign_time, booked_time, reason_assigned, status_code, finalised_ind, priority_code, div_code, dep_code, escalated_ind) values (940001, 940001, 'ACTU', '2094-03-01 09:00', '2094-03-03 09:00', 'ACTR', 'ACTS', 'N', 'ACTP', 'ACTD', 'ACTP', null)");
				Db.Sql("insert into sr_event_det (key_id, key_class, event_type) values (940001, 'A', 'X')");
				Db.Sql("insert into pb_audit (record_key, entity) values ('940001', 'Action'), ('940001', 'action')");
				var r = Get("ws_get_action_details", "action_id", "940001");
				Assert.Equal("940001", Db.Field(r, "request_id"));
				Assert.Equal("Tess Tester", Db.Field(r, "action_officer_name"));
				Assert.Equal("Urgent", Db.Field(r, "priority"));
				Assert.Equal("Act Division", Db.Field(r, "division_name"));
				Assert.Equal("Act Dept", Db.Field(r, "department_name"));
				Assert.Equal("Inspect", Db.Field(r, "reason_assigned_name"));
				Assert.Equal("Open", Db.Field(r, "status"));
				Assert.Equal("N", Db.Field(r, "escalated_ind"));
				Assert.Equal("3", Db.Field(r, "audit_count"));
			}
			finally { Clean(); }
		}

		[Fact]
		public void Action_remarks_list_comments_then_notifications_then_events()
		{
			Clean(); User();
			try
			{
				Db.Sql("insert into sr_comments (key_code, key_class, key_time, key_type, responsible_code, comment_txt) values (940002, 'A', '2094-03-01 10:00', 'C', 'ACTU', 'hello')");
				Db.Sql("insert into sr_escalate_log (action_id, escalate_time, log_type, responsible_code, comments, sender_code) values (940002, '2094-03-01 11:00', 'E', 'ACTU', 'note', 'ACTX')");
				Db.Sql("insert into sr_event_det (key_id, key_class, event_datetime, event_type, responsible_code, event_desc) values (940002, 'A', '2094-03-01 12:00', 'E', 'ACTU', 'ev')");
				var r = Get("ws_get_action_remarks", "action_id", "940002");
				var kinds = r.Descendants(Db.Tns + "note_type").Select(e => e.Value).ToArray();
				Assert.Equal(new[] { "Comment", "Notification", "Event" }, kinds);
				Assert.Equal(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("hello")), r.Descendants(Db.Tns + "comment").First().Value);
				Assert.Equal("ACTX", Db.Field(r, "sent_by"));
			}
			finally { Clean(); }
		}

		static string Due(string from, int days, int hours, string sat, string sun, string hol, string shol, string cal, string weekend) =>
			Get("ws_calc_due_date", "assign_datetime", from, "days", days.ToString(), "hours", hours.ToString(), "inc_sat", sat, "inc_sun", sun,
				"inc_holidays", hol, "inc_sholidays", shol, "calendar", cal, "weekend", weekend).Value;

		[Fact]
		public void Due_date_adds_days_and_hours()
		{
			Clean(); User();
			try
			{
				// 2094-03-05 is a Friday: 1 day 6 hours from 20:15 gives Sunday 02:15 when weekends count
				Assert.StartsWith("2094-03-07T02:15:00", Due("2094-03-05T20:15:00", 1, 6, "Y", "Y", "Y", "Y", "", "N"));
			}
			finally { Clean(); }
		}
	}
}
