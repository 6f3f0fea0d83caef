/*
 * Creates a manual action on an existing service request and returns a c__action_manual object
 * that carries ws_status, ws_message and, on success, the new action_id. The login is checked
 * first with f_check_login. The code then reads the caller's responsible code and the request's
 * service, request and function codes, and uses an override flag to choose between the
 * function-specific profile and the generic one. It checks that action codes exist for that
 * profile and that the assigned officer is active. It then places the action ten positions past
 * the highest existing one, clears any manual action already in that slot, inserts the new row,
 * writes two event entries and hands the rest of the set-up to of_create_action. All database work
 * runs through the application's sqlca transaction, and every rejection sets ws_status to -1 with
 * a message.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_elrilin_action : global::Sybase.PowerBuilder.PBNonVisualObject
{
    /// <summary>
    /// Returns the same ds_action_details object on every path, so callers must read ws_status and
    /// ws_message instead of testing for null. reopen changes two steps. When it is true, the
    /// finalised-request check is skipped, and the position base comes from sr_assigned_to for this
    /// request instead of the request-type profile. action_required is stored as assign_code and
    /// officer_assigned as responsible_code. email_officer and comment_text are only passed through
    /// to of_create_action.
    /// </summary>
    [global::Sybase.PowerBuilder.PBFunction("ws_create_manual_action", global::Sybase.PowerBuilder.PBModifier.None, (global::Sybase.PowerBuilder.PBFunctionType)4)]
    public virtual global::c__action_manual ws_create_manual_action(global::Sybase.PowerBuilder.PBString user_id, global::Sybase.PowerBuilder.PBString password, global::Sybase.PowerBuilder.PBLong request_id, global::Sybase.PowerBuilder.PBString action_required, global::Sybase.PowerBuilder.PBString officer_assigned, global::Sybase.PowerBuilder.PBDate due_date, global::Sybase.PowerBuilder.PBString email_officer, global::Sybase.PowerBuilder.PBString comment_text, global::Sybase.PowerBuilder.PBBoolean reopen)
    {
        // declarations
        global::Sybase.PowerBuilder.PBLong action_id = global::Sybase.PowerBuilder.PBLong.DefaultValue;
        // position_no receives a max(position_no) result; position_no_2, which is that value plus
        // ten, is the slot the new manual action occupies and is passed on to of_create_action.
        global::Sybase.PowerBuilder.PBLong position_no = global::Sybase.PowerBuilder.PBLong.DefaultValue;
        global::Sybase.PowerBuilder.PBLong position_no_2 = global::Sybase.PowerBuilder.PBLong.DefaultValue;
        // cnt is reused by two different count queries: first the number of action codes for the
        // profile, then the number of manual actions already at the target position.
        global::Sybase.PowerBuilder.PBLong cnt = global::Sybase.PowerBuilder.PBLong.DefaultValue;
        // Empty when the generic profile applies, otherwise a copy of function_code; every
        // profile-keyed query after the override decision uses this instead of function_code.
        global::Sybase.PowerBuilder.PBString elrilin_function_code = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString service_code = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString request_code = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString function_code = global::Sybase.PowerBuilder.PBString.DefaultValue;
        // oride_ind holds three unrelated values in turn: the override flag from sr_request_fncts,
        // then the request's finalised_ind from sr_requests when reopen is false, and finally the
        // event description text.
        global::Sybase.PowerBuilder.PBString oride_ind = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString status_ind = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString terminate_ind = global::Sybase.PowerBuilder.PBString.DefaultValue;
        // finalised_ind is "N" unless a non-empty override flag was found, in which case it holds
        // that flag's value; it decides the profile choice and is passed to of_create_action.
        global::Sybase.PowerBuilder.PBString finalised_ind = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString action_text = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString ws_message = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString caller_responsible_code = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBDateTime created_on = global::Sybase.PowerBuilder.PBDateTime.DefaultValue;
        global::Sybase.PowerBuilder.PBDateTime trigger_date = global::Sybase.PowerBuilder.PBDateTime.DefaultValue;
        global::Sybase.PowerBuilder.PBDateTime response_date = global::Sybase.PowerBuilder.PBDateTime.DefaultValue;
        global::Sybase.PowerBuilder.PBDateTime response_time = global::Sybase.PowerBuilder.PBDateTime.DefaultValue;
        global::Sybase.PowerBuilder.PBBoolean validated = global::Sybase.PowerBuilder.PBBoolean.DefaultValue;
        // variables
        global::c__login_result l_login_result = default(global::c__login_result);
        // One event structure is filled and sent twice, so the fields not reassigned for the
        // second entry carry over from the first.
        global::c__st_rs_event_ret l_st_event_ret = default(global::c__st_rs_event_ret);
        // This object is both the result and the error carrier; every early return hands it back
        // with ws_status -1.
        global::c__action_manual ds_action_details = default(global::c__action_manual);
        
        // Code
        l_login_result = (global::c__login_result)global::Sybase.PowerBuilder.PBSessionBase.GetCurrentSession().CreateInstance(typeof(global::c__login_result));
        l_st_event_ret = (global::c__st_rs_event_ret)global::Sybase.PowerBuilder.PBSessionBase.GetCurrentSession().CreateInstance(typeof(global::c__st_rs_event_ret));
        ds_action_details = (global::c__action_manual)global::Sybase.PowerBuilder.PBSessionBase.GetCurrentSession().CreateInstance(typeof(global::c__action_manual));
        // The instance created just above is replaced by a clone of the login check's result; only
        // its validated and ws_message fields are read here.
        l_login_result = (global::c__login_result)global::Sybase.PowerBuilder.PBSystemFunctions.PBClone(global::c__f_check_login.f_check_login(user_id, password));
        validated = l_login_result.validated;
        ws_message = l_login_result.ws_message;
        // On a failed login, no database query runs, and the login check's own message is returned
        // with status -1.
        if(validated == new global::Sybase.PowerBuilder.PBBoolean(false))
        {
            ds_action_details.ws_status = (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(-1);
            ds_action_details.ws_message = ws_message;
        }
        else
        {
            response_time.SetNull();
            // Each embedded select below follows the same pattern. An output array is seeded with
            // the target variable. The statement is built from SQL fragments that have one more
            // piece than there are arguments, and each argument is bound between neighbouring
            // pieces. The same arguments are repeated as inputs, and the column types are listed.
            // PBSQL.Select then runs against sqlca, and the value is cast back out of the output
            // array.
            global::Sybase.PowerBuilder.IPBValue[] caller_values = new global::Sybase.PowerBuilder.IPBValue[1];
            caller_values[0] = caller_responsible_code;
            global::System.IntPtr caller_session_handle = global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
            // This looks up the caller's responsible_code. The result stays in
            // caller_responsible_code and is used several times later: as action_text in the
            // insert, as s_officer on both event entries, and as the creating officer passed to
            // of_create_action. If the user has no sr_responsible row, every one of those places
            // receives whatever the select leaves in the variable.
            string[] caller_sql = {"select responsible_code     from sr_responsible    where user_id = "," "};
            // A single argument goes between the two fragments: the caller's user_id.
            global::Sybase.PowerBuilder.IPBValue[] caller_sql_args = new global::Sybase.PowerBuilder.IPBValue[1];
            caller_sql_args[0] = user_id;
            global::Sybase.PowerBuilder.DB.DBStatement caller_statement = new global::Sybase.PowerBuilder.DB.DBStatement(caller_sql, caller_sql_args);
            global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] caller_output_info = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
            caller_output_info[0] = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            global::Sybase.PowerBuilder.DB.DBStatement caller_select_statement = new global::Sybase.PowerBuilder.DB.DBStatement(caller_statement, caller_output_info);
            global::Sybase.PowerBuilder.IPBValue[] caller_input_args = new global::Sybase.PowerBuilder.IPBValue[1];
            caller_input_args[0] = user_id;
            global::Sybase.PowerBuilder.IPBValue[] caller_inputs = caller_input_args;
            global::Sybase.PowerBuilder.IPBValue[] caller_outputs = caller_values;
            global::Sybase.PowerBuilder.PBDataType[] caller_select_types = new global::Sybase.PowerBuilder.PBDataType[1];
            caller_select_types[0] = global::Sybase.PowerBuilder.PBDataType.String;
            global::Sybase.PowerBuilder.DB.PBSQL.Select(caller_session_handle, caller_select_statement, caller_inputs, caller_outputs, caller_select_types, global::c__traveller.GetCurrentApplication().sqlca);
            // The looked-up code is copied out of the output array here; all later uses read this
            // variable, not the array.
            caller_responsible_code = (global::Sybase.PowerBuilder.PBString)caller_values[0];
            // Reads the request's service, request and function codes; these three values key the
            // override, action-code and profile lookups that follow.
            global::Sybase.PowerBuilder.IPBValue[] request_values = new global::Sybase.PowerBuilder.IPBValue[3];
            request_values[0] = service_code;
            request_values[1] = request_code;
            request_values[2] = function_code;
            global::System.IntPtr request_session_handle = global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
            string[] request_sql = {"select service_code,request_code,function_code     from sr_requests    where request_id = "," "};
            global::Sybase.PowerBuilder.IPBValue[] request_sql_args = new global::Sybase.PowerBuilder.IPBValue[1];
            request_sql_args[0] = request_id;
            global::Sybase.PowerBuilder.DB.DBStatement request_statement = new global::Sybase.PowerBuilder.DB.DBStatement(request_sql, request_sql_args);
            global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] request_output_info = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[3];
            request_output_info[0] = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            request_output_info[1] = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            request_output_info[2] = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            global::Sybase.PowerBuilder.DB.DBStatement request_select_statement = new global::Sybase.PowerBuilder.DB.DBStatement(request_statement, request_output_info);
            global::Sybase.PowerBuilder.IPBValue[] request_input_args = new global::Sybase.PowerBuilder.IPBValue[1];
            request_input_args[0] = request_id;
            global::Sybase.PowerBuilder.IPBValue[] request_inputs = request_input_args;
            global::Sybase.PowerBuilder.IPBValue[] request_outputs = request_values;
            global::Sybase.PowerBuilder.PBDataType[] request_select_types = new global::Sybase.PowerBuilder.PBDataType[3];
            request_select_types[0] = global::Sybase.PowerBuilder.PBDataType.String;
            request_select_types[1] = global::Sybase.PowerBuilder.PBDataType.String;
            request_select_types[2] = global::Sybase.PowerBuilder.PBDataType.String;
            global::Sybase.PowerBuilder.DB.PBSQL.Select(request_session_handle, request_select_statement, request_inputs, request_outputs, request_select_types, global::c__traveller.GetCurrentApplication().sqlca);
            // The three outputs are read back in the same order as the select columns; swapping
            // them would key every later lookup on the wrong code.
            service_code = (global::Sybase.PowerBuilder.PBString)request_values[0];
            request_code = (global::Sybase.PowerBuilder.PBString)request_values[1];
            function_code = (global::Sybase.PowerBuilder.PBString)request_values[2];
            // The override lookup runs only when the request has a function code that is neither
            // null nor empty; otherwise the generic profile is forced further down.
            if(!(global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((global::Sybase.PowerBuilder.PBAny)function_code) | function_code == new global::Sybase.PowerBuilder.PBString("")))
            {
                // The override flag is keyed on all three request codes, so it is specific to this
                // service, request and function combination.
                global::Sybase.PowerBuilder.IPBValue[] override_values = new global::Sybase.PowerBuilder.IPBValue[1];
                override_values[0] = oride_ind;
                global::System.IntPtr override_session_handle = global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                string[] override_sql = {"select oride_ind     from sr_request_fncts    where service_code = ","    and request_code = ","    and function_code = "," "};
                global::Sybase.PowerBuilder.IPBValue[] override_sql_args = new global::Sybase.PowerBuilder.IPBValue[3];
                override_sql_args[0] = service_code;
                override_sql_args[1] = request_code;
                override_sql_args[2] = function_code;
                global::Sybase.PowerBuilder.DB.DBStatement override_statement = new global::Sybase.PowerBuilder.DB.DBStatement(override_sql, override_sql_args);
                global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] override_output_info = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
                override_output_info[0] = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
                global::Sybase.PowerBuilder.DB.DBStatement override_select_statement = new global::Sybase.PowerBuilder.DB.DBStatement(override_statement, override_output_info);
                global::Sybase.PowerBuilder.IPBValue[] override_input_args = new global::Sybase.PowerBuilder.IPBValue[3];
                override_input_args[0] = service_code;
                override_input_args[1] = request_code;
                override_input_args[2] = function_code;
                global::Sybase.PowerBuilder.IPBValue[] override_inputs = override_input_args;
                global::Sybase.PowerBuilder.IPBValue[] override_outputs = override_values;
                global::Sybase.PowerBuilder.PBDataType[] override_select_types = new global::Sybase.PowerBuilder.PBDataType[1];
                override_select_types[0] = global::Sybase.PowerBuilder.PBDataType.String;
                global::Sybase.PowerBuilder.DB.PBSQL.Select(override_session_handle, override_select_statement, override_inputs, override_outputs, override_select_types, global::c__traveller.GetCurrentApplication().sqlca);
                oride_ind = (global::Sybase.PowerBuilder.PBString)override_values[0];
                // Any non-empty override value is copied into finalised_ind unchanged, not just
                // "Y"; a null or empty flag falls back to "N".
                if(!(global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((global::Sybase.PowerBuilder.PBAny)oride_ind) | oride_ind == new global::Sybase.PowerBuilder.PBString("")))
                {
                    finalised_ind = oride_ind;
                }
                else
                {
                    finalised_ind = new global::Sybase.PowerBuilder.PBString("N");
                }
            }
            else
            {
                // No function code on the request means there is nothing to override, so the
                // generic profile is used.
                finalised_ind = new global::Sybase.PowerBuilder.PBString("N");
            }
            // Example: function_code F1 with override flag Y gives elrilin_function_code F1, so
            // profile rows for F1 are read. The same request with a null flag gives "N" and an
            // empty code, so the rows stored with an empty function_code are read.
            if(finalised_ind == new global::Sybase.PowerBuilder.PBString("N"))
            {
                elrilin_function_code = new global::Sybase.PowerBuilder.PBString("");
            }
            else
            {
                elrilin_function_code = function_code;
            }
            // This count is read back as a Long, and it alone decides whether the call can
            // continue.
            global::Sybase.PowerBuilder.IPBValue[] action_count_values = new global::Sybase.PowerBuilder.IPBValue[1];
            action_count_values[0] = cnt;
            global::System.IntPtr action_count_session_handle = global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
            // This counts the configured action codes for the request type, keyed on
            // elrilin_function_code rather than function_code. A count of zero rejects the call with
            // "Action Required not found". The count is not filtered by the action_required value
            // the caller passed.
            string[] action_count_sql = {"select count (assign_code)    from sr_actn_reqd_code    where service_code = ","    and request_code = ","    and function_code = "," "};
            global::Sybase.PowerBuilder.IPBValue[] action_count_sql_args = new global::Sybase.PowerBuilder.IPBValue[3];
            action_count_sql_args[0] = service_code;
            action_count_sql_args[1] = request_code;
            action_count_sql_args[2] = elrilin_function_code;
            global::Sybase.PowerBuilder.DB.DBStatement action_count_statement = new global::Sybase.PowerBuilder.DB.DBStatement(action_count_sql, action_count_sql_args);
            global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] action_count_output_info = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
            action_count_output_info[0] = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            global::Sybase.PowerBuilder.DB.DBStatement action_count_select_statement = new global::Sybase.PowerBuilder.DB.DBStatement(action_count_statement, action_count_output_info);
            global::Sybase.PowerBuilder.IPBValue[] action_count_input_args = new global::Sybase.PowerBuilder.IPBValue[3];
            action_count_input_args[0] = service_code;
            action_count_input_args[1] = request_code;
            action_count_input_args[2] = elrilin_function_code;
            global::Sybase.PowerBuilder.IPBValue[] action_count_inputs = action_count_input_args;
            global::Sybase.PowerBuilder.IPBValue[] action_count_outputs = action_count_values;
            global::Sybase.PowerBuilder.PBDataType[] action_count_select_types = new global::Sybase.PowerBuilder.PBDataType[1];
            action_count_select_types[0] = global::Sybase.PowerBuilder.PBDataType.Long;
            global::Sybase.PowerBuilder.DB.PBSQL.Select(action_count_session_handle, action_count_select_statement, action_count_inputs, action_count_outputs, action_count_select_types, global::c__traveller.GetCurrentApplication().sqlca);
            cnt = (global::Sybase.PowerBuilder.PBLong)action_count_values[0];
            // With no action codes for the chosen profile, the call stops before any officer,
            // position or insert work.
            if(cnt == (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(0))
            {
                ds_action_details.ws_status = (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(-1);
                ds_action_details.ws_message = new global::Sybase.PowerBuilder.PBString("Action Required not found");
                return ds_action_details;
            }
            // Checks the assigned officer, not the caller, by looking up officer_assigned in the
            // same sr_responsible table used for the caller.
            global::Sybase.PowerBuilder.IPBValue[] officer_values = new global::Sybase.PowerBuilder.IPBValue[2];
            officer_values[0] = status_ind;
            officer_values[1] = terminate_ind;
            global::System.IntPtr officer_session_handle = global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
            string[] officer_sql = {"select status_ind,terminate_ind     from sr_responsible    where responsible_code = "," "};
            global::Sybase.PowerBuilder.IPBValue[] officer_sql_args = new global::Sybase.PowerBuilder.IPBValue[1];
            officer_sql_args[0] = officer_assigned;
            global::Sybase.PowerBuilder.DB.DBStatement officer_statement = new global::Sybase.PowerBuilder.DB.DBStatement(officer_sql, officer_sql_args);
            global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] officer_output_info = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[2];
            officer_output_info[0] = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            officer_output_info[1] = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            global::Sybase.PowerBuilder.DB.DBStatement officer_select_statement = new global::Sybase.PowerBuilder.DB.DBStatement(officer_statement, officer_output_info);
            global::Sybase.PowerBuilder.IPBValue[] officer_input_args = new global::Sybase.PowerBuilder.IPBValue[1];
            officer_input_args[0] = officer_assigned;
            global::Sybase.PowerBuilder.IPBValue[] officer_inputs = officer_input_args;
            global::Sybase.PowerBuilder.IPBValue[] officer_outputs = officer_values;
            global::Sybase.PowerBuilder.PBDataType[] officer_select_types = new global::Sybase.PowerBuilder.PBDataType[2];
            officer_select_types[0] = global::Sybase.PowerBuilder.PBDataType.String;
            officer_select_types[1] = global::Sybase.PowerBuilder.PBDataType.String;
            global::Sybase.PowerBuilder.DB.PBSQL.Select(officer_session_handle, officer_select_statement, officer_inputs, officer_outputs, officer_select_types, global::c__traveller.GetCurrentApplication().sqlca);
            status_ind = (global::Sybase.PowerBuilder.PBString)officer_values[0];
            terminate_ind = (global::Sybase.PowerBuilder.PBString)officer_values[1];
            // Only status "N" or terminate "Y" rejects the officer; any other values, including
            // whatever the select leaves when no row matches, let the call continue.
            if(status_ind == new global::Sybase.PowerBuilder.PBString("N") | terminate_ind == new global::Sybase.PowerBuilder.PBString("Y"))
            {
                ds_action_details.ws_status = (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(-1);
                ds_action_details.ws_message = new global::Sybase.PowerBuilder.PBString("Officer not available");
                return ds_action_details;
            }
            // Without reopen, a request whose finalised_ind is "Y" cannot take a manual action;
            // with reopen the check is skipped entirely.
            if(reopen == new global::Sybase.PowerBuilder.PBBoolean(false))
            {
                global::Sybase.PowerBuilder.IPBValue[] finalised_values = new global::Sybase.PowerBuilder.IPBValue[1];
                finalised_values[0] = oride_ind;
                global::System.IntPtr finalised_session_handle = global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                string[] finalised_sql = {"select finalised_ind     from sr_requests    where request_id = "," "};
                global::Sybase.PowerBuilder.IPBValue[] finalised_sql_args = new global::Sybase.PowerBuilder.IPBValue[1];
                finalised_sql_args[0] = request_id;
                global::Sybase.PowerBuilder.DB.DBStatement finalised_statement = new global::Sybase.PowerBuilder.DB.DBStatement(finalised_sql, finalised_sql_args);
                global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] finalised_output_info = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
                finalised_output_info[0] = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
                global::Sybase.PowerBuilder.DB.DBStatement finalised_select_statement = new global::Sybase.PowerBuilder.DB.DBStatement(finalised_statement, finalised_output_info);
                global::Sybase.PowerBuilder.IPBValue[] finalised_input_args = new global::Sybase.PowerBuilder.IPBValue[1];
                finalised_input_args[0] = request_id;
                global::Sybase.PowerBuilder.IPBValue[] finalised_inputs = finalised_input_args;
                global::Sybase.PowerBuilder.PBDataType[] finalised_output_types = new global::Sybase.PowerBuilder.PBDataType[1];
                finalised_output_types[0] = global::Sybase.PowerBuilder.PBDataType.String;
                global::Sybase.PowerBuilder.PBDataType[] finalised_select_types = finalised_output_types;
                // The select writes into finalised_values, which was seeded with oride_ind, so the
                // override flag read earlier is overwritten here; finalised_ind keeps its own
                // copy.
                global::Sybase.PowerBuilder.DB.PBSQL.Select(finalised_session_handle, finalised_select_statement, finalised_inputs, finalised_values, finalised_select_types, global::c__traveller.GetCurrentApplication().sqlca);
                oride_ind = (global::Sybase.PowerBuilder.PBString)finalised_values[0];
                // Only the exact value "Y" blocks; any other finalised_ind value, including null,
                // lets the call go on.
                if(oride_ind == new global::Sybase.PowerBuilder.PBString("Y"))
                {
                    ds_action_details.ws_status = (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(-1);
                    ds_action_details.ws_message = new global::Sybase.PowerBuilder.PBString("Cannot add manual action to finalised requests");
                    return ds_action_details;
                }
            }
            // The base position depends on reopen. A normal call takes the highest position in the
            // request type's profile, and a reopen takes the highest position already assigned on
            // this request.
            if(reopen == new global::Sybase.PowerBuilder.PBBoolean(false))
            {
                global::Sybase.PowerBuilder.IPBValue[] profile_position_values = new global::Sybase.PowerBuilder.IPBValue[1];
                profile_position_values[0] = position_no;
                global::System.IntPtr profile_position_session_handle = global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                // This query uses elrilin_function_code, so it reads the same generic or
                // function-specific profile that the action-code count used.
                string[] profile_position_sql = {"select max (position_no)    from sr_req_profile    where service_code = ","    and request_code = ","    and function_code = "," "};
                global::Sybase.PowerBuilder.IPBValue[] profile_position_sql_args = new global::Sybase.PowerBuilder.IPBValue[3];
                profile_position_sql_args[0] = service_code;
                profile_position_sql_args[1] = request_code;
                profile_position_sql_args[2] = elrilin_function_code;
                global::Sybase.PowerBuilder.DB.DBStatement profile_position_statement = new global::Sybase.PowerBuilder.DB.DBStatement(profile_position_sql, profile_position_sql_args);
                global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] profile_position_output_info = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
                profile_position_output_info[0] = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
                global::Sybase.PowerBuilder.DB.DBStatement profile_position_select_statement = new global::Sybase.PowerBuilder.DB.DBStatement(profile_position_statement, profile_position_output_info);
                global::Sybase.PowerBuilder.IPBValue[] profile_position_input_args = new global::Sybase.PowerBuilder.IPBValue[3];
                profile_position_input_args[0] = service_code;
                profile_position_input_args[1] = request_code;
                profile_position_input_args[2] = elrilin_function_code;
                global::Sybase.PowerBuilder.IPBValue[] profile_position_inputs = profile_position_input_args;
                global::Sybase.PowerBuilder.IPBValue[] profile_position_outputs = profile_position_values;
                global::Sybase.PowerBuilder.PBDataType[] profile_position_select_types = new global::Sybase.PowerBuilder.PBDataType[1];
                profile_position_select_types[0] = global::Sybase.PowerBuilder.PBDataType.Long;
                global::Sybase.PowerBuilder.DB.PBSQL.Select(profile_position_session_handle, profile_position_select_statement, profile_position_inputs, profile_position_outputs, profile_position_select_types, global::c__traveller.GetCurrentApplication().sqlca);
                position_no = (global::Sybase.PowerBuilder.PBLong)profile_position_values[0];
                // The new action goes ten past the highest profile position; for example, a
                // profile whose last step is at 30 gives position 40.
                position_no_2 = position_no + (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(10);
            }
            else
            {
                global::Sybase.PowerBuilder.IPBValue[] assigned_position_values = new global::Sybase.PowerBuilder.IPBValue[1];
                assigned_position_values[0] = position_no;
                global::System.IntPtr assigned_position_session_handle = global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                string[] assigned_position_sql = {"select max (position_no)    from sr_assigned_to    where request_id = "," "};
                global::Sybase.PowerBuilder.IPBValue[] assigned_position_sql_args = new global::Sybase.PowerBuilder.IPBValue[1];
                assigned_position_sql_args[0] = request_id;
                global::Sybase.PowerBuilder.DB.DBStatement assigned_position_statement = new global::Sybase.PowerBuilder.DB.DBStatement(assigned_position_sql, assigned_position_sql_args);
                global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] assigned_position_output_info = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
                assigned_position_output_info[0] = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
                global::Sybase.PowerBuilder.DB.DBStatement assigned_position_select_statement = new global::Sybase.PowerBuilder.DB.DBStatement(assigned_position_statement, assigned_position_output_info);
                global::Sybase.PowerBuilder.IPBValue[] assigned_position_input_args = new global::Sybase.PowerBuilder.IPBValue[1];
                assigned_position_input_args[0] = request_id;
                global::Sybase.PowerBuilder.IPBValue[] assigned_position_inputs = assigned_position_input_args;
                global::Sybase.PowerBuilder.IPBValue[] assigned_position_outputs = assigned_position_values;
                global::Sybase.PowerBuilder.PBDataType[] assigned_position_select_types = new global::Sybase.PowerBuilder.PBDataType[1];
                assigned_position_select_types[0] = global::Sybase.PowerBuilder.PBDataType.Long;
                global::Sybase.PowerBuilder.DB.PBSQL.Select(assigned_position_session_handle, assigned_position_select_statement, assigned_position_inputs, assigned_position_outputs, assigned_position_select_types, global::c__traveller.GetCurrentApplication().sqlca);
                position_no = (global::Sybase.PowerBuilder.PBLong)assigned_position_values[0];
                // Same offset for a reopen: if the request's highest assigned position is 50, the
                // manual action goes to 60.
                position_no_2 = position_no + (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(10);
            }
            // Counts manual actions this request already has at the target position, reusing cnt
            // now that the action-code count has been checked.
            global::Sybase.PowerBuilder.IPBValue[] manual_count_values = new global::Sybase.PowerBuilder.IPBValue[1];
            manual_count_values[0] = cnt;
            global::System.IntPtr manual_count_session_handle = global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
            string[] manual_count_sql = {"select count (request_id)    from sr_req_manual_act    where request_id = ","    and position_no = "," "};
            global::Sybase.PowerBuilder.IPBValue[] manual_count_sql_args = new global::Sybase.PowerBuilder.IPBValue[2];
            manual_count_sql_args[0] = request_id;
            manual_count_sql_args[1] = position_no_2;
            global::Sybase.PowerBuilder.DB.DBStatement manual_count_statement = new global::Sybase.PowerBuilder.DB.DBStatement(manual_count_sql, manual_count_sql_args);
            global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] manual_count_output_info = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
            manual_count_output_info[0] = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            global::Sybase.PowerBuilder.DB.DBStatement manual_count_select_statement = new global::Sybase.PowerBuilder.DB.DBStatement(manual_count_statement, manual_count_output_info);
            global::Sybase.PowerBuilder.IPBValue[] manual_count_input_args = new global::Sybase.PowerBuilder.IPBValue[2];
            manual_count_input_args[0] = request_id;
            manual_count_input_args[1] = position_no_2;
            global::Sybase.PowerBuilder.IPBValue[] manual_count_inputs = manual_count_input_args;
            global::Sybase.PowerBuilder.IPBValue[] manual_count_outputs = manual_count_values;
            global::Sybase.PowerBuilder.PBDataType[] manual_count_select_types = new global::Sybase.PowerBuilder.PBDataType[1];
            manual_count_select_types[0] = global::Sybase.PowerBuilder.PBDataType.Long;
            global::Sybase.PowerBuilder.DB.PBSQL.Select(manual_count_session_handle, manual_count_select_statement, manual_count_inputs, manual_count_outputs, manual_count_select_types, global::c__traveller.GetCurrentApplication().sqlca);
            cnt = (global::Sybase.PowerBuilder.PBLong)manual_count_values[0];
            // Existing manual actions at the same slot are removed first. Without reopen the base
            // comes from the profile table, so repeated calls on one request compute the same
            // position, and each call replaces the previous manual action there.
            if(cnt > (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(0))
            {
                global::System.IntPtr delete_session_handle = global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                string[] delete_sql = {"delete from sr_req_manual_act where request_id = ","    and position_no = "," "};
                global::Sybase.PowerBuilder.IPBValue[] delete_sql_args = new global::Sybase.PowerBuilder.IPBValue[2];
                delete_sql_args[0] = request_id;
                delete_sql_args[1] = position_no_2;
                global::Sybase.PowerBuilder.DB.DBStatement delete_statement = new global::Sybase.PowerBuilder.DB.DBStatement(delete_sql, delete_sql_args);
                global::Sybase.PowerBuilder.IPBValue[] delete_inputs = new global::Sybase.PowerBuilder.IPBValue[2];
                delete_inputs[0] = request_id;
                delete_inputs[1] = position_no_2;
                global::Sybase.PowerBuilder.DB.PBSQL.Delete(delete_session_handle, delete_statement, delete_inputs, global::c__traveller.GetCurrentApplication().sqlca);
                // The delete is committed on its own, before the insert is attempted, so it stays
                // in effect even if the insert below fails.
                global::Sybase.PowerBuilder.DB.PBSQL.Commit(global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, global::c__traveller.GetCurrentApplication().sqlca);
            }
            // The caller's responsible code is bound into the created_by column of the insert.
            action_text = caller_responsible_code;
            // The creation stamp combines today's date with the current clock time.
            created_on = global::Sybase.PowerBuilder.PBSystemFunctions.DateTime(global::Sybase.PowerBuilder.PBSystemFunctions.Today(), global::Sybase.PowerBuilder.PBSystemFunctions.Now());
            // The due date at midnight; this value is bound into the response_date column, while
            // the trigger_date column receives an empty literal.
            trigger_date = global::Sybase.PowerBuilder.PBSystemFunctions.DateTime(due_date, global::Sybase.PowerBuilder.PBSystemFunctions.Time(new global::Sybase.PowerBuilder.PBString("00:00:00")));
            // The due date combined with the current clock time; this value is bound into the
            // response_time column.
            response_date = global::Sybase.PowerBuilder.PBSystemFunctions.DateTime(due_date, global::Sybase.PowerBuilder.PBSystemFunctions.Now());
            // The new identifier keys the insert, the second event entry, the of_create_action
            // call and the returned object.
            action_id = global::c__f_get_action_id.f_get_action_id();
            global::System.IntPtr insert_session_handle = global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
            string[] insert_sql = {"insert into sr_req_manual_act (request_id,action_id,position_no,assign_code,responsible_code,mail_notify,priority_code,response_days,response_hrs,response_mins,   response_date,response_time,include_sat,include_sun,include_hols,include_shols,action_format,notify_client,acknowledge_code,   weekend_ind,after_pos_no,cal_code,after_pos_no_outcome,change_action_reqd,change_action_officer,change_priority,   skip_time_taken,fasttrack,allow_reject,on_reject_ind,in_id_no,after_action_id,created_by,created_on,trigger_date,trigger_time,create_now)   values (",",",",",",",",",",'N','',0,0,0,",",",",'N','N','N','N','D','N','',   'N',0,'','','N','N','N','N','N','N','N',0,0,",",",",'','','Y')"};
            // Nine values are bound, in order: request_id, action_id, position_no, assign_code,
            // responsible_code, response_date, response_time, created_by and created_on. Every
            // other column is filled with a fixed literal, and create_now is set to "Y".
            global::Sybase.PowerBuilder.IPBValue[] insert_sql_args = new global::Sybase.PowerBuilder.IPBValue[9];
            insert_sql_args[0] = request_id;
            insert_sql_args[1] = action_id;
            insert_sql_args[2] = position_no_2;
            insert_sql_args[3] = action_required;
            insert_sql_args[4] = officer_assigned;
            insert_sql_args[5] = trigger_date;
            insert_sql_args[6] = response_date;
            insert_sql_args[7] = action_text;
            insert_sql_args[8] = created_on;
            global::Sybase.PowerBuilder.DB.DBStatement insert_statement = new global::Sybase.PowerBuilder.DB.DBStatement(insert_sql, insert_sql_args);
            global::Sybase.PowerBuilder.IPBValue[] insert_inputs = new global::Sybase.PowerBuilder.IPBValue[9];
            insert_inputs[0] = request_id;
            insert_inputs[1] = action_id;
            insert_inputs[2] = position_no_2;
            insert_inputs[3] = action_required;
            insert_inputs[4] = officer_assigned;
            insert_inputs[5] = trigger_date;
            insert_inputs[6] = response_date;
            insert_inputs[7] = action_text;
            insert_inputs[8] = created_on;
            global::Sybase.PowerBuilder.DB.PBSQL.Insert(insert_session_handle, insert_statement, insert_inputs, global::c__traveller.GetCurrentApplication().sqlca);
            // A negative SQLCode from the insert stops the call before any event entry or workflow
            // set-up is written.
            if(global::c__traveller.GetCurrentApplication().sqlca.SQLCode < (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(0))
            {
                ds_action_details.ws_status = (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(-1);
                ds_action_details.ws_message = new global::Sybase.PowerBuilder.PBString("Action could not be created");
                return ds_action_details;
            }
            // The first event is logged against the request (class "R") with type "New Manual
            // Action"; the request id is converted to a decimal key.
            l_st_event_ret.s_key_id.AssignFrom((global::Sybase.PowerBuilder.PBDecimal)request_id);
            l_st_event_ret.s_class = new global::Sybase.PowerBuilder.PBString("R");
            l_st_event_ret.s_type = new global::Sybase.PowerBuilder.PBString("New Manual Action");
            l_st_event_ret.s_officer = caller_responsible_code;
            // The description names the new action; for example, action_id 1234 gives "Created
            // Action ID 1234". It is kept in oride_ind so the second event can reuse it.
            oride_ind = new global::Sybase.PowerBuilder.PBString("Created Action ID ") + global::Sybase.PowerBuilder.PBSystemFunctions.String((global::Sybase.PowerBuilder.PBAny)action_id);
            l_st_event_ret.s_desc = oride_ind;
            l_st_event_ret.s_officer = caller_responsible_code;
            global::c__f_rs_set_event_entry.f_rs_set_event_entry(l_st_event_ret);
            // The second event is logged against the action itself (class "A"); s_type is not
            // reassigned, so it keeps "New Manual Action" from the first entry.
            l_st_event_ret.s_key_id.AssignFrom((global::Sybase.PowerBuilder.PBDecimal)action_id);
            l_st_event_ret.s_class = new global::Sybase.PowerBuilder.PBString("A");
            l_st_event_ret.s_desc = oride_ind;
            l_st_event_ret.s_officer = caller_responsible_code;
            global::c__f_rs_set_event_entry.f_rs_set_event_entry(l_st_event_ret);
            // of_create_action completes the workflow set-up. It receives the same position, the
            // finalised flag and elrilin_function_code used above, so it works from the same profile
            // choice.
            ws_message = of_create_action(action_id, request_id, service_code, request_code, elrilin_function_code, action_required, finalised_ind, officer_assigned, caller_responsible_code, email_officer, comment_text, position_no_2, reopen);
            // Success is tested without regard to case, so "Success" and "SUCCESS" both count; any
            // other text becomes the returned message.
            if(global::Sybase.PowerBuilder.PBSystemFunctions.Upper(ws_message) == new global::Sybase.PowerBuilder.PBString("SUCCESS"))
            {
                // On success only action_id is set; ws_status and ws_message keep the values the
                // object was created with.
                ds_action_details.action_id = action_id;
            }
            else
            {
                // The action row and both event entries were already written before
                // of_create_action reported failure; only the returned status reflects the
                // failure.
                ds_action_details.ws_status = (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(-1);
                ds_action_details.ws_message = ws_message;
            }
        }
        // Every path ends here except the four early rejections, which return the same object
        // directly.
        return ds_action_details;
    }

}
