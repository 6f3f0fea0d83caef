/*
 * Looks up the trimmed locality name for a locality code in sr_locality, and returns the code
 * itself whenever the select does not report success.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
[Sybase.PowerBuilder.PBGroup("f_rs_get_str_locality", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl")]
public class c__f_rs_get_str_locality : Sybase.PowerBuilder.PBFunction_Object
{
	[Sybase.PowerBuilder.PBFunction("f_rs_get_str_locality", PBModifier.Public, PBFunctionType.Function)]
	public static Sybase.PowerBuilder.PBString f_rs_get_str_locality(Sybase.PowerBuilder.PBString a_locality)
	{
		PBLong l_ret = PBLong.DefaultValue;
		PBString l_locality_code = PBString.DefaultValue;
		PBString l_locality = PBString.DefaultValue;
		PBString l_locality_name = PBString.DefaultValue;
		l_locality = new PBString("");
		l_locality_code = a_locality;
		// A null input is bound as an empty string, so the WHERE clause compares against an empty
		// code rather than null.
		if ( (bool) (PBSystemFunctions.IsNull( l_locality_code )) )
		{
			l_locality_code = new PBString("");
		}
		IPBValue[] l_outputs = new IPBValue[] {
		l_locality_name};
		PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
		"select locality_name" +
		"     from sr_locality" +
		"    WHERE locality_code = ",
		" "}, new Sybase.PowerBuilder.IPBValue[] {
		l_locality_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
		new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[] {
		l_locality_code}, l_outputs, new PBDataType[] {
		PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		l_locality_name = (PBString) l_outputs[0];
		// Only SQLCode 0, a row read without error, gives the trimmed name. A missing row and a
		// database error both return the code passed in, so callers cannot tell the two apart from
		// the result.
		l_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if ( (bool) (l_ret == 0) )
		{
			l_locality = PBSystemFunctions.Trim( l_locality_name );
		}
		else
		{
			l_locality = l_locality_code;
		}
		return (l_locality);
    }

	public c__f_rs_get_str_locality()
	{
	}
}
