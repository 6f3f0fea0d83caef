/*
 * Fills a text template for a service request by replacing each <name> placeholder with a value
 * read from the database. of_get_notify_bookmarks loads the request row into i_ds_req_details and
 * walks the template. It calls of_get_notify_bm_data once per placeholder; that method gathers
 * request, client, provider, address, custom-field and note values, pads blanks, and returns the
 * one whose name matches. The two address helpers share i_ds_addr_details and write the istr_
 * fields, which of_get_notify_bm_data reads afterwards, so of_get_client_address has to run before
 * of_get_location_address. of_get_other_names, of_get_state and of_get_latest_actn_note each work
 * out one string from their arguments and their own queries.
 */
#pragma warning disable
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

/// <summary>
/// Non-visual object holding the working state for one template expansion. The two datastores and
/// the istr_ address fields are instance state. They are written by one method and read by the
/// next, so the public methods depend on the call order used inside of_get_notify_bookmarks and
/// of_get_notify_bm_data rather than standing alone.
/// </summary>
[PBGroup("u_rs_nvo_dwsrv_output", PBGroupType.Library, @"c:\devt\elrilin\belnenor\velsavik.pbl", null)]
public class c__u_rs_nvo_dwsrv_output : PBNonVisualObject {
	/// <summary>
	/// Request detail rows, created and retrieved fresh in of_get_notify_bookmarks.
	/// of_get_notify_bm_data reads only row 1 of it and checks RowCount first. It never creates the
	/// datastore itself, so calling it before of_get_notify_bookmarks leaves this field unset.
	/// </summary>
	[PBVariable(VariableTypeKind.NonSharedInstance, "i_ds_req_details", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
	public PBDataStore i_ds_req_details;
	/// <summary>
	/// Address detail rows, created in of_get_client_address and retrieved again by
	/// of_get_location_address for the location id. The second call reuses the same datastore, so
	/// the client address fields must already have been copied out before it runs.
	/// </summary>
	[PBVariable(VariableTypeKind.NonSharedInstance, "i_ds_addr_details", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
	public PBDataStore i_ds_addr_details;

	/// <summary>
	/// The istr_ fields without the loc part hold the client address read from address row 1.
	/// of_get_client_address resets them to "" and fills them, and of_get_notify_bm_data then turns
	/// the empty ones into a single space.
	/// </summary>
	[PBVariable(VariableTypeKind.NonSharedInstance, "istr_house_no", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
	public PBString istr_house_no = PBString.DefaultValue;
	[PBVariable(VariableTypeKind.NonSharedInstance, "istr_house_suffix", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
	public PBString istr_house_suffix = PBString.DefaultValue;
	[PBVariable(VariableTypeKind.NonSharedInstance, "istr_street", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
	public PBString istr_street = PBString.DefaultValue;
	[PBVariable(VariableTypeKind.NonSharedInstance, "istr_street_type", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
	public PBString istr_street_type = PBString.DefaultValue;
	[PBVariable(VariableTypeKind.NonSharedInstance, "istr_locality", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
	public PBString istr_locality = PBString.DefaultValue;
	[PBVariable(VariableTypeKind.NonSharedInstance, "istr_district", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
	public PBString istr_district = PBString.DefaultValue;
	[PBVariable(VariableTypeKind.NonSharedInstance, "istr_postcode", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
	public PBString istr_postcode = PBString.DefaultValue;
	[PBVariable(VariableTypeKind.NonSharedInstance, "istr_melway_map", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
	public PBString istr_melway_map = PBString.DefaultValue;
	[PBVariable(VariableTypeKind.NonSharedInstance, "istr_melway_ref", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
	public PBString istr_melway_ref = PBString.DefaultValue;
	[PBVariable(VariableTypeKind.NonSharedInstance, "istr_addr_desc", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
	public PBString istr_addr_desc = PBString.DefaultValue;
	/// <summary>
	/// The istr_loc_ fields mirror the client address fields for the request's location, written by
	/// of_get_location_address. If the formatted location address comes out blank,
	/// of_get_notify_bm_data overwrites them with the client values.
	/// </summary>
	[PBVariable(VariableTypeKind.NonSharedInstance, "istr_loc_no", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
	public PBString istr_loc_no = PBString.DefaultValue;
	[PBVariable(VariableTypeKind.NonSharedInstance, "istr_loc_house_suffix", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
	public PBString istr_loc_house_suffix = PBString.DefaultValue;
	[PBVariable(VariableTypeKind.NonSharedInstance, "istr_loc_house_no", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
	public PBString istr_loc_house_no = PBString.DefaultValue;
	[PBVariable(VariableTypeKind.NonSharedInstance, "istr_loc_street", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
	public PBString istr_loc_street = PBString.DefaultValue;
	[PBVariable(VariableTypeKind.NonSharedInstance, "istr_loc_street_type", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
	public PBString istr_loc_street_type = PBString.DefaultValue;
	[PBVariable(VariableTypeKind.NonSharedInstance, "istr_loc_locality", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
	public PBString istr_loc_locality = PBString.DefaultValue;
	[PBVariable(VariableTypeKind.NonSharedInstance, "istr_loc_district", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
	public PBString istr_loc_district = PBString.DefaultValue;
	[PBVariable(VariableTypeKind.NonSharedInstance, "istr_loc_propno", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
	public PBString istr_loc_propno = PBString.DefaultValue;
	[PBVariable(VariableTypeKind.NonSharedInstance, "istr_loc_postcode", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
	public PBString istr_loc_postcode = PBString.DefaultValue;
	[PBVariable(VariableTypeKind.NonSharedInstance, "istr_loc_melway_map", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
	public PBString istr_loc_melway_map = PBString.DefaultValue;
	[PBVariable(VariableTypeKind.NonSharedInstance, "istr_loc_melway_ref", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
	public PBString istr_loc_melway_ref = PBString.DefaultValue;
	[PBVariable(VariableTypeKind.NonSharedInstance, "istr_loc_addr_desc", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
	public PBString istr_loc_addr_desc = PBString.DefaultValue;
	[PBVariable(VariableTypeKind.NonSharedInstance, "istr_prop_no", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
	public PBString istr_prop_no = PBString.DefaultValue;
	/// <summary>
	/// Compared with "V" in both address helpers to decide whether an assessment number gets its
	/// label prefix; it is never assigned in this class.
	/// </summary>
	[PBVariable(VariableTypeKind.NonSharedInstance, "istr_prop_sys", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
	public PBString istr_prop_sys = PBString.DefaultValue;
	/// <summary>
	/// When istr_prop_sys is "V" and a property number was read, the address helpers prefix this
	/// with "Assess No: " if it is non-empty, and set it to "" otherwise. Each such call adds the
	/// prefix again to whatever value the field already holds.
	/// </summary>
	[PBVariable(VariableTypeKind.NonSharedInstance, "istr_assess_no", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
	public PBString istr_assess_no = PBString.DefaultValue;
	/// <summary>
	/// Client address line built by of_get_client_address, with the map reference in parentheses
	/// when one exists. It is also that method's return value.
	/// </summary>
	[PBVariable(VariableTypeKind.NonSharedInstance, "istr_addr", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
	public PBString istr_addr = PBString.DefaultValue;
	[PBVariable(VariableTypeKind.NonSharedInstance, "istr_loc_assess_no", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
	public PBString istr_loc_assess_no = PBString.DefaultValue;

    [PBFunction("of_get_notify_bookmarks", PBModifier.Public, PBFunctionType.UserEvent)]
	public virtual PBString of_get_notify_bookmarks(PBLong a_req_id, PBLong a_name_id, PBString a_orig_txt)
	{
		 PBLong l_req_id = PBLong.DefaultValue;
		 PBLong l_nm_id = PBLong.DefaultValue;
		 PBLong l_row = PBLong.DefaultValue;
		 PBLong l_pos1 = PBLong.DefaultValue;
		 PBLong l_pos2 = PBLong.DefaultValue;
		 PBLong l_len = PBLong.DefaultValue;
		 PBLong l_start = PBLong.DefaultValue;
		 PBString ls_new_txt = PBString.DefaultValue;
		 PBString ls_fld = PBString.DefaultValue;
		 PBString ls_rep = PBString.DefaultValue;
		 PBString ls_txt1 = PBString.DefaultValue;
		 PBString ls_txt2 = PBString.DefaultValue;
		 PBString ls_txt3 = PBString.DefaultValue;
		
		l_req_id = a_req_id;
		l_nm_id = a_name_id;
		ls_new_txt = a_orig_txt;
		// A new datastore replaces any earlier one on every call, so the request data always
		// matches l_req_id. It is retrieved once here and then read for each placeholder.
		i_ds_req_details = (PBDataStore)CreateInstance(typeof(PBDataStore));
		i_ds_req_details.DataObject = "d_rs_req_details";
		i_ds_req_details.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
		i_ds_req_details.Retrieve(l_req_id);
		l_len = PBSystemFunctions.Len(ls_new_txt);
		// Both positions start at 1 so the loop condition passes on the first pass. After that
		// they hold the positions of the next '<' from l_start and the first '>' after it.
		l_pos1 = 1;
		l_pos2 = 1;
		l_start = 1;
		// Each pass replaces one placeholder, then searches on from just after the inserted
		// value. The loop stops when no '<' with a later '>' is left. For example,
		// with request 42, "Ref <request_id> for <client>" becomes "Ref 42 for <client>", and the
		// next pass fills in the client name.
		while ((bool)(l_pos1 > (PBLong)0 & l_pos2 > (PBLong)0)) {
			ls_fld = ls_new_txt;
			// Searches for the next '<' starting at l_start, then for the first '>' after it. If
			// no '<' is left, l_pos1 is 0; whatever l_pos2 becomes, the guard below skips the
			// splice and the loop condition ends the loop.
			l_pos1 = PBSystemFunctions.Pos(ls_new_txt, "<", l_start);
			l_pos2 = PBSystemFunctions.Pos(ls_new_txt, ">", l_pos1 + 1);
			// The name is taken from the text after the '<' up to the next '>', and the splice
			// below cuts at that same '>'.
			ls_fld = PBSystemFunctions.Mid(ls_new_txt, l_pos1 + 1);
			// l_len is the position of '>' inside the text after '<', not inside the whole
			// template. For "<client> x" with l_pos1 = 1, ls_fld is "client> x", l_len is 7 and
			// ls_rep becomes the 6 characters "client".
			l_len = PBSystemFunctions.Pos(ls_fld, ">");
			ls_rep = PBSystemFunctions.Mid(ls_fld, 1, l_len - 1);
			// Set before the guard so that a skipped placeholder, such as "<>" whose name is
			// empty, moves the next search one character past this '<'. In "a <> b <client>" the
			// second pass then finds the '<' of "<client>".
			l_start = l_pos1 + 1;
			// Splices only when both brackets were found and the name is non-empty. A '<' with no
			// later '>' leaves l_pos2 at 0, which also ends the loop, so the unmatched text stays
			// as written.
			if ((bool)(l_pos1 > (PBLong)0 & l_pos2 > (PBLong)0 & !(PBSystemFunctions.IsNull(ls_rep) | ls_rep == ""))) {
				if ((bool)(ls_rep == "request_id")) {
					// request_id is answered from the argument directly, without running the data
					// lookup.
					ls_fld = PBSystemFunctions.String(l_req_id);
				}
				else {
					// Any other name, including ones that match nothing in the lookup, goes to
					// of_get_notify_bm_data. Whatever that returns, null included, is spliced in.
					ls_fld = of_get_notify_bm_data(l_req_id, l_nm_id, ls_rep);
				}
				// Keeps the text before '<' and after the matching '>', dropping the whole
				// placeholder including both brackets.
				ls_txt1 = PBSystemFunctions.Mid(ls_new_txt, 1, l_pos1 - 1);
				ls_txt2 = PBSystemFunctions.Mid(ls_new_txt, l_pos2 + 1);
				ls_new_txt = ls_txt1 + ls_fld + ls_txt2;
				// Restarts the search right after the inserted value, so a value that itself
				// contains '<' and '>' is not expanded again. With an empty value the search
				// restarts at the old '<' position, which now holds the text that followed the
				// placeholder.
				l_start = l_pos1 + PBSystemFunctions.Len(ls_fld);
			}
		}
		return ls_new_txt;
	}

    [PBFunction("of_get_notify_bm_data", PBModifier.Public, PBFunctionType.UserEvent)]
	public virtual PBString of_get_notify_bm_data(PBLong a_req_id, PBLong a_name_id, PBString a_field)
	{
		 PBLong l_addr = PBLong.DefaultValue;
		 PBLong l_loc = PBLong.DefaultValue;
		 PBLong l_nm_id = PBLong.DefaultValue;
		 PBLong l_propno = PBLong.DefaultValue;
		 PBLong l_pos = PBLong.DefaultValue;
		 PBString ls_fld = PBString.DefaultValue;
		 PBString ls_str = PBString.DefaultValue;
		 PBString ls_title = PBString.DefaultValue;
		 PBString ls_srvcname = PBString.DefaultValue;
		 PBString ls_reqname = PBString.DefaultValue;
		 PBString ls_funcname = PBString.DefaultValue;
		 PBString ls_srvccode = PBString.DefaultValue;
		 PBString ls_reqcode = PBString.DefaultValue;
		 PBString ls_funccode = PBString.DefaultValue;
		 PBString ls_provider = PBString.DefaultValue;
		 PBString ls_prov_name = PBString.DefaultValue;
		 PBString ls_rofficer = PBString.DefaultValue;
		 PBString ls_prtyname = PBString.DefaultValue;
		 PBString ls_prtycode = PBString.DefaultValue;
		 PBString ls_srvcstat = PBString.DefaultValue;
		 PBString ls_rcvby = PBString.DefaultValue;
		 PBString ls_ack = PBString.DefaultValue;
		 PBString ls_rcvbyname = PBString.DefaultValue;
		 PBString ls_centre = PBString.DefaultValue;
		 PBString ls_area = PBString.DefaultValue;
		 PBString ls_subarea = PBString.DefaultValue;
		 PBString ls_dist = PBString.DefaultValue;
		 PBString ls_dep = PBString.DefaultValue;
		 PBString ls_surname = PBString.DefaultValue;
		 PBString ls_givnames = PBString.DefaultValue;
		 PBString ls_inits = PBString.DefaultValue;
		 PBString ls_phone = PBString.DefaultValue;
		 PBString ls_workphone = PBString.DefaultValue;
		 PBString ls_mobile = PBString.DefaultValue;
		 PBString ls_fax = PBString.DefaultValue;
		 PBString ls_email = PBString.DefaultValue;
		 PBString ls_company = PBString.DefaultValue;
		 PBString ls_faxfmt = PBString.DefaultValue;
		 PBString ls_refno = PBString.DefaultValue;
		 PBString ls_type = PBString.DefaultValue;
		 PBString ls_grpcode = PBString.DefaultValue;
		 PBString ls_resploc = PBString.DefaultValue;
		 PBString ls_rcvcode = PBString.DefaultValue;
		 PBString ls_npar = PBString.DefaultValue;
		 PBString ls_offnote = PBString.DefaultValue;
		 PBString ls_intime = PBString.DefaultValue;
		 PBString ls_escalated = PBString.DefaultValue;
		 PBString ls_final = PBString.DefaultValue;
		 PBString ls_comment = PBString.DefaultValue;
		 PBString ls_rcvname = PBString.DefaultValue;
		 PBString ls_fmtperiod = PBString.DefaultValue;
		 PBString ls_fmtetime = PBString.DefaultValue;
		 PBString ls_fmtduedate = PBString.DefaultValue;
		 PBString ls_fmtduetime = PBString.DefaultValue;
		 PBString ls_fmtstatdate = PBString.DefaultValue;
		 PBString ls_fmtstattime = PBString.DefaultValue;
		 PBString ls_protxt = PBString.DefaultValue;
		 PBString ls_instxt = PBString.DefaultValue;
		 PBString ls_prov_dbname = PBString.DefaultValue;
		 PBString ls_prov_addr1 = PBString.DefaultValue;
		 PBString ls_prov_addr2 = PBString.DefaultValue;
		 PBString ls_provpcode = PBString.DefaultValue;
		 PBString ls_prov_conname = PBString.DefaultValue;
		 PBString ls_prov_phone = PBString.DefaultValue;
		 PBString ls_provadr = PBString.DefaultValue;
		 PBString ls_pdate = PBString.DefaultValue;
		 PBString ls_extra1 = PBString.DefaultValue;
		 PBString ls_extra2 = PBString.DefaultValue;
		 PBString ls_all_req_name = PBString.DefaultValue;
		 PBString ls_othername = PBString.DefaultValue;
		 PBString ls_map_ref = PBString.DefaultValue;
		 PBString ls_state = PBString.DefaultValue;
		 PBString ls_fmthouse = PBString.DefaultValue;
		 PBString ls_fmtaddr = PBString.DefaultValue;
		 PBString ls_lstate = PBString.DefaultValue;
		 PBString ls_lstatus = PBString.DefaultValue;
		 PBString ls_lprop = PBString.DefaultValue;
		 PBString ls_lownaddr = PBString.DefaultValue;
		 PBString ls_lmap_ref = PBString.DefaultValue;
		 PBString ls_lownname = PBString.DefaultValue;
		 PBString ls_village = PBString.DefaultValue;
		 PBString ls_ward = PBString.DefaultValue;
		 PBString ls_lotdp = PBString.DefaultValue;
		 PBString ls_lfmtaddr = PBString.DefaultValue;
		 PBString ls_utext1 = PBString.DefaultValue;
		 PBString ls_utext2 = PBString.DefaultValue;
		 PBString ls_utext3 = PBString.DefaultValue;
		 PBString ls_utext4 = PBString.DefaultValue;
		 PBString ls_utext5 = PBString.DefaultValue;
		 PBString ls_first_name = PBString.DefaultValue;
		 PBString ls_latest_note = PBString.DefaultValue;
		 PBDateTime ld_date = PBDateTime.DefaultValue;
		 PBDateTime ld_time = PBDateTime.DefaultValue;
		 PBDateTime ld_duedt = PBDateTime.DefaultValue;
		 PBDateTime ld_duetm = PBDateTime.DefaultValue;
		 PBDateTime ld_dstdt = PBDateTime.DefaultValue;
		 PBDateTime ld_dsttim = PBDateTime.DefaultValue;
		 PBDateTime ld_ptdate = PBDateTime.DefaultValue;
		 IPBValue[] lv_in;
		 IPBValue[] lv_out;
		
		// The placeholder name is copied here and used only by the name dispatch at the end.
		ls_fld = a_field;
		// Request values are read only for a positive request id and a datastore with at least one
		// row. Otherwise every request-derived local keeps its default, including l_addr and
		// l_loc, which are later passed to the address lookups.
		if ((bool)(a_req_id > (PBLong)0) && (bool)(i_ds_req_details.RowCount() > (PBLong)0)) {
			// Every column below is read from row 1 only; further rows are ignored.
			l_addr = (PBLong)((PBExtObject)i_ds_req_details.Object)["address_id", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			l_loc = (PBLong)((PBExtObject)i_ds_req_details.Object)["location_id", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_srvcname = (PBString)((PBExtObject)i_ds_req_details.Object)["service_name", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_reqname = (PBString)((PBExtObject)i_ds_req_details.Object)["request_name", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_funcname = (PBString)((PBExtObject)i_ds_req_details.Object)["function_name", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_srvccode = (PBString)((PBExtObject)i_ds_req_details.Object)["service_code", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_reqcode = (PBString)((PBExtObject)i_ds_req_details.Object)["request_code", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_funccode = (PBString)((PBExtObject)i_ds_req_details.Object)["function_code", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_provider = (PBString)((PBExtObject)i_ds_req_details.Object)["provider_no", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_prov_name = (PBString)((PBExtObject)i_ds_req_details.Object)["provider_name", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_rofficer = (PBString)((PBExtObject)i_ds_req_details.Object)["responsible_name", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_prtyname = (PBString)((PBExtObject)i_ds_req_details.Object)["priority_name", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_prtycode = (PBString)((PBExtObject)i_ds_req_details.Object)["priority_code", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_srvcstat = (PBString)((PBExtObject)i_ds_req_details.Object)["status_name", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_rcvby = (PBString)((PBExtObject)i_ds_req_details.Object)["received", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_ack = (PBString)((PBExtObject)i_ds_req_details.Object)["acknowledge", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_rcvbyname = (PBString)((PBExtObject)i_ds_req_details.Object)["received_by_name", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_centre = (PBString)((PBExtObject)i_ds_req_details.Object)["centre", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_area = (PBString)((PBExtObject)i_ds_req_details.Object)["area", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_subarea = (PBString)((PBExtObject)i_ds_req_details.Object)["subarea_name", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_dist = (PBString)((PBExtObject)i_ds_req_details.Object)["division", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_dep = (PBString)((PBExtObject)i_ds_req_details.Object)["dep_name", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			// The request's own name id. It is replaced by a_name_id below when that is positive,
			// and it becomes the name left out of the other-names list.
			l_nm_id = (PBLong)((PBExtObject)i_ds_req_details.Object)["sr_requests_name_id", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_surname = (PBString)((PBExtObject)i_ds_req_details.Object)["surname", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_givnames = (PBString)((PBExtObject)i_ds_req_details.Object)["given_names", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_inits = (PBString)((PBExtObject)i_ds_req_details.Object)["initials", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_title = (PBString)((PBExtObject)i_ds_req_details.Object)["pref_title", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_phone = (PBString)((PBExtObject)i_ds_req_details.Object)["telephone", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_workphone = (PBString)((PBExtObject)i_ds_req_details.Object)["work_phone", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_mobile = (PBString)((PBExtObject)i_ds_req_details.Object)["mobile_no", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_fax = (PBString)((PBExtObject)i_ds_req_details.Object)["fax_no", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_email = (PBString)((PBExtObject)i_ds_req_details.Object)["email_address", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_company = (PBString)((PBExtObject)i_ds_req_details.Object)["company_name", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_faxfmt = (PBString)((PBExtObject)i_ds_req_details.Object)["fax_format", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_refno = (PBString)((PBExtObject)i_ds_req_details.Object)["refer_no", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_type = (PBString)((PBExtObject)i_ds_req_details.Object)["name_type", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_grpcode = (PBString)((PBExtObject)i_ds_req_details.Object)["sr_responsible_group_code", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_resploc = (PBString)((PBExtObject)i_ds_req_details.Object)["sr_responsible_location", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_rcvcode = (PBString)((PBExtObject)i_ds_req_details.Object)["received_by", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_npar = (PBString)((PBExtObject)i_ds_req_details.Object)["prov_not", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_offnote = (PBString)((PBExtObject)i_ds_req_details.Object)["off_not", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_intime = (PBString)((PBExtObject)i_ds_req_details.Object)["in_time", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_escalated = (PBString)((PBExtObject)i_ds_req_details.Object)["escalated", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_final = (PBString)((PBExtObject)i_ds_req_details.Object)["finalised", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ls_comment = (PBString)((PBExtObject)i_ds_req_details.Object)["sr_responsible_comments", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ld_date = (PBDateTime)((PBExtObject)i_ds_req_details.Object)["request_date", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ld_time = (PBDateTime)((PBExtObject)i_ds_req_details.Object)["request_time", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ld_duedt = (PBDateTime)((PBExtObject)i_ds_req_details.Object)["booked_date", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ld_duetm = (PBDateTime)((PBExtObject)i_ds_req_details.Object)["booked_time", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ld_dstdt = (PBDateTime)((PBExtObject)i_ds_req_details.Object)["status_date", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ld_dsttim = (PBDateTime)((PBExtObject)i_ds_req_details.Object)["status_time", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			ld_ptdate = (PBDateTime)((PBExtObject)i_ds_req_details.Object)["date_notified", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
		}
		// A positive a_name_id makes the client name and contact fields come from sr_new_name for
		// that id, overriding the values just read from the request row. The title, initials and
		// company fields take part in the override too.
		if ((bool)(a_name_id > (PBLong)0)) {
			l_nm_id = a_name_id;
			// The output array is built from the current values of the ten locals, and each local
			// is then read back from it by position, so the column order in the select must match
			// this array order.
			lv_out = new IPBValue[] { ls_surname, ls_givnames, ls_title, ls_inits, ls_phone, ls_workphone, ls_mobile, ls_fax, ls_email, ls_company };
			lv_in = new IPBValue[] { a_name_id };
			PBSQL.Select(PBSession.CurrentSession.rtthis,
				new DBStatement(new DBStatement(new string[] { "select surname,given_names,pref_title,initials,telephone,work_phone,mobile_no,   fax_no,email_address,company_name     from sr_new_name    where name_id = ", " " }, lv_in),
					new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
				lv_in, lv_out,
				new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String },
				c__traveller.GetCurrentApplication().sqlca);
			ls_surname = (PBString)lv_out[0];
			ls_givnames = (PBString)lv_out[1];
			ls_title = (PBString)lv_out[2];
			ls_inits = (PBString)lv_out[3];
			ls_phone = (PBString)lv_out[4];
			ls_workphone = (PBString)lv_out[5];
			ls_mobile = (PBString)lv_out[6];
			ls_fax = (PBString)lv_out[7];
			ls_email = (PBString)lv_out[8];
			ls_company = (PBString)lv_out[9];
		}
		// Dates are formatted as two-digit day, full month name and four-digit year; times are
		// formatted as hour, minutes and AM/PM. A null date or time formats to null, which the
		// checks below catch for the due and status values.
		ls_fmtperiod = PBSystemFunctions.String(ld_date, "dd mmmm yyyy");
		ls_fmtetime = PBSystemFunctions.String(ld_time, "h:mm AM/PM");
		ls_fmtduedate = PBSystemFunctions.String(ld_duedt, "dd mmmm yyyy");
		ls_fmtduetime = PBSystemFunctions.String(ld_duetm, "h:mm AM/PM");
		ls_fmtstatdate = PBSystemFunctions.String(ld_dstdt, "dd mmmm yyyy");
		ls_fmtstattime = PBSystemFunctions.String(ld_dsttim, "h:mm AM/PM");
		// Null formatted values and empty strings become one space throughout this method. In
		// PowerBuilder, concatenating a null string gives null, so a null value spliced into the
		// template by of_get_notify_bookmarks would turn the whole result into null.
		if ((bool)PBSystemFunctions.IsNull(ls_fmtduedate)) {
			ls_fmtduedate = " ";
		}
		if ((bool)PBSystemFunctions.IsNull(ls_fmtduetime)) {
			ls_fmtduetime = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_centre) | ls_centre == "")) {
			ls_centre = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_rcvbyname) | ls_rcvbyname == "")) {
			ls_rcvbyname = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_srvcname) | ls_srvcname == "")) {
			ls_srvcname = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_reqname) | ls_reqname == "")) {
			ls_reqname = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_funcname) | ls_funcname == "")) {
			ls_funcname = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_prtyname) | ls_prtyname == "")) {
			ls_prtyname = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_srvcstat) | ls_srvcstat == "")) {
			ls_srvcstat = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_area) | ls_area == "")) {
			ls_area = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_subarea) | ls_subarea == "")) {
			ls_subarea = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_refno) | ls_refno == "")) {
			ls_refno = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_final) | ls_final == "")) {
			ls_final = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_intime) | ls_intime == "")) {
			ls_intime = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_escalated) | ls_escalated == "")) {
			ls_escalated = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_prov_name) | ls_prov_name == "")) {
			ls_prov_name = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_npar) | ls_npar == "")) {
			ls_npar = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_rofficer) | ls_rofficer == "")) {
			ls_rofficer = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_offnote) | ls_offnote == "")) {
			ls_offnote = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_comment) | ls_comment == "")) {
			ls_comment = " ";
		}
		// Looks up the description for the received code read from the "received" column. The name
		// dispatch later returns this for "received_by", and returns the request's
		// received_by_name column for "received_name".
		lv_out = new IPBValue[] { ls_rcvname };
		lv_in = new IPBValue[] { ls_rcvby };
		PBSQL.Select(PBSession.CurrentSession.rtthis,
			new DBStatement(new DBStatement(new string[] { "select received_name     from sr_how_received    where received_code = ", " " }, lv_in),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
			lv_in, lv_out,
			new PBDataType[] { PBDataType.String },
			c__traveller.GetCurrentApplication().sqlca);
		ls_rcvname = (PBString)lv_out[0];
		// Request detail text and instruction text come from helper functions keyed by the request
		// id, and each is padded if blank.
		ls_protxt = c__f_rs_get_detail_text.f_rs_get_detail_text(a_req_id);
		ls_instxt = c__f_rs_get_inst_text.f_rs_get_inst_text(a_req_id);
		if ((bool)(PBSystemFunctions.IsNull(ls_protxt) | ls_protxt == "")) {
			ls_protxt = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_instxt) | ls_instxt == "")) {
			ls_instxt = " ";
		}
		// Provider details are looked up by the provider number read from the request row.
		lv_out = new IPBValue[] { ls_prov_dbname, ls_prov_addr1, ls_prov_addr2, ls_provpcode, ls_prov_conname, ls_prov_phone };
		lv_in = new IPBValue[] { ls_provider };
		PBSQL.Select(PBSession.CurrentSession.rtthis,
			new DBStatement(new DBStatement(new string[] { "select provider_name,address_line_1,address_line_2,postcode,contact_name,bh_telephone     from sr_providers    where provider_no = ", " " }, lv_in),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
			lv_in, lv_out,
			new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String },
			c__traveller.GetCurrentApplication().sqlca);
		ls_prov_dbname = (PBString)lv_out[0];
		ls_prov_addr1 = (PBString)lv_out[1];
		ls_prov_addr2 = (PBString)lv_out[2];
		ls_provpcode = (PBString)lv_out[3];
		ls_prov_conname = (PBString)lv_out[4];
		ls_prov_phone = (PBString)lv_out[5];
		// Any non-zero SQLCode from the provider select blanks all six provider fields, whatever
		// was written into the array. A request with no matching provider, where PowerBuilder
		// reports SQLCode 100, therefore gets spaces too.
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)0)) {
			ls_prov_dbname = " ";
			ls_prov_addr1 = " ";
			ls_prov_addr2 = " ";
			ls_provpcode = " ";
			ls_prov_conname = " ";
			ls_prov_phone = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_prov_dbname) | ls_prov_dbname == "")) {
			ls_prov_dbname = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_prov_addr1) | ls_prov_addr1 == "")) {
			ls_prov_addr1 = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_prov_addr2) | ls_prov_addr2 == "")) {
			ls_prov_addr2 = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_provpcode) | ls_provpcode == "")) {
			ls_provpcode = " ";
		}
		// Each part is trimmed and joined by single spaces. With addr1 "1 Main Rd", a blank addr2
		// and postcode "3000", this gives "1 Main Rd  3000", a double space where the padded addr2
		// trims to nothing.
		ls_provadr = PBSystemFunctions.Trim(ls_prov_addr1) + " " + PBSystemFunctions.Trim(ls_prov_addr2) + " " + PBSystemFunctions.Trim(ls_provpcode);
		if ((bool)(PBSystemFunctions.IsNull(ls_prov_conname) | ls_prov_conname == "")) {
			ls_prov_conname = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_prov_phone) | ls_prov_phone == "")) {
			ls_prov_phone = " ";
		}
		// Notification date, formatted like the other dates and padded when null.
		ls_pdate = PBSystemFunctions.String(ld_ptdate, "dd mmmm yyyy");
		if ((bool)PBSystemFunctions.IsNull(ls_pdate)) {
			ls_pdate = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_surname) | ls_surname == "")) {
			ls_surname = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_givnames) | ls_givnames == "")) {
			ls_givnames = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_inits) | ls_inits == "")) {
			ls_inits = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_title) | ls_title == "")) {
			ls_title = " ";
		}
		// ls_extra1 and ls_extra2 are never read from the database here, so these checks only pad
		// their defaults.
		if ((bool)(PBSystemFunctions.IsNull(ls_extra1) | ls_extra1 == "")) {
			ls_extra1 = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_extra2) | ls_extra2 == "")) {
			ls_extra2 = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_type) | ls_type == "")) {
			ls_type = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_phone) | ls_phone == "")) {
			ls_phone = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_workphone) | ls_workphone == "")) {
			ls_workphone = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_mobile) | ls_mobile == "")) {
			ls_mobile = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_fax) | ls_fax == "")) {
			ls_fax = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_email) | ls_email == "")) {
			ls_email = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_company) | ls_company == "")) {
			ls_company = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_type) | ls_type == "")) {
			ls_type = " ";
		}
		// A given-names value that was padded to one space means none was stored, and initials are
		// used instead. Title "Mr", initials "J", surname "Doe" and no given names give "Mr J
		// Doe". A missing title leaves a leading space, which the "client" branch trims off.
		if ((bool)(ls_givnames == " ")) {
			ls_all_req_name = PBSystemFunctions.Trim(ls_title) + " " + PBSystemFunctions.Trim(ls_inits) + " " + PBSystemFunctions.Trim(ls_surname);
		}
		else {
			ls_all_req_name = PBSystemFunctions.Trim(ls_title) + " " + PBSystemFunctions.Trim(ls_givnames) + " " + PBSystemFunctions.Trim(ls_surname);
		}
		// The first name is the given-names text up to its first space. "Anna Maria" gives "Anna",
		// and a single word is used whole.
		if ((bool)!(PBSystemFunctions.IsNull(ls_givnames) | ls_givnames == " " | ls_givnames == "")) {
			l_pos = PBSystemFunctions.Pos(ls_givnames, " ");
			if ((bool)(l_pos > (PBLong)0)) {
				ls_first_name = PBSystemFunctions.Mid(ls_givnames, 1, l_pos - 1);
			}
			else {
				ls_first_name = ls_givnames;
			}
		}
		// When given names are blank, ls_first_name is never assigned above, so this check relies
		// on its default comparing equal to "".
		if ((bool)(ls_first_name == "")) {
			ls_first_name = " ";
		}
		// Lists the request's other names, leaving out l_nm_id, which is the request row's name id
		// or a_name_id when that was given.
		ls_othername = of_get_other_names(a_req_id, l_nm_id);
		if ((bool)(PBSystemFunctions.IsNull(ls_othername) | ls_othername == "")) {
			ls_othername = " ";
		}
		// Must run before of_get_location_address, which retrieves into the datastore this call
		// creates. The padding below has to use the fields right away because the location call
		// replaces the datastore contents. The returned address line is not used here; only the
		// istr_ fields it sets are read.
		of_get_client_address(l_addr);
		// Only "" is tested here: of_get_client_address has already turned null fields into "", so
		// one space is all that is still needed.
		if ((bool)(istr_house_no == "")) {
			istr_house_no = " ";
		}
		if ((bool)(istr_house_suffix == "")) {
			istr_house_suffix = " ";
		}
		if ((bool)(istr_street == "")) {
			istr_street = " ";
		}
		if ((bool)(istr_street_type == "")) {
			istr_street_type = " ";
		}
		if ((bool)(istr_locality == "")) {
			istr_locality = " ";
		}
		if ((bool)(istr_district == "")) {
			istr_district = " ";
		}
		if ((bool)(istr_postcode == "")) {
			istr_postcode = " ";
		}
		// A map reference is present when either part is set. Map "45" and ref "" give "45" after
		// the trim.
		if ((bool)(istr_melway_map == "" & istr_melway_ref == "")) {
			ls_map_ref = " ";
		}
		else {
			ls_map_ref = PBSystemFunctions.Trim(istr_melway_map + " " + istr_melway_ref);
		}
		// This test is true for any postcode value, since no string equals both "" and " ". A
		// padded " " postcode reaches of_get_state, where its first character matches no branch
		// and ls_state keeps the method's default.
		if ((bool)(istr_postcode != "" | istr_postcode != " ")) {
			ls_state = of_get_state(istr_postcode);
		}
		// The address description is read per request and address id from sr_req_addrs rather than
		// from the address datastore.
		lv_out = new IPBValue[] { istr_addr_desc };
		lv_in = new IPBValue[] { l_addr, a_req_id };
		PBSQL.Select(PBSession.CurrentSession.rtthis,
			new DBStatement(new DBStatement(new string[] { "select addr_description     from sr_req_addrs    Where address_id = ", " and request_id = ", " " }, lv_in),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
			lv_in, lv_out,
			new PBDataType[] { PBDataType.String },
			c__traveller.GetCurrentApplication().sqlca);
		istr_addr_desc = (PBString)lv_out[0];
		if ((bool)(PBSystemFunctions.IsNull(istr_addr_desc) | istr_addr_desc == "")) {
			istr_addr_desc = " ";
		}
		// ls_fmthouse is a fixed single space, used as the last part of both formatted addresses
		// and as the value of the c_country and p_country names.
		ls_fmthouse = " ";
		// With no suffix the house number leads and no postcode is added. With a suffix the suffix
		// replaces the house number and the postcode is appended. Trimmed parts are joined by
		// single spaces, so blank parts leave extra spaces: "12", "High", "St", "Kew" and a blank
		// district give "12 High St Kew  ".
		if ((bool)(istr_house_suffix == " ")) {
			ls_fmtaddr = PBSystemFunctions.Trim(istr_house_no) + " " + PBSystemFunctions.Trim(istr_street) + " " + PBSystemFunctions.Trim(istr_street_type) + " " + PBSystemFunctions.Trim(istr_locality) + " " + PBSystemFunctions.Trim(istr_district) + " " + PBSystemFunctions.Trim(ls_fmthouse);
		}
		else {
			ls_fmtaddr = PBSystemFunctions.Trim(istr_house_suffix) + " " + PBSystemFunctions.Trim(istr_street) + " " + PBSystemFunctions.Trim(istr_street_type) + " " + PBSystemFunctions.Trim(istr_locality) + " " + PBSystemFunctions.Trim(istr_district) + " " + PBSystemFunctions.Trim(ls_fmthouse) + " " + PBSystemFunctions.Trim(istr_postcode);
		}
		// Retrieves the location into the shared address datastore and resets every istr_loc_
		// field first, so a location id with no row leaves them all empty.
		of_get_location_address(l_loc);
		if ((bool)(istr_loc_house_no == "")) {
			istr_loc_house_no = " ";
		}
		if ((bool)(istr_loc_house_suffix == "")) {
			istr_loc_house_suffix = " ";
		}
		if ((bool)(istr_loc_street == "")) {
			istr_loc_street = " ";
		}
		if ((bool)(istr_loc_street_type == "")) {
			istr_loc_street_type = " ";
		}
		if ((bool)(istr_loc_locality == "")) {
			istr_loc_locality = " ";
		}
		if ((bool)(istr_loc_district == "")) {
			istr_loc_district = " ";
		}
		if ((bool)(istr_loc_postcode == "")) {
			istr_loc_postcode = " ";
		}
		// Only the location side pads the property number; it is read back as text by the
		// "l_property_no" name and converted below.
		if ((bool)(istr_loc_propno == "")) {
			istr_loc_propno = " ";
		}
		if ((bool)(istr_loc_melway_map == "" & istr_loc_melway_ref == "")) {
			ls_lmap_ref = " ";
		}
		else {
			ls_lmap_ref = PBSystemFunctions.Trim(istr_loc_melway_map + " " + istr_loc_melway_ref);
		}
		// The same always-true test as for the client postcode, so of_get_state runs for any
		// location postcode value.
		if ((bool)(istr_loc_postcode != "" | istr_loc_postcode != " ")) {
			ls_lstate = of_get_state(istr_loc_postcode);
		}
		// Same description query as for the client address, keyed by the location id.
		lv_out = new IPBValue[] { istr_loc_addr_desc };
		lv_in = new IPBValue[] { l_loc, a_req_id };
		PBSQL.Select(PBSession.CurrentSession.rtthis,
			new DBStatement(new DBStatement(new string[] { "select addr_description     from sr_req_addrs    Where address_id = ", " and request_id = ", " " }, lv_in),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
			lv_in, lv_out,
			new PBDataType[] { PBDataType.String },
			c__traveller.GetCurrentApplication().sqlca);
		istr_loc_addr_desc = (PBString)lv_out[0];
		if ((bool)(PBSystemFunctions.IsNull(istr_loc_addr_desc) | istr_loc_addr_desc == "")) {
			istr_loc_addr_desc = " ";
		}
		if ((bool)(istr_loc_house_suffix == " ")) {
			ls_lfmtaddr = PBSystemFunctions.Trim(istr_loc_house_no) + " " + PBSystemFunctions.Trim(istr_loc_street) + " " + PBSystemFunctions.Trim(istr_loc_street_type) + " " + PBSystemFunctions.Trim(istr_loc_locality) + " " + PBSystemFunctions.Trim(istr_loc_district) + " " + PBSystemFunctions.Trim(ls_fmthouse);
		}
		else {
			ls_lfmtaddr = PBSystemFunctions.Trim(istr_loc_house_suffix) + " " + PBSystemFunctions.Trim(istr_loc_street) + " " + PBSystemFunctions.Trim(istr_loc_street_type) + " " + PBSystemFunctions.Trim(istr_loc_locality) + " " + PBSystemFunctions.Trim(istr_loc_district) + " " + PBSystemFunctions.Trim(ls_fmthouse) + " " + PBSystemFunctions.Trim(istr_loc_postcode);
		}
		// A location with no address data gives a formatted line made only of padding spaces,
		// which trims to "". In that case every location field, the description and the formatted
		// line take the client address values, so the p_ names return the client address. The
		// location map reference, state and property number are not copied.
		if ((bool)(PBSystemFunctions.Trim(ls_lfmtaddr) == "" | PBSystemFunctions.IsNull(ls_lfmtaddr))) {
			istr_loc_house_no = istr_house_no;
			istr_loc_house_suffix = istr_house_suffix;
			istr_loc_street = istr_street;
			istr_loc_street_type = istr_street_type;
			istr_loc_locality = istr_locality;
			istr_loc_district = istr_district;
			istr_loc_postcode = istr_postcode;
			istr_loc_addr_desc = istr_addr_desc;
			ls_lfmtaddr = ls_fmtaddr;
		}
		// Custom text fields for the request. A non-zero SQLCode, including no row, blanks all
		// five before padding.
		lv_out = new IPBValue[] { ls_utext1, ls_utext2, ls_utext3, ls_utext4, ls_utext5 };
		lv_in = new IPBValue[] { a_req_id };
		PBSQL.Select(PBSession.CurrentSession.rtthis,
			new DBStatement(new DBStatement(new string[] { "select utext1,utext2,utext3,utext4,utext5     from sr_req_ufields    where request_id = ", " " }, lv_in),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
			lv_in, lv_out,
			new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String },
			c__traveller.GetCurrentApplication().sqlca);
		ls_utext1 = (PBString)lv_out[0];
		ls_utext2 = (PBString)lv_out[1];
		ls_utext3 = (PBString)lv_out[2];
		ls_utext4 = (PBString)lv_out[3];
		ls_utext5 = (PBString)lv_out[4];
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)0)) {
			ls_utext1 = " ";
			ls_utext2 = " ";
			ls_utext3 = " ";
			ls_utext4 = " ";
			ls_utext5 = " ";
		}
		// The latest action note is fetched here and returned as is; of_get_latest_actn_note
		// supplies its own one-space default.
		ls_latest_note = of_get_latest_actn_note(a_req_id);
		if ((bool)(PBSystemFunctions.IsNull(ls_utext1) | ls_utext1 == "")) {
			ls_utext1 = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_utext2) | ls_utext2 == "")) {
			ls_utext2 = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_utext3) | ls_utext3 == "")) {
			ls_utext3 = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_utext4) | ls_utext4 == "")) {
			ls_utext4 = " ";
		}
		if ((bool)(PBSystemFunctions.IsNull(ls_utext5) | ls_utext5 == "")) {
			ls_utext5 = " ";
		}
		// The location property number text is converted to a number for the test that follows.
		// ls_lprop, ls_lownname and ls_lownaddr are never filled from the database in this method,
		// so the three replace calls below work on their defaults.
		l_propno = PBSystemFunctions.Long(istr_loc_propno);
		if ((bool)(!PBSystemFunctions.IsNull(l_propno) | l_propno != (PBLong)0)) {
			ls_lprop = c__f_global_replace.f_global_replace(ls_lprop, "~", "\r\n");
			ls_lownname = c__f_global_replace.f_global_replace(ls_lownname, "~", "\r\n");
			ls_lownaddr = c__f_global_replace.f_global_replace(ls_lownaddr, "~", "\r\n");
		}
		 // Maps the placeholder name to one of the values prepared above. A name that matches
		 // nothing, and the "landno" name whose branch assigns nothing, leave ls_str at its
		 // default, which is returned and spliced in as it is.
		 PBString ls_mul_searchfld = ls_fld;
		if ((bool)(ls_mul_searchfld == "refer_no"))
		{
			ls_str = ls_refno;
		}
		else if ((bool)(ls_mul_searchfld == "centre_name"))
		{
			ls_str = ls_centre;
		}
		else if ((bool)(ls_mul_searchfld == "received_by"))
		{
			ls_str = ls_rcvname;
		}
		else if ((bool)(ls_mul_searchfld == "received_name"))
		{
			ls_str = ls_rcvbyname;
		}
		else if ((bool)(ls_mul_searchfld == "request_date"))
		{
			ls_str = ls_fmtperiod;
		}
		else if ((bool)(ls_mul_searchfld == "request_time"))
		{
			ls_str = ls_fmtetime;
		}
		else if ((bool)(ls_mul_searchfld == "service_name"))
		{
			ls_str = ls_srvcname;
		}
		else if ((bool)(ls_mul_searchfld == "request_name"))
		{
			ls_str = ls_reqname;
		}
		else if ((bool)(ls_mul_searchfld == "function_name"))
		{
			ls_str = ls_funcname;
		}
		else if ((bool)(ls_mul_searchfld == "due_date"))
		{
			ls_str = ls_fmtduedate;
		}
		else if ((bool)(ls_mul_searchfld == "due_time"))
		{
			ls_str = ls_fmtduetime;
		}
		else if ((bool)(ls_mul_searchfld == "priority"))
		{
			ls_str = ls_prtyname;
		}
		else if ((bool)(ls_mul_searchfld == "status_name"))
		{
			ls_str = ls_srvcstat;
		}
		else if ((bool)(ls_mul_searchfld == "status_date"))
		{
			ls_str = ls_fmtstatdate;
		}
		else if ((bool)(ls_mul_searchfld == "status_time"))
		{
			ls_str = ls_fmtstattime;
		}
		else if ((bool)(ls_mul_searchfld == "finalised"))
		{
			ls_str = ls_final;
		}
		else if ((bool)(ls_mul_searchfld == "request_text"))
		{
			ls_str = ls_protxt;
		}
		else if ((bool)(ls_mul_searchfld == "instr_text"))
		{
			ls_str = ls_instxt;
		}
		else if ((bool)(ls_mul_searchfld == "in_time"))
		{
			ls_str = ls_intime;
		}
		else if ((bool)(ls_mul_searchfld == "escalated"))
		{
			ls_str = ls_escalated;
		}
		else if ((bool)(ls_mul_searchfld == "provider"))
		{
			ls_str = ls_prov_name;
		}
		else if ((bool)(ls_mul_searchfld == "prov_addr1"))
		{
			ls_str = ls_prov_addr1;
		}
		else if ((bool)(ls_mul_searchfld == "prov_addr2"))
		{
			ls_str = ls_prov_addr2;
		}
		else if ((bool)(ls_mul_searchfld == "prov_pcode"))
		{
			ls_str = ls_provpcode;
		}
		else if ((bool)(ls_mul_searchfld == "prov_contact"))
		{
			ls_str = ls_prov_conname;
		}
		else if ((bool)(ls_mul_searchfld == "prov_phone"))
		{
			ls_str = ls_prov_phone;
		}
		else if ((bool)(ls_mul_searchfld == "prov_note"))
		{
			ls_str = ls_npar;
		}
		else if ((bool)(ls_mul_searchfld == "prov_date"))
		{
			ls_str = ls_pdate;
		}
		else if ((bool)(ls_mul_searchfld == "prov_address"))
		{
			ls_str = ls_provadr;
		}
		else if ((bool)(ls_mul_searchfld == "cl_surname"))
		{
			ls_str = ls_surname;
		}
		else if ((bool)(ls_mul_searchfld == "cl_given"))
		{
			ls_str = ls_givnames;
		}
		else if ((bool)(ls_mul_searchfld == "cl_inits"))
		{
			ls_str = ls_inits;
		}
		else if ((bool)(ls_mul_searchfld == "cl_title"))
		{
			ls_str = ls_title;
		}
		else if ((bool)(ls_mul_searchfld == "client"))
		{
			// Trimmed here because a missing title leaves a leading space in the combined name.
			ls_str = PBSystemFunctions.Trim(ls_all_req_name);
		}
		else if ((bool)(ls_mul_searchfld == "village"))
		{
			ls_str = ls_village;
		}
		else if ((bool)(ls_mul_searchfld == "ward"))
		{
			ls_str = ls_ward;
		}
		else if ((bool)(ls_mul_searchfld == "cl_type"))
		{
			ls_str = ls_type;
		}
		else if ((bool)(ls_mul_searchfld == "cl_phone"))
		{
			ls_str = ls_phone;
		}
		else if ((bool)(ls_mul_searchfld == "cl_workphone"))
		{
			ls_str = ls_workphone;
		}
		else if ((bool)(ls_mul_searchfld == "cl_mobile"))
		{
			ls_str = ls_mobile;
		}
		else if ((bool)(ls_mul_searchfld == "cl_fax"))
		{
			ls_str = ls_fax;
		}
		else if ((bool)(ls_mul_searchfld == "cl_email"))
		{
			ls_str = ls_email;
		}
		else if ((bool)(ls_mul_searchfld == "cl_company"))
		{
			ls_str = ls_company;
		}
		else if ((bool)(ls_mul_searchfld == "c_house"))
		{
			ls_str = istr_house_no;
		}
		else if ((bool)(ls_mul_searchfld == "c_house_full"))
		{
			ls_str = istr_house_suffix;
		}
		else if ((bool)(ls_mul_searchfld == "c_street"))
		{
			ls_str = istr_street;
		}
		else if ((bool)(ls_mul_searchfld == "c_type"))
		{
			ls_str = istr_street_type;
		}
		else if ((bool)(ls_mul_searchfld == "c_locality"))
		{
			ls_str = istr_locality;
		}
		else if ((bool)(ls_mul_searchfld == "c_district"))
		{
			ls_str = istr_district;
		}
		else if ((bool)(ls_mul_searchfld == "c_country"))
		{
			ls_str = ls_fmthouse;
		}
		else if ((bool)(ls_mul_searchfld == "c_pcode"))
		{
			ls_str = istr_postcode;
		}
		else if ((bool)(ls_mul_searchfld == "c_address"))
		{
			ls_str = ls_fmtaddr;
		}
		else if ((bool)(ls_mul_searchfld == "c_address_desc"))
		{
			ls_str = istr_addr_desc;
		}
		else if ((bool)(ls_mul_searchfld == "p_house"))
		{
			ls_str = istr_loc_house_no;
		}
		else if ((bool)(ls_mul_searchfld == "p_house_full"))
		{
			ls_str = istr_loc_house_suffix;
		}
		else if ((bool)(ls_mul_searchfld == "p_street"))
		{
			ls_str = istr_loc_street;
		}
		else if ((bool)(ls_mul_searchfld == "p_type"))
		{
			ls_str = istr_loc_street_type;
		}
		else if ((bool)(ls_mul_searchfld == "p_locality"))
		{
			ls_str = istr_loc_locality;
		}
		else if ((bool)(ls_mul_searchfld == "p_district"))
		{
			ls_str = istr_loc_district;
		}
		else if ((bool)(ls_mul_searchfld == "p_country"))
		{
			ls_str = ls_fmthouse;
		}
		else if ((bool)(ls_mul_searchfld == "p_pcode"))
		{
			ls_str = istr_loc_postcode;
		}
		else if ((bool)(ls_mul_searchfld == "p_address"))
		{
			ls_str = ls_lfmtaddr;
		}
		else if ((bool)(ls_mul_searchfld == "p_address_desc"))
		{
			ls_str = istr_loc_addr_desc;
		}
		else if ((bool)(ls_mul_searchfld == "area"))
		{
			ls_str = ls_area;
		}
		else if ((bool)(ls_mul_searchfld == "sub_area"))
		{
			ls_str = ls_subarea;
		}
		else if ((bool)(ls_mul_searchfld == "rofficer"))
		{
			ls_str = ls_rofficer;
		}
		else if ((bool)(ls_mul_searchfld == "officer_note"))
		{
			ls_str = ls_offnote;
		}
		else if ((bool)(ls_mul_searchfld == "utext1"))
		{
			ls_str = ls_utext1;
		}
		else if ((bool)(ls_mul_searchfld == "utext2"))
		{
			ls_str = ls_utext2;
		}
		else if ((bool)(ls_mul_searchfld == "utext3"))
		{
			ls_str = ls_utext3;
		}
		else if ((bool)(ls_mul_searchfld == "utext4"))
		{
			ls_str = ls_utext4;
		}
		else if ((bool)(ls_mul_searchfld == "utext5"))
		{
			ls_str = ls_utext5;
		}
		else if ((bool)(ls_mul_searchfld == "landno"))
		{
		}
		else if ((bool)(ls_mul_searchfld == "l_property_no"))
		{
			ls_str = istr_loc_propno;
		}
		else if ((bool)(ls_mul_searchfld == "l_property_status"))
		{
			ls_str = ls_lstatus;
		}
		else if ((bool)(ls_mul_searchfld == "l_property_address"))
		{
			ls_str = ls_lprop;
		}
		else if ((bool)(ls_mul_searchfld == "l_owner_details"))
		{
			ls_str = ls_lownname;
		}
		else if ((bool)(ls_mul_searchfld == "l_owner_mail"))
		{
			ls_str = ls_lownaddr;
		}
		else if ((bool)(ls_mul_searchfld == "comments"))
		{
			ls_str = ls_comment;
		}
		else if ((bool)(ls_mul_searchfld == "c_map_ref"))
		{
			ls_str = ls_map_ref;
		}
		else if ((bool)(ls_mul_searchfld == "p_map_ref"))
		{
			ls_str = ls_lmap_ref;
		}
		else if ((bool)(ls_mul_searchfld == "c_state"))
		{
			ls_str = ls_state;
		}
		else if ((bool)(ls_mul_searchfld == "p_state"))
		{
			ls_str = ls_lstate;
		}
		else if ((bool)(ls_mul_searchfld == "l_lot_dp"))
		{
			ls_str = ls_lotdp;
		}
		else if ((bool)(ls_mul_searchfld == "other_names"))
		{
			ls_str = ls_othername;
		}
		else if ((bool)(ls_mul_searchfld == "cl_first_name"))
		{
			ls_str = ls_first_name;
		}
		else if ((bool)(ls_mul_searchfld == "latest_action_note"))
		{
			ls_str = ls_latest_note;
		}
		// Values from the padded locals are never empty: a blank field comes back as one space.
		return ls_str;
	}

    [PBFunction("of_get_other_names", PBModifier.Public, PBFunctionType.UserEvent)]
	public virtual PBString of_get_other_names(PBLong a_request_id, PBLong a_def_name_id)
	{
		 PBLong l_nameid = PBLong.DefaultValue;
		 PBLong l_reqid = PBLong.DefaultValue;
		 PBLong l_cnt = PBLong.DefaultValue;
		 PBString l_surname = PBString.DefaultValue;
		 PBString l_givnames = PBString.DefaultValue;
		 PBString l_title = PBString.DefaultValue;
		 PBString ls_return = PBString.DefaultValue;
		 DBCursor l_cnm = null;
		 IPBValue[] lv_out;
		
		l_reqid = a_request_id;
		l_nameid = a_def_name_id;
		ls_return = "";
		// The cursor joins the request's names to sr_new_name and leaves out the default name id,
		// so the main client is not repeated. No order is given, so names come in database order.
		l_cnm = new DBCursor("__DBVARPrefix_c1", new string[]{
			"select sr_new_name.surname,sr_new_name.given_names,sr_new_name.pref_title    from sr_req_names,sr_new_name    where sr_req_names.name_id = sr_new_name.name_id    and sr_req_names.request_id = ", "    and sr_req_names.name_id <> ", " "},
			new IPBValue[] { l_reqid, l_nameid }, c__traveller.GetCurrentApplication().sqlca);
		PBSQL.Open(PBSession.CurrentSession.rtthis, l_cnm);
		// Each pass fetches one row. SQLCode 0 means a row was read; any other value, either end
		// of rows or an error, ends the loop after that pass. The cursor is closed in both cases.
		do {
			lv_out = new IPBValue[] { l_surname, l_givnames, l_title };
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, l_cnm,
				new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next),
				new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, lv_out);
			l_surname = (PBString)lv_out[0];
			l_givnames = (PBString)lv_out[1];
			l_title = (PBString)lv_out[2];
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0)) {
				if ((bool)PBSystemFunctions.IsNull(l_surname)) {
					l_surname = "";
				}
				if ((bool)PBSystemFunctions.IsNull(l_givnames)) {
					l_givnames = "";
				}
				if ((bool)PBSystemFunctions.IsNull(l_title)) {
					l_title = "";
				}
				// l_cnt separates the first name, which is added without a leading comma, from
				// every later one.
				l_cnt++;
				if ((bool)(l_cnt == (PBLong)1)) {
					ls_return = PBSystemFunctions.Trim(l_title + " " + l_givnames + " " + l_surname);
				}
				else {
					ls_return = ls_return + ", " + PBSystemFunctions.Trim(l_title + " " + l_givnames + " " + l_surname);
				}
			}
		} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0));
		PBSQL.Close(PBSession.CurrentSession.rtthis, l_cnm);
		return ls_return;
	}

    [PBFunction("of_get_client_address", PBModifier.Public, PBFunctionType.UserEvent)]
	public virtual PBString of_get_client_address(PBLong a_address_id)
	{
		 PBString ls_addr = PBString.DefaultValue;
		 PBString ls_deshedline = PBString.DefaultValue;
		 PBLong l_num = PBLong.DefaultValue;
		 PBLong l_id = PBLong.DefaultValue;
		
		l_id = a_address_id;
		i_ds_addr_details = (PBDataStore)CreateInstance(typeof(PBDataStore));
		i_ds_addr_details.DataObject = "d_rs_addr_details";
		i_ds_addr_details.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
		// Retrieve returns the row count, and the fields are read only when it is positive.
		l_num = i_ds_addr_details.Retrieve(l_id);
		// The reset means an address id with no row, or a repeated call, leaves no values from an
		// earlier address. istr_district and istr_addr_desc are cleared here but not read from the
		// row.
		istr_house_no = "";
		istr_house_suffix = "";
		istr_street = "";
		istr_street_type = "";
		istr_locality = "";
		istr_prop_no = "";
		istr_postcode = "";
		istr_melway_map = "";
		istr_melway_ref = "";
		istr_addr_desc = "";
		istr_district = "";
		if ((bool)(l_num > (PBLong)0)) {
			istr_house_no = (PBString)((PBExtObject)i_ds_addr_details.Object)["house_number", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			istr_house_suffix = (PBString)((PBExtObject)i_ds_addr_details.Object)["house_no_suffix", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			istr_street = (PBString)((PBExtObject)i_ds_addr_details.Object)["street_name", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			istr_street_type = (PBString)((PBExtObject)i_ds_addr_details.Object)["type_name", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			istr_locality = (PBString)((PBExtObject)i_ds_addr_details.Object)["locality_name", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			istr_prop_no = (PBString)((PBExtObject)i_ds_addr_details.Object)["property_no", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			istr_postcode = (PBString)((PBExtObject)i_ds_addr_details.Object)["postcode", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			istr_melway_map = (PBString)((PBExtObject)i_ds_addr_details.Object)["melway_map", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			istr_melway_ref = (PBString)((PBExtObject)i_ds_addr_details.Object)["melway_ref", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
		}
		// Null columns become "", so later code only has to test for "".
		if ((bool)PBSystemFunctions.IsNull(istr_house_no)) {
			istr_house_no = "";
		}
		if ((bool)PBSystemFunctions.IsNull(istr_house_suffix)) {
			istr_house_suffix = "";
		}
		if ((bool)PBSystemFunctions.IsNull(istr_street)) {
			istr_street = "";
		}
		if ((bool)PBSystemFunctions.IsNull(istr_street_type)) {
			istr_street_type = "";
		}
		if ((bool)PBSystemFunctions.IsNull(istr_locality)) {
			istr_locality = "";
		}
		if ((bool)PBSystemFunctions.IsNull(istr_melway_map)) {
			istr_melway_map = "";
		}
		if ((bool)PBSystemFunctions.IsNull(istr_melway_ref)) {
			istr_melway_ref = "";
		}
		if ((bool)PBSystemFunctions.IsNull(istr_postcode)) {
			istr_postcode = "";
		}
		if ((bool)PBSystemFunctions.IsNull(istr_prop_no)) {
			istr_prop_no = "";
		}
		// Parentheses go around the map reference only when either part is set. For example, "12
		// High St Kew" with map "45" and ref "B6" becomes "12 High St Kew(45 B6)", with no space
		// before "(".
		if ((bool)(istr_melway_map == "" & istr_melway_ref == "")) {
			ls_addr = "";
			ls_deshedline = "";
		}
		else {
			ls_addr = "(";
			ls_deshedline = ")";
		}
		if ((bool)(istr_prop_sys == "V" & istr_prop_no != "")) {
			if ((bool)!(PBSystemFunctions.IsNull(istr_assess_no) | istr_assess_no == "")) {
				istr_assess_no = "Assess No: " + istr_assess_no;
			}
			else {
				istr_assess_no = "";
			}
		}
		// A non-empty suffix field is used in place of the house number rather than next to it.
		if ((bool)(istr_house_suffix == "")) {
			istr_addr = PBSystemFunctions.Trim(istr_house_no) + " " + PBSystemFunctions.Trim(istr_street) + " " + PBSystemFunctions.Trim(istr_street_type) + " " + PBSystemFunctions.Trim(istr_locality) + ls_addr + PBSystemFunctions.Trim(istr_melway_map) + " " + PBSystemFunctions.Trim(istr_melway_ref) + ls_deshedline;
		}
		else {
			istr_addr = PBSystemFunctions.Trim(istr_house_suffix) + " " + PBSystemFunctions.Trim(istr_street) + " " + PBSystemFunctions.Trim(istr_street_type) + " " + PBSystemFunctions.Trim(istr_locality) + ls_addr + PBSystemFunctions.Trim(istr_melway_map) + " " + PBSystemFunctions.Trim(istr_melway_ref) + ls_deshedline;
		}
		return istr_addr;
	}

    [PBFunction("of_get_state", PBModifier.Public, PBFunctionType.UserEvent)]
	public virtual PBString of_get_state(PBString a_postcode)
	{
		 PBInt l_val = PBInt.DefaultValue;
		 PBString ls_return = PBString.DefaultValue;
		 PBString ls_pcode = PBString.DefaultValue;
		 PBString ls_state = PBString.DefaultValue;
		
		ls_pcode = a_postcode;
		ls_state = PBSystemFunctions.Mid(ls_pcode, 1, 1);
		if ((bool)(ls_state == "1")) {
			ls_return = "NSW";
		}
		else if ((bool)(ls_state == "2")) {
			// Integer of the first four characters: "2612" gives 2612, which lies in 2600 to 2619
			// and so maps to ACT; "2920" is in the other ACT range. Every other "2" postcode maps
			// to NSW.
			l_val = (PBInt)PBSystemFunctions.Integer(PBSystemFunctions.Mid(ls_pcode, 1, 4));
			if ((bool)(((PBLong)l_val >= (PBLong)2600 & (PBLong)l_val <= (PBLong)2619) | ((PBLong)l_val >= (PBLong)2900 & (PBLong)l_val <= (PBLong)2920))) {
				ls_return = "ACT";
			}
			else {
				ls_return = "NSW";
			}
		}
		else if ((bool)(ls_state == "3") || (bool)(ls_state == "8")) {
			ls_return = "VIC";
		}
		else if ((bool)(ls_state == "4") || (bool)(ls_state == "9")) {
			ls_return = "QLD";
		}
		else if ((bool)(ls_state == "5")) {
			ls_return = "SA";
		}
		else if ((bool)(ls_state == "6")) {
			ls_return = "WA";
		}
		else if ((bool)(ls_state == "7")) {
			ls_return = "TAS";
		}
		else if ((bool)(ls_state == "0")) {
			// "0800" gives 800, inside 800 to 999, so NT; "0250" gives 250, so ACT. "0100" gives
			// 100, matches neither range, and returns the default.
			l_val = (PBInt)PBSystemFunctions.Integer(PBSystemFunctions.Mid(ls_pcode, 1, 4));
			if ((bool)((PBLong)l_val >= (PBLong)200 & (PBLong)l_val <= (PBLong)299)) {
				ls_return = "ACT";
			}
			else if ((bool)((PBLong)l_val >= (PBLong)800 & (PBLong)l_val <= (PBLong)999)) {
				ls_return = "NT";
			}
		}
		return ls_return;
	}

    [PBFunction("of_get_location_address", PBModifier.Public, PBFunctionType.UserEvent)]
	public virtual PBString of_get_location_address(PBLong a_location_id)
	{
		 PBLong l_locid = PBLong.DefaultValue;
		 PBLong l_num = PBLong.DefaultValue;
		 PBString ls_lmap = PBString.DefaultValue;
		 PBString ls_ldeshedline = PBString.DefaultValue;
		 PBString ls_addr = PBString.DefaultValue;
		
		l_locid = a_location_id;
		// Retrieving replaces the client address rows; the client fields were already copied out,
		// so they are unaffected.
		l_num = i_ds_addr_details.Retrieve(l_locid);
		istr_loc_house_no = "";
		istr_loc_house_suffix = "";
		istr_loc_street = "";
		istr_loc_street_type = "";
		istr_loc_locality = "";
		istr_loc_propno = "";
		istr_loc_postcode = "";
		istr_loc_addr_desc = "";
		istr_loc_district = "";
		istr_loc_melway_map = "";
		istr_loc_melway_ref = "";
		if ((bool)(l_num > (PBLong)0)) {
			istr_loc_house_no = (PBString)((PBExtObject)i_ds_addr_details.Object)["house_number", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			istr_loc_house_suffix = (PBString)((PBExtObject)i_ds_addr_details.Object)["house_no_suffix", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			istr_loc_street = (PBString)((PBExtObject)i_ds_addr_details.Object)["street_name", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			istr_loc_street_type = (PBString)((PBExtObject)i_ds_addr_details.Object)["type_name", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			istr_loc_locality = (PBString)((PBExtObject)i_ds_addr_details.Object)["locality_name", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			istr_loc_propno = (PBString)((PBExtObject)i_ds_addr_details.Object)["property_no", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			istr_loc_postcode = (PBString)((PBExtObject)i_ds_addr_details.Object)["postcode", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			istr_loc_melway_map = (PBString)((PBExtObject)i_ds_addr_details.Object)["melway_map", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
			istr_loc_melway_ref = (PBString)((PBExtObject)i_ds_addr_details.Object)["melway_ref", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)1 }), PBBoolean.True];
		}
		if ((bool)PBSystemFunctions.IsNull(istr_loc_house_no)) {
			istr_loc_house_no = "";
		}
		if ((bool)PBSystemFunctions.IsNull(istr_loc_house_suffix)) {
			istr_loc_house_suffix = "";
		}
		if ((bool)PBSystemFunctions.IsNull(istr_loc_street)) {
			istr_loc_street = "";
		}
		if ((bool)PBSystemFunctions.IsNull(istr_loc_street_type)) {
			istr_loc_street_type = "";
		}
		if ((bool)PBSystemFunctions.IsNull(istr_loc_locality)) {
			istr_loc_locality = "";
		}
		if ((bool)PBSystemFunctions.IsNull(istr_loc_melway_map)) {
			istr_loc_melway_map = "";
		}
		if ((bool)PBSystemFunctions.IsNull(istr_loc_melway_ref)) {
			istr_loc_melway_ref = "";
		}
		if ((bool)PBSystemFunctions.IsNull(istr_loc_postcode)) {
			istr_loc_postcode = "";
		}
		if ((bool)PBSystemFunctions.IsNull(istr_loc_propno)) {
			istr_loc_propno = "";
		}
		// Same bracket rule as the client address: "(" and ")" are added only when the map or ref
		// is non-empty.
		if ((bool)(istr_loc_melway_map == "" & istr_loc_melway_ref == "")) {
			ls_lmap = "";
			ls_ldeshedline = "";
		}
		else {
			ls_lmap = "(";
			ls_ldeshedline = ")";
		}
		if ((bool)(istr_prop_sys == "V" & istr_loc_propno != "")) {
			if ((bool)!(PBSystemFunctions.IsNull(istr_loc_assess_no) | istr_loc_assess_no == "")) {
				istr_loc_assess_no = "Assess No: " + istr_loc_assess_no;
			}
			else {
				istr_loc_assess_no = "";
			}
		}
		if ((bool)(istr_loc_house_suffix == "")) {
			ls_addr = PBSystemFunctions.Trim(istr_loc_house_no) + " " + PBSystemFunctions.Trim(istr_loc_street) + " " + PBSystemFunctions.Trim(istr_loc_street_type) + " " + PBSystemFunctions.Trim(istr_loc_locality) + ls_lmap + PBSystemFunctions.Trim(istr_loc_melway_map) + " " + PBSystemFunctions.Trim(istr_loc_melway_ref) + ls_ldeshedline;
		}
		else {
			ls_addr = PBSystemFunctions.Trim(istr_loc_house_suffix) + " " + PBSystemFunctions.Trim(istr_loc_street) + " " + PBSystemFunctions.Trim(istr_loc_street_type) + " " + PBSystemFunctions.Trim(istr_loc_locality) + ls_lmap + PBSystemFunctions.Trim(istr_loc_melway_map) + " " + PBSystemFunctions.Trim(istr_loc_melway_ref) + ls_ldeshedline;
		}
		return ls_addr;
	}

    [PBFunction("of_get_latest_actn_note", PBModifier.Public, PBFunctionType.UserEvent)]
	public virtual PBString of_get_latest_actn_note(PBLong a_request_id)
	{
		 PBLong l_reqid = PBLong.DefaultValue;
		 PBLong l_actioncode = PBLong.DefaultValue;
		 PBUnboundedLongArray l_actionlist = new PBUnboundedLongArray();
		 PBLong l_actr = PBLong.DefaultValue;
		 PBString ls_return = PBString.DefaultValue;
		 PBString ls_actkey = PBString.DefaultValue;
		 DBCursor l_cnact = null;
		 DBCursor l_cncomment = null;
		 IPBValue[] lv_out;
		
		l_reqid = a_request_id;
		ls_return = " ";
		// Collects every action id for the request, newest assignment first, before any comment is
		// read. This cursor is closed before the per-action comment cursors are opened.
		l_cnact = new DBCursor("__DBVARPrefix_c1", new string[]{
			"select action_id from sr_assigned_to where request_id = ", " order by assign_time desc "},
			new IPBValue[] { l_reqid }, c__traveller.GetCurrentApplication().sqlca);
		PBSQL.Open(PBSession.CurrentSession.rtthis, l_cnact);
		do {
			lv_out = new IPBValue[] { l_actioncode };
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, l_cnact,
				new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next),
				new PBDataType[] { PBDataType.Long }, lv_out);
			l_actioncode = (PBLong)lv_out[0];
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0)) {
				// Grows the array by one for each fetched row, so its upper bound equals the
				// number of actions found.
				l_actr++;
				((PBArray)l_actionlist)[((PBUnboundedArray)l_actionlist).Extend((int)l_actr)] = l_actioncode;
			}
		} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0));
		PBSQL.Close(PBSession.CurrentSession.rtthis, l_cnact);
		// UpperBound is 0 when no action was found, and ls_return keeps its initial " ".
		if ((bool)(PBSystemFunctions.UpperBound(l_actionlist) > (PBLong)0)) {
			l_actr = 1;
			while ((bool)(l_actr <= PBSystemFunctions.UpperBound(l_actionlist))) {
				l_actioncode = (PBLong)((PBArray)l_actionlist)[l_actr];
				ls_actkey = PBSystemFunctions.String(l_actioncode);
				// The comment key is the action id converted to a string, because key_code is
				// matched against text. Only the first row, the newest comment by key_time, is
				// fetched for each action.
				l_cncomment = new DBCursor("__DBVARPrefix_c2", new string[]{
					"select comment_txt from sr_comments where key_code = ", " and key_class in ('A','Y')order by key_time desc "},
					new IPBValue[] { ls_actkey }, c__traveller.GetCurrentApplication().sqlca);
				PBSQL.Open(PBSession.CurrentSession.rtthis, l_cncomment);
				lv_out = new IPBValue[] { ls_return };
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, l_cncomment,
					new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next),
					new PBDataType[] { PBDataType.String }, lv_out);
				ls_return = (PBString)lv_out[0];
				PBSQL.Close(PBSession.CurrentSession.rtthis, l_cncomment);
				// Stops at the first action whose newest comment is neither null, empty nor a
				// single space. Otherwise it moves on to the next older action.
				if ((bool)!(PBSystemFunctions.IsNull(ls_return) | ls_return == "" | ls_return == " ")) {
					break;
				}
				l_actr++;
			}
		}
		return ls_return;
	}

    [PBEvent("create")]
	public override void create()
	{
		base.create();

		this.TriggerEvent("constructor");
	}

    [PBEvent("destroy")]
	public override void destroy()
	{
		this.TriggerEvent("destructor");

		base.destroy();
	}

	public c__u_rs_nvo_dwsrv_output() : base()
	{
		this._init();
	}
	#region Explicit cast
	public static explicit operator c__u_rs_nvo_dwsrv_output (PBAny v) 
	{
		if (v.Value is PBUnboundedAnyArray) {
			PBUnboundedAnyArray array = (PBUnboundedAnyArray)v.Value;
			c__u_rs_nvo_dwsrv_output ret = new c__u_rs_nvo_dwsrv_output();
			return ret.FromUnboundedAnyArray(array) > 0 ? ret : null;
		} else {
			return (c__u_rs_nvo_dwsrv_output)v.Value;
		}
	}
	#endregion
}
