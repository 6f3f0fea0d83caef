/*
 * Treats the search string as an action id and fetches that action's assignment row, filtered by
 * data group and/or provider depending on the instance flags. It then fetches the owning request's
 * service, request and function codes, builds a description from two code-description lookups and
 * the assignment time, and appends one search-detail entry to ist_search_list. Any non-zero
 * SQLCode from the first two selects ends the method with nothing appended. The instance fields
 * istr_search_string, ib_all_data, istr_data_group, ib_provider_ind, istr_provider and
 * ist_search_list must be set before the call.
 */
#pragma warning disable 618, 612, 628, 1634, 219, 169, 108
using System; using System.Collections; using System.Collections.Specialized; using System.Data; using System.Configuration; using Sybase.PowerBuilder; using Sybase.PowerBuilder.Web; using Sybase.PowerBuilder.Interop; using Sybase.PowerBuilder.DB;

public partial class c__nvo_search : PBNonVisualObject {
    #region of_get_act_ids

	[PBFunction("of_get_act_ids", PBModifier.Public, PBFunctionType.Method)]
	public virtual  void of_get_act_ids()
	{
		#region Local Variables 

		// li_cnt is reused: it first holds the fetched request_id and later the new upper bound of
		// the search list. li_cnt2 only holds the final text length.
		PBLong li_cnt2 = PBLong.DefaultValue;
		PBLong li_cnt = PBLong.DefaultValue;

		PBLong ll_curr_action_id = PBLong.DefaultValue;
		PBLong ll_sql_code = PBLong.DefaultValue;
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_request_code = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBString ls_oride_ind = PBString.DefaultValue;
		PBString ls_search_text = PBString.DefaultValue;
		PBString ls_data_group = PBString.DefaultValue;
		PBString ls_provider_no = PBString.DefaultValue;
		PBString ls_work_provider = PBString.DefaultValue;
		PBDate ldt_date = PBDate.DefaultValue;
		PBTime ltm_time = PBTime.DefaultValue;
		PBDateTime ldt_date_time = PBDateTime.DefaultValue;

		// Structures 

		c__st_rs_code_ret lstr_rs_code = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));

		// lstr_details becomes the appended list entry; lstr_rs_code is refilled before each
		// code-description lookup.
		c__search_details lstr_details = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
		#endregion

		// "Action" is stored as the entry's result_type at the point below where the text is
		// overwritten by the first lookup, so that assignment has to stay ahead of the lookup.
		ls_search_text = new PBString("Action");
		ll_curr_action_id = PBSystemFunctions.Long(istr_search_string);

		// The data-group join and filter only apply when ib_all_data is false and a data group is
		// given. Otherwise the query runs either unfiltered or filtered by provider alone.
		if ((ib_all_data == new PBBoolean(false) & istr_data_group != new PBString("")))
		{
			if ((ib_provider_ind == new PBBoolean(true)))
			{
				// Output slots are filled by position: finalised_ind into ls_data_group,
				// reason_assigned into ls_provider_no, responsible_code into ls_work_provider,
				// request_id into li_cnt, and assign_time into ldt_date_time. The later steps use
				// these variables with those meanings.
				IPBValue[] la_assigned = {ls_data_group, ls_provider_no, ls_work_provider, li_cnt, ldt_date_time};
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
					new DBStatement(new DBStatement(new string[] {"select sr_assigned_to.finalised_ind,sr_assigned_to.reason_assigned,sr_assigned_to.responsible_code,sr_assigned_to.request_id,sr_assigned_to.assign_time     from sr_assigned_to,sr_requests,sr_data_service    where ((sr_assigned_to.request_id = sr_requests.request_id and sr_requests.service_code = sr_data_service.service_code and sr_requests.request_code = sr_data_service.request_code)   and sr_data_service.data_group = ", "    and sr_requests.provider_no = ", "    and sr_assigned_to.action_id = ", ")"}, new IPBValue[] {istr_data_group, istr_provider, ll_curr_action_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}),
					new IPBValue[] {istr_data_group, istr_provider, ll_curr_action_id},
					la_assigned,
					new PBDataType[] {PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.LongType, PBDataType.DateTimeType},
					c__traveller.GetCurrentApplication().sqlca);
				ls_data_group = (PBString)la_assigned[0];
				ls_provider_no = (PBString)la_assigned[1];
				ls_work_provider = (PBString)la_assigned[2];
				li_cnt = (PBLong)la_assigned[3];
				ldt_date_time = (PBDateTime)la_assigned[4];
				// The SQLCode is captured right after the select, because later selects on the
				// same sqlca overwrite it.
				ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			}
			else
			{
				// The same as the provider branch but without the provider_no condition, so only
				// the data group and action id restrict the row.
				IPBValue[] la_assigned = {ls_data_group, ls_provider_no, ls_work_provider, li_cnt, ldt_date_time};
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
					new DBStatement(new DBStatement(new string[] {"select sr_assigned_to.finalised_ind,sr_assigned_to.reason_assigned,sr_assigned_to.responsible_code,sr_assigned_to.request_id,sr_assigned_to.assign_time     from sr_assigned_to,sr_requests,sr_data_service    where ((sr_assigned_to.request_id = sr_requests.request_id and sr_requests.service_code = sr_data_service.service_code and sr_requests.request_code = sr_data_service.request_code)   and sr_data_service.data_group = ", "    and sr_assigned_to.action_id = ", ")"}, new IPBValue[] {istr_data_group, ll_curr_action_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}),
					new IPBValue[] {istr_data_group, ll_curr_action_id},
					la_assigned,
					new PBDataType[] {PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.LongType, PBDataType.DateTimeType},
					c__traveller.GetCurrentApplication().sqlca);
				ls_data_group = (PBString)la_assigned[0];
				ls_provider_no = (PBString)la_assigned[1];
				ls_work_provider = (PBString)la_assigned[2];
				li_cnt = (PBLong)la_assigned[3];
				ldt_date_time = (PBDateTime)la_assigned[4];
				ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			}
		}
		else if ((ib_provider_ind == new PBBoolean(true)))
		{
			// Provider filter without the data-group join; sr_data_service is not involved here.
			IPBValue[] la_assigned = {ls_data_group, ls_provider_no, ls_work_provider, li_cnt, ldt_date_time};
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
				new DBStatement(new DBStatement(new string[] {"select sr_assigned_to.finalised_ind,sr_assigned_to.reason_assigned,sr_assigned_to.responsible_code,sr_assigned_to.request_id,sr_assigned_to.assign_time     from sr_assigned_to,sr_requests    where (sr_assigned_to.request_id = sr_requests.request_id    and sr_requests.provider_no = ", "    and sr_assigned_to.action_id = ", ")"}, new IPBValue[] {istr_provider, ll_curr_action_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}),
				new IPBValue[] {istr_provider, ll_curr_action_id},
				la_assigned,
				new PBDataType[] {PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.LongType, PBDataType.DateTimeType},
				c__traveller.GetCurrentApplication().sqlca);
			ls_data_group = (PBString)la_assigned[0];
			ls_provider_no = (PBString)la_assigned[1];
			ls_work_provider = (PBString)la_assigned[2];
			li_cnt = (PBLong)la_assigned[3];
			ldt_date_time = (PBDateTime)la_assigned[4];
			ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		}
		else
		{
			// No filter flags apply, so the row is read from sr_assigned_to alone by action id.
			IPBValue[] la_assigned = {ls_data_group, ls_provider_no, ls_work_provider, li_cnt, ldt_date_time};
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
				new DBStatement(new DBStatement(new string[] {"select finalised_ind,reason_assigned,responsible_code,request_id,assign_time     from sr_assigned_to    where action_id = ", " "}, new IPBValue[] {ll_curr_action_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}),
				new IPBValue[] {ll_curr_action_id},
				la_assigned,
				new PBDataType[] {PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.LongType, PBDataType.DateTimeType},
				c__traveller.GetCurrentApplication().sqlca);
			ls_data_group = (PBString)la_assigned[0];
			ls_provider_no = (PBString)la_assigned[1];
			ls_work_provider = (PBString)la_assigned[2];
			li_cnt = (PBLong)la_assigned[3];
			ldt_date_time = (PBDateTime)la_assigned[4];
			ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		}

		//--if no rows fetched, do not retrieve the rest of the information.
		if (ll_sql_code != new PBLong(0))
		{
			// This stops on any non-zero code, whether no matching row was found or the select
			// failed, so a partial entry is never added.
			return ;
		}

		//--Get the other details about the action.

		IPBValue[] la_request = {ls_service_code, ls_request_code, ls_function_code};
		// li_cnt carries the request_id fetched above and is the only key for this lookup.
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			new DBStatement(new DBStatement(new string[] {"select service_code,request_code,function_code     from sr_requests    where request_id = ", " "}, new IPBValue[] {li_cnt}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}),
			new IPBValue[] {li_cnt},
			la_request,
			new PBDataType[] {PBDataType.StringType, PBDataType.StringType, PBDataType.StringType},
			c__traveller.GetCurrentApplication().sqlca);
		ls_service_code = (PBString)la_request[0];
		ls_request_code = (PBString)la_request[1];
		ls_function_code = (PBString)la_request[2];

		ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;

		//--if no data fetched, do not process the rest.
		if (ll_sql_code != new PBLong(0))
		{
			// A missing request row, or a failed select, also leaves the search list unchanged.
			return ;
		}

		lstr_details.key_id = PBSystemFunctions.String(ll_curr_action_id);
		lstr_details.result_type = ls_search_text;

		// Code table 6 is looked up with the assignment's responsible_code as its only key, and
		// its description replaces "Action" as the working text.
		lstr_rs_code.s_code_no = new PBInt(6);
		lstr_rs_code.s_key1 = ls_work_provider;
		ls_search_text = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_rs_code);

		// Null and empty function codes are both normalised to an empty string so that the code-32
		// lookup below gets a blank third key.
		if ((PBSystemFunctions.IsNull(ls_function_code) | ls_function_code == new PBString("")))
		{
			ls_function_code = new PBString("");
		}
		else
		{
			// The flag is preset to "N". The check below treats null, empty and "N" the same, so
			// the function code is kept only when sr_request_fncts returns some other value.
			ls_oride_ind = new PBString("N");

			IPBValue[] la_oride = {ls_oride_ind};
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
				new DBStatement(new DBStatement(new string[] {"select oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[] {ls_service_code, ls_request_code, ls_function_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}),
				new IPBValue[] {ls_service_code, ls_request_code, ls_function_code},
				la_oride,
				new PBDataType[] {PBDataType.StringType},
				c__traveller.GetCurrentApplication().sqlca);
			ls_oride_ind = (PBString)la_oride[0];
			if ((PBSystemFunctions.IsNull(ls_oride_ind) | ls_oride_ind == new PBString("") | ls_oride_ind == new PBString("N")))
			{
				ls_function_code = new PBString("");
			}
		}

		// Code table 32 is keyed by service, request, function code (blank unless overridden) and
		// the reason_assigned value held in ls_provider_no.
		lstr_rs_code.s_code_no = new PBInt(32);
		lstr_rs_code.s_key1 = ls_service_code;
		lstr_rs_code.s_key2 = ls_request_code;
		lstr_rs_code.s_key3 = ls_function_code;
		lstr_rs_code.s_key4 = ls_provider_no;
		// ls_oride_ind is reused as scratch space for the request description. Its flag value is
		// no longer needed at this point.
		ls_oride_ind = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_rs_code);
		// For example, a request description R and a responsible description P give the text "R
		// for P".
		ls_search_text = ls_oride_ind + new PBString(" for ") + ls_search_text;

		ldt_date = PBSystemFunctions.Date(ldt_date_time);
		ltm_time = PBSystemFunctions.Time(ldt_date_time);

		// The assignment time is rendered with the patterns dd-mmm-yyyy and hh:mm AM/PM, joined by
		// " @ ", and appended after " on ", giving "R for P on <date> @ <time>".
		ls_oride_ind = PBSystemFunctions.String(ldt_date, new PBString("dd-mmm-yyyy")) + new PBString(" @ ") + PBSystemFunctions.String(ltm_time, new PBString("hh:mm AM/PM"));
		ls_search_text = ls_search_text + new PBString(" on ") + ls_oride_ind;
		li_cnt2 = PBSystemFunctions.Len(ls_search_text);

		//--truncate the search text if it > 100 in len.
		if ((li_cnt2 > new PBInt(100)))
		{
			// The text is capped at 100 characters; for example, a 130-character description keeps
			// characters 1 to 100 and the rest is dropped.
			ls_search_text = PBSystemFunctions.Mid(ls_search_text, new PBInt(1), new PBInt(100));
		}

		lstr_details.description = ls_search_text;

		// UpperBound of an empty list is 0, so the first entry lands at index 1; with three
		// existing entries the new one goes to index 4.
		li_cnt = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
		li_cnt = li_cnt + new PBInt(1);
		// Extend grows search_dets to li_cnt and returns the slot to fill, and the cloned details
		// are stored there.
		ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)(li_cnt))] = (c__search_details)PBSystemFunctions.PBClone(lstr_details);
	}

    #endregion
}
