/*
 * Returns name details for an external id as a c__name_details structure, with outcomes reported
 * through its ws_status and ws_message fields. It first checks the credentials with f_check_login
 * and returns at once if they fail. It then counts sr_new_name rows whose name_ctr equals the
 * external id. With no such rows, it connects to the property system and fetches the name through
 * the "P" or "G" lookup. If that lookup gives a positive name_id, the name fields are reloaded
 * from sr_new_name. Existing rows instead give status -1 and the highest existing name_id.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

/// <summary>
///  Object Name: ws_traveller
///  Comments: Test Traveller webservice class for calling Elrilin webservice methods
/// </summary>
public partial class c__ws_traveller : PBNonVisualObject
{
    #region Functions
    /// <Objects>
    ///  Function Name: ws_get_external_name.
    ///  Access:        Public.
    ///  Arguments:     user_id, password, external_id.
    ///  Returns:       str_name_details
    ///  Description:   Does a webservice call to return person or government officer information from Elrilin
    /// </Objects>
    [PBFunction("ws_get_external_name", PBModifier.Public, PBFunctionType.User)]
    public virtual c__name_details ws_get_external_name(PBString user_id, PBString password, PBString external_id)
    {
        PBLong v_count = PBLong.DefaultValue;
        PBLong ll_max_name_id = PBLong.DefaultValue;
        PBLong ll_external_id = PBLong.DefaultValue;
        PBLong ll_name_id = PBLong.DefaultValue;
        PBLong ll_name_ctr = PBLong.DefaultValue;
        PBString ls_surname = PBString.DefaultValue;
        PBString ls_given_names = PBString.DefaultValue;
        PBString ls_initials = PBString.DefaultValue;
        PBString ls_pref_title = PBString.DefaultValue;
        PBString ls_telephone = PBString.DefaultValue;
        PBString ls_work_phone = PBString.DefaultValue;
        PBString ls_mobile_no = PBString.DefaultValue;
        PBString ls_fax_no = PBString.DefaultValue;
        PBString ls_email_address = PBString.DefaultValue;
        PBString ls_company_name = PBString.DefaultValue;
        PBString ls_message = PBString.DefaultValue;
        PBBoolean lb_validated = PBBoolean.DefaultValue;
        
        // All three results start as fresh instances, so paths that never fill lstr_name_return
        // return blank name fields. The login and connection instances are replaced by the results
        // of later calls.
        c__name_details lstr_name_return = (c__name_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_details));
        c__login_result lstr_login_return = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        c__db_connection_result lstr_conn_return = (c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));

        // ll_name_ctr is reused for several values: here the login's ws_status, then the
        // connection status, then the lookup's status, and finally the name_ctr column.
        lstr_login_return = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        lb_validated = lstr_login_return.validated;
        ll_name_ctr  = lstr_login_return.ws_status;
        ls_message   = lstr_login_return.ws_message;
        // A failed login returns only the login's status and message. No SQL is run and no
        // connection is made.
        if ((bool)(lb_validated == new PBBoolean(false)))
        {
            lstr_name_return.ws_status  = ll_name_ctr;
            lstr_name_return.ws_message = ls_message;
            return lstr_name_return;
        }


        //  Are we re-creating a name This is important. Do not re-create the name
        ll_external_id = PBSystemFunctions.Long((PBAny)external_id);

        IPBValue[] lv_count_values = new IPBValue[] { v_count, ll_max_name_id };
        // The bound ll_external_id is placed between the two text fragments. For example,
        // external_id "123" becomes the long 123, giving "where name_ctr = 123".
        DBStatement v_stmt = new DBStatement(new string[] { "select count (name_ctr),max (name_id)    from sr_new_name    where name_ctr = ", " " }, new IPBValue[] { ll_external_id });
        v_stmt = new DBStatement(v_stmt, new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
        // Both outputs are read as LongType through the application's sqlca transaction.
        PBSQL.Select(PBSession.CurrentSession.rtthis, v_stmt, new IPBValue[] { ll_external_id }, lv_count_values, new PBDataType[] { PBDataType.LongType, PBDataType.LongType }, c__traveller.GetCurrentApplication().sqlca);
        v_count = (PBLong)lv_count_values[0];
        ll_max_name_id = (PBLong)lv_count_values[1];

        // A count of zero means this external id has no sr_new_name rows yet, so the lookup may
        // run. Any positive count goes to the duplicate branch. The max name_id is used only in
        // that branch.
        if ((bool)(v_count == (PBLong)new PBInt(0)))
        {
            // Only the connection's ws_status and ws_message are used after this call. A status of
            // zero lets the lookup go ahead.
            lstr_conn_return = (c__db_connection_result)PBSystemFunctions.PBClone(ws_connect_prop_sys());
            ll_name_ctr = lstr_conn_return.ws_status;
            // ll_name_ctr holds the connection status at this point, and zero means connected. On
            // any other value the lookup is skipped, and the return carries the connection's
            // status and message.
            if ((bool)(ll_name_ctr == (PBLong)new PBInt(0)))
            {
                // istr_property_sys chooses the lookup: "P" uses ws_get_p_name_dets and "G" uses
                // ws_get_propgov_name. Each receives the external id converted to a long again.
                if ((bool)(this.istr_property_sys == new PBString("P")))
                {
                    lstr_name_return = (c__name_details)PBSystemFunctions.PBClone(ws_get_p_name_dets(PBSystemFunctions.Long((PBAny)external_id)));
                }
                else if ((bool)(this.istr_property_sys == new PBString("G")))
                {
                    lstr_name_return = (c__name_details)PBSystemFunctions.PBClone(ws_get_propgov_name(PBSystemFunctions.Long((PBAny)external_id)));
                }
            }
            else
            {
                // The connection's own status and message are passed back, so the caller sees why
                // no lookup took place.
                lstr_name_return.ws_status = ll_name_ctr;
                lstr_name_return.ws_message = lstr_conn_return.ws_message;
            }

            // These three fields are read even if the connection failed or the property system
            // code is neither "P" nor "G". On a failed connection they hold its status and message
            // with name_id 0; with neither code lstr_name_return is still the fresh instance.
            ll_name_id = lstr_name_return.name_id;
            ll_name_ctr = lstr_name_return.ws_status;
            ls_message = lstr_name_return.ws_message;

            // Only a positive name_id leads to a reload from sr_new_name. With zero or less, the
            // lookup's result is returned as it stands.
            if ((bool)(ll_name_id > (PBLong)new PBInt(0)))   //  Re-Create name
            {
                // There are eleven output slots, one per selected column, in the same order as the
                // select list and the type array. The last slot is filled from the name_ctr column
                // and overwrites the status held in ll_name_ctr.
                IPBValue[] lv_name_values = new IPBValue[] { ls_surname, ls_given_names, ls_initials, ls_pref_title, ls_telephone, ls_work_phone, ls_mobile_no, ls_fax_no, ls_email_address, ls_company_name, ll_name_ctr };
                DBStatement v_stmt1 = new DBStatement(new string[] { "select surname,given_names,initials,pref_title,telephone,work_phone,mobile_no,fax_no,email_address,   company_name,name_ctr     from sr_new_name    where name_id = ", " " }, new IPBValue[] { ll_name_id });
                v_stmt1 = new DBStatement(v_stmt1, new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
                // The sqlca used here is the one whose SQLCode is checked below. That check
                // decides whether the reloaded values are used at all.
                PBSQL.Select(PBSession.CurrentSession.rtthis, v_stmt1, new IPBValue[] { ll_name_id }, lv_name_values, new PBDataType[] { PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.LongType }, c__traveller.GetCurrentApplication().sqlca);
                ls_surname = (PBString)lv_name_values[0];
                ls_given_names = (PBString)lv_name_values[1];
                ls_initials = (PBString)lv_name_values[2];
                ls_pref_title = (PBString)lv_name_values[3];
                ls_telephone = (PBString)lv_name_values[4];
                ls_work_phone = (PBString)lv_name_values[5];
                ls_mobile_no = (PBString)lv_name_values[6];
                ls_fax_no = (PBString)lv_name_values[7];
                ls_email_address = (PBString)lv_name_values[8];
                ls_company_name = (PBString)lv_name_values[9];
                ll_name_ctr = (PBLong)lv_name_values[10];

                // Fields are copied only when the select reports SQLCode 0. Otherwise
                // lstr_name_return keeps what the lookup returned, including its status and
                // message.
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                {
                    // Each null string column becomes an empty string before it is copied. For
                    // example, a null fax_no is returned as "".
                    if ((bool)PBSystemFunctions.IsNull((PBAny)ls_surname))
                    {
                        ls_surname = new PBString("");
                    }
                    if ((bool)PBSystemFunctions.IsNull((PBAny)ls_given_names))
                    {
                        ls_given_names = new PBString("");
                    }
                    if ((bool)PBSystemFunctions.IsNull((PBAny)ls_initials))
                    {
                        ls_initials = new PBString("");
                    }
                    if ((bool)PBSystemFunctions.IsNull((PBAny)ls_pref_title))
                    {
                        ls_pref_title = new PBString("");
                    }
                    if ((bool)PBSystemFunctions.IsNull((PBAny)ls_telephone))
                    {
                        ls_telephone = new PBString("");
                    }
                    if ((bool)PBSystemFunctions.IsNull((PBAny)ls_work_phone))
                    {
                        ls_work_phone = new PBString("");
                    }
                    if ((bool)PBSystemFunctions.IsNull((PBAny)ls_mobile_no))
                    {
                        ls_mobile_no = new PBString("");
                    }
                    if ((bool)PBSystemFunctions.IsNull((PBAny)ls_fax_no))
                    {
                        ls_fax_no = new PBString("");
                    }
                    if ((bool)PBSystemFunctions.IsNull((PBAny)ls_email_address))
                    {
                        ls_email_address = new PBString("");
                    }
                    if ((bool)PBSystemFunctions.IsNull((PBAny)ls_company_name))
                    {
                        ls_company_name = new PBString("");
                    }
                    // A null name_ctr column becomes 0 in the same way as the null strings.
                    if ((bool)PBSystemFunctions.IsNull((PBAny)ll_name_ctr))
                    {
                        ll_name_ctr = (PBLong)new PBInt(0);
                    }
                    // name_id is the value the lookup returned, which is also the key used in the
                    // where clause.
                    lstr_name_return.name_id = ll_name_id;
                    lstr_name_return.surname = ls_surname;
                    lstr_name_return.given_names = ls_given_names;
                    lstr_name_return.initials = ls_initials;
                    lstr_name_return.pref_title = ls_pref_title;
                    lstr_name_return.telephone = ls_telephone;
                    lstr_name_return.work_phone = ls_work_phone;
                    lstr_name_return.mobile_no = ls_mobile_no;
                    lstr_name_return.fax_no = ls_fax_no;
                    lstr_name_return.email_address = ls_email_address;
                    lstr_name_return.company_name = ls_company_name;
                    // The name_ctr field is filled through AssignFrom after the long is cast to
                    // PBDecimal. Other fields are replaced by plain assignment.
                    lstr_name_return.name_ctr.AssignFrom((PBDecimal)ll_name_ctr);
                }

            }
        }
        else
        {   //  Name has already been created
            // Status -1 marks a duplicate request. The message is fixed text, and name_id carries
            // the highest name_id among the matching rows. For example, rows with name_ids 40 and
            // 52 return 52.
            lstr_name_return.ws_status = (PBLong)new PBInt(-1);
            lstr_name_return.ws_message = new PBString("Name ctr already exists in Elrilin");
            lstr_name_return.name_id = ll_max_name_id;
        }

        return lstr_name_return;

    }

    #endregion
}
