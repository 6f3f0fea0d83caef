/*
 * Completes one assigned action for a web-service caller and returns a c__completed_action that
 * carries a status code and message. The caller is first checked by login. The code then loads the
 * action's assignment row, writes any completion notes and, when the completed code differs from
 * the stored outcome, looks up the resulting status. It updates sr_assigned_to in an explicit
 * transaction and, after commit, logs an event, sends notifications and hands dependent-action
 * handling to the iu_act_process object. Locals are filled from each select in column order, so
 * reading la_out by position must match the select list.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
public partial class c__ws_elrilin_action : PBNonVisualObject {
	#region Methods
	/// <summary>
	/// Status values it can return: the login status when validation fails; 0 with "Success"; 2
	/// with "adhoc" when dependent processing asks for it; -1 with the database error text when the
	/// update fails; or the nonzero SQLCode of the assignment lookup with "Error - retrieving
	/// action".
	/// </summary>
	[PBFunction("ws_complete_action", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual c__completed_action ws_complete_action(PBString user_id, PBString password, PBLong action_id, PBLong request_id, PBString completed_code, PBString comments, PBDateTime completed_date) {
		PBLong ll_ret
		 = new Sybase.PowerBuilder.PBLong();
		PBLong ll_time_taken
		 = new Sybase.PowerBuilder.PBLong();
		PBLong ll_time_over
		 = new Sybase.PowerBuilder.PBLong();
		PBLong ll_time_under
		 = new Sybase.PowerBuilder.PBLong();
		PBUnboundedLongArray la_num_id
		 = new Sybase.PowerBuilder.PBUnboundedLongArray();
		PBLong ll_new_reqid
		 = new Sybase.PowerBuilder.PBLong();
		PBLong ll_new_actid
		 = new Sybase.PowerBuilder.PBLong();
		PBInt li_act_prov
		 = new Sybase.PowerBuilder.PBInt();
		PBString ls_dep_return
		 = new Sybase.PowerBuilder.PBString();
		PBString ls_service
		 = new Sybase.PowerBuilder.PBString();
		PBString ls_request
		 = new Sybase.PowerBuilder.PBString();
		PBString ls_function
		 = new Sybase.PowerBuilder.PBString();
		PBString ls_assignby
		 = new Sybase.PowerBuilder.PBString();
		PBString ls_dependtype
		 = new Sybase.PowerBuilder.PBString();
		PBString ls_finalised
		 = new Sybase.PowerBuilder.PBString();
		PBString ls_area
		 = new Sybase.PowerBuilder.PBString();
		PBString ls_status
		 = new Sybase.PowerBuilder.PBString();
		PBString ls_prov
		 = new Sybase.PowerBuilder.PBString();
		PBString ls_subarea
		 = new Sybase.PowerBuilder.PBString();
		PBString ls_res_code
		 = new Sybase.PowerBuilder.PBString();
		PBString ls_res_name
		 = new Sybase.PowerBuilder.PBString();
		PBString ls_key
		 = new Sybase.PowerBuilder.PBString();
		PBString ls_type
		 = new Sybase.PowerBuilder.PBString();
		PBString ls_table
		 = new Sybase.PowerBuilder.PBString();
		PBString ls_column
		 = new Sybase.PowerBuilder.PBString();
		PBString ls_name
		 = new Sybase.PowerBuilder.PBString();
		PBString ls_org_value
		 = new Sybase.PowerBuilder.PBString();
		PBString ls_new_value
		 = new Sybase.PowerBuilder.PBString();
		PBString ls_return
		 = new Sybase.PowerBuilder.PBString();
		PBUnboundedStringArray la_dtype
		 = new Sybase.PowerBuilder.PBUnboundedStringArray();
		PBString ls_depend_ind
		 = new Sybase.PowerBuilder.PBString();
		PBString ls_outcome
		 = new Sybase.PowerBuilder.PBString();
		PBString ls_emaily
		 = new Sybase.PowerBuilder.PBString();
		PBString ls_optional
		 = new Sybase.PowerBuilder.PBString();
		PBString ls_in_time
		 = new Sybase.PowerBuilder.PBString();
		PBString ls_act_remind
		 = new Sybase.PowerBuilder.PBString();
		PBString ls_emailf
		 = new Sybase.PowerBuilder.PBString();
		PBString ls_remp
		 = new Sybase.PowerBuilder.PBString();
		PBBoolean lb_completed
		 = new Sybase.PowerBuilder.PBBoolean();
		PBBoolean lb_inittime
		 = new Sybase.PowerBuilder.PBBoolean();
		PBBoolean lb_depends
		 = new Sybase.PowerBuilder.PBBoolean();
		PBDateTime ldt_dbdate
		 = new Sybase.PowerBuilder.PBDateTime();
		PBDateTime ldt_assigndate
		 = new Sybase.PowerBuilder.PBDateTime();
		PBDateTime ldt_duedate
		 = new Sybase.PowerBuilder.PBDateTime();
		PBDateTime ldt_startdate
		 = new Sybase.PowerBuilder.PBDateTime();
		PBDateTime ldt_comptime
		 = new Sybase.PowerBuilder.PBDateTime();
		PBDateTime ldt_completed
		 = new Sybase.PowerBuilder.PBDateTime();
		PBDateTime ldt_reqdate
		 = new Sybase.PowerBuilder.PBDateTime();
		// Shared buffer for every embedded select. It is rebuilt before each call, and its slots
		// are read back by position right after, so the order of the slots must follow the order
		// of the select list.
		Sybase.PowerBuilder.IPBValue[] la_out;
		c__login_result lst_login
		 = ((c__login_result)this.CreateInstance(typeof(c__login_result)));
		c__st_rs_taken lst_hrs
		 = ((c__st_rs_taken)this.CreateInstance(typeof(c__st_rs_taken)));
		c__st_event_ret lst_event
		 = ((c__st_event_ret)this.CreateInstance(typeof(c__st_event_ret)));
		c__st_rs_num_array lst_num_array
		 = ((c__st_rs_num_array)this.CreateInstance(typeof(c__st_rs_num_array)));
		c__st_rs_req_sum lst_req_sum
		 = ((c__st_rs_req_sum)this.CreateInstance(typeof(c__st_rs_req_sum)));
		c__st_rs_gen_notify_ret lst_email_out
		 = ((c__st_rs_gen_notify_ret)this.CreateInstance(typeof(c__st_rs_gen_notify_ret)));
		c__completed_action lst_action
		 = ((c__completed_action)this.CreateInstance(typeof(c__completed_action)));

		// The login result is cloned, so later changes to lst_login cannot reach the struct
		// returned by f_check_login. ls_res_name keeps the login message for the disconnect check
		// at the end.
		lst_login = ((c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password)));
		lb_completed = lst_login.validated;
		ll_ret = lst_login.ws_status;
		ls_res_name = lst_login.ws_message;
		// A failed login returns at once with the login's own status and message, before any
		// database work or disconnect.
		if ((bool)(lb_completed == new PBBoolean(false))) {
			lst_action.ws_status = ll_ret;
			lst_action.ws_message = ls_res_name;
			return lst_action;
		}
		// These are the default results, kept unless a later branch overrides them. They are also
		// what is returned when the completed code matches the stored outcome.
		ll_ret = new PBLong(0);
		ls_return = new PBString("Success");

		// Select
		la_out = new Sybase.PowerBuilder.IPBValue[] {
		ls_res_code};
		// Maps the caller to a responsible code by comparing user ids without regard to case. That
		// code is used as the notes author, the event officer and the notification officer.
		Sybase.PowerBuilder.DB.PBSQL.Select(
		Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {
		"select responsible_code " +
		"    from sr_responsible" +
		"    where upper (user_id)= upper (", ")" }, new Sybase.PowerBuilder.IPBValue[] {
		user_id}), new DBOutputVarInfo[] { new DBOutputVarInfo(false)}
		), new Sybase.PowerBuilder.IPBValue[] {
		user_id}, la_out, new Sybase.PowerBuilder.PBDataType[] {
		Sybase.PowerBuilder.PBDataType.String}
		, c__traveller.GetCurrentApplication().sqlca);
		ls_res_code = (PBString)la_out[0];


		//********** Find the dbms type ********************
		// Select
		la_out = new Sybase.PowerBuilder.IPBValue[] {
		ls_dependtype};
		// Reads dbms_type from sr_parameters with no where clause. The value only matters at the
		// dependency step, where "O" selects a single-space indicator instead of an empty one.
		Sybase.PowerBuilder.DB.PBSQL.Select(
		Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {
		"select dbms_type " +
		"    from sr_parameters " }, (Sybase.PowerBuilder.IPBValue[])null
		), new DBOutputVarInfo[] { new DBOutputVarInfo(false)}
		), (Sybase.PowerBuilder.IPBValue[])null, la_out, new Sybase.PowerBuilder.PBDataType[] {
		Sybase.PowerBuilder.PBDataType.String}
		, c__traveller.GetCurrentApplication().sqlca);
		ls_dependtype = (PBString)la_out[0];


		// Select
		la_out = new Sybase.PowerBuilder.IPBValue[] {
		ls_service, ls_request, li_act_prov, ldt_assigndate, ldt_duedate, ldt_startdate, ldt_dbdate, ls_assignby, ls_outcome};
		// The select list and the locals do not pair by name. position_no goes to li_act_prov,
		// booked_date and booked_time go to ldt_assigndate and ldt_duedate, and assign_date and
		// assign_time go to ldt_startdate and ldt_dbdate. reason_assigned goes to ls_assignby, and
		// action_format and responsible_code go to ls_service and ls_request, which the request
		// select later overwrites.
		Sybase.PowerBuilder.DB.PBSQL.Select(
		Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {
		"select action_format,responsible_code,position_no,booked_date,booked_time," +
		"   assign_date,assign_time,reason_assigned,outcome_code " +
		"    from sr_assigned_to" +
		"    where action_id = ", " " }, new Sybase.PowerBuilder.IPBValue[] {
		action_id}), new DBOutputVarInfo[] { new DBOutputVarInfo(false)
		, new DBOutputVarInfo(false)
		, new DBOutputVarInfo(false)
		, new DBOutputVarInfo(false)
		, new DBOutputVarInfo(false)
		, new DBOutputVarInfo(false)
		, new DBOutputVarInfo(false)
		, new DBOutputVarInfo(false)
		, new DBOutputVarInfo(false)}
		), new Sybase.PowerBuilder.IPBValue[] {
		action_id}, la_out, new Sybase.PowerBuilder.PBDataType[] {
		Sybase.PowerBuilder.PBDataType.String
		, Sybase.PowerBuilder.PBDataType.String
		, Sybase.PowerBuilder.PBDataType.Integer
		, Sybase.PowerBuilder.PBDataType.DateTime
		, Sybase.PowerBuilder.PBDataType.DateTime
		, Sybase.PowerBuilder.PBDataType.DateTime
		, Sybase.PowerBuilder.PBDataType.DateTime
		, Sybase.PowerBuilder.PBDataType.String
		, Sybase.PowerBuilder.PBDataType.String}
		, c__traveller.GetCurrentApplication().sqlca);
		ls_service = (PBString)la_out[0];
		ls_request = (PBString)la_out[1];
		li_act_prov = (PBInt)la_out[2];
		ldt_assigndate = (PBDateTime)la_out[3];
		ldt_duedate = (PBDateTime)la_out[4];
		ldt_startdate = (PBDateTime)la_out[5];
		ldt_dbdate = (PBDateTime)la_out[6];
		ls_assignby = (PBString)la_out[7];
		ls_outcome = (PBString)la_out[8];

		// ll_time_over holds the assignment select's SQLCode here, not an hour count. In
		// PowerBuilder, 0 means a row was found and 100 means none was; any nonzero code is
		// returned as the status at the bottom of the method.
		ll_time_over = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if ((bool)(ll_time_over == new PBLong(0))) {
			lb_completed = new PBBoolean(false);
			lb_depends = new PBBoolean(false);
			 //Write completion notes
			if ((bool)(!(PBSystemFunctions.IsNull(comments) | comments == new PBString("")))) {
				c__f_rs_set_actn_notes.f_rs_set_actn_notes(action_id, comments, ls_res_code);
				PBString ls_audit_user = user_id;
				ls_key = PBSystemFunctions.String(action_id);
				ls_type = new PBString("M");
				ls_table = new PBString("ACTION");
				ls_column = new PBString("NOTES");
				ls_name = new PBString("NOTES");
				ls_org_value = new PBString("");
				ls_new_value = comments;
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_audit_user, ls_table, ls_column, ls_name, ls_type, ls_key, ls_org_value, ls_new_value);
			}

			//Check for final status
			if ((bool)(PBSystemFunctions.Upper(completed_code) == PBSystemFunctions.Upper(ls_outcome))) {
				lb_completed = new PBBoolean(true);
			}
			else {
				lb_completed = new PBBoolean(false);
			}

			//Check for Dependants / Time studies
			if ((bool)(lb_completed == new PBBoolean(false))) {
				// A new process object is created on each call and stored in the instance field.
				// Every uf_ call below goes through it, so it must exist before them.
				iu_act_process = ((c__u_rs_nvo_act_process)this.CreateInstance(typeof(c__u_rs_nvo_act_process)));
				// Select
				la_out = new Sybase.PowerBuilder.IPBValue[] {
				ls_service, ls_request, ls_function, ls_prov, ls_area, ls_subarea, ls_act_remind, ll_new_reqid, ldt_reqdate, ll_new_actid};
				// Request details replace the service and request codes read from the assignment
				// row. address_id goes to ll_new_reqid, location_id to ll_new_actid, and
				// notify_cust_ind to ls_act_remind. These feed the allowance cancellation and the
				// notification test further down.
				Sybase.PowerBuilder.DB.PBSQL.Select(
				Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {
				"select service_code,request_code,function_code,provider_no,area_code,subarea_code,notify_cust_ind,address_id,request_date,location_id " +
				"    from sr_requests" +
				"    where request_id = ", " " }, new Sybase.PowerBuilder.IPBValue[] {
				request_id}), new DBOutputVarInfo[] { new DBOutputVarInfo(false)
				, new DBOutputVarInfo(false)
				, new DBOutputVarInfo(false)
				, new DBOutputVarInfo(false)
				, new DBOutputVarInfo(false)
				, new DBOutputVarInfo(false)
				, new DBOutputVarInfo(false)
				, new DBOutputVarInfo(false)
				, new DBOutputVarInfo(false)
				, new DBOutputVarInfo(false)}
				), new Sybase.PowerBuilder.IPBValue[] {
				request_id}, la_out, new Sybase.PowerBuilder.PBDataType[] {
				Sybase.PowerBuilder.PBDataType.String
				, Sybase.PowerBuilder.PBDataType.String
				, Sybase.PowerBuilder.PBDataType.String
				, Sybase.PowerBuilder.PBDataType.String
				, Sybase.PowerBuilder.PBDataType.String
				, Sybase.PowerBuilder.PBDataType.String
				, Sybase.PowerBuilder.PBDataType.String
				, Sybase.PowerBuilder.PBDataType.Long
				, Sybase.PowerBuilder.PBDataType.DateTime
				, Sybase.PowerBuilder.PBDataType.Long}
				, c__traveller.GetCurrentApplication().sqlca);
				ls_service = (PBString)la_out[0];
				ls_request = (PBString)la_out[1];
				ls_function = (PBString)la_out[2];
				ls_prov = (PBString)la_out[3];
				ls_area = (PBString)la_out[4];
				ls_subarea = (PBString)la_out[5];
				ls_act_remind = (PBString)la_out[6];
				ll_new_reqid = (PBLong)la_out[7];
				ldt_reqdate = (PBDateTime)la_out[8];
				ll_new_actid = (PBLong)la_out[9];

				// "N" stays in place when the request has no function code, because the override
				// lookup below is then skipped.
				ls_optional = new PBString("N");
				if ((bool)(!(PBSystemFunctions.IsNull(ls_function) | ls_function == new PBString("")))) {
					// Select
					la_out = new Sybase.PowerBuilder.IPBValue[] {
					ls_optional};
					Sybase.PowerBuilder.DB.PBSQL.Select(
					Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {
					"select oride_ind " +
					"    from sr_request_fncts" +
					"    where service_code = ", 
					"    and request_code = ", 
					"    and function_code = ", " " }, new Sybase.PowerBuilder.IPBValue[] {
					ls_service, ls_request, ls_function}), new DBOutputVarInfo[] { new DBOutputVarInfo(false)}
					), new Sybase.PowerBuilder.IPBValue[] {
					ls_service, ls_request, ls_function}, la_out, new Sybase.PowerBuilder.PBDataType[] {
					Sybase.PowerBuilder.PBDataType.String}
					, c__traveller.GetCurrentApplication().sqlca);
					ls_optional = (PBString)la_out[0];
				}

				// With the override off, only completion-code rows whose function_code is '' or '
				// ' match. With it on, the request's own function code must match. For example,
				// oride_ind "Y" with function "F1" looks up rows for F1 only.
				if ((bool)(ls_optional == new PBString("N"))) {
					// Select
					la_out = new Sybase.PowerBuilder.IPBValue[] {
					ls_status};
					Sybase.PowerBuilder.DB.PBSQL.Select(
					Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {
					"select status_code " +
					"    from sr_actn_comp_code" +
					"    where service_code = ", 
					"    and request_code = ", 
					"    and (function_code = '' or function_code = ' ') " +
					"  and assign_code = ", 
					"    and action_code = ", " " }, new Sybase.PowerBuilder.IPBValue[] {
					ls_service, ls_request, ls_assignby, completed_code}), new DBOutputVarInfo[] { new DBOutputVarInfo(false)}
					), new Sybase.PowerBuilder.IPBValue[] {
					ls_service, ls_request, ls_assignby, completed_code}, la_out, new Sybase.PowerBuilder.PBDataType[] {
					Sybase.PowerBuilder.PBDataType.String}
					, c__traveller.GetCurrentApplication().sqlca);
					ls_status = (PBString)la_out[0];
				}
				else {
					// Select
					la_out = new Sybase.PowerBuilder.IPBValue[] {
					ls_status};
					Sybase.PowerBuilder.DB.PBSQL.Select(
					Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {
					"select status_code " +
					"    from sr_actn_comp_code" +
					"    where service_code = ", 
					"    and request_code = ", 
					"    and function_code = ", 
					"    and assign_code = ", 
					"    and action_code = ", " " }, new Sybase.PowerBuilder.IPBValue[] {
					ls_service, ls_request, ls_function, ls_assignby, completed_code}), new DBOutputVarInfo[] { new DBOutputVarInfo(false)}
					), new Sybase.PowerBuilder.IPBValue[] {
					ls_service, ls_request, ls_function, ls_assignby, completed_code}, la_out, new Sybase.PowerBuilder.PBDataType[] {
					Sybase.PowerBuilder.PBDataType.String}
					, c__traveller.GetCurrentApplication().sqlca);
					ls_status = (PBString)la_out[0];
				}

				// Select
				la_out = new Sybase.PowerBuilder.IPBValue[] {
				ls_finalised};
				Sybase.PowerBuilder.DB.PBSQL.Select(
				Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {
				"select finalised_ind " +
				"    from sr_status_types" +
				"    where status_code = ", " " }, new Sybase.PowerBuilder.IPBValue[] {
				ls_status}), new DBOutputVarInfo[] { new DBOutputVarInfo(false)}
				), new Sybase.PowerBuilder.IPBValue[] {
				ls_status}, la_out, new Sybase.PowerBuilder.PBDataType[] {
				Sybase.PowerBuilder.PBDataType.String}
				, c__traveller.GetCurrentApplication().sqlca);
				ls_finalised = (PBString)la_out[0];

				//If finalised indicator is not 'N' or 'Y' default to 'N'
				if ((bool)(!(ls_finalised == new PBString("N") | ls_finalised == new PBString("Y")))) {
					ls_finalised = new PBString("N");
				}

				//set datetime samp to date only but time 00:00

				ldt_completed = PBSystemFunctions.DateTime(PBSystemFunctions.Date(completed_date), PBSystemFunctions.Time(new PBString("00:00:00")));
				  
				ldt_comptime = completed_date;
				  //check act reminders for this action
				ls_remp = new PBString("N");
				// The reminder statistics call is made before the update, with "N" as its final
				// argument.
				this.iu_act_process.uf_stats_act_rem(action_id, ls_service, ls_request, ls_function, ls_remp);

				//Check if completed on time
				lb_inittime = this.iu_act_process.uf_chk_if_over(ldt_assigndate, ldt_duedate, ldt_completed, ldt_comptime);
				if ((bool)(lb_inittime == new PBBoolean(false))) {
					ls_in_time = new PBString("Y");
				}
				else {
					ls_in_time = new PBString("N");
				}

				//Calc Durations
				if ((bool)(ls_finalised == new PBString("Y"))) {
					lst_hrs = ((c__st_rs_taken)PBSystemFunctions.PBClone(this.iu_act_process.uf_calc_final_time(action_id)));
					ll_time_taken = lst_hrs.s_taken_hrs;
					ll_time_over = lst_hrs.s_over_hrs;
					ll_time_under = lst_hrs.s_under_hrs;
				}
				else {
					ll_time_taken = new PBLong(0);
					ll_time_over = new PBLong(0);
					ll_time_under = new PBLong(0);
				}

				//Update Assigned To table
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

				// Update
				Sybase.PowerBuilder.DB.PBSQL.Update(
				Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new String[] {
				"update sr_assigned_to" +
				"    set outcome_code = ", 
				",   outcome_date = ", 
				",   outcome_time = ", 
				",   finalised_ind = ", 
				",   status_code = ", 
				",   in_time_ind = ", 
				",   taken_hrs = ", 
				",   over_hrs = ", 
				",   under_hrs = ", 
				"    where action_id = ", " " }, new Sybase.PowerBuilder.IPBValue[] {
				completed_code, ldt_completed, ldt_comptime, ls_finalised, ls_status, ls_in_time, ll_time_taken, ll_time_over, ll_time_under, action_id}
				), new Sybase.PowerBuilder.IPBValue[] {
				completed_code, ldt_completed, ldt_comptime, ls_finalised, ls_status, ls_in_time, ll_time_taken, ll_time_over, ll_time_under, action_id}
				, c__traveller.GetCurrentApplication().sqlca);
				// All of the event, notification and dependency work below runs only after the
				// update has been committed.
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0))) {
					Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					// Writes an event record of class "A", type "Detail", keyed by the action id
					// and credited to the caller's responsible code.
					lst_event.s_key_id.AssignFrom((PBDecimal)action_id);
					lst_event.s_class = new PBString("A");
					lst_event.s_type = new PBString("Detail");
					lst_event.s_desc = new PBString("Details Completed");
					lst_event.s_officer = ls_res_code;
					c__f_set_event_entry.f_set_event_entry(lst_event);
					// A status of "CANALLOW", in any case, cancels the annual allowance. The
					// address id is passed when it is nonzero; otherwise the location id is. For
					// example, address_id 0 and location_id 57 pass 57.
					if ((bool)(PBSystemFunctions.Upper(ls_status) == new PBString("CANALLOW"))) {
						if ((bool)(ll_new_reqid == new PBLong(0))) {
							this.iu_act_process.uf_cancel_annual_allowance(ll_new_actid, request_id, ls_service, ls_request, ls_function, ldt_reqdate, user_id);
						}
						else {
							this.iu_act_process.uf_cancel_annual_allowance(ll_new_reqid, request_id, ls_service, ls_request, ls_function, ldt_reqdate, user_id);
						}
					}

					// Select
					la_out = new Sybase.PowerBuilder.IPBValue[] {
					ls_emaily, ls_emailf};
					// Reads the email and SMS flags for this request, function, position and
					// assignment reason. The position value is the position_no read into
					// li_act_prov.
					Sybase.PowerBuilder.DB.PBSQL.Select(
					Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {
					"select cust_email_ind,cust_sms_ind " +
					"    from sr_req_profile" +
					"    where service_code = ", 
					"    and request_code = ", 
					"    and function_code = ", 
					"    and position_no = ", 
					"    and assign_code = ", 
					" " }, new Sybase.PowerBuilder.IPBValue[] {
					ls_service, ls_request, ls_function, li_act_prov, ls_assignby}), new DBOutputVarInfo[] { new DBOutputVarInfo(false)
					, new DBOutputVarInfo(false)}
					), new Sybase.PowerBuilder.IPBValue[] {
					ls_service, ls_request, ls_function, li_act_prov, ls_assignby}, la_out, new Sybase.PowerBuilder.PBDataType[] {
					Sybase.PowerBuilder.PBDataType.String
					, Sybase.PowerBuilder.PBDataType.String}
					, c__traveller.GetCurrentApplication().sqlca);
					ls_emaily = (PBString)la_out[0];
					ls_emailf = (PBString)la_out[1];
					// Notification is sent when either flag is "Y" and the request's
					// notify_cust_ind is not "N". An event of "W" and a name id of 0 are passed.
					// The sent flags and messages are stored in instance fields and copied onto
					// the result.
					if ((bool)(ls_emaily == new PBString("Y") | ls_emailf == new PBString("Y")) && !(bool)(ls_act_remind == new PBString("N"))) {
						lst_email_out.s_req_id = request_id;
						lst_email_out.s_act_id = action_id;
						lst_email_out.s_name_id = new PBLong(0);
						lst_email_out.s_event = new PBString("W");
						lst_email_out.s_service = ls_service;
						lst_email_out.s_request = ls_request;
						lst_email_out.s_function = ls_function;
						lst_email_out.s_event_officer = ls_res_code;
						lst_email_out.s_sms = ls_emailf;
						lst_email_out.s_email = ls_emaily;
						lst_email_out = ((c__st_rs_gen_notify_ret)PBSystemFunctions.PBClone(c__f_rs_gen_notify.f_rs_gen_notify(lst_email_out)));
						ib_sms_sent = lst_email_out.s_sms_sent;
						istr_sms_msg = lst_email_out.s_sms_msg;
						ib_email_sent = lst_email_out.s_email_sent;
						istr_email_msg = lst_email_out.s_email_msg;
						lst_action.sms_sent = ib_sms_sent;
						lst_action.email_sent = ib_email_sent;
						lst_action.sms_msg = istr_sms_msg;
						lst_action.email_msg = istr_email_msg;
					}

					// The new-action statistics call runs for every committed completion, whether
					// or not a notification was sent.
					this.iu_act_process.uf_stats_act_new(action_id, ls_service, ls_request, ls_function, new PBString("N"));
					//Call function to bypass / mark dependendant actions
					if ((bool)(ls_optional == new PBString("N") | PBSystemFunctions.IsNull(ls_function))) {
						if ((bool)(ls_dependtype == new PBString("O"))) {
							ls_depend_ind = new PBString(" ");
						}
						else {
							ls_depend_ind = new PBString("");
						}

					}
					else {
						ls_depend_ind = ls_function;
					}
					  
					// lb_depends is still false here. The returned id and type arrays are copied
					// into the request summary, which, together with the request's area and
					// override context, drives uf_process_dependant_actions.
					lst_num_array = ((c__st_rs_num_array)PBSystemFunctions.PBClone(this.iu_act_process.uf_chk_depend_acts(li_act_prov, ls_service, ls_request, ls_depend_ind, completed_code, action_id, request_id, ls_assignby, lb_depends)));
					la_num_id.AssignFrom(lst_num_array.s_num_id);
					la_dtype.AssignFrom(lst_num_array.s_type);
					lst_req_sum.s_array.AssignFrom(la_dtype);
					lst_req_sum.s_anums.AssignFrom(la_num_id);
					lst_req_sum.s_request_id = request_id;
					lst_req_sum.s_action_id = action_id;
					lst_req_sum.s_service = ls_service;
					lst_req_sum.s_request = ls_request;
					lst_req_sum.s_function = ls_function;
					lst_req_sum.s_oride = ls_optional;
					lst_req_sum.s_prov = ls_prov;
					lst_req_sum.s_area = ls_area;
					lst_req_sum.s_sarea = ls_subarea;
					lst_req_sum.s_act_reqd = ls_assignby;
					lst_req_sum.s_user_id = user_id;
					lst_req_sum = ((c__st_rs_req_sum)PBSystemFunctions.PBClone(this.iu_act_process.uf_process_dependant_actions(lst_req_sum)));
					ls_dep_return = lst_req_sum.s_return;
					// Notifications sent during dependent processing are reported in the separate
					// "on_comp" fields, so they do not overwrite the ones from the direct
					// notification above.
					ib_fsms_sent = lst_req_sum.s_sms_sent;
					ib_femail_sent = lst_req_sum.s_email_sent;
					istr_fsms_msg = lst_req_sum.s_sms_msg;
					istr_femail_msg = lst_req_sum.s_email_msg;
					lst_action.sms_sent_on_comp = ib_fsms_sent;
					lst_action.email_sent_on_comp = ib_femail_sent;
					lst_action.sms_msg_on_comp = istr_fsms_msg;
					lst_action.email_msg_on_comp = istr_femail_msg;
					// An "adhoc" reply fills the result with the next position, due date, priority
					// and officer details from the summary and returns status 2. officer_type is
					// taken from the summary's s_weekend field as it stands.
					if ((bool)(ls_dep_return == new PBString("adhoc"))) {
						lst_action.request_id = request_id;
						lst_action.action_id = action_id;
						lst_action.position_no_arr.AssignFrom(lst_req_sum.s_anums);
						lst_action.position_no = (PBLong)lst_req_sum.s_position;
						lst_action.act_level_arr.AssignFrom(lst_req_sum.s_array);
						lst_action.reason_assigned = lst_req_sum.s_task;
						lst_action.bypass = lst_req_sum.s_flag;
						lst_action.due_date = lst_req_sum.s_datetime;
						lst_action.priority = lst_req_sum.s_priority;
						lst_action.officer_name = lst_req_sum.s_officer;
						lst_action.officer_code = lst_req_sum.s_officer_code;
						lst_action.officer_type = lst_req_sum.s_weekend;
						ll_ret = new PBLong(2);
						ls_return = new PBString("adhoc");
					}

				}
				else {
					// The error text is read before Rollback because Rollback resets sqlca's error
					// fields. The method then returns -1 with that text.
					ls_name = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
					Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					ll_ret = new PBLong(-1);
					ls_return = ls_name;
				}

			}

		}
		else {
			// Returns the assignment select's SQLCode, for example 100 when no sr_assigned_to row
			// exists for the action id.
			ll_ret = ll_time_over;
			ls_return = new PBString("Error - retrieving action");
		}

		lst_action.ws_status = ll_ret;
		lst_action.ws_message = ls_return;
		// ll_time_under is reused for a Pos result, which is 0 when the login message does not
		// contain "database". Only in that case is the sqlca transaction disconnected before
		// returning.
		ll_time_under = PBSystemFunctions.Pos(ls_res_name, new PBString("database"));
		if ((bool)(ll_time_under == new PBLong(0))) {
			Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}

		return lst_action;
	}
	#endregion

}
