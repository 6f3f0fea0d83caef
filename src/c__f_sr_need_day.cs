using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;


[PBGroupAttribute("f_sr_need_day", PBGroupType.UserObject, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__f_sr_need_day : PBFunction_Object
{

	[PBFunctionAttribute("f_sr_need_day", PBModifier.Default, PBFunctionType.Private_)]
	public static PBDate f_sr_need_day(PBDate a_base_date, PBDate a_check_date, PBString a_frequency, PBString a_inc_sat, PBString a_inc_sun, PBString a_inc_hols, PBString a_inc_shols, PBString a_skip_ind, PBString a_skip_next, PBString a_skip_prior)
	{
		PBBoolean lb_found = PBBoolean.DefaultValue;
		PBBoolean lb_no_sat_sun = PBBoolean.DefaultValue;
		PBInt ln_day = PBInt.DefaultValue;
		PBDate ld_base_date = PBDate.DefaultValue;
		PBDate ld_check_date = PBDate.DefaultValue;
		PBDate ld_wk_date = PBDate.DefaultValue;
		PBDate ld_use_date = PBDate.DefaultValue;
		PBString ls_inc_sat = PBString.DefaultValue;
		PBString ls_inc_sun = PBString.DefaultValue;
		PBString ls_inc_hols = PBString.DefaultValue;
		PBString ls_inc_shols = PBString.DefaultValue;
		PBString ls_freq = PBString.DefaultValue;
		PBString ls_work = PBString.DefaultValue;
		PBString ls_skip_ind = PBString.DefaultValue;
		PBString ls_dir = PBString.DefaultValue;
		PBString ls_skip_nxt = PBString.DefaultValue;
		PBString ls_skip_prior = PBString.DefaultValue;
		IPBValue[] lv_work;
		
		ls_dir = new PBString("");
		// "N" in an include flag means that kind of day is skipped, and "Y" in special_ind marks a
		// special holiday.
		ls_skip_nxt = new PBString("N");
		ls_skip_ind = new PBString("Y");
		ld_base_date = a_base_date;
		ld_check_date = a_check_date;
		ls_inc_sat = a_inc_sat;
		ls_inc_sun = a_inc_sun;
		ls_inc_hols = a_inc_hols;
		ls_inc_shols = a_inc_shols;
		ls_skip_prior = a_skip_prior;
		ld_wk_date = ld_check_date;
		lb_found = new PBBoolean(false);
		// Only "Y" moves the date backward; any other value, including an empty one, moves it
		// forward.
		if (ls_skip_prior == new PBString("Y"))
		{
			ls_dir = new PBString("P");
		}
		else
		{
			ls_dir = new PBString("N");
		}
		// The first half moves the date by at most one day per test, and a move can land on
		// another excluded day. The second half checks the result again, and the loop repeats
		// until one pass finds nothing to skip.
		while (!lb_found)
		{
			// use simplified day check;
			ln_day = PBSystemFunctions.DayNumber(ld_wk_date);
			// DayNumber gives 1 for Sunday and 7 for Saturday. Going forward, a skipped Saturday
			// reaches Sunday, which the next test can then skip too.
			if (ln_day == (PBInt)new PBInt(7) & ls_inc_sat == ls_skip_nxt)
			{
				if (ls_dir == new PBString("P"))
				{
					ld_wk_date = PBSystemFunctions.RelativeDate(ld_wk_date, new PBInt(-1));
				}
				else
				{
					ld_wk_date = PBSystemFunctions.RelativeDate(ld_wk_date, new PBInt(1));
				}
			}
			// check if this is a sunday;
			ln_day = PBSystemFunctions.DayNumber(ld_wk_date);
			if (ln_day == (PBInt)new PBInt(1) & ls_inc_sun == ls_skip_nxt)
			{
				if (ls_dir == new PBString("P"))
				{
					ld_wk_date = PBSystemFunctions.RelativeDate(ld_wk_date, new PBInt(-1));
				}
				else
				{
					ld_wk_date = PBSystemFunctions.RelativeDate(ld_wk_date, new PBInt(1));
				}
			}
			// check if include holidays is no;
			if (ls_inc_hols == ls_skip_nxt)
			{
				lv_work = new IPBValue[] {ls_work};
				// A date with no row in sr_holiday_dates gives a non-zero SQLCode and is treated
				// as a normal day.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select special_ind     from sr_holiday_dates    where holiday_date = ", " "}, new IPBValue[] {ld_wk_date}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ld_wk_date}, lv_work, new PBDataType[] {PBString.DataType}, c__traveller.GetCurrentApplication().sqlca);
				ls_work = (PBString)lv_work[0];
				// special_ind "N" marks an ordinary holiday, skipped when a_inc_hols is "N".
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0) && ls_work == ls_skip_nxt)
				{
					if (ls_dir == new PBString("P"))
					{
						ld_wk_date = PBSystemFunctions.RelativeDate(ld_wk_date, new PBInt(-1));
					}
					else
					{
						ld_wk_date = PBSystemFunctions.RelativeDate(ld_wk_date, new PBInt(1));
					}
				}
			}
			// check for holiday;
			if (ls_inc_shols == ls_skip_nxt)
			{
				lv_work = new IPBValue[] {ls_work};
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select special_ind     from sr_holiday_dates    where holiday_date = ", " "}, new IPBValue[] {ld_wk_date}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ld_wk_date}, lv_work, new PBDataType[] {PBString.DataType}, c__traveller.GetCurrentApplication().sqlca);
				ls_work = (PBString)lv_work[0];
				// special_ind "Y" marks a special holiday, skipped when a_inc_shols is "N".
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0) && ls_work == ls_skip_ind)
				{
					if (ls_dir == new PBString("P"))
					{
						ld_wk_date = PBSystemFunctions.RelativeDate(ld_wk_date, new PBInt(-1));
					}
					else
					{
						ld_wk_date = PBSystemFunctions.RelativeDate(ld_wk_date, new PBInt(1));
					}
				}
			}
			// if check date fall on Sat, Sun or Holiday, we have to skip to next wk_date;
			lb_no_sat_sun = new PBBoolean(true);
			// check if this is a saturday;
			ln_day = PBSystemFunctions.DayNumber(ld_wk_date);
			if (ln_day == (PBInt)new PBInt(7) & ls_inc_sat == ls_skip_nxt)
			{
				lb_no_sat_sun = new PBBoolean(false);
			}
			// check if this is a sunday;
			ln_day = PBSystemFunctions.DayNumber(ld_wk_date);
			if (ln_day == (PBInt)new PBInt(1) & ls_inc_sun == ls_skip_nxt)
			{
				lb_no_sat_sun = new PBBoolean(false);
			}
			// check if include holidays is no;
			if (ls_inc_hols == ls_skip_nxt)
			{
				lv_work = new IPBValue[] {ls_work};
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select special_ind     from sr_holiday_dates    where holiday_date = ", " "}, new IPBValue[] {ld_wk_date}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ld_wk_date}, lv_work, new PBDataType[] {PBString.DataType}, c__traveller.GetCurrentApplication().sqlca);
				ls_work = (PBString)lv_work[0];
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0) && ls_work == ls_skip_nxt)
				{
					lb_no_sat_sun = new PBBoolean(false);
				}
			}
			// check for holiday;
			if (ls_inc_shols == ls_skip_nxt)
			{
				lv_work = new IPBValue[] {ls_work};
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select special_ind     from sr_holiday_dates    where holiday_date = ", " "}, new IPBValue[] {ld_wk_date}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ld_wk_date}, lv_work, new PBDataType[] {PBString.DataType}, c__traveller.GetCurrentApplication().sqlca);
				ls_work = (PBString)lv_work[0];
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0) && ls_work == ls_skip_ind)
				{
					lb_no_sat_sun = new PBBoolean(false);
				}
			}
			// we now have a date;
			if (lb_no_sat_sun)
			{
				lb_found = new PBBoolean(true);
			}
		}
		// if the date lies before the base date, add whole weeks until it reaches the base date;
		if (ld_wk_date > ld_base_date)
		{
			ld_use_date = ld_wk_date;
		}
		else
			if (ld_wk_date == ld_base_date)
			{
				ld_use_date = ld_wk_date;
			}
			else
			{
				lb_found = new PBBoolean(false);
				// Whole weeks keep the weekday. For example, a Tuesday found 10 days before the
				// base date moves 14 days, to 4 days after it. The new date is not checked again
				// for holidays.
				while (!lb_found)
				{
					ld_wk_date = PBSystemFunctions.RelativeDate(ld_wk_date, new PBInt(7));
					if (!(ld_wk_date < ld_base_date))
					{
						lb_found = new PBBoolean(true);
					}
				}
				ld_use_date = ld_wk_date;
			}
			return ld_use_date;
	}
  	public c__f_sr_need_day ()
	{
	}

}
