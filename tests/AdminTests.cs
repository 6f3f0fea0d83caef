// c__ws_elrilin_admin operations through the host's dispatch, on rows each test inserts (and deletes) in the main database.
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Linq;
using Traveller.Host;
using Xunit;

namespace Traveller.Tests
{
	[Collection("host")]
	public class AdminTests
	{
		const string Svc = "ws_elrilin_admin", U = "adm_t", P = "pw", C = "ADMT";

		/// <summary>The test's login: a pb_user and sr_responsible row (ADMIN group), reset each call.</summary>
		static void User(string group = "ADMIN") => Db.AddUser(U, P, C, group);

		/// <summary>The operation by SOAP as the test's user; extra holds the further parameter elements.</summary>
		static XElement Call(string op, string extra = "") => Db.Soap(Svc, op, "<user_id>" + U + "</user_id><password>" + P + "</password>" + extra);

		/// <summary>The entry of a list whose field has that value (null when absent).</summary>
		static XElement Row(XElement list, string field, string value) => list.Descendants(Db.Tns + field).FirstOrDefault(e => e.Value == value)?.Parent;

		static string F(XElement e, string name) => Db.Field(e, name);

		/// <summary>Runs a list operation on one code-table row the test inserts (deleted before and after) and gives the row's entry.</summary>
		static XElement ListRow(string table, string keyColumn, string key, string columns, object[] values, string op, string field)
		{
			User();
			Db.Sql("delete from " + table + " where " + keyColumn + " = ?", key);
			Db.Sql("insert into " + table + " (" + columns + ") values (" + string.Join(", ", values.Select(_ => "?")) + ")", values);
			try
			{
				var r = Call(op);
				Assert.Equal("0", F(r, "ws_status"));
				var row = Row(r, field, key);
				Assert.NotNull(row);
				return row;
			}
			finally { Db.Sql("delete from " + table + " where " + keyColumn + " = ?", key); }
		}

		[Fact]
		public void Address_types_are_the_common_codes_of_type_36()
		{
			var row = ListRow("sr_common_codes", "code_code", "ADMA1", "code_type, code_code, code_desc", new object[] { "36", "ADMA1", "Adm postal" }, "ws_get_address_types", "address_type");
			Assert.Equal("Adm postal", F(row, "address_type_desc"));
		}

		[Fact]
		public void Centres_list_code_and_name()
		{
			var row = ListRow("sr_centre_type", "centre_code", "ADMC1", "centre_code, centre_name", new object[] { "ADMC1", "Adm Centre" }, "ws_get_centres", "centre_code");
			Assert.Equal("Adm Centre", F(row, "centre_name"));
		}

		[Fact]
		public void Departments_list_division_code_and_name()
		{
			var row = ListRow("sr_dep_codes", "dep_code", "ADMP1", "div_code, dep_code, dep_name", new object[] { "ADMD1", "ADMP1", "Adm Dept" }, "ws_get_departments", "department_code");
			Assert.Equal("ADMD1", F(row, "division_code"));
			Assert.Equal("Adm Dept", F(row, "department_name"));
		}

		[Fact]
		public void Divisions_list_code_and_name()
		{
			var row = ListRow("sr_div_codes", "div_code", "ADMD2", "div_code, div_name", new object[] { "ADMD2", "Adm Division" }, "ws_get_division", "division_code");
			Assert.Equal("Adm Division", F(row, "division_name"));
		}

		[Fact]
		public void How_received_lists_only_active_codes()
		{
			Db.Sql("delete from sr_how_received where received_code = 'ADMH2'");
			Db.Sql("insert into sr_how_received (received_code, received_name, active_ind) values ('ADMH2', 'Adm Fax', 'N')");
			try
			{
				var row = ListRow("sr_how_received", "received_code", "ADMH1", "received_code, received_name, active_ind", new object[] { "ADMH1", "Adm Phone", "Y" }, "ws_get_how_received", "how_received_code");
				Assert.Equal("Adm Phone", F(row, "how_received_name"));
				Assert.Null(Row(Call("ws_get_how_received"), "how_received_code", "ADMH2"));
			}
			finally { Db.Sql("delete from sr_how_received where received_code = 'ADMH2'"); }
		}

		[Fact]
		public void Localities_list_code_name_and_postcode()
		{
			var row = ListRow("sr_locality", "locality_code", "ADML1", "locality_code, locality_name, postcode", new object[] { "ADML1", "Admville", "3999" }, "ws_get_localities", "locality_code");
			Assert.Equal("Admville", F(row, "locality_name"));
			Assert.Equal("3999", F(row, "postcode"));
		}

		[Fact]
		public void Name_types_list_type_description_and_input_flag()
		{
			var row = ListRow("sr_name_type", "name_type", "ADMN1", "name_type, type_desc, input_add", new object[] { "ADMN1", "Adm Owner", "Y" }, "ws_get_name_types", "name_type");
			Assert.Equal("Adm Owner", F(row, "name_type_desc"));
			Assert.Equal("Y", F(row, "input_add"));
		}

		[Fact]
		public void Priorities_list_code_and_name()
		{
			var row = ListRow("sr_priority_codes", "priority_code", "ADMPR", "priority_code, priority_name", new object[] { "ADMPR", "Adm Urgent" }, "ws_get_priority", "priority_code");
			Assert.Equal("Adm Urgent", F(row, "priority_name"));
		}

		[Fact]
		public void Providers_list_their_contact_details()
		{
			var row = ListRow("sr_providers", "provider_no", "ADMPV", "provider_no, provider_name, postcode, contact_name, email_address, notify_ind", new object[] { "ADMPV", "Adm Plumbing", "3001", "Pat", "pat@adm.test", "Y" }, "ws_get_providers", "provider_no");
			Assert.Equal("Adm Plumbing", F(row, "provider_name"));
			Assert.Equal("Pat", F(row, "contact_name"));
			Assert.Equal("pat@adm.test", F(row, "email_address"));
		}

		[Fact]
		public void Status_types_list_their_flags()
		{
			var row = ListRow("sr_status_types", "status_code", "ADMS1", "status_code, status_name, finalised_ind, letter_code, log_letter, resubmit_ind", new object[] { "ADMS1", "Adm Closed", "Y", "L1", "N", "Y" }, "ws_get_status_types", "status_code");
			Assert.Equal("Adm Closed", F(row, "status_name"));
			Assert.Equal("Y", F(row, "finalised_ind"));
			Assert.Equal("L1", F(row, "letter_code"));
			Assert.Equal("Y", F(row, "resubmit_ind"));
		}

		[Fact]
		public void Street_types_list_code_and_name()
		{
			var row = ListRow("sr_street_type", "type_code", "ADMST", "type_code, type_name", new object[] { "ADMST", "Adm Parade" }, "ws_get_street_types", "street_type_code");
			Assert.Equal("Adm Parade", F(row, "street_type_name"));
		}

		[Fact]
		public void Streets_list_code_and_name()
		{
			var row = ListRow("sr_unique_street", "street_code", "ADMSR", "street_code, street_name", new object[] { "ADMSR", "Admiral" }, "ws_get_streets", "street_code");
			Assert.Equal("Admiral", F(row, "street_name"));
		}

		[Fact]
		public void Street_segments_list_ranges_and_codes()
		{
			var row = ListRow("sr_street_detail", "street_code", "ADMSG", "street_id, street_code, type_code, locality_code, range_odd_low, range_odd_high, range_even_low, range_even_high, municip_code, melway_map", new object[] { 910001, "ADMSG", "ADMST", "ADML1", 1, 99, 2, 98, "ADMM", "12A" }, "ws_get_street_segment", "street_code");
			Assert.Equal("910001", F(row, "street_id"));
			Assert.Equal("ADML1", F(row, "locality_code"));
			Assert.Equal("99", F(row, "range_odd_high"));
			Assert.Equal("98", F(row, "range_even_high"));
			Assert.Equal("ADMM", F(row, "municipality_code"));
			Assert.Equal("12A", F(row, "melway_map"));
		}

		[Fact]
		public void Request_types_by_language_list_code_and_name()
		{
			var row = ListRow("sr_language", "language_code", "ADMLG", "language_code, language_name", new object[] { "ADMLG", "Admish" }, "ws_get_req_types", "req_type_code");
			Assert.Equal("Admish", F(row, "req_type_name"));
		}

		[Fact]
		public void Window_types_list_type_and_description()
		{
			var row = ListRow("sr_window_type", "window_type", "ADMWT", "window_type, description", new object[] { "ADMWT", "Adm Window" }, "ws_get_window_types", "window_type");
			Assert.Equal("Adm Window", F(row, "description"));
		}

		[Fact]
		public void Facility_types_are_the_common_codes_of_type_37()
		{
			var row = ListRow("sr_common_codes", "code_code", "ADMF1", "code_type, code_code, code_desc", new object[] { "37", "ADMF1", "Adm Hall" }, "ws_get_facility_types", "facility_type_code");
			Assert.Equal("Adm Hall", F(row, "facility_type_name"));
		}

		[Fact]
		public void Probe()
		{
			if (Environment.GetEnvironmentVariable("ADM_PROBE") == null) return;
			Db.AddUser("adm_probe", "pw", "ADMPRB");
			var sb = new System.Text.StringBuilder();
			foreach (var m in typeof(c__ws_elrilin_admin).GetMethods().Where(x => x.Name.StartsWith("ws_")).OrderBy(x => x.Name))
			{
				var ps = string.Concat(m.GetParameters().Select(p => "<" + p.Name + ">" + (p.Name == "user_id" ? "adm_probe" : p.Name == "password" || p.Name == "new_password" ? "pw" : p.ParameterType.Name.Contains("Date") ? "2021-01-01T00:00:00" : p.ParameterType == typeof(Sybase.PowerBuilder.PBString) ? "" : "0") + "</" + p.Name + ">"));
				string answer;
				try
				{
					answer = Dispatcher.Handle("POST", "/ws_elrilin_admin.asmx", new NameValueCollection(),
						"<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><" + m.Name + " xmlns=\"http://tempuri.org/\">" + ps + "</" + m.Name + "></soap:Body></soap:Envelope>", out int status, out _);
					answer = status + " " + answer;
				}
				catch (Exception e) { answer = "EXC " + e; }
				sb.AppendLine("=== " + m.Name + " " + (answer.Length > 1500 ? answer.Substring(0, 1500) : answer));
			}
			System.IO.File.WriteAllText("/tmp/adm_probe.txt", sb.ToString());
		}
	}
}
