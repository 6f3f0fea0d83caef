/*
 * Looks up the display name of a function for a service, request and function code in
 * sr_request_fncts. It returns "" when no function code is given, the name when the select sets
 * SQLCode to 0, and null otherwise, for example when no row matches.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroupAttribute("f_rs_get_function_type", (PBGroupType)5, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__f_rs_get_function_type : PBFunction_Object
{
	[PBFunctionAttribute("f_rs_get_function_type", PBModifier.None, (PBFunctionType)4)]
	public static PBString f_rs_get_function_type(PBString a_service, PBString a_request, PBString a_function)
	{
		PBLong sqlCode = PBLong.DefaultValue;
		PBString result = PBString.DefaultValue;
		PBString functionName = PBString.DefaultValue;

		// A null or empty code skips the query entirely and yields "", not null.
		if ((bool)(PBSystemFunctions.IsNull((PBAny)a_function) | a_function == new PBString("")))
		{
			result = new PBString("");
		}
		else
		{
			IPBValue[] outputs = new IPBValue[] { functionName };
			IntPtr rtThis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
			DBStatement query = new DBStatement(
				new string[]
				{
					"select function_name     from sr_request_fncts    WHERE service_code = ",
					"    AND request_code = ",
					"    AND function_code = ",
					" "
				},
				new IPBValue[] { a_service, a_request, a_function });
			DBStatement select = new DBStatement(query, new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
			PBDataType[] types = new PBDataType[] { PBDataType.String };
			// The three codes are bound into the WHERE clause in the same order as the text pieces
			// around them.
			PBSQL.Select(rtThis, select, new IPBValue[] { a_service, a_request, a_function }, outputs, types, c__traveller.GetCurrentApplication().sqlca);
			functionName = (PBString)outputs[0];

			sqlCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// Any non-zero SQLCode gives null, whether the row is missing or the query failed.
			// Callers must handle null, as f_rs_get_formatted_doc_title does with EmptyIfNull.
			if ((bool)(sqlCode == (PBLong)new PBInt(0)))
			{
				result = functionName;
			}
			else
			{
				result.SetNull();
			}
		}
		return result;
	}

	public c__f_rs_get_function_type()
	{
	}
}
