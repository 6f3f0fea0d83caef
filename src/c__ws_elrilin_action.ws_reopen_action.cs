/*
 * Reopens an action assignment for a web service caller and, if its parent request was finalised,
 * reopens that request too. It checks the caller's login and looks up the caller's officer code
 * and the action's current assignment. It then rejects a target officer who is terminated or not
 * available. After that it makes sure a REOPEN status type exists, updates the action row, and
 * possibly updates the request row. Each write turns autocommit off on the shared sqlca
 * transaction and then commits or rolls back based on SQLCode. On success it writes audit, comment
 * and event entries and returns "SUCCESS"; otherwise it returns an error text.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("ws_elrilin_action", PBGroupType.Application, "c:\\devt\\elrilin\\belnenor\\elrilin_action_ws.pbl", null)]
public partial class c__ws_elrilin_action : PBNonVisualObject {
	/// <summary>
	/// The result is the login failure message, an "Error - ..." text, or "SUCCESS". The audit,
	/// comment and event calls made after the updates have their return values ignored, so once the
	/// updates commit the result is "SUCCESS".
	/// </summary>
	[PBFunction("ws_reopen_action", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString ws_reopen_action(PBString user_id, PBString password, PBLong request_id, PBLong action_id, PBString action_officer, PBString comment_text) {
		PBLong l_status = PBLong.DefaultValue;
		PBString ws_message = PBString.DefaultValue;
		PBString current_action_officer = PBString.DefaultValue;
		PBString assigned_officer = PBString.DefaultValue;
		PBString div_code = PBString.DefaultValue;
		PBString dep_code = PBString.DefaultValue;
		PBString status_ind = PBString.DefaultValue;
		PBString surname = PBString.DefaultValue;
		PBString given_names = PBString.DefaultValue;
		PBString officer_name = PBString.DefaultValue;
		PBString terminate_ind = PBString.DefaultValue;
		PBString finalised_ind = PBString.DefaultValue;
		PBString request_finalised_ind = PBString.DefaultValue;
		PBString status_code = PBString.DefaultValue;
		PBString letter_code = PBString.DefaultValue;
		PBString key_text = PBString.DefaultValue;
		PBString to_officer_name = PBString.DefaultValue;
		PBString from_officer_name = PBString.DefaultValue;
		PBBoolean validated = PBBoolean.DefaultValue;
		PBDateTime from_date_time = PBDateTime.DefaultValue;
		PBDateTime to_date_time = PBDateTime.DefaultValue;
		PBDate current_date = PBDate.DefaultValue;
		PBTime current_time = PBTime.DefaultValue;
		c__login_result l_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__st_rs_event_ret lstr_event = (c__st_rs_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));
		c__st_rs_code_ret lstr_code = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		// The login result is cloned, and its validated flag alone decides whether any database
		// work happens.
		l_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = l_result.validated;
		l_status = l_result.ws_status;
		ws_message = l_result.ws_message;
		// A failed login returns the login function's own message untouched, before any query
		// runs.
		if (validated == new PBBoolean(false)) {
			return ws_message;
		} else {
			// This value is the final result unless a later error branch overwrites it and returns
			// early.
			ws_message = new PBString("SUCCESS");
			IPBValue[] officer_values = new IPBValue[] {
				current_action_officer
			};
			// Finds the caller's officer code by matching user_id case-insensitively. This code is
			// later used as the author of comments and events, not as the new assignee. SQLCode is
			// not checked after this select.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
				"select responsible_code     from sr_responsible    where upper (user_id)= upper (",
				")"
			}, new IPBValue[] {
				user_id
			}), new DBOutputVarInfo[] {
				new DBOutputVarInfo(false)
			}), new IPBValue[] {
				user_id
			}, officer_values, new PBDataType[] {
				PBDataType.Char
			}, c__traveller.GetCurrentApplication().sqlca);
			// The fetched column is read back from the array that the select filled, not from the
			// local variable.
			current_action_officer = (PBString)officer_values[0];
			IPBValue[] assigned_values = new IPBValue[] {
				assigned_officer,
				div_code,
				dep_code
			};
			// Reads the action's current assignee; assigned_officer is compared with
			// action_officer later to decide the audit and event wording.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
				"select responsible_code,div_code,dep_code     from sr_assigned_to    where action_id = ",
				" "
			}, new IPBValue[] {
				action_id
			}), new DBOutputVarInfo[] {
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false)
			}), new IPBValue[] {
				action_id
			}, assigned_values, new PBDataType[] {
				PBDataType.Char,
				PBDataType.Char,
				PBDataType.Char
			}, c__traveller.GetCurrentApplication().sqlca);
			assigned_officer = (PBString)assigned_values[0];
			div_code = (PBString)assigned_values[1];
			dep_code = (PBString)assigned_values[2];
			if (assigned_officer == action_officer) {
				action_officer = assigned_officer;
			}
			IPBValue[] responsible_values = new IPBValue[] {
				terminate_ind,
				status_ind,
				div_code,
				dep_code,
				surname,
				given_names
			};
			// Loads the target officer's record. Its div_code and dep_code overwrite the values
			// read from sr_assigned_to, so the action update stores the target officer's division
			// and department.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
				"select terminate_ind,status_ind,div_code,dep_code,surname,given_names     from sr_responsible    where responsible_code = ",
				" "
			}, new IPBValue[] {
				action_officer
			}), new DBOutputVarInfo[] {
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false)
			}), new IPBValue[] {
				action_officer
			}, responsible_values, new PBDataType[] {
				PBDataType.Char,
				PBDataType.Char,
				PBDataType.Char,
				PBDataType.Char,
				PBDataType.Char,
				PBDataType.Char
			}, c__traveller.GetCurrentApplication().sqlca);
			terminate_ind = (PBString)responsible_values[0];
			status_ind = (PBString)responsible_values[1];
			div_code = (PBString)responsible_values[2];
			dep_code = (PBString)responsible_values[3];
			surname = (PBString)responsible_values[4];
			given_names = (PBString)responsible_values[5];
			// Null name parts become empty strings so the concatenation still yields text; for
			// example, given names "Ann" with a null surname gives "Ann ".
			if (PBSystemFunctions.IsNull(surname)) {
				surname = new PBString("");
			}
			if (PBSystemFunctions.IsNull(given_names)) {
				given_names = new PBString("");
			}
			officer_name = given_names + new PBString(" ") + surname;
			// Both availability checks run before any write, so a rejected officer leaves the
			// database unchanged; for example, "Error - Action Officer Ann Lee is terminated".
			if (terminate_ind == new PBString("Y")) {
				ws_message = new PBString("Error - Action Officer ") + officer_name + new PBString(" is terminated");
				return ws_message;
			}
			if (status_ind == new PBString("N")) {
				ws_message = new PBString("Error - Action Officer ") + officer_name + new PBString(" is not available");
				return ws_message;
			}
			IPBValue[] request_values = new IPBValue[] {
				request_finalised_ind
			};
			// The request's finalised flag is captured before any update. A value of "Y" later
			// triggers the request update plus its own comment, event and audit entries.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
				"select finalised_ind     from sr_requests    where request_id = ",
				" "
			}, new IPBValue[] {
				request_id
			}), new DBOutputVarInfo[] {
				new DBOutputVarInfo(false)
			}), new IPBValue[] {
				request_id
			}, request_values, new PBDataType[] {
				PBDataType.Char
			}, c__traveller.GetCurrentApplication().sqlca);
			request_finalised_ind = (PBString)request_values[0];
			status_code = new PBString("REOPEN");
			IPBValue[] status_values = new IPBValue[] {
				letter_code
			};
			// Only the outcome of this lookup matters: the fetched name is discarded because
			// letter_code is overwritten in the branch below or never used afterwards.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
				"select status_name     from sr_status_types    where status_code = ",
				" "
			}, new IPBValue[] {
				status_code
			}), new DBOutputVarInfo[] {
				new DBOutputVarInfo(false)
			}), new IPBValue[] {
				status_code
			}, status_values, new PBDataType[] {
				PBDataType.Char
			}, c__traveller.GetCurrentApplication().sqlca);
			letter_code = (PBString)status_values[0];
			// Any nonzero SQLCode, including the not-found case, makes the code create the REOPEN
			// status type rather than fail.
			l_status = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if (l_status != (PBLong)new PBInt(0)) {
				// letter_code is cleared so the insert writes an empty string into both the
				// letter_code and log_letter columns.
				letter_code = new PBString("");
				// Turning autocommit off lets the insert be committed or rolled back explicitly on
				// its SQLCode.
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
				PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new string[] {
					"insert INTO sr_status_types    (status_code,   status_name,   finalised_ind,   letter_code,   log_letter)   VALUES (",
					",   'Re-open',   'N',   ",
					",   ",
					")"
				}, new IPBValue[] {
					status_code,
					letter_code,
					letter_code
				}), new IPBValue[] {
					status_code,
					letter_code,
					letter_code
				}, c__traveller.GetCurrentApplication().sqlca);
				l_status = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if (l_status == (PBLong)new PBInt(0)) {
					PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				} else {
					ws_message = new PBString("Error - inserting REOPEN status ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
					PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					return ws_message;
				}
			}
			finalised_ind = new PBString("N");
			// from_date_time holds only today's date, stored as outcome_date, and to_date_time
			// holds today plus the current time, stored as outcome_time; for example, at 14:30 the
			// values are today 00:00 and today 14:30.
			current_date = PBSystemFunctions.Today();
			current_time = PBSystemFunctions.Now();
			from_date_time = PBSystemFunctions.DateTime(current_date);
			to_date_time = PBSystemFunctions.DateTime(current_date, current_time);
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			// The single statement sets the new assignee, clears the finalised flag, sets status
			// REOPEN and outcome NORESPONSE, and stamps the target officer's division and
			// department.
			PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new string[] {
				"update sr_assigned_to    SET responsible_code = ",
				",   finalised_ind = ",
				",   status_code = ",
				",   outcome_code = 'NORESPONSE',   outcome_date = ",
				",   outcome_time = ",
				",   div_code = ",
				",   dep_code = ",
				"    WHERE action_id = ",
				" "
			}, new IPBValue[] {
				action_officer,
				finalised_ind,
				status_code,
				from_date_time,
				to_date_time,
				div_code,
				dep_code,
				action_id
			}), new IPBValue[] {
				action_officer,
				finalised_ind,
				status_code,
				from_date_time,
				to_date_time,
				div_code,
				dep_code,
				action_id
			}, c__traveller.GetCurrentApplication().sqlca);
			l_status = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// The audit entries are written only after the commit, so their outcome cannot undo
			// the committed action update.
			if (l_status == (PBLong)new PBInt(0)) {
				PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				// A RESPONSIBLE audit entry with both officers' names is written only when the
				// assignee actually changes.
				if (assigned_officer != action_officer) {
					from_officer_name = c__f_rs_get_officer_name.f_rs_get_officer_name(assigned_officer);
					to_officer_name = c__f_rs_get_officer_name.f_rs_get_officer_name(action_officer);
					c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("ACTION"), new PBString("DETAIL"), new PBString("RESPONSIBLE"), new PBString("M"), PBSystemFunctions.String(action_id), from_officer_name, to_officer_name);
				}
				// Every successful action update records the finalised flag going from Y to N.
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("ACTION"), new PBString("DETAIL"), new PBString("FINALISED"), new PBString("M"), PBSystemFunctions.String(action_id), new PBString("Y"), new PBString("N"));
			} else {
				ws_message = new PBString("Error - Reopen Action ") + PBSystemFunctions.String(action_id) + new PBString(" - ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				return ws_message;
			}
			// Dates are recomputed here, so the request's status time can be slightly later than
			// the action's outcome time.
			if (request_finalised_ind == new PBString("Y")) {
				finalised_ind = new PBString("N");
				status_code = new PBString("REOPEN");
				current_date = PBSystemFunctions.Today();
				current_time = PBSystemFunctions.Now();
				from_date_time = PBSystemFunctions.DateTime(current_date);
				to_date_time = PBSystemFunctions.DateTime(current_date, current_time);
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
				PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new string[] {
					"update sr_requests    SET finalised_ind = ",
					",   status_code = ",
					",   status_date = ",
					",   status_time = ",
					"    WHERE request_id = ",
					" "
				}, new IPBValue[] {
					finalised_ind,
					status_code,
					from_date_time,
					to_date_time,
					request_id
				}), new IPBValue[] {
					finalised_ind,
					status_code,
					from_date_time,
					to_date_time,
					request_id
				}, c__traveller.GetCurrentApplication().sqlca);
				l_status = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if (l_status == (PBLong)new PBInt(0)) {
					PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				} else {
					// The action update is already committed at this point, so a failure here
					// leaves the action reopened while the request is not.
					ws_message = new PBString("Error - Reopen Request ") + PBSystemFunctions.String(request_id) + new PBString(" - ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
					PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					return ws_message;
				}
			}
			// The caller's comment is stored against the action id as text with class "A", and
			// also against the request with class "R" when the request was reopened. The author is
			// the caller's officer code in both cases.
			key_text = PBSystemFunctions.String(action_id);
			c__f_rs_set_comment.f_rs_set_comment(key_text, new PBString("A"), new PBString("Reopen"), comment_text, current_action_officer);
			if (request_finalised_ind == new PBString("Y")) {
				key_text = PBSystemFunctions.String(request_id);
				c__f_rs_set_comment.f_rs_set_comment(key_text, new PBString("R"), new PBString("Reopen"), comment_text, current_action_officer);
			}
			// The same event structure is reused for the request event below, so every field it
			// relies on is set again there.
			lstr_event.s_key_id.AssignFrom((PBDecimal)action_id);
			lstr_event.s_class = new PBString("A");
			lstr_event.s_type = new PBString("Reopen");
			// Officer descriptions come from code table 6 for the old and new assignee. Identical
			// descriptions give the "for" wording; for example, "Reopen Action 42 for Ann Lee".
			lstr_code.s_code_no = new PBInt(6);
			lstr_code.s_key1 = assigned_officer;
			from_officer_name = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);
			lstr_code.s_code_no = new PBInt(6);
			lstr_code.s_key1 = action_officer;
			to_officer_name = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);
			if (from_officer_name == to_officer_name) {
				// comment_text is overwritten only after the caller's original comment has already
				// been saved above.
				comment_text = new PBString("Reopen Action ") + PBSystemFunctions.String(action_id) + new PBString(" for ") + from_officer_name;
			} else {
				comment_text = new PBString("Reopen Action ") + PBSystemFunctions.String(action_id) + new PBString(" and move from ") + from_officer_name + new PBString(" to ") + to_officer_name;
			}
			lstr_event.s_desc = comment_text;
			lstr_event.s_officer = current_action_officer;
			c__f_rs_set_event_entry.f_rs_set_event_entry(lstr_event);
			if (request_finalised_ind == new PBString("Y")) {
				// The request event is keyed by request_id with class "R", but its description
				// still names the action id and the officers.
				lstr_event.s_key_id.AssignFrom((PBDecimal)request_id);
				lstr_event.s_class = new PBString("R");
				lstr_event.s_type = new PBString("Reopen");
				lstr_code.s_code_no = new PBInt(6);
				lstr_code.s_key1 = assigned_officer;
				from_officer_name = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);
				lstr_code.s_code_no = new PBInt(6);
				lstr_code.s_key1 = action_officer;
				to_officer_name = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);
				if (from_officer_name == to_officer_name) {
					comment_text = new PBString("Reopen Action ") + PBSystemFunctions.String(action_id) + new PBString(" for ") + from_officer_name;
				} else {
					comment_text = new PBString("Reopen Action ") + PBSystemFunctions.String(action_id) + new PBString(" and move from ") + from_officer_name + new PBString(" to ") + to_officer_name;
				}
				lstr_event.s_desc = comment_text;
				lstr_event.s_officer = current_action_officer;
				c__f_rs_set_event_entry.f_rs_set_event_entry(lstr_event);
				// The request's finalised audit entry from Y to N is written only here, after both
				// events; no audit is written if the request was not finalised.
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("REQUEST"), new PBString("DETAIL"), new PBString("FINALISED"), new PBString("M"), PBSystemFunctions.String(request_id), new PBString("Y"), new PBString("N"));
			}
			// The result is "SUCCESS" here, because every error branch above returns early.
			return ws_message;
		}
	}
}
