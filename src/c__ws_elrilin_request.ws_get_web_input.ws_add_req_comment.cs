/*
 * Two web-service methods on a partial class. Each first checks the caller's credentials through
 * f_check_login, and if that fails it returns the login status and message. ws_get_web_input reads
 * every row of sr_web_input through a cursor into a web_input_list, then makes a second pass that
 * looks up each row's priority name. ws_add_req_comment saves a comment against a request, then
 * can email and log notifications to the request's responsible officer and to officers on
 * unfinalised actions. Both run all SQL on the application's shared sqlca, and each cursor loop
 * ends once SQLCode is nonzero.
 */
#pragma warning disable 108, 162, 219, 414

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using System;



	/// <summary>
	/// ws_elrilin_request
	/// </summary>
	public partial class c__ws_elrilin_request : PBNonVisualObject
	{
		/// <summary>
		/// ws_get_web_input.
		/// </summary>
		[PBFunction("ws_get_web_input", PBModifier.Public, PBFunctionType.ProtectedFunction)]
		public virtual c__web_input_list ws_get_web_input(PBString user_id, PBString password)
		{
			c__login_result s_result;
			c__web_input_list s_webip;
			PBLong count;
			PBLong ld_request_id = PBLong.DefaultValue;
			PBString ls_ref_no = PBString.DefaultValue;
			PBString ls_priority_name = PBString.DefaultValue;
			PBString ls_desc_issue = PBString.DefaultValue;
			PBUnboundedStringArray la_priority_code = new PBUnboundedStringArray();
			PBString ls_priority_code = PBString.DefaultValue;
			PBDateTime ld_inp_date = PBDateTime.DefaultValue;
			PBBoolean bvalue;
			IPBValue[] fetch_values;
			IPBValue[] select_values;
			s_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
			s_webip = (c__web_input_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__web_input_list));
			
			// Cloning means the checks below read a copy of the login result, not the object
			// f_check_login returned.
			s_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
			
			bvalue = s_result.validated;
			
			// count briefly holds the login status so it can be copied into the failure reply, and
			// is reset to 0 before it serves as the row counter.
			count = s_result.ws_status;
			
			// On a failed login the returned list carries only ws_status and ws_message, with no
			// detail rows.
			if (Sybase.PowerBuilder.Values.Eq(bvalue, new PBBoolean(false)))
			{
				ls_desc_issue = s_result.ws_message;
				
				s_webip.ws_status = count;
				s_webip.ws_message = ls_desc_issue;
				
				return s_webip;
			}
			else
			{
				DBCursor declare_cursor;
				// The SELECT has no WHERE clause, so the cursor walks the whole sr_web_input
				// table.
				declare_cursor =
					new DBCursor(
						"__DBVARPrefix_c1",
						new string[] { "   SELECT request_id,ref_no,inp_date,desc_issue,priority_code    FROM sr_web_input " },
						null, c__traveller.GetCurrentApplication().sqlca);
				if (declare_cursor == null)
					declare_cursor =
						new DBCursor(
							"__DBVARPrefix_c1",
							new string[] { "   SELECT request_id,ref_no,inp_date,desc_issue,priority_code    FROM sr_web_input " },
							null, c__traveller.GetCurrentApplication().sqlca);
				PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, declare_cursor);
				
				// Starting at 0 and incrementing before storing puts the first row at index 1,
				// since PowerBuilder arrays are 1-based; three fetched rows fill indices 1, 2 and
				// 3.
				count = new PBLong(0);
				do
				{
					fetch_values = new IPBValue[] { ld_request_id, ls_ref_no, ld_inp_date, ls_desc_issue, ls_priority_code };
					PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, declare_cursor,
						new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next),
						new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.String },
						fetch_values);
					ld_request_id = (PBLong)fetch_values[0];
					ls_ref_no = (PBString)fetch_values[1];
					ld_inp_date = (PBDateTime)fetch_values[2];
					ls_desc_issue = (PBString)fetch_values[3];
					ls_priority_code = (PBString)fetch_values[4];
					
					// Only a fetch with SQLCode 0 adds a row. The end-of-data or error fetch
					// leaves values that must not be stored, and the same test ends the loop.
					if (Sybase.PowerBuilder.Values.Eq(c__traveller.GetCurrentApplication().sqlca.SQLCode, new PBLong(0)))
					{
						// Each of the next five assignments targets element count of
						// web_input_det, filling one detail record per fetched row.
						count++;
						((c__web_input_details)s_webip.web_input_det[s_webip.web_input_det.Extend((int)count)]).request_id = ld_request_id;
						((c__web_input_details)s_webip.web_input_det[s_webip.web_input_det.Extend((int)count)]).ref_no = ls_ref_no;
						((c__web_input_details)s_webip.web_input_det[s_webip.web_input_det.Extend((int)count)]).inp_date = ld_inp_date;
						((c__web_input_details)s_webip.web_input_det[s_webip.web_input_det.Extend((int)count)]).desc_issue = ls_desc_issue;
						((c__web_input_details)s_webip.web_input_det[s_webip.web_input_det.Extend((int)count)]).priority_code = ls_priority_code;
						// la_priority_code runs in parallel with web_input_det, so index k in both
						// refers to the same row; the second pass depends on this.
						la_priority_code[la_priority_code.Extend((int)(count))] = ls_priority_code;
					}
				} while (Sybase.PowerBuilder.Values.Eq(c__traveller.GetCurrentApplication().sqlca.SQLCode, new PBLong(0)));
				// The cursor is closed before the per-row singleton selects reuse sqlca.
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, declare_cursor);
				
				// The priority pass runs only when at least one row was fetched.
				if (Sybase.PowerBuilder.Values.Gt(PBSystemFunctions.UpperBound(la_priority_code), new PBLong(0)))
				{
					count = new PBLong(1);
					
					// count is reused as the index k, so the name found for la_priority_code[k] is
					// written to web_input_det[k].
					for(; Sybase.PowerBuilder.Values.Le(count, PBSystemFunctions.UpperBound(la_priority_code)); count++)
					{
						ls_priority_code = (PBString)la_priority_code[count];
						
						// A null code is treated as empty, and empty codes skip the lookup, so
						// those rows keep no priority_name.
						if (Sybase.PowerBuilder.Values.BoolExp(PBSystemFunctions.IsNull(ls_priority_code)))
						{
							ls_priority_code = new PBString("");
						}
						
						if (Sybase.PowerBuilder.Values.Ne(ls_priority_code, new PBString("")))
						{
							select_values = new IPBValue[] { ls_priority_name };
							// A singleton select binds the code as a parameter and returns
							// priority_name through select_values, read back on the next line.
							PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
								new DBStatement(new DBStatement(new string[] { "select priority_name     from sr_priority_codes    where priority_code = ", " " }, new IPBValue[] { ls_priority_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
								new IPBValue[] { ls_priority_code }, select_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
							ls_priority_name = (PBString)select_values[0];
							
							// A null name is stored as an empty string.
							if (Sybase.PowerBuilder.Values.BoolExp(PBSystemFunctions.IsNull(ls_priority_name)))
							{
								ls_priority_name = new PBString("");
							}
							
							((c__web_input_details)s_webip.web_input_det[s_webip.web_input_det.Extend((int)count)]).priority_name = ls_priority_name;
						}
					}
				}
			}
			
			return s_webip;
		}
		
		/// <summary>
		/// ws_add_req_comment.
		/// </summary>
		[PBFunction("ws_add_req_comment", PBModifier.Public, PBFunctionType.ProtectedFunction)]
		public virtual PBString ws_add_req_comment(PBString user_id, PBString password, PBLong request_id, PBString comment_text, PBString email_resp_officer, PBString email_current_act_officers)
		{
			c__login_result s_result;
			PBString ls_message;
			PBLong count = PBLong.DefaultValue;
			PBLong ll_return;
			PBLong ll_act_id = PBLong.DefaultValue;
			PBUnboundedLongArray la_act_id = new PBUnboundedLongArray();
			PBString ls_responsible_code = PBString.DefaultValue;
			PBString ls_req_desc;
			PBString ls_req_comments;
			PBUnboundedStringArray la_resp_code = new PBUnboundedStringArray();
			PBString ls_sender = PBString.DefaultValue;
			PBString ls_message_rc;
			PBString ls_sender_rc = PBString.DefaultValue;
			PBBoolean bvalue;
			c__st_rs_req_mail lstr_mail;
			c__st_rs_notify_ret lstr_notify;
			c__st_rs_code_ret lstr_code_ret;
			DBCursor declare_cursor;
			IPBValue[] select_values;
			IPBValue[] fetch_values;
			s_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
			lstr_mail = (c__st_rs_req_mail)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_mail));
			lstr_notify = (c__st_rs_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_notify_ret));
			lstr_code_ret = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
			
			// Same credential check as ws_get_web_input; a failure returns only its message.
			s_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
			
			bvalue = s_result.validated;
			
			ll_return = s_result.ws_status;
			
			ls_message = s_result.ws_message;
			
			if (Sybase.PowerBuilder.Values.Eq(bvalue, new PBBoolean(false)))
			{
				return ls_message;
			}
			else
			{
				// The caller's responsible_code is found by comparing user ids case-insensitively.
				// It becomes the sender code for the comment, the emails and the notification
				// entries.
				select_values = new IPBValue[] { ls_sender };
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
					new DBStatement(new DBStatement(new string[] { "select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")" }, new IPBValue[] { user_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
					new IPBValue[] { user_id }, select_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				ls_sender = (PBString)select_values[0];
				// The request id is passed to f_rs_set_comment as a string, together with the
				// fixed values "R" and "General".
				ls_message_rc = PBSystemFunctions.String(request_id);
				ll_return = c__f_rs_set_comment.f_rs_set_comment(ls_message_rc, new PBString("R"), new PBString("General"), comment_text, ls_sender);
				select_values = new IPBValue[] { ls_sender_rc };
				// Fetches the request's own responsible officer, who is the target when
				// email_resp_officer is "Y".
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
					new DBStatement(new DBStatement(new string[] { "select responsible_code     from sr_requests    where request_id = ", " " }, new IPBValue[] { request_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
					new IPBValue[] { request_id }, select_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				ls_sender_rc = (PBString)select_values[0];
				
				if (Sybase.PowerBuilder.Values.Eq(ll_return, new PBInt(0)))
				{
					// For request 42 the message becomes "Success - Request comment successfully
					// added to Request 42".
					ls_message = new PBString("Success - Request comment successfully added to Request ") + PBSystemFunctions.String(request_id);
					
					// Only the exact string "Y" triggers this; any other value, including "y",
					// skips it.
					if (Sybase.PowerBuilder.Values.Eq(email_resp_officer, new PBString("Y")))
					{
						lstr_mail.s_officer_id = ls_sender_rc;
						lstr_mail.s_req_id = request_id;
						// Action id 0 is passed because this mail concerns the request as a whole,
						// not one action.
						lstr_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(request_id, new PBLong(0), new PBString("Comment added to this Request ") + PBSystemFunctions.String(request_id), comment_text, new PBString("Y"));
						lstr_mail.s_reason = new PBString("Comment added to this Request ") + PBSystemFunctions.String(request_id);
						lstr_mail.s_sender_code = ls_sender;
						// Officer type "R" marks the responsible officer, matching s_officer_type
						// and s_class "R" on the notification entry.
						lstr_mail.s_officer_type = new PBString("R");
						
						c__f_rs_send_mail.f_rs_send_mail(lstr_mail);
						lstr_notify.s_request_id = request_id;
						lstr_notify.s_action_id = new PBLong(0);
						lstr_notify.s_officer_code = ls_sender_rc;
						lstr_notify.s_officer_type = new PBString("R");
						lstr_notify.s_log_type = new PBString("H");
						lstr_notify.s_class = new PBString("R");
						// Code number 6 keyed by the sender's code gives the sender description.
						// The comment text becomes "Request Comment made by <desc>", CR LF, a
						// space, then the comment.
						lstr_code_ret.s_code_no = new PBInt(6);
						lstr_code_ret.s_key1 = ls_sender;
						ls_req_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code_ret);
						ls_req_comments = new PBString("Request Comment made by ") + ls_req_desc + new PBString("\r\n ") + comment_text;
						lstr_notify.s_comments = ls_req_comments;
						lstr_notify.s_auto_ind = new PBString("N");
						lstr_notify.s_sender_code = ls_sender;
						// The notify structure is passed by ref, so the callee may change its
						// fields.
						c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>(ref lstr_notify);
					}
					
					if (Sybase.PowerBuilder.Values.Eq(email_current_act_officers, new PBString("Y")))
					{
						// Selects officer code and action id for every assignment on this request
						// whose finalised_ind is 'N'.
						declare_cursor =
							new DBCursor(
								"__DBVARPrefix_c1",
								new string[] { "select responsible_code,action_id    from sr_assigned_to    where request_id = ", "    and finalised_ind = 'N' " },
								new IPBValue[] { request_id }, c__traveller.GetCurrentApplication().sqlca);
						if (declare_cursor == null)
							declare_cursor =
								new DBCursor(
									"__DBVARPrefix_c1",
									new string[] { "select responsible_code,action_id    from sr_assigned_to    where request_id = ", "    and finalised_ind = 'N' " },
									new IPBValue[] { request_id }, c__traveller.GetCurrentApplication().sqlca);
						PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, declare_cursor);
						
						// Same fetch pattern as the first method. count is not reset here and
						// starts from its declared default value.
						do
						{
							fetch_values = new IPBValue[] { ls_responsible_code, ll_act_id };
							PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, declare_cursor,
								new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next),
								new PBDataType[] { PBDataType.String, PBDataType.Long },
								fetch_values);
							ls_responsible_code = (PBString)fetch_values[0];
							ll_act_id = (PBLong)fetch_values[1];
							
							if (Sybase.PowerBuilder.Values.Eq(c__traveller.GetCurrentApplication().sqlca.SQLCode, new PBLong(0)))
							{
								count++;
								// la_act_id and la_resp_code are parallel arrays: index k holds
								// one assignment's action id and officer code.
								la_act_id[la_act_id.Extend((int)count)] = ll_act_id;
								la_resp_code[la_resp_code.Extend((int)count)] = ls_responsible_code;
							}
						} while (Sybase.PowerBuilder.Values.Eq(c__traveller.GetCurrentApplication().sqlca.SQLCode, new PBLong(0)));
						PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, declare_cursor);
						
						// Officers are notified only when at least one open assignment was
						// fetched.
						if (Sybase.PowerBuilder.Values.Gt(PBSystemFunctions.UpperBound(la_act_id), new PBLong(0)))
						{
							count = new PBLong(1);
							
							for(; Sybase.PowerBuilder.Values.Le(count, PBSystemFunctions.UpperBound(la_act_id)); count++)
							{
								ll_act_id = (PBLong)la_act_id[count];
								ls_responsible_code = (PBString)la_resp_code[count];
								// lstr_mail and lstr_notify are reused, and each pass overwrites
								// the fields it sets before sending.
								lstr_mail.s_officer_id = ls_responsible_code;
								lstr_mail.s_req_id = request_id;
								lstr_mail.s_act_id = ll_act_id;
								// Unlike the responsible-officer mail, the reason text here does
								// not include the request number.
								lstr_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(request_id, ll_act_id, new PBString("Comment added to this Request"), comment_text, new PBString("Y"));
								lstr_mail.s_reason = new PBString("Comment Added to Request ");
								lstr_mail.s_sender_code = ls_sender;
								lstr_mail.s_officer_type = new PBString("A");
								
								c__f_rs_send_mail.f_rs_send_mail(lstr_mail);
								lstr_notify.s_request_id = request_id;
								lstr_notify.s_action_id = ll_act_id;
								lstr_notify.s_officer_code = ls_responsible_code;
								// Officer type and class "A" mark an action officer, in contrast
								// with "R" above.
								lstr_notify.s_officer_type = new PBString("A");
								lstr_notify.s_log_type = new PBString("H");
								lstr_notify.s_class = new PBString("A");
								lstr_code_ret.s_code_no = new PBInt(6);
								lstr_code_ret.s_key1 = ls_sender;
								ls_req_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code_ret);
								ls_req_comments = new PBString("Request Comment made by ") + ls_req_desc + new PBString("\r\n") + comment_text;
								lstr_notify.s_comments = ls_req_comments;
								lstr_notify.s_auto_ind = new PBString("N");
								lstr_notify.s_sender_code = ls_sender;
								c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>(ref lstr_notify);
							}
						}
					}
				}
				else
				{
					ls_message = new PBString("Failed inserting request comment");
				}
			}
			
			// The results of the mail and notify calls are not checked, so the message reflects
			// only the login check and the comment insert.
			return ls_message;
		}
	}

