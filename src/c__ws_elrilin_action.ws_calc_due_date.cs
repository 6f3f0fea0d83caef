[Sybase.PowerBuilder.PBGroupAttribute("ws_elrilin_action", Sybase.PowerBuilder.PBGroupType.UserObject, "c:\\devt\\elrilin\\belnenor\\elrilin_action_ws.pbl", (string)null)]
public partial class c__ws_elrilin_action : Sybase.PowerBuilder.PBNonVisualObject
{

#region "Functions"

/// <summary>
/// Computes a due date for a caller whose login is accepted, and returns a null date-time when it
/// is not. The user id and password are checked first, and the login result decides whether any
/// calculation happens. After a good login, the weekend flag and calendar name select a
/// business-day mode. That mode, the assignment time, the day and hour counts and the Saturday,
/// Sunday and holiday flags go to an interval object. The interval object writes the due date back
/// into the local variable that is returned.
/// </summary>
[Sybase.PowerBuilder.PBFunctionAttribute("ws_calc_due_date")]
public virtual Sybase.PowerBuilder.PBDateTime ws_calc_due_date (Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBDateTime assign_datetime, Sybase.PowerBuilder.PBLong days, Sybase.PowerBuilder.PBLong hours, Sybase.PowerBuilder.PBString inc_sat, Sybase.PowerBuilder.PBString inc_sun, Sybase.PowerBuilder.PBString inc_holidays, Sybase.PowerBuilder.PBString inc_sholidays, Sybase.PowerBuilder.PBString calendar, Sybase.PowerBuilder.PBString weekend)
{
	// Inserted declaration ...
	c__nvo_interval lo_interval = null;
	Sybase.PowerBuilder.PBDateTime ld_due_datetime = Sybase.PowerBuilder.PBDateTime.DefaultValue;
	Sybase.PowerBuilder.PBInt li_business_day_type = Sybase.PowerBuilder.PBInt.DefaultValue;
	Sybase.PowerBuilder.PBBoolean lb_logged_in = Sybase.PowerBuilder.PBBoolean.DefaultValue;
	

	// Inserted script ...
	c__login_result luo_login_results;

	luo_login_results = (c__login_result) ( ((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession())).CreateInstance(typeof( c__login_result));

luo_login_results  = (c__login_result) (Sybase.PowerBuilder.PBSystemFunctions.PBClone((c__f_check_login.f_check_login(user_id, password))));

lb_logged_in = luo_login_results.validated;
// A failed login skips the interval work entirely, so the caller gets a null due date instead of
// an error.
if (( lb_logged_in == (new Sybase.PowerBuilder.PBBoolean(false)) ))
{
	ld_due_datetime.SetNull();
}
else
{

	// argument conditioning...
     lo_interval = (c__nvo_interval)CreateInstance(typeof(c__nvo_interval));
	// The mode starts as daily and can be overridden twice in order. A weekend value of exactly
	// "Y" selects weekends, and a calendar name selects calendar mode. For example, weekend "Y"
	// with a non-empty calendar ends in calendar mode.
	li_business_day_type = c__nvo_interval.daily;
	if ((weekend == new Sybase.PowerBuilder.PBString("Y")))
	{
		li_business_day_type = c__nvo_interval.incweekends;
	}
	// A calendar that is null or empty leaves the earlier choice in place.
	if ((!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)calendar) | (calendar == new Sybase.PowerBuilder.PBString("")))))
	{
		li_business_day_type = c__nvo_interval.calendar;
	}
	// Days and hours are narrowed to PBInt before the call. The due date comes back through the
	// ref argument.
	lo_interval.of_getduedate(assign_datetime, ((Sybase.PowerBuilder.PBInt)days), ((Sybase.PowerBuilder.PBInt)hours), inc_sat, inc_sun, inc_holidays, inc_sholidays, li_business_day_type, calendar, ref  ld_due_datetime) ;
}
return ld_due_datetime;
}
#endregion



 }
