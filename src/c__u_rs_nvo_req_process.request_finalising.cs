using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__u_rs_nvo_req_process : PBNonVisualObject
{

    /// <summary>
    /// This method walks every sr_assigned_to row for a_req_id and folds them into one
    /// c__st_rs_req_final. The flags are "Y"/"N" strings, and a flag is "Y" only if every finalised
    /// row agrees, except escalation, which is "Y" if any finalised row is escalated. The fields
    /// s_req_id and s_status are not set here.
    /// </summary>
    [PBFunctionAttribute("uf_sum_acts_for_req", PBModifier.Public, PBFunctionType.PBFunction)]
    public virtual c__st_rs_req_final uf_sum_acts_for_req(PBLong a_req_id) 
    {
        // Converted ON: Statement -- DECLARE local_variables
        PBLong l_error = PBLong.DefaultValue;
        PBLong l_req_id = PBLong.DefaultValue;
        PBInt l_taken = PBInt.DefaultValue;
        PBInt l_over = PBInt.DefaultValue;
        PBInt l_under = PBInt.DefaultValue;
        PBInt l_all_taken = PBInt.DefaultValue;
        PBInt l_all_over = PBInt.DefaultValue;
        PBInt l_all_under = PBInt.DefaultValue;
        PBString l_row_escalate = PBString.DefaultValue;
        PBString l_yes = PBString.DefaultValue;
        PBString l_no = PBString.DefaultValue;
        PBString l_all_finalised = PBString.DefaultValue;
        PBString l_all_in_time = PBString.DefaultValue;
        PBString l_escalate = PBString.DefaultValue;
        PBString l_finalised = PBString.DefaultValue;
        PBString l_in_time = PBString.DefaultValue;
        PBDateTime l_out_dt = PBDateTime.DefaultValue;
        PBDateTime l_out_dt_f = PBDateTime.DefaultValue;
        PBDateTime l_found_dt = PBDateTime.DefaultValue;
        PBDateTime l_found_dt_f = PBDateTime.DefaultValue;
        PBDate l_today = PBDate.DefaultValue;
        PBTime l_time = PBTime.DefaultValue;

        var l_final = (c__st_rs_req_final)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_final));

        // Converted ON: Statement -- DECLARE cur_assigned CURSOR FOR
        DBCursor cur_assigned = null;

        l_req_id = a_req_id;
        // SetNull(l_found_dt)
        l_found_dt.SetNull();
        // SetNull(l_found_dt_f)
        l_found_dt_f.SetNull();
        // l_yes = 'Y'
        l_yes = new PBString("Y");
        // l_no = 'N'
        l_no = new PBString("N");
        // DECLARE cur_assigned CURSOR FOR 
        //    select outcome_date,outcome_time,finalised_ind,in_time_ind,   escalated_ind,taken_hrs,over_hrs,under_hrs    from sr_assigned_to    where request_id = :l_req_id  ; 
                cur_assigned = new DBCursor("__DBVARPrefix_c7", new string[] { "   select outcome_date,outcome_time,finalised_ind,in_time_ind,   escalated_ind,taken_hrs,over_hrs,under_hrs    from sr_assigned_to    where request_id = ", " " }, new IPBValue[] { l_req_id }, c__traveller.GetCurrentApplication().sqlca);

        // This repeats the construction above with identical arguments, so the cursor that is
        // opened is the same whichever branch runs.
        if (cur_assigned == null)
        {
            // We might be in an embedded SQL that is bound late...
            cur_assigned = new DBCursor("__DBVARPrefix_c7", new string[] { "   select outcome_date,outcome_time,finalised_ind,in_time_ind,   escalated_ind,taken_hrs,over_hrs,under_hrs    from sr_assigned_to    where request_id = ", " " }, new IPBValue[] { l_req_id }, c__traveller.GetCurrentApplication().sqlca);
        }

        // Converted ON: Statement -- OPEN cur_assigned
        PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_assigned);
        // The accumulators are set just before the loop. With zero rows the result is all
        // finalised "Y", all in time "Y", escalated "N" and 0 hours, because the flags start
        // optimistic and are only ever lowered or raised by a row.
        l_error = (PBLong)new PBInt(0);
        l_all_taken = new PBInt(0);
        l_all_over = new PBInt(0);
        l_all_under = new PBInt(0);
        l_all_finalised = l_yes;
        l_all_in_time = l_yes;
        l_escalate = l_no;
        // DO WHILE l_error = 0
        while ((bool)(l_error == (PBLong)new PBInt(0)))
        {
            // Converted ON: Statement -- FETCH cur_assigned
            IPBValue[] l_fetched = new IPBValue[] { l_out_dt, l_out_dt_f, l_finalised, l_in_time, l_row_escalate, l_taken, l_over, l_under };
            PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_assigned, new DBStatement(new DBOutputVarInfo[] {
new DBOutputVarInfo(false), 
new DBOutputVarInfo(false), 
new DBOutputVarInfo(false), 
new DBOutputVarInfo(false), 
new DBOutputVarInfo(false), 
new DBOutputVarInfo(false), 
new DBOutputVarInfo(false), 
new DBOutputVarInfo(false)
            }, DBFetchDirection.Next), new PBDataType[] {
PBDataType.DateTime, 
PBDataType.DateTime, 
PBDataType.String, 
PBDataType.String, 
PBDataType.String, 
PBDataType.Int, 
PBDataType.Int, 
PBDataType.Int
            }, l_fetched
);
            // The fetch fills l_fetched in the order of the select list, so these positions must
            // follow that column order: outcome date, outcome time, the three indicators, then
            // taken, over and under hours.
            l_out_dt = (PBDateTime)l_fetched[0];
            l_out_dt_f = (PBDateTime)l_fetched[1];
            l_finalised = (PBString)l_fetched[2];
            l_in_time = (PBString)l_fetched[3];
            l_row_escalate = (PBString)l_fetched[4];
            l_taken = (PBInt)l_fetched[5];
            l_over = (PBInt)l_fetched[6];
            l_under = (PBInt)l_fetched[7];
            // l_error = SQLCA.SQLCode
            l_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // IF l_error <> 0 THEN
            if ((bool)(l_error != (PBLong)new PBInt(0)))
            {
                // Any non-zero SQLCode ends the loop. That covers both the end of the rows and a
                // database error, and the two are not told apart, so a failed fetch returns
                // whatever totals were gathered up to that point.
                break;
            }

            // Converted ON: Statement -- IF l_finalised = l_yes THEN
            if ((bool)(l_finalised == l_yes))
            {
                // Converted ON: Statement -- IF IsNull(l_found_dt) THEN l_found_dt = l_out_dt
                if ((bool)PBSystemFunctions.IsNull((PBAny)l_found_dt))
                {
                    // The first finalised row seeds the running maximum, so the comparisons below
                    // never compare a null date against a real one.
                    l_found_dt = l_out_dt;
                }

                // Converted ON: Statement -- IF IsNull(l_found_dt_f) THEN l_found_dt_f = l_out_dt_f
                if ((bool)PBSystemFunctions.IsNull((PBAny)l_found_dt_f))
                {
                    l_found_dt_f = l_out_dt_f;
                }

                // IF l_found_dt <= l_out_dt THEN
                if (!(bool)(l_found_dt > l_out_dt))
                {
                    // Only a later date replaces both values. On an equal date, only the time is
                    // updated, and only when the time found so far is not later. Example: a found
                    // date of 3 May with 09:00, then a row with 3 May and 14:00, keeps 3 May and
                    // 14:00.
                    if ((bool)(l_found_dt < l_out_dt))
                    {
                        l_found_dt = l_out_dt;
                        l_found_dt_f = l_out_dt_f;
                    }
                    else if (!(bool)(l_found_dt_f > l_out_dt_f))
                    {
                        l_found_dt_f = l_out_dt_f;
                    }
                }

                // Converted ON: Statement -- IF l_in_time <> l_yes THEN l_all_in_time = l_no
                if (!(bool)(l_in_time == l_yes))
                {
                    // The in-time and escalated flags, and the hour sums, consider only finalised
                    // rows. An unfinalised assignment changes l_all_finalised alone.
                    l_all_in_time = new PBString(l_no.ToString());
                }

                // Converted ON: Statement -- IF l_row_escalate = l_yes THEN l_escalate = l_yes
                if ((bool)(l_row_escalate == l_yes))
                {
                    // Escalation is sticky. Once any finalised row reports "Y", later rows cannot
                    // reset it to "N".
                    l_escalate = l_yes;
                }

                // Converted ON: Statement -- IF IsNull(l_taken) THEN l_taken = 0
                if ((bool)PBSystemFunctions.IsNull((PBAny)l_taken))
                {
                    // A null hour value would make the sum null in PowerBuilder arithmetic, so
                    // each null column counts as 0 before it is added.
                    l_taken = new PBInt(0);
                }

                // Converted ON: Statement -- IF IsNull(l_over) THEN l_over = 0
                if ((bool)PBSystemFunctions.IsNull((PBAny)l_over))
                {
                    l_over = new PBInt(0);
                }

                // Converted ON: Statement -- IF IsNull(l_under) THEN l_under = 0
                if ((bool)PBSystemFunctions.IsNull((PBAny)l_under))
                {
                    l_under = new PBInt(0);
                }

                // l_all_taken = l_all_taken + l_taken
                l_all_taken = (PBInt)((PBLong)l_all_taken + (PBLong)l_taken);
                // l_all_over = l_all_over + l_over
                l_all_over = (PBInt)((PBLong)l_all_over + (PBLong)l_over);
                // l_all_under = l_all_under + l_under
                l_all_under = (PBInt)((PBLong)l_all_under + (PBLong)l_under);
            }
            else
            {
                // l_all_finalised = l_no
                l_all_finalised = new PBString(l_no.ToString());
            }

        }

        // Converted ON: Statement -- CLOSE cur_assigned
        PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_assigned);
        // l_today = Today()
        l_today = PBSystemFunctions.Today();
        // Converted ON: Statement -- IF IsNull(l_found_dt) THEN l_found_dt = DateTime(l_today)
        if ((bool)PBSystemFunctions.IsNull((PBAny)l_found_dt))
        {
            // No finalised assignment was found, either because the request has no assignments or
            // because none is finalised. In that case the finalisation date falls back to today.
            l_found_dt = PBSystemFunctions.DateTime((PBAny)l_today);
        }

        // Converted ON: Statement -- IF IsNull(l_found_dt_f) THEN l_found_dt_f = DateTime(l_today,l_time)
        if ((bool)PBSystemFunctions.IsNull((PBAny)l_found_dt_f))
        {
            // l_time is still unset up to this point, so the fallback time is taken from Now() and
            // paired with today's date.
            l_time = PBSystemFunctions.Now();
            l_found_dt_f = PBSystemFunctions.DateTime(l_today, l_time);
        }

        // l_final.s_final = l_all_finalised
        l_final.s_final = l_all_finalised;
        // l_final.s_in_time = l_all_in_time
        l_final.s_in_time = l_all_in_time;
        // l_final.s_escalate = l_escalate
        l_final.s_escalate = l_escalate;
        // l_final.s_taken_hrs = l_all_taken
        l_final.s_taken_hrs = (PBLong)l_all_taken;
        // l_final.s_over_hrs = l_all_over
        l_final.s_over_hrs = (PBLong)l_all_over;
        // l_final.s_under_hrs = l_all_under
        l_final.s_under_hrs = (PBLong)l_all_under;
        // l_final.s_fin_date = l_found_dt
        l_final.s_fin_date = l_found_dt;
        // l_final.s_fin_time = l_found_dt_f
        l_final.s_fin_time = l_found_dt_f;
        return l_final;
    }

    /// <summary>
    /// This method writes a finalised request back from a c__st_rs_req_final. The caller must fill
    /// s_req_id and s_status, which uf_sum_acts_for_req leaves unset.
    /// </summary>
    [PBFunctionAttribute("uf_mark_req_as_finalised", PBModifier.Public, PBFunctionType.PBFunction)]
    public virtual void uf_mark_req_as_finalised(c__st_rs_req_final a_params) 
    {
        // Converted ON: Statement -- DECLARE local_variables
        PBLong l_req_id = PBLong.DefaultValue;
        // The hour fields are PBLong in the structure but are narrowed to PBInt for the update
        // call.
        PBInt l_taken = PBInt.DefaultValue;
        PBInt l_over = PBInt.DefaultValue;
        PBInt l_under = PBInt.DefaultValue;
        PBString l_yes = PBString.DefaultValue;
        PBString l_in_time = PBString.DefaultValue;
        PBString l_escalate = PBString.DefaultValue;
        PBString l_status = PBString.DefaultValue;
        PBDateTime l_out_dt = PBDateTime.DefaultValue;
        PBDateTime l_out_dt_f = PBDateTime.DefaultValue;

        var l_final = (c__st_rs_req_final)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_final));
        // The parameter is cloned, so reading the fields below never touches the caller's
        // structure. The instance created on the line above is replaced by the clone.
        l_final = (c__st_rs_req_final)PBSystemFunctions.PBClone(a_params);
        // l_yes = 'Y'
        l_yes = new PBString("Y");
        // l_in_time = l_final.s_in_time
        l_in_time = l_final.s_in_time;
        // l_escalate = l_final.s_escalate
        l_escalate = l_final.s_escalate;
        // l_taken = l_final.s_taken_hrs
        l_taken = (PBInt)l_final.s_taken_hrs;
        // l_over = l_final.s_over_hrs
        l_over = (PBInt)l_final.s_over_hrs;
        // l_under = l_final.s_under_hrs
        l_under = (PBInt)l_final.s_under_hrs;
        // l_out_dt = l_final.s_fin_date
        l_out_dt = l_final.s_fin_date;
        // l_out_dt_f = l_final.s_fin_time
        l_out_dt_f = l_final.s_fin_time;
        // l_req_id = l_final.s_req_id
        l_req_id = l_final.s_req_id;
        // l_status = l_final.s_status
        l_status = l_final.s_status;
        // The order matters here. The request's statistics are removed while the old values are
        // still stored, the row is updated, and then the statistics are added again from the new
        // values.
        uf_stats_req_rem(l_req_id);
        // l_yes is passed here as a constant "Y" rather than as the s_final flag, so the request
        // is always written as finalised, whatever the summary reported.
        uf_upd_sr_requests_3(l_req_id, l_status, l_out_dt, l_out_dt_f, l_escalate, l_in_time, l_yes, l_taken, l_over, l_under);
        uf_stats_req_new(l_req_id);
    }

    /// <summary>
    /// The body is the same as uf_sum_acts_for_req: the same cursor, the same aggregation rules and
    /// the same fallbacks to today. Any change to one should be made to both so they keep matching.
    /// </summary>
    [PBFunctionAttribute("uf_req_final", PBModifier.Public, PBFunctionType.PBFunction)]
    public virtual c__st_rs_req_final uf_req_final(PBLong a_req_id) 
    {
        // Converted ON: Statement -- DECLARE local_variables
        PBLong l_error = PBLong.DefaultValue;
        PBLong l_req_id = PBLong.DefaultValue;
        PBInt l_taken = PBInt.DefaultValue;
        PBInt l_over = PBInt.DefaultValue;
        PBInt l_under = PBInt.DefaultValue;
        PBInt l_all_taken = PBInt.DefaultValue;
        PBInt l_all_over = PBInt.DefaultValue;
        PBInt l_all_under = PBInt.DefaultValue;
        PBString l_row_escalate = PBString.DefaultValue;
        PBString l_yes = PBString.DefaultValue;
        PBString l_no = PBString.DefaultValue;
        PBString l_all_finalised = PBString.DefaultValue;
        PBString l_all_in_time = PBString.DefaultValue;
        PBString l_escalate = PBString.DefaultValue;
        PBString l_finalised = PBString.DefaultValue;
        PBString l_in_time = PBString.DefaultValue;
        PBDateTime l_out_dt = PBDateTime.DefaultValue;
        PBDateTime l_out_dt_f = PBDateTime.DefaultValue;
        PBDateTime l_found_dt = PBDateTime.DefaultValue;
        PBDateTime l_found_dt_f = PBDateTime.DefaultValue;
        PBDate l_today = PBDate.DefaultValue;
        PBTime l_time = PBTime.DefaultValue;

        var l_final = (c__st_rs_req_final)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_final));

        // Converted ON: Statement -- DECLARE cur_assigned CURSOR FOR
        DBCursor cur_assigned = null;

        l_req_id = a_req_id;
        // SetNull(l_found_dt)
        l_found_dt.SetNull();
        // SetNull(l_found_dt_f)
        l_found_dt_f.SetNull();
        // l_yes = 'Y'
        l_yes = new PBString("Y");
        // l_no = 'N'
        l_no = new PBString("N");
        // DECLARE cur_assigned CURSOR FOR 
        //    select outcome_date,outcome_time,finalised_ind,in_time_ind,   escalated_ind,taken_hrs,over_hrs,under_hrs    from sr_assigned_to    where request_id = :l_req_id  ; 
                cur_assigned = new DBCursor("__DBVARPrefix_c7", new string[] { "   select outcome_date,outcome_time,finalised_ind,in_time_ind,   escalated_ind,taken_hrs,over_hrs,under_hrs    from sr_assigned_to    where request_id = ", " " }, new IPBValue[] { l_req_id }, c__traveller.GetCurrentApplication().sqlca);

        if (cur_assigned == null)
        {
            // We might be in an embedded SQL that is bound late...
            cur_assigned = new DBCursor("__DBVARPrefix_c7", new string[] { "   select outcome_date,outcome_time,finalised_ind,in_time_ind,   escalated_ind,taken_hrs,over_hrs,under_hrs    from sr_assigned_to    where request_id = ", " " }, new IPBValue[] { l_req_id }, c__traveller.GetCurrentApplication().sqlca);
        }

        // Converted ON: Statement -- OPEN cur_assigned
        PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_assigned);
        l_error = (PBLong)new PBInt(0);
        l_all_taken = new PBInt(0);
        l_all_over = new PBInt(0);
        l_all_under = new PBInt(0);
        l_all_finalised = l_yes;
        l_all_in_time = l_yes;
        l_escalate = l_no;
        // DO WHILE l_error = 0
        while ((bool)(l_error == (PBLong)new PBInt(0)))
        {
            // Converted ON: Statement -- FETCH cur_assigned
            IPBValue[] l_fetched = new IPBValue[] { l_out_dt, l_out_dt_f, l_finalised, l_in_time, l_row_escalate, l_taken, l_over, l_under };
            PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_assigned, new DBStatement(new DBOutputVarInfo[] {
new DBOutputVarInfo(false), 
new DBOutputVarInfo(false), 
new DBOutputVarInfo(false), 
new DBOutputVarInfo(false), 
new DBOutputVarInfo(false), 
new DBOutputVarInfo(false), 
new DBOutputVarInfo(false), 
new DBOutputVarInfo(false)
            }, DBFetchDirection.Next), new PBDataType[] {
PBDataType.DateTime, 
PBDataType.DateTime, 
PBDataType.String, 
PBDataType.String, 
PBDataType.String, 
PBDataType.Int, 
PBDataType.Int, 
PBDataType.Int
            }, l_fetched
);
            l_out_dt = (PBDateTime)l_fetched[0];
            l_out_dt_f = (PBDateTime)l_fetched[1];
            l_finalised = (PBString)l_fetched[2];
            l_in_time = (PBString)l_fetched[3];
            l_row_escalate = (PBString)l_fetched[4];
            l_taken = (PBInt)l_fetched[5];
            l_over = (PBInt)l_fetched[6];
            l_under = (PBInt)l_fetched[7];
            // l_error = SQLCA.SQLCode
            l_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // IF l_error <> 0 THEN
            if ((bool)(l_error != (PBLong)new PBInt(0)))
            {
                // Any non-zero SQLCode ends the loop, whether it signals the end of the rows or an
                // error.
                break;
            }

            // Converted ON: Statement -- IF l_finalised = l_yes THEN
            if ((bool)(l_finalised == l_yes))
            {
                // Converted ON: Statement -- IF IsNull(l_found_dt) THEN l_found_dt = l_out_dt
                if ((bool)PBSystemFunctions.IsNull((PBAny)l_found_dt))
                {
                    l_found_dt = l_out_dt;
                }

                // Converted ON: Statement -- IF IsNull(l_found_dt_f) THEN l_found_dt_f = l_out_dt_f
                if ((bool)PBSystemFunctions.IsNull((PBAny)l_found_dt_f))
                {
                    l_found_dt_f = l_out_dt_f;
                }

                // IF l_found_dt <= l_out_dt THEN
                if (!(bool)(l_found_dt > l_out_dt))
                {
                    // The comparison is the same as in uf_sum_acts_for_req. A later date replaces
                    // both values, and an equal date updates only the time when the time found so
                    // far is not later.
                    if ((bool)(l_found_dt < l_out_dt))
                    {
                        l_found_dt = l_out_dt;
                        l_found_dt_f = l_out_dt_f;
                    }
                    else if (!(bool)(l_found_dt_f > l_out_dt_f))
                    {
                        l_found_dt_f = l_out_dt_f;
                    }
                }

                // Converted ON: Statement -- IF l_in_time <> l_yes THEN l_all_in_time = l_no
                if (!(bool)(l_in_time == l_yes))
                {
                    l_all_in_time = new PBString(l_no.ToString());
                }

                // Converted ON: Statement -- IF l_row_escalate = l_yes THEN l_escalate = l_yes
                if ((bool)(l_row_escalate == l_yes))
                {
                    l_escalate = l_yes;
                }

                // Converted ON: Statement -- IF IsNull(l_taken) THEN l_taken = 0
                if ((bool)PBSystemFunctions.IsNull((PBAny)l_taken))
                {
                    l_taken = new PBInt(0);
                }

                // Converted ON: Statement -- IF IsNull(l_over) THEN l_over = 0
                if ((bool)PBSystemFunctions.IsNull((PBAny)l_over))
                {
                    l_over = new PBInt(0);
                }

                // Converted ON: Statement -- IF IsNull(l_under) THEN l_under = 0
                if ((bool)PBSystemFunctions.IsNull((PBAny)l_under))
                {
                    l_under = new PBInt(0);
                }

                // l_all_taken = l_all_taken + l_taken
                l_all_taken = (PBInt)((PBLong)l_all_taken + (PBLong)l_taken);
                // l_all_over = l_all_over + l_over
                l_all_over = (PBInt)((PBLong)l_all_over + (PBLong)l_over);
                // l_all_under = l_all_under + l_under
                l_all_under = (PBInt)((PBLong)l_all_under + (PBLong)l_under);
            }
            else
            {
                // l_all_finalised = l_no
                l_all_finalised = new PBString(l_no.ToString());
            }

        }

        // Converted ON: Statement -- CLOSE cur_assigned
        PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_assigned);
        // l_today = Today()
        l_today = PBSystemFunctions.Today();
        // Converted ON: Statement -- IF IsNull(l_found_dt) THEN l_found_dt = DateTime(l_today)
        if ((bool)PBSystemFunctions.IsNull((PBAny)l_found_dt))
        {
            // With no finalised assignments, the date falls back to today and the time to now, as
            // in uf_sum_acts_for_req.
            l_found_dt = PBSystemFunctions.DateTime((PBAny)l_today);
        }

        // Converted ON: Statement -- IF IsNull(l_found_dt_f) THEN l_found_dt_f = DateTime(l_today,l_time)
        if ((bool)PBSystemFunctions.IsNull((PBAny)l_found_dt_f))
        {
            l_time = PBSystemFunctions.Now();
            l_found_dt_f = PBSystemFunctions.DateTime(l_today, l_time);
        }

        // l_final.s_final = l_all_finalised
        l_final.s_final = l_all_finalised;
        // l_final.s_in_time = l_all_in_time
        l_final.s_in_time = l_all_in_time;
        // l_final.s_escalate = l_escalate
        l_final.s_escalate = l_escalate;
        // l_final.s_taken_hrs = l_all_taken
        l_final.s_taken_hrs = (PBLong)l_all_taken;
        // l_final.s_over_hrs = l_all_over
        l_final.s_over_hrs = (PBLong)l_all_over;
        // l_final.s_under_hrs = l_all_under
        l_final.s_under_hrs = (PBLong)l_all_under;
        // l_final.s_fin_date = l_found_dt
        l_final.s_fin_date = l_found_dt;
        // l_final.s_fin_time = l_found_dt_f
        l_final.s_fin_time = l_found_dt_f;
        return l_final;
    }
}
