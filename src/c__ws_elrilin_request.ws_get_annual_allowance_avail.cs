/*
 * Works out, for one address, how many uses are left in each active annual allowance, after
 * checking the caller's login. A failed login returns only its status and message. Otherwise it
 * loads allowance rules into parallel arrays, first from sr_request_types and then override rules
 * from sr_request_fncts. For each rule it finds the start of the current allowance year from the
 * rule's day and month. It then sums the address's usage in sr_addr_allow since that date and adds
 * one history entry per rule, holding a description and the remaining count as text.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("ws_elrilin_request", PBGroupType.VirtualImplementation, @"c:\devt\elrilin\belnenor\elrilin_request_ws.pbl", null)]
public partial class c__ws_elrilin_request : PBNonVisualObject
{

	[PBFunctionAttribute("ws_get_annual_allowance_avail", PBModifier.Public, PBFunctionType.InstanceFunction)]
	public virtual c__annual_allowance_details ws_get_annual_allowance_avail(PBString user_id, PBString password, PBLong address_id)
	{
		PBLong ws_status = PBLong.DefaultValue;
		PBLong day_now = PBLong.DefaultValue;
		PBLong mth_now = PBLong.DefaultValue;
		PBLong year_now = PBLong.DefaultValue;
		PBLong year_use = PBLong.DefaultValue;
		PBLong ret_cnt = PBLong.DefaultValue;
		PBLong used_cnt = PBLong.DefaultValue;
		PBLong allowed_cnt = PBLong.DefaultValue;
		PBLong allow_no = PBLong.DefaultValue;
		PBLong allow_day = PBLong.DefaultValue;
		PBLong allow_mth = PBLong.DefaultValue;
		PBUnboundedLongArray allow_day_array = new PBUnboundedLongArray();
		PBUnboundedLongArray allow_mth_array = new PBUnboundedLongArray();
		PBUnboundedLongArray allow_no_array = new PBUnboundedLongArray();
		PBLong max_cnt = PBLong.DefaultValue;
		PBString service_code = PBString.DefaultValue;
		PBString request_code = PBString.DefaultValue;
		PBString function_code = PBString.DefaultValue;
		PBUnboundedStringArray service_code_array = new PBUnboundedStringArray();
		PBUnboundedStringArray request_code_array = new PBUnboundedStringArray();
		PBUnboundedStringArray function_code_array = new PBUnboundedStringArray();
		PBString ls_ws_status_msg = PBString.DefaultValue;
		PBBoolean validated = PBBoolean.DefaultValue;
		PBDateTime date_used = PBDateTime.DefaultValue;
		PBDate dt_date_used = PBDate.DefaultValue;
		IPBValue[] fetch_values = null;
		IPBValue[] select_values = null;
		c__annual_allowance_details response_object = (c__annual_allowance_details) ((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__annual_allowance_details));
		c__login_result ls_login_result = (c__login_result) ((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		DBCursor cnull = null;
		DBCursor request_fncts = null;
		// The login result decides the whole path below; its validity, status and message are read
		// once here.
		ls_login_result = (c__login_result) PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = ls_login_result.validated;
		ws_status = ls_login_result.ws_status;
		ls_ws_status_msg = ls_login_result.ws_message;
		// Only on a failed login are status and message written to the response, and
		// allowance_history is then left empty with no database access.
		if((bool)(validated == new PBBoolean(false)))
		{
			response_object.ws_status = (PBInt) ws_status;
			response_object.ws_message = ls_ws_status_msg;
		}
		else
		{
			cnull = new DBCursor("__DBVARPrefix_c8", new String[]{"   Select service_code,request_code,allow_no,allow_day,allow_mth " + "   from sr_request_types " + "   where allow_no > 0 " + "   and active_ind = 'Y' "}, null, c__traveller.GetCurrentApplication().sqlca);
			if (cnull == null)
			{
				cnull = new DBCursor("__DBVARPrefix_c8", new String[]{"   Select service_code,request_code,allow_no,allow_day,allow_mth " + "   from sr_request_types " + "   where allow_no > 0 " + "   and active_ind = 'Y' "}, null, c__traveller.GetCurrentApplication().sqlca);
			}
			// The loop below stops on the first nonzero SQLCode: 100 at end of data, or a negative
			// value on a database error. Either way, collection simply ends and the rows read so
			// far are kept.
			PBSQL.Open(PBSession.CurrentSession.rtthis, cnull);
			ret_cnt = new PBInt(0);
			max_cnt = new PBInt(0);
			while(ret_cnt == new PBInt(0))
			{
				// The fetch slots are rebuilt each pass from the current variables, and the
				// fetched values are read back into them just after.
				fetch_values = new IPBValue[]{service_code, request_code, allow_no, allow_day, allow_mth};
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, cnull, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.PBString, PBDataType.PBString, PBDataType.PBLong, PBDataType.PBLong, PBDataType.PBLong}, fetch_values);
				service_code = (PBString) fetch_values[0];
				request_code = (PBString) fetch_values[1];
				allow_no = (PBLong) fetch_values[2];
				allow_day = (PBLong) fetch_values[3];
				allow_mth = (PBLong) fetch_values[4];
				ret_cnt = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if(ret_cnt == new PBInt(0))
				{
					// max_cnt is a shared 1-based index, so all six arrays stay aligned: entry i
					// of each array describes the same rule.
					max_cnt = max_cnt + new PBInt(1);
					service_code_array[service_code_array.Extend((int)max_cnt)] = service_code;
					request_code_array[request_code_array.Extend((int)max_cnt)] = request_code;
					// Rules from sr_request_types have no function code, so an empty string is
					// stored; it is later passed to the description lookup and used in the usage
					// query.
					function_code_array[function_code_array.Extend((int)max_cnt)] = new PBString("");
					allow_no_array[allow_no_array.Extend((int)max_cnt)] = allow_no;
					allow_day_array[allow_day_array.Extend((int)max_cnt)] = allow_day;
					allow_mth_array[allow_mth_array.Extend((int)max_cnt)] = allow_mth;
				}
			}
			PBSQL.Close(PBSession.CurrentSession.rtthis, cnull);
			request_fncts = new DBCursor("__DBVARPrefix_c9", new String[]{"   Select service_code,request_code,function_code,allow_no,allow_day,allow_mth " + "   from sr_request_fncts " + "   where allow_no > 0 " + "   and active_ind = 'Y' " + "   and oride_ind = 'Y' "}, null, c__traveller.GetCurrentApplication().sqlca);
			if (request_fncts == null)
			{
				request_fncts = new DBCursor("__DBVARPrefix_c9", new String[]{"   Select service_code,request_code,function_code,allow_no,allow_day,allow_mth " + "   from sr_request_fncts " + "   where allow_no > 0 " + "   and active_ind = 'Y' " + "   and oride_ind = 'Y' "}, null, c__traveller.GetCurrentApplication().sqlca);
			}
			PBSQL.Open(PBSession.CurrentSession.rtthis, request_fncts);
			// ret_cnt must be reset for the second loop to run, but max_cnt is not, so override
			// rows follow the type rows. For example, 3 type rows and 2 override rows fill indexes
			// 4 and 5.
			ret_cnt = new PBInt(0);
			while(ret_cnt == new PBInt(0))
			{
				fetch_values = new IPBValue[]{service_code, request_code, function_code, allow_no, allow_day, allow_mth};
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, request_fncts, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBLong, PBDataType.PBLong, PBDataType.PBLong}, fetch_values);
				service_code = (PBString) fetch_values[0];
				request_code = (PBString) fetch_values[1];
				function_code = (PBString) fetch_values[2];
				allow_no = (PBLong) fetch_values[3];
				allow_day = (PBLong) fetch_values[4];
				allow_mth = (PBLong) fetch_values[5];
				ret_cnt = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if(ret_cnt == new PBInt(0))
				{
					max_cnt = max_cnt + new PBInt(1);
					service_code_array[service_code_array.Extend((int)max_cnt)] = service_code;
					request_code_array[request_code_array.Extend((int)max_cnt)] = request_code;
					function_code_array[function_code_array.Extend((int)max_cnt)] = function_code;
					allow_no_array[allow_no_array.Extend((int)max_cnt)] = allow_no;
					allow_day_array[allow_day_array.Extend((int)max_cnt)] = allow_day;
					allow_mth_array[allow_mth_array.Extend((int)max_cnt)] = allow_mth;
				}
			}
			PBSQL.Close(PBSession.CurrentSession.rtthis, request_fncts);
			// If neither cursor returned rows, this is 0, the loop is skipped, and the response
			// has an empty history.
			allowed_cnt = PBSystemFunctions.UpperBound(service_code_array);
			// max_cnt is reused here as the index for walking the arrays from 1 up to allowed_cnt.
			max_cnt = new PBInt(0);
			day_now = PBSystemFunctions.Day(PBSystemFunctions.Today());
			mth_now = PBSystemFunctions.Month(PBSystemFunctions.Today());
			year_now = PBSystemFunctions.Year(PBSystemFunctions.Today());
			while(max_cnt < allowed_cnt)
			{
				max_cnt = max_cnt + new PBInt(1);
				service_code = (PBString) service_code_array[max_cnt];
				request_code = (PBString) request_code_array[max_cnt];
				function_code = (PBString) function_code_array[max_cnt];
				allow_no = (PBLong) allow_no_array[max_cnt];
				allow_day = (PBLong) allow_day_array[max_cnt];
				allow_mth = (PBLong) allow_mth_array[max_cnt];
				((c__annual_allowance_history) response_object.allowance_history[response_object.allowance_history.Extend((int)max_cnt)]).srf_description = c__f_rs_get_srf_desc.f_rs_get_srf_desc(service_code, request_code, function_code);
				// The allowance year starts on the rule's day and month. If today is before this
				// year's start, the period began last year. For example, on 10 March with
				// allow_mth 4 and allow_day 1, the start is 1 April of last year. With allow_mth 3
				// and allow_day 10, day_now 10 >= 10 gives this year.
				if(mth_now < allow_mth)
				{
					year_use = year_now - new PBInt(1);
				}
				else if(mth_now > allow_mth)
				{
					year_use = year_now;
				}
				else if(day_now >= allow_day)
				{
					year_use = year_now;
				}
				else
				{
					year_use = year_now - new PBInt(1);
				}
				dt_date_used = PBSystemFunctions.Date((PBInt)year_use, (PBInt)allow_mth, (PBInt)allow_day);
				// The start date is widened to a DateTime at midnight so it can be compared with
				// date_used in the query.
				date_used = PBSystemFunctions.DateTime((PBAny)dt_date_used);
				ret_cnt = new PBInt(0);
				select_values = new IPBValue[]{ret_cnt};
				// Sums no_used for this address and this exact service, request and function code,
				// counting rows on or after the period start.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]{"select Sum (no_used) " + "   from sr_addr_allow " + "   where address_id = ", " " + "   and service_code = ", " " + "   and request_code = ", " " + "   and function_code = ", " " + "   and date_used >= ", " "}, new IPBValue[]{address_id, service_code, request_code, function_code, date_used}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{address_id, service_code, request_code, function_code, date_used}, select_values, new PBDataType[]{PBDataType.PBLong}, c__traveller.GetCurrentApplication().sqlca);
				ret_cnt = (PBLong) select_values[0];
				used_cnt = ret_cnt;
				// SUM over no matching rows yields NULL; treating it as 0 makes the remaining
				// count equal allow_no.
				if(PBSystemFunctions.IsNull(used_cnt))
				{
					used_cnt = new PBInt(0);
				}
				// Remaining equals allowance minus usage, e.g. allow_no 5 and used 2 give "3".
				// Nothing clamps it, so usage above the allowance gives a negative count.
				ret_cnt = allow_no - used_cnt;
				((c__annual_allowance_history) response_object.allowance_history[response_object.allowance_history.Extend((int)max_cnt)]).available_cnt = PBSystemFunctions.String((PBAny)ret_cnt);
			}
		}
		// The response carries either the login failure status or the per-rule history.
		return response_object;
	}

}
