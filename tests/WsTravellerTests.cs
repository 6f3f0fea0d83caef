// ws_traveller operations through the host's dispatch, on rows each test inserts (and deletes) in the main database.
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Traveller.Tests
{
	/// <summary>
	/// Runs the ws_traveller web operations end to end. Each test seeds rows in the main database
	/// through Sql and, where needed, in the property database through Prop. It then calls one
	/// operation as a logged-in user, reads named fields from the XML reply, and removes its rows
	/// in a finally block. Most calls go through Call with the fixed login trv_t, so every such
	/// test first runs AddUser, or AddUserWithRights, to put that login in the security group the
	/// test needs. Setup helpers delete before they insert, so rows left by an aborted run do not
	/// clash with the new keys. The xUnit "host" collection stops these tests from running in
	/// parallel with other classes in that collection, which the shared codes such as TRVT and TRVW
	/// depend on.
	/// </summary>
	[Collection("host")]
	public class WsTravellerTests
	{
		/// <summary>
		/// Every element the tests look up in a reply is matched by this namespace plus a local
		/// name. A bare name would match no reply element.
		/// </summary>
		static readonly XNamespace Tns = Db.Tns;

		/// <summary>
		/// Values fill the '?' placeholders in order, as in ClearNotes, where one id fills the
		/// single placeholder of each delete.
		/// </summary>
		static void Sql(string sql, params object[] values) => Db.Sql(sql, values);
		/// <summary>
		/// Each test calls this again for trv_t with its own security group, so the tests rely on
		/// it working when the login already exists from an earlier test.
		/// </summary>
		static void AddUser(string user, string pass, string code, string securityGroup) => Db.AddUser(user, pass, code, securityGroup);
		/// <summary>
		/// Every request goes to the ws_traveller service; op picks the operation and the query
		/// carries the login and the operation's arguments.
		/// </summary>
		static XElement Get(string op, NameValueCollection query) => Db.Get("ws_traveller", op, query);
		static string Field(XElement e, string name) => Db.Field(e, name);

		/// <summary>
		/// Officer details must report the division name from the officer's div_code and count only
		/// the officer's unfinished requests. The finalised request 990102 is left out, so
		/// request_count is 1. A wrong password for the same login must give ws_status -1 and no
		/// data.
		/// </summary>
		[Fact]
		public void Officer_details_give_the_officer_his_division_and_his_open_requests()
		{
			// The login's code TRVOD is also the responsible_code that the update below changes,
			// so the officer row must already exist when that update runs. Otherwise the update
			// matches nothing and the telephone and division assertions fail.
			AddUser("trv_od", "pw1", "TRVOD", "ADMIN");
			// The delete runs first so a division row left by an earlier aborted run cannot make
			// the insert fail on a duplicate code.
			Sql("delete from sr_div_codes where div_code = 'TRVD'");
			Sql("insert into sr_div_codes (div_code, div_name) values ('TRVD', 'Traveller Division')");
			Sql("update sr_responsible set div_code = 'TRVD', telephone = '5550101' where responsible_code = 'TRVOD'");
			Sql("delete from sr_requests where request_id in (990101, 990102)");
			// One request is open ('N') and one is finalised ('Y'), both for TRVOD. The expected
			// request_count of 1 therefore shows the count filters on finalised_ind.
			Sql("insert into sr_requests (request_id, responsible_code, finalised_ind) values (990101, 'TRVOD', 'N'), (990102, 'TRVOD', 'Y')");
			try
			{
				var r = Get("ws_get_officer_details", new NameValueCollection { { "user_id", "trv_od" }, { "password", "pw1" }, { "officer_code", "TRVOD" } });
				// The surname is not set anywhere in this test, so it comes from the officer row
				// that AddUser makes for TRVOD.
				Assert.Equal("Tester", Field(r, "surname"));
				Assert.Equal("5550101", Field(r, "telephone"));
				Assert.Equal("Traveller Division", Field(r, "div_name"));
				Assert.Equal("1", Field(r, "request_count"));

				// Only the password differs from the call above. This shows that the login is
				// checked before any officer data is read.
				var bad = Get("ws_get_officer_details", new NameValueCollection { { "user_id", "trv_od" }, { "password", "wrong" }, { "officer_code", "TRVOD" } });
				Assert.Equal("-1", Field(bad, "ws_status"));
			}
			finally
			{
				// Only the request and division rows are removed. The officer row keeps the
				// division and telephone set above.
				Sql("delete from sr_requests where request_id in (990101, 990102)");
				Sql("delete from sr_div_codes where div_code = 'TRVD'");
			}
		}

		/// <summary>
		/// Search by a request id, for a user whose own group TRVGRP holds the ENQUIRY/ICONSRCH
		/// right with every indicator set. The hit must be typed "Request" and described by
		/// service, request type and request time.
		/// </summary>
		[Fact]
		public void Search_by_request_id_finds_the_request_with_its_service_and_type()
		{
			AddUser("trv_srch", "pw2", "TRVSR", "TRVGRP");
			Sql("delete from sr_sys_funct_data where security_group = 'TRVGRP'");
			// TRVGRP is not ADMIN, so the search rights come from this single rights row.
			Sql("insert into sr_sys_funct_data (security_group, sys_code, function_code, order_no, avail_ind, add_ind, modify_ind, delete_ind, other1_ind, other2_ind, other3_ind, other4_ind, other5_ind, gen_code) values ('TRVGRP', 'ENQUIRY', 'ICONSRCH', 1, 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', '')");
			Sql("delete from sr_service_types where service_code = 'TRVS'");
			Sql("insert into sr_service_types (service_code, service_name) values ('TRVS', 'Roads')");
			Sql("delete from sr_request_types where service_code = 'TRVS'");
			Sql("insert into sr_request_types (service_code, request_code, request_name) values ('TRVS', 'POT', 'Pothole')");
			Sql("delete from sr_requests where request_id = 990201");
			// The request time 14:05 feeds the description's time part, which comes back in
			// 12-hour form as 02:05 PM. The date comes back with a three-letter month and a
			// four-digit year.
			Sql("insert into sr_requests (request_id, service_code, request_code, function_code, finalised_ind, request_time) values (990201, 'TRVS', 'POT', '', 'N', '2021-03-07 14:05:00')");
			try
			{
				var r = Get("ws_search", new NameValueCollection { { "user_id", "trv_srch" }, { "password", "pw2" }, { "search_param", "990201" }, { "search_limit", "0" } });
				// The reply can hold hits of other kinds for the same text, so the test picks the
				// key_id element whose value is the request id. It then takes that element's
				// parent as the whole hit record; null if none matches, which Assert.NotNull
				// catches.
				var hit = r.Descendants(Tns + "key_id").FirstOrDefault(k => k.Value == "990201")?.Parent;
				Assert.NotNull(hit);
				Assert.Equal("Request", Field(hit, "result_type"));
				// The description is the service name, " /", the request name, " on ", the date, "
				// @ ", then the time. Note the space before the slash and none after it.
				Assert.Equal("Roads /Pothole on 07-Mar-2021 @ 02:05 PM", Field(hit, "description"));
			}
			finally
			{
				// Cleanup removes the request before the request type and service type it refers
				// to, then the rights row.
				Sql("delete from sr_requests where request_id = 990201");
				Sql("delete from sr_request_types where service_code = 'TRVS'");
				Sql("delete from sr_service_types where service_code = 'TRVS'");
				Sql("delete from sr_sys_funct_data where security_group = 'TRVGRP'");
			}
		}
		/// <summary>
		/// Search by a reference number must return only the request carrying that refer_no, with "
		/// (Ref No:…)" appended to the usual request description.
		/// </summary>
		[Fact]
		public void Search_by_reference_number_finds_the_request_it_belongs_to()
		{
			AddUser("trv_ref", "pw3", "TRVRF", "TRVGRP2");
			Sql("delete from sr_sys_funct_data where security_group = 'TRVGRP2'");
			Sql("insert into sr_sys_funct_data (security_group, sys_code, function_code, order_no, avail_ind, add_ind, modify_ind, delete_ind, other1_ind, other2_ind, other3_ind, other4_ind, other5_ind, gen_code) values ('TRVGRP2', 'ENQUIRY', 'ICONSRCH', 1, 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', '')");
			Sql("delete from sr_service_types where service_code = 'TRVS2'");
			Sql("insert into sr_service_types (service_code, service_name) values ('TRVS2', 'Waste')");
			Sql("delete from sr_request_types where service_code = 'TRVS2'");
			Sql("insert into sr_request_types (service_code, request_code, request_name) values ('TRVS2', 'BIN', 'Missed bin')");
			Sql("delete from sr_requests where request_id in (990301, 990302)");
			// Both requests share service, type and time and differ only in refer_no. A single hit
			// therefore shows the match was made on the reference number.
			Sql("insert into sr_requests (request_id, service_code, request_code, function_code, finalised_ind, request_time, refer_no) values (990301, 'TRVS2', 'BIN', '', 'N', '2021-03-08 09:30:00', 'TRVREF77'), (990302, 'TRVS2', 'BIN', '', 'N', '2021-03-08 09:30:00', 'TRVREF78')");
			try
			{
				var r = Get("ws_search", new NameValueCollection { { "user_id", "trv_ref" }, { "password", "pw3" }, { "search_param", "TRVREF77" }, { "search_limit", "0" } });
				// Hits for either id are gathered, so Assert.Single fails both when neither
				// request is found and when both are.
				var hits = r.Descendants(Tns + "key_id").Where(k => k.Value == "990301" || k.Value == "990302").Select(k => k.Parent).ToList();
				var hit = Assert.Single(hits);
				Assert.Equal("990301", Field(hit, "key_id"));
				Assert.Equal("Request", Field(hit, "result_type"));
				// Only the ends of the description are checked; the middle holds the time, whose
				// format the previous test already covers.
				Assert.StartsWith("Waste /Missed bin on 08-Mar-2021 @ ", Field(hit, "description"));
				Assert.EndsWith(" (Ref No:TRVREF77)", Field(hit, "description"));
			}
			finally
			{
				Sql("delete from sr_requests where request_id in (990301, 990302)");
				Sql("delete from sr_request_types where service_code = 'TRVS2'");
				Sql("delete from sr_service_types where service_code = 'TRVS2'");
				Sql("delete from sr_sys_funct_data where security_group = 'TRVGRP2'");
			}
		}

		// ---- the rest of the operations: keys 960000-969999, codes 'TRV…', user trv_t

		/// <summary>Adds the test login and calls op by GET with user_id/password and the given name/value pairs.</summary>
		static XElement Call(string op, params string[] pairs)
		{
			// The login pair is put in first, then pairs are read as name, value, name, value. For
			// example, Call("op", "a", "1", "b", "2") sends user_id, password, a=1 and b=2. An odd
			// count makes pairs[i + 1] throw IndexOutOfRangeException.
			var q = new NameValueCollection { { "user_id", "trv_t" }, { "password", "pwt" } };
			for (int i = 0; i < pairs.Length; i += 2) q.Add(pairs[i], pairs[i + 1]);
			return Get(op, q);
		}

		/// <summary>
		/// Comment and description fields in the replies are base64 of UTF-8 text. Text that is not
		/// base64 throws FormatException here.
		/// </summary>
		static string Decode64(string s) => System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(s));

		/// <summary>
		/// Matches at any depth and keeps document order, so assertions on the order of these
		/// elements check the order of the reply.
		/// </summary>
		static XElement[] Items(XElement e, string name) => e.Descendants(Tns + name).ToArray();

		/// <summary>
		/// One id serves as the event key, the attachment request and the escalation request,
		/// matching how the remark tests insert their rows.
		/// </summary>
		static void ClearNotes(int id)
		{
			Sql("delete from sr_event_det where key_id = ?", id);
			Sql("delete from sr_new_attach where request_id = ?", id);
			Sql("delete from sr_escalate_log where request_id = ?", id);
		}

		/// <summary>
		/// Name details must give the name row's own fields, its addresses through sr_name_addrs,
		/// and its audit rows from pb_audit for entity NAME.
		/// </summary>
		[Fact]
		public void Name_details_give_the_name_its_addresses_and_its_audit()
		{
			AddUser("trv_t", "pwt", "TRVT", "ADMIN");
			Sql("delete from sr_new_name where name_id = 960101");
			Sql("delete from sr_name_addrs where name_id = 960101");
			Sql("delete from sr_new_address where address_id = 960101");
			// pb_audit keys records by text, so the name id is compared as the string '960101'.
			Sql("delete from pb_audit where entity = 'NAME' and record_key = '960101'");
			Sql("insert into sr_new_name (name_id, name_ctr, surname, given_names, telephone, email_address) values (960101, 7, 'Trevally', 'Tom', '5550202', 'tom@x')");
			Sql("insert into sr_name_addrs (name_id, address_id) values (960101, 960101)");
			Sql("insert into sr_new_address (address_id, house_number, street_name, type_name, locality_name, postcode) values (960101, '12', 'Trav', 'ST', 'Elsewhere', '3999')");
			// One update of surname from 'Old' to the current value; the reply maps old_data to
			// before_data and new_data to after_data.
			Sql("insert into pb_audit (entity, sub_entity, record_key, date_time_stamp, change_field, operation, old_data, new_data) values ('NAME', 'DETAIL', '960101', '2021-03-07 10:00:00', 'surname', 'U', 'Old', 'Trevally')");
			try
			{
				var r = Call("ws_get_name_details", "name_id", "960101");
				Assert.Equal("960101", Field(r, "name_id"));
				Assert.Equal("Trevally", Field(r, "surname"));
				Assert.Equal("5550202", Field(r, "telephone"));
				// No mobile number was inserted, and the reply gives an empty string for it.
				Assert.Equal("", Field(r, "mobile_no"));
				Assert.Equal("7", Field(r, "name_ctr"));
				var addr = Assert.Single(Items(r, "address_details"));
				Assert.Equal("Trav", Field(addr, "street_name"));
				// The reply's locality comes from the address row's locality_name.
				Assert.Equal("Elsewhere", Field(addr, "locality"));
				var audit = Assert.Single(Items(r, "audit_details"));
				Assert.Equal("Old", Field(audit, "before_data"));
				Assert.Equal("Trevally", Field(audit, "after_data"));
			}
			finally
			{
				Sql("delete from sr_new_name where name_id = 960101");
				Sql("delete from sr_name_addrs where name_id = 960101");
				Sql("delete from sr_new_address where address_id = 960101");
				Sql("delete from pb_audit where entity = 'NAME' and record_key = '960101'");
			}
		}

		/// <summary>
		/// For a request whose responsible_code has no officer row, officer_responsible_name must
		/// be empty. A comment with null text must still produce its heading line followed by an
		/// empty line.
		/// </summary>
		[Fact]
		public void Name_details_give_no_officer_name_for_an_unknown_officer_and_keep_comments_around_one_without_text()
		{
			// The group TRVGN is not ADMIN. Its only rights row is the SECURITY/DATAGRP one
			// inserted below.
			AddUser("trv_t", "pwt", "TRVT", "TRVGN");
			// Clears first so rows from an aborted run do not duplicate the keys inserted next.
			ClearNameRequest();
			// The gen_code TRVDN names the data group. The next row puts the service and request
			// pair TRVS/POT in it, which is the pair the request below uses.
			Sql("insert into sr_sys_funct_data (security_group, sys_code, function_code, order_no, gen_code) values ('TRVGN', 'SECURITY', 'DATAGRP', 1, 'TRVDN')");
			Sql("insert into sr_data_service (data_group, service_code, request_code) values ('TRVDN', 'TRVS', 'POT')");
			Sql("insert into sr_new_name (name_id, surname, given_names) values (960841, 'Trevally', 'Tom')");
			Sql("insert into sr_req_names (name_id, name_type, request_id) values (960841, 'C', 960841)");
			Sql("insert into sr_requests (request_id, service_code, request_code, function_code, finalised_ind, responsible_code) values (960841, 'TRVS', 'POT', '', 'N', 'TRVNOBODY')");
			// The 10:00 comment is inserted first and the 09:00 one has null text. The expected
			// text lists 10:00 first, and each comment gives a heading line and a text line, each
			// ending in CRLF; the null text gives an empty line.
			Sql("insert into sr_comments (key_code, key_class, key_date, key_time, responsible_code, comment_txt) values (960841, 'R', '2021-03-07', '2021-03-07 10:00', 'TRVT', 'Seen'), (960841, 'R', '2021-03-07', '2021-03-07 09:00', 'TRVT', null)");
			try
			{
				var req = Assert.Single(Items(Call("ws_get_name_details", "name_id", "960841"), "request_details"));
				Assert.Equal("", Field(req, "officer_responsible_name"));
				// The heading format is day, three-letter month, two-digit year, " @ ", 12-hour
				// time, " by ", then the commenting officer's name.
				Assert.Equal("07-Mar-21 @ 10:00 AM by Tess Tester\r\nSeen\r\n07-Mar-21 @ 09:00 AM by Tess Tester\r\n\r\n", Decode64(Field(req, "request_comments")));
			}
			finally { ClearNameRequest(); }
		}

		/// <summary>
		/// Removes every row the name-request test inserts. The test runs it both before setup and
		/// in finally.
		/// </summary>
		static void ClearNameRequest()
		{
			Sql("delete from sr_sys_funct_data where security_group = 'TRVGN'");
			Sql("delete from sr_data_service where data_group = 'TRVDN'");
			Sql("delete from sr_new_name where name_id = 960841");
			Sql("delete from sr_req_names where name_id = 960841");
			Sql("delete from sr_requests where request_id = 960841");
			Sql("delete from sr_comments where key_code = 960841");
		}

		/// <summary>
		/// Remarks for one id bring its escalation log rows as "Notification", its class 'N' events
		/// as "Event" and its attachments as "Attachment", in that order.
		/// </summary>
		[Fact]
		public void Name_remarks_list_notifications_then_events_then_attachments()
		{
			AddUser("trv_t", "pwt", "TRVT", "ADMIN");
			ClearNotes(960201);
			// The escalation's sender_code comes back as sent_by, and its comments,
			// base64-encoded, as comment.
			Sql("insert into sr_escalate_log (request_id, action_id, escalate_time, log_type, responsible_code, comments, sender_code) values (960201, 960201, '2021-03-07 09:00:00', 'E', 'TRVT', 'Escalated', 'TRVS')");
			// The second event has key_class 'P'. Only three remarks come back, so property events
			// are not name remarks.
			Sql("insert into sr_event_det (key_id, key_class, event_datetime, event_type, responsible_code, event_desc) values (960201, 'N', '2021-03-07 10:00:00', 'X', 'TRVT', 'Phoned'), (960201, 'P', '2021-03-07 10:00:00', 'X', 'TRVT', 'Other class')");
			Sql("insert into sr_new_attach (request_id, action_id, note_code, note_time, note_desc, doc_name, officer_code) values (960201, 960201, 'DOC', '2021-03-07 11:00:00', 'A letter', 'letter.pdf', 'TRVT')");
			try
			{
				var r = Call("ws_get_name_remarks", "name_id", "960201");
				Assert.Equal("960201", Field(r, "request_id"));
				var d = Items(r, "request_remark_details");
				// Exactly three remarks in this order; any extra row, such as the 'P' event, would
				// lengthen the sequence and fail.
				Assert.Equal(new[] { "Notification", "Event", "Attachment" }, d.Select(x => Field(x, "note_type")));
				Assert.Equal("Escalated", Decode64(Field(d[0], "comment")));
				Assert.Equal("TRVS", Field(d[0], "sent_by"));
				Assert.Equal("Phoned", Decode64(Field(d[1], "comment")));
				Assert.Equal("A letter", Decode64(Field(d[2], "description")));
				// An attachment's doc_name comes back as attachment and its note_code as sub_type,
				// while note_desc is base64-encoded in description.
				Assert.Equal("letter.pdf", Field(d[2], "attachment"));
				Assert.Equal("DOC", Field(d[2], "sub_type"));
			}
			finally { ClearNotes(960201); }
		}

		/// <summary>
		/// Address remarks take class 'P' events and the attachments keyed by the same id. The
		/// class 'N' event inserted alongside must not appear.
		/// </summary>
		[Fact]
		public void Address_remarks_list_the_property_events_then_attachments()
		{
			AddUser("trv_t", "pwt", "TRVT", "ADMIN");
			ClearNotes(960301);
			Sql("insert into sr_event_det (key_id, key_class, event_datetime, event_type, responsible_code, event_desc) values (960301, 'P', '2021-03-07 10:00:00', 'X', 'TRVT', 'Inspected'), (960301, 'N', '2021-03-07 10:00:00', 'X', 'TRVT', 'Name event')");
			Sql("insert into sr_new_attach (request_id, action_id, note_code, note_time, note_desc, doc_name, officer_code) values (960301, 960301, 'IMG', '2021-03-07 11:00:00', 'Photo', 'p.jpg', 'TRVT')");
			try
			{
				var r = Call("ws_get_address_remarks", "address_id", "960301");
				var d = Items(r, "request_remark_details");
				Assert.Equal(new[] { "Event", "Attachment" }, d.Select(x => Field(x, "note_type")));
				// The event row has no action_id column set, so the reply's action_id 960301 is
				// the event's key_id.
				Assert.Equal("960301", Field(d[0], "action_id"));
				Assert.Equal("Inspected", Decode64(Field(d[0], "comment")));
				Assert.Equal("Photo", Decode64(Field(d[1], "description")));
				// The attachment's officer_code comes back as officer.
				Assert.Equal("TRVT", Field(d[1], "officer"));
			}
			finally { ClearNotes(960301); }
		}

		/// <summary>
		/// Along with the rows of one id, this deletes the TRVW service, request-type and division
		/// rows. Those lookup codes are shared by every test that calls AddWork, so two such tests
		/// must not overlap.
		/// </summary>
		static void ClearWork(int id)
		{
			Sql("delete from sr_assigned_to where action_id = ?", id);
			Sql("delete from sr_requests where request_id = ?", id);
			Sql("delete from sr_req_det_texts where request_id = ?", id);
			Sql("delete from sr_comments where key_code = ?", id);
			Sql("delete from sr_service_types where service_code = 'TRVW'");
			Sql("delete from sr_request_types where service_code = 'TRVW'");
			Sql("delete from sr_div_codes where div_code = 'TRVW'");
		}

		/// <summary>
		/// Clearing first means an aborted earlier run cannot break these inserts. Each test then
		/// adds its own request and action rows, which refer to the lookup codes TRVW and TREE.
		/// </summary>
		static void AddWork(int id)
		{
			ClearWork(id);
			Sql("insert into sr_service_types (service_code, service_name) values ('TRVW', 'Works')");
			Sql("insert into sr_request_types (service_code, request_code, request_name) values ('TRVW', 'TREE', 'Tree down')");
			Sql("insert into sr_div_codes (div_code, div_name) values ('TRVW', 'Works Division')");
		}

		/// <summary>
		/// Officer actions must list only TRVT's unfinished assignments, with the officer,
		/// division, service and request-type names filled from lookups and the action's comments
		/// base64-encoded.
		/// </summary>
		[Fact]
		public void Officer_actions_list_his_unfinished_actions_with_names_and_comments()
		{
			AddUser("trv_t", "pwt", "TRVT", "ADMIN");
			AddWork(960401);
			Sql("insert into sr_requests (request_id, service_code, request_code, function_code, finalised_ind) values (960401, 'TRVW', 'TREE', '', 'N')");
			// Both assignments belong to TRVT on the same request. 960402 is finalised, so
			// Assert.Single below also proves it is left out.
			Sql("insert into sr_assigned_to (action_id, request_id, responsible_code, finalised_ind, div_code, assign_time) values (960401, 960401, 'TRVT', 'N', 'TRVW', '2021-03-07 08:00:00'), (960402, 960401, 'TRVT', 'Y', 'TRVW', '2021-03-07 08:00:00')");
			// A class 'A' comment is keyed by the action id. Its key_time 14:05 appears as 02:05
			// PM in the comment heading.
			Sql("insert into sr_comments (key_code, key_class, key_date, key_time, responsible_code, comment_txt) values (960401, 'A', '2021-03-07 00:00:00', '2021-03-07 14:05:00', 'TRVT', 'On my way')");
			try
			{
				var r = Call("ws_get_officer_actions", "officer_code", "TRVT");
				var a = Assert.Single(Items(r, "action_details"));
				Assert.Equal("960401", Field(a, "action_id"));
				Assert.Equal("Tess Tester", Field(a, "action_officer_name"));
				Assert.Equal("Works Division", Field(a, "division_name"));
				Assert.Equal("Works", Field(a, "service_name"));
				Assert.Equal("Tree down", Field(a, "request_name"));
				Assert.Equal("07-Mar-21 @ 02:05 PM by Tess Tester\r\nOn my way\r\n", Decode64(Field(a, "action_comments")));

				// An officer code with no officer row gives status -1 and a message instead of an
				// empty list.
				var bad = Call("ws_get_officer_actions", "officer_code", "TRVNOBODY");
				Assert.Equal("-1", Field(bad, "ws_status"));
				Assert.Equal("Invalid Officer Code", Field(bad, "ws_message"));
			}
			finally
			{
				// ClearWork(960401) deletes assignments by action_id 960401 only, so the second
				// assignment needs its own delete.
				Sql("delete from sr_assigned_to where action_id = 960402");
				ClearWork(960401);
			}
		}

		/// <summary>
		/// An action whose request has no service or request type, and whose division code is
		/// empty, must come back with empty names. It must not keep the names of the action listed
		/// before it.
		/// </summary>
		[Fact]
		public void Officer_actions_give_an_action_without_service_or_division_no_names_of_the_action_before()
		{
			AddUser("trv_t", "pwt", "TRVT", "ADMIN");
			AddWork(960842);
			// AddWork clears only 960842, so the second id's rows are removed here before insert.
			Sql("delete from sr_assigned_to where action_id = 960843");
			Sql("delete from sr_requests where request_id = 960843");
			// 960843 has empty codes, which match no lookup row, so any name it shows must have
			// come from another row.
			Sql("insert into sr_requests (request_id, service_code, request_code, function_code, finalised_ind) values (960842, 'TRVW', 'TREE', '', 'N'), (960843, '', '', '', 'N')");
			Sql("insert into sr_assigned_to (action_id, request_id, responsible_code, finalised_ind, div_code) values (960842, 960842, 'TRVT', 'N', 'TRVW'), (960843, 960843, 'TRVT', 'N', '')");
			try
			{
				var rows = Items(Call("ws_get_officer_actions", "officer_code", "TRVT"), "action_details");
				// TRVT may have other unfinished actions, so the row is picked by id; Single also
				// fails if that id appears twice.
				var a = rows.Single(x => Field(x, "action_id") == "960843");
				Assert.Equal("", Field(a, "service_name"));
				Assert.Equal("", Field(a, "request_name"));
				Assert.Equal("", Field(a, "division_name"));
			}
			finally
			{
				Sql("delete from sr_assigned_to where action_id = 960843");
				Sql("delete from sr_requests where request_id = 960843");
				ClearWork(960842);
			}
		}

		/// <summary>
		/// Officer requests must list TRVT's unfinished requests. Each row takes only its own
		/// function name, the description parts joined in part order, and class 'R' comments.
		/// </summary>
		[Fact]
		public void Officer_requests_list_his_unfinished_requests_with_their_own_function_name_text_and_comments()
		{
			AddUser("trv_t", "pwt", "TRVT", "ADMIN");
			AddWork(960501);
			// Both extra request ids are cleared here, since AddWork clears only 960501.
			Sql("delete from sr_requests where request_id in (960502, 960503)");
			Sql("delete from sr_request_fncts where service_code = 'TRVW'");
			// Only the pair TRVW/TREE with function CUT has a name. 960503 uses CUT and 960501 has
			// an empty function code.
			Sql("insert into sr_request_fncts (service_code, request_code, function_code, function_name) values ('TRVW', 'TREE', 'CUT', 'Cut up')");
			// the request with a function comes first, so the next one must not keep its function name
			Sql("insert into sr_requests (request_id, service_code, request_code, function_code, finalised_ind, responsible_code, request_time) values (960503, 'TRVW', 'TREE', 'CUT', 'N', 'TRVT', '2021-03-07 07:00:00'), (960501, 'TRVW', 'TREE', '', 'N', 'TRVT', '2021-03-07 08:00:00'), (960502, 'TRVW', 'TREE', '', 'Y', 'TRVT', '2021-03-07 08:00:00')");
			// Parts are inserted in reverse order, yet the description comes back ordered by
			// part_no. The trailing space of part 1 is kept and no separator is added: "Tree
			// across " plus "the road".
			Sql("insert into sr_req_det_texts (request_id, part_no, part_text) values (960501, 2, 'the road'), (960501, 1, 'Tree across ')");
			Sql("insert into sr_comments (key_code, key_class, key_date, key_time, responsible_code, comment_txt) values (960501, 'R', '2021-03-07 00:00:00', '2021-03-07 09:15:00', 'TRVT', 'Crew sent')");
			try
			{
				var r = Call("ws_get_officer_requests", "officer_code", "TRVT");
				var rows = Items(r, "request_details");
				// 960502 is finalised and absent. The expected order puts 960503 before 960501,
				// which is both the insert order and the earlier request_time first.
				Assert.Equal(new[] { "960503", "960501" }, rows.Select(x => Field(x, "request_id")));
				Assert.Equal("Cut up", Field(rows[0], "function_name"));
				var q = rows[1];
				Assert.Equal("", Field(q, "function_name"));
				Assert.Equal("Works", Field(q, "service_name"));
				Assert.Equal("Tree down", Field(q, "request_name"));
				Assert.Equal("Tess Tester", Field(q, "officer_responsible_name"));
				Assert.Equal("Tree across the road", Decode64(Field(q, "request_description")));
				Assert.Equal("07-Mar-21 @ 09:15 AM by Tess Tester\r\nCrew sent\r\n", Decode64(Field(q, "request_comments")));
			}
			finally
			{
				Sql("delete from sr_requests where request_id in (960502, 960503)");
				Sql("delete from sr_request_fncts where service_code = 'TRVW'");
				ClearWork(960501);
			}
		}

		/// <summary>
		/// Deletes every assignment and request of TRVT in the test key range, whichever test left
		/// them. The home-screen totals and graph then see only the current test's rows in that
		/// range.
		/// </summary>
		static void ClearOfficerWork()
		{
			Sql("delete from sr_assigned_to where responsible_code = 'TRVT' and action_id between 960000 and 969999");
			Sql("delete from sr_requests where responsible_code = 'TRVT' and request_id between 960000 and 969999");
		}

		/// <summary>
		/// Home-screen totals for the logged-in officer: each seeded action and request falls in a
		/// chosen bucket, so each total other than the unfinished-action count is 1.
		/// </summary>
		[Fact]
		public void Homescreen_totals_count_the_users_actions_and_requests_by_due_day()
		{
			AddUser("trv_t", "pwt", "TRVT", "ADMIN");
			ClearOfficerWork();
			// All due and created dates are built from the local date at run time, so the buckets
			// are relative to the day the test runs.
			var today = DateTime.Today;
			// 960601 is late, with in_time_ind 'N' and a past booked date. 960602 is booked for
			// 23:00 today, escalated and assigned today. 960603 is due in 3 days, 960604 in 10
			// days, and 960605 was finalised today. Placeholder values go in row order: three for
			// 960602, two each for 960603 and 960604, one for 960605.
			Sql("insert into sr_assigned_to (action_id, request_id, responsible_code, finalised_ind, in_time_ind, escalated_ind, booked_time, booked_date, assign_date, outcome_date) values " +
				"(960601, 960601, 'TRVT', 'N', 'N', 'N', '2020-01-01', '2020-01-01', '2020-01-01', null), " +
				"(960602, 960601, 'TRVT', 'N', 'Y', 'Y', ?, ?, ?, null), " +
				"(960603, 960601, 'TRVT', 'N', 'Y', 'N', ?, ?, '2020-01-01', null), " +
				"(960604, 960601, 'TRVT', 'N', 'Y', 'N', ?, ?, '2020-01-01', null), " +
				"(960605, 960601, 'TRVT', 'Y', 'Y', 'N', '2020-01-01', '2020-01-01', '2020-01-01', ?)",
				today.AddHours(23), today, today, today.AddDays(3), today.AddDays(3), today.AddDays(10), today.AddDays(10), today);
			// Request 960601 is open, late and created today; 960602 was finalised today, through
			// status_date.
			Sql("insert into sr_requests (request_id, responsible_code, finalised_ind, in_time_ind, booked_time, booked_date, request_date, status_date) values " +
				"(960601, 'TRVT', 'N', 'N', '2020-01-01', '2020-01-01', ?, null), (960602, 'TRVT', 'Y', 'Y', '2020-01-01', '2020-01-01', '2020-01-01', ?)", today, today);
			try
			{
				// No extra arguments: the totals are for the officer of the login making the call.
				var r = Call("ws_get_homescrn_totals");
				// The four unfinished actions are 960601 to 960604; 960605 is finalised.
				Assert.Equal("4", Field(r, "unfin_act_tot"));
				Assert.Equal("1", Field(r, "overdue_act_tot"));
				Assert.Equal("1", Field(r, "esc_act_tot"));
				Assert.Equal("1", Field(r, "due_today_act_tot"));
				// Due in 3 days falls in the 1-5 bucket and due in 10 days in the 6+ bucket.
				Assert.Equal("1", Field(r, "due_1_5_act_tot"));
				Assert.Equal("1", Field(r, "due_6_plus_act_tot"));
				Assert.Equal("1", Field(r, "fin_act_tot"));
				// Only 960602 has today's assign_date; the others were assigned on the old fixed
				// date.
				Assert.Equal("1", Field(r, "created_act_tot"));
				Assert.Equal("1", Field(r, "unfin_req_tot"));
				Assert.Equal("1", Field(r, "overdue_req_tot"));
				Assert.Equal("1", Field(r, "fin_req_tot"));
				Assert.Equal("1", Field(r, "created_req_tot"));
			}
			finally { ClearOfficerWork(); }
		}

		/// <summary>
		/// The graph for a graph_date gives one slot per day of that date's month and one slot per
		/// hour of that date's day. Each slot counts actions received, actions due and requests
		/// received.
		/// </summary>
		[Fact]
		public void Homescreen_graph_counts_the_month_by_day_and_the_day_by_hour()
		{
			AddUser("trv_t", "pwt", "TRVT", "ADMIN");
			ClearOfficerWork();
			// Both actions are received on day 7 at 09:15 and 09:45. The first is booked for day 9
			// of the same month; the second for day 9 of the next month.
			Sql("insert into sr_assigned_to (action_id, request_id, responsible_code, finalised_ind, assign_date, assign_time, booked_time) values " +
				"(960701, 960701, 'TRVT', 'N', '2021-03-07', '2021-03-07 09:15:00', '2021-03-09 12:00:00'), (960702, 960701, 'TRVT', 'N', '2021-03-07', '2021-03-07 09:45:00', '2021-04-09 12:00:00')");
			// The request is received on day 5 of the same month at 16:00.
			Sql("insert into sr_requests (request_id, responsible_code, finalised_ind, request_date, request_time) values (960701, 'TRVT', 'N', '2021-03-05', '2021-03-05 16:00:00')");
			try
			{
				// Only the date's month and day matter for the slots; the time part does not move
				// the day.
				var r = Call("ws_get_homescrn_graph", "graph_date", "2021-03-07T10:30:00");
				var days = r.Element(Tns + "tot_dayofmonth").Elements(Tns + "hsg_totals").ToArray();
				// The month has 31 days, so there are 31 day slots, and days[0] is the first of
				// the month at midnight.
				Assert.Equal(31, days.Length);
				Assert.Equal("2021-03-01T00:00:00", Field(days[0], "yaxis_date"));
				// Index 6 is day 7, where both actions were received, so the count is 2.
				Assert.Equal("2", Field(days[6], "act_rcvd_cnt"));
				// Index 8 is day 9. Only the first action is due then, because the second one's
				// booking falls in the following month.
				Assert.Equal("1", Field(days[8], "act_due_cnt"));
				// Index 4 is day 5, holding the request; index 5, day 6, holds none.
				Assert.Equal("1", Field(days[4], "req_rcvd_cnt"));
				Assert.Equal("0", Field(days[5], "req_rcvd_cnt"));
				var hours = r.Element(Tns + "tot_hrofday").Elements(Tns + "hsg_totals").ToArray();
				// Index 9 is the 09:00 slot of the graph day, holding both the 09:15 and the 09:45
				// action.
				Assert.Equal(24, hours.Length);
				Assert.Equal("2021-03-07T09:00:00", Field(hours[9], "yaxis_date"));
				Assert.Equal("2", Field(hours[9], "act_rcvd_cnt"));
			}
			finally { ClearOfficerWork(); }
		}

		/// <summary>
		/// The graph date falls in a leap-year February, so the month must have a 29th day slot.
		/// Index 28 would not exist in a 28-slot month, and days[28] would throw.
		/// </summary>
		[Fact]
		public void Homescreen_graph_counts_february_29_in_a_leap_year()
		{
			AddUser("trv_t", "pwt", "TRVT", "ADMIN");
			ClearOfficerWork();
			Sql("insert into sr_assigned_to (action_id, request_id, responsible_code, finalised_ind, assign_date, assign_time) values (960711, 960711, 'TRVT', 'N', '2024-02-29', '2024-02-29 09:15:00')");
			try
			{
				var r = Call("ws_get_homescrn_graph", "graph_date", "2024-02-10T10:30:00");
				var days = r.Element(Tns + "tot_dayofmonth").Elements(Tns + "hsg_totals").ToArray();
				Assert.Equal("1", Field(days[28], "act_rcvd_cnt"));
			}
			finally { ClearOfficerWork(); }
		}

		/// <summary>
		/// Officer summary joins the officer's own row with his open requests and actions, each
		/// with lookup names.
		/// </summary>
		[Fact]
		public void Officer_summary_gives_the_officer_his_open_requests_and_actions()
		{
			AddUser("trv_t", "pwt", "TRVT", "ADMIN");
			AddWork(960801);
			// The officer row gets a telephone and division, which the summary reports in
			// officer_det.
			Sql("update sr_responsible set telephone = '5550303', div_code = 'TRVW' where responsible_code = 'TRVT'");
			Sql("insert into sr_requests (request_id, service_code, request_code, function_code, finalised_ind, responsible_code) values (960801, 'TRVW', 'TREE', '', 'N', 'TRVT')");
			Sql("insert into sr_assigned_to (action_id, request_id, responsible_code, finalised_ind, div_code) values (960801, 960801, 'TRVT', 'N', 'TRVW')");
			try
			{
				var r = Call("ws_get_officer_summary", "officer_code", "TRVT");
				var o = r.Element(Tns + "officer_det");
				Assert.Equal("5550303", Field(o, "telephone"));
				Assert.Equal("TRVW", Field(o, "div_code"));
				// The summary's user_id is the login AddUser tied to the officer code TRVT.
				Assert.Equal("trv_t", Field(o, "user_id"));
				var q = Assert.Single(Items(r, "request_details"));
				Assert.Equal("960801", Field(q, "request_id"));
				Assert.Equal("Tree down", Field(q, "request_name"));
				var a = Assert.Single(Items(r, "action_details"));
				Assert.Equal("960801", Field(a, "action_id"));
				Assert.Equal("Works Division", Field(a, "division_name"));
			}
			finally { ClearWork(960801); }
		}

		/// <summary>
		/// In the officer summary, a request without a function and an action without a division
		/// must show empty names, not the values of the row before.
		/// </summary>
		[Fact]
		public void Officer_summary_rows_do_not_take_names_from_the_row_before()
		{
			AddUser("trv_t", "pwt", "TRVT", "ADMIN");
			// The order matters. ClearWork(960812) also deletes the TRVW lookup rows, so it must
			// run before AddWork(960811) inserts them, or the lookups would be gone.
			ClearWork(960812); AddWork(960811);
			Sql("delete from sr_request_fncts where service_code = 'TRVW'");
			Sql("insert into sr_request_fncts (service_code, request_code, function_code, function_name) values ('TRVW', 'TREE', 'CUT', 'Cut back')");
			// 960811 uses the named function CUT and comes first; 960812 has no function code.
			Sql("insert into sr_requests (request_id, service_code, request_code, function_code, finalised_ind, responsible_code) values (960811, 'TRVW', 'TREE', 'CUT', 'N', 'TRVT'), (960812, 'TRVW', 'TREE', '', 'N', 'TRVT')");
			// The second action's empty div_code matches no division row.
			Sql("insert into sr_assigned_to (action_id, request_id, responsible_code, finalised_ind, div_code) values (960811, 960811, 'TRVT', 'N', 'TRVW'), (960812, 960812, 'TRVT', 'N', '')");
			try
			{
				var r = Call("ws_get_officer_summary", "officer_code", "TRVT");
				// Reply rows come in the insert order here, so the second entry must be empty.
				Assert.Equal(new[] { "Cut back", "" }, Items(r, "request_details").Select(q => Field(q, "function_name")));
				Assert.Equal(new[] { "Works Division", "" }, Items(r, "action_details").Select(a => Field(a, "division_name")));
			}
			finally { ClearWork(960811); ClearWork(960812); Sql("delete from sr_request_fncts where service_code = 'TRVW'"); }
		}

		/// <summary>
		/// Officer filters start with five fixed home-screen entries, then the stored filters of
		/// this filter_type visible to the user.
		/// </summary>
		[Fact]
		public void Officer_filters_give_the_homescreen_ones_then_his_own_shared_and_group_ones()
		{
			AddUser("trv_t", "pwt", "TRVT", "ADMIN");
			Sql("delete from sr_filters where filter_type = 'TRVF'");
			Sql("delete from sr_serv_offs where officer_code = 'TRVT'");
			// 'Mine' is trv_t's own private filter. 'Everyone' is another user's filter shared
			// with all. 'Not mine' is another user's private filter and must not appear. 'Group'
			// belongs to group TRVG and needs membership.
			Sql("insert into sr_filters (filter_no, filter_type, filter_share, filter_name, filter_data, user_id, group_code) values " +
				"(960901, 'TRVF', 'P', 'Mine', 'd1', 'trv_t', null), (960902, 'TRVF', 'E', 'Everyone', 'd2', 'trv_other', null), " +
				"(960903, 'TRVF', 'P', 'Not mine', 'd3', 'trv_other', null), (960904, 'TRVF', 'X', 'Group', 'd4', 'trv_other', 'TRVG')");
			try
			{
				var r = Call("ws_get_officer_filters_v5", "filter_type", "TRVF");
				var names = Items(r, "filter_details").Select(f => Field(f, "filter_name")).ToArray();
				// Without group membership, 'Not mine' and 'Group' are absent, and the two visible
				// filters follow the fixed five as 'Mine', then 'Everyone'.
				Assert.Equal(new[] { "MY UNFINISHED", "OVER DUE", "DUE TODAY", "DUE 1-5 DAYS", "DUE 6+ DAYS", "Mine", "Everyone" }, names);
				// Index 5 is the first stored filter after the five fixed ones; its filter_no
				// identifies the row.
				Assert.Equal("960901", Field(Items(r, "filter_details")[5], "filter_no"));

				// an officer in a group also sees the group's filters (ordered by name), and ACTION adds ESCALATED
				Sql("insert into sr_serv_offs (officer_code, group_code) values ('TRVT', 'TRVG')");
				// After the five fixed entries, three stored filters now follow, sorted by name.
				r = Call("ws_get_officer_filters_v5", "filter_type", "TRVF");
				names = Items(r, "filter_details").Select(f => Field(f, "filter_name")).Skip(5).ToArray();
				Assert.Equal(new[] { "Everyone", "Group", "Mine" }, names);
				// For the ACTION filter type, the third entry of the fixed list is ESCALATED.
				var action = Call("ws_get_officer_filters_v5", "filter_type", "ACTION");
				Assert.Equal("ESCALATED", Field(Items(action, "filter_details")[2], "filter_name"));
			}
			finally
			{
				Sql("delete from sr_filters where filter_type = 'TRVF'");
				// Removes every group membership of TRVT, not just TRVG.
				Sql("delete from sr_serv_offs where officer_code = 'TRVT'");
			}
		}

		/// <summary>The test login in its own security group, with every right of sys_code/function_code set.</summary>
		static void AddUserWithRights(string group, params string[] sysFunctions)
		{
			AddUser("trv_t", "pwt", "TRVT", group);
			// The group's old rights rows are removed first, so repeated calls with the same group
			// do not pile up rows.
			Sql("delete from sr_sys_funct_data where security_group = ?", group);
			foreach (var sf in sysFunctions)
			{
				// Each entry is "sys_code/function_code", for example "ENQUIRY/ICONSRCH". An entry
				// without '/' makes p[1] throw IndexOutOfRangeException.
				var p = sf.Split('/');
				Sql("insert into sr_sys_funct_data (security_group, sys_code, function_code, order_no, avail_ind, add_ind, modify_ind, delete_ind, other1_ind, other2_ind, other3_ind, other4_ind, other5_ind, gen_code) values (?, ?, ?, 1, 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', '')", group, p[0], p[1]);
			}
		}

		/// <summary>
		/// Removes every address and name link in the test key range, plus the TRVL locality that
		/// supplies the test postcode.
		/// </summary>
		static void ClearAddresses()
		{
			Sql("delete from sr_new_address where address_id between 960000 and 969999");
			Sql("delete from sr_name_addrs where name_id between 960000 and 969999");
			Sql("delete from sr_locality where locality_code = 'TRVL'");
		}

		/// <summary>
		/// Address lookup by its parts, with address_id "0", must match case-insensitively. Among
		/// the matches it takes the highest id that has a property number.
		/// </summary>
		[Fact]
		public void Address_by_its_parts_takes_the_highest_id_with_a_property_number()
		{
			AddUser("trv_t", "pwt", "TRVT", "ADMIN");
			ClearAddresses();
			// All three rows match house 12, street trvl, type ST and locality Trvtown when case
			// is ignored. 960152 has the highest id but no property number, so 960151 beats
			// 960150.
			Sql("insert into sr_new_address (address_id, house_number, street_name, type_name, locality_name, property_no, postcode) values " +
				"(960151, '12', 'Trvl', 'ST', 'Trvtown', 'P1', null), (960152, '12', 'TRVL', 'st', 'Trvtown', null, null), (960150, '12', 'Trvl', 'ST', 'Trvtown', 'P0', null)");
			// No address row has a postcode, so the expected 3998 comes from this locality row.
			Sql("insert into sr_locality (locality_code, locality_name, postcode) values ('TRVL', 'Trvtown', '3998')");
			try
			{
				var r = Call("ws_get_address", "address_id", "0", "house_no", "12", "street_name", "trvl", "street_type", "ST", "locality_name", "TRVTOWN", "search_property", "false");
				Assert.Equal("960151", Field(r, "address_id"));
				Assert.Equal("P1", Field(r, "property_no"));
				Assert.Equal("3998", Field(r, "postcode"));
				// The reply echoes the street name as sent, in lower case, not the stored 'Trvl'.
				Assert.Equal("trvl", Field(r, "street_name"));
			}
			finally { ClearAddresses(); }
		}

		/// <summary>
		/// By id, the parts sent are empty, so locality and postcode must come from the stored
		/// address. The stored postcode is null, so it is filled from the locality row.
		/// </summary>
		[Fact]
		public void Address_by_its_id_takes_the_codes_and_postcode_from_the_stored_address()
		{
			AddUser("trv_t", "pwt", "TRVT", "ADMIN");
			ClearAddresses();
			Sql("insert into sr_new_address (address_id, house_number, street_name, type_name, locality_name, postcode) values (960845, '12', 'Trvl', 'ST', 'Trvtown', null)");
			Sql("insert into sr_locality (locality_code, locality_name, postcode) values ('TRVL', 'Trvtown', '3998')");
			try
			{
				var r = Call("ws_get_address", "address_id", "960845", "house_no", "", "street_name", "", "street_type", "", "locality_name", "", "search_property", "false");
				Assert.Equal("Trvtown", Field(r, "locality"));
				Assert.Equal("3998", Field(r, "postcode"));
			}
			finally { ClearAddresses(); }
		}

		/// <summary>
		/// Address details for a user with TRAVELLER/VIEW must give the address fields, the names
		/// at the address, requests in the user's data group, and animals linked to the property.
		/// </summary>
		[Fact]
		public void Address_details_read_the_address_its_requests_and_animals_for_a_user_allowed_to_view_it()
		{
			AddUserWithRights("TRVGA", "TRAVELLER/VIEW");
			ClearAddresses();
			ClearAddressRequest();
			// address_ctr is set equal to the address id; the animal association below refers to
			// that number as key2.
			Sql("insert into sr_new_address (address_id, house_number, house_no_suffix, street_name, type_name, locality_name, postcode, melway_ref, address_ctr) values (960171, '7', 'A', 'Trvl', 'RD', 'Trvtown', '3997', 'M12', 960171)");
			// a request at the address in the user's data group, with two description parts and one comment; an animal on the property
			Sql("insert into sr_sys_funct_data (security_group, sys_code, function_code, order_no, gen_code) values ('TRVGA', 'SECURITY', 'DATAGRP', 1, 'TRVDG')");
			Sql("insert into sr_data_service (data_group, service_code, request_code) values ('TRVDG', 'TRVS', 'POT')");
			Sql("insert into sr_requests (request_id, service_code, request_code, function_code, finalised_ind) values (960172, 'TRVS', 'POT', '', 'N')");
			// Address type 'L' links the request to the address.
			Sql("insert into sr_req_addrs (request_id, address_id, address_type) values (960172, 960171, 'L')");
			// The description parts are joined by part_no: "Hole " plus "near the school".
			Sql("insert into sr_req_det_texts (request_id, part_no, part_text) values (960172, 1, 'Hole '), (960172, 2, 'near the school')");
			Sql("insert into sr_comments (key_code, key_class, key_date, key_time, responsible_code, comment_txt) values (960172, 'R', '2021-08-02', '2021-08-02 14:30', 'TRVT', 'Seen')");
			// Animal 960173 is tied to 960171 through an 'AniProp' association: the animal is
			// key1, the address number key2.
			Prop("insert into animaster (animal_ctr, animal_type, animal_name) values (960173, 'DOG', 'Rex')");
			Prop("insert into nucassociation (association_type, key1, key2) values ('AniProp', 960173, 960171)");
			Sql("insert into sr_new_name (name_id, surname, company_name) values (960174, '', 'Trv Traders')"); // a company named at the address
			Sql("insert into sr_name_addrs (name_id, address_id) values (960174, 960171)");
			try
			{
				var r = Call("ws_get_address_details", "address_id", "960171");
				Assert.Equal("Trv Traders", Field(Assert.Single(Items(r, "name_details")), "company_name"));
				Assert.Equal("960171", Field(r, "address_id"));
				Assert.Equal("7", Field(r, "house_number"));
				Assert.Equal("A", Field(r, "house_suffix"));
				Assert.Equal("RD", Field(r, "street_type"));
				Assert.Equal("3997", Field(r, "postcode"));
				Assert.Equal("960171", Field(r, "address_ctr"));
				// No confidential flag was inserted, yet the reply says "N".
				Assert.Equal("N", Field(r, "confidential"));
				// request_id appears once, so its parent element is the whole request record.
				var req = Assert.Single(Items(r, "request_id")).Parent;
				Assert.Equal("Hole near the school", System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(Field(req, "request_description"))));
				Assert.Equal("02-Aug-21 @ 02:30 PM by Tess Tester\r\nSeen\r\n", System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(Field(req, "request_comments"))));
				Assert.Equal("Rex", Field(Assert.Single(Items(r, "animal_name")).Parent, "animal_name"));

				// 960179 was never inserted and ClearAddresses emptied the range, so the address
				// is missing and the reply says so with status -1.
				var none = Call("ws_get_address_details", "address_id", "960179");
				Assert.Equal("-1", Field(none, "ws_status"));
				Assert.Equal("Address not found", Field(none, "ws_message"));
			}
			finally
			{
				ClearAddresses();
				ClearAddressRequest();
				Sql("delete from sr_sys_funct_data where security_group = 'TRVGA'");
			}
		}

		/// <summary>
		/// The facility list depends on the delete_ind flag of the TRAVELLER/VIEW rights row. The
		/// same call gives no facilities while the flag is 'N' and lists them once it is 'Y'.
		/// </summary>
		[Fact]
		public void Address_details_give_the_facilities_only_to_a_user_allowed_to_view_the_address()
		{
			AddUserWithRights("TRVGX", "TRAVELLER/VIEW");
			Sql("update sr_sys_funct_data set delete_ind = 'N' where security_group = 'TRVGX'"); // the address view right is off
			ClearAddresses();
			Sql("delete from sr_new_facility where facility_id = 960176");
			Sql("insert into sr_new_address (address_id, house_number, street_name, type_name, locality_name) values (960176, '3', 'Trvl', 'ST', 'Trvtown')");
			// The facility refers to the address through address_id.
			Sql("insert into sr_new_facility (facility_id, address_id, facility_no, facility_name) values (960176, 960176, 'TF1', 'Trv Pool')");
			try
			{
				Assert.Empty(Items(Call("ws_get_address_details", "address_id", "960176"), "facility_details"));
				// Only this flag changes between the two calls.
				Sql("update sr_sys_funct_data set delete_ind = 'Y' where security_group = 'TRVGX'");
				Assert.Equal("Trv Pool", Field(Assert.Single(Items(Call("ws_get_address_details", "address_id", "960176"), "facility_details")), "facility_name"));
			}
			finally
			{
				ClearAddresses();
				Sql("delete from sr_new_facility where facility_id = 960176");
				Sql("delete from sr_sys_funct_data where security_group = 'TRVGX'");
			}
		}

		/// <summary>
		/// Address details count aliases, attributes and associations across several types. Here
		/// that gives 2 aliases of two types, 2 attributes of two statuses, and 3 associations, two
		/// with the property as key1 and one with it as key2.
		/// </summary>
		[Fact]
		public void Address_details_count_all_aliases_attributes_and_associations_of_several_types()
		{
			AddUserWithRights("TRVGA", "TRAVELLER/VIEW");
			// The address's property number and address_ctr are both 960281, the number the
			// property-side rows below use.
			AddPropertyAddress(960281);
			ClearAliases(); ClearAssociations();
			// The attribute rows are cleared here along with the aliases and associations, since
			// the test inserts all three kinds.
			Prop("delete from nucattribute where attribute_ctr between 960000 and 969999");
			Prop("delete from nucattributecontrol where attribute_type like 'TRV%'");
			Prop("insert into nucaliascontrol (alias_type, description, related_table) values ('TRVA', 'Old name', 'Pr'), ('TRVB', 'Building', 'Addr')");
			Prop("insert into nucalias (alias_ctr, alias_type, table_no, alias) values (960281, 'TRVA', 960281, 'Farm'), (960282, 'TRVB', 960281, 'Tower')");
			Prop("insert into nucattributecontrol (attribute_type, description, related_table) values ('TRVX', 'Heritage', 'Pr'), ('TRVY', 'Zoning', 'Addr')");
			Prop("insert into nucattribute (attribute_ctr, attribute_type, table_no, status) values (960281, 'TRVX', 960281, 'C'), (960282, 'TRVY', 960281, 'F')");
			Prop("insert into nucassociationcontrol (association_type, related_table1, related_table2) values ('TRVO', 'Pr', 'N'), ('TRVQ', 'Ap', 'Addr')");
			// Two TRVO rows have the property as key1. The TRVQ row has it as key2, so reverse
			// links are counted too.
			Prop("insert into nucassociation (association_type, key1, key2, date_effective) values ('TRVO', 960281, 5, '2020-01-01'), ('TRVO', 960281, 6, '2020-01-01'), ('TRVQ', 9, 960281, '2020-01-01')");
			try
			{
				var r = Call("ws_get_address_details", "address_id", "960281");
				Assert.Equal(("2", "2", "3"), (Field(r, "alias_cnt"), Field(r, "attrib_cnt"), Field(r, "assoc_cnt")));
			}
			finally
			{
				ClearAliases(); ClearAssociations(); ClearAddresses();
				Prop("delete from nucattribute where attribute_ctr between 960000 and 969999");
				Prop("delete from nucattributecontrol where attribute_type like 'TRV%'");
				Sql("delete from sr_sys_funct_data where security_group = 'TRVGA'");
			}
		}

		/// <summary>
		/// Removes what the address-details test added to both databases. The rights rows are left
		/// for the caller.
		/// </summary>
		static void ClearAddressRequest()
		{
			Sql("delete from sr_data_service where data_group = 'TRVDG'");
			// These three tables key the rows by request_id, so one delete statement is built per
			// table.
			foreach (var t in new[] { "sr_requests", "sr_req_addrs", "sr_req_det_texts" }) Sql("delete from " + t + " where request_id = 960172");
			Sql("delete from sr_comments where key_code = 960172");
			Sql("delete from sr_new_name where name_id = 960174");
			Prop("delete from animaster where animal_ctr = 960173");
			// The animal association is found by its key1, the animal.
			Prop("delete from nucassociation where key1 = 960173");
		}

		/// <summary>
		/// Address lookup for a name lists the name's linked address, the one with a nonzero
		/// address_ctr, first, marked with origin "Linked" and code "*". The name's own address
		/// follows with the main system as its origin.
		/// </summary>
		[Fact]
		public void Address_lookup_lists_the_names_addresses_linked_ones_first()
		{
			AddUser("trv_t", "pwt", "TRVT", "ADMIN");
			ClearAddresses();
			// 960182 has address_ctr 55 and 960181 has 0; both are linked to name 960181 below.
			Sql("insert into sr_new_address (address_id, house_number, street_name, type_name, locality_name, address_ctr) values (960181, '1', 'Own', 'ST', 'Trvtown', 0), (960182, '2', 'Prop', 'ST', 'Trvtown', 55)");
			Sql("insert into sr_name_addrs (name_id, address_id) values (960181, 960181), (960181, 960182)");
			try
			{
				// Origin "M" with name_ctr 0 asks for the main system's name 960181.
				var r = Call("ws_address_lookup", "name_origin", "M", "name_id", "960181", "name_ctr", "0");
				var list = Items(r, "address_lookup_det");
				Assert.Equal(new[] { "960182", "960181" }, list.Select(a => Field(a, "address_id")));
				Assert.Equal("Linked", Field(list[0], "origin_name"));
				Assert.Equal("*", Field(list[0], "origin_code"));
				Assert.Equal("Elrilin", Field(list[1], "origin_name"));
				Assert.Equal("Own", Field(list[1], "street_name"));
			}
			finally { ClearAddresses(); }
		}

		/// <summary>
		/// Same placeholder convention as Sql, but run on the "propsys" connection.
		/// </summary>
		static void Prop(string sql, params object[] values) => Db.On("propsys", sql, values);

		/// <summary>An address in the main database whose property number is its id in the property system.</summary>
		static void AddPropertyAddress(int id)
		{
			// Clearing first frees the id in the test range. The property number is stored as text
			// and the counter as a number, so 960191 gives property_no '960191' and address_ctr
			// 960191.
			ClearAddresses();
			Sql("insert into sr_new_address (address_id, property_no, address_ctr, house_number, street_name) values (?, ?, ?, '3', 'Trvl')", id, id.ToString(), id);
		}

		/// <summary>
		/// Aliases use the test counter range; alias types start with TRV.
		/// </summary>
		static void ClearAliases()
		{
			Prop("delete from nucalias where alias_ctr between 960000 and 969999");
			Prop("delete from nucaliascontrol where alias_type like 'TRV%'");
		}

		/// <summary>
		/// Alias counts group the property's aliases by type. Types for 'Pr' and 'Addr' count, the
		/// 'Nm' type TRVC does not, and an alias on another table_no is ignored.
		/// </summary>
		[Fact]
		public void Address_aliases_are_counted_by_type_for_the_property()
		{
			AddUserWithRights("TRVGP", "ADDRESS/ADDRSUM5");
			AddPropertyAddress(960191);
			ClearAliases();
			Prop("insert into nucaliascontrol (alias_type, description, related_table) values ('TRVA', 'Old name', 'Pr'), ('TRVB', 'Building', 'Addr'), ('TRVC', 'Other', 'Nm')");
			// TRVA has Farm and Mill on the property, giving a count of 2, plus 'y' on 960199,
			// which is not counted. TRVB has Tower, giving 1. TRVC 'x' belongs to a name-type
			// alias.
			Prop("insert into nucalias (alias_ctr, alias_type, table_no, alias) values (960191, 'TRVA', 960191, 'Farm'), (960192, 'TRVA', 960191, 'Mill'), (960193, 'TRVB', 960191, 'Tower'), (960194, 'TRVC', 960191, 'x'), (960195, 'TRVA', 960199, 'y')");
			try
			{
				var r = Call("ws_get_addr_alias", "address_id", "960191");
				var d = Items(r, "alias_sum_details");
				// The reply puts TRVB before TRVA.
				Assert.Equal(new[] { "TRVB", "TRVA" }, d.Select(x => Field(x, "type_txt")));
				Assert.Equal(new[] { "1", "2" }, d.Select(x => Field(x, "type_cnt")));
				// type_desc is the alias type's description from its control row.
				Assert.Equal("Old name", Field(d[1], "type_desc"));
			}
			finally { ClearAliases(); ClearAddresses(); Sql("delete from sr_sys_funct_data where security_group = 'TRVGP'"); }
		}

		/// <summary>
		/// Alias details for one type list only that type's aliases for the property: Farm for
		/// TRVA, while TRVB's Tower stays out.
		/// </summary>
		[Fact]
		public void Alias_details_list_the_aliases_of_one_type()
		{
			AddUserWithRights("TRVGP", "ADDRESS/ADDRSUM5");
			AddPropertyAddress(960196);
			ClearAliases();
			Prop("insert into nucaliascontrol (alias_type, description, related_table) values ('TRVA', 'Old name', 'Pr'), ('TRVB', 'Building', 'Addr')");
			Prop("insert into nucalias (alias_ctr, alias_type, table_no, alias) values (960196, 'TRVA', 960196, 'Farm'), (960197, 'TRVB', 960196, 'Tower')");
			try
			{
				// The summary fields from an alias-summary row are passed back as arguments, with
				// type_txt choosing the type.
				var r = Call("ws_get_alias_dets", "address_id", "960196", "type_txt", "TRVA", "type_desc", "Old name", "type_cnt", "1", "type_key", "", "type_code", "1");
				var d = Assert.Single(Items(r, "alias_det_details"));
				Assert.Equal("960196", Field(d, "alias_ctr"));
				Assert.Equal("TRVA", Field(d, "alias_type"));
				Assert.Equal("Old name", Field(d, "alias_desc"));
				Assert.Equal("Farm", Field(d, "alias_txt"));
			}
			finally { ClearAliases(); ClearAddresses(); Sql("delete from sr_sys_funct_data where security_group = 'TRVGP'"); }
		}

		/// <summary>
		/// Also removes the '#trv' descriptor that turns attribute text codes into descriptions.
		/// </summary>
		static void ClearAttributes()
		{
			Prop("delete from nucattribute where attribute_ctr between 960000 and 969999");
			Prop("delete from nucattributecontrol where attribute_type like 'TRV%'");
			Prop("delete from nucdescriptor where descriptor_type = '#trv'");
		}

		/// <summary>
		/// Without history, attributes are counted per type and status. Two TRVX attributes have
		/// status 'C' and one TRVY has 'F'; the TRVX one with status 'P' is not counted.
		/// </summary>
		[Fact]
		public void Address_attributes_are_counted_by_type_and_status_current_ones_only()
		{
			AddUserWithRights("TRVGP", "ADDRESS/ADDRSUM5");
			AddPropertyAddress(960211);
			ClearAttributes();
			Prop("insert into nucattributecontrol (attribute_type, description, related_table) values ('TRVX', 'Heritage', 'Pr'), ('TRVY', 'Zoning', 'Addr')");
			Prop("insert into nucattribute (attribute_ctr, attribute_type, table_no, status) values (960211, 'TRVX', 960211, 'C'), (960212, 'TRVX', 960211, 'C'), (960213, 'TRVX', 960211, 'P'), (960214, 'TRVY', 960211, 'F')");
			try
			{
				var d = Items(Call("ws_get_addr_attributes", "address_id", "960211", "history_ind", "N"), "attrib_sum_details");
				Assert.Equal(new[] { "TRVX", "TRVY" }, d.Select(x => Field(x, "type_txt")));
				Assert.Equal(new[] { "2", "1" }, d.Select(x => Field(x, "type_cnt")));
				Assert.Equal(new[] { "C", "F" }, d.Select(x => Field(x, "status_ind")));
				// type_key is the attribute type's related_table.
				Assert.Equal("Pr", Field(d[0], "type_key"));
			}
			finally { ClearAttributes(); ClearAddresses(); Sql("delete from sr_sys_funct_data where security_group = 'TRVGP'"); }
		}

		/// <summary>
		/// Attribute details pair each labelled field with its value in a fixed order: dates, then
		/// numbers, then texts. Fields without a label are left out.
		/// </summary>
		[Fact]
		public void Attribute_details_give_labelled_dates_then_numbers_then_texts()
		{
			AddUserWithRights("TRVGP", "ADDRESS/ADDRSUM5");
			AddPropertyAddress(960221);
			ClearAttributes();
			// Labels exist for date1, value1, text1 and text2; value2 has none. text1 values are
			// looked up through descriptor type '#trv'.
			Prop("insert into nucattributecontrol (attribute_type, description, related_table, date1_label, value1_label, text1_label, text1_desc_type, text2_label) values ('TRVX', 'Heritage', 'Pr', 'Listed', 'Area', 'Grade', '#trv', 'Note')");
			Prop("insert into nucdescriptor (descriptor_type, descriptor_value, description) values ('#trv', 'G2', 'Grade two')");
			// 960222 has status 'P' and the call asks for 'C', so only 960221 comes back.
			Prop("insert into nucattribute (attribute_ctr, attribute_type, table_no, status, date1, value1, value2, text1, text2) values (960221, 'TRVX', 960221, 'C', '2020-05-04 10:00:00', 12.5, 9, 'G2', 'Old mill'), (960222, 'TRVX', 960221, 'P', null, null, null, null, null)");
			try
			{
				var r = Call("ws_get_attrib_dets", "address_id", "960221", "type_txt", "TRVX", "type_desc", "Heritage", "type_cnt", "1", "type_key", "Pr", "status_ind", "C", "type_code", "1");
				var d = Assert.Single(Items(r, "attrib_det_details"));
				Assert.Equal("960221", Field(d, "attrib_ctr"));
				Assert.Equal("Heritage", Field(d, "desc_txt"));
				// The date's time part is dropped, and the date is shown as day, three-letter
				// month and four-digit year.
				Assert.Equal(("Listed", "04-May-2020"), (Field(d, "fld_01_txt"), Field(d, "fld_01_data")));
				// value1 12.5 is shown with two decimals as "12.50". value2 9 has no label, so the
				// next field is text1.
				Assert.Equal(("Area", "12.50"), (Field(d, "fld_02_txt"), Field(d, "fld_02_data")));
				// text1 'G2' is replaced by its '#trv' descriptor description.
				Assert.Equal(("Grade", "Grade two"), (Field(d, "fld_03_txt"), Field(d, "fld_03_data")));
				Assert.Equal(("Note", "Old mill"), (Field(d, "fld_04_txt"), Field(d, "fld_04_data")));
			}
			finally { ClearAttributes(); ClearAddresses(); Sql("delete from sr_sys_funct_data where security_group = 'TRVGP'"); }
		}

		/// <summary>
		/// Also removes the 'TRVP' name-type descriptor that association details use.
		/// </summary>
		static void ClearAssociations()
		{
			Prop("delete from nucassociation where association_type like 'TRV%'");
			Prop("delete from nucassociationcontrol where association_type like 'TRV%'");
			Prop("delete from nucname where name_ctr between 960000 and 969999");
			Prop("delete from nucdescriptor where descriptor_type = '#pe' and descriptor_value = 'TRVP'");
		}

		/// <summary>
		/// Association counts split by type and by current or future, and include links where the
		/// property is key2. Without history, an ended link is left out.
		/// </summary>
		[Fact]
		public void Address_associations_are_counted_current_future_and_reverse()
		{
			AddUserWithRights("TRVGP", "ADDRESS/ADDRSUM4");
			AddPropertyAddress(960231);
			ClearAssociations();
			Prop("insert into nucassociationcontrol (association_type, identity1_description, identity2_description, identity1_form, identity2_form, identity1_keyname, identity2_keyname, related_table1, related_table2) values " +
				"('TRVO', 'Owner', 'Owns', 'w_prop', 'w_name', 'property_no', 'name_ctr', 'Pr', 'N'), ('TRVQ', 'Applies', 'Applied to', 'w_app', 'w_addr', 'app_ctr', 'address_ctr', 'Ap', 'Addr')");
			// TRVO links to 5 (current), 6 (ended), and 8, whose effective date lies far ahead.
			// The TRVQ link has the property as key2.
			Prop("insert into nucassociation (association_type, key1, key2, date_effective, date_ended) values " +
				"('TRVO', 960231, 5, '2020-01-01', null), ('TRVO', 960231, 6, '2019-01-01', '2020-01-01'), ('TRVO', 960231, 8, '2099-01-01', null), ('TRVQ', 9, 960231, '2020-01-01', null)");
			try
			{
				var d = Items(Call("ws_get_addr_assocs", "address_id", "960231", "history_ind", "N"), "assoc_sum_details");
				Assert.Equal(new[] { "TRVO", "TRVO", "TRVQ" }, d.Select(x => Field(x, "type_txt")));
				Assert.Equal(new[] { "2", "1", "1" }, d.Select(x => Field(x, "type_cnt")));
				// type_code numbers the summary rows 1, 2, 3 in reply order.
				Assert.Equal(new[] { "1", "2", "3" }, d.Select(x => Field(x, "type_code")));
				// The row for the TRVO link that is not yet effective is marked "Future".
				Assert.Equal(new[] { "", "Future", "" }, d.Select(x => Field(x, "status_ind")));
				// With the property as key1, the row takes identity1_description 'Owner' but the
				// other side's table, form and key name: related_table2 'N', identity2_form and
				// identity2_keyname.
				Assert.Equal(("Owner", "N", "w_name", "name_ctr"), (Field(d[0], "type_desc"), Field(d[0], "type_key"), Field(d[0], "form_name"), Field(d[0], "key_name")));
				// With the property as key2, the TRVQ row takes identity2_description 'Applied to'
				// and the key1 side's related_table1 'Ap' and identity1_form.
				Assert.Equal(("Applied to", "Ap", "w_app"), (Field(d[2], "type_desc"), Field(d[2], "type_key"), Field(d[2], "form_name")));

				// with history the ended link is counted too
				var h = Items(Call("ws_get_addr_assocs", "address_id", "960231", "history_ind", "Y"), "assoc_sum_details");
				Assert.Equal("3", Field(h[0], "type_cnt"));
			}
			finally { ClearAssociations(); ClearAddresses(); Sql("delete from sr_sys_funct_data where security_group = 'TRVGP'"); }
		}

		/// <summary>
		/// Association details list the names on the other end of current TRVO links, with a header
		/// row and numbered data columns.
		/// </summary>
		[Fact]
		public void Association_details_list_the_names_linked_to_the_property()
		{
			AddUserWithRights("TRVGP", "ADDRESS/ADDRSUM4");
			AddPropertyAddress(960241);
			ClearAssociations();
			Prop("insert into nucassociationcontrol (association_type, identity1_description, identity1_keyname, identity2_keyname, related_table1, related_table2) values ('TRVO', 'Owner', 'property_no', 'name_ctr', 'Pr', 'N')");
			// Name 960242 is linked only by an ended link, so it is left out without history.
			Prop("insert into nucname (name_ctr, name, given_names, name_type_desc, home_phone) values (960241, 'Smith', 'Jo', 'TRVP', '5550404'), (960242, 'Gone', 'Al', 'TRVP', '')");
			// Name type code TRVP is shown through this '#pe' descriptor as "Person".
			Prop("insert into nucdescriptor (descriptor_type, descriptor_value, description) values ('#pe', 'TRVP', 'Person')");
			Prop("insert into nucassociation (association_type, key1, key2, date_effective, date_ended) values ('TRVO', 960241, 960241, '2020-01-01', null), ('TRVO', 960241, 960242, '2019-01-01', '2020-01-01')");
			try
			{
				var r = Call("ws_get_assoc_dets", "type_txt", "TRVO", "type_desc", "Owner", "type_cnt", "1", "type_key", "N", "type_code", "1", "form_name", "w_name", "key_name", "name_ctr", "address_id", "960241", "history_ind", "N");
				// The first header matches the key name name_ctr with the underscore turned into a
				// space and each word capitalised.
				Assert.Equal("Name Ctr", r.Element(Tns + "tag_txt").Elements().First().Value);
				var d = Assert.Single(Items(r, "assoc_det_details"));
				// The columns are: 01 the name counter, 02 the type description, 03 the surname,
				// 04 the given names, 07 the home phone.
				Assert.Equal("960241", Field(d, "data_txt01"));
				Assert.Equal("Person", Field(d, "data_txt02"));
				Assert.Equal("Smith", Field(d, "data_txt03"));
				Assert.Equal("Jo", Field(d, "data_txt04"));
				Assert.Equal("5550404", Field(d, "data_txt07"));
			}
			finally { ClearAssociations(); ClearAddresses(); Sql("delete from sr_sys_funct_data where security_group = 'TRVGP'"); }
		}

		/// <summary>
		/// With type key RAMAP, details come from ramapplicationprocess rows linked through TRVR
		/// associations. ram_id shows in data_txt05, and the ended link appears only with history.
		/// </summary>
		[Fact]
		public void Association_details_of_applications_leave_out_ended_links_without_history()
		{
			AddUserWithRights("TRVGP", "ADDRESS/ADDRSUM4");
			AddPropertyAddress(960251);
			ClearAssociations();
			Prop("delete from ramapplicationprocess where ram_process_ctr between 960000 and 969999");
			Prop("insert into ramapplicationprocess (ram_process_ctr, ram_id) values (960251, 'R-now'), (960252, 'R-old')");
			// 960252 is linked by an association that has ended.
			Prop("insert into nucassociation (association_type, key1, key2, date_effective, date_ended) values ('TRVR', 960251, 960251, '2020-01-01', null), ('TRVR', 960251, 960252, '2019-01-01', '2020-01-01')");
			try
			{
				// Sends the same arguments apart from history_ind and returns the data_txt05
				// column of each detail row.
				string[] Ids(string history) => Items(Call("ws_get_assoc_dets", "type_txt", "TRVR", "type_desc", "Application", "type_cnt", "1", "type_key", "RAMAP", "type_code", "1", "form_name", "w_ram", "key_name", "ram_ctr", "address_id", "960251", "history_ind", history), "assoc_det_details").Select(d => Field(d, "data_txt05")).ToArray();
				Assert.Equal(new[] { "R-now" }, Ids("N"));
				// Sorted before comparing, because the reply order of the two rows is not
				// asserted.
				Assert.Equal(new[] { "R-now", "R-old" }, Ids("Y").OrderBy(x => x).ToArray());
			}
			finally { ClearAssociations(); ClearAddresses(); Prop("delete from ramapplicationprocess where ram_process_ctr between 960000 and 969999"); Sql("delete from sr_sys_funct_data where security_group = 'TRVGP'"); }
		}

		/// <summary>
		/// Removes the main-database copies by address_ctr and name_ctr, plus all property rows in
		/// the test range. Associations are removed by key1.
		/// </summary>
		static void ClearExternal()
		{
			Sql("delete from sr_new_address where address_ctr between 960000 and 969999");
			Sql("delete from sr_new_name where name_ctr between 960000 and 969999");
			Prop("delete from nucaddress where address_ctr between 960000 and 969999");
			Prop("delete from nucstreet where street_no between 960000 and 969999");
			Prop("delete from nuclocality where locality_ctr between 960000 and 969999");
			Prop("delete from nucname where name_ctr between 960000 and 969999");
			Prop("delete from animaster where animal_ctr between 960000 and 969999");
			Prop("delete from nucassociation where key1 between 960000 and 969999");
		}

		/// <summary>
		/// An external address is copied once from the property database into a new main address,
		/// with title-cased parts. A second request for the same external id is refused with a
		/// message.
		/// </summary>
		[Fact]
		public void External_address_copies_the_property_address_into_a_new_address_once()
		{
			AddUser("trv_t", "pwt", "TRVT", "ADMIN");
			ClearExternal();
			Prop("insert into nuclocality (locality_ctr, locality_name, postcode) values (960261, 'TRVTOWN', '3996')");
			Prop("insert into nucstreet (street_no, street_name, locality_ctr) values (960261, 'TRAVIS ROAD', 960261)");
			// The property address joins street 960261 and locality 960261, with house 5 and
			// property number 960261.
			Prop("insert into nucaddress (address_ctr, property_no, street_no, house_no) values (960261, 960261, 960261, 5)");
			try
			{
				var r = Call("ws_get_external_address", "external_id", "960261");
				Assert.Equal("Success", Field(r, "ws_message"));
				var id = Field(r, "address_id");
				// The reply's address_id must equal the id of the row now holding address_ctr
				// 960261. A missing row gives null and fails the comparison.
				Assert.Equal(id, Db.Scalar("select address_id from sr_new_address where address_ctr = 960261")?.ToString());
				// 'TRAVIS ROAD' comes back as street name "Travis": the last word is split off and
				// the rest title-cased.
				Assert.Equal("Travis", Field(r, "street_name"));
				// 'TRVTOWN' is title-cased to "Trvtown"; the postcode comes from the locality row.
				Assert.Equal("Trvtown", Field(r, "locality"));
				Assert.Equal("3996", Field(r, "postcode"));
				Assert.Equal("5", Field(r, "house_number"));
				Assert.Equal("960261", Field(r, "property_no"));
				Assert.Equal("960261", Field(r, "address_ctr"));

				// The copy now exists, so the same external id gives a message naming the existing
				// copy instead of a second insert.
				var again = Call("ws_get_external_address", "external_id", "960261");
				Assert.Equal("Address ctr already exists in Elrilin, use address id instead", Field(again, "ws_message"));
			}
			finally { ClearExternal(); }
		}

		/// <summary>
		/// When a main address already has the same house number, empty suffix, street, type and
		/// locality, the external address reuses it rather than inserting another. The count stays
		/// 1.
		/// </summary>
		[Fact]
		public void External_address_takes_the_stored_address_with_the_same_parts_whatever_its_id()
		{
			AddUser("trv_t", "pwt", "TRVT", "ADMIN");
			ClearExternal();
			ClearAddresses();
			Prop("insert into nuclocality (locality_ctr, locality_name, postcode) values (960262, 'TRVTOWN', '3996')");
			Prop("insert into nucstreet (street_no, street_name, locality_ctr) values (960262, 'TRAVIS ROAD', 960262)");
			Prop("insert into nucaddress (address_ctr, street_no, house_no) values (960262, 960262, 7)");
			// These parts are the ones the property address converts to: 7, 'Travis', 'Road',
			// 'Trvtown'.
			Sql("insert into sr_new_address (address_id, house_number, house_no_suffix, street_name, type_name, locality_name) values (960262, '7', '', 'Travis', 'Road', 'Trvtown')");
			try
			{
				var r = Call("ws_get_external_address", "external_id", "960262");
				Assert.Equal("960262", Field(r, "address_id"));
				Assert.Equal(1L, Convert.ToInt64(Db.Scalar("select count(*) from sr_new_address where street_name = 'Travis' and locality_name = 'Trvtown'")));
			}
			finally { ClearExternal(); ClearAddresses(); }
		}

		/// <summary>
		/// An external id with no property address row gives status -1, and no main address carries
		/// that counter afterwards.
		/// </summary>
		[Fact]
		public void External_address_with_no_property_address_row_fails_and_inserts_nothing()
		{
			AddUser("trv_t", "pwt", "TRVT", "ADMIN");
			ClearExternal();
			try
			{
				var r = Call("ws_get_external_address", "external_id", "960263");
				Assert.Equal("-1", Field(r, "ws_status"));
				Assert.Null(Db.Scalar("select address_id from sr_new_address where address_ctr = 960263"));
			}
			finally { ClearExternal(); }
		}

		/// <summary>
		/// A one-word street name is kept whole, title-cased from 'BROADWAY' to "Broadway", with no
		/// word split off as a type.
		/// </summary>
		[Fact]
		public void External_address_keeps_a_one_word_street_name()
		{
			AddUser("trv_t", "pwt", "TRVT", "ADMIN");
			ClearExternal();
			Prop("insert into nuclocality (locality_ctr, locality_name, postcode) values (960264, 'TRVTOWN', '3996')");
			Prop("insert into nucstreet (street_no, street_name, locality_ctr) values (960264, 'BROADWAY', 960264)");
			Prop("insert into nucaddress (address_ctr, street_no, house_no) values (960264, 960264, 9)");
			try
			{
				var r = Call("ws_get_external_address", "external_id", "960264");
				Assert.Equal("Broadway", Field(r, "street_name"));
			}
			finally { ClearExternal(); }
		}

		/// <summary>
		/// The area group comes from the sr_street_detail row whose number range covers the house
		/// number on its own side. House 16 is even and falls in 2-98, so "Even side" is chosen
		/// over the odd range 1-99.
		/// </summary>
		[Fact]
		public void External_address_takes_the_area_group_of_its_own_side_of_the_street()
		{
			AddUser("trv_t", "pwt", "TRVT", "ADMIN");
			ClearExternal();
			Action clear = () =>
			{
				// Each entry holds a table and its key column, so the concatenation gives, for
				// example, "delete from sr_locality where locality_code = 'H25E'".
				foreach (var t in new[] { "sr_unique_street where street_code", "sr_street_type where type_code", "sr_locality where locality_code", "sr_street_detail where street_code" })
					Sql("delete from " + t + " = 'H25E'");
				Sql("delete from sr_area_group where group_code in ('H25O', 'H25V')");
			};
			clear();
			Prop("insert into nuclocality (locality_ctr, locality_name, postcode) values (960265, 'HELTOWN', '3999')");
			// The street's last word H25E is the code used for the street, type and locality rows
			// below.
			Prop("insert into nucstreet (street_no, street_name, locality_ctr) values (960265, 'HELTFIVE H25E', 960265)");
			Prop("insert into nucaddress (address_ctr, street_no, house_no) values (960265, 960265, 16)");
			// These inserts give no column list, so the values follow the table's column order.
			Sql("insert into sr_unique_street values ('H25E', 'Heltfive')");
			Sql("insert into sr_street_type (type_code, type_name) values ('H25E', 'Heqway')");
			Sql("insert into sr_locality values ('H25E', 'Heltown', '3999')");
			Sql("insert into sr_area_group (group_code, group_name) values ('H25O', 'Odd side'), ('H25V', 'Even side')");
			Sql("insert into sr_street_detail (street_code, type_code, locality_code, range_odd_low, range_odd_high, range_even_low, range_even_high, group_code) values ('H25E', 'H25E', 'H25E', 1, 99, 0, 0, 'H25O'), ('H25E', 'H25E', 'H25E', 0, 0, 2, 98, 'H25V')");
			try
			{
				var r = Call("ws_get_external_address", "external_id", "960265");
				Assert.Equal("Even side", Field(r, "area_group"));
			}
			finally { ClearExternal(); clear(); }
		}

		[Fact]
		public void Name_lookup_by_a_telephone_number_written_with_spaces_finds_the_name()
		{
			AddUser("trv_t", "pwt", "TRVT", "ADMIN");
			Sql("delete from sr_new_name where name_id = 960291");
			Sql("insert into sr_new_name (name_id, surname, given_names, telephone, name_ctr) values (960291, 'Trvphone', 'Pat', '5550 291', 0)");
			try
			{
				// Db.Soap is used because search_param is a nested element, which the flat
				// name/value pairs of Call cannot carry.
				var r = Db.Soap("ws_traveller", "ws_name_lookup", "<user_id>trv_t</user_id><password>pwt</password>" +
					"<search_param><name_id>0</name_id><telephone>5550 291</telephone></search_param>");
				// The lookup may return other names, so the hit is picked by its name_id; Single
				// fails on none or duplicates.
				var found = r.Descendants(Tns + "name_id").Select(e => e.Parent).Single(p => Field(p, "name_id") == "960291");
				Assert.Equal("Trvphone", Field(found, "surname"));
				Assert.Equal("Elrilin", Field(found, "name_origin"));
			}
			finally { Sql("delete from sr_new_name where name_id = 960291"); }
		}

		/// <summary>
		/// An external name is copied once into a new main name. The initials are the first letter
		/// of the given names, 'Ruth' giving "R"; the title and home phone are mapped; the company
		/// is empty.
		/// </summary>
		[Fact]
		public void External_name_copies_the_property_name_into_a_new_name_once()
		{
			AddUser("trv_t", "pwt", "TRVT", "ADMIN");
			ClearExternal();
			Prop("insert into nucname (name_ctr, name, given_names, title_desc, home_phone, mobile_phone, name_type_desc) values (960271, 'Tanner', 'Ruth', 'Ms', '5550505', '0400', 'PER')");
			try
			{
				var r = Call("ws_get_external_name", "external_id", "960271");
				var id = Field(r, "name_id");
				Assert.Equal(id, Db.Scalar("select name_id from sr_new_name where name_ctr = 960271")?.ToString());
				Assert.Equal("Tanner", Field(r, "surname"));
				Assert.Equal("R", Field(r, "initials"));
				Assert.Equal("Ms", Field(r, "pref_title"));
				Assert.Equal("5550505", Field(r, "telephone"));
				Assert.Equal("", Field(r, "company_name"));
				Assert.Equal("960271", Field(r, "name_ctr"));

				// A second request for the same counter is refused with a message instead of a
				// second copy.
				var again = Call("ws_get_external_name", "external_id", "960271");
				Assert.Equal("Name ctr already exists in Elrilin", Field(again, "ws_message"));
			}
			finally { ClearExternal(); }
		}

		/// <summary>
		/// With no property name row, the call gives status -1 and no main name carries that
		/// counter afterwards.
		/// </summary>
		[Fact]
		public void External_name_with_no_property_name_row_fails_and_inserts_nothing()
		{
			AddUser("trv_t", "pwt", "TRVT", "ADMIN");
			ClearExternal();
			try
			{
				var r = Call("ws_get_external_name", "external_id", "960272");
				Assert.Equal("-1", Field(r, "ws_status"));
				Assert.Null(Db.Scalar("select name_id from sr_new_name where name_ctr = 960272"));
			}
			finally { ClearExternal(); }
		}

		/// <summary>
		/// External data for an animal comes back as two parallel lists, field names and values,
		/// including the owner found through an 'aniowner' association.
		/// </summary>
		[Fact]
		public void External_data_gives_the_animal_with_its_owner_as_named_fields()
		{
			AddUser("trv_t", "pwt", "TRVT", "ADMIN");
			ClearExternal();
			Prop("insert into animaster (animal_ctr, animal_type, animal_name, licence_no, date_of_birth, gender, disposal_desc, desexed) values (960281, 'DOG', 'Rex', 'L1', '2018-02-03', 'M', 'Active', 'Y')");
			Prop("insert into nucname (name_ctr, name, given_names, title_desc, home_phone) values (960282, 'Barker', 'Bob', 'Mr', '5550606')");
			// key1 is the animal and key2 the owner's name counter.
			Prop("insert into nucassociation (association_type, key1, key2, date_effective) values ('aniowner', 960281, 960282, '2018-03-01')");
			try
			{
				var r = Call("ws_get_external_data", "search_type", "A", "search_id", "960281");
				var names = r.Element(Tns + "field_name").Elements().Select(e => e.Value).ToArray();
				var values = r.Element(Tns + "data_value").Elements().Select(e => e.Value).ToArray();
				// Finds the label's position in the names list and reads the value at the same
				// position. A missing label gives index -1 and throws.
				string V(string n) => values[Array.IndexOf(names, n)];
				Assert.Equal("960281", V("Animal No"));
				Assert.Equal("Rex", V("Animal Name"));
				// The stored birth date comes back as day-month-year with dashes; gender 'M' comes
				// back as "Male".
				Assert.Equal("03-02-2018", V("Date of Birth"));
				Assert.Equal("Male", V("Gender"));
				// The owner name is built as title, given names, then surname.
				Assert.Equal("Mr Bob Barker", V("Owner Name"));
				Assert.Equal("5550606", V("Owner Phone"));
			}
			finally { ClearExternal(); }
		}

		[Fact]
		public void External_data_for_an_animal_number_with_no_row_gives_no_fields()
		{
			AddUser("trv_t", "pwt", "TRVT", "ADMIN");
			ClearExternal();
			// No row was inserted for 960284 and ClearExternal emptied the range, so the reply
			// must hold no field names. With nothing inserted, no cleanup block is needed.
			var r = Call("ws_get_external_data", "search_type", "A", "search_id", "960284");
			Assert.Empty(r.Descendants(Tns + "field_name").Elements());
		}

		/// <summary>Runs the body with c:\ mapped to a copy of the settings folder, then maps it back and drops the copy.</summary>
		static void OnSettingsCopy(Action<string> body)
		{
			// The root is kept so it can be put back even when the body fails.
			var original = Sybase.PowerBuilder.PBSystemFunctions.DrivesRoot;
			// A Guid in "N" form gives each run its own folder name, so copies from different runs
			// do not collide.
			var copy = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "trvt-drives-" + Guid.NewGuid().ToString("N"));
			foreach (var f in System.IO.Directory.GetFiles(original, "*", System.IO.SearchOption.AllDirectories))
			{
				// The source path minus the root prefix and any leading separators is the file's
				// relative path inside the copy.
				var target = System.IO.Path.Combine(copy, f.Substring(original.Length).TrimStart('/', '\\'));
				System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(target));
				System.IO.File.Copy(f, target);
			}
			// From here on, settings reads and writes by the host go to the copy, so the test may
			// change connection settings freely.
			Sybase.PowerBuilder.PBSystemFunctions.DrivesRoot = copy;
			// The body gets the copied settings file at c/visiondb.ini under the copy, to edit it
			// or read it back.
			try { body(System.IO.Path.Combine(copy, "c", "visiondb.ini")); }
			finally
			{
				Sybase.PowerBuilder.PBSystemFunctions.DrivesRoot = original;
				// The root is restored before the copy is deleted, and the deletion is recursive.
				System.IO.Directory.Delete(copy, true);
			}
		}

		/// <summary>
		/// Reads one key from a settings file line by line. A line starting with '[' sets the
		/// current section, and the text after the first "key=" line in the wanted section is
		/// returned. For example, "[S]" then "k=v" gives "v" for section S, key k. Matching is
		/// case-sensitive, allows no spaces around '=', and gives null when the key is absent.
		/// </summary>
		static string IniValue(string file, string section, string key)
		{
			string current = null;
			foreach (var line in System.IO.File.ReadAllLines(file))
			{
				var t = line.Trim();
				if (t.StartsWith("[")) current = t.Trim('[', ']');
				else if (current == section && t.StartsWith(key + "=")) return t.Substring(key.Length + 1);
			}
			return null;
		}

		/// <summary>
		/// A wrong password for the property database makes the external address call fail with
		/// status -1 and a message starting with the connection error text.
		/// </summary>
		[Fact]
		public void External_address_reports_a_failed_property_connection()
		{
			AddUser("trv_t", "pwt", "TRVT", "ADMIN");
			OnSettingsCopy(ini =>
			{
				// The replace changes only that exact connection fragment; the settings copy is
				// restored and deleted afterwards.
				System.IO.File.WriteAllText(ini, System.IO.File.ReadAllText(ini).Replace("Database=propsys;Uid=traveller;Pwd=traveller;", "Database=propsys;Uid=traveller;Pwd=wrong;"));
				var r = Call("ws_get_external_address", "external_id", "960266");
				Assert.Equal("-1", Field(r, "ws_status"));
				Assert.StartsWith("Error - Cannot Connect to the Property Database: ", Field(r, "ws_message"));
			});
		}

		/// <summary>
		/// Setting the main connection is refused for the ordinary test login and leaves the
		/// settings unchanged. With the administrator login it writes the connect string, tests it,
		/// and later calls use it.
		/// </summary>
		[Fact]
		public void Setting_the_main_connection_records_it_in_the_settings_and_tests_it()
		{
			OnSettingsCopy(ini =>
			{
				// The refusal comes back as status -1 with the user and password message.
				var bad = Call("ws_set_traveller_db_connection", "server", "dbhost", "database", "trvdb", "db_user", "u", "db_pwd", "p");
				Assert.Equal("-1", Field(bad, "ws_status"));
				Assert.Equal("Invalid user_id/password combination", Field(bad, "ws_message"));
				// The refused call has not changed the database setting.
				Assert.Equal("elrilin", IniValue(ini, "Elrilin", "DataBase"));

				var r = Get("ws_set_traveller_db_connection", new NameValueCollection { { "user_id", "administrator" }, { "password", "<admin-password>" },
					{ "server", "127.0.0.1" }, { "database", "elrilin" }, { "db_user", "traveller" }, { "db_pwd", "traveller" } });
				// the SQL Server connect string reaches the PostgreSQL stand-in
				Assert.Equal("0", Field(r, "ws_status"));
				Assert.Equal("Database connection test successful!", Field(r, "ws_message"));
				Assert.Equal("Elrilin", IniValue(ini, "Databases", "db1"));
				// The recorded connect string puts the server with port 1433 and every value in
				// braces.
				Assert.StartsWith("ConnectString='Server={127.0.0.1,1433};Driver={SQL Server};Network=dbmssocn; Database={elrilin};UID={traveller};PWD={traveller}; APP={ElrilinCRM}'", IniValue(ini, "Elrilin", "DBParm"));
				Assert.Equal("", IniValue(ini, "Elrilin", "LogID"));
				Assert.Equal("N", IniValue(ini, "Elrilin", "Encrypted"));
				// the next login connects through it
				AddUser("trv_t", "pwt", "TRVT", "ADMIN");
				// A normal operation still answers status 0 after the connection change, so the
				// recorded settings work.
				Assert.Equal("0", Field(Call("ws_get_homescrn_totals"), "ws_status"));
			});
		}

		/// <summary>
		/// Setting the property connection writes it under its own section even when the test
		/// connection fails. The failure message masks the password with asterisks while the
		/// settings keep the real one.
		/// </summary>
		[Fact]
		public void Setting_the_property_connection_records_it_under_the_vendors_section_and_tests_it()
		{
			OnSettingsCopy(ini =>
			{
				var bad = Get("ws_set_traveller_propsys_db_connection", new NameValueCollection { { "user_id", "administrator" }, { "password", "<admin-password>" },
					{ "server", "127.0.0.1" }, { "database", "propsys" }, { "db_user", "traveller" }, { "db_pwd", "secret" } });
				Assert.NotEqual("0", Field(bad, "ws_status"));
				Assert.StartsWith("Property Database connection test failed: ", Field(bad, "ws_message"));
				// The message shows the connect string with the password replaced by eight
				// asterisks.
				Assert.Contains(" DBParm=ConnectString='Server={127.0.0.1,1433};Driver={SQL Server};Network=dbmssocn; Database={propsys};UID={traveller};PWD={********};", Field(bad, "ws_message"));
				// The wrong password is recorded even though the test failed.
				Assert.Contains("PWD={secret}", IniValue(ini, "Proclaim", "DBParm"));

				var r = Get("ws_set_traveller_propsys_db_connection", new NameValueCollection { { "user_id", "administrator" }, { "password", "<admin-password>" },
					{ "server", "127.0.0.1" }, { "database", "propsys" }, { "db_user", "traveller" }, { "db_pwd", "traveller" } });
				Assert.Equal("0", Field(r, "ws_status"));
				Assert.Equal("Property Database connection test successful!", Field(r, "ws_message"));
				// The property section is set to the ODBC DBMS with an empty LogID.
				Assert.Equal("ODBC", IniValue(ini, "Proclaim", "DBMS"));
				Assert.Equal("", IniValue(ini, "Proclaim", "LogID"));
				// The main database setting is untouched by the property change.
				Assert.Equal("elrilin", IniValue(ini, "Elrilin", "DataBase"));
			});
		}

		/// <summary>The request's attachment rows as "action|code|desc|doc|officer|timed", by document name.</summary>
		static string Attachments(int requestId)
		{
			var rows = new System.Collections.Generic.List<string>();
			// Opens a direct ODBC connection to the main database, so the rows are read
			// independently of the host's dispatch.
			using (var c = new System.Data.Odbc.OdbcConnection("Driver={PostgreSQL Unicode};Server=127.0.0.1;Port=5432;Database=elrilin;Uid=traveller;Pwd=traveller;"))
			{
				c.Open();
				// The request id is an int and is inserted as digits. The last column reports
				// whether note_time was set, which shows as 1 in the expected strings.
				using (var cmd = new System.Data.Odbc.OdbcCommand("select action_id, note_code, note_desc, doc_name, officer_code, note_time is not null from sr_new_attach where request_id = " + requestId + " order by doc_name", c))
				using (var r = cmd.ExecuteReader())
					while (r.Read()) rows.Add(string.Join("|", Enumerable.Range(0, r.FieldCount).Select(k => r.GetValue(k).ToString())));
			}
			// Rows are joined with "; " in doc_name order; no rows give an empty string.
			return string.Join("; ", rows);
		}

		/// <summary>
		/// Attaching one file gives an empty reply and one attachment row: action 0, note code
		/// TRAVELLER, the description, the file name, the caller's officer code and a set note
		/// time.
		/// </summary>
		[Fact]
		public void Attaching_a_file_records_it_against_the_request_as_the_users_note()
		{
			AddUser("trv_t", "pwt", "TRVT", "ADMIN");
			Sql("delete from sr_new_attach where request_id = 960291");
			try
			{
				var r = Call("ws_attach_req_file", "request_id", "960291", "filename", "plan.pdf", "description", "Site plan");
				Assert.Equal("", r.Value);
				Assert.Equal("0|TRAVELLER|Site plan|plan.pdf|TRVT|1", Attachments(960291));
			}
			finally { Sql("delete from sr_new_attach where request_id = 960291"); }
		}

		/// <summary>
		/// Several files sent as string arrays are paired with descriptions by position, so a.jpg
		/// gets Front and b.jpg gets Back.
		/// </summary>
		[Fact]
		public void Attaching_several_files_records_each_with_its_description()
		{
			AddUser("trv_t", "pwt", "TRVT", "ADMIN");
			Sql("delete from sr_new_attach where request_id = 960292");
			try
			{
				// The file names and descriptions are repeated string elements, which Db.Soap can
				// carry and the flat query of Call cannot.
				var r = Db.Soap("ws_traveller", "ws_attach_req_file_multiple", "<user_id>trv_t</user_id><password>pwt</password><request_id>960292</request_id>" +
					"<filename><string>a.jpg</string><string>b.jpg</string></filename><description><string>Front</string><string>Back</string></description>");
				Assert.Equal("", r.Value);
				Assert.Equal("0|TRAVELLER|Front|a.jpg|TRVT|1; 0|TRAVELLER|Back|b.jpg|TRVT|1", Attachments(960292));
			}
			finally { Sql("delete from sr_new_attach where request_id = 960292"); }
		}

		/// <summary>
		/// Unlinking a document sets CRM_ID to "0" only on the integration row holding the request
		/// id. It also records a 'Document' event and one delete audit row for the request.
		/// </summary>
		[Fact]
		public void Unlinking_a_document_clears_the_requests_row_in_InfoXpert_and_records_the_event()
		{
			AddUser("trv_t", "pwt", "TRVT", "ADMIN");
			ClearNotes(960311);
			Sql("delete from pb_audit where entity = 'REQUEST' and record_key = '960311'");
			using (var ix = new Stubs.InfoXpert.InfoXpertServer("trvix", "trvpw"))
			{
				// The document gets two integration rows, one for another request (960312) and one
				// for this request (960311).
				var doc = ix.Add("960311", "Trv plan.pdf", "Plan");
				doc.Rows.Add(("XI_INTEGRATION", 1, new System.Collections.Generic.Dictionary<string, string> { { "CRM_ID", "960312" } }));
				doc.Rows.Add(("XI_INTEGRATION", 2, new System.Collections.Generic.Dictionary<string, string> { { "CRM_ID", "960311" } }));
				// Each SetIni returns an undo action. They are collected so the finally block can
				// put every setting back.
				var restore = new[] { Settings.SetIni("DOCMGMT", "SYSTEM", "InfoXpert"), Settings.SetIni("DOCMGMT", "USERID", "trvix"),
					Settings.SetIni("DOCMGMT", "PASSWORD", "trvpw"), Settings.SetIni("DOCMGMT", "INFOXPERTWSURL", ix.Url) };
				try
				{
					var r = Call("ws_edms_unlink_document", "request_id", "960311", "doc_id", "960311");
					Assert.Equal("0", Field(r, "ws_status"));
					Assert.Equal("Document unlinked from request", Field(r, "ws_message"));
					// The first row keeps 960312; the second, which matched the request, now holds
					// "0".
					Assert.Equal(new[] { "960312", "0" }, doc.Rows.Select(row => row.Fields["CRM_ID"]));
					Assert.Equal("Unlink Document 960311 from Request 960311", Db.Scalar("select event_desc from sr_event_det where key_id = 960311 and key_class = 'R' and event_type = 'Document'"));
					Assert.Equal(1L, Convert.ToInt64(Db.Scalar("select count(*) from pb_audit where entity = 'REQUEST' and record_key = '960311' and operation = 'D'")));

					// for a request the document is not linked to, nothing changes: the answer is the InfoXpert login's
					var again = Call("ws_edms_unlink_document", "request_id", "960313", "doc_id", "960311");
					// The status is 0 with the message "success".
					Assert.Equal(("0", "success"), (Field(again, "ws_status"), Field(again, "ws_message")));
					Assert.Equal(new[] { "960312", "0" }, doc.Rows.Select(row => row.Fields["CRM_ID"]));
					// No event is recorded for the request the document was not linked to.
					Assert.Null(Db.Scalar("select event_desc from sr_event_det where key_id = 960313"));
				}
				finally
				{
					// Undoing in reverse order puts settings back last-changed first, so a key
					// changed twice ends at its first value.
					foreach (var undo in restore.Reverse()) undo();
					ClearNotes(960311);
					ClearNotes(960313);
					Sql("delete from pb_audit where entity = 'REQUEST' and record_key = '960311'");
				}
			}
		}

		/// <summary>
		/// With document management set to None, viewing gives status -1 and "Integration not
		/// enabled". With the other document system it gives status 0 and an empty file.
		/// </summary>
		[Fact]
		public void Viewing_a_document_is_answered_only_by_a_TRIM_integration()
		{
			AddUser("trv_t", "pwt", "TRVT", "ADMIN");
			var restore = Settings.SetIni("DOCMGMT", "SYSTEM", "None");
			try
			{
				var none = Call("ws_edms_view_document", "document_id", "960321", "request_id", "960321");
				Assert.Equal(("-1", "Integration not enabled"), (Field(none, "ws_status"), Field(none, "ws_message")));
				// InfoXpert documents are viewed through their own URL: the operation answers an empty view
				var undo = Settings.SetIni("DOCMGMT", "SYSTEM", "InfoXpert");
				// The inner undo returns SYSTEM to None; the outer restore then returns the value
				// from before the test.
				try
				{
					var ix = Call("ws_edms_view_document", "document_id", "960321", "request_id", "960321");
					Assert.Equal(("0", "", ""), (Field(ix, "ws_status"), Field(ix, "base64_string"), Field(ix, "file_name")));
				}
				finally { undo(); }
			}
			finally { restore(); }
		}

		/// <summary>
		/// Works on the 960600-960699 sub-range in both databases, plus the TRVSS, TRVP1 and TRVO1
		/// codes. The deletes do not filter by officer, so they also remove the test's action rows
		/// whatever their officer.
		/// </summary>
		static void ClearSearchRows()
		{
			Sql("delete from sr_assigned_to where action_id between 960600 and 960699");
			Sql("delete from sr_requests where request_id between 960600 and 960699");
			Sql("delete from sr_service_types where service_code = 'TRVSS'");
			Sql("delete from sr_request_types where service_code = 'TRVSS'");
			Sql("delete from sr_new_name where name_id between 960600 and 960699");
			Sql("delete from sr_new_address where address_id between 960600 and 960699");
			Sql("delete from sr_telephone_nos where rel_no between 960600 and 960699");
			Sql("delete from sr_email_addrs where rel_no between 960600 and 960699");
			Sql("delete from sr_providers where provider_no = 'TRVP1'");
			Sql("delete from sr_responsible where responsible_code = 'TRVO1'");
			Prop("delete from nucname where name_ctr between 960600 and 960699");
			Prop("delete from animaster where animal_ctr between 960600 and 960699");
			Sql("delete from sr_new_facility where facility_id between 960600 and 960699");
			Prop("delete from nucaddress where address_ctr between 960600 and 960699");
			Prop("delete from nucstreet where street_no between 960600 and 960699");
			Prop("delete from nuclocality where locality_ctr between 960600 and 960699");
			Sql("delete from sr_bin_stock where bin_id between 960600 and 960699");
			Sql("delete from sr_bin_share where bin_id between 960600 and 960699");
			Sql("delete from sr_bin_service where service_id between 960600 and 960699");
			Sql("delete from sr_req_udf where request_id between 960600 and 960699");
			Sql("delete from sr_act_udf where action_id between 960600 and 960699");
		}

		/// <summary>ws_search's hits as "result_type key_id: description".</summary>
		static string[] Search(string text) => Items(Call("ws_search", "search_param", text, "search_limit", "0"), "key_id")
			.Select(k => k.Parent).Select(h => Field(h, "result_type") + " " + Field(h, "key_id") + ": " + Field(h, "description")).ToArray();

		/// <summary>
		/// Search with five ENQUIRY rights must find each kind of key: actions, names, addresses,
		/// phone numbers, emails, customers, providers, officers, property names, animals,
		/// facilities, property and bin numbers, and user-defined fields. Each hit has its own
		/// description format.
		/// </summary>
		[Fact]
		public void Search_covers_each_kind_of_key_and_name_the_user_may_search()
		{
			// Each "sys/function" pair becomes a rights row with every indicator set in the group
			// TRVGS.
			AddUserWithRights("TRVGS", "ENQUIRY/ICONSRCH", "ENQUIRY/KEYSRCH", "ENQUIRY/KEYSRH2", "ENQUIRY/QUICK", "ENQUIRY/KEYSRH4");
			ClearSearchRows();
			Sql("insert into sr_service_types (service_code, service_name) values ('TRVSS', 'Parks')");
			Sql("insert into sr_request_types (service_code, request_code, request_name) values ('TRVSS', 'MOW', 'Mowing')");
			Sql("insert into sr_requests (request_id, service_code, request_code, function_code, finalised_ind) values (960612, 'TRVSS', 'MOW', '', 'N')");
			// The action's hit text starts with an empty part, giving two spaces after the colon,
			// then " for " with the officer's surname before the given names.
			Sql("insert into sr_assigned_to (action_id, request_id, responsible_code, finalised_ind, reason_assigned, assign_time) values (960611, 960612, 'TRVT', 'N', 'INSP', '2021-03-07 14:05:00')");
			Sql("insert into sr_new_name (name_id, surname, given_names) values (960621, 'Trvnameid', 'Ann'), (960642, 'Trvphone', 'Pat'), (960652, 'Trvemail', 'Em'), (960661, 'Trvcustomer', 'Cy')");
			Sql("insert into sr_new_address (address_id, house_number, street_name, type_name, locality_name) values (960631, '4', 'Trvaddrid', 'ST', 'Trvtown'), (960671, '6', 'Trvlane', 'LANE', 'Trvtown')");
			// The phone row points at name 960642 through key_id, so searching the number finds
			// that name.
			Sql("insert into sr_telephone_nos (telephone_no, rel_no, system_no, key_id, key_code) values ('0396064100', 960641, '1', 960642, '')");
			Sql("insert into sr_email_addrs (email_address, rel_no, system_no, key_id, key_code) values ('trv960651@example.test', 960651, '1', 960652, '')");
			Sql("insert into sr_providers (provider_no, provider_name) values ('TRVP1', 'TRVPROVIDER PTY')");
			// The officer is active ('N' terminate flag) and is found by surname.
			Sql("insert into sr_responsible (responsible_code, user_id, surname, given_names, terminate_ind) values ('TRVO1', 'trv_o1', 'Trvofficer', 'Olly', 'N')");
			Prop("insert into nucname (name_ctr, name, given_names) values (960681, 'Trvrapname', 'Rae')");
			Prop("insert into animaster (animal_ctr, animal_type, animal_name, licence_no) values (960691, 'DOG', 'Trvdog', 'TRVLIC1')");
			Sql("delete from sr_new_facility where facility_id between 960600 and 960699");
			Sql("insert into sr_new_facility (facility_id, facility_no, facility_type, facility_name, facility_desc, active_ind) values (960601, 'TRVFAC9', 'PARK', 'Trvfountain', 'Fountain', 'Y')");
			Sql("insert into sr_new_address (address_id, house_number, street_name, type_name, locality_name, property_no) values (960602, '8', 'Trvprop', 'ST', 'Trvtown', 'TRVPROP7')");
			Sql("insert into sr_new_name (name_id, surname, company_name) values (960603, '', 'TRVCO')");
			Prop("insert into nuclocality (locality_ctr, locality_name, postcode) values (960604, 'TRVTOWN', '3995')");
			Prop("insert into nucstreet (street_no, street_name, locality_ctr) values (960604, 'TRVAVENUE RD', 960604)");
			// A property-system address for the "TRVAVENUE RD" street search, shown in the
			// property system's upper case.
			Prop("insert into nucaddress (address_ctr, property_no, street_no, house_no) values (960604, 960604, 960604, 9)");
			Sql("insert into sr_new_address (address_id, house_number, street_name, type_name, locality_name) values (960605, '10', 'Trvbin', 'ST', 'Trvtown')");
			Sql("insert into sr_bin_stock (bin_id, bin_serial_no) values (960605, 'TRVBIN5')");
			Sql("insert into sr_bin_share (bin_id, service_id) values (960605, 960605)");
			// The bin serial is reached through bin_stock, bin_share, bin_service and then the
			// address, all 960605 here.
			Sql("insert into sr_bin_service (service_id, address_id) values (960605, 960605)");
			Sql("insert into sr_req_udf (request_id, order_no, udf_no, udf_type, data_value) values (960612, 1, 1, 'C', 'TRVUDFREQ')");
			Sql("insert into sr_act_udf (action_id, order_no, udf_no, udf_type, data_value) values (960611, 1, 1, 'C', 'TRVUDFACT')");
			try
			{
				Assert.Contains("Action 960611:  for Tester Tess on 07-Mar-2021 @ 02:05 PM", Search("960611"));
				Assert.Contains("Name 960621: Ann Trvnameid", Search("960621"));
				Assert.Contains("Address 960631: 4 Trvaddrid ST Trvtown", Search("960631"));
				Assert.Contains("Name 960642: Pat Trvphone", Search("0396064100"));
				Assert.Contains("Name 960652: Em Trvemail", Search("trv960651@example.test"));
				Assert.Contains("Name 960661: Cy Trvcustomer", Search("Trvcustomer"));
				// provider names are matched with LIKE on the upper-cased text
				Assert.Contains("Provider TRVP1: TRVPROVIDER PTY", Search("TRVPROVIDER"));
				Assert.Contains("Officer TRVO1: Olly Trvofficer", Search("Trvofficer"));
				Assert.Contains("Address 960671: 6 Trvlane LANE Trvtown", Search("Trvlane"));
				// a property-system name is found by the name search and again by the company search
				Assert.Equal(2, Search("Trvrapname").Count(h => h == "Property&Rating Name 960681: Rae Trvrapname"));
				// Both the animal counter and its licence number find the animal; its description
				// starts with the type and a slash.
				Assert.Contains(Search("960691"), h => h.StartsWith("Property&Rating Animals 960691: DOG/"));
				Assert.Contains(Search("TRVLIC1"), h => h.StartsWith("Property&Rating Animals 960691: DOG/"));
				Assert.Contains("Facility 960601: - Trvfountain Fountain", Search("960601"));
				// Only the search by facility number adds " (Fac No: …)"; searches by id or by
				// name give the plain description.
				Assert.Contains("Facility 960601: - Trvfountain Fountain (Fac No: TRVFAC9)", Search("TRVFAC9"));
				Assert.Contains("Facility 960601: - Trvfountain Fountain", Search("Trvfountain"));
				// The property number suffix has no space after the colon, unlike the facility
				// suffix.
				Assert.Contains("Address 960602: 8 Trvprop ST Trvtown (Prop No:TRVPROP7)", Search("TRVPROP7"));
				// A company name with an empty surname ends in a trailing space.
				Assert.Contains("Name 960603: TRVCO ", Search("Trvco"));
				Assert.Contains("Property&Rating Address 960604: 9 TRVAVENUE RD TRVTOWN", Search("TRVAVENUE"));
				Assert.Contains("Address 960605: 10 Trvbin ST Trvtown (Bin No:TRVBIN5)", Search("TRVBIN5"));
				// Request and action user-defined fields show "UDF" then two spaces, then "= " and
				// the value.
				Assert.Contains("Request 960612: UDF  = TRVUDFREQ", Search("TRVUDFREQ"));
				Assert.Contains("Action 960611: UDF  = TRVUDFACT", Search("TRVUDFACT"));
			}
			finally { ClearSearchRows(); Sql("delete from sr_sys_funct_data where security_group = 'TRVGS'"); }
		}

		/// <summary>
		/// Phone rows with system_no '3' point at officers through key_code. A row for a code with
		/// no officer row gives no officer hit.
		/// </summary>
		[Fact]
		public void Search_by_phone_number_adds_no_hit_for_an_officer_who_is_not_there()
		{
			AddUserWithRights("TRVGS", "ENQUIRY/KEYSRH2");
			ClearSearchRows();
			Sql("insert into sr_responsible (responsible_code, user_id, surname, given_names, terminate_ind) values ('TRVO1', 'trv_o1', 'Trvofficer', 'Olly', 'N')");
			// Both rows share the number; only TRVO1 has an officer row.
			Sql("insert into sr_telephone_nos (telephone_no, rel_no, system_no, key_id, key_code) values ('0396064300', 960643, '3', 0, 'TRVO1'), ('0396064300', 960644, '3', 0, 'TRVO9')");
			try
			{
				var hits = Search("0396064300");
				Assert.Contains("Officer TRVO1: Olly Trvofficer", hits);
				Assert.DoesNotContain(hits, h => h.StartsWith("Officer TRVO9"));
			}
			finally { ClearSearchRows(); Sql("delete from sr_sys_funct_data where security_group = 'TRVGS'"); }
		}

		/// <summary>
		/// A search text in single quotes finds the property addresses on the street of that name.
		/// </summary>
		[Fact]
		public void Search_for_a_quoted_street_name_finds_the_addresses_on_that_street()
		{
			AddUserWithRights("TRVGS", "ENQUIRY/QUICK");
			ClearSearchRows();
			Prop("insert into nuclocality (locality_ctr, locality_name, postcode) values (960606, 'TRVVILLE', '3994')");
			Prop("insert into nucstreet (street_no, street_name, locality_ctr) values (960606, 'TRVEXACTST', 960606)");
			Prop("insert into nucaddress (address_ctr, property_no, street_no, house_no) values (960606, 960606, 960606, 5)");
			try
			{
				Assert.Contains("Property&Rating Address 960606: 5 TRVEXACTST TRVVILLE", Search("'TRVEXACTST'"));
			}
			finally { ClearSearchRows(); Sql("delete from sr_sys_funct_data where security_group = 'TRVGS'"); }
		}

		/// <summary>
		/// A trailing space in the search text still finds the facility by its name.
		/// </summary>
		[Fact]
		public void Search_for_a_facility_name_typed_with_a_trailing_space_finds_it()
		{
			AddUserWithRights("TRVGS", "ENQUIRY/KEYSRCH");
			ClearSearchRows();
			Sql("insert into sr_new_facility (facility_id, facility_no, facility_type, facility_name, facility_desc, active_ind) values (960607, 'TRVFAC7', 'PARK', 'Trvgazebo', 'Gazebo', 'Y')");
			try
			{
				Assert.Contains("Facility 960607: - Trvgazebo Gazebo", Search("Trvgazebo "));
			}
			finally { ClearSearchRows(); Sql("delete from sr_sys_funct_data where security_group = 'TRVGS'"); }
		}
	}
}
