/*
 * Builds one combined remark history for a name identifier and returns it as a c__request_remarks
 * object. Login is checked first through f_check_login. If it fails, only the status and message
 * are copied out and no database work follows. If it succeeds, the sr_site_setup row for the
 * configured system type supplies entity and action types. Then three cursors are read in turn
 * (escalation log, event details and attachments), and each matching row is appended as one
 * req_remark_dets entry tagged "Notification", "Event" or "Attachment". A single row_count runs
 * across all three loops, so the entries keep that source order in the array.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_traveller : PBNonVisualObject {
    /// <summary>
    /// Returns the same output object on every path, so callers tell a failed login apart by
    /// ws_status and ws_message. request_id and the detail entries are only filled after a
    /// successful login. name_id is bound into all three cursor queries; for the escalation log and
    /// the attachments it is matched against both request_id and action_id.
    /// </summary>
    [PBFunction("ws_get_name_remarks", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual c__request_remarks ws_get_name_remarks(PBString user_id, PBString password, PBLong name_id) {
        PBLong ws_status    = PBLong.DefaultValue;
        // row_count is the 1-based index of the last filled detail entry and is never reset
        // between cursors. For example, 2 notifications and 3 events fill indexes 1 to 5, so the
        // first attachment lands at index 6.
        PBLong row_count    = PBLong.DefaultValue;
        PBLong escalate_action_id    = PBLong.DefaultValue;
        PBLong action_id    = PBLong.DefaultValue;
        PBString ws_message    = PBString.DefaultValue;
        PBString notify_code    = PBString.DefaultValue;
        PBString officer_code    = PBString.DefaultValue;
        PBString remark_text    = PBString.DefaultValue;
        PBString item_class    = PBString.DefaultValue;
        PBString doc_name    = PBString.DefaultValue;
        PBString entity_type    = PBString.DefaultValue;
        PBString action_type    = PBString.DefaultValue;
        PBString officer_type    = PBString.DefaultValue;
        PBString system_code    = PBString.DefaultValue;
        PBString sender_code    = PBString.DefaultValue;
        PBBoolean validated    = PBBoolean.DefaultValue;
        PBDateTime note_datetime    = PBDateTime.DefaultValue;

        // Both objects are created through the current session; the output object is the one
        // returned on either branch.
        c__request_remarks ws_get_name_remarks_out = (c__request_remarks)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_remarks));
        c__login_result temp_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        DBCursor c2    = null;
        DBCursor c3    = null;
        DBCursor c4    = null;

        // Only validated, ws_status and, on failure, ws_message are read from the cloned login
        // result; ws_status reaches the output only on the failure branch.
        temp_login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        validated = temp_login_result.validated;
        ws_status = temp_login_result.ws_status;

        // A failed login leaves request_id and req_remark_dets untouched and skips every query
        // below.
        if (validated == new PBBoolean(false)) {
	        ws_message = temp_login_result.ws_message;

	        ws_get_name_remarks_out.ws_status = ws_status;
	        ws_get_name_remarks_out.ws_message = ws_message;
        } else {
            ws_get_name_remarks_out.request_id = name_id;

	        // The system type comes from the APPLICATION section, key SYSTEMTYPE, with "S" as the
	        // third argument; it picks which sr_site_setup row is read.
	        system_code = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("SYSTEMTYPE"), new PBString("S"));

            IPBValue[] select_values = new IPBValue[3] {entity_type, action_type, officer_type};
	        // The single-row select writes its three columns into select_values in select-list
	        // order, which is why the lines below copy them back into the locals.
	        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select t_entity,t_actn,t_officer     from sr_site_setup    where system_code = ", " "}, new IPBValue[1] {
            system_code}), new DBOutputVarInfo[3] {
            new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[1] {
            system_code}, select_values, new PBDataType[] {PBDataType.String
        , PBDataType.String
        , PBDataType.String
        }
        , c__traveller.GetCurrentApplication().sqlca);
            // The casts follow the select-list order t_entity, t_actn, t_officer, so reordering
            // the query means reordering these indexes too.
            entity_type = (PBString)select_values[0];
            action_type = (PBString)select_values[1];
            officer_type = (PBString)select_values[2];

	        // Null entity and action types become empty strings, so f_rs_get_notify_type never
	        // gets null for them in the notification or event loop; officer_type gets no such
	        // replacement.
	        if (PBSystemFunctions.IsNull(entity_type)) {
		        entity_type = new PBString("");
	        }
	
	        if (PBSystemFunctions.IsNull(action_type)) {
		        action_type = new PBString("");
	        }

            // Both placeholders bind name_id, so only escalation rows whose request_id and
            // action_id both equal name_id are read.
            c2 = new DBCursor("__DBVARPrefix_c2", new string[] {"   SELECT action_id,escalate_time,log_type,responsible_code,comments,sender_code    FROM sr_escalate_log    where request_id = ", " and action_id = ", " "
            }, new IPBValue[] {name_id, name_id}, c__traveller.GetCurrentApplication().sqlca);

            if (c2 == null) {
                c2 = new DBCursor("__DBVARPrefix_c2", new string[] {"   SELECT action_id,escalate_time,log_type,responsible_code,comments,sender_code    FROM sr_escalate_log    where request_id = ", " and action_id = ", " "
, }, new IPBValue[] {name_id, name_id}, c__traveller.GetCurrentApplication().sqlca);

            }

	        PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c2);

            // Each pass rebuilds escalate_values from the current locals, fetches the next row
            // into that array and copies the six columns back out. The loop stops once SQLCode is
            // non-zero, which covers both the end of the rows and a failed fetch.
            do {
                IPBValue[] escalate_values = new IPBValue[] {escalate_action_id, note_datetime, notify_code, officer_code, remark_text, sender_code};
                PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c2, new DBStatement(new DBOutputVarInfo[6] {
                new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.NoChange), new PBDataType[] {
                PBDataType.Long
                , 
                PBDataType.DateTime
                , 
                PBDataType.String
                , 
                PBDataType.String
                , 
                PBDataType.String
                , 
                PBDataType.String
                }
                , escalate_values);
                // These casts must match the PBDataType list (Long, DateTime, then four Strings)
                // and the select-list order; changing one means changing all three.
                escalate_action_id = (PBLong)escalate_values[0];
                note_datetime = (PBDateTime)escalate_values[1];
                notify_code = (PBString)escalate_values[2];
                officer_code = (PBString)escalate_values[3];
                remark_text = (PBString)escalate_values[4];
                sender_code = (PBString)escalate_values[5];

		        // Only a successful fetch adds an entry, so the last fetch, which ends the loop,
		        // adds nothing. Every field below is assigned through Extend(row_count) at the
		        // same index, so together they fill one entry for this row.
		        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
			        // A notification entry takes action_id, time, officer and sender straight from
			        // the row. sub_type comes from f_rs_get_notify_type using log_type and the two
			        // site types, and the comments column is passed through
			        // f_encode_base64_string.
			        row_count += 1;
			        ((c__request_remark_details)ws_get_name_remarks_out.req_remark_dets[ws_get_name_remarks_out.req_remark_dets.Extend((int)row_count)]).action_id = escalate_action_id;
			        ((c__request_remark_details)ws_get_name_remarks_out.req_remark_dets[ws_get_name_remarks_out.req_remark_dets.Extend((int)row_count)]).note_type = (new PBString("Notification"
) );
			        ((c__request_remark_details)ws_get_name_remarks_out.req_remark_dets[ws_get_name_remarks_out.req_remark_dets.Extend((int)row_count)]).note_datetime = note_datetime;
			        ((c__request_remark_details)ws_get_name_remarks_out.req_remark_dets[ws_get_name_remarks_out.req_remark_dets.Extend((int)row_count)]).sub_type = c__f_rs_get_notify_type.f_rs_get_notify_type(notify_code, entity_type, action_type);
			        ((c__request_remark_details)ws_get_name_remarks_out.req_remark_dets[ws_get_name_remarks_out.req_remark_dets.Extend((int)row_count)]).officer = officer_code;
                    ((c__request_remark_details)ws_get_name_remarks_out.req_remark_dets[ws_get_name_remarks_out.req_remark_dets.Extend((int)row_count)]).comment = (c__f_encode_base64_string.f_encode_base64_string( remark_text));
			        ((c__request_remark_details)ws_get_name_remarks_out.req_remark_dets[ws_get_name_remarks_out.req_remark_dets.Extend((int)row_count)]).sent_by = sender_code;
		        }
            } while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)));

	        // The escalation cursor is closed before the event cursor is built; row_count carries
	        // on from the last notification.
	        PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c2);

            // Events are matched on key_id equal to name_id with key_class fixed to 'N'; the
            // key_class column is fetched into item_class.
            c3 = new DBCursor("__DBVARPrefix_c3", new string[] {"   SELECT key_id,key_class,event_datetime,event_type,responsible_code,event_desc    FROM sr_event_det    where (key_id = ", " and key_class = 'N')"
            }, new IPBValue[] {name_id}, c__traveller.GetCurrentApplication().sqlca);

            if (c3 == null) {
                c3 = new DBCursor("__DBVARPrefix_c3", new string[] {"   SELECT key_id,key_class,event_datetime,event_type,responsible_code,event_desc    FROM sr_event_det    where (key_id = ", " and key_class = 'N')", }, new IPBValue[] {name_id}, c__traveller.GetCurrentApplication().sqlca);

            }

	        PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c3);

            do {
                // The fetch pattern matches the notification loop, but the same locals now carry
                // key_id, key_class, event time, event_type, responsible_code and event_desc.
                IPBValue[] event_values = new IPBValue[] {action_id, item_class, note_datetime, notify_code, officer_code, remark_text};
                PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c3, new DBStatement(new DBOutputVarInfo[6] {
                new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.NoChange), new PBDataType[] {
                PBDataType.Long
                , 
                PBDataType.String
                , 
                PBDataType.DateTime
                , 
                PBDataType.String
                , 
                PBDataType.String
                , 
                PBDataType.String
                }
                , event_values);
                // The casts follow the order Long, String, DateTime, then three Strings, matching
                // the event select list.
                action_id = (PBLong)event_values[0];
                item_class = (PBString)event_values[1];
                note_datetime = (PBDateTime)event_values[2];
                notify_code = (PBString)event_values[3];
                officer_code = (PBString)event_values[4];
                remark_text = (PBString)event_values[5];

		        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
			        row_count += 1;
			        // An event entry gets action_id only when the fetched class is not "R". Event
			        // entries never set sent_by, but they do run event_type through
			        // f_rs_get_notify_type and event_desc through f_encode_base64_string into
			        // comment.
			        if (item_class != (new PBString("R"))) {
				        ((c__request_remark_details)ws_get_name_remarks_out.req_remark_dets[ws_get_name_remarks_out.req_remark_dets.Extend((int)row_count)]).action_id = action_id;
			        }

			        ((c__request_remark_details)ws_get_name_remarks_out.req_remark_dets[ws_get_name_remarks_out.req_remark_dets.Extend((int)row_count)]).note_type = (new PBString("Event")
);
			        ((c__request_remark_details)ws_get_name_remarks_out.req_remark_dets[ws_get_name_remarks_out.req_remark_dets.Extend((int)row_count)]).note_datetime = note_datetime;
			        ((c__request_remark_details)ws_get_name_remarks_out.req_remark_dets[ws_get_name_remarks_out.req_remark_dets.Extend((int)row_count)]).sub_type = c__f_rs_get_notify_type.f_rs_get_notify_type(notify_code, entity_type, action_type);
			        ((c__request_remark_details)ws_get_name_remarks_out.req_remark_dets[ws_get_name_remarks_out.req_remark_dets.Extend((int)row_count)]).officer = officer_code;
                    ((c__request_remark_details)ws_get_name_remarks_out.req_remark_dets[ws_get_name_remarks_out.req_remark_dets.Extend((int)row_count)]).comment = (c__f_encode_base64_string.f_encode_base64_string( remark_text));
		        }
            } while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)));

	        // The event cursor is closed before the attachment cursor opens, and the shared
	        // row_count continues from the last event.
	        PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c3);

            // Attachments bind name_id to both request_id and action_id and come sorted by
            // note_time, then note_date, both descending, so the newest are appended first after
            // the events.
            c4 = new DBCursor("__DBVARPrefix_c4", new string[] {"   SELECT action_id,note_code,note_time,note_desc,doc_name,officer_code    FROM sr_new_attach    WHERE (sr_new_attach.request_id = ", " and sr_new_attach.action_id = ", ")   ORDER BY note_time DESC,note_date DESC "
            }, new IPBValue[] {name_id, name_id}, c__traveller.GetCurrentApplication().sqlca);

            if (c4 == null) {
                c4 = new DBCursor("__DBVARPrefix_c4", new string[] {"   SELECT action_id,note_code,note_time,note_desc,doc_name,officer_code    FROM sr_new_attach    WHERE (sr_new_attach.request_id = ", " and sr_new_attach.action_id = ", ")   ORDER BY note_time DESC,note_date DESC "
, }, new IPBValue[] {name_id, name_id}, c__traveller.GetCurrentApplication().sqlca);

            }

	        PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c4);

            do {
                // In this loop item_class receives note_code and remark_text receives note_desc,
                // so these locals carry different columns than in the event loop.
                IPBValue[] attach_values = new IPBValue[] {action_id, item_class, note_datetime, remark_text, doc_name, officer_code};
                PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c4, new DBStatement(new DBOutputVarInfo[6] {
                new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.NoChange), new PBDataType[] {
                PBDataType.Long
                , 
                PBDataType.String
                , 
                PBDataType.DateTime
                , 
                PBDataType.String
                , 
                PBDataType.String
                , 
                PBDataType.String
                }
                , attach_values);
                // The casts follow Long, String, DateTime, then three Strings, matching action_id,
                // note_code, note_time, note_desc, doc_name and officer_code.
                action_id = (PBLong)attach_values[0];
                item_class = (PBString)attach_values[1];
                note_datetime = (PBDateTime)attach_values[2];
                remark_text = (PBString)attach_values[3];
                doc_name = (PBString)attach_values[4];
                officer_code = (PBString)attach_values[5];

		        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
			        // An attachment entry uses note_code as sub_type directly, without
			        // f_rs_get_notify_type. It stores the encoded note_desc in description rather
			        // than comment and puts doc_name in attachment.
			        row_count += 1;
			        ((c__request_remark_details)ws_get_name_remarks_out.req_remark_dets[ws_get_name_remarks_out.req_remark_dets.Extend((int)row_count)]).action_id = action_id;
			        ((c__request_remark_details)ws_get_name_remarks_out.req_remark_dets[ws_get_name_remarks_out.req_remark_dets.Extend((int)row_count)]).note_type = (new PBString(
"Attachment"));
			        ((c__request_remark_details)ws_get_name_remarks_out.req_remark_dets[ws_get_name_remarks_out.req_remark_dets.Extend((int)row_count)]).note_datetime = note_datetime;
			        ((c__request_remark_details)ws_get_name_remarks_out.req_remark_dets[ws_get_name_remarks_out.req_remark_dets.Extend((int)row_count)]).sub_type = item_class;
			        ((c__request_remark_details)ws_get_name_remarks_out.req_remark_dets[ws_get_name_remarks_out.req_remark_dets.Extend((int)row_count)]).officer = officer_code;
			        ((c__request_remark_details)ws_get_name_remarks_out.req_remark_dets[ws_get_name_remarks_out.req_remark_dets.Extend((int)row_count)]).description = c__f_encode_base64_string.f_encode_base64_string( remark_text);
			        ((c__request_remark_details)ws_get_name_remarks_out.req_remark_dets[ws_get_name_remarks_out.req_remark_dets.Extend((int)row_count)]).attachment = doc_name;
		        }
            } while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)));

	        // Once the attachment cursor is closed, the detail array holds every fetched row from
	        // the three sources in notification, event, attachment order.
	        PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c4);
        }

        // Both branches reach this return with the same object, so a failed login still yields a
        // non-null result carrying only status and message.
        return ws_get_name_remarks_out;
    }
}
