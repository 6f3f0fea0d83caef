/*
 * Writes request address rows and chunked instruction text to the database, runs the request
 * creation steps, and lists active service and request type names. createrequest resets ib_db_save
 * to true, loads and validates the input, then runs the settings, NAS and save steps, and reads
 * ib_db_save to pick a success or an error result. The shown of_set_inst_text clears that flag
 * when an insert fails. servicelist sets ib_db_connection so that a later requestlist on the same
 * instance skips transaction setup. Both list methods walk a cursor and append each fetched name
 * to service_name until SQLCode turns nonzero.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

using System;
using System.Web.Services;

public partial class c__n_elrilin_addrequest : PBNonVisualObject
{
    /// <summary>
    /// Inserts one sr_req_addrs row in its own explicit transaction, committing on success and
    /// rolling back otherwise; it does not touch ib_db_save, so a failed insert is visible only
    /// through the rollback.
    /// </summary>
    [PBFunction("of_write_req_addr", PBModifier.Private, PBFunctionType.Subroutine)]
    private void of_write_req_addr(PBLong a_req_id, PBLong a_addr_id, PBString a_type, PBString a_class, PBString a_desc)
    {
        var l_req_id = PBLong.DefaultValue;
        var l_addr_id = PBLong.DefaultValue;
        var ls_type = PBString.DefaultValue;
        var ls_class = PBString.DefaultValue;
        var ls_desc = PBString.DefaultValue;
        l_req_id = a_req_id;
        l_addr_id = a_addr_id;
        ls_type = a_type;
        ls_class = a_class;
        ls_desc = a_desc;
        // AutoCommit is switched off so the insert stays open until the explicit Commit or
        // Rollback below.
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
        IntPtr T = PBSession.CurrentSession.rtthis;
        // The literal fragments surround the bound values, so there is one more fragment than
        // there are values.
        var l_insert_stmt = new DBStatement(new string[] { "insert INTO sr_req_addrs    (request_id,   address_id,   address_type,   address_class,   addr_description)   VALUES (", ",   ", ",   ", ",   ", ",   ", ")" }, new IPBValue[] { l_req_id, l_addr_id, ls_type, ls_class, ls_desc });
        PBSQL.Insert(T, l_insert_stmt, new IPBValue[] { l_req_id, l_addr_id, ls_type, ls_class, ls_desc }, c__traveller.GetCurrentApplication().sqlca);
        // Only SQLCode 0 commits; any other code, such as -1 for an error, rolls the insert back.
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
        {
            PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        else
        {
            PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        // AutoCommit is set back to true unconditionally, not to whatever it was before the call.
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
    }

    /// <summary>
    /// Splits the trimmed text into parts of at most 250 characters and inserts each as an
    /// sr_req_inst_texts row numbered from 1; no commit or rollback is issued here, so the rows
    /// follow the caller's transaction.
    /// </summary>
    [PBFunction("of_set_inst_text", PBModifier.Private, PBFunctionType.Subroutine)]
    private void of_set_inst_text(PBLong a_req_id, PBString a_text)
    {
        var la_ll_insert = PBLong.DefaultValue;
        var l_req_id = PBLong.DefaultValue;
        var ll_len = PBInt.DefaultValue;
        var ll_part_no = PBInt.DefaultValue;
        var ll_start = PBInt.DefaultValue;
        var ll_num_chars = PBInt.DefaultValue;
        var ls_text = PBString.DefaultValue;
        var ls_word = PBString.DefaultValue;
        var ls_chunk = PBString.DefaultValue;
        var lc_all_chars = PBString.DefaultValue;
        ls_text = a_text;
        l_req_id = a_req_id;
        // Both the chunking and the length use the trimmed text, so leading and trailing spaces
        // are never stored.
        lc_all_chars = PBSystemFunctions.Trim(ls_text);
        ll_len = (PBInt)PBSystemFunctions.Len(lc_all_chars);
        // Null, empty or all-space text writes no rows and leaves ib_db_save unchanged.
        if (ll_len < new PBInt(1) || PBSystemFunctions.IsNull(ls_text))
        {
            return;
        }
        ll_part_no = new PBInt(0);
        ll_start = new PBInt(1);
        ls_word = new PBString("Y");
        while (ls_word == new PBString("Y"))
        {
            // ll_start + 249 is the last position a full 250-character part would reach; for 600
            // characters the parts start at 1, 251 and 501, and the third takes 600 - 501 + 1 =
            // 100 characters and ends the loop.
            ll_num_chars = ll_start + new PBInt(249);
            if (ll_num_chars >= ll_len)
            {
                // A text of exactly 250 characters gives 1 + 249 = 250 >= 250, so it is written as
                // a single part and the loop stops.
                ll_num_chars = ll_len - ll_start + new PBInt(1);
                ls_word = new PBString("N");
            }
            else
            {
                ll_num_chars = new PBInt(250);
            }
            ls_chunk = PBSystemFunctions.Mid(lc_all_chars, ll_start, ll_num_chars);
            ll_part_no = ll_part_no + new PBInt(1);
            ll_start = ll_start + ll_num_chars;
            IntPtr T = PBSession.CurrentSession.rtthis;
            var l_insert_stmt = new DBStatement(new string[] { "insert INTO sr_req_inst_texts    (request_id,   part_no,   part_text)   VALUES (", ",   ", ",   ", ")" }, new IPBValue[] { l_req_id, ll_part_no, ls_chunk });
            PBSQL.Insert(T, l_insert_stmt, new IPBValue[] { l_req_id, ll_part_no, ls_chunk }, c__traveller.GetCurrentApplication().sqlca);
            la_ll_insert = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // A failed part clears ib_db_save, but the loop still inserts the remaining parts.
            if (la_ll_insert != new PBInt(0))
            {
                ib_db_save = new PBBoolean(false);
            }
        }
    }

    [PBFunction("createrequest", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__request_creation createrequest(c__request_input st_inp_req)
    {
        var l_req_id = PBLong.DefaultValue;
        c__request_creation st_req_creation = (c__request_creation)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__request_creation));
        // Runs before anything else so the transaction used by the later steps is ready.
        of_setup_prop_trans();
        // Reset to true here so that only failures raised during this call decide the outcome.
        ib_db_save = new PBBoolean(true);
        of_load_input(st_inp_req);
        // On validation failure the result carries request_id 0, status -1 and the validation
        // text, and proptransobj is stopped before the early return, as on the normal path.
        if (of_check_basics() == new PBBoolean(false))
        {
            st_req_creation.request_id = new PBInt(0);
            st_req_creation.ws_status = new PBInt(-1);
            st_req_creation.ws_message = new PBString("CRM data validation/check failed - ") + errormessage;
            PBSQL.Stop(PBSession.CurrentSession.rtthis, proptransobj);
            return st_req_creation;
        }
        // Settings, NAS processing and the save run in this order, and any of them can clear
        // ib_db_save.
        of_get_settings();
        of_process_nas();
        of_save_request(il_req_id);
        // The request id and the SMS and email details are reported only when no step cleared
        // ib_db_save.
        if (ib_db_save == new PBBoolean(true))
        {
            l_req_id = il_req_id;
            st_req_creation.request_id = l_req_id;
            st_req_creation.ws_status = new PBInt(0);
            st_req_creation.ws_message = new PBString("");
            st_req_creation.count_only = istr_count_only;
            st_req_creation.sms_sent = ib_sms_sent;
            st_req_creation.email_sent = ib_email_sent;
            st_req_creation.sms_message = istr_sms_msg;
            st_req_creation.email_message = istr_email_msg;
        }
        else
        {
            // The failure path reports request_id 0 together with the status and message held in
            // error_status and errormessage.
            l_req_id = new PBInt(0);
            st_req_creation.request_id = l_req_id;
            st_req_creation.ws_status = error_status;
            st_req_creation.ws_message = errormessage;
        }
        // proptransobj is stopped on both outcomes before the result is returned.
        PBSQL.Stop(PBSession.CurrentSession.rtthis, proptransobj);
        return st_req_creation;
    }

    /// <summary>
    /// Returns the names of active service types in alphabetical order.
    /// </summary>
    [PBFunction("servicelist", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__st_rs_service servicelist()
    {
        var l_ll_dberror = PBLong.DefaultValue;
        var i_i_count = PBInt.DefaultValue;
        var l_ll_rowcount = PBInt.DefaultValue;
        var l_extcode_0 = PBString.DefaultValue;
        c__st_rs_service st_rs_service = (c__st_rs_service)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_rs_service));
        DBCursor lc_cursor = null;
        // A nonzero setup result is turned into a string and returned as the list's only entry, so
        // callers receive the error code in place of names.
        l_ll_rowcount = of_setup_transaction();
        if (l_ll_rowcount != new PBInt(0))
        {
            ((PBArray)st_rs_service.service_name)[((PBUnboundedArray)st_rs_service.service_name).Extend(1)] = (PBSystemFunctions.String(l_ll_rowcount));
            return st_rs_service;
        }
        // Setting this flag lets a later requestlist on the same instance skip its own setup.
        ib_db_connection = new PBBoolean(true);
        ib_db_save = new PBBoolean(true);
        lc_cursor = new DBCursor("__DBVARPrefix_c1", new string[] { "   select service_name    from sr_service_types    where active_ind = 'Y'    order by service_name " }, null, c__traveller.GetCurrentApplication().sqlca);
        if (lc_cursor == null)
        {
            lc_cursor = new DBCursor("__DBVARPrefix_c1", new string[] { "   select service_name    from sr_service_types    where active_ind = 'Y'    order by service_name " }, null, c__traveller.GetCurrentApplication().sqlca);
        }
        PBSQL.Open(PBSession.CurrentSession.rtthis, lc_cursor);
        i_i_count = new PBInt(0);
        // l_ll_dberror starts at 0, so the loop always runs once; it ends at the first nonzero
        // SQLCode, which is 100 once the rows are used up or an error code.
        while (l_ll_dberror == new PBInt(0))
        {
            IPBValue[] l_fetch_values = new IPBValue[] { l_extcode_0 };
            IntPtr T = PBSession.CurrentSession.rtthis;
            var l_fetch_stmt = new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next);
            PBSQL.Fetch(T, lc_cursor, l_fetch_stmt, new PBDataType[] { PBDataType.STRING }, l_fetch_values);
            l_extcode_0 = (PBString)l_fetch_values[0];
            l_ll_dberror = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if (l_ll_dberror != new PBInt(0))
            {
                break;
            }
            // Names fill positions 1, 2, 3 and so on in the order fetched.
            i_i_count = i_i_count + new PBInt(1);
            ((PBArray)st_rs_service.service_name)[((PBUnboundedArray)st_rs_service.service_name).Extend((int)(PBLong)i_i_count)] = (l_extcode_0);
        }
        // The cursor is closed after the loop, whether it ended at the end of the rows or on an
        // error.
        PBSQL.Close(PBSession.CurrentSession.rtthis, lc_cursor);
        return st_rs_service;
    }

    /// <summary>
    /// Looks up the code for the given service name and returns the active request type names for
    /// that code in alphabetical order, reusing the service_name array.
    /// </summary>
    [PBFunction("requestlist", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__st_rs_service requestlist(PBString service)
    {
        var l_ll_dberror = PBLong.DefaultValue;
        var i_i_count = PBInt.DefaultValue;
        var l_ll_rowcount = PBInt.DefaultValue;
        var l_extcode_0 = PBString.DefaultValue;
        var l_user_cur_code_1 = PBString.DefaultValue;
        c__st_rs_service st_rs_service = (c__st_rs_service)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_rs_service));
        DBCursor lc_cursor = null;
        // Setup runs only when no connection has been flagged; a setup failure here returns an
        // empty list with no error code, unlike servicelist.
        if (!ib_db_connection)
        {
            l_ll_rowcount = of_setup_transaction();
            if (l_ll_rowcount != new PBInt(0))
            {
                return st_rs_service;
            }
            ib_db_connection = new PBBoolean(true);
            ib_db_save = new PBBoolean(true);
        }
        IPBValue[] l_select_values = new IPBValue[] { l_user_cur_code_1 };
        IntPtr T = PBSession.CurrentSession.rtthis;
        var l_select_stmt = new DBStatement(new string[] { "select service_code     from sr_service_types    where service_name = ", " " }, new IPBValue[] { service });
        var l_select_into = new DBStatement(l_select_stmt, new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
        // A single-row select; if no service has that name or the select fails, the list comes
        // back empty.
        PBSQL.Select(T, l_select_into, new IPBValue[] { service }, l_select_values, new PBDataType[] { PBDataType.STRING }, c__traveller.GetCurrentApplication().sqlca);
        l_user_cur_code_1 = (PBString)l_select_values[0];
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0))
        {
            return st_rs_service;
        }
        lc_cursor = new DBCursor("__DBVARPrefix_c1", new string[] { "   select request_name    from sr_request_types    where active_ind = 'Y' and    service_code = ", "    order by request_name " }, new IPBValue[] { l_user_cur_code_1 }, c__traveller.GetCurrentApplication().sqlca);
        if (lc_cursor == null)
        {
            lc_cursor = new DBCursor("__DBVARPrefix_c1", new string[] { "   select request_name    from sr_request_types    where active_ind = 'Y' and    service_code = ", "    order by request_name " }, new IPBValue[] { l_user_cur_code_1 }, c__traveller.GetCurrentApplication().sqlca);
        }
        PBSQL.Open(PBSession.CurrentSession.rtthis, lc_cursor);
        i_i_count = new PBInt(0);
        // Same fetch loop as servicelist: it ends on the first nonzero SQLCode and stores names
        // from position 1.
        while (l_ll_dberror == new PBInt(0))
        {
            IPBValue[] l_fetch_values = new IPBValue[] { l_extcode_0 };
            IntPtr l_fetch_this = PBSession.CurrentSession.rtthis;
            var l_fetch_stmt = new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next);
            PBSQL.Fetch(l_fetch_this, lc_cursor, l_fetch_stmt, new PBDataType[] { PBDataType.STRING }, l_fetch_values);
            l_extcode_0 = (PBString)l_fetch_values[0];
            l_ll_dberror = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if (l_ll_dberror != new PBInt(0))
            {
                break;
            }
            i_i_count = i_i_count + new PBInt(1);
            ((PBArray)st_rs_service.service_name)[((PBUnboundedArray)st_rs_service.service_name).Extend((int)(PBLong)i_i_count)] = (l_extcode_0);
        }
        // The cursor is closed after the loop, whether it ended at the end of the rows or on an
        // error.
        PBSQL.Close(PBSession.CurrentSession.rtthis, lc_cursor);
        return st_rs_service;
    }
}
