/*
 * Two web-service calls for service requests. Each first checks the caller's user id and password
 * through f_check_login, and returns that check's status and message unchanged when it fails. One
 * call notifies the configured insurance officer about a request: it looks up the caller's
 * responsible code and the officer, mails the officer, writes a notification log entry and records
 * an attachment note row under a manual commit. The other reports booking details for an event. It
 * chooses between request-level and function-level capacity, name and date, then compares the
 * current attendance with that capacity. Both run every query through the application transaction
 * object sqlca.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_elrilin_request : PBNonVisualObject
{
    /// <summary>
    /// Returns a c__ws_result whose ws_status and ws_message describe the outcome. When login
    /// succeeds but no insurance officer is configured, nothing is sent and the result keeps the
    /// values it was created with.
    /// </summary>
    [PBFunctionAttribute("ws_notify_insurance_officer", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__ws_result ws_notify_insurance_officer(PBString user_id, PBString password, PBLong request_id)
    {
        PBLong ws_status = PBLong.DefaultValue;
        PBString ws_message = PBString.DefaultValue;
        PBString officer_code = PBString.DefaultValue;
        PBString sender_code = PBString.DefaultValue;
        PBBoolean validated = PBBoolean.DefaultValue;
        PBDateTime attach_datetime = PBDateTime.DefaultValue;
        PBDateTime comment_datetime = PBDateTime.DefaultValue;
        PBDate today_date = PBDate.DefaultValue;
        PBTime now_time = PBTime.DefaultValue;
        // The result and message structures are created through the current session, so each one
        // exists before any branch fills it.
        c__login_result st_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        c__ws_result st_ws_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        c__st_rs_req_mail st_req_mail = (c__st_rs_req_mail)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_mail));
        c__st_rs_notify_ret st_rs_notify_ret = (c__st_rs_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_notify_ret));

        // The login result is cloned, so the fields read below come from a copy of what
        // f_check_login returned.
        st_login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        validated = st_login_result.validated;
        ws_status = st_login_result.ws_status;
        if( validated == false ) 
        {
            ws_message = st_login_result.ws_message;
            st_ws_result.ws_status = ws_status;
            st_ws_result.ws_message = ws_message;
        }
        else 
        {
            IntPtr sender_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
            IPBValue[] sender_output = new IPBValue[]{sender_code};
            // The user id is compared in upper case on both sides, so 'jdoe' and 'JDOE' find the
            // same sr_responsible row. The responsible code becomes the sender on the log entry
            // and on the note row.
            DBStatement sender_statement = new DBStatement(
                new DBStatement(new string[]{"select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")"}, new IPBValue[]{user_id}), 
                new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
            PBSQL.Select(sender_handle, sender_statement, 
                new IPBValue[]{user_id}, 
                sender_output, 
                new PBDataType[]{PBDataType.String}, 
                c__traveller.GetCurrentApplication().sqlca);
            sender_code = (PBString)sender_output[0];
            IntPtr officer_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
            IPBValue[] officer_output = new IPBValue[]{officer_code};
            // This query has no WHERE clause and reads insurance_officer directly from
            // sr_parameters.
            DBStatement officer_statement = new DBStatement(
                new DBStatement(new string[]{"select insurance_officer     from sr_parameters "}, (IPBValue[])null), 
                new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
            PBSQL.Select(officer_handle, officer_statement, 
                (IPBValue[])null, 
                officer_output, 
                new PBDataType[]{PBDataType.String}, 
                c__traveller.GetCurrentApplication().sqlca);
            officer_code = (PBString)officer_output[0];
            // A null or empty officer code skips the mail, the log entry and the note insert.
            if( !(PBSystemFunctions.IsNull(officer_code) || officer_code == new PBString(""))) 
            {
                st_req_mail.s_officer_id = officer_code;
                st_req_mail.s_req_id = request_id;
                // Action id 0 and officer type B are used in both the mail structure and the log
                // entry below, so the two records agree.
                st_req_mail.s_act_id = new PBInt(0);
                st_req_mail.s_officer_type = new PBString("B");
                // The mail body is built from the request id with action 0 and the fixed
                // notification text. The remaining arguments are passed as they stand.
                st_req_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(request_id, new PBInt(0), new PBString("Being Insurance Officer... you have been notified of this request as there could be a potential claim."), new PBString(""), new PBString("Y"));
                st_req_mail.s_reason = new PBString("- Insurance Officer");
                c__f_rs_send_mail.f_rs_send_mail(st_req_mail);
                st_rs_notify_ret.s_request_id = request_id;
                st_rs_notify_ret.s_action_id = new PBInt(0);
                st_rs_notify_ret.s_officer_code = officer_code;
                st_rs_notify_ret.s_officer_type = new PBString("B");
                st_rs_notify_ret.s_log_type = new PBString("G");
                st_rs_notify_ret.s_comments = new PBString("Being Insurance Officer, you have been notified of this request as there could be a potential claim");
                st_rs_notify_ret.s_auto_ind = new PBString("N");
                st_rs_notify_ret.s_class = new PBString("R");
                st_rs_notify_ret.s_sender_code = sender_code;
                // The entry structure is passed by reference, so f_rs_write_notify_entry can
                // change its fields during the call.
                c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>(ref st_rs_notify_ret);
                today_date = PBSystemFunctions.Today();
                // DateTime given only a date yields midnight of today, so note_date holds the day
                // alone, while note_time below carries the date together with the current clock
                // time.
                attach_datetime = PBSystemFunctions.DateTime(today_date);
                now_time = PBSystemFunctions.Now();
                comment_datetime = PBSystemFunctions.DateTime(today_date, now_time);
                // Auto-commit is turned off so the insert stays open until the explicit Commit or
                // Rollback that follows.
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                IntPtr insert_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                // The literal text sets action_id to 0, note_code to INSNOTE, note_desc to a fixed
                // description and doc_name to an empty string. The four bound values go, in order,
                // to request_id, note_date, note_time and officer_code, so the sender code is the
                // value stored in officer_code.
                DBStatement insert_statement = new DBStatement(
                    new string[]{"insert into sr_new_attach (request_id,action_id,note_code,note_date,note_time,note_desc,doc_name,officer_code)   values (", 
                        ",0,'INSNOTE',", ",", ",'Insurance officer notified','',", ")"}, 
                    new IPBValue[]{request_id, attach_datetime, comment_datetime, sender_code});
                PBSQL.Insert(insert_handle, insert_statement, 
                    new IPBValue[]{request_id, attach_datetime, comment_datetime, sender_code}, 
                    c__traveller.GetCurrentApplication().sqlca);
                // SQLCode 0 means the insert succeeded and is committed; any other code, such as
                // -1 for a database error, rolls it back.
                if( c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) 
                {
                    PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                }
                else 
                {
                    PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                }
                // These values are set after the commit or rollback, only inside the branch where
                // an officer was found.
                st_ws_result.ws_status = new PBInt(0);
                st_ws_result.ws_message = new PBString("Notification sent to Insurance Officer");
            }
        }
        return st_ws_result;
    }
    /// <summary>
    /// Returns c__event_details holding one of three outcomes: the login failure, status -1 when
    /// the event is full, or the event name, date, capacity, free places, attendee count and
    /// today's booking date.
    /// </summary>
    [PBFunctionAttribute("ws_get_event_details", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__event_details ws_get_event_details(PBString user_id, PBString password, PBString service_code, PBString request_code, PBString function_code, PBString customer_surname, PBString customer_given_name, PBString customer_title)
    {
        PBLong ws_status = PBLong.DefaultValue;
        PBInt request_maximum = PBInt.DefaultValue;
        PBInt function_maximum = PBInt.DefaultValue;
        PBInt maximum_slot = PBInt.DefaultValue;
        PBInt attendance_count = PBInt.DefaultValue;
        PBInt free_slots = PBInt.DefaultValue;
        PBString ws_message = PBString.DefaultValue;
        PBString request_name = PBString.DefaultValue;
        PBString function_name = PBString.DefaultValue;
        PBString new_is_max = PBString.DefaultValue;
        PBString event_name = PBString.DefaultValue;
        PBString on_behalf_of = PBString.DefaultValue;
        PBBoolean validated = PBBoolean.DefaultValue;
        PBDateTime request_date = PBDateTime.DefaultValue;
        PBDateTime function_date = PBDateTime.DefaultValue;
        PBDate new_date = PBDate.DefaultValue;
        PBDate booking_date = PBDate.DefaultValue;
        c__event_details st_event_details = (c__event_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__event_details));
        c__login_result st_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));

        // validate login
        st_login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        validated = st_login_result.validated;
        ws_status = st_login_result.ws_status;
        ws_message = st_login_result.ws_message;
        if( validated == false ) 
        {
            // On a failed login only the status and message are set; the event fields keep their
            // defaults.
            st_event_details.ws_status = ws_status;
            st_event_details.ws_message = ws_message;
        }
        else 
        {

            // first get maximum attendance for request
            IPBValue[] request_output = new IPBValue[]{request_maximum, request_name, request_date};
            IntPtr request_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
            DBStatement request_statement = new DBStatement(
                new DBStatement(new string[]{"select max_no,request_name,on_date     from sr_request_types    where service_code = ", "    and request_code = ", " "}, 
                    new IPBValue[]{service_code, request_code}), 
                new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
            PBSQL.Select(request_handle, request_statement, 
                new IPBValue[]{service_code, request_code}, 
                request_output, 
                new PBDataType[]{PBDataType.Int, PBDataType.String, PBDataType.DateTime}, 
                c__traveller.GetCurrentApplication().sqlca);
            request_maximum = (PBInt)request_output[0];
            request_name = (PBString)request_output[1];
            request_date = (PBDateTime)request_output[2];
            // With N as the default, the request-level values are used unless a function row
            // explicitly overrides them.
            new_is_max = new PBString("N");
            // The function row is read only when function_code is neither null nor empty;
            // otherwise the function query is skipped.
            if( !(PBSystemFunctions.IsNull(function_code) || function_code == new PBString(""))) 
            {

                // we are examining a request function, so get maximum and  on_date
                IPBValue[] function_output = new IPBValue[]{function_maximum, new_is_max, function_name, function_date};
                IntPtr function_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                DBStatement function_statement = new DBStatement(
                    new DBStatement(new string[]{"select max_no,oride_ind,function_name,on_date     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, 
                        new IPBValue[]{service_code, request_code, function_code}), 
                    new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
                PBSQL.Select(function_handle, function_statement, 
                    new IPBValue[]{service_code, request_code, function_code}, 
                    function_output, 
                    new PBDataType[]{PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.DateTime}, 
                    c__traveller.GetCurrentApplication().sqlca);
                function_maximum = (PBInt)function_output[0];
                new_is_max = (PBString)function_output[1];
                function_name = (PBString)function_output[2];
                function_date = (PBDateTime)function_output[3];
                // A null oride_ind is treated as N, so a function with no override flag falls back
                // to the request values.
                if( PBSystemFunctions.IsNull(new_is_max)) 
                {
                    new_is_max = new PBString("N");
                }
            }
            // Only Y selects the function values. For example, request max_no 50 and function
            // max_no 20 with oride_ind Y give maximum_slot 20. With oride_ind N the result keeps
            // 50 and the request name and date, even though the function row was read.
            if( new_is_max == new PBString("Y")) 
            {
                maximum_slot = function_maximum;
                event_name = function_name;
                // Date drops the time part of on_date, leaving just the event day.
                new_date = PBSystemFunctions.Date(function_date);
            }
            else 
            {
                maximum_slot = request_maximum;
                event_name = request_name;
                new_date = PBSystemFunctions.Date(request_date);
            }
            booking_date = PBSystemFunctions.Today();
            // Nulls are replaced with empty strings because concatenating a null PowerBuilder
            // string yields null, which would blank the whole name.
            if( PBSystemFunctions.IsNull(customer_surname)) 
            {
                customer_surname = new PBString("");
            }
            if( PBSystemFunctions.IsNull(customer_given_name)) 
            {
                customer_given_name = new PBString("");
            }
            if( PBSystemFunctions.IsNull(customer_title)) 
            {
                customer_title = new PBString("");
            }
            // Only the title is trimmed, so title 'Mr', given name 'Ann' and a null surname give
            // 'Mr Ann ' with a trailing space.
            on_behalf_of = PBSystemFunctions.Trim(customer_title) + new PBString(" ") + customer_given_name + new PBString(" ") + customer_surname;
            // The current booking count comes from f_rs_get_event_places, which receives the
            // function code even when it is empty.
            attendance_count = c__f_rs_get_event_places.f_rs_get_event_places(service_code, request_code, function_code);
            // A full or overbooked event is an error. With maximum_slot 20, a count of 20 or of 23
            // both return -1 and leave the event fields unset.
            if( attendance_count >= maximum_slot) 
            {
                st_event_details.ws_status = new PBInt(-1);
                st_event_details.ws_message = new PBString("Error - Event is already at the maximum number of bookings, with no ") + new PBString("free places currently available!");
            }
            else 
            {
                // With maximum_slot 20 and 13 attendees, free_slots is 7. This branch runs only
                // when the count is below the maximum, so the result is at least 1.
                free_slots = maximum_slot - attendance_count;
                st_event_details.event_name = event_name;
                st_event_details.on_behalf_of = on_behalf_of;
                st_event_details.event_date = new_date;
                st_event_details.maximum_slot = maximum_slot;
                st_event_details.free_slots = free_slots;
                st_event_details.total_attendees = attendance_count;
                // The booking date is the date on which the call runs, not the event date.
                st_event_details.booking_date = booking_date;
            }
        }
        return st_event_details;
    }
}
