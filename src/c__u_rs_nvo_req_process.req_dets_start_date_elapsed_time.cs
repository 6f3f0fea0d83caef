using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__u_rs_nvo_req_process : PBNonVisualObject {
    [PBFunction("uf_get_req_dets", PBModifier.Public, PBFunctionType.Forward)]
    public virtual void uf_get_req_dets() {
        PBLong li_sqlcode = PBLong.DefaultValue;
        PBString ls_function = PBString.DefaultValue;
        PBString ls_ood_decl = PBString.DefaultValue;
        IPBValue[] or_0733_1 = new IPBValue[] {                 idt_assign,                 idt_due,                 idt_ocome,                 istr_service,                 istr_request,                 istr_function };
        IntPtr pboSessionId_0733 = ((PBSessionBase)PBSession.CurrentSession).rtthis;
        string[] or_0733_2 = new string[2];
        or_0733_2[0] = @"select request_time,booked_time,status_time,service_code,request_code,function_code     from sr_requests    where request_id = ";
        or_0733_2[1] = @" ";
        IPBValue[] or_0733_3 = new IPBValue[1];
        or_0733_3[0] = (IPBValue)il_req_id;
        DBStatement or_0733_4 = new DBStatement(or_0733_2, or_0733_3);
        DBOutputVarInfo[] or_0733_5 = new DBOutputVarInfo[6];
        or_0733_5[0] = new DBOutputVarInfo(false);
        or_0733_5[1] = new DBOutputVarInfo(false);
        or_0733_5[2] = new DBOutputVarInfo(false);
        or_0733_5[3] = new DBOutputVarInfo(false);
        or_0733_5[4] = new DBOutputVarInfo(false);
        or_0733_5[5] = new DBOutputVarInfo(false);
        DBStatement or_0733_6 = new DBStatement(or_0733_4, or_0733_5);
        IPBValue[] or_0733_7 = new IPBValue[] {                 il_req_id };
        IPBValue[] or_0733_8 = or_0733_1;
        PBDataType[] or_0733_9 = new PBDataType[] {                 PBDataType.Datetime,                 PBDataType.Datetime,                 PBDataType.Datetime,                 PBDataType.String,                 PBDataType.String,                 PBDataType.String };
        PBSQL.Select(pboSessionId_0733, or_0733_6, or_0733_7, or_0733_8, or_0733_9, c__traveller.GetCurrentApplication().sqlca);
        idt_assign = (PBDateTime)or_0733_1[0];
        idt_due = (PBDateTime)or_0733_1[1];
        idt_ocome = (PBDateTime)or_0733_1[2];
        istr_service = (PBString)or_0733_1[3];
        istr_request = (PBString)or_0733_1[4];
        istr_function = (PBString)or_0733_1[5];
        li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        IPBValue[] or_0734_1 = new IPBValue[] {                 istr_inc_sat,                 istr_inc_sun,                 istr_inc_hol,                 istr_inc_shol,                 istr_cal_code };
        IntPtr pboSessionId_0734 = ((PBSessionBase)PBSession.CurrentSession).rtthis;
        string[] or_0734_2 = new string[3];
        or_0734_2[0] = @"select include_sat,include_sun,include_hols,include_shols,cal_code     from sr_request_types    where service_code = ";
        or_0734_2[1] = @"    and request_code = ";
        or_0734_2[2] = @" ";
        IPBValue[] or_0734_3 = new IPBValue[2];
        or_0734_3[0] = (IPBValue)istr_service;
        or_0734_3[1] = (IPBValue)istr_request;
        DBStatement or_0734_4 = new DBStatement(or_0734_2, or_0734_3);
        DBOutputVarInfo[] or_0734_5 = new DBOutputVarInfo[5];
        or_0734_5[0] = new DBOutputVarInfo(false);
        or_0734_5[1] = new DBOutputVarInfo(false);
        or_0734_5[2] = new DBOutputVarInfo(false);
        or_0734_5[3] = new DBOutputVarInfo(false);
        or_0734_5[4] = new DBOutputVarInfo(false);
        DBStatement or_0734_6 = new DBStatement(or_0734_4, or_0734_5);
        IPBValue[] or_0734_7 = new IPBValue[] {                 istr_service,                 istr_request };
        IPBValue[] or_0734_8 = or_0734_1;
        PBDataType[] or_0734_9 = new PBDataType[] {                 PBDataType.String,                 PBDataType.String,                 PBDataType.String,                 PBDataType.String,                 PBDataType.String };
        PBSQL.Select(pboSessionId_0734, or_0734_6, or_0734_7, or_0734_8, or_0734_9, c__traveller.GetCurrentApplication().sqlca);
        istr_inc_sat = (PBString)or_0734_1[0];
        istr_inc_sun = (PBString)or_0734_1[1];
        istr_inc_hol = (PBString)or_0734_1[2];
        istr_inc_shol = (PBString)or_0734_1[3];
        istr_cal_code = (PBString)or_0734_1[4];
        li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // A request with no function code never uses function rules.
        if (PBSystemFunctions.IsNull(istr_function) | (PBString)istr_function == "") {
            ls_ood_decl = "N";
        } else {
            IPBValue[] or_0735_1 = new IPBValue[] {                     ls_ood_decl };
            IntPtr pboSessionId_0735 = ((PBSessionBase)PBSession.CurrentSession).rtthis;
            string[] or_0735_2 = new string[4];
            or_0735_2[0] = @"select oride_ind     from sr_request_fncts    where service_code = ";
            or_0735_2[1] = @"    and request_code = ";
            or_0735_2[2] = @"    and function_code = ";
            or_0735_2[3] = @" ";
            IPBValue[] or_0735_3 = new IPBValue[3];
            or_0735_3[0] = (IPBValue)istr_service;
            or_0735_3[1] = (IPBValue)istr_request;
            or_0735_3[2] = (IPBValue)istr_function;
            DBStatement or_0735_4 = new DBStatement(or_0735_2, or_0735_3);
            DBOutputVarInfo[] or_0735_5 = new DBOutputVarInfo[1];
            or_0735_5[0] = new DBOutputVarInfo(false);
            DBStatement or_0735_6 = new DBStatement(or_0735_4, or_0735_5);
            IPBValue[] or_0735_7 = new IPBValue[] {                     istr_service,                     istr_request,                     istr_function };
            IPBValue[] or_0735_8 = or_0735_1;
            PBDataType[] or_0735_9 = new PBDataType[] {                     PBDataType.String };
            PBSQL.Select(pboSessionId_0735, or_0735_6, or_0735_7, or_0735_8, or_0735_9, c__traveller.GetCurrentApplication().sqlca);
            ls_ood_decl = (PBString)or_0735_1[0];
            li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // A failed lookup, a missing row or a blank flag is treated as "N", so the type rules
            // stay in force.
            if (li_sqlcode != (PBInt)0 | PBSystemFunctions.IsNull(ls_ood_decl) | (PBString)ls_ood_decl == "") {
                ls_ood_decl = "N";
            }
        }
        if ((PBString)ls_ood_decl == "Y") {
            ls_function = istr_function;
            IPBValue[] or_0736_1 = new IPBValue[] {                     istr_inc_sat,                     istr_inc_sun,                     istr_inc_hol,                     istr_inc_shol,                     istr_cal_code };
            IntPtr pboSessionId_0736 = ((PBSessionBase)PBSession.CurrentSession).rtthis;
            string[] or_0736_2 = new string[4];
            or_0736_2[0] = @"select include_sat,include_sun,include_hols,include_shols,cal_code     from sr_request_fncts    where service_code = ";
            or_0736_2[1] = @"    and request_code = ";
            or_0736_2[2] = @"    and function_code = ";
            or_0736_2[3] = @" ";
            IPBValue[] or_0736_3 = new IPBValue[3];
            or_0736_3[0] = (IPBValue)istr_service;
            or_0736_3[1] = (IPBValue)istr_request;
            or_0736_3[2] = (IPBValue)ls_function;
            DBStatement or_0736_4 = new DBStatement(or_0736_2, or_0736_3);
            DBOutputVarInfo[] or_0736_5 = new DBOutputVarInfo[5];
            or_0736_5[0] = new DBOutputVarInfo(false);
            or_0736_5[1] = new DBOutputVarInfo(false);
            or_0736_5[2] = new DBOutputVarInfo(false);
            or_0736_5[3] = new DBOutputVarInfo(false);
            or_0736_5[4] = new DBOutputVarInfo(false);
            DBStatement or_0736_6 = new DBStatement(or_0736_4, or_0736_5);
            IPBValue[] or_0736_7 = new IPBValue[] {                     istr_service,                     istr_request,                     ls_function };
            IPBValue[] or_0736_8 = or_0736_1;
            PBDataType[] or_0736_9 = new PBDataType[] {                     PBDataType.String,                     PBDataType.String,                     PBDataType.String,                     PBDataType.String,                     PBDataType.String };
            PBSQL.Select(pboSessionId_0736, or_0736_6, or_0736_7, or_0736_8, or_0736_9, c__traveller.GetCurrentApplication().sqlca);
            istr_inc_sat = (PBString)or_0736_1[0];
            istr_inc_sun = (PBString)or_0736_1[1];
            istr_inc_hol = (PBString)or_0736_1[2];
            istr_inc_shol = (PBString)or_0736_1[3];
            istr_cal_code = (PBString)or_0736_1[4];
            li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        }
        // A blank or null include flag is set to "N", so that kind of day is skipped unless the
        // rules say to count it.
        if (PBSystemFunctions.IsNull(istr_inc_sat) | (PBString)istr_inc_sat == "") {
            istr_inc_sat = "N";
        }
        if (PBSystemFunctions.IsNull(istr_inc_sun) | (PBString)istr_inc_sun == "") {
            istr_inc_sun = "N";
        }
        if (PBSystemFunctions.IsNull(istr_inc_hol) | (PBString)istr_inc_hol == "") {
            istr_inc_hol = "N";
        }
        if (PBSystemFunctions.IsNull(istr_inc_shol) | (PBString)istr_inc_shol == "") {
            istr_inc_shol = "N";
        }
        // A null calendar code becomes empty, because the date search uses an empty code to mean
        // weekday and holiday rules instead of a calendar.
        if (PBSystemFunctions.IsNull(istr_cal_code)) {
            istr_cal_code = "";
        }
    } // uf_get_req_dets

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
        il_req_id = a_req_id;
        il_act_id = 0;
        ldt_cur_dt = a_from_dt;
        ldt_rtn_dt = a_to_dt;
        ((PBArray)il_day_tot).AssignFrom((PBArray)la_empty);
        ((PBArray)il_day_cnt).AssignFrom((PBArray)la_empty);
        uf_load_day_work();
        uf_get_req_dets();
        idt_assign = ldt_cur_dt;
        idt_ocome = ldt_rtn_dt;
        // idt_assign and idt_ocome are overwritten with the caller's moments before the start and
        // end are searched. This step has to come after uf_get_req_dets, which loads the stored
        // request times into the same fields.
        idt_assign = uf_find_start_date();
        PBSystemFunctions.Date(idt_assign);
        idt_ocome = uf_find_end_date();
        PBSystemFunctions.Date(idt_ocome);
        uf_calc_first_day_time();
        ld_start_date = PBSystemFunctions.Date(idt_assign);
        ld_end_date = PBSystemFunctions.Date(idt_ocome);
        // The last day is only counted apart when it differs from the first day. On a single day
        // the first-day figure already runs to the end time, so counting the last day too would
        // count it twice.
        if (ld_start_date != ld_end_date) {
            uf_calc_last_day_time();
        }
        li_diff = PBSystemFunctions.DaysAfter(ld_start_date, ld_end_date);
        // Full days are only counted when a calendar code is set or the start and end dates are at
        // least one day apart. With no calendar and both ends on the same date, the first-day
        // figure already covers the span.
        if (!(istr_cal_code == "" & li_diff < 1)) {
            uf_calc_full_day_time();
            li_day = 0;
            // Adds each weekday's whole-day seconds: il_day_cnt[d] full days times
            // il_dwork_secs[d] seconds a day. For example, 3 Mondays at 28800 seconds add 86400 to
            // il_day_tot[1]. Index 1 to 7 follows DayNumber, where 1 is Sunday.
            while ((PBLong)li_day < 7) {
                li_day = (PBInt)((PBLong)li_day + 1);
                li_total = (PBLong)((PBArray)il_day_cnt)[(PBLong)li_day];
                li_secs = (PBLong)((PBArray)il_dwork_secs)[(PBLong)li_day];
                li_diff = li_total * li_secs;
                ((PBArray)il_day_tot)[(PBLong)li_day] = (PBLong)((PBArray)il_day_tot)[(PBLong)li_day] + li_diff;
            }
        }
        li_total = 0;
        li_day = 0;
        while ((PBLong)li_day < 7) {
            li_day = (PBInt)((PBLong)li_day + 1);
            li_total += (PBLong)((PBArray)il_day_tot)[(PBLong)li_day];
        }
        // A total of zero returns 0 without dividing.
        if (li_total == 0) {
            li_answer = 0;
        } else {
            // Seconds are turned into minutes. For example, 5430 seconds gives 90.5, which becomes
            // a whole number of minutes when assigned to PBLong.
            li_answer = (PBLong)((PBDouble)li_total / (PBDouble)new PBInt(60));
        }
        return li_answer;
    } // uf_time_between_dates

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
        ld_start_date = PBSystemFunctions.Date(idt_assign);
        lt_start_time = PBSystemFunctions.Time(idt_assign);
        ld_date_to_check = ld_start_date;
        lt_time_to_check = lt_start_time;
        ls_answer = "Y";
        while (ls_answer == "Y") {
            if (istr_cal_code == "") {
                lb_date_ok = uf_chk_date_ok(ld_date_to_check, istr_inc_sat, istr_inc_sun, istr_inc_hol, istr_inc_shol);
                if (lb_date_ok == true) {
                    li_day_num = PBSystemFunctions.DayNumber(ld_date_to_check);
                    // Only the start day keeps its own time. Any later day begins at its opening
                    // time in it_ftime.
                    if (ld_start_date == ld_date_to_check) {
                        if (lt_start_time >= (PBTime)((PBArray)it_ftime)[(PBLong)li_day_num] & lt_start_time <= (PBTime)((PBArray)it_ttime)[(PBLong)li_day_num]) {
                            lt_time_to_check = lt_start_time;
                            ls_answer = "N";
                        } else if (lt_start_time < (PBTime)((PBArray)it_ftime)[(PBLong)li_day_num]) {
                            lt_time_to_check = (PBTime)((PBArray)it_ftime)[(PBLong)li_day_num];
                            ls_answer = "N";
                        } else {
                            // The start time is past closing, so the next day is tried. That day's
                            // opening time is taken on the next pass through the loop.
                            ld_date_to_check = PBSystemFunctions.RelativeDate(ld_date_to_check, 1);
                        }
                    } else {
                        lt_time_to_check = (PBTime)((PBArray)it_ftime)[(PBLong)li_day_num];
                        ls_answer = "N";
                    }
                } else {
                    ld_date_to_check = PBSystemFunctions.RelativeDate(ld_date_to_check, 1);
                }
            } else {
                ldt_cal_dt_to_check = PBSystemFunctions.DateTime(ld_date_to_check);
                IPBValue[] or_0738_1 = new IPBValue[] {                         ls_cal_code_exists };
                IntPtr pboSessionId_0738 = ((PBSessionBase)PBSession.CurrentSession).rtthis;
                string[] or_0738_2 = new string[3];
                or_0738_2[0] = @"select cal_code     from sr_cal_dates    where cal_code = ";
                or_0738_2[1] = @"    and cal_date = ";
                or_0738_2[2] = @" ";
                IPBValue[] or_0738_3 = new IPBValue[2];
                or_0738_3[0] = (IPBValue)istr_cal_code;
                or_0738_3[1] = (IPBValue)ldt_cal_dt_to_check;
                DBStatement or_0738_4 = new DBStatement(or_0738_2, or_0738_3);
                DBOutputVarInfo[] or_0738_5 = new DBOutputVarInfo[1];
                or_0738_5[0] = new DBOutputVarInfo(false);
                DBStatement or_0738_6 = new DBStatement(or_0738_4, or_0738_5);
                IPBValue[] or_0738_7 = new IPBValue[] {                         istr_cal_code,                         ldt_cal_dt_to_check };
                IPBValue[] or_0738_8 = or_0738_1;
                PBDataType[] or_0738_9 = new PBDataType[] {                         PBDataType.String };
                PBSQL.Select(pboSessionId_0738, or_0738_6, or_0738_7, or_0738_8, or_0738_9, c__traveller.GetCurrentApplication().sqlca);
                ls_cal_code_exists = (PBString)or_0738_1[0];
                li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                // SQLCode 0 means this date has a row for the calendar.
                if (li_sqlcode == 0) {
                    ls_answer = "N";
                    // On a calendar day the start day keeps its time even when it lies outside
                    // it_ftime and it_ttime, because the hours are not checked here.
                    if (ld_start_date == ld_date_to_check) {
                        lt_time_to_check = lt_start_time;
                    } else {
                        li_day_num = PBSystemFunctions.DayNumber(ld_date_to_check);
                        lt_time_to_check = (PBTime)((PBArray)it_ftime)[(PBLong)li_day_num];
                    }
                } else {
                    ld_next_cal_date = uf_get_next_cal_date(istr_cal_code, ld_date_to_check);
                    // When the calendar has no later date, the search stops and gives back the
                    // unchanged start moment rather than looping forever.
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
        return PBSystemFunctions.DateTime(ld_date_to_check, lt_time_to_check);
    } // uf_find_start_date
}
