// c__ws_elrilin_admin operations through the host's dispatch, on rows each test inserts (and deletes) in the main database.
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Linq;
using Traveller.Host;
using Xunit;

namespace Traveller.Tests
{
	/// <summary>
	/// The xUnit collection attribute puts this class with every other class in the "host"
	/// collection, so their tests never run in parallel. This matters because these tests share the
	/// login adm_t and its officer row ADMT, which many of them rewrite, and fixed code-table keys
	/// that one test deletes while another could be reading them.
	/// </summary>
	[Collection("host")]
	public class AdminTests
	{
		/// <summary>
		/// Svc is the service name passed to Db.Soap; U, P and C are the login, password and
		/// officer code of the test user. Clean matches officer codes with 'ADMT%' and ini groups
		/// by login name, so these values and the ADM prefix on the inserted codes keep test rows
		/// apart and let the cleanup find them.
		/// </summary>
		const string Svc = "ws_elrilin_admin", U = "adm_t", P = "pw", C = "ADMT";

		/// <summary>The test's login: a pb_user and sr_responsible row (ADMIN group), reset each call.</summary>
		static void User(string group = "ADMIN") => Db.AddUser(U, P, C, group);

		/// <summary>The operation by SOAP as the test's user; extra holds the further parameter elements.</summary>
		static XElement Call(string op, string extra = "") => Db.Soap(Svc, op, "<user_id>" + U + "</user_id><password>" + P + "</password>" + extra);

		/// <summary>The entry of a list whose field has that value (null when absent).</summary>
		static XElement Row(XElement list, string field, string value) => list.Descendants(Db.Tns + field).FirstOrDefault(e => e.Value == value)?.Parent;

		/// <summary>
		/// F reads one named field through Db.Field, while Row picks one entry out of a list, so
		/// tests use Row to find their entry and F to read its values.
		/// </summary>
		static string F(XElement e, string name) => Db.Field(e, name);

		/// <summary>Runs a list operation on one code-table row the test inserts (deleted before and after), and any more rows
		/// of the same key, and gives the first row's entry.</summary>
		static XElement ListRow(string table, string keyColumn, string key, string columns, object[] values, string op, string field, params object[][] more)
		{
			// The login is set back to the ADMIN group before each list call, so a group that an
			// earlier test gave the user cannot change what the list returns.
			User();
			// Deleting by key before inserting removes rows left by a run that stopped before its
			// finally block, so the inserts do not meet an existing key. Every row in more must
			// share this key, because this delete and the one in finally are the only cleanup.
			Db.Sql("delete from " + table + " where " + keyColumn + " = ?", key);
			// Prepend puts values first, so it is inserted first. The placeholder count is built
			// from values, so each row in more must have exactly as many values as columns lists.
			foreach (var row in more.Prepend(values))
				Db.Sql("insert into " + table + " (" + columns + ") values (" + string.Join(", ", values.Select(_ => "?")) + ")", row);
			try
			{
				// Only user_id and password are sent, so each list operation tested through
				// ListRow takes no further parameters.
				var r = Call(op);
				// Status "0" means success. Passing ws_message as the assertion message shows the
				// service's own error text when the call fails.
				Assert.True(F(r, "ws_status") == "0", F(r, "ws_message"));
				// Row returns the first entry, in document order, whose field equals key. When
				// several rows share the key, as in the street segment test, the caller reaches
				// the others through this entry's parent.
				var row = Row(r, field, key);
				Assert.NotNull(row);
				// The finally block deletes the rows before the caller gets this entry. The entry
				// is an element of the parsed answer, so its values can still be read after the
				// database rows are gone.
				return row;
			}
			finally { Db.Sql("delete from " + table + " where " + keyColumn + " = ?", key); }
		}

		[Fact]
		public void Address_types_are_the_common_codes_of_type_36()
		{
			// Address types and facility types both come from sr_common_codes and are deleted by
			// code_code alone. The two tests therefore use different codes, ADMA1 and ADMF1, so
			// neither removes the other's row.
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
			// The answer renames the columns: dep_code becomes department_code and div_code
			// becomes division_code. The entry is found by the department code.
			var row = ListRow("sr_dep_codes", "dep_code", "ADMP1", "div_code, dep_code, dep_name", new object[] { "ADMD1", "ADMP1", "Adm Dept" }, "ws_get_departments", "department_code");
			Assert.Equal("ADMD1", F(row, "division_code"));
			Assert.Equal("Adm Dept", F(row, "department_name"));
		}

		[Fact]
		public void Divisions_list_code_and_name()
		{
			// The operation name is singular, but it returns a list and the entry is found within
			// it like the others.
			var row = ListRow("sr_div_codes", "div_code", "ADMD2", "div_code, div_name", new object[] { "ADMD2", "Adm Division" }, "ws_get_division", "division_code");
			Assert.Equal("Adm Division", F(row, "division_name"));
		}

		[Fact]
		public void How_received_lists_only_active_codes()
		{
			// The inactive code ADMH2 is inserted here because ListRow only inserts rows of one
			// key. It is deleted before and after, so a row left with that key cannot carry a
			// different active_ind.
			Db.Sql("delete from sr_how_received where received_code = 'ADMH2'");
			Db.Sql("insert into sr_how_received (received_code, received_name, active_ind) values ('ADMH2', 'Adm Fax', 'N')");
			try
			{
				// ListRow runs inside this try, so ADMH2 is removed even when ListRow's own
				// assertions fail.
				var row = ListRow("sr_how_received", "received_code", "ADMH1", "received_code, received_name, active_ind", new object[] { "ADMH1", "Adm Phone", "Y" }, "ws_get_how_received", "how_received_code");
				Assert.Equal("Adm Phone", F(row, "how_received_name"));
				// A second call is needed because ListRow returns only the ADMH1 entry. active_ind
				// 'N' must keep ADMH2 out of the answer, so Row gives null.
				Assert.Null(Row(Call("ws_get_how_received"), "how_received_code", "ADMH2"));
			}
			finally { Db.Sql("delete from sr_how_received where received_code = 'ADMH2'"); }
		}

		[Fact]
		public void Localities_list_code_name_and_postcode()
		{
			// The postcode is stored and compared as text.
			var row = ListRow("sr_locality", "locality_code", "ADML1", "locality_code, locality_name, postcode", new object[] { "ADML1", "Admville", "3999" }, "ws_get_localities", "locality_code");
			Assert.Equal("Admville", F(row, "locality_name"));
			Assert.Equal("3999", F(row, "postcode"));
		}

		[Fact]
		public void Name_types_list_type_description_and_input_flag()
		{
			// input_add is passed through unchanged as the stored 'Y'.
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
			// Six columns are inserted but only three are checked. postcode and notify_ind only
			// complete the row.
			var row = ListRow("sr_providers", "provider_no", "ADMPV", "provider_no, provider_name, postcode, contact_name, email_address, notify_ind", new object[] { "ADMPV", "Adm Plumbing", "3001", "Pat", "pat@adm.test", "Y" }, "ws_get_providers", "provider_no");
			Assert.Equal("Adm Plumbing", F(row, "provider_name"));
			Assert.Equal("Pat", F(row, "contact_name"));
			Assert.Equal("pat@adm.test", F(row, "email_address"));
		}

		[Fact]
		public void Status_types_list_their_flags()
		{
			// log_letter is inserted as 'N' but not asserted. The other flags must appear under
			// fields with the same names as their columns.
			var row = ListRow("sr_status_types", "status_code", "ADMS1", "status_code, status_name, finalised_ind, letter_code, log_letter, resubmit_ind", new object[] { "ADMS1", "Adm Closed", "Y", "L1", "N", "Y" }, "ws_get_status_types", "status_code");
			Assert.Equal("Adm Closed", F(row, "status_name"));
			Assert.Equal("Y", F(row, "finalised_ind"));
			Assert.Equal("L1", F(row, "letter_code"));
			Assert.Equal("Y", F(row, "resubmit_ind"));
		}

		[Fact]
		public void Street_types_list_code_and_name()
		{
			// The answer renames type_code and type_name to street_type_code and street_type_name.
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
			// Three segments share street code ADMSG and differ in id, locality and house ranges.
			// ListRow deletes all three by that shared code.
			var row = ListRow("sr_street_detail", "street_code", "ADMSG", "street_id, street_code, type_code, locality_code, range_odd_low, range_odd_high, range_even_low, range_even_high, municip_code, melway_map", new object[] { 910001, "ADMSG", "ADMST", "ADML1", 1, 99, 2, 98, "ADMM", "12A" }, "ws_get_street_segment", "street_code",
				new object[] { 910002, "ADMSG", "ADMST", "ADML2", 1, 9, 2, 8, "ADMM", "12B" }, new object[] { 910003, "ADMSG", "ADMST", "ADML3", 1, 7, 2, 6, "ADMM", "12C" });
			// Each entry keeps its own row's values, though the operation fills one structure for every row.
			var entries = row.Parent.Elements().Where(e => F(e, "street_code") == "ADMSG").OrderBy(e => F(e, "locality_code")).ToList();
			// Ordering by locality gives ADML1, ADML2, ADML3, so each id must stay paired with the
			// locality it was inserted with: 910001 with ADML1, 910002 with ADML2, 910003 with
			// ADML3. If one row's values leaked into another, an id or a locality would repeat.
			Assert.Equal(new[] { "910001 ADML1", "910002 ADML2", "910003 ADML3" }, entries.Select(e => F(e, "street_id") + " " + F(e, "locality_code")));
			// entries[0] is the ADML1 segment, so its high ranges must be 99 and 98, not the 9/8
			// or 7/6 of the other two segments.
			row = entries[0];
			Assert.Equal("99", F(row, "range_odd_high"));
			Assert.Equal("98", F(row, "range_even_high"));
			// The municip_code column is answered as municipality_code.
			Assert.Equal("ADMM", F(row, "municipality_code"));
			Assert.Equal("12A", F(row, "melway_map"));
		}

		[Fact]
		public void Request_types_by_language_list_code_and_name()
		{
			// This request-types operation reads sr_language, and returns language code and name
			// as req_type_code and req_type_name.
			var row = ListRow("sr_language", "language_code", "ADMLG", "language_code, language_name", new object[] { "ADMLG", "Admish" }, "ws_get_req_types", "req_type_code");
			Assert.Equal("Admish", F(row, "req_type_name"));
		}

		[Fact]
		public void Window_types_list_type_and_description()
		{
			// window_type and description keep their column names in the answer.
			var row = ListRow("sr_window_type", "window_type", "ADMWT", "window_type, description", new object[] { "ADMWT", "Adm Window" }, "ws_get_window_types", "window_type");
			Assert.Equal("Adm Window", F(row, "description"));
		}

		[Fact]
		public void Facility_types_are_the_common_codes_of_type_37()
		{
			// Facility types are common codes of type 37. FacilityType inserts the same ADMF1 row
			// and CleanRows deletes it, so both places rely on this code.
			var row = ListRow("sr_common_codes", "code_code", "ADMF1", "code_type, code_code, code_desc", new object[] { "37", "ADMF1", "Adm Hall" }, "ws_get_facility_types", "facility_type_code");
			Assert.Equal("Adm Hall", F(row, "facility_type_name"));
		}

		/// <summary>Deletes what the login-related operations leave for the test's users: counters, audit/log entries, options, officers.</summary>
		static void Clean()
		{
			// Login attempt counters are kept in sr_elrilin_ini with the login name as ini_group.
			// adm_nobody is the unknown login sent by the lockout test.
			Db.Sql("delete from sr_elrilin_ini where ini_group in ('adm_t', 'adm_nobody')");
			Db.Sql("delete from pb_audit where user_id in ('adm_t', 'adm_t2', 'adm_t3')");
			Db.Sql("delete from sr_user_options where user_id = 'adm_t'");
			Db.Sql("delete from sr_user_display where user_id = 'adm_t'");
			// The 'ADM%' pattern removes the function rows the tests insert for ADMGRP, ADMRS and
			// ADMRL.
			Db.Sql("delete from sr_sys_funct_data where security_group like 'ADM%'");
			// 'ADMT%' covers the test officer ADMT and the extra officers ADMT2 and ADMT3.
			Db.Sql("delete from sr_serv_offs where officer_code like 'ADMT%'");
			// Only the extra logins and officers are deleted. adm_t and ADMT stay, for User to
			// reset.
			Db.Sql("delete from pb_user where login_id in ('adm_t2', 'adm_t3')");
			Db.Sql("delete from sr_responsible where responsible_code in ('ADMT2', 'ADMT3')");
		}

		/// <summary>A second officer (no login of its own unless active is given).</summary>
		static void Officer(string code, string user, string surname, string given, string active = null)
		{
			// The officer row starts with terminate_ind 'N'. The lockout test expects ADMT's value
			// to turn to 'Y'.
			Db.Sql("insert into sr_responsible (responsible_code, user_id, surname, given_names, terminate_ind) values (?, ?, ?, ?, 'N')", code, user, surname, given);
			// Without a pb_user row the officer has no login. The ad hoc test uses active flags
			// 'Y' and 'A' so that only one of its two officers counts as active.
			if (active != null) Db.Sql("insert into pb_user (login_id, password, active_flag) values (?, 'x', ?)", user, active);
		}

		[Fact]
		public void Login_answers_the_officer_his_options_and_data_group()
		{
			Clean();
			// Group ADMGRP is used so the DATAGRP row inserted below can be read back as
			// data_group.
			User("ADMGRP");
			Officer("ADMT2", "adm_t2", "Alt", "Al");
			// The login answer is expected to return status_ind as available_ind, other_officer as
			// alternate_officer and class_code as class.
			Db.Sql("update sr_responsible set status_ind = 'Y', other_officer = 'ADMT2', class_code = '*X' where responsible_code = 'ADMT'");
			// The gen_code of the group's SECURITY/DATAGRP row is what the login answers as
			// data_group.
			Db.Sql("insert into sr_sys_funct_data (security_group, sys_code, function_code, gen_code) values ('ADMGRP', 'SECURITY', 'DATAGRP', 'ADMDG')");
			// start_window 'C' is expected back as the text "Request Intray". The initial-screen
			// test stores "New Request" as 'W'.
			Db.Sql("insert into sr_user_options (user_id, start_window, centre_code, received_code) values ('adm_t', 'C', 'ADMC1', 'ADMH1')");
			try
			{
				var r = Call("ws_elrilin_login");
				Assert.Equal("0", F(r, "ws_status"));
				Assert.Equal("true", F(r, "validated"));
				Assert.Equal("Tester", F(r, "surname"));
				Assert.Equal("Tess", F(r, "given_name"));
				Assert.Equal("ADMT", F(r, "responsible_code"));
				Assert.Equal("*X", F(r, "class"));
				Assert.Equal("ADMGRP", F(r, "security_group"));
				Assert.Equal("ADMDG", F(r, "data_group"));
				Assert.Equal("Request Intray", F(r, "initial_screen"));
				Assert.Equal("Y", F(r, "available_ind"));
				Assert.Equal("ADMT2", F(r, "alternate_officer"));
				// The alternate's name is written as surname, comma, given names. The partial
				// facility test joins officer names with a space only.
				Assert.Equal("Alt, Al", F(r, "alternate_officer_name"));
				Assert.Equal("ADMC1", F(r, "centre_code"));
				Assert.Equal("ADMH1", F(r, "how_received_code"));
				// A successful login leaves the attempt counter at "0".
				Assert.Equal("0", Db.Scalar("select ini_data from sr_elrilin_ini where ini_group = 'adm_t' and ini_name = 'TRAVELLERLOGINATTEMPTS'"));
			}
			finally { Clean(); }
		}

		[Fact]
		public void Login_refuses_a_wrong_password_and_an_unknown_user_and_locks_after_three_failures()
		{
			Clean();
			User();
			try
			{
				// Db.Soap is called directly so a wrong password can be sent, because Call always
				// sends P.
				var bad = Db.Soap(Svc, "ws_elrilin_login", "<user_id>adm_t</user_id><password>wrong</password>");
				Assert.Equal("-1", F(bad, "ws_status"));
				Assert.Equal("false", F(bad, "validated"));
				Assert.Equal("Error invalid Elrilin username/password entered", F(bad, "ws_message"));
				// The first failure sets adm_t's counter to "1".
				Assert.Equal("1", Db.Scalar("select ini_data from sr_elrilin_ini where ini_group = 'adm_t' and ini_name = 'TRAVELLERLOGINATTEMPTS'"));

				var unknown = Db.Soap(Svc, "ws_elrilin_login", "<user_id>adm_nobody</user_id><password>pw</password>");
				Assert.Equal("-1", F(unknown, "ws_status"));
				Assert.Equal("false", F(unknown, "validated"));
				// An unknown login fails while reading the password data, and only the fixed start
				// of that message is checked. It does not add to adm_t's count, as the later value
				// of 3 after two more failures shows.
				Assert.StartsWith("Error retrieving password data: ", F(unknown, "ws_message"));

				Db.Soap(Svc, "ws_elrilin_login", "<user_id>adm_t</user_id><password>wrong</password>");
				Db.Soap(Svc, "ws_elrilin_login", "<user_id>adm_t</user_id><password>wrong</password>");
				// One earlier failure plus two more gives 3. At that count the login is set
				// inactive ('I') and the officer terminated ('Y').
				Assert.Equal("3", Db.Scalar("select ini_data from sr_elrilin_ini where ini_group = 'adm_t' and ini_name = 'TRAVELLERLOGINATTEMPTS'"));
				Assert.Equal("I", Db.Scalar("select active_flag from pb_user where login_id = 'adm_t'"));
				Assert.Equal("Y", Db.Scalar("select terminate_ind from sr_responsible where responsible_code = 'ADMT'"));
				// Once the account is locked, even the right password is refused, and the answer
				// carries the not-active message instead of the password message.
				Assert.Equal("Error user not active in Elrilin. Please contact your System Administrator", F(Call("ws_elrilin_login"), "ws_message"));
			}
			finally { Clean(); }
		}

		[Fact]
		public void Login_with_NT_logon_is_refused_by_the_network_and_falls_back_to_the_password_only_when_set()
		{
			Clean();
			User();
			// Each SetIni returns an action that undoes its change. Network authentication is
			// switched on and the fallback to the stored password switched off.
			var restore = new[] { Settings.SetIni("APPLICATION", "USENTAUTH", "Y"), Settings.SetIni("APPLICATION", "TRAVELLERNTFAILSUSECRMPASS", "N") };
			try
			{
				// With network authentication on, the test user's credentials are refused by the
				// network check, so the answer carries the network error.
				var refused = Call("ws_elrilin_login");
				// A tuple compares status, validated and message in one assertion, so a failure
				// shows all three values.
				Assert.Equal(("-1", "false", "Network Authentication Error: invalid username/password"), (F(refused, "ws_status"), F(refused, "validated"), F(refused, "ws_message")));

				// This second SetIni's return value is not kept. The undo taken at the start for
				// the same setting is what puts it back.
				Settings.SetIni("APPLICATION", "TRAVELLERNTFAILSUSECRMPASS", "Y");
				// With the fallback on, the network refusal is followed by a check of the stored
				// password. It passes with P, and a wrong password gets the usual password
				// message.
				Assert.Equal("true", F(Call("ws_elrilin_login"), "validated"));
				Assert.Equal("Error invalid Elrilin username/password entered", F(Db.Soap(Svc, "ws_elrilin_login", "<user_id>adm_t</user_id><password>wrong</password>"), "ws_message"));
			}
			finally
			{
				// The undo actions run in the reverse order of the changes they belong to.
				foreach (var undo in restore.Reverse()) undo();
				// Clean runs after the settings are restored, and removes the attempt counters the
				// refused logins wrote.
				Clean();
			}
		}

		[Fact]
		public void Officers_list_every_officer_with_his_details()
		{
			User();
			// The computer_point column is answered as provider_no.
			Db.Sql("update sr_responsible set telephone = '5550199', div_code = 'ADMD1', computer_point = 'ADMPV' where responsible_code = 'ADMT'");
			// The entry is found by officer code C. This test has no finally: the changed columns
			// are left for the next User call to reset.
			var row = Row(Call("ws_get_officers"), "responsible_code", "ADMT");
			Assert.NotNull(row);
			Assert.Equal("Tester", F(row, "surname"));
			Assert.Equal("adm_t", F(row, "user_id"));
			Assert.Equal("5550199", F(row, "telephone"));
			Assert.Equal("ADMD1", F(row, "div_code"));
			Assert.Equal("ADMPV", F(row, "provider_no"));
		}

		[Fact]
		public void Officers_list_gives_no_profile_password()
		{
			User();
			// The profile password is set to a known text so the test can see that the answer
			// blanks it.
			Db.Sql("update sr_responsible set profile_name = 'ADMPN', profile_password = 'adm-secret' where responsible_code = 'ADMT'");
			try
			{
				var row = Row(Call("ws_get_officers"), "responsible_code", "ADMT");
				Assert.NotNull(row);
				Assert.Equal("ADMPN", F(row, "profile_name"));
				// profile_name passes through, while profile_password is present but empty.
				Assert.Equal("", F(row, "profile_password"));
			}
			finally { User(); }
		}

		[Fact]
		public void Specific_officer_gives_only_that_officer()
		{
			Clean();
			User();
			Officer("ADMT2", "adm_t2", "Alt", "Al");
			try
			{
				// The officer code is sent as a parameter element after the login elements.
				var r = Call("ws_get_specific_officer", "<responsible_code>ADMT2</responsible_code>");
				// Assert.Single fails if any other entry carries a responsible_code, so no other
				// officer, the caller included, may appear.
				var row = Assert.Single(r.Descendants(Db.Tns + "responsible_code")).Parent;
				Assert.Equal("ADMT2", F(row, "responsible_code"));
				Assert.Equal("Alt", F(row, "surname"));
				Assert.Equal("Al", F(row, "given_names"));
			}
			finally { Clean(); }
		}

		[Fact]
		public void Adhoc_officers_are_the_active_logins_sharing_the_callers_groups()
		{
			Clean();
			User();
			// ADMT2 and ADMT3 each get a login, with active flags 'Y' and 'A'.
			Officer("ADMT2", "adm_t2", "Alt", "Al", "Y");
			Officer("ADMT3", "adm_t3", "Other", "Ot", "A");
			// All three officers, the caller included, are placed in group ADMG1.
			Db.Sql("insert into sr_serv_offs (group_code, officer_code) values ('ADMG1', 'ADMT'), ('ADMG1', 'ADMT2'), ('ADMG1', 'ADMT3')");
			try
			{
				var r = Call("ws_get_adhoc_officers");
				Assert.Equal("0", F(r, "ws_status"));
				var codes = r.Descendants(Db.Tns + "responsible_code").Select(e => e.Value).ToList();
				// Only ADMT2 is expected. The caller is left out even though he shares the group,
				// and ADMT3 is left out because its flag is 'A', not 'Y'.
				Assert.Equal(new[] { "ADMT2" }, codes);
				// F on the whole answer reads the first surname, which is ADMT2's because it is
				// the only entry.
				Assert.Equal("Alt", F(r, "surname"));
			}
			finally { Clean(); }
		}

		[Fact]
		public void Elrilin_ini_lists_every_setting_row()
		{
			// The ini table's key column here is ini_group, so ListRow deletes every setting of
			// group ADMGRP before and after.
			var row = ListRow("sr_elrilin_ini", "ini_group", "ADMGRP", "ini_group, ini_name, ini_data", new object[] { "ADMGRP", "ADMNAME", "v1" }, "ws_get_elrilin_ini", "ini_group");
			Assert.Equal("ADMNAME", F(row, "ini_name"));
			Assert.Equal("v1", F(row, "ini_data"));
		}

		/// <summary>
		/// Both sides are upper-cased, so the stored case of group and name does not matter. The
		/// result is null when the setting is absent.
		/// </summary>
		static string Ini(string name) => (string)Db.Scalar("select ini_data from sr_elrilin_ini where upper(ini_group) = 'APPLICATION' and upper(ini_name) = ?", name);

		[Fact]
		public void Version_gives_the_service_version_and_the_client_version_settings()
		{
			User();
			var r = Call("ws_get_version");
			Assert.Equal("0", F(r, "ws_status"));
			// These assertions fix the service's own version at major 1, minor 0, build 1.
			Assert.Equal("1", F(r, "ws_maj_version"));
			Assert.Equal("0", F(r, "ws_min_version"));
			Assert.Equal("1", F(r, "ws_bld_version"));
			// When the client version settings are absent, the expected values fall back to 1 and
			// 0.
			Assert.Equal(Ini("WEBCLIENTMAJORVERSION") ?? "1", F(r, "client_maj_version"));
			Assert.Equal(Ini("WEBCLIENTMINORVERSION") ?? "0", F(r, "client_min_version"));
		}

		[Fact]
		public void Set_version_writes_the_client_version_settings()
		{
			User();
			string[] names = { "WEBCLIENTMAJORVERSION", "WEBCLIENTMINORVERSION", "WEBCLIENTBUILDVERSION" };
			// The current values are read before the call so they can be written back. A null
			// means the setting did not exist.
			var old = names.Select(Ini).ToArray();
			try
			{
				// All three parts are sent. The answer's major and build are checked, and then all
				// three stored settings.
				var r = Call("ws_set_version", "<major_version>7</major_version><minor_version>8</minor_version><build_version>9</build_version>");
				Assert.Equal("0", F(r, "ws_status"));
				Assert.Equal("7", F(r, "client_maj_version"));
				Assert.Equal("9", F(r, "client_bld_version"));
				Assert.Equal(new[] { "7", "8", "9" }, names.Select(Ini).ToArray());
			}
			finally
			{
				// Only settings that existed before are written back, matched case-insensitively
				// as Ini does.
				for (int k = 0; k < names.Length; k++)
					if (old[k] != null) Db.Sql("update sr_elrilin_ini set ini_data = ? where upper(ini_group) = 'APPLICATION' and upper(ini_name) = ?", old[k], names[k]);
				// adm_t's audit rows are deleted here because this test does not call Clean.
				Db.Sql("delete from pb_audit where user_id = 'adm_t'");
			}
		}

		[Fact]
		public void Change_password_writes_the_new_password_and_its_date()
		{
			Clean();
			User();
			try
			{
				// Change password is called through the dispatcher's GET route with query
				// parameters rather than SOAP, so the HTTP status can be checked.
				var answer = Dispatcher.Handle("GET", "/ws_elrilin_admin.asmx/ws_change_password", new NameValueCollection { { "user_id", U }, { "password", P }, { "new_password", "pw2" } }, "", out int status, out _);
				Assert.Equal(200, status);
				// The answer is an XML document whose root text is "Success".
				Assert.Equal("Success", XDocument.Parse(answer).Root.Value);
				// The new password is stored exactly as sent.
				Assert.Equal("pw2", Db.Scalar("select password from pb_user where login_id = 'adm_t'"));
				// Only the date part is compared, because date_last_changed also carries a time of
				// day.
				Assert.Equal(DateTime.Today, ((DateTime)Db.Scalar("select date_last_changed from pb_user where login_id = 'adm_t'")).Date);
			}
			finally { Clean(); }
		}

		/// <summary>A small catalogue under the ADMGRP security group: data group ADMDG serves service ADMSV, request ADMRQ, function ADMFN, keyword ADMKW,
		/// and request ADMR2, which has no functions.</summary>
		static void Catalogue()
		{
			// Catalogue starts with CleanCatalogue so rows left by an interrupted run do not
			// collide with the inserts.
			CleanCatalogue();
			// The user is put in ADMGRP so that the DATAGRP row below gives him data group ADMDG.
			User("ADMGRP");
			// gen_code and wb_code are both ADMDG, so the web variants of the catalogue operations
			// see the same service, request and function.
			Db.Sql("insert into sr_sys_funct_data (security_group, sys_code, function_code, order_no, gen_code, wb_code) values ('ADMGRP', 'SECURITY', 'DATAGRP', 1, 'ADMDG', 'ADMDG')");
			Db.Sql("insert into sr_service_types (service_code, service_name, service_note, active_ind, service_regular) values ('ADMSV', 'Adm Service', 'note', 'Y', 'N')");
			Db.Sql("insert into sr_request_types (service_code, request_code, request_name, active_ind, count_only, need_function, priority_code) values ('ADMSV', 'ADMRQ', 'Adm Request', 'Y', 'N', 'N', 'P1')");
			// Only ADMRQ gets a function. ADMR2 has none, which the request types test depends on.
			Db.Sql("insert into sr_request_fncts (service_code, request_code, function_code, function_name, active_ind, count_only, oride_ind) values ('ADMSV', 'ADMRQ', 'ADMFN', 'Adm Function', 'Y', 'N', 'Y')");
			Db.Sql("insert into sr_request_types (service_code, request_code, request_name, active_ind, count_only, need_function, priority_code) values ('ADMSV', 'ADMR2', 'Adm Request 2', 'Y', 'N', 'N', 'P1')");
			// Both requests are linked to the data group. The service reaches the group only
			// through these request rows.
			Db.Sql("insert into sr_data_service (data_group, service_code, request_code) values ('ADMDG', 'ADMSV', 'ADMRQ'), ('ADMDG', 'ADMSV', 'ADMR2')");
			Db.Sql("insert into sr_keywords (key_word, service_code, request_code, function_code) values ('ADMKW', 'ADMSV', 'ADMRQ', 'ADMFN')");
		}

		static void CleanCatalogue()
		{
			// Clean also removes ADMGRP's function rows through its 'ADM%' pattern.
			Clean();
			Db.Sql("delete from sr_service_types where service_code = 'ADMSV'");
			Db.Sql("delete from sr_request_types where service_code = 'ADMSV'");
			Db.Sql("delete from sr_request_fncts where service_code = 'ADMSV'");
			Db.Sql("delete from sr_data_service where data_group = 'ADMDG'");
			Db.Sql("delete from sr_keywords where key_word = 'ADMKW'");
		}

		/// <summary>A catalogue operation (role given empty: the caller's own group) and the entry for ADMSV.</summary>
		static XElement CatalogueRow(string op, string field, string value, string extra = "<role></role>")
		{
			// The catalogue is rebuilt on each call and removed in finally, so one test can call
			// CatalogueRow twice.
			Catalogue();
			try
			{
				var r = Call(op, extra);
				Assert.True(F(r, "ws_status") == "0", F(r, "ws_message"));
				// The entry is picked by the given field and value, which need not be ADMSV. The
				// request and function tests look up ADMRQ, ADMR2 or ADMFN.
				var row = Row(r, field, value);
				Assert.NotNull(row);
				return row;
			}
			finally { CleanCatalogue(); }
		}

		[Fact]
		public void Service_types_are_those_of_the_callers_data_group()
		{
			// The expected name is the service_name of the inserted service type.
			Assert.Equal("Adm Service", F(CatalogueRow("ws_get_service_types", "service_code", "ADMSV"), "service_name"));
		}

		[Fact]
		public void Request_types_are_those_of_the_callers_data_group_with_or_without_functions()
		{
			var row = CatalogueRow("ws_get_request_types", "request_code", "ADMRQ");
			Assert.Equal("ADMSV", F(row, "service_code"));
			Assert.Equal("Adm Request", F(row, "request_name"));
			// A second catalogue call checks that ADMR2, which has no functions, is listed as
			// well.
			Assert.Equal("Adm Request 2", F(CatalogueRow("ws_get_request_types", "request_code", "ADMR2"), "request_name"));
		}

		[Fact]
		public void Function_types_are_those_of_the_callers_data_group()
		{
			// Each function entry carries the request code it belongs to.
			var row = CatalogueRow("ws_get_function_types", "function_code", "ADMFN");
			Assert.Equal("ADMRQ", F(row, "request_code"));
			Assert.Equal("Adm Function", F(row, "function_name"));
		}

		[Fact]
		public void Web_service_types_are_those_of_the_callers_web_data_group()
		{
			// The web service, request and function tests expect the same names as the plain ones,
			// because wb_code was given the same data group as gen_code.
			Assert.Equal("Adm Service", F(CatalogueRow("ws_get_wb_service_types", "service_code", "ADMSV"), "service_name"));
		}

		[Fact]
		public void Web_request_types_are_those_of_the_callers_web_data_group()
		{
			Assert.Equal("Adm Request", F(CatalogueRow("ws_get_wb_request_types", "request_code", "ADMRQ"), "request_name"));
		}

		[Fact]
		public void Web_function_types_are_those_of_the_callers_web_data_group()
		{
			Assert.Equal("Adm Function", F(CatalogueRow("ws_get_wb_function_types", "function_code", "ADMFN"), "function_name"));
		}

		[Fact]
		public void Keyword_list_gives_the_keywords_of_the_callers_data_group()
		{
			// extra is empty here, so no role element is sent.
			Assert.NotNull(CatalogueRow("ws_get_keyword_list", "keyword", "ADMKW", ""));
		}

		[Fact]
		public void Keyword_hits_give_the_service_request_function_and_customer_notify_of_each_hit()
		{
			Catalogue();
			// A second hit for ADMKW points at ADMR2 with an empty function code.
			Db.Sql("insert into sr_keywords (key_word, service_code, request_code, function_code) values ('ADMKW', 'ADMSV', 'ADMR2', '')");
			// ADMSV's notify rows are deleted first, because CleanCatalogue does not touch
			// sr_notify_cust.
			Db.Sql("delete from sr_notify_cust where service_code = 'ADMSV'");
			// Only ADMRQ with ADMFN has a notify row, with oi_email_ind 'Y'.
			Db.Sql("insert into sr_notify_cust (service_code, request_code, function_code, oi_email_ind) values ('ADMSV', 'ADMRQ', 'ADMFN', 'Y')");
			try
			{
				var r = Call("ws_get_keyword_hits", "<keyword>ADMKW</keyword>");
				var row = Row(r, "request_code", "ADMRQ");
				Assert.Equal("ADMSV", F(row, "service_code"));
				Assert.Equal("Adm Service", F(row, "service_name"));
				Assert.Equal("Adm Request", F(row, "request_name"));
				Assert.Equal("Adm Function", F(row, "function_name"));
				Assert.Equal("Y", F(row, "customer_notify"));
				// ADMR2 has no notify row, and its hit is answered with 'N'.
				Assert.Equal("N", F(Row(r, "request_code", "ADMR2"), "customer_notify"));
			}
			finally { CleanCatalogue(); Db.Sql("delete from sr_notify_cust where service_code = 'ADMSV'"); }
		}

		[Fact]
		public void Role_security_reads_the_traveller_rights_of_the_callers_group_and_adds_the_missing_rows()
		{
			Clean();
			User("ADMRS");
			// ADMRS gets a data group like the other test groups. Its rights are in the TRAVELLER
			// row below.
			Db.Sql("insert into sr_sys_funct_data (security_group, sys_code, function_code, order_no, gen_code) values ('ADMRS', 'SECURITY', 'DATAGRP', 1, 'ADMDG')");
			// The five flags avail, add, modify, delete and other1 are Y, N, Y, N, Y. The answer's
			// allow_action, allow_request, allow_search, allow_cpwd and allow_settings are
			// expected in that same order.
			Db.Sql("insert into sr_sys_funct_data (security_group, sys_code, function_code, order_no, avail_ind, add_ind, modify_ind, delete_ind, other1_ind) values ('ADMRS', 'TRAVELLER', 'ALLOW', 1, 'Y', 'N', 'Y', 'N', 'Y')");
			try
			{
				var r = Call("ws_get_role_security");
				Assert.Equal("0", F(r, "ws_status"));
				Assert.Equal("Y", F(r, "allow_action"));
				Assert.Equal("N", F(r, "allow_request"));
				Assert.Equal("Y", F(r, "allow_search"));
				Assert.Equal("N", F(r, "allow_cpwd"));
				Assert.Equal("Y", F(r, "allow_settings"));
				// There is no TRAVELLER VIEW row before the call, and view_action comes back 'N'.
				Assert.Equal("N", F(r, "view_action"));
				// The call is expected to insert the missing VIEW row with avail_ind 'N'. Clean
				// removes it through the group pattern.
				Assert.Equal("N", Db.Scalar("select avail_ind from sr_sys_funct_data where security_group = 'ADMRS' and sys_code = 'TRAVELLER' and function_code = 'VIEW'"));
			}
			finally { Clean(); }
		}

		[Fact]
		public void Elrilin_roles_list_the_function_rows_of_the_callers_group()
		{
			Clean();
			User("ADMRL");
			// gen_code G1 is inserted but never checked. wb_code W1 is checked.
			Db.Sql("insert into sr_sys_funct_data (security_group, sys_code, function_code, order_no, avail_ind, gen_code, wb_code) values ('ADMRL', 'ENQUIRY', 'ADMF1', 3, 'Y', 'G1', 'W1')");
			try
			{
				var r = Call("ws_get_elrilin_roles");
				Assert.Equal("ADMRL", F(r, "security_group"));
				// Exactly one function row must come back for the group: the row just inserted.
				var row = Assert.Single(r.Descendants(Db.Tns + "function_code")).Parent;
				Assert.Equal("ENQUIRY", F(row, "sys_code"));
				Assert.Equal("3", F(row, "order_no"));
				Assert.Equal("Y", F(row, "avail_ind"));
				Assert.Equal("W1", F(row, "wb_code"));
			}
			finally { Clean(); }
		}

		[Fact]
		public void Elrilin_settings_give_the_system_admin_and_the_default_labels_of_the_system_type()
		{
			User();
			// The default labels are checked only when no site setup row has system code 'S'.
			// Otherwise the test returns at once and passes.
			if (Db.Scalar("select count(*) from sr_site_setup where system_code = 'S'").ToString() != "0") return;
			var r = Call("ws_get_elrilin_settings");
			Assert.Equal("0", F(r, "ws_status"));
			// When sr_parameters has no responsible code, the expected code is the empty string.
			Assert.Equal((string)Db.Scalar("select responsible_code from sr_parameters") ?? "", F(r, "system_admin_code"));
			Assert.Equal("Request ID", F(r, "t_request_id"));
			Assert.Equal("Req ID", F(r, "t_req_id"));
			Assert.Equal("Request", F(r, "t_entity"));
			Assert.Equal("Service", F(r, "t_service"));
		}

		[Fact]
		public void User_options_give_the_officer_his_options_and_his_display_settings()
		{
			Clean();
			User();
			Db.Sql("update sr_responsible set telephone = '5550123', class_code = 'ADMCL' where responsible_code = 'ADMT'");
			// new_filter_no 5 is read back as the text "5".
			Db.Sql("insert into sr_user_options (user_id, double_click_open, start_window, centre_code, received_code, new_filter_no) values ('adm_t', 'Y', 'W', 'ADMC1', 'ADMH1', 5)");
			// The display row for window type 'A' comes back as its own entry, found below by
			// window_type.
			Db.Sql("insert into sr_user_display (user_id, window_type, init_filter_no, fld_no_01) values ('adm_t', 'A', 910001, 'F1')");
			try
			{
				// The options are requested by officer code, here the caller's own code ADMT.
				var r = Call("ws_get_user_options", "<responsible_code>ADMT</responsible_code>");
				Assert.Equal("0", F(r, "ws_status"));
				Assert.Equal("Tester", F(r, "surname"));
				Assert.Equal("5550123", F(r, "telephone"));
				Assert.Equal("ADMCL", F(r, "class_code"));
				Assert.Equal("Y", F(r, "double_click_open"));
				Assert.Equal("W", F(r, "start_window"));
				Assert.Equal("ADMC1", F(r, "centre_code"));
				Assert.Equal("ADMH1", F(r, "received_code"));
				Assert.Equal("5", F(r, "new_filter_no"));
				var disp = Row(r, "window_type", "A");
				Assert.Equal("910001", F(disp, "init_filter_no"));
				Assert.Equal("F1", F(disp, "fld_no_01"));
			}
			finally { Clean(); }
		}

		/// <summary>Runs a test body on rows the setup inserts for ADMSV/ADMRQ, deleting them before and after.</summary>
		static void WithRows(Action body, params string[] inserts)
		{
			// CleanRows runs before User, so leftovers from a broken run go first and User then
			// resets the login.
			CleanRows();
			User();
			// The inserts run in the given order, so a row that refers to another, such as a
			// facility and its type, can follow it.
			foreach (var s in inserts) Db.Sql(s);
			// The body runs inside the try, so CleanRows still runs when one of its assertions
			// fails.
			try { body(); }
			finally { CleanRows(); }
		}

		static void CleanRows()
		{
			// After Clean, rows are deleted by service ADMSV and by the fixed codes and ids the
			// tests insert.
			Clean();
			Db.Sql("delete from sr_request_fncts where service_code = 'ADMSV'");
			Db.Sql("delete from sr_req_profile where service_code = 'ADMSV'");
			Db.Sql("delete from sr_actn_reqd_code where service_code = 'ADMSV'");
			Db.Sql("delete from sr_actn_comp_code where service_code = 'ADMSV'");
			Db.Sql("delete from sr_help_texts where service_code = 'ADMSV'");
			Db.Sql("delete from sr_common_codes where code_code = 'ADMF1'");
			// These are the two facility ids used by the partial facility tests.
			Db.Sql("delete from sr_new_facility where facility_id in (910010, 910012)");
			// Street details are deleted before the street, street type and locality they refer
			// to.
			Db.Sql("delete from sr_street_detail where street_code = 'ADMSR'");
			Db.Sql("delete from sr_unique_street where street_code = 'ADMSR'");
			Db.Sql("delete from sr_street_type where type_code = 'ADMST'");
			Db.Sql("delete from sr_locality where locality_code = 'ADML1'");
			// This removes the filter inserted by the default filter test.
			Db.Sql("delete from sr_filters where filter_no = 910002");
		}

		/// <summary>
		/// SRF holds the service and request elements shared by the ADMSV/ADMRQ tests. Each test
		/// appends its own func element.
		/// </summary>
		const string SRF = "<service>ADMSV</service><request>ADMRQ</request>";

		[Fact]
		public void Workflow_is_flagged_when_a_profile_step_starts_the_request()
		{
			WithRows(() =>
			{
				// An empty func asks about the request itself. The inserted step has no function,
				// position 1 and after_pos_no 0.
				var r = Call("ws_chk_if_workflow", SRF + "<func></func>");
				Assert.Equal("0", F(r, "ws_status"));
				Assert.Equal("Y", F(r, "workflow_ind"));
			}, "insert into sr_req_profile (service_code, request_code, function_code, position_no, after_pos_no) values ('ADMSV', 'ADMRQ', null, 1, 0)");
		}

		[Fact]
		public void Override_indicator_is_read_from_the_function()
		{
			WithRows(() =>
			{
				// The expected 'Y' is the oride_ind of the inserted ADMFN row.
				var r = Call("ws_chk_override_ind", SRF + "<func>ADMFN</func>");
				Assert.Equal("0", F(r, "ws_status"));
				Assert.Equal("Y", F(r, "override_ind"));
			}, "insert into sr_request_fncts (service_code, request_code, function_code, oride_ind) values ('ADMSV', 'ADMRQ', 'ADMFN', 'Y')");
		}

		/// <summary>
		/// ActionRequired is shared by the per-request and the all-requests tests. Both find the
		/// row by assign code ADMAS.
		/// </summary>
		const string ActionRequired = "insert into sr_actn_reqd_code (service_code, request_code, function_code, assign_code, assign_name, priority_code, active_ind, if_over_days) values ('ADMSV', 'ADMRQ', 'ADMFN', 'ADMAS', 'Adm Assign', 'P1', 'Y', 3)";
		/// <summary>
		/// ActionCompleted links action ADMAC to the same assign code ADMAS and to status S1.
		/// </summary>
		const string ActionCompleted = "insert into sr_actn_comp_code (service_code, request_code, function_code, assign_code, action_code, action_name, status_code, active_ind) values ('ADMSV', 'ADMRQ', 'ADMFN', 'ADMAS', 'ADMAC', 'Adm Done', 'S1', 'Y')";

		[Fact]
		public void Actions_required_of_a_request_type()
		{
			WithRows(() =>
			{
				// The call names no function, yet the entry for function ADMFN is returned with
				// its function_code.
				var row = Row(Call("ws_get_action_required", SRF + "<func></func>"), "assign_code", "ADMAS");
				Assert.Equal("Adm Assign", F(row, "assign_name"));
				Assert.Equal("ADMFN", F(row, "function_code"));
				Assert.Equal("3", F(row, "if_over_days"));
			}, ActionRequired);
		}

		[Fact]
		public void All_actions_required()
		{
			WithRows(() =>
			{
				// The all-requests variant takes no service or request, and gives each entry its
				// service_code.
				var row = Row(Call("ws_get_action_required_all"), "assign_code", "ADMAS");
				Assert.Equal("ADMSV", F(row, "service_code"));
				Assert.Equal("Adm Assign", F(row, "assign_name"));
			}, ActionRequired);
		}

		[Fact]
		public void Actions_completed_of_a_request_type()
		{
			WithRows(() =>
			{
				var row = Row(Call("ws_get_action_completed", SRF + "<func></func>"), "action_code", "ADMAC");
				Assert.Equal("Adm Done", F(row, "action_name"));
				Assert.Equal("S1", F(row, "status_code"));
			}, ActionCompleted);
		}

		[Fact]
		public void All_actions_completed()
		{
			WithRows(() =>
			{
				var row = Row(Call("ws_get_action_completed_all"), "action_code", "ADMAC");
				Assert.Equal("ADMSV", F(row, "service_code"));
				Assert.Equal("Adm Done", F(row, "action_name"));
			}, ActionCompleted);
		}

		[Fact]
		public void Request_profile_lists_the_workflow_steps()
		{
			WithRows(() =>
			{
				// The profile list takes no parameters. The step is found by its assign code.
				var row = Row(Call("ws_get_request_profile"), "assign_code", "ADMAS");
				Assert.Equal("ADMSV", F(row, "service_code"));
				Assert.Equal("2", F(row, "position_no"));
				Assert.Equal("ADMT", F(row, "responsible_code"));
				Assert.Equal("4", F(row, "response_days"));
			}, "insert into sr_req_profile (service_code, request_code, function_code, position_no, assign_code, responsible_code, response_days, after_pos_no) values ('ADMSV', 'ADMRQ', 'ADMFN', 2, 'ADMAS', 'ADMT', 4, 1)");
		}

		/// <summary>
		/// FacilityType gives ADMF1 the name "Adm Hall", which the facility answers show as
		/// facility_type.
		/// </summary>
		const string FacilityType = "insert into sr_common_codes (code_type, code_code, code_desc) values ('37', 'ADMF1', 'Adm Hall')";
		/// <summary>
		/// Facility 910010 refers to address 910011, which no test inserts. Only the id is echoed
		/// back.
		/// </summary>
		const string Facility = "insert into sr_new_facility (facility_id, address_id, facility_name, facility_desc, facility_type, active_ind, responsible_code) values (910010, 910011, 'Adm Town Hall', 'Big hall', 'ADMF1', 'Y', 'ADMT')";

		[Fact]
		public void Facility_list_gives_active_facilities_with_their_type()
		{
			WithRows(() =>
			{
				// facility_type in the answer is the type's description, not the code ADMF1.
				var row = Row(Call("ws_get_facility_list"), "facility_id", "910010");
				Assert.Equal("910011", F(row, "address_id"));
				Assert.Equal("Adm Town Hall", F(row, "facility_name"));
				Assert.Equal("Adm Hall", F(row, "facility_type"));
			}, FacilityType, Facility);
		}

		[Fact]
		public void Partial_facility_finds_by_name_and_type_with_the_officer_name()
		{
			WithRows(() =>
			{
				// The search text "town h" finds "Adm Town Hall" even though the case differs. The
				// type is passed by its description.
				var row = Row(Call("ws_get_partial_facility", "<facility>town h</facility><facility_type>Adm Hall</facility_type>"), "facility_id", "910010");
				Assert.Equal("Adm Town Hall", F(row, "facility_name"));
				Assert.Equal("Big hall", F(row, "facility_description"));
				Assert.Equal("ADMT", F(row, "officer_code"));
				// The officer name joins surname and given names with a space.
				Assert.Equal("Tester Tess", F(row, "officer_name"));
			}, FacilityType, Facility);
		}

		[Fact]
		public void Partial_facility_gives_no_officer_name_to_a_facility_whose_officer_is_unknown()
		{
			WithRows(() =>
			{
				var r = Call("ws_get_partial_facility", "<facility>town h</facility><facility_type>Adm Hall</facility_type>");
				Assert.Equal("Tester Tess", F(Row(r, "facility_id", "910010"), "officer_name"));
				// Facility 910012 names officer ADMX0, which has no officer row. Its officer_name
				// is empty, while 910010 still gets its officer's name.
				Assert.Equal("", F(Row(r, "facility_id", "910012"), "officer_name"));
			}, FacilityType, Facility, "insert into sr_new_facility (facility_id, address_id, facility_name, facility_desc, facility_type, active_ind, responsible_code) values (910012, 910011, 'Adm Town Hall 2', 'Small hall', 'ADMF1', 'Y', 'ADMX0')");
		}

		/// <summary>
		/// Streets sets up one street with one segment in ADML1, covering odd houses 1 to 21 and
		/// even houses 2 to 20.
		/// </summary>
		static readonly string[] Streets =
		{
			"insert into sr_unique_street (street_code, street_name) values ('ADMSR', 'Admiral')",
			"insert into sr_street_type (type_code, type_name) values ('ADMST', 'Adm Parade')",
			"insert into sr_locality (locality_code, locality_name, postcode) values ('ADML1', 'Admville', '3999')",
			"insert into sr_street_detail (street_id, street_code, type_code, locality_code, range_odd_low, range_odd_high, range_even_low, range_even_high) values (910003, 'ADMSR', 'ADMST', 'ADML1', 1, 21, 2, 20)",
		};

		[Fact]
		public void Partial_street_finds_streets_by_their_start()
		{
			// "Admir" is the start of "Admiral", and finding the street requires no more than
			// that.
			WithRows(() => Assert.Equal("Admiral", F(Row(Call("ws_get_partial_street", "<partial_street>Admir</partial_street>"), "street_code", "ADMSR"), "street_name")), Streets);
		}

		[Fact]
		public void Partial_locality_finds_the_localities_of_a_street_and_house()
		{
			WithRows(() =>
			{
				// House 7 is odd and lies within 1 to 21, so the segment and its locality match.
				var r = Call("ws_get_partial_locality", "<house>7</house><street>Admiral</street><street_type>Adm Parade</street_type><partial_locality>Admv</partial_locality>");
				Assert.Equal("0", F(r, "ws_status"));
				var row = Row(r, "locality_code", "ADML1");
				Assert.Equal("Admville", F(row, "locality_name"));
				Assert.Equal("3999", F(row, "postcode"));
				// House 23 is odd and above 21, so the same street and locality give no ADML1
				// entry.
				Assert.Null(Row(Call("ws_get_partial_locality", "<house>23</house><street>Admiral</street><street_type>Adm Parade</street_type><partial_locality>Admv</partial_locality>"), "locality_code", "ADML1"));
			}, Streets);
		}

		[Fact]
		public void Partial_street_type_finds_the_types_of_a_street()
		{
			// The type search is limited to the types of the given street, and "Adm P" starts its
			// name.
			WithRows(() => Assert.Equal("Adm Parade", F(Row(Call("ws_get_partial_street_type", "<street>Admiral</street><partial_type>Adm P</partial_type>"), "street_type_code", "ADMST"), "street_type_name")), Streets);
		}

		[Fact]
		public void Help_notes_join_the_help_text_parts_in_base64()
		{
			WithRows(() =>
			{
				var r = Call("ws_get_help_notes", SRF + "<func>ADMFN</func>");
				Assert.Equal("0", F(r, "ws_status"));
				// Parts 1 and 2 are joined in part order into "Hello world" and sent as Base64 of
				// the UTF-8 bytes. The document name both parts share comes back as help_url.
				Assert.Equal("Hello world", System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(F(r, "help_text"))));
				Assert.Equal("adm.pdf", F(r, "help_url"));
			}, "insert into sr_help_texts (service_code, request_code, function_code, part_no, part_text, doc_name) values ('ADMSV', 'ADMRQ', 'ADMFN', 1, 'Hello ', 'adm.pdf'), ('ADMSV', 'ADMRQ', 'ADMFN', 2, 'world', 'adm.pdf')");
		}

		[Fact]
		public void Set_initial_screen_writes_the_start_window()
		{
			WithRows(() =>
			{
				// The screen is passed by its display name, not its stored code.
				var r = Call("ws_set_initial_screen", "<initial_screen>New Request</initial_screen>");
				Assert.Equal("0", F(r, "ws_status"));
				// On success ws_message is empty.
				Assert.Equal("", F(r, "ws_message"));
				// "New Request" is stored as 'W', replacing 'A'. The change is audited under START
				// SCREEN with the display name as new data.
				Assert.Equal("W", Db.Scalar("select start_window from sr_user_options where user_id = 'adm_t'"));
				Assert.Equal("New Request", Db.Scalar("select new_data from pb_audit where user_id = 'adm_t' and change_field = 'START SCREEN'"));
			}, "insert into sr_user_options (user_id, start_window) values ('adm_t', 'A')");
		}

		[Fact]
		public void Set_availability_writes_status_dates_and_alternate_officer()
		{
			WithRows(() =>
			{
				// The dates are sent as ISO date-times and must be stored as the exact
				// unavailability window.
				var r = Call("ws_set_availability", "<available_ind>N</available_ind><avail_from>2026-01-05T08:00:00</avail_from><avail_to>2026-01-09T17:00:00</avail_to><alternate_officer>ADMT2</alternate_officer>");
				Assert.Equal("0", F(r, "ws_status"));
				Assert.Equal("N", Db.Scalar("select status_ind from sr_responsible where responsible_code = 'ADMT'"));
				Assert.Equal(new DateTime(2026, 1, 5, 8, 0, 0), Db.Scalar("select unavail_from from sr_responsible where responsible_code = 'ADMT'"));
				Assert.Equal(new DateTime(2026, 1, 9, 17, 0, 0), Db.Scalar("select unavail_to from sr_responsible where responsible_code = 'ADMT'"));
				Assert.Equal("ADMT2", Db.Scalar("select other_officer from sr_responsible where responsible_code = 'ADMT'"));
			}, "update sr_responsible set status_ind = 'Y' where responsible_code = 'ADMT'");
		}

		[Fact]
		public void Set_default_centre_writes_the_centre_option()
		{
			WithRows(() =>
			{
				// The option row starts as ADMC0, so the update is visible.
				Assert.Equal("0", F(Call("ws_set_default_centre", "<centre_code>ADMC1</centre_code>"), "ws_status"));
				Assert.Equal("ADMC1", Db.Scalar("select centre_code from sr_user_options where user_id = 'adm_t'"));
			}, "insert into sr_user_options (user_id, centre_code) values ('adm_t', 'ADMC0')");
		}

		[Fact]
		public void Set_default_how_received_writes_the_received_option()
		{
			WithRows(() =>
			{
				// The option row starts as ADMH0, so the update is visible.
				Assert.Equal("0", F(Call("ws_set_default_how_received", "<how_received_code>ADMH1</how_received_code>"), "ws_status"));
				Assert.Equal("ADMH1", Db.Scalar("select received_code from sr_user_options where user_id = 'adm_t'"));
			}, "insert into sr_user_options (user_id, received_code) values ('adm_t', 'ADMH0')");
		}

		[Fact]
		public void Set_default_filter_writes_the_action_windows_initial_filter()
		{
			WithRows(() =>
			{
				// filter_type A selects the action window. Filter 910002 is the ACTION filter
				// inserted by the setup.
				Assert.Equal("0", F(Call("ws_set_default_filter", "<filter_type>A</filter_type><filter_no>910002</filter_no>"), "ws_status"));
				// Convert.ToInt32 lets the column's numeric type, whatever the driver returns, be
				// compared with an int.
				Assert.Equal(910002, Convert.ToInt32(Db.Scalar("select init_filter_no from sr_user_display where user_id = 'adm_t' and window_type = 'A'")));
			}, "insert into sr_filters (filter_no, filter_type, filter_name) values (910002, 'ACTION', 'Adm filter')",
			   "insert into sr_user_display (user_id, window_type, init_filter_no) values ('adm_t', 'A', 0)");
		}

		[Fact]
		public void Set_officer_status_stores_the_flag_defaulting_to_Y()
		{
			WithRows(() =>
			{
				// An empty flag is stored as 'Y'.
				Assert.Equal("0", F(Call("ws_set_officer_status", "<active_flag></active_flag>"), "ws_status"));
				Assert.Equal("Y", Db.Scalar("select active_flag from pb_user where login_id = 'adm_t'"));
				// 'I' is stored as given, the same value the lockout writes.
				Assert.Equal("0", F(Call("ws_set_officer_status", "<active_flag>I</active_flag>"), "ws_status"));
				Assert.Equal("I", Db.Scalar("select active_flag from pb_user where login_id = 'adm_t'"));
			});
		}
	}
}
