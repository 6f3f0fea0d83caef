/*
 * Applies a web-service edit to one service request: after checking the caller's credentials it
 * reads the request's current booking date and time, code fields and type, writes the new values,
 * and records what changed. Current values are loaded from sr_requests and sr_req_ufields into
 * locals before any update, because the audit step afterwards compares those old values with the
 * incoming parameters. The main update and the type update run with AutoCommit off and are
 * committed or rolled back one at a time on the application's sqlca. Each changed field gets an
 * audit entry, and any change adds one event entry for the request. The returned string is the
 * login message, "SUCCESS" or an error text naming the request.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_elrilin_request : PBNonVisualObject
{
    /// <summary>
    /// Returns the string to hand back to the web caller; when the login fails this is the login
    /// result's message rather than a status word. A null or empty due_datetime keeps the stored
    /// booking date and time, but every other detail parameter is written exactly as given, so a
    /// caller must send the current value for any field it does not mean to change.
    /// </summary>
    [PBFunction("ws_modify_request_details", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBString ws_modify_request_details(PBString user_id, PBString password, PBLong request_id, PBString request_type, PBString due_datetime, PBString provider, PBString division, PBString department, PBString how_received, PBString reference_no, PBString priority, PBString centre)
    {
        PBString ls_ws_status = PBString.DefaultValue;
        PBString ls_ws_message = PBString.DefaultValue;
        PBString ls_req_type_cur = PBString.DefaultValue;
        PBString ls_req_pro_cur = PBString.DefaultValue;
        PBString ls_req_div_cur = PBString.DefaultValue;
        PBString ls_req_dep_cur = PBString.DefaultValue;
        PBString ls_req_rec_cur = PBString.DefaultValue;
        PBString ls_req_pri_cur = PBString.DefaultValue;
        PBString ls_req_ref_cur = PBString.DefaultValue;
        PBString ls_req_cen_cur = PBString.DefaultValue;
        PBString ls_desc = PBString.DefaultValue;
        PBString ls_new_desc = PBString.DefaultValue;
        PBString ls_parm = PBString.DefaultValue;
        PBString ls_req_officer = PBString.DefaultValue;
        PBString ls_request_id_asstring = PBString.DefaultValue;
        PBBoolean lb_error = PBBoolean.DefaultValue;
        PBBoolean lb_values_changed = new PBBoolean(false);
        PBDateTime ldt_req_bookdate = PBDateTime.DefaultValue;
        PBDateTime ldt_req_booktime = PBDateTime.DefaultValue;
        PBDateTime ldt_dt_datetime = PBDateTime.DefaultValue;
        PBDateTime ldt_dt_datetime_cur = PBDateTime.DefaultValue;
        // The structure instances come from the current session; lstr_code_ret is reused for every
        // description lookup below, and lstr_event is filled only when something changed.
        c__login_result lstr_result = (c__login_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        c__st_rs_code_ret lstr_code_ret = (c__st_rs_code_ret) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
        c__st_event_ret lstr_event = (c__st_event_ret) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_event_ret));
        // The login result is copied with PBClone, and its validated flag decides whether the
        // method goes on.
        lstr_result = (c__login_result) PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        lb_error = lstr_result.validated;
        // lb_error holds the validated flag, so false here means the credentials were not accepted
        // and the method returns before any database read.
        if (lb_error == new PBBoolean(false))
        {
            ls_ws_message = lstr_result.ws_message;
            ls_ws_status = ls_ws_message;
            return ls_ws_status;
        }
        // Looks up the caller's officer code, matching user_id without regard to case; the value
        // is used only as the officer on the event entry at the end.
        IPBValue[] la_officer_out = new IPBValue[] { ls_req_officer };
        PBSQL.Select(
            PBSession.CurrentSession.rtthis,
            new DBStatement(
                new DBStatement(
                    new[] 
                        {
                            "select responsible_code     from sr_responsible    where upper (user_id)= upper (",
                            ")"}, 
                    new IPBValue[] { user_id }
                    ),
                new DBOutputVarInfo[] { new DBOutputVarInfo(false) }
                ), 
                new IPBValue[] { user_id }, 
                la_officer_out, 
            new PBDataType[] { PBDataType.String }, 
            c__traveller.GetCurrentApplication().sqlca);
        // PBSQL.Select fills the output array rather than the local variables, so each value has
        // to be copied back from its slot.
        ls_req_officer = (PBString) la_officer_out[0];
        // The status starts as success; only the two update-failure branches below replace it.
        ls_ws_status = new PBString("SUCCESS");
        ls_request_id_asstring = PBSystemFunctions.String(request_id);
        // The nine slots match the nine selected columns by position, and the type list must
        // follow the same order; the reads below depend on it.
        IPBValue[] la_request_out = new IPBValue[] { ldt_req_bookdate,ldt_req_booktime,ls_req_pro_cur,ls_req_pri_cur,ls_req_cen_cur,ls_req_div_cur,ls_req_dep_cur,ls_req_rec_cur,ls_req_ref_cur };
        PBSQL.Select(
            PBSession.CurrentSession.rtthis,
            new DBStatement(
                new DBStatement(
                    new string[] { "select booked_date,booked_time,provider_no,priority_code,centre_code,div_code,dep_code,received_code,refer_no     from sr_requests    where request_id = ", " " }, new IPBValue[] { request_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { request_id }, la_request_out, new PBDataType[] { PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        ldt_req_bookdate = (PBDateTime) la_request_out[0];
        ldt_req_booktime = (PBDateTime) la_request_out[1];
        ls_req_pro_cur = (PBString) la_request_out[2];
        ls_req_pri_cur = (PBString) la_request_out[3];
        ls_req_cen_cur = (PBString) la_request_out[4];
        ls_req_div_cur = (PBString) la_request_out[5];
        ls_req_dep_cur = (PBString) la_request_out[6];
        ls_req_rec_cur = (PBString) la_request_out[7];
        ls_req_ref_cur = (PBString) la_request_out[8];

        // The request type is kept in a separate table, sr_req_ufields, as its language_code
        // column.
        IPBValue[] la_type_out = new IPBValue[] { ls_req_type_cur };
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select language_code     from sr_req_ufields    where request_id = ", " " }, new IPBValue[] { request_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { request_id }, la_type_out, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        ls_req_type_cur = (PBString) la_type_out[0];

        // Stored nulls become empty strings so that a null column and an incoming empty string
        // count as the same value in the change checks below, and no audit entry is written for
        // such a pair.
        if (PBSystemFunctions.IsNull(ls_req_pro_cur))
        {
            ls_req_pro_cur = new PBString("");
        }
        if (PBSystemFunctions.IsNull(ls_req_pri_cur))
        {
            ls_req_pri_cur = new PBString("");
        }
        if (PBSystemFunctions.IsNull(ls_req_cen_cur))
        {
            ls_req_cen_cur = new PBString("");
        }
        if (PBSystemFunctions.IsNull(ls_req_div_cur))
        {
            ls_req_div_cur = new PBString("");
        }
        if (PBSystemFunctions.IsNull(ls_req_dep_cur))
        {
            ls_req_dep_cur = new PBString("");
        }
        if (PBSystemFunctions.IsNull(ls_req_rec_cur))
        {
            ls_req_rec_cur = new PBString("");
        }
        if (PBSystemFunctions.IsNull(ls_req_ref_cur))
        {
            ls_req_ref_cur = new PBString("");
        }
        if (PBSystemFunctions.IsNull(ls_req_type_cur))
        {
            ls_req_type_cur = new PBString("");
        }
        // A null or empty due_datetime means keeping the current booking; any other text is parsed
        // into two values.
        if (!(PBSystemFunctions.IsNull(due_datetime) | due_datetime == new PBString("")))
        {
            // booked_time receives the full date and time, while booked_date gets the same day at
            // midnight; for input with time 14:30, ldt_dt_datetime keeps 14:30 and
            // ldt_dt_datetime_cur holds that day at 00:00:00.
            ldt_dt_datetime = PBSystemFunctions.DateTime(due_datetime);
            ldt_dt_datetime_cur = PBSystemFunctions.DateTime(PBSystemFunctions.Date(due_datetime), PBSystemFunctions.Time(new PBString("00:00:00")));
        }
        else
        {
            // Reusing the stored values writes them back unchanged and makes the due-date audit
            // check below find no difference.
            ldt_dt_datetime = ldt_req_booktime;
            ldt_dt_datetime_cur = ldt_req_bookdate;
        }
        // With AutoCommit off, the commit or rollback below decides whether the update persists.
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
        // The two booking values come first, in the same order as their placeholders; request_type
        // is not part of this statement.
        PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "update sr_requests    set booked_date = ", ",   booked_time = ", ",   provider_no = ", ",   centre_code = ", ",   div_code = ", ",   dep_code = ", ",   received_code = ", ",   refer_no = ", ",   priority_code = ", "    where request_id = ", " " }, new IPBValue[] { ldt_dt_datetime_cur,ldt_dt_datetime,provider,centre,division,department,how_received,reference_no,priority,request_id }), new IPBValue[] { ldt_dt_datetime_cur,ldt_dt_datetime,provider,centre,division,department,how_received,reference_no,priority,request_id }, c__traveller.GetCurrentApplication().sqlca);

        // Audit entries and the event entry are written only when the main update succeeded; on
        // failure none are written.
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
        {
            // This commit happens before the type update, so a later rollback in this branch can
            // only undo the sr_req_ufields change.
            PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

            // The type is written only when it differs from the stored one.
            if (ls_req_type_cur != request_type)
            {
                PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "update sr_req_ufields    set language_code = ", "    where request_id = ", " " }, new IPBValue[] { request_type,request_id }), new IPBValue[] { request_type,request_id }, c__traveller.GetCurrentApplication().sqlca);

            }
            // When the type was unchanged, no statement has run since the main update, so this
            // tests that update's SQLCode, which is zero here, and commits again.
            if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
            {
                PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
            else
            {
                // The status becomes an error text, yet the audit checks below still run,
                // including the request-type entry.
                ls_ws_status = new PBString("ERROR updating request ") + PBSystemFunctions.String(request_id) + new PBString(" ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

            }
            // Both times are formatted to the minute, so a change in seconds alone is not audited;
            // the old value compared is the stored booked_time, not booked_date.
            if (PBSystemFunctions.String(ldt_req_booktime, new PBString("dd-mmm-yyyy hh:mmAM/PM")) != PBSystemFunctions.String(ldt_dt_datetime, new PBString("dd-mmm-yyyy hh:mmAM/PM")))
            {
                c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("REQUEST"), new PBString("DETAIL"), new PBString("DUE DATE/TIME"), new PBString("M"), ls_request_id_asstring, PBSystemFunctions.String(ldt_req_booktime, new PBString("dd-mmm-yyyy hh:mmAM/PM")), PBSystemFunctions.String(ldt_dt_datetime, new PBString("dd-mmm-yyyy hh:mmAM/PM")));

                lb_values_changed = new PBBoolean(true);
            }
            // For code fields the audit stores descriptions, not raw codes: f_rs_get_code_desc is
            // called once with the old code and once with the new, using the same code number for
            // both.
            if (ls_req_pro_cur != provider)
            {
                // Only s_code_no and s_key1 are set here; other fields of lstr_code_ret keep
                // whatever earlier lookups in this call left in them.
                lstr_code_ret.s_code_no = new PBInt(1);
                lstr_code_ret.s_key1 = ls_req_pro_cur;
                ls_parm = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code_ret);
                ls_desc = ls_parm;
                lstr_code_ret.s_code_no = new PBInt(1);
                lstr_code_ret.s_key1 = provider;
                ls_parm = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code_ret);
                ls_new_desc = ls_parm;
                c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("REQUEST"), new PBString("DETAIL"), new PBString("PROVIDER"), new PBString("M"), ls_request_id_asstring, ls_desc, ls_new_desc);

                lb_values_changed = new PBBoolean(true);
            }
            if (ls_req_cen_cur != centre)
            {
                lstr_code_ret.s_code_no = new PBInt(41);
                lstr_code_ret.s_key1 = ls_req_cen_cur;
                ls_parm = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code_ret);
                ls_desc = ls_parm;
                lstr_code_ret.s_code_no = new PBInt(41);
                lstr_code_ret.s_key1 = centre;
                ls_parm = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code_ret);
                ls_new_desc = ls_parm;
                c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("REQUEST"), new PBString("DETAIL"), new PBString("CENTRE"), new PBString("M"), ls_request_id_asstring, ls_desc, ls_new_desc);

                lb_values_changed = new PBBoolean(true);
            }
            if (ls_req_div_cur != division)
            {
                lstr_code_ret.s_code_no = new PBInt(16);
                lstr_code_ret.s_key1 = ls_req_div_cur;
                ls_parm = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code_ret);
                ls_desc = ls_parm;
                lstr_code_ret.s_code_no = new PBInt(16);
                lstr_code_ret.s_key1 = division;
                ls_parm = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code_ret);
                ls_new_desc = ls_parm;
                c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("REQUEST"), new PBString("DETAIL"), new PBString("DIVISION"), new PBString("M"), ls_request_id_asstring, ls_desc, ls_new_desc);

                lb_values_changed = new PBBoolean(true);
            }
            if (ls_req_dep_cur != department)
            {
                lstr_code_ret.s_code_no = new PBInt(17);
                // Department descriptions take two keys, division and department, so the old
                // lookup uses the stored division and the new one uses the incoming division.
                lstr_code_ret.s_key1 = ls_req_div_cur;
                lstr_code_ret.s_key2 = ls_req_dep_cur;
                ls_parm = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code_ret);
                ls_desc = ls_parm;
                // s_key2 is not cleared afterwards, so the received, priority and type lookups
                // below still carry the incoming department in it.
                lstr_code_ret.s_code_no = new PBInt(17);
                lstr_code_ret.s_key1 = division;
                lstr_code_ret.s_key2 = department;
                ls_parm = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code_ret);
                ls_new_desc = ls_parm;
                c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("REQUEST"), new PBString("DETAIL"), new PBString("DEPARTMENT"), new PBString("M"), ls_request_id_asstring, ls_desc, ls_new_desc);

                lb_values_changed = new PBBoolean(true);
            }
            if (ls_req_rec_cur != how_received)
            {
                lstr_code_ret.s_code_no = new PBInt(40);
                lstr_code_ret.s_key1 = ls_req_rec_cur;
                ls_parm = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code_ret);
                ls_desc = ls_parm;
                lstr_code_ret.s_code_no = new PBInt(40);
                lstr_code_ret.s_key1 = how_received;
                ls_parm = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code_ret);
                ls_new_desc = ls_parm;
                c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("REQUEST"), new PBString("DETAIL"), new PBString("RECEIVED VIA"), new PBString("M"), ls_request_id_asstring, ls_desc, ls_new_desc);

                lb_values_changed = new PBBoolean(true);
            }
            if (ls_req_pri_cur != priority)
            {
                lstr_code_ret.s_code_no = new PBInt(23);
                lstr_code_ret.s_key1 = ls_req_pri_cur;
                ls_parm = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code_ret);
                ls_desc = ls_parm;
                lstr_code_ret.s_code_no = new PBInt(23);
                lstr_code_ret.s_key1 = priority;
                ls_parm = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code_ret);
                ls_new_desc = ls_parm;
                c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("REQUEST"), new PBString("DETAIL"), new PBString("PRIORITY"), new PBString("M"), ls_request_id_asstring, ls_desc, ls_new_desc);

                lb_values_changed = new PBBoolean(true);
            }
            // The reference number has no description lookup; the old and new raw values go
            // straight into the audit entry.
            if (ls_req_ref_cur != reference_no)
            {
                c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("REQUEST"), new PBString("DETAIL"), new PBString("REFER NO"), new PBString("M"), ls_request_id_asstring, ls_req_ref_cur, reference_no);

                lb_values_changed = new PBBoolean(true);
            }
            // This is the same comparison that chose the sr_req_ufields update, so the entry is
            // written whenever a type update was attempted, whether it committed or not.
            if (ls_req_type_cur != request_type)
            {
                lstr_code_ret.s_code_no = new PBInt(42);
                lstr_code_ret.s_key1 = ls_req_type_cur;
                ls_parm = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code_ret);
                ls_desc = ls_parm;
                lstr_code_ret.s_code_no = new PBInt(42);
                lstr_code_ret.s_key1 = request_type;
                ls_parm = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code_ret);
                ls_new_desc = ls_parm;
                c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("REQUEST"), new PBString("DETAIL"), new PBString("REQUEST TYPE"), new PBString("M"), ls_request_id_asstring, ls_desc, ls_new_desc);

                lb_values_changed = new PBBoolean(true);
            }
            // One event entry covers all changes, however many fields were audited.
            if (lb_values_changed == new PBBoolean(true))
            {
                lstr_event.s_key_id.AssignFrom(request_id);
                lstr_event.s_class = new PBString("R");
                lstr_event.s_type = new PBString("Changed");
                lstr_event.s_desc = new PBString("Basic Details Changed");
                // The officer is the code looked up from sr_responsible for the calling user at
                // the start.
                lstr_event.s_officer = ls_req_officer;
                c__f_set_event_entry.f_set_event_entry(lstr_event);

            }
        }
        else
        {
            // Nothing in this call has been committed yet, so the rollback undoes the failed main
            // update, and no audit or event entry is written.
            ls_ws_status = new PBString("ERROR updating request ") + PBSystemFunctions.String(request_id) + new PBString(" ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
            PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

        }
        // Returns "SUCCESS" unless one of the two update branches stored an error text.
        return ls_ws_status;
    }
}
