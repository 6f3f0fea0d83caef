/*
 * Address-lookup web service calls on a shared non-visual object, each taking a user id and
 * password plus search text and returning a result object that carries ws_status and ws_message.
 * Every method first runs f_check_login; if it reports the user as not validated, the login's
 * status and message are copied into the result and no query runs. Otherwise the street, locality
 * and street-type lookups read rows through the application's sqlca transaction into an array on
 * the result, while the help-notes lookup delegates to two help functions. Every method then
 * checks the login message for "database" and runs PBSQL.Stop on sqlca when it is absent.
 */
using System;
using System.Globalization;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroup("ws_elrilin_admin", PBGroupType.UserObject, @"c:\devt\elrilin\belnenor\elrilin_admin_ws.pbl", null)]
public partial class c__ws_elrilin_admin: PBNonVisualObject {
	#region Functions
	/// <summary>
	/// Returns the streets whose names begin with partial_street, in name order, as
	/// c__street_details entries in street_det; each row carries street_code and street_name.
	/// </summary>
	[PBFunction("ws_get_partial_street", PBModifier.Public, PBFunctionType.Public)]
	public virtual c__street_list ws_get_partial_street (PBString user_id, PBString password, PBString partial_street) {
		PBLong l_ws_status = PBLong.DefaultValue;
		PBLong l_rec = PBLong.DefaultValue;
		PBLong l_pos = PBLong.DefaultValue;
		PBString l_street_code = PBString.DefaultValue;
		PBString l_street_name = PBString.DefaultValue;
		PBString l_message = PBString.DefaultValue;
		PBString l_pct_partial_street = PBString.DefaultValue;
		PBBoolean l_valid = PBBoolean.DefaultValue;
		// The list, a single reusable details object and a login holder are created through the
		// current session; the details object is refilled for every fetched row.
		c__street_list l_street_list_instance = (c__street_list) ((IPBSession) PBSessionBase.GetCurrentSession ()).CreateInstance (typeof (c__street_list));
		c__street_details l_street_details_instance = (c__street_details) ((IPBSession) PBSessionBase.GetCurrentSession ()).CreateInstance (typeof (c__street_details));
		c__login_result l_login_result_instance = (c__login_result) ((IPBSession) PBSessionBase.GetCurrentSession ()).CreateInstance (typeof (c__login_result));
		DBCursor cursorget_street = null;
		IPBValue[] l_fetch_values;
		// The login holder is replaced by a clone of the f_check_login result, and its validated
		// flag, ws_status and ws_message drive the rest of the method.
		l_login_result_instance = (c__login_result) PBSystemFunctions.PBClone ((PBPowerObject) c__f_check_login.f_check_login (user_id, password));
		l_valid = l_login_result_instance.validated;
		l_ws_status = l_login_result_instance.ws_status;
		l_message = l_login_result_instance.ws_message;
		// When validation fails the list keeps an empty street_det and takes the login's status
		// and message as they are.
		if ((bool)(l_valid == new PBBoolean (false))) {
			l_street_list_instance.ws_status = l_ws_status;
			l_street_list_instance.ws_message = l_message;
		}
		else {
			// The "%" suffix makes the LIKE a prefix match: "Mai" becomes "Mai%", and an empty
			// partial_street gives "%", which matches every street name.
			l_pct_partial_street = partial_street + new PBString ("%");
			// The two text fragments are joined around the single value, which is passed as a
			// bound cursor variable rather than spliced into the SQL text, so quotes in the input
			// need no doubling here.
			cursorget_street = new DBCursor ("__DBVARPrefix_c1", new string[] {
				"select street_code,street_name " + "   from sr_unique_street " + "   where street_name like "
				,"    order by street_name "
			}, new IPBValue [] {
				l_pct_partial_street
			}, c__traveller.GetCurrentApplication ().sqlca);
			PBSQL.Open (Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursorget_street);
			// Fetches repeat while sqlca.SQLCode stays 0; the first nonzero code, whether end of
			// rows or an error, ends the loop after the failed fetch is skipped.
			do {
				l_fetch_values = new IPBValue [] {
					l_street_code,
					l_street_name
				};
				PBSQL.Fetch (Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursorget_street, new DBStatement (new DBOutputVarInfo [] {
					new DBOutputVarInfo (false),
					new DBOutputVarInfo (false)
				}, DBFetchDirection.Next), new PBDataType [] {
					PBDataType.String,
					PBDataType.String
				}, l_fetch_values);
				// The fetch writes into the l_fetch_values array, so the values are read back from
				// it into the locals.
				l_street_code = (PBString) l_fetch_values [0];
				l_street_name = (PBString) l_fetch_values [1];
				if ((bool)(c__traveller.GetCurrentApplication ().sqlca.SQLCode == (PBLong) new PBInt (0))) {
					// l_rec counts stored rows; street_det is extended to that count and a clone
					// of the reused details object is put at the new position, so the first row
					// lands at 1, the second at 2.
					l_rec++;
					l_street_details_instance.street_code = l_street_code;
					l_street_details_instance.street_name = l_street_name;
					((PBArray) l_street_list_instance.street_det) [l_street_list_instance.street_det.Extend ((int) l_rec)] = (c__street_details) PBSystemFunctions.PBClone ((PBPowerObject) l_street_details_instance);
				}
			} while ((bool)!(c__traveller.GetCurrentApplication ().sqlca.SQLCode != (PBLong) new PBInt (0)));
			// The cursor is closed on both normal end and error exit, since the loop has no other
			// way out.
			PBSQL.Close (Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursorget_street);
		}
		// l_message here is still the login message; Pos gives 0 when "database" does not occur in
		// it, and only then is PBSQL.Stop run on sqlca.
		l_pos = PBSystemFunctions.Pos (l_message, new PBString ("database"));
		if ((bool)(l_pos == (PBLong) new PBInt (0))) {
			PBSQL.Stop (Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication ().sqlca);
		}
		return l_street_list_instance;
	}
	/// <summary>
	/// Returns distinct locality code, name and postcode rows that match the given street, street
	/// type, house number and locality prefix, each filter applied only when its argument is
	/// non-empty.
	/// </summary>
	[PBFunction("ws_get_partial_locality", PBModifier.Public, PBFunctionType.Public)]
	public virtual c__locality_list ws_get_partial_locality (PBString user_id, PBString password, PBString house, PBString street, PBString street_type, PBString partial_locality) {
		PBLong l_ws_status = PBLong.DefaultValue;
		PBLong l_rec = PBLong.DefaultValue;
		PBLong l_pos = PBLong.DefaultValue;
		PBString l_locality_code = PBString.DefaultValue;
		PBString l_locality_name = PBString.DefaultValue;
		PBString l_postcode = PBString.DefaultValue;
		PBString l_message = PBString.DefaultValue;
		PBString l_sql = PBString.DefaultValue;
		PBBoolean l_valid = PBBoolean.DefaultValue;
		c__locality_list l_locality_list_instance = (c__locality_list) ((IPBSession) PBSessionBase.GetCurrentSession ()).CreateInstance (typeof (c__locality_list));
		c__locality_details l_locality_details_instance = (c__locality_details) ((IPBSession) PBSessionBase.GetCurrentSession ()).CreateInstance (typeof (c__locality_details));
		c__login_result l_login_result_instance = (c__login_result) ((IPBSession) PBSessionBase.GetCurrentSession ()).CreateInstance (typeof (c__login_result));
		DBCursor cursorget_cursor = null;
		IPBValue[] l_fetch_values;
		decimal l_house_number;
		l_login_result_instance = (c__login_result) PBSystemFunctions.PBClone ((PBPowerObject) c__f_check_login.f_check_login (user_id, password));
		l_valid = l_login_result_instance.validated;
		l_ws_status = l_login_result_instance.ws_status;
		l_message = l_login_result_instance.ws_message;
		if ((bool)(l_valid == new PBBoolean (false))) {
			l_locality_list_instance.ws_status = l_ws_status;
			l_locality_list_instance.ws_message = l_message;
		}
		else {
			// Each single quote is doubled before the value goes between quotes in the SQL text,
			// so "O'Brien" becomes "O''Brien" and reads back as one literal.
			street = c__f_global_replace.f_global_replace (street, new PBString ("'"), new PBString ("''"));
			street_type = c__f_global_replace.f_global_replace (street_type, new PBString ("'"), new PBString ("''"));
			partial_locality = c__f_global_replace.f_global_replace (partial_locality, new PBString ("'"), new PBString ("''"));
			// The base query joins street detail to street, street type and locality on their
			// codes; every optional filter below is appended with a leading "and".
			l_sql = new PBString ("select distinct  l.locality_code,l.locality_name, l.postcode ") + new PBString ("from sr_street_detail d, sr_unique_street s, sr_street_type st, sr_locality l ") + new PBString ("where 	d.street_code = s.street_code and d.type_code = st.type_code and d.locality_code = l.locality_code ");
			// An empty street, street type, house or partial locality adds no condition, so with
			// all four empty every joined locality is returned.
			if ((bool)(street != new PBString (""))) {
				l_sql = l_sql + new PBString ("	 and s.street_name = '") + street + new PBString ("'");
			}
			if ((bool)(street_type != new PBString (""))) {
				l_sql = l_sql + new PBString (" and st.type_name = '") + street_type + new PBString ("'");
			}
			if ((bool)(house != new PBString (""))) {
				// The house value is parsed with invariant culture and NumberStyles.Number, which
				// accepts a sign, decimal point and thousands separators, so "1,200" is rewritten
				// as "1200" and " 15 " as "15".
				if (decimal.TryParse (house.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out l_house_number)) {
					house = new PBString (l_house_number.ToString (CultureInfo.InvariantCulture));
				}
				else {
					// Text that does not parse, such as "12A", is replaced by the SQL word null,
					// and comparisons against null are never true, so the range condition then
					// matches no rows.
					house = new PBString ("null");
				}
				// The house must fall inside either the odd or the even range of a street detail
				// row; missing bounds default to 1–9999 for odd and 2–9998 for even, so house 15
				// against an odd range of 1 to 31 matches.
				l_sql = l_sql + new PBString (" and ((IsNull(d.range_odd_low,1) <= ") + house + new PBString (" and IsNull(d.range_odd_high,9999) >=") + house + new PBString (")") + new PBString (" or (IsNull(d.range_even_low,2) <= ") + house + new PBString (" and IsNull(d.range_even_high,9998) >= ") + house + new PBString ("))");
			}
			if ((bool)(partial_locality != new PBString (""))) {
				// The locality name filter is a prefix match, "Rich" giving "like 'Rich%'".
				l_sql = l_sql + new PBString (" and l.locality_name like '") + partial_locality + new PBString ("%'");
			}
			// The finished text is prepared through sqlsa and opened as a dynamic cursor with no
			// input values, since all filters are already inside l_sql.
			cursorget_cursor = new DBCursor ("__DBVARPrefix_c1", c__traveller.GetCurrentApplication ().sqlsa);
			PBSQL.Prepare (Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication ().sqlsa, l_sql.Value, c__traveller.GetCurrentApplication ().sqlca);
			PBSQL.OpenDynamically3 (Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursorget_cursor, new DBStatement ("__DBVARPrefix_c1"), (IPBValue[]) null);
			// Same fetch pattern as the street lookup, with three string columns read into the
			// reused details object and cloned into locality_det.
			do {
				l_fetch_values = new IPBValue [] {
					l_locality_code,
					l_locality_name,
					l_postcode
				};
				PBSQL.Fetch (Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursorget_cursor, new DBStatement (new DBOutputVarInfo [] {
					new DBOutputVarInfo (false),
					new DBOutputVarInfo (false),
					new DBOutputVarInfo (false)
				}, DBFetchDirection.Next), new PBDataType [] {
					PBDataType.String,
					PBDataType.String,
					PBDataType.String
				}, l_fetch_values);
				l_locality_code = (PBString) l_fetch_values [0];
				l_locality_name = (PBString) l_fetch_values [1];
				l_postcode = (PBString) l_fetch_values [2];
				if ((bool)(c__traveller.GetCurrentApplication ().sqlca.SQLCode == (PBLong) new PBInt (0))) {
					l_rec++;
					l_locality_details_instance.locality_code = l_locality_code;
					l_locality_details_instance.locality_name = l_locality_name;
					l_locality_details_instance.postcode = l_postcode;
					((PBArray) l_locality_list_instance.locality_det) [l_locality_list_instance.locality_det.Extend ((int) l_rec)] = (c__locality_details) PBSystemFunctions.PBClone ((PBPowerObject) l_locality_details_instance);
				}
			} while ((bool)!(c__traveller.GetCurrentApplication ().sqlca.SQLCode != (PBLong) new PBInt (0)));
			// Closing happens before the empty-result check so the cursor is released whether or
			// not any rows arrived.
			PBSQL.Close (Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursorget_cursor);
			// Zero stored rows sets status -1 and a message, whether the query returned nothing or
			// the first fetch failed.
			if ((bool)(l_rec == (PBLong) new PBInt (0))) {
				l_locality_list_instance.ws_status = (PBLong) new PBInt (-1);
				l_locality_list_instance.ws_message = new PBString ("No localities found for the supplied address");
			}
		}
		// As in the street lookup, PBSQL.Stop runs only when the login message lacks "database".
		l_pos = PBSystemFunctions.Pos (l_message, new PBString ("database"));
		if ((bool)(l_pos == (PBLong) new PBInt (0))) {
			PBSQL.Stop (Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication ().sqlca);
		}
		return l_locality_list_instance;
	}
	/// <summary>
	/// Returns distinct street type code and name pairs, optionally limited to one street and to
	/// types whose name starts with partial_type, as entries in street_type_det.
	/// </summary>
	[PBFunction("ws_get_partial_street_type", PBModifier.Public, PBFunctionType.Public)]
	public virtual c__street_types_list ws_get_partial_street_type (PBString user_id, PBString password, PBString street, PBString partial_type) {
		PBLong l_ws_status = PBLong.DefaultValue;
		PBLong l_rec = PBLong.DefaultValue;
		PBLong l_pos = PBLong.DefaultValue;
		PBString l_street_type_code = PBString.DefaultValue;
		PBString l_street_type_name = PBString.DefaultValue;
		PBString l_message = PBString.DefaultValue;
		PBString l_sql = PBString.DefaultValue;
		PBBoolean l_valid = PBBoolean.DefaultValue;
		c__street_types_list l_street_types_list_instance = (c__street_types_list) ((IPBSession) PBSessionBase.GetCurrentSession ()).CreateInstance (typeof (c__street_types_list));
		c__street_types_details l_street_types_details_instance = (c__street_types_details) ((IPBSession) PBSessionBase.GetCurrentSession ()).CreateInstance (typeof (c__street_types_details));
		c__login_result l_login_result_instance = (c__login_result) ((IPBSession) PBSessionBase.GetCurrentSession ()).CreateInstance (typeof (c__login_result));
		DBCursor cursorget_cursor = null;
		IPBValue[] l_fetch_values;
		l_login_result_instance = (c__login_result) PBSystemFunctions.PBClone ((PBPowerObject) c__f_check_login.f_check_login (user_id, password));
		l_valid = l_login_result_instance.validated;
		l_ws_status = l_login_result_instance.ws_status;
		l_message = l_login_result_instance.ws_message;
		if ((bool)(l_valid == new PBBoolean (false))) {
			l_street_types_list_instance.ws_status = l_ws_status;
			l_street_types_list_instance.ws_message = l_message;
		}
		else {
			// Both inputs have single quotes doubled before being placed inside quoted literals in
			// the query text.
			street = c__f_global_replace.f_global_replace (street, new PBString ("'"), new PBString ("''"));
			partial_type = c__f_global_replace.f_global_replace (partial_type, new PBString ("'"), new PBString ("''"));
			// Uses the same four-table join as the locality lookup but selects only the type
			// columns, with distinct removing the repeats that several detail rows of one type
			// produce.
			l_sql = new PBString ("select distinct st.type_code,st.type_name ") + new PBString ("from sr_street_detail d, sr_unique_street s, sr_street_type st, sr_locality l ") + new PBString ("where 	d.street_code = s.street_code and d.type_code = st.type_code and d.locality_code = l.locality_code ");
			if ((bool)(street != new PBString (""))) {
				l_sql = l_sql + new PBString ("	 and s.street_name = '") + street + new PBString ("'");
			}
			if ((bool)(partial_type != new PBString (""))) {
				// An empty partial_type adds no condition, so every type joined to the street, or
				// every type at all, is returned.
				l_sql = l_sql + new PBString (" and st.type_name like '") + partial_type + new PBString ("%'");
			}
			// The statement is prepared and opened dynamically through sqlsa with no input values.
			cursorget_cursor = new DBCursor ("__DBVARPrefix_c1", c__traveller.GetCurrentApplication ().sqlsa);
			PBSQL.Prepare (Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication ().sqlsa, l_sql.Value, c__traveller.GetCurrentApplication ().sqlca);
			PBSQL.OpenDynamically3 (Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursorget_cursor, new DBStatement ("__DBVARPrefix_c1"), (IPBValue[]) null);
			// Rows are read in pairs and appended to street_type_det while SQLCode stays 0.
			do {
				l_fetch_values = new IPBValue [] {
					l_street_type_code,
					l_street_type_name
				};
				PBSQL.Fetch (Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursorget_cursor, new DBStatement (new DBOutputVarInfo [] {
					new DBOutputVarInfo (false),
					new DBOutputVarInfo (false)
				}, DBFetchDirection.Next), new PBDataType [] {
					PBDataType.String,
					PBDataType.String
				}, l_fetch_values);
				l_street_type_code = (PBString) l_fetch_values [0];
				l_street_type_name = (PBString) l_fetch_values [1];
				if ((bool)(c__traveller.GetCurrentApplication ().sqlca.SQLCode == (PBLong) new PBInt (0))) {
					l_rec++;
					l_street_types_details_instance.street_type_code = l_street_type_code;
					l_street_types_details_instance.street_type_name = l_street_type_name;
					((PBArray) l_street_types_list_instance.street_type_det) [l_street_types_list_instance.street_type_det.Extend ((int) l_rec)] = (c__street_types_details) PBSystemFunctions.PBClone ((PBPowerObject) l_street_types_details_instance);
				}
			} while ((bool)!(c__traveller.GetCurrentApplication ().sqlca.SQLCode != (PBLong) new PBInt (0)));
			PBSQL.Close (Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursorget_cursor);
			PBSQL.Close (Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursorget_cursor);
			// When no type row was stored the result gets status -1 and a message naming the
			// supplied street.
			if ((bool)(l_rec == (PBLong) new PBInt (0))) {
				l_street_types_list_instance.ws_status = (PBLong) new PBInt (-1);
				l_street_types_list_instance.ws_message = new PBString ("No Street types found for the supplied street");
			}
		}
		// PBSQL.Stop on sqlca is run when "database" does not appear in the login message.
		l_pos = PBSystemFunctions.Pos (l_message, new PBString ("database"));
		if ((bool)(l_pos == (PBLong) new PBInt (0))) {
			PBSQL.Stop (Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication ().sqlca);
		}
		return l_street_types_list_instance;
	}
	/// <summary>
	/// Looks up help for a service, request and function, returning the help text Base64-encoded in
	/// help_text and a document name in help_url, with status 0 when either is present and -1 when
	/// both are empty.
	/// </summary>
	[PBFunction("ws_get_help_notes", PBModifier.Public, PBFunctionType.Public)]
	public virtual c__help_notes ws_get_help_notes (PBString user_id, PBString password, PBString service, PBString request, PBString func) {
		PBLong l_ws_status = PBLong.DefaultValue;
		PBLong l_pos = PBLong.DefaultValue;
		PBString l_service_name = PBString.DefaultValue;
		PBString l_rqst_name = PBString.DefaultValue;
		PBString l_func_name = PBString.DefaultValue;
		PBString l_message = PBString.DefaultValue;
		PBBoolean l_valid = PBBoolean.DefaultValue;
		c__help_notes l_help_notes_instance = (c__help_notes) ((IPBSession) PBSessionBase.GetCurrentSession ()).CreateInstance (typeof (c__help_notes));
		c__login_result l_login_result_instance = (c__login_result) ((IPBSession) PBSessionBase.GetCurrentSession ()).CreateInstance (typeof (c__login_result));
		c__st_rs_help_ret l_help_ret_instance = (c__st_rs_help_ret) ((IPBSession) PBSessionBase.GetCurrentSession ()).CreateInstance (typeof (c__st_rs_help_ret));
		l_login_result_instance = (c__login_result) PBSystemFunctions.PBClone ((PBPowerObject) c__f_check_login.f_check_login (user_id, password));
		l_valid = l_login_result_instance.validated;
		l_ws_status = l_login_result_instance.ws_status;
		l_message = l_login_result_instance.ws_message;
		if ((bool)(l_valid == new PBBoolean (false))) {
			l_help_notes_instance.ws_status = l_ws_status;
			l_help_notes_instance.ws_message = l_message;
		}
		else {
			l_service_name = service;
			// An empty request or function is replaced by "ALL", so passing "ALL" and passing an
			// empty string give the same lookup.
			if ((bool)(request == new PBString (""))) {
				l_rqst_name = new PBString ("ALL");
			}
			else {
				l_rqst_name = request;
			}
			if ((bool)(func == new PBString (""))) {
				l_func_name = new PBString ("ALL");
			}
			else {
				l_func_name = func;
			}
			// Only when both request and function are "ALL" is f_rs_get_prov_help used; any
			// specific request or function sends the lookup to f_rs_get_help_text instead.
			if ((bool)(l_rqst_name == new PBString ("ALL") & l_func_name == new PBString ("ALL"))) {
				l_help_ret_instance = (c__st_rs_help_ret) PBSystemFunctions.PBClone ((PBPowerObject) c__f_rs_get_prov_help.f_rs_get_prov_help (l_service_name, l_rqst_name, l_func_name));
			}
			else {
				l_help_ret_instance = (c__st_rs_help_ret) PBSystemFunctions.PBClone ((PBPowerObject) c__f_rs_get_help_text.f_rs_get_help_text (l_service_name, l_rqst_name, l_func_name));
			}
			// Null text or document name is turned into an empty string so the non-empty checks
			// below treat null and empty alike.
			if ((bool)PBSystemFunctions.IsNull ((PBAny) l_help_ret_instance.s_help_text)) {
				l_help_ret_instance.s_help_text = new PBString ("");
			}
			if ((bool)PBSystemFunctions.IsNull ((PBAny) l_help_ret_instance.s_doc_name)) {
				l_help_ret_instance.s_doc_name = new PBString ("");
			}
			// Either a text or a document name is enough for success; the field whose source is
			// empty is left as the result object was created.
			if ((bool)(l_help_ret_instance.s_help_text != new PBString ("") | l_help_ret_instance.s_doc_name != new PBString (""))) {
				if ((bool)(l_help_ret_instance.s_help_text != new PBString (""))) {
					// Only the help text is passed through f_encode_base64_string; the document
					// name is copied unchanged.
					l_help_notes_instance.help_text = c__f_encode_base64_string.f_encode_base64_string (l_help_ret_instance.s_help_text);
				}
				if ((bool)(l_help_ret_instance.s_doc_name != new PBString (""))) {
					l_help_notes_instance.help_url = l_help_ret_instance.s_doc_name;
				}
				l_help_notes_instance.ws_status = (PBLong) new PBInt (0);
				l_help_notes_instance.ws_message = new PBString ("");
			}
			else {
				// With neither value found both fields are set to empty strings and the status to
				// -1.
				l_help_notes_instance.help_text = new PBString ("");
				l_help_notes_instance.help_url = new PBString ("");
				l_help_notes_instance.ws_status = (PBLong) new PBInt (-1);
				l_help_notes_instance.ws_message = new PBString ("No Help text found");
			}
		}
		// The closing check uses the login message, not the help status, to decide whether
		// PBSQL.Stop runs on sqlca.
		l_pos = PBSystemFunctions.Pos (l_message, new PBString ("database"));
		if ((bool)(l_pos == (PBLong) new PBInt (0))) {
			PBSQL.Stop (Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication ().sqlca);
		}
		return l_help_notes_instance;
	}
	#endregion
}
