/*
 * Computes the next position number for a request by taking the highest position number below 900
 * from three tables and adding 10. It reads sr_assigned_to and sr_req_manual_act for the given
 * request, and sr_req_profile for the service and request codes. The oride_ind flag decides
 * whether the profile lookup ignores function_code or matches it exactly. A missing maximum counts
 * as 0, and a chain of comparisons keeps the largest of the three values. Both overloads run the
 * same queries on the current application's sqlca transaction and return the same result for the
 * same request and codes.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using System.Runtime.CompilerServices;
[PBGroupAttribute("f_get_next_act_position_no", PBGroupType.GlobalFunction, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__f_get_next_act_position_no : Sybase.PowerBuilder.PBFunction_Object {
	/// <summary>
	/// Returns one more than ten past the largest of three position maxima. With no matching rows
	/// anywhere the result is 10, since every missing maximum becomes 0.
	/// </summary>
	[PBFunctionAttribute("f_get_next_act_position_no", PBModifier.None, PBFunctionType.Normal)]
	public static PBLong f_get_next_act_position_no(PBLong request_id, PBLong action_id, PBString oride_ind, PBString service_code, PBString request_code, PBString function_code)
	{
		PBLong local_current_pos = default(PBLong), local_act_pos = default(PBLong), local_asgn_to_pos = default(PBLong), local_next_pos = default(PBLong), local_profile_pos = default(PBLong);
		local_current_pos = (PBLong) 0;
		local_act_pos = (PBLong) 0;
		// PBSQL.Select writes the fetched column into this one-slot array, so the value is read
		// back from slot 0 after the call and not from the local.
		IPBValue[] act_pos_out = new IPBValue[1] { local_act_pos };
		// The string fragments are joined around the bound request_id. The filter position_no <
		// 900 leaves out rows numbered 900 and above, so they never raise the result.
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (DBStatement) new DBStatement(new DBStatement(new string[2] { "select Max (position_no)    from sr_assigned_to    where request_id = ", "    and position_no < 900 " }, new IPBValue[1] { request_id }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) }), new IPBValue[1] { request_id }, act_pos_out, new PBDataType[1] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
		local_act_pos = (PBLong) act_pos_out[0];

		// MAX over no matching rows yields SQL NULL. Mapping it to 0 lets the comparisons below
		// treat an empty table as the lowest value.
		if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny) local_act_pos)) {
			local_act_pos = (PBLong) 0;
		}

		local_asgn_to_pos = (PBLong) 0;
		IPBValue[] asgn_to_pos_out = new IPBValue[1] { local_asgn_to_pos };
		// Same query shape as above, but against sr_req_manual_act. The result is kept separately
		// so the three sources can be compared.
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (DBStatement) new DBStatement(new DBStatement(new string[2] { "select Max (position_no)    from sr_req_manual_act    where request_id = ", "    and position_no < 900 " }, new IPBValue[1] { request_id }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) }), new IPBValue[1] { request_id }, asgn_to_pos_out, new PBDataType[1] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
		local_asgn_to_pos = (PBLong) asgn_to_pos_out[0];

		if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny) local_asgn_to_pos)) {
			local_asgn_to_pos = (PBLong) 0;
		}

		local_profile_pos = (PBLong) 0;
		// With "N" the profile lookup ignores the function_code argument and uses only profile
		// rows whose function_code is blank. Any other value matches function_code exactly.
		if ((bool) (oride_ind == (PBString) "N")) {
			IPBValue[] profile_pos_out = new IPBValue[1] { local_profile_pos };
			// Blank here means null, empty or a single space, so all three forms count as having
			// no function code.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (DBStatement) new DBStatement(new DBStatement(new string[3] { "select Max (position_no)    from sr_req_profile    where service_code = ", "    and request_code = ", "    and (function_code is null or function_code = '' or function_code = ' ')   and position_no < 900 " }, new IPBValue[2] { service_code, request_code }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) }), new IPBValue[2] { service_code, request_code }, profile_pos_out, new PBDataType[1] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			local_profile_pos = (PBLong) profile_pos_out[0];
		} else {
			IPBValue[] profile_pos_out = new IPBValue[1] { local_profile_pos };
			// An exact match on function_code skips profile rows whose code is blank, unless
			// function_code itself holds that value.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (DBStatement) new DBStatement(new DBStatement(new string[4] { "select Max (position_no)    from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and position_no < 900 " }, new IPBValue[3] { service_code, request_code, function_code }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) }), new IPBValue[3] { service_code, request_code, function_code }, profile_pos_out, new PBDataType[1] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			local_profile_pos = (PBLong) profile_pos_out[0];
		}

		// No matching profile row gives 0 here, so the request's own tables alone decide the
		// position.
		if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny) local_profile_pos)) {
			local_profile_pos = (PBLong) 0;
		}

		// The six checks below cover all six orderings of the three values and together keep the
		// maximum. On ties more than one check passes, and the last one wins, but each assigns a
		// value equal to the maximum. Example: act 30, asgn 50, profile 20 passes only the fourth
		// check and gives 50.
		if ((bool) (local_act_pos <= local_asgn_to_pos & local_asgn_to_pos <= local_profile_pos & local_act_pos <= local_profile_pos)) {
			local_current_pos = local_profile_pos;
		}

		// The second check does not pass for the example above, because 30 <= 20 is false.
		if ((bool) (local_act_pos <= local_asgn_to_pos & local_asgn_to_pos >= local_profile_pos & local_act_pos <= local_profile_pos)) {
			local_current_pos = local_asgn_to_pos;
		}

		if ((bool) (local_act_pos >= local_asgn_to_pos & local_asgn_to_pos <= local_profile_pos & local_act_pos <= local_profile_pos)) {
			local_current_pos = local_profile_pos;
		}

		if ((bool) (local_act_pos <= local_asgn_to_pos & local_asgn_to_pos >= local_profile_pos & local_act_pos >= local_profile_pos)) {
			local_current_pos = local_asgn_to_pos;
		}

		if ((bool) (local_act_pos >= local_asgn_to_pos & local_asgn_to_pos <= local_profile_pos & local_act_pos >= local_profile_pos)) {
			local_current_pos = local_act_pos;
		}

		// When all three values are equal, every check passes and this last one assigns act, which
		// equals the others.
		if ((bool) (local_act_pos >= local_asgn_to_pos & local_asgn_to_pos >= local_profile_pos & local_act_pos >= local_profile_pos)) {
			local_current_pos = local_act_pos;
		}

		// Each maximum is a whole number below 900, so the result is at most 909. For the example
		// above it is 60.
		local_next_pos = local_current_pos + (PBLong) 10;
		return local_next_pos;
	}

	/// <summary>
	/// Runs the same queries, the same null-to-zero mapping and the same maximum selection as the
	/// six-argument form, and returns the same value for the same request and codes.
	/// </summary>
	[PBFunctionAttribute("f_get_next_act_position_no", PBModifier.None, PBFunctionType.Normal)]
	public static PBLong f_get_next_act_position_no(PBLong request_id, PBString oride_ind, PBString service_code, PBString request_code, PBString function_code)
	{
		PBLong local_current_pos = default(PBLong), local_act_pos = default(PBLong), local_asgn_to_pos = default(PBLong), local_next_pos = default(PBLong), local_profile_pos = default(PBLong);
		local_current_pos = (PBLong) 0;
		local_act_pos = (PBLong) 0;
		IPBValue[] act_pos_out = new IPBValue[1] { local_act_pos };
		// The request's assigned rows are the first of the three sources. The value is again read
		// back from the output array.
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (DBStatement) new DBStatement(new DBStatement(new string[2] { "select Max (position_no)    from sr_assigned_to    where request_id = ", "    and position_no < 900 " }, new IPBValue[1] { request_id }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) }), new IPBValue[1] { request_id }, act_pos_out, new PBDataType[1] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
		local_act_pos = (PBLong) act_pos_out[0];

		if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny) local_act_pos)) {
			local_act_pos = (PBLong) 0;
		}

		local_asgn_to_pos = (PBLong) 0;
		IPBValue[] asgn_to_pos_out = new IPBValue[1] { local_asgn_to_pos };
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (DBStatement) new DBStatement(new DBStatement(new string[2] { "select Max (position_no)    from sr_req_manual_act    where request_id = ", "    and position_no < 900 " }, new IPBValue[1] { request_id }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) }), new IPBValue[1] { request_id }, asgn_to_pos_out, new PBDataType[1] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
		local_asgn_to_pos = (PBLong) asgn_to_pos_out[0];

		if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny) local_asgn_to_pos)) {
			local_asgn_to_pos = (PBLong) 0;
		}

		local_profile_pos = (PBLong) 0;
		// The oride_ind rule matches the other overload: "N" takes the blank-function-code profile
		// rows, and any other value matches function_code exactly.
		if ((bool) (oride_ind == (PBString) "N")) {
			IPBValue[] profile_pos_out = new IPBValue[1] { local_profile_pos };
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (DBStatement) new DBStatement(new DBStatement(new string[3] { "select Max (position_no)    from sr_req_profile    where service_code = ", "    and request_code = ", "    and (function_code is null or function_code = '' or function_code = ' ')   and position_no < 900 " }, new IPBValue[2] { service_code, request_code }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) }), new IPBValue[2] { service_code, request_code }, profile_pos_out, new PBDataType[1] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			local_profile_pos = (PBLong) profile_pos_out[0];
		} else {
			IPBValue[] profile_pos_out = new IPBValue[1] { local_profile_pos };
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (DBStatement) new DBStatement(new DBStatement(new string[4] { "select Max (position_no)    from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and position_no < 900 " }, new IPBValue[3] { service_code, request_code, function_code }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) }), new IPBValue[3] { service_code, request_code, function_code }, profile_pos_out, new PBDataType[1] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			local_profile_pos = (PBLong) profile_pos_out[0];
		}

		if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny) local_profile_pos)) {
			local_profile_pos = (PBLong) 0;
		}

		// The same six ordering checks keep the largest of the three values, with ties resolved by
		// the last passing check.
		if ((bool) (local_act_pos <= local_asgn_to_pos & local_asgn_to_pos <= local_profile_pos & local_act_pos <= local_profile_pos)) {
			local_current_pos = local_profile_pos;
		}

		if ((bool) (local_act_pos <= local_asgn_to_pos & local_asgn_to_pos >= local_profile_pos & local_act_pos <= local_profile_pos)) {
			local_current_pos = local_asgn_to_pos;
		}

		if ((bool) (local_act_pos >= local_asgn_to_pos & local_asgn_to_pos <= local_profile_pos & local_act_pos <= local_profile_pos)) {
			local_current_pos = local_profile_pos;
		}

		if ((bool) (local_act_pos <= local_asgn_to_pos & local_asgn_to_pos >= local_profile_pos & local_act_pos >= local_profile_pos)) {
			local_current_pos = local_asgn_to_pos;
		}

		if ((bool) (local_act_pos >= local_asgn_to_pos & local_asgn_to_pos <= local_profile_pos & local_act_pos >= local_profile_pos)) {
			local_current_pos = local_act_pos;
		}

		if ((bool) (local_act_pos >= local_asgn_to_pos & local_asgn_to_pos >= local_profile_pos & local_act_pos >= local_profile_pos)) {
			local_current_pos = local_act_pos;
		}

		// The next position is ten past the current maximum, so an empty request with no profile
		// rows starts at 10.
		local_next_pos = local_current_pos + (PBLong) 10;
		return local_next_pos;
	}
}
