/*
 * Builds the workflow list for a service request. After a login check it settles the service,
 * request and function codes and reads each step of the matching sr_req_profile. For an existing
 * request it also overlays that step's sr_assigned_to record, then returns one c__workflow_details
 * per step, ordered by position. Data moves from a cursor into parallel 1-based arrays, then row
 * by row into the d_workflow_list datastore as display text, then out of the sorted datastore into
 * workflow_list. The private helpers wrap the runtime's embedded-SQL and datastore calls. On the
 * validated path a second transaction copied from sqlca is started before the queries and stopped
 * before returning.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_elrilin_request : PBNonVisualObject
{
    /// <summary>
    /// PowerBuilder display format applied to booked times in the action_due and action_status
    /// text: two-digit day, abbreviated month, two-digit year and a 12-hour clock with AM/PM.
    /// </summary>
    private const string WorkflowDateFormat = "dd-mmm-yy hh:mm AM/PM";

    /// <summary>
    /// Always returns a c__workflow_list; after a failed login it carries only the login status and
    /// message. A request_id above 0 makes the codes stored for that request win over service_code,
    /// request_code and function_code, and adds each step's recorded action. Otherwise the three
    /// given codes are used and only the profile is shown.
    /// </summary>
    [PBFunction("ws_get_workflow", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__workflow_list ws_get_workflow(PBString user_id, PBString password, PBString service_code, PBString request_code, PBString function_code, PBLong request_id)
    {
        PBLong ll_status = PBLong.DefaultValue;
        PBLong ll_row = PBLong.DefaultValue;
        PBLong pos_no = PBLong.DefaultValue;
        PBLong response_days = PBLong.DefaultValue;
        PBLong response_hrs = PBLong.DefaultValue;
        PBLong after_pos_no = PBLong.DefaultValue;
        PBLong ll_new_row = PBLong.DefaultValue;
        PBLong ll_find_row = PBLong.DefaultValue;
        PBLong ll_find_pos_no = PBLong.DefaultValue;
        PBLong ll_action_id = PBLong.DefaultValue;
        // Parallel arrays filled by the cursor loop: element n of each belongs to the nth stored
        // profile row, counting from 1.
        PBUnboundedLongArray ll_action_id_array = new PBUnboundedLongArray();
        PBUnboundedLongArray pos_no_array = new PBUnboundedLongArray();
        PBUnboundedLongArray response_days_array = new PBUnboundedLongArray();
        PBUnboundedLongArray response_hrs_array = new PBUnboundedLongArray();
        PBUnboundedLongArray after_pos_no_array = new PBUnboundedLongArray();
        PBString ls_message = PBString.DefaultValue;
        PBString ls_service_code = PBString.DefaultValue;
        PBString ls_request_code = PBString.DefaultValue;
        PBString ls_function_code = PBString.DefaultValue;
        PBString ls_oride_ind = PBString.DefaultValue;
        PBString ls_assign_code = PBString.DefaultValue;
        PBString ls_responsible_code = PBString.DefaultValue;
        PBString mail_notify = PBString.DefaultValue;
        PBString response_format = PBString.DefaultValue;
        PBString ls_weekend_ind = PBString.DefaultValue;
        PBString ls_after_outcome = PBString.DefaultValue;
        PBString cust_email_ind = PBString.DefaultValue;
        PBString cust_sms_ind = PBString.DefaultValue;
        PBString fasttrack = PBString.DefaultValue;
        PBString ls_finalised = PBString.DefaultValue;
        PBString ls_outcome_code = PBString.DefaultValue;
        PBUnboundedStringArray finalised_array = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_outcome_code = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_assign_code = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_responsible_code = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_mail_notify = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_response_format = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_weekend_ind = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_after_outcome = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_cust_notify = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_fasttrack = new PBUnboundedStringArray();
        PBString ls_value = PBString.DefaultValue;
        PBString ls_cust_notify = PBString.DefaultValue;
        PBString ls_after_assign_code = PBString.DefaultValue;
        PBString prompt_for_time = PBString.DefaultValue;
        PBUnboundedStringArray lsa_prompt_for_time = new PBUnboundedStringArray();
        PBString ls_assign_code_desc = PBString.DefaultValue;
        PBBoolean lb_validated = PBBoolean.DefaultValue;
        PBDateTime ldtm_booked_time = PBDateTime.DefaultValue;
        PBUnboundedDateTimeArray ldtm_booked_time_array = new PBUnboundedDateTimeArray();
        // lt_transaction is a second connection used only for the per-step sr_assigned_to lookup;
        // lds_datastore holds the formatted rows until they are sorted and copied out.
        PBTransaction lt_transaction = null;
        PBDataStore lds_datastore = null;

        IPBSession session = (IPBSession)PBSessionBase.GetCurrentSession();
        c__workflow_list workflow_list = (c__workflow_list)(object)session.CreateInstance(typeof(c__workflow_list));
        c__login_result login_result = (c__login_result)(object)session.CreateInstance(typeof(c__login_result));
        c__st_rs_code_ret lstr_code = (c__st_rs_code_ret)(object)session.CreateInstance(typeof(c__st_rs_code_ret));
        DBCursor lc_profile = null;

        // Only validated, ws_status and ws_message of the login result are used, and the status is
        // passed on only when validation fails.
        login_result = (c__login_result)(object)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
        lb_validated = login_result.validated;
        ll_status = login_result.ws_status;

        // A failed login returns with an empty workflow_dets; no transaction is started and no SQL
        // runs.
        if ((bool)(lb_validated == new PBBoolean(false)))
        {
            ls_message = login_result.ws_message;
            workflow_list.ws_status = ll_status;
            workflow_list.ws_message = ls_message;
        }
        else
        {
            // The new transaction takes every connection setting from the application's sqlca
            // before it is started; PBSQL.Stop at the end of this branch ends it.
            lt_transaction = (PBTransaction)(object)base.CreateInstance(typeof(PBTransaction));
            lt_transaction.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
            lt_transaction.Database = c__traveller.GetCurrentApplication().sqlca.Database;
            lt_transaction.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
            lt_transaction.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
            lt_transaction.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
            PBSQL.Start(CurrentRuntimeHandle(), lt_transaction, (bool)c__traveller.GetCurrentApplication().FreeDBLibraries);

            // For an existing request the codes stored on sr_requests replace the three code
            // parameters, which are then ignored.
            if ((bool)(request_id > (PBLong)new PBInt(0)))
            {
                // SQL fragments are interleaved with the host inputs, so one input (request_id)
                // sits between two fragments.
                IPBValue[] lv_request = SelectInto(
                    new string[] {
                        "select service_code,request_code,function_code     from sr_requests    where request_id = ",
                        " " },
                    HostValues(request_id),
                    HostValues(ls_service_code, ls_request_code, ls_function_code),
                    new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String },
                    c__traveller.GetCurrentApplication().sqlca);
                ls_service_code = (PBString)(object)lv_request[0];
                ls_request_code = (PBString)(object)lv_request[1];
                ls_function_code = (PBString)(object)lv_request[2];
            }
            else
            {
                ls_service_code = service_code;
                ls_request_code = request_code;
                ls_function_code = function_code;
            }

            // A null function code becomes an empty string, so the comparison below and the later
            // queries compare against a value rather than null.
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_function_code))
            {
                ls_function_code = new PBString("");
            }

            // A given function is checked against sr_request_fncts.oride_ind; "N" clears the code,
            // so the cursor and later description lookups use an empty function_code. Example:
            // function "X" with oride_ind "N" reads the profile rows where function_code is ''.
            if ((bool)(ls_function_code != new PBString("")))
            {
                IPBValue[] lv_oride = SelectInto(
                    new string[] {
                        "select oride_ind     from sr_request_fncts    where service_code = ",
                        "    and request_code = ",
                        "    and function_code = ",
                        " " },
                    HostValues(ls_service_code, ls_request_code, ls_function_code),
                    HostValues(ls_oride_ind),
                    new PBDataType[] { PBDataType.String },
                    c__traveller.GetCurrentApplication().sqlca);
                ls_oride_ind = (PBString)(object)lv_oride[0];
                if ((bool)(ls_oride_ind == new PBString("N")))
                {
                    ls_function_code = new PBString("");
                }
            }

            // ll_row counts the stored profile rows and is the index shared by every parallel
            // array.
            ll_row = (PBLong)new PBInt(0);
            // Cursor over every step of the profile for the resolved service, request and function
            // codes, run on sqlca.
            lc_profile = new DBCursor(
                "__DBVARPrefix_c2",
                new string[] {
                    "select position_no,assign_code,responsible_code,mail_notify,response_days,response_hrs,action_format,weekend_ind,after_pos_no_outcome,after_pos_no,   cust_email_ind,cust_sms_ind,fasttrack,prompt_for_time    from sr_req_profile where service_code = ",
                    " and request_code = ",
                    " and function_code = ",
                    " " },
                HostValues(ls_service_code, ls_request_code, ls_function_code),
                c__traveller.GetCurrentApplication().sqlca);
            PBSQL.Open(CurrentRuntimeHandle(), lc_profile);

            // Fetch-then-test loop: each pass fetches the next row and stores it only if
            // sqlca.SQLCode is 0, and the first non-zero code, such as end of data, ends the loop.
            // An empty profile stores nothing, leaving each array's upper bound at 0.
            do
            {
                // The host values, the type list and NewOutputVars(14) must follow the select
                // list's column order; the fourteen positions map one to one onto the assignments
                // below.
                IPBValue[] lv_profile = HostValues(pos_no, ls_assign_code, ls_responsible_code, mail_notify, response_days, response_hrs, response_format, ls_weekend_ind, ls_after_outcome, after_pos_no, cust_email_ind, cust_sms_ind, fasttrack, prompt_for_time);
                PBDataType[] lt_profile_types = new PBDataType[] {
                    PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String,
                    PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String,
                    PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String,
                    PBDataType.String, PBDataType.String };
                PBSQL.Fetch(CurrentRuntimeHandle(), (DBDeclaration)lc_profile, new DBStatement(NewOutputVars(14), DBFetchDirection.Next), lt_profile_types, lv_profile);
                pos_no = (PBLong)(object)lv_profile[0];
                ls_assign_code = (PBString)(object)lv_profile[1];
                ls_responsible_code = (PBString)(object)lv_profile[2];
                mail_notify = (PBString)(object)lv_profile[3];
                response_days = (PBLong)(object)lv_profile[4];
                response_hrs = (PBLong)(object)lv_profile[5];
                response_format = (PBString)(object)lv_profile[6];
                ls_weekend_ind = (PBString)(object)lv_profile[7];
                ls_after_outcome = (PBString)(object)lv_profile[8];
                after_pos_no = (PBLong)(object)lv_profile[9];
                cust_email_ind = (PBString)(object)lv_profile[10];
                cust_sms_ind = (PBString)(object)lv_profile[11];
                fasttrack = (PBString)(object)lv_profile[12];
                prompt_for_time = (PBString)(object)lv_profile[13];

                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                {
                    // Per-row defaults for a step with no action yet: action id 0, a null booked
                    // time, and empty finalised and outcome values. These are what get stored when
                    // request_id is 0 or below.
                    ll_action_id = (PBLong)new PBInt(0);
                    ldtm_booked_time.SetNull();
                    ls_finalised = new PBString("");
                    ls_outcome_code = new PBString("");

                    // For an existing request, the sr_assigned_to row for this request and
                    // position replaces the profile's assign code, responsible code, action
                    // format, after position and position. It also supplies the action id, booked
                    // time, finalised flag and outcome. It runs on lt_transaction rather than
                    // sqlca, so sqlca.SQLCode still holds the fetch result for the loop test.
                    if ((bool)(request_id > (PBLong)new PBInt(0)))
                    {
                        IPBValue[] lv_assigned = SelectInto(
                            new string[] {
                                "select action_id,reason_assigned,outcome_code,position_no,booked_time,action_format,responsible_code,after_pos_no,finalised_ind,outcome_code     from sr_assigned_to    where request_id = ",
                                " and position_no = ",
                                " " },
                            HostValues(request_id, pos_no),
                            HostValues(ll_action_id, ls_assign_code, ls_outcome_code, pos_no, ldtm_booked_time, response_format, ls_responsible_code, after_pos_no, ls_finalised, ls_outcome_code),
                            new PBDataType[] {
                                PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.Long,
                                PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.Long,
                                PBDataType.String, PBDataType.String },
                            lt_transaction);
                        ll_action_id = (PBLong)(object)lv_assigned[0];
                        ls_assign_code = (PBString)(object)lv_assigned[1];
                        ls_outcome_code = (PBString)(object)lv_assigned[2];
                        pos_no = (PBLong)(object)lv_assigned[3];
                        ldtm_booked_time = (PBDateTime)(object)lv_assigned[4];
                        response_format = (PBString)(object)lv_assigned[5];
                        ls_responsible_code = (PBString)(object)lv_assigned[6];
                        after_pos_no = (PBLong)(object)lv_assigned[7];
                        ls_finalised = (PBString)(object)lv_assigned[8];
                        ls_outcome_code = (PBString)(object)lv_assigned[9];
                    }

                    // Rows are stored 1-based, and StoreAt grows each array as the row number
                    // rises.
                    ll_row++;
                    StoreAt(ll_action_id_array, ll_row, ll_action_id);
                    StoreAt(ldtm_booked_time_array, ll_row, ldtm_booked_time);
                    StoreAt(finalised_array, ll_row, ls_finalised);
                    StoreAt(lsa_outcome_code, ll_row, ls_outcome_code);
                    StoreAt(pos_no_array, ll_row, pos_no);
                    StoreAt(lsa_assign_code, ll_row, ls_assign_code);
                    StoreAt(lsa_responsible_code, ll_row, ls_responsible_code);
                    StoreAt(lsa_mail_notify, ll_row, mail_notify);
                    StoreAt(response_days_array, ll_row, response_days);
                    StoreAt(response_hrs_array, ll_row, response_hrs);
                    StoreAt(lsa_response_format, ll_row, response_format);
                    StoreAt(lsa_weekend_ind, ll_row, ls_weekend_ind);
                    StoreAt(lsa_after_outcome, ll_row, ls_after_outcome);
                    StoreAt(after_pos_no_array, ll_row, after_pos_no);
                    // Either the e-mail or the SMS indicator equal to "Y" stores "Customer"; the
                    // two indicators are not kept apart after this.
                    if ((bool)(cust_email_ind == new PBString("Y") | cust_sms_ind == new PBString("Y")))
                    {
                        StoreAt(lsa_cust_notify, ll_row, new PBString("Customer"));
                    }
                    else
                    {
                        StoreAt(lsa_cust_notify, ll_row, new PBString(""));
                    }
                    StoreAt(lsa_fasttrack, ll_row, fasttrack);
                    StoreAt(lsa_prompt_for_time, ll_row, prompt_for_time);
                }
            } while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)));

            // The cursor is closed before any datastore work; the arrays now hold every stored
            // step.
            PBSQL.Close(CurrentRuntimeHandle(), (DBDeclaration)lc_profile);

            // d_workflow_list serves as an in-memory table: rows are inserted and read back, and
            // no Retrieve or Update is called on it here.
            lds_datastore = (PBDataStore)(object)base.CreateInstance(typeof(PBDataStore));
            lds_datastore.DataObject = new PBString("d_workflow_list");
            lds_datastore.SetTransObject(c__traveller.GetCurrentApplication().sqlca);

            // Each array row becomes one datastore row whose columns hold display text built in
            // this loop.
            if ((bool)(PBSystemFunctions.UpperBound((PBAny)(PBArray)pos_no_array) > (PBLong)new PBInt(0)))
            {
                for (ll_row = (PBLong)new PBInt(1); (bool)(ll_row <= PBSystemFunctions.UpperBound((PBAny)(PBArray)pos_no_array)); ll_row += (PBLong)1)
                {
                    // InsertRow(0) appends, so datastore rows follow fetch order until the sort
                    // after the loop.
                    ll_new_row = lds_datastore.InsertRow((PBLong)new PBInt(0));
                    ll_action_id = (PBLong)(object)((PBArray)ll_action_id_array)[ll_row];
                    ls_assign_code = (PBString)(object)((PBArray)lsa_assign_code)[ll_row];

                    // Reason text is the description for code number 32, keyed by service,
                    // request, function and this step's assign code. A fasttrack flag of "Y"
                    // appends "(FastTrack)" directly, with no space.
                    lstr_code.s_code_no = new PBInt(32);
                    lstr_code.s_key1 = ls_service_code;
                    lstr_code.s_key2 = ls_request_code;
                    lstr_code.s_key3 = ls_function_code;
                    lstr_code.s_key4 = ls_assign_code;
                    ls_value = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);
                    fasttrack = (PBString)(object)((PBArray)lsa_fasttrack)[ll_row];
                    if ((bool)(fasttrack == new PBString("Y")))
                    {
                        ls_value += new PBString("(FastTrack)");
                    }
                    SetWorkflowColumn(lds_datastore, "reason_assigned", ll_new_row, (PBAny)ls_value);

                    response_format = (PBString)(object)((PBArray)lsa_response_format)[ll_row];
                    // lstr_code is shared by every lookup in the loop, and only the fields set
                    // before each call change, so the other keys keep values from earlier lookups.
                    lstr_code.s_code_no = new PBInt(47);
                    lstr_code.s_key1 = response_format;
                    ls_value = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);
                    SetWorkflowColumn(lds_datastore, "action_format", ll_new_row, (PBAny)ls_value);

                    pos_no = (PBLong)(object)((PBArray)pos_no_array)[ll_row];
                    SetWorkflowColumn(lds_datastore, "position_no", ll_new_row, (PBAny)pos_no);

                    after_pos_no = (PBLong)(object)((PBArray)after_pos_no_array)[ll_row];
                    SetWorkflowColumn(lds_datastore, "after_pos_no", ll_new_row, (PBAny)after_pos_no);

                    // For action_due, a prompt_for_time of A, D or C gives a prompt label; any
                    // other value lists only positive day and hour counts. Example: 2 days and 4
                    // hours give "2 Day/s4 Hrs", while 0 and 0 give an empty string.
                    ls_value = new PBString("");
                    response_days = (PBLong)(object)((PBArray)response_days_array)[ll_row];
                    response_hrs = (PBLong)(object)((PBArray)response_hrs_array)[ll_row];
                    prompt_for_time = (PBString)(object)((PBArray)lsa_prompt_for_time)[ll_row];
                    if ((bool)(prompt_for_time == new PBString("A") | prompt_for_time == new PBString("D") | prompt_for_time == new PBString("C")))
                    {
                        if ((bool)(prompt_for_time == new PBString("A")))
                        {
                            ls_value = new PBString("Prompt Date");
                        }
                        else if ((bool)(prompt_for_time == new PBString("D")))
                        {
                            ls_value = new PBString("Prompt Duration");
                        }
                        else if ((bool)(prompt_for_time == new PBString("C")))
                        {
                            ls_value = new PBString("Prompt Date + Duration");
                        }
                    }
                    else
                    {
                        if ((bool)(response_days > (PBLong)new PBInt(0)))
                        {
                            ls_value += PBSystemFunctions.String((PBAny)response_days) + new PBString(" Day/s");
                        }
                        if ((bool)(response_hrs > (PBLong)new PBInt(0)))
                        {
                            ls_value += PBSystemFunctions.String((PBAny)response_hrs) + new PBString(" Hrs");
                        }
                    }
                    // A step with an action id above 0 gets its booked time in front and the text
                    // above in brackets, for example the formatted time followed by " (Prompt
                    // Date)".
                    if ((bool)(ll_action_id > (PBLong)new PBInt(0)))
                    {
                        ls_value = PBSystemFunctions.String((PBAny)(PBDateTime)(object)((PBArray)ldtm_booked_time_array)[ll_row], new PBString(WorkflowDateFormat)) + new PBString(" (") + ls_value + new PBString(")");
                    }
                    SetWorkflowColumn(lds_datastore, "action_due", ll_new_row, (PBAny)ls_value);

                    // action_notify joins the officer mail setting, matched case-insensitively as
                    // F, M or Y, with the customer flag. Example: "m" plus "Customer" gives
                    // "Officer (Minimal) & Customer", and an unmatched setting with no customer
                    // flag gives "None".
                    ls_value = new PBString("");
                    mail_notify = (PBString)(object)((PBArray)lsa_mail_notify)[ll_row];
                    PBString ls_mail_notify_upper = PBSystemFunctions.Upper(mail_notify);
                    if ((bool)(ls_mail_notify_upper == new PBString("F")))
                    {
                        ls_value = new PBString("Officer (Full)");
                    }
                    else if ((bool)(ls_mail_notify_upper == new PBString("M")))
                    {
                        ls_value = new PBString("Officer (Minimal)");
                    }
                    else if ((bool)(ls_mail_notify_upper == new PBString("Y")))
                    {
                        ls_value = new PBString("Officer(Summary)");
                    }
                    ls_cust_notify = (PBString)(object)((PBArray)lsa_cust_notify)[ll_row];
                    if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_cust_notify) | ls_cust_notify == new PBString("")))
                    {
                        if ((bool)(ls_value == new PBString("")))
                        {
                            ls_value = ls_cust_notify;
                        }
                        else
                        {
                            ls_value += new PBString(" & ") + ls_cust_notify;
                        }
                    }
                    if ((bool)(ls_value == new PBString("")))
                    {
                        ls_value = new PBString("None");
                    }
                    SetWorkflowColumn(lds_datastore, "action_notify", ll_new_row, (PBAny)ls_value);

                    // ls_weekend_ind, upper-cased, picks a default officer description for A, I,
                    // K, R, C or F; any other value leaves it empty.
                    ls_weekend_ind = (PBString)(object)((PBArray)lsa_weekend_ind)[ll_row];
                    ls_assign_code_desc = new PBString("");
                    PBString ls_assign_type_upper = PBSystemFunctions.Upper(ls_weekend_ind);
                    if ((bool)(ls_assign_type_upper == new PBString("A")))
                    {
                        ls_assign_code_desc = new PBString("Previous Action Officer");
                    }
                    else if ((bool)(ls_assign_type_upper == new PBString("I")))
                    {
                        ls_assign_code_desc = new PBString("Input Officer");
                    }
                    else if ((bool)(ls_assign_type_upper == new PBString("K")))
                    {
                        ls_assign_code_desc = new PBString("Adhoc Officer");
                    }
                    else if ((bool)(ls_assign_type_upper == new PBString("R")))
                    {
                        ls_assign_code_desc = new PBString("Request Officer");
                    }
                    else if ((bool)(ls_assign_type_upper == new PBString("C")))
                    {
                        ls_assign_code_desc = new PBString("Area Officer");
                    }
                    else if ((bool)(ls_assign_type_upper == new PBString("F")))
                    {
                        ls_assign_code_desc = new PBString("Facility Officer");
                    }
                    // A non-empty responsible code wins and its code number 6 description becomes
                    // action_officer. The ls_weekend_ind description is used only when the
                    // responsible code is null or empty.
                    ls_responsible_code = (PBString)(object)((PBArray)lsa_responsible_code)[ll_row];
                    if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_responsible_code) | ls_responsible_code == new PBString("")))
                    {
                        lstr_code.s_code_no = new PBInt(6);
                        lstr_code.s_key1 = ls_responsible_code;
                        ls_value = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);
                    }
                    else
                    {
                        ls_value = ls_assign_code_desc;
                    }
                    SetWorkflowColumn(lds_datastore, "action_officer", ll_new_row, (PBAny)ls_value);

                    // With an action record, the status is "(Completed) " plus the booked time
                    // when the finalised flag is "Y", otherwise "Active". The outcome text comes
                    // from code number 33. Without an action record the status is "W/Flow" and
                    // action_outcome is left unset.
                    if ((bool)(ll_action_id > (PBLong)new PBInt(0)))
                    {
                        ls_value = (PBString)(object)((PBArray)finalised_array)[ll_row];
                        if ((bool)(ls_value == new PBString("Y")))
                        {
                            SetWorkflowColumn(lds_datastore, "action_status", ll_new_row, (PBAny)(new PBString("(Completed) ") + PBSystemFunctions.String((PBAny)(PBDateTime)(object)((PBArray)ldtm_booked_time_array)[ll_row], new PBString(WorkflowDateFormat))));
                        }
                        else
                        {
                            SetWorkflowColumn(lds_datastore, "action_status", ll_new_row, (PBAny)new PBString("Active"));
                        }
                        ls_value = new PBString("");
                        ls_outcome_code = (PBString)(object)((PBArray)lsa_outcome_code)[ll_row];
                        lstr_code.s_code_no = new PBInt(33);
                        lstr_code.s_key1 = ls_service_code;
                        lstr_code.s_key2 = ls_request_code;
                        lstr_code.s_key3 = ls_function_code;
                        // s_key4 uses the assign code read for this row at the top of the loop,
                        // and s_key5 carries this row's outcome code.
                        lstr_code.s_key4 = ls_assign_code;
                        lstr_code.s_key5 = ls_outcome_code;
                        ls_value = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);
                        SetWorkflowColumn(lds_datastore, "action_outcome", ll_new_row, (PBAny)ls_value);
                    }
                    else
                    {
                        SetWorkflowColumn(lds_datastore, "action_status", ll_new_row, (PBAny)new PBString("W/Flow"));
                    }

                    // For action_trigger, a stored after outcome is described through code number
                    // 33, using the assign code of the step whose position equals after_pos_no.
                    // With no after outcome, an after_pos_no of 0 reads "On Input", above 0 reads
                    // "Completed", and anything else stays empty.
                    ls_value = new PBString("");
                    ls_after_outcome = (PBString)(object)((PBArray)lsa_after_outcome)[ll_row];
                    if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_after_outcome) | ls_after_outcome == new PBString("")))
                    {
                        lstr_code.s_code_no = new PBInt(33);
                        lstr_code.s_key1 = ls_service_code;
                        lstr_code.s_key2 = ls_request_code;
                        lstr_code.s_key3 = ls_function_code;
                        if ((bool)(PBSystemFunctions.UpperBound((PBAny)(PBArray)pos_no_array) > (PBLong)new PBInt(0)))
                        {
                            // Linear search over the stored positions in which the first match
                            // wins; with no match, ls_after_assign_code keeps its previous value.
                            for (ll_find_row = (PBLong)new PBInt(1); (bool)(ll_find_row <= PBSystemFunctions.UpperBound((PBAny)(PBArray)pos_no_array)); ll_find_row += (PBLong)1)
                            {
                                ll_find_pos_no = (PBLong)(object)((PBArray)pos_no_array)[ll_find_row];
                                if ((bool)(ll_find_pos_no == after_pos_no))
                                {
                                    ls_after_assign_code = (PBString)(object)((PBArray)lsa_assign_code)[ll_find_row];
                                    break;
                                }
                            }
                        }
                        lstr_code.s_key4 = ls_after_assign_code;
                        lstr_code.s_key5 = ls_after_outcome;
                        ls_value = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);
                    }
                    else if ((bool)(after_pos_no == (PBLong)new PBInt(0)))
                    {
                        ls_value = new PBString("On Input");
                    }
                    else if ((bool)(after_pos_no > (PBLong)new PBInt(0)))
                    {
                        ls_value = new PBString("Completed");
                    }
                    SetWorkflowColumn(lds_datastore, "action_trigger", ll_new_row, (PBAny)ls_value);
                }
            }

            // Sorting on position_no ascending puts the output in position order whatever the
            // fetch order was; with no rows, workflow_dets stays empty.
            if ((bool)(lds_datastore.RowCount() > (PBLong)new PBInt(0)))
            {
                lds_datastore.SetSort(new PBString("position_no asc"));
                lds_datastore.Sort();
                for (ll_row = (PBLong)new PBInt(1); (bool)(ll_row <= lds_datastore.RowCount()); ll_row += (PBLong)1)
                {
                    // Extend grows workflow_dets to hold ll_row elements, and its result indexes
                    // the element whose fields are set next.
                    c__workflow_details lstr_detail = (c__workflow_details)(object)((PBArray)workflow_list.workflow_dets)[workflow_list.workflow_dets.Extend((int)ll_row)];
                    lstr_detail.action_name = (PBString)GetWorkflowColumn(lds_datastore, "reason_assigned", ll_row);
                    lstr_detail.action_type = (PBString)GetWorkflowColumn(lds_datastore, "action_format", ll_row);
                    // Position numbers are numeric in the datastore and go out as strings through
                    // String().
                    lstr_detail.position_no = PBSystemFunctions.String(GetWorkflowColumn(lds_datastore, "position_no", ll_row));
                    lstr_detail.after_position_no = PBSystemFunctions.String(GetWorkflowColumn(lds_datastore, "after_pos_no", ll_row));
                    lstr_detail.due_date = (PBString)GetWorkflowColumn(lds_datastore, "action_due", ll_row);
                    lstr_detail.action_notify = (PBString)GetWorkflowColumn(lds_datastore, "action_notify", ll_row);
                    lstr_detail.officer_name = (PBString)GetWorkflowColumn(lds_datastore, "action_officer", ll_row);
                    lstr_detail.action_status = (PBString)GetWorkflowColumn(lds_datastore, "action_status", ll_row);
                    lstr_detail.action_outcome = (PBString)GetWorkflowColumn(lds_datastore, "action_outcome", ll_row);
                    lstr_detail.action_trigger = (PBString)GetWorkflowColumn(lds_datastore, "action_trigger", ll_row);
                }
            }
            // Only lt_transaction is stopped; sqlca, used by the cursor and the datastore, is left
            // as it was.
            PBSQL.Stop(CurrentRuntimeHandle(), lt_transaction);
        }
        return workflow_list;
    }

    /// <summary>
    /// Returns the current web session's runtime handle, which each PBSQL call in this class takes
    /// as its first argument.
    /// </summary>
    private static IntPtr CurrentRuntimeHandle()
    {
        return Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
    }

    /// <summary>
    /// Casts each argument to IPBValue in order. A null stays null and an argument of any other
    /// type throws InvalidCastException. Example: HostValues(a, b) gives the two-element array [a,
    /// b].
    /// </summary>
    private static IPBValue[] HostValues(params object[] values)
    {
        IPBValue[] result = new IPBValue[values.Length];
        for (int index = 0; index < values.Length; index++)
        {
            result[index] = (IPBValue)values[index];
        }
        return result;
    }

    /// <summary>
    /// Builds count output-variable descriptors, one per selected column, each constructed with
    /// false; SelectInto sizes this to its outputs array.
    /// </summary>
    private static DBOutputVarInfo[] NewOutputVars(int count)
    {
        DBOutputVarInfo[] vars = new DBOutputVarInfo[count];
        for (int index = 0; index < count; index++)
        {
            vars[index] = new DBOutputVarInfo(false);
        }
        return vars;
    }

    /// <summary>
    /// Runs a single-row SELECT built from the interleaved fragments and inputs on the given
    /// transaction. It returns the outputs array it was given, which callers then read by index.
    /// inputs is cloned for the call, and a null inputs is passed on as null.
    /// </summary>
    private static IPBValue[] SelectInto(string[] sqlParts, IPBValue[] inputs, IPBValue[] outputs, PBDataType[] outputTypes, PBTransaction transaction)
    {
        DBStatement statement = new DBStatement(new DBStatement(sqlParts, inputs), NewOutputVars(outputs.Length));
        PBSQL.Select(CurrentRuntimeHandle(), statement, (IPBValue[])inputs?.Clone(), outputs, outputTypes, transaction);
        return outputs;
    }

    /// <summary>
    /// Extends the array to cover row and stores value at the index Extend returns, so callers can
    /// store rows in increasing order without presizing.
    /// </summary>
    private static void StoreAt(PBUnboundedArray array, PBLong row, object value)
    {
        ((PBArray)array)[array.Extend((int)row)] = value;
    }

    /// <summary>
    /// Writes one cell of the named column through the datastore's Object indexer, passing the row
    /// inside a one-element array together with the fixed value 1.
    /// </summary>
    private static void SetWorkflowColumn(PBDataStore datastore, string column, PBLong row, PBAny value)
    {
        PBLong[] rows = new PBLong[] { row };
        ((PBExtObject)datastore.Object)[new PBString(column), new PBUInt((ushort)1), new PBUnboundedLongArray(rows)] = value;
    }

    /// <summary>
    /// Reads the cell that SetWorkflowColumn writes, using the same indexer with a trailing
    /// PBBoolean.True; callers cast or convert the returned PBAny.
    /// </summary>
    private static PBAny GetWorkflowColumn(PBDataStore datastore, string column, PBLong row)
    {
        PBLong[] rows = new PBLong[] { row };
        return (PBAny)((PBExtObject)datastore.Object)[new PBString(column), new PBUInt((ushort)1), new PBUnboundedLongArray(rows), PBBoolean.True];
    }
}
