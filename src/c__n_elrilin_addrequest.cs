/*
 * Looks up a property record that matches an address, and picks the lookup method from a
 * one-letter property-system code. of_get_property_no takes the house number, street, type and
 * locality from either the line-1 fields or the normal fields. It gets a street name and a
 * locality name from helper functions, then branches on the code. Some branches walk embedded SQL
 * cursors and filter the rows in code, some retrieve through named DataWindow objects, and two
 * build a SELECT as text at runtime, turn it into DataWindow syntax and create a DataStore from
 * it. Every branch reads through the instance transaction proptransobj and fills the same return
 * structure with an id, a match count and an id string, while of_sql_escape doubles single quotes
 * in values spliced into the runtime SQL.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__n_elrilin_addrequest : Sybase.PowerBuilder.PBNonVisualObject
{
    /// <summary>
    /// Searches for the property matching a_input under the system code a_prop_sys and returns a
    /// c__st_rs_prop_retn holding s_ass_int_id, s_count and s_ass_id. The count is the number of
    /// qualifying rows. The id comes from the first qualifying row in most branches but from the
    /// last one in branch "F". Codes the switch does not list fall to the default branch and return
    /// the locals as initialised.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("of_get_property_no", Sybase.PowerBuilder.PBModifier.Private, Sybase.PowerBuilder.PBFunctionType.Function)]
    private c__st_rs_prop_retn of_get_property_no(c__st_rs_addr_help a_input, Sybase.PowerBuilder.PBString a_prop_sys)
    {
        Sybase.PowerBuilder.PBDataStore ds_prop = default(Sybase.PowerBuilder.PBDataStore);
        // These counters and ids change only when a row qualifies, so a search that finds nothing
        // returns them as initialised, and the default branch returns them untouched.
        Sybase.PowerBuilder.PBLong l_ass_int_id = Sybase.PowerBuilder.PBLong.DefaultValue, l_test = Sybase.PowerBuilder.PBLong.DefaultValue, l_count = Sybase.PowerBuilder.PBLong.DefaultValue, l_pk_property = Sybase.PowerBuilder.PBLong.DefaultValue, l_prop_no = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBInt l_house = Sybase.PowerBuilder.PBInt.DefaultValue, l_len = Sybase.PowerBuilder.PBInt.DefaultValue, l_pos = Sybase.PowerBuilder.PBInt.DefaultValue;
        Sybase.PowerBuilder.PBString s_street = Sybase.PowerBuilder.PBString.DefaultValue, s_type = Sybase.PowerBuilder.PBString.DefaultValue, s_locality = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString s_locality_name = Sybase.PowerBuilder.PBString.DefaultValue, s_st_desc = Sybase.PowerBuilder.PBString.DefaultValue, s_more_data = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString s_street_name = Sybase.PowerBuilder.PBString.DefaultValue, s_street_desc = Sybase.PowerBuilder.PBString.DefaultValue, s_type_desc = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString s_mailout = Sybase.PowerBuilder.PBString.DefaultValue, s_desc_street = Sybase.PowerBuilder.PBString.DefaultValue, s_syntax = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString s_err = Sybase.PowerBuilder.PBString.DefaultValue, s_customer = Sybase.PowerBuilder.PBString.DefaultValue, s_ass_id = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString s_string = Sybase.PowerBuilder.PBString.DefaultValue, s_char = Sybase.PowerBuilder.PBString.DefaultValue, s_more_data_pos = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString s_more_data_end = Sybase.PowerBuilder.PBString.DefaultValue, s_searching = Sybase.PowerBuilder.PBString.DefaultValue, s_land_use = Sybase.PowerBuilder.PBString.DefaultValue, s_found_ass_id = Sybase.PowerBuilder.PBString.DefaultValue;
        // d_prop_no holds the decimal property number read by branches "C" and "G". It is
        // converted to long for the internal id or formatted as text for the result.
        Sybase.PowerBuilder.PBDecimal d_prop_no = new Sybase.PowerBuilder.PBDecimal(new System.Decimal(0), 6);
        // The result structure is created through the current session, and every return path,
        // including the early one, hands back this same instance.
        c__st_rs_prop_retn st_rs_prop_retn_out = (c__st_rs_prop_retn)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_prop_retn));
        Sybase.PowerBuilder.DB.DBCursor curs_addr = default(Sybase.PowerBuilder.DB.DBCursor), curs_addr_za = default(Sybase.PowerBuilder.DB.DBCursor), curs_addr_zb = default(Sybase.PowerBuilder.DB.DBCursor);
        // Assign the attributes
        if (a_input.s_l_house_no == 0)
        {
            // work with the normal house number
            l_house = a_input.s_house_no;
            s_street = a_input.s_street;
            s_type = a_input.s_type;
            s_locality = a_input.s_locality;
        }
        else
        {
            // work with the line 1 house number
            l_house = a_input.s_l_house_no;
            s_street = a_input.s_l_street;
            s_type = a_input.s_l_type;
            s_locality = a_input.s_l_locality;
        }
        // Make sure we have valid params
        if (l_house == 0 && (a_prop_sys != "C" && a_prop_sys != "G" && a_prop_sys != "Z" && a_prop_sys != "P"))
        {
            // Cannot search as no number given and we are not in a Councils that needs it
            st_rs_prop_retn_out.s_ass_int_id = 0;
            st_rs_prop_retn_out.s_count = 0;
            st_rs_prop_retn_out.s_ass_id = "";
            return st_rs_prop_retn_out;
        }
        // Get the street stuff
        s_street_name = c__f_rs_get_str_name.f_rs_get_str_name(s_street);
        s_locality_name = c__f_rs_get_str_locality.f_rs_get_str_locality(s_locality);
        //Test for Council
        switch (a_prop_sys.Value)
        {
            // Branch "F" fetches every assessment with the given house number in the named
            // locality whose street_id lies between two bounds: the first two characters of
            // s_street followed by "00" and by "99". It then keeps only rows whose street
            // description and type initial match in code. For example, s_street "4712" gives the
            // bounds "4700" and "4799".
            case "F":
                // Open source cursor
                s_street_desc = PBSystemFunctions.Upper(s_locality_name);
                // s_more_data is reused: here it holds the street id prefix, and from the cursor
                // open onwards it is the "Y"/"N" loop flag.
                s_more_data = PBSystemFunctions.Mid(s_street, (PBLong) (1), (PBLong) (2));
                s_more_data_pos = s_more_data + (PBString) "00";
                s_more_data_end = s_more_data + (PBString) "99";
                s_type_desc = s_type;
                // The cursor text is split around its four bound values, and the pieces and the
                // value array must stay in the same order: locality description, lower street id,
                // upper street id, house number.
                curs_addr = new DBCursor("__DBVARPrefix_lc_mycur_a", new string[] {"      SELECT pr_street.description," +
                    "pr_assessment.ass_internal_id," +
                    "pr_assessment.land_use_id," +
                    "pr_assessment.assessment_id" +
                    "    FROM pr_locality," +
                    "pr_street," +
                    "pr_assessment    " +
                    "WHERE pr_locality.locality_id = pr_street.locality_id    " +
                    "AND pr_street.street_id = pr_assessment.street_id    " +
                    "AND pr_locality.locality_desc = ", "    AND pr_street.street_id >= ", "    AND pr_street.street_id <= ", "    AND pr_assessment.house_number = ", " "
                }, new IPBValue[]{
                    s_street_desc,
                    s_more_data_pos,
                    s_more_data_end,
                    l_house
                }, proptransobj);
                PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curs_addr);
                // The flag starts as "Y" and becomes "N" on the first fetch whose SQLCode is
                // non-zero. That covers both end of rows (100) and an error (-1), so either one
                // ends the loop.
                s_more_data = (PBString) "Y";
                // Read the matching assessments
                while ((s_more_data == (PBString) "Y"))
                {
                    // The fetch writes into this array, so the values are copied back into the
                    // locals straight afterwards. The column order must match both the SELECT list
                    // and the type array.
                    IPBValue[] fetch_values = new IPBValue[]{
                        s_st_desc,
                        l_prop_no,
                        s_land_use,
                        s_ass_id
                    };
                    PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curs_addr, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{
                        PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String
                    }, fetch_values);
                    s_st_desc = (PBString) fetch_values[0];
                    l_prop_no = (PBLong) fetch_values[1];
                    s_land_use = (PBString) fetch_values[2];
                    s_ass_id = (PBString) fetch_values[3];
                    if (proptransobj.SQLCode != (PBLong) (0))
                    {
                        s_more_data = (PBString) "N";
                    }
                    else
                    {
                        // Rows whose land use id ends in "P" are skipped; the last character is
                        // read with Mid at position Len. For example, "RESP" yields "P" and is
                        // skipped, while "RES" yields "S" and is kept.
                        l_len = (PBInt) PBSystemFunctions.Len(s_land_use);
                        s_char = PBSystemFunctions.Mid(s_land_use, (PBLong) l_len, (PBLong) (1));
                        if (s_char != (PBString) "P")
                        {
                            // The loop walks backwards from the end of the description to the last
                            // space, splitting it into the street part and the first letter of its
                            // final word. For "MAIN ST" the space is at position 5, so
                            // s_desc_street becomes "MAIN" and s_string becomes "S".
                            l_len = (PBInt) PBSystemFunctions.Len(s_st_desc);
                            l_pos = (PBInt) ((PBLong) l_len + (PBLong) (1));
                            s_searching = (PBString) "Y";
                            while (s_searching == (PBString) "Y")
                            {
                                l_pos = (PBInt) ((PBLong) l_pos - (PBLong) (1));
                                // The position reaching 0 means no space was found, which stops
                                // the scan.
                                if ((PBLong) l_pos < (PBLong) (1))
                                {
                                    s_searching = (PBString) "N";
                                }
                                else
                                {
                                    s_char = PBSystemFunctions.Mid(s_st_desc, (PBLong) l_pos, (PBLong) (1));
                                    if (s_char == (PBString) " ")
                                    {
                                        s_string = PBSystemFunctions.Mid(s_st_desc, (PBLong) l_pos + (PBLong) (1), (PBLong) (1));
                                        s_desc_street = PBSystemFunctions.Trim(PBSystemFunctions.Mid(s_st_desc, (PBLong) (1), (PBLong) l_pos));
                                        s_searching = (PBString) "N";
                                    }
                                }
                            }
                            // A row counts only if its street part equals the derived street name
                            // and the first letter of its last word equals the first letter of
                            // s_type. For example, "MAIN ST" matches street "MAIN" with type
                            // "Street" but not with type "Road".
                            if (s_desc_street == s_street_name)
                            {
                                s_char = PBSystemFunctions.Mid(s_type_desc, (PBLong) (1), (PBLong) (1));
                                if (s_char == s_string)
                                {
                                    // Each match overwrites the stored ids, so after the loop they
                                    // hold the last matching row while l_count holds the number of
                                    // matches.
                                    l_count = l_count + 1;
                                    l_ass_int_id = l_prop_no;
                                    s_found_ass_id = s_ass_id;
                                }
                            }
                        }
                    }
                }
                // The cursor is closed once the loop ends, whether it ended at the last row or on
                // an error.
                PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curs_addr);
                st_rs_prop_retn_out.s_ass_int_id = l_ass_int_id;
                st_rs_prop_retn_out.s_count = l_count;
                st_rs_prop_retn_out.s_ass_id = s_found_ass_id;
                break;

            // Branch "Z" matches the upper-cased locality exactly and the street description with
            // LIKE on the upper-cased street name, adding the type initial when a type is given.
            // For example, "Main" with type "Road" gives "MAIN R%", and with no type gives
            // "MAIN%". Its two cursors differ only in the house number test.
            case "Z":
                // Open source cursor
                s_street_desc = PBSystemFunctions.Upper(s_locality_name);
                s_type_desc = s_type;
                // A null, "-" or blank type counts as no type; branches C, P, G, V and X repeat
                // the same test.
                if (PBSystemFunctions.IsNull((PBAny) s_type) || s_type == (PBString) "-" || PBSystemFunctions.Trim(s_type) == (PBString) "")
                {
                    s_more_data = PBSystemFunctions.Upper(s_street_name + (PBString) "%");
                }
                else
                {
                    s_more_data = PBSystemFunctions.Upper(s_street_name + (PBString) " " + PBSystemFunctions.Mid(s_type, (PBLong) (1), (PBLong) (1)) + (PBString) "%");
                }
                // With house number 0 this cursor requires the stored house number to be empty,
                // null or 0, so only rows without a number match rather than rows with any number.
                if (l_house == 0)
                {
                    curs_addr_za = new DBCursor("__DBVARPrefix_lc_mycur_za", new string[] {"      SELECT a.ass_internal_id," +
                        "a.land_use_id," +
                        "a.assessment_id" +
                        "    FROM pr_locality l,pr_street s,pr_assessment a    " +
                        "WHERE l.locality_id = s.locality_id    " +
                        "AND s.street_id = a.street_id    " +
                        "AND UPPER (l.locality_desc)= ", "    AND UPPER (s.description)like ", "    AND (a.house_number = '' or a.house_number is null or a.house_number = 0)"
                    }, new IPBValue[]{
                        s_street_desc,
                        s_more_data
                    }, proptransobj);
                    PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curs_addr_za);
                    s_more_data = (PBString) "Y";
                    // Count the matching assessments
                    while ((s_more_data == (PBString) "Y"))
                    {
                        IPBValue[] fetch_values = new IPBValue[]{
                            l_prop_no,
                            s_land_use,
                            s_ass_id
                        };
                        PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curs_addr_za, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{
                            PBDataType.Long, PBDataType.String, PBDataType.String
                        }, fetch_values);
                        l_prop_no = (PBLong) fetch_values[0];
                        s_land_use = (PBString) fetch_values[1];
                        s_ass_id = (PBString) fetch_values[2];
                        if (proptransobj.SQLCode != (PBLong) (0))
                        {
                            s_more_data = (PBString) "N";
                        }
                        else
                        {
                            l_len = (PBInt) PBSystemFunctions.Len(s_land_use);
                            s_char = PBSystemFunctions.Mid(s_land_use, (PBLong) l_len, (PBLong) (1));
                            // As in branch F, land use ids ending in "P" are not counted.
                            if (s_char != (PBString) "P")
                            {
                                l_count = l_count + 1;
                                // Only the first counted row sets the internal id, so with several
                                // matches the result points at the first one in fetch order.
                                if (l_count == 1)
                                {
                                    l_ass_int_id = l_prop_no;
                                }
                            }
                        }
                    }
                    PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curs_addr_za);
                }
                else
                {
                    // This is the same query as the house-0 cursor except that the house number
                    // must equal l_house. The bound values go in the order locality, street
                    // pattern, house number.
                    curs_addr_zb = new DBCursor("__DBVARPrefix_lc_mycur_zb", new string[] {"      SELECT a.ass_internal_id," +
                        "a.land_use_id," +
                        "a.assessment_id" +
                        "    FROM pr_locality l,pr_street s,pr_assessment a    " +
                        "WHERE l.locality_id = s.locality_id    " +
                        "AND s.street_id = a.street_id    " +
                        "AND UPPER (l.locality_desc)= ", "    AND UPPER (s.description)like ", "    AND a.house_number = ", " "
                    }, new IPBValue[]{
                        s_street_desc,
                        s_more_data,
                        l_house
                    }, proptransobj);
                    PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curs_addr_zb);
                    s_more_data = (PBString) "Y";
                    // Count the matching assessments
                    while ((s_more_data == (PBString) "Y"))
                    {
                        IPBValue[] fetch_values = new IPBValue[]{
                            l_prop_no,
                            s_land_use,
                            s_ass_id
                        };
                        PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curs_addr_zb, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{
                            PBDataType.Long, PBDataType.String, PBDataType.String
                        }, fetch_values);
                        l_prop_no = (PBLong) fetch_values[0];
                        s_land_use = (PBString) fetch_values[1];
                        s_ass_id = (PBString) fetch_values[2];
                        if (proptransobj.SQLCode != (PBLong) (0))
                        {
                            s_more_data = (PBString) "N";
                        }
                        else
                        {
                            l_len = (PBInt) PBSystemFunctions.Len(s_land_use);
                            s_char = PBSystemFunctions.Mid(s_land_use, (PBLong) l_len, (PBLong) (1));
                            if (s_char != (PBString) "P")
                            {
                                l_count = l_count + 1;
                                if (l_count == 1)
                                {
                                    l_ass_int_id = l_prop_no;
                                }
                            }
                        }
                    }
                    PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curs_addr_zb);
                }
                st_rs_prop_retn_out.s_ass_int_id = l_ass_int_id;
                st_rs_prop_retn_out.s_count = l_count;
                // Branch Z returns the internal id as text in s_ass_id, not the fetched
                // assessment_id.
                st_rs_prop_retn_out.s_ass_id = PBSystemFunctions.String((PBAny) l_ass_int_id);
                break;

            // Branch "A" retrieves through its DataWindow object with the house number, derived
            // street name, raw type and raw locality as arguments, in that order.
            case "A":
                ds_prop = (Sybase.PowerBuilder.PBDataStore) CreateInstance(typeof(Sybase.PowerBuilder.PBDataStore));
                ds_prop.DataObject = "d_sr_get_aq_property";
                ds_prop.SetTransObject(proptransobj);
                l_test = ds_prop.Retrieve((PBAny) l_house, new PBAny[]{(PBAny) s_street_name, (PBAny) s_type, (PBAny) s_locality});
                // One row or several both take pk_property from row 1. With no rows the id stays
                // as initialised, and s_count comes from RowCount rather than from l_test.
                if (l_test == 1)
                {
                    l_pk_property = (PBLong) (ds_prop.GetItemNumber((PBLong) (1), "pk_property"));
                }
                else if (l_test > 1)
                {
                    l_pk_property = (PBLong) (ds_prop.GetItemNumber((PBLong) (1), "pk_property"));
                }
                st_rs_prop_retn_out.s_ass_int_id = l_pk_property;
                st_rs_prop_retn_out.s_count = ds_prop.RowCount();
                st_rs_prop_retn_out.s_ass_id = PBSystemFunctions.String((PBAny) l_pk_property);
                break;

            // Branch "C" builds a SELECT against View_MFRBS as text at runtime, creates a
            // DataStore from it and takes PropNo_8_6 from the first row.
            case "C":
                // A null house number is treated as 0, so the comparisons below choose the
                // patterns for no number.
                if (PBSystemFunctions.IsNull((PBAny) l_house))
                {
                    l_house = 0;
                }
                // The pattern is anchored at the start only when there is no house number; with a
                // number it gets a leading "%" so text such as the number may come before the
                // street. For example, "Main" with type "Street" gives "Main S%" for house 0 and
                // "%Main S%" for house 12.
                if (PBSystemFunctions.IsNull((PBAny) s_type) || s_type == (PBString) "-" || PBSystemFunctions.Trim(s_type) == (PBString) "")
                {
                    if (l_house == 0)
                    {
                        s_more_data = s_street_name + (PBString) "%";
                    }
                    else
                    {
                        s_more_data = (PBString) "%" + s_street_name + (PBString) "%";
                    }
                }
                else if (l_house == 0)
                {
                    s_more_data = s_street_name + (PBString) " " + PBSystemFunctions.Mid(s_type, (PBLong) (1), (PBLong) (1)) + (PBString) "%";
                }
                else
                {
                    s_more_data = (PBString) "%" + s_street_name + (PBString) " " + PBSystemFunctions.Mid(s_type, (PBLong) (1), (PBLong) (1)) + (PBString) "%";
                }
                s_street_desc = PBSystemFunctions.Upper(s_locality_name);
                s_syntax = "SELECT Propdesc1, Propdesc2, RatePayer1, PropNo_8_6 FROM View_MFRBS WHERE ";
                // For house 12 the OR block accepts propdesc1 that starts with "12 ", contains "
                // 12 ", contains "12-", starts with "12A " or "12B ", or contains "/12 " or "/12".
                // The bracketed parts are LIKE character classes.
                if (l_house != 0)
                {
                    s_syntax = s_syntax + (PBString) " (propdesc1 like '" + PBSystemFunctions.String((PBAny) l_house) + (PBString) " %' OR " + (PBString) "propdesc1 like '% " + PBSystemFunctions.String((PBAny) l_house) + (PBString) " %' OR " + (PBString) "propdesc1 like '%" + PBSystemFunctions.String((PBAny) l_house) + (PBString) "[-]%' OR " + (PBString) "propdesc1 like '" + PBSystemFunctions.String((PBAny) l_house) + (PBString) "[A-B] %' OR " + (PBString) "propdesc1 like '%[/]" + PBSystemFunctions.String((PBAny) l_house) + (PBString) " %' OR " + (PBString) "propdesc1 like '%[/]" + PBSystemFunctions.String((PBAny) l_house) + (PBString) "%' ) AND ";
                }
                // The street pattern and locality go through of_sql_escape because they are
                // spliced into quoted literals. The house number is inserted as the string form of
                // a number.
                s_syntax = s_syntax + (PBString) "propdesc1 like '" + of_sql_escape(s_more_data) + (PBString) "' AND " + (PBString) "propdesc2 = '" + of_sql_escape(s_street_desc) + (PBString) "'";
                // SyntaxFromSQL turns the SELECT into form-style DataWindow source. A non-empty
                // s_err means no syntax was produced, and the only response is a message box.
                s_mailout = proptransobj.SyntaxFromSQL(s_syntax, (PBString) "Style(Type=Form)", ref s_err);
                if (PBSystemFunctions.Len(s_err) > (PBLong) (0))
                {
                    Sybase.PowerBuilder.PBSystemFunctions.MessageBox((PBString) "Property Integration Error", s_err);
                }
                else
                {
                    // s_err is cleared so the Create check below sees only errors from Create
                    // itself.
                    s_err = "";
                    ds_prop = (Sybase.PowerBuilder.PBDataStore) CreateInstance(typeof(Sybase.PowerBuilder.PBDataStore));
                    ds_prop.Create(s_mailout, ref s_err);
                    if (PBSystemFunctions.Len(s_err) > (PBLong) (0))
                    {
                        Sybase.PowerBuilder.PBSystemFunctions.MessageBox((PBString) "Property Integration Error", s_err);
                    }
                }
                // Retrieve takes no arguments because every value is already embedded in the
                // generated SELECT.
                ds_prop.SetTransObject(proptransobj);
                l_test = ds_prop.Retrieve();
                if (l_test == 1)
                {
                    // One row or several both take PropNo_8_6 from row 1, but the address prefix
                    // in s_use is worked out only when exactly one row matches.
                    d_prop_no.AssignFrom((PBDecimal) ds_prop.GetItemNumber((PBLong) (1), "PropNo_8_6"));
                    s_more_data = ds_prop.GetItemString((PBLong) (1), "propdesc1");
                    if (l_house != 0)
                    {
                        // s_use is the text of propdesc1 before the upper-cased street name. For
                        // example, "12A MAIN ST" with street "Main" gives Pos 5 and s_use "12A ".
                        // Pos compares case-sensitively here, since propdesc1 is not upper-cased.
                        st_rs_prop_retn_out.s_use = PBSystemFunctions.Mid(s_more_data, (PBLong) (1), PBSystemFunctions.Pos(s_more_data, PBSystemFunctions.Upper(s_street_name)) - (PBLong) (1));
                    }
                }
                else if (l_test > 1)
                {
                    d_prop_no.AssignFrom((PBDecimal) ds_prop.GetItemNumber((PBLong) (1), "PropNo_8_6"));
                }
                // The decimal property number is converted to long for the internal id and to text
                // for s_ass_id.
                st_rs_prop_retn_out.s_ass_int_id = (PBLong) d_prop_no;
                st_rs_prop_retn_out.s_count = ds_prop.RowCount();
                st_rs_prop_retn_out.s_ass_id = PBSystemFunctions.String((PBAny) d_prop_no);
                break;
            // Branch "P" retrieves through its DataWindow object with the house number, the street
            // pattern and the upper-cased locality, and takes property_no from row 1.
            case "P":
                // Proclaim
                if (PBSystemFunctions.IsNull((PBAny) s_type) || s_type == (PBString) "-" || PBSystemFunctions.Trim(s_type) == (PBString) "")
                {
                    s_more_data = s_street_name + (PBString) "%";
                }
                else
                {
                    s_more_data = s_street_name + (PBString) " " + PBSystemFunctions.Mid(s_type, (PBLong) (1), (PBLong) (1)) + (PBString) "%";
                }
                s_street_desc = PBSystemFunctions.Upper(s_locality_name);
                ds_prop = (Sybase.PowerBuilder.PBDataStore) CreateInstance(typeof(Sybase.PowerBuilder.PBDataStore));
                ds_prop.DataObject = "d_sr_proclaim_prop_list";
                ds_prop.SetTransObject(proptransobj);
                l_test = ds_prop.Retrieve((PBAny) l_house, new PBAny[]{(PBAny) s_more_data, (PBAny) s_street_desc});
                if (l_test == 1)
                {
                    l_pk_property = (PBLong) (ds_prop.GetItemNumber((PBLong) (1), "property_no"));
                }
                else if (l_test > 1)
                {
                    l_pk_property = (PBLong) (ds_prop.GetItemNumber((PBLong) (1), "property_no"));
                }
                st_rs_prop_retn_out.s_ass_int_id = l_pk_property;
                st_rs_prop_retn_out.s_count = ds_prop.RowCount();
                st_rs_prop_retn_out.s_ass_id = PBSystemFunctions.String((PBAny) l_pk_property);
                break;
            // Branch "G" works like "C" but against the assessment table. It upper-cases both
            // sides when working out s_use, also reads assessment_id, and shapes the result
            // according to the Customer value returned for section APPLICATION.
            case "G":
                if (PBSystemFunctions.IsNull((PBAny) l_house))
                {
                    l_house = 0;
                }
                if (PBSystemFunctions.IsNull((PBAny) s_type) || s_type == (PBString) "-" || PBSystemFunctions.Trim(s_type) == (PBString) "")
                {
                    if (l_house == 0)
                    {
                        s_more_data = s_street_name + (PBString) "%";
                    }
                    else
                    {
                        s_more_data = (PBString) "%" + s_street_name + (PBString) "%";
                    }
                }
                else if (l_house == 0)
                {
                    s_more_data = s_street_name + (PBString) " " + PBSystemFunctions.Mid(s_type, (PBLong) (1), (PBLong) (1)) + (PBString) "%";
                }
                else
                {
                    s_more_data = (PBString) "%" + s_street_name + (PBString) " " + PBSystemFunctions.Mid(s_type, (PBLong) (1), (PBLong) (1)) + (PBString) "%";
                }
                s_street_desc = PBSystemFunctions.Upper(s_locality_name);
                s_syntax = "SELECT assess_property_address, assess_property_locality, assess_property_postcode, assess_number, assessment_id FROM assessment WHERE ";
                if (l_house != 0)
                {
                    // These are the same house-number alternatives as branch C, except that the
                    // A/B suffix pattern needs a space before the number: "% 12A " rather than a
                    // value starting with "12A ".
                    s_syntax = s_syntax + (PBString) " (assess_property_address like '" + PBSystemFunctions.String((PBAny) l_house) + (PBString) " %' OR " + (PBString) "assess_property_address like '% " + PBSystemFunctions.String((PBAny) l_house) + (PBString) " %' OR " + (PBString) "assess_property_address like '%" + PBSystemFunctions.String((PBAny) l_house) + (PBString) "[-]%' OR " + (PBString) "assess_property_address like '% " + PBSystemFunctions.String((PBAny) l_house) + (PBString) "[A-B] %' OR " + (PBString) "assess_property_address like '%[/]" + PBSystemFunctions.String((PBAny) l_house) + (PBString) " %' OR " + (PBString) "assess_property_address like '%[/]" + PBSystemFunctions.String((PBAny) l_house) + (PBString) "%' ) AND ";
                }
                s_syntax = s_syntax + (PBString) "assess_property_address like '" + of_sql_escape(s_more_data) + (PBString) "' AND " + (PBString) "assess_property_locality = '" + of_sql_escape(s_street_desc) + (PBString) "'";
                s_mailout = proptransobj.SyntaxFromSQL(s_syntax, (PBString) "Style(Type=Form)", ref s_err);
                if (PBSystemFunctions.Len(s_err) > (PBLong) (0))
                {
                    Sybase.PowerBuilder.PBSystemFunctions.MessageBox((PBString) "Property Integration Error", s_err);
                }
                else
                {
                    s_err = "";
                    ds_prop = (Sybase.PowerBuilder.PBDataStore) CreateInstance(typeof(Sybase.PowerBuilder.PBDataStore));
                    ds_prop.Create(s_mailout, ref s_err);
                    if (PBSystemFunctions.Len(s_err) > (PBLong) (0))
                    {
                        Sybase.PowerBuilder.PBSystemFunctions.MessageBox((PBString) "Property Integration Error", s_err);
                    }
                }
                ds_prop.SetTransObject(proptransobj);
                l_test = ds_prop.Retrieve();
                if (l_test == 1)
                {
                    d_prop_no.AssignFrom((PBDecimal) ds_prop.GetItemNumber((PBLong) (1), "assess_number"));
                    l_pk_property = (PBLong) (ds_prop.GetItemNumber((PBLong) (1), "assessment_id"));
                    s_more_data = ds_prop.GetItemString((PBLong) (1), "assess_property_address");
                    if (l_house != 0)
                    {
                        // Upper-casing both sides makes this prefix search case-insensitive. For
                        // example, "12 Main Road" with street "MAIN" gives Pos 4 and s_use "12 ".
                        st_rs_prop_retn_out.s_use = PBSystemFunctions.Mid(s_more_data, (PBLong) (1), PBSystemFunctions.Pos(PBSystemFunctions.Upper(s_more_data), PBSystemFunctions.Upper(s_street_name)) - (PBLong) (1));
                    }
                }
                else if (l_test > 1)
                {
                    d_prop_no.AssignFrom((PBDecimal) ds_prop.GetItemNumber((PBLong) (1), "assess_number"));
                    l_pk_property = (PBLong) (ds_prop.GetItemNumber((PBLong) (1), "assessment_id"));
                }
                // The layout of the result depends on this customer value. One name returns the
                // decimal number in both fields, two others pair it with assessment_id as text,
                // and every other value uses an eight-digit zero-padded form.
                s_customer = c__f_rs_get_ini_value.f_rs_get_ini_value("APPLICATION", "Customer", "");
                switch (s_customer.Value)
                {
                    case "Northwood Region":
                        st_rs_prop_retn_out.s_ass_int_id = (PBLong) d_prop_no;
                        st_rs_prop_retn_out.s_count = ds_prop.RowCount();
                        st_rs_prop_retn_out.s_ass_id = PBSystemFunctions.String((PBAny) d_prop_no);
                        break;
                    default:
                        if (s_customer == (PBString) "Eastvale Region" || s_customer == (PBString) "Westbay Region")
                        {
                            st_rs_prop_retn_out.s_ass_int_id = (PBLong) d_prop_no;
                            st_rs_prop_retn_out.s_count = ds_prop.RowCount();
                            st_rs_prop_retn_out.s_ass_id = PBSystemFunctions.String((PBAny) l_pk_property);
                        }
                        else
                        {
                            // For example, d_prop_no 4521 formats as "00004521", which gives
                            // internal id 4521 and s_ass_id "00004521".
                            st_rs_prop_retn_out.s_ass_int_id = PBSystemFunctions.Long((PBAny) PBSystemFunctions.String((PBAny) d_prop_no, (PBString) "00000000"));
                            st_rs_prop_retn_out.s_count = ds_prop.RowCount();
                            st_rs_prop_retn_out.s_ass_id = PBSystemFunctions.String((PBAny) d_prop_no, (PBString) "00000000");
                        }
                        break;
                }
                break;
            // Branch "V" passes the house number, the street name plus "%", the type initial plus
            // "%" and the upper-cased locality to its DataWindow object, and takes pcl_num from
            // row 1.
            case "V":
                // Authority
                if (PBSystemFunctions.IsNull((PBAny) s_type) || s_type == (PBString) "-" || PBSystemFunctions.Trim(s_type) == (PBString) "")
                {
                    s_type = "";
                }
                // A blank type becomes just "%", which matches any type, while "Road" becomes
                // "R%". After these lines s_type and s_street_name hold patterns rather than the
                // plain values.
                s_type = PBSystemFunctions.Mid(s_type, (PBLong) (1), (PBLong) (1)) + (PBString) "%";
                s_street_desc = PBSystemFunctions.Upper(s_locality_name);
                s_street_name = s_street_name + (PBString) "%";
                ds_prop = (Sybase.PowerBuilder.PBDataStore) CreateInstance(typeof(Sybase.PowerBuilder.PBDataStore));
                ds_prop.DataObject = "d_rs_authority_prop_list";
                ds_prop.SetTransObject(proptransobj);
                l_test = ds_prop.Retrieve((PBAny) l_house, new PBAny[]{(PBAny) s_street_name, (PBAny) s_type, (PBAny) s_street_desc});
                if (l_test == 1)
                {
                    l_pk_property = (PBLong) (ds_prop.GetItemNumber((PBLong) (1), "pcl_num"));
                }
                else if (l_test > 1)
                {
                    l_pk_property = (PBLong) (ds_prop.GetItemNumber((PBLong) (1), "pcl_num"));
                }
                st_rs_prop_retn_out.s_ass_int_id = l_pk_property;
                st_rs_prop_retn_out.s_count = ds_prop.RowCount();
                st_rs_prop_retn_out.s_ass_id = PBSystemFunctions.String((PBAny) l_pk_property);
                break;
            // Branch "X" matches like branch P, but its assessment_id column is a string and is
            // converted with Long before being returned, so a non-numeric value becomes 0.
            case "X":
                // Magiq
                if (PBSystemFunctions.IsNull((PBAny) s_type) || s_type == (PBString) "-" || PBSystemFunctions.Trim(s_type) == (PBString) "")
                {
                    s_more_data = s_street_name + (PBString) "%";
                }
                else
                {
                    s_more_data = s_street_name + (PBString) " " + PBSystemFunctions.Mid(s_type, (PBLong) (1), (PBLong) (1)) + (PBString) "%";
                }
                s_street_desc = PBSystemFunctions.Upper(s_locality_name);
                ds_prop = (Sybase.PowerBuilder.PBDataStore) CreateInstance(typeof(Sybase.PowerBuilder.PBDataStore));
                ds_prop.DataObject = "d_rs_magiq_prop_list";
                ds_prop.SetTransObject(proptransobj);
                l_test = ds_prop.Retrieve((PBAny) l_house, new PBAny[]{(PBAny) s_more_data, (PBAny) s_street_desc});
                if (l_test == 1)
                {
                    l_pk_property = PBSystemFunctions.Long((PBAny) ds_prop.GetItemString((PBLong) (1), "assessment_id"));
                }
                else if (l_test > 1)
                {
                    l_pk_property = PBSystemFunctions.Long((PBAny) ds_prop.GetItemString((PBLong) (1), "assessment_id"));
                }
                st_rs_prop_retn_out.s_ass_int_id = l_pk_property;
                st_rs_prop_retn_out.s_count = ds_prop.RowCount();
                st_rs_prop_retn_out.s_ass_id = PBSystemFunctions.String((PBAny) l_pk_property);
                break;
            // Codes not listed above return the locals as initialised, which means a zero count
            // and initial ids.
            default:
                // Return declared cols
                st_rs_prop_retn_out.s_ass_int_id = l_ass_int_id;
                st_rs_prop_retn_out.s_count = l_count;
                st_rs_prop_retn_out.s_ass_id = s_found_ass_id;
                break;
        }
        //Fill & return the structure
        return st_rs_prop_retn_out;
    }

    // Doubles single quotes so the value stays inside its SQL literal
    private Sybase.PowerBuilder.PBString of_sql_escape(Sybase.PowerBuilder.PBString a_value)
    {
        // Pos finds the first quote, and each pass doubles it and resumes the search two
        // characters later, past both quotes, so a doubled quote is never found again. For
        // example, "O'Brien" becomes "O''Brien", and the next search starts at 4, finds nothing
        // and stops. A value with no quotes comes back unchanged.
        Sybase.PowerBuilder.PBLong l_at = PBSystemFunctions.Pos(a_value, (PBString) "'");
        while (l_at > (PBLong) (0))
        {
            a_value = PBSystemFunctions.Replace(a_value, l_at, (PBLong) (1), (PBString) "''");
            l_at = PBSystemFunctions.Pos(a_value, (PBString) "'", l_at + (PBLong) (2));
        }
        return a_value;
    }

}
