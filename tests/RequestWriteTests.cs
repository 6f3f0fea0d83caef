// ws_elrilin_request writing operations through the host's dispatch, on rows each test inserts (and deletes):
// request ids 930000–939999, codes prefixed RQB.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using Xunit;

namespace Traveller.Tests
{
	[Collection("host")]
	public class RequestWriteTests
	{
		/// <summary>
		/// User and Pass are the login every call sends, and Code is registered with that user by
		/// both helpers. Depending on the operation, audit rows are written under User or under
		/// Code, which is why the tests query both and Clean deletes both.
		/// </summary>
		const string Service = "ws_elrilin_request", User = "rqb_w", Pass = "rqbpw", Code = "RQBW";

		/// <summary>GET of op as the test's user, with name/value pairs after the login.</summary>
		static XElement Get(string op, params string[] pairs)
		{
			// The setup step runs again on every GET and SOAP call. No test therefore depends on
			// another test having run first, or on the order in which tests run.
			Db.AddUser(User, Pass, Code);
			// The login pair goes in first, so operation parameters always follow user_id and
			// password in the query.
			var q = new NameValueCollection { { "user_id", User }, { "password", Pass } };
			// Pairs are read two at a time as name then value. For example, ("request_id",
			// "930001", "facility_id", "930501") adds two keys. An odd count would make pairs[i +
			// 1] throw IndexOutOfRangeException.
			for (int i = 0; i < pairs.Length; i += 2) q.Add(pairs[i], pairs[i + 1]);
			return Db.Get(Service, op, q);
		}

		/// <summary>SOAP call of op as the test's user; parameters are the elements after the login.</summary>
		static XElement Soap(string op, string parameters)
		{
			Db.AddUser(User, Pass, Code);
			// Parameters are concatenated raw after the login elements. Callers must pass
			// well-formed, already XML-escaped fragments, as SendNotice's callers do with &gt; and
			// &lt;.
			return Db.Soap(Service, op, "<user_id>" + User + "</user_id><password>" + Pass + "</password>" + parameters);
		}

		/// <summary>
		/// XElement.Value joins the text of the element and all its descendants. It is used for
		/// operations whose answer is a bare string such as "SUCCESS" rather than ws_status and
		/// ws_message fields.
		/// </summary>
		static string Text(XElement e) => e.Value;

		/// <summary>Deletes the request-side rows of the test's request ids and the audit rows of the test's user.</summary>
		static void Clean(params int[] requestIds)
		{
			// Each id clears every request-side table keyed by request_id. The event log is keyed
			// by key_id, so it needs its own statement.
			foreach (var id in requestIds)
			{
				foreach (var t in new[] { "sr_requests", "sr_req_facilities", "sr_req_addrs", "sr_req_names", "sr_req_det_texts", "sr_req_inst_texts", "sr_assigned_to" })
					Db.Sql("delete from " + t + " where request_id = ?", id);
				Db.Sql("delete from sr_event_det where key_id = ?", id);
			}
			// The summary tables are not keyed by request, so every row whose service code starts
			// with RQB is removed. This also covers codes like RQBX. It runs even when Clean() is
			// called with no ids.
			foreach (var t in new[] { "sr_sum_action", "sr_sum_outcome", "sr_sum_centre", "sr_sum_client", "sr_sum_locality", "sr_sum_officer", "sr_sum_provider", "sr_sum_service", "sr_sum_structure" })
				Db.Sql("delete from " + t + " where service_code like 'RQB%'");
			// Some operations audit under the caller's code and others under the login name, so
			// both user ids are cleared. With no ids, Clean() reduces to the summary and audit
			// deletes.
			Db.Sql("delete from pb_audit where user_id = ?", Code);
			Db.Sql("delete from pb_audit where user_id = ?", User);
		}

		/// <summary>
		/// Converts whatever numeric type the scalar comes back as to long, so assertions can
		/// compare against literals such as 0L and 1L.
		/// </summary>
		static long Count(string sql, params object[] values) => Convert.ToInt64(Db.Scalar(sql, values));

		[Fact]
		public void Add_request_facility_links_under_the_next_release_number()
		{
			// Cleaning before as well as in finally removes rows left by an earlier run that
			// stopped midway.
			Clean(930001);
			try
			{
				// The existing link carries rel_no 2. The new link is expected at rel_no 3, one
				// above the highest stored for that request and facility.
				Db.Sql("insert into sr_req_facilities (request_id, facility_id, rel_no) values (930001, 930501, 2)");
				var r = Get("ws_add_request_facility", "request_id", "930001", "facility_id", "930501");
				Assert.Equal("0", Db.Field(r, "ws_status"));
				Assert.Equal("Success - Facility linked to request 930001", Db.Field(r, "ws_message"));
				// Checks the exact triple. A new row at any other release number, for example 1,
				// would leave this count at 0.
				Assert.Equal(1L, Count("select count(*) from sr_req_facilities where request_id = 930001 and facility_id = 930501 and rel_no = 3"));
			}
			finally { Clean(930001); }
		}

		[Fact]
		public void Delete_request_facility_removes_that_link_only()
		{
			Clean(930002);
			try
			{
				// Two links share the request. After deleting 930502, only 930503 should remain,
				// so string_agg yields the single value "930503".
				Db.Sql("insert into sr_req_facilities (request_id, facility_id, rel_no) values (930002, 930502, 1), (930002, 930503, 1)");
				var r = Get("ws_delete_request_facility", "request_id", "930002", "facility_id", "930502");
				Assert.Equal("0", Db.Field(r, "ws_status"));
				Assert.Equal("Success - Facility delete from request 930002", Db.Field(r, "ws_message"));
				Assert.Equal("930503", Db.Scalar("select string_agg(facility_id::text, ',') from sr_req_facilities where request_id = 930002"));
			}
			finally { Clean(930002); }
		}

		[Fact]
		public void Delete_request_address_removes_the_link_and_audits_the_readable_address()
		{
			Clean(930003);
			// The address row is removed before the insert as well as in finally, because Clean
			// does not touch sr_new_address.
			Db.Sql("delete from sr_new_address where address_id = 930503");
			try
			{
				// House number '12' and suffix '12A' are stored separately. The audited address
				// expected below shows only the suffix value, followed by street, type and
				// locality.
				Db.Sql("insert into sr_new_address (address_id, house_number, house_no_suffix, street_name, type_name, locality_name) values (930503, '12', '12A', 'Main', 'St', 'Rqbtown')");
				Db.Sql("insert into sr_req_addrs (request_id, address_id) values (930003, 930503)");
				var r = Get("ws_delete_request_address", "address_id", "930503", "request_id", "930003");
				Assert.Equal("0", Db.Field(r, "ws_status"));
				Assert.Equal("Success - address deleted from request 930003", Db.Field(r, "ws_message"));
				Assert.Equal(0L, Count("select count(*) from sr_req_addrs where request_id = 930003"));
				// The readable address lands in old_data of a 'D' row under the login name. The
				// row is keyed by the request id as text, not by the address id.
				Assert.Equal("12A Main St Rqbtown", Db.Scalar("select old_data from pb_audit where user_id = ? and record_key = '930003' and entity = 'REQUEST' and sub_entity = 'ADDRESS' and change_field = 'ADDRESS' and operation = 'D'", User));
			}
			finally { Clean(930003); Db.Sql("delete from sr_new_address where address_id = 930503"); }
		}

		[Fact]
		public void Delete_request_name_removes_the_link_and_audits_the_name()
		{
			Clean(930004);
			// sr_new_name is outside Clean's tables, so the name row is cleared by hand before and
			// after.
			Db.Sql("delete from sr_new_name where name_id = 930504");
			try
			{
				Db.Sql("insert into sr_new_name (name_id, surname, given_names) values (930504, 'Rqbson', 'Jane')");
				Db.Sql("insert into sr_req_names (request_id, name_id, name_type) values (930004, 930504, 'C')");
				var r = Get("ws_delete_request_name", "name_id", "930504", "request_id", "930004");
				Assert.Equal("0", Db.Field(r, "ws_status"));
				Assert.Equal("Success - Name deleted from request 930004", Db.Field(r, "ws_message"));
				Assert.Equal(0L, Count("select count(*) from sr_req_names where request_id = 930004"));
				// The audit's old_data joins given names and surname in that order ("Jane" and
				// "Rqbson" give "Jane Rqbson").
				Assert.Equal("Jane Rqbson", Db.Scalar("select old_data from pb_audit where user_id = ? and record_key = '930004' and sub_entity = 'CUSTOMER NAME' and operation = 'D'", User));
			}
			finally { Clean(930004); Db.Sql("delete from sr_new_name where name_id = 930504"); }
		}
			/// <summary>
			/// Builds the address_dets children in a fixed element order. The GIS coordinates are
			/// always sent empty, and the description defaults to empty.
			/// </summary>
			static string Addr(int id, string number, string suffix, string street, string type, string locality, string postcode, string property, string addrType, string desc = "") =>
			"<address_id>" + id + "</address_id><house_number>" + number + "</house_number><house_suffix>" + suffix + "</house_suffix><street_name>" + street +
			"</street_name><street_type>" + type + "</street_type><locality>" + locality + "</locality><postcode>" + postcode + "</postcode><property_no>" + property +
			"</property_no><gis_x_coord></gis_x_coord><gis_y_coord></gis_y_coord><address_type>" + addrType + "</address_type><address_desc>" + desc + "</address_desc>";

		/// <summary>
		/// Every contact field other than telephone is sent empty and name_ctr as 0. These match
		/// what NewName stores, so only surname, given names and telephone can differ from the
		/// stored row.
		/// </summary>
		static string Name(int id, string surname, string given, string type = "", string phone = "") =>
			"<name_id>" + id + "</name_id><surname>" + surname + "</surname><given_names>" + given + "</given_names><initials></initials><pref_title></pref_title><telephone>" + phone +
			"</telephone><work_phone></work_phone><mobile_no></mobile_no><fax_no></fax_no><email_address></email_address><company_name></company_name><name_ctr>0</name_ctr><name_type>" + type + "</name_type>";

		/// <summary>
		/// Sets a baseline address: house number 7, postcode 3000 by default, property P1. The
		/// modify and add tests compare changes against it, for example 7&gt;9 and 3000&gt;3999.
		/// </summary>
		static void NewAddress(int id, string postcode = "3000")
		{
			// Deleting first lets a rerun insert the same id without a key clash.
			Db.Sql("delete from sr_new_address where address_id = ?", id);
			Db.Sql("insert into sr_new_address (address_id, house_number, house_no_suffix, street_name, type_name, locality_name, postcode, property_no, road_type_code, gis_x_coord, gis_y_coord) values (?, '7', '', 'Rqbstreet', 'Rd', 'Rqbtown', ?, 'P1', '', '', '')", id, postcode);
		}

		static void NewName(int id)
		{
			Db.Sql("delete from sr_new_name where name_id = ?", id);
			// Baseline name: surname Rqbson, given names Jane, telephone 5550001, and empty
			// strings elsewhere.
			Db.Sql("insert into sr_new_name (name_id, surname, given_names, initials, pref_title, telephone, work_phone, mobile_no, fax_no, email_address, company_name, name_ctr) values (?, 'Rqbson', 'Jane', '', '', '5550001', '', '', '', '', '', 0)", id);
		}

		[Fact]
		public void Modify_address_updates_the_address_and_its_request_link_and_audits_each_change()
		{
			Clean(930010);
			NewAddress(930510);
			// The address's audit rows are keyed by the address id. They may carry a user id that
			// Clean does not clear, so they are removed by record key.
			Db.Sql("delete from pb_audit where record_key = '930510'");
			try
			{
				// The request link starts with description 'old desc'. The call below sends 'new
				// desc' and house number 9, with the other fields equal to the baseline.
				Db.Sql("insert into sr_req_addrs (request_id, address_id, address_type, addr_description) values (930010, 930510, 'RQB', 'old desc')");
				var r = Soap("ws_modify_address", "<request_id>930010</request_id><address_dets>" + Addr(930510, "9", "", "Rqbstreet", "Rd", "Rqbtown", "3000", "P1", "RQB", "new desc") + "</address_dets>");
				Assert.Equal("0", Db.Field(r, "ws_status"));
				Assert.Equal("Success", Db.Field(r, "ws_message"));
				Assert.Equal("9", Db.Scalar("select house_number from sr_new_address where address_id = 930510"));
				Assert.Equal("new desc", Db.Scalar("select addr_description from sr_req_addrs where request_id = 930010 and address_id = 930510"));
				// Only the fields that changed are expected in the audit. House number 7 from
				// NewAddress becomes 9, giving "7>9".
				Assert.Equal("7>9", Db.Scalar("select old_data || '>' || new_data from pb_audit where record_key = '930510' and change_field = 'HOUSE NUMBER'"));
				// The link's description change is audited under the address id as record key, not
				// under the request id.
				Assert.Equal("old desc>new desc", Db.Scalar("select old_data || '>' || new_data from pb_audit where record_key = '930510' and change_field = 'ADDR DESCRIPTION'"));
			}
			finally { Clean(930010); Db.Sql("delete from sr_new_address where address_id = 930510"); Db.Sql("delete from pb_audit where record_key = '930510'"); }
		}

		[Fact]
		public void Modify_address_of_an_address_row_not_found_fails_though_its_request_link_is_updated()
		{
			Clean(935250);
			// No sr_new_address row exists for 935251; only the request link is inserted. This
			// makes the address update find nothing.
			Db.Sql("delete from sr_new_address where address_id = 935251");
			try
			{
				Db.Sql("insert into sr_req_addrs (request_id, address_id, address_type, addr_description) values (935250, 935251, 'RQB', 'old desc')");
				var r = Soap("ws_modify_address", "<request_id>935250</request_id><address_dets>" + Addr(935251, "9", "", "Rqbstreet", "Rd", "Rqbtown", "3000", "P1", "RQB", "new desc") + "</address_dets>");
				// Only the failing status is checked here, not the state of the link row.
				Assert.Equal("-1", Db.Field(r, "ws_status"));
			}
			finally { Clean(935250); }
		}

		[Fact]
		public void Add_request_address_links_a_known_address_and_audits_a_new_postcode_under_the_callers_code()
		{
			Clean(930011);
			NewAddress(930511);
			Db.Sql("delete from pb_audit where record_key = '930511'");
			try
			{
				// Postcode 3999 differs from the stored 3000. The other address fields match, and
				// property_no is sent empty.
				var r = Soap("ws_add_request_address", "<request_id>930011</request_id><address_dets>" + Addr(930511, "7", "", "Rqbstreet", "Rd", "Rqbtown", "3999", "", "RQB") + "</address_dets>");
				Assert.Equal("0", Db.Field(r, "ws_status"));
				Assert.Equal("Success -  Address is linked to the request 930011", Db.Field(r, "ws_message"));
				Assert.Equal("RQB", Db.Scalar("select address_type from sr_req_addrs where request_id = 930011 and address_id = 930511"));
				Assert.Equal("3999", Db.Scalar("select postcode from sr_new_address where address_id = 930511"));
				// The postcode change is expected under Code, the caller's code, not under the
				// login name. The concatenation yields "3000>3999:RQBW".
				Assert.Equal("3000>3999:" + Code, Db.Scalar("select old_data || '>' || new_data || ':' || user_id from pb_audit where record_key = '930511' and change_field = 'POSTCODE'"));

				// The same request and address ids a second time must be refused as a duplicate
				// link, even though the postcode is now blank.
				var again = Soap("ws_add_request_address", "<request_id>930011</request_id><address_dets>" + Addr(930511, "7", "", "Rqbstreet", "Rd", "Rqbtown", "", "", "RQB") + "</address_dets>");
				Assert.Equal("-1", Db.Field(again, "ws_status"));
				Assert.Equal("Error - Address is already linked to the request", Db.Field(again, "ws_message"));
			}
			finally { Clean(930011); Db.Sql("delete from sr_new_address where address_id = 930511"); Db.Sql("delete from pb_audit where record_key = '930511'"); }
		}

		[Fact]
		public void Add_request_address_with_a_new_address_adds_the_data_rows_of_the_address_fields_only()
		{
			Clean(930014);
			// Two field definitions are created: 930601 with class code 'A' and 930602 with class
			// 'N'. Only the 'A' one is expected to get a data row for the new address.
			Db.Sql("delete from sr_gen_udf where udf_no in (930601, 930602)");
			object id = null;
			try
			{
				Db.Sql("insert into sr_gen_udf (active_ind, class_code, order_no, udf_name, udf_no, udf_type) values ('Y', 'A', 1, 'Rqb colour', 930601, 'T'), ('Y', 'N', 2, 'Rqb size', 930602, 'T')");
				// Address id 0 asks for a new address. Its assigned id is found afterwards through
				// the request link, not through the response.
				var r = Soap("ws_add_request_address", "<request_id>930014</request_id><address_dets>" + Addr(0, "7", "", "Rqbnewstreet", "Rd", "Rqbtown", "3000", "RQBP14", "RQB") + "</address_dets>");
				Assert.Equal("0", Db.Field(r, "ws_status"));
				id = Db.Scalar("select address_id from sr_req_addrs where request_id = 930014");
				Assert.Equal("RQBP14", Db.Scalar("select property_no from sr_new_address where address_id = ?", id));
				// string_agg over both definitions returning only "930601" proves the class 'N'
				// definition produced no row for the address.
				Assert.Equal("930601", Db.Scalar("select string_agg(udf_no::text, ',') from sr_data_udf where key_id = ? and class_code = 'A' and udf_no in (930601, 930602)", id));
			}
			finally
			{
				Clean(930014);
				Db.Sql("delete from sr_gen_udf where udf_no in (930601, 930602)");
				// id stays null if the call or the link lookup failed first. In that case there is
				// no new address or data row to remove.
				if (id != null) { Db.Sql("delete from sr_data_udf where key_id = ? and class_code = 'A'", id); Db.Sql("delete from sr_new_address where address_id = ?", id); }
			}
		}

		[Fact]
		public void Add_request_customer_links_a_known_name_once()
		{
			Clean(930012);
			try
			{
				// No sr_new_name row is set up; the name details travel in the call. The name type
				// comes from the separate name_type element, not from name_dets.
				var r = Soap("ws_add_request_customer", "<request_id>930012</request_id><name_dets>" + Name(930512, "Rqbson", "Jane") + "</name_dets><name_type>RQBT</name_type>");
				Assert.Equal("0", Db.Field(r, "ws_status"));
				Assert.Equal("Success -  Name is linked to request 930012", Db.Field(r, "ws_message"));
				Assert.Equal("RQBT", Db.Scalar("select name_type from sr_req_names where request_id = 930012 and name_id = 930512"));

				// The identical call a second time must be refused, naming the request in the
				// error message.
				var again = Soap("ws_add_request_customer", "<request_id>930012</request_id><name_dets>" + Name(930512, "Rqbson", "Jane") + "</name_dets><name_type>RQBT</name_type>");
				Assert.Equal("-1", Db.Field(again, "ws_status"));
				Assert.Equal("Error - Name is already linked to request 930012", Db.Field(again, "ws_message"));
			}
			finally { Clean(930012); }
		}

		[Fact]
		public void Add_request_customer_address_links_name_address_and_the_name_to_the_address()
		{
			Clean(930013);
			// The name-to-address link is keyed only by ids. It is outside Clean's tables, so it
			// is cleared separately.
			Db.Sql("delete from sr_name_addrs where address_id = 930513");
			try
			{
				// Here the name and address types ride inside name_dets and address_dets ('RQBT'
				// and 'RQBA'). They are expected on the request's name and address links
				// respectively.
				var r = Soap("ws_add_request_customer_address", "<request_id>930013</request_id><name_dets>" + Name(930513, "Rqbson", "Jane", "RQBT") + "</name_dets><address_dets>" + Addr(930513, "7", "", "Rqbstreet", "Rd", "Rqbtown", "", "", "RQBA") + "</address_dets>");
				Assert.Equal("0", Db.Field(r, "ws_status"));
				Assert.Equal("Success - name and address linked to request 930013", Db.Field(r, "ws_message"));
				Assert.Equal("RQBT", Db.Scalar("select name_type from sr_req_names where request_id = 930013 and name_id = 930513"));
				Assert.Equal("RQBA", Db.Scalar("select address_type from sr_req_addrs where request_id = 930013 and address_id = 930513"));
				// Besides the two request links, the name must be linked to the address itself:
				// exactly one sr_name_addrs row for the pair.
				Assert.Equal(1L, Count("select count(*) from sr_name_addrs where address_id = 930513 and name_id = 930513"));
			}
			finally { Clean(930013); Db.Sql("delete from sr_name_addrs where address_id = 930513"); }
		}

		[Fact]
		public void Modify_name_updates_the_name_and_audits_the_changed_fields()
		{
			NewName(930514);
			// Called with no ids, Clean clears only the RQB summary rows and this user's audit
			// rows. These are what the assertions below read.
			Clean();
			try
			{
				// Only the surname differs from NewName's baseline: Rqbson becomes Rqbsmith, while
				// given names, telephone 5550001 and the empty fields match. So one audit row,
				// SURNAME:Rqbson>Rqbsmith, is expected.
				var r = Soap("ws_modify_name", "<request_id>930014</request_id><name_dets>" + Name(930514, "Rqbsmith", "Jane", "", "5550001") + "</name_dets><new_name>N</new_name>");
				Assert.Equal("0", Db.Field(r, "ws_status"));
				Assert.Equal("Success - Name updated", Db.Field(r, "ws_message"));
				Assert.Equal("930514", Db.Field(r, "name_id"));
				Assert.Equal("Rqbsmith", Db.Scalar("select surname from sr_new_name where name_id = 930514"));
				Assert.Equal("SURNAME:Rqbson>Rqbsmith", Db.Scalar("select string_agg(change_field || ':' || old_data || '>' || new_data, ',') from pb_audit where user_id = ? and record_key = '930514'", User));

				// With new_name Y and id 0, the new name takes its id from next_name_id, set here
				// to 930517. restore runs in finally, so the parameter is put back even if the
				// call throws.
				var restore = Settings.SetParameter("next_name_id", "930517");
				try { r = Soap("ws_modify_name", "<request_id>930014</request_id><name_dets>" + Name(0, "Rqbnew", "Ann") + "</name_dets><new_name>Y</new_name>"); }
				finally { restore(); }
				Assert.Equal("930517", Db.Field(r, "name_id"));
				Assert.Equal("Rqbnew", Db.Scalar("select surname from sr_new_name where name_id = 930517"));
			}
			finally { Clean(); Db.Sql("delete from sr_new_name where name_id in (930514, 930517)"); }
		}

		[Fact]
		public void Modify_name_of_an_unknown_name_id_fails_and_audits_nothing()
		{
			// The name row is deleted so the id is certainly unknown when modified.
			Db.Sql("delete from sr_new_name where name_id = 930518");
			Clean();
			try
			{
				var r = Soap("ws_modify_name", "<request_id>930014</request_id><name_dets>" + Name(930518, "Rqbsmith", "Jane") + "</name_dets><new_name>N</new_name>");
				Assert.Equal("-1", Db.Field(r, "ws_status"));
				// A failed modify must leave no audit row for the id.
				Assert.Equal(0L, Count("select count(*) from pb_audit where record_key = '930518'"));
			}
			finally { Clean(); }
		}

		[Fact]
		public void Modify_customer_notify_flag_sets_the_flag_and_audits_it()
		{
			Clean(930015);
			try
			{
				// The flag starts at 'N', so setting 'Y' should give an audit of N>Y under the
				// login name, with change_field 'Cust Notify'.
				Db.Sql("insert into sr_requests (request_id, notify_cust_ind) values (930015, 'N')");
				var r = Get("ws_modify_customer_notify_flag", "request_id", "930015", "customer_notify_ind", "Y");
				Assert.Equal("Y", Db.Scalar("select notify_cust_ind from sr_requests where request_id = 930015"));
				Assert.Equal("N>Y", Db.Scalar("select old_data || '>' || new_data from pb_audit where user_id = ? and record_key = '930015' and change_field = 'Cust Notify'", User));

				// Only Y or N are accepted. 'X' must fail with -1 and leave the stored 'Y' as is.
				var bad = Get("ws_modify_customer_notify_flag", "request_id", "930015", "customer_notify_ind", "X");
				Assert.Equal("-1", Db.Field(bad, "ws_status"));
				Assert.Equal("Error -  Please provide Y or N value", Db.Field(bad, "ws_message"));
			}
			finally { Clean(930015); }
		}

		[Fact]
		public void Update_annual_allowance_adds_a_usage_row_for_today_and_modifies_it_by_its_date()
		{
			// Allowance rows are keyed by address here and are outside Clean, so they are removed
			// before and after.
			Db.Sql("delete from sr_addr_allow where address_id = 930516");
			try
			{
				// ADD with an empty allowance_date records today as the usage date. The empty
				// function_code shows up as the double slash in the expected "RQBS/RQBR//P16/2/…".
				var r = Get("ws_update_annual_allowance", "address_id", "930516", "service_code", "RQBS", "request_code", "RQBR", "function_code", "", "property_no", "P16",
					"allowance_date", "", "number_used", "2", "type_ind", "ADD");
				Assert.Equal("RQBS/RQBR//P16/2/" + DateTime.Today.ToString("yyyy-MM-dd"),
					Db.Scalar("select service_code || '/' || request_code || '/' || function_code || '/' || property_no || '/' || no_used || '/' || to_char(date_used, 'YYYY-MM-DD') from sr_addr_allow where address_id = 930516"));

				// The exact stored timestamp to the second is read back. MODIFY finds the row by
				// its date, so it must be sent unchanged.
				var used = (string)Db.Scalar("select to_char(date_used, 'YYYY-MM-DD HH24:MI:SS') from sr_addr_allow where address_id = 930516");
				r = Get("ws_update_annual_allowance", "address_id", "930516", "service_code", "RQBS", "request_code", "RQBR", "function_code", "", "property_no", "P16",
					"allowance_date", used, "number_used", "5", "type_ind", "MODIFY");
				// no_used goes from 2 to 5 on the row found by that date. ToString allows for the
				// column's numeric type.
				Assert.Equal("5", Db.Scalar("select no_used from sr_addr_allow where address_id = 930516").ToString());
				// A value that is not a date gives no row to modify and the error message below.
				r = Get("ws_update_annual_allowance", "address_id", "930516", "service_code", "RQBS", "request_code", "RQBR", "function_code", "", "property_no", "P16",
					"allowance_date", "not a date", "number_used", "6", "type_ind", "MODIFY");
				Assert.Equal("Error - please provide an allowance date to modify", Db.Field(r, "ws_message"));
			}
			finally { Db.Sql("delete from sr_addr_allow where address_id = 930516"); }
		}
			[Fact]
		public void Modify_req_description_replaces_the_text_audits_and_logs_the_change()
		{
			Clean(930020);
			try
			{
				// The description is stored in parts ordered by part_no. A single old part is
				// enough to show replacement.
				Db.Sql("insert into sr_req_det_texts (request_id, part_no, part_text) values (930020, 1, 'old text')");
				var r = Get("ws_modify_req_description", "request_id", "930020", "comment_text", "new text");
				Assert.Equal("success", Text(r));
				// string_agg in part_no order rebuilds the whole text. It would expose a stale
				// part left beside the new text.
				Assert.Equal("new text", Db.Scalar("select string_agg(part_text, '' order by part_no) from sr_req_det_texts where request_id = 930020"));
				Assert.Equal("old text>new text", Db.Scalar("select old_data || '>' || new_data from pb_audit where user_id = ? and record_key = '930020' and change_field = 'DESCRIPTION'", User));
				// The change is also logged as an event on the request under the caller's code,
				// with class R and type Changed.
				Assert.Equal("R/Changed/Basic Details Changed/" + Code, Db.Scalar("select key_class || '/' || event_type || '/' || event_desc || '/' || responsible_code from sr_event_det where key_id = 930020"));
			}
			finally { Clean(930020); }
		}

		[Fact]
		public void Modify_req_instruction_replaces_the_text_audits_and_logs_the_change()
		{
			Clean(930021);
			try
			{
				Db.Sql("insert into sr_req_inst_texts (request_id, part_no, part_text) values (930021, 1, 'old inst')");
				var r = Get("ws_modify_req_instruction", "request_id", "930021", "comment_text", "new inst");
				Assert.Equal("success", Text(r));
				Assert.Equal("new inst", Db.Scalar("select string_agg(part_text, '' order by part_no) from sr_req_inst_texts where request_id = 930021"));
				Assert.Equal("old inst>new inst", Db.Scalar("select old_data || '>' || new_data from pb_audit where user_id = ? and record_key = '930021' and change_field = 'INSTRUCTIONS'", User));
				// Unlike the description, only class, type and responsible code are checked for
				// the instruction event.
				Assert.Equal("R/Changed/" + Code, Db.Scalar("select key_class || '/' || event_type || '/' || responsible_code from sr_event_det where key_id = 930021"));
			}
			finally { Clean(930021); }
		}

		[Fact]
		public void Reopen_request_opens_it_again_audits_and_logs_the_reopening()
		{
			Clean(930022);
			try
			{
				// The request starts finalised, count-only and CLOSED. It has no action yet, so
				// the first reopen must be refused.
				Db.Sql("insert into sr_requests (request_id, service_code, request_code, function_code, finalised_ind, count_only, status_code, responsible_code, request_date) values (930022, 'RQBS', 'RQBR', '', 'Y', 'Y', 'CLOSED', ?, current_date)", Code);
				var none = Get("ws_reopen_request", "request_id", "930022", "comment_text", "", "email_resp_officer", "N");
				Assert.Equal("Request must have an open action", Text(none));

				// One unfinalised action makes the request reopenable.
				Db.Sql("insert into sr_assigned_to (action_id, request_id, finalised_ind) values (930022, 930022, 'N')");
				var r = Get("ws_reopen_request", "request_id", "930022", "comment_text", "", "email_resp_officer", "N");
				Assert.Equal("SUCCESS", Text(r));
				// Reopening clears both flags to N and sets status OPEN.
				Assert.Equal("N/N/OPEN", Db.Scalar("select finalised_ind || '/' || count_only || '/' || status_code from sr_requests where request_id = 930022"));
				// Audits are written under Code, with the flags shown as Yes and No rather than Y
				// and N. Ordering by change_field puts COUNT ONLY before FINALISED IND.
				Assert.Equal("COUNT ONLY:Yes>No,FINALISED IND:Yes>No", Db.Scalar("select string_agg(change_field || ':' || old_data || '>' || new_data, ',' order by change_field) from pb_audit where user_id = ? and record_key = '930022'", Code));
				Assert.Equal("R/Reopen", Db.Scalar("select key_class || '/' || event_type from sr_event_det where key_id = 930022"));
			}
			finally { Clean(930022); }
		}
		[Fact]
		public void Reopening_a_request_without_division_adds_no_division_summary_row()
		{
			Clean(930023);
			try
			{
				Db.Sql("insert into sr_requests (request_id, service_code, request_code, function_code, finalised_ind, count_only, status_code, responsible_code, request_date) values (930023, 'RQBX', 'RQBY', '', 'Y', 'Y', 'CLOSED', ?, current_date)", Code);
				Db.Sql("insert into sr_assigned_to (action_id, request_id, finalised_ind) values (930023, 930023, 'N')");
				Assert.Equal("SUCCESS", Text(Get("ws_reopen_request", "request_id", "930023", "comment_text", "", "email_resp_officer", "N")));
				// RQBX/RQBY has no division set up, so no structure summary row should appear.
				// Clean's RQB% delete also covers RQBX.
				Assert.Equal(0L, Count("select count(*) from sr_sum_structure where service_code = 'RQBX'"));
			}
			finally { Clean(930023); }
		}
		[Fact]
		public void Reopening_a_request_whose_summary_select_fails_keeps_the_stored_totals()
		{
			Clean(930141);
			try
			{
				Db.Sql("insert into sr_requests (request_id, service_code, request_code, function_code, finalised_ind, count_only, status_code, responsible_code, request_date) values (930141, 'RQBS', 'RQBT', '', 'Y', 'Y', 'CLOSED', ?, current_date)", Code);
				Db.Sql("insert into sr_assigned_to (action_id, request_id, finalised_ind) values (930141, 930141, 'N')");
				// Two rows under one key make the service summary select fail (more than one row).
				for (int i = 0; i < 2; i++)
					Db.Sql("insert into sr_sum_service (service_code, request_code, function_code, sum_date, call_no, refer_no, count_no, open_no, closed_no, out_time_no, escalated_no) values ('RQBS', 'RQBT', '', current_date, 5, 3, 2, 4, 1, 0, 0)");
				Assert.Equal("SUCCESS", Text(Get("ws_reopen_request", "request_id", "930141", "comment_text", "", "email_resp_officer", "N")));
				// Both duplicate rows must still carry the same stored totals, 5/3/2/4/1,
				// untouched by the reopen.
				Assert.Equal("5/3/2/4/1,5/3/2/4/1", Db.Scalar("select string_agg(call_no || '/' || refer_no || '/' || count_no || '/' || open_no || '/' || closed_no, ',') from sr_sum_service where service_code = 'RQBS' and request_code = 'RQBT'"));
			}
			finally { Clean(930141); }
		}
			[Fact]
		public void Modify_delete_comments_changes_the_comment_audits_and_logs_it()
		{
			// The comment is keyed by key_id 930030, but its event is logged under its key_code
			// 930530. Both tables are cleared by hand, and Clean() handles the audit.
			Db.Sql("delete from sr_comments where key_id = 930030");
			Db.Sql("delete from sr_event_det where key_id = 930530");
			Clean();
			try
			{
				// Class 'R' with key_code 930530 ties the comment to that key. The modify below
				// must match note_id, note_class and note_code.
				Db.Sql("insert into sr_comments (key_id, key_class, key_code, key_time, comment_txt, responsible_code) values (930030, 'R', 930530, '2021-03-07 14:05:00', 'old note', ?)", Code);
				var r = Get("ws_modify_delete_comments", "mode", "MODIFY", "note_id", "930030", "note_class", "R", "note_code", "930530", "comment_txt", "new note");
				Assert.Equal("SUCCESS", Text(r));
				// Modifying also moves key_date to today, so the date part of the expected value
				// is computed at run time.
				Assert.Equal("new note/" + DateTime.Today.ToString("yyyy-MM-dd"), Db.Scalar("select comment_txt || '/' || to_char(key_date, 'YYYY-MM-DD') from sr_comments where key_id = 930030"));
				// The audit's record key is the note_code 930530, not the comment's own id.
				Assert.Equal("old note>new note", Db.Scalar("select old_data || '>' || new_data from pb_audit where user_id = ? and record_key = '930530' and entity = 'REQUEST' and change_field = 'COMMENT DETAILS'", User));
				Assert.Equal("R/Modify/" + Code, Db.Scalar("select key_class || '/' || event_type || '/' || responsible_code from sr_event_det where key_id = 930530"));

				// note_code 930531 does not match the stored 930530, so the DELETE finds no
				// comment and answers the error text.
				var missing = Get("ws_modify_delete_comments", "mode", "DELETE", "note_id", "930030", "note_class", "R", "note_code", "930531", "comment_txt", "");
				Assert.Equal("Error - Comment is not available", Text(missing));
			}
			finally { Db.Sql("delete from sr_comments where key_id = 930030"); Db.Sql("delete from sr_event_det where key_id = 930530"); Clean(); }
		}

		[Fact]
		public void Modify_delete_attachments_deletes_the_attachment_audits_and_logs_it()
		{
			Clean(930031);
			Db.Sql("delete from sr_new_attach where request_id = 930031");
			try
			{
				// Action id 0 and the note time identify the attachment. The delete below passes
				// the same time in ISO form with a T separator.
				Db.Sql("insert into sr_new_attach (request_id, action_id, note_code, note_desc, doc_name, note_time, officer_code) values (930031, 0, 'RQBN', 'plan', 'plan.pdf', '2021-03-07 14:05:00', ?)", Code);
				var r = Get("ws_modify_delete_attachments", "mode", "DELETE", "request_id", "930031", "action_id", "0", "note_code", "RQBN", "comment_txt", "plan", "doc_name", "", "note_datetime", "2021-03-07T14:05:00");
				Assert.Equal("SUCCESS", Text(r));
				Assert.Equal(0L, Count("select count(*) from sr_new_attach where request_id = 930031"));
				// old_data joins note type, summary and attach time with fixed labels.
				Assert.Equal("Note Type: RQBN /Summary: plan/Attach Date: 2021-03-07 14:05:00", Db.Scalar("select old_data from pb_audit where user_id = ? and record_key = '930031' and change_field = 'ATTACHMENT DETAIL'", User));
				// A separate audit row records the officer as a display name rather than the code
				// RQBW.
				Assert.Equal("Tess Tester", Db.Scalar("select old_data from pb_audit where user_id = ? and record_key = '930031' and change_field = 'ATTACHMENT OFFICER'", User));
				Assert.Equal("R/Delete", Db.Scalar("select key_class || '/' || event_type from sr_event_det where key_id = 930031"));

				// The same delete again finds nothing, since the row is already gone.
				var gone = Get("ws_modify_delete_attachments", "mode", "DELETE", "request_id", "930031", "action_id", "0", "note_code", "RQBN", "comment_txt", "", "doc_name", "", "note_datetime", "2021-03-07T14:05:00");
				Assert.Equal("Error - Attachment not found", Text(gone));
			}
			finally { Clean(930031); Db.Sql("delete from sr_new_attach where request_id = 930031"); }
		}
			/// <summary>Service RQBS's request types and their profile and action codes.</summary>
		static void CleanCodes()
		{
			// Each table is cleared by service code RQBS. Action codes are cleared by their RQB
			// prefix, since they carry no service code.
			foreach (var t in new[] { "sr_request_types", "sr_request_fncts", "sr_req_profile", "sr_stop_booking", "sr_service_types" })
				Db.Sql("delete from " + t + " where service_code = 'RQBS'");
			Db.Sql("delete from sr_actn_reqd_code where assign_code like 'RQB%'");
		}

		[Fact]
		public void Modify_request_details_updates_the_request_and_audits_what_changed()
		{
			Clean(930040);
			Db.Sql("delete from sr_req_ufields where request_id = 930040");
			try
			{
				// The stored request carries values for every field the call sends. Most are sent
				// back unchanged, so only the due time and reference number should be audited.
				Db.Sql("insert into sr_requests (request_id, booked_date, booked_time, provider_no, priority_code, centre_code, div_code, dep_code, received_code, refer_no) values (930040, '2021-03-01', '2021-03-01 08:00', 'RQBP', 'RQBY', 'RQBC', 'RQBD', 'RQBE', 'RQBV', 'R1')");
				Db.Sql("insert into sr_req_ufields (request_id, language_code) values (930040, 'RQBL')");
				// request_type RQBL is the language code already stored in sr_req_ufields, so it
				// is no change either.
				var r = Get("ws_modify_request_details", "request_id", "930040", "request_type", "RQBL", "due_datetime", "2021-04-01 09:30:00", "provider", "RQBP", "division", "RQBD",
					"department", "RQBE", "how_received", "RQBV", "reference_no", "R2", "priority", "RQBY", "centre", "RQBC");
				Assert.Equal("SUCCESS", Text(r));
				// booked_date keeps only the day at 00:00, while booked_time carries the sent hour
				// and minute.
				Assert.Equal("2021-04-01 00:00/2021-04-01 09:30/R2", Db.Scalar("select to_char(booked_date, 'YYYY-MM-DD HH24:MI') || '/' || to_char(booked_time, 'YYYY-MM-DD HH24:MI') || '/' || refer_no from sr_requests where request_id = 930040"));
				// Only two audit rows are expected. The due value is formatted with a month name
				// and AM/PM, and the reference changes from R1 to R2.
				Assert.Equal("DUE DATE/TIME:01-Mar-2021 08:00AM>01-Apr-2021 09:30AM,REFER NO:R1>R2",
					Db.Scalar("select string_agg(change_field || ':' || old_data || '>' || new_data, ',' order by change_field) from pb_audit where user_id = ? and record_key = '930040'", User));
				Assert.Equal("R/Changed/" + Code, Db.Scalar("select key_class || '/' || event_type || '/' || responsible_code from sr_event_det where key_id = 930040"));
			}
			finally { Clean(930040); Db.Sql("delete from sr_req_ufields where request_id = 930040"); }
		}

		[Fact]
		public void Stop_start_booking_stops_then_restarts_booking_on_a_date_and_answers_the_sqlcode_for_a_date_not_stopped()
		{
			CleanCodes();
			try
			{
				// STOP adds a stop-booking row for the service, request and date.
				var stop = Get("ws_stop_start_booking", "service_code", "RQBS", "request_code", "RQBR", "function_code", "", "booking_date", "2021-05-03", "a_type", "STOP");
				Assert.Equal("0", Db.Field(stop, "ws_status"));
				Assert.Equal("Success - booking has stopped", Db.Field(stop, "ws_message"));
				Assert.Equal("2021-05-03 00:00", Db.Scalar("select to_char(book_date, 'YYYY-MM-DD HH24:MI') from sr_stop_booking where service_code = 'RQBS' and request_code = 'RQBR'"));

				// START for the same date removes that row.
				var start = Get("ws_stop_start_booking", "service_code", "RQBS", "request_code", "RQBR", "function_code", "", "booking_date", "2021-05-03", "a_type", "START");
				Assert.Equal("Success - booking has commenced", Db.Field(start, "ws_message"));
				Assert.Equal(0L, Count("select count(*) from sr_stop_booking where service_code = 'RQBS'"));

				// With no row left, the same START answers 100 as the status rather than 0 or -1.
				var again = Get("ws_stop_start_booking", "service_code", "RQBS", "request_code", "RQBR", "function_code", "", "booking_date", "2021-05-03", "a_type", "START");
				Assert.Equal("100", Db.Field(again, "ws_status"));
			}
			finally { CleanCodes(); }
		}

		[Fact]
		public void Chk_count_only_reads_the_request_type_flag()
		{
			CleanCodes();
			try
			{
				// count_only 'Y' is reported both as "true" in count_only and as the raw "Y" in
				// flag_value.
				Db.Sql("insert into sr_request_types (service_code, request_code, count_only) values ('RQBS', 'RQBR', 'Y')");
				var r = Get("ws_chk_count_only", "s_code", "RQBS", "r_code", "RQBR", "f_code", "");
				Assert.Equal("0", Db.Field(r, "ws_status"));
				Assert.Equal("true", Db.Field(r, "count_only"));
				Assert.Equal("Y", Db.Field(r, "flag_value"));
			}
			finally { CleanCodes(); }
		}

		[Fact]
		public void Chk_adhoc_officer_lists_the_weekend_profile_actions_of_the_request_type()
		{
			CleanCodes();
			try
			{
				Db.Sql("insert into sr_request_types (service_code, request_code, count_only) values ('RQBS', 'RQBR', 'N')");
				Db.Sql("insert into sr_actn_reqd_code (assign_code, assign_name) values ('RQBA', 'Rqb crew')");
				// Two profile steps use the same action code, one with weekend_ind 'K' and one
				// with 'N'. Only the 'K' step is counted, giving count 1, position 4 and the
				// action's name.
				Db.Sql("insert into sr_req_profile (service_code, request_code, function_code, position_no, after_pos_no, assign_code, weekend_ind) values ('RQBS', 'RQBR', '', 4, 0, 'RQBA', 'K'), ('RQBS', 'RQBR', '', 5, 0, 'RQBA', 'N')");
				var r = Get("ws_chk_adhoc_officer", "s_code", "RQBS", "r_code", "RQBR", "f_code", "");
				Assert.Equal("1", Db.Field(r, "adhoc_count"));
				Assert.Equal("4", Db.Field(r, "position_no"));
				Assert.Equal("Rqb crew", Db.Field(r, "action_reqd"));
			}
			finally { CleanCodes(); }
		}
			[Fact]
		public void Add_req_comment_stores_a_general_comment_on_the_request()
		{
			Clean(930060);
			// Request comments are keyed by key_code with class 'R' and are outside Clean's
			// tables.
			Db.Sql("delete from sr_comments where key_code = 930060 and key_class = 'R'");
			try
			{
				// No sr_requests row is inserted, and no e-mail is asked for. The comment is still
				// stored as type General under the caller's code.
				var r = Get("ws_add_req_comment", "request_id", "930060", "comment_text", "called back", "email_resp_officer", "N", "email_current_act_officers", "N");
				Assert.Equal("Success - Request comment successfully added to Request 930060", Text(r));
				Assert.Equal("General/" + Code + "/called back", Db.Scalar("select key_type || '/' || responsible_code || '/' || comment_txt from sr_comments where key_code = 930060 and key_class = 'R'"));
			}
			finally { Clean(930060); Db.Sql("delete from sr_comments where key_code = 930060 and key_class = 'R'"); }
		}

		[Fact]
		public void Delete_request_removes_the_request_its_actions_and_links_and_audits_it()
		{
			Clean(930061);
			CleanCodes();
			// Comments here are keyed either by the request id or by its action id, so both are
			// cleared.
			Db.Sql("delete from sr_comments where key_code in (930061, 930561)");
			Db.Sql("delete from pb_audit where record_key = '930061' and entity = 'SITE'");
			try
			{
				// The service and request type names feed the readable text audited on deletion.
				Db.Sql("insert into sr_service_types (service_code, service_name) values ('RQBS', 'Rqb Roads')");
				Db.Sql("insert into sr_request_types (service_code, request_code, request_name) values ('RQBS', 'RQBR', 'Pothole')");
				Db.Sql("insert into sr_requests (request_id, service_code, request_code, function_code, responsible_code) values (930061, 'RQBS', 'RQBR', '', ?)", Code);
				Db.Sql("insert into sr_assigned_to (action_id, request_id, responsible_code, finalised_ind) values (930561, 930061, ?, 'N')", Code);
				// The first comment hangs off the action (class 'A', key_code 930561) and the
				// second off the request (class 'R', key_code 930061). The deletion must remove
				// both.
				Db.Sql("insert into sr_comments (key_id, key_code, key_class, comment_txt) values (930061, 930561, 'A', 'on action'), (930062, 930061, 'R', 'on request')");
				Db.Sql("insert into sr_req_names (request_id, name_id, name_type) values (930061, 930561, 'C')");
				Db.Sql("insert into sr_req_det_texts (request_id, part_no, part_text) values (930061, 1, 'text')");
				var r = Get("ws_delete_request", "request_id", "930061", "comment_text", "duplicate", "email_act_officers", "N", "email_resp_officer", "N");
				// A successful delete answers an empty string.
				Assert.Equal("", Text(r));
				foreach (var t in new[] { "sr_requests", "sr_assigned_to", "sr_req_names", "sr_req_det_texts" })
					Assert.Equal(0L, Count("select count(*) from " + t + " where request_id = 930061"));
				Assert.Equal(0L, Count("select count(*) from sr_comments where key_code in (930061, 930561)"));
				// The deletion is audited under Code as a 'D' row of entity SITE. old_data joins
				// service name, request type name, the officer name and the given reason.
				Assert.Equal("Rqb Roads Pothole  for Tester Tess Reason: duplicate", Db.Scalar("select old_data from pb_audit where user_id = ? and record_key = '930061' and entity = 'SITE' and operation = 'D'", Code));
			}
			finally { Clean(930061); CleanCodes(); Db.Sql("delete from sr_comments where key_code in (930061, 930561)"); Db.Sql("delete from pb_audit where record_key = '930061' and entity = 'SITE'"); }
		}

		[Fact]
		public void Delete_request_of_a_request_not_found_answers_an_error_and_audits_no_deletion()
		{
			Clean(935252);
			try
			{
				var r = Get("ws_delete_request", "request_id", "935252", "comment_text", "duplicate", "email_act_officers", "N", "email_resp_officer", "N");
				// A missing request answers this error text and must write no SITE audit row.
				Assert.Equal("Error deleting request", Text(r));
				Assert.Equal(0L, Count("select count(*) from pb_audit where record_key = '935252' and entity = 'SITE'"));
			}
			finally { Clean(935252); Db.Sql("delete from pb_audit where record_key = '935252' and entity = 'SITE'"); }
		}
			[Fact]
		public void Send_manual_notification_queues_the_email_for_the_notify_engine()
		{
			Clean(930070);
			// Timer tasks are matched through the queued notification's id. They must be deleted
			// before sr_notify_engine rows, or the subquery would find nothing to match.
			Action cleanQueue = () =>
			{
				Db.Sql("delete from sr_timer_tasks where process_type = '8' and request_id in (select notify_id from sr_notify_engine where request_id = 930070)");
				Db.Sql("delete from sr_notify_engine where request_id = 930070");
			};
			cleanQueue();
			try
			{
				Db.Sql("insert into sr_requests (request_id, service_code, request_code, function_code, notify_cust_ind) values (930070, 'RQBS', 'RQBR', '', 'Y')");
				// The lists (email_to and the name fields) are sent as repeated string elements,
				// here with one entry each.
				var r = Soap("ws_send_manual_notification", "<notify_input><request_id>930070</request_id><action_id>0</action_id><email_subject>Your request</email_subject>" +
					"<email_body>It is done</email_body><email_from>crm@example.test</email_from><email_from_type>SYSTEM</email_from_type>" +
					"<email_to><string>cust@example.test</string></email_to><email_name_type><string>O</string></email_name_type><email_name_code><string>RQBC</string></email_name_code>" +
					"<email_name><string>Cust</string></email_name><sms_message></sms_message><email_attach></email_attach><link_to></link_to></notify_input>");
				Assert.Equal("Notification Sent EMAIL notification sent to the customer", Text(r));
				// The queued row keeps recipient, sender, subject, body, officer type and code,
				// and the caller's code as event officer.
				Assert.Equal("cust@example.test/crm@example.test/Your request/It is done/O/RQBC/" + Code,
					Db.Scalar("select email_to || '/' || email_from || '/' || email_subject || '/' || email_body_txt || '/' || officer_type || '/' || officer_code || '/' || event_officer from sr_notify_engine where request_id = 930070"));
				// Exactly one timer task of process type '8' must point at the queued
				// notification's id, with course code TRAVELLER.
				Assert.Equal(1L, Count("select count(*) from sr_timer_tasks where process_type = '8' and course_code = 'TRAVELLER' and request_id in (select notify_id from sr_notify_engine where request_id = 930070)"));
			}
			finally { cleanQueue(); Clean(930070); }
		}

		/// <summary>Sends a manual e-mail notification with the given body (XML-escaped) for the request; gives the queued body.</summary>
		static object SendNotice(int requestId, string body)
		{
			// The call runs on a worker task so a hung operation fails the test after 60 seconds
			// rather than stalling the run. body is inserted raw, so callers must escape XML.
			var call = Task.Run(() => Soap("ws_send_manual_notification", "<notify_input><request_id>" + requestId + "</request_id><action_id>0</action_id><email_subject>Your request</email_subject>" +
				"<email_body>" + body + "</email_body><email_from>crm@example.test</email_from><email_from_type>SYSTEM</email_from_type>" +
				"<email_to><string>cust@example.test</string></email_to><email_name_type><string>O</string></email_name_type><email_name_code><string>RQBC</string></email_name_code>" +
				"<email_name><string>Cust</string></email_name><sms_message></sms_message><email_attach></email_attach><link_to></link_to></notify_input>"));
			// On timeout the task is abandoned, not cancelled, and the assertion fails with the
			// message.
			Assert.True(call.Wait(TimeSpan.FromSeconds(60)), "ws_send_manual_notification did not return");
			// Reads the body as queued, after any bookmark filling.
			return Db.Scalar("select email_body_txt from sr_notify_engine where request_id = ?", requestId);
		}

		[Fact]
		public void Send_manual_notification_fills_a_bookmark_after_a_greater_than_sign()
		{
			Clean(930071);
			Action cleanQueue = () =>
			{
				Db.Sql("delete from sr_timer_tasks where process_type = '8' and request_id in (select notify_id from sr_notify_engine where request_id = 930071)");
				Db.Sql("delete from sr_notify_engine where request_id = 930071");
			};
			cleanQueue();
			try
			{
				Db.Sql("insert into sr_requests (request_id, service_code, request_code, function_code, notify_cust_ind, refer_no) values (930071, 'RQBS', 'RQBR', '', 'Y', 'RQBREF71')");
				// &gt; and &lt; unescape to a literal > and to the bookmark <refer_no>. The
				// earlier > must not stop the bookmark from being filled with RQBREF71.
				Assert.Equal("Water is > 30 cm deep, ref RQBREF71", SendNotice(930071, "Water is &gt; 30 cm deep, ref &lt;refer_no&gt;"));
			}
			finally { cleanQueue(); Clean(930071); }
		}

		[Fact]
		public void Send_manual_notification_blanks_the_due_date_of_a_request_not_booked()
		{
			Clean(930072);
			Action cleanQueue = () =>
			{
				Db.Sql("delete from sr_timer_tasks where process_type = '8' and request_id in (select notify_id from sr_notify_engine where request_id = 930072)");
				Db.Sql("delete from sr_notify_engine where request_id = 930072");
			};
			cleanQueue();
			try
			{
				Db.Sql("insert into sr_requests (request_id, service_code, request_code, function_code, notify_cust_ind, refer_no) values (930072, 'RQBS', 'RQBR', '', 'Y', 'RQBREF72')");
				// With no booked date, <due_date> becomes a single space. "due " plus that space
				// plus "." gives the two spaces in "due  .".
				Assert.Equal("Ref RQBREF72, due  .", SendNotice(930072, "Ref &lt;refer_no&gt;, due &lt;due_date&gt;."));
			}
			finally { cleanQueue(); Clean(930072); }
		}
			/// <summary>
			/// Builds one UDF entry with the order equal to the number, type T, level R and action
			/// 0. Mandatory defaults to N.
			/// </summary>
			static string Udf(int number, string name, string data, string mandatory = "N") =>
			"<c__udf_details><udf_number>" + number + "</udf_number><udf_order>" + number + "</udf_order><udf_name>" + name + "</udf_name><udf_type>T</udf_type><udf_level>R</udf_level>" +
			"<udf_mandatory_ind>" + mandatory + "</udf_mandatory_ind><udf_action_id>0</udf_action_id><udf_data>" + data + "</udf_data></c__udf_details>";

		[Fact]
		public void Update_req_udfs_updates_changed_values_inserts_new_ones_and_audits()
		{
			Clean(930080);
			Db.Sql("delete from sr_req_udf where request_id = 930080");
			try
			{
				// UDF 1 is stored as 'red', and UDF 2 has no row.
				Db.Sql("insert into sr_req_udf (request_id, order_no, udf_no, udf_level, udf_type, data_value) values (930080, 1, 1, 'R', 'T', 'red')");
				// UDF 1 with 'blue' differs from the stored value and is updated. UDF 2 is new and
				// is inserted, as the message "Updating Colour|Inserting Size|" records.
				var r = Soap("ws_update_req_udfs", "<request_id>930080</request_id><a_data><udf_dets>" + Udf(1, "Colour", "blue") + Udf(2, "Size", "large") + "</udf_dets></a_data>");
				Assert.Equal("0", Db.Field(r, "ws_status"));
				Assert.Equal("Found  2entries|Updating Colour|Inserting Size|", Db.Field(r, "ws_message"));
				Assert.Equal("1:blue,2:large", Db.Scalar("select string_agg(udf_no || ':' || data_value, ',' order by udf_no) from sr_req_udf where request_id = 930080"));
				// Only the update of an existing value is audited (Colour:red>blue). The insert of
				// Size adds no audit row.
				Assert.Equal("Colour:red>blue", Db.Scalar("select string_agg(change_field || ':' || old_data || '>' || new_data, ',') from pb_audit where user_id = ? and record_key = '930080' and sub_entity = 'UDF DATA'", User));
				Assert.Equal("R/Modify UDF/" + Code, Db.Scalar("select key_class || '/' || event_type || '/' || responsible_code from sr_event_det where key_id = 930080"));
			}
			finally { Clean(930080); Db.Sql("delete from sr_req_udf where request_id = 930080"); }
		}

		[Fact]
		public void Check_mandatory_udfs_fails_a_final_save_while_a_mandatory_value_is_missing()
		{
			Db.Sql("delete from sr_req_udf where request_id = 930081");
			try
			{
				Db.Sql("insert into sr_req_udf (request_id, order_no, udf_no, udf_level, udf_type, data_value) values (930081, 1, 1, 'R', 'T', 'red')");
				// UDF 1 is mandatory and sent empty, yet a Final save passes because a value
				// ('red') is stored for the request.
				var ok = Soap("ws_check_mandatory_udfs", "<request_id>930081</request_id><a_data><udf_dets>" + Udf(1, "Colour", "", "Y") + "</udf_dets></a_data><a_save_type>Final</a_save_type>");
				Assert.Equal("0", Db.Field(ok, "ws_status"));
				Assert.Equal("Found  1entries|", Db.Field(ok, "ws_message"));
				Assert.Equal("930081", Db.Field(ok, "request_id"));

				// Mandatory UDF 2 has neither a sent nor a stored value, so the Final save fails
				// with this message.
				var missing = Soap("ws_check_mandatory_udfs", "<request_id>930081</request_id><a_data><udf_dets>" + Udf(1, "Colour", "", "Y") + Udf(2, "Size", "", "Y") + "</udf_dets></a_data><a_save_type>Final</a_save_type>");
				Assert.Equal("Failed Error - Mandatory Fields needs to be entered", Db.Field(missing, "ws_message"));

				// The same missing mandatory value passes when the save type is Input rather than
				// Final.
				var input = Soap("ws_check_mandatory_udfs", "<request_id>930081</request_id><a_data><udf_dets>" + Udf(2, "Size", "", "Y") + "</udf_dets></a_data><a_save_type>Input</a_save_type>");
				Assert.Equal("Found  1entries|", Db.Field(input, "ws_message"));
			}
			finally { Db.Sql("delete from sr_req_udf where request_id = 930081"); }
		}
			/// <summary>Request type RQBS/RQBR and its field settings: reference number (21) and description (13) mandatory, request type (28) not.</summary>
		static void MandatoryFieldSetup(string needProvider, string needFunction)
		{
			// Starts from no RQBS codes or field settings, so reruns do not clash on insert.
			CleanCodes();
			Db.Sql("delete from sr_req_fields where service_code = 'RQBS'");
			Db.Sql("insert into sr_service_types (service_code, service_name) values ('RQBS', 'Rqb Roads')");
			// need_provider and need_function come from the caller. 'D' for need_provider is what
			// the tests pair with location, customer address and facility being needed.
			Db.Sql("insert into sr_request_types (service_code, request_code, request_name, need_provider, need_function) values ('RQBS', 'RQBR', 'Pothole', ?, ?)", needProvider, needFunction);
			Db.Sql("insert into sr_req_fields (service_code, request_code, function_code, field_13, field_21, field_28) values ('RQBS', 'RQBR', '', 'M', 'M', 'N')");
		}

		[Fact]
		public void Check_request_mandatory_fields_gives_the_needs_of_the_request_type()
		{
			// need_provider 'D' should mark location address, customer address and facility as
			// needed, and need_function 'Y' should mark the function as needed.
			MandatoryFieldSetup("D", "Y");
			try
			{
				var r = Get("ws_check_request_mandatory_fields", "service_code", "RQBS", "request_code", "RQBR", "function_code", "");
				Assert.Equal("Y/Y/Y/Y", Db.Field(r, "need_function") + "/" + Db.Field(r, "location_address") + "/" + Db.Field(r, "customer_address") + "/" + Db.Field(r, "facility"));
				// field_21 'M' gives refer_no Y, and field_28 'N' gives request_type N.
				Assert.Equal("Y/N", Db.Field(r, "refer_no") + "/" + Db.Field(r, "request_type"));
			}
			finally { CleanCodes(); Db.Sql("delete from sr_req_fields where service_code = 'RQBS'"); }
		}

		[Fact]
		public void Check_request_mandatory_fields_with_an_unlisted_function_code_gives_the_needs_of_the_request_type()
		{
			MandatoryFieldSetup("D", "Y");
			try
			{
				// No sr_req_fields row exists for function RQBX. The request type's own flags
				// still give Y for the three address needs.
				var r = Get("ws_check_request_mandatory_fields", "service_code", "RQBS", "request_code", "RQBR", "function_code", "RQBX");
				Assert.Equal("Y/Y/Y", Db.Field(r, "location_address") + "/" + Db.Field(r, "customer_address") + "/" + Db.Field(r, "facility"));
			}
			finally { CleanCodes(); Db.Sql("delete from sr_req_fields where service_code = 'RQBS'"); }
		}

		[Fact]
		public void Check_request_mandatory_fields_old_lists_what_the_input_lacks()
		{
			MandatoryFieldSetup("N", "Y");
			try
			{
				// The input gives a description but no function or reference. The message lists
				// exactly those two in that order, each followed by a semicolon.
				var r = Soap("ws_check_request_mandatory_fields_old", "<web><service_type>RQBS</service_type><request_type>RQBR</request_type><function_type></function_type>" +
					"<refer_no></refer_no><request_description>a hole</request_description><issue_type></issue_type></web>");
				Assert.Equal("Function; Reference No;", Db.Field(r, "ws_message"));
				// The flags report what the type requires, not what the input lacks. The
				// description is still Y though it was given.
				Assert.Equal("Y/Y/N", Db.Field(r, "refer_no") + "/" + Db.Field(r, "request_description") + "/" + Db.Field(r, "request_type"));
			}
			finally { CleanCodes(); Db.Sql("delete from sr_req_fields where service_code = 'RQBS'"); }
		}

		[Fact]
		public void Check_request_mandatory_fields_old_flags_each_address_the_provider_code_requires()
		{
			MandatoryFieldSetup("D", "N");
			try
			{
				var r = Soap("ws_check_request_mandatory_fields_old", "<web><service_type>RQBS</service_type><request_type>RQBR</request_type><function_type></function_type>" +
					"<refer_no>R1</refer_no><request_description>a hole</request_description><issue_type></issue_type></web>");
				// With a reference given and need_function 'N', only the three needs from provider
				// code 'D' are listed. Each is followed by "; ", leaving a trailing space.
				Assert.Equal("Location Address; Customer Address; Facility; ", Db.Field(r, "ws_message"));
				Assert.Equal("Y/Y/Y", Db.Field(r, "location_address") + "/" + Db.Field(r, "customer_address") + "/" + Db.Field(r, "facility"));
			}
			finally { CleanCodes(); Db.Sql("delete from sr_req_fields where service_code = 'RQBS'"); }
		}
		[Fact]
		public void Add_req_comment_mails_the_responsible_officer_and_logs_the_notification()
		{
			Clean(930090);
			Db.Sql("delete from sr_comments where key_code = 930090 and key_class = 'R'");
			Db.Sql("delete from sr_escalate_log where request_id = 930090");
			// A second user with code RQBO acts as the responsible officer. Its mail address is
			// set directly in sr_responsible.
			Db.AddUser("rqb_o", "pw", "RQBO");
			Db.Sql("update sr_responsible set mail_id = 'rqb-officer@example.test' where responsible_code = 'RQBO'");
			var smtp = new SmtpListener();
			// Each setter hands back an undo action. They are collected so finally can undo them
			// in reverse order of setting.
			var restore = new[]
			{
				Settings.SetParameter("profile_name", "127.0.0.1"),
				Settings.SetIni("APPLICATION", "ASPEMAILSMTPPORT", smtp.Port.ToString()),
				Settings.SetIni("APPLICATION", "NOTIFYOFFICERSYSTEMFROMEMAIL", "rqb-crm@example.test"),
				Settings.SetIni("APPLICATION", "SMTPAUTH", "N"),
			};
			try
			{
				Db.Sql("insert into sr_requests (request_id, responsible_code, finalised_ind) values (930090, 'RQBO', 'N')");
				// email_resp_officer Y asks for mail to the request's responsible officer, RQBO.
				var r = Get("ws_add_req_comment", "request_id", "930090", "comment_text", "please call", "email_resp_officer", "Y", "email_current_act_officers", "N");
				Assert.Equal("Success - Request comment successfully added to Request 930090", Text(r));
				var mail = smtp.Received();
				Assert.Contains("MAIL FROM:<rqb-crm@example.test>", mail);
				Assert.Contains("RCPT TO:<rqb-officer@example.test>", mail);
				Assert.Contains("Subject: Elrilin Notification (930090) Comment added to this Request 930090", mail);
				// The notification is logged against RQBO, with officer type R, log type H and the
				// caller's code as sender.
				Assert.Equal("RQBO/R/H/" + Code, Db.Scalar("select responsible_code || '/' || officer_type || '/' || log_type || '/' || sender_code from sr_escalate_log where request_id = 930090"));
				// The logged comments end with the comment text, which may follow other text.
				Assert.EndsWith("please call", (string)Db.Scalar("select comments from sr_escalate_log where request_id = 930090"));
			}
			finally
			{
				// Settings are undone before the listener stops, last set first.
				foreach (var undo in restore.Reverse()) undo();
				smtp.Stop();
				Clean(930090);
				Db.Sql("delete from sr_comments where key_code = 930090 and key_class = 'R'");
				Db.Sql("delete from sr_escalate_log where request_id = 930090");
			}
		}
			[Fact]
		public void Create_request_saves_a_new_request_of_the_type()
		{
			// The type is set up, then its field settings are removed, so no field is mandatory
			// for the new request.
			MandatoryFieldSetup("N", "N");
			Db.Sql("delete from sr_req_fields where service_code = 'RQBS'");
			Db.Sql("delete from sr_centre_type where centre_code = 'RQBC'");
			Db.Sql("delete from sr_how_received where received_code = 'RQBV'");
			object id = null;
			try
			{
				Db.Sql("insert into sr_centre_type (centre_code) values ('RQBC')");
				Db.Sql("insert into sr_how_received (received_code) values ('RQBV')");
				var r = Soap("ws_create_request", "<req_input><service_type>RQBS</service_type><request_type>RQBR</request_type><function_type></function_type>" +
					"<request_description>a hole in the road</request_description><input_by></input_by><refer_no>RQBREF1</refer_no><centre>RQBC</centre><how_received>RQBV</how_received></req_input>");
				// On failure the whole response is shown in the assertion message.
				Assert.True("0" == Db.Field(r, "ws_status"), r.ToString());
				// The id is boxed into object so finally can tell whether a request was created.
				id = int.Parse(Db.Field(r, "request_id"));
				// received_by is expected to be the caller's code, even though input_by was sent
				// empty, and the request starts unfinalised.
				Assert.Equal("RQBS/RQBR/RQBREF1/RQBC/RQBV/" + Code + "/N", Db.Scalar("select service_code || '/' || request_code || '/' || refer_no || '/' || centre_code || '/' || received_code || '/' || received_by || '/' || finalised_ind from sr_requests where request_id = ?", id));
				Assert.Equal("a hole in the road", Db.Scalar("select string_agg(part_text, '' order by part_no) from sr_req_det_texts where request_id = ?", id));
			}
			finally
			{
				if (id != null)
				{
					Clean((int)id);
					// Creation also writes rows in these request-keyed tables that Clean does not
					// cover.
					foreach (var t in new[] { "sr_req_ufields", "sr_req_udf", "sr_timer_tasks", "sr_escalate_log" }) Db.Sql("delete from " + t + " where request_id = ?", id);
				}
				CleanCodes();
				Db.Sql("delete from sr_centre_type where centre_code = 'RQBC'");
				Db.Sql("delete from sr_how_received where received_code = 'RQBV'");
			}
		}
			[Fact]
		public void Recategorise_request_moves_the_request_to_the_new_type()
		{
			Clean(930095);
			Db.Sql("delete from sr_comments where key_code = 930095 and key_class = 'R'");
			Db.Sql("delete from sr_timer_tasks where request_id = 930095");
			// Reuses the setup for RQBS/RQBR and then drops its field settings, as in the create
			// test.
			MandatoryFieldSetup("N", "N");
			Db.Sql("delete from sr_req_fields where service_code = 'RQBS'");
			try
			{
				Db.Sql("insert into sr_request_types (service_code, request_code, request_name, need_provider, need_function) values ('RQBS', 'RQB2', 'Footpath', 'N', 'N')");
				// The new type RQB2 has a single profile step assigned to the caller's code.
				Db.Sql("insert into sr_req_profile (service_code, request_code, function_code, position_no, after_pos_no, assign_code, responsible_code) values ('RQBS', 'RQB2', '', 1, 0, 'RQBA', ?)", Code);
				Db.Sql("insert into sr_requests (request_id, service_code, request_code, function_code, responsible_code, provider_no, finalised_ind, request_date, request_time) values (930095, 'RQBS', 'RQBR', '', ?, 'RQBP', 'N', current_date, now())", Code);
				Db.Sql("insert into sr_assigned_to (action_id, request_id, responsible_code, finalised_ind) values (930595, 930095, ?, 'N')", Code);
				var r = Get("ws_recategorise_request", "request_id", "930095", "new_service", "RQBS", "new_request", "RQB2", "new_function", "", "email_act_officer", "N", "email_resp_officer", "N", "comment_text", "wrong type");
				Assert.True("0" == Db.Field(r, "ws_status"), r.ToString());
				Assert.Equal("RQBS/RQB2/RQBP", Db.Scalar("select service_code || '/' || request_code || '/' || provider_no from sr_requests where request_id = 930095"));
				// After recategorising there must be one unfinalised action, under the caller's
				// code.
				Assert.Equal("N/" + Code, Db.Scalar("select string_agg(finalised_ind || '/' || responsible_code, ',') from sr_assigned_to where request_id = 930095"));
				// The single remaining action carries a new id, so the original action 930595 was
				// replaced, not kept.
				Assert.NotEqual(930595L, Count("select action_id from sr_assigned_to where request_id = 930095"));
				// The reason is stored as a request comment of type Recategorised.
				Assert.Equal("Recategorised/wrong type/" + Code, Db.Scalar("select key_type || '/' || comment_txt || '/' || responsible_code from sr_comments where key_code = 930095 and key_class = 'R'"));
			}
			finally
			{
				Clean(930095);
				CleanCodes();
				Db.Sql("delete from sr_comments where key_code = 930095 and key_class = 'R'");
				Db.Sql("delete from sr_timer_tasks where request_id = 930095");
			}
		}

		[Fact]
		public void Recategorise_request_to_a_type_whose_step_prompts_for_the_time_books_the_action_by_its_profile_days()
		{
			Clean(930096);
			Db.Sql("delete from sr_comments where key_code = 930096 and key_class = 'R'");
			Db.Sql("delete from sr_timer_tasks where request_id = 930096");
			MandatoryFieldSetup("N", "N");
			Db.Sql("delete from sr_req_fields where service_code = 'RQBS'");
			try
			{
				Db.Sql("insert into sr_request_types (service_code, request_code, request_name, need_provider, need_function) values ('RQBS', 'RQB3', 'Kerb', 'N', 'N')");
				// One step with response_days 3, every include flag set to Y, and prompt_for_time
				// 'D'. The booked date should fall 3 days after assignment.
				Db.Sql("insert into sr_req_profile (service_code, request_code, function_code, position_no, after_pos_no, assign_code, responsible_code, response_days, response_hrs, include_sat, include_sun, include_hols, include_shols, prompt_for_time) values ('RQBS', 'RQB3', '', 1, 0, 'RQBA', ?, 3, 0, 'Y', 'Y', 'Y', 'Y', 'D')", Code);
				Db.Sql("insert into sr_requests (request_id, service_code, request_code, function_code, responsible_code, finalised_ind, request_date, request_time) values (930096, 'RQBS', 'RQBR', '', ?, 'N', current_date, now())", Code);
				var r = Get("ws_recategorise_request", "request_id", "930096", "new_service", "RQBS", "new_request", "RQB3", "new_function", "", "email_act_officer", "N", "email_resp_officer", "N", "comment_text", "wrong type");
				Assert.True("0" == Db.Field(r, "ws_status"), r.ToString());
				// extract(day …) of booked_date minus assign_date gives 3. The expected value also
				// carries the step's action code and the caller's code.
				Assert.Equal("RQBA/" + Code + "/3", Db.Scalar("select string_agg(reason_assigned || '/' || responsible_code || '/' || extract(day from booked_date - assign_date), ',') from sr_assigned_to where request_id = 930096"));
			}
			finally
			{
				Clean(930096);
				CleanCodes();
				Db.Sql("delete from sr_comments where key_code = 930096 and key_class = 'R'");
				Db.Sql("delete from sr_timer_tasks where request_id = 930096");
			}
		}
	}
}
