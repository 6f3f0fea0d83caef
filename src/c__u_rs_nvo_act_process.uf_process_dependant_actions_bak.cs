/*
 * Turns the dependant actions listed for a service request into assignment rows, one position at a
 * time. The method first reads system parameters and the matching service-area row. For each
 * position in the caller's arrays it loads an action template chosen by the position's M, F or R
 * code, picks a receiving officer and works out a response date. It then either writes an
 * sr_assigned_to row with its timer and completion code, or stops and hands the position back as
 * an ad hoc result. All database work uses the application's shared transaction object; the
 * SQLCode left by each statement steers the flow, and commits are issued explicitly after
 * AutoCommit is switched off.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__u_rs_nvo_act_process : PBNonVisualObject {
    /// <summary>
    /// Takes a request summary whose s_anums holds position numbers and whose s_array holds the
    /// matching action codes at the same indexes, plus request and action ids, service, request and
    /// function codes, an override flag, a provider and an area. Returns a new summary. It is fully
    /// filled with s_return "adhoc" when processing stops at a position that needs client
    /// notification or whose selector is K. Otherwise most fields keep their defaults, and s_return
    /// reads "Failed - " plus the database error text if an sr_assigned_to insert failed.
    /// </summary>
    [PBFunctionAttribute("uf_process_dependant_actions_bak", Sybase.PowerBuilder.PBModifier.Unknown, Sybase.PowerBuilder.PBFunctionType.UserDefined)]
    public virtual c__st_rs_req_sum uf_process_dependant_actions_bak(c__st_rs_req_sum a_param) {
        PBLong ll_anum = PBLong.DefaultValue;
        // Holds the SQLCode of the template lookup for the current position. A non-zero value
        // skips the position. The cursor fetch for selector O overwrites it later in the pass, but
        // it is not tested again after that.
        PBLong ll_RC = PBLong.DefaultValue;
        PBLong ll_request = PBLong.DefaultValue;
        PBLong ll_action = PBLong.DefaultValue;
        PBUnboundedLongArray lla_anums = new PBUnboundedLongArray();
        PBLong al_request_id = PBLong.DefaultValue;
        PBLong al_action_id = PBLong.DefaultValue;
        // Position number read from s_anums and narrowed to an int. It keys all three template
        // lookups and is returned as s_position on the ad hoc path.
        PBInt ll_position_no = PBInt.DefaultValue;
        // Receives the template's position_no column and is written as the new row's position_no,
        // so it can differ from the key used to find the template.
        PBInt i_num1 = PBInt.DefaultValue;
        PBInt i_resp_days = PBInt.DefaultValue;
        PBInt i_resp_hrs = PBInt.DefaultValue;
        PBInt li_zero = PBInt.DefaultValue;
        PBInt li_after_pos_no = PBInt.DefaultValue;
        // Receives in_id_no from the template. When non-zero, it names another position of the
        // same request whose sr_assigned_to row supplies the officer once the indicator becomes O.
        PBInt i_num2 = PBInt.DefaultValue;
        PBInt i_norm_days = PBInt.DefaultValue;
        PBInt i_norm_hrs = PBInt.DefaultValue;
        PBString ls_res_code = PBString.DefaultValue;
        PBString ls_def_priority = PBString.DefaultValue;
        PBString ls_status = PBString.DefaultValue;
        PBString ls_action_code = PBString.DefaultValue;
        PBString ls_action_officer = PBString.DefaultValue;
        PBString ls_responsible_code = PBString.DefaultValue;
        PBString ls_assign_code = PBString.DefaultValue;
        PBString ls_priority_code = PBString.DefaultValue;
        PBString ls_mail_notify = PBString.DefaultValue;
        PBString ls_include_sat = PBString.DefaultValue;
        PBString ls_include_sun = PBString.DefaultValue;
        PBString ls_include_hols = PBString.DefaultValue;
        PBString ls_include_shols = PBString.DefaultValue;
        PBString ls_formatted = PBString.DefaultValue;
        PBString ls_comments = PBString.DefaultValue;
        PBString ls_notify_client = PBString.DefaultValue;
        PBString ls_ack_code = PBString.DefaultValue;
        // Plays two roles: it selects how the receiving officer is found, through its copy in
        // ls_return, and it is passed to the response-day calculation together with the calendar
        // flags.
        PBString ls_weekend_ind = PBString.DefaultValue;
        PBString ls_cal_code = PBString.DefaultValue;
        PBString ls_blank_function = PBString.DefaultValue;
        PBString ls_space_function = PBString.DefaultValue;
        PBString ls_change_booked_date = PBString.DefaultValue;
        PBString ls_change_action_officer = PBString.DefaultValue;
        PBString ls_change_action_reqd = PBString.DefaultValue;
        PBString ls_change_priority = PBString.DefaultValue;
        PBString ls_prompt_time = PBString.DefaultValue;
        PBString ls_skip_time_taken = PBString.DefaultValue;
        PBString ls_no = PBString.DefaultValue;
        PBString ls_yes = PBString.DefaultValue;
        PBString ls_status_code = PBString.DefaultValue;
        PBString ls_outcome_code = PBString.DefaultValue;
        PBString ls_officer_type = PBString.DefaultValue;
        PBString ls_recv_resp = PBString.DefaultValue;
        PBString ls_assigned_resp = PBString.DefaultValue;
        PBString ls_reassign_to = PBString.DefaultValue;
        PBString ls_terminate_ind = PBString.DefaultValue;
        PBString ls_other_officer = PBString.DefaultValue;
        PBString ls_status_ind = PBString.DefaultValue;
        PBString ls_division_code = PBString.DefaultValue;
        PBString ls_department_code = PBString.DefaultValue;
        PBString ls_sa_include_sat = PBString.DefaultValue;
        PBString ls_sa_include_sun = PBString.DefaultValue;
        PBString ls_sa_include_hols = PBString.DefaultValue;
        PBString ls_sa_include_shols = PBString.DefaultValue;
        PBString ls_sa_cal_code = PBString.DefaultValue;
        PBString ls_sa_weekend_ind = PBString.DefaultValue;
        PBString ls_null = PBString.DefaultValue;
        PBString ls_db_type = PBString.DefaultValue;
        PBString ls_comp_function = PBString.DefaultValue;
        PBString ls_comp_service = PBString.DefaultValue;
        PBString ls_err_text = PBString.DefaultValue;
        PBString ls_priority_name = PBString.DefaultValue;
        PBUnboundedStringArray lsa_array = new PBUnboundedStringArray();
        PBString ls_service_code = PBString.DefaultValue;
        PBString ls_request_code = PBString.DefaultValue;
        PBString ls_function_code = PBString.DefaultValue;
        PBString ls_oride = PBString.DefaultValue;
        PBString ls_prov = PBString.DefaultValue;
        PBString ls_area = PBString.DefaultValue;
        PBString ls_surname = PBString.DefaultValue;
        PBString ls_given_names = PBString.DefaultValue;
        PBString ls_assigned_to = PBString.DefaultValue;
        PBString ls_dup_action = PBString.DefaultValue;
        PBString ls_resp_day = PBString.DefaultValue;
        // Copy of the weekend indicator taken before the officer choice. The choice tests this
        // copy, while ls_weekend_ind itself may later be replaced by the service-area value for
        // indicator C.
        PBString ls_return = PBString.DefaultValue;
        PBTime lt_fallback_time = PBTime.DefaultValue;
        PBTime lt_now = PBTime.DefaultValue;
        PBDate ld_resp_date = PBDate.DefaultValue;
        PBDate ld_today = PBDate.DefaultValue;
        PBDateTime ldt_resp = PBDateTime.DefaultValue;
        PBDateTime ldt_resp_date = PBDateTime.DefaultValue;
        PBDateTime ldt_today = PBDateTime.DefaultValue;
        PBDateTime ldt_now = PBDateTime.DefaultValue;
        PBDateTime ldt_null = PBDateTime.DefaultValue;
        // True only when the service-area lookup succeeded and returned a non-null action officer.
        // It gates both the C selector's preference for that officer and the use of the area's
        // normal response time.
        PBBoolean ib_assigned_to = PBBoolean.DefaultValue;
        // Set false once before the loop and set true only by a K selector. That sends the
        // position to the early-return branch, so no later position in the same call is reached.
        PBBoolean ib_reassigned = PBBoolean.DefaultValue;
        // Decimal zero with two places, written to amount_held, length_no and width_no of each
        // inserted row.
        PBDecimal ldec_zero = new PBDecimal(new decimal(0), 2);
        // The summary handed back to the caller, created through the session so it starts with
        // default field values. On the insert path only s_return is ever set.
        c__st_rs_req_sum lstr_return = (c__st_rs_req_sum)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_sum));
        // Cursor over sr_assigned_to, built only when the selector is O and closed in that same
        // branch.
        DBCursor cur_resp1 = null;

        // The arrays are copied into locals with AssignFrom. These copies are both read in the
        // loop and returned in s_anums and s_array on the ad hoc path.
        lsa_array.AssignFrom(a_param.s_array);
        lla_anums.AssignFrom(a_param.s_anums);
        al_request_id = a_param.s_request_id;
        al_action_id = a_param.s_action_id;
        ls_service_code = a_param.s_service;
        ls_request_code = a_param.s_request;
        ls_function_code = a_param.s_function;
        ls_oride = a_param.s_oride;
        ls_prov = a_param.s_prov;
        ls_area = a_param.s_area;
        // Initialised once here rather than per position; see the K selector below.
        ib_reassigned = new PBBoolean(false);

        // dbms_type from sr_parameters is read with no where clause, so the table is treated as
        // holding a single settings row. The value chooses the blank function code for the
        // completion-code lookup and is passed to the timer.
        IPBValue[] lva_db_type = new IPBValue[1] {
            ls_db_type
        };
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[1] { "select dbms_type     from sr_parameters " }, null), new DBOutputVarInfo[1] {
            new DBOutputVarInfo(false)
        }), null, lva_db_type, new PBDataType[1] {
            PBDataType.Char_
        }, c__traveller.GetCurrentApplication().sqlca);
        // Output values come back through the array, so each variable must be reassigned from it
        // after the select.
        ls_db_type = (PBString)lva_db_type[0];

        IPBValue[] lva_params = new IPBValue[2] {
            ls_res_code,
            ls_def_priority
        };
        // System-wide fallback officer and priority, used when a template and the service area
        // supply neither.
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[1] { "select responsible_code,priority_code     from sr_parameters " }, null), new DBOutputVarInfo[2] {
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false)
        }), null, lva_params, new PBDataType[2] {
            PBDataType.Char_,
            PBDataType.Char_
        }, c__traveller.GetCurrentApplication().sqlca);
        ls_res_code = (PBString)lva_params[0];
        ls_def_priority = (PBString)lva_params[1];

        // With override N, the function code used for the service-area and profile lookups is the
        // literal "*ALL*" instead of the caller's function code. ls_status is also passed to the
        // timer.
        if (ls_oride == new PBString("N")) {
            ls_status = new PBString("*ALL*");
        } else {
            ls_status = ls_function_code;
        }

        IPBValue[] lva_area = new IPBValue[9] {
            ls_action_officer,
            i_norm_days,
            i_norm_hrs,
            ls_sa_include_sat,
            ls_sa_include_sun,
            ls_sa_include_hols,
            ls_sa_include_shols,
            ls_sa_cal_code,
            ls_sa_weekend_ind
        };
        // Looks up the service area matching service, request, the chosen function code, area and
        // provider. Its action officer, normal response days and hours, and calendar flags can
        // override the template later.
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[6] { "select action_officer,norm_days,norm_hrs,inc_sat,inc_sun,inc_hols,inc_shols,cal_code,weekend_Ind     from sr_service_area    where service_code = ", "    and request_code = ", "    and function_code = ", "    and area_code = ", "    and provider_no = ", " " }, new IPBValue[5] {
            ls_service_code,
            ls_request_code,
            ls_status,
            ls_area,
            ls_prov
        }), new DBOutputVarInfo[9] {
            new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
            new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
            new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)
        }), new IPBValue[5] {
            ls_service_code,
            ls_request_code,
            ls_status,
            ls_area,
            ls_prov
        }, lva_area, new PBDataType[9] {
            PBDataType.Char_,
            PBDataType.Int_,
            PBDataType.Int_,
            PBDataType.Char_,
            PBDataType.Char_,
            PBDataType.Char_,
            PBDataType.Char_,
            PBDataType.Char_,
            PBDataType.Char_
        }, c__traveller.GetCurrentApplication().sqlca);
        ls_action_officer = (PBString)lva_area[0];
        i_norm_days = (PBInt)lva_area[1];
        i_norm_hrs = (PBInt)lva_area[2];
        ls_sa_include_sat = (PBString)lva_area[3];
        ls_sa_include_sun = (PBString)lva_area[4];
        ls_sa_include_hols = (PBString)lva_area[5];
        ls_sa_include_shols = (PBString)lva_area[6];
        ls_sa_cal_code = (PBString)lva_area[7];
        ls_sa_weekend_ind = (PBString)lva_area[8];
        // Any failure, including no matching row (SQLCode 100), or a null officer, leaves an empty
        // officer and clears ib_assigned_to. Later tests for an empty string then treat the area
        // as having no officer.
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0) | PBSystemFunctions.IsNull(ls_action_officer)) {
            ls_action_officer = new PBString("");
            ib_assigned_to = new PBBoolean(false);
        } else {
            ib_assigned_to = new PBBoolean(true);
        }

        // ls_null and ldt_null stay null and fill notified_via, serial_no and date_notified in the
        // insert.
        ls_null.SetNull();
        ldt_null.SetNull();
        li_zero = new PBInt(0);
        ldec_zero.AssignFrom(new PBDecimal(0));
        ls_no = new PBString("N");
        ls_yes = new PBString("Y");
        // Every inserted action starts as OPEN with outcome NORESPONSE; the outcome code also keys
        // the completion-code check.
        ls_status_code = new PBString("OPEN");
        ls_outcome_code = new PBString("NORESPONSE");

        // PowerBuilder arrays are 1-based, so an empty s_anums gives an upper bound of 0. The loop
        // is then skipped and the default summary is returned after only the initial lookups.
        if (PBSystemFunctions.UpperBound(lla_anums) > new PBInt(0)) {
            // The upper bound is re-evaluated on every pass, and the loop can end early through
            // the ad hoc return.
            for (ll_anum = new PBInt(1); ll_anum <= PBSystemFunctions.UpperBound(lla_anums); ll_anum += (PBLong)1) {
                // s_anums is read as longs, and the value is cast down to an int position number.
                ll_position_no = (PBInt)(PBLong)lla_anums[ll_anum];
                // None of the position variables are reset between iterations. An action code
                // other than M, F or R leaves the previous position's values in place. A lookup
                // that finds no row or fails skips the position.
                ll_RC = new PBLong(0);
                // The action code is read from s_array at the same index, so the two arrays are
                // treated as parallel.
                ls_action_code = (PBString)lsa_array[ll_anum];
                // M loads a template stored for this particular request id and position from
                // sr_req_manual_act. This select does not return comments, prompt_for_time or
                // skip_time_taken, so those keep whatever values they already held.
                if (ls_action_code == new PBString("M")) {
                    IPBValue[] lva_manual = new IPBValue[22] {
                        i_num1,
                        ls_assign_code,
                        ls_responsible_code,
                        ls_mail_notify,
                        ls_priority_code,
                        i_resp_days,
                        i_resp_hrs,
                        ls_include_sat,
                        ls_include_sun,
                        ls_include_hols,
                        ls_formatted,
                        ls_notify_client,
                        ls_ack_code,
                        ls_weekend_ind,
                        li_after_pos_no,
                        ls_include_shols,
                        ls_cal_code,
                        ls_change_booked_date,
                        ls_change_action_officer,
                        ls_change_action_reqd,
                        ls_change_priority,
                        i_num2
                    };
                    PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[3] { "select position_no,assign_code,responsible_code,mail_notify,priority_code,   response_days,response_hrs,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,weekend_ind,   after_pos_no,include_shols,cal_code,change_booked_date,change_action_officer,change_action_reqd,change_priority,in_id_no     from sr_req_manual_act    where request_id = ", "    and position_no = ", " " }, new IPBValue[2] {
                        al_request_id,
                        ll_position_no
                    }), new DBOutputVarInfo[22] {
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false)
                    }), new IPBValue[2] {
                        al_request_id,
                        ll_position_no
                    }, lva_manual, new PBDataType[22] {
                        PBDataType.Int_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Int_,
                        PBDataType.Int_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Int_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Int_
                    }, c__traveller.GetCurrentApplication().sqlca);
                    i_num1 = (PBInt)lva_manual[0];
                    ls_assign_code = (PBString)lva_manual[1];
                    ls_responsible_code = (PBString)lva_manual[2];
                    ls_mail_notify = (PBString)lva_manual[3];
                    ls_priority_code = (PBString)lva_manual[4];
                    i_resp_days = (PBInt)lva_manual[5];
                    i_resp_hrs = (PBInt)lva_manual[6];
                    ls_include_sat = (PBString)lva_manual[7];
                    ls_include_sun = (PBString)lva_manual[8];
                    ls_include_hols = (PBString)lva_manual[9];
                    ls_formatted = (PBString)lva_manual[10];
                    ls_notify_client = (PBString)lva_manual[11];
                    ls_ack_code = (PBString)lva_manual[12];
                    ls_weekend_ind = (PBString)lva_manual[13];
                    li_after_pos_no = (PBInt)lva_manual[14];
                    ls_include_shols = (PBString)lva_manual[15];
                    ls_cal_code = (PBString)lva_manual[16];
                    ls_change_booked_date = (PBString)lva_manual[17];
                    ls_change_action_officer = (PBString)lva_manual[18];
                    ls_change_action_reqd = (PBString)lva_manual[19];
                    ls_change_priority = (PBString)lva_manual[20];
                    i_num2 = (PBInt)lva_manual[21];
                    // The SQLCode is recorded so a missing row (100) or an error (-1) skips this
                    // position at the check below.
                    ll_RC = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                }

                // F loads the profile template for this service, request and function code (or
                // "*ALL*" under override N) at this position.
                if (ls_action_code == new PBString("F")) {
                    IPBValue[] lva_profile = new IPBValue[26] {
                        i_num1,
                        ls_assign_code,
                        ls_responsible_code,
                        ls_comments,
                        ls_mail_notify,
                        ls_priority_code,
                        i_resp_days,
                        i_resp_hrs,
                        ls_include_sat,
                        ls_include_sun,
                        ls_include_hols,
                        ls_formatted,
                        ls_notify_client,
                        ls_ack_code,
                        ls_comments,
                        ls_weekend_ind,
                        li_after_pos_no,
                        ls_include_shols,
                        ls_cal_code,
                        ls_change_booked_date,
                        ls_change_action_officer,
                        ls_change_action_reqd,
                        ls_change_priority,
                        i_num2,
                        ls_prompt_time,
                        ls_skip_time_taken
                    };
                    // comments appears twice in the select list. Both outputs land in ls_comments
                    // and carry the same column value.
                    PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[5] { "select position_no,assign_code,responsible_code,comments,mail_notify,priority_code,   response_days,response_hrs,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,comments,weekend_ind,   after_pos_no,include_shols,cal_code,change_booked_date,change_action_officer,change_action_reqd,change_priority,in_id_no,   prompt_for_time,skip_time_taken     from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and position_no = ", " " }, new IPBValue[4] {
                        ls_service_code,
                        ls_request_code,
                        ls_status,
                        ll_position_no
                    }), new DBOutputVarInfo[26] {
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false)
                    }), new IPBValue[4] {
                        ls_service_code,
                        ls_request_code,
                        ls_status,
                        ll_position_no
                    }, lva_profile, new PBDataType[26] {
                        PBDataType.Int_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Int_,
                        PBDataType.Int_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Int_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Int_,
                        PBDataType.Char_,
                        PBDataType.Char_
                    }, c__traveller.GetCurrentApplication().sqlca);
                    i_num1 = (PBInt)lva_profile[0];
                    ls_assign_code = (PBString)lva_profile[1];
                    ls_responsible_code = (PBString)lva_profile[2];
                    ls_comments = (PBString)lva_profile[3];
                    ls_mail_notify = (PBString)lva_profile[4];
                    ls_priority_code = (PBString)lva_profile[5];
                    i_resp_days = (PBInt)lva_profile[6];
                    i_resp_hrs = (PBInt)lva_profile[7];
                    ls_include_sat = (PBString)lva_profile[8];
                    ls_include_sun = (PBString)lva_profile[9];
                    ls_include_hols = (PBString)lva_profile[10];
                    ls_formatted = (PBString)lva_profile[11];
                    ls_notify_client = (PBString)lva_profile[12];
                    ls_ack_code = (PBString)lva_profile[13];
                    ls_comments = (PBString)lva_profile[14];
                    ls_weekend_ind = (PBString)lva_profile[15];
                    li_after_pos_no = (PBInt)lva_profile[16];
                    ls_include_shols = (PBString)lva_profile[17];
                    ls_cal_code = (PBString)lva_profile[18];
                    ls_change_booked_date = (PBString)lva_profile[19];
                    ls_change_action_officer = (PBString)lva_profile[20];
                    ls_change_action_reqd = (PBString)lva_profile[21];
                    ls_change_priority = (PBString)lva_profile[22];
                    i_num2 = (PBInt)lva_profile[23];
                    ls_prompt_time = (PBString)lva_profile[24];
                    ls_skip_time_taken = (PBString)lva_profile[25];
                    ll_RC = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                }

                // R loads the profile row not tied to a function, matching either an empty or a
                // single-space function_code for this service, request and position.
                if (ls_action_code == new PBString("R")) {
                    ls_blank_function = new PBString("");
                    ls_space_function = new PBString(" ");

                    IPBValue[] lva_default = new IPBValue[26] {
                        i_num1,
                        ls_assign_code,
                        ls_responsible_code,
                        ls_comments,
                        ls_mail_notify,
                        ls_priority_code,
                        i_resp_days,
                        i_resp_hrs,
                        ls_include_sat,
                        ls_include_sun,
                        ls_include_hols,
                        ls_formatted,
                        ls_notify_client,
                        ls_ack_code,
                        ls_comments,
                        ls_weekend_ind,
                        li_after_pos_no,
                        ls_include_shols,
                        ls_cal_code,
                        ls_change_booked_date,
                        ls_change_action_officer,
                        ls_change_action_reqd,
                        ls_change_priority,
                        i_num2,
                        ls_prompt_time,
                        ls_skip_time_taken
                    };
                    PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[6] { "select position_no,assign_code,responsible_code,comments,mail_notify,priority_code,   response_days,response_hrs,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,comments,weekend_ind,   after_pos_no,include_shols,cal_code,change_booked_date,change_action_officer,change_action_reqd,change_priority,in_id_no,   prompt_for_time,skip_time_taken     from sr_req_profile    where service_code = ", "    and request_code = ", "    and (function_code = ", " or function_code = ", ")   and position_no = ", " " }, new IPBValue[5] {
                        ls_service_code,
                        ls_request_code,
                        ls_blank_function,
                        ls_space_function,
                        ll_position_no
                    }), new DBOutputVarInfo[26] {
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false)
                    }), new IPBValue[5] {
                        ls_service_code,
                        ls_request_code,
                        ls_blank_function,
                        ls_space_function,
                        ll_position_no
                    }, lva_default, new PBDataType[26] {
                        PBDataType.Int_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Int_,
                        PBDataType.Int_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Int_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Char_,
                        PBDataType.Int_,
                        PBDataType.Char_,
                        PBDataType.Char_
                    }, c__traveller.GetCurrentApplication().sqlca);
                    i_num1 = (PBInt)lva_default[0];
                    ls_assign_code = (PBString)lva_default[1];
                    ls_responsible_code = (PBString)lva_default[2];
                    ls_comments = (PBString)lva_default[3];
                    ls_mail_notify = (PBString)lva_default[4];
                    ls_priority_code = (PBString)lva_default[5];
                    i_resp_days = (PBInt)lva_default[6];
                    i_resp_hrs = (PBInt)lva_default[7];
                    ls_include_sat = (PBString)lva_default[8];
                    ls_include_sun = (PBString)lva_default[9];
                    ls_include_hols = (PBString)lva_default[10];
                    ls_formatted = (PBString)lva_default[11];
                    ls_notify_client = (PBString)lva_default[12];
                    ls_ack_code = (PBString)lva_default[13];
                    ls_comments = (PBString)lva_default[14];
                    ls_weekend_ind = (PBString)lva_default[15];
                    li_after_pos_no = (PBInt)lva_default[16];
                    ls_include_shols = (PBString)lva_default[17];
                    ls_cal_code = (PBString)lva_default[18];
                    ls_change_booked_date = (PBString)lva_default[19];
                    ls_change_action_officer = (PBString)lva_default[20];
                    ls_change_action_reqd = (PBString)lva_default[21];
                    ls_change_priority = (PBString)lva_default[22];
                    i_num2 = (PBInt)lva_default[23];
                    ls_prompt_time = (PBString)lva_default[24];
                    ls_skip_time_taken = (PBString)lva_default[25];
                    ll_RC = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                }

                // Skips the position when its template lookup found no row or failed; no row is
                // written and the summary is not touched.
                if (ll_RC != new PBLong(0)) {
                    continue;
                }

                // A null skip flag defaults to N before it is written to skip_time_taken.
                if (PBSystemFunctions.IsNull(ls_skip_time_taken)) {
                    ls_skip_time_taken = ls_no;
                }

                // A null in_id_no is treated as 0, meaning no linked position.
                if (PBSystemFunctions.IsNull(i_num2)) {
                    i_num2 = new PBInt(0);
                }

                // An N indicator with a linked position becomes O. Example: weekend_ind N and
                // in_id_no 3 give O, so the officer comes from position 3's sr_assigned_to row.
                // With in_id_no 0, N stays N and falls through to the default officer chain.
                if (ls_weekend_ind == new PBString("N") & i_num2 != new PBInt(0)) {
                    ls_weekend_ind = new PBString("O");
                }

                ls_return = ls_weekend_ind;

                if (ls_return == new PBString("O")) {
                    cur_resp1 = new DBCursor("__DBVARPrefix_c3", new string[3] { "   select responsible_code    from sr_assigned_to    where request_id = ", "    and position_no = ", " " }, new IPBValue[2] {
                        al_request_id,
                        i_num2
                    }, c__traveller.GetCurrentApplication().sqlca);

                    // Only the first fetched row is used, so when the linked position has several
                    // assignment rows, the one the database returns first wins.
                    PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_resp1);
                    IPBValue[] lva_fetch = new IPBValue[1] {
                        ls_officer_type
                    };
                    PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (DBDeclaration)cur_resp1, new DBStatement(new DBOutputVarInfo[1] {
                        new DBOutputVarInfo(false)
                    }, DBFetchDirection.Next), new PBDataType[1] {
                        PBDataType.Char_
                    }, lva_fetch);
                    ls_officer_type = (PBString)lva_fetch[0];
                    ll_RC = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                    // If the linked position has no row or the fetch fails, the request's own
                    // responsible code is used instead.
                    if (ll_RC == new PBInt(0)) {
                        ls_recv_resp = ls_officer_type;
                    } else {
                        IPBValue[] lva_req_resp = new IPBValue[1] {
                            ls_recv_resp
                        };
                        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2] { "select responsible_code     from sr_requests    where request_id = ", " " }, new IPBValue[1] {
                            al_request_id
                        }), new DBOutputVarInfo[1] {
                            new DBOutputVarInfo(false)
                        }), new IPBValue[1] {
                            al_request_id
                        }, lva_req_resp, new PBDataType[1] {
                            PBDataType.Char_
                        }, c__traveller.GetCurrentApplication().sqlca);
                        ls_recv_resp = (PBString)lva_req_resp[0];
                    }

                    // The cursor is closed on both the found and the fallback paths before the
                    // next position reuses the variable.
                    PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (DBDeclaration)cur_resp1);
                } else if (ls_return == new PBString("A")) {
                    // A takes the officer from the sr_assigned_to row of the action id passed in
                    // by the caller, not from any row written here.
                    IPBValue[] lva_action_resp = new IPBValue[1] {
                        ls_recv_resp
                    };
                    PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2] { "select responsible_code     from sr_assigned_to    where action_id = ", " " }, new IPBValue[1] {
                        al_action_id
                    }), new DBOutputVarInfo[1] {
                        new DBOutputVarInfo(false)
                    }), new IPBValue[1] {
                        al_action_id
                    }, lva_action_resp, new PBDataType[1] {
                        PBDataType.Char_
                    }, c__traveller.GetCurrentApplication().sqlca);
                    ls_recv_resp = (PBString)lva_action_resp[0];
                } else if (ls_return == new PBString("R")) {
                    IPBValue[] lva_request_resp = new IPBValue[1] {
                        ls_recv_resp
                    };
                    PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2] { "select responsible_code     from sr_requests    where request_id = ", " " }, new IPBValue[1] {
                        al_request_id
                    }), new DBOutputVarInfo[1] {
                        new DBOutputVarInfo(false)
                    }), new IPBValue[1] {
                        al_request_id
                    }, lva_request_resp, new PBDataType[1] {
                        PBDataType.Char_
                    }, c__traveller.GetCurrentApplication().sqlca);
                    ls_recv_resp = (PBString)lva_request_resp[0];
                } else if (ls_return == new PBString("I")) {
                    IPBValue[] lva_received = new IPBValue[1] {
                        ls_recv_resp
                    };
                    PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2] { "select received_by     from sr_requests    where request_id = ", " " }, new IPBValue[1] {
                        al_request_id
                    }), new DBOutputVarInfo[1] {
                        new DBOutputVarInfo(false)
                    }), new IPBValue[1] {
                        al_request_id
                    }, lva_received, new PBDataType[1] {
                        PBDataType.Char_
                    }, c__traveller.GetCurrentApplication().sqlca);
                    ls_recv_resp = (PBString)lva_received[0];
                } else if (ls_return == new PBString("C")) {
                    if (ls_action_officer != new PBString("")) {
                        ls_recv_resp = ls_action_officer;
                    } else {
                        ls_recv_resp = ls_responsible_code;
                    }
                } else if (ls_return == new PBString("K")) {
                    ib_reassigned = new PBBoolean(true);
                } else if (PBSystemFunctions.IsNull(ls_responsible_code) | ls_responsible_code == new PBString("") | ls_responsible_code == new PBString(" ")) {
                    if (PBSystemFunctions.IsNull(ls_action_officer) | ls_action_officer == new PBString("") | ls_action_officer == new PBString(" ")) {
                        ls_recv_resp = ls_res_code;
                    } else {
                        ls_recv_resp = ls_action_officer;
                    }
                } else {
                    ls_recv_resp = ls_responsible_code;
                }

                // An empty or null template priority takes the system default priority read at the
                // start.
                if (ls_priority_code == new PBString("") | PBSystemFunctions.IsNull(ls_priority_code)) {
                    ls_priority_code = ls_def_priority;
                }

                // An empty or null action format defaults to D before it is written to
                // action_format.
                if (ls_formatted == new PBString("") | PBSystemFunctions.IsNull(ls_formatted)) {
                    ls_formatted = new PBString("D");
                }

                // For indicator C, the service area's normal response time replaces the template's
                // timing, but only when the area has an officer and a non-zero time. Example:
                // norm_days 2 and norm_hrs 0 with an officer give 2 days and 0 hours, plus the
                // area's calendar flags and weekend indicator. Zero or null norms keep the
                // template values with indicator C.
                if (ls_weekend_ind == new PBString("C")) {
                    if (PBSystemFunctions.IsNull(i_norm_days)) {
                        i_norm_days = new PBInt(0);
                    }

                    if (PBSystemFunctions.IsNull(i_norm_hrs)) {
                        i_norm_hrs = new PBInt(0);
                    }

                    // Nulls were turned into 0 just above, so the non-zero tests here never see
                    // null.
                    if (ib_assigned_to == new PBBoolean(true) & (i_norm_days != new PBInt(0) | i_norm_hrs != new PBInt(0))) {
                        i_resp_days = i_norm_days;
                        i_resp_hrs = i_norm_hrs;
                        ls_include_sat = ls_sa_include_sat;
                        ls_include_sun = ls_sa_include_sun;
                        ls_include_hols = ls_sa_include_hols;
                        ls_include_shols = ls_sa_include_shols;
                        ls_cal_code = ls_sa_cal_code;
                        ls_weekend_ind = ls_sa_weekend_ind;
                    }
                }

                // ldt_today is today at midnight and ldt_now is today at the current clock time.
                // They fill the assign and outcome date and time columns and start the response
                // calculation.
                ld_today = PBSystemFunctions.Today();
                lt_now = PBSystemFunctions.Now();
                ldt_today = PBSystemFunctions.DateTime(ld_today);
                ldt_now = PBSystemFunctions.DateTime(ld_today, lt_now);

                // Response date and time from f_rs_calc_resp_day, starting at now and adding the
                // response days and hours under the chosen calendar flags and weekend indicator.
                ldt_resp = c__f_rs_calc_resp_day.f_rs_calc_resp_day(ldt_now, i_resp_days, i_resp_hrs, ls_include_sat, ls_include_sun, ls_include_hols, ls_include_shols, ls_cal_code, ls_weekend_ind);
                // ldt_resp_date keeps only the date part at midnight for booked_date, while
                // ldt_resp keeps the full value for booked_time.
                ld_resp_date = PBSystemFunctions.Date(ldt_resp);
                ldt_resp_date = PBSystemFunctions.DateTime(ld_resp_date);
                ls_resp_day = PBSystemFunctions.String(PBSystemFunctions.Time(ldt_resp));

                // When the response time does not render as a valid time string, ldt_resp is
                // rebuilt from the response date and the current clock time.
                if (!PBSystemFunctions.IsTime(ls_resp_day)) {
                    lt_fallback_time = PBSystemFunctions.Now();
                    ldt_resp = PBSystemFunctions.DateTime(ld_resp_date, lt_fallback_time);
                }

                // The chosen officer is passed through f_rs_chk_officer, and the result is offered
                // to f_chk_reassign with the request and action ids. A non-empty reassignment
                // result replaces the officer.
                ls_assigned_resp = c__f_rs_chk_officer.f_rs_chk_officer(ls_recv_resp);
                ls_reassign_to = c__f_chk_reassign.f_chk_reassign(al_request_id, al_action_id, ls_assigned_resp);
                if (!(ls_reassign_to == new PBString(""))) {
                    ls_assigned_resp = ls_reassign_to;
                }

                IPBValue[] lva_officer = new IPBValue[7] {
                    ls_terminate_ind,
                    ls_other_officer,
                    ls_status_ind,
                    ls_division_code,
                    ls_department_code,
                    ls_surname,
                    ls_given_names
                };
                // Reads the final officer's details from sr_responsible. Division and department
                // feed the insert, and surname and given names feed the ad hoc summary.
                PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2] { "select terminate_ind,other_officer,status_ind,div_code,dep_code,   surname,given_names     from sr_responsible    where responsible_code = ", " " }, new IPBValue[1] {
                    ls_assigned_resp
                }), new DBOutputVarInfo[7] {
                    new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)
                }), new IPBValue[1] {
                    ls_assigned_resp
                }, lva_officer, new PBDataType[7] {
                    PBDataType.Char_,
                    PBDataType.Char_,
                    PBDataType.Char_,
                    PBDataType.Char_,
                    PBDataType.Char_,
                    PBDataType.Char_,
                    PBDataType.Char_
                }, c__traveller.GetCurrentApplication().sqlca);
                ls_terminate_ind = (PBString)lva_officer[0];
                ls_other_officer = (PBString)lva_officer[1];
                ls_status_ind = (PBString)lva_officer[2];
                ls_division_code = (PBString)lva_officer[3];
                ls_department_code = (PBString)lva_officer[4];
                ls_surname = (PBString)lva_officer[5];
                ls_given_names = (PBString)lva_officer[6];

                // The insert path runs only when the position is not K and notify_client is not Y.
                // A K selector or a Y flag takes the else branch, which returns at once.
                if (ib_reassigned == new PBBoolean(false) & ls_notify_client != new PBString("Y")) {
                    // A new action id is fetched for each inserted row. It becomes action_id in
                    // sr_assigned_to and keys the timer created afterwards.
                    ll_request = c__f_get_action_id.f_get_action_id();
                    ll_action = ll_request;
                    // AutoCommit is turned off so the insert is committed or rolled back
                    // explicitly based on its own SQLCode.
                    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                    // Values bind positionally to the column list. request_id, officer, assign
                    // date and time, reason from assign_code, outcome NORESPONSE dated now, status
                    // OPEN, and comments come first. Booked date and time come from the response
                    // calculation, officer_notified from mail_notify, and position_no from the
                    // template's position_no. The counters and amounts are zero, in_time_ind is Y,
                    // and the change flags and skip flag come from the template.
                    PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new string[41] { "insert INTO sr_assigned_to    (request_id,   responsible_code,   assign_date,   assign_time,   reason_assigned,   outcome_code,   outcome_date,   outcome_time,   status_code,   comments,   client_notified,   notified_via,   date_notified,   finalised_ind,   booked_date,   booked_time,   officer_notified,   priority_code,   action_format,   collect_extras,   serial_no,   position_no,   after_pos_no,   amount_held,   in_time_ind,   escalated_ind,   length_no,   width_no,   action_id,   div_code,   dep_code,   taken_hrs,   over_hrs,   under_hrs,   posted_ind,   change_booked_date,   change_action_reqd,   change_action_officer,   change_priority,   skip_time_taken)   VALUES (",
                        ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ",
                        ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ",
                        ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ",
                        ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ",
                        ")" }, new IPBValue[40] {
                        al_request_id,
                        ls_assigned_resp,
                        ldt_today,
                        ldt_now,
                        ls_assign_code,
                        ls_outcome_code,
                        ldt_today,
                        ldt_now,
                        ls_status_code,
                        ls_comments,
                        ls_no,
                        ls_null,
                        ldt_null,
                        ls_no,
                        ldt_resp_date,
                        ldt_resp,
                        ls_mail_notify,
                        ls_priority_code,
                        ls_formatted,
                        li_zero,
                        ls_null,
                        i_num1,
                        li_after_pos_no,
                        ldec_zero,
                        ls_yes,
                        ls_no,
                        ldec_zero,
                        ldec_zero,
                        ll_action,
                        ls_division_code,
                        ls_department_code,
                        li_zero,
                        li_zero,
                        li_zero,
                        ls_no,
                        ls_change_booked_date,
                        ls_change_action_reqd,
                        ls_change_action_officer,
                        ls_change_priority,
                        ls_skip_time_taken
                    }), new IPBValue[40] {
                        al_request_id,
                        ls_assigned_resp,
                        ldt_today,
                        ldt_now,
                        ls_assign_code,
                        ls_outcome_code,
                        ldt_today,
                        ldt_now,
                        ls_status_code,
                        ls_comments,
                        ls_no,
                        ls_null,
                        ldt_null,
                        ls_no,
                        ldt_resp_date,
                        ldt_resp,
                        ls_mail_notify,
                        ls_priority_code,
                        ls_formatted,
                        li_zero,
                        ls_null,
                        i_num1,
                        li_after_pos_no,
                        ldec_zero,
                        ls_yes,
                        ls_no,
                        ldec_zero,
                        ldec_zero,
                        ll_action,
                        ls_division_code,
                        ls_department_code,
                        li_zero,
                        li_zero,
                        li_zero,
                        ls_no,
                        ls_change_booked_date,
                        ls_change_action_reqd,
                        ls_change_action_officer,
                        ls_change_priority,
                        ls_skip_time_taken
                    }, c__traveller.GetCurrentApplication().sqlca);
                    // On failure the error text is captured before the rollback and stored in
                    // s_return. The loop then carries on with the next position, and a later
                    // success does not clear that text.
                    if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
                        PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    } else {
                        ls_err_text = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                        PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        lstr_return.s_return = new PBString("Failed - ") + ls_err_text;
                    }

                    // Creates the timer for the new action id with its booked date and time, using
                    // ls_status as the function code and passing the database type.
                    c__f_rs_act_new_timer.f_rs_act_new_timer(ll_action, al_request_id, ldt_resp_date, ldt_resp, ls_assign_code, ls_service_code, ls_request_code, ls_status, ls_db_type);
                    // The completion-code lookup uses a blank function code under override N: a
                    // single space when dbms_type is O, an empty string otherwise. Without the
                    // override it uses the caller's function code.
                    if (ls_oride == new PBString("N")) {
                        if (ls_db_type == new PBString("O")) {
                            ls_comp_function = new PBString(" ");
                        } else {
                            ls_comp_function = new PBString("");
                        }
                    } else {
                        ls_comp_function = ls_function_code;
                    }

                    IPBValue[] lva_comp = new IPBValue[1] {
                        ls_comp_service
                    };
                    // Checks whether a completion code already exists for this service, request,
                    // function, assign code and the NORESPONSE outcome.
                    PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[6] { "select service_code     from sr_actn_comp_code    where service_code = ", "    and request_code = ", "    and function_code = ", "    and assign_code = ", "    and action_code = ", " " }, new IPBValue[5] {
                        ls_service_code,
                        ls_request_code,
                        ls_comp_function,
                        ls_assign_code,
                        ls_outcome_code
                    }), new DBOutputVarInfo[1] {
                        new DBOutputVarInfo(false)
                    }), new IPBValue[5] {
                        ls_service_code,
                        ls_request_code,
                        ls_comp_function,
                        ls_assign_code,
                        ls_outcome_code
                    }, lva_comp, new PBDataType[1] {
                        PBDataType.Char_
                    }, c__traveller.GetCurrentApplication().sqlca);
                    ls_comp_service = (PBString)lva_comp[0];
                    // Only a confirmed missing row (SQLCode 100) adds the completion code. A
                    // lookup error adds nothing, and a failed insert is rolled back without
                    // touching s_return.
                    if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(100)) {
                        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                        PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new string[7] { "insert into sr_actn_comp_code (service_code,   request_code,   function_code,   assign_code,   action_code,   action_name,   status_code,   active_ind)   values (", ",   ", ",   ", ",   ", ",   ", ",   'Not started yet',   ", ",   'Y')" }, new IPBValue[6] {
                            ls_service_code,
                            ls_request_code,
                            ls_comp_function,
                            ls_assign_code,
                            ls_outcome_code,
                            ls_status_code
                        }), new IPBValue[6] {
                            ls_service_code,
                            ls_request_code,
                            ls_comp_function,
                            ls_assign_code,
                            ls_outcome_code,
                            ls_status_code
                        }, c__traveller.GetCurrentApplication().sqlca);
                        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
                            PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        } else {
                            PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        }
                    }
                } else {
                    // An empty or null notify flag is returned as N, which happens when the
                    // position reached this branch through a K selector.
                    if (PBSystemFunctions.IsNull(ls_notify_client) | ls_notify_client == new PBString("")) {
                        ls_notify_client = new PBString("N");
                    }

                    // The officer's display name is built only when the position was not
                    // reassigned; a K selector returns an empty officer name.
                    if (ib_reassigned == new PBBoolean(false)) {
                        if (PBSystemFunctions.IsNull(ls_surname)) {
                            ls_surname = new PBString("");
                        }

                        if (PBSystemFunctions.IsNull(ls_given_names)) {
                            ls_given_names = new PBString("");
                        }

                        // Nulls were replaced with empty strings first, so the concatenation
                        // yields a string and not null. Example: surname "A" with null given names
                        // gives "A " trimmed to "A".
                        ls_assigned_to = PBSystemFunctions.Trim(ls_surname + new PBString(" ") + ls_given_names);
                    } else {
                        ls_assigned_to = new PBString("");
                    }

                    IPBValue[] lva_assign_name = new IPBValue[1] {
                        ls_dup_action
                    };
                    // Looks up the display name of the action's assign code, returned as s_task.
                    PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2] { "select assign_name     from view_sr_actn_reqd    where assign_code = ", " " }, new IPBValue[1] {
                        ls_assign_code
                    }), new DBOutputVarInfo[1] {
                        new DBOutputVarInfo(false)
                    }), new IPBValue[1] {
                        ls_assign_code
                    }, lva_assign_name, new PBDataType[1] {
                        PBDataType.Char_
                    }, c__traveller.GetCurrentApplication().sqlca);
                    ls_dup_action = (PBString)lva_assign_name[0];

                    IPBValue[] lva_priority = new IPBValue[1] {
                        ls_priority_name
                    };
                    // Turns the priority code, already defaulted above, into its display name for
                    // s_priority.
                    PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2] { "select priority_name     from sr_priority_codes    where priority_code = ", " " }, new IPBValue[1] {
                        ls_priority_code
                    }), new DBOutputVarInfo[1] {
                        new DBOutputVarInfo(false)
                    }), new IPBValue[1] {
                        ls_priority_code
                    }, lva_priority, new PBDataType[1] {
                        PBDataType.Char_
                    }, c__traveller.GetCurrentApplication().sqlca);
                    ls_priority_name = (PBString)lva_priority[0];

                    // Fills the summary with the caller's ids and full arrays, the stopping
                    // position, the officer name, task, response date and time, notify flag and
                    // priority name.
                    lstr_return.s_request_id = al_request_id;
                    lstr_return.s_action_id = al_action_id;
                    lstr_return.s_anums.AssignFrom(lla_anums);
                    lstr_return.s_array.AssignFrom(lsa_array);
                    lstr_return.s_officer = ls_assigned_to;
                    lstr_return.s_task = ls_dup_action;
                    lstr_return.s_datetime = ldt_resp;
                    lstr_return.s_position = ll_position_no;
                    lstr_return.s_flag = ls_notify_client;
                    lstr_return.s_priority = ls_priority_name;
                    // The method returns here without processing the remaining positions, and no
                    // sr_assigned_to row is written for this one.
                    lstr_return.s_return = new PBString("adhoc");
                    return lstr_return;
                }
            }
        }

        // Reached when the loop finishes or never runs. The summary carries only s_return, which
        // is set when some insert failed and otherwise left at its default.
        return lstr_return;
    }
}
