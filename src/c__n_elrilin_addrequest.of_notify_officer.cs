/*
 * Tells an officer that a request's service was recategorised: it emails them, then writes a log
 * notification entry for the same request, both carrying the sender and comment text.
 */
using Sybase.PowerBuilder;

public partial class c__n_elrilin_addrequest : PBNonVisualObject
{
[PBFunction("of_notify_officer", ( PBModifier.DefaultAttr | PBModifier.Public ), PBFunctionType.Function)]
public virtual void of_notify_officer(PBLong a_request_id, PBLong action_id, PBString to_officer, PBString from_officer,
			PBString comment_text, PBString a_type)
{
	PBLong lActionId;
	PBString ls_officer_name;
	PBString ls_log_txt;
	PBString ls_officer_type;
	c__st_rs_code_ret lst_codes = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
	c__st_rs_notify_ret lstr_notify_hdr = (c__st_rs_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_notify_ret));
	c__st_rs_req_mail lstr_mail_Info = (c__st_rs_req_mail)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_mail));

	// Only a_type "action" keeps the action id and gives officer type "A"; any other value gives
	// id 0 and type "R".
	if (a_type == "action")
		{lActionId = action_id; 
		 ls_officer_type  = "A";}
	else
		{ lActionId = 0;
		  ls_officer_type = "R" ;}

	lstr_mail_Info.s_officer_id = to_officer;
	lstr_mail_Info.s_req_id = a_request_id;
	lstr_mail_Info.s_act_id = lActionId;
	// The body is built from the raw action_id, not lActionId, plus the instance field
	// istr_email_type.
	lstr_mail_Info.s_message = c__f_rs_build_email_body.f_rs_build_email_body(a_request_id,action_id,"Service Recategorised",comment_text ,istr_email_type);
	lstr_mail_Info.s_reason = "Service Recategorised";
	lstr_mail_Info.s_sender_code = from_officer;
	c__f_rs_send_mail.f_rs_send_mail(lstr_mail_Info);
	
	lstr_notify_hdr.s_request_id = a_request_id;
	// The log entry also keeps action_id, even when lActionId is 0.
	lstr_notify_hdr.s_action_id = action_id;
	lstr_notify_hdr.s_officer_code =  to_officer;
	lstr_notify_hdr.s_officer_type =  ls_officer_type;
	lstr_notify_hdr.s_log_type = "L";

	lst_codes.s_code_no = 6;
	lst_codes.s_key1 = from_officer;
	// The sender's display name is looked up in code table 6, keyed by from_officer.
	ls_officer_name = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_codes);
	
	// A CRLF line break separates the name line from the comment.
	ls_log_txt = "Request Service Recategorised by " + ls_officer_name +" \r\n " + comment_text;

	lstr_notify_hdr.s_comments = ls_log_txt ;
	lstr_notify_hdr.s_auto_ind = "N";
	lstr_notify_hdr.s_class = "R";
	lstr_notify_hdr.s_sender_code = from_officer;

	c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>(ref lstr_notify_hdr);
}

}
