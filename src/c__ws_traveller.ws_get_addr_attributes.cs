/*
 * Builds an attribute summary for one address for a web-service caller. It checks the caller's
 * login, then looks up the caller's security group and checks that the group may use the address
 * attribute summary. It then finds the address's property number and connects to the property
 * system. Finally it reads grouped attribute counts through a cursor into a list of detail
 * records. The list always carries the requested address_id. Its status and message are set on a
 * failed login or a failed property connection, and it is returned in every case.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;


[PBGroup("ws_traveller", PBGroupType.Proxy, @"c:\devt\elrilin\belnenor\traveller.pbl", null)]
public partial class c__ws_traveller : PBNonVisualObject
{
    

    /// <summary>
    /// Returns a c__attrib_sum_list for address_id. Rows are added only when login succeeds, the
    /// security check passes, the property connection returns status 0 and istr_property_sys is
    /// "P". history_ind "Y" widens the status filter to include historic attributes.
    /// </summary>
    [PBFunction("ws_get_addr_attributes")]
    public virtual c__attrib_sum_list ws_get_addr_attributes(PBString user_id, PBString password, PBLong address_id, PBString history_ind)
    {
        // Local variable declarations

        PBLong l__ret_val__ = PBLong.DefaultValue;
        PBLong li_prop_ctr = PBLong.DefaultValue;
        PBLong li_count = PBLong.DefaultValue;
        // Holds the SQLCode after each cursor fetch; the fetch loop runs while it is 0.
        PBLong li_dl = PBLong.DefaultValue;
        PBLong li_attrib_ctr = PBLong.DefaultValue;
        PBString ls_message = PBString.DefaultValue;
        PBString ls_security = PBString.DefaultValue;
        PBString ls_resp_code = PBString.DefaultValue;
        PBString ls_user_id = PBString.DefaultValue;
        PBString ls_taken_ind = PBString.DefaultValue;
        PBString ls_attrib_type = PBString.DefaultValue;
        PBString ls_attrib_desc = PBString.DefaultValue;
        PBString ls_related_table = PBString.DefaultValue;
        PBString ls_exp_date = PBString.DefaultValue;
        PBString ls_apply_ind = PBString.DefaultValue;
        PBString ls_hist_ind = PBString.DefaultValue;
        PBBoolean lb_result = PBBoolean.DefaultValue;
        PBBoolean lb_rs_able = PBBoolean.DefaultValue;
        // Private transaction object; it is started only after a successful login and stopped
        // before the method returns.
        PBTransaction trans = null;
        c__attrib_sum_list attrib_sum_list = (c__attrib_sum_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__attrib_sum_list));
        c__attrib_sum_details attrib_sum_details = (c__attrib_sum_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__attrib_sum_details));
        c__login_result login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        c__db_connection_result db_connction_result = (c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
        DBCursor dcurAddGroupAttribs = null;
        // The login result is cloned, so later reads use a local copy of the status, message and
        // validated flag.
        login_result = (c__login_result)(PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password)));
        lb_result = (PBBoolean)(login_result.validated);

        // The login status and message are kept so the failure branch can return them unchanged.
        l__ret_val__ = (PBLong)(login_result.ws_status);


        ls_message = (PBString)(login_result.ws_message);

        (attrib_sum_list.address_id = address_id).GetHashCode();
        // On a failed login nothing is queried; only address_id, status and message are filled.
        if ((bool)((PBBoolean)(lb_result == (PBBoolean)(new PBBoolean(false)))))
        {
            (attrib_sum_list.ws_status = l__ret_val__).GetHashCode();
            (attrib_sum_list.ws_message = ls_message).GetHashCode();
        }
        else
        {
            // The new transaction takes its DBMS, database, server and parameters from the
            // application's sqlca.
            trans = (PBTransaction)(CreateInstance(typeof(PBTransaction)));
            (trans.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS).GetHashCode();
            (trans.Database = c__traveller.GetCurrentApplication().sqlca.Database).GetHashCode();
            (trans.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName).GetHashCode();
            (trans.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm).GetHashCode();
            PBSQL.Start(PBSession.CurrentSession.rtthis, trans, (bool)c__traveller.GetCurrentApplication().FreeDBLibraries);

            IPBValue[] __SecurityValues__ = new IPBValue[] { ls_security, ls_resp_code };
            // The upper() call on both sides makes the user_id match case-insensitive.
            DBStatement statement__ = new DBStatement(new DBStatement(new string[] { "select security_group,responsible_code " +
                    "    from sr_responsible " +
                    "   where upper (user_id)= upper (", ")" }, new IPBValue[] { user_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
            // This select runs against the application's sqlca, not trans; the two outputs are
            // copied back from the values array.
            PBSQL.Select(PBSession.CurrentSession.rtthis, statement__, new IPBValue[] { user_id }, __SecurityValues__, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            ls_security = (PBString)(__SecurityValues__[0]);
            ls_resp_code = (PBString)(__SecurityValues__[1]);
            (PBSystemFunctions.String((PBAny)(address_id))).GetHashCode();
            // The security group decides whether this address attribute summary is allowed; if
            // not, the list returns with no rows.
            lb_rs_able = (PBBoolean)(c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("ADDRESS"), new PBString("ADDRSUM5"), new PBString("ATTRIB"), ls_security));
            if ((bool)((PBBoolean)(lb_rs_able == (PBBoolean)(new PBBoolean(true)))))
            {
                IPBValue[] __AddressValues__ = new IPBValue[] { ls_user_id, li_prop_ctr };
                // property_no is read into ls_user_id and later used as nucAttribute.table_no in
                // the cursor filter.
                DBStatement statement___ = new DBStatement(new DBStatement(new string[] { "select property_no,address_ctr " +
                        "    from sr_new_address " +
                        "   where address_id = ", " " }, new IPBValue[] { address_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
                PBSQL.Select(PBSession.CurrentSession.rtthis, statement___, new IPBValue[] { address_id }, __AddressValues__, new PBDataType[] { PBDataType.String, PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
                ls_user_id = (PBString)(__AddressValues__[0]);
                li_prop_ctr = (PBLong)(__AddressValues__[1]);
                // The cursor below runs on proptransobj, so it needs this property-system
                // connection to report status 0.
                db_connction_result = (c__db_connection_result)(PBSystemFunctions.PBClone(ws_connect_prop_sys()));
                
                l__ret_val__ = (PBLong)(db_connction_result.ws_status);

                // A non-zero connection status skips the query, and the connection's status and
                // message are returned instead.
                if ((bool)((PBBoolean)(l__ret_val__ == (PBLong)(new PBInt(0)))))
                {
                    // Only the "P" property system fills rows; any other value returns the list
                    // without details.
                    if ((bool)((PBBoolean)(istr_property_sys == (PBString)(new PBString("P")))))
                    {
                        ls_exp_date = new PBString("C");
                        ls_apply_ind = new PBString("F");
                        // The status filter becomes C, F plus P when history_ind is "Y", or C, F,
                        // C otherwise, so the third test repeats the first.
                        if ((bool)((PBBoolean)(history_ind == (PBString)(new PBString("Y")))))
                            ls_hist_ind = new PBString("P");
                        else
                            ls_hist_ind = new PBString("C");

                        li_count = (PBLong)(new PBInt(0));

                        // Counts attributes of types tied to 'Pr' or 'Addr' for one table_no,
                        // grouped by related table, type, description and status, and ordered by
                        // description.
                        dcurAddGroupAttribs = new DBCursor("__DBVARPrefix_c1", new string[] { "   Select nucAttribute.attribute_type,nucAttributeControl.description,Count (*)," +
                                "nucAttributeControl.related_table,nucAttribute.status" +
                                "    From nucAttribute,nucAttributeControl" +
                                "    Where nucAttribute.attribute_type = nucAttributeControl.attribute_type" +
                                "    and (nucAttributeControl.related_table = 'Pr' or nucAttributeControl.related_table = 'Addr')" +
                                "   and nucAttribute.table_no = ",
                                "    and (nucAttribute.status = ",
                                " or nucAttribute.status = ",
                                " or nucAttribute.status = ",
                                ")" +
                                "   GROUP BY nucAttributeControl.related_table,nucAttribute.attribute_type,nucAttributeControl.description,nucAttribute.status" +
                                "    ORDER BY nucAttributeControl.description    " }, new IPBValue[] { ls_user_id, ls_exp_date, ls_apply_ind, ls_hist_ind }, proptransobj);
                        // The cursor must be opened before the fetch loop and is closed once the
                        // loop ends.
                        PBSQL.Open(PBSession.CurrentSession.rtthis, dcurAddGroupAttribs);
                        li_dl = (PBLong)(new PBInt(0));
                        //adding attributes
                        while ((bool)((PBBoolean)(li_dl == (PBLong)(new PBInt(0)))))
                        {
                            // The five fetched columns map in order to type, description, count,
                            // related table and status.
                            IPBValue[] __PBCCArgument_Attribute__ = new IPBValue[] { ls_attrib_type, ls_attrib_desc, li_attrib_ctr, ls_related_table, ls_taken_ind };
                            PBSQL.Fetch(PBSession.CurrentSession.rtthis, (DBDeclaration)dcurAddGroupAttribs, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String }, __PBCCArgument_Attribute__);
                            ls_attrib_type = (PBString)(__PBCCArgument_Attribute__[0]);
                            ls_attrib_desc = (PBString)(__PBCCArgument_Attribute__[1]);
                            li_attrib_ctr = (PBLong)(__PBCCArgument_Attribute__[2]);
                            ls_related_table = (PBString)(__PBCCArgument_Attribute__[3]);
                            ls_taken_ind = (PBString)(__PBCCArgument_Attribute__[4]);

                            (li_dl = proptransobj.SQLCode).GetHashCode();
                            if ((bool)((PBBoolean)(li_dl == (PBLong)(new PBInt(0)))))
                            {
                                (attrib_sum_details.type_txt = ls_attrib_type).GetHashCode();
                                (attrib_sum_details.type_desc = ls_attrib_desc).GetHashCode();
                                (attrib_sum_details.type_cnt = li_attrib_ctr).GetHashCode();
                                (attrib_sum_details.type_key = ls_related_table).GetHashCode();
                                (attrib_sum_details.status_ind = ls_taken_ind).GetHashCode();
                                (attrib_sum_details.type_code = (PBLong)(new PBInt(1))).GetHashCode();
                                (attrib_sum_details.form_name = new PBString("")).GetHashCode();
                                (attrib_sum_details.key_name = new PBString("")).GetHashCode();

                                (li_count += (PBLong)(new PBInt(1))).GetHashCode();

                                ((PBArray)attrib_sum_list.attrib_sum_det)[attrib_sum_list.attrib_sum_det.Extend((int)(li_count))] = (c__attrib_sum_details)(PBSystemFunctions.PBClone(attrib_sum_details));
                            }
                        }
                        // Closes the cursor on proptransobj once the fetch loop has ended.
                        PBSQL.Close(PBSession.CurrentSession.rtthis, (DBDeclaration)dcurAddGroupAttribs);

                    }
                
                }
                else
                {
                    (attrib_sum_list.ws_status = db_connction_result.ws_status).GetHashCode();
                    (attrib_sum_list.ws_message = db_connction_result.ws_message).GetHashCode();
                }
            }
            // Stops the private transaction on every path after a successful login, including when
            // the security check fails.
            PBSQL.Stop(PBSession.CurrentSession.rtthis, trans);
        }
        
        
        
        // On success, status and message are not set here, so the list carries whatever defaults
        // it was created with.
        return attrib_sum_list;
    }

}
