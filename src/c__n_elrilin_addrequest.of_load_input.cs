/*
 * Fills this object's request fields from a web request structure. It first reads system defaults
 * from sr_parameters, then copies map points, addresses and customer names out of the input
 * arrays, passing each address to addaddressdetails and each name to addnamedetails. Next it
 * copies the scalar request fields and resolves centre, priority, receipt method, issue type,
 * service, request and function against lookup tables, accepting either a display name or an
 * existing code. The service lookup must run before the request lookup, and both before the
 * function lookup, because later queries filter on servicecode and requestcode.
 */
using System;
using System.Linq;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

#pragma warning disable 612, 618

public partial class c__n_elrilin_addrequest : PBNonVisualObject
{
    /// <summary>
    /// Builds state only and returns nothing. Every outcome is left in instance fields and
    /// collections for later code to read. A lookup value that matches neither a name nor a code
    /// becomes an empty string. A lookup input that is itself empty leaves the target field as it
    /// was before the call.
    /// </summary>
    [PBFunction("of_load_input", PBModifier.Protected, PBFunctionType.Function)]
    private void of_load_input(c__request_input web)
    {
        // li_count is reused as the 1-based counter for each array loop, so it is reset to 1
        // before every loop.
        PBInt li_count = PBInt.DefaultValue;
        PBInt li_new = PBInt.DefaultValue;
        PBLong ll_ref_no = PBLong.DefaultValue;
        PBLong ll_req_no = PBLong.DefaultValue;
        // ls_code is the one-element output slot for every lookup query below; its value is
        // overwritten each time.
        PBString ls_code = PBString.DefaultValue;
        PBBoolean lb_exists = PBBoolean.DefaultValue;
        // la_out holds the output variables for a select. The values are read back from it by
        // position after the call, so its order must match the column order of the query.
        IPBValue[] la_out;

        la_out = new IPBValue[]{istr_prop_sys, istr_def_ntype, istr_def_atype, istr_def_ltype, istr_ins_officer};
        // The query has no where clause, so it reads whichever row sr_parameters yields. The five
        // columns map in order to the five fields placed in la_out above.
        DBStatement lc__sql0 = new DBStatement(new DBStatement(new string[]{"select sys_property,wb_ntype,wb_atype,wb_ltype,insurance_officer     from sr_parameters "}, null), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
        PBSQL.Select(PBSession.CurrentSession.rtthis, lc__sql0, null, la_out, new PBDataType[]{PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca);
        istr_prop_sys = (PBString)la_out[0];
        istr_def_ntype = (PBString)la_out[1];
        istr_def_atype = (PBString)la_out[2];
        istr_def_ltype = (PBString)la_out[3];
        istr_ins_officer = (PBString)la_out[4];
        // Only these three fields get empty-string defaults. istr_prop_sys and istr_def_ntype keep
        // whatever the select returned, null included.
        if ((bool)PBSystemFunctions.IsNull(istr_def_atype))
        {
            istr_def_atype = new PBString("");
        }
        if ((bool)PBSystemFunctions.IsNull(istr_def_ltype))
        {
            istr_def_ltype = new PBString("");
        }
        if ((bool)PBSystemFunctions.IsNull(istr_ins_officer))
        {
            istr_ins_officer = new PBString("");
        }
        // Takes rec_by as it stands on entry, because rec_by is reassigned from web.input_by
        // further down.
        istr_inp_officer = rec_by;
        li_count = new PBInt(1);
        // Appends only points whose two coordinates are both set. For example, x "0" with y "512"
        // is skipped, and so is x "" with any y.
        for (; (bool)(li_count <= (PBInt)PBSystemFunctions.UpperBound(web.req_points)); li_count += (short)1)
        {
            c__request_point_details lstr_point = (c__request_point_details)web.req_points[(PBLong)li_count];
            if (!(bool)(lstr_point.x_coord == "0" | lstr_point.x_coord == "") && !(bool)(lstr_point.y_coord == "0" | lstr_point.y_coord == ""))
            {
                // The next index is one past the current upper bound of istr_point_x. With three
                // stored points, the new point goes to slot 4. The index comes from istr_point_x
                // alone, so the four point arrays stay aligned only while they have equal lengths.
                li_new = (PBInt)(PBSystemFunctions.UpperBound(istr_point_x) + 1);
                // Extend grows the unbounded array to at least li_new and returns the index used
                // for the assignment.
                istr_point_x[((PBUnboundedArray)istr_point_x).Extend((int)(PBLong)li_new)] = lstr_point.x_coord;
                istr_point_y[((PBUnboundedArray)istr_point_y).Extend((int)(PBLong)li_new)] = lstr_point.y_coord;
                istr_point_addr[((PBUnboundedArray)istr_point_addr).Extend((int)(PBLong)li_new)] = lstr_point.nearest_addr;
                istr_point_desc[((PBUnboundedArray)istr_point_desc).Extend((int)(PBLong)li_new)] = lstr_point.point_desc;
            }
        }
        li_count = new PBInt(1);
        // Each address is unpacked into shared instance fields and then handed to
        // addaddressdetails. After the loop, those fields hold the values of the last address, or
        // their earlier values if the array is empty.
        for (; (bool)(li_count <= (PBInt)PBSystemFunctions.UpperBound(web.address_det)); li_count += (short)1)
        {
            c__address_details lstr_addr = (c__address_details)web.address_det[(PBLong)li_count];
            house_no = lstr_addr.house_number;
            house_suffix = lstr_addr.house_suffix;
            street_name = lstr_addr.street_name;
            street_type = lstr_addr.street_type;
            locality = lstr_addr.locality;
            postcode = lstr_addr.postcode;
            address_desc = lstr_addr.address_desc;
            addr_type = lstr_addr.address_type_code;
            x_coord = lstr_addr.gis_x_coord;
            y_coord = lstr_addr.gis_y_coord;
            // facility_id and address_id pass through the locals ll_ref_no and ll_req_no; their
            // names do not match what they carry.
            ll_ref_no = lstr_addr.facility_id;
            ll_req_no = lstr_addr.address_id;
            address_ctr = lstr_addr.address_ctr;
            this.addaddressdetails(house_no, house_suffix, street_name, street_type, locality, postcode, address_desc, addr_type, x_coord, y_coord, ll_ref_no, ll_req_no, address_ctr);
        }
        li_count = new PBInt(1);
        // Works like the address loop. The name fields, including istr_officer_code taken from
        // responsible_code, end up holding the last entry's values.
        for (; (bool)(li_count <= (PBInt)PBSystemFunctions.UpperBound(web.customer_name_det)); li_count += (short)1)
        {
            c__customer_name_details lstr_name = (c__customer_name_details)web.customer_name_det[(PBLong)li_count];
            surname = lstr_name.surname;
            given_name = lstr_name.given_names;
            initials = lstr_name.initials;
            pref_title = lstr_name.pref_title;
            phone = lstr_name.telephone;
            mobile_phone = lstr_name.mobile_no;
            office_phone = lstr_name.work_phone;
            company_name = lstr_name.company_name;
            email_address = lstr_name.email_address;
            nametype = lstr_name.name_type;
            fax_no = lstr_name.fax_no;
            name_ctr = lstr_name.name_ctr;
            name_id = lstr_name.name_id;
            istr_officer_code = lstr_name.responsible_code;
            this.addnamedetails(surname, given_name, initials, pref_title, phone, office_phone, mobile_phone, company_name, email_address, nametype, fax_no, name_ctr, name_id, istr_officer_code);
        }
        count_only_ind = web.count_only;
        reference = web.refer_no;
        rec_by = web.input_by;
        description = web.request_description;
        instructions = web.request_instruction;
        // request_id is converted to a long, and the two datetimes are converted to strings,
        // before storage.
        request_id = PBSystemFunctions.Long(web.request_id);
        date_time = PBSystemFunctions.String(web.request_datetime);
        due_date = PBSystemFunctions.String(web.due_datetime);
        // Two-step resolution, which the blocks below repeat. The input is first treated as a name
        // and its code is fetched. If no row comes back (any nonzero SQLCode, whether not found or
        // an error), it is treated as a code and only checked for existence. For example, "North"
        // found by name stores its code. "N1" found only as a code is stored as "N1". Anything
        // else stores "".
        if ((bool)(web.centre != ""))
        {
            lb_exists = new PBBoolean(false);
            // Rebuilding la_out around ls_code gives the select a fresh one-slot output array; the
            // result is read back from la_out[0].
            la_out = new IPBValue[]{ls_code};
            DBStatement lc__sql1 = new DBStatement(new DBStatement(new string[]{"select centre_code     from sr_centre_type    where centre_name = ", " "}, new IPBValue[]{web.centre}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
            PBSQL.Select(PBSession.CurrentSession.rtthis, lc__sql1, new IPBValue[]{web.centre}, la_out, new PBDataType[]{PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca);
            ls_code = (PBString)la_out[0];
            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
            {
                centrecode = ls_code;
                lb_exists = new PBBoolean(true);
            };
            // lb_exists records whether the name lookup succeeded, so the code lookup runs only as
            // a fallback.
            if ((bool)(lb_exists == false))
            {
                la_out = new IPBValue[]{ls_code};
                DBStatement lc__sql2 = new DBStatement(new DBStatement(new string[]{"select centre_name     from sr_centre_type    where centre_code = ", " "}, new IPBValue[]{web.centre}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
                PBSQL.Select(PBSession.CurrentSession.rtthis, lc__sql2, new IPBValue[]{web.centre}, la_out, new PBDataType[]{PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca);
                // The fetched name is not used. Only SQLCode decides whether the input is kept as
                // a code.
                ls_code = (PBString)la_out[0];
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
                {
                    centrecode = web.centre;
                }
                else
                {
                    centrecode = "";
                };
            };
        };
        // Same name-then-code resolution as the centre block, writing to priority.
        if ((bool)(web.priority != ""))
        {
            lb_exists = new PBBoolean(false);
            la_out = new IPBValue[]{ls_code};
            DBStatement lc__sql3 = new DBStatement(new DBStatement(new string[]{"select priority_code     from sr_priority_codes    where priority_name = ", " "}, new IPBValue[]{web.priority}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
            PBSQL.Select(PBSession.CurrentSession.rtthis, lc__sql3, new IPBValue[]{web.priority}, la_out, new PBDataType[]{PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca);
            ls_code = (PBString)la_out[0];
            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
            {
                priority = ls_code;
                lb_exists = new PBBoolean(true);
            };
            if ((bool)(lb_exists == false))
            {
                la_out = new IPBValue[]{ls_code};
                DBStatement lc__sql4 = new DBStatement(new DBStatement(new string[]{"select priority_name     from sr_priority_codes    where priority_code = ", " "}, new IPBValue[]{web.priority}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
                PBSQL.Select(PBSession.CurrentSession.rtthis, lc__sql4, new IPBValue[]{web.priority}, la_out, new PBDataType[]{PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca);
                ls_code = (PBString)la_out[0];
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
                {
                    priority = web.priority;
                }
                else
                {
                    priority = "";
                };
            };
        };
        // Same name-then-code resolution, writing the receipt-method code to received_via.
        if ((bool)(web.how_received != ""))
        {
            lb_exists = new PBBoolean(false);
            la_out = new IPBValue[]{ls_code};
            DBStatement lc__sql5 = new DBStatement(new DBStatement(new string[]{"select received_code     from sr_how_received    where received_name = ", " "}, new IPBValue[]{web.how_received}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
            PBSQL.Select(PBSession.CurrentSession.rtthis, lc__sql5, new IPBValue[]{web.how_received}, la_out, new PBDataType[]{PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca);
            ls_code = (PBString)la_out[0];
            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
            {
                received_via = ls_code;
                lb_exists = new PBBoolean(true);
            };
            if ((bool)(lb_exists == false))
            {
                la_out = new IPBValue[]{ls_code};
                DBStatement lc__sql6 = new DBStatement(new DBStatement(new string[]{"select received_name     from sr_how_received    where received_code = ", " "}, new IPBValue[]{web.how_received}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
                PBSQL.Select(PBSession.CurrentSession.rtthis, lc__sql6, new IPBValue[]{web.how_received}, la_out, new PBDataType[]{PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca);
                ls_code = (PBString)la_out[0];
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
                {
                    received_via = web.how_received;
                }
                else
                {
                    received_via = "";
                };
            };
        };
        // Issue type is resolved against sr_language. The name match compares both sides in upper
        // case, so "urgent" matches a stored "Urgent". The fallback code match is exact.
        if ((bool)(web.issue_type != ""))
        {
            lb_exists = new PBBoolean(false);
            la_out = new IPBValue[]{ls_code};
            DBStatement lc__sql7 = new DBStatement(new DBStatement(new string[]{"select language_code     from sr_language    where upper (language_name)= upper (", ")"}, new IPBValue[]{web.issue_type}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
            PBSQL.Select(PBSession.CurrentSession.rtthis, lc__sql7, new IPBValue[]{web.issue_type}, la_out, new PBDataType[]{PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca);
            ls_code = (PBString)la_out[0];
            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
            {
                case_type = ls_code;
                lb_exists = new PBBoolean(true);
            };
            if ((bool)(lb_exists == false))
            {
                la_out = new IPBValue[]{ls_code};
                DBStatement lc__sql8 = new DBStatement(new DBStatement(new string[]{"select language_name     from sr_language    where language_code = ", " "}, new IPBValue[]{web.issue_type}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
                PBSQL.Select(PBSession.CurrentSession.rtthis, lc__sql8, new IPBValue[]{web.issue_type}, la_out, new PBDataType[]{PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca);
                ls_code = (PBString)la_out[0];
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
                {
                    case_type = web.issue_type;
                }
                else
                {
                    case_type = "";
                };
            };
        };
        // Resolves servicecode. The request and function lookups below filter on servicecode, so
        // this block must run before them.
        if ((bool)(web.service_type != ""))
        {
            lb_exists = new PBBoolean(false);
            la_out = new IPBValue[]{ls_code};
            DBStatement lc__sql9 = new DBStatement(new DBStatement(new string[]{"select service_code     from sr_service_types    where service_name = ", " "}, new IPBValue[]{web.service_type}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
            PBSQL.Select(PBSession.CurrentSession.rtthis, lc__sql9, new IPBValue[]{web.service_type}, la_out, new PBDataType[]{PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca);
            ls_code = (PBString)la_out[0];
            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
            {
                servicecode = ls_code;
                lb_exists = new PBBoolean(true);
            };
            if ((bool)(lb_exists == false))
            {
                la_out = new IPBValue[]{ls_code};
                DBStatement lc__sql10 = new DBStatement(new DBStatement(new string[]{"select service_name     from sr_service_types    where service_code = ", " "}, new IPBValue[]{web.service_type}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
                PBSQL.Select(PBSession.CurrentSession.rtthis, lc__sql10, new IPBValue[]{web.service_type}, la_out, new PBDataType[]{PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca);
                ls_code = (PBString)la_out[0];
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
                {
                    servicecode = web.service_type;
                }
                else
                {
                    servicecode = "";
                };
            };
        };
        // Request types are looked up within the service, using the resolved servicecode rather
        // than the raw input. If the service resolved to "", the query filters on an empty service
        // code.
        if ((bool)(web.service_type != "" & web.request_type != ""))
        {
            lb_exists = new PBBoolean(false);
            la_out = new IPBValue[]{ls_code};
            DBStatement lc__sql11 = new DBStatement(new DBStatement(new string[]{"select request_code     from sr_request_types    where service_code = ", " and    request_name = ", " "}, new IPBValue[]{servicecode, web.request_type}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
            PBSQL.Select(PBSession.CurrentSession.rtthis, lc__sql11, new IPBValue[]{servicecode, web.request_type}, la_out, new PBDataType[]{PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca);
            ls_code = (PBString)la_out[0];
            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
            {
                requestcode = ls_code;
                lb_exists = new PBBoolean(true);
            };
            if ((bool)(lb_exists == false))
            {
                la_out = new IPBValue[]{ls_code};
                DBStatement lc__sql12 = new DBStatement(new DBStatement(new string[]{"select request_name     from sr_request_types    where service_code = ", " and    request_code = ", " "}, new IPBValue[]{servicecode, web.request_type}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
                PBSQL.Select(PBSession.CurrentSession.rtthis, lc__sql12, new IPBValue[]{servicecode, web.request_type}, la_out, new PBDataType[]{PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca);
                ls_code = (PBString)la_out[0];
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
                {
                    requestcode = web.request_type;
                }
                else
                {
                    requestcode = "";
                };
            };
        };
        // Runs under the same guard as the request block. It matches function_type within the
        // resolved servicecode and requestcode, so it depends on both earlier blocks.
        if ((bool)(web.service_type != "" & web.request_type != ""))
        {
            lb_exists = new PBBoolean(false);
            la_out = new IPBValue[]{ls_code};
            DBStatement lc__sql13 = new DBStatement(new DBStatement(new string[]{"select function_code     from sr_request_fncts    where service_code = ", " and    request_code = ", " and    function_name = ", " "}, new IPBValue[]{servicecode, requestcode, web.function_type}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
            PBSQL.Select(PBSession.CurrentSession.rtthis, lc__sql13, new IPBValue[]{servicecode, requestcode, web.function_type}, la_out, new PBDataType[]{PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca);
            ls_code = (PBString)la_out[0];
            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
            {
                functioncode = ls_code;
                lb_exists = new PBBoolean(true);
            };
            if ((bool)(lb_exists == false))
            {
                la_out = new IPBValue[]{ls_code};
                DBStatement lc__sql14 = new DBStatement(new DBStatement(new string[]{"select function_name     from sr_request_fncts    where service_code = ", " and    request_code = ", " and    function_code = ", " "}, new IPBValue[]{servicecode, requestcode, web.function_type}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
                PBSQL.Select(PBSession.CurrentSession.rtthis, lc__sql14, new IPBValue[]{servicecode, requestcode, web.function_type}, la_out, new PBDataType[]{PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca);
                ls_code = (PBString)la_out[0];
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
                {
                    functioncode = web.function_type;
                }
                else
                {
                    functioncode = "";
                };
            };
        };
        li_count = new PBInt(1);
        // Unlike the point loop, this writes officer entries at the same indices as the input
        // rather than appending. Input entry 2 lands in slot 2, replacing any existing entry
        // there. Extend is called before each field write so that the slot exists.
        for (; (bool)(li_count <= (PBInt)PBSystemFunctions.UpperBound(web.adhoc_officer)); li_count += (short)1)
        {
            c__adhoc_officer_det lstr_officer = (c__adhoc_officer_det)web.adhoc_officer[(PBLong)li_count];
            ((c__adhoc_officer_det)ist_officer_det[ist_officer_det.Extend((int)(PBLong)li_count)]).position_no = lstr_officer.position_no;
            ((c__adhoc_officer_det)ist_officer_det[ist_officer_det.Extend((int)(PBLong)li_count)]).action_reqd = lstr_officer.action_reqd;
            ((c__adhoc_officer_det)ist_officer_det[ist_officer_det.Extend((int)(PBLong)li_count)]).officer = lstr_officer.officer;
        }
        // Copies the insurance-notify flag as given. It is not checked against istr_ins_officer,
        // which was loaded earlier.
        istr_notify_ins_officer = web.notify_insurance_officer;
    }
}
