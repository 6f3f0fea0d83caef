/*
 * Changes the due date of one action on a service request through a web-service call and returns a
 * c__ws_result. It checks the login first, then reads the caller's responsible code, the action's
 * current booking and the request's service, request and function codes. It then updates the
 * sr_assigned_to row. Only if that update succeeds does it commit, log an event and an optional
 * comment, and delete the action's sr_timer_tasks rows before calling uf_act_new_timer. It also
 * writes an audit entry when the due date shown to the minute has changed. A failed login or a
 * failed update returns a status and message instead.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroup("ws_elrilin_action", PBGroupType.WebService, @"c:\devt\elrilin\belnenor\elrilin_action_ws.pbl", null)]
public partial class c__ws_elrilin_action : PBNonVisualObject
{
	/// <summary>
	/// Gives back projectWS_ret in every case, but only the failed-login and failed-update paths
	/// set its ws_status and ws_message here.
	/// </summary>
	[PBFunction("ws_change_act_due", PBModifier.Default, PBFunctionType.Public)]
	public virtual c__ws_result ws_change_act_due(PBString user_id, PBString password, PBLong request_id, PBLong action_id, PBDateTime new_duedate, PBString comments)
	{
		PBLong ll_status_ret = PBLong.DefaultValue;
		PBString ls_message = PBString.DefaultValue, ls_booked_time = PBString.DefaultValue, ls_booked_time_ind = PBString.DefaultValue, ls_reason_assigned = PBString.DefaultValue, ls_service_code = PBString.DefaultValue,ls_request_code = PBString.DefaultValue, ls_function_code = PBString.DefaultValue, ls_ext_ind = PBString.DefaultValue, ls_action = PBString.DefaultValue;
		PBDateTime ldt_booked = PBDateTime.DefaultValue, ldt_booked_time = PBDateTime.DefaultValue;
		PBBoolean lb_valid = PBBoolean.DefaultValue;
		c__ws_result projectWS_ret;
		c__login_result login_ret;
		c__st_rs_event_ret rs_event_ret;
		c__u_rs_nvo_act_process lu_event;
		projectWS_ret = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		login_ret = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		rs_event_ret = (c__st_rs_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));
		lu_event = null;
		// Works on a clone of the login result; when validated is false, the login's own status
		// and message are passed back and no database work is done.
		login_ret = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,  password));
		lb_valid = login_ret.validated;
		ll_status_ret = login_ret.ws_status;
		if (lb_valid == new PBBoolean(false)) {
			ls_message = login_ret.ws_message;
			projectWS_ret.ws_status = ll_status_ret;
			projectWS_ret.ws_message = ls_message;
		} else {
			{
				// Maps the caller's user_id to sr_responsible.responsible_code, compared
				// case-insensitively; the code is later written as the event officer and as the
				// comment author.
				IPBValue[] temp0 = new IPBValue[1];
				temp0[0] = ls_reason_assigned;
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
				new DBStatement(new DBStatement(new string[] {"select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")"}, new IPBValue[] {user_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}),
					new IPBValue[] {user_id},
					temp0,
					new PBDataType[] { PBDataType.String},
					c__traveller.GetCurrentApplication().sqlca);
				ls_reason_assigned = (PBString)temp0[0];
			}
			{
				// Columns are taken in order, so booked_time lands in ldt_booked, in_time_ind in
				// ls_booked_time_ind and reason_assigned in ls_booked_time. ldt_booked is the old
				// due date used in the audit check, and ls_booked_time is passed on to
				// uf_act_new_timer.
				IPBValue[] temp1 = new IPBValue[3];
				temp1[0] = ldt_booked;
				temp1[1] = ls_booked_time_ind;
				temp1[2] = ls_booked_time;
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
				new DBStatement(new DBStatement(new string[] {"select booked_time,in_time_ind,reason_assigned     from sr_assigned_to    where request_id = ", "    and action_id = ", " "}, new IPBValue[] {request_id, action_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}),
					new IPBValue[] {request_id, action_id},
					temp1,
					new PBDataType[] { PBDataType.DateTime,  PBDataType.String,  PBDataType.String},
					c__traveller.GetCurrentApplication().sqlca);
				ldt_booked = (PBDateTime)temp1[0];
				ls_booked_time_ind = (PBString)temp1[1];
				ls_booked_time = (PBString)temp1[2];
			}
			{
				// Reads the request's three codes only to hand them to uf_act_new_timer.
				IPBValue[] temp2 = new IPBValue[3];
				temp2[0] = ls_service_code;
				temp2[1] = ls_request_code;
				temp2[2] = ls_function_code;
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
				new DBStatement(new DBStatement(new string[] {"select service_code,request_code,function_code     from sr_requests    where request_id = ", " "}, new IPBValue[] {request_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}),
					new IPBValue[] {request_id},
					temp2,
					new PBDataType[] { PBDataType.String,  PBDataType.String,  PBDataType.String},
					c__traveller.GetCurrentApplication().sqlca);
				ls_service_code = (PBString)temp2[0];
				ls_request_code = (PBString)temp2[1];
				ls_function_code = (PBString)temp2[2];
			}
			// Marks the action "Y" when the new due date is later than the current date and time.
			// A due date two days ahead gives "Y"; one earlier today gives "N".
			if (new_duedate > PBSystemFunctions.DateTime(PBSystemFunctions.Today(),PBSystemFunctions.Now())) {
				ls_ext_ind = new PBString("Y");
			} else {
				ls_ext_ind = new PBString("N");
			}
			// booked_date keeps only the day of new_duedate at midnight, so a due time of 3:30 PM
			// is stored as 00:00 on that day, while booked_time gets the full value.
			ldt_booked_time = PBSystemFunctions.DateTime(PBSystemFunctions.Date(new_duedate));
			// With autocommit off, the update stays open until the explicit commit or rollback
			// below.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			new DBStatement(new string[] {"update sr_assigned_to    set in_time_ind = ", ",   booked_date = ", ",   booked_time = ", "    where request_id = ", "    and action_id = ", " "}, new IPBValue[] {ls_ext_ind, ldt_booked_time, new_duedate, request_id, action_id}),
			new IPBValue[] {ls_ext_ind, ldt_booked_time, new_duedate, request_id, action_id},
			c__traveller.GetCurrentApplication().sqlca);
			// SQLCode 0 means the update ran without error; any other code takes the rollback
			// branch.
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
			PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			c__traveller.GetCurrentApplication().sqlca);
				// Created here because uf_act_new_timer is needed only once the change has been
				// committed.
				lu_event = (c__u_rs_nvo_act_process)this.CreateInstance(typeof(c__u_rs_nvo_act_process));
				rs_event_ret.s_key_id.AssignFrom((PBDecimal)action_id);
				rs_event_ret.s_class = new PBString("A");
				rs_event_ret.s_type = new PBString("Detail");
				rs_event_ret.s_desc = new PBString("Details Changed");
				rs_event_ret.s_officer = ls_reason_assigned;
				c__f_rs_set_event_entry.f_rs_set_event_entry(rs_event_ret);
				// A comment is stored only when comments is neither null nor empty.
				if (!(PBSystemFunctions.IsNull(comments) | comments == new PBString(""))) {
					ls_action = PBSystemFunctions.String(action_id);
					c__f_rs_set_comment.f_rs_set_comment(ls_action, new PBString("A"), new PBString("Change"), comments, ls_reason_assigned);
				}
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
				// Removes every timer task of this action before uf_act_new_timer is called with
				// the new dates.
				PBSQL.Delete(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
				new DBStatement(new string[] {"delete from sr_timer_tasks WHERE action_id = ", " "}, new IPBValue[] {action_id}),
				new IPBValue[] {action_id},
				c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			c__traveller.GetCurrentApplication().sqlca);
				// Puts autocommit back on for later statements on the shared transaction object.
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
				lu_event.uf_act_new_timer(action_id, request_id, ldt_booked_time, new_duedate, ls_booked_time, ls_service_code, ls_request_code, ls_function_code);
				// Both dates are formatted to the minute, so a change in seconds alone writes no
				// audit entry. When they differ, the old and new values are recorded as those
				// strings.
				if (PBSystemFunctions.String(new_duedate, new PBString("dd-mm-yyyy hh:mmAM/PM")) != PBSystemFunctions.String(ldt_booked, new PBString("dd-mm-yyyy hh:mmAM/PM"))) {
					c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id,  new PBString("ACTION"),  new PBString("DETAIL"),  new PBString("Due Date"),  new PBString("M"),  PBSystemFunctions.String(action_id),  PBSystemFunctions.String(ldt_booked, new PBString("dd-mm-yyyy hh:mmAM/PM")),  PBSystemFunctions.String(new_duedate, new PBString("dd-mm-yyyy hh:mmAM/PM")));
				}
			} else {
				{
					PBString temp3;
					// The error text is read before the rollback, which refreshes the transaction
					// object's status fields.
					temp3 = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
					PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
					c__traveller.GetCurrentApplication().sqlca);
					ls_message = temp3;
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
				}
				// A failed update is reported as status -1 with the database error text.
				projectWS_ret.ws_status = new PBInt(-1);
				projectWS_ret.ws_message = ls_message;
			}
		}
		return projectWS_ret;
	}
}
