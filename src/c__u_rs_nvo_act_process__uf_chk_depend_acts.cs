public partial class c__u_rs_nvo_act_process : Sybase.PowerBuilder.PBNonVisualObject {
    /// <summary>
    /// Builds the list of positions that become due once the action at position a_pos_no completes.
    /// The positions are returned in a c__st_rs_num_array: s_num_id holds position numbers, and
    /// s_type holds a parallel one-letter tag. "M" marks manual actions on the request, "F" marks
    /// profile rows of the given function when that function's override indicator is "Y", and "R"
    /// marks profile rows with no function. Manual matches are gathered first, then exactly one of
    /// the two profile paths runs, and numbering continues across them. Every query here is a
    /// select through the application's sqlca.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("uf_chk_depend_acts", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual c__st_rs_num_array uf_chk_depend_acts(Sybase.PowerBuilder.PBInt a_pos_no, Sybase.PowerBuilder.PBString a_service, Sybase.PowerBuilder.PBString a_request, Sybase.PowerBuilder.PBString a_function, Sybase.PowerBuilder.PBString a_act_comp, Sybase.PowerBuilder.PBLong a_act_id, Sybase.PowerBuilder.PBLong a_req_id, Sybase.PowerBuilder.PBString a_act_reqd, Sybase.PowerBuilder.PBBoolean a_reject) {
        Sybase.PowerBuilder.PBLong l_sql_code = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong l_act_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong l_req_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong l_after_action_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBInt l_pos_no = Sybase.PowerBuilder.PBInt.DefaultValue;
        Sybase.PowerBuilder.PBInt l_res_pos_no = Sybase.PowerBuilder.PBInt.DefaultValue;
        Sybase.PowerBuilder.PBInt l_position_no = Sybase.PowerBuilder.PBInt.DefaultValue;
        Sybase.PowerBuilder.PBInt l_after_pos_no = Sybase.PowerBuilder.PBInt.DefaultValue;
        Sybase.PowerBuilder.PBInt l_true_pos_no = Sybase.PowerBuilder.PBInt.DefaultValue;
        Sybase.PowerBuilder.PBInt l_false_pos_no = Sybase.PowerBuilder.PBInt.DefaultValue;
        Sybase.PowerBuilder.PBInt l_dep_pos_no = Sybase.PowerBuilder.PBInt.DefaultValue;
        Sybase.PowerBuilder.PBString ls_service_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_request_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_function_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_act_reqd = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_action_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_oride_ind = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_flag = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_assign_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_after_action = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_on_reject_ind = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_no_function = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_blank_function = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_post_to_vprofile_ind = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_true_false = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_journey_type = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBDateTime ldt_trigger_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        Sybase.PowerBuilder.PBDateTime ldt_trigger_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        Sybase.PowerBuilder.PBBoolean lb_main_outcome = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        Sybase.PowerBuilder.PBBoolean lb_match_branch = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        Sybase.PowerBuilder.PBBoolean lb_outcome = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        Sybase.PowerBuilder.PBBoolean lb_flag = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        // The result starts empty, so when no rule matches anywhere the caller receives this
        // instance with no entries in either array.
        c__st_rs_num_array lst_act_depend = (c__st_rs_num_array)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_num_array));
        Sybase.PowerBuilder.DB.DBCursor cur_manact = null;
        Sybase.PowerBuilder.DB.DBCursor cur_act_depend = null;
        Sybase.PowerBuilder.DB.DBCursor cur_act_depend_vprofile = null;
        Sybase.PowerBuilder.IPBValue[] la_into;
        // The parameters are copied into locals that serve as SQL bind values. a_act_reqd is
        // compared with assign codes and a_act_comp with action and outcome codes in every match
        // below. a_reject only drives the on-reject rule for manual actions.
        l_pos_no=a_pos_no;
        ls_service_code=a_service;
        ls_request_code=a_request;
        ls_function_code=a_function;
        ls_action_code=a_act_comp;
        l_act_id=a_act_id;
        l_req_id=a_req_id;
        ls_act_reqd=a_act_reqd;
        lb_main_outcome=a_reject;
        la_into=new Sybase.PowerBuilder.IPBValue[] {
        ls_true_false};
        // Reads the true/false indicator of the completion code for this service, request,
        // function, assign code and action code. The indicator decides later whether a profile
        // branch target is looked up before the follow-on scan.
        Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
        "select true_false_ind     from sr_actn_comp_code    where service_code = ",
        "    and request_code = ",
        "    and function_code = ",
        "    and assign_code = ",
        "    and action_code = ",
        " "},new Sybase.PowerBuilder.IPBValue[] {
        ls_service_code,
        ls_request_code,
        ls_function_code,
        ls_act_reqd,
        ls_action_code}),new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),new Sybase.PowerBuilder.IPBValue[] {
        ls_service_code,
        ls_request_code,
        ls_function_code,
        ls_act_reqd,
        ls_action_code},la_into,new Sybase.PowerBuilder.PBDataType[] {
        Sybase.PowerBuilder.PBDataType.String},c__traveller.GetCurrentApplication().sqlca);
        ls_true_false=(Sybase.PowerBuilder.PBString)la_into[0];
        l_sql_code=c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // Any nonzero SQLCode, whether no row was found or an error occurred, is treated like a
        // missing indicator and becomes "S". "S" later skips the true/false target lookup and goes
        // straight to the follow-on cursor.
        if ((bool)(l_sql_code != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
            ls_true_false=new Sybase.PowerBuilder.PBString("S");
        }
        // A null or empty indicator is also mapped to "S", so the three tests that follow see only
        // "S" or whatever the table holds.
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_true_false) | ls_true_false == new Sybase.PowerBuilder.PBString(""))) {
            ls_true_false=new Sybase.PowerBuilder.PBString("S");
        }
        // Only "T" and "F" assign lb_outcome. Any other value that is not "S" leaves lb_outcome at
        // its starting value, yet still lets the true/false target lookup run later, where that
        // starting value decides which target is used.
        if ((bool)(ls_true_false == new Sybase.PowerBuilder.PBString("T"))) {
            lb_outcome=new Sybase.PowerBuilder.PBBoolean(true);
        }
        if ((bool)(ls_true_false == new Sybase.PowerBuilder.PBString("F"))) {
            lb_outcome=new Sybase.PowerBuilder.PBBoolean(false);
        }
        // Walks every manual action on the request identified by a_req_id. The
        // after_pos_no_outcome column is fetched into ls_after_action and create_now into
        // ls_post_to_vprofile_ind, so the select's column order must match the order of la_into
        // and of the type list in the fetch.
        Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,cur_manact=new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1",new string[] {
        "   select position_no,after_pos_no,assign_code,after_pos_no_outcome,on_reject_ind,after_action_id,trigger_date,trigger_time,create_now    from sr_req_manual_act    where request_id = ",
        " "},new Sybase.PowerBuilder.IPBValue[] {
        l_req_id},c__traveller.GetCurrentApplication().sqlca));
        // SQLCode is seeded with 0 so at least one fetch runs. The loop ends on the first fetch
        // returning a nonzero code, so running out of rows and a fetch error both leave it the
        // same way.
        l_sql_code=(Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
        // Counts the entries written to the result so far. All three collection steps share it, so
        // entries are numbered 1, 2, 3 and so on with no gaps, whichever steps add them.
        l_res_pos_no=new Sybase.PowerBuilder.PBInt(0);
        while ((bool)(l_sql_code == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
            // la_into is rebuilt on each pass from the current locals, and after the fetch each
            // local is read back from its slot. The nine slots line up by position with the nine
            // selected columns.
            la_into=new Sybase.PowerBuilder.IPBValue[] {
            l_position_no,
            l_after_pos_no,
            ls_assign_code,
            ls_after_action,
            ls_on_reject_ind,
            l_after_action_id,
            ldt_trigger_date,
            ldt_trigger_time,
            ls_post_to_vprofile_ind};
            Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,cur_manact,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)},Sybase.PowerBuilder.DB.DBFetchDirection.Next),new Sybase.PowerBuilder.PBDataType[] {
            Sybase.PowerBuilder.PBDataType.Integer,
            Sybase.PowerBuilder.PBDataType.Integer,
            Sybase.PowerBuilder.PBDataType.String,
            Sybase.PowerBuilder.PBDataType.String,
            Sybase.PowerBuilder.PBDataType.String,
            Sybase.PowerBuilder.PBDataType.Long,
            Sybase.PowerBuilder.PBDataType.DateTime,
            Sybase.PowerBuilder.PBDataType.DateTime,
            Sybase.PowerBuilder.PBDataType.String},la_into);
            l_position_no=(Sybase.PowerBuilder.PBInt)la_into[0];
            l_after_pos_no=(Sybase.PowerBuilder.PBInt)la_into[1];
            ls_assign_code=(Sybase.PowerBuilder.PBString)la_into[2];
            ls_after_action=(Sybase.PowerBuilder.PBString)la_into[3];
            ls_on_reject_ind=(Sybase.PowerBuilder.PBString)la_into[4];
            l_after_action_id=(Sybase.PowerBuilder.PBLong)la_into[5];
            ldt_trigger_date=(Sybase.PowerBuilder.PBDateTime)la_into[6];
            ldt_trigger_time=(Sybase.PowerBuilder.PBDateTime)la_into[7];
            ls_post_to_vprofile_ind=(Sybase.PowerBuilder.PBString)la_into[8];
            l_sql_code=c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // Null values are normalised: positions and action ids become 0, codes become "", and
            // both indicators become "N". This also runs on the pass whose fetch failed, but the
            // test below ignores that pass. A null after_pos_no becomes 0, so such a row passes
            // the position test only when a_pos_no is 0. A null after_action_id likewise passes
            // the id test only when a_act_id is 0.
            if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_after_pos_no) | l_after_pos_no == new Sybase.PowerBuilder.PBInt(0))) {
                l_after_pos_no=new Sybase.PowerBuilder.PBInt(0);
            }
            if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_assign_code) | ls_assign_code == new Sybase.PowerBuilder.PBString(""))) {
                ls_assign_code=new Sybase.PowerBuilder.PBString("");
            }
            if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_after_action) | ls_after_action == new Sybase.PowerBuilder.PBString(""))) {
                ls_after_action=new Sybase.PowerBuilder.PBString("");
            }
            if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_on_reject_ind) | ls_on_reject_ind == new Sybase.PowerBuilder.PBString(""))) {
                ls_on_reject_ind=new Sybase.PowerBuilder.PBString("N");
            }
            if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_after_action_id) | l_after_action_id == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                l_after_action_id = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
            }
            if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_post_to_vprofile_ind) | ls_post_to_vprofile_ind == new Sybase.PowerBuilder.PBString(""))) {
                ls_post_to_vprofile_ind=new Sybase.PowerBuilder.PBString("N");
            }
            // A row is considered only when the fetch actually returned it and its create_now
            // value is not "Y". Rows flagged "Y" are never added to the manual part of the list,
            // whatever their other columns hold.
            if ((bool)(l_sql_code == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0) & ls_post_to_vprofile_ind != new Sybase.PowerBuilder.PBString("Y"))) {
                lb_match_branch=new Sybase.PowerBuilder.PBBoolean(false);
                // A manual action depends on this one if it follows this position or this action
                // id. Among such rows the on-reject rule is checked first: on_reject_ind "Y" with
                // a_reject true matches regardless of codes. Otherwise a row with no outcome needs
                // only a matching assign code. A row with an outcome needs both its assign code
                // equal to a_act_reqd and its outcome equal to a_act_comp.
                if ((bool)(l_pos_no == l_after_pos_no | l_act_id == l_after_action_id)) {
                    if ((bool)(ls_on_reject_ind == new Sybase.PowerBuilder.PBString("Y") & lb_main_outcome == new Sybase.PowerBuilder.PBBoolean(true))) {
                        lb_match_branch=new Sybase.PowerBuilder.PBBoolean(true);
                    }
                    else if ((bool)(ls_after_action == new Sybase.PowerBuilder.PBString(""))) {
                        // Example: a_pos_no 3, a_act_reqd "AB", and a row with after_pos_no 3,
                        // on_reject_ind "N", an empty outcome and assign code "AB" matches. The
                        // same row with assign code "CD" does not match.
                        if ((bool)(ls_act_reqd == ls_assign_code)) {
                            lb_match_branch=new Sybase.PowerBuilder.PBBoolean(true);
                        }
                    }
                    else if ((bool)(ls_act_reqd == ls_assign_code & ls_action_code == ls_after_action)) {
                        lb_match_branch=new Sybase.PowerBuilder.PBBoolean(true);
                    }
                }
                // On a match the counter is incremented first, then both arrays are extended to
                // that index. This keeps s_num_id[k] and s_type[k] describing the same dependent.
                // The manual row's own position_no is stored, tagged "M".
                if ((bool)(lb_match_branch == new Sybase.PowerBuilder.PBBoolean(true))) {
                    l_res_pos_no=(Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)l_res_pos_no + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1));
                    ((Sybase.PowerBuilder.PBArray)lst_act_depend.s_num_id)[((Sybase.PowerBuilder.PBUnboundedArray)lst_act_depend.s_num_id).Extend((int)(Sybase.PowerBuilder.PBLong)l_res_pos_no)]=(Sybase.PowerBuilder.PBLong)l_position_no;
                    ((Sybase.PowerBuilder.PBArray)lst_act_depend.s_type)[((Sybase.PowerBuilder.PBUnboundedArray)lst_act_depend.s_type).Extend((int)(Sybase.PowerBuilder.PBLong)l_res_pos_no)]=new Sybase.PowerBuilder.PBString("M");
                }
            }
        }
        // Closes the manual cursor once the loop has stopped, whichever nonzero SQLCode stopped
        // it.
        Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,cur_manact);
        // The override indicator starts at "N" and becomes "Y" only when a function is given and
        // sr_request_fncts holds "Y" for it. Every other case, including a given function whose
        // flag is not "Y", falls to the function-less profile path, which ignores a_function.
        ls_oride_ind=new Sybase.PowerBuilder.PBString("N");
        // A null, empty or single-space function counts as no function, so the override lookup is
        // skipped entirely.
        if (!(bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)a_function) | a_function == new Sybase.PowerBuilder.PBString("") | a_function == new Sybase.PowerBuilder.PBString(" "))) {
            ls_flag=new Sybase.PowerBuilder.PBString("N");
            la_into=new Sybase.PowerBuilder.IPBValue[] {
            ls_flag};
            // Looks up the override indicator of the request function identified by service,
            // request and function code. ls_flag is set to "N" just before, so that is the value
            // placed in la_into for the call.
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
            "select oride_ind     from sr_request_fncts    where service_code = ",
            "    and request_code = ",
            "    and function_code = ",
            " "},new Sybase.PowerBuilder.IPBValue[] {
            ls_service_code,
            ls_request_code,
            ls_function_code}),new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),new Sybase.PowerBuilder.IPBValue[] {
            ls_service_code,
            ls_request_code,
            ls_function_code},la_into,new Sybase.PowerBuilder.PBDataType[] {
            Sybase.PowerBuilder.PBDataType.String},c__traveller.GetCurrentApplication().sqlca);
            ls_flag=(Sybase.PowerBuilder.PBString)la_into[0];
            // Only an exact "Y" switches on the override path; any other value, including a blank
            // one, keeps "N".
            if ((bool)(ls_flag == new Sybase.PowerBuilder.PBString("Y"))) {
                ls_oride_ind=new Sybase.PowerBuilder.PBString("Y");
            }
        }
        // Override path: the given function's profile rows decide the next positions, and their
        // entries are tagged "F". lb_flag stays true while no true/false target has been added,
        // which is the signal to run the follow-on scan.
        if ((bool)(ls_oride_ind == new Sybase.PowerBuilder.PBString("Y"))) {
            lb_flag=new Sybase.PowerBuilder.PBBoolean(true);
            // The target lookup runs only when the indicator is not "S"; with "S" the code goes
            // straight to the follow-on cursor below.
            if ((bool)(ls_true_false != new Sybase.PowerBuilder.PBString("S"))) {
                la_into=new Sybase.PowerBuilder.IPBValue[] {
                l_true_pos_no,
                l_false_pos_no};
                // Reads the true and false target positions of this function's profile row at
                // position a_pos_no. Null targets are turned into 0 below, and 0 means there is no
                // target for that outcome.
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
                "select true_pos_no,false_pos_no     from sr_req_profile    where service_code = ",
                "    and request_code = ",
                "    and function_code = ",
                "    and position_no = ",
                " "},new Sybase.PowerBuilder.IPBValue[] {
                ls_service_code,
                ls_request_code,
                ls_function_code,
                l_pos_no}),new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),new Sybase.PowerBuilder.IPBValue[] {
                ls_service_code,
                ls_request_code,
                ls_function_code,
                l_pos_no},la_into,new Sybase.PowerBuilder.PBDataType[] {
                Sybase.PowerBuilder.PBDataType.Integer,
                Sybase.PowerBuilder.PBDataType.Integer},c__traveller.GetCurrentApplication().sqlca);
                l_true_pos_no=(Sybase.PowerBuilder.PBInt)la_into[0];
                l_false_pos_no=(Sybase.PowerBuilder.PBInt)la_into[1];
                l_sql_code=c__traveller.GetCurrentApplication().sqlca.SQLCode;
                if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_true_pos_no)) {
                    l_true_pos_no=new Sybase.PowerBuilder.PBInt(0);
                }
                if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_false_pos_no)) {
                    l_false_pos_no=new Sybase.PowerBuilder.PBInt(0);
                }
                // At most one of these two checks can pass, since lb_outcome is a single boolean.
                // Example: a "T" indicator with true_pos_no 7 adds 7 tagged "F" and clears
                // lb_flag. An "F" indicator with false_pos_no 0 adds nothing and leaves lb_flag
                // true.
                if ((bool)(lb_outcome == new Sybase.PowerBuilder.PBBoolean(true) & l_true_pos_no != new Sybase.PowerBuilder.PBInt(0))) {
                    l_res_pos_no=(Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)l_res_pos_no + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1));
                    ((Sybase.PowerBuilder.PBArray)lst_act_depend.s_num_id)[((Sybase.PowerBuilder.PBUnboundedArray)lst_act_depend.s_num_id).Extend((int)(Sybase.PowerBuilder.PBLong)l_res_pos_no)]=(Sybase.PowerBuilder.PBLong)l_true_pos_no;
                    ((Sybase.PowerBuilder.PBArray)lst_act_depend.s_type)[((Sybase.PowerBuilder.PBUnboundedArray)lst_act_depend.s_type).Extend((int)(Sybase.PowerBuilder.PBLong)l_res_pos_no)]=new Sybase.PowerBuilder.PBString("F");
                    // Clearing lb_flag means the branch target found here takes the place of the
                    // follow-on scan; the two are never both used on this path.
                    lb_flag=new Sybase.PowerBuilder.PBBoolean(false);
                }
                // Mirror of the check above for a false outcome, storing false_pos_no under the
                // same "F" tag and also clearing lb_flag.
                if ((bool)(lb_outcome == new Sybase.PowerBuilder.PBBoolean(false) & l_false_pos_no != new Sybase.PowerBuilder.PBInt(0))) {
                    l_res_pos_no=(Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)l_res_pos_no + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1));
                    ((Sybase.PowerBuilder.PBArray)lst_act_depend.s_num_id)[((Sybase.PowerBuilder.PBUnboundedArray)lst_act_depend.s_num_id).Extend((int)(Sybase.PowerBuilder.PBLong)l_res_pos_no)]=(Sybase.PowerBuilder.PBLong)l_false_pos_no;
                    ((Sybase.PowerBuilder.PBArray)lst_act_depend.s_type)[((Sybase.PowerBuilder.PBUnboundedArray)lst_act_depend.s_type).Extend((int)(Sybase.PowerBuilder.PBLong)l_res_pos_no)]=new Sybase.PowerBuilder.PBString("F");
                    lb_flag=new Sybase.PowerBuilder.PBBoolean(false);
                }
            }
            // With no target added, every profile row of this function whose after_pos_no equals
            // a_pos_no is a candidate next position, filtered by its outcome.
            if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
                Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,cur_act_depend=new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c2",new string[] {
                "   select position_no,after_pos_no_outcome    from sr_req_profile    where service_code = ",
                "    and request_code = ",
                "    and function_code = ",
                "    and after_pos_no = ",
                " "},new Sybase.PowerBuilder.IPBValue[] {
                ls_service_code,
                ls_request_code,
                ls_function_code,
                l_pos_no},c__traveller.GetCurrentApplication().sqlca));
                // Same loop shape as the manual cursor: seeded with 0 and stopped by the first
                // nonzero SQLCode from a fetch.
                l_sql_code=(Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                while ((bool)(l_sql_code == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                    la_into=new Sybase.PowerBuilder.IPBValue[] {
                    l_dep_pos_no,
                    ls_journey_type};
                    Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,cur_act_depend,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)},Sybase.PowerBuilder.DB.DBFetchDirection.Next),new Sybase.PowerBuilder.PBDataType[] {
                    Sybase.PowerBuilder.PBDataType.Integer,
                    Sybase.PowerBuilder.PBDataType.String},la_into);
                    l_dep_pos_no=(Sybase.PowerBuilder.PBInt)la_into[0];
                    ls_journey_type=(Sybase.PowerBuilder.PBString)la_into[1];
                    l_sql_code=c__traveller.GetCurrentApplication().sqlca.SQLCode;
                    if ((bool)(l_sql_code == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                        // A null or single-space outcome is turned into "", and an empty outcome
                        // means the follower applies after any action code.
                        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_journey_type) | ls_journey_type == new Sybase.PowerBuilder.PBString(" "))) {
                            ls_journey_type=new Sybase.PowerBuilder.PBString("");
                        }
                        // A follower is added when its outcome equals a_act_comp or is empty. For
                        // example, with a_act_comp "OK", followers with outcome "OK" or blank are
                        // added, while one with outcome "NO" is skipped.
                        if ((bool)(ls_action_code == ls_journey_type | ls_journey_type == new Sybase.PowerBuilder.PBString(""))) {
                            l_res_pos_no=(Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)l_res_pos_no + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1));
                            ((Sybase.PowerBuilder.PBArray)lst_act_depend.s_num_id)[((Sybase.PowerBuilder.PBUnboundedArray)lst_act_depend.s_num_id).Extend((int)(Sybase.PowerBuilder.PBLong)l_res_pos_no)]=(Sybase.PowerBuilder.PBLong)l_dep_pos_no;
                            ((Sybase.PowerBuilder.PBArray)lst_act_depend.s_type)[((Sybase.PowerBuilder.PBUnboundedArray)lst_act_depend.s_type).Extend((int)(Sybase.PowerBuilder.PBLong)l_res_pos_no)]=new Sybase.PowerBuilder.PBString("F");
                        }
                    }
                }
                // Closes the function-specific follow-on cursor after its last row or a failed
                // fetch.
                Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,cur_act_depend);
            }
        }
        else {
            // Function-less path: profile rows whose function_code is "", " " or null are used,
            // and entries are tagged "R". These two locals supply the "" and " " values for the
            // function_code test; the null case is written into the SQL text itself.
            ls_no_function=new Sybase.PowerBuilder.PBString("");
            ls_blank_function=new Sybase.PowerBuilder.PBString(" ");
            // lb_flag plays the same role as on the override path: it stays true until a
            // true/false target is added.
            lb_flag=new Sybase.PowerBuilder.PBBoolean(true);
            // Same target lookup and rules as the override path, but against the function-less
            // profile row at position a_pos_no.
            if ((bool)(ls_true_false != new Sybase.PowerBuilder.PBString("S"))) {
                la_into=new Sybase.PowerBuilder.IPBValue[] {
                l_true_pos_no,
                l_false_pos_no};
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
                "select true_pos_no,false_pos_no     from sr_req_profile    where service_code = ",
                "    and request_code = ",
                "    and (function_code = ",
                " or function_code = ",
                " or function_code is null)   and position_no = ",
                " "},new Sybase.PowerBuilder.IPBValue[] {
                ls_service_code,
                ls_request_code,
                ls_no_function,
                ls_blank_function,
                l_pos_no}),new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),new Sybase.PowerBuilder.IPBValue[] {
                ls_service_code,
                ls_request_code,
                ls_no_function,
                ls_blank_function,
                l_pos_no},la_into,new Sybase.PowerBuilder.PBDataType[] {
                Sybase.PowerBuilder.PBDataType.Integer,
                Sybase.PowerBuilder.PBDataType.Integer},c__traveller.GetCurrentApplication().sqlca);
                l_true_pos_no=(Sybase.PowerBuilder.PBInt)la_into[0];
                l_false_pos_no=(Sybase.PowerBuilder.PBInt)la_into[1];
                l_sql_code=c__traveller.GetCurrentApplication().sqlca.SQLCode;
                if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_true_pos_no)) {
                    l_true_pos_no=new Sybase.PowerBuilder.PBInt(0);
                }
                if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_false_pos_no)) {
                    l_false_pos_no=new Sybase.PowerBuilder.PBInt(0);
                }
                // Same choice as the override path: only the target for the actual outcome is
                // added, and only when it is nonzero, tagged "R".
                if ((bool)(lb_outcome == new Sybase.PowerBuilder.PBBoolean(true) & l_true_pos_no != new Sybase.PowerBuilder.PBInt(0))) {
                    l_res_pos_no=(Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)l_res_pos_no + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1));
                    ((Sybase.PowerBuilder.PBArray)lst_act_depend.s_num_id)[((Sybase.PowerBuilder.PBUnboundedArray)lst_act_depend.s_num_id).Extend((int)(Sybase.PowerBuilder.PBLong)l_res_pos_no)]=(Sybase.PowerBuilder.PBLong)l_true_pos_no;
                    ((Sybase.PowerBuilder.PBArray)lst_act_depend.s_type)[((Sybase.PowerBuilder.PBUnboundedArray)lst_act_depend.s_type).Extend((int)(Sybase.PowerBuilder.PBLong)l_res_pos_no)]=new Sybase.PowerBuilder.PBString("R");
                    lb_flag=new Sybase.PowerBuilder.PBBoolean(false);
                }
                // Mirror of the check above for a false outcome; a nonzero false_pos_no is added,
                // tagged "R", and the follow-on scan is suppressed.
                if ((bool)(lb_outcome == new Sybase.PowerBuilder.PBBoolean(false) & l_false_pos_no != new Sybase.PowerBuilder.PBInt(0))) {
                    l_res_pos_no=(Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)l_res_pos_no + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1));
                    ((Sybase.PowerBuilder.PBArray)lst_act_depend.s_num_id)[((Sybase.PowerBuilder.PBUnboundedArray)lst_act_depend.s_num_id).Extend((int)(Sybase.PowerBuilder.PBLong)l_res_pos_no)]=(Sybase.PowerBuilder.PBLong)l_false_pos_no;
                    ((Sybase.PowerBuilder.PBArray)lst_act_depend.s_type)[((Sybase.PowerBuilder.PBUnboundedArray)lst_act_depend.s_type).Extend((int)(Sybase.PowerBuilder.PBLong)l_res_pos_no)]=new Sybase.PowerBuilder.PBString("R");
                    lb_flag=new Sybase.PowerBuilder.PBBoolean(false);
                }
            }
            // Without a target, the function-less profile rows whose after_pos_no equals a_pos_no
            // are scanned with the same outcome test used on the override path.
            if ((bool)(lb_flag == new Sybase.PowerBuilder.PBBoolean(true))) {
                Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,cur_act_depend_vprofile=new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c3",new string[] {
                "   select position_no,after_pos_no_outcome    from sr_req_profile    where service_code = ",
                "    and request_code = ",
                "    and (function_code = ",
                " or function_code = ",
                " or function_code is null)   and after_pos_no = ",
                " "},new Sybase.PowerBuilder.IPBValue[] {
                ls_service_code,
                ls_request_code,
                ls_no_function,
                ls_blank_function,
                l_pos_no},c__traveller.GetCurrentApplication().sqlca));
                l_sql_code=(Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                while ((bool)(l_sql_code == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                    la_into=new Sybase.PowerBuilder.IPBValue[] {
                    l_dep_pos_no,
                    ls_journey_type};
                    Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,cur_act_depend_vprofile,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)},Sybase.PowerBuilder.DB.DBFetchDirection.Next),new Sybase.PowerBuilder.PBDataType[] {
                    Sybase.PowerBuilder.PBDataType.Integer,
                    Sybase.PowerBuilder.PBDataType.String},la_into);
                    l_dep_pos_no=(Sybase.PowerBuilder.PBInt)la_into[0];
                    ls_journey_type=(Sybase.PowerBuilder.PBString)la_into[1];
                    l_sql_code=c__traveller.GetCurrentApplication().sqlca.SQLCode;
                    if ((bool)(l_sql_code == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_journey_type) | ls_journey_type == new Sybase.PowerBuilder.PBString(" "))) {
                            ls_journey_type=new Sybase.PowerBuilder.PBString("");
                        }
                        // Followers whose outcome equals a_act_comp, or whose outcome is blank or
                        // null, are appended with tag "R" after any earlier entries.
                        if ((bool)(ls_action_code == ls_journey_type | ls_journey_type == new Sybase.PowerBuilder.PBString(""))) {
                            l_res_pos_no=(Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)l_res_pos_no + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1));
                            ((Sybase.PowerBuilder.PBArray)lst_act_depend.s_num_id)[((Sybase.PowerBuilder.PBUnboundedArray)lst_act_depend.s_num_id).Extend((int)(Sybase.PowerBuilder.PBLong)l_res_pos_no)]=(Sybase.PowerBuilder.PBLong)l_dep_pos_no;
                            ((Sybase.PowerBuilder.PBArray)lst_act_depend.s_type)[((Sybase.PowerBuilder.PBUnboundedArray)lst_act_depend.s_type).Extend((int)(Sybase.PowerBuilder.PBLong)l_res_pos_no)]=new Sybase.PowerBuilder.PBString("R");
                        }
                    }
                }
                // Closes the function-less follow-on cursor after its last row or a failed fetch.
                Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,cur_act_depend_vprofile);
            }
        }
        // Returns the collected list. Entries appear in the order found: manual matches first,
        // then at most one branch target or a set of followers from one of the two profile paths.
        return lst_act_depend;
    }
}
