// ws_traveller operations through the host's dispatch, on rows each test inserts (and deletes) in the main database.
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Traveller.Tests
{
	[Collection("host")]
	public class WsTravellerTests
	{
		static readonly XNamespace Tns = Db.Tns;

		static void Sql(string sql, params object[] values) => Db.Sql(sql, values);
		static void AddUser(string user, string pass, string code, string securityGroup) => Db.AddUser(user, pass, code, securityGroup);
		static XElement Get(string op, NameValueCollection query) => Db.Get("ws_traveller", op, query);
		static string Field(XElement e, string name) => Db.Field(e, name);

		[Fact]
		public void Officer_details_give_the_officer_his_division_and_his_open_requests()
		{
			AddUser("trv_od", "pw1", "TRVOD", "ADMIN");
			Sql("delete from sr_div_codes where div_code = 'TRVD'");
			Sql("insert into sr_div_codes (div_code, div_name) values ('TRVD', 'Traveller Division')");
			Sql("update sr_responsible set div_code = 'TRVD', telephone = '5550101' where responsible_code = 'TRVOD'");
			Sql("delete from sr_requests where request_id in (990101, 990102)");
			Sql("insert into sr_requests (request_id, responsible_code, finalised_ind) values (990101, 'TRVOD', 'N'), (990102, 'TRVOD', 'Y')");
			try
			{
				var r = Get("ws_get_officer_details", new NameValueCollection { { "user_id", "trv_od" }, { "password", "pw1" }, { "officer_code", "TRVOD" } });
				Assert.Equal("Tester", Field(r, "surname"));
				Assert.Equal("5550101", Field(r, "telephone"));
				Assert.Equal("Traveller Division", Field(r, "div_name"));
				Assert.Equal("1", Field(r, "request_count"));

				var bad = Get("ws_get_officer_details", new NameValueCollection { { "user_id", "trv_od" }, { "password", "wrong" }, { "officer_code", "TRVOD" } });
				Assert.Equal("-1", Field(bad, "ws_status"));
			}
			finally
			{
				Sql("delete from sr_requests where request_id in (990101, 990102)");
				Sql("delete from sr_div_codes where div_code = 'TRVD'");
			}
		}

		[Fact]
		public void Search_by_request_id_finds_the_request_with_its_service_and_type()
		{
			AddUser("trv_srch", "pw2", "TRVSR", "TRVGRP");
			Sql("delete from sr_sys_funct_data where security_group = 'TRVGRP'");
			Sql("insert into sr_sys_funct_data (security_group, sys_code, function_code, order_no, avail_ind, add_ind, modify_ind, delete_ind, other1_ind, other2_ind, other3_ind, other4_ind, other5_ind, gen_code) values ('TRVGRP', 'ENQUIRY', 'ICONSRCH', 1, 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', '')");
			Sql("delete from sr_service_types where service_code = 'TRVS'");
			Sql("insert into sr_service_types (service_code, service_name) values ('TRVS', 'Roads')");
			Sql("delete from sr_request_types where service_code = 'TRVS'");
			Sql("insert into sr_request_types (service_code, request_code, request_name) values ('TRVS', 'POT', 'Pothole')");
			Sql("delete from sr_requests where request_id = 990201");
			Sql("insert into sr_requests (request_id, service_code, request_code, function_code, finalised_ind, request_time) values (990201, 'TRVS', 'POT', '', 'N', '2021-03-07 14:05:00')");
			try
			{
				var r = Get("ws_search", new NameValueCollection { { "user_id", "trv_srch" }, { "password", "pw2" }, { "search_param", "990201" }, { "search_limit", "0" } });
				var hit = r.Descendants(Tns + "key_id").FirstOrDefault(k => k.Value == "990201")?.Parent;
				Assert.NotNull(hit);
				Assert.Equal("Request", Field(hit, "result_type"));
				Assert.Equal("Roads /Pothole on 07-Mar-2021 @ 02:05 PM", Field(hit, "description"));
			}
			finally
			{
				Sql("delete from sr_requests where request_id = 990201");
				Sql("delete from sr_request_types where service_code = 'TRVS'");
				Sql("delete from sr_service_types where service_code = 'TRVS'");
				Sql("delete from sr_sys_funct_data where security_group = 'TRVGRP'");
			}
		}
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
			Sql("insert into sr_requests (request_id, service_code, request_code, function_code, finalised_ind, request_time, refer_no) values (990301, 'TRVS2', 'BIN', '', 'N', '2021-03-08 09:30:00', 'TRVREF77'), (990302, 'TRVS2', 'BIN', '', 'N', '2021-03-08 09:30:00', 'TRVREF78')");
			try
			{
				var r = Get("ws_search", new NameValueCollection { { "user_id", "trv_ref" }, { "password", "pw3" }, { "search_param", "TRVREF77" }, { "search_limit", "0" } });
				var hits = r.Descendants(Tns + "key_id").Where(k => k.Value == "990301" || k.Value == "990302").Select(k => k.Parent).ToList();
				var hit = Assert.Single(hits);
				Assert.Equal("990301", Field(hit, "key_id"));
				Assert.Equal("Request", Field(hit, "result_type"));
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
	}
}
