/*
 * Finalises a service request when none of its assignments is still open, then recomputes its
 * timing figures, updates the request, logs an event and writes one audit row per changed field.
 * Both overloads follow the same path. A count of assignments with finalised_ind 'N' in
 * sr_assigned_to gates the work with a -1 return. The request's current status, escalation and
 * in-time values are read before anything changes. The figures from uf_req_final are then replaced
 * by uf_req_final_sla or uf_req_fin_hrs when the profile or the UseRequestDate setting calls for
 * it. The second overload also resolves the user's responsible code, saves a storyboard and sends
 * notifications, returning their outcome through ref arguments.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;


	/// <summary>
	/// Holds two static overloads of f_chk_final_act. They differ in the type of assign_code (PBInt
	/// or PBString) and in the officer lookup, storyboard and notification steps that only the
	/// second performs.
	/// </summary>
	[PBGroup("f_chk_final_act", PBGroupType.PowerObject, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl")]
	public class c__f_chk_final_act : PBFunction_Object
	{
		#region Functions
		
		/// <summary>
		/// Returns -1 without writing anything when any assignment of the request still has
		/// finalised_ind 'N'; otherwise finalises the request and returns 0. user_id is passed
		/// unchanged as the officer on every audit entry.
		/// </summary>
		[PBFunction("f_chk_final_act", PBModifier.None, PBFunctionType.PBFunction)]
		public static PBInt f_chk_final_act ( PBLong request_id, PBLong action_id, PBString service_code, PBString request_code, PBString function_code, PBString override_ind, PBInt assign_code, PBString user_id )
		{
			#region Local Variables
			// Receives sqlca.SQLCode after most selects; only the check against the FINALISED
			// status row acts on it.
			PBLong ll_count = PBLong.DefaultValue;
			PBLong ll_cnt = PBLong.DefaultValue;
			// Number of assigned positions on this request whose profile row has skip_time_taken
			// 'I' or 'R'; any value above zero switches the timing figures to uf_req_final_sla.
			PBLong ll_cunt = PBLong.DefaultValue;
			PBInt li_taken = PBInt.DefaultValue;
			PBInt li_over = PBInt.DefaultValue;
			PBInt li_under = PBInt.DefaultValue;
			// Shared scratch value: first the 'N' filter for the open-assignment count, then
			// esc5_log, the status name and finally each formatted audit value.
			PBString ls_value = PBString.DefaultValue;
			PBString ls_officer = PBString.DefaultValue;
			PBString ls_finalised = PBString.DefaultValue;
			PBString ls_in_time = PBString.DefaultValue;
			PBString ls_escalate = PBString.DefaultValue;
			// Escalated and in-time indicators as stored before finalising; they become the "old"
			// side of two audit entries.
			PBString ls_old_escalate = PBString.DefaultValue;
			PBString ls_old_in_time = PBString.DefaultValue;
			// Status code read before the update; its description becomes the old value of the
			// Status audit entry.
			PBString ls_ct = PBString.DefaultValue;
			PBString ls_func = PBString.DefaultValue;
			PBString ls_key = PBString.DefaultValue;
			PBString ls_cat_action = PBString.DefaultValue;
			PBString ls_cat_type = PBString.DefaultValue;
			PBString ls_cat_subtype = PBString.DefaultValue;
			PBString ls_cat_detail = PBString.DefaultValue;
			PBString ls_old = PBString.DefaultValue;
			PBString ls_new = PBString.DefaultValue;
			PBString ls_sta = PBString.DefaultValue;
			PBString ls_use_func = PBString.DefaultValue;
			PBString ls_rec_code = PBString.DefaultValue;
			PBString ls_use_req = PBString.DefaultValue;
			PBDate ld_date = PBDate.DefaultValue;
			PBTime lt_time = PBTime.DefaultValue;
			PBDateTime ldt_req_time = PBDateTime.DefaultValue;
			PBDateTime ldt_bkd_time = PBDateTime.DefaultValue;
			// Outcome date and time are taken only from uf_req_final, so the SLA and request-date
			// branches change the hours and indicators but not these two values.
			PBDateTime ldt_fin_date = PBDateTime.DefaultValue;
			PBDateTime ldt_fin_time = PBDateTime.DefaultValue;
			// Single request-processing object; it computes the timing figures, inserts the status
			// type, brackets the update with the stats calls and performs the update itself.
			c__u_rs_nvo_req_process luo_req = null;
			// Each structure is created through the current session's CreateInstance, so its
			// fields start at their defaults before any assignment.
			c__st_rs_req_final lstr_final = ( (IPBSession)PBSession.GetCurrentSession() ).CreateInstance(typeof(c__st_rs_req_final)) as c__st_rs_req_final;
			c__st_rs_code_ret lstr_code = ( (IPBSession)PBSession.GetCurrentSession() ).CreateInstance(typeof(c__st_rs_code_ret)) as c__st_rs_code_ret;
			c__st_event_ret lstr_event = ( (IPBSession)PBSession.GetCurrentSession() ).CreateInstance(typeof(c__st_event_ret)) as c__st_event_ret;
			IPBValue[] lv_outputs;
			#endregion
			
			#region Line #002
			luo_req = ( (IPBSession)PBSession.CurrentSession ).CreateInstance(typeof(c__u_rs_nvo_req_process)) as c__u_rs_nvo_req_process;
			#endregion
			
			#region Line #003
			// Reads the Application/UseRequestDate setting with "N" as the fallback argument; only
			// an exact "Y" enables the uf_req_fin_hrs branch further down.
			ls_use_req = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("UseRequestDate"), new PBString("N"));
			#endregion
			
			#region Line #005
			// An override_ind of "N" blanks the function code, so later queries match profile rows
			// with an empty function_code; any other value, including empty, uses function_code as
			// given.
			if (override_ind == "N")
			{
				#region Line #006
				ls_func = "";
				#endregion
				
			}
			else
			{
				#region Line #008
				ls_func = function_code;
				#endregion
				
			}
			#endregion
			
			#region Line #011
			ll_cnt = 0;
			#endregion
			
			#region Line #012
			// Bound as a parameter of the next select, so the count covers only assignments whose
			// finalised_ind equals 'N'.
			ls_value = "N";
			#endregion
			
			#region Line #013
			lv_outputs = new IPBValue[]{ ll_cnt };
			// Counts the request's still-open assignments. For example, a request with three
			// assignments of which one has finalised_ind 'N' yields 1 and leads to the -1 return.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]{"select Count (*)    from sr_assigned_to    where request_id = ",
			"    and finalised_ind = "," "},new IPBValue[]{request_id, ls_value }), new DBOutputVarInfo[]{new DBOutputVarInfo(false) }), new IPBValue[]{request_id, ls_value }, lv_outputs, new []{PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			ll_cnt = (PBLong)lv_outputs[0];
			ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			#endregion
			
			#region Line #014
			// Any open assignment stops finalisation here, before the request row, statistics,
			// events or audit are touched.
			if (ll_cnt != 0)
			{
				#region Line #015
				// With ls_use_func "Y" the esc5_log lookup matches the exact function_code;
				// otherwise it matches rows whose function_code is empty, a single space or null.
				if (ls_use_func == "Y")
				{
					#region Line #016
					lv_outputs = new IPBValue[]{ ls_value };
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]{"select esc5_log     from sr_actn_reqd_code    where service_code = ",
					"    and request_code = ","    and function_code = ","    and assign_code = "," "},new IPBValue[]{service_code, request_code, function_code, assign_code }), new DBOutputVarInfo[]{new DBOutputVarInfo(false) }), new IPBValue[]{service_code, request_code, function_code, assign_code }, lv_outputs, new []{PBDataType.Text }, c__traveller.GetCurrentApplication().sqlca);
					ls_value = (PBString)lv_outputs[0];
					ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					#endregion
					
				}
				else
				{
					#region Line #019
					ls_key = "";
					#endregion
					
					#region Line #020
					lv_outputs = new IPBValue[]{ ls_value };
					// Same lookup as above, but keyed on service, request and assign code with a
					// blank function code.
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]{"select esc5_log     from sr_actn_reqd_code    where service_code = ","    and request_code = ",
					"    and (function_code = '' or function_code = ' ' or function_code is null)   and assign_code = "," "},new IPBValue[]{service_code, request_code, assign_code }), new DBOutputVarInfo[]{new DBOutputVarInfo(false) }), new IPBValue[]{service_code, request_code, assign_code }, lv_outputs, new []{PBDataType.Text }, c__traveller.GetCurrentApplication().sqlca);
					ls_value = (PBString)lv_outputs[0];
					ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					#endregion
					
				}
				#endregion
				
				#region Line #022
				// Both lookups end in this -1 return, so callers must treat -1 as "not finalised"
				// and expect no changes to the request.
				return -1;
				#endregion
				
			}
			#endregion
			
			#region Line #025
			lv_outputs = new IPBValue[]{ ldt_req_time, ldt_bkd_time, ls_old_in_time, ls_old_escalate, ls_ct, ls_rec_code };
			// Reads the request's times, indicators, status and received code before the update at
			// uf_upd_sr_requests_3, so the audit entries below can compare old values with new
			// ones.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]{"select request_time,booked_time,in_time_ind,escalated_ind,status_code,received_code     from sr_requests    where request_id = "," "},new IPBValue[]{request_id }), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[]{request_id }, lv_outputs, new []{PBDataType.DateTime,PBDataType.DateTime,PBDataType.Text,PBDataType.Text,PBDataType.Text,PBDataType.Text }, c__traveller.GetCurrentApplication().sqlca);
			ldt_req_time = (PBDateTime)lv_outputs[0];
			ldt_bkd_time = (PBDateTime)lv_outputs[1];
			ls_old_in_time = (PBString)lv_outputs[2];
			ls_old_escalate = (PBString)lv_outputs[3];
			ls_ct = (PBString)lv_outputs[4];
			ls_rec_code = (PBString)lv_outputs[5];
			ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			#endregion
			
			#region Line #026
			// Base timing result for the request; every later field is read from this structure
			// unless one of the branches below replaces it.
			lstr_final = (c__st_rs_req_final)PBSystemFunctions.PBClone(luo_req.uf_req_final(request_id));
			#endregion
			
			#region Line #027
			// Every branch sets the finalised indicator to "Y", so the update always marks the
			// request finalised.
			ls_finalised = "Y";
			#endregion
			
			#region Line #028
			ls_in_time = lstr_final.s_in_time;
			#endregion
			
			#region Line #029
			ls_escalate = lstr_final.s_escalate;
			#endregion
			
			#region Line #030
			li_taken = (PBInt)lstr_final.s_taken_hrs;
			#endregion
			
			#region Line #031
			li_over = (PBInt)lstr_final.s_over_hrs;
			#endregion
			
			#region Line #032
			li_under = (PBInt)lstr_final.s_under_hrs;
			#endregion
			
			#region Line #033
			ldt_fin_date = lstr_final.s_fin_date;
			#endregion
			
			#region Line #034
			ldt_fin_time = lstr_final.s_fin_time;
			#endregion
			
			#region Line #037
			lv_outputs = new IPBValue[]{ ll_cunt };
			// Joins profile, assignment and request rows for this request and counts positions
			// whose profile entry has skip_time_taken 'I' or 'R'. With override_ind "N", ls_func
			// is empty and only profile rows with an empty function_code are counted.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]{"select count (*)    from sr_req_profile rp,sr_assigned_to a,sr_requests r    where rp.service_code = ",
			"    and rp.request_code = ","    and rp.function_code = ","    and rp.position_no = a.position_no    and rp.skip_time_taken in ('I','R')   and a.request_id = r.request_id    and r.request_id = "," "},new IPBValue[]{service_code, request_code, ls_func, request_id }), new DBOutputVarInfo[]{new DBOutputVarInfo(false) }), new IPBValue[]{service_code, request_code, ls_func, request_id }, lv_outputs, new []{PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			ll_cunt = (PBLong)lv_outputs[0];
			#endregion
			
			#region Line #038
			// Profile-driven SLA timing wins over the request-date setting; uf_req_fin_hrs is
			// considered only when the count is zero.
			if (ll_cunt > 0)
			{
				#region Line #039
				lstr_final = (c__st_rs_req_final)PBSystemFunctions.PBClone(luo_req.uf_req_final_sla(request_id));
				#endregion
				
				#region Line #040
				ls_finalised = "Y";
				#endregion
				
				#region Line #041
				ls_in_time = lstr_final.s_in_time;
				#endregion
				
				#region Line #042
				ls_escalate = lstr_final.s_escalate;
				#endregion
				
				#region Line #043
				li_taken = (PBInt)lstr_final.s_taken_hrs;
				#endregion
				
				#region Line #044
				li_over = (PBInt)lstr_final.s_over_hrs;
				#endregion
				
				#region Line #045
				li_under = (PBInt)lstr_final.s_under_hrs;
				#endregion
				
			}
			else
			{
				#region Line #046
				// Recomputes hours from the request and booked times read earlier, together with
				// the finish time from uf_req_final, so that earlier call must stay ahead of this
				// one.
				if (ls_use_req == "Y")
				{
					#region Line #047
					lstr_final = (c__st_rs_req_final)PBSystemFunctions.PBClone(luo_req.uf_req_fin_hrs(ldt_req_time, ldt_bkd_time, ldt_fin_time, request_id, service_code, request_code, ls_func));
					#endregion
					
					#region Line #048
					ls_finalised = "Y";
					#endregion
					
					#region Line #049
					ls_in_time = lstr_final.s_in_time;
					#endregion
					
					#region Line #050
					ls_escalate = lstr_final.s_escalate;
					#endregion
					
					#region Line #051
					li_taken = (PBInt)lstr_final.s_taken_hrs;
					#endregion
					
					#region Line #052
					li_over = (PBInt)lstr_final.s_over_hrs;
					#endregion
					
					#region Line #053
					li_under = (PBInt)lstr_final.s_under_hrs;
					#endregion
					
				}
				#endregion
				
			}
			#endregion
			
			#region Line #055
			// Status code applied to the request; it is also the key for the status-type check and
			// the new Status audit value.
			ls_sta = "FINALISED";
			#endregion
			
			#region Line #057
			lv_outputs = new IPBValue[]{ ls_value };
			// A non-zero SQLCode means no FINALISED row was found (100) or the select failed, and
			// either case leads to the insert below.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]{"select status_name     from sr_status_types    where status_code = "," "},new IPBValue[]{ls_sta }), new DBOutputVarInfo[]{new DBOutputVarInfo(false) }), new IPBValue[]{ls_sta }, lv_outputs, new []{PBDataType.Text }, c__traveller.GetCurrentApplication().sqlca);
			ls_value = (PBString)lv_outputs[0];
			ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			#endregion
			
			#region Line #058
			if (ll_count != 0)
			{
				#region Line #059
				// Creates the status type ("FINALISED", "Finalised", "Y") so that the status
				// written next refers to an existing code.
				luo_req.uf_ins_sr_status_types(ls_sta, new PBString("Finalised"), new PBString("Y"));
				#endregion
				
			}
			#endregion
			
			#region Line #061
			// The update is placed between uf_stats_req_rem and uf_stats_req_new, both keyed only
			// by request_id, so whatever they read from the request sees the old values before the
			// update and the new values after it.
			luo_req.uf_stats_req_rem(request_id);
			#endregion
			
			#region Line #062
			// Writes status, outcome date and time, indicators and the three hour figures to the
			// request in one call.
			luo_req.uf_upd_sr_requests_3(request_id, ls_sta, ldt_fin_date, ldt_fin_time, ls_escalate, ls_in_time, ls_finalised, li_taken, li_over, li_under);
			#endregion
			
			#region Line #063
			luo_req.uf_stats_req_new(request_id);
			#endregion
			
			#region Line #065
			// The request id is converted to decimal for the event key.
			lstr_event.s_key_id.AssignFrom((PBDecimal)request_id);
			#endregion
			
			#region Line #066
			lstr_event.s_class = "R";
			#endregion
			
			#region Line #067
			lstr_event.s_type = "Detail";
			#endregion
			
			#region Line #068
			lstr_event.s_desc = "Request Finalised";
			#endregion
			
			#region Line #069
			// Event logging happens after the request update and before the audit entries.
			c__f_set_event_entry.f_set_event_entry(lstr_event);
			#endregion
			
			#region Line #073
			ls_officer = user_id;
			#endregion
			
			#region Line #074
			// Audit key is the request id as text, for example 1234 becomes "1234".
			ls_key = PBSystemFunctions.String(request_id);
			#endregion
			
			#region Line #075
			ls_cat_action = "M";
			#endregion
			
			#region Line #076
			ls_cat_type = "REQUEST";
			#endregion
			
			#region Line #077
			ls_cat_subtype = "DETAIL";
			#endregion
			
			#region Line #079
			ls_cat_detail = "Status";
			#endregion
			
			#region Line #081
			// Code table 31 is queried twice, once with the pre-update status code and once with
			// FINALISED, to turn both into descriptions for the Status entry.
			lstr_code.s_code_no = 31;
			#endregion
			
			#region Line #082
			lstr_code.s_key1 = ls_ct;
			#endregion
			
			#region Line #083
			ls_value = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);
			#endregion
			
			#region Line #084
			ls_old = ls_value;
			#endregion
			
			#region Line #086
			lstr_code.s_code_no = 31;
			#endregion
			
			#region Line #087
			lstr_code.s_key1 = ls_sta;
			#endregion
			
			#region Line #088
			ls_value = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);
			#endregion
			
			#region Line #089
			ls_new = ls_value;
			#endregion
			
			#region Line #091
			// ls_officer is passed by ref, so any change the audit writer makes to it carries into
			// every later entry.
			c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_officer, ls_cat_type, ls_cat_subtype, ls_cat_detail, ls_cat_action, ls_key, ls_old, ls_new);
			#endregion
			
			#region Line #093
			ls_cat_detail = "Escalated";
			#endregion
			
			#region Line #094
			// Old and new escalation indicators are logged as stored, without translation to
			// descriptions.
			ls_old = ls_old_escalate;
			#endregion
			
			#region Line #095
			ls_new = ls_escalate;
			#endregion
			
			#region Line #096
			c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_officer, ls_cat_type, ls_cat_subtype, ls_cat_detail, ls_cat_action, ls_key, ls_old, ls_new);
			#endregion
			
			#region Line #098
			ls_cat_detail = "In-Time";
			#endregion
			
			#region Line #099
			ls_old = ls_old_in_time;
			#endregion
			
			#region Line #100
			ls_new = ls_in_time;
			#endregion
			
			#region Line #101
			c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_officer, ls_cat_type, ls_cat_subtype, ls_cat_detail, ls_cat_action, ls_key, ls_old, ls_new);
			#endregion
			
			#region Line #103
			ls_cat_detail = "Finalised";
			#endregion
			
			#region Line #104
			// The Finalised entry always records a change from "No" to "Yes", whatever the stored
			// indicator was before.
			ls_old = "No";
			#endregion
			
			#region Line #105
			ls_new = "Yes";
			#endregion
			
			#region Line #106
			c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_officer, ls_cat_type, ls_cat_subtype, ls_cat_detail, ls_cat_action, ls_key, ls_old, ls_new);
			#endregion
			
			#region Line #108
			ls_cat_detail = "Outcome Date";
			#endregion
			
			#region Line #109
			// Outcome date and time have no old value recorded, so their entries start from an
			// empty string.
			ls_old = "";
			#endregion
			
			#region Line #110
			ld_date = PBSystemFunctions.Date(ldt_fin_date);
			#endregion
			
			#region Line #111
			// Formats the outcome date as a two-digit day, a three-letter month and a four-digit
			// year.
			ls_value = PBSystemFunctions.String(ld_date, "dd-mmm-yyyy");
			#endregion
			
			#region Line #112
			ls_new = ls_value;
			#endregion
			
			#region Line #113
			c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_officer, ls_cat_type, ls_cat_subtype, ls_cat_detail, ls_cat_action, ls_key, ls_old, ls_new);
			#endregion
			
			#region Line #115
			ls_cat_detail = "Outcome Time";
			#endregion
			
			#region Line #116
			ls_old = "";
			#endregion
			
			#region Line #117
			lt_time = PBSystemFunctions.Time(ldt_fin_time);
			#endregion
			
			#region Line #118
			// Formats the outcome time as hours and minutes with an AM/PM marker.
			ls_value = PBSystemFunctions.String(lt_time, "hh:mm AM/PM");
			#endregion
			
			#region Line #119
			ls_new = ls_value;
			#endregion
			
			#region Line #120
			c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_officer, ls_cat_type, ls_cat_subtype, ls_cat_detail, ls_cat_action, ls_key, ls_old, ls_new);
			#endregion
			
			#region Line #122
			ls_cat_detail = "Time Taken";
			#endregion
			
			#region Line #123
			// The three hour entries always log "0" as the old value; for example, 12 hours taken
			// is logged as "0" to "12".
			ls_old = "0";
			#endregion
			
			#region Line #124
			ls_value = PBSystemFunctions.String(li_taken);
			#endregion
			
			#region Line #125
			ls_new = ls_value;
			#endregion
			
			#region Line #126
			c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_officer, ls_cat_type, ls_cat_subtype, ls_cat_detail, ls_cat_action, ls_key, ls_old, ls_new);
			#endregion
			
			#region Line #128
			ls_cat_detail = "Time Over";
			#endregion
			
			#region Line #129
			ls_old = "0";
			#endregion
			
			#region Line #130
			ls_value = PBSystemFunctions.String(li_over);
			#endregion
			
			#region Line #131
			ls_new = ls_value;
			#endregion
			
			#region Line #132
			c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_officer, ls_cat_type, ls_cat_subtype, ls_cat_detail, ls_cat_action, ls_key, ls_old, ls_new);
			#endregion
			
			#region Line #134
			ls_cat_detail = "Time Under";
			#endregion
			
			#region Line #135
			ls_old = "0";
			#endregion
			
			#region Line #136
			ls_value = PBSystemFunctions.String(li_under);
			#endregion
			
			#region Line #137
			ls_new = ls_value;
			#endregion
			
			#region Line #138
			c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_officer, ls_cat_type, ls_cat_subtype, ls_cat_detail, ls_cat_action, ls_key, ls_old, ls_new);
			#endregion
			
			#region Line #139
			// Returning 0 signals that the request was finalised and all nine audit entries were
			// written.
			return 0;
			#endregion
			
		}
		
		/// <summary>
		/// Same finalisation as the first overload, with assign_code as a string. The officer is
		/// resolved from sr_responsible, a storyboard is saved, and notifications are generated
		/// whose sms and email results are returned through the four ref arguments. On the -1
		/// return those ref arguments are never assigned.
		/// </summary>
		[PBFunction("f_chk_final_act", PBModifier.None, PBFunctionType.PBFunction)]
		public static PBInt f_chk_final_act ( PBLong request_id, PBLong action_id, PBString service_code, PBString request_code, PBString function_code, PBString override_ind, PBString assign_code, PBString user_id, ref PBBoolean sms_sent, ref PBBoolean email_sent, ref PBString sms_msg, ref PBString email_msg )
		{
			#region Local Variables
			PBLong ll_count = PBLong.DefaultValue;
			PBLong ll_cnt = PBLong.DefaultValue;
			PBLong ll_cunt = PBLong.DefaultValue;
			PBInt li_taken = PBInt.DefaultValue;
			PBInt li_over = PBInt.DefaultValue;
			PBInt li_under = PBInt.DefaultValue;
			PBString ls_value = PBString.DefaultValue;
			PBString ls_officer = PBString.DefaultValue;
			PBString ls_finalised = PBString.DefaultValue;
			PBString ls_in_time = PBString.DefaultValue;
			PBString ls_escalate = PBString.DefaultValue;
			PBString ls_old_escalate = PBString.DefaultValue;
			PBString ls_old_in_time = PBString.DefaultValue;
			PBString ls_ct = PBString.DefaultValue;
			PBString ls_func = PBString.DefaultValue;
			PBString ls_key = PBString.DefaultValue;
			PBString ls_cat_action = PBString.DefaultValue;
			PBString ls_cat_type = PBString.DefaultValue;
			PBString ls_cat_subtype = PBString.DefaultValue;
			PBString ls_cat_detail = PBString.DefaultValue;
			PBString ls_old = PBString.DefaultValue;
			PBString ls_new = PBString.DefaultValue;
			PBString ls_sta = PBString.DefaultValue;
			PBString ls_use_func = PBString.DefaultValue;
			PBString ls_rec_code = PBString.DefaultValue;
			PBString ls_use_req = PBString.DefaultValue;
			PBDate ld_date = PBDate.DefaultValue;
			PBTime lt_time = PBTime.DefaultValue;
			PBDateTime ldt_req_time = PBDateTime.DefaultValue;
			PBDateTime ldt_bkd_time = PBDateTime.DefaultValue;
			PBDateTime ldt_fin_date = PBDateTime.DefaultValue;
			PBDateTime ldt_fin_time = PBDateTime.DefaultValue;
			c__u_rs_nvo_req_process luo_req = null;
			c__st_rs_req_final lstr_final = ( (IPBSession)PBSession.GetCurrentSession() ).CreateInstance(typeof(c__st_rs_req_final)) as c__st_rs_req_final;
			c__st_rs_code_ret lstr_code = ( (IPBSession)PBSession.GetCurrentSession() ).CreateInstance(typeof(c__st_rs_code_ret)) as c__st_rs_code_ret;
			c__st_event_ret lstr_event = ( (IPBSession)PBSession.GetCurrentSession() ).CreateInstance(typeof(c__st_event_ret)) as c__st_event_ret;
			// Notification request and result; it is filled before f_rs_gen_notify and replaced by
			// what that call returns.
			c__st_rs_gen_notify_ret lstr_notify = ( (IPBSession)PBSession.GetCurrentSession() ).CreateInstance(typeof(c__st_rs_gen_notify_ret)) as c__st_rs_gen_notify_ret;
			IPBValue[] lv_outputs;
			#endregion
			
			#region Line #002
			luo_req = ( (IPBSession)PBSession.CurrentSession ).CreateInstance(typeof(c__u_rs_nvo_req_process)) as c__u_rs_nvo_req_process;
			#endregion
			
			#region Line #003
			ls_use_req = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("UseRequestDate"), new PBString("N"));
			#endregion
			
			#region Line #005
			if (override_ind == "N")
			{
				#region Line #006
				ls_func = "";
				#endregion
				
			}
			else
			{
				#region Line #008
				ls_func = function_code;
				#endregion
				
			}
			#endregion
			
			#region Line #010
			lv_outputs = new IPBValue[]{ ls_officer };
			// Looks up the responsible code with both sides upper-cased, so "abc" and "ABC" match
			// the same row. The result replaces user_id as the officer for the event, the
			// notification and every audit entry.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]{"select responsible_code     from sr_responsible    where upper (user_id)= upper (",")"},new IPBValue[]{user_id }), new DBOutputVarInfo[]{new DBOutputVarInfo(false) }), new IPBValue[]{user_id }, lv_outputs, new []{PBDataType.Text }, c__traveller.GetCurrentApplication().sqlca);
			ls_officer = (PBString)lv_outputs[0];
			#endregion
			
			#region Line #012
			ll_cnt = 0;
			#endregion
			
			#region Line #013
			ls_value = "N";
			#endregion
			
			#region Line #014
			lv_outputs = new IPBValue[]{ ll_cnt };
			// Same open-assignment count as in the first overload; it runs after the officer
			// lookup, so that lookup happens even when -1 is returned.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]{"select Count (*)    from sr_assigned_to    where request_id = ",
			"    and finalised_ind = "," "},new IPBValue[]{request_id, ls_value }), new DBOutputVarInfo[]{new DBOutputVarInfo(false) }), new IPBValue[]{request_id, ls_value }, lv_outputs, new []{PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			ll_cnt = (PBLong)lv_outputs[0];
			ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			#endregion
			
			#region Line #015
			// Any open assignment ends the call with -1 before the request, storyboard or
			// notifications are touched.
			if (ll_cnt != 0)
			{
				#region Line #016
				if (ls_use_func == "Y")
				{
					#region Line #017
					lv_outputs = new IPBValue[]{ ls_value };
					// Exact function-code lookup of esc5_log for the given string assign code.
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]{"select esc5_log     from sr_actn_reqd_code    where service_code = ",
					"    and request_code = ","    and function_code = ","    and assign_code = "," "},new IPBValue[]{service_code, request_code, function_code, assign_code }), new DBOutputVarInfo[]{new DBOutputVarInfo(false) }), new IPBValue[]{service_code, request_code, function_code, assign_code }, lv_outputs, new []{PBDataType.Text }, c__traveller.GetCurrentApplication().sqlca);
					ls_value = (PBString)lv_outputs[0];
					ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					#endregion
					
				}
				else
				{
					#region Line #020
					ls_key = "";
					#endregion
					
					#region Line #021
					lv_outputs = new IPBValue[]{ ls_value };
					// Blank-function-code variant of the same lookup.
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]{"select esc5_log     from sr_actn_reqd_code    where service_code = ","    and request_code = ",
					"    and (function_code = '' or function_code = ' ' or function_code is null)   and assign_code = "," "},new IPBValue[]{service_code, request_code, assign_code }), new DBOutputVarInfo[]{new DBOutputVarInfo(false) }), new IPBValue[]{service_code, request_code, assign_code }, lv_outputs, new []{PBDataType.Text }, c__traveller.GetCurrentApplication().sqlca);
					ls_value = (PBString)lv_outputs[0];
					ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					#endregion
					
				}
				#endregion
				
				#region Line #023
				return -1;
				#endregion
				
			}
			#endregion
			
			#region Line #026
			lv_outputs = new IPBValue[]{ ldt_req_time, ldt_bkd_time, ls_old_in_time, ls_old_escalate, ls_ct, ls_rec_code };
			// Old status, indicators and times are captured here, ahead of the update, for the
			// same audit comparison as in the first overload.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]{"select request_time,booked_time,in_time_ind,escalated_ind,status_code,received_code     from sr_requests    where request_id = "," "},new IPBValue[]{request_id }), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[]{request_id }, lv_outputs, new []{PBDataType.DateTime,PBDataType.DateTime,PBDataType.Text,PBDataType.Text,PBDataType.Text,PBDataType.Text }, c__traveller.GetCurrentApplication().sqlca);
			ldt_req_time = (PBDateTime)lv_outputs[0];
			ldt_bkd_time = (PBDateTime)lv_outputs[1];
			ls_old_in_time = (PBString)lv_outputs[2];
			ls_old_escalate = (PBString)lv_outputs[3];
			ls_ct = (PBString)lv_outputs[4];
			ls_rec_code = (PBString)lv_outputs[5];
			ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			#endregion
			
			#region Line #027
			// Base result from uf_req_final; it supplies the outcome date and time on every path.
			lstr_final = (c__st_rs_req_final)PBSystemFunctions.PBClone(luo_req.uf_req_final(request_id));
			#endregion
			
			#region Line #028
			ls_finalised = "Y";
			#endregion
			
			#region Line #029
			ls_in_time = lstr_final.s_in_time;
			#endregion
			
			#region Line #030
			ls_escalate = lstr_final.s_escalate;
			#endregion
			
			#region Line #031
			li_taken = (PBInt)lstr_final.s_taken_hrs;
			#endregion
			
			#region Line #032
			li_over = (PBInt)lstr_final.s_over_hrs;
			#endregion
			
			#region Line #033
			li_under = (PBInt)lstr_final.s_under_hrs;
			#endregion
			
			#region Line #034
			ldt_fin_date = lstr_final.s_fin_date;
			#endregion
			
			#region Line #035
			ldt_fin_time = lstr_final.s_fin_time;
			#endregion
			
			#region Line #038
			lv_outputs = new IPBValue[]{ ll_cunt };
			// A non-zero count selects SLA timing below; ls_func is empty when override_ind is
			// "N".
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]{"select count (*)    from sr_req_profile rp,sr_assigned_to a,sr_requests r    where rp.service_code = ",
			"    and rp.request_code = ","    and rp.function_code = ","    and rp.position_no = a.position_no    and rp.skip_time_taken in ('I','R')   and a.request_id = r.request_id    and r.request_id = "," "},new IPBValue[]{service_code, request_code, ls_func, request_id }), new DBOutputVarInfo[]{new DBOutputVarInfo(false) }), new IPBValue[]{service_code, request_code, ls_func, request_id }, lv_outputs, new []{PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			ll_cunt = (PBLong)lv_outputs[0];
			#endregion
			
			#region Line #039
			if (ll_cunt > 0)
			{
				#region Line #040
				lstr_final = (c__st_rs_req_final)PBSystemFunctions.PBClone(luo_req.uf_req_final_sla(request_id));
				#endregion
				
				#region Line #041
				ls_finalised = "Y";
				#endregion
				
				#region Line #042
				ls_in_time = lstr_final.s_in_time;
				#endregion
				
				#region Line #043
				ls_escalate = lstr_final.s_escalate;
				#endregion
				
				#region Line #044
				li_taken = (PBInt)lstr_final.s_taken_hrs;
				#endregion
				
				#region Line #045
				li_over = (PBInt)lstr_final.s_over_hrs;
				#endregion
				
				#region Line #046
				li_under = (PBInt)lstr_final.s_under_hrs;
				#endregion
				
			}
			else
			{
				#region Line #047
				// Request-date timing applies only when no I/R profile rows were counted and the
				// setting is exactly "Y".
				if (ls_use_req == "Y")
				{
					#region Line #048
					lstr_final = (c__st_rs_req_final)PBSystemFunctions.PBClone(luo_req.uf_req_fin_hrs(ldt_req_time, ldt_bkd_time, ldt_fin_time, request_id, service_code, request_code, ls_func));
					#endregion
					
					#region Line #049
					ls_finalised = "Y";
					#endregion
					
					#region Line #050
					ls_in_time = lstr_final.s_in_time;
					#endregion
					
					#region Line #051
					ls_escalate = lstr_final.s_escalate;
					#endregion
					
					#region Line #052
					li_taken = (PBInt)lstr_final.s_taken_hrs;
					#endregion
					
					#region Line #053
					li_over = (PBInt)lstr_final.s_over_hrs;
					#endregion
					
					#region Line #054
					li_under = (PBInt)lstr_final.s_under_hrs;
					#endregion
					
				}
				#endregion
				
			}
			#endregion
			
			#region Line #056
			ls_sta = "FINALISED";
			#endregion
			
			#region Line #058
			lv_outputs = new IPBValue[]{ ls_value };
			// A missing or failed FINALISED lookup makes SQLCode non-zero and triggers the insert.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]{"select status_name     from sr_status_types    where status_code = "," "},new IPBValue[]{ls_sta }), new DBOutputVarInfo[]{new DBOutputVarInfo(false) }), new IPBValue[]{ls_sta }, lv_outputs, new []{PBDataType.Text }, c__traveller.GetCurrentApplication().sqlca);
			ls_value = (PBString)lv_outputs[0];
			ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			#endregion
			
			#region Line #059
			if (ll_count != 0)
			{
				#region Line #060
				luo_req.uf_ins_sr_status_types(ls_sta, new PBString("Finalised"), new PBString("Y"));
				#endregion
				
			}
			#endregion
			
			#region Line #062
			// Statistics removal, update and re-adding keep the same order as in the first
			// overload.
			luo_req.uf_stats_req_rem(request_id);
			#endregion
			
			#region Line #063
			luo_req.uf_upd_sr_requests_3(request_id, ls_sta, ldt_fin_date, ldt_fin_time, ls_escalate, ls_in_time, ls_finalised, li_taken, li_over, li_under);
			#endregion
			
			#region Line #064
			luo_req.uf_stats_req_new(request_id);
			#endregion
			
			#region Line #066
			lstr_event.s_key_id.AssignFrom((PBDecimal)request_id);
			#endregion
			
			#region Line #067
			lstr_event.s_class = "R";
			#endregion
			
			#region Line #068
			lstr_event.s_type = "Detail";
			#endregion
			
			#region Line #069
			lstr_event.s_desc = "Request Finalised";
			#endregion
			
			#region Line #070
			// Unlike the first overload, the event carries the resolved officer code.
			lstr_event.s_officer = ls_officer;
			#endregion
			
			#region Line #071
			c__f_set_event_entry.f_set_event_entry(lstr_event);
			#endregion
			
			#region Line #073
			// Saves the storyboard for the request with the effective function code, after the
			// request is already finalised.
			c__f_rs_storyboard_save.f_rs_storyboard_save(request_id, service_code, request_code, ls_func);
			#endregion
			
			#region Line #081
			lstr_notify.s_req_id = request_id;
			#endregion
			
			#region Line #082
			lstr_notify.s_act_id = action_id;
			#endregion
			
			#region Line #083
			// Fixed values for the notification: no name id (0) and event code "C", with the
			// effective function code and resolved officer.
			lstr_notify.s_name_id = 0;
			#endregion
			
			#region Line #084
			lstr_notify.s_event = "C";
			#endregion
			
			#region Line #085
			lstr_notify.s_service = service_code;
			#endregion
			
			#region Line #086
			lstr_notify.s_request = request_code;
			#endregion
			
			#region Line #087
			lstr_notify.s_function = ls_func;
			#endregion
			
			#region Line #088
			lstr_notify.s_event_officer = ls_officer;
			#endregion
			
			#region Line #090
			// The structure returned by f_rs_gen_notify replaces the request structure, so the
			// fields read next are its outcome.
			lstr_notify = (c__st_rs_gen_notify_ret)PBSystemFunctions.PBClone(c__f_rs_gen_notify.f_rs_gen_notify(lstr_notify));
			#endregion
			
			#region Line #092
			// Copies the sms and email outcomes to the caller's ref arguments before any audit
			// entry is written.
			sms_sent = lstr_notify.s_sms_sent;
			#endregion
			
			#region Line #094
			email_sent = lstr_notify.s_email_sent;
			#endregion
			
			#region Line #096
			sms_msg = lstr_notify.s_sms_msg;
			#endregion
			
			#region Line #098
			email_msg = lstr_notify.s_email_msg;
			#endregion
			
			#region Line #102
			// Audit entries from here on mirror the first overload, but the officer is the
			// resolved responsible code.
			ls_key = PBSystemFunctions.String(request_id);
			#endregion
			
			#region Line #103
			ls_cat_action = "M";
			#endregion
			
			#region Line #104
			ls_cat_type = "REQUEST";
			#endregion
			
			#region Line #105
			ls_cat_subtype = "DETAIL";
			#endregion
			
			#region Line #107
			ls_cat_detail = "Status";
			#endregion
			
			#region Line #109
			// Code table 31 turns the old status code and FINALISED into descriptions for the
			// Status entry.
			lstr_code.s_code_no = 31;
			#endregion
			
			#region Line #110
			lstr_code.s_key1 = ls_ct;
			#endregion
			
			#region Line #111
			ls_value = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);
			#endregion
			
			#region Line #112
			ls_old = ls_value;
			#endregion
			
			#region Line #114
			lstr_code.s_code_no = 31;
			#endregion
			
			#region Line #115
			lstr_code.s_key1 = ls_sta;
			#endregion
			
			#region Line #116
			ls_value = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);
			#endregion
			
			#region Line #117
			ls_new = ls_value;
			#endregion
			
			#region Line #119
			// ls_officer goes by ref, so later entries receive any value the audit writer leaves
			// in it.
			c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_officer, ls_cat_type, ls_cat_subtype, ls_cat_detail, ls_cat_action, ls_key, ls_old, ls_new);
			#endregion
			
			#region Line #121
			ls_cat_detail = "Escalated";
			#endregion
			
			#region Line #122
			ls_old = ls_old_escalate;
			#endregion
			
			#region Line #123
			ls_new = ls_escalate;
			#endregion
			
			#region Line #124
			c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_officer, ls_cat_type, ls_cat_subtype, ls_cat_detail, ls_cat_action, ls_key, ls_old, ls_new);
			#endregion
			
			#region Line #126
			ls_cat_detail = "In-Time";
			#endregion
			
			#region Line #127
			ls_old = ls_old_in_time;
			#endregion
			
			#region Line #128
			ls_new = ls_in_time;
			#endregion
			
			#region Line #129
			c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_officer, ls_cat_type, ls_cat_subtype, ls_cat_detail, ls_cat_action, ls_key, ls_old, ls_new);
			#endregion
			
			#region Line #131
			ls_cat_detail = "Finalised";
			#endregion
			
			#region Line #132
			// Recorded as a fixed "No" to "Yes" change.
			ls_old = "No";
			#endregion
			
			#region Line #133
			ls_new = "Yes";
			#endregion
			
			#region Line #134
			c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_officer, ls_cat_type, ls_cat_subtype, ls_cat_detail, ls_cat_action, ls_key, ls_old, ls_new);
			#endregion
			
			#region Line #136
			ls_cat_detail = "Outcome Date";
			#endregion
			
			#region Line #137
			ls_old = "";
			#endregion
			
			#region Line #138
			ld_date = PBSystemFunctions.Date(ldt_fin_date);
			#endregion
			
			#region Line #139
			// Outcome date formatted as day, three-letter month and four-digit year.
			ls_value = PBSystemFunctions.String(ld_date, "dd-mmm-yyyy");
			#endregion
			
			#region Line #140
			ls_new = ls_value;
			#endregion
			
			#region Line #141
			c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_officer, ls_cat_type, ls_cat_subtype, ls_cat_detail, ls_cat_action, ls_key, ls_old, ls_new);
			#endregion
			
			#region Line #143
			ls_cat_detail = "Outcome Time";
			#endregion
			
			#region Line #144
			ls_old = "";
			#endregion
			
			#region Line #145
			lt_time = PBSystemFunctions.Time(ldt_fin_time);
			#endregion
			
			#region Line #146
			// Outcome time formatted as hours and minutes with AM/PM.
			ls_value = PBSystemFunctions.String(lt_time, "hh:mm AM/PM");
			#endregion
			
			#region Line #147
			ls_new = ls_value;
			#endregion
			
			#region Line #148
			c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_officer, ls_cat_type, ls_cat_subtype, ls_cat_detail, ls_cat_action, ls_key, ls_old, ls_new);
			#endregion
			
			#region Line #150
			ls_cat_detail = "Time Taken";
			#endregion
			
			#region Line #151
			// Hour entries log "0" as the old value, followed by the computed figure as text.
			ls_old = "0";
			#endregion
			
			#region Line #152
			ls_value = PBSystemFunctions.String(li_taken);
			#endregion
			
			#region Line #153
			ls_new = ls_value;
			#endregion
			
			#region Line #154
			c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_officer, ls_cat_type, ls_cat_subtype, ls_cat_detail, ls_cat_action, ls_key, ls_old, ls_new);
			#endregion
			
			#region Line #156
			ls_cat_detail = "Time Over";
			#endregion
			
			#region Line #157
			ls_old = "0";
			#endregion
			
			#region Line #158
			ls_value = PBSystemFunctions.String(li_over);
			#endregion
			
			#region Line #159
			ls_new = ls_value;
			#endregion
			
			#region Line #160
			c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_officer, ls_cat_type, ls_cat_subtype, ls_cat_detail, ls_cat_action, ls_key, ls_old, ls_new);
			#endregion
			
			#region Line #162
			ls_cat_detail = "Time Under";
			#endregion
			
			#region Line #163
			ls_old = "0";
			#endregion
			
			#region Line #164
			ls_value = PBSystemFunctions.String(li_under);
			#endregion
			
			#region Line #165
			ls_new = ls_value;
			#endregion
			
			#region Line #166
			c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_officer, ls_cat_type, ls_cat_subtype, ls_cat_detail, ls_cat_action, ls_key, ls_old, ls_new);
			#endregion
			
			#region Line #167
			// 0 tells the caller the request was finalised, the notifications were attempted and
			// the ref outputs are set.
			return 0;
			#endregion
			
		}
		#endregion
		
	}

