/*
 * Keeps daily summary counters in step when an assigned action is completed. It also inserts the
 * rows those counters and a timer queue rely on. uf_stats_act_comp reads the action's assignment
 * from sr_assigned_to. The assignment's reason, assign date, service, request and function form
 * the key into SR_SUM_ACTION. The same key, plus the responsible officer and officer type A, is
 * used for sr_sum_officer. Where a matching row exists, one count is moved from open to closed
 * through uf_upd_sr_sum_action and uf_upd_sr_sum_officer. The two insert methods switch the shared
 * sqlca transaction to manual commit for their insert and set AutoCommit back to true afterwards.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__u_rs_nvo_act_process : Sybase.PowerBuilder.PBNonVisualObject {
    /// <summary>
    /// Moves one unit from open to closed in the action summary and the officer summary for the
    /// assignment of a_act_id. Summary rows are only updated here, never created. When a lookup
    /// leaves SQLCode at anything but 0, such as 100 when no row matches, that update is skipped
    /// and nothing is reported to the caller.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("uf_stats_act_comp", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.ObjectFunction)]
    public virtual void uf_stats_act_comp(Sybase.PowerBuilder.PBLong a_act_id, Sybase.PowerBuilder.PBString a_service, Sybase.PowerBuilder.PBString a_request, Sybase.PowerBuilder.PBString a_function, Sybase.PowerBuilder.PBString a_count) {
        Sybase.PowerBuilder.PBLong ll_rc = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_request_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_act_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_open_new = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_closed_new = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_call_no = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_refer_no = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_count_no = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_open_no = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_closed_no = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_out_time_no = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_escalated_no = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_open_adj = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_closed_adj = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBString ls_service = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_request = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_responsible = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_reason = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_finalised = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_function = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_officer_type = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_outcome = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_in_time = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_escalated = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBDateTime ldt_assign_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        ll_act_id = a_act_id;
        ls_service = a_service;
        ls_request = a_request;
        ls_function = a_function;
        // A null function code becomes a single space so it can still be bound into the summary
        // keys below; in SQL, an equality test against a null value never matches.
        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_function)) {
            ls_function = new PBString(" ");
        }
        // The select writes its eight columns into this array by position. The array order, the
        // column list and the PBDataType list must therefore stay aligned; the locals placed here
        // only fill the slots.
        Sybase.PowerBuilder.IPBValue[] lv_assigned = new IPBValue[] {
            ll_request_id, ls_responsible, ldt_assign_date, ls_reason, ls_outcome, ls_finalised, ls_in_time, ls_escalated
        };
        // The action id is the only key here. The reason code read from this row becomes the
        // action_code key of both summary lookups, and assign_date becomes their sum_date.
        PBSQL.Select(PBSession.CurrentSession.rtthis,
            new DBStatement(new DBStatement(new string[] {
                    "select request_id,responsible_code,assign_date,reason_assigned,   outcome_code,finalised_ind,in_time_ind,escalated_ind     from sr_assigned_to    where action_id = ",
                    " "
                },
                new IPBValue[] {
                    ll_act_id
                }),
                new DBOutputVarInfo[] {
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false)
                }),
            new IPBValue[] {
                ll_act_id
            },
            lv_assigned,
            new PBDataType[] {
                PBDataType.Long, PBDataType.PBString, PBDataType.DateTime, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString
            },
            c__traveller.GetCurrentApplication().sqlca);
        // Results are copied back out of the array because the select updates the array slots, not
        // the local variables the array was built from.
        ll_request_id = (PBLong)lv_assigned[0];
        ls_responsible = (PBString)lv_assigned[1];
        ldt_assign_date = (PBDateTime)lv_assigned[2];
        ls_reason = (PBString)lv_assigned[3];
        ls_outcome = (PBString)lv_assigned[4];
        ls_finalised = (PBString)lv_assigned[5];
        ls_in_time = (PBString)lv_assigned[6];
        ls_escalated = (PBString)lv_assigned[7];
        // The adjustments are fixed: completing an action closes one and opens minus one. For
        // example, open 5 and closed 2 become open 4 and closed 3.
        ll_closed_adj = (PBLong)new PBInt(1);
        ll_open_adj = (PBLong)new PBInt(-1);
        // The same position rule applies: CALL_NO through ESCALATED_NO land in slots 0 to 6 and
        // are read back in that order.
        Sybase.PowerBuilder.IPBValue[] lv_action_sum = new IPBValue[] {
            ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no
        };
        // Finds the action summary for the assignment's reason code on the assign date, together
        // with the caller's service and request and the normalised function code.
        PBSQL.Select(PBSession.CurrentSession.rtthis,
            new DBStatement(new DBStatement(new string[] {
                    "select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from SR_SUM_ACTION    WHERE (ACTION_CODE = ",
                    ")AND    (SUM_DATE = ",
                    ")AND    (SERVICE_CODE = ",
                    ")AND    (REQUEST_CODE = ",
                    ")AND    (FUNCTION_CODE = ",
                    ")"
                },
                new IPBValue[] {
                    ls_reason,
                    ldt_assign_date,
                    ls_service,
                    ls_request,
                    ls_function
                }),
                new DBOutputVarInfo[] {
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false)
                }),
            new IPBValue[] {
                ls_reason,
                ldt_assign_date,
                ls_service,
                ls_request,
                ls_function
            },
            lv_action_sum,
            new PBDataType[] {
                PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long
            },
            c__traveller.GetCurrentApplication().sqlca);
        ll_call_no = (PBLong)lv_action_sum[0];
        ll_refer_no = (PBLong)lv_action_sum[1];
        ll_count_no = (PBLong)lv_action_sum[2];
        ll_open_no = (PBLong)lv_action_sum[3];
        ll_closed_no = (PBLong)lv_action_sum[4];
        ll_out_time_no = (PBLong)lv_action_sum[5];
        ll_escalated_no = (PBLong)lv_action_sum[6];
        // SQLCode here reflects this select alone. A value of 0 means a matching row was read; any
        // other value skips the update, so no summary row is created.
        ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        if ((bool)(ll_rc == (PBLong)new PBInt(0))) {
            ll_open_new = (Sybase.PowerBuilder.PBLong)
                (ll_open_no + ll_open_adj);
            ll_closed_new = (Sybase.PowerBuilder.PBLong)
                (ll_closed_no + ll_closed_adj);
            // Every counter other than open and closed is passed back unchanged, so the row is
            // rewritten with only those two values shifted.
            uf_upd_sr_sum_action(
                ls_reason,
                ldt_assign_date,
                ls_service,
                ls_request,
                ls_function,
                ll_call_no,
                ll_refer_no,
                ll_count_no,
                ll_open_new,
                ll_closed_new,
                ll_out_time_no,
                ll_escalated_no);
        }
        // Officer summaries carry an officer type in their key, and this method only adjusts type
        // A rows for the responsible code read from the assignment.
        ls_officer_type = (PBString)new PBString("A");
        // The array is seeded with the counters just read from the action summary. A found officer
        // row overwrites all seven slots, and only that case leads to an update.
        Sybase.PowerBuilder.IPBValue[] lv_officer_sum = new IPBValue[] {
            ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no
        };
        PBSQL.Select(PBSession.CurrentSession.rtthis,
            new DBStatement(new DBStatement(new string[] {
                    "select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_officer    WHERE (officer_code = ",
                    ")AND    (officer_type = ",
                    ")AND    (sum_date = ",
                    ")AND    (service_code = ",
                    ")AND    (request_code = ",
                    ")AND    (function_code = ",
                    ")AND    (action_code = ",
                    ")"
                },
                new IPBValue[] {
                    ls_responsible, ls_officer_type, ldt_assign_date, ls_service, ls_request, ls_function, ls_reason
                }),
                new DBOutputVarInfo[] {
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false)
                }),
            new IPBValue[] {
                ls_responsible, ls_officer_type, ldt_assign_date, ls_service, ls_request, ls_function, ls_reason
            },
            lv_officer_sum,
            new PBDataType[] {
                PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long
            },
            c__traveller.GetCurrentApplication().sqlca);
        // From here on the locals hold the officer row's counts, so the arithmetic below never
        // mixes action totals into the officer summary.
        ll_call_no = (PBLong)lv_officer_sum[0];
        ll_refer_no = (PBLong)lv_officer_sum[1];
        ll_count_no = (PBLong)lv_officer_sum[2];
        ll_open_no = (PBLong)lv_officer_sum[3];
        ll_closed_no = (PBLong)lv_officer_sum[4];
        ll_out_time_no = (PBLong)lv_officer_sum[5];
        ll_escalated_no = (PBLong)lv_officer_sum[6];
        // As with the action summary, only a successful officer lookup leads to an update, and
        // open and closed shift by the same -1 and +1.
        ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        if ((bool)(ll_rc == (PBLong)new PBInt(0))) {
            ll_open_new = (Sybase.PowerBuilder.PBLong)
                (ll_open_no + ll_open_adj);
            ll_closed_new = (Sybase.PowerBuilder.PBLong)
                (ll_closed_no + ll_closed_adj);
            uf_upd_sr_sum_officer(
                ls_responsible,
                ls_officer_type,
                ldt_assign_date,
                ls_service,
                ls_request,
                ls_function,
                ls_reason,
                ll_call_no,
                ll_refer_no,
                ll_count_no,
                ll_open_new,
                ll_closed_new,
                ll_out_time_no,
                ll_escalated_no);
        }
    }
    /// <summary>
    /// Queues one sr_timer_tasks row with the given date, time, request id, action id and process
    /// type, and commits it immediately. It returns a SQLCode-style result in which 0 means the row
    /// was stored and committed.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("uf_ins_sr_timer_tasks", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.ObjectFunction)]
    public virtual Sybase.PowerBuilder.PBLong uf_ins_sr_timer_tasks(Sybase.PowerBuilder.PBDateTime a_dt_date, Sybase.PowerBuilder.PBDateTime a_dt_time, Sybase.PowerBuilder.PBLong a_req_id, Sybase.PowerBuilder.PBLong a_act_id, Sybase.PowerBuilder.PBString a_type) {
        Sybase.PowerBuilder.PBLong ll_rc = Sybase.PowerBuilder.PBLong.DefaultValue;
        // Auto-commit is turned off so the insert runs inside a transaction that the commit below
        // ends. The flag belongs to the application-wide sqlca, so it is set back to true before
        // returning.
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = (Sybase.PowerBuilder.PBBoolean)
            new PBBoolean(false);
        PBSQL.Insert(PBSession.CurrentSession.rtthis,
            new DBStatement(new string[] {
                    "insert INTO sr_timer_tasks    (timer_date,   timer_time,   request_id,   action_id,   process_type)   VALUES (",
                    ",   ",
                    ",   ",
                    ",   ",
                    ",   ",
                    ")"
                },
                new IPBValue[] {
                    a_dt_date,
                    a_dt_time,
                    a_req_id,
                    a_act_id,
                    a_type
                }),
            new IPBValue[] {
                a_dt_date, a_dt_time, a_req_id, a_act_id, a_type
            },
            c__traveller.GetCurrentApplication().sqlca);
        ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // The commit is issued whether or not the insert succeeded, so in both cases the
        // transaction is ended before AutoCommit is switched back.
        PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        // When the insert succeeded, the value returned is the commit's result; otherwise the
        // insert's SQLCode is kept.
        if ((bool)(ll_rc == (PBLong)new PBInt(0))) {
            ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        }
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = (Sybase.PowerBuilder.PBBoolean)
            new PBBoolean(true);
        return ll_rc;
    }
    /// <summary>
    /// Creates an officer summary row for the full seven-part key, with all seven counters at zero.
    /// A row created this way is one the officer lookup in uf_stats_act_comp can then find and
    /// adjust.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("uf_ins_sr_sum_officer", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.ObjectFunction)]
    public virtual Sybase.PowerBuilder.PBLong uf_ins_sr_sum_officer(Sybase.PowerBuilder.PBString a_resp, Sybase.PowerBuilder.PBString a_type, Sybase.PowerBuilder.PBDateTime a_datetime, Sybase.PowerBuilder.PBString a_service, Sybase.PowerBuilder.PBString a_request, Sybase.PowerBuilder.PBString a_function, Sybase.PowerBuilder.PBString a_action) {
        Sybase.PowerBuilder.PBLong ll_rc = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBString ls_calc_stats = Sybase.PowerBuilder.PBString.DefaultValue;
        // Statistics stay on unless the Application/CalculateStats setting reads N. The test goes
        // through Upper, so n and N both turn the insert off.
        ls_calc_stats = c__f_rs_get_ini_value.f_rs_get_ini_value((PBString)new PBString("Application"), (PBString)new PBString("CalculateStats"), (PBString)new PBString("Y"));
        if ((bool)(PBSystemFunctions.Upper(ls_calc_stats) != new PBString("N"))) {
            // This uses the same manual-commit pattern as uf_ins_sr_timer_tasks. AutoCommit is
            // reset only inside this branch because only this branch changes it.
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = (Sybase.PowerBuilder.PBBoolean)
                new PBBoolean(false);
            PBSQL.Insert(PBSession.CurrentSession.rtthis,
                new DBStatement(new string[] {
                        "insert INTO sr_sum_officer    (officer_code,   officer_type,   sum_date,   service_code,   request_code,   function_code,   action_code,   call_no,   refer_no,   count_no,   open_no,   closed_no,   out_time_no,   escalated_no)   VALUES (",
                        ",   ",
                        ",   ",
                        ",   ",
                        ",   ",
                        ",   ",
                        ",   ",
                        ",   0,   0,   0,   0,   0,   0,   0)"
                    },
                    new IPBValue[] {
                        a_resp,
                        a_type,
                        a_datetime,
                        a_service,
                        a_request,
                        a_function,
                        a_action
                    }),
                new IPBValue[] {
                    a_resp, a_type, a_datetime, a_service, a_request, a_function, a_action
                },
                c__traveller.GetCurrentApplication().sqlca);
            // A failed insert (such as a duplicate key) keeps its SQLCode; otherwise the value
            // returned is the commit's result.
            ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            if ((bool)(ll_rc == (PBLong)new PBInt(0))) {
                ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            }
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = (Sybase.PowerBuilder.PBBoolean)
                new PBBoolean(true);
        }
        // When statistics are turned off, no SQL runs and ll_rc is returned still at its declared
        // default.
        return ll_rc;
    }
}
