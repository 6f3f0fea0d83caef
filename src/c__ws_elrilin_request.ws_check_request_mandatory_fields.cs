/*
 * Works out which request fields a web service caller must supply, returning Y/N flags in a
 * c__request_mandatory_fields instance. A login check comes first, and if it fails only its status
 * and message are returned. Otherwise lookups in sr_request_types and sr_request_fncts settle
 * three things: the need_function flag, a provider code that sets location_address,
 * customer_address and facility, and whether the function code or an empty one keys the
 * sr_req_fields row. The 29 per-field markers from that row are then combined with a 30-character
 * highlights setting. A row's M or N decides a flag, and any other value falls back to the
 * highlight character at the same position.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using System;

/// <summary>
/// PowerBuilder Non-Visual Object (userobject) ws_elrilin_request
/// </summary>
public partial class c__ws_elrilin_request : PBNonVisualObject
{
#region Component Methods

/// <summary>
/// Returns the same instance on every path. Callers read its status and message on login failure
/// and the Y/N flags otherwise.
/// </summary>
[PBFunctionAttribute("ws_check_request_mandatory_fields", PBModifier.Public, PBFunctionType.UserFunction)]
public virtual c__request_mandatory_fields ws_check_request_mandatory_fields(PBString user_id, PBString password, PBString service_code, PBString request_code, PBString function_code)
{
	PBLong ll_row = PBLong.DefaultValue;
	PBLong ll_field = PBLong.DefaultValue;
	PBString ls_description = PBString.DefaultValue;
	PBString ls_highligt_04 = PBString.DefaultValue;
	// Highlight characters indexed 1 to 30 to line up with the field_NN columns, so position 21
	// pairs with field_21.
	PBBoundedStringArray lbs_highlights = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 30 }));
	PBString ls_highlights = PBString.DefaultValue;
	PBString ls_need_provider = PBString.DefaultValue;
	PBString ls_need_function = PBString.DefaultValue;
	PBString ls_highligt_03 = PBString.DefaultValue;
	PBString ls_highligt_02 = PBString.DefaultValue;
	PBString ls_highligt_01 = PBString.DefaultValue;
	PBString ls_service_code = PBString.DefaultValue;
	PBString ls_request_code = PBString.DefaultValue;
	PBString ls_function_code = PBString.DefaultValue;
	// Grown to index 29 before the field query, so indices 1 to 29 match field_01 to field_29.
	PBUnboundedStringArray lbs_field = new PBUnboundedStringArray();
	PBBoolean lb_commit_transaction = PBBoolean.DefaultValue;
	PBString ls_oride_ind = PBString.DefaultValue;
	PBString ls_refer_no = PBString.DefaultValue;
	PBString ls_request_description = PBString.DefaultValue;
	PBString ls_request_type = PBString.DefaultValue;
	PBString ls_printer_id = PBString.DefaultValue;
	PBString ls_function_code_in = PBString.DefaultValue;
	c__login_result lnv_security;
	c__request_mandatory_fields lstr_request_mandatory_fields;
	IPBValue[] lv_parameters;
	IPBValue[] lv_request_type;
	IPBValue[] lv_request_function;
	IPBValue[] lv_provider;
	IPBValue[] lv_fields;
	DBOutputVarInfo[] ld_field_info;
	PBDataType[] lt_field_types;
	IntPtr lp_rtthis;
	int li_field;
	
	// Created first because both the login-failure return and the normal path fill and return this
	// same instance.
	lstr_request_mandatory_fields = (c__request_mandatory_fields)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__request_mandatory_fields));
	lnv_security = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
	// The local names are reused: lb_commit_transaction holds the login's validated flag, ll_row
	// its ws_status and ls_description its ws_message.
	lb_commit_transaction = lnv_security.validated;
	ll_row = lnv_security.ws_status;
	ls_description = lnv_security.ws_message;
	// On a failed login nothing is queried. The caller gets only ws_status and ws_message, and the
	// flag fields are left as created.
	if (lb_commit_transaction == new PBBoolean(false))
	{
		lstr_request_mandatory_fields.ws_status = ll_row;
		lstr_request_mandatory_fields.ws_message = ls_description;
		return lstr_request_mandatory_fields;
	}
	// Runtime handle of the current session, passed to each PBSQL.Select below together with the
	// application's sqlca transaction.
	lp_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
	lv_parameters = new IPBValue[] { ls_highligt_01, ls_highligt_02, ls_highligt_03 };
	// Each PBSQL.Select writes its columns, in order, into the IPBValue array it is given. The
	// locals that build the array only seed the slots, so results must be read back from the
	// array, as the next lines do.
	PBSQL.Select(lp_rtthis, new DBStatement(new DBStatement(new string[] { "select wb_ntype,wb_atype,wb_ltype     from sr_parameters " }, (IPBValue[])null), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), null, lv_parameters, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
	ls_highligt_01 = (PBString)lv_parameters[0];
	ls_highligt_02 = (PBString)lv_parameters[1];
	ls_highligt_03 = (PBString)lv_parameters[2];
	if (PBSystemFunctions.IsNull(ls_highligt_02))
	{
		ls_highligt_02 = new PBString("");
	}
	if (PBSystemFunctions.IsNull(ls_highligt_03))
	{
		ls_highligt_03 = new PBString("");
	}
	ls_service_code = service_code;
	ls_request_code = request_code;
	ls_function_code = function_code;
	lv_request_type = new IPBValue[] { ls_need_provider, ls_need_function };
	// The string fragments are joined around the bound values, giving service_code =
	// ls_service_code and request_code = ls_request_code. Only need_function is used from this
	// result; ls_need_provider is reassigned on both branches before the provider mapping.
	PBSQL.Select(lp_rtthis, new DBStatement(new DBStatement(new string[] { "select request_code,need_function     from sr_request_types    where service_code = ", "    and request_code = ", " " }, new IPBValue[] { ls_service_code, ls_request_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { ls_service_code, ls_request_code }, lv_request_type, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
	ls_need_provider = (PBString)lv_request_type[0];
	ls_need_function = (PBString)lv_request_type[1];
	// need_function is raised only when no function code was passed. A single-space code does not
	// count as missing here, unlike the check below, so it leaves need_function unassigned.
	if ((PBSystemFunctions.IsNull(ls_function_code) || ls_function_code == new PBString("")) && ls_need_function == new PBString("Y"))
	{
		lstr_request_mandatory_fields.need_function = new PBString("Y");
	}
	// A null, empty or single-space function code skips the sr_request_fncts lookup. No override
	// then applies, and the sr_req_fields lookup uses an empty function code.
	if (PBSystemFunctions.IsNull(ls_function_code) || ls_function_code == new PBString("") || ls_function_code == new PBString(" "))
	{
		ls_oride_ind = new PBString("N");
		ls_refer_no = new PBString("N");
	}
	else
	{
		ls_refer_no = new PBString("N");
		lv_request_function = new IPBValue[] { ls_need_provider, ls_oride_ind };
		// Keyed by service, request and function code, so need_provider and oride_ind come from
		// the function row rather than the request type.
		PBSQL.Select(lp_rtthis, new DBStatement(new DBStatement(new string[] { "select need_provider,oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " }, new IPBValue[] { ls_service_code, ls_request_code, ls_function_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { ls_service_code, ls_request_code, ls_function_code }, lv_request_function, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
		ls_need_provider = (PBString)lv_request_function[0];
		ls_oride_ind = (PBString)lv_request_function[1];
		// SQLCode 0 means a row was fetched. On any other code ls_refer_no stays N and
		// ls_oride_ind is not normalised.
		if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))
		{
			// A null or empty indicator counts as N, so only an explicit Y keeps the function's
			// need_provider.
			if (PBSystemFunctions.IsNull(ls_oride_ind) || ls_oride_ind == new PBString(""))
			{
				ls_oride_ind = new PBString("N");
			}
			if (ls_oride_ind == new PBString("Y"))
			{
				ls_refer_no = new PBString("Y");
			}
			else
			{
				ls_refer_no = new PBString("N");
			}
		}
	}
	// Unless the function lookup set refer_no to "Y", the request type's own need_provider is used.
	// This happens when the function code is blank, the indicator is not "Y", or the lookup did
	// not return SQLCode 0. In the last case ls_refer_no keeps the "N" set before the lookup, so
	// a function code with no row gets the request type's value.
	if (ls_refer_no == new PBString("N"))
	{
		lv_provider = new IPBValue[] { ls_need_provider };
		PBSQL.Select(lp_rtthis, new DBStatement(new DBStatement(new string[] { "select need_provider     from sr_request_types    where service_code = ", "    and request_code = ", " " }, new IPBValue[] { ls_service_code, ls_request_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_service_code, ls_request_code }, lv_provider, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
		ls_need_provider = (PBString)lv_provider[0];
	}
	// The provider code maps to three flags in the order location_address, customer_address,
	// facility: Y gives Y,N,N; C gives N,Y,N; E gives N,N,Y; B gives Y,Y,N; F gives Y,N,Y; G gives
	// N,Y,Y; D gives all three Y. Any other code matches no branch, and the three locals keep
	// their default values.
	if (ls_need_provider == new PBString("D"))
	{
		ls_request_type = new PBString("Y");
		ls_request_description = new PBString("Y");
		ls_printer_id = new PBString("Y");
	}
	else if (ls_need_provider == new PBString("Y"))
	{
		ls_request_type = new PBString("Y");
		ls_request_description = new PBString("N");
		ls_printer_id = new PBString("N");
	}
	else if (ls_need_provider == new PBString("C"))
	{
		ls_request_type = new PBString("N");
		ls_request_description = new PBString("Y");
		ls_printer_id = new PBString("N");
	}
	else if (ls_need_provider == new PBString("E"))
	{
		ls_request_type = new PBString("N");
		ls_request_description = new PBString("N");
		ls_printer_id = new PBString("Y");
	}
	else if (ls_need_provider == new PBString("B"))
	{
		ls_request_type = new PBString("Y");
		ls_request_description = new PBString("Y");
		ls_printer_id = new PBString("N");
	}
	else if (ls_need_provider == new PBString("F"))
	{
		ls_request_type = new PBString("Y");
		ls_request_description = new PBString("N");
		ls_printer_id = new PBString("Y");
	}
	else if (ls_need_provider == new PBString("G"))
	{
		ls_request_type = new PBString("N");
		ls_request_description = new PBString("Y");
		ls_printer_id = new PBString("Y");
	}
	// The local names do not match the targets: ls_request_type feeds location_address,
	// ls_request_description feeds customer_address and ls_printer_id feeds facility.
	lstr_request_mandatory_fields.location_address = ls_request_type;
	lstr_request_mandatory_fields.customer_address = ls_request_description;
	lstr_request_mandatory_fields.facility = ls_printer_id;
	// Only a function with oride_ind Y reads its own sr_req_fields row. Every other request reads
	// the row stored with an empty function code.
	if (ls_oride_ind == new PBString("Y"))
	{
		ls_function_code_in = ls_function_code;
	}
	else
	{
		ls_function_code_in = new PBString("");
	}
	// Reads the highlights key of the application section. An empty result turns every highlight
	// into N below.
	ls_highlights = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("application"), new PBString("highlights"), new PBString(""));
	ll_field = (PBLong)new PBInt(0);
	// With no highlights string all 30 positions become N, so the fallback below never makes a
	// field mandatory.
	if (ls_highlights == new PBString(""))
	{
		while (ll_field < (PBLong)new PBInt(30))
		{
			ll_field = ll_field + (PBLong)new PBInt(1);
			ls_highligt_04 = new PBString("N");
			lbs_highlights[ll_field] = ls_highligt_04;
		}
	}
	else
	{
		// Each position takes one character via Mid, so M at position 21 of the string sets
		// lbs_highlights[21] to M. Positions past the string's end get an empty string from Mid,
		// which later counts as not mandatory.
		while (ll_field < (PBLong)new PBInt(30))
		{
			ll_field = ll_field + (PBLong)new PBInt(1);
			ls_highligt_04 = PBSystemFunctions.Mid(ls_highlights, ll_field, (PBLong)new PBInt(1));
			lbs_highlights[ll_field] = ls_highligt_04;
		}
	}
	// Output slots for the 29 field columns, all typed as string. These arrays are zero-based
	// while lbs_field is one-based, hence the li_field - 1 offsets.
	lv_fields = new IPBValue[29];
	ld_field_info = new DBOutputVarInfo[29];
	lt_field_types = new PBDataType[29];
	for (li_field = 1; li_field <= 29; li_field++)
	{
		// lbs_field is extended to li_field so each zero-based slot has a matching one-based
		// element to seed it.
		lv_fields[li_field - 1] = lbs_field[lbs_field.Extend(li_field)];
		ld_field_info[li_field - 1] = new DBOutputVarInfo(false);
		lt_field_types[li_field - 1] = PBDataType.String;
	}
	// Fetches one row per service, request and chosen function code. The fragments and bound
	// values interleave as in the earlier queries.
	PBSQL.Select(lp_rtthis, new DBStatement(new DBStatement(new string[] { "select field_01,field_02,field_03,field_04,field_05,field_06,field_07,   field_08,field_09,field_10,field_11,field_12,field_13,field_14,   field_15,field_16,field_17,field_18,field_19,field_20,field_21,   field_22,field_23,field_24,field_25,field_26,field_27,   field_28,field_29     from sr_req_fields    WHERE service_code = ", "    AND request_code = ", "    AND function_code = ", " " }, new IPBValue[] { ls_service_code, ls_request_code, ls_function_code_in }), ld_field_info), new IPBValue[] { ls_service_code, ls_request_code, ls_function_code_in }, lv_fields, lt_field_types, c__traveller.GetCurrentApplication().sqlca);
	// Copies the fetched columns back so lbs_field[n] holds field_n, because the checks below
	// index it by column number.
	for (li_field = 1; li_field <= 29; li_field++)
	{
		lbs_field[lbs_field.Extend(li_field)] = (PBString)lv_fields[li_field - 1];
	}
	// Every flag below follows the same rule. The column's M gives Y and its N gives N. Any other
	// value, such as a blank or unknown marker, falls back to the highlight at the same position,
	// where M gives Y and anything else N. For example, field_21 blank with highlights[21] M sets
	// refer_no to Y, while field_21 N sets it to N whatever the highlight says.
	if (PBSystemFunctions.UpperBound(lbs_field) > (PBLong)new PBInt(0))
	{
		// ls_need_provider is reused as scratch for columns 21, 28 and 13, since its provider code
		// is no longer needed after the mapping above.
		ls_need_provider = lbs_field[21];
		if (ls_need_provider == new PBString("M"))
		{
			// This is the result's refer_no, separate from the local ls_refer_no that chose where
			// the provider code came from.
			lstr_request_mandatory_fields.refer_no = new PBString("Y");
		}
		else if (ls_need_provider == new PBString("N"))
		{
			lstr_request_mandatory_fields.refer_no = new PBString("N");
		}
		else if (lbs_highlights[21] == new PBString("M"))
		{
			lstr_request_mandatory_fields.refer_no = new PBString("Y");
		}
		else
		{
			lstr_request_mandatory_fields.refer_no = new PBString("N");
		}
		ls_need_provider = lbs_field[28];
		if (ls_need_provider == new PBString("M"))
		{
			lstr_request_mandatory_fields.request_type = new PBString("Y");
		}
		else if (ls_need_provider == new PBString("N"))
		{
			lstr_request_mandatory_fields.request_type = new PBString("N");
		}
		else if (lbs_highlights[28] == new PBString("M"))
		{
			lstr_request_mandatory_fields.request_type = new PBString("Y");
		}
		else
		{
			lstr_request_mandatory_fields.request_type = new PBString("N");
		}
		ls_need_provider = lbs_field[13];
		if (ls_need_provider == new PBString("M"))
		{
			lstr_request_mandatory_fields.request_description = new PBString("Y");
		}
		else if (ls_need_provider == new PBString("N"))
		{
			lstr_request_mandatory_fields.request_description = new PBString("N");
		}
		else if (lbs_highlights[13] == new PBString("M"))
		{
			lstr_request_mandatory_fields.request_description = new PBString("Y");
		}
		else
		{
			lstr_request_mandatory_fields.request_description = new PBString("N");
		}
		// From here each column is compared directly rather than through ls_need_provider. Column
		// 1 drives surname and column 2 drives given_name.
		if (lbs_field[1] == new PBString("M"))
		{
			lstr_request_mandatory_fields.surname = new PBString("Y");
		}
		else if (lbs_field[1] == new PBString("N"))
		{
			lstr_request_mandatory_fields.surname = new PBString("N");
		}
		else if (lbs_highlights[1] == new PBString("M"))
		{
			lstr_request_mandatory_fields.surname = new PBString("Y");
		}
		else
		{
			lstr_request_mandatory_fields.surname = new PBString("N");
		}
		if (lbs_field[2] == new PBString("M"))
		{
			lstr_request_mandatory_fields.given_name = new PBString("Y");
		}
		else if (lbs_field[2] == new PBString("N"))
		{
			lstr_request_mandatory_fields.given_name = new PBString("N");
		}
		else if (lbs_highlights[2] == new PBString("M"))
		{
			lstr_request_mandatory_fields.given_name = new PBString("Y");
		}
		else
		{
			lstr_request_mandatory_fields.given_name = new PBString("N");
		}
		if (lbs_field[4] == new PBString("M"))
		{
			lstr_request_mandatory_fields.pref_title = new PBString("Y");
		}
		else if (lbs_field[4] == new PBString("N"))
		{
			lstr_request_mandatory_fields.pref_title = new PBString("N");
		}
		else if (lbs_highlights[4] == new PBString("M"))
		{
			lstr_request_mandatory_fields.pref_title = new PBString("Y");
		}
		else
		{
			lstr_request_mandatory_fields.pref_title = new PBString("N");
		}
		if (lbs_field[5] == new PBString("M"))
		{
			lstr_request_mandatory_fields.telephone = new PBString("Y");
		}
		else if (lbs_field[5] == new PBString("N"))
		{
			lstr_request_mandatory_fields.telephone = new PBString("N");
		}
		else if (lbs_highlights[5] == new PBString("M"))
		{
			lstr_request_mandatory_fields.telephone = new PBString("Y");
		}
		else
		{
			lstr_request_mandatory_fields.telephone = new PBString("N");
		}
		if (lbs_field[6] == new PBString("M"))
		{
			lstr_request_mandatory_fields.name_type = new PBString("Y");
		}
		else if (lbs_field[6] == new PBString("N"))
		{
			lstr_request_mandatory_fields.name_type = new PBString("N");
		}
		else if (lbs_highlights[6] == new PBString("M"))
		{
			lstr_request_mandatory_fields.name_type = new PBString("Y");
		}
		else
		{
			lstr_request_mandatory_fields.name_type = new PBString("N");
		}
		// Columns 22 to 26 drive work_phone, mobile_no, fax, email_address and company_name, in
		// that order.
		if (lbs_field[22] == new PBString("M"))
		{
			lstr_request_mandatory_fields.work_phone = new PBString("Y");
		}
		else if (lbs_field[22] == new PBString("N"))
		{
			lstr_request_mandatory_fields.work_phone = new PBString("N");
		}
		else if (lbs_highlights[22] == new PBString("M"))
		{
			lstr_request_mandatory_fields.work_phone = new PBString("Y");
		}
		else
		{
			lstr_request_mandatory_fields.work_phone = new PBString("N");
		}
		if (lbs_field[23] == new PBString("M"))
		{
			lstr_request_mandatory_fields.mobile_no = new PBString("Y");
		}
		else if (lbs_field[23] == new PBString("N"))
		{
			lstr_request_mandatory_fields.mobile_no = new PBString("N");
		}
		else if (lbs_highlights[23] == new PBString("M"))
		{
			lstr_request_mandatory_fields.mobile_no = new PBString("Y");
		}
		else
		{
			lstr_request_mandatory_fields.mobile_no = new PBString("N");
		}
		if (lbs_field[24] == new PBString("M"))
		{
			lstr_request_mandatory_fields.fax = new PBString("Y");
		}
		else if (lbs_field[24] == new PBString("N"))
		{
			lstr_request_mandatory_fields.fax = new PBString("N");
		}
		else if (lbs_highlights[24] == new PBString("M"))
		{
			lstr_request_mandatory_fields.fax = new PBString("Y");
		}
		else
		{
			lstr_request_mandatory_fields.fax = new PBString("N");
		}
		if (lbs_field[25] == new PBString("M"))
		{
			lstr_request_mandatory_fields.email_address = new PBString("Y");
		}
		else if (lbs_field[25] == new PBString("N"))
		{
			lstr_request_mandatory_fields.email_address = new PBString("N");
		}
		else if (lbs_highlights[25] == new PBString("M"))
		{
			lstr_request_mandatory_fields.email_address = new PBString("Y");
		}
		else
		{
			lstr_request_mandatory_fields.email_address = new PBString("N");
		}
		if (lbs_field[26] == new PBString("M"))
		{
			lstr_request_mandatory_fields.company_name = new PBString("Y");
		}
		else if (lbs_field[26] == new PBString("N"))
		{
			lstr_request_mandatory_fields.company_name = new PBString("N");
		}
		else if (lbs_highlights[26] == new PBString("M"))
		{
			lstr_request_mandatory_fields.company_name = new PBString("Y");
		}
		else
		{
			lstr_request_mandatory_fields.company_name = new PBString("N");
		}
		// Columns 7 to 12 drive the address parts, from house_no through address_description.
		if (lbs_field[7] == new PBString("M"))
		{
			lstr_request_mandatory_fields.house_no = new PBString("Y");
		}
		else if (lbs_field[7] == new PBString("N"))
		{
			lstr_request_mandatory_fields.house_no = new PBString("N");
		}
		else if (lbs_highlights[7] == new PBString("M"))
		{
			lstr_request_mandatory_fields.house_no = new PBString("Y");
		}
		else
		{
			lstr_request_mandatory_fields.house_no = new PBString("N");
		}
		if (lbs_field[8] == new PBString("M"))
		{
			lstr_request_mandatory_fields.house_suffix = new PBString("Y");
		}
		else if (lbs_field[8] == new PBString("N"))
		{
			lstr_request_mandatory_fields.house_suffix = new PBString("N");
		}
		else if (lbs_highlights[8] == new PBString("M"))
		{
			lstr_request_mandatory_fields.house_suffix = new PBString("Y");
		}
		else
		{
			lstr_request_mandatory_fields.house_suffix = new PBString("N");
		}
		if (lbs_field[9] == new PBString("M"))
		{
			lstr_request_mandatory_fields.street_name = new PBString("Y");
		}
		else if (lbs_field[9] == new PBString("N"))
		{
			lstr_request_mandatory_fields.street_name = new PBString("N");
		}
		else if (lbs_highlights[9] == new PBString("M"))
		{
			lstr_request_mandatory_fields.street_name = new PBString("Y");
		}
		else
		{
			lstr_request_mandatory_fields.street_name = new PBString("N");
		}
		if (lbs_field[10] == new PBString("M"))
		{
			lstr_request_mandatory_fields.street_type = new PBString("Y");
		}
		else if (lbs_field[10] == new PBString("N"))
		{
			lstr_request_mandatory_fields.street_type = new PBString("N");
		}
		else if (lbs_highlights[10] == new PBString("M"))
		{
			lstr_request_mandatory_fields.street_type = new PBString("Y");
		}
		else
		{
			lstr_request_mandatory_fields.street_type = new PBString("N");
		}
		if (lbs_field[11] == new PBString("M"))
		{
			lstr_request_mandatory_fields.locality = new PBString("Y");
		}
		else if (lbs_field[11] == new PBString("N"))
		{
			lstr_request_mandatory_fields.locality = new PBString("N");
		}
		else if (lbs_highlights[11] == new PBString("M"))
		{
			lstr_request_mandatory_fields.locality = new PBString("Y");
		}
		else
		{
			lstr_request_mandatory_fields.locality = new PBString("N");
		}
		if (lbs_field[12] == new PBString("M"))
		{
			lstr_request_mandatory_fields.address_description = new PBString("Y");
		}
		else if (lbs_field[12] == new PBString("N"))
		{
			lstr_request_mandatory_fields.address_description = new PBString("N");
		}
		else if (lbs_highlights[12] == new PBString("M"))
		{
			lstr_request_mandatory_fields.address_description = new PBString("Y");
		}
		else
		{
			lstr_request_mandatory_fields.address_description = new PBString("N");
		}
	}
	// If the field block was skipped, only the flags set before it hold values: location_address,
	// customer_address, facility and possibly need_function.
	return lstr_request_mandatory_fields;
}

#endregion
}
