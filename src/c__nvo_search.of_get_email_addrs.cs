/*
 * Looks up every record whose stored email address equals the trimmed search string and turns each
 * hit into a search result entry appended to ist_search_list.search_dets. A cursor over
 * sr_email_addrs first collects the matching rel_no values into a local list, capped by il_limit,
 * and is closed before any detail query runs. Each rel_no is then resolved to a system_no, key_id
 * and key_code. The system_no picks where the details come from: sr_new_name, sr_providers or
 * sr_responsible, or, for "4", a property system chosen by istr_property_sys. Every entry is
 * filled into one reused c__search_details object with key_id, result_type and a description, and
 * a PBClone of that object is appended.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[Sybase.PowerBuilder.PBGroupAttribute("nvo_search", Sybase.PowerBuilder.PBGroupType.Other, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl")]
public partial class c__nvo_search : Sybase.PowerBuilder.PBNonVisualObject
{
    /// <summary>
    /// Results only accumulate: nothing in this method clears ist_search_list.search_dets, so each
    /// call appends after whatever entries it already holds. The inputs are the fields
    /// istr_search_string, il_limit and istr_property_sys, and the method returns no value.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("of_get_email_addrs", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual void of_get_email_addrs()
    {
        // il_current holds the rel_no being resolved during the second loop.
        PBLong il_current = PBLong.DefaultValue;
        // il_email_sys has three roles here: it holds SQLCode after each query, it is the stop
        // flag of the fetch loop, and later it holds the length of a built description.
        PBLong il_email_sys = PBLong.DefaultValue;
        PBLong il_row_count = PBLong.DefaultValue;
        // row_count is first the count of fetched rows and is then reused as the 1-based index
        // into iRow_list.
        PBLong row_count = PBLong.DefaultValue;
        PBLong vcurr_row = PBLong.DefaultValue;
        // iRow_list buffers every fetched rel_no, and the cursor is closed before any of the
        // per-match SELECTs below run on the same sqlca.
        PBUnboundedLongArray iRow_list = new PBUnboundedLongArray();
        PBLong il_key_id = PBLong.DefaultValue;
        PBLong il_dets_count = PBLong.DefaultValue;
        // vname_type receives system_no as a string. Only "1" to "4" lead to an entry, and any
        // other value yields nothing for that match without ending the loop.
        PBString vname_type = PBString.DefaultValue;
        PBString vkey_code = PBString.DefaultValue;
        PBString vegiven_names = PBString.DefaultValue;
        PBString vtelephone = PBString.DefaultValue;
        PBString vwork_phone = PBString.DefaultValue;
        PBString vemobile_no = PBString.DefaultValue;
        PBString vecompany_name = PBString.DefaultValue;
        PBString vesurname = PBString.DefaultValue;
        PBString vepref_title = PBString.DefaultValue;
        PBString vewho_leo = PBString.DefaultValue;
        PBString vewho_user = PBString.DefaultValue;
        PBString vp = PBString.DefaultValue;
        PBString vt = PBString.DefaultValue;
        // source becomes each entry's result_type, and every branch sets it before it is stored.
        PBString source = PBString.DefaultValue;
        PBString vname = PBString.DefaultValue;
        PBString vprovider_no = PBString.DefaultValue;
        PBString vprovider_name = PBString.DefaultValue;
        PBString vaddress_line_1 = PBString.DefaultValue;
        PBString vaddress_line_2 = PBString.DefaultValue;
        PBString vpostcode = PBString.DefaultValue;
        PBString vbh_telephone = PBString.DefaultValue;
        PBString vah_telephone = PBString.DefaultValue;
        PBString vcontact_name = PBString.DefaultValue;
        PBString vcontact_phone = PBString.DefaultValue;
        PBString vcontact_mobile = PBString.DefaultValue;
        // One instance_details object is created per call and refilled for every match. key_id,
        // result_type and description are all reassigned before each append, so values from an
        // earlier match are not carried into a later entry.
        c__search_details instance_details = (c__search_details)(object)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
        DBCursor cursor_search = null;
        source = new PBString("Request");
        // Trim removes leading and trailing spaces from istr_search_string. The result is the only
        // bound value in the email lookup and is compared with =, so it must equal the stored
        // address apart from that trimming.
        vt = (PBString)PBSystemFunctions.Trim(this.istr_search_string);
        // The cursor binds vt as the email_address parameter, is opened just below and then yields
        // one rel_no per fetch.
        cursor_search = new DBCursor("__DBVARPrefix_c9", new string[] {
            "   select rel_no    from sr_email_addrs    where email_address = ",
            " "}, new IPBValue[] {vt}, c__traveller.GetCurrentApplication().sqlca);
        /* BEGIN: Select Cursor ORIG: Select rel_no from sr_email_addrs where email_address = :vt using sqlca; */
        PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_search);
        /* END: Select Cursor ORIG: Select rel_no from sr_email_addrs where email_address = :vt using sqlca; */
        row_count = (PBLong)new PBInt(0);
        // Zero means keep fetching. The loop stops when a fetch sets a non-zero SQLCode (100 at
        // the end of the rows, negative on an error) or when the limit below forces the value to
        // 1.
        il_email_sys = (PBLong)new PBInt(0);
        while ((bool)(il_email_sys == (PBLong)new PBInt(0)))
        {
            /* BEGIN: Cursor Fetch for Cursor cursor_search ORIG: fetch cursor_search into :vcurr_row; */
            IPBValue[] fetch_values = new IPBValue[] {vcurr_row};
            // Each fetch writes the next rel_no into the fetch_values slot, which is then copied
            // back into vcurr_row.
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor_search, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.LONG}, fetch_values);
            vcurr_row = (PBLong)fetch_values[0];
            /* END: Cursor Fetch for Cursor cursor_search ORIG: fetch cursor_search into :vcurr_row; */
            il_email_sys = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // Only a successful fetch is counted and stored, so the final fetch that reports the
            // end of the rows adds nothing.
            if ((bool)(il_email_sys == (PBLong)new PBInt(0)))
            {
                row_count = (PBLong)new PBDecimal(((PBDecimal)row_count) + (PBDecimal)new PBInt(1));
                // The limit check runs after counting and before storing, so the row that reaches
                // il_limit is still stored. With il_limit 3, rows 1, 2 and 3 are kept and a fourth
                // is never fetched. If il_limit is zero or negative, the equality can never hold
                // because row_count is already 1 here, and fetching runs until the cursor is
                // exhausted.
                if ((bool)(row_count == il_limit))
                {
                    // Setting the flag to a non-zero value ends the while loop once this row has
                    // been stored.
                    il_email_sys = (PBLong)new PBInt(1);
                }
                ((PBArray)iRow_list)[iRow_list.Extend((int)row_count)] = vcurr_row;
            }
        }
        /* BEGIN: Close Cursor ORIG: close cursor_search; */
        PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_search);
        /* END: Close Cursor ORIG: close cursor_search; */
        il_row_count = (PBLong)PBSystemFunctions.UpperBound((PBAny)(PBArray)iRow_list);
        // il_row_count is the number of stored rel_no values. UpperBound gives 0 for an empty
        // list, so with no matching address the loop below never runs and no entry is added.
        row_count = (PBLong)new PBInt(0);
        while ((bool)(row_count < il_row_count))
        {
            // Incrementing before use gives the indexes 1 to il_row_count, matching the way the
            // list was filled.
            row_count = (PBLong)new PBDecimal(((PBDecimal)row_count) + (PBDecimal)new PBInt(1));
            // il_current is the rel_no resolved in this pass.
            il_current = (PBLong)((PBArray)iRow_list)[row_count];
            /* BEGIN: Embedded SQL ORIG: select system_no,key_id,key_code     into :vname_type,:il_key_id,:vkey_code     from sr_email_addrs    where rel_no = :il_current using sqlca; */
            IPBValue[] system_values = new IPBValue[] {vname_type, il_key_id, vkey_code};
            // Looks up the routing data for the current rel_no. system_no selects the branch,
            // key_id is the numeric key used by the name and "P" property lookups, and key_code is
            // the text key used by the provider and officer lookups.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select system_no,key_id,key_code     from sr_email_addrs    where rel_no = ",
            " "}, new IPBValue[] {il_current}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(
            false)}), new IPBValue[] {il_current}, system_values, new PBDataType[] {PBDataType.STRING, PBDataType.LONG, PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca);
            // The Select writes its results into system_values, and these assignments copy them
            // back into the named locals. The same pattern follows every query in this method.
            vname_type = (PBString)system_values[0];
            il_key_id = (PBLong)system_values[1];
            vkey_code = (PBString)system_values[2];
            /* END: Embedded SQL ORIG: select system_no,key_id,key_code     into :vname_type,:il_key_id,:vkey_code     from sr_email_addrs    where rel_no = :il_current using sqlca; */
            il_email_sys = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // A failed lookup here, including one that finds no row, leaves the method at once.
            // Later rel_no values are not processed, while entries already appended stay in the
            // list.
            if ((bool)(il_email_sys != (PBLong)new PBInt(0)))
            {
                return;
            }
            // System "1" means a person or company read from sr_new_name, keyed by key_id.
            if ((bool)(vname_type == new PBString("1")))
            {
                source = new PBString("Name");
                /* BEGIN: Embedded SQL ORIG: select surname,given_names,pref_title,telephone,work_phone,mobile_no,company_name     into :vesurname,:vegiven_names,:vepref_title,:vtelephone,:vwork_phone,:vemobile_no,:vecompany_name     from sr_new_name    where name_id = :il_key_id using sqlca; */
                IPBValue[] name_values = new IPBValue[] {vesurname, vegiven_names, vepref_title, vtelephone, vwork_phone, vemobile_no,
                vecompany_name};
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names,pref_title,telephone,work_phone,mobile_no,company_name     from sr_new_name    where name_id = ",
                " "}, new IPBValue[] {il_key_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(
                false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {il_key_id},
                name_values, new PBDataType[] {PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING,
                PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca);
                vesurname = (PBString)name_values[0];
                vegiven_names = (PBString)name_values[1];
                vepref_title = (PBString)name_values[2];
                vtelephone = (PBString)name_values[3];
                vwork_phone = (PBString)name_values[4];
                vemobile_no = (PBString)name_values[5];
                vecompany_name = (PBString)name_values[6];
                /* END: Embedded SQL ORIG: select surname,given_names,pref_title,telephone,work_phone,mobile_no,company_name     into :vesurname,:vegiven_names,:vepref_title,:vtelephone,:vwork_phone,:vemobile_no,:vecompany_name     from sr_new_name    where name_id = :il_key_id using sqlca; */
                il_email_sys = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                // Unlike the provider, officer and "P" property branches, a non-zero status from
                // this query returns from the whole method instead of moving on to the next match.
                if ((bool)(il_email_sys != (PBLong)new PBInt(0)))
                {
                    return;
                }
                // Null columns become empty strings so that the concatenations below, which would
                // turn null if any part were null, produce text.
                if ((bool)PBSystemFunctions.IsNull((PBAny)vesurname))
                {
                    vesurname = (PBString)new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)vegiven_names))
                {
                    vegiven_names = (PBString)new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)vepref_title))
                {
                    vepref_title = (PBString)new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)vtelephone))
                {
                    vtelephone = (PBString)new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)vwork_phone))
                {
                    vwork_phone = (PBString)new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)vemobile_no))
                {
                    vemobile_no = (PBString)new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)vecompany_name))
                {
                    vecompany_name = (PBString)new PBString("");
                }
                // key_id is stored as the string form of the numeric key, so 42 becomes "42".
                instance_details.key_id = PBSystemFunctions.String((PBAny)il_key_id);
                instance_details.result_type = source;
                // When a company name is present it leads the description, followed by one
                // separating space. An empty company adds nothing.
                if ((bool)(vecompany_name != new PBString("")))
                {
                    vname = (PBString)((PBString)(vecompany_name + new PBString(" ")));
                }
                else
                {
                    vname = (PBString)((PBString)(new PBString("")));
                }
                // Trim drops only the spaces that empty parts leave at the ends. For example,
                // company "Co", title "", given "Gn" and surname "Sn" give vp = Trim(" Gn Sn") =
                // "Gn Sn" and vname = "Co Gn Sn". A space next to an empty middle part stays, so
                // title "Dr" with empty given names gives "Dr  Sn" with two spaces.
                vp = (PBString)PBSystemFunctions.Trim(vepref_title + new PBString(" ") + vegiven_names + new PBString(" ") + vesurname);
                vname = vname + vp;
                // Descriptions are capped at 100 characters. When Len is over 100, Mid keeps
                // characters 1 to 100, so a 130-character name loses its last 30. il_email_sys
                // holds this length only briefly.
                il_email_sys = (PBLong)((PBLong)(PBSystemFunctions.Len(vname)));
                if ((bool)(il_email_sys > (PBLong)new PBInt(100)))
                {
                    vname = (PBString)((PBString)(PBSystemFunctions.Mid(vname, (PBLong)new PBInt(1), (PBLong)new PBInt(
                    100))));
                }
                instance_details.description = vname;
                // Every branch appends the same way. The new slot is one past the current
                // UpperBound, so an empty list gets index 1 and a list with 5 entries gets index
                // 6. The list receives the PBClone of instance_details, not the reused object
                // itself.
                il_dets_count = (PBLong)PBSystemFunctions.UpperBound((PBAny)(PBArray)ist_search_list.search_dets);
                il_dets_count = (PBLong)new PBDecimal(((PBDecimal)il_dets_count) + (PBDecimal)new PBInt(1));
                ((PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)il_dets_count)] = (c__search_details)(object)PBSystemFunctions.PBClone((PBPowerObject)instance_details);
            }
            // System "2" means a provider read from sr_providers, keyed by the text key_code
            // rather than key_id.
            if ((bool)(vname_type == new PBString("2")))
            {
                source = new PBString("Provider");
                /* BEGIN: Embedded SQL ORIG: select provider_no,provider_name,address_line_1,address_line_2,postcode,bh_telephone,ah_telephone,   contact_name,contact_phone,contact_mobile     into :vprovider_no,:vprovider_name,:vaddress_line_1,:vaddress_line_2,:vpostcode,:vbh_telephone,:vah_telephone,   :vcontact_name,:vcontact_phone,:vcontact_mobile     from sr_providers    where provider_no = :vkey_code using sqlca; */
                IPBValue[] provider_values = new IPBValue[] {vprovider_no,
                vprovider_name, vaddress_line_1, vaddress_line_2, vpostcode, vbh_telephone,
                vah_telephone, vcontact_name, vcontact_phone, vcontact_mobile};
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select provider_no,provider_name,address_line_1,address_line_2,postcode,bh_telephone,ah_telephone,   contact_name,contact_phone,contact_mobile     from sr_providers    where provider_no = ",
                " "}, new IPBValue[] {vkey_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(
                false), new DBOutputVarInfo(false)}), new IPBValue[] {vkey_code}, provider_values, new PBDataType[] {PBDataType.STRING, PBDataType.STRING,
                PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca);
                vprovider_no = (PBString)provider_values[0];
                vprovider_name = (PBString)provider_values[1];
                vaddress_line_1 = (PBString)provider_values[2];
                vaddress_line_2 = (PBString)provider_values[3];
                vpostcode = (PBString)provider_values[4];
                vbh_telephone = (PBString)provider_values[5];
                vah_telephone = (PBString)provider_values[6];
                vcontact_name = (PBString)provider_values[7];
                vcontact_phone = (PBString)provider_values[8];
                vcontact_mobile = (PBString)provider_values[9];
                /* END: Embedded SQL ORIG: select provider_no,provider_name,address_line_1,address_line_2,postcode,bh_telephone,ah_telephone,   contact_name,contact_phone,contact_mobile     into :vprovider_no,:vprovider_name,:vaddress_line_1,:vaddress_line_2,:vpostcode,:vbh_telephone,:vah_telephone,   :vcontact_name,:vcontact_phone,:vcontact_mobile     from sr_providers    where provider_no = :vkey_code using sqlca; */
                il_email_sys = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                // A failed or empty provider lookup skips only this match, and the loop goes on to
                // the next rel_no.
                if ((bool)(il_email_sys != (PBLong)new PBInt(0)))
                {
                    continue;
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)vprovider_name))
                {
                    vprovider_name = (PBString)new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)vaddress_line_1))
                {
                    vaddress_line_1 = (PBString)new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)vaddress_line_2))
                {
                    vaddress_line_2 = (PBString)new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)vpostcode))
                {
                    vpostcode = (PBString)new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)vbh_telephone))
                {
                    vbh_telephone = (PBString)new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)vah_telephone))
                {
                    vah_telephone = (PBString)new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)vcontact_name))
                {
                    vcontact_name = (PBString)new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)vcontact_phone))
                {
                    vcontact_phone = (PBString)new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)vcontact_mobile))
                {
                    vcontact_mobile = (PBString)new PBString("");
                }
                // Provider entries use key_code as key_id directly, with no numeric conversion.
                instance_details.key_id = vkey_code;
                instance_details.result_type = source;
                vname = (PBString)((PBString)(vprovider_name + new PBString(" ")));
                vname = (PBString)((PBString)(PBSystemFunctions.Trim(vname + new PBString(" ") + vaddress_line_1)));
                vname = (PBString)((PBString)(PBSystemFunctions.Trim(vname + new PBString(" ") + vaddress_line_2)));
                vname = (PBString)((PBString)(PBSystemFunctions.Trim(vname + new PBString(" ") + vpostcode)));
                // Only one of the two telephone columns is added: vbh_telephone when it is
                // non-empty, otherwise vah_telephone. If vah_telephone is also empty, the Trim
                // removes the added space.
                if ((bool)(vbh_telephone != new PBString("")))
                {
                    vname = (PBString)((PBString)(PBSystemFunctions.Trim(vname + new PBString(" ") + vbh_telephone)));
                }
                else
                {
                    vname = (PBString)((PBString)(PBSystemFunctions.Trim(vname + new PBString(" ") + vah_telephone)));
                }
                // Contact details are added only when a contact name exists. They are labelled "
                // Contact: " and followed by the contact phone or, if that is empty, the contact
                // mobile, so "P L2 PC 555" becomes "P L2 PC 555 Contact: Cn 556".
                if ((bool)(vcontact_name != new PBString("")))
                {
                    vname = (PBString)((PBString)(PBSystemFunctions.Trim(vname + new PBString(" Contact: ") + vcontact_name)));
                    if ((bool)(vcontact_phone != new PBString("")))
                    {
                        vname = (PBString)((PBString)(PBSystemFunctions.Trim(vname + new PBString(" ") + vcontact_phone)));
                    }
                    else
                    {
                        vname = (PBString)((PBString)(PBSystemFunctions.Trim(vname + new PBString(" ") + vcontact_mobile)));
                    }
                }
                // The same 100-character cap as in the name branch is applied to the assembled
                // provider text.
                il_email_sys = (PBLong)((PBLong)(PBSystemFunctions.Len(vname)));
                if ((bool)(il_email_sys > (PBLong)new PBInt(100)))
                {
                    vname = (PBString)((PBString)(PBSystemFunctions.Mid(vname, (PBLong)new PBInt(1), (PBLong)new PBInt(
                    100))));
                }
                instance_details.description = vname;
                il_dets_count = (PBLong)PBSystemFunctions.UpperBound((PBAny)(PBArray)ist_search_list.search_dets);
                il_dets_count = (PBLong)new PBDecimal(((PBDecimal)il_dets_count) + (PBDecimal)new PBInt(1));
                ((PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)il_dets_count)] = (c__search_details)(object)PBSystemFunctions.PBClone((PBPowerObject)instance_details);
            }
            // System "3" means an officer read from sr_responsible, keyed by key_code.
            if ((bool)(vname_type == new PBString("3")))
            {
                source = new PBString("Officer");
                /* BEGIN: Embedded SQL ORIG: select surname,given_names,telephone,mobile_no,terminate_ind,user_id     into :vesurname,:vegiven_names,:vtelephone,:vemobile_no,:vewho_leo,:vewho_user     from sr_responsible    where responsible_code = :vkey_code using sqlca; */
                IPBValue[] officer_values = new IPBValue[] {vesurname,
                vegiven_names, vtelephone, vemobile_no, vewho_leo, vewho_user};
                // If no row is found, this match is skipped and no entry is added.
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names,telephone,mobile_no,terminate_ind,user_id     from sr_responsible    where responsible_code = ",
                " "}, new IPBValue[] {vkey_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {vkey_code}, officer_values, new PBDataType[] {PBDataType.STRING,
                PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca);
                vesurname = (PBString)officer_values[0];
                vegiven_names = (PBString)officer_values[1];
                vtelephone = (PBString)officer_values[2];
                vemobile_no = (PBString)officer_values[3];
                vewho_leo = (PBString)officer_values[4];
                vewho_user = (PBString)officer_values[5];
                /* END: Embedded SQL ORIG: select surname,given_names,telephone,mobile_no,terminate_ind,user_id     into :vesurname,:vegiven_names,:vtelephone,:vemobile_no,:vewho_leo,:vewho_user     from sr_responsible    where responsible_code = :vkey_code using sqlca; */
                il_email_sys = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                if ((bool)(il_email_sys != (PBLong)new PBInt(0)))
                {
                    continue;
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)vesurname))
                {
                    vesurname = (PBString)new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)vegiven_names))
                {
                    vegiven_names = (PBString)new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)vtelephone))
                {
                    vtelephone = (PBString)new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)vemobile_no))
                {
                    vemobile_no = (PBString)new PBString("");
                }
                // As in the provider branch, key_id is taken directly from key_code.
                instance_details.key_id = vkey_code;
                instance_details.result_type = source;
                vname = (PBString)((PBString)(new PBString("")));
                // Officer descriptions carry no title, only Trim(given + " " + surname), so empty
                // given names and surname "Sn" give "Sn".
                vp = (PBString)PBSystemFunctions.Trim(vegiven_names + new PBString(" ") + vesurname);
                vname = vname + vp;
                il_email_sys = (PBLong)((PBLong)(PBSystemFunctions.Len(vname)));
                if ((bool)(il_email_sys > (PBLong)new PBInt(100)))
                {
                    vname = (PBString)((PBString)(PBSystemFunctions.Mid(vname, (PBLong)new PBInt(1), (PBLong)new PBInt(
                    100))));
                }
                instance_details.description = vname;
                il_dets_count = (PBLong)PBSystemFunctions.UpperBound((PBAny)(PBArray)ist_search_list.search_dets);
                il_dets_count = (PBLong)new PBDecimal(((PBDecimal)il_dets_count) + (PBDecimal)new PBInt(1));
                ((PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)il_dets_count)] = (c__search_details)(object)PBSystemFunctions.PBClone((PBPowerObject)instance_details);
            }
            // For system "4" the source depends on istr_property_sys, a code held on this object
            // rather than read from the row, so every system "4" match in one call takes the same
            // case.
            if ((bool)(vname_type == new PBString("4")))
            {
                // Eight codes are handled in six cases: "B" and "D" share one lookup, and "V" and
                // "W" share another. Any other code reaches the default case.
                switch ((string)istr_property_sys)
                {
                    case "P":
                        // The "P" case reads the nucname table through proptransobj, keyed by
                        // key_id. The name column fills both the surname and the company slot, but
                        // only the title, given names and surname form the description.
                        source = new PBString("Proclaim name");
                        /* BEGIN: Embedded SQL ORIG: select name,given_names,title_desc,home_phone,work_phone,mobile_phone,name     into :vesurname,:vegiven_names,:vepref_title,:vtelephone,:vwork_phone,:vemobile_no,:vecompany_name     from nucname    where name_ctr = :il_key_id using proptransobj; */
                        IPBValue[] property_values = new IPBValue[] {vesurname, vegiven_names, vepref_title, vtelephone, vwork_phone,
                        vemobile_no, vecompany_name};
                        // This query runs on proptransobj, not sqlca, so its SQLCode is read from
                        // proptransobj. As in the officer branch, a failed status skips this match.
                        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select name,given_names,title_desc,home_phone,work_phone,mobile_phone,name     from nucname    where name_ctr = ",
                        "    "}, new IPBValue[] {il_key_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(
                        false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {il_key_id},
                        property_values, new PBDataType[] {PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING,
                        PBDataType.STRING, PBDataType.STRING, PBDataType.STRING}, proptransobj);
                        vesurname = (PBString)property_values[0];
                        vegiven_names = (PBString)property_values[1];
                        vepref_title = (PBString)property_values[2];
                        vtelephone = (PBString)property_values[3];
                        vwork_phone = (PBString)property_values[4];
                        vemobile_no = (PBString)property_values[5];
                        vecompany_name = (PBString)property_values[6];
                        /* END: Embedded SQL ORIG: select name,given_names,title_desc,home_phone,work_phone,mobile_phone,name     into :vesurname,:vegiven_names,:vepref_title,:vtelephone,:vwork_phone,:vemobile_no,:vecompany_name     from nucname    where name_ctr = :il_key_id using proptransobj; */
                        il_email_sys = proptransobj.SQLCode;
                        if ((bool)(il_email_sys != (PBLong)new PBInt(0)))
                        {
                            continue;
                        }
                        if ((bool)PBSystemFunctions.IsNull((PBAny)vesurname))
                        {
                            vesurname = (PBString)new PBString("");
                        }
                        if ((bool)PBSystemFunctions.IsNull((PBAny)vegiven_names))
                        {
                            vegiven_names = (PBString)new PBString("");
                        }
                        if ((bool)PBSystemFunctions.IsNull((PBAny)vepref_title))
                        {
                            vepref_title = (PBString)new PBString("");
                        }
                        if ((bool)PBSystemFunctions.IsNull((PBAny)vtelephone))
                        {
                            vtelephone = (PBString)new PBString("");
                        }
                        if ((bool)PBSystemFunctions.IsNull((PBAny)vwork_phone))
                        {
                            vwork_phone = (PBString)new PBString("");
                        }
                        if ((bool)PBSystemFunctions.IsNull((PBAny)vemobile_no))
                        {
                            vemobile_no = (PBString)new PBString("");
                        }
                        if ((bool)PBSystemFunctions.IsNull((PBAny)vecompany_name))
                        {
                            vecompany_name = (PBString)new PBString("");
                        }
                        // key_id is stored as the string form of the numeric key, as in system
                        // "1".
                        instance_details.key_id = PBSystemFunctions.String((PBAny)il_key_id);
                        instance_details.result_type = source;
                        // The layout is the same as system "1" without the company prefix:
                        // Trim(title + " " + given + " " + surname), capped at 100 characters
                        // below.
                        vname = (PBString)((PBString)(new PBString("")));
                        vp = (PBString)PBSystemFunctions.Trim(vepref_title + new PBString(" ") + vegiven_names + new PBString(" ") + vesurname);
                        vname = vname + vp;
                        il_email_sys = (PBLong)((PBLong)(PBSystemFunctions.Len(vname)));
                        if ((bool)(il_email_sys > (PBLong)new PBInt(100)))
                        {
                            vname = (PBString)((PBString)(PBSystemFunctions.Mid(vname, (PBLong)new PBInt(1), (PBLong)new PBInt(
                            100))));
                        }
                        instance_details.description = vname;
                        il_dets_count = (PBLong)PBSystemFunctions.UpperBound((PBAny)(PBArray)ist_search_list.search_dets);
                        il_dets_count = (PBLong)new PBDecimal(((PBDecimal)il_dets_count) + (PBDecimal)new PBInt(1));
                        ((PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)il_dets_count)] = (c__search_details)(object)PBSystemFunctions.PBClone((PBPowerObject)instance_details);
                        // break leaves only the switch, and the while loop continues with the next
                        // rel_no.
                        break;
                    // The "M" case and the cases below pass key_id to a helper whose string result
                    // becomes the whole description. An empty result means no entry is added for
                    // this match, and these results are not cut to 100 characters here.
                    case "M":
                        source = new PBString("Council Manager Name");
                        // The string returned by of_get_cm_phone_no is used unchanged as the
                        // description.
                        vname = (PBString)(of_get_cm_phone_no(il_key_id));
                        if ((bool)(vname != new PBString("")))
                        {
                            instance_details.key_id = PBSystemFunctions.String((PBAny)il_key_id);
                            instance_details.result_type = source;
                            instance_details.description = vname;
                            il_dets_count = (PBLong)PBSystemFunctions.UpperBound((PBAny)(PBArray)ist_search_list.search_dets);
                            il_dets_count = (PBLong)new PBDecimal(((PBDecimal)il_dets_count) + (PBDecimal)new PBInt(1));
                            ((PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)il_dets_count)] = (c__search_details)(object)PBSystemFunctions.PBClone((PBPowerObject)instance_details);
                        }
                        break;
                    case "L":
                        source = new PBString("Lynx Name");
                        vname = (PBString)(of_get_lynx_email_addrs(il_key_id));
                        if ((bool)(vname != new PBString("")))
                        {
                            instance_details.key_id = PBSystemFunctions.String((PBAny)il_key_id);
                            instance_details.result_type = source;
                            instance_details.description = vname;
                            il_dets_count = (PBLong)PBSystemFunctions.UpperBound((PBAny)(PBArray)ist_search_list.search_dets);
                            il_dets_count = (PBLong)new PBDecimal(((PBDecimal)il_dets_count) + (PBDecimal)new PBInt(1));
                            ((PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)il_dets_count)] = (c__search_details)(object)PBSystemFunctions.PBClone((PBPowerObject)instance_details);
                        }
                        break;
                    // "B" falls through to share the "D" case.
                    case "B":
                    case "D":
                        source = new PBString("Pathway Name");
                        vname = (PBString)(of_get_pathway_email_addrs(il_key_id));
                        if ((bool)(vname != new PBString("")))
                        {
                            instance_details.key_id = PBSystemFunctions.String((PBAny)il_key_id);
                            instance_details.result_type = source;
                            instance_details.description = vname;
                            il_dets_count = (PBLong)PBSystemFunctions.UpperBound((PBAny)(PBArray)ist_search_list.search_dets);
                            il_dets_count = (PBLong)new PBDecimal(((PBDecimal)il_dets_count) + (PBDecimal)new PBInt(1));
                            ((PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)il_dets_count)] = (c__search_details)(object)PBSystemFunctions.PBClone((PBPowerObject)instance_details);
                        }
                        break;
                    // The "G" case follows the same pattern with of_get_propgov_email_addrs.
                    case "G":
                        source = new PBString("PropGov Name");
                        vname = (PBString)(of_get_propgov_email_addrs(il_key_id));
                        if ((bool)(vname != new PBString("")))
                        {
                            instance_details.key_id = PBSystemFunctions.String((PBAny)il_key_id);
                            instance_details.result_type = source;
                            instance_details.description = vname;
                            il_dets_count = (PBLong)PBSystemFunctions.UpperBound((PBAny)(PBArray)ist_search_list.search_dets);
                            il_dets_count = (PBLong)new PBDecimal(((PBDecimal)il_dets_count) + (PBDecimal)new PBInt(1));
                            ((PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)il_dets_count)] = (c__search_details)(object)PBSystemFunctions.PBClone((PBPowerObject)instance_details);
                        }
                        break;
                    // "V" falls through to share the "W" case.
                    case "V":
                    case "W":
                        source = new PBString("Authority Name");
                        vname = (PBString)(of_get_authority_email_addrs(il_key_id));
                        if ((bool)(vname != new PBString("")))
                        {
                            instance_details.key_id = PBSystemFunctions.String((PBAny)il_key_id);
                            instance_details.result_type = source;
                            instance_details.description = vname;
                            il_dets_count = (PBLong)PBSystemFunctions.UpperBound((PBAny)(PBArray)ist_search_list.search_dets);
                            il_dets_count = (PBLong)new PBDecimal(((PBDecimal)il_dets_count) + (PBDecimal)new PBInt(1));
                            ((PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)il_dets_count)] = (c__search_details)(object)PBSystemFunctions.PBClone((PBPowerObject)instance_details);
                        }
                        break;
                    // An unrecognised istr_property_sys returns at once: this match and all
                    // remaining rel_no values are dropped, while entries already appended are
                    // kept. Because istr_property_sys does not change inside the loop, the first
                    // system "4" match with such a code ends all processing.
                    default:
                        return;
                }
            }
        }
    }
}
