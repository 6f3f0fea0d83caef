/*
 * Searches property-system names for the current search string and appends one result entry per
 * matching name to ist_search_list.search_dets. It does nothing unless istr_property_sys is "P".
 * It first collects matching name_ctr values from nucname through a cursor, using an exact
 * case-insensitive match when ib_match is true and a contains-style LIKE match otherwise, stopping
 * once il_limit is passed. It then reads each collected id's name and phone columns, builds a
 * display description from title, given names and surname, and appends it. The result list is
 * shared instance state, so entries from earlier calls stay in place and new ones go after them.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_search : PBNonVisualObject
{
     [PBFunction("of_get_rap_company", PBModifier.Private, "")]
    public virtual void of_get_rap_company()
    {
        PBLong ll_SQLCode = PBLong.DefaultValue;
        PBLong ll_row = PBLong.DefaultValue;
        PBLong ll_row_count = PBLong.DefaultValue;
        PBLong ll_upper = PBLong.DefaultValue;
        PBLong ll_value = PBLong.DefaultValue;
        // Holds the matched name_ctr values in fetch order from index 1; it is filled by the
        // cursor loop and then walked by the detail loop.
        PBUnboundedLongArray lla_name_id = new PBUnboundedLongArray();
        PBLong ll_key_id = PBLong.DefaultValue;
        PBString lstr_search_object = PBString.DefaultValue;
        PBString lstr_search_text = PBString.DefaultValue;
        PBString lstr_description = PBString.DefaultValue;
        PBString lstr_work_phone = PBString.DefaultValue;
        PBString lstr_full_name = PBString.DefaultValue;
        PBString lstr_name2 = PBString.DefaultValue;
        PBString lstr_title = PBString.DefaultValue;
        PBString lstr_surname = PBString.DefaultValue;
        PBString lstr_given_names = PBString.DefaultValue;
        PBString lstr_home_phone = PBString.DefaultValue;
        PBString lstr_mobile_phone = PBString.DefaultValue;
        PBString lstr_search_value = PBString.DefaultValue;
        // This one instance is refilled on every pass of the detail loop and stored through
        // PBClone each time.
        c__search_details lstr_search_details = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
        DBCursor my_cursor = null;
        DBCursor l_cursor = null;
        // Only the property system, flagged by "P", is searched; any other value returns before a
        // query runs or the list is touched.
        if ((bool)(istr_property_sys != new PBString("P")))
        {
            return;
        }
        lstr_search_object = new PBString("Property&Rating Name");
        lstr_search_text = istr_search_string;
        lstr_search_value = istr_search_string;
        // When ib_match is true the name must equal the search string, ignoring case; otherwise
        // the string is wrapped in % for a substring search.
        if ((bool)(ib_match == new PBBoolean(true)))
        {
            lstr_search_value = lstr_search_text;
            PBString __DBVAR__NAME = lstr_search_value;
            my_cursor = new DBCursor("__DBVARPrefix_c10", new string[] {
                "   select name_ctr " + 
                "   from nucname " + 
                "   where upper (name)" + 
                "= upper (", ")   "
            }, new IPBValue[] {
                __DBVAR__NAME
            }, proptransobj);
            if ((object)my_cursor == null)
            {
                my_cursor = new DBCursor("__DBVARPrefix_c10", new string[] {
                    "   select name_ctr " + 
                    "   from nucname " + 
                    "   where upper (name)" + 
                    "= upper (", ")   "
                }, new IPBValue[] {
                    __DBVAR__NAME
                }, proptransobj);
            }
            PBSQL.Open(PBSession.CurrentSession.rtthis, my_cursor);
            ll_row = (PBLong)new PBInt(0);
            ll_SQLCode = (PBLong)new PBInt(0);
            // The loop runs while the last fetch returned SQLCode 0, so it ends at end of data
            // (100), on an error (-1), or when the limit check below forces the code to 1.
            while ((bool)(ll_SQLCode == (PBLong)new PBInt(0)))
            {
                IPBValue [] la_match_fetch = new IPBValue[1];
                la_match_fetch[0] = ll_value;
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, my_cursor, new DBStatement(new DBOutputVarInfo[] {
                    new DBOutputVarInfo(false)
                }, DBFetchDirection.Next), new PBDataType[] {
                    PBDataType.Long
                }, la_match_fetch);
                ll_value = (PBLong)la_match_fetch[0];
                ll_SQLCode = proptransobj.SQLCode;
                if ((bool)(ll_SQLCode == (PBLong)new PBInt(0)))
                {
                    ll_row = ll_row + (PBLong)new PBInt(1);
                    // The row that crosses the limit is still stored before the loop ends; with
                    // il_limit 50, the 51st id is added and then fetching stops, so at most
                    // il_limit + 1 ids are kept.
                    if ((bool)(ll_row > il_limit))
                    {
                        ll_SQLCode = (PBLong)new PBInt(1);
                    }
                    // Extend grows the array to ll_row elements, so each fetched id lands at the
                    // next 1-based index.
                    lla_name_id[lla_name_id.Extend((int)ll_row)] = ll_value;
                }
            }
            // The cursor is closed after the loop whether it ended at end of data, on an error or
            // at the limit.
            PBSQL.Close(PBSession.CurrentSession.rtthis, my_cursor);
        }
        else
        {
            // For a search string "AB" the bound value becomes "%AB%", and LIKE on the upper-cased
            // name matches any name containing it, ignoring case.
            lstr_search_value = new PBString("%") + lstr_search_value + new PBString("%");
            PBString __DBVAR__NAME2 = lstr_search_value;
            l_cursor = new DBCursor("__DBVARPrefix_c9", new string[] {
                "   select name_ctr " + 
                "   from nucname " + 
                "   where upper (name)" + 
                "like upper (", ")   "
            }, new IPBValue[] {
                __DBVAR__NAME2
            }, proptransobj);
            if ((object)l_cursor == null)
            {
                l_cursor = new DBCursor("__DBVARPrefix_c9", new string[] {
                    "   select name_ctr " + 
                    "   from nucname " + 
                    "   where upper (name)" + 
                    "like upper (", ")   "
                }, new IPBValue[] {
                    __DBVAR__NAME2
                }, proptransobj);
            }
            PBSQL.Open(PBSession.CurrentSession.rtthis, l_cursor);
            ll_row = (PBLong)new PBInt(0);
            ll_SQLCode = (PBLong)new PBInt(0);
            while ((bool)(ll_SQLCode == (PBLong)new PBInt(0)))
            {
                IPBValue [] la_like_fetch = new IPBValue[1];
                la_like_fetch[0] = ll_value;
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, l_cursor, new DBStatement(new DBOutputVarInfo[] {
                    new DBOutputVarInfo(false)
                }, DBFetchDirection.Next), new PBDataType[] {
                    PBDataType.Long
                }, la_like_fetch);
                ll_value = (PBLong)la_like_fetch[0];
                ll_SQLCode = proptransobj.SQLCode;
                if ((bool)(ll_SQLCode == (PBLong)new PBInt(0)))
                {
                    ll_row = ll_row + (PBLong)new PBInt(1);
                    // Same limit rule as the exact-match branch: the id that takes ll_row past
                    // il_limit is kept, then fetching stops.
                    if ((bool)(ll_row > il_limit))
                    {
                        ll_SQLCode = (PBLong)new PBInt(1);
                    }
                    lla_name_id[lla_name_id.Extend((int)ll_row)] = ll_value;
                }
            }
            PBSQL.Close(PBSession.CurrentSession.rtthis, l_cursor);
        }
        // ll_upper is the number of ids collected; with no matches it is 0 and the detail loop is
        // skipped, so nothing is appended.
        ll_upper = PBSystemFunctions.UpperBound(lla_name_id);
        ll_row = (PBLong)new PBInt(0);
        while ((bool)(ll_row < ll_upper))
        {
            ll_row = ll_row + (PBLong)new PBInt(1);
            // ll_key_id is the nucname name_ctr, used as the key for both lookups below and as the
            // entry's key_id.
            ll_key_id = (PBLong)lla_name_id[ll_row];
            IPBValue [] la_name_id = new IPBValue[1];
            la_name_id[0] = ll_SQLCode;
            // This lookup on sr_new_name runs on the application's sqlca transaction, while every
            // nucname query uses proptransobj.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                "select name_id " + 
                "    from sr_new_name " + 
                "   where name_ctr = ", "    "
            }, new IPBValue[] {
                ll_key_id
            }), new DBOutputVarInfo[] {
                new DBOutputVarInfo(false)
            }), new IPBValue[] {
                ll_key_id
            }, la_name_id, new PBDataType[] {
                PBDataType.Long
            }, c__traveller.GetCurrentApplication().sqlca);
            ll_SQLCode = (PBLong)la_name_id[0];
            ll_SQLCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            IPBValue [] la_name_details = new IPBValue[7];
            la_name_details[0] = lstr_surname;
            la_name_details[1] = lstr_given_names;
            la_name_details[2] = lstr_title;
            la_name_details[3] = lstr_home_phone;
            la_name_details[4] = lstr_work_phone;
            la_name_details[5] = lstr_mobile_phone;
            la_name_details[6] = lstr_name2;
            // The name column is selected twice, filling both lstr_surname and lstr_name2 from the
            // same row.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                "select name,given_names,title_desc,home_phone,work_phone,mobile_phone,name " + 
                "    from nucname " + 
                "   where name_ctr = ", "    "
            }, new IPBValue[] {
                ll_key_id
            }), new DBOutputVarInfo[] {
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false)
            }), new IPBValue[] {
                ll_key_id
            }, la_name_details, new PBDataType[] {
                PBDataType.String,
                PBDataType.String,
                PBDataType.String,
                PBDataType.String,
                PBDataType.String,
                PBDataType.String,
                PBDataType.String
            }, proptransobj);
            lstr_surname = (PBString)la_name_details[0];
            lstr_given_names = (PBString)la_name_details[1];
            lstr_title = (PBString)la_name_details[2];
            lstr_home_phone = (PBString)la_name_details[3];
            lstr_work_phone = (PBString)la_name_details[4];
            lstr_mobile_phone = (PBString)la_name_details[5];
            lstr_name2 = (PBString)la_name_details[6];
            ll_SQLCode = proptransobj.SQLCode;
            // Any non-zero code from the detail select ends the whole method; entries appended for
            // earlier ids stay in the list and later ids are not processed.
            if ((bool)(ll_SQLCode != (PBLong)new PBInt(0)))
            {
                return;
            }
            // Null columns are turned into empty strings so the concatenation below yields text
            // instead of null.
            if ((bool)PBSystemFunctions.IsNull(lstr_surname))
            {
                lstr_surname = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull(lstr_given_names))
            {
                lstr_given_names = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull(lstr_title))
            {
                lstr_title = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull(lstr_home_phone))
            {
                lstr_home_phone = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull(lstr_work_phone))
            {
                lstr_work_phone = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull(lstr_mobile_phone))
            {
                lstr_mobile_phone = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull(lstr_name2))
            {
                lstr_name2 = new PBString("");
            }
            // key_id holds the numeric name_ctr as a string, and result_type is the fixed
            // search-object label set before the queries.
            lstr_search_details.key_id = PBSystemFunctions.String(ll_key_id);
            lstr_search_details.result_type = lstr_search_object;
            lstr_description = new PBString("");
            // Blank parts leave extra spaces, and only the outer ones are trimmed: with an empty
            // title, given names "A" and surname "B", " A B" becomes "A B".
            lstr_full_name = PBSystemFunctions.Trim(lstr_title + new PBString(" ") + lstr_given_names + new PBString(" ") + lstr_surname);
            lstr_description = lstr_description + lstr_full_name;
            // ll_SQLCode is reused here to hold the description length, not a database status.
            ll_SQLCode = PBSystemFunctions.Len(lstr_description);
            if ((bool)(ll_SQLCode > (PBLong)new PBInt(100)))
            {
                // Descriptions longer than 100 characters are cut to their first 100; Mid counts
                // from position 1.
                lstr_description = PBSystemFunctions.Mid(lstr_description, (PBLong)new PBInt(1), (PBLong)new PBInt(100));
            }
            lstr_search_details.description = lstr_description;
            // The new entry goes one past the current upper bound; with 3 existing entries it is
            // stored at index 4, so earlier results are kept.
            ll_row_count = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
            ll_row_count = ll_row_count + (PBLong)new PBInt(1);
            ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)ll_row_count)] = (c__search_details)PBSystemFunctions.PBClone((c__search_details)lstr_search_details);
        }
    }
}
