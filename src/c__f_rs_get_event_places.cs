/// <summary>
/// Sums the numeric values recorded for the user-defined field named Attendees across the requests
/// that match a service, request and function code. It first finds the field's number in
/// sr_serv_udf. It tries the service-wide entry (request and function both '*ALL*'), then the
/// request-wide entry, then the exact function entry, and stops at the first positive number. That
/// choice fixes a level code of S, R or F and the key values used later. With a field found, one of
/// two cursors walks the matching sr_req_udf rows at that level and adds each numeric data_value to
/// the total, which is 0 when nothing qualifies.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("f_rs_get_event_places", (Sybase.PowerBuilder.PBGroupType)5, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", (string)null)]
public class c__f_rs_get_event_places : Sybase.PowerBuilder.PBFunction_Object {
	[Sybase.PowerBuilder.PBFunctionAttribute("f_rs_get_event_places", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)4)]
	public static Sybase.PowerBuilder.PBInt
	f_rs_get_event_places(Sybase.PowerBuilder.PBString a_service_code, Sybase.PowerBuilder.PBString a_request_code, Sybase.PowerBuilder.PBString a_function_code)

	{Sybase.PowerBuilder.PBInt i_ret = Sybase.PowerBuilder.PBInt.DefaultValue; Sybase.PowerBuilder.PBLong l_udf_no_2 = Sybase.PowerBuilder.PBLong.DefaultValue; Sybase.PowerBuilder.PBLong l_udf_no = Sybase.PowerBuilder.PBLong.DefaultValue; Sybase.PowerBuilder.PBString s_udf_value = Sybase.PowerBuilder.PBString.DefaultValue; Sybase.PowerBuilder.PBString s_udf_name = Sybase.PowerBuilder.PBString.DefaultValue; Sybase.PowerBuilder.PBString s_level = Sybase.PowerBuilder.PBString.DefaultValue; Sybase.PowerBuilder.PBString s_l_service = Sybase.PowerBuilder.PBString.DefaultValue; Sybase.PowerBuilder.PBString s_l_request = Sybase.PowerBuilder.PBString.DefaultValue; Sybase.PowerBuilder.PBString s_l_function = Sybase.PowerBuilder.PBString.DefaultValue; Sybase.PowerBuilder.DB.DBCursor dbc_profiles_all_req = null; Sybase.PowerBuilder.DB.DBCursor dbc_profiles_all_req_func = null; 
// All three lookups select by this exact udf_name, so a level only counts if it registers the
// field under this spelling.
s_udf_name = new Sybase.PowerBuilder.PBString("Attendees");
{Sybase.PowerBuilder.IPBValue[] service_udf_values = new Sybase.PowerBuilder.IPBValue[1];
service_udf_values[0] = l_udf_no;

// Session runtime handle passed to the PBSQL call in this block.
nint rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;

/* SELECT INTO */
string[] service_udf_sql =  {
	"select udf_no" + Sybase.PowerBuilder.Common.PBConstants.NL + 
	"    from sr_serv_udf" + Sybase.PowerBuilder.Common.PBConstants.NL + 
	"   where service_code = ",
	" and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
	"         request_code = '*ALL*' and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
	"         function_code = '*ALL*' and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
	"         udf_name = ",
	" "};
// The SQL text is split into fragments with one bound argument between each pair, so these two
// arguments fill the service_code and udf_name slots in order; adding a condition needs one more
// fragment and one more argument at the matching position.
Sybase.PowerBuilder.IPBValue[] service_udf_sql_args = new Sybase.PowerBuilder.IPBValue[2];
service_udf_sql_args[0] = a_service_code;
service_udf_sql_args[1] = s_udf_name;
Sybase.PowerBuilder.DB.DBStatement service_udf_statement = new Sybase.PowerBuilder.DB.DBStatement(service_udf_sql,service_udf_sql_args);
// One output descriptor for the single selected column, udf_no.
Sybase.PowerBuilder.DB.DBOutputVarInfo[] service_udf_output_info = new Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
service_udf_output_info[0] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
Sybase.PowerBuilder.DB.DBStatement service_udf_select_statement = new Sybase.PowerBuilder.DB.DBStatement(service_udf_statement,service_udf_output_info);
// The same values are passed again as the runtime inputs to Select, so this array must stay in the
// same order as service_udf_sql_args.
Sybase.PowerBuilder.IPBValue[] service_udf_input_array = new Sybase.PowerBuilder.IPBValue[2];
service_udf_input_array[0] = a_service_code;
service_udf_input_array[1] = s_udf_name;
Sybase.PowerBuilder.IPBValue[] service_udf_inputs = service_udf_input_array;
Sybase.PowerBuilder.IPBValue[] service_udf_outputs = service_udf_values;
Sybase.PowerBuilder.PBDataType[] service_udf_types = new Sybase.PowerBuilder.PBDataType[1];
// The single output column, udf_no, is read into l_udf_no through service_udf_values. If no row
// matches, l_udf_no keeps its default and the check below then falls through to the request-level
// lookup.
service_udf_types[0] = Sybase.PowerBuilder.PBDataType.Long;
// Runs the single-row select through the application's sqlca transaction object, the same one the
// cursors below use.
Sybase.PowerBuilder.DB.PBSQL.Select(rtthis, service_udf_select_statement, service_udf_inputs, service_udf_outputs, service_udf_types, c__traveller.GetCurrentApplication().sqlca);
l_udf_no = (Sybase.PowerBuilder.PBLong)(service_udf_values[0]);}

// Only a positive number counts as found, so a zero or negative udf_no moves on to the next level;
// a service-level entry wins even when the request or function level also defines the field.
if ((Sybase.PowerBuilder.PBBool)((l_udf_no > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt((short)(0)))))//THEN
{
	// Level S still keeps the request code as a key, so the summing cursor below filters on the
	// given request as well as the service; the empty function key selects the first cursor.
	s_level = new Sybase.PowerBuilder.PBString("S");
	s_l_service = a_service_code;
	s_l_request = a_request_code;
	s_l_function = new Sybase.PowerBuilder.PBString("");}
else
{
	{Sybase.PowerBuilder.IPBValue[] request_udf_values = new Sybase.PowerBuilder.IPBValue[1];
	request_udf_values[0] = l_udf_no;

	nint rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;

	/* SELECT INTO */
	string[] request_udf_sql =  {
		"select udf_no" + Sybase.PowerBuilder.Common.PBConstants.NL + 
		"    from sr_serv_udf" + Sybase.PowerBuilder.Common.PBConstants.NL + 
		"   where service_code = ",
		" and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
		"         request_code = ",
		" and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
		"         function_code = '*ALL*' and" + Sybase.PowerBuilder.Common.PBConstants.NL + 
		"         udf_name = ",
		" "};
	// Three arguments fill the service_code, request_code and udf_name slots in that order.
	Sybase.PowerBuilder.IPBValue[] request_udf_sql_args = new Sybase.PowerBuilder.IPBValue[3];
	request_udf_sql_args[0] = a_service_code;
	request_udf_sql_args[1] = a_request_code;
	request_udf_sql_args[2] = s_udf_name;
	Sybase.PowerBuilder.DB.DBStatement request_udf_statement = new Sybase.PowerBuilder.DB.DBStatement(request_udf_sql,request_udf_sql_args);
	Sybase.PowerBuilder.DB.DBOutputVarInfo[] request_udf_output_info = new Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
	request_udf_output_info[0] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
	Sybase.PowerBuilder.DB.DBStatement request_udf_select_statement = new Sybase.PowerBuilder.DB.DBStatement(request_udf_statement,request_udf_output_info);
	Sybase.PowerBuilder.IPBValue[] request_udf_input_array = new Sybase.PowerBuilder.IPBValue[3];
	request_udf_input_array[0] = a_service_code;
	request_udf_input_array[1] = a_request_code;
	request_udf_input_array[2] = s_udf_name;
	Sybase.PowerBuilder.IPBValue[] request_udf_inputs = request_udf_input_array;
	Sybase.PowerBuilder.IPBValue[] request_udf_outputs = request_udf_values;
	Sybase.PowerBuilder.PBDataType[] request_udf_types = new Sybase.PowerBuilder.PBDataType[1];
	request_udf_types[0] = Sybase.PowerBuilder.PBDataType.Long;
	// Overwrites l_udf_no with this level's result, so the service-level value no longer matters
	// past this point.
	Sybase.PowerBuilder.DB.PBSQL.Select(rtthis, request_udf_select_statement, request_udf_inputs, request_udf_outputs, request_udf_types, c__traveller.GetCurrentApplication().sqlca);
	l_udf_no = (Sybase.PowerBuilder.PBLong)(request_udf_values[0]);}

	// Same positive test as the service level; failing it falls through to the exact function
	// lookup.
	if ((Sybase.PowerBuilder.PBBool)((l_udf_no > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt((short)(0)))))//THEN
	{
		// As at level S, the empty function key sends the sum through the cursor that matches
		// requests whose function_code is empty or null.
		s_level = new Sybase.PowerBuilder.PBString("R");
		s_l_service = a_service_code;
		s_l_request = a_request_code;
		s_l_function = new Sybase.PowerBuilder.PBString("");}
	else
	{
		{Sybase.PowerBuilder.IPBValue[] function_udf_values = new Sybase.PowerBuilder.IPBValue[1];
		function_udf_values[0] = l_udf_no;

		nint rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;

		/* SELECT INTO */
		string[] function_udf_sql =  {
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
		// Four arguments fill the service_code, request_code, function_code and udf_name slots in
		// order.
		Sybase.PowerBuilder.IPBValue[] function_udf_sql_args = new Sybase.PowerBuilder.IPBValue[4];
		function_udf_sql_args[0] = a_service_code;
		function_udf_sql_args[1] = a_request_code;
		function_udf_sql_args[2] = a_function_code;
		function_udf_sql_args[3] = s_udf_name;
		Sybase.PowerBuilder.DB.DBStatement function_udf_statement = new Sybase.PowerBuilder.DB.DBStatement(function_udf_sql,function_udf_sql_args);
		Sybase.PowerBuilder.DB.DBOutputVarInfo[] function_udf_output_info = new Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
		function_udf_output_info[0] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
		Sybase.PowerBuilder.DB.DBStatement function_udf_select_statement = new Sybase.PowerBuilder.DB.DBStatement(function_udf_statement,function_udf_output_info);
		Sybase.PowerBuilder.IPBValue[] function_udf_input_array = new Sybase.PowerBuilder.IPBValue[4];
		function_udf_input_array[0] = a_service_code;
		function_udf_input_array[1] = a_request_code;
		function_udf_input_array[2] = a_function_code;
		function_udf_input_array[3] = s_udf_name;
		Sybase.PowerBuilder.IPBValue[] function_udf_inputs = function_udf_input_array;
		Sybase.PowerBuilder.IPBValue[] function_udf_outputs = function_udf_values;
		Sybase.PowerBuilder.PBDataType[] function_udf_types = new Sybase.PowerBuilder.PBDataType[1];
		function_udf_types[0] = Sybase.PowerBuilder.PBDataType.Long;
		Sybase.PowerBuilder.DB.PBSQL.Select(rtthis, function_udf_select_statement, function_udf_inputs, function_udf_outputs, function_udf_types, c__traveller.GetCurrentApplication().sqlca);
		l_udf_no = (Sybase.PowerBuilder.PBLong)(function_udf_values[0]);}

		// If this last lookup also fails, s_level and the three keys keep their defaults and
		// l_udf_no is not positive, so the summing section below is skipped.
		if ((Sybase.PowerBuilder.PBBool)((l_udf_no > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt((short)(0)))))//THEN
		{
			// Only this branch sets the function key from the caller; if a_function_code is itself
			// empty, the first cursor is still chosen below.
			s_level = new Sybase.PowerBuilder.PBString("F");
			s_l_service = a_service_code;
			s_l_request = a_request_code;
			s_l_function = a_function_code;}}
}
// The total starts at 0 so a field with no matching rows, or with no level at all, returns 0.
i_ret = new Sybase.PowerBuilder.PBInt((short)(0));

// l_udf_no is positive exactly when one of the three branches set s_level and the keys, because
// the lookup chain stops at the first positive result.
if ((Sybase.PowerBuilder.PBBool)((l_udf_no > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt((short)(0)))))//THEN
{
	// An empty function key means level S or R (or an empty a_function_code at level F) and picks
	// the cursor whose where clause also accepts a null function_code.
	if ((Sybase.PowerBuilder.PBBool)((s_l_function == new Sybase.PowerBuilder.PBString(""))))//THEN
	{
		// Binds five values in order to five slots: service, request, function, level code and
		// field number. With s_l_function empty, the function test matches rows whose
		// function_code equals the empty string or is null.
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

		// Opens the cursor; rows are then read one at a time by the fetch loop.
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dbc_profiles_all_req);

		// l_udf_no_2 is reused as the fetch status, and starting it at 0 lets the loop make its
		// first fetch.
		l_udf_no_2 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt((short)(0));
		// Loops while the last fetch left SQLCode at 0; end of rows (100) or an error (-1) ends it
		// without adding that fetch's value.
		while ((Sybase.PowerBuilder.PBBool)((l_udf_no_2 == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt((short)(0)))))
		{
			{Sybase.PowerBuilder.IPBValue[] all_req_data_values = new Sybase.PowerBuilder.IPBValue[1];
			all_req_data_values[0] = s_udf_value;

			nint rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;

			// Reads the next row's data_value as a string into the seeded one-element output
			// array.
			Sybase.PowerBuilder.DB.PBSQL.Fetch(rtthis, dbc_profiles_all_req, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[1] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }, Sybase.PowerBuilder.DB.DBFetchDirection.NEXT), new Sybase.PowerBuilder.PBDataType[1] { Sybase.PowerBuilder.PBDataType.String }, all_req_data_values);

			s_udf_value = (Sybase.PowerBuilder.PBString)(all_req_data_values[0]);}
			// The status is taken straight after the fetch, before anything else can change sqlca.
			l_udf_no_2 = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// Adds only values that fetched with SQLCode 0 and pass IsNumber, so text is skipped:
			// data_value rows '3', 'n/a' and '5' give 3 + 5 = 8.
			if ((Sybase.PowerBuilder.PBBool)((l_udf_no_2 == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt((short)(0))) && (Sybase.PowerBuilder.PBBool)(Sybase.PowerBuilder.PBSystemFunctions.IsNumber((Sybase.PowerBuilder.PBAny)s_udf_value))))//THEN
			{
				// The sum is formed as a long and converted back to the int result.
				i_ret = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)i_ret + (Sybase.PowerBuilder.PBLong)Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)s_udf_value));}
		}
		// Closes the cursor once the loop ends, whether the rows ran out or the fetch failed.
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dbc_profiles_all_req);}
	else
	{
		// Same query but with an exact function_code match, so at level F rows with a null
		// function_code are left out.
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

		l_udf_no_2 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt((short)(0));
		// Same fetch-and-sum loop as the first cursor, with the status again kept in l_udf_no_2.
		while ((Sybase.PowerBuilder.PBBool)((l_udf_no_2 == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt((short)(0)))))
		{
			{Sybase.PowerBuilder.IPBValue[] all_req_func_data_values = new Sybase.PowerBuilder.IPBValue[1];
			all_req_func_data_values[0] = s_udf_value;

			nint rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;

			Sybase.PowerBuilder.DB.PBSQL.Fetch(rtthis, dbc_profiles_all_req_func, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[1] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }, Sybase.PowerBuilder.DB.DBFetchDirection.NEXT), new Sybase.PowerBuilder.PBDataType[1] { Sybase.PowerBuilder.PBDataType.String }, all_req_func_data_values);

			s_udf_value = (Sybase.PowerBuilder.PBString)(all_req_func_data_values[0]);}

			l_udf_no_2 = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((Sybase.PowerBuilder.PBBool)((l_udf_no_2 == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt((short)(0))) && (Sybase.PowerBuilder.PBBool)(Sybase.PowerBuilder.PBSystemFunctions.IsNumber((Sybase.PowerBuilder.PBAny)s_udf_value))))//THEN
			{
				i_ret = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)i_ret + (Sybase.PowerBuilder.PBLong)Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)s_udf_value));}
		}
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dbc_profiles_all_req_func);}}
// Returns 0 instead of null if the total ended up null.
if ((Sybase.PowerBuilder.PBBool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)i_ret)))//THEN
{
	i_ret = new Sybase.PowerBuilder.PBInt((short)(0));}

return i_ret;}
} // close c__f_rs_get_event_places
