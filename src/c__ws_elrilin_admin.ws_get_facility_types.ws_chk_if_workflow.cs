/*
 * Two web-service methods that each first check the caller's credentials through
 * c__f_check_login.f_check_login and, if that check fails, return a result holding only the login
 * status and message. ws_get_facility_types walks a cursor over sr_common_codes and collects each
 * code/description pair into a c__facility_type_list. ws_chk_if_workflow looks up an override flag
 * for a service, request and function, then counts matching sr_req_profile rows to report a Y/N
 * workflow indicator. Both methods run their SQL on the application's shared sqlca transaction. At
 * the end, both call PBSQL.Stop on it unless the login message contains "database".
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_elrilin_admin : PBNonVisualObject
{
    /// <summary>
    /// Returns the facility types as a list object, or an empty list carrying the login status and
    /// message when validation fails.
    /// </summary>
    [PBFunctionAttribute("ws_get_facility_types", PBModifier.None, (PBFunctionType)4)]
    public virtual c__facility_type_list ws_get_facility_types(PBString user_id, PBString password)
    {
        PBLong ll_status = Sybase.PowerBuilder.PBLong.DefaultValue;
        PBLong ll_facility_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
        PBLong ll_strpos = Sybase.PowerBuilder.PBLong.DefaultValue;
        PBString ls_type_code = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_type_name = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_message = Sybase.PowerBuilder.PBString.DefaultValue;
        PBBoolean lb_valid = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        // The returned list; on a failed login it goes back with no entries, only ws_status and
        // ws_message.
        c__facility_type_list lnvo_type_list = (c__facility_type_list)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__facility_type_list));
        // One details object is refilled for every fetched row, and what goes into the array is
        // the result of PBClone on it rather than the object itself.
        c__facility_type_details lnvo_type_det = (c__facility_type_details)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__facility_type_details));
        c__login_result lnvo_login_result = (c__login_result)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__login_result));
        DBCursor lc_type_cursor = null;
        // validated, ws_status and ws_message are copied into locals; ls_message is kept for the
        // "database" check at the end of the method.
        lnvo_login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        lb_valid = lnvo_login_result.validated;
        ll_status = lnvo_login_result.ws_status;
        ls_message = lnvo_login_result.ws_message;
        if (lb_valid == (PBBoolean)false)
        {
            lnvo_type_list.ws_status = ll_status;
            lnvo_type_list.ws_message = ls_message;
        }
        else
        {
            string ls_cursor_name = "__DBVARPrefix_c1";
            string[] ls_sql = new string[1];
            // Ordering by code_desc makes the array come out sorted by type name.
            ls_sql[0] = "select code_code,code_desc from sr_common_codes    where code_type = '37' order by code_desc ";
            lc_type_cursor = new DBCursor(ls_cursor_name, ls_sql, (IPBValue[])null, c__traveller.GetCurrentApplication().sqlca);
            if (lc_type_cursor == (DBCursor)null)
            {
                string ls_retry_cursor_name = "__DBVARPrefix_c1";
                string[] ls_retry_sql = new string[1];
                ls_retry_sql[0] = "select code_code,code_desc from sr_common_codes    where code_type = '37' order by code_desc ";
                lc_type_cursor = new DBCursor(ls_retry_cursor_name, ls_retry_sql, (IPBValue[])null, c__traveller.GetCurrentApplication().sqlca);
            }
            // The cursor must be open before the first fetch and is closed after the loop ends.
            PBSQL.Open(PBSession.CurrentSession.rtthis, lc_type_cursor);
            do
            {
                // The fetch writes into this array, so the two strings are read back from it right
                // after the call.
                IPBValue[] lv_fetch_values = new IPBValue[2];
                lv_fetch_values[0] = ls_type_code;
                lv_fetch_values[1] = ls_type_name;
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_type_cursor, new DBStatement(new DBOutputVarInfo[2]
                {
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false)
                }, (DBFetchDirection)1), new PBDataType[2]
                {
                    PBDataType.String,
                    PBDataType.String
                }, lv_fetch_values);
                ls_type_code = (PBString)lv_fetch_values[0];
                ls_type_name = (PBString)lv_fetch_values[1];
                // Only SQLCode 0 means a row arrived; any other code (100 at end of data, or an
                // error) skips the store and also ends the loop.
                if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
                {
                    // The counter doubles as the new array size: after the third row
                    // ll_facility_cnt is 3, the array is extended to 3 elements, and the value
                    // Extend returns is used as the index for the clone.
                    ll_facility_cnt++;
                    lnvo_type_det.facility_type_code = ls_type_code;
                    lnvo_type_det.facility_type_name = ls_type_name;
                    ((PBArray)(object)lnvo_type_list.facility_type_det)[lnvo_type_list.facility_type_det.Extend((int)ll_facility_cnt)] = (object)(c__facility_type_details)PBSystemFunctions.PBClone(lnvo_type_det);
                }
            } while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)));
            PBSQL.Close(PBSession.CurrentSession.rtthis, (DBDeclaration)lc_type_cursor);
        }
        // Pos returns 0 when "database" is absent, so the transaction is stopped in every case
        // except a login message mentioning the database.
        ll_strpos = PBSystemFunctions.Pos(ls_message, new PBString("database"));
        if (ll_strpos == new PBInt(0))
        {
            PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        return lnvo_type_list;
    }

    /// <summary>
    /// Returns a c__srf_workflow whose workflow_ind is "Y" when at least one matching profile row
    /// exists and "N" otherwise.
    /// </summary>
    [PBFunctionAttribute("ws_chk_if_workflow", PBModifier.None, (PBFunctionType)4)]
    public virtual c__srf_workflow ws_chk_if_workflow(
        PBString user_id,
        PBString password,
        PBString service,
        PBString request,
        PBString func)
    {
        PBLong ll_status = Sybase.PowerBuilder.PBLong.DefaultValue;
        PBLong ll_strpos = Sybase.PowerBuilder.PBLong.DefaultValue;
        PBLong ll_count = Sybase.PowerBuilder.PBLong.DefaultValue;
        // Never assigned here, so both count queries match after_pos_no against this variable's
        // default value.
        PBInt li_after_pos_no = Sybase.PowerBuilder.PBInt.DefaultValue;
        PBString ls_func = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_null = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString ls_message = Sybase.PowerBuilder.PBString.DefaultValue;
        // Left at its default when func is empty, so the override lookup below never runs in that
        // case.
        PBString ls_func_oride_ind = Sybase.PowerBuilder.PBString.DefaultValue;
        PBBoolean lb_valid = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        c__srf_workflow lnvo_workflow = (c__srf_workflow)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__srf_workflow));
        c__login_result lnvo_login_result = (c__login_result)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__login_result));
        lnvo_login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        lb_valid = lnvo_login_result.validated;
        ll_status = lnvo_login_result.ws_status;
        ls_message = lnvo_login_result.ws_message;
        if (lb_valid == (PBBoolean)false)
        {
            lnvo_workflow.ws_status = ll_status;
            lnvo_workflow.ws_message = ls_message;
        }
        else
        {
            // The override lookup needs a function code; with an empty func the generic count is
            // used directly.
            if (func != new PBString(""))
            {
                IPBValue[] lv_oride_values = new IPBValue[1];
                lv_oride_values[0] = ls_func_oride_ind;
                // The text fragments are joined around the bound values service, request and func
                // in that order; the last fragment only closes the statement.
                PBSQL.Select(
                    PBSession.CurrentSession.rtthis,
                    new DBStatement(new DBStatement(new string[4]
                    {
                        "select oride_ind     from sr_request_fncts    where service_code = ",
                        "    and request_code = ",
                        "    and function_code = ",
                        " "
                    }, new IPBValue[3]
                    {
                        service,
                        request,
                        func
                    }), new DBOutputVarInfo[1]
                    {
                        new DBOutputVarInfo(false)
                    }),
                    new IPBValue[3]
                    {
                        service,
                        request,
                        func
                    },
                    lv_oride_values,
                    new PBDataType[1]
                    {
                        PBDataType.String
                    },
                    c__traveller.GetCurrentApplication().sqlca);
                ls_func_oride_ind = (PBString)lv_oride_values[0];
                // A null or empty oride_ind is treated as "N", so the generic,
                // function-independent count is used for it.
                if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
                {
                    if (PBSystemFunctions.IsNull(ls_func_oride_ind) | (ls_func_oride_ind == new PBString("")))
                    {
                        ls_func_oride_ind = new PBString("N");
                    }
                }
                else
                {
                    // A failed lookup sets status -1 and the SQL error text, but execution
                    // continues to the count and still sets workflow_ind.
                    lnvo_workflow.ws_status = new PBInt(-1);
                    lnvo_workflow.ws_message = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                }
            }
            // Example: func "X" with oride_ind null becomes "N" and takes this branch, ignoring
            // "X"; with oride_ind "Y" the else branch counts only rows whose function_code is "X".
            if ((ls_func_oride_ind == new PBString("N")) | (func == new PBString("")))
            {
                // These two values let the query match profile rows whose function_code is empty,
                // a single space, or null.
                ls_func = new PBString("");
                ls_null = new PBString(" ");
                IPBValue[] lv_count_values = new IPBValue[1];
                lv_count_values[0] = ll_count;
                // Five bound values fill the gaps between the six fragments: service, request,
                // after_pos_no, then the empty and blank function codes.
                PBSQL.Select(
                    PBSession.CurrentSession.rtthis,
                    new DBStatement(new DBStatement(new string[6]
                    {
                        "select count (*)    from sr_req_profile    where service_code = ",
                        "    and request_code = ",
                        "    and after_pos_no = ",
                        "    and (function_code = ",
                        " or function_code = ",
                        " or function_code is null)"
                    }, new IPBValue[5]
                    {
                        service,
                        request,
                        li_after_pos_no,
                        ls_func,
                        ls_null
                    }), new DBOutputVarInfo[1]
                    {
                        new DBOutputVarInfo(false)
                    }),
                    new IPBValue[5]
                    {
                        service,
                        request,
                        li_after_pos_no,
                        ls_func,
                        ls_null
                    },
                    lv_count_values,
                    new PBDataType[1]
                    {
                        PBDataType.Long
                    },
                    c__traveller.GetCurrentApplication().sqlca);
                // The count is read back from the output array, because the select writes its
                // result there and not into ll_count.
                ll_count = (PBLong)lv_count_values[0];
            }
            else
            {
                IPBValue[] lv_func_count_values = new IPBValue[1];
                lv_func_count_values[0] = ll_count;
                // Function-specific count: only profile rows with exactly this function_code are
                // counted.
                PBSQL.Select(
                    PBSession.CurrentSession.rtthis,
                    new DBStatement(new DBStatement(new string[5]
                    {
                        "select count (*)    from sr_req_profile    where service_code = ",
                        "    and request_code = ",
                        "    and function_code = ",
                        "    and after_pos_no = ",
                        " "
                    }, new IPBValue[4]
                    {
                        service,
                        request,
                        func,
                        li_after_pos_no
                    }), new DBOutputVarInfo[1]
                    {
                        new DBOutputVarInfo(false)
                    }),
                    new IPBValue[4]
                    {
                        service,
                        request,
                        func,
                        li_after_pos_no
                    },
                    lv_func_count_values,
                    new PBDataType[1]
                    {
                        PBDataType.Long
                    },
                    c__traveller.GetCurrentApplication().sqlca);
                ll_count = (PBLong)lv_func_count_values[0];
            }
            // Any positive count, not just 1, gives "Y"; a count of 0 gives "N".
            if (ll_count > new PBInt(0))
            {
                lnvo_workflow.workflow_ind = new PBString("Y");
            }
            else
            {
                lnvo_workflow.workflow_ind = new PBString("N");
            }
        }
        // The check uses the login message in ls_message, not the SQL error text that may have
        // been put into lnvo_workflow.ws_message.
        ll_strpos = PBSystemFunctions.Pos(ls_message, new PBString("database"));
        if (ll_strpos == new PBInt(0))
        {
            PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        return lnvo_workflow;
    }
}
