/*
 * Reverses one action's contribution to an officer's daily statistics. It reads the action's
 * assignment row from sr_assigned_to by action id, then turns its indicator flags into per-column
 * deltas of -1 or 0. Next it loads the matching sr_sum_officer totals, keyed by responsible
 * officer, officer type "A", assignment date, service, request, function and action code. If no
 * totals row exists, one is created through uf_ins_sr_sum_officer and the totals start from zero.
 * The adjusted totals are then written back through uf_upd_sr_sum_officer.
 */
using global::System;

using global::Sybase.PowerBuilder;
using global::Sybase.PowerBuilder.Web;
using global::Sybase.PowerBuilder.Interop;

public partial class c__u_rs_nvo_act_process : global::Sybase.PowerBuilder.PBNonVisualObject {
        
	/// <summary>
	/// a_count picks which counter is reduced: "Y" reduces count_no, and any other value, null
	/// included, reduces refer_no. The other parameters are used as given, except a null
	/// a_function, which becomes a single space.
	/// </summary>
	[global::Sybase.PowerBuilder.PBFunctionAttribute("uf_stats_act_ract", global::Sybase.PowerBuilder.PBModifier.Undefined, global::Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual void uf_stats_act_ract(global::Sybase.PowerBuilder.PBLong a_act_id, global::Sybase.PowerBuilder.PBString a_service, global::Sybase.PowerBuilder.PBString a_request, global::Sybase.PowerBuilder.PBString a_function, global::Sybase.PowerBuilder.PBString a_count) {	
        global::Sybase.PowerBuilder.PBLong ll_rtn;
        // The variables set to DefaultValue are placed in the bind arrays before the selects
        // assign them, so C# definite assignment needs an initial value. The ll_new_* deltas need
        // none because every branch sets them.
        global::Sybase.PowerBuilder.PBLong ll_request_id = global::Sybase.PowerBuilder.PBLong.DefaultValue;
        global::Sybase.PowerBuilder.PBLong ll_act_id;
        global::Sybase.PowerBuilder.PBLong ll_call_no = global::Sybase.PowerBuilder.PBLong.DefaultValue;
        global::Sybase.PowerBuilder.PBLong ll_refer_no = global::Sybase.PowerBuilder.PBLong.DefaultValue;
        global::Sybase.PowerBuilder.PBLong ll_count_no = global::Sybase.PowerBuilder.PBLong.DefaultValue;
        global::Sybase.PowerBuilder.PBLong ll_open_no = global::Sybase.PowerBuilder.PBLong.DefaultValue;
        global::Sybase.PowerBuilder.PBLong ll_closed_no = global::Sybase.PowerBuilder.PBLong.DefaultValue;
        global::Sybase.PowerBuilder.PBLong ll_out_time_no = global::Sybase.PowerBuilder.PBLong.DefaultValue;
        global::Sybase.PowerBuilder.PBLong ll_escalated_no = global::Sybase.PowerBuilder.PBLong.DefaultValue;
        global::Sybase.PowerBuilder.PBLong ll_new_call_no;
        global::Sybase.PowerBuilder.PBLong ll_new_refer_no;
        global::Sybase.PowerBuilder.PBLong ll_new_count_no;
        global::Sybase.PowerBuilder.PBLong ll_new_open_no;
        global::Sybase.PowerBuilder.PBLong ll_new_closed_no;
        global::Sybase.PowerBuilder.PBLong ll_new_out_time_no;
        global::Sybase.PowerBuilder.PBLong ll_new_escalated_no;
        global::Sybase.PowerBuilder.PBString ls_service_code;
        global::Sybase.PowerBuilder.PBString ls_request_code;
        global::Sybase.PowerBuilder.PBString ls_function_code;
        global::Sybase.PowerBuilder.PBString ls_action_code = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString ls_count_ind;
        global::Sybase.PowerBuilder.PBString ls_officer_type;
        global::Sybase.PowerBuilder.PBString ls_responsible_code = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString ls_finalised_ind = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString ls_in_time_ind = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString ls_escalated_ind = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString ls_outcome_code = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBDateTime ldt_date = global::Sybase.PowerBuilder.PBDateTime.DefaultValue;
        ll_act_id = a_act_id;
        ls_service_code = a_service;
        ls_request_code = a_request;
        ls_function_code = a_function;
        // A null function code would never satisfy the SQL equality in the later WHERE clause, so
        // a single space is used as the key value instead.
        if (global::Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_function_code)) {
            ls_function_code = new global::Sybase.PowerBuilder.PBString(" ");
        }
        
        ls_count_ind = a_count;
        {PBSI_1 : {
            // The SQL text fragments are joined around the bound values in order, so ll_act_id is
            // placed between "action_id = " and the trailing space.
            global::Sybase.PowerBuilder.DB.DBStatement PBS_1 = new global::Sybase.PowerBuilder.DB.DBStatement(new string[]{"select request_id,responsible_code,assign_date,reason_assigned,   finalised_ind,in_time_ind,escalated_ind,outcome_code     from sr_assigned_to    where action_id = ", " "}, new global::Sybase.PowerBuilder.IPBValue[]{ll_act_id});
            // There is one output descriptor per selected column, eight in all, and they pair by
            // position with PBB_3 and PBU_2.
            global::Sybase.PowerBuilder.DB.DBStatement PBS_2 = new global::Sybase.PowerBuilder.DB.DBStatement(PBS_1, new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
				new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
			});
            global::Sybase.PowerBuilder.IPBValue[] PBB_2 = new global::Sybase.PowerBuilder.IPBValue[]{ll_act_id};
            // PBB_3 receives the eight fetched values in column order, and PBU_2 gives the
            // PowerBuilder type expected for each slot.
            global::Sybase.PowerBuilder.IPBValue[] PBB_3 = new global::Sybase.PowerBuilder.IPBValue[]{ll_request_id, ls_responsible_code, ldt_date, ls_action_code, ls_finalised_ind, ls_in_time_ind, ls_escalated_ind, ls_outcome_code}; global::Sybase.PowerBuilder.PBDataType[] PBU_2 = new global::Sybase.PowerBuilder.PBDataType[]{global::Sybase.PowerBuilder.PBDataType.Long, global::Sybase.PowerBuilder.PBDataType.String, global::Sybase.PowerBuilder.PBDataType.DateTime, global::Sybase.PowerBuilder.PBDataType.String, global::Sybase.PowerBuilder.PBDataType.String, global::Sybase.PowerBuilder.PBDataType.String, global::Sybase.PowerBuilder.PBDataType.String, global::Sybase.PowerBuilder.PBDataType.String};
            {
                global::Sybase.PowerBuilder.PBSessionBase PBI = global::Sybase.PowerBuilder.Web.PBSession.CurrentSession;
                // The statement runs on the current session against the application's shared sqlca
                // transaction. The fetched values are written back into the PBB_3 slots, which is
                // why they are copied out below.
                global::Sybase.PowerBuilder.DB.PBSQL.Select(PBI.rtthis, PBS_2, PBB_2, PBB_3, PBU_2, c__traveller.GetCurrentApplication().sqlca);
                // Each slot is type-checked before the cast, so a slot that does not hold the
                // expected type yields the type's default instead of throwing.
                ll_request_id = (PBB_3[0] is global::Sybase.PowerBuilder.PBLong) ? (global::Sybase.PowerBuilder.PBLong)PBB_3[0] : default(global::Sybase.PowerBuilder.PBLong);
                ls_responsible_code = (PBB_3[1] is global::Sybase.PowerBuilder.PBString) ? (global::Sybase.PowerBuilder.PBString)PBB_3[1] : default(global::Sybase.PowerBuilder.PBString);
                ldt_date = (PBB_3[2] is global::Sybase.PowerBuilder.PBDateTime) ? (global::Sybase.PowerBuilder.PBDateTime)PBB_3[2] : default(global::Sybase.PowerBuilder.PBDateTime);
                // The fourth selected column, reason_assigned, fills ls_action_code, and that
                // value is later used as the action_code key of sr_sum_officer.
                ls_action_code = (PBB_3[3] is global::Sybase.PowerBuilder.PBString) ? (global::Sybase.PowerBuilder.PBString)PBB_3[3] : default(global::Sybase.PowerBuilder.PBString);
                ls_finalised_ind = (PBB_3[4] is global::Sybase.PowerBuilder.PBString) ? (global::Sybase.PowerBuilder.PBString)PBB_3[4] : default(global::Sybase.PowerBuilder.PBString);
                ls_in_time_ind = (PBB_3[5] is global::Sybase.PowerBuilder.PBString) ? (global::Sybase.PowerBuilder.PBString)PBB_3[5] : default(global::Sybase.PowerBuilder.PBString);
                ls_escalated_ind = (PBB_3[6] is global::Sybase.PowerBuilder.PBString) ? (global::Sybase.PowerBuilder.PBString)PBB_3[6] : default(global::Sybase.PowerBuilder.PBString);
                ls_outcome_code = (PBB_3[7] is global::Sybase.PowerBuilder.PBString) ? (global::Sybase.PowerBuilder.PBString)PBB_3[7] : default(global::Sybase.PowerBuilder.PBString);
            }
        }
        }
        // Every call takes one off call_no, whatever the flags say.
        ll_new_call_no = new global::Sybase.PowerBuilder.PBLong(-1);
        // Only the exact value "Y" matches. count_no and refer_no are mutually exclusive, so
        // exactly one of them gets -1.
        if (ls_count_ind == new global::Sybase.PowerBuilder.PBString("Y")) {
            ll_new_count_no = new global::Sybase.PowerBuilder.PBLong(-1);
            ll_new_refer_no = new global::Sybase.PowerBuilder.PBLong(0);
        }else {
            ll_new_refer_no = new global::Sybase.PowerBuilder.PBLong(-1);
            ll_new_count_no = new global::Sybase.PowerBuilder.PBLong(0);
        }
        
        // open_no and closed_no are also exclusive: a finalised action takes one from closed_no,
        // and any other value, null included, takes one from open_no.
        if (ls_finalised_ind == new global::Sybase.PowerBuilder.PBString("Y")) {
            ll_new_closed_no = new global::Sybase.PowerBuilder.PBLong(-1);
            ll_new_open_no = new global::Sybase.PowerBuilder.PBLong(0);
        }else {
            ll_new_open_no = new global::Sybase.PowerBuilder.PBLong(-1);
            ll_new_closed_no = new global::Sybase.PowerBuilder.PBLong(0);
        }
        
        // The sense is inverted here: "Y" (in time) leaves out_time_no alone, and anything else
        // takes one off it.
        if (ls_in_time_ind == new global::Sybase.PowerBuilder.PBString("Y")) {
            ll_new_out_time_no = new global::Sybase.PowerBuilder.PBLong(0);
        }else {
            ll_new_out_time_no = new global::Sybase.PowerBuilder.PBLong(-1);
        }
        
        // escalated_no drops by one only when the flag is exactly "Y".
        if (ls_escalated_ind == new global::Sybase.PowerBuilder.PBString("Y")) {
            ll_new_escalated_no = new global::Sybase.PowerBuilder.PBLong(-1);
        }else {
            ll_new_escalated_no = new global::Sybase.PowerBuilder.PBLong(0);
        }
        
        // The summary rows touched here always use officer type "A", which forms part of the
        // seven-column key.
        ls_officer_type = new global::Sybase.PowerBuilder.PBString("A");
        {PBSI_2 : {
            // The seven key values are bound in the same order as the placeholders between the
            // fragments, and the same values are later passed to the insert and update calls.
            global::Sybase.PowerBuilder.DB.DBStatement PBS_3 = new global::Sybase.PowerBuilder.DB.DBStatement(new string[]{"select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_officer    WHERE (officer_code = ", ")AND    (officer_type = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (action_code = ", ")"}, new global::Sybase.PowerBuilder.IPBValue[]{ls_responsible_code, ls_officer_type, ldt_date, ls_service_code, ls_request_code, ls_function_code, ls_action_code});
            global::Sybase.PowerBuilder.DB.DBStatement PBS_4 = new global::Sybase.PowerBuilder.DB.DBStatement(PBS_3, new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
				new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
			});
            global::Sybase.PowerBuilder.IPBValue[] PBB_4 = new global::Sybase.PowerBuilder.IPBValue[]{ls_responsible_code, ls_officer_type, ldt_date, ls_service_code, ls_request_code, ls_function_code, ls_action_code};
            // The seven totals are fetched into PBB_5 as Long values, in the order call, refer,
            // count, open, closed, out_time, escalated.
            global::Sybase.PowerBuilder.IPBValue[] PBB_5 = new global::Sybase.PowerBuilder.IPBValue[]{ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no}; global::Sybase.PowerBuilder.PBDataType[] PBU_3 = new global::Sybase.PowerBuilder.PBDataType[]{global::Sybase.PowerBuilder.PBDataType.Long, global::Sybase.PowerBuilder.PBDataType.Long, global::Sybase.PowerBuilder.PBDataType.Long, global::Sybase.PowerBuilder.PBDataType.Long, global::Sybase.PowerBuilder.PBDataType.Long, global::Sybase.PowerBuilder.PBDataType.Long, global::Sybase.PowerBuilder.PBDataType.Long};
            {
                global::Sybase.PowerBuilder.PBSessionBase PBI = global::Sybase.PowerBuilder.Web.PBSession.CurrentSession;
                // From here on, sqlca.SQLCode reflects this select only; the result of the first
                // select is never examined.
                global::Sybase.PowerBuilder.DB.PBSQL.Select(PBI.rtthis, PBS_4, PBB_4, PBB_5, PBU_3, c__traveller.GetCurrentApplication().sqlca);
                ll_call_no = (PBB_5[0] is global::Sybase.PowerBuilder.PBLong) ? (global::Sybase.PowerBuilder.PBLong)PBB_5[0] : default(global::Sybase.PowerBuilder.PBLong);
                ll_refer_no = (PBB_5[1] is global::Sybase.PowerBuilder.PBLong) ? (global::Sybase.PowerBuilder.PBLong)PBB_5[1] : default(global::Sybase.PowerBuilder.PBLong);
                ll_count_no = (PBB_5[2] is global::Sybase.PowerBuilder.PBLong) ? (global::Sybase.PowerBuilder.PBLong)PBB_5[2] : default(global::Sybase.PowerBuilder.PBLong);
                ll_open_no = (PBB_5[3] is global::Sybase.PowerBuilder.PBLong) ? (global::Sybase.PowerBuilder.PBLong)PBB_5[3] : default(global::Sybase.PowerBuilder.PBLong);
                ll_closed_no = (PBB_5[4] is global::Sybase.PowerBuilder.PBLong) ? (global::Sybase.PowerBuilder.PBLong)PBB_5[4] : default(global::Sybase.PowerBuilder.PBLong);
                ll_out_time_no = (PBB_5[5] is global::Sybase.PowerBuilder.PBLong) ? (global::Sybase.PowerBuilder.PBLong)PBB_5[5] : default(global::Sybase.PowerBuilder.PBLong);
                ll_escalated_no = (PBB_5[6] is global::Sybase.PowerBuilder.PBLong) ? (global::Sybase.PowerBuilder.PBLong)PBB_5[6] : default(global::Sybase.PowerBuilder.PBLong);
            }
        }
        }
        // A database error leaves the stored totals untouched. Only a not-found result (100) is
        // treated as "no row", and a new row is inserted. The result of the insert itself is not
        // checked.
        ll_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // Only the codes 0 (row found) and 100 (not found) let processing continue.
        if (ll_rtn != new global::Sybase.PowerBuilder.PBInt(0) && ll_rtn != new global::Sybase.PowerBuilder.PBInt(100)) {
            return;
        }
        // At this point ll_rtn can only be 100.
        if (ll_rtn != new global::Sybase.PowerBuilder.PBInt(0)) {
            this.uf_ins_sr_sum_officer(ls_responsible_code, ls_officer_type, ldt_date, ls_service_code, ls_request_code, ls_function_code, ls_action_code);
            // The totals are reset to zero so the deltas apply to the freshly inserted row. For
            // example, a new row for a counted, open, late, unescalated action ends with call -1,
            // count -1, open -1, out_time -1, and refer, closed and escalated at 0.
            ll_call_no = new global::Sybase.PowerBuilder.PBInt(0);
            ll_refer_no = new global::Sybase.PowerBuilder.PBInt(0);
            ll_count_no = new global::Sybase.PowerBuilder.PBInt(0);
            ll_open_no = new global::Sybase.PowerBuilder.PBInt(0);
            ll_closed_no = new global::Sybase.PowerBuilder.PBInt(0);
            ll_out_time_no = new global::Sybase.PowerBuilder.PBInt(0);
            ll_escalated_no = new global::Sybase.PowerBuilder.PBInt(0);
        }
        
        // Each stored total is combined with its delta. For example, stored totals of call 5,
        // refer 2, count 3, open 4, closed 1, out_time 2 and escalated 1, for an uncounted,
        // finalised, late, unescalated action, give 4, 1, 3, 4, 0, 1 and 1.
        ll_new_call_no = ll_call_no + ll_new_call_no;
        ll_new_refer_no = ll_refer_no + ll_new_refer_no;
        ll_new_count_no = ll_count_no + ll_new_count_no;
        ll_new_open_no = ll_open_no + ll_new_open_no;
        ll_new_closed_no = ll_closed_no + ll_new_closed_no;
        ll_new_out_time_no = ll_out_time_no + ll_new_out_time_no;
        ll_new_escalated_no = ll_escalated_no + ll_new_escalated_no;
        // The update gets the same seven key values used for the select and the insert, so it
        // writes to the row that was just read or created.
        this.uf_upd_sr_sum_officer(ls_responsible_code, ls_officer_type, ldt_date, ls_service_code, ls_request_code, ls_function_code, ls_action_code, ll_new_call_no, ll_new_refer_no, ll_new_count_no, ll_new_open_no, ll_new_closed_no, ll_new_out_time_no, ll_new_escalated_no);
    }
}
