/*
 * Stores a setting in sr_elrilin_ini. It looks for the row whose group and name match the
 * arguments ignoring case, inserts a new row if that lookup returns a nonzero SQLCode, and
 * otherwise updates the found row. In both branches the value written is a_default, and each write
 * is committed on its own.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("f_rs_set_ini_value", PBGroupType.Function, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__f_rs_set_ini_value : PBFunction_Object
{
	[PBFunctionAttribute("f_rs_set_ini_value", PBModifier.Public, PBFunctionType.Function)]
	public static void f_rs_set_ini_value(PBString a_group, PBString a_name, PBString a_default)
	{
		PBLong l_rc = 0;
		PBString ls_data = PBString.Null;
		PBString ls_group = "";
		PBString ls_name = "";
		PBString ls_val = "";

		// Both keys are upper-cased, and the query compares them with Upper() of the columns. So
		// "Mail"/"host" finds a row stored as "mail"/"Host", and a new row is stored as
		// "MAIL"/"HOST".
		ls_group = ((PBString)PBSystemFunctions.Upper (a_group));
		ls_name = ((PBString)PBSystemFunctions.Upper (a_name));
		ls_val = a_default;

		IPBValue[] l_out = new IPBValue[] {ls_data};
		PBSQL.Select (PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select ini_data     from sr_elrilin_ini    WHERE Upper (ini_group)= ", "    and Upper (ini_name)= ", " "}, new IPBValue[] {ls_group, ls_name}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_group, ls_name}, l_out, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_data = (PBString)l_out[0];
		l_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;

	/* Insert setting if required */
	if (l_rc != 0) {
		ls_data = ls_val;

		c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
		
	    PBSQL.Insert (PBSession.CurrentSession.rtthis, new DBStatement(new string[] {"insert INTO sr_elrilin_ini    (ini_group,   ini_name,   ini_data)   VALUES (", ",   ", ",   ", ")"}, new IPBValue[] {ls_group, ls_name, ls_data}), new IPBValue[] {ls_group, ls_name, ls_data}, c__traveller.GetCurrentApplication().sqlca);
		l_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;

		PBSQL.Commit (PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		l_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = true;
		return;
	}

	c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
	
    // The update matches every row whose group and name agree ignoring case, so duplicate rows all
    // receive the same value.
    PBSQL.Update (PBSession.CurrentSession.rtthis, new DBStatement(new string[] {"update sr_elrilin_ini    SET ini_data = ", "    WHERE Upper (ini_group)= ", "    and Upper (ini_name)= ", " "}, new IPBValue[] {ls_val, ls_group, ls_name}), new IPBValue[] {ls_val, ls_group, ls_name}, c__traveller.GetCurrentApplication().sqlca);
	l_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
	
    PBSQL.Commit (PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
	l_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
	c__traveller.GetCurrentApplication().sqlca.AutoCommit = true;
}

public c__f_rs_set_ini_value()
{
}
}
