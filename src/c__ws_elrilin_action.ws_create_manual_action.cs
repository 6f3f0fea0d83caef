using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_elrilin_action : global::Sybase.PowerBuilder.PBNonVisualObject
{
    /// <summary>
    /// Web method that adds a manual action to a request's workflow. It returns a c__action_manual
    /// whose ws_status is -1 with ws_message filled on any rejection, or whose action_id is set
    /// when the action is created.
    /// </summary>
    [global::Sybase.PowerBuilder.PBFunction("ws_create_manual_action", global::Sybase.PowerBuilder.PBModifier.None, (global::Sybase.PowerBuilder.PBFunctionType)4)]
    public virtual global::c__action_manual ws_create_manual_action(global::Sybase.PowerBuilder.PBString user_id, global::Sybase.PowerBuilder.PBString password, global::Sybase.PowerBuilder.PBLong request_id, global::Sybase.PowerBuilder.PBString action_required, global::Sybase.PowerBuilder.PBString officer_assigned, global::Sybase.PowerBuilder.PBDate due_date, global::Sybase.PowerBuilder.PBString email_officer, global::Sybase.PowerBuilder.PBString comment_text, global::Sybase.PowerBuilder.PBBoolean reopen)
    {
        // declarations
        global::Sybase.PowerBuilder.PBLong action_id = global::Sybase.PowerBuilder.PBLong.DefaultValue;
        global::Sybase.PowerBuilder.PBLong position_no = global::Sybase.PowerBuilder.PBLong.DefaultValue;
        global::Sybase.PowerBuilder.PBLong position_no_2 = global::Sybase.PowerBuilder.PBLong.DefaultValue;
        global::Sybase.PowerBuilder.PBLong cnt = global::Sybase.PowerBuilder.PBLong.DefaultValue;
        global::Sybase.PowerBuilder.PBString elrilin_function_code = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString service_code = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString request_code = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString function_code = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString oride_ind = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString status_ind = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString terminate_ind = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString finalised_ind = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString action_text = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString ws_message = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString stringAnyVar = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBDateTime created_on = global::Sybase.PowerBuilder.PBDateTime.DefaultValue;
        global::Sybase.PowerBuilder.PBDateTime trigger_date = global::Sybase.PowerBuilder.PBDateTime.DefaultValue;
        global::Sybase.PowerBuilder.PBDateTime response_date = global::Sybase.PowerBuilder.PBDateTime.DefaultValue;
        global::Sybase.PowerBuilder.PBDateTime response_time = global::Sybase.PowerBuilder.PBDateTime.DefaultValue;
        global::Sybase.PowerBuilder.PBBoolean validated = global::Sybase.PowerBuilder.PBBoolean.DefaultValue;
        // variables
        global::c__login_result l_login_result = default(global::c__login_result);
        global::c__st_rs_event_ret l_st_event_ret = default(global::c__st_rs_event_ret);
        global::c__action_manual ds_action_details = default(global::c__action_manual);
        
        // Code
        l_login_result = (global::c__login_result)((global::Sybase.PowerBuilder.IPBSession)global::Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(global::c__login_result));
        l_st_event_ret = (global::c__st_rs_event_ret)((global::Sybase.PowerBuilder.IPBSession)global::Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(global::c__st_rs_event_ret));
        ds_action_details = (global::c__action_manual)((global::Sybase.PowerBuilder.IPBSession)global::Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(global::c__action_manual));
        // The login result is cloned into a local instance, so later changes here never touch the
        // object f_check_login returned. Only its validated flag and message are read.
        l_login_result = (global::c__login_result)global::Sybase.PowerBuilder.PBSystemFunctions.PBClone((global::Sybase.PowerBuilder.PBPowerObject)global::c__f_check_login.f_check_login(user_id, password));
        validated = l_login_result.validated;
        ws_message = l_login_result.ws_message;
        // A failed login stops all further work. The caller gets status -1 together with the login
        // check's own message, and no database access happens.
        if((bool)(validated == new global::Sybase.PowerBuilder.PBBoolean(false)))
        {
            ds_action_details.ws_status = (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(-1);
            ds_action_details.ws_message = ws_message;
        }
        else
        {
            // From here on the caller is authenticated, and every query runs on the application's
            // shared sqlca transaction.
            response_time.SetNull();
            global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy2 = new global::Sybase.PowerBuilder.IPBValue[1];
            ipbVarProxy2[0] = (global::Sybase.PowerBuilder.IPBValue)stringAnyVar;
            global::System.IntPtr ipbVarProxy18 = ((global::Sybase.PowerBuilder.PBSessionBase)global::Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis;
            // This looks up the caller's responsible_code. The result stays in stringAnyVar and is
            // used several times later: as action_text in the insert, as s_officer on both event
            // entries, and as the creating officer passed to of_create_action. If the user has no
            // sr_responsible row, every one of those places receives whatever the select leaves in
            // the variable.
            string[] ipbVarProxy30 = {"select responsible_code     from sr_responsible    where user_id = "," "};
            global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy31 = new global::Sybase.PowerBuilder.IPBValue[1];
            ipbVarProxy31[0] = (global::Sybase.PowerBuilder.IPBValue)user_id;
            global::Sybase.PowerBuilder.DB.DBStatement dBStatementProxy35 = new global::Sybase.PowerBuilder.DB.DBStatement(ipbVarProxy30, ipbVarProxy31);
            global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] ipbVarProxy36 = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
            ipbVarProxy36[0] = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            global::Sybase.PowerBuilder.DB.DBStatement dBStatementProxy39 = new global::Sybase.PowerBuilder.DB.DBStatement(dBStatementProxy35, ipbVarProxy36);
            global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy52 = new global::Sybase.PowerBuilder.IPBValue[1];
            ipbVarProxy52[0] = (global::Sybase.PowerBuilder.IPBValue)user_id;
            global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy68 = ipbVarProxy52;
            global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy90 = ipbVarProxy2;
            global::Sybase.PowerBuilder.PBDataType[] ipbVarProxy91 = new global::Sybase.PowerBuilder.PBDataType[1];
            ipbVarProxy91[0] = global::Sybase.PowerBuilder.PBDataType.String;
            global::Sybase.PowerBuilder.DB.PBSQL.Select(ipbVarProxy18, (global::Sybase.PowerBuilder.DB.DBStatement)dBStatementProxy39, ipbVarProxy68, ipbVarProxy90, ipbVarProxy91, global::c__traveller.GetCurrentApplication().sqlca);
            stringAnyVar = (global::Sybase.PowerBuilder.PBString)ipbVarProxy2[0];
            global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy3 = new global::Sybase.PowerBuilder.IPBValue[3];
            ipbVarProxy3[0] = (global::Sybase.PowerBuilder.IPBValue)service_code;
            ipbVarProxy3[1] = (global::Sybase.PowerBuilder.IPBValue)request_code;
            ipbVarProxy3[2] = (global::Sybase.PowerBuilder.IPBValue)function_code;
            global::System.IntPtr ipbVarProxy19 = ((global::Sybase.PowerBuilder.PBSessionBase)global::Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis;
            // These three codes identify the request's type. Every later lookup, whether of the
            // action list, the override flag or the position profile, is keyed on them.
            string[] ipbVarProxy32 = {"select service_code,request_code,function_code     from sr_requests    where request_id = "," "};
            global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy33 = new global::Sybase.PowerBuilder.IPBValue[1];
            ipbVarProxy33[0] = (global::Sybase.PowerBuilder.IPBValue)request_id;
            global::Sybase.PowerBuilder.DB.DBStatement dBStatementProxy51 = new global::Sybase.PowerBuilder.DB.DBStatement(ipbVarProxy32, ipbVarProxy33);
            global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] ipbVarProxy43 = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[3];
            ipbVarProxy43[0] = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            ipbVarProxy43[1] = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            ipbVarProxy43[2] = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            global::Sybase.PowerBuilder.DB.DBStatement dBStatementProxy53 = new global::Sybase.PowerBuilder.DB.DBStatement(dBStatementProxy51, ipbVarProxy43);
            global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy54 = new global::Sybase.PowerBuilder.IPBValue[1];
            ipbVarProxy54[0] = (global::Sybase.PowerBuilder.IPBValue)request_id;
            global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy69 = ipbVarProxy54;
            global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy92 = ipbVarProxy3;
            global::Sybase.PowerBuilder.PBDataType[] ipbVarProxy93 = new global::Sybase.PowerBuilder.PBDataType[3];
            ipbVarProxy93[0] = global::Sybase.PowerBuilder.PBDataType.String;
            ipbVarProxy93[1] = global::Sybase.PowerBuilder.PBDataType.String;
            ipbVarProxy93[2] = global::Sybase.PowerBuilder.PBDataType.String;
            global::Sybase.PowerBuilder.DB.PBSQL.Select(ipbVarProxy19, (global::Sybase.PowerBuilder.DB.DBStatement)dBStatementProxy53, ipbVarProxy69, ipbVarProxy92, ipbVarProxy93, global::c__traveller.GetCurrentApplication().sqlca);
            service_code = (global::Sybase.PowerBuilder.PBString)ipbVarProxy3[0];
            request_code = (global::Sybase.PowerBuilder.PBString)ipbVarProxy3[1];
            function_code = (global::Sybase.PowerBuilder.PBString)ipbVarProxy3[2];
            // An override flag is looked up only when the request carries a function code. A null
            // or empty function code goes straight to finalised_ind "N".
            if((bool)(!(global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((global::Sybase.PowerBuilder.PBAny)function_code) | function_code == (global::Sybase.PowerBuilder.PBString)new global::Sybase.PowerBuilder.PBString(""))))
            {
                global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy6 = new global::Sybase.PowerBuilder.IPBValue[1];
                ipbVarProxy6[0] = (global::Sybase.PowerBuilder.IPBValue)oride_ind;
                global::System.IntPtr ipbVarProxy21 = ((global::Sybase.PowerBuilder.PBSessionBase)global::Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis;
                string[] ipbVarProxy34 = {"select oride_ind     from sr_request_fncts    where service_code = ","    and request_code = ","    and function_code = "," "};
                global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy35 = new global::Sybase.PowerBuilder.IPBValue[3];
                ipbVarProxy35[0] = (global::Sybase.PowerBuilder.IPBValue)service_code;
                ipbVarProxy35[1] = (global::Sybase.PowerBuilder.IPBValue)request_code;
                ipbVarProxy35[2] = (global::Sybase.PowerBuilder.IPBValue)function_code;
                global::Sybase.PowerBuilder.DB.DBStatement dBStatementProxy63 = new global::Sybase.PowerBuilder.DB.DBStatement(ipbVarProxy34, ipbVarProxy35);
                global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] ipbVarProxy48 = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
                ipbVarProxy48[0] = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
                global::Sybase.PowerBuilder.DB.DBStatement dBStatementProxy67 = new global::Sybase.PowerBuilder.DB.DBStatement(dBStatementProxy63, ipbVarProxy48);
                global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy70 = new global::Sybase.PowerBuilder.IPBValue[3];
                ipbVarProxy70[0] = (global::Sybase.PowerBuilder.IPBValue)service_code;
                ipbVarProxy70[1] = (global::Sybase.PowerBuilder.IPBValue)request_code;
                ipbVarProxy70[2] = (global::Sybase.PowerBuilder.IPBValue)function_code;
                global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy95 = ipbVarProxy70;
                global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy104 = ipbVarProxy6;
                global::Sybase.PowerBuilder.PBDataType[] ipbVarProxy105 = new global::Sybase.PowerBuilder.PBDataType[1];
                ipbVarProxy105[0] = global::Sybase.PowerBuilder.PBDataType.String;
                global::Sybase.PowerBuilder.DB.PBSQL.Select(ipbVarProxy21, (global::Sybase.PowerBuilder.DB.DBStatement)dBStatementProxy67, ipbVarProxy95, ipbVarProxy104, ipbVarProxy105, global::c__traveller.GetCurrentApplication().sqlca);
                oride_ind = (global::Sybase.PowerBuilder.PBString)ipbVarProxy6[0];
                // A null or empty override flag falls back to "N". Any other value, including
                // values other than "Y", is copied into finalised_ind unchanged and later passed
                // to of_create_action.
                if((bool)(!(global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((global::Sybase.PowerBuilder.PBAny)oride_ind) | oride_ind == (global::Sybase.PowerBuilder.PBString)new global::Sybase.PowerBuilder.PBString(""))))
                {
                    finalised_ind = oride_ind;
                }
                else
                {
                    finalised_ind = (global::Sybase.PowerBuilder.PBString)new global::Sybase.PowerBuilder.PBString("N");
                }
            }
            else
            {
                finalised_ind = (global::Sybase.PowerBuilder.PBString)new global::Sybase.PowerBuilder.PBString("N");
            }
            // When finalised_ind is "N", the function-specific setup is ignored and lookups use an
            // empty function code. Otherwise the request's own function code is used. As a result,
            // the action-code count and the position profile below read either the generic rows or
            // the function-specific rows, never both.
            if((bool)(finalised_ind == (global::Sybase.PowerBuilder.PBString)new global::Sybase.PowerBuilder.PBString("N")))
            {
                elrilin_function_code = (global::Sybase.PowerBuilder.PBString)new global::Sybase.PowerBuilder.PBString("");
            }
            else
            {
                elrilin_function_code = (global::Sybase.PowerBuilder.PBString)function_code;
            }
            global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy5 = new global::Sybase.PowerBuilder.IPBValue[1];
            ipbVarProxy5[0] = (global::Sybase.PowerBuilder.IPBValue)cnt;
            global::System.IntPtr ipbVarProxy22 = ((global::Sybase.PowerBuilder.PBSessionBase)global::Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis;
            // This counts the configured action codes for the request type, keyed on
            // elrilin_function_code rather than function_code. A count of zero rejects the call with
            // "Action Required not found". The count is not filtered by the action_required value
            // the caller passed.
            string[] ipbVarProxy36_2 = {"select count (assign_code)    from sr_actn_reqd_code    where service_code = ","    and request_code = ","    and function_code = "," "};
            global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy37 = new global::Sybase.PowerBuilder.IPBValue[3];
            ipbVarProxy37[0] = (global::Sybase.PowerBuilder.IPBValue)service_code;
            ipbVarProxy37[1] = (global::Sybase.PowerBuilder.IPBValue)request_code;
            ipbVarProxy37[2] = (global::Sybase.PowerBuilder.IPBValue)elrilin_function_code;
            global::Sybase.PowerBuilder.DB.DBStatement dBStatementProxy73 = new global::Sybase.PowerBuilder.DB.DBStatement(ipbVarProxy36_2, ipbVarProxy37);
            global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] ipbVarProxy50 = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
            ipbVarProxy50[0] = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            global::Sybase.PowerBuilder.DB.DBStatement dBStatementProxy74 = new global::Sybase.PowerBuilder.DB.DBStatement(dBStatementProxy73, ipbVarProxy50);
            global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy71 = new global::Sybase.PowerBuilder.IPBValue[3];
            ipbVarProxy71[0] = (global::Sybase.PowerBuilder.IPBValue)service_code;
            ipbVarProxy71[1] = (global::Sybase.PowerBuilder.IPBValue)request_code;
            ipbVarProxy71[2] = (global::Sybase.PowerBuilder.IPBValue)elrilin_function_code;
            global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy102 = ipbVarProxy71;
            global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy106 = ipbVarProxy5;
            global::Sybase.PowerBuilder.PBDataType[] ipbVarProxy107 = new global::Sybase.PowerBuilder.PBDataType[1];
            ipbVarProxy107[0] = global::Sybase.PowerBuilder.PBDataType.Long;
            global::Sybase.PowerBuilder.DB.PBSQL.Select(ipbVarProxy22, (global::Sybase.PowerBuilder.DB.DBStatement)dBStatementProxy74, ipbVarProxy102, ipbVarProxy106, ipbVarProxy107, global::c__traveller.GetCurrentApplication().sqlca);
            cnt = (global::Sybase.PowerBuilder.PBLong)ipbVarProxy5[0];
            if((bool)(cnt == (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(0)))
            {
                ds_action_details.ws_status = (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(-1);
                ds_action_details.ws_message = (global::Sybase.PowerBuilder.PBString)new global::Sybase.PowerBuilder.PBString("Action Required not found");
                return ds_action_details;
            }
            global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy8 = new global::Sybase.PowerBuilder.IPBValue[2];
            ipbVarProxy8[0] = (global::Sybase.PowerBuilder.IPBValue)status_ind;
            ipbVarProxy8[1] = (global::Sybase.PowerBuilder.IPBValue)terminate_ind;
            global::System.IntPtr ipbVarProxy23 = ((global::Sybase.PowerBuilder.PBSessionBase)global::Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis;
            // This checks the officer the action is assigned to, not the caller. A status_ind of
            // "N" or a terminate_ind of "Y" rejects the call. If the officer code has no row at
            // all, neither indicator matches and the call continues.
            string[] ipbVarProxy38 = {"select status_ind,terminate_ind     from sr_responsible    where responsible_code = "," "};
            global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy39 = new global::Sybase.PowerBuilder.IPBValue[1];
            ipbVarProxy39[0] = (global::Sybase.PowerBuilder.IPBValue)officer_assigned;
            global::Sybase.PowerBuilder.DB.DBStatement dBStatementProxy77 = new global::Sybase.PowerBuilder.DB.DBStatement(ipbVarProxy38, ipbVarProxy39);
            global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] ipbVarProxy55 = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[2];
            ipbVarProxy55[0] = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            ipbVarProxy55[1] = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            global::Sybase.PowerBuilder.DB.DBStatement dBStatementProxy80 = new global::Sybase.PowerBuilder.DB.DBStatement(dBStatementProxy77, ipbVarProxy55);
            global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy72 = new global::Sybase.PowerBuilder.IPBValue[1];
            ipbVarProxy72[0] = (global::Sybase.PowerBuilder.IPBValue)officer_assigned;
            global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy103 = ipbVarProxy72;
            global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy108 = ipbVarProxy8;
            global::Sybase.PowerBuilder.PBDataType[] ipbVarProxy109 = new global::Sybase.PowerBuilder.PBDataType[2];
            ipbVarProxy109[0] = global::Sybase.PowerBuilder.PBDataType.String;
            ipbVarProxy109[1] = global::Sybase.PowerBuilder.PBDataType.String;
            global::Sybase.PowerBuilder.DB.PBSQL.Select(ipbVarProxy23, (global::Sybase.PowerBuilder.DB.DBStatement)dBStatementProxy80, ipbVarProxy103, ipbVarProxy108, ipbVarProxy109, global::c__traveller.GetCurrentApplication().sqlca);
            status_ind = (global::Sybase.PowerBuilder.PBString)ipbVarProxy8[0];
            terminate_ind = (global::Sybase.PowerBuilder.PBString)ipbVarProxy8[1];
            if((bool)(status_ind == (global::Sybase.PowerBuilder.PBString)new global::Sybase.PowerBuilder.PBString("N") | terminate_ind == (global::Sybase.PowerBuilder.PBString)new global::Sybase.PowerBuilder.PBString("Y")))
            {
                ds_action_details.ws_status = (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(-1);
                ds_action_details.ws_message = (global::Sybase.PowerBuilder.PBString)new global::Sybase.PowerBuilder.PBString("Officer not available");
                return ds_action_details;
            }
            // In a non-reopen call, a request that is already finalised cannot take a new manual
            // action. A reopen call skips this check entirely.
            if((bool)(reopen == new global::Sybase.PowerBuilder.PBBoolean(false)))
            {
                // oride_ind is reused here to hold the request's finalised_ind. The earlier
                // override value is not needed again, because finalised_ind already holds the
                // result.
                global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy10 = new global::Sybase.PowerBuilder.IPBValue[1];
                ipbVarProxy10[0] = (global::Sybase.PowerBuilder.IPBValue)oride_ind;
                global::System.IntPtr ipbVarProxy23_2 = ((global::Sybase.PowerBuilder.PBSessionBase)global::Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis;
                string[] ipbVarProxy38_2 = {"select finalised_ind     from sr_requests    where request_id = "," "};
                global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy39_2 = new global::Sybase.PowerBuilder.IPBValue[1];
                ipbVarProxy39_2[0] = (global::Sybase.PowerBuilder.IPBValue)request_id;
                global::Sybase.PowerBuilder.DB.DBStatement dBStatementProxy78 = new global::Sybase.PowerBuilder.DB.DBStatement(ipbVarProxy38_2, ipbVarProxy39_2);
                global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] ipbVarProxy67 = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
                ipbVarProxy67[0] = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
                global::Sybase.PowerBuilder.DB.DBStatement dBStatementProxy81 = new global::Sybase.PowerBuilder.DB.DBStatement(dBStatementProxy78, ipbVarProxy67);
                global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy72_2 = new global::Sybase.PowerBuilder.IPBValue[1];
                ipbVarProxy72_2[0] = (global::Sybase.PowerBuilder.IPBValue)request_id;
                global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy103_2 = ipbVarProxy72_2;
                global::Sybase.PowerBuilder.PBDataType[] ipbVarProxy107_2 = new global::Sybase.PowerBuilder.PBDataType[1];
                ipbVarProxy107_2[0] = global::Sybase.PowerBuilder.PBDataType.String;
                global::Sybase.PowerBuilder.PBDataType[] ipbVarProxy88_2 = ipbVarProxy107_2;
                global::Sybase.PowerBuilder.DB.PBSQL.Select(ipbVarProxy23_2, (global::Sybase.PowerBuilder.DB.DBStatement)dBStatementProxy81, ipbVarProxy103_2, ipbVarProxy10, ipbVarProxy88_2, global::c__traveller.GetCurrentApplication().sqlca);
                oride_ind = (global::Sybase.PowerBuilder.PBString)ipbVarProxy10[0];
                // Only the exact value "Y" blocks the call. Null or any other value lets it
                // continue.
                if((bool)(oride_ind == (global::Sybase.PowerBuilder.PBString)new global::Sybase.PowerBuilder.PBString("Y")))
                {
                    ds_action_details.ws_status = (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(-1);
                    ds_action_details.ws_message = (global::Sybase.PowerBuilder.PBString)new global::Sybase.PowerBuilder.PBString("Cannot add manual action to finalised requests");
                    return ds_action_details;
                }
            }
            // The new position is the highest existing position plus 10. For example, a maximum of
            // 40 gives 50. A non-reopen call takes the maximum from the request type's profile in
            // sr_req_profile.
            if((bool)(reopen == new global::Sybase.PowerBuilder.PBBoolean(false)))
            {
                global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy12_2 = new global::Sybase.PowerBuilder.IPBValue[1];
                ipbVarProxy12_2[0] = (global::Sybase.PowerBuilder.IPBValue)position_no;
                global::System.IntPtr ipbVarProxy24 = ((global::Sybase.PowerBuilder.PBSessionBase)global::Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis;
                // This query uses elrilin_function_code, so it reads the same generic or
                // function-specific profile that the action-code count used.
                string[] ipbVarProxy40 = {"select max (position_no)    from sr_req_profile    where service_code = ","    and request_code = ","    and function_code = "," "};
                global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy41 = new global::Sybase.PowerBuilder.IPBValue[3];
                ipbVarProxy41[0] = (global::Sybase.PowerBuilder.IPBValue)service_code;
                ipbVarProxy41[1] = (global::Sybase.PowerBuilder.IPBValue)request_code;
                ipbVarProxy41[2] = (global::Sybase.PowerBuilder.IPBValue)elrilin_function_code;
                global::Sybase.PowerBuilder.DB.DBStatement dBStatementProxy82 = new global::Sybase.PowerBuilder.DB.DBStatement(ipbVarProxy40, ipbVarProxy41);
                global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] ipbVarProxy58 = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
                ipbVarProxy58[0] = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
                global::Sybase.PowerBuilder.DB.DBStatement dBStatementProxy83 = new global::Sybase.PowerBuilder.DB.DBStatement(dBStatementProxy82, ipbVarProxy58);
                global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy73 = new global::Sybase.PowerBuilder.IPBValue[3];
                ipbVarProxy73[0] = (global::Sybase.PowerBuilder.IPBValue)service_code;
                ipbVarProxy73[1] = (global::Sybase.PowerBuilder.IPBValue)request_code;
                ipbVarProxy73[2] = (global::Sybase.PowerBuilder.IPBValue)elrilin_function_code;
                global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy104_2 = ipbVarProxy73;
                global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy108_2 = ipbVarProxy12_2;
                global::Sybase.PowerBuilder.PBDataType[] ipbVarProxy109_2 = new global::Sybase.PowerBuilder.PBDataType[1];
                ipbVarProxy109_2[0] = global::Sybase.PowerBuilder.PBDataType.Long;
                global::Sybase.PowerBuilder.DB.PBSQL.Select(ipbVarProxy24, (global::Sybase.PowerBuilder.DB.DBStatement)dBStatementProxy83, ipbVarProxy104_2, ipbVarProxy108_2, ipbVarProxy109_2, global::c__traveller.GetCurrentApplication().sqlca);
                position_no = (global::Sybase.PowerBuilder.PBLong)ipbVarProxy12_2[0];
                // Adding a step of 10 keeps the new action after every profiled step. Reading the
                // maximum and inserting later are separate statements, so two concurrent calls can
                // compute the same position.
                position_no_2 = position_no + (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(10);
            }
            else
            {
                // A reopen call places the action after the highest position already assigned to
                // this particular request in sr_assigned_to. Its workflow may have moved past the
                // template profile, so the template maximum is not used here.
                global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy14 = new global::Sybase.PowerBuilder.IPBValue[1];
                ipbVarProxy14[0] = (global::Sybase.PowerBuilder.IPBValue)position_no;
                global::System.IntPtr ipbVarProxy25 = ((global::Sybase.PowerBuilder.PBSessionBase)global::Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis;
                string[] ipbVarProxy42 = {"select max (position_no)    from sr_assigned_to    where request_id = "," "};
                global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy43_2 = new global::Sybase.PowerBuilder.IPBValue[1];
                ipbVarProxy43_2[0] = (global::Sybase.PowerBuilder.IPBValue)request_id;
                global::Sybase.PowerBuilder.DB.DBStatement dBStatementProxy84 = new global::Sybase.PowerBuilder.DB.DBStatement(ipbVarProxy42, ipbVarProxy43_2);
                global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] ipbVarProxy76 = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
                ipbVarProxy76[0] = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
                global::Sybase.PowerBuilder.DB.DBStatement dBStatementProxy85 = new global::Sybase.PowerBuilder.DB.DBStatement(dBStatementProxy84, ipbVarProxy76);
                global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy74 = new global::Sybase.PowerBuilder.IPBValue[1];
                ipbVarProxy74[0] = (global::Sybase.PowerBuilder.IPBValue)request_id;
                global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy105_2 = ipbVarProxy74;
                global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy109_3 = ipbVarProxy14;
                global::Sybase.PowerBuilder.PBDataType[] ipbVarProxy110 = new global::Sybase.PowerBuilder.PBDataType[1];
                ipbVarProxy110[0] = global::Sybase.PowerBuilder.PBDataType.Long;
                global::Sybase.PowerBuilder.DB.PBSQL.Select(ipbVarProxy25, (global::Sybase.PowerBuilder.DB.DBStatement)dBStatementProxy85, ipbVarProxy105_2, ipbVarProxy109_3, ipbVarProxy110, global::c__traveller.GetCurrentApplication().sqlca);
                position_no = (global::Sybase.PowerBuilder.PBLong)ipbVarProxy14[0];
                position_no_2 = position_no + (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(10);
            }
            global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy16 = new global::Sybase.PowerBuilder.IPBValue[1];
            ipbVarProxy16[0] = (global::Sybase.PowerBuilder.IPBValue)cnt;
            global::System.IntPtr ipbVarProxy26 = ((global::Sybase.PowerBuilder.PBSessionBase)global::Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis;
            // This checks whether a manual action row already sits at the computed position for
            // this request.
            string[] ipbVarProxy44 = {"select count (request_id)    from sr_req_manual_act    where request_id = ","    and position_no = "," "};
            global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy45 = new global::Sybase.PowerBuilder.IPBValue[2];
            ipbVarProxy45[0] = (global::Sybase.PowerBuilder.IPBValue)request_id;
            ipbVarProxy45[1] = (global::Sybase.PowerBuilder.IPBValue)position_no_2;
            global::Sybase.PowerBuilder.DB.DBStatement dBStatementProxy86 = new global::Sybase.PowerBuilder.DB.DBStatement(ipbVarProxy44, ipbVarProxy45);
            global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] ipbVarProxy85 = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
            ipbVarProxy85[0] = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            global::Sybase.PowerBuilder.DB.DBStatement dBStatementProxy87 = new global::Sybase.PowerBuilder.DB.DBStatement(dBStatementProxy86, ipbVarProxy85);
            global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy75 = new global::Sybase.PowerBuilder.IPBValue[2];
            ipbVarProxy75[0] = (global::Sybase.PowerBuilder.IPBValue)request_id;
            ipbVarProxy75[1] = (global::Sybase.PowerBuilder.IPBValue)position_no_2;
            global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy106_2 = ipbVarProxy75;
            global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy110_2 = ipbVarProxy16;
            global::Sybase.PowerBuilder.PBDataType[] ipbVarProxy111 = new global::Sybase.PowerBuilder.PBDataType[1];
            ipbVarProxy111[0] = global::Sybase.PowerBuilder.PBDataType.Long;
            global::Sybase.PowerBuilder.DB.PBSQL.Select(ipbVarProxy26, (global::Sybase.PowerBuilder.DB.DBStatement)dBStatementProxy87, ipbVarProxy106_2, ipbVarProxy110_2, ipbVarProxy111, global::c__traveller.GetCurrentApplication().sqlca);
            cnt = (global::Sybase.PowerBuilder.PBLong)ipbVarProxy16[0];
            // Any existing manual action at that position is deleted and committed before the new
            // row is inserted. Repeating the call for the same request therefore replaces the
            // earlier manual action instead of adding a second one. The commit happens here,
            // before the insert, so the deletion stands even if a later step fails.
            if((bool)(cnt > (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(0)))
            {
                global::System.IntPtr ipbVarProxy27 = ((global::Sybase.PowerBuilder.PBSessionBase)global::Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis;
                string[] ipbVarProxy46 = {"delete from sr_req_manual_act where request_id = ","    and position_no = "," "};
                global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy47 = new global::Sybase.PowerBuilder.IPBValue[2];
                ipbVarProxy47[0] = (global::Sybase.PowerBuilder.IPBValue)request_id;
                ipbVarProxy47[1] = (global::Sybase.PowerBuilder.IPBValue)position_no_2;
                global::Sybase.PowerBuilder.DB.DBStatement dBStatementProxy88 = new global::Sybase.PowerBuilder.DB.DBStatement(ipbVarProxy46, ipbVarProxy47);
                global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy18_2 = new global::Sybase.PowerBuilder.IPBValue[2];
                ipbVarProxy18_2[0] = (global::Sybase.PowerBuilder.IPBValue)request_id;
                ipbVarProxy18_2[1] = (global::Sybase.PowerBuilder.IPBValue)position_no_2;
                global::Sybase.PowerBuilder.DB.PBSQL.Delete(ipbVarProxy27, (global::Sybase.PowerBuilder.DB.DBStatement)dBStatementProxy88, ipbVarProxy18_2, global::c__traveller.GetCurrentApplication().sqlca);
                global::Sybase.PowerBuilder.DB.PBSQL.Commit(((global::Sybase.PowerBuilder.PBSessionBase)global::Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis, global::c__traveller.GetCurrentApplication().sqlca);
            }
            // action_text takes the caller's responsible_code that was read at the start.
            action_text = (global::Sybase.PowerBuilder.PBString)stringAnyVar;
            // created_on is the server's current date and time.
            created_on = (global::Sybase.PowerBuilder.PBDateTime)global::Sybase.PowerBuilder.PBSystemFunctions.DateTime((global::Sybase.PowerBuilder.PBDate)global::Sybase.PowerBuilder.PBSystemFunctions.Today(), (global::Sybase.PowerBuilder.PBTime)global::Sybase.PowerBuilder.PBSystemFunctions.Now());
            // trigger_date is the due date at midnight.
            trigger_date = (global::Sybase.PowerBuilder.PBDateTime)global::Sybase.PowerBuilder.PBSystemFunctions.DateTime((global::Sybase.PowerBuilder.PBDate)due_date, (global::Sybase.PowerBuilder.PBTime)global::Sybase.PowerBuilder.PBSystemFunctions.Time((global::Sybase.PowerBuilder.PBString)new global::Sybase.PowerBuilder.PBString("00:00:00")));
            // response_date pairs the due date with the current time of day. For example, a due
            // date of the 5th with the call made at 14:30 gives the 5th at 14:30.
            response_date = (global::Sybase.PowerBuilder.PBDateTime)global::Sybase.PowerBuilder.PBSystemFunctions.DateTime((global::Sybase.PowerBuilder.PBDate)due_date, (global::Sybase.PowerBuilder.PBTime)global::Sybase.PowerBuilder.PBSystemFunctions.Now());
            // A new action number is obtained only after all checks have passed, so rejected calls
            // never take one.
            action_id = global::c__f_get_action_id.f_get_action_id();
            global::System.IntPtr ipbVarProxy28 = ((global::Sybase.PowerBuilder.PBSessionBase)global::Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis;
            // Only nine columns come from variables: request, action id, position, assign code,
            // responsible officer, trigger_date, response_date, action_text and created_on. Every
            // other column is a fixed literal, including create_now 'Y'. The values must stay in
            // the same order as the column list, and the nine bound values must match the
            // placeholders in order.
            string[] ipbVarProxy48_2 = {"insert into sr_req_manual_act (request_id,action_id,position_no,assign_code,responsible_code,mail_notify,priority_code,response_days,response_hrs,response_mins,   response_date,response_time,include_sat,include_sun,include_hols,include_shols,action_format,notify_client,acknowledge_code,   weekend_ind,after_pos_no,cal_code,after_pos_no_outcome,change_action_reqd,change_action_officer,change_priority,   skip_time_taken,fasttrack,allow_reject,on_reject_ind,in_id_no,after_action_id,created_by,created_on,trigger_date,trigger_time,create_now)   values (",",",",",",",",",",'N','',0,0,0,",",",",'N','N','N','N','D','N','',   'N',0,'','','N','N','N','N','N','N','N',0,0,",",",",'','','Y')"};
            global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy49 = new global::Sybase.PowerBuilder.IPBValue[9];
            ipbVarProxy49[0] = (global::Sybase.PowerBuilder.IPBValue)request_id;
            ipbVarProxy49[1] = (global::Sybase.PowerBuilder.IPBValue)action_id;
            ipbVarProxy49[2] = (global::Sybase.PowerBuilder.IPBValue)position_no_2;
            ipbVarProxy49[3] = (global::Sybase.PowerBuilder.IPBValue)action_required;
            ipbVarProxy49[4] = (global::Sybase.PowerBuilder.IPBValue)officer_assigned;
            ipbVarProxy49[5] = (global::Sybase.PowerBuilder.IPBValue)trigger_date;
            ipbVarProxy49[6] = (global::Sybase.PowerBuilder.IPBValue)response_date;
            ipbVarProxy49[7] = (global::Sybase.PowerBuilder.IPBValue)action_text;
            ipbVarProxy49[8] = (global::Sybase.PowerBuilder.IPBValue)created_on;
            global::Sybase.PowerBuilder.DB.DBStatement dBStatementProxy89 = new global::Sybase.PowerBuilder.DB.DBStatement(ipbVarProxy48_2, ipbVarProxy49);
            global::Sybase.PowerBuilder.IPBValue[] ipbVarProxy19_2 = new global::Sybase.PowerBuilder.IPBValue[9];
            ipbVarProxy19_2[0] = (global::Sybase.PowerBuilder.IPBValue)request_id;
            ipbVarProxy19_2[1] = (global::Sybase.PowerBuilder.IPBValue)action_id;
            ipbVarProxy19_2[2] = (global::Sybase.PowerBuilder.IPBValue)position_no_2;
            ipbVarProxy19_2[3] = (global::Sybase.PowerBuilder.IPBValue)action_required;
            ipbVarProxy19_2[4] = (global::Sybase.PowerBuilder.IPBValue)officer_assigned;
            ipbVarProxy19_2[5] = (global::Sybase.PowerBuilder.IPBValue)trigger_date;
            ipbVarProxy19_2[6] = (global::Sybase.PowerBuilder.IPBValue)response_date;
            ipbVarProxy19_2[7] = (global::Sybase.PowerBuilder.IPBValue)action_text;
            ipbVarProxy19_2[8] = (global::Sybase.PowerBuilder.IPBValue)created_on;
            // The insert is not committed in this method. Whether it persists depends on
            // of_create_action or a later commit on the same transaction.
            global::Sybase.PowerBuilder.DB.PBSQL.Insert(ipbVarProxy28, (global::Sybase.PowerBuilder.DB.DBStatement)dBStatementProxy89, ipbVarProxy19_2, global::c__traveller.GetCurrentApplication().sqlca);
            if((bool)(global::c__traveller.GetCurrentApplication().sqlca.SQLCode < (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(0)))
            {
                ds_action_details.ws_status = (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(-1);
                ds_action_details.ws_message = (global::Sybase.PowerBuilder.PBString)new global::Sybase.PowerBuilder.PBString("Action could not be created");
                return ds_action_details;
            }
            // The first event entry records the new action against the request, with class "R" and
            // the request id as key.
            l_st_event_ret.s_key_id.AssignFrom((global::Sybase.PowerBuilder.PBDecimal)request_id);
            l_st_event_ret.s_class = (global::Sybase.PowerBuilder.PBString)new global::Sybase.PowerBuilder.PBString("R");
            l_st_event_ret.s_type = (global::Sybase.PowerBuilder.PBString)new global::Sybase.PowerBuilder.PBString("New Manual Action");
            l_st_event_ret.s_officer = (global::Sybase.PowerBuilder.PBString)stringAnyVar;
            // oride_ind is reused once more, this time to build the event description. For
            // example, action 1234 gives "Created Action ID 1234".
            oride_ind = (global::Sybase.PowerBuilder.PBString)new global::Sybase.PowerBuilder.PBString("Created Action ID ") + (global::Sybase.PowerBuilder.PBString)global::Sybase.PowerBuilder.PBSystemFunctions.String((global::Sybase.PowerBuilder.PBAny)action_id);
            l_st_event_ret.s_desc = (global::Sybase.PowerBuilder.PBString)oride_ind;
            l_st_event_ret.s_officer = (global::Sybase.PowerBuilder.PBString)stringAnyVar;
            global::c__f_rs_set_event_entry.f_rs_set_event_entry(l_st_event_ret);
            // The second event entry reuses the same structure with class "A" and the action id as
            // key. s_type and s_desc carry over unchanged from the first entry.
            l_st_event_ret.s_key_id.AssignFrom((global::Sybase.PowerBuilder.PBDecimal)action_id);
            l_st_event_ret.s_class = (global::Sybase.PowerBuilder.PBString)new global::Sybase.PowerBuilder.PBString("A");
            l_st_event_ret.s_desc = (global::Sybase.PowerBuilder.PBString)oride_ind;
            l_st_event_ret.s_officer = (global::Sybase.PowerBuilder.PBString)stringAnyVar;
            global::c__f_rs_set_event_entry.f_rs_set_event_entry(l_st_event_ret);
            // of_create_action completes the workflow set-up. It receives the same position, the
            // finalised flag and elrilin_function_code used above, so it works from the same profile
            // choice.
            ws_message = (global::Sybase.PowerBuilder.PBString)of_create_action(action_id, request_id, service_code, request_code, elrilin_function_code, action_required, finalised_ind, officer_assigned, stringAnyVar, email_officer, comment_text, position_no_2, reopen);
            // Success is any casing of "SUCCESS". Anything else is returned to the caller as the
            // error message with status -1, although the row and event entries written above are
            // not removed here.
            if((bool)(global::Sybase.PowerBuilder.PBSystemFunctions.Upper(ws_message) == (global::Sybase.PowerBuilder.PBString)new global::Sybase.PowerBuilder.PBString("SUCCESS")))
            {
                // On success only action_id is set. ws_status and ws_message keep the values the
                // new instance was created with.
                ds_action_details.action_id = (global::Sybase.PowerBuilder.PBLong)action_id;
            }
            else
            {
                ds_action_details.ws_status = (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(-1);
                ds_action_details.ws_message = (global::Sybase.PowerBuilder.PBString)ws_message;
            }
        }
        // Every path ends here except the four early rejections, which return the same object
        // directly.
        return ds_action_details;
    }

}
