public partial class c__ws_traveller :Sybase.PowerBuilder.PBNonVisualObject {

	/// <summary>
	/// Returns an officer summary for officer_code. It first checks user_id and password through
	/// f_check_login. It then reads the officer's row from sr_responsible, followed by the
	/// officer's requests and assigned actions whose finalised_ind is not 'Y'. Each request and
	/// action gets looked-up names and base64-encoded text and comments. A failed login or an
	/// unknown officer code yields a summary carrying only ws_status and ws_message. Two
	/// transactions are in play: the application's sqlca runs the officer select and the two outer
	/// cursors, while a second transaction, sqlca_traveller, carries the lookups and nested
	/// cursors.
	/// </summary>
	[Sybase.PowerBuilder.PBFunction("ws_get_officer_summary", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual c__officer_summary ws_get_officer_summary(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBString officer_code)
	{
		// ll_ws_status and ls_out_message carry the login outcome. ls_out_message is also searched
		// for the text "database" at both exits that connect, and that result decides whether the
		// application transaction is stopped.
		Sybase.PowerBuilder.PBLong ll_ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
		// i_cnt is reused as a 1-based slot counter. It is incremented once for the officer row,
		// then reset to 0 before the request loop and again before the action loop, so request_det
		// and action_det each fill from index 1. For example, two open requests and three open
		// actions give request_det slots 1 and 2 and action_det slots 1 to 3.
		Sybase.PowerBuilder.PBLong i_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong w_status = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_request_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBUnboundedLongArray la_request_list = new Sybase.PowerBuilder.PBUnboundedLongArray();
		Sybase.PowerBuilder.PBLong ll_position_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_after_pos_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_action_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		// li_response_cnt holds the SQLCode of the latest action-comment fetch and is the
		// condition of that while loop. It is set back to 0 before each action's comment cursor is
		// read, so the first fetch for every action runs.
		Sybase.PowerBuilder.PBLong li_response_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ls_responsible_code = Sybase.PowerBuilder.PBString.DefaultValue;
		// ls_surname is filled by the officer select, then overwritten by each responsible-officer
		// and action-officer name lookup in the loops. officer_det is cloned before those loops
		// run, so the later writes do not reach it.
		Sybase.PowerBuilder.PBString ls_surname = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_given_names = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_telephone = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_supervisor_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_user_id = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_mail_id = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_group_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_status_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_other_officer = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_terminate_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_fax_no = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_computer_point = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_comments = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_profile_name = Sybase.PowerBuilder.PBString.DefaultValue;
		// ls_profile_password is fetched with the officer row but is not copied into the summary;
		// see where profile_password is assigned.
		Sybase.PowerBuilder.PBString ls_profile_password = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_mail_client_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_calendar_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_user_profile = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_security_group = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_case_mgr = Sybase.PowerBuilder.PBString.DefaultValue;
		// ls_div_code and ls_dep_code are shared between the officer select and the action loop.
		// Each action fetch overwrites them with that action's codes, and those values then drive
		// the division and department lookups.
		Sybase.PowerBuilder.PBString ls_div_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_dep_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_def_printer = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_mobile_no = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_location = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_officer_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_level_no = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_out_message = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_service_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_request_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_function_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_finalised_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_officer_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_description = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_part_text = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_service_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_request_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_function_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_responsible_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_resp_given_names = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_request_id = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_action_key = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_comment_officer = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_action_comment = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_comment_surname = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_comment_given_names = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_action_officer = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_outcome_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_reason_assigned = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_status_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_action_finalised_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_in_time_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_priority_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_skip_time_taken = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_change_booked_date = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_change_action_reqd = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_change_action_officer = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_change_priority = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_escalated_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_action_format = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_action_officer_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_div_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_dep_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_priority = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_outcome_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_reason_assigned_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_status = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBBoolean lb_validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		Sybase.PowerBuilder.PBDate ld_key_date = Sybase.PowerBuilder.PBDate.DefaultValue;
		Sybase.PowerBuilder.PBTime lt_key_time = Sybase.PowerBuilder.PBTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime ldtm_request = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime ldtm_booked = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		// The comment cursors return the date and the time as two separate datetimes. Only the
		// date part of the first and the time part of the second are used when each comment line
		// is formatted.
		Sybase.PowerBuilder.PBDateTime ldtm_key_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime ldtm_key_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime ldtm_assigned = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime ldtm_outcome = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime ldtm_due = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		
		// The result containers are created through the current PowerBuilder session.
		// s_request_det is one instance reused for every request row and cloned on append.
		// s_action_det is replaced with a fresh instance for each action row.
		c__officer_summary s_officer_summary = (c__officer_summary)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__officer_summary));
		c__officer_details s_officer_det = (c__officer_details)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__officer_details));
		c__request_details s_request_det = (c__request_details)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_details));
		c__action_details s_action_det = (c__action_details)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_details));
		// This instance is replaced straight away by a clone of f_check_login's result.
		c__login_result st_check_login = (c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		 
		// sqlca_traveller stays null unless the login succeeds; it is then created and connected.
		// The code stops it both on the invalid-officer return and after the action loop.
		Sybase.PowerBuilder.PBTransaction sqlca_traveller = null;
		// cur_requests and cur_actions run on the application transaction. The other three cursors
		// run on sqlca_traveller and are reconstructed, opened and closed once per request or
		// action row.
		Sybase.PowerBuilder.DB.DBCursor cur_requests = null;
		Sybase.PowerBuilder.DB.DBCursor cur_request_text = null;
		Sybase.PowerBuilder.DB.DBCursor cur_request_cmnt = null;
		Sybase.PowerBuilder.DB.DBCursor cur_actions = null;
		Sybase.PowerBuilder.DB.DBCursor cur_action_cmnt = null;
		// lv_values is a scratch array rebuilt before each select or fetch. It carries the current
		// host variables in, receives the fetched values, and those are then copied back into the
		// named locals by index. Its order must match the select column list and the PBDataType
		// array exactly, or values land in the wrong locals or fail the casts.
		Sybase.PowerBuilder.IPBValue[] lv_values;
		// This native session handle is passed to the PBSQL calls. It is read once here, while the
		// final Stop reads the same CurrentSession.rtthis property directly.
		System.IntPtr lp_session = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
		
		// The login result is cloned so the local struct is a separate copy of what f_check_login
		// returned. Only validated, ws_status and ws_message are read from it.
		st_check_login = (c__login_result)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)c__f_check_login.f_check_login(user_id, password));
		lb_validated = st_check_login.validated;
		ll_ws_status = st_check_login.ws_status;
		ls_out_message = st_check_login.ws_message;
		// On a failed login no query runs in this method. Control goes straight to the shared
		// tail, which may still stop the application transaction, depending on the message text.
		if((bool)(lb_validated == new Sybase.PowerBuilder.PBBoolean(false))) {
			s_officer_summary.ws_status = ll_ws_status;
			s_officer_summary.ws_message = ls_out_message;
		} else { 
			// Start back end connection
			sqlca_traveller = (Sybase.PowerBuilder.PBTransaction)CreateInstance(typeof(Sybase.PowerBuilder.PBTransaction));
			// Only DBMS, Database, ServerName and DBParm are copied from the application's sqlca.
			// Any other property of the new transaction is left as the fresh instance has it.
			sqlca_traveller.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			sqlca_traveller.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			sqlca_traveller.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			sqlca_traveller.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			// This connects the second transaction. From here the application sqlca and
			// sqlca_traveller each keep their own SQLCode. That separation lets the outer loops
			// test the application SQLCode while nested lookups run on sqlca_traveller.
			Sybase.PowerBuilder.DB.PBSQL.Start(lp_session, sqlca_traveller, (bool)c__traveller.GetCurrentApplication().FreeDBLibraries);
			// Officer details
			lv_values = new Sybase.PowerBuilder.IPBValue[]{ls_responsible_code, ls_surname, ls_given_names, ls_telephone, ls_supervisor_code, ls_user_id, ls_mail_id, ls_group_code, ls_status_ind, ls_other_officer, ls_terminate_ind, ls_fax_no, ls_level_no, ls_div_code, ls_dep_code, ls_def_printer, ls_mobile_no, ls_location, ls_officer_type, ls_computer_point, ls_comments, ls_profile_name, ls_profile_password, ls_mail_client_type, ls_calendar_code, ls_user_profile, ls_security_group, ls_case_mgr};
			// This singleton select of the officer row runs on the application transaction, named
			// in the last argument, with officer_code bound as the only parameter. The 28 output
			// columns come back in lv_values in select-list order and are unpacked by index below.
			// Adding or moving a column means changing the SQL, the output-info and type arrays,
			// lv_values and the unpack lines together.
			Sybase.PowerBuilder.DB.PBSQL.Select(lp_session,
				new Sybase.PowerBuilder.DB.DBStatement(
					new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select responsible_code,surname,given_names,telephone,supervisor_code,user_id,   mail_id,group_code,status_ind,other_officer,terminate_ind,fax_no,   level_no,div_code,dep_code,def_printer,mobile_no,location,officer_type,   computer_point,comments,profile_name,profile_password,mail_client_type,   calendar_code,user_profile,security_group,case_mgr     from sr_responsible    where responsible_code = ", "    order by surname,given_names "}, new Sybase.PowerBuilder.IPBValue[]{officer_code}),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),
				new Sybase.PowerBuilder.IPBValue[]{officer_code},
				lv_values,
				new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String},
				c__traveller.GetCurrentApplication().sqlca);
			ls_responsible_code = (Sybase.PowerBuilder.PBString)lv_values[0];
			ls_surname = (Sybase.PowerBuilder.PBString)lv_values[1];
			ls_given_names = (Sybase.PowerBuilder.PBString)lv_values[2];
			ls_telephone = (Sybase.PowerBuilder.PBString)lv_values[3];
			ls_supervisor_code = (Sybase.PowerBuilder.PBString)lv_values[4];
			ls_user_id = (Sybase.PowerBuilder.PBString)lv_values[5];
			ls_mail_id = (Sybase.PowerBuilder.PBString)lv_values[6];
			ls_group_code = (Sybase.PowerBuilder.PBString)lv_values[7];
			ls_status_ind = (Sybase.PowerBuilder.PBString)lv_values[8];
			ls_other_officer = (Sybase.PowerBuilder.PBString)lv_values[9];
			ls_terminate_ind = (Sybase.PowerBuilder.PBString)lv_values[10];
			ls_fax_no = (Sybase.PowerBuilder.PBString)lv_values[11];
			ls_level_no = (Sybase.PowerBuilder.PBString)lv_values[12];
			ls_div_code = (Sybase.PowerBuilder.PBString)lv_values[13];
			ls_dep_code = (Sybase.PowerBuilder.PBString)lv_values[14];
			ls_def_printer = (Sybase.PowerBuilder.PBString)lv_values[15];
			ls_mobile_no = (Sybase.PowerBuilder.PBString)lv_values[16];
			ls_location = (Sybase.PowerBuilder.PBString)lv_values[17];
			ls_officer_type = (Sybase.PowerBuilder.PBString)lv_values[18];
			ls_computer_point = (Sybase.PowerBuilder.PBString)lv_values[19];
			ls_comments = (Sybase.PowerBuilder.PBString)lv_values[20];
			ls_profile_name = (Sybase.PowerBuilder.PBString)lv_values[21];
			ls_profile_password = (Sybase.PowerBuilder.PBString)lv_values[22];
			ls_mail_client_type = (Sybase.PowerBuilder.PBString)lv_values[23];
			ls_calendar_code = (Sybase.PowerBuilder.PBString)lv_values[24];
			ls_user_profile = (Sybase.PowerBuilder.PBString)lv_values[25];
			ls_security_group = (Sybase.PowerBuilder.PBString)lv_values[26];
			ls_case_mgr = (Sybase.PowerBuilder.PBString)lv_values[27];
			// A nonzero SQLCode on the application transaction, whether no row was found or the
			// select failed, is treated as an invalid officer code and ends the call.
			if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
				// This counts the officer row, but i_cnt is reset before the request loop, so this
				// value never indexes anything.
				i_cnt++;
				s_officer_det.responsible_code = ls_responsible_code;
				s_officer_det.surname = ls_surname;
				s_officer_det.given_names = ls_given_names;
				s_officer_det.telephone = ls_telephone;
				s_officer_det.supervisor_code = ls_supervisor_code;
				s_officer_det.user_id = ls_user_id;
				s_officer_det.mail_id = ls_mail_id;
				s_officer_det.group_code = ls_group_code;
				s_officer_det.status_ind = ls_status_ind;
				s_officer_det.other_officer = ls_other_officer;
				s_officer_det.terminate_ind = ls_terminate_ind;
				s_officer_det.fax_no = ls_fax_no;
				s_officer_det.level_no = ls_level_no;
				s_officer_det.div_code = ls_div_code;
				s_officer_det.dep_code = ls_dep_code;
				s_officer_det.default_printer = ls_def_printer;
				s_officer_det.mobile_no = ls_mobile_no;
				s_officer_det.location = ls_location;
				s_officer_det.officer_type = ls_officer_type;
				// The computer_point column is returned in the provider_no field, and def_printer
				// in default_printer, so field names and column names differ here.
				s_officer_det.provider_no = ls_computer_point;
				s_officer_det.comments = ls_comments;
				s_officer_det.profile_name = ls_profile_name;
				// The profile password read from the table is not passed on: the field receives
				// the PBString default instead of ls_profile_password.
				s_officer_det.profile_password = Sybase.PowerBuilder.PBString.DefaultValue;
				s_officer_det.mail_client_type = ls_mail_client_type;
				s_officer_det.calendar_code = ls_calendar_code;
				s_officer_det.user_profile = ls_user_profile;
				s_officer_det.security_group = ls_security_group;
				s_officer_det.case_mgr = ls_case_mgr;
				// The clone makes officer_det in the summary a copy separate from the local
				// working struct.
				s_officer_summary.officer_det = (c__officer_details)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)s_officer_det);
			} else { 
				// On this early exit the summary gets status -1 and a fixed message, and both
				// transactions are released before returning. This return bypasses the shared
				// tail, so its conditional stop of the application transaction is repeated here.
				s_officer_summary.ws_message = new Sybase.PowerBuilder.PBString("Invalid Officer Code");
				s_officer_summary.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(-1);
				Sybase.PowerBuilder.DB.PBSQL.Stop(lp_session, sqlca_traveller);
				// The same rule as the tail applies: the application transaction is stopped only
				// when the login message does not contain "database". Pos returns 0 when the
				// substring is absent, and the match is case-sensitive, so "Database" would not
				// count.
				if((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_out_message, new Sybase.PowerBuilder.PBString("database")) == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
					Sybase.PowerBuilder.DB.PBSQL.Stop(lp_session, c__traveller.GetCurrentApplication().sqlca);
				}
				return s_officer_summary;
			} 
			// now do all the requests. 
			i_cnt = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			// These are the officer's requests whose finalised_ind is not 'Y', fetched on the
			// application transaction. Under standard SQL null rules, a row with a null
			// finalised_ind fails the <> 'Y' test and is not returned.
			cur_requests = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c2", new string[]{"   select request_id,service_code,request_code,function_code,request_time,booked_time,finalised_ind,responsible_code    from sr_requests    where sr_requests.responsible_code = ", " and sr_requests.finalised_ind <> 'Y' "}, new Sybase.PowerBuilder.IPBValue[]{officer_code}, c__traveller.GetCurrentApplication().sqlca);
			Sybase.PowerBuilder.DB.PBSQL.Open(lp_session, cur_requests);
			// This is a fetch-then-test loop: the body runs at least once, and the while condition
			// re-reads the application SQLCode. Inside the loop only the outer fetch touches that
			// code, because every nested query uses sqlca_traveller. When the cursor is exhausted
			// the fetch sets a nonzero code, the guarded block is skipped, and the loop ends.
			do {
				lv_values = new Sybase.PowerBuilder.IPBValue[]{ll_request_id, ls_service_code, ls_request_code, ls_function_code, ldtm_request, ldtm_booked, ls_finalised_ind, ls_officer_code};
				Sybase.PowerBuilder.DB.PBSQL.Fetch(lp_session, (Sybase.PowerBuilder.DB.DBDeclaration)cur_requests,
					new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next),
					new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.DateTime,Sybase.PowerBuilder.PBDataType.DateTime,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String},
					lv_values);
				ll_request_id = (Sybase.PowerBuilder.PBLong)lv_values[0];
				ls_service_code = (Sybase.PowerBuilder.PBString)lv_values[1];
				ls_request_code = (Sybase.PowerBuilder.PBString)lv_values[2];
				ls_function_code = (Sybase.PowerBuilder.PBString)lv_values[3];
				ldtm_request = (Sybase.PowerBuilder.PBDateTime)lv_values[4];
				ldtm_booked = (Sybase.PowerBuilder.PBDateTime)lv_values[5];
				ls_finalised_ind = (Sybase.PowerBuilder.PBString)lv_values[6];
				ls_officer_code = (Sybase.PowerBuilder.PBString)lv_values[7];
				// Only a successful fetch produces a request entry. i_cnt then gives its 1-based
				// slot, and the same slot number is used for la_request_list and request_det.
				if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
					i_cnt++;
					((Sybase.PowerBuilder.PBArray)la_request_list)[((Sybase.PowerBuilder.PBUnboundedArray)la_request_list).Extend((int)i_cnt)] = ll_request_id;
					// s_request_det is reused across rows, so every field written here and below
					// is overwritten for each request. A field set only conditionally has to be
					// cleared first, as function_name is.
					s_request_det.request_id = ll_request_id;
					s_request_det.request_datetime = ldtm_request;
					s_request_det.due_datetime = ldtm_booked;
					s_request_det.finalised_ind = ls_finalised_ind;
					// get service name 
					ls_service_name = new Sybase.PowerBuilder.PBString("");
					lv_values = new Sybase.PowerBuilder.IPBValue[]{ls_service_name};
					Sybase.PowerBuilder.DB.PBSQL.Select(lp_session,
						new Sybase.PowerBuilder.DB.DBStatement(
							new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select service_name     from sr_service_types    where service_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{ls_service_code}),
							new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),
						new Sybase.PowerBuilder.IPBValue[]{ls_service_code}, lv_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, sqlca_traveller);
					ls_service_name = (Sybase.PowerBuilder.PBString)lv_values[0];
					if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_service_name)) {
						ls_service_name = new Sybase.PowerBuilder.PBString("");
					} 
					s_request_det.service_name = ls_service_name;
					// get request name 
					ls_request_name = new Sybase.PowerBuilder.PBString("");
					lv_values = new Sybase.PowerBuilder.IPBValue[]{ls_request_name};
					Sybase.PowerBuilder.DB.PBSQL.Select(lp_session,
						new Sybase.PowerBuilder.DB.DBStatement(
							new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select request_name     from sr_request_types    where service_code = ", "    and request_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{ls_service_code, ls_request_code}),
							new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),
						new Sybase.PowerBuilder.IPBValue[]{ls_service_code, ls_request_code}, lv_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, sqlca_traveller);
					// The request type name is selected by service_code and request_code together,
					// so the same request_code under two services is looked up separately.
					ls_request_name = (Sybase.PowerBuilder.PBString)lv_values[0];
					if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_request_name)) {
						ls_request_name = new Sybase.PowerBuilder.PBString("");
					} 
					s_request_det.request_name = ls_request_name;
					// function_name is reset for every row because s_request_det is reused.
					// Without this, a request with no function code would carry the previous
					// request's function_name.
					s_request_det.function_name = new Sybase.PowerBuilder.PBString("");
					// The function lookup runs only when function_code is neither null nor empty.
					// For example, a code of "" skips the query and leaves function_name empty.
					if((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_function_code) | ls_function_code == new Sybase.PowerBuilder.PBString(""))) {
						ls_function_name = new Sybase.PowerBuilder.PBString("");
						lv_values = new Sybase.PowerBuilder.IPBValue[]{ls_function_name};
						Sybase.PowerBuilder.DB.PBSQL.Select(lp_session,
							new Sybase.PowerBuilder.DB.DBStatement(
								new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select function_name     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{ls_service_code, ls_request_code, ls_function_code}),
								new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),
							new Sybase.PowerBuilder.IPBValue[]{ls_service_code, ls_request_code, ls_function_code}, lv_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, sqlca_traveller);
						ls_function_name = (Sybase.PowerBuilder.PBString)lv_values[0];
						if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_function_name)) {
							ls_function_name = new Sybase.PowerBuilder.PBString("");
						} 
						s_request_det.function_name = ls_function_name;
					}
					// get name of the responsible officer 
					ls_responsible_name = new Sybase.PowerBuilder.PBString("");
					// This looks up the name for ls_officer_code, the responsible_code fetched
					// with the request. Because the cursor filters on officer_code, it names the
					// same officer as the summary. The shared ls_surname and ls_resp_given_names
					// are overwritten here.
					lv_values = new Sybase.PowerBuilder.IPBValue[]{ls_surname, ls_resp_given_names};
					Sybase.PowerBuilder.DB.PBSQL.Select(lp_session,
						new Sybase.PowerBuilder.DB.DBStatement(
							new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select surname,given_names     from sr_responsible    where responsible_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{ls_officer_code}),
							new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),
						new Sybase.PowerBuilder.IPBValue[]{ls_officer_code}, lv_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String}, sqlca_traveller);
					ls_surname = (Sybase.PowerBuilder.PBString)lv_values[0];
					ls_resp_given_names = (Sybase.PowerBuilder.PBString)lv_values[1];
					if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_surname)) {
						ls_surname = new Sybase.PowerBuilder.PBString("");
					} 
					if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_resp_given_names)) {
						ls_resp_given_names = new Sybase.PowerBuilder.PBString("");
					} 
					// Given names and surname are joined with one space and trimmed, so a missing
					// part leaves no stray space. For example, "<given>" with an empty surname
					// gives "<given> " and trims to "<given>"; two empty parts give an empty
					// string.
					ls_responsible_name = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_resp_given_names + new Sybase.PowerBuilder.PBString(" ") + ls_surname);
					s_request_det.officer_responsible_name = ls_responsible_name;
					ls_part_text = new Sybase.PowerBuilder.PBString("");
					ls_description = new Sybase.PowerBuilder.PBString("");
					// The description is read as text parts in part_no order on sqlca_traveller
					// and concatenated with no separator. A new cursor declaration is built per
					// request because ll_request_id is passed in as its parameter when the
					// declaration is constructed.
					cur_request_text = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c3", new string[]{"select part_text from sr_req_det_texts    where request_id = ", " order by request_id,part_no asc "}, new Sybase.PowerBuilder.IPBValue[]{ll_request_id}, sqlca_traveller);
					Sybase.PowerBuilder.DB.PBSQL.Open(lp_session, cur_request_text);
					do {
						lv_values = new Sybase.PowerBuilder.IPBValue[]{ls_part_text};
						Sybase.PowerBuilder.DB.PBSQL.Fetch(lp_session, (Sybase.PowerBuilder.DB.DBDeclaration)cur_request_text,
							new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next),
							new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String},
							lv_values);
						ls_part_text = (Sybase.PowerBuilder.PBString)lv_values[0];
						// The break tests sqlca_traveller before the fetched part is used, so the
						// end-of-cursor fetch adds nothing. A null part becomes an empty string,
						// because concatenating a null in PowerBuilder would make the whole
						// description null.
						if((bool)(sqlca_traveller.SQLCode != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) break;
						if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_part_text)) {
							ls_part_text = new Sybase.PowerBuilder.PBString("");
						} 
						ls_description = ls_description + ls_part_text;
					} while((bool)(sqlca_traveller.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)));
					// The text cursor is closed before the comment cursor for the same request is
					// declared and opened on the same transaction.
					Sybase.PowerBuilder.DB.PBSQL.Close(lp_session, (Sybase.PowerBuilder.DB.DBDeclaration)cur_request_text);
					// add this to allow for problems with escape characters 
					s_request_det.request_description = c__f_encode_base64_string.f_encode_base64_string(ls_description);
					// get officer comments 
					ls_description = new Sybase.PowerBuilder.PBString("");
					ls_part_text = new Sybase.PowerBuilder.PBString("");
					// sr_comments.key_code is matched against a string, so the numeric request id
					// is converted first; for example, request 1234 is bound as "1234".
					ls_request_id = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_request_id);
					// Request comments are the rows with key_class 'R' for this request, joined to
					// sr_responsible for the commenter's names and ordered newest key_time first.
					// Because it is an inner join, a comment whose responsible_code has no
					// sr_responsible row is not returned.
					cur_request_cmnt = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c4", new string[]{"declare C1 cursor for    select sr_comments.key_date,sr_comments.key_time,sr_comments.responsible_code,sr_comments.comment_txt,sr_responsible.surname,sr_responsible.given_names    from sr_comments,sr_responsible    where sr_comments.responsible_code = sr_responsible.responsible_code    and sr_comments.key_code = ", "    and sr_comments.key_class = 'R'    order by sr_comments.key_time desc "}, new Sybase.PowerBuilder.IPBValue[]{ls_request_id}, sqlca_traveller);
					Sybase.PowerBuilder.DB.PBSQL.Open(lp_session, cur_request_cmnt);
					do {
						lv_values = new Sybase.PowerBuilder.IPBValue[]{ldtm_key_date, ldtm_key_time, ls_comment_officer, ls_action_comment, ls_comment_surname, ls_comment_given_names};
						Sybase.PowerBuilder.DB.PBSQL.Fetch(lp_session, (Sybase.PowerBuilder.DB.DBDeclaration)cur_request_cmnt,
							new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next),
							new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.DateTime,Sybase.PowerBuilder.PBDataType.DateTime,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String},
							lv_values);
						ldtm_key_date = (Sybase.PowerBuilder.PBDateTime)lv_values[0];
						ldtm_key_time = (Sybase.PowerBuilder.PBDateTime)lv_values[1];
						ls_comment_officer = (Sybase.PowerBuilder.PBString)lv_values[2];
						ls_action_comment = (Sybase.PowerBuilder.PBString)lv_values[3];
						ls_comment_surname = (Sybase.PowerBuilder.PBString)lv_values[4];
						ls_comment_given_names = (Sybase.PowerBuilder.PBString)lv_values[5];
						if((bool)(sqlca_traveller.SQLCode != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) break;
						// Each comment becomes a block of the form "<date as dd-mmm-yy> @ 02:30 PM
						// by <given> <surname>", followed by CRLF, the comment text and another
						// CRLF. Blocks are appended in fetch order to ls_description.
						ld_key_date = Sybase.PowerBuilder.PBSystemFunctions.Date((Sybase.PowerBuilder.PBAny)ldtm_key_date);
						ls_part_text = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ld_key_date, new Sybase.PowerBuilder.PBString("dd-mmm-yy"));
						ls_description = ls_description + ls_part_text;
						lt_key_time = Sybase.PowerBuilder.PBSystemFunctions.Time((Sybase.PowerBuilder.PBAny)ldtm_key_time);
						ls_part_text = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)lt_key_time, new Sybase.PowerBuilder.PBString("hh:mm AM/PM"));
						ls_description = ls_description + new Sybase.PowerBuilder.PBString(" @ ") + ls_part_text;
						// Null names and comment text are replaced by empty strings before
						// concatenation. In PowerBuilder, joining a null string makes the whole
						// result null, which would wipe the accumulated text.
						if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_comment_surname)) {
							ls_comment_surname = new Sybase.PowerBuilder.PBString("");
						} 
						if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_comment_given_names)) {
							ls_comment_given_names = new Sybase.PowerBuilder.PBString("");
						} 
						if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_action_comment)) {
							ls_action_comment = new Sybase.PowerBuilder.PBString("");
						} 
						// No trim is applied here, unlike the responsible-name join, so an empty
						// given name produces " by  <surname>" with two spaces.
						ls_description = ls_description + new Sybase.PowerBuilder.PBString(" by ") + ls_comment_given_names + new Sybase.PowerBuilder.PBString(" ") + ls_comment_surname + new Sybase.PowerBuilder.PBString("\r\n") + ls_action_comment + new Sybase.PowerBuilder.PBString("\r\n");
					} while((bool)(sqlca_traveller.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)));
					// The comment cursor is closed per request so the next request can declare and
					// open its own.
					Sybase.PowerBuilder.DB.PBSQL.Close(lp_session, (Sybase.PowerBuilder.DB.DBDeclaration)cur_request_cmnt);
					// The accumulated comment blocks are base64-encoded like the description; an
					// officer with no comments on a request gets the encoding of an empty string.
					s_request_det.request_comments = c__f_encode_base64_string.f_encode_base64_string(ls_description);
					// write this request line back 
					((Sybase.PowerBuilder.PBArray)s_officer_summary.request_det)[s_officer_summary.request_det.Extend((int)i_cnt)] = (c__request_details)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)s_request_det);
				} 
			} while((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)));
			// The request cursor is closed before the action cursor opens; both run on the
			// application transaction.
			Sybase.PowerBuilder.DB.PBSQL.Close(lp_session, (Sybase.PowerBuilder.DB.DBDeclaration)cur_requests);
			//now look at all the actions - it is very similar 
			i_cnt = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			// These are the open actions assigned to the officer in sr_assigned_to, again
			// excluding finalised_ind 'Y', on the application transaction. i_cnt was reset just
			// above, so action_det fills from slot 1.
			cur_actions = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c6", new string[]{"   select action_id,request_id,responsible_code,assign_time,outcome_time,booked_time,position_no,after_pos_no,   outcome_code,reason_assigned,status_code,finalised_ind,in_time_ind,priority_code,   skip_time_taken,change_booked_date,change_action_reqd,change_action_officer,change_priority,   div_code,dep_code,escalated_ind,action_format    from sr_assigned_to    where responsible_code = ", " and finalised_ind <> 'Y' "}, new Sybase.PowerBuilder.IPBValue[]{officer_code}, c__traveller.GetCurrentApplication().sqlca);
			Sybase.PowerBuilder.DB.PBSQL.Open(lp_session, cur_actions);
			// This has the same fetch-then-test shape as the request loop. The nested lookups and
			// the comment cursor all use sqlca_traveller, so the while condition sees only this
			// cursor's fetch status.
			do {
				// The 23 host variables must stay in the order of the select list and the type
				// array. ll_request_id, ls_div_code and ls_dep_code are reused from earlier stages
				// and overwritten by each action row.
				lv_values = new Sybase.PowerBuilder.IPBValue[]{ll_action_id, ll_request_id, ls_action_officer, ldtm_assigned, ldtm_outcome, ldtm_due, ll_position_no, ll_after_pos_no, ls_outcome_code, ls_reason_assigned, ls_status_code, ls_action_finalised_ind, ls_in_time_ind, ls_priority_code, ls_skip_time_taken, ls_change_booked_date, ls_change_action_reqd, ls_change_action_officer, ls_change_priority, ls_div_code, ls_dep_code, ls_escalated_ind, ls_action_format};
				Sybase.PowerBuilder.DB.PBSQL.Fetch(lp_session, (Sybase.PowerBuilder.DB.DBDeclaration)cur_actions,
					new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next),
					new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long,Sybase.PowerBuilder.PBDataType.Long,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.DateTime,Sybase.PowerBuilder.PBDataType.DateTime,Sybase.PowerBuilder.PBDataType.DateTime,Sybase.PowerBuilder.PBDataType.Long,Sybase.PowerBuilder.PBDataType.Long,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String},
					lv_values);
				ll_action_id = (Sybase.PowerBuilder.PBLong)lv_values[0];
				ll_request_id = (Sybase.PowerBuilder.PBLong)lv_values[1];
				ls_action_officer = (Sybase.PowerBuilder.PBString)lv_values[2];
				ldtm_assigned = (Sybase.PowerBuilder.PBDateTime)lv_values[3];
				ldtm_outcome = (Sybase.PowerBuilder.PBDateTime)lv_values[4];
				ldtm_due = (Sybase.PowerBuilder.PBDateTime)lv_values[5];
				ll_position_no = (Sybase.PowerBuilder.PBLong)lv_values[6];
				ll_after_pos_no = (Sybase.PowerBuilder.PBLong)lv_values[7];
				ls_outcome_code = (Sybase.PowerBuilder.PBString)lv_values[8];
				ls_reason_assigned = (Sybase.PowerBuilder.PBString)lv_values[9];
				ls_status_code = (Sybase.PowerBuilder.PBString)lv_values[10];
				ls_action_finalised_ind = (Sybase.PowerBuilder.PBString)lv_values[11];
				ls_in_time_ind = (Sybase.PowerBuilder.PBString)lv_values[12];
				ls_priority_code = (Sybase.PowerBuilder.PBString)lv_values[13];
				ls_skip_time_taken = (Sybase.PowerBuilder.PBString)lv_values[14];
				ls_change_booked_date = (Sybase.PowerBuilder.PBString)lv_values[15];
				ls_change_action_reqd = (Sybase.PowerBuilder.PBString)lv_values[16];
				ls_change_action_officer = (Sybase.PowerBuilder.PBString)lv_values[17];
				ls_change_priority = (Sybase.PowerBuilder.PBString)lv_values[18];
				ls_div_code = (Sybase.PowerBuilder.PBString)lv_values[19];
				ls_dep_code = (Sybase.PowerBuilder.PBString)lv_values[20];
				ls_escalated_ind = (Sybase.PowerBuilder.PBString)lv_values[21];
				ls_action_format = (Sybase.PowerBuilder.PBString)lv_values[22];
				if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
					i_cnt++;
					// A fresh instance per action means the name fields set only on a successful
					// lookup start at their defaults for each action, instead of keeping the
					// previous action's values. These fields are action officer, priority,
					// division, department, outcome, reason and status.
					s_action_det = (c__action_details)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_details));
					s_action_det.action_id = ll_action_id;
					s_action_det.request_id = ll_request_id;
					s_action_det.action_officer_code = ls_action_officer;
					s_action_det.outcome_code = ls_outcome_code;
					s_action_det.reason_assigned = ls_reason_assigned;
					s_action_det.assign_datetime = ldtm_assigned;
					s_action_det.outcome_datetime = ldtm_outcome;
					s_action_det.due_datetime = ldtm_due;
					s_action_det.finalised_ind = ls_action_finalised_ind;
					s_action_det.status_code = ls_status_code;
					s_action_det.priority_code = ls_priority_code;
					s_action_det.position_no = ll_position_no;
					s_action_det.after_pos_no = ll_after_pos_no;
					s_action_det.in_time_ind = ls_in_time_ind;
					s_action_det.division_code = ls_div_code;
					s_action_det.department_code = ls_dep_code;
					// The fetched change_booked_date column is exposed as change_due_date, and
					// booked_time as due_datetime.
					s_action_det.change_due_date = ls_change_booked_date;
					s_action_det.change_action_reqd = ls_change_action_reqd;
					s_action_det.change_action_officer = ls_change_action_officer;
					s_action_det.change_priority = ls_change_priority;
					s_action_det.skip_time_taken = ls_skip_time_taken;
					s_action_det.action_format = ls_action_format;
					// get name of the action officer 
					lv_values = new Sybase.PowerBuilder.IPBValue[]{ls_surname, ls_resp_given_names};
					Sybase.PowerBuilder.DB.PBSQL.Select(lp_session,
						new Sybase.PowerBuilder.DB.DBStatement(
							new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select surname,given_names     from sr_responsible    where responsible_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{ls_action_officer}),
							new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),
						new Sybase.PowerBuilder.IPBValue[]{ls_action_officer}, lv_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String}, sqlca_traveller);
					ls_surname = (Sybase.PowerBuilder.PBString)lv_values[0];
					ls_resp_given_names = (Sybase.PowerBuilder.PBString)lv_values[1];
					if((bool)(sqlca_traveller.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
						if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_surname)) {
							ls_surname = new Sybase.PowerBuilder.PBString("");
						} 
						if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_resp_given_names)) {
							ls_resp_given_names = new Sybase.PowerBuilder.PBString("");
						} 
						ls_action_officer_name = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_resp_given_names + new Sybase.PowerBuilder.PBString(" ") + ls_surname);
						s_action_det.action_officer_name = ls_action_officer_name;
					} 
					// Priority 
					if((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_priority_code) | ls_priority_code == new Sybase.PowerBuilder.PBString(""))) {
						lv_values = new Sybase.PowerBuilder.IPBValue[]{ls_priority};
						Sybase.PowerBuilder.DB.PBSQL.Select(lp_session,
							new Sybase.PowerBuilder.DB.DBStatement(
								new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select priority_name     from sr_priority_codes    where priority_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{ls_priority_code}),
								new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),
							new Sybase.PowerBuilder.IPBValue[]{ls_priority_code}, lv_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, sqlca_traveller);
						ls_priority = (Sybase.PowerBuilder.PBString)lv_values[0];
						if((bool)(sqlca_traveller.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
							s_action_det.priority = ls_priority;
						} 
					}
					// Division 
					if((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_div_code) | ls_div_code == new Sybase.PowerBuilder.PBString(""))) {
						lv_values = new Sybase.PowerBuilder.IPBValue[]{ls_div_name};
						Sybase.PowerBuilder.DB.PBSQL.Select(lp_session,
							new Sybase.PowerBuilder.DB.DBStatement(
								new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select div_name     from sr_div_codes    where div_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{ls_div_code}),
								new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),
							new Sybase.PowerBuilder.IPBValue[]{ls_div_code}, lv_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, sqlca_traveller);
						ls_div_name = (Sybase.PowerBuilder.PBString)lv_values[0];
						if((bool)(sqlca_traveller.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
							s_action_det.division_name = ls_div_name;
						} 
					}
					// Department 
					if((bool)(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_dep_code) | ls_dep_code == new Sybase.PowerBuilder.PBString("")) & !(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_div_code) | ls_div_code == new Sybase.PowerBuilder.PBString("")))) {
						lv_values = new Sybase.PowerBuilder.IPBValue[]{ls_dep_name};
						Sybase.PowerBuilder.DB.PBSQL.Select(lp_session,
							new Sybase.PowerBuilder.DB.DBStatement(
								new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select dep_name     from sr_dep_codes    where div_code = ", "    and dep_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{ls_div_code, ls_dep_code}),
								new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),
							new Sybase.PowerBuilder.IPBValue[]{ls_div_code, ls_dep_code}, lv_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, sqlca_traveller);
						ls_dep_name = (Sybase.PowerBuilder.PBString)lv_values[0];
						if((bool)(sqlca_traveller.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
							s_action_det.department_name = ls_dep_name;
						} 
					}
					// Outcome 
					if((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_outcome_code) | ls_outcome_code == new Sybase.PowerBuilder.PBString(""))) {
						lv_values = new Sybase.PowerBuilder.IPBValue[]{ls_outcome_name};
						Sybase.PowerBuilder.DB.PBSQL.Select(lp_session,
							new Sybase.PowerBuilder.DB.DBStatement(
								new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select action_name     from view_sr_actn_comp    where action_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{ls_outcome_code}),
								new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),
							new Sybase.PowerBuilder.IPBValue[]{ls_outcome_code}, lv_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, sqlca_traveller);
						ls_outcome_name = (Sybase.PowerBuilder.PBString)lv_values[0];
						if((bool)(sqlca_traveller.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
							s_action_det.outcome_name = ls_outcome_name;
						} 
					}
					// Reason assigned 
					if((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_reason_assigned) | ls_reason_assigned == new Sybase.PowerBuilder.PBString(""))) {
						lv_values = new Sybase.PowerBuilder.IPBValue[]{ls_reason_assigned_name};
						Sybase.PowerBuilder.DB.PBSQL.Select(lp_session,
							new Sybase.PowerBuilder.DB.DBStatement(
								new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select assign_name     from view_sr_actn_reqd    where assign_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{ls_reason_assigned}),
								new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),
							new Sybase.PowerBuilder.IPBValue[]{ls_reason_assigned}, lv_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, sqlca_traveller);
						ls_reason_assigned_name = (Sybase.PowerBuilder.PBString)lv_values[0];
						if((bool)(sqlca_traveller.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
							s_action_det.reason_assigned_name = ls_reason_assigned_name;
						} 
					}
					// Status 
					if((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_status_code) | ls_status_code == new Sybase.PowerBuilder.PBString(""))) {
						lv_values = new Sybase.PowerBuilder.IPBValue[]{ls_status};
						Sybase.PowerBuilder.DB.PBSQL.Select(lp_session,
							new Sybase.PowerBuilder.DB.DBStatement(
								new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select status_name     from sr_status_types    where status_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{ls_status_code}),
								new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),
							new Sybase.PowerBuilder.IPBValue[]{ls_status_code}, lv_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, sqlca_traveller);
						ls_status = (Sybase.PowerBuilder.PBString)lv_values[0];
						if((bool)(sqlca_traveller.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
							s_action_det.status = ls_status;
						} 
					}
					// The accumulator is reset per action; otherwise ls_description would still
					// hold the last request's comments or the previous action's comments.
					ls_description = new Sybase.PowerBuilder.PBString("");
					// Action comments are keyed by the action id as a string; for example, action
					// 57 is matched as "57".
					ls_action_key = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_action_id);
					// These are comments of key_class 'Y' or 'A' for this action, oldest key_time
					// first, the reverse of the request comment order. They use the same inner
					// join to sr_responsible.
					cur_action_cmnt = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c7", new string[]{"   select sr_comments.key_date,sr_comments.key_time,sr_comments.responsible_code,sr_comments.comment_txt,sr_responsible.surname,sr_responsible.given_names    from sr_comments,sr_responsible    where sr_comments.responsible_code = sr_responsible.responsible_code    and sr_comments.key_code = ", "    and (sr_comments.key_class = 'Y' or sr_comments.key_class = 'A')   order by sr_comments.key_time asc "}, new Sybase.PowerBuilder.IPBValue[]{ls_action_key}, sqlca_traveller);
					Sybase.PowerBuilder.DB.PBSQL.Open(lp_session, cur_action_cmnt);
					// li_response_cnt starts at 0 so the first fetch runs, then takes each fetch's
					// SQLCode. The break and the while condition both end the loop on the first
					// nonzero code.
					li_response_cnt = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
					while ((bool)(li_response_cnt == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
						lv_values = new Sybase.PowerBuilder.IPBValue[]{ldtm_key_date, ldtm_key_time, ls_comment_officer, ls_action_comment, ls_comment_surname, ls_comment_given_names};
						Sybase.PowerBuilder.DB.PBSQL.Fetch(lp_session, (Sybase.PowerBuilder.DB.DBDeclaration)cur_action_cmnt,
							new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next),
							new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.DateTime,Sybase.PowerBuilder.PBDataType.DateTime,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String},
							lv_values);
						ldtm_key_date = (Sybase.PowerBuilder.PBDateTime)lv_values[0];
						ldtm_key_time = (Sybase.PowerBuilder.PBDateTime)lv_values[1];
						ls_comment_officer = (Sybase.PowerBuilder.PBString)lv_values[2];
						ls_action_comment = (Sybase.PowerBuilder.PBString)lv_values[3];
						ls_comment_surname = (Sybase.PowerBuilder.PBString)lv_values[4];
						ls_comment_given_names = (Sybase.PowerBuilder.PBString)lv_values[5];
						li_response_cnt = sqlca_traveller.SQLCode;
						if((bool)(li_response_cnt != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) break;
						ld_key_date = Sybase.PowerBuilder.PBSystemFunctions.Date((Sybase.PowerBuilder.PBAny)ldtm_key_date);
						// After the cursor is open, ls_action_key is reused to hold the formatted
						// date and time pieces. The cursor's key_code parameter was passed in the
						// array given to the declaration, so reassigning the local does not change
						// that array element.
						ls_action_key = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ld_key_date, new Sybase.PowerBuilder.PBString("dd-mmm-yy"));
						ls_description = ls_description + ls_action_key;
						lt_key_time = Sybase.PowerBuilder.PBSystemFunctions.Time((Sybase.PowerBuilder.PBAny)ldtm_key_time);
						ls_action_key = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)lt_key_time, new Sybase.PowerBuilder.PBString("hh:mm AM/PM"));
						ls_description = ls_description + new Sybase.PowerBuilder.PBString(" @ ") + ls_action_key;
						if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_comment_surname)) {
							ls_comment_surname = new Sybase.PowerBuilder.PBString("");
						} 
						if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_comment_given_names)) {
							ls_comment_given_names = new Sybase.PowerBuilder.PBString("");
						} 
						if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_action_comment)) {
							ls_action_comment = new Sybase.PowerBuilder.PBString("");
						} 
						// Same block format and null handling as the request comments: date, " @
						// ", time, " by ", names, CRLF, text, CRLF.
						ls_description = ls_description + new Sybase.PowerBuilder.PBString(" by ") + ls_comment_given_names + new Sybase.PowerBuilder.PBString(" ") + ls_comment_surname + new Sybase.PowerBuilder.PBString("\r\n") + ls_action_comment + new Sybase.PowerBuilder.PBString("\r\n");
					}
					// The comment cursor is closed per action before the next action declares its
					// own, and the text is then base64-encoded into action_comments.
					Sybase.PowerBuilder.DB.PBSQL.Close(lp_session, (Sybase.PowerBuilder.DB.DBDeclaration)cur_action_cmnt);
					s_action_det.action_comments = c__f_encode_base64_string.f_encode_base64_string(ls_description);
					((Sybase.PowerBuilder.PBArray)s_officer_summary.action_det)[s_officer_summary.action_det.Extend((int)i_cnt)] = (c__action_details)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)s_action_det);
				} 
			} while((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)));
			// The action cursor is closed and sqlca_traveller is then stopped, matching the Start
			// at the top of this branch.
			Sybase.PowerBuilder.DB.PBSQL.Close(lp_session, (Sybase.PowerBuilder.DB.DBDeclaration)cur_actions);
			Sybase.PowerBuilder.DB.PBSQL.Stop(lp_session, sqlca_traveller);
		} 
		// This is the shared tail for the failed-login and the successful paths. The application
		// transaction is stopped only when the login message lacks "database", which is when Pos
		// returns 0. The invalid-officer return repeats this check itself because it never reaches
		// here.
		w_status = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_out_message, new Sybase.PowerBuilder.PBString("database"));
		if((bool)(w_status == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
			// This passes the session handle read again from CurrentSession rather than
			// lp_session.
			Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		} 
		// On the successful path this method does not assign ws_status or ws_message, so they hold
		// whatever the new c__officer_summary instance started with. request_det and action_det
		// hold one cloned entry per fetched open request and open action.
		return s_officer_summary;
	}

}
