/*
 * Returns the actions assigned to one officer whose finalised_ind is a non-null value other than
 * 'Y', provided the caller's login is valid, and fills each action with lookup names and a
 * base64-encoded comment history. Credentials go through f_check_login first, and only a validated
 * login opens a second transaction, l_trans, which copies its connection settings from the
 * application's sqlca. The officer check and the outer action cursor run on sqlca, while every
 * per-row lookup and the nested comment cursor run on l_trans. That split keeps the outer loop's
 * SQLCode intact while each row is being filled. A single reused c__action_details is filled per
 * row and cloned into the result array. At the end l_trans is stopped, and sqlca is stopped unless
 * the login message contains "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_traveller : PBNonVisualObject
{
    /// <summary>
    /// The return value always comes back as an instance, never null. On a failed login or an
    /// unknown officer code, ws_status and ws_message describe the failure and action_det stays
    /// empty. On success, action_det holds one entry per fetched row. The counter ll_count tracks
    /// how many rows were added.
    /// </summary>
    [PBFunction("ws_get_officer_actions", PBModifier.Blank, PBFunctionType.Function)]
    public virtual c__officer_action_sum ws_get_officer_actions(PBString user_id, PBString password, PBString officer_code)
    {
        // The locals act as host variables for the embedded SQL calls below. Each select or fetch
        // seeds its value array from them and then reads the array back into them. l_result is the
        // object returned on every path.
        PBLong ll_status = PBLong.DefaultValue; PBLong ll_count = PBLong.DefaultValue; PBLong ll_pos = PBLong.DefaultValue; PBLong ll_request_id = PBLong.DefaultValue; PBLong ll_position_no = PBLong.DefaultValue; PBLong ll_after_pos_no = PBLong.DefaultValue; PBLong ll_action_id = PBLong.DefaultValue; PBLong ll_comment_sqlcode = PBLong.DefaultValue; PBString ls_responsible_code = PBString.DefaultValue; PBString ls_surname = PBString.DefaultValue; PBString ls_div_code = PBString.DefaultValue; PBString ls_dep_code = PBString.DefaultValue; PBString ls_message = PBString.DefaultValue; PBString ls_comments = PBString.DefaultValue; PBString ls_formatted = PBString.DefaultValue; PBString ls_given_names = PBString.DefaultValue; PBString ls_comment_officer = PBString.DefaultValue; PBString ls_comment_txt = PBString.DefaultValue; PBString ls_comment_surname = PBString.DefaultValue; PBString ls_comment_given_names = PBString.DefaultValue; PBString ls_officer_code = PBString.DefaultValue; PBString ls_outcome_code = PBString.DefaultValue; PBString ls_reason_assigned = PBString.DefaultValue; PBString ls_status_code = PBString.DefaultValue; PBString ls_finalised_ind = PBString.DefaultValue; PBString ls_in_time_ind = PBString.DefaultValue; PBString ls_priority_code = PBString.DefaultValue; PBString ls_skip_time_taken = PBString.DefaultValue; PBString ls_change_booked_date = PBString.DefaultValue; PBString ls_change_action_reqd = PBString.DefaultValue; PBString ls_change_action_officer = PBString.DefaultValue; PBString ls_change_priority = PBString.DefaultValue; PBString ls_escalated_ind = PBString.DefaultValue; PBString ls_action_format = PBString.DefaultValue; PBString ls_officer_name = PBString.DefaultValue; PBString ls_div_name = PBString.DefaultValue; PBString ls_dep_name = PBString.DefaultValue; PBString ls_priority_name = PBString.DefaultValue; PBString ls_outcome_name = PBString.DefaultValue; PBString ls_assign_name = PBString.DefaultValue; PBString ls_status_name = PBString.DefaultValue; PBString ls_service_code = PBString.DefaultValue; PBString ls_request_code = PBString.DefaultValue; PBString ls_function_code = PBString.DefaultValue; PBString ls_service_name = PBString.DefaultValue; PBString ls_request_name = PBString.DefaultValue; PBString ls_function_name = PBString.DefaultValue; PBString ls_key_code = PBString.DefaultValue; PBBoolean lb_validated = PBBoolean.DefaultValue; PBDate ld_key_date = PBDate.DefaultValue; PBTime lt_key_time = PBTime.DefaultValue; PBDateTime ldt_key_date = PBDateTime.DefaultValue; PBDateTime ldt_key_time = PBDateTime.DefaultValue; PBDateTime ldt_assign_time = PBDateTime.DefaultValue; PBDateTime ldt_outcome_time = PBDateTime.DefaultValue; PBDateTime ldt_booked_time = PBDateTime.DefaultValue; c__officer_action_sum l_result = (c__officer_action_sum)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__officer_action_sum));
        // This one l_action instance is reused for every fetched row. Per-row fields must
        // therefore be reset or overwritten before it is cloned into the result.
        c__action_details l_action = (c__action_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_details));
        c__login_result l_login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        // The login result is cloned, and its validated flag, status and message are copied into
        // locals. ls_message is also consulted by the disconnect check at the end of the method. A
        // false validated flag skips all database work.
        PBTransaction l_trans = null; DBCursor l_action_cursor = null; DBCursor l_comment_cursor = null; l_login = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password)); lb_validated = l_login.validated; ll_status = l_login.ws_status; ls_message = l_login.ws_message; if((bool)( lb_validated == new PBBoolean(false) ))
        {
            // The caller receives the login status and message unchanged, and action_det has no
            // entries.
            l_result.ws_status = ll_status; l_result.ws_message = ls_message;
        }
        else
        {
            // l_trans takes DBMS, Database, ServerName and DBParm from sqlca before PBSQL.Start
            // connects it. The lookups inside the action loop need this separate transaction so
            // that they do not reset sqlca.SQLCode, which decides when the outer loop stops.
            l_trans = (PBTransaction)CreateInstance(typeof(PBTransaction)); l_trans.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS; l_trans.Database = c__traveller.GetCurrentApplication().sqlca.Database; l_trans.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName; l_trans.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm; PBSQL.Start(PBSession.CurrentSession.rtthis, l_trans, (bool)c__traveller.GetCurrentApplication().FreeDBLibraries); IPBValue[] l_officer_values = new IPBValue[1]; l_officer_values[0] = ls_responsible_code;
            // This select runs on sqlca and serves only as an existence check. Its SQLCode alone
            // decides whether officer_code is accepted.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]
            {
                @"select responsible_code " +
                @"    from sr_responsible" +
                @"    where responsible_code = ",
                @"    order by surname,given_names "
            }, new IPBValue[]
            {
                officer_code
            }), new DBOutputVarInfo[]
            {
                new DBOutputVarInfo(false)
            }), new IPBValue[]
            {
                officer_code
            }, l_officer_values, new PBDataType[]
            {
                PBDataType.String
            }, c__traveller.GetCurrentApplication().sqlca); ls_responsible_code = (PBString)l_officer_values[0];
            // Any nonzero SQLCode counts as "Invalid Officer Code", whether no row matched or the
            // select failed, and the method returns status -1.
            if((bool)( c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBInt)0 ))
            {
                // This exit stops l_trans and repeats the final check that may call PBSQL.Stop
                // before it returns.
                l_result.ws_message = new PBString("Invalid Officer Code"); l_result.ws_status = new PBInt(-1); PBSQL.Stop(PBSession.CurrentSession.rtthis, l_trans); ll_pos = PBSystemFunctions.Pos(ls_message, new PBString("database")); if((bool)( ll_pos == (PBInt)0 )) { PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca); } return l_result;
            }
            // ll_count starts at 0. It grows by one only for rows that fetch with SQLCode 0, so it
            // matches the number of entries placed in action_det.
            ll_count = new PBInt(0); string ls_action_cursor_name = "__DBVARPrefix_c6";
            // The action cursor runs on sqlca and binds officer_code into the where clause. It has
            // no ORDER BY, so action_det follows the row order the database returns. Its 23
            // columns must stay in step with the fetch below.
            l_action_cursor = new DBCursor(ls_action_cursor_name, new String[]
            {
                @"   select action_id,request_id,responsible_code,assign_time,outcome_time,booked_time,position_no,after_pos_no,   outcome_code,reason_assigned,status_code,finalised_ind,in_time_ind,priority_code,   skip_time_taken,change_booked_date,change_action_reqd,change_action_officer,change_priority,   div_code,dep_code,escalated_ind,action_format" +
                @"    from sr_assigned_to" +
                @"    where responsible_code = ",
                @" and finalised_ind <> 'Y' "
            }, new IPBValue[]
            {
                officer_code
            }, c__traveller.GetCurrentApplication().sqlca);
            // If construction produced no cursor object, the identical definition is built a
            // second time before Open.
            if((ReferenceEquals(l_action_cursor, null)))
            {
                string ls_action_cursor_retry = "__DBVARPrefix_c6";
                l_action_cursor = new DBCursor(ls_action_cursor_retry, new String[]
                {
                    @"   select action_id,request_id,responsible_code,assign_time,outcome_time,booked_time,position_no,after_pos_no,   outcome_code,reason_assigned,status_code,finalised_ind,in_time_ind,priority_code,   skip_time_taken,change_booked_date,change_action_reqd,change_action_officer,change_priority,   div_code,dep_code,escalated_ind,action_format" +
                    @"    from sr_assigned_to" +
                    @"    where responsible_code = ",
                    @" and finalised_ind <> 'Y' "
                }, new IPBValue[]
                {
                    officer_code
                }, c__traveller.GetCurrentApplication().sqlca);
            }
            // Because this is a do/while, the first fetch happens before any SQLCode test. The
            // loop ends once a fetch on sqlca leaves a nonzero SQLCode, either at end of rows or
            // on error.
            PBSQL.Open(PBSession.CurrentSession.rtthis, l_action_cursor); do
            {
                // Array slot n maps to the nth selected column, the nth DBOutputVarInfo and the
                // nth PBDataType. Adding or reordering a column means changing the select, this
                // array size, both lists and the unpacking together.
                IPBValue[] l_action_values = new IPBValue[23]; l_action_values[0] = ll_action_id; l_action_values[1] = ll_request_id; l_action_values[2] = ls_officer_code; l_action_values[3] = ldt_assign_time; l_action_values[4] = ldt_outcome_time; l_action_values[5] = ldt_booked_time; l_action_values[6] = ll_position_no; l_action_values[7] = ll_after_pos_no; l_action_values[8] = ls_outcome_code; l_action_values[9] = ls_reason_assigned; l_action_values[10] = ls_status_code; l_action_values[11] = ls_finalised_ind; l_action_values[12] = ls_in_time_ind; l_action_values[13] = ls_priority_code; l_action_values[14] = ls_skip_time_taken; l_action_values[15] = ls_change_booked_date; l_action_values[16] = ls_change_action_reqd; l_action_values[17] = ls_change_action_officer; l_action_values[18] = ls_change_priority; l_action_values[19] = ls_div_code; l_action_values[20] = ls_dep_code; l_action_values[21] = ls_escalated_ind; l_action_values[22] = ls_action_format;
                // The fetched values are unpacked on every pass. Only a fetch with SQLCode 0
                // builds an action, and any other code skips the body, so no row is added on the
                // final failed fetch.
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, l_action_cursor, new DBStatement(new DBOutputVarInfo[]
                {
                    new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)
                }, DBFetchDirection.Next), new PBDataType[]
                {
                    PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime, PBDataType.DateTime, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String
                }, l_action_values); ll_action_id = (PBLong)l_action_values[0]; ll_request_id = (PBLong)l_action_values[1]; ls_officer_code = (PBString)l_action_values[2]; ldt_assign_time = (PBDateTime)l_action_values[3]; ldt_outcome_time = (PBDateTime)l_action_values[4]; ldt_booked_time = (PBDateTime)l_action_values[5]; ll_position_no = (PBLong)l_action_values[6]; ll_after_pos_no = (PBLong)l_action_values[7]; ls_outcome_code = (PBString)l_action_values[8]; ls_reason_assigned = (PBString)l_action_values[9]; ls_status_code = (PBString)l_action_values[10]; ls_finalised_ind = (PBString)l_action_values[11]; ls_in_time_ind = (PBString)l_action_values[12]; ls_priority_code = (PBString)l_action_values[13]; ls_skip_time_taken = (PBString)l_action_values[14]; ls_change_booked_date = (PBString)l_action_values[15]; ls_change_action_reqd = (PBString)l_action_values[16]; ls_change_action_officer = (PBString)l_action_values[17]; ls_change_priority = (PBString)l_action_values[18]; ls_div_code = (PBString)l_action_values[19]; ls_dep_code = (PBString)l_action_values[20]; ls_escalated_ind = (PBString)l_action_values[21]; ls_action_format = (PBString)l_action_values[22]; if((bool)( c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBInt)0 ))
                {
                    // The raw columns are copied onto l_action, with booked_time becoming
                    // due_datetime and change_booked_date becoming change_due_date. l_name_values
                    // is seeded for the officer-name select that follows.
                    ll_count = (PBLong)(ll_count + (PBInt)1); l_action.action_id = ll_action_id; l_action.request_id = ll_request_id; l_action.action_officer_code = ls_officer_code; l_action.outcome_code = ls_outcome_code; l_action.reason_assigned = ls_reason_assigned; l_action.assign_datetime = ldt_assign_time; l_action.outcome_datetime = ldt_outcome_time; l_action.due_datetime = ldt_booked_time; l_action.finalised_ind = ls_finalised_ind; l_action.status_code = ls_status_code; l_action.priority_code = ls_priority_code; l_action.position_no = ll_position_no; l_action.after_pos_no = ll_after_pos_no; l_action.in_time_ind = ls_in_time_ind; l_action.division_code = ls_div_code; l_action.department_code = ls_dep_code; l_action.change_due_date = ls_change_booked_date; l_action.change_action_reqd = ls_change_action_reqd; l_action.change_action_officer = ls_change_action_officer; l_action.change_priority = ls_change_priority; l_action.skip_time_taken = ls_skip_time_taken; l_action.action_format = ls_action_format; IPBValue[] l_name_values = new IPBValue[2]; l_name_values[0] = ls_surname; l_name_values[1] = ls_given_names;
                    // All ten derived name fields are blanked at the start of each row. Without
                    // this, a lookup that is skipped or fails would leave the previous row's name
                    // on the reused l_action.
                    l_action.action_officer_name = new PBString(""); l_action.priority = new PBString(""); l_action.division_name = new PBString(""); l_action.department_name = new PBString(""); l_action.outcome_name = new PBString(""); l_action.reason_assigned_name = new PBString(""); l_action.status = new PBString(""); l_action.service_name = new PBString(""); l_action.request_name = new PBString(""); l_action.function_name = new PBString("");
                    // This looks up the action officer's name on l_trans. A row with no match
                    // leaves action_officer_name empty for this pass.
                    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]
                    {
                        @"select surname,given_names " +
                        @"    from sr_responsible" +
                        @"    where responsible_code = ", @" "
                    }, new IPBValue[]
                    {
                        ls_officer_code
                    }), new DBOutputVarInfo[]
                    {
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false)
                    }), new IPBValue[]
                    {
                        ls_officer_code
                    }, l_name_values, new PBDataType[]
                    {
                        PBDataType.String, PBDataType.String
                    }, l_trans); ls_surname = (PBString)l_name_values[0]; ls_given_names = (PBString)l_name_values[1]; if((bool)( l_trans.SQLCode == (PBInt)0 ))
                    {
                        // Null name parts become empty strings first, because concatenating a null
                        // PowerBuilder string gives null. Trim then removes the spare space. For
                        // example, given "Ann" and a null surname give "Ann " before trimming,
                        // which becomes "Ann".
                        if((bool)( PBSystemFunctions.IsNull(ls_surname) )) { ls_surname = new PBString(""); } if((bool)( PBSystemFunctions.IsNull(ls_given_names) )) { ls_given_names = new PBString(""); } ls_officer_name = PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname); l_action.action_officer_name = ls_officer_name;
                    }
                    // A code that is null or empty skips the lookup, so the field keeps the empty
                    // string set above. The same pattern guards each of the lookups that follow.
                    if((bool)( !(PBSystemFunctions.IsNull(ls_priority_code) | ls_priority_code == new PBString("")) ))
                    {
                        IPBValue[] l_priority_values = new IPBValue[1]; l_priority_values[0] = ls_priority_name;
                        // The priority name is copied to l_action only when this select on l_trans
                        // returns SQLCode 0.
                        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]
                        {
                            @"select priority_name " +
                            @"    from sr_priority_codes" +
                            @"    where priority_code = ", @" "
                        }, new IPBValue[]
                        {
                            ls_priority_code
                        }), new DBOutputVarInfo[]
                        {
                            new DBOutputVarInfo(false)
                        }), new IPBValue[]
                        {
                            ls_priority_code
                        }, l_priority_values, new PBDataType[]
                        {
                            PBDataType.String
                        }, l_trans); ls_priority_name = (PBString)l_priority_values[0]; if((bool)( l_trans.SQLCode == (PBInt)0 )) { l_action.priority = ls_priority_name; }
                    }
                    // The division name is looked up by div_code alone and is set only on SQLCode
                    // 0.
                    if((bool)( !(PBSystemFunctions.IsNull(ls_div_code) | ls_div_code == new PBString("")) ))
                    {
                        IPBValue[] l_div_values = new IPBValue[1]; l_div_values[0] = ls_div_name;
                        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]
                        {
                            @"select div_name " +
                            @"    from sr_div_codes" +
                            @"    where div_code = ", @" "
                        }, new IPBValue[]
                        {
                            ls_div_code
                        }), new DBOutputVarInfo[]
                        {
                            new DBOutputVarInfo(false)
                        }), new IPBValue[]
                        {
                            ls_div_code
                        }, l_div_values, new PBDataType[]
                        {
                            PBDataType.String
                        }, l_trans); ls_div_name = (PBString)l_div_values[0]; if((bool)( l_trans.SQLCode == (PBInt)0 )) { l_action.division_name = ls_div_name; }
                    }
                    // sr_dep_codes is keyed by both div_code and dep_code, so the department
                    // lookup runs only when both codes are non-empty. A dep_code without a
                    // div_code leaves department_name empty.
                    if((bool)( ( !(PBSystemFunctions.IsNull(ls_dep_code) | ls_dep_code == new PBString("")) & !(PBSystemFunctions.IsNull(ls_div_code) | ls_div_code == new PBString("")) ) ))
                    {
                        IPBValue[] l_dep_values = new IPBValue[1]; l_dep_values[0] = ls_dep_name;
                        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]
                        {
                            @"select dep_name " +
                            @"    from sr_dep_codes" +
                            @"    where div_code = ",
                            @"    and dep_code = ", @" "
                        }, new IPBValue[]
                        {
                            ls_div_code, ls_dep_code
                        }), new DBOutputVarInfo[]
                        {
                            new DBOutputVarInfo(false)
                        }), new IPBValue[]
                        {
                            ls_div_code, ls_dep_code
                        }, l_dep_values, new PBDataType[]
                        {
                            PBDataType.String
                        }, l_trans); ls_dep_name = (PBString)l_dep_values[0]; if((bool)( l_trans.SQLCode == (PBInt)0 )) { l_action.department_name = ls_dep_name; }
                    }
                    // The outcome name comes from view_sr_actn_comp, which matches outcome_code
                    // against action_code.
                    if((bool)( !(PBSystemFunctions.IsNull(ls_outcome_code) | ls_outcome_code == new PBString("")) ))
                    {
                        IPBValue[] l_outcome_values = new IPBValue[1]; l_outcome_values[0] = ls_outcome_name;
                        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]
                        {
                            @"select action_name " +
                            @"    from view_sr_actn_comp" +
                            @"    where action_code = ", @" "
                        }, new IPBValue[]
                        {
                            ls_outcome_code
                        }), new DBOutputVarInfo[]
                        {
                            new DBOutputVarInfo(false)
                        }), new IPBValue[]
                        {
                            ls_outcome_code
                        }, l_outcome_values, new PBDataType[]
                        {
                            PBDataType.String
                        }, l_trans); ls_outcome_name = (PBString)l_outcome_values[0]; if((bool)( l_trans.SQLCode == (PBInt)0 )) { l_action.outcome_name = ls_outcome_name; }
                    }
                    // The reason-assigned name comes from view_sr_actn_reqd, which matches
                    // reason_assigned against assign_code.
                    if((bool)( !(PBSystemFunctions.IsNull(ls_reason_assigned) | ls_reason_assigned == new PBString("")) ))
                    {
                        IPBValue[] l_assign_values = new IPBValue[1]; l_assign_values[0] = ls_assign_name;
                        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]
                        {
                            @"select assign_name " +
                            @"    from view_sr_actn_reqd" +
                            @"    where assign_code = ", @" "
                        }, new IPBValue[]
                        {
                            ls_reason_assigned
                        }), new DBOutputVarInfo[]
                        {
                            new DBOutputVarInfo(false)
                        }), new IPBValue[]
                        {
                            ls_reason_assigned
                        }, l_assign_values, new PBDataType[]
                        {
                            PBDataType.String
                        }, l_trans); ls_assign_name = (PBString)l_assign_values[0]; if((bool)( l_trans.SQLCode == (PBInt)0 )) { l_action.reason_assigned_name = ls_assign_name; }
                    }
                    // The status name is copied to l_action only when this select on l_trans
                    // returns SQLCode 0.
                    if((bool)( !(PBSystemFunctions.IsNull(ls_status_code) | ls_status_code == new PBString("")) ))
                    {
                        IPBValue[] l_status_values = new IPBValue[1]; l_status_values[0] = ls_status_name;
                        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]
                        {
                            @"select status_name " +
                            @"    from sr_status_types" +
                            @"    where status_code = ", @" "
                        }, new IPBValue[]
                        {
                            ls_status_code
                        }), new DBOutputVarInfo[]
                        {
                            new DBOutputVarInfo(false)
                        }), new IPBValue[]
                        {
                            ls_status_code
                        }, l_status_values, new PBDataType[]
                        {
                            PBDataType.String
                        }, l_trans); ls_status_name = (PBString)l_status_values[0]; if((bool)( l_trans.SQLCode == (PBInt)0 )) { l_action.status = ls_status_name; }
                    }
                    // The six service, request and function locals are cleared for each row so
                    // that the previous row's values cannot carry into this one.
                    ls_service_code = new PBString(""); ls_request_code = new PBString(""); ls_function_code = new PBString(""); ls_service_name = new PBString(""); ls_request_name = new PBString(""); ls_function_name = new PBString(""); IPBValue[] l_request_values = new IPBValue[3]; l_request_values[0] = ls_service_code; l_request_values[1] = ls_request_code; l_request_values[2] = ls_function_code;
                    // The request's service, request and function codes are read by request_id and
                    // copied onto l_action straight after the select. The service code then gates
                    // the chain of name lookups.
                    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]
                    {
                        @"select service_code,request_code,function_code " +
                        @"    from sr_requests" +
                        @"    where request_id = ", @" "
                    }, new IPBValue[]
                    {
                        ll_request_id
                    }), new DBOutputVarInfo[]
                    {
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)
                    }), new IPBValue[]
                    {
                        ll_request_id
                    }, l_request_values, new PBDataType[]
                    {
                        PBDataType.String, PBDataType.String, PBDataType.String
                    }, l_trans); ls_service_code = (PBString)l_request_values[0]; ls_request_code = (PBString)l_request_values[1]; ls_function_code = (PBString)l_request_values[2]; l_action.service_code = ls_service_code; l_action.request_code = ls_request_code; l_action.function_code = ls_function_code; if((bool)( !(PBSystemFunctions.IsNull(ls_service_code) | ls_service_code == new PBString("")) ))
                    {
                        IPBValue[] l_service_values = new IPBValue[1]; l_service_values[0] = ls_service_name;
                        // The name lookups form a chain. The service name needs a service code,
                        // the request name also needs a request code, and the function name needs
                        // all three codes. The request and function lookups use the same composite
                        // keys as their where clauses.
                        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]
                        {
                            @"select service_name " +
                            @"    from sr_service_types" +
                            @"    where service_code = ", @" "
                        }, new IPBValue[]
                        {
                            ls_service_code
                        }), new DBOutputVarInfo[]
                        {
                            new DBOutputVarInfo(false)
                        }), new IPBValue[]
                        {
                            ls_service_code
                        }, l_service_values, new PBDataType[]
                        {
                            PBDataType.String
                        }, l_trans); ls_service_name = (PBString)l_service_values[0]; if((bool)( !(PBSystemFunctions.IsNull(ls_request_code) | ls_request_code == new PBString("")) ))
                        {
                            IPBValue[] l_request_name_values = new IPBValue[1]; l_request_name_values[0] = ls_request_name;
                            // The request name is keyed by both service_code and request_code, and
                            // it is only attempted when request_code is non-empty.
                            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]
                            {
                                @"select request_name " +
                                @"    from sr_request_types" +
                                @"    where service_code = ", @"    and request_code = ", @" "
                            }, new IPBValue[]
                            {
                                ls_service_code, ls_request_code
                            }), new DBOutputVarInfo[]
                            {
                                new DBOutputVarInfo(false)
                            }), new IPBValue[]
                            {
                                ls_service_code, ls_request_code
                            }, l_request_name_values, new PBDataType[]
                            {
                                PBDataType.String
                            }, l_trans); ls_request_name = (PBString)l_request_name_values[0]; if((bool)( !(PBSystemFunctions.IsNull(ls_function_code) | ls_function_code == new PBString("")) ))
                            {
                                IPBValue[] l_function_values = new IPBValue[1]; l_function_values[0] = ls_function_name;
                                // The function name needs the full three-part key and is only
                                // attempted when function_code is non-empty.
                                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]
                                {
                                    @"select function_name " +
                                    @"    from sr_request_fncts" +
                                    @"    where service_code = ", @"    and request_code = ", @"    and function_code = ", @" "
                                }, new IPBValue[]
                                {
                                    ls_service_code, ls_request_code, ls_function_code
                                }), new DBOutputVarInfo[]
                                {
                                    new DBOutputVarInfo(false)
                                }), new IPBValue[]
                                {
                                    ls_service_code, ls_request_code, ls_function_code
                                }, l_function_values, new PBDataType[]
                                {
                                    PBDataType.String
                                }, l_trans); ls_function_name = (PBString)l_function_values[0];
                            }
                        }
                        // These three names are assigned only when a service code was present.
                        // Otherwise the fields stay empty.
                        l_action.service_name = ls_service_name; l_action.request_name = ls_request_name; l_action.function_name = ls_function_name;
                    }
                    // The comment history restarts empty for each action. key_code is the action
                    // id as a string, so action 4521 is matched as "4521".
                    ls_comments = new PBString(""); ls_key_code = PBSystemFunctions.String(ll_action_id); string ls_comment_cursor_name = "__DBVARPrefix_c7";
                    // The comment cursor runs on l_trans, which leaves the outer cursor on sqlca
                    // undisturbed. Its inner join to sr_responsible drops comments whose
                    // responsible_code has no matching officer row. Rows are read in ascending
                    // key_time order, so the history reads oldest first by time of day.
                    l_comment_cursor = new DBCursor(ls_comment_cursor_name, new String[]
                    {
                        @"   select sr_comments.key_date,sr_comments.key_time,sr_comments.responsible_code,sr_comments.comment_txt,sr_responsible.surname,sr_responsible.given_names" +
                        @"    from sr_comments,sr_responsible" +
                        @"    where sr_comments.responsible_code = sr_responsible.responsible_code" +
                        @"    and sr_comments.key_code = ", @"    and (sr_comments.key_class = 'Y' or sr_comments.key_class = 'A') " +
                        @"  order by sr_comments.key_time asc "
                    }, new IPBValue[]
                    {
                        ls_key_code
                    }, l_trans);
                    // If construction produced no cursor object, the same comment cursor is built
                    // once more before Open.
                    if((ReferenceEquals(l_comment_cursor, null)))
                    {
                        string ls_comment_cursor_retry = "__DBVARPrefix_c7";
                        l_comment_cursor = new DBCursor(ls_comment_cursor_retry, new String[]
                        {
                            @"   select sr_comments.key_date,sr_comments.key_time,sr_comments.responsible_code,sr_comments.comment_txt,sr_responsible.surname,sr_responsible.given_names" +
                            @"    from sr_comments,sr_responsible" +
                            @"    where sr_comments.responsible_code = sr_responsible.responsible_code" +
                            @"    and sr_comments.key_code = ", @"    and (sr_comments.key_class = 'Y' or sr_comments.key_class = 'A') " +
                            @"  order by sr_comments.key_time asc "
                        }, new IPBValue[]
                        {
                            ls_key_code
                        }, l_trans);
                    }
                    // ll_comment_sqlcode is seeded with 0 so the while loop is entered. It is then
                    // refreshed from l_trans after each fetch.
                    PBSQL.Open(PBSession.CurrentSession.rtthis, l_comment_cursor); ll_comment_sqlcode = new PBInt(0); while((bool)( ll_comment_sqlcode == (PBInt)0 ))
                    {
                        // The six slots follow the cursor's column order: key_date, key_time,
                        // responsible_code, comment_txt, surname and given_names.
                        IPBValue[] l_comment_values = new IPBValue[6]; l_comment_values[0] = ldt_key_date; l_comment_values[1] = ldt_key_time; l_comment_values[2] = ls_comment_officer; l_comment_values[3] = ls_comment_txt; l_comment_values[4] = ls_comment_surname; l_comment_values[5] = ls_comment_given_names;
                        // The fetch's SQLCode is copied into ll_comment_sqlcode. Any nonzero value
                        // ends the loop, whether it marks end of rows or an error.
                        PBSQL.Fetch(PBSession.CurrentSession.rtthis, l_comment_cursor, new DBStatement(new DBOutputVarInfo[]
                        {
                            new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)
                        }, DBFetchDirection.Next), new PBDataType[]
                        {
                            PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String
                        }, l_comment_values); ldt_key_date = (PBDateTime)l_comment_values[0]; ldt_key_time = (PBDateTime)l_comment_values[1]; ls_comment_officer = (PBString)l_comment_values[2]; ls_comment_txt = (PBString)l_comment_values[3]; ls_comment_surname = (PBString)l_comment_values[4]; ls_comment_given_names = (PBString)l_comment_values[5]; ll_comment_sqlcode = l_trans.SQLCode; if((bool)( ll_comment_sqlcode != (PBInt)0 ))
                        {
                            // The loop breaks before any formatting, so values left over from a
                            // failed fetch are never added to the history.
                            break;
                        }
                        // Each comment adds a header in the pattern "dd-mmm-yy @ hh:mm AM/PM by
                        // <given> <surname>", a CRLF, the comment text, and another CRLF. Date and
                        // time come from separate columns. Null name parts and a null comment text
                        // become empty strings so the entry is not nulled out. After the loop, the
                        // whole history is
                        // base64 encoded into action_comments, and a clone of l_action is stored
                        // in action_det at position ll_count. The clone is needed because the same
                        // l_action instance is refilled for every row.
                        ld_key_date = PBSystemFunctions.Date(ldt_key_date); ls_formatted = PBSystemFunctions.String(ld_key_date, new PBString("dd-mmm-yy")); ls_comments = ls_comments + ls_formatted; lt_key_time = PBSystemFunctions.Time(ldt_key_time); ls_formatted = PBSystemFunctions.String(lt_key_time, new PBString("hh:mm AM/PM")); ls_comments = ls_comments + new PBString(" @ ") + ls_formatted; if((bool)( PBSystemFunctions.IsNull(ls_comment_surname) )) { ls_comment_surname = new PBString(""); } if((bool)( PBSystemFunctions.IsNull(ls_comment_given_names) )) { ls_comment_given_names = new PBString(""); } if((bool)( PBSystemFunctions.IsNull(ls_comment_txt) )) { ls_comment_txt = new PBString(""); } ls_comments = ls_comments + new PBString(" by ") + ls_comment_given_names + new PBString(" ") + ls_comment_surname + new PBString("\r\n") + ls_comment_txt + new PBString("\r\n");
                    } PBSQL.Close(PBSession.CurrentSession.rtthis, l_comment_cursor); l_action.action_comments = c__f_encode_base64_string.f_encode_base64_string(ls_comments); ((PBArray)l_result.action_det)[l_result.action_det.Extend((int)ll_count)] = (c__action_details)PBSystemFunctions.PBClone(l_action);
                }
            } while((bool)!( c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBInt)0 )); PBSQL.Close(PBSession.CurrentSession.rtthis, l_action_cursor);
            // l_trans is stopped only after the action cursor has closed. By then every lookup and
            // comment cursor that used it has finished.
            PBSQL.Stop(PBSession.CurrentSession.rtthis, l_trans);
        }
        // Pos returns 0 when "database" does not occur in the login message, and only in that case
        // is sqlca stopped. For example, a message "Connected to database" gives a nonzero
        // position, so sqlca stays connected.
        ll_pos = PBSystemFunctions.Pos(ls_message, new PBString("database")); if((bool)( ll_pos == (PBInt)0 )) { PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca); } return l_result;
    }
}
