/*
 * Adds one action to the per-officer daily summary tallies. It reads the action's assignment row
 * from sr_assigned_to and turns its Y/N indicators into 0/1 increments. It then reads the matching
 * sr_sum_officer row, keyed by the assignment's office, date and reason plus the caller's service,
 * request and function codes and a fixed type "A". A missing summary row is first inserted through
 * uf_ins_sr_sum_officer and counted from zero. The summed totals are then written back with
 * uf_upd_sr_sum_officer. Both statements use the application's shared SQLCA transaction, and
 * nothing here commits.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System;


public partial class c__u_rs_nvo_act_process : PBNonVisualObject 
{
	/// <summary>
	/// a_count equal to "Y" adds one to COUNT_NO, and any other value adds one to REFER_NO instead.
	/// CALL_NO grows by one on every call that reaches the update.
	/// </summary>
	[PBFunction("uf_stats_act_nact", PBModifier.Public, PBFunctionType.None)]
	public virtual void uf_stats_act_nact(PBLong a_act_id, PBString a_service, PBString a_request, PBString a_function, PBString a_count)
	{
		PBLong ll_cnt = new PBLong();
		PBLong ll_act_id = new PBLong();
		PBLong ll_request_id = new PBLong();
		PBLong ll_count = new PBLong();
		PBLong ll_number = new PBLong();
		PBLong ll_open = new PBLong();
		PBLong ll_closed = new PBLong();
		PBLong ll_escalated = new PBLong();
		PBLong ll_late = new PBLong();
		PBLong ll_call = new PBLong();
		PBLong ll_refer = new PBLong();
		PBLong ll_count_act = new PBLong();
		PBLong ll_open_act = new PBLong();
		PBLong ll_closed_act = new PBLong();
		PBLong ll_escalated_act = new PBLong();
		PBLong ll_late_act = new PBLong();
		PBLong ll_call_num = new PBLong();
		PBLong ll_refer_num = new PBLong();
		PBLong ll_last_date = new PBLong();
		PBString ls_service = new PBString();
		PBString ls_request = new PBString();
		PBString ls_function = new PBString();
		PBString ls_priority = new PBString();
		PBString ls_count = new PBString();
		PBString ls_in_time = new PBString();
		PBString ls_office = new PBString();
		PBString ls_assigned_date = new PBString();
		PBString ls_finalised = new PBString();
		PBString ls_escalated = new PBString();
		PBString ls_outcome = new PBString();
		PBDateTime ldt_date = new PBDateTime();
		
		
		
		
		ll_act_id = a_act_id;
		ls_service = a_service;
		ls_request = a_request;
		ls_function = a_function;
		
		// A null function code becomes a single space because an SQL equality test against null
		// never matches, so the summary lookup could never find the row. The same value goes to
		// the insert, so a new row's key is found on the next call.
		if ((bool) PBSystemFunctions.IsNull(ls_function))
		{
			ls_function = new PBString(" ");
		}
		
		ls_count = a_count;
		// Results are read back from these array slots by position, so their order must match both
		// the select list and the type array passed to Select.
		Sybase.PowerBuilder.IPBValue[] __dt__selblob1 = {ll_request_id,ls_office,ldt_date,ls_assigned_date,ls_finalised,ls_in_time,ls_escalated,ls_outcome};
		IntPtr __dt__appid1 = PBSession.CurrentSession.rtthis;
		Sybase.PowerBuilder.DB.DBStatement __dt__ssa1 = new Sybase.PowerBuilder.DB.DBStatement(new String[] {"select request_id,responsible_code,assign_date,reason_assigned, " +
		"  finalised_ind,in_time_ind,escalated_ind,outcome_code " +
		"    from sr_assigned_to " +
		"   where action_id = ", " "}, new Sybase.PowerBuilder.IPBValue[] {ll_act_id});
		Sybase.PowerBuilder.DB.DBStatement __dt__obds1 = new Sybase.PowerBuilder.DB.DBStatement(__dt__ssa1, new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)});
		Sybase.PowerBuilder.IPBValue[] __dt__bla1 = {ll_act_id};
		Sybase.PowerBuilder.DB.PBSQL.Select(__dt__appid1, __dt__obds1, __dt__bla1, __dt__selblob1, new Sybase.PowerBuilder.PBDataType[] {PBDataType.PBLONG,PBDataType.PBSTRING,PBDataType.PBDATETIME,PBDataType.PBSTRING,PBDataType.PBSTRING,PBDataType.PBSTRING,PBDataType.PBSTRING,PBDataType.PBSTRING}, c__traveller.GetCurrentApplication().sqlca);
		ll_request_id = (PBLong)__dt__selblob1[0];
		ls_office = (PBString)__dt__selblob1[1];
		ldt_date = (PBDateTime)__dt__selblob1[2];
		ls_assigned_date = (PBString)__dt__selblob1[3];
		ls_finalised = (PBString)__dt__selblob1[4];
		ls_in_time = (PBString)__dt__selblob1[5];
		ls_escalated = (PBString)__dt__selblob1[6];
		ls_outcome = (PBString)__dt__selblob1[7];
		
		// Every processed action counts as one call, whatever its indicators say.
		ll_number = new PBInt(1);
		
		// Exactly one of ll_count and ll_cnt becomes 1. "Y" counts toward COUNT_NO, and any other
		// value, including a space, counts toward REFER_NO.
		if ((bool) (ls_count == new PBString("Y")))
		{
			ll_count = new PBInt(1);
			ll_cnt = new PBInt(0);
		}
		else
		{
			ll_cnt = new PBInt(1);
			ll_count = new PBInt(0);
		}
		
		// Open and closed are exclusive increments, so anything but "Y" in finalised_ind counts as
		// open.
		if ((bool) (ls_finalised == new PBString("Y")))
		{
			ll_closed = new PBInt(1);
			ll_open = new PBInt(0);
		}
		else
		{
			ll_open = new PBInt(1);
			ll_closed = new PBInt(0);
		}
		
		// Late is the inverse of in_time_ind, so only "Y" avoids a late increment.
		if ((bool) (ls_in_time == new PBString("Y")))
		{
			ll_late = new PBInt(0);
		}
		else
		{
			ll_late = new PBInt(1);
		}
		
		// Only "Y" in escalated_ind adds to the escalated tally.
		if ((bool) (ls_escalated == new PBString("Y")))
		{
			ll_escalated = new PBInt(1);
		}
		else
		{
			ll_escalated = new PBInt(0);
		}
		
		// Fixed officer_type for the summary key, used identically in the lookup, the insert and
		// the update.
		ls_priority = new PBString("A");
		Sybase.PowerBuilder.IPBValue[] __dt__seldlob2 = {ll_call,ll_refer,ll_count_act,ll_open_act,ll_closed_act,ll_late_act,ll_escalated_act};
		IntPtr __dt__appid2 = PBSession.CurrentSession.rtthis;
		// The key takes the office from responsible_code, the date from assign_date and
		// action_code from reason_assigned, with service, request and function from the caller.
		// The seven output slots map to CALL_NO through ESCALATED_NO in this order.
		Sybase.PowerBuilder.DB.DBStatement __dt__ssa2 = new Sybase.PowerBuilder.DB.DBStatement(new String[] {"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO " +
		"    from sr_sum_officer " +
		"   WHERE (officer_code = ", ")" +
		"AND    (officer_type = ", ")" +
		"AND    (sum_date = ", ")" +
		"AND    (service_code = ", ")" +
		"AND    (request_code = ", ")" +
		"AND    (function_code = ", ")" +
		"AND    (action_code = ", ")"}, new Sybase.PowerBuilder.IPBValue[] {ls_office,ls_priority,ldt_date,ls_service,ls_request,ls_function,ls_assigned_date});
		Sybase.PowerBuilder.DB.DBStatement __dt__obds2 = new Sybase.PowerBuilder.DB.DBStatement(__dt__ssa2, new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)});
		Sybase.PowerBuilder.IPBValue[] __dt__bla2 = {ls_office,ls_priority,ldt_date,ls_service,ls_request,ls_function,ls_assigned_date};
		Sybase.PowerBuilder.DB.PBSQL.Select(__dt__appid2, __dt__obds2, __dt__bla2, __dt__seldlob2, new Sybase.PowerBuilder.PBDataType[] {PBDataType.PBLONG,PBDataType.PBLONG,PBDataType.PBLONG,PBDataType.PBLONG,PBDataType.PBLONG,PBDataType.PBLONG,PBDataType.PBLONG}, c__traveller.GetCurrentApplication().sqlca);
		ll_call = (PBLong)__dt__seldlob2[0];
		ll_refer = (PBLong)__dt__seldlob2[1];
		ll_count_act = (PBLong)__dt__seldlob2[2];
		ll_open_act = (PBLong)__dt__seldlob2[3];
		ll_closed_act = (PBLong)__dt__seldlob2[4];
		ll_late_act = (PBLong)__dt__seldlob2[5];
		ll_escalated_act = (PBLong)__dt__seldlob2[6];
		
		// SQLCode is read right after the summary-row select, before any other statement runs, so
		// it still describes that select; a failed read leaves the stored tallies untouched, and
		// only 100 (no row) sends the method down the insert path.
		ll_last_date = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if ((bool) (ll_last_date != new PBInt(0)) && (bool) (ll_last_date != new PBInt(100)))
		{
			return;
		}
		// SQLCode 100 means no summary row exists yet, so one is inserted and the tallies restart
		// from zero instead of keeping whatever the unmatched select left in them.
		if ((bool) (ll_last_date != new PBInt(0)))
		{
			uf_ins_sr_sum_officer(ls_office, ls_priority, ldt_date, ls_service, ls_request, ls_function, ls_assigned_date);
			ll_call = new PBInt(0);
			ll_refer = new PBInt(0);
			ll_count_act = new PBInt(0);
			ll_open_act = new PBInt(0);
			ll_closed_act = new PBInt(0);
			ll_late_act = new PBInt(0);
			ll_escalated_act = new PBInt(0);
		}
		
		// Example: a stored row of 4,1,3,2,2,1,0 with a_count "Y", finalised "N", in_time "N" and
		// escalated "Y" gives call 5, refer 1, count 4, open 3, closed 2, late 2, escalated 1.
		ll_call_num = ll_call + ll_number;
		ll_refer_num = ll_refer + ll_cnt;
		ll_count_act = ll_count_act + ll_count;
		ll_open = ll_open_act + ll_open;
		ll_closed = ll_closed_act + ll_closed;
		ll_late = ll_late_act + ll_late;
		ll_escalated = ll_escalated_act + ll_escalated;
		
		// Writes the seven totals back under the same key used for the select. At this point
		// ll_open, ll_closed, ll_late and ll_escalated hold running totals, no longer the 0/1
		// flags.
		uf_upd_sr_sum_officer(ls_office, ls_priority, ldt_date, ls_service, ls_request, ls_function, ls_assigned_date, ll_call_num, ll_refer_num, ll_count_act, ll_open, ll_closed, ll_late, ll_escalated);
	}
}
