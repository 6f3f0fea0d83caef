/*
 * Modifies or deletes one stored comment for a web service caller, then records audit and event
 * entries for the change. The caller's credentials are checked first, and a failed login returns
 * the login message unchanged. The caller's responsible code is looked up, and the target comment
 * is read from sr_comments by note id, class and code. With auto-commit off, the row is updated or
 * deleted, committed or rolled back on the SQL result, and the audit and event helpers run only
 * after a successful commit. The returned string is "SUCCESS" or an error text.
 */
using System;

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_elrilin_request : PBNonVisualObject
{
    [PBFunction("ws_modify_delete_comments", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBString ws_modify_delete_comments(PBString user_id, PBString password, PBString mode, PBLong note_id, PBString note_class, PBLong note_code, PBString comment_txt)
    {
        // The locals below are declared up front. The do/while(false) block further down uses
        // break to jump straight to the single return.
        PBLong il_NoteCode = PBLong.DefaultValue;
        PBString ls_error_message = PBString.DefaultValue;
        PBString ls_status = PBString.DefaultValue;
        PBString ls_officer_action = PBString.DefaultValue;
        PBString ls_officer_name = PBString.DefaultValue;
        PBString ls_event_desc = PBString.DefaultValue;
        PBString ls_given_names = PBString.DefaultValue;
        PBString ls_surname = PBString.DefaultValue;
        PBString ls_officer_code = PBString.DefaultValue;
        PBString ls_responsible_code = PBString.DefaultValue;
        PBString ls_message_code = PBString.DefaultValue;
        PBString ls_text = PBString.DefaultValue;
        PBBoolean lb_validated = PBBoolean.DefaultValue;
        PBDateTime ldt_comment_date = PBDateTime.DefaultValue;
        PBDateTime ldt_CommentDate = PBDateTime.DefaultValue;
        PBDateTime ldt_comment_time = PBDateTime.DefaultValue;
        // Instance created from the session. It is replaced by a clone of the login check result
        // two lines later.
        c__login_result lstr_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        c__st_event_ret lstr_event_data = (c__st_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_event_ret));
        lstr_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        lb_validated = lstr_result.validated;
        ls_error_message = lstr_result.ws_message;
        // Stays "SUCCESS" unless one of the error branches overwrites it.
        ls_status = new PBString("SUCCESS");
        // The comment's key_code is matched as text, so a note_code of 42 is compared as "42".
        ls_message_code = PBSystemFunctions.String(note_code);
        do
        {
            // A failed login skips every query and returns the login check's message as the
            // status.
            if (lb_validated == new PBBoolean(false))
            {
                ls_status = ls_error_message;
                break;
            }
            // Today at midnight, which the update stores as key_date. The next line holds today
            // with the current time, stored as key_time.
            ldt_CommentDate = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Time(new PBString("00:00:00")));
            ldt_comment_date = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());

            // The user id match is case-insensitive because both sides are upper-cased. The
            // matched responsible code becomes the officer on the event entry.
            IPBValue[] lv_officer = new IPBValue[] { ls_officer_code };
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                new DBStatement(new DBStatement(new string[] { "select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")" }, new IPBValue[] { user_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                new IPBValue[] { user_id }, lv_officer, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            ls_officer_code = (PBString)lv_officer[0];

            // Reads the comment's current text, time and author's responsible code. These become
            // the "before" values for the audit trail.
            IPBValue[] lv_comment = new IPBValue[] { ls_text, ldt_comment_time, ls_responsible_code };
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                new DBStatement(new DBStatement(new string[] { "select comment_txt,key_time,responsible_code     from sr_comments    where key_id = ", "    and key_class = ", "    and key_code = ", " " }, new IPBValue[] { note_id, note_class, ls_message_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
                new IPBValue[] { note_id, note_class, ls_message_code }, lv_comment, new PBDataType[] { PBDataType.String, PBDataType.DateTime, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            ls_text = (PBString)lv_comment[0];
            ldt_comment_time = (PBDateTime)lv_comment[1];
            ls_responsible_code = (PBString)lv_comment[2];

            // The match is case-sensitive. Classes "A" and "Y" are audited as ACTION, and every
            // other class as REQUEST.
            if (note_class == new PBString("A") | note_class == new PBString("Y"))
            {
                ls_officer_action = new PBString("ACTION");
            }
            else
            {
                ls_officer_action = new PBString("REQUEST");
            }
            // A null or empty stored text counts as no comment to act on, so nothing is changed
            // and an error status is returned.
            if (!(PBSystemFunctions.IsNull( ls_text) | ls_text == new PBString("")))
            {
                // Auto-commit is off so the delete or update stays pending until the SQLCode check
                // picks Commit or Rollback.
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                // Mode is compared upper-cased, so "delete" also deletes. Any other value takes
                // the update branch.
                if (PBSystemFunctions.Upper(mode) == new PBString("DELETE"))
                {
                    PBSQL.Delete(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                        new DBStatement(new string[] { "delete from sr_comments where key_id = ", "    and key_class = ", "    and key_code = ", " " }, new IPBValue[] { note_id, note_class, ls_message_code }),
                        new IPBValue[] { note_id, note_class, ls_message_code }, c__traveller.GetCurrentApplication().sqlca);
                    // Overwrites the inputs with the stored text and time. From here on,
                    // ldt_comment_date in this branch holds the comment's stored key_time, not the
                    // current time.
                    comment_txt = ls_text;
                    ldt_comment_date = ldt_comment_time;
                    // SQLCode 0 means the delete succeeded. The assignments just above do not
                    // touch sqlca, so the code still reflects the delete.
                    if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt((int)0))
                    {
                        PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

                        // Looks up the name of the comment's author, taken from the stored
                        // responsible_code, not the caller.
                        IPBValue[] lv_names = new IPBValue[] { ls_surname, ls_given_names };
                        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                            new DBStatement(new DBStatement(new string[] { "select surname,given_names     from sr_responsible    where responsible_code = ", " " }, new IPBValue[] { ls_responsible_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
                            new IPBValue[] { ls_responsible_code }, lv_names, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                        ls_surname = (PBString)lv_names[0];
                        ls_given_names = (PBString)lv_names[1];

                        // Null name parts become empty strings so the concatenation below still
                        // yields a name.
                        if (PBSystemFunctions.IsNull( ls_surname))
                        {
                            ls_surname = new PBString("");
                        }
                        if (PBSystemFunctions.IsNull( ls_given_names))
                        {
                            ls_given_names = new PBString("");
                        }
                        // Trim removes the edge space when one part is empty. For example, empty
                        // given names plus a surname leaves just the surname.
                        ls_officer_name = PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname);
                        // Delete audits use flag "D" and record the old value with an empty new
                        // value. The three calls capture the text, time and officer of the removed
                        // comment.
                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, ls_officer_action, new PBString("COMMENTS"), new PBString("COMMENT DETAILS"), new PBString("D"), ls_message_code, ls_text, new PBString(""));
                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, ls_officer_action, new PBString("COMMENTS"), new PBString("NOTE TIME"), new PBString("D"), ls_message_code, PBSystemFunctions.String(ldt_comment_time, new PBString("dd-mmm-yyyy hh:mm AM/PM")), new PBString(""));
                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, ls_officer_action, new PBString("COMMENTS"), new PBString("OFFICER"), new PBString("D"), ls_message_code, ls_officer_name, new PBString(""));
                        // The event's key id comes from note_code, while the SQL matched key_id on
                        // note_id.
                        lstr_event_data.s_key_id.AssignFrom(PBSystemFunctions.Long( note_code));
                        lstr_event_data.s_class = note_class;
                        lstr_event_data.s_type = new PBString("Delete");
                        // The second format string has no space before AM/PM, unlike the one used
                        // for the audit entries.
                        ls_event_desc = new PBString("Comment was Deleted on ") + PBSystemFunctions.String(ldt_comment_date, new PBString("dd-mmm-yyyy hh:mmAM/PM"));
                        lstr_event_data.s_desc = ls_event_desc;
                        lstr_event_data.s_officer = ls_officer_code;
                        c__f_set_event_entry.f_set_event_entry(lstr_event_data);
                    }
                    else
                    {
                        // SQLErrText is appended so the caller sees the database error. The
                        // rollback then discards the pending delete.
                        ls_status = new PBString("Error - comment delete failed.  ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                        PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }
                }
                else
                {
                    // The update sets the comment's text, key_date to today at midnight, and
                    // key_time to the current date and time. It matches the same three key columns
                    // used by the earlier select.
                    PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                        new DBStatement(new string[] { "update sr_comments    set comment_txt = ", ",   key_date = ", ",   key_time = ", "    where key_id = ", "    and key_class = ", "    and key_code = ", " " }, new IPBValue[] { comment_txt, ldt_CommentDate, ldt_comment_date, note_id, note_class, ls_message_code }),
                        new IPBValue[] { comment_txt, ldt_CommentDate, ldt_comment_date, note_id, note_class, ls_message_code }, c__traveller.GetCurrentApplication().sqlca);
                    if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt((int)0))
                    {
                        PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        // Modify audits use flag "M" and pass old and new values. Here that is the
                        // stored text against the supplied comment_txt, and the old key_time
                        // against the new timestamp.
                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, ls_officer_action, new PBString("COMMENTS"), new PBString("COMMENT DETAILS"), new PBString("M"), ls_message_code, ls_text, comment_txt);
                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, ls_officer_action, new PBString("COMMENTS"), new PBString("COMMENT DATE"), new PBString("M"), ls_message_code, PBSystemFunctions.String(ldt_comment_time, new PBString("dd-mmm-yyyy hh:mm AM/PM")), PBSystemFunctions.String(ldt_comment_date, new PBString("dd-mmm-yyyy hh:mm AM/PM")));
                        lstr_event_data.s_key_id.AssignFrom(PBSystemFunctions.Long( note_code));
                        lstr_event_data.s_class = note_class;
                        lstr_event_data.s_type = new PBString("Modify");
                        // Here ldt_comment_date is still the current date and time, so the
                        // description shows when the modification happened.
                        ls_event_desc = new PBString("Comment was Modified on ") + PBSystemFunctions.String(ldt_comment_date, new PBString("dd-mmm-yyyy hh:mmAM/PM"));
                        lstr_event_data.s_desc = ls_event_desc;
                        lstr_event_data.s_officer = ls_officer_code;
                        c__f_set_event_entry.f_set_event_entry(lstr_event_data);
                    }
                    else
                    {
                        // On failure the pending update is rolled back and no audit or event entry
                        // is written.
                        ls_status = new PBString("Error - comment modify failed.  ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                        PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }
                }
            }
            else
            {
                // This status is also returned when the comment select finds no usable text for
                // the given note id, class and code.
                ls_status = new PBString("Error - Comment is not available");
            }
        } while (false);
        // Returns "SUCCESS", the login message, or one of the error strings set above.
        return ls_status;
    }
}
