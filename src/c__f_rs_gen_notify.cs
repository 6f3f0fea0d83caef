/*
 * Queues SMS and email notifications for a service request as rows in sr_notify_engine and returns
 * a copy of the caller's parameter structure with the sent flags and status messages filled in. It
 * reads the request's service, request and function codes and its notify indicator, and does
 * nothing more when that indicator is "N". Otherwise it builds parallel lists of recipients and
 * name ids, either from the caller's single phone number or email address or from generated lists.
 * It then picks each channel's text, either the caller's own or generated by f_rs_gen_subject, and
 * picks a sender address. The ini channel preference can switch a channel off. Finally each
 * recipient gets its own insert, which is committed and followed by a timer entry, or rolled back.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("f_rs_gen_notify",PBGroupType.FUNCTION,"c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl",null)]
public class c__f_rs_gen_notify : PBFunction_Object
{
	[PBFunctionAttribute("f_rs_gen_notify",PBModifier.Default,PBFunctionType.Event)]
	public static c__st_rs_gen_notify_ret f_rs_gen_notify(c__st_rs_gen_notify_ret a_params)
	{

		PBLong ll_req_id = new PBLong((int) 0);
		PBLong ll_act_id = new PBLong((int) 0);
		PBLong ll_name_id = new PBLong((int) 0);
		PBLong ll_index = PBLong.DefaultValue;
		PBLong ll_upper = PBLong.DefaultValue;
		PBUnboundedLongArray a_name_id = new PBUnboundedLongArray();
		PBUnboundedLongArray a_name_id2 = new PBUnboundedLongArray();
		PBLong ll_sms_name_id = PBLong.DefaultValue;
		PBLong ll_na_id = PBLong.DefaultValue;
		PBString ls_key_4 = PBString.DefaultValue;
		PBString ls_event = PBString.DefaultValue;
		PBString ls_mode = PBString.DefaultValue;
		PBString ls_email_addr = PBString.DefaultValue;
		PBString ls_phone_no = PBString.DefaultValue;
		PBString ls_email_subj = PBString.DefaultValue;
		PBString ls_email_msg = PBString.DefaultValue;
		PBString ls_officer_code = PBString.DefaultValue;
		PBUnboundedStringArray a_oth_no = new PBUnboundedStringArray();
		PBUnboundedStringArray a_oth_no2 = new PBUnboundedStringArray();
		PBString ls_sms_msg = PBString.DefaultValue;
		PBString ls_sms_key_3 = PBString.DefaultValue;
		PBString ls_key_1 = PBString.DefaultValue;
		PBString ls_key_2 = PBString.DefaultValue;
		PBString ls_key_3 = PBString.DefaultValue;
		PBString ls_officer = PBString.DefaultValue;
		PBString ls_elrilin_link = PBString.DefaultValue;
		PBUnboundedStringArray a_email_attach = new PBUnboundedStringArray();
		PBString ls_mail_id = PBString.DefaultValue;
		PBString ls_email_etype = PBString.DefaultValue;
		PBString ls_email_officer = PBString.DefaultValue;
		PBString ls_officer_type = PBString.DefaultValue;
		PBString ls_service = PBString.DefaultValue;
		PBString ls_request = PBString.DefaultValue;
		PBString ls_function = PBString.DefaultValue;
		PBString ls_oride_ind = PBString.DefaultValue;
		PBString ls_send_email = PBString.DefaultValue;
		PBString ls_responsible_code = PBString.DefaultValue;
		PBString ls_email = PBString.DefaultValue;
		PBString ls_sms = PBString.DefaultValue;
		PBString ls_etype = PBString.DefaultValue;
		PBString ls_send_sms = PBString.DefaultValue;
		PBString ls_from_email_address = PBString.DefaultValue;
		PBString ls_sms_to = PBString.DefaultValue;
		PBString ls_email_to = PBString.DefaultValue;
		PBBoolean lb_sms_notify = PBBoolean.DefaultValue;
		PBBoolean lb_email_notify = PBBoolean.DefaultValue;
		PBBoolean lb_from_me = PBBoolean.DefaultValue;
		PBBoolean lb_notify = PBBoolean.DefaultValue;
		PBDateTime ldt_date_from = PBDateTime.DefaultValue;
		PBDateTime ldt_time_from = PBDateTime.DefaultValue;
		IPBValue[] la_into;
		c__st_rs_code_ret lst_code;
		c__st_rs_gen_notify_ret lst_params;
		c__u_rs_nvo_dwsrv_output lu_output;

		lu_output = (c__u_rs_nvo_dwsrv_output) ((IPBSession) PBSession.CurrentSession).CreateInstance(typeof(c__u_rs_nvo_dwsrv_output));

		// The function works on this clone and returns it, so the caller's argument is read but
		// its s_sms_sent and s_email_sent fields are set only on the returned copy.
		lst_params = (c__st_rs_gen_notify_ret) PBSystemFunctions.PBClone(a_params);

		ll_req_id = lst_params.s_req_id;
		ll_act_id = lst_params.s_act_id;
		ll_name_id = lst_params.s_name_id;
		ls_event = lst_params.s_event;
		ls_mode = lst_params.s_mode;
		ls_email_addr = lst_params.s_email_addr;
		ls_phone_no = lst_params.s_phone_no;
		ls_email_subj = lst_params.s_subject;
		ls_email_msg = lst_params.s_msg;
		ls_officer_code = lst_params.s_officer_code;
		ls_officer = lst_params.s_officer;
		ls_elrilin_link = lst_params.s_elrilin_link;
		a_email_attach.AssignFrom(lst_params.s_email_attach);
		lb_from_me = lst_params.s_from_me;
		ls_service = lst_params.s_service;
		ls_request = lst_params.s_request;
		ls_function = lst_params.s_function;
		ls_officer_type = lst_params.s_officer_type;
		ls_email_officer = lst_params.s_event_officer;
		ls_sms = lst_params.s_sms;
		ls_email = lst_params.s_email;
		// NotifyCustomerPreference defaults to "both", and further down it is compared
		// case-insensitively with "SMS" and "EMAIL".
		ls_send_email = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("NotifyCustomerPreference"), new PBString("both"));
		c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("NotifyCustomerAttachSaveLocation"), new PBString(""));
		//comment: Get the parameter that stops or starts the event

		la_into = new IPBValue[] { ls_service, ls_request, ls_function, ls_send_sms };
		// The selected codes overwrite the service, request and function values copied from the
		// parameters, so the request row wins over what the caller passed.
		PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[] { "select service_code,request_code,function_code,notify_cust_ind     from sr_requests    where request_id = "," "},new IPBValue[] {ll_req_id}),new DBOutputVarInfo[] { new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}),new IPBValue[] {ll_req_id},la_into,new PBDataType[] { PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String},c__traveller.GetCurrentApplication().sqlca);
		ls_service = (PBString) la_into[0];
		ls_request = (PBString) la_into[1];
		ls_function = (PBString) la_into[2];
		ls_send_sms = (PBString) la_into[3];

		// A notify_cust_ind of "N" skips all the work below, and the clone is returned exactly as
		// the caller sent it.
		if (!(bool)(ls_send_sms == new PBString("N")))
		{
			// A null function code becomes "" before the comparison below, because a comparison
			// against null would not give a plain true.
			if ((bool)PBSystemFunctions.IsNull((PBAny) ls_function))
			{
				ls_function = new PBString("");
			}
			if ((bool)(ls_function != new PBString("")))
			{
				la_into = new IPBValue[] { ls_oride_ind };
				PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[] { "select oride_ind     from sr_request_fncts    where service_code = ","    and request_code = ","    and function_code = "," "},new IPBValue[] {ls_service,ls_request,ls_function}),new DBOutputVarInfo[] { new DBOutputVarInfo(false)}),new IPBValue[] {ls_service,ls_request,ls_function},la_into,new PBDataType[] { PBDataType.String},c__traveller.GetCurrentApplication().sqlca);
				ls_oride_ind = (PBString) la_into[0];
				// An override indicator of "N" clears the function code, so the generated subjects
				// below are asked for with an empty function code.
				if ((bool)(ls_oride_ind == new PBString("N")))
				{
					ls_function = new PBString("");
				}
			}
			if ((bool)(ls_phone_no == new PBString("")))
			{
				// The generated result holds numbers in s_array and matching name ids in s_narray,
				// and the SMS loop reads both lists at the same index.
				lst_code = (c__st_rs_code_ret) PBSystemFunctions.PBClone(c__f_rs_gen_phone_nos.f_rs_gen_phone_nos(ll_req_id ,ll_name_id));
				a_oth_no.AssignFrom( lst_code.s_array);
				a_name_id.AssignFrom( lst_code.s_narray);
				// The officer type defaults to "D" only when the recipients were generated. It is
				// written to both the local variable and the returned structure, and the local
				// value goes into each inserted row.
				if ((bool)(ls_officer_type == new PBString("")))
				{
					ls_officer_type = new PBString("D");
					lst_params.s_officer_type = new PBString("D");
				}
			}
			else
			{
				((PBArray) a_oth_no)[a_oth_no.Extend(1)] = ls_phone_no;
				((PBArray) a_name_id)[a_name_id.Extend(1)] = ll_name_id;
			}
			// This is the same choice as for phone numbers: a caller-supplied address becomes a
			// one-entry list paired with ll_name_id, and an empty one falls back to generated
			// addresses.
			if ((bool)(ls_email_addr == new PBString("")))
			{
				lst_code = (c__st_rs_code_ret) PBSystemFunctions.PBClone(c__f_rs_gen_eaddrs.f_rs_gen_eaddrs(ll_req_id, ll_name_id));
				a_oth_no2.AssignFrom( lst_code.s_array);
				a_name_id2.AssignFrom( lst_code.s_narray);
				if ((bool)(ls_officer_type == new PBString("")))
				{
					ls_officer_type = new PBString("D");
					lst_params.s_officer_type = new PBString("D");
				}
			}
			else
			{
				((PBArray) a_oth_no2)[a_oth_no2.Extend(1)] = ls_email_addr;
				((PBArray) a_name_id2)[a_name_id2.Extend(1)] = ll_name_id;
			}
			lb_notify = new PBBoolean(true);
			lb_sms_notify = new PBBoolean(false);
			// When the caller gave no subject and no message, the SMS text is generated. When a
			// message was given, it is used as the SMS text only for mode "S" or "B". For example,
			// subject "", message "Call us", mode "E" leaves SMS off.
			if ((bool)(ls_email_subj == new PBString("") & (PBSystemFunctions.IsNull((PBAny) ls_email_msg) | ls_email_msg == new PBString(""))))
			{
				// For a "W" event, an s_sms of "N" keeps the generated SMS from being requested at
				// all.
				if ((bool)(ls_event == new PBString("W")) && (bool)(ls_sms == new PBString("N")))
				{
					lb_notify = new PBBoolean(false);
				}
				if ((bool)(lb_notify == new PBBoolean(true)))
				{
					lst_code = (c__st_rs_code_ret) PBSystemFunctions.PBClone(c__f_rs_gen_subject.f_rs_gen_subject(ll_req_id, ll_act_id, ls_event, new PBString("S"), ls_service, ls_request, ls_function));
					ls_sms_msg = lst_code.s_key2;
					ls_sms_key_3 = lst_code.s_key3;
					ls_key_4 = lst_code.s_key4;
					// The generated result's s_key4 must be "Y" for the SMS to be sent, and s_key3
					// is kept only for the empty-text check before the SMS loop.
					if ((bool)(ls_key_4 == new PBString("Y")))
					{
						lb_sms_notify = new PBBoolean(true);
					}
				}
			}
			else if ((bool)(ls_mode == new PBString("S") | ls_mode == new PBString("B")))
			{
				ls_sms_msg = ls_email_msg;
				lb_sms_notify = new PBBoolean(true);
			}
			lb_notify = new PBBoolean(true);
			lb_email_notify = new PBBoolean(false);
			// Email follows the same rules as SMS, using kind "E" and mode "E" or "B". Here s_key1
			// is the subject template, s_key2 the body and s_key3 the attachment.
			if ((bool)(ls_email_subj == new PBString("") & (PBSystemFunctions.IsNull((PBAny) ls_email_msg) | ls_email_msg == new PBString(""))))
			{
				if ((bool)(ls_event == new PBString("W")) && (bool)(ls_email == new PBString("N")))
				{
					lb_notify = new PBBoolean(false);
				}
				if ((bool)(lb_notify == new PBBoolean(true)))
				{
					lst_code = (c__st_rs_code_ret) PBSystemFunctions.PBClone(c__f_rs_gen_subject.f_rs_gen_subject(ll_req_id, ll_act_id, ls_event, new PBString("E"), ls_service, ls_request, ls_function));
					ls_key_1 = lst_code.s_key1;
					ls_key_2 = lst_code.s_key2;
					ls_key_3 = lst_code.s_key3;
					ls_key_4 = lst_code.s_key4;
					if ((bool)(ls_key_4 == new PBString("Y")))
					{
						lb_email_notify = new PBBoolean(true);
					}
				}
			}
			else if ((bool)(ls_mode == new PBString("E") | ls_mode == new PBString("B")))
			{
				ls_key_1 = ls_email_subj;
				ls_key_2 = ls_email_msg;
				lb_email_notify = new PBBoolean(true);
			}
			// A sender is looked up only when the caller gave no officer and s_from_me is false.
			// The ini NotifyCustomerFromEmail value is used first, and when it is empty the
			// mail_id of the responsible code from sr_parameters is used.
			if ((bool)(ls_officer == new PBString("") & lb_from_me == new PBBoolean(false)))
			{
				ls_from_email_address = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("NotifyCustomerFromEmail"), new PBString(""));
				if ((bool)(ls_from_email_address == new PBString("")))
				{
					lb_from_me = new PBBoolean(true);
					la_into = new IPBValue[] { ls_responsible_code };
					PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[] { "select responsible_code     from sr_parameters "},(IPBValue[]) null),new DBOutputVarInfo[] { new DBOutputVarInfo(false)}),(IPBValue[]) null,la_into,new PBDataType[] { PBDataType.String},c__traveller.GetCurrentApplication().sqlca);
					ls_responsible_code = (PBString) la_into[0];
					la_into = new IPBValue[] { ls_mail_id };
					PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[] { "select mail_id     from sr_responsible    where responsible_code = "," "},new IPBValue[] {ls_responsible_code}),new DBOutputVarInfo[] { new DBOutputVarInfo(false)}),new IPBValue[] {ls_responsible_code},la_into,new PBDataType[] { PBDataType.String},c__traveller.GetCurrentApplication().sqlca);
					ls_mail_id = (PBString) la_into[0];
					ls_officer = ls_mail_id;
				}
				else
				{
					ls_officer = ls_from_email_address;
				}
			}
			// The flag is cleared here and is not changed again, so the lb_from_me check inside
			// the email loop passes for every non-blank address.
			lb_from_me = new PBBoolean(false);
			// A preference of "SMS" turns email off and "EMAIL" turns SMS off. Any other value,
			// such as the default "both", leaves both channels as decided above.
			if ((bool)(PBSystemFunctions.Upper(ls_send_email) == new PBString("SMS") & lb_email_notify == new PBBoolean(true)))
			{
				lb_email_notify = new PBBoolean(false);
			}
			if ((bool)(PBSystemFunctions.Upper(ls_send_email) == new PBString("EMAIL") & lb_sms_notify == new PBBoolean(true)))
			{
				lb_sms_notify = new PBBoolean(false);
			}
			// SMS rows are written only when the SMS text or the generated key3 is non-empty. If
			// both are blank, nothing is sent even with lb_sms_notify true.
			if ((bool)(lb_sms_notify == new PBBoolean(true)) && !(bool)(ls_sms_msg == new PBString("") & ls_sms_key_3 == new PBString("")))
			{
				// Arrays are 1-based, so the index starts at 0 and is increased before each read.
				// With upper bound 3, entries 1, 2 and 3 are visited, and an empty list runs no
				// iterations.
				ll_upper = PBSystemFunctions.UpperBound((PBAny)(PBArray) a_oth_no);
				ll_index = (PBLong) new PBInt(0);
				while((bool)(ll_index < ll_upper)) {
					ll_index += (PBLong) new PBInt(1);
					ls_sms_to = (PBString) ((PBArray) a_oth_no)[ll_index];
					if (!(bool)(ls_sms_to == new PBString("")))
					{
						// Each recipient row gets its own new notify id from f_set_othr_no.
						ll_na_id = c__f_set_othr_no.f_set_othr_no();
						ll_sms_name_id = (PBLong) ((PBArray) a_name_id)[ll_index];
						// The event maps to a row type: "I" gives "D", "W" gives "S", "C" gives
						// "F" and "X" stays "X". Any other event keeps ls_etype's previous value.
						if ((bool)(ls_event == new PBString("I")))
						{
							ls_etype = new PBString("D");
						}
						else if ((bool)(ls_event == new PBString("W")))
						{
							ls_etype = new PBString("S");
						}
						else if ((bool)(ls_event == new PBString("C")))
						{
							ls_etype = new PBString("F");
						}
						else if ((bool)(ls_event == new PBString("X")))
						{
							ls_etype = ls_event;
						}
						// AutoCommit is turned off before each insert so that the explicit Commit
						// or Rollback that follows decides the row.
						c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
						// In SMS rows the phone number is stored in the email_subject column and
						// the SMS text in email_body_txt.
						PBSQL.Insert(PBSession.CurrentSession.rtthis,new DBStatement(new string[] { "insert into sr_notify_engine (notify_id,request_id,action_id,name_id,event_type,event_officer,email_subject,email_from,email_body_txt,officer_type,officer_code)   values (",",",",",",",",",",",",",",",",",",",",",")"},new IPBValue[] {ll_na_id,ll_req_id,ll_act_id,ll_sms_name_id,ls_etype,ls_email_officer,ls_sms_to,ls_officer,ls_sms_msg,ls_officer_type,ls_officer_code}),new IPBValue[] { ll_na_id,ll_req_id,ll_act_id,ll_sms_name_id,ls_etype,ls_email_officer,ls_sms_to,ls_officer,ls_sms_msg,ls_officer_type,ls_officer_code},c__traveller.GetCurrentApplication().sqlca);
						if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)))
						{
							PBSQL.Commit(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
							// The timer entry gets today at midnight and today at the current
							// time, and it is keyed by the new notify id.
							ldt_date_from = PBSystemFunctions.DateTime(PBSystemFunctions.Today() ,PBSystemFunctions.Time(new PBString(@"00:00:00")));
							ldt_time_from = PBSystemFunctions.DateTime(PBSystemFunctions.Today() ,PBSystemFunctions.Now());
							c__f_rs_write_timer_entry.f_rs_write_timer_entry(ref ldt_date_from ,ldt_time_from ,ll_na_id ,(PBLong) new PBInt(0) ,new PBString("8") ,new PBString("TRAVELLER"));
							// These fields are overwritten for each recipient, so after the loop
							// they reflect only the last insert's outcome. When no insert runs,
							// they keep the caller's values.
							lst_params.s_sms_sent = new PBBoolean(true);
							lst_params.s_sms_msg = new PBString("SMS notification sent to the customer");
						}
						else
						{
							lst_params.s_sms_sent = new PBBoolean(false);
							lst_params.s_sms_msg = new PBString("");
							PBSQL.Rollback(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
						}
					}
				}
			}
			if ((bool)(lb_email_notify == new PBBoolean(true)) && !(bool)(ls_key_1 == new PBString("") & ls_key_2 == new PBString("") & ls_key_3 == new PBString("")))
			{
				ll_upper = PBSystemFunctions.UpperBound((PBAny)(PBArray) a_oth_no2);
				ll_index = (PBLong) new PBInt(0);
				while((bool)(ll_index < ll_upper)) {
					ll_index += (PBLong) new PBInt(1);
					// Blank addresses are skipped, but the index still advances so that a_name_id2
					// stays aligned with a_oth_no2.
					ls_email_to = (PBString) ((PBArray) a_oth_no2)[ll_index];
					if (!(bool)(ls_email_to == new PBString("")))
					{
						ll_name_id = (PBLong) ((PBArray) a_name_id2)[ll_index];
						// The body and subject templates are passed through
						// of_get_notify_bookmarks for each recipient's name id. ls_key_1 and
						// ls_key_2 are not changed, so every recipient starts from the same
						// templates.
						ls_email_msg = lu_output.of_get_notify_bookmarks(ll_req_id, ll_name_id, ls_key_2);
						ls_email_subj = lu_output.of_get_notify_bookmarks(ll_req_id, ll_name_id, ls_key_1);
						ls_email_to = c__f_global_replace.f_global_replace(ls_email_to, new PBString(" "), new PBString(""));
						if ((bool)(lb_from_me == new PBBoolean(false)))
						{
							ll_na_id = c__f_set_othr_no.f_set_othr_no();
							ls_email_etype = ls_event;
							ll_name_id = (PBLong) ((PBArray) a_name_id2)[ll_index];
							// With no attachment key, the first caller attachment is used instead.
							// Once set, ls_key_3 is no longer empty, so the same attachment
							// applies to every later recipient.
							if ((bool)(PBSystemFunctions.IsNull((PBAny) ls_key_3) | ls_key_3 == new PBString("")) && (bool)(PBSystemFunctions.UpperBound((PBAny)(PBArray) a_email_attach) > (PBLong) new PBInt(0)))
							{
								ls_key_3 = (PBString) ((PBArray) a_email_attach)[(PBLong) new PBInt(1)];
							}
							// Email rows store a literal 0 as action_id and add the recipient, the
							// sender, the attachment and the link.
							PBSQL.Insert(PBSession.CurrentSession.rtthis,new DBStatement(new string[] { "insert into sr_notify_engine (notify_id,request_id,action_id,name_id,event_type,event_officer,email_to,email_from,email_subject,email_body_txt,email_attach,officer_type,officer_code,link_to)   values (",",",",0,",",",",",",",",",",",",",",",",",",",",",")"},new IPBValue[] {ll_na_id,ll_req_id,ll_name_id,ls_email_etype,ls_email_officer,ls_email_to,ls_officer,ls_email_subj,ls_email_msg,ls_key_3,ls_officer_type,ls_officer_code,ls_elrilin_link}),new IPBValue[] { ll_na_id,ll_req_id,ll_name_id,ls_email_etype,ls_email_officer,ls_email_to,ls_officer,ls_email_subj,ls_email_msg,ls_key_3,ls_officer_type,ls_officer_code,ls_elrilin_link},c__traveller.GetCurrentApplication().sqlca);
							if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)))
							{
								PBSQL.Commit(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
								ldt_date_from = PBSystemFunctions.DateTime(PBSystemFunctions.Today() ,PBSystemFunctions.Time(new PBString(@"00:00:00")));
								ldt_time_from = PBSystemFunctions.DateTime(PBSystemFunctions.Today() ,PBSystemFunctions.Now());
								c__f_rs_write_timer_entry.f_rs_write_timer_entry(ref ldt_date_from ,ldt_time_from ,ll_na_id ,(PBLong) new PBInt(0) ,new PBString("8") ,new PBString("TRAVELLER"));
								// As with SMS, the last recipient's insert decides the email
								// status fields that are returned.
								lst_params.s_email_sent = new PBBoolean(true);
								lst_params.s_email_msg = new PBString("EMAIL notification sent to the customer");
							}
							else
							{
								lst_params.s_email_sent = new PBBoolean(false);
								lst_params.s_email_msg = new PBString("");
								PBSQL.Rollback(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
							}
						}
					}
				}
			}
		}
		// The returned structure carries the caller's values plus any officer type and sent flags
		// and messages set above.
		return lst_params;
	}
}
