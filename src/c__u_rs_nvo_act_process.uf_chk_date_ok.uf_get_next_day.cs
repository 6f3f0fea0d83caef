/*
 * Decides whether a calendar date counts as usable and finds the next usable date after a given
 * one. uf_chk_date_ok rejects a Saturday or Sunday when its flag is "N", and rejects a date that
 * has a row in sr_special_dates of type "H" or "S" when the matching flag is "N". Both lookups go
 * through the application's sqlca transaction. uf_get_next_day either steps forward a day at a
 * time, testing each date with uf_chk_date_ok, or, when a calendar code is given, hands the step
 * to uf_get_next_cal_date.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__u_rs_nvo_act_process : PBNonVisualObject {
	/// <summary>
	/// Returns true only when the date passes every check. Only the exact value "N" excludes a
	/// category; any other flag value lets that category through.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_chk_date_ok", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBBoolean uf_chk_date_ok(Sybase.PowerBuilder.PBDate a_date, Sybase.PowerBuilder.PBString a_inc_sat, Sybase.PowerBuilder.PBString a_inc_sun, Sybase.PowerBuilder.PBString a_inc_hol, Sybase.PowerBuilder.PBString a_inc_shol)
	{
		PBLong ll_sqlerrtext = PBLong.DefaultValue;
		PBInt li_day = PBInt.DefaultValue;
		PBString ls_holiday = PBString.DefaultValue;
		PBString ls_inc_sat = PBString.DefaultValue;
		PBString ls_inc_sun = PBString.DefaultValue;
		PBString ls_inc_hol = PBString.DefaultValue;
		PBString ls_inc_shol = PBString.DefaultValue;
		PBString ls_date_type = PBString.DefaultValue;
		PBDate ld_x = PBDate.DefaultValue;
		PBDateTime ldt_x = PBDateTime.DefaultValue;
		PBBoolean lb_date_ok = PBBoolean.DefaultValue;
		ld_x = a_date;
		ls_inc_sat = a_inc_sat;
		ls_inc_sun = a_inc_sun;
		ls_inc_hol = a_inc_hol;
		ls_inc_shol = a_inc_shol;
		// Starts as false so that each early return below reports a rejected date.
		lb_date_ok = new PBBoolean(false);
		// DayNumber gives 1 for Sunday through 7 for Saturday, which is why 7 is tested against
		// the Saturday flag and 1 against the Sunday flag.
		li_day = Sybase.PowerBuilder.PBSystemFunctions.DayNumber(ld_x);
		if ((bool)(li_day == new Sybase.PowerBuilder.PBInt(7) & ls_inc_sat == new Sybase.PowerBuilder.PBString("N")))
		{
			return lb_date_ok;
		}
		if ((bool)(li_day == new Sybase.PowerBuilder.PBInt(1) & ls_inc_sun == new Sybase.PowerBuilder.PBString("N")))
		{
			return lb_date_ok;
		}
		// The special_date column is compared against a datetime, so the date is converted before
		// it is bound into the query.
		ldt_x = Sybase.PowerBuilder.PBSystemFunctions.DateTime((Sybase.PowerBuilder.PBAny)ld_x);
		ls_date_type = new PBString("H");
		Sybase.PowerBuilder.IPBValue[] _param1 = new Sybase.PowerBuilder.IPBValue[1];
		_param1[0] = ls_holiday;
		DBStatement _stmt1 = new DBStatement(
				new DBStatement(new string[] { "select date_type     from sr_special_dates    where special_date = ",
										"    and date_type = ",
										" " },
										new IPBValue[] { ldt_x,
												ls_date_type }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
		PBSQL.Select(PBSession.CurrentSession.rtthis,
				_stmt1,
				new IPBValue[] { ldt_x,
						ls_date_type }
		,
				_param1,
				new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String }
			   ,
				c__traveller.GetCurrentApplication().sqlca
		);
		ls_holiday = (Sybase.PowerBuilder.PBString)_param1[0];
		// SQLCode 0 means a matching row was found. No row (100) or an error leaves the date
		// unrejected by this check.
		ll_sqlerrtext = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// Example: a date listed with type "H" and a_inc_hol "N" returns false here, and the "S"
		// lookup below is skipped.
		if ((bool)(ll_sqlerrtext == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0) & ls_inc_hol == new Sybase.PowerBuilder.PBString("N")))
		{
			return lb_date_ok;
		}
		// Repeats the same lookup for type "S". Its result is tested against the a_inc_shol flag.
		ls_date_type = new PBString("S");
		Sybase.PowerBuilder.IPBValue[] _param2 = new Sybase.PowerBuilder.IPBValue[1];
		_param2[0] = ls_holiday;
		DBStatement _stmt2 = new DBStatement(
				new DBStatement(new string[] { "select date_type     from sr_special_dates    where special_date = ",
										"    and date_type = ",
										" " },
										new IPBValue[] { ldt_x,
												ls_date_type }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
		PBSQL.Select(PBSession.CurrentSession.rtthis,
				_stmt2,
				new IPBValue[] { ldt_x,
						ls_date_type }
		,
				_param2,
				new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String }
			   ,
				c__traveller.GetCurrentApplication().sqlca
		);
		ls_holiday = (Sybase.PowerBuilder.PBString)_param2[0];
		ll_sqlerrtext = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if ((bool)(ll_sqlerrtext == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0) & ls_inc_shol == new Sybase.PowerBuilder.PBString("N")))
		{
			return lb_date_ok;
		}
		// Reached only when no weekend or special-date rule rejected the date.
		lb_date_ok = new PBBoolean(true);
		return lb_date_ok;
	}
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_get_next_day", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBDate uf_get_next_day(Sybase.PowerBuilder.PBDate a_current, Sybase.PowerBuilder.PBString a_cal_code, Sybase.PowerBuilder.PBString a_inc_sat, Sybase.PowerBuilder.PBString a_inc_sun, Sybase.PowerBuilder.PBString a_inc_hol, Sybase.PowerBuilder.PBString a_inc_shol)
	{
		PBString ls_cal_code = PBString.DefaultValue;
		PBString ls_inc_sat = PBString.DefaultValue;
		PBString ls_inc_sun = PBString.DefaultValue;
		PBString ls_inc_hol = PBString.DefaultValue;
		PBString ls_inc_shol = PBString.DefaultValue;
		PBString ls_cont = PBString.DefaultValue;
		PBDate ld_current = PBDate.DefaultValue;
		PBDate ld_retun = PBDate.DefaultValue;
		PBBoolean lb_ok = PBBoolean.DefaultValue;
		ld_current = a_current;
		ls_cal_code = a_cal_code;
		ls_inc_sat = a_inc_sat;
		ls_inc_sun = a_inc_sun;
		ls_inc_hol = a_inc_hol;
		ls_inc_shol = a_inc_shol;
		// The result stays null unless a date is found, so a null from uf_get_next_cal_date
		// reaches the caller as null.
		ld_retun.SetNull();
		ls_cont = new PBString("Y");
		while ((bool)(ls_cont == new Sybase.PowerBuilder.PBString("Y")))
		{
			// An empty calendar code selects day-by-day stepping. Example: from a Friday with
			// a_inc_sat "N" and a_inc_sun "Y", Saturday fails and Sunday is returned if no
			// special-date rule rejects it.
			if ((bool)(ls_cal_code == new Sybase.PowerBuilder.PBString("")))
			{
				// The current date is advanced before it is checked, so the starting date itself
				// is never returned.
				ld_current = Sybase.PowerBuilder.PBSystemFunctions.RelativeDate(ld_current, new Sybase.PowerBuilder.PBInt(1));
				lb_ok = uf_chk_date_ok(ld_current, ls_inc_sat, ls_inc_sun, ls_inc_hol, ls_inc_shol);
				if ((bool)(lb_ok == new Sybase.PowerBuilder.PBBoolean(true)))
				{
					ld_retun = ld_current;
					ls_cont = new PBString("N");
				}
			}
			else
			{
				// With a calendar code, this branch clears ls_cont on both outcomes, so the loop
				// runs only once. No uf_chk_date_ok test is applied to the date it returns.
				ld_current = uf_get_next_cal_date(ls_cal_code, ld_current);
				if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ld_current))
				{
					ls_cont = new PBString("N");
				}
				else
				{
					ld_retun = ld_current;
					ls_cont = new PBString("N");
				}
			}
		}
		return ld_retun;
	}
}
