/*
 * Finds people in the nucname table whose name matches the instance's search string and appends
 * each one as a search-details entry to ist_search_list.search_dets, but only when
 * istr_property_sys is "P". When ib_match is set, a cursor compares the search string exactly and
 * case-insensitively against both "name given_names" and "given_names name". Otherwise spaces
 * become wildcards in a LIKE pattern. Matching name_ctr values are first gathered into a local
 * array, stopping one row past il_limit, and the cursor is closed before any other query runs.
 * Each gathered counter is then looked up in sr_new_name through the application's sqlca, and only
 * those whose lookup gives a nonzero SQLCode have their details read from nucname through
 * proptransobj, formatted, and cloned into the shared list.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using PBNumerics = Sybase.PowerBuilder.Numerics;
public partial class c__nvo_search : Sybase.PowerBuilder.PBNonVisualObject 
{
    /// <summary>
    /// Returns nothing: results are appended to ist_search_list.search_dets, so entries already in
    /// that list are kept and new ones follow them. If a nucname detail select fails partway, the
    /// method returns at once, and the entries appended before the failure stay in the list.
    /// </summary>
    [PBFunctionAttribute("of_get_rap_names", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.function)]
    public virtual void of_get_rap_names()
    {
        // li_rtn is reused for several jobs: the fetch status that drives both cursor loops, a
        // forced stop flag once il_limit is passed, the SQLCode of each lookup, and finally the
        // description length.
        Sybase.PowerBuilder.PBLong li_rtn = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong li_output_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong li_ctr = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong li_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong li_upper = Sybase.PowerBuilder.PBLong.DefaultValue;
        // Holds the name_ctr values from whichever cursor ran, at positions 1 to li_output_cnt, so
        // the detail queries run only after the cursor is closed.
        Sybase.PowerBuilder.PBUnboundedLongArray lla_ctr_results = new Sybase.PowerBuilder.PBUnboundedLongArray();
        Sybase.PowerBuilder.PBLong ll_ctr = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_dets_upper = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBString ls_type = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_part1 = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_part2 = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_search_string = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_like_string = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_given_names = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_title_desc = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_home_phone = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_work_phone = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_mobile_phone = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_name_copy = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_description = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_msg = Sybase.PowerBuilder.PBString.DefaultValue;
        // A single instance is filled again for every result; each entry added to the list is a
        // clone of it, so the next pass does not change entries already stored.
        @c__search_details lstr_search_details = (@c__search_details)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(@c__search_details));
        Sybase.PowerBuilder.DB.DBCursor _c6_cur_string_match = null;
        Sybase.PowerBuilder.DB.DBCursor _c7_cur = null;
        #region Code

        // Any other value of istr_property_sys ends the search here and adds nothing to the list.
        if ((bool)(istr_property_sys != new Sybase.PowerBuilder.PBString("P")))
        {
            return;
        }

        // Every entry this method adds carries this same result_type.
        ls_type = new Sybase.PowerBuilder.PBString("Property&Rating Name");

        ls_part1 = Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_part1);
        ls_part2 = Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_part2);
        if ((bool)(ls_part2 == new Sybase.PowerBuilder.PBString("")))
        {
            ls_part2 = ls_part1;
        }

        ls_part1 += new Sybase.PowerBuilder.PBString("%");
        ls_part2 += new Sybase.PowerBuilder.PBString("%");

        // Works on a local copy, so the quote stripping below never reassigns istr_search_string.
        ls_search_string = istr_search_string;

        Sybase.PowerBuilder.IPBValue[] lv_fetched;
        Sybase.PowerBuilder.IPBValue[] lv_select_out;

        if ((bool)(ib_match == new Sybase.PowerBuilder.PBBoolean(true)))
        {
            // Removes the first apostrophe anywhere in the string, not only at position 1. For
            // example, "'smith john'" becomes "smith john'", and "o'brien" becomes "obrien".
            li_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_search_string, new Sybase.PowerBuilder.PBString("'"), (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1));
            if ((bool)(li_pos > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
            {
                //To prevent too many characters being removed off a wildcard search
                ls_search_string = Sybase.PowerBuilder.PBSystemFunctions.Trim(Sybase.PowerBuilder.PBSystemFunctions.Replace(ls_search_string, li_pos, (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1), new Sybase.PowerBuilder.PBString("")));
            }
            // The search starts at Len minus 1, so only an apostrophe in one of the last two
            // positions is removed. For example, "smith john'" has length 11, the search starts at
            // 10, finds the quote at 11, and the result is "smith john".
            li_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_search_string, new Sybase.PowerBuilder.PBString("'"), Sybase.PowerBuilder.PBSystemFunctions.Len(ls_search_string) - (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1));
            if ((bool)(li_pos > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
            {
                ls_search_string = Sybase.PowerBuilder.PBSystemFunctions.Trim(Sybase.PowerBuilder.PBSystemFunctions.Replace(ls_search_string, li_pos, (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1), new Sybase.PowerBuilder.PBString("")));
            }

            //Don't use full text matching
            _c6_cur_string_match = new Sybase.PowerBuilder.DB.DBCursor(
                "__DBVARPrefix_c10",
                new string[]
                {
                    "   select name_ctr    from nucname    where (upper (name + ' ' + given_names)= upper (",
                    "))or (upper (given_names + ' ' + name)= upper (",
                    "))   "
                },
                new Sybase.PowerBuilder.IPBValue[]
                {
                    ls_search_string,
                    ls_search_string
                },
                proptransobj);
            // The two copies of ls_search_string are bound between the SQL fragments, so both name
            // orders are compared against the same value.
            Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, _c6_cur_string_match);
            li_output_cnt = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
            li_rtn = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
            // SQLCode 0 means a row was fetched, 100 means there are no more rows, and a negative
            // value means an error. Any nonzero value ends the loop.
            while ((bool)(li_rtn == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
            {
                lv_fetched = new Sybase.PowerBuilder.IPBValue[] { li_ctr };
                Sybase.PowerBuilder.DB.PBSQL.Fetch(
                    Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                    (Sybase.PowerBuilder.DB.DBDeclaration)_c6_cur_string_match,
                    new Sybase.PowerBuilder.DB.DBStatement(
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) },
                        Sybase.PowerBuilder.DB.DBFetchDirection.Next),
                    new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.Long },
                    lv_fetched);
                li_ctr = (Sybase.PowerBuilder.PBLong)(object)lv_fetched[0];
                li_rtn = proptransobj.SQLCode;

                if ((bool)(li_rtn == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
                {
                    li_output_cnt += (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
                    // The row that passes il_limit is still stored before the loop stops, so up to
                    // il_limit plus one counters are collected. For example, with il_limit 50, the
                    // 51st row sets li_rtn to 1 and is kept as entry 51.
                    if ((bool)(li_output_cnt > il_limit))
                    {
                        li_rtn = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
                    }
                    ((Sybase.PowerBuilder.PBArray)lla_ctr_results)[((Sybase.PowerBuilder.PBUnboundedArray)lla_ctr_results).Extend((int)li_output_cnt)] = li_ctr;
                }
            }
            // The cursor must be closed before the per-counter selects below run on proptransobj.
            Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)_c6_cur_string_match);
        }
        else
        {
            // Every space becomes a wildcard, and the whole string is then wrapped in wildcards.
            // For example, "john smith" becomes "%john%smith%", which matches either name order
            // and any text between or around the words.
            ls_like_string = c__f_global_replace.f_global_replace(ls_search_string, new Sybase.PowerBuilder.PBString(" "), new Sybase.PowerBuilder.PBString("%"));
            ls_like_string = new Sybase.PowerBuilder.PBString("%") + ls_like_string + new Sybase.PowerBuilder.PBString("%");

            _c7_cur = new Sybase.PowerBuilder.DB.DBCursor(
                "__DBVARPrefix_c9",
                new string[]
                {
                    "   select name_ctr    from nucname    where (upper (name + ' ' + given_names)like upper (",
                    "))or (upper (given_names + ' ' + name)like upper (",
                    "))   "
                },
                new Sybase.PowerBuilder.IPBValue[]
                {
                    ls_like_string,
                    ls_like_string
                },
                proptransobj);
            Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, _c7_cur);
            li_output_cnt = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
            li_rtn = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
            // The same fetch, count and limit rules as in the exact-match loop apply here.
            while ((bool)(li_rtn == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
            {
                lv_fetched = new Sybase.PowerBuilder.IPBValue[] { li_ctr };
                Sybase.PowerBuilder.DB.PBSQL.Fetch(
                    Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                    (Sybase.PowerBuilder.DB.DBDeclaration)_c7_cur,
                    new Sybase.PowerBuilder.DB.DBStatement(
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) },
                        Sybase.PowerBuilder.DB.DBFetchDirection.Next),
                    new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.Long },
                    lv_fetched);
                li_ctr = (Sybase.PowerBuilder.PBLong)(object)lv_fetched[0];
                li_rtn = proptransobj.SQLCode;

                if ((bool)(li_rtn == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
                {
                    li_output_cnt += (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
                    if ((bool)(li_output_cnt > il_limit))
                    {
                        li_rtn = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
                    }
                    ((Sybase.PowerBuilder.PBArray)lla_ctr_results)[((Sybase.PowerBuilder.PBUnboundedArray)lla_ctr_results).Extend((int)li_output_cnt)] = li_ctr;
                }
            }
            Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)_c7_cur);
        }

        // UpperBound is 0 when no counter was collected, so the loop below does not run and
        // nothing is added.
        li_upper = Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)lla_ctr_results);
        li_output_cnt = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
        while ((bool)(li_output_cnt < li_upper))
        {
            li_output_cnt += (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
            ll_ctr = (Sybase.PowerBuilder.PBLong)(object)((Sybase.PowerBuilder.PBArray)lla_ctr_results)[li_output_cnt];

            // The fetched name_id value is not read back; only the SQLCode of this select decides
            // what happens next.
            lv_select_out = new Sybase.PowerBuilder.IPBValue[] { li_rtn };
            // This lookup goes through the application's sqlca, while the name queries use
            // proptransobj.
            Sybase.PowerBuilder.DB.PBSQL.Select(
                Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                new Sybase.PowerBuilder.DB.DBStatement(
                    new Sybase.PowerBuilder.DB.DBStatement(
                        new string[] { "select name_id     from sr_new_name    where name_ctr = ", "    " },
                        new Sybase.PowerBuilder.IPBValue[] { ll_ctr }),
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }),
                new Sybase.PowerBuilder.IPBValue[] { ll_ctr },
                lv_select_out,
                new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.Long },
                c__traveller.GetCurrentApplication().sqlca);
            li_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;

            // SQLCode 0 means a sr_new_name row exists for this counter, and the counter is
            // skipped. Any nonzero code, including 100 for no row or a negative error, lets the
            // counter through to the detail lookup.
            if (!(bool)(li_rtn == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
            {
                lv_select_out = new Sybase.PowerBuilder.IPBValue[]
                {
                    ls_name,
                    ls_given_names,
                    ls_title_desc,
                    ls_home_phone,
                    ls_work_phone,
                    ls_mobile_phone,
                    ls_name_copy
                };
                // Seven columns are read in the order of the output array below, with name
                // selected twice; the second copy lands in ls_name_copy.
                Sybase.PowerBuilder.DB.PBSQL.Select(
                    Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                    new Sybase.PowerBuilder.DB.DBStatement(
                        new Sybase.PowerBuilder.DB.DBStatement(
                            new string[] { "select name,given_names,title_desc,home_phone,work_phone,mobile_phone,name     from nucname    where name_ctr = ", "    " },
                            new Sybase.PowerBuilder.IPBValue[] { ll_ctr }),
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo[]
                        {
                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                        }),
                    new Sybase.PowerBuilder.IPBValue[] { ll_ctr },
                    lv_select_out,
                    new Sybase.PowerBuilder.PBDataType[]
                    {
                        Sybase.PowerBuilder.PBDataType.String,
                        Sybase.PowerBuilder.PBDataType.String,
                        Sybase.PowerBuilder.PBDataType.String,
                        Sybase.PowerBuilder.PBDataType.String,
                        Sybase.PowerBuilder.PBDataType.String,
                        Sybase.PowerBuilder.PBDataType.String,
                        Sybase.PowerBuilder.PBDataType.String
                    },
                    proptransobj);
                ls_name = (Sybase.PowerBuilder.PBString)(object)lv_select_out[0];
                ls_given_names = (Sybase.PowerBuilder.PBString)(object)lv_select_out[1];
                ls_title_desc = (Sybase.PowerBuilder.PBString)(object)lv_select_out[2];
                ls_home_phone = (Sybase.PowerBuilder.PBString)(object)lv_select_out[3];
                ls_work_phone = (Sybase.PowerBuilder.PBString)(object)lv_select_out[4];
                ls_mobile_phone = (Sybase.PowerBuilder.PBString)(object)lv_select_out[5];
                ls_name_copy = (Sybase.PowerBuilder.PBString)(object)lv_select_out[6];

                // A failed or empty detail select ends the whole method, so any later counters are
                // never processed.
                li_rtn = proptransobj.SQLCode;
                if ((bool)(li_rtn != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
                {
                    return;
                }

                // Nulls are turned into empty strings because concatenating a null would make the
                // whole description null.
                if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_name)) ls_name = new Sybase.PowerBuilder.PBString("");
                if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_given_names)) ls_given_names = new Sybase.PowerBuilder.PBString("");
                if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_title_desc)) ls_title_desc = new Sybase.PowerBuilder.PBString("");
                if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_home_phone)) ls_home_phone = new Sybase.PowerBuilder.PBString("");
                if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_work_phone)) ls_work_phone = new Sybase.PowerBuilder.PBString("");
                if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_mobile_phone)) ls_mobile_phone = new Sybase.PowerBuilder.PBString("");
                if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_name_copy)) ls_name_copy = new Sybase.PowerBuilder.PBString("");

                // The key is the nucname counter in text form, not the name_id from sr_new_name.
                lstr_search_details.key_id = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_ctr);
                lstr_search_details.result_type = ls_type;

                ls_description = new Sybase.PowerBuilder.PBString("");
                // Trim only removes spaces at the ends. For example, title "Mr", no given names
                // and name "Lee" give "Mr  Lee" with two inner spaces, while an empty title with
                // "Ann" and "Lee" gives "Ann Lee".
                ls_msg = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_title_desc + new Sybase.PowerBuilder.PBString(" ") + ls_given_names + new Sybase.PowerBuilder.PBString(" ") + ls_name);
                ls_description += ls_msg;

                li_rtn = Sybase.PowerBuilder.PBSystemFunctions.Len(ls_description);
                // Descriptions are capped at 100 characters. For example, a 130-character name
                // keeps characters 1 to 100.
                if ((bool)(li_rtn > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(100)))
                {
                    ls_description = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_description, (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1), (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(100));
                }
                lstr_search_details.description = ls_description;

                // Each new entry is placed one past the current upper bound, so entries from
                // earlier calls and earlier counters keep their positions.
                ll_dets_upper = Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)ist_search_list.search_dets);
                ll_dets_upper++;
                ((Sybase.PowerBuilder.PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)ll_dets_upper)] = (@c__search_details)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)lstr_search_details);
            }
        }
        #endregion
    }
}
