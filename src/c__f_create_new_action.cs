/// <summary>
/// Creates one new action assignment for a service request and returns "Success" or an error text.
/// It first reads the officer's division and department, then the priority and description for the
/// requested action. If the completion code "NORESPONSE" or the status "OPEN" is missing from its
/// lookup table, it adds that row and commits it on its own. It then inserts one sr_assigned_to row
/// in a transaction that is committed or rolled back. Only after that commit does it call the timer
/// and statistics routines, write an event entry, and, if asked, send an email and write a
/// notification entry.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("f_create_new_action", Sybase.PowerBuilder.PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__f_create_new_action : Sybase.PowerBuilder.PBFunction_Object
{
	/// <summary>
	/// officer is the responsible code for the new row. oride_ind decides whether function_code is
	/// used in the lookups. send_email is stored as officer_notified and also decides whether mail
	/// goes out. The return value is "Success" unless the final insert fails, in which case it is
	/// an error message.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("f_create_new_action", Sybase.PowerBuilder.PBModifier.PUBLIC, Sybase.PowerBuilder.PBFunctionType.FUNCTION)]
	public static Sybase.PowerBuilder.PBString f_create_new_action(Sybase.PowerBuilder.PBString officer, Sybase.PowerBuilder.PBString oride_ind, Sybase.PowerBuilder.PBString service_code, Sybase.PowerBuilder.PBString request_code, Sybase.PowerBuilder.PBString function_code, Sybase.PowerBuilder.PBString action_reqd, Sybase.PowerBuilder.PBLong action_id, Sybase.PowerBuilder.PBLong request_id, Sybase.PowerBuilder.PBLong position_no, Sybase.PowerBuilder.PBString send_email, Sybase.PowerBuilder.PBString sender_code)
	{
		// li_null receives sqlca.SQLCode after each SQL call. In PowerBuilder this is 0 on
		// success, 100 when no row is found and -1 on error. Only the three tests below act on it.
		Sybase.PowerBuilder.PBLong li_null = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong li_false = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ls_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_n = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_y = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_act_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_div_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_dep_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_status_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_action_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_blank = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_object_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_serial = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_function_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_action_notify = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_action_desc = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_action_format = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_result = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_err_text = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBDate ld_date = Sybase.PowerBuilder.PBDate.DefaultValue;
		Sybase.PowerBuilder.PBTime lt_time = Sybase.PowerBuilder.PBTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime ldt_now = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime ldt_resp_datetime = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime ldt_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime ldt_act_datetime = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime ldt_null = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		// ldc_zero is a decimal with two places. It fills amount_held in the insert.
		Sybase.PowerBuilder.PBDecimal ldc_zero = new Sybase.PowerBuilder.PBDecimal(new decimal(0), 2);
		c__u_rs_nvo_act_process lnv_action = default(c__u_rs_nvo_act_process);
		// These structures are created through the current session. They carry arguments to the
		// event, mail, notification and code-lookup functions called near the end.
		c__st_rs_req_mail lstr_mail = (c__st_rs_req_mail)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_mail));
		c__st_event_ret lstr_event = (c__st_event_ret)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_event_ret));
		c__st_rs_notify_ret lstr_notify = (c__st_rs_notify_ret)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_notify_ret));
		c__st_rs_code_ret lstr_code = (c__st_rs_code_ret)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		lnv_action = (c__u_rs_nvo_act_process)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).CreateInstance(typeof(c__u_rs_nvo_act_process));

		li_false = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
		ls_n = new Sybase.PowerBuilder.PBString("N");
		ls_y = new Sybase.PowerBuilder.PBString("Y");
		ld_date = Sybase.PowerBuilder.PBSystemFunctions.Today();
		// DateTime on a date alone gives that day at 00:00:00. So ldt_now is today at midnight and
		// is used for assign_date and outcome_date. ldt_resp_datetime keeps the current clock
		// time.
		ldt_now = Sybase.PowerBuilder.PBSystemFunctions.DateTime((Sybase.PowerBuilder.PBAny)(ld_date));
		lt_time = Sybase.PowerBuilder.PBSystemFunctions.Now();
		ldt_resp_datetime = Sybase.PowerBuilder.PBSystemFunctions.DateTime(ld_date, lt_time);
		ls_act_code = officer;
		ls_status_code = new Sybase.PowerBuilder.PBString("OPEN");
		ls_blank = new Sybase.PowerBuilder.PBString("");
		ldc_zero.AssignFrom(new Sybase.PowerBuilder.PBDecimal(new decimal(0, 0, 0, false, (byte)2)));
		// ldt_null is set to null so that date_notified is inserted as null.
		ldt_null.SetNull();
		ls_result = new Sybase.PowerBuilder.PBString("Success");

		// PBSQL.Select writes the selected columns into this array. The values are copied back
		// into the locals after the call, so the array order must match the select list.
		Sybase.PowerBuilder.IPBValue[] lv_responsible = new Sybase.PowerBuilder.IPBValue[] { ls_div_code, ls_dep_code };
		Sybase.PowerBuilder.DB.PBSQL.Select(
			Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			new Sybase.PowerBuilder.DB.DBStatement(
				new Sybase.PowerBuilder.DB.DBStatement(
					new string[] { "select div_code,dep_code     from sr_responsible    where responsible_code = ", " " },
					new Sybase.PowerBuilder.IPBValue[] { ls_act_code }),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }),
			new Sybase.PowerBuilder.IPBValue[] { ls_act_code },
			lv_responsible,
			new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING },
			c__traveller.GetCurrentApplication().sqlca);
		ls_div_code = (Sybase.PowerBuilder.PBString)lv_responsible[0];
		ls_dep_code = (Sybase.PowerBuilder.PBString)lv_responsible[1];
		li_null = c__traveller.GetCurrentApplication().sqlca.SQLCode;

		// With oride_ind "N", every lookup and insert below uses an empty function code. Any other
		// value passes function_code through unchanged.
		if ((bool) (oride_ind == new Sybase.PowerBuilder.PBString("N")))
		{
			ls_function_code = new Sybase.PowerBuilder.PBString("");
		}
		else
		{
			ls_function_code = function_code;
		}

		// The two selected columns, priority_code and assign_name, land in ls_object_code and
		// ls_action_desc. The same four keys also drive the completion-code check and the insert
		// further down.
		Sybase.PowerBuilder.IPBValue[] lv_reqd_code = new Sybase.PowerBuilder.IPBValue[] { ls_object_code, ls_action_desc };
		Sybase.PowerBuilder.DB.PBSQL.Select(
			Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			new Sybase.PowerBuilder.DB.DBStatement(
				new Sybase.PowerBuilder.DB.DBStatement(
					new string[] { "select priority_code,assign_name     from sr_actn_reqd_code    where service_code = ", "    and request_code = ", "    and function_code = ", "    and assign_code = ", " " },
					new Sybase.PowerBuilder.IPBValue[] { service_code, request_code, ls_function_code, action_reqd }),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }),
			new Sybase.PowerBuilder.IPBValue[] { service_code, request_code, ls_function_code, action_reqd },
			lv_reqd_code,
			new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING },
			c__traveller.GetCurrentApplication().sqlca);
		ls_object_code = (Sybase.PowerBuilder.PBString)lv_reqd_code[0];
		ls_action_desc = (Sybase.PowerBuilder.PBString)lv_reqd_code[1];
		li_null = c__traveller.GetCurrentApplication().sqlca.SQLCode;

		// If no priority was found for this action, or it is empty, the priority comes from the
		// priority_code in sr_parameters instead. That select has no where clause.
		if ((bool) (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)(ls_object_code)) | ls_object_code == new Sybase.PowerBuilder.PBString("")))
		{
			Sybase.PowerBuilder.IPBValue[] lv_parameters = new Sybase.PowerBuilder.IPBValue[] { ls_object_code };
			Sybase.PowerBuilder.DB.PBSQL.Select(
				Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
				new Sybase.PowerBuilder.DB.DBStatement(
					new Sybase.PowerBuilder.DB.DBStatement(
						new string[] { "select priority_code     from sr_parameters " },
						(Sybase.PowerBuilder.IPBValue[])null),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }),
				(Sybase.PowerBuilder.IPBValue[])null,
				lv_parameters,
				new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.STRING },
				c__traveller.GetCurrentApplication().sqlca);
			ls_object_code = (Sybase.PowerBuilder.PBString)lv_parameters[0];
		}

		// A null description becomes empty text, so the email text built from it later has a
		// defined value.
		if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)(ls_action_desc)))
		{
			ls_action_desc = new Sybase.PowerBuilder.PBString("");
		}

		// Every new action starts with outcome code "NORESPONSE". This select checks that this
		// code exists for the same service, request, function and assign keys.
		ls_action_code = new Sybase.PowerBuilder.PBString("NORESPONSE");
		Sybase.PowerBuilder.IPBValue[] lv_comp_code = new Sybase.PowerBuilder.IPBValue[] { ls_name };
		Sybase.PowerBuilder.DB.PBSQL.Select(
			Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			new Sybase.PowerBuilder.DB.DBStatement(
				new Sybase.PowerBuilder.DB.DBStatement(
					new string[] { "select action_code     from sr_actn_comp_code    where service_code = ", "    and request_code = ", "    and function_code = ", "    and assign_code = ", "    and action_code = ", " " },
					new Sybase.PowerBuilder.IPBValue[] { service_code, request_code, ls_function_code, action_reqd, ls_action_code }),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }),
			new Sybase.PowerBuilder.IPBValue[] { service_code, request_code, ls_function_code, action_reqd, ls_action_code },
			lv_comp_code,
			new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.STRING },
			c__traveller.GetCurrentApplication().sqlca);
		ls_name = (Sybase.PowerBuilder.PBString)lv_comp_code[0];
		li_null = c__traveller.GetCurrentApplication().sqlca.SQLCode;

		// Any nonzero SQLCode, whether not found or an error, leads to an insert of the missing
		// row with name "Not Started Yet", status OPEN and active "Y". AutoCommit is switched off
		// around the insert so the explicit Commit applies, then switched back on. That makes this
		// row permanent whatever happens to the later action insert.
		if ((bool) (li_null != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
			ls_name = new Sybase.PowerBuilder.PBString("Not Started Yet");
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);
			Sybase.PowerBuilder.DB.PBSQL.Insert(
				Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
				new Sybase.PowerBuilder.DB.DBStatement(
					new string[] { "insert INTO sr_actn_comp_code    (service_code,   request_code,   function_code,   assign_code,   action_code,   action_name,   status_code,   active_ind)   Values (", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ")" },
					new Sybase.PowerBuilder.IPBValue[] { service_code, request_code, ls_function_code, action_reqd, ls_action_code, ls_name, ls_status_code, ls_y }),
				new Sybase.PowerBuilder.IPBValue[] { service_code, request_code, ls_function_code, action_reqd, ls_action_code, ls_name, ls_status_code, ls_y },
				c__traveller.GetCurrentApplication().sqlca);
			li_null = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			li_null = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(true);
		}

		// ls_name is reused here to hold the status name. The value read from the completion-code
		// row is not used afterwards.
		Sybase.PowerBuilder.IPBValue[] lv_status = new Sybase.PowerBuilder.IPBValue[] { ls_name };
		Sybase.PowerBuilder.DB.PBSQL.Select(
			Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			new Sybase.PowerBuilder.DB.DBStatement(
				new Sybase.PowerBuilder.DB.DBStatement(
					new string[] { "select status_name     from sr_status_types    where status_code = ", " " },
					new Sybase.PowerBuilder.IPBValue[] { ls_status_code }),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }),
			new Sybase.PowerBuilder.IPBValue[] { ls_status_code },
			lv_status,
			new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.STRING },
			c__traveller.GetCurrentApplication().sqlca);
		ls_name = (Sybase.PowerBuilder.PBString)lv_status[0];
		li_null = c__traveller.GetCurrentApplication().sqlca.SQLCode;

		// This mirrors the completion-code case. If status "OPEN" cannot be read, it is added as
		// "Open" with finalised_ind "N", a blank letter code and log_letter "N", and committed on
		// its own.
		if ((bool) (li_null != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
			ls_name = new Sybase.PowerBuilder.PBString("Open");
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);
			Sybase.PowerBuilder.DB.PBSQL.Insert(
				Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
				new Sybase.PowerBuilder.DB.DBStatement(
					new string[] { "insert INTO sr_status_types    (status_code,   status_name,   finalised_ind,   letter_code,   log_letter)   Values (", ",   ", ",   ", ",   ", ",   ", ")" },
					new Sybase.PowerBuilder.IPBValue[] { ls_status_code, ls_name, ls_n, ls_blank, ls_n }),
				new Sybase.PowerBuilder.IPBValue[] { ls_status_code, ls_name, ls_n, ls_blank, ls_n },
				c__traveller.GetCurrentApplication().sqlca);
			li_null = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			li_null = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(true);
		}

		// AutoCommit stays off from here, so the sr_assigned_to insert forms a transaction. The
		// branch after the insert ends it with a Commit or a Rollback.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);

		// The due date and time come from the action process object. It takes the current date and
		// time as the start, and position_no is narrowed to PBInt for this call.
		ldt_act_datetime = lnv_action.uf_calc_resp_datetime(action_id, request_id, ldt_resp_datetime, (Sybase.PowerBuilder.PBInt) position_no);

		// ldt_date is the due day at midnight and is stored as booked_date. ldt_act_datetime keeps
		// the full due time and is stored as booked_time.
		ld_date = Sybase.PowerBuilder.PBSystemFunctions.Date((Sybase.PowerBuilder.PBAny)(ldt_act_datetime));
		ldt_date = Sybase.PowerBuilder.PBSystemFunctions.DateTime((Sybase.PowerBuilder.PBAny)(ld_date));

		// serial_no holds the action id as text. For example, action_id 1234 gives "1234".
		ls_serial = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)(action_id));

		// The values bind to the 40 columns by position. The same list appears twice, in the
		// statement and as the parameter array, and both must stay in the same order as the column
		// list. For example, the 4th value, action_reqd, fills reason_assigned, and the 18th,
		// ls_object_code, fills priority_code. The 16th, send_email, fills officer_notified.
		Sybase.PowerBuilder.DB.PBSQL.Insert(
			Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			new Sybase.PowerBuilder.DB.DBStatement(
				new string[] {
					"insert INTO sr_assigned_to    (request_id,   responsible_code,   assign_date,   reason_assigned,   outcome_code,   outcome_date,   status_code,   comments,   client_notified,   notified_via,   date_notified,   finalised_ind,   assign_time,   booked_date,   booked_time,   officer_notified,   outcome_time,   priority_code,   action_format,   collect_extras,   serial_no,   position_no,   after_pos_no,   amount_held,   in_time_ind,   escalated_ind,   length_no,   width_no,   action_id,   div_code,   dep_code,   taken_hrs,   over_hrs,   under_hrs,   posted_ind,   change_booked_date,   change_action_reqd,   change_action_officer,   change_priority,   skip_time_taken)   Values (",
					",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ",
					",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ",
					",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ",
					",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ",
					")" },
				new Sybase.PowerBuilder.IPBValue[] {
					request_id, ls_act_code, ldt_now, action_reqd, ls_action_code,
					ldt_now, ls_status_code, ls_blank, ls_n, ls_blank,
					ldt_null, ls_n, ldt_resp_datetime, ldt_date, ldt_act_datetime,
					send_email, ldt_resp_datetime, ls_object_code, ls_action_format, li_false,
					ls_serial, position_no, li_false, ldc_zero, ls_y,
					ls_n, li_false, li_false, action_id, ls_div_code,
					ls_dep_code, li_false, li_false, li_false, ls_n,
					ls_n, ls_n, ls_n, ls_n, ls_n }),
			new Sybase.PowerBuilder.IPBValue[] {
				request_id, ls_act_code, ldt_now, action_reqd, ls_action_code,
				ldt_now, ls_status_code, ls_blank, ls_n, ls_blank,
				ldt_null, ls_n, ldt_resp_datetime, ldt_date, ldt_act_datetime,
				send_email, ldt_resp_datetime, ls_object_code, ls_action_format, li_false,
				ls_serial, position_no, li_false, ldc_zero, ls_y,
				ls_n, li_false, li_false, action_id, ls_div_code,
				ls_dep_code, li_false, li_false, li_false, ls_n,
				ls_n, ls_n, ls_n, ls_n, ls_n },
			c__traveller.GetCurrentApplication().sqlca);
		// A zero SQLCode commits the insert and switches AutoCommit back on. Any other code rolls
		// back and returns before the timer, statistics, event and mail steps run.
		li_null = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if ((bool) (li_null == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
			Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(true);
		}
		else
		{
			// The error text is read before Rollback, because Rollback sets sqlca's status fields
			// again. The result looks like "Error - Failed to add new action." followed by CR LF
			// and the database message.
			ls_err_text = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
			Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			ls_result = new Sybase.PowerBuilder.PBString("Error - Failed to add new action.") + new Sybase.PowerBuilder.PBString("\r\n") + ls_err_text;
			return ls_result;
		}

		// The timer and statistics calls run only once the action row is committed. They receive
		// the same empty or given function code that the lookups used.
		lnv_action.uf_act_new_timer(action_id, request_id, ldt_date, ldt_act_datetime, action_reqd, service_code, request_code, ls_function_code);

		lnv_action.uf_stats_act_new(action_id, service_code, request_code, ls_function_code, ls_n);

		// The event entry records the action against the officer. For action_id 1234 the
		// description reads "Created Action ID: 1234".
		lstr_event.s_key_id.AssignFrom((Sybase.PowerBuilder.PBDecimal)(action_id));
		lstr_event.s_class = new Sybase.PowerBuilder.PBString("A");
		lstr_event.s_type = new Sybase.PowerBuilder.PBString("Action Added");
		lstr_event.s_desc = new Sybase.PowerBuilder.PBString("Created Action ID: ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)(action_id));
		lstr_event.s_officer = ls_act_code;

		c__f_set_event_entry.f_set_event_entry(lstr_event);

		// Mail and the notification entry are produced only when send_email equals "Y". Any other
		// value skips this whole block, and the result stays "Success".
		if ((bool) (send_email == new Sybase.PowerBuilder.PBString("Y")))
		{
			lstr_mail.s_officer_id = ls_act_code;
			lstr_mail.s_req_id = request_id;
			lstr_mail.s_act_id = action_id;
			// The body text is the description followed by " - Due ", the due date as dd-mm-yyyy,
			// " @ " and the due time as hh:mm AM/PM. After a line break comes the sentence that
			// the officer is responsible for this Action.
			lstr_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(request_id, action_id, ls_action_desc + new Sybase.PowerBuilder.PBString(" - Due ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)(ldt_date), new Sybase.PowerBuilder.PBString("dd-mm-yyyy")) + new Sybase.PowerBuilder.PBString(" @ ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)Sybase.PowerBuilder.PBSystemFunctions.Time((Sybase.PowerBuilder.PBAny)(ldt_act_datetime)), new Sybase.PowerBuilder.PBString("hh:mm AM/PM")) + new Sybase.PowerBuilder.PBString("\r\n") + new Sybase.PowerBuilder.PBString("You are responsible for this ") + new Sybase.PowerBuilder.PBString("Action"), new Sybase.PowerBuilder.PBString(""), new Sybase.PowerBuilder.PBString("Y"));
			lstr_mail.s_reason = ls_action_desc + new Sybase.PowerBuilder.PBString(" - You are responsible for this ") + new Sybase.PowerBuilder.PBString("Action");
			c__f_rs_send_mail.f_rs_send_mail(lstr_mail);

			// The notification entry carries the request id with action id 0 and names the officer
			// as type "A".
			lstr_notify.s_request_id = request_id;
			lstr_notify.s_action_id = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			lstr_notify.s_officer_code = ls_act_code;
			lstr_notify.s_officer_type = new Sybase.PowerBuilder.PBString("A");
			lstr_notify.s_log_type = new Sybase.PowerBuilder.PBString("S");

			lstr_notify.s_class = new Sybase.PowerBuilder.PBString("A");
			lstr_code.s_code_no = new Sybase.PowerBuilder.PBInt(6);
			lstr_code.s_key1 = ls_act_code;
			c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);

			ls_action_notify = new Sybase.PowerBuilder.PBString("Manual Action Created");
			lstr_notify.s_comments = ls_action_notify;
			lstr_notify.s_auto_ind = new Sybase.PowerBuilder.PBString("N");

			// This overwrites the "A" set a few lines above, so the entry is written with class
			// "R".
			lstr_notify.s_class = new Sybase.PowerBuilder.PBString("R");
			lstr_notify.s_sender_code = sender_code;
			// The structure is passed by reference, so the called function can change its fields.
			c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>(ref lstr_notify);
		}

		// Every path that reaches here returns "Success". The lookup, reference-row, timer,
		// statistics, event and mail steps do not change this result.
		return ls_result;
	}
}
