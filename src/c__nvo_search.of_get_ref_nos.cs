/*
 * Finds the matching request ids in one cursor pass and describes each request in a second pass.
 * The first pass picks one of four SQL texts by the data-group and provider settings. It fetches
 * the ids in request-id order into lla_request_ids and then closes the cursor. The second pass
 * runs a single-row select per id, builds the description through f_rs_get_code_desc and appends a
 * copy of lnv_search to ist_search_list.search_dets. istr_search_string, ib_all_data,
 * istr_data_group, ib_provider_ind, istr_provider and il_limit are read from the object, so they
 * must be set before the call.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_search : PBNonVisualObject
{
	/// <summary>
	/// Reference-number search (ENQUIRY/ICONSRCH/REF), called by of_start_search for single-part
	/// text. Finds the requests whose reference number (sr_requests.refer_no) equals the trimmed
	/// search text and appends one "Request" entry per request to ist_search_list, keyed by the
	/// request id, so the hit opens the request as an id search would. Like of_get_req_ids it keeps
	/// to the user's data group and provider; like the other number searches it reads at most
	/// il_limit rows. The description is the request's "service /request /function on date" text
	/// followed by "(Ref No:...)".
	/// </summary>
	[PBFunction("of_get_ref_nos", PBModifier.None, PBFunctionType.Function)]
	public virtual void of_get_ref_nos()
	{
		PBLong ll_count = PBLong.DefaultValue;
		PBLong ll_found = PBLong.DefaultValue;
		PBLong ll_rc = PBLong.DefaultValue;
		PBLong ll_rowcount = PBLong.DefaultValue;
		PBLong ll_request_id = PBLong.DefaultValue;
		PBUnboundedLongArray lla_request_ids = new PBUnboundedLongArray();
		PBString ls_ref_no = PBString.DefaultValue;
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_request_code = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBString ls_req_desc = PBString.DefaultValue;
		PBString ls_desc = PBString.DefaultValue;
		PBDateTime ldt_rqst_dt = PBDateTime.DefaultValue;
		string[] ls_sql;
		IPBValue[] lv_args;
		// One instance is reused for every hit; PBClone at the append gives each list entry its
		// own copy.
		c__search_details lnv_search = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
		c__st_rs_code_ret lst_rs_code_ret = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		DBCursor lc_cursor = null;
		nint rt = PBSession.CurrentSession.rtthis;

		// Returns without adding anything when the trimmed text is null or empty.
		ls_ref_no = PBSystemFunctions.Trim(istr_search_string);
		if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_ref_no) | ls_ref_no == new PBString(""))) {
			return;
		}

		// The same data-group and provider restrictions as of_get_req_ids.
		if ((bool)(ib_all_data == new PBBoolean(false) & istr_data_group != new PBString(""))) {
			if ((bool)(ib_provider_ind == new PBBoolean(true))) {
				ls_sql = new string[] { "select sr_requests.request_id     from sr_requests,sr_data_service    where ((sr_data_service.service_code = sr_requests.service_code and sr_data_service.request_code = sr_requests.request_code)   and sr_data_service.data_group = ", "    and sr_requests.provider_no = ", "    and sr_requests.refer_no = ", ")    order by sr_requests.request_id" };
				lv_args = new IPBValue[] { istr_data_group, istr_provider, ls_ref_no };
			} else {
				ls_sql = new string[] { "select sr_requests.request_id     from sr_requests,sr_data_service    where ((sr_data_service.service_code = sr_requests.service_code and sr_data_service.request_code = sr_requests.request_code)   and sr_data_service.data_group = ", "    and sr_requests.refer_no = ", ")    order by sr_requests.request_id" };
				lv_args = new IPBValue[] { istr_data_group, ls_ref_no };
			}
		} else if ((bool)(ib_provider_ind == new PBBoolean(true))) {
			ls_sql = new string[] { "select request_id     from sr_requests    where refer_no = ", "    and provider_no = ", "    order by request_id" };
			lv_args = new IPBValue[] { ls_ref_no, istr_provider };
		} else {
			ls_sql = new string[] { "select request_id     from sr_requests    where refer_no = ", "    order by request_id" };
			lv_args = new IPBValue[] { ls_ref_no };
		}

		lc_cursor = new DBCursor("__DBVARPrefix_c9", ls_sql, lv_args, c__traveller.GetCurrentApplication().sqlca);
		PBSQL.Open(rt, lc_cursor);
		ll_count = new PBLong(0);
		ll_rc = new PBLong(0);
		// The request ids are collected first and the cursor closed before the per-request selects
		// run on the same connection. The row that reaches il_limit is still kept.
		while ((bool)(ll_rc == new PBLong(0))) {
			// The fetch writes the row's value back into the array, so it is read from lva_fetch
			// afterwards.
			IPBValue[] lva_fetch = new IPBValue[] { ll_request_id };
			PBSQL.Fetch(rt, (DBDeclaration)lc_cursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long }, lva_fetch);
			ll_request_id = (PBLong)lva_fetch[0];
			// Any non-zero SQLCode, such as end of rows or an error, ends the loop.
			ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(ll_rc == new PBLong(0))) {
				ll_count++;
				// Example: with il_limit 5, the fifth row sets ll_rc to 1 to stop. With il_limit 0
				// or less the count never equals it, so every row is read.
				if ((bool)(ll_count == il_limit)) {
					ll_rc = new PBLong(1);
				}
				((PBArray)lla_request_ids)[lla_request_ids.Extend((int)ll_count)] = ll_request_id;
			}
		}
		PBSQL.Close(rt, (DBDeclaration)lc_cursor);

		// With no ids found the loop below does nothing.
		ll_rowcount = PBSystemFunctions.UpperBound((PBAny)(PBArray)lla_request_ids);
		ll_count = new PBLong(0);
		while ((bool)(ll_count < ll_rowcount)) {
			ll_count++;
			ll_request_id = (PBLong)((PBArray)lla_request_ids)[ll_count];

			IPBValue[] lva_req = new IPBValue[] { ls_service_code, ls_request_code, ls_function_code, ldt_rqst_dt };
			// The request's codes and time are reread by id.
			PBSQL.Select(rt, new DBStatement(new DBStatement(new string[] { "select service_code,request_code,function_code,request_time     from sr_requests    where request_id = ", " " }, new IPBValue[] { ll_request_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { ll_request_id }, lva_req, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime }, c__traveller.GetCurrentApplication().sqlca);
			ls_service_code = (PBString)lva_req[0];
			ls_request_code = (PBString)lva_req[1];
			ls_function_code = (PBString)lva_req[2];
			ldt_rqst_dt = (PBDateTime)lva_req[3];
			// A request whose select fails or finds no row is skipped, with no entry added.
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0))) {
				continue;
			}

			// "service /request[ /function] on dd-mmm-yyyy @ hh:mm AM/PM", as of_get_req_ids.
			lst_rs_code_ret.s_code_no = new PBInt(3);
			lst_rs_code_ret.s_key1 = ls_service_code;
			ls_req_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_rs_code_ret);
			if ((bool)PBSystemFunctions.IsNull((PBAny)ls_req_desc)) {
				ls_req_desc = new PBString("");
			}
			lst_rs_code_ret.s_code_no = new PBInt(4);
			lst_rs_code_ret.s_key1 = ls_service_code;
			lst_rs_code_ret.s_key2 = ls_request_code;
			ls_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_rs_code_ret);
			if ((bool)PBSystemFunctions.IsNull((PBAny)ls_desc)) {
				ls_desc = new PBString("");
			}
			ls_req_desc = ls_req_desc + new PBString(" /") + ls_desc;
			// The function part is added only when the request has a function code.
			if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_function_code) | ls_function_code == new PBString(""))) {
				lst_rs_code_ret.s_code_no = new PBInt(5);
				lst_rs_code_ret.s_key1 = ls_service_code;
				lst_rs_code_ret.s_key2 = ls_request_code;
				lst_rs_code_ret.s_key3 = ls_function_code;
				ls_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_rs_code_ret);
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_desc)) {
					ls_desc = new PBString("");
				}
				ls_req_desc = ls_req_desc + new PBString(" /") + ls_desc;
			}
			ls_desc = PBSystemFunctions.String((PBAny)PBSystemFunctions.Date((PBAny)ldt_rqst_dt), new PBString("dd-mmm-yyyy")) + new PBString(" @ ") + PBSystemFunctions.String((PBAny)PBSystemFunctions.Time((PBAny)ldt_rqst_dt), new PBString("hh:mm AM/PM"));
			// The "(Ref No:…)" suffix uses the trimmed search text, not a value read from the row.
			ls_req_desc = ls_req_desc + new PBString(" on ") + ls_desc + new PBString(" (Ref No:") + ls_ref_no + new PBString(")");

			// The key is the request id as text, for example "1234".
			lnv_search.key_id = PBSystemFunctions.String((PBAny)ll_request_id);
			lnv_search.result_type = new PBString("Request");
			lnv_search.description = ls_req_desc;
			// New entries go after whatever the list already holds, so earlier searches' results
			// stay in front.
			ll_found = PBSystemFunctions.UpperBound((PBAny)(PBArray)ist_search_list.search_dets);
			ll_found++;
			((PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)ll_found)] = (c__search_details)PBSystemFunctions.PBClone(lnv_search);
		}
	}
}
