/*
 * Moves the comment rows filed under an action onto a request and rewrites each as an archived
 * note. of_archive_act_comments reads every sr_comments row whose key_code equals the action id
 * into five parallel arrays through a cursor. It closes the cursor, then walks the arrays and
 * updates each row on its own, committing or rolling back one row at a time. The new text folds in
 * the row's old type, the description of its responsible code, its time and its old text.
 * of_create_audit only returns 0.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__n_elrilin_addrequest : PBNonVisualObject
{
    [PBFunction("of_archive_act_comments", PBModifier.Public, PBFunctionType.Function)]
    public virtual void of_archive_act_comments(PBLong action_id, PBLong a_request_id, PBString officer_code)
    {
        PBLong ll_key_id = PBLong.DefaultValue;
        PBUnboundedLongArray ll_key_idArray = new PBUnboundedLongArray();
        PBLong ll_count = PBLong.DefaultValue;
        PBLong SQLCode = PBLong.DefaultValue;
        PBString ls_action_id = PBString.DefaultValue;
        PBString ls_request_id = PBString.DefaultValue;
        PBUnboundedStringArray ls_comment_txtArray = new PBUnboundedStringArray();
        PBString ls_comment_txt = PBString.DefaultValue;
        PBUnboundedStringArray ls_responsible_codeArray = new PBUnboundedStringArray();
        PBString ls_key_type = PBString.DefaultValue;
        PBUnboundedStringArray ls_key_typeArray = new PBUnboundedStringArray();
        PBString ls_responsible_code = PBString.DefaultValue;
        PBString ls_responsible_desc = PBString.DefaultValue;
        PBString ls_user = PBString.DefaultValue;
        PBString ls_comment = PBString.DefaultValue;
        PBUnboundedDateTimeArray ldt_key_timeArray = new PBUnboundedDateTimeArray();
        PBDateTime ldt_key_time = PBDateTime.DefaultValue;
        PBDateTime ldt_current = PBDateTime.DefaultValue;
        PBDate ld_key_date = PBDate.DefaultValue;
        PBTime ltm_key_time = PBTime.DefaultValue;
        // Lookup structure reused for every row; its code number and key are set again before each
        // description lookup.
        c__st_rs_code_ret lst_get_code_desc = (c__st_rs_code_ret)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
        DBCursor ds_comments = null;
        ls_user = officer_code;
        // Date and time are read once, so every row updated in this call gets the same key_date
        // and key_time.
        ld_key_date = PBSystemFunctions.Today();
        ltm_key_time = PBSystemFunctions.Now();
        ldt_current = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
        ll_key_id = action_id;
        ls_request_id = PBSystemFunctions.String(a_request_id);
        ls_action_id = PBSystemFunctions.String(ll_key_id);
        ll_count = new PBInt(0);
        ds_comments = new DBCursor("__DBVARPrefix_c1", new string[] { "   select key_id,comment_txt,key_time,responsible_code,key_type    from sr_comments    where key_code = ", " " }, new IPBValue[] { ls_action_id }, c__traveller.GetCurrentApplication().sqlca);
        PBSQL.Open(PBSession.CurrentSession.rtthis, (DBCursor)ds_comments);
        SQLCode = new PBInt(0);
        ll_count = new PBInt(0);
        // Fetching stops at the first non-zero SQLCode, which is either the end of the rows or an
        // error; the values from that last fetch are never stored.
        while (SQLCode == new PBInt(0))
        {
            IPBValue[] fetch_values = new IPBValue[] { ll_key_id, ls_comment_txt, ldt_key_time, ls_responsible_code, ls_key_type };
            // Fetch writes into fetch_values, and the next lines copy the results back into the
            // locals.
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, (DBDeclaration)ds_comments, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Bulk), new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.String }, fetch_values);
            ll_key_id = (PBLong)fetch_values[0];
            ls_comment_txt = (PBString)fetch_values[1];
            ldt_key_time = (PBDateTime)fetch_values[2];
            ls_responsible_code = (PBString)fetch_values[3];
            ls_key_type = (PBString)fetch_values[4];
            SQLCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if (SQLCode == new PBInt(0))
            {
                // Counting up before Extend makes the arrays 1-based: the first row fetched goes
                // to index 1 of all five arrays, keeping them in step.
                ll_count += new PBInt(1);
                ll_key_idArray[ll_key_idArray.Extend((int)ll_count)] = ll_key_id;
                ls_comment_txtArray[ls_comment_txtArray.Extend((int)ll_count)] = ls_comment_txt;
                ldt_key_timeArray[ldt_key_timeArray.Extend((int)ll_count)] = ldt_key_time;
                ls_responsible_codeArray[ls_responsible_codeArray.Extend((int)ll_count)] = ls_responsible_code;
                ls_key_typeArray[ls_key_typeArray.Extend((int)ll_count)] = ls_key_type;
            }
        }
        // The cursor is closed before any update, so the reads are finished before the rows they
        // read are changed.
        PBSQL.Close(PBSession.CurrentSession.rtthis, (DBDeclaration)ds_comments);
        ll_count = new PBInt(0);
        ll_count = new PBInt(1);
        // Only the key id array's bound is checked, which is safe because all five arrays grow
        // together; with no rows the bound is 0 and the loop does not run.
        for (; ll_count <= PBSystemFunctions.UpperBound(ll_key_idArray); ll_count += new PBInt(1))
        {
            // The note text is reset for each row so that text from one row does not carry into
            // the next.
            ls_comment = new PBString("Action Note prior to Recategorisation");
            ll_key_id = (PBLong)((PBArray)ll_key_idArray)[ll_count];
            ls_comment_txt = (PBString)((PBArray)ls_comment_txtArray)[ll_count];
            ldt_key_time = (PBDateTime)((PBArray)ldt_key_timeArray)[ll_count];
            ls_responsible_code = (PBString)((PBArray)ls_responsible_codeArray)[ll_count];
            ls_key_type = (PBString)((PBArray)ls_key_typeArray)[ll_count];
            ls_comment += new PBString("\r\n") + new PBString("Type: ") + ls_key_type;
            lst_get_code_desc.s_code_no = new PBInt(6);
            lst_get_code_desc.s_key1 = ls_responsible_code;
            ls_responsible_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_get_code_desc);
            ls_comment += new PBString("\r\n") + new PBString("Who: ") + ls_responsible_desc;
            // With this format a time of 14:05 on 3 March 2021 reads as 03/03/2021 02:05 PM.
            ls_comment += new PBString("\r\n") + new PBString("When: ") + PBSystemFunctions.String(ldt_key_time, new PBString("dd/mm/yyyy hh:mm AM/PM"));
            ls_comment += new PBString("\r\n") + new PBString("Comment: ") + ls_comment_txt;
            // With AutoCommit off, each update stays pending until the explicit commit or rollback
            // below.
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
            // Matching on both key_id and the action id means a row already moved to the request
            // is left alone; the row gets the request id, class 'R', the officer code and the type
            // 'Recategorised'.
            PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "update sr_comments    Set key_code = ", ",   key_class = 'R',   key_date = ", ",   key_time = ", ",   responsible_code = ", ",   comment_txt = ", ",   key_type = 'Recategorised'    Where key_id = ", " and key_code = ", " " }, new IPBValue[] { ls_request_id, ld_key_date, ldt_current, ls_user, ls_comment, ll_key_id, ls_action_id }), new IPBValue[] { ls_request_id, ld_key_date, ldt_current, ls_user, ls_comment, ll_key_id, ls_action_id }, c__traveller.GetCurrentApplication().sqlca);
            if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
            {
                PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
            else
            {
                // A failed row shows a message and rolls back only itself; rows committed earlier
                // stay changed, and the loop goes on to the next row.
                Sybase.PowerBuilder.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Error updating action comments with action id ") + ls_action_id, new PBIconValue(PBIcon.Exclamation));
                PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
        }
    }
    [PBFunction("of_create_audit", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBInt of_create_audit()
    {
        // Always returns 0 and has no other effect.
        return new PBInt(0);
    }
}
