/*
 * Two login-checked web service operations that change request data through the application's
 * shared transaction object. ws_modify_address reads the stored address row and the request's
 * address link, compares them with the incoming address details, writes only the groups that
 * differ, commits each group separately and writes one audit entry per changed field.
 * ws_delete_request_facility removes the link rows between a request and a facility and commits
 * the delete. Both start with f_check_login and return a c__ws_result whose status is 0 on
 * success, -1 on a database error, or the login's own status and message when login is refused.
 * Each turns autocommit off before writing, so a change is only kept by the explicit commit that
 * follows a zero SQLCode.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Matrix;
using Sybase.PowerBuilder.Web;

public partial class c__ws_elrilin_request : PBNonVisualObject {
    #region PowerBuilder Functions
    /// <summary>
    /// Updates an address in two independent steps. The first covers the nine street and GIS fields
    /// in sr_new_address, keyed by address_id. The second covers the description and type in
    /// sr_req_addrs, keyed by address_id and request_id. Each step first reads the stored values
    /// and updates only if at least one incoming value differs. A request that changes nothing
    /// issues no write, and the result keeps the status and message it had when CreateInstance made
    /// it.
    /// </summary>
    [PBFunction("ws_modify_address", PBModifier.None, PBFunctionType.Object)]
    public virtual c__ws_result ws_modify_address(PBString user_id, PBString password, PBLong request_id, c__address_details address_dets) {
        PBLong address_id = PBLong.DefaultValue;
        PBLong ws_status = PBLong.DefaultValue;
        PBString ws_message = PBString.DefaultValue;
        PBString house_number = PBString.DefaultValue;
        PBString house_suffix = PBString.DefaultValue;
        PBString street_name = PBString.DefaultValue;
        PBString street_type = PBString.DefaultValue;
        PBString locality = PBString.DefaultValue;
        PBString postcode = PBString.DefaultValue;
        PBString property_no = PBString.DefaultValue;
        PBString gis_x_coord = PBString.DefaultValue;
        PBString gis_y_coord = PBString.DefaultValue;
        PBString addr_desc = PBString.DefaultValue;
        PBString addr_type = PBString.DefaultValue;
        PBString upd_house_number = PBString.DefaultValue;
        PBString upd_house_suffix = PBString.DefaultValue;
        PBString upd_street_name = PBString.DefaultValue;
        PBString upd_street_type = PBString.DefaultValue;
        PBString upd_locality = PBString.DefaultValue;
        PBString upd_postcode = PBString.DefaultValue;
        PBString upd_property_no = PBString.DefaultValue;
        PBString upd_gis_x_coord = PBString.DefaultValue;
        PBString upd_gis_y_coord = PBString.DefaultValue;
        PBString upd_addr_desc = PBString.DefaultValue;
        PBString upd_addr_type = PBString.DefaultValue;
        PBString rs = PBString.DefaultValue;
        PBString entitykey = PBString.DefaultValue;
        PBString fieldname = PBString.DefaultValue;
        PBString upd_addr_type_desc = PBString.DefaultValue;
        PBString addr_type_desc = PBString.DefaultValue;
        PBBoolean validated = PBBoolean.DefaultValue;
        // One result object is returned from every path; its status and message are set by
        // whichever branch runs last, under the rules noted further down.
        c__ws_result w_ne_ws_elrilin_login_ws_result;
        c__login_result mwlogin;
        c__st_rs_code_ret st_rrc;
        // Remembers a failed write to sr_new_address so that a later successful write to
        // sr_req_addrs cannot replace the -1 status with a success.
        bool address_update_failed = false;

        w_ne_ws_elrilin_login_ws_result = (c__ws_result)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        mwlogin = (c__login_result)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        st_rrc = (c__st_rs_code_ret)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));

        // The login result is a clone of what f_check_login returned, and validated, status and
        // message are all read from that clone.
        mwlogin = ((c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password)));
        validated = mwlogin.validated;
        ws_status = mwlogin.ws_status;
        if (validated == false) {
            ws_message = mwlogin.ws_message;
            w_ne_ws_elrilin_login_ws_result.ws_status = ws_status;
            w_ne_ws_elrilin_login_ws_result.ws_message = ws_message;
        } else {
            // Entity key, field name and rs are the fixed identifiers passed to every audit entry
            // below; rs is the address id as a string, so 1234 becomes "1234".
            entitykey = new PBString("ADDRESS");
            fieldname = new PBString("DETAIL");
            rs = PBSystemFunctions.String(address_dets.address_id);
            address_id = address_dets.address_id;
            house_number = address_dets.house_number;
            house_suffix = address_dets.house_suffix;
            street_name = address_dets.street_name;
            street_type = address_dets.street_type;
            locality = address_dets.locality;
            postcode = address_dets.postcode;
            property_no = address_dets.property_no;
            gis_x_coord = address_dets.gis_x_coord;
            gis_y_coord = address_dets.gis_y_coord;
            addr_type = address_dets.address_type;
            addr_desc = address_dets.address_desc;

            // The nine upd_ variables receive the values currently stored for this address, in the
            // order of the select's column list, while the plain-named variables hold the incoming
            // values.
            IPBValue[] lpx_0 = new IPBValue[9];
            lpx_0[0] = upd_house_number;
            lpx_0[1] = upd_house_suffix;
            lpx_0[2] = upd_street_name;
            lpx_0[3] = upd_street_type;
            lpx_0[4] = upd_locality;
            lpx_0[5] = upd_postcode;
            lpx_0[6] = upd_property_no;
            lpx_0[7] = upd_gis_x_coord;
            lpx_0[8] = upd_gis_y_coord;
            IPBValue[] lpdb_0 = new IPBValue[1];
            lpdb_0[0] = address_id;
            // The select text is split around the address_id parameter, and the fragments are
            // joined with the value bound from lpdb_0.
            DBStatement lpdbs_0 = new DBStatement(new string[] { "select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,property_no,   gis_x_coord,gis_y_coord     from sr_new_address    where address_id = ", " " }, lpdb_0);
            DBOutputVarInfo[] lpdbs_1 = new DBOutputVarInfo[9];
            lpdbs_1[0] = new DBOutputVarInfo(false);
            lpdbs_1[1] = new DBOutputVarInfo(false);
            lpdbs_1[2] = new DBOutputVarInfo(false);
            lpdbs_1[3] = new DBOutputVarInfo(false);
            lpdbs_1[4] = new DBOutputVarInfo(false);
            lpdbs_1[5] = new DBOutputVarInfo(false);
            lpdbs_1[6] = new DBOutputVarInfo(false);
            lpdbs_1[7] = new DBOutputVarInfo(false);
            lpdbs_1[8] = new DBOutputVarInfo(false);
            IPBValue[] lpdb_1 = new IPBValue[1];
            lpdb_1[0] = address_id;
            // Runs the select on the application's sqlca, reading the nine columns as strings back
            // into lpx_0, which is then unpacked in the same order.
            Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(lpdbs_0, lpdbs_1), lpdb_1, lpx_0, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            upd_house_number = (PBString)lpx_0[0];
            upd_house_suffix = (PBString)lpx_0[1];
            upd_street_name = (PBString)lpx_0[2];
            upd_street_type = (PBString)lpx_0[3];
            upd_locality = (PBString)lpx_0[4];
            upd_postcode = (PBString)lpx_0[5];
            upd_property_no = (PBString)lpx_0[6];
            upd_gis_x_coord = (PBString)lpx_0[7];
            upd_gis_y_coord = (PBString)lpx_0[8];
            // Stored NULLs become empty strings before comparison, so an incoming empty field
            // matches a NULL column, and any audit entry records an empty string rather than NULL
            // as the stored value.
            if ((bool)PBSystemFunctions.IsNull(upd_house_number)) {
                upd_house_number = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull(upd_house_suffix)) {
                upd_house_suffix = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull(upd_street_name)) {
                upd_street_name = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull(upd_street_type)) {
                upd_street_type = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull(upd_locality)) {
                upd_locality = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull(upd_postcode)) {
                upd_postcode = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull(upd_property_no)) {
                upd_property_no = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull(upd_gis_x_coord)) {
                upd_gis_x_coord = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull(upd_gis_y_coord)) {
                upd_gis_y_coord = new PBString("");
            }

            // The nine equality tests are joined with non-short-circuit &, so all are evaluated,
            // and the update runs if any one field differs. For example, a postcode change from
            // "3000" to "3001" alone still rewrites all nine columns.
            if (!(house_number == upd_house_number & house_suffix == upd_house_suffix & street_name == upd_street_name & street_type == upd_street_type & locality == upd_locality & postcode == upd_postcode & property_no == upd_property_no & gis_x_coord == upd_gis_x_coord & gis_y_coord == upd_gis_y_coord)) {
                // With autocommit off, the update below stays pending until the commit on success.
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

                // lpdb_2 binds the values into the statement text and lpdb_3 is passed alongside
                // it; both must list the nine incoming values and then address_id, in the order of
                // the set clauses and the where clause.
                IPBValue[] lpdb_2 = new IPBValue[10];
                lpdb_2[0] = house_number;
                lpdb_2[1] = house_suffix;
                lpdb_2[2] = street_name;
                lpdb_2[3] = street_type;
                lpdb_2[4] = locality;
                lpdb_2[5] = postcode;
                lpdb_2[6] = property_no;
                lpdb_2[7] = gis_x_coord;
                lpdb_2[8] = gis_y_coord;
                lpdb_2[9] = address_id;
                IPBValue[] lpdb_3 = new IPBValue[10];
                lpdb_3[0] = house_number;
                lpdb_3[1] = house_suffix;
                lpdb_3[2] = street_name;
                lpdb_3[3] = street_type;
                lpdb_3[4] = locality;
                lpdb_3[5] = postcode;
                lpdb_3[6] = property_no;
                lpdb_3[7] = gis_x_coord;
                lpdb_3[8] = gis_y_coord;
                lpdb_3[9] = address_id;
                // Every column is written from the incoming values, including those that did not
                // change, so the row ends up holding exactly what address_dets carried.
                Sybase.PowerBuilder.DB.PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "update sr_new_address    set house_number = ", ",   house_no_suffix = ", ",   street_name = ", ",   type_name = ", ",   locality_name = ", ",   postcode = ", ",   property_no = ", ",   gis_x_coord = ", ",   gis_y_coord = ", "    where address_id = ", " " }, lpdb_2), lpdb_3, c__traveller.GetCurrentApplication().sqlca);
                // SQLCode is read straight after the update; only a value of 0 commits the change
                // and sets the result to 0 and "Success".
                if ((long)c__traveller.GetCurrentApplication().sqlca.SQLCode == 0) {
                    Sybase.PowerBuilder.DB.PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    w_ne_ws_elrilin_login_ws_result.ws_status = new PBInt(0);
                    w_ne_ws_elrilin_login_ws_result.ws_message = new PBString("Success");
                    // Audit entries are written only after the commit, one per field whose
                    // incoming value differs from the stored one. Each entry passes a field label,
                    // then the stored value, then the incoming value.
                    if (house_number != upd_house_number) {
                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, entitykey, fieldname, new PBString("HOUSE NUMBER"), new PBString("M"), rs, upd_house_number, house_number);
                    }
                    if (house_suffix != upd_house_suffix) {
                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, entitykey, fieldname, new PBString("HOUSE NO SUFFIX"), new PBString("M"), rs, upd_house_suffix, house_suffix);
                    }
                    if (street_name != upd_street_name) {
                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, entitykey, fieldname, new PBString("STREET NAME"), new PBString("M"), rs, upd_street_name, street_name);
                    }
                    if (street_type != upd_street_type) {
                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, entitykey, fieldname, new PBString("STREET TYPE"), new PBString("M"), rs, upd_street_type, street_type);
                    }
                    if (locality != upd_locality) {
                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, entitykey, fieldname, new PBString("LOCALITY NAME"), new PBString("M"), rs, upd_locality, locality);
                    }
                    if (postcode != upd_postcode) {
                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, entitykey, fieldname, new PBString("POSTCODE"), new PBString("M"), rs, upd_postcode, postcode);
                    }
                    if (property_no != upd_property_no) {
                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, entitykey, fieldname, new PBString("PROPERTY NO"), new PBString("M"), rs, upd_property_no, property_no);
                    }
                    if (gis_x_coord != upd_gis_x_coord) {
                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, entitykey, fieldname, new PBString("GIS X COORD"), new PBString("M"), rs, upd_gis_x_coord, gis_x_coord);
                    }
                    if (gis_y_coord != upd_gis_y_coord) {
                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, entitykey, fieldname, new PBString("GIS Y COORD"), new PBString("M"), rs, upd_gis_y_coord, gis_y_coord);
                    }
                } else {
                    // On failure the database error text becomes the message, and no audit entries
                    // are written for this group.
                    w_ne_ws_elrilin_login_ws_result.ws_status = new PBInt(-1);
                    w_ne_ws_elrilin_login_ws_result.ws_message = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                    // Setting the flag keeps this failure in the result even if the description
                    // and type update below succeeds.
                    address_update_failed = true;
                }
            }

            // The second read fetches the description and type recorded for this address on this
            // request, with both ids bound as parameters.
            IPBValue[] lpx_1 = new IPBValue[2];
            lpx_1[0] = upd_addr_desc;
            lpx_1[1] = upd_addr_type;
            IPBValue[] lpdb_4 = new IPBValue[2];
            lpdb_4[0] = address_id;
            lpdb_4[1] = request_id;
            DBStatement lpdbs_2 = new DBStatement(new string[] { "select addr_description,address_type     from sr_req_addrs    where address_id = ", "    and request_id = ", " " }, lpdb_4);
            DBOutputVarInfo[] lpdbs_3 = new DBOutputVarInfo[2];
            lpdbs_3[0] = new DBOutputVarInfo(false);
            lpdbs_3[1] = new DBOutputVarInfo(false);
            IPBValue[] lpdb_5 = new IPBValue[2];
            lpdb_5[0] = address_id;
            lpdb_5[1] = request_id;
            Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(lpdbs_2, lpdbs_3), lpdb_5, lpx_1, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            upd_addr_desc = (PBString)lpx_1[0];
            upd_addr_type = (PBString)lpx_1[1];
            // Same NULL-to-empty normalising as above, applied to the two request-link columns.
            if ((bool)PBSystemFunctions.IsNull(upd_addr_desc)) {
                upd_addr_desc = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull(upd_addr_type)) {
                upd_addr_type = new PBString("");
            }

            // This block runs whether or not the address row above was updated or failed. A
            // failure here replaces the status and message set by the first block, but a success
            // here does not replace an earlier failure.
            if (!(upd_addr_desc == addr_desc & upd_addr_type == addr_type)) {
                // Autocommit is set off again here because this block can run when the first block
                // did not, for example when only the address type changed.
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

                IPBValue[] lpdb_6 = new IPBValue[4];
                lpdb_6[0] = addr_type;
                lpdb_6[1] = addr_desc;
                lpdb_6[2] = address_id;
                lpdb_6[3] = request_id;
                IPBValue[] lpdb_7 = new IPBValue[4];
                lpdb_7[0] = addr_type;
                lpdb_7[1] = addr_desc;
                lpdb_7[2] = address_id;
                lpdb_7[3] = request_id;
                Sybase.PowerBuilder.DB.PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "update sr_req_addrs    set address_type = ", ",   addr_description = ", "    where address_id = ", "    and request_id = ", " " }, lpdb_6), lpdb_7, c__traveller.GetCurrentApplication().sqlca);
                if ((long)c__traveller.GetCurrentApplication().sqlca.SQLCode == 0) {
                    Sybase.PowerBuilder.DB.PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    // A success here reports success only if the first block did not fail. If the
                    // first block was skipped because nothing differed, this is the first status
                    // the result receives.
                    if (!address_update_failed) {
                        w_ne_ws_elrilin_login_ws_result.ws_status = new PBInt(0);
                        w_ne_ws_elrilin_login_ws_result.ws_message = new PBString("Success");
                    }
                    if (addr_desc != upd_addr_desc) {
                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, entitykey, fieldname, new PBString("ADDR DESCRIPTION"), new PBString("M"), rs, upd_addr_desc, addr_desc);
                    }
                    // Address type changes are audited by description rather than by code. Both
                    // codes are looked up through f_rs_get_code_desc with s_code_no 35.
                    if (addr_type != upd_addr_type) {
                        st_rrc.s_code_no = new PBInt(35);
                        st_rrc.s_key1 = upd_addr_type;
                        upd_addr_type_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(st_rrc);
                        // st_rrc is reused, so the stored type's description must be captured
                        // before s_key1 is overwritten with the incoming type.
                        st_rrc.s_key1 = addr_type;
                        addr_type_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(st_rrc);
                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, entitykey, fieldname, new PBString("ADDR TYPE"), new PBString("M"), rs, upd_addr_type_desc, addr_type_desc);
                    }
                } else {
                    // On this failure the error text replaces any earlier message, including a
                    // success from the first block, and the pending update is rolled back.
                    w_ne_ws_elrilin_login_ws_result.ws_status = new PBInt(-1);
                    w_ne_ws_elrilin_login_ws_result.ws_message = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                    Sybase.PowerBuilder.DB.PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                }
            }
        }
        // The same result object carries either the login failure or the outcome of the
        // updates, with any update failure kept.
        return w_ne_ws_elrilin_login_ws_result;
    }

    /// <summary>
    /// Deletes the rows linking a facility to a request in sr_req_facilities after a login check.
    /// The delete is committed only when it reports SQLCode 0.
    /// </summary>
    [PBFunction("ws_delete_request_facility", PBModifier.None, PBFunctionType.Object)]
    public virtual c__ws_result ws_delete_request_facility(PBString user_id, PBString password, PBLong request_id, PBLong facility_id) {
        PBLong ws_status = PBLong.DefaultValue;
        PBString ws_message = PBString.DefaultValue;
        PBBoolean validated = PBBoolean.DefaultValue;
        c__ws_result w_ne_ws_elrilin_login_ws_result;
        c__login_result mwlogin;

        w_ne_ws_elrilin_login_ws_result = (c__ws_result)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        mwlogin = (c__login_result)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__login_result));

        // Same login gate as in ws_modify_address: a refused login returns the login's status and
        // message and touches no data.
        mwlogin = ((c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password)));
        validated = mwlogin.validated;
        ws_status = mwlogin.ws_status;
        if (validated == false) {
            ws_message = mwlogin.ws_message;
            w_ne_ws_elrilin_login_ws_result.ws_status = ws_status;
            w_ne_ws_elrilin_login_ws_result.ws_message = ws_message;
        } else {
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

            IPBValue[] lpdb_0 = new IPBValue[2];
            lpdb_0[0] = request_id;
            lpdb_0[1] = facility_id;
            IPBValue[] lpdb_1 = new IPBValue[2];
            lpdb_1[0] = request_id;
            lpdb_1[1] = facility_id;
            // Both request_id and facility_id are bound, so only that pair's rows are removed;
            // lpdb_0 and lpdb_1 must carry them in that order to match the where clause.
            Sybase.PowerBuilder.DB.PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from sr_req_facilities where request_id = ", "    and facility_id = ", " " }, lpdb_0), lpdb_1, c__traveller.GetCurrentApplication().sqlca);

            if ((long)c__traveller.GetCurrentApplication().sqlca.SQLCode == 0) {

                Sybase.PowerBuilder.DB.PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                w_ne_ws_elrilin_login_ws_result.ws_status = new PBInt(0);
                // The success message ends with the request id, so request 42 gives "Success -
                // Facility delete from request 42".
                w_ne_ws_elrilin_login_ws_result.ws_message = new PBString("Success - Facility delete from request ") + PBSystemFunctions.String(request_id);

            } else {

                w_ne_ws_elrilin_login_ws_result.ws_status = new PBInt(-1);
                // Failure returns -1, with the database error text placed after "Error - ".
                w_ne_ws_elrilin_login_ws_result.ws_message = new PBString("Error - ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;

            }
        }
        return w_ne_ws_elrilin_login_ws_result;
    }
    #endregion PowerBuilder Functions
}
