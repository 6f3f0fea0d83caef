/*
 * Searches property and rating addresses for the current search terms and appends one result entry
 * per matching address to ist_search_list.search_dets. of_get_rap_addrs builds a dynamic SQL query
 * from istr_part1 and istr_part2. It opens a cursor on proptransobj, collects the matching
 * address_ctr keys into a local array, and then loads each address's house, street and locality
 * details with single-row selects. Addresses whose property_no is present in sr_new_address
 * (queried through sqlca) are skipped. of_sql_quote escapes the user text embedded in the dynamic
 * SQL.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using System;

public partial class c__nvo_search : PBNonVisualObject
{
    [PBFunctionAttribute("of_get_rap_addrs", PBModifier.Public, PBFunctionType.function)]
    public virtual void of_get_rap_addrs()
    {
        PBLong ll_sqlcode = PBLong.DefaultValue;
        PBLong ll_address_ctr = PBLong.DefaultValue;
        PBLong ll_fetch_ctr = PBLong.DefaultValue;
        PBLong ll_tempno = PBLong.DefaultValue;
        PBLong ll_count = PBLong.DefaultValue;
        PBUnboundedLongArray lla_st_list = new PBUnboundedLongArray();
        PBLong ll_hno = PBLong.DefaultValue;
        PBLong ll_house_no = PBLong.DefaultValue;
        PBLong ll_property_no = PBLong.DefaultValue;
        PBLong ll_locality_ctr = PBLong.DefaultValue;
        PBLong ll_street_no = PBLong.DefaultValue;
        PBLong ll_house_no_to = PBLong.DefaultValue;
        PBLong ll_unit_no = PBLong.DefaultValue;
        PBLong ll_upper = PBLong.DefaultValue;
        PBString ls_temp = PBString.DefaultValue;
        PBString ls_type = PBString.DefaultValue;
        PBString ls_temp_type = PBString.DefaultValue;
        PBString ls_number = PBString.DefaultValue;
        PBString ls_street = PBString.DefaultValue;
        PBString ls_sql = PBString.DefaultValue;
        PBString ls_property_no = PBString.DefaultValue;
        PBString ls_temp_house = PBString.DefaultValue;
        PBString ls_pro_suffix = PBString.DefaultValue;
        PBString ls_stname = PBString.DefaultValue;
        PBString ls_loccity = PBString.DefaultValue;
        PBString ls_locality = PBString.DefaultValue;
        PBString ls_postcode = PBString.DefaultValue;
        c__search_details lstr_search_details = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
        DBCursor cur_sts_rap = null;

        // The whole search runs only when istr_property_sys is "P"; otherwise nothing is added to
        // the result list.
        if ((bool)(istr_property_sys != new PBString("P")))
        {
            return;
        }
        ls_type = new PBString("Property&Rating Address");
        ls_number = PBSystemFunctions.Trim(istr_part1);
        ls_street = PBSystemFunctions.Trim(istr_part2);
        // ll_hno is only used in the numeric branch below, where ls_number is known to convert
        // cleanly; for example, istr_part1 " 12 " trims to "12" and becomes 12.
        ll_hno = PBSystemFunctions.Long((PBAny)ls_number);
        // Every branch joins nucaddress to nucstreet and keeps only rows with property_no > 0; the
        // branches differ only in how the street name or house number is matched.
        ls_sql = new PBString("Select nucaddress.address_ctr from nucaddress, nucstreet where (");
        if ((bool)PBSystemFunctions.IsNumber(ls_number))
        {
            // For a numeric first part the house number must match exactly; for example, "12" plus
            // street "Main" yields "house_no = 12  and nucstreet.street_name like '%Main%'". An
            // empty street part leaves only the house number condition.
            ls_sql = ls_sql + new PBString("nucaddress.street_no = nucstreet.street_no and nucaddress.property_no > 0 and nucaddress.house_no = ") + PBSystemFunctions.String((PBAny)ll_hno) + new PBString(" ");
            if ((bool)(ls_street != new PBString("")))
            {
                ls_sql = ls_sql + new PBString(" and nucstreet.street_name like '%") + of_sql_quote(ls_street) + new PBString("%'");
            }
        }
        else if ((bool)(ib_match == new PBBoolean(true)))
        {
            // The space is inserted only when both parts are non-empty: "Old" and "Mill Rd" give
            // "Old Mill Rd", while "" and "Mill Rd" give "Mill Rd".
            if ((bool)(ls_number != new PBString("") & ls_street != new PBString("")))
            {
                ls_temp = ls_number + new PBString(" ") + ls_street;
            }
            else
            {
                ls_temp = ls_number + ls_street;
            }
            ls_sql = ls_sql + new PBString("nucaddress.street_no = nucstreet.street_no and nucaddress.property_no > 0 and nucstreet.street_name = '") + of_sql_quote(ls_temp) + new PBString("'");
        }
        else
        {
            // In this partial-match branch only the first part is searched; for "Mill" it produces
            // street_name like '%Mill%', and istr_part2 is not used.
            ls_sql = ls_sql + new PBString("nucaddress.street_no = nucstreet.street_no and nucaddress.property_no > 0 and nucstreet.street_name like '%") + of_sql_quote(ls_number) + new PBString("%'");
        }
        ls_sql = ls_sql + new PBString(")");
        cur_sts_rap = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
        // The statement is prepared against proptransobj through the application's sqlsa area, so
        // the cursor below runs on that transaction, not on sqlca.
        PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, proptransobj);
        if (cur_sts_rap == null)
        {
            cur_sts_rap = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
        }
        PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_sts_rap, new DBStatement("__DBVARPrefix_lc_mycursor"), null);
        ll_tempno = (PBLong)new PBInt(0);
        ll_sqlcode = (PBLong)new PBInt(0);
        // Fetching continues while SQLCode is 0; PowerBuilder sets 100 when rows run out and a
        // negative value on error, and either ends the loop.
        while ((bool)(ll_sqlcode == (PBLong)new PBInt(0)))
        {
            IPBValue[] pvals = new IPBValue[] { ll_fetch_ctr };
            DBStatement dBStatement = new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next);
            PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_sts_rap, dBStatement, new PBDataType[] { DBContext.LookupDataTypeByCSharpType(typeof(PBLong)) }, pvals); ll_fetch_ctr = (PBLong)pvals[0];
            ll_sqlcode = proptransobj.SQLCode;
            if ((bool)(ll_sqlcode == (PBLong)new PBInt(0)))
            {
                ll_tempno = ll_tempno + (PBLong)new PBInt(1);
                // Forcing ll_sqlcode to 1 ends the loop once more than il_limit rows have been
                // counted; the row that crossed the limit is still stored by the next line.
                if ((bool)(ll_tempno > il_limit))
                {
                    ll_sqlcode = (PBLong)new PBInt(1);
                }
                ((PBArray)lla_st_list)[((PBUnboundedArray)lla_st_list).Extend((int)ll_tempno)] = ll_fetch_ctr;
            }
        }
        PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_sts_rap);
        // An empty result gives an upper bound of 0, so the detail loop below does not run and
        // nothing is added.
        ll_count = PBSystemFunctions.UpperBound((PBAny)(PBArray)lla_st_list);
        ll_tempno = (PBLong)new PBInt(0);
        while ((bool)(ll_tempno < ll_count))
        {
            ll_tempno = ll_tempno + (PBLong)new PBInt(1);
            ll_address_ctr = (PBLong)((PBArray)lla_st_list)[ll_tempno];
            IPBValue[] pvals = new IPBValue[] { ll_house_no, ls_pro_suffix, ll_property_no, ll_street_no, ll_house_no_to, ll_unit_no };
            // A failed detail select returns from the whole method; entries already appended to
            // ist_search_list stay, and the remaining keys are not processed.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select house_no,house_no_suffix,property_no,street_no,house_no_to,unit_no     from nucaddress    where address_ctr = ", "    " }, new IPBValue[] { ll_address_ctr }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { ll_address_ctr }, pvals, new PBDataType[] { DBContext.LookupDataTypeByCSharpType(typeof(PBLong)), DBContext.LookupDataTypeByCSharpType(typeof(PBString)), DBContext.LookupDataTypeByCSharpType(typeof(PBLong)), DBContext.LookupDataTypeByCSharpType(typeof(PBLong)), DBContext.LookupDataTypeByCSharpType(typeof(PBLong)), DBContext.LookupDataTypeByCSharpType(typeof(PBLong)) }, proptransobj);ll_house_no = (PBLong)pvals[0];
ls_pro_suffix = (PBString)pvals[1];
ll_property_no = (PBLong)pvals[2];
ll_street_no = (PBLong)pvals[3];
ll_house_no_to = (PBLong)pvals[4];
ll_unit_no = (PBLong)pvals[5];
            ll_sqlcode = proptransobj.SQLCode;
            if ((bool)(ll_sqlcode != (PBLong)new PBInt(0)))
            {
                return;
            }
            ls_property_no = PBSystemFunctions.String((PBAny)ll_property_no);
            pvals = new IPBValue[] { ls_temp };
            // This existence check uses sqlca rather than proptransobj. A SQLCode of 0 means the
            // property is already in sr_new_address, so that address is skipped.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select property_no     from sr_new_address    where property_no = ", "    " }, new IPBValue[] { ls_property_no }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_property_no }, pvals, new PBDataType[] { DBContext.LookupDataTypeByCSharpType(typeof(PBString)) }, c__traveller.GetCurrentApplication().sqlca);ls_temp = (PBString)pvals[0];
            ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if ((bool)(ll_sqlcode == (PBLong)new PBInt(0)))
            {
                continue;
            }
            // The suffix read from nucaddress is replaced by the value of_build_pro_suffix builds
            // from the address key, and that value is what the description uses.
            ls_pro_suffix = of_build_pro_suffix(ll_address_ctr);
            // Null house numbers and suffixes become empty strings, because in PowerBuilder
            // concatenating a null string yields null and would blank the whole description.
            if ((bool)PBSystemFunctions.IsNull((PBAny)ll_house_no))
            {
                ls_temp_house = new PBString("");
            }
            else
            {
                ls_temp_house = PBSystemFunctions.String((PBAny)ll_house_no);
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_pro_suffix))
            {
                ls_pro_suffix = new PBString("");
            }
            pvals = new IPBValue[] { ls_stname, ll_locality_ctr };
            // The street name and locality key come from nucstreet. Null results are blanked below
            // rather than ending the search, so a missing street still produces an entry.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select street_name,locality_ctr     from nucstreet    where street_no = ", "    " }, new IPBValue[] { ll_street_no }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { ll_street_no }, pvals, new PBDataType[] { DBContext.LookupDataTypeByCSharpType(typeof(PBString)), DBContext.LookupDataTypeByCSharpType(typeof(PBLong)) }, proptransobj);ls_stname = (PBString)pvals[0];
ll_locality_ctr = (PBLong)pvals[1];
            ll_sqlcode = proptransobj.SQLCode;
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_stname))
            {
                ls_stname = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_loccity))
            {
                ls_loccity = new PBString("");
            }
            // ls_locality is cleared before every lookup so each address starts without a locality
            // value.
            ls_locality = new PBString("");
            pvals = new IPBValue[] { ls_locality, ls_postcode };
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select locality_name,postcode     from nuclocality    where locality_ctr = ", "    " }, new IPBValue[] { ll_locality_ctr }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { ll_locality_ctr }, pvals, new PBDataType[] { DBContext.LookupDataTypeByCSharpType(typeof(PBString)), DBContext.LookupDataTypeByCSharpType(typeof(PBString)) }, proptransobj);ls_locality = (PBString)pvals[0];
ls_postcode = (PBString)pvals[1];
            ll_sqlcode = proptransobj.SQLCode;
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_locality))
            {
                ls_locality = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_postcode))
            {
                ls_postcode = new PBString("");
            }
            // lstr_search_details is one instance reused for every address; each field is
            // overwritten here before it is cloned into the list.
            lstr_search_details.key_id = PBSystemFunctions.String((PBAny)ll_address_ctr);
            lstr_search_details.result_type = ls_type;
            // The house part uses the suffix when it is non-empty and differs from the plain
            // number. For example, house "12" with suffix "12A" gives "12A", house "12" with
            // suffix "" gives "12", and equal values give that value.
            if ((bool)(ls_temp_house == ls_pro_suffix))
            {
                ls_temp_type = ls_temp_house;
            }
            else if ((bool)(ls_pro_suffix != new PBString("")))
            {
                ls_temp_type = ls_pro_suffix;
            }
            else
            {
                ls_temp_type = ls_temp_house;
            }
            // Each part is appended after a space and then trimmed, so empty parts leave no stray
            // spaces; "12A", "MILL RD", "" and "SPRINGFIELD" give "12A MILL RD SPRINGFIELD".
            ls_temp_type = PBSystemFunctions.Trim(ls_temp_type + new PBString(" ") + ls_stname);
            ls_temp_type = PBSystemFunctions.Trim(ls_temp_type + new PBString(" ") + ls_loccity);
            ls_temp_type = PBSystemFunctions.Trim(ls_temp_type + new PBString(" ") + ls_locality);
            // ll_sqlcode is reused here to hold the description's length. A 130-character
            // description is cut to its first 100 characters.
            ll_sqlcode = PBSystemFunctions.Len(ls_temp_type);
            if ((bool)(ll_sqlcode > (PBLong)new PBInt(100)))
            {
                ls_temp_type = PBSystemFunctions.Mid(ls_temp_type, (PBLong)new PBInt(1), (PBLong)new PBInt(100));
            }
            lstr_search_details.description = ls_temp_type;
            // The entry is appended at one past the current upper bound. Storing a clone keeps the
            // list entry apart from the shared instance that the next iteration overwrites.
            ll_upper = PBSystemFunctions.UpperBound((PBAny)(PBArray)ist_search_list.search_dets);
            ll_upper++;
            ((PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)ll_upper)] = (c__search_details)PBSystemFunctions.PBClone(lstr_search_details);
        }
    }

    /// <summary>
    /// Doubles each single quote so the value stays inside the SQL string literal it is placed in;
    /// for example, O'Neill becomes O''Neill. A null reference or null value is returned unchanged.
    /// </summary>
    private static PBString of_sql_quote(PBString as_value)
    {
        if ((object)as_value == null || as_value.Value == null)
        {
            return as_value;
        }
        return new PBString(as_value.Value.Replace("'", "''"));
    }
}
