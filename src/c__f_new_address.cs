/*
 * Saves an address for a web-service caller and returns a result object holding a status and a
 * message. When no address id is given, or when the house number, suffix, street name, type or
 * locality differ from the stored row, it passes the values to f_create_new_address and returns
 * that result. Otherwise it compares postcode, property number and road type with the stored row
 * and writes an audit entry for each field that differs. It then updates those three columns in
 * one explicitly committed transaction. For road type, the audit records descriptions looked up
 * with code number 14 instead of the raw codes.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using static Sybase.PowerBuilder.PBSystemFunctions;

public class c__f_new_address : Sybase.PowerBuilder.PBFunction_Object {
    [Sybase.PowerBuilder.PBFunction("f_new_address", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.GlobalFunction)]
    public static c__ws_result f_new_address(
        Sybase.PowerBuilder.PBLong a_addr_id,
        Sybase.PowerBuilder.PBLong a_street_id,
        Sybase.PowerBuilder.PBString a_house_no,
        Sybase.PowerBuilder.PBString a_suffix,
        Sybase.PowerBuilder.PBString a_street,
        Sybase.PowerBuilder.PBString a_type,
        Sybase.PowerBuilder.PBString a_locality,
        Sybase.PowerBuilder.PBString a_pcode,
        Sybase.PowerBuilder.PBString a_prop_no,
        Sybase.PowerBuilder.PBString a_road_type,
        Sybase.PowerBuilder.PBString a_x_coord,
        Sybase.PowerBuilder.PBString a_y_coord,
        Sybase.PowerBuilder.PBString officer)
    {
        Sybase.PowerBuilder.PBString l_pcode = default(Sybase.PowerBuilder.PBString);
        Sybase.PowerBuilder.PBLong l_rtn = default(Sybase.PowerBuilder.PBLong);
        Sybase.PowerBuilder.PBLong l_db_street_id = default(Sybase.PowerBuilder.PBLong);
        Sybase.PowerBuilder.PBString ls_code_desc = default(Sybase.PowerBuilder.PBString);
        Sybase.PowerBuilder.PBString ls_err_message = default(Sybase.PowerBuilder.PBString);
        Sybase.PowerBuilder.PBString ls_err_text = default(Sybase.PowerBuilder.PBString);
        Sybase.PowerBuilder.PBString ls_house_no = default(Sybase.PowerBuilder.PBString);
        Sybase.PowerBuilder.PBString ls_locality = default(Sybase.PowerBuilder.PBString);
        Sybase.PowerBuilder.PBString ls_road_type = default(Sybase.PowerBuilder.PBString);
        Sybase.PowerBuilder.PBString ls_field_name = default(Sybase.PowerBuilder.PBString);
        Sybase.PowerBuilder.PBString ls_street_name = default(Sybase.PowerBuilder.PBString);
        Sybase.PowerBuilder.PBString ls_suffix = default(Sybase.PowerBuilder.PBString);
        Sybase.PowerBuilder.PBString ls_type = default(Sybase.PowerBuilder.PBString);
        Sybase.PowerBuilder.PBString ls_code_number = default(Sybase.PowerBuilder.PBString);
        Sybase.PowerBuilder.PBString ls_x_coord = default(Sybase.PowerBuilder.PBString);
        Sybase.PowerBuilder.PBString ls_y_coord = default(Sybase.PowerBuilder.PBString);
        Sybase.PowerBuilder.PBString ls_db_house_no = default(Sybase.PowerBuilder.PBString);
        Sybase.PowerBuilder.PBString ls_db_suffix = default(Sybase.PowerBuilder.PBString);
        Sybase.PowerBuilder.PBString ls_db_street_name = default(Sybase.PowerBuilder.PBString);
        Sybase.PowerBuilder.PBString ls_db_type = default(Sybase.PowerBuilder.PBString);
        Sybase.PowerBuilder.PBString ls_db_locality = default(Sybase.PowerBuilder.PBString);
        Sybase.PowerBuilder.PBString ls_db_pcode = default(Sybase.PowerBuilder.PBString);
        Sybase.PowerBuilder.PBString ls_db_prop_no = default(Sybase.PowerBuilder.PBString);
        Sybase.PowerBuilder.PBString ls_db_road_type = default(Sybase.PowerBuilder.PBString);
        Sybase.PowerBuilder.PBString ls_audit_type = default(Sybase.PowerBuilder.PBString);
        Sybase.PowerBuilder.PBString ls_field_label = default(Sybase.PowerBuilder.PBString);
        Sybase.PowerBuilder.PBString ls_new_screen_name = default(Sybase.PowerBuilder.PBString);
        Sybase.PowerBuilder.PBString ls_old_value = default(Sybase.PowerBuilder.PBString);
        Sybase.PowerBuilder.PBString ls_new_value = default(Sybase.PowerBuilder.PBString);
        Sybase.PowerBuilder.PBBoolean lb_address_changed = default(Sybase.PowerBuilder.PBBoolean);
        // Created through the session with default fields. If the address is found unchanged in
        // every field, this object is returned exactly as created.
        c__ws_result _return = ((c__ws_result) PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__ws_result)));
        c__st_rs_code_ret lst_rs_code_ret = ((c__st_rs_code_ret) PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_rs_code_ret)));
        c__st_rs_addr_help lst_rs_addr_help = ((c__st_rs_addr_help) PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_rs_addr_help)));
        c__st_rs_prop_retn lst_rs_prop_retn = ((c__st_rs_prop_retn) PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_rs_prop_retn)));
        // l_rtn carries the caller's street id through to f_create_new_address in both creation
        // paths.
        l_rtn = a_street_id;
        ls_house_no = a_house_no;
        ls_suffix = a_suffix;
        ls_street_name = a_street;
        ls_type = a_type;
        ls_locality = a_locality;
        l_pcode = a_pcode;
        ls_code_number = a_prop_no;
        ls_road_type = a_road_type;
        ls_x_coord = a_x_coord;
        ls_y_coord = a_y_coord;
        // A zero address id means there is no stored row to compare against, so a new address is
        // always created.
        if (a_addr_id == 0) {
            lst_rs_addr_help.s_l_house_no = 0;
            lst_rs_addr_help.s_house_no = Integer(ls_house_no);
            lst_rs_addr_help.s_street = ls_street_name;
            lst_rs_addr_help.s_type = ls_type;
            lst_rs_addr_help.s_locality = ls_locality;
            // The lookup structure's id replaces the property number only when its count is
            // exactly one. Otherwise the caller's a_prop_no is used.
            if (lst_rs_prop_retn.s_count == 1) {
                ls_code_number = lst_rs_prop_retn.s_ass_id;
            } else {
                ls_code_number = a_prop_no;
            }
            // The result of f_create_new_address, passed through PBClone, becomes this function's
            // result unchanged.
            _return = (c__ws_result) PBSystemFunctions.PBClone(c__f_create_new_address.f_create_new_address(
                l_rtn,
                ls_house_no,
                ls_suffix,
                ls_street_name,
                ls_type,
                ls_locality,
                l_pcode,
                ls_code_number,
                ls_road_type,
                ls_x_coord,
                ls_y_coord));
        } else {
            Sybase.PowerBuilder.IPBValue[] address_values = null;
            // The output slots follow the order of the select columns. Street id is the only LONG,
            // matching the data type list in the call below.
            address_values = new Sybase.PowerBuilder.IPBValue[]{ls_db_house_no, ls_db_suffix, l_db_street_id, ls_db_street_name, ls_db_type, ls_db_locality, ls_db_pcode, ls_db_prop_no, ls_db_road_type};
            // Reads the stored row for a_addr_id. The fetched values come back in address_values
            // and are copied into the ls_db_ variables below.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select house_number,house_no_suffix,street_id,street_name,type_name,   locality_name,postcode,property_no,road_type_code     from sr_new_address    where address_id = ", " "}, new Sybase.PowerBuilder.IPBValue[]{a_addr_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{a_addr_id}, address_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.LONG, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca);
            ls_db_house_no = (Sybase.PowerBuilder.PBString) address_values[0];
            ls_db_suffix = (Sybase.PowerBuilder.PBString) address_values[1];
            l_db_street_id = (Sybase.PowerBuilder.PBLong) address_values[2];
            ls_db_street_name = (Sybase.PowerBuilder.PBString) address_values[3];
            ls_db_type = (Sybase.PowerBuilder.PBString) address_values[4];
            ls_db_locality = (Sybase.PowerBuilder.PBString) address_values[5];
            ls_db_pcode = (Sybase.PowerBuilder.PBString) address_values[6];
            ls_db_prop_no = (Sybase.PowerBuilder.PBString) address_values[7];
            ls_db_road_type = (Sybase.PowerBuilder.PBString) address_values[8];
            address_values = null;
            // Street name, type and locality are passed through these helpers before comparison,
            // so the test below compares the values those helpers return with the stored columns.
            ls_street_name = c__f_rs_get_str_name.f_rs_get_str_name(ls_street_name);
            ls_type = c__f_rs_get_str_type.f_rs_get_str_type(ls_type);
            ls_locality = c__f_rs_get_str_locality.f_rs_get_str_locality(ls_locality);
            // Any difference in house number, suffix, street, type or locality is handled by
            // creating a new address instead of editing the row. These comparisons are
            // case-sensitive, unlike the three below. The stored street id is fetched but is not
            // part of this test.
            if ((ls_house_no != ls_db_house_no) | (ls_suffix != ls_db_suffix) | (ls_street_name != ls_db_street_name) | (ls_type != ls_db_type) | (ls_locality != ls_db_locality)) {
                _return = (c__ws_result) PBSystemFunctions.PBClone(c__f_create_new_address.f_create_new_address(
                    l_rtn,
                    ls_house_no,
                    ls_suffix,
                    ls_street_name,
                    ls_type,
                    ls_locality,
                    l_pcode,
                    ls_code_number,
                    ls_road_type,
                    ls_x_coord,
                    ls_y_coord));
            } else {
                // These are audit arguments shared by every entry below: officer goes in as the
                // message by reference, the address id is converted to a string, the audit type is
                // "M", and the label and screen are fixed.
                ls_err_message = officer;
                ls_err_text = PBSystemFunctions.String(a_addr_id);
                ls_audit_type = "M";
                ls_field_label = "ADDRESS";
                ls_new_screen_name = "DETAIL";
                // Set only when one of the three editable fields differs. It decides whether the
                // update runs.
                lb_address_changed = false;
                // An empty argument means keep the stored value, so the update writes the stored
                // postcode back instead of blanking it. The comparison ignores case, so "ab1"
                // against stored "AB1" counts as no change and writes no audit.
                if (l_pcode == "") {
                    l_pcode = ls_db_pcode;
                } else if (Upper(l_pcode) != Upper(ls_db_pcode)) {
                    lb_address_changed = true;
                    ls_field_name = "POSTCODE";
                    ls_old_value = ls_db_pcode;
                    ls_new_value = l_pcode;
                    // ls_err_message is passed by ref, so whatever this call leaves in it is what
                    // the next audit call receives.
                    c__f_rs_write_audit_entry.f_rs_write_audit_entry(
                        ref ls_err_message,
                        ls_field_label,
                        ls_new_screen_name,
                        ls_field_name,
                        ls_audit_type,
                        ls_err_text,
                        ls_old_value,
                        ls_new_value);
                }
                // Same keep-if-empty and case-insensitive rule for the property number. In this
                // path ls_code_number is still the caller's a_prop_no, because the lookup branch
                // runs only for new addresses.
                if (ls_code_number == "") {
                    ls_code_number = ls_db_prop_no;
                } else if (Upper(ls_code_number) != Upper(ls_db_prop_no)) {
                    lb_address_changed = true;
                    ls_field_name = "PROPERTY NO";
                    ls_old_value = ls_db_prop_no;
                    ls_new_value = ls_code_number;
                    c__f_rs_write_audit_entry.f_rs_write_audit_entry(
                        ref ls_err_message,
                        ls_field_label,
                        ls_new_screen_name,
                        ls_field_name,
                        ls_audit_type,
                        ls_err_text,
                        ls_old_value,
                        ls_new_value);
                }
                // Same rule for road type. An empty argument keeps the stored code.
                if (ls_road_type == "") {
                    ls_road_type = ls_db_road_type;
                } else if (Upper(ls_road_type) != Upper(ls_db_road_type)) {
                    lb_address_changed = true;
                    ls_field_name = "ROAD TYPE";
                    // The old and new road-type codes are each turned into descriptions with code
                    // number 14, so the audit stores readable text. The one structure is reused,
                    // so s_key1 is set again before the second lookup.
                    lst_rs_code_ret.s_code_no = 14;
                    lst_rs_code_ret.s_key1 = ls_db_road_type;
                    ls_code_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_rs_code_ret);
                    ls_old_value = ls_code_desc;
                    lst_rs_code_ret.s_code_no = 14;
                    lst_rs_code_ret.s_key1 = ls_road_type;
                    ls_code_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_rs_code_ret);
                    ls_new_value = ls_code_desc;
                    c__f_rs_write_audit_entry.f_rs_write_audit_entry(
                        ref ls_err_message,
                        ls_field_label,
                        ls_new_screen_name,
                        ls_field_name,
                        ls_audit_type,
                        ls_err_text,
                        ls_old_value,
                        ls_new_value);
                }
                // Audit entries have already been written at this point, before AutoCommit is
                // switched off and before the update runs.
                if (lb_address_changed == true) {
                    // AutoCommit is turned off so the update below can be committed or rolled back
                    // explicitly, depending on SQLCode.
                    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);
                    // Values bind to the four gaps of the statement in order: postcode, property
                    // number and road type, then the id in the WHERE clause. Fields left empty by
                    // the caller already hold their stored values, so writing all three leaves
                    // them as they were.
                    address_values = new Sybase.PowerBuilder.IPBValue[]{l_pcode, ls_code_number, ls_road_type, a_addr_id};
                    PBSQL.Update(
                        Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, 
                        new DBStatement(new string[]{"update sr_new_address    SET postcode = ", ",   property_no = ", ",   road_type_code = ", "    WHERE (address_id = ", ")"}, new Sybase.PowerBuilder.IPBValue[]{l_pcode, ls_code_number, ls_road_type, a_addr_id}), 
                        address_values, 
                        c__traveller.GetCurrentApplication().sqlca);
                    address_values = null;
                    // On success the status is the address id and the message is "success". On
                    // failure the status is -1 and the message is SQLErrText, read before Rollback
                    // runs on the same transaction object.
                    if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0) {
                        PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        _return.ws_status = a_addr_id;
                        _return.ws_message = "success";
                    } else {
                        _return.ws_status = -1;
                        _return.ws_message = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                        PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }
                }
            }
        }
        // In the creation paths this is the result of f_create_new_address. Otherwise it is the
        // update outcome, or the default-initialised result when nothing differed.
        return _return;
    }
}
