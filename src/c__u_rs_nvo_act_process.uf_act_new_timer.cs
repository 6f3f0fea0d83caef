/*
 * Builds the timer entries for a new action. It first works out which function code to use, then
 * reads the configured due-date offsets for the service, request, function and assignee from
 * sr_actn_reqd_code. Each resulting date and time is passed to uf_ins_sr_timer_tasks. A plain
 * entry of type "T" at the due date and time comes first, unless the action's format in
 * sr_assigned_to is "W". Up to five escalation entries ("O", "2" to "5") follow, each offset from
 * the due date by the running total of the enabled levels. A "U" entry before the due date comes
 * last, when an under offset is configured.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__u_rs_nvo_act_process : PBNonVisualObject
{
	/// <summary>
	/// Combines the date part of a_due_date with the time-of-day part of a_due_time. The service,
	/// request, function and assigned codes pick the configuration row. The action and request ids
	/// are passed unchanged to every uf_ins_sr_timer_tasks call.
	/// </summary>
	[PBFunction("uf_act_new_timer", PBModifier.PUBLIC, PBFunctionType.FUNCTION)]
	public virtual void uf_act_new_timer(PBLong a_act_id, PBLong a_req_id, PBDateTime a_due_date, PBDateTime a_due_time, PBString a_assigned, PBString a_service, PBString a_request, PBString a_function)
	{
		// Holds SQLCode after a select; only 0 counts as a row found for the configuration
		// lookups.
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBLong ll_act_id = PBLong.DefaultValue;
		PBLong ll_req_id = PBLong.DefaultValue;

		// Offsets read from sr_actn_reqd_code as days plus hours. There is an over pair and an
		// under pair, plus four more escalation levels, each with an indicator where "N" turns the
		// level off.
		PBInt li_if_over_days = PBInt.DefaultValue;
		PBInt li_if_over_hrs = PBInt.DefaultValue;
		PBInt li_if_under_days = PBInt.DefaultValue;
		PBInt li_if_under_hrs = PBInt.DefaultValue;
		PBInt li_esc2_over_days = PBInt.DefaultValue;
		PBInt li_esc2_over_hrs = PBInt.DefaultValue;
		PBInt li_esc3_over_days = PBInt.DefaultValue;
		PBInt li_esc3_over_hrs = PBInt.DefaultValue;
		PBInt li_esc4_over_days = PBInt.DefaultValue;
		PBInt li_esc4_over_hrs = PBInt.DefaultValue;
		PBInt li_esc5_over_days = PBInt.DefaultValue;
		PBInt li_esc5_over_hrs = PBInt.DefaultValue;

		PBInt li_hour = PBInt.DefaultValue;
		PBInt li_minute = PBInt.DefaultValue;
		PBInt li_second = PBInt.DefaultValue;
		PBInt li_row = PBInt.DefaultValue;
		// Running totals for the escalation loop; li_mod_hours and li_minus_hours split an hour
		// total into whole days and remaining hours.
		PBInt li_diff_days = PBInt.DefaultValue;
		PBInt li_diff_hours = PBInt.DefaultValue;
		PBInt li_mod_hours = PBInt.DefaultValue;
		PBInt li_minus_hours = PBInt.DefaultValue;
		// Set to 1 when adding hours runs past 23, which moves that entry's date one day forward.
		PBInt li_wrap_days = PBInt.DefaultValue;

		PBString ls_if_esc_ind = PBString.DefaultValue;
		PBString ls_esc2_ind = PBString.DefaultValue;
		PBString ls_esc3_ind = PBString.DefaultValue;
		PBString ls_esc4_ind = PBString.DefaultValue;
		PBString ls_esc5_ind = PBString.DefaultValue;
		PBString ls_oride_ind = PBString.DefaultValue;
		// Used only to carry the empty function code into the fallback lookup.
		PBString ls_date_format = PBString.DefaultValue;
		PBString ls_assigned = PBString.DefaultValue;
		PBString ls_service = PBString.DefaultValue;
		PBString ls_function = PBString.DefaultValue;
		PBString ls_request = PBString.DefaultValue;
		PBString ls_esc_type = PBString.DefaultValue;
		PBString ls_action_format = PBString.DefaultValue;

		PBDate ld_base_date = PBDate.DefaultValue;
		PBDate ld_new_date = PBDate.DefaultValue;
		PBTime lt_base_time = PBTime.DefaultValue;
		PBTime lt_new_time = PBTime.DefaultValue;
		// The pair handed to uf_ins_sr_timer_tasks for each entry: start of the target day, and
		// target day with its time.
		PBDateTime ldt_base_date_time = PBDateTime.DefaultValue;
		PBDateTime ldt_new_date_time = PBDateTime.DefaultValue;
		PBDateTime ldt_act_date = PBDateTime.DefaultValue;
		PBDateTime ldt_act_time = PBDateTime.DefaultValue;
		// Becomes true only when sr_request_fncts has oride_ind "Y" for this service, request and
		// function.
		PBBoolean lb_oride_ind = PBBoolean.DefaultValue;
		// List of escalation levels, filled below in fixed order with types "O", "2", "3", "4" and
		// "5".
		PBUnboundedArray lstr_esc_type = new PBUnboundedArray(typeof(c__s_actionreq_esc));
		ll_act_id = a_act_id;
		ll_req_id = a_req_id;
		ldt_act_date = a_due_date;
		ldt_act_time = a_due_time;
		ls_assigned = a_assigned;
		ls_service = a_service;
		ls_request = a_request;
		ls_function = a_function;
		// A null, empty or single-space function code means no function, so the override lookup is
		// skipped and the blank function code is used below.
		if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_function) | ls_function == new PBString("") | ls_function == new PBString(" ")))
		{
			lb_oride_ind = new PBBoolean(false);
		}
		else
		{
			ls_oride_ind = new PBString("N");
			IPBValue[] lv_oride = new IPBValue[] {
					ls_oride_ind
					};
			// In each statement here the text fragments outnumber the bound values by one, with
			// each value sitting between two fragments in the order of the parameter list.
			DBStatement stmt1 = new DBStatement(new DBStatement(new string[] {
					"select oride_ind " +
					"    from sr_request_fncts " +
					"   where service_code = ",
					"    and request_code = ",
					"    and function_code = ",
					" "
					}, new IPBValue[] {
					ls_service,
					ls_request,
					ls_function
					}), new DBOutputVarInfo[] {
					new DBOutputVarInfo(false)
					});
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, stmt1, new IPBValue[] {
					ls_service,
					ls_request,
					ls_function
					}, lv_oride, new PBDataType[] {
					PBDataType.PBSTRING
					}, c__traveller.GetCurrentApplication().sqlca);
			// The fetched value is read back from the output slot after the call.
			ls_oride_ind = (PBString)lv_oride[0];
			ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// A null or empty oride_ind counts as "N"; only "Y" turns the override on.
			if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_oride_ind) | ls_oride_ind == new PBString("")))
			{
				ls_oride_ind = new PBString("N");
			}
			if ((bool)(ls_oride_ind == new PBString("Y")))
			{
				lb_oride_ind = new PBBoolean(true);
			}
		}
		// Only an active override keeps the caller's function code for the lookup. Otherwise a
		// blank code is used: a single space when gstr_dbms is "O", an empty string otherwise.
		if ((bool)(lb_oride_ind == new PBBoolean(true)))
		{
			ls_function = a_function;
		}
		else if ((bool)(gstr_dbms == new PBString("O")))
		{
			ls_function = new PBString(" ");
		}
		else
		{
			ls_function = new PBString("");
		}
		// Output slots for the 17 selected columns. This array, the select list and the type array
		// must stay in the same order, because the values are read back by position.
		IPBValue[] lv_codes = new IPBValue[] {
				li_if_over_days,
				li_if_over_hrs,
				li_if_under_days,
				li_if_under_hrs,
				ls_if_esc_ind,
				li_esc2_over_days,
				li_esc2_over_hrs,
				ls_esc2_ind,
				li_esc3_over_days,
				li_esc3_over_hrs,
				ls_esc3_ind,
				li_esc4_over_days,
				li_esc4_over_hrs,
				ls_esc4_ind,
				li_esc5_over_days,
				li_esc5_over_hrs,
				ls_esc5_ind
				};
		// First attempt: exact match on service, request, the function code chosen above, and
		// assignee.
		DBStatement stmt2 = new DBStatement(new DBStatement(new string[] {
				"select if_over_days,if_over_hrs,if_under_days,if_under_hrs,escalation_ind,esc2_over_days," +
				"   esc2_over_hrs,esc2_esc_ind,esc3_over_days,esc3_over_hrs,esc3_esc_ind,esc4_over_days," +
				"   esc4_over_hrs,esc4_esc_ind,esc5_over_days,esc5_over_hrs,esc5_esc_ind " +
				"    from sr_actn_reqd_code " +
				"   where service_code = ",
				"    and request_code = ",
				"    and function_code = ",
				"    and assign_code = ",
				" "
				}, new IPBValue[] {
				ls_service,
				ls_request,
				ls_function,
				ls_assigned
				}), new DBOutputVarInfo[] {
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false)
				});
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, stmt2, new IPBValue[] {
				ls_service,
				ls_request,
				ls_function,
				ls_assigned
				}, lv_codes, new PBDataType[] {
				PBDataType.PBINT,
				PBDataType.PBINT,
				PBDataType.PBINT,
				PBDataType.PBINT,
				PBDataType.PBSTRING,
				PBDataType.PBINT,
				PBDataType.PBINT,
				PBDataType.PBSTRING,
				PBDataType.PBINT,
				PBDataType.PBINT,
				PBDataType.PBSTRING,
				PBDataType.PBINT,
				PBDataType.PBINT,
				PBDataType.PBSTRING,
				PBDataType.PBINT,
				PBDataType.PBINT,
				PBDataType.PBSTRING
				}, c__traveller.GetCurrentApplication().sqlca);
		// Positions 0 to 3 are the over and under day/hour pairs and 4 the first indicator; then
		// days, hours and indicator for levels 2 to 5, in groups of three.
		li_if_over_days = (PBInt)lv_codes[0];
		li_if_over_hrs = (PBInt)lv_codes[1];
		li_if_under_days = (PBInt)lv_codes[2];
		li_if_under_hrs = (PBInt)lv_codes[3];
		ls_if_esc_ind = (PBString)lv_codes[4];
		li_esc2_over_days = (PBInt)lv_codes[5];
		li_esc2_over_hrs = (PBInt)lv_codes[6];
		ls_esc2_ind = (PBString)lv_codes[7];
		li_esc3_over_days = (PBInt)lv_codes[8];
		li_esc3_over_hrs = (PBInt)lv_codes[9];
		ls_esc3_ind = (PBString)lv_codes[10];
		li_esc4_over_days = (PBInt)lv_codes[11];
		li_esc4_over_hrs = (PBInt)lv_codes[12];
		ls_esc4_ind = (PBString)lv_codes[13];
		li_esc5_over_days = (PBInt)lv_codes[14];
		li_esc5_over_hrs = (PBInt)lv_codes[15];
		ls_esc5_ind = (PBString)lv_codes[16];
		ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// Any nonzero SQLCode, whether no row or an error, leads to a second lookup with an empty
		// function code.
		if ((bool)(ll_sqlcode != (PBLong)new PBInt(0)))
		{
			// Always the empty string here, whatever gstr_dbms holds.
			ls_date_format = new PBString("");
			IPBValue[] lv_default_codes = new IPBValue[] {
					li_if_over_days,
					li_if_over_hrs,
					li_if_under_days,
					li_if_under_hrs,
					ls_if_esc_ind,
					li_esc2_over_days,
					li_esc2_over_hrs,
					ls_esc2_ind,
					li_esc3_over_days,
					li_esc3_over_hrs,
					ls_esc3_ind,
					li_esc4_over_days,
					li_esc4_over_hrs,
					ls_esc4_ind,
					li_esc5_over_days,
					li_esc5_over_hrs,
					ls_esc5_ind
					};
			// Same columns and table as the first attempt; only the function code differs.
			DBStatement stmt3 = new DBStatement(new DBStatement(new string[] {
					"select if_over_days,if_over_hrs,if_under_days,if_under_hrs,escalation_ind,esc2_over_days," +
					"   esc2_over_hrs,esc2_esc_ind,esc3_over_days,esc3_over_hrs,esc3_esc_ind,esc4_over_days," +
					"   esc4_over_hrs,esc4_esc_ind,esc5_over_days,esc5_over_hrs,esc5_esc_ind " +
					"    from sr_actn_reqd_code " +
					"   where service_code = ",
					"    and request_code = ",
					"    and function_code = ",
					"    and assign_code = ",
					" "
					}, new IPBValue[] {
					ls_service,
					ls_request,
					ls_date_format,
					ls_assigned
					}), new DBOutputVarInfo[] {
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false)
					});
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, stmt3, new IPBValue[] {
					ls_service,
					ls_request,
					ls_date_format,
					ls_assigned
					}, lv_default_codes, new PBDataType[] {
					PBDataType.PBINT,
					PBDataType.PBINT,
					PBDataType.PBINT,
					PBDataType.PBINT,
					PBDataType.PBSTRING,
					PBDataType.PBINT,
					PBDataType.PBINT,
					PBDataType.PBSTRING,
					PBDataType.PBINT,
					PBDataType.PBINT,
					PBDataType.PBSTRING,
					PBDataType.PBINT,
					PBDataType.PBINT,
					PBDataType.PBSTRING,
					PBDataType.PBINT,
					PBDataType.PBINT,
					PBDataType.PBSTRING
					}, c__traveller.GetCurrentApplication().sqlca);
			// These values replace whatever the first attempt left.
			li_if_over_days = (PBInt)lv_default_codes[0];
			li_if_over_hrs = (PBInt)lv_default_codes[1];
			li_if_under_days = (PBInt)lv_default_codes[2];
			li_if_under_hrs = (PBInt)lv_default_codes[3];
			ls_if_esc_ind = (PBString)lv_default_codes[4];
			li_esc2_over_days = (PBInt)lv_default_codes[5];
			li_esc2_over_hrs = (PBInt)lv_default_codes[6];
			ls_esc2_ind = (PBString)lv_default_codes[7];
			li_esc3_over_days = (PBInt)lv_default_codes[8];
			li_esc3_over_hrs = (PBInt)lv_default_codes[9];
			ls_esc3_ind = (PBString)lv_default_codes[10];
			li_esc4_over_days = (PBInt)lv_default_codes[11];
			li_esc4_over_hrs = (PBInt)lv_default_codes[12];
			ls_esc4_ind = (PBString)lv_default_codes[13];
			li_esc5_over_days = (PBInt)lv_default_codes[14];
			li_esc5_over_hrs = (PBInt)lv_default_codes[15];
			ls_esc5_ind = (PBString)lv_default_codes[16];
			ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// If the fallback also finds nothing, a stop message names the four codes. The method
			// does not return, so scheduling goes on with the values left in the variables.
			if ((bool)(ll_sqlcode != (PBLong)new PBInt(0)))
			{
				Sybase.PowerBuilder.PBSystemFunctions.MessageBox(new PBString("System Setup Problem!"), gstr_t_actn + new PBString(" required missing for ") + ls_service + new PBString("/") + ls_request + new PBString("/") + ls_function + new PBString("/") + ls_assigned + new PBString(" Call your system administrator!"), new PBIconValue(PBIcon.STOPSIGN));
			}
		}
		// The "T" entry uses the due date and due time exactly as passed in.
		ldt_base_date_time = ldt_act_date;
		ldt_new_date_time = ldt_act_time;
		IPBValue[] lv_format = new IPBValue[] {
				ls_action_format
				};
		// The action's format, looked up by action id, decides only whether the "T" entry is made.
		DBStatement stmt4 = new DBStatement(new DBStatement(new string[] {
				"select action_format " +
				"    from sr_assigned_to " +
				"   where action_id = ",
				" "
				}, new IPBValue[] {
				ll_act_id
				}), new DBOutputVarInfo[] {
				new DBOutputVarInfo(false)
				});
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, stmt4, new IPBValue[] {
				ll_act_id
				}, lv_format, new PBDataType[] {
				PBDataType.PBSTRING
				}, c__traveller.GetCurrentApplication().sqlca);
		ls_action_format = (PBString)lv_format[0];
		// Any format other than "W" gets the plain entry at the due date and time.
		if (!(bool)(ls_action_format == new PBString("W")))
		{
			ls_esc_type = new PBString("T");
			// Called before the escalation entries, so the "T" entry is always handed over first
			// when it is made.
			this.uf_ins_sr_timer_tasks(ldt_base_date_time, ldt_new_date_time, ll_req_id, ll_act_id, ls_esc_type);
		}
		// A null offset becomes 0 and a null or empty indicator becomes "N". The loop can then add
		// the values safely, and a level that was never configured is skipped.
		if ((bool)PBSystemFunctions.IsNull((PBAny)li_if_over_days))
		{
			li_if_over_days = new PBInt(0);
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)li_if_over_hrs))
		{
			li_if_over_hrs = new PBInt(0);
		}
		if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_if_esc_ind) | ls_if_esc_ind == new PBString("")))
		{
			ls_if_esc_ind = new PBString("N");
		}
		((c__s_actionreq_esc)((PBArray)lstr_esc_type)[lstr_esc_type.Extend((int)new PBInt(1))]).over_days = li_if_over_days;
		((c__s_actionreq_esc)((PBArray)lstr_esc_type)[lstr_esc_type.Extend((int)new PBInt(1))]).over_hrs = li_if_over_hrs;
		((c__s_actionreq_esc)((PBArray)lstr_esc_type)[lstr_esc_type.Extend((int)new PBInt(1))]).esc_ind = ls_if_esc_ind;
		((c__s_actionreq_esc)((PBArray)lstr_esc_type)[lstr_esc_type.Extend((int)new PBInt(1))]).esc_type = new PBString("O");
		// Level 2 is normalised the same way and stored as the second entry with type "2".
		if ((bool)PBSystemFunctions.IsNull((PBAny)li_esc2_over_days))
		{
			li_esc2_over_days = new PBInt(0);
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)li_esc2_over_hrs))
		{
			li_esc2_over_hrs = new PBInt(0);
		}
		if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_esc2_ind) | ls_esc2_ind == new PBString("")))
		{
			ls_esc2_ind = new PBString("N");
		}
		((c__s_actionreq_esc)((PBArray)lstr_esc_type)[lstr_esc_type.Extend((int)new PBInt(2))]).over_days = li_esc2_over_days;
		((c__s_actionreq_esc)((PBArray)lstr_esc_type)[lstr_esc_type.Extend((int)new PBInt(2))]).over_hrs = li_esc2_over_hrs;
		((c__s_actionreq_esc)((PBArray)lstr_esc_type)[lstr_esc_type.Extend((int)new PBInt(2))]).esc_ind = ls_esc2_ind;
		((c__s_actionreq_esc)((PBArray)lstr_esc_type)[lstr_esc_type.Extend((int)new PBInt(2))]).esc_type = new PBString("2");
		// Level 3, stored third with type "3".
		if ((bool)PBSystemFunctions.IsNull((PBAny)li_esc3_over_days))
		{
			li_esc3_over_days = new PBInt(0);
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)li_esc3_over_hrs))
		{
			li_esc3_over_hrs = new PBInt(0);
		}
		if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_esc3_ind) | ls_esc3_ind == new PBString("")))
		{
			ls_esc3_ind = new PBString("N");
		}
		((c__s_actionreq_esc)((PBArray)lstr_esc_type)[lstr_esc_type.Extend((int)new PBInt(3))]).over_days = li_esc3_over_days;
		((c__s_actionreq_esc)((PBArray)lstr_esc_type)[lstr_esc_type.Extend((int)new PBInt(3))]).over_hrs = li_esc3_over_hrs;
		((c__s_actionreq_esc)((PBArray)lstr_esc_type)[lstr_esc_type.Extend((int)new PBInt(3))]).esc_ind = ls_esc3_ind;
		((c__s_actionreq_esc)((PBArray)lstr_esc_type)[lstr_esc_type.Extend((int)new PBInt(3))]).esc_type = new PBString("3");
		// Level 4, stored fourth with type "4".
		if ((bool)PBSystemFunctions.IsNull((PBAny)li_esc4_over_days))
		{
			li_esc4_over_days = new PBInt(0);
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)li_esc4_over_hrs))
		{
			li_esc4_over_hrs = new PBInt(0);
		}
		if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_esc4_ind) | ls_esc4_ind == new PBString("")))
		{
			ls_esc4_ind = new PBString("N");
		}
		((c__s_actionreq_esc)((PBArray)lstr_esc_type)[lstr_esc_type.Extend((int)new PBInt(4))]).over_days = li_esc4_over_days;
		((c__s_actionreq_esc)((PBArray)lstr_esc_type)[lstr_esc_type.Extend((int)new PBInt(4))]).over_hrs = li_esc4_over_hrs;
		((c__s_actionreq_esc)((PBArray)lstr_esc_type)[lstr_esc_type.Extend((int)new PBInt(4))]).esc_ind = ls_esc4_ind;
		((c__s_actionreq_esc)((PBArray)lstr_esc_type)[lstr_esc_type.Extend((int)new PBInt(4))]).esc_type = new PBString("4");
		// Level 5, stored fifth with type "5".
		if ((bool)PBSystemFunctions.IsNull((PBAny)li_esc5_over_days))
		{
			li_esc5_over_days = new PBInt(0);
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)li_esc5_over_hrs))
		{
			li_esc5_over_hrs = new PBInt(0);
		}
		if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_esc5_ind) | ls_esc5_ind == new PBString("")))
		{
			ls_esc5_ind = new PBString("N");
		}
		((c__s_actionreq_esc)((PBArray)lstr_esc_type)[lstr_esc_type.Extend((int)new PBInt(5))]).over_days = li_esc5_over_days;
		((c__s_actionreq_esc)((PBArray)lstr_esc_type)[lstr_esc_type.Extend((int)new PBInt(5))]).over_hrs = li_esc5_over_hrs;
		((c__s_actionreq_esc)((PBArray)lstr_esc_type)[lstr_esc_type.Extend((int)new PBInt(5))]).esc_ind = ls_esc5_ind;
		((c__s_actionreq_esc)((PBArray)lstr_esc_type)[lstr_esc_type.Extend((int)new PBInt(5))]).esc_type = new PBString("5");
		// Walks the entries in order. li_diff_days and li_diff_hours are never reset, so each
		// enabled level's offset is added to the sum of the earlier enabled levels. Levels marked
		// "N" add nothing and get no entry.
		li_row = new PBInt(1);
		for (; (bool)(li_row <= (PBInt)PBSystemFunctions.UpperBound((PBAny)(PBArray)lstr_esc_type)); li_row += (PBInt)(short)1)
		{
			if (!(bool)(((c__s_actionreq_esc)((PBArray)lstr_esc_type)[(PBLong)li_row]).esc_ind == new PBString("N")))
			{
				li_diff_days += ((c__s_actionreq_esc)((PBArray)lstr_esc_type)[(PBLong)li_row]).over_days;
				li_diff_hours += ((c__s_actionreq_esc)((PBArray)lstr_esc_type)[(PBLong)li_row]).over_hrs;
				// Hours above 24 carry into days. Example: a first level of 1 day 4 hours and a
				// second of 0 days 22 hours give 1 day 26 hours, which becomes 2 days 2 hours.
				// Exactly 24 hours is left for the wrap step below.
				if ((bool)(li_diff_hours > new PBInt(24)))
				{
					// Int rounds down, so this is the number of whole days in the hour total.
					li_mod_hours = PBSystemFunctions.Int((PBDouble)li_diff_hours / (PBDouble)new PBInt(24));
					li_minus_hours = (PBInt)(li_diff_hours - li_mod_hours * new PBInt(24));
					// If the remainder came out negative, the day count is lowered by one and the
					// remainder worked out again.
					if ((bool)(li_minus_hours < new PBInt(0)))
					{
						li_mod_hours--;
						li_minus_hours = (PBInt)(li_diff_hours - li_mod_hours * new PBInt(24));
					}
					li_diff_days += li_mod_hours;
					li_diff_hours = li_minus_hours;
				}
				// Each row starts from the due time, not from the previous row's result, because
				// the totals already include the earlier levels.
				lt_base_time = PBSystemFunctions.Time((PBAny)ldt_act_time);
				// Reset for each row, so a wrap day affects only this row's date and is not added
				// to the running day total.
				li_wrap_days = new PBInt(0);
				if ((bool)(li_diff_hours == new PBInt(0)))
				{
					lt_new_time = lt_base_time;
				}
				else
				{
					li_hour = PBSystemFunctions.Hour(lt_base_time);
					li_minute = PBSystemFunctions.Minute(lt_base_time);
					li_second = PBSystemFunctions.Second(lt_base_time);
					// After the carry, li_diff_hours is at most 24, so one subtraction of 24
					// brings the hour back into range. Example: 20:15:00 plus 6 hours gives 26, so
					// the time becomes 02:15:00 on the next day.
					li_hour += li_diff_hours;
					if ((bool)(li_hour > new PBInt(23)))
					{
						li_wrap_days = new PBInt(1);
						li_hour = (PBInt)(li_hour - new PBInt(24));
					}
					lt_new_time = PBSystemFunctions.Time(li_hour, li_minute, li_second);
				}
				// The due date is moved by the accumulated days plus any wrap day; a total shift
				// of zero keeps the date unchanged.
				ld_base_date = PBSystemFunctions.Date((PBAny)ldt_act_date);
				if ((bool)((PBInt)(li_diff_days + li_wrap_days) == new PBInt(0)))
				{
					ld_new_date = ld_base_date;
				}
				else
				{
					ld_new_date = PBSystemFunctions.RelativeDate(ld_base_date, (PBInt)(li_diff_days + li_wrap_days));
				}
				// DateTime of a date alone gives that date at 00:00:00; the second value adds the
				// computed time.
				ldt_base_date_time = PBSystemFunctions.DateTime((PBAny)ld_new_date);
				ldt_new_date_time = PBSystemFunctions.DateTime(ld_new_date, lt_new_time);
				// The row's type ("O" or "2" to "5") goes with the entry so the levels can be told
				// apart.
				ls_esc_type = ((c__s_actionreq_esc)((PBArray)lstr_esc_type)[(PBLong)li_row]).esc_type;
				this.uf_ins_sr_timer_tasks(ldt_base_date_time, ldt_new_date_time, ll_req_id, ll_act_id, ls_esc_type);
			}
		}
		// With no under days and no under hours (each null or 0), no "U" entry is made and the
		// method ends here.
		if ((bool)((PBSystemFunctions.IsNull((PBAny)li_if_under_days) | li_if_under_days == new PBInt(0)) & (PBSystemFunctions.IsNull((PBAny)li_if_under_hrs) | li_if_under_hrs == new PBInt(0))))
		{
			return;
		}
		ld_base_date = PBSystemFunctions.Date((PBAny)ldt_act_date);
		// Under days move the due date backwards; null or 0 keeps it.
		if ((bool)(PBSystemFunctions.IsNull((PBAny)li_if_under_days) | li_if_under_days == new PBInt(0)))
		{
			ld_new_date = ld_base_date;
		}
		else
		{
			ld_new_date = PBSystemFunctions.RelativeDate(ld_base_date, -li_if_under_days);
		}
		lt_base_time = PBSystemFunctions.Time((PBAny)ldt_act_time);
		if ((bool)(PBSystemFunctions.IsNull((PBAny)li_if_under_hrs) | li_if_under_hrs == new PBInt(0)))
		{
			lt_new_time = lt_base_time;
		}
		else
		{
			li_hour = PBSystemFunctions.Hour(lt_base_time);
			li_minute = PBSystemFunctions.Minute(lt_base_time);
			li_second = PBSystemFunctions.Second(lt_base_time);
			// Under hours are taken from the due time's hour, and a negative result borrows 24
			// hours and one day. Example: 03:30:00 with 5 under hours gives -2, so the time
			// becomes 22:30:00 on the day before. Only one day is borrowed.
			li_hour = (PBInt)(li_hour - li_if_under_hrs);
			if ((bool)(li_hour < new PBInt(0)))
			{
				li_hour = (PBInt)(li_hour + new PBInt(24));
				ld_new_date = PBSystemFunctions.RelativeDate(ld_new_date, new PBInt(-1));
			}
			// The time is rebuilt from an "h:m:s" string of the three parts.
			lt_new_time = PBSystemFunctions.Time(PBSystemFunctions.String((PBAny)li_hour) + new PBString(":") + PBSystemFunctions.String((PBAny)li_minute) + new PBString(":") + PBSystemFunctions.String((PBAny)li_second));
		}
		ldt_base_date_time = PBSystemFunctions.DateTime((PBAny)ld_new_date);
		ldt_new_date_time = PBSystemFunctions.DateTime(ld_new_date, lt_new_time);
		// The before-due entry gets type "U" and the same start-of-day and date-with-time pair as
		// the escalation entries.
		ls_esc_type = new PBString("U");
		this.uf_ins_sr_timer_tasks(ldt_base_date_time, ldt_new_date_time, ll_req_id, ll_act_id, ls_esc_type);
	}
}
