/*
 * Adds a comment to an action through a web-service call. It checks the login, stores the comment
 * as action notes, and only if that store reports success writes an event-log entry. It then
 * e-mails the action's assigned officer, the request's responsible officer and the officers of
 * other unfinalised actions on the request, as the three Y flags select, and writes a notify-log
 * entry for each e-mail. One mail structure and one log structure are reused for every recipient,
 * with each field set again before each send. The officer code looked up from the user id is the
 * sender throughout, and the method returns the login message on failure, otherwise the note
 * function's result.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

/// <summary>
/// PowerBuilder user object class ws_elrilin_action.
/// Location: c:\devt\elrilin\belnenor\elrilin_action_ws.pbl
/// </summary>
public partial class c__ws_elrilin_action : Sybase.PowerBuilder.PBNonVisualObject {
    #region Functions

    /// <summary>
    /// Returns ls_message: the login check's message when validation fails, else whatever
    /// f_rs_set_actn_notes returns. Mail and logging run only when that value upper-cases to
    /// SUCCESS.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("ws_add_action_comment", Sybase.PowerBuilder.PBModifier.Unknown, Sybase.PowerBuilder.PBFunctionType.Unknown)]
    public virtual PBString ws_add_action_comment(PBString user_id, PBString password, PBString comment_text, PBLong action_id, PBLong request_id, PBString email_act_officer, PBString email_resp_officer, PBString email_all_officer, PBString action_required, PBString t_action) {
    PBLong ll_login_status = PBLong.DefaultValue;
    PBLong ll_pos = PBLong.DefaultValue;
    PBLong i = PBLong.DefaultValue;
    PBLong ll_count = PBLong.DefaultValue;
    PBUnboundedLongArray la_returnaction_ids = new PBUnboundedLongArray();
    PBString ls_officer = PBString.DefaultValue;
    PBString ls_officer_desc = PBString.DefaultValue;
    PBString ls_message = PBString.DefaultValue;
    PBString ls_code = PBString.DefaultValue;
    PBString ls_resp_officer = PBString.DefaultValue;
    PBString ls_act_officer = PBString.DefaultValue;
    PBString ls_key1 = PBString.DefaultValue;
    PBUnboundedStringArray la_returnresp_officers = new PBUnboundedStringArray();
    PBString ls_ret = PBString.DefaultValue;
    PBBoolean lb_ret = PBBoolean.DefaultValue;
    // These structures are created once and reused; later blocks overwrite their fields rather
    // than creating new instances per recipient.
    c__login_result l_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
    c__st_event_ret l_event_detail = (c__st_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_event_ret));
    c__st_rs_req_mail l_mail = (c__st_rs_req_mail)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_mail));
    c__st_rs_notify_ret l_log = (c__st_rs_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_notify_ret));
    c__st_rs_code_ret ls_code_rec = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
      // Both cursors stay null unless the all-officers branch runs, and then only one of them is
      // opened.
      DBCursor ld_cur_assens = null;
      DBCursor ld_cur_assens2 = null;
    // The login result is cloned, and its validated flag, status and message are copied into
    // locals; ls_ret keeps the login message for the final Pos check.
    l_login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
    lb_ret =l_login_result.validated;
    ll_login_status =l_login_result.ws_status;
    ls_ret =l_login_result.ws_message;
          if ((bool)(lb_ret == new PBBoolean(false)))
          {
      ls_message = ls_ret;
          }
          else
          {
            // get officer from userid
            if ((bool)(PBSystemFunctions.IsNull(t_action) | t_action == new PBString("")))
            {
        // A null or empty action label defaults to Action, so the mail subject and log text always
        // have a label, e.g. Comment added to Action 42 (required text).
        t_action = new PBString("Action");
            }
            // Embedded SELECT pattern: the output array is seeded with the current variable,
            // PBSQL.Select fills it, and the value is read back. The user id is compared
            // upper-cased on both sides, so the match ignores case.
            IPBValue[] l_officer_out = new IPBValue[] { ls_officer };
            PBSQL.Select(PBSession.CurrentSession.rtthis,
      new DBStatement(new DBStatement(new string[] {"select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")"}, new IPBValue[] {user_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}),
      new IPBValue[] {user_id}, l_officer_out, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            ls_officer = (PBString)l_officer_out[0];
            // The notes are written before any notification; a result other than SUCCESS (any
            // letter case) skips the event log, all mail and all notify entries, and that result
            // is returned as is.
            ls_message = c__f_rs_set_actn_notes.f_rs_set_actn_notes(action_id, comment_text, ls_officer);
            // if the action is to be logged the return value will be success
            if ((bool)(PBSystemFunctions.Upper(ls_message) == new PBString("SUCCESS")))
            {
        // Add entry to the event log
        l_event_detail.s_key_id.AssignFrom((PBDecimal)action_id);
        // The event is keyed by action_id (as a decimal) with class A and type Comment, and the
        // comment text as its description.
        l_event_detail.s_class = new PBString("A");
        l_event_detail.s_type = new PBString("Comment");
        l_event_detail.s_desc = comment_text;
        l_event_detail.s_officer = ls_officer;
        c__f_set_event_entry.f_set_event_entry(l_event_detail);
        // 1a. send mail to assigned officer
        if ((bool)(email_act_officer == new PBString("Y")))
        {
          // The assigned officer is read from sr_assigned_to for this one action and becomes both
          // the mail recipient and the log's officer code.
          IPBValue[] l_act_out = new IPBValue[] { ls_act_officer };
          PBSQL.Select(PBSession.CurrentSession.rtthis,
      new DBStatement(new DBStatement(new string[] {"select responsible_code     from sr_assigned_to    where action_id = ", " "}, new IPBValue[] {action_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}),
      new IPBValue[] {action_id}, l_act_out, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
          ls_act_officer = (PBString)l_act_out[0];
                    
          l_mail.s_officer_id = ls_act_officer;
          l_mail.s_req_id = request_id;
          l_mail.s_act_id = action_id;
          // The body is built from request, action, a subject line and the comment text. This
          // subject has two spaces after this, unlike the responsible-officer and all-officer
          // mails.
          l_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(request_id, action_id, new PBString("Comment added to this  ") + t_action + new PBString(" ") + PBSystemFunctions.String(action_id) + new PBString(" (") + action_required + new PBString(") "), comment_text, new PBString("Y"));
          l_mail.s_reason = new PBString("Comment added to ") + t_action + new PBString(" ") + PBSystemFunctions.String(action_id) + new PBString(" (") + action_required + new PBString(")");
          l_mail.s_sender_code = ls_officer;
          l_mail.s_officer_type = new PBString("A");
          c__f_rs_send_mail.f_rs_send_mail(l_mail);
          // send to log file.
          l_log.s_request_id = request_id;
          l_log.s_action_id = action_id;
          l_log.s_officer_code = ls_act_officer;
          l_log.s_officer_type = new PBString("A");
          l_log.s_log_type = new PBString("H");
          l_log.s_class = new PBString("A");
          // Code table 6 is looked up with the commenting officer's code as key, and the
          // description it returns names the commenter in the log text, giving Action Comment made
          // by <description> then a CR-LF, then the comment.
          ls_code_rec.s_code_no = new PBInt(6);
          ls_code_rec.s_key1 = ls_officer;
          ls_code = c__f_rs_get_code_desc.f_rs_get_code_desc(ls_code_rec);
          ls_officer_desc = t_action + new PBString(" Comment made by ") + ls_code + new PBString(" \r\n ") + comment_text;
          l_log.s_comments = ls_officer_desc;
          l_log.s_auto_ind = new PBString("N");
          l_log.s_sender_code = ls_officer;
          // l_log is passed by ref, so the notify function may change its fields; every field used
          // is reassigned before the next write.
          c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>(ref l_log);
        }
        // 2a. send mail to responsible officer
        if ((bool)(email_resp_officer == new PBString("Y")))
        {
          // The responsible officer comes from the request row, not the action, and is sent mail
          // with officer type R.
          IPBValue[] l_resp_out = new IPBValue[] { ls_resp_officer };
          PBSQL.Select(PBSession.CurrentSession.rtthis,
      new DBStatement(new DBStatement(new string[] {"select responsible_code     from sr_requests    where request_id = ", " "}, new IPBValue[] {request_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}),
      new IPBValue[] {request_id}, l_resp_out, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
          ls_resp_officer = (PBString)l_resp_out[0];
                    
          l_mail.s_officer_id = ls_resp_officer;
          l_mail.s_req_id = request_id;
          l_mail.s_act_id = action_id;
          l_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(request_id, action_id, new PBString("Comment added to this ") + t_action + new PBString(" ") + PBSystemFunctions.String(action_id) + new PBString(" (") + action_required + new PBString(")"), comment_text, new PBString("Y"));
          l_mail.s_reason = new PBString("Comment Added to ") + t_action + new PBString(" ") + PBSystemFunctions.String(action_id) + new PBString(" (") + action_required + new PBString(")");
          l_mail.s_sender_code = ls_officer;
          l_mail.s_officer_type = new PBString("R");
          c__f_rs_send_mail.f_rs_send_mail(l_mail);
          // send to log file.
          l_log.s_request_id = request_id;
          l_log.s_action_id = action_id;
          l_log.s_officer_code = ls_resp_officer;
          l_log.s_officer_type = new PBString("R");
          l_log.s_log_type = new PBString("H");
          l_log.s_class = new PBString("A");
          ls_code_rec.s_code_no = new PBInt(6);
          ls_code_rec.s_key1 = ls_officer;
          ls_code = c__f_rs_get_code_desc.f_rs_get_code_desc(ls_code_rec);
          ls_officer_desc = t_action + new PBString(" Comment made by ") + ls_code + new PBString(" \r\n ") + comment_text;
          l_log.s_comments = ls_officer_desc;
          l_log.s_auto_ind = new PBString("N");
          l_log.s_sender_code = ls_officer;
          c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>(ref l_log);
        }

        if ((bool)(email_all_officer == new PBString("Y")))
        {
          if ((bool)(email_act_officer == new PBString("Y")))
          {
                                                // With the assigned-officer mail already sent, this
                                                // cursor excludes the current action. For example,
                                                // for actions 10, 11 and 12 on a request with all
                                                // unfinalised and action_id 11, only the rows for 10
                                                // and 12 are fetched.
                                                ld_cur_assens = new DBCursor("__DBVARPrefix_c1", new string[] {"select responsible_code,action_id    from sr_assigned_to    where request_id = ", "    and action_id <> ", "    and finalised_ind = 'N' "},
      new IPBValue[] {request_id, action_id}, c__traveller.GetCurrentApplication().sqlca);

            // ll_count restarts at 0 so fetched rows fill the two arrays from position 1 in
            // parallel: officer code and its action id at the same index.
            PBSQL.Open(PBSession.CurrentSession.rtthis, ld_cur_assens);
            ll_count = new PBLong(0);
            do
            {
              IPBValue[] l_fetch_out = new IPBValue[] { ls_key1, i };
              PBSQL.Fetch(PBSession.CurrentSession.rtthis, ld_cur_assens,
      new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next),
      new PBDataType[] {PBDataType.String, PBDataType.Long}, l_fetch_out);
              ls_key1 = (PBString)l_fetch_out[0];
              i = (PBLong)l_fetch_out[1];
              // A row is stored only when the fetch sets SQLCode to 0; the fetch that ends the
              // loop adds nothing.
              if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
              {
                ll_count++;
                la_returnaction_ids[la_returnaction_ids.Extend((int)ll_count)] = i;
                la_returnresp_officers[la_returnresp_officers.Extend((int)ll_count)] = ls_key1;
              }
            } while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)));
            PBSQL.Close(PBSession.CurrentSession.rtthis, ld_cur_assens);
          }
          else
          {
                                                // Without the assigned-officer mail, the cursor
                                                // covers every unfinalised action on the request,
                                                // the current one included.
                                                ld_cur_assens2 = new DBCursor("__DBVARPrefix_c2", new string[] {"select responsible_code,action_id    from sr_assigned_to    where request_id = ", "    and finalised_ind = 'N' "},
      new IPBValue[] {request_id}, c__traveller.GetCurrentApplication().sqlca);

            PBSQL.Open(PBSession.CurrentSession.rtthis, ld_cur_assens2);
            ll_count = new PBLong(0);
            do
            {
              IPBValue[] l_fetch_out = new IPBValue[] { ls_key1, i };
              PBSQL.Fetch(PBSession.CurrentSession.rtthis, ld_cur_assens2,
      new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next),
      new PBDataType[] {PBDataType.String, PBDataType.Long}, l_fetch_out);
              ls_key1 = (PBString)l_fetch_out[0];
              i = (PBLong)l_fetch_out[1];
              if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
              {
                ll_count++;
                la_returnaction_ids[la_returnaction_ids.Extend((int)ll_count)] = i;
                la_returnresp_officers[la_returnresp_officers.Extend((int)ll_count)] = ls_key1;
              }
            } while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)));
            PBSQL.Close(PBSession.CurrentSession.rtthis, ld_cur_assens2);
              
          }
          
          // With no rows fetched the upper bound is 0 and no mail or log is sent to other
          // officers.
          if ((bool)(PBSystemFunctions.UpperBound(la_returnaction_ids) > new PBLong(0)))
          {
                        for(ll_count = new PBLong(1); (bool)(ll_count <= PBSystemFunctions.UpperBound(la_returnaction_ids)); ll_count += new PBLong(1))
            {
                           // Each iteration takes the stored action id and officer from the same
                           // index, so recipient and action stay paired.
                           i =(PBLong)la_returnaction_ids[ll_count];
                           ls_key1 =(PBString)la_returnresp_officers[ll_count];
              IPBValue[] l_req_out = new IPBValue[] { ls_resp_officer };
              PBSQL.Select(PBSession.CurrentSession.rtthis,
      new DBStatement(new DBStatement(new string[] {"select responsible_code     from sr_requests    where request_id = ", " "}, new IPBValue[] {request_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}),
      new IPBValue[] {request_id}, l_req_out, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
              ls_resp_officer = (PBString)l_req_out[0];
                            
              l_mail.s_officer_id = ls_key1;
              l_mail.s_req_id = request_id;
              // The mail's action id is the fetched action, while the body and reason text still
              // name the commented action_id.
              l_mail.s_act_id = i;
              l_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(request_id, action_id, new PBString("Comment added to this ") + t_action + new PBString(" ") + PBSystemFunctions.String(action_id) + new PBString(" (") + action_required + new PBString(")"), comment_text, new PBString("Y"));
              l_mail.s_reason = new PBString("Comment Added to ") + t_action + new PBString(" ") + PBSystemFunctions.String(action_id) + new PBString(" (") + action_required + new PBString(")");
              l_mail.s_sender_code = ls_officer;
              l_mail.s_officer_type = new PBString("A");
              c__f_rs_send_mail.f_rs_send_mail(l_mail);
              // send to log file.
              l_log.s_request_id = request_id;
              l_log.s_action_id = i;
              l_log.s_officer_code = ls_key1;
              // The log entry for these recipients carries officer type R and the fetched action
              // id, while the mail above uses type A.
              l_log.s_officer_type = new PBString("R");
              l_log.s_log_type = new PBString("H");
              l_log.s_class = new PBString("A");
              ls_code_rec.s_code_no = new PBInt(6);
              ls_code_rec.s_key1 = ls_officer;
              ls_code = c__f_rs_get_code_desc.f_rs_get_code_desc(ls_code_rec);
              ls_officer_desc = t_action + new PBString(" Comment made by ") + ls_code + new PBString(" \r\n ") + comment_text;
              l_log.s_comments = ls_officer_desc;
              l_log.s_auto_ind = new PBString("N");
              l_log.s_sender_code = ls_officer;
              c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>(ref l_log);
            }
          }
        }
      }
    }
    // ls_ret is still the login message on both paths. PBSQL.Stop runs on sqlca only when that
    // message does not contain the lower-case word database.
    ll_pos = PBSystemFunctions.Pos(ls_ret, new PBString("database"));
    if ((bool)(ll_pos == new PBLong(0)))
    {
      PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    return ls_message;
  }
    #endregion Functions
}
