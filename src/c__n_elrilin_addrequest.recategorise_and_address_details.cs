/*
 * Changes the service, request and function codes of a request, and collects and saves address
 * details for it. recategorise_request validates the input and reads the request's current codes
 * from sr_requests. It passes those old codes to of_delete_actions to archive the existing
 * actions, and calls of_update_request with the new codes only if that returns 0; failures come
 * back as ws_status -1 with a ws_message. addaddressdetails appends one address to a set of
 * parallel instance arrays, all written at the same index. of_new_address creates an address, or
 * updates postcode, property number and road type on an existing sr_new_address row, writing an
 * audit entry per changed column and clearing ib_db_save if the update fails.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
/* pbgroup elrilin_request_ws.pbl */
public partial class c__n_elrilin_addrequest : PBNonVisualObject
{

	#region pbmethods

	/// <summary>
	/// Returns a status structure. Its ws_status and ws_message are set here only on failure; on
	/// success they are left as the structure was created.
	/// </summary>
	[PBFunction("recategorise_request", PBModifier.PBPublic, PBFunctionType.PBFunction)]
	public virtual c__request_recategorise recategorise_request(PBLong a_request_id, PBString new_service, PBString new_request, PBString new_function, PBString comment_text, PBString officer_code, PBString email_act_officers, PBString email_resp_officer) {
		PBLong ll_count = PBLong.DefaultValue;
		PBString vo_serv_old = PBString.DefaultValue;
		PBString vo_req_old = PBString.DefaultValue;
		PBString vo_func_old = PBString.DefaultValue;
		c__request_recategorise lstr_status = (c__request_recategorise)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__request_recategorise));
		{
			PBString vo_do_not_archive_comment = PBString.DefaultValue;
			
			// of_check_input returns an error message for bad input. Any non-empty message stops
			// the call before anything is read or archived.
			vo_do_not_archive_comment = of_check_input(a_request_id, new_service, new_request, new_function, comment_text);
			if (vo_do_not_archive_comment != new PBString("")) {
				lstr_status.ws_status = new PBLong(-1);
				lstr_status.ws_message = vo_do_not_archive_comment;
				return lstr_status;
			}
		}
		/*  archive actions and update request       */
		{
			// The three old-code variables are listed in this array in the same order as the
			// selected columns. The select writes its results into these array slots, not into the
			// variables themselves.
			IPBValue[] request_codes_values = { vo_serv_old, vo_req_old, vo_func_old };

		nint request_codes_session_handle = PBSession.CurrentSession.rtthis;
		string[] request_codes_sql = {@"select service_code,request_code,function_code
    from sr_requests   where request_id = "," "};IPBValue[] request_codes_sql_inputs = { a_request_id};DBStatement request_codes_sql_statement =	new DBStatement(request_codes_sql, request_codes_sql_inputs); DBOutputVarInfo[] request_codes_output_info = {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}; DBStatement request_codes_statement = new DBStatement(request_codes_sql_statement, request_codes_output_info);IPBValue[] request_codes_inputs =	{ a_request_id}; IPBValue[] request_codes_outputs = request_codes_values; PBDataType[] request_codes_types = {PBDataType.PBString, PBDataType.PBString, PBDataType.PBString}; IDBTransaction request_codes_transaction = c__traveller.GetCurrentApplication().sqlca;
 // The outputs array is the same array as request_codes_values, so the selected columns are copied
 // back from it into the three variables. SQLCode is not checked here.
 PBSQL.Select(request_codes_session_handle, request_codes_statement, request_codes_inputs, request_codes_outputs, request_codes_types, request_codes_transaction); vo_serv_old = (PBString)(request_codes_values[0]); vo_req_old = (PBString)(request_codes_values[1]); vo_func_old = (PBString)(request_codes_values[2]);

		}
		// The old codes are passed so that of_delete_actions can archive the current actions under
		// the category they were raised against. This must run before of_update_request overwrites
		// the codes on the request.
		ll_count = (PBLong) (of_delete_actions(a_request_id, email_act_officers, officer_code, vo_serv_old, vo_req_old, vo_func_old, comment_text));
		// Only a result of exactly 0 counts as a successful archive. Any other value, positive or
		// negative, takes the else branch and the request is not updated.
		if (ll_count == new PBInt(0)) {
			ll_count = (PBLong) (of_update_request(a_request_id, new_service, new_request, new_function, officer_code, comment_text, email_resp_officer));
			// Only a negative result from of_update_request is treated as failure; 0 or a positive
			// count leaves the status untouched.
			if (ll_count < new PBInt(0)) {
				lstr_status.ws_status = new PBLong(-1);
				lstr_status.ws_message = new PBString("Error recategorising Request");
			}
		} else {
			lstr_status.ws_status = new PBLong(-1);
			lstr_status.ws_message = new PBString("Error achiving existing actions");
		}
		return lstr_status;
	}

	/// <summary>
	/// Each call adds one entry at index UpperBound(istr_house_no)+1 in every address array. For
	/// example, with two addresses already held, every array gets its new value at index 3. The
	/// arrays must therefore stay the same length for an index to describe one address.
	/// </summary>
	[PBFunction("addaddressdetails", PBModifier.PBPublic, PBFunctionType.PBFunction)]
	public virtual void addaddressdetails(PBString a_house_no, PBString a_house_suffix, PBString a_street_name, PBString a_street_type, PBString a_locality, PBString a_postcode, PBString a_addr_desc, PBString a_addr_type, PBString a_x_coord, PBString a_y_coord, PBLong a_facility, PBLong a_address_id, PBLong a_address_ctr) {
		PBLong ll_new_index = PBLong.DefaultValue;
		// A call is skipped only when every text field checked here is empty and the facility is
		// 0. Address type, coordinates, address id and counter are not part of this test, so
		// values in those alone are dropped.
		if (a_house_no == new PBString("") & a_house_suffix == new PBString("") & a_street_name == new PBString("") & a_street_type == new PBString("") & a_locality == new PBString("") & a_postcode == new PBString("") & a_addr_desc == new PBString("") & a_facility == new PBInt(0)) {
			return;
		}
		// The index is taken from istr_house_no alone. The other arrays are assumed to have
		// exactly as many entries.
		ll_new_index = PBSystemFunctions.UpperBound((PBAny) istr_house_no) + new PBInt(1);
		// A house number that is not purely numeric is passed through of_get_house_number before
		// it is stored. A numeric one is stored as given.
		if (!PBSystemFunctions.IsNumber(a_house_no)) {
			((PBArray)(istr_house_no))[istr_house_no.Extend((int) ll_new_index)] = of_get_house_number(a_house_no);
		} else {
			((PBArray)(istr_house_no))[istr_house_no.Extend((int) ll_new_index)] = a_house_no;
		}
		((PBArray)(istr_house_suff))[istr_house_suff.Extend((int) ll_new_index)] = a_house_suffix;
		((PBArray)(istr_street))[istr_street.Extend((int) ll_new_index)] = a_street_name;
		((PBArray)(istr_street_type))[istr_street_type.Extend((int) ll_new_index)] = a_street_type;
		((PBArray)(istr_locality))[istr_locality.Extend((int) ll_new_index)] = a_locality;
		((PBArray)(istr_pcode))[istr_pcode.Extend((int) ll_new_index)] = a_postcode;
		((PBArray)(istr_addr_desc))[istr_addr_desc.Extend((int) ll_new_index)] = a_addr_desc;
		((PBArray)(istr_addr_type))[istr_addr_type.Extend((int) ll_new_index)] = a_addr_type;
		// Overwrites the type just stored at the same index. "Customer" becomes istr_def_atype and
		// "Location" becomes istr_def_ltype; any other value stays as passed.
		if (a_addr_type == new PBString("Customer")) {
			((PBArray)(istr_addr_type))[istr_addr_type.Extend((int) ll_new_index)] = istr_def_atype;
		}
		if (a_addr_type == new PBString("Location")) {
			((PBArray)(istr_addr_type))[istr_addr_type.Extend((int) ll_new_index)] = istr_def_ltype;
		}
		((PBArray)(istr_x))[istr_x.Extend((int) ll_new_index)] = a_x_coord;
		((PBArray)(istr_y))[istr_y.Extend((int) ll_new_index)] = a_y_coord;
		((PBArray)(il_facility_id))[il_facility_id.Extend((int) ll_new_index)] = a_facility;
		// Both branches store the same number, since a zero id is stored as 0 anyway. The street
		// id slot is always 0 for addresses added here.
		if (a_address_id != new PBInt(0)) {
			((PBArray)(il_address_id))[il_address_id.Extend((int) ll_new_index)] = a_address_id;
		} else {
			((PBArray)(il_address_id))[il_address_id.Extend((int) ll_new_index)] = new PBLong(0);
		}
		((PBArray)(il_street_id))[il_street_id.Extend((int) ll_new_index)] = new PBLong(0);
		((PBArray)(il_address_ctr))[il_address_ctr.Extend((int) ll_new_index)] = a_address_ctr;
	}

	/// <summary>
	/// Returns the address id to use: a new id from of_create_address, or a_addr_id unchanged when
	/// only postcode, property number or road type are updated in place.
	/// </summary>
	[PBFunction("of_new_address", PBModifier.PBPrivate, PBFunctionType.PBFunction)]
	PBLong of_new_address(         PBLong a_addr_id, PBLong a_street_id, PBString a_house_no, PBString a_suffix, PBString a_street, PBString a_type, PBString a_locality, PBString a_pcode, PBString a_prop_no, PBString a_road_type, PBString a_x_coord, PBString a_y_coord, PBLong a_address_ctr) {
		PBLong ll_addr_id = PBLong.DefaultValue;
		PBLong ll_street_id = PBLong.DefaultValue;
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBLong ll_address_ctr = PBLong.DefaultValue;
		PBString ls_ho_old = PBString.DefaultValue;
		PBString ls_so_old = PBString.DefaultValue;
		PBString ls_st_old = PBString.DefaultValue;
		PBString ls_gt_old = PBString.DefaultValue;
		PBString ls_lo_old = PBString.DefaultValue;
		PBString ls_pc_old = PBString.DefaultValue;
		PBString ls_prop_no_old = PBString.DefaultValue;
		PBString ls_road_type_old = PBString.DefaultValue;
		PBString ls_ho_new = PBString.DefaultValue;
		PBString ls_so_new = PBString.DefaultValue;
		PBString ls_st_new = PBString.DefaultValue;
		PBString ls_gt_new = PBString.DefaultValue;
		PBString ls_lo_new = PBString.DefaultValue;
		PBString ls_pc_new = PBString.DefaultValue;
		PBString ls_prop_no_new = PBString.DefaultValue;
		PBString ls_road_type_new = PBString.DefaultValue;
		PBString ls_x_coord = PBString.DefaultValue;
		PBString ls_y_coord = PBString.DefaultValue;
		PBString ls_inp_officer = PBString.DefaultValue;
		PBString ls_key = PBString.DefaultValue;
		PBString ls_event = PBString.DefaultValue;
		PBString ls_tablename = PBString.DefaultValue;
		PBString ls_optype = PBString.DefaultValue;
		PBString ls_col_name = PBString.DefaultValue;
		PBString ls_col_desc = PBString.DefaultValue;
		PBString ls_new_val = PBString.DefaultValue;
		PBString ls_preval = PBString.DefaultValue;
		PBBoolean vo_new_addrflag = PBBoolean.DefaultValue;
		c__st_rs_code_ret lst_code = (c__st_rs_code_ret)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_rs_code_ret));
		c__st_rs_addr_help lst_ahelp = (c__st_rs_addr_help)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_rs_addr_help));
		c__st_rs_prop_retn lst_prop_retn = (c__st_rs_prop_retn)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_rs_prop_retn));
		ll_addr_id = a_addr_id;
		ll_street_id = a_street_id;
		ls_ho_new = a_house_no;
		ls_so_new = a_suffix;
		ls_st_new = a_street;
		ls_gt_new = a_type;
		ls_lo_new = a_locality;
		ls_pc_new = a_pcode;
		ls_prop_no_new = a_prop_no;
		ls_road_type_new = a_road_type;
		ls_x_coord = a_x_coord;
		ls_y_coord = a_y_coord;
		ll_address_ctr = a_address_ctr;
		// A zero id means no stored address exists. The property number is then looked up from
		// house number, street, type and locality, and the passed a_prop_no is ignored.
		if (ll_addr_id == new PBInt(0)) {
			lst_ahelp.s_l_house_no = new PBInt(0);
			lst_ahelp.s_house_no = PBSystemFunctions.Integer((PBAny) ls_ho_new);
			lst_ahelp.s_street = ls_st_new;
			lst_ahelp.s_type = ls_gt_new;
			lst_ahelp.s_locality = ls_lo_new;
			// The house number is converted with Integer before the lookup, so a non-numeric value
			// does not reach the lookup as text.
			lst_prop_retn = (c__st_rs_prop_retn) (PBSystemFunctions.PBClone(of_get_property_no(lst_ahelp, istr_prop_sys)));
			// A property number is used only when the lookup returns exactly one match. No match
			// or several matches leave it empty.
			if (lst_prop_retn.s_count == new PBInt(1)) {
				ls_prop_no_new = lst_prop_retn.s_ass_id;
			} else {
				ls_prop_no_new = new PBString("");
			}
			// of_create_address receives a_street_id and the counter unchanged, and its result
			// becomes the return value.
			ll_addr_id = of_create_address(ll_addr_id, ll_street_id, ls_ho_new, ls_so_new, ls_st_new, ls_gt_new, ls_lo_new, ls_pc_new, ls_prop_no_new, ls_road_type_new, ls_x_coord, ls_y_coord, ll_address_ctr);
		} else {
			{
				// The slots follow the column order of the select below. The third column,
				// street_id, is read into ll_sqlcode, which is not used afterwards.
				IPBValue[] old_address_values = { ls_ho_old, ls_so_old, ll_sqlcode, ls_st_old, ls_gt_old, ls_lo_old, ls_pc_old, ls_prop_no_old, ls_road_type_old};

			nint old_address_session_handle = PBSession.CurrentSession.rtthis;
			string[] old_address_sql = {@"select house_number,house_no_suffix,street_id,street_name,type_name,
   locality_name,postcode,property_no,road_type_code
   from sr_new_address  where address_id = "," "};IPBValue[] old_address_sql_inputs = { ll_addr_id};DBStatement old_address_sql_statement =	new DBStatement(old_address_sql, old_address_sql_inputs); DBOutputVarInfo[] old_address_output_info = {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}; DBStatement old_address_statement = new DBStatement(old_address_sql_statement, old_address_output_info);IPBValue[] old_address_inputs =	{ ll_addr_id}; IPBValue[] old_address_outputs = old_address_values; PBDataType[] old_address_types = {PBDataType.PBString, PBDataType.PBString, PBDataType.PBLong, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString}; IDBTransaction old_address_transaction = c__traveller.GetCurrentApplication().sqlca;
 // As with the request codes, the selected values are copied back from the array into the
 // old-value variables. SQLCode is not checked after this select.
 PBSQL.Select(old_address_session_handle, old_address_statement, old_address_inputs, old_address_outputs, old_address_types, old_address_transaction); ls_ho_old = (PBString)(old_address_values[0]); ls_so_old = (PBString)(old_address_values[1]); ll_sqlcode = (PBLong)(old_address_values[2]); ls_st_old = (PBString)(old_address_values[3]); ls_gt_old = (PBString)(old_address_values[4]); ls_lo_old = (PBString)(old_address_values[5]); ls_pc_old = (PBString)(old_address_values[6]); ls_prop_no_old = (PBString)(old_address_values[7]); ls_road_type_old = (PBString)(old_address_values[8]);

			}
			// The new street name, type and locality are passed through the f_rs_get_str_*
			// functions before being compared with the stored row. Without this, differently
			// written but matching values would count as a change.
			ls_st_new = c__f_rs_get_str_name.f_rs_get_str_name(ls_st_new);
			ls_gt_new = c__f_rs_get_str_type.f_rs_get_str_type(ls_gt_new);
			ls_lo_new = c__f_rs_get_str_locality.f_rs_get_str_locality(ls_lo_new);
			// These five fields are compared case-sensitively. Any difference creates an address
			// through of_create_address instead of editing the existing row in place.
			if (ls_ho_new != ls_ho_old | ls_so_new != ls_so_old | ls_st_new != ls_st_old | ls_gt_new != ls_gt_old | ls_lo_new != ls_lo_old) {
				ll_addr_id = of_create_address(ll_addr_id, ll_street_id, ls_ho_new, ls_so_new, ls_st_new, ls_gt_new, ls_lo_new, ls_pc_new, ls_prop_no_new, ls_road_type_new, ls_x_coord, ls_y_coord, ll_address_ctr);
			} else {
				// Every audit entry below uses the same officer, key, event "M", table "ADDRESS"
				// and operation "DETAIL". Only the column name and the two values change.
				ls_inp_officer = istr_inp_officer;
				ls_key = PBSystemFunctions.String((PBAny) ll_addr_id);
				ls_event = new PBString("M");
				ls_tablename = new PBString("ADDRESS");
				ls_optype = new PBString("DETAIL");
				vo_new_addrflag = new PBBoolean(false);
				/* POSTCODE changes */
				if (ls_pc_new == new PBString("")) {
					// An empty postcode keeps the stored one. A differing postcode is compared
					// ignoring case, so "ab1" against "AB1" writes no audit entry and does not
					// trigger the update.
					ls_pc_new = ls_pc_old;
				} else if (PBSystemFunctions.Upper(ls_pc_new) != PBSystemFunctions.Upper(ls_pc_old)) {
					vo_new_addrflag = new PBBoolean(true);
					ls_col_name = new PBString("POSTCODE");
					ls_new_val = ls_pc_old;
					ls_col_desc = ls_pc_new;
					// The old value goes in ls_new_val and the new value in ls_col_desc, in that
					// argument order. The property and road type entries follow the same order.
					c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_inp_officer, ls_tablename, ls_optype, ls_col_name, ls_event, ls_key, ls_new_val, ls_col_desc);
				}
				/* PROPERTY changes */
				if (ls_prop_no_new == new PBString("")) {
					// The property number follows the same rules as the postcode: empty keeps the
					// stored value, and only a case-insensitive difference is audited.
					ls_prop_no_new = ls_prop_no_old;
				} else if (PBSystemFunctions.Upper(ls_prop_no_new) != PBSystemFunctions.Upper(ls_prop_no_old)) {
					vo_new_addrflag = new PBBoolean(true);
					ls_col_name = new PBString("PROPERTY NO");
					ls_new_val = ls_prop_no_old;
					ls_col_desc = ls_prop_no_new;
					c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_inp_officer, ls_tablename, ls_optype, ls_col_name, ls_event, ls_key, ls_new_val, ls_col_desc);
				}
				/* ROAD TYPE changes */
				if (ls_road_type_new == new PBString("")) {
					ls_road_type_new = ls_road_type_old;
				} else if (PBSystemFunctions.Upper(ls_road_type_new) != PBSystemFunctions.Upper(ls_road_type_old)) {
					vo_new_addrflag = new PBBoolean(true);
					ls_col_name = new PBString("ROAD TYPE");
					// For road types, the audit records the descriptions from code table 14 for
					// the old and new codes, not the raw codes.
					lst_code.s_code_no = new PBInt(14);
					lst_code.s_key1 = ls_road_type_old;
					ls_preval = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_code);
					ls_new_val = ls_preval;
					lst_code.s_code_no = new PBInt(14);
					lst_code.s_key1 = ls_road_type_new;
					ls_preval = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_code);
					ls_col_desc = ls_preval;
					c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_inp_officer, ls_tablename, ls_optype, ls_col_name, ls_event, ls_key, ls_new_val, ls_col_desc);
				}
				// The row is updated only when at least one of the three columns changed. All
				// three columns are written, unchanged ones with their stored values restored
				// above.
				if (vo_new_addrflag == new PBBoolean(true)) {
					/* update postcode, property and road type only        */
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
					{
						// The inputs are listed in the order of the SET placeholders followed by
						// the WHERE id.
						IPBValue[] address_update_sql_inputs = 					{ ls_pc_new, ls_prop_no_new, ls_road_type_new, ll_addr_id}; IPBValue[] address_update_inputs = { ls_pc_new, ls_prop_no_new, ls_road_type_new, ll_addr_id};

						nint address_update_session_handle = PBSession.CurrentSession.rtthis;
						string[] address_update_sql = {@"update sr_new_address
    SET postcode = ",@" ,
   property_no = ",@" ,
   road_type_code = ",@"
    WHERE (address_id = ",@")"};DBStatement address_update_statement =	new DBStatement(address_update_sql, address_update_sql_inputs);
 PBSQL.Update(address_update_session_handle, address_update_statement, address_update_inputs, c__traveller.GetCurrentApplication().sqlca);

					}
					// A failed update clears ib_db_save but returns the id as normal. Callers must
					// check ib_db_save to learn of the failure.
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)) {
						ib_db_save = new PBBoolean(false);
					}
				}
			}
		}
		// Returns the new id from of_create_address in either create branch, or the original
		// a_addr_id when the row was edited in place or nothing changed.
		return ll_addr_id;
	}

	#endregion

}
