/*
 * Resolves a property-system address, given its address counter, to an address id, and creates a
 * new address when no match exists. ws_get_p_address_dets reads the address, street and locality
 * rows in turn through proptransobj. It splits the street name with ws_divide_parts, which hands
 * back its two results through the istr_part1 and istr_part2 fields, then looks for an existing
 * address by property number or by address parts. With no match it calls ws_new_address, which
 * inserts into sr_new_address through the application's sqlca and then commits or rolls back.
 * Failures come back as ws_status -1 with ws_message on the returned c__address_details.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_traveller : PBNonVisualObject
{

	#region Functions

	// User Functions

	[PBFunction(PBModifier.Private, PBFunctionType.Function)]
	private void ws_divide_parts(PBString a_param) {
		// Splits a name at its last space: the text before it goes to istr_part1 and the last word
		// to istr_part2. For example, "SMITH STREET" (length 12, space at 6) gives "SMITH" and
		// "STREET", and "HIGH ST NORTH" gives "HIGH ST" and "NORTH". Results are written only to
		// the two fields, so callers read them straight after the call.
		PBLong v_i = new PBLong();
		PBLong v_ln = new PBLong();
		PBLong v_pos = new PBLong();
		PBString v_char = new PBString();
		PBString v_param = new PBString();
		PBString v_more = new PBString();

		v_param = PBSystemFunctions.Trim(a_param);

		// Both fields are reset first, so a call never leaves parts of an earlier name behind.
		this.istr_part1 = new PBString("");
		this.istr_part2 = new PBString("");

		v_ln = PBSystemFunctions.Len(v_param);

		// Starts one past the end because the loop decrements before reading, so the first
		// character checked is the last one.
		v_i = v_ln + new PBInt(1);

		v_more = new PBString("Y");

		while (v_more == (new PBString("Y")))
		{
			v_i = v_i - new PBInt(1);

			// No space found: v_i ends at 0, so part2 stays empty and the whole name is kept as
			// part1 below. An empty or blank input gives two empty parts.
			if (v_i < (new PBInt(1)))
			{
				v_more = new PBString("N");
			}
			else
			{
				v_char = PBSystemFunctions.Mid(v_param, v_i, new PBInt(1));

				if (v_char == (new PBString(" ")))
				{
					v_more = new PBString("N");

					// Mid with no length takes from the space to the end, and Trim drops the
					// leading space. The input was trimmed, so its last character is never a space
					// and part2 is never empty once a space is found.
					istr_part2 = PBSystemFunctions.Trim(PBSystemFunctions.Mid(v_param, v_i));
				}
			}
		}

		// When a space was found, Mid(1, v_pos) takes the text up to and including it and Trim
		// removes that space. When none was found, v_pos becomes the full length, so part1 is the
		// whole name.
		v_pos = v_i;
		if (v_pos < (new PBInt(1)))
		{
			v_pos = v_ln;
		}

		istr_part1 = PBSystemFunctions.Trim(PBSystemFunctions.Mid(v_param, new PBInt(1), v_pos));
		return;
	}

	/// <summary>
	/// Builds the address for one address counter through three chained selects, each keyed by a
	/// value from the one before, then a match lookup, and a new address when nothing matches. On a
	/// match, address_id and address_ctr are set on the returned object.
	/// </summary>
	[PBFunction(PBModifier.Private, PBFunctionType.Function)]
	private c__address_details ws_get_p_address_dets(PBLong address_ctr) {
		// sqlrows holds the status of each select; a missing row or failed select stops the method
		// with ws_status -1 before later lookups run.
		PBLong sqlrows = new PBLong();
		PBLong v_prop_num = new PBLong();
		PBLong v_str_no = new PBLong();
		PBLong v_horizon = new PBLong();
		PBLong v_str_id = new PBLong();
		PBLong v_local_ctr = new PBLong();
		PBLong v_return = new PBLong();
		PBLong v_str_ctr = new PBLong();
		PBLong v_add_id = new PBLong();
		PBLong v_num = new PBLong();
		PBString v_house_num_sfx = new PBString();
		PBString v_str_name = new PBString();
		PBString v_local_name = new PBString();
		PBString v_postcode = new PBString();
		PBString v_num_str = new PBString();
		PBString v_str = new PBString();
		PBString v_str_typ = new PBString();
		PBString v_prop_sfx = new PBString();
		PBString v_prop_no = new PBString();
		c__address_details v_address_details = (c__address_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__address_details));

		PBDataType v_type_long = PBDataType.Long;
		PBDataType v_type_string = PBDataType.String;
		IntPtr v_rt = PBSession.CurrentSession.rtthis;

		IPBValue[] v_sql_in = new IPBValue[] { address_ctr };
		IPBValue[] v_sql_out = new IPBValue[] { v_prop_num, v_str_no, v_num, v_house_num_sfx, v_horizon, v_str_ctr };
		DBStatement v_stmt = new DBStatement(
			new DBStatement(new string[] { "select property_no,street_no,house_no,house_no_suffix,house_no_to,unit_no     from nucaddress    where address_ctr = ", "    " }, v_sql_in),
			new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
		PBSQL.Select(v_rt, v_stmt, v_sql_in, v_sql_out, new PBDataType[] { v_type_long, v_type_long, v_type_long, v_type_string, v_type_long, v_type_long }, proptransobj);
		// PBSQL.Select hands back its values through v_sql_out, so each local is reread from the
		// array before SQLCode is checked.
		v_prop_num = (PBLong)v_sql_out[0];
		v_str_no = (PBLong)v_sql_out[1];
		v_num = (PBLong)v_sql_out[2];
		v_house_num_sfx = (PBString)v_sql_out[3];
		v_horizon = (PBLong)v_sql_out[4];
		v_str_ctr = (PBLong)v_sql_out[5];
		sqlrows = (PBLong)proptransobj.SQLCode;
		if (sqlrows != (new PBInt(0)))
		{
			v_address_details.ws_status = new PBInt(-1);
			v_address_details.ws_message = new PBString("Error reading address details ") + proptransobj.SQLErrText;
			return v_address_details;
		}

		v_rt = PBSession.CurrentSession.rtthis;
		v_sql_in = new IPBValue[] { v_str_no };
		v_sql_out = new IPBValue[] { v_str_name, v_local_ctr };
		// The street row supplies the name to split and the locality counter that keys the next
		// select.
		v_stmt = new DBStatement(
			new DBStatement(new string[] { "select street_name,locality_ctr     from nucstreet    where street_no = ", "    " }, v_sql_in),
			new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
		PBSQL.Select(v_rt, v_stmt, v_sql_in, v_sql_out, new PBDataType[] { v_type_string, v_type_long }, proptransobj);
		v_str_name = (PBString)v_sql_out[0];
		v_local_ctr = (PBLong)v_sql_out[1];
		sqlrows = (PBLong)proptransobj.SQLCode;
		if (sqlrows != (new PBInt(0)))
		{
			v_address_details.ws_status = new PBInt(-1);
			v_address_details.ws_message = new PBString("Error reading address details ") + proptransobj.SQLErrText;
			return v_address_details;
		}

		v_rt = PBSession.CurrentSession.rtthis;
		v_sql_in = new IPBValue[] { v_local_ctr };
		v_sql_out = new IPBValue[] { v_local_name, v_postcode };
		v_stmt = new DBStatement(
			new DBStatement(new string[] { "select locality_name,postcode     from nuclocality    where locality_ctr = ", "    " }, v_sql_in),
			new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
		PBSQL.Select(v_rt, v_stmt, v_sql_in, v_sql_out, new PBDataType[] { v_type_string, v_type_string }, proptransobj);
		v_local_name = (PBString)v_sql_out[0];
		v_postcode = (PBString)v_sql_out[1];
		sqlrows = (PBLong)proptransobj.SQLCode;
		if (sqlrows != (new PBInt(0)))
		{
			v_address_details.ws_status = new PBInt(-1);
			v_address_details.ws_message = new PBString("Error reading address details ") + proptransobj.SQLErrText;
			return v_address_details;
		}

		v_num_str = PBSystemFunctions.String(v_num);
		// ws_divide_parts must run before istr_part1 and istr_part2 are read. The last word is
		// taken as the street type, upper-cased for f_rs_get_str_type and WordCap'd afterwards, so
		// "HIGH STREET" gives the street "High" plus whatever type that lookup returns.
		this.ws_divide_parts(v_str_name);
		v_str = this.istr_part1;
		v_str = PBSystemFunctions.WordCap(v_str);
		v_str_typ = this.istr_part2;
		v_str_typ = PBSystemFunctions.WordCap(c__f_rs_get_str_type.f_rs_get_str_type(PBSystemFunctions.Upper(v_str_typ)));
		v_local_name = PBSystemFunctions.WordCap(v_local_name);
		v_prop_sfx = c__f_rs_build_pro_suffix.f_rs_build_pro_suffix(address_ctr, proptransobj);
		v_str_id = new PBInt(0);
		// String of a null property_no can give null, which is mapped to an empty string so the
		// test below treats a missing property number as empty.
		v_prop_no = PBSystemFunctions.String(v_prop_num);
		if (PBSystemFunctions.IsNull(v_prop_no))
		{
			v_prop_no = new PBString("");
		}

		// Property-number matching is used only when istr_property_sys is "P" and a property
		// number exists. The fields set here stay on the returned object if a match is found.
		// Otherwise the match uses house number, suffix, street, type and locality.
		if ((istr_property_sys == (new PBString("P"))) && (v_prop_no != (new PBString(""))))
		{
			v_address_details.house_number = v_num_str;
			v_address_details.house_suffix = v_prop_sfx;
			v_address_details.street_name = v_str;
			v_address_details.street_type = v_str_typ;
			v_address_details.locality = v_local_name;
			v_address_details.property_no = v_prop_no;
			v_return = c__f_rs_chk_propno_all.f_rs_chk_propno_all(v_address_details);
		}
		else
		{
			v_return = c__f_rs_chk_addr_all.f_rs_chk_addr_all(v_num_str, v_prop_sfx, v_str, v_str_typ, v_local_name);
		}

		// A positive return is the id of a matching address. Zero or less means no match, so the
		// full details, with street_id 0 and confidential "N", are passed on to create one.
		if (v_return > (new PBInt(0)))
		{
			v_add_id = v_return;

			v_address_details.address_id = v_add_id;
			v_address_details.address_ctr = address_ctr;
		}
		else
		{
			v_address_details.house_number = v_num_str;
			v_address_details.house_suffix = v_prop_sfx;
			v_address_details.street_name = v_str;
			v_address_details.street_type = v_str_typ;
			v_address_details.locality = v_local_name;
			v_address_details.postcode = v_postcode;
			v_address_details.property_no = v_prop_no;
			v_address_details.confidential = new PBString("N");
			v_address_details.street_id = v_str_id;
			v_address_details.address_ctr = address_ctr;

			// The result is replaced by a clone of ws_new_address's object, which carries only
			// address_id, ws_status and ws_message, so the address fields set just above are not
			// on the returned value.
			v_address_details = (c__address_details)PBSystemFunctions.PBClone(this.ws_new_address(v_address_details));
		}

		return v_address_details;
	}

	/// <summary>
	/// Inserts one sr_new_address row from the given details under a new id from f_rs_set_addr_no,
	/// using the application's sqlca rather than proptransobj. Returns a new object holding only
	/// address_id, ws_status and ws_message: on commit the new id, status 0 and "Success"; after
	/// rollback id 0, status -1 and the database error text.
	/// </summary>
	[PBFunction(PBModifier.Private, PBFunctionType.Function)]
	private c__address_details ws_new_address(c__address_details a_address_details) {
		PBLong v_add_ctr = new PBLong();
		PBLong v_add_id = new PBLong();
		PBLong v_str_id = new PBLong();
		PBLong v_ws_status = new PBLong();
		PBString v_num = new PBString();
		PBString v_suffix = new PBString();
		PBString v_str = new PBString();
		PBString v_str_typ = new PBString();
		PBString v_local = new PBString();
		PBString v_local_pcode = new PBString();
		PBString v_property_no = new PBString();
		PBString v_conf_ind = new PBString();
		PBString v_municip = new PBString();
		PBString v_mel_map = new PBString();
		PBString v_mel_ref = new PBString();
		PBString v_road_typ = new PBString();
		PBString v_road_resp = new PBString();
		PBString v_area_grp = new PBString();

		PBString v_ws_message = new PBString();

		c__address_details v_address_details = (c__address_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__address_details));

		v_num = a_address_details.house_number;
		v_suffix = a_address_details.house_suffix;
		v_str = a_address_details.street_name;
		v_str_typ = a_address_details.street_type;
		v_local = a_address_details.locality;
		v_local_pcode = a_address_details.postcode;
		v_property_no = a_address_details.property_no;
		v_conf_ind = a_address_details.confidential;
		// The municipality, melway, road and area fields are copied as they stand;
		// ws_get_p_address_dets does not set them.
		v_municip = a_address_details.municipality;
		v_mel_map = a_address_details.melway_map;
		v_mel_ref = a_address_details.melway_ref;
		v_road_typ = a_address_details.road_type;
		v_road_resp = a_address_details.road_responsibility;
		v_area_grp = a_address_details.area_group;

		v_str_id = a_address_details.street_id;
		v_add_ctr = a_address_details.address_ctr;

		v_add_id = c__f_rs_set_addr_no.f_rs_set_addr_no();

		PBTransaction v_sqlca = c__traveller.GetCurrentApplication().sqlca;

		// AutoCommit is turned off so the insert is committed or rolled back explicitly below; it
		// is still off when the method returns.
		v_sqlca.AutoCommit = new PBBoolean(false);
		IntPtr v_rt = PBSession.CurrentSession.rtthis;
		// The 18 text parts surround the 17 values, so v_sql_in must follow the column list order,
		// with address_id first and address_ctr last.
		string[] v_sql_parts = new string[] {
			"insert INTO sr_new_address (address_id,house_number,house_no_suffix,street_id,street_name,   type_name,locality_name,postcode,property_no,conf_ind,municip_code,melway_map,   melway_ref,road_type_code,road_resp_code,group_code,address_ctr)   VALUES (",
			",", ",", ",", ",", ",", ",   ", ",", ",", ",", ",", ",", ",", ",   ", ",", ",", ",", ")" };
		IPBValue[] v_sql_in = new IPBValue[] {
			v_add_id, v_num, v_suffix, v_str_id, v_str, v_str_typ, v_local,
			v_local_pcode, v_property_no, v_conf_ind, v_municip, v_mel_map, v_mel_ref,
			v_road_typ, v_road_resp, v_area_grp, v_add_ctr };
		PBSQL.Insert(v_rt, new DBStatement(v_sql_parts, v_sql_in), v_sql_in, v_sqlca);
		if (v_sqlca.SQLCode == (new PBInt(0)))
		{
			PBSQL.Commit(PBSession.CurrentSession.rtthis, v_sqlca);
			v_ws_status = new PBInt(0);
			v_ws_message = new PBString("Success");
		}
		else
		{
			// A failed insert returns id 0 rather than the id drawn from f_rs_set_addr_no.
			v_add_id = new PBInt(0);
			v_ws_status = new PBInt(-1);
			v_ws_message = new PBString("Error creating new address ") + v_sqlca.SQLErrText;
			PBSQL.Rollback(PBSession.CurrentSession.rtthis, v_sqlca);
		}

		v_address_details.address_id = v_add_id;
		v_address_details.ws_status = v_ws_status;
		v_address_details.ws_message = v_ws_message;

		return v_address_details;
	}

	#endregion
}
