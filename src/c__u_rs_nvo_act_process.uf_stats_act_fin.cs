/*
 * Rolls a finalised service-request action into daily summary counters. uf_stats_act_fin reads the
 * action's assignment row and stops unless it is finalised. It then turns the row's flags into
 * per-counter increments and adds them to the matching SR_SUM_OUTCOME row, inserting that row
 * first when none exists. Next it moves one unit from open to closed in the matching SR_SUM_ACTION
 * and SR_SUM_OFFICER rows, changing each only when that row already exists. The private helpers
 * build the bind and result arrays and run each select against the current application's sqlca,
 * whose SQLCode is read right after every select to choose the branch.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__u_rs_nvo_act_process : PBNonVisualObject {
    /// <summary>
    /// a_service, a_request and a_function are part of every summary key. a_count chooses whether
    /// the action adds to COUNT_NO ("Y") or to REFER_NO.
    /// </summary>
    [PBFunction("uf_stats_act_fin", PBModifier.Public, PBFunctionType.Function)]
    public virtual void uf_stats_act_fin(PBLong a_act_id, PBString a_service, PBString a_request, PBString a_function, PBString a_count) {
        PBLong ll_act_id = PBLong.DefaultValue, ll_request_id = PBLong.DefaultValue, ll_rtn = PBLong.DefaultValue;
        PBLong ll_inc_request = PBLong.DefaultValue, ll_inc_refer = PBLong.DefaultValue, ll_inc_count = PBLong.DefaultValue;
        PBLong ll_inc_open = PBLong.DefaultValue, ll_inc_close = PBLong.DefaultValue;
        PBLong ll_inc_out = PBLong.DefaultValue, ll_inc_esc = PBLong.DefaultValue;
        PBLong ll_new_call = PBLong.DefaultValue, ll_new_refer = PBLong.DefaultValue, ll_new_count = PBLong.DefaultValue;
        PBLong ll_new_open = PBLong.DefaultValue, ll_new_closed = PBLong.DefaultValue;
        PBLong ll_new_out = PBLong.DefaultValue, ll_new_esc = PBLong.DefaultValue;
        PBLong ll_call_no = PBLong.DefaultValue, ll_refer_no = PBLong.DefaultValue;
        PBLong ll_count_no = PBLong.DefaultValue, ll_open_no = PBLong.DefaultValue, ll_closed_no = PBLong.DefaultValue;
        PBLong ll_out_no = PBLong.DefaultValue, ll_esc_no = PBLong.DefaultValue;
        PBString ls_service = PBString.DefaultValue, ls_request = PBString.DefaultValue, ls_responsible = PBString.DefaultValue;
        PBString ls_action = PBString.DefaultValue, ls_function = PBString.DefaultValue, ls_outcode = PBString.DefaultValue;
        PBString ls_count = PBString.DefaultValue, ls_finalflag = PBString.DefaultValue, ls_intime = PBString.DefaultValue;
        PBString ls_esc = PBString.DefaultValue, ls_officer_type = PBString.DefaultValue;
        PBDateTime ld_assigndate = PBDateTime.DefaultValue;
        IPBValue[] lv_into;
        
        ll_act_id = a_act_id;
        ls_service = a_service;
        ls_request = a_request;
        ls_function = a_function;
        // A null function code becomes a single space, so one non-null value is used as
        // FUNCTION_CODE in every summary select, insert and update below.
        if((bool)PBSystemFunctions.IsNull(ls_function)) {
            ls_function = new PBString(" ");
        }
        ls_count = a_count;
        
        // The locals are packed as result slots, and after the select they are read back from the
        // array by position. This order must match both the column list and the type array.
        lv_into = uf_sql_values(ll_request_id, ls_responsible, ld_assigndate, ls_action,
                                ls_outcode, ls_finalflag, ls_intime, ls_esc);
        uf_sql_select(new string[] {
                "select request_id,responsible_code,assign_date,reason_assigned,   outcome_code,finalised_ind,in_time_ind,escalated_ind     from sr_assigned_to    where action_id = ",
                " " },
            uf_sql_values(ll_act_id),
            lv_into,
            new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.DateTime, PBDataType.String,
                               PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String });
        ll_request_id = (PBLong)(object)lv_into[0];
        ls_responsible = (PBString)(object)lv_into[1];
        ld_assigndate = (PBDateTime)(object)lv_into[2];
        ls_action = (PBString)(object)lv_into[3];
        ls_outcode = (PBString)(object)lv_into[4];
        ls_finalflag = (PBString)(object)lv_into[5];
        ls_intime = (PBString)(object)lv_into[6];
        ls_esc = (PBString)(object)lv_into[7];
        // Only an assignment with finalised_ind "Y" is summarised; any other value ends the call
        // with no summary change.
        if(!(bool)(ls_finalflag == new PBString("Y")))
        {
            return;
        }
        // Every finalised action adds one call. It also adds one to COUNT_NO when a_count is "Y",
        // and one to REFER_NO otherwise.
        ll_inc_request = new PBLong(1);
        if((bool)(ls_count == new PBString("Y"))) {
            ll_inc_count = new PBLong(1);
            ll_inc_refer = new PBLong(0);
        } else {
            ll_inc_refer = new PBLong(1);
            ll_inc_count = new PBLong(0);
        }
        // The check above means finalflag is "Y" here, so this adds one closed and no open.
        if((bool)(ls_finalflag == new PBString("Y"))) {
            ll_inc_close = new PBLong(1);
            ll_inc_open = new PBLong(0);
        } else {
            ll_inc_open = new PBLong(1);
            ll_inc_close = new PBLong(0);
        }
        // Out-of-time is the inverse of in_time_ind: only "Y" leaves OUT_TIME_NO unchanged.
        if((bool)(ls_intime == new PBString("Y"))) {
            ll_inc_out = new PBLong(0);
        } else {
            ll_inc_out = new PBLong(1);
        }
        if((bool)(ls_esc == new PBString("Y"))) {
            ll_inc_esc = new PBLong(1);
        } else {
            ll_inc_esc = new PBLong(0);
        }
        // A null or empty outcome code is summarised under "NORESPONSE", so the outcome key always
        // has a value.
        if((bool)(PBSystemFunctions.IsNull(ls_outcode) | ls_outcode == new PBString(""))) {
            ls_outcode = new PBString("NORESPONSE");
        }
        
        // SUM_DATE is the assignment date from sr_assigned_to, so counts land on the day the
        // action was assigned. Each SQL fragment is followed by one bind value, giving six
        // fragments around five values.
        lv_into = uf_sql_values(ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_no, ll_esc_no);
        uf_sql_select(new string[] {
                "select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from SR_SUM_OUTCOME    WHERE (OUTCOME_CODE = ",
                ")AND    (SUM_DATE = ",
                ")AND    (SERVICE_CODE = ",
                ")AND    (REQUEST_CODE = ",
                ")AND    (FUNCTION_CODE = ",
                ")" },
            uf_sql_values(ls_outcode, ld_assigndate, ls_service, ls_request, ls_function),
            lv_into,
            uf_sql_long_types(7));
        ll_call_no = (PBLong)(object)lv_into[0];
        ll_refer_no = (PBLong)(object)lv_into[1];
        ll_count_no = (PBLong)(object)lv_into[2];
        ll_open_no = (PBLong)(object)lv_into[3];
        ll_closed_no = (PBLong)(object)lv_into[4];
        ll_out_no = (PBLong)(object)lv_into[5];
        ll_esc_no = (PBLong)(object)lv_into[6];
        
        // SQLCode must be read straight after the select: 0 means a row was found, 100 means none,
        // and any other value is a failure.
        ll_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // Not-found (100) inserts a new outcome row and restarts all counts at zero. For example,
        // a first counted, in-time, non-escalated action of the day is written as call 1, refer 0,
        // count 1, open 0, closed 1, out 0, esc 0. A failed select leaves the outcome row untouched.
        if((bool)(ll_rtn == new PBLong(100))) {
            uf_ins_sr_sum_outcome(ls_outcode, ld_assigndate, ls_service, ls_request, ls_function);
            ll_call_no = new PBLong(0);
            ll_refer_no = new PBLong(0);
            ll_count_no = new PBLong(0);
            ll_open_no = new PBLong(0);
            ll_closed_no = new PBLong(0);
            ll_out_no = new PBLong(0);
            ll_esc_no = new PBLong(0);
        }
        
        // For example, an existing row with call 4, refer 1 and count 3, plus a counted, late,
        // escalated action, gives call 5, refer 1, count 4, out_time +1 and escalated +1.
        ll_new_call = ll_call_no + ll_inc_request;
        ll_new_refer = ll_refer_no + ll_inc_refer;
        ll_new_count = ll_count_no + ll_inc_count;
        ll_new_open = ll_open_no + ll_inc_open;
        ll_new_closed = ll_closed_no + ll_inc_close;
        ll_new_out = ll_out_no + ll_inc_out;
        ll_new_esc = ll_esc_no + ll_inc_esc;
        
        // On any other SQLCode the select failed, so no update is issued and the outcome row keeps
        // its counts.
        if((bool)(ll_rtn == new PBLong(0) | ll_rtn == new PBLong(100))) {
        uf_upd_sr_sum_outcome(ls_outcode, ld_assigndate, ls_service, ls_request, ls_function,
                                ll_new_call, ll_new_refer, ll_new_count, ll_new_open,
                                ll_new_closed, ll_new_out, ll_new_esc);
        }
        
        // From here the increments move one action from open to closed. For example, open 3 and
        // closed 5 become open 2 and closed 6.
        ll_inc_close = new PBLong(1);
        ll_inc_open = new PBLong(-1);
        
        // The action summary uses reason_assigned from sr_assigned_to as ACTION_CODE.
        lv_into = uf_sql_values(ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_no, ll_esc_no);
        uf_sql_select(new string[] {
                "select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from SR_SUM_ACTION    WHERE (ACTION_CODE = ",
                ")AND    (SUM_DATE = ",
                ")AND    (SERVICE_CODE = ",
                ")AND    (REQUEST_CODE = ",
                ")AND    (FUNCTION_CODE = ",
                ")" },
            uf_sql_values(ls_action, ld_assigndate, ls_service, ls_request, ls_function),
            lv_into,
            uf_sql_long_types(7));
        ll_call_no = (PBLong)(object)lv_into[0];
        ll_refer_no = (PBLong)(object)lv_into[1];
        ll_count_no = (PBLong)(object)lv_into[2];
        ll_open_no = (PBLong)(object)lv_into[3];
        ll_closed_no = (PBLong)(object)lv_into[4];
        ll_out_no = (PBLong)(object)lv_into[5];
        ll_esc_no = (PBLong)(object)lv_into[6];
        
        ll_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // Only an existing row is updated, and no row is inserted on not-found or failure. The
        // call, refer, count, out and escalated counts are written back as read.
        if((bool)(ll_rtn == new PBLong(0))) {
            ll_new_open = ll_open_no + ll_inc_open;
            ll_new_closed = ll_closed_no + ll_inc_close;
            uf_upd_sr_sum_action(ls_action, ld_assigndate, ls_service, ls_request, ls_function,
                                    ll_call_no, ll_refer_no, ll_count_no, ll_new_open, ll_new_closed,
                                    ll_out_no, ll_esc_no);
        }
        
        // Officer rows are matched on OFFICER_TYPE "A" together with the responsible code read
        // from sr_assigned_to.
        ls_officer_type = new PBString("A");
        
        lv_into = uf_sql_values(ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_no, ll_esc_no);
        uf_sql_select(new string[] {
                "select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from SR_SUM_OFFICER    WHERE (OFFICER_CODE = ",
                ")AND    (OFFICER_TYPE = ",
                ")AND    (SUM_DATE = ",
                ")AND    (SERVICE_CODE = ",
                ")AND    (REQUEST_CODE = ",
                ")AND    (FUNCTION_CODE = ",
                ")AND    (ACTION_CODE = ",
                ")" },
            uf_sql_values(ls_responsible, ls_officer_type, ld_assigndate, ls_service, ls_request, ls_function, ls_action),
            lv_into,
            uf_sql_long_types(7));
        ll_call_no = (PBLong)(object)lv_into[0];
        ll_refer_no = (PBLong)(object)lv_into[1];
        ll_count_no = (PBLong)(object)lv_into[2];
        ll_open_no = (PBLong)(object)lv_into[3];
        ll_closed_no = (PBLong)(object)lv_into[4];
        ll_out_no = (PBLong)(object)lv_into[5];
        ll_esc_no = (PBLong)(object)lv_into[6];
        
        ll_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // This applies the same open-to-closed shift as the action summary, and only when the
        // officer row exists.
        if((bool)(ll_rtn == new PBLong(0))) {
            ll_new_open = ll_open_no + ll_inc_open;
            ll_new_closed = ll_closed_no + ll_inc_close;
            uf_upd_sr_sum_officer(ls_responsible, ls_officer_type, ld_assigndate, ls_service, ls_request,
                                    ls_function, ls_action, ll_call_no, ll_refer_no, ll_count_no,
                                    ll_new_open, ll_new_closed, ll_out_no, ll_esc_no);
        }
        
    }

    /// <summary>
    /// Casts each argument to IPBValue in order; an argument that is not an IPBValue throws
    /// InvalidCastException. The result is used both as a bind list and as a result-slot array.
    /// </summary>
    private IPBValue[] uf_sql_values(params object[] a_values) {
        IPBValue[] lv_values = new IPBValue[a_values.Length];
        for(int li_index = 0; li_index < a_values.Length; li_index++) {
            lv_values[li_index] = (IPBValue)a_values[li_index];
        }
        return lv_values;
    }

    /// <summary>
    /// Returns a_count Long entries, matching the seven numeric summary columns selected above.
    /// </summary>
    private PBDataType[] uf_sql_long_types(int a_count) {
        PBDataType[] lv_types = new PBDataType[a_count];
        for(int li_index = 0; li_index < a_count; li_index++) {
            lv_types[li_index] = PBDataType.Long;
        }
        return lv_types;
    }

    /// <summary>
    /// a_sql holds the statement text split at each bind point, so it has one more fragment than
    /// a_args. One output descriptor is created per result slot, and the statement receives a
    /// shallow copy of the argument array. Results are read by position from a_into, and the status
    /// is left in the current application's sqlca for callers to check.
    /// </summary>
    private void uf_sql_select(string[] a_sql, IPBValue[] a_args, IPBValue[] a_into, PBDataType[] a_types) {
        var lp_session = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        DBOutputVarInfo[] lv_outinfo = new DBOutputVarInfo[a_into.Length];
        for(int li_index = 0; li_index < a_into.Length; li_index++) {
            lv_outinfo[li_index] = new DBOutputVarInfo(false);
        }
        DBStatement lv_statement = new DBStatement(new DBStatement(a_sql, (IPBValue[])a_args.Clone()), lv_outinfo);
        PBSQL.Select(lp_session, lv_statement, a_args, a_into, a_types, c__traveller.GetCurrentApplication().sqlca);
    }
}
