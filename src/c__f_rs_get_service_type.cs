/*
 * Translates a service code into its trimmed name from sr_service_types, and falls back to the
 * code itself when the lookup does not succeed.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
[Sybase.PowerBuilder.PBGroup("f_rs_get_service_type", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl")]
public class c__f_rs_get_service_type : Sybase.PowerBuilder.PBFunction_Object
{
	[Sybase.PowerBuilder.PBFunction("f_rs_get_service_type", PBModifier.Public, PBFunctionType.Function)]
	public static Sybase.PowerBuilder.PBString f_rs_get_service_type(Sybase.PowerBuilder.PBString a_service)
	{
		PBLong l_ret = PBLong.DefaultValue;
		PBString l_service_code = PBString.DefaultValue;
		PBString l_service = PBString.DefaultValue;
		PBString l_service_name = PBString.DefaultValue;
		l_service = new PBString("");
		l_service_code = a_service;
		// A null code is replaced by an empty string before it is bound into the WHERE clause, so
		// a null argument is looked up as the empty code and returns an empty string when that
		// finds no row.
		if ( (bool) (PBSystemFunctions.IsNull( l_service_code )) )
		{
			l_service_code = new PBString("");
		}
		IPBValue[] l_outputs = new IPBValue[] {
		l_service_name};
		PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
		"select service_name" +
		"     from sr_service_types" +
		"    WHERE service_code = ",
		" "}, new Sybase.PowerBuilder.IPBValue[] {
		l_service_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
		new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[] {
		l_service_code}, l_outputs, new PBDataType[] {
		PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		l_service_name = (PBString) l_outputs[0];
		l_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// SQLCode 0 means a row was read. Any other code, such as no row for the code, returns the
		// code unchanged, so an unknown code X1 comes back as X1.
		if ( (bool) (l_ret == 0) )
		{
			l_service = PBSystemFunctions.Trim( l_service_name );
		}
		else
		{
			l_service = l_service_code;
		}
		return (l_service);
    }

	public c__f_rs_get_service_type()
	{
	}
}
