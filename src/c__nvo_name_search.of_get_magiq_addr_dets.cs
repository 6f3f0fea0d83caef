/*
 * Looks up one customer's postal and street address lines by the key in il_name_ctr. It breaks
 * each non-empty address into house number, house text, street, street type, locality and
 * postcode, tries to match it to a property record, and appends the result as a new row of
 * dw_addr_list. Two near-identical blocks handle the street address and then the postal address,
 * so one call adds zero, one or two rows, with the street row first. Both blocks share the same
 * working variables and send every query through proptransobj. Both use of_split_address and
 * of_strip_house_no, so changing either helper changes both kinds of row.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System;

public partial class c__nvo_name_search : PBNonVisualObject
{
    /// <summary>
    /// Takes no parameters and returns nothing. Its inputs are the instance values il_name_ctr,
    /// proptransobj and istr_prop_sys_name, and its only effect is the rows it adds to
    /// dw_addr_list. Nothing is added if the customer query sets a non-zero SQLCode or if both
    /// first address lines come back empty.
    /// </summary>
    [PBFunctionAttribute("of_get_magiq_addr_dets", PBModifier.Public, PBFunctionType.Subroutine)]
    public virtual void of_get_magiq_addr_dets()
    {
        // ll_rc holds the positions LastPos returns during the locality cleanup; ll_rc1 holds the
        // SQLCode of the customer query.
        PBLong ll_rc = PBLong.DefaultValue;
        PBLong ll_rc1 = PBLong.DefaultValue;
        PBLong ll_count = PBLong.DefaultValue;
        // ll_address_ctr receives property_id from the property lookup. It goes into the
        // address_ctr column and decides whether property_no gets the assessment id.
        PBLong ll_address_ctr = PBLong.DefaultValue;
        PBString ls_ha_house_no = PBString.DefaultValue;
        PBString ls_ha_street_name = PBString.DefaultValue;
        PBString ls_ha_type_name = PBString.DefaultValue;
        PBString ls_ha_locality_name = PBString.DefaultValue;
        PBString ls_ha_house_number = PBString.DefaultValue;
        PBString ls_ha_postcode = PBString.DefaultValue;
        PBString ls_property_no = PBString.DefaultValue;
        // ls_conf_ind is not assigned anywhere in this method, so the conf_ind column of each
        // added row gets its declared default.
        PBString ls_conf_ind = PBString.DefaultValue;
        PBString ls_assessment_id = PBString.DefaultValue;
        PBString ls_temp_string = PBString.DefaultValue;
        PBString ls_postal_address_1 = PBString.DefaultValue;
        PBString ls_postal_address_2 = PBString.DefaultValue;
        PBString ls_postal_address_3 = PBString.DefaultValue;
        PBString ls_postal_address_4 = PBString.DefaultValue;
        PBString ls_postal_address_postcode = PBString.DefaultValue;
        PBString ls_street_address_1 = PBString.DefaultValue;
        PBString ls_street_address_2 = PBString.DefaultValue;
        PBString ls_street_address_3 = PBString.DefaultValue;
        PBString ls_street_address_4 = PBString.DefaultValue;
        PBString ls_street_address_postcode = PBString.DefaultValue;
        PBString ls_postal_address = PBString.DefaultValue;
        // The ten output slots must stay in the same order as the ten columns in the select list
        // and the ten entries of le_cust_types. Results are read back by index from this array,
        // not from the variables it was built from.
        IPBValue[] lv_cust_outputs = new IPBValue[10]{ls_postal_address_1, ls_postal_address_2, ls_postal_address_3, ls_postal_address_4, ls_postal_address_postcode, ls_street_address_1, ls_street_address_2, ls_street_address_3, ls_street_address_4, ls_street_address_postcode};
        IPBValue[] lv_cust_key = new IPBValue[1]{il_name_ctr};
        // il_name_ctr is bound as the one input between the two text pieces of the statement.
        DBStatement lo_cust_select = new DBStatement(new string[2]{"select distinct postal_address_1,postal_address_2,postal_address_3,postal_address_4,postal_address_postcode,   street_address_1,street_address_2,street_address_3,street_address_4,street_address_postcode     from vn_view_elrilin_customers    where customer_id = ", " "}, lv_cust_key);
        DBStatement lo_cust_select_out = new DBStatement(lo_cust_select, new DBOutputVarInfo[10]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
        IPBValue[] lv_cust_inputs = new IPBValue[1]{il_name_ctr};
        PBDataType[] le_cust_types = new PBDataType[10]{PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING};
        // Runs the select through proptransobj and fills lv_cust_outputs. The outcome is not
        // returned here; it is read from proptransobj.SQLCode just below.
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lo_cust_select_out, lv_cust_inputs, lv_cust_outputs, le_cust_types, proptransobj);
        // Copies each fetched column back out by position: indexes 0 to 4 are the postal lines and
        // postcode, 5 to 9 the street lines and postcode.
        ls_postal_address_1 = (PBString)lv_cust_outputs[0];
        ls_postal_address_2 = (PBString)lv_cust_outputs[1];
        ls_postal_address_3 = (PBString)lv_cust_outputs[2];
        ls_postal_address_4 = (PBString)lv_cust_outputs[3];
        ls_postal_address_postcode = (PBString)lv_cust_outputs[4];
        ls_street_address_1 = (PBString)lv_cust_outputs[5];
        ls_street_address_2 = (PBString)lv_cust_outputs[6];
        ls_street_address_3 = (PBString)lv_cust_outputs[7];
        ls_street_address_4 = (PBString)lv_cust_outputs[8];
        ls_street_address_postcode = (PBString)lv_cust_outputs[9];
        // Only SQLCode 0 goes on. Any other code, including PowerBuilder's not-found code 100,
        // leaves dw_addr_list untouched.
        ll_rc1 = proptransobj.SQLCode;
        if ((bool)(ll_rc1 == new PBInt(0)))
        {
            // Null columns become empty strings so the tests against "" and the string joins below
            // work. In PowerBuilder, comparing or concatenating a null yields null, so a null line
            // would neither match "" nor join cleanly.
            if ((bool)(PBSystemFunctions.IsNull(ls_postal_address_1)))
                ls_postal_address_1 = new PBString("");
            if ((bool)(PBSystemFunctions.IsNull(ls_postal_address_2)))
                ls_postal_address_2 = new PBString("");
            if ((bool)(PBSystemFunctions.IsNull(ls_postal_address_3)))
                ls_postal_address_3 = new PBString("");
            if ((bool)(PBSystemFunctions.IsNull(ls_postal_address_4)))
                ls_postal_address_4 = new PBString("");
            if ((bool)(PBSystemFunctions.IsNull(ls_postal_address_postcode)))
                ls_postal_address_postcode = new PBString("");
            if ((bool)(PBSystemFunctions.IsNull(ls_street_address_1)))
                ls_street_address_1 = new PBString("");
            if ((bool)(PBSystemFunctions.IsNull(ls_street_address_2)))
                ls_street_address_2 = new PBString("");
            if ((bool)(PBSystemFunctions.IsNull(ls_street_address_3)))
                ls_street_address_3 = new PBString("");
            if ((bool)(PBSystemFunctions.IsNull(ls_street_address_4)))
                ls_street_address_4 = new PBString("");
            if ((bool)(PBSystemFunctions.IsNull(ls_street_address_postcode)))
                ls_street_address_postcode = new PBString("");
            // With neither a first street line nor a first postal line there is nothing to split,
            // so the method ends here without adding a row.
            if ((bool)(ls_street_address_1 == new PBString("") & ls_postal_address_1 == new PBString("")))
                return;
            if ((bool)(ls_street_address_1 != new PBString("")))
            {
                // of_split_address fills the four working variables by reference from the first
                // street line. Below, ls_ha_house_number must be numeric and ls_ha_house_no is the
                // fuller house text, and each can fall back on the other.
                of_split_address(ls_street_address_1, ref ls_ha_house_number, ref ls_ha_house_no, ref ls_ha_street_name, ref ls_ha_type_name);
                ls_ha_locality_name = ls_street_address_2;
                ls_ha_postcode = ls_street_address_postcode;
                // Strips a trailing state code from the locality. LastPos finds the last " VIC",
                // and the character just after it (position rc + 4) must be missing or a space, so
                // words that merely start with the code are kept. Mid(1, rc) keeps everything up
                // to and including the space before the code. Example: "BENDIGO VIC" gives rc 8,
                // Mid at 12 is "", and the locality becomes "BENDIGO ", whose trailing space Trim
                // removes below.
                ll_rc = PBSystemFunctions.LastPos(ls_ha_locality_name, new PBString(" VIC"));
                if ((bool)(ll_rc > new PBInt(0) & (PBSystemFunctions.Mid(ls_ha_locality_name, ll_rc + new PBInt(4), new PBInt(1)) == new PBString("") | PBSystemFunctions.Mid(ls_ha_locality_name, ll_rc + new PBInt(4), new PBInt(1)) == new PBString(" "))))
                    ls_ha_locality_name = PBSystemFunctions.Mid(ls_ha_locality_name, new PBInt(1), ll_rc);
                // Each check runs on the result of the one before it. Text after the code is also
                // dropped: "ALBURY NSW 2640" gives rc 7, position 11 is a space, and the locality
                // becomes "ALBURY ".
                ll_rc = PBSystemFunctions.LastPos(ls_ha_locality_name, new PBString(" NSW"));
                if ((bool)(ll_rc > new PBInt(0) & (PBSystemFunctions.Mid(ls_ha_locality_name, ll_rc + new PBInt(4), new PBInt(1)) == new PBString("") | PBSystemFunctions.Mid(ls_ha_locality_name, ll_rc + new PBInt(4), new PBInt(1)) == new PBString(" "))))
                    ls_ha_locality_name = PBSystemFunctions.Mid(ls_ha_locality_name, new PBInt(1), ll_rc);
                // Two-letter codes look one character earlier, at rc + 3. The follow-on test
                // matters most here: in "EAST SANDGATE" the last " SA" is at 5 and position 8
                // holds "N", so the locality is left whole.
                ll_rc = PBSystemFunctions.LastPos(ls_ha_locality_name, new PBString(" SA"));
                if ((bool)(ll_rc > new PBInt(0) & (PBSystemFunctions.Mid(ls_ha_locality_name, ll_rc + new PBInt(3), new PBInt(1)) == new PBString("") | PBSystemFunctions.Mid(ls_ha_locality_name, ll_rc + new PBInt(3), new PBInt(1)) == new PBString(" "))))
                    ls_ha_locality_name = PBSystemFunctions.Mid(ls_ha_locality_name, new PBInt(1), ll_rc);
                // Same rule for " WA": "PERTH WA" gives rc 6, position 9 is past the end, and the
                // locality becomes "PERTH ".
                ll_rc = PBSystemFunctions.LastPos(ls_ha_locality_name, new PBString(" WA"));
                if ((bool)(ll_rc > new PBInt(0) & (PBSystemFunctions.Mid(ls_ha_locality_name, ll_rc + new PBInt(3), new PBInt(1)) == new PBString("") | PBSystemFunctions.Mid(ls_ha_locality_name, ll_rc + new PBInt(3), new PBInt(1)) == new PBString(" "))))
                    ls_ha_locality_name = PBSystemFunctions.Mid(ls_ha_locality_name, new PBInt(1), ll_rc);
                // Only VIC, NSW, SA, WA and QLD are looked for; any other trailing text stays in
                // the locality.
                ll_rc = PBSystemFunctions.LastPos(ls_ha_locality_name, new PBString(" QLD"));
                if ((bool)(ll_rc > new PBInt(0) & (PBSystemFunctions.Mid(ls_ha_locality_name, ll_rc + new PBInt(4), new PBInt(1)) == new PBString("") | PBSystemFunctions.Mid(ls_ha_locality_name, ll_rc + new PBInt(4), new PBInt(1)) == new PBString(" "))))
                    ls_ha_locality_name = PBSystemFunctions.Mid(ls_ha_locality_name, new PBInt(1), ll_rc);
                // A house number that is null, empty or not numeric is replaced by what
                // of_strip_house_no derives from the fuller house text. So house_number comes from
                // house_no whenever the split gave no plain number.
                if ((bool)(PBSystemFunctions.IsNull(ls_ha_house_number) | ls_ha_house_number == new PBString("") | !PBSystemFunctions.IsNumber(ls_ha_house_number)))
                    ls_ha_house_number = of_strip_house_no(ls_ha_house_no);
                // If the fuller house text is null or empty it takes the house number. Otherwise
                // it is cut to its first 25 characters, the value later written to house_no_suffix
                // and used in the lookup.
                if ((bool)(PBSystemFunctions.IsNull(ls_ha_house_no) | ls_ha_house_no == new PBString("")))
                {
                    ls_ha_house_no = ls_ha_house_number;
                }
                else
                {
                    ls_ha_house_no = PBSystemFunctions.Mid(ls_ha_house_no, new PBInt(1), new PBInt(25));
                }
                // Nulls from the split, or an empty fetched locality or postcode, become empty
                // strings before trimming and before the lookup pattern is built.
                if ((bool)(PBSystemFunctions.IsNull(ls_ha_street_name)))
                    ls_ha_street_name = new PBString("");
                if ((bool)(PBSystemFunctions.IsNull(ls_ha_type_name)))
                    ls_ha_type_name = new PBString("");
                if ((bool)(PBSystemFunctions.IsNull(ls_ha_locality_name)))
                    ls_ha_locality_name = new PBString("");
                if ((bool)(PBSystemFunctions.IsNull(ls_ha_postcode)))
                    ls_ha_postcode = new PBString("");
                // Trim removes the space left by the state-code cut above, as well as any other
                // leading or trailing blanks.
                ls_ha_street_name = PBSystemFunctions.Trim(ls_ha_street_name);
                ls_ha_type_name = PBSystemFunctions.Trim(ls_ha_type_name);
                ls_ha_locality_name = PBSystemFunctions.Trim(ls_ha_locality_name);
                ls_ha_postcode = PBSystemFunctions.Trim(ls_ha_postcode);
                // WordCap upper-cases the first letter of each word and lower-cases the rest, e.g.
                // "HIGH" becomes "High". The postcode is only trimmed.
                ls_ha_street_name = PBSystemFunctions.WordCap(ls_ha_street_name);
                ls_ha_type_name = PBSystemFunctions.WordCap(ls_ha_type_name);
                ls_ha_locality_name = PBSystemFunctions.WordCap(ls_ha_locality_name);
                // These start values seed the lookup's output slots, because lv_outputs is built
                // from them.
                ll_address_ctr = new PBInt(0);
                ls_assessment_id = new PBString("");
                // LIKE pattern for street_address_1 made of the street name, a space, the first
                // letter of the type and a wildcard. Street "High" with type "Street" gives "High
                // S%". An empty type gives "High %".
                ls_temp_string = ls_ha_street_name + new PBString(" ") + PBSystemFunctions.Mid(ls_ha_type_name, new PBInt(1), new PBInt(1)) + new PBString("%");
                // An empty house text picks the query that requires house_no to be null; any other
                // value must match house_no exactly.
                if ((bool)(ls_ha_house_no == new PBString("")))
                {
                    // Looks up a property with no house number by street pattern and locality.
                    IPBValue[] lv_outputs = new IPBValue[2]{ll_address_ctr, ls_assessment_id};
                    DBStatement lo_select = new DBStatement(new string[3]{"select property_id,assessment_id     from ra_view_elrilin    where house_no is null and street_address_1 like ", " and street_address_2 = ", "    "}, new IPBValue[2]{ls_temp_string, ls_ha_locality_name});
                    DBStatement lo_select_out = new DBStatement(lo_select, new DBOutputVarInfo[2]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
                    IPBValue[] lv_inputs = new IPBValue[2]{ls_temp_string, ls_ha_locality_name};
                    // One type per fetched column: property_id as a double and assessment_id as a
                    // string.
                    PBDataType[] le_types = new PBDataType[2]{PBDataType.DOUBLE, PBDataType.STRING};
                    PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lo_select_out, lv_inputs, lv_outputs, le_types, proptransobj);
                    // The fetched values are read back from the output array; property_id is
                    // stored in a PBLong.
                    ll_address_ctr = (PBLong)lv_outputs[0];
                    ls_assessment_id = (PBString)lv_outputs[1];
                }
                else
                {
                    IPBValue[] lv_outputs = new IPBValue[2]{ll_address_ctr, ls_assessment_id};
                    // This query adds the condition that house_no equals the house text, cut to 25
                    // characters above.
                    DBStatement lo_select = new DBStatement(new string[4]{"select property_id,assessment_id     from ra_view_elrilin    where house_no = ", " and street_address_1 like ", " and street_address_2 = ", "    "}, new IPBValue[3]
                    {
                      ls_ha_house_no, 
                      ls_temp_string, 
                      ls_ha_locality_name
                    });
                    DBStatement lo_select_out = new DBStatement(lo_select, new DBOutputVarInfo[2]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
                    IPBValue[] lv_inputs = new IPBValue[3]
                    {
                      ls_ha_house_no, 
                      ls_temp_string, 
                      ls_ha_locality_name
                    };
                    PBDataType[] le_types = new PBDataType[2]{PBDataType.DOUBLE, PBDataType.STRING};
                    PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lo_select_out, lv_inputs, lv_outputs, le_types, proptransobj);
                    ll_address_ctr = (PBLong)lv_outputs[0];
                    ls_assessment_id = (PBString)lv_outputs[1];
                }
                // A non-zero property_id counts as a match, and its assessment_id becomes the
                // property number. Zero leaves property_no empty.
                if ((bool)(ll_address_ctr != new PBInt(0)))
                {
                    ls_property_no = ls_assessment_id;
                }
                else
                {
                    ls_property_no = new PBString("");
                }
                // The new values go to row RowCount() + 1, the position just after the last
                // existing row; with 3 rows present they are written to row 4.
                ll_count = dw_addr_list.RowCount() + new PBInt(1);
                // Each column is written through dw_addr_list.Object, indexed by column name,
                // buffer number 1 and the row number from above.
                PBDWObject lo_dwo_house_number = dw_addr_list.Object;
                PBString ls_col_house_number = new PBString("house_number");
                PBUInt lu_buf_house_number = new PBUInt((ushort)1);
                ((PBExtObject)lo_dwo_house_number)[ls_col_house_number, lu_buf_house_number, new PBUnboundedLongArray(new PBLong[1]{ll_count})] = (PBAny)ls_ha_house_number;
                // house_no_suffix receives the fuller house text held in ls_ha_house_no.
                PBDWObject lo_dwo_house_no_suffix = dw_addr_list.Object;
                PBString ls_col_house_no_suffix = new PBString("house_no_suffix");
                PBUInt lu_buf_house_no_suffix = new PBUInt((ushort)1);
                ((PBExtObject)lo_dwo_house_no_suffix)[ls_col_house_no_suffix, lu_buf_house_no_suffix, new PBUnboundedLongArray(new PBLong[1]{ll_count})] = (PBAny)ls_ha_house_no;
                PBDWObject lo_dwo_street_name = dw_addr_list.Object;
                PBString ls_col_street_name = new PBString("street_name");
                PBUInt lu_buf_street_name = new PBUInt((ushort)1);
                ((PBExtObject)lo_dwo_street_name)[ls_col_street_name, lu_buf_street_name, new PBUnboundedLongArray(new PBLong[1]{ll_count})] = (PBAny)ls_ha_street_name;
                PBDWObject lo_dwo_type_name = dw_addr_list.Object;
                PBString ls_col_type_name = new PBString("type_name");
                PBUInt lu_buf_type_name = new PBUInt((ushort)1);
                ((PBExtObject)lo_dwo_type_name)[ls_col_type_name, lu_buf_type_name, new PBUnboundedLongArray(new PBLong[1]{ll_count})] = (PBAny)ls_ha_type_name;
                PBDWObject lo_dwo_locality_name = dw_addr_list.Object;
                PBString ls_col_locality_name = new PBString("locality_name");
                PBUInt lu_buf_locality_name = new PBUInt((ushort)1);
                ((PBExtObject)lo_dwo_locality_name)[ls_col_locality_name, lu_buf_locality_name, new PBUnboundedLongArray(new PBLong[1]{ll_count})] = (PBAny)ls_ha_locality_name;
                PBDWObject lo_dwo_postcode = dw_addr_list.Object;
                PBString ls_col_postcode = new PBString("postcode");
                PBUInt lu_buf_postcode = new PBUInt((ushort)1);
                ((PBExtObject)lo_dwo_postcode)[ls_col_postcode, lu_buf_postcode, new PBUnboundedLongArray(new PBLong[1]{ll_count})] = (PBAny)ls_ha_postcode;
                PBDWObject lo_dwo_property_no = dw_addr_list.Object;
                PBString ls_col_property_no = new PBString("property_no");
                PBUInt lu_buf_property_no = new PBUInt((ushort)1);
                ((PBExtObject)lo_dwo_property_no)[ls_col_property_no, lu_buf_property_no, new PBUnboundedLongArray(new PBLong[1]{ll_count})] = (PBAny)ls_property_no;
                // address_id is set to 0 on each row this method adds.
                PBDWObject lo_dwo_address_id = dw_addr_list.Object;
                PBString ls_col_address_id = new PBString("address_id");
                PBUInt lu_buf_address_id = new PBUInt((ushort)1);
                ((PBExtObject)lo_dwo_address_id)[ls_col_address_id, lu_buf_address_id, new PBUnboundedLongArray(new PBLong[1]{ll_count})] = (PBAny)new PBInt(0);
                // address_ctr gets whatever property_id the lookup left in ll_address_ctr, the
                // same value that chose property_no.
                PBDWObject lo_dwo_address_ctr = dw_addr_list.Object;
                PBString ls_col_address_ctr = new PBString("address_ctr");
                PBUInt lu_buf_address_ctr = new PBUInt((ushort)1);
                ((PBExtObject)lo_dwo_address_ctr)[ls_col_address_ctr, lu_buf_address_ctr, new PBUnboundedLongArray(new PBLong[1]{ll_count})] = (PBAny)ll_address_ctr;
                PBDWObject lo_dwo_conf_ind = dw_addr_list.Object;
                PBString ls_col_conf_ind = new PBString("conf_ind");
                PBUInt lu_buf_conf_ind = new PBUInt((ushort)1);
                ((PBExtObject)lo_dwo_conf_ind)[ls_col_conf_ind, lu_buf_conf_ind, new PBUnboundedLongArray(new PBLong[1]{ll_count})] = (PBAny)ls_conf_ind;
                // prop_sys is the fixed code "X" on each row this method adds.
                PBDWObject lo_dwo_prop_sys = dw_addr_list.Object;
                PBString ls_col_prop_sys = new PBString("prop_sys");
                PBUInt lu_buf_prop_sys = new PBUInt((ushort)1);
                ((PBExtObject)lo_dwo_prop_sys)[ls_col_prop_sys, lu_buf_prop_sys, new PBUnboundedLongArray(new PBLong[1]{ll_count})] = (PBAny)new PBString("X");
                // prop_name is copied from istr_prop_sys_name.
                PBDWObject lo_dwo_prop_name = dw_addr_list.Object;
                PBString ls_col_prop_name = new PBString("prop_name");
                PBUInt lu_buf_prop_name = new PBUInt((ushort)1);
                ((PBExtObject)lo_dwo_prop_name)[ls_col_prop_name, lu_buf_prop_name, new PBUnboundedLongArray(new PBLong[1]{ll_count})] = (PBAny)istr_prop_sys_name;
            }
            // Postal block: it runs whether or not the street block ran, so a customer with both
            // addresses gets two rows. The postal lines are first reduced to a street part and a
            // locality line, then handled the same way as above.
            if ((bool)(ls_postal_address_1 != new PBString("")))
            {
                if ((bool)(ls_postal_address_4 != new PBString("")))
                {
                    ls_postal_address = ls_postal_address_1 + new PBString(" ") + ls_postal_address_2 + new PBString(" ") + ls_postal_address_3;
                    ls_ha_locality_name = ls_postal_address_4;
                }
                else if ((bool)(ls_postal_address_3 != new PBString("")))
                {
                    ls_postal_address = ls_postal_address_1 + new PBString(" ") + ls_postal_address_2;
                    ls_ha_locality_name = ls_postal_address_3;
                }
                else if ((bool)(ls_postal_address_2 != new PBString("")))
                {
                    ls_postal_address = ls_postal_address_1;
                    ls_ha_locality_name = ls_postal_address_2;
                }
                else
                {
                    ls_postal_address = ls_postal_address_1;
                    ls_ha_locality_name = new PBString("");
                }
                // When only line 1 is filled, it is the whole street part and there is no
                // locality line.
                of_split_address(ls_postal_address, ref ls_ha_house_number, ref ls_ha_house_no, ref ls_ha_street_name, ref ls_ha_type_name);
                // The postal postcode is used here. The working variables are reused from the
                // street block, so each one is reassigned before use.
                ls_ha_postcode = ls_postal_address_postcode;
                // Same state-code cut as in the street block, applied to the chosen postal
                // locality: "GEELONG VIC" becomes "GEELONG " here and "Geelong" after Trim and
                // WordCap.
                ll_rc = PBSystemFunctions.LastPos(ls_ha_locality_name, new PBString(" VIC"));
                if ((bool)(ll_rc > new PBInt(0) & (PBSystemFunctions.Mid(ls_ha_locality_name, ll_rc + new PBInt(4), new PBInt(1)) == new PBString("") | PBSystemFunctions.Mid(ls_ha_locality_name, ll_rc + new PBInt(4), new PBInt(1)) == new PBString(" "))))
                    ls_ha_locality_name = PBSystemFunctions.Mid(ls_ha_locality_name, new PBInt(1), ll_rc);
                ll_rc = PBSystemFunctions.LastPos(ls_ha_locality_name, new PBString(" NSW"));
                if ((bool)(ll_rc > new PBInt(0) & (PBSystemFunctions.Mid(ls_ha_locality_name, ll_rc + new PBInt(4), new PBInt(1)) == new PBString("") | PBSystemFunctions.Mid(ls_ha_locality_name, ll_rc + new PBInt(4), new PBInt(1)) == new PBString(" "))))
                    ls_ha_locality_name = PBSystemFunctions.Mid(ls_ha_locality_name, new PBInt(1), ll_rc);
                ll_rc = PBSystemFunctions.LastPos(ls_ha_locality_name, new PBString(" SA"));
                if ((bool)(ll_rc > new PBInt(0) & (PBSystemFunctions.Mid(ls_ha_locality_name, ll_rc + new PBInt(3), new PBInt(1)) == new PBString("") | PBSystemFunctions.Mid(ls_ha_locality_name, ll_rc + new PBInt(3), new PBInt(1)) == new PBString(" "))))
                    ls_ha_locality_name = PBSystemFunctions.Mid(ls_ha_locality_name, new PBInt(1), ll_rc);
                ll_rc = PBSystemFunctions.LastPos(ls_ha_locality_name, new PBString(" WA"));
                if ((bool)(ll_rc > new PBInt(0) & (PBSystemFunctions.Mid(ls_ha_locality_name, ll_rc + new PBInt(3), new PBInt(1)) == new PBString("") | PBSystemFunctions.Mid(ls_ha_locality_name, ll_rc + new PBInt(3), new PBInt(1)) == new PBString(" "))))
                    ls_ha_locality_name = PBSystemFunctions.Mid(ls_ha_locality_name, new PBInt(1), ll_rc);
                ll_rc = PBSystemFunctions.LastPos(ls_ha_locality_name, new PBString(" QLD"));
                if ((bool)(ll_rc > new PBInt(0) & (PBSystemFunctions.Mid(ls_ha_locality_name, ll_rc + new PBInt(4), new PBInt(1)) == new PBString("") | PBSystemFunctions.Mid(ls_ha_locality_name, ll_rc + new PBInt(4), new PBInt(1)) == new PBString(" "))))
                    ls_ha_locality_name = PBSystemFunctions.Mid(ls_ha_locality_name, new PBInt(1), ll_rc);
                // Same house-number fallback as the street block, using the house text split from
                // the joined postal street part.
                if ((bool)(PBSystemFunctions.IsNull(ls_ha_house_number) | ls_ha_house_number == new PBString("") | !PBSystemFunctions.IsNumber(ls_ha_house_number)))
                    ls_ha_house_number = of_strip_house_no(ls_ha_house_no);
                // Same rule as above: take the house number when there is no house text, otherwise
                // keep at most 25 characters.
                if ((bool)(PBSystemFunctions.IsNull(ls_ha_house_no) | ls_ha_house_no == new PBString("")))
                {
                    ls_ha_house_no = ls_ha_house_number;
                }
                else
                {
                    ls_ha_house_no = PBSystemFunctions.Mid(ls_ha_house_no, new PBInt(1), new PBInt(25));
                }
                // Nulls become empty strings here too, so the pattern and the lookup below never
                // carry a null.
                if ((bool)(PBSystemFunctions.IsNull(ls_ha_street_name)))
                    ls_ha_street_name = new PBString("");
                if ((bool)(PBSystemFunctions.IsNull(ls_ha_type_name)))
                    ls_ha_type_name = new PBString("");
                if ((bool)(PBSystemFunctions.IsNull(ls_ha_locality_name)))
                    ls_ha_locality_name = new PBString("");
                if ((bool)(PBSystemFunctions.IsNull(ls_ha_postcode)))
                    ls_ha_postcode = new PBString("");
                // Trim and WordCap work as in the street block; the postcode is only trimmed.
                ls_ha_street_name = PBSystemFunctions.Trim(ls_ha_street_name);
                ls_ha_type_name = PBSystemFunctions.Trim(ls_ha_type_name);
                ls_ha_locality_name = PBSystemFunctions.Trim(ls_ha_locality_name);
                ls_ha_postcode = PBSystemFunctions.Trim(ls_ha_postcode);
                ls_ha_street_name = PBSystemFunctions.WordCap(ls_ha_street_name);
                ls_ha_type_name = PBSystemFunctions.WordCap(ls_ha_type_name);
                ls_ha_locality_name = PBSystemFunctions.WordCap(ls_ha_locality_name);
                // Resets the lookup outputs so no property_id or assessment id from the street row
                // carries over as the start value for the postal lookup.
                ll_address_ctr = new PBInt(0);
                ls_assessment_id = new PBString("");
                // Builds the same LIKE pattern as above, from the postal street name and the first
                // letter of its type.
                ls_temp_string = ls_ha_street_name + new PBString(" ") + PBSystemFunctions.Mid(ls_ha_type_name, new PBInt(1), new PBInt(1)) + new PBString("%");
                // Picks the query in the same way: an empty house text requires house_no to be
                // null.
                if ((bool)(ls_ha_house_no == new PBString("")))
                {
                    IPBValue[] lv_outputs = new IPBValue[2]{ll_address_ctr, ls_assessment_id};
                    DBStatement lo_select = new DBStatement(new string[3]{"select property_id,assessment_id     from ra_view_elrilin    where house_no is null and street_address_1 like ", " and street_address_2 = ", "    "}, new IPBValue[2]{ls_temp_string, ls_ha_locality_name});
                    DBStatement lo_select_out = new DBStatement(lo_select, new DBOutputVarInfo[2]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
                    IPBValue[] lv_inputs = new IPBValue[2]{ls_temp_string, ls_ha_locality_name};
                    PBDataType[] le_types = new PBDataType[2]{PBDataType.DOUBLE, PBDataType.STRING};
                    PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lo_select_out, lv_inputs, lv_outputs, le_types, proptransobj);
                    ll_address_ctr = (PBLong)lv_outputs[0];
                    ls_assessment_id = (PBString)lv_outputs[1];
                }
                else
                {
                    // Postal lookup that also requires house_no to equal the house text.
                    IPBValue[] lv_outputs = new IPBValue[2]{ll_address_ctr, ls_assessment_id};
                    DBStatement lo_select = new DBStatement(new string[4]{"select property_id,assessment_id     from ra_view_elrilin    where house_no = ", " and street_address_1 like ", " and street_address_2 = ", "    "}, new IPBValue[3]
                    {
                      ls_ha_house_no, 
                      ls_temp_string, 
                      ls_ha_locality_name
                    });
                    DBStatement lo_select_out = new DBStatement(lo_select, new DBOutputVarInfo[2]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
                    IPBValue[] lv_inputs = new IPBValue[3]
                    {
                      ls_ha_house_no, 
                      ls_temp_string, 
                      ls_ha_locality_name
                    };
                    PBDataType[] le_types = new PBDataType[2]{PBDataType.DOUBLE, PBDataType.STRING};
                    PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lo_select_out, lv_inputs, lv_outputs, le_types, proptransobj);
                    ll_address_ctr = (PBLong)lv_outputs[0];
                    ls_assessment_id = (PBString)lv_outputs[1];
                }
                // Same match rule: a non-zero property_id gives the assessment id, otherwise
                // property_no is empty.
                if ((bool)(ll_address_ctr != new PBInt(0)))
                {
                    ls_property_no = ls_assessment_id;
                }
                else
                {
                    ls_property_no = new PBString("");
                }
                // The row count is read again because the street block may already have appended a
                // row; if so, the postal row lands one position further down, e.g. row 5 instead
                // of row 4.
                ll_count = dw_addr_list.RowCount() + new PBInt(1);
                PBDWObject lo_dwo_house_number = dw_addr_list.Object;
                PBString ls_col_house_number = new PBString("house_number");
                PBUInt lu_buf_house_number = new PBUInt((ushort)1);
                ((PBExtObject)lo_dwo_house_number)[ls_col_house_number, lu_buf_house_number, new PBUnboundedLongArray(new PBLong[1]{ll_count})] = (PBAny)ls_ha_house_number;
                PBDWObject lo_dwo_house_no_suffix = dw_addr_list.Object;
                PBString ls_col_house_no_suffix = new PBString("house_no_suffix");
                PBUInt lu_buf_house_no_suffix = new PBUInt((ushort)1);
                ((PBExtObject)lo_dwo_house_no_suffix)[ls_col_house_no_suffix, lu_buf_house_no_suffix, new PBUnboundedLongArray(new PBLong[1]{ll_count})] = (PBAny)ls_ha_house_no;
                PBDWObject lo_dwo_street_name = dw_addr_list.Object;
                PBString ls_col_street_name = new PBString("street_name");
                PBUInt lu_buf_street_name = new PBUInt((ushort)1);
                ((PBExtObject)lo_dwo_street_name)[ls_col_street_name, lu_buf_street_name, new PBUnboundedLongArray(new PBLong[1]{ll_count})] = (PBAny)ls_ha_street_name;
                PBDWObject lo_dwo_type_name = dw_addr_list.Object;
                PBString ls_col_type_name = new PBString("type_name");
                PBUInt lu_buf_type_name = new PBUInt((ushort)1);
                ((PBExtObject)lo_dwo_type_name)[ls_col_type_name, lu_buf_type_name, new PBUnboundedLongArray(new PBLong[1]{ll_count})] = (PBAny)ls_ha_type_name;
                PBDWObject lo_dwo_locality_name = dw_addr_list.Object;
                PBString ls_col_locality_name = new PBString("locality_name");
                PBUInt lu_buf_locality_name = new PBUInt((ushort)1);
                ((PBExtObject)lo_dwo_locality_name)[ls_col_locality_name, lu_buf_locality_name, new PBUnboundedLongArray(new PBLong[1]{ll_count})] = (PBAny)ls_ha_locality_name;
                PBDWObject lo_dwo_postcode = dw_addr_list.Object;
                PBString ls_col_postcode = new PBString("postcode");
                PBUInt lu_buf_postcode = new PBUInt((ushort)1);
                ((PBExtObject)lo_dwo_postcode)[ls_col_postcode, lu_buf_postcode, new PBUnboundedLongArray(new PBLong[1]{ll_count})] = (PBAny)ls_ha_postcode;
                PBDWObject lo_dwo_property_no = dw_addr_list.Object;
                PBString ls_col_property_no = new PBString("property_no");
                PBUInt lu_buf_property_no = new PBUInt((ushort)1);
                ((PBExtObject)lo_dwo_property_no)[ls_col_property_no, lu_buf_property_no, new PBUnboundedLongArray(new PBLong[1]{ll_count})] = (PBAny)ls_property_no;
                // address_id is again set to 0 for the postal row.
                PBDWObject lo_dwo_address_id = dw_addr_list.Object;
                PBString ls_col_address_id = new PBString("address_id");
                PBUInt lu_buf_address_id = new PBUInt((ushort)1);
                ((PBExtObject)lo_dwo_address_id)[ls_col_address_id, lu_buf_address_id, new PBUnboundedLongArray(new PBLong[1]{ll_count})] = (PBAny)new PBInt(0);
                PBDWObject lo_dwo_address_ctr = dw_addr_list.Object;
                PBString ls_col_address_ctr = new PBString("address_ctr");
                PBUInt lu_buf_address_ctr = new PBUInt((ushort)1);
                ((PBExtObject)lo_dwo_address_ctr)[ls_col_address_ctr, lu_buf_address_ctr, new PBUnboundedLongArray(new PBLong[1]{ll_count})] = (PBAny)ll_address_ctr;
                // conf_ind again receives the unassigned default of ls_conf_ind.
                PBDWObject lo_dwo_conf_ind = dw_addr_list.Object;
                PBString ls_col_conf_ind = new PBString("conf_ind");
                PBUInt lu_buf_conf_ind = new PBUInt((ushort)1);
                ((PBExtObject)lo_dwo_conf_ind)[ls_col_conf_ind, lu_buf_conf_ind, new PBUnboundedLongArray(new PBLong[1]{ll_count})] = (PBAny)ls_conf_ind;
                // The postal row gets the same fixed prop_sys code "X".
                PBDWObject lo_dwo_prop_sys = dw_addr_list.Object;
                PBString ls_col_prop_sys = new PBString("prop_sys");
                PBUInt lu_buf_prop_sys = new PBUInt((ushort)1);
                ((PBExtObject)lo_dwo_prop_sys)[ls_col_prop_sys, lu_buf_prop_sys, new PBUnboundedLongArray(new PBLong[1]{ll_count})] = (PBAny)new PBString("X");
                // The postal row gets its prop_name from istr_prop_sys_name, as the street row
                // does.
                PBDWObject lo_dwo_prop_name = dw_addr_list.Object;
                PBString ls_col_prop_name = new PBString("prop_name");
                PBUInt lu_buf_prop_name = new PBUInt((ushort)1);
                ((PBExtObject)lo_dwo_prop_name)[ls_col_prop_name, lu_buf_prop_name, new PBUnboundedLongArray(new PBLong[1]{ll_count})] = (PBAny)istr_prop_sys_name;
            }
        }
    }
}
