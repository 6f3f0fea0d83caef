/*
 * The method checks a caller's user id and password through f_check_login. If the login fails, it
 * returns a c__traveller_security object holding only the login status and message. If it
 * succeeds, a case-insensitive SQL select finds the user's security group. It then asks
 * f_rs_chk_if_able, once per permission and in a fixed sequence, whether that group may use a
 * TRAVELLER function. Each answer is stored in a matching field of the result as "Y" or "N". One
 * boolean, chk_if_able_result, is shared by every check and overwritten by each call, so no answer
 * outlives the statement that consumes it.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_elrilin_admin : PBNonVisualObject
{

    /// <summary>
    /// Public web-service function. Its result is always the same traveller_security instance;
    /// which fields are filled depends on whether f_check_login validated the credentials.
    /// </summary>
    [PBFunctionAttribute("ws_get_role_security", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__traveller_security ws_get_role_security(PBString user_id, PBString password)
    {
        // ws_status and ws_message carry the outcome reported by f_check_login and are copied into
        // the result only when validation fails.
        PBLong ws_status = PBLong.DefaultValue;
        PBString ws_message = PBString.DefaultValue;
        // Filled by the select below and then passed, unchanged, as the fourth argument to every
        // f_rs_chk_if_able call.
        PBString security_group = PBString.DefaultValue;
        PBBoolean check_result = PBBoolean.DefaultValue;
        // Reused by every permission check; each call overwrites it before the following if reads
        // it, so checks can be reordered without carrying results over.
        PBBoolean chk_if_able_result = PBBoolean.DefaultValue;

        c__login_result login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        // Created up front so that both the failure path and the success path return a non-null
        // object of the same type.
        c__traveller_security traveller_security = (c__traveller_security)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__traveller_security));


        // f_check_login decides validated, ws_status and ws_message from the supplied credentials;
        // only those three members of its result are read here.
        login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        check_result = login_result.validated;
        ws_status = login_result.ws_status;
        ws_message = login_result.ws_message;

// A failed login skips the database lookup and all permission checks. The returned object then has
// ws_status and ws_message set, and every permission field keeps the value it had when the
// instance was created.
if( check_result == false ) 
	{
   // Passes the login failure details straight through, so the caller sees the same status and
   // message f_check_login produced.
   traveller_security.ws_status = ws_status;
	traveller_security.ws_message = ws_message;
	} 
	else 
{

                // select_output has one slot per selected column; the select writes the
                // security_group column into it, and it is read back just after the call.
                IPBValue[] select_output = new IPBValue[] { security_group };
                // Declares the single output column as a string, matching the one-column select
                // list.
                PBDataType[] DBVarTypes2 = new PBDataType[] { PBDataType.String };
                // The statement is built from two text fragments with user_id bound between them,
                // so the filter compares Upper(user_id) with Upper of the argument. For example,
                // an argument of "jsmith" matches a row stored as "JSMITH". The left outer join
                // keeps the sr_responsible row even when no sr_sys_funct_data row matches on
                // security_group with sys_code 'SECURITY' and function_code 'DATAGRP'. Because the
                // selected column comes from sr_sys_funct_data, it is null in that case.
                DBStatement sr_isql2 = new DBStatement(new DBStatement(new string[] { "select sr_sys_funct_data.security_group     from sr_responsible left Outer Join sr_sys_funct_data on sr_responsible.security_group = sr_sys_funct_data.security_group and sys_code = 'SECURITY' and function_code = 'DATAGRP'    WHERE Upper (user_id)= Upper (", ")" }, new IPBValue[] { user_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
                // Runs the select on the current application's sqlca transaction object, binding
                // user_id as input and writing the fetched column into select_output.
                PBSQL.Select((nint)PBSession.CurrentSession.rtthis, sr_isql2, new IPBValue[] { user_id }, select_output, DBVarTypes2, c__traveller.GetCurrentApplication().@sqlca);
                // The first output slot is cast back to PBString; from here on security_group is
                // the only input, besides the literals, to the permission checks.
                security_group = (PBString)select_output[0];

	
	// Each check passes the module "TRAVELLER", a category, a function code and the user's
	// security group. For example, category "ALLOW" with code "ACT" decides allow_action.
	// Categories used below are ALLOW, VIEW, MAINT, MAINT2, MAINT3, MAINT4 and MAINT5.
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("ALLOW"),new PBString("ACT"), security_group);
	// Only a result equal to true yields "Y"; every other outcome of the comparison falls to the
	// else branch and stores "N".
	if(chk_if_able_result == true)
	{
	   traveller_security.allow_action = new PBString("Y");
	}else{
	   traveller_security.allow_action = new PBString("N");	
	}
	
	// ALLOW with code "REQ" decides allow_request, following the same Y/N pattern.
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("ALLOW"),new PBString("REQ"), security_group);
	if(chk_if_able_result == true)
	{
	   traveller_security.allow_request = new PBString("Y");
	}else{
	   traveller_security.allow_request = new PBString("N");	
	}

	// ALLOW with "SEARCH" decides allow_search.
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("ALLOW"),new PBString("SEARCH"), security_group);
	if(chk_if_able_result == true)
	{
	   traveller_security.allow_search = new PBString("Y");
	}else{
	   traveller_security.allow_search = new PBString("N");	
	}
	// ALLOW with "CPWD" decides allow_cpwd.
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("ALLOW"),new PBString("CPWD"), security_group);
	if(chk_if_able_result == true)
	{
	   traveller_security.allow_cpwd = new PBString("Y");
	}else{
	   traveller_security.allow_cpwd = new PBString("N");	
	}
	
	// ALLOW with "SETTINGS" decides allow_settings, the last check in the ALLOW category.
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("ALLOW"),new PBString("SETTINGS"), security_group);
	if(chk_if_able_result == true)
	{
	   traveller_security.allow_settings = new PBString("Y");
	}else{
	   traveller_security.allow_settings = new PBString("N");	
	}
	
	//VIEW-----------------------------
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("VIEW"),new PBString("ACT"), security_group);
	// The VIEW category starts here; code "ACT" sets view_action, mirroring allow_action above but
	// under a different category.
	if(chk_if_able_result == true)
	{
	   traveller_security.view_action = new PBString("Y");
	}else{
	   traveller_security.view_action = new PBString("N");	
	}
	
	// VIEW with "REQ" sets view_request.
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("VIEW"),new PBString("REQ"), security_group);
	if(chk_if_able_result == true)
	{
	   traveller_security.view_request = new PBString("Y");
	}else{
	   traveller_security.view_request = new PBString("N");	
	}
	
	// VIEW with "NAME" sets view_name.
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("VIEW"),new PBString("NAME"), security_group);
	if(chk_if_able_result == true)
	{
	   traveller_security.view_name = new PBString("Y");
	}else{
	   traveller_security.view_name = new PBString("N");	
	}
	
	// VIEW with code "ADDR" sets the field view_address; the code and field names differ.
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("VIEW"),new PBString("ADDR"), security_group);
	if(chk_if_able_result == true)
	{
	   traveller_security.view_address = new PBString("Y");
	}else{
	   traveller_security.view_address = new PBString("N");	
	}
	
	// VIEW with "PROP" sets view_property, the last VIEW check.
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("VIEW"),new PBString("PROP"), security_group);
	if(chk_if_able_result == true)
	{
	   traveller_security.view_property = new PBString("Y");
	}else{
	   traveller_security.view_property = new PBString("N");	
	}
	
	//MAINT ATTACH
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT"),new PBString("ATT"), security_group);
	// Although the category is MAINT, the answer for code "ATT" is stored in view_attachment. The
	// separate maint_attachment field is decided further down by MAINT3 with code "MATT".
	if(chk_if_able_result == true)
	{
	   traveller_security.view_attachment = new PBString("Y");
	}else{
	   traveller_security.view_attachment = new PBString("N");	
	}
	
	//MAINT COMMENT
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT"),new PBString("COMM"), security_group);
	// MAINT with "COMM" is stored in view_comment. maint_comment comes from MAINT3 with "MCOMM".
	if(chk_if_able_result == true)
	{
	   traveller_security.view_comment = new PBString("Y");
	}else{
	   traveller_security.view_comment = new PBString("N");	
	}
	
	//MAINT NEW REQUEST
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT"),new PBString("NREQ"), security_group);
	// MAINT with "NREQ" sets maint_new_request.
	if(chk_if_able_result == true)
	{
	   traveller_security.maint_new_request = new PBString("Y");
	}else{
	   traveller_security.maint_new_request = new PBString("N");	
	}
	
	//MAINT COMPLETE ACTION
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT"),new PBString("CACT"), security_group);
	// MAINT with "CACT" sets maint_comp_action.
	if(chk_if_able_result == true)
	{
	   traveller_security.maint_comp_action = new PBString("Y");
	}else{
	   traveller_security.maint_comp_action = new PBString("N");	
	}
	
	
	
	//MAINT NEW ACTION
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT"),new PBString("NACT"), security_group);
	// MAINT with "NACT" sets maint_new_action.
	if(chk_if_able_result == true)
	{
	   traveller_security.maint_new_action = new PBString("Y");
	}else{
	   traveller_security.maint_new_action = new PBString("N");	
	}
	
	//MAINT REASS
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT"),new PBString("RACT"), security_group);
	// MAINT with code "RACT" sets maint_reassign_action.
	if(chk_if_able_result == true)
	{
	   traveller_security.maint_reassign_action = new PBString("Y");
	}else{
	   traveller_security.maint_reassign_action = new PBString("N");	
	}
	
	//MAINT UDF
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT"),new PBString("UDF"), security_group);
	// MAINT with "UDF" sets maint_udf; the similarly named mod_udf comes from MAINT3 with "MUDF".
	if(chk_if_able_result == true)
	{
	   traveller_security.maint_udf = new PBString("Y");
	}else{
	   traveller_security.maint_udf = new PBString("N");	
	}
	
	//MAINT PRIORITY
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT"),new PBString("PRIORITY"), security_group);
	// MAINT with "PRIORITY" sets maint_priority.
	if(chk_if_able_result == true)
	{
	   traveller_security.maint_priority = new PBString("Y");
	}else{
	   traveller_security.maint_priority = new PBString("N");	
	}
	
	//MAINT EXCLUDE FROM LIST
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT"),new PBString("EXCLUDE"), security_group);
	// MAINT with "EXCLUDE" sets maint_exclude, the last plain MAINT check.
	if(chk_if_able_result == true)
	{
	   traveller_security.maint_exclude = new PBString("Y");
	}else{
	   traveller_security.maint_exclude = new PBString("N");	
	}
	
	//MAINT DESC
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT2"),new PBString("DESC"), security_group);
	// The MAINT2 category starts here; code "DESC" sets maint_desc.
	if(chk_if_able_result == true)
	{
	   traveller_security.maint_desc = new PBString("Y");
	}else{
	   traveller_security.maint_desc = new PBString("N");	
	}
	
	//MAINT RECAT
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT2"),new PBString("RECAT"), security_group);
	// MAINT2 with "RECAT" sets maint_recat.
	if(chk_if_able_result == true)
	{
	   traveller_security.maint_recat = new PBString("Y");
	}else{
	   traveller_security.maint_recat = new PBString("N");	
	}
	//MAINT REQ REOPEN
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT2"),new PBString("REQOPEN"), security_group);
	// MAINT2 with code "REQOPEN" sets maint_req_reopen.
	if(chk_if_able_result == true)
	{
	   traveller_security.maint_req_reopen = new PBString("Y");
	}else{
	   traveller_security.maint_req_reopen = new PBString("N");	
	}
	
	//MAINT REQ DELETE
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT2"),new PBString("REQDEL"), security_group);
	// MAINT2 with "REQDEL" sets maint_req_del.
	if(chk_if_able_result == true)
	{
	   traveller_security.maint_req_del = new PBString("Y");
	}else{
	   traveller_security.maint_req_del = new PBString("N");	
	}
	
	//MAINT ACTION REOPEN
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT2"),new PBString("ACTOPEN"), security_group);
	// MAINT2 with code "ACTOPEN" sets maint_act_reopen.
	if(chk_if_able_result == true)
	{
	   traveller_security.maint_act_reopen = new PBString("Y");
	}else{
	   traveller_security.maint_act_reopen = new PBString("N");	
	}
	
	//MAINT ACT DELETE
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT2"),new PBString("ACTDEL"), security_group);
	// MAINT2 with "ACTDEL" sets maint_act_del.
	if(chk_if_able_result == true)
	{
	   traveller_security.maint_act_del = new PBString("Y");
	}else{
	   traveller_security.maint_act_del = new PBString("N");	
	}
	
	//MAINT NAME MATCH
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT2"),new PBString("NMATCH"), security_group);
	// MAINT2 with "NMATCH" sets maint_name_match.
	if(chk_if_able_result == true)
	{
	   traveller_security.maint_name_match = new PBString("Y");
	}else{
	   traveller_security.maint_name_match = new PBString("N");	
	}
	
	//VIEW AUDIT RECORD
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT3"),new PBString("AUDIT"), security_group);
	// The MAINT3 category starts here; code "AUDIT" sets view_audit.
	if(chk_if_able_result == true)
	{
	   traveller_security.view_audit = new PBString("Y");
	}else{
	   traveller_security.view_audit = new PBString("N");	
	}
	
	
	//MAINTAIN ATTACHMENTS
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT3"),new PBString("MATT"), security_group);
	// MAINT3 with "MATT" sets maint_attachment, distinct from view_attachment set under MAINT.
	if(chk_if_able_result == true)
	{
	   traveller_security.maint_attachment = new PBString("Y");
	}else{
	   traveller_security.maint_attachment = new PBString("N");	
	}
	
	//MAINT COMMENT
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT3"),new PBString("MCOMM"), security_group);
	// MAINT3 with "MCOMM" sets maint_comment, distinct from view_comment set under MAINT.
	if(chk_if_able_result == true)
	{
	   traveller_security.maint_comment = new PBString("Y");
	}else{
	   traveller_security.maint_comment = new PBString("N");	
	}
	
	//DELETE ATTACHMENT
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT3"),new PBString("DATT"), security_group);
	// MAINT3 with "DATT" sets delete_attachment.
	if(chk_if_able_result == true)
	{
	   traveller_security.delete_attachment = new PBString("Y");
	}else{
	   traveller_security.delete_attachment = new PBString("N");	
	}
	
	//DELETE COMMENT
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT3"),new PBString("DCOMM"), security_group);
	// MAINT3 with "DCOMM" sets delete_comment.
	if(chk_if_able_result == true)
	{
	   traveller_security.delete_comment = new PBString("Y");
	}else{
	   traveller_security.delete_comment = new PBString("N");	
	}
	
	//MODIFY UDF
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT3"),new PBString("MUDF"), security_group);
	// MAINT3 with "MUDF" sets mod_udf.
	if(chk_if_able_result == true)
	{
	   traveller_security.mod_udf = new PBString("Y");
	}else{
	   traveller_security.mod_udf = new PBString("N");	
	}
	
	//SHOW REFERENCE No FIELD
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT3"),new PBString("REFNO"), security_group);
	// MAINT3 with "REFNO" sets show_reference_no.
	if(chk_if_able_result == true)
	{
	   traveller_security.show_reference_no = new PBString("Y");
	}else{
	   traveller_security.show_reference_no = new PBString("N");	
	}
	
	//SHOW PREVIOUS REQ ACTION
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT2"),new PBString("REQACT"), security_group);
	// This check sits among the MAINT3 checks but uses category MAINT2, with code "REQACT", to set
	// view_request_show_actions.
	if(chk_if_able_result == true)
	{
	   traveller_security.view_request_show_actions = new PBString("Y");
	}else{
	   traveller_security.view_request_show_actions = new PBString("N");	
	}
	
	
	//VIEW NOTIFICATIONS
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT4"),new PBString("NOTIFICATION"), security_group);
	// The MAINT4 category starts here; code "NOTIFICATION" sets view_notifications.
	if(chk_if_able_result == true)
	{
	   traveller_security.view_notifications = new PBString("Y");
	}else{
	   traveller_security.view_notifications = new PBString("N");	
	}
	
	//VIEW DOCUMENT LINKS
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT4"),new PBString("DOCUMENTS"), security_group);
	// MAINT4 with "DOCUMENTS" sets view_documents.
	if(chk_if_able_result == true)
	{
	   traveller_security.view_documents = new PBString("Y");
	}else{
	   traveller_security.view_documents = new PBString("N");	
	}
	
	//HIDE CUSTOMER DETAILS
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT4"),new PBString("CUSTDETS"), security_group);
	// Unlike most flags, "Y" here means the hide_customer_details field is set, so a granted check
	// restricts what is shown rather than allowing an action.
	if(chk_if_able_result == true)
	{
	   traveller_security.hide_customer_details = new PBString("Y");
	}else{
	   traveller_security.hide_customer_details = new PBString("N");	
	}
	
	//PREFERNCE CENTRE
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT4"),new PBString("PREFCENTRE"), security_group);
	// MAINT4 with code "PREFCENTRE" sets my_pref_centre.
	if(chk_if_able_result == true)
	{
	   traveller_security.my_pref_centre = new PBString("Y");
	}else{
	   traveller_security.my_pref_centre = new PBString("N");	
	}
	
	//PREF HOW RECEIVED
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT4"),new PBString("PREFHOW"), security_group);
	// MAINT4 with "PREFHOW" sets my_pref_how_received.
	if(chk_if_able_result == true)
	{
	   traveller_security.my_pref_how_received = new PBString("Y");
	}else{
	   traveller_security.my_pref_how_received = new PBString("N");	
	}
	
	//PREFERNCE AVAIL
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT4"),new PBString("PREFAVAIL"), security_group);
	// MAINT4 with code "PREFAVAIL" sets my_pref_availability.
	if(chk_if_able_result == true)
	{
	   traveller_security.my_pref_availability = new PBString("Y");
	}else{
	   traveller_security.my_pref_availability = new PBString("N");	
	}
	
	//SHOW ALERT/COUNT ONLY
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT4"),new PBString("SHOWCOUNT"), security_group);
	// MAINT4 with "SHOWCOUNT" sets show_count_only.
	if(chk_if_able_result == true)
	{
	   traveller_security.show_count_only = new PBString("Y");
	}else{
	   traveller_security.show_count_only = new PBString("N");	
	}
	
	//SHOW REQ TYPE WSs
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT4"),new PBString("SHOWREQTYPE"), security_group);
	// MAINT4 with "SHOWREQTYPE" sets show_request_type, the last MAINT4 check.
	if(chk_if_able_result == true)
	{
	   traveller_security.show_request_type = new PBString("Y");
	}else{
	   traveller_security.show_request_type = new PBString("N");	
	}
		
	//SHOW ADD ATTACHMENT
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT5"),new PBString("ADDATTACH"), security_group);
	// The MAINT5 category starts here; code "ADDATTACH" sets add_attach.
	if(chk_if_able_result == true)
	{
	   traveller_security.add_attach = new PBString("Y");
	}else{
	   traveller_security.add_attach = new PBString("N");	
	}
	
	//SHOW ADD COMMENT
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT5"),new PBString("ADDCOMMENT"), security_group);
	// MAINT5 with "ADDCOMMENT" sets add_comment.
	if(chk_if_able_result == true)
	{
	   traveller_security.add_comment = new PBString("Y");
	}else{
	   traveller_security.add_comment = new PBString("N");	
	}
	
	//SHOW ADD NOTIFY
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT5"),new PBString("ADDNOTIFY"), security_group);
	// MAINT5 with "ADDNOTIFY" sets add_notification.
	if(chk_if_able_result == true)
	{
	   traveller_security.add_notification = new PBString("Y");
	}else{
	   traveller_security.add_notification = new PBString("N");	
	}
	//ASSIGNED PERSON - MODIFY NAME
	
	chk_if_able_result = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT5"),new PBString("MODNAME"), security_group);
	// MAINT5 with "MODNAME" sets modify_name, the final check; a new permission would be added
	// after this block using the same call-and-branch pattern.
	if(chk_if_able_result == true)
	{
	   traveller_security.modify_name = new PBString("Y");
	}else{
	   traveller_security.modify_name = new PBString("N");	
	}
	
	
}	

		// Both branches end here. On success, ws_status and ws_message are not assigned, so they
		// keep the values the instance was created with.
		return traveller_security;

    }
}
