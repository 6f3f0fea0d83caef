/*
 * Writes one required-action code row and looks up a request's start and end dates. The insert
 * joins 77 SQL fragments with 76 values into one statement. It runs that statement with autocommit
 * switched off, commits, then switches autocommit back on. Each date lookup saves the request id
 * in il_req_id and creates iu_act_process if it is not valid. It then reads the first row of a
 * sorted cursor over sr_assigned_to. It passes that row's action id and time to iu_act_process,
 * which works out the returned date.
 */
using System;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__u_rs_nvo_req_process : Sybase.PowerBuilder.PBNonVisualObject {
    
    #region __619.uf_ins_sr_actn_reqd_code(string,string,string,string,string)
    /// <summary>
    /// Adds a required-action row with blank escalation settings and commits it. Returns the SQL
    /// code of the insert when it failed, else the SQL code of the commit.
    /// </summary>
    [PBFunction("uf_ins_sr_actn_reqd_code", PBFunctionType.Function)]
    public virtual PBLong uf_ins_sr_actn_reqd_code(PBString a_service, PBString a_request, PBString a_function, PBString a_assign, PBString a_name) {
        // Variables
        PBLong li_sqlcode=PBLong.DefaultValue;
        // Every text column after the five caller-supplied keys gets this empty string.
        PBString ls_blank=PBString.DefaultValue;
        // Every day and hour column gets this zero, held with two decimal places.
        PBDecimal ldec_zero=new PBDecimal(0m, 2);
        
        // Statements
        ldec_zero.AssignFrom(new PBDecimal(0.00m));
        ls_blank=new PBString("");
        c__traveller.GetCurrentApplication().sqlca.AutoCommit=new PBBoolean(false);
        // Index 0 holds the column list and "VALUES (". Indexes 1 to 75 hold separators. Index 76
        // closes the list, so each of the 76 values sits between two fragments.
        string[] ls_sql_parts=new string[77];
        ls_sql_parts[0]="insert INTO sr_actn_reqd_code    (service_code,   request_code,   function_code,   assign_code,   assign_name,   escalation_ind,   if_over_days,   if_over_hrs,   if_under_days,   if_under_hrs,   over_act_off,   over_res_off,   over_sup_off,   over_inp_off,   over_oth_off,   under_act_off,   under_res_off,   under_sup_off,   under_inp_off,   under_oth_off,   atime_act_off,   atime_res_off,   atime_sup_off,   atime_inp_off,   atime_oth_off,   over_log,   under_log,   atime_log,   esc1_up_priority,   esc1_priority,   esc2_act_off,   esc2_res_off,   esc2_sup_off,   esc2_inp_off,   esc2_oth_off,   esc2_log,   esc2_esc_ind,   esc2_over_days,   esc2_over_hrs,   esc2_up_priority,   esc2_priority,   esc3_act_off,   esc3_res_off,   esc3_sup_off,   esc3_inp_off,   esc3_oth_off,   esc3_log,   esc3_esc_ind,   esc3_over_days,   esc3_over_hrs,   esc3_up_priority,   esc3_priority,   esc4_act_off,   esc4_res_off,   esc4_sup_off,   esc4_inp_off,   esc4_oth_off,   esc4_log,   esc4_esc_ind,   esc4_over_days,   esc4_over_hrs,   esc4_up_priority,   esc4_priority,   esc5_act_off,   esc5_res_off,   esc5_sup_off,   esc5_inp_off,   esc5_oth_off,   esc5_log,   esc5_esc_ind,   esc5_over_days,   esc5_over_hrs,   esc5_up_priority,   esc5_priority,   priority_code,   action_format)   VALUES (";
        // Fills indexes 1 to 75, one separator between each pair of neighbouring values.
        for (int li_part=1; li_part < 76; li_part++) {
            ls_sql_parts[li_part]=",   ";
        }
        ls_sql_parts[76]=")";
        // Order must match the column list. Indexes 0-4 are the arguments, 5 is escalation_ind,
        // and 6-9 are the if_over/if_under day and hour zeros. Each escalation level's over_days
        // and over_hrs zeros follow its esc_ind blank, and the last four blanks fill
        // esc5_up_priority to action_format.
        IPBValue[] lv_values=new IPBValue[] {
            a_service, a_request, a_function, a_assign, a_name,
            ls_blank,
            ldec_zero, ldec_zero, ldec_zero, ldec_zero,
            ls_blank, ls_blank, ls_blank, ls_blank, ls_blank, ls_blank, ls_blank, ls_blank, ls_blank,
            ls_blank, ls_blank, ls_blank, ls_blank, ls_blank, ls_blank, ls_blank, ls_blank, ls_blank,
            ls_blank, ls_blank, ls_blank, ls_blank, ls_blank, ls_blank, ls_blank, ls_blank, ls_blank,
            ldec_zero, ldec_zero,
            ls_blank, ls_blank, ls_blank, ls_blank, ls_blank, ls_blank, ls_blank, ls_blank, ls_blank,
            ldec_zero, ldec_zero,
            ls_blank, ls_blank, ls_blank, ls_blank, ls_blank, ls_blank, ls_blank, ls_blank, ls_blank,
            ldec_zero, ldec_zero,
            ls_blank, ls_blank, ls_blank, ls_blank, ls_blank, ls_blank, ls_blank, ls_blank, ls_blank,
            ldec_zero, ldec_zero,
            ls_blank, ls_blank, ls_blank, ls_blank
        };
        DBStatement lstmt_insert=new DBStatement(ls_sql_parts, lv_values);
        // A copy of the value array is handed to the insert, so the statement object and the call
        // do not share one array.
        PBSQL.Insert(PBSession.CurrentSession.rtthis, lstmt_insert, (IPBValue[]) lv_values.Clone(), c__traveller.GetCurrentApplication().sqlca);
        // This code from the insert is replaced by the commit's code only when the insert
        // succeeded, so an insert failure is returned to the caller.
        li_sqlcode=c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // The commit runs even when the insert failed.
        PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        if( (bool) ( li_sqlcode == 0 ) ) {
            li_sqlcode=c__traveller.GetCurrentApplication().sqlca.SQLCode;
        }
        c__traveller.GetCurrentApplication().sqlca.AutoCommit=new PBBoolean(true);
        return li_sqlcode;
    }
    #endregion
    #region __619.uf_get_req_end_date(long)
    /// <summary>
    /// Returns the request's latest outcome_time as adjusted by iu_act_process.uf_get_end_date.
    /// Returns null when no row is fetched.
    /// </summary>
    [PBFunction("uf_get_req_end_date", PBFunctionType.Function)]
    public virtual PBDateTime uf_get_req_end_date(PBLong a_req_id) {
        // Variables
        PBLong li_sqlcode=PBLong.DefaultValue;
        PBLong li_action_id=PBLong.DefaultValue;
        PBDateTime ldt_outcome_time=PBDateTime.DefaultValue;
        PBDateTime ldt_null=PBDateTime.DefaultValue;
        DBCursor luo_act_cursor=null;
        
        // Statements
        il_req_id=a_req_id;
        // Stays null unless a row is fetched, and a null is returned to the caller unchanged.
        ldt_null.SetNull();
        // The action-process object is created once and reused by later calls to either date
        // method.
        if (! (bool) PBSystemFunctions.IsValid((Sybase.PowerBuilder.PBPowerObject) iu_act_process)) {
            iu_act_process=(c__u_rs_nvo_act_process) CreateInstance(typeof(c__u_rs_nvo_act_process));
        }
        // Sorting outcome_time descending makes the first fetched row the one with the latest
        // outcome time.
        luo_act_cursor=new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c9", new System.String[] {"   select outcome_time,action_id    from sr_assigned_to    where request_id = ", "    order by outcome_time desc "}, new Sybase.PowerBuilder.IPBValue[] {il_req_id}, c__traveller.GetCurrentApplication().sqlca);
        PBSQL.Open(PBSession.CurrentSession.rtthis, luo_act_cursor);
        IPBValue[] lv_fetched=new IPBValue[] {ldt_outcome_time, li_action_id};
        DBStatement lstmt_fetch=new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next);
        // Only one fetch is made, so just the first sorted row is read.
        PBSQL.Fetch(PBSession.CurrentSession.rtthis, luo_act_cursor, lstmt_fetch, new PBDataType[] {PBDataType.DateTime, PBDataType.Long}, lv_fetched);
        ldt_outcome_time=(PBDateTime) lv_fetched[0];
        li_action_id=(PBLong) lv_fetched[1];
        li_sqlcode=c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // A nonzero SQLCode, such as 100 for no rows or a negative error, leaves the result null.
        if( (bool) ( li_sqlcode == 0 ) ) {
            ldt_null=ldt_outcome_time;
        }
        PBSQL.Close(PBSession.CurrentSession.rtthis, luo_act_cursor);
        // The action-level adjustment is skipped when no time was found, so it never receives a
        // null time.
        if( ! (bool) PBSystemFunctions.IsNull(ldt_null) ) {
            // The fetched row's action id and time are passed in; its result replaces the raw
            // time.
            ldt_null=iu_act_process.uf_get_end_date(li_action_id, ldt_null);
        }
        return ldt_null;
    }
    #endregion
    #region __619.uf_get_req_start_date(long)
    /// <summary>
    /// Returns the request's earliest assign_time as adjusted by iu_act_process.uf_get_start_date.
    /// Returns null when no row is fetched.
    /// </summary>
    [PBFunction("uf_get_req_start_date", PBFunctionType.Function)]
    public virtual PBDateTime uf_get_req_start_date(PBLong a_req_id) {
        // Variables
        PBLong li_sqlcode=PBLong.DefaultValue;
        PBLong li_action_id=PBLong.DefaultValue;
        PBDateTime ldt_assign_time=PBDateTime.DefaultValue;
        PBDateTime ldt_null=PBDateTime.DefaultValue;
        DBCursor luo_act_cursor=null;
        
        // Statements
        il_req_id=a_req_id;
        ldt_null.SetNull();
        if (! (bool) PBSystemFunctions.IsValid((Sybase.PowerBuilder.PBPowerObject) iu_act_process)) {
            iu_act_process=(c__u_rs_nvo_act_process) CreateInstance(typeof(c__u_rs_nvo_act_process));
        }
        // Sorting assign_time ascending makes the first fetched row the earliest assignment, the
        // reverse of the end-date query.
        luo_act_cursor=new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c9", new System.String[] {"   select assign_time,action_id    from sr_assigned_to    where request_id = ", "    order by assign_time "}, new Sybase.PowerBuilder.IPBValue[] {il_req_id}, c__traveller.GetCurrentApplication().sqlca);
        PBSQL.Open(PBSession.CurrentSession.rtthis, luo_act_cursor);
        IPBValue[] lv_fetched=new IPBValue[] {ldt_assign_time, li_action_id};
        DBStatement lstmt_fetch=new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next);
        // Reads one row only; any later assignments are ignored.
        PBSQL.Fetch(PBSession.CurrentSession.rtthis, luo_act_cursor, lstmt_fetch, new PBDataType[] {PBDataType.DateTime, PBDataType.Long}, lv_fetched);
        ldt_assign_time=(PBDateTime) lv_fetched[0];
        li_action_id=(PBLong) lv_fetched[1];
        li_sqlcode=c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // A fetch with no row or an error leaves ldt_null null, and that null is returned.
        if( (bool) ( li_sqlcode == 0 ) ) {
            ldt_null=ldt_assign_time;
        }
        PBSQL.Close(PBSession.CurrentSession.rtthis, luo_act_cursor);
        if( ! (bool) PBSystemFunctions.IsNull(ldt_null) ) {
            // Runs only when a time was fetched; the action id and assign time from the same row
            // go to the action process.
            ldt_null=iu_act_process.uf_get_start_date(li_action_id, ldt_null);
        }
        return ldt_null;
    }
    #endregion
}
