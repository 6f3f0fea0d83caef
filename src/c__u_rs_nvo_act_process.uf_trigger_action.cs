public partial class c__u_rs_nvo_act_process : Sybase.PowerBuilder.PBNonVisualObject {
	/// <summary>
	/// Creates the next step of a request as a new sr_assigned_to row. Defaults come from
	/// sr_parameters and sr_service_area. The step definition is chosen by the caller's return code
	/// and position, and then an officer is picked. The row is inserted under a fresh action id.
	/// After a successful commit the method starts the row's timer, may create a work order, and
	/// sends the configured emails with their notify-log entries. It then adds a completion-code
	/// row when one is missing. If the insert fails, the work is rolled back and none of the
	/// follow-up steps run.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_trigger_action", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)4)]
	public virtual void uf_trigger_action(c__st_rs_req_sum a_param)
	{
		// These type tags go alongside each output array so that PBSQL.Select and Fetch know how
		// to convert each fetched column. The tag at each index must match both the SQL column and
		// the local variable at the same index.
		Sybase.PowerBuilder.PBDataType type_int = Sybase.PowerBuilder.PBDataType.Int;
		Sybase.PowerBuilder.PBDataType type_long = Sybase.PowerBuilder.PBDataType.Long;
		Sybase.PowerBuilder.PBDataType type_string = Sybase.PowerBuilder.PBDataType.String;
		const Sybase.PowerBuilder.DB.DBFetchDirection fetch_next = (Sybase.PowerBuilder.DB.DBFetchDirection)1;
		Sybase.PowerBuilder.PBLong l_sqlcode = Sybase.PowerBuilder.PBLong.DefaultValue;
		// l_next_action_id and l_new_action_id hold the same number from f_get_action_id.
		// l_new_action_id is the one written into action_id and passed to every follow-up call
		// after the insert.
		Sybase.PowerBuilder.PBLong l_next_action_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong l_new_action_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong l_facility_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong l_request_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong l_action_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		// l_position_no is the caller's position and serves only as a lookup key for the step
		// definition. l_req_position is the position_no read back from that definition, and it is
		// the value the insert stores.
		Sybase.PowerBuilder.PBInt l_position_no = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBInt l_req_position = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBInt l_days_response = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBInt l_hrs_response = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBInt l_zero = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBInt l_after_pos_no = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBInt l_in_id_no = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBInt l_norm_days = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBInt l_norm_hrs = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBString l_default_officer = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_default_resp = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_func = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_action_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_action_officer = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_responsible_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_assign_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_priority_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_mail_notify = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_inc_sat = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_inc_sun = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_inc_hols = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_inc_shols = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_action_format = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_comments = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_notify_client = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_acknowledge_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_weekend_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_cal_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_auto_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_reject_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_chg_booked_date = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_chg_act_officer = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_chg_act_reqd = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_chg_priority = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_prompt_for_time = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_skip_timer = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_no_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_in_time_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_status_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_outcome_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_temp = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_selected_officer = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_officer = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_reassign_officer = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_terminate_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_other_officer = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_status_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_div_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_dep_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_cal_inc_sat = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_cal_inc_sun = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_cal_inc_hols = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_cal_inc_shols = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_area_cal_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_area_weekend_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_null_string = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_dbms_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_comp_service = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_err_text = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_service_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_request_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_function = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_oride = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_provider_no = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_area = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_surname = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_given_names = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_assign_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_officer_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_action_comment = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_resp_display = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_msg = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_user_id = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_sender_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_function_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_notify_oth_sys = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_notify_oth_officer = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_oth_officer = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_default_oth = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBTime l_tim = Sybase.PowerBuilder.PBTime.DefaultValue;
		Sybase.PowerBuilder.PBTime l_time = Sybase.PowerBuilder.PBTime.DefaultValue;
		Sybase.PowerBuilder.PBDate l_booked_date = Sybase.PowerBuilder.PBDate.DefaultValue;
		Sybase.PowerBuilder.PBDate l_today = Sybase.PowerBuilder.PBDate.DefaultValue;
		Sybase.PowerBuilder.PBDateTime l_booked_datetime = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime l_booked_day = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime l_assign_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime l_assign_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime l_null_datetime = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBBoolean l_ok = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		// l_zero_dec is the zero decimal written to amount_held, length_no and width_no. It is
		// assigned zero again below, after its construction here.
		Sybase.PowerBuilder.PBDecimal l_zero_dec = new Sybase.PowerBuilder.PBDecimal(new decimal(0), 2);
		// These structures are created through the current session. l_req_mail_hdr and
		// l_notify_ret are reused for every email and notify entry below, so a field set for one
		// recipient stays set for the next unless it is overwritten. l_rs_req_sum only receives
		// the failure text.
		c__st_rs_req_sum l_rs_req_sum = (c__st_rs_req_sum)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_sum));
		c__st_rs_req_mail l_req_mail_hdr = (c__st_rs_req_mail)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_mail));
		c__st_rs_notify_ret l_notify_ret = (c__st_rs_notify_ret)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_notify_ret));
		c__st_rs_code_ret l_param_ret = (c__st_rs_code_ret)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		// The three cursors start as null and are built only in the branches that use them. The
		// facility branch of the other-system notice tests for null, so it can reuse the cursor
		// object built during officer selection.
		Sybase.PowerBuilder.DB.DBCursor c_get_prev_officer = null;
		Sybase.PowerBuilder.DB.DBCursor c_get_req_facility = null;
		Sybase.PowerBuilder.DB.DBCursor c_get_action_comment = null;
		// The caller's structure supplies the request, the existing action, the service, request
		// and function codes with the override flag, the provider and area, and the step position.
		// It also gives the return code that chooses the step source, an officer code for
		// selection "K", the booked date and time, an officer-selection code and the user id.
		// These are copied into locals, and the structure is not read again.
		l_request_id = a_param.s_request_id;
		l_action_id = a_param.s_action_id;
		l_service_code = a_param.s_service;
		l_request_code = a_param.s_request;
		l_function = a_param.s_function;
		l_oride = a_param.s_oride;
		l_provider_no = a_param.s_prov;
		l_area = a_param.s_area;
		l_position_no = a_param.s_position;
		l_action_type = a_param.s_return;
		l_officer_code = a_param.s_officer_code;
		l_booked_datetime = a_param.s_datetime;
		// Each step lookup binds this local as an output for weekend_ind. The caller's value is
		// therefore only certain to remain when the return code is not M, F or R.
		l_weekend_ind = a_param.s_weekend;
		l_user_id = a_param.s_user_id;
		// l_null_string and l_null_datetime are set to null so the insert can write SQL NULL into
		// notified_via, serial_no and date_notified. The N, Y, OPEN and NORESPONSE strings are the
		// fixed flag, status and outcome values of a newly created step.
		l_null_string.SetNull();
		l_null_datetime.SetNull();
		l_zero = new Sybase.PowerBuilder.PBInt(0);
		l_zero_dec.AssignFrom(new Sybase.PowerBuilder.PBDecimal(0));
		l_no_ind = new Sybase.PowerBuilder.PBString("N");
		l_in_time_ind = new Sybase.PowerBuilder.PBString("Y");
		l_status_code = new Sybase.PowerBuilder.PBString("OPEN");
		l_outcome_code = new Sybase.PowerBuilder.PBString("NORESPONSE");
		// Without an override (s_oride "N"), or when no function was given, the step profile is
		// looked up with an empty function code and the service area with the literal "*ALL*".
		// Otherwise both lookups use the caller's function. Example: override "Y" with function
		// "REP" sets l_func and l_function_code both to "REP"; override "N" with the same function
		// gives "" and "*ALL*".
		if ((bool)(l_oride == new Sybase.PowerBuilder.PBString("N") | Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_function) | l_function == new Sybase.PowerBuilder.PBString("")))
		{
			l_func = new Sybase.PowerBuilder.PBString("");
			l_function_code = new Sybase.PowerBuilder.PBString("*ALL*");
		}
		else
		{
			l_func = l_function;
			l_function_code = l_function;
		}
		// Each embedded SELECT fills an IPBValue array whose element order must match both the
		// column list and the type array passed to PBSQL.Select. Adding or moving a column means
		// changing all three in step, and also the index-based copy-back that follows.
		// The single sr_parameters row gives the default officer and priority that a step leaving
		// them blank falls back to below.
		Sybase.PowerBuilder.IPBValue[] l_default_into = new Sybase.PowerBuilder.IPBValue[]{
			l_default_officer, 
			l_default_resp
		};
		// The default officer (responsible_code) goes into l_default_officer and the default
		// priority_code into l_default_resp. The result code of this lookup is not tested.
		Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
			"select responsible_code,priority_code     from sr_parameters "
		}, (Sybase.PowerBuilder.IPBValue[])null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
		}), (Sybase.PowerBuilder.IPBValue[])null, l_default_into, new Sybase.PowerBuilder.PBDataType[]{
			type_string, 
			type_string
		}, c__traveller.GetCurrentApplication().sqlca);
		l_default_officer = (Sybase.PowerBuilder.PBString)l_default_into[0];
		l_default_resp = (Sybase.PowerBuilder.PBString)l_default_into[1];
		Sybase.PowerBuilder.IPBValue[] l_area_into = new Sybase.PowerBuilder.IPBValue[]{
			l_action_officer, 
			l_norm_days, 
			l_norm_hrs, 
			l_cal_inc_sat, 
			l_cal_inc_sun, 
			l_cal_inc_hols, 
			l_cal_inc_shols, 
			l_area_cal_code, 
			l_area_weekend_ind
		};
		// Reads the area settings for this service, request, function code ("*ALL*" when there is
		// no override), area and provider. These are the area's action officer, its normal
		// response days and hours, its calendar include flags and its calendar code. The officer
		// also serves as a fallback in officer selection and in the other-system notice.
		Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
			"select action_officer,norm_days,norm_hrs,inc_sat,inc_sun,inc_hols,inc_shols,cal_code,weekend_Ind     from sr_service_area    where service_code = ", 
			"    and request_code = ", 
			"    and function_code = ", 
			"    and area_code = ", 
			"    and provider_no = ", 
			" "
		}, new Sybase.PowerBuilder.IPBValue[]{
			l_service_code, 
			l_request_code, 
			l_function_code, 
			l_area, 
			l_provider_no
		}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
		}), new Sybase.PowerBuilder.IPBValue[]{
			l_service_code, 
			l_request_code, 
			l_function_code, 
			l_area, 
			l_provider_no
		}, l_area_into, new Sybase.PowerBuilder.PBDataType[]{
			type_string, 
			type_int, 
			type_int, 
			type_string, 
			type_string, 
			type_string, 
			type_string, 
			type_string, 
			type_string
		}, c__traveller.GetCurrentApplication().sqlca);
		l_action_officer = (Sybase.PowerBuilder.PBString)l_area_into[0];
		l_norm_days = (Sybase.PowerBuilder.PBInt)l_area_into[1];
		l_norm_hrs = (Sybase.PowerBuilder.PBInt)l_area_into[2];
		l_cal_inc_sat = (Sybase.PowerBuilder.PBString)l_area_into[3];
		l_cal_inc_sun = (Sybase.PowerBuilder.PBString)l_area_into[4];
		l_cal_inc_hols = (Sybase.PowerBuilder.PBString)l_area_into[5];
		l_cal_inc_shols = (Sybase.PowerBuilder.PBString)l_area_into[6];
		l_area_cal_code = (Sybase.PowerBuilder.PBString)l_area_into[7];
		l_area_weekend_ind = (Sybase.PowerBuilder.PBString)l_area_into[8];
		// SQLCode is tested right away because every later statement overwrites it. A non-zero
		// code (such as 100 when no row matches) or a null officer clears the officer to "" and
		// sets l_ok false. That stops the area's response norms from replacing the step's values
		// below. Clearing to "" also keeps the later != "" tests working on a non-null value.
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0) | Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_action_officer)))
		{
			l_action_officer = new Sybase.PowerBuilder.PBString("");
			l_ok = new Sybase.PowerBuilder.PBBoolean(false);
		}
		else
		{
			// l_ok true means the area row was found with a non-null officer. Only then may the
			// area's response norms replace the step's.
			l_ok = new Sybase.PowerBuilder.PBBoolean(true);
		}
		// The return code picks the source of the step definition. "M" reads the manual-action row
		// for this request and position, "F" the profile for this service, request and function,
		// and "R" the profile whose function code is blank. These are separate ifs, but a code can
		// match at most one of them. Any other code leaves every step field at its initial value.
		if ((bool)(l_action_type == new Sybase.PowerBuilder.PBString("M")))
		{
			Sybase.PowerBuilder.IPBValue[] l_manual_into = new Sybase.PowerBuilder.IPBValue[]{
				l_req_position, 
				l_assign_code, 
				l_responsible_code, 
				l_mail_notify, 
				l_priority_code, 
				l_days_response, 
				l_hrs_response, 
				l_inc_sat, 
				l_inc_sun, 
				l_inc_hols, 
				l_action_format, 
				l_notify_client, 
				l_acknowledge_code, 
				l_weekend_ind, 
				l_after_pos_no, 
				l_inc_shols, 
				l_cal_code, 
				l_chg_booked_date, 
				l_chg_act_officer, 
				l_chg_act_reqd, 
				l_chg_priority, 
				l_in_id_no
			};
			// The manual row has 22 columns and, unlike the profile, no comments, prompt_for_time,
			// skip_time_taken or notify_oth columns. For "M" those locals therefore stay as
			// initialised: the insert receives their initial values, and the other-officer and
			// other-system notices are not sent.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
				"select position_no,assign_code,responsible_code,mail_notify,priority_code,   response_days,response_hrs,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,weekend_ind,   after_pos_no,include_shols,cal_code,change_booked_date,change_action_officer,change_action_reqd,change_priority,in_id_no     from sr_req_manual_act    where request_id = ", 
				"    and position_no = ", 
				" "
			}, new Sybase.PowerBuilder.IPBValue[]{
				l_request_id, 
				l_position_no
			}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
			}), new Sybase.PowerBuilder.IPBValue[]{
				l_request_id, 
				l_position_no
			}, l_manual_into, new Sybase.PowerBuilder.PBDataType[]{
				type_int, 
				type_string, 
				type_string, 
				type_string, 
				type_string, 
				type_int, 
				type_int, 
				type_string, 
				type_string, 
				type_string, 
				type_string, 
				type_string, 
				type_string, 
				type_string, 
				type_int, 
				type_string, 
				type_string, 
				type_string, 
				type_string, 
				type_string, 
				type_string, 
				type_int
			}, c__traveller.GetCurrentApplication().sqlca);
			// The copy-back order must follow the 22-column list above. Index 0 is the
			// definition's own position_no, which becomes the position of the inserted row.
			l_req_position = (Sybase.PowerBuilder.PBInt)l_manual_into[0];
			l_assign_code = (Sybase.PowerBuilder.PBString)l_manual_into[1];
			l_responsible_code = (Sybase.PowerBuilder.PBString)l_manual_into[2];
			l_mail_notify = (Sybase.PowerBuilder.PBString)l_manual_into[3];
			l_priority_code = (Sybase.PowerBuilder.PBString)l_manual_into[4];
			l_days_response = (Sybase.PowerBuilder.PBInt)l_manual_into[5];
			l_hrs_response = (Sybase.PowerBuilder.PBInt)l_manual_into[6];
			l_inc_sat = (Sybase.PowerBuilder.PBString)l_manual_into[7];
			l_inc_sun = (Sybase.PowerBuilder.PBString)l_manual_into[8];
			l_inc_hols = (Sybase.PowerBuilder.PBString)l_manual_into[9];
			l_action_format = (Sybase.PowerBuilder.PBString)l_manual_into[10];
			l_notify_client = (Sybase.PowerBuilder.PBString)l_manual_into[11];
			l_acknowledge_code = (Sybase.PowerBuilder.PBString)l_manual_into[12];
			l_weekend_ind = (Sybase.PowerBuilder.PBString)l_manual_into[13];
			l_after_pos_no = (Sybase.PowerBuilder.PBInt)l_manual_into[14];
			l_inc_shols = (Sybase.PowerBuilder.PBString)l_manual_into[15];
			l_cal_code = (Sybase.PowerBuilder.PBString)l_manual_into[16];
			l_chg_booked_date = (Sybase.PowerBuilder.PBString)l_manual_into[17];
			l_chg_act_officer = (Sybase.PowerBuilder.PBString)l_manual_into[18];
			l_chg_act_reqd = (Sybase.PowerBuilder.PBString)l_manual_into[19];
			l_chg_priority = (Sybase.PowerBuilder.PBString)l_manual_into[20];
			l_in_id_no = (Sybase.PowerBuilder.PBInt)l_manual_into[21];
			l_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		}
		if ((bool)(l_action_type == new Sybase.PowerBuilder.PBString("F")))
		{
			// The profile query lists comments twice, at indexes 3 and 14. Its column list,
			// output-info array, type array and copy-back therefore each have 28 entries, and both
			// indexes fill l_comments from the same column. Keep all four in step when editing.
			Sybase.PowerBuilder.IPBValue[] l_profile_into = new Sybase.PowerBuilder.IPBValue[]{
				l_req_position, 
				l_assign_code, 
				l_responsible_code, 
				l_comments, 
				l_mail_notify, 
				l_priority_code, 
				l_days_response, 
				l_hrs_response, 
				l_inc_sat, 
				l_inc_sun, 
				l_inc_hols, 
				l_action_format, 
				l_notify_client, 
				l_acknowledge_code, 
				l_comments, 
				l_weekend_ind, 
				l_after_pos_no, 
				l_inc_shols, 
				l_cal_code, 
				l_chg_booked_date, 
				l_chg_act_officer, 
				l_chg_act_reqd, 
				l_chg_priority, 
				l_in_id_no, 
				l_prompt_for_time, 
				l_skip_timer, 
				l_notify_oth_officer, 
				l_notify_oth_sys
			};
			// Keyed by service, request, l_func ("" when there is no override) and the caller's
			// position.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
				"select position_no,assign_code,responsible_code,comments,mail_notify,priority_code,   response_days,response_hrs,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,comments,weekend_ind,   after_pos_no,include_shols,cal_code,change_booked_date,change_action_officer,change_action_reqd,change_priority,in_id_no,   prompt_for_time,skip_time_taken,notify_oth_officer,notify_oth_sys     from sr_req_profile    where service_code = ", 
				"    and request_code = ", 
				"    and function_code = ", 
				"    and position_no = ", 
				" "
			}, new Sybase.PowerBuilder.IPBValue[]{
				l_service_code, 
				l_request_code, 
				l_func, 
				l_position_no
			}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
			}), new Sybase.PowerBuilder.IPBValue[]{
				l_service_code, 
				l_request_code, 
				l_func, 
				l_position_no
			}, l_profile_into, new Sybase.PowerBuilder.PBDataType[]{
				type_int, 
				type_string, 
				type_string, 
				type_string, 
				type_string, 
				type_string, 
				type_int, 
				type_int, 
				type_string, 
				type_string, 
				type_string, 
				type_string, 
				type_string, 
				type_string, 
				type_string, 
				type_string, 
				type_int, 
				type_string, 
				type_string, 
				type_string, 
				type_string, 
				type_string, 
				type_string, 
				type_int, 
				type_string, 
				type_string, 
				type_string, 
				type_string
			}, c__traveller.GetCurrentApplication().sqlca);
			l_req_position = (Sybase.PowerBuilder.PBInt)l_profile_into[0];
			l_assign_code = (Sybase.PowerBuilder.PBString)l_profile_into[1];
			l_responsible_code = (Sybase.PowerBuilder.PBString)l_profile_into[2];
			l_comments = (Sybase.PowerBuilder.PBString)l_profile_into[3];
			l_mail_notify = (Sybase.PowerBuilder.PBString)l_profile_into[4];
			l_priority_code = (Sybase.PowerBuilder.PBString)l_profile_into[5];
			l_days_response = (Sybase.PowerBuilder.PBInt)l_profile_into[6];
			l_hrs_response = (Sybase.PowerBuilder.PBInt)l_profile_into[7];
			l_inc_sat = (Sybase.PowerBuilder.PBString)l_profile_into[8];
			l_inc_sun = (Sybase.PowerBuilder.PBString)l_profile_into[9];
			l_inc_hols = (Sybase.PowerBuilder.PBString)l_profile_into[10];
			l_action_format = (Sybase.PowerBuilder.PBString)l_profile_into[11];
			l_notify_client = (Sybase.PowerBuilder.PBString)l_profile_into[12];
			l_acknowledge_code = (Sybase.PowerBuilder.PBString)l_profile_into[13];
			l_comments = (Sybase.PowerBuilder.PBString)l_profile_into[14];
			l_weekend_ind = (Sybase.PowerBuilder.PBString)l_profile_into[15];
			l_after_pos_no = (Sybase.PowerBuilder.PBInt)l_profile_into[16];
			l_inc_shols = (Sybase.PowerBuilder.PBString)l_profile_into[17];
			l_cal_code = (Sybase.PowerBuilder.PBString)l_profile_into[18];
			l_chg_booked_date = (Sybase.PowerBuilder.PBString)l_profile_into[19];
			l_chg_act_officer = (Sybase.PowerBuilder.PBString)l_profile_into[20];
			l_chg_act_reqd = (Sybase.PowerBuilder.PBString)l_profile_into[21];
			l_chg_priority = (Sybase.PowerBuilder.PBString)l_profile_into[22];
			l_in_id_no = (Sybase.PowerBuilder.PBInt)l_profile_into[23];
			l_prompt_for_time = (Sybase.PowerBuilder.PBString)l_profile_into[24];
			l_skip_timer = (Sybase.PowerBuilder.PBString)l_profile_into[25];
			l_notify_oth_officer = (Sybase.PowerBuilder.PBString)l_profile_into[26];
			l_notify_oth_sys = (Sybase.PowerBuilder.PBString)l_profile_into[27];
			l_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		}
		// For "R" the profile is matched where function_code is either "" or " ", so a blank
		// function code is found whichever form is stored. The same two forms are chosen between
		// by dbms_type after the insert.
		if ((bool)(l_action_type == new Sybase.PowerBuilder.PBString("R")))
		{
			l_auto_ind = new Sybase.PowerBuilder.PBString("");
			l_reject_ind = new Sybase.PowerBuilder.PBString(" ");
			Sybase.PowerBuilder.IPBValue[] l_reject_into = new Sybase.PowerBuilder.IPBValue[]{
				l_req_position, 
				l_assign_code, 
				l_responsible_code, 
				l_comments, 
				l_mail_notify, 
				l_priority_code, 
				l_days_response, 
				l_hrs_response, 
				l_inc_sat, 
				l_inc_sun, 
				l_inc_hols, 
				l_action_format, 
				l_notify_client, 
				l_acknowledge_code, 
				l_comments, 
				l_weekend_ind, 
				l_after_pos_no, 
				l_inc_shols, 
				l_cal_code, 
				l_chg_booked_date, 
				l_chg_act_officer, 
				l_chg_act_reqd, 
				l_chg_priority, 
				l_in_id_no, 
				l_prompt_for_time, 
				l_skip_timer, 
				l_notify_oth_officer, 
				l_notify_oth_sys
			};
			// Uses the same 28 columns and index layout as the "F" lookup, so a change to one list
			// should be mirrored in the other.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
				"select position_no,assign_code,responsible_code,comments,mail_notify,priority_code,   response_days,response_hrs,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,comments,weekend_ind,   after_pos_no,include_shols,cal_code,change_booked_date,change_action_officer,change_action_reqd,change_priority,in_id_no,   prompt_for_time,skip_time_taken,notify_oth_officer,notify_oth_sys     from sr_req_profile    where service_code = ", 
				"    and request_code = ", 
				"    and (function_code = ", 
				" or function_code = ", 
				")   and position_no = ", 
				" "
			}, new Sybase.PowerBuilder.IPBValue[]{
				l_service_code, 
				l_request_code, 
				l_auto_ind, 
				l_reject_ind, 
				l_position_no
			}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
			}), new Sybase.PowerBuilder.IPBValue[]{
				l_service_code, 
				l_request_code, 
				l_auto_ind, 
				l_reject_ind, 
				l_position_no
			}, l_reject_into, new Sybase.PowerBuilder.PBDataType[]{
				type_int, 
				type_string, 
				type_string, 
				type_string, 
				type_string, 
				type_string, 
				type_int, 
				type_int, 
				type_string, 
				type_string, 
				type_string, 
				type_string, 
				type_string, 
				type_string, 
				type_string, 
				type_string, 
				type_int, 
				type_string, 
				type_string, 
				type_string, 
				type_string, 
				type_string, 
				type_string, 
				type_int, 
				type_string, 
				type_string, 
				type_string, 
				type_string
			}, c__traveller.GetCurrentApplication().sqlca);
			l_req_position = (Sybase.PowerBuilder.PBInt)l_reject_into[0];
			l_assign_code = (Sybase.PowerBuilder.PBString)l_reject_into[1];
			l_responsible_code = (Sybase.PowerBuilder.PBString)l_reject_into[2];
			l_comments = (Sybase.PowerBuilder.PBString)l_reject_into[3];
			l_mail_notify = (Sybase.PowerBuilder.PBString)l_reject_into[4];
			l_priority_code = (Sybase.PowerBuilder.PBString)l_reject_into[5];
			l_days_response = (Sybase.PowerBuilder.PBInt)l_reject_into[6];
			l_hrs_response = (Sybase.PowerBuilder.PBInt)l_reject_into[7];
			l_inc_sat = (Sybase.PowerBuilder.PBString)l_reject_into[8];
			l_inc_sun = (Sybase.PowerBuilder.PBString)l_reject_into[9];
			l_inc_hols = (Sybase.PowerBuilder.PBString)l_reject_into[10];
			l_action_format = (Sybase.PowerBuilder.PBString)l_reject_into[11];
			l_notify_client = (Sybase.PowerBuilder.PBString)l_reject_into[12];
			l_acknowledge_code = (Sybase.PowerBuilder.PBString)l_reject_into[13];
			l_comments = (Sybase.PowerBuilder.PBString)l_reject_into[14];
			l_weekend_ind = (Sybase.PowerBuilder.PBString)l_reject_into[15];
			l_after_pos_no = (Sybase.PowerBuilder.PBInt)l_reject_into[16];
			l_inc_shols = (Sybase.PowerBuilder.PBString)l_reject_into[17];
			l_cal_code = (Sybase.PowerBuilder.PBString)l_reject_into[18];
			l_chg_booked_date = (Sybase.PowerBuilder.PBString)l_reject_into[19];
			l_chg_act_officer = (Sybase.PowerBuilder.PBString)l_reject_into[20];
			l_chg_act_reqd = (Sybase.PowerBuilder.PBString)l_reject_into[21];
			l_chg_priority = (Sybase.PowerBuilder.PBString)l_reject_into[22];
			l_in_id_no = (Sybase.PowerBuilder.PBInt)l_reject_into[23];
			l_prompt_for_time = (Sybase.PowerBuilder.PBString)l_reject_into[24];
			l_skip_timer = (Sybase.PowerBuilder.PBString)l_reject_into[25];
			l_notify_oth_officer = (Sybase.PowerBuilder.PBString)l_reject_into[26];
			l_notify_oth_sys = (Sybase.PowerBuilder.PBString)l_reject_into[27];
			l_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		}
		// A blank priority from the step definition is replaced with the default priority from
		// sr_parameters before the insert.
		if ((bool)(l_priority_code == new Sybase.PowerBuilder.PBString("") | Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_priority_code)))
		{
			l_priority_code = l_default_resp;
		}
		// An empty or null action format becomes "D". Only "W" and "B" lead to a work order after
		// the insert, so this default creates none.
		if ((bool)(l_action_format == new Sybase.PowerBuilder.PBString("") | Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_action_format)))
		{
			l_action_format = new Sybase.PowerBuilder.PBString("D");
		}
		// Selection code "C" lets the area's normal response replace the step's. Null norms count
		// as zero. The step's days, hours, include flags and calendar code are overwritten only
		// when the area lookup succeeded and at least one norm is non-zero. Example: step 2 days 0
		// hours, area 0 days 4 hours, lookup ok gives 0 days 4 hours with the area's calendar.
		// Area norms of 0 and 0 keep the step's values.
		if ((bool)(l_weekend_ind == new Sybase.PowerBuilder.PBString("C")))
		{
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_norm_days))
			{
				l_norm_days = new Sybase.PowerBuilder.PBInt(0);
			}
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_norm_hrs))
			{
				l_norm_hrs = new Sybase.PowerBuilder.PBInt(0);
			}
			if ((bool)(l_ok == new Sybase.PowerBuilder.PBBoolean(true)) && (bool)(l_norm_days != new Sybase.PowerBuilder.PBInt(0) | l_norm_hrs != new Sybase.PowerBuilder.PBInt(0)))
			{
				l_days_response = l_norm_days;
				l_hrs_response = l_norm_hrs;
				l_inc_sat = l_cal_inc_sat;
				l_inc_sun = l_cal_inc_sun;
				l_inc_hols = l_cal_inc_hols;
				l_inc_shols = l_cal_inc_shols;
				l_cal_code = l_area_cal_code;
			}
		}
		// The same code then picks the source of the officer. "O" uses the officer of the earlier
		// step at position in_id_no, "A" the officer of the caller's action, "R" the request's
		// responsible officer, and "I" the request's received_by. "C" uses the area officer or
		// else the step's, "F" the request's facility officer, and "K" the caller's officer code.
		// Anything else falls through the step's responsible code, then the area officer, then the
		// default officer.
		Sybase.PowerBuilder.PBString l_choice = l_weekend_ind;
		if ((bool)(l_choice == new Sybase.PowerBuilder.PBString("O")))
		{
			// The cursor binds the request id and the step's in_id_no as the position of the
			// earlier step whose officer is reused. Only the first fetched row is used. The query
			// has no ORDER BY, so when several rows share that position the database decides which
			// comes first.
			c_get_prev_officer = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c3", new string[]{
				"   select responsible_code    from sr_assigned_to    where request_id = ", 
				"    and position_no = ", 
				" "
			}, new Sybase.PowerBuilder.IPBValue[]{
				l_request_id, 
				l_in_id_no
			}, c__traveller.GetCurrentApplication().sqlca);
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_get_prev_officer);
			Sybase.PowerBuilder.IPBValue[] l_prev_into = new Sybase.PowerBuilder.IPBValue[]{
				l_temp
			};
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_get_prev_officer, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
			}, fetch_next), new Sybase.PowerBuilder.PBDataType[]{
				type_string
			}, l_prev_into);
			l_temp = (Sybase.PowerBuilder.PBString)l_prev_into[0];
			l_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// Any non-zero fetch result, such as 100 when no row exists at that position, falls
			// back to the request's responsible officer. The cursor is closed after either path.
			if ((bool)(l_sqlcode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			{
				l_selected_officer = l_temp;
			}
			else
			{
				Sybase.PowerBuilder.IPBValue[] l_req_officer_into = new Sybase.PowerBuilder.IPBValue[]{
					l_selected_officer
				};
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
					"select responsible_code     from sr_requests    where request_id = ", 
					" "
				}, new Sybase.PowerBuilder.IPBValue[]{
					l_request_id
				}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				}), new Sybase.PowerBuilder.IPBValue[]{
					l_request_id
				}, l_req_officer_into, new Sybase.PowerBuilder.PBDataType[]{
					type_string
				}, c__traveller.GetCurrentApplication().sqlca);
				l_selected_officer = (Sybase.PowerBuilder.PBString)l_req_officer_into[0];
			}
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_get_prev_officer);
		}
		else if ((bool)(l_choice == new Sybase.PowerBuilder.PBString("A")))
		{
			Sybase.PowerBuilder.IPBValue[] l_act_officer_into = new Sybase.PowerBuilder.IPBValue[]{
				l_selected_officer
			};
			// Looks up the officer on the caller's existing action (s_action_id), not on the
			// action about to be created.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
				"select responsible_code     from sr_assigned_to    where action_id = ", 
				" "
			}, new Sybase.PowerBuilder.IPBValue[]{
				l_action_id
			}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
			}), new Sybase.PowerBuilder.IPBValue[]{
				l_action_id
			}, l_act_officer_into, new Sybase.PowerBuilder.PBDataType[]{
				type_string
			}, c__traveller.GetCurrentApplication().sqlca);
			l_selected_officer = (Sybase.PowerBuilder.PBString)l_act_officer_into[0];
		}
		else if ((bool)(l_choice == new Sybase.PowerBuilder.PBString("R")))
		{
			Sybase.PowerBuilder.IPBValue[] l_req_resp_into = new Sybase.PowerBuilder.IPBValue[]{
				l_selected_officer
			};
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
				"select responsible_code     from sr_requests    where request_id = ", 
				" "
			}, new Sybase.PowerBuilder.IPBValue[]{
				l_request_id
			}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
			}), new Sybase.PowerBuilder.IPBValue[]{
				l_request_id
			}, l_req_resp_into, new Sybase.PowerBuilder.PBDataType[]{
				type_string
			}, c__traveller.GetCurrentApplication().sqlca);
			l_selected_officer = (Sybase.PowerBuilder.PBString)l_req_resp_into[0];
		}
		else if ((bool)(l_choice == new Sybase.PowerBuilder.PBString("I")))
		{
			Sybase.PowerBuilder.IPBValue[] l_received_into = new Sybase.PowerBuilder.IPBValue[]{
				l_selected_officer
			};
			// received_by is taken as the officer code here, with no further check until
			// f_rs_chk_officer below.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
				"select received_by     from sr_requests    where request_id = ", 
				" "
			}, new Sybase.PowerBuilder.IPBValue[]{
				l_request_id
			}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
			}), new Sybase.PowerBuilder.IPBValue[]{
				l_request_id
			}, l_received_into, new Sybase.PowerBuilder.PBDataType[]{
				type_string
			}, c__traveller.GetCurrentApplication().sqlca);
			l_selected_officer = (Sybase.PowerBuilder.PBString)l_received_into[0];
		}
		else if ((bool)(l_choice == new Sybase.PowerBuilder.PBString("C")))
		{
			// l_action_officer cannot be null here, because a failed area lookup sets it to "". A
			// non-empty area officer wins; otherwise the step's responsible_code is used, even if
			// it is blank.
			if ((bool)(l_action_officer != new Sybase.PowerBuilder.PBString("")))
			{
				l_selected_officer = l_action_officer;
			}
			else
			{
				l_selected_officer = l_responsible_code;
			}
		}
		else if ((bool)(l_choice == new Sybase.PowerBuilder.PBString("F")))
		{
			// Only the request's first facility row is read, with no ORDER BY. The cursor is
			// closed before the id is used, so the other-system notice can open it again.
			c_get_req_facility = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c2", new string[]{
				"select facility_id from sr_req_facilities where request_id = ", 
				" "
			}, new Sybase.PowerBuilder.IPBValue[]{
				l_request_id
			}, c__traveller.GetCurrentApplication().sqlca);
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_get_req_facility);
			Sybase.PowerBuilder.IPBValue[] l_facility_into = new Sybase.PowerBuilder.IPBValue[]{
				l_facility_id
			};
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_get_req_facility, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
			}, fetch_next), new Sybase.PowerBuilder.PBDataType[]{
				type_long
			}, l_facility_into);
			l_facility_id = (Sybase.PowerBuilder.PBLong)l_facility_into[0];
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_get_req_facility);
			// When this test passes, that facility's responsible_code is read, and a null or empty
			// answer falls back to the responsible_code in sr_parameters. The else branch goes
			// straight to that parameter.
			if ((bool)(!Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_facility_id) | l_facility_id > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			{
				Sybase.PowerBuilder.IPBValue[] l_fac_resp_into = new Sybase.PowerBuilder.IPBValue[]{
					l_selected_officer
				};
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
					"select responsible_code     from sr_new_facility    where facility_id = ", 
					" "
				}, new Sybase.PowerBuilder.IPBValue[]{
					l_facility_id
				}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				}), new Sybase.PowerBuilder.IPBValue[]{
					l_facility_id
				}, l_fac_resp_into, new Sybase.PowerBuilder.PBDataType[]{
					type_string
				}, c__traveller.GetCurrentApplication().sqlca);
				l_selected_officer = (Sybase.PowerBuilder.PBString)l_fac_resp_into[0];
				if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_selected_officer) | l_selected_officer == new Sybase.PowerBuilder.PBString("")))
				{
					Sybase.PowerBuilder.IPBValue[] l_param_resp_into = new Sybase.PowerBuilder.IPBValue[]{
						l_selected_officer
					};
					// Falls back to the responsible_code in sr_parameters, the same column read
					// into l_default_officer at the start.
					Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
						"select responsible_code     from sr_parameters "
					}, (Sybase.PowerBuilder.IPBValue[])null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
					}), (Sybase.PowerBuilder.IPBValue[])null, l_param_resp_into, new Sybase.PowerBuilder.PBDataType[]{
						type_string
					}, c__traveller.GetCurrentApplication().sqlca);
					l_selected_officer = (Sybase.PowerBuilder.PBString)l_param_resp_into[0];
				}
			}
			else
			{
				Sybase.PowerBuilder.IPBValue[] l_param_resp_into = new Sybase.PowerBuilder.IPBValue[]{
					l_selected_officer
				};
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
					"select responsible_code     from sr_parameters "
				}, (Sybase.PowerBuilder.IPBValue[])null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				}), (Sybase.PowerBuilder.IPBValue[])null, l_param_resp_into, new Sybase.PowerBuilder.PBDataType[]{
					type_string
				}, c__traveller.GetCurrentApplication().sqlca);
				l_selected_officer = (Sybase.PowerBuilder.PBString)l_param_resp_into[0];
			}
		}
		else if ((bool)(l_choice == new Sybase.PowerBuilder.PBString("K")))
		{
			// "K" takes the officer code the caller passed in s_officer_code, without any table
			// lookup.
			l_selected_officer = l_officer_code;
		}
		else
		{
			// Blank here means null, "" or a single space. Example: a step responsible of " " with
			// area officer "X1" gives "X1". When both are blank, the sr_parameters default officer
			// is used. A non-blank step code wins over both.
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_responsible_code) | l_responsible_code == new Sybase.PowerBuilder.PBString("") | l_responsible_code == new Sybase.PowerBuilder.PBString(" ")))
			{
				if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_action_officer) | l_action_officer == new Sybase.PowerBuilder.PBString("") | l_action_officer == new Sybase.PowerBuilder.PBString(" ")))
				{
					l_selected_officer = l_default_officer;
				}
				else
				{
					l_selected_officer = l_action_officer;
				}
			}
			else
			{
				l_selected_officer = l_responsible_code;
			}
		}
		// The new row's assign and outcome timestamps come from today's date and the current time.
		// l_assign_date is today at midnight, and l_assign_time is today with the current time.
		l_today = Sybase.PowerBuilder.PBSystemFunctions.Today();
		l_time = Sybase.PowerBuilder.PBSystemFunctions.Now();
		l_assign_date = Sybase.PowerBuilder.PBSystemFunctions.DateTime((Sybase.PowerBuilder.PBAny)l_today);
		l_assign_time = Sybase.PowerBuilder.PBSystemFunctions.DateTime(l_today, l_time);
		// l_booked_day is the caller's booked date at midnight and goes into booked_date, while
		// l_booked_datetime keeps the full value for booked_time. If the booked time part does not
		// convert to a valid time string, the booked datetime is rebuilt from the booked date and
		// the current time.
		l_booked_date = Sybase.PowerBuilder.PBSystemFunctions.Date((Sybase.PowerBuilder.PBAny)l_booked_datetime);
		l_booked_day = Sybase.PowerBuilder.PBSystemFunctions.DateTime((Sybase.PowerBuilder.PBAny)l_booked_date);
		l_temp = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)Sybase.PowerBuilder.PBSystemFunctions.Time((Sybase.PowerBuilder.PBAny)l_booked_datetime));
		if (!(bool)Sybase.PowerBuilder.PBSystemFunctions.IsTime(l_temp))
		{
			l_tim = Sybase.PowerBuilder.PBSystemFunctions.Now();
			l_booked_datetime = Sybase.PowerBuilder.PBSystemFunctions.DateTime(l_booked_date, l_tim);
		}
		// The chosen officer goes through f_rs_chk_officer, and that result, not the raw
		// selection, is what the row, the work order and the emails use. f_chk_reassign is then
		// asked about the request, the caller's action and that officer. Only a non-empty answer
		// replaces the officer.
		l_officer = c__f_rs_chk_officer.f_rs_chk_officer(l_selected_officer);
		l_reassign_officer = c__f_chk_reassign.f_chk_reassign(l_request_id, l_action_id, l_officer);
		if (!(bool)(l_reassign_officer == new Sybase.PowerBuilder.PBString("")))
		{
			l_officer = l_reassign_officer;
		}
		Sybase.PowerBuilder.IPBValue[] l_officer_into = new Sybase.PowerBuilder.IPBValue[]{
			l_terminate_ind, 
			l_other_officer, 
			l_status_ind, 
			l_div_code, 
			l_dep_code, 
			l_surname, 
			l_given_names
		};
		// Reads the final officer's record; its div_code and dep_code are copied into the new row.
		// The result code is not tested, so the insert goes ahead whatever this lookup returns.
		Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
			"select terminate_ind,other_officer,status_ind,div_code,dep_code,   surname,given_names     from sr_responsible    where responsible_code = ", 
			" "
		}, new Sybase.PowerBuilder.IPBValue[]{
			l_officer
		}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
		}), new Sybase.PowerBuilder.IPBValue[]{
			l_officer
		}, l_officer_into, new Sybase.PowerBuilder.PBDataType[]{
			type_string, 
			type_string, 
			type_string, 
			type_string, 
			type_string, 
			type_string, 
			type_string
		}, c__traveller.GetCurrentApplication().sqlca);
		l_terminate_ind = (Sybase.PowerBuilder.PBString)l_officer_into[0];
		l_other_officer = (Sybase.PowerBuilder.PBString)l_officer_into[1];
		l_status_ind = (Sybase.PowerBuilder.PBString)l_officer_into[2];
		l_div_code = (Sybase.PowerBuilder.PBString)l_officer_into[3];
		l_dep_code = (Sybase.PowerBuilder.PBString)l_officer_into[4];
		l_surname = (Sybase.PowerBuilder.PBString)l_officer_into[5];
		l_given_names = (Sybase.PowerBuilder.PBString)l_officer_into[6];
		// The action id is taken before the insert and written into action_id. It then keys the
		// timer, the work order, the comment lookup and every notice, so all follow-up work refers
		// to this row.
		l_next_action_id = c__f_get_action_id.f_get_action_id();
		l_new_action_id = l_next_action_id;
		// With AutoCommit off, the insert stays uncommitted until the explicit Commit or Rollback
		// below, which depends on the insert's own SQLCode.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);
		// The 40 values line up one-for-one with the 40 columns and sit between the 41 SQL
		// fragments. Assign date and time fill both the assign and outcome columns. The step's
		// assign_code goes into reason_assigned and its mail_notify into officer_notified.
		// Notified-via, notify date and serial are NULL, hours and amounts are zero, and every
		// flag is N except in_time_ind, which is Y.
		Sybase.PowerBuilder.IPBValue[] l_insert_values = new Sybase.PowerBuilder.IPBValue[]{
			l_request_id, 
			l_officer, 
			l_assign_date, 
			l_assign_time, 
			l_assign_code, 
			l_outcome_code, 
			l_assign_date, 
			l_assign_time, 
			l_status_code, 
			l_comments, 
			l_no_ind, 
			l_null_string, 
			l_null_datetime, 
			l_no_ind, 
			l_booked_day, 
			l_booked_datetime, 
			l_mail_notify, 
			l_priority_code, 
			l_action_format, 
			l_zero, 
			l_null_string, 
			l_req_position, 
			l_after_pos_no, 
			l_zero_dec, 
			l_in_time_ind, 
			l_no_ind, 
			l_zero_dec, 
			l_zero_dec, 
			l_new_action_id, 
			l_div_code, 
			l_dep_code, 
			l_zero, 
			l_zero, 
			l_zero, 
			l_no_ind, 
			l_chg_booked_date, 
			l_chg_act_reqd, 
			l_chg_act_officer, 
			l_chg_priority, 
			l_skip_timer
		};
		Sybase.PowerBuilder.DB.PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[]{
			"insert INTO sr_assigned_to    (request_id,   responsible_code,   assign_date,   assign_time,   reason_assigned,   outcome_code,   outcome_date,   outcome_time,   status_code,   comments,   client_notified,   notified_via,   date_notified,   finalised_ind,   booked_date,   booked_time,   officer_notified,   priority_code,   action_format,   collect_extras,   serial_no,   position_no,   after_pos_no,   amount_held,   in_time_ind,   escalated_ind,   length_no,   width_no,   action_id,   div_code,   dep_code,   taken_hrs,   over_hrs,   under_hrs,   posted_ind,   change_booked_date,   change_action_reqd,   change_action_officer,   change_priority,   skip_time_taken)   VALUES (", 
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
			",   ", 
			",   ", 
			",   ", 
			",   ", 
			",   ", 
			")"
		}, l_insert_values), l_insert_values, c__traveller.GetCurrentApplication().sqlca);
		// Only a zero SQLCode commits and runs the follow-up steps. The commit comes first, so a
		// later failure in the timer, work order, mail or notify calls cannot undo the new row.
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
			Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			Sybase.PowerBuilder.IPBValue[] l_dbms_into = new Sybase.PowerBuilder.IPBValue[]{
				l_dbms_type
			};
			// dbms_type is read after the commit. It is passed to the timer call and decides how a
			// blank function code is written in the lookups that follow.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
				"select dbms_type     from sr_parameters "
			}, (Sybase.PowerBuilder.IPBValue[])null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
			}), (Sybase.PowerBuilder.IPBValue[])null, l_dbms_into, new Sybase.PowerBuilder.PBDataType[]{
				type_string
			}, c__traveller.GetCurrentApplication().sqlca);
			l_dbms_type = (Sybase.PowerBuilder.PBString)l_dbms_into[0];
			// The timer is created with l_func as set at the start, before it is rewritten for the
			// lookups below.
			c__f_rs_act_new_timer.f_rs_act_new_timer(l_new_action_id, l_request_id, l_booked_day, l_booked_datetime, l_assign_code, l_service_code, l_request_code, l_func, l_dbms_type);
			// Without an override, the function code becomes " " when dbms_type is "O" and ""
			// otherwise. With an override it is the caller's function again. This value keys the
			// assign-name lookup, the completion-code check and the completion-code insert.
			if ((bool)(l_oride == new Sybase.PowerBuilder.PBString("N")))
			{
				if ((bool)(l_dbms_type == new Sybase.PowerBuilder.PBString("O")))
				{
					l_func = new Sybase.PowerBuilder.PBString(" ");
				}
				else
				{
					l_func = new Sybase.PowerBuilder.PBString("");
				}
			}
			else
			{
				l_func = l_function;
			}
			// Work orders are created only for action formats "W" and "B", using the final officer
			// and the new action id.
			if ((bool)(l_action_format == new Sybase.PowerBuilder.PBString("W") | l_action_format == new Sybase.PowerBuilder.PBString("B")))
			{
				c__f_rs_create_workorder.f_rs_create_workorder(l_request_id, l_new_action_id, l_officer, l_action_format);
			}
			// A mail_notify of Y, F, M or D sends the assigned-officer email. The same value is
			// also passed to f_rs_build_email_body.
			if ((bool)(l_mail_notify == new Sybase.PowerBuilder.PBString("Y") | l_mail_notify == new Sybase.PowerBuilder.PBString("F") | l_mail_notify == new Sybase.PowerBuilder.PBString("M") | l_mail_notify == new Sybase.PowerBuilder.PBString("D")))
			{
				Sybase.PowerBuilder.IPBValue[] l_sender_into = new Sybase.PowerBuilder.IPBValue[]{
					l_sender_code
				};
				// The sender is the officer whose user_id matches the caller's user id without
				// regard to case, since both sides are upper-cased. It becomes s_sender_code on
				// the notify entry.
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
					"select responsible_code     from sr_responsible    where upper (user_id)= upper (", 
					")"
				}, new Sybase.PowerBuilder.IPBValue[]{
					l_user_id
				}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				}), new Sybase.PowerBuilder.IPBValue[]{
					l_user_id
				}, l_sender_into, new Sybase.PowerBuilder.PBDataType[]{
					type_string
				}, c__traveller.GetCurrentApplication().sqlca);
				l_sender_code = (Sybase.PowerBuilder.PBString)l_sender_into[0];
				Sybase.PowerBuilder.IPBValue[] l_assign_name_into = new Sybase.PowerBuilder.IPBValue[]{
					l_assign_name
				};
				// The assign name heads the email text and reason. It is read with the rewritten
				// l_func, so how its blank function code is written follows dbms_type.
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
					"select assign_name     from sr_actn_reqd_code    where service_code = ", 
					"    and request_code = ", 
					"    and function_code = ", 
					"    and assign_code = ", 
					" "
				}, new Sybase.PowerBuilder.IPBValue[]{
					l_service_code, 
					l_request_code, 
					l_func, 
					l_assign_code
				}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				}), new Sybase.PowerBuilder.IPBValue[]{
					l_service_code, 
					l_request_code, 
					l_func, 
					l_assign_code
				}, l_assign_name_into, new Sybase.PowerBuilder.PBDataType[]{
					type_string
				}, c__traveller.GetCurrentApplication().sqlca);
				l_assign_name = (Sybase.PowerBuilder.PBString)l_assign_name_into[0];
				// Comments are keyed by the action id as a string. The cursor sorts by key_time
				// descending and only the first row is fetched, so the newest note for the new
				// action is quoted in the email and the notify entry.
				l_temp = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)l_new_action_id);
				c_get_action_comment = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[]{
					"select comment_txt from sr_comments where key_code = ", 
					"    and key_class = 'Y' and key_type = 'Notes'    order by key_time desc "
				}, new Sybase.PowerBuilder.IPBValue[]{
					l_temp
				}, c__traveller.GetCurrentApplication().sqlca);
				Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_get_action_comment);
				Sybase.PowerBuilder.IPBValue[] l_comment_into = new Sybase.PowerBuilder.IPBValue[]{
					l_action_comment
				};
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_get_action_comment, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				}, fetch_next), new Sybase.PowerBuilder.PBDataType[]{
					type_string
				}, l_comment_into);
				l_action_comment = (Sybase.PowerBuilder.PBString)l_comment_into[0];
				Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_get_action_comment);
				l_req_mail_hdr.s_officer_id = l_officer;
				l_req_mail_hdr.s_req_id = l_request_id;
				l_req_mail_hdr.s_act_id = l_new_action_id;
				// The body header reads as the assign name, then " - Due dd-mm-yyyy @ hh:mm
				// am/pm", a line break and the responsibility sentence. A booked time of 14:30
				// shows as 02:30 pm.
				l_req_mail_hdr.s_message = c__f_rs_build_email_body.f_rs_build_email_body(l_request_id, l_new_action_id, l_assign_name + new Sybase.PowerBuilder.PBString(" - Due ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)l_booked_datetime, new Sybase.PowerBuilder.PBString("dd-mm-yyyy")) + new Sybase.PowerBuilder.PBString(" @ ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)Sybase.PowerBuilder.PBSystemFunctions.Time((Sybase.PowerBuilder.PBAny)l_booked_datetime), new Sybase.PowerBuilder.PBString("hh:mm am/pm")) + new Sybase.PowerBuilder.PBString("\r\n") + new Sybase.PowerBuilder.PBString("You are responsible for this Action "), l_action_comment, l_mail_notify);
				l_req_mail_hdr.s_reason = l_assign_name + new Sybase.PowerBuilder.PBString(" - ") + new Sybase.PowerBuilder.PBString("You are responsible for this Action");
				// s_officer_type "A" is set on the header only here. The other-officer and
				// other-system emails keep it from this block whenever this block ran.
				l_req_mail_hdr.s_officer_type = new Sybase.PowerBuilder.PBString("A");
				c__f_rs_send_mail.f_rs_send_mail(l_req_mail_hdr);
				l_notify_ret.s_request_id = l_request_id;
				l_notify_ret.s_action_id = l_new_action_id;
				l_notify_ret.s_officer_code = l_officer;
				// s_class is set to "A" and then to "R" before the write, so "R" is the value
				// passed to f_rs_write_notify_entry. Code number 6, keyed by the officer, gives
				// the display text used in the log message.
				l_notify_ret.s_officer_type = new Sybase.PowerBuilder.PBString("A");
				l_notify_ret.s_log_type = new Sybase.PowerBuilder.PBString("G");
				l_notify_ret.s_class = new Sybase.PowerBuilder.PBString("A");
				l_param_ret.s_code_no = new Sybase.PowerBuilder.PBInt(6);
				l_param_ret.s_key1 = l_officer;
				l_resp_display = c__f_rs_get_code_desc.f_rs_get_code_desc(l_param_ret);
				l_msg = new Sybase.PowerBuilder.PBString("Email generated for Action: ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)l_new_action_id) + new Sybase.PowerBuilder.PBString(" for ") + l_resp_display + new Sybase.PowerBuilder.PBString(" \r\n ") + l_action_comment;
				l_notify_ret.s_comments = l_msg;
				l_notify_ret.s_auto_ind = new Sybase.PowerBuilder.PBString("Y");
				l_notify_ret.s_class = new Sybase.PowerBuilder.PBString("R");
				l_notify_ret.s_sender_code = l_sender_code;
				// l_notify_ret is passed by ref and reused for the later notices. s_sender_code is
				// set only in this block, so later entries carry this sender whenever this block
				// ran.
				c__f_rs_write_notify_entry.f_rs_write_notify_entry(ref l_notify_ret);
			}
			// Sends an extra "For your information" email when the step names another officer. Its
			// date comes from l_booked_day and its time uses the upper-case AM/PM format. An empty
			// comment is passed to the body builder, and the log message uses l_comments instead
			// of the action note.
			if ((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_notify_oth_officer) | l_notify_oth_officer == new Sybase.PowerBuilder.PBString("")))
			{
				l_req_mail_hdr.s_officer_id = l_notify_oth_officer;
				l_req_mail_hdr.s_req_id = l_request_id;
				l_req_mail_hdr.s_act_id = l_new_action_id;
				l_req_mail_hdr.s_message = c__f_rs_build_email_body.f_rs_build_email_body(l_request_id, l_new_action_id, l_assign_name + new Sybase.PowerBuilder.PBString(" - Due ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)l_booked_day, new Sybase.PowerBuilder.PBString("dd-mm-yyyy")) + new Sybase.PowerBuilder.PBString(" @ ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)Sybase.PowerBuilder.PBSystemFunctions.Time((Sybase.PowerBuilder.PBAny)l_booked_datetime), new Sybase.PowerBuilder.PBString("hh:mm AM/PM")) + new Sybase.PowerBuilder.PBString("\r\n") + new Sybase.PowerBuilder.PBString("For your information"), new Sybase.PowerBuilder.PBString(""), l_mail_notify);
				l_req_mail_hdr.s_reason = l_assign_name + new Sybase.PowerBuilder.PBString(" - ") + new Sybase.PowerBuilder.PBString("For Your Information");
				c__f_rs_send_mail.f_rs_send_mail(l_req_mail_hdr);
				l_notify_ret.s_request_id = l_request_id;
				l_notify_ret.s_action_id = l_new_action_id;
				l_notify_ret.s_officer_code = l_notify_oth_officer;
				l_notify_ret.s_officer_type = new Sybase.PowerBuilder.PBString("A");
				l_notify_ret.s_log_type = new Sybase.PowerBuilder.PBString("G");
				l_notify_ret.s_class = new Sybase.PowerBuilder.PBString("A");
				l_param_ret.s_code_no = new Sybase.PowerBuilder.PBInt(6);
				l_param_ret.s_key1 = l_notify_oth_officer;
				l_resp_display = c__f_rs_get_code_desc.f_rs_get_code_desc(l_param_ret);
				l_msg = new Sybase.PowerBuilder.PBString("Email generated for Action: ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)l_new_action_id) + new Sybase.PowerBuilder.PBString(" for ") + l_resp_display + new Sybase.PowerBuilder.PBString(" \r\n ") + l_comments + new Sybase.PowerBuilder.PBString("\r\nFor Your Information");
				l_notify_ret.s_comments = l_msg;
				l_notify_ret.s_auto_ind = new Sybase.PowerBuilder.PBString("Y");
				l_notify_ret.s_class = new Sybase.PowerBuilder.PBString("R");
				c__f_rs_write_notify_entry.f_rs_write_notify_entry(ref l_notify_ret);
			}
			// A null or empty notify_oth_sys counts as "N" and sends nothing. Any other value
			// picks an officer for a second FYI notice.
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_notify_oth_sys) | l_notify_oth_sys == new Sybase.PowerBuilder.PBString("")))
			{
				l_notify_oth_sys = new Sybase.PowerBuilder.PBString("N");
			}
			if ((bool)(l_notify_oth_sys != new Sybase.PowerBuilder.PBString("N")))
			{
				// "I" reads the officer stored on the row just inserted, so it equals the
				// l_officer that was written. "R" uses the request's responsible officer, "C" the
				// area officer or the step's responsible code, and "F" the facility chain.
				// Anything else uses l_default_oth.
				if ((bool)(l_notify_oth_sys == new Sybase.PowerBuilder.PBString("I")))
				{
					Sybase.PowerBuilder.IPBValue[] l_oth_act_into = new Sybase.PowerBuilder.IPBValue[]{
						l_oth_officer
					};
					Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
						"select responsible_code     from sr_assigned_to    where action_id = ", 
						" "
					}, new Sybase.PowerBuilder.IPBValue[]{
						l_new_action_id
					}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
					}), new Sybase.PowerBuilder.IPBValue[]{
						l_new_action_id
					}, l_oth_act_into, new Sybase.PowerBuilder.PBDataType[]{
						type_string
					}, c__traveller.GetCurrentApplication().sqlca);
					l_oth_officer = (Sybase.PowerBuilder.PBString)l_oth_act_into[0];
				}
				else if ((bool)(l_notify_oth_sys == new Sybase.PowerBuilder.PBString("R")))
				{
					Sybase.PowerBuilder.IPBValue[] l_oth_req_into = new Sybase.PowerBuilder.IPBValue[]{
						l_oth_officer
					};
					Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
						"select responsible_code     from sr_requests    where request_id = ", 
						" "
					}, new Sybase.PowerBuilder.IPBValue[]{
						l_request_id
					}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
					}), new Sybase.PowerBuilder.IPBValue[]{
						l_request_id
					}, l_oth_req_into, new Sybase.PowerBuilder.PBDataType[]{
						type_string
					}, c__traveller.GetCurrentApplication().sqlca);
					l_oth_officer = (Sybase.PowerBuilder.PBString)l_oth_req_into[0];
				}
				else if ((bool)(l_notify_oth_sys == new Sybase.PowerBuilder.PBString("C")))
				{
					if ((bool)(l_action_officer != new Sybase.PowerBuilder.PBString("")))
					{
						l_oth_officer = l_action_officer;
					}
					else
					{
						l_oth_officer = l_responsible_code;
					}
				}
				else if ((bool)(l_notify_oth_sys == new Sybase.PowerBuilder.PBString("F")))
				{
					// The cursor object already exists when officer selection took its facility
					// branch. It was closed there, so it can be opened again here for a fresh
					// first fetch.
					if (c_get_req_facility == null)
					{
						c_get_req_facility = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c2", new string[]{
							"select facility_id from sr_req_facilities where request_id = ", 
							" "
						}, new Sybase.PowerBuilder.IPBValue[]{
							l_request_id
						}, c__traveller.GetCurrentApplication().sqlca);
					}
					Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_get_req_facility);
					Sybase.PowerBuilder.IPBValue[] l_oth_facility_into = new Sybase.PowerBuilder.IPBValue[]{
						l_facility_id
					};
					Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_get_req_facility, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
					}, fetch_next), new Sybase.PowerBuilder.PBDataType[]{
						type_long
					}, l_oth_facility_into);
					l_facility_id = (Sybase.PowerBuilder.PBLong)l_oth_facility_into[0];
					Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_get_req_facility);
					// Same fallback as in officer selection: the facility's responsible_code is
					// used, or the sr_parameters responsible_code when that answer is null or
					// empty or when this test fails.
					if ((bool)(!Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_facility_id) | l_facility_id > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
					{
						Sybase.PowerBuilder.IPBValue[] l_oth_fac_resp_into = new Sybase.PowerBuilder.IPBValue[]{
							l_oth_officer
						};
						Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
							"select responsible_code     from sr_new_facility    where facility_id = ", 
							" "
						}, new Sybase.PowerBuilder.IPBValue[]{
							l_facility_id
						}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
							new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
						}), new Sybase.PowerBuilder.IPBValue[]{
							l_facility_id
						}, l_oth_fac_resp_into, new Sybase.PowerBuilder.PBDataType[]{
							type_string
						}, c__traveller.GetCurrentApplication().sqlca);
						l_oth_officer = (Sybase.PowerBuilder.PBString)l_oth_fac_resp_into[0];
						if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_oth_officer) | l_oth_officer == new Sybase.PowerBuilder.PBString("")))
						{
							Sybase.PowerBuilder.IPBValue[] l_oth_param_into = new Sybase.PowerBuilder.IPBValue[]{
								l_oth_officer
							};
							Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
								"select responsible_code     from sr_parameters "
							}, (Sybase.PowerBuilder.IPBValue[])null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
								new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
							}), (Sybase.PowerBuilder.IPBValue[])null, l_oth_param_into, new Sybase.PowerBuilder.PBDataType[]{
								type_string
							}, c__traveller.GetCurrentApplication().sqlca);
							l_oth_officer = (Sybase.PowerBuilder.PBString)l_oth_param_into[0];
						}
					}
					else
					{
						Sybase.PowerBuilder.IPBValue[] l_oth_param_into = new Sybase.PowerBuilder.IPBValue[]{
							l_oth_officer
						};
						Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
							"select responsible_code     from sr_parameters "
						}, (Sybase.PowerBuilder.IPBValue[])null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
							new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
						}), (Sybase.PowerBuilder.IPBValue[])null, l_oth_param_into, new Sybase.PowerBuilder.PBDataType[]{
							type_string
						}, c__traveller.GetCurrentApplication().sqlca);
						l_oth_officer = (Sybase.PowerBuilder.PBString)l_oth_param_into[0];
					}
				}
				else
				{
					l_oth_officer = l_default_oth;
				}
				// This notice reuses the FYI wording, date and time format and assign name of the
				// other-officer email, changing only the recipient and the log key.
				l_req_mail_hdr.s_officer_id = l_oth_officer;
				l_req_mail_hdr.s_req_id = l_request_id;
				l_req_mail_hdr.s_act_id = l_new_action_id;
				l_req_mail_hdr.s_message = c__f_rs_build_email_body.f_rs_build_email_body(l_request_id, l_new_action_id, l_assign_name + new Sybase.PowerBuilder.PBString(" - Due ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)l_booked_day, new Sybase.PowerBuilder.PBString("dd-mm-yyyy")) + new Sybase.PowerBuilder.PBString(" @ ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)Sybase.PowerBuilder.PBSystemFunctions.Time((Sybase.PowerBuilder.PBAny)l_booked_datetime), new Sybase.PowerBuilder.PBString("hh:mm AM/PM")) + new Sybase.PowerBuilder.PBString("\r\n") + new Sybase.PowerBuilder.PBString("For your information"), new Sybase.PowerBuilder.PBString(""), l_mail_notify);
				l_req_mail_hdr.s_reason = l_assign_name + new Sybase.PowerBuilder.PBString(" - ") + new Sybase.PowerBuilder.PBString("For Your Information");
				c__f_rs_send_mail.f_rs_send_mail(l_req_mail_hdr);
				l_notify_ret.s_request_id = l_request_id;
				l_notify_ret.s_action_id = l_new_action_id;
				l_notify_ret.s_officer_code = l_oth_officer;
				l_notify_ret.s_officer_type = new Sybase.PowerBuilder.PBString("A");
				l_notify_ret.s_log_type = new Sybase.PowerBuilder.PBString("G");
				l_notify_ret.s_class = new Sybase.PowerBuilder.PBString("A");
				l_param_ret.s_code_no = new Sybase.PowerBuilder.PBInt(6);
				l_param_ret.s_key1 = l_oth_officer;
				l_resp_display = c__f_rs_get_code_desc.f_rs_get_code_desc(l_param_ret);
				l_msg = new Sybase.PowerBuilder.PBString("Email generated for Action: ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)l_new_action_id) + new Sybase.PowerBuilder.PBString(" for ") + l_resp_display + new Sybase.PowerBuilder.PBString(" \r\n ") + l_comments + new Sybase.PowerBuilder.PBString("\r\nFor Your Information");
				l_notify_ret.s_comments = l_msg;
				l_notify_ret.s_auto_ind = new Sybase.PowerBuilder.PBString("Y");
				l_notify_ret.s_class = new Sybase.PowerBuilder.PBString("R");
				c__f_rs_write_notify_entry.f_rs_write_notify_entry(ref l_notify_ret);
			}
			// Checks for a completion-code row matching this service, request, function, assign
			// code and the NORESPONSE outcome the new row was given.
			Sybase.PowerBuilder.IPBValue[] l_comp_into = new Sybase.PowerBuilder.IPBValue[]{
				l_comp_service
			};
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
				"select service_code     from sr_actn_comp_code    where service_code = ", 
				"    and request_code = ", 
				"    and function_code = ", 
				"    and assign_code = ", 
				"    and action_code = ", 
				" "
			}, new Sybase.PowerBuilder.IPBValue[]{
				l_service_code, 
				l_request_code, 
				l_func, 
				l_assign_code, 
				l_outcome_code
			}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
			}), new Sybase.PowerBuilder.IPBValue[]{
				l_service_code, 
				l_request_code, 
				l_func, 
				l_assign_code, 
				l_outcome_code
			}, l_comp_into, new Sybase.PowerBuilder.PBDataType[]{
				type_string
			}, c__traveller.GetCurrentApplication().sqlca);
			l_comp_service = (Sybase.PowerBuilder.PBString)l_comp_into[0];
			// Only SQLCode 100 (no row) adds the missing entry. Any other code, including an
			// error, leaves the table unchanged.
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(100)))
			{
				// The entry is inserted with action name 'Not started yet', status OPEN and active
				// 'Y' in its own transaction. It is committed on success and rolled back
				// otherwise, which leaves the action row committed earlier untouched.
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);
				Sybase.PowerBuilder.IPBValue[] l_comp_values = new Sybase.PowerBuilder.IPBValue[]{
					l_service_code, 
					l_request_code, 
					l_func, 
					l_assign_code, 
					l_outcome_code, 
					l_status_code
				};
				Sybase.PowerBuilder.DB.PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[]{
					"insert into sr_actn_comp_code (service_code,   request_code,   function_code,   assign_code,   action_code,   action_name,   status_code,   active_ind)   values (", 
					",   ", 
					",   ", 
					",   ", 
					",   ", 
					",   'Not started yet',   ", 
					",   'Y')"
				}, l_comp_values), l_comp_values, c__traveller.GetCurrentApplication().sqlca);
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
				{
					Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
				else
				{
					Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
			}
		}
		else
		{
			// The error text is read before the rollback, because the rollback runs its own SQL
			// and replaces SQLCA's error fields. The failure text, "Failed - " plus that error, is
			// placed on l_rs_req_sum, and no follow-up step runs.
			l_err_text = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
			Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			l_rs_req_sum.s_return = new Sybase.PowerBuilder.PBString("Failed - ") + l_err_text;
		}
	}
}
