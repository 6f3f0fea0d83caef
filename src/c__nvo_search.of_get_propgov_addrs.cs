/*
 * Searches a property address view for addresses that match the trimmed search terms istr_part1
 * and istr_part2, and appends each match to ist_search_list.search_dets. It runs only when
 * istr_property_sys is "G". A dynamic SQL statement is built with quotes escaped by of_escape_sql,
 * prepared on proptransobj and read through a cursor into parallel arrays, stopping once the row
 * count passes il_limit. A second pass turns each stored row into a description of house number,
 * street, street type and suburb, capped at 100 characters. Each description is written into the
 * shared ls_prop record, and a clone of that record is appended.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_search : PBNonVisualObject
{
    /// <summary>
    /// Works in two phases: it first fetches every row and closes the cursor, then formats the
    /// stored rows. Both phases read the same nine parallel arrays, indexed from 1 up to the
    /// fetched row count.
    /// </summary>
    [PBFunctionAttribute(PBName = "of_get_propgov_addrs", AccessModifier = PBModifier.Public, FunctionType = PBFunctionType.Function)]
    public virtual void of_get_propgov_addrs()
    {
        PBLong l_postcode = PBLong.DefaultValue;
        PBUnboundedLongArray l_postcodes = new PBUnboundedLongArray();
        PBLong l_n = PBLong.DefaultValue;
        PBLong l_rtn = PBLong.DefaultValue;
        PBLong l_assess_id = PBLong.DefaultValue;
        PBUnboundedLongArray l_assess_ids = new PBUnboundedLongArray();
        PBLong l_count = PBLong.DefaultValue;
        PBLong l_key = PBLong.DefaultValue;
        PBLong l_pos = PBLong.DefaultValue;
        PBLong l_houseno1 = PBLong.DefaultValue;
        PBUnboundedLongArray l_houseno1s = new PBUnboundedLongArray();
        PBLong l_search_n = PBLong.DefaultValue;
        PBUnboundedStringArray l_streetnames = new PBUnboundedStringArray();
        PBUnboundedStringArray l_suburbs = new PBUnboundedStringArray();
        PBUnboundedStringArray l_street_abbrs = new PBUnboundedStringArray();
        PBString ls_result = PBString.DefaultValue;
        PBString ls_part1 = PBString.DefaultValue;
        PBString ls_part2 = PBString.DefaultValue;
        PBString ls_sql = PBString.DefaultValue;
        PBString ls_houseno1 = PBString.DefaultValue;
        PBString ls_streetname = PBString.DefaultValue;
        PBString ls_streettype = PBString.DefaultValue;
        PBString ls_suburb = PBString.DefaultValue;
        PBString ls_street_abbr = PBString.DefaultValue;
        PBString ls_houseno_desc = PBString.DefaultValue;
        PBString ls_description = PBString.DefaultValue;
        PBUnboundedStringArray l_streettypes = new PBUnboundedStringArray();
        PBString ls_houseno = PBString.DefaultValue;
        PBUnboundedStringArray l_housenos = new PBUnboundedStringArray();
        PBUnboundedDecimalArray l_prop_assessno = new PBUnboundedDecimalArray(6);
        PBDecimal ld_prop_assessno = new PBDecimal(0m, 6);
        c__search_details ls_prop = (c__search_details) ((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
        DBCursor lc_mycursor = null;
        // Any property system other than "G" adds no results and sends no query.
        if (istr_property_sys != new PBString("G"))
        {
            return;
        }
        ls_result = new PBString("Property&Rating Address");
        ls_part1 = PBSystemFunctions.Trim(istr_part1);
        ls_part2 = PBSystemFunctions.Trim(istr_part2);
        // DISTINCT applies to the whole select list, not just Assessment_id. The column order here
        // must match the fetch list and data types used below.
        ls_sql = new PBString("Select distinct (Assessment_id), Assess_Number, Addr_House_Number_1, Addr_House_Number, Street_NameX, Street_Type_Name, Locality_name,") + new PBString(" locality_postcode, street_type_abbreviation from Elrilin_Property_Addresses where (");
        // A numeric first term is matched exactly against the house number, and the optional
        // second term narrows by street name. For example, "12" and "smith" give Addr_House_Number
        // = '12' and Upper(Street_NameX) like '%SMITH%'. A non-numeric first term is used as the
        // street-name filter, and the second term is ignored.
        if (PBSystemFunctions.IsNumber(ls_part1))
        {
            ls_sql = ls_sql + new PBString("Assess_Number > 0 and Addr_House_Number = '") + of_escape_sql(ls_part1) + new PBString("'");
            if (ls_part2 != new PBString(""))
            {
                ls_sql = ls_sql + new PBString(" and Upper(Street_NameX) like '%") + of_escape_sql(PBSystemFunctions.Upper(ls_part2)) + new PBString("%'");
            }
        }
        else
        {
            ls_sql = ls_sql + new PBString("Assess_Number > 0 and Upper(Street_NameX) like '%") + of_escape_sql(PBSystemFunctions.Upper(ls_part1)) + new PBString("%'");
        }
        // Closes the parenthesis opened at the end of the base SELECT, so the whole filter is
        // grouped.
        ls_sql = ls_sql + new PBString(")");
        lc_mycursor = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
        // The statement must be prepared on the dynamic staging area before the cursor is opened
        // from it.
        PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, proptransobj);
        if (lc_mycursor == null)
        {
            lc_mycursor = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
        }
        PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, lc_mycursor, new DBStatement("__DBVARPrefix_lc_mycursor"), null);
        l_n = (PBLong)(int)0;
        l_rtn = (PBLong)(int)0;
        // Keeps fetching while l_rtn is 0. Any nonzero SQLCode from proptransobj ends the loop,
        // whether it signals end of data or an error.
        for (; l_rtn == (PBLong)(int)0; )
        {
            // The nine entries follow the SELECT column order. Each must line up with the data
            // type at the same position in the list passed to Fetch.
            IPBValue[] __pb_fetch_value_list__ = new IPBValue[]
            {
                l_assess_id,
                ld_prop_assessno,
                l_houseno1,
                ls_houseno,
                ls_streetname,
                ls_streettype,
                ls_suburb,
                l_postcode,
                ls_street_abbr
            };
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, (DBDeclaration) lc_mycursor, new DBStatement(new DBOutputVarInfo[]
            {
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false)
            }, DBFetchDirection.Next), new PBDataType[]
            {
                PBDataType.Long,
                PBDataType.Decimal,
                PBDataType.Long,
                PBDataType.String,
                PBDataType.String,
                PBDataType.String,
                PBDataType.String,
                PBDataType.Long,
                PBDataType.String
            }, __pb_fetch_value_list__);
            // After the fetch, the values are copied from the list back into the typed locals.
            l_assess_id = (PBLong) __pb_fetch_value_list__[0];
            ld_prop_assessno = (PBDecimal) __pb_fetch_value_list__[1];
            l_houseno1 = (PBLong) __pb_fetch_value_list__[2];
            ls_houseno = (PBString) __pb_fetch_value_list__[3];
            ls_streetname = (PBString) __pb_fetch_value_list__[4];
            ls_streettype = (PBString) __pb_fetch_value_list__[5];
            ls_suburb = (PBString) __pb_fetch_value_list__[6];
            l_postcode = (PBLong) __pb_fetch_value_list__[7];
            ls_street_abbr = (PBString) __pb_fetch_value_list__[8];
            l_rtn = proptransobj.SQLCode;
            if (l_rtn == (PBLong)(int)0)
            {
                l_n++;
                // Passing il_limit sets l_rtn to end the loop after this row. The row itself is
                // still stored below.
                if (l_n > il_limit)
                {
                    l_rtn = (PBLong)(int)1;
                }
                // Extend grows each array to l_n, so every array gets this row at the same index.
                l_assess_ids[((PBUnboundedArray)l_assess_ids).Extend((int)l_n)] = l_assess_id;
                l_prop_assessno[((PBUnboundedArray)l_prop_assessno).Extend((int)l_n)] = ld_prop_assessno;
                l_streetnames[((PBUnboundedArray)l_streetnames).Extend((int)l_n)] = ls_streetname;
                l_streettypes[((PBUnboundedArray)l_streettypes).Extend((int)l_n)] = ls_streettype;
                l_suburbs[((PBUnboundedArray)l_suburbs).Extend((int)l_n)] = ls_suburb;
                l_postcodes[((PBUnboundedArray)l_postcodes).Extend((int)l_n)] = l_postcode;
                l_street_abbrs[((PBUnboundedArray)l_street_abbrs).Extend((int)l_n)] = ls_street_abbr;
                l_housenos[((PBUnboundedArray)l_housenos).Extend((int)l_n)] = ls_houseno;
                l_houseno1s[((PBUnboundedArray)l_houseno1s).Extend((int)l_n)] = l_houseno1;
            }
        }
        PBSQL.Close(PBSession.CurrentSession.rtthis, (DBDeclaration)lc_mycursor);
        // All nine arrays have the same length, so the bound of l_assess_ids is used for all of
        // them.
        l_count = PBSystemFunctions.UpperBound((PBAny)(PBArray)l_assess_ids);
        l_n = (PBLong)(int)1;
        for (; l_n <= l_count; l_n += (PBLong)1)
        {
            l_key = (PBLong)l_assess_ids[(int)l_n];
            ld_prop_assessno.AssignFrom((PBDecimal)l_prop_assessno[(int)l_n]);
            l_houseno1 = (PBLong)l_houseno1s[(int)l_n];
            ls_houseno = (PBString)l_housenos[(int)l_n];
            ls_streetname = (PBString)l_streetnames[(int)l_n];
            ls_street_abbr = (PBString)l_street_abbrs[(int)l_n];
            ls_suburb = (PBString)l_suburbs[(int)l_n];
            l_postcode = (PBLong)l_postcodes[(int)l_n];
            ls_streettype = (PBString)l_streettypes[(int)l_n];
            // A null numeric house number becomes an empty string, so the later concatenations do
            // not work on a null value.
            if (PBSystemFunctions.IsNull((PBAny)l_houseno1))
            {
                ls_houseno1 = new PBString("");
            }
            else
            {
                ls_houseno1 = PBSystemFunctions.String((PBAny)l_houseno1);
            }
            // The text house number is preferred when it is present. For example, "12A" with
            // numeric 12 gives "12A". A null or empty text with 12 gives "12", and both null gives
            // "".
            if (PBSystemFunctions.IsNull((PBAny)ls_houseno) | ls_houseno == new PBString(""))
            {
                ls_houseno_desc = ls_houseno1;
            }
            else
            {
                ls_houseno_desc = ls_houseno;
            }
            if (PBSystemFunctions.IsNull((PBAny)ls_streetname))
            {
                ls_streetname = new PBString("");
            }
            if (PBSystemFunctions.IsNull((PBAny)ls_street_abbr))
            {
                ls_street_abbr = new PBString("");
            }
            // The street type abbreviation is cut from the street name when it ends the name as a
            // separate word. For example, "SMITH ST" with "ST" becomes "SMITH ", and the Trim below removes the
            // trailing space. The full street type is appended later instead.
            if (ls_street_abbr != new PBString(""))
            {
                l_pos = PBSystemFunctions.Len(ls_streetname) - PBSystemFunctions.Len(ls_street_abbr);
                // The cut is only tried when the name is longer than the abbreviation. For
                // example, a name "ST" with abbreviation "ST" gives l_pos 0 and is left unchanged.
                if (l_pos > (PBLong)(int)0)
                {
                    if (PBSystemFunctions.Mid(ls_streetname, l_pos, PBSystemFunctions.Len(ls_street_abbr) + (PBLong)(int)1) == new PBString(" ") + ls_street_abbr)
                    {
                        ls_streetname = PBSystemFunctions.Mid(ls_streetname, (PBLong)(int)1, l_pos);
                    }
                }
            }
            if (PBSystemFunctions.IsNull((PBAny)ls_suburb))
            {
                ls_suburb = new PBString("");
            }
            // key_id carries the assessment id as text, so the result can be traced back to its
            // assessment.
            ls_prop.key_id = PBSystemFunctions.String((PBAny)l_key);
            ls_prop.result_type = ls_result;
            // The house-number part is the text chosen above, falling back to the numeric form.
            if (ls_houseno1 == ls_houseno_desc)
            {
                ls_description = ls_houseno1;
            }
            else if (ls_houseno_desc != new PBString(""))
            {
                ls_description = ls_houseno_desc;
            }
            else
            {
                ls_description = ls_houseno1;
            }
            // Each part is joined with a space and then trimmed, so an empty part leaves no stray
            // space at either end. For example, "12A", "SMITH", "STREET" and "SPRINGFIELD" give
            // "12A SMITH STREET SPRINGFIELD".
            ls_description = PBSystemFunctions.Trim(ls_description + new PBString(" ") + ls_streetname);
            ls_description = PBSystemFunctions.Trim(ls_description + new PBString(" ") + ls_streettype);
            ls_description = PBSystemFunctions.Trim(ls_description + new PBString(" ") + ls_suburb);
            l_rtn = PBSystemFunctions.Len(ls_description);
            // Descriptions longer than 100 characters are cut to their first 100.
            if (l_rtn > (PBLong)(int)100)
            {
                ls_description = PBSystemFunctions.Mid(ls_description, (PBLong)(int)1, (PBLong)(int)100);
            }
            ls_prop.description = ls_description;
            // New results go after any entries already in search_dets, so earlier searches are
            // kept.
            l_search_n = PBSystemFunctions.UpperBound((PBAny)(PBArray)ist_search_list.search_dets);
            l_search_n++;
            // ls_prop is one instance reused for every row, so a clone from PBClone is appended
            // rather than ls_prop itself.
            ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)l_search_n)] = (c__search_details)PBSystemFunctions.PBClone((PBPowerObject)ls_prop);
        }
    }

    /// <summary>
    /// Doubles each single quote so the value can sit inside a quoted SQL literal. For example,
    /// O'BRIEN becomes O''BRIEN. A null reference, a PowerBuilder null or a null inner string is
    /// returned unchanged.
    /// </summary>
    private static PBString of_escape_sql(PBString as_value)
    {
        if ((object)as_value == null || (bool)PBSystemFunctions.IsNull((PBAny)as_value) || as_value.Value == null)
        {
            return as_value;
        }
        return new PBString(as_value.Value.Replace("'", "''"));
    }
}
