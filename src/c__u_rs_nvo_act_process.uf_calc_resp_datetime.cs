/*
 * Computes the response due date-time for one position of a service request, starting from its
 * assignment date-time. It first builds a working window (from time, to time and length in
 * seconds) for each weekday from sr_special_dates. It then takes the response rules from
 * sr_req_manual_act or, failing that, from sr_req_profile, first with and then without the
 * function code. A fixed manual response time is returned as stored, and a zero duration returns
 * the assignment date-time. Otherwise the start moves to the first usable day, whole response days
 * are stepped over usable days, and any hours and minutes are consumed from the daily windows. Day
 * usability comes from uf_chk_date_ok and the include flags when no calendar code is set, and from
 * sr_cal_dates, uf_get_next_cal_date and uf_get_next_day when one is.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.Interop;
using System;
using Sybase.PowerBuilder.DB;

public partial class c__u_rs_nvo_act_process : PBNonVisualObject
{
    /// <summary>
    /// Returns the due date-time. Every select runs on the application's sqlca, and its outcome is
    /// read from SQLCode right after the call, so no other statement may be placed between a select
    /// and that read.
    /// </summary>
    [PBFunction("uf_calc_resp_datetime", PBModifier.None, PBFunctionType.Function)]
    public virtual PBDateTime uf_calc_resp_datetime(PBLong a_act_id, PBLong a_req_id, PBDateTime a_assign_dt, PBInt a_pos_no)
    {
        PBLong retcode = PBLong.DefaultValue;
        PBLong l_req_id = PBLong.DefaultValue;
        PBLong l_seconds_cal = PBLong.DefaultValue;
        PBLong l_avail_secs = PBLong.DefaultValue;
        PBLong l_from_secs = PBLong.DefaultValue;
        PBLong l_to_secs = PBLong.DefaultValue;
        PBLong l_temp_hrs = PBLong.DefaultValue;
        PBLong l_temp_secs = PBLong.DefaultValue;
        PBLong l_temp_mins = PBLong.DefaultValue;
        // Indexed 1..7 in the order of wday_name, Sunday first. This matches the numbering
        // DayNumber returns, so a date's DayNumber picks its own weekday's entry directly.
        PBBoundedLongArray l_wday_avail_secs = new PBBoundedLongArray(new PBArray.ArrayBounds(new int[] { 1, 7 }));
        PBLong l_response_days = PBLong.DefaultValue;
        PBLong l_response_hrs = PBLong.DefaultValue;
        PBLong l_response_mins = PBLong.DefaultValue;
        PBLong l_run_time_secs = PBLong.DefaultValue;
        PBInt wn = PBInt.DefaultValue;
        PBInt wday_no = PBInt.DefaultValue;
        PBString wday = PBString.DefaultValue;
        PBString l_include_sat = PBString.DefaultValue;
        PBString l_include_sun = PBString.DefaultValue;
        PBString l_include_hols = PBString.DefaultValue;
        PBString l_include_shols = PBString.DefaultValue;
        PBBoundedStringArray wday_name = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 7 }));
        PBString l_cal_code_s = PBString.DefaultValue;
        PBString l_service_code = PBString.DefaultValue;
        PBString l_request_code = PBString.DefaultValue;
        PBString l_function_code = PBString.DefaultValue;
        PBString for_time = PBString.DefaultValue;
        PBDate l_cal_date = PBDate.DefaultValue;
        PBDate ws_avail_cal_date = PBDate.DefaultValue;
        PBDate l_today = PBDate.DefaultValue;
        PBTime l_wday_time = PBTime.DefaultValue;
        // Start and end of each weekday's window. A weekday without a window gets midnight for
        // both, which makes every later "time before window end" test false, so that weekday never
        // supplies working time.
        PBBoundedTimeArray l_wday_from_time_a = new PBBoundedTimeArray(new PBArray.ArrayBounds(new int[] { 1, 7 }));
        PBBoundedTimeArray l_wday_to_time_a = new PBBoundedTimeArray(new PBArray.ArrayBounds(new int[] { 1, 7 }));
        PBTime ws_avail_time = PBTime.DefaultValue;
        PBTime l_wday_from_time = PBTime.DefaultValue;
        PBDateTime l_ws_work_dtm = PBDateTime.DefaultValue;
        PBDateTime l_assign_dt = PBDateTime.DefaultValue;
        PBDateTime l_response_date = PBDateTime.DefaultValue;
        PBDateTime l_response_time = PBDateTime.DefaultValue;
        PBDateTime l_special_from_dtm = PBDateTime.DefaultValue;
        PBDateTime l_special_to_dtm = PBDateTime.DefaultValue;
        PBBoolean day_value_ok = PBBoolean.DefaultValue;
        // Exactly one of day_logic, time_logic and hrs_or_mins_logic is set true below, and it
        // picks which of the three counting loops runs.
        PBBoolean day_logic = new PBBoolean(false);
        // first_time marks the first pass of day counting. first_time_in_loop does the same for
        // the time-consuming part of the combined mode, so each part can treat its starting day
        // specially.
        PBBoolean first_time = PBBoolean.DefaultValue;
        PBBoolean time_logic = new PBBoolean(false);
        PBBoolean hrs_or_mins_logic = new PBBoolean(false);
        PBBoolean first_time_in_loop = PBBoolean.DefaultValue;
        l_req_id = a_req_id;
        l_assign_dt = a_assign_dt;
        // wn carries the position number into the where clauses of every rule lookup.
        wn = a_pos_no;
        // Today's date drives the start-time rule: only on today is an assignment time later than
        // the window start kept.
        l_today = PBSystemFunctions.Today();
        ((PBArray)wday_name)[(PBLong)new PBInt(1)] = new PBString("Sunday");
        ((PBArray)wday_name)[(PBLong)new PBInt(2)] = new PBString("Monday");
        ((PBArray)wday_name)[(PBLong)new PBInt(3)] = new PBString("Tuesday");
        ((PBArray)wday_name)[(PBLong)new PBInt(4)] = new PBString("Wednesday");
        ((PBArray)wday_name)[(PBLong)new PBInt(5)] = new PBString("Thursday");
        ((PBArray)wday_name)[(PBLong)new PBInt(6)] = new PBString("Friday");
        ((PBArray)wday_name)[(PBLong)new PBInt(7)] = new PBString("Saturday");
        // Loads one window per weekday by looking up the row whose special_name equals the weekday
        // name held in wday_name.
        wday_no = new PBInt(1);
        while ((bool)(wday_no <= new PBInt(7)))
        {
            wday = (PBString)((PBArray)wday_name)[(PBLong)wday_no];
            IPBValue[] l_special_out = new IPBValue[] { l_special_from_dtm, l_special_to_dtm };
            PBSQL.Select(PBSession.CurrentSession.rtthis,
                new DBStatement(
                    new DBStatement(new string[] { "select from_time,to_time     from sr_special_dates    where special_name = ", " " },
                        new IPBValue[] { wday }),
                    new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
                new IPBValue[] { wday },
                l_special_out,
                new PBDataType[] { PBDataType.DateTime, PBDataType.DateTime },
                c__traveller.GetCurrentApplication().sqlca);
            // The select fills l_special_out, so both datetimes are read back from it before
            // SQLCode is checked.
            l_special_from_dtm = (PBDateTime)(object)l_special_out[0];
            l_special_to_dtm = (PBDateTime)(object)l_special_out[1];
            retcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // SQLCode 0 means a row was found. Any other value gives that weekday an empty window:
            // zero seconds and midnight for both ends.
            if ((bool)(retcode == (PBLong)new PBInt(0)))
            {
                l_wday_time = PBSystemFunctions.Time((PBAny)l_special_from_dtm);
                ((PBArray)l_wday_from_time_a)[(PBLong)wday_no] = l_wday_time;
                l_temp_hrs = (PBLong)PBSystemFunctions.Hour(l_wday_time);
                l_temp_mins = (PBLong)PBSystemFunctions.Minute(l_wday_time);
                l_temp_secs = (PBLong)PBSystemFunctions.Second(l_wday_time);
                // Time of day in seconds since midnight. For example, 08:30:15 gives 8*3600 +
                // 30*60 + 15 = 30615.
                l_from_secs = l_temp_hrs * (PBLong)new PBInt(3600) + l_temp_mins * (PBLong)new PBInt(60) + l_temp_secs;
                l_wday_time = PBSystemFunctions.Time((PBAny)l_special_to_dtm);
                ((PBArray)l_wday_to_time_a)[(PBLong)wday_no] = l_wday_time;
                l_temp_hrs = (PBLong)PBSystemFunctions.Hour(l_wday_time);
                l_temp_mins = (PBLong)PBSystemFunctions.Minute(l_wday_time);
                l_temp_secs = (PBLong)PBSystemFunctions.Second(l_wday_time);
                l_to_secs = l_temp_hrs * (PBLong)new PBInt(3600) + l_temp_mins * (PBLong)new PBInt(60) + l_temp_secs;
                // Window length, e.g. from 08:00 (28800) to 17:00 (61200) gives 32400 seconds.
                // Only the time parts of the stored datetimes count.
                l_seconds_cal = l_to_secs - l_from_secs;
                ((PBArray)l_wday_avail_secs)[(PBLong)wday_no] = l_seconds_cal;
            }
            else
            {
                ((PBArray)l_wday_avail_secs)[(PBLong)wday_no] = (PBLong)new PBInt(0);
                ((PBArray)l_wday_to_time_a)[(PBLong)wday_no] = PBSystemFunctions.Time(new PBString("00:00:00"));
                ((PBArray)l_wday_from_time_a)[(PBLong)wday_no] = PBSystemFunctions.Time(new PBString("00:00:00"));
            }
            // wday_no is reused further down as the weekday index of whichever date is being
            // examined.
            wday_no += new PBInt(1);
        }
        // The request's service, request and function codes serve as keys for the profile lookups
        // below.
        IPBValue[] l_request_out = new IPBValue[] { l_service_code, l_request_code, l_function_code };
        PBSQL.Select(PBSession.CurrentSession.rtthis,
            new DBStatement(
                new DBStatement(new string[] { "select service_code,request_code,function_code     from sr_requests    where request_id = ", " " },
                    new IPBValue[] { l_req_id }),
                new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
            new IPBValue[] { l_req_id },
            l_request_out,
            new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String },
            c__traveller.GetCurrentApplication().sqlca);
        l_service_code = (PBString)(object)l_request_out[0];
        l_request_code = (PBString)(object)l_request_out[1];
        l_function_code = (PBString)(object)l_request_out[2];
        retcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // Per-request rules for this position: calendar code, duration parts, an optional fixed
        // response date and time, and the four include flags.
        IPBValue[] l_manual_out = new IPBValue[] {
            l_cal_code_s,
            l_response_days,
            l_response_hrs,
            l_response_mins,
            l_response_date,
            l_response_time,
            l_include_sat,
            l_include_sun,
            l_include_hols,
            l_include_shols };
        PBSQL.Select(PBSession.CurrentSession.rtthis,
            new DBStatement(
                new DBStatement(new string[] { "select cal_code,response_days,response_hrs,response_mins,response_date,   response_time,include_sat,include_sun,include_hols,include_shols     from sr_req_manual_act    where request_id = ", "    and position_no = ", " " },
                    new IPBValue[] { l_req_id, wn }),
                new DBOutputVarInfo[] {
                    new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
            new IPBValue[] { l_req_id, wn },
            l_manual_out,
            new PBDataType[] {
                PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.DateTime,
                PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String },
            c__traveller.GetCurrentApplication().sqlca);
        l_cal_code_s = (PBString)(object)l_manual_out[0];
        l_response_days = (PBLong)(object)l_manual_out[1];
        l_response_hrs = (PBLong)(object)l_manual_out[2];
        l_response_mins = (PBLong)(object)l_manual_out[3];
        l_response_date = (PBDateTime)(object)l_manual_out[4];
        l_response_time = (PBDateTime)(object)l_manual_out[5];
        l_include_sat = (PBString)(object)l_manual_out[6];
        l_include_sun = (PBString)(object)l_manual_out[7];
        l_include_hols = (PBString)(object)l_manual_out[8];
        l_include_shols = (PBString)(object)l_manual_out[9];
        retcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // A found manual row with a response date set bypasses all calculation. The value returned
        // is the stored response_time column, not a computed one.
        if ((bool)(retcode == (PBLong)new PBInt(0)) && !(bool)PBSystemFunctions.IsNull((PBAny)l_response_date))
        {
            return l_response_time;
        }
        // Only a missing manual row or a failed query falls back to the profile. A found row with
        // a null response date keeps its own duration, calendar and flags.
        if ((bool)(retcode != (PBLong)new PBInt(0)))
        {
            IPBValue[] l_profile_out = new IPBValue[] {
                l_cal_code_s,
                l_response_days,
                l_response_hrs,
                l_response_mins,
                l_include_sat,
                l_include_sun,
                l_include_hols,
                l_include_shols };
            // Profile lookup keyed on the request's service, request and function codes plus the
            // position.
            PBSQL.Select(PBSession.CurrentSession.rtthis,
                new DBStatement(
                    new DBStatement(new string[] { "select cal_code,response_days,response_hrs,response_mins,include_sat,   include_sun,include_hols,include_shols     from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and position_no = ", " " },
                        new IPBValue[] { l_service_code, l_request_code, l_function_code, wn }),
                    new DBOutputVarInfo[] {
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
                new IPBValue[] { l_service_code, l_request_code, l_function_code, wn },
                l_profile_out,
                new PBDataType[] {
                    PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long,
                    PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String },
                c__traveller.GetCurrentApplication().sqlca);
            l_cal_code_s = (PBString)(object)l_profile_out[0];
            l_response_days = (PBLong)(object)l_profile_out[1];
            l_response_hrs = (PBLong)(object)l_profile_out[2];
            l_response_mins = (PBLong)(object)l_profile_out[3];
            l_include_sat = (PBString)(object)l_profile_out[4];
            l_include_sun = (PBString)(object)l_profile_out[5];
            l_include_hols = (PBString)(object)l_profile_out[6];
            l_include_shols = (PBString)(object)l_profile_out[7];
            retcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // With no exact profile row, the same lookup is repeated with an empty string in place
            // of the function code.
            if ((bool)(retcode != (PBLong)new PBInt(0)))
            {
                // wday is reused here as the function-code key of the repeated lookup.
                wday = new PBString("");
                IPBValue[] l_generic_out = new IPBValue[] {
                    l_cal_code_s,
                    l_response_days,
                    l_response_hrs,
                    l_response_mins,
                    l_include_sat,
                    l_include_sun,
                    l_include_hols,
                    l_include_shols };
                PBSQL.Select(PBSession.CurrentSession.rtthis,
                    new DBStatement(
                        new DBStatement(new string[] { "select cal_code,response_days,response_hrs,response_mins,include_sat,   include_sun,include_hols,include_shols     from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and position_no = ", " " },
                            new IPBValue[] { l_service_code, l_request_code, wday, wn }),
                        new DBOutputVarInfo[] {
                            new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
                    new IPBValue[] { l_service_code, l_request_code, wday, wn },
                    l_generic_out,
                    new PBDataType[] {
                        PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long,
                        PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String },
                    c__traveller.GetCurrentApplication().sqlca);
                l_cal_code_s = (PBString)(object)l_generic_out[0];
                l_response_days = (PBLong)(object)l_generic_out[1];
                l_response_hrs = (PBLong)(object)l_generic_out[2];
                l_response_mins = (PBLong)(object)l_generic_out[3];
                l_include_sat = (PBString)(object)l_generic_out[4];
                l_include_sun = (PBString)(object)l_generic_out[5];
                l_include_hols = (PBString)(object)l_generic_out[6];
                l_include_shols = (PBString)(object)l_generic_out[7];
                retcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            }
        }
        // A null calendar code is turned into an empty one. Below, an empty code selects the
        // include-flag day rules instead of a calendar.
        if ((bool)PBSystemFunctions.IsNull((PBAny)l_cal_code_s))
        {
            l_cal_code_s = new PBString("");
        }
        // Null days count as zero. Hours and minutes are not defaulted here.
        if ((bool)PBSystemFunctions.IsNull((PBAny)l_response_days))
        {
            l_response_days = (PBLong)new PBInt(0);
        }
        // Hours and minutes are merged into one working-time budget, e.g. 2 h 30 min gives 2*3600
        // + 30*60 = 9000 seconds.
        l_run_time_secs = l_response_hrs * (PBLong)new PBInt(3600) + l_response_mins * (PBLong)new PBInt(60);
        // With no days and no working time, the response is due at the assignment moment itself.
        if ((bool)(l_response_days == (PBLong)new PBInt(0) & l_run_time_secs == (PBLong)new PBInt(0)))
        {
            return l_assign_dt;
        }
        // Days only: whole usable days are counted, and the time of day reached at the start is
        // carried over.
        if ((bool)(l_response_days != (PBLong)new PBInt(0) & l_run_time_secs == (PBLong)new PBInt(0)))
        {
            day_logic = new PBBoolean(true);
            time_logic = new PBBoolean(false);
            hrs_or_mins_logic = new PBBoolean(false);
        }
        else
        {
            // Hours or minutes only: the seconds budget is consumed from the daily windows.
            if ((bool)(l_response_days == (PBLong)new PBInt(0) & l_run_time_secs != (PBLong)new PBInt(0)))
            {
                time_logic = new PBBoolean(true);
                day_logic = new PBBoolean(false);
                hrs_or_mins_logic = new PBBoolean(false);
            }
            else
            {
                // Both set: days are counted first, then the budget is consumed from the day
                // reached.
                day_logic = new PBBoolean(false);
                time_logic = new PBBoolean(false);
                hrs_or_mins_logic = new PBBoolean(true);
            }
        }
        // The start point is the assignment date and time. The following loop moves it onto the
        // first usable day.
        ws_avail_cal_date = PBSystemFunctions.Date((PBAny)l_assign_dt);
        ws_avail_time = PBSystemFunctions.Time((PBAny)l_assign_dt);
        for_time = new PBString("Y");
        // Without a calendar, this loop repeats until uf_chk_date_ok accepts a date. With a
        // calendar, it makes a single pass.
        while ((bool)(for_time == new PBString("Y")))
        {
            if ((bool)(l_cal_code_s == new PBString("")))
            {
                // uf_chk_date_ok decides from the date and the four include flags whether the day
                // counts.
                day_value_ok = uf_chk_date_ok(ws_avail_cal_date, l_include_sat, l_include_sun, l_include_hols, l_include_shols);
                if ((bool)(day_value_ok == new PBBoolean(true)))
                {
                    for_time = new PBString("N");
                    wday_no = PBSystemFunctions.DayNumber(ws_avail_cal_date);
                    // On today, an assignment before the window start is raised to the start, and
                    // a later one is kept. On any other day, the time becomes that day's window
                    // start. For example, with a 08:00–17:00 window, assigned today at 07:15 gives
                    // 08:00, while assigned today at 10:20 stays 10:20.
                    if ((bool)(ws_avail_cal_date == l_today))
                    {
                        l_wday_from_time = (PBTime)((PBArray)l_wday_from_time_a)[(PBLong)wday_no];
                        if ((bool)(ws_avail_time <= l_wday_from_time))
                        {
                            ws_avail_time = (PBTime)((PBArray)l_wday_from_time_a)[(PBLong)wday_no];
                        }
                    }
                    else
                    {
                        ws_avail_time = (PBTime)((PBArray)l_wday_from_time_a)[(PBLong)wday_no];
                    }
                }
                else
                {
                    // A rejected day moves the start to the next day's window start, and the loop
                    // tests that day.
                    ws_avail_cal_date = PBSystemFunctions.RelativeDate(ws_avail_cal_date, new PBInt(1));
                    wday_no = PBSystemFunctions.DayNumber(ws_avail_cal_date);
                    ws_avail_time = (PBTime)((PBArray)l_wday_from_time_a)[(PBLong)wday_no];
                }
            }
            else
            {
                // The calendar lookup compares against the date as a datetime at midnight.
                l_ws_work_dtm = PBSystemFunctions.DateTime((PBAny)ws_avail_cal_date);
                IPBValue[] l_cal_out = new IPBValue[] { wday };
                // A row in sr_cal_dates for this calendar code and date marks the date as usable.
                // wday only receives the selected code.
                PBSQL.Select(PBSession.CurrentSession.rtthis,
                    new DBStatement(
                        new DBStatement(new string[] { "select cal_code     from sr_cal_dates    where cal_code = ", "    and cal_date = ", " " },
                            new IPBValue[] { l_cal_code_s, l_ws_work_dtm }),
                        new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                    new IPBValue[] { l_cal_code_s, l_ws_work_dtm },
                    l_cal_out,
                    new PBDataType[] { PBDataType.String },
                    c__traveller.GetCurrentApplication().sqlca);
                wday = (PBString)(object)l_cal_out[0];
                retcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                // One pass suffices. If the date is in the calendar, the assignment time is kept
                // unchanged with no window adjustment. Otherwise the date is replaced by what
                // uf_get_next_cal_date returns, which is not checked again.
                for_time = new PBString("N");
                if ((bool)(retcode != (PBLong)new PBInt(0)))
                {
                    l_cal_date = uf_get_next_cal_date(l_cal_code_s, ws_avail_cal_date);
                    // If the calendar has no later date, the calculation is abandoned and the
                    // assignment date-time is returned.
                    if ((bool)PBSystemFunctions.IsNull((PBAny)l_cal_date))
                    {
                        return l_assign_dt;
                    }
                    ws_avail_cal_date = l_cal_date;
                    wday_no = PBSystemFunctions.DayNumber(ws_avail_cal_date);
                    ws_avail_time = (PBTime)((PBArray)l_wday_from_time_a)[(PBLong)wday_no];
                }
            }
        }
        // Each counting loop below starts with for_time "Y" and stops by setting it to "N". Only
        // the loop whose mode flag is true runs.
        for_time = new PBString("Y");
        first_time = new PBBoolean(true);
        if ((bool)(day_logic == new PBBoolean(true)))
        {
            while ((bool)(for_time == new PBString("Y")))
            {
                // Each pass steps to the next usable day and uses up one response day, until none
                // are left.
                if ((bool)(l_response_days > (PBLong)new PBInt(0)))
                {
                    if ((bool)(l_cal_code_s == new PBString("")))
                    {
                        // The start day itself is not counted: on the first pass, an accepted
                        // start day is stepped past before counting begins. For example, start
                        // Monday, 2 days, weekends excluded: Tuesday leaves 1, Wednesday leaves 0,
                        // so the result is Wednesday at the carried time.
                        if ((bool)(first_time == new PBBoolean(true)))
                        {
                            first_time = new PBBoolean(false);
                            day_value_ok = uf_chk_date_ok(ws_avail_cal_date, l_include_sat, l_include_sun, l_include_hols, l_include_shols);
                            if ((bool)(day_value_ok == new PBBoolean(true)))
                            {
                                l_cal_date = PBSystemFunctions.RelativeDate(ws_avail_cal_date, new PBInt(1));
                                ws_avail_cal_date = l_cal_date;
                            }
                        }
                        else
                        {
                            l_cal_date = PBSystemFunctions.RelativeDate(ws_avail_cal_date, new PBInt(1));
                            ws_avail_cal_date = l_cal_date;
                        }
                        // Rejected days are passed over without reducing the count, so only usable
                        // days are counted.
                        day_value_ok = uf_chk_date_ok(ws_avail_cal_date, l_include_sat, l_include_sun, l_include_hols, l_include_shols);
                        if ((bool)(day_value_ok == new PBBoolean(true)))
                        {
                            l_response_days -= (PBLong)new PBInt(1);
                        }
                    }
                    else
                    {
                        // With a calendar, each next calendar date counts as one day. When the
                        // calendar runs out, the loop stops at the last date reached with days
                        // still left.
                        l_cal_date = uf_get_next_cal_date(l_cal_code_s, ws_avail_cal_date);
                        if ((bool)PBSystemFunctions.IsNull((PBAny)l_cal_date))
                        {
                            for_time = new PBString("N");
                        }
                        else
                        {
                            l_response_days -= (PBLong)new PBInt(1);
                            ws_avail_cal_date = l_cal_date;
                        }
                    }
                }
                else
                {
                    for_time = new PBString("N");
                }
            }
        }
        // Consumes the seconds budget from the daily windows, day after day, until it fits into
        // the rest of one window.
        if ((bool)(time_logic == new PBBoolean(true)))
        {
            while ((bool)(for_time == new PBString("Y")))
            {
                if ((bool)(l_run_time_secs > (PBLong)new PBInt(0)))
                {
                    // The first pass uses the start day. Later passes ask uf_get_next_day for the
                    // next usable day after the current one, and a null answer ends the loop at
                    // the point reached.
                    if ((bool)(first_time == new PBBoolean(true)))
                    {
                        first_time = new PBBoolean(false);
                        l_cal_date = ws_avail_cal_date;
                    }
                    else
                    {
                        l_cal_date = uf_get_next_day(ws_avail_cal_date, l_cal_code_s, l_include_sat, l_include_sun, l_include_hols, l_include_shols);
                    }
                    if ((bool)PBSystemFunctions.IsNull((PBAny)l_cal_date))
                    {
                        for_time = new PBString("N");
                    }
                    else
                    {
                        wday_no = PBSystemFunctions.DayNumber(l_cal_date);
                        // By default, the whole window of that weekday is available.
                        l_avail_secs = (PBLong)((PBArray)l_wday_avail_secs)[(PBLong)wday_no];
                        // A time at or past the window end gives no working time on that day. This
                        // includes every weekday with an empty window, whose end is midnight.
                        if ((bool)(ws_avail_time < (PBTime)((PBArray)l_wday_to_time_a)[(PBLong)wday_no]))
                        {
                            // On a day other than today, the time is reset to the window start. On
                            // today it is kept, and only raised to the start if earlier.
                            if ((bool)(l_cal_date != l_today))
                            {
                                ws_avail_time = (PBTime)((PBArray)l_wday_from_time_a)[(PBLong)wday_no];
                            }
                            if ((bool)(ws_avail_time < (PBTime)((PBArray)l_wday_from_time_a)[(PBLong)wday_no]))
                            {
                                ws_avail_time = (PBTime)((PBArray)l_wday_from_time_a)[(PBLong)wday_no];
                            }
                            // Starting inside the window leaves only the rest of it. For example,
                            // 15:00 in an 08:00–17:00 window gives SecondsAfter(15:00, 17:00) =
                            // 7200 seconds.
                            if ((bool)(ws_avail_time > (PBTime)((PBArray)l_wday_from_time_a)[(PBLong)wday_no]))
                            {
                                l_avail_secs = PBSystemFunctions.SecondsAfter(ws_avail_time, (PBTime)((PBArray)l_wday_to_time_a)[(PBLong)wday_no]);
                            }
                            // If the remaining budget fits, the due time is the current time plus
                            // the budget on this day. Otherwise this day's available seconds are
                            // deducted and the next day is tried. For example, 4 h (14400) from
                            // 15:00 uses 7200 today, then 7200 more from 08:00 on the next usable
                            // day gives 10:00.
                            if ((bool)(l_run_time_secs <= l_avail_secs))
                            {
                                ws_avail_cal_date = l_cal_date;
                                ws_avail_time = PBSystemFunctions.RelativeTime(ws_avail_time, l_run_time_secs);
                                for_time = new PBString("N");
                            }
                            else
                            {
                                l_run_time_secs -= l_avail_secs;
                            }
                        }
                        // An unfinished day leaves the date on this day at midnight, so the next
                        // pass fetches the following usable day and starts from its window start.
                        if ((bool)(for_time == new PBString("Y")))
                        {
                            ws_avail_cal_date = l_cal_date;
                            ws_avail_time = PBSystemFunctions.Time(new PBString("00:00:00"));
                        }
                    }
                }
                else
                {
                    for_time = new PBString("N");
                }
            }
        }
        // Combined mode first counts response days exactly as the days-only loop does. Once the
        // days reach zero, it consumes the seconds budget as the time-only loop does.
        if ((bool)(hrs_or_mins_logic == new PBBoolean(true)))
        {
            // The first time-consuming pass is marked separately, since first_time is already used
            // up by the day-counting part.
            first_time_in_loop = new PBBoolean(true);
            while ((bool)(for_time == new PBString("Y")))
            {
                if ((bool)(l_response_days > (PBLong)new PBInt(0)))
                {
                    if ((bool)(l_cal_code_s == new PBString("")))
                    {
                        if ((bool)(first_time == new PBBoolean(true)))
                        {
                            first_time = new PBBoolean(false);
                            day_value_ok = uf_chk_date_ok(ws_avail_cal_date, l_include_sat, l_include_sun, l_include_hols, l_include_shols);
                            if ((bool)(day_value_ok == new PBBoolean(true)))
                            {
                                l_cal_date = PBSystemFunctions.RelativeDate(ws_avail_cal_date, new PBInt(1));
                                ws_avail_cal_date = l_cal_date;
                            }
                        }
                        else
                        {
                            l_cal_date = PBSystemFunctions.RelativeDate(ws_avail_cal_date, new PBInt(1));
                            ws_avail_cal_date = l_cal_date;
                        }
                        day_value_ok = uf_chk_date_ok(ws_avail_cal_date, l_include_sat, l_include_sun, l_include_hols, l_include_shols);
                        if ((bool)(day_value_ok == new PBBoolean(true)))
                        {
                            l_response_days -= (PBLong)new PBInt(1);
                        }
                    }
                    else
                    {
                        l_cal_date = uf_get_next_cal_date(l_cal_code_s, ws_avail_cal_date);
                        if ((bool)PBSystemFunctions.IsNull((PBAny)l_cal_date))
                        {
                            for_time = new PBString("N");
                        }
                        else
                        {
                            l_response_days -= (PBLong)new PBInt(1);
                            ws_avail_cal_date = l_cal_date;
                        }
                    }
                }
                else
                {
                    if ((bool)(l_run_time_secs > (PBLong)new PBInt(0)))
                    {
                        // The time part starts on the day the day count ended on, with the time of
                        // day carried from the start point.
                        if ((bool)(first_time_in_loop == new PBBoolean(true)))
                        {
                            first_time_in_loop = new PBBoolean(false);
                            l_cal_date = ws_avail_cal_date;
                        }
                        else
                        {
                            l_cal_date = uf_get_next_day(ws_avail_cal_date, l_cal_code_s, l_include_sat, l_include_sun, l_include_hols, l_include_shols);
                        }
                        if ((bool)PBSystemFunctions.IsNull((PBAny)l_cal_date))
                        {
                            for_time = new PBString("N");
                        }
                        else
                        {
                            wday_no = PBSystemFunctions.DayNumber(l_cal_date);
                            l_avail_secs = (PBLong)((PBArray)l_wday_avail_secs)[(PBLong)wday_no];
                            if ((bool)(ws_avail_time < (PBTime)((PBArray)l_wday_to_time_a)[(PBLong)wday_no]))
                            {
                                // Unlike the time-only loop, the carried time is kept on the day
                                // the day count ended on, and reset to the window start only on
                                // later days. On those later days the time was already set to
                                // midnight, so raising it to the window start gives the same
                                // result.
                                if ((bool)(l_cal_date != ws_avail_cal_date))
                                {
                                    ws_avail_time = (PBTime)((PBArray)l_wday_from_time_a)[(PBLong)wday_no];
                                }
                                if ((bool)(ws_avail_time < (PBTime)((PBArray)l_wday_from_time_a)[(PBLong)wday_no]))
                                {
                                    ws_avail_time = (PBTime)((PBArray)l_wday_from_time_a)[(PBLong)wday_no];
                                }
                                if ((bool)(ws_avail_time > (PBTime)((PBArray)l_wday_from_time_a)[(PBLong)wday_no]))
                                {
                                    l_avail_secs = PBSystemFunctions.SecondsAfter(ws_avail_time, (PBTime)((PBArray)l_wday_to_time_a)[(PBLong)wday_no]);
                                }
                                if ((bool)(l_run_time_secs <= l_avail_secs))
                                {
                                    ws_avail_cal_date = l_cal_date;
                                    ws_avail_time = PBSystemFunctions.RelativeTime(ws_avail_time, l_run_time_secs);
                                    for_time = new PBString("N");
                                }
                                else
                                {
                                    l_run_time_secs -= l_avail_secs;
                                }
                            }
                            // As in the time-only loop, an unfinished day leaves the date on it at
                            // midnight before the next usable day is fetched.
                            if ((bool)(for_time == new PBString("Y")))
                            {
                                ws_avail_cal_date = l_cal_date;
                                ws_avail_time = PBSystemFunctions.Time(new PBString("00:00:00"));
                            }
                        }
                    }
                    else
                    {
                        for_time = new PBString("N");
                    }
                }
            }
        }
        // The result joins the date and time reached. If a loop ended because no further day was
        // found, this is the last point reached, which can be midnight of a day whose window did
        // not cover the budget.
        return PBSystemFunctions.DateTime(ws_avail_cal_date, ws_avail_time);
    }
}
