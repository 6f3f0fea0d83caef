/*
 * Works out the time taken on an activity from a working-day calendar, with helpers that count one
 * weekday's dates in a range, read weekend and holiday inclusion flags and find the next calendar
 * date. uf_calc_time_taken drives the work: it stores the activity id, clears the per-weekday
 * arrays il_day_tot and il_day_cnt, then calls helper methods in a fixed order before summing the
 * arrays indexed 1 to 7. Those helpers share state through instance fields such as idt_assign,
 * idt_ocome, istr_final, istr_cal_code and il_dwork_secs, so they rely on that order. The other
 * methods query the database through the application's sqlca transaction.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__u_rs_nvo_act_process: PBNonVisualObject
{
	#region Instance Function uf_calc_time_taken
	/// <summary>
	/// Returns a c__st_rs_taken whose s_taken_hrs is the summed per-weekday total divided by 60 and
	/// rounded up; s_under_hrs and s_over_hrs are always zero here.
	/// </summary>
	[PBFunction("uf_calc_time_taken", PBModifier.Automatic, PBFunctionType.Instance)]
	public virtual c__st_rs_taken uf_calc_time_taken(PBLong a_act_id)
	{
		PBLong ll_calc_secs = PBLong.DefaultValue;
		PBUnboundedLongArray la_day_tot = new PBUnboundedLongArray();
		PBLong ll_day_cnt = PBLong.DefaultValue;
		PBLong ll_day_tot = PBLong.DefaultValue;
		PBLong ll_act_tot = PBLong.DefaultValue;
		PBLong ll_mins = PBLong.DefaultValue;
		PBInt li_cnt = PBInt.DefaultValue;
		PBDate ld_tday = PBDate.DefaultValue;
		PBDate ld_assign = PBDate.DefaultValue;
		PBDate ld_from = PBDate.DefaultValue;
		PBDate ld_to = PBDate.DefaultValue;
		PBDate ld_ocome = PBDate.DefaultValue;
		PBDateTime ldt_now = PBDateTime.DefaultValue;
		
		c__st_rs_taken lst_taken = new c__st_rs_taken();
		
		// The activity id goes into an instance field because the helper methods called below take
		// no arguments and work from instance state.
		il_act_id = a_act_id;
		
		// Both per-weekday arrays are reset from one empty array so that totals and counts from an
		// earlier call do not carry into this one.
		il_day_tot.AssignFrom(la_day_tot);
		il_day_cnt.AssignFrom(la_day_tot);

		
		
		ld_tday = PBSystemFunctions.Today();
		ldt_now = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());

		
		
		
		uf_load_day_work();
		uf_get_act_dets();
		
		
		
		
		idt_assign = uf_find_start_date();
		PBSystemFunctions.Date(idt_assign);
		
		// When istr_final is "N", the span is measured up to the current date and time instead of
		// a stored end date.
		if ( (istr_final == new PBString("N")) ) {
			idt_ocome = ldt_now;
		} else {
			idt_ocome = uf_find_end_date();
			PBSystemFunctions.Date(idt_ocome);
		}
		
		// The first-day part is always added; the last-day part is added only when the span ends
		// on a later date than it starts.
		uf_calc_first_day_time();
		
		ld_from = PBSystemFunctions.Date(idt_assign);
		ld_to = PBSystemFunctions.Date(idt_ocome);
		
		if ( (ld_from != ld_to) ) {
			uf_calc_last_day_time();
		}
		
		ll_day_cnt = PBSystemFunctions.DaysAfter(ld_from, ld_to);
		
		// The full-day step is skipped only when both hold: the calendar code is empty and the
		// span has fewer than one whole day.
		if ( !((istr_cal_code == new PBString("")) & (ll_day_cnt < new PBInt(1))) ) {
			uf_calc_full_day_time();
		
			// For each weekday 1 to 7, the number of full days of that weekday times that
			// weekday's il_dwork_secs value is added to the total already held for that weekday.
			for ( li_cnt = new PBInt(1); (li_cnt <= new PBInt(7)); li_cnt = (PBInt) (li_cnt + new PBInt(1)) ) {
				ll_day_cnt = (PBLong) (il_day_cnt[li_cnt]);
				ll_day_tot = (PBLong) (il_dwork_secs[li_cnt]);
				
				ll_calc_secs = ll_day_cnt * ll_day_tot;
				
				il_day_tot[li_cnt] = (PBLong) ((PBLong) (il_day_tot[li_cnt]) + ll_calc_secs);
			}
		}
		
		
		
		// ll_day_tot is reused here as the grand total across all seven weekdays.
		ll_day_tot = (PBLong) (new PBInt(0));
		
		for ( li_cnt = new PBInt(1); (li_cnt <= new PBInt(7)); li_cnt = (PBInt) (li_cnt + new PBInt(1)) ) {
			ll_day_tot += (PBLong) (il_day_tot[li_cnt]);
		}
		
		if ( (ll_day_tot == new PBInt(0)) ) {
			ll_act_tot = (PBLong) (new PBInt(0));
		} else {
			// This gives the ceiling of total / 60 whether the cast rounds or truncates. For 130,
			// the quotient 2.17 becomes 2, the remainder 10 is positive, and the result is 3. For
			// 150, if 2.5 rounds to 3, the remainder is -30, so it stays 3. For 120, the result is
			// exactly 2.
			ll_act_tot = (PBLong) ((PBDouble) ll_day_tot / new PBInt(60));
			
			ll_mins = ll_day_tot - (ll_act_tot * new PBInt(60));
			
			if ( (ll_mins > new PBInt(0)) ) {
				ll_act_tot++;
			}
		}
		
		
		
		
		
		lst_taken.s_taken_hrs = (PBLong) (ll_act_tot);
		lst_taken.s_under_hrs = (PBLong) (new PBInt(0));
		lst_taken.s_over_hrs = (PBLong) (new PBInt(0));

		return lst_taken;
	}
	#endregion

	#region Instance Function uf_calc_day_count
	/// <summary>
	/// Counts the dates from a_from to a_to whose DayNumber equals a_day_no. DayNumber runs from 1
	/// for Sunday to 7 for Saturday.
	/// </summary>
	[PBFunction("uf_calc_day_count", PBModifier.Automatic, PBFunctionType.Instance)]
	public virtual PBLong uf_calc_day_count(PBInt a_day_no, PBDate a_from, PBDate a_to)
	{
		PBLong ll_what = PBLong.DefaultValue;
		PBLong ll_days = PBLong.DefaultValue;
		PBLong ll_dayno_from = PBLong.DefaultValue;
		PBLong ll_dayno_to = PBLong.DefaultValue;
		PBLong ll_dayno_temp = PBLong.DefaultValue;
		PBLong ll_whole_wks = PBLong.DefaultValue;
		PBLong ll_extra_days = PBLong.DefaultValue;
		PBLong ll_extra_day = PBLong.DefaultValue;
		PBLong ll_dif_to_when = PBLong.DefaultValue;
		PBInt li_day_no = PBInt.DefaultValue;
		PBDate ld_from = PBDate.DefaultValue;
		PBDate ld_to = PBDate.DefaultValue;
		
		li_day_no = a_day_no;
		ld_from = a_from;
		ld_to = a_to;
		
		ll_what = (PBLong) (li_day_no);
		ll_days = PBSystemFunctions.DaysAfter(ld_from, ld_to);
		ll_dayno_from = (PBLong) PBSystemFunctions.DayNumber(ld_from);
		ll_dayno_to = (PBLong) PBSystemFunctions.DayNumber(ld_to);
		
		// ll_dayno_temp is the number of days from a_from to the first date that falls on the
		// target weekday. It is 0 when a_from is already that weekday.
		if ( (ll_what == ll_dayno_from) ) {
			ll_dayno_temp = (PBLong) (new PBInt(0));
		} else {
			// For example, a_from on Friday (6) with target Tuesday (3) gives 7 - 6 + 3 = 4. With
			// Monday (2) and target Wednesday (4), it gives 9, which is cut to 2 below.
			ll_dayno_temp = (PBLong) (new PBInt(7) - (PBInt) ll_dayno_from + ll_what);
		}
		
		if ( (ll_dayno_temp > new PBInt(7)) ) {
			ll_dayno_temp -= (PBLong) (new PBInt(7));
		}
		
		// Both dates fall in same week.
		if ( (ll_days < new PBInt(7)) ) {
			// Within a span under seven days, the target weekday occurs once if its first
			// occurrence falls within ll_days, and otherwise not at all.
			if ( (ll_dayno_temp <= ll_days) ) {
				ll_what = (PBLong) (new PBInt(1));
			} else {
				ll_what = (PBLong) (new PBInt(0));
			}
			
			return ll_what;
		}

		// Calc whole weeks (add one to catch first day).
		ll_whole_wks = (PBLong) (new PBInt(1) + (PBDouble)(ll_days - ll_dayno_temp) / new PBInt(7));
		// This undoes any upward rounding of the division. For days 13 and offset 2, 1 + 11/7 may
		// become 3, and since 14 > 11 it drops to 2, matching the occurrences at day 2 and day 9.
		if ( (((ll_whole_wks - new PBInt(1)) * new PBInt(7)) > (ll_days - ll_dayno_temp)) ) {
			ll_whole_wks -= (PBLong) (new PBInt(1));
		}
		
		ll_extra_day = (PBLong) (new PBInt(0));
		
		// Calculate no of odd days after last whole week.
		ll_extra_days = (ll_days - ll_dayno_temp - ((ll_whole_wks - new PBInt(1)) * new PBInt(7)) - new PBInt(1));
		
		// When days are left after the last whole week, the method finds the weekday ll_extra_days
		// before a_to. For days 12 and offset 2, the week count is 2 and ll_extra_days is 12 - 2 -
		// 7 - 1 = 2.
		if ( (ll_extra_days > new PBInt(0)) ) {
			ll_dif_to_when = (PBLong) (PBSystemFunctions.DayNumber(PBSystemFunctions.RelativeDate(ld_to, (PBInt) (-ll_extra_days))));
			
			// The three branches test whether the target weekday lies in the weekday range from
			// ll_dif_to_when up to ll_dayno_to, inclusive. The first and third branches cover a
			// range that wraps past Saturday back to Sunday; the second covers a range that does
			// not wrap.
			if ( (ll_what >= ll_dif_to_when) & (ll_dif_to_when >= ll_dayno_to) & (ll_what >= ll_dayno_to) ) {
				ll_extra_day = (PBLong) (new PBInt(1));
			} else if ( (ll_what >= ll_dif_to_when) & (ll_dif_to_when <= ll_dayno_to) & (ll_what <= ll_dayno_to) ) {
				ll_extra_day = (PBLong) (new PBInt(1));
			} else if ( (ll_what <= ll_dif_to_when) & (ll_dif_to_when >= ll_dayno_to) & (ll_what <= ll_dayno_to) ) {
				ll_extra_day = (PBLong) (new PBInt(1));
			}
		}
		
		ll_days = (PBLong) (ll_whole_wks + ll_extra_day);

		return ll_days;
	}
	#endregion

	#region Instance Function uf_get_inc_inds
	/// <summary>
	/// Reads the include_sat, include_sun, include_hols and include_shols flags, returned in that
	/// order as s_key1 to s_key4. It tries the manual activity row for the request and position,
	/// then the profile row for the service, request and function, and then the profile row with a
	/// blank function code.
	/// </summary>
	[PBFunction("uf_get_inc_inds", PBModifier.Automatic, PBFunctionType.Instance)]
	public virtual c__st_rs_code_ret uf_get_inc_inds(PBLong a_act_id, PBLong a_req_id, PBInt a_pos_no, PBString a_service, PBString a_request, PBString a_function)
	{
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBLong ll_findex = PBLong.DefaultValue;
		PBLong ll_request_id = PBLong.DefaultValue;
		PBInt li_pos_no = PBInt.DefaultValue;
		PBString ls_service = PBString.DefaultValue;
		PBString ls_request = PBString.DefaultValue;
		PBString ls_function = PBString.DefaultValue;
		PBString ls_key1 = PBString.DefaultValue;
		PBString ls_key2 = PBString.DefaultValue;
		PBString ls_key3 = PBString.DefaultValue;
		PBString ls_key4 = PBString.DefaultValue;
		
		c__st_rs_code_ret lst_ret = new c__st_rs_code_ret();

		ll_request_id = (PBLong) a_req_id;
		li_pos_no = (PBInt) a_pos_no;
		ls_service = (PBString) a_service;
		ls_request = (PBString) a_request;
		ls_function = (PBString) a_function;
		
		PBContext __pbthis = (PBContext)GetContext();
		
		PBRef<PBString>[] ___ls_key1_ls_key2_ls_key3_ls_key4 = new PBRef<PBString>[] { new PBRef<PBString>(ls_key1), new PBRef<PBString>(ls_key2), new PBRef<PBString>(ls_key3), new PBRef<PBString>(ls_key4) };
		c__traveller.GetCurrentApplication().sqlca.PBSQL().Select(__pbthis.rtthis, 
		new DBStatement(new string[] {"select include_sat,include_sun,include_hols,include_shols "
		, "    from sr_req_manual_act "
		, "   where request_id = ", "? ", "    and position_no = ", "? "},new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}), 
		new PBRef<IPBValue>[] { new PBRef<IPBValue>(ll_request_id), new PBRef<IPBValue>(li_pos_no) },
		___ls_key1_ls_key2_ls_key3_ls_key4, 
		new PBDataType[] { PBDataType.PStr, PBDataType.PStr, PBDataType.PStr, PBDataType.PStr });
		ls_key1 = (PBString) ___ls_key1_ls_key2_ls_key3_ls_key4[0].val;
		ls_key2 = (PBString) ___ls_key1_ls_key2_ls_key3_ls_key4[1].val;
		ls_key3 = (PBString) ___ls_key1_ls_key2_ls_key3_ls_key4[2].val;
		ls_key4 = (PBString) ___ls_key1_ls_key2_ls_key3_ls_key4[3].val;
		// Any non-zero SQLCode, whether no row was found or an error occurred, moves on to the
		// next, more general lookup.
		ll_sqlcode = (PBLong) (c__traveller.GetCurrentApplication().sqlca.SQLCode);
		
		if ( (ll_sqlcode != new PBInt(0)) ) {
			PBRef<PBString>[] ___ls_key1_ls_key2_ls_key3_ls_key4_1 = new PBRef<PBString>[] { new PBRef<PBString>(ls_key1), new PBRef<PBString>(ls_key2), new PBRef<PBString>(ls_key3), new PBRef<PBString>(ls_key4) };
			c__traveller.GetCurrentApplication().sqlca.PBSQL().Select(__pbthis.rtthis, 
			new DBStatement(new string[] {"select include_sat,include_sun,include_hols,include_shols "
			, "    from sr_req_profile "
			, "   where service_code = ", "? ", "    and request_code = ", "? ", "    and function_code = ", "? ", "    and position_no = ", "? ", " "},new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}), 
			new PBRef<IPBValue>[] { new PBRef<IPBValue>(ls_service), new PBRef<IPBValue>(ls_request), new PBRef<IPBValue>(ls_function), new PBRef<IPBValue>(li_pos_no) },
			___ls_key1_ls_key2_ls_key3_ls_key4_1, 
			new PBDataType[] { PBDataType.PStr, PBDataType.PStr, PBDataType.PStr, PBDataType.PStr });
			ls_key1 = (PBString) ___ls_key1_ls_key2_ls_key3_ls_key4_1[0].val;
			ls_key2 = (PBString) ___ls_key1_ls_key2_ls_key3_ls_key4_1[1].val;
			ls_key3 = (PBString) ___ls_key1_ls_key2_ls_key3_ls_key4_1[2].val;
			ls_key4 = (PBString) ___ls_key1_ls_key2_ls_key3_ls_key4_1[3].val;
			ll_sqlcode = (PBLong) (c__traveller.GetCurrentApplication().sqlca.SQLCode);
			
			if ( (ll_sqlcode != new PBInt(0)) ) {
				// The last lookup uses an empty function code, so it matches a profile row that
				// applies to no particular function.
				ls_function = (PBString) ("");
				
				PBRef<PBString>[] ___ls_key1_ls_key2_ls_key3_ls_key4_2 = new PBRef<PBString>[] { new PBRef<PBString>(ls_key1), new PBRef<PBString>(ls_key2), new PBRef<PBString>(ls_key3), new PBRef<PBString>(ls_key4) };
				c__traveller.GetCurrentApplication().sqlca.PBSQL().Select(__pbthis.rtthis, 
				new DBStatement(new string[] {"select include_sat,include_sun,include_hols,include_shols "
				, "    from sr_req_profile "
				, "   where service_code = ", "? ", "    and request_code = ", "? ", "    and function_code = ", "? ", "    and position_no = ", "? ", " "},new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}), 
				new PBRef<IPBValue>[] { new PBRef<IPBValue>(ls_service), new PBRef<IPBValue>(ls_request), new PBRef<IPBValue>(ls_function), new PBRef<IPBValue>(li_pos_no) },
				___ls_key1_ls_key2_ls_key3_ls_key4_2, 
				new PBDataType[] { PBDataType.PStr, PBDataType.PStr, PBDataType.PStr, PBDataType.PStr });
				ls_key1 = (PBString) ___ls_key1_ls_key2_ls_key3_ls_key4_2[0].val;
				ls_key2 = (PBString) ___ls_key1_ls_key2_ls_key3_ls_key4_2[1].val;
				ls_key3 = (PBString) ___ls_key1_ls_key2_ls_key3_ls_key4_2[2].val;
				ls_key4 = (PBString) ___ls_key1_ls_key2_ls_key3_ls_key4_2[3].val;
				ll_sqlcode = (PBLong) (c__traveller.GetCurrentApplication().sqlca.SQLCode);
			}
		}
		
		// Sanitise indicators.
		if ( !(ls_key1 == new PBString("Y")) ) {
			// Null values and values left by lookups that all failed also end up as "N", so
			// callers get only "Y" or "N".
			ls_key1 = (PBString) ("N");
		}
		
		if ( !(ls_key2 == new PBString("Y")) ) {
			ls_key2 = (PBString) ("N");
		}
		
		if ( !(ls_key3 == new PBString("Y")) ) {
			ls_key3 = (PBString) ("N");
		}
		
		if ( !(ls_key4 == new PBString("Y")) ) {
			ls_key4 = (PBString) ("N");
		}

		lst_ret.s_key1 = (PBString) (ls_key1);
		lst_ret.s_key2 = (PBString) (ls_key2);
		lst_ret.s_key3 = (PBString) (ls_key3);
		lst_ret.s_key4 = (PBString) (ls_key4);
		
		return lst_ret;
	}
	#endregion

	#region Instance Function uf_get_next_cal_date
	/// <summary>
	/// Returns the earliest date in sr_cal_dates for calendar a_code that falls strictly after
	/// a_date, or a null date when there is none or the fetch fails.
	/// </summary>
	[PBFunction("uf_get_next_cal_date", PBModifier.Automatic, PBFunctionType.Instance)]
	public virtual PBDate uf_get_next_cal_date(PBString a_code, PBDate a_date)
	{
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBString ls_code = PBString.DefaultValue;
		PBDate ld_date = PBDate.DefaultValue;
		PBDate ld_ret = PBDate.DefaultValue;
		PBDateTime ldt_next = PBDateTime.DefaultValue;

		ConnectionCursor lc_1 = null;
		
		ls_code = (PBString) (a_code);
		ld_date = (PBDate) (a_date);
		
		PBContext __pbthis = (PBContext)GetContext();
		PBSystemFunctions.DateTime(ld_date);
		lc_1 = c__traveller.GetCurrentApplication().sqlca.PBSQL().DeclareCursor(__pbthis.rtthis, this,
		 new DBCursor("__DBVARPrefix_c1", 
		new string[] {"  select cal_date "
		, "    from sr_cal_dates "
		, "   where cal_code = ", "? ", "    and cal_date > ", "? ", "    order by cal_date asc "},new PBRef<IPBValue>[] { new PBRef<IPBValue>(ls_code), new PBRef<IPBValue>(ld_date) }));
		// If the first declaration returns no cursor object, the same cursor is declared again
		// before it is opened.
		if(lc_1 == null) { lc_1 = c__traveller.GetCurrentApplication().sqlca.PBSQL().DeclareCursor(__pbthis.rtthis, this,
		 new DBCursor("__DBVARPrefix_c1", 
		new string[] {"  select cal_date "
		, "    from sr_cal_dates "
		, "   where cal_code = ", "? ", "    and cal_date > ", "? ", "    order by cal_date asc "},new PBRef<IPBValue>[] { new PBRef<IPBValue>(ls_code), new PBRef<IPBValue>(ld_date) })); }
		c__traveller.GetCurrentApplication().sqlca.PBSQL().Open(__pbthis.rtthis,(ConnectionCursor)lc_1);
		PBRef<IPBValue>[] ___ldt_next = new PBRef<IPBValue>[] { new PBRef<IPBValue>(ldt_next) };
		// Only the first row is fetched, and because the query sorts ascending, that row is the
		// nearest later date.
		c__traveller.GetCurrentApplication().sqlca.PBSQL().Fetch(__pbthis.rtthis, lc_1, new DBStatement(new DBOutputVarInfo(false)), new PBDataType[] { PBDataType.GetDataType(ref ldt_next) }, 
		___ldt_next);
		ldt_next = (PBDateTime) ___ldt_next[0].val;
		// SQLCode is read before Close, because closing the cursor is itself a SQL statement that
		// replaces SQLCode.
		ll_sqlcode = (PBLong) (c__traveller.GetCurrentApplication().sqlca.SQLCode);
		c__traveller.GetCurrentApplication().sqlca.PBSQL().Close(__pbthis.rtthis, lc_1);
		
		if ( (ll_sqlcode == new PBInt(0)) ) {
			ld_ret = (PBDate) (PBSystemFunctions.Date(ldt_next));
		} else {
			// A null date marks "no next date", so callers must test for null before using the
			// result.
			ld_ret.SetNull();
		}

		return ld_ret;
	}
	#endregion
}
