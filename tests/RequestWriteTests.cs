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
	}
}
