/*
 * Builds one work-order row for a service request and action, and writes it to a second database
 * reached through f_rs_connect_assetdb. It reads the request through the application's default
 * transaction. It then looks up display names for the service, request, function, priority and
 * how-received codes, the customer name and contacts, the customer address, the first linked
 * facility and its address, and one further location address. Along the way it turns nulls into
 * empty strings and caps text lengths. The values go into create_wo in one insert with an explicit
 * commit. A failed connect, insert or commit schedules a timer entry; success writes two event
 * entries, one for the request and one for the action.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroup("f_rs_create_t1_workorder", PBGroupType.Function, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl")]

public class c__f_rs_create_t1_workorder : PBFunction_Object
{

	/// <summary>
	/// Takes the request and action ids and returns 0 on every path. A failed insert shows up only
	/// through the timer entry written near the end, never in the return value.
	/// </summary>
	[PBFunction("f_rs_create_t1_workorder", PBModifier.None, PBFunctionType.Function)]
	public static PBInt f_rs_create_t1_workorder(PBLong request_id, PBLong action_id)
	{
		// Declarations
		PBLong ll_rc_temp = PBLong.DefaultValue;
		PBLong ll_request_id = PBLong.DefaultValue;
		PBLong ll_action_id = PBLong.DefaultValue;
		PBLong ll_facility_address_id = PBLong.DefaultValue;
		PBLong ll_used_address_id = PBLong.DefaultValue;
		PBLong ll_used_facility_id = PBLong.DefaultValue;
		PBLong ll_location_id = PBLong.DefaultValue;
		PBLong ll_name_id = PBLong.DefaultValue;
		PBLong ll_address_id = PBLong.DefaultValue;
		PBLong ll_facility_id = PBLong.DefaultValue;
		PBLong ll_rate = PBLong.DefaultValue;
		PBLong ll_factor_value = PBLong.DefaultValue;
		PBString ls_request_id = PBString.DefaultValue;
		PBString ls_action_id = PBString.DefaultValue;
		PBString ls_request_desc = PBString.DefaultValue;
		PBString ls_service_other_code = PBString.DefaultValue;
		PBString ls_service_name = PBString.DefaultValue;
		PBString ls_request_other_code = PBString.DefaultValue;
		PBString ls_request_name = PBString.DefaultValue;
		PBString ls_function_other_code = PBString.DefaultValue;
		PBString ls_function_name = PBString.DefaultValue;
		PBString ls_priority_name = PBString.DefaultValue;
		PBString ls_how_received = PBString.DefaultValue;
		PBString ls_crr_sw = PBString.DefaultValue;
		PBString ls_cust_name = PBString.DefaultValue;
		PBString ls_cust_type = PBString.DefaultValue;
		PBString ls_cust_mobile_no = PBString.DefaultValue;
		PBString ls_cust_telephone = PBString.DefaultValue;
		PBString ls_cust_email_address = PBString.DefaultValue;
		PBString ls_cust_addr = PBString.DefaultValue;
		PBString ls_facility_no = PBString.DefaultValue;
		PBString ls_facility_name = PBString.DefaultValue;
		PBString ls_facility_type = PBString.DefaultValue;
		PBString ls_facility_addr = PBString.DefaultValue;
		PBString ls_other_addr = PBString.DefaultValue;
		PBString ls_proc_flag = PBString.DefaultValue;
		PBString ls_work_sys_name = PBString.DefaultValue;
		PBString ls_task_nbri = PBString.DefaultValue;
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_request_code = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBString ls_priority_code = PBString.DefaultValue;
		PBString ls_received_code = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_given_names = PBString.DefaultValue;
		PBString ls_pref_title = PBString.DefaultValue;
		PBString ls_telephone = PBString.DefaultValue;
		PBString ls_work_phone = PBString.DefaultValue;
		PBString ls_mobile_no = PBString.DefaultValue;
		PBString ls_email_address = PBString.DefaultValue;
		PBString ls_phone = PBString.DefaultValue;
		PBString ls_name_type = PBString.DefaultValue;
		PBString ls_wb_ntype = PBString.DefaultValue;
		PBString ls_wb_atype = PBString.DefaultValue;
		PBString ls_wb_ltype = PBString.DefaultValue;
		PBString ls_addr = PBString.DefaultValue;
		PBString ls_house_number = PBString.DefaultValue;
		PBString ls_house_no_suffix = PBString.DefaultValue;
		PBString ls_street_name = PBString.DefaultValue;
		PBString ls_street_type = PBString.DefaultValue;
		PBString ls_locality_name = PBString.DefaultValue;
		PBString ls_addr1 = PBString.DefaultValue;
		PBString ls_address_type = PBString.DefaultValue;
		PBString ls_facility_code = PBString.DefaultValue;
		PBString ls_proceed_sw = PBString.DefaultValue;
		PBDate ld_request_date = PBDate.DefaultValue;
		PBTime lt_request_time = PBTime.DefaultValue;
		PBDateTime ldt_request_date_time = PBDateTime.DefaultValue;
		PBDateTime ldt_now_time = PBDateTime.DefaultValue;
		PBDateTime ldt_request_date = PBDateTime.DefaultValue;
		PBDateTime ldt_request_time = PBDateTime.DefaultValue;
		PBDateTime ldt_timer = PBDateTime.DefaultValue;
		PBDateTime ldt_reset = PBDateTime.DefaultValue;
		PBBoolean lb_return = PBBoolean.DefaultValue;
		PBTransaction lt_assetdb = null;
		// All lookups run on the application's default transaction. The insert uses lt_assetdb, a
		// separate transaction opened later, so the reads are not part of the insert's commit.
		PBTransaction lt_sqlca = c__traveller.GetCurrentApplication().sqlca;
		// One event structure is reused for both event entries written on success. The second call
		// overwrites the key and class set for the first.
		c__st_rs_event_ret lstr_event1 = (c__st_rs_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));
		// Each cursor follows the same pattern: open it, fetch only its first row, then close it.
		// Any further rows for the request are ignored.
		DBCursor lc_1 = null;
		DBCursor lc_2 = null;
		DBCursor lc_3 = null;
		DBCursor lc_4 = null;
		// Argument Assignments
		ll_request_id = request_id;
		ll_action_id = action_id;
		// The three type codes come from a single-row parameter table. Nulls become empty strings
		// so they can be bound safely into later SQL. Of these, only wb_ltype is used later, to
		// pick the extra location address.
		SELECT(ref lt_sqlca, 
			@"select wb_ntype,wb_atype,wb_ltype     from sr_parameters ",
			out ls_wb_ntype,
			out ls_wb_atype,
			out ls_wb_ltype).Execute();
		if ((bool)PBSystemFunctions.IsNull((PBAny)ls_wb_ntype))
		{
			ls_wb_ntype = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)ls_wb_atype))
		{
			ls_wb_atype = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)ls_wb_ltype))
		{
			ls_wb_ltype = new PBString("");
		}
		// The request row supplies the codes and the three optional links. SQLCode is recorded
		// here but not tested, so a missing request leaves every output at its declared default.
		SELECT(ref lt_sqlca, 
			@"select request_date,request_time,service_code,request_code,function_code,priority_code,received_code,location_id,name_id,address_id     from sr_requests    where request_id = " + PBCompilerHelper.BuildSqlCode(true,ll_request_id) +
			@" ",
			out ldt_request_date,
			out ldt_request_time,
			out ls_service_code,
			out ls_request_code,
			out ls_function_code,
			out ls_priority_code,
			out ls_received_code,
			out ll_location_id,
			out ll_name_id,
			out ll_address_id).Execute();
		ll_rc_temp = lt_sqlca.SQLCode;
		// A null link is set to 0. The value 0 means "not set on the request": for name and
		// address it sends the code below to the request's own link tables, and for location it
		// sends the code to the wb_ltype search.
		if ((bool)PBSystemFunctions.IsNull((PBAny)ll_location_id))
		{
			ll_location_id = (PBLong)new PBInt(0);
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)ll_name_id))
		{
			ll_name_id = (PBLong)new PBInt(0);
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)ll_address_id))
		{
			ll_address_id = (PBLong)new PBInt(0);
		}
		ls_request_id = PBSystemFunctions.String((PBAny)ll_request_id);
		ls_action_id = PBSystemFunctions.String((PBAny)ll_action_id);
		ld_request_date = PBSystemFunctions.Date((PBAny)ldt_request_date);
		lt_request_time = PBSystemFunctions.Time((PBAny)ldt_request_time);
		// The date part of request_date is joined with the time part of request_time. The result
		// is the single value stored in date_created.
		ldt_request_date_time = PBSystemFunctions.DateTime(ld_request_date, lt_request_time);
		// create_wo gets at most 255 characters of the detail text. Mid(…, 1, 255) keeps the first
		// 255. For example, a 300-character text loses its last 45 characters.
		ls_request_desc = c__f_rs_get_detail_text.f_rs_get_detail_text(ll_request_id);
		if ((bool)(PBSystemFunctions.Len(ls_request_desc) > (PBLong)new PBInt(255)))
		{
			ls_request_desc = PBSystemFunctions.Mid(ls_request_desc, (PBLong)new PBInt(1), (PBLong)new PBInt(255));
		}
		SELECT(ref lt_sqlca, 
			@"select service_name,other_code     from sr_service_types    where service_code = " + PBCompilerHelper.BuildSqlCode(true,ls_service_code) +
			@" ",
			out ls_service_name,
			out ls_service_other_code).Execute();
		ll_rc_temp = lt_sqlca.SQLCode;
		SELECT(ref lt_sqlca, 
			@"select request_name,other_code     from sr_request_types    where service_code = " + PBCompilerHelper.BuildSqlCode(true,ls_service_code) +
			@"    and request_code = " + PBCompilerHelper.BuildSqlCode(true,ls_request_code) +
			@" ",
			out ls_request_name,
			out ls_request_other_code).Execute();
		ll_rc_temp = lt_sqlca.SQLCode;
		// The function code is optional. When it is null or empty, the lookup is skipped and both
		// function fields are set to empty strings rather than left at their defaults.
		if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_function_code) | ls_function_code == new PBString("")))
		{
			ls_function_name = new PBString("");
			ls_function_other_code = new PBString("");
		}
		else
		{
			SELECT(ref lt_sqlca, 
				@"select function_name,other_code     from sr_request_fncts    where service_code = " + PBCompilerHelper.BuildSqlCode(true,ls_service_code) +
				@"    and request_code = " + PBCompilerHelper.BuildSqlCode(true,ls_request_code) +
				@"    and function_code = " + PBCompilerHelper.BuildSqlCode(true,ls_function_code) +
				@" ",
				out ls_function_name,
				out ls_function_other_code).Execute();
			ll_rc_temp = lt_sqlca.SQLCode;
		}
		SELECT(ref lt_sqlca, 
			@"select priority_name     from sr_priority_codes    where priority_code = " + PBCompilerHelper.BuildSqlCode(true,ls_priority_code) +
			@" ",
			out ls_priority_name).Execute();
		ll_rc_temp = lt_sqlca.SQLCode;
		SELECT(ref lt_sqlca, 
			@"select received_name     from sr_how_received    where received_code = " + PBCompilerHelper.BuildSqlCode(true,ls_received_code) +
			@" ",
			out ls_how_received).Execute();
		ll_rc_temp = lt_sqlca.SQLCode;
		SELECT(ref lt_sqlca, 
			@"select case_type     from sr_crr_case_dets    where request_id = " + PBCompilerHelper.BuildSqlCode(true,ll_request_id) +
			@" ",
			out ls_crr_sw).Execute();
		ll_rc_temp = lt_sqlca.SQLCode;
		// Only whether a row exists matters here. SQLCode 0 (a case row was found) gives "Y".
		// Not-found or an error gives "N". Either way the case_type value fetched into ls_crr_sw
		// is overwritten.
		if ((bool)(ll_rc_temp == (PBLong)new PBInt(0)))
		{
			ls_crr_sw = new PBString("Y");
		}
		else
		{
			ls_crr_sw = new PBString("N");
		}
		// With no name on the request row, the first name linked in sr_req_names is used, along
		// with its name_type. With a name already set, only its type is read for that request and
		// name. If no type row exists, ls_name_type keeps its previous value.
		if ((bool)(ll_name_id == (PBLong)new PBInt(0)))
		{
			lc_1 = DECLARE(ref lt_sqlca, 
				@"   select name_id,name_type    from sr_req_names    where request_id = " + PBCompilerHelper.BuildSqlCode(true,ll_request_id) +
				@" ",
				ll_request_id);
			PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_1);
			PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (DBDeclaration)lc_1, NEXT(), out ll_name_id, out ls_name_type);
			ll_rc_temp = lt_sqlca.SQLCode;
			if ((bool)PBSystemFunctions.IsNull((PBAny)ll_name_id))
			{
				ll_name_id = (PBLong)new PBInt(0);
			}
			PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (DBDeclaration)lc_1);
		}
		else
		{
			SELECT(ref lt_sqlca, 
				@"select name_type     from sr_req_names    where request_id = " + PBCompilerHelper.BuildSqlCode(true,ll_request_id) +
				@"    and name_id = " + PBCompilerHelper.BuildSqlCode(true,ll_name_id) +
				@" ",
				out ls_name_type,
				ll_request_id,
				ll_name_id).Execute();
			ll_rc_temp = lt_sqlca.SQLCode;
		}
		// ll_name_id can still be 0 here if the cursor found nothing or fetched a null. In that
		// case all customer fields are blanked and no name lookup is made.
		if ((bool)(ll_name_id == (PBLong)new PBInt(0)))
		{
			ls_cust_name = new PBString("");
			ls_cust_type = new PBString("");
			ls_surname = new PBString("");
			ls_given_names = new PBString("");
			ls_telephone = new PBString("");
			ls_work_phone = new PBString("");
			ls_mobile_no = new PBString("");
			ls_pref_title = new PBString("");
			ls_email_address = new PBString("");
		}
		else
		{
			SELECT(ref lt_sqlca, 
				@"select surname,given_names,pref_title,telephone,work_phone,mobile_no,email_address     from sr_new_name    WHERE name_id = " + PBCompilerHelper.BuildSqlCode(true,ll_name_id) +
				@" ",
				out ls_surname,
				out ls_given_names,
				out ls_pref_title,
				out ls_telephone,
				out ls_work_phone,
				out ls_mobile_no,
				out ls_email_address).Execute();
			ll_rc_temp = lt_sqlca.SQLCode;
			// If the name row can't be read, every part is blanked. The customer name then trims
			// down to an empty string, and the contact fields end up empty as well.
			if ((bool)(ll_rc_temp != (PBLong)new PBInt(0)))
			{
				ls_surname = new PBString("");
				ls_given_names = new PBString("");
				ls_telephone = new PBString("");
				ls_work_phone = new PBString("");
				ls_mobile_no = new PBString("");
				ls_pref_title = new PBString("");
				ls_email_address = new PBString("");
			}
			if ((bool)PBSystemFunctions.IsNull((PBAny)ls_surname))
			{
				ls_surname = new PBString("");
			}
			if ((bool)PBSystemFunctions.IsNull((PBAny)ls_given_names))
			{
				ls_given_names = new PBString("");
			}
			if ((bool)PBSystemFunctions.IsNull((PBAny)ls_pref_title))
			{
				ls_pref_title = new PBString("");
			}
			// Empty parts leave extra spaces, and Trim removes only the outer ones. For example,
			// an empty title with given names "G" and surname "S" gives " G S", which trims to "G
			// S". The result is then capped at 100 characters.
			ls_cust_name = PBSystemFunctions.Trim(ls_pref_title + new PBString(" ") + ls_given_names + new PBString(" ") + ls_surname);
			if ((bool)(PBSystemFunctions.Len(ls_cust_name) > (PBLong)new PBInt(100)))
			{
				ls_cust_name = PBSystemFunctions.Mid(ls_cust_name, (PBLong)new PBInt(1), (PBLong)new PBInt(100));
			}
			ls_cust_type = c__f_rs_get_name_type.f_rs_get_name_type(ls_name_type);
			if ((bool)PBSystemFunctions.IsNull((PBAny)ls_mobile_no))
			{
				ls_mobile_no = new PBString("");
			}
			ls_cust_mobile_no = ls_mobile_no;
			if ((bool)PBSystemFunctions.IsNull((PBAny)ls_telephone))
			{
				ls_telephone = new PBString("");
			}
			if ((bool)PBSystemFunctions.IsNull((PBAny)ls_work_phone))
			{
				ls_work_phone = new PBString("");
			}
			// The phone number is chosen in order of preference: home telephone, then work phone,
			// then mobile. The mobile number may itself be empty, so ls_cust_telephone can end up
			// empty.
			ls_phone = new PBString("");
			if ((bool)(ls_telephone != new PBString("")))
			{
				ls_phone = ls_telephone;
			}
			else if ((bool)(ls_work_phone != new PBString("")))
			{
				ls_phone = ls_work_phone;
			}
			else
			{
				ls_phone = ls_mobile_no;
			}
			ls_cust_telephone = ls_phone;
			if ((bool)PBSystemFunctions.IsNull((PBAny)ls_email_address))
			{
				ls_email_address = new PBString("");
			}
			ls_cust_email_address = ls_email_address;
		}
		// This mirrors the name lookup. With no address on the request row, the first address in
		// sr_req_addrs is taken. Otherwise only the type of the given address is read.
		if ((bool)(ll_address_id == (PBLong)new PBInt(0)))
		{
			lc_2 = DECLARE(ref lt_sqlca, 
				@"   select address_id,address_type    from sr_req_addrs    where request_id = " + PBCompilerHelper.BuildSqlCode(true,ll_request_id) +
				@" ",
				ll_request_id);
			PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_2);
			PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (DBDeclaration)lc_2, NEXT(), out ll_address_id, out ls_address_type);
			ll_rc_temp = lt_sqlca.SQLCode;
			if ((bool)PBSystemFunctions.IsNull((PBAny)ll_address_id))
			{
				ll_address_id = (PBLong)new PBInt(0);
			}
			PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (DBDeclaration)lc_2);
		}
		else
		{
			SELECT(ref lt_sqlca, 
				@"select address_type     from sr_req_addrs    where request_id = " + PBCompilerHelper.BuildSqlCode(true,ll_request_id) +
				@"    and address_id = " + PBCompilerHelper.BuildSqlCode(true,ll_address_id) +
				@" ",
				out ls_address_type,
				ll_request_id,
				ll_address_id).Execute();
			ll_rc_temp = lt_sqlca.SQLCode;
		}
		// The parts are cleared first. When ll_address_id is 0, no lookup runs, and the customer
		// address is then built from empty strings, giving "".
		ls_house_number = new PBString("");
		ls_house_no_suffix = new PBString("");
		ls_street_name = new PBString("");
		ls_street_type = new PBString("");
		ls_locality_name = new PBString("");
		if ((bool)(ll_address_id != (PBLong)new PBInt(0)))
		{
			SELECT(ref lt_sqlca, 
				@"select house_number,house_no_suffix,street_name,type_name,locality_name     from sr_new_address    where address_id = " + PBCompilerHelper.BuildSqlCode(true,ll_address_id) +
				@" ",
				out ls_house_number,
				out ls_house_no_suffix,
				out ls_street_name,
				out ls_street_type,
				out ls_locality_name).Execute();
			ll_rc_temp = lt_sqlca.SQLCode;
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)ls_house_number))
		{
			ls_house_number = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)ls_house_no_suffix))
		{
			ls_house_no_suffix = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)ls_street_name))
		{
			ls_street_name = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)ls_street_type))
		{
			ls_street_type = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)ls_locality_name))
		{
			ls_locality_name = new PBString("");
		}
		// A suffix field that is empty falls back to the house number. Whichever of the two is
		// longer is then used. For example, number "12" with suffix "12A" gives "12A"; number "12"
		// with an empty suffix gives "12".
		if ((bool)(ls_house_no_suffix == new PBString("")))
		{
			ls_house_no_suffix = ls_house_number;
		}
		if ((bool)(PBSystemFunctions.Len(ls_house_no_suffix) > PBSystemFunctions.Len(ls_house_number)))
		{
			ls_addr = ls_house_no_suffix;
		}
		else
		{
			ls_addr = ls_house_number;
		}
		// The four parts are each trimmed, joined with single spaces, trimmed again and capped at
		// 100 characters. An empty middle part leaves a double space. For example, "12A", "Main",
		// "" and "Town" give "12A Main  Town".
		ls_addr1 = PBSystemFunctions.Trim(PBSystemFunctions.Trim(ls_addr) + new PBString(" ") + PBSystemFunctions.Trim(ls_street_name) + new PBString(" ") + PBSystemFunctions.Trim(ls_street_type) + new PBString(" ") + PBSystemFunctions.Trim(ls_locality_name));
		if ((bool)(PBSystemFunctions.Len(ls_addr1) > (PBLong)new PBInt(100)))
		{
			ls_addr1 = PBSystemFunctions.Mid(ls_addr1, (PBLong)new PBInt(1), (PBLong)new PBInt(100));
		}
		ls_cust_addr = ls_addr1;
		// The customer address id is kept so the location search below can skip it. It may be 0
		// when the request has no address.
		ll_used_address_id = ll_address_id;
		// Only the first facility linked to the request is used. Its address_id from
		// sr_req_facilities is kept as a fallback. If the facility row is found, that value is
		// replaced by the facility's own address_id.
		lc_3 = DECLARE(ref lt_sqlca, 
			@"   select facility_id,address_id    from sr_req_facilities    where request_id = " + PBCompilerHelper.BuildSqlCode(true,ll_request_id) +
			@" ",
			ll_request_id);
		PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_3);
		PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (DBDeclaration)lc_3, NEXT(), out ll_facility_id, out ll_facility_address_id);
		ll_rc_temp = lt_sqlca.SQLCode;
		if ((bool)PBSystemFunctions.IsNull((PBAny)ll_facility_id))
		{
			ll_facility_id = (PBLong)new PBInt(0);
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)ll_facility_address_id))
		{
			ll_facility_address_id = (PBLong)new PBInt(0);
		}
		PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (DBDeclaration)lc_3);
		// With no facility, the number and name are blanked. ls_facility_code is not assigned in
		// that case, so the facility type depends on the null-or-empty check below.
		if ((bool)(ll_facility_id == (PBLong)new PBInt(0)))
		{
			ls_facility_no = new PBString("");
			ls_facility_name = new PBString("");
		}
		else
		{
			SELECT(ref lt_sqlca, 
				@"select facility_type,facility_name,facility_no,address_id     from sr_new_facility    where facility_id = " + PBCompilerHelper.BuildSqlCode(true,ll_facility_id) +
				@" ",
				out ls_facility_code,
				out ls_facility_name,
				out ls_facility_no,
				out ll_facility_address_id).Execute();
			ll_rc_temp = lt_sqlca.SQLCode;
			if ((bool)PBSystemFunctions.IsNull((PBAny)ll_facility_address_id))
			{
				ll_facility_address_id = (PBLong)new PBInt(0);
			}
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)ls_facility_no))
		{
			ls_facility_no = new PBString("");
		}
		// ls_addr is reused here as a scratch variable for the facility type description. Its
		// value is overwritten again when the facility address is built.
		if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_facility_code) | ls_facility_code == new PBString("")))
		{
			ls_addr = new PBString("");
		}
		else
		{
			ls_addr = c__f_rs_get_common_desc.f_rs_get_common_desc(ls_facility_code);
		}
		ls_facility_type = ls_addr;
		// The facility id is kept so the location search below can skip it. It is the facility id,
		// not the facility's address id, that is compared against address ids there.
		ll_used_facility_id = ll_facility_id;
		// A missing facility address blanks the parts. The facility address built below then comes
		// out as "".
		if ((bool)(PBSystemFunctions.IsNull((PBAny)ll_facility_address_id) | ll_facility_address_id == (PBLong)new PBInt(0)))
		{
			ls_house_number = new PBString("");
			ls_house_no_suffix = new PBString("");
			ls_street_name = new PBString("");
			ls_street_type = new PBString("");
			ls_locality_name = new PBString("");
		}
		else
		{
			SELECT(ref lt_sqlca, 
				@"select house_number,house_no_suffix,street_name,type_name,locality_name     from sr_new_address    where address_id = " + PBCompilerHelper.BuildSqlCode(true,ll_facility_address_id) +
				@" ",
				out ls_house_number,
				out ls_house_no_suffix,
				out ls_street_name,
				out ls_street_type,
				out ls_locality_name).Execute();
			ll_rc_temp = lt_sqlca.SQLCode;
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)ls_house_number))
		{
			ls_house_number = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)ls_house_no_suffix))
		{
			ls_house_no_suffix = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)ls_street_name))
		{
			ls_street_name = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)ls_street_type))
		{
			ls_street_type = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)ls_locality_name))
		{
			ls_locality_name = new PBString("");
		}
		if ((bool)(ls_house_no_suffix == new PBString("")))
		{
			ls_house_no_suffix = ls_house_number;
		}
		if ((bool)(PBSystemFunctions.Len(ls_house_no_suffix) > PBSystemFunctions.Len(ls_house_number)))
		{
			ls_addr = ls_house_no_suffix;
		}
		else
		{
			ls_addr = ls_house_number;
		}
		ls_addr1 = PBSystemFunctions.Trim(PBSystemFunctions.Trim(ls_addr) + new PBString(" ") + PBSystemFunctions.Trim(ls_street_name) + new PBString(" ") + PBSystemFunctions.Trim(ls_street_type) + new PBString(" ") + PBSystemFunctions.Trim(ls_locality_name));
		if ((bool)(PBSystemFunctions.Len(ls_addr1) > (PBLong)new PBInt(100)))
		{
			ls_addr1 = PBSystemFunctions.Mid(ls_addr1, (PBLong)new PBInt(1), (PBLong)new PBInt(100));
		}
		ls_facility_addr = ls_addr1;
		// The address parts are cleared once more so the third address starts empty. The switch
		// defaults to running the location search.
		ls_proceed_sw = new PBString("Y");
		ls_house_number = new PBString("");
		ls_house_no_suffix = new PBString("");
		ls_street_name = new PBString("");
		ls_street_type = new PBString("");
		ls_locality_name = new PBString("");
		// A location set on the request row is used as it is only when it matches the customer
		// address id or the facility id. A location of 0, or one that matches neither, sends the
		// code to the search for another wb_ltype address.
		if (!(bool)(ll_location_id == (PBLong)new PBInt(0)) && (bool)(ll_location_id == ll_used_address_id | ll_location_id == ll_used_facility_id))
		{
			ls_proceed_sw = new PBString("N");
		}
		if (!(bool)(ls_proceed_sw == new PBString("N")))
		{
			// The search looks for an address of the location type that is neither the customer
			// address nor equal to the facility id. SQLCode is recorded but not tested, so the
			// outcome rests on what the fetch leaves in ll_location_id.
			lc_4 = DECLARE(ref lt_sqlca, 
				@"   select address_id    from sr_req_addrs    where request_id = " + PBCompilerHelper.BuildSqlCode(true,ll_request_id) +
				@"    and address_type = " + PBCompilerHelper.BuildSqlCode(true,ls_wb_ltype) +
				@"    and address_id <> " + PBCompilerHelper.BuildSqlCode(true,ll_used_address_id) +
				@"    and address_id <> " + PBCompilerHelper.BuildSqlCode(true,ll_used_facility_id) +
				@" ",
				ll_request_id,
				ls_wb_ltype,
				ll_used_address_id,
				ll_used_facility_id);
			PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_4);
			PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (DBDeclaration)lc_4, NEXT(), out ll_location_id);
			ll_rc_temp = lt_sqlca.SQLCode;
			PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (DBDeclaration)lc_4);
		}
		// A non-zero location id is read from sr_new_address the same way as the other two
		// addresses. With 0, the parts stay empty and ls_other_addr becomes "".
		if ((bool)(ll_location_id != (PBLong)new PBInt(0)))
		{
			SELECT(ref lt_sqlca, 
				@"select house_number,house_no_suffix,street_name,type_name,locality_name     from sr_new_address    where address_id = " + PBCompilerHelper.BuildSqlCode(true,ll_location_id) +
				@" ",
				out ls_house_number,
				out ls_house_no_suffix,
				out ls_street_name,
				out ls_street_type,
				out ls_locality_name).Execute();
			ll_rc_temp = lt_sqlca.SQLCode;
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)ls_house_number))
		{
			ls_house_number = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)ls_house_no_suffix))
		{
			ls_house_no_suffix = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)ls_street_name))
		{
			ls_street_name = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)ls_street_type))
		{
			ls_street_type = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)ls_locality_name))
		{
			ls_locality_name = new PBString("");
		}
		if ((bool)(ls_house_no_suffix == new PBString("")))
		{
			ls_house_no_suffix = ls_house_number;
		}
		if ((bool)(PBSystemFunctions.Len(ls_house_no_suffix) > PBSystemFunctions.Len(ls_house_number)))
		{
			ls_addr = ls_house_no_suffix;
		}
		else
		{
			ls_addr = ls_house_number;
		}
		ls_addr1 = PBSystemFunctions.Trim(PBSystemFunctions.Trim(ls_addr) + new PBString(" ") + PBSystemFunctions.Trim(ls_street_name) + new PBString(" ") + PBSystemFunctions.Trim(ls_street_type) + new PBString(" ") + PBSystemFunctions.Trim(ls_locality_name));
		if ((bool)(PBSystemFunctions.Len(ls_addr1) > (PBLong)new PBInt(100)))
		{
			ls_addr1 = PBSystemFunctions.Mid(ls_addr1, (PBLong)new PBInt(1), (PBLong)new PBInt(100));
		}
		ls_other_addr = ls_addr1;
		// The current date and time are stored in the created column. This is separate from
		// date_created, which holds the request's own date and time.
		ldt_now_time = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
		// These three columns are inserted as SQL nulls, not empty strings, because the variables
		// are explicitly set to null here.
		ls_proc_flag.SetNull();
		ls_work_sys_name.SetNull();
		ls_task_nbri.SetNull();
		lb_return = new PBBoolean(false);
		// The function returns a separate transaction object. The connect below runs on it, and
		// its SQLCode decides whether the insert is attempted at all.
		lt_assetdb = c__f_rs_connect_assetdb.f_rs_connect_assetdb();
		PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lt_assetdb, (bool)c__traveller.GetCurrentApplication().FreeDBLibraries);
		ll_rc_temp = lt_assetdb.SQLCode;
		if ((bool)(ll_rc_temp != (PBLong)new PBInt(0)))
		{
			lb_return = new PBBoolean(true);
		}
		else
		{
			// Autocommit is turned off so the insert takes effect only through the explicit
			// commit. It is turned back on only after a successful commit.
			lt_assetdb.AutoCommit = new PBBoolean(false);
			INSERT(ref lt_assetdb, 
				@"insert INTO create_wo    (request_id,   action_id,   date_created,   request_desc,   service_other_code,   service_name,   request_other_code,   request_name,   function_other_code,   function_name,   priority_name,   how_received,   crr_flag,   cust_name,   cust_type,   cust_mobile_no,   cust_telephone,   cust_email_address,   cust_addr,   facility_no,   facility_name,   facility_type,   facility_addr,   other_addr,   created,   proc_flag,   work_sys_name,   task_nbri)   VALUES (",
				true,ls_request_id,
				@",   ",
				true,ls_action_id,
				@",   ",
				true,ldt_request_date_time,
				@",   ",
				true,ls_request_desc,
				@",   ",
				true,ls_service_other_code,
				@",   ",
				true,ls_service_name,
				@",   ",
				true,ls_request_other_code,
				@",   ",
				true,ls_request_name,
				@",   ",
				true,ls_function_other_code,
				@",   ",
				true,ls_function_name,
				@",   ",
				true,ls_priority_name,
				@",   ",
				true,ls_how_received,
				@",   ",
				true,ls_crr_sw,
				@",   ",
				true,ls_cust_name,
				@",   ",
				true,ls_cust_type,
				@",   ",
				true,ls_cust_mobile_no,
				@",   ",
				true,ls_cust_telephone,
				@",   ",
				true,ls_cust_email_address,
				@",   ",
				true,ls_cust_addr,
				@",   ",
				true,ls_facility_no,
				@",   ",
				true,ls_facility_name,
				@",   ",
				true,ls_facility_type,
				@",   ",
				true,ls_facility_addr,
				@",   ",
				true,ls_other_addr,
				@",   ",
				true,ldt_now_time,
				@",   ",
				true,ls_proc_flag,
				@",   ",
				true,ls_work_sys_name,
				@",   ",
				true,ls_task_nbri,
				@")").Execute();
			ll_rc_temp = lt_assetdb.SQLCode;
			if ((bool)(ll_rc_temp != (PBLong)new PBInt(0)))
			{
				lb_return = new PBBoolean(true);
			}
			else
			{
				PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lt_assetdb);
				ll_rc_temp = lt_assetdb.SQLCode;
				if ((bool)(ll_rc_temp != (PBLong)new PBInt(0)))
				{
					lb_return = new PBBoolean(true);
				}
				else
				{
					lt_assetdb.AutoCommit = new PBBoolean(true);
				}
			}
		}
		// The asset connection is closed on every path, including after a failed connect, insert
		// or commit.
		PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lt_assetdb);
		// lb_return is true after any failure along the connect, insert or commit path. In that
		// case a timer entry is written instead of the event entries.
		if ((bool)(lb_return == new PBBoolean(true)))
		{
			// ldt_timer is today's date at midnight. It is passed by reference, so
			// f_rs_write_timer_entry may change it.
			ldt_timer = PBSystemFunctions.DateTime((PBAny)PBSystemFunctions.Today());
			lt_request_time = PBSystemFunctions.Now();
			// The rate comes from the "PoleRate" key in the "T1 Assets" section and defaults to
			// "30". It is multiplied by 60 to get seconds for RelativeTime. For example, 30 gives
			// 1800 seconds, so the reset time is 30 minutes from now.
			ll_rate = PBSystemFunctions.Long((PBAny)c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("T1 Assets"), new PBString("PoleRate"), new PBString("30")));
			ll_factor_value = ll_rate * (PBLong)new PBInt(60);
			lt_request_time = PBSystemFunctions.RelativeTime(lt_request_time, ll_factor_value);
			// The reset time is put on today's date. It doesn't roll over to tomorrow even when
			// the added seconds pass midnight.
			ldt_reset = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), lt_request_time);
			c__f_rs_write_timer_entry.f_rs_write_timer_entry(ref ldt_timer, ldt_reset, ll_request_id, ll_action_id, new PBString("9"), new PBString(""));
		}
		else
		{
			// Two entries are written for the same trigger: one with class "R" keyed by the
			// request id, and one with class "A" keyed by the action id. The ids are converted to
			// decimal for the key field.
			lstr_event1.s_key_id.AssignFrom((PBDecimal)ll_request_id);
			lstr_event1.s_class = new PBString("R");
			lstr_event1.s_type = new PBString("Trigger New Workorder");
			lstr_event1.s_desc = new PBString("Trigger new T1 Workorder");
			c__f_rs_set_event_entry.f_rs_set_event_entry(lstr_event1);
			lstr_event1.s_key_id.AssignFrom((PBDecimal)ll_action_id);
			lstr_event1.s_class = new PBString("A");
			lstr_event1.s_type = new PBString("Trigger New Workorder");
			lstr_event1.s_desc = new PBString("Trigger new T1 Workorder");
			c__f_rs_set_event_entry.f_rs_set_event_entry(lstr_event1);
		}
		return new PBInt(0);
	}


} // end of class
