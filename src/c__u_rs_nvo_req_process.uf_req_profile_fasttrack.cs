/*
 * Creates the fast-track actions for one service request from its request profile. It first reads
 * the request's officers and the request-type or function settings, and makes sure the OPEN and
 * COMPLETED status codes exist. It then collects the profile positions flagged fasttrack = 'Y', in
 * position order. Each position that starts the chain (after_pos_no 0 or null) and whose trigger
 * priority matches the request's priority becomes one sr_assigned_to row, with a chosen officer, a
 * due time and, if its mail setting asks, an email and a notify log entry. Once every row is
 * inserted, each new action id is read back and passed to iu_act_process. Every query runs on the
 * application's sqlca, and SQLCode is read straight after each step.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__u_rs_nvo_req_process : PBNonVisualObject
{
	[PBFunctionAttribute("uf_req_profile_fasttrack", PBModifier.Public, PBFunctionType.kUserFunction)]
	public virtual PBString uf_req_profile_fasttrack(c__st_rs_action a_params)
	{
		PBLong ll_rc = PBLong.DefaultValue;
		PBLong ll_req_id = PBLong.DefaultValue;
		PBLong ll_act_id = PBLong.DefaultValue;
		PBLong ll_next_id = PBLong.DefaultValue;
		PBUnboundedLongArray lla_act_ids = new PBUnboundedLongArray();
		PBLong ll_act_ctr = PBLong.DefaultValue;
		PBLong ll_ctr = PBLong.DefaultValue;
		PBLong ll_count = PBLong.DefaultValue;
		PBLong ll_prf_count = PBLong.DefaultValue;
		PBLong ll_sql_code = PBLong.DefaultValue;
		PBInt li_rd = PBInt.DefaultValue;
		PBInt li_rh = PBInt.DefaultValue;
		PBInt li_after_pos = PBInt.DefaultValue;
		PBInt li_ar_allowed = PBInt.DefaultValue;
		PBInt li_pos_no = PBInt.DefaultValue;
		PBInt li_loop_ctr = PBInt.DefaultValue;
		PBUnboundedIntArray lia_array = new PBUnboundedIntArray();
		PBInt li_pos_ctr = PBInt.DefaultValue;
		PBUnboundedIntArray lia_array_rec_ids = new PBUnboundedIntArray();
		PBString ls_ret = PBString.DefaultValue;
		PBString ls_actions = PBString.DefaultValue;
		PBString ls_wrkord = PBString.DefaultValue;
		PBString ls_result = PBString.DefaultValue;
		PBString ls_count_only = PBString.DefaultValue;
		PBString ls_prof = PBString.DefaultValue;
		PBString ls_assign = PBString.DefaultValue;
		PBString ls_comments = PBString.DefaultValue;
		PBString ls_mail = PBString.DefaultValue;
		PBString ls_priority = PBString.DefaultValue;
		PBString ls_sro_other = PBString.DefaultValue;
		PBString ls_cal_code = PBString.DefaultValue;
		PBString ls_inc_sat = PBString.DefaultValue;
		PBString ls_inc_sun = PBString.DefaultValue;
		PBString ls_inc_hols = PBString.DefaultValue;
		PBString ls_format = PBString.DefaultValue;
		PBString ls_nclient = PBString.DefaultValue;
		PBString ls_oride = PBString.DefaultValue;
		PBString ls_ack = PBString.DefaultValue;
		PBString ls_plno = PBString.DefaultValue;
		PBString ls_wkend = PBString.DefaultValue;
		PBString ls_null = PBString.DefaultValue;
		PBString ls_ar_allowed = PBString.DefaultValue;
		PBString ls_inc_shols = PBString.DefaultValue;
		PBString ls_comp = PBString.DefaultValue;
		PBString ls_task = PBString.DefaultValue;
		PBString ls_div = PBString.DefaultValue;
		PBString ls_dep = PBString.DefaultValue;
		PBString ls_pal = PBString.DefaultValue;
		PBString ls_pltd = PBString.DefaultValue;
		PBString ls_pltv = PBString.DefaultValue;
		PBString ls_resp = PBString.DefaultValue;
		PBString ls_pao = PBString.DefaultValue;
		PBString ls_comp_fn = PBString.DefaultValue;
		PBString ls_pln_prov = PBString.DefaultValue;
		PBString ls_sro = PBString.DefaultValue;
		PBString ls_terminate = PBString.DefaultValue;
		PBString ls_function = PBString.DefaultValue;
		PBString ls_def_priority = PBString.DefaultValue;
		PBString ls_other_officer = PBString.DefaultValue;
		PBString ls_status_ind = PBString.DefaultValue;
		PBString ls_process = PBString.DefaultValue;
		PBString ls_def_resp = PBString.DefaultValue;
		PBString ls_prof_fn = PBString.DefaultValue;
		PBString ls_plp = PBString.DefaultValue;
		PBString ls_plsi = PBString.DefaultValue;
		PBString ls_service_ind = PBString.DefaultValue;
		PBString ls_req_resp = PBString.DefaultValue;
		PBString ls_received_by = PBString.DefaultValue;
		PBString ls_fin = PBString.DefaultValue;
		PBString ls_chg_book = PBString.DefaultValue;
		PBString ls_chg_reqd = PBString.DefaultValue;
		PBString ls_chg_officer = PBString.DefaultValue;
		PBString ls_chg_priority = PBString.DefaultValue;
		PBString ls_skip_time = PBString.DefaultValue;
		PBString ls_use_fn = PBString.DefaultValue;
		PBString ls_fn_oride = PBString.DefaultValue;
		PBString ls_accept = PBString.DefaultValue;
		PBString ls_desc = PBString.DefaultValue;
		PBString ls_com = PBString.DefaultValue;
		PBString ls_trig_priority = PBString.DefaultValue;
		PBString ls_sa_officer = PBString.DefaultValue;
		PBString ls_fn_mail = PBString.DefaultValue;
		PBString ls_sa_request = PBString.DefaultValue;
		PBString ls_sa_function = PBString.DefaultValue;
		PBString ls_mail_notify = PBString.DefaultValue;
		PBDecimal ld_act_length = new PBDecimal(0M, 2);
		PBDecimal ld_act_width = new PBDecimal(0M, 2);
		PBDecimal ld_length = new PBDecimal(0M, 2);
		PBDecimal ld_width = new PBDecimal(0M, 2);
		PBDecimal ld_aweight = new PBDecimal(0M, 2);
		PBDateTime ldt_resp_time = PBDateTime.DefaultValue;
		PBDateTime ldt_ltime = PBDateTime.DefaultValue;
		PBDateTime ldt_null = PBDateTime.DefaultValue;
		PBDateTime ldt_book_date = PBDateTime.DefaultValue;
		PBDateTime ldt_book_time = PBDateTime.DefaultValue;
		PBDateTime ldt_time_taken = PBDateTime.DefaultValue;
		PBDate ld_book_date = PBDate.DefaultValue;
		PBBoolean lb_oride = PBBoolean.DefaultValue;
		PBInt li_norm_days = PBInt.DefaultValue;
		PBInt li_norm_hrs = PBInt.DefaultValue;
		PBString ls_sa_sat = PBString.DefaultValue;
		PBString ls_sa_sun = PBString.DefaultValue;
		PBString ls_sa_hols = PBString.DefaultValue;
		PBString ls_sa_shols = PBString.DefaultValue;
		PBString ls_sa_cal = PBString.DefaultValue;
		PBString ls_sa_wkend = PBString.DefaultValue;
		// Work structures live for the whole call and are refilled on each use. lstr_code_ret
		// serves both the code 32 task lookup and the code 6 officer lookup; the second sets only
		// s_code_no and s_key1, so s_key2 to s_key4 still hold the task lookup's values.
		c__st_rs_req_mail lstr_mail = (c__st_rs_req_mail)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_mail));
		c__st_rs_req_sum lstr_sum = (c__st_rs_req_sum)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_sum));
		c__st_rs_code_ret lstr_code_ret = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		c__st_rs_notify_ret lstr_notify_ret = (c__st_rs_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_notify_ret));
		c__st_rs_book_dt lstr_book_dt = (c__st_rs_book_dt)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_book_dt));
		// Three cursors are declared. c1 is always opened. Exactly one of cv and cx is opened,
		// depending on whether the profile function ends up blank.
		DBCursor DBVARPrefix_c1 = null;
		DBCursor DBVARPrefix_cv = null;
		DBCursor DBVARPrefix_cx = null;
		IPBValue[] lv_args;
		IPBValue[] lv_into;
		string[] lsa_sql;
		// ldt_ltime and ldt_time_taken both take the assign time. ldt_time_taken is the base the
		// due time is counted from, and ldt_ltime goes into the insert beside ldt_resp_time.
		ll_req_id = a_params.s_request_id;
		ldt_resp_time = a_params.s_assign_date;
		ldt_ltime = a_params.s_assign_time;
		ldt_time_taken = a_params.s_assign_time;
		ls_actions = a_params.s_service_code;
		ls_wrkord = a_params.s_request_code;
		ls_pal = a_params.s_area;
		ls_pln_prov = a_params.s_provider;
		ls_sro = a_params.s_officer;
		ls_pao = a_params.s_alt_officer;
		ls_function = a_params.s_function;
		ld_length.AssignFrom(a_params.s_length);
		ld_width.AssignFrom(a_params.s_width);
		ls_plp = a_params.s_priority;
		// Typed nulls are passed to uf_ins_sr_assigned_to for the columns a new action leaves
		// empty.
		ls_null.SetNull();
		ldt_null.SetNull();
		// li_ar_allowed, ls_ar_allowed and ld_aweight act as fixed 0, "N" and 0 arguments in
		// several positions of the assigned-to insert.
		li_ar_allowed = new PBInt(0);
		ld_aweight.AssignFrom(new PBDecimal(0));
		ls_ar_allowed = new PBString("N");
		// ls_sro_other is passed as "Y" to the assigned-to insert.
		ls_sro_other = new PBString("Y");
		// "OPEN" is both the status of each new action and the status given to any completion-code
		// row this method creates. "NORESPONSE" is the action code used for both.
		ls_plno = new PBString("OPEN");
		ls_plsi = new PBString("NORESPONSE");
		ls_accept = new PBString("COMPLETED");
		#region SELECT
		// The request's own responsible officer and receiving officer are read here. Profile steps
		// with weekend_ind 'R' and 'I' use them later.
		lv_args = new IPBValue[] { ll_req_id };
		lv_into = new IPBValue[] { ls_req_resp, ls_received_by };
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select responsible_code,received_by     from sr_requests    where request_id = ", " " }, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), lv_args, lv_into, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
		ls_req_resp = (PBString)lv_into[0];
		ls_received_by = (PBString)lv_into[1];
		#endregion
		#region SELECT
		// Looks up the OPEN status name only to test whether the row exists. Any non-zero SQLCode,
		// including not found, inserts it with the name "Open" and flag "N".
		lv_args = new IPBValue[] { ls_plno };
		lv_into = new IPBValue[] { ls_ret };
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select status_name     from sr_status_types    where status_code = ", " " }, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), lv_args, lv_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
		ls_ret = (PBString)lv_into[0];
		#endregion
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)))
		{
			uf_ins_sr_status_types(ls_plno, new PBString("Open"), new PBString("N"));
		}
		#region SELECT
		// Does the same existence check for COMPLETED, which is inserted with the name "Completed"
		// and flag "Y".
		lv_args = new IPBValue[] { ls_accept };
		lv_into = new IPBValue[] { ls_ret };
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select status_name     from sr_status_types    where status_code = ", " " }, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), lv_args, lv_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
		ls_ret = (PBString)lv_into[0];
		#endregion
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)))
		{
			uf_ins_sr_status_types(ls_accept, new PBString("Completed"), new PBString("Y"));
		}
		// A null, empty or single-space function code counts as no function. The mail setting then
		// comes from the request type.
		if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_function) | ls_function == new PBString("") | ls_function == new PBString(" ")))
		{
			ls_oride = new PBString("N");
			#region SELECT
			lv_args = new IPBValue[] { ls_actions, ls_wrkord };
			lv_into = new IPBValue[] { ls_mail_notify };
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select mail_notify     from sr_request_types    where service_code = ", "    and request_code = ", " " }, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), lv_args, lv_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			ls_mail_notify = (PBString)lv_into[0];
			#endregion
		}
		else
		{
			// With a function, its override indicator and mail setting come from sr_request_fncts.
			// A null or empty indicator is read as 'N'.
			ls_oride = new PBString("");
			#region SELECT
			lv_args = new IPBValue[] { ls_actions, ls_wrkord, ls_function };
			lv_into = new IPBValue[] { ls_oride, ls_fn_mail };
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select oride_ind,mail_notify     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " }, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), lv_args, lv_into, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			ls_oride = (PBString)lv_into[0];
			ls_fn_mail = (PBString)lv_into[1];
			#endregion
			if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_oride) | ls_oride == new PBString("")))
			{
				ls_oride = new PBString("N");
			}
		}
		// lb_oride is true for any indicator other than exactly "N". It later decides whether the
		// service-area lookup and the completion-code rows use the real function code or a generic
		// one.
		if ((bool)(ls_oride == new PBString("N")))
		{
			lb_oride = new PBBoolean(false);
		}
		else
		{
			lb_oride = new PBBoolean(true);
			ls_mail_notify = ls_fn_mail;
		}
		#region DECLARE
		// Fetches finalised_ind from the completion codes of this service and request. The loop
		// ends at the first row holding 'Y' (after closing the cursor) or as soon as a fetch
		// returns a non-zero SQLCode, which is 100 at the end of the rows.
		DBVARPrefix_c1 = new DBCursor("__DBVARPrefix_c1", new string[] { "   Select finalised_ind    from sr_actn_comp_code a,sr_status_types b    where a.service_code = ", "    and a.request_code = ", "    and a.status_code = b.status_code " }, new IPBValue[] { ls_actions, ls_wrkord }, c__traveller.GetCurrentApplication().sqlca);
		#endregion
		#region OPEN
		PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, DBVARPrefix_c1);
		#endregion
		do
		{
			#region FETCH
			lv_into = new IPBValue[] { ls_fin };
			PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, DBVARPrefix_c1, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String }, lv_into);
			ls_fin = (PBString)lv_into[0];
			#endregion
			ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(ll_sql_code == (PBLong)new PBInt(0) & ls_fin == new PBString("Y")))
			{
				#region CLOSE
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, DBVARPrefix_c1);
				#endregion
				break;
			}
		}
		while ((bool)(ll_sql_code == (PBLong)new PBInt(0)));
		#region CLOSE
		PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, DBVARPrefix_c1);
		#endregion
		#region SELECT
		// Reads system-wide defaults. ls_def_priority replaces any profile step whose priority is
		// empty or null.
		lv_into = new IPBValue[] { ls_def_resp, ls_def_priority };
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select responsible_code,priority_code     from sr_parameters " }, (IPBValue[])null), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), (IPBValue[])null, lv_into, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
		ls_def_resp = (PBString)lv_into[0];
		ls_def_priority = (PBString)lv_into[1];
		#endregion
		// sr_service_area is keyed with "*ALL*" when no request code is given, so a wildcard row
		// is found.
		if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_wrkord) | ls_wrkord == new PBString("")))
		{
			ls_sa_request = new PBString("*ALL*");
		}
		else
		{
			ls_sa_request = ls_wrkord;
		}
		// The function key is "*ALL*" unless a function is given and its override indicator is
		// set. For example, function "F1" with oride_ind 'N' looks up the "*ALL*" row, not "F1".
		if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_function) | ls_function == new PBString("") | lb_oride == new PBBoolean(false)))
		{
			ls_sa_function = new PBString("*ALL*");
		}
		else
		{
			ls_sa_function = ls_function;
		}
		#region SELECT
		lv_args = new IPBValue[] { ls_actions, ls_sa_request, ls_sa_function, ls_pal, ls_pln_prov };
		lv_into = new IPBValue[] { ls_sa_officer };
		// Finds the service-area officer for the area and provider. A missing row or a null
		// officer gives "", so weekend_ind 'C' steps then keep the profile's own officer.
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select action_officer     from sr_service_area    where service_code = ", "    and request_code = ", "    and function_code = ", "    and area_code = ", "    and provider_no = ", " " }, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), lv_args, lv_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
		ls_sa_officer = (PBString)lv_into[0];
		#endregion
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0) | PBSystemFunctions.IsNull((PBAny)ls_sa_officer)))
		{
			ls_sa_officer = new PBString("");
		}
		// ls_use_fn turns "Y" only when a function row exists and its oride_ind is 'Y'. Otherwise
		// the request-type settings below are used.
		ls_use_fn = new PBString("N");
		if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_function) | ls_function == new PBString("") | ls_function == new PBString(" ")))
		{
			ls_fn_oride = new PBString("N");
		}
		else
		{
			#region SELECT
			// Reads the function-level settings in the same column order as the request-type query
			// further down, plus oride_ind.
			lv_args = new IPBValue[] { ls_actions, ls_wrkord, ls_function };
			lv_into = new IPBValue[] { ls_count_only, ls_prof, ls_resp, ls_mail, ls_priority, li_rd, li_rh, ls_inc_sat, ls_inc_sun, ls_inc_hols, ls_format, ls_nclient, ls_ack, ls_wkend, ls_inc_shols, ls_service_ind, ls_cal_code, ls_fn_oride };
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select count_only,profile_ind,responsible_code,mail_notify,priority_code,   normal_response,normal_hours,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,weekend_ind,include_shols,   service_ind,cal_code,oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " }, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), lv_args, lv_into, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			ls_count_only = (PBString)lv_into[0];
			ls_prof = (PBString)lv_into[1];
			ls_resp = (PBString)lv_into[2];
			ls_mail = (PBString)lv_into[3];
			ls_priority = (PBString)lv_into[4];
			li_rd = (PBInt)lv_into[5];
			li_rh = (PBInt)lv_into[6];
			ls_inc_sat = (PBString)lv_into[7];
			ls_inc_sun = (PBString)lv_into[8];
			ls_inc_hols = (PBString)lv_into[9];
			ls_format = (PBString)lv_into[10];
			ls_nclient = (PBString)lv_into[11];
			ls_ack = (PBString)lv_into[12];
			ls_wkend = (PBString)lv_into[13];
			ls_inc_shols = (PBString)lv_into[14];
			ls_service_ind = (PBString)lv_into[15];
			ls_cal_code = (PBString)lv_into[16];
			ls_fn_oride = (PBString)lv_into[17];
			#endregion
			// oride_ind is checked only when the function row was found. A null or empty value
			// counts as 'N'.
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
			{
				if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_fn_oride) | ls_fn_oride == new PBString("")))
				{
					ls_fn_oride = new PBString("N");
				}
				if ((bool)(ls_fn_oride == new PBString("Y")))
				{
					ls_use_fn = new PBString("Y");
				}
			}
		}
		// This fallback overwrites every setting the function query may already have loaded when
		// that function is not an override.
		if ((bool)(ls_use_fn == new PBString("N")))
		{
			#region SELECT
			lv_args = new IPBValue[] { ls_actions, ls_wrkord };
			lv_into = new IPBValue[] { ls_count_only, ls_prof, ls_resp, ls_mail, ls_priority, li_rd, li_rh, ls_inc_sat, ls_inc_sun, ls_inc_hols, ls_format, ls_nclient, ls_ack, ls_wkend, ls_inc_shols, ls_service_ind, ls_cal_code };
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select count_only,profile_ind,responsible_code,mail_notify,priority_code,   normal_response,normal_hours,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,weekend_ind,include_shols,   service_ind,cal_code     from sr_request_types    where service_code = ", "    and request_code = ", " " }, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), lv_args, lv_into, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			ls_count_only = (PBString)lv_into[0];
			ls_prof = (PBString)lv_into[1];
			ls_resp = (PBString)lv_into[2];
			ls_mail = (PBString)lv_into[3];
			ls_priority = (PBString)lv_into[4];
			li_rd = (PBInt)lv_into[5];
			li_rh = (PBInt)lv_into[6];
			ls_inc_sat = (PBString)lv_into[7];
			ls_inc_sun = (PBString)lv_into[8];
			ls_inc_hols = (PBString)lv_into[9];
			ls_format = (PBString)lv_into[10];
			ls_nclient = (PBString)lv_into[11];
			ls_ack = (PBString)lv_into[12];
			ls_wkend = (PBString)lv_into[13];
			ls_inc_shols = (PBString)lv_into[14];
			ls_service_ind = (PBString)lv_into[15];
			ls_cal_code = (PBString)lv_into[16];
			#endregion
		}
		// Count-only request types stop here, before any profile row is read or any action is
		// inserted.
		if ((bool)(ls_count_only == new PBString("Y")))
		{
			ls_result = new PBString("Y");
			return ls_result;
		}
		// A settings row with profile_ind 'N' ends the call with "N" and creates nothing.
		if ((bool)(ls_prof == new PBString("N")))
		{
			ls_result = new PBString("N");
			return ls_result;
		}
		// Resets the action counter and empties lia_array by assigning it the never-filled
		// lia_array_rec_ids array.
		ll_act_ctr = (PBLong)new PBInt(0);
		lia_array.AssignFrom(lia_array_rec_ids);
		// Null and single-space function codes are turned into "", so the blank tests below need
		// only compare with "".
		if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_function) | ls_function == new PBString(" ")))
		{
			ls_function = new PBString("");
		}
		if ((bool)(ls_function == new PBString("")))
		{
			ls_prof_fn = ls_function;
		}
		else
		{
			// Counts the fasttrack profile rows for this function. If the function is not an
			// override, the count is forced to 0, so the generic profile is used. Example:
			// function "F1" has 3 fasttrack rows but oride_ind 'N', so ls_prof_fn becomes "" and
			// only rows with a blank function apply.
			ll_prf_count = (PBLong)new PBInt(0);
			#region SELECT
			lv_args = new IPBValue[] { ls_actions, ls_wrkord, ls_function };
			lv_into = new IPBValue[] { ll_prf_count };
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select count (*)    from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and fasttrack = 'Y' " }, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), lv_args, lv_into, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			ll_prf_count = (PBLong)lv_into[0];
			#endregion
			ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(ls_fn_oride == new PBString("N")))
			{
				ll_prf_count = (PBLong)new PBInt(0);
			}
			if ((bool)(ll_prf_count == (PBLong)new PBInt(0)))
			{
				ls_prof_fn = new PBString("");
			}
			else
			{
				ls_prof_fn = ls_function;
			}
		}
		// Counts the starting steps (after_pos_no 0) triggered by the request's priority. For a
		// blank profile, a row matches when its function_code is "", " " or NULL, which ls_pltd
		// and ls_pltv supply.
		ll_count = (PBLong)new PBInt(0);
		if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_prof_fn) | ls_prof_fn == new PBString("") | ls_prof_fn == new PBString(" ")))
		{
			ls_pltd = new PBString("");
			ls_pltv = new PBString(" ");
			#region SELECT
			lv_args = new IPBValue[] { ls_actions, ls_wrkord, ls_pltd, ls_pltv, ls_plp };
			lv_into = new IPBValue[] { ll_count };
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select Count (*)    from sr_req_profile    where service_code = ", "    and request_code = ", "    and (function_code = ", " or function_code = ", " or function_code is null)   and after_pos_no = 0    and trigger_priority = ", "    and fasttrack = 'Y' " }, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), lv_args, lv_into, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			ll_count = (PBLong)lv_into[0];
			#endregion
		}
		else
		{
			#region SELECT
			lv_args = new IPBValue[] { ls_actions, ls_wrkord, ls_prof_fn, ls_plp };
			lv_into = new IPBValue[] { ll_count };
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select Count (*)    from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and after_pos_no = 0    and trigger_priority = ", "    and fasttrack = 'Y' " }, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), lv_args, lv_into, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			ll_count = (PBLong)lv_into[0];
			#endregion
		}
		// If no starting step carries the request's priority, ls_plp is cleared. Steps with an
		// empty or null trigger priority then match instead. Example: the request priority is "P1"
		// and no start row has trigger "P1", so ls_plp becomes "" and rows whose trigger is null
		// (turned into "" later) create the actions.
		if ((bool)(ll_count == (PBLong)new PBInt(0)))
		{
			ls_plp = new PBString("");
		}
		// Builds lia_array, the list of fasttrack position numbers in ascending order. Rows of
		// every blank function form are included when the profile function is blank.
		if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_prof_fn) | ls_prof_fn == new PBString("") | ls_prof_fn == new PBString(" ")))
		{
			ls_pltd = new PBString("");
			ls_pltv = new PBString(" ");
			#region DECLARE
			DBVARPrefix_cv = new DBCursor("__DBVARPrefix_cv", new string[] { "   select position_no    from sr_req_profile    where service_code = ", "    and request_code = ", "    and (function_code = ", " or function_code = ", " or function_code is null)   and fasttrack = 'Y'    order by service_code,request_code,function_code,position_no asc " }, new IPBValue[] { ls_actions, ls_wrkord, ls_pltd, ls_pltv }, c__traveller.GetCurrentApplication().sqlca);
			#endregion
			#region OPEN
			PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, DBVARPrefix_cv);
			#endregion
			if ((bool)(ls_prof == new PBString("N")))
			{
				ll_rc = (PBLong)new PBInt(1);
			}
			else
			{
				ll_rc = (PBLong)new PBInt(0);
			}
			li_pos_ctr = new PBInt(0);
			// Fetches until SQLCode is non-zero. Each position goes into the next 1-based slot and
			// li_pos_ctr counts them. Example: rows at positions 10, 20 and 30 give
			// lia_array[1..3] = 10, 20, 30 and li_pos_ctr = 3. A null position is stored as 0.
			while ((bool)(ll_rc == (PBLong)new PBInt(0)))
			{
				#region FETCH
				lv_into = new IPBValue[] { li_pos_no };
				PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, DBVARPrefix_cv, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Int }, lv_into);
				li_pos_no = (PBInt)lv_into[0];
				#endregion
				ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if ((bool)(ll_rc != (PBLong)new PBInt(0)))
				{
					break;
				}
				li_pos_ctr = (PBInt)((PBLong)li_pos_ctr + (PBLong)new PBInt(1));
				if ((bool)PBSystemFunctions.IsNull((PBAny)li_pos_no))
				{
					li_pos_no = new PBInt(0);
				}
				lia_array[lia_array.Extend((int)(PBLong)li_pos_ctr)] = li_pos_no;
			}
			#region CLOSE
			PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, DBVARPrefix_cv);
			#endregion
		}
		else
		{
			#region DECLARE
			// This cursor is the same position list restricted to the one override function that
			// has its own fasttrack profile rows.
			DBVARPrefix_cx = new DBCursor("__DBVARPrefix_cx", new string[] { "   select position_no    from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and fasttrack = 'Y'    order by service_code,request_code,function_code,position_no asc " }, new IPBValue[] { ls_actions, ls_wrkord, ls_prof_fn }, c__traveller.GetCurrentApplication().sqlca);
			#endregion
			#region OPEN
			PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, DBVARPrefix_cx);
			#endregion
			if ((bool)(ls_prof == new PBString("N")))
			{
				ll_rc = (PBLong)new PBInt(1);
			}
			else
			{
				ll_rc = (PBLong)new PBInt(0);
			}
			li_pos_ctr = new PBInt(0);
			// Works like the blank-profile loop above: it fetches until SQLCode is non-zero,
			// stores null positions as 0 and fills lia_array from index 1.
			while ((bool)(ll_rc == (PBLong)new PBInt(0)))
			{
				#region FETCH
				lv_into = new IPBValue[] { li_pos_no };
				PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, DBVARPrefix_cx, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Int }, lv_into);
				li_pos_no = (PBInt)lv_into[0];
				#endregion
				ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if ((bool)(ll_rc != (PBLong)new PBInt(0)))
				{
					break;
				}
				li_pos_ctr = (PBInt)((PBLong)li_pos_ctr + (PBLong)new PBInt(1));
				if ((bool)PBSystemFunctions.IsNull((PBAny)li_pos_no))
				{
					li_pos_no = new PBInt(0);
				}
				lia_array[lia_array.Extend((int)(PBLong)li_pos_ctr)] = li_pos_no;
			}
			#region CLOSE
			PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, DBVARPrefix_cx);
			#endregion
		}
		// Walks lia_array from index 1. The loop ends after index li_pos_ctr, or early when a
		// step's row can't be read. Actions inserted before an early exit are still passed to the
		// timer loop below.
		li_loop_ctr = new PBInt(0);
		ls_process = new PBString("Y");
		while ((bool)(ls_process == new PBString("Y")))
		{
			li_loop_ctr = (PBInt)((PBLong)li_loop_ctr + (PBLong)new PBInt(1));
			if ((bool)((PBLong)li_loop_ctr > (PBLong)li_pos_ctr))
			{
				ls_process = new PBString("N");
				break;
			}
			li_pos_no = (PBInt)lia_array[(PBLong)li_loop_ctr];
			// Picks the SQL text for this position. The blank form matches function_code "", " "
			// or NULL, the same way the list cursor did.
			if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_prof_fn) | ls_prof_fn == new PBString("") | ls_prof_fn == new PBString(" ")))
			{
				ls_pltd = new PBString("");
				ls_pltv = new PBString(" ");
				lsa_sql = new string[] { "select position_no,assign_code,responsible_code,comments,mail_notify,priority_code,   response_days,response_hrs,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,comments,weekend_ind,   after_pos_no,include_shols,cal_code,   change_booked_date,change_action_reqd,change_action_officer,change_priority,   skip_time_taken,trigger_priority,prompt_for_time     from sr_req_profile    where service_code = ", "    and request_code = ", "    and (function_code = ", " or function_code = ", " or function_code is null)   and position_no = ", "    and fasttrack = 'Y' " };
				lv_args = new IPBValue[] { ls_actions, ls_wrkord, ls_pltd, ls_pltv, li_pos_no };
			}
			else
			{
				lsa_sql = new string[] { "select position_no,assign_code,responsible_code,comments,mail_notify,priority_code,   response_days,response_hrs,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,comments,weekend_ind,   after_pos_no,include_shols,cal_code,   change_booked_date,change_action_reqd,change_action_officer,change_priority,   skip_time_taken,trigger_priority,prompt_for_time     from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and position_no = ", "    and fasttrack = 'Y' " };
				lv_args = new IPBValue[] { ls_actions, ls_wrkord, ls_prof_fn, li_pos_no };
			}
			#region SELECT
			// Reads the full step definition. istr_prompt_for_time is an instance variable of this
			// object rather than a local, and its value stays set after the call returns.
			lv_into = new IPBValue[] { li_pos_no, ls_assign, ls_resp, ls_comments, ls_mail, ls_priority, li_rd, li_rh, ls_inc_sat, ls_inc_sun, ls_inc_hols, ls_format, ls_nclient, ls_ack, ls_comments, ls_wkend, li_after_pos, ls_inc_shols, ls_cal_code, ls_chg_book, ls_chg_reqd, ls_chg_officer, ls_chg_priority, ls_skip_time, ls_trig_priority, istr_prompt_for_time };
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(lsa_sql, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), lv_args, lv_into, new PBDataType[] { PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			li_pos_no = (PBInt)lv_into[0];
			ls_assign = (PBString)lv_into[1];
			ls_resp = (PBString)lv_into[2];
			ls_comments = (PBString)lv_into[3];
			ls_mail = (PBString)lv_into[4];
			ls_priority = (PBString)lv_into[5];
			li_rd = (PBInt)lv_into[6];
			li_rh = (PBInt)lv_into[7];
			ls_inc_sat = (PBString)lv_into[8];
			ls_inc_sun = (PBString)lv_into[9];
			ls_inc_hols = (PBString)lv_into[10];
			ls_format = (PBString)lv_into[11];
			ls_nclient = (PBString)lv_into[12];
			ls_ack = (PBString)lv_into[13];
			ls_comments = (PBString)lv_into[14];
			ls_wkend = (PBString)lv_into[15];
			li_after_pos = (PBInt)lv_into[16];
			ls_inc_shols = (PBString)lv_into[17];
			ls_cal_code = (PBString)lv_into[18];
			ls_chg_book = (PBString)lv_into[19];
			ls_chg_reqd = (PBString)lv_into[20];
			ls_chg_officer = (PBString)lv_into[21];
			ls_chg_priority = (PBString)lv_into[22];
			ls_skip_time = (PBString)lv_into[23];
			ls_trig_priority = (PBString)lv_into[24];
			istr_prompt_for_time = (PBString)lv_into[25];
			#endregion
			// If this position's row can't be read, every remaining position is skipped.
			ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(ll_rc != (PBLong)new PBInt(0)))
			{
				break;
			}
			// A null trigger priority becomes "" so that it can equal a cleared ls_plp.
			if ((bool)PBSystemFunctions.IsNull((PBAny)ls_trig_priority))
			{
				ls_trig_priority = new PBString("");
			}
			// Steps with no action format use "D".
			if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_format) | ls_format == new PBString("")))
			{
				ls_format = new PBString("D");
			}
			// Code 32 gives the task description keyed by service, request, profile function and
			// assign code. It is used in the email text and sent to the 'K' officer lookup.
			lstr_code_ret.s_code_no = new PBInt(32);
			lstr_code_ret.s_key1 = ls_actions;
			lstr_code_ret.s_key2 = ls_wrkord;
			lstr_code_ret.s_key3 = ls_prof_fn;
			lstr_code_ret.s_key4 = ls_assign;
			ls_task = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code_ret);
			// Only starting steps whose trigger priority equals ls_plp create actions. Other
			// positions are read and skipped. Example: with ls_plp "P1", a step at position 10
			// (after 0, trigger P1) is created, and a step at 20 (after_pos_no 10) is not.
			if ((bool)((PBSystemFunctions.IsNull((PBAny)li_after_pos) | li_after_pos == new PBInt(0)) & ls_trig_priority == ls_plp))
			{
				// weekend_ind chooses the officer. 'I' gives the request's receiver, 'R' gives the
				// request's responsible officer, and 'C' gives the service-area officer when one
				// was found. Any other value keeps the profile's responsible_code.
				if ((bool)(ls_wkend == new PBString("I")))
				{
					ls_resp = ls_received_by;
				}
				if ((bool)(ls_wkend == new PBString("R")))
				{
					ls_resp = ls_req_resp;
				}
				if ((bool)(ls_wkend == new PBString("C") & ls_sa_officer != new PBString("")))
				{
					ls_resp = ls_sa_officer;
				}
				// For the first position in the list, a non-empty alternate officer from a_params
				// replaces whatever weekend_ind chose. Only when this doesn't apply is the 'K'
				// branch tried.
				if ((bool)(li_loop_ctr == new PBInt(1) & ls_pao != new PBString("")))
				{
					ls_resp = ls_pao;
				}
				else if ((bool)(ls_wkend == new PBString("K")))
				{
					// For 'K' steps, lstr_sum is filled with the request, step and task, and the
					// officer is taken from the application message's StringParm.
					lstr_sum.s_request_id = ll_req_id;
					lstr_sum.s_service = ls_actions;
					lstr_sum.s_request = ls_wrkord;
					lstr_sum.s_function = ls_prof_fn;
					lstr_sum.s_position = li_pos_no;
					lstr_sum.s_task = ls_task;
					ls_resp = c__traveller.GetCurrentApplication().message.StringParm;
				}
				// A step that names no officer falls back to the requesting officer.
				if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_resp) | ls_resp == new PBString("")))
				{
					ls_resp = ls_sro;
				}
				#region SELECT
				// Division and department are read for ls_sro, the officer in a_params, not for
				// the chosen ls_resp. The action therefore carries the requesting officer's
				// div_code and dep_code.
				lv_args = new IPBValue[] { ls_sro };
				lv_into = new IPBValue[] { ls_terminate, ls_other_officer, ls_status_ind, ls_div, ls_dep };
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select terminate_ind,other_officer,status_ind,div_code,dep_code     from sr_responsible    where responsible_code = ", " " }, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), lv_args, lv_into, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				ls_terminate = (PBString)lv_into[0];
				ls_other_officer = (PBString)lv_into[1];
				ls_status_ind = (PBString)lv_into[2];
				ls_div = (PBString)lv_into[3];
				ls_dep = (PBString)lv_into[4];
				#endregion
				ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				// For 'C' steps the service-area timing replaces the profile timing, including its
				// weekend_ind. This happens only when that row is found and its days or hours are
				// non-zero after nulls become 0. Example: 0 days and 4 hours replaces; 0 and 0
				// keeps the profile's values.
				if ((bool)(ls_wkend == new PBString("C")))
				{
					#region SELECT
					lv_args = new IPBValue[] { ls_actions, ls_sa_request, ls_sa_function, ls_pal, ls_pln_prov };
					lv_into = new IPBValue[] { li_norm_days, li_norm_hrs, ls_sa_sat, ls_sa_sun, ls_sa_hols, ls_sa_shols, ls_sa_cal, ls_sa_wkend };
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select norm_days,norm_hrs,inc_sat,inc_sun,inc_hols,inc_shols,cal_code,weekend_ind     from sr_service_area    where service_code = ", "    and request_code = ", "    and function_code = ", "    and area_code = ", "    and provider_no = ", " " }, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), lv_args, lv_into, new PBDataType[] { PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
					li_norm_days = (PBInt)lv_into[0];
					li_norm_hrs = (PBInt)lv_into[1];
					ls_sa_sat = (PBString)lv_into[2];
					ls_sa_sun = (PBString)lv_into[3];
					ls_sa_hols = (PBString)lv_into[4];
					ls_sa_shols = (PBString)lv_into[5];
					ls_sa_cal = (PBString)lv_into[6];
					ls_sa_wkend = (PBString)lv_into[7];
					#endregion
					if ((bool)PBSystemFunctions.IsNull((PBAny)li_norm_days))
					{
						li_norm_days = new PBInt(0);
					}
					if ((bool)PBSystemFunctions.IsNull((PBAny)li_norm_hrs))
					{
						li_norm_hrs = new PBInt(0);
					}
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)) && (bool)(li_norm_days != new PBInt(0) | li_norm_hrs != new PBInt(0)))
					{
						li_rd = li_norm_days;
						li_rh = li_norm_hrs;
						ls_inc_sat = ls_sa_sat;
						ls_inc_sun = ls_sa_sun;
						ls_inc_hols = ls_sa_hols;
						ls_inc_shols = ls_sa_shols;
						ls_cal_code = ls_sa_cal;
						ls_wkend = ls_sa_wkend;
					}
				}
				// The due time is counted from the assign time using the step's days, hours,
				// calendar and weekend or holiday flags.
				ldt_book_time = c__f_rs_calc_resp_day.f_rs_calc_resp_day(ldt_time_taken, li_rd, li_rh, ls_inc_sat, ls_inc_sun, ls_inc_hols, ls_inc_shols, ls_cal_code, ls_wkend);
				// Prompt modes "D", "A" and "C" set these on lstr_book_dt for the time prompt; a web
				// service shows none, so days, hours and due time come back from a clone of it as set.
				if ((bool)(istr_prompt_for_time == new PBString("D") | istr_prompt_for_time == new PBString("A") | istr_prompt_for_time == new PBString("C")))
				{
					lstr_book_dt.s_prompt_for_time = istr_prompt_for_time;
					lstr_book_dt.s_resp_days = (PBLong)li_rd;
					lstr_book_dt.s_resp_hrs = (PBLong)li_rh;
					lstr_book_dt.s_book_dt = ldt_book_time;
					lstr_book_dt.s_assign_dt = ldt_time_taken;
					lstr_book_dt.s_inc_sat = ls_inc_sat;
					lstr_book_dt.s_inc_sun = ls_inc_sun;
					lstr_book_dt.s_inc_hols = ls_inc_hols;
					lstr_book_dt.s_inc_shols = ls_inc_shols;
					lstr_book_dt.s_cal_code = ls_cal_code;
					lstr_book_dt.s_weekend = ls_wkend;
					lstr_book_dt = (c__st_rs_book_dt)PBSystemFunctions.PBClone(lstr_book_dt);
					li_rd = (PBInt)lstr_book_dt.s_resp_days;
					li_rh = (PBInt)lstr_book_dt.s_resp_hrs;
					ldt_book_time = lstr_book_dt.s_book_dt;
					ls_ret = lstr_book_dt.s_return;
				}
				// The booked date is the due time cut to midnight of the same day. Example: a due
				// time of 14:30 on day D gives a booked date of D at 00:00. Both values go into
				// the insert.
				ld_book_date = PBSystemFunctions.Date((PBAny)ldt_book_time);
				ldt_book_date = PBSystemFunctions.DateTime((PBAny)ld_book_date);
				// Length and width are carried onto the action only for service steps ('Y') with
				// format 'F'. In every other case they are 0.
				if ((bool)(ls_service_ind == new PBString("Y") & ls_format == new PBString("F")))
				{
					ld_act_length.AssignFrom(ld_length);
					ld_act_width.AssignFrom(ld_width);
				}
				else
				{
					ld_act_length.AssignFrom(new PBDecimal(0));
					ld_act_width.AssignFrom(new PBDecimal(0));
				}
				if ((bool)(ls_priority == new PBString("") | PBSystemFunctions.IsNull((PBAny)ls_priority)))
				{
					ls_priority = ls_def_priority;
				}
				#region SELECT
				// Allocates the action id from sr_parameters.next_action_id. A null or value below
				// 1 starts at 1. Example: a stored 57 makes this action 57 and writes 58 back
				// through uf_upd_sr_parameters_2.
				lv_into = new IPBValue[] { ll_next_id };
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select next_action_id     from sr_parameters " }, (IPBValue[])null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), (IPBValue[])null, lv_into, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
				ll_next_id = (PBLong)lv_into[0];
				#endregion
				ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if ((bool)(PBSystemFunctions.IsNull((PBAny)ll_next_id) | ll_next_id < (PBLong)new PBInt(1)))
				{
					ll_next_id = (PBLong)new PBInt(1);
				}
				ll_act_id = ll_next_id;
				ll_next_id += (PBLong)new PBInt(1);
				uf_upd_sr_parameters_2(ll_next_id);
				// Inserts the action row with status OPEN and action code NORESPONSE. The same
				// chosen officer, dates, priority, dimensions and div and dep values become its
				// columns.
				uf_ins_sr_assigned_to(ll_req_id, ls_resp, ldt_resp_time, ldt_ltime, ls_assign, ls_plsi, ldt_null, ldt_null, ls_plno, ls_comments, ls_ar_allowed, ls_null, ldt_null, ls_ar_allowed, ldt_book_date, ldt_book_time, ls_mail, ls_priority, ls_format, li_ar_allowed, ls_null, li_pos_no, li_after_pos, ld_aweight, ls_sro_other, ls_ar_allowed, ld_act_length, ld_act_width, ll_act_id, ls_div, ls_dep, li_ar_allowed, li_ar_allowed, li_ar_allowed, ls_ar_allowed, ls_chg_book, ls_chg_reqd, ls_chg_officer, ls_chg_priority, ls_skip_time);
				// Each created id goes into the next 1-based slot of lla_act_ids for the timer
				// loop after the main loop.
				ll_act_ctr += (PBLong)new PBInt(1);
				lla_act_ids[lla_act_ids.Extend((int)ll_act_ctr)] = ll_act_id;
				// The completion-code function is the real function only under override. Otherwise
				// it is a single space when gstr_dbms is "O" and "" in all other cases.
				if ((bool)(lb_oride == new PBBoolean(true)))
				{
					ls_comp_fn = ls_function;
				}
				else if ((bool)(gstr_dbms == new PBString("O")))
				{
					ls_comp_fn = new PBString(" ");
				}
				else
				{
					ls_comp_fn = new PBString("");
				}
				#region SELECT
				// Ensures a completion-code row exists for this step's assign code and NORESPONSE.
				// Any non-zero SQLCode, including not found, inserts one described as "Not started
				// yet" with status OPEN.
				lv_args = new IPBValue[] { ls_actions, ls_wrkord, ls_comp_fn, ls_assign, ls_plsi };
				lv_into = new IPBValue[] { ls_comp };
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select service_code     from sr_actn_comp_code    where service_code = ", "    and request_code = ", "    and function_code = ", "    and assign_code = ", "    and action_code = ", " " }, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), lv_args, lv_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				ls_comp = (PBString)lv_into[0];
				#endregion
				ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if ((bool)(ll_count != (PBLong)new PBInt(0)))
				{
					uf_ins_sr_actn_comp_code(ls_actions, ls_wrkord, ls_comp_fn, ls_assign, ls_plsi, new PBString("Not started yet"), ls_plno, new PBString("Y"));
				}
				// Mail settings "Y", "F" and "M" all send an email. Null task and comment text are
				// replaced with "" so that the string joins below don't give null.
				if ((bool)(ls_mail == new PBString("Y") | ls_mail == new PBString("F") | ls_mail == new PBString("M")))
				{
					if ((bool)PBSystemFunctions.IsNull((PBAny)ls_task))
					{
						ls_task = new PBString("");
					}
					if ((bool)PBSystemFunctions.IsNull((PBAny)ls_comments))
					{
						ls_comments = new PBString("");
					}
					lstr_mail.s_officer_id = ls_resp;
					lstr_mail.s_req_id = ll_req_id;
					lstr_mail.s_act_id = ll_act_id;
					// The body line reads "<task> - Due dd-mm-yyyy @ hh:mm AM/PM", then a new
					// line, then "You are responsible for this " followed by gstr_t_actn. The time
					// part comes from the due time, not from the midnight booked date.
					lstr_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(ll_req_id, ll_act_id, ls_task + new PBString(" - Due ") + PBSystemFunctions.String((PBAny)ldt_book_date, new PBString("dd-mm-yyyy")) + new PBString(" @ ") + PBSystemFunctions.String((PBAny)PBSystemFunctions.Time((PBAny)ldt_book_time), new PBString("hh:mm AM/PM")) + new PBString("\r\n") + new PBString("You are responsible for this ") + gstr_t_actn, new PBString(""), ls_mail);
					lstr_mail.s_reason = ls_task + new PBString(" - ") + new PBString("You are responsible for this ") + gstr_t_actn;
					lstr_mail.s_officer_type = new PBString("A");
					c__f_rs_send_mail.f_rs_send_mail(lstr_mail);
					// The notify entry is logged against action id 0 with officer type 'A' and log
					// type 'G'. s_class is set to 'A' here and to 'R' before the write, so 'R' is
					// the value written.
					lstr_notify_ret.s_request_id = ll_req_id;
					lstr_notify_ret.s_action_id = (PBLong)new PBInt(0);
					lstr_notify_ret.s_officer_code = ls_resp;
					lstr_notify_ret.s_officer_type = new PBString("A");
					lstr_notify_ret.s_log_type = new PBString("G");
					lstr_notify_ret.s_class = new PBString("A");
					lstr_code_ret.s_code_no = new PBInt(6);
					lstr_code_ret.s_key1 = ls_resp;
					// Code 6 gives the officer's description for the log comment, which is "Email
					// generated for Action: <id> for <officer>" followed by the step comments.
					ls_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code_ret);
					ls_com = new PBString("Email generated for Action: ") + PBSystemFunctions.String((PBAny)ll_act_id) + new PBString(" for ") + ls_desc + new PBString(" \r\n ") + ls_comments;
					lstr_notify_ret.s_comments = ls_com;
					lstr_notify_ret.s_auto_ind = new PBString("Y");
					lstr_notify_ret.s_class = new PBString("R");
					c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>(ref lstr_notify_ret);
				}
			}
		}
		// From here on the result is "N" whether zero or more actions were created.
		ls_result = new PBString("N");
		ll_ctr = (PBLong)new PBInt(0);
		// ll_ctr runs from 1 to ll_act_ctr, and one extra pass reaches ll_act_ctr + 1 and exits.
		// Example: with 2 actions the passes use ids 1 and 2, then ll_ctr 3 ends the loop. With 0
		// actions the loop ends after a single pass that does nothing.
		while ((bool)(ll_act_ctr >= ll_ctr))
		{
			ll_ctr += (PBLong)new PBInt(1);
			if (!(bool)(ll_ctr > ll_act_ctr))
			{
				ll_act_id = (PBLong)lla_act_ids[ll_ctr];
				#region SELECT
				// Reads each action back from sr_assigned_to, so the timer gets the stored reason
				// and booked date and time.
				lv_args = new IPBValue[] { ll_act_id };
				lv_into = new IPBValue[] { ls_assign, ldt_book_date, ldt_book_time };
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select reason_assigned,booked_date,booked_time     from sr_assigned_to    where action_id = ", " " }, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), lv_args, lv_into, new PBDataType[] { PBDataType.String, PBDataType.DateTime, PBDataType.DateTime }, c__traveller.GetCurrentApplication().sqlca);
				ls_assign = (PBString)lv_into[0];
				ldt_book_date = (PBDateTime)lv_into[1];
				ldt_book_time = (PBDateTime)lv_into[2];
				#endregion
				// iu_act_process is created on first use and kept on the instance for later calls.
				if (!(bool)PBSystemFunctions.IsValid((PBPowerObject)iu_act_process))
				{
					iu_act_process = (c__u_rs_nvo_act_process)base.CreateInstance(typeof(c__u_rs_nvo_act_process));
				}
				// The timer gets the profile function, which may be "" when the function was not
				// an override. The statistics call gets the normalised request function and the
				// count_only flag.
				iu_act_process.uf_act_new_timer(ll_act_id, ll_req_id, ldt_book_date, ldt_book_time, ls_assign, ls_actions, ls_wrkord, ls_prof_fn);
				iu_act_process.uf_stats_act_new(ll_act_id, ls_actions, ls_wrkord, ls_function, ls_count_only);
			}
		}
		return ls_result;
	}
}
