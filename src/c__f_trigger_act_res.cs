/*
 * Creates one assignment row in sr_assigned_to for each requested action position on a service
 * request, picking the officer and working out a response deadline for each. It first reads
 * settings from sr_parameters and sr_service_area. It then walks the caller's parallel arrays of
 * assign types and position numbers. For each position it loads the action definition from
 * sr_req_manual_act or sr_req_profile, resolves the officer from the extend indicator, and, unless
 * the action is skipped or notify_client is Y, inserts the row. After a committed insert it starts
 * a timer and makes sure a NORESPONSE completion-code row exists for that assign code. All SQL
 * runs on the application's shared sqlca with AutoCommit switched off, and each insert is
 * committed or rolled back on its own.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("f_trigger_act_res", PBGroupType.Function, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__f_trigger_act_res : PBFunction_Object
{
	/// <summary>
	/// Each position is handled on its own, so a failed insert rolls back only its own statement.
	/// Rows committed for earlier positions remain, and later positions are still attempted. i_ret
	/// becomes -1 on the first failure and is never reset, so one failure anywhere makes the call
	/// return -1.
	/// </summary>
	[PBFunction("f_trigger_act_res", PBModifier.Public, PBFunctionType.Function)]
	public static PBInt f_trigger_act_res( c__st_rs_req_sum a_param)
	{
		PBLong ll_row = PBLong.DefaultValue;
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBLong ll_new_action_id = PBLong.DefaultValue;
		PBLong ll_act_id = PBLong.DefaultValue;
		// Position numbers to process; lm_array holds the matching assign type (M, F or R) at the
		// same index.
		PBUnboundedLongArray ll_anums = new PBUnboundedLongArray();
		PBLong ll_request_id = PBLong.DefaultValue;
		PBLong ll_action_id = PBLong.DefaultValue;
		PBInt i_ret = PBInt.DefaultValue;
		PBInt li_position_no = PBInt.DefaultValue;
		PBInt li_pos_no = PBInt.DefaultValue;
		PBInt li_act_days = PBInt.DefaultValue;
		PBInt li_act_hrs = PBInt.DefaultValue;
		PBInt li_zero = PBInt.DefaultValue;
		PBInt li_after_pos = PBInt.DefaultValue;
		PBInt li_in_id_no = PBInt.DefaultValue;
		PBInt li_area_norm_days = PBInt.DefaultValue;
		PBInt li_area_norm_hrs = PBInt.DefaultValue;
		PBString ls_responsible_code = PBString.DefaultValue;
		PBString ls_priority_code = PBString.DefaultValue;
		PBString lm_prev_code = PBString.DefaultValue;
		PBString lm_assign = PBString.DefaultValue;
		PBString lm_action_officer = PBString.DefaultValue;
		PBString lm_responsible = PBString.DefaultValue;
		PBString lm_assign_code = PBString.DefaultValue;
		PBString lm_priority = PBString.DefaultValue;
		PBString lm_mail = PBString.DefaultValue;
		PBString lm_inc_sat = PBString.DefaultValue;
		PBString lm_inc_sun = PBString.DefaultValue;
		PBString lm_inc_hols = PBString.DefaultValue;
		PBString lm_inc_shols = PBString.DefaultValue;
		PBString lm_format = PBString.DefaultValue;
		PBString lm_comments = PBString.DefaultValue;
		PBString lm_notify = PBString.DefaultValue;
		PBString lm_ack = PBString.DefaultValue;
		PBString lm_extend_ind = PBString.DefaultValue;
		PBString lm_cal_code = PBString.DefaultValue;
		PBString lm_prev_name = PBString.DefaultValue;
		PBString lm_prev_desc = PBString.DefaultValue;
		PBString lm_chg_booked = PBString.DefaultValue;
		PBString lm_chg_officer = PBString.DefaultValue;
		PBString lm_chg_reqd = PBString.DefaultValue;
		PBString lm_chg_priority = PBString.DefaultValue;
		PBString lm_prompt = PBString.DefaultValue;
		PBString lm_skip = PBString.DefaultValue;
		PBString ls_no = PBString.DefaultValue;
		PBString ls_yes = PBString.DefaultValue;
		PBString ls_open = PBString.DefaultValue;
		PBString ls_noresponse = PBString.DefaultValue;
		PBString ls_temp = PBString.DefaultValue;
		PBString ls_notify_ind = PBString.DefaultValue;
		PBString ls_officer = PBString.DefaultValue;
		PBString ls_reassign = PBString.DefaultValue;
		PBString ls_terminate = PBString.DefaultValue;
		PBString ls_other_officer = PBString.DefaultValue;
		PBString ls_status_ind = PBString.DefaultValue;
		PBString ls_div = PBString.DefaultValue;
		PBString ls_dep = PBString.DefaultValue;
		PBString lm_area_inc_sat = PBString.DefaultValue;
		PBString lm_area_inc_sun = PBString.DefaultValue;
		PBString lm_area_inc_hols = PBString.DefaultValue;
		PBString lm_area_inc_shols = PBString.DefaultValue;
		PBString lm_area_cal_code = PBString.DefaultValue;
		PBString lm_area_extend_ind = PBString.DefaultValue;
		PBString ls_null = PBString.DefaultValue;
		PBString ls_dbms_type = PBString.DefaultValue;
		PBString ls_comp_function = PBString.DefaultValue;
		PBString ls_status_code = PBString.DefaultValue;
		PBUnboundedStringArray lm_array = new PBUnboundedStringArray();
		PBString ls_service = PBString.DefaultValue;
		PBString ls_request = PBString.DefaultValue;
		PBString ls_function = PBString.DefaultValue;
		PBString ls_task = PBString.DefaultValue;
		PBString ls_flag = PBString.DefaultValue;
		PBString ls_area = PBString.DefaultValue;
		PBString lm_case = PBString.DefaultValue;
		PBTime lt_time_new = PBTime.DefaultValue;
		PBTime lt_time = PBTime.DefaultValue;
		PBDate ld_booked = PBDate.DefaultValue;
		PBDate ld_date = PBDate.DefaultValue;
		PBDateTime ldt_new_resp_tm = PBDateTime.DefaultValue;
		PBDateTime ldt_booked = PBDateTime.DefaultValue;
		PBDateTime ldt_time = PBDateTime.DefaultValue;
		PBDateTime ldt_time_now = PBDateTime.DefaultValue;
		PBDateTime ldt_null = PBDateTime.DefaultValue;
		PBBoolean lb_area_found = PBBoolean.DefaultValue;
		PBBoolean lb_skip_action = PBBoolean.DefaultValue;
		// Two-decimal zero written into the amount_held, length_no and width_no columns of each
		// new assignment row.
		PBDecimal zero = new PBDecimal(0.00m, 2);
		// Cursor over sr_assigned_to, built fresh for each position whose extend indicator
		// resolves to O.
		DBCursor c1 = null;
		// Shared buffer for every embedded SELECT and FETCH: the call fills the slots and the code
		// copies each slot back into its local. Adding a column means changing the variable array,
		// the output-info array, the type array and the copy-back lines, all in the same position.
		IPBValue[] lv_values;

		// The two input arrays are read with the same index, so s_array[i] is the assign type of
		// the position number in s_anums[i].
		lm_array.AssignFrom(a_param.s_array);
		ll_anums.AssignFrom(a_param.s_anums);
		ll_request_id = a_param.s_request_id;
		ll_action_id = a_param.s_action_id;
		ls_service = a_param.s_service;
		ls_request = a_param.s_request;
		ls_function = a_param.s_function;
		ls_task = a_param.s_task;
		ls_flag = a_param.s_flag;
		ls_area = a_param.s_area;
		// -----------------------------------------------------------------------------
		// First we have to add a row to the Actions database for each action defined
		// for this service on this request.
		// -----------------------------------------------------------------------------
		lb_skip_action = new PBBoolean(false);
		// ---------------------
		// Read parameters
		// ---------------------
		lv_values = new IPBValue[]{ls_dbms_type};
		// sr_parameters is read as a single-row table; the DBMS type decides later whether an
		// empty function code is written as a single space or an empty string.
		PBSQL.Select(PBSession.CurrentSession.rtthis, 
			new DBStatement(new DBStatement(new string[]{
				"select dbms_type     from sr_parameters "}, (IPBValue[])null), 
				new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), 
			null, 
			lv_values, 
			new PBDataType[]{PBDataType.StringType}, 
			c__traveller.GetCurrentApplication().sqlca);
		ls_dbms_type = (PBString)lv_values[0];
		
		lv_values = new IPBValue[]{ls_responsible_code, ls_priority_code};
		// responsible_code is the officer of last resort when neither the action nor the service
		// area names one, and priority_code fills in actions with no priority.
		PBSQL.Select(PBSession.CurrentSession.rtthis, 
			new DBStatement(new DBStatement(new string[]{
				"select responsible_code,priority_code     from sr_parameters "}, (IPBValue[])null), 
				new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), 
			null, 
			lv_values, 
			new PBDataType[]{PBDataType.StringType, PBDataType.StringType}, 
			c__traveller.GetCurrentApplication().sqlca);
		ls_responsible_code = (PBString)lv_values[0];
		ls_priority_code = (PBString)lv_values[1];
		
		// With task flag N, the wildcard code *ALL* is used as the function code for the
		// service-area lookup, the fixed-profile lookup and the timer call. Any other flag uses
		// the caller's function code.
		if( (bool)( ls_task == new PBString("N") ) ) {
			lm_prev_code = new PBString("*ALL*");
		}
		else {
			lm_prev_code = ls_function;
		}
		
		// ---------------------------
		// Read action parameters
		// ---------------------------
		lv_values = new IPBValue[]{lm_action_officer, li_area_norm_days, li_area_norm_hrs, lm_area_inc_sat, lm_area_inc_sun, lm_area_inc_hols, lm_area_inc_shols, lm_area_cal_code, lm_area_extend_ind};
		// The area row is keyed on service, request, function, area and provider; the caller's
		// s_flag is the value matched against provider_no.
		PBSQL.Select(PBSession.CurrentSession.rtthis, 
			new DBStatement(new DBStatement(new string[]{
				"select action_officer,norm_days,norm_hrs,inc_sat,inc_sun,inc_hols,inc_shols,cal_code,weekend_Ind     from sr_service_area    where service_code = ", 
				"    and request_code = ", 
				"    and function_code = ", 
				"    and area_code = ", 
				"    and provider_no = ", 
				" "}, 
				new IPBValue[]{ls_service, ls_request, lm_prev_code, ls_area, ls_flag}), 
				new DBOutputVarInfo[]{
					new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), 
			new IPBValue[]{ls_service, ls_request, lm_prev_code, ls_area, ls_flag}, 
			lv_values, 
			new PBDataType[]{PBDataType.StringType, PBDataType.IntType, PBDataType.IntType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType}, 
			c__traveller.GetCurrentApplication().sqlca);
		// These area values are copied even when no row was found; they are used only when
		// lb_area_found is true.
		lm_action_officer = (PBString)lv_values[0];
		li_area_norm_days = (PBInt)lv_values[1];
		li_area_norm_hrs = (PBInt)lv_values[2];
		lm_area_inc_sat = (PBString)lv_values[3];
		lm_area_inc_sun = (PBString)lv_values[4];
		lm_area_inc_hols = (PBString)lv_values[5];
		lm_area_inc_shols = (PBString)lv_values[6];
		lm_area_cal_code = (PBString)lv_values[7];
		lm_area_extend_ind = (PBString)lv_values[8];
		
		// The area counts as found only when the select succeeded and returned a non-null officer.
		// For example, SQLCode 100 (no row) gives an empty action officer and lb_area_found false,
		// which the C case and the default officer case below rely on.
		if( (bool)( c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0) | PBSystemFunctions.IsNull( lm_action_officer ) ) ) {
			lm_action_officer = new PBString("");
			lb_area_found = new PBBoolean(false);
		}
		else {
			lb_area_found = new PBBoolean(true);
		}
		
		// Null and fixed values written into columns the new assignment row starts with: no
		// notification method or date, OPEN status and a NORESPONSE outcome.
		ls_null.SetNull();
		ldt_null.SetNull();
		li_zero = new PBInt(0);
		zero.AssignFrom(new PBDecimal(0));
		ls_no = new PBString("N");
		ls_yes = new PBString("Y");
		ls_open = new PBString("OPEN");
		ls_noresponse = new PBString("NORESPONSE");
		// An empty position array skips all work, so the function returns i_ret unchanged and
		// touches no table.
		if( (bool)( PBSystemFunctions.UpperBound( ll_anums ) > new PBLong(0) ) ) {
			ll_row = new PBLong(1);
			for(; (bool)( ll_row <= PBSystemFunctions.UpperBound( ll_anums ) ); ll_row += new PBLong(1)) {
				// Position numbers arrive as longs and are narrowed to int for the position_no
				// lookups.
				li_position_no = (PBInt)(PBLong)ll_anums[ll_row];
				lm_assign = (PBString)lm_array[ll_row];
				// The skip flag is reset per position so a K action does not suppress later
				// positions.
				lb_skip_action = new PBBoolean(false);
				// ------------------------
				// Manual action
				// ------------------------
				if( (bool)( lm_assign == new PBString("M") ) ) {
					// Manual actions come from the per-request table, keyed on request id and
					// position. This select does not read comments, prompt_for_time or
					// skip_time_taken, so those locals keep whatever an earlier position left in
					// them.
					lv_values = new IPBValue[]{li_pos_no, lm_assign_code, lm_responsible, lm_mail, lm_priority, li_act_days, li_act_hrs, lm_inc_sat, lm_inc_sun, lm_inc_hols, lm_format, lm_notify, lm_ack, lm_extend_ind, li_after_pos, lm_inc_shols, lm_cal_code, lm_chg_booked, lm_chg_officer, lm_chg_reqd, lm_chg_priority, li_in_id_no};
					PBSQL.Select(PBSession.CurrentSession.rtthis, 
						new DBStatement(new DBStatement(new string[]{
							"select position_no,assign_code,responsible_code,mail_notify,priority_code,   response_days,response_hrs,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,weekend_ind,   after_pos_no,include_shols,cal_code,change_booked_date,change_action_officer,change_action_reqd,change_priority,in_id_no     from sr_req_manual_act    where request_id = ", 
							"    and position_no = ", 
							" "}, 
							new IPBValue[]{ll_request_id, li_position_no}), 
							new DBOutputVarInfo[]{
								new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false)}), 
						new IPBValue[]{ll_request_id, li_position_no}, 
						lv_values, 
						new PBDataType[]{PBDataType.IntType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.IntType, PBDataType.IntType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.IntType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.IntType}, 
						c__traveller.GetCurrentApplication().sqlca);
					
					li_pos_no = (PBInt)lv_values[0];
					lm_assign_code = (PBString)lv_values[1];
					lm_responsible = (PBString)lv_values[2];
					lm_mail = (PBString)lv_values[3];
					lm_priority = (PBString)lv_values[4];
					li_act_days = (PBInt)lv_values[5];
					li_act_hrs = (PBInt)lv_values[6];
					lm_inc_sat = (PBString)lv_values[7];
					lm_inc_sun = (PBString)lv_values[8];
					lm_inc_hols = (PBString)lv_values[9];
					lm_format = (PBString)lv_values[10];
					lm_notify = (PBString)lv_values[11];
					lm_ack = (PBString)lv_values[12];
					lm_extend_ind = (PBString)lv_values[13];
					li_after_pos = (PBInt)lv_values[14];
					lm_inc_shols = (PBString)lv_values[15];
					lm_cal_code = (PBString)lv_values[16];
					lm_chg_booked = (PBString)lv_values[17];
					lm_chg_officer = (PBString)lv_values[18];
					lm_chg_reqd = (PBString)lv_values[19];
					lm_chg_priority = (PBString)lv_values[20];
					li_in_id_no = (PBInt)lv_values[21];
					// A missing or failed manual row drops this position without creating
					// anything, and the loop moves on.
					ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					if( (bool)( ll_sqlcode != new PBLong(0) ) ) {
						continue;
					}
				}
				// ------------------------
				// Fixed type action
				// ------------------------
				if( (bool)( lm_assign == new PBString("F") ) ) {
					// Fixed actions come from the shared profile keyed on service, request,
					// function code (lm_prev_code, so *ALL* when the task flag is N) and position.
					lv_values = new IPBValue[]{li_pos_no, lm_assign_code, lm_responsible, lm_comments, lm_mail, lm_priority, li_act_days, li_act_hrs, lm_inc_sat, lm_inc_sun, lm_inc_hols, lm_format, lm_notify, lm_ack, lm_comments, lm_extend_ind, li_after_pos, lm_inc_shols, lm_cal_code, lm_chg_booked, lm_chg_officer, lm_chg_reqd, lm_chg_priority, li_in_id_no, lm_prompt, lm_skip};
					PBSQL.Select(PBSession.CurrentSession.rtthis, 
						new DBStatement(new DBStatement(new string[]{
							"select position_no,assign_code,responsible_code,comments,mail_notify,priority_code,   response_days,response_hrs,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,comments,weekend_ind,   after_pos_no,include_shols,cal_code,change_booked_date,change_action_officer,change_action_reqd,change_priority,in_id_no,   prompt_for_time,skip_time_taken     from sr_req_profile    where service_code = ", 
							"    and request_code = ", 
							"    and function_code = ", 
							"    and position_no = ", 
							" "}, 
							new IPBValue[]{ls_service, ls_request, lm_prev_code, li_position_no}), 
							new DBOutputVarInfo[]{
								new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), 
						new IPBValue[]{ls_service, ls_request, lm_prev_code, li_position_no}, 
						lv_values, 
						new PBDataType[]{PBDataType.IntType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.IntType, PBDataType.IntType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.IntType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.IntType, PBDataType.StringType, PBDataType.StringType}, 
						c__traveller.GetCurrentApplication().sqlca);
					
					li_pos_no = (PBInt)lv_values[0];
					lm_assign_code = (PBString)lv_values[1];
					lm_responsible = (PBString)lv_values[2];
					lm_comments = (PBString)lv_values[3];
					lm_mail = (PBString)lv_values[4];
					lm_priority = (PBString)lv_values[5];
					li_act_days = (PBInt)lv_values[6];
					li_act_hrs = (PBInt)lv_values[7];
					lm_inc_sat = (PBString)lv_values[8];
					lm_inc_sun = (PBString)lv_values[9];
					lm_inc_hols = (PBString)lv_values[10];
					lm_format = (PBString)lv_values[11];
					lm_notify = (PBString)lv_values[12];
					lm_ack = (PBString)lv_values[13];
					// comments is selected twice in this column list, and this second copy is the
					// one the local keeps.
					lm_comments = (PBString)lv_values[14];
					lm_extend_ind = (PBString)lv_values[15];
					li_after_pos = (PBInt)lv_values[16];
					lm_inc_shols = (PBString)lv_values[17];
					lm_cal_code = (PBString)lv_values[18];
					lm_chg_booked = (PBString)lv_values[19];
					lm_chg_officer = (PBString)lv_values[20];
					lm_chg_reqd = (PBString)lv_values[21];
					lm_chg_priority = (PBString)lv_values[22];
					li_in_id_no = (PBInt)lv_values[23];
					lm_prompt = (PBString)lv_values[24];
					lm_skip = (PBString)lv_values[25];
					ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					if( (bool)( ll_sqlcode != new PBLong(0) ) ) {
						// No matching profile row means no assignment for this position.
						continue;
					}
				}
				// ------------------------
				// Request type action
				// ------------------------
				if( (bool)( lm_assign == new PBString("R") ) ) {
					// Request-type actions match profile rows whose function code is either empty
					// or a single space, so either stored form of a blank code is found.
					lm_prev_name = new PBString("");
					lm_prev_desc = new PBString(" ");
					lv_values = new IPBValue[]{li_pos_no, lm_assign_code, lm_responsible, lm_comments, lm_mail, lm_priority, li_act_days, li_act_hrs, lm_inc_sat, lm_inc_sun, lm_inc_hols, lm_format, lm_notify, lm_ack, lm_comments, lm_extend_ind, li_after_pos, lm_inc_shols, lm_cal_code, lm_chg_booked, lm_chg_officer, lm_chg_reqd, lm_chg_priority, li_in_id_no, lm_prompt, lm_skip};
					PBSQL.Select(PBSession.CurrentSession.rtthis, 
						new DBStatement(new DBStatement(new string[]{
							"select position_no,assign_code,responsible_code,comments,mail_notify,priority_code,   response_days,response_hrs,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,comments,weekend_ind,   after_pos_no,include_shols,cal_code,change_booked_date,change_action_officer,change_action_reqd,change_priority,in_id_no,   prompt_for_time,skip_time_taken     from sr_req_profile    where service_code = ", 
							"    and request_code = ", 
							"    and (function_code = ", 
							" or function_code = ", 
							")   and position_no = ", 
							" "}, 
							new IPBValue[]{ls_service, ls_request, lm_prev_name, lm_prev_desc, li_position_no}), 
							new DBOutputVarInfo[]{
								new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), 
						new IPBValue[]{ls_service, ls_request, lm_prev_name, lm_prev_desc, li_position_no}, 
						lv_values, 
						new PBDataType[]{PBDataType.IntType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.IntType, PBDataType.IntType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.IntType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.IntType, PBDataType.StringType, PBDataType.StringType}, 
						c__traveller.GetCurrentApplication().sqlca);
					
					li_pos_no = (PBInt)lv_values[0];
					lm_assign_code = (PBString)lv_values[1];
					lm_responsible = (PBString)lv_values[2];
					lm_comments = (PBString)lv_values[3];
					lm_mail = (PBString)lv_values[4];
					lm_priority = (PBString)lv_values[5];
					li_act_days = (PBInt)lv_values[6];
					li_act_hrs = (PBInt)lv_values[7];
					lm_inc_sat = (PBString)lv_values[8];
					lm_inc_sun = (PBString)lv_values[9];
					lm_inc_hols = (PBString)lv_values[10];
					lm_format = (PBString)lv_values[11];
					lm_notify = (PBString)lv_values[12];
					lm_ack = (PBString)lv_values[13];
					lm_comments = (PBString)lv_values[14];
					lm_extend_ind = (PBString)lv_values[15];
					li_after_pos = (PBInt)lv_values[16];
					lm_inc_shols = (PBString)lv_values[17];
					lm_cal_code = (PBString)lv_values[18];
					lm_chg_booked = (PBString)lv_values[19];
					lm_chg_officer = (PBString)lv_values[20];
					lm_chg_reqd = (PBString)lv_values[21];
					lm_chg_priority = (PBString)lv_values[22];
					li_in_id_no = (PBInt)lv_values[23];
					lm_prompt = (PBString)lv_values[24];
					lm_skip = (PBString)lv_values[25];
					ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					// A position whose profile row is not found under either blank function code
					// is skipped.
					if( (bool)( ll_sqlcode != new PBLong(0) ) ) {
						continue;
					}
				}
				// The locals are declared outside the loop, so a position whose assign type is not
				// M, F or R runs the steps below with the values loaded for the previous position.
				// On the first position those are the declared defaults.
				if( (bool)PBSystemFunctions.IsNull( lm_skip ) ) {
					lm_skip = ls_no;
				}
				// A null in_id_no is turned into 0, so the test below treats "no linked position"
				// the same as null.
				if( (bool)PBSystemFunctions.IsNull( li_in_id_no ) ) {
					li_in_id_no = new PBInt(0);
				}
				// A linked position changes N into O. For example, extend_ind N with in_id_no 3
				// becomes O, and the officer is then taken from the assignment recorded for
				// position 3 on this request.
				if( (bool)( lm_extend_ind == new PBString("N") & li_in_id_no != new PBInt(0) ) ) {
					lm_extend_ind = new PBString("O");
				}
				// The case is fixed here because lm_extend_ind can later be replaced by the area's
				// weekend indicator.
				lm_case = lm_extend_ind;
				// -------------------------
				// Outstanding action
				// -------------------------
				if( (bool)( lm_case == new PBString("O") ) ) {
					// ------------------------------------
					// Find the officer for this action
					// ------------------------------------
					c1 = new DBCursor("__DBVARPrefix_c3", 
						new string[]{
							"   select responsible_code    from sr_assigned_to    where request_id = ", 
							"    and position_no = ", 
							" "}, 
						new IPBValue[]{ll_request_id, li_in_id_no}, 
						c__traveller.GetCurrentApplication().sqlca);
					if( c1 == null ) {
						c1 = new DBCursor("__DBVARPrefix_c3", 
							new string[]{
								"   select responsible_code    from sr_assigned_to    where request_id = ", 
								"    and position_no = ", 
								" "}, 
							new IPBValue[]{ll_request_id, li_in_id_no}, 
							c__traveller.GetCurrentApplication().sqlca);
					}
					
					// The cursor selects the officer assigned to the linked position (in_id_no) on
					// this request.
					PBSQL.Open(PBSession.CurrentSession.rtthis, c1);
					
					lv_values = new IPBValue[]{ls_temp};
					// Only the first row is fetched, so if several assignments exist for the
					// linked position, the first one the database returns decides the officer.
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, c1, 
						new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), 
						new PBDataType[]{PBDataType.StringType}, 
						lv_values);
					ls_temp = (PBString)lv_values[0];
					
					ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					// Any non-zero fetch code, including 100 when the linked position has no
					// assignment yet, falls back to the officer on the request itself.
					if( (bool)( ll_sqlcode == new PBLong(0) ) ) {
						ls_notify_ind = ls_temp;
					}
					else {
						// -------------------------------------
						// Find the officer on this request
						// -------------------------------------
						lv_values = new IPBValue[]{ls_notify_ind};
						PBSQL.Select(PBSession.CurrentSession.rtthis, 
							new DBStatement(new DBStatement(new string[]{
								"select responsible_code     from sr_requests    where request_id = ", 
								" "}, 
								new IPBValue[]{ll_request_id}), 
								new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), 
							new IPBValue[]{ll_request_id}, 
							lv_values, 
							new PBDataType[]{PBDataType.StringType}, 
							c__traveller.GetCurrentApplication().sqlca);
						ls_notify_ind = (PBString)lv_values[0];
					}
					
					// The cursor is closed on both paths before the next position builds a new
					// cursor under the same name.
					PBSQL.Close(PBSession.CurrentSession.rtthis, c1);
					
				}
				// -------------------------
				// Action that we are after
				// -------------------------
				else if( (bool)( lm_case == new PBString("A") ) ) {
					// A takes the officer of the action the caller passed in (s_action_id), not of
					// any position in the array.
					lv_values = new IPBValue[]{ls_notify_ind};
					PBSQL.Select(PBSession.CurrentSession.rtthis, 
						new DBStatement(new DBStatement(new string[]{
							"select responsible_code     from sr_assigned_to    where action_id = ", 
							" "}, 
							new IPBValue[]{ll_action_id}), 
							new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), 
						new IPBValue[]{ll_action_id}, 
						lv_values, 
						new PBDataType[]{PBDataType.StringType}, 
						c__traveller.GetCurrentApplication().sqlca);
					ls_notify_ind = (PBString)lv_values[0];
					
				}
				// --------------------------
				// Request officer type
				// --------------------------
				else if( (bool)( lm_case == new PBString("R") ) ) {
					// R takes the officer held on the request row.
					lv_values = new IPBValue[]{ls_notify_ind};
					PBSQL.Select(PBSession.CurrentSession.rtthis, 
						new DBStatement(new DBStatement(new string[]{
							"select responsible_code     from sr_requests    where request_id = ", 
							" "}, 
							new IPBValue[]{ll_request_id}), 
							new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), 
						new IPBValue[]{ll_request_id}, 
						lv_values, 
						new PBDataType[]{PBDataType.StringType}, 
						c__traveller.GetCurrentApplication().sqlca);
					ls_notify_ind = (PBString)lv_values[0];
					
				}
				// --------------------------
				// Recorded by officer type
				// --------------------------
				else if( (bool)( lm_case == new PBString("I") ) ) {
					lv_values = new IPBValue[]{ls_notify_ind};
					PBSQL.Select(PBSession.CurrentSession.rtthis, 
						new DBStatement(new DBStatement(new string[]{
							"select received_by     from sr_requests    where request_id = ", 
							" "}, 
							new IPBValue[]{ll_request_id}), 
							new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), 
						new IPBValue[]{ll_request_id}, 
						lv_values, 
						new PBDataType[]{PBDataType.StringType}, 
						c__traveller.GetCurrentApplication().sqlca);
					ls_notify_ind = (PBString)lv_values[0];
					
				}
				// -------------------------
				// Client
				// -------------------------
				else if( (bool)( lm_case == new PBString("C") ) ) {
					// C prefers the service-area officer. That value is empty when no area row was
					// found, so the action's own responsible code is used instead.
					if( (bool)( lm_action_officer != new PBString("") ) ) {
						ls_notify_ind = lm_action_officer;
					}
					else {
						ls_notify_ind = lm_responsible;
					}
				}
				// -------------------------
				// Not required
				// -------------------------
				else if( (bool)( lm_case == new PBString("K") ) ) {
					// K creates nothing for this position: the skip flag bypasses the insert,
					// timer and status-code steps.
					lb_skip_action = new PBBoolean(true);
				}
				// --------------------------------------------
				// Otherwise must be the action officer type
				// --------------------------------------------
				else if( (bool)( PBSystemFunctions.IsNull( lm_responsible ) | lm_responsible == new PBString("") | lm_responsible == new PBString(" ") ) ) {
					// Any other indicator uses the action's responsible code if it is set. A null,
					// empty or single-space code falls back to the area officer and then to the
					// sr_parameters default. For example, a blank responsible code with no area
					// row gives the parameter's responsible_code.
					if( (bool)( PBSystemFunctions.IsNull( lm_action_officer ) | lm_action_officer == new PBString("") | lm_action_officer == new PBString(" ") ) ) {
						ls_notify_ind = ls_responsible_code;
					}
					else {
						ls_notify_ind = lm_action_officer;
					}
				}
				else {
					ls_notify_ind = lm_responsible;
				}
				// -------------------------
				// Does it need checking?
				// -------------------------
				if( (bool)( lb_skip_action == new PBBoolean(false) & lm_notify != new PBString("Y") ) ) {
					// Rows are created only for actions that are not skipped and whose
					// notify_client is not Y. The officer found above goes through
					// f_rs_chk_officer, and its result is the officer used from here on.
					ls_officer = c__f_rs_chk_officer.f_rs_chk_officer(ls_notify_ind);
					// -------------------------
					// Is it to be re-assigned
					// -------------------------
					ls_reassign = c__f_chk_reassign.f_chk_reassign(ll_request_id, ll_action_id, ls_officer);
					// f_chk_reassign returns an empty string to keep the officer; any other result
					// replaces it.
					if( !(bool)( ls_reassign == new PBString("") ) ) {
						ls_officer = ls_reassign;
					}
					// Missing priorities take the sr_parameters default, and a missing action
					// format becomes D.
					if( (bool)( lm_priority == new PBString("") | PBSystemFunctions.IsNull( lm_priority ) ) ) {
						lm_priority = ls_priority_code;
					}
					if( (bool)( lm_format == new PBString("") | PBSystemFunctions.IsNull( lm_format ) ) ) {
						lm_format = new PBString("D");
					}
					// -------------------------------
					// Look up other officer details
					// -------------------------------
					lv_values = new IPBValue[]{ls_terminate, ls_other_officer, ls_status_ind, ls_div, ls_dep};
					// Only the division and department codes read here are written into the new
					// row.
					PBSQL.Select(PBSession.CurrentSession.rtthis, 
						new DBStatement(new DBStatement(new string[]{
							"select terminate_ind,other_officer,status_ind,div_code,dep_code     from sr_responsible    where responsible_code = ", 
							" "}, 
							new IPBValue[]{ls_officer}), 
							new DBOutputVarInfo[]{
								new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), 
						new IPBValue[]{ls_officer}, 
						lv_values, 
						new PBDataType[]{PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType}, 
						c__traveller.GetCurrentApplication().sqlca);
					ls_terminate = (PBString)lv_values[0];
					ls_other_officer = (PBString)lv_values[1];
					ls_status_ind = (PBString)lv_values[2];
					ls_div = (PBString)lv_values[3];
					ls_dep = (PBString)lv_values[4];
					// ---------------------------
					// Look up action parameters
					// ---------------------------
					if( (bool)( lm_extend_ind == new PBString("C") ) ) {
						// For extend indicator C, the area's normal response time replaces the
						// action's when an area row was found and either its days or hours are
						// non-zero. For example, area days 0 and hours 4 gives a four-hour target
						// with the area's weekend, holiday and calendar settings, while area 0 and
						// 0 keeps the action's own values.
						if( (bool)PBSystemFunctions.IsNull( li_area_norm_days ) ) {
							li_area_norm_days = new PBInt(0);
						}
						if( (bool)PBSystemFunctions.IsNull( li_area_norm_hrs ) ) {
							li_area_norm_hrs = new PBInt(0);
						}
						if( (bool)( lb_area_found == new PBBoolean(true) ) && (bool)( li_area_norm_days != new PBInt(0) | li_area_norm_hrs != new PBInt(0) ) ) {
							li_act_days = li_area_norm_days;
							li_act_hrs = li_area_norm_hrs;
							lm_inc_sat = lm_area_inc_sat;
							lm_inc_sun = lm_area_inc_sun;
							lm_inc_hols = lm_area_inc_hols;
							lm_inc_shols = lm_area_inc_shols;
							lm_cal_code = lm_area_cal_code;
							// The area's weekend_Ind becomes the indicator passed to the
							// response-date calculation.
							lm_extend_ind = lm_area_extend_ind;
						}
					}
					// ----------------------------------
					// Work out the response date and time
					// ----------------------------------
					ld_date = PBSystemFunctions.Today();
					// ldt_time is today at midnight and ldt_time_now is today at the current time.
					// The response deadline is counted from now, and the two are written as assign
					// and outcome date and time.
					lt_time = PBSystemFunctions.Now();
					ldt_time = PBSystemFunctions.DateTime( ld_date );
					ldt_time_now = PBSystemFunctions.DateTime( ld_date, lt_time );
					// f_rs_calc_resp_day receives the start time, the days and hours allowed, the
					// weekend and holiday inclusion flags, the calendar code and the extend
					// indicator, and returns the deadline as a datetime.
					ldt_new_resp_tm = c__f_rs_calc_resp_day.f_rs_calc_resp_day(ldt_time_now, li_act_days, li_act_hrs, lm_inc_sat, lm_inc_sun, lm_inc_hols, lm_inc_shols, lm_cal_code, lm_extend_ind);
					// The deadline is stored twice: booked_date holds only its date at midnight,
					// and booked_time holds the full datetime.
					ld_booked = PBSystemFunctions.Date( ldt_new_resp_tm );
					ldt_booked = PBSystemFunctions.DateTime( ld_booked );
					ls_temp = PBSystemFunctions.String( PBSystemFunctions.Time( ldt_new_resp_tm ) );
					// When the deadline's time part does not format as a valid time, the current
					// time is combined with the booked date instead.
					if( ! (bool) PBSystemFunctions.IsTime( ls_temp ) ) {
						lt_time_new = PBSystemFunctions.Now();
						ldt_new_resp_tm = PBSystemFunctions.DateTime( ld_booked, lt_time_new );
					}
					// The new action id is taken before the insert, and the same id is written
					// into the row and passed to the timer.
					ll_new_action_id = c__f_get_action_id.f_get_action_id();
					ll_act_id = ll_new_action_id;
					// With AutoCommit off, the insert below and its commit or rollback form a
					// single unit on the shared transaction object.
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
					
					// The insert lists 40 columns and 40 values in matching order, and the value
					// array appears twice, in the statement and as parameters. Both copies must
					// change together with the column list. change_action_reqd comes before
					// change_action_officer in both lists.
					PBSQL.Insert(PBSession.CurrentSession.rtthis, 
						new DBStatement(new string[]{
							"insert INTO sr_assigned_to    (request_id,   responsible_code,   assign_date,   assign_time,   reason_assigned,   outcome_code,   outcome_date,   outcome_time,   status_code,   comments,   client_notified,   notified_via,   date_notified,   finalised_ind,   booked_date,   booked_time,   officer_notified,   priority_code,   action_format,   collect_extras,   serial_no,   position_no,   after_pos_no,   amount_held,   in_time_ind,   escalated_ind,   length_no,   width_no,   action_id,   div_code,   dep_code,   taken_hrs,   over_hrs,   under_hrs,   posted_ind,   change_booked_date,   change_action_reqd,   change_action_officer,   change_priority,   skip_time_taken)   VALUES (", 
							",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", 
							",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", 
							",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", 
							",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", 
							")"}, 
							new IPBValue[]{ll_request_id, ls_officer, ldt_time, ldt_time_now, lm_assign_code, ls_noresponse, ldt_time, ldt_time_now, ls_open, lm_comments, ls_no, ls_null, ldt_null, ls_no, ldt_booked, ldt_new_resp_tm, lm_mail, lm_priority, lm_format, li_zero, ls_null, li_pos_no, li_after_pos, zero, ls_yes, ls_no, zero, zero, ll_act_id, ls_div, ls_dep, li_zero, li_zero, li_zero, ls_no, lm_chg_booked, lm_chg_reqd, lm_chg_officer, lm_chg_priority, lm_skip}), 
						new IPBValue[]{ll_request_id, ls_officer, ldt_time, ldt_time_now, lm_assign_code, ls_noresponse, ldt_time, ldt_time_now, ls_open, lm_comments, ls_no, ls_null, ldt_null, ls_no, ldt_booked, ldt_new_resp_tm, lm_mail, lm_priority, lm_format, li_zero, ls_null, li_pos_no, li_after_pos, zero, ls_yes, ls_no, zero, zero, ll_act_id, ls_div, ls_dep, li_zero, li_zero, li_zero, ls_no, lm_chg_booked, lm_chg_reqd, lm_chg_officer, lm_chg_priority, lm_skip}, 
						c__traveller.GetCurrentApplication().sqlca);
					
					// The timer and status-code steps run only after this commit succeeds; a
					// failed insert goes straight to the next position.
					if( (bool)( c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0) ) ) {
						PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
					else {
						// A failed assignment insert is rolled back and -1 is returned. No timer
						// or status code is created for this action id.
						i_ret = new PBInt(-1);
						PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						continue;
					}
					
					// ---------------------------------
					// Start an alarm for this action
					// ---------------------------------
					c__f_rs_act_new_timer.f_rs_act_new_timer(ll_act_id, ll_request_id, ldt_booked, ldt_new_resp_tm, lm_assign_code, ls_service, ls_request, lm_prev_code, ls_dbms_type);
					// ----------------------------------------------
					// Update the action status codes if necessary
					// ----------------------------------------------
					if( (bool)( ls_task == new PBString("N") ) ) {
						// The completion-code lookup uses its own function code: for task flag N
						// it is a blank (a single space when the DBMS type is O, otherwise an
						// empty string), not the *ALL* used elsewhere.
						if( (bool)( ls_dbms_type == new PBString("O") ) ) {
							ls_comp_function = new PBString(" ");
						}
						else {
							ls_comp_function = new PBString("");
						}
					}
					else {
						ls_comp_function = ls_function;
					}
					
					// This checks whether a NORESPONSE completion code already exists for this
					// service, request, function and assign code.
					lv_values = new IPBValue[]{ls_status_code};
					PBSQL.Select(PBSession.CurrentSession.rtthis, 
						new DBStatement(new DBStatement(new string[]{
							"select service_code     from sr_actn_comp_code    where service_code = ", 
							"    and request_code = ", 
							"    and function_code = ", 
							"    and assign_code = ", 
							"    and action_code = ", 
							" "}, 
							new IPBValue[]{ls_service, ls_request, ls_comp_function, lm_assign_code, ls_noresponse}), 
							new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), 
						new IPBValue[]{ls_service, ls_request, ls_comp_function, lm_assign_code, ls_noresponse}, 
						lv_values, 
						new PBDataType[]{PBDataType.StringType}, 
						c__traveller.GetCurrentApplication().sqlca);
					ls_status_code = (PBString)lv_values[0];
					
					// Only SQLCode 100 (no row) triggers the insert of a default "Not started yet"
					// row with OPEN status. An existing row, or a lookup error with another code,
					// leaves the table as it is.
					if( (bool)( c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(100) ) ) {
						c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
						
						PBSQL.Insert(PBSession.CurrentSession.rtthis, 
							new DBStatement(new string[]{
								"insert into sr_actn_comp_code (service_code,   request_code,   function_code,   assign_code,   action_code,   action_name,   status_code,   active_ind)   values (", 
								",   ", 
								",   ", 
								",   ", 
								",   ", 
								",   'Not started yet',   ", 
								",   'Y')"}, 
								new IPBValue[]{ls_service, ls_request, ls_comp_function, lm_assign_code, ls_noresponse, ls_open}), 
							new IPBValue[]{ls_service, ls_request, ls_comp_function, lm_assign_code, ls_noresponse, ls_open}, 
							c__traveller.GetCurrentApplication().sqlca);
						
						// The commit is issued only when the default completion-code insert
						// succeeds; a failure rolls it back without undoing the assignment row
						// already committed above.
						if( (bool)( c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0) ) ) {
							PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
						else {
							// -1 is also returned when this status-code insert fails. Later
							// positions are still processed after it.
							i_ret = new PBInt(-1);
							PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
					}
				}
			}
		}
		// The function returns the default PBInt value unless an insert failed.
		return i_ret;
	}
}
