public partial class c__nvo_name_search : Sybase.PowerBuilder.PBNonVisualObject {
    
    /// <summary>
    /// Looks up a property in the external system chosen by the one-letter code a_prop_sys, using
    /// the house, street, type and locality from a_input. Returns the matched id as a number
    /// (s_ass_int_id) and as text (s_ass_id), the number of matches (s_count), and for some systems
    /// the house-number text (s_use). With several matches the first row, or for F the last
    /// matching row, supplies the ids.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("of_get_property_no_2", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.StructureFunc)]
    public virtual c__st_rs_prop_retn of_get_property_no_2(c__st_rs_addr_help a_input, Sybase.PowerBuilder.PBString a_prop_sys) {
        Sybase.PowerBuilder.PBDataStore lds_prop = null;
        Sybase.PowerBuilder.PBLong ll_ass_int_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_internal_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_count = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_row_count = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_pk_property = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_num_rows = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_upper_ra = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_upper_pt = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_tot_rows = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_count_rows = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_prop_ctr = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBInt li_house = Sybase.PowerBuilder.PBInt.DefaultValue;
        Sybase.PowerBuilder.PBInt li_cnt = Sybase.PowerBuilder.PBInt.DefaultValue;
        Sybase.PowerBuilder.PBInt li_len_val = Sybase.PowerBuilder.PBInt.DefaultValue;
        Sybase.PowerBuilder.PBString ls_street = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_type = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_locality = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_number = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_street_pattern = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_locality_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_description = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_street_temp = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_retn_value = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_street_from = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_street_to = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_next_char = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_more = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_search = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_temp = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_street_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_type_temp = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_char = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_ass_id = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_fetch_ass_id = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_sql_syntax = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_errors = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_syntax = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_customer = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_status = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBDecimal ldec_account = new Sybase.PowerBuilder.PBDecimal(new decimal(0), 6);
        Sybase.PowerBuilder.PBBoolean lb_excluded = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        // A fresh result structure is returned on every path. Its fields keep their defaults when
        // the connection fails or no branch assigns them.
        c__st_rs_prop_retn lstr_prop_search = ((c__st_rs_prop_retn)(((Sybase.PowerBuilder.IPBSession)(Sybase.PowerBuilder.PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__st_rs_prop_retn))));
        c__db_connection_result lstr_conn = ((c__db_connection_result)(((Sybase.PowerBuilder.IPBSession)(Sybase.PowerBuilder.PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__db_connection_result))));
        Sybase.PowerBuilder.DB.DBCursor proptrans_magiq_plan = null;
        Sybase.PowerBuilder.DB.DBCursor proptrans_proclaim_plan = null;
        Sybase.PowerBuilder.DB.DBCursor lc_mycur_za = null;
        Sybase.PowerBuilder.DB.DBCursor lc_mycur_zb = null;
        // A zero s_l_house_no means the s_l_ address is not filled in, and the primary address
        // fields are used instead. When it is non-zero, all four s_l_ fields are used together and
        // no field is mixed from the other set.
        if (a_input.s_l_house_no == new Sybase.PowerBuilder.PBInt(0)) {
            li_house = a_input.s_house_no;
            ls_street = a_input.s_street;
            ls_type = a_input.s_type;
            ls_locality = a_input.s_locality;
        }
        else {
            li_house = a_input.s_l_house_no;
            ls_street = a_input.s_l_street;
            ls_type = a_input.s_l_type;
            ls_locality = a_input.s_l_locality;
        }
        // The property system is connected only when a code is given that is not empty and not
        // "NONE" in any letter case. Otherwise il_prop_connect keeps the value already held by the
        // object, and that value alone decides whether the search below runs.
        if (!((((Sybase.PowerBuilder.PBSystemFunctions.IsNull(((Sybase.PowerBuilder.PBAny)(a_prop_sys))) || (a_prop_sys == new Sybase.PowerBuilder.PBString(""))))
                    || (Sybase.PowerBuilder.PBSystemFunctions.Upper(a_prop_sys) == new Sybase.PowerBuilder.PBString("NONE"))))) {
            // A status of 0 from of_connect_prop_sys is the only value that lets the search run.
            // Any other status skips straight to the end and returns the default structure.
            lstr_conn = ((c__db_connection_result)(Sybase.PowerBuilder.PBSystemFunctions.PBClone(((Sybase.PowerBuilder.PBPowerObject)(of_connect_prop_sys())))));
            il_prop_connect = lstr_conn.ws_status;
        }
        // Every branch below runs through proptransobj and assumes the connection above succeeded.
        if ((il_prop_connect == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))) {
            // House number 0 can be searched only for the listed systems. For F, A, V, W, X and
            // any other code, a zero house returns an empty result at once. The codes are compared
            // case-sensitively, so a lowercase code also returns here.
            if (((li_house == new Sybase.PowerBuilder.PBInt(0))
                        && ((a_prop_sys != new Sybase.PowerBuilder.PBString("C"))
                        && (a_prop_sys != new Sybase.PowerBuilder.PBString("G"))
                        && (a_prop_sys != new Sybase.PowerBuilder.PBString("Z"))
                        && (a_prop_sys != new Sybase.PowerBuilder.PBString("S"))
                        && (a_prop_sys != new Sybase.PowerBuilder.PBString("P"))
                        && (a_prop_sys != new Sybase.PowerBuilder.PBString("B"))
                        && (a_prop_sys != new Sybase.PowerBuilder.PBString("D"))
                        && (a_prop_sys != new Sybase.PowerBuilder.PBString("M"))
                        && (a_prop_sys != new Sybase.PowerBuilder.PBString("L"))))) {
                // Returns a count of 0 and empty ids so the caller reads the result as no match.
                lstr_prop_search.s_ass_int_id = new Sybase.PowerBuilder.PBLong(0);
                lstr_prop_search.s_count = new Sybase.PowerBuilder.PBLong(0);
                lstr_prop_search.s_ass_id = new Sybase.PowerBuilder.PBString("");
                // Releases proptransobj before this early return, the same as at the end of the
                // method.
                if (Sybase.PowerBuilder.PBSystemFunctions.IsValid(proptransobj)) {
                    Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, proptransobj);
                }
                return lstr_prop_search;
            }
            // Later matching uses ls_street_name and ls_locality_name. ls_street and ls_locality
            // keep the raw input, which the F branch and the A branch still read.
            ls_street_name = (c__f_rs_get_str_name.f_rs_get_str_name(ls_street));
            ls_locality_name = (c__f_rs_get_str_locality.f_rs_get_str_locality(ls_locality));
            // A numeric street type is mapped through f_rs_get_str_type before any branch forms
            // patterns from its first letter.
            if (Sybase.PowerBuilder.PBSystemFunctions.IsNumber(ls_type)) {
                ls_type = (c__f_rs_get_str_type.f_rs_get_str_type(ls_type));
            }
            // For B, D and S the type goes through f_rs_get_str_type again. A numeric type
            // therefore passes through it twice for these systems, and the full result is used
            // rather than only its initial.
            if (((a_prop_sys == new Sybase.PowerBuilder.PBString("B"))
                        || ((a_prop_sys == new Sybase.PowerBuilder.PBString("D")) || (a_prop_sys == new Sybase.PowerBuilder.PBString("S"))))) {
                ls_type = (c__f_rs_get_str_type.f_rs_get_str_type(ls_type));
            }
            if ((a_prop_sys == new Sybase.PowerBuilder.PBString("S"))) {
                // The S cursor binds house, street name, type and locality name in exactly that
                // order, matching the four placeholders in the SELECT.
                ls_number = Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(li_house)));
                Sybase.PowerBuilder.IPBValue[] iva_in = new Sybase.PowerBuilder.IPBValue[] {
                        ((Sybase.PowerBuilder.IPBValue)(ls_number)),
                        ((Sybase.PowerBuilder.IPBValue)(ls_street_name)),
                        ((Sybase.PowerBuilder.IPBValue)(ls_type)),
                        ((Sybase.PowerBuilder.IPBValue)(ls_locality_name))};
                proptrans_magiq_plan = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_lc_mycur_b", new string[] {
                        "      SELECT property_no    FROM elrilin_properties    WHERE house = ",
                        "    AND street = ",
                        "    AND street_type = ",
                        "    AND suburb = ",
                        "    "}, iva_in, proptransobj);
                Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, proptrans_magiq_plan);
                ls_more = new Sybase.PowerBuilder.PBString("Y");
                ll_count = new Sybase.PowerBuilder.PBLong(0);
                // Any non-zero SQLCode ends the loop. That covers both end of rows and a failed
                // fetch, so ll_count is the number of rows read successfully.
                while (ls_more == new Sybase.PowerBuilder.PBString("Y")) {
                    Sybase.PowerBuilder.IPBValue[] iva_out = new Sybase.PowerBuilder.IPBValue[] {
                            ((Sybase.PowerBuilder.IPBValue)(ls_ass_id))};
                    Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, proptrans_magiq_plan, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] {
                                    Sybase.PowerBuilder.PBDataType.String}, iva_out);
                    ls_ass_id = (Sybase.PowerBuilder.PBString)iva_out[0];
                    if ((proptransobj.SQLCode != new Sybase.PowerBuilder.PBInt(0))) {
                        ls_more = new Sybase.PowerBuilder.PBString("N");
                    }
                    else {
                        ll_count = (ll_count + new Sybase.PowerBuilder.PBInt(1));
                    }
                }
                Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, proptrans_magiq_plan);
                // The S result carries the fetched property_no text as s_ass_id and its Long
                // conversion as s_ass_int_id.
                ll_ass_int_id = (Sybase.PowerBuilder.PBSystemFunctions.Long(((Sybase.PowerBuilder.PBAny)(ls_ass_id))));
                lstr_prop_search.s_ass_int_id = ll_ass_int_id;
                lstr_prop_search.s_count = ll_count;
                lstr_prop_search.s_ass_id = ls_ass_id;
            }
            else if ((a_prop_sys == new Sybase.PowerBuilder.PBString("F"))) {
                ls_locality = (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_locality_name));
                // Builds a street_id range from the first two characters of the raw street input,
                // not the resolved name. For "1234" the prefix is "12", so the cursor covers
                // "1200" to "1299" inclusive. The exact street is then picked out in the fetch
                // loop by comparing description text.
                ls_street_temp = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_street, ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1))), ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(2))));
                ls_street_from = (ls_street_temp + new Sybase.PowerBuilder.PBString("00"));
                ls_street_to = (ls_street_temp + new Sybase.PowerBuilder.PBString("99"));
                ls_type_temp = ls_type;
                Sybase.PowerBuilder.IPBValue[] iva_in = new Sybase.PowerBuilder.IPBValue[] {
                        ((Sybase.PowerBuilder.IPBValue)(ls_locality)),
                        ((Sybase.PowerBuilder.IPBValue)(ls_street_from)),
                        ((Sybase.PowerBuilder.IPBValue)(ls_street_to)),
                        ((Sybase.PowerBuilder.IPBValue)(li_house))};
                proptrans_proclaim_plan = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_lc_mycur_a", new string[] {
                        "      SELECT pr_street.description,pr_assessment.ass_internal_id,pr_assessment.land_use_id,pr_assessment.assessment_id    FROM pr_locality,pr_street,pr_assessment    WHERE pr_locality.locality_id = pr_street.locality_id    AND pr_street.street_id = pr_assessment.street_id    AND pr_locality.locality_desc = ",
                        "    AND pr_street.street_id >= ",
                        "    AND pr_street.street_id <= ",
                        "    AND pr_assessment.house_number = ",
                        " "}, iva_in, proptransobj);
                Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, proptrans_proclaim_plan);
                ls_more = new Sybase.PowerBuilder.PBString("Y");
                while (ls_more == new Sybase.PowerBuilder.PBString("Y")) {
                    Sybase.PowerBuilder.IPBValue[] iva_out = new Sybase.PowerBuilder.IPBValue[] {
                            ((Sybase.PowerBuilder.IPBValue)(ls_description)),
                            ((Sybase.PowerBuilder.IPBValue)(ll_internal_id)),
                            ((Sybase.PowerBuilder.IPBValue)(ls_char)),
                            ((Sybase.PowerBuilder.IPBValue)(ls_fetch_ass_id))};
                    Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, proptrans_proclaim_plan, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] {
                                    Sybase.PowerBuilder.PBDataType.String,
                                    Sybase.PowerBuilder.PBDataType.Long,
                                    Sybase.PowerBuilder.PBDataType.String,
                                    Sybase.PowerBuilder.PBDataType.String}, iva_out);
                    ls_description = (Sybase.PowerBuilder.PBString)iva_out[0];
                    ll_internal_id = (Sybase.PowerBuilder.PBLong)iva_out[1];
                    ls_char = (Sybase.PowerBuilder.PBString)iva_out[2];
                    ls_fetch_ass_id = (Sybase.PowerBuilder.PBString)iva_out[3];
                    if ((proptransobj.SQLCode != new Sybase.PowerBuilder.PBInt(0))) {
                        ls_more = new Sybase.PowerBuilder.PBString("N");
                    }
                    else {
                        // Rows whose land_use_id ends in "P" are skipped and never counted. Only
                        // rows with any other final character go on to the street-name test.
                        li_len_val = ((Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Len(ls_char)));
                        ls_temp = (Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_char, li_len_val, ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))));
                        if ((ls_temp != new Sybase.PowerBuilder.PBString("P"))) {
                            li_len_val = ((Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Len(ls_description)));
                            li_cnt = ((Sybase.PowerBuilder.PBInt)(li_len_val + new Sybase.PowerBuilder.PBInt(1)));
                            ls_search = new Sybase.PowerBuilder.PBString("Y");
                            // Scans the street description backwards from its last character to
                            // find the last space. Text before that space, trimmed, becomes the
                            // street name to compare, and the single character after it becomes
                            // the street-type initial. For "SMITH ST" the space is at position 6,
                            // so ls_retn_value is "SMITH" and ls_next_char is "S". A description
                            // with no space ends the scan when li_cnt drops below 1.
                            while (ls_search == new Sybase.PowerBuilder.PBString("Y")) {
                                li_cnt = ((Sybase.PowerBuilder.PBInt)(li_cnt - new Sybase.PowerBuilder.PBInt(1)));
                                if ((li_cnt < new Sybase.PowerBuilder.PBInt(1))) {
                                    ls_search = new Sybase.PowerBuilder.PBString("N");
                                }
                                else {
                                    ls_temp = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_description, li_cnt, ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1))));
                                    if ((ls_temp == new Sybase.PowerBuilder.PBString(" "))) {
                                        ls_next_char = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_description, (li_cnt + new Sybase.PowerBuilder.PBInt(1)), ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1))));
                                        ls_retn_value = (Sybase.PowerBuilder.PBSystemFunctions.Trim(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_description, new Sybase.PowerBuilder.PBInt(1), li_cnt)));
                                        ls_search = new Sybase.PowerBuilder.PBString("N");
                                    }
                                }
                            }
                            // A row counts as a match only when the name before the last space
                            // equals ls_street_name exactly and the first letter of the input type
                            // equals the character after that space. When several rows match, the
                            // count keeps growing and the ids from the last matching row are the
                            // ones returned.
                            if ((ls_retn_value == ls_street_name)) {
                                ls_temp = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_type_temp, new Sybase.PowerBuilder.PBInt(1), new Sybase.PowerBuilder.PBInt(1));
                                if ((ls_temp == ls_next_char)) {
                                    ll_count = (ll_count + new Sybase.PowerBuilder.PBInt(1));
                                    ll_ass_int_id = ll_internal_id;
                                    ls_ass_id = ls_fetch_ass_id;
                                }
                            }
                        }
                    }
                }
                Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, proptrans_proclaim_plan);
                lstr_prop_search.s_ass_int_id = ll_ass_int_id;
                lstr_prop_search.s_count = ll_count;
                lstr_prop_search.s_ass_id = ls_ass_id;
            }
            else if ((a_prop_sys == new Sybase.PowerBuilder.PBString("Z"))) {
                ls_locality = (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_locality_name));
                ls_type_temp = ls_type;
                // A null, "-" or blank type means no type was given, and the pattern then matches
                // any street whose name starts with the street name. Otherwise the first letter of
                // the type is appended after a space. "SMITH" with "STREET" gives "SMITH S%".
                if (((Sybase.PowerBuilder.PBSystemFunctions.IsNull(((Sybase.PowerBuilder.PBAny)(ls_type))) || (ls_type == new Sybase.PowerBuilder.PBString("-")))
                            || (Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_type) == new Sybase.PowerBuilder.PBString("")))) {
                    ls_street_temp = (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_street_name + new Sybase.PowerBuilder.PBString("%")));
                }
                else {
                    ls_street_temp = (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_street_name + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_type, new Sybase.PowerBuilder.PBInt(1), new Sybase.PowerBuilder.PBInt(1)) + new Sybase.PowerBuilder.PBString("%")));
                }
                // With house number 0 the cursor selects only assessments that have no house
                // number: empty, null or 0. A non-zero house needs an exact house_number match.
                if ((li_house == new Sybase.PowerBuilder.PBInt(0))) {
                    Sybase.PowerBuilder.IPBValue[] iva_in = new Sybase.PowerBuilder.IPBValue[] {
                            ((Sybase.PowerBuilder.IPBValue)(ls_locality)),
                            ((Sybase.PowerBuilder.IPBValue)(ls_street_temp))};
                    lc_mycur_za = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_lc_mycur_za", new string[] {
                            "      SELECT a.ass_internal_id,a.land_use_id,a.assessment_id    FROM pr_locality l,pr_street s,pr_assessment a    WHERE l.locality_id = s.locality_id    AND s.street_id = a.street_id    AND UPPER (l.locality_desc)= ",
                            "    AND UPPER (s.description)like ",
                            "    AND (a.house_number = '' or a.house_number is null or a.house_number = 0)"}, iva_in, proptransobj);
                    Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycur_za);
                    ls_more = new Sybase.PowerBuilder.PBString("Y");
                    while (ls_more == new Sybase.PowerBuilder.PBString("Y")) {
                        Sybase.PowerBuilder.IPBValue[] iva_out = new Sybase.PowerBuilder.IPBValue[] {
                                ((Sybase.PowerBuilder.IPBValue)(ll_internal_id)),
                                ((Sybase.PowerBuilder.IPBValue)(ls_char)),
                                ((Sybase.PowerBuilder.IPBValue)(ls_fetch_ass_id))};
                        Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycur_za, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] {
                                        Sybase.PowerBuilder.PBDataType.Long,
                                        Sybase.PowerBuilder.PBDataType.String,
                                        Sybase.PowerBuilder.PBDataType.String}, iva_out);
                        ll_internal_id = (Sybase.PowerBuilder.PBLong)iva_out[0];
                        ls_char = (Sybase.PowerBuilder.PBString)iva_out[1];
                        ls_fetch_ass_id = (Sybase.PowerBuilder.PBString)iva_out[2];
                        if ((proptransobj.SQLCode != new Sybase.PowerBuilder.PBInt(0))) {
                            ls_more = new Sybase.PowerBuilder.PBString("N");
                        }
                        else {
                            li_len_val = ((Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Len(ls_char)));
                            ls_temp = (Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_char, li_len_val, ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))));
                            if ((ls_temp != new Sybase.PowerBuilder.PBString("P"))) {
                                // Every row that does not end in "P" is counted, but only the
                                // first one sets the returned internal id.
                                ll_count = (ll_count + new Sybase.PowerBuilder.PBInt(1));
                                if ((ll_count == new Sybase.PowerBuilder.PBInt(1))) {
                                    ll_ass_int_id = ll_internal_id;
                                }
                            }
                        }
                    }
                    // Each cursor is closed as soon as its loop ends, before the result fields are
                    // set.
                    Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycur_za);
                }
                else {
                    Sybase.PowerBuilder.IPBValue[] iva_in = new Sybase.PowerBuilder.IPBValue[] {
                            ((Sybase.PowerBuilder.IPBValue)(ls_locality)),
                            ((Sybase.PowerBuilder.IPBValue)(ls_street_temp)),
                            ((Sybase.PowerBuilder.IPBValue)(li_house))};
                    lc_mycur_zb = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_lc_mycur_zb", new string[] {
                            "      SELECT a.ass_internal_id,a.land_use_id,a.assessment_id    FROM pr_locality l,pr_street s,pr_assessment a    WHERE l.locality_id = s.locality_id    AND s.street_id = a.street_id    AND UPPER (l.locality_desc)= ",
                            "    AND UPPER (s.description)like ",
                            "    AND a.house_number = ",
                            " "}, iva_in, proptransobj);
                    Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycur_zb);
                    ls_more = new Sybase.PowerBuilder.PBString("Y");
                    while (ls_more == new Sybase.PowerBuilder.PBString("Y")) {
                        Sybase.PowerBuilder.IPBValue[] iva_out = new Sybase.PowerBuilder.IPBValue[] {
                                ((Sybase.PowerBuilder.IPBValue)(ll_internal_id)),
                                ((Sybase.PowerBuilder.IPBValue)(ls_char)),
                                ((Sybase.PowerBuilder.IPBValue)(ls_fetch_ass_id))};
                        Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycur_zb, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] {
                                        Sybase.PowerBuilder.PBDataType.Long,
                                        Sybase.PowerBuilder.PBDataType.String,
                                        Sybase.PowerBuilder.PBDataType.String}, iva_out);
                        ll_internal_id = (Sybase.PowerBuilder.PBLong)iva_out[0];
                        ls_char = (Sybase.PowerBuilder.PBString)iva_out[1];
                        ls_fetch_ass_id = (Sybase.PowerBuilder.PBString)iva_out[2];
                        if ((proptransobj.SQLCode != new Sybase.PowerBuilder.PBInt(0))) {
                            ls_more = new Sybase.PowerBuilder.PBString("N");
                        }
                        else {
                            li_len_val = ((Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Len(ls_char)));
                            ls_temp = (Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_char, li_len_val, ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))));
                            if ((ls_temp != new Sybase.PowerBuilder.PBString("P"))) {
                                ll_count = (ll_count + new Sybase.PowerBuilder.PBInt(1));
                                if ((ll_count == new Sybase.PowerBuilder.PBInt(1))) {
                                    ll_ass_int_id = ll_internal_id;
                                }
                            }
                        }
                    }
                    Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycur_zb);
                }
                lstr_prop_search.s_ass_int_id = ll_ass_int_id;
                lstr_prop_search.s_count = ll_count;
                // This branch returns the internal id as text in s_ass_id, not the fetched
                // assessment_id.
                lstr_prop_search.s_ass_id = (Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(ll_ass_int_id))));
            }
            else if ((a_prop_sys == new Sybase.PowerBuilder.PBString("A"))) {
                lds_prop = ((Sybase.PowerBuilder.PBDataStore)(this.CreateInstance(typeof(Sybase.PowerBuilder.PBDataStore))));
                lds_prop.DataObject = (new Sybase.PowerBuilder.PBString("d_rs_get_aq_property"));
                lds_prop.SetTransObject(proptransobj);
                // Retrieve arguments are positional: house, street name, type, then the raw
                // ls_locality input. The order must match the argument list of
                // d_rs_get_aq_property.
                ll_row_count = lds_prop.Retrieve(((Sybase.PowerBuilder.PBAny)(li_house)), new Sybase.PowerBuilder.PBAny[] {
                            ((Sybase.PowerBuilder.PBAny)(ls_street_name)),
                            ((Sybase.PowerBuilder.PBAny)(ls_type)),
                            ((Sybase.PowerBuilder.PBAny)(ls_locality))});
                // With one or more rows the first row's pk_property is returned, and s_count
                // reports how many rows matched. With zero rows or a failed retrieve,
                // ll_pk_property keeps its initial value.
                if ((ll_row_count == new Sybase.PowerBuilder.PBInt(1))) {
                    ll_pk_property = (Sybase.PowerBuilder.PBLong)lds_prop.GetItemNumber(new Sybase.PowerBuilder.PBInt(1), (new Sybase.PowerBuilder.PBString("pk_property")));
                }
                else if ((ll_row_count > new Sybase.PowerBuilder.PBInt(1))) {
                    ll_pk_property = (Sybase.PowerBuilder.PBLong)lds_prop.GetItemNumber(new Sybase.PowerBuilder.PBInt(1), (new Sybase.PowerBuilder.PBString("pk_property")));
                }
                lstr_prop_search.s_ass_int_id = ll_pk_property;
                lstr_prop_search.s_count = lds_prop.RowCount();
                lstr_prop_search.s_ass_id = (Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(ll_pk_property))));
            }
            else if ((a_prop_sys == new Sybase.PowerBuilder.PBString("C"))) {
                // A null house number is turned into 0, so the later tests treat it as no house
                // number.
                if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(((Sybase.PowerBuilder.PBAny)(li_house))))) {
                    li_house = new Sybase.PowerBuilder.PBInt(0);
                }
                // Sets the propdesc1 pattern. With a house number the pattern opens with "%",
                // because the house number comes before the street name in the description. House
                // 12, "SMITH", "STREET" gives "%SMITH S%". With no house it gives "SMITH S%".
                if (((Sybase.PowerBuilder.PBSystemFunctions.IsNull(((Sybase.PowerBuilder.PBAny)(ls_type))) || (ls_type == new Sybase.PowerBuilder.PBString("-")))
                            || (Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_type) == new Sybase.PowerBuilder.PBString("")))) {
                    if ((li_house == new Sybase.PowerBuilder.PBInt(0))) {
                        ls_street_temp = (ls_street_name + new Sybase.PowerBuilder.PBString("%"));
                    }
                    else {
                        ls_street_temp = ((new Sybase.PowerBuilder.PBString("%") + ls_street_name) + new Sybase.PowerBuilder.PBString("%"));
                    }
                }
                else if ((li_house == new Sybase.PowerBuilder.PBInt(0))) {
                    ls_street_temp = (ls_street_name + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_type, new Sybase.PowerBuilder.PBInt(1), new Sybase.PowerBuilder.PBInt(1)) + new Sybase.PowerBuilder.PBString("%"));
                }
                else {
                    ls_street_temp = (new Sybase.PowerBuilder.PBString("%") + ls_street_name + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_type, new Sybase.PowerBuilder.PBInt(1), new Sybase.PowerBuilder.PBInt(1)) + new Sybase.PowerBuilder.PBString("%"));
                }
                ls_locality = (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_locality_name));
                // Single quotes are doubled because street and locality are embedded as literals
                // in SQL text built by concatenation. A name such as "O'BRIEN" would otherwise end
                // the literal early.
                ls_street_temp = (c__f_global_replace.f_global_replace(ls_street_temp, new Sybase.PowerBuilder.PBString("'"), new Sybase.PowerBuilder.PBString("''")));
                ls_locality = (c__f_global_replace.f_global_replace(ls_locality, new Sybase.PowerBuilder.PBString("'"), new Sybase.PowerBuilder.PBString("''")));
                ls_sql_syntax = new Sybase.PowerBuilder.PBString("SELECT Propdesc1, Propdesc2, RatePayer1, PropNo_8_6 FROM View_MFRBS WHERE ");
                if ((li_house != new Sybase.PowerBuilder.PBInt(0))) {
                    // Matches the house number as it appears inside free-text propdesc1. The
                    // alternatives, shown for house 12, are: starts with "12 ", contains " 12 ",
                    // "12" followed by a hyphen, starts with "12A " or "12B ", contains "/12 ", or
                    // "/12" followed by anything. The square brackets are LIKE character classes,
                    // so the database behind proptransobj has to support that syntax.
                    ls_sql_syntax = (ls_sql_syntax + new Sybase.PowerBuilder.PBString(" (propdesc1 like '") + Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(li_house))) + new Sybase.PowerBuilder.PBString(" %' OR ")
                                + new Sybase.PowerBuilder.PBString("propdesc1 like '% ") + Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(li_house))) + new Sybase.PowerBuilder.PBString(" %' OR ")
                                + new Sybase.PowerBuilder.PBString("propdesc1 like '%") + Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(li_house))) + new Sybase.PowerBuilder.PBString("[-]%' OR ")
                                + new Sybase.PowerBuilder.PBString("propdesc1 like '") + Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(li_house))) + new Sybase.PowerBuilder.PBString("[A-B] %' OR ")
                                + new Sybase.PowerBuilder.PBString("propdesc1 like '%[/]") + Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(li_house))) + new Sybase.PowerBuilder.PBString(" %' OR ")
                                + new Sybase.PowerBuilder.PBString("propdesc1 like '%[/]") + Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(li_house))) + new Sybase.PowerBuilder.PBString("%' ) AND "));
                }
                ls_sql_syntax = (ls_sql_syntax + new Sybase.PowerBuilder.PBString("propdesc1 like '") + ls_street_temp + new Sybase.PowerBuilder.PBString("' AND ") + new Sybase.PowerBuilder.PBString("propdesc2 = '") + ls_locality + new Sybase.PowerBuilder.PBString("'"));
                // SyntaxFromSQL and Create each report problems through ls_errors. Any non-empty
                // text is shown to the user.
                ls_syntax = proptransobj.SyntaxFromSQL(ls_sql_syntax, new Sybase.PowerBuilder.PBString("Style(Type=Form)"), ref ls_errors);
                if ((Sybase.PowerBuilder.PBSystemFunctions.Len(ls_errors) > ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))) {
                    Sybase.PowerBuilder.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Property Integration Error"), ls_errors);
                }
                else {
                    // ls_errors is cleared before Create so only Create's own messages are tested
                    // below.
                    ls_errors = new Sybase.PowerBuilder.PBString("");
                    lds_prop = ((Sybase.PowerBuilder.PBDataStore)(this.CreateInstance(typeof(Sybase.PowerBuilder.PBDataStore))));
                    lds_prop.Create(ls_syntax, ref ls_errors);
                    if ((Sybase.PowerBuilder.PBSystemFunctions.Len(ls_errors) > ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))) {
                        Sybase.PowerBuilder.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Property Integration Error"), ls_errors);
                    }
                }
                lds_prop.SetTransObject(proptransobj);
                ll_num_rows = lds_prop.Retrieve();
                if ((ll_num_rows == new Sybase.PowerBuilder.PBInt(1))) {
                    // PropNo_8_6 is read into the decimal ldec_account. Both result ids come from
                    // it, as a long and as text.
                    ldec_account.AssignFrom(((Sybase.PowerBuilder.PBDecimal)(lds_prop.GetItemNumber(new Sybase.PowerBuilder.PBInt(1), (new Sybase.PowerBuilder.PBString("PropNo_8_6"))))));
                    ls_street_temp = (lds_prop.GetItemString(new Sybase.PowerBuilder.PBInt(1), (new Sybase.PowerBuilder.PBString("propdesc1"))));
                    if ((li_house != new Sybase.PowerBuilder.PBInt(0))) {
                        // s_use is the part of propdesc1 before the street name, which is the
                        // house-number text. "12A SMITH ST" with street "SMITH" gives Pos 5, so
                        // s_use is "12A ". It is set only for a single-row result with a house
                        // number.
                        lstr_prop_search.s_use = (Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_street_temp, new Sybase.PowerBuilder.PBInt(1), (Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_street_temp, (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_street_name))) - new Sybase.PowerBuilder.PBInt(1))));
                    }
                }
                else if ((ll_num_rows > new Sybase.PowerBuilder.PBInt(1))) {
                    ldec_account.AssignFrom(((Sybase.PowerBuilder.PBDecimal)(lds_prop.GetItemNumber(new Sybase.PowerBuilder.PBInt(1), (new Sybase.PowerBuilder.PBString("PropNo_8_6"))))));
                }
                lstr_prop_search.s_ass_int_id = ((Sybase.PowerBuilder.PBLong)(ldec_account));
                lstr_prop_search.s_count = lds_prop.RowCount();
                lstr_prop_search.s_ass_id = (Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(ldec_account))));
            }
            else if ((a_prop_sys == new Sybase.PowerBuilder.PBString("P"))) {
                if (((Sybase.PowerBuilder.PBSystemFunctions.IsNull(((Sybase.PowerBuilder.PBAny)(ls_type))) || (ls_type == new Sybase.PowerBuilder.PBString("-")))
                            || (Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_type) == new Sybase.PowerBuilder.PBString("")))) {
                    ls_street_temp = (ls_street_name + new Sybase.PowerBuilder.PBString("%"));
                }
                else {
                    ls_street_temp = (ls_street_name + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_type, new Sybase.PowerBuilder.PBInt(1), new Sybase.PowerBuilder.PBInt(1)) + new Sybase.PowerBuilder.PBString("%"));
                }
                ls_locality = (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_locality_name));
                // of_stack_excludes runs before the retrieve and the exclusion checks below.
                this.of_stack_excludes();
                lds_prop = ((Sybase.PowerBuilder.PBDataStore)(this.CreateInstance(typeof(Sybase.PowerBuilder.PBDataStore))));
                lds_prop.DataObject = (new Sybase.PowerBuilder.PBString("d_rs_proclaim_prop_list"));
                lds_prop.SetTransObject(proptransobj);
                // d_rs_proclaim_prop_list takes house, street pattern and uppercased locality, in
                // that order.
                ll_num_rows = lds_prop.Retrieve(((Sybase.PowerBuilder.PBAny)(li_house)), new Sybase.PowerBuilder.PBAny[] {
                            ((Sybase.PowerBuilder.PBAny)(ls_street_temp)),
                            ((Sybase.PowerBuilder.PBAny)(ls_locality))});
                ll_upper_ra = (Sybase.PowerBuilder.PBSystemFunctions.UpperBound(((Sybase.PowerBuilder.PBAny)(((Sybase.PowerBuilder.PBArray)(istr_ra_desc))))));
                ll_upper_pt = (Sybase.PowerBuilder.PBSystemFunctions.UpperBound(((Sybase.PowerBuilder.PBAny)(((Sybase.PowerBuilder.PBArray)(istr_pt_desc))))));
                // The exclusion and status filter runs only when istr_ra_desc or istr_pt_desc has
                // at least one entry. With both empty, every retrieved row is kept whatever its
                // status.
                if (((ll_upper_ra > new Sybase.PowerBuilder.PBInt(0))
                            || (ll_upper_pt > new Sybase.PowerBuilder.PBInt(0)))) {
                    ll_tot_rows = lds_prop.RowCount();
                    ll_count_rows = (ll_tot_rows + new Sybase.PowerBuilder.PBInt(1));
                    // Walks rows from last to first so that DeleteRow never shifts a row that has
                    // not been visited yet. Counting upward would skip the row that follows each
                    // deleted one.
                    while ((ll_count_rows > new Sybase.PowerBuilder.PBInt(1))) {
                        ll_count_rows = (ll_count_rows - new Sybase.PowerBuilder.PBInt(1));
                        ll_prop_ctr = (Sybase.PowerBuilder.PBLong)lds_prop.GetItemNumber(ll_count_rows, (new Sybase.PowerBuilder.PBString("address_ctr")));
                        ls_status = ((Sybase.PowerBuilder.PBString)(lds_prop.Object["status", new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] {
                                                ll_count_rows}), new Sybase.PowerBuilder.PBBoolean(true)]));
                        lb_excluded = (of_chk_if_excluded(ll_prop_ctr));
                        // A row survives only when of_chk_if_excluded returns false and its status
                        // is "C" or "F". Every other row is treated as excluded and removed.
                        if (((lb_excluded == new Sybase.PowerBuilder.PBBoolean(false))
                                    && ((ls_status != new Sybase.PowerBuilder.PBString("C")) && (ls_status != new Sybase.PowerBuilder.PBString("F")))))
                        {
                            lb_excluded = (new Sybase.PowerBuilder.PBBoolean(true));
                        }
                        if ((lb_excluded == new Sybase.PowerBuilder.PBBoolean(true))) {
                            lds_prop.DeleteRow(ll_count_rows);
                        }
                    }
                    // Clears the row-change flags after the deletes, so the filtered DataStore has
                    // no pending deletions if it is ever updated.
                    lds_prop.ResetUpdate();
                }
                // The count is taken again after filtering, so s_count and the chosen property_no
                // reflect only the rows that survived.
                ll_num_rows = lds_prop.RowCount();
                if ((ll_num_rows == new Sybase.PowerBuilder.PBInt(1))) {
                    ll_pk_property = (Sybase.PowerBuilder.PBLong)lds_prop.GetItemNumber(new Sybase.PowerBuilder.PBInt(1), (new Sybase.PowerBuilder.PBString("property_no")));
                }
                else if ((ll_num_rows > new Sybase.PowerBuilder.PBInt(1))) {
                    ll_pk_property = (Sybase.PowerBuilder.PBLong)lds_prop.GetItemNumber(new Sybase.PowerBuilder.PBInt(1), (new Sybase.PowerBuilder.PBString("property_no")));
                }
                lstr_prop_search.s_ass_int_id = ll_pk_property;
                lstr_prop_search.s_count = lds_prop.RowCount();
                lstr_prop_search.s_ass_id = (Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(ll_pk_property))));
            }
            else if ((a_prop_sys == new Sybase.PowerBuilder.PBString("G"))) {
                if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(((Sybase.PowerBuilder.PBAny)(li_house))))) {
                    li_house = new Sybase.PowerBuilder.PBInt(0);
                }
                if (((Sybase.PowerBuilder.PBSystemFunctions.IsNull(((Sybase.PowerBuilder.PBAny)(ls_type))) || (ls_type == new Sybase.PowerBuilder.PBString("-")))
                            || (Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_type) == new Sybase.PowerBuilder.PBString("")))) {
                    if ((li_house == new Sybase.PowerBuilder.PBInt(0))) {
                        ls_street_temp = (ls_street_name + new Sybase.PowerBuilder.PBString("%"));
                    }
                    else {
                        ls_street_temp = ((new Sybase.PowerBuilder.PBString("%") + ls_street_name) + new Sybase.PowerBuilder.PBString("%"));
                    }
                }
                else if ((li_house == new Sybase.PowerBuilder.PBInt(0))) {
                    ls_street_temp = (ls_street_name + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_type, new Sybase.PowerBuilder.PBInt(1), new Sybase.PowerBuilder.PBInt(1)) + new Sybase.PowerBuilder.PBString("%"));
                }
                else {
                    ls_street_temp = (new Sybase.PowerBuilder.PBString("%") + ls_street_name + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_type, new Sybase.PowerBuilder.PBInt(1), new Sybase.PowerBuilder.PBInt(1)) + new Sybase.PowerBuilder.PBString("%"));
                }
                ls_locality = (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_locality_name));
                // Quote doubling is needed only when the street pattern contains a single quote.
                // The result is the same as replacing unconditionally.
                if ((ls_street_temp != new Sybase.PowerBuilder.PBString(""))) {
                    ll_pos = (Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_street_temp, new Sybase.PowerBuilder.PBString("'")));
                    if ((ll_pos > new Sybase.PowerBuilder.PBInt(0))) {
                        ls_street_temp = (c__f_global_replace.f_global_replace(ls_street_temp, new Sybase.PowerBuilder.PBString("'"), new Sybase.PowerBuilder.PBString("''")));
                    }
                }
                ls_locality = (c__f_global_replace.f_global_replace(ls_locality, new Sybase.PowerBuilder.PBString("'"), new Sybase.PowerBuilder.PBString("''")));
                ls_sql_syntax = new Sybase.PowerBuilder.PBString("SELECT assess_property_address, assess_property_locality, assess_property_postcode, assess_number,assessment_id FROM assessment WHERE ");
                if ((li_house != new Sybase.PowerBuilder.PBInt(0))) {
                    // The same house-number alternatives as the other free-text search, with one
                    // more: " 12A " or " 12B " in mid-address for house 12. The clause closes with
                    // ") AND " so the street and locality tests that follow are joined to it.
                    ls_sql_syntax = (ls_sql_syntax + new Sybase.PowerBuilder.PBString(" (assess_property_address like '") + Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(li_house))) + new Sybase.PowerBuilder.PBString(" %' OR ")
                                + new Sybase.PowerBuilder.PBString("assess_property_address like '% ") + Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(li_house))) + new Sybase.PowerBuilder.PBString(" %' OR ")
                                + new Sybase.PowerBuilder.PBString("assess_property_address like '%") + Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(li_house))) + new Sybase.PowerBuilder.PBString("[-]%' OR ")
                                + new Sybase.PowerBuilder.PBString("assess_property_address like '") + Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(li_house))) + new Sybase.PowerBuilder.PBString("[A-B] %' OR ")
                                + new Sybase.PowerBuilder.PBString("assess_property_address like '% ") + Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(li_house))) + new Sybase.PowerBuilder.PBString("[A-B] %' OR ")
                                + new Sybase.PowerBuilder.PBString("assess_property_address like '%[/]") + Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(li_house))) + new Sybase.PowerBuilder.PBString(" %' OR ")
                                + new Sybase.PowerBuilder.PBString("assess_property_address like '%[/]") + Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(li_house))) + new Sybase.PowerBuilder.PBString("%' ) AND "));
                }
                ls_sql_syntax = (ls_sql_syntax + new Sybase.PowerBuilder.PBString("assess_property_address like '") + ls_street_temp + new Sybase.PowerBuilder.PBString("' AND ") + new Sybase.PowerBuilder.PBString("assess_property_locality = '") + ls_locality + new Sybase.PowerBuilder.PBString("'"));
                ls_syntax = proptransobj.SyntaxFromSQL(ls_sql_syntax, new Sybase.PowerBuilder.PBString("Style(Type=Form)"), ref ls_errors);
                if ((Sybase.PowerBuilder.PBSystemFunctions.Len(ls_errors) > ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))) {
                    Sybase.PowerBuilder.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Property Integration Error"), ls_errors);
                }
                else {
                    ls_errors = new Sybase.PowerBuilder.PBString("");
                    lds_prop = ((Sybase.PowerBuilder.PBDataStore)(this.CreateInstance(typeof(Sybase.PowerBuilder.PBDataStore))));
                    lds_prop.Create(ls_syntax, ref ls_errors);
                    if ((Sybase.PowerBuilder.PBSystemFunctions.Len(ls_errors) > ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))) {
                        Sybase.PowerBuilder.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Property Integration Error"), ls_errors);
                    }
                }
                lds_prop.SetTransObject(proptransobj);
                ll_num_rows = lds_prop.Retrieve();
                if ((ll_num_rows == new Sybase.PowerBuilder.PBInt(1))) {
                    ldec_account.AssignFrom(((Sybase.PowerBuilder.PBDecimal)(lds_prop.GetItemNumber(new Sybase.PowerBuilder.PBInt(1), (new Sybase.PowerBuilder.PBString("assess_number"))))));
                    ls_street_temp = (lds_prop.GetItemString(new Sybase.PowerBuilder.PBInt(1), (new Sybase.PowerBuilder.PBString("assess_property_address"))));
                    ll_pk_property = (Sybase.PowerBuilder.PBLong)lds_prop.GetItemNumber(new Sybase.PowerBuilder.PBInt(1), (new Sybase.PowerBuilder.PBString("assessment_id")));
                    if ((li_house != new Sybase.PowerBuilder.PBInt(0))) {
                        // Same as the free-text house prefix, except both sides are uppercased
                        // here, so the search for the street name ignores case.
                        lstr_prop_search.s_use = (Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_street_temp, new Sybase.PowerBuilder.PBInt(1), (Sybase.PowerBuilder.PBSystemFunctions.Pos((Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_street_temp)), (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_street_name))) - new Sybase.PowerBuilder.PBInt(1))));
                    }
                }
                else if ((ll_num_rows > new Sybase.PowerBuilder.PBInt(1))) {
                    ldec_account.AssignFrom(((Sybase.PowerBuilder.PBDecimal)(lds_prop.GetItemNumber(new Sybase.PowerBuilder.PBInt(1), (new Sybase.PowerBuilder.PBString("assess_number"))))));
                    ll_pk_property = (Sybase.PowerBuilder.PBLong)lds_prop.GetItemNumber(new Sybase.PowerBuilder.PBInt(1), (new Sybase.PowerBuilder.PBString("assessment_id")));
                }
                // The form of the returned ids depends on the configured Customer value, so the
                // same assessment can come back in different shapes per installation.
                ls_customer = (c__f_rs_get_ini_value.f_rs_get_ini_value((new Sybase.PowerBuilder.PBString("APPLICATION")), (new Sybase.PowerBuilder.PBString("Customer")), (new Sybase.PowerBuilder.PBString(""))));
                // For the two customer names in this test, both ids are the assess_number.
                if (((ls_customer == new Sybase.PowerBuilder.PBString("Southern Telnerel Shire Council"))
                            || (ls_customer == new Sybase.PowerBuilder.PBString("MibeVo Council")))) {
                    lstr_prop_search.s_ass_int_id = ((Sybase.PowerBuilder.PBLong)(ldec_account));
                    lstr_prop_search.s_count = lds_prop.RowCount();
                    lstr_prop_search.s_ass_id = (Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(ldec_account))));
                }
                else if ((ls_customer == new Sybase.PowerBuilder.PBString("SolvoLin Shire Council"))) {
                    lstr_prop_search.s_ass_int_id = ((Sybase.PowerBuilder.PBLong)(ldec_account));
                    lstr_prop_search.s_count = lds_prop.RowCount();
                    lstr_prop_search.s_ass_id = (Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(ll_pk_property))));
                }
                else {
                    // For every other customer, the assess_number is formatted to eight digits and
                    // s_ass_int_id is parsed back from that text. 1234 becomes "00001234" for
                    // s_ass_id and 1234 for s_ass_int_id.
                    lstr_prop_search.s_ass_int_id = (Sybase.PowerBuilder.PBSystemFunctions.Long(((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(ldec_account)), (new Sybase.PowerBuilder.PBString("00000000")))))));
                    lstr_prop_search.s_count = lds_prop.RowCount();
                    lstr_prop_search.s_ass_id = (Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(ldec_account)), (new Sybase.PowerBuilder.PBString("00000000"))));
                }
            }
            else if ((a_prop_sys == new Sybase.PowerBuilder.PBString("V"))) {
                // A missing type becomes "%", which matches any type. A given type becomes its
                // first letter plus "%", so "STREET" gives "S%".
                if (((Sybase.PowerBuilder.PBSystemFunctions.IsNull(((Sybase.PowerBuilder.PBAny)(ls_type))) || (ls_type == new Sybase.PowerBuilder.PBString("-")))
                            || (Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_type) == new Sybase.PowerBuilder.PBString("")))) {
                    ls_type = new Sybase.PowerBuilder.PBString("");
                }
                ls_type = (Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_type, new Sybase.PowerBuilder.PBInt(1), new Sybase.PowerBuilder.PBInt(1)) + new Sybase.PowerBuilder.PBString("%"));
                ls_locality = (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_locality_name));
                ls_street_name = (ls_street_name + new Sybase.PowerBuilder.PBString("%"));
                lds_prop = ((Sybase.PowerBuilder.PBDataStore)(this.CreateInstance(typeof(Sybase.PowerBuilder.PBDataStore))));
                lds_prop.DataObject = (new Sybase.PowerBuilder.PBString("d_rs_authority_prop_list"));
                lds_prop.SetTransObject(proptransobj);
                // d_rs_authority_prop_list takes house, street-name prefix, type pattern and
                // uppercased locality. pcl_num from the first row is returned.
                ll_num_rows = lds_prop.Retrieve(((Sybase.PowerBuilder.PBAny)(li_house)), new Sybase.PowerBuilder.PBAny[] {
                            ((Sybase.PowerBuilder.PBAny)(ls_street_name)),
                            ((Sybase.PowerBuilder.PBAny)(ls_type)),
                            ((Sybase.PowerBuilder.PBAny)(ls_locality))});
                if ((ll_num_rows == new Sybase.PowerBuilder.PBInt(1))) {
                    ll_pk_property = (Sybase.PowerBuilder.PBLong)lds_prop.GetItemNumber(new Sybase.PowerBuilder.PBInt(1), (new Sybase.PowerBuilder.PBString("pcl_num")));
                }
                else if ((ll_num_rows > new Sybase.PowerBuilder.PBInt(1))) {
                    ll_pk_property = (Sybase.PowerBuilder.PBLong)lds_prop.GetItemNumber(new Sybase.PowerBuilder.PBInt(1), (new Sybase.PowerBuilder.PBString("pcl_num")));
                }
                lstr_prop_search.s_ass_int_id = ll_pk_property;
                lstr_prop_search.s_count = lds_prop.RowCount();
                lstr_prop_search.s_ass_id = (Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(ll_pk_property))));
            }
            else if ((a_prop_sys == new Sybase.PowerBuilder.PBString("W"))) {
                // Same type handling as the V branch. Here the first row's ass_num from
                // d_rs_authority_prop_list_ass is returned.
                if (((Sybase.PowerBuilder.PBSystemFunctions.IsNull(((Sybase.PowerBuilder.PBAny)(ls_type))) || (ls_type == new Sybase.PowerBuilder.PBString("-")))
                            || (Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_type) == new Sybase.PowerBuilder.PBString("")))) {
                    ls_type = new Sybase.PowerBuilder.PBString("");
                }
                ls_type = (Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_type, new Sybase.PowerBuilder.PBInt(1), new Sybase.PowerBuilder.PBInt(1)) + new Sybase.PowerBuilder.PBString("%"));
                ls_locality = (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_locality_name));
                ls_street_name = (ls_street_name + new Sybase.PowerBuilder.PBString("%"));
                lds_prop = ((Sybase.PowerBuilder.PBDataStore)(this.CreateInstance(typeof(Sybase.PowerBuilder.PBDataStore))));
                lds_prop.DataObject = (new Sybase.PowerBuilder.PBString("d_rs_authority_prop_list_ass"));
                lds_prop.SetTransObject(proptransobj);
                ll_num_rows = lds_prop.Retrieve(((Sybase.PowerBuilder.PBAny)(li_house)), new Sybase.PowerBuilder.PBAny[] {
                            ((Sybase.PowerBuilder.PBAny)(ls_street_name)),
                            ((Sybase.PowerBuilder.PBAny)(ls_type)),
                            ((Sybase.PowerBuilder.PBAny)(ls_locality))});
                if ((ll_num_rows == new Sybase.PowerBuilder.PBInt(1))) {
                    ll_pk_property = (Sybase.PowerBuilder.PBLong)lds_prop.GetItemNumber(new Sybase.PowerBuilder.PBInt(1), (new Sybase.PowerBuilder.PBString("ass_num")));
                }
                else if ((ll_num_rows > new Sybase.PowerBuilder.PBInt(1))) {
                    ll_pk_property = (Sybase.PowerBuilder.PBLong)lds_prop.GetItemNumber(new Sybase.PowerBuilder.PBInt(1), (new Sybase.PowerBuilder.PBString("ass_num")));
                }
                lstr_prop_search.s_ass_int_id = ll_pk_property;
                lstr_prop_search.s_count = lds_prop.RowCount();
                lstr_prop_search.s_ass_id = (Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(ll_pk_property))));
            }
            else if ((a_prop_sys == new Sybase.PowerBuilder.PBString("B"))) {
                // Locality, type and street name are quote-doubled before they are built into the
                // literal SQL below.
                ls_locality_name = (c__f_global_replace.f_global_replace(ls_locality_name, new Sybase.PowerBuilder.PBString("'"), new Sybase.PowerBuilder.PBString("''")));
                ls_type = (c__f_global_replace.f_global_replace(ls_type, new Sybase.PowerBuilder.PBString("'"), new Sybase.PowerBuilder.PBString("''")));
                ls_street_name = (c__f_global_replace.f_global_replace(ls_street_name, new Sybase.PowerBuilder.PBString("'"), new Sybase.PowerBuilder.PBString("''")));
                // Locality is a prefix match on the uppercased name, so "SPRING" also matches
                // "SPRINGFIELD".
                ls_locality = (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_locality_name) + new Sybase.PowerBuilder.PBString("%"));
                if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(((Sybase.PowerBuilder.PBAny)(li_house))))) {
                    li_house = new Sybase.PowerBuilder.PBInt(0);
                }
                // Sets the street pattern. No type and no street gives "%". A type with no street
                // gives "%TYPE%". Both give "NAME TYPE%". Only the street name with no type gives
                // "NAME%". Here the type is the full converted text, not its initial.
                if (((Sybase.PowerBuilder.PBSystemFunctions.IsNull(((Sybase.PowerBuilder.PBAny)(ls_type))) || (ls_type == new Sybase.PowerBuilder.PBString("-")))
                            || (Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_type) == new Sybase.PowerBuilder.PBString("")))) {
                    ls_type = new Sybase.PowerBuilder.PBString("");
                    if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(((Sybase.PowerBuilder.PBAny)(ls_street_name))) || (ls_street_name == new Sybase.PowerBuilder.PBString("")))) {
                        ls_street_pattern = (new Sybase.PowerBuilder.PBString("%"));
                    }
                    else {
                        ls_street_pattern = (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_street_name) + new Sybase.PowerBuilder.PBString("%"));
                    }
                }
                else if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(((Sybase.PowerBuilder.PBAny)(ls_street_name))) || (ls_street_name == new Sybase.PowerBuilder.PBString("")))) {
                    ls_street_pattern = (new Sybase.PowerBuilder.PBString("%") + Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_type) + new Sybase.PowerBuilder.PBString("%"));
                }
                else {
                    ls_street_pattern = (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_street_name) + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_type) + new Sybase.PowerBuilder.PBString("%"));
                }
                // Only properties with status C or P are searched.
                ls_sql_syntax = new Sybase.PowerBuilder.PBString("SELECT tpklpaprop FROM infodbo.property WHERE status in ('C','P') AND ");
                // With house number 0 no house filter is added, so every house on the matching
                // street is returned.
                if ((li_house != new Sybase.PowerBuilder.PBInt(0))) {
                    ls_sql_syntax = (ls_sql_syntax + new Sybase.PowerBuilder.PBString(" (house = ") + Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(li_house))) + new Sybase.PowerBuilder.PBString(" ) AND "));
                }
                ls_sql_syntax = (ls_sql_syntax + new Sybase.PowerBuilder.PBString("Upper(suburb) like '") + ls_locality + new Sybase.PowerBuilder.PBString("' AND ") + new Sybase.PowerBuilder.PBString("Upper(street) like '") + ls_street_pattern + new Sybase.PowerBuilder.PBString("'"));
                ls_syntax = proptransobj.SyntaxFromSQL(ls_sql_syntax, new Sybase.PowerBuilder.PBString("Style(Type=Form)"), ref ls_errors);
                if ((Sybase.PowerBuilder.PBSystemFunctions.Len(ls_errors) > ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))) {
                    Sybase.PowerBuilder.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Property Integration Error"), ls_errors);
                }
                else {
                    ls_errors = new Sybase.PowerBuilder.PBString("");
                    lds_prop = ((Sybase.PowerBuilder.PBDataStore)(this.CreateInstance(typeof(Sybase.PowerBuilder.PBDataStore))));
                    lds_prop.Create(ls_syntax, ref ls_errors);
                    if ((Sybase.PowerBuilder.PBSystemFunctions.Len(ls_errors) > ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))) {
                        Sybase.PowerBuilder.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Property Integration Error"), ls_errors);
                    }
                }
                lds_prop.SetTransObject(proptransobj);
                // ldec_account is reset to 0 before the retrieve. The returned ids here come from
                // ll_pk_property.
                ldec_account.AssignFrom(new Sybase.PowerBuilder.PBDecimal(0));
                ll_num_rows = lds_prop.Retrieve();
                if ((ll_num_rows == new Sybase.PowerBuilder.PBInt(1))) {
                    ll_pk_property = (Sybase.PowerBuilder.PBLong)lds_prop.GetItemNumber(new Sybase.PowerBuilder.PBInt(1), (new Sybase.PowerBuilder.PBString("tpklpaprop")));
                }
                else if ((ll_num_rows > new Sybase.PowerBuilder.PBInt(1))) {
                    ll_pk_property = (Sybase.PowerBuilder.PBLong)lds_prop.GetItemNumber(new Sybase.PowerBuilder.PBInt(1), (new Sybase.PowerBuilder.PBString("tpklpaprop")));
                }
                lstr_prop_search.s_ass_int_id = ll_pk_property;
                lstr_prop_search.s_count = lds_prop.RowCount();
                lstr_prop_search.s_ass_id = (Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(ll_pk_property))));
            }
            else if ((a_prop_sys == new Sybase.PowerBuilder.PBString("D"))) {
                // The same escaping, locality prefix and street pattern rules as the B branch,
                // applied to the joined address tables.
                ls_locality_name = (c__f_global_replace.f_global_replace(ls_locality_name, new Sybase.PowerBuilder.PBString("'"), new Sybase.PowerBuilder.PBString("''")));
                ls_type = (c__f_global_replace.f_global_replace(ls_type, new Sybase.PowerBuilder.PBString("'"), new Sybase.PowerBuilder.PBString("''")));
                ls_street_name = (c__f_global_replace.f_global_replace(ls_street_name, new Sybase.PowerBuilder.PBString("'"), new Sybase.PowerBuilder.PBString("''")));
                ls_locality = (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_locality_name) + new Sybase.PowerBuilder.PBString("%"));
                if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(((Sybase.PowerBuilder.PBAny)(li_house))))) {
                    li_house = new Sybase.PowerBuilder.PBInt(0);
                }
                if (((Sybase.PowerBuilder.PBSystemFunctions.IsNull(((Sybase.PowerBuilder.PBAny)(ls_type))) || (ls_type == new Sybase.PowerBuilder.PBString("-")))
                            || (Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_type) == new Sybase.PowerBuilder.PBString("")))) {
                    ls_type = new Sybase.PowerBuilder.PBString("");
                    if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(((Sybase.PowerBuilder.PBAny)(ls_street_name))) || (ls_street_name == new Sybase.PowerBuilder.PBString("")))) {
                        ls_street_pattern = (new Sybase.PowerBuilder.PBString("%"));
                    }
                    else {
                        ls_street_pattern = (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_street_name) + new Sybase.PowerBuilder.PBString("%"));
                    }
                }
                else if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(((Sybase.PowerBuilder.PBAny)(ls_street_name))) || (ls_street_name == new Sybase.PowerBuilder.PBString("")))) {
                    ls_street_pattern = (new Sybase.PowerBuilder.PBString("%") + Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_type) + new Sybase.PowerBuilder.PBString("%"));
                }
                else {
                    ls_street_pattern = (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_street_name) + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_type) + new Sybase.PowerBuilder.PBString("%"));
                }
                // Each address is joined through to its property, and only properties with status
                // C or P are kept.
                ls_sql_syntax = (new Sybase.PowerBuilder.PBString("SELECT p.tpklpaprop as tpklpaprop from lpaaddr a ")
                                + new Sybase.PowerBuilder.PBString("inner join lpastrt s on s.TPKLPASTRT = a.TFKLPASTRT ")
                                + new Sybase.PowerBuilder.PBString("inner join lpasubr l on l.TPKLPASUBR = a.TFKLPASUBR ")
                                + new Sybase.PowerBuilder.PBString("inner join lpaadpr pa on pa.TFKLPAADDR = a.TPKLPAADDR ")
                                + new Sybase.PowerBuilder.PBString("inner join lpaprop p on p.TPKLPAPROP = pa.TFKLPAPROP and p.STATUS in ('C','P')\t")
                                + new Sybase.PowerBuilder.PBString("WHERE "));
                if ((li_house != new Sybase.PowerBuilder.PBInt(0))) {
                    ls_sql_syntax = (ls_sql_syntax + new Sybase.PowerBuilder.PBString(" (a.strhousnum = ") + Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(li_house))) + new Sybase.PowerBuilder.PBString(" ) AND "));
                }
                ls_sql_syntax = (ls_sql_syntax + new Sybase.PowerBuilder.PBString("Upper(l.SUBURBNAME) like '") + ls_locality + new Sybase.PowerBuilder.PBString("' AND ") + new Sybase.PowerBuilder.PBString("Upper(s.streetname) like '") + ls_street_pattern + new Sybase.PowerBuilder.PBString("'"));
                ls_syntax = proptransobj.SyntaxFromSQL(ls_sql_syntax, new Sybase.PowerBuilder.PBString("Style(Type=Form)"), ref ls_errors);
                if ((Sybase.PowerBuilder.PBSystemFunctions.Len(ls_errors) > ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))) {
                    Sybase.PowerBuilder.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Property Integration Error"), ls_errors);
                }
                else {
                    ls_errors = new Sybase.PowerBuilder.PBString("");
                    lds_prop = ((Sybase.PowerBuilder.PBDataStore)(this.CreateInstance(typeof(Sybase.PowerBuilder.PBDataStore))));
                    lds_prop.Create(ls_syntax, ref ls_errors);
                    if ((Sybase.PowerBuilder.PBSystemFunctions.Len(ls_errors) > ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))) {
                        Sybase.PowerBuilder.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Property Integration Error"), ls_errors);
                    }
                }
                lds_prop.SetTransObject(proptransobj);
                ldec_account.AssignFrom(new Sybase.PowerBuilder.PBDecimal(0));
                ll_num_rows = lds_prop.Retrieve();
                if ((ll_num_rows == new Sybase.PowerBuilder.PBInt(1))) {
                    // The value is read from column 1 by index, the aliased tpklpaprop.
                    ll_pk_property = (Sybase.PowerBuilder.PBLong)lds_prop.GetItemNumber(new Sybase.PowerBuilder.PBInt(1), new Sybase.PowerBuilder.PBInt(1));
                }
                else if ((ll_num_rows > new Sybase.PowerBuilder.PBInt(1))) {
                    ll_pk_property = (Sybase.PowerBuilder.PBLong)lds_prop.GetItemNumber(new Sybase.PowerBuilder.PBInt(1), new Sybase.PowerBuilder.PBInt(1));
                }
                lstr_prop_search.s_ass_int_id = ll_pk_property;
                lstr_prop_search.s_count = lds_prop.RowCount();
                lstr_prop_search.s_ass_id = (Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(ll_pk_property))));
            }
            else if ((a_prop_sys == new Sybase.PowerBuilder.PBString("M"))) {
                // Locality is a case-insensitive prefix match. The street pattern is the name plus
                // "%", or the name, a space, the type initial and "%".
                ls_locality = (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_locality_name) + new Sybase.PowerBuilder.PBString("%"));
                if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(((Sybase.PowerBuilder.PBAny)(li_house))))) {
                    li_house = new Sybase.PowerBuilder.PBInt(0);
                }
                if (((Sybase.PowerBuilder.PBSystemFunctions.IsNull(((Sybase.PowerBuilder.PBAny)(ls_type))) || (ls_type == new Sybase.PowerBuilder.PBString("-")))
                            || (Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_type) == new Sybase.PowerBuilder.PBString("")))) {
                    ls_street_pattern = (ls_street_name + new Sybase.PowerBuilder.PBString("%"));
                }
                else {
                    ls_type = (Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_type, new Sybase.PowerBuilder.PBInt(1), new Sybase.PowerBuilder.PBInt(1)) + new Sybase.PowerBuilder.PBString("%"));
                    ls_street_pattern = (ls_street_name + new Sybase.PowerBuilder.PBString(" ") + ls_type);
                }
                // Quote doubling runs after the pattern is built, so the appended "%" is left
                // untouched.
                ls_street_pattern = (c__f_global_replace.f_global_replace(ls_street_pattern, new Sybase.PowerBuilder.PBString("'"), new Sybase.PowerBuilder.PBString("''")));
                ls_locality = (c__f_global_replace.f_global_replace(ls_locality, new Sybase.PowerBuilder.PBString("'"), new Sybase.PowerBuilder.PBString("''")));
                ls_sql_syntax = new Sybase.PowerBuilder.PBString("SELECT p.PropertyNumber as property_no FROM PR_Property p, PR_Suburb l, PR_Street s ");
                ls_sql_syntax = (ls_sql_syntax + new Sybase.PowerBuilder.PBString(" WHERE p.StreetID = s.StreetID and \tp.SuburbID = l.SuburbID  AND "));
                if ((li_house != new Sybase.PowerBuilder.PBInt(0))) {
                    // StreetNumber is text. House 12 matches an exact "12", a "/12" form, "12"
                    // followed by A to D, or either end of a hyphenated range ("12-" or "-12").
                    ls_sql_syntax = (ls_sql_syntax + new Sybase.PowerBuilder.PBString(" (p.StreetNumber = '") + Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(li_house))) + new Sybase.PowerBuilder.PBString("' or (p.StreetNumber like '%") + Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(li_house))) + new Sybase.PowerBuilder.PBString("%' and p.StreetNumber like '%/") + Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(li_house))) + new Sybase.PowerBuilder.PBString("%') or "));
                    ls_sql_syntax = (ls_sql_syntax + new Sybase.PowerBuilder.PBString(" (p.StreetNumber like '%") + Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(li_house))) + new Sybase.PowerBuilder.PBString("%' and p.StreetNumber like '%") + Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(li_house))) + new Sybase.PowerBuilder.PBString("[A-D]%') or "));
                    ls_sql_syntax = (ls_sql_syntax + new Sybase.PowerBuilder.PBString(" (p.StreetNumber like '%") + Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(li_house))) + new Sybase.PowerBuilder.PBString("%' and ((p.StreetNumber like '%") + Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(li_house))) + new Sybase.PowerBuilder.PBString("-%') or (p.StreetNumber like '%-") + Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(li_house))) + new Sybase.PowerBuilder.PBString("%')))) AND "));
                }
                ls_sql_syntax = (ls_sql_syntax + new Sybase.PowerBuilder.PBString("Upper(l.Name) like '") + ls_locality + new Sybase.PowerBuilder.PBString("' AND ") + new Sybase.PowerBuilder.PBString("s.Name like '") + ls_street_pattern + new Sybase.PowerBuilder.PBString("'"));
                ls_syntax = proptransobj.SyntaxFromSQL(ls_sql_syntax, new Sybase.PowerBuilder.PBString("Style(Type=Form)"), ref ls_errors);
                if ((Sybase.PowerBuilder.PBSystemFunctions.Len(ls_errors) > ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))) {
                    Sybase.PowerBuilder.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Property Integration Error"), ls_errors);
                }
                else {
                    ls_errors = new Sybase.PowerBuilder.PBString("");
                    lds_prop = ((Sybase.PowerBuilder.PBDataStore)(this.CreateInstance(typeof(Sybase.PowerBuilder.PBDataStore))));
                    lds_prop.Create(ls_syntax, ref ls_errors);
                    if ((Sybase.PowerBuilder.PBSystemFunctions.Len(ls_errors) > ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))) {
                        Sybase.PowerBuilder.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Property Integration Error"), ls_errors);
                    }
                }
                lds_prop.SetTransObject(proptransobj);
                ll_num_rows = lds_prop.Retrieve();
                if ((ll_num_rows == new Sybase.PowerBuilder.PBInt(1))) {
                    // The property number is read as text from column 1. With zero rows,
                    // ls_street_temp stays empty, so s_ass_id is empty.
                    ls_street_temp = (lds_prop.GetItemString(new Sybase.PowerBuilder.PBInt(1), new Sybase.PowerBuilder.PBInt(1)));
                }
                else if ((ll_num_rows > new Sybase.PowerBuilder.PBInt(1))) {
                    ls_street_temp = (lds_prop.GetItemString(new Sybase.PowerBuilder.PBInt(1), new Sybase.PowerBuilder.PBInt(1)));
                }
                lstr_prop_search.s_ass_int_id = (Sybase.PowerBuilder.PBSystemFunctions.Long(((Sybase.PowerBuilder.PBAny)(ls_street_temp))));
                lstr_prop_search.s_count = lds_prop.RowCount();
                lstr_prop_search.s_ass_id = ls_street_temp;
            }
            else if ((a_prop_sys == new Sybase.PowerBuilder.PBString("L"))) {
                // Locality is a case-insensitive prefix match. The street pattern is always the
                // name plus "%", and the type is checked on its own against StreetType.
                ls_locality = (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_locality_name) + new Sybase.PowerBuilder.PBString("%"));
                if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(((Sybase.PowerBuilder.PBAny)(li_house))))) {
                    li_house = new Sybase.PowerBuilder.PBInt(0);
                }
                if (((Sybase.PowerBuilder.PBSystemFunctions.IsNull(((Sybase.PowerBuilder.PBAny)(ls_type))) || (ls_type == new Sybase.PowerBuilder.PBString("-")))
                            || (Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_type) == new Sybase.PowerBuilder.PBString("")))) {
                    ls_street_pattern = (ls_street_name + new Sybase.PowerBuilder.PBString("%"));
                    // A missing type becomes "%", so the t.Type test accepts any type.
                    ls_type = new Sybase.PowerBuilder.PBString("%");
                }
                else {
                    ls_type = (Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_type, new Sybase.PowerBuilder.PBInt(1), new Sybase.PowerBuilder.PBInt(1)) + new Sybase.PowerBuilder.PBString("%"));
                    ls_street_pattern = (ls_street_name + new Sybase.PowerBuilder.PBString("%"));
                }
                ls_street_pattern = (c__f_global_replace.f_global_replace(ls_street_pattern, new Sybase.PowerBuilder.PBString("'"), new Sybase.PowerBuilder.PBString("''")));
                ls_locality = (c__f_global_replace.f_global_replace(ls_locality, new Sybase.PowerBuilder.PBString("'"), new Sybase.PowerBuilder.PBString("''")));
                ls_type = (c__f_global_replace.f_global_replace(ls_type, new Sybase.PowerBuilder.PBString("'"), new Sybase.PowerBuilder.PBString("''")));
                ls_sql_syntax = new Sybase.PowerBuilder.PBString("SELECT p.Property as property_no FROM propertys p, Localities l, Streets s, StreetType t ");
                ls_sql_syntax = (ls_sql_syntax + new Sybase.PowerBuilder.PBString(" WHERE p.StreetID = s.ID and \ts.type = t.id and s.locality = l.ID  AND"));
                if ((li_house != new Sybase.PowerBuilder.PBInt(0))) {
                    // With a house number, a property matches when either Streetnofrom or
                    // Streetnoto equals it as text. A number that falls between the two bounds is
                    // not matched.
                    ls_sql_syntax = (ls_sql_syntax + new Sybase.PowerBuilder.PBString(" ((p.Streetnofrom = '") + Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(li_house))) + new Sybase.PowerBuilder.PBString("' ) OR (p.Streetnoto = '") + Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(li_house))) + new Sybase.PowerBuilder.PBString("') ) AND "));
                }
                else {
                    // With no house number, only properties where both street-number columns are
                    // null are returned.
                    ls_sql_syntax = (ls_sql_syntax + new Sybase.PowerBuilder.PBString(" (p.Streetnofrom is null and p.streetnoto is null ) AND "));
                }
                // All three text values were quote-doubled above because they are built directly
                // into this SQL text.
                ls_sql_syntax = (ls_sql_syntax + new Sybase.PowerBuilder.PBString("Upper(l.Locality) like '") + ls_locality + new Sybase.PowerBuilder.PBString("' AND ") + new Sybase.PowerBuilder.PBString("s.Name like '") + ls_street_pattern + new Sybase.PowerBuilder.PBString("' AND t.Type like '") + ls_type + new Sybase.PowerBuilder.PBString("'"));
                ls_syntax = proptransobj.SyntaxFromSQL(ls_sql_syntax, new Sybase.PowerBuilder.PBString("Style(Type=Form)"), ref ls_errors);
                if ((Sybase.PowerBuilder.PBSystemFunctions.Len(ls_errors) > ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))) {
                    Sybase.PowerBuilder.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Property Integration Error"), ls_errors);
                }
                else {
                    ls_errors = new Sybase.PowerBuilder.PBString("");
                    lds_prop = ((Sybase.PowerBuilder.PBDataStore)(this.CreateInstance(typeof(Sybase.PowerBuilder.PBDataStore))));
                    lds_prop.Create(ls_syntax, ref ls_errors);
                    if ((Sybase.PowerBuilder.PBSystemFunctions.Len(ls_errors) > ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))) {
                        Sybase.PowerBuilder.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Property Integration Error"), ls_errors);
                    }
                }
                lds_prop.SetTransObject(proptransobj);
                ll_num_rows = lds_prop.Retrieve();
                if ((ll_num_rows == new Sybase.PowerBuilder.PBInt(1))) {
                    ll_pk_property = (Sybase.PowerBuilder.PBLong)lds_prop.GetItemNumber(new Sybase.PowerBuilder.PBInt(1), new Sybase.PowerBuilder.PBInt(1));
                }
                else if ((ll_num_rows > new Sybase.PowerBuilder.PBInt(1))) {
                    ll_pk_property = (Sybase.PowerBuilder.PBLong)lds_prop.GetItemNumber(new Sybase.PowerBuilder.PBInt(1), new Sybase.PowerBuilder.PBInt(1));
                }
                lstr_prop_search.s_ass_int_id = ll_pk_property;
                lstr_prop_search.s_count = lds_prop.RowCount();
                lstr_prop_search.s_ass_id = (Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(ll_pk_property))));
            }
            else if ((a_prop_sys == new Sybase.PowerBuilder.PBString("X"))) {
                // Street pattern is the name plus "%", or the name, a space, the type initial and
                // "%", as in the P branch.
                if (((Sybase.PowerBuilder.PBSystemFunctions.IsNull(((Sybase.PowerBuilder.PBAny)(ls_type))) || (ls_type == new Sybase.PowerBuilder.PBString("-")))
                            || (Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_type) == new Sybase.PowerBuilder.PBString("")))) {
                    ls_street_temp = (ls_street_name + new Sybase.PowerBuilder.PBString("%"));
                }
                else {
                    ls_street_temp = (ls_street_name + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_type, new Sybase.PowerBuilder.PBInt(1), new Sybase.PowerBuilder.PBInt(1)) + new Sybase.PowerBuilder.PBString("%"));
                }
                ls_locality = (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_locality_name));
                lds_prop = ((Sybase.PowerBuilder.PBDataStore)(this.CreateInstance(typeof(Sybase.PowerBuilder.PBDataStore))));
                lds_prop.DataObject = (new Sybase.PowerBuilder.PBString("d_rs_magiq_prop_list"));
                lds_prop.SetTransObject(proptransobj);
                ll_num_rows = lds_prop.Retrieve(((Sybase.PowerBuilder.PBAny)(li_house)), new Sybase.PowerBuilder.PBAny[] {
                            ((Sybase.PowerBuilder.PBAny)(ls_street_temp)),
                            ((Sybase.PowerBuilder.PBAny)(ls_locality))});
                if ((ll_num_rows == new Sybase.PowerBuilder.PBInt(1))) {
                    // assessment_id is read as a string and converted with Long, so both result
                    // ids come from that number.
                    ll_pk_property = (Sybase.PowerBuilder.PBSystemFunctions.Long(((Sybase.PowerBuilder.PBAny)(lds_prop.GetItemString(new Sybase.PowerBuilder.PBInt(1), (new Sybase.PowerBuilder.PBString("assessment_id")))))));
                }
                else if ((ll_num_rows > new Sybase.PowerBuilder.PBInt(1))) {
                    ll_pk_property = (Sybase.PowerBuilder.PBSystemFunctions.Long(((Sybase.PowerBuilder.PBAny)(lds_prop.GetItemString(new Sybase.PowerBuilder.PBInt(1), (new Sybase.PowerBuilder.PBString("assessment_id")))))));
                }
                lstr_prop_search.s_ass_int_id = ll_pk_property;
                lstr_prop_search.s_count = lds_prop.RowCount();
                lstr_prop_search.s_ass_id = (Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(ll_pk_property))));
            }
            else {
                // Codes that match no branch return the initial values of the id, count and text.
                lstr_prop_search.s_ass_int_id = ll_ass_int_id;
                lstr_prop_search.s_count = ll_count;
                lstr_prop_search.s_ass_id = ls_ass_id;
            }
        }
        // Releases proptransobj on every path that reaches the end, including when no connection
        // was attempted. The IsValid check covers a transaction object that does not exist.
        if (Sybase.PowerBuilder.PBSystemFunctions.IsValid(proptransobj)) {
            Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, proptransobj);
        }
        return lstr_prop_search;
    }
}
