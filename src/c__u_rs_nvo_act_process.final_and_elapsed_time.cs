/*
 * Works out the working time between an activity's dates, counted per weekday (1 is Sunday and 7
 * is Saturday, as DayNumber gives them), and reports it as taken, under and over figures.
 * uf_calc_under_over and uf_time_between_dates run the same steps. They put the window into
 * idt_assign and idt_ocome and narrow it with uf_find_start_date and uf_find_end_date. They call
 * uf_calc_first_day_time, and uf_calc_last_day_time when the window spans more than one date.
 * uf_calc_full_day_time then counts whole days into il_day_cnt, which are weighted by
 * il_dwork_secs into il_day_tot, summed over the seven days and divided by 60. These steps pass
 * all data through instance fields, so the window must be set and the arrays emptied before
 * uf_calc_full_day_time runs.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;

public partial class c__u_rs_nvo_act_process : Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// Fills il_day_cnt with the number of whole working days per weekday inside the window held in
	/// idt_assign and idt_ocome. With no calendar code it uses weekday counts between the dates,
	/// then subtracts holiday rows. With a calendar code it counts the listed calendar dates
	/// instead.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_calc_full_day_time", Sybase.PowerBuilder.PBModifier.DefaultAccess, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual void uf_calc_full_day_time()
	{
		Sybase.PowerBuilder.PBLong ll_row_count = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_cycle = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBInt li_cnt = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBInt li_day_nbr = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBString ls_special_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBDate ld_dt_inp = Sybase.PowerBuilder.PBDate.DefaultValue;
		Sybase.PowerBuilder.PBDate ld_date_from = Sybase.PowerBuilder.PBDate.DefaultValue;
		Sybase.PowerBuilder.PBDate ld_date_to = Sybase.PowerBuilder.PBDate.DefaultValue;
		Sybase.PowerBuilder.PBTime lt_time = Sybase.PowerBuilder.PBTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime ldt_cal_start = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime ldt_cal_end = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime ldt_special_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime ldt_special_from = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime ldt_special_to = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.DB.DBCursor c_cal = null;
		Sybase.PowerBuilder.DB.DBCursor c_special = null;
		Sybase.PowerBuilder.IPBValue[] row_values;
		Sybase.PowerBuilder.IPBValue[] cal_cursor_args;
		Sybase.PowerBuilder.IPBValue[] cal_date_values;
		// An empty istr_cal_code selects the weekday-count path. Only that path also applies the
		// holiday rows further down.
		if (istr_cal_code == new Sybase.PowerBuilder.PBString(""))
		{
			ld_dt_inp = Sybase.PowerBuilder.PBSystemFunctions.Date(idt_assign);
			// The range excludes both end dates. For example, an assign date of Monday the 3rd and
			// an outcome date of Friday the 7th give the range Tuesday the 4th to Thursday the
			// 6th.
			ld_date_from = Sybase.PowerBuilder.PBSystemFunctions.RelativeDate(ld_dt_inp, ((Sybase.PowerBuilder.PBInt)(1)));
			ld_dt_inp = Sybase.PowerBuilder.PBSystemFunctions.Date(idt_ocome);
			ld_date_to = Sybase.PowerBuilder.PBSystemFunctions.RelativeDate(ld_dt_inp, ((Sybase.PowerBuilder.PBInt)(-1)));
			li_day_nbr = ((Sybase.PowerBuilder.PBInt)(0));
			while ((li_day_nbr < ((Sybase.PowerBuilder.PBInt)(7))))
			{
				li_day_nbr += 1;
				// Sunday (1) and Saturday (7) are skipped when their include flag is "N", so their
				// il_day_cnt slot keeps its prior value. Other days are overwritten, not added to.
				if ((li_day_nbr == ((Sybase.PowerBuilder.PBInt)(1)) && istr_inc_sun == new Sybase.PowerBuilder.PBString("N")) || (li_day_nbr == ((Sybase.PowerBuilder.PBInt)(7)) && istr_inc_sat == new Sybase.PowerBuilder.PBString("N")))
				{
				}
				else
				{
					ll_cnt = uf_calc_day_count(li_day_nbr, ld_date_from, ld_date_to);
					il_day_cnt[li_day_nbr] = ll_cnt;
				}
			}
		}
		else
		{
			// The calendar path keeps both end dates, cut to midnight. Any time of day on the end
			// dates is dropped, so the whole end dates fall inside the range.
			ld_dt_inp = Sybase.PowerBuilder.PBSystemFunctions.Date(idt_assign);
			ldt_cal_start = Sybase.PowerBuilder.PBSystemFunctions.DateTime(ld_dt_inp);
			ld_dt_inp = Sybase.PowerBuilder.PBSystemFunctions.Date(idt_ocome);
			ldt_cal_end = Sybase.PowerBuilder.PBSystemFunctions.DateTime(ld_dt_inp);
			ll_cycle = ((Sybase.PowerBuilder.PBLong)(0));
			row_values = new Sybase.PowerBuilder.IPBValue[1];
			row_values[0] = ll_cycle;
			// Counts the calendar rows first. The fetch loop uses this count as its upper bound,
			// and row_values[0] is seeded with 0 to receive it.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
				"select Count (*)    from sr_cal_dates    where cal_code = ",
				"    and cal_date >= ",
				"    and cal_date <= ",
				" "
			}, new Sybase.PowerBuilder.IPBValue[] {
				istr_cal_code,
				ldt_cal_start,
				ldt_cal_end
			}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
			}), new Sybase.PowerBuilder.IPBValue[] {
				istr_cal_code,
				ldt_cal_start,
				ldt_cal_end
			}, row_values, new Sybase.PowerBuilder.PBDataType[] {
				Sybase.PowerBuilder.PBDataType.Long
			}, c__traveller.GetCurrentApplication().sqlca);
			ll_cycle = ((Sybase.PowerBuilder.PBLong)(row_values[0]));
			cal_cursor_args = new Sybase.PowerBuilder.IPBValue[3];
			cal_cursor_args[0] = istr_cal_code;
			cal_cursor_args[1] = ldt_cal_start;
			cal_cursor_args[2] = ldt_cal_end;
			c_cal = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c6", new string[] {
				"   select cal_date    from sr_cal_dates    where cal_code = ",
				"    and cal_date >= ",
				"    and cal_date <= ",
				"    order by cal_date asc "
			}, cal_cursor_args, c__traveller.GetCurrentApplication().sqlca);
			if (c_cal == null)
			{
				c_cal = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c6", new string[] {
					"   select cal_date    from sr_cal_dates    where cal_code = ",
					"    and cal_date >= ",
					"    and cal_date <= ",
					"    order by cal_date asc "
				}, new Sybase.PowerBuilder.IPBValue[] {
					istr_cal_code,
					ldt_cal_start,
					ldt_cal_end
				}, c__traveller.GetCurrentApplication().sqlca);
			}
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_cal);
			ll_cnt = ((Sybase.PowerBuilder.PBLong)(0));
			// ll_cnt only advances for rows that were tallied. Rows on excluded weekends jump
			// straight back to the fetch, and the loop then ends when a fetch sets a non-zero
			// SQLCode.
			while (ll_cnt < ll_cycle)
			{
				cal_date_values = new Sybase.PowerBuilder.IPBValue[1];
				cal_date_values[0] = ldt_cal_start;
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_cal, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				}, Sybase.PowerBuilder.DB.DBFetchDirection.AutoDetect), new Sybase.PowerBuilder.PBDataType[] {
					Sybase.PowerBuilder.PBDataType.DateTime
				}, cal_date_values);
				ldt_cal_start = ((Sybase.PowerBuilder.PBDateTime)(cal_date_values[0]));
				ll_row_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				// Any non-zero SQLCode, whether end of rows or an error, forces ll_cnt up to
				// ll_cycle so the loop exits.
				if (ll_row_count != ((Sybase.PowerBuilder.PBLong)(0)))
				{
					ll_cnt = ll_cycle;
				}
				else
				{
					ld_dt_inp = Sybase.PowerBuilder.PBSystemFunctions.Date(ldt_cal_start);
					lt_time = Sybase.PowerBuilder.PBSystemFunctions.Time(ldt_cal_start);
					li_day_nbr = Sybase.PowerBuilder.PBSystemFunctions.DayNumber(ld_dt_inp);
					// A null day number adds nothing, but it still counts toward ll_cnt.
					if (!Sybase.PowerBuilder.PBSystemFunctions.IsNull(li_day_nbr))
					{
						if ((li_day_nbr == ((Sybase.PowerBuilder.PBInt)(1)) && istr_inc_sun == new Sybase.PowerBuilder.PBString("N")) || (li_day_nbr == ((Sybase.PowerBuilder.PBInt)(7)) && istr_inc_sat == new Sybase.PowerBuilder.PBString("N")))
						{
							continue;
						}
						// These counts are added to what is already in il_day_cnt. The caller must
						// have emptied the array first, or counts from an earlier call would carry
						// over.
						il_day_cnt[li_day_nbr] = (il_day_cnt[li_day_nbr] + ((Sybase.PowerBuilder.PBInt)(1)));
					}
					ll_cnt += 1;
				}
			}
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_cal);
		}
		// Holiday rows are read only on the weekday-count path, over the same range that excludes
		// both end dates. The calendar path relies on its own date list.
		if (istr_cal_code == new Sybase.PowerBuilder.PBString(""))
		{
			ldt_cal_start = Sybase.PowerBuilder.PBSystemFunctions.DateTime(ld_date_from);
			ldt_cal_end = Sybase.PowerBuilder.PBSystemFunctions.DateTime(ld_date_to);
			c_special = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c8", new string[] {
				"   select special_date,date_type,from_time,to_time    from sr_special_dates    where special_date >= ",
				"    and special_date <= ",
				"    and (date_type = 'H' or date_type = 'S')"
			}, new Sybase.PowerBuilder.IPBValue[] {
				ldt_cal_start,
				ldt_cal_end
			}, c__traveller.GetCurrentApplication().sqlca);
			if (c_special == null)
			{
				c_special = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c8", new string[] {
					"   select special_date,date_type,from_time,to_time    from sr_special_dates    where special_date >= ",
					"    and special_date <= ",
					"    and (date_type = 'H' or date_type = 'S')"
				}, new Sybase.PowerBuilder.IPBValue[] {
					ldt_cal_start,
					ldt_cal_end
				}, c__traveller.GetCurrentApplication().sqlca);
			}
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_special);
			ll_row_count = ((Sybase.PowerBuilder.PBLong)(0));
			// Fetching continues while SQLCode is 0. The first non-zero code, whether no more rows
			// or an error, ends the loop without tallying.
			while (ll_row_count == ((Sybase.PowerBuilder.PBLong)(0)))
			{
				row_values = new Sybase.PowerBuilder.IPBValue[4];
				row_values[0] = ldt_special_date;
				row_values[1] = ls_special_type;
				row_values[2] = ldt_special_from;
				row_values[3] = ldt_special_to;
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_special, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				}, Sybase.PowerBuilder.DB.DBFetchDirection.AutoDetect), new Sybase.PowerBuilder.PBDataType[] {
					Sybase.PowerBuilder.PBDataType.DateTime,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.DateTime,
					Sybase.PowerBuilder.PBDataType.DateTime
				}, row_values);
				ldt_special_date = ((Sybase.PowerBuilder.PBDateTime)(row_values[0]));
				ls_special_type = ((Sybase.PowerBuilder.PBString)(row_values[1]));
				ldt_special_from = ((Sybase.PowerBuilder.PBDateTime)(row_values[2]));
				ldt_special_to = ((Sybase.PowerBuilder.PBDateTime)(row_values[3]));
				ll_row_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if (ll_row_count == ((Sybase.PowerBuilder.PBLong)(0)))
				{
					ld_dt_inp = Sybase.PowerBuilder.PBSystemFunctions.Date(ldt_special_date);
					li_day_nbr = Sybase.PowerBuilder.PBSystemFunctions.DayNumber(ld_dt_inp);
					// A row takes one day off its weekday only when its type is excluded: "H" with
					// istr_inc_hol "N", or "S" with istr_inc_shol "N". For example, an "H" row on
					// a Wednesday with holidays excluded lowers il_day_cnt[4] by 1.
					if (!Sybase.PowerBuilder.PBSystemFunctions.IsNull(li_day_nbr) && (ls_special_type == new Sybase.PowerBuilder.PBString("H") && istr_inc_hol == new Sybase.PowerBuilder.PBString("N") || ls_special_type == new Sybase.PowerBuilder.PBString("S") && istr_inc_shol == new Sybase.PowerBuilder.PBString("N")))
					{
						il_day_cnt[li_day_nbr] = (il_day_cnt[li_day_nbr] - ((Sybase.PowerBuilder.PBInt)(1)));
					}
				}
			}
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_special);
		}
	}
	/// <summary>
	/// Builds the final result for activity a_act_id. Taken hours are the uf_calc_time_taken figure
	/// minus the uf_calc_suspend_time figure, and under and over hours come from
	/// uf_calc_under_over. For example, 40 taken and 6 suspended give s_taken_hrs 34.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_calc_final_time", Sybase.PowerBuilder.PBModifier.DefaultAccess, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual c__st_rs_taken uf_calc_final_time(Sybase.PowerBuilder.PBLong a_act_id)
	{
		Sybase.PowerBuilder.PBLong ll_ret = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_under = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_over = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_suspend = Sybase.PowerBuilder.PBLong.DefaultValue;
		c__st_rs_taken st_rs_taken = (c__st_rs_taken)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_rs_taken));
		il_act_id = a_act_id;
		// Each helper's result is cloned into st_rs_taken. Only the needed fields are read before
		// the next call replaces it.
		st_rs_taken = (c__st_rs_taken)Sybase.PowerBuilder.PBSystemFunctions.PBClone(uf_calc_time_taken(il_act_id));
		ll_ret = st_rs_taken.s_taken_hrs;
		st_rs_taken = (c__st_rs_taken)Sybase.PowerBuilder.PBSystemFunctions.PBClone(uf_calc_suspend_time(il_act_id));
		ll_suspend = st_rs_taken.s_taken_hrs;
		ll_ret -= ll_suspend;
		// uf_calc_under_over runs after the other two helpers and rewrites idt_assign and
		// idt_ocome. Code that reads those fields afterwards sees the adjusted window.
		st_rs_taken = (c__st_rs_taken)Sybase.PowerBuilder.PBSystemFunctions.PBClone(uf_calc_under_over());
		ll_under = st_rs_taken.s_under_hrs;
		ll_over = st_rs_taken.s_over_hrs;
		// The struct from uf_calc_under_over is reused. Its s_taken_hrs is replaced by the net
		// taken figure, and its under and over values are written back unchanged.
		st_rs_taken.s_taken_hrs = ll_ret;
		st_rs_taken.s_under_hrs = ll_under;
		st_rs_taken.s_over_hrs = ll_over;
		return st_rs_taken;
	}
	/// <summary>
	/// Measures the working time between the due date and the outcome date and files it as under or
	/// over. s_taken_hrs carries the same amount in both cases.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_calc_under_over", Sybase.PowerBuilder.PBModifier.DefaultAccess, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual c__st_rs_taken uf_calc_under_over()
	{
		Sybase.PowerBuilder.PBLong ll_under = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBUnboundedLongArray l_find = new Sybase.PowerBuilder.PBUnboundedLongArray();
		Sybase.PowerBuilder.PBLong ll_tot30 = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_day_tot = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_khours = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBInt li_d = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBDate ld_date1 = Sybase.PowerBuilder.PBDate.DefaultValue;
		Sybase.PowerBuilder.PBDate ld_date2 = Sybase.PowerBuilder.PBDate.DefaultValue;
		Sybase.PowerBuilder.PBDate ld_du = Sybase.PowerBuilder.PBDate.DefaultValue;
		Sybase.PowerBuilder.PBDate ld_oc = Sybase.PowerBuilder.PBDate.DefaultValue;
		Sybase.PowerBuilder.PBBoolean lb_ltd = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		c__st_rs_taken st_rs_taken = (c__st_rs_taken)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_rs_taken));
		// Assigning an empty array clears il_day_tot and il_day_cnt. Both are built up with
		// additions below and in uf_calc_full_day_time.
		il_day_tot.AssignFrom(l_find);
		il_day_cnt.AssignFrom(l_find);
		// If the outcome is on or before the due date, the window runs from outcome to due and
		// lb_ltd is false, so the time counts as under. Otherwise the window runs from due to
		// outcome and lb_ltd is true, so the time counts as over.
		if (idt_due >= idt_ocome)
		{
			lb_ltd = new Sybase.PowerBuilder.PBBoolean(false);
			idt_assign = idt_ocome;
			idt_ocome = idt_due;
		}
		else
		{
			lb_ltd = new Sybase.PowerBuilder.PBBoolean(true);
			idt_assign = idt_due;
		}
		idt_assign = uf_find_start_date();
		ld_date1 = Sybase.PowerBuilder.PBSystemFunctions.Date(idt_assign);
		idt_ocome = uf_find_end_date();
		ld_date2 = Sybase.PowerBuilder.PBSystemFunctions.Date(idt_ocome);
		uf_calc_first_day_time();
		ld_du = Sybase.PowerBuilder.PBSystemFunctions.Date(idt_assign);
		ld_oc = Sybase.PowerBuilder.PBSystemFunctions.Date(idt_ocome);
		if (ld_du != ld_oc)
		{
			uf_calc_last_day_time();
		}
		// DaysAfter gives the number of dates between the narrowed ends, for example 0 for the
		// same date.
		ll_day_tot = Sybase.PowerBuilder.PBSystemFunctions.DaysAfter(ld_du, ld_oc);
		// Whole days are skipped only when there is no calendar code and the ends are less than
		// one day apart. With a calendar code, the calendar rows are always consulted.
		if (!(istr_cal_code == new Sybase.PowerBuilder.PBString("") && ll_day_tot < ((Sybase.PowerBuilder.PBInt)(1))))
		{
			uf_calc_full_day_time();
			li_d = ((Sybase.PowerBuilder.PBInt)(0));
			while ((li_d < ((Sybase.PowerBuilder.PBInt)(7))))
			{
				li_d += 1;
				ll_khours = il_day_cnt[li_d];
				ll_tot30 = il_dwork_secs[li_d];
				// Each weekday's whole-day count is multiplied by that weekday's il_dwork_secs
				// figure and added to il_day_tot. For example, 2 Mondays at 480 add 960 to
				// il_day_tot[2].
				ll_day_tot = ll_khours * ll_tot30;
				il_day_tot[li_d] = (il_day_tot[li_d] + ll_day_tot);
			}
		}
		ll_khours = ((Sybase.PowerBuilder.PBLong)(0));
		li_d = ((Sybase.PowerBuilder.PBInt)(0));
		// Sums the seven weekday totals. With 960 on Monday and 120 elsewhere, ll_khours is 1080,
		// and dividing by 60 gives 18.
		while ((li_d < ((Sybase.PowerBuilder.PBInt)(7))))
		{
			li_d += 1;
			ll_khours += il_day_tot[li_d];
		}
		// A zero total gives 0 directly.
		if (ll_khours == ((Sybase.PowerBuilder.PBLong)(0)))
		{
			ll_under = ((Sybase.PowerBuilder.PBLong)(0));
		}
		else
		{
			ll_under = ((Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBDouble)(ll_khours) / ((Sybase.PowerBuilder.PBInt)(60))));
		}
		st_rs_taken.s_taken_hrs = ll_under;
		if (lb_ltd == new Sybase.PowerBuilder.PBBoolean(true))
		{
			st_rs_taken.s_over_hrs = ll_under;
			st_rs_taken.s_under_hrs = ((Sybase.PowerBuilder.PBLong)(0));
		}
		else
		{
			st_rs_taken.s_over_hrs = ((Sybase.PowerBuilder.PBLong)(0));
			st_rs_taken.s_under_hrs = ll_under;
		}
		return st_rs_taken;
	}
	/// <summary>
	/// Returns the same summed-and-divided figure as uf_calc_under_over, but for an explicit range,
	/// with no under or over split. It first loads the per-day work figures and the activity
	/// details itself.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_time_between_dates", Sybase.PowerBuilder.PBModifier.DefaultAccess, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBLong uf_time_between_dates(Sybase.PowerBuilder.PBLong a_act_id, Sybase.PowerBuilder.PBDateTime a_from_dt, Sybase.PowerBuilder.PBDateTime a_to_dt)
	{
		Sybase.PowerBuilder.PBLong ll_under = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBUnboundedLongArray l_find = new Sybase.PowerBuilder.PBUnboundedLongArray();
		Sybase.PowerBuilder.PBLong ll_tot30 = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_day_tot = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_khours = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBInt li_d = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBDate ld_date1 = Sybase.PowerBuilder.PBDate.DefaultValue;
		Sybase.PowerBuilder.PBDate ld_date2 = Sybase.PowerBuilder.PBDate.DefaultValue;
		Sybase.PowerBuilder.PBDate ld_du = Sybase.PowerBuilder.PBDate.DefaultValue;
		Sybase.PowerBuilder.PBDate ld_oc = Sybase.PowerBuilder.PBDate.DefaultValue;
		Sybase.PowerBuilder.PBDateTime ldt_frmdte = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime ldt_dte = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		// il_act_id is stored on the instance before the loading calls run.
		il_act_id = a_act_id;
		ldt_frmdte = a_from_dt;
		ldt_dte = a_to_dt;
		// Empties the per-day arrays so totals from an earlier call do not leak into this one.
		il_day_tot.AssignFrom(l_find);
		il_day_cnt.AssignFrom(l_find);
		uf_load_day_work();
		uf_get_act_dets();
		// The passed range goes into idt_assign and idt_ocome after the two loading calls. Those
		// fields therefore hold a_from_dt and a_to_dt when uf_find_start_date runs.
		idt_assign = ldt_frmdte;
		idt_ocome = ldt_dte;
		idt_assign = uf_find_start_date();
		ld_date1 = Sybase.PowerBuilder.PBSystemFunctions.Date(idt_assign);
		idt_ocome = uf_find_end_date();
		ld_date2 = Sybase.PowerBuilder.PBSystemFunctions.Date(idt_ocome);
		uf_calc_first_day_time();
		ld_du = Sybase.PowerBuilder.PBSystemFunctions.Date(idt_assign);
		ld_oc = Sybase.PowerBuilder.PBSystemFunctions.Date(idt_ocome);
		if (ld_du != ld_oc)
		{
			uf_calc_last_day_time();
		}
		ll_day_tot = Sybase.PowerBuilder.PBSystemFunctions.DaysAfter(ld_du, ld_oc);
		// Same rule as in uf_calc_under_over: whole days are skipped only when there is no
		// calendar code and the ends fall on the same date.
		if (!(istr_cal_code == new Sybase.PowerBuilder.PBString("") && ll_day_tot < ((Sybase.PowerBuilder.PBInt)(1))))
		{
			uf_calc_full_day_time();
			li_d = ((Sybase.PowerBuilder.PBInt)(0));
			while ((li_d < ((Sybase.PowerBuilder.PBInt)(7))))
			{
				li_d += 1;
				ll_khours = il_day_cnt[li_d];
				ll_tot30 = il_dwork_secs[li_d];
				ll_day_tot = ll_khours * ll_tot30;
				il_day_tot[li_d] = (il_day_tot[li_d] + ll_day_tot);
			}
		}
		ll_khours = ((Sybase.PowerBuilder.PBLong)(0));
		li_d = ((Sybase.PowerBuilder.PBInt)(0));
		while ((li_d < ((Sybase.PowerBuilder.PBInt)(7))))
		{
			li_d += 1;
			ll_khours += il_day_tot[li_d];
		}
		if (ll_khours == ((Sybase.PowerBuilder.PBLong)(0)))
		{
			ll_under = ((Sybase.PowerBuilder.PBLong)(0));
		}
		else
		{
			ll_under = ((Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBDouble)(ll_khours) / ((Sybase.PowerBuilder.PBInt)(60))));
		}
		// Returns 0 when nothing accumulated, otherwise the weekday total divided by 60.
		return ll_under;
	}
}
