/*
 * Deletes one service request with its actions, comments, audit rows, event logs, texts and other
 * dependent rows, after checking the caller's login. The rows are removed on the shared
 * application transaction, and a commit happens only after the last delete has succeeded. Any
 * delete that sets SQLCode to -1 rolls back and returns "Error deleting request". Before deleting,
 * the method reads the caller's responsible code and the request's codes. After the commit it
 * turns those codes into descriptions for one audit entry. Depending on the two "Y" flags, it also
 * mails the action officers and the responsible officer.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_elrilin_request : PBNonVisualObject
{


	/// <summary>
	/// comment_text goes only into the audit description. email_act_officers and email_resp_officer
	/// act only when they equal "Y" exactly.
	/// </summary>
	[PBFunction("ws_delete_request", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString ws_delete_request(PBString user_id, PBString password, PBLong request_id, PBString comment_text, PBString email_act_officers, PBString email_resp_officer)
	{
		PBLong ll_action = PBLong.DefaultValue;
		PBUnboundedLongArray al_actions = new PBUnboundedLongArray();
		PBLong ll_ctr = PBLong.DefaultValue;
		PBLong ll_sql_code;
		PBLong ll_idx;
		PBUnboundedLongArray al_sus_txt_ids = new PBUnboundedLongArray();
		PBLong ll_sus_txt_id = PBLong.DefaultValue;
		PBString ls_service_name;
		PBString ls_request_name;
		PBString ls_function_name;
		PBString ls_officer_name;
		PBString ls_officer_id = PBString.DefaultValue;
		PBUnboundedStringArray as_officer_ids = new PBUnboundedStringArray();
		PBString ls_return = new PBString("");
		PBString ls_result = PBString.DefaultValue;
		PBString ls_user_code = PBString.DefaultValue;
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_request_code = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBString ls_responsible_code = PBString.DefaultValue;
		PBString ls_action_id;
		PBString ls_entity;
		PBUnboundedStringArray as_responsible_codes = new PBUnboundedStringArray();
		PBString ls_finalised = PBString.DefaultValue;
		PBString ls_message;
		PBString ls_request_desc;
		PBBoolean lb_validated = new PBBoolean(false);
		
		c__st_rs_code_ret lstr_code;
		c__st_rs_req_mail lstr_req;
		c__login_result lstr_login;
		
		lstr_login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		
		lstr_code = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		
		lstr_req = (c__st_rs_req_mail)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_mail));
		
		// On a failed login the method returns the login message and touches no tables.
		lstr_login = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lb_validated = lstr_login.validated;
		ls_return = lstr_login.ws_message;
		if (!(lb_validated == false)) {
		}
		else
		{
			return ls_return;
		}
		// SQLCA is the same application transaction object whose SQLCode the checks below read
		// through GetCurrentApplication.
		IntPtr rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
		var SQLCA = c__traveller.GetCurrentApplication().sqlca;
		// get user Id
		// 
		{
			IPBValue[] temp_values = new IPBValue[]{ls_user_code};
			// The caller's responsible code is matched case-insensitively and is used only as the
			// user code passed to the audit entry near the end.
			PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[]{"select responsible_code     from sr_responsible    where upper (user_id)= upper (",")"}, new IPBValue[]{user_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{user_id}, temp_values, new PBDataType[]{PBDataType.String}, SQLCA);
			ls_user_code = (PBString)temp_values[0];
		}
		// 
		// 
		// get request details
		// 
		{
			IPBValue[] temp_values = new IPBValue[]{ls_service_code, ls_request_code, ls_function_code, ls_responsible_code};
			// The request's four codes are read before sr_requests is deleted, because they are
			// still needed after the commit for the code descriptions and the responsible
			// officer's mail.
			PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[]{"select service_code,request_code,function_code,responsible_code     from sr_requests    where request_id = "," "}, new IPBValue[]{request_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{request_id}, temp_values, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, SQLCA);
			ls_service_code = (PBString)temp_values[0];
			ls_request_code = (PBString)temp_values[1];
			ls_function_code = (PBString)temp_values[2];
			ls_responsible_code = (PBString)temp_values[3];
		}
		// 
		// 
		// get action details
		// 
		DBCursor lc_actions = new DBCursor("__DBVARPrefix_c1", new string[]{"select action_id,responsible_code,finalised_ind from sr_assigned_to where request_id = "," "}, new IPBValue[]{request_id}, c__traveller.GetCurrentApplication().sqlca);
		// The actions are collected into arrays first and the cursor is closed before any delete
		// runs against the same tables.
		PBSQL.Open(rtthis, lc_actions);
		do
		{
			{
				IPBValue[] temp_values = new IPBValue[]{ll_action, ls_officer_id, ls_finalised};
				PBSQL.Fetch(rtthis, lc_actions, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.String, PBDataType.String}, temp_values);
				ll_action = (PBLong)temp_values[0];
				ls_officer_id = (PBString)temp_values[1];
				ls_finalised = (PBString)temp_values[2];
			}
			// A row is kept only when the fetch succeeded. The loop then stops on the first
			// non-zero SQLCode, so the end of the rows and a fetch error both end collection.
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
			{
				// All three arrays are extended at the same index, so entry n describes the nth
				// fetched action. as_officer_ids receives finalised_ind, not an officer id.
				ll_ctr++;
				(al_actions)[al_actions.Extend((int)ll_ctr)] = ll_action;
				(as_responsible_codes)[as_responsible_codes.Extend((int)ll_ctr)] = ls_officer_id;
				(as_officer_ids)[as_officer_ids.Extend((int)ll_ctr)] = ls_finalised;
			}
		}			
		while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)));
		PBSQL.Close(rtthis, lc_actions);
		if ((PBSystemFunctions.UpperBound(al_actions) > new PBInt(0)))
		{
			// ll_ctr now walks the collected actions from 1 to the upper bound. An empty action
			// set skips this block entirely.
			ll_ctr = new PBInt(1);
			while ((ll_ctr <= PBSystemFunctions.UpperBound(al_actions)))
			{
				ll_action = (PBLong)(al_actions)[ll_ctr];
				ls_message = new PBString("");
				// This body is built for each action and is used only for mail to that action's
				// officer.
				ls_message = c__f_rs_build_email_body.f_rs_build_email_body(request_id, ll_action, new PBString("Action Deleted"), new PBString(""), new PBString("Y"));
				// delete comments on the action
				SQLCA.AutoCommit = new PBBoolean(false);
				
				ls_entity = new PBString("A");
				
				// The text form of the action id is used for the key_code and record_key matches.
				// The sr_event_det delete instead uses the numeric ll_action.
				ls_action_id = PBSystemFunctions.String(ll_action);
				
				PBSQL.Delete(rtthis, new DBStatement(new string[]{"delete from sr_comments Where key_code = ","    and key_class = "," "}, new IPBValue[]{ls_action_id, ls_entity}), new IPBValue[]{ls_action_id, ls_entity}, SQLCA);
				ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				// Only -1 counts as failure. A delete that finds no rows sets SQLCode 100 and
				// processing continues.
				if (ll_sql_code == new PBInt(-1))
				{
					// The rollback discards every uncommitted delete so far, including those made
					// for earlier actions.
					PBSQL.Rollback(rtthis, SQLCA);
					return new PBString("Error deleting request");
				}
				// pb_audit and sr_request_look rows for an action are keyed with entity "ACTION".
				// sr_comments and sr_event_det use class "A".
				ls_entity = new PBString("ACTION");
				// delete audit entries for the action
				SQLCA.AutoCommit = new PBBoolean(false);
				
				PBSQL.Delete(rtthis, new DBStatement(new string[]{"delete from pb_audit WHERE record_key = ","    and entity = "," "}, new IPBValue[]{ls_action_id, ls_entity}), new IPBValue[]{ls_action_id, ls_entity}, SQLCA);
				ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if (ll_sql_code == new PBInt(-1))
				{
					PBSQL.Rollback(rtthis, SQLCA);
					return new PBString("Error deleting request");
				}
				ls_entity = new PBString("A");
				// delete event log for the action
				SQLCA.AutoCommit = new PBBoolean(false);
				
				PBSQL.Delete(rtthis, new DBStatement(new string[]{"delete from sr_event_det WHERE key_id = ","    and key_class = "," "}, new IPBValue[]{ll_action, ls_entity}), new IPBValue[]{ll_action, ls_entity}, SQLCA);
				ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if (ll_sql_code == new PBInt(-1))
				{
					PBSQL.Rollback(rtthis, SQLCA);
					return new PBString("Error deleting request");
				}
				// delete the action
				SQLCA.AutoCommit = new PBBoolean(false);
				
				// This delete removes the sr_assigned_to row that the cursor read, so the
				// collected arrays are the only copy of the action data from here on.
				PBSQL.Delete(rtthis, new DBStatement(new string[]{"delete from sr_assigned_to WHERE action_id = "," "}, new IPBValue[]{ll_action}), new IPBValue[]{ll_action}, SQLCA);
				ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if (ll_sql_code == new PBInt(-1))
				{
					PBSQL.Rollback(rtthis, SQLCA);
					return new PBString("Error deleting request");
				}
				PBSQL.Delete(rtthis, new DBStatement(new string[]{"delete from sr_action_text WHERE action_id = "," "}, new IPBValue[]{ll_action}), new IPBValue[]{ll_action}, SQLCA);
				ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if (ll_sql_code == new PBInt(-1))
				{
					PBSQL.Rollback(rtthis, SQLCA);
					return new PBString("Error deleting request");
				}
				PBSQL.Delete(rtthis, new DBStatement(new string[]{"delete from sr_act_udf WHERE action_id = "," "}, new IPBValue[]{ll_action}), new IPBValue[]{ll_action}, SQLCA);
				ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if (ll_sql_code == new PBInt(-1))
				{
					PBSQL.Rollback(rtthis, SQLCA);
					return new PBString("Error deleting request");
				}
				ls_entity = new PBString("ACTION");
				
				PBSQL.Delete(rtthis, new DBStatement(new string[]{"delete from sr_request_look WHERE record_key = ","    and entity = "," "}, new IPBValue[]{ls_action_id, ls_entity}), new IPBValue[]{ls_action_id, ls_entity}, SQLCA);
				ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if (ll_sql_code == new PBInt(-1))
				{
					PBSQL.Rollback(rtthis, SQLCA);
					return new PBString("Error deleting request");
				}
				// email other action officers
				if ((email_act_officers == new PBString("Y")))
				{
					// The empty branch covers actions whose finalised indicator is "Y". Mail goes
					// only to actions whose indicator differs from "Y".
					if (!((PBString)((as_officer_ids)[ll_ctr]) != new PBString("Y")))
					{
					}
					else
					{
						// The officer is taken from the same index as the current action, in the
						// parallel as_responsible_codes array.
						ls_officer_id = (PBString)(as_responsible_codes)[ll_ctr];
						
						lstr_req.s_officer_id = ls_officer_id;
						
						lstr_req.s_req_id = request_id;
						
						lstr_req.s_message = ls_message;
						
						lstr_req.s_reason = new PBString("Request Deleted");
						// This mail is sent inside the loop, before the final commit at the end of
						// the deletes.
						c__f_rs_send_mail.f_rs_send_mail(lstr_req);
					}
				}
				ll_ctr++;
			}
		}
		
		// From here the deletes are keyed by request_id and cover the request-level tables.
		PBSQL.Delete(rtthis, new DBStatement(new string[]{"delete from sr_new_attach WHERE request_id = "," "}, new IPBValue[]{request_id}), new IPBValue[]{request_id}, SQLCA);
		ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if (ll_sql_code == new PBInt(-1))
		{
			PBSQL.Rollback(rtthis, SQLCA);
			return new PBString("Error deleting request");
		}
		// delete request texts and references
		PBSQL.Delete(rtthis, new DBStatement(new string[]{"delete from sr_new_note_text WHERE request_id = "," "}, new IPBValue[]{request_id}), new IPBValue[]{request_id}, SQLCA);
		ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if (ll_sql_code == new PBInt(-1))
		{
			PBSQL.Rollback(rtthis, SQLCA);
			return new PBString("Error deleting request");
		}
		PBSQL.Delete(rtthis, new DBStatement(new string[]{"delete from sr_escalate_log WHERE request_id = "," "}, new IPBValue[]{request_id}), new IPBValue[]{request_id}, SQLCA);
		ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if (ll_sql_code == new PBInt(-1))
		{
			PBSQL.Rollback(rtthis, SQLCA);
			return new PBString("Error deleting request");
		}
		PBSQL.Delete(rtthis, new DBStatement(new string[]{"delete from sr_req_names WHERE request_id = "," "}, new IPBValue[]{request_id}), new IPBValue[]{request_id}, SQLCA);
		ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if (ll_sql_code == new PBInt(-1))
		{
			PBSQL.Rollback(rtthis, SQLCA);
			return new PBString("Error deleting request");
		}
		PBSQL.Delete(rtthis, new DBStatement(new string[]{"delete from sr_req_addrs WHERE request_id = "," "}, new IPBValue[]{request_id}), new IPBValue[]{request_id}, SQLCA);
		ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if (ll_sql_code == new PBInt(-1))
		{
			PBSQL.Rollback(rtthis, SQLCA);
			return new PBString("Error deleting request");
		}
		PBSQL.Delete(rtthis, new DBStatement(new string[]{"delete from sr_req_facilities WHERE request_id = "," "}, new IPBValue[]{request_id}), new IPBValue[]{request_id}, SQLCA);
		ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if (ll_sql_code == new PBInt(-1))
		{
			PBSQL.Rollback(rtthis, SQLCA);
			return new PBString("Error deleting request");
		}
		// audit log
		ls_entity = PBSystemFunctions.String(request_id);
		// The roles of the two variables are reversed here: ls_entity holds the request id as
		// text, and ls_action_id holds the entity value "REQUEST".
		ls_action_id = new PBString("REQUEST");
		SQLCA.AutoCommit = new PBBoolean(false);
		
		PBSQL.Delete(rtthis, new DBStatement(new string[]{"delete from pb_audit WHERE record_key = ","    and entity = "," "}, new IPBValue[]{ls_entity, ls_action_id}), new IPBValue[]{ls_entity, ls_action_id}, SQLCA);
		ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if (ll_sql_code == new PBInt(-1))
		{
			PBSQL.Rollback(rtthis, SQLCA);
			return new PBString("Error deleting request");
		}
		PBSQL.Delete(rtthis, new DBStatement(new string[]{"delete from sr_wor_batch WHERE request_id = "," "}, new IPBValue[]{request_id}), new IPBValue[]{request_id}, SQLCA);
		ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if (ll_sql_code == new PBInt(-1))
		{
			PBSQL.Rollback(rtthis, SQLCA);
			return new PBString("Error deleting request");
		}
		PBSQL.Delete(rtthis, new DBStatement(new string[]{"delete from sr_request_link WHERE request_id = "," "}, new IPBValue[]{request_id}), new IPBValue[]{request_id}, SQLCA);
		ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if (ll_sql_code == new PBInt(-1))
		{
			PBSQL.Rollback(rtthis, SQLCA);
			return new PBString("Error deleting request");
		}
		ls_action_id = new PBString("REQUEST");
		
		// This delete reuses the request-id text left in ls_entity by the pb_audit step above.
		PBSQL.Delete(rtthis, new DBStatement(new string[]{"delete from sr_request_look WHERE record_key = ","    and entity = "," "}, new IPBValue[]{ls_entity, ls_action_id}), new IPBValue[]{ls_entity, ls_action_id}, SQLCA);
		ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if (ll_sql_code == new PBInt(-1))
		{
			PBSQL.Rollback(rtthis, SQLCA);
			return new PBString("Error deleting request");
		}
		// delete event log
		SQLCA.AutoCommit = new PBBoolean(false);
		
		// Request-level event and comment rows use class "R", where action rows use "A".
		ls_action_id = new PBString("R");
		
		PBSQL.Delete(rtthis, new DBStatement(new string[]{"delete from sr_event_det WHERE key_id = ","    and key_class = "," "}, new IPBValue[]{request_id, ls_action_id}), new IPBValue[]{request_id, ls_action_id}, SQLCA);
		ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if (ll_sql_code == new PBInt(-1))
		{
			PBSQL.Rollback(rtthis, SQLCA);
			return new PBString("Error deleting request");
		}
		// build email body for the request
		ls_message = new PBString("");
		
		ls_action_id = new PBString("R");
		// An action number of 0 builds the request-level body. It replaces any action body and is
		// the message mailed to the responsible officer at the end.
		ls_message = c__f_rs_build_email_body.f_rs_build_email_body(request_id, new PBInt(0), new PBString("Request Deleted"), new PBString(""), new PBString("Y"));
		// delete comments
		SQLCA.AutoCommit = new PBBoolean(false);
		
		// Here key_code is matched on the numeric request_id, where the action comments were
		// matched on text.
		PBSQL.Delete(rtthis, new DBStatement(new string[]{"delete from sr_comments WHERE key_code = ","    and key_class = "," "}, new IPBValue[]{request_id, ls_action_id}), new IPBValue[]{request_id, ls_action_id}, SQLCA);
		ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if (ll_sql_code == new PBInt(-1))
		{
			PBSQL.Rollback(rtthis, SQLCA);
			return new PBString("Error deleting request");
		}
		// suspension reasons
		ll_ctr = new PBInt(0);
		
		DBCursor lc_suspensions = new DBCursor("__DBVARPrefix_c2", new string[]{"select sus_txt_id,act_txt_id from sr_suspend_det where request_id = "," "}, new IPBValue[]{request_id}, c__traveller.GetCurrentApplication().sqlca);
		// The text ids are gathered before sr_suspend_det is deleted, since these rows are the
		// only place the ids are read from.
		PBSQL.Open(rtthis, lc_suspensions);
		do
		{
			{
				IPBValue[] temp_values = new IPBValue[]{ll_sus_txt_id, ll_action};
				PBSQL.Fetch(rtthis, lc_suspensions, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.Long}, temp_values);
				ll_sus_txt_id = (PBLong)temp_values[0];
				ll_action = (PBLong)temp_values[1];
			}
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
			{
				// Each row adds two entries. For example, rows (11, 0) and (12, 13) give the array
				// 11, 0, 12, 13, and ll_action is reused for act_txt_id.
				ll_ctr++;
				(al_sus_txt_ids)[al_sus_txt_ids.Extend((int)ll_ctr)] = ll_sus_txt_id;
				ll_ctr++;
				(al_sus_txt_ids)[al_sus_txt_ids.Extend((int)ll_ctr)] = ll_action;
			}
		}			
		while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)));
		PBSQL.Close(rtthis, lc_suspensions);
		// sr_suspend_det is deleted only after its cursor has been closed and the ids are held in
		// the array.
		PBSQL.Delete(rtthis, new DBStatement(new string[]{"delete from sr_suspend_det WHERE request_id = "," "}, new IPBValue[]{request_id}), new IPBValue[]{request_id}, SQLCA);
		ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if (ll_sql_code == new PBInt(-1))
		{
			PBSQL.Rollback(rtthis, SQLCA);
			return new PBString("Error deleting request");
		}
		if ((PBSystemFunctions.UpperBound(al_sus_txt_ids) > new PBInt(0)))
		{
			ll_ctr = new PBInt(1);
			while ((ll_ctr <= PBSystemFunctions.UpperBound(al_sus_txt_ids)))
			{
				ll_idx = (PBLong)(al_sus_txt_ids)[ll_ctr];
				// Null and zero ids are skipped. In the 11, 0, 12, 13 example, three
				// sr_suspend_txt deletes run and the 0 is passed over.
				if (!((PBBoolean)(PBSystemFunctions.IsNull(ll_idx) | ll_idx == new PBInt(0))))
				{
					PBSQL.Delete(rtthis, new DBStatement(new string[]{"delete from sr_suspend_txt WHERE txt_id = "," "}, new IPBValue[]{ll_idx}), new IPBValue[]{ll_idx}, SQLCA);
					ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					if (ll_sql_code == new PBInt(-1))
					{
						PBSQL.Rollback(rtthis, SQLCA);
						return new PBString("Error deleting request");
					}
				}
				ll_ctr++;
			}
		}
		PBSQL.Delete(rtthis, new DBStatement(new string[]{"delete from sr_new_reassign WHERE request_id = "," "}, new IPBValue[]{request_id}), new IPBValue[]{request_id}, SQLCA);
		ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if (ll_sql_code == new PBInt(-1))
		{
			PBSQL.Rollback(rtthis, SQLCA);
			return new PBString("Error deleting request");
		}
		// Manual Advice
		PBSQL.Delete(rtthis, new DBStatement(new string[]{"delete from sr_req_manual_act WHERE request_id = "," "}, new IPBValue[]{request_id}), new IPBValue[]{request_id}, SQLCA);
		ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if (ll_sql_code == new PBInt(-1))
		{
			PBSQL.Rollback(rtthis, SQLCA);
			return new PBString("Error deleting request");
		}
		// delete the main request
		PBSQL.Delete(rtthis, new DBStatement(new string[]{"delete from sr_requests WHERE request_id = "," "}, new IPBValue[]{request_id}), new IPBValue[]{request_id}, SQLCA);
		ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// Unlike the other deletes, any non-zero code fails here. A request id with no sr_requests
		// row (SQLCode 100) therefore rolls back everything above.
		if (ll_sql_code != new PBInt(0))
		{
			PBSQL.Rollback(rtthis, SQLCA);
			return new PBString("Error deleting request");
		}
		PBSQL.Delete(rtthis, new DBStatement(new string[]{"delete from sr_req_inst_texts WHERE request_id = "," "}, new IPBValue[]{request_id}), new IPBValue[]{request_id}, SQLCA);
		ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if (ll_sql_code == new PBInt(-1))
		{
			PBSQL.Rollback(rtthis, SQLCA);
			return new PBString("Error deleting request");
		}
		PBSQL.Delete(rtthis, new DBStatement(new string[]{"delete from sr_req_det_texts WHERE request_id = "," "}, new IPBValue[]{request_id}), new IPBValue[]{request_id}, SQLCA);
		ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if (ll_sql_code == new PBInt(-1))
		{
			PBSQL.Rollback(rtthis, SQLCA);
			return new PBString("Error deleting request");
		}
		PBSQL.Delete(rtthis, new DBStatement(new string[]{"delete from sr_req_ufields WHERE request_id = "," "}, new IPBValue[]{request_id}), new IPBValue[]{request_id}, SQLCA);
		ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if (ll_sql_code == new PBInt(-1))
		{
			PBSQL.Rollback(rtthis, SQLCA);
			return new PBString("Error deleting request");
		}
		PBSQL.Delete(rtthis, new DBStatement(new string[]{"delete from sr_req_udf WHERE request_id = "," "}, new IPBValue[]{request_id}), new IPBValue[]{request_id}, SQLCA);
		ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if (ll_sql_code == new PBInt(-1))
		{
			PBSQL.Rollback(rtthis, SQLCA);
			return new PBString("Error deleting request");
		}
		PBSQL.Delete(rtthis, new DBStatement(new string[]{"delete from sr_timer_tasks WHERE request_id = "," "}, new IPBValue[]{request_id}), new IPBValue[]{request_id}, SQLCA);
		ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// The single commit happens only when this last delete did not return -1. Every earlier
		// step has already returned on failure.
		if (ll_sql_code != new PBInt(-1))
		{
			PBSQL.Commit(rtthis, SQLCA);
		}
		else
		{
			PBSQL.Rollback(rtthis, SQLCA);
			return new PBString("Error deleting request");
		}
		// get code descriptions for all keys
		lstr_code.s_code_no = new PBInt(3);
		
		// After the commit, code number 3 is looked up with the service code alone.
		lstr_code.s_key1 = ls_service_code;
		ls_service_name = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);
		lstr_code.s_code_no = new PBInt(4);
		
		lstr_code.s_key1 = ls_service_code;
		
		lstr_code.s_key2 = ls_request_code;
		// Code number 4 uses the service and request codes as keys one and two.
		ls_request_name = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);
		// A null or empty function code skips lookup 5 and gives an empty function name.
		if ((PBSystemFunctions.IsNull(ls_function_code) | ls_function_code == new PBString("")))
		{
			ls_function_name = new PBString("");
		}
		else
		{
			// Code number 5 adds the function code as the third key.
			lstr_code.s_code_no = new PBInt(5);
			
			lstr_code.s_key1 = ls_service_code;
			
			lstr_code.s_key2 = ls_request_code;
			
			lstr_code.s_key3 = ls_function_code;
			ls_function_name = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);
		}
		lstr_code.s_code_no = new PBInt(6);
		
		// Only s_key1 is set for code 6. s_key2, and s_key3 when lookup 5 ran, keep the values
		// from the earlier lookups.
		lstr_code.s_key1 = ls_responsible_code;
		ls_officer_name = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);
		// write audit entries
		ls_request_desc = ls_service_name + new PBString(" ") + ls_request_name + new PBString(" ") + ls_function_name + new PBString(" for ") + ls_officer_name + new PBString(" Reason: ") + comment_text;
		
		// For example, names "S", "R", an empty function, officer "O" and comment "c" give the
		// description "S R  for O Reason: c". The caller's responsible code is passed by reference
		// as the user code.
		c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_user_code, new PBString("SITE"), new PBString("REQUEST"), new PBString("Request Detail"), new PBString("D"), PBSystemFunctions.String(request_id), ls_request_desc, new PBString(""));
		// email responsible officer
		if ((email_resp_officer == new PBString("Y")))
		{
			// The responsible officer is the one read from sr_requests before the deletes, and the
			// message is the request-level body from the step above.
			lstr_req.s_officer_id = ls_responsible_code;
			
			lstr_req.s_req_id = request_id;
			
			lstr_req.s_message = ls_message;
			
			lstr_req.s_reason = new PBString("Request Deleted");
			c__f_rs_send_mail.f_rs_send_mail(lstr_req);
		}
		// ls_result is never assigned, so success returns PBString.DefaultValue, while each
		// failure path returns a message.
		return ls_result;
	}
}
