/*
 * Decides, for each pending step of a service request, whether to trigger it at once or to collect
 * it as a new action that needs a response, and builds the summary structure returned to the
 * caller. It reads the defaults from sr_parameters and the service area timetable from
 * sr_service_area once. It then walks the paired s_anums and s_array of the input and loads each
 * step from sr_req_manual_act or sr_req_profile, depending on that step's flag. Each step's due
 * date comes from f_rs_calc_resp_day. Steps that need no response and no client notification go to
 * uf_trigger_action, and the rest are appended to new position and flag arrays in the result. When
 * no positions are passed, f_chk_final_act runs instead and its SMS and email outcome is copied
 * into the result.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__u_rs_nvo_act_process : PBNonVisualObject {
	/// <summary>
	/// Returns a new c__st_rs_req_sum, not a_param. The only change made to a_param is that
	/// s_position, s_return, s_weekend and s_datetime are written into it before each
	/// uf_trigger_action call. The result's s_anums and s_array are built together, so entry n of
	/// one always belongs with entry n of the other.
	/// </summary>
	[PBFunctionAttribute("uf_process_dependant_actions", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__st_rs_req_sum uf_process_dependant_actions(c__st_rs_req_sum a_param) {
		PBLong ll_count = PBLong.DefaultValue;
		// Collects the position numbers of steps that need a response, paired by index with
		// ls_new_array; la_empty_anums is only used to clear it.
		PBUnboundedLongArray la_new_anums = new PBUnboundedLongArray();
		PBUnboundedLongArray la_empty_anums = new PBUnboundedLongArray();
		// Working copy of the input positions; its upper bound decides between the step loop and
		// the final action check.
		PBUnboundedLongArray la_anums = new PBUnboundedLongArray();
		PBLong ll_request_id = PBLong.DefaultValue;
		PBLong ll_action_id = PBLong.DefaultValue;
		PBLong ll_inc = PBLong.DefaultValue;
		PBInt li_position = PBInt.DefaultValue;
		PBInt li_new_position = PBInt.DefaultValue;
		PBInt li_resp_days = PBInt.DefaultValue;
		PBInt li_resp_hrs = PBInt.DefaultValue;
		PBInt li_after = PBInt.DefaultValue;
		PBInt li_in_id = PBInt.DefaultValue;
		PBInt li_norm_days = PBInt.DefaultValue;
		PBInt li_norm_hrs = PBInt.DefaultValue;
		PBString ls_responsible = PBString.DefaultValue;
		PBString ls_priority = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBString ls_flag = PBString.DefaultValue;
		PBString ls_action_officer = PBString.DefaultValue;
		PBString ls_resp_code = PBString.DefaultValue;
		PBString ls_assign_code = PBString.DefaultValue;
		PBString ls_priority_code = PBString.DefaultValue;
		PBString ls_mail_notify = PBString.DefaultValue;
		PBString ls_inc_sat = PBString.DefaultValue;
		PBString ls_inc_sun = PBString.DefaultValue;
		PBString ls_inc_hols = PBString.DefaultValue;
		PBString ls_inc_shols = PBString.DefaultValue;
		PBString ls_format = PBString.DefaultValue;
		PBString ls_comments = PBString.DefaultValue;
		PBString ls_notify = PBString.DefaultValue;
		PBString ls_ack = PBString.DefaultValue;
		PBString ls_wk_ind = PBString.DefaultValue;
		PBString ls_cal_code = PBString.DefaultValue;
		PBString ls_blank_function = PBString.DefaultValue;
		PBString ls_space_function = PBString.DefaultValue;
		PBString ls_allow_cb = PBString.DefaultValue;
		PBString ls_allow_ao = PBString.DefaultValue;
		PBString ls_allow_act = PBString.DefaultValue;
		PBString ls_allow_pri = PBString.DefaultValue;
		PBString ls_prompt_time = PBString.DefaultValue;
		PBString ls_skip_time = PBString.DefaultValue;
		PBString ls_time = PBString.DefaultValue;
		PBString ls_new_assign_code = PBString.DefaultValue;
		PBString ls_area_sat = PBString.DefaultValue;
		PBString ls_area_sun = PBString.DefaultValue;
		PBString ls_area_hols = PBString.DefaultValue;
		PBString ls_area_shols = PBString.DefaultValue;
		PBString ls_area_cal_code = PBString.DefaultValue;
		PBString ls_area_weekend = PBString.DefaultValue;
		PBString ls_DBMS_type = PBString.DefaultValue;
		PBString ls_priority_name = PBString.DefaultValue;
		PBUnboundedStringArray ls_array = new PBUnboundedStringArray();
		PBString ls_service = PBString.DefaultValue;
		PBString ls_request = PBString.DefaultValue;
		PBString ls_function = PBString.DefaultValue;
		PBString ls_oride = PBString.DefaultValue;
		PBString ls_prov = PBString.DefaultValue;
		PBString ls_area = PBString.DefaultValue;
		PBString ls_new_assign = PBString.DefaultValue;
		PBString ls_task = PBString.DefaultValue;
		PBString ls_act_reqd = PBString.DefaultValue;
		PBString ls_user_id = PBString.DefaultValue;
		PBString ls_sms_msg = PBString.DefaultValue;
		PBString ls_email_msg = PBString.DefaultValue;
		PBUnboundedStringArray ls_empty_array = new PBUnboundedStringArray();
		PBUnboundedStringArray ls_new_array = new PBUnboundedStringArray();
		PBTime lt_now = PBTime.DefaultValue;
		PBTime lt_start = PBTime.DefaultValue;
		PBDate ld_date = PBDate.DefaultValue;
		PBDate ld_today = PBDate.DefaultValue;
		PBDateTime ldt_norm = PBDateTime.DefaultValue;
		PBDateTime ldt_from_time = PBDateTime.DefaultValue;
		PBBoolean lb_area_found = PBBoolean.DefaultValue;
		PBBoolean lb_response_flag = PBBoolean.DefaultValue;
		PBBoolean lb_sms_sent = PBBoolean.DefaultValue;
		PBBoolean lb_email_sent = PBBoolean.DefaultValue;
		// Each embedded select below uses three arrays. lv_in holds the bind values in the order
		// the placeholders appear, lv_out holds the output slots in select-list order, and
		// lo_output has one DBOutputVarInfo per output. Results are read back from lv_out by
		// index, so the column list, lv_out, the PBDataType array and the casts after the call
		// must all be changed together.
		IPBValue[] lv_in;
		IPBValue[] lv_out;
		DBOutputVarInfo[] lo_output;
		int li_index;
		// The result is created through the current session for every call; any field this method
		// does not assign is left as the instance was created.
		c__st_rs_req_sum ast_req_sum = (c__st_rs_req_sum) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_sum));
		// ********************************************************************************
		// 
		//  OBJECT   		:  u_rs_nvo_act_process
		//  FUNCTION 		:  uf_process_dependant_actions  
		//  
		//	DESCRIPTION		:	TAKES AN ARRAY OF ANUMS AND CHECKS THE SR_REQ_PROFILE FOR THE COMMENTS, ACT_REQD,
		//							CAL CODE, DAYS/HRS, NOTIFY TABLES ETC WHICH ARE THEN IGNORED OR SET, SO WE CAN INSERT THE
		//								NEW ACTIONS WHEN NECESSARY
		//   
		//	ARGUMENTS  		:  	a_param - st_rs_req_sum - CONTAINS ALL FIELDS FROM SR_REQUESTS AND SR_ACTIONS
		//									:  The a_param - s_array is usually from a functions response to the array
		//									   The a_param - s_anums usually comes from finding TO AO values
		//	RETURN			:	  s_array - an array of action(s) 
		//							  s_request_id
		//							  s_action_id
		//							  s_anums
		//							:  both s_array and s_anums are returned so they tie up
		//   
		// ********************************************************************************
		// 
		//  INITIAL SETUP
		//  
		ls_array.AssignFrom(a_param.s_array);
		// PowerBuilder arrays are 1-based, and la_anums and ls_array are read with the same index
		// below, so s_anums and s_array are expected to have the same length and order.
		la_anums.AssignFrom(a_param.s_anums);
		// The request details are copied to locals so they can be bound into the selects and
		// passed on to f_chk_final_act.
		ll_request_id = a_param.s_request_id;
		ll_action_id = a_param.s_action_id;
		ls_service = a_param.s_service;
		ls_request = a_param.s_request;
		ls_function = a_param.s_function;
		ls_oride = a_param.s_oride;
		ls_prov = a_param.s_prov;
		ls_area = a_param.s_area;
		ls_user_id = a_param.s_user_id;
		ls_act_reqd = a_param.s_act_reqd;
		// lets assume that they are not allowed to change anything straight away
		lb_response_flag = new PBBoolean(false);
		// The SMS and email results are only filled in on the path where no positions are passed,
		// by f_chk_final_act.
		lb_sms_sent = new PBBoolean(false);
		lb_email_sent = new PBBoolean(false);
		ls_sms_msg = new PBString("");
		ls_email_msg = new PBString("");
		// Both output arrays start empty. ll_inc counts the entries appended to them and gives the
		// slot for the next one.
		la_new_anums.AssignFrom(la_empty_anums);
		ls_new_array.AssignFrom(ls_empty_array);
		ll_inc = (PBLong) 0;
		// get the default responsible and priority codes
		lv_out = new IPBValue[] {
			ls_responsible,
			ls_priority,
			ls_DBMS_type
		};
		lo_output = new DBOutputVarInfo[lv_out.Length];
		for (li_index = 0; li_index < lo_output.Length; li_index++)
		{
			lo_output[li_index] = new DBOutputVarInfo(false);
		}
		// Reads the defaults from sr_parameters. The priority code from this row becomes the
		// fallback for any step that has no priority of its own.
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			new DBStatement(new DBStatement(new string[] {
				"select responsible_code,priority_code,dbms_type     from sr_parameters "
			}, (IPBValue[]) null), lo_output),
			(IPBValue[]) null, lv_out,
			new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String },
			c__traveller.GetCurrentApplication().sqlca);
		ls_responsible = (PBString) (object) lv_out[0];
		ls_priority = (PBString) (object) lv_out[1];
		ls_DBMS_type = (PBString) (object) lv_out[2];
		// only use the function code when overriding the steps
		if ((bool)(ls_oride == new PBString("N") | PBSystemFunctions.IsNull((PBAny) ls_function) | ls_function == new PBString("")))
		{
			// Example: s_oride 'Y' with s_function 'ABC' keeps 'ABC'. s_oride 'N', or a null or
			// empty function, gives '', so the lookups below match rows stored with an empty
			// function code.
			ls_function_code = new PBString("");
		}
		else
		{
			ls_function_code = ls_function;
		}
		// get the normal timetable
		lv_in = new IPBValue[] {
			ls_service,
			ls_request,
			ls_function_code,
			ls_area,
			ls_prov
		};
		lv_out = new IPBValue[] {
			ls_action_officer,
			li_norm_days,
			li_norm_hrs,
			ls_area_sat,
			ls_area_sun,
			ls_area_hols,
			ls_area_shols,
			ls_area_cal_code,
			ls_area_weekend
		};
		lo_output = new DBOutputVarInfo[lv_out.Length];
		for (li_index = 0; li_index < lo_output.Length; li_index++)
		{
			lo_output[li_index] = new DBOutputVarInfo(false);
		}
		// Reads the timetable for this service, request, function code, area and provider. Its
		// days, hours, include flags and calendar code are applied later, and only to steps whose
		// weekend indicator is 'C'.
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			new DBStatement(new DBStatement(new string[] {
				"select action_officer,norm_days,norm_hrs,inc_sat,inc_sun,inc_hols,inc_shols,cal_code,weekend_Ind     from sr_service_area    where service_code = ",
				"    and request_code = ",
				"    and function_code = ",
				"    and area_code = ",
				"    and provider_no = ",
				" "
			}, lv_in), lo_output),
			lv_in, lv_out,
			new PBDataType[] {
				PBDataType.String, PBDataType.Int, PBDataType.Int,
				PBDataType.String, PBDataType.String, PBDataType.String,
				PBDataType.String, PBDataType.String, PBDataType.String
			},
			c__traveller.GetCurrentApplication().sqlca);
		ls_action_officer = (PBString) (object) lv_out[0];
		li_norm_days = (PBInt) (object) lv_out[1];
		li_norm_hrs = (PBInt) (object) lv_out[2];
		ls_area_sat = (PBString) (object) lv_out[3];
		ls_area_sun = (PBString) (object) lv_out[4];
		ls_area_hols = (PBString) (object) lv_out[5];
		ls_area_shols = (PBString) (object) lv_out[6];
		ls_area_cal_code = (PBString) (object) lv_out[7];
		ls_area_weekend = (PBString) (object) lv_out[8];
		// A nonzero SQLCode (no row found or a database error) or a null action officer marks the
		// area as not found. That stops the area timetable from replacing a step's own response
		// time.
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong) 0 | PBSystemFunctions.IsNull((PBAny) ls_action_officer)))
		{
			ls_action_officer = new PBString("");
			lb_area_found = new PBBoolean(false);
		}
		else
		{
			lb_area_found = new PBBoolean(true);
		}
		//  NOW SEE WHICH STEPS HAVE BEEN INSERTED, WE CAN THEN SEE WHETHER OR NOT YOU CAN
		//  CHANGE THE RESPONSIBLE AO, SET LATER TIMES ETC
		if ((bool)(PBSystemFunctions.UpperBound((PBAny) la_anums) > (PBLong) 0))
		{
			// The locals are declared outside the loop and are not reset on each pass, so a pass
			// only replaces the values its own select fetches; anything not fetched carries over
			// from the previous entry.
			for (ll_count = (PBLong) 1; (bool)(ll_count <= PBSystemFunctions.UpperBound((PBAny) la_anums)); ll_count++)
			{
				// li_position is the step's position. ls_flag picks where the step is read from:
				// 'M' reads this request's manual actions, 'F' reads the profile under the chosen
				// function code, and 'R' reads profile rows with no function code.
				li_position = (PBInt) (PBLong) la_anums[ll_count];
				ls_flag = (PBString) ls_array[ll_count];
				// NOW GET FURTHER INFORMATION - VISIT MANUAL ACTIONS
				if ((bool)(ls_flag == new PBString("M")))
				{
					// Manual actions are keyed by request id and position, not by service and
					// request codes.
					lv_in = new IPBValue[] {
						ll_request_id,
						li_position
					};
					lv_out = new IPBValue[] {
						li_new_position,
						ls_assign_code,
						ls_resp_code,
						ls_mail_notify,
						ls_priority_code,
						li_resp_days,
						li_resp_hrs,
						ls_inc_sat,
						ls_inc_sun,
						ls_inc_hols,
						ls_format,
						ls_notify,
						ls_ack,
						ls_wk_ind,
						li_after,
						ls_inc_shols,
						ls_cal_code,
						ls_allow_cb,
						ls_allow_ao,
						ls_allow_act,
						ls_allow_pri,
						li_in_id
					};
					lo_output = new DBOutputVarInfo[lv_out.Length];
					for (li_index = 0; li_index < lo_output.Length; li_index++)
					{
						lo_output[li_index] = new DBOutputVarInfo(false);
					}
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
						new DBStatement(new DBStatement(new string[] {
							"select position_no,assign_code,responsible_code,mail_notify,priority_code,   response_days,response_hrs,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,weekend_ind,   after_pos_no,include_shols,cal_code,change_booked_date,change_action_officer,change_action_reqd,change_priority,in_id_no     from sr_req_manual_act    where request_id = ",
							"    and position_no = ",
							" "
						}, lv_in), lo_output),
						lv_in, lv_out,
						new PBDataType[] {
							PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
							PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String,
							PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
							PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
							PBDataType.String, PBDataType.String, PBDataType.Int
						},
						c__traveller.GetCurrentApplication().sqlca);
					li_new_position = (PBInt) (object) lv_out[0];
					ls_assign_code = (PBString) (object) lv_out[1];
					ls_resp_code = (PBString) (object) lv_out[2];
					ls_mail_notify = (PBString) (object) lv_out[3];
					ls_priority_code = (PBString) (object) lv_out[4];
					li_resp_days = (PBInt) (object) lv_out[5];
					li_resp_hrs = (PBInt) (object) lv_out[6];
					ls_inc_sat = (PBString) (object) lv_out[7];
					ls_inc_sun = (PBString) (object) lv_out[8];
					ls_inc_hols = (PBString) (object) lv_out[9];
					ls_format = (PBString) (object) lv_out[10];
					ls_notify = (PBString) (object) lv_out[11];
					ls_ack = (PBString) (object) lv_out[12];
					ls_wk_ind = (PBString) (object) lv_out[13];
					li_after = (PBInt) (object) lv_out[14];
					ls_inc_shols = (PBString) (object) lv_out[15];
					ls_cal_code = (PBString) (object) lv_out[16];
					ls_allow_cb = (PBString) (object) lv_out[17];
					ls_allow_ao = (PBString) (object) lv_out[18];
					ls_allow_act = (PBString) (object) lv_out[19];
					ls_allow_pri = (PBString) (object) lv_out[20];
					li_in_id = (PBInt) (object) lv_out[21];
					// When the manual row is missing or the read fails, the entry is skipped
					// completely: no date is calculated, nothing is triggered and nothing is
					// appended to the output arrays.
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong) 0))
					{
						continue;
					}
					// VISIT STANDARD OR INTERIM ACTIONS
				}
				if ((bool)(ls_flag == new PBString("F")))
				{
					// ls_function_code is bound here, so with no override this matches profile
					// rows whose function code is empty.
					lv_in = new IPBValue[] {
						ls_service,
						ls_request,
						ls_function_code,
						li_position
					};
					lv_out = new IPBValue[] {
						li_new_position,
						ls_assign_code,
						ls_resp_code,
						ls_comments,
						ls_mail_notify,
						ls_priority_code,
						li_resp_days,
						li_resp_hrs,
						ls_inc_sat,
						ls_inc_sun,
						ls_inc_hols,
						ls_format,
						ls_notify,
						ls_ack,
						ls_comments,
						ls_wk_ind,
						li_after,
						ls_inc_shols,
						ls_cal_code,
						ls_allow_cb,
						ls_allow_ao,
						ls_allow_act,
						ls_allow_pri,
						li_in_id,
						ls_prompt_time,
						ls_skip_time
					};
					lo_output = new DBOutputVarInfo[lv_out.Length];
					for (li_index = 0; li_index < lo_output.Length; li_index++)
					{
						lo_output[li_index] = new DBOutputVarInfo(false);
					}
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
						new DBStatement(new DBStatement(new string[] {
							"select position_no,assign_code,responsible_code,comments,mail_notify,priority_code,   response_days,response_hrs,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,comments,weekend_ind,   after_pos_no,include_shols,cal_code,change_booked_date,change_action_officer,change_action_reqd,change_priority,in_id_no,   prompt_for_time,skip_time_taken     from sr_req_profile    where service_code = ",
							"    and request_code = ",
							"    and function_code = ",
							"    and position_no = ",
							" "
						}, lv_in), lo_output),
						lv_in, lv_out,
						new PBDataType[] {
							PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
							PBDataType.String, PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.String,
							PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
							PBDataType.String, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String,
							PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.String,
							PBDataType.String
						},
						c__traveller.GetCurrentApplication().sqlca);
					li_new_position = (PBInt) (object) lv_out[0];
					ls_assign_code = (PBString) (object) lv_out[1];
					ls_resp_code = (PBString) (object) lv_out[2];
					ls_comments = (PBString) (object) lv_out[3];
					ls_mail_notify = (PBString) (object) lv_out[4];
					ls_priority_code = (PBString) (object) lv_out[5];
					li_resp_days = (PBInt) (object) lv_out[6];
					li_resp_hrs = (PBInt) (object) lv_out[7];
					ls_inc_sat = (PBString) (object) lv_out[8];
					ls_inc_sun = (PBString) (object) lv_out[9];
					ls_inc_hols = (PBString) (object) lv_out[10];
					ls_format = (PBString) (object) lv_out[11];
					ls_notify = (PBString) (object) lv_out[12];
					ls_ack = (PBString) (object) lv_out[13];
					ls_comments = (PBString) (object) lv_out[14];
					ls_wk_ind = (PBString) (object) lv_out[15];
					li_after = (PBInt) (object) lv_out[16];
					ls_inc_shols = (PBString) (object) lv_out[17];
					ls_cal_code = (PBString) (object) lv_out[18];
					ls_allow_cb = (PBString) (object) lv_out[19];
					ls_allow_ao = (PBString) (object) lv_out[20];
					ls_allow_act = (PBString) (object) lv_out[21];
					ls_allow_pri = (PBString) (object) lv_out[22];
					li_in_id = (PBInt) (object) lv_out[23];
					ls_prompt_time = (PBString) (object) lv_out[24];
					ls_skip_time = (PBString) (object) lv_out[25];
					// As with manual actions, a missing profile row or a failed read skips this
					// entry.
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong) 0))
					{
						continue;
					}
					// VISIT RECIPIENT ADD ACTIONS HERE
				}
				if ((bool)(ls_flag == new PBString("R")))
				{
					// Both an empty string and a single space are bound, so the OR in the select
					// matches profile rows whose function code is stored either way.
					ls_blank_function = new PBString("");
					ls_space_function = new PBString(" ");
					lv_in = new IPBValue[] {
						ls_service,
						ls_request,
						ls_blank_function,
						ls_space_function,
						li_position
					};
					lv_out = new IPBValue[] {
						li_new_position,
						ls_assign_code,
						ls_resp_code,
						ls_comments,
						ls_mail_notify,
						ls_priority_code,
						li_resp_days,
						li_resp_hrs,
						ls_inc_sat,
						ls_inc_sun,
						ls_inc_hols,
						ls_format,
						ls_notify,
						ls_ack,
						ls_comments,
						ls_wk_ind,
						li_after,
						ls_inc_shols,
						ls_cal_code,
						ls_allow_cb,
						ls_allow_ao,
						ls_allow_act,
						ls_allow_pri,
						li_in_id,
						ls_prompt_time,
						ls_skip_time
					};
					lo_output = new DBOutputVarInfo[lv_out.Length];
					for (li_index = 0; li_index < lo_output.Length; li_index++)
					{
						lo_output[li_index] = new DBOutputVarInfo(false);
					}
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
						new DBStatement(new DBStatement(new string[] {
							"select position_no,assign_code,responsible_code,comments,mail_notify,priority_code,   response_days,response_hrs,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,comments,weekend_ind,   after_pos_no,include_shols,cal_code,change_booked_date,change_action_officer,change_action_reqd,change_priority,in_id_no,   prompt_for_time,skip_time_taken     from sr_req_profile    where service_code = ",
							"    and request_code = ",
							"    and (function_code = ",
							" or function_code = ",
							")   and position_no = ",
							" "
						}, lv_in), lo_output),
						lv_in, lv_out,
						new PBDataType[] {
							PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
							PBDataType.String, PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.String,
							PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
							PBDataType.String, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String,
							PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.String,
							PBDataType.String
						},
						c__traveller.GetCurrentApplication().sqlca);
					li_new_position = (PBInt) (object) lv_out[0];
					ls_assign_code = (PBString) (object) lv_out[1];
					ls_resp_code = (PBString) (object) lv_out[2];
					ls_comments = (PBString) (object) lv_out[3];
					ls_mail_notify = (PBString) (object) lv_out[4];
					ls_priority_code = (PBString) (object) lv_out[5];
					li_resp_days = (PBInt) (object) lv_out[6];
					li_resp_hrs = (PBInt) (object) lv_out[7];
					ls_inc_sat = (PBString) (object) lv_out[8];
					ls_inc_sun = (PBString) (object) lv_out[9];
					ls_inc_hols = (PBString) (object) lv_out[10];
					ls_format = (PBString) (object) lv_out[11];
					ls_notify = (PBString) (object) lv_out[12];
					ls_ack = (PBString) (object) lv_out[13];
					ls_comments = (PBString) (object) lv_out[14];
					ls_wk_ind = (PBString) (object) lv_out[15];
					li_after = (PBInt) (object) lv_out[16];
					ls_inc_shols = (PBString) (object) lv_out[17];
					ls_cal_code = (PBString) (object) lv_out[18];
					ls_allow_cb = (PBString) (object) lv_out[19];
					ls_allow_ao = (PBString) (object) lv_out[20];
					ls_allow_act = (PBString) (object) lv_out[21];
					ls_allow_pri = (PBString) (object) lv_out[22];
					li_in_id = (PBInt) (object) lv_out[23];
					ls_prompt_time = (PBString) (object) lv_out[24];
					ls_skip_time = (PBString) (object) lv_out[25];
					// A missing recipient profile row skips the entry in the same way.
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong) 0))
					{
						continue;
					}
				}
				// don't allow a null id
				if ((bool)PBSystemFunctions.IsNull((PBAny) li_in_id))
				{
					// Treating a null in_id_no as 0 means a step with weekend indicator 'N' and no
					// id keeps 'N'.
					li_in_id = new PBInt(0);
				}
				// PURE OTHERS
				if ((bool)(ls_wk_ind == new PBString("N") & li_in_id != new PBInt(0)))
				{
					// Example: weekend_ind 'N' with in_id_no 5 becomes 'O', while in_id_no 0
					// leaves it 'N'. The changed value is what f_rs_calc_resp_day receives and
					// what is stored as s_weekend.
					ls_wk_ind = new PBString("O");
				}
				if ((bool)(ls_wk_ind == new PBString("K")))
				{
					// Weekend indicator 'K' marks the step as needing a response, which sends it
					// to the output arrays instead of uf_trigger_action.
					lb_response_flag = new PBBoolean(true);
				}
				else
				{
					lb_response_flag = new PBBoolean(false);
				}
				// default the notify flag
				if ((bool)(PBSystemFunctions.IsNull((PBAny) ls_notify) | ls_notify == new PBString("")))
				{
					// A blank or null notify flag counts as 'N', so only an explicit 'Y' sends a
					// step to the output arrays on notification grounds.
					ls_notify = new PBString("N");
				}
				// default the priority code
				if ((bool)(ls_priority_code == new PBString("") | PBSystemFunctions.IsNull((PBAny) ls_priority_code)))
				{
					// Falls back to the priority_code read from sr_parameters at the start.
					ls_priority_code = ls_priority;
				}
				// default the action format
				if ((bool)(ls_format == new PBString("") | PBSystemFunctions.IsNull((PBAny) ls_format)))
				{
					// A blank or null action format becomes 'D'.
					ls_format = new PBString("D");
				}
				// use the service area timetable when one was found
				if ((bool)(ls_wk_ind == new PBString("C")))
				{
					// IF THE NUMBER OF DAYS IS NULL THEN SET TO 0
					if ((bool)PBSystemFunctions.IsNull((PBAny) li_norm_days))
					{
						// Nulls are set to zero so that the nonzero test below treats a missing
						// value as no area timetable.
						li_norm_days = new PBInt(0);
					}
					// IF THE NUMBER OF HOURS IS NULL THEN SET TO 0
					if ((bool)PBSystemFunctions.IsNull((PBAny) li_norm_hrs))
					{
						li_norm_hrs = new PBInt(0);
					}
					// Example: with the area found, norm_days 2 and norm_hrs 0 replace the step's
					// response days, hours, include flags and calendar code with the area's
					// values. norm_days 0 with norm_hrs 0, or no area row, keeps the step's own
					// values.
					if ((bool)(lb_area_found == new PBBoolean(true)) && (bool)(li_norm_days != new PBInt(0) | li_norm_hrs != new PBInt(0)))
					{
						li_resp_days = li_norm_days;
						li_resp_hrs = li_norm_hrs;
						ls_inc_sat = ls_area_sat;
						ls_inc_sun = ls_area_sun;
						ls_inc_hols = ls_area_hols;
						ls_inc_shols = ls_area_shols;
						ls_cal_code = ls_area_cal_code;
					}
				}
				// GO OFF AND DO THE TIMETABLE HERE and return that ol' date!
				ld_today = PBSystemFunctions.Today();
				lt_start = PBSystemFunctions.Now();
				ldt_from_time = PBSystemFunctions.DateTime(ld_today, lt_start);
				// f_rs_calc_resp_day receives the weekend indicator after the 'N' to 'O' change
				// and after any area timetable was swapped in.
				ldt_norm = c__f_rs_calc_resp_day.f_rs_calc_resp_day(ldt_from_time, li_resp_days, li_resp_hrs, ls_inc_sat, ls_inc_sun, ls_inc_hols, ls_inc_shols, ls_cal_code, ls_wk_ind);
				ld_date = PBSystemFunctions.Date((PBAny) ldt_norm);
				// The time part is turned into text only to test whether it reads as a valid time.
				ls_time = PBSystemFunctions.String((PBAny) PBSystemFunctions.Time((PBAny) ldt_norm));
				// if the date calculated has failed use the current time on the date calc'd
				if (!(bool)PBSystemFunctions.IsTime(ls_time))
				{
					// Keeps the calculated date but replaces its time with the current time.
					lt_now = PBSystemFunctions.Now();
					ldt_norm = PBSystemFunctions.DateTime(ld_date, lt_now);
				}
				// Example: weekend indicator 'O' with notify 'N' triggers the step at once.
				// Indicator 'K', or notify 'Y', collects it in the output arrays instead.
				if ((bool)(lb_response_flag == new PBBoolean(false) & ls_notify != new PBString("Y")))
				{
					// These four a_param fields are overwritten for each triggered step, so after
					// the loop they hold the values of the last step that was triggered.
					a_param.s_position = li_position;
					a_param.s_return = ls_flag;
					a_param.s_weekend = ls_wk_ind;
					a_param.s_datetime = ldt_norm;
					uf_trigger_action(a_param);
				}
				else
				{
					// ONLY DO THIS FOR THE NEW ACTIONS
					ls_new_assign = new PBString("");
					// The officer name and code written to the result on this path are always
					// these empty strings.
					ls_new_assign_code = new PBString("");
					// GET THE NAME OF THE TASK
					lv_in = new IPBValue[] { ls_assign_code };
					lv_out = new IPBValue[] { ls_task };
					lo_output = new DBOutputVarInfo[] { new DBOutputVarInfo(false) };
					// Looks up the display name of the step's assign code for s_task.
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
						new DBStatement(new DBStatement(new string[] {
							"select assign_name     from view_sr_actn_reqd    where assign_code = ",
							" "
						}, lv_in), lo_output),
						lv_in, lv_out,
						new PBDataType[] { PBDataType.String },
						c__traveller.GetCurrentApplication().sqlca);
					ls_task = (PBString) (object) lv_out[0];
					// GET THE PRIORITY NAME
					lv_in = new IPBValue[] { ls_priority_code };
					lv_out = new IPBValue[] { ls_priority_name };
					lo_output = new DBOutputVarInfo[] { new DBOutputVarInfo(false) };
					// Looks up the display name of the step's priority code, after the
					// sr_parameters fallback has been applied.
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
						new DBStatement(new DBStatement(new string[] {
							"select priority_name     from sr_priority_codes    where priority_code = ",
							" "
						}, lv_in), lo_output),
						lv_in, lv_out,
						new PBDataType[] { PBDataType.String },
						c__traveller.GetCurrentApplication().sqlca);
					ls_priority_name = (PBString) (object) lv_out[0];
					//*****	INSERT INTO THE ARRAY
					ll_inc++;
					// Extend grows each array to ll_inc entries and the value is written at that
					// slot, so the new positions and flags stay paired. The stored position_no
					// equals li_position, because the row was selected by it.
					la_new_anums[la_new_anums.Extend((int) ll_inc)] = (PBLong) li_new_position;
					ls_new_array[ls_new_array.Extend((int) ll_inc)] = ls_flag;
					// LOAD UP THE MANUAL ACTION WITH CURRENT DEFAULTS
					ast_req_sum.s_request_id = ll_request_id;
					ast_req_sum.s_action_id = ll_action_id;
					ast_req_sum.s_anums.AssignFrom(la_new_anums);
					ast_req_sum.s_array.AssignFrom(ls_new_array);
					ast_req_sum.s_officer = ls_new_assign;
					ast_req_sum.s_officer_code = ls_new_assign_code;
					ast_req_sum.s_task = ls_task;
					ast_req_sum.s_datetime = ldt_norm;
					ast_req_sum.s_position = li_position;
					// s_flag receives the notify flag; the step's M, F or R flag travels in
					// s_array.
					ast_req_sum.s_flag = ls_notify;
					ast_req_sum.s_priority = ls_priority_name;
					// s_return reads 'adhoc' whenever at least one step was collected; triggered
					// steps instead put their M, F or R flag in a_param.s_return.
					ast_req_sum.s_return = new PBString("adhoc");
					ast_req_sum.s_weekend = ls_wk_ind;
				}
			}
		}
		else
		{
			// all the steps have been completed so check the final action
			c__f_chk_final_act.f_chk_final_act(ll_request_id, ll_action_id, ls_service, ls_request, ls_function, ls_oride, ls_act_reqd, ls_user_id, ref lb_sms_sent, ref lb_email_sent, ref ls_sms_msg, ref ls_email_msg);
			// f_chk_final_act hands back the SMS and email sent flags and messages through its ref
			// parameters, which start as false and empty. They are copied into the result only on
			// this path.
			ast_req_sum.s_sms_sent = lb_sms_sent;
			ast_req_sum.s_email_sent = lb_email_sent;
			ast_req_sum.s_sms_msg = ls_sms_msg;
			ast_req_sum.s_email_msg = ls_email_msg;
		}
		// When every step was triggered or skipped, the result comes back with none of its fields
		// set by this method.
		return ast_req_sum;
	}
}
