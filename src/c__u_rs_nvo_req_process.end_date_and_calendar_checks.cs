public partial class c__u_rs_nvo_req_process : Sybase.PowerBuilder.PBNonVisualObject {

    /// <summary>
    /// Computes the end date and time for the assignment. It starts from the date and time in
    /// idt_ocome and walks backward one day at a time until it reaches a usable day, then returns
    /// that date with the chosen time. The lstr_inc flag stays "Y" while the search goes on; each
    /// branch that settles on a day sets it to "N". Example, with no calendar code: idt_ocome is
    /// Saturday 10:00 and istr_inc_sat is "N". Saturday fails uf_chk_date_ok, the search moves to
    /// Friday, and Friday passes, so the result is Friday at it_ttime[6].
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("uf_find_end_date", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)4)]
    public virtual Sybase.PowerBuilder.PBDateTime uf_find_end_date() {
        Sybase.PowerBuilder.PBLong ll_sql_code = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBInt ldec_day_num = Sybase.PowerBuilder.PBInt.DefaultValue;
        Sybase.PowerBuilder.PBString lstr_cal = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString lstr_inc = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBDate ld_new_date = Sybase.PowerBuilder.PBDate.DefaultValue;
        Sybase.PowerBuilder.PBDate ld_cur_date = Sybase.PowerBuilder.PBDate.DefaultValue;
        Sybase.PowerBuilder.PBDate ld_end_date = Sybase.PowerBuilder.PBDate.DefaultValue;
        Sybase.PowerBuilder.PBDate ld_end_date2 = Sybase.PowerBuilder.PBDate.DefaultValue;
        Sybase.PowerBuilder.PBTime lt_time = Sybase.PowerBuilder.PBTime.DefaultValue;
        Sybase.PowerBuilder.PBTime lt_end_time = Sybase.PowerBuilder.PBTime.DefaultValue;
        Sybase.PowerBuilder.PBTime ldec_end_time2 = Sybase.PowerBuilder.PBTime.DefaultValue;
        Sybase.PowerBuilder.PBDateTime ldt_cur_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        Sybase.PowerBuilder.PBBoolean lb_ret = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        // The assignment date and time (idt_assign) are kept as the fallback result, used when a
        // calendar has no earlier date to step back to.
        ld_cur_date = Sybase.PowerBuilder.PBSystemFunctions.Date((Sybase.PowerBuilder.PBAny)idt_assign);
        lt_time = Sybase.PowerBuilder.PBSystemFunctions.Time((Sybase.PowerBuilder.PBAny)idt_assign);
        // ld_end_date and lt_end_time keep the starting point unchanged, so later steps can tell
        // whether the search is still on the original day. ld_end_date2 and ldec_end_time2 are the
        // working values that get returned.
        ld_end_date = Sybase.PowerBuilder.PBSystemFunctions.Date((Sybase.PowerBuilder.PBAny)idt_ocome);
        lt_end_time = Sybase.PowerBuilder.PBSystemFunctions.Time((Sybase.PowerBuilder.PBAny)idt_ocome);
        ld_end_date2 = ld_end_date;
        ldec_end_time2 = lt_end_time;
        lstr_inc = new Sybase.PowerBuilder.PBString("Y");
        while ((bool)(lstr_inc == new Sybase.PowerBuilder.PBString("Y"))) {
            // With no calendar code, working days come from the weekend and holiday flags plus the
            // per-weekday hour tables. Otherwise the sr_cal_dates rows for istr_cal_code decide
            // which days count.
            if ((bool)(istr_cal_code == new Sybase.PowerBuilder.PBString(""))) {
                // Rejects the day if it is a Saturday, Sunday, holiday or special holiday whose
                // matching flag is "N". A rejected day leads to a step back of one day.
                lb_ret = this.uf_chk_date_ok(ld_end_date2, istr_inc_sat, istr_inc_sun, istr_inc_hol, istr_inc_shol);
                if ((bool)(lb_ret == new Sybase.PowerBuilder.PBBoolean(true))) {
                    // DayNumber gives 1 for Sunday through 7 for Saturday, and this value indexes
                    // the from-time array it_ftime and the to-time array it_ttime.
                    ldec_day_num = Sybase.PowerBuilder.PBSystemFunctions.DayNumber(ld_end_date2);
                    // Only the original end day keeps its own clock time. Any earlier day the
                    // search lands on ends at that day's to-time.
                    if ((bool)(ld_end_date == ld_end_date2)) {
                        // The end time lies inside the day's window, with both bounds included, so
                        // the original date and time are kept unchanged.
                        if ((bool)(lt_end_time >= (Sybase.PowerBuilder.PBTime)(object)((Sybase.PowerBuilder.PBArray)it_ftime)[(Sybase.PowerBuilder.PBLong)ldec_day_num] & lt_end_time <= (Sybase.PowerBuilder.PBTime)(object)((Sybase.PowerBuilder.PBArray)it_ttime)[(Sybase.PowerBuilder.PBLong)ldec_day_num])) {
                            ldec_end_time2 = lt_end_time;
                            lstr_inc = new Sybase.PowerBuilder.PBString("N");
                        } else if ((bool)(lt_end_time > (Sybase.PowerBuilder.PBTime)(object)((Sybase.PowerBuilder.PBArray)it_ftime)[(Sybase.PowerBuilder.PBLong)ldec_day_num])) {
                            // The end time is past the from-time but failed the window check, so
                            // it lies after the to-time. It is pulled back to the to-time on the
                            // same day. Example: with a window of 08:00 to 17:00, an end time of
                            // 19:00 becomes 17:00.
                            ldec_end_time2 = (Sybase.PowerBuilder.PBTime)(object)((Sybase.PowerBuilder.PBArray)it_ttime)[(Sybase.PowerBuilder.PBLong)ldec_day_num];
                            lstr_inc = new Sybase.PowerBuilder.PBString("N");
                        } else {
                            // The end time is before the day's from-time, so the day has no usable
                            // hours. The search moves to the previous day, and that day will end
                            // at its own to-time.
                            ld_end_date2 = Sybase.PowerBuilder.PBSystemFunctions.RelativeDate(ld_end_date2, new Sybase.PowerBuilder.PBInt(-1));
                        }
                    } else {
                        // The search has already moved back past the original day, so this earlier
                        // valid day ends at its latest allowed time.
                        ldec_end_time2 = (Sybase.PowerBuilder.PBTime)(object)((Sybase.PowerBuilder.PBArray)it_ttime)[(Sybase.PowerBuilder.PBLong)ldec_day_num];
                        lstr_inc = new Sybase.PowerBuilder.PBString("N");
                    }
                } else {
                    ld_end_date2 = Sybase.PowerBuilder.PBSystemFunctions.RelativeDate(ld_end_date2, new Sybase.PowerBuilder.PBInt(-1));
                }
            } else {
                // The calendar date is turned into a DateTime so it can be compared with the
                // cal_date column.
                ldt_cur_date = Sybase.PowerBuilder.PBSystemFunctions.DateTime((Sybase.PowerBuilder.PBAny)ld_end_date2);
                Sybase.PowerBuilder.IPBValue[] pP_outargs = new Sybase.PowerBuilder.IPBValue[1];
                pP_outargs[0] = lstr_cal;
                System.IntPtr rtid_another = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                // A singleton select that only checks whether a row exists for this calendar code
                // on this date. The decision depends on SQLCode, not on the value selected.
                Sybase.PowerBuilder.DB.DBStatement sQLStatement = new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select cal_code     from sr_cal_dates    where cal_code = ", "    and cal_date = ", " " }, new Sybase.PowerBuilder.IPBValue[] {
            istr_cal_code,
            ldt_cur_date
        });
                Sybase.PowerBuilder.DB.DBOutputVarInfo[] varInfoAr = new Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
                varInfoAr[0] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
                Sybase.PowerBuilder.DB.DBStatement sQLStatement2 = new Sybase.PowerBuilder.DB.DBStatement(sQLStatement, varInfoAr);
                Sybase.PowerBuilder.IPBValue[] paramAr = new Sybase.PowerBuilder.IPBValue[2];
                paramAr[0] = istr_cal_code;
                paramAr[1] = ldt_cur_date;
                Sybase.PowerBuilder.DB.PBSQL.Select(rtid_another, sQLStatement2, paramAr, pP_outargs, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                lstr_cal = (Sybase.PowerBuilder.PBString)(object)pP_outargs[0];
                // SQLCode must be read right after the select, before any other embedded SQL runs
                // and overwrites it. A value of 0 means a matching row was found.
                ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                if ((bool)(ll_sql_code == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                    lstr_inc = new Sybase.PowerBuilder.PBString("N");
                    // On the original day the original end time is kept as is. No hours window is
                    // applied on the calendar path. An earlier calendar day ends at its it_ttime
                    // entry.
                    if ((bool)(ld_end_date == ld_end_date2)) {
                        ldec_end_time2 = lt_end_time;
                    } else {
                        ldec_day_num = Sybase.PowerBuilder.PBSystemFunctions.DayNumber(ld_end_date2);
                        ldec_end_time2 = (Sybase.PowerBuilder.PBTime)(object)((Sybase.PowerBuilder.PBArray)it_ttime)[(Sybase.PowerBuilder.PBLong)ldec_day_num];
                    }
                } else {
                    // Any nonzero SQLCode, whether the row was not found or an error occurred,
                    // jumps back to the latest calendar date before the current one. The next pass
                    // then confirms that date with another select.
                    ld_new_date = this.uf_get_prev_cal_date(istr_cal_code, ld_end_date2);
                    // A null result means the calendar has no earlier date. The search stops, and
                    // the result falls back to the assignment date and time.
                    if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ld_new_date)) {
                        lstr_inc = new Sybase.PowerBuilder.PBString("N");
                        ld_end_date2 = ld_cur_date;
                        ldec_end_time2 = lt_time;
                    } else {
                        ld_end_date2 = ld_new_date;
                    }
                }
            }
        }
        // Combines the final date with the chosen time. On every path the time is the original end
        // time, a to-time from it_ttime, or the assignment time.
        return Sybase.PowerBuilder.PBSystemFunctions.DateTime(ld_end_date2, ldec_end_time2);
    }

    /// <summary>
    /// Returns true when a_date may be counted as a working day. Each flag excludes its kind of day
    /// only when it equals "N", so any other value, including an empty string, lets that kind of
    /// day pass. Checks run in order: weekend first with no database access, then holiday, then
    /// special holiday. The first exclusion returns false.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("uf_chk_date_ok", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)4)]
    public virtual Sybase.PowerBuilder.PBBoolean uf_chk_date_ok(Sybase.PowerBuilder.PBDate a_date, Sybase.PowerBuilder.PBString a_inc_sat, Sybase.PowerBuilder.PBString a_inc_sun, Sybase.PowerBuilder.PBString a_inc_hol, Sybase.PowerBuilder.PBString a_inc_shol) {
        Sybase.PowerBuilder.PBLong ll_sql_code = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBInt ldec_day_num = Sybase.PowerBuilder.PBInt.DefaultValue;
        Sybase.PowerBuilder.PBString lstr_cal = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString lstr_inc_sat = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString lstr_inc_sun = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString lstr_inc_hol = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString lstr_inc_shol = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString lstr_special = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBDate ld_date = Sybase.PowerBuilder.PBDate.DefaultValue;
        Sybase.PowerBuilder.PBDateTime ldt_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        Sybase.PowerBuilder.PBBoolean lb_ret = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        ld_date = a_date;
        lstr_inc_sat = a_inc_sat;
        lstr_inc_sun = a_inc_sun;
        lstr_inc_hol = a_inc_hol;
        lstr_inc_shol = a_inc_shol;
        lb_ret = new Sybase.PowerBuilder.PBBoolean(false);
        // DayNumber gives 7 for Saturday and 1 for Sunday. These two values are the only ones the
        // weekend checks react to.
        ldec_day_num = Sybase.PowerBuilder.PBSystemFunctions.DayNumber(ld_date);
        if ((bool)(ldec_day_num == new Sybase.PowerBuilder.PBInt(7) & lstr_inc_sat == new Sybase.PowerBuilder.PBString("N"))) {
            return lb_ret;
        }
        if ((bool)(ldec_day_num == new Sybase.PowerBuilder.PBInt(1) & lstr_inc_sun == new Sybase.PowerBuilder.PBString("N"))) {
            return lb_ret;
        }
        // special_date is compared as a DateTime, so the date is converted first.
        ldt_date = Sybase.PowerBuilder.PBSystemFunctions.DateTime((Sybase.PowerBuilder.PBAny)ld_date);
        // The type code "H" selects holiday rows in sr_special_dates. The same query is run again
        // later with "S" for special holidays.
        lstr_special = new Sybase.PowerBuilder.PBString("H");
        Sybase.PowerBuilder.IPBValue[] pP_outargs = new Sybase.PowerBuilder.IPBValue[1];
        pP_outargs[0] = lstr_cal;
        System.IntPtr rtid_another = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        Sybase.PowerBuilder.DB.DBStatement sQLStatement = new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select date_type     from sr_special_dates    where special_date = ", "    and date_type = ", " " }, new Sybase.PowerBuilder.IPBValue[] {
            ldt_date,
            lstr_special
        });
        Sybase.PowerBuilder.DB.DBOutputVarInfo[] varInfoAr = new Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
        varInfoAr[0] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        Sybase.PowerBuilder.DB.DBStatement sQLStatement2 = new Sybase.PowerBuilder.DB.DBStatement(sQLStatement, varInfoAr);
        Sybase.PowerBuilder.IPBValue[] paramAr = new Sybase.PowerBuilder.IPBValue[2];
        paramAr[0] = ldt_date;
        paramAr[1] = lstr_special;
        Sybase.PowerBuilder.DB.PBSQL.Select(rtid_another, sQLStatement2, paramAr, pP_outargs, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        lstr_cal = (Sybase.PowerBuilder.PBString)(object)pP_outargs[0];
        ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // The day is rejected only when a holiday row was found (SQLCode 0) and a_inc_hol is "N".
        // A not-found result or a database error both fall through to the next check.
        if ((bool)(ll_sql_code == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0) & lstr_inc_hol == new Sybase.PowerBuilder.PBString("N"))) {
            return lb_ret;
        }
        // Second lookup, for the same date with type "S", governed by a_inc_shol.
        lstr_special = new Sybase.PowerBuilder.PBString("S");
        Sybase.PowerBuilder.IPBValue[] pP_outargs1 = new Sybase.PowerBuilder.IPBValue[1];
        pP_outargs1[0] = lstr_cal;
        System.IntPtr rtid_another1 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        Sybase.PowerBuilder.DB.DBStatement sQLStatement1 = new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select date_type     from sr_special_dates    where special_date = ", "    and date_type = ", " " }, new Sybase.PowerBuilder.IPBValue[] {
            ldt_date,
            lstr_special
        });
        Sybase.PowerBuilder.DB.DBOutputVarInfo[] varInfoAr1 = new Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
        varInfoAr1[0] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        Sybase.PowerBuilder.DB.DBStatement sQLStatement3 = new Sybase.PowerBuilder.DB.DBStatement(sQLStatement1, varInfoAr1);
        Sybase.PowerBuilder.IPBValue[] paramAr1 = new Sybase.PowerBuilder.IPBValue[2];
        paramAr1[0] = ldt_date;
        paramAr1[1] = lstr_special;
        Sybase.PowerBuilder.DB.PBSQL.Select(rtid_another1, sQLStatement3, paramAr1, pP_outargs1, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        lstr_cal = (Sybase.PowerBuilder.PBString)(object)pP_outargs1[0];
        ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // Same rule as the holiday check: the day is rejected only on a found row together with
        // the flag "N".
        if ((bool)(ll_sql_code == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0) & lstr_inc_shol == new Sybase.PowerBuilder.PBString("N"))) {
            return lb_ret;
        }
        // Reached only after the weekend, holiday and special-holiday checks have all let the day
        // pass.
        lb_ret = new Sybase.PowerBuilder.PBBoolean(true);
        return lb_ret;
    }

    /// <summary>
    /// Returns the earliest date in sr_cal_dates for calendar a_code that is strictly later than
    /// a_date. Returns a null date when no such row exists or the fetch fails.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("uf_get_next_cal_date", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)4)]
    public virtual Sybase.PowerBuilder.PBDate uf_get_next_cal_date(Sybase.PowerBuilder.PBString a_code, Sybase.PowerBuilder.PBDate a_date) {
        Sybase.PowerBuilder.PBLong ll_sql_code = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBString lstr_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBDate ld_cal_date = Sybase.PowerBuilder.PBDate.DefaultValue;
        Sybase.PowerBuilder.PBDateTime ld_cal_datetime = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        Sybase.PowerBuilder.DB.DBCursor cur_name_SR101 = null;
        lstr_code = a_code;
        ld_cal_date = a_date;
        Sybase.PowerBuilder.PBSystemFunctions.DateTime((Sybase.PowerBuilder.PBAny)ld_cal_date);
        Sybase.PowerBuilder.IPBValue[] pP_outargs;
        // The strict "greater than" with ascending order makes the first fetched row the nearest
        // following calendar date. a_date itself is never returned.
        string[] sqlStr = new string[] { "   select cal_date    from sr_cal_dates    where cal_code = ", 
                                      "    and cal_date > ", 
                                      "    order by cal_date asc " };
        Sybase.PowerBuilder.IPBValue[] pP_inargs = new Sybase.PowerBuilder.IPBValue[2];
        pP_inargs[0] = lstr_code;
        pP_inargs[1] = ld_cal_date;
        // The cursor is opened, fetched once and closed within this call, so its name can be
        // reused by the sibling function.
        cur_name_SR101 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", sqlStr, pP_inargs, c__traveller.GetCurrentApplication().sqlca);
        if ((cur_name_SR101 == null)) {
            string[] sqlStr1 = new string[] { "   select cal_date    from sr_cal_dates    where cal_code = ", 
                                       "    and cal_date > ", 
                                       "    order by cal_date asc " };
            Sybase.PowerBuilder.IPBValue[] pP_inargs1 = new Sybase.PowerBuilder.IPBValue[2];
            pP_inargs1[0] = lstr_code;
            pP_inargs1[1] = ld_cal_date;
            cur_name_SR101 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", sqlStr1, pP_inargs1, c__traveller.GetCurrentApplication().sqlca);
        }
        Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_name_SR101);
        pP_outargs = new Sybase.PowerBuilder.IPBValue[1];
        pP_outargs[0] = ld_cal_datetime;
        // Only one row is fetched. Any further rows the cursor could return are ignored.
        Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)cur_name_SR101, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, (Sybase.PowerBuilder.DB.DBFetchDirection)1), new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.DateTime}, pP_outargs);
        ld_cal_datetime = (Sybase.PowerBuilder.PBDateTime)(object)pP_outargs[0];
        // SQLCode is captured before Close, because Close is also an embedded SQL statement and
        // resets it.
        ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)cur_name_SR101);
        // 0 means a row was fetched. Not found and error both give a null date, which callers test
        // with IsNull.
        if ((bool)(ll_sql_code == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
            ld_cal_date = Sybase.PowerBuilder.PBSystemFunctions.Date((Sybase.PowerBuilder.PBAny)ld_cal_datetime);
        } else {
            ld_cal_date.SetNull();
        }
        return ld_cal_date;
    }

    /// <summary>
    /// Mirror of uf_get_next_cal_date: returns the latest calendar date strictly earlier than
    /// a_date for calendar a_code, or a null date if there is none. uf_find_end_date uses it to
    /// step backward through a calendar.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("uf_get_prev_cal_date", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)4)]
    public virtual Sybase.PowerBuilder.PBDate uf_get_prev_cal_date(Sybase.PowerBuilder.PBString a_code, Sybase.PowerBuilder.PBDate a_date) {
        Sybase.PowerBuilder.PBLong ll_sql_code = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBString lstr_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBDate ld_cal_date = Sybase.PowerBuilder.PBDate.DefaultValue;
        Sybase.PowerBuilder.PBDateTime ld_cal_datetime = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        Sybase.PowerBuilder.DB.DBCursor cur_name_SR101 = null;
        lstr_code = a_code;
        ld_cal_date = a_date;
        Sybase.PowerBuilder.PBSystemFunctions.DateTime((Sybase.PowerBuilder.PBAny)ld_cal_date);
        Sybase.PowerBuilder.IPBValue[] pP_outargs;
        // The strict "less than" with descending order makes the first fetched row the nearest
        // preceding date. Example: with calendar dates on the 3rd, 5th and 9th and a_date on the
        // 8th, the function returns the 5th.
        string[] sqlStr = new string[] { "   select cal_date    from sr_cal_dates    where cal_code = ", 
                                      "    and cal_date < ", 
                                      "    order by cal_date desc " };
        Sybase.PowerBuilder.IPBValue[] pP_inargs = new Sybase.PowerBuilder.IPBValue[2];
        pP_inargs[0] = lstr_code;
        pP_inargs[1] = ld_cal_date;
        cur_name_SR101 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", sqlStr, pP_inargs, c__traveller.GetCurrentApplication().sqlca);
        if ((cur_name_SR101 == null)) {
            string[] sqlStr1 = new string[] { "   select cal_date    from sr_cal_dates    where cal_code = ", 
                                       "    and cal_date < ", 
                                       "    order by cal_date desc " };
            Sybase.PowerBuilder.IPBValue[] pP_inargs1 = new Sybase.PowerBuilder.IPBValue[2];
            pP_inargs1[0] = lstr_code;
            pP_inargs1[1] = ld_cal_date;
            cur_name_SR101 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", sqlStr1, pP_inargs1, c__traveller.GetCurrentApplication().sqlca);
        }
        Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_name_SR101);
        pP_outargs = new Sybase.PowerBuilder.IPBValue[1];
        pP_outargs[0] = ld_cal_datetime;
        Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)cur_name_SR101, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, (Sybase.PowerBuilder.DB.DBFetchDirection)1), new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.DateTime}, pP_outargs);
        ld_cal_datetime = (Sybase.PowerBuilder.PBDateTime)(object)pP_outargs[0];
        ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)cur_name_SR101);
        // As in the forward lookup, only SQLCode 0 yields a date. Any other code returns null,
        // which ends the backward search in uf_find_end_date.
        if ((bool)(ll_sql_code == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
            ld_cal_date = Sybase.PowerBuilder.PBSystemFunctions.Date((Sybase.PowerBuilder.PBAny)ld_cal_datetime);
        } else {
            ld_cal_date.SetNull();
        }
        return ld_cal_date;
    }
}
