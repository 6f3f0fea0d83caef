/*
 * Returns every row of the sr_actn_reqd_code table as a list of action-required detail objects,
 * but only after the caller's user id and password pass a login check. The credentials go to
 * f_check_login first. When it reports failure, its status code and message are copied onto the
 * otherwise empty list and no query runs. When it succeeds, a cursor over the table is opened on
 * the application's sqlca transaction, and each fetched row is copied field by field into one
 * reused details object whose clone is appended to the list. In either branch, the login message
 * then decides whether PBSQL.Stop is called on sqlca before the list is returned.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
#pragma warning disable 109

    // Group Name: 'ws_elrilin_admin'
    public partial class c__ws_elrilin_admin : PBNonVisualObject {
        // Function Name: 'ws_get_action_required_all'
        // PB Return Type: 'CLASS__ACTION_REQD_LIST
        [PBFunctionAttribute("ws_get_action_required_all", PBModifier.UNKNOWN, PBFunctionType.FUNCTION_GLOBAL)]
        public virtual c__action_reqd_list ws_get_action_required_all(PBString user_id, PBString password) {
            // Counts the rows accepted so far. It starts at the PBLong default and goes up by one
            // before each append, so it is also the size handed to Extend when a row is stored.
            PBLong count = PBLong.DefaultValue;
            // Holds the status from the login check. It reaches the result only when validation
            // fails.
            PBLong ll_status_code = PBLong.DefaultValue;
            // Receives the position of "database" within the login message near the end of the
            // method; zero means the word is absent.
            PBLong ll_pos = PBLong.DefaultValue;
            // These threshold locals, and the escN_over_days and escN_over_hrs pairs further down,
            // are declared PBLong and fetched as INT_TYPE columns. All other row values are
            // strings.
            PBLong if_over_days = PBLong.DefaultValue;
            PBLong if_over_hrs = PBLong.DefaultValue;
            PBLong if_under_days = PBLong.DefaultValue;
            PBLong if_under_hrs = PBLong.DefaultValue;
            PBLong esc2_over_days = PBLong.DefaultValue;
            PBLong esc2_over_hrs = PBLong.DefaultValue;
            PBLong esc3_over_days = PBLong.DefaultValue;
            PBLong esc3_over_hrs = PBLong.DefaultValue;
            PBLong esc4_over_days = PBLong.DefaultValue;
            PBLong esc4_over_hrs = PBLong.DefaultValue;
            PBLong esc5_over_days = PBLong.DefaultValue;
            PBLong esc5_over_hrs = PBLong.DefaultValue;
            // Each string local from here down matches one selected column by name. Together with
            // the PBLong locals above, they form the buffer for a single row and are reused for
            // every row.
            PBString service_code = PBString.DefaultValue;
            PBString request_code = PBString.DefaultValue;
            PBString function_code = PBString.DefaultValue;
            PBString assign_code = PBString.DefaultValue;
            PBString assign_name = PBString.DefaultValue;
            PBString escalation_ind = PBString.DefaultValue;
            PBString priority_code = PBString.DefaultValue;
            PBString action_format = PBString.DefaultValue;
            PBString active_ind = PBString.DefaultValue;
            PBString ls_message = PBString.DefaultValue;
            PBString over_act_off = PBString.DefaultValue;
            PBString over_res_off = PBString.DefaultValue;
            PBString over_sup_off = PBString.DefaultValue;
            PBString over_inp_off = PBString.DefaultValue;
            PBString over_oth_off = PBString.DefaultValue;
            PBString under_act_off = PBString.DefaultValue;
            PBString under_res_off = PBString.DefaultValue;
            PBString under_sup_off = PBString.DefaultValue;
            PBString under_inp_off = PBString.DefaultValue;
            PBString under_oth_off = PBString.DefaultValue;
            PBString atime_act_off = PBString.DefaultValue;
            PBString atime_res_off = PBString.DefaultValue;
            PBString atime_sup_off = PBString.DefaultValue;
            PBString atime_inp_off = PBString.DefaultValue;
            PBString atime_oth_off = PBString.DefaultValue;
            PBString over_log = PBString.DefaultValue;
            PBString under_log = PBString.DefaultValue;
            PBString atime_log = PBString.DefaultValue;
            // Escalation level 1 has only these two priority values. Levels 2 to 5 each declare
            // five *_off strings, a log value, an esc_ind value, a days/hours pair and two
            // priority values.
            PBString esc1_up_priority = PBString.DefaultValue;
            PBString esc1_priority = PBString.DefaultValue;
            PBString esc2_act_off = PBString.DefaultValue;
            PBString esc2_res_off = PBString.DefaultValue;
            PBString esc2_sup_off = PBString.DefaultValue;
            PBString esc2_inp_off = PBString.DefaultValue;
            PBString esc2_oth_off = PBString.DefaultValue;
            PBString esc2_log = PBString.DefaultValue;
            PBString esc2_esc_ind = PBString.DefaultValue;
            PBString esc2_up_priority = PBString.DefaultValue;
            PBString esc2_priority = PBString.DefaultValue;
            PBString esc3_act_off = PBString.DefaultValue;
            PBString esc3_res_off = PBString.DefaultValue;
            PBString esc3_sup_off = PBString.DefaultValue;
            PBString esc3_inp_off = PBString.DefaultValue;
            PBString esc3_oth_off = PBString.DefaultValue;
            PBString esc3_log = PBString.DefaultValue;
            PBString esc3_esc_ind = PBString.DefaultValue;
            PBString esc3_up_priority = PBString.DefaultValue;
            PBString esc3_priority = PBString.DefaultValue;
            PBString esc4_act_off = PBString.DefaultValue;
            PBString esc4_res_off = PBString.DefaultValue;
            PBString esc4_sup_off = PBString.DefaultValue;
            PBString esc4_inp_off = PBString.DefaultValue;
            PBString esc4_oth_off = PBString.DefaultValue;
            PBString esc4_log = PBString.DefaultValue;
            PBString esc4_esc_ind = PBString.DefaultValue;
            PBString esc4_up_priority = PBString.DefaultValue;
            PBString esc4_priority = PBString.DefaultValue;
            PBString esc5_act_off = PBString.DefaultValue;
            PBString esc5_res_off = PBString.DefaultValue;
            PBString esc5_sup_off = PBString.DefaultValue;
            PBString esc5_inp_off = PBString.DefaultValue;
            PBString esc5_oth_off = PBString.DefaultValue;
            PBString esc5_log = PBString.DefaultValue;
            PBString esc5_esc_ind = PBString.DefaultValue;
            PBString esc5_up_priority = PBString.DefaultValue;
            PBString esc5_priority = PBString.DefaultValue;
            // allow_man_ind is the last selected column and the last slot of the fetch buffer.
            PBString allow_man_ind = PBString.DefaultValue;
            // True when f_check_login accepted the credentials. It chooses between the error
            // branch and the query branch.
            PBBoolean lb_validate = PBBoolean.DefaultValue;
            // This is the list returned to the caller in both branches. It is created up front so
            // the failure branch can put status and message on it without touching the database.
            c__action_reqd_list ls_action_req_list = (c__action_reqd_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_reqd_list));
            // A single details object reused for every fetched row. It goes through PBClone before
            // each append, rather than being stored directly, because the next row reassigns its
            // fields.
            c__action_reqd_details ls_action_req = (c__action_reqd_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_reqd_details));
            // The instance created here is replaced straight away by the cloned login result
            // below.
            c__login_result ls_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
            // Stays null in the failure branch, where no cursor is declared, opened or closed.
            DBCursor rt_action_required_hdr = null;
            // The credentials are checked once per call. The cloned result's validated flag,
            // ws_status and ws_message are copied into locals, which feed the branch below and the
            // final message check.
            ls_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
            lb_validate = ls_result.validated;
            ll_status_code = ls_result.ws_status;
            ls_message = ls_result.ws_message;
            // When validation fails, the list carries only the login check's status and message
            // and has no detail rows.
            if ((bool)(lb_validate == new PBBoolean(false))) {
                // ws_status and ws_message on the list are assigned only in this branch. In the
                // query branch they keep whatever values the new list instance starts with.
                ls_action_req_list.ws_status = ll_status_code;
                ls_action_req_list.ws_message = ls_message;
            } else {
                // The cursor selects a fixed column list from sr_actn_reqd_code with no WHERE or
                // ORDER BY, so all rows come back in the order the database returns them. The 80
                // columns in this text must match the fetch_values array, the data type array and
                // the index casts below, position for position. esc5_log and esc5_esc_ind appear
                // both before and after the esc5 days/hours pair, and that repetition is mirrored
                // in all three places.
                rt_action_required_hdr = new DBCursor("__DBVARPrefix_c1", new string[] {"select service_code,   request_code,   function_code,   assign_code,   assign_name,   escalation_ind,   priority_code,   action_format,   active_ind,   if_over_days,   if_over_hrs,   if_under_days,   if_under_hrs,   over_act_off,   over_res_off,   over_sup_off,   over_inp_off,   over_oth_off,   under_act_off,   under_res_off,   under_sup_off,   under_inp_off,   under_oth_off,   atime_act_off,   atime_res_off,   atime_sup_off,   atime_inp_off,   atime_oth_off,   over_log,   under_log,   atime_log,   esc1_up_priority,   esc1_priority,   esc2_act_off,   esc2_res_off,   esc2_sup_off,   esc2_inp_off,   esc2_oth_off,   esc2_log,   esc2_esc_ind,   esc2_over_days,   esc2_over_hrs,   esc2_up_priority,   esc2_priority,   esc3_act_off,   esc3_res_off,   esc3_sup_off,   esc3_inp_off,   esc3_oth_off,   esc3_log,   esc3_esc_ind,   esc3_over_days,   esc3_over_hrs,   esc3_up_priority,   esc3_priority,   esc4_act_off,   esc4_res_off,   esc4_sup_off,   esc4_inp_off,   esc4_oth_off,   esc4_log,   esc4_esc_ind,   esc4_over_days,   esc4_over_hrs,   esc4_up_priority,   esc4_priority,   esc5_act_off,   esc5_res_off,   esc5_sup_off,   esc5_inp_off,   esc5_oth_off,   esc5_log,   esc5_esc_ind,   esc5_over_days,   esc5_over_hrs,   esc5_log,   esc5_esc_ind,   esc5_up_priority,   esc5_priority,   allow_man_ind       from sr_actn_reqd_code "}, null, c__traveller.GetCurrentApplication().sqlca);
                // When the first construction yields null, the declaration is tried again with
                // identical SQL and the same sqlca.
                if (rt_action_required_hdr == null) {
                    rt_action_required_hdr = new DBCursor("__DBVARPrefix_c1", new string[] {"select service_code,   request_code,   function_code,   assign_code,   assign_name,   escalation_ind,   priority_code,   action_format,   active_ind,   if_over_days,   if_over_hrs,   if_under_days,   if_under_hrs,   over_act_off,   over_res_off,   over_sup_off,   over_inp_off,   over_oth_off,   under_act_off,   under_res_off,   under_sup_off,   under_inp_off,   under_oth_off,   atime_act_off,   atime_res_off,   atime_sup_off,   atime_inp_off,   atime_oth_off,   over_log,   under_log,   atime_log,   esc1_up_priority,   esc1_priority,   esc2_act_off,   esc2_res_off,   esc2_sup_off,   esc2_inp_off,   esc2_oth_off,   esc2_log,   esc2_esc_ind,   esc2_over_days,   esc2_over_hrs,   esc2_up_priority,   esc2_priority,   esc3_act_off,   esc3_res_off,   esc3_sup_off,   esc3_inp_off,   esc3_oth_off,   esc3_log,   esc3_esc_ind,   esc3_over_days,   esc3_over_hrs,   esc3_up_priority,   esc3_priority,   esc4_act_off,   esc4_res_off,   esc4_sup_off,   esc4_inp_off,   esc4_oth_off,   esc4_log,   esc4_esc_ind,   esc4_over_days,   esc4_over_hrs,   esc4_up_priority,   esc4_priority,   esc5_act_off,   esc5_res_off,   esc5_sup_off,   esc5_inp_off,   esc5_oth_off,   esc5_log,   esc5_esc_ind,   esc5_over_days,   esc5_over_hrs,   esc5_log,   esc5_esc_ind,   esc5_up_priority,   esc5_priority,   allow_man_ind       from sr_actn_reqd_code "}, null, c__traveller.GetCurrentApplication().sqlca);
                }
                // The result of the open is not checked before fetching begins. From here on, the
                // loop relies only on sqlca.SQLCode after each fetch.
                PBSQL.Open(PBSession.CurrentSession.rtthis, rt_action_required_hdr);
                // Each pass fetches one row. The loop leaves only through the break below, once a
                // fetch sets sqlca.SQLCode to something other than 0, such as 100 at end of data
                // or -1 on error.
                while (true) {
                    // The current locals are packed into this array as the fetch targets. Its 80
                    // slots line up with the 80 selected columns and with the 80 entries of the
                    // type array passed to Fetch.
                    IPBValue[] fetch_values = new IPBValue[] {
                        service_code, request_code, function_code, assign_code, assign_name, escalation_ind, priority_code, action_format, active_ind, if_over_days,
                        if_over_hrs, if_under_days, if_under_hrs, over_act_off, over_res_off, over_sup_off, over_inp_off, over_oth_off, under_act_off, under_res_off,
                        under_sup_off, under_inp_off, under_oth_off, atime_act_off, atime_res_off, atime_sup_off, atime_inp_off, atime_oth_off, over_log, under_log,
                        atime_log, esc1_up_priority, esc1_priority, esc2_act_off, esc2_res_off, esc2_sup_off, esc2_inp_off, esc2_oth_off, esc2_log, esc2_esc_ind,
                        esc2_over_days, esc2_over_hrs, esc2_up_priority, esc2_priority, esc3_act_off, esc3_res_off, esc3_sup_off, esc3_inp_off, esc3_oth_off, esc3_log,
                        esc3_esc_ind, esc3_over_days, esc3_over_hrs, esc3_up_priority, esc3_priority, esc4_act_off, esc4_res_off, esc4_sup_off, esc4_inp_off, esc4_oth_off,
                        esc4_log, esc4_esc_ind, esc4_over_days, esc4_over_hrs, esc4_up_priority, esc4_priority, esc5_act_off, esc5_res_off, esc5_sup_off, esc5_inp_off,
                        esc5_oth_off, esc5_log, esc5_esc_ind, esc5_over_days, esc5_over_hrs, esc5_log, esc5_esc_ind, esc5_up_priority, esc5_priority, allow_man_ind};
                    // Each DBOutputVarInfo(false) and each PBDataType entry describes one column
                    // in select order. INT_TYPE sits at positions 9 to 12, 40 and 41, 51 and 52,
                    // 62 and 63, and 73 and 74, exactly the slots cast to PBLong below. Adding or
                    // moving a column therefore means editing the SQL, both arrays and the casts
                    // together.
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, rt_action_required_hdr, new DBStatement(new DBOutputVarInfo[] {
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.NEXT), new PBDataType[] {
                        PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.INT_TYPE,
                        PBDataType.INT_TYPE, PBDataType.INT_TYPE, PBDataType.INT_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE,
                        PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE,
                        PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE,
                        PBDataType.INT_TYPE, PBDataType.INT_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE,
                        PBDataType.STRING_TYPE, PBDataType.INT_TYPE, PBDataType.INT_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE,
                        PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.INT_TYPE, PBDataType.INT_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE,
                        PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.INT_TYPE, PBDataType.INT_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE, PBDataType.STRING_TYPE}, fetch_values);
                    // After Fetch, each local is reassigned from its own slot of the array. The
                    // indices follow the select order exactly.
                    service_code = (PBString)fetch_values[0];
                    request_code = (PBString)fetch_values[1];
                    function_code = (PBString)fetch_values[2];
                    assign_code = (PBString)fetch_values[3];
                    assign_name = (PBString)fetch_values[4];
                    escalation_ind = (PBString)fetch_values[5];
                    priority_code = (PBString)fetch_values[6];
                    action_format = (PBString)fetch_values[7];
                    active_ind = (PBString)fetch_values[8];
                    // Slots 9 to 12 hold the four integer thresholds near the start of the row.
                    // They are cast to PBLong, to match their INT_TYPE entries.
                    if_over_days = (PBLong)fetch_values[9];
                    if_over_hrs = (PBLong)fetch_values[10];
                    if_under_days = (PBLong)fetch_values[11];
                    if_under_hrs = (PBLong)fetch_values[12];
                    over_act_off = (PBString)fetch_values[13];
                    over_res_off = (PBString)fetch_values[14];
                    over_sup_off = (PBString)fetch_values[15];
                    over_inp_off = (PBString)fetch_values[16];
                    over_oth_off = (PBString)fetch_values[17];
                    under_act_off = (PBString)fetch_values[18];
                    under_res_off = (PBString)fetch_values[19];
                    under_sup_off = (PBString)fetch_values[20];
                    under_inp_off = (PBString)fetch_values[21];
                    under_oth_off = (PBString)fetch_values[22];
                    atime_act_off = (PBString)fetch_values[23];
                    atime_res_off = (PBString)fetch_values[24];
                    atime_sup_off = (PBString)fetch_values[25];
                    atime_inp_off = (PBString)fetch_values[26];
                    atime_oth_off = (PBString)fetch_values[27];
                    over_log = (PBString)fetch_values[28];
                    under_log = (PBString)fetch_values[29];
                    atime_log = (PBString)fetch_values[30];
                    // Slots 31 and 32 are the two escalation level 1 values. Each later level
                    // starts where the previous one ends: level 2 at slot 33, level 3 at 44, level
                    // 4 at 55 and level 5 at 66.
                    esc1_up_priority = (PBString)fetch_values[31];
                    esc1_priority = (PBString)fetch_values[32];
                    esc2_act_off = (PBString)fetch_values[33];
                    esc2_res_off = (PBString)fetch_values[34];
                    esc2_sup_off = (PBString)fetch_values[35];
                    esc2_inp_off = (PBString)fetch_values[36];
                    esc2_oth_off = (PBString)fetch_values[37];
                    esc2_log = (PBString)fetch_values[38];
                    esc2_esc_ind = (PBString)fetch_values[39];
                    esc2_over_days = (PBLong)fetch_values[40];
                    esc2_over_hrs = (PBLong)fetch_values[41];
                    esc2_up_priority = (PBString)fetch_values[42];
                    esc2_priority = (PBString)fetch_values[43];
                    esc3_act_off = (PBString)fetch_values[44];
                    esc3_res_off = (PBString)fetch_values[45];
                    esc3_sup_off = (PBString)fetch_values[46];
                    esc3_inp_off = (PBString)fetch_values[47];
                    esc3_oth_off = (PBString)fetch_values[48];
                    esc3_log = (PBString)fetch_values[49];
                    esc3_esc_ind = (PBString)fetch_values[50];
                    esc3_over_days = (PBLong)fetch_values[51];
                    esc3_over_hrs = (PBLong)fetch_values[52];
                    esc3_up_priority = (PBString)fetch_values[53];
                    esc3_priority = (PBString)fetch_values[54];
                    esc4_act_off = (PBString)fetch_values[55];
                    esc4_res_off = (PBString)fetch_values[56];
                    esc4_sup_off = (PBString)fetch_values[57];
                    esc4_inp_off = (PBString)fetch_values[58];
                    esc4_oth_off = (PBString)fetch_values[59];
                    esc4_log = (PBString)fetch_values[60];
                    esc4_esc_ind = (PBString)fetch_values[61];
                    esc4_over_days = (PBLong)fetch_values[62];
                    esc4_over_hrs = (PBLong)fetch_values[63];
                    esc4_up_priority = (PBString)fetch_values[64];
                    esc4_priority = (PBString)fetch_values[65];
                    esc5_act_off = (PBString)fetch_values[66];
                    esc5_res_off = (PBString)fetch_values[67];
                    esc5_sup_off = (PBString)fetch_values[68];
                    esc5_inp_off = (PBString)fetch_values[69];
                    esc5_oth_off = (PBString)fetch_values[70];
                    esc5_log = (PBString)fetch_values[71];
                    esc5_esc_ind = (PBString)fetch_values[72];
                    // Slots 73 and 74 are the level 5 days/hours pair, matching the INT_TYPE
                    // entries at those positions.
                    esc5_over_days = (PBLong)fetch_values[73];
                    esc5_over_hrs = (PBLong)fetch_values[74];
                    // Slots 75 and 76 hold the repeated esc5_log and esc5_esc_ind columns. They
                    // reassign the same locals already filled from slots 71 and 72 in this pass.
                    esc5_log = (PBString)fetch_values[75];
                    esc5_esc_ind = (PBString)fetch_values[76];
                    esc5_up_priority = (PBString)fetch_values[77];
                    esc5_priority = (PBString)fetch_values[78];
                    allow_man_ind = (PBString)fetch_values[79];
                    // A row is recorded only when the fetch succeeded. A non-zero SQLCode skips
                    // the copy, so end of data or an error adds nothing to the list.
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))) {
                        // Incremented before the append. Starting from an empty list, the first
                        // accepted row makes count 1 and the second makes it 2; that value is
                        // passed to Extend.
                        count++;
                        // Each fetched value is copied onto the shared details object by matching
                        // field name. Here over_sup_off is set before over_res_off, the reverse of
                        // the fetch order; this has no effect because each value goes to its own
                        // field.
                        ls_action_req.service_code = service_code;
                        ls_action_req.request_code = request_code;
                        ls_action_req.function_code = function_code;
                        ls_action_req.assign_code = assign_code;
                        ls_action_req.assign_name = assign_name;
                        ls_action_req.escalation_ind = escalation_ind;
                        ls_action_req.priority_code = priority_code;
                        ls_action_req.action_format = action_format;
                        ls_action_req.active_ind = active_ind;
                        // The four threshold values are copied as PBLong, as fetched.
                        ls_action_req.if_over_days = if_over_days;
                        ls_action_req.if_over_hrs = if_over_hrs;
                        ls_action_req.if_under_days = if_under_days;
                        ls_action_req.if_under_hrs = if_under_hrs;
                        ls_action_req.over_act_off = over_act_off;
                        ls_action_req.over_sup_off = over_sup_off;
                        ls_action_req.over_res_off = over_res_off;
                        ls_action_req.over_inp_off = over_inp_off;
                        ls_action_req.over_oth_off = over_oth_off;
                        ls_action_req.under_act_off = under_act_off;
                        ls_action_req.under_res_off = under_res_off;
                        ls_action_req.under_sup_off = under_sup_off;
                        ls_action_req.under_inp_off = under_inp_off;
                        ls_action_req.under_oth_off = under_oth_off;
                        ls_action_req.atime_act_off = atime_act_off;
                        ls_action_req.atime_res_off = atime_res_off;
                        ls_action_req.atime_sup_off = atime_sup_off;
                        ls_action_req.atime_inp_off = atime_inp_off;
                        ls_action_req.atime_oth_off = atime_oth_off;
                        ls_action_req.over_log = over_log;
                        ls_action_req.under_log = under_log;
                        ls_action_req.atime_log = atime_log;
                        // Escalation level 1 supplies only its two priority values. Levels 2 to 5
                        // then follow with the same eleven-field pattern each.
                        ls_action_req.esc1_up_priority = esc1_up_priority;
                        ls_action_req.esc1_priority = esc1_priority;
                        ls_action_req.esc2_act_off = esc2_act_off;
                        ls_action_req.esc2_res_off = esc2_res_off;
                        ls_action_req.esc2_sup_off = esc2_sup_off;
                        ls_action_req.esc2_inp_off = esc2_inp_off;
                        ls_action_req.esc2_oth_off = esc2_oth_off;
                        ls_action_req.esc2_log = esc2_log;
                        ls_action_req.esc2_esc_ind = esc2_esc_ind;
                        ls_action_req.esc2_over_days = esc2_over_days;
                        ls_action_req.esc2_over_hrs = esc2_over_hrs;
                        ls_action_req.esc2_up_priority = esc2_up_priority;
                        ls_action_req.esc2_priority = esc2_priority;
                        ls_action_req.esc3_act_off = esc3_act_off;
                        ls_action_req.esc3_res_off = esc3_res_off;
                        ls_action_req.esc3_sup_off = esc3_sup_off;
                        ls_action_req.esc3_inp_off = esc3_inp_off;
                        ls_action_req.esc3_oth_off = esc3_oth_off;
                        ls_action_req.esc3_log = esc3_log;
                        ls_action_req.esc3_esc_ind = esc3_esc_ind;
                        ls_action_req.esc3_over_days = esc3_over_days;
                        ls_action_req.esc3_over_hrs = esc3_over_hrs;
                        ls_action_req.esc3_up_priority = esc3_up_priority;
                        ls_action_req.esc3_priority = esc3_priority;
                        ls_action_req.esc4_act_off = esc4_act_off;
                        ls_action_req.esc4_res_off = esc4_res_off;
                        ls_action_req.esc4_sup_off = esc4_sup_off;
                        ls_action_req.esc4_inp_off = esc4_inp_off;
                        ls_action_req.esc4_oth_off = esc4_oth_off;
                        ls_action_req.esc4_log = esc4_log;
                        ls_action_req.esc4_esc_ind = esc4_esc_ind;
                        ls_action_req.esc4_over_days = esc4_over_days;
                        ls_action_req.esc4_over_hrs = esc4_over_hrs;
                        ls_action_req.esc4_up_priority = esc4_up_priority;
                        ls_action_req.esc4_priority = esc4_priority;
                        ls_action_req.esc5_act_off = esc5_act_off;
                        ls_action_req.esc5_res_off = esc5_res_off;
                        ls_action_req.esc5_sup_off = esc5_sup_off;
                        ls_action_req.esc5_inp_off = esc5_inp_off;
                        ls_action_req.esc5_oth_off = esc5_oth_off;
                        ls_action_req.esc5_log = esc5_log;
                        ls_action_req.esc5_esc_ind = esc5_esc_ind;
                        ls_action_req.esc5_over_days = esc5_over_days;
                        ls_action_req.esc5_over_hrs = esc5_over_hrs;
                        ls_action_req.esc5_up_priority = esc5_up_priority;
                        ls_action_req.esc5_priority = esc5_priority;
                        // allow_man_ind completes the copy for this row. The esc5_log and
                        // esc5_esc_ind values assigned above are the ones read from slots 75 and
                        // 76.
                        ls_action_req.allow_man_ind = allow_man_ind;
                        // The value returned by Extend((int)count) is used as the index of the new
                        // element. What gets stored there is a PBClone of the details object, not
                        // the shared instance that the next row will overwrite.
                        ls_action_req_list.action_reqd_det[ls_action_req_list.action_reqd_det.Extend((int)count)] = (c__action_reqd_details)PBSystemFunctions.PBClone(ls_action_req);
                    }
                    // This test is separate from the one above, so a successful row is stored
                    // before the loop decides whether to continue. With three rows in the table,
                    // three passes store rows and the fourth fetch ends the loop with count at 3.
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0))) {
                        break;
                    }
                }
                // The cursor is closed only in the query branch, after the loop has ended.
                PBSQL.Close(PBSession.CurrentSession.rtthis, rt_action_required_hdr);
            }
            // Runs in both branches and reads the message from the login check, not any status
            // from the query. Pos gives 0 when "database" is absent and the one-based start
            // position otherwise. A message beginning with "database" gives 1; one without the
            // word gives 0.
            ll_pos = PBSystemFunctions.Pos(ls_message, new PBString("database"));
            if ((bool)(ll_pos == new PBInt(0))) {
                // PBSQL.Stop is applied to the application-wide sqlca, the same transaction the
                // cursor used. It runs only when "database" does not appear in the login message.
                PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
            // The same list object is returned in both cases. After a failed login it has the
            // login status and message but no rows; after a successful one it holds one cloned
            // details element per successfully fetched row.
            return ls_action_req_list;
        }
    }

