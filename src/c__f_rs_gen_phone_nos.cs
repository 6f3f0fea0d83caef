/// <summary>
/// Builds a list of mobile numbers from the sr_new_name table and returns it in a
/// c__st_rs_code_ret. When a nonzero name id is given, only that name's number is looked up.
/// Otherwise a cursor over sr_req_names collects every name id tied to the request, and then each
/// id's number is selected one at a time. Null or empty numbers are dropped. The returned s_array
/// holds the numbers, and s_narray holds the collected name ids, which stays empty in the
/// single-name case.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("f_rs_gen_phone_nos", Sybase.PowerBuilder.PBGroupType.FUNCTION, "c:\\devt\\elrilin\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_gen_phone_nos : Sybase.PowerBuilder.PBFunction_Object
{
    [Sybase.PowerBuilder.PBFunctionAttribute("f_rs_gen_phone_nos", Sybase.PowerBuilder.PBModifier.PUBLIC, Sybase.PowerBuilder.PBFunctionType.GLOBAL_FUNCTION)]
    public static c__st_rs_code_ret f_rs_gen_phone_nos(Sybase.PowerBuilder.PBLong a_req_id, Sybase.PowerBuilder.PBLong a_name_id)
    {
        var lb_found = Sybase.PowerBuilder.PBLong.DefaultValue;
        var ll_req_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        var ll_name_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        var ll_idx = Sybase.PowerBuilder.PBLong.DefaultValue;
        var ll_nidx = Sybase.PowerBuilder.PBLong.DefaultValue;
        var ll_phone_nos = new Sybase.PowerBuilder.PBUnboundedLongArray();
        var ll_num_nums = Sybase.PowerBuilder.PBLong.DefaultValue;
        var ll_num_pnos = Sybase.PowerBuilder.PBLong.DefaultValue;
        var ls_phone_no = Sybase.PowerBuilder.PBString.DefaultValue;
        var ls_phone_nos = new Sybase.PowerBuilder.PBUnboundedStringArray();
        var lstr_ret = new c__st_rs_code_ret();
        Sybase.PowerBuilder.DB.DBCursor dwc_1 = null;
        Sybase.PowerBuilder.IPBValue[] lv_into;

        // Parameter assignment...
        ll_req_id = new Sybase.PowerBuilder.PBLong(a_req_id);
        ll_name_id = new Sybase.PowerBuilder.PBLong(a_name_id);

        // Body...

        if ((Sybase.PowerBuilder.PBBoolean)(ll_name_id != new Sybase.PowerBuilder.PBInt(0)))
        {
            // A nonzero name id skips the request entirely. Zero means every name attached to the
            // request is used instead.
            lv_into = new Sybase.PowerBuilder.IPBValue[] { ls_phone_no };
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.SessionThis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select mobile_no     from sr_new_name    where name_id = ", " " }, new Sybase.PowerBuilder.IPBValue[] { ll_name_id }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { ll_name_id }, lv_into, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.STRING }, c__traveller.GetCurrentApplication().sqlca);
            ls_phone_no = (Sybase.PowerBuilder.PBString)lv_into[0];
            // A null result or an empty string is skipped, so the returned list only holds numbers
            // that have content.
            if ((Sybase.PowerBuilder.PBBoolean)(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_phone_no) | (ls_phone_no == new Sybase.PowerBuilder.PBString("")))))
            {
                ls_phone_nos[ls_phone_nos.Extend(1)] = ls_phone_no.Copy();
            }
        }
        else
        {
            // The cursor is created on first use with the request id bound into its where clause.
            // It must exist before the Open call below.
            if ((Sybase.PowerBuilder.DB.DBCursor)(dwc_1) == null)
            {
                dwc_1 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] { "   select name_id    from sr_req_names    where request_id = ", " " }, new Sybase.PowerBuilder.IPBValue[] { ll_req_id }, c__traveller.GetCurrentApplication().sqlca);
            }
            if ((Sybase.PowerBuilder.DB.DBCursor)(dwc_1) == null)
            {
                dwc_1 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] { "   select name_id    from sr_req_names    where request_id = ", " " }, new Sybase.PowerBuilder.IPBValue[] { ll_req_id }, c__traveller.GetCurrentApplication().sqlca);
            }
            Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.SessionThis, dwc_1);
            // Both values start at zero. lb_found holds the last SQLCode, and starting it at zero
            // lets the loop run its first fetch.
            ll_idx = new Sybase.PowerBuilder.PBInt(0);
            lb_found = new Sybase.PowerBuilder.PBInt(0);
            while ((Sybase.PowerBuilder.PBBoolean)(lb_found == new Sybase.PowerBuilder.PBInt(0)))
            {
                lv_into = new Sybase.PowerBuilder.IPBValue[] { ll_name_id };
                Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.SessionThis, (Sybase.PowerBuilder.DB.DBDeclaration)(dwc_1), new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }, Sybase.PowerBuilder.DB.DBFetchDirection.NEXT), new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.LONG }, lv_into);
                ll_name_id = (Sybase.PowerBuilder.PBLong)lv_into[0];
                // Any nonzero SQLCode, whether it marks the end of the rows or a database error,
                // ends the loop. A failed fetch therefore leaves only the ids read so far.
                lb_found = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                if ((Sybase.PowerBuilder.PBBoolean)(lb_found == new Sybase.PowerBuilder.PBInt(0)))
                {
                    // The counter only grows on a successful fetch, so ids fill positions 1 to n
                    // with no gaps. For three rows it ends at 3, and the fourth fetch stops the
                    // loop.
                    ll_idx = ll_idx + new Sybase.PowerBuilder.PBInt(1);
                    ll_phone_nos[ll_phone_nos.Extend((int)ll_idx)] = ll_name_id.Copy();
                }
            }
            // The cursor is closed once all ids are collected, before any of the number lookups
            // run.
            Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.SessionThis, (Sybase.PowerBuilder.DB.DBDeclaration)(dwc_1));


            // UpperBound gives the count of stored ids, for example 3. The loop below then visits
            // indexes 1 to 3, incrementing before each read because the array starts at 1.
            ll_num_nums = Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(ll_phone_nos));
            ll_idx = new Sybase.PowerBuilder.PBInt(0);
            ll_num_pnos = new Sybase.PowerBuilder.PBInt(0);

            while ((Sybase.PowerBuilder.PBBoolean)(ll_idx < ll_num_nums))
            {
                ll_idx = ll_idx + new Sybase.PowerBuilder.PBInt(1);
                ll_nidx = (Sybase.PowerBuilder.PBLong)ll_phone_nos[ll_idx];
                // Resetting to an empty string means the into-array starts empty rather than still
                // holding the previous name's number.
                ls_phone_no = new Sybase.PowerBuilder.PBString("");

                lv_into = new Sybase.PowerBuilder.IPBValue[] { ls_phone_no };
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.SessionThis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select mobile_no     from sr_new_name    where name_id = ", " " }, new Sybase.PowerBuilder.IPBValue[] { ll_nidx }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { ll_nidx }, lv_into, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.STRING }, c__traveller.GetCurrentApplication().sqlca);
                ls_phone_no = (Sybase.PowerBuilder.PBString)lv_into[0];
                if ((Sybase.PowerBuilder.PBBoolean)(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_phone_no) | (ls_phone_no == new Sybase.PowerBuilder.PBString("")))))
                {
                    // A separate counter keeps the numbers contiguous. With three names where the
                    // second has no number, s_array gets two entries while s_narray keeps three,
                    // so the two arrays do not line up by index.
                    ll_num_pnos = ll_num_pnos + new Sybase.PowerBuilder.PBInt(1);
                    ls_phone_nos[ls_phone_nos.Extend((int)ll_num_pnos)] = ls_phone_no.Copy();
                }
            }
        }
        // Both arrays are copied into the return structure even when empty. If the request has no
        // names, the caller gets two empty arrays.
        lstr_ret.s_array.AssignFrom(ls_phone_nos);
        lstr_ret.s_narray.AssignFrom(ll_phone_nos);

        return lstr_ret;
    }
}
