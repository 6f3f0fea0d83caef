/*
 * Searches the property and rating tables for addresses that match the entered house number and
 * street, then adds a description for each new one to the shared search list. The method runs only
 * when istr_property_sys is "F". A dynamic cursor built from istr_part1 and istr_part2 first
 * collects matching address ids through proptransobj, up to a count set by il_limit. Each id then
 * drives lookups of its assessment, street and locality, plus a check against sr_new_address on
 * sqlca. Only ids whose property number is not found there produce a c__search_details entry,
 * which is added to ist_search_list.search_dets.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_search : PBNonVisualObject
{
    // -------------------------------------------------------
    // Function Section
    // -------------------------------------------------------
    [PBFunction("of_get_fuj_addrs", PBModifier.None, PBFunctionType.Public)]
    public virtual void of_get_fuj_addrs()
    {
        PBLong ll_rtn = PBLong.DefaultValue;
        PBLong ll_id = PBLong.DefaultValue;
        PBLong ll_number = PBLong.DefaultValue;
        PBLong ll_tmp = PBLong.DefaultValue;
        PBLong i = PBLong.DefaultValue;
        PBUnboundedLongArray lla_id = new PBUnboundedLongArray();
        PBLong ll_aas_id = PBLong.DefaultValue;
        PBLong ll_street_id = PBLong.DefaultValue;
        PBLong ll_house_number = PBLong.DefaultValue;
        PBLong ll_locality_id = PBLong.DefaultValue;
        PBLong j = PBLong.DefaultValue;
        PBString ls_action = PBString.DefaultValue;
        PBString ls_street = PBString.DefaultValue;
        PBString ls_suffix = PBString.DefaultValue;
        PBString ls_unit_desc = PBString.DefaultValue;
        PBString ls_sql = PBString.DefaultValue;
        PBString ls_house_no = PBString.DefaultValue;
        PBString ls_house_no_suffix = PBString.DefaultValue;
        PBString ls_address_id = PBString.DefaultValue;
        PBString ls_postcode = PBString.DefaultValue;
        PBString ls_street_locality = PBString.DefaultValue;
        PBString ls_description = PBString.DefaultValue;
        PBString ls_locality = PBString.DefaultValue;
        PBString ls_property_no = PBString.DefaultValue;
        c__search_details lds_search_det = (c__search_details)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__search_details));
        DBCursor lc_mycursor = null;
        IPBValue[] la_params = null;
        IPBValue[] la_values;
        //************************************************************************
        //*
        //*	Object    :  of_get_fuj_addrs
        //*
        //*	Purpose   :  To get all Addresss based on the same house number
        //* and possibly the same street.
        //*
        //*	Arguments : proptransobj, istr_part1, istr_part2, istr_part3
        //*
        //*	Return    :  None.
        //*
        //**************************
        if (this.istr_property_sys != "F")
        {
            // Any other property system value ends the search with no rows added.
            return;
        }
        // This text is written into result_type of every entry the method adds.
        ls_action = "Property&Rating Address";
        ls_house_no = PBSystemFunctions.Trim(this.istr_part1);
        ls_street = PBSystemFunctions.Trim(this.istr_part2);
        ls_suffix = PBSystemFunctions.Trim(this.istr_part3);
        ls_house_no_suffix = PBSystemFunctions.Trim(this.istr_part4);
        // A non-numeric house number converts to 0 or null here. Only the numeric branch below
        // compares house_number against this value.
        ll_number = PBSystemFunctions.Long(ls_house_no);
        ls_street_locality = PBSystemFunctions.Trim(PBSystemFunctions.Trim(ls_street) + PBSystemFunctions.Trim(ls_suffix));
        ls_sql = "Select ut_address.address_id from ut_address, pr_assessment, pr_street, pr_locality "
            + "where (ut_address.address_id = pr_assessment.address_id "
            + "and pr_assessment.street_id = pr_street.street_id "
            + "and pr_street.locality_id = pr_locality.locality_id ";
        // This branch decides what istr_part1 means. A numeric value is matched as an exact house
        // number, and anything else is treated as street text. For example, "12" with street
        // "Main" gives house_number = 12 and description like "%Main%". "King" gives upper(street)
        // like upper("%King%").
        if (PBSystemFunctions.IsNumber(ls_house_no))
        {
            ls_sql = ls_sql + "and ut_address.house_number = " + PBSystemFunctions.String(ll_number) + " ";
            // With a numeric house number and an empty street, no placeholder is added and
            // la_params stays null, so the cursor opens with no bound values.
            if (ls_street != "")
            {
                ls_sql = ls_sql + " and pr_street.description like ?";
                la_params = new IPBValue[] { new PBString("%") + ls_street + new PBString("%") };
            }
        }
        else
        {
            ls_sql = ls_sql + " and upper(pr_street.street) like upper(?)";
            la_params = new IPBValue[] { new PBString("%") + ls_house_no + new PBString("%") };
        }
        // Closes the parenthesis opened after "where", so every condition sits in one group.
        ls_sql = ls_sql + ")";
        lc_mycursor = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
        // The statement must be prepared in sqlsa before the cursor is opened, because
        // OpenDynamically3 runs whatever sqlsa holds.
        PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, this.proptransobj);
        if (lc_mycursor == null)
        {
            lc_mycursor = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
        }
        PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, lc_mycursor, new DBStatement("__DBVARPrefix_lc_mycursor"), la_params);
        i = 0;
        ll_rtn = 0;
        // Fetching continues while SQLCode is 0. It stops at end of rows or on an error, or once
        // the count passes il_limit.
        while (ll_rtn == 0)
        {
            la_values = new IPBValue[] { ll_id };
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_mycursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long }, la_values);
            ll_id = (PBLong)la_values[0];
            ll_rtn = this.proptransobj.SQLCode;
            if (ll_rtn == 0)
            {
                i = i + 1;
                // The row that crosses the limit is still stored before the loop ends. With
                // il_limit 50, up to 51 ids are kept.
                if (i > this.il_limit)
                {
                    ll_rtn = 1;
                }
                // Extend grows the unbounded array to i elements so that index i is valid. Ids are
                // stored from index 1.
                lla_id[lla_id.Extend((int)i)] = ll_id;
            }
        }
        PBSQL.Close(PBSession.CurrentSession.rtthis, lc_mycursor);
        // UpperBound gives the number of ids fetched. When it is 0, the loop below does nothing.
        ll_aas_id = PBSystemFunctions.UpperBound(lla_id);
        i = 0;
        while (i < ll_aas_id)
        {
            i = i + 1;
            ll_id = (PBLong)lla_id[i];
            la_values = new IPBValue[] { ll_house_number, ls_house_no_suffix, ll_street_id, ls_property_no };
            PBSQL.Select(PBSession.CurrentSession.rtthis,
                new DBStatement(new DBStatement(new string[] { "select house_number,house_no_suffix,street_id,property_no"
                    + "     from pr_assessment,pr_property"
                    + "    where pr_assessment.address_id = ",
                    "    and pr_assessment.ass_internal_id = pr_property.ass_internal_id    "}, new IPBValue[] { ll_id }),
                    new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
                new IPBValue[] { ll_id }, la_values, new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String }, this.proptransobj);
            ll_house_number = (PBLong)la_values[0];
            ls_house_no_suffix = (PBString)la_values[1];
            ll_street_id = (PBLong)la_values[2];
            ls_property_no = (PBString)la_values[3];
            ll_rtn = this.proptransobj.SQLCode;
            // A failed assessment lookup ends the whole method. Entries already added to the
            // search list stay.
            if (ll_rtn != 0)
            {
                //* System error
                return;
            }
            //* Only properties not yet held in sr_new_address are listed.
            la_values = new IPBValue[] { ls_address_id };
            // This duplicate check runs on sqlca, not proptransobj, and its result goes into
            // ls_address_id.
            PBSQL.Select(PBSession.CurrentSession.rtthis,
                new DBStatement(new DBStatement(new string[] { "select property_no     from sr_new_address    where property_no = ",
                    "    "}, new IPBValue[] { ls_property_no }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                new IPBValue[] { ls_property_no }, la_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            ls_address_id = (PBString)la_values[0];
            // Any nonzero code, including not found, lets the address be listed. Only a successful
            // match in sr_new_address skips it.
            ll_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            //*	Address
            if (ll_rtn != 0)
            {
                // ls_house_no is reused here for the stored house number and replaces the value
                // that was searched for.
                if (PBSystemFunctions.IsNull(ll_house_number))
                {
                    ls_house_no = "";
                }
                else
                {
                    ls_house_no = PBSystemFunctions.String(ll_house_number);
                }
                if (PBSystemFunctions.IsNull(ls_house_no_suffix))
                {
                    ls_house_no_suffix = "";
                }
                // ls_street is overwritten with this street's description, so each later id uses
                // its own street name in its entry.
                la_values = new IPBValue[] { ls_street, ll_locality_id };
                PBSQL.Select(PBSession.CurrentSession.rtthis,
                    new DBStatement(new DBStatement(new string[] { "select description,locality_id     from pr_street    where pr_street.street_id = ",
                        "    "}, new IPBValue[] { ll_street_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
                    new IPBValue[] { ll_street_id }, la_values, new PBDataType[] { PBDataType.String, PBDataType.Long }, this.proptransobj);
                ls_street = (PBString)la_values[0];
                ll_locality_id = (PBLong)la_values[1];
                // SQLCode is read here but not tested. A null description is replaced with empty
                // text before it is joined into the address.
                ll_rtn = this.proptransobj.SQLCode;
                if (PBSystemFunctions.IsNull(ls_street))
                {
                    ls_street = "";
                }
                if (PBSystemFunctions.IsNull(ls_unit_desc))
                {
                    ls_unit_desc = "";
                }
                la_values = new IPBValue[] { ls_locality, ls_postcode };
                PBSQL.Select(PBSession.CurrentSession.rtthis,
                    new DBStatement(new DBStatement(new string[] { "select locality_desc,postcode     from pr_locality    where locality_id = ",
                        "    "}, new IPBValue[] { ll_locality_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
                    new IPBValue[] { ll_locality_id }, la_values, new PBDataType[] { PBDataType.String, PBDataType.String }, this.proptransobj);
                ls_locality = (PBString)la_values[0];
                ls_postcode = (PBString)la_values[1];
                // As with the street lookup, the code is not tested. A null locality or postcode
                // becomes empty text.
                ll_rtn = this.proptransobj.SQLCode;
                if (PBSystemFunctions.IsNull(ls_locality))
                {
                    ls_locality = "";
                }
                if (PBSystemFunctions.IsNull(ls_postcode))
                {
                    ls_postcode = "";
                }
                //* Build up the Address and truncate to 100 characters
                lds_search_det.key_id = PBSystemFunctions.String(ll_id);
                lds_search_det.result_type = ls_action;
                // Example: number "12" with suffix "12A" gives "12A". A suffix of "12" or an empty
                // suffix gives "12".
                if (ls_house_no == ls_house_no_suffix)
                {
                    ls_description = ls_house_no;
                }
                else if (ls_house_no_suffix != "")
                {
                    ls_description = ls_house_no_suffix;
                }
                else
                {
                    ls_description = ls_house_no;
                }
                // Each part is joined with a space, and Trim removes the spare space when a part
                // is empty. For example, "12A", "Main St", "" and "Town" give "12A Main St Town".
                ls_description = PBSystemFunctions.Trim(ls_description + " " + ls_street);
                ls_description = PBSystemFunctions.Trim(ls_description + " " + ls_unit_desc);
                ls_description = PBSystemFunctions.Trim(ls_description + " " + ls_locality);
                ll_tmp = PBSystemFunctions.Len(ls_description);
                // Descriptions longer than 100 characters keep only their first 100.
                if (ll_tmp > 100)
                {
                    ls_description = PBSystemFunctions.Mid(ls_description, 1, 100);
                }
                lds_search_det.description = ls_description;
                // The new entry goes one past the current last element, so existing entries in the
                // shared list are kept.
                j = PBSystemFunctions.UpperBound(this.ist_search_list.search_dets);
                j = j + 1;
                // PBClone is used because lds_search_det is a single instance whose fields are
                // rewritten for every address listed.
                this.ist_search_list.search_dets[this.ist_search_list.search_dets.Extend((int)j)] = (c__search_details)PBSystemFunctions.PBClone((PBPowerObject)lds_search_det);
            }
        }
        return;
    }
}
