/*
 * Builds the list of request types that a web-service caller may see, after checking their login.
 * The method validates the user id and password, then looks up the user's security group in
 * sr_responsible. It maps that group to a data group through sr_sys_funct_data and asks
 * f_rs_chk_if_able whether the caller is limited to trips. A cursor then reads matching rows from
 * sr_request_types and sr_data_service into a c__request_types_list, which is returned with the
 * login status and message, or with no rows if any lookup finds nothing.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System;

public partial class c__ws_elrilin_admin : PBNonVisualObject
{
    [PBFunction("ws_get_request_types", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__request_types_list ws_get_request_types(PBString user_id, PBString password, PBString role)
    {
        // Receives the cursor's response-time day count. The fetch loop overwrites this and every
        // later column variable on each row, so they only ever hold the latest fetched row.
        PBLong ll_status = PBLong.DefaultValue;
        // Counts the rows kept in the result list and is passed to Extend as the new array size,
        // so each kept row lands one slot after the previous one.
        PBLong ll_row = PBLong.DefaultValue;
        PBLong max_no = PBLong.DefaultValue;
        PBLong response_days = PBLong.DefaultValue;
        PBLong response_hrs = PBLong.DefaultValue;
        PBLong response_mins = PBLong.DefaultValue;
        PBLong ll_pos = PBLong.DefaultValue;
        PBLong allowance_no = PBLong.DefaultValue;
        PBLong allowance_day = PBLong.DefaultValue;
        PBLong allowance_month = PBLong.DefaultValue;
        PBString service_code = PBString.DefaultValue;
        PBString request_code = PBString.DefaultValue;
        PBString request_name = PBString.DefaultValue;
        PBString count_only = PBString.DefaultValue;
        PBString priority = PBString.DefaultValue;
        PBString include_sat = PBString.DefaultValue;
        PBString include_sun = PBString.DefaultValue;
        PBString include_holiday = PBString.DefaultValue;
        PBString include_sholiday = PBString.DefaultValue;
        PBString notify_client = PBString.DefaultValue;
        PBString provider = PBString.DefaultValue;
        PBString request_note = PBString.DefaultValue;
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
        // Filled only from the login result, and checked at the end for the word "database" to
        // decide whether PBSQL.Stop is called.
        PBString ls_errortext = PBString.DefaultValue;
        PBString login_id = PBString.DefaultValue;
        PBString sg_role = PBString.DefaultValue;
        PBString cal_code = PBString.DefaultValue;
        PBString weekend_ind = PBString.DefaultValue;
        PBString ls_trips_only = PBString.DefaultValue;
        PBDateTime on_date = PBDateTime.DefaultValue;
        // Holds the login check's validated flag. Despite its name, it only decides whether the
        // data lookups run at all.
        PBBoolean ib_committees_audit = PBBoolean.DefaultValue;
        PBBoolean ib_committees_only = PBBoolean.DefaultValue;
        // One details object is reused for every fetched row and cloned into the list, so the
        // stored elements do not share this instance.
        c__request_types_details lwic_details = (c__request_types_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_types_details));
        c__request_types_list li_request_types = (c__request_types_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_types_list));
        c__login_result lw_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        // Stays null unless a data group is found, which is why it is only opened, fetched and
        // closed inside that branch.
        DBCursor cu_gettransporttypes = null;

        // The login result is cloned, and only its validated flag, status and message are used. A
        // failed login skips every query and returns an empty list carrying that status and
        // message.
        lw_login_result = (c__login_result)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
        ib_committees_audit = lw_login_result.validated;
        ll_status = lw_login_result.ws_status;
        ls_errortext = lw_login_result.ws_message;

        // Status and message are copied to the list only in this branch. On success the list's
        // status fields are left as the list object was created.
        if ((bool)(ib_committees_audit == new PBBoolean(false)))
        {
            li_request_types.ws_status = ll_status;
            li_request_types.ws_message = ls_errortext;
        }
        else
        {
            // Clearing the role parameter means the IsNull-or-empty test below is always true, so
            // the security group is always read from sr_responsible for user_id. The branch that
            // copies role into login_id is not reached.
            role = new PBString("");
            if ((bool)(PBSystemFunctions.IsNull((PBAny)role) | role == new PBString("")))
            {
                IPBValue[] login_values = new IPBValue[1];
                // The slot is seeded with login_id's current value and read back after the select.
                // If no row is found, login_id keeps that value.
                login_values[0] = login_id;
                IntPtr rt_this = PBSession.CurrentSession.rtthis;
                // Embedded SQL is kept as string pieces; each bind value from the value array is
                // placed between two pieces. Here user_id goes between the two pieces, and the
                // match ignores case on both sides.
                string[] _sql_data__ = new string[] {
                    "select security_group     from sr_responsible    where upper (user_id)= upper (",
                    ")"
                };
                DBStatement _sql_stmt__ = new DBStatement(_sql_data__, new IPBValue[] {
                    user_id
                });
                DBOutputVarInfo[] _sql_var__ = new DBOutputVarInfo[1];
                _sql_var__[0] = new DBOutputVarInfo(false);
                _sql_stmt__ = new DBStatement(_sql_stmt__, _sql_var__);
                // Runs a singleton select on the application's shared transaction object. Its
                // SQLCode afterwards decides whether the fetched group becomes the role.
                PBSQL.Select(rt_this, _sql_stmt__, new IPBValue[] {
                    user_id
                }, login_values, new PBDataType[] {
                    PBDataType.CharType
                }, c__traveller.GetCurrentApplication().sqlca);
                login_id = (PBString)login_values[0];
                // Only a successful select (SQLCode 0) copies the security group into role. When
                // no row is found or an error occurs, role stays empty, so the data-group lookup
                // and the cursor are both skipped.
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                {
                    role = login_id;
                }
            }
            else
            {
                login_id = role;
            }
            // Runs only when a security group was found above. It turns that group into the data
            // group used to filter request types.
            if ((bool)!(PBSystemFunctions.IsNull((PBAny)role) | role == new PBString("")))
            {
                IPBValue[] role_values = new IPBValue[1];
                role_values[0] = sg_role;
                IntPtr rt_this = PBSession.CurrentSession.rtthis;
                // Role is bound between the two pieces. The select returns gen_code for the
                // group's SECURITY/DATAGRP function row, comparing sys_code and function_code in
                // upper case.
                string[] _sql_data__ = new string[] {
                    "select gen_code     from sr_sys_funct_data    where security_group = ",
                    "    and upper (sys_code)= 'SECURITY'    and upper (function_code)= 'DATAGRP' "
                };
                DBStatement _sql_stmt__ = new DBStatement(_sql_data__, new IPBValue[] {
                    role
                });
                DBOutputVarInfo[] _sql_var__ = new DBOutputVarInfo[1];
                _sql_var__[0] = new DBOutputVarInfo(false);
                _sql_stmt__ = new DBStatement(_sql_stmt__, _sql_var__);
                PBSQL.Select(rt_this, _sql_stmt__, new IPBValue[] {
                    role
                }, role_values, new PBDataType[] {
                    PBDataType.CharType
                }, c__traveller.GetCurrentApplication().sqlca);
                // sg_role is read back whatever SQLCode was. If nothing matched, it keeps its
                // value from before the select, and the emptiness test below decides whether the
                // cursor runs.
                sg_role = (PBString)role_values[0];
            }
            // Called with login_id, which at this point holds the security group fetched from
            // sr_responsible, not the raw user id. The boolean it returns is turned into the
            // 'Y'/'N' trips flag bound into the cursor and tested again in the fetch loop.
            ib_committees_only = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT"), new PBString("EXCLUDE"), login_id);
            if ((bool)(ib_committees_only == new PBBoolean(true)))
            {
                ls_trips_only = new PBString("Y");
            }
            else
            {
                ls_trips_only = new PBString("N");
            }
            // The cursor runs only when a data group was found. Otherwise the list goes back with
            // no detail rows.
            if ((bool)!(PBSystemFunctions.IsNull((PBAny)sg_role) | sg_role == new PBString("")))
            {
                string cu_gettransporttypes__ = "__DBVARPrefix_c1";
                // The three pieces take two binds: sg_role filters sr_data_service.data_group, and
                // ls_trips_only goes inside the first subquery. With the flag 'N', the first sum
                // is always 0, the NOT clause is true, and no type is excluded. With 'Y', a type
                // is dropped when it has at least one sr_request_fncts row with count_only 'Y' and
                // oride_ind 'Y', and no row that has oride_ind 'Y' and a count_only of 'N', blank
                // or null.
                string[] _SQLStatement___ = new string[] {
                    "select a.service_code,b.request_code,request_name,count_only,priority_code,   normal_response,normal_hours,normal_mins,include_sat,include_sun,   include_hols,include_shols,notify_client,acknowledge_code,request_note,   responsible_code,mail_notify,internal_ind,on_date,max_no,name_type,   count_ind,need_provider,need_function,esc_notify,esc_officer,   active_ind,resp_from_actns,set_in_out_ind,set_esc_ind,   cal_code,weekend_ind,allow_no,allow_day,allow_mth    from sr_request_types a,sr_data_service b    where b.data_group = ",
                    "    and a.service_code = b.service_code    and a.request_code = b.request_code    and not ((select IsNull (SUM (CASE WHEN (f.count_only = 'Y' and f.oride_ind = 'Y' and ",
                    " = 'Y')   THEN 1 ELSE 0 END),0)   from sr_request_fncts f    where a.service_code = f.service_code and a.request_code = f.request_code)> 0    and (select IsNull (SUM (CASE WHEN ((f.count_only = 'N' OR f.count_only = '' or Isnull (f.count_only,'')= '')and f.oride_ind = 'Y')   THEN 1 ELSE 0 END),0)   from sr_request_fncts f    where a.service_code = f.service_code and a.request_code = f.request_code)= 0)   order by a.service_code,a.request_name "
                };
                // The save-values array must follow the order of the bind gaps in the SQL pieces:
                // data group first, then the trips flag.
                IPBValue[] _ls_saveValues___2;
                _ls_saveValues___2 = new IPBValue[2];
                _ls_saveValues___2[0] = sg_role;
                _ls_saveValues___2[1] = ls_trips_only;
                cu_gettransporttypes = new DBCursor(cu_gettransporttypes__, _SQLStatement___, _ls_saveValues___2, c__traveller.GetCurrentApplication().sqlca);
                // Rebuilds the same cursor with the same SQL and binds if the first construction
                // yields no object.
                if ((object)cu_gettransporttypes == null)
                {
                    string cu_gettransporttypes__2nd = "__DBVARPrefix_c1";
                    string[] _SQLStatement___2nd = new string[] {
                        "select a.service_code,b.request_code,request_name,count_only,priority_code,   normal_response,normal_hours,normal_mins,include_sat,include_sun,   include_hols,include_shols,notify_client,acknowledge_code,request_note,   responsible_code,mail_notify,internal_ind,on_date,max_no,name_type,   count_ind,need_provider,need_function,esc_notify,esc_officer,   active_ind,resp_from_actns,set_in_out_ind,set_esc_ind,   cal_code,weekend_ind,allow_no,allow_day,allow_mth    from sr_request_types a,sr_data_service b    where b.data_group = ",
                        "    and a.service_code = b.service_code    and a.request_code = b.request_code    and not ((select IsNull (SUM (CASE WHEN (f.count_only = 'Y' and f.oride_ind = 'Y' and ",
                        " = 'Y')   THEN 1 ELSE 0 END),0)   from sr_request_fncts f    where a.service_code = f.service_code and a.request_code = f.request_code)> 0    and (select IsNull (SUM (CASE WHEN ((f.count_only = 'N' OR f.count_only = '' or Isnull (f.count_only,'')= '')and f.oride_ind = 'Y')   THEN 1 ELSE 0 END),0)   from sr_request_fncts f    where a.service_code = f.service_code and a.request_code = f.request_code)= 0)   order by a.service_code,a.request_name "
                    };
                    IPBValue[] _ls_saveValues___2nd = new IPBValue[2];
                    _ls_saveValues___2nd[0] = sg_role;
                    _ls_saveValues___2nd[1] = ls_trips_only;
                    cu_gettransporttypes = new DBCursor(cu_gettransporttypes__2nd, _SQLStatement___2nd, _ls_saveValues___2nd, c__traveller.GetCurrentApplication().sqlca);
                }
                // Opens the cursor on the application's transaction object. The do-while below
                // fetches at least once, even if the open reports an error.
                PBSQL.Open(PBSession.CurrentSession.rtthis, cu_gettransporttypes);
                do
                {
                    // The 35 slots match the 35 select-list columns in order, seeded with the
                    // current variables. After the fetch each slot is read back into the variable
                    // of the same position.
                    IPBValue[] fetch_values = new IPBValue[35];
                    fetch_values[0] = service_code;
                    fetch_values[1] = request_code;
                    fetch_values[2] = request_name;
                    fetch_values[3] = count_only;
                    fetch_values[4] = priority;
                    fetch_values[5] = response_days;
                    fetch_values[6] = response_hrs;
                    fetch_values[7] = response_mins;
                    fetch_values[8] = include_sat;
                    fetch_values[9] = include_sun;
                    fetch_values[10] = include_holiday;
                    fetch_values[11] = include_sholiday;
                    fetch_values[12] = notify_client;
                    fetch_values[13] = provider;
                    fetch_values[14] = request_note;
                    fetch_values[15] = responsible_code;
                    fetch_values[16] = mail_notify;
                    fetch_values[17] = assign_to_input_officer;
                    fetch_values[18] = on_date;
                    fetch_values[19] = max_no;
                    fetch_values[20] = name_type;
                    fetch_values[21] = count_ind;
                    fetch_values[22] = need_provider;
                    fetch_values[23] = need_function;
                    fetch_values[24] = esc_notify;
                    fetch_values[25] = esc_officer;
                    fetch_values[26] = active_ind;
                    fetch_values[27] = resp_from_actns;
                    fetch_values[28] = set_in_out_ind;
                    fetch_values[29] = set_esc_ind;
                    fetch_values[30] = cal_code;
                    fetch_values[31] = weekend_ind;
                    fetch_values[32] = allowance_no;
                    fetch_values[33] = allowance_day;
                    fetch_values[34] = allowance_month;
                    IntPtr rt_this = PBSession.CurrentSession.rtthis;
                    DBCursor fetch_cursor = cu_gettransporttypes;
                    // One output descriptor per fetched column. The count must stay equal to the
                    // select list and the fetch_values array.
                    DBOutputVarInfo[] _output_var___ = new DBOutputVarInfo[35];
                    _output_var___[0] = new DBOutputVarInfo(false);
                    _output_var___[1] = new DBOutputVarInfo(false);
                    _output_var___[2] = new DBOutputVarInfo(false);
                    _output_var___[3] = new DBOutputVarInfo(false);
                    _output_var___[4] = new DBOutputVarInfo(false);
                    _output_var___[5] = new DBOutputVarInfo(false);
                    _output_var___[6] = new DBOutputVarInfo(false);
                    _output_var___[7] = new DBOutputVarInfo(false);
                    _output_var___[8] = new DBOutputVarInfo(false);
                    _output_var___[9] = new DBOutputVarInfo(false);
                    _output_var___[10] = new DBOutputVarInfo(false);
                    _output_var___[11] = new DBOutputVarInfo(false);
                    _output_var___[12] = new DBOutputVarInfo(false);
                    _output_var___[13] = new DBOutputVarInfo(false);
                    _output_var___[14] = new DBOutputVarInfo(false);
                    _output_var___[15] = new DBOutputVarInfo(false);
                    _output_var___[16] = new DBOutputVarInfo(false);
                    _output_var___[17] = new DBOutputVarInfo(false);
                    _output_var___[18] = new DBOutputVarInfo(false);
                    _output_var___[19] = new DBOutputVarInfo(false);
                    _output_var___[20] = new DBOutputVarInfo(false);
                    _output_var___[21] = new DBOutputVarInfo(false);
                    _output_var___[22] = new DBOutputVarInfo(false);
                    _output_var___[23] = new DBOutputVarInfo(false);
                    _output_var___[24] = new DBOutputVarInfo(false);
                    _output_var___[25] = new DBOutputVarInfo(false);
                    _output_var___[26] = new DBOutputVarInfo(false);
                    _output_var___[27] = new DBOutputVarInfo(false);
                    _output_var___[28] = new DBOutputVarInfo(false);
                    _output_var___[29] = new DBOutputVarInfo(false);
                    _output_var___[30] = new DBOutputVarInfo(false);
                    _output_var___[31] = new DBOutputVarInfo(false);
                    _output_var___[32] = new DBOutputVarInfo(false);
                    _output_var___[33] = new DBOutputVarInfo(false);
                    _output_var___[34] = new DBOutputVarInfo(false);
                    DBStatement fetch_stmt = new DBStatement(_output_var___, DBFetchDirection.FetchNext);
                    // The data-type list must follow the select-list order: the three
                    // response-time columns, max_no and the three allowance columns are longs,
                    // on_date is a datetime, and the rest are character.
                    PBSQL.Fetch(rt_this, fetch_cursor, fetch_stmt, new PBDataType[] {
                        PBDataType.CharType,
                        PBDataType.CharType,
                        PBDataType.CharType,
                        PBDataType.CharType,
                        PBDataType.CharType,
                        PBDataType.LongType,
                        PBDataType.LongType,
                        PBDataType.LongType,
                        PBDataType.CharType,
                        PBDataType.CharType,
                        PBDataType.CharType,
                        PBDataType.CharType,
                        PBDataType.CharType,
                        PBDataType.CharType,
                        PBDataType.CharType,
                        PBDataType.CharType,
                        PBDataType.CharType,
                        PBDataType.CharType,
                        PBDataType.DateTimeType,
                        PBDataType.LongType,
                        PBDataType.CharType,
                        PBDataType.CharType,
                        PBDataType.CharType,
                        PBDataType.CharType,
                        PBDataType.CharType,
                        PBDataType.CharType,
                        PBDataType.CharType,
                        PBDataType.CharType,
                        PBDataType.CharType,
                        PBDataType.CharType,
                        PBDataType.CharType,
                        PBDataType.CharType,
                        PBDataType.LongType,
                        PBDataType.LongType,
                        PBDataType.LongType
                    }, fetch_values);
                    // These assignments run even when the fetch fails or reaches the end of the
                    // rows. In that case the variables may keep the previous row's values, which
                    // is why the SQLCode test below comes before anything is added.
                    service_code = (PBString)fetch_values[0];
                    request_code = (PBString)fetch_values[1];
                    request_name = (PBString)fetch_values[2];
                    count_only = (PBString)fetch_values[3];
                    priority = (PBString)fetch_values[4];
                    response_days = (PBLong)fetch_values[5];
                    response_hrs = (PBLong)fetch_values[6];
                    response_mins = (PBLong)fetch_values[7];
                    include_sat = (PBString)fetch_values[8];
                    include_sun = (PBString)fetch_values[9];
                    include_holiday = (PBString)fetch_values[10];
                    include_sholiday = (PBString)fetch_values[11];
                    notify_client = (PBString)fetch_values[12];
                    provider = (PBString)fetch_values[13];
                    request_note = (PBString)fetch_values[14];
                    responsible_code = (PBString)fetch_values[15];
                    mail_notify = (PBString)fetch_values[16];
                    assign_to_input_officer = (PBString)fetch_values[17];
                    on_date = (PBDateTime)fetch_values[18];
                    max_no = (PBLong)fetch_values[19];
                    name_type = (PBString)fetch_values[20];
                    count_ind = (PBString)fetch_values[21];
                    need_provider = (PBString)fetch_values[22];
                    need_function = (PBString)fetch_values[23];
                    esc_notify = (PBString)fetch_values[24];
                    esc_officer = (PBString)fetch_values[25];
                    active_ind = (PBString)fetch_values[26];
                    resp_from_actns = (PBString)fetch_values[27];
                    set_in_out_ind = (PBString)fetch_values[28];
                    set_esc_ind = (PBString)fetch_values[29];
                    cal_code = (PBString)fetch_values[30];
                    weekend_ind = (PBString)fetch_values[31];
                    allowance_no = (PBLong)fetch_values[32];
                    allowance_day = (PBLong)fetch_values[33];
                    allowance_month = (PBLong)fetch_values[34];
                    // A row is kept only when the fetch succeeded and the pair (trips flag 'Y',
                    // row count_only 'Y') does not hold. For example, with flag 'Y' a row with
                    // count_only 'Y' is skipped, while with flag 'N' the same row is kept.
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)) && (bool)!(ls_trips_only == new PBString("Y") & count_only == new PBString("Y")))
                    {
                        // Incremented before Extend, so the first kept row grows the array to
                        // ll_row's incremented value and is stored at the index Extend returns.
                        ll_row++;
                        // Each kept row's 35 values are copied into the shared details object
                        // field by field before it is cloned into the list.
                        lwic_details.service_code = service_code;
                        lwic_details.request_code = request_code;
                        lwic_details.request_name = request_name;
                        lwic_details.count_only = count_only;
                        lwic_details.priority = priority;
                        lwic_details.response_days = response_days;
                        lwic_details.response_hrs = response_hrs;
                        lwic_details.response_mins = response_mins;
                        lwic_details.include_sat = include_sat;
                        lwic_details.include_sun = include_sun;
                        lwic_details.include_holiday = include_holiday;
                        lwic_details.include_sholiday = include_sholiday;
                        lwic_details.notify_client = notify_client;
                        lwic_details.provider = provider;
                        lwic_details.request_note = request_note;
                        lwic_details.responsible_code = responsible_code;
                        lwic_details.mail_notify = mail_notify;
                        lwic_details.assign_to_input_officer = assign_to_input_officer;
                        lwic_details.on_date = on_date;
                        lwic_details.max_no = max_no;
                        lwic_details.name_type = name_type;
                        lwic_details.count_ind = count_ind;
                        lwic_details.need_provider = need_provider;
                        lwic_details.need_function = need_function;
                        lwic_details.esc_notify = esc_notify;
                        lwic_details.esc_officer = esc_officer;
                        lwic_details.active_ind = active_ind;
                        lwic_details.resp_from_actns = resp_from_actns;
                        lwic_details.set_in_out_ind = set_in_out_ind;
                        lwic_details.set_esc_ind = set_esc_ind;
                        lwic_details.cal_code = cal_code;
                        lwic_details.weekend_ind = weekend_ind;
                        lwic_details.allowance_no = allowance_no;
                        lwic_details.allowance_day = allowance_day;
                        lwic_details.allowance_month = allowance_month;
                        ((PBArray)li_request_types.request_types_det)[li_request_types.request_types_det.Extend((int)ll_row)] = (c__request_types_details)PBSystemFunctions.PBClone((PBPowerObject)lwic_details);
                    }
                } while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
                // Closed after the loop ends on the first non-zero SQLCode, whether that is the
                // end of the rows or an error.
                PBSQL.Close(PBSession.CurrentSession.rtthis, cu_gettransporttypes);
            }
        }
        // Searches only the login message for "database". The cursor and selects never write into
        // ls_errortext, so their errors do not affect this test.
        ll_pos = PBSystemFunctions.Pos(ls_errortext, new PBString("database"));
        // PBSQL.Stop is called on the shared transaction object only when the word is absent, that
        // is when Pos returns 0. A message containing it leaves the call out.
        if ((bool)(ll_pos == (PBLong)new PBInt(0)))
        {
            PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        // Returned in every path. A failed login gives an empty list carrying the login status and
        // message. A successful login gives the kept rows, or none if no group, data group or
        // matching type was found.
        return li_request_types;
    }
}
