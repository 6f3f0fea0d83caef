// ws_elrilin_request read operations through the host's dispatch, on rows each test inserts (ids 920000–929999, codes RQA…).
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Xunit;

namespace Traveller.Tests
{
	/// <summary>
	/// Joining the "host" collection makes xUnit share one HostFixture with every class in it, so
	/// the host is started before the first test here, and tests in one collection never run in
	/// parallel. Several tests reuse the same codes, such as service RQAS and user RQA_TT-style
	/// officer rows, so a parallel run would let one test's cleanup delete another's rows.
	/// </summary>
	[Collection("host")]
	public class RequestReadTests
	{
		/// <summary>
		/// Every Get call and every Db.Soap call in this class targets this service name; only the
		/// operation name changes per test.
		/// </summary>
		const string Svc = "ws_elrilin_request";
		/// <summary>
		/// Response elements are looked up as Tns + "name"; an XName built from a bare string has
		/// no namespace and would match nothing, so every Descendants and Element call carries it.
		/// </summary>
		static readonly XNamespace Tns = Db.Tns;

		/// <summary>A user for the test and the query of its login plus the given parameters.</summary>
		static NameValueCollection Login(string user, params string[] pairs)
		{
			// Every test user gets the password "pw", and its upper-cased id as the third
			// argument. For example, "rqa_dt" gives "RQA_DT", the code the tests then write into
			// responsible_code, officer_code and received_by columns so that the officer name
			// "Tess Tester" comes back for it.
			Db.AddUser(user, "pw", user.ToUpperInvariant());
			// The login pair comes first, but any key can still be replaced later with Set, as the
			// v5 intray test does with filter_name.
			var q = new NameValueCollection { { "user_id", user }, { "password", "pw" } };
			// The pairs are read two at a time, key then value, so ("request_id", "920002") adds
			// one key. With an odd count, pairs[i + 1] is out of range on the last key and the
			// call throws IndexOutOfRangeException.
			for (int i = 0; i < pairs.Length; i += 2) q.Add(pairs[i], pairs[i + 1]);
			return q;
		}

		/// <summary>
		/// Each read operation is called with the service fixed to Svc. The returned element is the
		/// response, whose descendants the tests search by Tns-qualified names.
		/// </summary>
		static XElement Get(string op, NameValueCollection q) => Db.Get(Svc, op, q);
		/// <summary>
		/// A short form used in nearly every assertion; it only forwards the element and field name
		/// to Db.Field.
		/// </summary>
		static string F(XElement e, string name) => Db.Field(e, name);
		/// <summary>
		/// Several operations return free text as base64 of UTF-8 bytes, and this turns it back
		/// into text for comparison. Convert.FromBase64String throws FormatException on text that
		/// is not base64, so a field that came back as plain text fails the test here rather than
		/// at the Assert.
		/// </summary>
		static string Decode(string b64) => Encoding.UTF8.GetString(Convert.FromBase64String(b64));

		/// <summary>Deletes the rows of the given tables whose column lies in this class's id range (920000-929999).</summary>
		static void Clear(string column, params string[] tables)
		{
			// One delete runs per table, all on the same column and the same range. For example,
			// Clear("request_id", "sr_requests", "sr_req_udf") issues two deletes. The range
			// 920000–929999 belongs to this class, so rows outside it are left alone.
			foreach (var t in tables) Db.Sql("delete from " + t + " where " + column + " between 920000 and 929999");
		}

		/// <summary>Service RQAS, type RQAR: a service-wide field "Colour" (1) and a request-type field "Size" (2), both plain text.</summary>
		static void AddUdfs()
		{
			// Deleting first means a leftover row from a run whose cleanup did not finish cannot
			// produce a duplicate udf number under RQAS.
			Db.Sql("delete from sr_serv_udf where service_code = 'RQAS'");
			// Row 1 uses request_code '*ALL*' and mandatory 'Y', so it applies to any request type
			// of the service. Row 2 applies only to RQAR and has a null mandatory flag. The udf
			// tests expect these rows back as level "S" then "R", and as mandatory "Y" then "N".
			Db.Sql("insert into sr_serv_udf (service_code, request_code, function_code, udf_no, order_no, udf_name, udf_type, mandatory_ind, active_ind, act_level_ind) values " +
				"('RQAS', '*ALL*', '*ALL*', 1, 1, 'Colour', 'S', 'Y', 'Y', 'N'), ('RQAS', 'RQAR', '*ALL*', 2, 2, 'Size', 'S', null, 'Y', 'N')");
		}

		/// <summary>
		/// Counts events and audit rows together for one key and one type.
		/// </summary>
		[Fact]
		public void Audit_count_adds_event_rows_and_audit_rows()
		{
			// The same cleanup runs before the inserts, to remove leftovers from an earlier run,
			// and again in finally. The audit rows are matched by record_key text, because
			// pb_audit keys are strings here.
			Action clean = () => { Clear("key_id", "sr_event_det"); Db.Sql("delete from pb_audit where record_key = '920001'"); };
			clean();
			// Three events for key 920001: two of class 'R' and one of class 'A'.
			Db.Sql("insert into sr_event_det (key_id, key_class, event_desc) values (920001, 'R', 'a'), (920001, 'R', 'b'), (920001, 'A', 'c')");
			// Three audit rows for the same key, with the entity spelled in different letter case
			// and one with a different entity.
			Db.Sql("insert into pb_audit (record_key, entity, operation) values ('920001', 'Request', 'U'), ('920001', 'request', 'I'), ('920001', 'ACTION', 'I')");
			try
			{
				// Only the total is asserted: 4 of the six rows inserted for key 920001 are
				// counted under a_type "R".
				var r = Get("ws_get_audit_count", Login("rqa_ac", "a_id", "920001", "a_type", "R"));
				Assert.Equal("4", r.Value);
			}
			finally { clean(); }
		}

		[Fact]
		public void Request_description_joins_the_parts_in_order_as_base64()
		{
			// Clearing first removes parts left by an earlier run, which would otherwise be joined
			// into the text.
			Clear("request_id", "sr_req_det_texts");
			// Part 2 is inserted before part 1, so a result in insertion order would fail. The
			// parts are joined with no separator, which is why part 2 carries its own leading
			// space: "part one" + " two".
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
			// Leftover reassign rows for 920003 would add to the count of 2 asserted below.
			Clear("request_id", "sr_new_reassign");
			// Action 1 is the older change and action 2 the newer one, and only the newer one is
			// still active. The expected order below is "second" before "first".
			Db.Sql("insert into sr_new_reassign (request_id, action_id, change_date, change_time, change_officer, reassign_type, old_responsible, new_responsible, reassign_comments, active_ind) values " +
				"(920003, 1, '2021-01-01', '2021-01-01 09:00', 'RQA1', 'R', 'RQAOLD', 'RQAMID', 'first', 'N'), (920003, 2, '2021-02-01', '2021-02-01 10:00', 'RQA2', 'R', 'RQAMID', 'RQANEW', 'second', 'Y')");
			try
			{
				var r = Get("ws_get_request_reassigns", Login("rqa_rr", "request_id", "920003"));
				// Each reassign is a reassign_details element, while the request id is read at the
				// top level of the response.
				var rows = r.Descendants(Tns + "reassign_details").ToList();
				Assert.Equal(2, rows.Count);
				Assert.Equal("second", F(rows[0], "comments"));
				Assert.Equal("RQANEW", F(rows[0], "new_responsible"));
				Assert.Equal("first", F(rows[1], "comments"));
				Assert.Equal("920003", F(r, "request_id"));
			}
			finally { Clear("request_id", "sr_new_reassign"); }
		}
			/// <summary>
			/// Attachments of one request, checked for order, officer name and the encoding of the
			/// description.
			/// </summary>
			[Fact]
		public void Request_attachments_come_newest_first_with_officer_name_and_base64_description()
		{
			// Leftover attachments for 920004 would break the exact two-item sequence asserted
			// below.
			Clear("request_id", "sr_new_attach");
			var q = Login("rqa_at", "request_id", "920004");
			// Action 11 is the older attachment and action 12 the newer. The officer code matches
			// the login's upper-cased id, so the officer name can be found.
			Db.Sql("insert into sr_new_attach (request_id, action_id, note_code, note_date, note_time, note_desc, doc_name, officer_code) values " +
				"(920004, 11, 'PHO', '2021-01-01', '2021-01-01 08:00', 'old photo', 'old.jpg', 'RQA_AT'), (920004, 12, 'DOC', '2021-03-01', '2021-03-01 08:00', 'new letter', 'new.pdf', 'RQA_AT')");
			try
			{
				var rows = Get("ws_get_request_attach", q).Descendants(Tns + "request_remark_details").ToList();
				// Assert.Equal on two sequences compares them element by element in order, so this
				// checks newest first as well as the file names.
				Assert.Equal(new[] { "new.pdf", "old.jpg" }, rows.Select(r => F(r, "attachment")));
				Assert.Equal("12", F(rows[0], "action_id"));
				// The fixed text "Attachment" goes in note_type, and the row's own note_code goes
				// in sub_type on the next line.
				Assert.Equal("Attachment", F(rows[0], "note_type"));
				Assert.Equal("DOC", F(rows[0], "sub_type"));
				// This operation writes the officer as "surname, given names", unlike the "Tess
				// Tester" form that the comment and notification operations return.
				Assert.Equal("Tester, Tess", F(rows[0], "officer"));
				// Only the description is base64; the attachment file name above is compared as
				// plain text.
				Assert.Equal("new letter", Decode(F(rows[0], "description")));
			}
			finally { Clear("request_id", "sr_new_attach"); }
		}

		[Fact]
		public void Request_remarks_gather_comments_and_attachments()
		{
			// Remarks are drawn from both sr_comments and sr_new_attach, so both are cleared.
			Action clean = () => { Clear("key_code", "sr_comments"); Clear("request_id", "sr_new_attach"); };
			clean();
			// A request-level comment (class 'R') whose key_code is the request id.
			Db.Sql("insert into sr_comments (key_code, key_class, key_time, key_type, responsible_code, comment_txt) values (920005, 'R', '2021-04-01 10:00', 'GEN', 'RQA_RM', 'called back')");
			// An attachment on the request itself, with action_id 0.
			Db.Sql("insert into sr_new_attach (request_id, action_id, note_code, note_time, note_desc, doc_name, officer_code) values (920005, 0, 'PHO', '2021-04-02 10:00', 'site photo', 'site.jpg', 'RQA_RM')");
			try
			{
				var rows = Get("ws_get_request_remarks", Login("rqa_rm", "request_id", "920005")).Descendants(Tns + "request_remark_details").ToList();
				// Single throws unless exactly one row has that note_type, so this also checks
				// that each source gives one remark.
				var comment = rows.Single(r => F(r, "note_type") == "Comment");
				// A request-level comment has no action, and its action_id comes back as "0".
				Assert.Equal("0", F(comment, "action_id"));
				Assert.Equal("GEN", F(comment, "sub_type"));
				// The comment text is base64, like the attachment description below.
				Assert.Equal("called back", Decode(F(comment, "comment")));
				var attach = rows.Single(r => F(r, "note_type") == "Attachment");
				Assert.Equal("site.jpg", F(attach, "attachment"));
				Assert.Equal("site photo", Decode(F(attach, "description")));
			}
			finally { clean(); }
		}

		/// <summary>
		/// Comments on the request and on its actions, told apart by note_id.
		/// </summary>
		[Fact]
		public void Request_comments_give_request_and_action_comments_with_officer_and_action_name()
		{
			// The cleanup also removes the reason code, which is not in the id range and so cannot
			// be cleared with Clear.
			Action clean = () =>
			{
				Clear("key_code", "sr_comments"); Clear("action_id", "sr_assigned_to");
				Db.Sql("delete from sr_actn_reqd_code where assign_code = 'RQAFIX'");
			};
			clean();
			var q = Login("rqa_cm", "request_id", "920007");
			// The reason code's name, "Fix it", is what the action comment must report as
			// action_name.
			Db.Sql("insert into sr_actn_reqd_code (assign_code, assign_name) values ('RQAFIX', 'Fix it')");
			// Action 920008 belongs to request 920007 and gives that reason. This link is the only
			// way a comment keyed on the action relates to the request being asked about.
			Db.Sql("insert into sr_assigned_to (action_id, request_id, reason_assigned) values (920008, 920007, 'RQAFIX')");
			// key_id 1 is a class 'R' comment whose key_code is the request id. key_id 2 is a
			// class 'A' comment whose key_code is the action id. Both must come back for request
			// 920007.
			Db.Sql("insert into sr_comments (key_id, key_code, key_class, key_time, key_type, responsible_code, comment_txt) values " +
				"(1, 920007, 'R', '2021-04-01 10:00', 'GEN', 'RQA_CM', 'on the request'), (2, 920008, 'A', '2021-04-02 10:00', 'ACT', 'RQA_CM', 'on the action')");
			try
			{
				var rows = Get("ws_get_request_comments", q).Descendants(Tns + "request_remark_details").ToList();
				// The note ids come from the inserted key_id values, so they pick out each comment
				// regardless of the order returned.
				var req = rows.Single(r => F(r, "note_id") == "1");
				Assert.Equal("0", F(req, "action_id"));
				// Here the officer is written given name first.
				Assert.Equal("Tess Tester", F(req, "officer"));
				Assert.Equal("on the request", Decode(F(req, "comment")));
				var act = rows.Single(r => F(r, "note_id") == "2");
				// An action comment reports its action's id, whereas the request comment above
				// reports "0".
				Assert.Equal("920008", F(act, "action_id"));
				Assert.Equal("A", F(act, "note_class"));
				Assert.Equal("Fix it", F(act, "action_name"));
				Assert.Equal("on the action", Decode(F(act, "comment")));
			}
			finally { clean(); }
		}

		[Fact]
		public void Request_comments_give_the_code_of_an_officer_not_on_file_not_the_previous_name()
		{
			// Leftover comments for 920065 would give duplicate note ids and make Single throw.
			Clear("key_code", "sr_comments");
			var q = Login("rqa_cu", "request_id", "920065");
			// Note 1 is by the logged-in officer. Note 2 is by RQA_GONE, for which no user was set
			// up.
			Db.Sql("insert into sr_comments (key_id, key_code, key_class, key_time, key_type, responsible_code, comment_txt) values " +
				"(1, 920065, 'R', '2021-04-01 10:00', 'GEN', 'RQA_CU', 'known'), (2, 920065, 'R', '2021-04-02 10:00', 'GEN', 'RQA_GONE', 'unknown')");
			try
			{
				var rows = Get("ws_get_request_comments", q).Descendants(Tns + "request_remark_details").ToList();
				Assert.Equal("Tess Tester", F(rows.Single(r => F(r, "note_id") == "1"), "officer"));
				// An officer with no name on file is reported by its code. The name "Tess Tester"
				// from note 1 must not repeat on note 2.
				Assert.Equal("RQA_GONE", F(rows.Single(r => F(r, "note_id") == "2"), "officer"));
			}
			finally { Clear("key_code", "sr_comments"); }
		}

		[Fact]
		public void Udf_dropdown_lists_the_look_names_of_the_type_in_order()
		{
			// The look type is cleared by value rather than by id range, because sr_look_det rows
			// here have no id in the class's range.
			Db.Sql("delete from sr_look_det where look_type = 'RQALT'");
			// Zebra is inserted before Apple, so insertion order would fail the assertion below.
			Db.Sql("insert into sr_look_det (look_type, look_name) values ('RQALT', 'Zebra'), ('RQALT', 'Apple')");
			try
			{
				var r = Get("ws_get_udf_ddlb_dets", Login("rqa_ud", "look_type", "RQALT"));
				// The names are the child elements of udf_ddlb_det, expected in alphabetical
				// order.
				Assert.Equal(new[] { "Apple", "Zebra" }, r.Element(Tns + "udf_ddlb_det").Elements().Select(e => e.Value));
			}
			finally { Db.Sql("delete from sr_look_det where look_type = 'RQALT'"); }
		}
			/// <summary>
			/// Builds one request that has an action officer, a customer, an input officer and a
			/// request officer.
			/// </summary>
			[Fact]
		public void Notify_officers_list_gives_action_customer_input_and_request_officers()
		{
			// A customer row sits in sr_new_name under its own name_id, so that table is cleared
			// by name_id.
			Action clean = () => { Clear("request_id", "sr_requests", "sr_assigned_to", "sr_req_names"); Clear("name_id", "sr_new_name"); };
			clean();
			// action_id "0" asks about the request rather than one action.
			var q = Login("rqa_no", "request_id", "920010", "action_id", "0");
			// This gives the logged-in officer a mail address and mobile number, so the officer
			// rows have contact data to return.
			Db.Sql("update sr_responsible set mail_id = 'rqa@x.test', mobile_no = '0400' where responsible_code = 'RQA_NO'");
			// The same officer is both responsible and receiving, so the request (R) entry and the
			// input (I) entry name the same person.
			Db.Sql("insert into sr_requests (request_id, responsible_code, received_by) values (920010, 'RQA_NO', 'RQA_NO')");
			// Action 920011 is assigned to the same officer and becomes the A entry.
			Db.Sql("insert into sr_assigned_to (action_id, request_id, responsible_code) values (920011, 920010, 'RQA_NO')");
			// The customer is reached through sr_req_names, which links the request to name
			// 920012.
			Db.Sql("insert into sr_req_names (request_id, name_id) values (920010, 920012)");
			Db.Sql("insert into sr_new_name (name_id, surname, given_names, email_address, mobile_no) values (920012, 'Cust', 'Cara', 'cara@x.test', '0411')");
			try
			{
				var r = Get("ws_get_notify_officers_list", q);
				var rows = r.Descendants(Tns + "officer_notify_details").ToList();
				// Expected order: action officer A, customer D, input officer I, request officer
				// R.
				Assert.Equal(new[] { "A", "D", "I", "R" }, rows.Select(x => F(x, "officer_type")));
				// The customer entry carries its name_id as officer_code, while the others carry
				// the officer code.
				Assert.Equal(new[] { "RQA_NO", "920012", "RQA_NO", "RQA_NO" }, rows.Select(x => F(x, "officer_code")));
				// The customer name is built given names first: "Cara" + "Cust".
				Assert.Equal(new[] { "Tess Tester", "Cara Cust", "Tess Tester", "Tess Tester" }, rows.Select(x => F(x, "officer_name")));
				// The customer's contact data comes from sr_new_name, and the officers' contact
				// data comes from the sr_responsible update above.
				Assert.Equal("cara@x.test", F(rows[1], "officer_email"));
				Assert.Equal("rqa@x.test", F(rows[3], "officer_email"));
				Assert.Equal("0400", F(rows[2], "officer_mobile"));
				Assert.Equal("Customer", F(rows[1], "officer_type_name"));
			}
			finally { clean(); }
		}
			[Fact]
		public void Notify_officers_list_gives_an_empty_input_entry_when_received_by_is_unknown()
		{
			// No action rows are inserted here, so sr_assigned_to needs no clearing.
			Action clean = () => { Clear("request_id", "sr_requests", "sr_req_names"); Clear("name_id", "sr_new_name"); };
			clean();
			var q = Login("rqa_ni", "request_id", "920090", "action_id", "0");
			// A null received_by leaves the input officer unknown, and no action row means no A
			// entry.
			Db.Sql("insert into sr_requests (request_id, responsible_code, received_by) values (920090, 'RQA_NI', null)");
			// A customer who is on file, whose name, email and mobile could wrongly fill the next
			// entry.
			Db.Sql("insert into sr_req_names (request_id, name_id) values (920090, 920091)");
			Db.Sql("insert into sr_new_name (name_id, surname, given_names, email_address, mobile_no) values (920091, 'Cust', 'Cara', 'cara@x.test', '0411')");
			try
			{
				var rows = Get("ws_get_notify_officers_list", q).Descendants(Tns + "officer_notify_details").ToList();
				Assert.Equal(new[] { "D", "I", "R" }, rows.Select(x => F(x, "officer_type")));
				// The customer's details must not carry over into the input officer's entry.
				Assert.Equal("", F(rows[1], "officer_name"));
				Assert.Equal("", F(rows[1], "officer_email"));
				Assert.Equal("", F(rows[1], "officer_mobile"));
			}
			finally { clean(); }
		}

		/// <summary>
		/// Both the customer and the request officer are missing, and both entries must be blank
		/// rather than carry over another entry's data.
		/// </summary>
		[Fact]
		public void Notify_officers_list_gives_empty_entries_for_a_customer_not_on_file_and_a_request_without_an_officer()
		{
			Action clean = () => { Clear("request_id", "sr_requests", "sr_assigned_to", "sr_req_names"); Clear("name_id", "sr_new_name"); };
			clean();
			var q = Login("rqa_h3nc", "request_id", "920310", "action_id", "0");
			// Contact data for the officer who is the action officer and the input officer. These
			// are the values that must not leak into the blank entries.
			Db.Sql("update sr_responsible set mail_id = 'h3nc@x.test', mobile_no = '0499' where responsible_code = 'RQA_H3NC'");
			// The request has no responsible officer, but it does have an input officer.
			Db.Sql("insert into sr_requests (request_id, responsible_code, received_by) values (920310, null, 'RQA_H3NC')");
			Db.Sql("insert into sr_assigned_to (action_id, request_id, responsible_code) values (920311, 920310, 'RQA_H3NC')");
			// name_id 920312 is linked but never inserted into sr_new_name, so the customer is not
			// on file.
			Db.Sql("insert into sr_req_names (request_id, name_id) values (920310, 920312)");
			try
			{
				var rows = Get("ws_get_notify_officers_list", q).Descendants(Tns + "officer_notify_details").ToList();
				// All four types are still listed; D at index 1 and R at index 3 are the blank
				// ones.
				Assert.Equal(new[] { "A", "D", "I", "R" }, rows.Select(x => F(x, "officer_type")));
				// Neither the action officer's details nor the input officer's carry over.
				foreach (var row in new[] { rows[1], rows[3] })
					Assert.Equal(("", "", ""), (F(row, "officer_name"), F(row, "officer_email"), F(row, "officer_mobile")));
			}
			finally { clean(); }
		}
			/// <summary>
			/// The storyboard merges three sources, one of each, and numbers them in the order
			/// returned.
			/// </summary>
			[Fact]
		public void Storyboard_lists_request_attachments_then_actions_then_request_comments()
		{
			Action clean = () =>
			{
				// Attachments, requests and actions are cleared by request id, and comments by
				// key_code.
				Clear("request_id", "sr_new_attach", "sr_requests", "sr_assigned_to"); Clear("key_code", "sr_comments");
				Db.Sql("delete from sr_note_types where note_code = 'RQANT'");
				Db.Sql("delete from sr_actn_reqd_code where assign_code = 'RQAFIX'");
			};
			clean();
			var q = Login("rqa_sb", "request_id", "920013");
			// A request row holding only its id is enough here.
			Db.Sql("insert into sr_requests (request_id) values (920013)");
			Db.Sql("insert into sr_actn_reqd_code (assign_code, assign_name) values ('RQAFIX', 'Fix it')");
			// The action's booked_time, not its assign_time, is what the storyboard reports as its
			// due date.
			Db.Sql("insert into sr_assigned_to (action_id, request_id, assign_time, booked_time, responsible_code, reason_assigned, finalised_ind) values (920041, 920013, '2021-05-01 12:00', '2021-05-09 12:00', 'RQA_SB', 'RQAFIX', 'N')");
			// Note code RQANT is named "Photo"; the attachment below uses it.
			Db.Sql("insert into sr_note_types (note_code, note_name) values ('RQANT', 'Photo')");
			// The attachment is on the request itself (action_id 0) and is by the logged-in
			// officer.
			Db.Sql("insert into sr_new_attach (request_id, action_id, note_code, note_time, officer_code) values (920013, 0, 'RQANT', '2021-05-01 09:00', 'RQA_SB')");
			// A request-level comment with key type GEN.
			Db.Sql("insert into sr_comments (key_code, key_class, key_time, key_type, responsible_code, comment_txt) values (920013, 'R', '2021-05-02 09:00', 'GEN', 'RQA_SB', 'plain text')");
			try
			{
				var rows = Get("ws_get_request_storyboard", q).Descendants(Tns + "request_story_details").ToList();
				// Expected order: the attachment, then the action, then the comment.
				Assert.Equal(new[] { "Attachment", "Action", "Comment" }, rows.Select(r => F(r, "story_type")));
				// The ids are positions 1 to 3 in the output, not keys from the tables.
				Assert.Equal(new[] { "1", "2", "3" }, rows.Select(r => F(r, "id")));
				Assert.Equal("920041", F(rows[1], "actionid"));
				Assert.Equal("Fix it", F(rows[1], "notename"));
				// The due date is written in ISO form with seconds.
				Assert.Equal("2021-05-09T12:00:00", F(rows[1], "duedate"));
				// For an attachment, notename is the note type's name, and notecode is the raw
				// code.
				Assert.Equal("Photo", F(rows[0], "notename"));
				Assert.Equal("RQANT", F(rows[0], "notecode"));
				// The officer's name is split into firstname and lastname fields here.
				Assert.Equal("Tess", F(rows[0], "firstname"));
				Assert.Equal("Tester", F(rows[0], "lastname"));
				// For a comment, notename is its key_type.
				Assert.Equal("GEN", F(rows[2], "notename"));
				// Unlike the remark operations, the storyboard returns comment text as plain text,
				// not base64.
				Assert.Equal("plain text", F(rows[2], "comments"));
				Assert.Equal("2021-05-02T09:00:00", F(rows[2], "storydate"));
			}
			finally { clean(); }
		}

		[Fact]
		public void Request_notifications_of_an_action_come_newest_first_with_who_sent_them()
		{
			// Leftover log rows for 920014 would break the count of 2 asserted below.
			Clear("request_id", "sr_escalate_log");
			var q = Login("rqa_nt", "request_id", "920014", "action_id", "920015");
			// The older entry was sent by ENGINE with a sent_from address. The newer one was sent
			// by the logged-in officer, with sent_from left empty.
			Db.Sql("insert into sr_escalate_log (request_id, action_id, escalate_date, escalate_time, responsible_code, officer_type, log_type, comments, sender_code, sent_from) values " +
				"(920014, 920015, '2021-06-01', '2021-06-01 10:00', 'RQA_NT', 'N', 'F', 'by engine', 'ENGINE', 'noreply@x.test'), " +
				"(920014, 920015, '2021-06-02', '2021-06-02 10:00', 'RQA_NT', 'N', 'F', 'by hand', 'RQA_NT', '')");
			try
			{
				var rows = Get("ws_get_request_notifications", q).Descendants(Tns + "notification_details").ToList();
				Assert.Equal(2, rows.Count);
				// Newest first, with the comments in base64.
				Assert.Equal("by hand", Decode(F(rows[0], "comments")));
				// A sender that is a known officer is shown by name.
				Assert.Equal("Tess Tester", F(rows[0], "sent_by"));
				// officer_type 'N' is spelled out as "Notify".
				Assert.Equal("Notify", F(rows[0], "officer_type"));
				Assert.Equal("by engine", Decode(F(rows[1], "comments")));
				// The ENGINE sender is not an officer, and the sent_by value falls back to the
				// row's sent_from.
				Assert.Equal("noreply@x.test", F(rows[1], "sent_by"));
			}
			finally { Clear("request_id", "sr_escalate_log"); }
		}

		/// <summary>
		/// Udf definitions combined with the values saved for one request.
		/// </summary>
		[Fact]
		public void Request_udfs_give_service_and_request_type_fields_with_the_values_stored_for_the_request()
		{
			// sr_serv_udf rows are keyed by service code, not by id, so they are deleted by RQAS.
			Action clean = () => { Clear("request_id", "sr_requests", "sr_req_udf"); Db.Sql("delete from sr_serv_udf where service_code = 'RQAS'"); };
			clean();
			var q = Login("rqa_ru", "request_id", "920016");
			AddUdfs();
			// Service RQAS with type RQAR, so both AddUdfs rows apply. The function code is empty.
			Db.Sql("insert into sr_requests (request_id, service_code, request_code, function_code) values (920016, 'RQAS', 'RQAR', '')");
			// Only udf 1 (Colour) has a stored value; udf 2 (Size) has none.
			Db.Sql("insert into sr_req_udf (request_id, order_no, udf_no, udf_level, udf_type, data_value) values (920016, 1, 1, 'S', 'S', 'Red')");
			try
			{
				var r = Get("ws_get_request_udfs", q);
				var rows = r.Descendants(Tns + "udf_details").ToList();
				Assert.Equal("920016", F(r, "request_id"));
				// Each name comes back followed by a colon and a run of spaces, and the test
				// expects that exact padding.
				Assert.Equal(new[] { "Colour:      ", "Size:      " }, rows.Select(x => F(x, "udf_name")));
				// "S" marks the service-wide *ALL* row and "R" the row for the request type.
				Assert.Equal(new[] { "S", "R" }, rows.Select(x => F(x, "udf_level")));
				// A field with no stored value gives an empty string.
				Assert.Equal(new[] { "Red", "" }, rows.Select(x => F(x, "udf_data")));
				// The null mandatory_ind of Size comes back as "N".
				Assert.Equal(new[] { "Y", "N" }, rows.Select(x => F(x, "udf_mandatory_ind")));
			}
			finally { clean(); }
		}

		[Fact]
		public void Request_udfs_give_each_fields_size_and_whether_it_starts_active()
		{
			// No values are stored in this test, so sr_req_udf is not cleared.
			Action clean = () => { Clear("request_id", "sr_requests"); Db.Sql("delete from sr_serv_udf where service_code = 'RQAS'"); };
			clean();
			var q = Login("rqa_ua", "request_id", "920060");
			// Colour has no dependency (depend_on 0), while Shade depends on udf 1. Both are
			// active_ind 'Y', with sizes 20 and 10.
			Db.Sql("insert into sr_serv_udf (service_code, request_code, function_code, udf_no, order_no, udf_name, udf_type, depend_on, field_size, active_ind, act_level_ind) values " +
				"('RQAS', '*ALL*', '*ALL*', 1, 1, 'Colour', 'S', 0, 20, 'Y', 'N'), ('RQAS', '*ALL*', '*ALL*', 2, 2, 'Shade', 'S', 1, 10, 'Y', 'N')");
			Db.Sql("insert into sr_requests (request_id, service_code, request_code, function_code) values (920060, 'RQAS', 'RQAR', '')");
			try
			{
				var rows = Get("ws_get_request_udfs", q).Descendants(Tns + "udf_details").ToList();
				Assert.Equal(new[] { "20", "10" }, rows.Select(x => F(x, "udf_fld_size")));
				// Shade starts inactive, "N", even though its active_ind is 'Y', while the
				// independent Colour starts "Y".
				Assert.Equal(new[] { "Y", "N" }, rows.Select(x => F(x, "udf_active_ind")));
			}
			finally { clean(); }
		}

		/// <summary>
		/// The same definitions as the request udfs, read by service and type without any request.
		/// </summary>
		[Fact]
		public void Srf_udfs_give_the_fields_of_a_service_and_request_type()
		{
			AddUdfs();
			try
			{
				// The function code and access_type are passed empty.
				var r = Get("ws_get_srf_udfs", Login("rqa_su", "s_code", "RQAS", "r_code", "RQAR", "f_code", "", "access_type", ""));
				var rows = r.Descendants(Tns + "udf_details").ToList();
				Assert.Equal(new[] { "Colour:      ", "Size:      " }, rows.Select(x => F(x, "udf_name")));
				Assert.Equal(new[] { "S", "R" }, rows.Select(x => F(x, "udf_level")));
				// udf_number is the udf_no of each definition row.
				Assert.Equal(new[] { "1", "2" }, rows.Select(x => F(x, "udf_number")));
				// With no request involved, request_id is reported as "0".
				Assert.Equal("0", F(r, "request_id"));
			}
			finally { Db.Sql("delete from sr_serv_udf where service_code = 'RQAS'"); }
		}
			[Fact]
		public void Web_input_lists_the_web_requests_with_their_priority_name()
		{
			// The priority code is not an id, so it is deleted by value.
			Action clean = () => { Clear("request_id", "sr_web_input"); Db.Sql("delete from sr_priority_codes where priority_code = 'RQAP'"); };
			clean();
			var q = Login("rqa_wi");
			Db.Sql("insert into sr_priority_codes (priority_code, priority_name) values ('RQAP', 'Urgent')");
			Db.Sql("insert into sr_web_input (request_id, ref_no, inp_date, desc_issue, priority_code) values (920018, 'RQAREF', '2021-07-01 08:30', 'pothole', 'RQAP')");
			try
			{
				// Single with a predicate picks out this request among any other web input rows.
				// It throws if 920018 appears zero times or more than once.
				var row = Get("ws_get_web_input", q).Descendants(Tns + "web_input_details").Single(x => F(x, "request_id") == "920018");
				Assert.Equal("RQAREF", F(row, "ref_no"));
				Assert.Equal("pothole", F(row, "desc_issue"));
				// inp_date is returned in ISO form with seconds.
				Assert.Equal("2021-07-01T08:30:00", F(row, "inp_date"));
				// priority_name is looked up from sr_priority_codes through priority_code.
				Assert.Equal("Urgent", F(row, "priority_name"));
			}
			finally { clean(); }
		}

		/// <summary>
		/// Only requests received today by the logged-in officer are listed.
		/// </summary>
		[Fact]
		public void Requests_created_lists_the_officers_requests_received_today()
		{
			Action clean = () => { Clear("request_id", "sr_requests"); Db.Sql("delete from sr_service_types where service_code = 'RQAS'"); };
			clean();
			var q = Login("rqa_cr");
			Db.Sql("insert into sr_service_types (service_code, service_name) values ('RQAS', 'Roads')");
			// 920019 is dated current_date and 920020 is three days earlier (current_date - 3).
			// Only the first is expected.
			Db.Sql("insert into sr_requests (request_id, received_by, request_date, service_code, request_code, count_only) values " +
				"(920019, 'RQA_CR', current_date, 'RQAS', 'RQAR', 'Y'), (920020, 'RQA_CR', current_date - 3, 'RQAS', 'RQAR', 'N')");
			try
			{
				var rows = Get("ws_get_requests_created", q).Descendants(Tns + "requests_created_details").ToList();
				Assert.Equal(new[] { "920019" }, rows.Select(x => F(x, "request_id")));
				// count_only is passed through from the request row.
				Assert.Equal("Y", F(rows[0], "count_only"));
				Assert.Equal("Roads", F(rows[0], "service_name"));
			}
			finally { clean(); }
		}

		[Fact]
		public void Requests_created_give_no_customer_name_for_a_name_not_on_file()
		{
			// The customer is cleared by name_id because it is keyed there, not by request.
			Action clean = () => { Clear("request_id", "sr_requests"); Clear("name_id", "sr_new_name"); };
			clean();
			var q = Login("rqa_cn");
			// Name 920066 has a title, given names and a surname.
			Db.Sql("insert into sr_new_name (name_id, surname, given_names, pref_title) values (920066, 'Smith', 'Ann', 'Ms')");
			// Request 920067 uses name 920066. Request 920068 points at 920069, which has no row.
			Db.Sql("insert into sr_requests (request_id, received_by, request_date, service_code, request_code, name_id) values " +
				"(920067, 'RQA_CN', current_date, 'RQAS', 'RQAR', 920066), (920068, 'RQA_CN', current_date, 'RQAS', 'RQAR', 920069)");
			try
			{
				var rows = Get("ws_get_requests_created", q).Descendants(Tns + "requests_created_details").ToList();
				// The customer name is built as title, given names and surname joined by spaces.
				Assert.Equal("Ms Ann Smith", F(rows.Single(x => F(x, "request_id") == "920067"), "customer_name"));
				// A name id with no row gives an empty name.
				Assert.Equal("", F(rows.Single(x => F(x, "request_id") == "920068"), "customer_name"));
			}
			finally { clean(); }
		}

		[Fact]
		public void Requests_created_give_the_location_of_an_address_without_a_house_number()
		{
			// The address is cleared by address_id, the key of sr_new_address.
			Action clean = () => { Clear("request_id", "sr_requests"); Clear("address_id", "sr_new_address"); };
			clean();
			var q = Login("rqa_hn");
			// A null house number.
			Db.Sql("insert into sr_new_address (address_id, house_number, street_name, type_name, locality_name) values (920281, null, 'RQA Low', 'Rd', 'RQA Town')");
			Db.Sql("insert into sr_requests (request_id, received_by, request_date, service_code, request_code, location_id) values (920281, 'RQA_HN', current_date, 'RQAS', 'RQAR', 920281)");
			try
			{
				// Assert.Single returns the only element and throws if there are none or several,
				// so no other request created today by this officer may exist.
				var row = Assert.Single(Get("ws_get_requests_created", q).Descendants(Tns + "requests_created_details"));
				// The empty house number still leaves its separating space, so the text begins
				// with a space.
				Assert.Equal(" RQA Low Rd RQA Town", F(row, "location_address"));
			}
			finally { clean(); }
		}

		/// <summary>Facility 920044 on the request, its officer RQA_FO (Fay Facer), another officer than the request's.</summary>
		static void AddFacility(int requestId)
		{
			// Clearing first lets each caller add the facility without clashing with a row left by
			// an earlier run.
			ClearFacility();
			// The facility officer is inserted directly into sr_responsible rather than through
			// Login, so it differs from the request's officer.
			Db.Sql("insert into sr_responsible (responsible_code, user_id, surname, given_names) values ('RQA_FO', 'rqa_fo', 'Facer', 'Fay')");
			Db.Sql("insert into sr_new_facility (facility_id, facility_name, responsible_code) values (920044, 'Depot', 'RQA_FO')");
			// Facility 920044 is linked to the request passed in.
			Db.Sql("insert into sr_req_facilities (request_id, facility_id) values (?, 920044)", requestId);
		}

		static void ClearFacility()
		{
			// Both facility tables are keyed by facility_id in the class's range.
			Clear("facility_id", "sr_new_facility", "sr_req_facilities");
			// The extra officer is outside any id range and is removed by its code.
			Db.Sql("delete from sr_responsible where responsible_code = 'RQA_FO'");
		}

		[Fact]
		public void Request_details_give_names_of_the_codes_and_the_texts_as_base64()
		{
			// The cleanup runs before and after, covering every table the details read.
			Action clean = () =>
			{
				Clear("request_id", "sr_requests", "sr_req_det_texts", "sr_req_inst_texts"); Clear("key_code", "sr_comments");
				Db.Sql("delete from sr_service_types where service_code = 'RQAS'");
				Db.Sql("delete from sr_request_types where service_code = 'RQAS'");
				ClearFacility();
			};
			clean();
			var q = Login("rqa_dt", "request_id", "920021");
			Db.Sql("insert into sr_service_types (service_code, service_name) values ('RQAS', 'Roads')");
			Db.Sql("insert into sr_request_types (service_code, request_code, request_name) values ('RQAS', 'RQAR', 'Pothole')");
			// The same officer is responsible and receiving. The request is not finalised.
			Db.Sql("insert into sr_requests (request_id, service_code, request_code, function_code, responsible_code, received_by, finalised_ind, request_time) values (920021, 'RQAS', 'RQAR', '', 'RQA_DT', 'RQA_DT', 'N', '2021-08-01 09:15')");
			Db.Sql("insert into sr_req_det_texts (request_id, part_no, part_text) values (920021, 1, 'Deep hole')");
			// Instruction parts are joined without a separator: "Cone " + "it off".
			Db.Sql("insert into sr_req_inst_texts (request_id, part_no, part_text) values (920021, 1, 'Cone '), (920021, 2, 'it off')");
			// A request comment with its date and time.
			Db.Sql("insert into sr_comments (key_code, key_class, key_date, key_time, responsible_code, comment_txt) values (920021, 'R', '2021-08-02', '2021-08-02 14:30', 'RQA_DT', 'Seen')");
			AddFacility(920021);
			try
			{
				var r = Get("ws_get_request_details", q);
				// The facility officer's name comes from that facility's own officer, not from the
				// request's officer.
				Assert.Equal("Fay Facer", F(r.Descendants(Tns + "facility_det").Single(), "officer_name"));
				Assert.Equal("920021", F(r, "request_id"));
				Assert.Equal("Roads", F(r, "service_name"));
				Assert.Equal("Pothole", F(r, "request_name"));
				Assert.Equal("Tess Tester", F(r, "officer_responsible_name"));
				// with_action is "N" because no action row exists for 920021.
				Assert.Equal("N", F(r, "with_action"));
				Assert.Equal("Deep hole", Decode(F(r, "request_description")));
				Assert.Equal("Cone it off", Decode(F(r, "request_instruction")));
				// Each comment becomes "dd-MMM-yy @ hh:mm tt by officer", then CRLF, the text, and
				// CRLF. For example, key_time 14:30 prints as "02:30 PM".
				Assert.Equal("02-Aug-21 @ 02:30 PM by Tess Tester\r\nSeen\r\n", Decode(F(r, "request_comments")));
			}
			finally { clean(); }
		}
		/// <summary>
		/// An action note with a null text must not drop the action's other notes.
		/// </summary>
		[Fact]
		public void Request_details_keep_an_actions_notes_when_one_note_has_no_text()
		{
			Action clean = () => { Clear("request_id", "sr_requests", "sr_assigned_to"); Clear("key_code", "sr_comments"); };
			clean();
			var q = Login("rqa_an", "request_id", "920050");
			Db.Sql("insert into sr_requests (request_id, service_code, request_code, function_code, responsible_code, received_by, finalised_ind, count_only) values (920050, 'RQAS', 'RQAR', '', 'RQA_AN', 'RQA_AN', 'N', 'N')");
			// One open action for the request, whose notes are read below.
			Db.Sql("insert into sr_assigned_to (action_id, request_id, responsible_code, finalised_ind) values (920051, 920050, 'RQA_AN', 'N')");
			// Two notes on action 920051: the older one has no text, and the newer one reads
			// "Filled".
			Db.Sql("insert into sr_comments (key_code, key_class, key_date, key_time, responsible_code, comment_txt) values " +
				"(920051, 'A', '2021-08-02', '2021-08-02 14:30', 'RQA_AN', null), (920051, 'A', '2021-08-03', '2021-08-03 09:00', 'RQA_AN', 'Filled')");
			try
			{
				var r = Get("ws_get_request_details", q);
				// The null note still gets its header line followed by an empty line, and the next
				// note follows. Action notes come oldest first here.
				Assert.Equal("02-Aug-21 @ 02:30 PM by Tess Tester\r\n\r\n03-Aug-21 @ 09:00 AM by Tess Tester\r\nFilled\r\n",
					Decode(F(r.Descendants(Tns + "request_actions_det").Single(), "comments")));
			}
			finally { clean(); }
		}

		[Fact]
		public void Request_details_keep_the_requests_notes_when_one_note_has_no_text()
		{
			// No action rows are made here.
			Action clean = () => { Clear("request_id", "sr_requests"); Clear("key_code", "sr_comments"); };
			clean();
			var q = Login("rqa_rn", "request_id", "920070");
			Db.Sql("insert into sr_requests (request_id, service_code, request_code, function_code, responsible_code, received_by, finalised_ind) values (920070, 'RQAS', 'RQAR', '', 'RQA_RN', 'RQA_RN', 'N')");
			// Two request notes: the newer one has a null text and the older one reads "Seen".
			Db.Sql("insert into sr_comments (key_code, key_class, key_date, key_time, responsible_code, comment_txt) values " +
				"(920070, 'R', '2021-08-03', '2021-08-03 09:00', 'RQA_RN', null), (920070, 'R', '2021-08-02', '2021-08-02 14:30', 'RQA_RN', 'Seen')");
			try
			{
				var r = Get("ws_get_request_details", q);
				// Request notes come newest first, so the empty note is listed first, and the
				// older note still appears after it.
				Assert.Equal("03-Aug-21 @ 09:00 AM by Tess Tester\r\n\r\n02-Aug-21 @ 02:30 PM by Tess Tester\r\nSeen\r\n", Decode(F(r, "request_comments")));
			}
			finally { clean(); }
		}
			/// <summary>
			/// The storyboard variant of the details also reports each officer's division.
			/// </summary>
			[Fact]
		public void Request_details_for_the_storyboard_add_the_officers_division()
		{
			// Division RQAD is keyed by code, so it is deleted by value.
			Action clean = () => { Clear("request_id", "sr_requests", "sr_req_det_texts", "sr_req_inst_texts"); Db.Sql("delete from sr_div_codes where div_code = 'RQAD'"); ClearFacility(); };
			clean();
			// role and sb_type are sent empty.
			var q = Login("rqa_ds", "request_id", "920022", "role", "", "sb_type", "");
			Db.Sql("insert into sr_div_codes (div_code, div_name) values ('RQAD', 'Works')");
			// This gives the logged-in officer division RQAD, named "Works".
			Db.Sql("update sr_responsible set div_code = 'RQAD' where responsible_code = 'RQA_DS'");
			// The same officer is responsible and receiving, so both division fields below expect
			// "Works".
			Db.Sql("insert into sr_requests (request_id, service_code, request_code, function_code, responsible_code, received_by, refer_no) values (920022, 'RQAS', 'RQAR', '', 'RQA_DS', 'RQA_DS', 'RQAREF2')");
			Db.Sql("insert into sr_req_det_texts (request_id, part_no, part_text) values (920022, 1, 'Broken sign')");
			Db.Sql("insert into sr_req_inst_texts (request_id, part_no, part_text) values (920022, 1, 'Call first')");
			AddFacility(920022);
			try
			{
				var r = Get("ws_get_request_details_sb", q);
				Assert.Equal("Fay Facer", F(r.Descendants(Tns + "facility_det").Single(), "officer_name"));
				// refer_no is passed through from the request.
				Assert.Equal("RQAREF2", F(r, "refer_no"));
				Assert.Equal("Tess Tester", F(r, "officer_responsible_name"));
				Assert.Equal("Works", F(r, "resp_officer_div"));
				Assert.Equal("Works", F(r, "input_officer_div"));
				Assert.Equal("Broken sign", Decode(F(r, "request_description")));
				Assert.Equal("Call first", Decode(F(r, "request_instruction")));
			}
			finally { clean(); }
		}

		[Fact]
		public void Request_details_for_the_storyboard_name_no_officer_for_a_facility_whose_officer_is_not_found()
		{
			// This test inserts its own facility, not AddFacility's, so ClearFacility is not
			// needed.
			Action clean = () => { Clear("request_id", "sr_requests"); Clear("facility_id", "sr_new_facility", "sr_req_facilities"); };
			clean();
			var q = Login("rqa_h25a_fo", "request_id", "925250", "role", "", "sb_type", "");
			Db.Sql("insert into sr_requests (request_id, service_code, request_code, function_code, responsible_code, received_by) values (925250, 'RQAS', 'RQAR', '', 'RQA_H25A_FO', 'RQA_H25A_FO')");
			// The facility's officer code has no row in sr_responsible.
			Db.Sql("insert into sr_new_facility (facility_id, facility_name, responsible_code) values (925251, 'Yard', 'RQA_H25A_GONE')");
			Db.Sql("insert into sr_req_facilities (request_id, facility_id) values (925250, 925251)");
			try
			{
				var r = Get("ws_get_request_details_sb", q);
				// An officer who cannot be found gives an empty name.
				Assert.Equal("", F(r.Descendants(Tns + "facility_det").Single(), "officer_name"));
			}
			finally { clean(); }
		}
			/// <summary>An intray request of the user's: service RQAS named Roads, a ufields row and a first text part.</summary>
		static void AddIntrayRequest(int id, string officer, string finalised)
		{
			// The officer and finalised flag vary per call, while the rest of the row stays the
			// same.
			Db.Sql("insert into sr_requests (request_id, service_code, request_code, function_code, responsible_code, finalised_ind, refer_no) values (?, 'RQAS', 'RQAR', '', ?, ?, 'RQAREF')", id, officer, finalised);
			// The row holds only the request id.
			Db.Sql("insert into sr_req_ufields (request_id) values (?)", id);
			// Two text parts; the intray shows only part 1.
			Db.Sql("insert into sr_req_det_texts (request_id, part_no, part_text) values (?, 1, 'first part'), (?, 2, 'second part')", id, id);
		}

		static void ClearIntray()
		{
			// Filters are cleared by filter_no, since each intray test stores its filter in the id
			// range.
			Clear("request_id", "sr_requests", "sr_req_ufields", "sr_req_det_texts");
			Clear("filter_no", "sr_filters");
			Db.Sql("delete from sr_service_types where service_code = 'RQAS'");
		}

		[Fact]
		public void Request_intray_with_a_stored_filter_on_request_id_finds_that_request()
		{
			ClearIntray();
			// filter_no selects the stored filter inserted below.
			var q = Login("rqa_it", "data_group", "", "filter_no", "920024");
			Db.Sql("insert into sr_service_types (service_code, service_name) values ('RQAS', 'Roads')");
			AddIntrayRequest(920025, "RQA_IT", "N");
			// A second request of the same officer, which the id filter must leave out.
			AddIntrayRequest(920026, "RQA_IT", "N");
			// 26 slots separated by '|': slot 15 is the request id, slot 24 the date group (N: no dates).
			var slots = Enumerable.Repeat("", 26).ToArray();
			// Array indexes start at 0, so index 14 is slot 15 (request id) and index 23 is slot
			// 24 (date group).
			slots[14] = "920025"; slots[23] = "N";
			// The join puts a '|' between the 26 values, and one more is appended, so the stored
			// text ends with a separator. filter_share is 'P'.
			Db.Sql("insert into sr_filters (filter_no, filter_data, filter_share) values (920024, ?, 'P')", string.Join("|", slots) + "|");
			try
			{
				var rows = Get("ws_get_request_intray", q).Descendants(Tns + "action_intray_details").ToList();
				var row = Assert.Single(rows);
				Assert.Equal("920025", F(row, "request_id"));
				Assert.Equal("Roads", F(row, "service_name"));
				Assert.Equal("first part", F(row, "request_description"));
				// officer_surname is the surname of the request's officer, RQA_IT.
				Assert.Equal("Tester", F(row, "officer_surname"));
			}
			finally { ClearIntray(); }
		}

		[Fact]
		public void Request_intray_with_a_group_filter_for_the_current_user_lists_the_groups_requests()
		{
			// The group membership rows are keyed by group code and are deleted by value.
			Action clean = () => { ClearIntray(); Db.Sql("delete from sr_serv_offs where group_code = 'RQAG'"); };
			clean();
			var q = Login("rqa_ig", "data_group", "", "filter_no", "920061");
			// Two more users are created so that RQA_IM and RQA_IO exist as officers.
			Login("rqa_im"); Login("rqa_io");
			// Group RQAG holds the caller and RQA_IM, but not RQA_IO.
			Db.Sql("insert into sr_serv_offs (group_code, officer_code) values ('RQAG', 'RQA_IG'), ('RQAG', 'RQA_IM')");
			AddIntrayRequest(920062, "RQA_IG", "N");
			AddIntrayRequest(920063, "RQA_IM", "N");
			// This request belongs to RQA_IO, who is outside the group, and must not be listed.
			AddIntrayRequest(920064, "RQA_IO", "N");
			// slot 3 is the responsible code ("*rstew*": the caller), slot 24 the date group.
			var slots = Enumerable.Repeat("", 26).ToArray();
			// Index 2 is slot 3.
			slots[2] = "*rstew*"; slots[23] = "N";
			// filter_share is 'R', with the filter tied to group RQAG.
			Db.Sql("insert into sr_filters (filter_no, filter_data, filter_share, group_code) values (920061, ?, 'R', 'RQAG')", string.Join("|", slots) + "|");
			try
			{
				var rows = Get("ws_get_request_intray", q).Descendants(Tns + "action_intray_details").ToList();
				// The two group requests come higher id first, and 920064 is absent.
				Assert.Equal(new[] { "920063", "920062" }, rows.Select(x => F(x, "request_id")));
			}
			finally { clean(); }
		}

		[Fact]
		public void Request_intray_v5_lists_the_users_open_requests_newest_first_and_those_completed_today()
		{
			ClearIntray();
			// filter_no 0 with a filter name instead of a stored filter.
			var q = Login("rqa_i5", "data_group", "", "filter_no", "0", "filter_name", "My Unfinished");
			AddIntrayRequest(920027, "RQA_I5", "N");
			AddIntrayRequest(920028, "RQA_I5", "N");
			// A finalised request, which the unfinished list must leave out.
			AddIntrayRequest(920029, "RQA_I5", "Y");
			try
			{
				var rows = Get("ws_get_request_intray_v5", q).Descendants(Tns + "action_intray_details").ToList();
				// The open requests come newest first, 920028 before 920027.
				Assert.Equal(new[] { "920028", "920027" }, rows.Select(x => F(x, "request_id")));
				Assert.Equal("first part", F(rows[0], "request_description"));

				// Only after its status_date is today does the finalised request count as
				// completed today.
				Db.Sql("update sr_requests set status_date = current_date where request_id = 920029");
				// Set replaces the filter name and keeps the login and the other keys.
				q.Set("filter_name", "Completed");
				rows = Get("ws_get_request_intray_v5", q).Descendants(Tns + "action_intray_details").ToList();
				Assert.Equal(new[] { "920029" }, rows.Select(x => F(x, "request_id")));
			}
			finally { ClearIntray(); }
		}
			/// <summary>Address 920030 (12 High St, Town) on open request 920031 and finalised request 920032; the history
		/// setting HistoryAddrType 'X' (neither location nor customer only), which only these operations read.</summary>
		static void AddAddressHistory()
		{
			// Clearing first removes a leftover setting row, which would otherwise be read along
			// with the new one.
			ClearAddressHistory();
			Db.Sql("insert into sr_elrilin_ini (ini_group, ini_name, ini_data) values ('Application', 'HistoryAddrType', 'X')");
			Db.Sql("insert into sr_new_address (address_id, house_number, house_no_suffix, street_name, type_name, locality_name, postcode) values (920030, '12', 'A', 'RQA High', 'St', 'RQA Town', '3999')");
			// One open request and one finalised request.
			Db.Sql("insert into sr_requests (request_id, service_code, request_code, function_code, finalised_ind, request_date) values (920031, 'RQAS', 'RQAR', '', 'N', '2021-09-01'), (920032, 'RQAS', 'RQAR', '', 'Y', '2021-09-02')");
			// Both requests are linked to the address with type 'L'.
			Db.Sql("insert into sr_req_addrs (request_id, address_id, address_type) values (920031, 920030, 'L'), (920032, 920030, 'L')");
			// The request type's name, "Pothole", is expected in the history rows.
			Db.Sql("insert into sr_request_types (service_code, request_code, request_name) values ('RQAS', 'RQAR', 'Pothole')");
		}

		static void ClearAddressHistory()
		{
			// The setting row is deleted by name, because it has no id.
			Db.Sql("delete from sr_elrilin_ini where ini_name = 'HistoryAddrType'");
			Clear("address_id", "sr_new_address");
			Clear("request_id", "sr_requests", "sr_req_addrs");
			Db.Sql("delete from sr_request_types where service_code = 'RQAS'");
		}

		[Fact]
		public void Address_history_lists_the_open_requests_at_the_address()
		{
			// The query leaves the house suffix empty while the stored address has 'A', and the
			// open request is still expected.
			var q = Login("rqa_ah", "house_no", "12", "house_suffix", "", "street_name", "RQA High", "street_type", "St", "locality", "RQA Town");
			AddAddressHistory();
			try
			{
				var r = Get("ws_get_address_history", q);
				// Only one history row: finalised 920032 is left out.
				var row = Assert.Single(r.Descendants(Tns + "address_history_details"));
				Assert.Equal("920031", F(row, "request_id"));
				Assert.Equal("Pothole", F(row, "request_name"));
				Assert.Equal("RQA High", F(row, "street_name"));
				Assert.Equal("3999", F(row, "postcode"));
			}
			finally { ClearAddressHistory(); }
		}

		[Fact]
		public void Address_history_count_counts_the_open_requests_at_the_address()
		{
			// The street name is sent in lower case and the type in upper case, unlike the stored
			// "RQA High" and "St", and a match is still expected.
			var q = Login("rqa_hc", "service_code", "RQAS", "request_code", "RQAR", "function_code", "", "house_no", "12", "house_suffix", "A", "street_name", "rqa high", "street_type", "ST", "locality", "RQA Town");
			AddAddressHistory();
			try
			{
				var r = Get("ws_get_address_history_count", q);
				// Only open request 920031 is counted; finalised 920032 is not.
				Assert.Equal("1", F(r, "total_count"));
				// The open requests of the caller's service, request and function at the address.
				Assert.Equal("1", F(r, "auto_show_count"));
			}
			finally { ClearAddressHistory(); }
		}
			[Fact]
		public void Session_settings_read_the_users_options_and_modify_writes_them()
		{
			// The user's option row is keyed by user_id, not by id range.
			Action clean = () => Db.Sql("delete from sr_user_options where user_id = 'rqa_ss'");
			clean();
			Login("rqa_ss");
			Db.Sql("insert into sr_user_options (user_id, centre_code, received_code) values ('rqa_ss', 'RQAC1', 'RQAH1')");
			try
			{
				// This operation takes an XML body through Db.Soap instead of the query
				// collection. a_type GET with an empty a_settings reads the options.
				var read = Db.Soap(Svc, "ws_get_modify_session_settings", "<user_id>rqa_ss</user_id><password>pw</password><a_type>GET</a_type><a_settings/>");
				// centre comes from centre_code, and how_received from received_code.
				Assert.Equal("RQAC1", F(read, "centre"));
				Assert.Equal("RQAH1", F(read, "how_received"));

				// MODIFY sends new centre and received codes, plus an input datetime.
				var mod = Db.Soap(Svc, "ws_get_modify_session_settings", "<user_id>rqa_ss</user_id><password>pw</password><a_type>MODIFY</a_type>" +
					"<a_settings><input_datetime>2021-10-05T15:45:00</input_datetime><how_received>RQAH2</how_received><centre>RQAC2</centre></a_settings>");
				Assert.Equal("RQAC2", F(mod, "centre"));
				// The response echoes what was sent, including input_datetime, which is not stored
				// in the columns checked below.
				Assert.Equal("2021-10-05T15:45:00", F(mod, "input_datetime"));
				// Reading the table back shows the values were written, not just echoed.
				Assert.Equal("RQAC2", Db.Scalar("select centre_code from sr_user_options where user_id = 'rqa_ss'"));
				Assert.Equal("RQAH2", Db.Scalar("select received_code from sr_user_options where user_id = 'rqa_ss'"));
			}
			finally { clean(); }
		}
			/// <summary>Type RQAS/RQAR (RQA Roads - RQA Pothole) allows 3 a year from 1 January; address 920033 used 1 today.</summary>
		static void AddAllowance()
		{
			// Clearing first removes leftover allowance rows, which would change the counts.
			ClearAllowance();
			Db.Sql("insert into sr_service_types (service_code, service_name) values ('RQAS', 'RQA Roads')");
			// allow_no 3 per year. allow_day 1 and allow_mth 1 give the start of the year, as the
			// summary above states.
			Db.Sql("insert into sr_request_types (service_code, request_code, request_name, allow_no, allow_day, allow_mth, active_ind) values ('RQAS', 'RQAR', 'RQA Pothole', 3, 1, 1, 'Y')");
			Db.Sql("insert into sr_new_address (address_id, house_number, street_name, type_name, locality_name) values (920033, '7', 'RQA Low', 'Rd', 'RQA Town')");
			// One use today for the same service, request and empty function.
			Db.Sql("insert into sr_addr_allow (address_id, service_code, request_code, function_code, date_used, no_used) values (920033, 'RQAS', 'RQAR', '', current_date, 1)");
		}

		static void ClearAllowance()
		{
			// Usage rows and the address share the address_id key.
			Clear("address_id", "sr_addr_allow", "sr_new_address");
			Db.Sql("delete from sr_request_types where service_code = 'RQAS'");
			Db.Sql("delete from sr_service_types where service_code = 'RQAS'");
		}

		[Fact]
		public void Annual_allowance_gives_the_allowance_left_this_year_and_the_uses()
		{
			// show_all "Y" asks for the history rows as well as the counts.
			var q = Login("rqa_aa", "address_id", "920033", "property_no", "", "service_code", "RQAS", "request_code", "RQAR", "function_code", "", "show_all", "Y");
			AddAllowance();
			try
			{
				var r = Get("ws_get_annual_allowance", q);
				Assert.Equal("3", F(r, "annual_allowance_count"));
				// 3 allowed minus 1 used gives 2.
				Assert.Equal("2", F(r, "available_count"));
				// The description is the service name, then " - ", then the request name.
				Assert.Equal("RQA Roads - RQA Pothole", F(r, "srf_description"));
				var use = Assert.Single(r.Descendants(Tns + "annual_allowance_history"));
				Assert.Equal("1", F(use, "number_used"));
				// date_used is returned as "yyyy-MM-dd 00:00:00", with a space rather than 'T'.
				// DateTime.Today comes from the test machine, so the test assumes its date matches
				// the database's current_date.
				Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd 00:00:00"), F(use, "allowance_datetime"));
			}
			finally { ClearAllowance(); }
		}

		[Fact]
		public void Annual_allowance_avail_gives_what_is_left_of_each_limited_type_at_the_address()
		{
			var q = Login("rqa_av", "address_id", "920033");
			AddAllowance();
			try
			{
				var rows = Get("ws_get_annual_allowance_avail", q).Descendants(Tns + "annual_allowance_history");
				// Other limited types may exist at the address, so the assertion picks this one by
				// description; Assert.Single with a predicate fails unless exactly one matches.
				var mine = Assert.Single(rows, x => F(x, "srf_description") == "RQA Roads - RQA Pothole");
				// The same 3 - 1 as the annual allowance.
				Assert.Equal("2", F(mine, "available_cnt"));
			}
			finally { ClearAllowance(); }
		}
			[Fact]
		public void Event_details_give_the_free_places_after_the_attendees_booked()
		{
			// The event's type, its attendee udf and both bookings are removed before and after.
			Action clean = () =>
			{
				Clear("request_id", "sr_requests", "sr_req_udf");
				Db.Sql("delete from sr_request_types where service_code = 'RQAS'");
				Db.Sql("delete from sr_serv_udf where service_code = 'RQAS'");
			};
			clean();
			// The customer's title, given name and surname form on_behalf_of.
			var q = Login("rqa_ev", "service_code", "RQAS", "request_code", "RQAR", "function_code", "", "customer_surname", "Cust", "customer_given_name", "Cara", "customer_title", "Ms");
			// max_no 10 is the number of places.
			Db.Sql("insert into sr_request_types (service_code, request_code, request_name, max_no, on_date) values ('RQAS', 'RQAR', 'RQA Fete', 10, '2021-12-01')");
			// udf 5, numeric type 'N', holds each booking's attendee count.
			Db.Sql("insert into sr_serv_udf (service_code, request_code, function_code, udf_no, order_no, udf_name, udf_type, active_ind, act_level_ind) values ('RQAS', '*ALL*', '*ALL*', 5, 1, 'Attendees', 'N', 'Y', 'N')");
			// One booking has an empty function code and one a null function code; both must be
			// counted.
			Db.Sql("insert into sr_requests (request_id, service_code, request_code, function_code) values (920034, 'RQAS', 'RQAR', ''), (920035, 'RQAS', 'RQAR', null)");
			// 4 attendees on 920034 and 2 on 920035.
			Db.Sql("insert into sr_req_udf (request_id, udf_level, udf_no, order_no, udf_type, data_value) values (920034, 'S', 5, 1, 'N', '4'), (920035, 'S', 5, 1, 'N', '2')");
			try
			{
				var r = Get("ws_get_event_details", q);
				Assert.Equal("RQA Fete", F(r, "event_name"));
				Assert.Equal("Ms Cara Cust", F(r, "on_behalf_of"));
				Assert.Equal("10", F(r, "maximum_slot"));
				// 4 + 2 = 6, so the null-function booking is included.
				Assert.Equal("6", F(r, "total_attendees"));
				// 10 - 6 = 4 free places.
				Assert.Equal("4", F(r, "free_slots"));
			}
			finally { clean(); }
		}
			[Fact]
		public void Booking_details_give_ten_days_from_today_with_the_places_left()
		{
			Action clean = () =>
			{
				Clear("request_id", "sr_requests"); Clear("address_id", "sr_new_address");
				Db.Sql("delete from sr_request_types where service_code = 'RQAS'");
			};
			clean();
			// start_datetime lies far in the past, yet the first day returned is today.
			var q = Login("rqa_bk", "service_code", "RQAS", "request_code", "RQAR", "function_code", "", "address_id", "920036", "house_number", "", "house_suffix", "",
				"street_name", "", "street_type", "", "locality_name", "", "start_datetime", "2000-01-01T00:00:00");
			Db.Sql("insert into sr_new_address (address_id, house_number, street_name, type_name, locality_name) values (920036, '5', 'RQA Low', 'Rd', 'RQA Town')");
			// Five places a day. Saturdays, Sundays and both holiday kinds are all included, so
			// ten consecutive days are listed.
			Db.Sql("insert into sr_request_types (service_code, request_code, request_name, max_no, include_sat, include_sun, include_hols, include_shols) values ('RQAS', 'RQAR', 'Bins', 5, 'Y', 'Y', 'Y', 'Y')");
			// No area or provider is found for the address, so requests with empty ones are counted.
			Db.Sql("insert into sr_requests (request_id, service_code, request_code, booked_date, status_code, area_code, provider_no) values " +
				"(920037, 'RQAS', 'RQAR', current_date, 'OPEN', '', ''), (920038, 'RQAS', 'RQAR', current_date, 'CANCELLED', '', '')");
			try
			{
				var r = Get("ws_get_booking_details", q);
				Assert.Equal("5", F(r, "max_count"));
				var days = r.Descendants(Tns + "booking_details").ToList();
				// Ten days, from today to today + 9.
				Assert.Equal(10, days.Count);
				Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), F(days[0], "booking_date"));
				Assert.Equal(DateTime.Today.AddDays(9).ToString("yyyy-MM-dd"), F(days[9], "booking_date"));
				Assert.Equal("1", F(days[0], "booked_count"));
				// 5 - 1 = 4 left today.
				Assert.Equal("4", F(days[0], "available_count"));
				// Tomorrow has no bookings, so all 5 places remain.
				Assert.Equal("5", F(days[1], "available_count"));
			}
			finally { clean(); }
		}

		[Fact]
		public void Booking_details_leave_a_day_open_that_is_suspended_for_another_request_of_the_service()
		{
			Action clean = () =>
			{
				Clear("address_id", "sr_new_address");
				Db.Sql("delete from sr_request_types where service_code = 'RQAS'");
				Db.Sql("delete from sr_service_susp where service_code = 'RQAS'");
			};
			clean();
			var q = Login("rqa_h25a_bk", "service_code", "RQAS", "request_code", "RQAR", "function_code", "", "address_id", "925252", "house_number", "", "house_suffix", "",
				"street_name", "", "street_type", "", "locality_name", "", "start_datetime", "2000-01-01T00:00:00");
			Db.Sql("insert into sr_new_address (address_id, house_number, street_name, type_name, locality_name) values (925252, '5', 'RQA Low', 'Rd', 'RQA Town')");
			Db.Sql("insert into sr_request_types (service_code, request_code, request_name, max_no, include_sat, include_sun, include_hols, include_shols) values ('RQAS', 'RQAR', 'Bins', 5, 'Y', 'Y', 'Y', 'Y')");
			// A suspension for request type RQAX, function 'ALL', today. It covers another type of
			// the same service, not RQAR.
			Db.Sql("insert into sr_service_susp (service_code, request_code, function_code, from_date, to_date, comments) values ('RQAS', 'RQAX', 'ALL', current_date, current_date, 'Other work')");
			try
			{
				var day = Get("ws_get_booking_details", q).Descendants(Tns + "booking_details").First();
				// The RQAR day is not marked as stopped, and all 5 places stay open.
				Assert.Equal("", F(day, "service_stopped"));
				Assert.Equal("5", F(day, "available_count"));
			}
			finally { clean(); }
		}
			[Fact]
		public void Request_search_by_request_id_finds_that_request_with_base64_names()
		{
			Action clean = () =>
			{
				Clear("request_id", "sr_requests");
				Db.Sql("delete from sr_service_types where service_code = 'RQAS'");
				Db.Sql("delete from sr_request_types where service_code = 'RQAS'");
			};
			clean();
			Login("rqa_rs");
			Db.Sql("insert into sr_service_types (service_code, service_name) values ('RQAS', 'Roads')");
			Db.Sql("insert into sr_request_types (service_code, request_code, request_name) values ('RQAS', 'RQAR', 'Pothole')");
			Db.Sql("insert into sr_requests (request_id, service_code, request_code, function_code, finalised_ind, request_date) values (920039, 'RQAS', 'RQAR', '', 'N', '2021-11-01'), (920040, 'RQAS', 'RQAR', '', 'N', '2021-11-02')");
			try
			{
				// The search takes an XML body whose input_search holds the request id.
				var r = Db.Soap(Svc, "ws_request_search", "<user_id>rqa_rs</user_id><password>pw</password><input_search><request_id>920039</request_id></input_search>");
				// 920040 also exists, but only 920039 matches.
				var row = Assert.Single(r.Descendants(Tns + "request_search_details"));
				Assert.Equal("920039", F(row, "request_id"));
				// Names are base64 in this operation.
				Assert.Equal("Roads", Decode(F(row, "service_name")));
				Assert.Equal("Pothole", Decode(F(row, "request_name")));
				// input_date is written as dd-MMM-yyyy, with a four-digit year.
				Assert.Equal("01-Nov-2021", F(row, "input_date"));
			}
			finally { clean(); }
		}
			[Fact]
		public void Request_search_with_an_empty_first_udf_entry_matches_on_the_next_one()
		{
			Action clean = () =>
			{
				Clear("request_id", "sr_requests", "sr_req_udf");
				Db.Sql("delete from sr_service_types where service_code = 'RQAS'");
				Db.Sql("delete from sr_request_types where service_code = 'RQAS'");
			};
			clean();
			Login("rqa_su");
			Db.Sql("insert into sr_service_types (service_code, service_name) values ('RQAS', 'Roads')");
			Db.Sql("insert into sr_request_types (service_code, request_code, request_name) values ('RQAS', 'RQAR', 'Pothole')");
			Db.Sql("insert into sr_requests (request_id, service_code, request_code, function_code, finalised_ind, request_date) values (920093, 'RQAS', 'RQAR', '', 'N', '2021-11-03')");
			// Two stored values: udf 1 "red" and udf 2 "large".
			Db.Sql("insert into sr_req_udf (request_id, order_no, udf_no, udf_level, udf_type, data_value) values (920093, 1, 1, 'R', 'T', 'red'), (920093, 2, 2, 'R', 'T', 'large')");
			// Builds one udf entry for the search body from a number and a data value, always with
			// type T.
			Func<int, string, string> udf = (n, data) => "<c__udf_details><udf_number>" + n + "</udf_number><udf_type>T</udf_type><udf_data>" + data + "</udf_data></c__udf_details>";
			try
			{
				// The first entry has empty data and the second asks udf 2 for "large".
				var r = Db.Soap(Svc, "ws_request_search", "<user_id>rqa_su</user_id><password>pw</password><input_search><request_id>920093</request_id><udf_dets>" + udf(1, "") + udf(2, "large") + "</udf_dets></input_search>");
				var rows = r.Descendants(Tns + "request_search_details").ToList();
				// NotEmpty plus All means at least one row, and every row is 920093; an empty
				// result would pass All alone.
				Assert.NotEmpty(rows);
				Assert.All(rows, x => Assert.Equal("920093", F(x, "request_id")));
			}
			finally { clean(); }
		}
			[Fact]
		public void Audit_details_merge_events_and_audit_rows_newest_first()
		{
			Action clean = () => { Clear("key_id", "sr_event_det"); Db.Sql("delete from pb_audit where record_key = '920042'"); };
			clean();
			var q = Login("rqa_ad", "a_id", "920042", "a_type", "R");
			// An event on the request, the older of the two entries.
			Db.Sql("insert into sr_event_det (key_id, key_class, event_datetime, event_type, responsible_code, event_desc) values (920042, 'R', '2021-03-01 10:00', 'PRINT', 'RQA_AD', 'printed')");
			// A newer change to "priority" from L to H, operation 'M', by the logged-in user.
			Db.Sql("insert into pb_audit (record_key, entity, date_time_stamp, user_id, change_field, old_data, new_data, operation) values ('920042', 'Request', '2021-03-02 11:00', 'rqa_ad', 'priority', 'L', 'H', 'M')");
			try
			{
				var rows = Get("ws_get_audit_details", q).Descendants(Tns + "audit_details").ToList();
				// Newest first, so the audit row precedes the event.
				Assert.Equal(new[] { "AUDIT", "EVENTS" }, rows.Select(x => F(x, "audit_type")));
				Assert.Equal("priority", F(rows[0], "audit_field"));
				// 'M' is spelled "MODIFY", followed by the new data and then the old.
				Assert.Equal("MODIFY: New Data: H; Old Data: L", F(rows[0], "audit_description"));
				// The audit row's user_id and the event's responsible_code both resolve to "Tess
				// Tester".
				Assert.Equal("Tess Tester", F(rows[0], "audit_officer"));
				Assert.Equal("PRINT", F(rows[1], "audit_field"));
				Assert.Equal("printed", F(rows[1], "audit_description"));
				Assert.Equal("Tess Tester", F(rows[1], "audit_officer"));
				// audit_level is the event's key_class.
				Assert.Equal("R", F(rows[1], "audit_level"));
			}
			finally { clean(); }
		}
			[Fact]
		public void Workflow_lists_the_profile_steps_by_position_with_due_and_notify_texts()
		{
			Action clean = () => Db.Sql("delete from sr_req_profile where service_code = 'RQAS'");
			clean();
			var q = Login("rqa_wf", "service_code", "RQAS", "request_code", "RQAR", "function_code", "", "request_id", "0");
			// Position 2 is inserted first. It has 3 days, mail_notify 'F', weekend_ind 'I' and
			// cust_email_ind 'Y'. Position 1 has 4 hours, an empty mail_notify and weekend_ind
			// 'R'.
			Db.Sql("insert into sr_req_profile (service_code, request_code, function_code, position_no, after_pos_no, response_days, response_hrs, mail_notify, weekend_ind, cust_email_ind, fasttrack) values " +
				"('RQAS', 'RQAR', '', 2, 1, 3, 0, 'F', 'I', 'Y', 'N'), ('RQAS', 'RQAR', '', 1, 0, 0, 4, '', 'R', 'N', 'N')");
			try
			{
				var rows = Get("ws_get_workflow", q).Descendants(Tns + "workflow_details").ToList();
				// The steps are sorted by position, not by insertion.
				Assert.Equal(new[] { "1", "2" }, rows.Select(x => F(x, "position_no")));
				Assert.Equal(new[] { "0", "1" }, rows.Select(x => F(x, "after_position_no")));
				// Days 0 with 4 hours gives "4 Hrs"; 3 days with 0 hours gives "3 Day/s".
				Assert.Equal(new[] { "4 Hrs", "3 Day/s" }, rows.Select(x => F(x, "due_date")));
				// An empty mail_notify gives "None". 'F' together with cust_email_ind 'Y' gives
				// "Officer (Full) & Customer".
				Assert.Equal(new[] { "None", "Officer (Full) & Customer" }, rows.Select(x => F(x, "action_notify")));
				// The officer texts line up with the weekend_ind letters of the two rows, 'R' then
				// 'I'.
				Assert.Equal(new[] { "Request Officer", "Input Officer" }, rows.Select(x => F(x, "officer_name")));
			}
			finally { clean(); }
		}
			[Fact]
		public void A_wrong_password_gives_the_login_refusal_in_each_operations_own_shape()
		{
			// The user exists with password "pw", so only the password is wrong below.
			Login("rqa_pw");
			// The request id does not need to exist, because the refusal comes before any lookup
			// is asserted.
			var q = new NameValueCollection { { "user_id", "rqa_pw" }, { "password", "wrong" }, { "request_id", "920043" } };
			const string refused = "Error invalid Elrilin username/password entered";

			var remarks = Get("ws_get_request_remarks", q);
			// Operations that return a list report a refusal as ws_status "-1" with the message.
			Assert.Equal("-1", F(remarks, "ws_status"));
			Assert.Equal(refused, F(remarks, "ws_message"));
			// A refused call returns no detail rows.
			Assert.Empty(remarks.Descendants(Tns + "request_remark_details"));

			// The description answers a bare string, the refusal prefixed with "Error - ".
			Assert.Equal("Error - " + refused, Get("ws_get_request_description", q).Value);

			// The audit count answers only a number, which stays 0.
			var count = new NameValueCollection { { "user_id", "rqa_pw" }, { "password", "wrong" }, { "a_id", "920043" }, { "a_type", "R" } };
			// With a wrong password the count stays "0", and no message is returned.
			Assert.Equal("0", Get("ws_get_audit_count", count).Value);
		}
	}
}
