public partial class c__ws_elrilin_action : Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// Reassigns one or more sr_assigned_to action rows of a service request to a new officer and
	/// returns "SUCCESS" or an error text. It validates the login, reads lookup data for the action
	/// and the request, resolves the target officer from reassign_to_type, checks that officer,
	/// then updates and commits the rows in the scope chosen by reassign_type. After that, for each
	/// collected action it writes a history row, an event, stats, a comment, an audit entry, and
	/// mail and notify entries. Every validation error returns before any update; once the update
	/// commits, later per-action failures leave the returned value unchanged.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("ws_reassign_action", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBString ws_reassign_action(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBLong action_id, Sybase.PowerBuilder.PBLong request_id, Sybase.PowerBuilder.PBString new_officer, 
	Sybase.PowerBuilder.PBString reassign_type, Sybase.PowerBuilder.PBString reassign_to_type, Sybase.PowerBuilder.PBString email_responsible_officer, Sybase.PowerBuilder.PBString email_old_action_officer, Sybase.PowerBuilder.PBString email_new_action_officer, 
	Sybase.PowerBuilder.PBString reason)
	{
		Sybase.PowerBuilder.PBLong ll_status;
		Sybase.PowerBuilder.PBLong ll_action_count;
		Sybase.PowerBuilder.PBLong ll_last_action;
		// ll_action_ids and ls_old_officers are parallel 1-based arrays filled together, one entry
		// per reassigned action; index i of one belongs with index i of the other in the history
		// loop at the end.
		Sybase.PowerBuilder.PBUnboundedLongArray ll_action_ids;
		Sybase.PowerBuilder.PBLong ll_action;
		Sybase.PowerBuilder.PBLong ll_index;
		// Running size of both arrays, and the index handed to Extend when an entry is appended.
		Sybase.PowerBuilder.PBLong ll_row_count;
		Sybase.PowerBuilder.PBString ls_old_desc;
		Sybase.PowerBuilder.PBString ls_new_desc;
		Sybase.PowerBuilder.PBString ls_message;
		Sybase.PowerBuilder.PBString ls_reassign_type;
		Sybase.PowerBuilder.PBUnboundedStringArray ls_old_officers;
		Sybase.PowerBuilder.PBString ls_old_officer;
		Sybase.PowerBuilder.PBString ls_new_officer;
		Sybase.PowerBuilder.PBString ls_change_officer;
		// ls_user_code comes from an exact user_id match and is used only as the sender code on
		// notify entries; ls_change_officer comes from a case-insensitive match and is recorded as
		// the officer making the change.
		Sybase.PowerBuilder.PBString ls_user_code;
		Sybase.PowerBuilder.PBString ls_audit_old;
		Sybase.PowerBuilder.PBString ls_audit_new;
		Sybase.PowerBuilder.PBString ls_request_responsible;
		Sybase.PowerBuilder.PBString ls_status_ind;
		Sybase.PowerBuilder.PBString ls_other_officer;
		Sybase.PowerBuilder.PBString ls_text;
		Sybase.PowerBuilder.PBString ls_sql_error;
		Sybase.PowerBuilder.PBString ls_assign_code;
		Sybase.PowerBuilder.PBString ls_assign_name;
		Sybase.PowerBuilder.PBString ls_email_resp;
		Sybase.PowerBuilder.PBString ls_email_old_act;
		Sybase.PowerBuilder.PBString ls_email_new_act;
		Sybase.PowerBuilder.PBString ls_service_code;
		Sybase.PowerBuilder.PBString ls_request_code;
		Sybase.PowerBuilder.PBString ls_function_code;
		Sybase.PowerBuilder.PBString ls_terminate_ind;
		Sybase.PowerBuilder.PBString ls_div_code;
		Sybase.PowerBuilder.PBString ls_dep_code;
		Sybase.PowerBuilder.PBBoolean lb_validated;
		// ldt_change_date and ldt_change_time stamp the new history row; the active pair receives
		// the stamps of the earlier active row that gets deactivated.
		Sybase.PowerBuilder.PBDateTime ldt_change_date;
		Sybase.PowerBuilder.PBDateTime ldt_change_time;
		Sybase.PowerBuilder.PBDateTime ldt_active_time;
		Sybase.PowerBuilder.PBDateTime ldt_active_date;
		Sybase.PowerBuilder.PBString result;
		ll_status = Sybase.PowerBuilder.PBLong.DefaultValue;
		ll_action_count = Sybase.PowerBuilder.PBLong.DefaultValue;
		ll_last_action = Sybase.PowerBuilder.PBLong.DefaultValue;
		ll_action_ids = new Sybase.PowerBuilder.PBUnboundedLongArray();
		ll_action = Sybase.PowerBuilder.PBLong.DefaultValue;
		ll_index = Sybase.PowerBuilder.PBLong.DefaultValue;
		ll_row_count = Sybase.PowerBuilder.PBLong.DefaultValue;
		ls_old_desc = Sybase.PowerBuilder.PBString.DefaultValue;
		ls_new_desc = Sybase.PowerBuilder.PBString.DefaultValue;
		ls_message = Sybase.PowerBuilder.PBString.DefaultValue;
		ls_reassign_type = Sybase.PowerBuilder.PBString.DefaultValue;
		ls_old_officers = new Sybase.PowerBuilder.PBUnboundedStringArray();
		ls_old_officer = Sybase.PowerBuilder.PBString.DefaultValue;
		ls_new_officer = Sybase.PowerBuilder.PBString.DefaultValue;
		ls_change_officer = Sybase.PowerBuilder.PBString.DefaultValue;
		ls_user_code = Sybase.PowerBuilder.PBString.DefaultValue;
		ls_audit_old = Sybase.PowerBuilder.PBString.DefaultValue;
		ls_audit_new = Sybase.PowerBuilder.PBString.DefaultValue;
		ls_request_responsible = Sybase.PowerBuilder.PBString.DefaultValue;
		ls_status_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		ls_other_officer = Sybase.PowerBuilder.PBString.DefaultValue;
		ls_text = Sybase.PowerBuilder.PBString.DefaultValue;
		ls_sql_error = Sybase.PowerBuilder.PBString.DefaultValue;
		ls_assign_code = Sybase.PowerBuilder.PBString.DefaultValue;
		ls_assign_name = Sybase.PowerBuilder.PBString.DefaultValue;
		ls_email_resp = Sybase.PowerBuilder.PBString.DefaultValue;
		ls_email_old_act = Sybase.PowerBuilder.PBString.DefaultValue;
		ls_email_new_act = Sybase.PowerBuilder.PBString.DefaultValue;
		ls_service_code = Sybase.PowerBuilder.PBString.DefaultValue;
		ls_request_code = Sybase.PowerBuilder.PBString.DefaultValue;
		ls_function_code = Sybase.PowerBuilder.PBString.DefaultValue;
		ls_terminate_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		ls_div_code = Sybase.PowerBuilder.PBString.DefaultValue;
		ls_dep_code = Sybase.PowerBuilder.PBString.DefaultValue;
		lb_validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		ldt_change_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		ldt_change_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		ldt_active_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		ldt_active_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		c__login_result lu_login = (c__login_result) ((Sybase.PowerBuilder.IPBSession) (Sybase.PowerBuilder.PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__login_result));
		c__st_event_ret lstr_event = (c__st_event_ret) ((Sybase.PowerBuilder.IPBSession) (Sybase.PowerBuilder.PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__st_event_ret));
		c__st_rs_code_ret lstr_code = (c__st_rs_code_ret) ((Sybase.PowerBuilder.IPBSession) (Sybase.PowerBuilder.PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__st_rs_code_ret));
		c__st_rs_req_mail lstr_mail = (c__st_rs_req_mail) ((Sybase.PowerBuilder.IPBSession) (Sybase.PowerBuilder.PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__st_rs_req_mail));
		c__st_rs_notify_ret lstr_notify = (c__st_rs_notify_ret) ((Sybase.PowerBuilder.IPBSession) (Sybase.PowerBuilder.PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__st_rs_notify_ret));
		// Each cursor is created only inside its own reassign_type branch, so at most one is
		// opened per call.
		Sybase.PowerBuilder.DB.DBCursor lc_officer_cursor = null;
		Sybase.PowerBuilder.DB.DBCursor lc_request_cursor = null;
		// Default result. It is replaced only by the login message or by an error text, and each
		// error text ends the call at once.
		result = new Sybase.PowerBuilder.PBString("SUCCESS");
		// The login result is cloned with PBClone so this method reads validated, ws_status and
		// ws_message from its own copy.
		lu_login = ((c__login_result) (Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject) (c__f_check_login.f_check_login(user_id, password)))));
		lb_validated = lu_login.validated;
		ll_status = lu_login.ws_status;
		ls_message = lu_login.ws_message;
		// A failed login skips every database step and falls through to the final return with the
		// login message as the result.
		if ((bool) (lb_validated == new Sybase.PowerBuilder.PBBoolean(false)))
		{
			result = ls_message;
		}
		else
		{
			ls_email_resp = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("Application"), new Sybase.PowerBuilder.PBString("ReassignEmailResp"), 
			new Sybase.PowerBuilder.PBString("Y"));
			ls_email_old_act = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("Application"), new Sybase.PowerBuilder.PBString("ReassignEmailOAct"), new Sybase.PowerBuilder.PBString("Y"));
			ls_email_new_act = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("Application"), new Sybase.PowerBuilder.PBString("ReassignEmailNAct"), new Sybase.PowerBuilder.PBString("Y"));
			{
				// Embedded SQL pattern used throughout: the statement text is split into fragments
				// around each host variable (here two fragments around user_id), the parameters
				// array repeats those values in the same order, and one DBOutputVarInfo and one
				// PBDataType is given per selected column. into_values receives the columns in
				// select order. Changing a column or condition means changing all of these in
				// step. Select reports its outcome only through sqlca.SQLCode, which is not
				// checked here.
				Sybase.PowerBuilder.IPBValue[] into_values = new Sybase.PowerBuilder.IPBValue[1];
				into_values[0] = ls_user_code;
				System.IntPtr session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				Sybase.PowerBuilder.DB.DBStatement sql_statement = new Sybase.PowerBuilder.DB.DBStatement((new System.String[]{"select responsible_code " + 
					"    from sr_responsible " + 
					"   where user_id = ", 
					" "}), (new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (user_id))}));
				Sybase.PowerBuilder.DB.DBStatement select_statement = new Sybase.PowerBuilder.DB.DBStatement(sql_statement, (new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}));
				Sybase.PowerBuilder.IPBValue[] parameters = new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (user_id))};
				Sybase.PowerBuilder.PBDataType[] data_types = new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String};
				Sybase.PowerBuilder.DB.PBSQL.Select(session_handle, select_statement, parameters, into_values, data_types, c__traveller.GetCurrentApplication().sqlca);
				ls_user_code = ((Sybase.PowerBuilder.PBString) (into_values[0]));
			}

			// A null becomes an empty string. This value is used only as s_sender_code on the
			// three notify entries.
			if ((bool) (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny) (ls_user_code))))
			{
				ls_user_code = new Sybase.PowerBuilder.PBString("");
			}

			{
				Sybase.PowerBuilder.IPBValue[] into_values = new Sybase.PowerBuilder.IPBValue[2];
				into_values[0] = ls_old_officer;
				into_values[1] = ls_assign_code;
				System.IntPtr session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				Sybase.PowerBuilder.DB.DBStatement sql_statement = new Sybase.PowerBuilder.DB.DBStatement((new System.String[]{"select responsible_code,reason_assigned " + 
					"    from sr_assigned_to " + 
					"   where action_id = ", 
					" "}), (new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (action_id))}));
				Sybase.PowerBuilder.DB.DBStatement select_statement = new Sybase.PowerBuilder.DB.DBStatement(sql_statement, (new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}));
				Sybase.PowerBuilder.IPBValue[] parameters = new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (action_id))};
				Sybase.PowerBuilder.PBDataType[] data_types = new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, 
				Sybase.PowerBuilder.PBDataType.String};
				Sybase.PowerBuilder.DB.PBSQL.Select(session_handle, select_statement, parameters, into_values, data_types, c__traveller.GetCurrentApplication().sqlca);
				ls_old_officer = ((Sybase.PowerBuilder.PBString) (into_values[0]));
				ls_assign_code = ((Sybase.PowerBuilder.PBString) (into_values[1]));
			}

			{
				// Keyed by the assign code just read; assign_name is used only in mail bodies and
				// subjects.
				Sybase.PowerBuilder.IPBValue[] into_values = new Sybase.PowerBuilder.IPBValue[1];
				into_values[0] = ls_assign_name;
				System.IntPtr session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				Sybase.PowerBuilder.DB.DBStatement sql_statement = new Sybase.PowerBuilder.DB.DBStatement((new System.String[]{"select assign_name " + 
					"    from view_sr_actn_reqd " + 
					"   where assign_code = ", 
					" "}), (new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (ls_assign_code))}));
				Sybase.PowerBuilder.DB.DBStatement select_statement = new Sybase.PowerBuilder.DB.DBStatement(sql_statement, (new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}));
				Sybase.PowerBuilder.IPBValue[] parameters = new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (ls_assign_code))};
				Sybase.PowerBuilder.PBDataType[] data_types = new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String};
				Sybase.PowerBuilder.DB.PBSQL.Select(session_handle, select_statement, parameters, into_values, data_types, c__traveller.GetCurrentApplication().sqlca);
				ls_assign_name = ((Sybase.PowerBuilder.PBString) (into_values[0]));
			}

			// PowerBuilder concatenation with a null string yields null, so a missing name is made
			// empty to keep the mail texts intact.
			if ((bool) (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny) (ls_assign_name))))
			{
				ls_assign_name = new Sybase.PowerBuilder.PBString("");
			}

			{
				// Request-level values: the three codes feed both stats calls in the loop, and
				// responsible_code is the recipient of the responsible-officer mail and notify
				// entry.
				Sybase.PowerBuilder.IPBValue[] into_values = new Sybase.PowerBuilder.IPBValue[4];
				into_values[0] = ls_service_code;
				into_values[1] = ls_request_code;
				into_values[2] = ls_function_code;
				into_values[3] = ls_request_responsible;
				System.IntPtr session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				Sybase.PowerBuilder.DB.DBStatement sql_statement = new Sybase.PowerBuilder.DB.DBStatement((new System.String[]{"select service_code,request_code,function_code,responsible_code " + 
					"    from sr_requests " + 
					"   where request_id = ", 
					" "}), (new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (request_id))}));
				Sybase.PowerBuilder.DB.DBStatement select_statement = new Sybase.PowerBuilder.DB.DBStatement(sql_statement, (new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}));
				Sybase.PowerBuilder.IPBValue[] parameters = new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (request_id))};
				Sybase.PowerBuilder.PBDataType[] data_types = new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, 
				Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String};
				Sybase.PowerBuilder.DB.PBSQL.Select(session_handle, select_statement, parameters, into_values, data_types, c__traveller.GetCurrentApplication().sqlca);
				ls_service_code = ((Sybase.PowerBuilder.PBString) (into_values[0]));
				ls_request_code = ((Sybase.PowerBuilder.PBString) (into_values[1]));
				ls_function_code = ((Sybase.PowerBuilder.PBString) (into_values[2]));
				ls_request_responsible = ((Sybase.PowerBuilder.PBString) (into_values[3]));
			}

			// reassign_to_type picks the target officer: "O" takes the caller's new_officer, "I"
			// takes the request's received_by, and "P" takes the officer of the request's highest
			// action_id. Any other value leaves ls_new_officer at its default and continues to the
			// checks below.
			if ((bool) (reassign_to_type == new Sybase.PowerBuilder.PBString("O")))
			{
				ls_new_officer = new_officer;
			}
			else if ((bool) (reassign_to_type == new Sybase.PowerBuilder.PBString("I")))
			{
				// "I" target: the officer who received the request.
				Sybase.PowerBuilder.IPBValue[] into_values = new Sybase.PowerBuilder.IPBValue[1];
				into_values[0] = ls_new_officer;
				System.IntPtr session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				Sybase.PowerBuilder.DB.DBStatement sql_statement = new Sybase.PowerBuilder.DB.DBStatement((new System.String[]{"select received_by " + 
					"    from sr_requests " + 
					"   where request_id = ", 
					" "}), (new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (request_id))}));
				Sybase.PowerBuilder.DB.DBStatement select_statement = new Sybase.PowerBuilder.DB.DBStatement(sql_statement, (new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}));
				Sybase.PowerBuilder.IPBValue[] parameters = new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (request_id))};
				Sybase.PowerBuilder.PBDataType[] data_types = new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String};
				Sybase.PowerBuilder.DB.PBSQL.Select(session_handle, select_statement, parameters, into_values, data_types, c__traveller.GetCurrentApplication().sqlca);
				ls_new_officer = ((Sybase.PowerBuilder.PBString) (into_values[0]));
				// The | operator evaluates both tests. A null or empty received_by ends the call
				// with an error, which begins with "Error" and a tab, before any update.
				if ((bool) (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny) (ls_new_officer)) | ls_new_officer == new Sybase.PowerBuilder.PBString("")))
				{
					result = new Sybase.PowerBuilder.PBString("Error\t- Request has no Input Officer!");
					return result;
				}
			}
			else if ((bool) (reassign_to_type == new Sybase.PowerBuilder.PBString("P")))
			{
				// "P" target: first counts all assigned actions of the request, whatever their
				// finalised state.
				Sybase.PowerBuilder.IPBValue[] into_values = new Sybase.PowerBuilder.IPBValue[1];
				into_values[0] = ll_action_count;
				System.IntPtr session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				Sybase.PowerBuilder.DB.DBStatement sql_statement = new Sybase.PowerBuilder.DB.DBStatement((new System.String[]{"select count (*) " + 
					"   from sr_assigned_to " + 
					"   where request_id = ", 
					" "}), (new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (request_id))}));
				Sybase.PowerBuilder.DB.DBStatement select_statement = new Sybase.PowerBuilder.DB.DBStatement(sql_statement, (new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}));
				Sybase.PowerBuilder.IPBValue[] parameters = new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (request_id))};
				Sybase.PowerBuilder.PBDataType[] data_types = new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long};
				Sybase.PowerBuilder.DB.PBSQL.Select(session_handle, select_statement, parameters, into_values, data_types, c__traveller.GetCurrentApplication().sqlca);
				ll_action_count = ((Sybase.PowerBuilder.PBLong) (into_values[0]));
				// Only a count of exactly 1 is rejected. For example, a request with three actions
				// goes on to the max(action_id) lookup.
				if ((bool) (ll_action_count == (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(1))))
				{
					result = new Sybase.PowerBuilder.PBString("Error - There is only one action " + 
					"for Request ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny) (request_id)) + new Sybase.PowerBuilder.PBString("\r\n") + new Sybase.PowerBuilder.PBString("Reassign to " + 
					"Previous Action Officer is not possible. ") + new Sybase.PowerBuilder.PBString("\r\n") + new Sybase.PowerBuilder.PBString("Please choos" + 
					"e another officer.");
					return result;
				}

				{
					Sybase.PowerBuilder.IPBValue[] last_values = new Sybase.PowerBuilder.IPBValue[1];
					last_values[0] = ll_last_action;
					System.IntPtr last_session = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
					Sybase.PowerBuilder.DB.DBStatement last_sql = new Sybase.PowerBuilder.DB.DBStatement((new System.String[]{"select max (action_id) " + 
						"   from sr_assigned_to " + 
						"   where request_id = ", 
						" "}), (new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (request_id))}));
					Sybase.PowerBuilder.DB.DBStatement last_select = new Sybase.PowerBuilder.DB.DBStatement(last_sql, (new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}));
					Sybase.PowerBuilder.IPBValue[] last_parameters = new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (request_id))};
					Sybase.PowerBuilder.PBDataType[] last_types = new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long};
					Sybase.PowerBuilder.DB.PBSQL.Select(last_session, last_select, last_parameters, last_values, last_types, c__traveller.GetCurrentApplication().sqlca);
					ll_last_action = ((Sybase.PowerBuilder.PBLong) (last_values[0]));
				}

				{
					// Reads the officer of that last action as the new target.
					Sybase.PowerBuilder.IPBValue[] prev_values = new Sybase.PowerBuilder.IPBValue[1];
					prev_values[0] = ls_new_officer;
					System.IntPtr prev_session = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
					Sybase.PowerBuilder.DB.DBStatement prev_sql = new Sybase.PowerBuilder.DB.DBStatement((new System.String[]{"select responsible_code " + 
						"    from sr_assigned_to " + 
						"   where action_id = ", 
						" "}), (new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (ll_last_action))}));
					Sybase.PowerBuilder.DB.DBStatement prev_select = new Sybase.PowerBuilder.DB.DBStatement(prev_sql, (new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}));
					Sybase.PowerBuilder.IPBValue[] prev_parameters = new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (ll_last_action))};
					Sybase.PowerBuilder.PBDataType[] prev_types = new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String};
					Sybase.PowerBuilder.DB.PBSQL.Select(prev_session, prev_select, prev_parameters, prev_values, prev_types, c__traveller.GetCurrentApplication().sqlca);
					ls_new_officer = ((Sybase.PowerBuilder.PBString) (prev_values[0]));
				}
			}

			{
				// Reads the target officer's status and alternate officer.
				Sybase.PowerBuilder.IPBValue[] into_values = new Sybase.PowerBuilder.IPBValue[2];
				into_values[0] = ls_status_ind;
				into_values[1] = ls_other_officer;
				System.IntPtr session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				Sybase.PowerBuilder.DB.DBStatement sql_statement = new Sybase.PowerBuilder.DB.DBStatement((new System.String[]{"select status_ind,other_officer " + 
					"    from sr_responsible " + 
					"   where responsible_code = ", 
					" "}), (new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (ls_new_officer))}));
				Sybase.PowerBuilder.DB.DBStatement select_statement = new Sybase.PowerBuilder.DB.DBStatement(sql_statement, (new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}));
				Sybase.PowerBuilder.IPBValue[] parameters = new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (ls_new_officer))};
				Sybase.PowerBuilder.PBDataType[] data_types = new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String};
				Sybase.PowerBuilder.DB.PBSQL.Select(session_handle, select_statement, parameters, into_values, data_types, c__traveller.GetCurrentApplication().sqlca);
				ls_status_ind = ((Sybase.PowerBuilder.PBString) (into_values[0]));
				ls_other_officer = ((Sybase.PowerBuilder.PBString) (into_values[1]));
			}

			if ((bool) (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny) (ls_other_officer))))
			{
				ls_other_officer = new Sybase.PowerBuilder.PBString("");
			}

			// One redirection step. When the target's status_ind is "N" and an other_officer is
			// set, that officer becomes the target. That officer's own status is not looked up
			// again, but its terminate flag and codes are read next.
			if ((bool) (ls_status_ind == new Sybase.PowerBuilder.PBString("N") & ls_other_officer != new Sybase.PowerBuilder.PBString("")))
			{
				ls_new_officer = ls_other_officer;
			}

			{
				// Reads from the final target its terminate flag and the div and dep codes that
				// are written onto every updated sr_assigned_to row.
				Sybase.PowerBuilder.IPBValue[] into_values = new Sybase.PowerBuilder.IPBValue[3];
				into_values[0] = ls_terminate_ind;
				into_values[1] = ls_div_code;
				into_values[2] = ls_dep_code;
				System.IntPtr session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				Sybase.PowerBuilder.DB.DBStatement sql_statement = new Sybase.PowerBuilder.DB.DBStatement((new System.String[]{"select terminate_ind,div_code,de" + 
					"p_code " + 
					"    from sr_responsible " + 
					"   where responsible_code = ", 
					" "}), (new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (ls_new_officer))}));
				Sybase.PowerBuilder.DB.DBStatement select_statement = new Sybase.PowerBuilder.DB.DBStatement(sql_statement, (new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}));
				Sybase.PowerBuilder.IPBValue[] parameters = new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (ls_new_officer))};
				Sybase.PowerBuilder.PBDataType[] data_types = new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, 
				Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String};
				Sybase.PowerBuilder.DB.PBSQL.Select(session_handle, select_statement, parameters, into_values, data_types, c__traveller.GetCurrentApplication().sqlca);
				ls_terminate_ind = ((Sybase.PowerBuilder.PBString) (into_values[0]));
				ls_div_code = ((Sybase.PowerBuilder.PBString) (into_values[1]));
				ls_dep_code = ((Sybase.PowerBuilder.PBString) (into_values[2]));
			}

			// A terminated target ends the call before any update.
			if ((bool) (ls_terminate_ind == new Sybase.PowerBuilder.PBString("Y")))
			{
				result = new Sybase.PowerBuilder.PBString("Error - This person has been terminated.");
				return result;
			}

			// This check runs after the redirect, so a redirect that lands on the current officer
			// is also rejected. It compares only with the officer of action_id, even when
			// reassign_type widens the scope to other actions.
			if ((bool) (ls_new_officer == ls_old_officer))
			{
				result = new Sybase.PowerBuilder.PBString("Error - Reassigning action to the same person.");
				return result;
			}

			// reassign_type sets the scope: "P" covers every unfinalised action of the old officer
			// across all requests, "A" covers every unfinalised action of this request, and any
			// other value covers action_id alone. The cursor loops only record ids and old
			// officers for the history loop. The UPDATE after each loop uses the same conditions
			// to change the rows.
			ls_reassign_type = reassign_type;
			if ((bool) (ls_reassign_type == new Sybase.PowerBuilder.PBString("P")))
			{
				// The cursor is bound to ls_old_officer and returns only the action ids of that
				// officer's unfinalised rows.
				lc_officer_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c2", new string[]{"select action_id from sr_assigned_to w" + 
					"here responsible_code = ", 
					" and finalised_ind = 'N' "}, new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (ls_old_officer))}, c__traveller.GetCurrentApplication().sqlca);
				if (lc_officer_cursor == null)
				lc_officer_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c2", new string[]{"select action_id from sr_assigned_to w" + 
					"here responsible_code = ", 
					" and finalised_ind = 'N' "}, new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (ls_old_officer))}, c__traveller.GetCurrentApplication().sqlca);
				Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_officer_cursor);
				// Do-while fetch: each fetch that sets SQLCode to 0 appends one entry and the loop
				// repeats, and the first nonzero code stops it without appending. For example,
				// with two matching rows, fetches 1 and 2 fill indexes 1 and 2 and fetch 3 ends
				// the loop, so UpperBound is 2. With no matching rows the arrays stay empty and
				// the history loop does nothing.
				do
				{
					{
						Sybase.PowerBuilder.IPBValue[] into_values = new Sybase.PowerBuilder.IPBValue[1];
						into_values[0] = ll_action;
						System.IntPtr session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
						Sybase.PowerBuilder.DB.DBCursor fetch_cursor = lc_officer_cursor;
						Sybase.PowerBuilder.DB.DBStatement fetch_statement = new Sybase.PowerBuilder.DB.DBStatement((new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), Sybase.PowerBuilder.DB.DBFetchDirection.DBFETCH_NEXT);
						Sybase.PowerBuilder.PBDataType[] data_types = new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long};
						Sybase.PowerBuilder.DB.PBSQL.Fetch(session_handle, fetch_cursor, fetch_statement, data_types, into_values);
						ll_action = ((Sybase.PowerBuilder.PBLong) (into_values[0]));
					}

					if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(0))))
					{
						// Extend grows the array to ll_row_count so the assignment lands on the
						// new last index. In this scope every entry of ls_old_officers holds the
						// same officer.
						ll_row_count++;
						((Sybase.PowerBuilder.PBArray) ll_action_ids)[((Sybase.PowerBuilder.PBUnboundedArray) ll_action_ids).Extend((int) ll_row_count)] = ll_action;
						((Sybase.PowerBuilder.PBArray) ls_old_officers)[((Sybase.PowerBuilder.PBUnboundedArray) ls_old_officers).Extend((int) ll_row_count)] = ls_old_officer;
					}
				}
				while ((bool) (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(0)))));
				Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_officer_cursor);
				{
					System.IntPtr session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
					// Moves every unfinalised row of the old officer to the new officer, copies
					// the target's div and dep codes, and resets posted_ind to 'N'. The five
					// fragments surround four host values, which the parameters array repeats in
					// the same order.
					Sybase.PowerBuilder.DB.DBStatement update_statement = new Sybase.PowerBuilder.DB.DBStatement((new System.String[]{"update sr_assigned_to " + 
						"   SET responsible_code = ", 
						",   div_code = ", 
						",   dep_code = ", 
						",   posted_ind = 'N' " + 
						"   WHERE responsible_code = ", 
						"    AND finalised_ind = 'N' "}), (new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (ls_new_officer)), ((Sybase.PowerBuilder.IPBValue) (ls_div_code)), ((Sybase.PowerBuilder.IPBValue) (ls_dep_code)), ((Sybase.PowerBuilder.IPBValue) (ls_old_officer))}));
					Sybase.PowerBuilder.IPBValue[] parameters = new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (ls_new_officer)), ((Sybase.PowerBuilder.IPBValue) (ls_div_code)), ((Sybase.PowerBuilder.IPBValue) (ls_dep_code)), ((Sybase.PowerBuilder.IPBValue) (ls_old_officer))};
					Sybase.PowerBuilder.DB.PBSQL.Update(session_handle, update_statement, parameters, c__traveller.GetCurrentApplication().sqlca);
				}
			}
			else if ((bool) (ls_reassign_type == new Sybase.PowerBuilder.PBString("A")))
			{
				lc_request_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[]{"select action_id,responsible_code from sr_a" + 
					"ssigned_to where request_id = ", 
					" and finalised_ind = 'N' "}, new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (request_id))}, c__traveller.GetCurrentApplication().sqlca);
				if (lc_request_cursor == null)
				lc_request_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[]{"select action_id,responsible_code from sr_a" + 
					"ssigned_to where request_id = ", 
					" and finalised_ind = 'N' "}, new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (request_id))}, c__traveller.GetCurrentApplication().sqlca);
				Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_request_cursor);
				do
				{
					{
						// The two into slots match the two selected columns: a Long id and a
						// String officer code.
						Sybase.PowerBuilder.IPBValue[] into_values = new Sybase.PowerBuilder.IPBValue[2];
						into_values[0] = ll_action;
						into_values[1] = ls_old_officer;
						System.IntPtr session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
						Sybase.PowerBuilder.DB.DBCursor fetch_cursor = lc_request_cursor;
						Sybase.PowerBuilder.DB.DBStatement fetch_statement = new Sybase.PowerBuilder.DB.DBStatement((new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), Sybase.PowerBuilder.DB.DBFetchDirection.DBFETCH_NEXT);
						Sybase.PowerBuilder.PBDataType[] data_types = new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String};
						Sybase.PowerBuilder.DB.PBSQL.Fetch(session_handle, fetch_cursor, fetch_statement, data_types, into_values);
						ll_action = ((Sybase.PowerBuilder.PBLong) (into_values[0]));
						// ls_old_officer is overwritten by each fetched row, so from here on it no
						// longer holds the officer of action_id.
						ls_old_officer = ((Sybase.PowerBuilder.PBString) (into_values[1]));
					}

					if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(0))))
					{
						ll_row_count++;
						((Sybase.PowerBuilder.PBArray) ll_action_ids)[((Sybase.PowerBuilder.PBUnboundedArray) ll_action_ids).Extend((int) ll_row_count)] = ll_action;
						((Sybase.PowerBuilder.PBArray) ls_old_officers)[((Sybase.PowerBuilder.PBUnboundedArray) ls_old_officers).Extend((int) ll_row_count)] = ls_old_officer;
					}
				}
				while ((bool) (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(0)))));
				Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_request_cursor);
				{
					System.IntPtr session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
					// Updates every unfinalised action of the request, whatever its current
					// officer, including any action the new officer already holds.
					Sybase.PowerBuilder.DB.DBStatement update_statement = new Sybase.PowerBuilder.DB.DBStatement((new System.String[]{"update sr_assigned_to " + 
						"   SET responsible_code = ", 
						",   div_code = ", 
						",   dep_code = ", 
						",   posted_ind = 'N' " + 
						"   WHERE request_id = ", 
						"    AND finalised_ind = 'N' "}), (new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (ls_new_officer)), ((Sybase.PowerBuilder.IPBValue) (ls_div_code)), ((Sybase.PowerBuilder.IPBValue) (ls_dep_code)), ((Sybase.PowerBuilder.IPBValue) (request_id))}));
					Sybase.PowerBuilder.IPBValue[] parameters = new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (ls_new_officer)), ((Sybase.PowerBuilder.IPBValue) (ls_div_code)), ((Sybase.PowerBuilder.IPBValue) (ls_dep_code)), ((Sybase.PowerBuilder.IPBValue) (request_id))};
					Sybase.PowerBuilder.DB.PBSQL.Update(session_handle, update_statement, parameters, c__traveller.GetCurrentApplication().sqlca);
				}
			}
			else
			{
				ll_row_count++;
				((Sybase.PowerBuilder.PBArray) ll_action_ids)[((Sybase.PowerBuilder.PBUnboundedArray) ll_action_ids).Extend((int) ll_row_count)] = action_id;
				((Sybase.PowerBuilder.PBArray) ls_old_officers)[((Sybase.PowerBuilder.PBUnboundedArray) ls_old_officers).Extend((int) ll_row_count)] = ls_old_officer;
				{
					System.IntPtr session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
					// Keyed on action_id alone. Unlike the other two scopes, there is no
					// finalised_ind condition.
					Sybase.PowerBuilder.DB.DBStatement update_statement = new Sybase.PowerBuilder.DB.DBStatement((new System.String[]{"update sr_assigned_to " + 
						"   SET responsible_code = ", 
						",   div_code = ", 
						",   dep_code = ", 
						",   posted_ind = 'N' " + 
						"   WHERE action_id = ", 
						" "}), (new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (ls_new_officer)), ((Sybase.PowerBuilder.IPBValue) (ls_div_code)), ((Sybase.PowerBuilder.IPBValue) (ls_dep_code)), ((Sybase.PowerBuilder.IPBValue) (action_id))}));
					Sybase.PowerBuilder.IPBValue[] parameters = new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (ls_new_officer)), ((Sybase.PowerBuilder.IPBValue) (ls_div_code)), ((Sybase.PowerBuilder.IPBValue) (ls_dep_code)), ((Sybase.PowerBuilder.IPBValue) (action_id))};
					Sybase.PowerBuilder.DB.PBSQL.Update(session_handle, update_statement, parameters, c__traveller.GetCurrentApplication().sqlca);
				}
			}

			// Commits the reassignment when the UPDATE succeeded. Otherwise the call returns an
			// error naming action_id, even when the scope covered more actions, and no history,
			// events or mail are written.
			if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(0))))
			{
				Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			else
			{
				// The error text is read before Rollback because the rollback updates sqlca
				// itself.
				ls_sql_error = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				result = new Sybase.PowerBuilder.PBString("Error - Failed to reassign " + 
				"action ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny) (action_id)) + new Sybase.PowerBuilder.PBString(".") + new Sybase.PowerBuilder.PBString("\r\n") + ls_sql_error;
				return result;
			}

			ldt_change_date = Sybase.PowerBuilder.PBSystemFunctions.DateTime(Sybase.PowerBuilder.PBSystemFunctions.Today(), Sybase.PowerBuilder.PBSystemFunctions.Time(new Sybase.PowerBuilder.PBString("00:00")));
			ldt_change_time = Sybase.PowerBuilder.PBSystemFunctions.DateTime(Sybase.PowerBuilder.PBSystemFunctions.Today(), Sybase.PowerBuilder.PBSystemFunctions.Now());
			{
				Sybase.PowerBuilder.IPBValue[] into_values = new Sybase.PowerBuilder.IPBValue[1];
				into_values[0] = ls_change_officer;
				System.IntPtr session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				Sybase.PowerBuilder.DB.DBStatement sql_statement = new Sybase.PowerBuilder.DB.DBStatement((new System.String[]{"select responsible_code " + 
					"    from sr_responsible " + 
					"   where upper (user_id)= upper (", 
					")"}), (new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (user_id))}));
				Sybase.PowerBuilder.DB.DBStatement select_statement = new Sybase.PowerBuilder.DB.DBStatement(sql_statement, (new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}));
				Sybase.PowerBuilder.IPBValue[] parameters = new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (user_id))};
				Sybase.PowerBuilder.PBDataType[] data_types = new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String};
				Sybase.PowerBuilder.DB.PBSQL.Select(session_handle, select_statement, parameters, into_values, data_types, c__traveller.GetCurrentApplication().sqlca);
				ls_change_officer = ((Sybase.PowerBuilder.PBString) (into_values[0]));
			}

			// A new instance is stored in the iu_act_process field on each call and serves the two
			// stats calls in every pass.
			iu_act_process = ((c__u_rs_nvo_act_process) (base.CreateInstance(typeof(c__u_rs_nvo_act_process))));
			ll_index = (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(1));
			// One pass per collected action. For empty arrays UpperBound is 0, so nothing below
			// runs and "SUCCESS" is returned. Each pass commits its own rows, so a failure on one
			// action does not undo earlier passes.
			for ( ; (bool) (ll_index <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) ll_action_ids))); ll_index += (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(1)))
			{
				// The old officer is read from the same index as the action, which keeps the "A"
				// scope's per-action officers paired correctly.
				ll_action = ((Sybase.PowerBuilder.PBLong) (((Sybase.PowerBuilder.PBArray) ll_action_ids)[ll_index]));
				ls_old_officer = ((Sybase.PowerBuilder.PBString) (((Sybase.PowerBuilder.PBArray) ls_old_officers)[ll_index]));
				// With AutoCommit off, the insert waits for the explicit Commit or Rollback below.
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);
				{
					System.IntPtr session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
					// Writes the new history row as active ('Y'). reassign_type is stored in
					// reassign_type, reassign_to_type in reassign_code, and this pass's old
					// officer in old_responsible. Eleven columns take ten host values plus the
					// literal 'Y', which needs eleven fragments.
					Sybase.PowerBuilder.DB.DBStatement insert_statement = new Sybase.PowerBuilder.DB.DBStatement((new System.String[]{"insert INTO sr_new_reassign " + 
						"   (request_id," + 
						"   action_id," + 
						"   change_date," + 
						"   change_time," + 
						"   change_officer," + 
						"   reassign_type," + 
						"   reassign_code," + 
						"   old_responsible," + 
						"   new_responsible," + 
						"   reassign_comments," + 
						"   active_ind) " + 
						"  VALUES (", 
						",   ", 
						",   ", 
						",   ", 
						",   ", 
						",   ", 
						",   ", 
						",   ", 
						",   ", 
						",   ", 
						",   'Y')"}), (new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (request_id)), ((Sybase.PowerBuilder.IPBValue) (ll_action)), ((Sybase.PowerBuilder.IPBValue) (ldt_change_date)), ((Sybase.PowerBuilder.IPBValue) (ldt_change_time)), ((Sybase.PowerBuilder.IPBValue) (ls_change_officer)), ((Sybase.PowerBuilder.IPBValue) (reassign_type)), ((Sybase.PowerBuilder.IPBValue) (reassign_to_type)), ((Sybase.PowerBuilder.IPBValue) (ls_old_officer)), ((Sybase.PowerBuilder.IPBValue) (ls_new_officer)), ((Sybase.PowerBuilder.IPBValue) (reason))}));
					Sybase.PowerBuilder.IPBValue[] parameters = new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (request_id)), ((Sybase.PowerBuilder.IPBValue) (ll_action)), ((Sybase.PowerBuilder.IPBValue) (ldt_change_date)), ((Sybase.PowerBuilder.IPBValue) (ldt_change_time)), ((Sybase.PowerBuilder.IPBValue) (ls_change_officer)), ((Sybase.PowerBuilder.IPBValue) (reassign_type)), ((Sybase.PowerBuilder.IPBValue) (reassign_to_type)), ((Sybase.PowerBuilder.IPBValue) (ls_old_officer)), ((Sybase.PowerBuilder.IPBValue) (ls_new_officer)), ((Sybase.PowerBuilder.IPBValue) (reason))};
					Sybase.PowerBuilder.DB.PBSQL.Insert(session_handle, insert_statement, parameters, c__traveller.GetCurrentApplication().sqlca);
				}
				if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(0))))
				{
					Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					{
						// The exclusion uses change_time alone. That value carries the full
						// current date and time, so the row inserted in this pass is left out.
						Sybase.PowerBuilder.IPBValue[] into_values = new Sybase.PowerBuilder.IPBValue[2];
						into_values[0] = ldt_active_date;
						into_values[1] = ldt_active_time;
						System.IntPtr session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
						// This is a singleton select of the earlier active history row. If no row matches,
						// or more than one does, SQLCode is not 0 and the deactivation below is
						// skipped, while the events and mail still run.
						Sybase.PowerBuilder.DB.DBStatement sql_statement = new Sybase.PowerBuilder.DB.DBStatement((new System.String[]{"select change_date,change_time " + 
							"    from sr_new_reassign " + 
							"   where request_id = ", 
							"    and action_id = ", 
							"    and active_ind = 'Y' " + 
							"    and change_time <> ", 
							" "}), (new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (request_id)), ((Sybase.PowerBuilder.IPBValue) (ll_action)), ((Sybase.PowerBuilder.IPBValue) (ldt_change_time))}));
						Sybase.PowerBuilder.DB.DBStatement select_statement = new Sybase.PowerBuilder.DB.DBStatement(sql_statement, (new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}));
						Sybase.PowerBuilder.IPBValue[] parameters = new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (request_id)), ((Sybase.PowerBuilder.IPBValue) (ll_action)), ((Sybase.PowerBuilder.IPBValue) (ldt_change_time))};
						Sybase.PowerBuilder.PBDataType[] data_types = new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.DateTime, 
						Sybase.PowerBuilder.PBDataType.DateTime};
						Sybase.PowerBuilder.DB.PBSQL.Select(session_handle, select_statement, parameters, into_values, data_types, c__traveller.GetCurrentApplication().sqlca);
						ldt_active_date = ((Sybase.PowerBuilder.PBDateTime) (into_values[0]));
						ldt_active_time = ((Sybase.PowerBuilder.PBDateTime) (into_values[1]));
					}

					// Deactivates the earlier row by its exact change_date and change_time. For
					// example, if action 12 already had an active row stamped earlier today, that
					// row becomes 'N' and only the new row stays active. AutoCommit is turned off
					// again so the explicit commit or rollback controls the update.
					if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(0))))
					{
						c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);
						{
							System.IntPtr session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
							Sybase.PowerBuilder.DB.DBStatement update_statement = new Sybase.PowerBuilder.DB.DBStatement((new System.String[]{"update sr_new_reassign " + 
								"   SET active_ind = 'N' " + 
								"   WHERE request_id = ", 
								"    and action_id = ", 
								"    and change_date = ", 
								"    and change_time = ", 
								" "}), (new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (request_id)), ((Sybase.PowerBuilder.IPBValue) (ll_action)), 
								((Sybase.PowerBuilder.IPBValue) (ldt_active_date)), ((Sybase.PowerBuilder.IPBValue) (ldt_active_time))}));
							Sybase.PowerBuilder.IPBValue[] parameters = new Sybase.PowerBuilder.IPBValue[]{((Sybase.PowerBuilder.IPBValue) (request_id)), ((Sybase.PowerBuilder.IPBValue) (ll_action)), ((Sybase.PowerBuilder.IPBValue) (ldt_active_date)), 
								((Sybase.PowerBuilder.IPBValue) (ldt_active_time))};
							Sybase.PowerBuilder.DB.PBSQL.Update(session_handle, update_statement, parameters, c__traveller.GetCurrentApplication().sqlca);
						}
						// The outcome of the deactivation changes neither the rest of the pass nor
						// the returned value.
						if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(0))))
						{
							Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
						else
						{
							Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
					}

					// The event is keyed by the action id converted to decimal, with class "A" and
					// type "Reassign". Its officer is the changing officer, not the old or new
					// one.
					lstr_event.s_key_id.AssignFrom((Sybase.PowerBuilder.PBDecimal) (ll_action));
					lstr_event.s_class = new Sybase.PowerBuilder.PBString("A");
					lstr_event.s_type = new Sybase.PowerBuilder.PBString("Reassign");


					// The same code structure is used twice, with code number 6 and s_key1 changed
					// between calls, to turn the old and new officer codes into descriptions.
					// Those descriptions, not the codes, appear in the event, audit, mail and
					// notify texts.
					lstr_code.s_code_no = new Sybase.PowerBuilder.PBInt(6);
					lstr_code.s_key1 = ls_old_officer;
					ls_old_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);

					lstr_code.s_code_no = new Sybase.PowerBuilder.PBInt(6);
					lstr_code.s_key1 = ls_new_officer;
					ls_new_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);

					// The event description reads as "Reassigned Action from <old description> to
					// <new description>".
					ls_text = new Sybase.PowerBuilder.PBString("Reassigned Acti" + 
					"on from ") + ls_old_desc + new Sybase.PowerBuilder.PBString(" to ") + ls_new_desc;
					lstr_event.s_desc = ls_text;
					lstr_event.s_officer = ls_change_officer;
					c__f_set_event_entry.f_set_event_entry(lstr_event);
					// Stats are removed and then added for the same action with identical codes,
					// both with "N" as the last argument.
					iu_act_process.uf_stats_act_rem(ll_action, ls_service_code, ls_request_code, ls_function_code, new Sybase.PowerBuilder.PBString("N"));
					iu_act_process.uf_stats_act_new(ll_action, ls_service_code, ls_request_code, ls_function_code, new Sybase.PowerBuilder.PBString("N"));
					ls_text = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny) (ll_action));
					// The comment is keyed by the action id as text and carries the caller's
					// reason.
					c__f_rs_set_comment.f_rs_set_comment(ls_text, new Sybase.PowerBuilder.PBString("A"), new Sybase.PowerBuilder.PBString("Reassign"), reason, ls_change_officer);
					ls_audit_old = ls_old_desc;
					ls_audit_new = ls_new_desc;
					// ls_change_officer is passed by ref, so any change the callee makes carries
					// into the mail blocks and later passes. The old and new audit values are
					// officer descriptions.
					c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_change_officer, new Sybase.PowerBuilder.PBString("ACTION"), new Sybase.PowerBuilder.PBString("DETAIL"), new Sybase.PowerBuilder.PBString("RESPONSIBLE"), new Sybase.PowerBuilder.PBString("M"), Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny) (ll_action)), 
					ls_audit_old, ls_audit_new);
					// Each of the three blocks sends one mail and writes one notify entry. They
					// run once per action, so in the "A" and "P" scopes a recipient can get one
					// mail per action. Each block sets the same fields on the shared lstr_mail and
					// lstr_notify before using them.
					if ((bool) (ls_email_old_act == new Sybase.PowerBuilder.PBString("Y")))
					{
						lstr_mail.s_officer_id = ls_old_officer;
						lstr_mail.s_req_id = request_id;
						lstr_mail.s_act_id = ll_action;
						ls_text = new Sybase.PowerBuilder.PBString("Action (") + ls_assign_name + new Sybase.PowerBuilder.PBString(") has been reassigned to ") + ls_new_desc;
						// The body is built for this request and action, with the text naming the
						// new officer and with the caller's reason.
						lstr_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(request_id, ll_action, ls_text, reason, new Sybase.PowerBuilder.PBString("Y"));
						lstr_mail.s_reason = new Sybase.PowerBuilder.PBString("Action (") + ls_assign_name + new Sybase.PowerBuilder.PBString(") has been Reassigned");
						lstr_mail.s_officer_type = new Sybase.PowerBuilder.PBString("A");
						c__f_rs_send_mail.f_rs_send_mail(lstr_mail);
						lstr_notify.s_request_id = request_id;
						lstr_notify.s_action_id = ll_action;
						lstr_notify.s_officer_code = ls_old_officer;
						lstr_notify.s_officer_type = new Sybase.PowerBuilder.PBString("A");
						lstr_notify.s_log_type = new Sybase.PowerBuilder.PBString("J");
						ls_text = new Sybase.PowerBuilder.PBString("This  Action has be" + 
						"en reassigned from ") + ls_old_desc + new Sybase.PowerBuilder.PBString(" to ") + ls_new_desc;
						lstr_notify.s_comments = ls_text;
						lstr_notify.s_auto_ind = new Sybase.PowerBuilder.PBString("N");
						lstr_notify.s_class = new Sybase.PowerBuilder.PBString("A");
						lstr_notify.s_sender_code = ls_user_code;
						c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>(ref lstr_notify);
					}

					// Mail and notify to the new officer. The body text names the old officer, and
					// the notify text names both officers.
					if ((bool) (ls_email_new_act == new Sybase.PowerBuilder.PBString("Y")))
					{
						lstr_mail.s_officer_id = ls_new_officer;
						lstr_mail.s_req_id = request_id;
						lstr_mail.s_act_id = ll_action;
						ls_text = new Sybase.PowerBuilder.PBString("Action (") + ls_assign_name + new Sybase.PowerBuilder.PBString(") has been reassigned from ") + ls_old_desc;
						lstr_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(request_id, ll_action, ls_text, reason, new Sybase.PowerBuilder.PBString("Y"));
						lstr_mail.s_reason = new Sybase.PowerBuilder.PBString("Action (") + ls_assign_name + new Sybase.PowerBuilder.PBString(") has been Reassigned");
						lstr_mail.s_officer_type = new Sybase.PowerBuilder.PBString("A");
						c__f_rs_send_mail.f_rs_send_mail(lstr_mail);
						lstr_notify.s_request_id = request_id;
						lstr_notify.s_action_id = ll_action;
						lstr_notify.s_officer_code = ls_new_officer;
						lstr_notify.s_officer_type = new Sybase.PowerBuilder.PBString("A");
						lstr_notify.s_log_type = new Sybase.PowerBuilder.PBString("J");


						lstr_code.s_code_no = new Sybase.PowerBuilder.PBInt(6);

						ls_text = new Sybase.PowerBuilder.PBString("This Action ") + new Sybase.PowerBuilder.PBString(" has been reassigned from ") + ls_old_desc + new Sybase.PowerBuilder.PBString(" to ") + ls_new_desc;
						lstr_notify.s_comments = ls_text;
						lstr_notify.s_auto_ind = new Sybase.PowerBuilder.PBString("N");
						lstr_notify.s_class = new Sybase.PowerBuilder.PBString("A");
						lstr_notify.s_sender_code = ls_user_code;
						c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>(ref lstr_notify);
					}

					if ((bool) (ls_email_resp == new Sybase.PowerBuilder.PBString("Y")))
					{
						lstr_mail.s_officer_id = ls_request_responsible;
						lstr_mail.s_req_id = request_id;
						lstr_mail.s_act_id = ll_action;
						ls_text = new Sybase.PowerBuilder.PBString("Action ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny) (ll_action)) + new Sybase.PowerBuilder.PBString("(") + ls_assign_name + new Sybase.PowerBuilder.PBString(") has been reassigned from ") + ls_old_desc + new Sybase.PowerBuilder.PBString(" to ") + ls_new_desc;
						// Action id 0 is passed to the body builder here, and notify s_action_id
						// is also 0, so these entries belong to the request rather than to the
						// action.
						lstr_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(request_id, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(0)), ls_text, reason, new Sybase.PowerBuilder.PBString("Y"));
						lstr_mail.s_reason = new Sybase.PowerBuilder.PBString("Action ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny) (ll_action)) + new Sybase.PowerBuilder.PBString("(") + ls_assign_name + new Sybase.PowerBuilder.PBString(") has been reassigned from") + ls_old_desc + new Sybase.PowerBuilder.PBString(" to ") + ls_new_desc;
						lstr_mail.s_officer_type = new Sybase.PowerBuilder.PBString("R");
						c__f_rs_send_mail.f_rs_send_mail(lstr_mail);
						lstr_notify.s_request_id = request_id;
						lstr_notify.s_action_id = (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(0));
						lstr_notify.s_officer_code = ls_request_responsible;
						lstr_notify.s_officer_type = new Sybase.PowerBuilder.PBString("R");
						lstr_notify.s_log_type = new Sybase.PowerBuilder.PBString("J");
						ls_text = new Sybase.PowerBuilder.PBString("Acti" + 
						"on ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny) (ll_action)) + new Sybase.PowerBuilder.PBString(" has been reass" + 
						"igned from ") + ls_old_desc + new Sybase.PowerBuilder.PBString(" to ") + ls_new_desc;
						lstr_notify.s_comments = ls_text;
						lstr_notify.s_auto_ind = new Sybase.PowerBuilder.PBString("N");
						lstr_notify.s_class = new Sybase.PowerBuilder.PBString("R");
						lstr_notify.s_sender_code = ls_user_code;
						c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>(ref lstr_notify);
					}
				}
				else
				{
					// Discards the failed insert for this action only; earlier committed passes
					// stay.
					Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
			}
		}

		// Reached on success with "SUCCESS" or after a failed login with the login message; every
		// other error returned earlier.
		return result;
	}
}
