/*
 * Writes single rows to request-tracking tables through the application's shared SQLCA
 * transaction. Two methods insert zeroed summary rows into sr_sum_client and sr_sum_locality, one
 * inserts a status type, four update columns of sr_requests by request_id, and one sets
 * next_action_id in sr_parameters. Every database write follows one shape: switch AutoCommit off,
 * build a DBStatement from SQL text fragments interleaved with bound values, run it, save SQLCode,
 * commit, then switch AutoCommit back on. Because all methods share that SQLCA, its SQLCode must
 * be read before Commit runs, and the result handed back is an SQLCode rather than a row count.
 * The two summary inserts first consult the CalculateStats setting and may skip the database
 * entirely, returning ll_rows untouched.
 */
using System;
using Sybase.PowerBuilder;

public partial class c__u_rs_nvo_req_process:
    PBNonVisualObject
{
    /// <summary>
    /// Adds one zeroed daily summary row for a client name type, unless the CalculateStats setting
    /// turns statistics off. The caller supplies the key values and the counters start at zero. The
    /// return value is the insert's SQLCode when it failed, else the SQLCode of the commit.
    /// </summary>
    [
        Sybase.PowerBuilder.PBFunction("uf_ins_sr_sum_client", PBModifier.None, (PBFunctionType)4)]
    public virtual
        PBLong uf_ins_sr_sum_client
        (PBString a_type,
         PBDateTime a_datetime,
         PBString a_service,
         PBString a_request,
         PBString a_function)
    {
        // Holds the value returned to the caller; when statistics are switched off it is never
        // assigned, so its default value is what comes back.
        PBLong ll_rows = PBLong.DefaultValue;
        PBString ls_calculate = PBString.DefaultValue;
        // Only the text returned by this lookup of CalculateStats in the Application section
        // decides whether the insert below runs at all.
        ls_calculate = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("CalculateStats"), new PBString("Y"));
        // Upper makes the test case-insensitive: "n" and "N" both skip the insert, while "Y" or
        // any other text lets it run.
        if (PBSystemFunctions.Upper(ls_calculate) != new PBString("N"))
        {
            // AutoCommit is switched off on the shared SQLCA so the insert stays pending until the
            // explicit Commit below; any other code using the same SQLCA sees this setting until
            // it is restored.
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
            // The session's rtthis value is captured here for Insert; the Commit call below reads
            // the same property directly instead of using this local.
            nint rtthis_obj = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
            // The statement is split into fragments around each bound value: six fragments
            // surround five values, name_type through function_code, and the last fragment
            // supplies literal zeros for all seven counter columns.
            string[] sum_client_insert_sql = new string[] {
                                                         "insert INTO sr_sum_client    (name_type,   sum_date,   service_code,   request_code,   function_code,   call_no,   count_no,   refer_no,   open_no,   closed_no,   out_time_no,   escalated_no)   VALUES (",
                                                         ",   ",
                                                         ",   ",
                                                         ",   ",
                                                         ",   ",
                                                         ",   0,   0,   0,   0,   0,   0,      0)"};
            // This array must list the same values in the same order as sum_client_insert_inputs
            // below. Otherwise the statement text and the bound data drift apart.
            Sybase.PowerBuilder.IPBValue[] sum_client_insert_sql_inputs = new Sybase.PowerBuilder.IPBValue[] {
                                                                                                      a_type,
                                                                                                      a_datetime,
                                                                                                      a_service,
                                                                                                      a_request,
                                                                                                      a_function};
            // DBStatement joins fragments and values in turn, so the fragment array must always
            // hold exactly one more entry than the value array; a new key column needs a fragment
            // and a value in matching positions.
            Sybase.PowerBuilder.DB.DBStatement sum_client_insert_statement = new Sybase.PowerBuilder.DB.DBStatement(sum_client_insert_sql, sum_client_insert_sql_inputs);
            // This second array is what Insert receives at run time, alongside the statement built
            // above.
            Sybase.PowerBuilder.IPBValue[] sum_client_insert_inputs = new Sybase.PowerBuilder.IPBValue[] {
                                                                                              a_type,
                                                                                              a_datetime,
                                                                                              a_service,
                                                                                              a_request,
                                                                                              a_function};
            // Within this method, the outcome of the insert is checked only through SQLCode, never
            // by a return value of this call.
            Sybase.PowerBuilder.DB.PBSQL.Insert(rtthis_obj, sum_client_insert_statement, sum_client_insert_inputs, c__traveller.GetCurrentApplication().sqlca);
            // This SQLCode is replaced by the commit's only when it is 0 (success); an error (-1)
            // reaches the caller.
            ll_rows = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // The commit runs even when the insert failed, so the transaction is always ended
            // before AutoCommit is restored.
            Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            // Worked cases: insert 0 and commit -1 gives -1; insert 0 and commit 0 gives 0; insert
            // -1 gives -1 whatever the commit reports.
            if (ll_rows == new PBLong(0))
                ll_rows = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // AutoCommit goes back to true on every path through this branch, so later statements
            // on the shared SQLCA commit on their own again.
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        }
        return ll_rows;
    }

    /// <summary>
    /// Same flow as uf_ins_sr_sum_client, but writes a zeroed row to sr_sum_locality keyed also by
    /// postcode, with a_type stored in locality_code rather than name_type.
    /// </summary>
    [
        Sybase.PowerBuilder.PBFunction("uf_ins_sr_sum_locality", PBModifier.None, (PBFunctionType)4)]
    public virtual
        PBLong
        uf_ins_sr_sum_locality
        (PBString a_type,
         PBDateTime a_datetime,
         PBString a_service,
         PBString a_request,
         PBString a_function,
         PBString a_pcode)
    {
        // Left at its default and returned as is when CalculateStats disables statistics.
        PBLong ll_rows = PBLong.DefaultValue;
        PBString ls_calculate = PBString.DefaultValue;
        ls_calculate = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("CalculateStats"), new PBString("Y"));
        // Same case-insensitive test as the client insert: "n" or "N" leaves sr_sum_locality
        // untouched.
        if (PBSystemFunctions.Upper(ls_calculate) != new PBString("N"))
        {
            // Turning AutoCommit off keeps the insert pending until the Commit below ends the
            // transaction.
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
            nint rtthis_obj = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
            // Seven fragments surround six values, with a_pcode filling postcode; here the
            // counters are listed as call_no, refer_no, count_no, unlike sr_sum_client, but all
            // seven get a literal zero so their order changes nothing.
            string[] sum_locality_insert_sql = new string[] {
                                                         "insert INTO sr_sum_locality    (locality_code,   sum_date,   service_code,   request_code,   function_code,   postcode,   call_no,   refer_no,   count_no,   open_no,   closed_no,   out_time_no,   escalated_no)   VALUES (",
                                                         ",   ",
                                                         ",   ",
                                                         ",   ",
                                                         ",   ",
                                                         ",   ",
                                                         ",   0,   0,   0,   0,   0,   0,   0)"};
            // This array must stay in step with sum_locality_insert_inputs in both order and count.
            Sybase.PowerBuilder.IPBValue[] sum_locality_insert_sql_inputs = new Sybase.PowerBuilder.IPBValue[] {
                                                                                                      a_type,
                                                                                                      a_datetime,
                                                                                                      a_service,
                                                                                                      a_request,
                                                                                                      a_function,
                                                                                                      a_pcode};
            // The statement is built from the fragments and the first value array; the second
            // array below is what Insert receives at run time.
            Sybase.PowerBuilder.DB.DBStatement sum_locality_insert_statement = new Sybase.PowerBuilder.DB.DBStatement(sum_locality_insert_sql, sum_locality_insert_sql_inputs);
            Sybase.PowerBuilder.IPBValue[] sum_locality_insert_inputs = new Sybase.PowerBuilder.IPBValue[] {
                                                                                              a_type,
                                                                                              a_datetime,
                                                                                              a_service,
                                                                                              a_request,
                                                                                              a_function,
                                                                                              a_pcode};
            // Runs the insert on the shared SQLCA; a failure is visible only through SQLCode, read
            // on the next line.
            Sybase.PowerBuilder.DB.PBSQL.Insert(rtthis_obj, sum_locality_insert_statement, sum_locality_insert_inputs, c__traveller.GetCurrentApplication().sqlca);
            // SQLCode must be captured before Commit, because Commit sets SQLCode again on the
            // same SQLCA and would hide the insert's result.
            ll_rows = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // Commits whether or not the insert succeeded, so nothing is left pending on the
            // shared transaction.
            Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            // Only a successful insert (0) lets a failing commit's code replace it, so the first
            // nonzero code is the one returned.
            if (ll_rows == new PBLong(0))
                ll_rows = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // Restores AutoCommit to true for any later statements that use the same SQLCA.
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        }
        return ll_rows;
    }
    /// <summary>
    /// Inserts one sr_status_types row with the given code, name and finalised flag, then commits
    /// and returns the first nonzero SQLCode; unlike the summary inserts it runs without any
    /// CalculateStats check.
    /// </summary>
    [
        Sybase.PowerBuilder.PBFunction("uf_ins_sr_status_types", PBModifier.None, (PBFunctionType)4)]
    public virtual
        PBLong
        uf_ins_sr_status_types
        (PBString a_status_code,
         PBString a_status_name,
         PBString a_finalised)
    {
        PBLong ll_rows = PBLong.DefaultValue;
        // ls_lettercode is bound twice below, filling both letter_code and log_letter with the
        // same value set on the next line.
        PBString ls_lettercode = PBString.DefaultValue;
        ls_lettercode = new PBString("");
        // AutoCommit off keeps the insert inside a transaction that the Commit below ends.
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
        nint rtthis_obj = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        // Six fragments surround five values; this insert has no literal columns, so every listed
        // column is bound.
        string[] status_type_insert_sql = new string[] {
                                                     "insert INTO sr_status_types    (status_code,   status_name,   finalised_ind,   letter_code,   log_letter)   VALUES (",
                                                     ",   ",
                                                     ",   ",
                                                     ",   ",
                                                     ",   ",
                                                     ")"};
        // Order must follow the column list: code, name, finalised flag, then ls_lettercode for
        // letter_code and again for log_letter; the array below repeats it for execution.
        Sybase.PowerBuilder.IPBValue[] status_type_insert_sql_inputs = new Sybase.PowerBuilder.IPBValue[] {
                                                                                                  a_status_code,
                                                                                                  a_status_name,
                                                                                                  a_finalised,
                                                                                                  ls_lettercode,
                                                                                                  ls_lettercode};
        Sybase.PowerBuilder.DB.DBStatement status_type_insert_statement = new Sybase.PowerBuilder.DB.DBStatement(status_type_insert_sql, status_type_insert_sql_inputs);
        Sybase.PowerBuilder.IPBValue[] status_type_insert_inputs = new Sybase.PowerBuilder.IPBValue[] {
                                                                                          a_status_code,
                                                                                          a_status_name,
                                                                                          a_finalised,
                                                                                          ls_lettercode,
                                                                                          ls_lettercode};
        // Runs the insert on the shared SQLCA; a duplicate or other failure is seen only through
        // SQLCode.
        Sybase.PowerBuilder.DB.PBSQL.Insert(rtthis_obj, status_type_insert_statement, status_type_insert_inputs, c__traveller.GetCurrentApplication().sqlca);
        // Read before Commit, which would otherwise overwrite SQLCode on the same SQLCA.
        ll_rows = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // The commit runs even after a failed insert, so the transaction is always closed.
        Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        // The caller sees the commit's SQLCode only when the insert succeeded, so a duplicate
        // status_code reported by the insert is what is returned.
        if (ll_rows == new PBLong(0))
            ll_rows = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // AutoCommit is set back to true on every return path of this method.
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        return ll_rows;
    }

    /// <summary>
    /// Sets escalated_ind to whatever a_yes holds on the sr_requests rows whose request_id equals
    /// a_req_id, committing at once and returning the first nonzero SQLCode.
    /// </summary>
    [
        Sybase.PowerBuilder.PBFunction("uf_upd_sr_requests_6", PBModifier.None, (PBFunctionType)4)]
    public virtual
        PBLong uf_upd_sr_requests_6
        (PBLong a_req_id,
         PBString a_yes)
    {
        PBLong ll_rows = PBLong.DefaultValue;
        // AutoCommit off holds the update in a transaction until the Commit below.
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
        nint rtthis_obj = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        // Three fragments surround two values: a_yes after SET and a_req_id after WHERE; the
        // trailing fragment is a single space.
        string[] escalated_update_sql = new string[] {
                                                      "update sr_requests    SET escalated_ind = ",
                                                      "    WHERE request_id = ",
                                                      " "};
        // Value order follows the SQL text, so a_yes comes first even though a_req_id is the first
        // parameter.
        Sybase.PowerBuilder.IPBValue[] escalated_update_sql_inputs = new Sybase.PowerBuilder.IPBValue[] {
                                                                                                   a_yes,
                                                                                                   a_req_id};
        Sybase.PowerBuilder.DB.DBStatement escalated_update_statement = new Sybase.PowerBuilder.DB.DBStatement(escalated_update_sql, escalated_update_sql_inputs);
        Sybase.PowerBuilder.IPBValue[] escalated_update_inputs = new Sybase.PowerBuilder.IPBValue[] {
                                                                                           a_yes,
                                                                                           a_req_id};
        // The update runs on the shared SQLCA; its result is judged only by SQLCode, read next.
        Sybase.PowerBuilder.DB.PBSQL.Update(rtthis_obj, escalated_update_statement, escalated_update_inputs, c__traveller.GetCurrentApplication().sqlca);
        // An id that matches no row gives SQLCode 100 here, and the commit below does not replace
        // it, so a missing request is reported to the caller.
        ll_rows = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // Commits even when the update failed or matched nothing, so no transaction is left open.
        Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        if (ll_rows == new PBLong(0))
            ll_rows = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // Restores AutoCommit to true for later users of the same SQLCA.
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        return ll_rows;
    }

    /// <summary>
    /// Same shape as uf_upd_sr_requests_6, but sets in_time_ind to whatever a_no holds for the rows
    /// matching a_req_id.
    /// </summary>
    [
        Sybase.PowerBuilder.PBFunction("uf_upd_sr_requests_7", PBModifier.None, (PBFunctionType)4)]
    public virtual
        PBLong uf_upd_sr_requests_7
        (PBLong a_req_id,
         PBString a_no)
    {
        PBLong ll_rows = PBLong.DefaultValue;
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
        nint rtthis_obj = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        // Three fragments surround two values: a_no after SET and a_req_id after WHERE.
        string[] in_time_update_sql = new string[] {
                                                      "update sr_requests    SET in_time_ind = ",
                                                      "    WHERE request_id = ",
                                                      " "};
        // a_no is bound first and a_req_id second, matching their places in the SQL text rather
        // than the parameter order.
        Sybase.PowerBuilder.IPBValue[] in_time_update_sql_inputs = new Sybase.PowerBuilder.IPBValue[] {
                                                                                                   a_no,
                                                                                                   a_req_id};
        Sybase.PowerBuilder.DB.DBStatement in_time_update_statement = new Sybase.PowerBuilder.DB.DBStatement(in_time_update_sql, in_time_update_sql_inputs);
        Sybase.PowerBuilder.IPBValue[] in_time_update_inputs = new Sybase.PowerBuilder.IPBValue[] {
                                                                                           a_no,
                                                                                           a_req_id};
        // Runs the update on the shared SQLCA; its result is taken from SQLCode on the next line.
        Sybase.PowerBuilder.DB.PBSQL.Update(rtthis_obj, in_time_update_statement, in_time_update_inputs, c__traveller.GetCurrentApplication().sqlca);
        // Saved before Commit, since Commit sets SQLCode again on the same SQLCA.
        ll_rows = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // Commits whether or not the update succeeded.
        Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        // Only a successful update (0) lets the commit's code replace it.
        if (ll_rows == new PBLong(0))
            ll_rows = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // Restores AutoCommit to true on the shared SQLCA before returning.
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        return ll_rows;
    }

    /// <summary>
    /// Rewrites the whole status block of a request in one statement: status, finalised flag,
    /// count_only, status date and time, escalation and in-time flags, and the taken, over and
    /// under hour counts, for the rows matching a_req_id.
    /// </summary>
    [
        Sybase.PowerBuilder.PBFunction("uf_upd_sr_requests_8", PBModifier.None, (PBFunctionType)4)]
    public virtual
        PBLong uf_upd_sr_requests_8
        (PBLong a_req_id,
         PBString a_status_code,
         PBString a_finalised_ind,
         PBString a_count_only,
         PBDateTime a_status_date,
         PBDateTime a_status_time,
         PBString a_escalated_ind,
         PBString a_in_time_ind,
         PBInt a_taken_hrs,
         PBInt a_over_hrs,
         PBInt a_under_hrs)
    {
        PBLong ll_rows = PBLong.DefaultValue;
        // AutoCommit off keeps all ten column changes pending as one unit until the Commit below.
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
        nint rtthis_obj = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        // Twelve fragments surround eleven values; the WHERE clause's parentheses are split across
        // the last two fragments, so the final fragment only closes it.
        string[] status_update_sql = new string[] {
                                                      "update sr_requests    SET status_code = ",
                                                      ",   finalised_ind = ",
                                                      ",   count_only = ",
                                                      ",   status_date = ",
                                                      ",   status_time = ",
                                                      ",   escalated_ind = ",
                                                      ",   in_time_ind = ",
                                                      ",   taken_hrs = ",
                                                      ",   over_hrs = ",
                                                      ",   under_hrs = ",
                                                      "    WHERE (request_id = ",
                                                      ")"};
        // a_req_id is last here though first in the parameter list, because it binds into the
        // WHERE clause that ends the text; status_date and status_time each take their own
        // PBDateTime value.
        Sybase.PowerBuilder.IPBValue[] status_update_sql_inputs = new Sybase.PowerBuilder.IPBValue[] {
                                                                                                   a_status_code,
                                                                                                   a_finalised_ind,
                                                                                                   a_count_only,
                                                                                                   a_status_date,
                                                                                                   a_status_time,
                                                                                                   a_escalated_ind,
                                                                                                   a_in_time_ind,
                                                                                                   a_taken_hrs,
                                                                                                   a_over_hrs,
                                                                                                   a_under_hrs,
                                                                                                   a_req_id};
        Sybase.PowerBuilder.DB.DBStatement status_update_statement = new Sybase.PowerBuilder.DB.DBStatement(status_update_sql, status_update_sql_inputs);
        // Must hold the same eleven values in the same order as the array above, since this is
        // what Update receives at run time.
        Sybase.PowerBuilder.IPBValue[] status_update_inputs = new Sybase.PowerBuilder.IPBValue[] {
                                                                                           a_status_code,
                                                                                           a_finalised_ind,
                                                                                           a_count_only,
                                                                                           a_status_date,
                                                                                           a_status_time,
                                                                                           a_escalated_ind,
                                                                                           a_in_time_ind,
                                                                                           a_taken_hrs,
                                                                                           a_over_hrs,
                                                                                           a_under_hrs,
                                                                                           a_req_id};
        // Runs the update on the shared SQLCA; the outcome is read from SQLCode next.
        Sybase.PowerBuilder.DB.PBSQL.Update(rtthis_obj, status_update_statement, status_update_inputs, c__traveller.GetCurrentApplication().sqlca);
        // Captured before Commit, which sets SQLCode again on the same SQLCA.
        ll_rows = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        // The commit's SQLCode is returned to the caller only when the update succeeded.
        if (ll_rows == new PBLong(0))
            ll_rows = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // Restores AutoCommit to true before returning, whatever the outcome.
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        return ll_rows;
    }

    /// <summary>
    /// Like uf_upd_sr_requests_8 but without count_only, and with finalised_ind placed after
    /// in_time_ind; the status date and time come from a_dt_ocome_date and a_dt_ocome_time.
    /// </summary>
    [
        Sybase.PowerBuilder.PBFunction("uf_upd_sr_requests_3", PBModifier.None, (PBFunctionType)4)]
    public virtual
        PBLong uf_upd_sr_requests_3
        (PBLong a_req_id,
         PBString a_status,
         PBDateTime a_dt_ocome_date,
         PBDateTime a_dt_ocome_time,
         PBString a_esc,
         PBString a_intime,
         PBString a_final,
         PBInt a_taken,
         PBInt a_over,
         PBInt a_under)
    {
        PBLong ll_rows = PBLong.DefaultValue;
        // AutoCommit off holds the update until the explicit Commit below.
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
        nint rtthis_obj = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        // Eleven fragments surround ten values; unlike uf_upd_sr_requests_8 the WHERE clause has
        // no parentheses and the text ends in a single space.
        string[] status_update_sql = new string[] {
                                                      "update sr_requests    SET status_code = ",
                                                      ",   status_date = ",
                                                      ",   status_time = ",
                                                      ",   escalated_ind = ",
                                                      ",   in_time_ind = ",
                                                      ",   finalised_ind = ",
                                                      ",   taken_hrs = ",
                                                      ",   over_hrs = ",
                                                      ",   under_hrs = ",
                                                      "    WHERE request_id = ",
                                                      " "};
        // a_final sits sixth to match finalised_ind's place in this SET list; moving it without
        // moving the column text would write the flag into a different column.
        Sybase.PowerBuilder.IPBValue[] status_update_sql_inputs = new Sybase.PowerBuilder.IPBValue[] {
                                                                                                   a_status,
                                                                                                   a_dt_ocome_date,
                                                                                                   a_dt_ocome_time,
                                                                                                   a_esc,
                                                                                                   a_intime,
                                                                                                   a_final,
                                                                                                   a_taken,
                                                                                                   a_over,
                                                                                                   a_under,
                                                                                                   a_req_id};
        Sybase.PowerBuilder.DB.DBStatement status_update_statement = new Sybase.PowerBuilder.DB.DBStatement(status_update_sql, status_update_sql_inputs);
        Sybase.PowerBuilder.IPBValue[] status_update_inputs = new Sybase.PowerBuilder.IPBValue[] {
                                                                                           a_status,
                                                                                           a_dt_ocome_date,
                                                                                           a_dt_ocome_time,
                                                                                           a_esc,
                                                                                           a_intime,
                                                                                           a_final,
                                                                                           a_taken,
                                                                                           a_over,
                                                                                           a_under,
                                                                                           a_req_id};
        // Runs the update on the shared SQLCA; the outcome is read from SQLCode on the next line.
        Sybase.PowerBuilder.DB.PBSQL.Update(rtthis_obj, status_update_statement, status_update_inputs, c__traveller.GetCurrentApplication().sqlca);
        // Saved before Commit, since Commit sets SQLCode again on the same SQLCA.
        ll_rows = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // Commits even when the update failed or matched no row.
        Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        // Only a successful update (0) lets the commit's code replace it, so the first nonzero
        // code is returned.
        if (ll_rows == new PBLong(0))
            ll_rows = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // Restores AutoCommit to true on the shared SQLCA.
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        return ll_rows;
    }

    /// <summary>
    /// Stores a_next_id as next_action_id in sr_parameters and commits; the statement has no WHERE
    /// clause, so every row of sr_parameters receives the value.
    /// </summary>
    [
        Sybase.PowerBuilder.PBFunction("uf_upd_sr_parameters_2", PBModifier.None, (PBFunctionType)4)]
    public virtual
        PBLong uf_upd_sr_parameters_2
        (PBLong a_next_id)
    {
        PBLong ll_rows = PBLong.DefaultValue;
        // AutoCommit off holds the update until the Commit below.
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
        nint rtthis_obj = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        // Two fragments surround the single bound value.
        string[] next_action_id_update_sql = new string[] {
                                                      "update sr_parameters    SET next_action_id = ",
                                                      " "};
        Sybase.PowerBuilder.IPBValue[] next_action_id_update_sql_inputs = new Sybase.PowerBuilder.IPBValue[] {a_next_id};
        Sybase.PowerBuilder.DB.DBStatement next_action_id_update_statement = new Sybase.PowerBuilder.DB.DBStatement(next_action_id_update_sql, next_action_id_update_sql_inputs);
        Sybase.PowerBuilder.IPBValue[] next_action_id_update_inputs = new Sybase.PowerBuilder.IPBValue[] {a_next_id};
        // Runs the update on the shared SQLCA; its result is read only through SQLCode.
        Sybase.PowerBuilder.DB.PBSQL.Update(rtthis_obj, next_action_id_update_statement, next_action_id_update_inputs, c__traveller.GetCurrentApplication().sqlca);
        // Read before Commit, which sets SQLCode again on the same SQLCA.
        ll_rows = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        // As in the other methods, the caller receives the commit's SQLCode only when the update
        // succeeded.
        if (ll_rows == new PBLong(0))
            ll_rows = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // Restores AutoCommit to true before returning.
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        return ll_rows;
    }


}
