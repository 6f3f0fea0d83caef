/*
 * Builds the subject, body text and document value for a notification, and returns the flag that
 * says whether it is sent. It first reads the flags and templates stored in sr_notify_cust for the
 * given service, request and function codes. Only when that row is found does it also read the row
 * keyed by empty codes, which supplies fallback templates. The event and mode then pick one of six
 * branches, each using the specific template when its message is non-empty and otherwise the
 * fallback. The chosen subject and message go through bookmark substitution for the request and
 * are packed into the returned structure.
 */
using System;
using static Sybase.PowerBuilder.PBSystemFunctions;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("f_rs_gen_subject", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__f_rs_gen_subject: PBFunction_Object {
	[PBFunction("f_rs_gen_subject", PBModifier.Unknown, PBFunctionType.Function)]
	public static c__st_rs_code_ret f_rs_gen_subject(PBLong a_req_id, PBLong a_act_id, PBString a_event, PBString a_mode, PBString a_service, PBString a_request, PBString a_function) {
		PBLong ll_req_id=new PBLong();
		PBLong ll_act_id=new PBLong();
		PBLong ll_ret=new PBLong();
		PBString ls_event=new PBString();
		PBString ls_mode=new PBString();
		PBString ls_service=new PBString();
		PBString ls_request=new PBString();
		PBString ls_function=new PBString();
		PBString ls_oi_email_ind=new PBString();
		PBString ls_oi_sms_ind=new PBString();
		PBString ls_oi_email_subject=new PBString();
		PBString ls_oi_email_msg=new PBString();
		PBString ls_oi_email_doc=new PBString();
		PBString ls_oi_sms_msg=new PBString();
		PBString ls_oi_sms_doc=new PBString();
		PBString ls_oc_email_ind=new PBString();
		PBString ls_oc_sms_ind=new PBString();
		PBString ls_oc_email_subject=new PBString();
		PBString ls_oc_email_msg=new PBString();
		PBString ls_oc_email_doc=new PBString();
		PBString ls_oc_sms_msg=new PBString();
		PBString ls_oc_sms_doc=new PBString();
		PBString ls_wf_email_ind=new PBString();
		PBString ls_wf_sms_ind=new PBString();
		PBString ls_wf_email_subject=new PBString();
		PBString ls_wf_email_msg=new PBString();
		PBString ls_wf_email_doc=new PBString();
		PBString ls_wf_sms_msg=new PBString();
		PBString ls_wf_sms_doc=new PBString();
		PBString ls_subject=new PBString();
		PBString ls_msg=new PBString();
		PBString ls_doc=new PBString();
		PBString ls_notify_ind=new PBString();
		PBString ls_def_oi_email_subject=new PBString();
		PBString ls_def_oi_email_msg=new PBString();
		PBString ls_def_oi_email_doc=new PBString();
		PBString ls_def_oi_sms_msg=new PBString();
		PBString ls_def_oc_email_subject=new PBString();
		PBString ls_def_oc_email_msg=new PBString();
		PBString ls_def_oc_email_doc=new PBString();
		PBString ls_def_oc_sms_msg=new PBString();
		PBString ls_def_wf_email_subject=new PBString();
		PBString ls_def_wf_email_msg=new PBString();
		PBString ls_def_wf_email_doc=new PBString();
		PBString ls_def_wf_sms_msg=new PBString();
		PBBoolean lb_subject_cust=new PBBoolean();
		// The result carries the subject in s_key1, the message in s_key2, the document in s_key3
		// and the notify flag in s_key4.
		c__st_rs_code_ret lstr_code_ret = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		c__u_rs_nvo_dwsrv_output lnvo_out=null;
		// Needed only at the end, for of_get_notify_bookmarks on the message and the subject.
		lnvo_out=(c__u_rs_nvo_dwsrv_output)((IPBSession)PBSession.CurrentSession).CreateInstance(typeof(c__u_rs_nvo_dwsrv_output));
		ll_req_id=a_req_id;
		ls_event=a_event;
		ls_mode=a_mode;
		ls_service=a_service;
		ls_request=a_request;
		ls_function=a_function;
		lb_subject_cust=new PBBoolean(false);
		//사용자 Email, SMS 전달 여부 및 기본 제목, 내용 확인
	
			DBStatement statement1 = new DBStatement(new string[] { "select oi_email_ind,oi_sms_ind,oi_email_subject,oi_email_msg,oi_email_doc,oi_sms_msg,oi_sms_doc,   oc_email_ind,oc_sms_ind,oc_email_subject,oc_email_msg,oc_email_doc,oc_sms_msg,oc_sms_doc,   wf_email_ind,wf_sms_ind,wf_email_subject,wf_email_msg,wf_email_doc,wf_sms_msg,wf_sms_doc     from sr_notify_cust    where service_code = ","    and request_code = ","    and function_code = "," " }, new IPBValue[] { ls_service, ls_request, ls_function });
			// There is one output-info entry per selected column, 21 in all. This count must stay
			// in step with the column list, outvars1 and outtypes1.
			DBOutputVarInfo[] outinfo1 = new DBOutputVarInfo[] { new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false)};
			DBStatement query1 = new DBStatement(statement1, outinfo1);
			IPBValue[] vars1 = new IPBValue[] { ls_service, ls_request, ls_function};
			IPBValue[] outvars1 = new IPBValue[] { ls_oi_email_ind, ls_oi_sms_ind, ls_oi_email_subject, ls_oi_email_msg, ls_oi_email_doc, ls_oi_sms_msg, ls_oi_sms_doc, ls_oc_email_ind, ls_oc_sms_ind, ls_oc_email_subject, ls_oc_email_msg, ls_oc_email_doc, ls_oc_sms_msg, ls_oc_sms_doc, ls_wf_email_ind, ls_wf_sms_ind, ls_wf_email_subject, ls_wf_email_msg, ls_wf_email_doc, ls_wf_sms_msg, ls_wf_sms_doc};
			PBDataType[] outtypes1 = new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String};
			// Select fills outvars1 in column order against the application's SQLCA. Each local is
			// then reassigned from its slot: slot 0 is oi_email_ind, slots 7 and 14 start the oc
			// and wf groups, and slot 20 is wf_sms_doc.
			PBSQL.Select(PBSession.CurrentSession.rtthis, query1, vars1, outvars1, outtypes1, c__traveller.GetCurrentApplication().sqlca); ls_oi_email_ind = (PBString)outvars1[0]; ls_oi_sms_ind = (PBString)outvars1[1]; ls_oi_email_subject = (PBString)outvars1[2]; ls_oi_email_msg = (PBString)outvars1[3]; ls_oi_email_doc = (PBString)outvars1[4]; ls_oi_sms_msg = (PBString)outvars1[5]; ls_oi_sms_doc = (PBString)outvars1[6]; ls_oc_email_ind = (PBString)outvars1[7]; ls_oc_sms_ind = (PBString)outvars1[8]; ls_oc_email_subject = (PBString)outvars1[9]; ls_oc_email_msg = (PBString)outvars1[10]; ls_oc_email_doc = (PBString)outvars1[11]; ls_oc_sms_msg = (PBString)outvars1[12]; ls_oc_sms_doc = (PBString)outvars1[13]; ls_wf_email_ind = (PBString)outvars1[14]; ls_wf_sms_ind = (PBString)outvars1[15]; ls_wf_email_subject = (PBString)outvars1[16]; ls_wf_email_msg = (PBString)outvars1[17]; ls_wf_email_doc = (PBString)outvars1[18]; ls_wf_sms_msg = (PBString)outvars1[19]; ls_wf_sms_doc = (PBString)outvars1[20];
			// SQLCode 0 means the coded row was found. On a miss or an error no branch below runs,
			// so only the initial values reach bookmark substitution and the result.
			ll_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if((bool)(ll_ret == 0)) {
			// The codes are cleared only after the first select has used them, so the second
			// select reads the fallback row whose service, request and function codes are all
			// empty strings.
			ls_function=new PBString("");
			ls_request=new PBString("");
			ls_service=new PBString("");
			{

				DBStatement statement2 = new DBStatement(new string[] { "select oi_email_subject,oi_email_msg,oi_email_doc,oi_sms_msg,   oc_email_subject,oc_email_msg,oc_email_doc,oc_sms_msg,   wf_email_subject,wf_email_msg,wf_email_doc,wf_sms_msg     from sr_notify_cust    where service_code = ","    and request_code = ","    and function_code = "," " }, new IPBValue[] { ls_service, ls_request, ls_function});
				DBOutputVarInfo[] outinfo2 = new DBOutputVarInfo[] { new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false)};
				DBStatement query2 = new DBStatement(statement2, outinfo2);
				IPBValue[] vars2 = new IPBValue[] { ls_service, ls_request, ls_function};
				IPBValue[] outvars2 = new IPBValue[] { ls_def_oi_email_subject, ls_def_oi_email_msg, ls_def_oi_email_doc, ls_def_oi_sms_msg, ls_def_oc_email_subject, ls_def_oc_email_msg, ls_def_oc_email_doc, ls_def_oc_sms_msg, ls_def_wf_email_subject, ls_def_wf_email_msg, ls_def_wf_email_doc, ls_def_wf_sms_msg};
				PBDataType[] outtypes2 = new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String};
				// The 12 fallback columns land in the ls_def_ locals. This select's SQLCode is not
				// read, so when no fallback row exists those values stay as initialized.
				PBSQL.Select(PBSession.CurrentSession.rtthis, query2, vars2, outvars2, outtypes2, c__traveller.GetCurrentApplication().sqlca); ls_def_oi_email_subject = (PBString)outvars2[0]; ls_def_oi_email_msg = (PBString)outvars2[1]; ls_def_oi_email_doc = (PBString)outvars2[2]; ls_def_oi_sms_msg = (PBString)outvars2[3]; ls_def_oc_email_subject = (PBString)outvars2[4]; ls_def_oc_email_msg = (PBString)outvars2[5]; ls_def_oc_email_doc = (PBString)outvars2[6]; ls_def_oc_sms_msg = (PBString)outvars2[7]; ls_def_wf_email_subject = (PBString)outvars2[8]; ls_def_wf_email_msg = (PBString)outvars2[9]; ls_def_wf_email_doc = (PBString)outvars2[10]; ls_def_wf_sms_msg = (PBString)outvars2[11];
			}
			lb_subject_cust=new PBBoolean(true);
			//보고서 이벤트
			if((bool)(ls_event == "I" & ls_mode == "E")) {
				ls_notify_ind=ls_oi_email_ind;
				// Only an indicator of exactly "Y" fills the outputs. With oi_email_ind "N", the
				// subject, message and document stay as initialized, and "N" is still returned in
				// s_key4.
				if((bool)(ls_notify_ind == "Y")) {
					//방문보고서 이메일 양식(Template), 제목(기본) - 서비스, 요청, 기능 내용이 없으면
					if((bool)!(IsNull(ls_oi_email_msg) | ls_oi_email_msg == ""))	{
						ls_subject=ls_oi_email_subject;
						ls_msg=ls_oi_email_msg;
						ls_doc=ls_oi_email_doc;
					}
					else {
						ls_subject=ls_def_oi_email_subject;
						ls_msg=ls_def_oi_email_msg;
						ls_doc=ls_def_oi_email_doc;
					}
				}
			}
			// A template counts as present only when its message is neither null nor empty. The &
			// and | operators evaluate both sides here, which is harmless because the comparisons
			// have no side effects.
			if((bool)(ls_event == "I" & ls_mode == "S")) {
				// SMS has no subject, so the subject is cleared before the indicator check; the
				// document is left untouched.
				ls_subject=new PBString("");
				ls_notify_ind=ls_oi_sms_ind;
				if((bool)(ls_notify_ind == "Y")) {
					//방문보고서 SMS 양식(Template) - 서비스, 요청, 기능 내용이 없으면
					if((bool)!(IsNull(ls_oi_sms_msg) | ls_oi_sms_msg == ""))	{
						ls_msg=ls_oi_sms_msg;
					}
					else {
						ls_msg=ls_def_oi_sms_msg;
					}
				}
			}
			//요청보고서 이벤트
			if((bool)(ls_event == "C" & ls_mode == "E")) {
				ls_notify_ind=ls_oc_email_ind;
				// Example: with event "C", mode "E", oc_email_ind "Y" and a null oc_email_msg, the
				// subject, message and document all come from the ls_def_oc_ values. The subject
				// and document follow the message test even if the coded row has its own subject.
				if((bool)(ls_notify_ind == "Y")) {
					//요청보고서 이메일 양식(Template), 제목(기본) - 서비스, 요청, 기능 내용이 없으면
					if((bool)!(IsNull(ls_oc_email_msg) | ls_oc_email_msg == ""))	{
						ls_subject=ls_oc_email_subject;
						ls_msg=ls_oc_email_msg;
						ls_doc=ls_oc_email_doc;
					}
					else {
						ls_subject=ls_def_oc_email_subject;
						ls_msg=ls_def_oc_email_msg;
						ls_doc=ls_def_oc_email_doc;
					}
				}
			}
			if((bool)(ls_event == "C" & ls_mode == "S")) {
				ls_notify_ind=ls_oc_sms_ind;
				// The subject is cleared after the flag is read but before the "Y" test, so it is
				// empty whatever the indicator holds.
				ls_subject=new PBString("");
				if((bool)(ls_notify_ind == "Y")) {
					//요청보고서 SMS 양식(Template) - 서비스, 요청, 기능 내용이 없으면
					if((bool)!(IsNull(ls_oc_sms_msg) | ls_oc_sms_msg == ""))	{
						ls_msg=ls_oc_sms_msg;
					}
					else {
						ls_msg=ls_def_oc_sms_msg;
					}
				}
			}
			//작업지시서 이벤트
			if((bool)(ls_event == "W" & ls_mode == "E")) {
				// Work-order events do not consult wf_email_ind or wf_sms_ind. The flag is set to
				// "Y", so a specific or fallback template is always chosen for W.
				ls_notify_ind=new PBString("Y");
				if((bool)!(IsNull(ls_wf_email_msg) | ls_wf_email_msg == ""))	{
					ls_subject=ls_wf_email_subject;
					ls_msg=ls_wf_email_msg;
					ls_doc=ls_wf_email_doc;
				}
				else {
					ls_subject=ls_def_wf_email_subject;
					ls_msg=ls_def_wf_email_msg;
					ls_doc=ls_def_wf_email_doc;
				}
			}
			if((bool)(ls_event == "W" & ls_mode == "S")) {
				ls_notify_ind=new PBString("Y");
				if((bool)!(IsNull(ls_wf_sms_msg) | ls_wf_sms_msg == ""))	{
					ls_msg=ls_wf_sms_msg;
				}
				else {
					ls_msg=ls_def_wf_sms_msg;
				}
			}
		}
		//제목, 내용 항목 bookmark 치환
		ls_msg=lnvo_out.of_get_notify_bookmarks(ll_req_id, new PBLong(0), ls_msg);
		ls_subject=lnvo_out.of_get_notify_bookmarks(ll_req_id, new PBLong(0), ls_subject);
		//결과값 return
		lstr_code_ret.s_key1=ls_subject;
		lstr_code_ret.s_key2=ls_msg;
		// The document value is passed through without bookmark substitution and is only set by
		// the email branches.
		lstr_code_ret.s_key3=ls_doc;
		// The flag holds the indicator read from the coded row, or "Y" for work orders. It keeps
		// its initial value when the row was missing or the event and mode matched no branch.
		lstr_code_ret.s_key4=ls_notify_ind;
		return(lstr_code_ret);
	}
	public c__f_rs_gen_subject() {}
}
