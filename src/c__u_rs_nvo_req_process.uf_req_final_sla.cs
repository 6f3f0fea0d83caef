/*
 * Computes the final service-level outcome of one request from the request row, its function or
 * type response settings, and the profile rows joined to the request's assignments. The request
 * row supplies the codes, booked time and request time. The settings row supplies calendar flags
 * and base response days and hours. A cursor over the matching profile rows then builds up finish
 * times, flags and hour totals. These totals go to f_rs_calc_resp_day to derive a due date and
 * possibly a later booked time, which is written back to sr_requests in its own commit.
 */
#pragma warning disable 1591
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__u_rs_nvo_req_process : Sybase.PowerBuilder.PBNonVisualObject
{

    /// <summary>
    /// Builds the final service-level result for one request. Function settings override type
    /// settings unless the function's override flag is "N". Only response or finalising rows ("R"
    /// or "I") on the profile (the function's own, or the type's when its flag is "N") count
    /// towards totals. Returns final, in-time and escalate flags, hour totals and the latest
    /// finish date and time.
    /// </summary>
    [PBFunction("uf_req_final_sla", PBModifier.Public, PBFunctionType.PBFunction)]
    public virtual c__st_rs_req_final uf_req_final_sla(PBLong a_req_id)
    {
        PBLong ll_req_id = 0;

        PBLong ll_row = 0;

        PBLong ll_weeks = 0;

        PBLong ll_mins_a_week = 0;

        PBLong ll_remain_mins = 0;

        PBLong ll_days = 0;

        PBInt li_total_hrs = 0;

        PBInt li_total_mins = 0;

        PBInt li_resp_days = 0;

        PBInt li_resp_hrs = 0;

        PBInt li_resp_mins = 0;

        PBInt li_day_number = 0;

        PBInt li_hrs_day = 0;

        PBInt li_taken_hrs = 0;

        PBInt li_over_hrs = 0;

        PBInt li_under_hrs = 0;

        PBInt li_row_resp_days = 0;

        PBInt li_row_resp_hrs = 0;

        PBInt li_row_resp_mins = 0;

        PBInt li_skip_time_taken = 0;

        PBInt li_skip_mins = 0;

        PBInt li_skip_hrs = 0;

        PBInt li_row_taken_hrs = 0;

        PBInt li_row_over_hrs = 0;

        PBInt li_row_under_hrs = 0;

        PBString ls_outcome = "";

        PBString ls_oride_ind = "";

        PBString ls_service_code = "";

        PBString ls_request_code = "";

        PBString ls_function_code = "";

        PBString ls_include_sat = "";

        PBString ls_include_sun = "";

        PBString ls_include_hols = "";

        PBString ls_include_shols = "";

        PBString ls_cal_code = "";

        PBString ls_weekend_ind = "";

        PBString ls_final_ind_org = "";

        PBString ls_in_time_ind_org = "";

        PBString ls_final_ind = "";

        PBString ls_in_time_ind = "";

        PBString ls_escalate_ind = "";

        PBString ls_row_escalate_ind = "";

        PBString ls_row_final_ind = "";

        PBString ls_row_in_time_ind = "";

        PBDateTime ldt_due_date = PBDateTime.DefaultValue;

        PBDateTime ldt_new_due_date = PBDateTime.DefaultValue;

        PBDateTime ldt_request_dt = PBDateTime.DefaultValue;

        PBDateTime ldt_now_dt = PBDateTime.DefaultValue;

        PBDateTime ldt_fin_date = PBDateTime.DefaultValue;

        PBDateTime ldt_fin_time = PBDateTime.DefaultValue;

        PBDateTime ldt_booked_time = PBDateTime.DefaultValue;

        PBDateTime ldt_outcome_dt = PBDateTime.DefaultValue;

        PBDateTime ldt_nvl_date = PBDateTime.DefaultValue;

        PBDate ldt_today = PBDate.DefaultValue;

        PBDate ldt_booked_date = PBDate.DefaultValue;

        // The result structure is created through the current session but is filled only after all
        // queries have run, just before the single return.
        c__st_rs_req_final lst_final_sla = (c__st_rs_req_final)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_final));

        ll_req_id = a_req_id;
        // Captured once at the start; if the request turns out not to be final, this moment
        // becomes the reported finish time at the end.
        ldt_now_dt = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
        ldt_today = PBSystemFunctions.Today();
        // Null finish values mean that no counted row has been seen yet, so the first counted row
        // fills them before any comparison is made.
        ldt_fin_date.SetNull();
        ldt_fin_time.SetNull();
        // Called before any query, so it has run before ii_hrs_a_day, il_wk_hrs and
        // il_days_per_week are read further down.
        this.uf_load_day_work();
        // These two serve as the constant values "Y" and "N" throughout the method:
        // ls_final_ind_org holds "Y" and ls_in_time_ind_org holds "N".
        ls_final_ind_org = "Y";
        ls_in_time_ind_org = "N";
        // Because this defaults to "N", a request with no function code skips the function query
        // and goes straight to the type settings.
        ls_oride_ind = "N";

        IPBValue[] lv_request = new IPBValue[] {ls_service_code, ls_request_code, ls_function_code, ldt_booked_time, ldt_request_dt};
        // Each output slot starts with its variable's current value, and the fetched values are
        // copied back into the variables from the same array afterwards.
        Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select service_code,request_code,function_code,booked_time,request_time 
    from sr_requests
   where request_id = ", @" "}, new IPBValue[] {ll_req_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ll_req_id}, lv_request, new PBDataType[] {PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBDateTime, PBDataType.PBDateTime}, c__traveller.GetCurrentApplication().sqlca);
        ls_service_code = (PBString)lv_request[0];
        ls_request_code = (PBString)lv_request[1];
        ls_function_code = (PBString)lv_request[2];
        ldt_booked_time = (PBDateTime)lv_request[3];
        ldt_request_dt = (PBDateTime)lv_request[4];
        // A null function code becomes an empty string, so the test below treats it like an empty
        // code and skips the function query.
        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_function_code))
        {
            ls_function_code = "";
        }
        if ((bool)(ls_function_code != ""))
        {
            // Reads the function-level settings, including the override flag that decides whether
            // the type query below replaces them.
            IPBValue[] lv_function = new IPBValue[] {ls_oride_ind, ls_include_sat, ls_include_sun, ls_include_hols, ls_include_shols, ls_cal_code, ls_weekend_ind, li_resp_days, li_resp_hrs, li_resp_mins};
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select oride_ind,include_sat,include_sun,include_hols,include_shols,cal_code,weekend_ind,
   normal_response,normal_hours,normal_mins 
    from sr_request_fncts 
   where service_code = ", @"
    and request_code = ", @"
    and function_code = ", @" "}, new IPBValue[] {ls_service_code, ls_request_code, ls_function_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_service_code, ls_request_code, ls_function_code}, lv_function, new PBDataType[] {PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBInt, PBDataType.PBInt, PBDataType.PBInt}, c__traveller.GetCurrentApplication().sqlca);
            ls_oride_ind = (PBString)lv_function[0];
            ls_include_sat = (PBString)lv_function[1];
            ls_include_sun = (PBString)lv_function[2];
            ls_include_hols = (PBString)lv_function[3];
            ls_include_shols = (PBString)lv_function[4];
            ls_cal_code = (PBString)lv_function[5];
            ls_weekend_ind = (PBString)lv_function[6];
            li_resp_days = (PBInt)lv_function[7];
            li_resp_hrs = (PBInt)lv_function[8];
            li_resp_mins = (PBInt)lv_function[9];
        }
        if ((bool)(ls_oride_ind == "N"))
        {
            // Reuses the same variables, so each calendar flag and base response value read from
            // the function row is replaced by the type row's value.
            IPBValue[] lv_type = new IPBValue[] {ls_include_sat, ls_include_sun, ls_include_hols, ls_include_shols, ls_cal_code, ls_weekend_ind, li_resp_days, li_resp_hrs, li_resp_mins};
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select include_sat,include_sun,include_hols,include_shols,cal_code,weekend_ind,
   normal_response,normal_hours,normal_mins 
    from sr_request_types 
   where service_code = ", @"
    and request_code = ", @" "}, new IPBValue[] {ls_service_code, ls_request_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_service_code, ls_request_code}, lv_type, new PBDataType[] {PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBInt, PBDataType.PBInt, PBDataType.PBInt}, c__traveller.GetCurrentApplication().sqlca);
            ls_include_sat = (PBString)lv_type[0];
            ls_include_sun = (PBString)lv_type[1];
            ls_include_hols = (PBString)lv_type[2];
            ls_include_shols = (PBString)lv_type[3];
            ls_cal_code = (PBString)lv_type[4];
            ls_weekend_ind = (PBString)lv_type[5];
            li_resp_days = (PBInt)lv_type[6];
            li_resp_hrs = (PBInt)lv_type[7];
            li_resp_mins = (PBInt)lv_type[8];
            // The profile rows of a function that does not override are kept under an empty
            // function code, as f_chk_final_act counts them.
            ls_function_code = "";
        }
        // Joins the profile rows for the chosen service, request and function code to this
        // request's assignments by position number, so each fetched row is one assigned position's
        // outcome.
        DBCursor function_reqs = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c7", new string[] {@"    select a.outcome_date,a.outcome_time,a.finalised_ind,a.in_time_ind,
       a.escalated_ind,a.taken_hrs,a.over_hrs,a.under_hrs,
       rp.response_days,rp.response_hrs,rp.response_mins,rp.skip_time_taken 
   from sr_req_profile rp,sr_assigned_to a,sr_requests r
    where rp.service_code = ", @"
   and rp.request_code = ", @"
   and rp.function_code = ", @"
   and rp.position_no = a.position_no
   and a.request_id = r.request_id
   and r.request_id = ", @" "},new IPBValue[] {ls_service_code, ls_request_code, ls_function_code, ll_req_id}, c__traveller.GetCurrentApplication().sqlca);
        // The cursor must be opened before the first fetch. It is closed after the loop, whether
        // the loop ended at the last row or on an error code.
        Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, function_reqs);
        ll_row = new PBLong(0);
        li_taken_hrs = new PBInt(0);
        li_over_hrs = new PBInt(0);
        li_under_hrs = new PBInt(0);
        // The starting values are final "Y", in time "Y" and escalate "N". If no row is fetched,
        // final and escalate are returned as they stand, with zero hour totals.
        ls_final_ind = ls_final_ind_org;
        ls_in_time_ind = ls_final_ind_org;
        ls_escalate_ind = ls_in_time_ind_org;
        // Runs while the last fetch left SQLCode at 0. It actually exits through the break below,
        // because ll_row is reset from SQLCode right after each fetch.
        while ((bool)(ll_row == new PBLong(0)))
        {
            // The twelve slots match the cursor's twelve columns by position, not by name:
            // ldt_nvl_date takes outcome_date and ldt_outcome_dt takes outcome_time.
            IPBValue[] lv_fetch = new IPBValue[] {ldt_nvl_date, ldt_outcome_dt, ls_row_final_ind, ls_row_in_time_ind, ls_row_escalate_ind, li_row_taken_hrs, li_row_over_hrs, li_row_under_hrs, li_row_resp_days, li_row_resp_hrs, li_row_resp_mins, ls_outcome};
            Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, function_reqs, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.PBDateTime, PBDataType.PBDateTime, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBInt, PBDataType.PBInt, PBDataType.PBInt, PBDataType.PBInt, PBDataType.PBInt, PBDataType.PBInt, PBDataType.PBString}, lv_fetch);
            ldt_nvl_date = (PBDateTime)lv_fetch[0];
            ldt_outcome_dt = (PBDateTime)lv_fetch[1];
            ls_row_final_ind = (PBString)lv_fetch[2];
            ls_row_in_time_ind = (PBString)lv_fetch[3];
            ls_row_escalate_ind = (PBString)lv_fetch[4];
            li_row_taken_hrs = (PBInt)lv_fetch[5];
            li_row_over_hrs = (PBInt)lv_fetch[6];
            li_row_under_hrs = (PBInt)lv_fetch[7];
            li_row_resp_days = (PBInt)lv_fetch[8];
            li_row_resp_hrs = (PBInt)lv_fetch[9];
            li_row_resp_mins = (PBInt)lv_fetch[10];
            // ls_outcome takes the cursor's last column, skip_time_taken, and this is the value
            // the "I" and "R" tests below check. A row counts only if its finalised flag is "Y"
            // and this value is "I" or "R". Any other row sets the overall final flag to "N".
            ls_outcome = (PBString)lv_fetch[11];
            // SQLCode 0 means a row was read. Any other value, such as 100 after the last row or a
            // negative error code, stops the loop before that row is used.
            ll_row = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if ((bool)(ll_row != new PBLong(0)))
            {
                break;
            }
            //finalised or response activities
            if ((bool)(ls_row_final_ind == ls_final_ind_org & (ls_outcome == "I" | ls_outcome == "R")))
            {
                //latest outcome date and time
                if ((bool)PBSystemFunctions.IsNull((PBAny)ldt_fin_date))
                {
                    // This only applies on the first counted row; after that, the comparisons
                    // below keep the latest date and time pair.
                    ldt_fin_date = ldt_nvl_date;
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)ldt_fin_time))
                {
                    ldt_fin_time = ldt_outcome_dt;
                }
                // Compares dates first and times only when the dates tie. Example: holding day 3
                // at 10:00, a row of day 3 at 14:00 moves only the time, a row of day 5 at 09:00
                // replaces both, and a row of day 2 is ignored.
                if (!(bool)(ldt_fin_date > ldt_nvl_date))
                {
                    if ((bool)(ldt_fin_date < ldt_nvl_date))
                    {
                        ldt_fin_date = ldt_nvl_date;
                        ldt_fin_time = ldt_outcome_dt;
                    }
                    else
                    {
                        if (!(bool)(ldt_fin_time > ldt_outcome_dt))
                        {
                            ldt_fin_time = ldt_outcome_dt;
                        }
                    }
                }
                //in time and escalation
                if (!(bool)(ls_row_in_time_ind == ls_final_ind_org))
                {
                    // One counted row that is not "Y" for in time makes the whole request not in
                    // time, and later rows never set it back.
                    ls_in_time_ind = ls_in_time_ind_org;
                }
                // Escalation latches the other way: a single counted row marked "Y" is enough to
                // make the result "Y".
                if ((bool)(ls_row_escalate_ind == ls_final_ind_org))
                {
                    ls_escalate_ind = ls_final_ind_org;
                }
                // Null hour columns are treated as zero, since PowerBuilder arithmetic involving a
                // null yields null, which would otherwise carry into the running totals.
                if ((bool)PBSystemFunctions.IsNull((PBAny)li_row_taken_hrs))
                {
                    li_row_taken_hrs = new PBInt(0);
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)li_row_over_hrs))
                {
                    li_row_over_hrs = new PBInt(0);
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)li_row_under_hrs))
                {
                    li_row_under_hrs = new PBInt(0);
                }
                // Always true at this point, because the outer test already required "I" or "R".
                if ((bool)(ls_outcome == "I" | ls_outcome == "R"))
                {
                    // The taken_hrs column is summed into li_total_mins, which the due-date step
                    // divides by 60 after the loop.
                    li_total_mins = li_total_mins + li_row_taken_hrs;
                    //response time
                    if ((bool)(ls_outcome == "R"))
                    {
                        //skip hours and minutes
                        if ((bool)(li_row_resp_mins != new PBInt(0)))
                        {
                            // Only "R" rows add to the skip total, which is kept in minutes:
                            // response minutes are added as they are and response hours are
                            // multiplied by 60.
                            li_skip_mins = li_skip_mins + li_row_resp_mins;
                        }
                        if ((bool)(li_row_resp_hrs != new PBInt(0)))
                        {
                            li_skip_mins = li_skip_mins + (PBInt)((PBLong)li_row_resp_hrs * new PBLong(60));
                        }
                        //response days
                        if ((bool)(li_row_resp_days != new PBInt(0)))
                        {
                            // Response days become hours using the working hours of the weekday
                            // the outcome fell on. DayNumber gives 1 for Sunday through 7 for
                            // Saturday, and that value indexes ii_hrs_a_day directly.
                            li_day_number = PBSystemFunctions.DayNumber(PBSystemFunctions.Date((PBAny)ldt_outcome_dt));
                            // A zero day number is skipped, so array element 0 is never read.
                            if ((bool)(li_day_number != new PBInt(0)))
                            {
                                li_hrs_day = (PBInt)((PBArray)ii_hrs_a_day)[(PBLong)li_day_number];
                                //convert days to hours
                                li_skip_time_taken = (PBInt)((PBLong)li_row_resp_days * (PBLong)li_hrs_day);
                                // Example: 2 response days on a weekday worth 8 hours give 16
                                // hours, which adds 960 minutes to the skip total. Each product is
                                // computed as a long and then narrowed back to an int.
                                li_skip_mins = li_skip_mins + (PBInt)((PBLong)li_skip_time_taken * new PBLong(60));
                            }
                        }
                    }
                }
                // Set after every counted row, so it ends up holding the full sum; it stays 0 when
                // no row counts.
                li_taken_hrs = li_total_mins;
                // Over and under hours are summed across all counted rows, with no split between
                // "I" and "R" outcomes.
                li_over_hrs = (PBInt)((PBLong)li_over_hrs + (PBLong)li_row_over_hrs);
                li_under_hrs = (PBInt)((PBLong)li_under_hrs + (PBLong)li_row_under_hrs);
            }
            else
            {
                //not final
                ls_final_ind = ls_in_time_ind_org;
            }
        }
        Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, function_reqs);
        // A positive taken total is used to derive the due date from the request time; otherwise
        // the booked time is used as the due date.
        if ((bool)((PBLong)li_total_mins > new PBLong(0)))
        {
            // Example: a total of 120 gives 2 hours.
            li_total_hrs = (PBInt)((PBDouble)li_total_mins / (PBDouble)new PBInt(60));
            // Splits the hours into whole working weeks and leftover hours. With il_wk_hrs of 40
            // and 5 days per week, 95 hours gives 2 weeks, which is 10 days, plus 15 hours. The
            // rounding applies here as well, but a week count that rounds up is taken back by one,
            // so 59 hours gives 1 week and 19 hours, and 61 hours gives 1 week and 21 hours.
            ll_weeks = (PBLong)((PBDouble)li_total_hrs / (PBDouble)il_wk_hrs);
            if ((bool)(ll_weeks * il_wk_hrs > (PBLong)li_total_hrs))
            {
                ll_weeks = ll_weeks - new PBLong(1);
            }
            // ll_mins_a_week and ll_remain_mins hold hours, not minutes: the hours in the whole
            // weeks and the hours left over.
            ll_mins_a_week = ll_weeks * il_wk_hrs;
            ll_remain_mins = (PBLong)li_total_hrs - ll_mins_a_week;
            ll_days = ll_weeks * il_days_per_week;
            // The due date counts from the request time, not the booked time, using the calendar
            // flags and code from whichever settings row was kept.
            ldt_due_date = c__f_rs_calc_resp_day.f_rs_calc_resp_day(ldt_request_dt, (PBInt)ll_days, (PBInt)ll_remain_mins, ls_include_sat, ls_include_sun, ls_include_hols, ls_include_shols, ls_cal_code, ls_weekend_ind);
        }
        else
        {
            ldt_due_date = ldt_booked_time;
        }
        // The skip total from "R" rows can move the booked time. It is split into weeks and hours
        // as above, and then the base response days and hours from the settings are added.
        if ((bool)(li_skip_mins != new PBInt(0)))
        {
            li_skip_hrs = (PBInt)((PBDouble)li_skip_mins / (PBDouble)new PBInt(60));
            ll_weeks = new PBLong(0);
            ll_mins_a_week = new PBLong(0);
            ll_remain_mins = new PBLong(0);
            ll_weeks = (PBLong)((PBDouble)li_skip_hrs / (PBDouble)il_wk_hrs);
            if ((bool)(ll_weeks * il_wk_hrs > (PBLong)li_skip_hrs))
            {
                ll_weeks = ll_weeks - new PBLong(1);
            }
            ll_mins_a_week = ll_weeks * il_wk_hrs;
            ll_remain_mins = (PBLong)li_skip_hrs - ll_mins_a_week;
            ll_days = ll_weeks * il_days_per_week;
            // Example: 960 skip minutes give 16 hours; with il_wk_hrs at 40 that is 0 weeks and 16
            // hours. Base values of 1 day and 4 hours then make 1 day and 20 hours.
            ll_days = ll_days + (PBLong)li_resp_days;
            ll_remain_mins = ll_remain_mins + (PBLong)li_resp_hrs;
            ldt_new_due_date = c__f_rs_calc_resp_day.f_rs_calc_resp_day(ldt_request_dt, (PBInt)ll_days, (PBInt)ll_remain_mins, ls_include_sat, ls_include_sun, ls_include_hols, ls_include_shols, ls_cal_code, ls_weekend_ind);
            // The booked time can only move later or stay the same; a new due date earlier than it
            // is ignored. The local value is replaced before the update runs, so the checks below
            // use it whether or not the update commits.
            if ((bool)(ldt_new_due_date >= ldt_booked_time))
            {
                ldt_booked_time = ldt_new_due_date;
                ldt_booked_date = PBSystemFunctions.Date((PBAny)ldt_new_due_date);
                // AutoCommit is switched off so the update is ended by the explicit commit or
                // rollback below. This method never switches it back on.
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new string[] {@"update sr_requests 
   set booked_date = ", @",
   booked_time = ", @"
   where request_id = ", @" "}, new IPBValue[] {ldt_booked_date, ldt_new_due_date, ll_req_id}), new IPBValue[] {ldt_booked_date, ldt_new_due_date, ll_req_id}, c__traveller.GetCurrentApplication().sqlca);
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
                {
                    Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                }
                else
                {
                    // On failure the update is rolled back and the user is warned, but the method
                    // carries on and still returns a result.
                    Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    Sybase.PowerBuilder.PBSystemFunctions.MessageBox("Error", "Error updating request due date", new PBIconValue(PBIcon.Exclamation));
                }
            }
        }
        // The request is in time only when no counted row was late and the booked time is on or
        // after both the due date and the latest finish time. When in time, the over hours are
        // cleared.
        if ((bool)(ldt_booked_time >= ldt_due_date & ls_in_time_ind == "Y"))
        {
            // A booked time earlier than the latest counted finish time makes the request late,
            // even when the due date is met.
            if ((bool)(ldt_booked_time >= ldt_fin_time))
            {
                ls_in_time_ind = "Y";
                li_over_hrs = new PBInt(0);
            }
            else
            {
                ls_in_time_ind = "N";
            }
        }
        else
        {
            ls_in_time_ind = "N";
        }
        // For a request that is not final, the finish values become today at midnight and the
        // moment captured at the start, replacing any latest finish found in the loop.
        if ((bool)(ls_final_ind == "N"))
        {
            ldt_fin_date = PBSystemFunctions.DateTime(ldt_today, PBSystemFunctions.Time("00:00:00"));
            ldt_fin_time = ldt_now_dt;
        }
        lst_final_sla.s_final = ls_final_ind;
        lst_final_sla.s_in_time = ls_in_time_ind;
        lst_final_sla.s_escalate = ls_escalate_ind;
        // The int hour totals are widened to long for the result structure.
        lst_final_sla.s_taken_hrs = (PBLong)li_taken_hrs;
        lst_final_sla.s_over_hrs = (PBLong)li_over_hrs;
        lst_final_sla.s_under_hrs = (PBLong)li_under_hrs;
        lst_final_sla.s_fin_date = ldt_fin_date;
        lst_final_sla.s_fin_time = ldt_fin_time;
        return lst_final_sla;
    }

}
#pragma warning restore 1591
