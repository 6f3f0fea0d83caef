/*
 * Finds property addresses that match a typed search and appends them as result rows to the
 * object's shared search list. of_get_cm_addrs runs only when istr_property_sys is "M". It builds
 * a dynamic query from the trimmed istr_part1 and istr_part2 and collects the matching property
 * IDs through a cursor on proptransobj. It then looks up each property's numbers, street and
 * suburb one row at a time. Properties whose number already appears in sr_new_address, which is
 * queried through the application's sqlca, are skipped. of_escape_quote doubles quotes in the
 * search text placed into the query, and of_isvalid_suffix decides whether a street-number string
 * gets unit-style handling when the description is built.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_search : PBNonVisualObject
{
    /// <summary>
    /// Each property that passes the checks adds one c__search_details to
    /// ist_search_list.search_dets, after any entries already there. Its key_id is the property ID,
    /// its result_type is "Property&amp;Rating Address", and its description has at most 100
    /// characters.
    /// </summary>
    [PBFunctionAttribute(Name = "of_get_cm_addrs", Type = PBFunctionType.INSTANCE)]
    public virtual void of_get_cm_addrs()
    {
        // Local_Variable_Decls
        PBLong li_count = PBLong.DefaultValue;
        PBLong ll_upb = PBLong.DefaultValue;
        PBLong li_sqlx = PBLong.DefaultValue;
        PBLong ll_propid = PBLong.DefaultValue;
        PBUnboundedLongArray lal_addr = new PBUnboundedLongArray();
        PBLong ll_upper = PBLong.DefaultValue;
        PBLong li_x = PBLong.DefaultValue;
        PBLong ll_streetid = PBLong.DefaultValue;
        PBLong ll_suburbid = PBLong.DefaultValue;
        PBLong li_len = PBLong.DefaultValue;
        PBString ls_type = PBString.DefaultValue;
        PBString ls_part1 = PBString.DefaultValue;
        PBString ls_part2 = PBString.DefaultValue;
        PBString ls_part3 = PBString.DefaultValue;
        PBString ls_sqls = PBString.DefaultValue;
        PBString ls_parent = PBString.DefaultValue;
        PBString ls_streetnum = PBString.DefaultValue;
        PBString ls_unitnum = PBString.DefaultValue;
        PBString ls_propertynum = PBString.DefaultValue;
        PBString ls_csuffix = PBString.DefaultValue;
        PBString ls_description = PBString.DefaultValue;
        PBString ls_name = PBString.DefaultValue;
        PBString ls_value = PBString.DefaultValue;
        PBBoolean lb_isvalidsuffix = PBBoolean.DefaultValue;
        c__search_details lstr_blank = (c__search_details)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__search_details));
        DBCursor c_info = null;

        // Other property systems get no results from this method.
        if (istr_property_sys != "M")
        {
            return;
        }
        ls_type = "Property&Rating Address";
        ls_part1 = PBSystemFunctions.Trim(istr_part1);
        ls_part2 = PBSystemFunctions.Trim(istr_part2);
        ls_part3 = PBSystemFunctions.Trim(istr_part3);
        ls_sqls = "Select PR_Property.PropertyID from PR_Property,  PR_Street where (";
        // When the first part is a number, it must match the street number exactly, and the second
        // part, if given, narrows the match by street name. Otherwise the first part alone is
        // matched anywhere in the street name. Example: "12" and "king" give StreetNumber = '12'
        // and Upper(Name) like '%KING%'. Both sides are upper-cased, so case doesn't matter. Both
        // branches exclude properties with an empty PropertyNumber.
        if (PBSystemFunctions.IsNumber(ls_part1))
        {
            ls_sqls = ls_sqls + "PR_Property.StreetID = PR_Street.StreetID and PR_Property.PropertyNumber <> '' and PR_Property.StreetNumber = '" + ls_part1 + "'";
            if (ls_part2 != "")
            {
                ls_sqls = ls_sqls + " and Upper(PR_Street.Name) like '%" + PBSystemFunctions.Upper(of_escape_quote(ls_part2)) + "%'";
            }
        }
        else
        {
            ls_sqls = ls_sqls + "PR_Property.StreetID = PR_Street.StreetID and PR_Property.PropertyNumber <> '' and Upper(PR_Street.Name) like '%" + PBSystemFunctions.Upper(of_escape_quote(ls_part1)) + "%'";
        }
        // Closes the parenthesis opened at the end of the base query text.
        ls_sqls = ls_sqls + ")";
        c_info = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
        // The statement is prepared against proptransobj, so the fetch loop below reads
        // proptransobj's SQLCode rather than sqlca's.
        PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sqls.Value, (IPBPowerObject)proptransobj);
        if (c_info == null)
        {
            c_info = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
        }
        PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, c_info, new DBStatement("__DBVARPrefix_lc_mycursor"), null);
        li_count = new PBInt(0);
        li_sqlx = new PBInt(0);
        // Fetches until proptransobj reports a non-zero SQLCode (no more rows, or an error) or the
        // count passes il_limit. The limit check runs after the row is counted, and that row is
        // still stored, so with an il_limit of 50 the array ends with 51 IDs.
        while (li_sqlx == new PBInt(0))
        {
            IPBValue[] setValues_0 = new IPBValue[1];
            setValues_0[0] = ll_propid;
            nint rtss_0 = PBSession.CurrentSession.rtthis;
            DBCursor cur_0 = c_info;
            DBOutputVarInfo[] d1ss_0 = new DBOutputVarInfo[1];
            d1ss_0[0] = new DBOutputVarInfo(false);
            DBStatement s_0 = new DBStatement(d1ss_0, DBFetchDirection.NEXT);
            PBDataType[] types_0 = new PBDataType[1];
            types_0[0] = PBDataType.LONG;
            PBSQL.Fetch(rtss_0, cur_0, s_0, types_0, setValues_0);
            ll_propid = (PBLong)setValues_0[0];
            li_sqlx = proptransobj.SQLCode;
            if (li_sqlx == new PBInt(0))
            {
                li_count += new PBInt(1);
                if (li_count > il_limit)
                {
                    li_sqlx = new PBInt(1);
                }
                PBArray parr_0 = lal_addr;
                // Extend grows the array to li_count elements, and the ID goes into that 1-based
                // slot, so the IDs keep their fetch order.
                parr_0[(int)lal_addr.Extend((int)li_count)] = ll_propid;
            }
        }
        // All IDs are gathered and the cursor is closed before any per-property lookup runs.
        PBSQL.Close(PBSession.CurrentSession.rtthis, c_info);
        ll_upb = PBSystemFunctions.UpperBound(lal_addr);
        li_count = new PBInt(0);
        // Walks the IDs from 1 to ll_upb. When nothing matched, UpperBound is 0 and no results are
        // added.
        while (li_count < ll_upb)
        {
            li_count += new PBInt(1);
            ll_propid = (PBLong)lal_addr[li_count];
            IPBValue[] setValues_1 = new IPBValue[5];
            setValues_1[0] = ls_streetnum;
            setValues_1[1] = ls_unitnum;
            setValues_1[2] = ls_propertynum;
            setValues_1[3] = ll_streetid;
            setValues_1[4] = ll_suburbid;
            nint rtss_1 = PBSession.CurrentSession.rtthis;
            string[] sqls_1 = new string[2];
            sqls_1[0] = "select StreetNumber,UnitNumber,PropertyNumber,StreetID,SuburbID     from PR_Property    where PropertyID = ";
            sqls_1[1] = "    ";
            string[] q0ss_1 = sqls_1;
            IPBValue[] d1ss_1 = new IPBValue[1];
            d1ss_1[0] = ll_propid;
            DBStatement d2ss_1 = new DBStatement(q0ss_1, d1ss_1);
            DBOutputVarInfo[] q1ss_1 = new DBOutputVarInfo[5];
            q1ss_1[0] = new DBOutputVarInfo(false);
            q1ss_1[1] = new DBOutputVarInfo(false);
            q1ss_1[2] = new DBOutputVarInfo(false);
            q1ss_1[3] = new DBOutputVarInfo(false);
            q1ss_1[4] = new DBOutputVarInfo(false);
            DBStatement d3ss_1 = new DBStatement(d2ss_1, q1ss_1);
            IPBValue[] d4ss_1 = new IPBValue[1];
            d4ss_1[0] = ll_propid;
            IPBValue[] selValues_1 = d4ss_1;
            IPBValue[] setValues_2 = setValues_1;
            PBDataType[] types_1 = new PBDataType[5];
            types_1[0] = PBDataType.STRING;
            types_1[1] = PBDataType.STRING;
            types_1[2] = PBDataType.STRING;
            types_1[3] = PBDataType.LONG;
            types_1[4] = PBDataType.LONG;
            // ll_propid is bound as the only value in the WHERE clause. The five outputs come back
            // in setValues_1 in select-list order and are copied into the locals.
            PBSQL.Select(rtss_1, d3ss_1, selValues_1, setValues_2, types_1, (IPBPowerObject)proptransobj);
            ls_streetnum = (PBString)setValues_1[0];
            ls_unitnum = (PBString)setValues_1[1];
            ls_propertynum = (PBString)setValues_1[2];
            ll_streetid = (PBLong)setValues_1[3];
            ll_suburbid = (PBLong)setValues_1[4];
            li_sqlx = proptransobj.SQLCode;
            // A failed lookup ends the whole method, not just this property. Results added for
            // earlier IDs stay in the list, and later IDs are not processed.
            if (li_sqlx != new PBInt(0))
            {
                return;
            }
            IPBValue[] setValues_3 = new IPBValue[1];
            setValues_3[0] = ls_parent;
            nint rtss_2 = PBSession.CurrentSession.rtthis;
            string[] sqls_2 = new string[2];
            sqls_2[0] = "select property_no     from sr_new_address    where property_no = ";
            sqls_2[1] = "    ";
            string[] q0ss_2 = sqls_2;
            IPBValue[] d1ss_2 = new IPBValue[1];
            d1ss_2[0] = ls_propertynum;
            DBStatement d2ss_2 = new DBStatement(q0ss_2, d1ss_2);
            DBOutputVarInfo[] q1ss_2 = new DBOutputVarInfo[1];
            q1ss_2[0] = new DBOutputVarInfo(false);
            DBStatement d3ss_2 = new DBStatement(d2ss_2, q1ss_2);
            IPBValue[] d4ss_2 = new IPBValue[1];
            d4ss_2[0] = ls_propertynum;
            IPBValue[] selValues_2 = d4ss_2;
            IPBValue[] setValues_4 = setValues_3;
            PBDataType[] types_2 = new PBDataType[1];
            types_2[0] = PBDataType.STRING;
            // This check runs on the application's sqlca, not on proptransobj. SQLCode 0 means the
            // property number already has a row in sr_new_address, and that property is left out
            // of the results. Any other code, including not found, lets the property through.
            PBSQL.Select(rtss_2, d3ss_2, selValues_2, setValues_4, types_2, (IPBPowerObject)c__traveller.GetCurrentApplication().sqlca);
            ls_parent = (PBString)setValues_3[0];
            li_sqlx = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if (li_sqlx == new PBInt(0))
            {
                continue;
            }
            // For a recognised value, the whole original text moves to ls_unitnum, and
            // ls_streetnum keeps what follows UNIT, C/- or LOT. These are checked in that order,
            // so when several appear the later check wins. Example: "UNIT 3" gives ls_unitnum
            // "UNIT 3" and ls_streetnum " 3".
            lb_isvalidsuffix = of_isvalid_suffix(ls_streetnum);
            if (lb_isvalidsuffix == true)
            {
                ls_unitnum = ls_streetnum;
                li_len = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_unitnum), "UNIT");
                if (li_len != new PBInt(0))
                {
                    ls_streetnum = PBSystemFunctions.Mid(ls_unitnum, li_len + new PBInt(4));
                }
                li_len = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_unitnum), "C/-");
                if (li_len != new PBInt(0))
                {
                    ls_streetnum = PBSystemFunctions.Mid(ls_unitnum, li_len + new PBInt(3));
                }
                li_len = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_unitnum), "LOT");
                if (li_len != new PBInt(0))
                {
                    ls_streetnum = PBSystemFunctions.Mid(ls_unitnum, li_len + new PBInt(3));
                }
                // If nothing follows the keyword, the full text is used again.
                if (ls_streetnum == "")
                {
                    ls_streetnum = ls_unitnum;
                }
            }
            // Nulls become empty strings before they are compared and joined into the description.
            if (PBSystemFunctions.IsNull(ls_streetnum))
            {
                ls_streetnum = "";
            }
            if (PBSystemFunctions.IsNull(ls_unitnum))
            {
                ls_unitnum = "";
            }
            ls_name = "";
            IPBValue[] setValues_5 = new IPBValue[1];
            setValues_5[0] = ls_name;
            nint rtss_3 = PBSession.CurrentSession.rtthis;
            string[] sqls_3 = new string[2];
            sqls_3[0] = "select Name     from PR_Street    where StreetID = ";
            sqls_3[1] = "    ";
            string[] q0ss_3 = sqls_3;
            IPBValue[] d1ss_3 = new IPBValue[1];
            d1ss_3[0] = ll_streetid;
            DBStatement d2ss_3 = new DBStatement(q0ss_3, d1ss_3);
            DBOutputVarInfo[] q1ss_3 = new DBOutputVarInfo[1];
            q1ss_3[0] = new DBOutputVarInfo(false);
            DBStatement d3ss_3 = new DBStatement(d2ss_3, q1ss_3);
            IPBValue[] d4ss_3 = new IPBValue[1];
            d4ss_3[0] = ll_streetid;
            IPBValue[] selValues_3 = d4ss_3;
            IPBValue[] setValues_6 = setValues_5;
            PBDataType[] types_3 = new PBDataType[1];
            types_3[0] = PBDataType.STRING;
            PBSQL.Select(rtss_3, d3ss_3, selValues_3, setValues_6, types_3, (IPBPowerObject)proptransobj);
            ls_name = (PBString)setValues_5[0];
            // A missing street or suburb row is not treated as an error. A missing row or a null
            // result becomes an empty name, and that part is left out of the description.
            li_sqlx = proptransobj.SQLCode;
            // A null street name or suffix becomes empty, so it drops out when the description is
            // trimmed below.
            if (PBSystemFunctions.IsNull(ls_name))
            {
                ls_name = "";
            }
            if (PBSystemFunctions.IsNull(ls_csuffix))
            {
                ls_csuffix = "";
            }
            ls_value = "";
            IPBValue[] setValues_7 = new IPBValue[1];
            setValues_7[0] = ls_value;
            nint rtss_4 = PBSession.CurrentSession.rtthis;
            string[] sqls_4 = new string[2];
            sqls_4[0] = "select Name     from PR_Suburb    where SuburbID = ";
            sqls_4[1] = "    ";
            string[] q0ss_4 = sqls_4;
            IPBValue[] d1ss_4 = new IPBValue[1];
            d1ss_4[0] = ll_suburbid;
            DBStatement d2ss_4 = new DBStatement(q0ss_4, d1ss_4);
            DBOutputVarInfo[] q1ss_4 = new DBOutputVarInfo[1];
            q1ss_4[0] = new DBOutputVarInfo(false);
            DBStatement d3ss_4 = new DBStatement(d2ss_4, q1ss_4);
            IPBValue[] d4ss_4 = new IPBValue[1];
            d4ss_4[0] = ll_suburbid;
            IPBValue[] selValues_4 = d4ss_4;
            IPBValue[] setValues_8 = setValues_7;
            PBDataType[] types_4 = new PBDataType[1];
            types_4[0] = PBDataType.STRING;
            PBSQL.Select(rtss_4, d3ss_4, selValues_4, setValues_8, types_4, (IPBPowerObject)proptransobj);
            ls_value = (PBString)setValues_7[0];
            // Like the street lookup, the suburb lookup's SQLCode doesn't stop processing; a
            // missing suburb leaves ls_value empty.
            li_sqlx = proptransobj.SQLCode;
            if (PBSystemFunctions.IsNull(ls_value))
            {
                ls_value = "";
            }
            // lstr_blank is one instance reused for every property, and these fields are
            // overwritten on each pass.
            lstr_blank.key_id = PBSystemFunctions.String(ll_propid);
            lstr_blank.result_type = ls_type;
            // Uses the unit number when it differs from the street number and isn't empty;
            // otherwise it uses the street number. After a recognised suffix, ls_unitnum holds the
            // original street-number text, so in every branch that text starts the description.
            if (ls_streetnum == ls_unitnum)
            {
                ls_description = ls_streetnum;
            }
            else if (ls_unitnum != "")
            {
                ls_description = ls_unitnum;
            }
            else
            {
                ls_description = ls_streetnum;
            }
            // Trimming after each join stops empty parts from leaving double or trailing spaces.
            // Example: "12", an empty name, an empty suffix and suburb "EASTWOOD" give "12", then
            // "12", then "12 EASTWOOD".
            ls_description = PBSystemFunctions.Trim(ls_description + " " + ls_name);
            ls_description = PBSystemFunctions.Trim(ls_description + " " + ls_csuffix);
            ls_description = PBSystemFunctions.Trim(ls_description + " " + ls_value);
            li_x = PBSystemFunctions.Len(ls_description);
            // Descriptions longer than 100 characters keep only their first 100.
            if (li_x > new PBInt(100))
            {
                ls_description = PBSystemFunctions.Mid(ls_description, new PBInt(1), new PBInt(100));
            }
            lstr_blank.description = ls_description;
            ll_upper = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
            ll_upper++;
            PBArray parr_1 = ist_search_list.search_dets;
            // The new entry goes one past the current upper bound. A clone of lstr_blank is
            // stored, so each entry stays separate from the instance that the next pass
            // overwrites.
            parr_1[(int)ist_search_list.search_dets.Extend((int)ll_upper)] = (c__search_details)PBSystemFunctions.PBClone(lstr_blank);
        }
    }

    /// <summary>
    /// Doubles each single quote so the text can sit inside the quoted LIKE pattern: "O'Brien"
    /// becomes "O''Brien". Only quotes are changed, so % and _ in the text still act as LIKE
    /// wildcards. A null value is returned unchanged.
    /// </summary>
    private PBString of_escape_quote(PBString as_value)
    {
        if (PBSystemFunctions.IsNull(as_value))
        {
            return as_value;
        }
        return new PBString(as_value.Value.Replace("'", "''"));
    }

    // Function_Implementations
    [PBFunctionAttribute(Name = "of_isvalid_suffix", Type = PBFunctionType.INSTANCE)]
    public virtual PBBoolean of_isvalid_suffix(PBString suffix)
    {
        // Local_Variable_Decls
        PBBoolean lb_found = PBBoolean.DefaultValue;
        PBString ls_unit = PBString.DefaultValue;
        PBString ls_part2 = PBString.DefaultValue;
        PBLong li_pos = PBLong.DefaultValue;
        PBLong li_len = PBLong.DefaultValue;

        // Returns true when the upper-cased text matches any of several unit or number patterns.
        // No test sets the flag back to false, so one match is enough, and the order of the tests
        // doesn't change the result.
        lb_found = new PBBoolean(false);
        ls_unit = PBSystemFunctions.Upper(suffix);
        // Each keyword counts wherever it appears in the text, as in "FLAT 2" or "SHOP 4".
        li_pos = PBSystemFunctions.Pos(ls_unit, "UNIT");
        if (li_pos != new PBInt(0))
        {
            lb_found = new PBBoolean(true);
        }
        li_pos = PBSystemFunctions.Pos(ls_unit, "FLAT");
        if (li_pos != new PBInt(0))
        {
            lb_found = new PBBoolean(true);
        }
        li_pos = PBSystemFunctions.Pos(ls_unit, "LEVEL");
        if (li_pos != new PBInt(0))
        {
            lb_found = new PBBoolean(true);
        }
        li_pos = PBSystemFunctions.Pos(ls_unit, "SHOP");
        if (li_pos != new PBInt(0))
        {
            lb_found = new PBBoolean(true);
        }
        li_pos = PBSystemFunctions.Pos(ls_unit, "LOT");
        if (li_pos != new PBInt(0))
        {
            lb_found = new PBBoolean(true);
        }
        // The text after the first slash must be a number, or a number followed by a dash. "3/12"
        // passes directly, and "3/12-14" passes because the part before the dash, "12", is
        // numeric.
        li_pos = PBSystemFunctions.Pos(ls_unit, "/");
        if (li_pos != new PBInt(0))
        {
            ls_part2 = PBSystemFunctions.Mid(ls_unit, li_pos + new PBInt(1));
            if (PBSystemFunctions.IsNumber(ls_part2))
            {
                lb_found = new PBBoolean(true);
            }
            else
            {
                li_pos = PBSystemFunctions.Pos(ls_part2, "-");
                if (li_pos != new PBInt(0))
                {
                    ls_part2 = PBSystemFunctions.Left(ls_part2, li_pos - new PBInt(1));
                    if (PBSystemFunctions.IsNumber(ls_part2))
                    {
                        lb_found = new PBBoolean(true);
                    }
                }
            }
        }
        // A numeric part before the first dash also passes, as in "12-14".
        li_pos = PBSystemFunctions.Pos(ls_unit, "-");
        if (li_pos != new PBInt(0))
        {
            ls_part2 = PBSystemFunctions.Left(ls_unit, li_pos - new PBInt(1));
            if (PBSystemFunctions.IsNumber(ls_part2))
            {
                lb_found = new PBBoolean(true);
            }
        }
        // Drops the last character, so a number with a one-letter suffix passes: "12A" is checked
        // as "12".
        if (!PBSystemFunctions.IsNumber(ls_unit))
        {
            li_len = PBSystemFunctions.Len(ls_unit);
            ls_part2 = PBSystemFunctions.Left(ls_unit, li_len - new PBInt(1));
            if (PBSystemFunctions.IsNumber(ls_part2))
            {
                lb_found = new PBBoolean(true);
            }
        }
        // A plain number also returns true, so ordinary street numbers such as "12" go through the
        // unit handling in of_get_cm_addrs. There the text is unchanged and ends up as the
        // description's leading number.
        if (PBSystemFunctions.IsNumber(ls_unit))
        {
            lb_found = new PBBoolean(true);
        }
        return lb_found;

    }
}
