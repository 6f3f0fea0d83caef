/*
 * Three global functions read request and event text. One looks up a description in
 * sr_common_codes by code through the application's SQLCA transaction, and returns an empty string
 * unless the select succeeds. Another opens a cursor over sr_req_det_texts for a request id and
 * joins the fetched part_text rows in part_no order. The third scans a structure's s_current_txt
 * forward from s_from for the next field name held between angle brackets. It returns that name
 * with its bounds and moves s_from to the closing bracket, so repeated calls walk through
 * successive fields.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("f_rs_get_common_desc", PBGroupType.Global, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__f_rs_get_common_desc : PBFunction_Object {
    [PBFunction("f_rs_get_common_desc", PBModifier.Public, PBFunctionType.Function)]
    public static PBString f_rs_get_common_desc(PBString a_key) {
        PBString luo_this = PBString.DefaultValue;
        PBString ls_required = PBString.DefaultValue;
        PBString ls_code = PBString.DefaultValue;

        luo_this = a_key;
        // This is the default result, and it stays empty unless the select sets SQLCode to 0.
        ls_required = new PBString("");
        IPBValue[] out_values = new IPBValue[1];
        out_values[0] = ls_code;
        IntPtr rt_this = PBSession.CurrentSession.rtthis;
        string[] sql_parts = new string[2];
        // a_key is bound between the two SQL parts, so the statement reads part one, then the
        // bound key, then part two.
        sql_parts[0] = "select code_desc     from sr_common_codes    where code_code = ";
        sql_parts[1] = " ";
        IPBValue[] sql_args = new IPBValue[1];
        sql_args[0] = luo_this;
        DBStatement select_stmt = new DBStatement(sql_parts, sql_args);
        DBOutputVarInfo[] ols = new DBOutputVarInfo[1];
        ols[0] = new DBOutputVarInfo(false);
        DBStatement into_stmt = new DBStatement(select_stmt, ols);
        IPBValue[] in_values = new IPBValue[1];
        in_values[0] = luo_this;
        PBDataType[] out_types = new PBDataType[1];
        out_types[0] = PBDataType.PBSTRING;
        // Runs the single-row select through the application's SQLCA; the fetched code_desc comes
        // back in out_values, and SQLCA.SQLCode reports the outcome.
        PBSQL.Select(rt_this, into_stmt, in_values, out_values, out_types, c__traveller.GetCurrentApplication().sqlca);
        ls_code = (PBString) out_values[0];
        // Only a successful select (SQLCode 0) copies the description into the result; a not-found
        // 100 and a negative error both leave it empty, so callers cannot tell a missing code from
        // a database error.
        if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))) {
            ls_required = ls_code;
        }
        return ls_required;
    }
}

[PBGroup("f_rs_get_detail_text", PBGroupType.Global, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__f_rs_get_detail_text : PBFunction_Object {
    [PBFunction("f_rs_get_detail_text", PBModifier.Public, PBFunctionType.Function)]
    public static PBString f_rs_get_detail_text(PBLong a_req_id) {
        PBString ls_part_text = PBString.DefaultValue;
        PBString ls_return_text = PBString.DefaultValue;
        PBLong ll_error = PBLong.DefaultValue;
        DBCursor ic_sr_req_det_texts = null;

        ls_return_text = new PBString("");
        string cursor_name = "__DBVARPrefix_c9";
        IPBValue[] fetch_values;
        string[] sql_parts = new string[2];
        sql_parts[0] = "   select part_text    from sr_req_det_texts    where request_id = ";
        // Ordering by part_no puts the text fragments back in sequence before they are joined.
        sql_parts[1] = "    order by request_id,part_no asc ";
        IPBValue[] sql_args = new IPBValue[1];
        sql_args[0] = a_req_id;
        ic_sr_req_det_texts = new DBCursor(cursor_name, sql_parts, sql_args, c__traveller.GetCurrentApplication().sqlca);
        if ((object) ic_sr_req_det_texts == null) {
            string retry_cursor_name = "__DBVARPrefix_c9";
            string[] retry_sql_parts = new string[2];
            retry_sql_parts[0] = "   select part_text    from sr_req_det_texts    where request_id = ";
            retry_sql_parts[1] = "    order by request_id,part_no asc ";
            IPBValue[] retry_sql_args = new IPBValue[1];
            retry_sql_args[0] = a_req_id;
            ic_sr_req_det_texts = new DBCursor(retry_cursor_name, retry_sql_parts, retry_sql_args, c__traveller.GetCurrentApplication().sqlca);
        }
        // The cursor is opened before the first fetch and closed after the loop, because the loop
        // always ends through the break.
        PBSQL.Open(PBSession.CurrentSession.rtthis, ic_sr_req_det_texts);
        // The loop runs while ll_error is zero, so its default initial value lets the first fetch
        // happen; after that, the SQLCode from each fetch drives the loop.
        while ((bool) (ll_error == new PBInt(0))) {
            fetch_values = new IPBValue[1];
            fetch_values[0] = ls_part_text;
            IntPtr rt_this = PBSession.CurrentSession.rtthis;
            DBCursor fetch_cursor = ic_sr_req_det_texts;
            DBOutputVarInfo[] ovis = new DBOutputVarInfo[1];
            ovis[0] = new DBOutputVarInfo(false);
            DBStatement fetch_stmt = new DBStatement(ovis, DBFetchDirection.INITIAL);
            PBDataType[] fetch_types = new PBDataType[1];
            fetch_types[0] = PBDataType.PBSTRING;
            PBSQL.Fetch(rt_this, fetch_cursor, fetch_stmt, fetch_types, fetch_values);
            ls_part_text = (PBString) fetch_values[0];
            // SQLCode 100 at the end of the rows, or a negative error, ends the loop; rows already
            // appended stay in the result in both cases.
            ll_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if ((bool) (ll_error != new PBInt(0))) {
                break;
            }
            // A NULL part_text is replaced by "" because appending a null would make the whole
            // result null.
            if ((bool) PBSystemFunctions.IsNull(ls_part_text)) {
                ls_part_text = new PBString("");
            }
            ls_return_text += ls_part_text;
        }
        PBSQL.Close(PBSession.CurrentSession.rtthis, ic_sr_req_det_texts);
        return ls_return_text;
    }
}

[PBGroup("f_rs_get_event_field", PBGroupType.Global, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__f_rs_get_event_field : PBFunction_Object {
    [PBFunction("f_rs_get_event_field", PBModifier.Public, PBFunctionType.Function)]
    public static c__st_rs_enotify_ret f_rs_get_event_field(c__st_rs_enotify_ret a_params) {
        PBLong ll_from = PBLong.DefaultValue;
        PBLong ll_start = PBLong.DefaultValue;
        PBLong ll_end = PBLong.DefaultValue;
        PBLong ll_position = PBLong.DefaultValue;
        PBLong ll_length = PBLong.DefaultValue;
        PBLong ll_current_isone = PBLong.DefaultValue;
        PBString ls_char = PBString.DefaultValue;
        PBString ls_current_txt = PBString.DefaultValue;
        PBString ls_return_text = PBString.DefaultValue;
        PBString sc_loop = PBString.DefaultValue;
        PBString sc_frst_block = PBString.DefaultValue;
        PBString sc_second_block = PBString.DefaultValue;

        c__st_rs_enotify_ret st_return = (c__st_rs_enotify_ret) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_enotify_ret));
        // st_return starts with a_params' values; only s_fld_name, s_start, s_end and s_from are
        // changed before it is returned.
        st_return = (c__st_rs_enotify_ret) PBSystemFunctions.PBClone(a_params);
        ls_current_txt = st_return.s_current_txt;
        ll_from = st_return.s_from;
        ll_length = PBSystemFunctions.Len(ls_current_txt);
        ll_position = ll_from;
        ls_return_text = new PBString("");
        sc_loop = new PBString("Y");
        sc_frst_block = new PBString("N");
        while ((bool) (sc_loop == new PBString("Y"))) {
            // The position is advanced before it is read, so the scan starts at s_from + 1 and
            // never examines the character at s_from itself.
            ll_position = ll_position + new PBInt(1);
            // The strict < means the last character is never tested for "<"; a "<" in that place
            // could have no ">" after it anyway.
            if ((bool) (ll_position < ll_length)) {
                ls_char = (PBString) PBSystemFunctions.Mid(ls_current_txt, ll_position, new PBInt(1));
                if ((bool) (ls_char == new PBString("<"))) {
                    ll_start = ll_position;
                    sc_loop = new PBString("N");
                    sc_frst_block = new PBString("Y");
                }
            } else {
                sc_loop = new PBString("N");
            }
        }
        // No "<" was found, so the name is empty and the bounds are zero.
        if ((bool) (sc_frst_block == new PBString("N"))) {
            ls_return_text = new PBString("");
            ll_start = new PBInt(0);
            ll_end = new PBInt(0);
        } else {
            sc_second_block = new PBString("N");
            sc_loop = new PBString("Y");
            while ((bool) (sc_loop == new PBString("Y"))) {
                // The search for ">" continues from just past the "<", this time up to and
                // including the last character.
                ll_position = ll_position + new PBInt(1);
                if ((bool) (ll_position <= ll_length)) {
                    ls_char = (PBString) PBSystemFunctions.Mid(ls_current_txt, ll_position, new PBInt(1));
                    if ((bool) (ls_char == new PBString(">"))) {
                        ll_end = ll_position;
                        sc_loop = new PBString("N");
                        sc_second_block = new PBString("Y");
                    }
                } else {
                    sc_loop = new PBString("N");
                }
            }
            if ((bool) (sc_second_block == new PBString("Y"))) {
                ll_end = ll_position;
                // Moving start past "<" and using end - start as the length leaves out both
                // brackets. For "<ab>" at positions 1 to 4, start is 2, end is 4 and the length is
                // 2, giving "ab"; "<>" gives a length of 0 and an empty name.
                ll_start = ll_start + new PBInt(1);
                ll_current_isone = ll_end - ll_start;
                ls_return_text = (PBString) PBSystemFunctions.Mid(ls_current_txt, ll_start, ll_current_isone);
            } else {
                // A "<" with no closing ">" is handled the same way as finding no field at all.
                ls_return_text = new PBString("");
                ll_start = new PBInt(0);
                ll_end = new PBInt(0);
            }
        }
        st_return.s_fld_name = ls_return_text;
        st_return.s_start = ll_start;
        st_return.s_end = ll_end;
        // s_from takes the ">" position so the next call resumes after it; when nothing is found
        // it becomes 0, and a further call would scan from the start of the text again.
        st_return.s_from = ll_end;
        return st_return;
    }
}
