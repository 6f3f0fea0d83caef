/*
 * Searches the property address table for parcels that match the entered house and street text,
 * and appends each match not found in sr_new_address to ist_search_list. A dynamic query built
 * from istr_part1 and istr_part2 runs through a cursor on proptransobj and collects parcel
 * numbers, with the count limited by il_limit. Each collected parcel is then read again for its
 * address fields and checked against sr_new_address on the application's sqlca. If that check does
 * not return SQLCode 0, the parcel becomes a c__search_details entry. of_sql_escape prepares text
 * that is spliced into the query's quoted LIKE patterns.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_search : PBNonVisualObject
{
    [PBFunctionAttribute(@"of_get_authority_addrs", PBModifier.None, PBFunctionType.Function)]
    public virtual void of_get_authority_addrs()
    {
        PBLong ll_limit = PBLong.DefaultValue;
        PBLong ll_loops = PBLong.DefaultValue;
        PBLong ll_number = PBLong.DefaultValue;
        PBUnboundedLongArray la_parcels = new PBUnboundedLongArray();
        PBLong ll_last = PBLong.DefaultValue;
        PBLong ll_parcel = PBLong.DefaultValue;
        PBLong ll_house_number = PBLong.DefaultValue;
        PBLong ll_parcel_number = PBLong.DefaultValue;
        PBLong ll_propno = PBLong.DefaultValue;
        PBString ls_give_streetname = PBString.DefaultValue;
        PBString ls_house = PBString.DefaultValue;
        PBString ls_street = PBString.DefaultValue;
        PBString ls_prop_clause = PBString.DefaultValue;
        PBString ls_upper1 = PBString.DefaultValue;
        PBString ls_prop_line1 = PBString.DefaultValue;
        PBString ls_street_name = PBString.DefaultValue;
        PBString ls_type = PBString.DefaultValue;
        PBString ls_suburb = PBString.DefaultValue;
        PBString ls_postcode = PBString.DefaultValue;
        PBString ls_chk_propno = PBString.DefaultValue;
        PBString ls_new_propno = PBString.DefaultValue;
        PBString ls_formatted = PBString.DefaultValue;
        c__search_details sdetails = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
        DBCursor lc_mycursor = null;
        IPBValue[] lv_fetch_vars, lv_addr_vars, lv_newaddr_vars;
        // Any value other than "V" returns at once and leaves ist_search_list untouched.
        if ((bool)(istr_property_sys != new PBString("V")))
        {
            return;
        }
        // This label is stored as result_type on every entry this method adds.
        ls_give_streetname = new PBString("Property&Rating(Parcel) Address");
        ls_house = Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_part1);
        ls_street = Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_part2);
        // The clause opens a parenthesis here and closes it after the branches, so each branch
        // adds its conditions inside one group.
        ls_prop_clause = new PBString("Select av_prop_address.parcel_number from av_prop_address where (");
        // A numeric first part is treated as a house number and matched against both the start and
        // the end of a number range. It is spliced in unquoted because IsNumber has accepted it.
        // For example, "12" with street "Main" gives (...parcel_number > 0 and (house_number = 12
        // or house_end_number = 12) and Upper(street_name) like '%MAIN%').
        if ((bool)PBSystemFunctions.IsNumber(ls_house))
        {
            ls_prop_clause = ls_prop_clause + new PBString("av_prop_address.parcel_number > 0 and (av_prop_address.house_number = ") + ls_house + new PBString(" or av_prop_address.house_end_number = ") + ls_house + new PBString(")");
            // When the street part is empty, the house number alone filters the rows.
            if ((bool)(ls_street != new PBString("")))
            {
                ls_prop_clause = ls_prop_clause + new PBString(" and Upper(av_prop_address.street_name) like '%") + Sybase.PowerBuilder.PBSystemFunctions.Upper(of_sql_escape(ls_street)) + new PBString("%'");
            }
        }
        else
        {
            // A non-numeric first part is used as street text and istr_part2 is ignored. The
            // pattern is uppercased to match Upper(street_name), so the comparison ignores case.
            ls_prop_clause = ls_prop_clause + new PBString("av_prop_address.parcel_number > 0 and Upper(av_prop_address.street_name) like '%") + Sybase.PowerBuilder.PBSystemFunctions.Upper(of_sql_escape(ls_house)) + new PBString("%'");
        }
        ls_prop_clause += new PBString(")");
        lc_mycursor = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
        // The statement is prepared through the application's sqlsa against proptransobj, so each
        // fetch's result code is read from proptransobj.SQLCode.
        Sybase.PowerBuilder.DB.PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_prop_clause.Value, proptransobj);
        Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycursor, new DBStatement("__DBVARPrefix_lc_mycursor"), (IPBValue[])null);
        ll_limit = (PBLong)(new PBInt(0));
        ll_loops = (PBLong)(new PBInt(0));
        // ll_loops holds the last fetch's SQLCode: 0 continues the loop, and any nonzero value,
        // whether end of rows or an error, ends it.
        while ((bool)(ll_loops == (PBLong)(new PBInt(0))))
        {
            lv_fetch_vars = new IPBValue[] { ll_number };
            Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (DBDeclaration)lc_mycursor,
                new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next),
                new PBDataType[] { PBDataType.Long }, lv_fetch_vars);
            ll_number = (PBLong)(object)lv_fetch_vars[0];
            ll_loops = proptransobj.SQLCode;
            if ((bool)(ll_loops == (PBLong)(new PBInt(0))))
            {
                ll_limit += (PBLong)(new PBInt(1));
                // ll_limit counts the rows fetched. Once it passes il_limit, the loop is flagged
                // to stop, but that row is still stored below. la_parcels can therefore hold
                // il_limit + 1 parcels, for example 51 when il_limit is 50.
                if ((bool)(ll_limit > il_limit))
                {
                    ll_loops = (PBLong)(new PBInt(1));
                }
                ((PBArray)la_parcels)[((PBUnboundedArray)la_parcels).Extend((int)ll_limit)] = ll_number;
            }
        }
        // The cursor is closed once, after the loop, however the loop ended.
        Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (DBDeclaration)lc_mycursor);
        // ll_limit is reused as a 1-based index over the collected parcels. With none fetched,
        // UpperBound is 0 and the loop body never runs.
        ll_last = Sybase.PowerBuilder.PBSystemFunctions.UpperBound((PBAny)(PBArray)la_parcels);
        ll_limit = (PBLong)(new PBInt(0));
        while ((bool)(ll_limit < ll_last))
        {
            ll_limit += (PBLong)(new PBInt(1));
            ll_parcel = (PBLong)((PBArray)la_parcels)[ll_limit];
            ls_upper1 = new PBString("");
            ls_prop_line1 = new PBString("");
            lv_addr_vars = new IPBValue[]
            {
                ll_house_number,
                ls_upper1,
                ll_parcel_number,
                ls_street_name,
                ls_type,
                ls_suburb,
                ls_postcode
            };
            // Reads one parcel's address fields by exact parcel_number on proptransobj. The values
            // come back in lv_addr_vars in the listed column order and are copied out below.
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                new DBStatement(
                    new DBStatement(new string[] { "select house_number,formatted_house_number,parcel_number,street_name,street_type_desc,suburb,postcode     from av_prop_address    where parcel_number = ", " " }, new IPBValue[] { ll_parcel }),
                    new DBOutputVarInfo[]
                    {
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false)
                    }),
                new IPBValue[] { ll_parcel },
                lv_addr_vars,
                new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String },
                proptransobj);
            ll_house_number = (PBLong)(object)lv_addr_vars[0];
            ls_upper1 = (PBString)(object)lv_addr_vars[1];
            ll_parcel_number = (PBLong)(object)lv_addr_vars[2];
            ls_street_name = (PBString)(object)lv_addr_vars[3];
            ls_type = (PBString)(object)lv_addr_vars[4];
            ls_suburb = (PBString)(object)lv_addr_vars[5];
            ls_postcode = (PBString)(object)lv_addr_vars[6];
            ll_loops = proptransobj.SQLCode;
            // A failed or empty lookup here ends the whole method, and entries already appended
            // for earlier parcels stay in ist_search_list.
            if ((bool)(ll_loops != (PBLong)(new PBInt(0))))
            {
                return;
            }
            // The parcel number is turned into text so it can be compared with
            // sr_new_address.property_no. A null number becomes an empty string.
            ls_chk_propno = Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)ll_parcel_number);
            if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_chk_propno))
            {
                ls_chk_propno = new PBString("");
            }
            lv_newaddr_vars = new IPBValue[] { ls_new_propno };
            // This check runs on the application's sqlca, not on proptransobj.
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                new DBStatement(
                    new DBStatement(new string[] { "select property_no     from sr_new_address    where property_no = ", "    " }, new IPBValue[] { ls_chk_propno }),
                    new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                new IPBValue[] { ls_chk_propno },
                lv_newaddr_vars,
                new PBDataType[] { PBDataType.String },
                c__traveller.GetCurrentApplication().sqlca);
            ls_new_propno = (PBString)(object)lv_newaddr_vars[0];
            ll_loops = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // The entry is added only when the sr_new_address lookup does not return SQLCode 0, so
            // parcels already recorded there are left out of the results.
            if (!(bool)(ll_loops == (PBLong)(new PBInt(0))))
            {
                ls_prop_line1 = Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)ll_house_number);
                if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_prop_line1))
                {
                    ls_prop_line1 = new PBString("");
                }
                if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_upper1))
                {
                    ls_upper1 = new PBString("");
                }
                // The formatted house number is cut to its first 25 characters before it is
                // compared with the plain number.
                ls_upper1 = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_upper1, (PBLong)(new PBInt(1)), (PBLong)(new PBInt(25)));
                if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_street_name))
                {
                    ls_street_name = new PBString("");
                }
                if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_suburb))
                {
                    ls_suburb = new PBString("");
                }
                if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_type))
                {
                    ls_type = new PBString("");
                }
                if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_postcode))
                {
                    ls_postcode = new PBString("");
                }
                // sdetails is one object reused for every parcel. It is cloned when appended, so
                // later changes to it do not alter entries already in the list.
                sdetails.key_id = Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)ll_parcel);
                sdetails.result_type = ls_give_streetname;
                // Chooses the house part: the plain number if the two agree, otherwise the
                // formatted number when it is non-empty, otherwise the plain number. For example,
                // 12 and "12A" give "12A", while 12 with a null formatted number gives "12".
                if ((bool)(ls_prop_line1 == ls_upper1))
                {
                    ls_formatted = ls_prop_line1;
                }
                else if ((bool)(ls_upper1 != new PBString("")))
                {
                    ls_formatted = ls_upper1;
                }
                else
                {
                    ls_formatted = ls_prop_line1;
                }
                // Each Trim drops the joining space when a part is empty. For example, "12A",
                // "MAIN", "ST" and "NORTH" give "12A MAIN ST NORTH", and an empty house part gives
                // "MAIN ST NORTH".
                ls_formatted = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_formatted + new PBString(" ") + ls_street_name);
                ls_formatted = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_formatted + new PBString(" ") + ls_type);
                ls_formatted = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_formatted + new PBString(" ") + ls_suburb);
                ll_loops = Sybase.PowerBuilder.PBSystemFunctions.Len(ls_formatted);
                // ll_loops is reused here for the length. Descriptions longer than 100 characters
                // are cut to their first 100.
                if ((bool)(ll_loops > (PBLong)(new PBInt(100))))
                {
                    ls_formatted = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_formatted, (PBLong)(new PBInt(1)), (PBLong)(new PBInt(100)));
                }
                sdetails.description = ls_formatted;
                // Appends at UpperBound + 1, which grows the unbounded array by one slot.
                ll_propno = Sybase.PowerBuilder.PBSystemFunctions.UpperBound((PBAny)(PBArray)ist_search_list.search_dets);
                ll_propno++;
                ((PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)ll_propno)] = (c__search_details)(object)Sybase.PowerBuilder.PBSystemFunctions.PBClone((PBPowerObject)sdetails);
            }
        }
    }

    /// <summary>
    /// Doubles each single quote so a value spliced between the quotes of a LIKE pattern stays a
    /// single string literal; for example, O'Brien becomes O''Brien. A null reference or a
    /// PowerBuilder null is returned as it is.
    /// </summary>
    private static PBString of_sql_escape(PBString as_value)
    {
        if ((object)as_value == null || (bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)as_value) || as_value.Value == null)
        {
            return as_value;
        }
        return new PBString(as_value.Value.Replace("'", "''"));
    }
}
