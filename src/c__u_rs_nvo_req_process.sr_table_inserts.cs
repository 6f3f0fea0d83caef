/*
 * Inserts single rows into three request-related tables, each method running its insert in a
 * manual-commit transaction on the application's shared sqlca object. Each method turns AutoCommit
 * off, builds a parameterised insert from literal SQL fragments and the argument values, saves
 * SQLCode, commits, then sets AutoCommit back to true and returns the saved code. Because sqlca is
 * shared, the AutoCommit change is seen by any other code using it during the call, and AutoCommit
 * ends true whatever it was beforehand. The commit runs even when the insert failed.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System.Runtime.CompilerServices;

public partial class c__u_rs_nvo_req_process : PBNonVisualObject
{
    /// <summary>
    /// Writes one assignment row for a request in its own transaction and returns the insert's
    /// SQLCode when it failed, else the one left by the commit. Every argument maps to one column,
    /// in declaration order.
    /// </summary>
    [PBFunction("uf_ins_sr_assigned_to", PBModifier.Public, PBFunctionType.kUserFunction)]

    public virtual PBLong uf_ins_sr_assigned_to(PBLong a_req_id, PBString a_officer, PBDateTime a_dt_out_date, PBDateTime a_dt_out_time, PBString a_task, PBString a_noresp, PBDateTime a_dt_blank_1, PBDateTime a_dt_blank_2, PBString a_open, PBString a_comments, PBString a_no_1, PBString a_blank_3, PBDateTime a_dt_blank_4, PBString a_no_2, PBDateTime a_dt_book_date, PBDateTime a_dt_book_time, PBString a_notify, PBString a_priority, PBString a_act_format, PBInt a_zero_1, PBString a_blank_5, PBInt a_pos_no, PBInt a_after_no, PBDecimal a_amount, PBString a_intime, PBString a_escalate, PBDecimal a_length, PBDecimal a_width, PBLong a_act_id, PBString a_div, PBString a_dep, PBInt a_zero_2, PBInt a_zero_3, PBInt a_zero_4, PBString a_no_3, PBString a_change_booked_date, PBString a_change_action_reqd, PBString a_change_action_officer, PBString a_change_priority, PBString a_skip_time_taken)
    {

        PBLong ll_sqlcode = PBLong.DefaultValue;

        // set admin to manual commit not auto commit
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

        // update sr_assigned_to table
        string[] ls_sql_parts = new string[41];
        // Fragments and values alternate, so n values need n+1 fragments: the opening text ending
        // in "VALUES (", n-1 separators and a closing ")". For example, two values give "VALUES ("
        // v1 ",   " v2 ")".
        ls_sql_parts[0] = @"insert INTO sr_assigned_to    (request_id,   responsible_code,   assign_date,   assign_time,   reason_assigned,   outcome_code,   outcome_date,   outcome_time,   status_code,   comments,   client_notified,   notified_via,   date_notified,   finalised_ind,   booked_date,   booked_time,   officer_notified,   priority_code,   action_format,   collect_extras,   serial_no,   position_no,   after_pos_no,   amount_held,   in_time_ind,   escalated_ind,   length_no,   width_no,   action_id,   div_code,   dep_code,   taken_hrs,   over_hrs,   under_hrs,   posted_ind,   change_booked_date,   change_action_reqd,   change_action_officer,   change_priority,   skip_time_taken)   VALUES (";
        // Fills indices 1 to 39 with the 39 separators between the 40 values. Adding or removing a
        // column means changing the column list, the array size, this bound, the closing index and
        // both value arrays together.
        for (int li_part = 1; li_part < 40; li_part++)
        {
            ls_sql_parts[li_part] = @",   ";
        }
        ls_sql_parts[40] = @")";
        // The values here must follow the column order in the SQL text, or data lands in the wrong
        // columns without error when the types happen to convert.
        DBStatement l_statement = new DBStatement(ls_sql_parts, new IPBValue[] { a_req_id, a_officer, a_dt_out_date, a_dt_out_time, a_task, a_noresp, a_dt_blank_1, a_dt_blank_2, a_open, a_comments, a_no_1, a_blank_3, a_dt_blank_4, a_no_2, a_dt_book_date, a_dt_book_time, a_notify, a_priority, a_act_format, a_zero_1, a_blank_5, a_pos_no, a_after_no, a_amount, a_intime, a_escalate, a_length, a_width, a_act_id, a_div, a_dep, a_zero_2, a_zero_3, a_zero_4, a_no_3, a_change_booked_date, a_change_action_reqd, a_change_action_officer, a_change_priority, a_skip_time_taken });
        // This value list repeats the one given to the statement and must stay identical to it in
        // order and length.
        PBSQL.Insert(PBSession.CurrentSession.rtthis, l_statement, new IPBValue[] { a_req_id, a_officer, a_dt_out_date, a_dt_out_time, a_task, a_noresp, a_dt_blank_1, a_dt_blank_2, a_open, a_comments, a_no_1, a_blank_3, a_dt_blank_4, a_no_2, a_dt_book_date, a_dt_book_time, a_notify, a_priority, a_act_format, a_zero_1, a_blank_5, a_pos_no, a_after_no, a_amount, a_intime, a_escalate, a_length, a_width, a_act_id, a_div, a_dep, a_zero_2, a_zero_3, a_zero_4, a_no_3, a_change_booked_date, a_change_action_reqd, a_change_action_officer, a_change_priority, a_skip_time_taken }, c__traveller.GetCurrentApplication().sqlca);
        // Read before the commit, because the commit sets its own SQLCode and would hide a failed
        // insert.
        ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;

        // Commit changes to sr_assigned_to
        PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        // The commit's code replaces the insert's only when the insert succeeded.
        if (ll_sqlcode == new PBLong(0))
            ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;

        // reset to auto commit
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        // Returns 0 only when both the insert and the commit reported 0; otherwise returns the
        // first nonzero code.
        return ll_sqlcode;
    }
    /// <summary>
    /// Writes one sr_actn_comp_code row from eight string arguments, one per column in declaration
    /// order, with the same manual-commit flow and return rule as the assignment insert.
    /// </summary>
    [PBFunction("uf_ins_sr_actn_comp_code", PBModifier.Public, PBFunctionType.kUserFunction)]

    public virtual PBLong uf_ins_sr_actn_comp_code(PBString a_service, PBString a_request, PBString a_function, PBString a_assign, PBString a_action, PBString a_name, PBString a_status, PBString a_active)
    {
        PBLong ll_sqlcode = PBLong.DefaultValue;

        // set admin to manual commit not auto commit
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

        // update sr_actn_comp_code table
        DBStatement l_statement = new DBStatement(new string[] { @"insert INTO sr_actn_comp_code    (service_code,   request_code,   function_code,   assign_code,   action_code,   action_name,   status_code,   active_ind)   VALUES (", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @")" }, new IPBValue[] { a_service, a_request, a_function, a_assign, a_action, a_name, a_status, a_active });
        // Both value arrays list the same eight arguments in the same order as the columns in the
        // SQL text.
        PBSQL.Insert(PBSession.CurrentSession.rtthis, l_statement, new IPBValue[] { a_service, a_request, a_function, a_assign, a_action, a_name, a_status, a_active }, c__traveller.GetCurrentApplication().sqlca);
        // Captured before the commit replaces SQLCode.
        ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;

        // Commit changes to sr_actn_comp_code
        PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        // The commit's code replaces the insert's only when the insert succeeded.
        if (ll_sqlcode == new PBLong(0))
            ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;

        // reset to auto commit
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        // Nonzero means the insert or, failing that, the commit reported a problem.
        return ll_sqlcode;
    }
    /// <summary>
    /// Adds one note type as a code and name pair, committed on its own with the same return rule
    /// as the other inserts.
    /// </summary>
    [PBFunction("uf_ins_sr_note_types", PBModifier.Public, PBFunctionType.kUserFunction)]

    public virtual PBLong uf_ins_sr_note_types(PBString a_code, PBString a_name)
    {

        PBLong ll_sqlcode = PBLong.DefaultValue;

        // set admin to manual commit not auto commit
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

        // update sr_note_types table
        DBStatement l_statement = new DBStatement(new string[] { @"insert INTO sr_note_types    (note_code,   note_name)   VALUES (", @",   ", @")" }, new IPBValue[] { a_code, a_name });
        // The two values fill note_code and note_name in that order, matching the three fragments
        // around them.
        PBSQL.Insert(PBSession.CurrentSession.rtthis, l_statement, new IPBValue[] { a_code, a_name }, c__traveller.GetCurrentApplication().sqlca);
        // Saved before the commit so a failed insert's code is not lost.
        ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;

        // Commit changes to sr_note_types
        PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        // The commit's code replaces the insert's only when the insert succeeded.
        if (ll_sqlcode == new PBLong(0))
            ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;

        // reset to auto commit
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        // The caller gets 0 only when the row was inserted and committed.
        return ll_sqlcode;
    }
}
