/*
 * Computes a response due date by choosing an interval mode and passing it, with the caller's
 * inputs, to a c__nvo_interval instance whose of_getduedate fills the result by reference. The
 * mode defaults to daily and switches to incweekends when a_wend_ind is "Y".
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using System.ComponentModel;

[PBGroupAttribute( "f_rs_calc_resp_day", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null )]
public class c__f_rs_calc_resp_day : PBFunction_Object
{
	[PBFunctionAttribute( "f_rs_calc_resp_day", PBModifier.Public, PBFunctionType.Function )]
	public static PBDateTime f_rs_calc_resp_day(PBDateTime a_assign, PBInt a_days, PBInt a_hours, PBString a_inc_sat, PBString a_inc_sun, PBString a_inc_hols, PBString a_inc_shols, PBString a_calendar, PBString a_wend_ind)
	{
		c__nvo_interval nov_internal;
		PBDateTime pBDateTime = PBDateTime.DefaultValue;
		PBInt pBInt = PBInt.DefaultValue;
		nov_internal = (c__nvo_interval) ((IPBSession) PBSession.CurrentSession).CreateInstance( typeof( c__nvo_interval ) );
		pBInt = c__nvo_interval.daily;
		if ((bool) (a_wend_ind == new PBString( "Y" )))
		{
			pBInt = c__nvo_interval.incweekends;
		}
		// This test runs second, so a non-empty calendar name selects calendar mode even when
		// a_wend_ind is "Y".
		if ((bool) ! ( PBSystemFunctions.IsNull( a_calendar ) | a_calendar == new PBString( "" ) ))
		{
			pBInt = c__nvo_interval.calendar;
		}
		nov_internal.of_getduedate(a_assign, a_days, a_hours, a_inc_sat, a_inc_sun, a_inc_hols, a_inc_shols, pBInt, a_calendar, ref pBDateTime);
		return pBDateTime;
	}
}
