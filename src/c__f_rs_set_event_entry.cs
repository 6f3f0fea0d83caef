/*
 * Records one event row in sr_event_det from the fields of the given event structure, stamped with
 * the current date and time, and commits it without returning any result.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("f_rs_set_event_entry", PBGroupType.Function, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__f_rs_set_event_entry : PBFunction_Object
{
	[PBFunctionAttribute("f_rs_set_event_entry", PBModifier.Public, PBFunctionType.Function)]
	public static void f_rs_set_event_entry(c__st_rs_event_ret a_param)
	{
		PBLong l_rc = 0;
		PBLong an_key_id = 0;
		PBString as_class = "";
		PBString as_type = "";
		PBString as_desc = "";
		PBString as_officer = "";
		PBDate ld_date = PBDate.DefaultValue;
		PBTime lt_time = PBTime.DefaultValue;
		PBDateTime ldt_dt = PBDateTime.DefaultValue;
		c__st_rs_event_ret l_event_ret = null;

	l_event_ret = (c__st_rs_event_ret)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));
	
	l_event_ret = (c__st_rs_event_ret)PBSystemFunctions.PBClone (a_param);
	
	// The key id is converted to PBLong here. The class, type, description and officer strings are
	// inserted unchanged, with the officer going into responsible_code.
	an_key_id = (PBLong)l_event_ret.s_key_id;
	as_class = l_event_ret.s_class;
	as_type = l_event_ret.s_type;
	as_desc = l_event_ret.s_desc;
	as_officer = l_event_ret.s_officer;

	/* get current date and time */
	ld_date = ((PBDate)PBSystemFunctions.Today ());
	lt_time = ((PBTime)PBSystemFunctions.Now ());
	// Today's date and the current time are joined into one datetime for event_datetime. The stamp
	// comes from the clock at call time, not from a value the caller supplies.
	ldt_dt = PBSystemFunctions.DateTime (ld_date, lt_time);

	/* insert event entry now - we don't care if it succeeds or not */
	c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
	
    PBSQL.Insert (PBSession.CurrentSession.rtthis, new DBStatement(new string[] {"insert INTO sr_event_det    (key_id,   key_class,   event_datetime,   event_type,   responsible_code,   event_desc)   VALUES (", ",   ", ",   ", ",   ", ",   ", ",   ", ")"}, new IPBValue[] {an_key_id, as_class, ldt_dt, as_type, as_officer, as_desc}), new IPBValue[] {an_key_id, as_class, ldt_dt, as_type, as_officer, as_desc}, c__traveller.GetCurrentApplication().sqlca);
	l_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
	
    // The commit runs whatever the insert's SQLCode shows, and AutoCommit is set back to true
    // afterwards.
    PBSQL.Commit (PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
	l_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
	c__traveller.GetCurrentApplication().sqlca.AutoCommit = true;
}

public c__f_rs_set_event_entry()
{
}
}
