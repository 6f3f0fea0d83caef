using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;


[PBGroupAttribute("f_set_othr_no", PBGroupType.UserObject, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__f_set_othr_no : PBFunction_Object
{

	[PBFunctionAttribute("f_set_othr_no", PBModifier.Default, PBFunctionType.Private_)]
	public static PBLong f_set_othr_no()
	{
		PBLong ln_err = PBLong.DefaultValue;
		PBLong ln_other_no = PBLong.DefaultValue;
		PBLong ln_str = PBLong.DefaultValue;
		// local variable declarations;
		
		IPBValue[] lv_other_no = new IPBValue[] {ln_other_no};
		// The select has no where clause, so it relies on sr_parameters holding a single row.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select next_other_id     from sr_parameters "}, null), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), null, lv_other_no, new PBDataType[] {PBLong.DataType}, c__traveller.GetCurrentApplication().sqlca);
		ln_other_no = (PBLong)lv_other_no[0];
		// select next number;
		ln_err = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// If the select fails the counter is not changed, and the possibly unset number is still
		// returned.
		if (ln_err == (PBLong)new PBInt(0))
		{
			// The stored value is the number being handed out now, so it is returned and the table
			// gets it plus one, e.g. 1041 is returned and 1042 stored.
			ln_str = ln_other_no + (PBLong)new PBInt(1);
			// set new number allocated;
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[] {"update sr_parameters    SET next_other_id = ", " "}, new IPBValue[] {ln_str}), new IPBValue[] {ln_str}, c__traveller.GetCurrentApplication().sqlca);
			// check for error;
			ln_err = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if (ln_err != (PBLong)new PBInt(0))
			{
				PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
				return ln_err;
			}
			// The commit's result does not change what is returned.
			PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			// check for error;
			ln_err = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		}
		return ln_other_no;
	}
  	public c__f_set_othr_no ()
	{
	}

}
