/*
 * Adds one action's assignment outcome to a daily summary of request statistics. The method reads
 * the action's row from sr_assigned_to and turns its indicators into increments of 0 or 1. It then
 * reads the matching SR_SUM_OUTCOME totals, keyed by outcome, assignment date, service, request
 * and function. When no totals row exists, it has uf_ins_sr_sum_outcome create one and counts from
 * zero. It then adds the increments and passes all new totals to uf_upd_sr_sum_outcome, with every
 * statement running through the application's sqlca.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System;

[PBGroup("u_rs_nvo_act_process", PBGroupType.Class, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl")]
public partial class c__u_rs_nvo_act_process : PBNonVisualObject {
    /// <summary>
    /// Each call adds one to CALL_NO on a summary row. a_act_id selects the sr_assigned_to row, and
    /// the three code arguments, together with that row's outcome and date, select the summary row.
    /// a_count of "Y" routes the call to COUNT_NO, otherwise to REFER_NO.
    /// </summary>
    [PBFunction("uf_stats_act_nres", PBModifier.Public, PBFunctionType.Event)]
    public virtual void uf_stats_act_nres(PBLong a_act_id, PBString a_service, PBString a_request, PBString a_function, PBString a_count) {
        PBLong ll_sqlcode = PBLong.DefaultValue;
        PBLong ll_request_id = PBLong.DefaultValue;
        PBLong ll_act_id = PBLong.DefaultValue;
        PBLong ll_new_call = PBLong.DefaultValue;
        PBLong ll_new_refer = PBLong.DefaultValue;
        PBLong ll_new_count = PBLong.DefaultValue;
        PBLong ll_new_open = PBLong.DefaultValue;
        PBLong ll_new_closed = PBLong.DefaultValue;
        PBLong ll_new_out_time = PBLong.DefaultValue;
        PBLong ll_new_escalated = PBLong.DefaultValue;
        PBLong ll_call_no = PBLong.DefaultValue;
        PBLong ll_refer_no = PBLong.DefaultValue;
        PBLong ll_count_no = PBLong.DefaultValue;
        PBLong ll_open_no = PBLong.DefaultValue;
        PBLong ll_closed_no = PBLong.DefaultValue;
        PBLong ll_out_time_no = PBLong.DefaultValue;
        PBLong ll_escalated_no = PBLong.DefaultValue;
        PBLong ll_inc_call = PBLong.DefaultValue;
        PBLong ll_inc_refer = PBLong.DefaultValue;
        PBLong ll_inc_count = PBLong.DefaultValue;
        PBLong ll_inc_open = PBLong.DefaultValue;
        PBLong ll_inc_closed = PBLong.DefaultValue;
        PBLong ll_inc_out_time = PBLong.DefaultValue;
        PBLong ll_inc_escalated = PBLong.DefaultValue;
        PBString ls_service = PBString.DefaultValue;
        PBString ls_request = PBString.DefaultValue;
        PBString ls_responsible_code = PBString.DefaultValue;
        PBString ls_reason_assigned = PBString.DefaultValue;
        PBString ls_finalised_ind = PBString.DefaultValue;
        PBString ls_function = PBString.DefaultValue;
        PBString ls_count = PBString.DefaultValue;
        PBString ls_outcome_code = PBString.DefaultValue;
        PBString ls_in_time_ind = PBString.DefaultValue;
        PBString ls_escalated_ind = PBString.DefaultValue;
        PBDateTime ldt_assign_date = PBDateTime.DefaultValue;
        ll_act_id = a_act_id;
        ls_service = a_service;
        ls_request = a_request;
        ls_function = a_function;
        // A null function code becomes a single space, so the summary lookup, insert and update
        // all receive a space rather than null for FUNCTION_CODE.
        if ((bool)PBSystemFunctions.IsNull(ls_function)) {
            ls_function = new PBString(" ");
        }

        ls_count = a_count;
        // Holds the locals' current default values and is handed to PBSQL.Select as the output
        // buffer; the fetched values are read back from it afterwards by position in the select
        // list.
        IPBValue[] assign_values = new IPBValue[8] {
            ll_request_id,
            ls_responsible_code,
            ldt_assign_date,
            ls_reason_assigned,
            ls_finalised_ind,
            ls_in_time_ind,
            ls_escalated_ind,
            ls_outcome_code
        };
        IntPtr assign_rt = PBSession.CurrentSession.rtthis;
        // The statement text is split around its one placeholder, which takes ll_act_id; the same
        // value is supplied again in assign_inputs.
        DBStatement assign_stmt = new DBStatement(new string[] { "select request_id,responsible_code,assign_date,reason_assigned,   finalised_ind,in_time_ind,escalated_ind,outcome_code     from sr_assigned_to    where action_id = ", " " }, new IPBValue[] { ll_act_id });
        DBStatement assign_select = new DBStatement(assign_stmt, new DBOutputVarInfo[8] {
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false)
        });
        IPBValue[] assign_inputs = new IPBValue[1] {
            ll_act_id
        };
        IPBValue[] assign_outputs = assign_values;
        // These types match the eight selected columns in order, so changing the select list means
        // changing this array, assign_values and the read-back below together.
        PBDataType[] assign_types = new PBDataType[8] {
            PBDataType.Long,
            PBDataType.String,
            PBDataType.DateTime,
            PBDataType.String,
            PBDataType.String,
            PBDataType.String,
            PBDataType.String,
            PBDataType.String
        };
        PBSQL.Select(assign_rt, assign_select, assign_inputs, assign_outputs, assign_types, c__traveller.GetCurrentApplication().sqlca);
        ll_request_id = (PBLong)assign_values[0];
        ls_responsible_code = (PBString)assign_values[1];
        ldt_assign_date = (PBDateTime)assign_values[2];
        ls_reason_assigned = (PBString)assign_values[3];
        ls_finalised_ind = (PBString)assign_values[4];
        ls_in_time_ind = (PBString)assign_values[5];
        ls_escalated_ind = (PBString)assign_values[6];
        ls_outcome_code = (PBString)assign_values[7];
        // Every call adds one to CALL_NO, whatever the indicators say.
        ll_inc_call = new PBInt(1);
        // Each call grows exactly one of COUNT_NO and REFER_NO: "Y" selects COUNT_NO, otherwise
        // REFER_NO.
        if ((bool)(ls_count == new PBString("Y"))) {
            ll_inc_count = new PBInt(1);
            ll_inc_refer = new PBInt(0);
        } else {
            ll_inc_refer = new PBInt(1);
            ll_inc_count = new PBInt(0);
        }

        // Likewise, a finalised assignment counts as closed and otherwise as open, so each call
        // adds to exactly one of CLOSED_NO and OPEN_NO.
        if ((bool)(ls_finalised_ind == new PBString("Y"))) {
            ll_inc_closed = new PBInt(1);
            ll_inc_open = new PBInt(0);
        } else {
            ll_inc_open = new PBInt(1);
            ll_inc_closed = new PBInt(0);
        }

        // The in-time flag is inverted: "Y" adds nothing, and otherwise OUT_TIME_NO grows by one.
        if ((bool)(ls_in_time_ind == new PBString("Y"))) {
            ll_inc_out_time = new PBInt(0);
        } else {
            ll_inc_out_time = new PBInt(1);
        }

        if ((bool)(ls_escalated_ind == new PBString("Y"))) {
            ll_inc_escalated = new PBInt(1);
        } else {
            ll_inc_escalated = new PBInt(0);
        }

        // A null or empty outcome is filed under the key "NORESPONSE", so all such assignments
        // share one summary row per date, service, request and function.
        if ((bool)(PBSystemFunctions.IsNull(ls_outcome_code) | ls_outcome_code == new PBString(""))) {
            ls_outcome_code = new PBString("NORESPONSE");
        }

        IPBValue[] sum_values = new IPBValue[7] {
            ll_call_no,
            ll_refer_no,
            ll_count_no,
            ll_open_no,
            ll_closed_no,
            ll_out_time_no,
            ll_escalated_no
        };
        IntPtr sum_rt = PBSession.CurrentSession.rtthis;
        // The summary row is found by five keys; SUM_DATE is compared with assign_date exactly as
        // fetched from sr_assigned_to.
        DBStatement sum_stmt = new DBStatement(new string[] { "select CALL_NO,   REFER_NO,   COUNT_NO,   OPEN_NO,   CLOSED_NO,   OUT_TIME_NO,   ESCALATED_NO     from SR_SUM_OUTCOME    WHERE (OUTCOME_CODE = ", ")AND    (SUM_DATE = ", ")AND    (SERVICE_CODE = ", ")AND    (REQUEST_CODE = ", ")AND    (FUNCTION_CODE = ", ")" }, new IPBValue[5] {
            ls_outcome_code,
            ldt_assign_date,
            ls_service,
            ls_request,
            ls_function
        });
        DBStatement sum_select = new DBStatement(sum_stmt, new DBOutputVarInfo[7] {
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false)
        });
        IPBValue[] sum_inputs = new IPBValue[5] {
            ls_outcome_code,
            ldt_assign_date,
            ls_service,
            ls_request,
            ls_function
        };
        IPBValue[] sum_outputs = sum_values;
        PBDataType[] sum_types = new PBDataType[7] {
            PBDataType.Long,
            PBDataType.Long,
            PBDataType.Long,
            PBDataType.Long,
            PBDataType.Long,
            PBDataType.Long,
            PBDataType.Long
        };
        // The seven counters come back as Long values in the listed column order.
        PBSQL.Select(sum_rt, sum_select, sum_inputs, sum_outputs, sum_types, c__traveller.GetCurrentApplication().sqlca);
        ll_call_no = (PBLong)sum_values[0];
        ll_refer_no = (PBLong)sum_values[1];
        ll_count_no = (PBLong)sum_values[2];
        ll_open_no = (PBLong)sum_values[3];
        ll_closed_no = (PBLong)sum_values[4];
        ll_out_time_no = (PBLong)sum_values[5];
        ll_escalated_no = (PBLong)sum_values[6];
        // SQLCode is taken straight after the summary select, before the insert or update can
        // overwrite it on the shared sqlca.
        ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // A failed read leaves the stored totals untouched; only 100 (not found) leads to an
        // insert and counters restarted from zero.
        if ((bool)(ll_sqlcode != new PBInt(0)) && (bool)(ll_sqlcode != new PBInt(100))) {
            return;
        }

        // When no row is found, a row is inserted with the same five keys and counting starts from
        // zero, so the update below writes first values such as CALL_NO 1 and REFER_NO 1.
        if ((bool)(ll_sqlcode == new PBInt(100))) {
            uf_ins_sr_sum_outcome(ls_outcome_code, ldt_assign_date, ls_service, ls_request, ls_function);
            ll_call_no = new PBInt(0);
            ll_refer_no = new PBInt(0);
            ll_count_no = new PBInt(0);
            ll_open_no = new PBInt(0);
            ll_closed_no = new PBInt(0);
            ll_out_time_no = new PBInt(0);
            ll_escalated_no = new PBInt(0);
        }

        // Example: with stored CALL_NO 4 and REFER_NO 2, a call with count "N", finalised "Y",
        // in-time "N" and escalated "N" gives CALL_NO 5 and REFER_NO 3. CLOSED_NO and OUT_TIME_NO
        // each rise by one, while COUNT_NO, OPEN_NO and ESCALATED_NO stay the same.
        ll_new_call = ll_call_no + ll_inc_call;
        ll_new_refer = ll_refer_no + ll_inc_refer;
        ll_new_count = ll_count_no + ll_inc_count;
        ll_new_open = ll_open_no + ll_inc_open;
        ll_new_closed = ll_closed_no + ll_inc_closed;
        ll_new_out_time = ll_out_time_no + ll_inc_out_time;
        ll_new_escalated = ll_escalated_no + ll_inc_escalated;
        // The update writes all seven totals for the five-key row, including those whose increment
        // was zero.
        uf_upd_sr_sum_outcome(ls_outcome_code, ldt_assign_date, ls_service, ls_request, ls_function, ll_new_call, ll_new_refer, ll_new_count, ll_new_open, ll_new_closed, ll_new_out_time, ll_new_escalated);
    }
}
