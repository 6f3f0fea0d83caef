public partial class c__ws_elrilin_action : Sybase.PowerBuilder.PBNonVisualObject
{
    [Sybase.PowerBuilder.PBFunctionAttribute("ws_triggerdependant_action", Sybase.PowerBuilder.PBModifier.PUBLIC, Sybase.PowerBuilder.PBFunctionType.INSTANCE)]
    public virtual c__completed_action ws_triggerdependant_action(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBLong request_id, Sybase.PowerBuilder.PBLong action_id, Sybase.PowerBuilder.PBString resp_officer, Sybase.PowerBuilder.PBString bypass, [Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBLong))] Sybase.PowerBuilder.PBUnboundedLongArray position_no_arr, [Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBString))] Sybase.PowerBuilder.PBUnboundedStringArray action_type_arr, Sybase.PowerBuilder.PBString act_type, [Sybase.PowerBuilder.PBReadOnlyAttribute()] Sybase.PowerBuilder.PBLong position_no, Sybase.PowerBuilder.PBString officer_type, Sybase.PowerBuilder.PBDateTime due_datetime)
    {
        Sybase.PowerBuilder.PBLong actual_activity_no = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBString assigned_task_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString assigned_service_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString assigned_request_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString assigned_function_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString override_ind = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString required = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString responsible_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBBoolean validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        Sybase.PowerBuilder.PBLong status_code = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBString error_message = Sybase.PowerBuilder.PBString.DefaultValue;
        c__st_rs_req_sum st_act_process = (c__st_rs_req_sum)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_sum));
        c__login_result login_res = (c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        c__completed_action completed = (c__completed_action)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__completed_action));
        c__u_rs_nvo_act_process u_nvo_actions = null;
        
        // Credentials are checked before any database work or helper creation. The method reads
        // the validated flag, status and message from a PBClone of the login result, so later
        // changes to that result do not touch the locals.
        login_res = (c__login_result)Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        validated = login_res.validated;
        status_code = login_res.ws_status;
        error_message = login_res.ws_message;
        // When login fails, the caller gets the login status and message in the completed object,
        // and nothing else in the method runs. This is the only place in the method that fills in
        // ws_status and ws_message.
        if (validated == new Sybase.PowerBuilder.PBBoolean(false))
        {
            completed.ws_status = status_code;
            completed.ws_message = error_message;
            return completed;
        }
        // The helper is created only after login succeeds. It receives the assembled structure in
        // the trigger and dependant calls at the end of the method.
        u_nvo_actions = (c__u_rs_nvo_act_process)base.CreateInstance(typeof(c__u_rs_nvo_act_process));
        // The output array is seeded with the current locals and read back after the select. Slot
        // order follows the column order of the select: position_no goes into actual_activity_no,
        // outcome_code into assigned_task_code, and reason_assigned into required.
        Sybase.PowerBuilder.IPBValue[] select1_args0 = new Sybase.PowerBuilder.IPBValue[3];
        select1_args0[0] = actual_activity_no;
        select1_args0[1] = assigned_task_code;
        select1_args0[2] = required;
        Sybase.PowerBuilder.Web.PBSession select1_cur_session3 = Sybase.PowerBuilder.Web.PBSession.CurrentSession;
        System.IntPtr select1_this = select1_cur_session3.rtthis;
        Sybase.PowerBuilder.IPBValue[] select1_args1 = new Sybase.PowerBuilder.IPBValue[1];
        select1_args1[0] = action_id;
        // The statement text is split into pieces, and the single input value, action_id, is bound
        // between them. The pieces form one select on sr_assigned_to, filtered by that id.
        Sybase.PowerBuilder.DB.DBStatement select1_stmt = new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select position_no,outcome_code,reason_assigned " +
    "    from sr_assigned_to   " +
    " where action_id = ",
                    " "}, select1_args1);
        // Three output descriptors are given, one for each selected column. They must stay in step
        // with the column list and with the three-slot output array.
        Sybase.PowerBuilder.DB.DBStatement select1_stmt0 = new Sybase.PowerBuilder.DB.DBStatement(select1_stmt, new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)});
        // The select runs on the application's sqlca transaction. It takes the declared types in
        // column order: a long followed by two strings.
        Sybase.PowerBuilder.DB.PBSQL.Select(select1_this, select1_stmt0, select1_args1, select1_args0, new Sybase.PowerBuilder.PBDataType[] {
                        (Sybase.PowerBuilder.PBDataType)Sybase.PowerBuilder.PBTypeOf<Sybase.PowerBuilder.PBLong>.Default,(Sybase.PowerBuilder.PBDataType)Sybase.PowerBuilder.PBTypeOf<Sybase.PowerBuilder.PBString>.Default,(Sybase.PowerBuilder.PBDataType)Sybase.PowerBuilder.PBTypeOf<Sybase.PowerBuilder.PBString>.Default}, c__traveller.GetCurrentApplication().sqlca);
        actual_activity_no = (Sybase.PowerBuilder.PBLong)select1_args0[0];
        assigned_task_code = (Sybase.PowerBuilder.PBString)select1_args0[1];
        required = (Sybase.PowerBuilder.PBString)select1_args0[2];
        // The same pattern is repeated for sr_requests, keyed by request_id. Slot 0 receives
        // service_code, slot 1 request_code and slot 2 function_code.
        Sybase.PowerBuilder.IPBValue[] select2_args0 = new Sybase.PowerBuilder.IPBValue[3];
        select2_args0[0] = assigned_service_code;
        select2_args0[1] = assigned_request_code;
        select2_args0[2] = assigned_function_code;
        Sybase.PowerBuilder.Web.PBSession select2_cur_session7 = Sybase.PowerBuilder.Web.PBSession.CurrentSession;
        System.IntPtr select2_this = select2_cur_session7.rtthis;
        Sybase.PowerBuilder.IPBValue[] select2_args1 = new Sybase.PowerBuilder.IPBValue[1];
        select2_args1[0] = request_id;
        Sybase.PowerBuilder.DB.DBStatement select2_stmt = new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select service_code,request_code,function_code " +
    "    from sr_requests   " +
    " where request_id = ",
                    " "}, select2_args1);
        Sybase.PowerBuilder.DB.DBStatement select2_stmt0 = new Sybase.PowerBuilder.DB.DBStatement(select2_stmt, new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)});
        Sybase.PowerBuilder.DB.PBSQL.Select(select2_this, select2_stmt0, select2_args1, select2_args0, new Sybase.PowerBuilder.PBDataType[] {
                        (Sybase.PowerBuilder.PBDataType)Sybase.PowerBuilder.PBTypeOf<Sybase.PowerBuilder.PBString>.Default,(Sybase.PowerBuilder.PBDataType)Sybase.PowerBuilder.PBTypeOf<Sybase.PowerBuilder.PBString>.Default,(Sybase.PowerBuilder.PBDataType)Sybase.PowerBuilder.PBTypeOf<Sybase.PowerBuilder.PBString>.Default}, c__traveller.GetCurrentApplication().sqlca);
        assigned_service_code = (Sybase.PowerBuilder.PBString)select2_args0[0];
        assigned_request_code = (Sybase.PowerBuilder.PBString)select2_args0[1];
        assigned_function_code = (Sybase.PowerBuilder.PBString)select2_args0[2];
        // Null codes are replaced with empty strings. This way the empty-string test below and the
        // structure fields both work with real strings rather than null.
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(assigned_service_code))
        {
            assigned_service_code = new Sybase.PowerBuilder.PBString("");
        }
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(assigned_request_code))
        {
            assigned_request_code = new Sybase.PowerBuilder.PBString("");
        }
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(assigned_function_code))
        {
            assigned_function_code = new Sybase.PowerBuilder.PBString("");
        }
        // "N" is the default override. It stays in place whenever the function code is empty. For
        // example, with service "A", request "B" and function "", the sr_request_fncts lookup is
        // skipped and s_oride ends up as "N".
        override_ind = new Sybase.PowerBuilder.PBString("N");
        // The override flag is looked up only when a function code exists. The lookup uses the
        // full key of service, request and function code.
        if (assigned_function_code != new Sybase.PowerBuilder.PBString(""))
        {
            Sybase.PowerBuilder.IPBValue[] select3_args0 = new Sybase.PowerBuilder.IPBValue[1];
            select3_args0[0] = override_ind;
            Sybase.PowerBuilder.Web.PBSession select3_cur_session11 = Sybase.PowerBuilder.Web.PBSession.CurrentSession;
            System.IntPtr select3_this = select3_cur_session11.rtthis;
            Sybase.PowerBuilder.IPBValue[] select3_args1 = new Sybase.PowerBuilder.IPBValue[3];
            select3_args1[0] = assigned_service_code;
            select3_args1[1] = assigned_request_code;
            select3_args1[2] = assigned_function_code;
            // The three input values are bound in order between the text pieces: service_code,
            // then request_code, then function_code.
            Sybase.PowerBuilder.DB.DBStatement select3_stmt = new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select oride_ind " +
    "    from sr_request_fncts   " +
    " where service_code = ",
                    "" +
    "    and request_code = ",
                    "" +
    "    and function_code = ",
                    " "}, select3_args1);
            Sybase.PowerBuilder.DB.DBStatement select3_stmt0 = new Sybase.PowerBuilder.DB.DBStatement(select3_stmt, new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)});
            Sybase.PowerBuilder.DB.PBSQL.Select(select3_this, select3_stmt0, select3_args1, select3_args0, new Sybase.PowerBuilder.PBDataType[] {
                            (Sybase.PowerBuilder.PBDataType)Sybase.PowerBuilder.PBTypeOf<Sybase.PowerBuilder.PBString>.Default}, c__traveller.GetCurrentApplication().sqlca);
            override_ind = (Sybase.PowerBuilder.PBString)select3_args0[0];
            // Both a null result and an empty result fall back to "N". As a result, s_oride always
            // ends up holding a non-empty value.
            if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(override_ind) | override_ind == new Sybase.PowerBuilder.PBString("")))
            {
                override_ind = new Sybase.PowerBuilder.PBString("N");
            }
        }
        // The structure gathers everything about the request and action. The same instance is
        // handed first to the trigger call and then to the dependant-actions call, so every field
        // set here is seen by both.
        st_act_process.s_request_id = request_id;
        st_act_process.s_service = assigned_service_code;
        st_act_process.s_request = assigned_request_code;
        st_act_process.s_function = assigned_function_code;
        // The position_no argument goes to s_position, while the position read from sr_assigned_to
        // goes to s_apos_no. Both values are converted to PBInt.
        st_act_process.s_position = (Sybase.PowerBuilder.PBInt)position_no;
        st_act_process.s_apos_no = (Sybase.PowerBuilder.PBInt)actual_activity_no;
        st_act_process.s_task = assigned_task_code;
        st_act_process.s_action_id = action_id;
        // act_type is stored in s_return, and officer_type is stored in s_weekend further down.
        // They keep the field names exactly as they stand.
        st_act_process.s_return = act_type;
        ((Sybase.PowerBuilder.PBArray)st_act_process.s_anums).AssignFrom(position_no_arr);
        ((Sybase.PowerBuilder.PBArray)st_act_process.s_array).AssignFrom(action_type_arr);
        // required carries the reason_assigned column read by the first select.
        st_act_process.s_act_reqd = required;
        st_act_process.s_user_id = user_id;
        st_act_process.s_datetime = due_datetime;
        st_act_process.s_weekend = officer_type;
        st_act_process.s_oride = override_ind;
        st_act_process.s_user_id = user_id;
        // A non-empty resp_officer is used directly as the officer code. An empty one makes the
        // method fall back to the responsible_code held in sr_parameters.
        if (resp_officer != new Sybase.PowerBuilder.PBString(""))
        {
            st_act_process.s_officer_code = resp_officer;
        }
        else
        {
            Sybase.PowerBuilder.IPBValue[] select4_args0 = new Sybase.PowerBuilder.IPBValue[1];
            select4_args0[0] = responsible_code;
            Sybase.PowerBuilder.Web.PBSession select4_cur_session16 = Sybase.PowerBuilder.Web.PBSession.CurrentSession;
            System.IntPtr select4_this = select4_cur_session16.rtthis;
            // This select has no where clause and no bound inputs, which is why null is passed as
            // the input arguments here and to the Select call.
            Sybase.PowerBuilder.DB.DBStatement select4_stmt = new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select responsible_code " +
    "    from sr_parameters "}, null);
            Sybase.PowerBuilder.DB.DBStatement select4_stmt0 = new Sybase.PowerBuilder.DB.DBStatement(select4_stmt, new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)});
            Sybase.PowerBuilder.DB.PBSQL.Select(select4_this, select4_stmt0, null, select4_args0, new Sybase.PowerBuilder.PBDataType[] {
                            (Sybase.PowerBuilder.PBDataType)Sybase.PowerBuilder.PBTypeOf<Sybase.PowerBuilder.PBString>.Default}, c__traveller.GetCurrentApplication().sqlca);
            // The value read from sr_parameters becomes the officer code, exactly as it was read.
            responsible_code = (Sybase.PowerBuilder.PBString)select4_args0[0];
            st_act_process.s_officer_code = responsible_code;
        }
        // The trigger runs only when bypass is exactly "N". Any other value, including an empty
        // string or a lowercase "n", skips the trigger and goes straight to the dependant
        // processing.
        if (bypass == new Sybase.PowerBuilder.PBString("N"))
        {
            u_nvo_actions.uf_trigger_action(st_act_process);
        }
        // Dependant actions are processed on every path that gets past login, whether or not the
        // trigger ran. When the trigger did run, it runs first.
        u_nvo_actions.uf_process_dependant_actions(st_act_process);
        // On this path, completed holds only the values it was given when created. The helper
        // calls' results are not copied into it.
        return completed;
    }
}
