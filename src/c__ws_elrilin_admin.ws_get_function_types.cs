/*
 * Serves a web-service request for the request function types visible to a user's security group.
 * It first validates the credentials through f_check_login, and on failure returns only that
 * call's status and message. On success it settles on a security group: the user's own group from
 * sr_responsible, with a supplied role kept only when it equals that group. It maps the group to a
 * data group, asks f_rs_chk_if_able whether the group falls under the TRAVELLER/MAINT/EXCLUDE
 * check, and copies each qualifying function row from a cursor into the returned list. All SQL
 * runs on the application's shared sqlca, and the method finishes by calling PBSQL.Stop on it
 * unless the login message contains "database".
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_elrilin_admin : PBNonVisualObject
{
    /// <summary>
    /// Returns a c__function_types_list whose ws_status and ws_message are set only when the login
    /// fails; on success only its function_types_det array is filled, and it stays empty when no
    /// group or data group is found.
    /// </summary>
    [PBFunction("ws_get_function_types", PBModifier.Public, PBFunctionType.Struct)]
    public virtual c__function_types_list ws_get_function_types(PBString user_id, PBString password, PBString role)
    {
        // i counts only the rows actually appended, so the first kept row is numbered 1 and
        // skipped rows leave no gaps.
        PBLong ws_status = PBLong.DefaultValue;
        PBLong i = PBLong.DefaultValue;
        PBLong database_pos = PBLong.DefaultValue;
        PBLong response_days = PBLong.DefaultValue;
        PBLong response_hrs = PBLong.DefaultValue;
        PBLong response_mins = PBLong.DefaultValue;
        PBLong max_no = PBLong.DefaultValue;
        PBString s_service_code = PBString.DefaultValue;
        PBString s_request_code = PBString.DefaultValue;
        PBString s_function_code = PBString.DefaultValue;
        PBString function_name = PBString.DefaultValue;
        PBString count_only = PBString.DefaultValue;
        PBString priority = PBString.DefaultValue;
        PBString include_sat = PBString.DefaultValue;
        PBString include_sun = PBString.DefaultValue;
        PBString include_holiday = PBString.DefaultValue;
        PBString include_sholiday = PBString.DefaultValue;
        PBString notify_client = PBString.DefaultValue;
        PBString provider = PBString.DefaultValue;
        PBString function_note = PBString.DefaultValue;
        PBString responsible_code = PBString.DefaultValue;
        PBString mail_notify = PBString.DefaultValue;
        PBString assign_to_input_officer = PBString.DefaultValue;
        PBString name_type = PBString.DefaultValue;
        PBString count_ind = PBString.DefaultValue;
        PBString need_provider = PBString.DefaultValue;
        PBString need_function = PBString.DefaultValue;
        PBString esc_notify = PBString.DefaultValue;
        PBString esc_officer = PBString.DefaultValue;
        PBString active_ind = PBString.DefaultValue;
        PBString resp_from_actns = PBString.DefaultValue;
        PBString set_in_out_ind = PBString.DefaultValue;
        PBString set_esc_ind = PBString.DefaultValue;
        PBString oride_ind = PBString.DefaultValue;
        PBString cal_code = PBString.DefaultValue;
        PBString weekend_ind = PBString.DefaultValue;
        // allow_no, allow_day and allow_mth receive the last three cursor columns and are not
        // copied into the detail struct.
        PBLong allow_no = PBLong.DefaultValue;
        PBLong allow_day = PBLong.DefaultValue;
        PBLong allow_mth = PBLong.DefaultValue;
        PBString s_data_group = PBString.DefaultValue;
        PBString ws_message = PBString.DefaultValue;
        // exclude ends up holding the effective security group, or an empty string when a supplied
        // role was rejected; exclude_ed is its Y/N outcome from f_rs_chk_if_able.
        PBString exclude = PBString.DefaultValue;
        PBString exclude_ed = PBString.DefaultValue;
        PBDateTime on_date = PBDateTime.DefaultValue;
        PBBoolean validated = PBBoolean.DefaultValue;
        PBBoolean ok = PBBoolean.DefaultValue;
        // v__struct_func_det is one shared buffer that is overwritten for every kept row before
        // being stored in the list.
        c__function_types_details v__struct_func_det = (c__function_types_details)((IPBSession)(PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__function_types_details));
        c__function_types_list v__struct_list = (c__function_types_list)((IPBSession)(PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__function_types_list));
        c__login_result v__struct_login_return = (c__login_result)((IPBSession)(PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__login_result));
        DBCursor c1 = null;
        // The login result is passed through PBClone, and its three fields are copied out so the
        // rest of the method reads only the local variables.
        v__struct_login_return = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        validated = v__struct_login_return.validated;
        ws_status = v__struct_login_return.ws_status;
        ws_message = v__struct_login_return.ws_message;
        
        // A failed login skips every database lookup, so the returned list carries the login's
        // status and message and no rows.
        if ((validated == new PBBoolean(false)))
        {
            v__struct_list.ws_status = ws_status;
            v__struct_list.ws_message = ws_message;
        }
        else
        {
            // With no role supplied, the user's own security group is taken from sr_responsible;
            // user_id is compared upper-cased on both sides, so its letter case does not matter.
            if (((PBSystemFunctions.IsNull(role) | role == new PBString(""))))
            {
                IPBValue[] role_out = new IPBValue[] { exclude };
                PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select security_group " + 
                "    from sr_responsible " + 
                "   where upper (user_id)= upper (", ")" }, new IPBValue[] { user_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { user_id }, role_out, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                // The selected value is read back from the output array because PBSQL.Select fills
                // role_out rather than the exclude variable itself.
                exclude = (PBString)role_out[0];
                // role is replaced only when the select succeeds (SQLCode 0); on any other code it
                // keeps its null or empty value and the data-group lookup below is skipped.
                if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
                {
                    role = exclude;
                }
            }
            else
            {
                // When a role is supplied, the user's own group is looked up the same way and used
                // only to confirm that role.
                PBString own_role = PBString.DefaultValue;
                IPBValue[] own_out = new IPBValue[] { own_role };
                PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select security_group " + 
                "    from sr_responsible " + 
                "   where upper (user_id)= upper (", ")" }, new IPBValue[] { user_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { user_id }, own_out, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                own_role = (PBString)own_out[0];
                // exclude is reset to an empty string first, so a failed lookup or a mismatch
                // leaves no group in effect.
                exclude = new PBString("");
                if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
                {
                    // For example, role "ADMIN" with stored group "ADMIN" keeps "ADMIN"; role
                    // "ADMIN" with stored group "CLERK" leaves exclude empty, so no data group is
                    // found and the list comes back with no rows.
                    if ((own_role == role))
                    {
                        exclude = role;
                    }
                }
                // role and exclude now agree in this branch, so a role the user does not hold is
                // never used for the queries below.
                role = exclude;
            }
            
            // The data group comes from sr_sys_funct_data, in the row for this group whose
            // sys_code is SECURITY and function_code is DATAGRP.
            if (((!(PBSystemFunctions.IsNull(role) | role == new PBString("")))))
            {
                IPBValue[] group_out = new IPBValue[] { s_data_group };
                PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select gen_code " + 
                "    from sr_sys_funct_data " + 
                "   where security_group = ", 
                "    and sys_code = 'SECURITY'" + 
                "    and function_code = 'DATAGRP' " }, new IPBValue[] { role }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { role }, group_out, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                // If no matching row exists, s_data_group keeps its default value and the cursor
                // block is skipped.
                s_data_group = (PBString)group_out[0];
            }
            
            // The check is made with exclude, the effective group, and runs even when that group
            // is empty.
            ok = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT"), new PBString("EXCLUDE"), exclude);
            // exclude_ed is "Y" only when the check returns true; any other result, including
            // false, gives "N".
            if ((ok == new PBBoolean(true)))
            {
                exclude_ed = new PBString("Y");
            }
            else
            {
                exclude_ed = new PBString("N");
            }
            
            // Rows are read only when a data group was found; otherwise the list keeps no
            // elements.
            if (((!(PBSystemFunctions.IsNull(s_data_group) | s_data_group == new PBString("")))))
            {
                // The cursor joins sr_request_fncts to sr_data_service on both service_code and
                // request_code, keeps only the rows for s_data_group, and orders them by service,
                // request and function name, which is the order they are appended.
                c1 = new DBCursor("__DBVARPrefix_c1", new string[] { "select a.service_code,a.request_code,function_code,function_name,count_only,priority_code," + 
                "   normal_response,normal_hours,normal_mins,include_sat,include_sun," + 
                "   include_hols,include_shols,notify_client,acknowledge_code,function_note," + 
                "   responsible_code,mail_notify,internal_ind,on_date,max_no,name_type," + 
                "   count_ind,need_provider,need_function,esc_notify,esc_officer," + 
                "   active_ind,resp_from_actns,set_in_out_ind,set_esc_ind,oride_ind," + 
                "   cal_code,weekend_ind,allow_no,allow_day,allow_mth" + 
                "    from sr_request_fncts a,sr_data_service b" + 
                "    where data_group = ", 
                "    and a.service_code = b.service_code" + 
                "    and a.request_code = b.request_code order by a.service_code,a.request_code,a.function_name " }, new IPBValue[] { s_data_group }, c__traveller.GetCurrentApplication().sqlca);
                
                // The cursor is opened once here and closed after the loop; it is opened and
                // closed only when a data group was found.
                PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1);
                // Each pass fetches the next row; the loop stops as soon as sqlca.SQLCode is
                // non-zero, whether because the rows ran out or because a fetch failed.
                do
                {
                    // The 37 entries follow the SELECT column order exactly, and the data-type
                    // array passed to Fetch must match them position by position; adding or moving
                    // a column means changing the SELECT, this array, the type array and the
                    // read-back indexes below together.
                    IPBValue[] fetch_values = new IPBValue[] { s_service_code, s_request_code, s_function_code, function_name, count_only, priority, response_days, response_hrs, response_mins, include_sat, include_sun, include_holiday, include_sholiday, notify_client, provider, function_note, responsible_code, mail_notify, assign_to_input_officer, on_date, max_no, name_type, count_ind, need_provider, need_function, esc_notify, esc_officer, active_ind, resp_from_actns, set_in_out_ind, set_esc_ind, oride_ind, cal_code, weekend_ind, allow_no, allow_day, allow_mth };
                    PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false) }, DBFetchDirection.Next), 
                        new PBDataType[] { PBDataType.String,
                            PBDataType.String,
                            PBDataType.String,
                            PBDataType.String,
                            PBDataType.String,
                            PBDataType.String,
                            PBDataType.Long,
                            PBDataType.Long,
                            PBDataType.Long,
                            PBDataType.String,
                            PBDataType.String,
                            PBDataType.String,
                            PBDataType.String,
                            PBDataType.String,
                            PBDataType.String,
                            PBDataType.String,
                            PBDataType.String,
                            PBDataType.String,
                            PBDataType.String,
                            PBDataType.DateTime,
                            PBDataType.Long,
                            PBDataType.String,
                            PBDataType.String,
                            PBDataType.String,
                            PBDataType.String,
                            PBDataType.String,
                            PBDataType.String,
                            PBDataType.String,
                            PBDataType.String,
                            PBDataType.String,
                            PBDataType.String,
                            PBDataType.String,
                            PBDataType.String,
                            PBDataType.String,
                            PBDataType.Long,
                            PBDataType.Long,
                            PBDataType.Long }, 
                    fetch_values);
                    // Fetch writes into fetch_values, so every local variable is reassigned from
                    // its slot before use.
                    s_service_code = (PBString)fetch_values[0];
                    s_request_code = (PBString)fetch_values[1];
                    s_function_code = (PBString)fetch_values[2];
                    function_name = (PBString)fetch_values[3];
                    count_only = (PBString)fetch_values[4];
                    priority = (PBString)fetch_values[5];
                    // Slots 6 to 8 hold normal_response, normal_hours and normal_mins, read as
                    // longs into the response_days, response_hrs and response_mins fields.
                    response_days = (PBLong)fetch_values[6];
                    response_hrs = (PBLong)fetch_values[7];
                    response_mins = (PBLong)fetch_values[8];
                    include_sat = (PBString)fetch_values[9];
                    include_sun = (PBString)fetch_values[10];
                    include_holiday = (PBString)fetch_values[11];
                    include_sholiday = (PBString)fetch_values[12];
                    notify_client = (PBString)fetch_values[13];
                    provider = (PBString)fetch_values[14];
                    function_note = (PBString)fetch_values[15];
                    responsible_code = (PBString)fetch_values[16];
                    mail_notify = (PBString)fetch_values[17];
                    assign_to_input_officer = (PBString)fetch_values[18];
                    // Slot 19 is on_date, the only DateTime column; slot 20 is max_no as a long.
                    on_date = (PBDateTime)fetch_values[19];
                    max_no = (PBLong)fetch_values[20];
                    name_type = (PBString)fetch_values[21];
                    count_ind = (PBString)fetch_values[22];
                    need_provider = (PBString)fetch_values[23];
                    need_function = (PBString)fetch_values[24];
                    esc_notify = (PBString)fetch_values[25];
                    esc_officer = (PBString)fetch_values[26];
                    active_ind = (PBString)fetch_values[27];
                    resp_from_actns = (PBString)fetch_values[28];
                    set_in_out_ind = (PBString)fetch_values[29];
                    set_esc_ind = (PBString)fetch_values[30];
                    oride_ind = (PBString)fetch_values[31];
                    cal_code = (PBString)fetch_values[32];
                    weekend_ind = (PBString)fetch_values[33];
                    allow_no = (PBLong)fetch_values[34];
                    allow_day = (PBLong)fetch_values[35];
                    allow_mth = (PBLong)fetch_values[36];
                    // The closing fetch that reports the end of the rows or an error also passes
                    // through here, so it is ignored and no stale values are appended again.
                    if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
                    {
                        // A null count_only becomes an empty string, so the row is treated as not
                        // count-only in the test below and is stored as an empty string.
                        if ((PBSystemFunctions.IsNull(count_only)))
                        {
                            count_only = new PBString("");
                        }
                        
                        // Rows are dropped only when exclude_ed is "Y" and count_only is exactly
                        // "Y"; for example, with exclude_ed "Y", a row with count_only "N" or null
                        // is kept, and with exclude_ed "N" every fetched row is kept.
                        if (!(((exclude_ed == new PBString("Y")) & (count_only == new PBString("Y")))))
                        {
                            // i increases before the fields are copied, so the kept rows become
                            // elements 1, 2, 3 and so on in the order they were fetched.
                            i += 1;
                            v__struct_func_det.service_code = s_service_code;
                            v__struct_func_det.request_code = s_request_code;
                            v__struct_func_det.function_code = s_function_code;
                            v__struct_func_det.function_name = function_name;
                            v__struct_func_det.count_only = count_only;
                            v__struct_func_det.priority = priority;
                            v__struct_func_det.response_days = response_days;
                            v__struct_func_det.response_hrs = response_hrs;
                            v__struct_func_det.response_mins = response_mins;
                            v__struct_func_det.include_sat = include_sat;
                            v__struct_func_det.include_sun = include_sun;
                            v__struct_func_det.include_holiday = include_holiday;
                            v__struct_func_det.include_sholiday = include_sholiday;
                            v__struct_func_det.notify_client = notify_client;
                            v__struct_func_det.provider = provider;
                            v__struct_func_det.function_note = function_note;
                            v__struct_func_det.responsible_code = responsible_code;
                            v__struct_func_det.mail_notify = mail_notify;
                            v__struct_func_det.assign_to_input_officer = assign_to_input_officer;
                            v__struct_func_det.on_date = on_date;
                            v__struct_func_det.max_no = max_no;
                            v__struct_func_det.name_type = name_type;
                            v__struct_func_det.count_ind = count_ind;
                            v__struct_func_det.need_provider = need_provider;
                            v__struct_func_det.need_function = need_function;
                            v__struct_func_det.esc_notify = esc_notify;
                            v__struct_func_det.esc_officer = esc_officer;
                            v__struct_func_det.active_ind = active_ind;
                            v__struct_func_det.resp_from_actns = resp_from_actns;
                            v__struct_func_det.set_in_out_ind = set_in_out_ind;
                            v__struct_func_det.set_esc_ind = set_esc_ind;
                            v__struct_func_det.oride_ind = oride_ind;
                            v__struct_func_det.cal_code = cal_code;
                            // The filled shared buffer is then stored through PBClone at the array
                            // position obtained from Extend for count i.
                            v__struct_func_det.weekend_ind = weekend_ind;
                            ((PBArray)v__struct_list.function_types_det)[v__struct_list.function_types_det.Extend((int)i)] = PBSystemFunctions.PBClone(v__struct_func_det);
                        }
                    }
                    
                } while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)));
                // The cursor is closed however the loop ended, before the session step below.
                PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1);
            }
        }
        
        // ws_message still holds the login message, since nothing after f_check_login changes it;
        // Pos in PowerBuilder is case-sensitive and returns 0 when "database" is absent.
        database_pos = PBSystemFunctions.Pos(ws_message, new PBString("database"));
        if ((database_pos == new PBInt(0)))
        {
            // PBSQL.Stop runs on the shared sqlca only when the login message does not contain
            // "database", whether or not the login succeeded.
            PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        
        // The same list object is returned on every path; a caller can tell a failed login by its
        // status and message, while a group or data group that is not found simply yields no rows.
        return v__struct_list;
    }
}
