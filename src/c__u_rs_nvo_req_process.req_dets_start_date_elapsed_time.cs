/*
 * Works out the working time, in minutes, between two date-times for one service request, counting
 * only the hours the request's rules allow. uf_time_between_dates drives the work: it resets the
 * per-weekday totals, loads the request's rules through uf_get_req_dets, puts the caller's two
 * date-times in place of the stored ones, and moves the start forward with uf_find_start_date. It
 * then sums the per-weekday seconds that the other uf_calc methods fill in. The methods share
 * state through instance fields: the request id, idt_assign and idt_ocome, the istr_inc flags,
 * istr_cal_code and the weekday hour arrays. The request rules must be loaded before the start
 * date is searched for.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__u_rs_nvo_req_process : PBNonVisualObject {
    /// <summary>
    /// Loads the request row and its day-inclusion rules into instance fields. Function-level rules
    /// replace the request-type rules only when the function's override indicator is "Y".
    /// Afterwards every inclusion flag is non-null and non-empty, and istr_cal_code is non-null.
    /// </summary>
    [PBFunction("uf_get_req_dets", PBModifier.Public, PBFunctionType.Forward)]
    public virtual void uf_get_req_dets() {
        PBLong li_sqlcode = PBLong.DefaultValue;
        PBString ls_function = PBString.DefaultValue;
        PBString ls_ood_decl = PBString.DefaultValue;
        IPBValue[] request_values = new IPBValue[] {                 idt_assign,                 idt_due,                 idt_ocome,                 istr_service,                 istr_request,                 istr_function };
        IntPtr request_session_handle = PBSession.CurrentSession.rtthis;
        string[] request_sql = new string[2];
        // The request id in il_req_id sits between the two fragments as the single WHERE value, so
        // one row is expected.
        request_sql[0] = @"select request_time,booked_time,status_time,service_code,request_code,function_code     from sr_requests    where request_id = ";
        request_sql[1] = @" ";
        IPBValue[] request_sql_args = new IPBValue[1];
        request_sql_args[0] = il_req_id;
        DBStatement request_statement = new DBStatement(request_sql, request_sql_args);
        DBOutputVarInfo[] request_output_info = new DBOutputVarInfo[6];
        request_output_info[0] = new DBOutputVarInfo(false);
        request_output_info[1] = new DBOutputVarInfo(false);
        request_output_info[2] = new DBOutputVarInfo(false);
        request_output_info[3] = new DBOutputVarInfo(false);
        request_output_info[4] = new DBOutputVarInfo(false);
        request_output_info[5] = new DBOutputVarInfo(false);
        DBStatement request_select_statement = new DBStatement(request_statement, request_output_info);
        IPBValue[] request_inputs = new IPBValue[] {                 il_req_id };
        IPBValue[] request_outputs = request_values;
        PBDataType[] request_select_types = new PBDataType[] {                 PBDataType.Datetime,                 PBDataType.Datetime,                 PBDataType.Datetime,                 PBDataType.String,                 PBDataType.String,                 PBDataType.String };
        // PBSQL.Select writes into the slots of request_values. The fields are then read back from
        // those slots in SELECT column order, so both lists must stay aligned.
        PBSQL.Select(request_session_handle, request_select_statement, request_inputs, request_outputs, request_select_types, c__traveller.GetCurrentApplication().sqlca);
        idt_assign = (PBDateTime)request_values[0];
        idt_due = (PBDateTime)request_values[1];
        idt_ocome = (PBDateTime)request_values[2];
        istr_service = (PBString)request_values[3];
        istr_request = (PBString)request_values[4];
        istr_function = (PBString)request_values[5];
        li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        IPBValue[] request_type_values = new IPBValue[] {                 istr_inc_sat,                 istr_inc_sun,                 istr_inc_hol,                 istr_inc_shol,                 istr_cal_code };
        IntPtr request_type_session_handle = PBSession.CurrentSession.rtthis;
        string[] request_type_sql = new string[3];
        // The request type is keyed by the service and request codes just fetched, so this query
        // depends on the first one having filled istr_service and istr_request.
        request_type_sql[0] = @"select include_sat,include_sun,include_hols,include_shols,cal_code     from sr_request_types    where service_code = ";
        request_type_sql[1] = @"    and request_code = ";
        request_type_sql[2] = @" ";
        IPBValue[] request_type_sql_args = new IPBValue[2];
        request_type_sql_args[0] = istr_service;
        request_type_sql_args[1] = istr_request;
        DBStatement request_type_statement = new DBStatement(request_type_sql, request_type_sql_args);
        DBOutputVarInfo[] request_type_output_info = new DBOutputVarInfo[5];
        request_type_output_info[0] = new DBOutputVarInfo(false);
        request_type_output_info[1] = new DBOutputVarInfo(false);
        request_type_output_info[2] = new DBOutputVarInfo(false);
        request_type_output_info[3] = new DBOutputVarInfo(false);
        request_type_output_info[4] = new DBOutputVarInfo(false);
        DBStatement request_type_select_statement = new DBStatement(request_type_statement, request_type_output_info);
        IPBValue[] request_type_inputs = new IPBValue[] {                 istr_service,                 istr_request };
        IPBValue[] request_type_outputs = request_type_values;
        PBDataType[] request_type_select_types = new PBDataType[] {                 PBDataType.String,                 PBDataType.String,                 PBDataType.String,                 PBDataType.String,                 PBDataType.String };
        PBSQL.Select(request_type_session_handle, request_type_select_statement, request_type_inputs, request_type_outputs, request_type_select_types, c__traveller.GetCurrentApplication().sqlca);
        istr_inc_sat = (PBString)request_type_values[0];
        istr_inc_sun = (PBString)request_type_values[1];
        istr_inc_hol = (PBString)request_type_values[2];
        istr_inc_shol = (PBString)request_type_values[3];
        istr_cal_code = (PBString)request_type_values[4];
        li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // A request with no function code cannot have a function-level override, so the lookup is
        // skipped and the indicator is treated as "N".
        if (PBSystemFunctions.IsNull(istr_function) | istr_function == "") {
            ls_ood_decl = "N";
        } else {
            IPBValue[] override_values = new IPBValue[] {                     ls_ood_decl };
            IntPtr override_session_handle = PBSession.CurrentSession.rtthis;
            string[] override_sql = new string[4];
            override_sql[0] = @"select oride_ind     from sr_request_fncts    where service_code = ";
            override_sql[1] = @"    and request_code = ";
            override_sql[2] = @"    and function_code = ";
            override_sql[3] = @" ";
            IPBValue[] override_sql_args = new IPBValue[3];
            override_sql_args[0] = istr_service;
            override_sql_args[1] = istr_request;
            override_sql_args[2] = istr_function;
            DBStatement override_statement = new DBStatement(override_sql, override_sql_args);
            DBOutputVarInfo[] override_output_info = new DBOutputVarInfo[1];
            override_output_info[0] = new DBOutputVarInfo(false);
            DBStatement override_select_statement = new DBStatement(override_statement, override_output_info);
            IPBValue[] override_inputs = new IPBValue[] {                     istr_service,                     istr_request,                     istr_function };
            IPBValue[] override_outputs = override_values;
            PBDataType[] override_select_types = new PBDataType[] {                     PBDataType.String };
            PBSQL.Select(override_session_handle, override_select_statement, override_inputs, override_outputs, override_select_types, c__traveller.GetCurrentApplication().sqlca);
            ls_ood_decl = (PBString)override_values[0];
            li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // A failed lookup, or a missing or blank indicator, counts as "no override" and leaves
            // the request-type flags in force.
            if (li_sqlcode != (PBInt)0 | PBSystemFunctions.IsNull(ls_ood_decl) | ls_ood_decl == "") {
                ls_ood_decl = "N";
            }
        }
        // With the override on, all five values are fetched again from the function row and
        // replace the request-type values read above.
        if (ls_ood_decl == "Y") {
            ls_function = istr_function;
            IPBValue[] request_function_values = new IPBValue[] {                     istr_inc_sat,                     istr_inc_sun,                     istr_inc_hol,                     istr_inc_shol,                     istr_cal_code };
            IntPtr request_function_session_handle = PBSession.CurrentSession.rtthis;
            string[] request_function_sql = new string[4];
            request_function_sql[0] = @"select include_sat,include_sun,include_hols,include_shols,cal_code     from sr_request_fncts    where service_code = ";
            request_function_sql[1] = @"    and request_code = ";
            request_function_sql[2] = @"    and function_code = ";
            request_function_sql[3] = @" ";
            IPBValue[] request_function_sql_args = new IPBValue[3];
            request_function_sql_args[0] = istr_service;
            request_function_sql_args[1] = istr_request;
            request_function_sql_args[2] = ls_function;
            DBStatement request_function_statement = new DBStatement(request_function_sql, request_function_sql_args);
            DBOutputVarInfo[] request_function_output_info = new DBOutputVarInfo[5];
            request_function_output_info[0] = new DBOutputVarInfo(false);
            request_function_output_info[1] = new DBOutputVarInfo(false);
            request_function_output_info[2] = new DBOutputVarInfo(false);
            request_function_output_info[3] = new DBOutputVarInfo(false);
            request_function_output_info[4] = new DBOutputVarInfo(false);
            DBStatement request_function_select_statement = new DBStatement(request_function_statement, request_function_output_info);
            IPBValue[] request_function_inputs = new IPBValue[] {                     istr_service,                     istr_request,                     ls_function };
            IPBValue[] request_function_outputs = request_function_values;
            PBDataType[] request_function_select_types = new PBDataType[] {                     PBDataType.String,                     PBDataType.String,                     PBDataType.String,                     PBDataType.String,                     PBDataType.String };
            PBSQL.Select(request_function_session_handle, request_function_select_statement, request_function_inputs, request_function_outputs, request_function_select_types, c__traveller.GetCurrentApplication().sqlca);
            istr_inc_sat = (PBString)request_function_values[0];
            istr_inc_sun = (PBString)request_function_values[1];
            istr_inc_hol = (PBString)request_function_values[2];
            istr_inc_shol = (PBString)request_function_values[3];
            istr_cal_code = (PBString)request_function_values[4];
            li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        }
        // Blank or null flags default to "N" so that later checks compare against a definite
        // value. For example, a null include_sat from either table becomes "N".
        if (PBSystemFunctions.IsNull(istr_inc_sat) | istr_inc_sat == "") {
            istr_inc_sat = "N";
        }
        if (PBSystemFunctions.IsNull(istr_inc_sun) | istr_inc_sun == "") {
            istr_inc_sun = "N";
        }
        if (PBSystemFunctions.IsNull(istr_inc_hol) | istr_inc_hol == "") {
            istr_inc_hol = "N";
        }
        if (PBSystemFunctions.IsNull(istr_inc_shol) | istr_inc_shol == "") {
            istr_inc_shol = "N";
        }
        // Only null is replaced. An empty calendar code is what uf_find_start_date and
        // uf_time_between_dates test for to choose the flag-based path over the calendar path.
        if (PBSystemFunctions.IsNull(istr_cal_code)) {
            istr_cal_code = "";
        }
    } // uf_get_req_dets

    /// <summary>
    /// Returns the working time between a_from_dt and a_to_dt for request a_req_id. It is the sum
    /// of the seven per-weekday totals in il_day_tot divided by 60, or 0 when nothing was counted.
    /// </summary>
    [PBFunction("uf_time_between_dates", PBModifier.Public, PBFunctionType.Forward)]
    public virtual PBLong uf_time_between_dates(PBLong a_req_id, PBDateTime a_from_dt, PBDateTime a_to_dt) {
        PBLong li_diff = PBLong.DefaultValue;
        PBUnboundedLongArray la_empty = new PBUnboundedLongArray();
        PBLong li_total = PBLong.DefaultValue;
        PBLong li_secs = PBLong.DefaultValue;
        PBLong li_answer = PBLong.DefaultValue;
        PBInt li_day = PBInt.DefaultValue;
        PBDate ld_start_date = PBDate.DefaultValue;
        PBDate ld_end_date = PBDate.DefaultValue;
        PBDateTime ldt_cur_dt = PBDateTime.DefaultValue;
        PBDateTime ldt_rtn_dt = PBDateTime.DefaultValue;
        // il_act_id is reset to 0 and only the request id is set, so the helpers work at request
        // level.
        il_req_id = a_req_id;
        il_act_id = 0;
        ldt_cur_dt = a_from_dt;
        ldt_rtn_dt = a_to_dt;
        ((PBArray)il_day_tot).AssignFrom((PBArray)la_empty);
        ((PBArray)il_day_cnt).AssignFrom((PBArray)la_empty);
        // Both day arrays were just emptied, so totals from an earlier call cannot carry over.
        uf_load_day_work();
        // This must run before the dates below are assigned. It overwrites idt_assign and
        // idt_ocome with the stored request times, and the caller's values must replace them.
        uf_get_req_dets();
        idt_assign = ldt_cur_dt;
        idt_ocome = ldt_rtn_dt;
        // The start is moved forward to the first allowed working moment, using the flags and
        // calendar code loaded above. uf_find_end_date then does the same for the end.
        idt_assign = uf_find_start_date();
        PBSystemFunctions.Date(idt_assign);
        idt_ocome = uf_find_end_date();
        PBSystemFunctions.Date(idt_ocome);
        // The first day's time is always calculated. The last day's time is added only when the
        // adjusted start and end fall on different dates, so a single day is not counted twice.
        uf_calc_first_day_time();
        ld_start_date = PBSystemFunctions.Date(idt_assign);
        ld_end_date = PBSystemFunctions.Date(idt_ocome);
        if (ld_start_date != ld_end_date) {
            uf_calc_last_day_time();
        }
        // DaysAfter gives the whole-day gap between the adjusted dates, for example 2 for Monday
        // to Wednesday.
        li_diff = PBSystemFunctions.DaysAfter(ld_start_date, ld_end_date);
        // The full-day pass is skipped only when there is no calendar code and the gap is under
        // one day. With a calendar code it runs even when start and end share a date.
        if (!(istr_cal_code == "" & li_diff < 1)) {
            uf_calc_full_day_time();
            li_day = 0;
            while ((PBLong)li_day < 7) {
                li_day = (PBInt)((PBLong)li_day + 1);
                // For each weekday 1 to 7, that weekday's count in il_day_cnt is multiplied by its
                // working seconds in il_dwork_secs and added to the weekday's total. For example,
                // 3 full Mondays (day 2) at 28800 seconds add 86400 to il_day_tot[2].
                li_total = (PBLong)((PBArray)il_day_cnt)[(PBLong)li_day];
                li_secs = (PBLong)((PBArray)il_dwork_secs)[(PBLong)li_day];
                li_diff = li_total * li_secs;
                ((PBArray)il_day_tot)[(PBLong)li_day] = (PBLong)((PBArray)il_day_tot)[(PBLong)li_day] + li_diff;
            }
        }
        // li_total and li_day are reused here as a fresh accumulator and loop counter after the
        // full-day pass.
        li_total = 0;
        li_day = 0;
        while ((PBLong)li_day < 7) {
            li_day = (PBInt)((PBLong)li_day + 1);
            li_total += (PBLong)((PBArray)il_day_tot)[(PBLong)li_day];
        }
        // A zero total returns 0 directly. Otherwise the seconds are divided by 60, so 5400
        // becomes 90.
        if (li_total == 0) {
            li_answer = 0;
        } else {
            li_answer = (PBLong)((PBDouble)li_total / (PBDouble)new PBInt(60));
        }
        return li_answer;
    } // uf_time_between_dates

    /// <summary>
    /// Returns the earliest allowed working moment at or after idt_assign. It steps forward a day
    /// at a time, or from one calendar date to the next, until ls_answer becomes "N".
    /// </summary>
    [PBFunction("uf_find_start_date", PBModifier.Public, PBFunctionType.Forward)]
    public virtual PBDateTime uf_find_start_date() {
        PBLong li_sqlcode = PBLong.DefaultValue;
        PBInt li_day_num = PBInt.DefaultValue;
        PBString ls_cal_code_exists = PBString.DefaultValue;
        PBString ls_answer = PBString.DefaultValue;
        PBDate ld_start_date = PBDate.DefaultValue;
        PBDate ld_date_to_check = PBDate.DefaultValue;
        PBDate ld_next_cal_date = PBDate.DefaultValue;
        PBTime lt_start_time = PBTime.DefaultValue;
        PBTime lt_time_to_check = PBTime.DefaultValue;
        PBDateTime ldt_cal_dt_to_check = PBDateTime.DefaultValue;
        PBBoolean lb_date_ok = PBBoolean.DefaultValue;
        // The original date and time are kept apart from the moving ld_date_to_check and
        // lt_time_to_check, because the original start time applies only on the original date.
        ld_start_date = PBSystemFunctions.Date(idt_assign);
        lt_start_time = PBSystemFunctions.Time(idt_assign);
        ld_date_to_check = ld_start_date;
        lt_time_to_check = lt_start_time;
        ls_answer = "Y";
        while (ls_answer == "Y") {
            // With no calendar code, a day is acceptable when uf_chk_date_ok passes it under the
            // four inclusion flags. Its hours come from it_ftime and it_ttime, indexed by
            // DayNumber (Sunday 1 to Saturday 7).
            if (istr_cal_code == "") {
                lb_date_ok = uf_chk_date_ok(ld_date_to_check, istr_inc_sat, istr_inc_sun, istr_inc_hol, istr_inc_shol);
                if (lb_date_ok == true) {
                    li_day_num = PBSystemFunctions.DayNumber(ld_date_to_check);
                    if (ld_start_date == ld_date_to_check) {
                        // On the original date, a start inside that weekday's from/to window is
                        // kept as it is. For example, 10:00 inside 09:00 to 17:00 stays 10:00.
                        if (lt_start_time >= (PBTime)((PBArray)it_ftime)[(PBLong)li_day_num] & lt_start_time <= (PBTime)((PBArray)it_ttime)[(PBLong)li_day_num]) {
                            lt_time_to_check = lt_start_time;
                            ls_answer = "N";
                        } else if (lt_start_time < (PBTime)((PBArray)it_ftime)[(PBLong)li_day_num]) {
                            lt_time_to_check = (PBTime)((PBArray)it_ftime)[(PBLong)li_day_num];
                            ls_answer = "N";
                        } else {
                            // A start after the window closes moves to the next day. For example,
                            // Wednesday 18:30 with a 17:00 close moves on to test Thursday.
                            ld_date_to_check = PBSystemFunctions.RelativeDate(ld_date_to_check, 1);
                        }
                    } else {
                        // Any later acceptable day starts at its opening time, since the original
                        // time no longer applies.
                        lt_time_to_check = (PBTime)((PBArray)it_ftime)[(PBLong)li_day_num];
                        ls_answer = "N";
                    }
                } else {
                    // A day rejected by uf_chk_date_ok is skipped without looking at its hours.
                    ld_date_to_check = PBSystemFunctions.RelativeDate(ld_date_to_check, 1);
                }
            } else {
                // On the calendar path, a date counts only if sr_cal_dates has a row for this
                // calendar code and date. The date is passed as a midnight DateTime to match
                // cal_date.
                ldt_cal_dt_to_check = PBSystemFunctions.DateTime(ld_date_to_check);
                IPBValue[] cal_date_values = new IPBValue[] {                         ls_cal_code_exists };
                IntPtr cal_date_session_handle = PBSession.CurrentSession.rtthis;
                string[] cal_date_sql = new string[3];
                cal_date_sql[0] = @"select cal_code     from sr_cal_dates    where cal_code = ";
                cal_date_sql[1] = @"    and cal_date = ";
                cal_date_sql[2] = @" ";
                IPBValue[] cal_date_sql_args = new IPBValue[2];
                cal_date_sql_args[0] = istr_cal_code;
                cal_date_sql_args[1] = ldt_cal_dt_to_check;
                DBStatement cal_date_statement = new DBStatement(cal_date_sql, cal_date_sql_args);
                DBOutputVarInfo[] cal_date_output_info = new DBOutputVarInfo[1];
                cal_date_output_info[0] = new DBOutputVarInfo(false);
                DBStatement cal_date_select_statement = new DBStatement(cal_date_statement, cal_date_output_info);
                IPBValue[] cal_date_inputs = new IPBValue[] {                         istr_cal_code,                         ldt_cal_dt_to_check };
                IPBValue[] cal_date_outputs = cal_date_values;
                PBDataType[] cal_date_select_types = new PBDataType[] {                         PBDataType.String };
                PBSQL.Select(cal_date_session_handle, cal_date_select_statement, cal_date_inputs, cal_date_outputs, cal_date_select_types, c__traveller.GetCurrentApplication().sqlca);
                ls_cal_code_exists = (PBString)cal_date_values[0];
                li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                // Finding a row ends the search. The original time is kept only when the match is
                // the original date, and is not checked against the weekday window. A later date
                // uses its weekday opening time.
                if (li_sqlcode == 0) {
                    ls_answer = "N";
                    if (ld_start_date == ld_date_to_check) {
                        lt_time_to_check = lt_start_time;
                    } else {
                        li_day_num = PBSystemFunctions.DayNumber(ld_date_to_check);
                        lt_time_to_check = (PBTime)((PBArray)it_ftime)[(PBLong)li_day_num];
                    }
                } else {
                    // With no row for this date, the search jumps straight to the next calendar
                    // date from uf_get_next_cal_date. The loop then checks that date with a new
                    // query.
                    ld_next_cal_date = uf_get_next_cal_date(istr_cal_code, ld_date_to_check);
                    // When there is no next calendar date, the search stops and falls back to the
                    // original start date and time unchanged.
                    if (PBSystemFunctions.IsNull(ld_next_cal_date)) {
                        ls_answer = "N";
                        ld_date_to_check = ld_start_date;
                        lt_time_to_check = lt_start_time;
                    } else {
                        ld_date_to_check = ld_next_cal_date;
                    }
                }
            }
        }
        // The chosen date and time are joined into the value that uf_time_between_dates stores
        // back into idt_assign.
        return PBSystemFunctions.DateTime(ld_date_to_check, lt_time_to_check);
    } // uf_find_start_date
}
