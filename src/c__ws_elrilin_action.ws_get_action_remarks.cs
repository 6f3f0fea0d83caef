/*
 * Builds the list of notes attached to one action for a web-service caller. Once f_check_login
 * accepts the user id and password, it reads three tables in turn and appends each row to a single
 * act_remark_dets array on a c__action_remarks result. Rows from sr_comments come first, then
 * sr_escalate_log, then sr_event_det, tagged Comment, Notification or Event, and one running
 * counter places them end to end. The sr_site_setup row chosen by an ini value supplies two
 * addresses used to label notifications. When the login is rejected, only the login status and
 * message are returned.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_elrilin_action : PBNonVisualObject
{
    /// <summary>
    /// Public entry point that returns a result object on both paths, so a rejected login is
    /// reported through ws_status and ws_message on that object rather than by a missing return
    /// value.
    /// </summary>
    [PBFunctionAttribute("ws_get_action_remarks", PBModifier.PBPublic, PBFunctionType.PBObjectFunction)]
    public virtual c__action_remarks ws_get_action_remarks(PBString user_id, PBString password, PBLong action_id)
    {
        PBLong l_long = PBLong.DefaultValue;
        // Running index shared by all three fetch loops. It starts at the PowerBuilder default of
        // 0, so the first appended entry sits at index 1 and each later loop continues where the
        // previous one stopped.
        PBLong l_count = PBLong.DefaultValue;
        PBString l_ws_message = PBString.DefaultValue;
        // These remark variables serve as fetch buffers for all three cursors, holding each
        // table's type, responsible code and text columns in turn.
        PBString l_remark_type = PBString.DefaultValue;
        PBString l_remark_responsible_code = PBString.DefaultValue;
        PBString l_remark_comments = PBString.DefaultValue;
        PBString l_sender_code = PBString.DefaultValue;
        PBString l_entity_notify_email = PBString.DefaultValue;
        PBString l_entity_actn_email = PBString.DefaultValue;
        PBString l_entity_staff_email = PBString.DefaultValue;
        PBString l_system_type = PBString.DefaultValue;
        PBString l_key_type = PBString.DefaultValue;
        PBBoolean l_validated = PBBoolean.DefaultValue;
        PBDateTime l_remark_datetime = PBDateTime.DefaultValue;
        // Created before the login check so the same object is returned from both branches.
        c__action_remarks lnv_action_remarks = (c__action_remarks)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_remarks));
        c__login_result lnv_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        DBCursor cin_action_remarks = null;
        DBCursor cin_notify_log = null;
        DBCursor cin_event = null;
        
        /*********************************************************************************
          Function:        ws_get_action_remarks
          Object:          ws_elrilin_action
          Description:     Returns the comments, notifications and events attached to the action_id
        
          Scripts Refferenced: f_check_login, f_rs_get_ini_value, f_encode_base64_string
        *********************************************************************************/
        
        // Check login
        lnv_login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        // validated decides the branch. Status and message are copied out so they can be placed on
        // the result if the login is rejected.
        l_validated = lnv_login_result.validated;
        l_long = lnv_login_result.ws_status;
        l_ws_message = lnv_login_result.ws_message;
        
        // On rejection nothing is queried, and action_id and the detail array stay at their
        // defaults.
        if((bool)(l_validated == new PBBoolean(false))) {
            lnv_action_remarks.ws_status = l_long;
            lnv_action_remarks.ws_message = l_ws_message;
        }
        else {
            // All ok
            lnv_action_remarks.action_id = action_id;
            // sr_comments is matched on key_code as text, so the action id is converted to its
            // string form, for example 4521 becomes "4521". The other two queries compare
            // action_id directly.
            l_key_type = PBSystemFunctions.String((PBAny)action_id);
        
            // Get site setup system type and notify email addresses
            l_system_type = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("SYSTEMTYPE"), new PBString("S"));
        
            IPBValue[] l_select_values = new IPBValue[] { l_entity_notify_email, l_entity_actn_email, l_entity_staff_email };
            // The setup row is picked by system_code equal to the ini value, and its three columns
            // are read back through l_select_values.
            DBStatement l_select_statement = new DBStatement(new DBStatement(new string[] { "select t_entity,t_actn,t_officer     from sr_site_setup    where system_code = ", " " }, new IPBValue[] { l_system_type }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_select_statement, new IPBValue[] { l_system_type }, l_select_values, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            // PBSQL.Select writes the results into the array slots, so the locals are reassigned
            // from the array after the call.
            l_entity_notify_email = (PBString)l_select_values[0];
            l_entity_actn_email = (PBString)l_select_values[1];
            l_entity_staff_email = (PBString)l_select_values[2];
        
            // Null addresses are replaced with empty strings before they are handed to
            // f_rs_get_notify_type in the loops below.
            if((bool)PBSystemFunctions.IsNull((PBAny)l_entity_notify_email)) {
                l_entity_notify_email = new PBString("");
            }
        
            if((bool)PBSystemFunctions.IsNull((PBAny)l_entity_actn_email)) {
                l_entity_actn_email = new PBString("");
            }
        
            // Collect Remarks for transaction
            cin_action_remarks = new DBCursor("__DBVARPrefix_c1", new string[] { "   SELECT key_time,key_type,responsible_code,comment_txt    FROM sr_comments    where key_code = ", " and key_class in ('A','Y')" }, new IPBValue[] { l_key_type }, c__traveller.GetCurrentApplication().sqlca);
            // Comment rows belong to the action when key_code matches and key_class is 'A' or 'Y'.
            PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cin_action_remarks);
        
            // Each pass fetches one row, and the do-while repeats only while SQLCode is 0. It
            // therefore ends on the first fetch that returns no row or fails, and an empty result
            // set runs the body once without appending anything.
            do {
                // A fresh array is built each pass from the current locals, and the fetched values
                // are copied back out of it after the call.
                IPBValue[] l_fetch_values = new IPBValue[] { l_remark_datetime, l_remark_type, l_remark_responsible_code, l_remark_comments };
                PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cin_action_remarks, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] {PBDataType.DateTime , PBDataType.String , PBDataType.String , PBDataType.String }, l_fetch_values);
                l_remark_datetime = (PBDateTime)l_fetch_values[0];
                l_remark_type = (PBString)l_fetch_values[1];
                l_remark_responsible_code = (PBString)l_fetch_values[2];
                l_remark_comments = (PBString)l_fetch_values[3];
            
                // Only a successful fetch appends, so the final fetch that ends the loop adds
                // nothing. With l_count at 0, two comment rows fill indexes 1 and 2.
                if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
                    // The comment text goes through f_encode_base64_string before it is stored, so
                    // callers receive it encoded. The type, time and officer are stored as read.
                    l_count++;
                    ((c__action_remark_details)((PBArray)lnv_action_remarks.act_remark_dets)[lnv_action_remarks.act_remark_dets.Extend((int)l_count)]).note_type = new PBString("Comment");
                    ((c__action_remark_details)((PBArray)lnv_action_remarks.act_remark_dets)[lnv_action_remarks.act_remark_dets.Extend((int)l_count)]).note_datetime = l_remark_datetime;
                    ((c__action_remark_details)((PBArray)lnv_action_remarks.act_remark_dets)[lnv_action_remarks.act_remark_dets.Extend((int)l_count)]).sub_type = l_remark_type;
                    ((c__action_remark_details)((PBArray)lnv_action_remarks.act_remark_dets)[lnv_action_remarks.act_remark_dets.Extend((int)l_count)]).officer = l_remark_responsible_code;
                    ((c__action_remark_details)((PBArray)lnv_action_remarks.act_remark_dets)[lnv_action_remarks.act_remark_dets.Extend((int)l_count)]).comment = c__f_encode_base64_string.f_encode_base64_string(l_remark_comments);
                }
            }
            while((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)));
            // The cursor is closed before the next one is opened. l_count is not reset, so
            // notifications follow the comments.
            PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cin_action_remarks);
        
            // Get the action notifications
            cin_notify_log = new DBCursor("__DBVARPrefix_c2", new string[] { "   SELECT escalate_time,log_type,responsible_code,comments,sender_code    FROM sr_escalate_log    where action_id = ", " " }, new IPBValue[] { action_id }, c__traveller.GetCurrentApplication().sqlca);
            // Notification rows are those in sr_escalate_log carrying this action_id.
            PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cin_notify_log);
        
            do {
                // This cursor returns a fifth column, sender_code, so the buffer array has five
                // slots.
                IPBValue[] l_fetch_values = new IPBValue[] { l_remark_datetime, l_remark_type, l_remark_responsible_code, l_remark_comments, l_sender_code };
                PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cin_notify_log, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] {PBDataType.DateTime , PBDataType.String , PBDataType.String , PBDataType.String , PBDataType.String }, l_fetch_values);
                l_remark_datetime = (PBDateTime)l_fetch_values[0];
                l_remark_type = (PBString)l_fetch_values[1];
                l_remark_responsible_code = (PBString)l_fetch_values[2];
                l_remark_comments = (PBString)l_fetch_values[3];
                l_sender_code = (PBString)l_fetch_values[4];
            
                // For example, after two comments the first notification goes to index 3. Its
                // sub_type is the log_type passed through f_rs_get_notify_type together with the
                // two site addresses, and sent_by receives the sender code. The comment and event
                // entries leave sent_by unset here.
                if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
                    l_count++;
                    ((c__action_remark_details)((PBArray)lnv_action_remarks.act_remark_dets)[lnv_action_remarks.act_remark_dets.Extend((int)l_count)]).note_type = new PBString("Notification");
                    ((c__action_remark_details)((PBArray)lnv_action_remarks.act_remark_dets)[lnv_action_remarks.act_remark_dets.Extend((int)l_count)]).note_datetime = l_remark_datetime;
                    ((c__action_remark_details)((PBArray)lnv_action_remarks.act_remark_dets)[lnv_action_remarks.act_remark_dets.Extend((int)l_count)]).sub_type = c__f_rs_get_notify_type.f_rs_get_notify_type(l_remark_type, l_entity_notify_email, l_entity_actn_email);
                    ((c__action_remark_details)((PBArray)lnv_action_remarks.act_remark_dets)[lnv_action_remarks.act_remark_dets.Extend((int)l_count)]).officer = l_remark_responsible_code;
                    ((c__action_remark_details)((PBArray)lnv_action_remarks.act_remark_dets)[lnv_action_remarks.act_remark_dets.Extend((int)l_count)]).comment = c__f_encode_base64_string.f_encode_base64_string(l_remark_comments);
                    ((c__action_remark_details)((PBArray)lnv_action_remarks.act_remark_dets)[lnv_action_remarks.act_remark_dets.Extend((int)l_count)]).sent_by = l_sender_code;
                }
            }
            while((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)));
            // Closing this cursor releases it before the event cursor is declared and opened.
            PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cin_notify_log);
        
            // Get the related events
            cin_event = new DBCursor("__DBVARPrefix_c3", new string[] { "   SELECT event_datetime,event_type,responsible_code,event_desc    FROM sr_event_det    where key_id = ", " and key_class = 'A' " }, new IPBValue[] { action_id }, c__traveller.GetCurrentApplication().sqlca);
            // Event rows come from sr_event_det where key_id is the action id and key_class is
            // 'A'.
            PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cin_event);
        
            // The same fetch-until-nonzero SQLCode pattern as the two loops above, reusing the
            // four shared buffers.
            do {
                IPBValue[] l_fetch_values = new IPBValue[] { l_remark_datetime, l_remark_type, l_remark_responsible_code, l_remark_comments };
                PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cin_event, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] {PBDataType.DateTime , PBDataType.String , PBDataType.String , PBDataType.String }, l_fetch_values);
                l_remark_datetime = (PBDateTime)l_fetch_values[0];
                l_remark_type = (PBString)l_fetch_values[1];
                l_remark_responsible_code = (PBString)l_fetch_values[2];
                l_remark_comments = (PBString)l_fetch_values[3];
            
                // Events continue the same numbering. With two comments and one notification,
                // three events take indexes 4 to 6, and their sub_type is built by the same
                // f_rs_get_notify_type call used for notifications.
                if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
                    l_count++;
                    ((c__action_remark_details)((PBArray)lnv_action_remarks.act_remark_dets)[lnv_action_remarks.act_remark_dets.Extend((int)l_count)]).note_type = new PBString("Event");
                    ((c__action_remark_details)((PBArray)lnv_action_remarks.act_remark_dets)[lnv_action_remarks.act_remark_dets.Extend((int)l_count)]).note_datetime = l_remark_datetime;
                    ((c__action_remark_details)((PBArray)lnv_action_remarks.act_remark_dets)[lnv_action_remarks.act_remark_dets.Extend((int)l_count)]).sub_type = c__f_rs_get_notify_type.f_rs_get_notify_type(l_remark_type, l_entity_notify_email, l_entity_actn_email);
                    ((c__action_remark_details)((PBArray)lnv_action_remarks.act_remark_dets)[lnv_action_remarks.act_remark_dets.Extend((int)l_count)]).officer = l_remark_responsible_code;
                    ((c__action_remark_details)((PBArray)lnv_action_remarks.act_remark_dets)[lnv_action_remarks.act_remark_dets.Extend((int)l_count)]).comment = c__f_encode_base64_string.f_encode_base64_string(l_remark_comments);
                }
            }
            while((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)));
            // Closing the last cursor ends all database work for this call.
            PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cin_event);
        }
        
        // Returned from both branches. On success the array holds comments, then notifications,
        // then events, each group in the order its cursor delivered rows. The status and message
        // fields are set by this method only when the login is rejected.
        return lnv_action_remarks;
    }
    
}
