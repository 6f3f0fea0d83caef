/*
 * Implements two public web-service methods on a partial admin class. Each checks the caller with
 * f_check_login and, when the login is valid, reads a whole table through a cursor into a list
 * object that it returns. ws_get_providers reads sr_providers, ordered by provider_name, into
 * provider_det. ws_get_request_profile reads sr_req_profile into request_profile_det. Both run in
 * the same order: check the login, open the cursor, fetch rows until SQLCode is nonzero, close the
 * cursor, then call PBSQL.Stop on the application's sqlca unless the login message contains
 * "database". The only state the two methods share is that sqlca.
 */
using System.Runtime.CompilerServices;

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_elrilin_admin : PBNonVisualObject
{
    #region ======Function: public virtual ws_get_providers(PBString user_id, PBString password)
    /// <summary>
    /// Returns every provider row as a c__provider_list. When the login fails, the list holds only
    /// the login's ws_status and ws_message. When it succeeds, the list gets one provider_det entry
    /// per fetched row, and this method does not set ws_status or ws_message, so they keep whatever
    /// values the new list instance starts with.
    /// </summary>
    [PBFunction("ws_get_providers", PBModifier.Public, PBFunctionType.PBGlobal)]
    public virtual c__provider_list ws_get_providers(PBString user_id, PBString password)
    {
        PBLong li_status = PBLong.DefaultValue;
        PBLong li_count = PBLong.DefaultValue;
        PBLong i = PBLong.DefaultValue;
        PBString ls_provider_no = PBString.DefaultValue;
        PBString ls_provider_name = PBString.DefaultValue;
        PBString ls_address_line_1 = PBString.DefaultValue;
        PBString ls_address_line_2 = PBString.DefaultValue;
        PBString ls_postcode = PBString.DefaultValue;
        PBString ls_bh_telephone = PBString.DefaultValue;
        PBString ls_ah_telephone = PBString.DefaultValue;
        PBString ls_fax_no = PBString.DefaultValue;
        PBString ls_contact_name = PBString.DefaultValue;
        PBString ls_contact_phone = PBString.DefaultValue;
        PBString ls_contact_mobile = PBString.DefaultValue;
        PBString ls_notify_ind = PBString.DefaultValue;
        PBString ls_email_address = PBString.DefaultValue;
        PBString ls_ws_message = PBString.DefaultValue;
        PBBoolean lb_validated = PBBoolean.DefaultValue;
        // These are created through the current session so that they are PowerBuilder-managed
        // instances. l_login_result is replaced soon after by the clone of the login check, and
        // the single l_provider_details instance is reused for every row.
        c__provider_list l_provider_list = (c__provider_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__provider_list));
        c__provider_details l_provider_details = (c__provider_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__provider_details));
        c__login_result l_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        // Stays null when the login fails, so the cursor is only built, opened and closed on the
        // validated branch.
        DBCursor ds_providers = null;

        //
        // Function body
        //
        l_login_result = (c__login_result)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
        // Status and message are copied into locals because the message is needed again at the end
        // to decide whether PBSQL.Stop runs, on both the failed and the successful path.
        lb_validated = l_login_result.validated;
        li_status = l_login_result.ws_status;
        ls_ws_message = l_login_result.ws_message;

        // A failed login returns early in effect: the status and message are passed through, and
        // provider_det is left with no entries.
        if ((bool)(lb_validated == new PBBoolean(false)))
        {
            l_provider_list.ws_status = li_status;
            l_provider_list.ws_message = ls_ws_message;
        }
        else
        {
            // The select lists thirteen columns, and their order is the contract for the db_values
            // array, the DBOutputVarInfo array and the PBDataType array in the fetch below.
            // Adding, removing or reordering a column means changing all of them and the read-back
            // assignments together.
            ds_providers = new DBCursor("__DBVARPrefix_c1", new string[] { "select provider_no,provider_name,address_line_1,address_line_2,postcode,   bh_telephone,ah_telephone,fax_no,contact_name,contact_phone,   contact_mobile,notify_ind,email_address from sr_providers order by provider_name " }, null, c__traveller.GetCurrentApplication().sqlca);
            if ((object)ds_providers == null)
            {
                ds_providers = new DBCursor("__DBVARPrefix_c1", new string[] { "select provider_no,provider_name,address_line_1,address_line_2,postcode,   bh_telephone,ah_telephone,fax_no,contact_name,contact_phone,   contact_mobile,notify_ind,email_address from sr_providers order by provider_name " }, null, c__traveller.GetCurrentApplication().sqlca);
            }

            // The cursor must be open before the first Fetch. PBSQL.Close further down releases it
            // on the same path.
            PBSQL.Open(PBSession.CurrentSession.rtthis, ds_providers);

            // The loop runs at least once and repeats while the last fetch left SQLCode at 0. Any
            // nonzero code, whether end of rows or an error, ends it. For example, with three
            // rows, fetches one to three succeed and the fourth sets a nonzero code, so three
            // entries are added.
            do
            {
                // The buffer is rebuilt on every pass and seeded with the current locals. Fetch
                // writes the row into it, and the values are read back by the same index, so index
                // n must match select column n.
                IPBValue[] db_values = new IPBValue[13];
                db_values[0] = ls_provider_no;
                db_values[1] = ls_provider_name;
                db_values[2] = ls_address_line_1;
                db_values[3] = ls_address_line_2;
                db_values[4] = ls_postcode;
                db_values[5] = ls_bh_telephone;
                db_values[6] = ls_ah_telephone;
                db_values[7] = ls_fax_no;
                db_values[8] = ls_contact_name;
                db_values[9] = ls_contact_phone;
                db_values[10] = ls_contact_mobile;
                db_values[11] = ls_notify_ind;
                db_values[12] = ls_email_address;
                // Every column is bound as STRING, so provider_no is also carried as text. Each
                // DBOutputVarInfo is created with false, one for each of the thirteen columns.
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, (DBDeclaration)ds_providers, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING }, db_values);
                ls_provider_no = (PBString)db_values[0];
                ls_provider_name = (PBString)db_values[1];
                ls_address_line_1 = (PBString)db_values[2];
                ls_address_line_2 = (PBString)db_values[3];
                ls_postcode = (PBString)db_values[4];
                ls_bh_telephone = (PBString)db_values[5];
                ls_ah_telephone = (PBString)db_values[6];
                ls_fax_no = (PBString)db_values[7];
                ls_contact_name = (PBString)db_values[8];
                ls_contact_phone = (PBString)db_values[9];
                ls_contact_mobile = (PBString)db_values[10];
                ls_notify_ind = (PBString)db_values[11];
                ls_email_address = (PBString)db_values[12];

                // Only a successful fetch adds a row. On the final, failing pass the locals may
                // hold the previous row's values, and this check keeps that row from being
                // appended twice.
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                {
                    li_count++;
                    // The same details object is refilled for each row, and the array slot
                    // receives the result of PBClone rather than the object itself. Extend is
                    // called with the running count, and its result indexes the slot for the new
                    // row, so entries follow fetch order: the first row goes in with li_count 1,
                    // the second with 2, and so on.
                    l_provider_details.provider_no = ls_provider_no;
                    l_provider_details.provider_name = ls_provider_name;
                    l_provider_details.address_line_1 = ls_address_line_1;
                    l_provider_details.address_line_2 = ls_address_line_2;
                    l_provider_details.postcode = ls_postcode;
                    l_provider_details.bh_telephone = ls_bh_telephone;
                    l_provider_details.ah_telephone = ls_ah_telephone;
                    l_provider_details.fax_no = ls_fax_no;
                    l_provider_details.contact_name = ls_contact_name;
                    l_provider_details.contact_phone = ls_contact_phone;
                    l_provider_details.contact_mobile = ls_contact_mobile;
                    l_provider_details.notify_ind = ls_notify_ind;
                    l_provider_details.email_address = ls_email_address;
                    ((PBArray)l_provider_list.provider_det)[l_provider_list.provider_det.Extend((int)li_count)] = (object)PBSystemFunctions.PBClone((PBPowerObject)l_provider_details);
                }
            } while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)));
            // The cursor is closed only after the loop has ended on a nonzero SQLCode, and only on
            // the validated branch where it was opened.
            PBSQL.Close(PBSession.CurrentSession.rtthis, (DBDeclaration)ds_providers);
        }


        // Pos returns 0 when "database" does not appear in the login message. For example, with a
        // message of "database unavailable", Pos returns 1 and PBSQL.Stop is skipped.
        i = PBSystemFunctions.Pos(ls_ws_message, new PBString("database"));
        if ((bool)(i == (PBLong)new PBInt(0)))
        {
            // Runs on both the failed and the successful login path whenever the message lacks
            // "database". It acts on the same application sqlca that the cursor used, so it must
            // come after PBSQL.Close.
            PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }

        // The list is returned in both cases. Callers tell the outcomes apart by ws_status,
        // ws_message and the number of provider_det entries.
        return l_provider_list;
    }
    #endregion

    #region ======Function: public virtual ws_get_request_profile(PBString user_id, PBString password)
    /// <summary>
    /// Returns every sr_req_profile row as a c__request_profile_list, using the same login check,
    /// cursor loop and final Stop as ws_get_providers. The select has no order by, so entries
    /// follow whatever order the database returns.
    /// </summary>
    [PBFunction("ws_get_request_profile", PBModifier.Public, PBFunctionType.PBGlobal)]
    public virtual c__request_profile_list ws_get_request_profile(PBString user_id, PBString password)
    {
        PBLong li_status = PBLong.DefaultValue;
        PBLong li_count = PBLong.DefaultValue;
        PBLong li_after_position_no = PBLong.DefaultValue;
        PBLong li_response_days = PBLong.DefaultValue;
        PBLong li_response_hrs = PBLong.DefaultValue;
        PBLong li_response_mins = PBLong.DefaultValue;
        PBLong li_position_no = PBLong.DefaultValue;
        PBLong i = PBLong.DefaultValue;
        PBLong li_true_position_no = PBLong.DefaultValue;
        PBLong li_false_position_no = PBLong.DefaultValue;
        PBString ls_service_code = PBString.DefaultValue;
        PBString ls_request_code = PBString.DefaultValue;
        PBString ls_function_code = PBString.DefaultValue;
        PBString ls_assign_code = PBString.DefaultValue;
        PBString ls_responsible_code = PBString.DefaultValue;
        PBString ls_mail_notify = PBString.DefaultValue;
        PBString ls_priority_code = PBString.DefaultValue;
        PBString ls_include_sat = PBString.DefaultValue;
        PBString ls_include_sun = PBString.DefaultValue;
        PBString ls_include_holidays = PBString.DefaultValue;
        PBString ls_include_sholidays = PBString.DefaultValue;
        PBString ls_action_format = PBString.DefaultValue;
        PBString ls_notify_client = PBString.DefaultValue;
        PBString ls_change_due_date = PBString.DefaultValue;
        PBString ls_change_action_reqd = PBString.DefaultValue;
        PBString ls_change_action_officer = PBString.DefaultValue;
        PBString ls_change_priority = PBString.DefaultValue;
        PBString ls_skip_time_taken = PBString.DefaultValue;
        PBString ls_trigger_priority = PBString.DefaultValue;
        PBString ls_cal_code = PBString.DefaultValue;
        PBString ls_ws_message = PBString.DefaultValue;
        PBBoolean lb_validated = PBBoolean.DefaultValue;
        // One details instance is created here and refilled for each row, and each list entry
        // stores the PBClone of it.
        c__request_profile_details l_request_profile_details = (c__request_profile_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_profile_details));
        c__request_profile_list l_request_profile_list = (c__request_profile_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_profile_list));
        c__login_result l_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        DBCursor ds_request_profile = null;

        //
        // Function body
        //
        l_login_result = (c__login_result)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
        // The message is kept for the "database" check at the end, as in the provider method.
        lb_validated = l_login_result.validated;
        li_status = l_login_result.ws_status;
        ls_ws_message = l_login_result.ws_message;

        // When validation fails, only ws_status and ws_message are set, and request_profile_det
        // gets no entries.
        if ((bool)(lb_validated == new PBBoolean(false)))
        {
            l_request_profile_list.ws_status = li_status;
            l_request_profile_list.ws_message = ls_ws_message;
        }
        else
        {
            // The select has twenty-seven columns, whose order must match the db_values indices,
            // the output-variable array and the type array. Some column names differ from their
            // targets: include_hols and include_shols feed include_holidays and include_sholidays,
            // after_pos_no feeds after_pos_no through li_after_position_no, and change_booked_date
            // feeds change_due_date.
            ds_request_profile = new DBCursor("__DBVARPrefix_c1", new string[] { "select service_code,request_code,function_code,position_no,assign_code,responsible_code,mail_notify,   priority_code,response_days,response_hrs,response_mins,include_sat,include_sun,include_hols,include_shols,   action_format,notify_client,after_pos_no,change_booked_date,change_action_reqd,change_action_officer,   change_priority,skip_time_taken,trigger_priority,true_pos_no,false_pos_no,cal_code    from sr_req_profile " }, null, c__traveller.GetCurrentApplication().sqlca);
            if ((object)ds_request_profile == null)
            {
                ds_request_profile = new DBCursor("__DBVARPrefix_c1", new string[] { "select service_code,request_code,function_code,position_no,assign_code,responsible_code,mail_notify,   priority_code,response_days,response_hrs,response_mins,include_sat,include_sun,include_hols,include_shols,   action_format,notify_client,after_pos_no,change_booked_date,change_action_reqd,change_action_officer,   change_priority,skip_time_taken,trigger_priority,true_pos_no,false_pos_no,cal_code    from sr_req_profile " }, null, c__traveller.GetCurrentApplication().sqlca);
            }

            // Opens the cursor that the do-while below fetches from and PBSQL.Close releases.
            PBSQL.Open(PBSession.CurrentSession.rtthis, ds_request_profile);

            do
            {
                // Holds one slot per selected column. Slots 3, 8, 9, 10, 17, 24 and 25 carry the
                // PBLong locals, and all the others carry PBString locals.
                IPBValue[] db_values = new IPBValue[27];
                db_values[0] = ls_service_code;
                db_values[1] = ls_request_code;
                db_values[2] = ls_function_code;
                db_values[3] = li_position_no;
                db_values[4] = ls_assign_code;
                db_values[5] = ls_responsible_code;
                db_values[6] = ls_mail_notify;
                db_values[7] = ls_priority_code;
                db_values[8] = li_response_days;
                db_values[9] = li_response_hrs;
                db_values[10] = li_response_mins;
                db_values[11] = ls_include_sat;
                db_values[12] = ls_include_sun;
                db_values[13] = ls_include_holidays;
                db_values[14] = ls_include_sholidays;
                db_values[15] = ls_action_format;
                db_values[16] = ls_notify_client;
                db_values[17] = li_after_position_no;
                db_values[18] = ls_change_due_date;
                db_values[19] = ls_change_action_reqd;
                db_values[20] = ls_change_action_officer;
                db_values[21] = ls_change_priority;
                db_values[22] = ls_skip_time_taken;
                db_values[23] = ls_trigger_priority;
                db_values[24] = li_true_position_no;
                db_values[25] = li_false_position_no;
                db_values[26] = ls_cal_code;
                // The numeric columns are bound as DOUBLE at the positions listed in the type
                // array. They are then read back through PBLong casts into the li_ locals.
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, (DBDeclaration)ds_request_profile, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.DOUBLE, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.DOUBLE, PBDataType.DOUBLE, PBDataType.DOUBLE, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.DOUBLE, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.DOUBLE, PBDataType.DOUBLE, PBDataType.STRING }, db_values);
                ls_service_code = (PBString)db_values[0];
                ls_request_code = (PBString)db_values[1];
                ls_function_code = (PBString)db_values[2];
                // This is the first of the numeric read-backs. Each one relies on the value at its
                // index converting to PBLong, so a change to a column's type in the select must be
                // matched here and in the type array.
                li_position_no = (PBLong)db_values[3];
                ls_assign_code = (PBString)db_values[4];
                ls_responsible_code = (PBString)db_values[5];
                ls_mail_notify = (PBString)db_values[6];
                ls_priority_code = (PBString)db_values[7];
                li_response_days = (PBLong)db_values[8];
                li_response_hrs = (PBLong)db_values[9];
                li_response_mins = (PBLong)db_values[10];
                ls_include_sat = (PBString)db_values[11];
                ls_include_sun = (PBString)db_values[12];
                ls_include_holidays = (PBString)db_values[13];
                ls_include_sholidays = (PBString)db_values[14];
                ls_action_format = (PBString)db_values[15];
                ls_notify_client = (PBString)db_values[16];
                li_after_position_no = (PBLong)db_values[17];
                // The value fetched from change_booked_date lands in ls_change_due_date and is
                // stored below as change_due_date.
                ls_change_due_date = (PBString)db_values[18];
                ls_change_action_reqd = (PBString)db_values[19];
                ls_change_action_officer = (PBString)db_values[20];
                ls_change_priority = (PBString)db_values[21];
                ls_skip_time_taken = (PBString)db_values[22];
                ls_trigger_priority = (PBString)db_values[23];
                li_true_position_no = (PBLong)db_values[24];
                li_false_position_no = (PBLong)db_values[25];
                ls_cal_code = (PBString)db_values[26];

                // As in the provider loop, this guard keeps the final failing fetch from appending
                // a stale copy of the previous row.
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                {
                    li_count++;
                    // The details fields are assigned from the locals, and then the Extend call
                    // with li_count places a clone at the next slot. With two rows, for example,
                    // li_count reaches 2, the third fetch ends the loop, and request_profile_det
                    // holds two entries.
                    l_request_profile_details.service_code = ls_service_code;
                    l_request_profile_details.request_code = ls_request_code;
                    l_request_profile_details.function_code = ls_function_code;
                    l_request_profile_details.assign_code = ls_assign_code;
                    l_request_profile_details.position_no = li_position_no;
                    l_request_profile_details.responsible_code = ls_responsible_code;
                    l_request_profile_details.mail_notify = ls_mail_notify;
                    l_request_profile_details.priority_code = ls_priority_code;
                    l_request_profile_details.response_days = li_response_days;
                    l_request_profile_details.response_hrs = li_response_hrs;
                    l_request_profile_details.response_mins = li_response_mins;
                    l_request_profile_details.include_sat = ls_include_sat;
                    l_request_profile_details.include_sun = ls_include_sun;
                    l_request_profile_details.include_holidays = ls_include_holidays;
                    l_request_profile_details.include_sholidays = ls_include_sholidays;
                    l_request_profile_details.action_format = ls_action_format;
                    l_request_profile_details.notify_client = ls_notify_client;
                    l_request_profile_details.after_pos_no = li_after_position_no;
                    l_request_profile_details.change_due_date = ls_change_due_date;
                    l_request_profile_details.change_action_reqd = ls_change_action_reqd;
                    l_request_profile_details.change_action_officer = ls_change_action_officer;
                    l_request_profile_details.change_priority = ls_change_priority;
                    l_request_profile_details.skip_time_taken = ls_skip_time_taken;
                    l_request_profile_details.trigger_priority = ls_trigger_priority;
                    l_request_profile_details.true_pos_no = li_true_position_no;
                    l_request_profile_details.false_pos_no = li_false_position_no;
                    l_request_profile_details.cal_code = ls_cal_code;
                    ((PBArray)l_request_profile_list.request_profile_det)[l_request_profile_list.request_profile_det.Extend((int)li_count)] = (object)PBSystemFunctions.PBClone((PBPowerObject)l_request_profile_details);
                }
            } while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)));
            // Closes the cursor on the validated branch after a nonzero SQLCode ends the loop.
            PBSQL.Close(PBSession.CurrentSession.rtthis, (DBDeclaration)ds_request_profile);
        }


        // This is the same test as in the provider method: Stop runs unless "database" appears
        // somewhere in the login message.
        i = PBSystemFunctions.Pos(ls_ws_message, new PBString("database"));
        if ((bool)(i == (PBLong)new PBInt(0)))
        {
            PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }

        // The list is returned whether or not the login was validated, with rows only in the
        // validated case.
        return l_request_profile_list;
    }
    #endregion
}
