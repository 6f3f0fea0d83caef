/*
 * Builds a list of remarks for one address. It first checks the caller's credentials through the
 * shared login helper. If the login is accepted, it reads three site settings for the configured
 * system type. It then walks two database cursors, event rows first and attachment rows second,
 * and appends one detail entry per fetched row to a single result structure. On a failed login it
 * returns only the status and message.
 */
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_traveller : PBNonVisualObject
{
    #region Methods

    /// <summary>
    /// Always returns a remarks object, never null. On success, ws_status and ws_message are left
    /// as they were when the instance was created.
    /// </summary>
    [PBFunction("ws_get_address_remarks", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__request_remarks ws_get_address_remarks(PBString user_id, PBString password, PBLong address_id)
    {
        PBLong ll_fail = PBLong.DefaultValue;

        PBLong ll_key_id = PBLong.DefaultValue;

        // Running position in req_remark_dets, shared by both cursor loops. It starts at the
        // default value and is incremented before each write, so the first row lands at position
        // 1. Three event rows and two attachment rows give entries 1 to 3 as "Event" and 4 to 5 as
        // "Attachment".
        PBLong ll_note_code = PBLong.DefaultValue;

        PBString ls_note_type = PBString.DefaultValue;

        PBString ls_note_event_type = PBString.DefaultValue;

        PBString ls_note_desc = PBString.DefaultValue;

        PBString ls_doc_name = PBString.DefaultValue;

        PBString ls_responsible_code = PBString.DefaultValue;

        PBString ls_app = PBString.DefaultValue;

        PBString ls_officer = PBString.DefaultValue;

        PBString ls_method = PBString.DefaultValue;

        PBString ls_msg = PBString.DefaultValue;

        PBBoolean lb_validated = PBBoolean.DefaultValue;

        PBDateTime ldt_note_time = PBDateTime.DefaultValue;

        // Both structures are created through the current session rather than with new, so they
        // get the runtime's default initialisation.
        c__request_remarks st_remarks = (c__request_remarks)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_remarks));

        c__login_result st_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));

        DBCursor dbCur1 = null;

        DBCursor dbCur2 = null;

        IPBValue[] lv_select_values = null;

        IPBValue[] lv_fetch_values = null;

        // The login result is cloned, so later reads use this method's own copy of the returned
        // structure.
        st_login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        lb_validated = st_login_result.validated;
        ll_fail = st_login_result.ws_status;
        // A rejected login copies the helper's status and message into the result and skips every
        // query, so request_id and the detail list stay at their defaults.
        if ((bool)(lb_validated == new PBBoolean(false)))
        {
            ls_msg = st_login_result.ws_message;
            st_remarks.ws_status = ll_fail;
            st_remarks.ws_message = ls_msg;
        }
        else
        {
            // The address id is echoed back as request_id so the caller can match the response to
            // its request.
            st_remarks.request_id = address_id;
            // The system type comes from the APPLICATION/SYSTEMTYPE setting, with "S" used when
            // the setting gives nothing. It decides which sr_site_setup row is read next.
            ls_app = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("SYSTEMTYPE"), new PBString("S"));
            // The three selected columns are written back positionally into this array and then
            // unpacked. The order t_entity, t_actn, t_officer maps to officer, method, responsible
            // code.
            lv_select_values = new IPBValue[] { ls_officer, ls_method, ls_responsible_code };
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select t_entity,t_actn,t_officer     from sr_site_setup    where system_code = ", " " }, new IPBValue[] { ls_app }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { ls_app }, lv_select_values, new PBDataType[] { PBDataType.PBString, PBDataType.PBString, PBDataType.PBString }, c__traveller.GetCurrentApplication().sqlca);
            ls_officer = (PBString)lv_select_values[0];
            ls_method = (PBString)lv_select_values[1];
            ls_responsible_code = (PBString)lv_select_values[2];
            // The event cursor binds address_id as key_id and only takes rows whose key_class is
            // 'P'.
            dbCur1 = new DBCursor("__DBVARPrefix_c1", new string[] { "select key_id,key_class,event_datetime,event_type,responsible_code,event_desc    from sr_event_det    where (key_id = ", " and key_class = 'P')" }, new IPBValue[] { address_id }, c__traveller.GetCurrentApplication().sqlca);
            PBSQL.Open(PBSession.CurrentSession.rtthis, dbCur1);
            // A do-while fetches before it tests, so an empty result set still runs the body once.
            // The SQLCode check inside stops that last fetch from adding an entry.
            do
            {
                // The fetch reuses the current variables as slots, so the loop reads each column
                // back from the array after the call.
                lv_fetch_values = new IPBValue[] { ll_key_id, ls_note_type, ldt_note_time, ls_note_event_type, ls_responsible_code, ls_note_desc };
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, (DBDeclaration)dbCur1, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.PBLong, PBDataType.PBString, PBDataType.PBDateTime, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString }, lv_fetch_values);
                ll_key_id = (PBLong)lv_fetch_values[0];
                ls_note_type = (PBString)lv_fetch_values[1];
                ldt_note_time = (PBDateTime)lv_fetch_values[2];
                ls_note_event_type = (PBString)lv_fetch_values[3];
                ls_responsible_code = (PBString)lv_fetch_values[4];
                ls_note_desc = (PBString)lv_fetch_values[5];
                // Only a zero SQLCode counts as a fetched row. Any other code, such as end of rows
                // or an error, adds nothing and also ends the loop.
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                {
                    ll_note_code++;
                    // action_id is only set when the fetched key_class column is not "R".
                    // Otherwise it keeps the default value of a new element.
                    if ((bool)(ls_note_type != new PBString("R")))
                    {
                        ((c__request_remark_details)st_remarks.req_remark_dets[st_remarks.req_remark_dets.Extend((int)ll_note_code)]).action_id = ll_key_id;
                    }
                    ((c__request_remark_details)st_remarks.req_remark_dets[st_remarks.req_remark_dets.Extend((int)ll_note_code)]).note_type = new PBString("Event");
                    ((c__request_remark_details)st_remarks.req_remark_dets[st_remarks.req_remark_dets.Extend((int)ll_note_code)]).note_datetime = ldt_note_time;
                    ((c__request_remark_details)st_remarks.req_remark_dets[st_remarks.req_remark_dets.Extend((int)ll_note_code)]).sub_type = c__f_rs_get_notify_type.f_rs_get_notify_type(ls_note_event_type, ls_officer, ls_method);
                    ((c__request_remark_details)st_remarks.req_remark_dets[st_remarks.req_remark_dets.Extend((int)ll_note_code)]).comment = c__f_encode_base64_string.f_encode_base64_string(ls_note_desc);
                }
            }
            while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
            // The event cursor is closed before the attachment cursor is opened, so only one of
            // the two cursors is open at any time.
            PBSQL.Close(PBSession.CurrentSession.rtthis, (DBDeclaration)dbCur1);
            // The same address_id value is bound to both placeholders, request_id and action_id.
            // Rows come back newest first, ordered by note_time and then note_date.
            dbCur2 = new DBCursor("__DBVARPrefix_c2", new string[] { "select action_id,note_code,note_time,note_desc,doc_name,officer_code    from sr_new_attach    where (sr_new_attach.request_id = ", " and sr_new_attach.action_id = ", ")   order by note_time desc,note_date desc " }, new IPBValue[] { address_id, address_id }, c__traveller.GetCurrentApplication().sqlca);
            PBSQL.Open(PBSession.CurrentSession.rtthis, dbCur2);
            do
            {
                // Column order here differs from the event cursor: the description comes fourth
                // and the document name fifth, matching the select list of sr_new_attach.
                lv_fetch_values = new IPBValue[] { ll_key_id, ls_note_type, ldt_note_time, ls_note_desc, ls_doc_name, ls_responsible_code };
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, (DBDeclaration)dbCur2, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.PBLong, PBDataType.PBString, PBDataType.PBDateTime, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString }, lv_fetch_values);
                ll_key_id = (PBLong)lv_fetch_values[0];
                ls_note_type = (PBString)lv_fetch_values[1];
                ldt_note_time = (PBDateTime)lv_fetch_values[2];
                ls_note_desc = (PBString)lv_fetch_values[3];
                ls_doc_name = (PBString)lv_fetch_values[4];
                ls_responsible_code = (PBString)lv_fetch_values[5];
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                {
                    // Numbering continues from the event loop without resetting, so attachment
                    // entries are appended after all event entries.
                    ll_note_code++;
                    ((c__request_remark_details)st_remarks.req_remark_dets[st_remarks.req_remark_dets.Extend((int)ll_note_code)]).action_id = ll_key_id;
                    ((c__request_remark_details)st_remarks.req_remark_dets[st_remarks.req_remark_dets.Extend((int)ll_note_code)]).note_type = new PBString("Attachment");
                    ((c__request_remark_details)st_remarks.req_remark_dets[st_remarks.req_remark_dets.Extend((int)ll_note_code)]).note_datetime = ldt_note_time;
                    ((c__request_remark_details)st_remarks.req_remark_dets[st_remarks.req_remark_dets.Extend((int)ll_note_code)]).sub_type = ls_note_type;
                    ((c__request_remark_details)st_remarks.req_remark_dets[st_remarks.req_remark_dets.Extend((int)ll_note_code)]).officer = ls_responsible_code;
                    ((c__request_remark_details)st_remarks.req_remark_dets[st_remarks.req_remark_dets.Extend((int)ll_note_code)]).description = c__f_encode_base64_string.f_encode_base64_string(ls_note_desc);
                    ((c__request_remark_details)st_remarks.req_remark_dets[st_remarks.req_remark_dets.Extend((int)ll_note_code)]).attachment = ls_doc_name;
                }
            }
            while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
            // The cursor is closed only after the loop ends through a nonzero SQLCode. No separate
            // error branch follows a failed open or fetch.
            PBSQL.Close(PBSession.CurrentSession.rtthis, (DBDeclaration)dbCur2);
        }
        // The result from both branches is returned, holding either the login failure details or
        // the request id and the collected remark entries.
        return st_remarks;
    }

    #endregion
}
