using System;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Drawing;

public partial class c__n_elrilin_addrequest : PBNonVisualObject
{
	#region PowerBuilder Non-Visual Object Functions

	/// <summary>
	/// Validates a recategorise request in a fixed order and returns the first failing message, or
	/// an empty string when every check passes. Callers must treat an empty result as success.
	/// istr_email_type, istr_count_only and istr_finalised are set only once the checks before them
	/// pass, so an early return leaves them unchanged.
	/// </summary>
	[PBFunction("of_check_input", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString of_check_input(PBLong a_request_id, PBString service_code, PBString request_code, PBString function_code, PBString comment_text)
	{
		PBLong ll_request_cnt = PBLong.DefaultValue;
		PBLong ll_event_cnt = PBLong.DefaultValue;
		PBString ls_request_code_sel = PBString.DefaultValue;
		PBString ls_service_code_sso = PBString.DefaultValue;
		PBString ls_request_code_sso = PBString.DefaultValue;
		PBString ls_function_code_sso = PBString.DefaultValue;
		PBString ls_function_code_sel = PBString.DefaultValue;
		PBString ls_need_function_ind = PBString.DefaultValue;
		PBString ls_oride_ind = PBString.DefaultValue;
		PBString ls_mail_notify = PBString.DefaultValue;
		PBString ls_notify_ind = PBString.DefaultValue;
		PBString ls_count_only = PBString.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		PBBoolean lb_show_flag = PBBoolean.DefaultValue;

		ls_message = new PBString("");
		lb_show_flag = new PBBoolean(false);

		// Check if the request we are trying to recategorise is now using the same Service, Request (Function). 
		// SELECT service_code,request_code,function_code INTO :ls_service_code_sso, :ls_request_code_sso, :ls_function_code_sso    FROM sr_requests   WHERE request_id = :a_request_id
		IPBValue[] lxweb__out_0 = new IPBValue[] { ls_service_code_sso, ls_request_code_sso, ls_function_code_sso };
		DBStatement lxweb__stmt_stmt_0 = new DBStatement(new DBStatement(
				new string[]{
				"select service_code,request_code,function_code     from sr_requests    where request_id = ",
				" "
			}, new IPBValue[] { a_request_id }), new DBOutputVarInfo[]{
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false)
			});
		// If no row matches a_request_id, the outputs keep their null defaults and become empty
		// strings below. The same-choice check then compares against empty values.
		PBSQL.Select(PBSession.CurrentSession.rtthis, lxweb__stmt_stmt_0, new IPBValue[] { a_request_id }, lxweb__out_0, new PBDataType[] { PBDataType.STRING, PBDataType.STRING, PBDataType.STRING }, c__traveller.GetCurrentApplication().sqlca);
		ls_service_code_sso = (PBString) lxweb__out_0[0];
		ls_request_code_sso = (PBString) lxweb__out_0[1];
		ls_function_code_sso = (PBString) lxweb__out_0[2];

		// The incoming function_code is copied so that a null can become "" for the comparison.
		// Later checks still use the raw function_code, where null and "" are treated differently.
		ls_function_code_sel = function_code;

		// set function_code to empty string if it is NULL
		if (PBSystemFunctions.IsNull(ls_function_code_sel)) {
		 	ls_function_code_sel = new PBString("");
		}

		// Make sure the previous Sevice, Request & Function are not Null
		if (PBSystemFunctions.IsNull(ls_service_code_sso)) {
		 	ls_service_code_sso = new PBString("");
		}

		if (PBSystemFunctions.IsNull(ls_request_code_sso)) {
		 	ls_request_code_sso = new PBString("");
		}

		if (PBSystemFunctions.IsNull(ls_function_code_sso)) {
		 	ls_function_code_sso = new PBString("");
		}

		// If the new Service, Request & Function are no different to the original Service, Request & Function then exit with a message
		if ((ls_service_code_sso == service_code) & (ls_request_code_sso == request_code) & (ls_function_code_sso == ls_function_code_sel)) {
			ls_message = new PBString("Cannot Assign to the same SRF");
			return ls_message;
		}

		// IF service is null show error message
		if (PBSystemFunctions.IsNull(service_code) | (service_code == new PBString(""))) {
		 	ls_message = new PBString("Please check service");
		 	return ls_message;
		}

		// get count of service_code from sr_service_types
		// SELECT count (service_code) INTO  :ll_event_cnt FROM  sr_service_types    WHERE  service_code = :service_code
		IPBValue[] lxweb__out_1 = new IPBValue[] { ll_event_cnt };
		DBStatement lxweb__stmt_stmt_1 = new DBStatement(new DBStatement(
				new string[]{
				"select count (service_code)    from sr_service_types    where service_code = ",
				" "
			}, new IPBValue[] { service_code }), new DBOutputVarInfo[]{ new DBOutputVarInfo(
				false) });
		PBSQL.Select(PBSession.CurrentSession.rtthis, lxweb__stmt_stmt_1, new IPBValue[] { service_code }, lxweb__out_1, new PBDataType[] { PBDataType.LONG }, c__traveller.GetCurrentApplication().sqlca);
		ll_event_cnt = (PBLong) lxweb__out_1[0];

		// A count query always returns one row, so a zero count is the only way to detect an
		// unknown service here. SQLCode is not consulted.
		if (ll_event_cnt == new PBInt(0)) {
		 	ls_message = new PBString("Please select a correct Service");
		 	return ls_message;
		}

		// We will also check that the new Request is valid and if we have a Function, that one is also valid
		if (PBSystemFunctions.IsNull(request_code) | (request_code == new PBString(""))) {
		 	ls_message = new PBString("Please select a Request");
		 	return ls_message;
		}

		// SELECT request_code, need_function INTO :ls_request_code_sel,:ls_need_function_ind     FROM sr_request_types    WHERE service_code = :service_code     and    request_code = :request_code
		IPBValue[] lxweb__out_2 = new IPBValue[] { ls_request_code_sel, ls_need_function_ind };
		DBStatement lxweb__stmt_stmt_2 = new DBStatement(new DBStatement(
				new string[]{
				"select request_code,need_function     from sr_request_types    where service_code = ",
				"    and request_code = ",
				" "
			}, new IPBValue[] { service_code, request_code }), new DBOutputVarInfo[]{
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false)
			});
		PBSQL.Select(PBSession.CurrentSession.rtthis, lxweb__stmt_stmt_2, new IPBValue[] { service_code, request_code }, lxweb__out_2, new PBDataType[] { PBDataType.STRING, PBDataType.STRING }, c__traveller.GetCurrentApplication().sqlca);
		ls_request_code_sel = (PBString) lxweb__out_2[0];
		ls_need_function_ind = (PBString) lxweb__out_2[1];

		// Unlike the count queries, this select returns no row for an unknown service and request
		// pair. It relies on SQLCode being non-zero, typically 100 for not found, to reject it.
		if (c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)) {
		 	ls_message = new PBString("Please select a correct Request");
		 	return ls_message;
		}

		// if the request need function and function_code is empty then show error                    
		if ((PBSystemFunctions.IsNull(function_code) | (function_code == new PBString(""))) & (ls_need_function_ind == new PBString("Y"))) {
		 	ls_message = new PBString("Please select a Function");
		 	return ls_message;
		}

		// get count of function_code from sr_request_fncts if function_code is not empty
		if (function_code != new PBString("")) {
			// SELECT count (function_code) INTO  :ll_request_cnt FROM  sr_request_fncts    WHERE service_code = :service_code and    request_code = :request_code and    function_code = :function_code
			IPBValue[] lxweb__out_3 = new IPBValue[] { ll_request_cnt };
			DBStatement lxweb__stmt_stmt_3 = new DBStatement(new DBStatement(
					new string[]{
					"select count (function_code)    from sr_request_fncts    where service_code = ",
					"    and request_code = ",
					"    and function_code = ",
					" "
				}, new IPBValue[] { service_code, request_code, function_code }), new DBOutputVarInfo[]{ new DBOutputVarInfo(
					false) });
			PBSQL.Select(PBSession.CurrentSession.rtthis, lxweb__stmt_stmt_3, new IPBValue[] { service_code, request_code, function_code }, lxweb__out_3, new PBDataType[] { PBDataType.LONG }, c__traveller.GetCurrentApplication().sqlca);
			ll_request_cnt = (PBLong) lxweb__out_3[0];

			if (ll_request_cnt == new PBInt(0)) {
				ls_message = new PBString("Please select a correct Function");
				return ls_message;
			}
		}

		// find out whether the function_code override that from sr_request_types or not
		if (function_code != new PBString("")) {
			// SELECT oride_ind,count_only,mail_notify  INTO  :ls_oride_ind,:ls_count_only,:ls_mail_notify           FROM sr_request_fncts    Where service_code = :service_code     And request_code = :request_code     And Function_code = :function_code
			IPBValue[] lxweb__out_4 = new IPBValue[] { ls_oride_ind, ls_count_only, ls_mail_notify };
			DBStatement lxweb__stmt_stmt_4 = new DBStatement(new DBStatement(
					new string[]{
					"select oride_ind,count_only,mail_notify     from sr_request_fncts    Where service_code = ",
					"    and request_code = ",
					"    and function_code = ",
					" "
				}, new IPBValue[] { service_code, request_code, function_code }), new DBOutputVarInfo[]{
					new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false)
				});
			PBSQL.Select(PBSession.CurrentSession.rtthis, lxweb__stmt_stmt_4, new IPBValue[] { service_code, request_code, function_code }, lxweb__out_4, new PBDataType[] { PBDataType.STRING, PBDataType.STRING, PBDataType.STRING }, c__traveller.GetCurrentApplication().sqlca);
			ls_oride_ind = (PBString) lxweb__out_4[0];
			ls_count_only = (PBString) lxweb__out_4[1];
			ls_mail_notify = (PBString) lxweb__out_4[2];
		} else {
			ls_oride_ind = new PBString("N");
			// SELECT count_only,mail_notify  INTO :ls_count_only,:ls_mail_notify FROM sr_request_types    Where service_code = :service_code     And request_code = :request_code
			IPBValue[] lxweb__out_5 = new IPBValue[] { ls_count_only, ls_mail_notify };
			DBStatement lxweb__stmt_stmt_5 = new DBStatement(new DBStatement(
					new string[]{
					"select count_only,mail_notify     from sr_request_types    Where service_code = ",
					"    and request_code = ",
					" "
				}, new IPBValue[] { service_code, request_code }), new DBOutputVarInfo[]{
					new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false)
				});
			PBSQL.Select(PBSession.CurrentSession.rtthis, lxweb__stmt_stmt_5, new IPBValue[] { service_code, request_code }, lxweb__out_5, new PBDataType[] { PBDataType.STRING, PBDataType.STRING }, c__traveller.GetCurrentApplication().sqlca);
			ls_count_only = (PBString) lxweb__out_5[0];
			ls_mail_notify = (PBString) lxweb__out_5[1];
		}

		// now execute these two statements for both function_code and request_code in case the function_code didn't have a record in sr_request_fncts
		if (ls_oride_ind == new PBString("N")) {
			// SELECT count_only,mail_notify INTO  :ls_notify_ind,:ls_mail_notify FROM sr_request_types    where service_code = :service_code     and    request_code = :request_code
			IPBValue[] lxweb__out_6 = new IPBValue[] { ls_notify_ind, ls_mail_notify };
			DBStatement lxweb__stmt_stmt_6 = new DBStatement(new DBStatement(
					new string[]{
					"select count_only,mail_notify     from sr_request_types    where service_code = ",
					"    and request_code = ",
					" "
				}, new IPBValue[] { service_code, request_code }), new DBOutputVarInfo[]{
					new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false)
				});
			PBSQL.Select(PBSession.CurrentSession.rtthis, lxweb__stmt_stmt_6, new IPBValue[] { service_code, request_code }, lxweb__out_6, new PBDataType[] { PBDataType.STRING, PBDataType.STRING }, c__traveller.GetCurrentApplication().sqlca);
			ls_notify_ind = (PBString) lxweb__out_6[0];
			ls_mail_notify = (PBString) lxweb__out_6[1];
		} else {
			ls_notify_ind = ls_count_only;
		}

		// The mail_notify value read last wins. In the non-override path that is the request
		// type's value, even if the function row had its own.
		istr_email_type = ls_mail_notify;

		// A null notify flag becomes "". That counts as not "Y", so the action check below
		// applies.
		if (PBSystemFunctions.IsNull(ls_notify_ind)) {
		 	ls_notify_ind = new PBString("");
		}

		// Check to see if the notify_ind is 'N' if so then check to see if there are any actions associated with the SRF
		if (ls_notify_ind != new PBString("Y")) {
			// Check to see if there are actions in the profile for these values
			if (ls_oride_ind == new PBString("N")) {
				// select count(*) into :ll_event_cnt FROM sr_req_profile   where service_code = :service_code   and request_code = :request_code   and   function_code = '' 
				IPBValue[] lxweb__out_7 = new IPBValue[] { ll_event_cnt };
				DBStatement lxweb__stmt_stmt_7 = new DBStatement(new DBStatement(
						new string[]{
						"select count (*)    from sr_req_profile    where service_code = ",
						"    and request_code = ",
						"    and function_code = '' "
					}, new IPBValue[] { service_code, request_code }), new DBOutputVarInfo[]{ new DBOutputVarInfo(
						false) });
				PBSQL.Select(PBSession.CurrentSession.rtthis, lxweb__stmt_stmt_7, new IPBValue[] { service_code, request_code }, lxweb__out_7, new PBDataType[] { PBDataType.LONG }, c__traveller.GetCurrentApplication().sqlca);
				ll_event_cnt = (PBLong) lxweb__out_7[0];
			} else {
				// select count(*) into :ll_event_cnt FROM sr_req_profile   where service_code = :service_code   and request_code = :request_code   and   function_code = :function_code 
				IPBValue[] lxweb__out_8 = new IPBValue[] { ll_event_cnt };
				DBStatement lxweb__stmt_stmt_8 = new DBStatement(new DBStatement(
						new string[]{
						"select count (*)    from sr_req_profile    where service_code = ",
						"    and request_code = ",
						"    and function_code = ",
						" "
					}, new IPBValue[] { service_code, request_code, function_code }), new DBOutputVarInfo[]{ new DBOutputVarInfo(
						false) });
				PBSQL.Select(PBSession.CurrentSession.rtthis, lxweb__stmt_stmt_8, new IPBValue[] { service_code, request_code, function_code }, lxweb__out_8, new PBDataType[] { PBDataType.LONG }, c__traveller.GetCurrentApplication().sqlca);
				ll_event_cnt = (PBLong) lxweb__out_8[0];
			}

			// With no profile rows, a request that is not notify-only cannot be saved. Notify-only
			// requests skip this, as they need no actions.
			if (ll_event_cnt == new PBInt(0)) {
				ls_message = new PBString("A Request must have at least one action before it can be saved. ") + new PBString("You must either create a manual action or create a profile");
				return ls_message;
			}
		}

		// Count-only and finalised always move together and both follow the notify flag. For
		// example, "Y" sets both to "Y", while "N", "" or null sets both to "N".
		if (ls_notify_ind == new PBString("Y")) {
			istr_count_only = new PBString("Y");
			istr_finalised = new PBString("Y");
		} else {
			istr_count_only = new PBString("N");
			istr_finalised = new PBString("N");
		}

		// Check for a comment 
		if (PBSystemFunctions.IsNull(comment_text) | (comment_text == new PBString(""))) {
			ls_message = new PBString("Please enter a reason for this recategorise.");
			return ls_message;
		}

		// The flag is local and is not returned or stored, so it has no effect outside this
		// method.
		lb_show_flag = new PBBoolean(true);
		return ls_message;
	}

	#endregion

}
