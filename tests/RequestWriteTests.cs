// ws_elrilin_request writing operations through the host's dispatch, on rows each test inserts (and deletes):
// request ids 930000–939999, codes prefixed RQB.
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Traveller.Tests
{
	[Collection("host")]
	public class RequestWriteTests
	{
		const string Service = "ws_elrilin_request", User = "rqb_w", Pass = "rqbpw", Code = "RQBW";

		/// <summary>GET of op as the test's user, with name/value pairs after the login.</summary>
		static XElement Get(string op, params string[] pairs)
		{
			Db.AddUser(User, Pass, Code);
			var q = new NameValueCollection { { "user_id", User }, { "password", Pass } };
			for (int i = 0; i < pairs.Length; i += 2) q.Add(pairs[i], pairs[i + 1]);
			return Db.Get(Service, op, q);
		}

		/// <summary>SOAP call of op as the test's user; parameters are the elements after the login.</summary>
		static XElement Soap(string op, string parameters)
		{
			Db.AddUser(User, Pass, Code);
			return Db.Soap(Service, op, "<user_id>" + User + "</user_id><password>" + Pass + "</password>" + parameters);
		}

		static string Text(XElement e) => e.Value;

		/// <summary>Deletes the request-side rows of the test's request ids and the audit rows of the test's user.</summary>
		static void Clean(params int[] requestIds)
		{
			foreach (var id in requestIds)
			{
				foreach (var t in new[] { "sr_requests", "sr_req_facilities", "sr_req_addrs", "sr_req_names" })
					Db.Sql("delete from " + t + " where request_id = ?", id);
			}
			Db.Sql("delete from pb_audit where user_id = ?", User);
		}

		static long Count(string sql, params object[] values) => Convert.ToInt64(Db.Scalar(sql, values));

		[Fact]
		public void Add_request_facility_links_under_the_next_release_number()
		{
			Clean(930001);
			try
			{
				Db.Sql("insert into sr_req_facilities (request_id, facility_id, rel_no) values (930001, 930501, 2)");
				var r = Get("ws_add_request_facility", "request_id", "930001", "facility_id", "930501");
				Assert.Equal("0", Db.Field(r, "ws_status"));
				Assert.Equal("Success - Facility linked to request 930001", Db.Field(r, "ws_message"));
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
			Db.Sql("delete from sr_new_address where address_id = 930503");
			try
			{
				Db.Sql("insert into sr_new_address (address_id, house_number, house_no_suffix, street_name, type_name, locality_name) values (930503, '12', '12A', 'Main', 'St', 'Rqbtown')");
				Db.Sql("insert into sr_req_addrs (request_id, address_id) values (930003, 930503)");
				var r = Get("ws_delete_request_address", "address_id", "930503", "request_id", "930003");
				Assert.Equal("0", Db.Field(r, "ws_status"));
				Assert.Equal("Success - address deleted from request 930003", Db.Field(r, "ws_message"));
				Assert.Equal(0L, Count("select count(*) from sr_req_addrs where request_id = 930003"));
				Assert.Equal("12A Main St Rqbtown", Db.Scalar("select old_data from pb_audit where user_id = ? and record_key = '930003' and entity = 'REQUEST' and sub_entity = 'ADDRESS' and change_field = 'ADDRESS' and operation = 'D'", User));
			}
			finally { Clean(930003); Db.Sql("delete from sr_new_address where address_id = 930503"); }
		}

		[Fact]
		public void Delete_request_name_removes_the_link_and_audits_the_name()
		{
			Clean(930004);
			Db.Sql("delete from sr_new_name where name_id = 930504");
			try
			{
				Db.Sql("insert into sr_new_name (name_id, surname, given_names) values (930504, 'Rqbson', 'Jane')");
				Db.Sql("insert into sr_req_names (request_id, name_id, name_type) values (930004, 930504, 'C')");
				var r = Get("ws_delete_request_name", "name_id", "930504", "request_id", "930004");
				Assert.Equal("0", Db.Field(r, "ws_status"));
				Assert.Equal("Success - Name deleted from request 930004", Db.Field(r, "ws_message"));
				Assert.Equal(0L, Count("select count(*) from sr_req_names where request_id = 930004"));
				Assert.Equal("Jane Rqbson", Db.Scalar("select old_data from pb_audit where user_id = ? and record_key = '930004' and sub_entity = 'CUSTOMER NAME' and operation = 'D'", User));
			}
			finally { Clean(930004); Db.Sql("delete from sr_new_name where name_id = 930504"); }
		}
			static string Addr(int id, string number, string suffix, string street, string type, string locality, string postcode, string property, string addrType, string desc = "") =>
			"<address_id>" + id + "</address_id><house_number>" + number + "</house_number><house_suffix>" + suffix + "</house_suffix><street_name>" + street +
			"</street_name><street_type>" + type + "</street_type><locality>" + locality + "</locality><postcode>" + postcode + "</postcode><property_no>" + property +
			"</property_no><gis_x_coord></gis_x_coord><gis_y_coord></gis_y_coord><address_type>" + addrType + "</address_type><address_desc>" + desc + "</address_desc>";

		static string Name(int id, string surname, string given, string type = "", string phone = "") =>
			"<name_id>" + id + "</name_id><surname>" + surname + "</surname><given_names>" + given + "</given_names><initials></initials><pref_title></pref_title><telephone>" + phone +
			"</telephone><work_phone></work_phone><mobile_no></mobile_no><fax_no></fax_no><email_address></email_address><company_name></company_name><name_ctr>0</name_ctr><name_type>" + type + "</name_type>";

		static void NewAddress(int id, string postcode = "3000")
		{
			Db.Sql("delete from sr_new_address where address_id = ?", id);
			Db.Sql("insert into sr_new_address (address_id, house_number, house_no_suffix, street_name, type_name, locality_name, postcode, property_no, road_type_code, gis_x_coord, gis_y_coord) values (?, '7', '', 'Rqbstreet', 'Rd', 'Rqbtown', ?, 'P1', '', '', '')", id, postcode);
		}

		static void NewName(int id)
		{
			Db.Sql("delete from sr_new_name where name_id = ?", id);
			Db.Sql("insert into sr_new_name (name_id, surname, given_names, initials, pref_title, telephone, work_phone, mobile_no, fax_no, email_address, company_name, name_ctr) values (?, 'Rqbson', 'Jane', '', '', '5550001', '', '', '', '', '', 0)", id);
		}

		[Fact]
		public void Modify_address_updates_the_address_and_its_request_link_and_audits_each_change()
		{
			Clean(930010);
			NewAddress(930510);
			Db.Sql("delete from pb_audit where record_key = '930510'");
			try
			{
				Db.Sql("insert into sr_req_addrs (request_id, address_id, address_type, addr_description) values (930010, 930510, 'RQB', 'old desc')");
				var r = Soap("ws_modify_address", "<request_id>930010</request_id><address_dets>" + Addr(930510, "9", "", "Rqbstreet", "Rd", "Rqbtown", "3000", "P1", "RQB", "new desc") + "</address_dets>");
				Assert.Equal("0", Db.Field(r, "ws_status"));
				Assert.Equal("Success", Db.Field(r, "ws_message"));
				Assert.Equal("9", Db.Scalar("select house_number from sr_new_address where address_id = 930510"));
				Assert.Equal("new desc", Db.Scalar("select addr_description from sr_req_addrs where request_id = 930010 and address_id = 930510"));
				Assert.Equal("7>9", Db.Scalar("select old_data || '>' || new_data from pb_audit where record_key = '930510' and change_field = 'HOUSE NUMBER'"));
				Assert.Equal("old desc>new desc", Db.Scalar("select old_data || '>' || new_data from pb_audit where record_key = '930510' and change_field = 'ADDR DESCRIPTION'"));
			}
			finally { Clean(930010); Db.Sql("delete from sr_new_address where address_id = 930510"); Db.Sql("delete from pb_audit where record_key = '930510'"); }
		}

		[Fact]
		public void Add_request_address_links_a_known_address_and_records_a_new_postcode()
		{
			Clean(930011);
			NewAddress(930511);
			Db.Sql("delete from pb_audit where record_key = '930511'");
			try
			{
				var r = Soap("ws_add_request_address", "<request_id>930011</request_id><address_dets>" + Addr(930511, "7", "", "Rqbstreet", "Rd", "Rqbtown", "3999", "", "RQB") + "</address_dets>");
				Assert.Equal("0", Db.Field(r, "ws_status"));
				Assert.Equal("Success -  Address is linked to the request 930011", Db.Field(r, "ws_message"));
				Assert.Equal("RQB", Db.Scalar("select address_type from sr_req_addrs where request_id = 930011 and address_id = 930511"));
				Assert.Equal("3999", Db.Scalar("select postcode from sr_new_address where address_id = 930511"));
				Assert.Equal("3000>3999", Db.Scalar("select old_data || '>' || new_data from pb_audit where record_key = '930511' and change_field = 'POSTCODE'"));

				var again = Soap("ws_add_request_address", "<request_id>930011</request_id><address_dets>" + Addr(930511, "7", "", "Rqbstreet", "Rd", "Rqbtown", "", "", "RQB") + "</address_dets>");
				Assert.Equal("-1", Db.Field(again, "ws_status"));
				Assert.Equal("Error - Address is already linked to the request", Db.Field(again, "ws_message"));
			}
			finally { Clean(930011); Db.Sql("delete from sr_new_address where address_id = 930511"); Db.Sql("delete from pb_audit where record_key = '930511'"); }
		}

		[Fact]
		public void Add_request_customer_links_a_known_name_once()
		{
			Clean(930012);
			try
			{
				var r = Soap("ws_add_request_customer", "<request_id>930012</request_id><name_dets>" + Name(930512, "Rqbson", "Jane") + "</name_dets><name_type>RQBT</name_type>");
				Assert.Equal("0", Db.Field(r, "ws_status"));
				Assert.Equal("Success -  Name is linked to request 930012", Db.Field(r, "ws_message"));
				Assert.Equal("RQBT", Db.Scalar("select name_type from sr_req_names where request_id = 930012 and name_id = 930512"));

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
			Db.Sql("delete from sr_name_addrs where address_id = 930513");
			try
			{
				var r = Soap("ws_add_request_customer_address", "<request_id>930013</request_id><name_dets>" + Name(930513, "Rqbson", "Jane", "RQBT") + "</name_dets><address_dets>" + Addr(930513, "7", "", "Rqbstreet", "Rd", "Rqbtown", "", "", "RQBA") + "</address_dets>");
				Assert.Equal("0", Db.Field(r, "ws_status"));
				Assert.Equal("Success - name and address linked to request 930013", Db.Field(r, "ws_message"));
				Assert.Equal("RQBT", Db.Scalar("select name_type from sr_req_names where request_id = 930013 and name_id = 930513"));
				Assert.Equal("RQBA", Db.Scalar("select address_type from sr_req_addrs where request_id = 930013 and address_id = 930513"));
				Assert.Equal(1L, Count("select count(*) from sr_name_addrs where address_id = 930513 and name_id = 930513"));
			}
			finally { Clean(930013); Db.Sql("delete from sr_name_addrs where address_id = 930513"); }
		}

		[Fact]
		public void Modify_name_updates_the_name_and_audits_the_changed_fields()
		{
			NewName(930514);
			Clean();
			try
			{
				var r = Soap("ws_modify_name", "<request_id>930014</request_id><name_dets>" + Name(930514, "Rqbsmith", "Jane", "", "5550001") + "</name_dets><new_name>N</new_name>");
				Assert.Equal("0", Db.Field(r, "ws_status"));
				Assert.Equal("Success - Name updated", Db.Field(r, "ws_message"));
				Assert.Equal("930514", Db.Field(r, "name_id"));
				Assert.Equal("Rqbsmith", Db.Scalar("select surname from sr_new_name where name_id = 930514"));
				Assert.Equal("SURNAME:Rqbson>Rqbsmith", Db.Scalar("select string_agg(change_field || ':' || old_data || '>' || new_data, ',') from pb_audit where user_id = ? and record_key = '930514'", User));
			}
			finally { Clean(); Db.Sql("delete from sr_new_name where name_id = 930514"); }
		}

		[Fact]
		public void Modify_customer_notify_flag_sets_the_flag_and_audits_it()
		{
			Clean(930015);
			try
			{
				Db.Sql("insert into sr_requests (request_id, notify_cust_ind) values (930015, 'N')");
				var r = Get("ws_modify_customer_notify_flag", "request_id", "930015", "customer_notify_ind", "Y");
				Assert.Equal("Y", Db.Scalar("select notify_cust_ind from sr_requests where request_id = 930015"));
				Assert.Equal("N>Y", Db.Scalar("select old_data || '>' || new_data from pb_audit where user_id = ? and record_key = '930015' and change_field = 'Cust Notify'", User));

				var bad = Get("ws_modify_customer_notify_flag", "request_id", "930015", "customer_notify_ind", "X");
				Assert.Equal("-1", Db.Field(bad, "ws_status"));
				Assert.Equal("Error -  Please provide Y or N value", Db.Field(bad, "ws_message"));
			}
			finally { Clean(930015); }
		}

		[Fact]
		public void Update_annual_allowance_adds_a_usage_row_for_today()
		{
			Db.Sql("delete from sr_addr_allow where address_id = 930516");
			try
			{
				var r = Get("ws_update_annual_allowance", "address_id", "930516", "service_code", "RQBS", "request_code", "RQBR", "function_code", "", "property_no", "P16",
					"allowance_date", "", "number_used", "2", "type_ind", "ADD");
				Assert.Equal("RQBS/RQBR//P16/2/" + DateTime.Today.ToString("yyyy-MM-dd"),
					Db.Scalar("select service_code || '/' || request_code || '/' || function_code || '/' || property_no || '/' || no_used || '/' || to_char(date_used, 'YYYY-MM-DD') from sr_addr_allow where address_id = 930516"));
			}
			finally { Db.Sql("delete from sr_addr_allow where address_id = 930516"); }
		}
	}
}
