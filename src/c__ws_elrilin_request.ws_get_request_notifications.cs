[Sybase.PowerBuilder.PBGroupAttribute("ws_elrilin_request", Sybase.PowerBuilder.PBGroupType.UserObject, @"c:\devt\elrilin\belnenor\elrilin_request_ws.pbl", (string)null)]
public partial class c__ws_elrilin_request : Sybase.PowerBuilder.PBNonVisualObject {
    /// <summary>
    /// Builds a notification list for one request. It checks the caller's credentials first and
    /// then reads escalation log rows newest first. Each row becomes one detail entry holding its
    /// time, auto flag, encoded comments, officer role, notify reason, recipients and a sender
    /// label.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("ws_get_request_notifications", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)4)]
    public virtual c__notification_list ws_get_request_notifications(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBLong request_id, Sybase.PowerBuilder.PBLong action_id) {
        // Holds the status from the login check. It is copied into the result only on the
        // failed-login path, and the method always returns the notification list object, never
        // this value.
        Sybase.PowerBuilder.PBLong __pb_return_value = Sybase.PowerBuilder.PBLong.DefaultValue;
        // Set from each fetched row only in the all-actions branch, where the action comes from
        // the log row rather than from the action_id parameter.
        Sybase.PowerBuilder.PBLong li_action_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        // Count of detail entries written so far. It starts at 0 and is incremented before each
        // write, so the first fetched row fills element 1, the second fills element 2, and so on.
        Sybase.PowerBuilder.PBLong li_i = Sybase.PowerBuilder.PBLong.DefaultValue;
        // Receives t_entity from sr_site_setup and is passed unchanged to f_rs_get_notify_type for
        // every fetched row.
        Sybase.PowerBuilder.PBString ls_attribute1 = Sybase.PowerBuilder.PBString.DefaultValue;
        // Receives t_actn from sr_site_setup and, like ls_attribute1, is passed to
        // f_rs_get_notify_type for every row.
        Sybase.PowerBuilder.PBString ls_attribute2 = Sybase.PowerBuilder.PBString.DefaultValue;
        // Receives given_names from sr_responsible and forms the first part of the sender label.
        Sybase.PowerBuilder.PBString ls_attribute3 = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_auto_ind = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_comments = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_officer_desc = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_log_type = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_mail_id = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_notify_type = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_officer_type = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_responsible_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_sender_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_sent_from = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_sent_to = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_sent_by = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_surname = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_system_type = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_s_officer_search_method = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBBoolean lb_validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        // Fetched per row but never stored in a detail entry; it is only passed to
        // f_rs_get_sent_to together with the escalate time.
        Sybase.PowerBuilder.PBDateTime ld_escalate_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        // Stored in each detail entry as escalate_time and also passed to f_rs_get_sent_to.
        Sybase.PowerBuilder.PBDateTime ld_escalate_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        Sybase.PowerBuilder.PBTransaction l_t_trans_object = null;
        // Created before the login check so that every path returns a list. On a failed login it
        // carries only a status and a message.
        c__notification_list lstr_notification_list = (c__notification_list)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__notification_list));
        c__login_result lstr_login_result = (c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        Sybase.PowerBuilder.DB.DBCursor __dbcursor_get_sr_escalate_log1 = null;
        Sybase.PowerBuilder.DB.DBCursor __dbcursor_get_sr_escalate_log2 = null;
        // Loop flag shared by both cursor branches. Only one branch runs per call, so its initial
        // true value starts whichever fetch loop is chosen.
        bool __doloopend_3 = true;
        // The login result is cloned, so the fields read below come from this method's own copy.
        lstr_login_result = (c__login_result)Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        // Decides below whether any database work happens at all.
        lb_validated = lstr_login_result.validated;
        // Captured before the branch so the failure path can copy it into the list's ws_status.
        __pb_return_value = lstr_login_result.ws_status;
        Sybase.PowerBuilder.PBSystemFunctions.String(request_id);
        // Failed login: the list gets the login status and message and no database connection is
        // opened. On the success path this method sets neither ws_status nor ws_message.
        if (lb_validated == new Sybase.PowerBuilder.PBBoolean(false)) {
            // ls_log_type briefly holds the login message here. On this path it is not reused for
            // log rows.
            ls_log_type = lstr_login_result.ws_message;
            lstr_notification_list.ws_status = __pb_return_value;
            lstr_notification_list.ws_message = ls_log_type;
        } else {
            // A new transaction object for this call. It is configured from the application's
            // sqlca connection settings so the escalation cursors run on their own connection. It
            // must be started before any cursor opens and stopped after the cursor closes.
            l_t_trans_object = (Sybase.PowerBuilder.PBTransaction)base.CreateInstance(typeof(Sybase.PowerBuilder.PBTransaction));
            // DBMS, Database, LogID, LogPass and DBParm are copied one by one from sqlca. Omitting
            // any of them would leave this connection configured differently from the
            // application's.
            l_t_trans_object.DBMS = ((c__traveller)Sybase.PowerBuilder.PBApplication.GetCurrentApplication()).sqlca.DBMS;
            l_t_trans_object.Database = ((c__traveller)Sybase.PowerBuilder.PBApplication.GetCurrentApplication()).sqlca.Database;
            l_t_trans_object.LogID = ((c__traveller)Sybase.PowerBuilder.PBApplication.GetCurrentApplication()).sqlca.LogID;
            l_t_trans_object.LogPass = ((c__traveller)Sybase.PowerBuilder.PBApplication.GetCurrentApplication()).sqlca.LogPass;
            l_t_trans_object.DBParm = ((c__traveller)Sybase.PowerBuilder.PBApplication.GetCurrentApplication()).sqlca.DBParm;
            // Connects the per-call transaction. The cursors below depend on this call having
            // succeeded.
            Sybase.PowerBuilder.DB.PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_t_trans_object, ((c__traveller)Sybase.PowerBuilder.PBApplication.GetCurrentApplication()).FreeDBLibraries);
            // Reads the system type from the APPLICATION section, key SYSTEMTYPE, with "S" passed
            // as the third argument. The result selects which sr_site_setup row supplies the two
            // notify attributes.
            ls_system_type = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("APPLICATION"), new Sybase.PowerBuilder.PBString("SYSTEMTYPE"), new Sybase.PowerBuilder.PBString("S"));
            Sybase.PowerBuilder.IPBValue[] __dbexec_sr_site_setup1_values = { ls_attribute1, ls_attribute2 };
            // Single-row select run on the application's shared sqlca, not on the per-call
            // transaction. It runs once per call, before either cursor, because both loops need
            // its two outputs.
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select t_entity,t_actn"
                        + @"     from sr_site_setup"
                        + @"    where system_code = ", @" "}, new Sybase.PowerBuilder.IPBValue[] { ls_system_type }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] { ls_system_type }, __dbexec_sr_site_setup1_values, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.StringType, Sybase.PowerBuilder.PBDataType.StringType}, ((c__traveller)Sybase.PowerBuilder.PBApplication.GetCurrentApplication()).sqlca);
            // Outputs come back positionally. Index 0 is t_entity and index 1 is t_actn, matching
            // the select column order.
            ls_attribute1 = (Sybase.PowerBuilder.PBString)__dbexec_sr_site_setup1_values[0];
            ls_attribute2 = (Sybase.PowerBuilder.PBString)__dbexec_sr_site_setup1_values[1];
            // A positive action_id restricts the log to that one action. Zero or a negative value
            // lists every action of the request, with the action taken from each row.
            if (action_id > new Sybase.PowerBuilder.PBInt(0)) {
                Sybase.PowerBuilder.IPBValue[] __dbexec_get_sr_escalate_log1_values = { ld_escalate_date, ld_escalate_time, ls_responsible_code, ls_officer_type, ls_log_type, ls_comments, ls_auto_ind, ls_sender_code, ls_sent_from };
                // Cursor over one request and action, ordered by escalate_time descending, so
                // element 1 of the result is the most recent escalation. It is bound to the
                // per-call transaction.
                __dbcursor_get_sr_escalate_log1 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c2", new string[] { "select escalate_date,escalate_time,responsible_code,officer_type,log_type,comments,auto_ind,sender_code,sent_from"
                        + @"    from sr_escalate_log where request_id = ", @" and action_id = ", @" order by escalate_time desc " }, new Sybase.PowerBuilder.IPBValue[] { request_id, action_id }, l_t_trans_object);
                if (__dbcursor_get_sr_escalate_log1 == null) {
                    __dbcursor_get_sr_escalate_log1 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c2", new string[] { "select escalate_date,escalate_time,responsible_code,officer_type,log_type,comments,auto_ind,sender_code,sent_from"
                            + @"    from sr_escalate_log where request_id = ", @" and action_id = ", @" order by escalate_time desc " }, new Sybase.PowerBuilder.IPBValue[] { request_id, action_id }, l_t_trans_object);
                }
                // Opens the single-action cursor. The loop below fetches until SQLCode on the
                // per-call transaction is no longer 0.
                Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __dbcursor_get_sr_escalate_log1);
                while (__doloopend_3) {
                    // Fetches the next row into the nine-slot values array. Slots match the select
                    // column order and the type list, so changing one of the three means changing
                    // all of them together.
                    Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __dbcursor_get_sr_escalate_log1, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.DateTimeType, Sybase.PowerBuilder.PBDataType.DateTimeType, Sybase.PowerBuilder.PBDataType.StringType, Sybase.PowerBuilder.PBDataType.StringType, Sybase.PowerBuilder.PBDataType.StringType, Sybase.PowerBuilder.PBDataType.StringType, Sybase.PowerBuilder.PBDataType.StringType, Sybase.PowerBuilder.PBDataType.StringType, Sybase.PowerBuilder.PBDataType.StringType}, __dbexec_get_sr_escalate_log1_values);
                    // Slots 0 to 8 are copied back to locals in select-column order: date, time,
                    // responsible code, officer type, log type, comments, auto flag, sender code
                    // and sent-from.
                    ld_escalate_date = (Sybase.PowerBuilder.PBDateTime)__dbexec_get_sr_escalate_log1_values[0];
                    ld_escalate_time = (Sybase.PowerBuilder.PBDateTime)__dbexec_get_sr_escalate_log1_values[1];
                    ls_responsible_code = (Sybase.PowerBuilder.PBString)__dbexec_get_sr_escalate_log1_values[2];
                    ls_officer_type = (Sybase.PowerBuilder.PBString)__dbexec_get_sr_escalate_log1_values[3];
                    ls_log_type = (Sybase.PowerBuilder.PBString)__dbexec_get_sr_escalate_log1_values[4];
                    ls_comments = (Sybase.PowerBuilder.PBString)__dbexec_get_sr_escalate_log1_values[5];
                    ls_auto_ind = (Sybase.PowerBuilder.PBString)__dbexec_get_sr_escalate_log1_values[6];
                    ls_sender_code = (Sybase.PowerBuilder.PBString)__dbexec_get_sr_escalate_log1_values[7];
                    ls_sent_from = (Sybase.PowerBuilder.PBString)__dbexec_get_sr_escalate_log1_values[8];
                    // Only a successful fetch writes an entry. SQLCode is read from the per-call
                    // transaction, which the sqlca lookup inside this block does not touch, so the
                    // test still reflects the fetch.
                    if (l_t_trans_object.SQLCode == new Sybase.PowerBuilder.PBInt(0)) {
                        // Advances to the next detail slot. Every field write for this row below
                        // addresses the same li_i element through Extend.
                        li_i = li_i + 1;
                        ((c__notification_details)lstr_notification_list.notification_dets[lstr_notification_list.notification_dets.Extend((int)li_i)]).escalate_time = ld_escalate_time;
                        ((c__notification_details)lstr_notification_list.notification_dets[lstr_notification_list.notification_dets.Extend((int)li_i)]).auto_ind = ls_auto_ind;
                        ((c__notification_details)lstr_notification_list.notification_dets[lstr_notification_list.notification_dets.Extend((int)li_i)]).comments = c__f_encode_base64_string.f_encode_base64_string(ls_comments);
                        ((c__notification_details)lstr_notification_list.notification_dets[lstr_notification_list.notification_dets.Extend((int)li_i)]).officer_type_code = ls_officer_type;
                        // Reset per row, so an officer type matching none of the listed codes
                        // produces an empty description rather than the previous row's.
                        ls_officer_desc = new Sybase.PowerBuilder.PBString("");
                        // Codes are compared after Upper, so a stored "r" also maps to
                        // "Responsible". Fourteen single-letter codes are recognised, and the raw
                        // code is still kept separately in officer_type_code.
                        if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_officer_type) == new Sybase.PowerBuilder.PBString("A")) {
                            ls_officer_desc = new Sybase.PowerBuilder.PBString("Action");
                        } else             if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_officer_type) == new Sybase.PowerBuilder.PBString("R")) {
                            ls_officer_desc = new Sybase.PowerBuilder.PBString("Responsible");
                        } else             if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_officer_type) == new Sybase.PowerBuilder.PBString("S")) {
                            ls_officer_desc = new Sybase.PowerBuilder.PBString("Supervisor");
                        } else             if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_officer_type) == new Sybase.PowerBuilder.PBString("I")) {
                            ls_officer_desc = new Sybase.PowerBuilder.PBString("Input");
                        } else             if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_officer_type) == new Sybase.PowerBuilder.PBString("O")) {
                            ls_officer_desc = new Sybase.PowerBuilder.PBString("Other");
                        } else             if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_officer_type) == new Sybase.PowerBuilder.PBString("E")) {
                            ls_officer_desc = new Sybase.PowerBuilder.PBString("Escalation");
                        } else             if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_officer_type) == new Sybase.PowerBuilder.PBString("M")) {
                            ls_officer_desc = new Sybase.PowerBuilder.PBString("Sender");
                        } else             if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_officer_type) == new Sybase.PowerBuilder.PBString("X")) {
                            ls_officer_desc = new Sybase.PowerBuilder.PBString("External");
                        } else             if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_officer_type) == new Sybase.PowerBuilder.PBString("P")) {
                            ls_officer_desc = new Sybase.PowerBuilder.PBString("Adhoc");
                        } else             if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_officer_type) == new Sybase.PowerBuilder.PBString("N")) {
                            ls_officer_desc = new Sybase.PowerBuilder.PBString("Notify");
                        } else             if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_officer_type) == new Sybase.PowerBuilder.PBString("B")) {
                            ls_officer_desc = new Sybase.PowerBuilder.PBString("Insurance");
                        } else             if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_officer_type) == new Sybase.PowerBuilder.PBString("C")) {
                            ls_officer_desc = new Sybase.PowerBuilder.PBString("Provider");
                        } else             if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_officer_type) == new Sybase.PowerBuilder.PBString("D")) {
                            ls_officer_desc = new Sybase.PowerBuilder.PBString("Customer");
                        } else             if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_officer_type) == new Sybase.PowerBuilder.PBString("F")) {
                            ls_officer_desc = new Sybase.PowerBuilder.PBString("Officer");
                        }
                        ((c__notification_details)lstr_notification_list.notification_dets[lstr_notification_list.notification_dets.Extend((int)li_i)]).officer_type = ls_officer_desc;
                        // Cleared before the call so that each row's reason comes only from
                        // f_rs_get_notify_type.
                        ls_notify_type = new Sybase.PowerBuilder.PBString("");
                        // The reason depends on the row's log type plus the two site-setup
                        // attributes read once before the loop.
                        ls_notify_type = c__f_rs_get_notify_type.f_rs_get_notify_type(ls_log_type, ls_attribute1, ls_attribute2);
                        ((c__notification_details)lstr_notification_list.notification_dets[lstr_notification_list.notification_dets.Extend((int)li_i)]).reason_sent = ls_notify_type;
                        // Recipients are resolved from the request, the caller's action_id and
                        // this row's escalate date and time. Both numeric ids are cast to decimal
                        // for the call.
                        ls_sent_to = c__f_rs_get_sent_to.f_rs_get_sent_to((Sybase.PowerBuilder.PBDecimal)request_id, (Sybase.PowerBuilder.PBDecimal)action_id, ld_escalate_date, ld_escalate_time);
                        ((c__notification_details)lstr_notification_list.notification_dets[lstr_notification_list.notification_dets.Extend((int)li_i)]).sent_to = ls_sent_to;
                        // Both sender fields are reset per row so that an earlier row's mail id
                        // cannot show up in this row's label.
                        ls_sent_by = new Sybase.PowerBuilder.PBString("");
                        ls_mail_id = new Sybase.PowerBuilder.PBString("");
                        // Both operands of the non-short-circuit | are evaluated. A sender code of
                        // "engine" in any case, or a sent-from containing "@", takes the sent-from
                        // text as the sender label directly.
                        if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_sender_code) == new Sybase.PowerBuilder.PBString("ENGINE") | Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_sent_from, new Sybase.PowerBuilder.PBString("@")) > new Sybase.PowerBuilder.PBInt(0)) {
                            ls_sent_by = ls_sent_from;
                            // If sent-from is null or empty on this path, the sender code itself
                            // becomes the label, for example "ENGINE".
                            if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_sent_by) | ls_sent_by == new Sybase.PowerBuilder.PBString("")) {
                                ls_sent_by = ls_sender_code;
                            }
                        } else {
                            // Otherwise the sender code is treated as a responsible code and
                            // looked up for a display name.
                            Sybase.PowerBuilder.IPBValue[] __dbexec_get_sr_responsible_values = { ls_surname, ls_attribute3, ls_mail_id };
                            // Single-row lookup on the shared sqlca. Outputs land positionally:
                            // surname, given_names and mail_id.
                            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select surname,given_names,mail_id"
                                        + @"     from sr_responsible"
                                        + @"    where responsible_code = ", @" "}, new Sybase.PowerBuilder.IPBValue[] { ls_sender_code }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] { ls_sender_code }, __dbexec_get_sr_responsible_values, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.StringType, Sybase.PowerBuilder.PBDataType.StringType, Sybase.PowerBuilder.PBDataType.StringType}, ((c__traveller)Sybase.PowerBuilder.PBApplication.GetCurrentApplication()).sqlca);
                            ls_surname = (Sybase.PowerBuilder.PBString)__dbexec_get_sr_responsible_values[0];
                            ls_attribute3 = (Sybase.PowerBuilder.PBString)__dbexec_get_sr_responsible_values[1];
                            ls_mail_id = (Sybase.PowerBuilder.PBString)__dbexec_get_sr_responsible_values[2];
                            // Null columns become empty strings so the concatenation below yields
                            // text rather than null.
                            if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_surname)) {
                                ls_surname = new Sybase.PowerBuilder.PBString("");
                            }
                            if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_attribute3)) {
                                ls_attribute3 = new Sybase.PowerBuilder.PBString("");
                            }
                            if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_mail_id)) {
                                ls_mail_id = new Sybase.PowerBuilder.PBString("");
                            }
                            // Builds "given surname". For example, given "Al" and surname "Bo"
                            // give "Al Bo". When both are empty the label is a single space.
                            ls_sent_by = ls_attribute3 + new Sybase.PowerBuilder.PBString(" ") + ls_surname;
                            // A non-empty mail id is appended in parentheses with no space, so
                            // mail "ab" gives "Al Bo(ab)".
                            if (ls_mail_id != new Sybase.PowerBuilder.PBString("")) {
                                ls_sent_by = ls_sent_by + new Sybase.PowerBuilder.PBString("(") + ls_mail_id + new Sybase.PowerBuilder.PBString(")");
                            }
                        }
                        ((c__notification_details)lstr_notification_list.notification_dets[lstr_notification_list.notification_dets.Extend((int)li_i)]).sent_by = ls_sent_by;
                    }
                    // Any non-zero SQLCode from the fetch, whether end of rows or an error, ends
                    // the loop. A row that failed to fetch has already been skipped above.
                    if (l_t_trans_object.SQLCode != new Sybase.PowerBuilder.PBInt(0)) {
                        __doloopend_3 = false;
                    } else {
                        __doloopend_3 = true;
                    }
                }
                // Closes the single-action cursor before the shared disconnect below.
                Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __dbcursor_get_sr_escalate_log1);
            } else {
                // Ten-slot values array for the all-actions cursor. action_id comes first, so
                // every later slot is shifted by one compared with the single-action branch.
                Sybase.PowerBuilder.IPBValue[] __dbexec_get_sr_escalate_log2_values = { li_action_id, ld_escalate_date, ld_escalate_time, ls_responsible_code, ls_officer_type, ls_log_type, ls_comments, ls_auto_ind, ls_sender_code, ls_sent_from };
                // Cursor over every log row of the request, newest escalate_time first, bound to
                // the per-call transaction.
                __dbcursor_get_sr_escalate_log2 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] { "select action_id,escalate_date,escalate_time,responsible_code,officer_type,log_type,comments,auto_ind,sender_code,sent_from"
                        + @"    from sr_escalate_log where request_id = ", @" order by escalate_time desc " }, new Sybase.PowerBuilder.IPBValue[] { request_id }, l_t_trans_object);
                if (__dbcursor_get_sr_escalate_log2 == null) {
                    __dbcursor_get_sr_escalate_log2 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] { "select action_id,escalate_date,escalate_time,responsible_code,officer_type,log_type,comments,auto_ind,sender_code,sent_from"
                            + @"    from sr_escalate_log where request_id = ", @" order by escalate_time desc " }, new Sybase.PowerBuilder.IPBValue[] { request_id }, l_t_trans_object);
                }
                // Opens the all-actions cursor. The loop runs until SQLCode on the per-call
                // transaction is no longer 0.
                Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __dbcursor_get_sr_escalate_log2);
                while (__doloopend_3) {
                    // Fetches the next row. The leading LongType matches the action_id column, and
                    // the remaining nine types follow the select order.
                    Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __dbcursor_get_sr_escalate_log2, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.LongType, Sybase.PowerBuilder.PBDataType.DateTimeType, Sybase.PowerBuilder.PBDataType.DateTimeType, Sybase.PowerBuilder.PBDataType.StringType, Sybase.PowerBuilder.PBDataType.StringType, Sybase.PowerBuilder.PBDataType.StringType, Sybase.PowerBuilder.PBDataType.StringType, Sybase.PowerBuilder.PBDataType.StringType, Sybase.PowerBuilder.PBDataType.StringType, Sybase.PowerBuilder.PBDataType.StringType}, __dbexec_get_sr_escalate_log2_values);
                    // The row's own action_id is kept here and used below for recipient lookup in
                    // place of the parameter.
                    li_action_id = (Sybase.PowerBuilder.PBLong)__dbexec_get_sr_escalate_log2_values[0];
                    // Slots 1 to 9 are copied back in select-column order, one position later than
                    // in the single-action branch.
                    ld_escalate_date = (Sybase.PowerBuilder.PBDateTime)__dbexec_get_sr_escalate_log2_values[1];
                    ld_escalate_time = (Sybase.PowerBuilder.PBDateTime)__dbexec_get_sr_escalate_log2_values[2];
                    ls_responsible_code = (Sybase.PowerBuilder.PBString)__dbexec_get_sr_escalate_log2_values[3];
                    ls_officer_type = (Sybase.PowerBuilder.PBString)__dbexec_get_sr_escalate_log2_values[4];
                    ls_log_type = (Sybase.PowerBuilder.PBString)__dbexec_get_sr_escalate_log2_values[5];
                    ls_comments = (Sybase.PowerBuilder.PBString)__dbexec_get_sr_escalate_log2_values[6];
                    ls_auto_ind = (Sybase.PowerBuilder.PBString)__dbexec_get_sr_escalate_log2_values[7];
                    ls_sender_code = (Sybase.PowerBuilder.PBString)__dbexec_get_sr_escalate_log2_values[8];
                    ls_sent_from = (Sybase.PowerBuilder.PBString)__dbexec_get_sr_escalate_log2_values[9];
                    // Same rule as the single-action loop: only a fetch with SQLCode 0 produces an
                    // entry.
                    if (l_t_trans_object.SQLCode == new Sybase.PowerBuilder.PBInt(0)) {
                        // Advances to the next detail slot. Numbering continues across all actions
                        // in one sequence ordered by time.
                        li_i = li_i + 1;
                        ((c__notification_details)lstr_notification_list.notification_dets[lstr_notification_list.notification_dets.Extend((int)li_i)]).escalate_time = ld_escalate_time;
                        ((c__notification_details)lstr_notification_list.notification_dets[lstr_notification_list.notification_dets.Extend((int)li_i)]).auto_ind = ls_auto_ind;
                        ((c__notification_details)lstr_notification_list.notification_dets[lstr_notification_list.notification_dets.Extend((int)li_i)]).comments = c__f_encode_base64_string.f_encode_base64_string(ls_comments);
                        ((c__notification_details)lstr_notification_list.notification_dets[lstr_notification_list.notification_dets.Extend((int)li_i)]).officer_type_code = ls_officer_type;
                        // Reset per row, so an unrecognised officer code gives an empty
                        // description.
                        ls_officer_desc = new Sybase.PowerBuilder.PBString("");
                        // Same case-insensitive code-to-description mapping as in the
                        // single-action branch. The two copies must be kept in step when codes
                        // change.
                        if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_officer_type) == new Sybase.PowerBuilder.PBString("A")) {
                            ls_officer_desc = new Sybase.PowerBuilder.PBString("Action");
                        } else             if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_officer_type) == new Sybase.PowerBuilder.PBString("R")) {
                            ls_officer_desc = new Sybase.PowerBuilder.PBString("Responsible");
                        } else             if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_officer_type) == new Sybase.PowerBuilder.PBString("S")) {
                            ls_officer_desc = new Sybase.PowerBuilder.PBString("Supervisor");
                        } else             if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_officer_type) == new Sybase.PowerBuilder.PBString("I")) {
                            ls_officer_desc = new Sybase.PowerBuilder.PBString("Input");
                        } else             if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_officer_type) == new Sybase.PowerBuilder.PBString("O")) {
                            ls_officer_desc = new Sybase.PowerBuilder.PBString("Other");
                        } else             if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_officer_type) == new Sybase.PowerBuilder.PBString("E")) {
                            ls_officer_desc = new Sybase.PowerBuilder.PBString("Escalation");
                        } else             if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_officer_type) == new Sybase.PowerBuilder.PBString("M")) {
                            ls_officer_desc = new Sybase.PowerBuilder.PBString("Sender");
                        } else             if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_officer_type) == new Sybase.PowerBuilder.PBString("X")) {
                            ls_officer_desc = new Sybase.PowerBuilder.PBString("External");
                        } else             if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_officer_type) == new Sybase.PowerBuilder.PBString("P")) {
                            ls_officer_desc = new Sybase.PowerBuilder.PBString("Adhoc");
                        } else             if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_officer_type) == new Sybase.PowerBuilder.PBString("N")) {
                            ls_officer_desc = new Sybase.PowerBuilder.PBString("Notify");
                        } else             if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_officer_type) == new Sybase.PowerBuilder.PBString("B")) {
                            ls_officer_desc = new Sybase.PowerBuilder.PBString("Insurance");
                        } else             if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_officer_type) == new Sybase.PowerBuilder.PBString("C")) {
                            ls_officer_desc = new Sybase.PowerBuilder.PBString("Provider");
                        } else             if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_officer_type) == new Sybase.PowerBuilder.PBString("D")) {
                            ls_officer_desc = new Sybase.PowerBuilder.PBString("Customer");
                        } else             if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_officer_type) == new Sybase.PowerBuilder.PBString("F")) {
                            ls_officer_desc = new Sybase.PowerBuilder.PBString("Officer");
                        }
                        ((c__notification_details)lstr_notification_list.notification_dets[lstr_notification_list.notification_dets.Extend((int)li_i)]).officer_type = ls_officer_desc;
                        // Cleared before the call so each row's reason comes only from the lookup.
                        ls_notify_type = new Sybase.PowerBuilder.PBString("");
                        // The reason comes from the row's log type and the site-setup attributes
                        // read before the loop.
                        ls_notify_type = c__f_rs_get_notify_type.f_rs_get_notify_type(ls_log_type, ls_attribute1, ls_attribute2);
                        ((c__notification_details)lstr_notification_list.notification_dets[lstr_notification_list.notification_dets.Extend((int)li_i)]).reason_sent = ls_notify_type;
                        // Differs from the single-action branch by passing this row's
                        // li_action_id, so each entry's recipients match the action it was logged
                        // under.
                        ls_sent_to = c__f_rs_get_sent_to.f_rs_get_sent_to((Sybase.PowerBuilder.PBDecimal)request_id, (Sybase.PowerBuilder.PBDecimal)li_action_id, ld_escalate_date, ld_escalate_time);
                        ((c__notification_details)lstr_notification_list.notification_dets[lstr_notification_list.notification_dets.Extend((int)li_i)]).sent_to = ls_sent_to;
                        // Per-row reset of the sender label parts.
                        ls_sent_by = new Sybase.PowerBuilder.PBString("");
                        ls_mail_id = new Sybase.PowerBuilder.PBString("");
                        // Same sender rule as the single-action branch: an ENGINE sender code, in
                        // any case, or an "@" in sent-from uses sent-from directly.
                        if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_sender_code) == new Sybase.PowerBuilder.PBString("ENGINE") | Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_sent_from, new Sybase.PowerBuilder.PBString("@")) > new Sybase.PowerBuilder.PBInt(0)) {
                            ls_sent_by = ls_sent_from;
                            // Null or empty sent-from falls back to the sender code.
                            if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_sent_by) | ls_sent_by == new Sybase.PowerBuilder.PBString("")) {
                                ls_sent_by = ls_sender_code;
                            }
                        } else {
                            // Otherwise a display name is looked up from sr_responsible by sender
                            // code.
                            Sybase.PowerBuilder.IPBValue[] __dbexec_get_sr_responsible_values = { ls_surname, ls_attribute3, ls_mail_id };
                            // Runs on the shared sqlca, so the per-call transaction's SQLCode used
                            // by the loop test is left as the fetch set it.
                            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select surname,given_names,mail_id"
                                        + @"     from sr_responsible"
                                        + @"    where responsible_code = ", @" "}, new Sybase.PowerBuilder.IPBValue[] { ls_sender_code }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] { ls_sender_code }, __dbexec_get_sr_responsible_values, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.StringType, Sybase.PowerBuilder.PBDataType.StringType, Sybase.PowerBuilder.PBDataType.StringType}, ((c__traveller)Sybase.PowerBuilder.PBApplication.GetCurrentApplication()).sqlca);
                            ls_surname = (Sybase.PowerBuilder.PBString)__dbexec_get_sr_responsible_values[0];
                            ls_attribute3 = (Sybase.PowerBuilder.PBString)__dbexec_get_sr_responsible_values[1];
                            ls_mail_id = (Sybase.PowerBuilder.PBString)__dbexec_get_sr_responsible_values[2];
                            // Nulls become empty strings before concatenation.
                            if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_surname)) {
                                ls_surname = new Sybase.PowerBuilder.PBString("");
                            }
                            if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_attribute3)) {
                                ls_attribute3 = new Sybase.PowerBuilder.PBString("");
                            }
                            if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_mail_id)) {
                                ls_mail_id = new Sybase.PowerBuilder.PBString("");
                            }
                            // Label is "given surname", followed by "(mail)" when a mail id
                            // exists.
                            ls_sent_by = ls_attribute3 + new Sybase.PowerBuilder.PBString(" ") + ls_surname;
                            if (ls_mail_id != new Sybase.PowerBuilder.PBString("")) {
                                ls_sent_by = ls_sent_by + new Sybase.PowerBuilder.PBString("(") + ls_mail_id + new Sybase.PowerBuilder.PBString(")");
                            }
                        }
                        ((c__notification_details)lstr_notification_list.notification_dets[lstr_notification_list.notification_dets.Extend((int)li_i)]).sent_by = ls_sent_by;
                    }
                    // Ends the loop on end of rows or any fetch error.
                    if (l_t_trans_object.SQLCode != new Sybase.PowerBuilder.PBInt(0)) {
                        __doloopend_3 = false;
                    } else {
                        __doloopend_3 = true;
                    }
                }
                // Closes the all-actions cursor before disconnecting.
                Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __dbcursor_get_sr_escalate_log2);
            }
            // Disconnects the per-call transaction. This is reached only on the validated path,
            // after whichever cursor ran has been closed.
            Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_t_trans_object);
        }
        // Returns the list in both outcomes. On success it holds one entry per fetched log row,
        // newest first, and an empty detail array when the request has no log rows.
        return lstr_notification_list;
    }
}
