using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System;
using System.ComponentModel;

[PBGroup("u_rs_nvo_act_process", Sybase.PowerBuilder.PBGroupType.PBNonVisualObject, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public partial class c__u_rs_nvo_act_process : PBNonVisualObject
{
    /// <summary>
    /// Takes one removed action back out of the three daily summaries: per action, per outcome and
    /// per responsible officer. Each summary loses one call, plus one count or one referral, one
    /// open or one closed, and one late and one escalated where the assignment's flags say so.
    /// Where a summary row is missing, an empty row is inserted first and the deltas are applied to
    /// zero. That row then ends with negative totals such as -1. Worked example: take a row with
    /// call 5, refer 2, count 3, open 4, closed 1, out_time 2 and escalated 1. Remove an action
    /// with count N, finalised Y, in time N and escalated N. The row becomes 4, 1, 3, 4, 0, 1, 1.
    /// </summary>
    [PBFunction("uf_stats_act_rem", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)4)]
    public virtual void uf_stats_act_rem(PBLong a_act_id, PBString a_service, PBString a_request, PBString a_function, PBString a_count)
    {
        // These deltas are always -1 or 0, and are worked out once from the assignment flags.
        // inp_call_no is always -1, so every summary loses exactly one call.
        PBLong request_id = PBLong.DefaultValue;
        // The count flag picks one of two totals: "Y" takes one from count_no, and anything else,
        // null included, takes one from refer_no. Exactly one of the two is lowered.
        PBLong inp_rem_refer = PBLong.DefaultValue;
        PBLong inp_call_no = PBLong.DefaultValue;
        PBLong rem_call = PBLong.DefaultValue;
        PBLong rem_refer = PBLong.DefaultValue;
        PBLong rem_count = PBLong.DefaultValue;
        PBLong rem_open = PBLong.DefaultValue;
        PBLong rem_closed = PBLong.DefaultValue;
        PBLong rem_outtime = PBLong.DefaultValue;
        PBLong rem_escalated = PBLong.DefaultValue;
        PBLong call_no = PBLong.DefaultValue;
        PBLong refer_no = PBLong.DefaultValue;
        PBLong count_no = PBLong.DefaultValue;
        PBLong open_no = PBLong.DefaultValue;
        PBLong clsd_no = PBLong.DefaultValue;
        PBLong ontime_no = PBLong.DefaultValue;
        PBLong escalated_no = PBLong.DefaultValue;
        // SQLCode from each summary read decides whether a row must be inserted. Not-found (100)
        // leads to an insert and zeroed base counts; an error leaves that summary untouched.
        PBLong rslt = PBLong.DefaultValue;
        PBLong act_id = PBLong.DefaultValue;
        PBLong rslt_count = PBLong.DefaultValue;
        // The finalised flag works the same way. "Y" lowers closed, and any other value lowers
        // open, so an action is always taken out of exactly one of the two.
        PBLong rslt_open = PBLong.DefaultValue;
        // Escalated is lowered only when the flag is exactly "Y".
        PBLong rslt_escalated = PBLong.DefaultValue;
        PBLong rslt_clsd = PBLong.DefaultValue;
        // A late action is one whose in-time flag is not "Y", null included. Only then is
        // out_time_no lowered.
        PBLong rslt_outtime = PBLong.DefaultValue;
        PBString service = PBString.DefaultValue;
        PBString request = PBString.DefaultValue;
        // A null function code becomes a single space before any summary read. A null would never
        // match the FUNCTION_CODE equality, so every call would insert a new row. The space also
        // keeps the key used for the read, the insert and the update the same.
        PBString func = PBString.DefaultValue;
        // The officer type is always "A" here, so only that officer type's rows are lowered.
        PBString assign_ind = PBString.DefaultValue;
        PBString resp_cd = PBString.DefaultValue;
        PBString count_ind = PBString.DefaultValue;
        PBString final_ind = PBString.DefaultValue;
        PBString in_time_ind = PBString.DefaultValue;
        PBString esc_ind = PBString.DefaultValue;
        // An empty or null outcome is summarised under "NORESPONSE". This is set after the action
        // summary is updated and before the outcome summary is read.
        PBString outc_cd = PBString.DefaultValue;
        PBString res_cd = PBString.DefaultValue;
        PBDateTime sumdate = PBDateTime.DefaultValue;

        // [assignment] act_id = a_act_id 
        act_id = a_act_id;

        // [assignment] service = a_service 
        service = a_service;

        // [assignment] request = a_request 
        request = a_request;

        // [assignment] func = a_function 
        func = a_function;

        // [if any] if null ( func ) 
        if (PBSystemFunctions.IsNull(func))
        {
            // [assignment] func = " " 
            func = " ";
        }

        // [assignment] count_ind = a_count 
        count_ind = a_count;

        // [function call] SELECT sr_assigned_to.request_id , sr_assigned_to.responsible_code , sr_assigned_to.assign_date , sr_assigned_to.reason_assigned , sr_assigned_to.finalised_ind , sr_assigned_to.in_time_ind , sr_assigned_to.escalated_ind , sr_assigned_to.outcome_code INTO : request_id , : resp_cd , : sumdate , : res_cd , : final_ind , : in_time_ind , : esc_ind , : outc_cd FROM sr_assigned_to WHERE ( sr_assigned_to.action_id = : act_id );
        IPBValue[] assigned_out = new IPBValue[] {
    request_id, 
    resp_cd, 
    sumdate, 
    res_cd, 
    final_ind, 
    in_time_ind, 
    esc_ind, 
    outc_cd};
        // The assignment date becomes the summary date, so the counts are taken out of the day the
        // action was assigned, not the day it is removed. The action's code (reason_assigned) keys
        // the action and officer summaries below.
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
    "select request_id,responsible_code,assign_date,reason_assigned,   finalised_ind,in_time_ind,escalated_ind,outcome_code     from sr_assigned_to    where action_id = ",
    " " }, new IPBValue[] {
    act_id}), new DBOutputVarInfo[] {
    new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false)}), new IPBValue[] {
    act_id}, assigned_out, new PBDataType[] {
    PBDataType.Long, 
    PBDataType.String, 
    PBDataType.DateTime, 
    PBDataType.String, 
    PBDataType.String, 
    PBDataType.String, 
    PBDataType.String, 
    PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        // Results come back in the output array in select-list order. Each slot must stay in step
        // with the PBDataType list and the casts below.
        request_id = (PBLong)assigned_out[0];
        resp_cd = (PBString)assigned_out[1];
        sumdate = (PBDateTime)assigned_out[2];
        res_cd = (PBString)assigned_out[3];
        final_ind = (PBString)assigned_out[4];
        in_time_ind = (PBString)assigned_out[5];
        esc_ind = (PBString)assigned_out[6];
        outc_cd = (PBString)assigned_out[7];

        // [assignment] inp_call_no = -1 
        inp_call_no = new PBInt( -1);
        // [if] if ( count_ind = "Y" ) 
        if (count_ind == "Y")
        {
            // [assignment] rslt_count = -1 
            rslt_count = new PBInt( -1);
            // [assignment] inp_rem_refer = 0 
            inp_rem_refer = new PBInt( 0);
        }
        else
        {
            // [assignment] inp_rem_refer = -1 
            inp_rem_refer = new PBInt( -1);
            // [assignment] rslt_count = 0 
            rslt_count = new PBInt( 0);
        }
        // [if] if ( final_ind = "Y" ) 
        if (final_ind == "Y")
        {
            // [assignment] rslt_clsd = -1 
            rslt_clsd = new PBInt( -1);
            // [assignment] rslt_open = 0 
            rslt_open = new PBInt( 0);
        }
        else
        {
            // [assignment] rslt_open = -1 
            rslt_open = new PBInt( -1);
            // [assignment] rslt_clsd = 0 
            rslt_clsd = new PBInt( 0);
        }
        // [if] if ( in_time_ind = "Y" ) 
        if (in_time_ind == "Y")
        {
            // [assignment] rslt_outtime = 0 
            rslt_outtime = new PBInt( 0);
        }
        else
        {
            // [assignment] rslt_outtime = -1 
            rslt_outtime = new PBInt( -1);
        }
        // [if] if ( esc_ind = "Y" ) 
        if (esc_ind == "Y")
        {
            // [assignment] rslt_escalated = -1 
            rslt_escalated = new PBInt( -1);
        }
        else
        {
            // [assignment] rslt_escalated = 0 
            rslt_escalated = new PBInt( 0);
        }
        // [function call] SELECT sr_sum_action.call_no , sr_sum_action.refer_no , sr_sum_action.count_no , sr_sum_action.open_no , sr_sum_action.closed_no , sr_sum_action.out_time_no , sr_sum_action.escalated_no INTO : call_no , : refer_no , : count_no , : open_no , : clsd_no , : ontime_no , : escalated_no FROM sr_sum_action WHERE ( sr_sum_action.action_code = : res_cd ) AND ( sr_sum_action.sum_date = : sumdate ) AND ( sr_sum_action.service_code = : service ) AND ( sr_sum_action.request_code = : request ) AND ( sr_sum_action.function_code = : func );
        IPBValue[] action_out = new IPBValue[] {
    call_no, 
    refer_no, 
    count_no, 
    open_no, 
    clsd_no, 
    ontime_no, 
    escalated_no};
        // This is the per-action summary for the action's day, service, request and function. The
        // five values are bound in the same order as the WHERE fragments.
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
    "select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from SR_SUM_ACTION    WHERE (ACTION_CODE = ",
    ")AND    (SUM_DATE = ",
    ")AND    (SERVICE_CODE = ",
    ")AND    (REQUEST_CODE = ",
    ")AND    (FUNCTION_CODE = ",
    ")" }, new IPBValue[] {
    res_cd, 
    sumdate, 
    service, 
    request, 
    func}), new DBOutputVarInfo[] {
    new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false)}), new IPBValue[] {
    res_cd, 
    sumdate, 
    service, 
    request, 
    func}, action_out, new PBDataType[] {
    PBDataType.Long, 
    PBDataType.Long, 
    PBDataType.Long, 
    PBDataType.Long, 
    PBDataType.Long, 
    PBDataType.Long, 
    PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
        // The out_time_no column is read into ontime_no. It is lowered only when the action was
        // not in time.
        call_no = (PBLong)action_out[0];
        refer_no = (PBLong)action_out[1];
        count_no = (PBLong)action_out[2];
        open_no = (PBLong)action_out[3];
        clsd_no = (PBLong)action_out[4];
        ontime_no = (PBLong)action_out[5];
        escalated_no = (PBLong)action_out[6];

        // [assignment] rslt = SQLCA.SQLCode 
        rslt = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // [if] if ( rslt = 100 ): a failed select leaves the stored row untouched
        if (rslt == 100)
        {
            // [function call] uf_ins_sr_sum_action(res_cd, sumdate, service, request, func)
            this.uf_ins_sr_sum_action(res_cd, sumdate, service, request, func);

            // [assignment] call_no = 0 
            call_no = new PBInt( 0);

            // [assignment] refer_no = 0 
            refer_no = new PBInt( 0);

            // [assignment] count_no = 0 
            count_no = new PBInt( 0);

            // [assignment] open_no = 0 
            open_no = new PBInt( 0);

            // [assignment] clsd_no = 0 
            clsd_no = new PBInt( 0);

            // [assignment] ontime_no = 0 
            ontime_no = new PBInt( 0);

            // [assignment] escalated_no = 0 
            escalated_no = new PBInt( 0);
        }
        // [assignment] rem_call = call_no + inp_call_no 
        rem_call = call_no + inp_call_no;

        // [assignment] rem_refer = refer_no + inp_rem_refer 
        rem_refer = refer_no + inp_rem_refer;

        // [assignment] rem_count = count_no + rslt_count 
        rem_count = count_no + rslt_count;

        // [assignment] rem_open = open_no + rslt_open 
        rem_open = open_no + rslt_open;

        // [assignment] rem_closed = clsd_no + rslt_clsd 
        rem_closed = clsd_no + rslt_clsd;

        // [assignment] rem_outtime = ontime_no + rslt_outtime 
        rem_outtime = ontime_no + rslt_outtime;

        // [assignment] rem_escalated = escalated_no + rslt_escalated 
        rem_escalated = escalated_no + rslt_escalated;

        // [function call] uf_upd_sr_sum_action(res_cd, sumdate, service, request, func, rem_call, rem_refer, rem_count, rem_open, rem_closed, rem_outtime, rem_escalated)
        if (rslt == 0 | rslt == 100)
        this.uf_upd_sr_sum_action(res_cd, sumdate, service, request, func, rem_call, rem_refer, rem_count, rem_open, rem_closed, rem_outtime, rem_escalated);
        // [if] if ( isnull ( outc_cd ) or outc_cd = "" ) 
        if (PBSystemFunctions.IsNull(outc_cd) | outc_cd == "")
        {
            // [assignment] outc_cd = "NORESPONSE" 
            outc_cd = "NORESPONSE";
        }
        // [function call] SELECT sr_sum_outcome.call_no , sr_sum_outcome.refer_no , sr_sum_outcome.count_no , sr_sum_outcome.open_no , sr_sum_outcome.closed_no , sr_sum_outcome.out_time_no , sr_sum_outcome.escalated_no INTO : call_no , : refer_no , : count_no , : open_no , : clsd_no , : ontime_no , : escalated_no FROM sr_sum_outcome WHERE ( sr_sum_outcome.outcome_code = : outc_cd ) AND ( sr_sum_outcome.sum_date = : sumdate ) AND ( sr_sum_outcome.service_code = : service ) AND ( sr_sum_outcome.request_code = : request ) AND ( sr_sum_outcome.function_code = : func );
        IPBValue[] outcome_out = new IPBValue[] {
    call_no, 
    refer_no, 
    count_no, 
    open_no, 
    clsd_no, 
    ontime_no, 
    escalated_no};
        // The per-outcome summary uses the same deltas as the action summary, keyed by outcome
        // code instead of action code.
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
    "select CALL_NO,   REFER_NO,   COUNT_NO,   OPEN_NO,   CLOSED_NO,   OUT_TIME_NO,   ESCALATED_NO     from SR_SUM_OUTCOME    WHERE (OUTCOME_CODE = ",
    ")AND    (SUM_DATE = ",
    ")AND    (SERVICE_CODE = ",
    ")AND    (REQUEST_CODE = ",
    ")AND    (FUNCTION_CODE = ",
    ")" }, new IPBValue[] {
    outc_cd, 
    sumdate, 
    service, 
    request, 
    func}), new DBOutputVarInfo[] {
    new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false)}), new IPBValue[] {
    outc_cd, 
    sumdate, 
    service, 
    request, 
    func}, outcome_out, new PBDataType[] {
    PBDataType.Long, 
    PBDataType.Long, 
    PBDataType.Long, 
    PBDataType.Long, 
    PBDataType.Long, 
    PBDataType.Long, 
    PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
        // Same slot order as the action summary read above.
        call_no = (PBLong)outcome_out[0];
        refer_no = (PBLong)outcome_out[1];
        count_no = (PBLong)outcome_out[2];
        open_no = (PBLong)outcome_out[3];
        clsd_no = (PBLong)outcome_out[4];
        ontime_no = (PBLong)outcome_out[5];
        escalated_no = (PBLong)outcome_out[6];

        // [assignment] rslt = SQLCA.SQLCode 
        rslt = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // [if] if ( rslt = 100 ): a failed select leaves the stored row untouched
        if (rslt == 100)
        {
            // [function call] uf_ins_sr_sum_outcome(outc_cd, sumdate, service, request, func)
            this.uf_ins_sr_sum_outcome(outc_cd, sumdate, service, request, func);

            // [assignment] call_no = 0 
            call_no = new PBInt( 0);

            // [assignment] refer_no = 0 
            refer_no = new PBInt( 0);

            // [assignment] count_no = 0 
            count_no = new PBInt( 0);

            // [assignment] open_no = 0 
            open_no = new PBInt( 0);

            // [assignment] clsd_no = 0 
            clsd_no = new PBInt( 0);

            // [assignment] ontime_no = 0 
            ontime_no = new PBInt( 0);

            // [assignment] escalated_no = 0 
            escalated_no = new PBInt( 0);
        }
        // [assignment] rem_call = call_no + inp_call_no 
        rem_call = call_no + inp_call_no;

        // [assignment] rem_refer = refer_no + inp_rem_refer 
        rem_refer = refer_no + inp_rem_refer;

        // [assignment] rem_count = count_no + rslt_count 
        rem_count = count_no + rslt_count;

        // [assignment] rem_open = open_no + rslt_open 
        rem_open = open_no + rslt_open;

        // [assignment] rem_closed = clsd_no + rslt_clsd 
        rem_closed = clsd_no + rslt_clsd;

        // [assignment] rem_outtime = ontime_no + rslt_outtime 
        rem_outtime = ontime_no + rslt_outtime;

        // [assignment] rem_escalated = escalated_no + rslt_escalated 
        rem_escalated = escalated_no + rslt_escalated;

        // [function call] uf_upd_sr_sum_outcome(outc_cd, sumdate, service, request, func, rem_call, rem_refer, rem_count, rem_open, rem_closed, rem_outtime, rem_escalated)
        if (rslt == 0 | rslt == 100)
        this.uf_upd_sr_sum_outcome(outc_cd, sumdate, service, request, func, rem_call, rem_refer, rem_count, rem_open, rem_closed, rem_outtime, rem_escalated);

        // [assignment] assign_ind = "A" 
        assign_ind = "A";
        // [function call] SELECT sr_sum_officer.call_no , sr_sum_officer.refer_no , sr_sum_officer.count_no , sr_sum_officer.open_no , sr_sum_officer.closed_no , sr_sum_officer.out_time_no , sr_sum_officer.escalated_no INTO : call_no , : refer_no , : count_no , : open_no , : clsd_no , : ontime_no , : escalated_no FROM sr_sum_officer WHERE ( sr_sum_officer.officer_code = : resp_cd ) AND ( sr_sum_officer.officer_type = : assign_ind ) AND ( sr_sum_officer.sum_date = : sumdate ) AND ( sr_sum_officer.service_code = : service ) AND ( sr_sum_officer.request_code = : request ) AND ( sr_sum_officer.function_code = : func ) AND ( sr_sum_officer.action_code = : res_cd );
        IPBValue[] officer_out = new IPBValue[] {
    call_no, 
    refer_no, 
    count_no, 
    open_no, 
    clsd_no, 
    ontime_no, 
    escalated_no};
        // The per-officer summary is keyed by officer, officer type, day, service, request,
        // function and action code. The seven bound values must follow the fragment order.
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
    "select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_officer    WHERE (officer_code = ",
    ")AND    (officer_type = ",
    ")AND    (sum_date = ",
    ")AND    (service_code = ",
    ")AND    (request_code = ",
    ")AND    (function_code = ",
    ")AND    (action_code = ",
    ")" }, new IPBValue[] {
    resp_cd, 
    assign_ind, 
    sumdate, 
    service, 
    request, 
    func, 
    res_cd}), new DBOutputVarInfo[] {
    new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false)}), new IPBValue[] {
    resp_cd, 
    assign_ind, 
    sumdate, 
    service, 
    request, 
    func, 
    res_cd}, officer_out, new PBDataType[] {
    PBDataType.Long, 
    PBDataType.Long, 
    PBDataType.Long, 
    PBDataType.Long, 
    PBDataType.Long, 
    PBDataType.Long, 
    PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
        // After this read, the same deltas are applied a third time. All three summaries therefore
        // lose the same amounts for one removed action.
        call_no = (PBLong)officer_out[0];
        refer_no = (PBLong)officer_out[1];
        count_no = (PBLong)officer_out[2];
        open_no = (PBLong)officer_out[3];
        clsd_no = (PBLong)officer_out[4];
        ontime_no = (PBLong)officer_out[5];
        escalated_no = (PBLong)officer_out[6];

        // [assignment] rslt = SQLCA.SQLCode 
        rslt = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // [if] if ( rslt = 100 ): a failed select leaves the stored row untouched
        if (rslt == 100)
        {
            // [function call] uf_ins_sr_sum_officer(resp_cd, assign_ind, sumdate, service, request, func, res_cd)
            this.uf_ins_sr_sum_officer(resp_cd, assign_ind, sumdate, service, request, func, res_cd);

            // [assignment] call_no = 0 
            call_no = new PBInt( 0);

            // [assignment] refer_no = 0 
            refer_no = new PBInt( 0);

            // [assignment] count_no = 0 
            count_no = new PBInt( 0);

            // [assignment] open_no = 0 
            open_no = new PBInt( 0);

            // [assignment] clsd_no = 0 
            clsd_no = new PBInt( 0);

            // [assignment] ontime_no = 0 
            ontime_no = new PBInt( 0);

            // [assignment] escalated_no = 0 
            escalated_no = new PBInt( 0);
        }
        // [assignment] rem_call = call_no + inp_call_no 
        rem_call = call_no + inp_call_no;

        // [assignment] rem_refer = refer_no + inp_rem_refer 
        rem_refer = refer_no + inp_rem_refer;

        // [assignment] rem_count = count_no + rslt_count 
        rem_count = count_no + rslt_count;

        // [assignment] rem_open = open_no + rslt_open 
        rem_open = open_no + rslt_open;

        // [assignment] rem_closed = clsd_no + rslt_clsd 
        rem_closed = clsd_no + rslt_clsd;

        // [assignment] rem_outtime = ontime_no + rslt_outtime 
        rem_outtime = ontime_no + rslt_outtime;

        // [assignment] rem_escalated = escalated_no + rslt_escalated 
        rem_escalated = escalated_no + rslt_escalated;

        // [function call] uf_upd_sr_sum_officer(resp_cd, assign_ind, sumdate, service, request, func, res_cd, rem_call, rem_refer, rem_count, rem_open, rem_closed, rem_outtime, rem_escalated)
        if (rslt == 0 | rslt == 100)
        this.uf_upd_sr_sum_officer(resp_cd, assign_ind, sumdate, service, request, func, res_cd, rem_call, rem_refer, rem_count, rem_open, rem_closed, rem_outtime, rem_escalated);
    }

}
