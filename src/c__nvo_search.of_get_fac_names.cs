/*
 * Searches facilities whose name or description matches the instance search text and appends one
 * search result per facility to ist_search_list.search_dets. A dynamic SQL statement is built from
 * istr_search_string, ib_like1 and il_part_cnt, with each embedded value passed through
 * of_sql_literal. A cursor then collects matching facility ids, stopping early if il_limit is
 * reached. A second pass selects each facility's details, builds a description of at most 100
 * characters and appends a clone of the shared result object.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using DB = Sybase.PowerBuilder.DB;

public partial class c__nvo_search : PBNonVisualObject
{
    [PBFunction("of_get_fac_names", PBModifier.Public, PBFunctionType.Subroutine)]
    public virtual void of_get_fac_names()
    {
        PBLong ld_facility_code = PBLong.DefaultValue;
        PBLong ld_ret = PBLong.DefaultValue;
        PBLong ld_rows = PBLong.DefaultValue;
        PBLong ld_c = PBLong.DefaultValue;
        PBLong ld_count = PBLong.DefaultValue;
        // Facility ids collected from the cursor, stored from index 1 in fetch order.
        PBUnboundedLongArray ld_ary = new PBUnboundedLongArray();
        PBLong ll_count = PBLong.DefaultValue;
        PBLong ll_pos = PBLong.DefaultValue;
        PBString ls_sql = PBString.DefaultValue;
        PBString ls_result_type = PBString.DefaultValue;
        PBString ls_search = PBString.DefaultValue;
        PBString ls_name = PBString.DefaultValue;
        PBString ls_code_ind = PBString.DefaultValue;
        PBString ls_fac_type = PBString.DefaultValue;
        PBString ls_fac_desc = PBString.DefaultValue;
        PBString ls_active_ind = PBString.DefaultValue;
        PBString ls_facility_type_desc = PBString.DefaultValue;
        PBString ls_facility_no = PBString.DefaultValue;
        PBString ls_type_desc = PBString.DefaultValue;
        PBString ls_code_desc = PBString.DefaultValue;
        // A single result object is filled again for every facility, which is why a clone of it is
        // appended each time.
        c__search_details lst_search_details = (c__search_details)(object)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
        c__st_rs_code_ret lstr_codes = (c__st_rs_code_ret)(object)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
        DB.DBCursor cr = null;
        IPBValue[] lv_out;

        ls_result_type = "Facility";
        ls_search = PBSystemFunctions.Upper(PBSystemFunctions.Trim(istr_search_string)) + "%";
        // For a one-part search, the code_code of a common code whose description equals the
        // search text, ignoring case, goes into ls_code_ind so facilities of that type can also
        // match.
        if ((il_part_cnt == 1))
        {
            lv_out = new IPBValue[] { ls_code_ind };
            DB.PBSQL.Select(PBSession.CurrentSession.rtthis, new DB.DBStatement(new DB.DBStatement(new string[] { "select code_code     from sr_common_codes    where upper (code_desc)= upper (", ")" }, new IPBValue[] { istr_search_string }), new DB.DBOutputVarInfo[] { new DB.DBOutputVarInfo(false) }), new IPBValue[] { istr_search_string }, lv_out, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            ls_code_ind = (PBString)(object)lv_out[0];
        }
        // Unless the text starts with '%', the pattern is wrapped in '%' on both sides: "abc"
        // gives "%abc%" and "ab%c" gives "%ab%c%", while "%abc" keeps the earlier form "%ABC%".
        ld_ret = PBSystemFunctions.Pos(PBSystemFunctions.Trim(istr_search_string), "%");
        if ((ld_ret == 0 || ld_ret > 1))
        {
            ls_search = "%" + PBSystemFunctions.Trim(istr_search_string) + "%";
        }
        ls_sql = "select distinct facility_id " + " from sr_new_facility ";
        if ((ib_like1 == true))
        {
            // The facility_type test is added only when the code lookup gave a non-null, non-empty
            // value.
            if ((il_part_cnt == 1 && !(PBSystemFunctions.IsNull(ls_code_ind) || ls_code_ind == "")))
            {
                ls_sql = ls_sql + " where Upper(facility_name) like '" + of_sql_literal(PBSystemFunctions.Upper(ls_search)) + "' or " + "Upper(facility_desc) like '" + of_sql_literal(PBSystemFunctions.Upper(ls_search)) + "' or " + "facility_type ='" + of_sql_literal(ls_code_ind) + "' ";
            }
            else
            {
                ls_sql = ls_sql + " where Upper(facility_name) like '" + of_sql_literal(PBSystemFunctions.Upper(ls_search)) + "' or " + "Upper(facility_desc) like '" + of_sql_literal(PBSystemFunctions.Upper(ls_search)) + "' ";
            }
        }
        else
        {
            // Without ib_like1, the name must equal the trimmed search text exactly, with no LIKE matching.
            ls_sql = ls_sql + " where Upper(facility_name) = '" + of_sql_literal(PBSystemFunctions.Upper(PBSystemFunctions.Trim(istr_search_string))) + "' ";
        }
        cr = new DB.DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
        DB.PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, c__traveller.GetCurrentApplication().sqlca);
        if (object.ReferenceEquals(cr, null))
        {
            cr = new DB.DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
        }
        DB.PBSQL.Open(PBSession.CurrentSession.rtthis, cr);
        ld_count = 0;
        ld_rows = 0;
        // SQLCode stays 0 while rows are fetched, and any other value ends the loop.
        while ((ld_rows == 0))
        {
            lv_out = new IPBValue[] { ld_c };
            DB.PBSQL.Fetch(PBSession.CurrentSession.rtthis, cr, new DB.DBStatement(new DB.DBOutputVarInfo[] { new DB.DBOutputVarInfo(false) }, DB.DBFetchDirection.Next), new PBDataType[] { PBDataType.Long }, lv_out);
            ld_c = (PBLong)(object)lv_out[0];
            ld_rows = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if ((ld_rows == 0))
            {
                ld_count += 1;
                // When the count reaches il_limit, ld_rows is set to 1 so the loop ends after this
                // row is stored. For example, il_limit 50 keeps 50 ids. A limit of zero or less is
                // never reached, so no cap applies.
                if ((ld_count == il_limit))
                {
                    ld_rows = 1;
                }
                // Extend grows the array to ld_count elements, and the id goes into that last
                // slot.
                ld_ary[(int)ld_ary.Extend((int)ld_count)] = ld_c;
            }
        }
        DB.PBSQL.Close(PBSession.CurrentSession.rtthis, cr);
        // Gives the number of ids stored, which is 0 when nothing matched, so the detail loop is
        // skipped.
        ll_count = PBSystemFunctions.UpperBound(ld_ary);
        ld_count = 0;
        while ((ld_count < ll_count))
        {
            ld_count += 1;
            ld_facility_code = ld_ary[ld_count ];
            lv_out = new IPBValue[] { ls_fac_type, ls_name, ls_fac_desc, ls_active_ind, ls_facility_no };
            DB.PBSQL.Select(PBSession.CurrentSession.rtthis, new DB.DBStatement(new DB.DBStatement(new string[] { "select facility_type,facility_name,facility_desc,active_ind,facility_no     from sr_new_facility    where facility_id = ", " " }, new IPBValue[] { ld_facility_code }), new DB.DBOutputVarInfo[] { new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false) }), new IPBValue[] { ld_facility_code }, lv_out, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            ls_fac_type = (PBString)(object)lv_out[0];
            ls_name = (PBString)(object)lv_out[1];
            ls_fac_desc = (PBString)(object)lv_out[2];
            ls_active_ind = (PBString)(object)lv_out[3];
            ls_facility_no = (PBString)(object)lv_out[4];
            ld_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // A failed or empty detail select ends the whole method. Results already appended stay
            // in the list.
            if ((ld_ret != 0))
            {
                return;
            }
            // Nulls become empty strings because concatenating a null string in PowerBuilder gives
            // null.
            if ((PBSystemFunctions.IsNull(ls_name)))
            {
                ls_name = "";
            }
            if ((PBSystemFunctions.IsNull(ls_fac_desc)))
            {
                ls_fac_desc = "";
            }
            lst_search_details.key_id = (PBSystemFunctions.String(ld_facility_code));
            lst_search_details.result_type = (ls_result_type);
            lstr_codes.s_code_no = (37);
            lstr_codes.s_key1 = (ls_fac_type);
            // The facility type is looked up by the f_rs_get_code_desc helper, with code number 37
            // and the type as key.
            ls_facility_type_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_codes);
            // For example, "Clinic", "North" and an empty description give "Clinic - North". An
            // empty type description gives "- North" after trimming.
            ls_type_desc = PBSystemFunctions.Trim(ls_facility_type_desc + " - " + ls_name);
            ls_code_desc = PBSystemFunctions.Trim(ls_type_desc + " " + ls_fac_desc);
            ld_c = PBSystemFunctions.Len(ls_code_desc);
            // Descriptions longer than 100 characters are cut to their first 100.
            if ((ld_c > 100))
            {
                ls_code_desc = PBSystemFunctions.Mid(ls_code_desc, 1, 100);
            }
            lst_search_details.description = (ls_code_desc);
            // New entries go after the current upper bound, so earlier contents of search_dets are
            // kept.
            ll_pos = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
            ll_pos = ll_pos + 1;
            ist_search_list.search_dets[(int)ist_search_list.search_dets.Extend((int)ll_pos)] = (c__search_details)(object)PBSystemFunctions.PBClone(lst_search_details);
        }
    }

    /// <summary>
    /// Doubles each single quote so the value stays inside its quoted SQL literal, for example
    /// O'Brien becomes O''Brien. A null value is returned unchanged.
    /// </summary>
    private static PBString of_sql_literal(PBString as_value)
    {
        if (object.ReferenceEquals(as_value, null) || as_value.Value == null)
        {
            return as_value;
        }
        return new PBString(as_value.Value.Replace("'", "''"));
    }

}
