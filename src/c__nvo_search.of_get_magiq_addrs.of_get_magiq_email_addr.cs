/*
 * Builds address search results for properties and formats a customer's name and email as one
 * display address, both through the proptransobj transaction. of_get_magiq_addrs runs only when
 * istr_property_sys is "X". It builds a dynamic SELECT from the trimmed istr_part1 and istr_part2
 * and fetches matching rows through a cursor into parallel arrays, stopping near il_limit. Each
 * stored row then becomes a c__search_details entry appended to ist_search_list.search_dets.
 * of_get_magiq_email_addr looks up one customer by id and returns "title first surname <email>",
 * capped at 500 characters.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_search : PBNonVisualObject
{
    /// <summary>
    /// Returns nothing; results are appended to ist_search_list.search_dets after any entries
    /// already there.
    /// </summary>
    [PBFunctionAttribute("of_get_magiq_addrs", PBModifier.Unknown, PBFunctionType.Function)]
    public virtual void of_get_magiq_addrs()
    {
        PBLong li_postcode = PBLong.DefaultValue;
        PBUnboundedLongArray li_postcode_arr_l = new PBUnboundedLongArray();
        PBLong li_songle = PBLong.DefaultValue;
        PBLong li_cnt = PBLong.DefaultValue;
        PBLong li_sqlcode = PBLong.DefaultValue;
        PBLong li_property_id = PBLong.DefaultValue;
        PBUnboundedLongArray li_property_id_arr_l = new PBUnboundedLongArray();
        PBLong li_house_numeric = PBLong.DefaultValue;
        PBUnboundedLongArray li_house_numeric_arr_l = new PBUnboundedLongArray();
        PBLong li_sp_cnt = PBLong.DefaultValue;
        PBUnboundedStringArray ls_address_arr_l = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_locality_arr_l = new PBUnboundedStringArray();
        PBString ls_assessment_id = PBString.DefaultValue;
        PBUnboundedStringArray ls_key_id_arr_l = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_assessment_id_arr_l = new PBUnboundedStringArray();
        PBString ls_prefix = PBString.DefaultValue;
        PBString ls_param_sql_unit = PBString.DefaultValue;
        PBString ls_param_sql_street_no = PBString.DefaultValue;
        PBString ls_param_sql_street_al = PBString.DefaultValue;
        PBString ls_param_sql = PBString.DefaultValue;
        PBString ls_sql = PBString.DefaultValue;
        PBString ls_location = PBString.DefaultValue;
        PBString ls_key = PBString.DefaultValue;
        PBString ls_address = PBString.DefaultValue;
        PBString ls_extra_desc = PBString.DefaultValue;
        PBString ls_locality = PBString.DefaultValue;
        PBString ls_house_ref = PBString.DefaultValue;
        PBString ls_postcode = PBString.DefaultValue;
        PBString ls_description = PBString.DefaultValue;
        PBUnboundedStringArray ls_description_arr_l = new PBUnboundedStringArray();
        PBString ls_house_no = PBString.DefaultValue;
        PBUnboundedStringArray ls_house_no_arr_l = new PBUnboundedStringArray();
        // One instance is refilled for every row and passed through PBClone before being stored in
        // the list.
        c__search_details lnvo_sd = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
        DBCursor ldbca_cursor = null;
        // Any other value in istr_property_sys ends the method before any query runs or any result
        // is added.
        if ((istr_property_sys != "X"))
        {
            return;
        }

        ls_prefix = "Property&Rating Address";
        ls_param_sql_unit = Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_part1);
        ls_param_sql_street_no = Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_part2);
        ls_param_sql_street_al = Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_part3);
        Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_part4);
        Sybase.PowerBuilder.PBSystemFunctions.Long(ls_param_sql_unit);
        ls_param_sql = Sybase.PowerBuilder.PBSystemFunctions.Trim(Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_param_sql_street_no) + Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_param_sql_street_al));
        ls_sql = "SELECT house_numeric, house_no, street_address_1 as address , street_address_2 as locality, " + "street_postcode as postcode, location as Description,  property_id, assessment_id FROM ra_view_elrilin WHERE (";
        // istr_part1 decides the branch. For example, part1 "12" and part2 "main" give
        // "house_numeric = 12 and Upper(street_address_1) like '%MAIN%'". Part1 "main" gives only
        // the like test on "MAIN", and part2 is ignored. An empty part1 is not a number, so the
        // pattern becomes '%%' and matches any non-null street_address_1.
        if ((Sybase.PowerBuilder.PBSystemFunctions.IsNumber(ls_param_sql_unit) == PBBoolean.True))
        {
            // The number goes into the SQL unquoted, because IsNumber has already accepted the
            // text.
            ls_sql = ls_sql + "assessment_id > 0 and house_numeric = " + ls_param_sql_unit;
            if ((ls_param_sql_street_no != ""))
            {
                ls_sql = ls_sql + " and Upper(street_address_1) like '%" + of_sql_escape(Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_param_sql_street_no)) + "%'";
            }
        }
        else
        {
            ls_sql = ls_sql + "assessment_id > 0 and Upper(street_address_1) like '%" + of_sql_escape(Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_param_sql_unit)) + "%'";
        }

        // Closes the parenthesis opened at the end of the SELECT text, so both branches sit inside
        // one WHERE group.
        ls_sql = ls_sql + ")";
        // declare lc_mycursor procedure for sqlsa using proptransobj :ls_sql ;

        ldbca_cursor = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
        // Prepares the statement text on the application's sqlsa, which the cursor is declared
        // against, so it must come before the cursor is opened.
        PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, proptransobj);
        if (ldbca_cursor == null)
        {
            ldbca_cursor = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
        }

        // open dynamic lc_mycursor ;
        PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldbca_cursor, new DBStatement("__DBVARPrefix_lc_mycursor"), null);
        // li_songle counts stored rows. li_sqlcode drives the loop: in PowerBuilder, 0 means a row
        // was fetched, 100 means no more rows and -1 means an error. Any non-zero value ends the
        // loop and keeps the rows already collected.
        li_songle = 0;
        li_sqlcode = 0;
        while ((li_sqlcode == 0))
        {
            // fetch lc_mycursor
            //    into :li_house_numeric, :ls_house_no, :ls_address, :ls_locality, :li_postcode, :ls_location, :li_property_id, :ls_assessment_id ;
            IPBValue[] lval_row = new IPBValue[] {li_house_numeric, ls_house_no, ls_address, ls_locality, li_postcode, ls_location, li_property_id, ls_assessment_id};
            // The eight output types must follow the column order of the SELECT built above, with
            // house_numeric, postcode and property_id fetched as Long.
            PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldbca_cursor, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String}, lval_row);
            li_house_numeric = (PBLong)lval_row[0];
            ls_house_no = (PBString)lval_row[1];
            ls_address = (PBString)lval_row[2];
            ls_locality = (PBString)lval_row[3];
            li_postcode = (PBLong)lval_row[4];
            ls_location = (PBString)lval_row[5];
            li_property_id = (PBLong)lval_row[6];
            ls_assessment_id = (PBString)lval_row[7];
            // SQLCode is read straight after the fetch because it reports whether this fetch
            // returned a row.
            li_sqlcode = proptransobj.SQLCode;
            if ((li_sqlcode == 0))
            {
                li_songle += 1;
                // Forcing li_sqlcode to 1 stops the loop after this row. The row that went past
                // the limit is still stored below, so with il_limit 50 up to 51 rows are kept.
                if ((li_songle > il_limit))
                {
                    li_sqlcode = 1;
                }

                // All eight arrays grow together and are indexed by li_songle, so one index refers
                // to one fetched row.
                li_property_id_arr_l[li_property_id_arr_l.Extend((int)li_songle)] = li_property_id;
                ls_assessment_id_arr_l[ls_assessment_id_arr_l.Extend((int)li_songle)] = ls_assessment_id;
                ls_address_arr_l[ls_address_arr_l.Extend((int)li_songle)] = ls_address;
                // The description slot is filled with empty text for every row, so it adds nothing
                // to the descriptions built below.
                ls_description_arr_l[ls_description_arr_l.Extend((int)li_songle)] = "";
                ls_locality_arr_l[ls_locality_arr_l.Extend((int)li_songle)] = ls_locality;
                li_postcode_arr_l[li_postcode_arr_l.Extend((int)li_songle)] = li_postcode;
                ls_house_no_arr_l[ls_house_no_arr_l.Extend((int)li_songle)] = ls_house_no;
                li_house_numeric_arr_l[li_house_numeric_arr_l.Extend((int)li_songle)] = li_house_numeric;
            }
        }

        PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldbca_cursor);
        // Every array was extended in step, so the upper bound of any one of them equals the
        // number of stored rows.
        li_songle = Sybase.PowerBuilder.PBSystemFunctions.UpperBound(li_property_id_arr_l);
        li_cnt = 0;
        for (li_cnt = 1; (li_cnt <= li_songle); li_cnt += 1)
        {
            ls_assessment_id = ls_assessment_id_arr_l[li_cnt];
            li_house_numeric = li_house_numeric_arr_l[li_cnt];
            ls_house_no = ls_house_no_arr_l[li_cnt];
            ls_address = ls_address_arr_l[li_cnt];
            ls_locality = ls_locality_arr_l[li_cnt];
            li_postcode = li_postcode_arr_l[li_cnt];
            ls_extra_desc = ls_description_arr_l[li_cnt];
            // A null house_numeric gives an empty key; otherwise the key is its text, for example
            // "12".
            if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(li_house_numeric) == PBBoolean.True))
            {
                ls_key = "";
            }
            else
            {
                ls_key = Sybase.PowerBuilder.PBSystemFunctions.String(li_house_numeric);
            }

            ls_key_id_arr_l[ls_key_id_arr_l.Extend((int)li_cnt)] = ls_key;
            // House_no text is preferred and the key is the fallback. With house_numeric 12,
            // house_no "12A" gives "12A", and a null house_no gives "12".
            if (((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_house_no) == PBBoolean.True) || (ls_house_no == "")))
            {
                ls_house_ref = ls_key;
            }
            else
            {
                ls_house_ref = ls_house_no;
            }

            // Overwrites the row's house_no slot with the chosen reference.
            ls_house_no_arr_l[ls_house_no_arr_l.Extend((int)li_cnt)] = ls_house_ref;
            if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_address) == PBBoolean.True))
            {
                ls_address = "";
            }

            if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_locality) == PBBoolean.True))
            {
                ls_locality = "";
            }

            // A null postcode number gives a null string, which is replaced by empty text.
            ls_postcode = Sybase.PowerBuilder.PBSystemFunctions.String(li_postcode);
            if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_postcode) == PBBoolean.True))
            {
                ls_postcode = "";
            }

            // key_id holds the assessment id text, not the property id. result_type is the fixed
            // prefix.
            lnvo_sd.key_id = ls_assessment_id;
            lnvo_sd.result_type = ls_prefix;
            // ls_house_ref only becomes empty when the key is also empty, so every branch yields
            // the same text as ls_house_ref.
            if ((ls_key == ls_house_ref))
            {
                ls_description = ls_key;
            }
            else if ((ls_house_ref != ""))
            {
                ls_description = ls_house_ref;
            }
            else
            {
                ls_description = ls_key;
            }

            // Trimming after each join drops the spaces that an empty part would leave at the
            // ends. For example, "12A", "MAIN ST", an empty extra part and "TOWN" give "12A MAIN
            // ST TOWN".
            ls_description = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_description + " " + ls_address);
            ls_description = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_description + " " + ls_extra_desc);
            ls_description = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_description + " " + ls_locality);
            // li_sqlcode now holds the description length. Anything over 100 characters is cut to
            // the first 100, since Mid is 1-based.
            li_sqlcode = Sybase.PowerBuilder.PBSystemFunctions.Len(ls_description);
            if ((li_sqlcode > 100))
            {
                ls_description = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_description, 1, 100);
            }

            lnvo_sd.description = ls_description;
            // The new entry goes at upper bound plus one; with 3 existing entries it lands at
            // index 4.
            li_sp_cnt = Sybase.PowerBuilder.PBSystemFunctions.UpperBound(ist_search_list.search_dets);
            li_sp_cnt += 1;
            ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)li_sp_cnt)] = (c__search_details)Sybase.PowerBuilder.PBSystemFunctions.PBClone(lnvo_sd);
        }
    }

    /// <summary>
    /// Builds a display address for the customer whose customer_id equals a_key_id.
    /// </summary>
    [PBFunctionAttribute("of_get_magiq_email_addr", PBModifier.Unknown, PBFunctionType.Function)]
    public virtual PBString of_get_magiq_email_addr(PBLong a_key_id)
    {
        PBLong li_key_id = PBLong.DefaultValue;
        PBLong li_sqlcode = PBLong.DefaultValue;
        PBString lsa_addrs = PBString.DefaultValue;
        PBString ls_firstname = PBString.DefaultValue;
        PBString ls_surname = PBString.DefaultValue;
        PBString ls_title = PBString.DefaultValue;
        PBString ls_em_add = PBString.DefaultValue;
        PBString ls_phone = PBString.DefaultValue;
        PBString ls_work_phone = PBString.DefaultValue;
        PBString ls_mob_phone = PBString.DefaultValue;
        PBString ls_combined_addr = PBString.DefaultValue;
        li_key_id = a_key_id;
        // SELECT surname,first_name,title,phone,work_phone,mobile_phone,email
        //   INTO :ls_surname,:ls_firstname,:ls_title,:ls_phone,:ls_work_phone,:ls_mob_phone,:lsa_addrs
        //   FROM vn_view_elrilin_customers
        //   WHERE customer_id = :li_key_id ;

        IPBValue[] lval_into = new IPBValue[] {ls_surname, ls_firstname, ls_title, ls_phone, ls_work_phone, ls_mob_phone, lsa_addrs};
        // A singleton select with the id bound as a parameter. The seven columns arrive as strings
        // in the order surname, first name, title, phone, work phone, mobile phone and email.
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {"select surname,first_name,title,phone,work_phone,mobile_phone,email     from vn_view_elrilin_customers    where customer_id = ", "    "}, new IPBValue[] {li_key_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {li_key_id}, lval_into, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, proptransobj);
        ls_surname = (PBString)lval_into[0];
        ls_firstname = (PBString)lval_into[1];
        ls_title = (PBString)lval_into[2];
        ls_phone = (PBString)lval_into[3];
        ls_work_phone = (PBString)lval_into[4];
        ls_mob_phone = (PBString)lval_into[5];
        lsa_addrs = (PBString)lval_into[6];
        li_sqlcode = proptransobj.SQLCode;
        // In PowerBuilder, joining a null string makes the whole result null. Each column that is
        // null becomes empty text, and only the surname and first name are trimmed.
        if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_surname) == PBBoolean.True))
        {
            ls_surname = "";
        }
        else
        {
            ls_surname = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_surname);
        }

        if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_firstname) == PBBoolean.True))
        {
            ls_firstname = "";
        }
        else
        {
            ls_firstname = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_firstname);
        }

        if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_title) == PBBoolean.True))
        {
            ls_title = "";
        }

        if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(lsa_addrs) == PBBoolean.True))
        {
            lsa_addrs = "";
        }

        if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_phone) == PBBoolean.True))
        {
            ls_phone = "";
        }

        if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_work_phone) == PBBoolean.True))
        {
            ls_work_phone = "";
        }

        if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_mob_phone) == PBBoolean.True))
        {
            ls_mob_phone = "";
        }

        // populate an empty return string for computations
        ls_combined_addr = "";
        // Trim removes the gap left by a missing title or surname, but an empty first name between
        // two parts leaves a double space, for example "Ms  B". An empty email still gives "Ms B
        // <>", and if every field is empty the result is "<>".
        ls_em_add = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_title + " " + ls_firstname + " " + ls_surname);
        ls_combined_addr = ls_combined_addr + Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_em_add + " <" + lsa_addrs + ">");
        li_sqlcode = Sybase.PowerBuilder.PBSystemFunctions.Len(ls_combined_addr);
        // li_sqlcode now holds the address length. A result over 500 characters is cut to its
        // first 500.
        if ((li_sqlcode > 500))
        {
            ls_combined_addr = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_combined_addr, 1, 500);
        }

        return ls_combined_addr;
    }
}
