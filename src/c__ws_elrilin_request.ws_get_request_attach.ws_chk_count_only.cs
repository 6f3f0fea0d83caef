/*
 * Two web-service functions that each check the caller with f_check_login before touching the
 * database and always return a freshly created result object. A failed login copies the login
 * result's status and message into that object. The first function checks the user's data group
 * against the request, then walks a cursor over the request's attachment rows to fill a detail
 * array. A second pass over that array turns officer codes into names. The second function decides
 * whether a service/request/function code combination is "count only". It tries a function-level
 * override first, then the request type, and then counts profile rows. Every statement runs on the
 * application's shared sqlca, and each branch is driven by its SQLCode after the statement.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("ws_elrilin_request", PBGroupType.WebService, @"c:\devt\elrilin\belnenor\elrilin_request_ws.pbl", null)]
public partial class c__ws_elrilin_request : PBNonVisualObject
{
    /// <summary>
    /// Returns attachment remarks for request_id, newest first. On a login or security failure,
    /// only ws_status and ws_message are set on the returned object.
    /// </summary>
    [PBFunction("ws_get_request_attach", PBFunctionType.Normal)]
    public virtual c__request_remarks ws_get_request_attach(PBString user_id, PBString password, PBLong request_id)
    {
            
        //  Function ws_get_request_attach
            PBLong li_ws_status=PBLong.DefaultValue;
            // Counts successfully fetched rows and serves as the array index. It starts at the
            // default value, so the first row goes to index 1.
            PBLong li_rows=PBLong.DefaultValue;
            PBLong li_act_id=PBLong.DefaultValue;
            PBString ls_ws_message=PBString.DefaultValue;
            PBString ls_note=PBString.DefaultValue,ls_description=PBString.DefaultValue;
            PBString ls_officer=PBString.DefaultValue;
            PBString ls_atachment=PBString.DefaultValue;
            PBString ls_entity=PBString.DefaultValue,ls_action=PBString.DefaultValue,ls_site_officer=PBString.DefaultValue;
    PBDateTime ldt_created=PBDateTime.DefaultValue;
            
            
            // Created before any check so that every path returns a non-null object.
            c__request_remarks ln_reqatd;
            ln_reqatd=(c__request_remarks)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_remarks));
            
            c__login_result ln_login_result;
            ln_login_result=(c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
    PBBoolean lb_validated;
            ln_login_result=(c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,password));
            
            lb_validated=ln_login_result.validated;
            li_ws_status=ln_login_result.ws_status;
            PBSystemFunctions.String((PBAny)request_id);
            
            // A failed login goes straight to the result without any database access.
            if ((bool)(lb_validated==new PBBoolean(false)))
            {
            ls_ws_message=ln_login_result.ws_message;
            ln_reqatd.ws_status=li_ws_status;
            ln_reqatd.ws_message=ls_ws_message;
        }
        else
        {
            // Data-group security check. Only a true result reaches the queries, and request_id is
            // echoed back only on this path.
            if ((bool)(c__f_chk_data_secgroup.f_chk_data_secgroup(request_id,ln_login_result.data_group)==new PBBoolean(true)))
            {
            ln_reqatd.request_id=request_id;
            PBString ls_system_id;
            // The SYSTEMTYPE value under APPLICATION becomes the system_code key for the site
            // setup lookup.
            ls_system_id=c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString(@"APPLICATION"),new PBString(@"SYSTEMTYPE"),new PBString(@"S"));
            
            IPBValue[] pByVals1 = new IPBValue[] { ls_entity, ls_action, ls_site_officer };
            // The select writes its three outputs into pByVals1, so the next lines copy them back
            // into the locals.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { @"select t_entity,t_actn,t_officer     from sr_site_setup    where system_code = ", " " }, new IPBValue[] { ls_system_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { ls_system_id }, pByVals1, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            ls_entity = (PBString)pByVals1[0];
            ls_action = (PBString)pByVals1[1];
            ls_site_officer = (PBString)pByVals1[2];
            
            // Null entity and action become empty strings. The site officer value is left as
            // fetched.
            if((bool)PBSystemFunctions.IsNull((PBAny)ls_entity))
            {
            ls_entity=new PBString(@"");
            }
            if((bool)PBSystemFunctions.IsNull((PBAny)ls_action))
            {
            ls_action=new PBString(@"");
            }
            
            
            DBCursor c4;
            // Cursor over the request's attachments, ordered by note_time and then note_date, both
            // descending.
            c4=new DBCursor("__DBVARPrefix_c4", new string[] { @"   SELECT action_id,note_code,note_time,note_desc,doc_name,officer_code    FROM sr_new_attach    WHERE (sr_new_attach.request_id = ", @")   ORDER BY note_time DESC,note_date DESC " }, new IPBValue[] { request_id }, c__traveller.GetCurrentApplication().sqlca);
            PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c4);
            // A do-while, so at least one fetch runs. The loop stops at the first nonzero SQLCode,
            // which is either end of data or an error.
            do
            {
            
            IPBValue[] pByVals2 = new IPBValue[] { li_act_id, ls_note, ldt_created, ls_description, ls_atachment, ls_officer };
            PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c4, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String }, pByVals2);
            li_act_id = (PBLong)pByVals2[0];
            ls_note = (PBString)pByVals2[1];
            ldt_created = (PBDateTime)pByVals2[2];
            ls_description = (PBString)pByVals2[3];
            ls_atachment = (PBString)pByVals2[4];
            ls_officer = (PBString)pByVals2[5];
            
            // Only a fetch with SQLCode 0 adds an element, so the final end-of-data fetch adds
            // nothing. For example, the third good row sets li_rows to 3, and all seven fields go
            // to element 3. The note type is fixed as "Attachment", and the description is
            // base64-encoded.
            if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode==(PBLong)new PBInt(0)))
            {
            li_rows++;
            ((c__request_remark_details)((PBArray)ln_reqatd.req_remark_dets)[ln_reqatd.req_remark_dets.Extend((int)li_rows)]).action_id=li_act_id;
            ((c__request_remark_details)((PBArray)ln_reqatd.req_remark_dets)[ln_reqatd.req_remark_dets.Extend((int)li_rows)]).note_type=new PBString(@"Attachment");
            ((c__request_remark_details)((PBArray)ln_reqatd.req_remark_dets)[ln_reqatd.req_remark_dets.Extend((int)li_rows)]).note_datetime=ldt_created;
            ((c__request_remark_details)((PBArray)ln_reqatd.req_remark_dets)[ln_reqatd.req_remark_dets.Extend((int)li_rows)]).sub_type=ls_note;
            ((c__request_remark_details)((PBArray)ln_reqatd.req_remark_dets)[ln_reqatd.req_remark_dets.Extend((int)li_rows)]).officer=ls_officer;
            ((c__request_remark_details)((PBArray)ln_reqatd.req_remark_dets)[ln_reqatd.req_remark_dets.Extend((int)li_rows)]).description=c__f_encode_base64_string.f_encode_base64_string(ls_description);
            ((c__request_remark_details)((PBArray)ln_reqatd.req_remark_dets)[ln_reqatd.req_remark_dets.Extend((int)li_rows)]).attachment=ls_atachment;
            }
            }while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode!=(PBLong)new PBInt(0)));
            
            // The cursor is closed only after the loop has stopped on a nonzero SQLCode.
            PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c4);
            
            
            // Second pass from 1 to the array's upper bound, replacing each stored officer code
            // with the name from f_rs_get_officer_name. When no rows were fetched, the upper bound
            // is 0 and the body never runs.
            li_rows=(PBLong)new PBInt(1);
            for(;(bool)(li_rows<=PBSystemFunctions.UpperBound((PBAny)(PBArray)ln_reqatd.req_remark_dets));li_rows+=(PBLong)1)
            {
            ((c__request_remark_details)((PBArray)ln_reqatd.req_remark_dets)[ln_reqatd.req_remark_dets.Extend((int)li_rows)]).officer=c__f_rs_get_officer_name.f_rs_get_officer_name(((c__request_remark_details)((PBArray)ln_reqatd.req_remark_dets)[li_rows]).officer);
            }
            
            }
            else
            {
            // The status here comes from a login that passed, paired with a fixed security
            // message.
            ls_ws_message=new PBString(@"Inadequate Data Security to view request.");
            ln_reqatd.ws_status=li_ws_status;
            ln_reqatd.ws_message=ls_ws_message;
        }
        }
        return ln_reqatd;
        
    }

    /// <summary>
    /// Returns whether the code combination is count only. flag_value carries the deciding
    /// count_only flag on the success paths.
    /// </summary>
    [PBFunction("ws_chk_count_only", PBFunctionType.Normal)]
    public virtual c__request_countonly ws_chk_count_only(PBString user_id, PBString password, PBString s_code, PBString r_code, PBString f_code)
    {
            //  Function ws_chk_count_only
            PBLong li_ws_status=PBLong.DefaultValue;
            PBLong li_count=PBLong.DefaultValue;
            // Holds the SQLCode of a failed function-level lookup. It stays 0 when that lookup
            // succeeds or is skipped, and later separates success from error when the profile
            // count is zero.
            PBLong li_sqlcodetemp=PBLong.DefaultValue;
            PBString ls_ws_message=PBString.DefaultValue;
            // Becomes "Y" only when the function-level row carries override indicator "Y". That
            // skips the request-type lookup.
            PBString ls_oride_used=PBString.DefaultValue;
            PBString ls_countonly=PBString.DefaultValue;
            PBString ls_oride=PBString.DefaultValue;
            PBString ls_local_servicecode=PBString.DefaultValue;
            PBString ls_local_requestcode=PBString.DefaultValue;
            PBString ls_local_functioncode=PBString.DefaultValue;

            c__login_result ln_login_result=
                    (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
            c__request_countonly ln_reqonly;
            ln_reqonly=(c__request_countonly)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_countonly));
            PBBoolean lb_validated;
            ln_login_result=(c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,password));
            
            lb_validated=ln_login_result.validated;
            li_ws_status=ln_login_result.ws_status;

            // Null codes become empty strings so that the comparisons and SQL parameters below
            // never see null.
            ls_local_servicecode=s_code;
            if((bool)PBSystemFunctions.IsNull((PBAny)ls_local_servicecode))
            {
            ls_local_servicecode=new PBString(@"");
            }
            ls_local_requestcode=r_code;
            if((bool)PBSystemFunctions.IsNull((PBAny)ls_local_requestcode))
            {
            ls_local_requestcode=new PBString(@"");
            }
            
            ls_local_functioncode=f_code;
            if((bool)PBSystemFunctions.IsNull((PBAny)ls_local_functioncode))
            {
            ls_local_functioncode=new PBString(@"");
            }
            
            // A failed login returns the login's status and message and skips every lookup.
            if ((bool)(lb_validated==new PBBoolean(false)))
            {
            ls_ws_message=ln_login_result.ws_message;
            ln_reqonly.ws_status=li_ws_status;
            ln_reqonly.ws_message=ls_ws_message;
        }
        else
        {

            ls_oride_used=new PBString(@"N");
            // An empty or single-space function code skips the function-level lookup and forces
            // ls_oride to "N". That later selects the profile count for rows without a function
            // code.
            if((bool)(PBSystemFunctions.IsNull((PBAny)ls_local_functioncode)|ls_local_functioncode==new PBString(@"")|ls_local_functioncode==new PBString(@" ")))
            {
            ls_oride=new PBString(@"N");
            }
            else
            {
            IPBValue[] pByVals1 = new IPBValue[] { ls_countonly, ls_oride };
            // Function-level lookup of count_only and the override indicator for the three codes.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { @"select count_only,oride_ind     from sr_request_fncts    where service_code = ", @"    and request_code = ", @"    and function_code = ", " " }, new IPBValue[] { ls_local_servicecode, ls_local_requestcode, ls_local_functioncode }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { ls_local_servicecode, ls_local_requestcode, ls_local_functioncode }, pByVals1, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            ls_countonly = (PBString)pByVals1[0];
            ls_oride = (PBString)pByVals1[1];
            
            if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode==(PBLong)new PBInt(0)))
            {
            // A null or empty indicator counts as "N". Only an exact "Y" turns on the override.
            if((bool)(PBSystemFunctions.IsNull((PBAny)ls_oride)|ls_oride==new PBString(@"")))
            {
            ls_oride=new PBString(@"N");
            }
            
            if((bool)(ls_oride==new PBString(@"Y")))
            {
            ls_oride_used=new PBString(@"Y");
            }
            }
            else
            {
            // A failed lookup keeps its SQLCode so that a zero profile count later reports an
            // error.
            li_sqlcodetemp=c__traveller.GetCurrentApplication().sqlca.SQLCode;
            }
            }
            
            // Without an override, the request-type count_only replaces any value found at
            // function level. For example, a function row with count_only "Y" and override "N"
            // still takes the request type's flag.
            if((bool)(ls_oride_used==new PBString(@"N")))
            {
            
            
            IPBValue[] pByVals2 = new IPBValue[] { ls_countonly };
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { @"select count_only     from sr_request_types    where service_code = ", @"    and request_code = ", " " }, new IPBValue[] { ls_local_servicecode, ls_local_requestcode }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_local_servicecode, ls_local_requestcode }, pByVals2, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            ls_countonly = (PBString)pByVals2[0];
            
            }
            
            
            // "Y" answers count only at once, with status 0.
            if((bool)(ls_countonly==new PBString(@"Y")))
            {
            ln_reqonly.ws_status=(PBLong)new PBInt(0);
            ln_reqonly.ws_message=new PBString(@"");
            ln_reqonly.count_only=new PBBoolean(true);
            ln_reqonly.flag_value=ls_countonly;
            return ln_reqonly;
            }
            else
            {
            // "S" answers not count only at once, with status 0.
            if((bool)(ls_countonly==new PBString(@"S")))
            {
            ln_reqonly.ws_status=(PBLong)new PBInt(0);
            ln_reqonly.ws_message=new PBString(@"");
            ln_reqonly.count_only=new PBBoolean(false);
            ln_reqonly.flag_value=ls_countonly;
            return ln_reqonly;
            }
            else
            {
            // Any other flag falls through to counting profile rows. With override "N", only rows
            // with a blank or null function code are counted. Otherwise rows for this function
            // code are counted. Both counts keep after_pos_no 0 and exclude fast-track "Y".
            if((bool)(ls_oride==new PBString(@"N")))
            {
            
            
            IPBValue[] pByVals3 = new IPBValue[] { li_count };
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { @"select Count (*)    from sr_req_profile    where service_code = ", @"    and request_code = ", @"    and (function_code = '' or function_code = ' ' or function_code is null)   and after_pos_no = 0    and (fasttrack <> 'Y' or fasttrack is null or fasttrack = '' or fasttrack = ' ')" }, new IPBValue[] { ls_local_servicecode, ls_local_requestcode }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_local_servicecode, ls_local_requestcode }, pByVals3, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
            li_count = (PBLong)pByVals3[0];
            
            }
            else
            {
            
            
            IPBValue[] pByVals4 = new IPBValue[] { li_count };
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { @"select Count (*)    from sr_req_profile    where service_code = ", @"    and request_code = ", @"    and function_code = ", @"    and after_pos_no = 0    and (fasttrack <> 'Y' or fasttrack is null or fasttrack = '' or fasttrack = ' ')" }, new IPBValue[] { ls_local_servicecode, ls_local_requestcode, ls_local_functioncode }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_local_servicecode, ls_local_requestcode, ls_local_functioncode }, pByVals4, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
            li_count = (PBLong)pByVals4[0];
            
        }
        // With no matching profile rows, the answer is count only, unless the function-level
        // lookup had failed.
        if((bool)(li_count==(PBLong)new PBInt(0)))
        {
        // For example, a blank function code never sets li_sqlcodetemp, so a count of 0 gives
        // count_only true with status 0.
        if((bool)(li_sqlcodetemp==(PBLong)new PBInt(0)))
        {
        ln_reqonly.ws_status=(PBLong)new PBInt(0);
        ln_reqonly.ws_message=new PBString(@"");
        ln_reqonly.count_only=new PBBoolean(true);
        ln_reqonly.flag_value=ls_countonly;
    }
    else
    {
    // The error result sets status -1 and leaves flag_value unset.
    ln_reqonly.ws_status=(PBLong)new PBInt(-1);
    ln_reqonly.ws_message=new PBString(@"Invalid SRF or database error!");
    ln_reqonly.count_only=new PBBoolean(false);
}
}
else
{
// One or more matching profile rows, such as a count of 3, gives count_only false with status 0.
ln_reqonly.ws_status=(PBLong)new PBInt(0);
ln_reqonly.ws_message=new PBString(@"");
ln_reqonly.count_only=new PBBoolean(false);
ln_reqonly.flag_value=ls_countonly;
}
}
}
}
// Reached after a failed login and after every profile-count branch. The "Y" and "S" flags return
// earlier.
return ln_reqonly;
}
}
