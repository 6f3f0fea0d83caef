/*
 * Computes working-time figures for a service request from a weekly working calendar and the
 * request's assignment rows. uf_load_day_work reads each weekday's opening and closing times from
 * sr_special_dates into per-weekday arrays indexed 1 (Sunday) to 7 (Saturday), which matches what
 * PowerBuilder's DayNumber returns, and derives daily and weekly totals. uf_calc_first_day_time
 * and uf_calc_last_day_time index those arrays, so uf_load_day_work must run first. They clip the
 * assignment and outcome instants (idt_assign, idt_ocome) to that day's working window and store
 * the seconds in il_day_tot. uf_calc_final_time separately sums the hours recorded in
 * sr_assigned_to for one request.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__u_rs_nvo_req_process : PBNonVisualObject
{
    #region Method:  uf_calc_final_time

    /// <summary>
    /// Reads every sr_assigned_to row of the request and adds up taken_hrs and under_hrs, counting
    /// only rows whose skip_time_taken is null, empty or "N". Example: rows (5, 1, "N"), (3, 0,
    /// "Y") and (2, 2, null) give s_taken_hrs 7 and s_under_hrs 3. The summed over_hrs is not
    /// copied into the result.
    /// </summary>
    [PBFunction("uf_calc_final_time", PBModifier.Private, PBFunctionType.Function)]
    public virtual c__st_rs_taken uf_calc_final_time(PBLong a_req_id)
    {
        #region Locals

        PBLong sqlrows = 0;
        PBLong worked_hrs = 0;
        PBLong work_hrs = 0;
        PBLong work_under_hrs = 0;
        PBLong total_worked_hrs = 0;
        PBLong total_work_hrs = 0;
        PBLong total_work_under_hrs = 0;
        PBString in_time = default(PBString);
        PBString in_time_ind = default(PBString);
        PBString escalate_ind = default(PBString);
        PBString escalated_ind = default(PBString);
        PBString skip_time_taken = default(PBString);
        c__st_rs_taken rs_time_taken;
        DBCursor c_taken;

        #endregion

        rs_time_taken = (c__st_rs_taken)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_taken));

        // The cursor binds il_req_id rather than the parameter, so the instance field must hold
        // the request id before the cursor is built. It also stays set after the call.
        il_req_id = a_req_id;

        // These defaults are returned when no row carries a more specific indicator, or when the
        // request has no rows.
        in_time = "Y";
        escalate_ind = "N";

        // cursor to calculate hrs taken, etc..
        {
            Object tmp0;
            c_taken = new DBCursor("__DBVARPrefix_c9", new [] {"   select in_time_ind,escalated_ind,taken_hrs,over_hrs,under_hrs,skip_time_taken    from sr_assigned_to    where request_id = ", " "}, new IPBValue[] {il_req_id}, c__traveller.GetCurrentApplication().sqlca);
            if (null == c_taken)
            {
                tmp0 = new DBCursor("__DBVARPrefix_c9", new [] {"   select in_time_ind,escalated_ind,taken_hrs,over_hrs,under_hrs,skip_time_taken    from sr_assigned_to    where request_id = ", " "}, new IPBValue[] {il_req_id}, c__traveller.GetCurrentApplication().sqlca);
                c_taken = (DBCursor)tmp0;
            }
        }
        PBSQL.Open(PBSession.CurrentSession.rtthis, c_taken);

        sqlrows = 0;
        worked_hrs = 0;
        // The loop repeats only while the last fetch set SQLCode to 0. End of data and a failed
        // fetch both stop it, and the totals then cover only the rows read so far.
        while (sqlrows == 0)
        {
            {
                // The target order must match the select list, so over_hrs lands in work_hrs and
                // under_hrs lands in work_under_hrs.
                IPBValue[] tmp1 = new IPBValue[]{in_time_ind, escalated_ind, worked_hrs, work_hrs, work_under_hrs, skip_time_taken};
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_taken, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)
                    }, DBFetchDirection.Next), new [] {PBDataType.STRING, PBDataType.STRING, PBDataType.LONG, PBDataType.LONG, PBDataType.LONG, PBDataType.STRING}, tmp1);
                in_time_ind = (PBString)tmp1[0];
                escalated_ind = (PBString)tmp1[1];
                worked_hrs = (PBLong)tmp1[2];
                work_hrs = (PBLong)tmp1[3];
                work_under_hrs = (PBLong)tmp1[4];
                skip_time_taken = (PBString)tmp1[5];
            }

            sqlrows = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if (sqlrows == 0)
            {
                // The first assignment row with a non-empty value other than "Y" sets the
                // indicator; later rows overwrite it only with another such value, so "Y" rows
                // never reset it.
                if (!(PBSystemFunctions.IsNull(in_time_ind) || in_time_ind == "" || in_time_ind == "Y"))
                {
                    in_time = in_time_ind;
                }

                // This works like the in-time indicator but in the other direction: only a
                // non-empty value other than "N" replaces the "N" default.
                if (!(PBSystemFunctions.IsNull(escalated_ind) || escalated_ind == "" || escalated_ind == "N"))
                {
                    escalate_ind = escalated_ind;
                }

                // Null and empty are folded into "N", so a missing flag counts the row's hours.
                if (PBSystemFunctions.IsNull(skip_time_taken) || skip_time_taken == "" || skip_time_taken == "N")
                {
                    skip_time_taken = "N";
                }

                if (skip_time_taken == "N")
                {
                    total_worked_hrs += worked_hrs;
                    total_work_under_hrs += work_under_hrs;
                    total_work_hrs += work_hrs;
                }
            }
        }

        PBSQL.Close(PBSession.CurrentSession.rtthis, c_taken);

        rs_time_taken.s_taken_hrs = total_worked_hrs;
        rs_time_taken.s_under_hrs = total_work_under_hrs;
        rs_time_taken.s_in_time = in_time;
        rs_time_taken.s_escalate = escalate_ind;

        return rs_time_taken;
    }
    #endregion
    #region Method:  uf_load_day_work

    /// <summary>
    /// Fills it_ftime, it_ttime, il_dwork_secs and ii_hrs_a_day for each weekday and counts the
    /// weekdays that have a calendar row in il_days_per_week. It also sets the weekly totals
    /// il_wk_mins and il_wk_hrs.
    /// </summary>
    [PBFunction("uf_load_day_work", PBModifier.Private, PBFunctionType.Function)]
    public virtual void uf_load_day_work()
    {
        #region Locals

        PBLong sqlcode = 0;
        PBLong i = 0;
        PBLong bd = 0;
        PBLong sec_after = 0;
        PBLong tot_mins = 0;
        PBLong hrs_a_day = 0;
        PBLong work_hrs = 0;
        PBLong work_under_hrs = 0;
        PBString spl_date = default(PBString);
        PBTime new_ftime = default(PBTime);
        PBDateTime chk_from_dt = default(PBDateTime);
        PBDateTime chk_to_dt = default(PBDateTime);

        #endregion

        il_days_per_week = 0;

        // The day names are the special_name keys looked up in sr_special_dates, and slots 1 to 7
        // follow DayNumber's Sunday-first numbering.
        istr_day_desc[1] = "Sunday";
        istr_day_desc[2] = "Monday";
        istr_day_desc[3] = "Tuesday";
        istr_day_desc[4] = "Wednesday";
        istr_day_desc[5] = "Thursday";
        istr_day_desc[6] = "Friday";
        istr_day_desc[7] = "Saturday";

        i = 0;
        i = 1;
        while (i <= 7)
        {
            spl_date = istr_day_desc[i];
            {
                IPBValue[] tmp0 = new IPBValue[]{chk_from_dt, chk_to_dt};
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new [] 
                        {
                            "select from_time,to_time     from sr_special_dates    where special_name = ", " "
                        }, new IPBValue[]{spl_date}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}
                    ), new IPBValue[] {spl_date}, tmp0, new [] {PBDataType.DATETIME, PBDataType.DATETIME}, c__traveller.GetCurrentApplication().sqlca);
                chk_from_dt = (PBDateTime)tmp0[0];
                chk_to_dt = (PBDateTime)tmp0[1];
            }

            sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // Only the date parts are dropped; only the time of day from from_time and to_time is
            // kept.
            if (sqlcode == 0)
            {
                new_ftime = PBSystemFunctions.Time(chk_from_dt);
                it_ftime[i] = new_ftime;
                bd = PBSystemFunctions.Hour(new_ftime);
                tot_mins = PBSystemFunctions.Minute(new_ftime);
                sec_after = PBSystemFunctions.Second(new_ftime);
                // This turns the opening time into seconds after midnight. Example: 08:00:00 gives
                // 28800, and a closing time of 17:00:00 gives 61200, so il_dwork_secs is 32400.
                sec_after = (bd * 3600) + (tot_mins * 60) + sec_after;
                new_ftime = PBSystemFunctions.Time(chk_to_dt);
                it_ttime[i] = new_ftime;
                bd = PBSystemFunctions.Hour(new_ftime);
                tot_mins = PBSystemFunctions.Minute(new_ftime);
                hrs_a_day = PBSystemFunctions.Second(new_ftime);
                hrs_a_day = (bd * 3600) + (tot_mins * 60) + hrs_a_day;
                tot_mins = hrs_a_day - sec_after;
                il_dwork_secs[i] = tot_mins;
                // This recomputes the same span with SecondsAfter, and that value feeds the weekly
                // total.
                tot_mins = PBSystemFunctions.SecondsAfter(PBSystemFunctions.Time(chk_from_dt), PBSystemFunctions.Time(chk_to_dt));
                work_hrs += tot_mins;
                il_days_per_week++;
                // Seconds become minutes, then hours. Example: 32400 s is 540 min, which is 9
                // hours in ii_hrs_a_day.
                work_under_hrs = (PBLong)((PBDouble)tot_mins / (PBDouble)60);
                bd = (PBLong)((PBDouble)work_under_hrs / (PBDouble)60);
                ii_hrs_a_day[ii_hrs_a_day.Extend((int)i)] = (PBInt)bd;
            }
            else
            {
                // A weekday with no calendar row, or a failed lookup, gets a 00:00 to 00:00
                // window. Later clipping then yields zero working time for that day.
                it_ttime[i] = PBSystemFunctions.Time("00:00:00");
                it_ftime[i] = PBSystemFunctions.Time("00:00:00");
                il_dwork_secs[i] = 0;
                ii_hrs_a_day[ii_hrs_a_day.Extend((int)i)] = 0;
            }
            i += 1;
        }

        // If no weekday had working time, the method returns before touching il_wk_mins and
        // il_wk_hrs, so they keep their earlier values.
        if (PBSystemFunctions.IsNull(work_hrs) || work_hrs == 0)
        {
            return;
        }

        // Example: five 9-hour days are 162000 s, which gives il_wk_mins 2700 and il_wk_hrs 45.
        work_under_hrs = (PBLong)((PBDouble)work_hrs / (PBDouble)60);
        tot_mins = (PBLong)((PBDouble)work_under_hrs / (PBDouble)60);
        il_wk_mins = work_under_hrs;
        il_wk_hrs = tot_mins;

        return;
    }
    #endregion
    #region Method:  uf_calc_first_day_time

    /// <summary>
    /// Stores the working seconds of the assignment day, from the assignment time to either the
    /// outcome time (same date) or closing time. The result is clipped to that weekday's window.
    /// </summary>
    [PBFunction("uf_calc_first_day_time", PBModifier.Private, PBFunctionType.Function)]
    public virtual void uf_calc_first_day_time()
    {
        #region Locals

        PBLong Sec_after = 0;
        PBInt dow = 0;
        PBDate aDate = default(PBDate);
        PBDate comeDate = default(PBDate);
        PBTime aTime = default(PBTime);
        PBTime comeTime = default(PBTime);
        PBTime fromT = default(PBTime);
        PBTime toT = default(PBTime);

        #endregion

        aDate = PBSystemFunctions.Date(idt_assign);
        aTime = PBSystemFunctions.Time(idt_assign);
        comeDate = PBSystemFunctions.Date(idt_ocome);
        comeTime = PBSystemFunctions.Time(idt_ocome);
        dow = PBSystemFunctions.DayNumber(aDate);
        if (PBSystemFunctions.IsNull(dow))
        {
            return;
        }

        fromT = aTime;
        // If the outcome falls on the assignment date, the span ends at the outcome. Otherwise it
        // runs to that day's closing time.
        if (aDate == comeDate)
        {
            toT = comeTime;
        }
        else
        {
            toT = it_ttime[dow];
        }

        // Example: assigned at 07:00 in an 08:00 to 17:00 window with a later outcome date, the
        // span is 08:00 to 17:00, or 32400 s.
        if (fromT < it_ftime[dow])
        {
            fromT = it_ftime[dow];
        }

        if (toT > it_ttime[dow])
        {
            toT = it_ttime[dow];
        }

        // If the assignment comes after closing, fromT can be later than toT and SecondsAfter is
        // negative, so it is counted as zero.
        Sec_after = PBSystemFunctions.SecondsAfter(fromT, toT);
        if (Sec_after < 0)
        {
            Sec_after = 0;
        }
        il_day_tot[dow] = Sec_after;

        return;
    }
    #endregion
    #region Method:  uf_calc_last_day_time

    /// <summary>
    /// Stores the working seconds of the outcome day, from opening time to the outcome time capped
    /// at closing. It writes il_day_tot only when the outcome date differs from the assignment
    /// date.
    /// </summary>
    [PBFunction("uf_calc_last_day_time", PBModifier.Private, PBFunctionType.Function)]
    public virtual void uf_calc_last_day_time()
    {
        #region Locals

        PBLong sec_after = 0;
        PBInt dow = 0;
        PBDate aDate = default(PBDate);
        PBDate comeDate = default(PBDate);
        PBTime aTime = default(PBTime);
        PBTime comeTime = default(PBTime);
        PBTime fromT = default(PBTime);
        PBTime toT = default(PBTime);

        #endregion

        aDate = PBSystemFunctions.Date(idt_assign);
        aTime = PBSystemFunctions.Time(idt_assign);
        comeDate = PBSystemFunctions.Date(idt_ocome);
        comeTime = PBSystemFunctions.Time(idt_ocome);
        dow = PBSystemFunctions.DayNumber(comeDate);
        if (PBSystemFunctions.IsNull(dow))
        {
            return;
        }

        fromT = it_ftime[dow];
        toT = comeTime;
        // The same-date case is left to uf_calc_first_day_time, which already covers the whole
        // span.
        if (aDate == comeDate)
        {
            return;
        }

        if (fromT < it_ftime[dow])
        {
            fromT = it_ftime[dow];
        }

        // Example: an outcome at 18:30 in an 08:00 to 17:00 window is capped at 17:00, which gives
        // 32400 s.
        if (toT > it_ttime[dow])
        {
            toT = it_ttime[dow];
        }

        sec_after = PBSystemFunctions.SecondsAfter(fromT, toT);
        il_day_tot[dow] = sec_after;

        return;
    }
    #endregion
}
