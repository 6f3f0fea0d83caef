/*
 * Builds the remarks reply for one request. It checks the caller's login first, then the caller's
 * data security group, and only when both pass does it read four tables through cursors, adding
 * one detail entry for each fetched row. All four cursor loops share one running count, so
 * comments, notifications, events and attachments take consecutive positions in a single array, in
 * that order. The private helpers wrap the PowerBuilder SQL runtime: each fetch fills a value
 * array, and each loop stops once the shared transaction reports a nonzero SQL code. Login and
 * security failures come back as status and message on the same reply object.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_elrilin_request : PBNonVisualObject
{
    private static readonly PBDataType RemarksLongType = PBDataType.Long;
    private static readonly PBDataType RemarksDateTimeType = PBDataType.DateTime;
    private static readonly PBDataType RemarksStringType = PBDataType.String;
    /// <summary>
    /// Fetch direction used by every statement that remarks_fetch builds, so all four cursor loops
    /// share it.
    /// </summary>
    private static readonly DBFetchDirection RemarksFetchNext = (DBFetchDirection)1;

    /// <summary>
    /// Returns a c__request_remarks object on every path. ws_status and ws_message are set only on
    /// the two failure branches, and request_id and the detail array are filled only on success.
    /// </summary>
    [PBFunction("ws_get_request_remarks", PBModifier.None, (PBFunctionType)4)]
    public virtual c__request_remarks ws_get_request_remarks(PBString user_id, PBString password, PBLong request_id)
    {
        PBLong ws_status = PBLong.DefaultValue;
        // Running count of details added. It is never reset between the four cursors, so it also
        // serves as the next array position. Example: 2 comments and 1 notification end up at
        // positions 1, 2 and 3.
        PBLong note_count = PBLong.DefaultValue;
        PBLong action_id = PBLong.DefaultValue;
        PBLong event_action_id = PBLong.DefaultValue;
        PBString message = PBString.DefaultValue;
        PBString note_sub_type = PBString.DefaultValue;
        PBString officer_name = PBString.DefaultValue;
        PBString comment = PBString.DefaultValue;
        PBString key_class = PBString.DefaultValue;
        PBString key_code = PBString.DefaultValue;
        PBString doc_name = PBString.DefaultValue;
        PBString entity_label = PBString.DefaultValue;
        PBString action_label = PBString.DefaultValue;
        PBString officer_label = PBString.DefaultValue;
        PBString system_type = PBString.DefaultValue;
        PBString key_req = PBString.DefaultValue;
        PBString sent_by = PBString.DefaultValue;
        PBBoolean validated = PBBoolean.DefaultValue;
        PBDateTime note_datetime = PBDateTime.DefaultValue;

        c__request_remarks remarks = (c__request_remarks)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_remarks));
        c__login_result login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));

        // The login result is cloned before its fields are read. ws_status is taken from it on
        // every path, so even the security-failure reply carries the login's status.
        login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        validated = login_result.validated;
        ws_status = login_result.ws_status;
        // Request id as text, which is later compared with the text key_code of comment rows; for
        // request 42 this is "42".
        key_req = PBSystemFunctions.String((PBAny)request_id);
        if ((bool)(validated == new PBBoolean(false)))
        {
            message = login_result.ws_message;
            remarks.ws_status = ws_status;
            remarks.ws_message = message;
        }
        else
        {
            // The data group from the login result decides whether this request may be shown;
            // anything other than true leads to the fixed security message below.
            if ((bool)(c__f_chk_data_secgroup.f_chk_data_secgroup(request_id, login_result.data_group) == new PBBoolean(true)))
            {
                remarks.request_id = request_id;
                // System type comes from the APPLICATION section of the ini settings, with "S" as
                // the fallback, and selects which sr_site_setup row supplies the labels.
                system_type = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("SYSTEMTYPE"), new PBString("S"));

                // The current label values are boxed into the output array. PBSQL.Select writes
                // the three selected columns into these slots, which is why they are read back by
                // index afterwards.
                IPBValue[] site_values = new IPBValue[] { remarks_value(entity_label), remarks_value(action_label), remarks_value(officer_label) };
                DBStatement site_query = new DBStatement(
                    new string[] { "select t_entity,t_actn,t_officer     from sr_site_setup    where system_code = ", " " },
                    new IPBValue[] { remarks_value(system_type) });
                DBStatement site_statement = new DBStatement(site_query, remarks_output_vars(3));
                PBSQL.Select(remarks_runtime_handle(), site_statement, new IPBValue[] { remarks_value(system_type) }, site_values,
                    new PBDataType[] { RemarksStringType, RemarksStringType, RemarksStringType }, c__traveller.GetCurrentApplication().sqlca);
                entity_label = (PBString)site_values[0];
                action_label = (PBString)site_values[1];
                officer_label = (PBString)site_values[2];

                // A null label is replaced by an empty string before the labels are passed to
                // f_rs_get_notify_type for notifications and events.
                if ((bool)PBSystemFunctions.IsNull((PBAny)entity_label))
                {
                    entity_label = new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)action_label))
                {
                    action_label = new PBString("");
                }

                // A comment belongs either to the request itself (key_class 'R', keyed by the
                // request id as text) or to one of its assigned actions (key_class 'A' or 'Y',
                // keyed by action id).
                DBCursor comment_cursor = new DBCursor("__DBVARPrefix_c1",
                    new string[]
                    {
                        "   SELECT key_code,key_time,key_type,responsible_code,comment_txt    FROM sr_comments    where (key_code = ",
                        " and key_class = 'R')or (key_code in (Select action_id from sr_assigned_to where request_id = ",
                        ")and key_class in ('A','Y'))"
                    },
                    new IPBValue[] { remarks_value(key_req), remarks_value(request_id) },
                    c__traveller.GetCurrentApplication().sqlca);
                PBSQL.Open(remarks_runtime_handle(), comment_cursor);
                // Do-while form: one fetch runs before the first test, and a row is recorded only
                // when that fetch left SQLCode at zero. An empty result set therefore adds nothing
                // and ends the loop at once.
                do
                {
                    // Each pass rebuilds the output array from the current locals. The fetch then
                    // overwrites its slots, and the locals are refreshed from it.
                    IPBValue[] row = new IPBValue[] { remarks_value(key_code), remarks_value(note_datetime), remarks_value(note_sub_type), remarks_value(officer_name), remarks_value(comment) };
                    remarks_fetch(comment_cursor, new PBDataType[] { RemarksStringType, RemarksDateTimeType, RemarksStringType, RemarksStringType, RemarksStringType }, row);
                    key_code = (PBString)row[0];
                    note_datetime = (PBDateTime)row[1];
                    note_sub_type = (PBString)row[2];
                    officer_name = (PBString)row[3];
                    comment = (PBString)row[4];
                    if (remarks_sql_ok())
                    {
                        note_count++;
                        c__request_remark_details detail = remarks_next_detail(remarks, note_count);
                        // A key_code equal to the request text marks a request-level comment,
                        // stored with action_id 0; any other key is an action id converted to a
                        // long. Example: for request 42, key "42" gives 0 and key "517" gives 517.
                        if ((bool)(key_code != key_req))
                        {
                            detail.action_id = PBSystemFunctions.Long((PBAny)key_code);
                        }
                        else
                        {
                            detail.action_id = (PBLong)new PBInt(0);
                        }
                        detail.note_type = new PBString("Comment");
                        detail.note_datetime = note_datetime;
                        detail.sub_type = note_sub_type;
                        detail.officer = officer_name;
                        // Comment text is base64-encoded before it goes into the reply.
                        detail.comment = c__f_encode_base64_string.f_encode_base64_string(comment);
                    }
                } while (remarks_sql_ok());
                // Each cursor is closed before the next one is declared and opened.
                PBSQL.Close(remarks_runtime_handle(), (DBDeclaration)comment_cursor);

                // Notification rows come from the escalation log, either for the request itself or
                // for any action assigned to it. request_id is bound twice, once for each gap
                // between the SQL text parts.
                DBCursor escalate_cursor = new DBCursor("__DBVARPrefix_c2",
                    new string[]
                    {
                        "   SELECT action_id,escalate_time,log_type,responsible_code,comments,sender_code    FROM sr_escalate_log    where request_id = ",
                        " or (action_id in (select action_id from sr_assigned_to where request_id = ",
                        "))"
                    },
                    new IPBValue[] { remarks_value(request_id), remarks_value(request_id) },
                    c__traveller.GetCurrentApplication().sqlca);
                PBSQL.Open(remarks_runtime_handle(), escalate_cursor);
                do
                {
                    IPBValue[] row = new IPBValue[] { remarks_value(action_id), remarks_value(note_datetime), remarks_value(note_sub_type), remarks_value(officer_name), remarks_value(comment), remarks_value(sent_by) };
                    remarks_fetch(escalate_cursor, new PBDataType[] { RemarksLongType, RemarksDateTimeType, RemarksStringType, RemarksStringType, RemarksStringType, RemarksStringType }, row);
                    action_id = (PBLong)row[0];
                    note_datetime = (PBDateTime)row[1];
                    note_sub_type = (PBString)row[2];
                    officer_name = (PBString)row[3];
                    comment = (PBString)row[4];
                    sent_by = (PBString)row[5];
                    if (remarks_sql_ok())
                    {
                        note_count++;
                        c__request_remark_details detail = remarks_next_detail(remarks, note_count);
                        // The action id is copied as fetched, with no zero substitution for
                        // request-level rows.
                        detail.action_id = action_id;
                        detail.note_type = new PBString("Notification");
                        detail.note_datetime = note_datetime;
                        // The raw log type is mapped to a display sub type using the site's entity
                        // and action labels.
                        detail.sub_type = c__f_rs_get_notify_type.f_rs_get_notify_type(note_sub_type, entity_label, action_label);
                        detail.officer = officer_name;
                        detail.comment = c__f_encode_base64_string.f_encode_base64_string(comment);
                        detail.sent_by = sent_by;
                    }
                } while (remarks_sql_ok());
                PBSQL.Close(remarks_runtime_handle(), (DBDeclaration)escalate_cursor);

                // Events use the same split between request and assigned actions as comments. Here
                // the request id is bound directly as a long rather than as text.
                DBCursor event_cursor = new DBCursor("__DBVARPrefix_c3",
                    new string[]
                    {
                        "   SELECT key_id,key_class,event_datetime,event_type,responsible_code,event_desc    FROM sr_event_det    where (key_id = ",
                        " and key_class = 'R')or (key_id in (select action_id from sr_assigned_to where request_id = ",
                        ")and key_class = 'A')"
                    },
                    new IPBValue[] { remarks_value(request_id), remarks_value(request_id) },
                    c__traveller.GetCurrentApplication().sqlca);
                PBSQL.Open(remarks_runtime_handle(), event_cursor);
                do
                {
                    IPBValue[] row = new IPBValue[] { remarks_value(event_action_id), remarks_value(key_class), remarks_value(note_datetime), remarks_value(note_sub_type), remarks_value(officer_name), remarks_value(comment) };
                    remarks_fetch(event_cursor, new PBDataType[] { RemarksLongType, RemarksStringType, RemarksDateTimeType, RemarksStringType, RemarksStringType, RemarksStringType }, row);
                    event_action_id = (PBLong)row[0];
                    key_class = (PBString)row[1];
                    note_datetime = (PBDateTime)row[2];
                    note_sub_type = (PBString)row[3];
                    officer_name = (PBString)row[4];
                    comment = (PBString)row[5];
                    if (remarks_sql_ok())
                    {
                        note_count++;
                        c__request_remark_details detail = remarks_next_detail(remarks, note_count);
                        // Request-level events (key_class "R") get action_id 0; events for an
                        // action keep the fetched key_id.
                        if ((bool)(key_class != new PBString("R")))
                        {
                            detail.action_id = event_action_id;
                        }
                        else
                        {
                            detail.action_id = (PBLong)new PBInt(0);
                        }
                        detail.note_type = new PBString("Event");
                        detail.note_datetime = note_datetime;
                        detail.sub_type = c__f_rs_get_notify_type.f_rs_get_notify_type(note_sub_type, entity_label, action_label);
                        detail.officer = officer_name;
                        detail.comment = c__f_encode_base64_string.f_encode_base64_string(comment);
                    }
                } while (remarks_sql_ok());
                PBSQL.Close(remarks_runtime_handle(), (DBDeclaration)event_cursor);

                // Attachments are read only by request_id, newest note_time first, with note_date
                // breaking ties.
                DBCursor attach_cursor = new DBCursor("__DBVARPrefix_c4",
                    new string[]
                    {
                        "   SELECT action_id,note_code,note_time,note_desc,doc_name,officer_code    FROM sr_new_attach    WHERE (sr_new_attach.request_id = ",
                        ")   ORDER BY note_time DESC,note_date DESC "
                    },
                    new IPBValue[] { remarks_value(request_id) },
                    c__traveller.GetCurrentApplication().sqlca);
                PBSQL.Open(remarks_runtime_handle(), attach_cursor);
                do
                {
                    // The event locals are reused as holders here: event_action_id receives
                    // action_id and key_class receives note_code.
                    IPBValue[] row = new IPBValue[] { remarks_value(event_action_id), remarks_value(key_class), remarks_value(note_datetime), remarks_value(comment), remarks_value(doc_name), remarks_value(officer_name) };
                    remarks_fetch(attach_cursor, new PBDataType[] { RemarksLongType, RemarksStringType, RemarksDateTimeType, RemarksStringType, RemarksStringType, RemarksStringType }, row);
                    event_action_id = (PBLong)row[0];
                    key_class = (PBString)row[1];
                    note_datetime = (PBDateTime)row[2];
                    comment = (PBString)row[3];
                    doc_name = (PBString)row[4];
                    officer_name = (PBString)row[5];
                    if (remarks_sql_ok())
                    {
                        note_count++;
                        c__request_remark_details detail = remarks_next_detail(remarks, note_count);
                        detail.action_id = event_action_id;
                        detail.note_type = new PBString("Attachment");
                        detail.note_datetime = note_datetime;
                        // note_code becomes the sub type unchanged, and the encoded note
                        // description goes into description rather than comment.
                        detail.sub_type = key_class;
                        detail.officer = officer_name;
                        detail.description = c__f_encode_base64_string.f_encode_base64_string(comment);
                        detail.attachment = doc_name;
                    }
                } while (remarks_sql_ok());
                PBSQL.Close(remarks_runtime_handle(), (DBDeclaration)attach_cursor);
            }
            else
            {
                // The security failure keeps the login's ws_status and replaces only the message.
                message = new PBString("Inadequate Data Security to view request.");
                remarks.ws_status = ws_status;
                remarks.ws_message = message;
            }
        }
        return remarks;
    }

    /// <summary>
    /// Casts a PowerBuilder value to IPBValue for the SQL runtime arrays; a value that does not
    /// implement IPBValue throws InvalidCastException.
    /// </summary>
    private static IPBValue remarks_value(object value)
    {
        return (IPBValue)value;
    }

    /// <summary>
    /// Runtime handle of the current web session, passed as the first argument of every PBSQL call
    /// in this method.
    /// </summary>
    private static IntPtr remarks_runtime_handle()
    {
        return Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
    }

    /// <summary>
    /// Creates count output-variable descriptors, each constructed with false; count must match the
    /// number of value slots the statement fills.
    /// </summary>
    private static DBOutputVarInfo[] remarks_output_vars(int count)
    {
        DBOutputVarInfo[] vars = new DBOutputVarInfo[count];
        for (int index = 0; index < count; index++)
        {
            vars[index] = new DBOutputVarInfo(false);
        }
        return vars;
    }

    /// <summary>
    /// Fetches the next row of an open cursor into values. The types must line up with the values
    /// slot by slot, and the outcome is read afterwards through remarks_sql_ok.
    /// </summary>
    private static void remarks_fetch(DBCursor cursor, PBDataType[] types, IPBValue[] values)
    {
        DBStatement statement = new DBStatement(remarks_output_vars(values.Length), RemarksFetchNext);
        PBSQL.Fetch(remarks_runtime_handle(), (DBDeclaration)cursor, statement, types, values);
    }

    /// <summary>
    /// Reads SQLCode from the application's sqlca, the transaction all four cursors were declared
    /// on. Any nonzero code, whether end of rows or an error, counts as not ok.
    /// </summary>
    private static bool remarks_sql_ok()
    {
        return (bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0));
    }

    /// <summary>
    /// Grows req_remark_dets for note_count and returns the element at the position Extend yields,
    /// whose fields the caller then sets. It is called with 1, 2, 3 and so on, so each call adds
    /// one entry.
    /// </summary>
    private static c__request_remark_details remarks_next_detail(c__request_remarks remarks, PBLong note_count)
    {
        object element = ((PBArray)remarks.req_remark_dets)[remarks.req_remark_dets.Extend((int)note_count)];
        return (c__request_remark_details)element;
    }
}
