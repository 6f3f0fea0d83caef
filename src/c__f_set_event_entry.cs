using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System;


[PBGroupAttribute("f_set_event_entry", PBGroupType.UserObject, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__f_set_event_entry : PBFunction_Object
{

	[PBFunctionAttribute("f_set_event_entry", PBModifier.Default, PBFunctionType.Private_)]
	public static void f_set_event_entry(c__st_event_ret a_param)
	{
		PBLong ln_key_id = PBLong.DefaultValue;
		PBLong ln_event_no = PBLong.DefaultValue;
		PBString ls_class = PBString.DefaultValue;
		PBString ls_type = PBString.DefaultValue;
		PBString ls_desc = PBString.DefaultValue;
		PBString ls_officer = PBString.DefaultValue;
		PBDate ldt_date = PBDate.DefaultValue;
		PBTime ldt_time = PBTime.DefaultValue;
		PBDateTime ldt_datetime = PBDateTime.DefaultValue;
		
		c__st_event_ret l_param = (c__st_event_ret)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__st_event_ret));
		// Works on a clone, so the caller's structure is never changed here.
		l_param = (c__st_event_ret)PBSystemFunctions.PBClone((PBPowerObject)a_param);
		// Local variable declarations;
		ln_key_id = (PBLong)l_param.s_key_id;
		ls_class = l_param.s_class;
		ls_type = l_param.s_type;
		ls_desc = l_param.s_desc;
		ls_officer = l_param.s_officer;
		ldt_date = PBSystemFunctions.Today();
		ldt_time = PBSystemFunctions.Now();
		ldt_datetime = PBSystemFunctions.DateTime(ldt_date, ldt_time);
		// Autocommit is turned off so the insert and commit form one unit.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
		PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] {"insert INTO sr_event_det    (key_id,   key_class,   event_datetime,   event_type,   responsible_code,   event_desc)   VALUES (", 
			",   ", ",   ", ",   ", ",   ", ",   ", ")"}, new IPBValue[] {ln_key_id, ls_class, ldt_datetime, ls_type, ls_officer, ls_desc}), new IPBValue[] {ln_key_id, ls_class, ldt_datetime, ls_type, ls_officer, ls_desc}, c__traveller.GetCurrentApplication().sqlca);
		
		// The outcome is not returned, so a failed insert or commit cannot be seen by the caller.
		if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))
		{
			PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))
			{
				// Every path puts autocommit back to true before returning, so the shared
				// transaction object is left as other code expects.
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
				return;
			}
			else
			{
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
				return;
			}
		}
		else
		{
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
			return;
		}
	}
  	public c__f_set_event_entry ()
	{
	}

}
