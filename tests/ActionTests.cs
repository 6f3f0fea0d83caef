// ws_elrilin_action operations through the host's dispatch, on rows each test inserts (and deletes): action ids
// 940000-949999, codes and user ids prefixed ACT / act.
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Traveller.Tests
{
	/// <summary>
	/// Joins the xUnit collection named host, so these tests never run in parallel with the other
	/// tests in that collection. This matters because every test writes to and deletes from the
	/// same shared tables, such as sr_parameters and sr_special_dates.
	/// </summary>
	[Collection("host")]
	public class ActionTests
	{
		/// <summary>
		/// The service that every call goes to: Get and Due use it through Db.Get, and Complete and
		/// the SOAP tests use it through Db.Soap.
		/// </summary>
		const string Svc = "ws_elrilin_action";

		/// <summary>
		/// Builds a request's query. It always starts with the login act_u / pw that User()
		/// registers, then reads kv as name, value pairs. For example, Q("action_id", "940001")
		/// gives three entries. An odd count of kv would fail at kv[i + 1]. Passing user_id again
		/// would add a second value under that key, because NameValueCollection.Add does not
		/// replace.
		/// </summary>
		static NameValueCollection Q(params string[] kv)
		{
			var q = new NameValueCollection { { "user_id", "act_u" }, { "password", "pw" } };
			// Steps by two: kv[i] is a name and kv[i + 1] is its value.
			for (int i = 0; i < kv.Length; i += 2) q.Add(kv[i], kv[i + 1]);
			return q;
		}

		/// <summary>
		/// Calls one operation of the action service with the logged-in query and returns the reply
		/// element. The tests read that reply with Db.Field or by its descendants in Db.Tns.
		/// </summary>
		static XElement Get(string op, params string[] kv) => Db.Get(Svc, op, Q(kv));

		/// <summary>Removes every row this class keys: ids 940000-949999, codes ACT*.</summary>
		static void Clean()
		{
			// actions the operations create get ids from sr_parameters: they are ours when their request is
			const string Ours = "(select action_id from sr_assigned_to where request_id between 940000 and 949999 or action_id between 940000 and 949999)";
			// Ours finds actions that a test created only through a request, because their ids do
			// not come from the test's range. Ours reads sr_assigned_to, so every delete that uses
			// it has to run before sr_assigned_to is cleared further down; otherwise those
			// actions' rows would no longer be found.
			Db.Sql("delete from sr_event_det where key_id between 940000 and 949999 or key_id in " + Ours);
			Db.Sql("delete from sr_comments where key_code between 940000 and 949999 or key_code in " + Ours);
			// pb_audit keys are text, so the bounds are quoted and the action ids from Ours are
			// cast to varchar to compare with them.
			Db.Sql("delete from pb_audit where record_key between '940000' and '949999' or record_key in (select action_id::varchar from sr_assigned_to where request_id between 940000 and 949999)");
			// These three tables hold both an action id and a request id, so a row goes if either
			// falls in the range or the action is one of Ours.
			foreach (var t in new[] { "sr_escalate_log", "sr_timer_tasks", "sr_req_manual_act" })
				Db.Sql("delete from " + t + " where action_id between 940000 and 949999 or request_id between 940000 and 949999 or action_id in " + Ours);
			Db.Sql("delete from sr_new_reassign where request_id between 940000 and 949999");
			// Runs only after all the deletes that use Ours, since they look up the created
			// actions in this table.
			Db.Sql("delete from sr_assigned_to where action_id between 940000 and 949999 or request_id between 940000 and 949999");
			Db.Sql("delete from sr_requests where request_id between 940000 and 949999");
			Db.Sql("delete from sr_req_ufields where request_id between 940000 and 949999");
			// Filter(no) saves filters under the test's request id, which lies in this range.
			Db.Sql("delete from sr_filters where filter_no between 940000 and 949999");
			// Every lookup table keyed by service code. The tests give all their codes, including
			// ACTS, an ACT prefix so that one LIKE pattern covers them.
			foreach (var t in new[] { "sr_request_types", "sr_request_fncts", "sr_req_profile", "sr_sum_action", "sr_sum_centre", "sr_sum_client", "sr_sum_locality", "sr_sum_officer", "sr_sum_outcome", "sr_sum_provider", "sr_sum_service", "sr_sum_structure" })
				Db.Sql("delete from " + t + " where service_code like 'ACT%'");
			Db.Sql("delete from sr_actn_reqd_code where assign_code like 'ACT%'");
			Db.Sql("delete from sr_actn_comp_code where action_code like 'ACT%'");
			Db.Sql("delete from sr_status_types where status_code like 'ACT%'");
			Db.Sql("delete from sr_priority_codes where priority_code like 'ACT%'");
			Db.Sql("delete from sr_div_codes where div_code like 'ACT%'");
			// Departments are removed by their division code, because the tests put every
			// department under the ACTD division.
			Db.Sql("delete from sr_dep_codes where div_code like 'ACT%'");
			Db.Sql("delete from sr_cal_dates where cal_code like 'ACT%'");
			// sr_special_dates has no ACT-prefixed column here, so holidays and the working-hour
			// rows that CompletionSetup adds are removed by date. All such rows in this class are
			// dated inside this one-year span.
			Db.Sql("delete from sr_special_dates where special_date >= '2094-01-01' and special_date < '2095-01-01'");
		}

		/// <summary>
		/// Registers login act_u with password pw for officer ACTU. Each test calls it after Clean,
		/// so Q's login is valid in every test.
		/// </summary>
		static void User() => Db.AddUser("act_u", "pw", "ACTU");

		/// <summary>A request of service ACTS / type ACTT and one open action on it, assigned to ACTU.</summary>
		static void RequestWithAction(int req, int act, string reason = "ACTR")
		{
			// An open request ('N') with an empty function code, requested at 09:00. Its service
			// and type codes are the ones the lookup rows in later tests match on.
			Db.Sql("insert into sr_requests (request_id, service_code, request_code, function_code, responsible_code, finalised_ind, request_date, request_time) values (?, 'ACTS', 'ACTT', '', 'ACTU', 'N', '2094-03-01', '2094-03-01 09:00')", req);
			// The action is at position 1 and open. Its status code ACTS is the same string as the
			// service code. It is assigned at 09:00 and booked two days later at 17:00. reason
			// goes into reason_assigned, which is the code that sr_actn_reqd_code rows name as
			// assign_code.
			Db.Sql("insert into sr_assigned_to (action_id, request_id, responsible_code, reason_assigned, position_no, finalised_ind, status_code, action_format, assign_date, assign_time, booked_date, booked_time) values (?, ?, 'ACTU', ?, 1, 'N', 'ACTS', 'D', '2094-03-01', '2094-03-01 09:00', '2094-03-03', '2094-03-03 17:00')", act, req, reason);
		}

		[Fact]
		public void Action_details_give_the_action_its_names_and_audit_count()
		{
			// Clean runs first so that rows left by an earlier failed run cannot change the
			// results, and again in finally so that the test leaves nothing behind even when an
			// assertion throws.
			Clean(); User();
			try
			{
				Db.Sql("insert into sr_div_codes (div_code, div_name) values ('ACTD', 'Act Division')");
				Db.Sql("insert into sr_dep_codes (div_code, dep_code, dep_name) values ('ACTD', 'ACTP', 'Act Dept')");
				Db.Sql("insert into sr_priority_codes (priority_code, priority_name) values ('ACTP', 'Urgent')");
				Db.Sql("insert into sr_status_types (status_code, status_name) values ('ACTS', 'Open')");
				Db.Sql("insert into sr_actn_reqd_code (assign_code, assign_name) values ('ACTR', 'Inspect')");
				// No sr_requests row is inserted. The request id, officer, priority, division,
				// department, reason and status all come from this action row and the lookup rows
				// above it.
				Db.Sql("insert into sr_assigned_to (action_id, request_id, responsible_code, assign_time, booked_time, reason_assigned, status_code, finalised_ind, priority_code, div_code, dep_code, escalated_ind) values (940001, 940001, 'ACTU', '2094-03-01 09:00', '2094-03-03 09:00', 'ACTR', 'ACTS', 'N', 'ACTP', 'ACTD', 'ACTP', null)");
				Db.Sql("insert into sr_event_det (key_id, key_class, event_type) values (940001, 'A', 'X')");
				// Two audit rows for the action whose entity differs only in case. Together with
				// the single sr_event_det row above, three rows are keyed to the action, and the
				// count below expects 3.
				Db.Sql("insert into pb_audit (record_key, entity) values ('940001', 'Action'), ('940001', 'action')");
				var r = Get("ws_get_action_details", "action_id", "940001");
				Assert.Equal("940001", Db.Field(r, "request_id"));
				// The officer's name comes from the user that User() registered for ACTU.
				Assert.Equal("Tess Tester", Db.Field(r, "action_officer_name"));
				Assert.Equal("Urgent", Db.Field(r, "priority"));
				Assert.Equal("Act Division", Db.Field(r, "division_name"));
				Assert.Equal("Act Dept", Db.Field(r, "department_name"));
				Assert.Equal("Inspect", Db.Field(r, "reason_assigned_name"));
				Assert.Equal("Open", Db.Field(r, "status"));
				// The row stores null in escalated_ind, and the reply gives N for it.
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
				// The three remark sources are written at 10:00, 11:00 and 12:00, in the same
				// order as the kinds the test expects back.
				Db.Sql("insert into sr_comments (key_code, key_class, key_time, key_type, responsible_code, comment_txt) values (940002, 'A', '2094-03-01 10:00', 'C', 'ACTU', 'hello')");
				Db.Sql("insert into sr_escalate_log (action_id, escalate_time, log_type, responsible_code, comments, sender_code) values (940002, '2094-03-01 11:00', 'E', 'ACTU', 'note', 'ACTX')");
				Db.Sql("insert into sr_event_det (key_id, key_class, event_datetime, event_type, responsible_code, event_desc) values (940002, 'A', '2094-03-01 12:00', 'E', 'ACTU', 'ev')");
				var r = Get("ws_get_action_remarks", "action_id", "940002");
				var kinds = r.Descendants(Db.Tns + "note_type").Select(e => e.Value).ToArray();
				Assert.Equal(new[] { "Comment", "Notification", "Event" }, kinds);
				// The comment text comes back as the Base64 encoding of its UTF-8 bytes, not as
				// plain text.
				Assert.Equal(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("hello")), r.Descendants(Db.Tns + "comment").First().Value);
				// Index 1 is the second remark, the notification from sr_escalate_log, whose
				// sender_code is ACTX.
				Assert.Equal("ACTX", r.Descendants(Db.Tns + "sent_by").ElementAt(1).Value);
			}
			finally { Clean(); }
		}

		/// <summary>
		/// Wraps ws_calc_due_date. The four flags after hours are, in order: include Saturday,
		/// Sunday, holidays and special holidays. Then come the calendar code and the weekend flag.
		/// It returns the reply's text, which starts with the due date and time.
		/// </summary>
		static string Due(string from, int days, int hours, string sat, string sun, string hol, string shol, string cal, string weekend) =>
			Get("ws_calc_due_date", "assign_datetime", from, "days", days.ToString(), "hours", hours.ToString(), "inc_sat", sat, "inc_sun", sun,
				"inc_holidays", hol, "inc_sholidays", shol, "calendar", cal, "weekend", weekend).Value;

		[Fact]
		public void Due_date_adds_days_and_hours()
		{
			Clean(); User();
			try
			{
				// 2094-03-05 is a Friday: 1 day 6 hours from 20:15, weekends counted, is Sunday 02:15
				Assert.StartsWith("2094-03-07T02:15:00", Due("2094-03-05T20:15:00", 1, 6, "Y", "Y", "Y", "Y", "", "N"));
			}
			finally { Clean(); }
		}

		/// <summary>A flag of "N" leaves those days out: weekends and holidays (sr_special_dates type H) push the date on;
		/// a calendar gives its next date after the start instead.</summary>
		[Fact]
		public void Due_date_skips_weekends_and_holidays_or_follows_the_calendar()
		{
			Clean(); User();
			try
			{
				// Friday + 1 day without Saturday and Sunday is Monday
				Assert.StartsWith("2094-03-08T10:00:00", Due("2094-03-05T10:00:00", 1, 0, "N", "N", "Y", "Y", "", "N"));
				// and with Monday a holiday left out, Tuesday
				Db.Sql("insert into sr_special_dates (special_date, special_name, date_type) values ('2094-03-08', 'ACT holiday', 'H')");
				// Holidays are now left out, so the Monday holiday is skipped as well as the
				// weekend, and the single day lands on Tuesday.
				Assert.StartsWith("2094-03-09T10:00:00", Due("2094-03-05T10:00:00", 1, 0, "N", "N", "N", "Y", "", "N"));
				// The same call with holidays counted: the Monday holiday is an ordinary day, and
				// the result goes back to Monday.
				Assert.StartsWith("2094-03-08T10:00:00", Due("2094-03-05T10:00:00", 1, 0, "N", "N", "Y", "Y", "", "N"));
				// a calendar: its first date after the start, at the start's time, whatever the days
				Db.Sql("insert into sr_cal_dates (cal_code, cal_date) values ('ACTC2', '2094-03-12'), ('ACTC2', '2094-03-10'), ('ACTC2', '2094-03-05')");
				// The calendar's dates are inserted out of order, and the start date is one of
				// them. The expected answer is the earliest date after the start, not the first
				// row inserted and not the start itself. It keeps the start's 14:30, and the 3
				// days are not used.
				Assert.StartsWith("2094-03-10T14:30:00", Due("2094-03-05T14:30:00", 3, 0, "N", "N", "N", "N", "ACTC2", "N"));
				// a failed login gives no date
				var bad = Db.Get(Svc, "ws_calc_due_date", new NameValueCollection { { "user_id", "act_u" }, { "password", "wrong" }, { "assign_datetime", "2094-03-05T10:00:00" }, { "days", "1" }, { "hours", "0" },
					{ "inc_sat", "Y" }, { "inc_sun", "Y" }, { "inc_holidays", "Y" }, { "inc_sholidays", "Y" }, { "calendar", "" }, { "weekend", "N" } });
				// The same request with the wrong password returns an empty reply instead of a
				// date.
				Assert.Equal("", bad.Value);
			}
			finally { Clean(); }
		}

		/// <summary>From a midnight start a holiday is counted once, and only days after the start count.</summary>
		[Fact]
		public void Due_date_from_midnight_skips_a_holiday_once()
		{
			Clean(); User();
			try
			{
				// Sunday midnight + 1 day with Monday a holiday left out is Tuesday
				Db.Sql("insert into sr_special_dates (special_date, special_name, date_type) values ('2094-03-08', 'ACT holiday', 'H')");
				// Saturday and Sunday are counted here, and only the holiday is left out. From
				// Sunday 00:00, one day skips Monday just once and reaches Tuesday 00:00.
				Assert.StartsWith("2094-03-09T00:00:00", Due("2094-03-07T00:00:00", 1, 0, "Y", "Y", "N", "Y", "", "N"));
			}
			finally { Clean(); }
		}

		/// <summary>Weekends are added per whole week: a part week of 4 to 6 days is not rounded up to one more.</summary>
		[Fact]
		public void Due_date_skips_only_the_weekends_in_the_span()
		{
			Clean(); User();
			try
			{
				// Friday + 4 days without Saturday and Sunday is Thursday
				Assert.StartsWith("2094-03-11T10:00:00", Due("2094-03-05T10:00:00", 4, 0, "N", "N", "Y", "Y", "", "N"));
			}
			finally { Clean(); }
		}

		[Fact]
		public void Comment_is_stored_logged_and_noticed_to_the_action_officer()
		{
			Clean(); User();
			try
			{
				// Gives the comment an open action, assigned to ACTU, for the operation to attach
				// it to.
				RequestWithAction(940010, 940011);
				// with an address the notice is sent: no SMTP server is set up, so the mail code logs that and goes on
				Db.Sql("update sr_responsible set mail_id = 'act_u@example.invalid' where responsible_code = 'ACTU'");
				// Only the action officer is to be mailed. t_action is empty, and action_required
				// carries a name rather than a code.
				var r = Get("ws_add_action_comment", "comment_text", "looked at it", "action_id", "940011", "request_id", "940010", "email_act_officer", "Y",
					"email_resp_officer", "N", "email_all_officer", "N", "action_required", "Inspect", "t_action", "");
				Assert.Equal("Success", r.Value);
				// An action comment is stored with key_class 'Y' and key_type 'Notes' under the
				// action id. These differ from the 'A' / 'C' keys of the comment inserted in the
				// remarks test.
				Assert.Equal("looked at it", Db.Scalar("select comment_txt from sr_comments where key_code = 940011 and key_class = 'Y' and key_type = 'Notes' and responsible_code = 'ACTU'"));
				Assert.Equal("looked at it", Db.Scalar("select event_desc from sr_event_det where key_id = 940011 and key_class = 'A' and event_type = 'Comment'"));
				// Only the start of the log text is checked. The rest of the text is not asserted.
				Assert.StartsWith("Action Comment made by ", (string)Db.Scalar("select comments from sr_escalate_log where action_id = 940011 and log_type = 'H' and officer_type = 'A' and responsible_code = 'ACTU'"));
			}
			finally { Clean(); }
		}

		[Fact]
		public void Delete_removes_the_action_and_records_why_on_the_request()
		{
			Clean(); User();
			try
			{
				RequestWithAction(940020, 940021);
				// An event row for the action, which the delete must remove along with the action
				// itself.
				Db.Sql("insert into sr_event_det (key_id, key_class, event_type) values (940021, 'A', 'X')");
				var r = Get("ws_delete_action", "request_id", "940020", "action_id", "940021", "comment_text", "raised twice");
				Assert.Equal("SUCCESS", r.Value);
				Assert.Equal(0L, Convert.ToInt64(Db.Scalar("select count(*) from sr_assigned_to where action_id = 940021")));
				Assert.Equal(0L, Convert.ToInt64(Db.Scalar("select count(*) from sr_event_det where key_id = 940021 and key_class = 'A'")));
				// The reason is stored on the request (key_class 'R'), not on the deleted action.
				// A CR LF separates the fixed text from the reason.
				Assert.Equal("Action 940021 delete reason given was... \r\nraised twice", Db.Scalar("select comment_txt from sr_comments where key_code = 940020 and key_class = 'R' and key_type = 'Delete Action'"));
				Assert.Equal("Action 940021 has been deleted.", Db.Scalar("select comments from sr_escalate_log where request_id = 940020 and log_type = 'N'"));

				// The action is already deleted, and the reason is empty. The reply is the
				// missing-reason message.
				var noReason = Get("ws_delete_action", "request_id", "940020", "action_id", "940021", "comment_text", "");
				Assert.Equal("Please provide a reason for this Delete", noReason.Value);

				// with an SMTP host but no mail_id for the officer the notice mail fails at its send, and the delete goes on
				RequestWithAction(940022, 940023);
				// SetParameter returns a delegate that puts the old value back. It is called in
				// finally so that the shared sr_parameters row is restored even when the assertion
				// fails.
				var restore = Settings.SetParameter("profile_name", "127.0.0.1");
				try { Assert.Equal("SUCCESS", Get("ws_delete_action", "request_id", "940022", "action_id", "940023", "comment_text", "raised twice").Value); }
				finally { restore(); }
				// Even though the notice mail fails, the second action is gone and its log row is
				// written.
				Assert.Equal(0L, Convert.ToInt64(Db.Scalar("select count(*) from sr_assigned_to where action_id = 940023")));
				Assert.Equal("Action 940023 has been deleted.", Db.Scalar("select comments from sr_escalate_log where request_id = 940022 and log_type = 'N'"));
			}
			finally { Clean(); }
		}

		[Fact]
		public void Reopen_puts_a_finalised_action_and_its_request_back_open()
		{
			Clean(); User();
			try
			{
				RequestWithAction(940030, 940031);
				// Finalises the action with outcome ACTDONE and, on the next line, its request, so
				// that the reopen has both to undo.
				Db.Sql("update sr_assigned_to set finalised_ind = 'Y', outcome_code = 'ACTDONE' where action_id = 940031");
				Db.Sql("update sr_requests set finalised_ind = 'Y' where request_id = 940030");
				var r = Get("ws_reopen_action", "request_id", "940030", "action_id", "940031", "action_officer", "ACTU", "comment_text", "not fixed");
				Assert.Equal("SUCCESS", r.Value);
				// Reopening clears the finalised flag, sets status REOPEN, and replaces the
				// earlier outcome ACTDONE with NORESPONSE.
				Assert.Equal("N|REOPEN|NORESPONSE", Db.Scalar("select finalised_ind || '|' || status_code || '|' || outcome_code from sr_assigned_to where action_id = 940031"));
				// The request is put back open together with the action.
				Assert.Equal("N", Db.Scalar("select finalised_ind from sr_requests where request_id = 940030"));
				Assert.Equal("not fixed", Db.Scalar("select comment_txt from sr_comments where key_code = 940031 and key_type = 'Reopen'"));
			}
			finally { Clean(); }
		}

		[Fact]
		public void Resubmit_sets_a_timer_task_for_the_action()
		{
			Clean(); User();
			try
			{
				RequestWithAction(940040, 940041);
				// The resubmit time is sent in ISO form. The message below repeats it as
				// day-month-year with hours and minutes.
				var r = Get("ws_resubmit_action", "request_id", "940040", "action_id", "940041", "resubmit_datetime", "2094-04-02T08:30:00", "comment", "later");
				Assert.Equal("0", Db.Field(r, "ws_status"));
				Assert.Equal("Success - Action 940041 will be resubmitted on 02-04-2094 08:30", Db.Field(r, "ws_message"));
				// Exactly one timer row, with process type N, at the requested time and for this
				// action and request.
				Assert.Equal(1L, Convert.ToInt64(Db.Scalar("select count(*) from sr_timer_tasks where action_id = 940041 and request_id = 940040 and process_type = 'N' and timer_time = '2094-04-02 08:30'")));
			}
			finally { Clean(); }
		}

		[Fact]
		public void Changing_the_due_date_moves_the_action_and_its_timer()
		{
			Clean(); User();
			try
			{
				RequestWithAction(940050, 940051);
				// The new due time is sent in ISO form, and the comments go with the change.
				var r = Get("ws_change_act_due", "request_id", "940050", "action_id", "940051", "new_duedate", "2094-05-06T10:00:00", "comments", "more time");
				Assert.Equal("0", Db.Field(r, "ws_status"));
				// to_char fixes the text of the timestamp, so the comparison does not depend on
				// how the driver formats it.
				Assert.Equal("2094-05-06 10:00:00", Db.Scalar("select to_char(booked_time, 'YYYY-MM-DD HH24:MI:SS') from sr_assigned_to where action_id = 940051"));
				Assert.Equal("more time", Db.Scalar("select comment_txt from sr_comments where key_code = 940051 and key_type = 'Change'"));
			}
			finally { Clean(); }
		}

		[Fact]
		public void Completion_codes_for_an_action_come_with_their_resubmit_flag()
		{
			Clean(); User();
			try
			{
				RequestWithAction(940060, 940061);
				// The task ACTR that RequestWithAction assigns, named Inspect for this service and
				// type.
				Db.Sql("insert into sr_actn_reqd_code (service_code, request_code, function_code, assign_code, assign_name) values ('ACTS', 'ACTT', '', 'ACTR', 'Inspect')");
				// Two active completion codes for ACTR. ACTDONE has note_ind Y and leads to status
				// ACTS1; ACTLATER has a null note_ind and leads to ACTS2.
				Db.Sql("insert into sr_actn_comp_code (service_code, request_code, function_code, assign_code, action_code, action_name, note_ind, status_code, active_ind) values ('ACTS', 'ACTT', '', 'ACTR', 'ACTDONE', 'Done', 'Y', 'ACTS1', 'Y'), ('ACTS', 'ACTT', '', 'ACTR', 'ACTLATER', 'Later', null, 'ACTS2', 'Y')");
				// The resubmit flag each code is expected to carry comes from its status: ACTS1
				// gives N and ACTS2 gives Y.
				Db.Sql("insert into sr_status_types (status_code, status_name, finalised_ind, resubmit_ind) values ('ACTS1', 'Closed', 'Y', 'N'), ('ACTS2', 'Wait', 'N', 'Y')");
				var r = Get("ws_get_action_completed", "request_id", "940060", "action_id", "940061");
				// This is the action's own open flag from RequestWithAction, not the flag of
				// either completion status.
				Assert.Equal("N", Db.Field(r, "finalised_ind"));
				Assert.Equal("Inspect", Db.Field(r, "assign_name"));
				// Each code is joined with its resubmit and note_ind values and then sorted, so
				// the order of the reply does not matter. ACTLATER's null note_ind comes out as an
				// empty field.
				var codes = r.Descendants(Db.Tns + "action_code").Select(e => e.Value + "/" + Db.Field(e.Parent, "resubmit") + "/" + Db.Field(e.Parent, "note_ind")).OrderBy(x => x).ToArray();
				Assert.Equal(new[] { "ACTDONE/N/Y", "ACTLATER/Y/" }, codes);
			}
			finally { Clean(); }
		}

		[Fact]
		public void Next_actions_are_the_profile_steps_after_this_position()
		{
			Clean(); User();
			try
			{
				RequestWithAction(940070, 940071);
				// Both steps follow position 1, but position 2 only after outcome ACTDONE and
				// position 3 only after ACTOTHER. With outcome ACTDONE given, only position 2 is
				// expected back.
				Db.Sql("insert into sr_req_profile (service_code, request_code, function_code, position_no, after_pos_no, after_pos_no_outcome, assign_code, responsible_code, weekend_ind, in_id_no) values ('ACTS', 'ACTT', '', 2, 1, 'ACTDONE', 'ACTR2', 'ACTU', 'N', 0), ('ACTS', 'ACTT', '', 3, 1, 'ACTOTHER', 'ACTR3', 'ACTU', 'N', 0)");
				Db.Sql("insert into sr_actn_reqd_code (service_code, request_code, function_code, assign_code, assign_name) values ('ACTS', 'ACTT', '', 'ACTR2', 'Repair')");
				Db.Sql("insert into sr_actn_comp_code (service_code, request_code, function_code, assign_code, action_code, action_name, status_code, true_false_ind) values ('ACTS', 'ACTT', '', 'ACTR', 'ACTDONE', 'Done', 'ACTS1', 'N')");
				// ACTS1 is not a finalising status, so the reply says that the request stays open.
				Db.Sql("insert into sr_status_types (status_code, status_name, finalised_ind, resubmit_ind) values ('ACTS1', 'Closed', 'N', 'N')");
				var r = Get("ws_get_next_actions", "request_id", "940070", "action_id", "940071", "outcome_code", "ACTDONE", "resubmit_ind", "");
				// Each of these elements wraps a list, so the test reads the children's values,
				// one per next step.
				Assert.Equal(new[] { "ACTR2" }, r.Descendants(Db.Tns + "next_action_code").SelectMany(e => e.Elements()).Select(e => e.Value).ToArray());
				Assert.Equal(new[] { "Repair" }, r.Descendants(Db.Tns + "next_action_name").SelectMany(e => e.Elements()).Select(e => e.Value).ToArray());
				Assert.Equal(new[] { "Tess Tester" }, r.Descendants(Db.Tns + "next_action_officer").SelectMany(e => e.Elements()).Select(e => e.Value).ToArray());
				Assert.Equal("Request will remain open since this action taken does not finalise the Action.", Db.Field(r, "request_status"));
			}
			finally { Clean(); }
		}

		/// <summary>A saved filter: officer ACTU's open actions of service ACTS (fields are |-separated, 1-based).</summary>
		static void Filter(int no)
		{
			// 26 slots, with slot 0 dropped by Skip(1). The joined string has 25 fields, and f[i]
			// is field i counted from 1.
			var f = new string[26];
			for (int i = 0; i < f.Length; i++) f[i] = "";
			f[3] = "ACTU"; f[4] = "N"; f[19] = "ACTS"; f[24] = "N";
			Db.Sql("insert into sr_actn_reqd_code (service_code, request_code, function_code, assign_code, assign_name) values ('ACTS', 'ACTT', '', 'ACTR', 'Inspect')");
			// Gives each of the requests from no to no + 9 a user-fields row. Because it copies
			// from sr_requests, the requests have to be inserted before Filter is called.
			Db.Sql("insert into sr_req_ufields (request_id) select request_id from sr_requests where request_id between ? and ?", no, no + 9);
			// The filter is saved unshared under the same number as the first request, with user
			// act_u as its owner.
			Db.Sql("insert into sr_filters (filter_no, filter_name, filter_data, filter_share, group_code, user_id) values (?, 'ACTF', ?, 'N', '', 'act_u')", no, string.Join("|", f.Skip(1)));
		}

		[Fact]
		public void Intray_lists_the_officers_open_actions_by_filter()
		{
			Clean(); User();
			try
			{
				RequestWithAction(940080, 940081);
				RequestWithAction(940082, 940083);
				// The second action is finalised, so only the first should pass the filter's open
				// condition.
				Db.Sql("update sr_assigned_to set finalised_ind = 'Y' where action_id = 940083");
				Filter(940080);
				// Both date bounds are 1900-01-01.
				var r = Get("ws_get_action_intray", "data_group", "", "filter_no", "940080", "from_date", "1900-01-01", "to_date", "1900-01-01");
				// Only ids starting with 94 are kept, so that actions already in the database from
				// elsewhere do not change the result.
				var ids = r.Descendants(Db.Tns + "action_id").Select(e => e.Value).Where(v => v.StartsWith("94")).ToArray();
				Assert.Equal(new[] { "940081" }, ids);
				var row = r.Descendants(Db.Tns + "action_id").First(e => e.Value == "940081").Parent;
				Assert.Equal("940080", Db.Field(row, "request_id"));
			}
			finally { Clean(); }
		}

		[Fact]
		public void Intray_v5_lists_the_callers_unfinished_actions_by_preset()
		{
			Clean(); User();
			try
			{
				RequestWithAction(940090, 940091);
				RequestWithAction(940092, 940093);
				Db.Sql("update sr_assigned_to set finalised_ind = 'Y' where action_id = 940093");
				Filter(940090);
				// filter 0 takes a named preset instead of a saved filter: the caller's own unfinished actions
				var r = Get("ws_get_action_intray_v5", "data_group", "", "filter_no", "0", "from_date", "1900-01-01", "to_date", "1900-01-01", "filter_name", "my unfinished");
				var ids = r.Descendants(Db.Tns + "action_id").Select(e => e.Value).Where(v => v.StartsWith("94")).ToArray();
				Assert.Equal(new[] { "940091" }, ids);
			}
			finally { Clean(); }
		}
	
		/// <summary>Completion setup: working hours 08:00-17:00 Monday to Friday, calendar ACTC of Mon 6 - Wed 8 Jan 2020
		/// for the action's position, completion code ACTDONE giving status ACTS1 (finalised), action assigned Mon 09:00.</summary>
		static void CompletionSetup(int req, int act, string due)
		{
			// Working hours, one 'W' row per weekday from 08:00 to 17:00. That gives 9 hours a
			// day, the figure the worked minutes in the next tests rest on. The rows' date lies in
			// the span Clean deletes.
			foreach (var d in new[] { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday" })
				Db.Sql("insert into sr_special_dates (special_date, special_name, date_type, from_time, to_time) values ('2094-12-31', ?, 'W', '2094-12-31 08:00', '2094-12-31 17:00')", d);
			// Calendar ACTC covers three consecutive days, Monday to Wednesday.
			Db.Sql("insert into sr_cal_dates (cal_code, cal_date) values ('ACTC', '2020-01-06'), ('ACTC', '2020-01-07'), ('ACTC', '2020-01-08')");
			Db.Sql("insert into sr_actn_comp_code (service_code, request_code, function_code, assign_code, action_code, action_name, status_code, active_ind) values ('ACTS', 'ACTT', '', 'ACTR', 'ACTDONE', 'Done', 'ACTS1', 'Y')");
			Db.Sql("insert into sr_status_types (status_code, status_name, finalised_ind) values ('ACTS1', 'Closed', 'Y')");
			RequestWithAction(req, act);
			// Position 1 of the request gets calendar ACTC, and Saturdays, Sundays, holidays and
			// special holidays are all left out.
			Db.Sql("insert into sr_req_manual_act (request_id, position_no, cal_code, include_sat, include_sun, include_hols, include_shols) values (?, 1, 'ACTC', 'N', 'N', 'N', 'N')", req);
			// Moves the assignment to the Monday 09:00 of the calendar and the due time to due.
			// due is passed twice because the statement has two placeholders: one cast down to a
			// date for booked_date, and one to a timestamp for booked_time.
			Db.Sql("update sr_assigned_to set assign_date = '2020-01-06', assign_time = '2020-01-06 09:00', booked_date = ?::timestamp::date, booked_time = ?::timestamp where action_id = ?", due, due, act);
		}


		/// <summary>
		/// Completes one action over SOAP with code ACTDONE and the comment "all done", and returns
		/// only ws_status. The XML is built by plain string joining, so when has to be text that
		/// needs no escaping, such as an ISO date and time.
		/// </summary>
		static string Complete(int req, int act, string when) =>
			Db.Field(Db.Soap(Svc, "ws_complete_action", "<user_id>act_u</user_id><password>pw</password><action_id>" + act + "</action_id><request_id>" + req + "</request_id>" +
				"<completed_code>ACTDONE</completed_code><comments>all done</comments><completed_date>" + when + "</completed_date>"), "ws_status");

		[Fact]
		public void Completing_an_action_finalises_it_its_request_and_the_statistics()
		{
			Clean(); User();
			try
			{
				CompletionSetup(940100, 940101, "2020-01-07 17:00");
				// Completed on Wednesday at 10:00, after the Tuesday 17:00 due time.
				Assert.Equal("0", Complete(940100, 940101, "2020-01-08T10:00:00"));
				// in_time_ind is N because completion came after the due time, and outcome_time is
				// the completed_date that was sent.
				Assert.Equal("ACTDONE|Y|ACTS1|N|2020-01-08 10:00", Db.Scalar("select outcome_code || '|' || finalised_ind || '|' || status_code || '|' || in_time_ind || '|' || to_char(outcome_time, 'YYYY-MM-DD HH24:MI') from sr_assigned_to where action_id = 940101"));
				// The completion comment is stored as a 'Notes' comment under the action id.
				Assert.Equal("all done", Db.Scalar("select comment_txt from sr_comments where key_code = 940101 and key_type = 'Notes'"));
				Assert.Equal("Details Completed", Db.Scalar("select event_desc from sr_event_det where key_id = 940101 and key_class = 'A' and event_type = 'Detail'"));
				// the last open action done: the request is finalised too
				Assert.Equal("Y|FINALISED", Db.Scalar("select finalised_ind || '|' || status_code from sr_requests where request_id = 940100"));
				Assert.Equal("Request Finalised", Db.Scalar("select event_desc from sr_event_det where key_id = 940100 and key_class = 'R'"));
				// statistics: the action counted closed for its task and officer on its assign date
				Assert.Equal(1, Convert.ToInt32(Db.Scalar("select closed_no from sr_sum_action where service_code = 'ACTS' and action_code = 'ACTR' and sum_date = '2020-01-06'")));
				Assert.Equal(1, Convert.ToInt32(Db.Scalar("select closed_no from sr_sum_officer where service_code = 'ACTS' and officer_code = 'ACTU' and officer_type = 'A' and sum_date = '2020-01-06'")));
				Assert.Equal(1, Convert.ToInt32(Db.Scalar("select closed_no from sr_sum_outcome where service_code = 'ACTS' and outcome_code = 'ACTDONE'")));
			}
			finally { Clean(); }
		}

		/// <summary>Over and under time are working minutes between due and completion on the action's calendar (ACTC:
		/// Mon 6 - Wed 8 Jan 2020, Mon 1 - Tue 2 Mar 2094; 08:00-17:00). The action row is still open while the times are
		/// worked out, so the end is "now", which the calendar brings back to its last date before today (Wed 8 Jan 2020
		/// 17:00); calendar days are counted whole from the first to the last date.</summary>
		[Fact]
		public void Completion_time_is_over_after_the_due_date_and_under_before_it()
		{
			Clean(); User();
			try
			{
				// Two more ACTC dates far after the first three. The second action's "now" is
				// moved forward to these, giving it a start before its due time.
				Db.Sql("insert into sr_cal_dates (cal_code, cal_date) values ('ACTC', '2094-03-01'), ('ACTC', '2094-03-02')");
				CompletionSetup(940110, 940111, "2020-01-07 17:00");
				Assert.Equal("0", Complete(940110, 940111, "2020-01-08T10:00:00"));
				// over: Tue 17:00-17:00 (0) + Wed 08:00-17:00 + whole days Tue and Wed = 3 x 9 h = 1620 min
				Assert.Equal("N|1620|0", Db.Scalar("select in_time_ind || '|' || over_hrs || '|' || under_hrs from sr_assigned_to where action_id = 940111"));
				var taken = Convert.ToInt32(Db.Scalar("select taken_hrs from sr_assigned_to where action_id = 940111"));
				// The upper bound leaves room for the part days, because "now" changes from run to
				// run.
				Assert.InRange(taken, 1620, 2640); // Mon-Wed whole days, plus the part days from 09:00 Mon and to "now"

				// A second request with its own manual step on calendar ACTC, so that its action
				// is timed on the same calendar.
				Db.Sql("insert into sr_requests (request_id, service_code, request_code, function_code, responsible_code, finalised_ind) values (940112, 'ACTS', 'ACTT', '', 'ACTU', 'N')");
				Db.Sql("insert into sr_req_manual_act (request_id, position_no, cal_code, include_sat, include_sun, include_hols, include_shols) values (940112, 1, 'ACTC', 'N', 'N', 'N', 'N')");
				// Assigned on the Monday and due at Tuesday 12:00 of the later calendar pair.
				Db.Sql("insert into sr_assigned_to (action_id, request_id, responsible_code, reason_assigned, position_no, finalised_ind, status_code, action_format, assign_date, assign_time, booked_date, booked_time) values (940113, 940112, 'ACTU', 'ACTR', 1, 'N', 'ACTS', 'D', '2020-01-06', '2020-01-06 09:00', '2094-03-02', '2094-03-02 12:00')");
				// Completed before that due time, so it is expected in time.
				Assert.Equal("0", Complete(940112, 940113, "2020-01-07T10:00:00"));
				// under: from "now" (next calendar date Mon 1 Mar 2094 08:00) to due Tue 12:00: 9 h + 4 h + whole days Mon and Tue 2 x 9 h = 1860 min
				Assert.Equal("Y|0|1860", Db.Scalar("select in_time_ind || '|' || over_hrs || '|' || under_hrs from sr_assigned_to where action_id = 940113"));
			}
			finally { Clean(); }
		}

		[Fact]
		public void Request_of_a_function_without_override_is_timed_on_the_type_profile()
		{
			Clean(); User();
			try
			{
				// The same working-hour rows as CompletionSetup, added here because this test does
				// not call it.
				foreach (var d in new[] { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday" })
					Db.Sql("insert into sr_special_dates (special_date, special_name, date_type, from_time, to_time) values ('2094-12-31', ?, 'W', '2094-12-31 08:00', '2094-12-31 17:00')", d);
				Db.Sql("insert into sr_actn_comp_code (service_code, request_code, function_code, assign_code, action_code, action_name, status_code, active_ind) values ('ACTS', 'ACTT', '', 'ACTR', 'ACTDONE', 'Done', 'ACTS1', 'Y')");
				Db.Sql("insert into sr_status_types (status_code, status_name, finalised_ind) values ('ACTS1', 'Closed', 'Y')");
				RequestWithAction(940140, 940141);
				// function ACTF does not override: its profile is the type's, kept under an empty function code
				Db.Sql("update sr_requests set function_code = 'ACTF', booked_date = '2094-03-10', booked_time = '2094-03-10 17:00' where request_id = 940140");
				// Function ACTF exists with override flag N.
				Db.Sql("insert into sr_request_fncts (service_code, request_code, function_code, function_name, oride_ind) values ('ACTS', 'ACTT', 'ACTF', 'Fn', 'N')");
				// The only profile row for the type is under the empty function code. It has zero
				// response time and skip_time_taken R.
				Db.Sql("insert into sr_req_profile (service_code, request_code, function_code, position_no, assign_code, skip_time_taken, response_days, response_hrs, response_mins) values ('ACTS', 'ACTT', '', 1, 'ACTR', 'R', 0, 0, 0)");
				Assert.Equal("0", Complete(940140, 940141, "2094-03-02T10:00:00"));
				// done well before the request's booked time: in time, with the action's time taken
				Assert.Equal("Y|Y|true", Db.Scalar("select r.finalised_ind || '|' || r.in_time_ind || '|' || (r.taken_hrs = a.taken_hrs and a.taken_hrs > 0) from sr_requests r join sr_assigned_to a on a.request_id = r.request_id where r.request_id = 940140"));
			}
			finally { Clean(); }
		}

		[Fact]
		public void Bulk_completion_completes_each_action_and_reports_the_failures()
		{
			Clean(); User();
			try
			{
				CompletionSetup(940120, 940121, "2020-01-07 17:00");
				// A second open action on the same request and position, also due on Tuesday at
				// 17:00.
				Db.Sql("insert into sr_assigned_to (action_id, request_id, responsible_code, reason_assigned, position_no, finalised_ind, status_code, action_format, assign_date, assign_time, booked_date, booked_time) values (940122, 940120, 'ACTU', 'ACTR', 1, 'N', 'ACTS', 'D', '2020-01-06', '2020-01-06 09:00', '2020-01-07', '2020-01-07 17:00')");
				// The action_id and request_id lists are paired by position: each action id is
				// completed against the request id at the same index. The third pair names an
				// action that does not exist.
				var r = Db.Soap(Svc, "ws_bulk_complete_actions", "<user_id>act_u</user_id><password>pw</password><action_complete>" +
					"<action_id><long>940121</long><long>940122</long><long>940129</long></action_id><request_id><long>940120</long><long>940120</long><long>940120</long></request_id>" +
					"<completed_code>ACTDONE</completed_code><comments></comments><completed_date>2020-01-07T10:00:00</completed_date></action_complete>");
				// Both real actions are completed before their Tuesday 17:00 due time, so both are
				// in time.
				Assert.Equal("ACTDONE|Y|Y", Db.Scalar("select outcome_code || '|' || finalised_ind || '|' || in_time_ind from sr_assigned_to where action_id = 940121"));
				Assert.Equal("ACTDONE|Y|Y", Db.Scalar("select outcome_code || '|' || finalised_ind || '|' || in_time_ind from sr_assigned_to where action_id = 940122"));
				// 940129 does not exist: its error is reported, the others stay done
				Assert.Equal("-1", Db.Field(r, "ws_status"));
				Assert.Equal("One or more action updates failed! Action:940129 Error: Error - retrieving action", Db.Field(r, "ws_message"));
			}
			finally { Clean(); }
		}

		[Fact]
		public void New_action_is_added_to_the_request_with_its_manual_step()
		{
			Clean(); User();
			try
			{
				RequestWithAction(940130, 940131);
				// A request type with a normal response of 2 days and all the include flags N.
				Db.Sql("insert into sr_request_types (service_code, request_code, request_name, normal_response, normal_hours, normal_mins, include_sat, include_sun, include_hols, include_shols, weekend_ind, priority_code) values ('ACTS', 'ACTT', 'Act type', 2, 0, 0, 'N', 'N', 'N', 'N', 'N', 'ACTP')");
				Db.Sql("insert into sr_actn_reqd_code (service_code, request_code, function_code, assign_code, assign_name) values ('ACTS', 'ACTT', '', 'ACTR2', 'Repair')");
				// Adds an action for task ACTR2, due at 15:00, assigned to ACTU, with no mail.
				var r = Get("ws_add_new_action", "request_id", "940130", "action_reqd_code", "ACTR2", "due_date", "2094-03-09T15:00:00", "reason", "needs repair", "send_email", "N", "officer", "ACTU");
				// Compared in upper case, because only the word matters; the reply text is shown
				// when the check fails.
				Assert.True("SUCCESS" == r.Value.ToUpper(), r.Value);
				// The new action's id is not known in advance, so it is looked up through its task
				// code on the request.
				var id = Convert.ToInt32(Db.Scalar("select action_id from sr_assigned_to where request_id = 940130 and reason_assigned = 'ACTR2'"));
				Assert.Equal("ACTU|N", Db.Scalar("select responsible_code || '|' || finalised_ind from sr_assigned_to where action_id = ?", id));
				// The new action's manual step records the task, the officer and the due time that
				// was given.
				Assert.Equal("ACTR2|ACTU|2094-03-09 15:00", Db.Scalar("select assign_code || '|' || responsible_code || '|' || to_char(response_time, 'YYYY-MM-DD HH24:MI') from sr_req_manual_act where request_id = 940130 and action_id = ?", id));
				// The reason is stored as the new action's 'Notes' comment.
				Assert.Equal("needs repair", Db.Scalar("select comment_txt from sr_comments where key_code = ? and key_type = 'Notes'", id));
			}
			finally { Clean(); }
		}

		/// <summary>A new action's escalations are timed one after another from its due time, also past midnight.</summary>
		[Fact]
		public void New_action_times_its_escalations_one_after_another()
		{
			Clean(); User();
			try
			{
				RequestWithAction(940190, 940191);
				Db.Sql("insert into sr_request_types (service_code, request_code, request_name, normal_response, normal_hours, normal_mins, include_sat, include_sun, include_hols, include_shols, weekend_ind, priority_code) values ('ACTS', 'ACTT', 'Act type', 2, 0, 0, 'N', 'N', 'N', 'N', 'N', 'ACTP')");
				// first escalation 10 hours after the due time, the second 1 hour after that
				Db.Sql("insert into sr_actn_reqd_code (service_code, request_code, function_code, assign_code, assign_name, if_over_days, if_over_hrs, if_under_days, if_under_hrs, escalation_ind, esc2_over_days, esc2_over_hrs, esc2_esc_ind, esc3_esc_ind, esc4_esc_ind, esc5_esc_ind) values ('ACTS', 'ACTT', '', 'ACTR2', 'Repair', 0, 10, 0, 0, 'Y', 0, 1, 'Y', 'N', 'N', 'N')");
				var r = Get("ws_add_new_action", "request_id", "940190", "action_reqd_code", "ACTR2", "due_date", "2094-03-09T15:00:00", "reason", "needs repair", "send_email", "N", "officer", "ACTU");
				Assert.True("SUCCESS" == r.Value.ToUpper(), r.Value);
				// Timer rows of type T are left out. Due at 15:00 plus 10 hours is 01:00 the next
				// day, and the second escalation comes one hour after that, at 02:00. These timer
				// times confirm the second escalation is counted from the first, not from the due
				// time.
				Assert.Equal("O|2094-03-10 01:00;2|2094-03-10 02:00", Db.Scalar("select string_agg(process_type || '|' || to_char(timer_time, 'YYYY-MM-DD HH24:MI'), ';' order by timer_time) from sr_timer_tasks where request_id = 940190 and process_type <> 'T'"));
			}
			finally { Clean(); }
		}

		[Fact]
		public void New_action_takes_its_settings_from_the_profile_row_of_its_action_code()
		{
			Clean(); User();
			try
			{
				RequestWithAction(940170, 940171);
				// The type's priority is ACTQ. The profile row below gives ACTP, so the expected
				// ACTP shows that the profile row's priority is the one the new action takes.
				Db.Sql("insert into sr_request_types (service_code, request_code, request_name, normal_response, normal_hours, normal_mins, include_sat, include_sun, include_hols, include_shols, weekend_ind, priority_code) values ('ACTS', 'ACTT', 'Act type', 2, 0, 0, 'N', 'N', 'N', 'N', 'N', 'ACTQ')");
				Db.Sql("insert into sr_actn_reqd_code (service_code, request_code, function_code, assign_code, assign_name) values ('ACTS', 'ACTT', '', 'ACTR2', 'Repair')");
				// The profile row for task ACTR2, carrying the calendar, format, priority and
				// client-notice settings that the new step is expected to copy.
				Db.Sql("insert into sr_req_profile (service_code, request_code, function_code, position_no, after_pos_no, assign_code, responsible_code, response_days, response_hrs, response_mins, include_sat, include_sun, include_hols, include_shols, weekend_ind, cal_code, action_format, priority_code, notify_client, in_id_no) values ('ACTS', 'ACTT', '', 1, 0, 'ACTR2', 'ACTU', 3, 0, 0, 'N', 'N', 'N', 'N', 'N', 'ACTC', 'F', 'ACTP', 'Y', 0)");
				var r = Get("ws_add_new_action", "request_id", "940170", "action_reqd_code", "ACTR2", "due_date", "2094-03-09T15:00:00", "reason", "", "send_email", "N", "officer", "ACTU");
				Assert.True("SUCCESS" == r.Value.ToUpper(), r.Value);
				Assert.Equal("ACTC|F|ACTP|Y", Db.Scalar("select cal_code || '|' || action_format || '|' || priority_code || '|' || notify_client from sr_req_manual_act where request_id = 940170 and assign_code = 'ACTR2'"));
			}
			finally { Clean(); }
		}

		[Fact]
		public void Manual_action_is_created_for_the_officer_on_the_request()
		{
			Clean(); User();
			try
			{
				RequestWithAction(940140, 940141);
				Db.Sql("insert into sr_request_types (service_code, request_code, request_name, normal_response, normal_hours, normal_mins, include_sat, include_sun, include_hols, include_shols, weekend_ind) values ('ACTS', 'ACTT', 'Act type', 2, 0, 0, 'N', 'N', 'N', 'N', 'N')");
				// ACTR2 is allowed as a manual action (allow_man_ind Y) and is active.
				Db.Sql("insert into sr_actn_reqd_code (service_code, request_code, function_code, assign_code, assign_name, allow_man_ind, active_ind) values ('ACTS', 'ACTT', '', 'ACTR2', 'Repair', 'Y', 'Y')");
				// The profile's only step is position 1.
				Db.Sql("insert into sr_req_profile (service_code, request_code, function_code, position_no, after_pos_no, assign_code, responsible_code, weekend_ind, in_id_no) values ('ACTS', 'ACTT', '', 1, 0, 'ACTR', 'ACTU', 'N', 0)");
				// A date with no time is sent as the due date, and reopen is the text "false".
				var r = Get("ws_create_manual_action", "request_id", "940140", "action_required", "ACTR2", "officer_assigned", "ACTU", "due_date", "2094-03-09", "email_officer", "N", "comment_text", "by hand", "reopen", "false");
				Assert.True(Db.Field(r, "ws_status") == "0", r.ToString());
				var id = Convert.ToInt32(Db.Scalar("select action_id from sr_assigned_to where request_id = 940140 and reason_assigned = 'ACTR2'"));
				// due on the given date: the manual step after the profile's last one says so (its trigger given as '')
				Assert.Equal("ACTU|N|11|2094-03-09", Db.Scalar("select responsible_code || '|' || finalised_ind || '|' || position_no || '|' || to_char(booked_time, 'YYYY-MM-DD') from sr_assigned_to where action_id = ?", id));
				// A '' given for a datetime column is stored as 1900-01-01 (see
				// SqlRewrite.Blanks), which is why trigger_date reads 1900-01-01 00:00.
				Assert.Equal("2094-03-09|1900-01-01 00:00", Db.Scalar("select to_char(response_date, 'YYYY-MM-DD') || '|' || to_char(trigger_date, 'YYYY-MM-DD HH24:MI') from sr_req_manual_act where request_id = 940140 and position_no = 11"));
			}
			finally { Clean(); }
		}

		[Fact]
		public void Reassigning_moves_the_action_to_the_new_officer()
		{
			Clean(); User();
			// A second officer to reassign to. Clean removes only ACT-coded rows in other tables,
			// so this user's sr_responsible and pb_user rows are deleted in finally.
			Db.AddUser("act_v", "pw2", "ACTV");
			try
			{
				RequestWithAction(940150, 940151);
				// ACTV's division and department, which the reassigned action is expected to take.
				Db.Sql("update sr_responsible set div_code = 'ACTD', dep_code = 'ACTP' where responsible_code = 'ACTV'");
				var r = Get("ws_reassign_action", "action_id", "940151", "request_id", "940150", "new_officer", "ACTV", "reassign_type", "S", "reassign_to_type", "O",
					"email_responsible_officer", "N", "email_old_action_officer", "N", "email_new_action_officer", "N", "reason", "on leave");
				Assert.Equal("SUCCESS", r.Value);
				// After the move, the action has ACTV's officer code, division and department, and
				// posted_ind N.
				Assert.Equal("ACTV|ACTD|ACTP|N", Db.Scalar("select responsible_code || '|' || div_code || '|' || dep_code || '|' || posted_ind from sr_assigned_to where action_id = 940151"));

				// ACTV already holds the action, so the same request is refused with an error.
				var same = Get("ws_reassign_action", "action_id", "940151", "request_id", "940150", "new_officer", "ACTV", "reassign_type", "S", "reassign_to_type", "O",
					"email_responsible_officer", "N", "email_old_action_officer", "N", "email_new_action_officer", "N", "reason", "again");
				Assert.Equal("Error - Reassigning action to the same person.", same.Value);
			}
			finally { Clean(); Db.Sql("delete from sr_responsible where responsible_code = 'ACTV'"); Db.Sql("delete from pb_user where login_id = 'act_v'"); }
		}

		[Fact]
		public void Reassigning_all_actions_of_a_request_keeps_one_active_history_row_per_action()
		{
			Clean(); User();
			Db.AddUser("act_v", "pw2", "ACTV");
			try
			{
				RequestWithAction(940180, 940181);
				// A second open action on the same request, at position 2 and assigned to ACTU.
				Db.Sql("insert into sr_assigned_to (action_id, request_id, responsible_code, reason_assigned, position_no, finalised_ind, status_code, action_format, assign_date, assign_time, booked_date, booked_time) values (940182, 940180, 'ACTU', 'ACTR', 2, 'N', 'ACTS', 'D', '2094-03-01', '2094-03-01 09:00', '2094-03-03', '2094-03-03 17:00')");
				// Reassign type A, given one action id, is expected to move every open action of
				// the request.
				var r = Get("ws_reassign_action", "action_id", "940181", "request_id", "940180", "new_officer", "ACTV", "reassign_type", "A", "reassign_to_type", "O",
					"email_responsible_officer", "N", "email_old_action_officer", "N", "email_new_action_officer", "N", "reason", "on leave");
				Assert.Equal("SUCCESS", r.Value);
				// One row per action, old officer to new, each active. The rows are ordered by
				// action id so that the joined text is fixed.
				Assert.Equal("940181:ACTU>ACTV:Y,940182:ACTU>ACTV:Y", Db.Scalar("select string_agg(action_id || ':' || old_responsible || '>' || new_responsible || ':' || active_ind, ',' order by action_id) from sr_new_reassign where request_id = 940180"));
			}
			finally { Clean(); Db.Sql("delete from sr_responsible where responsible_code = 'ACTV'"); Db.Sql("delete from pb_user where login_id = 'act_v'"); }
		}

		[Fact]
		public void Triggering_a_dependant_manual_step_creates_its_action()
		{
			Clean(); User();
			try
			{
				RequestWithAction(940160, 940161);
				// An untriggered manual step, position 2 after position 1, with a blank priority
				// and a one-day response.
				Db.Sql("insert into sr_req_manual_act (request_id, position_no, assign_code, responsible_code, mail_notify, priority_code, response_days, response_hrs, include_sat, include_sun, include_hols, include_shols, action_format, weekend_ind, after_pos_no) values (940160, 2, 'ACTR2', 'ACTU', 'N', '', 1, 0, 'N', 'N', 'N', 'N', 'D', 'N', 1)");
				// the step's blank priority takes the default priority of sr_parameters
				var restore = Settings.SetParameter("priority_code", "ACTP");
				// Declared outside the try, so the reply can still be read after finally has
				// restored the parameter.
				XElement r;
				try
				{
					// The position and type arrays are empty, and the single step is named by
					// act_type M and position_no 2.
					r = Db.Soap(Svc, "ws_triggerdependant_action", "<user_id>act_u</user_id><password>pw</password><request_id>940160</request_id><action_id>940161</action_id>" +
						"<resp_officer>ACTU</resp_officer><bypass>N</bypass><position_no_arr/><action_type_arr/>" +
						"<act_type>M</act_type><position_no>2</position_no><officer_type>K</officer_type><due_datetime>2094-03-10T12:00:00</due_datetime>");
				}
				finally { restore(); }
				Assert.Equal("0", Db.Field(r, "ws_status"));
				// Exactly one new action is expected, because string_agg would join any second row
				// with a semicolon. It is at position 2 after position 1, open with outcome
				// NORESPONSE, due at the time that was sent, and carries the default priority.
				Assert.Equal("ACTU|N|2|1|OPEN|NORESPONSE|2094-03-10 12:00|ACTP", Db.Scalar("select string_agg(responsible_code || '|' || finalised_ind || '|' || position_no || '|' || after_pos_no || '|' || status_code || '|' || outcome_code || '|' || to_char(booked_time, 'YYYY-MM-DD HH24:MI') || '|' || priority_code, ';') from sr_assigned_to where request_id = 940160 and reason_assigned = 'ACTR2'"));
			}
			finally { Clean(); }
		}

		/// <summary>An active reassignment of code I sends the new step to the officer who recorded the request.</summary>
		[Fact]
		public void Triggering_a_step_follows_an_active_reassignment()
		{
			Clean(); User();
			try
			{
				RequestWithAction(940170, 940171);
				// ACTV is set only as the officer who recorded the request; no user is registered
				// for that code.
				Db.Sql("update sr_requests set received_by = 'ACTV' where request_id = 940170");
				Db.Sql("insert into sr_req_manual_act (request_id, position_no, assign_code, responsible_code, mail_notify, priority_code, response_days, response_hrs, include_sat, include_sun, include_hols, include_shols, action_format, weekend_ind, after_pos_no) values (940170, 2, 'ACTR2', 'ACTU', 'N', '', 1, 0, 'N', 'N', 'N', 'N', 'D', 'N', 1)");
				Db.Sql("insert into sr_new_reassign (request_id, action_id, reassign_type, reassign_code, old_responsible, active_ind) values (940170, 940171, 'A', 'I', 'ACTU', 'Y')");
				var r = Db.Soap(Svc, "ws_triggerdependant_action", "<user_id>act_u</user_id><password>pw</password><request_id>940170</request_id><action_id>940171</action_id>" +
					"<resp_officer>ACTU</resp_officer><bypass>N</bypass><position_no_arr/><action_type_arr/>" +
					"<act_type>M</act_type><position_no>2</position_no><officer_type>K</officer_type><due_datetime>2094-03-10T12:00:00</due_datetime>");
				Assert.Equal("0", Db.Field(r, "ws_status"));
				// The step names ACTU, but the active reassignment sends the new action to ACTV
				// instead.
				Assert.Equal("ACTV", Db.Scalar("select string_agg(responsible_code, ';') from sr_assigned_to where request_id = 940170 and reason_assigned = 'ACTR2'"));
			}
			finally { Clean(); Db.Sql("delete from sr_new_reassign where request_id = 940170"); }
		}

		/// <summary>Escalation offsets add up level after level, also when one wraps past midnight.</summary>
		[Fact]
		public void Triggering_a_step_times_its_escalations_one_after_another()
		{
			Clean(); User();
			try
			{
				RequestWithAction(940180, 940181);
				Db.Sql("insert into sr_req_manual_act (request_id, position_no, assign_code, responsible_code, mail_notify, priority_code, response_days, response_hrs, include_sat, include_sun, include_hols, include_shols, action_format, weekend_ind, after_pos_no) values (940180, 2, 'ACTR2', 'ACTU', 'N', '', 1, 0, 'N', 'N', 'N', 'N', 'D', 'N', 1)");
				// first escalation 13 hours after the due time, the second 1 hour after that
				Db.Sql("insert into sr_actn_reqd_code (service_code, request_code, function_code, assign_code, assign_name, if_over_days, if_over_hrs, if_under_days, if_under_hrs, escalation_ind, esc2_over_days, esc2_over_hrs, esc2_esc_ind, esc3_esc_ind, esc4_esc_ind, esc5_esc_ind) values ('ACTS', 'ACTT', '', 'ACTR2', 'Repair', 0, 13, 0, 0, 'Y', 0, 1, 'Y', 'N', 'N', 'N')");
				var r = Db.Soap(Svc, "ws_triggerdependant_action", "<user_id>act_u</user_id><password>pw</password><request_id>940180</request_id><action_id>940181</action_id>" +
					"<resp_officer>ACTU</resp_officer><bypass>N</bypass><position_no_arr/><action_type_arr/>" +
					"<act_type>M</act_type><position_no>2</position_no><officer_type>K</officer_type><due_datetime>2094-03-10T12:00:00</due_datetime>");
				Assert.Equal("0", Db.Field(r, "ws_status"));
				// The second escalation is counted from the first, not from the due time. Due at
				// 12:00 plus 13 hours is 01:00 the next day, and one hour later is 02:00.
				Assert.Equal("O|2094-03-11 01:00;2|2094-03-11 02:00", Db.Scalar("select string_agg(process_type || '|' || to_char(timer_time, 'YYYY-MM-DD HH24:MI'), ';' order by timer_time) from sr_timer_tasks where request_id = 940180 and process_type <> 'T'"));
			}
			finally { Clean(); }
		}
	}
}
