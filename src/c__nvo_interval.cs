/*
 * Computes a due date-time from a start date-time by one of three methods, chosen by
 * of_getduedate: the next listed date of a calendar in sr_cal_dates, a weekly offset driven by the
 * week and weekend start days in sr_parameters, or a day-and-hour duration extended by counted
 * weekend days and holidays. of_getduedate copies four Y/N-style flags into instance fields before
 * dispatching, and of_calcincrementdaily reads those fields, so of_calcdaily gives flag-dependent
 * results only after of_getduedate or a direct field assignment has set them. Every method keeps
 * the start's time of day except of_calcdaily, which shifts it by the hour part.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("nvo_interval", PBGroupType.Class, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public partial class c__nvo_interval : PBNonVisualObject 
{
	/// <summary>
	/// Moves the start to the first calendar date strictly after the start's date, keeping the
	/// start's time of day, and returns the start unchanged when the calendar has no later date.
	/// </summary>
	[PBFunction("of_calccalendar", PBModifier.None, PBFunctionType.Event)]
	public virtual PBDateTime of_calccalendar(PBDateTime a_fromdatetime, PBString a_calendarcode)
	{
		PBDateTime l_startdatetime = PBDateTime.DefaultValue, l_checkdatetime = PBDateTime.DefaultValue;
		PBDate l_startdate = PBDate.DefaultValue;
		DBCursor cur_calendar = null;
		l_startdate = PBSystemFunctions.Date(a_fromdatetime);
		// Only the first row of this ascending cursor is fetched, so the earliest matching date
		// wins.
		cur_calendar = new DBCursor("__DBVARPrefix_u2", new string[] {"   select cal_date    from sr_cal_dates    where cal_code = ", "    and cal_date > ", "    order by cal_code,cal_date asc "}, new IPBValue[] { a_calendarcode, l_startdate }, c__traveller.GetCurrentApplication().sqlca);
		if (cur_calendar == null) { cur_calendar = new DBCursor("__DBVARPrefix_u2", new string[] {"   select cal_date    from sr_cal_dates    where cal_code = ", "    and cal_date > ", "    order by cal_code,cal_date asc "}, new IPBValue[] { a_calendarcode, l_startdate }, c__traveller.GetCurrentApplication().sqlca); };
		PBSQL.Open(PBSession.CurrentSession.rtthis, cur_calendar);
		IPBValue[] fetch_values = new IPBValue[] {l_checkdatetime};
		PBSQL.Fetch(PBSession.CurrentSession.rtthis, cur_calendar, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.NextFetch), new PBDataType[] {PBDataType.DATETIME_TYPE}, fetch_values);
		l_checkdatetime = (PBDateTime)fetch_values[0];
		// SQLCode 0 means a row was fetched; on no row (100) or an error the start is returned as
		// is.
		if ((PBBoolean)((PBLong)c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)((PBInt)0))) 
		{
			l_startdatetime = PBSystemFunctions.DateTime(PBSystemFunctions.Date(l_checkdatetime), PBSystemFunctions.Time(a_fromdatetime));
		}
		else
		{
			l_startdatetime = a_fromdatetime;
		};
		// The cursor is closed on both paths before returning.
		PBSQL.Close(PBSession.CurrentSession.rtthis, cur_calendar);
		return l_startdatetime;
	}
	
	/// <summary>
	/// Returns the weekend start day of the week after the one containing the start, where weeks
	/// begin on week_starts, keeping the start's time of day.
	/// </summary>
	[PBFunction("of_calcincweekend", PBModifier.None, PBFunctionType.Event)]
	public virtual PBDateTime of_calcincweekend(PBDateTime a_fromdatetime)
	{
		PBString l_daystartswith = PBString.DefaultValue, l_weekendstarts = PBString.DefaultValue;
		PBInt l_fromdaynumber = PBInt.DefaultValue, l_daystartsnum = PBInt.DefaultValue, l_weekendstartsnum = PBInt.DefaultValue, l_advancedays = PBInt.DefaultValue, l_weekenddays = PBInt.DefaultValue, l_totaldays = PBInt.DefaultValue;
		PBDate l_resultdate = PBDate.DefaultValue;
		IPBValue[] select_values = new IPBValue[] {l_daystartswith, l_weekendstarts};
		// Assumes sr_parameters yields a single row; both values are day names in capitals.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select week_starts,next_weekend     from sr_parameters "}, (IPBValue[])null), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), (IPBValue[])null, select_values, new PBDataType[] {PBDataType.STRING_TYPE, PBDataType.STRING_TYPE
	}, c__traveller.GetCurrentApplication().sqlca);
		l_daystartswith = (PBString)select_values[0];
		l_weekendstarts = (PBString)select_values[1];
		// DayNumber counts Sunday as 1 through Saturday as 7, which the name tables below follow.
		l_fromdaynumber = PBSystemFunctions.DayNumber(PBSystemFunctions.Date(a_fromdatetime));
		if ((PBBoolean)((PBString)l_daystartswith == (PBString)"SUNDAY")) 
		{
			l_daystartsnum = 1;
		}
		else
		{
			if ((PBBoolean)((PBString)l_daystartswith == (PBString)"MONDAY")) 
			{
				l_daystartsnum = 2;
			}
			else
			{
				if ((PBBoolean)((PBString)l_daystartswith == (PBString)"TUESDAY")) 
				{
					l_daystartsnum = 3;
				}
				else
				{
					if ((PBBoolean)((PBString)l_daystartswith == (PBString)"WEDNESDAY")) 
					{
						l_daystartsnum = 4;
					}
					else
					{
						if ((PBBoolean)((PBString)l_daystartswith == (PBString)"THURSDAY")) 
						{
							l_daystartsnum = 5;
						}
						else
						{
							if ((PBBoolean)((PBString)l_daystartswith == (PBString)"FRIDAY")) 
							{
								l_daystartsnum = 6;
							}
							else
							{
								if ((PBBoolean)((PBString)l_daystartswith == (PBString)"SATURDAY")) 
								{
									l_daystartsnum = 7;
								}
							}
						}
					}
				}
			}
		}
		if ((PBBoolean)((PBString)l_weekendstarts == (PBString)"SUNDAY")) 
		{
			l_weekendstartsnum = 1;
		}
		else
		{
			if ((PBBoolean)((PBString)l_weekendstarts == (PBString)"MONDAY")) 
			{
				l_weekendstartsnum = 2;
			}
			else
			{
				if ((PBBoolean)((PBString)l_weekendstarts == (PBString)"TUESDAY")) 
				{
					l_weekendstartsnum = 3;
				}
				else
				{
					if ((PBBoolean)((PBString)l_weekendstarts == (PBString)"WEDNESDAY")) 
					{
						l_weekendstartsnum = 4;
					}
					else
					{
						if ((PBBoolean)((PBString)l_weekendstarts == (PBString)"THURSDAY")) 
						{
							l_weekendstartsnum = 5;
						}
						else
						{
							if ((PBBoolean)((PBString)l_weekendstarts == (PBString)"FRIDAY")) 
							{
								l_weekendstartsnum = 6;
							}
							else
							{
								if ((PBBoolean)((PBString)l_weekendstarts == (PBString)"SATURDAY")) 
								{
									l_weekendstartsnum = 7;
								}
							}
						}
					}
				}
			}
		}
		// Days elapsed since the week began, 0 to 6; e.g. week starting MONDAY (2) and a Wednesday
		// start (4) gives 2, a Sunday start (1) gives 7-2+1 = 6.
		if ((PBBoolean)((PBLong)l_fromdaynumber > (PBLong)l_daystartsnum)) 
		{
			l_advancedays = l_fromdaynumber - l_daystartsnum;
		}
		else
		{
			if ((PBBoolean)(l_fromdaynumber == l_daystartsnum)) 
			{
				l_advancedays = 0;
			}
			else
			{
				l_advancedays = 7 - l_daystartsnum + l_fromdaynumber;
			}
		};
		// Offset of the weekend start from the week start, 0 to 6; MONDAY (2) to SATURDAY (7)
		// gives 5.
		if ((PBBoolean)((PBLong)l_daystartsnum > (PBLong)l_weekendstartsnum)) 
		{
			l_weekenddays = 7 - l_daystartsnum + l_weekendstartsnum;
		}
		else
		{
			l_weekenddays = l_weekendstartsnum - l_daystartsnum;
		};
		// Back to the week start, forward a week, then on to the weekend start: Wednesday gives
		// 7+5-2 = 10, the Saturday of the following week; a Saturday start gives 7+5-5 = 7.
		l_totaldays = 7 + l_weekenddays - l_advancedays;
		l_resultdate = PBSystemFunctions.RelativeDate(PBSystemFunctions.Date(a_fromdatetime), l_totaldays);
		return PBSystemFunctions.DateTime(l_resultdate, PBSystemFunctions.Time(a_fromdatetime));
	}
	
	/// <summary>
	/// Sets a_returnduedate to start plus a_duration days and returns how many days in (start, that
	/// date] count as extra, for each type whose flag is "N": Saturdays, Sundays, 'H' dates and 'S'
	/// dates. of_calcdaily feeds this count back in until it reaches 0.
	/// </summary>
	[PBFunction("of_calcincrementdaily", PBModifier.None, PBFunctionType.Event)]
	public virtual PBInt of_calcincrementdaily(PBDateTime a_fromdatetime, PBInt a_duration, ref PBDateTime a_returnduedate)
	{
		PBInt ll_incrementdays = PBInt.DefaultValue;
		PBLong ll_dateweekday = PBLong.DefaultValue, ll_checkdaystart = PBLong.DefaultValue, ll_checkdayend = PBLong.DefaultValue, ll_modday = PBLong.DefaultValue, ll_divday = PBLong.DefaultValue, ll_currentday = PBLong.DefaultValue, ll_holidays = PBLong.DefaultValue;
		// Whole weeks only: a plain division would round 4 to 6 leftover days up to one more week.
		ll_divday = PBSystemFunctions.Int((PBDouble)a_duration / (PBDouble)new PBInt(7));
		ll_modday = PBSystemFunctions.Mod(a_duration, 7);
		ll_currentday = PBSystemFunctions.DayNumber(PBSystemFunctions.Date(a_fromdatetime));
		// The span of leftover days runs from the day after the start (dateweekday) to currentday
		// + modday, which may pass 7; 8 then stands for the Sunday after a week wraps.
		ll_dateweekday = ll_currentday + 1;
		ll_checkdaystart = ll_currentday + ll_modday;
		a_returnduedate = PBSystemFunctions.DateTime(PBSystemFunctions.RelativeDate(PBSystemFunctions.Date(a_fromdatetime), a_duration), PBSystemFunctions.Time(a_fromdatetime));
		// Each whole week holds one Saturday, plus one more if day 7 falls in the leftover span;
		// e.g. a Thursday (5) start with 10 days gives 1 week, span 6..8, so 2 Saturdays.
		if ((PBBoolean)(is_excludesaturday=="N")) 
		{
			ll_incrementdays = ll_divday * 1;
			if ((PBBoolean)(ll_dateweekday <= 7 & 7 <= ll_checkdaystart)) 
			{
				ll_incrementdays++;
			}
		};
		// In the same example day 8 lies in the span, so Sundays also count 1+1 = 2 and the method
		// returns 4 before holidays.
		if ((PBBoolean)(is_excludesunday=="N")) 
		{
			ll_incrementdays += ll_divday * 1;
			if ((PBBoolean)(ll_dateweekday <= 1 & 1 <= ll_checkdaystart | ll_dateweekday <= 8 & 8 <= ll_checkdaystart)) 
			{
				ll_incrementdays++;
			}
		};
		if ((PBBoolean)(is_excludeholidays=="N")) 
		{
			IPBValue[] select_holidays = new IPBValue[] {ll_holidays};
			// Holidays are counted after the start up to the provisional due date inclusive, so the
			// start date itself is not counted.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select count (*)    from sr_special_dates    where special_date > ", "    and special_date <= ", "    and date_type = 'H' "}, new IPBValue[] {a_fromdatetime, a_returnduedate}), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] {a_fromdatetime, a_returnduedate}, select_holidays, new PBDataType[] { PBDataType.LONG_TYPE }, c__traveller.GetCurrentApplication().sqlca);
			ll_holidays = (PBLong)select_holidays[0];
			ll_incrementdays += ll_holidays;
		};
		// 'S' dates are counted over the same range as 'H' dates and add separately.
		if ((PBBoolean)(is_excludespecialholidays=="N")) 
		{
			IPBValue[] select_specialholidays = new IPBValue[] {ll_holidays};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select count (*)    from sr_special_dates    where special_date > ", "    and special_date <= ", "    and date_type = 'S' "}, new IPBValue[] {a_fromdatetime, a_returnduedate}), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] {a_fromdatetime, a_returnduedate}, select_specialholidays, new PBDataType[] { PBDataType.LONG_TYPE }, c__traveller.GetCurrentApplication().sqlca);
			ll_holidays = (PBLong)select_specialholidays[0];
			ll_incrementdays += ll_holidays;
		};
		return ll_incrementdays;
	}
	
	/// <summary>
	/// Adds whole days and hours to the start, then repeatedly pushes the date past the counted
	/// non-working days found in each newly added stretch, returning the final date with the
	/// shifted time.
	/// </summary>
	[PBFunction("of_calcdaily", PBModifier.None, PBFunctionType.Event)]
	public virtual PBDateTime of_calcdaily(PBDateTime a_fromdatetime, PBInt a_durationdays, PBInt a_durationhours)
	{
		PBInt ll_days = PBInt.DefaultValue, ll_incrementdays = PBInt.DefaultValue, ll_checkdays = PBInt.DefaultValue, ll_hours = PBInt.DefaultValue, ll_minute = PBInt.DefaultValue, ll_second = PBInt.DefaultValue;
		PBLong ll_totalhours = PBLong.DefaultValue;
		PBBoolean lb_continue = PBBoolean.DefaultValue;
		PBDateTime ldt_return = PBDateTime.DefaultValue, ldt_from = PBDateTime.DefaultValue;
		PBTime lt_return = PBTime.DefaultValue;
		lt_return = PBSystemFunctions.Time(a_fromdatetime);
		// Null durations count as zero so the arithmetic below never sees null.
		if ((PBBoolean)(PBSystemFunctions.IsNull(a_durationdays))) 
		{
			a_durationdays = 0;
		};
		if ((PBBoolean)(PBSystemFunctions.IsNull(a_durationhours))) 
		{
			a_durationhours = 0;
		};
		if ((PBBoolean)(a_durationhours == 0)) 
		{
			ll_days = a_durationdays;
		}
		else
		{
			lb_continue = true;
			ll_days = a_durationdays;
			while ((PBBoolean)(lb_continue))
			{
				// Whole days are peeled off while more than 24 hours remain, so exactly 24 hours
				// stays as hours and is rolled into a day just below instead.
				if ((PBBoolean)((PBLong)a_durationhours > (PBLong)24)) 
				{
					ll_days++;
					a_durationhours = a_durationhours - 24;
				}
				else
				{
					lb_continue = false;
				};
			};
		};
		ll_hours = PBSystemFunctions.Hour(lt_return) + a_durationhours;
		// Past 23 the time wraps to the next day, e.g. 20:30 plus 6 hours gives hour 26, one more
		// day and 02:30:00; the time is rebuilt from text because RelativeTime does not carry into
		// a new day.
		if ((PBBoolean)((PBLong)ll_hours > (PBLong)23)) 
		{
			ll_days++;
			ll_hours = ll_hours - 24;
			ll_minute = PBSystemFunctions.Minute(lt_return);
			ll_second = PBSystemFunctions.Second(lt_return);
			lt_return = PBSystemFunctions.Time(PBSystemFunctions.String(ll_hours) + ":" + PBSystemFunctions.String(ll_minute) + ":" + PBSystemFunctions.String(ll_second));
		}
		else
		{
			ll_totalhours = a_durationhours * 3600;
			lt_return = PBSystemFunctions.RelativeTime(lt_return, ll_totalhours);
		};
		ll_checkdays = ll_days;
		ll_incrementdays = ll_days;
		ldt_from = a_fromdatetime;
		// Each pass adds the last count of extra days from the previous end date. Friday plus 1
		// day with Saturday and Sunday flags "N": Saturday gives 1 extra, Sunday gives 1 extra,
		// Monday gives 0, so the result is Monday. With zero days the loop is skipped and only the
		// time moves.
		while ((PBBoolean)(ll_checkdays > 0))
		{
			ll_checkdays = of_calcincrementdaily(a_fromdatetime, ll_incrementdays, ref ldt_from);
			a_fromdatetime = ldt_from;
			ll_incrementdays = ll_checkdays;
		};
		return PBSystemFunctions.DateTime(PBSystemFunctions.Date(ldt_from), lt_return);
	}
	
	/// <summary>
	/// Stores the four flags, then computes a_returndatetime by the method named by
	/// a_calculationtype, returning success; any other type returns failure and leaves
	/// a_returndatetime untouched. Durations are used only by the daily method and the calendar
	/// code only by the calendar method.
	/// </summary>
	[PBFunction("of_getduedate", PBModifier.None, PBFunctionType.Event)]
	public virtual PBInt of_getduedate(PBDateTime a_fromdate, PBInt a_durationdays, PBInt a_durationhours, PBString a_inc_sat, PBString a_inc_sun, PBString a_inc_hols, PBString a_inc_shols, PBInt a_calculationtype, PBString a_calendarcode, ref PBDateTime a_returndatetime)
	{
		is_excludesaturday = a_inc_sat;
		is_excludesunday = a_inc_sun;
		is_excludeholidays = a_inc_hols;
		is_excludespecialholidays = a_inc_shols;
		PBInt calc_type = a_calculationtype;
		if ((PBBoolean)(calc_type == calendar))
		{
			a_returndatetime = of_calccalendar(a_fromdate, a_calendarcode);
		}
		else
		{
			if ((PBBoolean)(calc_type == incweekends))
			{
				a_returndatetime = of_calcincweekend(a_fromdate);
			}
			else
			{
				if ((PBBoolean)(calc_type == daily))
				{
					a_returndatetime = of_calcdaily(a_fromdate, a_durationdays, a_durationhours);
				}
				else
				{
					return failure;
				}
			}
		};
		return success;
	}
	
	/// <summary>
	/// The constructor event fires after the base object is created.
	/// </summary>
	[PBEvent("create")]
	public override void create()
	{
		base.create();
		this.TriggerEvent("constructor");
	}
	
	/// <summary>
	/// The destructor event fires before the base object is torn down.
	/// </summary>
	[PBEvent("destroy")]
	public override void destroy()
	{
		this.TriggerEvent("destructor");
		base.destroy();
	}
	
	/// <summary>
	/// A value of "N" makes of_calcincrementdaily count Saturdays as extra days; of_getduedate
	/// overwrites this on each call, and the value persists for later calls on the same instance.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance, "is_excludesaturday", null, "nvo_interval", "N", typeof(PBString), PBModifier.None, "is_excludesaturday = 'N'")]
	public PBString is_excludesaturday = "N";
	[PBVariable(VariableTypeKind.Instance, "is_excludesunday", null, "nvo_interval", "N", typeof(PBString), PBModifier.None, "is_excludesunday = 'N'")]
	public PBString is_excludesunday = "N";
	[PBVariable(VariableTypeKind.Instance, "is_excludeholidays", null, "nvo_interval", "N", typeof(PBString), PBModifier.None, "is_excludeholidays = 'N'")]
	public PBString is_excludeholidays = "N";
	[PBVariable(VariableTypeKind.Instance, "is_excludespecialholidays", null, "nvo_interval", "N", typeof(PBString), PBModifier.None, "is_excludespecialholidays = 'N'")]
	public PBString is_excludespecialholidays = "N";
	public c__nvo_interval()
	{
		_init();
	}
	
	/// <summary>
	/// An Any holding an unbounded array is unpacked into a new instance, giving null when
	/// FromUnboundedAnyArray does not return a positive count; any other value is cast directly,
	/// which throws InvalidCastException if it is not this type.
	/// </summary>
	public static explicit operator c__nvo_interval(PBAny v)
	{
		if (v.Value is PBUnboundedAnyArray)
		{
			PBUnboundedAnyArray unboundedArr = (PBUnboundedAnyArray)(v.Value);
			c__nvo_interval converted = new c__nvo_interval();
			if (converted.FromUnboundedAnyArray(unboundedArr) > 0)
			{
				return converted;
			}
			else
			{
				return null;
			}
		}
		else
		{
			return (c__nvo_interval)v.Value;
		}
	}
	
	/// <summary>
	/// Return codes of of_getduedate.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance, "success", null, "nvo_interval", 1, typeof(PBInt), PBModifier.None, "success = 1")]
	[PBConstant()]
	public static PBInt success = 1;
	[PBVariable(VariableTypeKind.Instance, "failure", null, "nvo_interval", -1, typeof(PBInt), PBModifier.None, "failure = - 1")]
	[PBConstant()]
	public static PBInt failure = -1;
	/// <summary>
	/// Values of a_calculationtype for of_getduedate: 1 calendar, 2 weekend offset, 3 daily.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance, "calendar", null, "nvo_interval", 1, typeof(PBInt), PBModifier.None, "calendar = 1")]
	[PBConstant()]
	public static PBInt calendar = 1;
	[PBVariable(VariableTypeKind.Instance, "incweekends", null, "nvo_interval", 2, typeof(PBInt), PBModifier.None, "incweekends = 2")]
	[PBConstant()]
	public static PBInt incweekends = 2;
	[PBVariable(VariableTypeKind.Instance, "daily", null, "nvo_interval", 3, typeof(PBInt), PBModifier.None, "daily = 3")]
	[PBConstant()]
	public static PBInt daily = 3;
}
