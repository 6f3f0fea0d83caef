/*
 * Checks a caller's credentials and then calls f_rs_gen_notify once for each email address and
 * once for each mobile number in the notify input, returning one status string. After
 * f_check_login validates the caller, two SELECTs on the application's sqlca fetch the caller's
 * mail id and responsible code and the request's service, request and function codes. Every
 * recipient fills the same lst_notify_ret structure, which is passed to f_rs_gen_notify and
 * replaced by a clone of what comes back. The sent flag and message from that result are appended
 * to the returned text. All emails are processed before any SMS.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroupAttribute("ws_elrilin_request",PBGroupType.Service,@"c:\devt\elrilin\belnenor\elrilin_request_ws.pbl",null)]
public partial class c__ws_elrilin_request : Sybase.PowerBuilder.PBNonVisualObject
{
	[PBFunctionAttribute("ws_send_manual_notification",PBModifier.Public,PBFunctionType.WebMethod)]
	public virtual PBString ws_send_manual_notification (PBString user_id, PBString password, c__notify_input notify_input)
	{
		PBLong request_id;
		PBLong action_id;
		PBLong email_index;
		PBLong sms_index;
		// name_id, mail_id, event_officer and the three req_ codes start at PowerBuilder default
		// values. The four strings also seed the output arrays of the two SELECTs.
		PBLong name_id = PBLong.DefaultValue;
		PBString email_to;
		PBString sms_mobile_no;
		PBString email_from;
		PBString email_from_type;
		PBString email_to_name;
		PBString email_to_name_code;
		PBString email_to_type;
		PBString email_subject;
		PBString email_body;
		PBString email_result;
		PBString email_attach;
		PBString sms_name;
		PBString sms_name_code;
		PBString sms_name_type;
		PBString sms_result;
		PBString sms_sent_msg;
		PBString sms_message;
		PBString link_to;
		PBString mail_id = PBString.DefaultValue;
		PBString req_service = PBString.DefaultValue;
		PBString req_request = PBString.DefaultValue;
		PBString req_function = PBString.DefaultValue;
		PBString event_officer = PBString.DefaultValue;
		PBBoolean email_ok;
		PBBoolean sms_ok;
		PBBoolean login_ok;
		PBTransaction lo_trans;
		c__login_result lst_login_result;
		c__st_rs_gen_notify_ret lst_notify_ret;
		IPBValue[] lo_user_values;
		IPBValue[] lo_request_values;

		lst_login_result = (c__login_result)this.CreateInstance(typeof(c__login_result));
		lst_notify_ret = (c__st_rs_gen_notify_ret)this.CreateInstance(typeof(c__st_rs_gen_notify_ret));

		// Only the validated flag and ws_message are read from the cloned login result.
		lst_login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,password));
		login_ok = lst_login_result.validated;

		// Each recipient appends a space and a status to this text. For example, two sent emails
		// and one failed SMS give the base text, the two email messages and then "SMS not sent".
		sms_result = new PBString("Notification Sent");
		// A failed login replaces the result with the login message and skips every lookup and
		// send.
		if (login_ok == new PBBoolean(false)) {
			sms_result = lst_login_result.ws_message;
		} else {
			lo_trans = (PBTransaction)base.CreateInstance(typeof(Sybase.PowerBuilder.PBTransaction));
			lo_trans.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			lo_trans.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
			lo_trans.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
			lo_trans.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("TravellerEmailLink"), new PBString("N"));
			c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("TravellerURL"), new PBString("http://traveller.example/"));

			// look up the mail id and responsible code of the calling user
			lo_user_values = new IPBValue[] {mail_id, event_officer };
			// user_id is matched case-insensitively, with upper() applied on both sides. The
			// selected columns fill lo_user_values in column order, so index 0 is mail_id and
			// index 1 is event_officer.
			Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement (new string[]{"select mail_id,responsible_code     from sr_responsible    where upper (user_id)= upper (",")"},new IPBValue[] {user_id }),new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false)}), new IPBValue[] {user_id }, lo_user_values,new PBDataType[] {PBDataType.String,PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			mail_id = (PBString)lo_user_values[0];
			event_officer = (PBString)lo_user_values[1];
			email_from_type = notify_input.email_from_type;
			// A PERSONAL sender type, compared in upper case, sends from the caller's own mail id
			// and falls back to a fixed display name when that id is null or empty. Other types
			// take email_from from the input unchanged.
			if (PBSystemFunctions.Upper(email_from_type) == new PBString("PERSONAL"))
			{
				email_from = mail_id;
				if (PBSystemFunctions.IsNull(email_from) || email_from == new PBString("")) 
				{
					email_from = new PBString("CRM - Traveller");
				}
			}
			else
			{
				email_from = notify_input.email_from;
			}
			request_id = notify_input.request_id;
			action_id = notify_input.action_id;
			email_subject = notify_input.email_subject;
			email_body = notify_input.email_body;
			email_attach = notify_input.email_attach;
			sms_message = notify_input.sms_message;
			link_to = notify_input.link_to;


			// Null attachment, body and link values become empty strings before they are copied
			// into the notify structure.
			if (PBSystemFunctions.IsNull(email_attach)) 
			{
				email_attach = new PBString("");
			}
	
			if (PBSystemFunctions.IsNull(email_body)) 
			{
				email_body = new PBString("");
			}

			if (PBSystemFunctions.IsNull(link_to)) 
			{
				link_to = new PBString("");
			}
			// look up the service, request and function codes of the request
			lo_request_values = new IPBValue[] {req_service, req_request, req_function };
			// request_id is the only bound input. The three columns land in lo_request_values in
			// select order.
			Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement (new string[]{"select service_code,request_code,function_code     from sr_requests    where request_id = "," "},new IPBValue[] {request_id }),new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}), new IPBValue[] {request_id }, lo_request_values,new PBDataType[] {PBDataType.String,PBDataType.String,PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			req_service = (PBString)lo_request_values[0];
			req_request = (PBString)lo_request_values[1];
			req_function = (PBString)lo_request_values[2];

			// loop through the email array and process each to
			if (PBSystemFunctions.UpperBound(notify_input.email_to) > new PBInt(0)) {
				for (email_index = 1; email_index <= PBSystemFunctions.UpperBound(notify_input.email_to); email_index = email_index + 1) {
					 {
						email_to = notify_input.email_to[email_index];
						email_to_name = notify_input.email_name[email_index];
						email_to_name_code = notify_input.email_name_code[email_index];
						email_to_type = notify_input.email_name_type[email_index];
						// name_id is reset on each pass so that the previous recipient's id does
						// not carry over. Type D means the name code holds a numeric id: Long
						// turns "1234" into name_id 1234, and the code is then cleared. A null or
						// empty type becomes O, and other types pass through as they are.
						name_id = PBLong.DefaultValue;
						if (email_to_type == new PBString("D")) {
							name_id = PBSystemFunctions.Long(email_to_name_code);
							email_to_name_code = new PBString("");
						} else if (PBSystemFunctions.IsNull(email_to_type) || email_to_type == new PBString("")) {
							email_to_type = new PBString("O");
						}
						//  issue an instruction to the server to send email
						lst_notify_ret.s_req_id = request_id;
						lst_notify_ret.s_act_id = action_id;
						lst_notify_ret.s_name_id = name_id;
						// Set the notification event and mode
						lst_notify_ret.s_event = new PBString("A");
						lst_notify_ret.s_mode = new PBString("E");
						// assemble message using the event type information
						lst_notify_ret.s_email_addr = email_to;
						lst_notify_ret.s_subject = email_subject;
						lst_notify_ret.s_msg = email_body;
						lst_notify_ret.s_officer_code = email_to_name_code;
						lst_notify_ret.s_officer = email_from;
						lst_notify_ret.s_officer_type = email_to_type;
						lst_notify_ret.s_service = req_service;
						lst_notify_ret.s_request = req_request;
						lst_notify_ret.s_function = req_function;
						lst_notify_ret.s_event_officer = event_officer;
						lst_notify_ret.s_email_attach[lst_notify_ret.s_email_attach.Extend(1)] = email_attach;
						lst_notify_ret.s_elrilin_link = link_to;
						// The structure returned by f_rs_gen_notify is cloned back into
						// lst_notify_ret, so the next recipient starts from the values it
						// returned. s_email_sent chooses between its s_email_msg and the fixed
						// failure text.
						lst_notify_ret = (c__st_rs_gen_notify_ret)PBSystemFunctions.PBClone(c__f_rs_gen_notify.f_rs_gen_notify(lst_notify_ret));
						email_ok = lst_notify_ret.s_email_sent;
						email_result = lst_notify_ret.s_email_msg;
						if (email_ok == new PBBoolean(true)) {
							sms_result += new PBString(" ") + email_result;
						} else {
							sms_result += new PBString(" ") + new PBString("EMAIL not sent");
						}
					}
				}
			}
			// loop through the sms array and process each to
			if (PBSystemFunctions.UpperBound(notify_input.sms_mobile_no) > new PBInt(0)) {
				for (sms_index = 1; sms_index <= PBSystemFunctions.UpperBound(notify_input.sms_mobile_no); sms_index = sms_index + 1) {
					 {
						sms_mobile_no = notify_input.sms_mobile_no[sms_index];
						sms_name = notify_input.sms_name[sms_index];
						sms_name_code = notify_input.sms_name_code[sms_index];
						sms_name_type = notify_input.sms_name_type[sms_index];
						name_id = PBLong.DefaultValue;
						if (sms_name_type == new PBString("D")) {
							name_id = PBSystemFunctions.Long(sms_name_code);
							sms_name_code = new PBString("");
						}
						//  issue an instruction to the server to send sms
						lst_notify_ret.s_req_id = request_id;
						lst_notify_ret.s_act_id = action_id;
						lst_notify_ret.s_name_id = name_id;
						// Set the notification event and mode
						lst_notify_ret.s_event = new PBString("X");
						lst_notify_ret.s_mode = new PBString("S");
						// assemble message using the event type information
						lst_notify_ret.s_msg = sms_message;
						lst_notify_ret.s_officer_code = sms_name_code;
						lst_notify_ret.s_officer_type = sms_name_type;
						lst_notify_ret.s_event_officer = event_officer;
						lst_notify_ret.s_phone_no = sms_mobile_no;
						// s_sms_sent and s_sms_msg from the returned structure decide what is
						// appended for this mobile number.
						lst_notify_ret = (c__st_rs_gen_notify_ret)PBSystemFunctions.PBClone(c__f_rs_gen_notify.f_rs_gen_notify(lst_notify_ret));
						sms_ok = lst_notify_ret.s_sms_sent;
						sms_sent_msg = lst_notify_ret.s_sms_msg;
						if (sms_ok == new PBBoolean(true)) {
							sms_result += new PBString(" ") + sms_sent_msg;
						} else {
							sms_result += new PBString(" ") + new PBString("SMS not sent");
						}
					}
				}
			}
		}

		// The result is either the login failure message or the base text followed by one status
		// per email and then one per SMS.
		return sms_result;
}
}
