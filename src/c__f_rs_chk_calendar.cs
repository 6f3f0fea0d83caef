/*
 * Checks whether the calendar code passed in has a row dated today in sr_cal_dates, and returns
 * true only when that lookup succeeds.
 */
using System.ComponentModel;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Action;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.Utility;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Data;
using Sybase.PowerBuilder.MultiThreading;
using Sybase.PowerBuilder.Drawing;
using Sybase.PowerBuilder.Decoration;
[PBGroup("f_rs_chk_calendar", PBGroupType.Global, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__f_rs_chk_calendar : PBFunction_Object
{
	[PBFunction("f_rs_chk_calendar", PBModifier.Global, PBFunctionType.PBSubroutine)]
	public static PBBoolean f_rs_chk_calendar(PBString a_calendar)
	{
		
		PBString ls_cal = PBString.DefaultValue;
		PBString ls_cal_code = PBString.DefaultValue;
		PBDate ld_today = PBDate.DefaultValue;
		PBBoolean lb_return = PBBoolean.DefaultValue;
		IPBValue[] lv_out = null;
		
        //This function checks to see if the there is a record for today
		//in the calendar that has been passed in.  If there is it returns true)
		
		
		ls_cal = a_calendar;
		ld_today = PBSystemFunctions.Today();
		
		lv_out = new IPBValue[]{ls_cal_code};
		// Binds the calendar code and today's date. Only whether a matching row exists matters for
		// the result.
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			new DBStatement(new DBStatement(new string[]{
				"select cal_code     from sr_cal_dates    where cal_code = ",
				"    and cal_date = ",
				" "},
				new IPBValue[]{ls_cal,ld_today}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),
			new IPBValue[]{ls_cal,ld_today},lv_out,new PBDataType[]{PBDataType.PBString},c__traveller.GetCurrentApplication().sqlca);
		ls_cal_code = (PBString)lv_out[0];
		
		// Any nonzero SQLCode gives false, whether it comes from finding no row for today or from
		// a database error.
		if(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0))
		{
			lb_return = false;
		}
		else
		{
			lb_return = true;
		}
		
		return lb_return;
	}
	
	public c__f_rs_chk_calendar()
	{
	}
}
