/*
 * Creates the actions for a service request from its stored request profile. It resolves the
 * request's settings from several sr_ tables, collects the profile's step positions through a
 * cursor, and inserts one sr_assigned_to action for each step that starts the chain and matches
 * the request's trigger priority. For each of those actions it picks a responsible officer, works
 * out the due time, allocates an action id, sends mail and writes a notification entry. A second
 * pass then starts the timer and statistics for every action it created. The small Sql helpers
 * wrap PBSQL select, cursor and fetch calls on the application's one shared sqlca transaction, so
 * callers read sqlca.SQLCode right after each call to learn whether a row came back.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using PBDataType = Sybase.PowerBuilder.PBDataType;

public partial class c__u_rs_nvo_req_process : PBNonVisualObject
{
    /// <summary>
    /// Fetch direction placed on every fetch statement that SqlFetch builds.
    /// </summary>
    private const DBFetchDirection FETCH_NEXT = (DBFetchDirection)1;
    /// <summary>
    /// Type tags for output slots: each types array passed to SqlSelect or SqlFetch holds one tag
    /// per output, in the same order as the selected columns.
    /// </summary>
    private static readonly PBDataType PBTYPE_DATETIME = PBDataType.DateTime;
    private static readonly PBDataType PBTYPE_INT = PBDataType.Int;
    private static readonly PBDataType PBTYPE_LONG = PBDataType.Long;
    private static readonly PBDataType PBTYPE_STRING = PBDataType.String;

    /// <summary>
    /// Every PBSQL call takes the runtime handle of the current web session, looked up again on
    /// each call, so these helpers only work while a session is current.
    /// </summary>
    private static IntPtr SqlRuntime()
    {
        return Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
    }

    /// <summary>
    /// One output descriptor per output slot, so callers pass outputs.Length to keep the statement
    /// and the outputs array the same size.
    /// </summary>
    private static DBOutputVarInfo[] SqlOutputInfo(int count)
    {
        DBOutputVarInfo[] outputInfo = new DBOutputVarInfo[count];
        for (int index = 0; index < count; index++)
        {
            outputInfo[index] = new DBOutputVarInfo(false);
        }
        return outputInfo;
    }

    /// <summary>
    /// SQL text arrives as fragments with the inputs bound between them. For example, {"... where
    /// request_id = ", " "} with {id} binds one parameter after the first fragment. Results are
    /// written into the outputs array, which is why callers read back lv_out[i] instead of trusting
    /// their own variables. The statement runs on the application's sqlca, and "found", "not found"
    /// or an error shows only in sqlca.SQLCode. inputs may be null for statements that have no
    /// parameters.
    /// </summary>
    private static void SqlSelect(string[] sqlParts, IPBValue[] inputs, IPBValue[] outputs, PBDataType[] types)
    {
        DBStatement statement = new DBStatement(new DBStatement(sqlParts, inputs), SqlOutputInfo(outputs.Length));
        // Array.Clone gives the runtime its own array of input slots (a shallow copy), so the
        // caller's array is not the one bound to the statement.
        IPBValue[] boundInputs = inputs == null ? null : (IPBValue[])inputs.Clone();
        PBSQL.Select(SqlRuntime(), statement, boundInputs, outputs, types, c__traveller.GetCurrentApplication().sqlca);
    }

    /// <summary>
    /// Declares the cursor without opening it. Each call site in this class passes its own cursor
    /// name and binds inputs the same way SqlSelect does.
    /// </summary>
    private static DBCursor SqlCursor(string name, string[] sqlParts, IPBValue[] inputs)
    {
        return new DBCursor(name, sqlParts, inputs, c__traveller.GetCurrentApplication().sqlca);
    }

    private static void SqlOpen(DBCursor cursor)
    {
        // Opens a cursor that SqlCursor declared; the rows fetched afterwards come from this open.
        PBSQL.Open(SqlRuntime(), cursor);
    }

    /// <summary>
    /// Reads one row into outputs. When no row is left, or the fetch fails, the result shows as a
    /// non-zero sqlca.SQLCode, and the caller must check it to stop its loop.
    /// </summary>
    private static void SqlFetch(DBCursor cursor, IPBValue[] outputs, PBDataType[] types)
    {
        DBStatement statement = new DBStatement(SqlOutputInfo(outputs.Length), FETCH_NEXT);
        PBSQL.Fetch(SqlRuntime(), (DBDeclaration)cursor, statement, types, outputs);
    }

    private static void SqlClose(DBCursor cursor)
    {
        // Closes the cursor so that its name can be opened again by a later call, such as the
        // repeated facility lookups.
        PBSQL.Close(SqlRuntime(), (DBDeclaration)cursor);
    }

    /// <summary>
    /// Reads responsible_code from sr_parameters, using the caller's value as the output slot. The
    /// select has no where clause, so the value comes from whatever row sr_parameters returns.
    /// </summary>
    private static PBString GetDefaultOfficer(PBString officer)
    {
        IPBValue[] lv_out = new IPBValue[] { officer };
        SqlSelect(new string[] { "select responsible_code     from sr_parameters " }, null, lv_out, new PBDataType[] { PBTYPE_STRING });
        return (PBString)lv_out[0];
    }

    /// <summary>
    /// Finds the officer of the request's facility. Only the first sr_req_facilities row for the
    /// request is fetched. A positive facility id gives that facility's responsible_code from
    /// sr_new_facility, and an empty, null or missing value falls back to the default officer in
    /// sr_parameters. facilityId is passed by ref, so the caller's variable holds the fetched id
    /// afterwards.
    /// </summary>
    private static PBString GetFacilityOfficer(string cursorName, PBLong requestId, ref PBLong facilityId, PBString officer)
    {
        DBCursor lc_facil = SqlCursor(cursorName, new string[] { "select facility_id from sr_req_facilities where request_id = ", " " }, new IPBValue[] { requestId });
        // The cursor is opened, read once and closed right away. Reading a single row is all this
        // lookup needs.
        SqlOpen(lc_facil);
        IPBValue[] lv_out = new IPBValue[] { facilityId };
        SqlFetch(lc_facil, lv_out, new PBDataType[] { PBTYPE_LONG });
        facilityId = (PBLong)lv_out[0];
        SqlClose(lc_facil);
        // A null id, or an id of 0 or below, counts as "no facility" and goes to the default
        // officer in the else branch.
        if ((bool)(!PBSystemFunctions.IsNull((PBAny)facilityId) & facilityId > (PBLong)new PBInt(0)))
        {
            lv_out = new IPBValue[] { officer };
            SqlSelect(new string[] { "select responsible_code     from sr_new_facility    where facility_id = ", " " }, new IPBValue[] { facilityId }, lv_out, new PBDataType[] { PBTYPE_STRING });
            officer = (PBString)lv_out[0];
            // A facility row with a null or empty responsible_code also falls back to the
            // sr_parameters officer, so a facility with no officer set still gets one.
            if ((bool)(PBSystemFunctions.IsNull((PBAny)officer) | officer == new PBString("")))
            {
                officer = GetDefaultOfficer(officer);
            }
        }
        else
        {
            officer = GetDefaultOfficer(officer);
        }
        return officer;
    }

    /// <summary>
    /// Returns "Y" when the resolved settings mark the request as count-only, or "N" when the
    /// profile is switched off. Otherwise it returns "N" after creating the profile actions.
    /// a_params supplies the request id, the assign timestamp, the service, request and function
    /// codes, the area, the provider, the officers, the dimensions, the work-order flag, the
    /// priority and the notify sender.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("uf_req_profile", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)4)]
    public virtual PBString uf_req_profile(c__st_rs_action a_params)
    {
        PBLong ll_sqlcode = PBLong.DefaultValue;
        PBLong li_request_id = PBLong.DefaultValue;
        PBLong li_new_act_id = PBLong.DefaultValue;
        PBLong li_act_id = PBLong.DefaultValue;
        PBUnboundedLongArray lla_new_act_ids = new PBUnboundedLongArray();
        PBLong ll_new_act_id_count = PBLong.DefaultValue;
        PBLong ll_act = PBLong.DefaultValue;
        PBLong ll_row_knt = PBLong.DefaultValue;
        PBLong ll_row = PBLong.DefaultValue;
        PBLong ll_fetch_code = PBLong.DefaultValue;
        PBLong ll_facility_id = PBLong.DefaultValue;
        PBInt li_resp_days = PBInt.DefaultValue;
        PBInt li_resp_hrs = PBInt.DefaultValue;
        PBInt li_after_pos = PBInt.DefaultValue;
        PBInt li_null_int = PBInt.DefaultValue;
        PBInt li_pos = PBInt.DefaultValue;
        PBInt li_ix = PBInt.DefaultValue;
        PBUnboundedIntArray ii_row = new PBUnboundedIntArray();
        PBInt li_tot = PBInt.DefaultValue;
        PBUnboundedIntArray lia_empty = new PBUnboundedIntArray();
        PBInt li_adhoc_pos = PBInt.DefaultValue;
        PBString ls_status_name = PBString.DefaultValue;
        PBString ls_service = PBString.DefaultValue;
        PBString ls_request = PBString.DefaultValue;
        PBString ls_return = PBString.DefaultValue;
        PBString ls_count_only = PBString.DefaultValue;
        PBString ls_profile = PBString.DefaultValue;
        PBString ls_assign_code = PBString.DefaultValue;
        PBString ls_comments = PBString.DefaultValue;
        PBString ls_mail_notify = PBString.DefaultValue;
        PBString ls_priority = PBString.DefaultValue;
        PBString ls_wkend = PBString.DefaultValue;
        PBString ls_cal_code = PBString.DefaultValue;
        PBString ls_inc_sat = PBString.DefaultValue;
        PBString ls_inc_sun = PBString.DefaultValue;
        PBString ls_inc_hols = PBString.DefaultValue;
        PBString ls_action_format = PBString.DefaultValue;
        PBString ls_notify_client = PBString.DefaultValue;
        PBString ls_oride = PBString.DefaultValue;
        PBString ls_acknowledge = PBString.DefaultValue;
        PBString ls_status = PBString.DefaultValue;
        PBString ls_weekend = PBString.DefaultValue;
        PBString ls_null = PBString.DefaultValue;
        PBString ls_generate_notifs = PBString.DefaultValue;
        PBString ls_inc_shols = PBString.DefaultValue;
        PBString ls_comp_service = PBString.DefaultValue;
        PBString ls_action_txt = PBString.DefaultValue;
        PBString ls_div_code = PBString.DefaultValue;
        PBString ls_dep_code = PBString.DefaultValue;
        PBString ls_area = PBString.DefaultValue;
        PBString ls_func_null = PBString.DefaultValue;
        PBString ls_func_space = PBString.DefaultValue;
        PBString ls_officer = PBString.DefaultValue;
        PBString ls_after_officer = PBString.DefaultValue;
        PBString ls_unit_code = PBString.DefaultValue;
        PBString ls_responsible = PBString.DefaultValue;
        PBString ls_adhoc_officer = PBString.DefaultValue;
        PBString ls_comp_type = PBString.DefaultValue;
        PBString ls_provider = PBString.DefaultValue;
        PBString ls_officer_code = PBString.DefaultValue;
        PBString ls_terminate = PBString.DefaultValue;
        PBString ls_officer_id = PBString.DefaultValue;
        PBString ls_func = PBString.DefaultValue;
        PBString ls_def_priority = PBString.DefaultValue;
        PBString ls_other = PBString.DefaultValue;
        PBString ls_officer_status = PBString.DefaultValue;
        PBString ls_continue = PBString.DefaultValue;
        PBString ls_def_officer = PBString.DefaultValue;
        PBString ls_func_set = PBString.DefaultValue;
        PBString ls_req_priority = PBString.DefaultValue;
        PBString ls_comp_status = PBString.DefaultValue;
        PBString ls_service_ind = PBString.DefaultValue;
        PBString ls_req_officer = PBString.DefaultValue;
        PBString ls_received_by = PBString.DefaultValue;
        PBString ls_finalised = PBString.DefaultValue;
        PBString ls_change_booked = PBString.DefaultValue;
        PBString ls_change_acct = PBString.DefaultValue;
        PBString ls_change_officer = PBString.DefaultValue;
        PBString ls_change_priority = PBString.DefaultValue;
        PBString ls_skip_time = PBString.DefaultValue;
        PBString ls_included = PBString.DefaultValue;
        PBString ls_fnct_oride = PBString.DefaultValue;
        PBString ls_finalised_ind = PBString.DefaultValue;
        PBString ls_officer_desc = PBString.DefaultValue;
        PBString ls_message = PBString.DefaultValue;
        PBString ls_trigger = PBString.DefaultValue;
        PBString ls_area_officer = PBString.DefaultValue;
        PBString ls_fnct_mail = PBString.DefaultValue;
        PBString ls_count_ind = PBString.DefaultValue;
        PBString ls_actn_del = PBString.DefaultValue;
        PBString ls_function = PBString.DefaultValue;
        PBString ls_req_mail_notify = PBString.DefaultValue;
        PBString ls_notify_oth_off = PBString.DefaultValue;
        PBString ls_notify_oth_sys = PBString.DefaultValue;
        PBString ls_sender_id = PBString.DefaultValue;
        // The decimal locals are created with a scale of 2. The two frequencies are later filled
        // from length and width, or set to zero.
        PBDecimal ldec_assign_freq = new PBDecimal((System.Decimal)(0), (System.Int16)(2));
        PBDecimal ldec_comp_freq = new PBDecimal((System.Decimal)(0), (System.Int16)(2));
        PBDecimal ldec_length = new PBDecimal((System.Decimal)(0), (System.Int16)(2));
        PBDecimal ldec_width = new PBDecimal((System.Decimal)(0), (System.Int16)(2));
        PBDecimal ldec_act_time = new PBDecimal((System.Decimal)(0), (System.Int16)(2));
        PBDateTime ldt_assign_date = PBDateTime.DefaultValue;
        PBDateTime ldt_assign_time = PBDateTime.DefaultValue;
        PBDateTime ldt_null = PBDateTime.DefaultValue;
        PBDateTime ldt_respond_date = PBDateTime.DefaultValue;
        PBDateTime ldt_book_dt = PBDateTime.DefaultValue;
        PBDateTime ldt_timestamp = PBDateTime.DefaultValue;
        PBDateTime ldt_booked_date = PBDateTime.DefaultValue;
        PBDateTime ldt_booked_time = PBDateTime.DefaultValue;
        PBDate ld_business_date = PBDate.DefaultValue;
        PBBoolean lb_wo_reqd = PBBoolean.DefaultValue;
        PBBoolean lb_notify = PBBoolean.DefaultValue;
        PBInt li_area_days = PBInt.DefaultValue;
        PBInt li_area_hrs = PBInt.DefaultValue;
        PBString ls_area_sat = PBString.DefaultValue;
        PBString ls_area_sun = PBString.DefaultValue;
        PBString ls_area_hols = PBString.DefaultValue;
        PBString ls_area_shols = PBString.DefaultValue;
        PBString ls_area_cal = PBString.DefaultValue;
        PBString ls_area_weekend = PBString.DefaultValue;
        PBString ls_notify_from = PBString.DefaultValue;
        // These structures are created once through the session and reused for every step. Their
        // fields are overwritten before each mail, code lookup or notification call.
        c__st_rs_req_mail lstr_req_mail = (c__st_rs_req_mail)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_mail));
        c__st_rs_code_ret lstr_code = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
        c__st_rs_notify_ret lstr_message = (c__st_rs_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_notify_ret));
        c__st_rs_book_dt lstr_book = (c__st_rs_book_dt)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_book_dt));
        IPBValue[] lv_out;
        li_request_id = a_params.s_request_id;
        ldt_assign_date = a_params.s_assign_date;
        ldt_assign_time = a_params.s_assign_time;
        // The assign time is copied twice: ldt_timestamp is the start point for each step's
        // due-time calculation and is also the assign datetime placed on the time-prompt
        // structure.
        ldt_timestamp = a_params.s_assign_time;
        ls_service = a_params.s_service_code;
        ls_request = a_params.s_request_code;
        ls_area = a_params.s_area;
        ls_provider = a_params.s_provider;
        // The caller's officer serves both as the starting officer code and as the last fallback
        // when a step names no responsible officer.
        ls_officer_code = a_params.s_officer;
        ls_officer = a_params.s_officer;
        ls_adhoc_officer = a_params.s_alt_officer;
        ls_func = a_params.s_function;
        ldec_length.AssignFrom(a_params.s_length);
        ldec_width.AssignFrom(a_params.s_width);
        lb_wo_reqd = a_params.s_workorder;
        ls_req_priority = a_params.s_priority;
        ls_notify_from = a_params.s_notify_from;
        // ls_null and ldt_null are real nulls passed into the action insert. li_null_int, despite
        // its name, is 0.
        ls_null.SetNull();
        ldt_null.SetNull();
        li_null_int = new PBInt(0);
        ldec_act_time.AssignFrom(new PBDecimal(0));
        // "N" is reused for several flag arguments of the action insert. ls_status and
        // ls_comp_status give every new action the OPEN status and the NORESPONSE completion code.
        ls_generate_notifs = new PBString("N");
        ls_wkend = new PBString("Y");
        ls_status = new PBString("OPEN");
        ls_comp_status = new PBString("NORESPONSE");
        ls_finalised_ind = new PBString("COMPLETED");
        // The request's own officer, its received_by officer and its booked date and time are read
        // once here. The officer modes "R" and "I" and the count_ind booking rule use them later
        // for every step.
        lv_out = new IPBValue[] { ls_req_officer, ls_received_by, ldt_booked_date, ldt_booked_time };
        SqlSelect(new string[] { "select responsible_code,received_by,booked_date,booked_time     from sr_requests    where request_id = ", " " },
            new IPBValue[] { li_request_id }, lv_out,
            new PBDataType[] { PBTYPE_STRING, PBTYPE_STRING, PBTYPE_DATETIME, PBTYPE_DATETIME });
        ls_req_officer = (PBString)lv_out[0];
        ls_received_by = (PBString)lv_out[1];
        ldt_booked_date = (PBDateTime)lv_out[2];
        ldt_booked_time = (PBDateTime)lv_out[3];
        lv_out = new IPBValue[] { ls_status_name };
        // Checks that the OPEN status type exists. Any non-zero SQLCode (not found or an error)
        // makes the code insert it as "Open" with finalised flag "N".
        SqlSelect(new string[] { "select status_name     from sr_status_types    where status_code = ", " " },
            new IPBValue[] { ls_status }, lv_out, new PBDataType[] { PBTYPE_STRING });
        ls_status_name = (PBString)lv_out[0];
        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)(new PBInt(0))))
        {
            uf_ins_sr_status_types(ls_status, new PBString("Open"), new PBString("N"));
        }
        lv_out = new IPBValue[] { ls_status_name };
        // The same check for COMPLETED, which is inserted with finalised flag "Y" when the select
        // does not succeed.
        SqlSelect(new string[] { "select status_name     from sr_status_types    where status_code = ", " " },
            new IPBValue[] { ls_finalised_ind }, lv_out, new PBDataType[] { PBTYPE_STRING });
        ls_status_name = (PBString)lv_out[0];
        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)(new PBInt(0))))
        {
            uf_ins_sr_status_types(ls_finalised_ind, new PBString("Completed"), new PBString("Y"));
        }
        // A null, empty or single-space function means no function. The override flag is then "N",
        // and the mail setting comes from sr_request_types.
        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_func) | ls_func == new PBString("") | ls_func == new PBString(" ")))
        {
            ls_oride = new PBString("N");
            lv_out = new IPBValue[] { ls_req_mail_notify };
            SqlSelect(new string[] { "select mail_notify     from sr_request_types    where service_code = ", "    and request_code = ", " " },
                new IPBValue[] { ls_service, ls_request }, lv_out, new PBDataType[] { PBTYPE_STRING });
            ls_req_mail_notify = (PBString)lv_out[0];
        }
        else
        {
            // With a function, the override flag and mail setting come from sr_request_fncts. A
            // missing row or an empty flag ends up as "N", the same as having no function.
            ls_oride = new PBString("");
            lv_out = new IPBValue[] { ls_oride, ls_fnct_mail };
            SqlSelect(new string[] { "select oride_ind,mail_notify     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " },
                new IPBValue[] { ls_service, ls_request, ls_func }, lv_out, new PBDataType[] { PBTYPE_STRING, PBTYPE_STRING });
            ls_oride = (PBString)lv_out[0];
            ls_fnct_mail = (PBString)lv_out[1];
            if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_oride) | ls_oride == new PBString("")))
            {
                ls_oride = new PBString("N");
            }
        }
        // lb_notify records whether the function overrides the request type. It later chooses
        // between the real function code and "*ALL*" or a blank for the area and completion-code
        // lookups.
        if ((bool)(ls_oride == new PBString("N")))
        {
            lb_notify = new PBBoolean(false);
        }
        else
        {
            lb_notify = new PBBoolean(true);
            ls_req_mail_notify = ls_fnct_mail;
        }
        DBCursor lc_step_update = SqlCursor("__DBVARPrefix_c1",
            new string[] { "   Select finalised_ind    from sr_actn_comp_code a,sr_status_types b    where a.service_code = ", "    and a.request_code = ", "    and a.status_code = b.status_code " },
            new IPBValue[] { ls_service, ls_request });
        SqlOpen(lc_step_update);
        do
        {
            lv_out = new IPBValue[] { ls_finalised };
            SqlFetch(lc_step_update, lv_out, new PBDataType[] { PBTYPE_STRING });
            ls_finalised = (PBString)lv_out[0];
            ll_fetch_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if ((bool)(ll_fetch_code == (PBLong)(new PBInt(0)) & ls_finalised == new PBString("Y")))
            {
                SqlClose(lc_step_update);
                break;
            }
        } while ((bool)!(ll_fetch_code != (PBLong)(new PBInt(0))));
        SqlClose(lc_step_update);
        // The system-wide default officer and default priority. The default priority fills any
        // step that has no priority of its own.
        lv_out = new IPBValue[] { ls_def_officer, ls_def_priority };
        SqlSelect(new string[] { "select responsible_code,priority_code     from sr_parameters " }, null, lv_out, new PBDataType[] { PBTYPE_STRING, PBTYPE_STRING });
        ls_def_officer = (PBString)lv_out[0];
        ls_def_priority = (PBString)lv_out[1];
        // sr_service_area keys use "*ALL*" in place of a missing request code. The same applies to
        // the function whenever no function was given or the function does not override.
        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_request) | ls_request == new PBString("")))
        {
            ls_actn_del = new PBString("*ALL*");
        }
        else
        {
            ls_actn_del = ls_request;
        }
        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_func) | ls_func == new PBString("") | lb_notify == new PBBoolean(false)))
        {
            ls_function = new PBString("*ALL*");
        }
        else
        {
            ls_function = ls_func;
        }
        lv_out = new IPBValue[] { ls_area_officer };
        // Looks up the area officer for this service, request, function, area and provider.
        // Officer mode "C" and system-notify mode "C" only use it when it is not empty.
        SqlSelect(new string[] { "select action_officer     from sr_service_area    where service_code = ", "    and request_code = ", "    and function_code = ", "    and area_code = ", "    and provider_no = ", " " },
            new IPBValue[] { ls_service, ls_actn_del, ls_function, ls_area, ls_provider }, lv_out, new PBDataType[] { PBTYPE_STRING });
        ls_area_officer = (PBString)lv_out[0];
        // A missing row, an error or a null officer all become "". The "C" modes test for that
        // empty string.
        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)(new PBInt(0)) | PBSystemFunctions.IsNull((PBAny)ls_area_officer)))
        {
            ls_area_officer = new PBString("");
        }
        // ls_unit_code stays "" in this method. ls_included turns "Y" only when a function row
        // with override "Y" supplies the settings.
        ls_unit_code = new PBString("");
        ls_included = new PBString("N");
        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_func) | ls_func == new PBString("") | ls_func == new PBString(" ")))
        {
            ls_fnct_oride = new PBString("N");
        }
        else
        {
            // Loads the function-level settings. Its 19 outputs include oride_ind, which the
            // request-type select below does not read back.
            lv_out = new IPBValue[] { ls_count_only, ls_profile, ls_responsible, ls_mail_notify, ls_priority, li_resp_days, li_resp_hrs, ls_inc_sat, ls_inc_sun, ls_inc_hols, ls_action_format, ls_notify_client, ls_acknowledge, ls_weekend, ls_inc_shols, ls_service_ind, ls_cal_code, ls_fnct_oride, ls_count_ind };
            SqlSelect(new string[] { "select count_only,profile_ind,responsible_code,mail_notify,priority_code,   normal_response,normal_hours,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,weekend_ind,include_shols,   service_ind,cal_code,oride_ind,count_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " },
                new IPBValue[] { ls_service, ls_request, ls_func }, lv_out,
                new PBDataType[] { PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_INT, PBTYPE_INT, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING });
            ls_count_only = (PBString)lv_out[0];
            ls_profile = (PBString)lv_out[1];
            ls_responsible = (PBString)lv_out[2];
            ls_mail_notify = (PBString)lv_out[3];
            ls_priority = (PBString)lv_out[4];
            li_resp_days = (PBInt)lv_out[5];
            li_resp_hrs = (PBInt)lv_out[6];
            ls_inc_sat = (PBString)lv_out[7];
            ls_inc_sun = (PBString)lv_out[8];
            ls_inc_hols = (PBString)lv_out[9];
            ls_action_format = (PBString)lv_out[10];
            ls_notify_client = (PBString)lv_out[11];
            ls_acknowledge = (PBString)lv_out[12];
            ls_weekend = (PBString)lv_out[13];
            ls_inc_shols = (PBString)lv_out[14];
            ls_service_ind = (PBString)lv_out[15];
            ls_cal_code = (PBString)lv_out[16];
            ls_fnct_oride = (PBString)lv_out[17];
            ls_count_ind = (PBString)lv_out[18];
            // Only a row that was actually found can set ls_included. A missing function row
            // leaves it "N", so the request-type settings are loaded instead.
            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0))))
            {
                if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_fnct_oride) | ls_fnct_oride == new PBString("")))
                {
                    ls_fnct_oride = new PBString("N");
                }
                if ((bool)(ls_fnct_oride == new PBString("Y")))
                {
                    ls_included = new PBString("Y");
                }
            }
        }
        // When the function does not override, the request-type row replaces every setting read
        // above except the override flag. For example, a function row with oride_ind "N" still has
        // its count_only and profile_ind overwritten here.
        if ((bool)(ls_included == new PBString("N")))
        {
            lv_out = new IPBValue[] { ls_count_only, ls_profile, ls_responsible, ls_mail_notify, ls_priority, li_resp_days, li_resp_hrs, ls_inc_sat, ls_inc_sun, ls_inc_hols, ls_action_format, ls_notify_client, ls_acknowledge, ls_weekend, ls_inc_shols, ls_service_ind, ls_cal_code, ls_count_ind };
            SqlSelect(new string[] { "select count_only,profile_ind,responsible_code,mail_notify,priority_code,   normal_response,normal_hours,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,weekend_ind,include_shols,   service_ind,cal_code,count_ind     from sr_request_types    where service_code = ", "    and request_code = ", " " },
                new IPBValue[] { ls_service, ls_request }, lv_out,
                new PBDataType[] { PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_INT, PBTYPE_INT, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING });
            ls_count_only = (PBString)lv_out[0];
            ls_profile = (PBString)lv_out[1];
            ls_responsible = (PBString)lv_out[2];
            ls_mail_notify = (PBString)lv_out[3];
            ls_priority = (PBString)lv_out[4];
            li_resp_days = (PBInt)lv_out[5];
            li_resp_hrs = (PBInt)lv_out[6];
            ls_inc_sat = (PBString)lv_out[7];
            ls_inc_sun = (PBString)lv_out[8];
            ls_inc_hols = (PBString)lv_out[9];
            ls_action_format = (PBString)lv_out[10];
            ls_notify_client = (PBString)lv_out[11];
            ls_acknowledge = (PBString)lv_out[12];
            ls_weekend = (PBString)lv_out[13];
            ls_inc_shols = (PBString)lv_out[14];
            ls_service_ind = (PBString)lv_out[15];
            ls_cal_code = (PBString)lv_out[16];
            ls_count_ind = (PBString)lv_out[17];
        }
        // Count-only request types create no actions and return "Y" before any profile work
        // starts.
        if ((bool)(ls_count_only == new PBString("Y")))
        {
            ls_return = new PBString("Y");
            return ls_return;
        }
        // profile_ind "N" means the profile is not applied, and "N" is returned at once.
        if ((bool)(ls_profile == new PBString("N")))
        {
            ls_return = new PBString("N");
            return ls_return;
        }
        // Resets the list of created action ids and the position list (by assigning an empty
        // array) before they are filled.
        ll_new_act_id_count = (PBLong)(new PBInt(0));
        ((PBArray)ii_row).AssignFrom((PBArray)lia_empty);
        // A null or single-space function is normalised to "", so later tests only need to compare
        // with "".
        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_func) | ls_func == new PBString(" ")))
        {
            ls_func = new PBString("");
        }
        if ((bool)(ls_func == new PBString("")))
        {
            ls_func_set = ls_func;
        }
        else
        {
            // Counts the non-fasttrack profile rows for this function. ls_func_set keeps the
            // function only if such rows exist and the function overrides; otherwise the profile
            // stored without a function is used.
            ll_row = (PBLong)(new PBInt(0));
            lv_out = new IPBValue[] { ll_row };
            SqlSelect(new string[] { "select count (*)    from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and (fasttrack <> 'Y' or fasttrack is null or fasttrack = '' or fasttrack = ' ')" },
                new IPBValue[] { ls_service, ls_request, ls_func }, lv_out, new PBDataType[] { PBTYPE_LONG });
            ll_row = (PBLong)lv_out[0];
            ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // A function with override "N" is treated as having no rows of its own, whatever the
            // count returned.
            if ((bool)(ls_fnct_oride == new PBString("N")))
            {
                ll_row = (PBLong)(new PBInt(0));
            }
            if ((bool)(ll_row == (PBLong)(new PBInt(0))))
            {
                ls_func_set = new PBString("");
            }
            else
            {
                ls_func_set = ls_func;
            }
        }
        // Counts the first-step rows (after_pos_no = 0) whose trigger_priority equals the request
        // priority. With no function set, the rows stored with an empty, blank or null function
        // are counted.
        ll_row_knt = (PBLong)(new PBInt(0));
        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_func_set) | ls_func_set == new PBString("") | ls_func_set == new PBString(" ")))
        {
            ls_func_null = new PBString("");
            ls_func_space = new PBString(" ");
            lv_out = new IPBValue[] { ll_row_knt };
            SqlSelect(new string[] { "select Count (*)    from sr_req_profile    where service_code = ", "    and request_code = ", "    and (function_code = ", " or function_code = ", " or function_code is null)   and after_pos_no = 0    and trigger_priority = ", "    and (fasttrack <> 'Y' or fasttrack is null or fasttrack = '' or fasttrack = ' ')" },
                new IPBValue[] { ls_service, ls_request, ls_func_null, ls_func_space, ls_req_priority }, lv_out, new PBDataType[] { PBTYPE_LONG });
            ll_row_knt = (PBLong)lv_out[0];
        }
        else
        {
            lv_out = new IPBValue[] { ll_row_knt };
            SqlSelect(new string[] { "select Count (*)    from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and after_pos_no = 0    and trigger_priority = ", "    and (fasttrack <> 'Y' or fasttrack is null or fasttrack = '' or fasttrack = ' ')" },
                new IPBValue[] { ls_service, ls_request, ls_func_set, ls_req_priority }, lv_out, new PBDataType[] { PBTYPE_LONG });
            ll_row_knt = (PBLong)lv_out[0];
        }
        // When no first step is triggered by the request's priority, the priority is cleared.
        // Steps are then matched on an empty trigger instead. For example, a request priority with
        // no trigger rows makes only steps whose trigger is null or empty start.
        if ((bool)(ll_row_knt == (PBLong)(new PBInt(0))))
        {
            ls_req_priority = new PBString("");
        }
        // Chooses the cursor over profile positions in ascending position_no, with the same
        // function filter as the counts above. Each branch uses its own cursor name.
        DBCursor lc_pos;
        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_func_set) | ls_func_set == new PBString("") | ls_func_set == new PBString(" ")))
        {
            ls_func_null = new PBString("");
            ls_func_space = new PBString(" ");
            lc_pos = SqlCursor("__DBVARPrefix_cv",
                new string[] { "   select position_no    from sr_req_profile    where service_code = ", "    and request_code = ", "    and (function_code = ", " or function_code = ", " or function_code is null)   and (fasttrack <> 'Y' or fasttrack is null or fasttrack = '' or fasttrack = ' ')   order by service_code,request_code,function_code,position_no asc " },
                new IPBValue[] { ls_service, ls_request, ls_func_null, ls_func_space });
        }
        else
        {
            lc_pos = SqlCursor("__DBVARPrefix_cx",
                new string[] { "   select position_no    from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and (fasttrack <> 'Y' or fasttrack is null or fasttrack = '' or fasttrack = ' ')   order by service_code,request_code,function_code,position_no asc " },
                new IPBValue[] { ls_service, ls_request, ls_func_set });
        }
        SqlOpen(lc_pos);
        if ((bool)(ls_profile == new PBString("N")))
        {
            ll_sqlcode = (PBLong)(new PBInt(1));
        }
        else
        {
            ll_sqlcode = (PBLong)(new PBInt(0));
        }
        // li_tot counts the positions stored in ii_row, which is filled from index 1 upward.
        li_tot = new PBInt(0);
        while ((bool)(ll_sqlcode == (PBLong)(new PBInt(0))))
        {
            lv_out = new IPBValue[] { li_pos };
            SqlFetch(lc_pos, lv_out, new PBDataType[] { PBTYPE_INT });
            li_pos = (PBInt)lv_out[0];
            ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // A non-zero SQLCode (no more rows, or an error) ends collection; the positions read
            // so far are kept.
            if ((bool)(ll_sqlcode != (PBLong)(new PBInt(0))))
            {
                break;
            }
            li_tot = (PBInt)((PBLong)li_tot + (PBLong)(new PBInt(1)));
            // A null position_no is stored as 0, so the per-step select later looks for
            // position_no = 0.
            if ((bool)PBSystemFunctions.IsNull((PBAny)li_pos))
            {
                li_pos = new PBInt(0);
            }
            ((PBArray)ii_row)[((PBUnboundedArray)ii_row).Extend((int)(PBLong)li_tot)] = li_pos;
        }
        // Positions are all read before any step is processed, so the cursor is closed before the
        // per-step selects and inserts run on the same transaction.
        SqlClose(lc_pos);
        // Shared column list for the per-step select. The where-clause fragments are appended per
        // branch below, and the column order must match lv_out and the types array.
        string ls_profile_select = "select position_no,assign_code,responsible_code,comments,mail_notify,priority_code,   response_days,response_hrs,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,comments,weekend_ind,   after_pos_no,include_shols,cal_code,   change_booked_date,change_action_reqd,change_action_officer,change_priority,   skip_time_taken,trigger_priority,prompt_for_time,notify_oth_officer,notify_oth_sys     from sr_req_profile    where service_code = ";
        li_ix = new PBInt(0);
        ls_continue = new PBString("Y");
        // Walks ii_row from index 1 to li_tot. For example, with positions {10, 20, 30}, li_ix
        // takes 1, 2 and 3, and the loop stops when it reaches 4.
        while ((bool)(ls_continue == new PBString("Y")))
        {
            li_ix = (PBInt)((PBLong)li_ix + (PBLong)(new PBInt(1)));
            if ((bool)((PBLong)li_ix > (PBLong)li_tot))
            {
                ls_continue = new PBString("N");
                break;
            }
            // The position read here selects one profile row. That row's own position_no then
            // overwrites li_pos.
            li_pos = (PBInt)((PBArray)ii_row)[(PBLong)li_ix];
            string[] ls_profile_sql;
            IPBValue[] lv_keys;
            // The row is found with the same function filter that was used to collect the
            // positions, so each collected position maps back to its own row.
            if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_func_set) | ls_func_set == new PBString("") | ls_func_set == new PBString(" ")))
            {
                ls_func_null = new PBString("");
                ls_func_space = new PBString(" ");
                ls_profile_sql = new string[] { ls_profile_select, "    and request_code = ", "    and (function_code = ", " or function_code = ", " or function_code is null)   and position_no = ", "    and (fasttrack <> 'Y' or fasttrack is null or fasttrack = '' or fasttrack = ' ')" };
                lv_keys = new IPBValue[] { ls_service, ls_request, ls_func_null, ls_func_space, li_pos };
            }
            else
            {
                ls_profile_sql = new string[] { ls_profile_select, "    and request_code = ", "    and function_code = ", "    and position_no = ", "    and (fasttrack <> 'Y' or fasttrack is null or fasttrack = '' or fasttrack = ' ')" };
                lv_keys = new IPBValue[] { ls_service, ls_request, ls_func_set, li_pos };
            }
            // istr_prompt_for_time is a class-level field, not a local. Each step's select
            // overwrites it, and it stays on the instance after this method returns.
            lv_out = new IPBValue[] { li_pos, ls_assign_code, ls_responsible, ls_comments, ls_mail_notify, ls_priority, li_resp_days, li_resp_hrs, ls_inc_sat, ls_inc_sun, ls_inc_hols, ls_action_format, ls_notify_client, ls_acknowledge, ls_comments, ls_weekend, li_after_pos, ls_inc_shols, ls_cal_code, ls_change_booked, ls_change_acct, ls_change_officer, ls_change_priority, ls_skip_time, ls_trigger, istr_prompt_for_time, ls_notify_oth_off, ls_notify_oth_sys };
            SqlSelect(ls_profile_sql, lv_keys, lv_out,
                new PBDataType[] { PBTYPE_INT, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_INT, PBTYPE_INT, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_INT, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING });
            li_pos = (PBInt)lv_out[0];
            ls_assign_code = (PBString)lv_out[1];
            ls_responsible = (PBString)lv_out[2];
            ls_comments = (PBString)lv_out[3];
            ls_mail_notify = (PBString)lv_out[4];
            ls_priority = (PBString)lv_out[5];
            li_resp_days = (PBInt)lv_out[6];
            li_resp_hrs = (PBInt)lv_out[7];
            ls_inc_sat = (PBString)lv_out[8];
            ls_inc_sun = (PBString)lv_out[9];
            ls_inc_hols = (PBString)lv_out[10];
            ls_action_format = (PBString)lv_out[11];
            ls_notify_client = (PBString)lv_out[12];
            ls_acknowledge = (PBString)lv_out[13];
            ls_comments = (PBString)lv_out[14];
            ls_weekend = (PBString)lv_out[15];
            li_after_pos = (PBInt)lv_out[16];
            ls_inc_shols = (PBString)lv_out[17];
            ls_cal_code = (PBString)lv_out[18];
            ls_change_booked = (PBString)lv_out[19];
            ls_change_acct = (PBString)lv_out[20];
            ls_change_officer = (PBString)lv_out[21];
            ls_change_priority = (PBString)lv_out[22];
            ls_skip_time = (PBString)lv_out[23];
            ls_trigger = (PBString)lv_out[24];
            istr_prompt_for_time = (PBString)lv_out[25];
            ls_notify_oth_off = (PBString)lv_out[26];
            ls_notify_oth_sys = (PBString)lv_out[27];
            ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // A failed or empty step select stops the whole walk. Later positions are not
            // processed, but actions already created still get timers in the final pass.
            if ((bool)(ll_sqlcode != (PBLong)(new PBInt(0))))
            {
                break;
            }
            // A null trigger becomes "", so it can equal a request priority that was cleared
            // above.
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_trigger))
            {
                ls_trigger = new PBString("");
            }
            // An empty action format defaults to "D". Only "F" (frequencies), "W" and "B" (work
            // orders) change behaviour later.
            if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_action_format) | ls_action_format == new PBString("")))
            {
                ls_action_format = new PBString("D");
            }
            // Code table 32, keyed by service, request, function set and assign code, gives the
            // action text used in mail bodies and reasons.
            lstr_code.s_code_no = new PBInt(32);
            lstr_code.s_key1 = ls_service;
            lstr_code.s_key2 = ls_request;
            lstr_code.s_key3 = ls_func_set;
            lstr_code.s_key4 = ls_assign_code;
            ls_action_txt = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);
            // Only steps that start the chain (after_pos_no null or 0) and whose trigger equals
            // the request priority create an action now. Other positions are read but create
            // nothing in this method.
            if ((bool)((PBSystemFunctions.IsNull((PBAny)li_after_pos) | li_after_pos == new PBInt(0)) & ls_trigger == ls_req_priority))
            {
                // weekend_ind on a step selects where the officer comes from: "I" is received_by,
                // "R" is the request's officer, "C" is the area officer when one exists, and "F"
                // is the facility officer. Any other value keeps the step's responsible_code.
                if ((bool)(ls_weekend == new PBString("I")))
                {
                    ls_responsible = ls_received_by;
                }
                if ((bool)(ls_weekend == new PBString("R")))
                {
                    ls_responsible = ls_req_officer;
                }
                if ((bool)(ls_weekend == new PBString("C") & ls_area_officer != new PBString("")))
                {
                    ls_responsible = ls_area_officer;
                }
                if ((bool)(ls_weekend == new PBString("F")))
                {
                    // The facility lookup may replace ls_responsible with the facility or default
                    // officer. ll_facility_id keeps the fetched id across steps.
                    ls_responsible = GetFacilityOfficer("__DBVARPrefix_c2", li_request_id, ref ll_facility_id, ls_responsible);
                }
                // A non-empty alternate officer from the caller takes over the first listed
                // position, ahead of every weekend_ind mode. Only when that does not apply can
                // mode "K" pick an ad hoc officer.
                if ((bool)(li_ix == new PBInt(1) & ls_adhoc_officer != new PBString("")))
                {
                    ls_responsible = ls_adhoc_officer;
                }
                else if ((bool)(ls_weekend == new PBString("K")))
                {
                    // Mode "K" scans the class-level ii_adhoc_pos for this step's position and
                    // takes the officer at the same index in istr_adhoc_officer. For example,
                    // positions {3, 5} with officers {"X", "Y"} give "Y" at position 5. With no
                    // match, the responsible officer is left unchanged.
                    li_adhoc_pos = new PBInt(1);
                    for (; (bool)(li_adhoc_pos <= (PBInt)PBSystemFunctions.UpperBound((PBAny)(PBArray)ii_adhoc_pos)); li_adhoc_pos += new PBInt(1))
                    {
                        if ((bool)((PBInt)((PBArray)ii_adhoc_pos)[(PBLong)li_adhoc_pos] == li_pos))
                        {
                            ls_responsible = (PBString)((PBArray)istr_adhoc_officer)[(PBLong)li_adhoc_pos];
                            break;
                        }
                    }
                }
                // A blank responsible officer falls back to the unit code, then to the area
                // officer if an after-officer is set, and otherwise to the caller's officer. With
                // the unit code and after-officer still empty here, the caller's s_officer is
                // used.
                if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_responsible) | ls_responsible == new PBString("") | ls_responsible == new PBString(" ")))
                {
                    if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_unit_code) | ls_unit_code == new PBString("") | ls_unit_code == new PBString(" ")))
                    {
                        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_after_officer) | ls_after_officer == new PBString("") | ls_after_officer == new PBString(" ")))
                        {
                            ls_officer_id = ls_officer;
                        }
                        else
                        {
                            ls_officer_id = ls_area_officer;
                        }
                    }
                    else
                    {
                        ls_officer_id = ls_unit_code;
                    }
                }
                else
                {
                    ls_officer_id = ls_responsible;
                }
                // The chosen id is passed through f_rs_chk_officer, and its result is the officer
                // code stored on the action and used in every mail for this step.
                ls_officer_code = c__f_rs_chk_officer.f_rs_chk_officer(ls_officer_id);
                // Reads the officer's division and department codes, which are written onto the
                // new action row.
                lv_out = new IPBValue[] { ls_terminate, ls_other, ls_officer_status, ls_div_code, ls_dep_code };
                SqlSelect(new string[] { "select terminate_ind,other_officer,status_ind,div_code,dep_code     from sr_responsible    where responsible_code = ", " " },
                    new IPBValue[] { ls_officer_code }, lv_out,
                    new PBDataType[] { PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING });
                ls_terminate = (PBString)lv_out[0];
                ls_other = (PBString)lv_out[1];
                ls_officer_status = (PBString)lv_out[2];
                ls_div_code = (PBString)lv_out[3];
                ls_dep_code = (PBString)lv_out[4];
                ll_row_knt = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                // For mode "C", area-specific timing from sr_service_area replaces the step's
                // response days, hours, calendar and weekend flags. This happens only when the row
                // is found and days or hours are non-zero. For example, area values of 2 days and
                // 0 hours replace the step's own.
                if ((bool)(ls_weekend == new PBString("C")))
                {
                    lv_out = new IPBValue[] { li_area_days, li_area_hrs, ls_area_sat, ls_area_sun, ls_area_hols, ls_area_shols, ls_area_cal, ls_area_weekend };
                    SqlSelect(new string[] { "select norm_days,norm_hrs,inc_sat,inc_sun,inc_hols,inc_shols,cal_code,weekend_ind     from sr_service_area    where service_code = ", "    and request_code = ", "    and function_code = ", "    and area_code = ", "    and provider_no = ", " " },
                        new IPBValue[] { ls_service, ls_actn_del, ls_function, ls_area, ls_provider }, lv_out,
                        new PBDataType[] { PBTYPE_INT, PBTYPE_INT, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING, PBTYPE_STRING });
                    li_area_days = (PBInt)lv_out[0];
                    li_area_hrs = (PBInt)lv_out[1];
                    ls_area_sat = (PBString)lv_out[2];
                    ls_area_sun = (PBString)lv_out[3];
                    ls_area_hols = (PBString)lv_out[4];
                    ls_area_shols = (PBString)lv_out[5];
                    ls_area_cal = (PBString)lv_out[6];
                    ls_area_weekend = (PBString)lv_out[7];
                    // Null area days or hours count as 0, so an area row with neither set leaves
                    // the step's timing in place.
                    if ((bool)PBSystemFunctions.IsNull((PBAny)li_area_days))
                    {
                        li_area_days = new PBInt(0);
                    }
                    if ((bool)PBSystemFunctions.IsNull((PBAny)li_area_hrs))
                    {
                        li_area_hrs = new PBInt(0);
                    }
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0))) && (bool)(li_area_days != new PBInt(0) | li_area_hrs != new PBInt(0)))
                    {
                        li_resp_days = li_area_days;
                        li_resp_hrs = li_area_hrs;
                        ls_inc_sat = ls_area_sat;
                        ls_inc_sun = ls_area_sun;
                        ls_inc_hols = ls_area_hols;
                        ls_inc_shols = ls_area_shols;
                        ls_cal_code = ls_area_cal;
                        ls_weekend = ls_area_weekend;
                    }
                }
                // count_ind "Y" reuses the request's booked time as the due time. Otherwise the
                // due time is computed from the assign timestamp plus the step's days and hours,
                // under its calendar and weekend rules.
                if ((bool)(ls_count_ind == new PBString("Y")))
                {
                    ldt_book_dt = ldt_booked_time;
                }
                else
                {
                    ldt_book_dt = c__f_rs_calc_resp_day.f_rs_calc_resp_day(ldt_timestamp, li_resp_days, li_resp_hrs, ls_inc_sat, ls_inc_sun, ls_inc_hols, ls_inc_shols, ls_cal_code, ls_weekend);
                }
                // For prompt modes "D", "A" and "C", the values are set on lstr_book for the time
                // prompt. A web service shows no prompt, so days, hours, the due datetime and the
                // status name are taken from a clone of lstr_book as set.
                if ((bool)(istr_prompt_for_time == new PBString("D") | istr_prompt_for_time == new PBString("A") | istr_prompt_for_time == new PBString("C")))
                {
                    lstr_book.s_prompt_for_time = istr_prompt_for_time;
                    lstr_book.s_resp_days = (PBLong)li_resp_days;
                    lstr_book.s_resp_hrs = (PBLong)li_resp_hrs;
                    lstr_book.s_book_dt = ldt_book_dt;
                    lstr_book.s_assign_dt = ldt_timestamp;
                    lstr_book.s_inc_sat = ls_inc_sat;
                    lstr_book.s_inc_sun = ls_inc_sun;
                    lstr_book.s_inc_hols = ls_inc_hols;
                    lstr_book.s_inc_shols = ls_inc_shols;
                    lstr_book.s_cal_code = ls_cal_code;
                    lstr_book.s_weekend = ls_weekend;
                    lstr_book = (c__st_rs_book_dt)(PBPowerObject)(object)PBSystemFunctions.PBClone(lstr_book);
                    li_resp_days = (PBInt)lstr_book.s_resp_days;
                    li_resp_hrs = (PBInt)lstr_book.s_resp_hrs;
                    ldt_book_dt = lstr_book.s_book_dt;
                    ls_status_name = lstr_book.s_return;
                }
                // The respond date is the due datetime cut to midnight of the same day. For
                // example, a due time of 14:30 gives that day at 00:00, while ldt_book_dt keeps
                // the full time.
                ld_business_date = PBSystemFunctions.Date((PBAny)ldt_book_dt);
                ldt_respond_date = PBSystemFunctions.DateTime((PBAny)ld_business_date);
                // Assign and completion frequencies carry the caller's length and width only for
                // service-type steps in format "F". Every other step stores zeros.
                if ((bool)(ls_service_ind == new PBString("Y") & ls_action_format == new PBString("F")))
                {
                    ldec_assign_freq.AssignFrom(ldec_length);
                    ldec_comp_freq.AssignFrom(ldec_width);
                }
                else
                {
                    ldec_assign_freq.AssignFrom(new PBDecimal(0));
                    ldec_comp_freq.AssignFrom(new PBDecimal(0));
                }
                // A step with an empty or null priority takes the system default priority from
                // sr_parameters.
                if ((bool)(ls_priority == new PBString("") | PBSystemFunctions.IsNull((PBAny)ls_priority)))
                {
                    ls_priority = ls_def_priority;
                }
                // Takes the next action id from sr_parameters and writes back that id plus one
                // before the action row is inserted. A null or value below 1 starts at 1. For
                // example, a stored 57 gives action 57 and leaves 58 behind. Rewriting the counter with its
                // own value first holds a write lock on it until uf_upd_sr_parameters_2 commits, so
                // concurrent calls read it one at a time.
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                PBSQL.Update(SqlRuntime(), new DBStatement(new string[] { "update sr_parameters    SET next_action_id = next_action_id " }, (IPBValue[])null), (IPBValue[])null, c__traveller.GetCurrentApplication().sqlca);
                lv_out = new IPBValue[] { li_act_id };
                SqlSelect(new string[] { "select next_action_id     from sr_parameters " }, null, lv_out, new PBDataType[] { PBTYPE_LONG });
                li_act_id = (PBLong)lv_out[0];
                ll_row_knt = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                if ((bool)(PBSystemFunctions.IsNull((PBAny)li_act_id) | li_act_id < (PBLong)(new PBInt(1))))
                {
                    li_act_id = (PBLong)(new PBInt(1));
                }
                li_new_act_id = li_act_id;
                li_act_id += (PBLong)(new PBInt(1));
                uf_upd_sr_parameters_2(li_act_id);
                // Inserts the new action as OPEN with completion code NORESPONSE. The insert
                // carries the chosen officer, the respond and due datetimes, the step's flags, its
                // position and after-position, and the allocated id.
                uf_ins_sr_assigned_to(li_request_id, ls_officer_code, ldt_assign_date, ldt_assign_time, ls_assign_code, ls_comp_status, ldt_null, ldt_null, ls_status, ls_comments, ls_generate_notifs, ls_null, ldt_null, ls_generate_notifs, ldt_respond_date, ldt_book_dt, ls_mail_notify, ls_priority, ls_action_format, li_null_int, ls_null, li_pos, li_after_pos, ldec_act_time, ls_wkend, ls_generate_notifs, ldec_assign_freq, ldec_comp_freq, li_new_act_id, ls_div_code, ls_dep_code, li_null_int, li_null_int, li_null_int, ls_generate_notifs, ls_change_booked, ls_change_acct, ls_change_officer, ls_change_priority, ls_skip_time);
                // Each created id is appended in order, so the final pass handles the actions in
                // the order they were inserted.
                ll_new_act_id_count += (PBLong)(new PBInt(1));
                ((PBArray)lla_new_act_ids)[((PBUnboundedArray)lla_new_act_ids).Extend((int)ll_new_act_id_count)] = li_new_act_id;
                // The completion-code key uses the real function only when the function overrides.
                // Otherwise it is a single space when gstr_dbms is "O", and an empty string in
                // every other case.
                if ((bool)(lb_notify == new PBBoolean(true)))
                {
                    ls_comp_type = ls_func;
                }
                else if ((bool)(gstr_dbms == new PBString("O")))
                {
                    ls_comp_type = new PBString(" ");
                }
                else
                {
                    ls_comp_type = new PBString("");
                }
                lv_out = new IPBValue[] { ls_comp_service };
                // Checks for a NORESPONSE completion-code row for this step. A non-zero SQLCode
                // inserts one described as "Not started yet" with the OPEN status, so the new
                // action's code exists.
                SqlSelect(new string[] { "select service_code     from sr_actn_comp_code    where service_code = ", "    and request_code = ", "    and function_code = ", "    and assign_code = ", "    and action_code = ", " " },
                    new IPBValue[] { ls_service, ls_request, ls_comp_type, ls_assign_code, ls_comp_status }, lv_out, new PBDataType[] { PBTYPE_STRING });
                ls_comp_service = (PBString)lv_out[0];
                ll_row_knt = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                if ((bool)(ll_row_knt != (PBLong)(new PBInt(0))))
                {
                    uf_ins_sr_actn_comp_code(ls_service, ls_request, ls_comp_type, ls_assign_code, ls_comp_status, new PBString("Not started yet"), ls_status, new PBString("Y"));
                }
                // Mail settings "Y", "F", "M" and "D" send mail to the assigned officer; any other
                // value sends none. Null action text and comments become "" so the concatenations
                // below have text.
                if ((bool)(ls_mail_notify == new PBString("Y") | ls_mail_notify == new PBString("F") | ls_mail_notify == new PBString("M") | ls_mail_notify == new PBString("D")))
                {
                    if ((bool)PBSystemFunctions.IsNull((PBAny)ls_action_txt))
                    {
                        ls_action_txt = new PBString("");
                    }
                    if ((bool)PBSystemFunctions.IsNull((PBAny)ls_comments))
                    {
                        ls_comments = new PBString("");
                    }
                    lstr_req_mail.s_officer_id = ls_officer_code;
                    lstr_req_mail.s_req_id = li_request_id;
                    lstr_req_mail.s_act_id = li_new_act_id;
                    // The body line reads "<action text> - Due dd-mm-yyyy @ hh:mm AM/PM", followed
                    // by a responsibility line. The respond date gives the day and ldt_book_dt
                    // gives the time of day.
                    lstr_req_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(li_request_id, li_new_act_id, ls_action_txt + new PBString(" - Due ") + PBSystemFunctions.String((PBAny)ldt_respond_date, new PBString("dd-mm-yyyy")) + new PBString(" @ ") + PBSystemFunctions.String((PBAny)PBSystemFunctions.Time((PBAny)ldt_book_dt), new PBString("hh:mm AM/PM")) + new PBString("\r\n") + new PBString("You are responsible for this ") + gstr_t_actn, new PBString(""), ls_mail_notify);
                    lstr_req_mail.s_reason = ls_action_txt + new PBString(" - ") + new PBString("You are responsible for this ") + gstr_t_actn;
                    lstr_req_mail.s_officer_type = new PBString("A");
                    c__f_rs_send_mail.f_rs_send_mail(lstr_req_mail);
                    // After sending, a notification entry records the email against the request.
                    // Code table 6 turns the officer code into the description shown in the log
                    // text.
                    lstr_message.s_request_id = li_request_id;
                    lstr_message.s_action_id = (PBLong)(new PBInt(0));
                    lstr_message.s_officer_code = ls_officer_code;
                    lstr_message.s_officer_type = new PBString("A");
                    lstr_message.s_log_type = new PBString("G");
                    lstr_message.s_class = new PBString("A");
                    lstr_code.s_code_no = new PBInt(6);
                    lstr_code.s_key1 = ls_officer_code;
                    ls_officer_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);
                    ls_message = new PBString("Email generated for Action: ") + PBSystemFunctions.String((PBAny)li_new_act_id) + new PBString(" for ") + ls_officer_desc + new PBString(" \r\n ") + ls_comments;
                    lstr_message.s_comments = ls_message;
                    lstr_message.s_auto_ind = new PBString("Y");
                    lstr_message.s_class = new PBString("R");
                    // A non-empty notify_from from the caller becomes the sender code on the
                    // notification entry.
                    if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_notify_from) | ls_notify_from == new PBString("")))
                    {
                        lstr_message.s_sender_code = ls_notify_from;
                    }
                    c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>(ref lstr_message);
                }
                // A step naming another officer sends that officer an FYI copy and logs it against
                // the new action id.
                if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_notify_oth_off) | ls_notify_oth_off == new PBString("")))
                {
                    lstr_req_mail.s_officer_id = ls_notify_oth_off;
                    lstr_req_mail.s_req_id = li_request_id;
                    lstr_req_mail.s_act_id = li_new_act_id;
                    lstr_req_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(li_request_id, li_new_act_id, ls_action_txt + new PBString(" - Due ") + PBSystemFunctions.String((PBAny)ldt_respond_date, new PBString("dd-mm-yyyy")) + new PBString(" @ ") + PBSystemFunctions.String((PBAny)PBSystemFunctions.Time((PBAny)ldt_book_dt), new PBString("hh:mm AM/PM")) + new PBString("\r\n") + new PBString("For your information"), new PBString(""), new PBString("Y"));
                    lstr_req_mail.s_reason = ls_action_txt + new PBString(" - ") + new PBString("For Your Information");
                    c__f_rs_send_mail.f_rs_send_mail(lstr_req_mail);
                    lstr_message.s_request_id = li_request_id;
                    lstr_message.s_action_id = li_new_act_id;
                    lstr_message.s_officer_code = ls_notify_oth_off;
                    lstr_message.s_officer_type = new PBString("A");
                    lstr_message.s_log_type = new PBString("G");
                    lstr_message.s_class = new PBString("A");
                    lstr_code.s_code_no = new PBInt(6);
                    lstr_code.s_key1 = ls_notify_oth_off;
                    ls_officer_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);
                    ls_message = new PBString("Email generated for Action: ") + PBSystemFunctions.String((PBAny)li_new_act_id) + new PBString(" for ") + ls_officer_desc + new PBString(" \r\n ") + ls_comments + new PBString("\r\nFor your information.");
                    lstr_message.s_comments = ls_message;
                    lstr_message.s_auto_ind = new PBString("Y");
                    lstr_message.s_class = new PBString("R");
                    c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>(ref lstr_message);
                }
                // A null or empty notify_oth_sys means "N", and no system FYI is sent.
                if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_notify_oth_sys) | ls_notify_oth_sys == new PBString("")))
                {
                    ls_notify_oth_sys = new PBString("N");
                }
                if ((bool)(ls_notify_oth_sys != new PBString("N")))
                {
                    // The recipient is chosen with the same letters as the officer modes. When no
                    // branch applies (for example "C" with no area officer), ls_sender_id keeps
                    // the value it held before.
                    if ((bool)(ls_notify_oth_sys == new PBString("I")))
                    {
                        ls_sender_id = ls_received_by;
                    }
                    else if ((bool)(ls_notify_oth_sys == new PBString("R")))
                    {
                        ls_sender_id = ls_req_officer;
                    }
                    else if ((bool)(ls_notify_oth_sys == new PBString("C") & ls_area_officer != new PBString("")))
                    {
                        ls_sender_id = ls_area_officer;
                    }
                    else if ((bool)(ls_notify_oth_sys == new PBString("F")))
                    {
                        ls_sender_id = GetFacilityOfficer("__DBVARPrefix_c3", li_request_id, ref ll_facility_id, ls_sender_id);
                    }
                    lstr_req_mail.s_officer_id = ls_sender_id;
                    lstr_req_mail.s_req_id = li_request_id;
                    lstr_req_mail.s_act_id = li_new_act_id;
                    lstr_req_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(li_request_id, li_new_act_id, ls_action_txt + new PBString(" - Due ") + PBSystemFunctions.String((PBAny)ldt_respond_date, new PBString("dd-mm-yyyy")) + new PBString(" @ ") + PBSystemFunctions.String((PBAny)PBSystemFunctions.Time((PBAny)ldt_book_dt), new PBString("hh:mm AM/PM")) + new PBString("\r\n") + new PBString("For your information"), new PBString(""), new PBString("Y"));
                    lstr_req_mail.s_reason = ls_action_txt + new PBString(" - ") + new PBString("For Your Information");
                    c__f_rs_send_mail.f_rs_send_mail(lstr_req_mail);
                    lstr_message.s_request_id = li_request_id;
                    lstr_message.s_action_id = li_new_act_id;
                    lstr_message.s_officer_code = ls_sender_id;
                    lstr_message.s_officer_type = new PBString("A");
                    lstr_message.s_log_type = new PBString("G");
                    lstr_message.s_class = new PBString("A");
                    lstr_code.s_code_no = new PBInt(6);
                    lstr_code.s_key1 = ls_sender_id;
                    ls_officer_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);
                    ls_message = new PBString("Email generated for Action: ") + PBSystemFunctions.String((PBAny)li_new_act_id) + new PBString(" for ") + ls_officer_desc + new PBString(" \r\n ") + ls_comments + new PBString("\r\nFor your information.");
                    lstr_message.s_comments = ls_message;
                    lstr_message.s_auto_ind = new PBString("Y");
                    lstr_message.s_class = new PBString("R");
                    c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>(ref lstr_message);
                }
                // Format "W" always creates a work order for the new action, while format "B"
                // creates one only when the caller's s_workorder flag is true.
                if ((bool)(ls_action_format == new PBString("W")))
                {
                    c__f_rs_create_workorder.f_rs_create_workorder(li_request_id, li_new_act_id, ls_officer_code, ls_action_format);
                }
                else if ((bool)(ls_action_format == new PBString("B") & lb_wo_reqd == new PBBoolean(true)))
                {
                    c__f_rs_create_workorder.f_rs_create_workorder(li_request_id, li_new_act_id, ls_officer_code, ls_action_format);
                }
            }
        }
        // The profile path always returns "N", whether or not any action was created.
        ls_return = new PBString("N");
        ll_act = (PBLong)(new PBInt(0));
        // Visits each created id once. For example, with 2 ids ll_act runs 1 and 2, then becomes
        // 3, is skipped, and the loop ends. With 0 ids nothing is processed.
        while ((bool)(ll_new_act_id_count >= ll_act))
        {
            ll_act += (PBLong)(new PBInt(1));
            if (!(bool)(ll_act > ll_new_act_id_count))
            {
                // Re-reads the stored reason and booked date and time of the inserted action, so
                // the timer starts from what was saved in sr_assigned_to.
                li_new_act_id = (PBLong)((PBArray)lla_new_act_ids)[ll_act];
                lv_out = new IPBValue[] { ls_assign_code, ldt_respond_date, ldt_book_dt };
                SqlSelect(new string[] { "select reason_assigned,booked_date,booked_time     from sr_assigned_to    where action_id = ", " " },
                    new IPBValue[] { li_new_act_id }, lv_out, new PBDataType[] { PBTYPE_STRING, PBTYPE_DATETIME, PBTYPE_DATETIME });
                ls_assign_code = (PBString)lv_out[0];
                ldt_respond_date = (PBDateTime)lv_out[1];
                ldt_book_dt = (PBDateTime)lv_out[2];
                // The action-process object is created on first use and kept on the instance for
                // later calls.
                if (!(bool)PBSystemFunctions.IsValid((PBPowerObject)iu_act_process))
                {
                    iu_act_process = (c__u_rs_nvo_act_process)(object)base.CreateInstance(typeof(c__u_rs_nvo_act_process));
                }
                // Starts the action's timer with the function set used to build the profile. The
                // statistics call gets the normalised function and the count-only flag.
                iu_act_process.uf_act_new_timer(li_new_act_id, li_request_id, ldt_respond_date, ldt_book_dt, ls_assign_code, ls_service, ls_request, ls_func_set);
                iu_act_process.uf_stats_act_new(li_new_act_id, ls_service, ls_request, ls_func, ls_count_only);
            }
        }
        return ls_return;
    }
}
