/*
 * Schedules an action to be resubmitted later, for a web service call. It checks the caller's
 * login, rejects a missing resubmit date, and inserts a timer task row; only when that insert
 * succeeds does it commit and then write an audit entry, a notice event and an optional comment.
 * The event and comment are tied to the calling officer's responsible code and show the action's
 * assignment name. The returned result has status 0 with a success message, or -1 with the login
 * message, a date error, or the database error text after a rollback.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.PureCS;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_elrilin_action : PBNonVisualObject{
	#region Function Declaration

	[PBFunction("ws_resubmit_action", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__ws_result ws_resubmit_action(PBString user_id, PBString password, PBLong request_id, PBLong action_id, PBDateTime resubmit_datetime, PBString comment){
		PBLong v_request_id = PBLong.DefaultValue;
		PBLong a_error = PBLong.DefaultValue;
		PBString c__ws_elrilin_action_a_error_text = PBString.DefaultValue;
		PBString v_group_key = PBString.DefaultValue;
		PBString v_code = PBString.DefaultValue;
		PBString v_action_code = PBString.DefaultValue;
		PBString s_action_code = PBString.DefaultValue;
		PBString s_msg = PBString.DefaultValue;
		PBString s_resubmit_on = PBString.DefaultValue;
		PBString v_assigned_comments = PBString.DefaultValue;
		PBString v_to_officer_code = PBString.DefaultValue;
		PBString v_to_officer_name = PBString.DefaultValue;
		PBBoolean v_validated = PBBoolean.DefaultValue;
		PBDateTime v_timestamp1 = PBDateTime.DefaultValue;

		c__login_result v_login = (c__login_result)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__login_result));
		c__ws_result v_result = (c__ws_result)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__ws_result));
		c__st_rs_event_ret event_params = (c__st_rs_event_ret)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_rs_event_ret));

		// The login result is cloned and its message is kept, so a failed login returns the
		// checker's own message as the error text.
		v_login = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		v_validated = v_login.validated;
		v_to_officer_name = v_login.ws_message;


		if((bool)(v_validated == new PBBoolean(false))){
			v_result.ws_status = new PBInt(-1);
			v_result.ws_message = v_to_officer_name;
		} else
		if((bool)(PBSystemFunctions.IsNull(resubmit_datetime) | PBSystemFunctions.String(PBSystemFunctions.Date(resubmit_datetime), new PBString("dd-mm-yyyy")) == new PBString("01-01-1900"))){
			v_result.ws_status = new PBInt(-1);
			v_result.ws_message = new PBString("Error -  please provide a resubmit date and time");
		} else {
			//Find requesting officer
			IPBValue[] officer_values = new IPBValue[]{v_assigned_comments};
			// Looks up the caller's responsible code, matching user_id case-insensitively. The
			// variable name is misleading: the value is used later as the officer for the event
			// and the comment.
			PBSQL.Select(PBSession.CurrentSession.rtthis, (new DBStatement(new DBStatement(new string[]{"select responsible_code     from sr_responsible    where upper (user_id)= upper (",")"}, new IPBValue[]{user_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)})), new IPBValue[]{user_id}, officer_values, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			v_assigned_comments = (PBString)officer_values[0];

			// Turning AutoCommit off means the insert below is only kept by the explicit Commit,
			// and a failure can be undone by the Rollback.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			// timer_date holds the resubmit day at midnight, while timer_time holds the full
			// value. For example, a resubmit at 14:30 stores that day at 00:00 in timer_date and
			// the 14:30 datetime in timer_time.
			v_timestamp1 = PBSystemFunctions.DateTime(PBSystemFunctions.Date(resubmit_datetime), PBSystemFunctions.Time(new PBString("00:00:00")));

			PBSQL.Insert(PBSession.CurrentSession.rtthis, (new DBStatement(new string[]{"insert into sr_timer_tasks (timer_date,timer_time,request_id,action_id,process_type)   Values (",",",",",",",",'N')"}, new IPBValue[]{v_timestamp1, resubmit_datetime, request_id, action_id})), new IPBValue[]{v_timestamp1, resubmit_datetime, request_id, action_id}, c__traveller.GetCurrentApplication().sqlca);
			// Only SQLCode 0 counts as success. Any other code takes the rollback branch.
			a_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;

			if((bool)(a_error == new PBInt(0))){
				// The commit comes before the audit, event and comment writes, so those follow-up
				// steps run only after the timer task is saved.
				PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				v_result.ws_status = new PBInt(0);
				v_result.ws_message = new PBString("Success - Action ") + PBSystemFunctions.String(action_id) + new PBString(" will be resubmitted on ") + PBSystemFunctions.String(resubmit_datetime, new PBString("dd-mm-yyyy hh:mm"));

				s_action_code = PBSystemFunctions.String(action_id);
				s_msg = new PBString("");
				s_resubmit_on = PBSystemFunctions.String(resubmit_datetime, new PBString("dd-mm-yyyy hh:mm"));
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("ACTION"), new PBString("RESUBMIT"), new PBString("RESUBMIT"), new PBString("A"), s_action_code, s_msg, s_resubmit_on);

				//Find action code
				IPBValue[] reason_values = new IPBValue[]{v_code};
				// Reads the action's assignment reason code, which is used to look up its display
				// name.
				PBSQL.Select(PBSession.CurrentSession.rtthis, (new DBStatement(new DBStatement(new string[]{"select reason_assigned     from sr_assigned_to    where action_id = "," "}, new IPBValue[]{action_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)})), new IPBValue[]{action_id}, reason_values, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				v_code = (PBString)reason_values[0];

				// The name lookup is skipped when there is no reason code, and the name then stays
				// at its default.
				if((bool)!(PBSystemFunctions.IsNull(v_code) | v_code == new PBString(""))){
					IPBValue[] action_name_values = new IPBValue[]{v_action_code};
					PBSQL.Select(PBSession.CurrentSession.rtthis, (new DBStatement(new DBStatement(new string[]{"select assign_name     from view_sr_actn_reqd    where assign_code = "," "}, new IPBValue[]{v_code}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)})), new IPBValue[]{v_code}, action_name_values, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					v_action_code = (PBString)action_name_values[0];
				}

				// A null name is cleared to empty, because PowerBuilder string concatenation with
				// null gives null and would blank the event description.
				if((bool)(PBSystemFunctions.IsNull(v_action_code))){
					v_action_code = new PBString("");
				}

				//Set the event / Notice Event

				event_params.s_key_id.AssignFrom(action_id);
				event_params.s_class = new PBString("A");
				event_params.s_type = new PBString("Action");
				event_params.s_desc = v_action_code + new PBString(" action to be resubmitted on ") + PBSystemFunctions.String(resubmit_datetime, new PBString("dd-mm-yyyy"));

				event_params.s_officer = v_assigned_comments;
				c__f_rs_set_event_entry.f_rs_set_event_entry(event_params);

				// A comment record is written only when the caller supplied non-empty notes. It
				// starts with a 12-hour formatted resubmit time and a line break.
				if((bool)(comment != new PBString(""))){
					//Set the Comments
					s_action_code = PBSystemFunctions.String(action_id);
					c__f_rs_set_comment.f_rs_set_comment(s_action_code, new PBString("A"), new PBString("Resubmit"), new PBString("Resubmit Notes: Action will be resubmitted on ") + PBSystemFunctions.String(resubmit_datetime, new PBString("dd-mm-yyyy hh:mm AM/PM")) + new PBString("\r\n") + comment, v_assigned_comments);
				}
			} else {
				// The error text is read before the Rollback, because that statement updates sqlca
				// and would replace it.
				c__ws_elrilin_action_a_error_text = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				v_result.ws_status = new PBInt(-1);
				v_result.ws_message = new PBString("Error - ") + c__ws_elrilin_action_a_error_text;
			}
		}
		return v_result;
	}

	#endregion
}
