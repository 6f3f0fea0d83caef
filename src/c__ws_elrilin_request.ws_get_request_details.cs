/*
 * Builds a read-only picture of one service request for a web-service caller. It checks the login,
 * then the caller's data security group against the request, then reads the request row and turns
 * each stored code into a display name with single-row selects on the application's default
 * transaction. Next it walks cursors over the request's names, addresses, name-address links,
 * facilities, actions and linked requests, refills reusable template objects for each row and
 * appends clones of them to arrays on the returned c__request_details. Small static helpers handle
 * host-variable binding, cursor open and fetch, blank tests and the success check, which reads the
 * default transaction's SQLCode. Before returning, the default transaction is stopped unless the
 * message mentions "database", and the extra transaction is stopped if one was started.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_elrilin_request : PBNonVisualObject
{
    /// <summary>
    /// Modifier and function-type values for the PBFunctionAttribute on ws_get_request_details;
    /// they are consts because C# attribute arguments must be compile-time constants.
    /// </summary>
    private const PBModifier FN_MODIFIER = PBModifier.None;
    private const PBFunctionType FN_TYPE = (PBFunctionType)4;
    /// <summary>
    /// Column types passed with each SelectInto and FetchInto output list. Every type array in this
    /// file has one entry per output variable, in the same order as the selected columns.
    /// </summary>
    private static readonly PBDataType DT_DATETIME = PBDataType.DateTime;
    private static readonly PBDataType DT_LONG = PBDataType.Long;
    private static readonly PBDataType DT_STRING = PBDataType.String;
    /// <summary>
    /// Fetch direction that FetchInto hands to every cursor fetch, the dynamic count cursor
    /// included.
    /// </summary>
    private const DBFetchDirection FETCH_NEXT = (DBFetchDirection)1;

    #region Functions

    #region ws_get_request_details

    /// <summary> Function : ws_get_request_details()</summary>
    [PBFunctionAttribute("ws_get_request_details", FN_MODIFIER, FN_TYPE)]
    public virtual c__request_details ws_get_request_details(PBString user_id, PBString password, PBLong request_id)
    {
        // Status from the login check; it is copied into the result only when validation fails.
        PBLong ll_ws_status = PBLong.DefaultValue;
        PBLong ll_index = PBLong.DefaultValue;
        PBLong ll_det_count = PBLong.DefaultValue;
        // Name ids are gathered in a first cursor pass, with their type descriptions in the
        // parallel ls_name_types array. A second pass then reads both arrays by the same 1-based
        // index to run the per-name selects, so the two arrays must be extended together to stay
        // aligned.
        PBUnboundedLongArray ll_name_ids = new PBUnboundedLongArray();
        PBLong ll_key_id = PBLong.DefaultValue;
        PBLong ll_name_ctr = PBLong.DefaultValue;
        PBLong ll_count = PBLong.DefaultValue;
        PBLong ll_facility_id = PBLong.DefaultValue;
        // Address ids, kept parallel to ls_address_type_descs, ls_address_descs and
        // ls_address_type_codes. All four are extended with the same index in the address cursor
        // loop and are read back together in the second pass.
        PBUnboundedLongArray ll_address_ids = new PBUnboundedLongArray();
        PBLong ll_address_ctr = PBLong.DefaultValue;
        // Action ids are filled only when the request is not count-only. They drive the per-action
        // detail loop and also the id lists used by the event and audit counts near the end.
        PBUnboundedLongArray ll_action_ids = new PBUnboundedLongArray();
        PBLong ll_pos = PBLong.DefaultValue;
        PBLong ll_name_id = PBLong.DefaultValue;
        PBLong ll_address_id = PBLong.DefaultValue;
        PBLong ll_location_id = PBLong.DefaultValue;
        PBLong ll_sql_code = PBLong.DefaultValue;
        PBLong ll_event_count = PBLong.DefaultValue;
        PBLong ll_audit_count = PBLong.DefaultValue;
        // Sum of the event count and the audit count, returned as audit_count.
        PBLong ll_total_count = PBLong.DefaultValue;
        PBLong ll_action_id = PBLong.DefaultValue;
        PBLong ll_link_id = PBLong.DefaultValue;
        PBLong ll_udf_index = PBLong.DefaultValue;
        PBLong ll_udf_no = PBLong.DefaultValue;
        PBLong ll_udf_order = PBLong.DefaultValue;
        // Active user-defined field definitions, held as four parallel arrays (number, order,
        // type, name). They are loaded once for names and then reloaded for addresses, and each
        // set is applied to every name or address record in turn.
        PBUnboundedLongArray ll_udf_nos = new PBUnboundedLongArray();
        PBUnboundedLongArray ll_udf_orders = new PBUnboundedLongArray();
        // These two arrays are never filled, so they stay empty. Copying them over the UDF
        // definition arrays clears those arrays before the address definitions are loaded.
        PBUnboundedLongArray ll_no_longs = new PBUnboundedLongArray();
        PBLong ll_house_no = PBLong.DefaultValue;
        PBString ls_service_code = PBString.DefaultValue;
        PBString ls_request_code = PBString.DefaultValue;
        PBString ls_function_code = PBString.DefaultValue;
        PBString ls_service_name = PBString.DefaultValue;
        PBString ls_request_name = PBString.DefaultValue;
        PBString ls_function_name = PBString.DefaultValue;
        PBString ls_rtype_code = PBString.DefaultValue;
        PBString ls_rtype_name = PBString.DefaultValue;
        PBString ls_division = PBString.DefaultValue;
        PBString ls_div_name = PBString.DefaultValue;
        PBString ls_department = PBString.DefaultValue;
        PBString ls_dep_name = PBString.DefaultValue;
        PBString ls_in_time = PBString.DefaultValue;
        PBString ls_finalised = PBString.DefaultValue;
        PBString ls_centre_code = PBString.DefaultValue;
        PBString ls_centre_name = PBString.DefaultValue;
        PBString ls_priority = PBString.DefaultValue;
        PBString ls_priority_name = PBString.DefaultValue;
        PBString ls_status = PBString.DefaultValue;
        PBString ls_status_name = PBString.DefaultValue;
        PBString ls_refer_no = PBString.DefaultValue;
        PBString ls_officer_responsible = PBString.DefaultValue;
        PBString ls_officer_name = PBString.DefaultValue;
        PBString ls_input_by = PBString.DefaultValue;
        PBString ls_input_by_name = PBString.DefaultValue;
        PBString ls_how_received = PBString.DefaultValue;
        PBString ls_received_name = PBString.DefaultValue;
        PBString ls_req_description = PBString.DefaultValue;
        PBString ls_req_instructions = PBString.DefaultValue;
        PBString ls_provider_code = PBString.DefaultValue;
        PBString ls_provider_name = PBString.DefaultValue;
        PBString ls_count_only = PBString.DefaultValue;
        PBString ls_surname = PBString.DefaultValue;
        PBString ls_given_names = PBString.DefaultValue;
        PBString ls_initials = PBString.DefaultValue;
        PBString ls_title = PBString.DefaultValue;
        PBString ls_telephone = PBString.DefaultValue;
        PBString ls_work_phone = PBString.DefaultValue;
        PBString ls_mobile = PBString.DefaultValue;
        PBString ls_fax = PBString.DefaultValue;
        PBString ls_email = PBString.DefaultValue;
        PBString ls_company_name = PBString.DefaultValue;
        PBString ls_name_type = PBString.DefaultValue;
        PBString ls_house_number = PBString.DefaultValue;
        PBString ls_house_suffix = PBString.DefaultValue;
        PBString ls_street_name = PBString.DefaultValue;
        PBString ls_street_type = PBString.DefaultValue;
        PBString ls_locality = PBString.DefaultValue;
        PBString ls_postcode = PBString.DefaultValue;
        PBString ls_gis_x = PBString.DefaultValue;
        PBString ls_gis_y = PBString.DefaultValue;
        PBString ls_melway_ref = PBString.DefaultValue;
        PBString ls_melway_map = PBString.DefaultValue;
        // Address type read from sr_parameters. Name-address links whose address has this type are
        // left out of the cross-reference cursor.
        PBString ls_response_type = PBString.DefaultValue;
        PBUnboundedStringArray ls_address_type_descs = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_address_descs = new PBUnboundedStringArray();
        PBString ls_address_type = PBString.DefaultValue;
        PBString ls_property_no = PBString.DefaultValue;
        PBUnboundedStringArray ls_name_types = new PBUnboundedStringArray();
        PBString ls_responsible_code = PBString.DefaultValue;
        PBString ls_action_officer = PBString.DefaultValue;
        PBString ls_action_required = PBString.DefaultValue;
        PBString ls_action_required_name = PBString.DefaultValue;
        PBString ls_outcome_code = PBString.DefaultValue;
        PBString ls_outcome_name = PBString.DefaultValue;
        PBString ls_action_priority_code = PBString.DefaultValue;
        PBString ls_action_priority = PBString.DefaultValue;
        PBString ls_action_format = PBString.DefaultValue;
        PBString ls_action_finalised = PBString.DefaultValue;
        PBString ls_action_in_time = PBString.DefaultValue;
        PBString ls_action_escalated = PBString.DefaultValue;
        PBString ls_action_type = PBString.DefaultValue;
        PBString ls_message = PBString.DefaultValue;
        PBString ls_req_notes = PBString.DefaultValue;
        PBString ls_address_desc = PBString.DefaultValue;
        PBString ls_escalated = PBString.DefaultValue;
        PBString ls_user_resp_code = PBString.DefaultValue;
        // "Y" when the calling user's responsible code has at least one action on this request,
        // otherwise "N".
        PBString ls_with_action = PBString.DefaultValue;
        PBString ls_code_desc = PBString.DefaultValue;
        PBString ls_facility_name = PBString.DefaultValue;
        PBString ls_facility_no = PBString.DefaultValue;
        PBString ls_facility_desc = PBString.DefaultValue;
        PBString ls_facility_type = PBString.DefaultValue;
        PBString ls_address_type_code = PBString.DefaultValue;
        PBUnboundedStringArray ls_address_type_codes = new PBUnboundedStringArray();
        // The request id as a string. It is compared with pb_audit.record_key, which is matched as
        // text.
        PBString ls_request_key = PBString.DefaultValue;
        // Comma-separated action ids wrapped in parentheses: plain numbers for sr_event_det,
        // quoted for pb_audit. Both are appended to dynamic count statements.
        PBString ls_action_list = PBString.DefaultValue;
        PBString ls_action_key_list = PBString.DefaultValue;
        PBString ls_udf_name = PBString.DefaultValue;
        PBString ls_udf_type = PBString.DefaultValue;
        PBString ls_udf_data = PBString.DefaultValue;
        PBUnboundedStringArray ls_udf_names = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_udf_types = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_no_strings = new PBUnboundedStringArray();
        PBString ls_street_code = PBString.DefaultValue;
        PBString ls_type_code = PBString.DefaultValue;
        PBString ls_locality_code = PBString.DefaultValue;
        PBString ls_locality_postcode = PBString.DefaultValue;
        PBString ls_road_type_code = PBString.DefaultValue;
        PBString ls_road_resp_code = PBString.DefaultValue;
        PBString ls_group_code = PBString.DefaultValue;
        PBString ls_road_resp = PBString.DefaultValue;
        PBString ls_road_type = PBString.DefaultValue;
        PBString ls_area_group = PBString.DefaultValue;
        PBString ls_facility_resp_code = PBString.DefaultValue;
        PBString ls_facility_officer = PBString.DefaultValue;
        PBString ls_outcome = PBString.DefaultValue;
        // Taken from the function's oride_ind and defaulted to "N". When it is "Y", the
        // action-required lookup is keyed by the request's function code instead of an empty one.
        PBString ls_call_type = PBString.DefaultValue;
        PBString ls_action_function = PBString.DefaultValue;
        PBString ls_can_modify_act_due = PBString.DefaultValue;
        PBString ls_notify_cust = PBString.DefaultValue;
        PBDateTime ldt_request_time = PBDateTime.DefaultValue;
        PBDateTime ldt_request_due = PBDateTime.DefaultValue;
        PBDateTime ldt_status_time = PBDateTime.DefaultValue;
        PBDateTime ldt_assign_time = PBDateTime.DefaultValue;
        PBDateTime ldt_due_time = PBDateTime.DefaultValue;
        PBDateTime ldt_outcome_time = PBDateTime.DefaultValue;
        PBBoolean lb_validated = PBBoolean.DefaultValue;
        // Stays null unless the security check passes. The cleanup at the end uses this to decide
        // whether a second transaction needs stopping.
        PBTransaction trans_sqlca = null;
        // The object returned on every path. The login-failure and security-failure paths fill
        // only its status and message fields.
        c__request_details nv_request_details = (c__request_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_details));
        // Template objects. Each one is refilled for every row and passed through PBClone before
        // being stored in the result's arrays, while the template itself is reused for the next
        // row.
        c__request_actions_details nv_request_actions = (c__request_actions_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_actions_details));
        c__request_name_addr_xref nv_req_name_addr_xref = (c__request_name_addr_xref)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_name_addr_xref));
        c__customer_name_details nv_cust_name_details = (c__customer_name_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__customer_name_details));
        c__facility_details nv_fac_details = (c__facility_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__facility_details));
        c__address_details nv_addr_details = (c__address_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__address_details));
        // Receives the clone of the login check's result: validation flag, status, message and
        // data group.
        c__login_result lnv_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        // Shared argument structure for f_rs_get_code_desc. s_code_no and s_key1 are both set
        // before each of the three road lookups.
        c__st_rs_code_ret lstr_rs_code = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
        DBCursor lds_name_details;
        DBCursor lds_udf_name_details;
        DBCursor lds_address_details;
        DBCursor lds_udf_adr_details;
        DBCursor lds_xref;
        DBCursor lds_facility;
        DBCursor lds_action;
        DBCursor lds_link;
        PBString ls_sql = PBString.DefaultValue;
        // Scratch array shared by every select and fetch. It is rebuilt from the current locals
        // before each call, and the locals are reassigned from it afterwards, because results come
        // back through the array slots.
        IPBValue[] lv_out;
        // Points at the UDF slot currently being filled inside a name's or address's udf_dets
        // array.
        c__udf_details lnv_udf;

        // Runs the shared login check with the caller's credentials. Everything after this depends
        // on its validated flag and data group.
        lnv_login_result = (c__login_result)(object)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
        lb_validated = lnv_login_result.validated;
        ll_ws_status = lnv_login_result.ws_status;
        // A failed login short-circuits the method. Only the login's status and message go into
        // the result, no transaction is created, and control falls through to the cleanup at the
        // end.
        if ((bool)(lb_validated == new PBBoolean(false)))
        {
            // Kept in ls_message as well, because the cleanup tests this text for "database"
            // before stopping the default transaction.
            ls_message = lnv_login_result.ws_message;
            nv_request_details.ws_status = ll_ws_status;
            nv_request_details.ws_message = ls_message;
        }
        else
        {
            // Checks the caller's data security group against this request. A false result leads
            // to the -1 branch below, and no request data is read.
            if ((bool)(c__f_chk_data_secgroup.f_chk_data_secgroup(request_id, lnv_login_result.data_group) == new PBBoolean(true)))
            {
                // Creates a second transaction with the same connection settings as the
                // application's default one and connects it. In this method it serves only the
                // facility officer name lookup; every other statement runs on the default
                // transaction.
                trans_sqlca = (PBTransaction)(object)CreateInstance(typeof(PBTransaction));
                trans_sqlca.DBMS = AppSqlca().DBMS;
                trans_sqlca.Database = AppSqlca().Database;
                trans_sqlca.LogID = AppSqlca().LogID;
                trans_sqlca.LogPass = AppSqlca().LogPass;
                trans_sqlca.DBParm = AppSqlca().DBParm;
                // The application's FreeDBLibraries setting is passed through to the connect call
                // unchanged.
                PBSQL.Start(CurrentHandle(), trans_sqlca, (bool)c__traveller.GetCurrentApplication().FreeDBLibraries);
                lv_out = Values(ls_user_resp_code);
                // Looks up the calling user's own responsible code. It is used only by the
                // with_action count further down, so no success check is made here.
                SelectInto(new string[] { "select responsible_code     from sr_responsible    where user_id = ", " " }, Values(user_id), lv_out, new PBDataType[] { DT_STRING }, AppSqlca());
                ls_user_resp_code = (PBString)(object)lv_out[0];
                // The 24 output locals must stay in the same order as the 24 selected columns and
                // the 24 type entries. Adding a column means changing all three lists and the
                // reassignment lines that follow.
                lv_out = Values(ls_service_code, ls_request_code, ls_function_code, ldt_request_time, ldt_request_due, ldt_status_time, ls_division, ls_department, ls_provider_code, ls_in_time, ls_finalised, ls_count_only, ls_centre_code, ls_priority, ls_status, ls_refer_no, ls_officer_responsible, ls_input_by, ls_how_received, ll_name_id, ll_address_id, ll_location_id, ls_escalated, ls_notify_cust);
                SelectInto(new string[] { "select service_code,request_code,function_code,request_time,booked_time,   status_time,div_code,dep_code,provider_no,in_time_ind,finalised_ind,count_only,   centre_code,priority_code,status_code,refer_no,responsible_code,received_by,received_code,   name_id,address_id,location_id,escalated_ind,notify_cust_ind     from sr_requests    where request_id = ", " " }, Values(request_id), lv_out, new PBDataType[] { DT_STRING, DT_STRING, DT_STRING, DT_DATETIME, DT_DATETIME, DT_DATETIME, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_LONG, DT_LONG, DT_LONG, DT_STRING, DT_STRING }, AppSqlca());
                ls_service_code = (PBString)(object)lv_out[0];
                ls_request_code = (PBString)(object)lv_out[1];
                ls_function_code = (PBString)(object)lv_out[2];
                ldt_request_time = (PBDateTime)(object)lv_out[3];
                ldt_request_due = (PBDateTime)(object)lv_out[4];
                ldt_status_time = (PBDateTime)(object)lv_out[5];
                ls_division = (PBString)(object)lv_out[6];
                ls_department = (PBString)(object)lv_out[7];
                ls_provider_code = (PBString)(object)lv_out[8];
                ls_in_time = (PBString)(object)lv_out[9];
                ls_finalised = (PBString)(object)lv_out[10];
                ls_count_only = (PBString)(object)lv_out[11];
                ls_centre_code = (PBString)(object)lv_out[12];
                ls_priority = (PBString)(object)lv_out[13];
                ls_status = (PBString)(object)lv_out[14];
                ls_refer_no = (PBString)(object)lv_out[15];
                ls_officer_responsible = (PBString)(object)lv_out[16];
                ls_input_by = (PBString)(object)lv_out[17];
                ls_how_received = (PBString)(object)lv_out[18];
                ll_name_id = (PBLong)(object)lv_out[19];
                ll_address_id = (PBLong)(object)lv_out[20];
                ll_location_id = (PBLong)(object)lv_out[21];
                ls_escalated = (PBString)(object)lv_out[22];
                ls_notify_cust = (PBString)(object)lv_out[23];
                // Captured straight after the main select. 0 means the request row was read; any
                // other code, for example no matching row, skips all of the detail building below.
                ll_sql_code = AppSqlca().SQLCode;
            }
            else
            {
                // Forces the detail block to be skipped, just as a failed request select would,
                // and records -1 with the security message in the result.
                ll_sql_code = (PBLong)new PBInt(-1);
                ls_message = new PBString("Inadequate Data Security to view request.");
                nv_request_details.ws_status = (PBLong)new PBInt(-1);
                nv_request_details.ws_message = ls_message;
            }
            // Every display-name lookup, cursor and count below runs only when the request row was
            // read successfully.
            if ((bool)(ll_sql_code == (PBLong)new PBInt(0)))
            {
                // A null count_only becomes empty, so the later `!= "Y"` test compares a real
                // value and a null flag is treated as not count-only.
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_count_only))
                    ls_count_only = new PBString("");
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_notify_cust))
                    ls_notify_cust = new PBString("");
                // Turns the stored flag into a word: "Y" becomes "Yes", "N" becomes "No", and
                // anything else, including the null case cleared above, becomes empty.
                if ((bool)(ls_notify_cust == new PBString("Y")))
                    ls_notify_cust = new PBString("Yes");
                else if ((bool)(ls_notify_cust == new PBString("N")))
                    ls_notify_cust = new PBString("No");
                else
                    ls_notify_cust = new PBString("");
                //Build the request details in a structure to return
                nv_request_details.notify_customer_ind = ls_notify_cust;
                // Raw ids and codes are copied first. The matching display names are filled in by
                // the lookups below, each only when its select succeeds, so a code with no lookup
                // row leaves its name field unset.
                nv_request_details.request_id = request_id;
                nv_request_details.name_id = ll_name_id;
                nv_request_details.address_id = ll_address_id;
                nv_request_details.location_id = ll_location_id;
                nv_request_details.service_code = ls_service_code;
                nv_request_details.request_code = ls_request_code;
                nv_request_details.function_code = ls_function_code;
                nv_request_details.request_datetime = ldt_request_time;
                nv_request_details.due_datetime = ldt_request_due;
                nv_request_details.status_datetime = ldt_status_time;
                nv_request_details.division_code = ls_division;
                nv_request_details.department_code = ls_department;
                nv_request_details.provider_code = ls_provider_code;
                nv_request_details.in_time_ind = ls_in_time;
                nv_request_details.finalised_ind = ls_finalised;
                nv_request_details.escalated_ind = ls_escalated;
                nv_request_details.count_only = ls_count_only;
                nv_request_details.centre_code = ls_centre_code;
                nv_request_details.priority_code = ls_priority;
                nv_request_details.refer_no = ls_refer_no;
                nv_request_details.officer_responsible_code = ls_officer_responsible;
                nv_request_details.input_by_code = ls_input_by;
                nv_request_details.how_received_code = ls_how_received;
                lv_out = Values(ls_response_type);
                // This select has no filter, so it relies on sr_parameters producing one row. Its
                // result is used without a success check as the excluded address type in the
                // cross-reference cursor.
                SelectInto(new string[] { "select wb_ltype     from sr_parameters " }, (IPBValue[])null, lv_out, new PBDataType[] { DT_STRING }, AppSqlca());
                ls_response_type = (PBString)(object)lv_out[0];
                //get service name
                lv_out = Values(ls_service_name);
                // Service names are keyed by service code alone, while the request-name lookup
                // that follows needs both service and request code.
                SelectInto(new string[] { "select service_name     from sr_service_types    where service_code = ", " " }, Values(ls_service_code), lv_out, new PBDataType[] { DT_STRING }, AppSqlca());
                ls_service_name = (PBString)(object)lv_out[0];
                if (SqlSucceeded())
                {
                    nv_request_details.service_name = ls_service_name;
                }
                lv_out = Values(ls_request_name);
                // Request names are keyed by the service and request code together, because
                // request codes are looked up within a service.
                SelectInto(new string[] { "select request_name     from sr_request_types    where service_code = ", "    and request_code = ", " " }, Values(ls_service_code, ls_request_code), lv_out, new PBDataType[] { DT_STRING }, AppSqlca());
                ls_request_name = (PBString)(object)lv_out[0];
                if (SqlSucceeded())
                {
                    nv_request_details.request_name = ls_request_name;
                }
                //get function name
                if (!IsBlank(ls_function_code))
                {
                    lv_out = Values(ls_function_name, ls_call_type);
                    // Reads the function's display name and its oride_ind. The second value
                    // becomes ls_call_type, which later decides how action-required names are
                    // looked up.
                    SelectInto(new string[] { "select function_name,oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " }, Values(ls_service_code, ls_request_code, ls_function_code), lv_out, new PBDataType[] { DT_STRING, DT_STRING }, AppSqlca());
                    ls_function_name = (PBString)(object)lv_out[0];
                    ls_call_type = (PBString)(object)lv_out[1];
                    if (SqlSucceeded())
                    {
                        nv_request_details.function_name = ls_function_name;
                    }
                }
                else
                {
                    // With no function code there is nothing to override, so the call type is "N".
                    ls_call_type = new PBString("N");
                }
                // Also covers a function row whose oride_ind is null or empty, and a failed
                // function select, so ls_call_type ends up "Y", "N" or another non-blank value.
                if (IsBlank(ls_call_type))
                {
                    ls_call_type = new PBString("N");
                }
                //get request type and send back both code and description
                lv_out = Values(ls_rtype_code);
                // The request type code comes from language_code in sr_req_ufields. Its name is
                // looked up in sr_language only if this first select succeeds.
                SelectInto(new string[] { "select language_code     from sr_req_ufields    where request_id = ", " " }, Values(request_id), lv_out, new PBDataType[] { DT_STRING }, AppSqlca());
                ls_rtype_code = (PBString)(object)lv_out[0];
                if (SqlSucceeded())
                {
                    nv_request_details.request_type_code = ls_rtype_code;
                    lv_out = Values(ls_rtype_name);
                    SelectInto(new string[] { "select language_name     from sr_language    where language_code = ", " " }, Values(ls_rtype_code), lv_out, new PBDataType[] { DT_STRING }, AppSqlca());
                    ls_rtype_name = (PBString)(object)lv_out[0];
                    if (SqlSucceeded())
                    {
                        nv_request_details.request_type = ls_rtype_name;
                    }
                }
                //get responsible officer full name
                if (!IsBlank(ls_officer_responsible))
                {
                    // Builds the officer name as given names, a space, then surname, trimmed after
                    // nulls are cleared. Example: given names "J" with a null surname gives "J "
                    // and then "J".
                    lv_out = Values(ls_surname, ls_given_names);
                    SelectInto(new string[] { "select surname,given_names     from sr_responsible    where responsible_code = ", " " }, Values(ls_officer_responsible), lv_out, new PBDataType[] { DT_STRING, DT_STRING }, AppSqlca());
                    ls_surname = (PBString)(object)lv_out[0];
                    ls_given_names = (PBString)(object)lv_out[1];
                    if (SqlSucceeded())
                    {
                        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_surname))
                            ls_surname = new PBString("");
                        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_given_names))
                            ls_given_names = new PBString("");
                        ls_officer_name = PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname);
                        nv_request_details.officer_responsible_name = ls_officer_name;
                    }
                }
                if (!IsBlank(ls_input_by))
                {
                    // Reuses the same surname and given-name locals as the officer lookup. A
                    // failed select here leaves input_by_name unset instead of copying the
                    // previous person's name.
                    lv_out = Values(ls_surname, ls_given_names);
                    SelectInto(new string[] { "select surname,given_names     from sr_responsible    where responsible_code = ", " " }, Values(ls_input_by), lv_out, new PBDataType[] { DT_STRING, DT_STRING }, AppSqlca());
                    ls_surname = (PBString)(object)lv_out[0];
                    ls_given_names = (PBString)(object)lv_out[1];
                    if (SqlSucceeded())
                    {
                        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_surname))
                            ls_surname = new PBString("");
                        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_given_names))
                            ls_given_names = new PBString("");
                        ls_input_by_name = PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname);
                        nv_request_details.input_by_name = ls_input_by_name;
                    }
                }
                //get division name
                if (!IsBlank(ls_division))
                {
                    lv_out = Values(ls_div_name);
                    // Division name, looked up only when a division code is present.
                    SelectInto(new string[] { "select div_name     from sr_div_codes    where div_code = ", " " }, Values(ls_division), lv_out, new PBDataType[] { DT_STRING }, AppSqlca());
                    ls_div_name = (PBString)(object)lv_out[0];
                    if (SqlSucceeded())
                    {
                        nv_request_details.division_name = ls_div_name;
                    }
                }
                //get department name
                if (!IsBlank(ls_department) && !IsBlank(ls_division))
                {
                    lv_out = Values(ls_dep_name);
                    SelectInto(new string[] { "select dep_name     from sr_dep_codes    where div_code = ", "    and dep_code = ", " " }, Values(ls_division, ls_department), lv_out, new PBDataType[] { DT_STRING }, AppSqlca());
                    ls_dep_name = (PBString)(object)lv_out[0];
                    if (SqlSucceeded())
                    {
                        nv_request_details.department_name = ls_dep_name;
                    }
                }
                if (!IsBlank(ls_provider_code))
                {
                    lv_out = Values(ls_provider_name);
                    // Provider name keyed by provider_no. It is skipped when the request has no
                    // provider code.
                    SelectInto(new string[] { "select provider_name     from sr_providers    where provider_no = ", " " }, Values(ls_provider_code), lv_out, new PBDataType[] { DT_STRING }, AppSqlca());
                    ls_provider_name = (PBString)(object)lv_out[0];
                    if (SqlSucceeded())
                    {
                        nv_request_details.provider_name = ls_provider_name;
                    }
                }
                if (!IsBlank(ls_centre_code))
                {
                    lv_out = Values(ls_centre_name);
                    // Centre name keyed by centre code, copied only on success.
                    SelectInto(new string[] { "select centre_name     from sr_centre_type    where centre_code = ", " " }, Values(ls_centre_code), lv_out, new PBDataType[] { DT_STRING }, AppSqlca());
                    ls_centre_name = (PBString)(object)lv_out[0];
                    if (SqlSucceeded())
                    {
                        nv_request_details.centre_name = ls_centre_name;
                    }
                }
                //get priority name
                if (!IsBlank(ls_priority))
                {
                    lv_out = Values(ls_priority_name);
                    // The priority's display name is returned in the priority field. The raw code
                    // was already copied into priority_code.
                    SelectInto(new string[] { "select priority_name     from sr_priority_codes    where priority_code = ", " " }, Values(ls_priority), lv_out, new PBDataType[] { DT_STRING }, AppSqlca());
                    ls_priority_name = (PBString)(object)lv_out[0];
                    if (SqlSucceeded())
                    {
                        nv_request_details.priority = ls_priority_name;
                    }
                }
                //get status name and send back both code and description
                if (!IsBlank(ls_status))
                {
                    // The status code is copied before the name lookup, so the caller gets the
                    // code even when no name row exists.
                    nv_request_details.status_code = ls_status;
                    lv_out = Values(ls_status_name);
                    SelectInto(new string[] { "select status_name     from sr_status_types    where status_code = ", " " }, Values(ls_status), lv_out, new PBDataType[] { DT_STRING }, AppSqlca());
                    ls_status_name = (PBString)(object)lv_out[0];
                    if (SqlSucceeded())
                    {
                        nv_request_details.status = ls_status_name;
                    }
                }
                //get how received name
                if (!IsBlank(ls_how_received))
                {
                    lv_out = Values(ls_received_name);
                    // Name of the channel the request came in through, keyed by how_received_code.
                    SelectInto(new string[] { "select received_name     from sr_how_received    where received_code = ", " " }, Values(ls_how_received), lv_out, new PBDataType[] { DT_STRING }, AppSqlca());
                    ls_received_name = (PBString)(object)lv_out[0];
                    if (SqlSucceeded())
                    {
                        nv_request_details.how_received_name = ls_received_name;
                    }
                }
                // with action flag
                lv_out = Values(ll_count);
                // Counts this request's actions assigned to the caller's own responsible code.
                // Example: two such actions give a count of 2, so with_action is "Y"; none gives
                // "N".
                SelectInto(new string[] { "select count (action_id)    from sr_assigned_to    where responsible_code = ", "    and request_id = ", " " }, Values(ls_user_resp_code, request_id), lv_out, new PBDataType[] { DT_LONG }, AppSqlca());
                ll_count = (PBLong)(object)lv_out[0];
                if ((bool)(ll_count > (PBLong)new PBInt(0)))
                    ls_with_action = new PBString("Y");
                else
                    ls_with_action = new PBString("N");
                nv_request_details.with_action = ls_with_action;
                //REQUEST DESCRIPTION
                ls_req_description = c__f_get_req_description.f_get_req_description(request_id);
                if (!IsBlank(ls_req_description))
                {
                    //ENCODE THE DESCRIPTION TO BASE 64
                    nv_request_details.request_description = c__f_encode_base64_string.f_encode_base64_string(ls_req_description);
                }
                //REQUEST INSTRUCTIONS
                ls_req_instructions = c__f_get_req_instruction.f_get_req_instruction(request_id);
                if (!IsBlank(ls_req_instructions))
                {
                    //ENCODE THE INSTRUCTIONS TO BASE 64
                    nv_request_details.request_instruction = c__f_encode_base64_string.f_encode_base64_string(ls_req_instructions);
                }
                //REQUEST COMMENT
                ls_req_notes = c__f_get_request_notes.f_get_request_notes(request_id);
                nv_request_details.request_comments = c__f_encode_base64_string.f_encode_base64_string(ls_req_notes);
                //POPULATE THE NAMES,ADDRESSSES AND FACILITIES ARRAYS
                ls_request_key = PBSystemFunctions.String((PBAny)request_id);
                ll_index = (PBLong)new PBInt(0);
                // Inner join with sr_name_type, so a name whose type has no row in sr_name_type is
                // not returned for this request.
                lds_name_details = OpenCursor("__DBVARPrefix_c1", new string[] { "select name_id,sr_name_type.type_desc    from sr_req_names,sr_name_type    where sr_req_names.name_type = sr_name_type.name_type and request_id = ", " " }, Values(request_id));
                // Fetches until SQLCode stops being 0, whether that is end of data or an error.
                // Only successful fetches extend the arrays, so index n always holds a real row.
                do
                {
                    lv_out = Values(ll_key_id, ls_name_type);
                    FetchInto(lds_name_details, lv_out, new PBDataType[] { DT_LONG, DT_STRING });
                    ll_key_id = (PBLong)(object)lv_out[0];
                    ls_name_type = (PBString)(object)lv_out[1];
                    if (SqlSucceeded())
                    {
                        ll_index++;
                        ((PBArray)ll_name_ids)[((PBUnboundedArray)ll_name_ids).Extend((int)ll_index)] = ll_key_id;
                        ((PBArray)ls_name_types)[((PBUnboundedArray)ls_name_types).Extend((int)ll_index)] = ls_name_type;
                    }
                }
                while (SqlSucceeded());
                // The cursor is closed before the per-name selects run on the same default
                // transaction.
                PBSQL.Close(CurrentHandle(), (DBDeclaration)lds_name_details);
                // UDF definitions are loaded only when the request has at least one name, and then
                // once for all names, not once per name.
                if ((bool)(UpperBoundOf(ll_name_ids) > (PBLong)new PBInt(0)))
                {
                    ls_surname = new PBString("");
                    ls_given_names = new PBString("");
                    ll_udf_index = (PBLong)new PBInt(0);
                    // Active UDF definitions for class 'N', the class also used in the data_value
                    // lookup for each name.
                    lds_udf_name_details = OpenCursor("__DBVARPrefix_c8", new string[] { "select udf_no,order_no,udf_type,udf_name from sr_gen_udf where class_code = 'N' and active_ind = 'Y' " }, (IPBValue[])null);
                    do
                    {
                        lv_out = Values(ll_udf_no, ll_udf_order, ls_udf_type, ls_udf_name);
                        FetchInto(lds_udf_name_details, lv_out, new PBDataType[] { DT_LONG, DT_LONG, DT_STRING, DT_STRING });
                        ll_udf_no = (PBLong)(object)lv_out[0];
                        ll_udf_order = (PBLong)(object)lv_out[1];
                        ls_udf_type = (PBString)(object)lv_out[2];
                        ls_udf_name = (PBString)(object)lv_out[3];
                        if (SqlSucceeded())
                        {
                            ll_udf_index++;
                            ((PBArray)ll_udf_nos)[((PBUnboundedArray)ll_udf_nos).Extend((int)ll_udf_index)] = ll_udf_no;
                            ((PBArray)ll_udf_orders)[((PBUnboundedArray)ll_udf_orders).Extend((int)ll_udf_index)] = ll_udf_order;
                            ((PBArray)ls_udf_types)[((PBUnboundedArray)ls_udf_types).Extend((int)ll_udf_index)] = ls_udf_type;
                            ((PBArray)ls_udf_names)[((PBUnboundedArray)ls_udf_names).Extend((int)ll_udf_index)] = ls_udf_name;
                        }
                    }
                    while (SqlSucceeded());
                    PBSQL.Close(CurrentHandle(), (DBDeclaration)lds_udf_name_details);
                    // Second pass over the collected ids. Each name gets its detail select and UDF
                    // values; the cursor above has already been closed.
                    for (ll_index = (PBLong)new PBInt(1); (bool)(ll_index <= UpperBoundOf(ll_name_ids)); ll_index += (PBLong)1)
                    {
                        ll_key_id = (PBLong)((PBArray)ll_name_ids)[ll_index];
                        ls_name_type = (PBString)((PBArray)ls_name_types)[ll_index];
                        //GET NAME DETAILS FROM SR_NEW_NAME
                        lv_out = Values(ls_surname, ls_given_names, ls_initials, ls_title, ls_telephone, ls_work_phone, ls_mobile, ls_fax, ls_email, ls_company_name, ll_name_ctr);
                        // Eleven outputs matching eleven columns and eleven types, with name_ctr
                        // as the only long.
                        SelectInto(new string[] { "select surname,given_names,initials,pref_title,telephone,work_phone,   mobile_no,fax_no,email_address,company_name,name_ctr     from sr_new_name    where name_id = ", " " }, Values(ll_key_id), lv_out, new PBDataType[] { DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_LONG }, AppSqlca());
                        ls_surname = (PBString)(object)lv_out[0];
                        ls_given_names = (PBString)(object)lv_out[1];
                        ls_initials = (PBString)(object)lv_out[2];
                        ls_title = (PBString)(object)lv_out[3];
                        ls_telephone = (PBString)(object)lv_out[4];
                        ls_work_phone = (PBString)(object)lv_out[5];
                        ls_mobile = (PBString)(object)lv_out[6];
                        ls_fax = (PBString)(object)lv_out[7];
                        ls_email = (PBString)(object)lv_out[8];
                        ls_company_name = (PBString)(object)lv_out[9];
                        ll_name_ctr = (PBLong)(object)lv_out[10];
                        if (SqlSucceeded())
                        {
                            // ll_det_count counts only names found in sr_new_name, so the result
                            // array has no gaps. Example: ids 10, 11, 12 where 11 has no row end
                            // up as customer_name_det[1] = 10 and [2] = 12.
                            ll_det_count++;
                            ll_udf_index = (PBLong)new PBInt(0);
                            nv_cust_name_details.name_id = ll_key_id;
                            nv_cust_name_details.surname = ls_surname;
                            nv_cust_name_details.given_names = ls_given_names;
                            nv_cust_name_details.initials = ls_initials;
                            nv_cust_name_details.pref_title = ls_title;
                            nv_cust_name_details.telephone = ls_telephone;
                            nv_cust_name_details.work_phone = ls_work_phone;
                            nv_cust_name_details.mobile_no = ls_mobile;
                            nv_cust_name_details.fax_no = ls_fax;
                            nv_cust_name_details.email_address = ls_email;
                            nv_cust_name_details.company_name = ls_company_name;
                            nv_cust_name_details.name_ctr = ll_name_ctr;
                            nv_cust_name_details.name_type = ls_name_type;
                            // Every active name UDF is attached to every name, whether or not that
                            // name has a stored value, so each name's udf_dets list has one entry
                            // per definition.
                            if ((bool)(UpperBoundOf(ll_udf_nos) > (PBLong)new PBInt(0)))
                            {
                                for (ll_udf_index = (PBLong)new PBInt(1); (bool)(ll_udf_index <= UpperBoundOf(ll_udf_nos)); ll_udf_index += (PBLong)1)
                                {
                                    ll_udf_no = (PBLong)((PBArray)ll_udf_nos)[ll_udf_index];
                                    ll_udf_order = (PBLong)((PBArray)ll_udf_orders)[ll_udf_index];
                                    ls_udf_type = (PBString)((PBArray)ls_udf_types)[ll_udf_index];
                                    ls_udf_name = (PBString)((PBArray)ls_udf_names)[ll_udf_index];
                                    // The UDF slots live on the reused template, so for each name
                                    // the same slots 1..n are overwritten before the template is
                                    // cloned into the result.
                                    lnv_udf = (c__udf_details)((PBArray)nv_cust_name_details.udf_dets)[nv_cust_name_details.udf_dets.Extend((int)ll_udf_index)];
                                    lnv_udf.udf_number = ll_udf_no;
                                    lnv_udf.udf_order = ll_udf_order;
                                    lnv_udf.udf_type = ls_udf_type;
                                    lnv_udf.udf_name = ls_udf_name;
                                    // The value is preset to empty and a null result is also
                                    // turned into empty, so a name with no stored value for this
                                    // UDF returns "" in udf_data.
                                    ls_udf_data = new PBString("");
                                    lv_out = Values(ls_udf_data);
                                    SelectInto(new string[] { "select data_value     from sr_data_udf    where udf_no = ", "    and udf_type = ", "    and class_code = 'N'    and key_id = ", " " }, Values(ll_udf_no, ls_udf_type, ll_key_id), lv_out, new PBDataType[] { DT_STRING }, AppSqlca());
                                    ls_udf_data = (PBString)(object)lv_out[0];
                                    if ((bool)PBSystemFunctions.IsNull((PBAny)ls_udf_data))
                                        ls_udf_data = new PBString("");
                                    lnv_udf.udf_data = ls_udf_data;
                                }
                            }
                            ((PBArray)nv_request_details.customer_name_det)[nv_request_details.customer_name_det.Extend((int)ll_det_count)] = (c__customer_name_details)(object)PBSystemFunctions.PBClone((PBPowerObject)nv_cust_name_details);
                        }
                    }
                }
                //CURSOR TO GET ALL THE ADDRESSES FOR THIS REQUEST
                ll_index = (PBLong)new PBInt(0);
                // Both counters are reset so the address arrays and address_det start again at
                // index 1.
                ll_det_count = (PBLong)new PBInt(0);
                // Left join on sr_common_codes, so an address whose type has no code row is still
                // returned, with a null description that is cleared below.
                lds_address_details = OpenCursor("__DBVARPrefix_c2", new string[] { "select sr_req_addrs.address_id,sr_req_addrs.address_type,sr_common_codes.code_desc,sr_req_addrs.addr_description    from sr_req_addrs left outer join sr_common_codes on sr_req_addrs.address_type = sr_common_codes.code_code    where sr_req_addrs.request_id = ", " " }, Values(request_id));
                do
                {
                    lv_out = Values(ll_key_id, ls_address_type_code, ls_address_type, ls_address_desc);
                    FetchInto(lds_address_details, lv_out, new PBDataType[] { DT_LONG, DT_STRING, DT_STRING, DT_STRING });
                    ll_key_id = (PBLong)(object)lv_out[0];
                    ls_address_type_code = (PBString)(object)lv_out[1];
                    ls_address_type = (PBString)(object)lv_out[2];
                    ls_address_desc = (PBString)(object)lv_out[3];
                    if (SqlSucceeded())
                    {
                        ll_index++;
                        ((PBArray)ll_address_ids)[((PBUnboundedArray)ll_address_ids).Extend((int)ll_index)] = ll_key_id;
                        // Nulls from the outer join are stored as empty strings, so address_type
                        // and address_type_code hold no nulls.
                        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_address_type))
                            ls_address_type = new PBString("");
                        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_address_type_code))
                            ls_address_type_code = new PBString("");
                        ((PBArray)ls_address_type_descs)[((PBUnboundedArray)ls_address_type_descs).Extend((int)ll_index)] = ls_address_type;
                        ((PBArray)ls_address_descs)[((PBUnboundedArray)ls_address_descs).Extend((int)ll_index)] = ls_address_desc;
                        ((PBArray)ls_address_type_codes)[((PBUnboundedArray)ls_address_type_codes).Extend((int)ll_index)] = ls_address_type_code;
                    }
                }
                while (SqlSucceeded());
                PBSQL.Close(CurrentHandle(), (DBDeclaration)lds_address_details);
                //grab the addresses
                if ((bool)(UpperBoundOf(ll_address_ids) > (PBLong)new PBInt(0)))
                {
                    // Clears the four UDF definition arrays by copying the empty arrays over them,
                    // so the address UDF list does not keep the name UDF entries loaded earlier.
                    ll_udf_index = (PBLong)new PBInt(0);
                    ((PBArray)ll_udf_nos).AssignFrom((PBArray)ll_no_longs);
                    ((PBArray)ll_udf_orders).AssignFrom((PBArray)ll_no_longs);
                    ((PBArray)ls_udf_types).AssignFrom((PBArray)ls_no_strings);
                    ((PBArray)ls_udf_names).AssignFrom((PBArray)ls_no_strings);
                    // Active UDF definitions for class 'A', the class used in each address's
                    // data_value lookup.
                    lds_udf_adr_details = OpenCursor("__DBVARPrefix_c9", new string[] { "select udf_no,order_no,udf_type,udf_name from sr_gen_udf where class_code = 'A' and active_ind = 'Y' " }, (IPBValue[])null);
                    do
                    {
                        lv_out = Values(ll_udf_no, ll_udf_order, ls_udf_type, ls_udf_name);
                        FetchInto(lds_udf_adr_details, lv_out, new PBDataType[] { DT_LONG, DT_LONG, DT_STRING, DT_STRING });
                        ll_udf_no = (PBLong)(object)lv_out[0];
                        ll_udf_order = (PBLong)(object)lv_out[1];
                        ls_udf_type = (PBString)(object)lv_out[2];
                        ls_udf_name = (PBString)(object)lv_out[3];
                        if (SqlSucceeded())
                        {
                            ll_udf_index++;
                            ((PBArray)ll_udf_nos)[((PBUnboundedArray)ll_udf_nos).Extend((int)ll_udf_index)] = ll_udf_no;
                            ((PBArray)ll_udf_orders)[((PBUnboundedArray)ll_udf_orders).Extend((int)ll_udf_index)] = ll_udf_order;
                            ((PBArray)ls_udf_types)[((PBUnboundedArray)ls_udf_types).Extend((int)ll_udf_index)] = ls_udf_type;
                            ((PBArray)ls_udf_names)[((PBUnboundedArray)ls_udf_names).Extend((int)ll_udf_index)] = ls_udf_name;
                        }
                    }
                    while (SqlSucceeded());
                    PBSQL.Close(CurrentHandle(), (DBDeclaration)lds_udf_adr_details);
                    // Second pass over the collected addresses. It runs after the address cursor
                    // is closed, so the nested lookups can use the default transaction freely.
                    for (ll_index = (PBLong)new PBInt(1); (bool)(ll_index <= UpperBoundOf(ll_address_ids)); ll_index += (PBLong)1)
                    {
                        ll_key_id = (PBLong)((PBArray)ll_address_ids)[ll_index];
                        ls_address_type = (PBString)((PBArray)ls_address_type_descs)[ll_index];
                        ls_address_desc = (PBString)((PBArray)ls_address_descs)[ll_index];
                        ls_address_type_code = (PBString)((PBArray)ls_address_type_codes)[ll_index];
                        lv_out = Values(ls_house_number, ls_house_suffix, ls_street_name, ls_street_type, ls_locality, ls_postcode, ls_melway_ref, ls_melway_map, ls_gis_x, ls_gis_y, ls_property_no, ll_address_ctr);
                        // Twelve outputs against twelve columns and twelve types, with address_ctr
                        // last and the only long.
                        SelectInto(new string[] { "select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,   melway_ref,melway_map,gis_x_coord,gis_y_coord,property_no,address_ctr     from sr_new_address    where address_id = ", " " }, Values(ll_key_id), lv_out, new PBDataType[] { DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_LONG }, AppSqlca());
                        ls_house_number = (PBString)(object)lv_out[0];
                        ls_house_suffix = (PBString)(object)lv_out[1];
                        ls_street_name = (PBString)(object)lv_out[2];
                        ls_street_type = (PBString)(object)lv_out[3];
                        ls_locality = (PBString)(object)lv_out[4];
                        ls_postcode = (PBString)(object)lv_out[5];
                        ls_melway_ref = (PBString)(object)lv_out[6];
                        ls_melway_map = (PBString)(object)lv_out[7];
                        ls_gis_x = (PBString)(object)lv_out[8];
                        ls_gis_y = (PBString)(object)lv_out[9];
                        ls_property_no = (PBString)(object)lv_out[10];
                        ll_address_ctr = (PBLong)(object)lv_out[11];
                        if (SqlSucceeded())
                        {
                            // As with names, only addresses found in sr_new_address are counted,
                            // so address_det stays gap-free even when some ids have no row.
                            ll_det_count++;
                            ll_udf_index = (PBLong)new PBInt(0);
                            // Road and code fields are reset for each address, so values found for
                            // an earlier address do not carry over when the road lookup is
                            // skipped.
                            ls_road_resp = new PBString("");
                            ls_road_type = new PBString("");
                            ls_area_group = new PBString("");
                            ls_street_code = new PBString("");
                            ls_type_code = new PBString("");
                            ls_locality_code = new PBString("");
                            ls_locality_postcode = new PBString("");
                            ls_road_type_code = new PBString("");
                            ls_road_resp_code = new PBString("");
                            ls_group_code = new PBString("");
                            nv_addr_details.address_id = ll_key_id;
                            nv_addr_details.address_type = ls_address_type;
                            nv_addr_details.house_number = ls_house_number;
                            nv_addr_details.house_suffix = ls_house_suffix;
                            nv_addr_details.street_name = ls_street_name;
                            nv_addr_details.street_type = ls_street_type;
                            nv_addr_details.locality = ls_locality;
                            nv_addr_details.melway_ref = ls_melway_ref;
                            nv_addr_details.melway_map = ls_melway_map;
                            nv_addr_details.property_no = ls_property_no;
                            nv_addr_details.gis_x_coord = ls_gis_x;
                            nv_addr_details.gis_y_coord = ls_gis_y;
                            nv_addr_details.address_ctr = ll_address_ctr;
                            nv_addr_details.address_desc = ls_address_desc;
                            nv_addr_details.address_type_code = ls_address_type_code;
                            lv_out = Values(ls_street_code);
                            // Street, street type and locality are matched by name without regard
                            // to case, to find the codes that key sr_street_detail.
                            SelectInto(new string[] { "select street_code     from sr_unique_street    where upper (street_name)= upper (", ")" }, Values(ls_street_name), lv_out, new PBDataType[] { DT_STRING }, AppSqlca());
                            ls_street_code = (PBString)(object)lv_out[0];
                            lv_out = Values(ls_type_code);
                            SelectInto(new string[] { "select type_code     from sr_street_type    where upper (type_name)= upper (", ")" }, Values(ls_street_type), lv_out, new PBDataType[] { DT_STRING }, AppSqlca());
                            ls_type_code = (PBString)(object)lv_out[0];
                            lv_out = Values(ls_locality_code, ls_locality_postcode);
                            SelectInto(new string[] { "select locality_code,postcode     from sr_locality    where upper (locality_name)= upper (", ")" }, Values(ls_locality), lv_out, new PBDataType[] { DT_STRING, DT_STRING }, AppSqlca());
                            ls_locality_code = (PBString)(object)lv_out[0];
                            ls_locality_postcode = (PBString)(object)lv_out[1];
                            // The locality's postcode fills in only a blank address postcode.
                            // Example: an address with no postcode in a locality whose row has
                            // postcode "3000" returns "3000"; a stored postcode is kept.
                            if (IsBlank(ls_postcode))
                            {
                                ls_postcode = ls_locality_postcode;
                            }
                            nv_addr_details.postcode = ls_postcode;
                            // The road lookup runs only when street, type and locality all
                            // resolved. If any of the three lookups above fails, its variable stays
                            // empty.
                            if ((bool)(ls_street_code != new PBString("") & ls_type_code != new PBString("") & ls_locality_code != new PBString("")))
                            {
                                // The house number string is converted to a long. A number that
                                // converts to 0 takes the branch that matches only street segments
                                // with all four ranges at zero.
                                ll_house_no = PBSystemFunctions.Long((PBAny)ls_house_number);
                                if ((bool)(ll_house_no == (PBLong)new PBInt(0)))
                                {
                                    lv_out = Values(ls_road_type_code, ls_road_resp_code, ls_group_code);
                                    // Matches the street segment whose odd and even ranges are all
                                    // zero, which is the row used when there is no house number to
                                    // place.
                                    SelectInto(new string[] { "select road_type_code,road_resp_code,group_code     from sr_street_detail    where street_code = ", "    and type_code = ", "    and locality_code = ", "    and range_odd_low = 0    and range_odd_high = 0    and range_even_low = 0    and range_even_high = 0 " }, Values(ls_street_code, ls_type_code, ls_locality_code), lv_out, new PBDataType[] { DT_STRING, DT_STRING, DT_STRING }, AppSqlca());
                                    ls_road_type_code = (PBString)(object)lv_out[0];
                                    ls_road_resp_code = (PBString)(object)lv_out[1];
                                    ls_group_code = (PBString)(object)lv_out[2];
                                }
                                else
                                {
                                    lv_out = Values(ls_road_type_code, ls_road_resp_code, ls_group_code);
                                    // A numbered house matches a street segment when an odd
                                    // number falls in the odd range or an even number in the even
                                    // range. The parity and the house number are bound per range.
                                    PBLong ll_parity = (PBLong)PBSystemFunctions.Mod(ll_house_no, (PBLong)new PBInt(2));
                                    // Example: house 17 gives parity 1, so only the odd clause can
                                    // hold and a segment with range_odd_low 1 and range_odd_high
                                    // 39 matches. House 24 gives parity 0 and is tested against
                                    // the even range instead.
                                    SelectInto(new string[] { "select road_type_code,road_resp_code,group_code     from sr_street_detail    where street_code = ", "    and type_code = ", "    and locality_code = ", "    and ((", " = 1 and ", " >= range_odd_low and ", " <= range_odd_high)   or (", " = 0 and ", " >= range_even_low and ", " <= range_even_high))" }, Values(ls_street_code, ls_type_code, ls_locality_code, ll_parity, ll_house_no, ll_house_no, ll_parity, ll_house_no, ll_house_no), lv_out, new PBDataType[] { DT_STRING, DT_STRING, DT_STRING }, AppSqlca());
                                    ls_road_type_code = (PBString)(object)lv_out[0];
                                    ls_road_resp_code = (PBString)(object)lv_out[1];
                                    ls_group_code = (PBString)(object)lv_out[2];
                                }
                                // The three code descriptions are fetched through the shared
                                // structure, setting the code number and key before each call.
                                // ls_code_desc is cleared between calls so each result comes only
                                // from its own lookup.
                                lstr_rs_code.s_code_no = new PBInt(15);
                                lstr_rs_code.s_key1 = ls_road_resp_code;
                                ls_code_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_rs_code);
                                ls_road_resp = ls_code_desc;
                                ls_code_desc = new PBString("");
                                lstr_rs_code.s_code_no = new PBInt(14);
                                lstr_rs_code.s_key1 = ls_road_type_code;
                                ls_code_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_rs_code);
                                ls_road_type = ls_code_desc;
                                ls_code_desc = new PBString("");
                                lstr_rs_code.s_code_no = new PBInt(13);
                                lstr_rs_code.s_key1 = ls_group_code;
                                ls_code_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_rs_code);
                                ls_area_group = ls_code_desc;
                            }
                            // These fields are set for every address. They stay empty when the
                            // street, type or locality did not resolve.
                            nv_addr_details.road_type = ls_road_type;
                            nv_addr_details.road_responsibility = ls_road_resp;
                            nv_addr_details.area_group = ls_area_group;
                            // Same UDF filling as for names, but with the address definitions and
                            // class 'A', keyed by the address id.
                            if ((bool)(UpperBoundOf(ll_udf_nos) > (PBLong)new PBInt(0)))
                            {
                                for (ll_udf_index = (PBLong)new PBInt(1); (bool)(ll_udf_index <= UpperBoundOf(ll_udf_nos)); ll_udf_index += (PBLong)1)
                                {
                                    ll_udf_no = (PBLong)((PBArray)ll_udf_nos)[ll_udf_index];
                                    ll_udf_order = (PBLong)((PBArray)ll_udf_orders)[ll_udf_index];
                                    ls_udf_type = (PBString)((PBArray)ls_udf_types)[ll_udf_index];
                                    ls_udf_name = (PBString)((PBArray)ls_udf_names)[ll_udf_index];
                                    lnv_udf = (c__udf_details)((PBArray)nv_addr_details.udf_dets)[nv_addr_details.udf_dets.Extend((int)ll_udf_index)];
                                    lnv_udf.udf_number = ll_udf_no;
                                    lnv_udf.udf_order = ll_udf_order;
                                    lnv_udf.udf_type = ls_udf_type;
                                    lnv_udf.udf_name = ls_udf_name;
                                    ls_udf_data = new PBString("");
                                    lv_out = Values(ls_udf_data);
                                    SelectInto(new string[] { "select data_value     from sr_data_udf    where udf_no = ", "    and udf_type = ", "    and class_code = 'A'    and key_id = ", " " }, Values(ll_udf_no, ls_udf_type, ll_key_id), lv_out, new PBDataType[] { DT_STRING }, AppSqlca());
                                    ls_udf_data = (PBString)(object)lv_out[0];
                                    if ((bool)PBSystemFunctions.IsNull((PBAny)ls_udf_data))
                                        ls_udf_data = new PBString("");
                                    lnv_udf.udf_data = ls_udf_data;
                                }
                            }
                            ((PBArray)nv_request_details.address_det)[nv_request_details.address_det.Extend((int)ll_det_count)] = (c__address_details)(object)PBSystemFunctions.PBClone((PBPowerObject)nv_addr_details);
                        }
                    }
                }
                //CURSOR TO GET THE NAME AND ADDRESS LINKS FOR THIS REQUEST
                ll_count = (PBLong)new PBInt(0);
                // Returns each pair in which a name and an address on this request are linked in
                // sr_name_addrs, excluding addresses whose type equals the sr_parameters response
                // type. Example: name 7 and address 9, both on the request and linked, give one
                // entry (7, 9).
                lds_xref = OpenCursor("__DBVARPrefix_c6", new string[] { "   select n.name_id,a.address_id    from sr_req_names n,sr_req_addrs a,sr_name_addrs na    where n.request_id = a.request_id    and n.name_id = na.name_id    and a.address_id = na.address_id    and n.request_id = ", "    and a.request_id = ", "    and a.address_type <> ", " " }, Values(request_id, request_id, ls_response_type));
                do
                {
                    lv_out = Values(ll_name_id, ll_address_id);
                    FetchInto(lds_xref, lv_out, new PBDataType[] { DT_LONG, DT_LONG });
                    ll_name_id = (PBLong)(object)lv_out[0];
                    ll_address_id = (PBLong)(object)lv_out[1];
                    if (SqlSucceeded())
                    {
                        // ll_count numbers the cross-reference entries from 1. It was reset before
                        // the cursor opened.
                        ll_count++;
                        nv_req_name_addr_xref.address_id = ll_address_id;
                        nv_req_name_addr_xref.name_id = ll_name_id;
                        ((PBArray)nv_request_details.name_addr_xref)[nv_request_details.name_addr_xref.Extend((int)ll_count)] = (c__request_name_addr_xref)(object)PBSystemFunctions.PBClone((PBPowerObject)nv_req_name_addr_xref);
                    }
                }
                while (SqlSucceeded());
                PBSQL.Close(CurrentHandle(), (DBDeclaration)lds_xref);
                // Inner join to sr_new_facility and left joins to the address and type
                // description, so a facility with no address still returns with empty address
                // fields. The type description is filtered on a fixed code type.
                lds_facility = OpenCursor("__DBVARPrefix_c5", new string[] { "   select f.facility_id,f.facility_name,f.facility_no,f.facility_desc,f.responsible_code,c.code_desc,a.house_number,a.house_no_suffix,a.street_name,   a.type_name,a.locality_name,a.postcode,a.melway_ref,a.melway_map,a.gis_x_coord,a.gis_y_coord,   a.property_no,a.address_ctr,a.address_id    from sr_req_facilities r    inner join sr_new_facility f on r.facility_id = f.facility_id    left outer join sr_new_address a on f.address_id = a.address_id    left outer join sr_common_codes c on f.facility_type = c.code_code and c.code_type = '37'    where r.request_id = ", " " }, Values(request_id));
                // Reset after the cross-reference loop, so the facility array starts at index 1.
                ll_count = (PBLong)new PBInt(0);
                do
                {
                    lv_out = Values(ll_facility_id, ls_facility_name, ls_facility_no, ls_facility_desc, ls_facility_resp_code, ls_facility_type, ls_house_number, ls_house_suffix, ls_street_name, ls_street_type, ls_locality, ls_postcode, ls_melway_ref, ls_melway_map, ls_gis_x, ls_gis_y, ls_property_no, ll_address_ctr, ll_key_id);
                    FetchInto(lds_facility, lv_out, new PBDataType[] { DT_LONG, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_LONG, DT_LONG });
                    ll_facility_id = (PBLong)(object)lv_out[0];
                    ls_facility_name = (PBString)(object)lv_out[1];
                    ls_facility_no = (PBString)(object)lv_out[2];
                    ls_facility_desc = (PBString)(object)lv_out[3];
                    ls_facility_resp_code = (PBString)(object)lv_out[4];
                    ls_facility_type = (PBString)(object)lv_out[5];
                    ls_house_number = (PBString)(object)lv_out[6];
                    ls_house_suffix = (PBString)(object)lv_out[7];
                    ls_street_name = (PBString)(object)lv_out[8];
                    ls_street_type = (PBString)(object)lv_out[9];
                    ls_locality = (PBString)(object)lv_out[10];
                    ls_postcode = (PBString)(object)lv_out[11];
                    ls_melway_ref = (PBString)(object)lv_out[12];
                    ls_melway_map = (PBString)(object)lv_out[13];
                    ls_gis_x = (PBString)(object)lv_out[14];
                    ls_gis_y = (PBString)(object)lv_out[15];
                    ls_property_no = (PBString)(object)lv_out[16];
                    ll_address_ctr = (PBLong)(object)lv_out[17];
                    ll_key_id = (PBLong)(object)lv_out[18];
                    if (SqlSucceeded())
                    {
                        ll_count++;
                        nv_fac_details.facility_id = ll_facility_id;
                        nv_fac_details.facility_name = ls_facility_name;
                        nv_fac_details.facility_no = ls_facility_no;
                        nv_fac_details.facility_desc = ls_facility_desc;
                        nv_fac_details.facility_type = ls_facility_type;
                        nv_fac_details.address_id = ll_key_id;
                        nv_fac_details.house_number = ls_house_number;
                        nv_fac_details.house_suffix = ls_house_suffix;
                        nv_fac_details.street_name = ls_street_name;
                        nv_fac_details.street_type = ls_street_type;
                        nv_fac_details.locality = ls_locality;
                        nv_fac_details.postcode = ls_postcode;
                        nv_fac_details.melway_ref = ls_melway_ref;
                        nv_fac_details.melway_map = ls_melway_map;
                        nv_fac_details.property_no = ls_property_no;
                        nv_fac_details.gis_x_coord = ls_gis_x;
                        nv_fac_details.gis_y_coord = ls_gis_y;
                        nv_fac_details.address_ctr = ll_address_ctr;
                        // Cleared for each facility, so a facility with no responsible code, or a
                        // failed lookup, returns an empty officer name instead of the previous
                        // one.
                        nv_fac_details.officer_name = new PBString("");
                        if (!IsBlank(ls_facility_resp_code))
                        {
                            ls_facility_officer = new PBString("");
                            ls_surname = new PBString("");
                            ls_given_names = new PBString("");
                            lv_out = Values(ls_surname, ls_given_names);
                            // This select runs on the second transaction created at the start, not
                            // on the default transaction used by the other lookups.
                            SelectInto(new string[] { "select surname,given_names     from sr_responsible    where responsible_code = ", " " }, Values(ls_facility_resp_code), lv_out, new PBDataType[] { DT_STRING, DT_STRING }, trans_sqlca);
                            ls_surname = (PBString)(object)lv_out[0];
                            ls_given_names = (PBString)(object)lv_out[1];
                            if (SqlSucceeded())
                            {
                                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_surname))
                                    ls_surname = new PBString("");
                                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_given_names))
                                    ls_given_names = new PBString("");
                                // Name order matches the request officer: given names, then
                                // surname.
                                ls_facility_officer = PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname);
                                nv_fac_details.officer_name = ls_facility_officer;
                            }
                        }
                        ((PBArray)nv_request_details.facility_det)[nv_request_details.facility_det.Extend((int)ll_count)] = (c__facility_details)(object)PBSystemFunctions.PBClone((PBPowerObject)nv_fac_details);
                    }
                }
                while (SqlSucceeded());
                PBSQL.Close(CurrentHandle(), (DBDeclaration)lds_facility);
                // Count-only requests skip the action details entirely. ll_action_ids then stays
                // empty, which also affects the action-level counts at the end.
                if ((bool)(ls_count_only != new PBString("Y")))
                {
                    ll_index = (PBLong)new PBInt(0);
                    ll_det_count = (PBLong)new PBInt(0);
                    // Collects action ids first and closes the cursor, so the per-action selects
                    // below do not run while it is open.
                    lds_action = OpenCursor("__DBVARPrefix_c3", new string[] { "select action_id from sr_assigned_to where request_id = ", " " }, Values(request_id));
                    do
                    {
                        lv_out = Values(ll_key_id);
                        FetchInto(lds_action, lv_out, new PBDataType[] { DT_LONG });
                        ll_key_id = (PBLong)(object)lv_out[0];
                        if (SqlSucceeded())
                        {
                            ll_index++;
                            ((PBArray)ll_action_ids)[((PBUnboundedArray)ll_action_ids).Extend((int)ll_index)] = ll_key_id;
                        }
                    }
                    while (SqlSucceeded());
                    PBSQL.Close(CurrentHandle(), (DBDeclaration)lds_action);
                    if ((bool)(UpperBoundOf(ll_action_ids) > (PBLong)new PBInt(0)))
                    {
                        // One detail select and several name lookups per action. ll_det_count
                        // numbers only the actions whose select succeeded.
                        for (ll_index = (PBLong)new PBInt(1); (bool)(ll_index <= UpperBoundOf(ll_action_ids)); ll_index += (PBLong)1)
                        {
                            ll_key_id = (PBLong)((PBArray)ll_action_ids)[ll_index];
                            lv_out = Values(ls_responsible_code, ls_action_required, ls_outcome_code, ls_action_priority_code, ls_action_format, ls_action_finalised, ls_action_in_time, ls_action_escalated, ldt_assign_time, ldt_outcome_time, ldt_due_time, ls_status, ls_can_modify_act_due);
                            // ls_status is reused here for each action's status. The request's own
                            // status code was already copied into the result, so overwriting the
                            // local is harmless.
                            SelectInto(new string[] { "select responsible_code,reason_assigned,outcome_code,priority_code,action_format,finalised_ind,in_time_ind,   escalated_ind,assign_time,outcome_time,booked_time,status_code,change_booked_date     from sr_assigned_to    where action_id = ", " " }, Values(ll_key_id), lv_out, new PBDataType[] { DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_STRING, DT_DATETIME, DT_DATETIME, DT_DATETIME, DT_STRING, DT_STRING }, AppSqlca());
                            ls_responsible_code = (PBString)(object)lv_out[0];
                            ls_action_required = (PBString)(object)lv_out[1];
                            ls_outcome_code = (PBString)(object)lv_out[2];
                            ls_action_priority_code = (PBString)(object)lv_out[3];
                            ls_action_format = (PBString)(object)lv_out[4];
                            ls_action_finalised = (PBString)(object)lv_out[5];
                            ls_action_in_time = (PBString)(object)lv_out[6];
                            ls_action_escalated = (PBString)(object)lv_out[7];
                            ldt_assign_time = (PBDateTime)(object)lv_out[8];
                            ldt_outcome_time = (PBDateTime)(object)lv_out[9];
                            ldt_due_time = (PBDateTime)(object)lv_out[10];
                            ls_status = (PBString)(object)lv_out[11];
                            ls_can_modify_act_due = (PBString)(object)lv_out[12];
                            if (SqlSucceeded())
                            {
                                ll_det_count++;
                                // Display fields are reset for each action, so a failed lookup
                                // leaves "" instead of the previous action's value in the reused
                                // template.
                                nv_request_actions.status = new PBString("");
                                nv_request_actions.action_officer = new PBString("");
                                nv_request_actions.priority = new PBString("");
                                nv_request_actions.action_required = new PBString("");
                                nv_request_actions.action_completed = new PBString("");
                                nv_request_actions.action_id = ll_key_id;
                                nv_request_actions.finalised_ind = ls_action_finalised;
                                nv_request_actions.in_time_ind = ls_action_in_time;
                                nv_request_actions.escalated_ind = ls_action_escalated;
                                nv_request_actions.assign_time = ldt_assign_time;
                                nv_request_actions.outcome_time = ldt_outcome_time;
                                nv_request_actions.due_time = ldt_due_time;
                                nv_request_actions.status_code = ls_status;
                                lv_out = Values(ls_status_name);
                                // Looks up the action's status name with the same table as the
                                // request status.
                                SelectInto(new string[] { "select status_name     from sr_status_types    where status_code = ", " " }, Values(ls_status), lv_out, new PBDataType[] { DT_STRING }, AppSqlca());
                                ls_status_name = (PBString)(object)lv_out[0];
                                if (SqlSucceeded())
                                {
                                    nv_request_actions.status = ls_status_name;
                                }
                                if (!IsBlank(ls_responsible_code))
                                {
                                    lv_out = Values(ls_surname, ls_given_names);
                                    SelectInto(new string[] { "select surname,given_names     from sr_responsible    where responsible_code = ", " " }, Values(ls_responsible_code), lv_out, new PBDataType[] { DT_STRING, DT_STRING }, AppSqlca());
                                    ls_surname = (PBString)(object)lv_out[0];
                                    ls_given_names = (PBString)(object)lv_out[1];
                                    if (SqlSucceeded())
                                    {
                                        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_surname))
                                            ls_surname = new PBString("");
                                        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_given_names))
                                            ls_given_names = new PBString("");
                                        // Unlike the other officer names, this one is built
                                        // surname first, then given names.
                                        ls_action_officer = PBSystemFunctions.Trim(ls_surname + new PBString(" ") + ls_given_names);
                                        nv_request_actions.action_officer = ls_action_officer;
                                    }
                                }
                                if (!IsBlank(ls_action_priority_code))
                                {
                                    lv_out = Values(ls_action_priority);
                                    SelectInto(new string[] { "select priority_name     from sr_priority_codes    where priority_code = ", " " }, Values(ls_action_priority_code), lv_out, new PBDataType[] { DT_STRING }, AppSqlca());
                                    ls_action_priority = (PBString)(object)lv_out[0];
                                    if (SqlSucceeded())
                                    {
                                        nv_request_actions.priority = ls_action_priority;
                                    }
                                }
                                //GET SR_ACTION_TYPE
                                if ((bool)(ls_action_format == new PBString("A")))
                                    ls_action_type = new PBString("Planning Pkg");
                                else if ((bool)(ls_action_format == new PBString("B")))
                                    ls_action_type = new PBString("Approved Work Order");
                                else if ((bool)(ls_action_format == new PBString("D")))
                                    ls_action_type = new PBString("Standard");
                                else if ((bool)(ls_action_format == new PBString("E")))
                                    ls_action_type = new PBString("Web");
                                else if ((bool)(ls_action_format == new PBString("W")))
                                    ls_action_type = new PBString("Work Order");
                                else if ((bool)(ls_action_format == new PBString("X")))
                                    ls_action_type = new PBString("Process");
                                else if ((bool)(ls_action_format == new PBString("P")))
                                    ls_action_type = new PBString("Produce Document");
                                else if ((bool)(ls_action_format == new PBString("I")))
                                    ls_action_type = new PBString("With Image");
                                else
                                    ls_action_type = new PBString("Standard");
                                nv_request_actions.action_type = ls_action_type;
                                // The action-required name is keyed by the request's function code
                                // only when the function's override flag was "Y"; otherwise an
                                // empty function code is used in the lookup.
                                if ((bool)(ls_call_type == new PBString("Y")))
                                    ls_action_function = ls_function_code;
                                else
                                    ls_action_function = new PBString("");
                                if (!IsBlank(ls_action_required))
                                {
                                    lv_out = Values(ls_action_required_name);
                                    // The key has four parts (service, request, function, assign
                                    // code), so a request whose function row differs from the
                                    // override setting finds a different row.
                                    SelectInto(new string[] { "select assign_name     from sr_actn_reqd_code    where service_code = ", "    and request_code = ", "    and function_code = ", "    and assign_code = ", " " }, Values(ls_service_code, ls_request_code, ls_action_function, ls_action_required), lv_out, new PBDataType[] { DT_STRING }, AppSqlca());
                                    ls_action_required_name = (PBString)(object)lv_out[0];
                                    if (SqlSucceeded())
                                    {
                                        nv_request_actions.action_required = ls_action_required_name;
                                    }
                                }
                                // Reset for each action. An outcome label is built only when the
                                // outcome name resolves, the action is finalised and a closer is
                                // found.
                                ls_outcome = new PBString("");
                                if (!IsBlank(ls_outcome_code))
                                {
                                    lv_out = Values(ls_outcome_name);
                                    SelectInto(new string[] { "select action_name     from view_sr_actn_comp    where action_code = ", " " }, Values(ls_outcome_code), lv_out, new PBDataType[] { DT_STRING }, AppSqlca());
                                    ls_outcome_name = (PBString)(object)lv_out[0];
                                    if (SqlSucceeded())
                                    {
                                        nv_request_actions.action_completed = ls_outcome_name;
                                        if ((bool)(ls_action_finalised == new PBString("Y")))
                                        {
                                            // Example: outcome name "Completed", finalised "Y",
                                            // and f_rs_who_closed_act returning a code give
                                            // "Completed by " followed by that officer's name. A
                                            // blank return leaves the outcome empty.
                                            ls_outcome = c__f_rs_who_closed_act.f_rs_who_closed_act(ll_key_id);
                                            if (IsBlank(ls_outcome))
                                                ls_outcome = new PBString("");
                                            else
                                                ls_outcome = ls_outcome_name + new PBString(" by ") + c__f_rs_get_officer_name.f_rs_get_officer_name(ls_outcome);
                                        }
                                        else
                                        {
                                            ls_outcome = new PBString("");
                                        }
                                    }
                                }
                                nv_request_actions.outcome = ls_outcome;
                                // A null change_booked_date flag is reported as "N".
                                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_can_modify_act_due))
                                    ls_can_modify_act_due = new PBString("N");
                                nv_request_actions.can_modify_act_due = ls_can_modify_act_due;
                                // Action notes are fetched and Base64-encoded for every action,
                                // the same as the request comments.
                                nv_request_actions.comments = c__f_encode_base64_string.f_encode_base64_string(c__f_rs_get_actn_notes.f_rs_get_actn_notes(ll_key_id));
                                ((PBArray)nv_request_details.request_actions_det)[nv_request_details.request_actions_det.Extend((int)ll_det_count)] = (c__request_actions_details)(object)PBSystemFunctions.PBClone((PBPowerObject)nv_request_actions);
                            }
                        }
                    }
                }
                // Linked request ids are written straight into the result's request_links array,
                // numbered from 1, with no template object.
                ll_index = (PBLong)new PBInt(0);
                lds_link = OpenCursor("__DBVARPrefix_c7", new string[] { "select link_id from sr_request_link where request_id = ", " " }, Values(request_id));
                do
                {
                    lv_out = Values(ll_link_id);
                    FetchInto(lds_link, lv_out, new PBDataType[] { DT_LONG });
                    ll_link_id = (PBLong)(object)lv_out[0];
                    if (SqlSucceeded())
                    {
                        ll_index++;
                        ((PBArray)nv_request_details.request_links)[((PBUnboundedArray)nv_request_details.request_links).Extend((int)ll_index)] = ll_link_id;
                    }
                }
                while (SqlSucceeded());
                PBSQL.Close(CurrentHandle(), (DBDeclaration)lds_link);
                // Builds the two id lists from every action id. The comma goes before each id
                // after the first, and the parentheses are added once at the end.
                if ((bool)(UpperBoundOf(ll_action_ids) > (PBLong)new PBInt(0)))
                {
                    for (ll_index = (PBLong)new PBInt(1); (bool)(ll_index <= UpperBoundOf(ll_action_ids)); ll_index += (PBLong)1)
                    {
                        ll_action_id = (PBLong)((PBArray)ll_action_ids)[ll_index];
                        if ((bool)(ll_index == (PBLong)new PBInt(1)))
                        {
                            // Example: actions 501 and 502 give ls_action_list "(501,502)" and
                            // ls_action_key_list "('501', '502')".
                            ls_action_list = PBSystemFunctions.String((PBAny)ll_action_id);
                            ls_action_key_list = new PBString("'") + PBSystemFunctions.String((PBAny)ll_action_id) + new PBString("'");
                        }
                        else
                        {
                            ls_action_list += new PBString(",") + PBSystemFunctions.String((PBAny)ll_action_id);
                            ls_action_key_list += new PBString(", '") + PBSystemFunctions.String((PBAny)ll_action_id) + new PBString("'");
                        }
                    }
                    if ((bool)(ls_action_list != new PBString("")))
                    {
                        ls_action_list = new PBString("(") + ls_action_list + new PBString(")");
                        ls_action_key_list = new PBString("(") + ls_action_key_list + new PBString(")");
                    }
                }
                lv_out = Values(ll_event_count);
                // Counts events recorded against the request itself, with key_class 'R'.
                SelectInto(new string[] { "select count (*)    from sr_event_det    where key_id = ", "    and key_class = 'R' " }, Values(request_id), lv_out, new PBDataType[] { DT_LONG }, AppSqlca());
                ll_event_count = (PBLong)(object)lv_out[0];
                if ((bool)(ll_event_count == (PBLong)new PBInt(0)))
                {
                    // Action-level events are counted only when the request has none of its own,
                    // so the two are never added together.
                    ls_sql = new PBString("select count(*) from sr_event_det where key_class = 'A' and key_id in ") + ls_action_list;
                    // Runs the built statement through a dynamic cursor and takes its single count
                    // column.
                    ll_event_count = FetchDynamicCount("__DBVARPrefix_mycursor", ls_sql, ll_event_count);
                }
                lv_out = Values(ll_audit_count);
                // Counts audit rows for the request, matching the string key and the entity name
                // without regard to case.
                SelectInto(new string[] { "select count (*)    from pb_audit    where record_key = ", "    and upper (entity)= 'REQUEST' " }, Values(ls_request_key), lv_out, new PBDataType[] { DT_LONG }, AppSqlca());
                ll_audit_count = (PBLong)(object)lv_out[0];
                if ((bool)(ll_audit_count == (PBLong)new PBInt(0)))
                {
                    // Falls back to the actions' audit rows only when the request itself has none,
                    // using the quoted key list because record_key is compared as text.
                    ls_sql = new PBString("select count(*) from pb_audit where upper(entity) = 'ACTION' and record_key in ") + ls_action_key_list;
                    ll_audit_count = FetchDynamicCount("__DBVARPrefix_mycursor2", ls_sql, ll_audit_count);
                }
                // Example: 3 events and 0 request audits with 2 action audits give 3 + 2 = 5 in
                // audit_count.
                ll_total_count = ll_event_count + ll_audit_count;
                nv_request_details.audit_count = ll_total_count;
            }
        }
        // Pos returns 0 when "database" does not occur in ls_message. The default transaction is
        // stopped only in that case; on paths where no message was set, Pos finds nothing.
        ll_pos = PBSystemFunctions.Pos(ls_message, new PBString("database"));
        if ((bool)(ll_pos == (PBLong)new PBInt(0)))
        {
            // Stops the application's default transaction for this session.
            PBSQL.Stop(CurrentHandle(), AppSqlca());
        }
        if (trans_sqlca != null)
        {
            // Stops the extra transaction, which exists only when the security check passed.
            PBSQL.Stop(CurrentHandle(), trans_sqlca);
        }
        return nv_request_details;
    }
    #endregion ws_get_request_details

    /// <summary>Runtime handle of the current session.</summary>
    private static IntPtr CurrentHandle()
    {
        // Every PBSQL call in this file passes this runtime handle of the current web session.
        return Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
    }

    /// <summary>The application's default transaction.</summary>
    private static PBTransaction AppSqlca()
    {
        // Each call fetches the current application's sqlca again; there is no cached copy.
        return c__traveller.GetCurrentApplication().sqlca;
    }

    /// <summary>True when the last statement on the default transaction succeeded.</summary>
    private static bool SqlSucceeded()
    {
        // Reads only the default transaction's SQLCode, so it reflects the last statement run on
        // that transaction.
        return (bool)(AppSqlca().SQLCode == (PBLong)new PBInt(0));
    }

    /// <summary>True when the value is null or empty.</summary>
    private static bool IsBlank(PBString value)
    {
        // Both the null test and the empty-string test are evaluated, and either one makes the
        // value blank.
        return (bool)(PBSystemFunctions.IsNull((PBAny)value) | value == new PBString(""));
    }

    /// <summary>Upper bound of an unbounded array.</summary>
    private static PBLong UpperBoundOf(PBArray values)
    {
        // Used to test whether a gathered array has entries and as the loop limit in the second
        // passes.
        return PBSystemFunctions.UpperBound((PBAny)values);
    }

    /// <summary>Wraps the given values as host variables.</summary>
    private static IPBValue[] Values(params object[] values)
    {
        // Each argument is cast to IPBValue in place. A value that is not an IPBValue makes the
        // cast throw, and the returned array holds the same references in the same order.
        IPBValue[] result = new IPBValue[values.Length];
        for (int index = 0; index < values.Length; index++)
            result[index] = (IPBValue)values[index];
        return result;
    }

    /// <summary>Output variable descriptions for the given number of columns.</summary>
    private static DBOutputVarInfo[] OutputInfo(int count)
    {
        // One output descriptor per output column, each built with the same false setting.
        DBOutputVarInfo[] info = new DBOutputVarInfo[count];
        for (int index = 0; index < count; index++)
            info[index] = new DBOutputVarInfo(false);
        return info;
    }

    /// <summary>Declares and opens a cursor on the default transaction.</summary>
    private static DBCursor OpenCursor(string name, string[] sqlParts, IPBValue[] inputs)
    {
        // The cursor is bound to the default transaction, so fetch results are checked with
        // SqlSucceeded, which reads that transaction's SQLCode.
        DBCursor cursor = new DBCursor(name, sqlParts, inputs, AppSqlca());
        PBSQL.Open(CurrentHandle(), cursor);
        return cursor;
    }

    /// <summary>Fetches the next row of a cursor; the results are written back into outputs.</summary>
    private static void FetchInto(DBCursor cursor, IPBValue[] outputs, PBDataType[] types)
    {
        // Results land in the outputs array slots, which is why callers reassign their locals from
        // lv_out after every fetch.
        PBSQL.Fetch(CurrentHandle(), (DBDeclaration)cursor, new DBStatement(OutputInfo(outputs.Length), FETCH_NEXT), types, outputs);
    }

    /// <summary>Runs a dynamic count statement through a cursor and returns the fetched count.</summary>
    private static PBLong FetchDynamicCount(string cursorName, PBString sql, PBLong count)
    {
        // The dynamic cursor uses the application's sqlsa staging area, so Prepare must run on
        // that same area before the cursor is opened.
        DBCursor cursor = new DBCursor(cursorName, c__traveller.GetCurrentApplication().sqlsa);
        // The SQL text is prepared against the default transaction.
        PBSQL.Prepare(CurrentHandle(), c__traveller.GetCurrentApplication().sqlsa, sql.Value, AppSqlca());
        // The cursor is opened from the prepared statement with no input values; all filtering is
        // already in the SQL text.
        PBSQL.OpenDynamically3(CurrentHandle(), cursor, new DBStatement(cursorName), (IPBValue[])null);
        // The incoming count only seeds the output slot; the value returned is whatever the fetch
        // leaves in that slot.
        IPBValue[] outputs = Values(count);
        FetchInto(cursor, outputs, new PBDataType[] { DT_LONG });
        // The cursor is closed before returning, so each count statement opens and closes its own
        // cursor.
        PBSQL.Close(CurrentHandle(), (DBDeclaration)cursor);
        return (PBLong)(object)outputs[0];
    }

    #endregion Functions
}
#pragma warning restore 168, 169, 219, 414
