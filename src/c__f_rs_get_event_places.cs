/// <summary>
/// Sums the numeric "Attendees" values held on the service requests that match the given service,
/// request and function codes. The field definition is searched from the broadest level to the
/// narrowest: service with request and function both '*ALL*', then the given request with function
/// '*ALL*', then all three codes. The first level that gives a udf_no above zero wins. The result
/// is 0 when no level defines the field or no stored value is numeric.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("f_rs_get_event_places", (Sybase.PowerBuilder.PBGroupType)5, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", (string)null)]
public class c__f_rs_get_event_places : Sybase.PowerBuilder.PBFunction_Object {
	[Sybase.PowerBuilder.PBFunctionAttribute("f_rs_get_event_places", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)4)]
	public static Sybase.PowerBuilder.PBInt
	f_rs_get_event_places(Sybase.PowerBuilder.PBString a_service_code, Sybase.PowerBuilder.PBString a_request_code, Sybase.PowerBuilder.PBString a_function_code)

	{Sybase.PowerBuilder.PBInt i_ret = Sybase.PowerBuilder.PBInt.DefaultValue; Sybase.PowerBuilder.PBLong l_udf_no_2 = Sybase.PowerBuilder.PBLong.DefaultValue; Sybase.PowerBuilder.PBLong l_udf_no = Sybase.PowerBuilder.PBLong.DefaultValue; Sybase.PowerBuilder.PBString s_udf_value = Sybase.PowerBuilder.PBString.DefaultValue; Sybase.PowerBuilder.PBString s_udf_name = Sybase.PowerBuilder.PBString.DefaultValue; Sybase.PowerBuilder.PBString s_level = Sybase.PowerBuilder.PBString.DefaultValue; Sybase.PowerBuilder.PBString s_l_service = Sybase.PowerBuilder.PBString.DefaultValue; Sybase.PowerBuilder.PBString s_l_request = Sybase.PowerBuilder.PBString.DefaultValue; Sybase.PowerBuilder.PBString s_l_function = Sybase.PowerBuilder.PBString.DefaultValue; Sybase.PowerBuilder.DB.DBCursor dbc_profiles_all_req = null; Sybase.PowerBuilder.DB.DBCursor dbc_profiles_all_req_func = null; 
// This name must match sr_serv_udf.udf_name exactly, because all three lookups filter on it.
s_udf_name = new Sybase.PowerBuilder.PBString("Attendees");
{Sybase.PowerBuilder.IPBValue[] __DBVAR_1 = new Sybase.PowerBuilder.IPBValue[1];
__DBVAR_1[0] = l_udf_no;

nint rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;

/* SELECT INTO */
string[] spSelect_1 =  {
	"select udf_no" + Sybase.PowerBuilder.Common.PBConstants.NL + 
	"    from sr_serv_udf" + Sybase.PowerBuilder.Common.PBConstants.NL + 
	"   where service_code = ",
	" and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
	"         request_code = '*ALL*' and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
	"         function_code = '*ALL*' and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
	"         udf_name = ",
	" "};
// The order of the parameters follows the order of the placeholders between the SQL fragments:
// service code first, then udf_name.
Sybase.PowerBuilder.IPBValue[] spParm_1 = new Sybase.PowerBuilder.IPBValue[2];
spParm_1[0] = a_service_code;
spParm_1[1] = s_udf_name;
Sybase.PowerBuilder.DB.DBStatement spDBStmt_1 = new Sybase.PowerBuilder.DB.DBStatement(spSelect_1,spParm_1);
Sybase.PowerBuilder.DB.DBOutputVarInfo[] spOutVarInfo_1 = new Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
spOutVarInfo_1[0] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
Sybase.PowerBuilder.DB.DBStatement spDBStmt_Sql_1 = new Sybase.PowerBuilder.DB.DBStatement(spDBStmt_1,spOutVarInfo_1);
Sybase.PowerBuilder.IPBValue[] spInVarArray_1 = new Sybase.PowerBuilder.IPBValue[2];
spInVarArray_1[0] = a_service_code;
spInVarArray_1[1] = s_udf_name;
Sybase.PowerBuilder.IPBValue[] spInVars_1 = spInVarArray_1;
Sybase.PowerBuilder.IPBValue[] spOutVars_1 = __DBVAR_1;
Sybase.PowerBuilder.PBDataType[] spOutTypes_1 = new Sybase.PowerBuilder.PBDataType[1];
// The single output column, udf_no, is read into l_udf_no through __DBVAR_1. If no row matches,
// l_udf_no keeps its default and the check below then falls through to the request-level lookup.
spOutTypes_1[0] = Sybase.PowerBuilder.PBDataType.Long;
Sybase.PowerBuilder.DB.PBSQL.Select(rtthis, spDBStmt_Sql_1, spInVars_1, spOutVars_1, spOutTypes_1, c__traveller.GetCurrentApplication().sqlca);
l_udf_no = (Sybase.PowerBuilder.PBLong)(__DBVAR_1[0]);}

// A udf_no above zero means the field is defined for every request and function of this service.
// The level is recorded as "S", and the function code is set to empty so that the cursor chosen
// later is the one that accepts any function code.
if ((Sybase.PowerBuilder.PBBool)((l_udf_no > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt((short)(0)))))//THEN
{
	s_level = new Sybase.PowerBuilder.PBString("S");
	s_l_service = a_service_code;
	s_l_request = a_request_code;
	s_l_function = new Sybase.PowerBuilder.PBString("");}
else
{
	{Sybase.PowerBuilder.IPBValue[] __DBVAR_2 = new Sybase.PowerBuilder.IPBValue[1];
	__DBVAR_2[0] = l_udf_no;

	nint rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;

	/* SELECT INTO */
	string[] spSelect_2 =  {
		"select udf_no" + Sybase.PowerBuilder.Common.PBConstants.NL + 
		"    from sr_serv_udf" + Sybase.PowerBuilder.Common.PBConstants.NL + 
		"   where service_code = ",
		" and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
		"         request_code = ",
		" and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
		"         function_code = '*ALL*' and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
		"         udf_name = ",
		" "};
	// This is the request-level lookup, reached only when the service-level lookup gave no udf_no
	// above zero. The request code now has to match, while the function code still has to be
	// '*ALL*'.
	Sybase.PowerBuilder.IPBValue[] spParm_2 = new Sybase.PowerBuilder.IPBValue[3];
	spParm_2[0] = a_service_code;
	spParm_2[1] = a_request_code;
	spParm_2[2] = s_udf_name;
	Sybase.PowerBuilder.DB.DBStatement spDBStmt_2 = new Sybase.PowerBuilder.DB.DBStatement(spSelect_2,spParm_2);
	Sybase.PowerBuilder.DB.DBOutputVarInfo[] spOutVarInfo_2 = new Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
	spOutVarInfo_2[0] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
	Sybase.PowerBuilder.DB.DBStatement spDBStmt_Sql_2 = new Sybase.PowerBuilder.DB.DBStatement(spDBStmt_2,spOutVarInfo_2);
	Sybase.PowerBuilder.IPBValue[] spInVarArray_2 = new Sybase.PowerBuilder.IPBValue[3];
	spInVarArray_2[0] = a_service_code;
	spInVarArray_2[1] = a_request_code;
	spInVarArray_2[2] = s_udf_name;
	Sybase.PowerBuilder.IPBValue[] spInVars_2 = spInVarArray_2;
	Sybase.PowerBuilder.IPBValue[] spOutVars_2 = __DBVAR_2;
	Sybase.PowerBuilder.PBDataType[] spOutTypes_2 = new Sybase.PowerBuilder.PBDataType[1];
	spOutTypes_2[0] = Sybase.PowerBuilder.PBDataType.Long;
	Sybase.PowerBuilder.DB.PBSQL.Select(rtthis, spDBStmt_Sql_2, spInVars_2, spOutVars_2, spOutTypes_2, c__traveller.GetCurrentApplication().sqlca);
	l_udf_no = (Sybase.PowerBuilder.PBLong)(__DBVAR_2[0]);}

	// At the request level the level is "R" and the function code again stays empty, so the same
	// cursor is used as for level "S".
	if ((Sybase.PowerBuilder.PBBool)((l_udf_no > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt((short)(0)))))//THEN
	{
		s_level = new Sybase.PowerBuilder.PBString("R");
		s_l_service = a_service_code;
		s_l_request = a_request_code;
		s_l_function = new Sybase.PowerBuilder.PBString("");}
	else
	{
		{Sybase.PowerBuilder.IPBValue[] __DBVAR_3 = new Sybase.PowerBuilder.IPBValue[1];
		__DBVAR_3[0] = l_udf_no;

		nint rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;

		/* SELECT INTO */
		string[] spSelect_3 =  {
			"select udf_no" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"    from sr_serv_udf" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"   where service_code = ",
			" and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"         request_code = ",
			" and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"         function_code = ",
			" and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"         udf_name = ",
			" "};
		// This is the narrowest lookup, where all three codes have to match the row exactly.
		Sybase.PowerBuilder.IPBValue[] spParm_3 = new Sybase.PowerBuilder.IPBValue[4];
		spParm_3[0] = a_service_code;
		spParm_3[1] = a_request_code;
		spParm_3[2] = a_function_code;
		spParm_3[3] = s_udf_name;
		Sybase.PowerBuilder.DB.DBStatement spDBStmt_3 = new Sybase.PowerBuilder.DB.DBStatement(spSelect_3,spParm_3);
		Sybase.PowerBuilder.DB.DBOutputVarInfo[] spOutVarInfo_3 = new Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
		spOutVarInfo_3[0] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
		Sybase.PowerBuilder.DB.DBStatement spDBStmt_Sql_3 = new Sybase.PowerBuilder.DB.DBStatement(spDBStmt_3,spOutVarInfo_3);
		Sybase.PowerBuilder.IPBValue[] spInVarArray_3 = new Sybase.PowerBuilder.IPBValue[4];
		spInVarArray_3[0] = a_service_code;
		spInVarArray_3[1] = a_request_code;
		spInVarArray_3[2] = a_function_code;
		spInVarArray_3[3] = s_udf_name;
		Sybase.PowerBuilder.IPBValue[] spInVars_3 = spInVarArray_3;
		Sybase.PowerBuilder.IPBValue[] spOutVars_3 = __DBVAR_3;
		Sybase.PowerBuilder.PBDataType[] spOutTypes_3 = new Sybase.PowerBuilder.PBDataType[1];
		spOutTypes_3[0] = Sybase.PowerBuilder.PBDataType.Long;
		Sybase.PowerBuilder.DB.PBSQL.Select(rtthis, spDBStmt_Sql_3, spInVars_3, spOutVars_3, spOutTypes_3, c__traveller.GetCurrentApplication().sqlca);
		l_udf_no = (Sybase.PowerBuilder.PBLong)(__DBVAR_3[0]);}

		// When this lookup also fails, s_level and the s_l_* variables keep their defaults. The
		// test on l_udf_no after this block then skips the summing, so these unset values are
		// never bound into a cursor.
		if ((Sybase.PowerBuilder.PBBool)((l_udf_no > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt((short)(0)))))//THEN
		{
			s_level = new Sybase.PowerBuilder.PBString("F");
			s_l_service = a_service_code;
			s_l_request = a_request_code;
			s_l_function = a_function_code;}}
}
// The sum starts at 0, so any path that fetches no rows returns 0.
i_ret = new Sybase.PowerBuilder.PBInt((short)(0));

// This test repeats the one above on the same l_udf_no: it is true exactly when one of the three
// lookups found the field.
if ((Sybase.PowerBuilder.PBBool)((l_udf_no > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt((short)(0)))))//THEN
{
	// An empty s_l_function means the field was found at level "S" or "R". Those levels use the
	// cursor that also accepts requests with a null function_code; level "F" demands an exact
	// function_code match.
	if ((Sybase.PowerBuilder.PBBool)((s_l_function == new Sybase.PowerBuilder.PBString(""))))//THEN
	{
		dbc_profiles_all_req = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] { "   select data_value" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"    from sr_requests," + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"   	  sr_req_udf" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"   where sr_requests.request_id = sr_req_udf.request_id and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"   	  sr_requests.service_code = ",
			" and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"   	  sr_requests.request_code = ",
			" and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"   	  (sr_requests.function_code = ",
			" or" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"   	   sr_requests.function_code is null)and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"   	  sr_req_udf.udf_level = ",
			" and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"   	  sr_req_udf.udf_no = ",
			" "}, new Sybase.PowerBuilder.IPBValue[] { s_l_service, s_l_request, s_l_function, s_level, l_udf_no }, c__traveller.GetCurrentApplication().sqlca);
		// The same declaration is tried a second time if the first construction gives null.
		if (dbc_profiles_all_req == null)
			
		{
			dbc_profiles_all_req = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] { "   select data_value" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"    from sr_requests," + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"   	  sr_req_udf" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"   where sr_requests.request_id = sr_req_udf.request_id and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"   	  sr_requests.service_code = ",
			" and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"   	  sr_requests.request_code = ",
			" and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"   	  (sr_requests.function_code = ",
			" or" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"   	   sr_requests.function_code is null)and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"   	  sr_req_udf.udf_level = ",
			" and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"   	  sr_req_udf.udf_no = ",
			" "}, new Sybase.PowerBuilder.IPBValue[] { s_l_service, s_l_request, s_l_function, s_level, l_udf_no }, c__traveller.GetCurrentApplication().sqlca);}

		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dbc_profiles_all_req);

		// The loop keeps going while the last fetch set SQLCode to 0. Setting l_udf_no_2 to 0
		// first makes sure at least one fetch is attempted. Any other SQLCode, whether end of rows
		// or an error, ends the loop, and the cursor is then closed.
		l_udf_no_2 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt((short)(0));
		while ((Sybase.PowerBuilder.PBBool)((l_udf_no_2 == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt((short)(0)))))
		{
			{Sybase.PowerBuilder.IPBValue[] __DBVAR_5 = new Sybase.PowerBuilder.IPBValue[1];
			__DBVAR_5[0] = s_udf_value;

			nint rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;

			// data_value is fetched as a string, so non-numeric text can be skipped instead of
			// making the fetch fail.
			Sybase.PowerBuilder.DB.PBSQL.Fetch(rtthis, dbc_profiles_all_req, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[1] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }, Sybase.PowerBuilder.DB.DBFetchDirection.NEXT), new Sybase.PowerBuilder.PBDataType[1] { Sybase.PowerBuilder.PBDataType.String }, __DBVAR_5);

			s_udf_value = (Sybase.PowerBuilder.PBString)(__DBVAR_5[0]);}
			l_udf_no_2 = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// Only rows that fetched successfully and whose text passes IsNumber are added. For
			// example, values "3", "x" and "2" give 5. The total is built in a long and cast back
			// to a PBInt.
			if ((Sybase.PowerBuilder.PBBool)((l_udf_no_2 == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt((short)(0))) && (Sybase.PowerBuilder.PBBool)(Sybase.PowerBuilder.PBSystemFunctions.IsNumber((Sybase.PowerBuilder.PBAny)s_udf_value))))//THEN
			{
				i_ret = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)i_ret + (Sybase.PowerBuilder.PBLong)Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)s_udf_value));}
		}
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)dbc_profiles_all_req);}
	else
	{
		// This is the function-level cursor: function_code must equal s_l_function, so requests
		// with a null function_code are left out.
		dbc_profiles_all_req_func = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c2", new string[] { "   select data_value" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"    from sr_requests," + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"   	  sr_req_udf" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"   where sr_requests.request_id = sr_req_udf.request_id and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"   	  sr_requests.service_code = ",
			" and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"   	  sr_requests.request_code = ",
			" and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"   	  sr_requests.function_code = ",
			" and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"   	  sr_req_udf.udf_level = ",
			" and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"   	  sr_req_udf.udf_no = ",
			" "}, new Sybase.PowerBuilder.IPBValue[] { s_l_service, s_l_request, s_l_function, s_level, l_udf_no }, c__traveller.GetCurrentApplication().sqlca);
		if (dbc_profiles_all_req_func == null)
			
		{
			dbc_profiles_all_req_func = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c2", new string[] { "   select data_value" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"    from sr_requests," + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"   	  sr_req_udf" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"   where sr_requests.request_id = sr_req_udf.request_id and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"   	  sr_requests.service_code = ",
			" and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"   	  sr_requests.request_code = ",
			" and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"   	  sr_requests.function_code = ",
			" and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"   	  sr_req_udf.udf_level = ",
			" and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
			"   	  sr_req_udf.udf_no = ",
			" "}, new Sybase.PowerBuilder.IPBValue[] { s_l_service, s_l_request, s_l_function, s_level, l_udf_no }, c__traveller.GetCurrentApplication().sqlca);}

		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dbc_profiles_all_req_func);

		// This loop works the same way as the one above: it fetches until SQLCode is no longer 0,
		// adds the numeric values, and then closes the cursor.
		l_udf_no_2 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt((short)(0));
		while ((Sybase.PowerBuilder.PBBool)((l_udf_no_2 == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt((short)(0)))))
		{
			{Sybase.PowerBuilder.IPBValue[] __DBVAR_7 = new Sybase.PowerBuilder.IPBValue[1];
			__DBVAR_7[0] = s_udf_value;

			nint rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;

			Sybase.PowerBuilder.DB.PBSQL.Fetch(rtthis, dbc_profiles_all_req_func, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[1] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }, Sybase.PowerBuilder.DB.DBFetchDirection.NEXT), new Sybase.PowerBuilder.PBDataType[1] { Sybase.PowerBuilder.PBDataType.String }, __DBVAR_7);

			s_udf_value = (Sybase.PowerBuilder.PBString)(__DBVAR_7[0]);}

			l_udf_no_2 = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((Sybase.PowerBuilder.PBBool)((l_udf_no_2 == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt((short)(0))) && (Sybase.PowerBuilder.PBBool)(Sybase.PowerBuilder.PBSystemFunctions.IsNumber((Sybase.PowerBuilder.PBAny)s_udf_value))))//THEN
			{
				i_ret = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)i_ret + (Sybase.PowerBuilder.PBLong)Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)s_udf_value));}
		}
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)dbc_profiles_all_req_func);}}
// If the sum turns out null, 0 is returned instead, so callers always get a number.
if ((Sybase.PowerBuilder.PBBool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)i_ret)))//THEN
{
	i_ret = new Sybase.PowerBuilder.PBInt((short)(0));}

return i_ret;}
} // close c__f_rs_get_event_places
