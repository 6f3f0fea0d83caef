/*
 * Creates one new action against a service request and returns "SUCCESS", or "Error - " plus the
 * database error text when the main insert fails. It first resolves the officer's division and
 * department, the priority and display name for the action type, and makes sure the NORESPONSE
 * completion code and OPEN status rows exist, inserting and committing each one whose lookup
 * fails. It then inserts the sr_assigned_to row under a manual commit. Only after that commit does
 * it start the action timer, update statistics, log an event and, when asked, email the officer
 * and write a notification entry. All database work uses the application's shared sqlca
 * connection.
 */
using Sybase.PowerBuilder;
using System;
using DB = Sybase.PowerBuilder.DB;

public partial class c__ws_elrilin_action : PBNonVisualObject
{
	/// <summary>
	/// When oride_ind is "Y", function_code becomes part of every code lookup and insert; otherwise
	/// an empty function code is used. email_officer both triggers the email step and is stored in
	/// the new row. reopen only changes the notification comment.
	/// </summary>
	public virtual PBString of_create_action(PBLong action_id, PBLong request_id, PBString service_code, PBString request_code, PBString function_code, PBString reason_assigned, PBString oride_ind, PBString officer_assign, PBString officer, PBString email_officer, PBString comment_text, PBLong order_no, PBBoolean reopen)
	{
		PBLong sqlCode = PBLong.DefaultValue;
		PBLong zeroValue = PBLong.DefaultValue;
		PBString lookupName = PBString.DefaultValue;
		PBString noFlag = PBString.DefaultValue;
		PBString yesFlag = PBString.DefaultValue;
		PBString responsibleCode = PBString.DefaultValue;
		PBString divCode = PBString.DefaultValue;
		PBString depCode = PBString.DefaultValue;
		PBString statusCode = PBString.DefaultValue;
		PBString outcomeCode = PBString.DefaultValue;
		PBString emptyText = PBString.DefaultValue;
		PBString priorityCode = PBString.DefaultValue;
		PBString serialNo = PBString.DefaultValue;
		PBString functionCode = PBString.DefaultValue;
		PBString notifyComment = PBString.DefaultValue;
		PBString assignName = PBString.DefaultValue;
		PBString messageText = PBString.DefaultValue;
		PBString result = PBString.DefaultValue;
		PBDate dateValue = PBDate.DefaultValue;
		PBTime timeNow = PBTime.DefaultValue;
		PBDateTime assignDate = PBDateTime.DefaultValue;
		PBDateTime assignDateTime = PBDateTime.DefaultValue;
		PBDateTime bookedDate = PBDateTime.DefaultValue;
		PBDateTime bookedDateTime = PBDateTime.DefaultValue;
		PBDateTime dateNotified = PBDateTime.DefaultValue;
		PBDecimal amountHeld = new PBDecimal(0m, 2);
		c__u_rs_nvo_act_process actProcess = null;
		// These structures are filled further down and handed to the mail, event, notification and
		// code description helpers.
		c__st_rs_req_mail mailInfo = (c__st_rs_req_mail)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_mail));
		c__st_rs_event_ret eventInfo = (c__st_rs_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));
		c__st_rs_notify_ret notifyInfo = (c__st_rs_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_notify_ret));
		c__st_rs_code_ret codeInfo = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		// actProcess supplies the booked time calculation, the timer and the statistics steps for
		// the new action.
		actProcess = (c__u_rs_nvo_act_process)this.CreateInstance(typeof(c__u_rs_nvo_act_process));
		result = new PBString("SUCCESS");
		zeroValue = (PBLong)new PBInt(0);
		noFlag = new PBString("N");
		yesFlag = new PBString("Y");
		// assignDate is today at midnight and assignDateTime is today at the current time; both
		// are written into the new row.
		dateValue = PBSystemFunctions.Today();
		assignDate = PBSystemFunctions.DateTime(dateValue);
		timeNow = PBSystemFunctions.Now();
		assignDateTime = PBSystemFunctions.DateTime(dateValue, timeNow);
		responsibleCode = officer_assign;
		statusCode = new PBString("OPEN");
		emptyText = new PBString("");
		amountHeld.AssignFrom(new PBDecimal(0.00m));
		// A null dateNotified makes date_notified go into the insert as null.
		dateNotified.SetNull();
		// The select writes into this array's slots, and the two assignments after it copy the
		// slots back into the locals. SQLCode is recorded but not tested, so the action is created
		// whatever this lookup returns.
		IPBValue[] responsibleOutputs = new IPBValue[2] { divCode, depCode };
		DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new DB.DBStatement(new string[2]
		{
			"select div_code,dep_code     from sr_responsible    where responsible_code = ",
			" "
		}, new IPBValue[1] { responsibleCode }), new DB.DBOutputVarInfo[2]
		{
			new DB.DBOutputVarInfo(false),
			new DB.DBOutputVarInfo(false)
		}), new IPBValue[1] { responsibleCode }, responsibleOutputs, new PBDataType[2]
		{
			PBDataType.pbSTRING,
			PBDataType.pbSTRING
		}, c__traveller.GetCurrentApplication().sqlca);
		divCode = (PBString)responsibleOutputs[0];
		depCode = (PBString)responsibleOutputs[1];
		sqlCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// The effective function code chosen here keys the required code lookup, the completion
		// code check, the timer and the statistics.
		if ((bool)(oride_ind == new PBString("Y")))
		{
			functionCode = function_code;
		}
		else
		{
			functionCode = new PBString("");
		}
		// Priority and display name come from the required action code for this service, request,
		// function and reason_assigned combination.
		IPBValue[] actionReqdOutputs = new IPBValue[2] { priorityCode, assignName };
		DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new DB.DBStatement(new string[5]
		{
			"select priority_code,assign_name     from sr_actn_reqd_code    where service_code = ",
			"    and request_code = ",
			"    and function_code = ",
			"    and assign_code = ",
			" "
		}, new IPBValue[4] { service_code, request_code, functionCode, reason_assigned }), new DB.DBOutputVarInfo[2]
		{
			new DB.DBOutputVarInfo(false),
			new DB.DBOutputVarInfo(false)
		}), new IPBValue[4] { service_code, request_code, functionCode, reason_assigned }, actionReqdOutputs, new PBDataType[2]
		{
			PBDataType.pbSTRING,
			PBDataType.pbSTRING
		}, c__traveller.GetCurrentApplication().sqlca);
		priorityCode = (PBString)actionReqdOutputs[0];
		assignName = (PBString)actionReqdOutputs[1];
		sqlCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// With no priority configured for the combination, the priority stored in sr_parameters is
		// used instead; that query has no filter.
		if ((bool)(PBSystemFunctions.IsNull(priorityCode) | (priorityCode == new PBString(""))))
		{
			IPBValue[] parameterOutputs = new IPBValue[1] { priorityCode };
			DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new DB.DBStatement(new string[1] { "select priority_code     from sr_parameters " }, null), new DB.DBOutputVarInfo[1] { new DB.DBOutputVarInfo(false) }), null, parameterOutputs, new PBDataType[1] { PBDataType.pbSTRING }, c__traveller.GetCurrentApplication().sqlca);
			priorityCode = (PBString)parameterOutputs[0];
		}
		// An empty name keeps the email text and subject built below from turning null, since
		// PowerBuilder string concatenation with null yields null.
		if ((bool)PBSystemFunctions.IsNull(assignName))
		{
			assignName = new PBString("");
		}
		// NORESPONSE is both the outcome_code of the new row and the key of the completion code
		// check that follows.
		outcomeCode = new PBString("NORESPONSE");
		IPBValue[] actionCompOutputs = new IPBValue[1] { lookupName };
		DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new DB.DBStatement(new string[6]
		{
			"select action_code     from sr_actn_comp_code    where service_code = ",
			"    and request_code = ",
			"    and function_code = ",
			"    and assign_code = ",
			"    and action_code = ",
			" "
		}, new IPBValue[5] { service_code, request_code, functionCode, reason_assigned, outcomeCode }), new DB.DBOutputVarInfo[1] { new DB.DBOutputVarInfo(false) }), new IPBValue[5] { service_code, request_code, functionCode, reason_assigned, outcomeCode }, actionCompOutputs, new PBDataType[1] { PBDataType.pbSTRING }, c__traveller.GetCurrentApplication().sqlca);
		lookupName = (PBString)actionCompOutputs[0];
		sqlCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// Any non-zero SQLCode, whether 100 for no row or negative for an error, leads to the
		// insert. For example, a combination seen for the first time gets a NORESPONSE row named
		// "Not Started Yet", status OPEN, active "Y".
		if ((bool)(sqlCode != (PBLong)new PBInt(0)))
		{
			lookupName = new PBString("Not Started Yet");
			// AutoCommit is switched off so this insert is committed explicitly, and it is
			// switched back on at the end of the block.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			DB.PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new string[9]
			{
				"insert INTO sr_actn_comp_code    (service_code,   request_code,   function_code,   assign_code,   action_code,   action_name,   status_code,   active_ind)   Values (",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				")"
			}, new IPBValue[8] { service_code, request_code, functionCode, reason_assigned, outcomeCode, lookupName, statusCode, yesFlag }), new IPBValue[8] { service_code, request_code, functionCode, reason_assigned, outcomeCode, lookupName, statusCode, yesFlag }, c__traveller.GetCurrentApplication().sqlca);
			sqlCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			sqlCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		}
		// lookupName is reused here as a scratch target for the status name.
		IPBValue[] statusOutputs = new IPBValue[1] { lookupName };
		DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new DB.DBStatement(new string[2]
		{
			"select status_name     from sr_status_types    where status_code = ",
			" "
		}, new IPBValue[1] { statusCode }), new DB.DBOutputVarInfo[1] { new DB.DBOutputVarInfo(false) }), new IPBValue[1] { statusCode }, statusOutputs, new PBDataType[1] { PBDataType.pbSTRING }, c__traveller.GetCurrentApplication().sqlca);
		lookupName = (PBString)statusOutputs[0];
		sqlCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// The OPEN status is added the same way when missing: named "Open", not finalised, empty
		// letter code and log_letter "N".
		if ((bool)(sqlCode != (PBLong)new PBInt(0)))
		{
			lookupName = new PBString("Open");
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			DB.PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new string[6]
			{
				"insert INTO sr_status_types    (status_code,   status_name,   finalised_ind,   letter_code,   log_letter)   Values (",
				",   ",
				",   ",
				",   ",
				",   ",
				")"
			}, new IPBValue[5]
			{
				statusCode,
				lookupName,
				noFlag,
				emptyText,
				noFlag
			}), new IPBValue[5]
			{
				statusCode,
				lookupName,
				noFlag,
				emptyText,
				noFlag
			}, c__traveller.GetCurrentApplication().sqlca);
			sqlCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			sqlCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		}
		// With AutoCommit off, the commit or rollback below decides whether the row is kept, and
		// AutoCommit stays off on both return paths of this method.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
		// The booked time is derived from the assign time and order_no, which is narrowed to PBInt
		// for the call.
		bookedDateTime = actProcess.uf_calc_resp_datetime(action_id, request_id, assignDateTime, (PBInt)order_no);
		// bookedDate keeps only the date at midnight, while bookedDateTime keeps the time. For
		// example, a booked time of 14:30 gives booked_date at 00:00 of that day and booked_time
		// 14:30.
		dateValue = PBSystemFunctions.Date(bookedDateTime);
		bookedDate = PBSystemFunctions.DateTime(dateValue);
		// serial_no holds action_id as text, so action 5123 gets "5123".
		serialNo = PBSystemFunctions.String(action_id);
		// The column list names 40 columns. The first 35 take the bound values in order and the
		// last five take literal 'N'. Adding a column means adding a separator string and a value,
		// at the same position, in both value arrays. outcome_date and outcome_time repeat the
		// assign date and time, and email_officer fills both officer_notified and action_format.
		DB.PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new string[36]
		{
			"insert INTO sr_assigned_to    (request_id,   responsible_code,   assign_date,   reason_assigned,   outcome_code,   outcome_date,   status_code,   comments,   client_notified,   notified_via,   date_notified,   finalised_ind,   assign_time,   booked_date,   booked_time,   officer_notified,   outcome_time,   priority_code,   action_format,   collect_extras,   serial_no,   position_no,   after_pos_no,   amount_held,   in_time_ind,   escalated_ind,   length_no,   width_no,   action_id,   div_code,   dep_code,   taken_hrs,   over_hrs,   under_hrs,   posted_ind,   change_booked_date,   change_action_reqd,   change_action_officer,   change_priority,   skip_time_taken)   Values (",
			",   ",
			",   ",
			",   ",
			",   ",
			",   ",
			",   ",
			",   ",
			",   ",
			",   ",
			",   ",
			",   ",
			",   ",
			",   ",
			",   ",
			",   ",
			",   ",
			",   ",
			",   ",
			",   ",
			",   ",
			",   ",
			",   ",
			",   ",
			",   ",
			",   ",
			",   ",
			",   ",
			",   ",
			",   ",
			",   ",
			",   ",
			",   ",
			",   ",
			",   ",
			",   'N',   'N',   'N',   'N',   'N')"
		}, new IPBValue[35]
		{
			request_id,
			responsibleCode,
			assignDate,
			reason_assigned,
			outcomeCode,
			assignDate,
			statusCode,
			emptyText,
			noFlag,
			emptyText,
			dateNotified,
			noFlag,
			assignDateTime,
			bookedDate,
			bookedDateTime,
			email_officer,
			assignDateTime,
			priorityCode,
			email_officer,
			zeroValue,
			serialNo,
			order_no,
			zeroValue,
			amountHeld,
			yesFlag,
			noFlag,
			zeroValue,
			zeroValue,
			action_id,
			divCode,
			depCode,
			zeroValue,
			zeroValue,
			zeroValue,
			noFlag
		}), new IPBValue[35]
		{
			request_id,
			responsibleCode,
			assignDate,
			reason_assigned,
			outcomeCode,
			assignDate,
			statusCode,
			emptyText,
			noFlag,
			emptyText,
			dateNotified,
			noFlag,
			assignDateTime,
			bookedDate,
			bookedDateTime,
			email_officer,
			assignDateTime,
			priorityCode,
			email_officer,
			zeroValue,
			serialNo,
			order_no,
			zeroValue,
			amountHeld,
			yesFlag,
			noFlag,
			zeroValue,
			zeroValue,
			action_id,
			divCode,
			depCode,
			zeroValue,
			zeroValue,
			zeroValue,
			noFlag
		}, c__traveller.GetCurrentApplication().sqlca);
		sqlCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// On failure, the early return after rollback skips the timer, statistics, event and
		// email, so nothing downstream refers to a row that was not saved.
		if ((bool)(sqlCode == (PBLong)new PBInt(0)))
		{
			DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		else
		{
			result = new PBString("Error - ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
			DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			return result;
		}
		// These run after the commit and use the same effective function code as the inserted row.
		actProcess.uf_act_new_timer(action_id, request_id, bookedDate, bookedDateTime, reason_assigned, service_code, request_code, functionCode);
		actProcess.uf_stats_act_new(action_id, service_code, request_code, functionCode, noFlag);
		// The event is keyed by action_id as a decimal; action 5123 is logged as "Created Action
		// ID 5123".
		eventInfo.s_key_id.AssignFrom((PBDecimal)action_id);
		eventInfo.s_class = new PBString("A");
		eventInfo.s_type = new PBString("Action Added");
		eventInfo.s_desc = new PBString("Created Action ID ") + PBSystemFunctions.String(action_id);
		eventInfo.s_officer = officer;
		c__f_rs_set_event_entry.f_rs_set_event_entry(eventInfo);
		// Mail and notification happen only when email_officer is exactly "Y".
		if ((bool)(email_officer == new PBString("Y")))
		{
			// A non-empty note is prefixed with "Action Note: ". A null or empty note becomes ""
			// so the concatenation below stays non-null.
			if ((bool)!(PBSystemFunctions.IsNull(comment_text) | (comment_text == new PBString(""))))
			{
				comment_text = new PBString("Action Note: ") + comment_text;
			}
			else
			{
				comment_text = new PBString("");
			}
			mailInfo.s_officer_id = responsibleCode;
			mailInfo.s_req_id = request_id;
			mailInfo.s_act_id = action_id;
			// For a name "Site visit" booked at 14:30, the first line reads "Site visit - Due "
			// plus the date as dd-mm-yyyy plus " @ 02:30 PM". It is followed by the responsibility
			// line, a blank line and any note.
			messageText = assignName + new PBString(" - Due ") + PBSystemFunctions.String(bookedDate, new PBString("dd-mm-yyyy")) + new PBString(" @ ") + PBSystemFunctions.String(PBSystemFunctions.Time(bookedDateTime), new PBString("hh:mm AM/PM")) + new PBString("\r\n") + new PBString("You are responsible for this Action") + new PBString("\r\n\r\n") + comment_text;
			mailInfo.s_message = c__f_rs_build_email_body.f_rs_build_email_body(request_id, action_id, messageText, new PBString(""), new PBString("Y"));
			mailInfo.s_reason = assignName + new PBString(" - You are responsible for this Action");
			mailInfo.s_officer_type = new PBString("A");
			c__f_rs_send_mail.f_rs_send_mail(mailInfo);
			notifyInfo.s_request_id = request_id;
			notifyInfo.s_action_id = (PBLong)new PBInt(0);
			notifyInfo.s_officer_code = responsibleCode;
			notifyInfo.s_officer_type = new PBString("A");
			notifyInfo.s_log_type = new PBString("S");
			notifyInfo.s_class = new PBString("A");
			// The code description helper is called with code number 6 and the responsible officer
			// as key, and fills codeInfo in place.
			codeInfo.s_code_no = new PBInt(6);
			codeInfo.s_key1 = responsibleCode;
			c__f_rs_get_code_desc.f_rs_get_code_desc(codeInfo);
			if ((bool)(reopen == new PBBoolean(false)))
			{
				notifyComment = new PBString("Manual Action Created");
			}
			else
			{
				notifyComment = new PBString("Request has been Reopened");
			}
			notifyInfo.s_comments = notifyComment;
			notifyInfo.s_auto_ind = new PBString("N");
			// This replaces the "A" class set above, so the entry written carries class "R".
			notifyInfo.s_class = new PBString("R");
			notifyInfo.s_sender_code = officer;
			c__f_rs_write_notify_entry.f_rs_write_notify_entry(ref notifyInfo);
		}
		// The return value reflects only the main insert; the results of the timer, statistics,
		// event, mail and notification helpers are not checked.
		return result;
	}
}
