/*
 * Returns one action's details, with its code fields translated to names, as a c__action_details
 * object. The caller's login is checked first; a failed login gives an object that holds only the
 * login status and message. Otherwise a single sr_assigned_to row is read and copied across, and
 * then a chain of separate selects on the shared sqlca connection turns codes into names, adds the
 * closer's name to the outcome, Base64-encodes the notes and counts event and audit rows. Each
 * select is followed directly by a check of sqlca.SQLCode, so any new call placed between a select
 * and its check would change which result is tested. The connection is stopped at the end unless
 * the login message mentions "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("ws_elrilin_action", PBGroupType.Application, @"c:\devt\elrilin\belnenor\elrilin_action_ws.pbl")]
public partial class c__ws_elrilin_action : PBNonVisualObject {
    /// <summary>
    /// Takes the caller's credentials and the action id, and returns the details object in every
    /// case; no path returns null.
    /// </summary>
    [PBFunction("ws_get_action_details", PBModifier.Public, PBFunctionType.Groupfunction)]
    public virtual c__action_details ws_get_action_details(PBString user_id, PBString password, PBLong action_id) {
        // i_temp01 holds the Pos result for the disconnect check and i_temp02 holds the summed
        // audit count; the other locals receive the selected columns and looked-up names.
        PBLong i_status = PBLong.DefaultValue;
        PBLong i_temp01 = PBLong.DefaultValue;
        PBLong i_temp02 = PBLong.DefaultValue;
        PBLong i_request_id = PBLong.DefaultValue;
        PBLong i_position_no = PBLong.DefaultValue;
        PBLong i_after_pos_no = PBLong.DefaultValue;
        PBLong i_audit_cnt01 = PBLong.DefaultValue;
        PBLong i_audit_cnt02 = PBLong.DefaultValue;
        PBBoolean b_ok = PBBoolean.DefaultValue;
        PBString s_invalidvalue = PBString.DefaultValue;
        PBString s_status_text = PBString.DefaultValue;
        PBString s_officer_code = PBString.DefaultValue;
        PBString s_officer_name = PBString.DefaultValue;
        PBString s_surname = PBString.DefaultValue;
        PBString s_given_names = PBString.DefaultValue;
        PBString s_priority_code = PBString.DefaultValue;
        PBString s_priority = PBString.DefaultValue;
        PBString s_div_code = PBString.DefaultValue;
        PBString s_div_name = PBString.DefaultValue;
        PBString s_dep_code = PBString.DefaultValue;
        PBString s_dep_name = PBString.DefaultValue;
        PBString s_outcome_name = PBString.DefaultValue;
        PBString s_outcome_code = PBString.DefaultValue;
        PBString s_finalised_ind = PBString.DefaultValue;
        PBString s_who_close_code = PBString.DefaultValue;
        PBString s_assign_code = PBString.DefaultValue;
        PBString s_assign_name = PBString.DefaultValue;
        PBString s_skip_time_trkn = PBString.DefaultValue;
        PBString s_status_code = PBString.DefaultValue;
        PBString s_in_time_ind = PBString.DefaultValue;
        PBString s_change_due_date = PBString.DefaultValue;
        PBString s_change_action_reqd = PBString.DefaultValue;
        PBString s_change_action_officer = PBString.DefaultValue;
        PBString s_change_priority = PBString.DefaultValue;
        PBString s_comments = PBString.DefaultValue;
        PBString s_escalated_ind = PBString.DefaultValue;
        PBString s_this_emp_code = PBString.DefaultValue;
        PBString s_action_format = PBString.DefaultValue;
        PBDateTime dt_assign_time = PBDateTime.DefaultValue;
        PBDateTime dt_booked_time = PBDateTime.DefaultValue;
        PBDateTime dt_outcome_time = PBDateTime.DefaultValue;
        // The result is created up front so that a failed login still returns an object that
        // carries ws_status and ws_message.
        c__action_details lstr_action_details = (c__action_details)PBSession.CurrentSession.CreateInstance(typeof(c__action_details));
        c__login_result lstr_login_result = (c__login_result)PBSession.CurrentSession.CreateInstance(typeof(c__login_result));
        // The login result is cloned, so changes to lstr_login_result here never reach the object
        // that f_check_login returned.
        lstr_login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        // Only these three login fields are used; ws_status and ws_message are copied to the
        // result only on a failed login.
        b_ok = lstr_login_result.validated;
        i_status = lstr_login_result.ws_status;
        s_invalidvalue = lstr_login_result.ws_message;
        // On a failed login no database read is made; only the login status and message are copied
        // to the result.
        if (b_ok == new PBBoolean(false)) {
            lstr_action_details.ws_status = i_status;
            lstr_action_details.ws_message = s_invalidvalue;
        } else {
            IPBValue[] action_row = new IPBValue[] {i_request_id, s_officer_code, dt_assign_time, dt_outcome_time, dt_booked_time, i_position_no, i_after_pos_no, s_outcome_code, s_assign_code, s_status_code, s_finalised_ind, s_in_time_ind, s_priority_code, s_skip_time_trkn, s_change_due_date, s_change_action_reqd, s_change_action_officer, s_change_priority, s_div_code, s_dep_code, s_escalated_ind, s_action_format};
            // The main row is read by action_id only; the bind array and the type array must stay
            // in the same order as the select list, because each slot is copied back by position
            // below.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select request_id,responsible_code,assign_time,outcome_time,booked_time,position_no,after_pos_no,   outcome_code,reason_assigned,status_code,finalised_ind,in_time_ind,priority_code,   skip_time_taken,change_booked_date,change_action_reqd,change_action_officer,change_priority,   div_code,dep_code,escalated_ind,action_format     from sr_assigned_to    where action_id = ", " "}, new IPBValue[] {action_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {action_id}, action_row, new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime, PBDataType.DateTime, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            // Each slot is cast back to the type listed at the same position in the type array,
            // e.g. slot 0 to PBLong for request_id and slot 2 to PBDateTime for assign_time.
            i_request_id = (PBLong)action_row[0];
            s_officer_code = (PBString)action_row[1];
            dt_assign_time = (PBDateTime)action_row[2];
            dt_outcome_time = (PBDateTime)action_row[3];
            dt_booked_time = (PBDateTime)action_row[4];
            i_position_no = (PBLong)action_row[5];
            i_after_pos_no = (PBLong)action_row[6];
            s_outcome_code = (PBString)action_row[7];
            // s_assign_code holds the reason_assigned column, which is why it fills
            // reason_assigned and later keys the view_sr_actn_reqd lookup.
            s_assign_code = (PBString)action_row[8];
            s_status_code = (PBString)action_row[9];
            s_finalised_ind = (PBString)action_row[10];
            s_in_time_ind = (PBString)action_row[11];
            s_priority_code = (PBString)action_row[12];
            s_skip_time_trkn = (PBString)action_row[13];
            // change_booked_date is kept as a string and returned as change_due_date without
            // parsing.
            s_change_due_date = (PBString)action_row[14];
            s_change_action_reqd = (PBString)action_row[15];
            s_change_action_officer = (PBString)action_row[16];
            s_change_priority = (PBString)action_row[17];
            s_div_code = (PBString)action_row[18];
            s_dep_code = (PBString)action_row[19];
            s_escalated_ind = (PBString)action_row[20];
            s_action_format = (PBString)action_row[21];
            // Every lookup below runs only when the main row was found; otherwise the result
            // carries no action fields, only the login status and message.
            if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
                lstr_action_details.action_id = action_id;
                lstr_action_details.request_id = i_request_id;
                lstr_action_details.action_officer_code = s_officer_code;
                lstr_action_details.outcome_code = s_outcome_code;
                lstr_action_details.reason_assigned = s_assign_code;
                lstr_action_details.assign_datetime = dt_assign_time;
                lstr_action_details.outcome_datetime = dt_outcome_time;
                // due_datetime comes from booked_time, the time the action was booked for.
                lstr_action_details.due_datetime = dt_booked_time;
                lstr_action_details.finalised_ind = s_finalised_ind;
                lstr_action_details.status_code = s_status_code;
                lstr_action_details.priority_code = s_priority_code;
                lstr_action_details.position_no = i_position_no;
                lstr_action_details.after_pos_no = i_after_pos_no;
                lstr_action_details.in_time_ind = s_in_time_ind;
                lstr_action_details.division_code = s_div_code;
                lstr_action_details.department_code = s_dep_code;
                lstr_action_details.change_due_date = s_change_due_date;
                lstr_action_details.change_action_reqd = s_change_action_reqd;
                lstr_action_details.change_action_officer = s_change_action_officer;
                lstr_action_details.change_priority = s_change_priority;
                lstr_action_details.skip_time_taken = s_skip_time_trkn;
                // Every code field is copied even when it is null or empty; only the name lookups
                // below skip such codes.
                lstr_action_details.action_format = s_action_format;
                // A null or empty escalation flag is reported as "N", so callers always get a
                // value for escalated_ind.
                if (PBSystemFunctions.IsNull(s_escalated_ind) | s_escalated_ind == new PBString("")) {
                    s_escalated_ind = new PBString("N");
                }
                lstr_action_details.escalated_ind = s_escalated_ind;
                // The officer lookup runs even when the officer code is empty; if no row is found,
                // action_officer_name is left unset.
                IPBValue[] officer_row = new IPBValue[] {s_surname, s_given_names};
                // The officer row is matched exactly on responsible_code, without the upper() used
                // elsewhere.
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {s_officer_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {s_officer_code}, officer_row, new PBDataType[] {PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                // The name parts are read back before the SQLCode check, but they are used only
                // when the select succeeded.
                s_surname = (PBString)officer_row[0];
                s_given_names = (PBString)officer_row[1];
                if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
                    // Null parts become empty strings so the concatenation below does not give a
                    // null name.
                    if (PBSystemFunctions.IsNull(s_surname)) {
                        s_surname = new PBString("");
                    }
                    if (PBSystemFunctions.IsNull(s_given_names)) {
                        s_given_names = new PBString("");
                    }
                    // Trim removes the joining space when either part is empty, e.g. given names
                    // "" and surname "Smith" give "Smith", not " Smith".
                    s_officer_name = PBSystemFunctions.Trim(s_given_names + new PBString(" ") + s_surname);
                    lstr_action_details.action_officer_name = s_officer_name;
                }
                // Each name lookup is skipped for a null or empty code, and its field is set only
                // when the select succeeds, so a missing lookup row leaves the name at its
                // default.
                if (!(PBSystemFunctions.IsNull(s_priority_code) | s_priority_code == new PBString(""))) {
                    IPBValue[] priority_row = new IPBValue[] {s_priority};
                    // The priority name is taken from sr_priority_codes by exact code.
                    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select priority_name     from sr_priority_codes    where priority_code = ", " "}, new IPBValue[] {s_priority_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {s_priority_code}, priority_row, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                    s_priority = (PBString)priority_row[0];
                    if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
                        // When the code has no row in sr_priority_codes, priority stays at its
                        // default while priority_code still holds the code.
                        lstr_action_details.priority = s_priority;
                    }
                }
                if (!(PBSystemFunctions.IsNull(s_div_code) | s_div_code == new PBString(""))) {
                    IPBValue[] division_row = new IPBValue[] {s_div_name};
                    // Division names come from sr_div_codes by div_code alone.
                    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select div_name     from sr_div_codes    where div_code = ", " "}, new IPBValue[] {s_div_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {s_div_code}, division_row, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                    s_div_name = (PBString)division_row[0];
                    if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
                        lstr_action_details.division_name = s_div_name;
                    }
                }
                // Department codes are unique only within a division, so the lookup needs both
                // codes and is skipped when either one is missing.
                if (!(PBSystemFunctions.IsNull(s_dep_code) | s_dep_code == new PBString("")) & !(PBSystemFunctions.IsNull(s_div_code) | s_div_code == new PBString(""))) {
                    IPBValue[] department_row = new IPBValue[] {s_dep_name};
                    // Both codes are bound in this order, div_code first, to match the two
                    // placeholders of the statement.
                    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select dep_name     from sr_dep_codes    where div_code = ", "    and dep_code = ", " "}, new IPBValue[] {s_div_code, s_dep_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {s_div_code, s_dep_code}, department_row, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                    s_dep_name = (PBString)department_row[0];
                    if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
                        lstr_action_details.department_name = s_dep_name;
                    }
                }
                if (!(PBSystemFunctions.IsNull(s_outcome_code) | s_outcome_code == new PBString(""))) {
                    IPBValue[] outcome_row = new IPBValue[] {s_outcome_name};
                    // Outcome names come from view_sr_actn_comp, matched on action_code with the
                    // action's outcome code.
                    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select action_name     from view_sr_actn_comp    where action_code = ", " "}, new IPBValue[] {s_outcome_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {s_outcome_code}, outcome_row, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                    s_outcome_name = (PBString)outcome_row[0];
                    if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
                        // For a finalised action the closer's name is appended to the outcome
                        // name, e.g. outcome "Completed" closed by officer "J Brown" gives
                        // "Completed by J Brown".
                        if (s_finalised_ind == new PBString("Y")) {
                            // The closer code comes from f_rs_who_closed_act for this action id,
                            // not from a column read above.
                            s_who_close_code = c__f_rs_who_closed_act.f_rs_who_closed_act(action_id);
                            if (s_who_close_code == new PBString("")) {
                                s_who_close_code = new PBString("");
                            } else if (!(PBSystemFunctions.Upper(s_who_close_code) == new PBString("ENGINE"))) {
                                // The suffix starts with a space, so appending it needs no
                                // separator, e.g. "Completed" + " by J Brown".
                                s_who_close_code = new PBString(" by ") + c__f_rs_get_officer_name.f_rs_get_officer_name(s_who_close_code);
                            } else {
                                s_who_close_code = new PBString("");
                            }
                        } else {
                            // A non-finalised action gets no suffix, even when f_rs_who_closed_act
                            // could return a closer.
                            s_who_close_code = new PBString("");
                        }
                        // outcome_name is set only when the outcome select succeeded; otherwise it
                        // keeps its default, with or without a closer.
                        lstr_action_details.outcome_name = s_outcome_name + s_who_close_code;
                    }
                }
                if (!(PBSystemFunctions.IsNull(s_assign_code) | s_assign_code == new PBString(""))) {
                    IPBValue[] assign_row = new IPBValue[] {s_assign_name};
                    // The reason name comes from view_sr_actn_reqd, matched on assign_code with
                    // the reason_assigned value.
                    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select assign_name     from view_sr_actn_reqd    where assign_code = ", " "}, new IPBValue[] {s_assign_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {s_assign_code}, assign_row, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                    s_assign_name = (PBString)assign_row[0];
                    if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
                        lstr_action_details.reason_assigned_name = s_assign_name;
                    }
                }
                // Status names are looked up only for a non-empty status code, in sr_status_types.
                if (!(PBSystemFunctions.IsNull(s_status_code) | s_status_code == new PBString(""))) {
                    IPBValue[] status_row = new IPBValue[] {s_status_text};
                    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select status_name     from sr_status_types    where status_code = ", " "}, new IPBValue[] {s_status_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {s_status_code}, status_row, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                    s_status_text = (PBString)status_row[0];
                    if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
                        lstr_action_details.status = s_status_text;
                    }
                }
                // The notes are Base64 encoded before they go into the reply, so their characters
                // arrive unchanged.
                s_comments = c__f_get_action_notes.f_get_action_notes(action_id);
                lstr_action_details.action_comments = c__f_encode_base64_string.f_encode_base64_string(s_comments);
                // pb_audit keys records by a string, so the action id is converted to text for the
                // second count.
                s_this_emp_code = PBSystemFunctions.String(action_id);
                IPBValue[] event_count_row = new IPBValue[] {i_audit_cnt01};
                // Event rows for actions have key_class 'A'; this count and the pb_audit count are
                // added to give audit_count.
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select count (*)    from sr_event_det    where key_id = ", "    and key_class = 'A' "}, new IPBValue[] {action_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {action_id}, event_count_row, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
                i_audit_cnt01 = (PBLong)event_count_row[0];
                IPBValue[] audit_count_row = new IPBValue[] {i_audit_cnt02};
                // The entity is compared in upper case, so "Action" and "action" rows are counted
                // too.
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select count (*)    from pb_audit    where record_key = ", "    and upper (entity)= 'ACTION' "}, new IPBValue[] {s_this_emp_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {s_this_emp_code}, audit_count_row, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
                i_audit_cnt02 = (PBLong)audit_count_row[0];
                // A failed count leaves its slot at its starting value before the two counts are
                // added.
                i_temp02 = i_audit_cnt01 + i_audit_cnt02;
                lstr_action_details.audit_count = i_temp02;
            }
        }
        // The connection is dropped only when the login message does not contain "database"; when
        // the login itself reported a database problem, there is no disconnect.
        i_temp01 = PBSystemFunctions.Pos(s_invalidvalue, new PBString("database"));
        if (i_temp01 == new PBInt(0)) {
            // Stop ends the connection of the application's sqlca, the same object that every
            // select in this method used, so it comes after the last select.
            PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        // The object is returned in every case: on a failed login with only status and message, on
        // a missing action row with no action fields, and otherwise fully filled.
        return lstr_action_details;
    }
}
