/*
 * Computes an action's adjusted start and end date-times and the working time it spent suspended,
 * keeping intermediate state in instance fields. Both date methods store the action id, clear the
 * per-day totals, load day work and action details, then pass the caller's date-time through
 * idt_assign or idt_ocome into the matching find method. The suspension method reads its window
 * from those same two fields, so they must be set first. It fetches suspension periods from the
 * database and keeps those overlapping the window, clipped to it. It then runs each kept period
 * through the same find and day-time helpers, sums the per-period results, and leaves idt_assign
 * and idt_ocome holding the last period's values.
 */
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.Interop;

public partial class c__u_rs_nvo_act_process : PBNonVisualObject
{
	/// <summary>
	/// Returns the adjusted start date-time for a_act_id; the result is also kept in idt_assign,
	/// which uf_calc_suspend_time later reads as its window start.
	/// </summary>
	[PBFunctionAttribute("uf_get_start_date", PBModifier.None, (PBFunctionType)4)]
	public virtual PBDateTime uf_get_start_date(PBLong a_act_id, PBDateTime a_datetime)
	{
		// Assigning this empty array clears il_day_tot and il_day_cnt, so per-day values from an
		// earlier call do not carry over.
		PBUnboundedLongArray lla_empty = new PBUnboundedLongArray();
		PBDateTime ldt_start = PBDateTime.DefaultValue;
		this.il_act_id = a_act_id;
		ldt_start = a_datetime;
		((PBArray)this.il_day_tot).AssignFrom((PBArray)lla_empty);
		((PBArray)this.il_day_cnt).AssignFrom((PBArray)lla_empty);
		this.uf_load_day_work();
		this.uf_get_act_dets();
		// Seeds idt_assign with the caller's date-time before uf_find_start_date, which takes no
		// argument, replaces it with its result.
		this.idt_assign = ldt_start;
		this.idt_assign = this.uf_find_start_date();
		return this.idt_assign;
	}

	/// <summary>
	/// Mirrors uf_get_start_date for the end side; the result stays in idt_ocome, the window end
	/// used by uf_calc_suspend_time.
	/// </summary>
	[PBFunctionAttribute("uf_get_end_date", PBModifier.None, (PBFunctionType)4)]
	public virtual PBDateTime uf_get_end_date(PBLong a_act_id, PBDateTime a_datetime)
	{
		PBUnboundedLongArray lla_empty = new PBUnboundedLongArray();
		PBDateTime ldt_end = PBDateTime.DefaultValue;
		this.il_act_id = a_act_id;
		ldt_end = a_datetime;
		((PBArray)this.il_day_tot).AssignFrom((PBArray)lla_empty);
		((PBArray)this.il_day_cnt).AssignFrom((PBArray)lla_empty);
		this.uf_load_day_work();
		this.uf_get_act_dets();
		this.idt_ocome = ldt_end;
		this.idt_ocome = this.uf_find_end_date();
		return this.idt_ocome;
	}

	/// <summary>
	/// Sums working time spent suspended within the idt_assign to idt_ocome window and returns it
	/// in s_taken_hrs; with no overlapping suspension rows the result is zero.
	/// </summary>
	[PBFunctionAttribute("uf_calc_suspend_time", PBModifier.None, (PBFunctionType)4)]
	public virtual c__st_rs_taken uf_calc_suspend_time(PBLong a_act_id)
	{
		PBLong ll_days = PBLong.DefaultValue;
		PBUnboundedLongArray lla_empty = new PBUnboundedLongArray();
		PBLong ll_day_value = PBLong.DefaultValue;
		PBLong ll_work_secs = PBLong.DefaultValue;
		PBLong ll_period_time = PBLong.DefaultValue;
		PBLong ll_total_taken = PBLong.DefaultValue;
		PBLong ll_index = PBLong.DefaultValue;
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBLong ll_upper = PBLong.DefaultValue;
		PBInt li_day = PBInt.DefaultValue;
		PBDate ld_start = PBDate.DefaultValue;
		PBDate ld_end = PBDate.DefaultValue;
		PBDate ld_from = PBDate.DefaultValue;
		PBDate ld_to = PBDate.DefaultValue;
		PBDate ld_suspend = PBDate.DefaultValue;
		PBDate ld_activate = PBDate.DefaultValue;
		PBDateTime ldt_start = PBDateTime.DefaultValue;
		PBDateTime ldt_end = PBDateTime.DefaultValue;
		PBUnboundedDateTimeArray ldta_suspend = new PBUnboundedDateTimeArray();
		PBUnboundedDateTimeArray ldta_activate = new PBUnboundedDateTimeArray();
		PBDateTime ldt_suspend = PBDateTime.DefaultValue;
		PBDateTime ldt_activate = PBDateTime.DefaultValue;
		c__st_rs_taken lstr_taken = (c__st_rs_taken)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_taken));
		DBCursor lc_suspend = null;
		this.il_act_id = a_act_id;
		IPBValue[] lva_req_id = new IPBValue[]
		{
			this.il_req_id
		};
		// Looks up the request for this action so the suspension cursor can filter on both
		// request_id and action_id.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
		{
			"select request_id     from sr_assigned_to    where action_id = ",
			" "
		}, new IPBValue[]
		{
			this.il_act_id
		}), new DBOutputVarInfo[]
		{
			new DBOutputVarInfo(false)
		}), new IPBValue[]
		{
			this.il_act_id
		}, lva_req_id, new PBDataType[]
		{
			PBDataType.Long
		}, c__traveller.GetCurrentApplication().sqlca);
		this.il_req_id = (PBLong)lva_req_id[0];
		ldt_start = this.idt_assign;
		ldt_end = this.idt_ocome;
		ld_start = PBSystemFunctions.Date(ldt_start);
		ld_end = PBSystemFunctions.Date(ldt_end);
		lc_suspend = new DBCursor("__DBVARPrefix_c9", new string[]
		{
			"   select suspend_time,activate_time    from sr_suspend_det    where request_id = ",
			"    and action_id = ",
			" "
		}, new IPBValue[]
		{
			this.il_req_id,
			this.il_act_id
		}, c__traveller.GetCurrentApplication().sqlca);
		if (lc_suspend == null)
		{
			lc_suspend = new DBCursor("__DBVARPrefix_c9", new string[]
			{
				"   select suspend_time,activate_time    from sr_suspend_det    where request_id = ",
				"    and action_id = ",
				" "
			}, new IPBValue[]
			{
				this.il_req_id,
				this.il_act_id
			}, c__traveller.GetCurrentApplication().sqlca);
		}
		PBSQL.Open(PBSession.CurrentSession.rtthis, lc_suspend);
		// Starting at zero lets the loop run its first fetch; it stops once SQLCode turns nonzero,
		// which covers both end of rows and an error.
		ll_sqlcode = new PBInt(0);
		ll_index = new PBInt(0);
		while (ll_sqlcode == new PBInt(0))
		{
			IPBValue[] array = new IPBValue[2];
			array[0] = ldt_suspend;
			array[1] = ldt_activate;
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_suspend, new DBStatement(new DBOutputVarInfo[]
			{
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false)
			}, (DBFetchDirection)1), new PBDataType[]
			{
				PBDataType.DateTime,
				PBDataType.DateTime
			}, array);
			ldt_suspend = (PBDateTime)array[0];
			ldt_activate = (PBDateTime)array[1];
			ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if (ll_sqlcode == new PBInt(0))
			{
				ld_suspend = PBSystemFunctions.Date(ldt_suspend);
				ld_activate = PBSystemFunctions.Date(ldt_activate);
				// A suspension is skipped when it ends on or before the action's start date, or
				// begins on or after its end date. The test compares full date-times, so a period
				// overlapping the window on the same day still passes.
				if (!(ldt_activate <= ldt_start) && !(ldt_suspend >= ldt_end))
				{
					// A period wholly inside the window is kept as fetched; otherwise it is
					// clipped, so with a 09:00 to 17:00 window a suspension from 08:00 to 10:00
					// becomes 09:00 to 10:00.
					if (!(ldt_suspend >= ldt_start & ldt_activate <= ldt_end))
					{
						if (ldt_suspend <= ldt_start)
						{
							ldt_suspend = ldt_start;
						}
						if (ldt_activate >= ldt_end)
						{
							ldt_activate = ldt_end;
						}
					}
					// ll_index is 1-based and Extend grows both arrays in step, so entry i of each
					// holds the same period.
					ll_index += new PBInt(1);
					ldta_suspend[ldta_suspend.Extend((int)ll_index)] = ldt_suspend;
					ldta_activate[ldta_activate.Extend((int)ll_index)] = ldt_activate;
				}
			}
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, lc_suspend);
		// Each stored period is measured separately by loading it into idt_assign and idt_ocome,
		// the fields the find and calc helpers work from.
		ll_upper = PBSystemFunctions.UpperBound(ldta_suspend);
		ll_index = new PBInt(0);
		while (ll_index < ll_upper)
		{
			ll_index += new PBInt(1);
			this.idt_assign = (PBDateTime)ldta_suspend[ll_index];
			this.idt_ocome = (PBDateTime)ldta_activate[ll_index];
			((PBArray)this.il_day_tot).AssignFrom((PBArray)lla_empty);
			((PBArray)this.il_day_cnt).AssignFrom((PBArray)lla_empty);
			this.idt_assign = this.uf_find_start_date();
			ld_start = PBSystemFunctions.Date(this.idt_assign);
			this.idt_ocome = this.uf_find_end_date();
			ld_end = PBSystemFunctions.Date(this.idt_ocome);
			this.uf_calc_first_day_time();
			ld_from = PBSystemFunctions.Date(this.idt_assign);
			ld_to = PBSystemFunctions.Date(this.idt_ocome);
			// The last-day portion is only computed when the period spans more than one calendar
			// date.
			if (ld_from != ld_to)
			{
				this.uf_calc_last_day_time();
			}
			ll_days = PBSystemFunctions.DaysAfter(ld_from, ld_to);
			// Full days are counted whenever istr_cal_code is set, but without it only when the
			// period crosses at least one date boundary.
			if (!(this.istr_cal_code == new PBString("") & ll_days < new PBInt(1)))
			{
				this.uf_calc_full_day_time();
				li_day = new PBInt(0);
				while ((PBLong)li_day < new PBInt(7))
				{
					li_day = (PBInt)((PBLong)li_day + new PBInt(1));
					ll_day_value = (PBLong)this.il_day_cnt[li_day];
					ll_work_secs = (PBLong)this.il_dwork_secs[li_day];
					// ll_days is reused here as a product: a count of 3 with 28800 in
					// il_dwork_secs adds 86400 to that weekday's total.
					ll_days = ll_day_value * ll_work_secs;
					this.il_day_tot[li_day] = (PBLong)((PBLong)this.il_day_tot[li_day] + ll_days);
				}
			}
			ll_day_value = new PBInt(0);
			li_day = new PBInt(0);
			while ((PBLong)li_day < new PBInt(7))
			{
				li_day = (PBInt)((PBLong)li_day + new PBInt(1));
				ll_day_value += (PBLong)this.il_day_tot[li_day];
			}
			// Sums the seven weekday totals and divides by 60, so a sum of 5400 gives 90 for this
			// period.
			if (ll_day_value == new PBInt(0))
			{
				ll_period_time = new PBInt(0);
			}
			else
			{
				ll_period_time = (PBLong)((PBDouble)ll_day_value / (PBDouble)new PBInt(60));
			}
			ll_total_taken += ll_period_time;
		}
		lstr_taken.s_taken_hrs = ll_total_taken;
		return lstr_taken;
	}
}
