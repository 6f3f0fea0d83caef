/*
 * Obtains a login ticket for a user by picking a credential pair and sending it to an
 * authentication web service. Credentials come, in order of preference, from the user's row in
 * sr_user_display, then the UserId/Password settings in the DocMgmt section, then the
 * SaveUserId/SavePassword settings. If no pair is found, it returns at once with an empty ticket.
 * Otherwise it calls the AuthenticateUser endpoint under the configured base URL. It reads the
 * ticket out of the response text and reports the outcome through the message and ticket fields of
 * a c__ws_result.
 */
#region Imports

using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

#endregion

[PBGroupAttribute("f_rs_infoxpert_login", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__f_rs_infoxpert_login : PBFunction_Object
{

    // Function definitions

    [PBFunctionAttribute("f_rs_infoxpert_login", PBModifier.None, PBFunctionType.Global)]
    public static c__ws_result f_rs_infoxpert_login( 
        PBString user_id)
    {
        PBLong rli = PBLong.DefaultValue;
        PBLong rlo = PBLong.DefaultValue;
        PBString ls_infoxpert_user_id = PBString.DefaultValue;
        PBString ls_infoxpert_password = PBString.DefaultValue;
        PBString ls_wsurl = PBString.DefaultValue;
        PBString ls_temp = PBString.DefaultValue;
        PBString ls_my_args = PBString.DefaultValue;
        PBString ls_response = PBString.DefaultValue;
        PBString ls_ixrpt_appurl = PBString.DefaultValue;
        PBString ls_tmp_user_id = PBString.DefaultValue;
        PBString ls_tmp_password = PBString.DefaultValue;
        PBString ls_infoxpert_saveuser = PBString.DefaultValue;
        PBString ls_infoxpert_savepwd = PBString.DefaultValue;
        PBString ls_ticket = PBString.DefaultValue;
        PBBoolean iibreak = PBBoolean.DefaultValue;
        PBBoolean lb_use_trusted = PBBoolean.DefaultValue;
        PBBoolean lb_prompt_retry = PBBoolean.DefaultValue;
        // The result object is created up front. It is the only thing returned on every path, and
        // each path sets its message and ticket fields.
        c__ws_result lu_ws_result = (c__ws_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        ls_infoxpert_user_id = c__f_rs_get_ini_value.f_rs_get_ini_value(
                                        new PBString("DocMgmt"), 
                                        new PBString("UserId"), 
                                        new PBString("None"));
        ls_infoxpert_password = c__f_rs_get_ini_value.f_rs_get_ini_value(
                                        new PBString("DocMgmt"), 
                                        new PBString("Password"), 
                                        new PBString("None"));
        ls_infoxpert_saveuser = c__f_rs_get_ini_value.f_rs_get_ini_value(
                                        new PBString("DocMgmt"), 
                                        new PBString("SaveUserId"), 
                                        new PBString("None"));
        ls_infoxpert_savepwd = c__f_rs_get_ini_value.f_rs_get_ini_value(
                                        new PBString("DocMgmt"), 
                                        new PBString("SavePassword"), 
                                        new PBString("None"));
        ls_wsurl = c__f_rs_get_ini_value.f_rs_get_ini_value(
                                        new PBString("DocMgmt"), 
                                        new PBString("InfoXpertWSURL"), 
                                        new PBString(""));
        ls_ixrpt_appurl = c__f_rs_get_ini_value.f_rs_get_ini_value(
                                        new PBString("DocMgmt"), 
                                        new PBString("InfoXpertAppURL"), 
                                        new PBString(""));
        c__f_rs_get_ini_value.f_rs_get_ini_value(
                                        new PBString("DocMgmt"), 
                                        new PBString("InfoXpertLoginPrompt"), 
                                        new PBString("N"));
        c__f_rs_get_ini_value.f_rs_get_ini_value(
                                        new PBString("DocMgmt"), 
                                        new PBString("UseTrusted"), 
                                        new PBString("N"));
        if (((bool) (ls_infoxpert_user_id == new PBString(""))))
        {
            ls_infoxpert_user_id = new PBString("None");
        }
        if (((bool) (ls_infoxpert_password == new PBString(""))))
        {
            ls_infoxpert_password = new PBString("None");
        }
        if (((bool) (ls_infoxpert_saveuser == new PBString(""))))
        {
            ls_infoxpert_saveuser = new PBString("None");
        }
        if (((bool) (ls_infoxpert_savepwd == new PBString(""))))
        {
            ls_infoxpert_savepwd = new PBString("None");
        }
        lb_prompt_retry = new PBBoolean(true);
        ls_ticket = new PBString("");
        // * Check for database setting first
        IPBValue[] __pbsql_args_0 = new IPBValue[]{ls_tmp_user_id, ls_tmp_password};
        IntPtr __pbsql_rtthis_0 = PBSession.CurrentSession.rtthis;
        // Per-user credentials are held in fld_no_01 and fld_no_02 of the sr_user_display row
        // whose window_type is 'X' for this user_id.
        DBStatement __pbsql_stat_0 = new DBStatement(new string[]{"select fld_no_01,fld_no_02 " +
        "    from sr_user_display " +
        "   where user_id = ",
        " and window_type = 'X' "}, new IPBValue[]{user_id});
        __pbsql_stat_0 = new DBStatement(__pbsql_stat_0, new DBOutputVarInfo[]{new DBOutputVarInfo(false), 
        new DBOutputVarInfo(false)});
        IPBValue[] __pbsql_ins_0 = new IPBValue[]{user_id};
        IPBValue[] __pbsql_outs_0 = __pbsql_args_0;
        PBDataType[] __pbsql_types_0 = new PBDataType[]{PBDataType.PBString, 
        PBDataType.PBString};
        PBSQL.Select(__pbsql_rtthis_0, 
                     __pbsql_stat_0, __pbsql_ins_0, 
                     __pbsql_outs_0, __pbsql_types_0, 
                     c__traveller.GetCurrentApplication().sqlca);
        ls_tmp_user_id = (PBString) __pbsql_args_0[0];
        ls_tmp_password = (PBString) __pbsql_args_0[1];
        // A successful fetch gives the database pair priority over any settings. The fetched
        // values are already in ls_tmp_user_id and ls_tmp_password.
        if (((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0))))
        {
            lb_use_trusted = new PBBoolean(false);
        }
        else if (((bool) (PBSystemFunctions.Upper(ls_infoxpert_user_id) != new PBString("NONE") & PBSystemFunctions.Upper(ls_infoxpert_password) != new PBString("NONE"))))
        {
            // Both configured values must be other than "None", case-insensitively, for this pair
            // to be used. One missing half sends control to the saved-credential check.
            ls_tmp_user_id = ls_infoxpert_user_id;
            ls_tmp_password = ls_infoxpert_password;
            lb_use_trusted = new PBBoolean(false);
        }
        else if (((bool) (lb_prompt_retry == new PBBoolean(true))))
        {
            // The saved pair is used only when both halves are present.
            if (((bool) (PBSystemFunctions.Upper(ls_infoxpert_saveuser) != new PBString("NONE") & PBSystemFunctions.Upper(ls_infoxpert_savepwd) != new PBString("NONE"))))
            {
                ls_tmp_user_id = ls_infoxpert_saveuser;
                ls_tmp_password = ls_infoxpert_savepwd;
                lb_use_trusted = new PBBoolean(false);
            }
            else
            {
                // With no usable credentials, the web service is not called. The caller gets an
                // empty ticket and a message naming the empty user id.
                lu_ws_result.infoxpert_ticket = ls_ticket;
                lu_ws_result.ws_message = new PBString("New Credentials ") + 
                PBSystemFunctions.String((PBAny) (lb_use_trusted)) + 
                new PBString(" user: ") + ls_tmp_user_id;
                return lu_ws_result;
            }
        }
        else
        {
            lu_ws_result.infoxpert_ticket = ls_ticket;
            lu_ws_result.ws_message = new PBString("New Credentails ") + 
            PBSystemFunctions.String((PBAny) (lb_use_trusted)) + 
            new PBString(" Standalone: ") + PBSystemFunctions.String((PBAny) (lb_prompt_retry));
            return lu_ws_result;
        }
        iibreak = new PBBoolean(false);
        // Each pass either sets iibreak after a successful response or returns on failure, so the
        // request is sent at most once.
        while (((bool) (iibreak == new PBBoolean(false))))
        {
            ls_temp = ls_wsurl + new PBString("/AuthenticateUser");
            // Both credentials are percent-escaped so that characters such as '&', '=' or spaces
            // cannot break the query string.
            ls_my_args = new PBString("?UID=") + UrlEncode(ls_tmp_user_id) + new PBString("&PWD=") + UrlEncode(ls_tmp_password);
            ls_response = c__f_rs_web_service.f_rs_web_service(
                                        new PBString("GET"), 
                                        ls_temp, ls_my_args, 
                                        new PBString(""), 
                                        new PBString("DOCUMENT"));
            // A null response becomes "" so that the concatenation and Pos searches below work on
            // a real string and a null response counts as failure.
            if (((bool) (PBSystemFunctions.IsNull((PBAny) (ls_response)))))
            {
                ls_response = new PBString("");
            }
            lu_ws_result.ws_message = new PBString("Arguments: ?UID=") + ls_tmp_user_id + new PBString(" Response:") + ls_response;
            // Success is decided by finding the literal text success="true" anywhere in the
            // response body, not by parsing it.
            if (((bool) (PBSystemFunctions.Pos(ls_response, 
            new PBString("success=\"true\"")) > new PBLong(0))))
            {
                // Worked example: if ticket=" starts at position 10, rli is 18, the first
                // character of the value. For a value abc, the closing quote is at 21, so rlo is
                // 21 and Mid(18, 3) yields "abc".
                rli = PBSystemFunctions.Pos(ls_response, 
                new PBString("ticket=\"")) + new PBLong(8);
                rlo = PBSystemFunctions.Pos(ls_response, 
                new PBString("\""), rli + new PBLong(1));
                ls_ticket = PBSystemFunctions.Mid(ls_response, 
                rli, rlo - rli);
                iibreak = new PBBoolean(true);
            }
            else
            {
                // On failure the message keeps the user id and raw response, and the ticket is
                // returned empty.
                ls_ticket = new PBString("");
                lu_ws_result.ws_message = new PBString("Arguments: ?UID=") + ls_tmp_user_id + new PBString(" Response:") + 
                ls_response;
                lu_ws_result.infoxpert_ticket = ls_ticket;
                return lu_ws_result;
            }
        }
        // The message "success" together with a non-empty ticket is the only outcome that follows
        // a successful authentication.
        lu_ws_result.ws_message = new PBString("success");
        lu_ws_result.infoxpert_ticket = ls_ticket;
        return lu_ws_result;
    }

    /// <summary>
    /// Percent-encodes a value with Uri.EscapeDataString and passes null through unchanged, so a
    /// null credential stays null in the concatenated argument string.
    /// </summary>
    private static PBString UrlEncode(PBString value)
    {
        if (((bool) (PBSystemFunctions.IsNull((PBAny) (value)))))
        {
            return value;
        }
        return new PBString(Uri.EscapeDataString(value.ToString()));
    }

    // User-defined constructor
    public c__f_rs_infoxpert_login() {}
}
