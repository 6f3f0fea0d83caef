/// <summary>
/// Decides whether a security group may use a function of a given system by reading that group's
/// ten permission indicators from sr_sys_funct_data and passing them to a system-specific check.
/// The selected values come back through a holder array into locals. Any null or empty indicator
/// becomes 'N'. When the select does not succeed, a row with every indicator 'N' is inserted and
/// committed, so the combination has an entry afterwards. The indicators, together with the system,
/// function and operation codes, fill a structure that one of four system checks evaluates, and an
/// unrecognised system yields false.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("f_rs_chk_if_able", Sybase.PowerBuilder.PBGroupType.Object, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__f_rs_chk_if_able : Sybase.PowerBuilder.PBFunction_Object
{
    /// <summary>
    /// a_type is matched against function_code and a_op takes no part in the lookup; a_op only
    /// travels to the system check through s_op, so the same indicator row serves every operation
    /// of a function.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("f_rs_chk_if_able", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Defined)]
    public static Sybase.PowerBuilder.PBBoolean f_rs_chk_if_able(Sybase.PowerBuilder.PBString a_system, Sybase.PowerBuilder.PBString a_type, Sybase.PowerBuilder.PBString a_op, Sybase.PowerBuilder.PBString a_group)
    {
        Sybase.PowerBuilder.PBString ls_avail_ind = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_group = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_sys = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_type = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_op = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_avail = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_add = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_modify = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_delete = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_other1 = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_other2 = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_other3 = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_other4 = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_other5 = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_gen_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBBoolean lb_return = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        // The structure is created through the current session so it can be handed, fully
        // populated, to whichever system check is chosen at the end.
        c__st_rs_set_ret ids_set_ret = (c__st_rs_set_ret)(object)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_set_ret));
        // False is the result for any system code not matched by the dispatch at the end, because
        // no later assignment happens in that case.
        lb_return = new Sybase.PowerBuilder.PBBoolean(false);
        ls_group = a_group;
        ls_sys = a_system;
        ls_type = a_type;
        ls_op = a_op;
        // The select writes its ten output columns into these slots by position, not into the
        // locals, which is why lines further down copy each slot back into its local after the
        // query.
        Sybase.PowerBuilder.IPBValue[] ph_avail_ind = new Sybase.PowerBuilder.IPBValue[10];
        ph_avail_ind[0] = ls_avail;
        ph_avail_ind[1] = ls_add;
        ph_avail_ind[2] = ls_modify;
        ph_avail_ind[3] = ls_delete;
        ph_avail_ind[4] = ls_other1;
        ph_avail_ind[5] = ls_other2;
        ph_avail_ind[6] = ls_other3;
        ph_avail_ind[7] = ls_other4;
        ph_avail_ind[8] = ls_other5;
        ph_avail_ind[9] = ls_gen_code;
        nint __sql_handle_var;
        // Every embedded SQL call in this method passes the current session's runtime handle.
        __sql_handle_var = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        {
            string[] __sql_stmt_var;
            __sql_stmt_var = new string[4];
            // The fragments are joined with the three bound values between them, in order:
            // fragment 0, group, fragment 1, system, fragment 2, function code, fragment 3. The
            // value arrays below must keep the order group, system, type or the conditions would
            // compare the wrong columns.
            __sql_stmt_var[0] = @"select avail_ind,add_ind,modify_ind,delete_ind,other1_ind,other2_ind,other3_ind,   other4_ind,other5_ind,gen_code     from sr_sys_funct_data    where security_group = ";
            __sql_stmt_var[1] = @"    and sys_code = ";
            __sql_stmt_var[2] = @"    and function_code = ";
            __sql_stmt_var[3] = @" ";
            Sybase.PowerBuilder.IPBValue[] __sql_name_var;
            __sql_name_var = new Sybase.PowerBuilder.IPBValue[3];
            __sql_name_var[0] = ls_group;
            __sql_name_var[1] = ls_sys;
            __sql_name_var[2] = ls_type;
            // Binds the three values into the statement text, and the statement built next adds
            // ten output slots, one per selected column.
            Sybase.PowerBuilder.DB.DBStatement __sql_stmt = new Sybase.PowerBuilder.DB.DBStatement(__sql_stmt_var, __sql_name_var);
            Sybase.PowerBuilder.DB.DBOutputVarInfo[] __sql_into_name_var;
            __sql_into_name_var = new Sybase.PowerBuilder.DB.DBOutputVarInfo[10];
            __sql_into_name_var[0] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            __sql_into_name_var[1] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            __sql_into_name_var[2] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            __sql_into_name_var[3] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            __sql_into_name_var[4] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            __sql_into_name_var[5] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            __sql_into_name_var[6] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            __sql_into_name_var[7] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            __sql_into_name_var[8] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            __sql_into_name_var[9] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            Sybase.PowerBuilder.DB.DBStatement __sql_into_decls_var = new Sybase.PowerBuilder.DB.DBStatement(__sql_stmt, __sql_into_name_var);
            Sybase.PowerBuilder.IPBValue[] __sql_use_var;
            __sql_use_var = new Sybase.PowerBuilder.IPBValue[3];
            __sql_use_var[0] = ls_group;
            __sql_use_var[1] = ls_sys;
            __sql_use_var[2] = ls_type;
            Sybase.PowerBuilder.IPBValue[] __sql_use_extra_var = __sql_use_var;
            // The output values land in ph_avail_ind, so slot 0 gets avail_ind and slot 9 gets
            // gen_code, following the column order of the select list.
            Sybase.PowerBuilder.IPBValue[] __sql_index_var = ph_avail_ind;
            Sybase.PowerBuilder.PBDataType[] __sql_type_var;
            __sql_type_var = new Sybase.PowerBuilder.PBDataType[10];
            __sql_type_var[0] = Sybase.PowerBuilder.PBDataType.String;
            __sql_type_var[1] = Sybase.PowerBuilder.PBDataType.String;
            __sql_type_var[2] = Sybase.PowerBuilder.PBDataType.String;
            __sql_type_var[3] = Sybase.PowerBuilder.PBDataType.String;
            __sql_type_var[4] = Sybase.PowerBuilder.PBDataType.String;
            __sql_type_var[5] = Sybase.PowerBuilder.PBDataType.String;
            __sql_type_var[6] = Sybase.PowerBuilder.PBDataType.String;
            __sql_type_var[7] = Sybase.PowerBuilder.PBDataType.String;
            __sql_type_var[8] = Sybase.PowerBuilder.PBDataType.String;
            __sql_type_var[9] = Sybase.PowerBuilder.PBDataType.String;
            // Every output is typed as String, and the query runs on the application's shared
            // transaction object sqlca, whose SQLCode is tested right after.
            Sybase.PowerBuilder.DB.PBSQL.Select(__sql_handle_var, __sql_into_decls_var, __sql_use_extra_var, __sql_index_var, __sql_type_var, c__traveller.GetCurrentApplication().sqlca);
        }
        // The slots are read back even when the select failed; in that case the values are
        // replaced with 'N' in the branch below, except for the null or empty checks that follow.
        ls_avail = (Sybase.PowerBuilder.PBString)ph_avail_ind[0];
        ls_add = (Sybase.PowerBuilder.PBString)ph_avail_ind[1];
        ls_modify = (Sybase.PowerBuilder.PBString)ph_avail_ind[2];
        ls_delete = (Sybase.PowerBuilder.PBString)ph_avail_ind[3];
        ls_other1 = (Sybase.PowerBuilder.PBString)ph_avail_ind[4];
        ls_other2 = (Sybase.PowerBuilder.PBString)ph_avail_ind[5];
        ls_other3 = (Sybase.PowerBuilder.PBString)ph_avail_ind[6];
        ls_other4 = (Sybase.PowerBuilder.PBString)ph_avail_ind[7];
        ls_other5 = (Sybase.PowerBuilder.PBString)ph_avail_ind[8];
        ls_gen_code = (Sybase.PowerBuilder.PBString)ph_avail_ind[9];
        // Any nonzero SQLCode, whether no matching row or a database error, takes this branch and
        // inserts a default row for the group, system and function.
        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
        {
            nint __sql_insert_handle_var;
            __sql_insert_handle_var = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
            {
                string[] __sql_stmt_var;
                __sql_stmt_var = new string[4];
                // The insert binds the same three values in the same order as the select, so the
                // new row carries exactly the key that was looked up.
                __sql_stmt_var[0] = @"insert into sr_sys_funct_data    (security_group,   sys_code,   function_code,   order_no,   avail_ind,   add_ind,   modify_ind,   delete_ind,   other1_ind,   other2_ind,   other3_ind,   other4_ind,   other5_ind,   gen_code)   values (";
                __sql_stmt_var[1] = @",   ";
                __sql_stmt_var[2] = @",   ";
                // The values written after the key are order_no 1, nine indicators 'N' and an
                // empty gen_code, matching the column list of the insert.
                __sql_stmt_var[3] = @",   1,   'N',   'N',   'N',   'N',   'N',   'N',   'N',   'N',   'N',   '')";
                Sybase.PowerBuilder.IPBValue[] __sql_name_var;
                __sql_name_var = new Sybase.PowerBuilder.IPBValue[3];
                __sql_name_var[0] = ls_group;
                __sql_name_var[1] = ls_sys;
                __sql_name_var[2] = ls_type;
                Sybase.PowerBuilder.DB.DBStatement __sql_stmt = new Sybase.PowerBuilder.DB.DBStatement(__sql_stmt_var, __sql_name_var);
                Sybase.PowerBuilder.IPBValue[] __sql_use_var;
                __sql_use_var = new Sybase.PowerBuilder.IPBValue[3];
                __sql_use_var[0] = ls_group;
                __sql_use_var[1] = ls_sys;
                __sql_use_var[2] = ls_type;
                Sybase.PowerBuilder.DB.PBSQL.Insert(__sql_insert_handle_var, __sql_stmt, __sql_use_var, c__traveller.GetCurrentApplication().sqlca);
                // The commit is issued on the shared sqlca transaction, so any other uncommitted
                // work on that transaction is committed at the same time.
                Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                // The locals are set to match the inserted row, so this call reports every
                // indicator as 'N' without reading the table again; the insert's outcome is not
                // consulted before this.
                ls_avail = new Sybase.PowerBuilder.PBString(@"N");
                ls_add = new Sybase.PowerBuilder.PBString(@"N");
                ls_modify = new Sybase.PowerBuilder.PBString(@"N");
                ls_delete = new Sybase.PowerBuilder.PBString(@"N");
                ls_other1 = new Sybase.PowerBuilder.PBString(@"N");
                ls_other2 = new Sybase.PowerBuilder.PBString(@"N");
                ls_other3 = new Sybase.PowerBuilder.PBString(@"N");
                ls_other4 = new Sybase.PowerBuilder.PBString(@"N");
                ls_other5 = new Sybase.PowerBuilder.PBString(@"N");
                // gen_code is set to an empty string here, as in the inserted row, and unlike the
                // indicators it is not normalised to 'N' further down.
                ls_gen_code = new Sybase.PowerBuilder.PBString(@"");
            }
        }
        // A null or empty indicator counts as 'N'; the same rule is applied to each of the nine
        // indicators before it is copied into the structure, so the system check never receives a
        // null or empty indicator.
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_avail) | ls_avail == new Sybase.PowerBuilder.PBString(@"")))
        {
            ls_avail = new Sybase.PowerBuilder.PBString(@"N");
        }
        ids_set_ret.s_avail_ind = ls_avail;
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_add) | ls_add == new Sybase.PowerBuilder.PBString(@"")))
        {
            ls_add = new Sybase.PowerBuilder.PBString(@"N");
        }
        ids_set_ret.s_add_ind = ls_add;
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_modify) | ls_modify == new Sybase.PowerBuilder.PBString(@"")))
        {
            ls_modify = new Sybase.PowerBuilder.PBString(@"N");
        }
        ids_set_ret.s_modify_ind = ls_modify;
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_delete) | ls_delete == new Sybase.PowerBuilder.PBString(@"")))
        {
            ls_delete = new Sybase.PowerBuilder.PBString(@"N");
        }
        ids_set_ret.s_delete_ind = ls_delete;
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_other1) | ls_other1 == new Sybase.PowerBuilder.PBString(@"")))
        {
            ls_other1 = new Sybase.PowerBuilder.PBString(@"N");
        }
        ids_set_ret.s_other1_ind = ls_other1;
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_other2) | ls_other2 == new Sybase.PowerBuilder.PBString(@"")))
        {
            ls_other2 = new Sybase.PowerBuilder.PBString(@"N");
        }
        ids_set_ret.s_other2_ind = ls_other2;
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_other3) | ls_other3 == new Sybase.PowerBuilder.PBString(@"")))
        {
            ls_other3 = new Sybase.PowerBuilder.PBString(@"N");
        }
        ids_set_ret.s_other3_ind = ls_other3;
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_other4) | ls_other4 == new Sybase.PowerBuilder.PBString(@"")))
        {
            ls_other4 = new Sybase.PowerBuilder.PBString(@"N");
        }
        ids_set_ret.s_other4_ind = ls_other4;
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_other5) | ls_other5 == new Sybase.PowerBuilder.PBString(@"")))
        {
            ls_other5 = new Sybase.PowerBuilder.PBString(@"N");
        }
        ids_set_ret.s_other5_ind = ls_other5;
        // The structure also carries the caller's codes: s_funct receives the function code that
        // was passed as a_type, and s_op receives the operation, which the check can use to pick
        // an indicator.
        ids_set_ret.s_sys = ls_sys;
        ids_set_ret.s_funct = ls_type;
        ids_set_ret.s_op = ls_op;
        // gen_code is passed through as read, so it can be null or empty here.
        ids_set_ret.s_gen_code = ls_gen_code;
        // The system code is compared against four fixed values; for example, 'CLIENT' sends the
        // structure to f_rs_chk_client, and a code such as 'OTHER' matches none of them and leaves
        // the result false.
        if ((bool)(ls_sys == new Sybase.PowerBuilder.PBString(@"ENQUIRY")))
        {
            lb_return = c__f_rs_chk_enquiry.f_rs_chk_enquiry(ids_set_ret);
        }
        else
        {
            if ((bool)(ls_sys == new Sybase.PowerBuilder.PBString(@"CLIENT")))
            {
                lb_return = c__f_rs_chk_client.f_rs_chk_client(ids_set_ret);
            }
            else
            {
                if ((bool)(ls_sys == new Sybase.PowerBuilder.PBString(@"ADDRESS")))
                {
                    lb_return = c__f_rs_chk_address.f_rs_chk_address(ids_set_ret);
                }
                else
                {
                    if ((bool)(ls_sys == new Sybase.PowerBuilder.PBString(@"TRAVELLER")))
                    {
                        lb_return = c__f_rs_chk_traveller.f_rs_chk_traveller(ids_set_ret);
                    }
                }
            }
        }
        return lb_return;
    }


    public c__f_rs_chk_if_able()
    {
    }

}
