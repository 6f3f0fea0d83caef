/*
 * Answers a web service request for one service request record. It checks the caller's login, then
 * checks the login's data group against the request, then reads the sr_requests row. From that row
 * it fills a c__request_details_sb with codes, looked-up display names, base64-encoded text and
 * three arrays: customer names, addresses and facilities. Values flow from single-row selects and
 * cursors into locals, then into reusable detail objects that are cloned into the result arrays.
 * All SQL goes through select_into and fetch_next, which pass the handle from session_handle to
 * PBSQL, mostly on the application's sqlca plus a second transaction, trans_obj, that exists only
 * after the security check passes.
 */
using System;
using Sybase;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_elrilin_request : PBNonVisualObject
{
    /// <summary>
    /// Returns request_details on every path. After a failed login or a failed data-security check,
    /// only ws_status and ws_message are set. After a successful check, the codes from sr_requests
    /// are copied first, and each descriptive name is added only when its own lookup returns
    /// SQLCode 0. Order matters: method_code is read before the name and address sections because
    /// both filter on it, and each section loads its UDF definition lists once before looping over
    /// its rows.
    /// </summary>
    [PBFunctionAttribute("ws_get_request_details_sb", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__request_details_sb ws_get_request_details_sb(PBString user_id, PBString password, PBLong request_id, PBString role, PBString sb_type)
    {
        // Local variable definitions
        PBLong login_status = PBLong.DefaultValue;
        PBLong sqlcode = PBLong.DefaultValue;
        PBLong cnt = PBLong.DefaultValue;
        // det_cnt counts only rows actually appended to a result array, so it can fall behind cnt
        // when a detail select finds nothing. It is incremented through the names pass without a
        // reset there, and set to 0 before the addresses pass.
        PBLong det_cnt = PBLong.DefaultValue;
        PBLong facility_cnt = PBLong.DefaultValue;
        PBLong udf_cnt = PBLong.DefaultValue;
        PBLong key_id = PBLong.DefaultValue;
        PBLong name_ctr = PBLong.DefaultValue;
        PBLong facility_id = PBLong.DefaultValue;
        PBLong address_ctr = PBLong.DefaultValue;
        // pos_database holds the position of "database" within rtn_text and decides at the very
        // end whether sqlca is stopped.
        PBLong pos_database = PBLong.DefaultValue;
        PBLong name_id = PBLong.DefaultValue;
        PBLong address_id = PBLong.DefaultValue;
        PBLong location_id = PBLong.DefaultValue;
        PBLong name_address_id = PBLong.DefaultValue;
        PBLong udf_number = PBLong.DefaultValue;
        PBLong udf_order = PBLong.DefaultValue;
        // house_num is house_number converted with Long, used to pick the sr_street_detail row by
        // house number range and parity.
        PBLong house_num = PBLong.DefaultValue;
        // These are parallel arrays: each cursor loop extends its lists together with the same
        // counter, so position i in every list of a group describes the same fetched row.
        PBUnboundedLongArray name_id_list = new PBUnboundedLongArray();
        PBUnboundedLongArray address_list = new PBUnboundedLongArray();
        PBUnboundedLongArray udf_num_list = new PBUnboundedLongArray();
        PBUnboundedLongArray udf_ord_list = new PBUnboundedLongArray();
        // empty_long_list and empty_string_list are never filled; they are assigned over the UDF
        // lists to clear them between the name and address sections.
        PBUnboundedLongArray empty_long_list = new PBUnboundedLongArray();
        PBUnboundedStringArray name_type_list = new PBUnboundedStringArray();
        PBUnboundedStringArray address_type_list = new PBUnboundedStringArray();
        PBUnboundedStringArray address_desc_list = new PBUnboundedStringArray();
        PBUnboundedStringArray address_type_code_list = new PBUnboundedStringArray();
        PBUnboundedStringArray udf_type_list = new PBUnboundedStringArray();
        PBUnboundedStringArray udf_name_list = new PBUnboundedStringArray();
        PBUnboundedStringArray empty_string_list = new PBUnboundedStringArray();
        PBString service_code = PBString.DefaultValue;
        PBString request_code = PBString.DefaultValue;
        PBString function_code = PBString.DefaultValue;
        PBString service_name = PBString.DefaultValue;
        PBString request_name = PBString.DefaultValue;
        PBString function_name = PBString.DefaultValue;
        PBString request_type_code = PBString.DefaultValue;
        PBString request_type = PBString.DefaultValue;
        PBString division_code = PBString.DefaultValue;
        PBString division_name = PBString.DefaultValue;
        PBString department_code = PBString.DefaultValue;
        PBString department_name = PBString.DefaultValue;
        PBString in_time_ind = PBString.DefaultValue;
        PBString finalised_ind = PBString.DefaultValue;
        PBString centre_code = PBString.DefaultValue;
        PBString centre_name = PBString.DefaultValue;
        PBString priority_code = PBString.DefaultValue;
        PBString priority = PBString.DefaultValue;
        PBString status_code = PBString.DefaultValue;
        PBString status = PBString.DefaultValue;
        PBString refer_no = PBString.DefaultValue;
        PBString officer_responsible_code = PBString.DefaultValue;
        PBString officer_responsible_name = PBString.DefaultValue;
        PBString input_by_code = PBString.DefaultValue;
        PBString input_by_name = PBString.DefaultValue;
        PBString how_received_code = PBString.DefaultValue;
        PBString how_received_name = PBString.DefaultValue;
        PBString request_description = PBString.DefaultValue;
        PBString request_instruction = PBString.DefaultValue;
        PBString request_comments = PBString.DefaultValue;
        PBString provider_no = PBString.DefaultValue;
        PBString provider_name = PBString.DefaultValue;
        PBString count_only = PBString.DefaultValue;
        PBString escalated_ind = PBString.DefaultValue;
        PBString surname = PBString.DefaultValue;
        PBString given_names = PBString.DefaultValue;
        PBString initials = PBString.DefaultValue;
        PBString pref_title = PBString.DefaultValue;
        PBString telephone = PBString.DefaultValue;
        PBString work_phone = PBString.DefaultValue;
        PBString mobile_no = PBString.DefaultValue;
        PBString fax_no = PBString.DefaultValue;
        PBString email_address = PBString.DefaultValue;
        PBString company_name = PBString.DefaultValue;
        PBString name_type = PBString.DefaultValue;
        PBString house_number = PBString.DefaultValue;
        PBString house_suffix = PBString.DefaultValue;
        PBString street_name = PBString.DefaultValue;
        PBString street_type = PBString.DefaultValue;
        PBString locality_name = PBString.DefaultValue;
        PBString postcode = PBString.DefaultValue;
        PBString gis_x_coord = PBString.DefaultValue;
        PBString gis_y_coord = PBString.DefaultValue;
        PBString melway_ref = PBString.DefaultValue;
        PBString melway_map = PBString.DefaultValue;
        PBString method_code = PBString.DefaultValue;
        PBString address_type = PBString.DefaultValue;
        PBString address_type_code = PBString.DefaultValue;
        PBString add_description = PBString.DefaultValue;
        PBString property_no = PBString.DefaultValue;
        PBString rtn_text = PBString.DefaultValue;
        PBString user_responsible_code = PBString.DefaultValue;
        PBString code_desc = PBString.DefaultValue;
        PBString facility_name = PBString.DefaultValue;
        PBString facility_no = PBString.DefaultValue;
        PBString facility_desc = PBString.DefaultValue;
        PBString facility_type = PBString.DefaultValue;
        PBString responsible_code = PBString.DefaultValue;
        PBString officer_name = PBString.DefaultValue;
        PBString full_name = PBString.DefaultValue;
        PBString address = PBString.DefaultValue;
        PBString name_house_number = PBString.DefaultValue;
        PBString name_house_suffix = PBString.DefaultValue;
        PBString name_street_name = PBString.DefaultValue;
        PBString name_street_type = PBString.DefaultValue;
        PBString name_locality = PBString.DefaultValue;
        PBString name_postcode = PBString.DefaultValue;
        PBString name_property_no = PBString.DefaultValue;
        PBString officer_div_code = PBString.DefaultValue;
        PBString officer_dep_code = PBString.DefaultValue;
        PBString officer_div_name = PBString.DefaultValue;
        PBString officer_dep_name = PBString.DefaultValue;
        PBString udf_type = PBString.DefaultValue;
        PBString udf_name = PBString.DefaultValue;
        PBString udf_data = PBString.DefaultValue;
        PBString street_code = PBString.DefaultValue;
        PBString type_code = PBString.DefaultValue;
        PBString locality_code = PBString.DefaultValue;
        PBString locality_postcode = PBString.DefaultValue;
        PBString road_type_code = PBString.DefaultValue;
        PBString road_resp_code = PBString.DefaultValue;
        PBString group_code = PBString.DefaultValue;
        PBString road_responsibility = PBString.DefaultValue;
        PBString road_type = PBString.DefaultValue;
        PBString area_group = PBString.DefaultValue;
        PBDateTime request_datetime = PBDateTime.DefaultValue;
        PBDateTime due_datetime = PBDateTime.DefaultValue;
        PBDateTime status_datetime = PBDateTime.DefaultValue;
        PBBoolean validated = PBBoolean.DefaultValue;
        PBTransaction trans_obj = null;
        // request_details is the object returned to the caller; everything below either sets its
        // fields or appends to its three arrays.
        c__request_details_sb request_details = (c__request_details_sb)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_details_sb));
        // customer_name_dets, facility_dets and address_dets are working buffers refilled for each
        // row; a PBClone copy of the buffer is what goes into the result, so later rows do not
        // overwrite earlier entries.
        c__customer_name_details customer_name_dets = (c__customer_name_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__customer_name_details));
        c__facility_details facility_dets = (c__facility_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__facility_details));
        c__address_details address_dets = (c__address_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__address_details));
        c__login_result login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        // st_rs_code_ret is the argument object for f_rs_get_code_desc; the road lookups set its
        // s_code_no and s_key1 before each call and reuse the same instance.
        c__st_rs_code_ret st_rs_code_ret = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
        // All five cursors are bound to sqlca when created, which is why the fetch loops test
        // sqlca.SQLCode to stop.
        DBCursor name_cursor = null, name_udf_cursor = null, address_cursor = null, address_udf_cursor = null, facility_cursor = null;
        // sqlca is the application-wide transaction: the request row, every lookup except the
        // facility officer name, and all cursors run on it, and it may be stopped at the end of
        // this method.
        PBTransaction sqlca = c__traveller.GetCurrentApplication().sqlca;
        IPBValue[] outputs;
        c__udf_details udf_det;

        // The login result is cloned, and validated decides the path; ws_status and ws_message
        // from it are used only on the failure path.
        login_result = (c__login_result)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
        validated = login_result.validated;
        login_status = login_result.ws_status;
        // On a failed login nothing is read from the database and trans_obj is never created; the
        // login's message becomes rtn_text, which the final Pos test also inspects.
        if ((bool)(validated == new PBBoolean(false)))
        {
            rtn_text = login_result.ws_message;
            request_details.ws_status = login_status;
            request_details.ws_message = rtn_text;
        }
        else
        {
            // The data-security check takes the request id and the data_group from the login
            // result; only a true result connects trans_obj and reads the request.
            if ((bool)(c__f_chk_data_secgroup.f_chk_data_secgroup(request_id, login_result.data_group) == new PBBoolean(true)))
            {
                // trans_obj copies DBMS, Database, LogID, LogPass and DBParm from sqlca and connects.
                // It is used for one query only, the facility officer lookup.
                trans_obj = (PBTransaction)base.CreateInstance(typeof(PBTransaction));
                trans_obj.DBMS = sqlca.DBMS;
                trans_obj.Database = sqlca.Database;
                trans_obj.LogID = sqlca.LogID;
                trans_obj.LogPass = sqlca.LogPass;
                trans_obj.DBParm = sqlca.DBParm;
                // PBSQL.Start connects trans_obj with the settings copied above, passing through
                // the application's FreeDBLibraries flag.
                PBSQL.Start(session_handle(), trans_obj, (bool)c__traveller.GetCurrentApplication().FreeDBLibraries);

                outputs = new IPBValue[] { user_responsible_code };
                select_into(new string[] { "select responsible_code     from sr_responsible    where user_id = ", " " },
                    new IPBValue[] { user_id }, outputs, new PBDataType[] { PBDataType.String }, sqlca);
                user_responsible_code = (PBString)outputs[0];

                // The outputs array, the column list and the type array must stay in the same
                // order and length, 23 entries here. Entries 20 to 22 are Long, the three time
                // columns are DateTime and the rest String. Some columns feed differently named
                // locals: booked_time goes to due_datetime, received_by to input_by_code and
                // received_code to how_received_code.
                outputs = new IPBValue[] { service_code, request_code, function_code, request_datetime, due_datetime, status_datetime,
                    division_code, department_code, provider_no, in_time_ind, finalised_ind, count_only, centre_code, priority_code,
                    status_code, refer_no, officer_responsible_code, input_by_code, how_received_code, name_id, address_id, location_id, escalated_ind };
                select_into(new string[] { "select service_code,request_code,function_code,request_time,booked_time,   status_time,div_code,dep_code,provider_no,in_time_ind,finalised_ind,count_only,   centre_code,priority_code,status_code,refer_no,responsible_code,received_by,received_code,   name_id,address_id,location_id,escalated_ind     from sr_requests    where request_id = ", " " },
                    new IPBValue[] { request_id }, outputs,
                    new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime, PBDataType.DateTime,
                        PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                        PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.String },
                    sqlca);
                // Values come back through the outputs array by position, so each slot is read
                // back into its local after the select.
                service_code = (PBString)outputs[0];
                request_code = (PBString)outputs[1];
                function_code = (PBString)outputs[2];
                request_datetime = (PBDateTime)outputs[3];
                due_datetime = (PBDateTime)outputs[4];
                status_datetime = (PBDateTime)outputs[5];
                division_code = (PBString)outputs[6];
                department_code = (PBString)outputs[7];
                provider_no = (PBString)outputs[8];
                in_time_ind = (PBString)outputs[9];
                finalised_ind = (PBString)outputs[10];
                count_only = (PBString)outputs[11];
                centre_code = (PBString)outputs[12];
                priority_code = (PBString)outputs[13];
                status_code = (PBString)outputs[14];
                refer_no = (PBString)outputs[15];
                officer_responsible_code = (PBString)outputs[16];
                input_by_code = (PBString)outputs[17];
                how_received_code = (PBString)outputs[18];
                name_id = (PBLong)outputs[19];
                address_id = (PBLong)outputs[20];
                location_id = (PBLong)outputs[21];
                escalated_ind = (PBString)outputs[22];
                // Only this select's SQLCode is kept; any nonzero value, such as no row for
                // request_id, skips the whole detail block below.
                sqlcode = sqlca.SQLCode;
            }
            else
            {
                // Setting the local sqlcode to -1 as well as the result status makes the following
                // test skip all detail loading.
                sqlcode = (PBLong)new PBInt(-1);
                rtn_text = new PBString("Inadequate Data Security to view request.");
                request_details.ws_status = (PBLong)new PBInt(-1);
                request_details.ws_message = rtn_text;
            }
            if ((bool)(sqlcode == (PBLong)new PBInt(0)))
            {
                // count_only is the only request field turned from null into an empty string
                // before being copied; the other codes are copied as read, nulls included.
                if ((bool)PBSystemFunctions.IsNull((PBAny)count_only))
                {
                    count_only = new PBString("");
                }
                // The raw codes and ids are copied first; each matching display name below is
                // written only when its lookup succeeds, so a code with no matching row leaves its
                // name field unassigned by this method.
                request_details.request_id = request_id;
                request_details.name_id = name_id;
                request_details.address_id = address_id;
                request_details.location_id = location_id;
                request_details.service_code = service_code;
                request_details.request_code = request_code;
                request_details.function_code = function_code;
                request_details.request_datetime = request_datetime;
                request_details.due_datetime = due_datetime;
                request_details.status_datetime = status_datetime;
                request_details.division_code = division_code;
                request_details.department_code = department_code;
                request_details.provider_code = provider_no;
                request_details.in_time_ind = in_time_ind;
                request_details.finalised_ind = finalised_ind;
                request_details.escalated_ind = escalated_ind;
                request_details.count_only = count_only;
                request_details.centre_code = centre_code;
                request_details.priority_code = priority_code;
                request_details.refer_no = refer_no;
                request_details.officer_responsible_code = officer_responsible_code;
                request_details.input_by_code = input_by_code;
                request_details.how_received_code = how_received_code;

                // method_code is read from sr_parameters with no where clause and used twice
                // later: a name's linked address must have a different address_type, while the
                // address cursor keeps only addresses whose address_type equals it.
                outputs = new IPBValue[] { method_code };
                select_into(new string[] { "select wb_ltype     from sr_parameters " },
                    null, outputs, new PBDataType[] { PBDataType.String }, sqlca);
                method_code = (PBString)outputs[0];

                // Each code-to-name lookup follows one pattern: select into a single output, read
                // it back, and copy it to the result only when sqlca.SQLCode is 0.
                outputs = new IPBValue[] { service_name };
                select_into(new string[] { "select service_name     from sr_service_types    where service_code = ", " " },
                    new IPBValue[] { service_code }, outputs, new PBDataType[] { PBDataType.String }, sqlca);
                service_name = (PBString)outputs[0];
                if ((bool)(sqlca.SQLCode == (PBLong)new PBInt(0)))
                {
                    request_details.service_name = service_name;
                }

                // Request types are keyed by service_code and request_code together, bound in that
                // order to the two placeholders.
                outputs = new IPBValue[] { request_name };
                select_into(new string[] { "select request_name     from sr_request_types    where service_code = ", "    and request_code = ", " " },
                    new IPBValue[] { service_code, request_code }, outputs, new PBDataType[] { PBDataType.String }, sqlca);
                request_name = (PBString)outputs[0];
                if ((bool)(sqlca.SQLCode == (PBLong)new PBInt(0)))
                {
                    request_details.request_name = request_name;
                }

                // The function name is looked up only for a non-null, non-empty function_code,
                // keyed by all three codes.
                if ((bool)!(PBSystemFunctions.IsNull((PBAny)function_code) | function_code == new PBString("")))
                {
                    outputs = new IPBValue[] { function_name };
                    select_into(new string[] { "select function_name     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " },
                        new IPBValue[] { service_code, request_code, function_code }, outputs, new PBDataType[] { PBDataType.String }, sqlca);
                    function_name = (PBString)outputs[0];
                    if ((bool)(sqlca.SQLCode == (PBLong)new PBInt(0)))
                    {
                        request_details.function_name = function_name;
                    }
                }

                // request_type_code comes from the language_code column of sr_req_ufields and
                // request_type from sr_language; the second lookup runs only when the first found
                // a row, so request_type is never set without request_type_code.
                outputs = new IPBValue[] { request_type_code };
                select_into(new string[] { "select language_code     from sr_req_ufields    where request_id = ", " " },
                    new IPBValue[] { request_id }, outputs, new PBDataType[] { PBDataType.String }, sqlca);
                request_type_code = (PBString)outputs[0];
                if ((bool)(sqlca.SQLCode == (PBLong)new PBInt(0)))
                {
                    request_details.request_type_code = request_type_code;
                    outputs = new IPBValue[] { request_type };
                    select_into(new string[] { "select language_name     from sr_language    where language_code = ", " " },
                        new IPBValue[] { request_type_code }, outputs, new PBDataType[] { PBDataType.String }, sqlca);
                    request_type = (PBString)outputs[0];
                    if ((bool)(sqlca.SQLCode == (PBLong)new PBInt(0)))
                    {
                        request_details.request_type = request_type;
                    }
                }

                // The division and department locals are cleared first because the input officer
                // block below reuses the same variables.
                if ((bool)!(PBSystemFunctions.IsNull((PBAny)officer_responsible_code) | officer_responsible_code == new PBString("")))
                {
                    officer_div_code = new PBString("");
                    officer_dep_code = new PBString("");
                    officer_div_name = new PBString("");
                    officer_dep_name = new PBString("");
                    outputs = new IPBValue[] { surname, given_names, officer_div_code, officer_dep_code };
                    select_into(new string[] { "select surname,given_names,div_code,dep_code     from sr_responsible    where responsible_code = ", " " },
                        new IPBValue[] { officer_responsible_code }, outputs,
                        new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, sqlca);
                    surname = (PBString)outputs[0];
                    given_names = (PBString)outputs[1];
                    officer_div_code = (PBString)outputs[2];
                    officer_dep_code = (PBString)outputs[3];
                    if ((bool)(sqlca.SQLCode == (PBLong)new PBInt(0)))
                    {
                        if ((bool)PBSystemFunctions.IsNull((PBAny)surname))
                        {
                            surname = new PBString("");
                        }
                        if ((bool)PBSystemFunctions.IsNull((PBAny)given_names))
                        {
                            given_names = new PBString("");
                        }
                        // Nulls in either part become empty strings before joining, so given_names
                        // null and surname "S" gives Trim(" S") = "S".
                        officer_responsible_name = PBSystemFunctions.Trim(given_names + new PBString(" ") + surname);
                        request_details.officer_responsible_name = officer_responsible_name;
                        // Division and department names are fetched only when the officer has a
                        // division code; the department select is keyed by the officer's division
                        // and department together, and both result fields are assigned straight
                        // from the select outputs.
                        if ((bool)!(PBSystemFunctions.IsNull((PBAny)officer_div_code) | officer_div_code == new PBString("")))
                        {
                            outputs = new IPBValue[] { officer_div_name };
                            select_into(new string[] { "select div_name     from sr_div_codes    where div_code = ", " " },
                                new IPBValue[] { officer_div_code }, outputs, new PBDataType[] { PBDataType.String }, sqlca);
                            officer_div_name = (PBString)outputs[0];
                            outputs = new IPBValue[] { officer_dep_name };
                            select_into(new string[] { "select dep_name     from sr_dep_codes    where div_code = ", "    and dep_code = ", " " },
                                new IPBValue[] { officer_div_code, officer_dep_code }, outputs, new PBDataType[] { PBDataType.String }, sqlca);
                            officer_dep_name = (PBString)outputs[0];
                            request_details.resp_officer_div = officer_div_name;
                            request_details.resp_officer_dep = officer_dep_name;
                        }
                    }
                }

                // Same pattern as the responsible officer, keyed by input_by_code, with results
                // going to input_by_name, input_officer_div and input_officer_dep.
                if ((bool)!(PBSystemFunctions.IsNull((PBAny)input_by_code) | input_by_code == new PBString("")))
                {
                    officer_div_code = new PBString("");
                    officer_dep_code = new PBString("");
                    officer_div_name = new PBString("");
                    officer_dep_name = new PBString("");
                    outputs = new IPBValue[] { surname, given_names, officer_div_code, officer_dep_code };
                    select_into(new string[] { "select surname,given_names,div_code,dep_code     from sr_responsible    where responsible_code = ", " " },
                        new IPBValue[] { input_by_code }, outputs,
                        new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, sqlca);
                    surname = (PBString)outputs[0];
                    given_names = (PBString)outputs[1];
                    officer_div_code = (PBString)outputs[2];
                    officer_dep_code = (PBString)outputs[3];
                    if ((bool)(sqlca.SQLCode == (PBLong)new PBInt(0)))
                    {
                        if ((bool)PBSystemFunctions.IsNull((PBAny)surname))
                        {
                            surname = new PBString("");
                        }
                        if ((bool)PBSystemFunctions.IsNull((PBAny)given_names))
                        {
                            given_names = new PBString("");
                        }
                        input_by_name = PBSystemFunctions.Trim(given_names + new PBString(" ") + surname);
                        request_details.input_by_name = input_by_name;
                        if ((bool)!(PBSystemFunctions.IsNull((PBAny)officer_div_code) | officer_div_code == new PBString("")))
                        {
                            outputs = new IPBValue[] { officer_div_name };
                            select_into(new string[] { "select div_name     from sr_div_codes    where div_code = ", " " },
                                new IPBValue[] { officer_div_code }, outputs, new PBDataType[] { PBDataType.String }, sqlca);
                            officer_div_name = (PBString)outputs[0];
                            outputs = new IPBValue[] { officer_dep_name };
                            select_into(new string[] { "select dep_name     from sr_dep_codes    where div_code = ", "    and dep_code = ", " " },
                                new IPBValue[] { officer_div_code, officer_dep_code }, outputs, new PBDataType[] { PBDataType.String }, sqlca);
                            officer_dep_name = (PBString)outputs[0];
                            request_details.input_officer_div = officer_div_name;
                            request_details.input_officer_dep = officer_dep_name;
                        }
                    }
                }

                if ((bool)!(PBSystemFunctions.IsNull((PBAny)division_code) | division_code == new PBString("")))
                {
                    outputs = new IPBValue[] { division_name };
                    select_into(new string[] { "select div_name     from sr_div_codes    where div_code = ", " " },
                        new IPBValue[] { division_code }, outputs, new PBDataType[] { PBDataType.String }, sqlca);
                    division_name = (PBString)outputs[0];
                    if ((bool)(sqlca.SQLCode == (PBLong)new PBInt(0)))
                    {
                        request_details.division_name = division_name;
                    }
                }
                // sr_dep_codes is keyed by division and department, so the department name is
                // looked up only when both codes are present; the & between the two tests
                // evaluates both sides.
                if ((bool)(!(PBSystemFunctions.IsNull((PBAny)department_code) | department_code == new PBString("")) &
                    !(PBSystemFunctions.IsNull((PBAny)division_code) | division_code == new PBString(""))))
                {
                    outputs = new IPBValue[] { department_name };
                    select_into(new string[] { "select dep_name     from sr_dep_codes    where div_code = ", "    and dep_code = ", " " },
                        new IPBValue[] { division_code, department_code }, outputs, new PBDataType[] { PBDataType.String }, sqlca);
                    department_name = (PBString)outputs[0];
                    if ((bool)(sqlca.SQLCode == (PBLong)new PBInt(0)))
                    {
                        request_details.department_name = department_name;
                    }
                }
                if ((bool)!(PBSystemFunctions.IsNull((PBAny)provider_no) | provider_no == new PBString("")))
                {
                    outputs = new IPBValue[] { provider_name };
                    select_into(new string[] { "select provider_name     from sr_providers    where provider_no = ", " " },
                        new IPBValue[] { provider_no }, outputs, new PBDataType[] { PBDataType.String }, sqlca);
                    provider_name = (PBString)outputs[0];
                    if ((bool)(sqlca.SQLCode == (PBLong)new PBInt(0)))
                    {
                        request_details.provider_name = provider_name;
                    }
                }
                if ((bool)!(PBSystemFunctions.IsNull((PBAny)centre_code) | centre_code == new PBString("")))
                {
                    outputs = new IPBValue[] { centre_name };
                    select_into(new string[] { "select centre_name     from sr_centre_type    where centre_code = ", " " },
                        new IPBValue[] { centre_code }, outputs, new PBDataType[] { PBDataType.String }, sqlca);
                    centre_name = (PBString)outputs[0];
                    if ((bool)(sqlca.SQLCode == (PBLong)new PBInt(0)))
                    {
                        request_details.centre_name = centre_name;
                    }
                }
                if ((bool)!(PBSystemFunctions.IsNull((PBAny)priority_code) | priority_code == new PBString("")))
                {
                    outputs = new IPBValue[] { priority };
                    select_into(new string[] { "select priority_name     from sr_priority_codes    where priority_code = ", " " },
                        new IPBValue[] { priority_code }, outputs, new PBDataType[] { PBDataType.String }, sqlca);
                    priority = (PBString)outputs[0];
                    if ((bool)(sqlca.SQLCode == (PBLong)new PBInt(0)))
                    {
                        request_details.priority = priority;
                    }
                }
                // status_code is copied to the result only in this branch, unlike the codes copied
                // unconditionally above.
                if ((bool)!(PBSystemFunctions.IsNull((PBAny)status_code) | status_code == new PBString("")))
                {
                    request_details.status_code = status_code;
                    outputs = new IPBValue[] { status };
                    select_into(new string[] { "select status_name     from sr_status_types    where status_code = ", " " },
                        new IPBValue[] { status_code }, outputs, new PBDataType[] { PBDataType.String }, sqlca);
                    status = (PBString)outputs[0];
                    if ((bool)(sqlca.SQLCode == (PBLong)new PBInt(0)))
                    {
                        request_details.status = status;
                    }
                }
                if ((bool)!(PBSystemFunctions.IsNull((PBAny)how_received_code) | how_received_code == new PBString("")))
                {
                    outputs = new IPBValue[] { how_received_name };
                    select_into(new string[] { "select received_name     from sr_how_received    where received_code = ", " " },
                        new IPBValue[] { how_received_code }, outputs, new PBDataType[] { PBDataType.String }, sqlca);
                    how_received_name = (PBString)outputs[0];
                    if ((bool)(sqlca.SQLCode == (PBLong)new PBInt(0)))
                    {
                        request_details.how_received_name = how_received_name;
                    }
                }

                // Description and instruction are base64-encoded and stored only when non-empty;
                // the request notes are passed to the encoder whatever they contain.
                request_description = c__f_get_req_description.f_get_req_description(request_id);
                if ((bool)!(PBSystemFunctions.IsNull((PBAny)request_description) | request_description == new PBString("")))
                {
                    request_details.request_description = c__f_encode_base64_string.f_encode_base64_string(request_description);
                }
                request_instruction = c__f_get_req_instruction.f_get_req_instruction(request_id);
                if ((bool)!(PBSystemFunctions.IsNull((PBAny)request_instruction) | request_instruction == new PBString("")))
                {
                    request_details.request_instruction = c__f_encode_base64_string.f_encode_base64_string(request_instruction);
                }
                request_comments = c__f_get_request_notes.f_get_request_notes(request_id);
                request_details.request_comments = c__f_encode_base64_string.f_encode_base64_string(request_comments);

                // Names attached to the request
                cnt = (PBLong)new PBInt(0);
                // Names are gathered into lists first and the cursor is closed before any per-name
                // select runs; those selects also use sqlca. The where clause joins sr_name_type,
                // so a request name whose name_type has no row there is not returned, and
                // name_type receives type_desc rather than the code.
                name_cursor = new DBCursor("__DBVARPrefix_c1",
                    new string[] { "select name_id,sr_name_type.type_desc    from sr_req_names,sr_name_type    where sr_req_names.name_type = sr_name_type.name_type and request_id = ", " " },
                    new IPBValue[] { request_id }, sqlca);
                PBSQL.Open(session_handle(), name_cursor);
                while (true)
                {
                    outputs = new IPBValue[] { key_id, name_type };
                    fetch_next(name_cursor, outputs, new PBDataType[] { PBDataType.Long, PBDataType.String });
                    key_id = (PBLong)outputs[0];
                    name_type = (PBString)outputs[1];
                    // The loop ends at the first nonzero SQLCode, whether end of rows or an error,
                    // and the row that ended it is not stored.
                    if ((bool)(sqlca.SQLCode != (PBLong)new PBInt(0)))
                        break;
                    cnt++;
                    ((PBArray)name_id_list)[((PBUnboundedArray)name_id_list).Extend((int)cnt)] = key_id;
                    ((PBArray)name_type_list)[((PBUnboundedArray)name_type_list).Extend((int)cnt)] = name_type;
                }
                PBSQL.Close(session_handle(), (DBDeclaration)name_cursor);

                // The rest of the names section runs only when the cursor returned at least one
                // row.
                if ((bool)(PBSystemFunctions.UpperBound((PBAny)(PBArray)name_id_list) > (PBLong)new PBInt(0)))
                {
                    surname = new PBString("");
                    given_names = new PBString("");
                    udf_cnt = (PBLong)new PBInt(0);
                    // Active class 'N' UDF definitions are loaded once into four parallel lists
                    // and reused for every name, so each name gets one udf entry per definition
                    // even with no data for it. With no order by clause, entries follow the order
                    // the database returns.
                    name_udf_cursor = new DBCursor("__DBVARPrefix_c8",
                        new string[] { "select udf_no,order_no,udf_type,udf_name from sr_gen_udf where class_code = 'N' and active_ind = 'Y' " },
                        null, sqlca);
                    PBSQL.Open(session_handle(), name_udf_cursor);
                    while (true)
                    {
                        outputs = new IPBValue[] { udf_number, udf_order, udf_type, udf_name };
                        fetch_next(name_udf_cursor, outputs, new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String });
                        udf_number = (PBLong)outputs[0];
                        udf_order = (PBLong)outputs[1];
                        udf_type = (PBString)outputs[2];
                        udf_name = (PBString)outputs[3];
                        if ((bool)(sqlca.SQLCode != (PBLong)new PBInt(0)))
                            break;
                        udf_cnt++;
                        ((PBArray)udf_num_list)[((PBUnboundedArray)udf_num_list).Extend((int)udf_cnt)] = udf_number;
                        ((PBArray)udf_ord_list)[((PBUnboundedArray)udf_ord_list).Extend((int)udf_cnt)] = udf_order;
                        ((PBArray)udf_type_list)[((PBUnboundedArray)udf_type_list).Extend((int)udf_cnt)] = udf_type;
                        ((PBArray)udf_name_list)[((PBUnboundedArray)udf_name_list).Extend((int)udf_cnt)] = udf_name;
                    }
                    PBSQL.Close(session_handle(), (DBDeclaration)name_udf_cursor);

                    // Each stored name id is looked up in sr_new_name; a name whose row is missing
                    // is skipped and takes no position in customer_name_det.
                    for (cnt = (PBLong)new PBInt(1); (bool)(cnt <= PBSystemFunctions.UpperBound((PBAny)(PBArray)name_id_list)); cnt += (PBLong)1)
                    {
                        key_id = (PBLong)((PBArray)name_id_list)[cnt];
                        name_type = (PBString)((PBArray)name_type_list)[cnt];
                        outputs = new IPBValue[] { surname, given_names, initials, pref_title, telephone, work_phone, mobile_no, fax_no, email_address, company_name, name_ctr };
                        select_into(new string[] { "select surname,given_names,initials,pref_title,telephone,work_phone,   mobile_no,fax_no,email_address,company_name,name_ctr     from sr_new_name    where name_id = ", " " },
                            new IPBValue[] { key_id }, outputs,
                            new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                                PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long },
                            sqlca);
                        surname = (PBString)outputs[0];
                        given_names = (PBString)outputs[1];
                        initials = (PBString)outputs[2];
                        pref_title = (PBString)outputs[3];
                        telephone = (PBString)outputs[4];
                        work_phone = (PBString)outputs[5];
                        mobile_no = (PBString)outputs[6];
                        fax_no = (PBString)outputs[7];
                        email_address = (PBString)outputs[8];
                        company_name = (PBString)outputs[9];
                        name_ctr = (PBLong)outputs[10];
                        // det_cnt advances only here: with three names where the second has no
                        // sr_new_name row, the first goes to position 1 and the third to position
                        // 2.
                        if ((bool)(sqlca.SQLCode == (PBLong)new PBInt(0)))
                        {
                            det_cnt++;
                            udf_cnt = (PBLong)new PBInt(0);
                            // customer_name_dets is a single object that is refilled and cloned
                            // into the result on each pass. Fields not reassigned on this pass,
                            // such as udf rows beyond the current count, carry over
                            // from the previous name.
                            customer_name_dets.name_id = key_id;
                            customer_name_dets.surname = surname;
                            customer_name_dets.given_names = given_names;
                            customer_name_dets.initials = initials;
                            customer_name_dets.pref_title = pref_title;
                            customer_name_dets.telephone = telephone;
                            customer_name_dets.work_phone = work_phone;
                            customer_name_dets.mobile_no = mobile_no;
                            customer_name_dets.fax_no = fax_no;
                            customer_name_dets.email_address = email_address;
                            customer_name_dets.company_name = company_name;
                            customer_name_dets.name_ctr = name_ctr;
                            customer_name_dets.name_type = name_type;
                            // The raw surname and given_names, nulls included, are already stored
                            // on customer_name_dets; the conversion below affects only full_name.
                            if ((bool)PBSystemFunctions.IsNull((PBAny)surname))
                            {
                                surname = new PBString("");
                            }
                            if ((bool)PBSystemFunctions.IsNull((PBAny)given_names))
                            {
                                given_names = new PBString("");
                            }
                            full_name = PBSystemFunctions.Trim(given_names + new PBString(" ") + surname);
                            customer_name_dets.full_name = full_name;

                            name_address_id = (PBLong)new PBInt(0);
                            customer_name_dets.address = new PBString("");
                            outputs = new IPBValue[] { name_address_id };
                            // The linked address must belong to this request in both sr_req_names
                            // and sr_req_addrs, be tied to this name through sr_name_addrs, and
                            // have an address_type other than method_code. request_id is bound
                            // twice because it fills two placeholders.
                            select_into(new string[] { "select a.address_id     from sr_req_names n,sr_req_addrs a,sr_name_addrs na    where n.request_id = a.request_id    and n.name_id = na.name_id    and a.address_id = na.address_id    and n.request_id = ",
                                    "    and a.request_id = ", "    and n.name_id = ", "    and a.address_type <> ", " " },
                                new IPBValue[] { request_id, request_id, key_id, method_code }, outputs, new PBDataType[] { PBDataType.Long }, sqlca);
                            name_address_id = (PBLong)outputs[0];
                            // name_address_id and the address are cleared before the lookup, so
                            // when it fails no address select runs and the address stays empty.
                            if ((bool)!(PBSystemFunctions.IsNull((PBAny)name_address_id) | name_address_id == (PBLong)new PBInt(0)))
                            {
                                // The address parts are joined into one string; each null part is
                                // first turned into "" so the concatenation and the tests below
                                // see empty text.
                                outputs = new IPBValue[] { name_house_number, name_house_suffix, name_street_name, name_street_type, name_locality, name_postcode, name_property_no };
                                select_into(new string[] { "select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,property_no     from sr_new_address    where address_id = ", " " },
                                    new IPBValue[] { name_address_id }, outputs,
                                    new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String },
                                    sqlca);
                                name_house_number = (PBString)outputs[0];
                                name_house_suffix = (PBString)outputs[1];
                                name_street_name = (PBString)outputs[2];
                                name_street_type = (PBString)outputs[3];
                                name_locality = (PBString)outputs[4];
                                name_postcode = (PBString)outputs[5];
                                name_property_no = (PBString)outputs[6];
                                if ((bool)PBSystemFunctions.IsNull((PBAny)name_house_number))
                                {
                                    name_house_number = new PBString("");
                                }
                                if ((bool)PBSystemFunctions.IsNull((PBAny)name_house_suffix))
                                {
                                    name_house_suffix = new PBString("");
                                }
                                if ((bool)PBSystemFunctions.IsNull((PBAny)name_street_name))
                                {
                                    name_street_name = new PBString("");
                                }
                                if ((bool)PBSystemFunctions.IsNull((PBAny)name_street_type))
                                {
                                    name_street_type = new PBString("");
                                }
                                if ((bool)PBSystemFunctions.IsNull((PBAny)name_locality))
                                {
                                    name_locality = new PBString("");
                                }
                                if ((bool)PBSystemFunctions.IsNull((PBAny)name_postcode))
                                {
                                    name_postcode = new PBString("");
                                }
                                if ((bool)PBSystemFunctions.IsNull((PBAny)name_property_no))
                                {
                                    name_property_no = new PBString("");
                                }
                                // A non-empty suffix replaces the house number instead of being
                                // appended. Number 12, suffix 12A, street Main, type St, locality
                                // Town, postcode 3000 and property P1 give "12A Main St Town, 3000
                                // (P1)". Trim works only on the ends, so an empty middle part such
                                // as a missing street type leaves a double space.
                                if ((bool)(name_house_suffix != new PBString("")))
                                {
                                    name_house_number = name_house_suffix;
                                }
                                address = PBSystemFunctions.Trim(name_house_number + new PBString(" ") + name_street_name + new PBString(" ") + name_street_type + new PBString(" ") + name_locality);
                                if ((bool)(name_postcode != new PBString("")))
                                {
                                    address += new PBString(", ") + name_postcode;
                                }
                                if ((bool)(name_property_no != new PBString("")))
                                {
                                    address += new PBString(" (") + name_property_no + new PBString(")");
                                }
                                customer_name_dets.address = address;
                            }

                            // Per-name UDF entries are written by extending
                            // customer_name_dets.udf_dets to udf_cnt and filling that element.
                            // Values come from sr_data_udf for class 'N' with key_id set to the
                            // name id, and a null value is stored as "". After the loop the buffer
                            // is cloned into customer_name_det at position det_cnt.
                            if ((bool)(PBSystemFunctions.UpperBound((PBAny)(PBArray)udf_num_list) > (PBLong)new PBInt(0)))
                            {
                                for (udf_cnt = (PBLong)new PBInt(1); (bool)(udf_cnt <= PBSystemFunctions.UpperBound((PBAny)(PBArray)udf_num_list)); udf_cnt += (PBLong)1)
                                {
                                    udf_number = (PBLong)((PBArray)udf_num_list)[udf_cnt];
                                    udf_order = (PBLong)((PBArray)udf_ord_list)[udf_cnt];
                                    udf_type = (PBString)((PBArray)udf_type_list)[udf_cnt];
                                    udf_name = (PBString)((PBArray)udf_name_list)[udf_cnt];
                                    udf_det = (c__udf_details)((PBArray)customer_name_dets.udf_dets)[customer_name_dets.udf_dets.Extend((int)udf_cnt)];
                                    udf_det.udf_number = udf_number;
                                    udf_det.udf_order = udf_order;
                                    udf_det.udf_type = udf_type;
                                    udf_det.udf_name = udf_name;
                                    // udf_data is reset before each select so the slot passed in
                                    // does not carry the previous definition's value.
                                    udf_data = new PBString("");
                                    outputs = new IPBValue[] { udf_data };
                                    select_into(new string[] { "select data_value     from sr_data_udf    where udf_no = ", "    and udf_type = ", "    and class_code = 'N'    and key_id = ", " " },
                                        new IPBValue[] { udf_number, udf_type, key_id }, outputs, new PBDataType[] { PBDataType.String }, sqlca);
                                    udf_data = (PBString)outputs[0];
                                    if ((bool)PBSystemFunctions.IsNull((PBAny)udf_data))
                                    {
                                        udf_data = new PBString("");
                                    }
                                    udf_det.udf_data = udf_data;
                                }
                            }
                            ((PBArray)request_details.customer_name_det)[request_details.customer_name_det.Extend((int)det_cnt)] = (c__customer_name_details)PBSystemFunctions.PBClone((PBPowerObject)customer_name_dets);
                        }
                    }
                }

                // Addresses attached to the request
                cnt = (PBLong)new PBInt(0);
                // Both counters restart for the address section: cnt indexes the address lists and
                // det_cnt the result's address_det array.
                det_cnt = (PBLong)new PBInt(0);
                // Only class 'A' addresses whose address_type equals method_code are returned. The
                // left outer join, made on code_code alone, keeps an address even when
                // sr_common_codes has no row for its type, and the description then arrives as
                // null.
                address_cursor = new DBCursor("__DBVARPrefix_c2",
                    new string[] { "select sr_req_addrs.address_id,sr_req_addrs.address_type,sr_common_codes.code_desc,sr_req_addrs.addr_description    from sr_req_addrs left outer join sr_common_codes on sr_req_addrs.address_type = sr_common_codes.code_code    where sr_req_addrs.request_id = ",
                        "    and sr_req_addrs.address_type = ", "    and sr_req_addrs.address_class = 'A' " },
                    new IPBValue[] { request_id, method_code }, sqlca);
                PBSQL.Open(session_handle(), address_cursor);
                while (true)
                {
                    outputs = new IPBValue[] { key_id, address_type_code, address_type, add_description };
                    fetch_next(address_cursor, outputs, new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String });
                    key_id = (PBLong)outputs[0];
                    address_type_code = (PBString)outputs[1];
                    address_type = (PBString)outputs[2];
                    add_description = (PBString)outputs[3];
                    if ((bool)(sqlca.SQLCode != (PBLong)new PBInt(0)))
                        break;
                    cnt++;
                    ((PBArray)address_list)[((PBUnboundedArray)address_list).Extend((int)cnt)] = key_id;
                    // Null type description and type code are stored as ""; add_description is
                    // stored as read.
                    if ((bool)PBSystemFunctions.IsNull((PBAny)address_type))
                    {
                        address_type = new PBString("");
                    }
                    if ((bool)PBSystemFunctions.IsNull((PBAny)address_type_code))
                    {
                        address_type_code = new PBString("");
                    }
                    ((PBArray)address_type_list)[((PBUnboundedArray)address_type_list).Extend((int)cnt)] = address_type;
                    ((PBArray)address_desc_list)[((PBUnboundedArray)address_desc_list).Extend((int)cnt)] = add_description;
                    ((PBArray)address_type_code_list)[((PBUnboundedArray)address_type_code_list).Extend((int)cnt)] = address_type_code;
                }
                PBSQL.Close(session_handle(), (DBDeclaration)address_cursor);

                // The UDF lists still hold the name definitions, so they are emptied before the
                // address definitions are loaded; UpperBound then reflects only the 'A'
                // definitions in the loop below.
                if ((bool)(PBSystemFunctions.UpperBound((PBAny)(PBArray)address_list) > (PBLong)new PBInt(0)))
                {
                    udf_cnt = (PBLong)new PBInt(0);
                    ((PBArray)udf_num_list).AssignFrom((PBArray)empty_long_list);
                    ((PBArray)udf_ord_list).AssignFrom((PBArray)empty_long_list);
                    ((PBArray)udf_type_list).AssignFrom((PBArray)empty_string_list);
                    ((PBArray)udf_name_list).AssignFrom((PBArray)empty_string_list);
                    address_udf_cursor = new DBCursor("__DBVARPrefix_c9",
                        new string[] { "select udf_no,order_no,udf_type,udf_name from sr_gen_udf where class_code = 'A' and active_ind = 'Y' " },
                        null, sqlca);
                    PBSQL.Open(session_handle(), address_udf_cursor);
                    while (true)
                    {
                        outputs = new IPBValue[] { udf_number, udf_order, udf_type, udf_name };
                        fetch_next(address_udf_cursor, outputs, new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String });
                        udf_number = (PBLong)outputs[0];
                        udf_order = (PBLong)outputs[1];
                        udf_type = (PBString)outputs[2];
                        udf_name = (PBString)outputs[3];
                        if ((bool)(sqlca.SQLCode != (PBLong)new PBInt(0)))
                            break;
                        udf_cnt++;
                        ((PBArray)udf_num_list)[((PBUnboundedArray)udf_num_list).Extend((int)udf_cnt)] = udf_number;
                        ((PBArray)udf_ord_list)[((PBUnboundedArray)udf_ord_list).Extend((int)udf_cnt)] = udf_order;
                        ((PBArray)udf_type_list)[((PBUnboundedArray)udf_type_list).Extend((int)udf_cnt)] = udf_type;
                        ((PBArray)udf_name_list)[((PBUnboundedArray)udf_name_list).Extend((int)udf_cnt)] = udf_name;
                    }
                    PBSQL.Close(session_handle(), (DBDeclaration)address_udf_cursor);

                    // Each stored address id is read from sr_new_address; as with names, a missing
                    // row skips the address and det_cnt does not advance.
                    for (cnt = (PBLong)new PBInt(1); (bool)(cnt <= PBSystemFunctions.UpperBound((PBAny)(PBArray)address_list)); cnt += (PBLong)1)
                    {
                        key_id = (PBLong)((PBArray)address_list)[cnt];
                        address_type = (PBString)((PBArray)address_type_list)[cnt];
                        add_description = (PBString)((PBArray)address_desc_list)[cnt];
                        address_type_code = (PBString)((PBArray)address_type_code_list)[cnt];
                        outputs = new IPBValue[] { house_number, house_suffix, street_name, street_type, locality_name, postcode, melway_ref, melway_map, gis_x_coord, gis_y_coord, property_no, address_ctr };
                        select_into(new string[] { "select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,   melway_ref,melway_map,gis_x_coord,gis_y_coord,property_no,address_ctr     from sr_new_address    where address_id = ", " " },
                            new IPBValue[] { key_id }, outputs,
                            new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                                PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long },
                            sqlca);
                        house_number = (PBString)outputs[0];
                        house_suffix = (PBString)outputs[1];
                        street_name = (PBString)outputs[2];
                        street_type = (PBString)outputs[3];
                        locality_name = (PBString)outputs[4];
                        postcode = (PBString)outputs[5];
                        melway_ref = (PBString)outputs[6];
                        melway_map = (PBString)outputs[7];
                        gis_x_coord = (PBString)outputs[8];
                        gis_y_coord = (PBString)outputs[9];
                        property_no = (PBString)outputs[10];
                        address_ctr = (PBLong)outputs[11];
                        if ((bool)(sqlca.SQLCode == (PBLong)new PBInt(0)))
                        {
                            det_cnt++;
                            udf_cnt = (PBLong)new PBInt(0);
                            // The three road fields are reset for each address because they are
                            // assigned to address_dets on every pass, while the road lookup below
                            // may be skipped.
                            road_responsibility = new PBString("");
                            road_type = new PBString("");
                            area_group = new PBString("");
                            address_dets.address_id = key_id;
                            address_dets.address_type = address_type;
                            address_dets.house_number = house_number;
                            address_dets.house_suffix = house_suffix;
                            address_dets.street_name = street_name;
                            address_dets.street_type = street_type;
                            address_dets.locality = locality_name;
                            address_dets.melway_ref = melway_ref;
                            address_dets.melway_map = melway_map;
                            address_dets.property_no = property_no;
                            address_dets.gis_x_coord = gis_x_coord;
                            address_dets.gis_y_coord = gis_y_coord;
                            address_dets.address_ctr = address_ctr;
                            address_dets.address_desc = add_description;
                            address_dets.address_type_code = address_type_code;

                            street_code = new PBString("");
                            outputs = new IPBValue[] { street_code };
                            // Matches case-insensitively on the name. street_code is cleared
                            // first, so if no row is found it stays "". The test below checks
                            // only for "" and does not test for null.
                            select_into(new string[] { "select street_code     from sr_unique_street    where upper (street_name)= upper (", ")" },
                                new IPBValue[] { street_name }, outputs, new PBDataType[] { PBDataType.String }, sqlca);
                            street_code = (PBString)outputs[0];

                            // type_code and locality_code follow the same clear-then-select
                            // pattern, matching type_name and locality_name case-insensitively;
                            // the locality lookup also returns its postcode.
                            type_code = new PBString("");
                            outputs = new IPBValue[] { type_code };
                            select_into(new string[] { "select type_code     from sr_street_type    where upper (type_name)= upper (", ")" },
                                new IPBValue[] { street_type }, outputs, new PBDataType[] { PBDataType.String }, sqlca);
                            type_code = (PBString)outputs[0];

                            locality_code = new PBString("");
                            locality_postcode = new PBString("");
                            outputs = new IPBValue[] { locality_code, locality_postcode };
                            select_into(new string[] { "select locality_code,postcode     from sr_locality    where upper (locality_name)= upper (", ")" },
                                new IPBValue[] { locality_name }, outputs, new PBDataType[] { PBDataType.String, PBDataType.String }, sqlca);
                            locality_code = (PBString)outputs[0];
                            locality_postcode = (PBString)outputs[1];

                            // The address's own postcode wins; only a null or empty one is
                            // replaced, so postcode null and locality postcode 3000 stores 3000.
                            if ((bool)(PBSystemFunctions.IsNull((PBAny)postcode) | postcode == new PBString("")))
                            {
                                postcode = locality_postcode;
                            }
                            address_dets.postcode = postcode;

                            // The street detail lookup needs all three codes; if any is empty,
                            // road_type, road_responsibility and area_group stay as the empty
                            // strings set above.
                            if ((bool)(street_code != new PBString("") & type_code != new PBString("") & locality_code != new PBString("")))
                            {
                                house_num = PBSystemFunctions.Long((PBAny)house_number);
                                road_type_code = new PBString("");
                                road_resp_code = new PBString("");
                                group_code = new PBString("");
                                outputs = new IPBValue[] { road_type_code, road_resp_code, group_code };
                                // A house number that converts to 0 matches only the
                                // sr_street_detail row whose four ranges are all 0.
                                if ((bool)(house_num == (PBLong)new PBInt(0)))
                                {
                                    select_into(new string[] { "select road_type_code,road_resp_code,group_code     from sr_street_detail    where street_code = ",
                                            "    and type_code = ", "    and locality_code = ",
                                            "    and range_odd_low = 0    and range_odd_high = 0    and range_even_low = 0    and range_even_high = 0 " },
                                        new IPBValue[] { street_code, type_code, locality_code }, outputs,
                                        new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, sqlca);
                                }
                                else
                                {
                                    // An odd house_num is tested against the odd range and an even
                                    // one against the even range.
                                    PBLong parity = (PBLong)PBSystemFunctions.Mod(house_num, (PBLong)new PBInt(2));
                                    // Parity is bound into the SQL next to the house number. For
                                    // house 17 parity is 1, so the condition reads 1 = 1 and 17 >=
                                    // range_odd_low and 17 <= range_odd_high, while the even
                                    // branch starts 1 = 0 and cannot match; house 24 gives parity
                                    // 0 and uses the even range. The ten fragments take nine bound
                                    // values in order.
                                    select_into(new string[] { "select road_type_code,road_resp_code,group_code     from sr_street_detail    where street_code = ",
                                            "    and type_code = ", "    and locality_code = ", "    and ((", " = 1 and ", " >= range_odd_low and ",
                                            " <= range_odd_high)   or (", " = 0 and ", " >= range_even_low and ", " <= range_even_high))" },
                                        new IPBValue[] { street_code, type_code, locality_code, parity, house_num, house_num, parity, house_num, house_num }, outputs,
                                        new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, sqlca);
                                }
                                // Both branches bind the same outputs array, so the three codes
                                // are read back whichever select ran.
                                road_type_code = (PBString)outputs[0];
                                road_resp_code = (PBString)outputs[1];
                                group_code = (PBString)outputs[2];

                                // Three descriptions come from the same st_rs_code_ret: s_code_no
                                // 15 with road_resp_code, 14 with road_type_code and 13 with
                                // group_code.
                                st_rs_code_ret.s_code_no = new PBInt(15);
                                st_rs_code_ret.s_key1 = road_resp_code;
                                code_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(st_rs_code_ret);
                                road_responsibility = code_desc;
                                code_desc = new PBString("");
                                st_rs_code_ret.s_code_no = new PBInt(14);
                                st_rs_code_ret.s_key1 = road_type_code;
                                code_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(st_rs_code_ret);
                                road_type = code_desc;
                                code_desc = new PBString("");
                                st_rs_code_ret.s_code_no = new PBInt(13);
                                st_rs_code_ret.s_key1 = group_code;
                                code_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(st_rs_code_ret);
                                area_group = code_desc;
                            }
                            // These are set on every found address, either from the lookups or as
                            // the empty strings set at the start of the pass.
                            address_dets.road_type = road_type;
                            address_dets.road_responsibility = road_responsibility;
                            address_dets.area_group = area_group;

                            // Address UDF values are read from sr_data_udf for class 'A' with
                            // key_id set to the address id, and stored the same way as the name
                            // UDFs.
                            if ((bool)(PBSystemFunctions.UpperBound((PBAny)(PBArray)udf_num_list) > (PBLong)new PBInt(0)))
                            {
                                for (udf_cnt = (PBLong)new PBInt(1); (bool)(udf_cnt <= PBSystemFunctions.UpperBound((PBAny)(PBArray)udf_num_list)); udf_cnt += (PBLong)1)
                                {
                                    udf_number = (PBLong)((PBArray)udf_num_list)[udf_cnt];
                                    udf_order = (PBLong)((PBArray)udf_ord_list)[udf_cnt];
                                    udf_type = (PBString)((PBArray)udf_type_list)[udf_cnt];
                                    udf_name = (PBString)((PBArray)udf_name_list)[udf_cnt];
                                    udf_det = (c__udf_details)((PBArray)address_dets.udf_dets)[address_dets.udf_dets.Extend((int)udf_cnt)];
                                    udf_det.udf_number = udf_number;
                                    udf_det.udf_order = udf_order;
                                    udf_det.udf_type = udf_type;
                                    udf_det.udf_name = udf_name;
                                    udf_data = new PBString("");
                                    outputs = new IPBValue[] { udf_data };
                                    select_into(new string[] { "select data_value     from sr_data_udf    where udf_no = ", "    and udf_type = ", "    and class_code = 'A'    and key_id = ", " " },
                                        new IPBValue[] { udf_number, udf_type, key_id }, outputs, new PBDataType[] { PBDataType.String }, sqlca);
                                    udf_data = (PBString)outputs[0];
                                    if ((bool)PBSystemFunctions.IsNull((PBAny)udf_data))
                                    {
                                        udf_data = new PBString("");
                                    }
                                    udf_det.udf_data = udf_data;
                                }
                            }
                            ((PBArray)request_details.address_det)[request_details.address_det.Extend((int)det_cnt)] = (c__address_details)PBSystemFunctions.PBClone((PBPowerObject)address_dets);
                        }
                    }
                }

                // Facilities attached to the request
                facility_cursor = new DBCursor("__DBVARPrefix_c5",
                    new string[] { "   select f.facility_id,f.facility_name,f.facility_no,f.facility_desc,f.responsible_code,c.code_desc,a.house_number,a.house_no_suffix,a.street_name,   a.type_name,a.locality_name,a.postcode,a.melway_ref,a.melway_map,a.gis_x_coord,a.gis_y_coord,   a.property_no,a.address_ctr,a.address_id    from sr_req_facilities r    inner join sr_new_facility f on r.facility_id = f.facility_id    left outer join sr_new_address a on f.address_id = a.address_id    left outer join sr_common_codes c on f.facility_type = c.code_code and c.code_type = '37'    where r.request_id = ", " " },
                    new IPBValue[] { request_id }, sqlca);
                // The query inner joins sr_req_facilities to sr_new_facility and left joins the
                // address and the common code with code_type '37', so a facility without an
                // address or type still appears with those fields null. facility_type receives the
                // code description and key_id the address id. Unlike the address section, no null
                // conversion, postcode fallback or road lookup is applied here.
                PBSQL.Open(session_handle(), facility_cursor);
                facility_cnt = (PBLong)new PBInt(0);
                while (true)
                {
                    // 19 outputs in the same order as the select list and the type array:
                    // facility_id, address_ctr and address_id are Long, the other 16 String.
                    outputs = new IPBValue[] { facility_id, facility_name, facility_no, facility_desc, responsible_code, facility_type,
                        house_number, house_suffix, street_name, street_type, locality_name, postcode, melway_ref, melway_map,
                        gis_x_coord, gis_y_coord, property_no, address_ctr, key_id };
                    fetch_next(facility_cursor, outputs,
                        new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                            PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                            PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long });
                    facility_id = (PBLong)outputs[0];
                    facility_name = (PBString)outputs[1];
                    facility_no = (PBString)outputs[2];
                    facility_desc = (PBString)outputs[3];
                    responsible_code = (PBString)outputs[4];
                    facility_type = (PBString)outputs[5];
                    house_number = (PBString)outputs[6];
                    house_suffix = (PBString)outputs[7];
                    street_name = (PBString)outputs[8];
                    street_type = (PBString)outputs[9];
                    locality_name = (PBString)outputs[10];
                    postcode = (PBString)outputs[11];
                    melway_ref = (PBString)outputs[12];
                    melway_map = (PBString)outputs[13];
                    gis_x_coord = (PBString)outputs[14];
                    gis_y_coord = (PBString)outputs[15];
                    property_no = (PBString)outputs[16];
                    address_ctr = (PBLong)outputs[17];
                    key_id = (PBLong)outputs[18];
                    if ((bool)(sqlca.SQLCode != (PBLong)new PBInt(0)))
                        break;
                    // facility_cnt counts every fetched row, since each facility is appended
                    // whether or not its officer lookup succeeds.
                    facility_cnt++;
                    facility_dets.facility_id = facility_id;
                    facility_dets.facility_name = facility_name;
                    facility_dets.facility_no = facility_no;
                    facility_dets.facility_desc = facility_desc;
                    facility_dets.facility_type = facility_type;
                    facility_dets.address_id = key_id;
                    facility_dets.house_number = house_number;
                    facility_dets.house_suffix = house_suffix;
                    facility_dets.street_name = street_name;
                    facility_dets.street_type = street_type;
                    facility_dets.locality = locality_name;
                    facility_dets.postcode = postcode;
                    facility_dets.melway_ref = melway_ref;
                    facility_dets.melway_map = melway_map;
                    facility_dets.property_no = property_no;
                    facility_dets.gis_x_coord = gis_x_coord;
                    facility_dets.gis_y_coord = gis_y_coord;
                    facility_dets.address_ctr = address_ctr;
                    facility_dets.officer_name = new PBString("");
                    if ((bool)!(PBSystemFunctions.IsNull((PBAny)responsible_code) | responsible_code == new PBString("")))
                    {
                        // facility_dets.officer_name is cleared above and assigned only on a
                        // successful lookup, so a facility without one gets an empty name.
                        officer_name = new PBString("");
                        // surname and given_names still hold values from earlier lookups when
                        // passed in; nulls are converted only after a successful select.
                        outputs = new IPBValue[] { surname, given_names };
                        // Runs on trans_obj, the second connection made above.
                        select_into(new string[] { "select surname,given_names     from sr_responsible    where responsible_code = ", " " },
                            new IPBValue[] { responsible_code }, outputs, new PBDataType[] { PBDataType.String, PBDataType.String }, trans_obj);
                        surname = (PBString)outputs[0];
                        given_names = (PBString)outputs[1];
                        // The result is read from trans_obj, the transaction the select ran on.
                        if ((bool)(trans_obj.SQLCode == (PBLong)new PBInt(0)))
                        {
                            if ((bool)PBSystemFunctions.IsNull((PBAny)surname))
                            {
                                surname = new PBString("");
                            }
                            if ((bool)PBSystemFunctions.IsNull((PBAny)given_names))
                            {
                                given_names = new PBString("");
                            }
                            officer_name = PBSystemFunctions.Trim(given_names + new PBString(" ") + surname);
                            facility_dets.officer_name = officer_name;
                        }
                    }
                    ((PBArray)request_details.facility_det)[request_details.facility_det.Extend((int)facility_cnt)] = (c__facility_details)PBSystemFunctions.PBClone((PBPowerObject)facility_dets);
                }
                PBSQL.Close(session_handle(), (DBDeclaration)facility_cursor);
            }
            // trans_obj is valid only when the data-security check passed, so it is stopped here
            // on that path and left alone otherwise.
            if ((bool)PBSystemFunctions.IsValid(trans_obj))
            {
                PBSQL.Stop(session_handle(), trans_obj);
            }
        }

        // Pos returns 0 when "database" does not occur in rtn_text, and only then is sqlca
        // stopped. rtn_text is assigned only on the login and data-security failure paths; the
        // security message does not contain the word, so sqlca is stopped there.
        pos_database = PBSystemFunctions.Pos(rtn_text, new PBString("database"));
        if ((bool)(pos_database == (PBLong)new PBInt(0)))
        {
            PBSQL.Stop(session_handle(), sqlca);
        }
        return request_details;
    }

    /// <summary>
    /// Returns the runtime handle of the current web session; every PBSQL call in this class takes
    /// it as its first argument.
    /// </summary>
    private static IntPtr session_handle()
    {
        return Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
    }

    /// <summary>
    /// Builds one DBOutputVarInfo per output slot, each constructed with false; callers pass
    /// outputs.Length so the counts match.
    /// </summary>
    private static DBOutputVarInfo[] output_vars(int count)
    {
        DBOutputVarInfo[] output_info = new DBOutputVarInfo[count];
        for (int idx = 0; idx < count; idx++)
        {
            output_info[idx] = new DBOutputVarInfo(false);
        }
        return output_info;
    }

    /// <summary>
    /// Runs a single-row select. sql_parts are SQL fragments with the inputs placed between them in
    /// order, so n inputs need n+1 fragments: the request type lookup passes three fragments around
    /// service_code and request_code, and the sr_parameters lookup passes one fragment with null
    /// inputs. Results land in outputs by position using types, and callers read the outcome from
    /// the SQLCode of the transaction passed as trans.
    /// </summary>
    private static void select_into(string[] sql_parts, IPBValue[] inputs, IPBValue[] outputs, PBDataType[] types, PBTransaction trans)
    {
        DBStatement statement = new DBStatement(new DBStatement(sql_parts, inputs), output_vars(outputs.Length));
        PBSQL.Select(session_handle(), statement, inputs, outputs, types, trans);
    }

    /// <summary>
    /// Fetches the next row of an opened cursor into outputs by position; the cursor carries its
    /// own SQL and transaction, so callers read the result from that transaction's SQLCode, which
    /// is sqlca for every cursor here.
    /// </summary>
    private static void fetch_next(DBCursor cursor, IPBValue[] outputs, PBDataType[] types)
    {
        DBStatement statement = new DBStatement(output_vars(outputs.Length), DBFetchDirection.Next);
        PBSQL.Fetch(session_handle(), (DBDeclaration)cursor, statement, types, outputs);
    }
}
