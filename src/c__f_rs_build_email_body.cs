/*
 * Builds the plain-text notification email for one service request, and optionally one action on
 * it, then returns it as a single string. It reads label texts from the site setup row, the
 * request row, the action assignment, provider details and the requestor's name and addresses
 * through embedded selects. Other global functions supply officer names, type descriptions, detail
 * text, user defined fields and events. The email type decides which sections are added: "M"
 * returns after the header, "F" delegates the contact block, "D" shows only the location, and any
 * other value shows requestor and location details. Every helper shares the application's sqlca,
 * so LastSqlFailed must be read straight after the statement it is meant to judge.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("f_rs_build_email_body", PBGroupType.FUNCTION, "c:\\devt\\crm\\crmweb\\crm_ws_common.pbl", null)]
public class c__f_rs_build_email_body : PBFunction_Object {

	private static readonly PBDataType TYPE_DATETIME = PBDataType.DateTime;
	private static readonly PBDataType TYPE_LONG = PBDataType.Long;
	private static readonly PBDataType TYPE_STRING = PBDataType.String;
	private static readonly DBFetchDirection FETCH_NEXT = (DBFetchDirection)1;

	/// <summary>
	/// Each PBSQL call below needs the current session's runtime handle, so this is fetched fresh
	/// per call rather than cached in a field.
	/// </summary>
	private static IntPtr RuntimeHandle() {
		return PBSession.CurrentSession.rtthis;
	}

	/// <summary>
	/// Any non-zero SQLCode counts as failure, so a select or fetch that finds no row is treated
	/// the same as a database error by every caller.
	/// </summary>
	private static bool LastSqlFailed() {
		return (bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0));
	}

	/// <summary>
	/// Builds the type list for selects whose outputs are all strings; count must equal the number
	/// of outputs, for example 8 for the site setup labels.
	/// </summary>
	private static PBDataType[] StringTypes(int count) {
		PBDataType[] types = new PBDataType[count];
		for (int idx = 0; idx < count; idx++) {
			types[idx] = TYPE_STRING;
		}
		return types;
	}

	// Runs an embedded select; the selected values are written back into outputs
	private static void SelectInto(string[] sql, IPBValue[] inputs, IPBValue[] outputs, PBDataType[] types) {
		// The SQL fragments are joined around the inputs in order, so sql has one more entry than
		// there are inputs.
		DBStatement statement = new DBStatement(sql, inputs);
		DBOutputVarInfo[] outputInfo = new DBOutputVarInfo[outputs.Length];
		for (int idx = 0; idx < outputInfo.Length; idx++) {
			// One output descriptor per output slot, so outputs.Length must match the number of
			// selected columns.
			outputInfo[idx] = new DBOutputVarInfo(false);
		}
		// Parameterless selects pass null inputs, which is kept as null; otherwise the select
		// receives its own array rather than the caller's.
		IPBValue[] selectInputs = inputs == null ? null : (IPBValue[])inputs.Clone();
		// Results are written into the outputs array slots, so callers copy each slot back into
		// its local variable, and the outcome is left in sqlca for LastSqlFailed.
		PBSQL.Select(RuntimeHandle(), new DBStatement(statement, outputInfo), selectInputs, outputs, types, c__traveller.GetCurrentApplication().sqlca);
	}

	// get the default address and location types
	private static void SelectAddressTypes(ref PBString addressType, ref PBString locationType) {
		IPBValue[] outputs = new IPBValue[] { addressType, locationType };
		SelectInto(new string[] { "select wb_atype,wb_ltype     from sr_parameters " }, null, outputs, StringTypes(2));
		addressType = (PBString)outputs[0];
		locationType = (PBString)outputs[1];
		// A null type becomes an empty string, so the cursor in FetchAddressId is bound with a
		// value rather than null.
		if ((bool)PBSystemFunctions.IsNull((PBAny)addressType)) {
			addressType = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)locationType)) {
			locationType = new PBString("");
		}
	}

	// Check if type exists; the fallback is used when no address of that type is found
	private static PBLong FetchAddressId(string cursorName, PBLong requestId, PBString addressType, PBLong addressId, PBLong fallback) {
		string[] sql = new string[] { "   select address_id    from sr_req_addrs    where request_id = ", " and    address_type = ", " " };
		DBCursor cursor = new DBCursor(cursorName, sql, new IPBValue[] { requestId, addressType }, c__traveller.GetCurrentApplication().sqlca);
		PBSQL.Open(RuntimeHandle(), cursor);
		IPBValue[] outputs = new IPBValue[] { addressId };
		DBStatement fetch = new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, FETCH_NEXT);
		PBSQL.Fetch(RuntimeHandle(), cursor, fetch, new PBDataType[] { TYPE_LONG }, outputs);
		PBLong result = (PBLong)outputs[0];
		// The check runs before Close so SQLCode still reflects the fetch; when no row is found,
		// the caller's fallback id is returned instead.
		if (LastSqlFailed()) {
			result = fallback;
		}
		PBSQL.Close(RuntimeHandle(), cursor);
		return result;
	}

	/// <summary>
	/// Chooses one of three layouts. When suffixCheck is exactly a single space, the plain house
	/// number is used, for example "12", "Main", "St", "Northside" gives "12 Main St Northside".
	/// Otherwise the suffix form replaces the house number. The postcode is appended only when
	/// otherId is set and non-zero.
	/// </summary>
	private static PBString FormatAddress(PBString suffixCheck, PBLong otherId, PBString houseNumber, PBString houseNoSuffix, PBString street, PBString streetType, PBString locality, PBString postcode) {
		PBString space = new PBString(" ");
		if ((bool)(suffixCheck == space)) {
			return PBSystemFunctions.Trim(houseNumber) + space + PBSystemFunctions.Trim(street) + space + PBSystemFunctions.Trim(streetType) + space + PBSystemFunctions.Trim(locality);
		}
		if ((bool)(PBSystemFunctions.IsNull((PBAny)otherId) | otherId == new PBLong(0))) {
			return PBSystemFunctions.Trim(houseNoSuffix) + space + PBSystemFunctions.Trim(street) + space + PBSystemFunctions.Trim(streetType) + space + PBSystemFunctions.Trim(locality);
		}
		return PBSystemFunctions.Trim(houseNoSuffix) + space + PBSystemFunctions.Trim(street) + space + PBSystemFunctions.Trim(streetType) + space + PBSystemFunctions.Trim(locality) + space + PBSystemFunctions.Trim(postcode);
	}

	/// <summary>
	/// Null or empty text becomes a single space, so the value can be concatenated into the body
	/// and still shows as a gap.
	/// </summary>
	private static PBString BlankIfEmpty(PBString value) {
		if ((bool)(PBSystemFunctions.IsNull((PBAny)value) | value == new PBString(""))) {
			return new PBString(" ");
		}
		return value;
	}

	/// <summary>
	/// a_action_id of 0 means a request-level email, and any other value means an action email.
	/// a_email_type selects the sections ("M", "F", "D", "Y" or other). a_message and a_changes are
	/// placed in the header.
	/// </summary>
	[PBFunction("f_rs_build_email_body", PBModifier.NONE, PBFunctionType.GLOBALFUNCTION)]
	public static PBString f_rs_build_email_body(PBLong a_request_id, PBLong a_action_id, PBString a_message, PBString a_changes, PBString a_email_type) {
		PBLong l_request_id = PBLong.DefaultValue;
		PBLong l_address_id = PBLong.DefaultValue;
		PBLong l_name_id = PBLong.DefaultValue;
		PBLong l_location_id = PBLong.DefaultValue;
		PBLong l_other_id = PBLong.DefaultValue;
		PBLong l_loc_other_id = PBLong.DefaultValue;
		PBLong la_request_id = PBLong.DefaultValue;
		PBLong l_action_id = PBLong.DefaultValue;
		PBString l_service_code = PBString.DefaultValue;
		PBString l_request_code = PBString.DefaultValue;
		PBString l_contractor_no = PBString.DefaultValue;
		PBString l_status_code = PBString.DefaultValue;
		PBString l_responsible_code = PBString.DefaultValue;
		PBString l_priority_code = PBString.DefaultValue;
		PBString l_received_code = PBString.DefaultValue;
		PBString l_received_by = PBString.DefaultValue;
		PBString l_from_code = PBString.DefaultValue;
		PBString l_finalised_ind = PBString.DefaultValue;
		PBString l_provider_notified = PBString.DefaultValue;
		PBString l_function_code = PBString.DefaultValue;
		PBString l_centre_code = PBString.DefaultValue;
		PBString l_area_code = PBString.DefaultValue;
		PBString l_subarea_code = PBString.DefaultValue;
		PBString l_in_time_ind = PBString.DefaultValue;
		PBString l_escalated_ind = PBString.DefaultValue;
		PBString l_officer_notified = PBString.DefaultValue;
		PBString l_assign_name = PBString.DefaultValue;
		PBString l_officer_name = PBString.DefaultValue;
		PBString l_request_no = PBString.DefaultValue;
		PBString l_service_type = PBString.DefaultValue;
		PBString l_request_type = PBString.DefaultValue;
		PBString l_function_desc = PBString.DefaultValue;
		PBString l_request_date_text = PBString.DefaultValue;
		PBString l_request_time_text = PBString.DefaultValue;
		PBString l_due_date = PBString.DefaultValue;
		PBString l_due_time = PBString.DefaultValue;
		PBString l_priority_desc = PBString.DefaultValue;
		PBString l_status_date_text = PBString.DefaultValue;
		PBString l_status_time_text = PBString.DefaultValue;
		PBString l_detail_text = PBString.DefaultValue;
		PBString l_escalated_desc = PBString.DefaultValue;
		PBString l_contractor_name = PBString.DefaultValue;
		PBString l_address_line_1 = PBString.DefaultValue;
		PBString l_address_line_2 = PBString.DefaultValue;
		PBString l_postcode = PBString.DefaultValue;
		PBString l_contact_name = PBString.DefaultValue;
		PBString l_contact_phone = PBString.DefaultValue;
		PBString l_surname = PBString.DefaultValue;
		PBString l_given_names = PBString.DefaultValue;
		PBString l_initials = PBString.DefaultValue;
		PBString l_pref_title = PBString.DefaultValue;
		PBString l_name_type = PBString.DefaultValue;
		PBString l_requestor_name = PBString.DefaultValue;
		PBString l_responsible_name = PBString.DefaultValue;
		PBString l_addr_house_number = PBString.DefaultValue;
		PBString l_addr_house_no_suffix = PBString.DefaultValue;
		PBString l_addr_description = PBString.DefaultValue;
		PBString l_addr_address = PBString.DefaultValue;
		PBString l_addr_street_code = PBString.DefaultValue;
		PBString l_addr_type_code = PBString.DefaultValue;
		PBString l_addr_locality_code = PBString.DefaultValue;
		PBString l_addr_postcode = PBString.DefaultValue;
		PBString l_house_number = PBString.DefaultValue;
		PBString l_house_no_suffix = PBString.DefaultValue;
		PBString l_address_desc = PBString.DefaultValue;
		PBString l_street_name = PBString.DefaultValue;
		PBString l_addr_type_desc = PBString.DefaultValue;
		PBString l_locality = PBString.DefaultValue;
		PBString l_postcode_addr = PBString.DefaultValue;
		PBString l_ws_body = PBString.DefaultValue;
		PBString l_address_type = PBString.DefaultValue;
		PBString l_location_type = PBString.DefaultValue;
		PBString l_email_link = PBString.DefaultValue;
		PBString l_traveller_link = PBString.DefaultValue;
		// Separator written between every section of the body.
		PBString l_ws_email_line = new PBString("------------------------------------------------");
		// Lines are joined with CR LF throughout.
		PBString l_cr = new PBString("\r\n");
		PBString l_telephone = PBString.DefaultValue;
		PBString l_work_phone = PBString.DefaultValue;
		PBString l_mobile_no = PBString.DefaultValue;
		PBString l_fax_no = PBString.DefaultValue;
		PBString l_email_address = PBString.DefaultValue;
		PBString l_company_name = PBString.DefaultValue;
		PBString l_property_no = PBString.DefaultValue;
		PBString l_action = PBString.DefaultValue;
		PBString l_oride_ind = PBString.DefaultValue;
		PBString l_changes = PBString.DefaultValue;
		PBString l_email_type = PBString.DefaultValue;
		PBString l_traveller_url = PBString.DefaultValue;
		PBString l_include_events = PBString.DefaultValue;
		PBString l_site_action_code = PBString.DefaultValue;
		PBString l_ws_entity_text = PBString.DefaultValue;
		PBString l_ws_req_text = PBString.DefaultValue;
		PBString l_ws_officer_text = PBString.DefaultValue;
		PBString l_ws_request_no_text = PBString.DefaultValue;
		PBString l_ws_action_text = PBString.DefaultValue;
		PBString l_ws_action_id_text = PBString.DefaultValue;
		PBString l_ws_customer_text = PBString.DefaultValue;
		PBString l_ws_provider_text = PBString.DefaultValue;
		PBDateTime l_request_date = PBDateTime.DefaultValue;
		PBDateTime l_request_time = PBDateTime.DefaultValue;
		PBDateTime l_booked_date_dt = PBDateTime.DefaultValue;
		PBDateTime l_booked_time_dt = PBDateTime.DefaultValue;
		PBDateTime l_status_date = PBDateTime.DefaultValue;
		PBDateTime l_date_notified = PBDateTime.DefaultValue;
		PBDateTime l_status_time = PBDateTime.DefaultValue;
		PBBoolean l_ws_action_email = PBBoolean.DefaultValue;
		// One structure instance is reused for every address lookup: s_address_id is set before
		// each f_rs_get_addr_info call and the returned fields are copied out straight after, so
		// later lookups overwrite earlier ones.
		c__st_rs_other_addr l_rs_other_addr = (c__st_rs_other_addr)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_other_addr));

		//  Determine site action code
		l_request_id = a_request_id;
		// A second copy of the request id binds the address cursors and the name-type select.
		la_request_id = a_request_id;
		// The system type read from the ini file, defaulting to "S", selects which sr_site_setup
		// row supplies the label texts.
		l_site_action_code = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("SYSTEMTYPE"), new PBString("S"));

		// The slot order must match the eight selected columns and the read-back below, for
		// example slot 4 holds t_entity, the entity label used in headings.
		IPBValue[] l_setup = new IPBValue[] { l_ws_request_no_text, l_ws_req_text, l_ws_provider_text, l_ws_officer_text, l_ws_entity_text, l_ws_action_text, l_ws_action_id_text, l_ws_customer_text };
		SelectInto(new string[] { "select t_request_id,t_req_id,t_provider,t_officer,t_entity,t_actn,   t_act_id,t_customer     from sr_site_setup    where system_code = ", " " },
			new IPBValue[] { l_site_action_code }, l_setup, StringTypes(8));
		l_ws_request_no_text = (PBString)l_setup[0];
		l_ws_req_text = (PBString)l_setup[1];
		l_ws_provider_text = (PBString)l_setup[2];
		l_ws_officer_text = (PBString)l_setup[3];
		l_ws_entity_text = (PBString)l_setup[4];
		l_ws_action_text = (PBString)l_setup[5];
		l_ws_action_id_text = (PBString)l_setup[6];
		l_ws_customer_text = (PBString)l_setup[7];

		// Set value to use for attention of field in letter
		if ((bool)(a_action_id == new PBLong(0))) {
			// Without an action, the heading uses the site's entity label; with one, it says
			// "Action" and the action id is used for the link and assignment lookup.
			l_ws_action_email = new PBBoolean(false);
			l_action_id = new PBLong(0);
			l_action = l_ws_entity_text;
		} else {
			l_ws_action_email = new PBBoolean(true);
			l_action_id = a_action_id;
			l_action = new PBString("Action");
		}

		l_changes = a_changes;
		l_email_type = a_email_type;

		// get the ini setting for the traveller link
		l_email_link = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("TravellerEmailLink"), new PBString("N"));
		// The link is built only when the ini flag is "Y", and every later use checks the same
		// flag, so the unset link value is never written.
		if ((bool)(l_email_link == new PBString("Y"))) {
			l_traveller_url = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("TravellerURL"), new PBString("http://traveller.example/"));

			if ((bool)(l_ws_action_email == new PBBoolean(true))) {
				l_traveller_link = l_traveller_url + new PBString("index.php?page=view-action&id=") + PBSystemFunctions.String((PBAny)l_action_id);
			} else {
				l_traveller_link = l_traveller_url + new PBString("index.php?page=view-request&id=") + PBSystemFunctions.String((PBAny)l_request_id);
			}
		}

		// Build body
		l_ws_body = l_cr + new PBString("Orbis CRM - ") + l_action + new PBString(" Notification") + l_cr;
		// The header starts with a blank line, then the heading, message, changes and a separator.
		l_ws_body += a_message;
		l_ws_body += l_cr + l_cr + l_changes + l_cr;
		l_ws_body += l_ws_email_line + l_cr;

		// For mini script only want request/action detail with traveller link
		if ((bool)(l_email_type == new PBString("M"))) {
			// The mini email stops here with only the header; the link, when enabled, is placed
			// above it as the first line.
			if ((bool)(l_email_link == new PBString("Y"))) {
				l_ws_body = l_cr + new PBString("Traveller Link: ") + l_traveller_link + l_cr + l_cr + l_ws_body;
			}
			return l_ws_body;
		}

		//  Select request details
		IPBValue[] l_request = new IPBValue[] {
			l_request_date, l_request_time, l_service_code, l_request_code, l_contractor_no,
			l_booked_date_dt, l_booked_time_dt, l_status_code, l_status_date, l_address_id,
			l_name_id, l_responsible_code, l_priority_code, l_received_code, l_received_by,
			l_from_code, l_finalised_ind, l_provider_notified, l_date_notified, l_function_code,
			l_centre_code, l_area_code, l_subarea_code, l_location_id, l_in_time_ind,
			l_escalated_ind, l_status_time, l_officer_notified };
		// The 28 types, the 28 output slots and the selected column list must stay in the same
		// order; provider_no is read into l_contractor_no and booked_date and booked_time into the
		// booked variables.
		PBDataType[] l_request_types = new PBDataType[] {
			TYPE_DATETIME, TYPE_DATETIME, TYPE_STRING, TYPE_STRING, TYPE_STRING,
			TYPE_DATETIME, TYPE_DATETIME, TYPE_STRING, TYPE_DATETIME, TYPE_LONG,
			TYPE_LONG, TYPE_STRING, TYPE_STRING, TYPE_STRING, TYPE_STRING,
			TYPE_STRING, TYPE_STRING, TYPE_STRING, TYPE_DATETIME, TYPE_STRING,
			TYPE_STRING, TYPE_STRING, TYPE_STRING, TYPE_LONG, TYPE_STRING,
			TYPE_STRING, TYPE_DATETIME, TYPE_STRING };
		SelectInto(new string[] { "select request_date,request_time,service_code,request_code,   provider_no,booked_date,booked_time,status_code,status_date,address_id,   name_id,responsible_code,priority_code,received_code,received_by,   from_code,finalised_ind,provider_notified,date_notified,function_code,   centre_code,area_code,subarea_code,location_id,in_time_ind,escalated_ind,   status_time,officer_notified     from sr_requests    where request_id = ", " " },
			new IPBValue[] { l_request_id }, l_request, l_request_types);
		l_request_date = (PBDateTime)l_request[0];
		l_request_time = (PBDateTime)l_request[1];
		l_service_code = (PBString)l_request[2];
		l_request_code = (PBString)l_request[3];
		l_contractor_no = (PBString)l_request[4];
		l_booked_date_dt = (PBDateTime)l_request[5];
		l_booked_time_dt = (PBDateTime)l_request[6];
		l_status_code = (PBString)l_request[7];
		l_status_date = (PBDateTime)l_request[8];
		l_address_id = (PBLong)l_request[9];
		l_name_id = (PBLong)l_request[10];
		l_responsible_code = (PBString)l_request[11];
		l_priority_code = (PBString)l_request[12];
		l_received_code = (PBString)l_request[13];
		l_received_by = (PBString)l_request[14];
		l_from_code = (PBString)l_request[15];
		l_finalised_ind = (PBString)l_request[16];
		l_provider_notified = (PBString)l_request[17];
		l_date_notified = (PBDateTime)l_request[18];
		l_function_code = (PBString)l_request[19];
		l_centre_code = (PBString)l_request[20];
		l_area_code = (PBString)l_request[21];
		l_subarea_code = (PBString)l_request[22];
		l_location_id = (PBLong)l_request[23];
		l_in_time_ind = (PBString)l_request[24];
		l_escalated_ind = (PBString)l_request[25];
		l_status_time = (PBDateTime)l_request[26];
		l_officer_notified = (PBString)l_request[27];

		//  Check for null values
		if ((bool)PBSystemFunctions.IsNull((PBAny)l_name_id)) {
			// Null ids become 0 so the later == 0 tests route them to the default-type cursor
			// lookups.
			l_name_id = new PBLong(0);
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)l_address_id)) {
			l_address_id = new PBLong(0);
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)l_location_id)) {
			l_location_id = new PBLong(0);
		}

		// The input officer name is blanked if empty, but the responsible officer name is used as
		// returned.
		l_officer_name = BlankIfEmpty(c__f_rs_get_officer_name.f_rs_get_officer_name(l_received_by));
		l_responsible_name = c__f_rs_get_officer_name.f_rs_get_officer_name(l_responsible_code);
		l_request_no = PBSystemFunctions.String((PBAny)l_request_id);
		// Dates use a day, abbreviated month and four-digit year mask, and times use a 12-hour
		// clock with AM or PM.
		l_request_date_text = PBSystemFunctions.String((PBAny)l_request_date, new PBString("dd-mmm-yyyy"));
		l_request_time_text = PBSystemFunctions.String((PBAny)l_request_time, new PBString("h:mm AM/PM"));
		l_service_type = BlankIfEmpty(c__f_rs_get_service_type.f_rs_get_service_type(l_service_code));
		l_request_type = BlankIfEmpty(c__f_rs_get_request_type.f_rs_get_request_type(l_service_code, l_request_code));
		l_function_desc = BlankIfEmpty(c__f_rs_get_function_type.f_rs_get_function_type(l_service_code, l_request_code, l_function_code));
		l_due_date = PBSystemFunctions.String((PBAny)l_booked_date_dt, new PBString("dd-mmm-yyyy"));
		l_due_time = PBSystemFunctions.String((PBAny)l_booked_time_dt, new PBString("h:mm AM/PM"));

		// Get Priority desc
		IPBValue[] l_priority = new IPBValue[] { l_priority_desc };
		SelectInto(new string[] { "select priority_name     from sr_priority_codes    where priority_code = ", " " },
			new IPBValue[] { l_priority_code }, l_priority, StringTypes(1));
		l_priority_desc = (PBString)l_priority[0];

		// If no priority row is found, the raw priority code is shown instead of its name.
		if (LastSqlFailed()) {
			l_priority_desc = l_priority_code;
		}
		l_priority_desc = BlankIfEmpty(l_priority_desc);

		l_status_date_text = PBSystemFunctions.String((PBAny)l_status_date, new PBString("dd-mmm-yyyy"));
		l_status_time_text = PBSystemFunctions.String((PBAny)l_status_time, new PBString("h:mm AM/PM"));

		// get detail text
		l_detail_text = c__f_rs_get_detail_text.f_rs_get_detail_text(l_request_id);

		// get instructions
		c__f_rs_get_inst_text.f_rs_get_inst_text(l_request_id);

		// Construct request detail
		if ((bool)(l_finalised_ind == new PBString("Y"))) {
			// Only "Y" gives "Yes"; any other value gives "No".
			l_finalised_ind = new PBString("Yes");
		} else {
			l_finalised_ind = new PBString("No");
		}

		if ((bool)(l_escalated_ind == new PBString("Y"))) {
			l_escalated_desc = new PBString("Yes");
		} else {
			l_escalated_desc = new PBString("No");
		}

		l_ws_body = l_ws_body + l_ws_entity_text + new PBString(" Details") + l_cr + l_ws_email_line + l_cr;
		// For example, labels "Ref" and "Job" with request 1234, service "Roads" and request type
		// "Pothole" give "Ref: 1234" and "Job Type: Roads - Pothole".
		l_ws_body = l_ws_body + l_ws_request_no_text + new PBString(": ") + PBSystemFunctions.String((PBAny)l_request_id) + l_cr + l_ws_entity_text + new PBString(" Type: ") + l_service_type + new PBString(" - ") + l_request_type;

		// l_function_desc has passed through BlankIfEmpty, so an empty description arrives here as
		// " " and still adds " - " followed by a space.
		if ((bool)(l_function_desc != new PBString(""))) {
			l_ws_body = l_ws_body + new PBString(" - ") + l_function_desc;
		}

		l_ws_body += l_cr;

		// Due date and time come from the request's booked date and time; the action section below
		// reformats them from the action's booked time.
		l_ws_body = l_ws_body + new PBString("Due Date: ") + l_due_date + new PBString(" ") + l_due_time + l_cr;
		l_ws_body = l_ws_body + new PBString("Finalised: ") + l_finalised_ind + l_cr;
		l_ws_body = l_ws_body + new PBString("Priority: ") + l_priority_desc + l_cr;
		l_ws_body = l_ws_body + new PBString("Input ") + l_ws_officer_text + new PBString(": ") + l_officer_name + l_cr;
		l_ws_body = l_ws_body + l_ws_officer_text + new PBString(" Responsible: ") + l_responsible_name + l_cr + l_ws_email_line + l_cr;

		// The action section is written only for action emails.
		if ((bool)l_ws_action_email) {
			// get the override setting for the action function
			if ((bool)PBSystemFunctions.IsNull((PBAny)l_function_code)) {
				// A null function code is treated as empty, which skips the override lookup and
				// leaves l_oride_ind unset, so the wider join below is used.
				l_function_code = new PBString("");
			}
			if ((bool)(l_function_code != new PBString(""))) {
				IPBValue[] l_oride = new IPBValue[] { l_oride_ind };
				SelectInto(new string[] { "select oride_ind     from sr_request_fncts    Where service_code = ", "    and request_code = ", "    and function_code = ", " " },
					new IPBValue[] { l_service_code, l_request_code, l_function_code }, l_oride, StringTypes(1));
				l_oride_ind = (PBString)l_oride[0];
			}

			string l_assigned_sql;
			// With override "Y", the action name must also match the request's function code;
			// otherwise the match uses only service, request and assign codes.
			if ((bool)(l_oride_ind == new PBString("Y"))) {
				l_assigned_sql = "select ar.assign_name,a.priority_code,a.booked_time,a.responsible_code     from sr_assigned_to a,sr_requests r,sr_actn_reqd_code ar    where a.request_id = r.request_id and    r.service_code = ar.service_code and    r.request_code = ar.request_code and    r.function_code = ar.function_code and    a.reason_assigned = ar.assign_code and    a.request_id = ";
			} else {
				l_assigned_sql = "select ar.assign_name,a.priority_code,a.booked_time,a.responsible_code     from sr_assigned_to a,sr_requests r,sr_actn_reqd_code ar    where a.request_id = r.request_id and    r.service_code = ar.service_code and    r.request_code = ar.request_code and    a.reason_assigned = ar.assign_code and    a.request_id = ";
			}
			// These outputs overwrite the request's priority code, booked time and responsible
			// code, so from here on those variables hold the action's values.
			IPBValue[] l_assigned = new IPBValue[] { l_assign_name, l_priority_code, l_booked_time_dt, l_responsible_code };
			// The fragments bind the request id first and the action id second.
			SelectInto(new string[] { l_assigned_sql, " and    a.action_id = ", " " },
				new IPBValue[] { l_request_id, l_action_id }, l_assigned,
				new PBDataType[] { TYPE_STRING, TYPE_STRING, TYPE_DATETIME, TYPE_STRING });
			l_assign_name = (PBString)l_assigned[0];
			l_priority_code = (PBString)l_assigned[1];
			l_booked_time_dt = (PBDateTime)l_assigned[2];
			l_responsible_code = (PBString)l_assigned[3];

			// The action block is added only when an assignment row was found; both due date and
			// due time are formatted from the single booked_time value.
			if (!LastSqlFailed()) {
				l_due_date = PBSystemFunctions.String((PBAny)l_booked_time_dt, new PBString("dd-mmm-yyyy"));
				l_due_time = PBSystemFunctions.String((PBAny)l_booked_time_dt, new PBString("h:mm AM/PM"));
				l_responsible_name = c__f_rs_get_officer_name.f_rs_get_officer_name(l_responsible_code);

				l_ws_body = l_ws_body + l_ws_action_text + new PBString(" Details") + l_cr + l_ws_email_line + l_cr;
				l_ws_body = l_ws_body + l_ws_action_id_text + new PBString(": ") + PBSystemFunctions.String((PBAny)l_action_id) + l_cr + new PBString("Action: ") + l_assign_name + l_cr;
				l_ws_body = l_ws_body + new PBString("Due Date: ") + l_due_date + new PBString(" ") + l_due_time + l_cr;
				l_ws_body = l_ws_body + l_ws_officer_text + new PBString(" Responsible: ") + l_responsible_name + l_cr + l_ws_email_line + l_cr;
			}
		}

		// Get provider details
		IPBValue[] l_provider = new IPBValue[] { l_contractor_name, l_address_line_1, l_address_line_2, l_postcode, l_contact_name, l_contact_phone };
		// The provider is keyed by the provider_no read from the request row.
		SelectInto(new string[] { "select provider_name,address_line_1,address_line_2,postcode,contact_name,bh_telephone     from sr_providers    where provider_no = ", " " },
			new IPBValue[] { l_contractor_no }, l_provider, StringTypes(6));
		l_contractor_name = (PBString)l_provider[0];
		l_address_line_1 = (PBString)l_provider[1];
		l_address_line_2 = (PBString)l_provider[2];
		l_postcode = (PBString)l_provider[3];
		l_contact_name = (PBString)l_provider[4];
		l_contact_phone = (PBString)l_provider[5];

		// On failure or no row, every provider field becomes a single space rather than keeping
		// whatever the select left.
		if (LastSqlFailed()) {
			l_contractor_name = new PBString(" ");
			l_address_line_1 = new PBString(" ");
			l_address_line_2 = new PBString(" ");
			l_postcode = new PBString(" ");
			l_contact_name = new PBString(" ");
			l_contact_phone = new PBString(" ");
		}

		l_contractor_name = BlankIfEmpty(l_contractor_name);

		//  Get contact details
		if ((bool)(l_email_type == new PBString("F"))) {
			// For "F", the name and address block comes from another function, followed by a
			// separator with no trailing line break.
			l_ws_body += c__f_rs_build_email_name_addr.f_rs_build_email_name_addr(l_request_id) + l_cr + l_ws_email_line;
		} else if ((bool)(l_email_type == new PBString("D"))) {
			// get the defaults
			if ((bool)(l_location_id == new PBLong(0))) {
				// When the request has no location, the default location type is read and the
				// first sr_req_addrs row of that type is used, falling back to the request's
				// address id.
				SelectAddressTypes(ref l_address_type, ref l_location_type);
				l_location_id = FetchAddressId("__DBVARPrefix_c4", la_request_id, l_location_type, l_location_id, l_address_id);
			}
			// The resolved location id drives the shared structure's lookup.
			l_rs_other_addr.s_address_id = l_location_id;
			c__f_rs_get_addr_info.f_rs_get_addr_info<c__st_rs_other_addr>(ref l_rs_other_addr);

			l_house_number = l_rs_other_addr.s_house_number;
			l_house_no_suffix = l_rs_other_addr.s_house_no_suffix;
			l_street_name = l_rs_other_addr.s_street_code;
			l_addr_type_desc = l_rs_other_addr.s_type_code;
			l_locality = l_rs_other_addr.s_locality_code;
			l_postcode_addr = l_rs_other_addr.s_postcode;
			l_property_no = l_rs_other_addr.s_property_no;
			l_loc_other_id = l_rs_other_addr.s_other_id;

			l_address_desc = FormatAddress(l_addr_house_no_suffix, l_loc_other_id, l_house_number, l_house_no_suffix, l_street_name, l_addr_type_desc, l_locality, l_postcode_addr);

			// When the formatted location is blank or null, the location falls back to the l_addr_
			// fields and formatted address text.
			if ((bool)(PBSystemFunctions.Trim(l_address_desc) == new PBString("") | PBSystemFunctions.IsNull((PBAny)l_address_desc))) {
				l_house_number = l_addr_house_number;
				l_house_no_suffix = l_addr_house_no_suffix;
				l_street_name = l_addr_street_code;
				l_addr_type_desc = l_addr_type_code;
				l_locality = l_addr_locality_code;
				l_postcode_addr = l_addr_postcode;
				l_address_desc = l_addr_address;
			}

			// PowerBuilder string concatenation with a null operand yields null, so a null
			// property number would null the whole body; it is replaced with an empty string
			// first.
			if ((bool)PBSystemFunctions.IsNull((PBAny)l_property_no)) {
				l_property_no = new PBString("");
			}

			l_ws_body = l_ws_body + new PBString("Location Details") + l_cr + l_ws_email_line + l_cr + new PBString("Property No: ") + l_property_no + l_cr + new PBString("Address: ") + l_address_desc + l_cr;
			l_ws_body += l_ws_email_line;
		} else {
			//  Get requestor details
			IPBValue[] l_name = new IPBValue[] { l_surname, l_given_names, l_initials, l_pref_title, l_telephone, l_work_phone, l_mobile_no, l_fax_no, l_email_address, l_company_name };
			// The requestor is keyed by the request's name_id, which was set to 0 above if null.
			SelectInto(new string[] { "select surname,given_names,initials,pref_title,telephone,   work_phone,mobile_no,fax_no,email_address,company_name     from sr_new_name    where name_id = ", " " },
				new IPBValue[] { l_name_id }, l_name, StringTypes(10));
			l_surname = (PBString)l_name[0];
			l_given_names = (PBString)l_name[1];
			l_initials = (PBString)l_name[2];
			l_pref_title = (PBString)l_name[3];
			l_telephone = (PBString)l_name[4];
			l_work_phone = (PBString)l_name[5];
			l_mobile_no = (PBString)l_name[6];
			l_fax_no = (PBString)l_name[7];
			l_email_address = (PBString)l_name[8];
			l_company_name = (PBString)l_name[9];

			//Get name type
			IPBValue[] l_type = new IPBValue[] { l_name_type };
			SelectInto(new string[] { "select name_type     from sr_req_names    Where request_id = ", "    and name_id = ", " " },
				new IPBValue[] { la_request_id, l_name_id }, l_type, StringTypes(1));
			l_name_type = (PBString)l_type[0];

			// Each field becomes " " if null or empty, so concatenation cannot null the body and
			// blank given names can be tested against a single space.
			l_surname = BlankIfEmpty(l_surname);
			l_given_names = BlankIfEmpty(l_given_names);
			l_initials = BlankIfEmpty(l_initials);
			l_pref_title = BlankIfEmpty(l_pref_title);
			l_telephone = BlankIfEmpty(l_telephone);
			l_work_phone = BlankIfEmpty(l_work_phone);
			l_mobile_no = BlankIfEmpty(l_mobile_no);
			l_fax_no = BlankIfEmpty(l_fax_no);
			l_email_address = BlankIfEmpty(l_email_address);
			l_company_name = BlankIfEmpty(l_company_name);

			// With no given names, initials are used, for example "Ms", "J" and "Smith" give "Ms J
			// Smith"; all-blank parts trim to empty and leave just the two joining spaces.
			if ((bool)(l_given_names == new PBString(" "))) {
				l_requestor_name = PBSystemFunctions.Trim(l_pref_title) + new PBString(" ") + PBSystemFunctions.Trim(l_initials) + new PBString(" ") + PBSystemFunctions.Trim(l_surname);
			} else {
				l_requestor_name = PBSystemFunctions.Trim(l_pref_title) + new PBString(" ") + PBSystemFunctions.Trim(l_given_names) + new PBString(" ") + PBSystemFunctions.Trim(l_surname);
			}

			l_ws_body = l_ws_body + l_ws_customer_text + new PBString(" Details") + l_cr + l_ws_email_line + l_cr;
			// Only home and work phone numbers are written to the body.
			l_ws_body = l_ws_body + new PBString("Name: ") + l_requestor_name + l_cr + new PBString("Home PH: ") + l_telephone + l_cr + new PBString("Work PH: ") + l_work_phone + l_cr;

			//  Get Name address details
			if ((bool)(l_address_id == new PBLong(0))) {
				// Same default-type lookup as for locations, but using the address type and
				// falling back to 0.
				SelectAddressTypes(ref l_address_type, ref l_location_type);
				l_address_id = FetchAddressId("__DBVARPrefix_c1", la_request_id, l_address_type, l_address_id, new PBLong(0));
			}
			l_rs_other_addr.s_address_id = l_address_id;
			c__f_rs_get_addr_info.f_rs_get_addr_info<c__st_rs_other_addr>(ref l_rs_other_addr);

			l_addr_house_number = l_rs_other_addr.s_house_number;
			l_addr_house_no_suffix = l_rs_other_addr.s_house_no_suffix;
			l_addr_street_code = l_rs_other_addr.s_street_code;
			l_addr_type_code = l_rs_other_addr.s_type_code;
			l_addr_locality_code = l_rs_other_addr.s_locality_code;
			l_addr_postcode = l_rs_other_addr.s_postcode;
			l_addr_description = l_rs_other_addr.s_addr_description;
			l_other_id = l_rs_other_addr.s_other_id;

			// The requestor's address is formatted here and kept in l_addr_address for the
			// location fallback below.
			l_addr_address = FormatAddress(l_addr_house_no_suffix, l_other_id, l_addr_house_number, l_addr_house_no_suffix, l_addr_street_code, l_addr_type_code, l_addr_locality_code, l_addr_postcode);

			l_ws_body = l_ws_body + new PBString("Address:") + l_addr_address + l_cr + l_ws_email_line + l_cr;

			// Get location address
			if ((bool)(l_location_id == new PBLong(0))) {
				SelectAddressTypes(ref l_address_type, ref l_location_type);
				// The fallback is the address id just resolved above, so the requestor address
				// must be resolved before the location.
				l_location_id = FetchAddressId("__DBVARPrefix_c2", la_request_id, l_location_type, l_location_id, l_address_id);
			}
			l_rs_other_addr.s_address_id = l_location_id;
			c__f_rs_get_addr_info.f_rs_get_addr_info<c__st_rs_other_addr>(ref l_rs_other_addr);

			l_house_number = l_rs_other_addr.s_house_number;
			l_house_no_suffix = l_rs_other_addr.s_house_no_suffix;
			l_street_name = l_rs_other_addr.s_street_code;
			l_addr_type_desc = l_rs_other_addr.s_type_code;
			l_locality = l_rs_other_addr.s_locality_code;
			l_postcode_addr = l_rs_other_addr.s_postcode;
			l_property_no = l_rs_other_addr.s_property_no;
			l_loc_other_id = l_rs_other_addr.s_other_id;

			l_address_desc = FormatAddress(l_addr_house_no_suffix, l_loc_other_id, l_house_number, l_house_no_suffix, l_street_name, l_addr_type_desc, l_locality, l_postcode_addr);

			// A blank or null location reuses the requestor's address parts and text, so the
			// location block then shows the requestor's address.
			if ((bool)(PBSystemFunctions.Trim(l_address_desc) == new PBString("") | PBSystemFunctions.IsNull((PBAny)l_address_desc))) {
				l_house_number = l_addr_house_number;
				l_house_no_suffix = l_addr_house_no_suffix;
				l_street_name = l_addr_street_code;
				l_addr_type_desc = l_addr_type_code;
				l_locality = l_addr_locality_code;
				l_postcode_addr = l_addr_postcode;
				l_address_desc = l_addr_address;
			}

			if ((bool)PBSystemFunctions.IsNull((PBAny)l_property_no)) {
				l_property_no = new PBString("");
			}

			l_ws_body = l_ws_body + new PBString("Location Details") + l_cr + l_ws_email_line + l_cr + new PBString("Property No: ") + l_property_no + l_cr + new PBString("Address: ") + l_address_desc + l_cr;
			l_ws_body += l_ws_email_line;
		}

		// The description section is added for every email type that reaches this point, using the
		// detail text read earlier.
		l_ws_body = l_ws_body + l_cr + l_ws_entity_text + new PBString(" Description") + l_cr + l_ws_email_line + l_cr + l_detail_text + l_cr;

		// add user defined fields
		if ((bool)(l_email_type == new PBString("F") | l_email_type == new PBString("D"))) {
			// User defined fields are added only for "F" and "D" emails.
			l_ws_body += c__f_rs_build_email_udf.f_rs_build_email_udf(l_request_id, l_service_code, l_request_code, l_function_code);
		}

		// Add event list
		l_include_events = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("INCLUDEEVENTS"), new PBString("Y"));
		// Events require the ini flag, default "Y", and an email type of "Y", "F" or "D"; "M" has
		// already returned, and other types get no events.
		if ((bool)(l_include_events == new PBString("Y")) && (bool)(l_email_type == new PBString("Y") | l_email_type == new PBString("F") | l_email_type == new PBString("D"))) {
			l_ws_body += c__f_rs_build_email_event.f_rs_build_email_event(l_request_id, l_email_type);
		}

		if ((bool)(l_email_link == new PBString("Y"))) {
			// The link is prepended last so it sits above the header as the first line of the
			// email.
			l_ws_body = l_cr + new PBString("Traveller Link: ") + l_traveller_link + l_cr + l_cr + l_ws_body;
		}

		// Every full email ends with a blank line and the closing text.
		l_ws_body += l_cr + l_cr + new PBString("Thank You.") + l_cr;

		return l_ws_body;
	}

	public c__f_rs_build_email_body() {}
}
