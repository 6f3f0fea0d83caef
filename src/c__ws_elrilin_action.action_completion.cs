/*
 * Serves two web-service calls: completing several actions at once, and listing the completion
 * codes allowed for one action on a request. Both calls first check the user id and password and,
 * on failure, hand back the login check's status and message unchanged. The bulk call loops over
 * paired action and request ids, passes each pair to ws_complete_action and gathers the failures
 * into one message. The listing call reads request and assignment details through of_select_into,
 * then walks a cursor of active completion codes. For each code it looks up a resubmit flag on a
 * second transaction built from the application's SQLCA settings. of_session_handle supplies the
 * session pointer that every embedded SQL call takes.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

	using Sybase.PowerBuilder.Interop;
		using Sybase.PowerBuilder.Web;
	
public partial class c__ws_elrilin_action : PBNonVisualObject
{

	/// <summary>
	/// Completes each action listed in action_complete with the same completion code, comments and
	/// date; the result is left as created unless a call fails, in which case status is -1.
	/// </summary>
	[PBFunction("ws_bulk_complete_actions",PBModifier.Public,PBFunctionType.kUserFunction)]
	public virtual c__ws_result ws_bulk_complete_actions(PBString user_id,PBString password,c__bulk_action_complete action_complete)
	{
		PBLong ll_loop = PBLong.DefaultValue;
		PBLong ll_action_id = PBLong.DefaultValue;
		PBLong ll_request_id = PBLong.DefaultValue;
		PBInt li_t = PBInt.DefaultValue;
		PBString ls_outcome = PBString.DefaultValue;
		PBString ls_error = PBString.DefaultValue;
		PBBoolean lb_login;
		c__login_result testlogin = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__ws_result lstr_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		c__completed_action lstr_complete = (c__completed_action)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__completed_action));
		
		// The login result is cloned, so later reads use a copy of what f_check_login returned.
		testlogin = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lb_login = testlogin.validated;
		// ll_loop is borrowed here to carry the login status into the failure result.
		ll_loop = testlogin.ws_status;
		ls_error = testlogin.ws_message;
		if (lb_login == new PBBoolean(false))
		{
			lstr_result.ws_status = ll_loop;
			lstr_result.ws_message = ls_error;
			return lstr_result;
		}
		
		li_t = new PBInt(1);
		// PowerBuilder arrays are 1-based and only action_id bounds the loop, so request_id needs
		// at least as many entries. For example, action_id {5,9} and request_id {100,101} give two
		// calls, (5,100) and (9,101).
		for (; (li_t <= PBSystemFunctions.UpperBound(action_complete.action_id)); li_t += (PBInt)(short)1)
		{
			ll_action_id = action_complete.action_id[li_t];
			ll_request_id = action_complete.request_id[li_t];
			lstr_complete = (c__completed_action)PBSystemFunctions.PBClone(ws_complete_action(user_id, password, ll_action_id, ll_request_id, action_complete.completed_code, action_complete.comments, action_complete.completed_date));
			// Any non-zero status counts as a failure, and the loop carries on with the remaining
			// actions. Failures are appended with no separator, e.g. "Action:5 Error: …Action:9
			// Error: …".
			if ((lstr_complete.ws_status != (int)new PBInt(0)))
			{
				ls_outcome += "Action:" + PBSystemFunctions.String(ll_action_id) + " Error: " + lstr_complete.ws_message;
			}
		}
		
		// A non-empty outcome means at least one action failed, so the whole batch reports -1 even
		// if the other actions completed.
		if ((ls_outcome != new PBString("")))
		{
			lstr_result.ws_status = -1;
			lstr_result.ws_message = "One or more action updates failed! " + ls_outcome;
		}
		
		return lstr_result;
	}

	/// <summary>
	/// Returns the finalised flag, the assignee name and the active completion codes for an action
	/// on a request, each code carrying its resubmit flag.
	/// </summary>
	[PBFunction("ws_get_action_completed",PBModifier.Public,PBFunctionType.kUserFunction)]
	public virtual c__action_completed_list ws_get_action_completed(PBString user_id,PBString password,PBLong request_id,PBString action_id)
	{
		PBLong ll_loop = PBLong.DefaultValue;
		PBLong ll_item = PBLong.DefaultValue;
		PBString ls_action_code = PBString.DefaultValue;
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_request_code = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBString ls_assign_code = PBString.DefaultValue;
		PBString ls_action_name = PBString.DefaultValue;
		PBString ls_note_ind = PBString.DefaultValue;
		PBString ls_status_code = PBString.DefaultValue;
		PBString ls_finalised_ind = PBString.DefaultValue;
		PBString ls_assign_name = PBString.DefaultValue;
		PBString ls_assigned_status = PBString.DefaultValue;
		PBString ls_outcome = PBString.DefaultValue;
		PBString ls_oride_ind = PBString.DefaultValue;
		PBString ls_error = PBString.DefaultValue;
		PBBoolean lb_login;
		PBTransaction lct_trans = null;
		c__action_completed_list lstr_result = (c__action_completed_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_completed_list));
		c__login_result testlogin = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		DBCursor c1 = null;
		
		testlogin = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lb_login = testlogin.validated;
		ll_loop = testlogin.ws_status;
		// On a failed login no database work is done and the list has no detail rows.
		if (lb_login == new PBBoolean(false))
		{
			ls_error = testlogin.ws_message;
			lstr_result.ws_status = ll_loop;
			lstr_result.ws_message = ls_error;
		}
		else
		{
			//////////////////////////////////////////////////////////////
			//  Create a transaction for use with the dynamic variables //
			//////////////////////////////////////////////////////////////
			lct_trans = (PBTransaction)CreateInstance(typeof(PBTransaction));
			// Only DBMS, Database, ServerName and DBParm are copied from SQLCA; lct_trans is used
			// only for the resubmit lookup inside the cursor loop.
			lct_trans.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			lct_trans.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			lct_trans.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			lct_trans.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			// Once started, lct_trans has to be stopped on every exit path, both the SUSPENDED
			// early return and the normal end.
			PBSQL.Start(of_session_handle(), lct_trans, c__traveller.GetCurrentApplication().FreeDBLibraries);
			
			IPBValue[] lv_status = new IPBValue[] { ls_assigned_status };
			of_select_into(new string[] { "select status_code     from sr_assigned_to    where action_id = ", " " }, new IPBValue[] { action_id }, lv_status, c__traveller.GetCurrentApplication().sqlca);
			ls_assigned_status = (PBString)lv_status[0];
			// Upper makes the check case-insensitive; a suspended action returns -1 before
			// anything else is read.
			if ((PBSystemFunctions.Upper(ls_assigned_status) == new PBString("SUSPENDED")))
			{
				lstr_result.ws_status = (PBLong)new PBInt(-1);
				lstr_result.ws_message = new PBString("Error - Cannot Process SUSPENDED action");
				PBSQL.Stop(of_session_handle(), lct_trans);
				return lstr_result;
			}
			
			IPBValue[] lv_request = new IPBValue[] { ls_service_code, ls_request_code, ls_function_code };
			of_select_into(new string[] { "select service_code,request_code,function_code     from sr_requests    where request_id = ", " " }, new IPBValue[] { request_id }, lv_request, c__traveller.GetCurrentApplication().sqlca);
			ls_service_code = (PBString)lv_request[0];
			ls_request_code = (PBString)lv_request[1];
			ls_function_code = (PBString)lv_request[2];
			
			IPBValue[] lv_assigned = new IPBValue[] { ls_assign_code, ls_finalised_ind };
			of_select_into(new string[] { "select reason_assigned,finalised_ind     from sr_assigned_to    where request_id = ", "    and action_id = ", " " }, new IPBValue[] { request_id, action_id }, lv_assigned, c__traveller.GetCurrentApplication().sqlca);
			ls_assign_code = (PBString)lv_assigned[0];
			ls_finalised_ind = (PBString)lv_assigned[1];
			// A missing finalised flag is reported as "N".
			if ((PBSystemFunctions.IsNull(ls_finalised_ind)))
			{
				ls_finalised_ind = new PBString("N");
			}
			
			IPBValue[] lv_assign_name = new IPBValue[] { ls_assign_name };
			of_select_into(new string[] { "select assign_name     from view_sr_actn_reqd    where assign_code = ", " " }, new IPBValue[] { ls_assign_code }, lv_assign_name, c__traveller.GetCurrentApplication().sqlca);
			ls_assign_name = (PBString)lv_assign_name[0];
			// A null function code becomes empty, so the comparison below and the cursor's
			// function_code filter both get a real value.
			if ((PBSystemFunctions.IsNull(ls_function_code)))
			{
				ls_function_code = new PBString("");
			}
			if ((ls_function_code != new PBString("")))
			{
				IPBValue[] lv_oride = new IPBValue[] { ls_oride_ind };
				of_select_into(new string[] { "select oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " }, new IPBValue[] { ls_service_code, ls_request_code, ls_function_code }, lv_oride, c__traveller.GetCurrentApplication().sqlca);
				ls_oride_ind = (PBString)lv_oride[0];
				// An override flag of "N" clears the function code, so the cursor then matches
				// completion codes stored with an empty function_code.
				if ((ls_oride_ind == new PBString("N")))
				{
					ls_function_code = new PBString("");
				}
			}
			lstr_result.finalised_ind = ls_finalised_ind;
			lstr_result.assign_name = ls_assign_name;
			
			//////////////////////////////////////////////////////////
			/// Cursor to get valid completion codes based upon the //
			/// options selected in the requests ui                 //
			//////////////////////////////////////////////////////////
			c1 = new DBCursor("__DBVARPrefix_c1", new string[] { "select action_code,action_name,note_ind,status_code from sr_actn_comp_code    where service_code = ", "    and request_code = ", "    and function_code = ", "    and assign_code = ", "    and active_ind = 'Y' " }, new IPBValue[] { ls_service_code, ls_request_code, ls_function_code, ls_assign_code }, c__traveller.GetCurrentApplication().sqlca);
			// The cursor reads from SQLCA, while the lookups inside the loop use lct_trans.
			PBSQL.Open(of_session_handle(), c1);
			// The fetch runs before the test, so an empty cursor still fetches once, adds nothing
			// and exits on the non-zero SQLCode. The resubmit lookup runs on lct_trans, so SQLCA's
			// SQLCode still reflects the fetch when the loop condition reads it.
			do 
			{
				IPBValue[] lv_fetch = new IPBValue[] { ls_action_code, ls_action_name, ls_note_ind, ls_status_code };
				DBOutputVarInfo[] lv_fetch_info = new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) };
				PBDataType[] lv_fetch_types = new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String };
				PBSQL.Fetch(of_session_handle(), (DBDeclaration)c1, new DBStatement(lv_fetch_info, DBFetchDirection.Next), lv_fetch_types, lv_fetch);
				ls_action_code = (PBString)lv_fetch[0];
				ls_action_name = (PBString)lv_fetch[1];
				ls_note_ind = (PBString)lv_fetch[2];
				ls_status_code = (PBString)lv_fetch[3];
				if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == (int)new PBInt(0)))
				{
					// ll_item starts at 0, so the first fetched row goes to index 1; Extend grows
					// the detail array to that index before each field is set.
					ll_item++;
					if ((PBSystemFunctions.IsNull(ls_note_ind)))
					{
						ls_note_ind = new PBString("");
					}
					if ((PBSystemFunctions.IsNull(ls_action_name)))
					{
						ls_action_name = new PBString("");
					}
					if ((PBSystemFunctions.IsNull(ls_action_code)))
					{
						ls_action_code = new PBString("");
					}
					((c__action_completed_details)lstr_result.action_completed_det[lstr_result.action_completed_det.Extend((int)ll_item)]).action_code = ls_action_code;
					((c__action_completed_details)lstr_result.action_completed_det[lstr_result.action_completed_det.Extend((int)ll_item)]).action_name = ls_action_name;
					((c__action_completed_details)lstr_result.action_completed_det[lstr_result.action_completed_det.Extend((int)ll_item)]).note_ind = ls_note_ind;
					// ls_outcome is reused to hold the resubmit flag for this row's status code.
					IPBValue[] lv_resubmit = new IPBValue[] { ls_outcome };
					of_select_into(new string[] { "select resubmit_ind     from sr_status_types    where status_code = ", " " }, new IPBValue[] { ls_status_code }, lv_resubmit, lct_trans);
					ls_outcome = (PBString)lv_resubmit[0];
					// A status code with no resubmit flag reports "N".
					if ((PBSystemFunctions.IsNull(ls_outcome)))
					{
						ls_outcome = new PBString("N");
					}
					((c__action_completed_details)lstr_result.action_completed_det[lstr_result.action_completed_det.Extend((int)ll_item)]).resubmit = ls_outcome;
				}
			} while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (int)new PBInt(0)));
			// The cursor is closed before the extra transaction is stopped.
			PBSQL.Close(of_session_handle(), (DBDeclaration)c1);
			PBSQL.Stop(of_session_handle(), lct_trans);
		}
		return lstr_result;
	}

	/// <summary>
	/// Gives the current session's runtime pointer, which every PBSQL call here takes as its first
	/// argument.
	/// </summary>
	private static IntPtr of_session_handle()
	{
		return PBSession.CurrentSession.rtthis;
	}

	/// <summary>
	/// Runs a single-row SELECT: sql_parts are the text fragments between the arguments, so each
	/// call passes one more fragment than arguments. For example, {"select … where action_id = ", "
	/// "} with {action_id} puts the id between the two fragments.
	/// </summary>
	private static void of_select_into(string[] sql_parts, IPBValue[] arguments, IPBValue[] into, PBTransaction transaction)
	{
		DBOutputVarInfo[] output_info = new DBOutputVarInfo[into.Length];
		PBDataType[] output_types = new PBDataType[into.Length];
		// Every output column is fetched as a string, whatever its database type.
		for (int column = 0; column < into.Length; column++)
		{
			output_info[column] = new DBOutputVarInfo(false);
			output_types[column] = PBDataType.String;
		}
		DBStatement statement = new DBStatement(new DBStatement(sql_parts, arguments), output_info);
		// Results are written back into the into array, so callers read their values from that
		// array rather than from the variables they put in it.
		PBSQL.Select(of_session_handle(), statement, arguments, into, output_types, transaction);
	}
}
