// Outside systems through the host: the property database (propsys, vendor P), the asset database (assetsys) and
// the document systems. Rows in the range 950000-959999, codes EXT.., users ext.. (the work orders: 975000-979999,
// WOT.., wot_u); each test deletes its own rows first and in finally.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.Odbc;
using System.Linq;
using Stubs.InfoXpert;
using Xunit;

namespace Traveller.Tests
{
	[Collection("host")]
	public class ExternalSystemsTests
	{
		static void Prop(string sql, params object[] values) => Db.On("propsys", sql, values);

		/// <summary>A property in the property database: 12 EXTON STREET, EXTVILLE 3999, property 950001, address 950001.</summary>
		static void AddProperty()
		{
			// RemoveProperty runs first so that rows left by an earlier failed run cannot collide
			// with the fixed keys inserted below.
			RemoveProperty();
			// Rows go in parent first: the locality, then the street that points at it, then the
			// property, then the address that points at both. The search and animal tests read the
			// locality name and postcode back through this chain.
			Prop("insert into nuclocality (locality_ctr, locality_name, postcode) values (950001, 'EXTVILLE', '3999')");
			Prop("insert into nucstreet (street_no, street_name, locality_ctr) values (950001, 'EXTON STREET', 950001)");
			// Status 'C' is the stored code that the search test expects back as "Current";
			// override_legal_description is what comes back as legal_description.
			Prop("insert into nucproperty (property_no, assessment_no, property_type_desc, rate_analysis_desc, status, override_legal_description) values (950001, 'EXT-A-1', 'Residential', 'RA Ext', 'C', 'Lot 1 PS950001')");
			// House number 12 is what the search tests ask for. address_ctr is given the same
			// number as property_no, so both fields read 950001.
			Prop("insert into nucaddress (address_ctr, property_no, street_no, house_no) values (950001, 950001, 950001, 12)");
		}

		/// <summary>
		/// Deletes run in the reverse order of AddProperty: associations, descriptors, names and
		/// animals first, then addresses, properties, streets and localities. Child rows go before
		/// the rows they point at, and each numeric range covers every key the tests here use.
		/// </summary>
		static void RemoveProperty()
		{
			Prop("delete from nucassociation where key1 between 950000 and 959999");
			// Descriptors have no numeric key in this range, so they are matched by value. The
			// animal test's breed, colour and class codes all start with EXT.
			Prop("delete from nucdescriptor where descriptor_value like 'EXT%'");
			Prop("delete from nucname where name_ctr between 950000 and 959999");
			Prop("delete from animaster where animal_ctr between 950000 and 959999");
			Prop("delete from nucaddress where address_ctr between 950000 and 959999");
			Prop("delete from nucproperty where property_no between 950000 and 959999");
			Prop("delete from nucstreet where street_no between 950000 and 959999");
			Prop("delete from nuclocality where locality_ctr between 950000 and 959999");
		}

		[Fact]
		public void Property_search_answers_the_property_from_the_property_database()
		{
			// Each test creates the login that its host call authenticates with before it makes
			// the call.
			Db.AddUser("ext_prop", "pw1", "EXTPROP");
			AddProperty();
			try
			{
				// The search is by house number, a street name without its type, the type on its
				// own and a lower-case locality. The asserts below show that the stored upper-case
				// names still match.
				var r = Db.Get("ws_traveller", "ws_get_property", new NameValueCollection {
					{ "user_id", "ext_prop" }, { "password", "pw1" }, { "address_id", "0" }, { "house_no", "12" },
					{ "street_name", "EXTON" }, { "street_type", "Street" }, { "locality_name", "extville" } });
				Assert.Equal("950001", Db.Field(r, "property_no"));
				Assert.Equal("EXT-A-1", Db.Field(r, "assessment_no"));
				Assert.Equal("Lot 1 PS950001", Db.Field(r, "legal_description"));
				// The stored status code 'C' comes back spelled out.
				Assert.Equal("Current", Db.Field(r, "status"));
				Assert.Equal("3999", Db.Field(r, "postcode"));
				Assert.Equal("EXTVILLE", Db.Field(r, "locality"));
				Assert.Equal("950001", Db.Field(r, "address_ctr"));
			}
			finally { RemoveProperty(); }
		}

		[Fact]
		public void Property_search_without_a_connected_property_system_answers_the_address_asked_for()
		{
			Db.AddUser("ext_pnc", "pw1", "EXTPNC");
			// SetParameter returns an action that puts the previous value back; it is run in
			// finally even if an assert fails.
			var restore = Settings.SetParameter("sys_property", "L"); // Lynx: no section in c:\visiondb.ini, so no connection
			try
			{
				var r = Db.Get("ws_traveller", "ws_get_property", new NameValueCollection {
					{ "user_id", "ext_pnc" }, { "password", "pw1" }, { "address_id", "0" }, { "house_no", "12" },
					{ "street_name", "EXTON" }, { "street_type", "Street" }, { "locality_name", "extville" } });
				// With no property database reached, there is exactly one property_details
				// element, and it echoes the fields as sent. The locality stays lower case here,
				// unlike the connected case.
				var found = r.Descendants(Db.Tns + "property_details").Single();
				Assert.Equal("12", Db.Field(found, "house_number"));
				Assert.Equal("EXTON", Db.Field(found, "street_name"));
				Assert.Equal("Street", Db.Field(found, "street_type"));
				Assert.Equal("extville", Db.Field(found, "locality"));
			}
			finally { restore(); }
		}
	
		[Fact]
		public void Animal_details_answer_the_animal_its_owner_and_its_address()
		{
			Db.AddUser("ext_ani", "pw2", "EXTANI");
			AddProperty();
			// Name 950001 is the owner. Its mobile phone is what owner_mobile gives; the home
			// phone is not asserted.
			Prop("insert into nucname (name_ctr, name, given_names, title_desc, home_phone, mobile_phone) values (950001, 'Extern', 'Olive', 'Ms', '5550111', '0400950001')");
			// The animal row stores the codes EXTC, EXTB and EXTK rather than text, and gender as
			// 'M'.
			Prop("insert into animaster (animal_ctr, animal_type, animal_name, animal_class, breed_desc, colour_desc, gender, desexed, date_of_birth, licence_no, chip_no, disposal_desc) " +
				"values (950001, 'Dog', 'Rex', 'EXTC', 'EXTB', 'EXTK', 'M', 'Y', '2020-05-06', 'L950001', 'CHIP950001', 'Registered')");
			// Each descriptor row maps a code to display text under its descriptor type, so the
			// answer shows Kelpie, Red and Standard instead of the codes.
			Prop("insert into nucdescriptor (descriptor_type, descriptor_value, description) values ('#anibrd', 'EXTB', 'Kelpie'), ('#aniclr', 'EXTK', 'Red'), ('#anicls', 'EXTC', 'Standard')");
			Prop("insert into nucassociation (association_type, key1, key2) values ('AniOwner', 950001, 950001), ('AniProp', 950001, 950001)"); // the case name and address details look for
			try
			{
				var r = Db.Get("ws_traveller", "ws_get_animal_details", new NameValueCollection { { "user_id", "ext_ani" }, { "password", "pw2" }, { "animal_id", "950001" } });
				Assert.Equal("950001", Db.Field(r, "animal_no"));
				Assert.Equal("Rex", Db.Field(r, "animal_name"));
				Assert.Equal("Kelpie", Db.Field(r, "breed"));
				Assert.Equal("Red", Db.Field(r, "colour"));
				Assert.Equal("Standard", Db.Field(r, "class"));
				// The stored 'M' comes back as "Male".
				Assert.Equal("Male", Db.Field(r, "gender"));
				Assert.Equal("CHIP950001", Db.Field(r, "chip_no"));
				// The owner name is title, given names and surname joined by spaces.
				Assert.Equal("Ms Olive Extern", Db.Field(r, "owner_name"));
				Assert.Equal("0400950001", Db.Field(r, "owner_mobile"));
				Assert.Equal("950001", Db.Field(r, "property_no"));
				// The address is house number and street name, then a comma and the locality; the
				// postcode is not part of it.
				Assert.Equal("12 EXTON STREET, EXTVILLE", Db.Field(r, "address"));
				// StartsWith leaves room for a time part after the date.
				Assert.StartsWith("2020-05-06", Db.Field(r, "dob"));
			}
			finally { RemoveProperty(); }
		}
	
		[Fact]
		public void Name_lookup_answers_names_from_the_property_database()
		{
			Db.AddUser("ext_name", "pw3", "EXTNAME", "EXTGRP"); // a group without EXCLUDEPR: the property system is searched
			// Only the leftovers are cleared; this test needs a single name row and no property.
			RemoveProperty();
			Prop("insert into nucname (name_ctr, name, given_names, title_desc, home_phone, email_address, name_type_desc) values (950002, 'Externova', 'Petra', 'Dr', '5550222', 'petra@ext.test', 'IND')");
			try
			{
				// The lookup is posted as a SOAP body. The surname is sent in lower case against
				// the stored "Externova", and name_id is 0.
				var r = Db.Soap("ws_traveller", "ws_name_lookup", "<user_id>ext_name</user_id><password>pw3</password>" +
					"<search_param><name_id>0</name_id><surname>externova</surname></search_param>");
				// The lookup can return names from more than one source, so the test takes the
				// single entry whose origin label marks the property database.
				var found = r.Descendants(Db.Tns + "name_ctr").Select(e => e.Parent).Single(p => Db.Field(p, "name_origin") == "Proclaim");
				Assert.Equal("950002", Db.Field(found, "name_ctr"));
				Assert.Equal("Externova", Db.Field(found, "surname"));
				Assert.Equal("Petra", Db.Field(found, "given_names"));
				// Initials come from the given names: "Petra" gives "P".
				Assert.Equal("P", Db.Field(found, "initials"));
				Assert.Equal("Dr", Db.Field(found, "pref_title"));
				Assert.Equal("5550222", Db.Field(found, "telephone"));
				Assert.Equal("petra@ext.test", Db.Field(found, "email_address"));
				Assert.Equal("P", Db.Field(found, "name_origin_code"));
			}
			finally { RemoveProperty(); }
		}
	
		[Fact]
		public void Name_lookup_joins_a_linked_register_name_to_its_property_name()
		{
			Db.AddUser("ext_name", "pw3", "EXTNAME", "EXTGRP");
			RemoveProperty();
			// sr_new_name lives in the host's own database and is written through Db.Sql, so
			// RemoveProperty does not clear it. It is deleted here and again in finally.
			Db.Sql("delete from sr_new_name where name_id = 950030");
			Prop("insert into nucname (name_ctr, name, given_names, title_desc, name_type_desc) values (950030, 'Exlinked', 'Lin', 'Ms', 'IND')");
			// The register row's name_ctr 950030 points at the property name inserted just above.
			// That link is what the test expects the lookup to join on.
			Db.Sql("insert into sr_new_name (name_id, surname, given_names, mobile_no, name_ctr) values (950030, 'Exlinked', 'Lin', '0400 950', 950030)");
			try
			{
				var r = Db.Soap("ws_traveller", "ws_name_lookup", "<user_id>ext_name</user_id><password>pw3</password>" +
					"<search_param><name_id>0</name_id><surname>exlinked</surname></search_param>");
				// Single requires exactly one entry with this surname. It is the joined one,
				// marked "Linked", carrying both keys and the register row's mobile number.
				var found = r.Descendants(Db.Tns + "surname").Select(e => e.Parent).Single(p => Db.Field(p, "surname") == "Exlinked");
				Assert.Equal("Linked", Db.Field(found, "name_origin"));
				Assert.Equal("950030", Db.Field(found, "name_ctr"));
				Assert.Equal("950030", Db.Field(found, "name_id"));
				Assert.Equal("0400 950", Db.Field(found, "mobile_no"));
			}
			finally { RemoveProperty(); Db.Sql("delete from sr_new_name where name_id = 950030"); }
		}
	
		[Fact]
		public void Address_lookup_leaves_out_properties_whose_rate_analysis_is_in_the_exclusion_list()
		{
			Db.AddUser("ext_excl", "pw4", "EXTEXCL");
			AddProperty();
			// The control row declares which keys association type EXTOWN joins: key1 is a
			// name_ctr and key2 an address_ctr. RemoveProperty does not touch this table, so the
			// row is deleted before and after.
			Prop("delete from nucassociationcontrol where association_type = 'EXTOWN'");
			Prop("insert into nucassociationcontrol (association_type, identity1_keyname, identity2_keyname) values ('EXTOWN', 'name_ctr', 'address_ctr')");
			// There are two more properties on the same street. 950011's rate analysis is in the
			// exclusion list set below; 950012's is not.
			Prop("insert into nucproperty (property_no, rate_analysis_desc) values (950011, 'RA Skip'), (950012, 'RA Keep')");
			Prop("insert into nucaddress (address_ctr, property_no, street_no, house_no) values (950011, 950011, 950001, 11), (950012, 950012, 950001, 13)");
			// Name 950010 is tied to both addresses. No nucname row is inserted for it, because
			// the lookup is asked by name_ctr.
			Prop("insert into nucassociation (association_type, key1, key2) values ('EXTOWN', 950010, 950011), ('EXTOWN', 950010, 950012)");
			// The list has two entries, and only the first matches a property here. SetIni returns
			// the action that restores the old value.
			var restore = Settings.SetIni("APPLICATION", "RWBEXCRATEANAL", "RA Skip, RA Other");
			try
			{
				// A list of several entries is split at its commas, and the split ends after the last entry.
				var call = System.Threading.Tasks.Task.Run(() => Db.Get("ws_traveller", "ws_address_lookup", new NameValueCollection {
					{ "user_id", "ext_excl" }, { "password", "pw4" }, { "name_origin", "P" }, { "name_id", "0" }, { "name_ctr", "950010" } }));
				// Running the lookup on a task with a 30-second wait turns a lookup that never
				// returns into a failed assert instead of a stuck test run.
				Assert.True(call.Wait(TimeSpan.FromSeconds(30)), "the lookup did not end");
				var list = call.Result.Descendants(Db.Tns + "address_lookup_det").ToArray();
				// Only 950012 comes back. 950011 is excluded by its rate analysis, and address
				// 950001 from AddProperty is not associated with name 950010.
				Assert.Equal(new[] { "950012" }, list.Select(a => Db.Field(a, "address_ctr")));
				// House number 13 confirms that the remaining entry is 950012's address.
				Assert.Equal("13", Db.Field(list[0], "house_number"));
			}
			finally { restore(); RemoveProperty(); Prop("delete from nucassociationcontrol where association_type = 'EXTOWN'"); }
		}
	
		[Fact]
		public void Search_labels_a_property_address_on_a_floor_range_with_both_floor_numbers()
		{
			Db.AddUser("ext_flr", "pw5", "EXTFLR", "EXTFLR");
			// The user's group EXTFLR gets a row for function ENQUIRY/QUICK with every indicator
			// set to 'Y'. It is cleared first and again in finally.
			Db.Sql("delete from sr_sys_funct_data where security_group = 'EXTFLR'");
			Db.Sql("insert into sr_sys_funct_data (security_group, sys_code, function_code, order_no, avail_ind, add_ind, modify_ind, delete_ind, other1_ind, other2_ind, other3_ind, other4_ind, other5_ind, gen_code) " +
				"values ('EXTFLR', 'ENQUIRY', 'QUICK', 1, 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', '')");
			RemoveProperty();
			Prop("insert into nuclocality (locality_ctr, locality_name, postcode) values (950061, 'EXTFLOORVILLE', '3990')");
			Prop("insert into nucstreet (street_no, street_name, locality_ctr) values (950061, 'EXTFLOORST', 950061)");
			// Two addresses on one street: 950061 spans floors 1 to 3, and 950062 has floor 2 with
			// floor_no_to 0. No nucproperty rows are inserted; the labels come from address,
			// street and locality.
			Prop("insert into nucaddress (address_ctr, property_no, street_no, house_no, floor_no, floor_no_to) values (950061, 950061, 950061, 12, 1, 3), (950062, 950062, 950061, 14, 2, 0)");
			try
			{
				var r = Db.Get("ws_traveller", "ws_search", new NameValueCollection { { "user_id", "ext_flr" }, { "password", "pw5" }, { "search_param", "EXTFLOORST" }, { "search_limit", "0" } });
				// Each hit becomes "key: description", so a single comparison checks both.
				var hits = r.Descendants(Db.Tns + "key_id").Select(e => e.Value + ": " + Db.Field(e.Parent, "description"));
				// A range gives "Floor 1 to 3", while floor_no_to 0 gives just "Floor 2". The hits
				// are sorted so the answer's order does not matter.
				Assert.Equal(new[] { "950061: Floor 1 to 3 12 EXTFLOORST EXTFLOORVILLE", "950062: Floor 2 14 EXTFLOORST EXTFLOORVILLE" }, hits.OrderBy(h => h));
			}
			finally { RemoveProperty(); Db.Sql("delete from sr_sys_funct_data where security_group = 'EXTFLR'"); }
		}

		/// <summary>The first column of the first row in the asset database, or null.</summary>
		static object AssetScalar(string sql)
		{
			// Each call opens its own ODBC connection to the PostgreSQL asset database, reads one
			// value and closes the connection when the using block ends.
			using (var c = new OdbcConnection("Driver={PostgreSQL Unicode};Server=127.0.0.1;Port=5432;Database=assetsys;Uid=traveller;Pwd=traveller;"))
			{
				c.Open();
				// ExecuteScalar gives null when there is no row and DBNull for a SQL null. Mapping
				// DBNull to null lets Assert.Null cover both cases.
				using (var cmd = new OdbcCommand(sql, c)) { var r = cmd.ExecuteScalar(); return r is DBNull ? null : r; }
			}
		}

		/// <summary>
		/// Asset sends a statement to the asset database through Db.On; the tests use it only to
		/// delete their rows.
		/// </summary>
		static void Asset(string sql, params object[] values) => Db.On("assetsys", sql, values);

		// Work orders, through the completion of an action: rows 975000-979999, codes WOT.., user wot_u.
		const string Ours = "(select action_id from sr_assigned_to where request_id = 975010)";

		/// <summary>
		/// Rows are removed child first. Batch detail rows are found through their batch's rel_no,
		/// then batches, events, timers, actions and the request go. Setup rows for service WOTS
		/// and status WOTS1 follow, and last the asset database rows.
		/// </summary>
		static void RemoveWorkOrderRows()
		{
			Db.Sql("delete from sr_wor_t1_batch where rel_no in (select rel_no from sr_wor_batch where request_id = 975010)");
			Db.Sql("delete from sr_wor_batch where request_id = 975010");
			// This delete must come before sr_assigned_to is emptied, because Ours reads the
			// action ids from that table. The events are keyed by the request or by any of its
			// actions.
			Db.Sql("delete from sr_event_det where key_id = 975010 or key_id in " + Ours);
			Db.Sql("delete from sr_timer_tasks where request_id = 975010");
			Db.Sql("delete from sr_assigned_to where request_id = 975010");
			Db.Sql("delete from sr_requests where request_id = 975010");
			foreach (var t in new[] { "sr_service_types", "sr_request_types", "sr_req_profile", "sr_actn_comp_code", "sr_sum_action", "sr_sum_centre", "sr_sum_client", "sr_sum_locality", "sr_sum_officer", "sr_sum_outcome", "sr_sum_provider", "sr_sum_service", "sr_sum_structure" })
				Db.Sql("delete from " + t + " where service_code = 'WOTS'");
			Db.Sql("delete from sr_status_types where status_code = 'WOTS1'");
			// The asset tables hold the request id as text, hence the quotes.
			Asset("delete from create_wo where request_id = '975010'");
			Asset("delete from conquest_request where docref = '975010'");
		}

		/// <summary>Completes action 975011 (position 1 of request 975010, service WOTS / type WOTT) through the host with
		/// AssetType set: the request type's next step (position 2, after 1) has action format W, so the completion
		/// triggers it and its new action raises a work order. Gives that new action's id. addressId: the request's address.</summary>
		static long CompleteIntoWorkOrder(string assetType, object addressId = null)
		{
			// Every call builds the whole setup from scratch: the user, a cleanup, then service,
			// request type, request, action, completion code, status and profile step.
			Db.AddUser("wot_u", "pw", "WOTU");
			RemoveWorkOrderRows();
			Db.Sql("insert into sr_service_types (service_code, service_name, other_code) values ('WOTS', 'Wot Roads', 'RD-WOT')");
			Db.Sql("insert into sr_request_types (service_code, request_code, request_name, other_code) values ('WOTS', 'WOTT', 'Wot Pothole', 'PH-WOT')");
			// A null addressId leaves address_id empty. The failing-call test passes 975021
			// instead.
			Db.Sql("insert into sr_requests (request_id, service_code, request_code, function_code, responsible_code, finalised_ind, request_date, request_time, address_id) values (975010, 'WOTS', 'WOTT', '', 'WOTU', 'N', current_date, current_timestamp, ?)", addressId);
			// Action 975011 is position 1, open and of format D, booked two days ahead. Completing
			// it is what starts position 2.
			Db.Sql("insert into sr_assigned_to (action_id, request_id, responsible_code, reason_assigned, position_no, finalised_ind, status_code, action_format, assign_date, assign_time, booked_date, booked_time) " +
				"values (975011, 975010, 'WOTU', 'WOTR', 1, 'N', 'OPEN', 'D', current_date, current_timestamp, current_date + 2, current_timestamp + interval '2 days')");
			// Completion code WOTDONE under assign code WOTR sets status WOTS1. That status is
			// defined next as not finalised.
			Db.Sql("insert into sr_actn_comp_code (service_code, request_code, function_code, assign_code, action_code, action_name, status_code, active_ind) values ('WOTS', 'WOTT', '', 'WOTR', 'WOTDONE', 'Done', 'WOTS1', 'Y')");
			Db.Sql("insert into sr_status_types (status_code, status_name, finalised_ind) values ('WOTS1', 'Inspected', 'N')");
			// The step at position 2 comes after position 1 with format W and assign code WOTR2.
			// The query at the end looks for exactly these values to find the new action.
			Db.Sql("insert into sr_req_profile (service_code, request_code, function_code, position_no, after_pos_no, assign_code, responsible_code, action_format, weekend_ind, in_id_no, response_days, response_hrs, include_sat, include_sun, include_hols, include_shols) " +
				"values ('WOTS', 'WOTT', '', 2, 1, 'WOTR2', 'WOTU', 'W', 'N', 0, 1, 0, 'Y', 'Y', 'Y', 'Y')");
			// The caller's asset type picks the asset system that receives the work order.
			var restore = Settings.SetIni("APPLICATION", "ASSETTYPE", assetType);
			// f_rs_connect_assetdb finds visiondb.ini by the registry's AppPath less its last nine characters: c:\.
			var key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Elrilin");
			// The old value is kept so that finally can put it back, or remove the value when
			// there was none.
			var oldPath = key.GetValue("AppPath");
			key.SetValue("AppPath", @"c:\elril.exe");
			try
			{
				// completed_date is the current local time in ISO form with no zone. comments is
				// sent empty.
				var r = Db.Soap("ws_elrilin_action", "ws_complete_action", "<user_id>wot_u</user_id><password>pw</password><action_id>975011</action_id><request_id>975010</request_id>" +
					"<completed_code>WOTDONE</completed_code><comments></comments><completed_date>" + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss") + "</completed_date>");
				// The whole answer is the assert message, so a failing status shows the host's
				// reply.
				Assert.True(Db.Field(r, "ws_status") == "0", r.ToString());
				return Convert.ToInt64(Db.Scalar("select action_id from sr_assigned_to where request_id = 975010 and position_no = 2 and reason_assigned = 'WOTR2' and action_format = 'W'"));
			}
			finally
			{
				// These restores run even when the call or an assert fails, so the ini setting and
				// registry value do not carry into other tests.
				restore();
				// DeleteValue with false does not throw when the value is already missing.
				if (oldPath == null) key.DeleteValue("AppPath", false); else key.SetValue("AppPath", oldPath);
				key.Dispose();
			}
		}

		[Fact]
		public void Completing_an_action_into_a_work_order_step_leaves_its_row_in_create_wo_for_T1_Assets()
		{
			try
			{
				var action = CompleteIntoWorkOrder("T1 Assets");
				// concat_ws joins four columns with '|', so one scalar checks the service and
				// request names and their other codes. The expected values come from the
				// sr_service_types and sr_request_types rows.
				Assert.Equal("Wot Roads|RD-WOT|Wot Pothole|PH-WOT", AssetScalar("select concat_ws('|', service_name, service_other_code, request_name, request_other_code) from create_wo where request_id = '975010' and action_id = '" + action + "'"));
				// Exactly one detail row is expected under the new action's batch.
				Assert.Equal(1L, Convert.ToInt64(Db.Scalar("select count(*) from sr_wor_t1_batch where rel_no in (select rel_no from sr_wor_batch where request_id = 975010 and action_id = ?)", action)));
			}
			finally { RemoveWorkOrderRows(); }
		}

		[Fact]
		public void Completing_an_action_into_a_work_order_step_gives_T1_Assets_the_address_of_a_request_without_a_customer()
		{
			try
			{
				// RemoveWorkOrderRows does not touch the request address tables, so this test
				// clears its own rows before and after.
				Db.Sql("delete from sr_req_addrs where request_id = 975010");
				Db.Sql("delete from sr_new_address where address_id = 975020");
				Db.Sql("insert into sr_new_address (address_id, house_number, house_no_suffix, street_name, type_name, locality_name) values (975020, '7', '', 'Wotstreet', 'Rd', 'Wottown')");
				// The address is linked only through sr_req_addrs; sr_requests.address_id stays
				// null because no addressId is passed.
				Db.Sql("insert into sr_req_addrs (request_id, address_id, address_type) values (975010, 975020, 'WOTA')");
				var action = CompleteIntoWorkOrder("T1 Assets");
				// cust_addr joins house number, street, type and locality with single spaces; the
				// empty suffix adds nothing.
				Assert.Equal("7 Wotstreet Rd Wottown", AssetScalar("select cust_addr from create_wo where request_id = '975010' and action_id = '" + action + "'"));
			}
			finally
			{
				RemoveWorkOrderRows();
				Db.Sql("delete from sr_req_addrs where request_id = 975010");
				Db.Sql("delete from sr_new_address where address_id = 975020");
			}
		}

		[Fact]
		public void Completing_an_action_into_a_work_order_step_stores_the_Conquest_reference_number()
		{
			try
			{
				var action = CompleteIntoWorkOrder("Conquest");
				// The asset database keys this row by docref, the request id as text. The test
				// expects the same number to be kept as wko_id on the new action's batch row.
				var reference = AssetScalar("select referenceid from conquest_request where docref = '975010'");
				Assert.NotNull(reference);
				Assert.Equal(Convert.ToInt64(reference), Convert.ToInt64(Db.Scalar("select wko_id from sr_wor_batch where request_id = 975010 and action_id = ?", action)));
			}
			finally { RemoveWorkOrderRows(); }
		}

		[Fact]
		public void Completing_an_action_into_a_work_order_step_records_no_work_order_event_when_the_Conquest_call_fails()
		{
			try
			{
				Db.Sql("delete from sr_new_address where address_id = 975021");
				// The street name is longer than the procedure's column for it takes (30 characters), so the call fails.
				Db.Sql("insert into sr_new_address (address_id, house_number, house_no_suffix, street_name, type_name, locality_name) values (975021, '7', '', 'Princes Highway Eastbound Service', 'Rd', 'Wottown')");
				// 975021 becomes the request's own address_id, so this is the address the asset
				// system receives.
				var action = CompleteIntoWorkOrder("Conquest", 975021);
				Assert.Null(AssetScalar("select referenceid from conquest_request where docref = '975010'"));
				// No 'New Workorder' event may exist on the request or on the new action after the
				// failed call.
				Assert.Equal(0L, Convert.ToInt64(Db.Scalar("select count(*) from sr_event_det where event_type = 'New Workorder' and (key_id = 975010 or key_id = ?)", action)));
			}
			finally
			{
				RemoveWorkOrderRows();
				Db.Sql("delete from sr_new_address where address_id = 975021");
			}
		}

		[Fact]
		public void Completing_an_action_into_a_work_order_step_queues_the_Hansen_command_with_the_request_description()
		{
			try
			{
				Db.Sql("delete from sr_req_det_texts where request_id = 975010");
				// The request description is stored as part 1. The test expects it to reach the
				// command unchanged.
				Db.Sql("insert into sr_req_det_texts (request_id, part_no, part_text) values (975010, 1, 'Deep pothole')");
				var action = CompleteIntoWorkOrder("Hansen");
				// The queued command is found by the new action's id. Its fields are &-separated
				// pairs, so the description must appear between two ampersands.
				Assert.Contains("&DESCRIPTION=Deep pothole&", (string)AssetScalar("select command from batch_input where input_id = " + action));
			}
			finally
			{
				RemoveWorkOrderRows();
				Db.Sql("delete from sr_req_det_texts where request_id = 975010");
				// The queued rows of this request are found by the CUST_REQ_ID pair inside the
				// command text.
				Asset("delete from batch_input where command collate \"default\" like '%&CUST_REQ_ID=975010&%'");
			}
		}

		// ---- document systems ------------------------------------------------------------------------------------

		/// <summary>Runs body with DocMgmt pointing at an InfoXpert stand-in (user extix / ixpw) holding document 950101; settings restored after.</summary>
		static void WithInfoXpert(Action<InfoXpertServer> body, string password = "ixpw")
		{
			// The using block disposes the local document server after the body has run and the
			// settings have been restored.
			using (var ix = new InfoXpertServer("extix", password))
			{
				// Document 950101 is there in every test. Its name contains "fence", which is what
				// the search test matches.
				ix.Add("950101", "Ext fence photo.jpg", "Fence at the north gate", "fence gate");
				// Each SetIni returns its own undo action; the list keeps them in the order the
				// settings were made.
				var saved = new List<Action>
				{
					Settings.SetIni("DOCMGMT", "SYSTEM", "InfoXpert"),
					Settings.SetIni("DOCMGMT", "USERID", "extix"),
					Settings.SetIni("DOCMGMT", "PASSWORD", password),
					Settings.SetIni("DOCMGMT", "INFOXPERTWSURL", ix.Url),
					Settings.SetIni("DOCMGMT", "INFOXPERTAPPURL", "http://ix.example/"),
					Settings.SetIni("DOCMGMT", "INFOXPERTVIEWPATH", "docs/"),
				};
				// The settings are undone in reverse order, and even when body throws.
				try { body(ix); }
				finally { saved.Reverse(); saved.ForEach(restore => restore()); }
			}
		}

		/// <summary>
		/// Login builds the host query: user and password first, then the extra arguments taken two
		/// at a time as name and value. An odd count indexes past the end on the last name.
		/// </summary>
		static NameValueCollection Login(string user, string password, params string[] more)
		{
			var q = new NameValueCollection { { "user_id", user }, { "password", password } };
			for (int i = 0; i < more.Length; i += 2) q.Add(more[i], more[i + 1]);
			return q;
		}

		[Fact]
		public void Edms_available_with_InfoXpert_logs_in_to_it()
		{
			Db.AddUser("ext_ix", "pw5", "EXTIX");
			WithInfoXpert(ix =>
			{
				var r = Db.Get("ws_traveller", "ws_edms_available", Login("ext_ix", "pw5"));
				Assert.Equal("0", Db.Field(r, "ws_status"));
				Assert.Equal("Infoxpert available", Db.Field(r, "ws_message"));
				Assert.Equal("InfoXpert", Db.Field(r, "ws_edms_system"));
				// ix.Calls records each request the server received. The login is expected as the
				// configured user and password in query-string form.
				Assert.Contains(ix.Calls, c => c.StartsWith("AuthenticateUser UID=extix&PWD=ixpw"));
			});
		}

		[Fact]
		public void Edms_available_with_InfoXpert_logs_in_with_a_password_holding_an_ampersand()
		{
			// This passes "ix&pw" both as the server's login and as the configured password. The
			// login only succeeds if the full password reaches the server.
			Db.AddUser("ext_ix", "pw5", "EXTIX");
			WithInfoXpert(ix =>
			{
				var r = Db.Get("ws_traveller", "ws_edms_available", Login("ext_ix", "pw5"));
				Assert.Equal("0", Db.Field(r, "ws_status"));
				Assert.Equal("Infoxpert available", Db.Field(r, "ws_message"));
			}, "ix&pw");
		}

		[Fact]
		public void Edms_search_with_InfoXpert_answers_the_matching_documents()
		{
			Db.AddUser("ext_ix", "pw5", "EXTIX");
			WithInfoXpert(ix =>
			{
				// The second document does not match "fence", so Single shows that only 950101
				// comes back.
				ix.Add("950102", "Ext invoice.pdf", "Invoice");
				var r = Db.Get("ws_traveller", "ws_edms_search", Login("ext_ix", "pw5", "search_param", "fence", "search_type", "docname"));
				var doc = r.Descendants(Db.Tns + "document_id").Select(e => e.Parent).Single();
				Assert.Equal("950101", Db.Field(doc, "document_id"));
				Assert.Equal("Fence at the north gate", Db.Field(doc, "document_desc"));
				// The URL is the application URL, then the view path, then "~D" and the document
				// id.
				Assert.Equal("http://ix.example/docs/~D950101", Db.Field(doc, "document_url"));
			});
		}

		[Fact]
		public void Edms_link_document_with_InfoXpert_adds_the_request_to_the_documents_property_set()
		{
			Db.AddUser("ext_ix", "pw5", "EXTIX");
			WithInfoXpert(ix =>
			{
				// No request row is inserted; only the id 950020 is passed on to the document
				// server.
				var r = Db.Get("ws_traveller", "ws_edms_link_document", Login("ext_ix", "pw5", "request_id", "950020", "doc_id", "950101"));
				Assert.Equal("0", Db.Field(r, "ws_status"));
				Assert.Equal("Document linked to request", Db.Field(r, "ws_message"));
				// Linking is expected to give the document exactly one row, in set XI_INTEGRATION,
				// whose CRM_ID is the request id.
				var row = ix.Find("950101").Rows.Single();
				Assert.Equal("XI_INTEGRATION", row.Set);
				Assert.Equal("950020", row.Fields["CRM_ID"]);
			});
		}

		[Fact]
		public void Edms_links_with_InfoXpert_answer_the_documents_linked_to_the_request()
		{
			Db.AddUser("ext_ix", "pw5", "EXTIX");
			WithInfoXpert(ix =>
			{
				// 950103 is linked to request 950021 ahead of time through an XI_INTEGRATION row.
				// 950101 has no such row, so only 950103 comes back.
				ix.Add("950103", "Ext letter.doc", "Letter to resident").Rows.Add(("XI_INTEGRATION", 1, new Dictionary<string, string> { { "CRM_ID", "950021" } }));
				var r = Db.Get("ws_traveller", "ws_get_edms_links", Login("ext_ix", "pw5", "request_id", "950021"));
				var doc = r.Descendants(Db.Tns + "document_id").Select(e => e.Parent).Single();
				Assert.Equal("950103", Db.Field(doc, "document_id"));
				Assert.Equal("Letter to resident", Db.Field(doc, "document_desc"));
			});
		}
	}
}
