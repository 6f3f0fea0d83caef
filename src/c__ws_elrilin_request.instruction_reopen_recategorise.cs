

/*
 * Exposes three web-service functions that act on one request: replace its instruction text,
 * reopen it, and change its service, request and function category. Each function first checks the
 * caller with f_check_login. If the check fails, it returns the login message, or for recategorise
 * a result structure carrying the login status and message, and does no database work. If the
 * check passes, it looks up the caller's responsible_code in sr_responsible and records that code
 * as the officer on the changes it logs. Reopening updates sr_requests itself inside an explicit
 * transaction on the application's shared sqlca, between two statistics calls, and then writes
 * audit, event, comment and optional mail entries; the other two functions pass the change to
 * helper functions.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.Web.Services;

	[PBGroup("ws_elrilin_request", PBGroupType.Application, "c:\\devt\\elrilin\\belnenor\\elrilin_request_ws.pbl", null)]
	
	public partial class c__ws_elrilin_request: PBNonVisualObject
	{
		/// <summary>
		/// Returns the login message when the check fails. Otherwise it returns "success" when
		/// f_rs_set_inst_text returns an empty string, or that function's non-empty text unchanged.
		/// Audit and event entries are written only on the success path.
		/// </summary>
		[PBFunction("ws_modify_req_instruction", PBModifier.Public, PBFunctionType.Function)]
		public virtual PBString ws_modify_req_instruction( PBString user_id,  PBString password,  PBLong request_id,  PBString comment_text)
		{
			PBLong ll_logged 
			;
			PBString ls_message 
			;
			// Starts at the default value because it fills the output slot of the select below
			// before the query runs.
			PBString ls_responsible_code 
			 =  PBString.DefaultValue;	
			PBString ls_old_instruction 
			;
			PBString ls_rtn 
			;	
			PBString ls_request_id 
			;	
			PBBoolean lb_check 
			;
			
			c__login_result l_st_login_result 
			 =  (c__login_result)((IPBSession)this.GetSession()).CreateInstance(typeof(c__login_result));
			
			c__st_event_ret l_st_event_ret_1 
			 =  (c__st_event_ret)((IPBSession)this.GetSession()).CreateInstance(typeof(c__st_event_ret));
			
			// Check user and password
			l_st_login_result
			  = (c__login_result) c__f_check_login.f_check_login( user_id,password).PBClone();
			lb_check = l_st_login_result.validated;
			ll_logged = l_st_login_result.ws_status;
			ls_message = l_st_login_result.ws_message ;
			
			if(lb_check == false)
			{
				ls_rtn = ls_message;
			}
			else
			{
				// Valid login
				ls_rtn = new PBString("");
				
				// The string form of the id is the key column of the audit entry.
				ls_request_id = PBSystemFunctions.String(request_id);
				IPBValue[] _sqltype_1_0_=new IPBValue[1];
				_sqltype_1_0_[0] = ls_responsible_code;
				string[] _sqlstring_1_0_=new string[2];
				// The SQL is split into two fragments, and user_id is bound between them. Applying
				// upper to both sides makes the match ignore case, so "jsmith" and "JSMITH" find
				// the same row.
				_sqlstring_1_0_[0] = "select responsible_code " + 
"    from sr_responsible " + 
"   where upper (user_id)= upper (";
				_sqlstring_1_0_[1] = ")";
				IPBValue[] _sqlparams_1_1_=new IPBValue[1];
				_sqlparams_1_1_[0] = user_id;
				DBStatement _selectsql_1_1_ = new DBStatement(_sqlstring_1_0_,_sqlparams_1_1_);
				DBOutputVarInfo[] _sqlstringtype_1_0_=new DBOutputVarInfo[1];
				_sqlstringtype_1_0_[0] = new DBOutputVarInfo(false);
				// Wraps the parameterised statement with one output descriptor, matching the
				// single selected column.
				DBStatement _selectsql_1_0_ = new DBStatement(_selectsql_1_1_,_sqlstringtype_1_0_);
				IPBValue[] _sqlparams_1_0_=_sqlparams_1_1_;
				IPBValue[] _what_1_0_=	_sqltype_1_0_;
				PBDataType[] _sqldatatype_1_0_=new PBDataType[1];
				_sqldatatype_1_0_[0] = PBDataType.PBString;
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, _selectsql_1_0_, _sqlparams_1_0_, _what_1_0_, _sqldatatype_1_0_, c__traveller.GetCurrentApplication().sqlca);
				// PBSQL.Select writes the fetched value into the array slot, not into the local
				// variable, so the value is read back from the slot here.
				ls_responsible_code = (PBString)_sqltype_1_0_[0];
				// The current text is read before the write so that the audit entry can record
				// both the old and the new value.
				ls_old_instruction = c__f_rs_get_inst_text.f_rs_get_inst_text(request_id);
				
				// An empty return from the setter means the write worked; any other text is
				// treated as an error message and returned as it is.
				ls_rtn = c__f_rs_set_inst_text.f_rs_set_inst_text(request_id,comment_text);
				if(ls_rtn == new PBString(""))
				{
					ls_rtn = new PBString("success");
				
					// Argument order: user, table, section, field, change type "M", key, old
					// value, new value. Here the caller's user_id is passed by reference, not the
					// responsible code.
					c__f_rs_write_audit_entry.f_rs_write_audit_entry( ref user_id,
						new PBString("REQUEST"),
						new PBString("DETAIL" ), 
						new PBString("INSTRUCTIONS"),
						new PBString("M"),
						ls_request_id,
						ls_old_instruction,
						comment_text );
					
					// Log Event
					l_st_event_ret_1.s_key_id.AssignFrom((PBDecimal)request_id);
					// The event is keyed by the request id as a decimal, with class "R", and
					// records the caller's responsible code as the officer.
					l_st_event_ret_1.s_class = new PBString("R");
					l_st_event_ret_1.s_type = new PBString("Changed");
					l_st_event_ret_1.s_desc = new PBString("Basic Details Changed");
					l_st_event_ret_1.s_officer = ls_responsible_code;
					c__f_set_event_entry.f_set_event_entry( l_st_event_ret_1);
					ls_rtn = new PBString("success");
				}
			}
			
			
			return ls_rtn ;
		}
		
		/// <summary>
		/// Returns "SUCCESS", the login message, "Request must have an open action", or the
		/// database error text when the update fails. The open-action check runs before any
		/// update, so a rejected call changes nothing.
		/// </summary>
		[PBFunction("ws_reopen_request", PBModifier.Public, PBFunctionType.Function)]
		public virtual PBString ws_reopen_request( PBString user_id,  PBString password,  PBLong request_id,  PBString comment_text,  PBString email_resp_officer)
		{
			PBLong ll_logged 
			;
			// Starts at the default value because it fills the output slot of the count query
			// before that query runs.
			PBLong ll_open 
			 =  PBLong.DefaultValue;
			PBLong ll_count 
			;
			PBString ls_message ;	
			PBString ls_errortext ;
			PBString ls_rtn ;	
			PBString ls_request_id ;	
			PBString ls_count_only 
			;
			PBString ls_old_count_only 
			 =  PBString.DefaultValue;
			PBString ls_responsible_code 
			 =  PBString.DefaultValue;
			PBString ls_resp_code 
			 =  PBString.DefaultValue;
			PBString ls_count_new 
			;
			PBString ls_status ;
			PBString ls_old 
			;
			PBString ls_new 
			;
			PBString ls_audit_old 
			;
			PBString ls_audit_new 
			;
			PBString ls_reopen_desc
			 ;
			// Stays null until CreateInstance below. It is created before the login check, so it
			// exists even when login fails.
			c__u_rs_nvo_req_process uo_req 
			=  null;
			
			PBBoolean lb_check 
			;
			
			c__login_result l_st_login_result 
			 =  (c__login_result)((IPBSession)this.GetSession()).CreateInstance(typeof(c__login_result));
			
			c__st_rs_event_ret l_st_rs_event_ret_1 
			 =  (c__st_rs_event_ret)((IPBSession)this.GetSession()).CreateInstance(typeof(c__st_rs_event_ret));
			
			c__st_rs_code_ret l_st_rs_code_ret_1 
			 =  (c__st_rs_code_ret)((IPBSession)this.GetSession()).CreateInstance(typeof(c__st_rs_code_ret));
			
			c__st_rs_req_mail l_st_rs_req_mail_1 
			 =  (c__st_rs_req_mail)((IPBSession)this.GetSession()).CreateInstance(typeof(c__st_rs_req_mail));
			
			c__st_rs_notify_ret l_st_rs_notify_ret_1 
			 =  (c__st_rs_notify_ret)((IPBSession)this.GetSession()).CreateInstance(typeof(c__st_rs_notify_ret));
			
			
			// This default is returned only if the login passes and no early return is taken.
			// Login failure replaces it, and the open-action and update-error paths return their
			// own text.
			ls_rtn = new PBString("SUCCESS");
			
			// Create object so that we can call functions
			uo_req =  (c__u_rs_nvo_req_process)CreateInstance(typeof(c__u_rs_nvo_req_process));
			
			// Check user and password
			l_st_login_result
			  = (c__login_result) c__f_check_login.f_check_login( user_id,password).PBClone();
			lb_check = l_st_login_result.validated;
			ll_logged = l_st_login_result.ws_status;
			ls_message = l_st_login_result.ws_message ;
			
			if(lb_check == false)
			{
				ls_rtn = ls_message;
			}
			else
			{
				// Check to see that request has an open action
				IPBValue[] _sqltype_1_0_=new IPBValue[1];
				_sqltype_1_0_[0] = ll_open;
				string[] _sqlstring_1_0_=new string[2];
				// Counts the request's assignments in sr_assigned_to whose finalised_ind is 'N'.
				// The request_id is bound between the two fragments.
				_sqlstring_1_0_[0] = "select count (action_id) " + 
"   from sr_assigned_to " + 
"   where request_id = ";
				_sqlstring_1_0_[1] = 
"    and finalised_ind = 'N' ";
				IPBValue[] _sqlparams_1_1_=new IPBValue[1];
				_sqlparams_1_1_[0] = request_id;
				DBStatement _selectsql_1_1_ = new DBStatement(_sqlstring_1_0_,_sqlparams_1_1_);
				DBOutputVarInfo[] _sqlstringtype_1_0_=new DBOutputVarInfo[1];
				_sqlstringtype_1_0_[0] = new DBOutputVarInfo(false);
				DBStatement _selectsql_1_0_ = new DBStatement(_selectsql_1_1_,_sqlstringtype_1_0_);
				IPBValue[] _sqlparams_1_0_=_sqlparams_1_1_;
				IPBValue[] _what_1_0_=	_sqltype_1_0_;
				PBDataType[] _sqldatatype_1_0_=new PBDataType[1];
				_sqldatatype_1_0_[0] = PBDataType.PBLong;
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, _selectsql_1_0_, _sqlparams_1_0_, _what_1_0_, _sqldatatype_1_0_, c__traveller.GetCurrentApplication().sqlca);
				ll_open = (PBLong)_sqltype_1_0_[0];
				
				// With no open action the method returns before any update, audit or mail, so the
				// request is left as it was.
				if(ll_open == (PBLong)new PBInt(0))
				{
					ls_rtn = new PBString("Request must have an open action");
					return ls_rtn;
				}
				
				IPBValue[] _sqltype_2_0_=new IPBValue[1];
				_sqltype_2_0_[0] = ls_responsible_code;
				string[] _sqlstring_2_0_=new string[2];
				// Unlike the lookups in the other two functions, this one compares user_id
				// exactly, without upper.
				_sqlstring_2_0_[0] = "select responsible_code " + 
"    from sr_responsible " + 
"   where user_id = ";
				_sqlstring_2_0_[1] = " ";
				IPBValue[] _sqlparams_2_1_=new IPBValue[1];
				_sqlparams_2_1_[0] = user_id;
				DBStatement _selectsql_2_1_ = new DBStatement(_sqlstring_2_0_,_sqlparams_2_1_);
				DBOutputVarInfo[] _sqlstringtype_2_0_=new DBOutputVarInfo[1];
				_sqlstringtype_2_0_[0] = new DBOutputVarInfo(false);
				DBStatement _selectsql_2_0_ = new DBStatement(_selectsql_2_1_,_sqlstringtype_2_0_);
				IPBValue[] _sqlparams_2_0_=_sqlparams_2_1_;
				IPBValue[] _what_2_0_=	_sqltype_2_0_;
				PBDataType[] _sqldatatype_2_0_=new PBDataType[1];
				_sqldatatype_2_0_[0] = PBDataType.PBString;
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, _selectsql_2_0_, _sqlparams_2_0_, _what_2_0_, _sqldatatype_2_0_, c__traveller.GetCurrentApplication().sqlca);
				ls_responsible_code = (PBString)_sqltype_2_0_[0];
				
				// Pre change count , statii for history statistics
				IPBValue[] _sqltype_3_0_=new IPBValue[2];
				// Reads the request's current count_only and its own responsible_code.
				// ls_resp_code, the request's officer, is kept separate from ls_responsible_code,
				// the caller, and later addresses the mail and notification.
				_sqltype_3_0_[0] = ls_old_count_only;
				_sqltype_3_0_[1] = ls_resp_code;
				string[] _sqlstring_3_0_=new string[2];
				_sqlstring_3_0_[0] = "select count_only," +
"responsible_code " + 
"    from sr_requests " + 
"   where request_id = ";
				_sqlstring_3_0_[1] = " ";
				IPBValue[] _sqlparams_3_1_=new IPBValue[1];
				_sqlparams_3_1_[0] = request_id;
				DBStatement _selectsql_3_1_ = new DBStatement(_sqlstring_3_0_,_sqlparams_3_1_);
				DBOutputVarInfo[] _sqlstringtype_3_0_=new DBOutputVarInfo[2];
				_sqlstringtype_3_0_[0] = new DBOutputVarInfo(false);
				_sqlstringtype_3_0_[1] = new DBOutputVarInfo(false);
				DBStatement _selectsql_3_0_ = new DBStatement(_selectsql_3_1_,_sqlstringtype_3_0_);
				IPBValue[] _sqlparams_3_0_=_sqlparams_3_1_;
				IPBValue[] _what_3_0_=	_sqltype_3_0_;
				PBDataType[] _sqldatatype_3_0_=new PBDataType[2];
				_sqldatatype_3_0_[0] = PBDataType.PBString;
				_sqldatatype_3_0_[1] = PBDataType.PBString;
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, _selectsql_3_0_, _sqlparams_3_0_, _what_3_0_, _sqldatatype_3_0_, c__traveller.GetCurrentApplication().sqlca);
				ls_old_count_only = (PBString)_sqltype_3_0_[0];
				ls_resp_code = (PBString)_sqltype_3_0_[1];
				
				// Values the reopen writes. count_only and finalised_ind are both set from
				// ls_count_only, so both become 'N'.
				ls_count_only = new PBString("N");
				ls_status = new PBString("OPEN");
				// Called while the row still holds its pre-reopen values. uf_stats_req_new is
				// called after the update is committed or rolled back, so the two calls surround it.
				uo_req.uf_stats_req_rem(request_id);
				
				// Seems that response code does not get updated along with the count and status so manually get count & status
				// Careful about transactions
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
				string[] _sqlstring_4_0_=new string[5];
				// Five fragments around four bound values: count_only, finalised_ind, status_code
				// and the request_id in the WHERE clause.
				_sqlstring_4_0_[0] = "update sr_requests " + 
"   SET count_only = ";
				_sqlstring_4_0_[1] = ", " + 
"  finalised_ind = ";
				_sqlstring_4_0_[2] = ", " + 
"  status_code = ";
				_sqlstring_4_0_[3] = "    WHERE request_id = ";
				_sqlstring_4_0_[4] = " ";
				IPBValue[] _sqlparams_4_1_=new IPBValue[4];
				_sqlparams_4_1_[0] = ls_count_only;
				_sqlparams_4_1_[1] = ls_count_only;
				_sqlparams_4_1_[2] = ls_status;
				_sqlparams_4_1_[3] = request_id;
				IPBValue[] _sqlparams_4_0_=_sqlparams_4_1_;
				DBStatement _updatesql_4_0_ = new DBStatement(_sqlstring_4_0_,_sqlparams_4_0_);
				// A second array with the same four values is what PBSQL.Update binds at
				// execution.
				IPBValue[] _sqlparams_4_2_=new IPBValue[4];
				_sqlparams_4_2_[0] = ls_count_only;
				_sqlparams_4_2_[1] = ls_count_only;
				_sqlparams_4_2_[2] = ls_status;
				_sqlparams_4_2_[3] = request_id;
				PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, _updatesql_4_0_, _sqlparams_4_2_, c__traveller.GetCurrentApplication().sqlca);
				// An SQLCode of -1 means the update failed.
				if(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(-1))
				{
					// The error text is copied before the rollback, because the rollback is itself
					// a statement on sqlca.
					ls_errortext = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
					PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
					// Statistics are recalculated on the failure path too, so the uf_stats_req_rem
					// call above is always matched.
					uo_req.uf_stats_req_new(request_id);
					// The caller receives the database error text in place of "SUCCESS".
					return ls_errortext;
				}
				PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);

				// Recalc response code as well
				uo_req.uf_stats_req_new(request_id);
				ls_request_id = PBSystemFunctions.String(request_id);
				
				// Audit entries for any changes
				// Starting to get complicated take all individual fields and pass home to audit
				ls_errortext = new PBString("M");
				ls_old = new PBString("REQUEST");
				ls_new = new PBString("DETAIL");
				ls_count_new = new PBString("FINALISED IND");
				ls_audit_old = new PBString("Yes");
				ls_audit_new = new PBString("No");
				// The finalised indicator change is audited from "Yes" to "No" on every successful
				// reopen, whatever its stored value was. The caller's responsible code is passed
				// by reference as the user.
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_responsible_code,
					ls_old,
					ls_new ,
					ls_count_new,
					ls_errortext,
					ls_request_id,
					ls_audit_old,
					ls_audit_new );
				
				// count_only is audited only if it was not already 'N'. For example, if the old
				// value was 'Y', an entry from "Yes" to "No" is written; if it was 'N', no entry
				// is written.
				if(ls_count_only != ls_old_count_only)
				{
					ls_count_new = new PBString("COUNT ONLY");
					ls_audit_old = new PBString("Yes");
					ls_audit_new = new PBString("No");
					c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_responsible_code,
						ls_old,
						ls_new ,
						ls_count_new,
						ls_errortext,
						ls_request_id,
						ls_audit_old,
						ls_audit_new );
				}
				
				// Log Event
				l_st_rs_event_ret_1.s_key_id.AssignFrom((PBDecimal)request_id);
				// The event has class "R" and type "Reopen" and is keyed by the request id.
				l_st_rs_event_ret_1.s_class = new PBString("R");
				l_st_rs_event_ret_1.s_type = new PBString("Reopen");
				// The description of code number 6, looked up by the caller's responsible code, is
				// prefixed with "Reopened by " to form the event description. ls_audit_old is
				// reused to hold it.
				l_st_rs_code_ret_1.s_code_no = new PBInt(6);
				l_st_rs_code_ret_1.s_key1 = ls_responsible_code;
				ls_audit_old = c__f_rs_get_code_desc.f_rs_get_code_desc(l_st_rs_code_ret_1);
				ls_reopen_desc = new PBString("Reopened by ") + ls_audit_old;
				l_st_rs_event_ret_1.s_desc = ls_reopen_desc;
				l_st_rs_event_ret_1.s_officer = ls_responsible_code;
				c__f_rs_set_event_entry.f_rs_set_event_entry( l_st_rs_event_ret_1);
				
				//If comment then write it
				if(!(bool)(comment_text == new PBString("")))
				{
					// ls_reopen_desc is reused to hold the request id as a string, which is the
					// comment key. A comment row is written only when comment_text is not empty.
					ls_reopen_desc = PBSystemFunctions.String(request_id);
					c__f_rs_set_comment.f_rs_set_comment( ls_reopen_desc,new PBString("R"), new PBString("Reopen"),comment_text,ls_responsible_code);
				}
				
				// Mail goes out only when the flag equals "Y". It is sent to the request's
				// responsible officer (ls_resp_code), not to the caller.
				if (email_resp_officer == new PBString("Y"))
				{
					l_st_rs_req_mail_1.s_officer_id = ls_resp_code;
					l_st_rs_req_mail_1.s_req_id = request_id;
					// The email body is built for the request with action id 0 and a fixed reopen
					// message.
					l_st_rs_req_mail_1.s_message = c__f_rs_build_email_body.f_rs_build_email_body(request_id,(PBLong)new PBInt(0),new PBString("This Request  has been Reopened."), new PBString(""), new PBString("Y"));
					l_st_rs_req_mail_1.s_reason = new PBString("Request has been reopened");
					l_st_rs_req_mail_1.s_officer_type = new PBString("R");
					c__f_rs_send_mail.f_rs_send_mail( l_st_rs_req_mail_1);
					
					// Log Notification
					l_st_rs_notify_ret_1.s_request_id = request_id;
					// The notification log mirrors the mail: the same request, recipient officer
					// code and officer type "R", with action id 0, log type "M" and the caller
					// recorded as sender.
					l_st_rs_notify_ret_1.s_action_id = (PBLong)new PBInt(0);
					l_st_rs_notify_ret_1.s_officer_code = ls_resp_code;
					l_st_rs_notify_ret_1.s_officer_type = new PBString("R");
					l_st_rs_notify_ret_1.s_log_type = new PBString("M");
					l_st_rs_notify_ret_1.s_comments = new PBString("The Request has been Reopened.");
					l_st_rs_notify_ret_1.s_auto_ind = new PBString("N");
					l_st_rs_notify_ret_1.s_class = new PBString("R");
					l_st_rs_notify_ret_1.s_sender_code = ls_responsible_code;
					// The structure is passed by reference, so f_rs_write_notify_entry can change
					// it.
					c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>( ref l_st_rs_notify_ret_1);
				}
				
			}
			
			
			return ls_rtn ;
		}

		/// <summary>
		/// Returns a c__request_recategorise. On login failure it is a new instance holding the
		/// login status and message. Otherwise it is a clone of what nv_add.recategorise_request
		/// returns, after being given the new category values, the comment, the caller's
		/// responsible code and both email flags.
		/// </summary>
		[PBFunction("ws_recategorise_request", PBModifier.Public, PBFunctionType.Function)]
		public virtual c__request_recategorise ws_recategorise_request( PBString user_id,  PBString password,  PBLong request_id,  PBString new_service,  PBString new_request,  PBString new_function,  PBString email_act_officer,  PBString email_resp_officer,  PBString comment_text)
		{
			PBLong ll_logged 
			;
			PBString ls_message 
			;
			PBString ls_responsible_code 
			 =  PBString.DefaultValue;
			PBBoolean lb_check 
			;
			
			c__login_result l_st_login_result 
			 =  (c__login_result)((IPBSession)this.GetSession()).CreateInstance(typeof(c__login_result));
			
			c__request_recategorise l_st_request_recategorise 
			 =  (c__request_recategorise)((IPBSession)this.GetSession()).CreateInstance(typeof(c__request_recategorise));
			
			c__n_elrilin_addrequest nv_add = null;
			// Check user and password
			l_st_login_result
			  = (c__login_result) c__f_check_login.f_check_login( user_id,password).PBClone();
			lb_check = l_st_login_result.validated;
			ll_logged = l_st_login_result.ws_status;
			
			if(lb_check == false)
			{
				ls_message = l_st_login_result.ws_message ;
				l_st_request_recategorise.ws_status = ll_logged;
				l_st_request_recategorise.ws_message = ls_message;
			}
			else
			{
				// The helper object is created only after the login check passes.
				nv_add = (c__n_elrilin_addrequest) CreateInstance(typeof(c__n_elrilin_addrequest));
				IPBValue[] _sqltype_1_0_=new IPBValue[1];
				_sqltype_1_0_[0] = ls_responsible_code;
				string[] _sqlstring_1_0_=new string[2];
				// As in ws_modify_req_instruction, upper on both sides makes the user_id match
				// ignore case.
				_sqlstring_1_0_[0] = "select responsible_code " + 
"    from sr_responsible " + 
"   WHERE Upper (user_id)= Upper (";
				_sqlstring_1_0_[1] = ")";
				IPBValue[] _sqlparams_1_1_=new IPBValue[1];
				_sqlparams_1_1_[0] = user_id;
				DBStatement _selectsql_1_1_ = new DBStatement(_sqlstring_1_0_,_sqlparams_1_1_);
				DBOutputVarInfo[] _sqlstringtype_1_0_=new DBOutputVarInfo[1];
				_sqlstringtype_1_0_[0] = new DBOutputVarInfo(false);
				DBStatement _selectsql_1_0_ = new DBStatement(_selectsql_1_1_,_sqlstringtype_1_0_);
				IPBValue[] _sqlparams_1_0_=_sqlparams_1_1_;
				IPBValue[] _what_1_0_=	_sqltype_1_0_;
				PBDataType[] _sqldatatype_1_0_=new PBDataType[1];
				_sqldatatype_1_0_[0] = PBDataType.PBString;
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, _selectsql_1_0_, _sqlparams_1_0_, _what_1_0_, _sqldatatype_1_0_, c__traveller.GetCurrentApplication().sqlca);
				ls_responsible_code = (PBString)_sqltype_1_0_[0];
				// The clone replaces the instance created at the top of the method, so the
				// helper's result, including its status fields, is what the caller receives.
				l_st_request_recategorise =  (c__request_recategorise) nv_add.recategorise_request( request_id ,new_service,new_request,new_function,comment_text,ls_responsible_code,email_act_officer,email_resp_officer).PBClone();
			}
			
			
		
			return l_st_request_recategorise;
			
		}
		
		
	}

