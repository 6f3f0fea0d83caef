using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;


[PBGroupAttribute("f_rs_send_mail", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__f_rs_send_mail : PBFunction_Object
{
	/// <summary>
	/// Sends one notification e-mail for a request or action to either an officer or a provider.
	/// Every failure is written to the error log rather than raised, so callers get no result back.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("f_rs_send_mail", PBModifier.Public, PBFunctionType.Subroutine)]
	public static void f_rs_send_mail(c__st_rs_req_mail a_req_mail)
	{
		PBLong var_s_req_id = PBLong.DefaultValue;
		PBLong var_rc = PBLong.DefaultValue;
		PBLong var_s_act_id = PBLong.DefaultValue;
		PBString var_s_officer = PBString.DefaultValue;
		PBString var_s_message = PBString.DefaultValue;
		PBString var_s_line = PBString.DefaultValue;
		PBString var_u_name = PBString.DefaultValue;
		PBString var_u_given_names = PBString.DefaultValue;
		PBString var_u_email = PBString.DefaultValue;
		PBString var_u_from_mail_id = PBString.DefaultValue;
		PBString var_s_from_text = PBString.DefaultValue;
		PBString var_u_profile_name = PBString.DefaultValue;
		PBString var_u_password = PBString.DefaultValue;
		PBString var_ssl_enabled = PBString.DefaultValue;
		PBString var_smtp_port = PBString.DefaultValue;
		PBString var_s_reason = PBString.DefaultValue;
		PBString var_s_provider = PBString.DefaultValue;
		PBString var_s_site_type = PBString.DefaultValue;
		PBString var_t_request_id = PBString.DefaultValue;
		PBString var_t_officer = PBString.DefaultValue;
		PBString var_t_entity = PBString.DefaultValue;
		PBString var_t_provider = PBString.DefaultValue;
		PBString var_t_req_id = PBString.DefaultValue;
		PBString var_s_sender_code = PBString.DefaultValue;
		PBString var_sqlerr = PBString.DefaultValue;
		PBString var_traveller_email_link = PBString.DefaultValue;
		PBString var_s_mail_body = PBString.DefaultValue;
		PBString var_traveller_url_path = PBString.DefaultValue;
		PBString var_traveller_url = PBString.DefaultValue;
		PBString var_notify_officer_from_email = PBString.DefaultValue;
		PBString var_u_notify_officer = PBString.DefaultValue;
		PBString var_sender = PBString.DefaultValue;
		PBString var_smtp_password = PBString.DefaultValue;
		PBBoolean var_tls = PBBoolean.DefaultValue;
		PBOleObject oMail__ = null;
		Sybase.PowerBuilder.PBRuntimeError inv__ = null;
		//        ==========================================================
		//        Description: Send Email to Officer/Providers
		//        ==========================================================
		var_s_req_id = a_req_mail.s_req_id;
		var_s_act_id = a_req_mail.s_act_id;
		var_s_officer = a_req_mail.s_officer_id;
		var_s_reason = a_req_mail.s_reason;
		var_s_message = a_req_mail.s_message;
		var_s_provider = a_req_mail.s_provider;
		var_s_sender_code = a_req_mail.s_sender_code;
		// A null reason is turned into an empty string, because concatenating a null in
		// PowerBuilder makes the whole subject null.
		if (PBSystemFunctions.IsNull(var_s_reason).Value)
		{
			var_s_reason = new PBString("");
		}
		var_notify_officer_from_email = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("NotifyOfficerSystemFromEmail"), new PBString(""));
		// The from address comes from the ini file first. Only when it is empty does the code fall
		// back to the officer named in sr_parameters and use that officer's mail_id. If neither
		// gives a value, the from address is left empty or null.
		if (var_notify_officer_from_email == new PBString(""))
		{
			{
				//****Find whether a specified officer has been set up in the system level parameters
				IPBValue[] tmpOutVars0 = { var_u_notify_officer };
				PBDataType[] tmpArgTypes0 = { PBDataType.PBString };
				
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select responsible_code     from sr_parameters "}, (IPBValue[]) null), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), (IPBValue[]) null, tmpOutVars0, tmpArgTypes0, c__traveller.GetCurrentApplication().sqlca);
				var_u_notify_officer = (PBString) tmpOutVars0[0];
				if (!(PBSystemFunctions.IsNull(var_u_notify_officer) | var_u_notify_officer == new PBString("")))
				{
					{
						//****Get email of the specified officer
						IPBValue[] tmpOutVars1 = { var_notify_officer_from_email };
						PBDataType[] tmpArgTypes1 = { PBDataType.PBString };
					 	PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select mail_id     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {var_u_notify_officer}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {var_u_notify_officer}, tmpOutVars1, tmpArgTypes1, c__traveller.GetCurrentApplication().sqlca);
						var_notify_officer_from_email = (PBString) tmpOutVars1[0];
					}
				}
			}
		}
		var_s_site_type = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("SYSTEMTYPE"), new PBString("S"));
		//****Get the Request id,officer id and entity and provider_no that is
		//****to be used for the routing purpose for specific sites
		IPBValue[] tmpOutVars2 = { var_t_request_id, var_t_officer, var_t_entity, var_t_provider, var_t_req_id };
		PBDataType[] tmpArgTypes2 = { PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString };
		
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select t_request_id,t_officer,t_entity,t_provider,t_req_id     from sr_site_setup    where system_code = ", " "}, new IPBValue[] {var_s_site_type}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {var_s_site_type}, tmpOutVars2, tmpArgTypes2, c__traveller.GetCurrentApplication().sqlca);
		var_t_request_id = (PBString) tmpOutVars2[0];
		var_t_officer = (PBString) tmpOutVars2[1];
		var_t_entity = (PBString) tmpOutVars2[2];
		var_t_provider = (PBString) tmpOutVars2[3];
		var_t_req_id = (PBString) tmpOutVars2[4];
		//****Modify message body to include Traveller links, if it is Traveller enabled and current site type is Autimatic(A),Remote(R) or Interactive(I).
		var_traveller_email_link = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("TravellerEmailLink"), new PBString("N"));
		if (var_traveller_email_link == new PBString("Y") & (var_s_site_type == new PBString("A") | var_s_site_type == new PBString("I") | var_s_site_type == new PBString("R")))
		{
			var_traveller_url = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("TravellerURL"), new PBString("http://traveller.example/"));
			if (var_s_act_id != new PBInt(0))
			{
				var_traveller_url_path = var_traveller_url + new PBString("index.php?page=view-action&id=") + PBSystemFunctions.String(var_s_act_id);
			}
			else
			{
				var_traveller_url_path = var_traveller_url + new PBString("index.php?page=view-request&id=") + PBSystemFunctions.String(var_s_req_id);
			}
			//****Include the short site text, and link in the message body.
			var_s_mail_body = new PBString("Traveller Link: ") + var_traveller_url_path + new PBString("\r\n\r\n") + var_s_message;
		}
		else
		{
			//****Message is in the proper format
			var_s_mail_body = var_s_message;
		}
		// The line type is always set to "L" here, so the long line profile branch below is the
		// one that always runs.
		var_s_line = new PBString("L");
		//****Initialize the variables based on whether it needs to be sent to officer or provider
		//****if an officer is specified. If the officer is not have valid email address then the mail
		//****will not be sent. Otherwise send mail to provider
		if (var_s_officer != new PBString(""))
		{
			{
				//****get the email address of the officer
				IPBValue[] tmpOutVars3 = { var_u_name, var_u_given_names, var_u_email };
				PBDataType[] tmpArgTypes3 = { PBDataType.PBString, PBDataType.PBString, PBDataType.PBString };
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names,mail_id     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {var_s_officer}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {var_s_officer}, tmpOutVars3, tmpArgTypes3, c__traveller.GetCurrentApplication().sqlca);
				var_u_name = (PBString) tmpOutVars3[0];
				var_u_given_names = (PBString) tmpOutVars3[1];
				var_u_email = (PBString) tmpOutVars3[2];
				// A non-zero SQLCode covers both a missing officer row and a database error, and
				// either one stops the send.
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0))
				{
					{
						//****Return with out processing for blank email address
						var_sqlerr = new PBString("Mail Send Error") + new PBString("\r\n") + new PBString("The requested e-mail cannot be sent as the system was unable to retrieve the ") + new PBString("e-mail details for the specified officer.");
						c__f_rs_write_error_log.f_rs_write_error_log(var_sqlerr);
						return;
					}
				}
			}
		}
		else if (var_s_provider != new PBString(""))
		{
			//****get the email address of the provider
			IPBValue[] tmpOutVars4 = { var_u_name, var_u_email };
			PBDataType[] tmpArgTypes4 = { PBDataType.PBString, PBDataType.PBString };
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select provider_name,email_address     from sr_providers    where provider_no = ", " "}, new IPBValue[] {var_s_provider}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {var_s_provider}, tmpOutVars4, tmpArgTypes4, c__traveller.GetCurrentApplication().sqlca);
			var_u_name = (PBString) tmpOutVars4[0];
			var_u_email = (PBString) tmpOutVars4[1];

			// As for officers, a missing provider row or a database error stops the send here.
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0))
			{
				{
					//****Return with out processing for blank email address
					var_sqlerr = new PBString("Mail Send Error") + new PBString("\r\n") + new PBString("The requested e-mail cannot be sent as the system was unable to retrieve ") + new PBString("e-mail details for the specified provider.");
					c__f_rs_write_error_log.f_rs_write_error_log(var_sqlerr);
					return;
				}
			}
		}
		else
		{
			//****Return with out processing for blank email address
			var_sqlerr = new PBString("Mail Send Error") + new PBString("\r\n") + new PBString("The requested e-mail cannot be sent as the system was unable to retrieve the ") + new PBString("e-mail details for the specified officer.");
			c__f_rs_write_error_log.f_rs_write_error_log(var_sqlerr);
			return;
		}
		// The body gets the same null guard so that the mail body is never null.
		if (PBSystemFunctions.IsNull(var_s_mail_body).Value)
		{
			var_s_mail_body = new PBString("");
		}
		if (var_s_line == new PBString("L"))
		{
			//****Use long line ELRILIN profile
			IPBValue[] tmpOutVars6 = { var_u_profile_name, var_u_password };
			PBDataType[] tmpArgTypes6 = { PBDataType.PBString, PBDataType.PBString };
			
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select profile_name,profile_password     from sr_parameters "}, (IPBValue[]) null), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), (IPBValue[]) null, tmpOutVars6, tmpArgTypes6, c__traveller.GetCurrentApplication().sqlca);
			var_u_profile_name = (PBString) tmpOutVars6[0];
			var_u_password = (PBString) tmpOutVars6[1];
			oMail__ = (PBOleObject) ((IPBSession) Sybase.PowerBuilder.Web.PBSession.CurrentSession).CreateInstance(typeof(PBOleObject));
			var_rc = (PBLong) oMail__.connectToNewObject(new PBString("Persits.MailSender"));
			if (var_rc != new PBInt(0))
			{
				{
					//****Cannot create object connection
					var_sqlerr = new PBString("Error") + new PBString("\r\n") + new PBString("Could not create mail object");
					c__f_rs_write_error_log.f_rs_write_error_log(var_sqlerr);
				}
			}
			else
			{
				// The profile name is used as the SMTP host, so without it there is no server to
				// send through.
				if (PBSystemFunctions.IsNull(var_u_profile_name).Value | var_u_profile_name == new PBString(""))
				{
					{
						//****Return with out processing for as no web mail sever address
						var_sqlerr = new PBString("Mail Send Error") + new PBString("\r\n") + new PBString("The requested e-mail cannot be sent as no valid SMTP server") + new PBString("is setup within the system - Please contact your system administrator!");
						c__f_rs_write_error_log.f_rs_write_error_log(var_sqlerr);
						// The OLE connection is released before this early return.
						oMail__.disconnectObject();
						return;
					}
				}
				//****Check if SMTP e-mail authentication has been enabled.  This has
				//****only been designed to work with the AspMail email interface
				var_ssl_enabled = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("application"), new PBString("SMTPAuth"), new PBString("N"));
				// SMTPAuth "TLS" is mapped to "Y" plus the tls flag, and it takes its user and
				// password from the ini file. A plain "Y" uses the fixed sender name with the
				// profile password from sr_parameters. Any other value sends without
				// authentication.
				if (PBSystemFunctions.Upper(var_ssl_enabled) == new PBString("TLS"))
				{
					{
						//****SSL or TLS support means that we will use the authentication
						//****mechanism to because of security risks using TLS/SSL enabled SMTP servers
						var_tls = new PBBoolean(true);
						var_ssl_enabled = new PBString("Y");
						var_sender = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("ASPEmailSMTPUser"), new PBString(""));
						var_smtp_password = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("ASPEmailMTPPassword"), new PBString(""));
					}
				}
				else
				{
					//****No SSL support
					var_tls = new PBBoolean(false);
					if (var_ssl_enabled == new PBString("Y"))
					{
						{
							var_sender = new PBString("ElrilinCRM");
							var_smtp_password = var_u_password;
						}
					}
				}
				//****reset the mail object
				oMail__.__invoke_method(new PBString("reset"), new PBUInt(0), new PBUnboundedAnyArray(new PBAny[0]), PBBoolean.True);
				//****setting the attributes of the mail object
				oMail__[new PBString("host")] = var_u_profile_name;
				//****checks for the smtp port number that is to be used for sending email - if the port no is a valid integer and if it does
				//****not default to the value 25 then add the port number to the email package.
				var_smtp_port = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("ASPEMailSMTPPort"), new PBString("25"));
				// The port is only set when the ini value is numeric and differs from "25". For
				// example, "587" sets port 587, while "25" or a non-numeric value leaves the
				// object's default port in place.
				if (PBSystemFunctions.IsNumber(var_smtp_port).Value & var_smtp_port != new PBString("25"))
				{
					oMail__[new PBString("port")] = PBSystemFunctions.Long(var_smtp_port);
				}
				//****check for the sender email address to be used
				IPBValue[] tmpOutVars7 = { var_u_from_mail_id };
				PBDataType[] tmpArgTypes7 = { PBDataType.PBString };
				
				// The sender code is only used to find a from address here. The from field set
				// below still uses the notify officer address.
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select mail_id     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {var_s_sender_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {var_s_sender_code}, tmpOutVars7, tmpArgTypes7, c__traveller.GetCurrentApplication().sqlca);
				var_u_from_mail_id = (PBString) tmpOutVars7[0];
				if (var_ssl_enabled == new PBString("Y"))
				{
					{
						// Setting the authentication properties raises a runtime error if the mail
						// interface does not support them. That error is logged and the send is
						// abandoned.
						try
						{
							{
								oMail__[new PBString("username")] = var_sender;
								oMail__[new PBString("password")] = var_smtp_password;
								// TLS is only switched on for the "TLS" setting, and "Y" alone
								// authenticates without it.
								if (var_tls == new PBBoolean(true))
								{
									//**** This will cause tls to be used within ASPEmail as opposed to native ssl
									oMail__[new PBString("tls")] = new PBBoolean(true);
								}
							}
						}
						catch (PBRuntimeErrorE inv__E)
						{
							inv__ = inv__E.E;
							var_sqlerr = new PBString("Mail Error - Unable to Send mail") + new PBString("\r\n") + inv__.GetMessage() + new PBString("\r\nSMTP Email Authentication is enabled in Elrilin but the current interface to SMTP ") + new PBString(" doesnt support SMTP Authentication, contact your system administrator.");
							c__f_rs_write_error_log.f_rs_write_error_log(var_sqlerr);
							return;
						}
					}
				}
				//****Set all other fields that need to be used as the sender/receiver etc.
				oMail__[new PBString("from")] = var_notify_officer_from_email;
				oMail__[new PBString("fromname")] = new PBString("Elrilin CRM");
				// Exactly one recipient is added, which is the officer's or provider's mail_id.
				oMail__.__invoke_method(new PBString("addaddress"), new PBUInt(1), new PBUnboundedAnyArray(new PBAny[] { var_u_email }), PBBoolean.True);
				// For example, request 42 with reason "Overdue" gives the subject "Elrilin
				// Notification (42) Overdue".
				oMail__[new PBString("subject")] = new PBString("Elrilin Notification (") + PBSystemFunctions.String(var_s_req_id) + new PBString(")") + new PBString(" ") + var_s_reason;
				var_s_from_text = var_s_mail_body;
				oMail__[new PBString("body")] = var_s_from_text;
				
				// Send failures are caught here so that the object is still disconnected, and the
				// message is logged after that.
				try
				{
					{
						//****Invoke the send member function
						oMail__.__invoke_method(new PBString("send"), new PBUInt(0), new PBUnboundedAnyArray(new PBAny[0]), PBBoolean.True);
					}
				}
				catch (PBRuntimeErrorE)
				{
					{
						var_sqlerr = new PBString("Mail Error") + new PBString("\r\n + ") + new PBString("There is a problem with your mail settings. Please contact your systems administrator.") + new PBString("\r\nAny email notifications associated with request have not been set.");
					}
				}
				catch (PBExceptionE)
				{
					{
						var_sqlerr = new PBString("Mail Error") + new PBString("\r\n + ") + new PBString("There is a problem with your mail settings. Please contact your systems administrator.") + new PBString("\r\nAny email notifications associated with request have not been set.");
					}
				}
				oMail__.disconnectObject();
				// The error text is only logged when a send failure has set it.
				if (var_sqlerr != new PBString(""))
				{
					c__f_rs_write_error_log.f_rs_write_error_log(var_sqlerr);
				}
			}
		}
	}
}
