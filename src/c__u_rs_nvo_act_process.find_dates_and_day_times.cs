/*
 * Computes when an activity's working time starts and ends, and how many working seconds fall on
 * its first and last days, taking idt_assign as the raw start and idt_ocome as the raw end. The
 * start search walks forward from idt_assign and the end search walks backward from idt_ocome.
 * With an empty istr_cal_code they step one day at a time, using uf_chk_date_ok and the
 * per-weekday windows it_ftime/it_ttime. Otherwise they check dates against the sr_cal_dates table
 * through the current application's SQLCA, and uf_get_prev_cal_date serves the backward walk. The
 * two day-time methods clip their span to the weekday window and write seconds into il_day_tot at
 * that weekday's slot. Both methods share that array, so a later write to the same weekday
 * replaces an earlier one.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__u_rs_nvo_act_process : PBNonVisualObject
{

	/// <summary>
	/// Returns the first usable moment at or after idt_assign. If calendar mode finds no usable
	/// date, it returns idt_assign's own date and time.
	/// </summary>
	[PBFunctionAttribute("uf_find_start_date",Sybase.PowerBuilder.PBModifier.Public,Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual PBDateTime uf_find_start_date()
	{
		
		// Variables
		// -------------------------------------
		PBLong ll_rc = PBLong.DefaultValue;
		PBInt li_dow  = PBInt.DefaultValue;
		PBString ls_cal_correct = PBString.DefaultValue;
		PBString ls_found = PBString.DefaultValue;
		PBDate ld_act_date = PBDate.DefaultValue;
		PBDate ld_new_date = PBDate.DefaultValue;
		PBDate ld_act_calc = PBDate.DefaultValue;
		PBTime lt_start  = PBTime.DefaultValue;
		PBTime lt_act_calc = PBTime.DefaultValue;
		PBDateTime ldt_obj = PBDateTime.DefaultValue;
		PBDateTime ldt_find = PBDateTime.DefaultValue;
		PBBoolean lb_ok = PBBoolean.DefaultValue;

		// Code
		// -------------------------------------
		ld_act_calc = PBSystemFunctions.Date(idt_assign);
		lt_act_calc = PBSystemFunctions.Time(idt_assign);
		ld_new_date = ld_act_calc;
		lt_start = lt_act_calc;
		// ls_found stays "Y" while searching. Each pass either sets it to "N" with lt_start fixed,
		// or moves ld_new_date forward.
		ls_found = new PBString("Y");
		while((bool)(ls_found == new PBString("Y"))) 
		{
			// An empty calendar code selects the weekday rules. Any other code makes sr_cal_dates
			// the list of valid dates.
			if((bool)(this.istr_cal_code == new PBString(""))) 
			{
				lb_ok = this.uf_chk_date_ok(ld_new_date, this.istr_inc_sat, this.istr_inc_sun, this.istr_inc_hol, this.istr_inc_shol);
				if((bool)(lb_ok == new PBBoolean(true))) 
				{
					li_dow = PBSystemFunctions.DayNumber(ld_new_date);
					if((bool)(ld_act_calc == ld_new_date)) 
					{
						// The window test applies only on the assign date itself. Example with a
						// 08:00–17:00 window: an assign time of 10:00 stays 10:00, 07:30 becomes
						// 08:00, and 18:00 moves the search to the next day.
						if((bool)(lt_act_calc >= (Sybase.PowerBuilder.PBTime)((Sybase.PowerBuilder.PBArray)this.it_ftime)[li_dow] & lt_act_calc <= (Sybase.PowerBuilder.PBTime)((Sybase.PowerBuilder.PBArray)this.it_ttime)[li_dow])) 
						{
							lt_start = lt_act_calc;
							ls_found = new PBString("N");
						}
						else if((bool)(lt_act_calc < (Sybase.PowerBuilder.PBTime)((Sybase.PowerBuilder.PBArray)this.it_ftime)[li_dow])) 
						{
							lt_start = (Sybase.PowerBuilder.PBTime)((Sybase.PowerBuilder.PBArray)this.it_ftime)[li_dow];
							ls_found = new PBString("N");
						}
						else
						{
							ld_new_date = PBSystemFunctions.RelativeDate(ld_new_date, new PBInt(1));
						}
					}
					else
					{
						// Any later accepted day starts at its window opening, because the assign
						// time no longer applies.
						lt_start = (Sybase.PowerBuilder.PBTime)((Sybase.PowerBuilder.PBArray)this.it_ftime)[li_dow];
						ls_found = new PBString("N");
					}
				}
				else
				{
					ld_new_date = PBSystemFunctions.RelativeDate(ld_new_date, new PBInt(1));
				}

			}
			else
			{
				// DateTime of a bare date is midnight, so the table's cal_date must match that
				// value exactly for a row to be found.
				ldt_obj = PBSystemFunctions.DateTime(ld_new_date);
				
				IPBValue[] lv_into = new IPBValue[] {ls_cal_correct};
				Sybase.PowerBuilder.DB.DBStatement lst_select = new Sybase.PowerBuilder.DB.DBStatement(
					new string[] {"select cal_code     from sr_cal_dates    where cal_code = ","    and cal_date = "," "},
					new IPBValue[]{istr_cal_code, ldt_obj}
				);
				lst_select = new Sybase.PowerBuilder.DB.DBStatement(lst_select, 
					new DBOutputVarInfo[] {
						new DBOutputVarInfo(false)
					});
				PBSQL.Select(PBSession.CurrentSession.rtthis, lst_select, 
					new IPBValue[]{istr_cal_code, ldt_obj},
					lv_into,
					new PBDataType[] {PBDataType.String},
					c__traveller.GetCurrentApplication().sqlca
				);
				ls_cal_correct = (PBString)lv_into[0];
				
				ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				// SQLCode 0 means a matching row exists. Not-found (100) and errors both fall to
				// the else branch.
				if((bool)(ll_rc == (PBLong)new PBInt(0))) 
				{
					ls_found = new PBString("N");
					// In calendar mode the assign time on the assign date is kept as is, without
					// clipping to the weekday window.
					if((bool)(ld_act_calc == ld_new_date)) 
					{
						lt_start = lt_act_calc;
					}
					else
					{
						li_dow = PBSystemFunctions.DayNumber(ld_new_date);
						lt_start = (Sybase.PowerBuilder.PBTime)((Sybase.PowerBuilder.PBArray)this.it_ftime)[li_dow];
					}

				}
				else
				{
					// Jumps straight to the next calendar date instead of stepping one day, and
					// the next pass checks that date against the table again.
					ld_act_date = this.uf_get_next_cal_date(this.istr_cal_code, ld_new_date);
					if((bool)(PBSystemFunctions.IsNull(ld_act_date))) 
					{
						ls_found = new PBString("N");
						// With no later calendar date, the search stops and falls back to the
						// unmodified assign date and time.
						ld_new_date = ld_act_calc;
						lt_start = lt_act_calc;
					}
					else
					{
						ld_new_date = ld_act_date;
					}
				}

			}

		}
		ldt_find = PBSystemFunctions.DateTime(ld_new_date, lt_start);
		return ldt_find;
		
	}

	
	/// <summary>
	/// Mirrors uf_find_start_date, walking backward from idt_ocome to the last usable moment at or
	/// before it. Its calendar fallback returns idt_assign's date and time, not idt_ocome's.
	/// </summary>
	[PBFunctionAttribute("uf_find_end_date",Sybase.PowerBuilder.PBModifier.Public,Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual PBDateTime uf_find_end_date()
	{
		
		// Variables
		// -------------------------------------
		PBLong ll_rc = PBLong.DefaultValue;
		PBInt li_dow  = PBInt.DefaultValue;
		PBString ls_cal_correct = PBString.DefaultValue;
		PBString ls_found = PBString.DefaultValue;
		PBDate ld_new_date = PBDate.DefaultValue;
		PBDate ld_act_date = PBDate.DefaultValue;
		PBDate ld_act_calc = PBDate.DefaultValue;
		PBDate ld_come_date = PBDate.DefaultValue;
		PBTime lt_new_time  = PBTime.DefaultValue;
		PBTime lt_preempt_calc = PBTime.DefaultValue;
		PBTime lt_come_calc = PBTime.DefaultValue;
		PBDateTime ldt_obj = PBDateTime.DefaultValue;
		PBDateTime ldt_find = PBDateTime.DefaultValue;
		PBBoolean lb_ok = PBBoolean.DefaultValue;

		// Code
		// -------------------------------------
		ld_act_calc = PBSystemFunctions.Date(idt_assign);
		lt_preempt_calc = PBSystemFunctions.Time(idt_assign);
		ld_come_date = PBSystemFunctions.Date(idt_ocome);
		lt_come_calc = PBSystemFunctions.Time(idt_ocome);
		ld_new_date = ld_come_date;
		lt_new_time = lt_come_calc;
		ls_found = new PBString("Y");
		while((bool)(ls_found == new PBString("Y"))) 
		{
			if((bool)(this.istr_cal_code == new PBString(""))) 
			{
				lb_ok = this.uf_chk_date_ok(ld_new_date, this.istr_inc_sat, this.istr_inc_sun, this.istr_inc_hol, this.istr_inc_shol);
				if((bool)(lb_ok == new PBBoolean(true))) 
				{
					li_dow = PBSystemFunctions.DayNumber(ld_new_date);
					if((bool)(ld_come_date == ld_new_date)) 
					{
						if((bool)(lt_come_calc >= (Sybase.PowerBuilder.PBTime)((Sybase.PowerBuilder.PBArray)this.it_ftime)[li_dow] & lt_come_calc <= (Sybase.PowerBuilder.PBTime)((Sybase.PowerBuilder.PBArray)this.it_ttime)[li_dow])) 
						{
							lt_new_time = lt_come_calc;
							ls_found = new PBString("N");
						}
						else if((bool)(lt_come_calc > (Sybase.PowerBuilder.PBTime)((Sybase.PowerBuilder.PBArray)this.it_ftime)[li_dow])) 
						{
							lt_new_time = (Sybase.PowerBuilder.PBTime)((Sybase.PowerBuilder.PBArray)this.it_ttime)[li_dow];
							ls_found = new PBString("N");
						}
						else
						{
							ld_new_date = PBSystemFunctions.RelativeDate(ld_new_date, new PBInt(-1));
						}
					}
					else
					{
						// Any earlier accepted day ends at its window closing.
						lt_new_time = (Sybase.PowerBuilder.PBTime)((Sybase.PowerBuilder.PBArray)this.it_ttime)[li_dow];
						ls_found = new PBString("N");
					}
				}
				else
				{
					ld_new_date = PBSystemFunctions.RelativeDate(ld_new_date, new PBInt(-1));
				}

			}
			else
			{
				ldt_obj = PBSystemFunctions.DateTime(ld_new_date);
				
				IPBValue[] lv_into = new IPBValue[] {ls_cal_correct};
				Sybase.PowerBuilder.DB.DBStatement lst_select = new Sybase.PowerBuilder.DB.DBStatement(
					new string[] {"select cal_code     from sr_cal_dates    where cal_code = ","    and cal_date = "," "},
					new IPBValue[]{istr_cal_code, ldt_obj}
				);
				lst_select = new Sybase.PowerBuilder.DB.DBStatement(lst_select, 
					new DBOutputVarInfo[] {
						new DBOutputVarInfo(false)
					});
				PBSQL.Select(PBSession.CurrentSession.rtthis, lst_select, 
					new IPBValue[]{istr_cal_code, ldt_obj},
					lv_into,
					new PBDataType[] {PBDataType.String},
					c__traveller.GetCurrentApplication().sqlca
				);
				ls_cal_correct = (PBString)lv_into[0];
				
				ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if((bool)(ll_rc == (PBLong)new PBInt(0))) 
				{
					ls_found = new PBString("N");
					if((bool)(ld_come_date == ld_new_date)) 
					{
						// On the return date itself, calendar mode keeps the come-back time
						// without clipping.
						lt_new_time = lt_come_calc;
					}
					else
					{
						li_dow = PBSystemFunctions.DayNumber(ld_new_date);
						lt_new_time = (Sybase.PowerBuilder.PBTime)((Sybase.PowerBuilder.PBArray)this.it_ttime)[li_dow];
					}

				}
				else
				{
					// uf_get_prev_cal_date gives the nearest calendar date strictly before the
					// current one, or null.
					ld_act_date = this.uf_get_prev_cal_date(this.istr_cal_code, ld_new_date);
					if((bool)(PBSystemFunctions.IsNull(ld_act_date))) 
					{
						ls_found = new PBString("N");
						// This fallback uses the assign date and time (ld_act_calc and
						// lt_preempt_calc), not the come-back values.
						ld_new_date = ld_act_calc;
						lt_new_time = lt_preempt_calc;
					}
					else
					{
						ld_new_date = ld_act_date;
					}
				}

			}

		}
		ldt_find = PBSystemFunctions.DateTime(ld_new_date, lt_new_time);
		return ldt_find;
		
	}

	
	/// <summary>
	/// Returns the latest cal_date for a_code that is strictly earlier than a_date. It returns null
	/// when no such row exists or the fetch fails.
	/// </summary>
	[PBFunctionAttribute("uf_get_prev_cal_date",Sybase.PowerBuilder.PBModifier.Public,Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual PBDate uf_get_prev_cal_date(PBString a_code, PBDate a_date)
	{
		
		// Variables
		// -------------------------------------
		PBLong ll_rc = PBLong.DefaultValue;
		PBString ls_code = PBString.DefaultValue;
		PBDate ld_return = PBDate.DefaultValue;
		PBDate ld_date = PBDate.DefaultValue;
		PBDateTime ldt_obj = PBDateTime.DefaultValue;
		PBDateTime ldt_date = PBDateTime.DefaultValue;
		Sybase.PowerBuilder.DB.DBCursor c1  = null;

		// Code
		// -------------------------------------
		ls_code = a_code;
		ld_date = a_date;
		ldt_obj = PBSystemFunctions.DateTime(ld_date);
		
		// Descending order makes the first fetched row the nearest earlier date, so one Fetch is
		// enough.
		c1 = new Sybase.PowerBuilder.DB.DBCursor(
			"__DBVARPrefix_c1",
			new string[] {"   select cal_date    from sr_cal_dates    where cal_code = ","    and cal_date < ","    order by cal_date desc "},
			new IPBValue[]{ls_code, ld_date},
			c__traveller.GetCurrentApplication().sqlca
		);
		PBSQL.Open(PBSession.CurrentSession.rtthis, c1); 
		IPBValue[] lv_into = new IPBValue[] {ldt_date};
		PBSQL.Fetch(PBSession.CurrentSession.rtthis, c1, 
			new Sybase.PowerBuilder.DB.DBStatement(
				new DBOutputVarInfo[] {
					new DBOutputVarInfo(false)
				}, DBFetchDirection.Next),
			new PBDataType[] {PBDataType.DateTime},
			lv_into
		);
		ldt_date = (PBDateTime)lv_into[0];
		// SQLCode is captured before Close, because Close is itself an SQL statement that updates
		// SQLCA.
		ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		PBSQL.Close(PBSession.CurrentSession.rtthis, c1); 

		if((bool)(ll_rc == (PBLong)new PBInt(0))) 
		{
			ld_return = PBSystemFunctions.Date(ldt_date);
		}
		else
		{
			ld_return.SetNull();
		}

		return ld_return;
		
	}

	
	/// <summary>
	/// Stores in il_day_tot the working seconds on the assign date, from the assign time to either
	/// the come-back time (same day) or that day's window closing.
	/// </summary>
	[PBFunctionAttribute("uf_calc_first_day_time",Sybase.PowerBuilder.PBModifier.Public,Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual void uf_calc_first_day_time()
	{
		
		// Variables
		// -------------------------------------
		PBLong ll_secs = PBLong.DefaultValue;
		PBInt li_day = PBInt.DefaultValue;
		PBDate ld_pre_date = PBDate.DefaultValue;
		PBDate ld_comeback_date = PBDate.DefaultValue;
		PBTime lt_pre = PBTime.DefaultValue;
		PBTime lt_comeback_time = PBTime.DefaultValue;
		PBTime lt_start = PBTime.DefaultValue;
		PBTime lt_end = PBTime.DefaultValue;


		// Code
		// -------------------------------------
		ld_pre_date = PBSystemFunctions.Date(idt_assign);
		lt_pre = PBSystemFunctions.Time(idt_assign);
		ld_comeback_date = PBSystemFunctions.Date(idt_ocome);
		lt_comeback_time = PBSystemFunctions.Time(idt_ocome);

		
		// DayNumber gives 1 for Sunday through 7 for Saturday and indexes it_ftime, it_ttime and
		// il_day_tot. A null idt_assign gives null, and the method then leaves il_day_tot
		// untouched.
		li_day = PBSystemFunctions.DayNumber(ld_pre_date);

		if((bool)(PBSystemFunctions.IsNull(li_day))) 
		{
			return ;
		}

		lt_start = lt_pre;
		// A one-day activity ends at the come-back time. A longer one runs to the end of the first
		// day's window.
		if((bool)(ld_pre_date == ld_comeback_date)) 
		{
			lt_end = lt_comeback_time;
		}
		else
		{
			lt_end = (Sybase.PowerBuilder.PBTime)((Sybase.PowerBuilder.PBArray)this.it_ttime)[li_day];
		}

		// Example with 08:00–17:00: an assign time of 07:30 with a later return gives 08:00–17:00,
		// or 32400 seconds. A same-day return at 10:00 gives 08:00–10:00, or 7200 seconds.
		if((bool)(lt_start < (Sybase.PowerBuilder.PBTime)((Sybase.PowerBuilder.PBArray)this.it_ftime)[li_day])) 
		{
			lt_start = (Sybase.PowerBuilder.PBTime)((Sybase.PowerBuilder.PBArray)this.it_ftime)[li_day];
		}

		if((bool)(lt_end > (Sybase.PowerBuilder.PBTime)((Sybase.PowerBuilder.PBArray)this.it_ttime)[li_day])) 
		{
			lt_end = (Sybase.PowerBuilder.PBTime)((Sybase.PowerBuilder.PBArray)this.it_ttime)[li_day];
		}

		// Like the last-day total, a negative span counts as zero.
		ll_secs = PBSystemFunctions.SecondsAfter(lt_start, lt_end);
		if((bool)(ll_secs < (PBLong)new PBInt(0))) 
		{
			ll_secs = (PBLong)new PBInt(0);
		}
		((PBArray)this.il_day_tot)[li_day] = ll_secs;
		
	}

	
	/// <summary>
	/// Stores in il_day_tot the working seconds on the come-back date, from that day's window
	/// opening to the come-back time.
	/// </summary>
	[PBFunctionAttribute("uf_calc_last_day_time",Sybase.PowerBuilder.PBModifier.Public,Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual void uf_calc_last_day_time()
	{
		
		// Variables
		// -------------------------------------
		PBLong ll_secs  = PBLong.DefaultValue;
		PBInt li_day  = PBInt.DefaultValue;
		PBDate ld_pre_date = PBDate.DefaultValue;
		PBDate ld_comeback_date = PBDate.DefaultValue;
		PBTime lt_pre = PBTime.DefaultValue;
		PBTime lt_comeback_time = PBTime.DefaultValue;
		PBTime lt_start = PBTime.DefaultValue;
		PBTime lt_end = PBTime.DefaultValue;

		// Code
		// -------------------------------------
		ld_pre_date = PBSystemFunctions.Date(idt_assign);
		lt_pre = PBSystemFunctions.Time(idt_assign);
		ld_comeback_date = PBSystemFunctions.Date(idt_ocome);
		lt_comeback_time = PBSystemFunctions.Time(idt_ocome);
		// The slot is the come-back date's weekday. A null idt_ocome leaves il_day_tot untouched.
		li_day = PBSystemFunctions.DayNumber(ld_comeback_date);

		if((bool)(PBSystemFunctions.IsNull(li_day))) 
		{
			return ;
		}

		lt_start = (Sybase.PowerBuilder.PBTime)((Sybase.PowerBuilder.PBArray)this.it_ftime)[li_day];
		lt_end = lt_comeback_time;
		// A same-day activity is fully counted by uf_calc_first_day_time, so nothing is written
		// here.
		if((bool)(ld_pre_date == ld_comeback_date)) 
		{
			return ;
		}

		if((bool)(lt_start < (Sybase.PowerBuilder.PBTime)((Sybase.PowerBuilder.PBArray)this.it_ftime)[li_day])) 
		{
			lt_start = (Sybase.PowerBuilder.PBTime)((Sybase.PowerBuilder.PBArray)this.it_ftime)[li_day];
		}

		// The end is clipped to the closing. Example with 08:00–17:00: a return at 12:30 gives
		// 16200 seconds, 18:00 gives 32400, and 07:00 gives a negative span that becomes 0.
		if((bool)(lt_end > (Sybase.PowerBuilder.PBTime)((Sybase.PowerBuilder.PBArray)this.it_ttime)[li_day])) 
		{
			lt_end = (Sybase.PowerBuilder.PBTime)((Sybase.PowerBuilder.PBArray)this.it_ttime)[li_day];
		}

		ll_secs = PBSystemFunctions.SecondsAfter(lt_start, lt_end);
		if((bool)(ll_secs < (PBLong)new PBInt(0))) 
		{
			ll_secs = (PBLong)new PBInt(0);
		}

		((PBArray)this.il_day_tot)[li_day] = ll_secs;
		
	}

}
