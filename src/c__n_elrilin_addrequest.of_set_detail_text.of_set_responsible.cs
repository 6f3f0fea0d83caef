/*
 * Stores a request's free text as numbered fixed-size rows and picks the officer responsible for a
 * request. The text is trimmed and split into pieces of up to 250 characters, each inserted as its
 * own row. Any failed insert clears the shared ib_db_save flag instead of stopping. The officer is
 * chosen by running several lookups in order of precedence, then following "other officer"
 * redirects until an active officer is found. All SQL runs through the current application's
 * sqlca, and each step reads SQLCode right after its statement.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__n_elrilin_addrequest : Sybase.PowerBuilder.PBNonVisualObject {
    /// <summary>
    /// Inserts the trimmed text as consecutive rows of at most 250 characters, numbered from 1 in
    /// part_no under the given request id. A failed insert clears ib_db_save but the remaining
    /// parts are still attempted. The flag is never set back to true here.
    /// </summary>
    [PBFunction("of_set_detail_text", PBModifier.PRIVATE, PBFunctionType.FUNCTION)]
    private void of_set_detail_text(PBLong a_req_id, PBString a_text) {
        PBLong ll_sqlcode = PBLong.DefaultValue;
        PBLong ll_req_id = PBLong.DefaultValue;
        PBInt li_text_length = PBInt.DefaultValue;
        PBInt li_num = PBInt.DefaultValue;
        PBInt li_pos = PBInt.DefaultValue;
        PBInt li_len = PBInt.DefaultValue;
        PBString ls_text = PBString.DefaultValue;
        PBString ls_whole_text = PBString.DefaultValue;
        PBString ls_remaining = PBString.DefaultValue;
        PBString ls_block = PBString.DefaultValue;
        ls_whole_text = a_text;
        ll_req_id = a_req_id;

        // Length and chunks come from the trimmed copy, so leading and trailing blanks are never
        // stored.
        ls_text = PBSystemFunctions.Trim(ls_whole_text);
        li_text_length = (PBInt)PBSystemFunctions.Len(ls_text);
        // Empty or all-blank text inserts no rows and leaves ib_db_save untouched.
        if (li_text_length < 1 || PBSystemFunctions.IsNull(ls_whole_text)) {
            return;
        }

        // li_pos is 1-based to match Mid, and li_num becomes the next part_no.
        li_num = 0;
        li_pos = 1;
        ls_remaining = "Y";
        while (ls_remaining == "Y") {
            // For a 600-character text: pos 1 gives end 250, which is within the text, so the part
            // is 250 long. pos 251 gives end 500, also 250 long. pos 501 gives end 750, past the
            // text, so the length is 600-501+1=100 and the loop stops after 3 rows.
            li_len = li_pos + 249;
            if (li_len > li_text_length) {
                li_len = li_text_length - li_pos + 1;
                ls_remaining = "N";
            } else {
                li_len = 250;
            }
            ls_block = PBSystemFunctions.Mid(ls_text, li_pos, li_len);
            li_num = li_num + 1;
            li_pos = li_pos + li_len;

            { DBStatement detail_text_insert_statement = new DBStatement(new string[]{"insert INTO sr_req_det_texts    (request_id,   part_no,   part_text)   VALUES (",",   ",",   ",")"}, new IPBValue[]{ll_req_id, li_num, ls_block}); PBSQL.Insert(PBSession.CurrentSession.rtthis, detail_text_insert_statement, new IPBValue[]{ll_req_id, li_num, ls_block}, c__traveller.GetCurrentApplication().sqlca);}
            // Read immediately, before any other statement can overwrite SQLCode.
            ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if (ll_sqlcode != 0) {
                ib_db_save = false;
            }
        }
    }
    
    /// <summary>
    /// Returns the responsible officer code for a service, request and function. a_officer is the
    /// fallback whenever no lookup yields a usable, active officer.
    /// </summary>
    [PBFunction("of_set_responsible", PBModifier.PRIVATE, PBFunctionType.FUNCTION)]
    private PBString of_set_responsible(PBString a_officer, PBString a_service, PBString a_request, PBString a_function, PBString a_area, PBString a_subarea, PBString a_prov) {
        PBLong ll_sqlcode = PBLong.DefaultValue;
        PBLong ll_tpd = PBLong.DefaultValue;
        PBString ls_code = PBString.DefaultValue;
        PBString ls_officer = PBString.DefaultValue;
        PBString ls_area = PBString.DefaultValue;
        PBString ls_subarea = PBString.DefaultValue;
        PBString ls_prov = PBString.DefaultValue;
        PBString ls_internalind = PBString.DefaultValue;
        PBString ls_oride = PBString.DefaultValue;
        PBString ls_termind = PBString.DefaultValue;
        PBString ls_other_officer = PBString.DefaultValue;
        PBString ls_statind = PBString.DefaultValue;
        PBString ls_res_off = PBString.DefaultValue;
        PBString ls_enough_level = PBString.DefaultValue;
        PBString ls_blocked = PBString.DefaultValue;

        // ls_code keeps the caller's officer for each fallback branch below.
        ls_code = a_officer;

        { IPBValue[] default_officer_values = new IPBValue[]{ls_officer}; DBStatement default_officer_statement = new DBStatement(new DBStatement(new string[]{"select responsible_code     from sr_parameters "}, null), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}); PBSQL.Select(PBSession.CurrentSession.rtthis, default_officer_statement, null, default_officer_values, new PBDataType[]{PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca); ls_officer = (PBString)default_officer_values[0];}

        { IPBValue[] area_officer_values = new IPBValue[]{ls_area}; DBStatement area_officer_statement = new DBStatement(new DBStatement(new string[]{"select responsible_code     from sr_serv_a_prov    where service_code = ","    and area_code = ","    and provider_no = "," "}, new IPBValue[]{a_service,a_area,a_prov}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}); PBSQL.Select(PBSession.CurrentSession.rtthis, area_officer_statement, new IPBValue[]{a_service,a_area,a_prov}, area_officer_values, new PBDataType[]{PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca); ls_area = (PBString)area_officer_values[0];}
        // A missing row or an error leaves the area-level officer empty, so it drops out of the
        // precedence check.
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode != 0) {
            ls_area = "";
        }

        { IPBValue[] subarea_officer_values = new IPBValue[]{ls_subarea}; DBStatement subarea_officer_statement = new DBStatement(new DBStatement(new string[]{"select responsible_code     from sr_serv_provis    where service_code = ","    and area_code = ","    and subarea_code = "," "}, new IPBValue[]{a_service,a_area,a_subarea}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}); PBSQL.Select(PBSession.CurrentSession.rtthis, subarea_officer_statement, new IPBValue[]{a_service,a_area,a_subarea}, subarea_officer_values, new PBDataType[]{PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca); ls_subarea = (PBString)subarea_officer_values[0];}
        // Same treatment for the subarea-level officer.
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode != 0) {
            ls_subarea = "";
        }
        // These defaults hold if the function-level row doesn't set them. With ls_oride at "N",
        // the request-type lookup below runs.
        ls_internalind = "N";
        ls_oride = "N";

        { IPBValue[] function_officer_values = new IPBValue[]{ls_prov, ls_internalind, ls_oride}; DBStatement function_officer_statement = new DBStatement(new DBStatement(new string[]{"select responsible_code,internal_ind,oride_ind     from sr_request_fncts    where service_code = ","    and request_code = ","    and function_code = "," "}, new IPBValue[]{a_service,a_request,a_function}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}); PBSQL.Select(PBSession.CurrentSession.rtthis, function_officer_statement, new IPBValue[]{a_service,a_request,a_function}, function_officer_values, new PBDataType[]{PBDataType.STRING, PBDataType.STRING, PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca); ls_prov = (PBString)function_officer_values[0]; ls_internalind = (PBString)function_officer_values[1]; ls_oride = (PBString)function_officer_values[2];}
        // With no function-level row, the provider is cleared and the request is treated as not
        // internal.
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode != 0) {
            ls_prov = "";
            ls_internalind = "N";
        }
        // Only an override indicator other than null, "N" or empty keeps the function-level
        // officer and indicator. Otherwise the request-type row replaces both, and a failed lookup
        // clears them.
        if (PBSystemFunctions.IsNull(ls_oride) || ls_oride == "N" || ls_oride == "") {

            { IPBValue[] request_type_officer_values = new IPBValue[]{ls_prov, ls_internalind}; DBStatement request_type_officer_statement = new DBStatement(new DBStatement(new string[]{"select responsible_code,internal_ind     from sr_request_types    where service_code = ","    and request_code = "," "}, new IPBValue[]{a_service,a_request}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}); PBSQL.Select(PBSession.CurrentSession.rtthis, request_type_officer_statement, new IPBValue[]{a_service,a_request}, request_type_officer_values, new PBDataType[]{PBDataType.STRING, PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca); ls_prov = (PBString)request_type_officer_values[0]; ls_internalind = (PBString)request_type_officer_values[1];}
            if (c__traveller.GetCurrentApplication().sqlca.SQLCode != 0) {
                ls_prov = "";
                ls_internalind = "N";
            }
        }
        // A null indicator is treated as "N" so the comparison below is well defined.
        if (PBSystemFunctions.IsNull(ls_internalind)) {
            ls_internalind = "N";
        }

        // The precedence is as follows. Internal "I" returns the caller's officer. Otherwise the
        // first non-empty value wins, in order: function or request-type officer, subarea, area,
        // the sr_parameters default, and finally the caller. For example, an empty provider and
        // subarea "S1" choose S1 even if an area officer exists.
        if (ls_internalind == "I") {
            ls_prov = "";
            ls_res_off = ls_code;
        } else if (PBSystemFunctions.IsNull(ls_prov) || ls_prov == "") {
            if (PBSystemFunctions.IsNull(ls_subarea) || ls_subarea == "") {
                if (PBSystemFunctions.IsNull(ls_area) || ls_area == "") {
                    if (PBSystemFunctions.IsNull(ls_officer) || ls_officer == "") {
                        ls_res_off = ls_code;
                    } else {
                        ls_res_off = ls_officer;
                    }
                } else {
                    ls_res_off = ls_area;
                }
            } else {
                ls_res_off = ls_subarea;
            }
        } else {
            ls_res_off = ls_prov;
        }

        { IPBValue[] chosen_officer_status_values = new IPBValue[]{ls_termind, ls_other_officer, ls_statind}; DBStatement chosen_officer_status_statement = new DBStatement(new DBStatement(new string[]{"select terminate_ind,other_officer,status_ind     from sr_responsible    where responsible_code = "," "}, new IPBValue[]{ls_res_off}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}); PBSQL.Select(PBSession.CurrentSession.rtthis, chosen_officer_status_statement, new IPBValue[]{ls_res_off}, chosen_officer_status_values, new PBDataType[]{PBDataType.STRING, PBDataType.STRING, PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca); ls_termind = (PBString)chosen_officer_status_values[0]; ls_other_officer = (PBString)chosen_officer_status_values[1]; ls_statind = (PBString)chosen_officer_status_values[2];}
        // ls_enough_level ends as "Y" only when the chosen officer was found and redirected to a
        // named other officer. That is the only case needing the chain walk below.
        ls_enough_level = "Y";
        // If the chosen code has no sr_responsible row, the caller's officer is used.
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode != 0) {
            ls_enough_level = "N";
            ls_res_off = ls_code;
        } else if (ls_termind == "Y" || ls_statind == "N") {
            if (PBSystemFunctions.IsNull(ls_other_officer) || ls_other_officer == "") {
                ls_enough_level = "N";
                ls_res_off = ls_code;
            } else {
                ls_res_off = ls_other_officer;
            }
        } else {
            // An active officer is final, so the chain walk is skipped.
            ls_enough_level = "N";
        }

        // Each pass checks the current redirect target and follows its own redirect if it is also
        // terminated or inactive. The walk ends at an active officer. A missing row, an empty
        // successor, or a lookup count past 9 falls back to the caller's officer.
        if (ls_enough_level == "Y") {
            ls_blocked = "Y";
            ll_tpd = 0;

            while (ls_blocked == "Y") {

        { IPBValue[] chain_officer_status_values = new IPBValue[]{ls_termind, ls_other_officer, ls_statind}; DBStatement chain_officer_status_statement = new DBStatement(new DBStatement(new string[]{"select terminate_ind,other_officer,status_ind     from sr_responsible    where responsible_code = "," "}, new IPBValue[]{ls_res_off}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}); PBSQL.Select(PBSession.CurrentSession.rtthis, chain_officer_status_statement, new IPBValue[]{ls_res_off}, chain_officer_status_values, new PBDataType[]{PBDataType.STRING, PBDataType.STRING, PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca); ls_termind = (PBString)chain_officer_status_values[0]; ls_other_officer = (PBString)chain_officer_status_values[1]; ls_statind = (PBString)chain_officer_status_values[2];}
                ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                // Counts lookups so a cycle such as A to B to A stops. On the 10th lookup ll_tpd
                // is 10, which exceeds 9, so the caller's officer is returned.
                ll_tpd = ll_tpd + 1;
                if (ll_sqlcode != 0 || ll_tpd > 9) {
                    ls_blocked = "N";
                    ls_res_off = ls_code;
                } else if (ls_termind == "Y" || ls_statind == "N") {
                    if (PBSystemFunctions.IsNull(ls_other_officer) || ls_other_officer == "") {
                        ls_blocked = "N";
                        ls_res_off = ls_code;
                    } else {
                        ls_res_off = ls_other_officer;
                    }
                } else {
                    ls_blocked = "N";
                }
            }
        }
        // This code is never null-checked here. It can still be the caller's a_officer or a code
        // read from the database.
        return ls_res_off;
    }
}
