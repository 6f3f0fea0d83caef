/*
 * Resolves a street code to its street name in sr_unique_street, trimming surrounding blanks, and
 * echoes the code back when no name is read.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
[Sybase.PowerBuilder.PBGroup("f_rs_get_str_name", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl")]
public class c__f_rs_get_str_name : Sybase.PowerBuilder.PBFunction_Object
{
	[Sybase.PowerBuilder.PBFunction("f_rs_get_str_name", PBModifier.Public, PBFunctionType.Function)]
	public static Sybase.PowerBuilder.PBString f_rs_get_str_name(Sybase.PowerBuilder.PBString a_street)
	{
		PBLong l_ret = PBLong.DefaultValue;
		PBString l_street_code = PBString.DefaultValue;
		PBString l_street = PBString.DefaultValue;
		PBString l_street_name = PBString.DefaultValue;
		l_street = new PBString("");
		l_street_code = a_street;
		if ( (bool) (PBSystemFunctions.IsNull( l_street_code )) )
		{
			l_street_code = new PBString("");
		}
		// The select fills this one-slot array, and the name is taken from slot 0 after the call
		// rather than from the local the array was created from.
		IPBValue[] l_outputs = new IPBValue[] {
		l_street_name};
		PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
		"select street_name" +
		"     from sr_unique_street" +
		"    WHERE street_code = ",
		" "}, new Sybase.PowerBuilder.IPBValue[] {
		l_street_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
		new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[] {
		l_street_code}, l_outputs, new PBDataType[] {
		PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		l_street_name = (PBString) l_outputs[0];
		l_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// Any non-zero SQLCode, including the not-found case, leaves the result as the input code.
		// A null input returns an empty string unless a row has an empty street_code.
		if ( (bool) (l_ret == 0) )
		{
			l_street = PBSystemFunctions.Trim( l_street_name );
		}
		else
		{
			l_street = l_street_code;
		}
		return (l_street);
    }

	public c__f_rs_get_str_name()
	{
	}
}
