/*
 * Looks up a single request by the numeric id in the search string and, when it is found, adds one
 * descriptive entry to the search result list. One of four single-row SELECTs is chosen by the
 * data-group and provider settings, and each one fills the same five locals and records SQLCA's
 * SQLCode. Any non-zero code ends the method with the list unchanged. Otherwise the
 * code-description lookups and the request timestamp are joined into one text, and a clone of the
 * details record is appended to ist_search_list.search_dets.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_search : PBNonVisualObject {
    // Script Members

    [PBFunction("of_get_req_ids", PBModifier.Default, PBFunctionType.Other)]
    public virtual void of_get_req_ids() {
        PBLong ll_sql_ret = PBLong.DefaultValue; PBLong ll_i = PBLong.DefaultValue; PBLong ll_req_id_int = PBLong.DefaultValue; PBString ls_status = PBString.DefaultValue; PBString ls_service_code = PBString.DefaultValue; PBString ls_request_code = PBString.DefaultValue; PBString ls_function_code = PBString.DefaultValue; PBString ls_req_desc = PBString.DefaultValue; PBString ls_desc = PBString.DefaultValue; PBDate ldt_date = PBDate.DefaultValue; PBTime ldt_time = PBTime.DefaultValue; PBDateTime ldt_rqst_dt = PBDateTime.DefaultValue;
        c__search_details lst_search_details;
        c__st_rs_code_ret lst_rs_code_ret;


        // Both records are created fresh on each call, so no values carry over from an earlier
        // search.
        lst_search_details = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
        lst_rs_code_ret = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));

        ls_desc = new PBString("Request");
        // The search string is converted to a long once, and that number is the request_id bound
        // in whichever query runs below.
        ll_req_id_int = PBSystemFunctions.Long((PBAny)(istr_search_string));
        // The data-group join applies only when ib_all_data is false and a non-empty
        // istr_data_group is set. The non-bitwise `&` evaluates both sides. With a group set, the
        // query also needs a matching sr_data_service row on service_code and request_code.
        if(((PBBoolean)(ib_all_data == (new PBBoolean(false)) & istr_data_group != (new PBString("")))).booleanValue) {
            if(((PBBoolean)(ib_provider_ind == new PBBoolean(true))).booleanValue) {
                {
                    IPBValue[] __into = new IPBValue[] {ls_status, ls_service_code, ls_request_code, ls_function_code, ldt_rqst_dt};
                    IntPtr __rtth = ((PBSession)(PBSession.CurrentSession)).rtthis;
                    // The string array holds the SQL text pieces, and the bound values go between
                    // them in order: data group, provider, request id. The five selected columns
                    // land in __into as four strings and one datetime.
                    PBSQL.Select(__rtth, new DBStatement(new DBStatement(new string[] {"select sr_requests.finalised_ind,sr_requests.service_code,sr_requests.request_code,sr_requests.function_code,sr_requests.request_time     from sr_requests,sr_data_service    where ((sr_data_service.service_code = sr_requests.service_code and sr_data_service.request_code = sr_requests.request_code)   and sr_data_service.data_group = ","    and sr_requests.provider_no = ","    and sr_requests.request_id = ",")" }, new IPBValue[] {istr_data_group, istr_provider, ll_req_id_int}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(
                    false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {istr_data_group, istr_provider, ll_req_id_int}, __into, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime}, c__traveller.GetCurrentApplication().sqlca);
                    // Select fills the slots of __into, so each value is copied back into its
                    // typed local.
                    ls_status = (PBString)__into[0];
                    ls_service_code = (PBString)__into[1];
                    ls_request_code = (PBString)__into[2];
                    ls_function_code = (PBString)__into[3];
                    ldt_rqst_dt = (PBDateTime)__into[4];
                }
                // SQLCode is kept before any later database call can overwrite it. Zero means one
                // row was read.
                ll_sql_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            }
            else {
                {
                    IPBValue[] __into = new IPBValue[] {ls_status, ls_service_code, ls_request_code, ls_function_code, ldt_rqst_dt};
                    IntPtr __rtth = ((PBSession)(PBSession.CurrentSession)).rtthis;
                    // This is the same joined query without the provider filter, used when
                    // ib_provider_ind is not true. The bound values are data group, then request
                    // id.
                    PBSQL.Select(__rtth, new DBStatement(new DBStatement(new string[] {"select sr_requests.finalised_ind,sr_requests.service_code,sr_requests.request_code,sr_requests.function_code,sr_requests.request_time     from sr_requests,sr_data_service    where ((sr_data_service.service_code = sr_requests.service_code and sr_data_service.request_code = sr_requests.request_code)   and sr_data_service.data_group = ","    and sr_requests.request_id = ",")" }, new IPBValue[] {istr_data_group, ll_req_id_int}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(
                    false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {istr_data_group, ll_req_id_int}, __into, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime}, c__traveller.GetCurrentApplication().sqlca);
                    ls_status = (PBString)__into[0];
                    ls_service_code = (PBString)__into[1];
                    ls_request_code = (PBString)__into[2];
                    ls_function_code = (PBString)__into[3];
                    ldt_rqst_dt = (PBDateTime)__into[4];
                }
                ll_sql_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            }
        }
        else if(((PBBoolean)(ib_provider_ind == new PBBoolean(true))).booleanValue) {
            {
                IPBValue[] __into = new IPBValue[] {ls_status, ls_service_code, ls_request_code, ls_function_code, ldt_rqst_dt};
                IntPtr __rtth = ((PBSession)(PBSession.CurrentSession)).rtthis;
                PBSQL.Select(__rtth, new DBStatement(new DBStatement(new string[] {"select finalised_ind,service_code,request_code,function_code,request_time     from sr_requests    where request_id = ","    and provider_no = "," " }, new IPBValue[] {ll_req_id_int, istr_provider}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(
                false), new DBOutputVarInfo(false)}), new IPBValue[] {ll_req_id_int, istr_provider}, __into, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime}, c__traveller.GetCurrentApplication().sqlca);
                ls_status = (PBString)__into[0];
                ls_service_code = (PBString)__into[1];
                ls_request_code = (PBString)__into[2];
                ls_function_code = (PBString)__into[3];
                ldt_rqst_dt = (PBDateTime)__into[4];
            }
            ll_sql_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        }
        else {
            {
                IPBValue[] __into = new IPBValue[] {ls_status, ls_service_code, ls_request_code, ls_function_code, ldt_rqst_dt};
                IntPtr __rtth = ((PBSession)(PBSession.CurrentSession)).rtthis;
                // With no data-group or provider filter, the row is matched on request_id alone.
                PBSQL.Select(__rtth, new DBStatement(new DBStatement(new string[] {"select finalised_ind,service_code,request_code,function_code,request_time     from sr_requests    where request_id = "," " }, new IPBValue[] {ll_req_id_int}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(
                false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ll_req_id_int}, __into, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime}, c__traveller.GetCurrentApplication().sqlca);
                ls_status = (PBString)__into[0];
                ls_service_code = (PBString)__into[1];
                ls_request_code = (PBString)__into[2];
                ls_function_code = (PBString)__into[3];
                ldt_rqst_dt = (PBDateTime)__into[4];
            }
            ll_sql_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        }

        // Not found, error, or any other non-zero code returns quietly, so nothing is appended for
        // an id that did not match under the active filters.
        if((ll_sql_ret != new PBInt(0)).booleanValue)
            return;

        // The stored key is the converted number turned back into text, so 42 becomes "42"
        // whatever spacing the search string had.
        lst_search_details.key_id = PBSystemFunctions.String((PBAny)(ll_req_id_int));
        lst_search_details.result_type = ls_desc;
        // Code number 3, keyed on the service code alone, gives the first segment of the
        // description.
        lst_rs_code_ret.s_code_no = new PBInt(3);
        lst_rs_code_ret.s_key1 = ls_service_code;
        ls_req_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_rs_code_ret);
        // Code number 4 uses service and request codes together as keys. s_key1 is set again to
        // the same value.
        lst_rs_code_ret.s_code_no = new PBInt(4);
        lst_rs_code_ret.s_key1 = ls_service_code;
        lst_rs_code_ret.s_key2 = ls_request_code;
        ls_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_rs_code_ret);
        // A null lookup result becomes empty text, so the concatenation that follows still keeps
        // the service segment.
        if(PBSystemFunctions.IsNull((PBAny)(ls_desc)).booleanValue) {
            ls_desc = new PBString("");
        }
        // With service text S and request text R, the description is now "S /R".
        ls_req_desc = ls_req_desc + (new PBString(" /")) + ls_desc;
        // The function segment is added only when the function code is neither null nor empty.
        // Otherwise the description stops at the request segment.
        if((!(PBSystemFunctions.IsNull((PBAny)(ls_function_code)) | ls_function_code == (new PBString("")))).booleanValue) {
            // Code number 5 uses all three keys. The struct still holds s_key1 and s_key2 from the
            // previous lookup, and they are set again here.
            lst_rs_code_ret.s_code_no = new PBInt(5);
            lst_rs_code_ret.s_key1 = ls_service_code;
            lst_rs_code_ret.s_key2 = ls_request_code;
            lst_rs_code_ret.s_key3 = ls_function_code;
            ls_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_rs_code_ret);
            if(PBSystemFunctions.IsNull((PBAny)(ls_desc)).booleanValue) {
                ls_desc = new PBString("");
            }
            // With function text F, the description becomes "S /R /F".
            ls_req_desc = ls_req_desc + (new PBString(" /")) + ls_desc;
        }

        // The request datetime is split so that date and time can be formatted separately.
        ldt_date = PBSystemFunctions.Date((PBAny)(ldt_rqst_dt));
        ldt_time = PBSystemFunctions.Time((PBAny)(ldt_rqst_dt));
        // The date takes the "dd-mmm-yyyy" pattern and the time the 12-hour "hh:mm AM/PM" pattern,
        // joined by " @ ".
        ls_desc = PBSystemFunctions.String((PBAny)(ldt_date), new PBString("dd-mmm-yyyy")) + (new PBString(" @ ")) + PBSystemFunctions.String((PBAny)(ldt_time), new PBString("hh:mm AM/PM"));
        // The final form is, for example, "S /R /F on <date> @ <time>".
        ls_req_desc = ls_req_desc + (new PBString(" on ")) + ls_desc;
        lst_search_details.description = ls_req_desc;
        // The new entry goes one past the current upper bound. A list with three entries receives
        // it at index 4, and an empty list at index 1.
        ll_i = PBSystemFunctions.UpperBound((PBAny)(ist_search_list.search_dets));
        ll_i++;
        // The list receives a clone of lst_search_details rather than the local reference.
        ist_search_list.search_dets[ist_search_list.search_dets.Extend(ll_i.intValue)] = (object)PBSystemFunctions.PBClone(lst_search_details);

    }
}
