/*
 * Reads one setting from the sr_elrilin_ini table by group and name and falls back to the caller's
 * default when the lookup fails. On that fallback it also inserts the default under the
 * upper-cased keys and commits it, so the next call with the same keys finds the row. A null
 * result becomes an empty string before returning.
 */
using System;
using System.Runtime.CompilerServices;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("f_rs_get_ini_value", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__f_rs_get_ini_value : PBFunction_Object
{
	[PBFunction("f_rs_get_ini_value", PBModifier.Public, PBFunctionType.Function)]
	public static PBString f_rs_get_ini_value(PBString a_group, PBString a_name, PBString a_default)
	{
		PBLong li_sqlcode = PBLong.DefaultValue;
		PBString ls_setting = PBString.DefaultValue;
		PBString ls_group = PBString.DefaultValue;
		PBString ls_name = PBString.DefaultValue;
		PBString ls_default = PBString.DefaultValue;

		// Both keys are upper-cased, and the query compares them with Upper() of the columns, so
		// "Mail"/"host" and "MAIL"/"HOST" find the same row. The insert below stores these
		// upper-cased forms.
		ls_group = PBSystemFunctions.Upper(a_group);
		ls_name = PBSystemFunctions.Upper(a_name);
		ls_default = a_default;
		IPBValue[] lv_outputs = new IPBValue[] { ls_setting };
		DBStatement lst_select = new DBStatement(new string[] { "select ini_data" + "     from sr_elrilin_ini" + "    WHERE Upper (ini_group)= ", "    and Upper (ini_name)= ", " " }, new IPBValue[] { ls_group, ls_name });
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(lst_select, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_group, ls_name }, lv_outputs, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
		ls_setting = (PBString)lv_outputs[0];
		li_sqlcode = (PBLong)(c__traveller.GetCurrentApplication().sqlca.SQLCode);
		// Any nonzero code takes the default path and writes a new row, whether no row matched or
		// the database reported an error.
		if ((bool)(li_sqlcode != (PBLong)new PBInt(0)))
		{
			ls_setting = ls_default;
			// AutoCommit is switched off around the insert so that the explicit Commit below ends
			// the unit. It is set back to true afterwards.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "insert INTO sr_elrilin_ini" + "    (ini_group," + "   ini_name," + "   ini_data)" + "   VALUES (", ",   ", ",   ", ")" }, new IPBValue[] { ls_group, ls_name, ls_setting }), new IPBValue[] { ls_group, ls_name, ls_setting }, c__traveller.GetCurrentApplication().sqlca);
			li_sqlcode = (PBLong)(c__traveller.GetCurrentApplication().sqlca.SQLCode);
			PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			li_sqlcode = (PBLong)(c__traveller.GetCurrentApplication().sqlca.SQLCode);
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		}
		if ((bool)PBSystemFunctions.IsNull(ls_setting))
		{
			ls_setting = new PBString("");
		}
		return ls_setting;
	}

	public c__f_rs_get_ini_value()
	{
	}
}
