// Export of PowerBuilder Non Visual groups

using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using PB = Sybase.PowerBuilder;
using DB = Sybase.PowerBuilder.DB;


	#region PowerBuilder system type definitions

	#endregion

	#region Non-Visual Group Definitions
	public partial class c__ws_traveller : Sybase.PowerBuilder.PBNonVisualObject
	{
		#region Group member variable definitions

		#endregion

		#region Group constructor and destructor

		#endregion

		#region User Object definitions
		#endregion

		#region User Object imports and nested classes
		#endregion

		#region Group Forward and External Function definitions

		#endregion

		#region Group variable declarations

		#endregion

		#region Group Events 

		#endregion

		#region User Events 

		#endregion

		#region Group User Functions 

		#endregion

		#region Group Functions 

		#endregion

		#region Attribute-derived accessor implementations

		#endregion

		#region Implementation
		// Implementations of non-visual object functions
		[PBFunctionAttribute("ws_get_address_details",Sybase.PowerBuilder.PBModifier.Public,Sybase.PowerBuilder.PBFunctionType.Function)]
		public virtual c__address_summary ws_get_address_details(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBLong address_id)
		{
			#region local variable declaration
			// Receives the name_ctr column of each row from the names cursor, which is then copied
			// into name_rec.name_ctr; later it is not used for animals at all.
			Sybase.PowerBuilder.PBLong ll_animal_ctr = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_request_id = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_count_alias = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_count_assoc = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_count_attrib = Sybase.PowerBuilder.PBLong.DefaultValue;
			// Holds the key1 values read by the animal association cursor, 1-based. The animal
			// detail selects run only after that cursor is closed and this array is full.
			Sybase.PowerBuilder.PBUnboundedLongArray lla_animal_ctr = new Sybase.PowerBuilder.PBUnboundedLongArray();
			// Receives facility_id from the facilities cursor, one row at a time.
			Sybase.PowerBuilder.PBLong el_facility_id = Sybase.PowerBuilder.PBLong.DefaultValue;
			// Receives the address_ctr column of sr_new_address. It is reused as key2 in the
			// animal association query and passed to of_get_addr_assoc_cnt, and an animal lookup
			// runs only when it is above 0.
			Sybase.PowerBuilder.PBLong el_name_ctr = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong el_name_id = Sybase.PowerBuilder.PBLong.DefaultValue;
			// A running 1-based counter that is reset to 0 before each list is filled (audit,
			// names, requests, facilities, animals). The next row's slot is its value after the
			// increment, so the first row goes to index 1.
			Sybase.PowerBuilder.PBLong el_audit_ctr = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong el_request_id = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong el_age = Sybase.PowerBuilder.PBLong.DefaultValue;
			// Holds the login status first and is later overwritten by the ws_status of
			// ws_connect_prop_sys, which then gates the animal and mapkey steps.
			Sybase.PowerBuilder.PBLong el_ret_code = Sybase.PowerBuilder.PBLong.DefaultValue;
			// The house number turned into a number, 0 when the house number is null or empty. It
			// chooses which sr_street_detail query runs and is the value tested against the
			// ranges.
			Sybase.PowerBuilder.PBLong el_counter = Sybase.PowerBuilder.PBLong.DefaultValue;
			// A scratch value shared by many steps: the login message, code descriptions,
			// single-column lookups and each fetched detail-text part. Each use resets or
			// overwrites it first.
			Sybase.PowerBuilder.PBString es_desc = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_house_number = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_house_suffix = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_street_name = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_street_type = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_locality = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_postcode = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_melway_ref = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_melway_map = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_gis_x_coord = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_gis_y_coord = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_property_no = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_conf_ind = Sybase.PowerBuilder.PBString.DefaultValue;
			// The address id as text, because the audit query compares record_key against a
			// string.
			Sybase.PowerBuilder.PBString es_address_id = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_service_code = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_request_code = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_func_code = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_add_desc = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_status_code = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_finalised = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_responsible = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_provider = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_gen_code = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_animal_name = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_animal_type = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_status = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_breed = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_colour = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_class = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_facility_no = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_facility_name = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_facility_type = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_facility_desc = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_gender = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_chip_no = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_licence_no = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_desexed = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_privileges = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_road_type_code = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_road_resp_code = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_group_code = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_municip_code = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_street_code = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_type_code = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_locality_code = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_locality_postcode = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_detail_road_type_code = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_detail_road_resp_code = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_detail_group_code = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_name_surname = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_name_given_names = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_name_initials = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_name_pref_title = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_name_company = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_name_mobile_no = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_name_telephone = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_name_work_phone = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_audit_operation = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_audit_field = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_before_data = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_after_data = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_request_addr_type = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_assoc_key = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_request_desc = Sybase.PowerBuilder.PBString.DefaultValue;
			// Collects the detail-text parts of the current request. It is reset to empty after
			// each request, because += would otherwise carry text into the next one.
			Sybase.PowerBuilder.PBString ls_request_description = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_mapkey = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_comment_date = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_comment_time = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_comment_responsible = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_comment_txt = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_comment_surname = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString es_comment_given_names = Sybase.PowerBuilder.PBString.DefaultValue;
			// Collects the formatted comments of the current request and is cleared after each
			// request for the same reason as ls_request_description.
			Sybase.PowerBuilder.PBString ls_comment_text = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBDateTime es_audit_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
			Sybase.PowerBuilder.PBDateTime es_request_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
			Sybase.PowerBuilder.PBDateTime es_due_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
			Sybase.PowerBuilder.PBDateTime es_dob = Sybase.PowerBuilder.PBDateTime.DefaultValue;
			Sybase.PowerBuilder.PBDateTime es_status_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
			Sybase.PowerBuilder.PBDateTime es_comment_date_ts = Sybase.PowerBuilder.PBDateTime.DefaultValue;
			Sybase.PowerBuilder.PBDateTime es_comment_time_ts = Sybase.PowerBuilder.PBDateTime.DefaultValue;
			Sybase.PowerBuilder.PBDate es_comment_key_date = Sybase.PowerBuilder.PBDate.DefaultValue;
			Sybase.PowerBuilder.PBTime es_comment_key_time = Sybase.PowerBuilder.PBTime.DefaultValue;
			Sybase.PowerBuilder.PBBoolean validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;
			Sybase.PowerBuilder.PBBoolean ok_access = Sybase.PowerBuilder.PBBoolean.DefaultValue;
			// Stays null unless the login is valid. It is then filled from sqlca's connection
			// settings, so lookups inside the request loop can run without touching sqlca.
			Sybase.PowerBuilder.PBTransaction transaction_1 = null;
			// Each result and row record is created through the current session. The row records
			// are then refilled for every fetched row and cloned into the address's arrays.
			c__address_summary address_rec = (c__address_summary)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__address_summary));
			c__name_details name_rec = (c__name_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_details));
			c__animal_details animal_rec = (c__animal_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__animal_details));
			c__facility_details fac_rec = (c__facility_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__facility_details));
			c__request_details req_rec = (c__request_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_details));
			c__audit_details audit_rec = (c__audit_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__audit_details));
			c__st_rs_code_ret code_rec = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
			c__login_result login_rec = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
			c__db_connection_result conn_rec = (c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
			// Cursor names don't match their use: name_cursor reads request detail text,
			// comm_cursor the names, org_cursor the audit rows, assoc_cursor the comments,
			// fac_cursor the facilities, anim_cursor the animal keys.
			PB.DB.DBCursor name_cursor = null;
			PB.DB.DBCursor anim_cursor = null;
			PB.DB.DBCursor fac_cursor = null;
			PB.DB.DBCursor req_cursor = null;
			PB.DB.DBCursor org_cursor = null;
			PB.DB.DBCursor comm_cursor = null;
			PB.DB.DBCursor assoc_cursor = null;
			// The output buffer for every Select and Fetch. Each statement builds a fresh array,
			// and the results are cast back by position, so its order must match both the SQL
			// column list and the PBDataType array.
			Sybase.PowerBuilder.IPBValue[] sql_out = null;
			#endregion

			// Validates the caller first. Every field of the result depends on validated, and the
			// ws_status and ws_message copied here are what a rejected caller gets back.
			login_rec = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
			validated = login_rec.validated;
			el_ret_code = login_rec.ws_status;
			es_desc = login_rec.ws_message;
			// When the login fails, only status and message are set. No connection is opened and
			// every detail list stays empty.
			if ((bool)(validated == new PBBoolean(false)))
			{
				address_rec.ws_status = el_ret_code;
				address_rec.ws_message = es_desc;
			}
			else 
			{
				// Builds a second transaction with sqlca's DBMS, Database, ServerName and DBParm.
				// Start connects it, and it stays open until Stop near the end of the else branch.
				transaction_1 = ((Sybase.PowerBuilder.PBTransaction)base.CreateInstance(typeof(Sybase.PowerBuilder.PBTransaction)));
				transaction_1.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
				transaction_1.Database = c__traveller.GetCurrentApplication().sqlca.Database;
				transaction_1.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
				transaction_1.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
				PB.DB.PBSQL.Start(PB.Web.PBSession.CurrentSession.rtthis, transaction_1, (bool)c__traveller.GetCurrentApplication().FreeDBLibraries);
				/* determine group  */
				sql_out = new IPBValue[]{es_privileges, es_responsible};
				// Reads the caller's security group and responsible code, matching user_id
				// case-insensitively. es_responsible is later overwritten by each fetched request
				// row.
				PB.DB.PBSQL.Select(PB.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new DB.DBStatement(new string[]{"select security_group,responsible_code " +
							"    from sr_responsible " +
							"    where upper (user_id)= upper (", ")"}, new IPBValue[]{user_id}), new DB.DBOutputVarInfo[]{new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false)}), new IPBValue[]{user_id}, sql_out, new PBDataType[]{PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				es_privileges = (PBString)sql_out[0];
				es_responsible = (PBString)sql_out[1];
				/* determine group  */
				if ((bool)!(PBSystemFunctions.IsNull(es_privileges) | es_privileges == new PBString("")))
				{
					sql_out = new IPBValue[]{es_gen_code};
					PB.DB.PBSQL.Select(PB.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new DB.DBStatement(new string[]{"select gen_code " +
								"    from sr_sys_funct_data " +
								"    where security_group = ", "    and sys_code = 'SECURITY' " +
								"    and function_code = 'DATAGRP' "}, new IPBValue[]{es_privileges}), new DB.DBOutputVarInfo[]{new DB.DBOutputVarInfo(false)}), new IPBValue[]{es_privileges}, sql_out, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					es_gen_code = (PBString)sql_out[0];
				}
				es_address_id = PBSystemFunctions.String(address_id);
				// Asks whether the group may VIEW ADDR under TRAVELLER. This one flag gates the
				// whole address block and the facilities list, and is needed before the property
				// permission is checked.
				ok_access = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("VIEW"), new PBString("ADDR"), 
					es_privileges);
				/* ok to access address */
				if ((bool)(ok_access == new PBBoolean(true)))
				{
					// Seventeen outputs, in the order of the select list. Position 11,
					// address_ctr, is the only Long and lands in el_name_ctr.
					sql_out = new IPBValue[]{es_house_number, es_house_suffix, es_street_name, es_street_type, es_locality, es_postcode, es_melway_ref, es_melway_map, es_gis_x_coord, es_gis_y_coord, es_property_no, el_name_ctr, es_conf_ind, es_group_code, es_municip_code, es_road_type_code, es_road_resp_code};
					PB.DB.PBSQL.Select(PB.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new DB.DBStatement(new string[]{"select house_number,house_no_suffix,street_name,type_name,locality_name,postcode, " +
								"  melway_ref,melway_map,gis_x_coord,gis_y_coord,property_no,address_ctr, " +
								"  conf_ind,group_code,municip_code,road_type_code,road_resp_code " +
								"    from sr_new_address " +
								"    where address_id = ", " "}, new IPBValue[]{address_id}), new DB.DBOutputVarInfo[]{new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false)}), new IPBValue[]{address_id}, sql_out, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					es_house_number = (PBString)sql_out[0];
					es_house_suffix = (PBString)sql_out[1];
					es_street_name = (PBString)sql_out[2];
					es_street_type = (PBString)sql_out[3];
					es_locality = (PBString)sql_out[4];
					es_postcode = (PBString)sql_out[5];
					es_melway_ref = (PBString)sql_out[6];
					es_melway_map = (PBString)sql_out[7];
					es_gis_x_coord = (PBString)sql_out[8];
					es_gis_y_coord = (PBString)sql_out[9];
					es_property_no = (PBString)sql_out[10];
					el_name_ctr = (PBLong)sql_out[11];
					es_conf_ind = (PBString)sql_out[12];
					es_group_code = (PBString)sql_out[13];
					es_municip_code = (PBString)sql_out[14];
					es_road_type_code = (PBString)sql_out[15];
					es_road_resp_code = (PBString)sql_out[16];
					// A nonzero SQLCode marks the result as -1 "Address not found", but the method
					// still goes on: it fills the fields with what the select left and runs the
					// later lookups.
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)))
					{
						address_rec.ws_status = new PBInt(-1);
						address_rec.ws_message = new PBString("Address not found");
					}
					address_rec.address_id = address_id;
					address_rec.house_number = es_house_number;
					address_rec.house_suffix = es_house_suffix;
					address_rec.street_name = es_street_name;
					address_rec.street_type = es_street_type;
					address_rec.locality = es_locality;
					address_rec.melway_ref = es_melway_ref;
					address_rec.melway_map = es_melway_map;
					address_rec.gis_x_coord = es_gis_x_coord;
					address_rec.gis_y_coord = es_gis_y_coord;
					address_rec.address_ctr = el_name_ctr;
					address_rec.property_no = es_property_no;
					// A null or empty confidentiality indicator is reported as "N", so callers
					// never see a blank.
					if ((bool)(PBSystemFunctions.IsNull(es_conf_ind) | es_conf_ind == new PBString("")))
					{
						es_conf_ind = new PBString("N");
					}
					address_rec.confidential = es_conf_ind;
					// f_rs_get_code_desc takes a code table number and key in code_rec. Table 12
					// is read with the municipality code, and a null description becomes an empty
					// string.
					code_rec.s_code_no = new PBInt(12);
					code_rec.s_key1 = es_municip_code;
					es_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(code_rec);
					if ((bool)PBSystemFunctions.IsNull(es_desc))
					{
						es_desc = new PBString("");
					}
					address_rec.municipality = es_desc;
					sql_out = new IPBValue[]{es_street_code};
					// The street, street type and locality names from the address are turned back
					// into codes by case-insensitive name matches. Those codes are the keys of
					// sr_street_detail.
					PB.DB.PBSQL.Select(PB.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new DB.DBStatement(new string[]{"select street_code " +
								"    from sr_unique_street " +
								"    where upper (street_name)= upper (", ")"}, new IPBValue[]{es_street_name}), new DB.DBOutputVarInfo[]{new DB.DBOutputVarInfo(false)}), new IPBValue[]{es_street_name}, sql_out, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					es_street_code = (PBString)sql_out[0];
					sql_out = new IPBValue[]{es_type_code};
					PB.DB.PBSQL.Select(PB.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new DB.DBStatement(new string[]{"select type_code " +
								"    from sr_street_type " +
								"    where upper (type_name)= upper (", ")"}, new IPBValue[]{es_street_type}), new DB.DBOutputVarInfo[]{new DB.DBOutputVarInfo(false)}), new IPBValue[]{es_street_type}, sql_out, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					es_type_code = (PBString)sql_out[0];
					sql_out = new IPBValue[]{es_locality_code, es_locality_postcode};
					PB.DB.PBSQL.Select(PB.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new DB.DBStatement(new string[]{"select locality_code,postcode " +
								"    from sr_locality " +
								"    where upper (locality_name)= upper (", ")"}, new IPBValue[]{es_locality}), new DB.DBOutputVarInfo[]{new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false)}), new IPBValue[]{es_locality}, sql_out, new PBDataType[]{PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					es_locality_code = (PBString)sql_out[0];
					es_locality_postcode = (PBString)sql_out[1];
					// An address without its own postcode takes the postcode of its locality row.
					if ((bool)(PBSystemFunctions.IsNull(es_postcode) | es_postcode == new PBString("")))
					{
						es_postcode = es_locality_postcode;
					}
					address_rec.postcode = es_postcode;
					// The road and group details are looked up only when all three codes are
					// non-empty. Otherwise the es_detail_* values keep their defaults for the
					// three description lookups below.
					if ((bool)(es_street_code != new PBString("") & es_type_code != new PBString("") & es_locality_code != new PBString("")))
					{
						// A missing house number counts as 0. For example, "15" becomes 15 and
						// goes to the range query, while "" goes to the zero-range query.
						if ((bool)(PBSystemFunctions.IsNull(es_house_number) | es_house_number == new PBString("")))
						{
							el_counter = new PBInt(0);
						}
						else 
						{
							el_counter = PBSystemFunctions.Long(es_house_number);
						}
						// For number 0, the match is the detail row whose odd and even ranges are
						// all 0, which works as the whole-street entry.
						if ((bool)(el_counter == new PBInt(0)))
						{
							sql_out = new IPBValue[]{es_detail_road_type_code, es_detail_road_resp_code, es_detail_group_code};
							PB.DB.PBSQL.Select(PB.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new DB.DBStatement(new string[]{"select road_type_code,road_resp_code,group_code " +
										"    from sr_street_detail " +
										"    where street_code = ", 
										"    and type_code = ", 
										"    and locality_code = ", 
										"    and range_odd_low = 0 " +
										"    and range_odd_high = 0 " +
										"    and range_even_low = 0 " +
										"    and range_even_high = 0 "}, new IPBValue[]{es_street_code, es_type_code, es_locality_code}), new DB.DBOutputVarInfo[]{new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false)}), new IPBValue[]{es_street_code, es_type_code, es_locality_code}, sql_out, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
							es_detail_road_type_code = (PBString)sql_out[0];
							es_detail_road_resp_code = (PBString)sql_out[1];
							es_detail_group_code = (PBString)sql_out[2];
						}
						else 
						{
							sql_out = new IPBValue[]{es_detail_road_type_code, es_detail_road_resp_code, es_detail_group_code};
							// An odd house number matches only the odd range and an even one only the even range.
							PBLong el_parity = (PBLong)PBSystemFunctions.Mod(el_counter, (PBLong)new PBInt(2));
							// Parity and the number are each bound twice, once for the odd branch
							// and once for the even branch. For example, 42 gives parity 0, so
							// only range_even_low <= 42 <= range_even_high can match.
							PB.DB.PBSQL.Select(PB.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new DB.DBStatement(new string[]{"select road_type_code,road_resp_code,group_code " +
										"    from sr_street_detail " +
										"    where street_code = ", 
										"    and type_code = ", 
										"    and locality_code = ", 
										"    and ((", 
										" = 1 and ", 
										" >= range_odd_low and ", 
										" <= range_odd_high)   or (", 
										" = 0 and ", 
										" >= range_even_low and ", 
										" <= range_even_high))"}, new IPBValue[]{es_street_code, es_type_code, es_locality_code, el_parity, el_counter, el_counter, el_parity, el_counter, el_counter}), new DB.DBOutputVarInfo[]{new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false)}), new IPBValue[]{es_street_code, es_type_code, es_locality_code, el_parity, el_counter, el_counter, el_parity, el_counter, el_counter}, sql_out, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
							es_detail_road_type_code = (PBString)sql_out[0];
							es_detail_road_resp_code = (PBString)sql_out[1];
							es_detail_group_code = (PBString)sql_out[2];
						}
					}
					// Tables 13, 14 and 15 turn the group, road type and road responsibility codes
					// into descriptions. A null result becomes "" so the summary never holds null
					// for these three.
					code_rec.s_code_no = new PBInt(13);
					code_rec.s_key1 = es_detail_group_code;
					es_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(code_rec);
					if ((bool)PBSystemFunctions.IsNull(es_desc))
					{
						es_desc = new PBString("");
					}
					address_rec.area_group = es_desc;
					code_rec.s_code_no = new PBInt(14);
					code_rec.s_key1 = es_detail_road_type_code;
					es_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(code_rec);
					if ((bool)PBSystemFunctions.IsNull(es_desc))
					{
						es_desc = new PBString("");
					}
					address_rec.road_type = es_desc;
					code_rec.s_code_no = new PBInt(15);
					code_rec.s_key1 = es_detail_road_resp_code;
					es_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(code_rec);
					if ((bool)PBSystemFunctions.IsNull(es_desc))
					{
						es_desc = new PBString("");
					}
					address_rec.road_responsibility = es_desc;
					/* fetch audit for address */
					el_audit_ctr = new PBInt(0);
					#region DBCursor dbcursor_1
					// Reads the address's audit rows keyed by the text id, oldest first, so
					// audit_dets is in time order.
					org_cursor = new DB.DBCursor("__DBVARPrefix_c7", new string[]{"select date_time_stamp,change_field,operation,old_data,new_data " +
								"    from pb_audit " +
								"    where entity = 'ADDRESS' " +
								"    and sub_entity = 'DETAIL' " +
								"    and record_key = ", 
								"    order by date_time_stamp "}, new IPBValue[]{es_address_id}, c__traveller.GetCurrentApplication().sqlca);
					#endregion
					PB.DB.PBSQL.Open(PB.Web.PBSession.CurrentSession.rtthis, org_cursor);
					#region FETCH FOR dbcursor_1
					// Fetch, copy, then test SQLCode. Only a row fetched with SQLCode 0 is
					// appended, and any nonzero code, whether end of rows or an error, ends the
					// loop after the failed fetch.
					do
					{
						sql_out = new IPBValue[]{es_audit_date, es_audit_field, es_audit_operation, es_before_data, es_after_data};
						PB.DB.PBSQL.Fetch(PB.Web.PBSession.CurrentSession.rtthis, (DB.DBDeclaration)org_cursor, new DB.DBStatement(new DB.DBOutputVarInfo[]{new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false)}, DB.DBFetchDirection.Next), new PBDataType[]{PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, sql_out);
						es_audit_date = (PBDateTime)sql_out[0];
						es_audit_field = (PBString)sql_out[1];
						es_audit_operation = (PBString)sql_out[2];
						es_before_data = (PBString)sql_out[3];
						es_after_data = (PBString)sql_out[4];
						if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
						{
							el_audit_ctr++;
							audit_rec.audit_date = es_audit_date;
							audit_rec.audit_operation = es_audit_operation;
							audit_rec.audit_field = es_audit_field;
							audit_rec.before_data = es_before_data;
							audit_rec.after_data = es_after_data;
							// The count passed to Extend sets the slot, for example 1 for the
							// first row and 2 for the second. audit_rec is reused for every row,
							// so it goes through PBClone before being stored.
							address_rec.audit_dets[address_rec.audit_dets.Extend((int)el_audit_ctr)] = (c__audit_details)PBSystemFunctions.PBClone(audit_rec);
						}
					} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)));
					#endregion
					PB.DB.PBSQL.Close(PB.Web.PBSession.CurrentSession.rtthis, (DB.DBDeclaration)org_cursor);
					/* fetch names for address */
					el_audit_ctr = new PBInt(0);
					#region DBCursor dbcursor_2
					// Joins sr_name_addrs to sr_new_name to list every name linked to this address
					// id.
					comm_cursor = new DB.DBCursor("__DBVARPrefix_c1", new string[]{"   select sr_new_name.name_id,sr_new_name.surname,sr_new_name.given_names,sr_new_name.initials,sr_new_name.pref_title, " +
								"   sr_new_name.company_name,sr_new_name.mobile_no,sr_new_name.telephone,sr_new_name.work_phone,sr_new_name.name_ctr " +
								"    from sr_name_addrs,sr_new_name " +
								"    where sr_name_addrs.name_id = sr_new_name.name_id " +
								"    and sr_name_addrs.address_id = ", 
								" "}, new IPBValue[]{address_id}, c__traveller.GetCurrentApplication().sqlca);
					#endregion
					PB.DB.PBSQL.Open(PB.Web.PBSession.CurrentSession.rtthis, comm_cursor);
					#region FETCH FOR dbcursor_2
					do
					{
						sql_out = new IPBValue[]{el_name_id, es_name_surname, es_name_given_names, es_name_initials, es_name_pref_title, es_name_company, es_name_mobile_no, es_name_telephone, es_name_work_phone, ll_animal_ctr};
						PB.DB.PBSQL.Fetch(PB.Web.PBSession.CurrentSession.rtthis, (DB.DBDeclaration)comm_cursor, new DB.DBStatement(new DB.DBOutputVarInfo[]{new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false)}, DB.DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long}, sql_out);
						el_name_id = (PBLong)sql_out[0];
						es_name_surname = (PBString)sql_out[1];
						es_name_given_names = (PBString)sql_out[2];
						es_name_initials = (PBString)sql_out[3];
						es_name_pref_title = (PBString)sql_out[4];
						es_name_company = (PBString)sql_out[5];
						es_name_mobile_no = (PBString)sql_out[6];
						es_name_telephone = (PBString)sql_out[7];
						es_name_work_phone = (PBString)sql_out[8];
						ll_animal_ctr = (PBLong)sql_out[9];
						if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
						{
							el_audit_ctr++;
							name_rec.name_id = el_name_id;
							name_rec.surname = es_name_surname;
							name_rec.given_names = es_name_given_names;
							name_rec.initials = es_name_initials;
							name_rec.pref_title = es_name_pref_title;
							name_rec.company_name = es_name_company;
							name_rec.mobile_no = es_name_mobile_no;
							name_rec.telephone = es_name_telephone;
							name_rec.work_phone = es_name_work_phone;
							// The name_ctr column, fetched as a Long, is assigned into name_rec's
							// name_ctr as a decimal.
							name_rec.name_ctr.AssignFrom((PBDecimal)ll_animal_ctr);
							address_rec.name_dets[address_rec.name_dets.Extend((int)el_audit_ctr)] = (c__name_details)PBSystemFunctions.PBClone(name_rec);
						}
					} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)));
					#endregion
					PB.DB.PBSQL.Close(PB.Web.PBSession.CurrentSession.rtthis, (DB.DBDeclaration)comm_cursor);
					/* fetch requests for address */
					el_audit_ctr = new PBInt(0);
					#region DBCursor dbcursor_3
					// Lists the requests that mention this address, limited to services whose
					// data_group equals the caller's es_gen_code.
					req_cursor = new DB.DBCursor("__DBVARPrefix_c2", new string[]{"   select sr_req_addrs.request_id,sr_req_addrs.address_type,sr_req_addrs.addr_description,r.service_code,r.request_code,r.function_code, " +
								"   request_time,booked_time,status_time,finalised_ind,responsible_code,provider_no,status_code " +
								"    from sr_req_addrs,sr_requests r,sr_data_service d " +
								"    where sr_req_addrs.request_id = r.request_id and " +
								"    r.service_code = d.service_code and " +
								"    r.request_code = d.request_code and " +
								"    d.data_group = ", 
								" and " +
								"    sr_req_addrs.address_id = ", 
								" "}, new IPBValue[]{es_gen_code, address_id}, c__traveller.GetCurrentApplication().sqlca);
					#endregion
					PB.DB.PBSQL.Open(PB.Web.PBSession.CurrentSession.rtthis, req_cursor);
					#region FETCH FOR dbcursor_3
					// The loop condition reads sqlca.SQLCode, so every lookup nested inside it
					// goes through transaction_1. That way sqlca's code reflects only this
					// cursor's fetch.
					do
					{
						sql_out = new IPBValue[]{el_request_id, es_request_addr_type, es_add_desc, es_service_code, es_request_code, es_func_code, es_request_date, es_due_date, es_status_date, es_finalised, es_responsible, es_provider, es_status_code};
						PB.DB.PBSQL.Fetch(PB.Web.PBSession.CurrentSession.rtthis, (DB.DBDeclaration)req_cursor, new DB.DBStatement(new DB.DBOutputVarInfo[]{new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false)}, DB.DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, sql_out);
						el_request_id = (PBLong)sql_out[0];
						es_request_addr_type = (PBString)sql_out[1];
						es_add_desc = (PBString)sql_out[2];
						es_service_code = (PBString)sql_out[3];
						es_request_code = (PBString)sql_out[4];
						es_func_code = (PBString)sql_out[5];
						es_request_date = (PBDateTime)sql_out[6];
						es_due_date = (PBDateTime)sql_out[7];
						es_status_date = (PBDateTime)sql_out[8];
						es_finalised = (PBString)sql_out[9];
						es_responsible = (PBString)sql_out[10];
						es_provider = (PBString)sql_out[11];
						es_status_code = (PBString)sql_out[12];
						if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
						{
							el_audit_ctr++;
							req_rec.request_id = el_request_id;
							req_rec.finalised_ind = es_finalised;
							req_rec.request_datetime = es_request_date;
							req_rec.due_datetime = es_due_date;
							req_rec.status_datetime = es_status_date;
							req_rec.address_desc = es_add_desc;
							// The status name is looked up only for a non-empty status code, and
							// is copied only when that select returns SQLCode 0.
							if ((bool)!(PBSystemFunctions.IsNull(es_status_code) | es_status_code == new PBString("")))
							{
								req_rec.status_code = es_status_code;
								sql_out = new IPBValue[]{es_request_desc};
								PB.DB.PBSQL.Select(PB.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new DB.DBStatement(new string[]{"select status_name " +
											"    from sr_status_types " +
											"    where status_code = ", " "}, new IPBValue[]{es_status_code}), new DB.DBOutputVarInfo[]{new DB.DBOutputVarInfo(false)}), new IPBValue[]{es_status_code}, sql_out, new PBDataType[]{PBDataType.String}, transaction_1);
								es_request_desc = (PBString)sql_out[0];
								if ((bool)(transaction_1.SQLCode == new PBInt(0)))
								{
									req_rec.status = es_request_desc;
								}
							}
							// es_desc is reset before each single-column lookup because it is also
							// the output variable for the next select.
							es_desc = new PBString("");
							sql_out = new IPBValue[]{es_desc};
							// Code type '36' in sr_common_codes gives the description of the
							// request's address type. A missing description becomes "".
							PB.DB.PBSQL.Select(PB.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new DB.DBStatement(new string[]{"select code_desc " +
										"    from sr_common_codes " +
										"    where code_type = '36' " +
										"    and code_code = ", " "}, new IPBValue[]{es_request_addr_type}), new DB.DBOutputVarInfo[]{new DB.DBOutputVarInfo(false)}), new IPBValue[]{es_request_addr_type}, sql_out, new PBDataType[]{PBDataType.String}, transaction_1);
							es_desc = (PBString)sql_out[0];
							if ((bool)PBSystemFunctions.IsNull(es_desc))
							{
								es_desc = new PBString("");
							}
							req_rec.address_type = es_desc;
							es_desc = new PBString("");
							sql_out = new IPBValue[]{es_desc};
							PB.DB.PBSQL.Select(PB.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new DB.DBStatement(new string[]{"select service_name " +
										"    from sr_service_types " +
										"    where service_code = ", " "}, new IPBValue[]{es_service_code}), new DB.DBOutputVarInfo[]{new DB.DBOutputVarInfo(false)}), new IPBValue[]{es_service_code}, sql_out, new PBDataType[]{PBDataType.String}, transaction_1);
							es_desc = (PBString)sql_out[0];
							req_rec.service_name = es_desc;
							es_desc = new PBString("");
							sql_out = new IPBValue[]{es_desc};
							// The request name is keyed by both service and request code.
							PB.DB.PBSQL.Select(PB.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new DB.DBStatement(new string[]{"select request_name " +
										"    from sr_request_types " +
										"    where service_code = ", 
										"    and request_code = ", 
										" "}, new IPBValue[]{es_service_code, es_request_code}), new DB.DBOutputVarInfo[]{new DB.DBOutputVarInfo(false)}), new IPBValue[]{es_service_code, es_request_code}, sql_out, new PBDataType[]{PBDataType.String}, transaction_1);
							es_desc = (PBString)sql_out[0];
							if ((bool)PBSystemFunctions.IsNull(es_desc))
							{
								es_desc = new PBString("");
							}
							req_rec.request_name = es_desc;
							es_desc = new PBString("");
							if ((bool)!(PBSystemFunctions.IsNull(es_func_code) & es_func_code == new PBString("")))
							{
								sql_out = new IPBValue[]{es_desc};
								// The function name needs the service, request and function codes
								// together, and a null result becomes "".
								PB.DB.PBSQL.Select(PB.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new DB.DBStatement(new string[]{"select function_name " +
											"    from sr_request_fncts " +
											"    where service_code = ", 
											"    and request_code = ", 
											"    and function_code = ", 
											" "}, new IPBValue[]{es_service_code, es_request_code, es_func_code}), new DB.DBOutputVarInfo[]{new DB.DBOutputVarInfo(false)}), new IPBValue[]{es_service_code, es_request_code, es_func_code}, sql_out, new PBDataType[]{PBDataType.String}, transaction_1);
								es_desc = (PBString)sql_out[0];
								if ((bool)PBSystemFunctions.IsNull(es_desc))
								{
									es_desc = new PBString("");
								}
							}
							else 
							{
								es_desc = new PBString("");
							}
							req_rec.function_name = es_desc;
							es_desc = new PBString("");
							// Reuses the name variables of the names cursor to read the
							// responsible officer's surname and given names, with nulls made empty
							// before joining.
							sql_out = new IPBValue[]{es_name_surname, es_name_given_names};
							PB.DB.PBSQL.Select(PB.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new DB.DBStatement(new string[]{"select surname,given_names " +
										"    from sr_responsible " +
										"    where responsible_code = ", " "}, new IPBValue[]{es_responsible}), new DB.DBOutputVarInfo[]{new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false)}), new IPBValue[]{es_responsible}, sql_out, new PBDataType[]{PBDataType.String, PBDataType.String}, transaction_1);
							es_name_surname = (PBString)sql_out[0];
							es_name_given_names = (PBString)sql_out[1];
							if ((bool)PBSystemFunctions.IsNull(es_name_surname))
							{
								es_name_surname = new PBString("");
							}
							if ((bool)PBSystemFunctions.IsNull(es_name_given_names))
							{
								es_name_given_names = new PBString("");
							}
							// Trim drops the joining space when a part is empty. For example,
							// given "" and surname "X" yields " X", which becomes "X".
							es_desc = PBSystemFunctions.Trim(es_name_given_names + new PBString(" ") + es_name_surname);
							req_rec.officer_responsible_name = es_desc;
							es_desc = new PBString("");
							sql_out = new IPBValue[]{es_desc};
							PB.DB.PBSQL.Select(PB.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new DB.DBStatement(new string[]{"select provider_name " +
										"    from sr_providers " +
										"    where provider_no = ", " "}, new IPBValue[]{es_provider}), new DB.DBOutputVarInfo[]{new DB.DBOutputVarInfo(false)}), new IPBValue[]{es_provider}, sql_out, new PBDataType[]{PBDataType.String}, transaction_1);
							es_desc = (PBString)sql_out[0];
							if ((bool)PBSystemFunctions.IsNull(es_desc))
							{
								es_desc = new PBString("");
							}
							req_rec.provider_name = es_desc;
							es_desc = new PBString("");
							#region DBCursor dbcursor_4
							// Reads the request's detail-text parts in part_no order through
							// transaction_1, so the parts join in sequence.
							name_cursor = new DB.DBCursor("__DBVARPrefix_c3", new string[]{"select part_text from sr_req_det_texts " +
										"    where request_id = ", 
										" order by request_id,part_no asc "}, new IPBValue[]{el_request_id}, transaction_1);
							#endregion
							PB.DB.PBSQL.Open(PB.Web.PBSession.CurrentSession.rtthis, name_cursor);
							#region FETCH FOR dbcursor_4
							do
							{
								sql_out = new IPBValue[]{es_desc};
								PB.DB.PBSQL.Fetch(PB.Web.PBSession.CurrentSession.rtthis, (DB.DBDeclaration)name_cursor, new DB.DBStatement(new DB.DBOutputVarInfo[]{new DB.DBOutputVarInfo(false)}, DB.DBFetchDirection.Next), new PBDataType[]{PBDataType.String}, sql_out);
								es_desc = (PBString)sql_out[0];
								// The break comes before the append, so the failed final fetch
								// never adds a stale part to the text.
								if ((bool)(transaction_1.SQLCode != new PBInt(0))) break;
								if ((bool)PBSystemFunctions.IsNull(es_desc))
								{
									es_desc = new PBString("");
								}
								ls_request_description += es_desc;
							} while ((bool)(transaction_1.SQLCode == new PBInt(0)));
							#endregion
							PB.DB.PBSQL.Close(PB.Web.PBSession.CurrentSession.rtthis, (DB.DBDeclaration)name_cursor);
							// The joined text goes through f_encode_base64_string before being
							// stored, and the buffer is then emptied for the next request.
							req_rec.request_description = c__f_encode_base64_string.f_encode_base64_string(ls_request_description);
							ls_request_description = new PBString("");
							es_desc = new PBString("");
							// The comments table keys requests by a string code, so the numeric
							// request id is converted first.
							es_assoc_key = PBSystemFunctions.String(el_request_id);
							#region DBCursor dbcursor_5
							// Comments of class 'R' for this request, joined to the author's
							// names, newest key_time first.
							assoc_cursor = new DB.DBCursor("__DBVARPrefix_c4", new string[]{"   select sr_comments.key_date,sr_comments.key_time,sr_comments.responsible_code,sr_comments.comment_txt,sr_responsible.surname,sr_responsible.given_names " +
										"    from sr_comments,sr_responsible " +
										"    where sr_comments.responsible_code = sr_responsible.responsible_code " +
										"    and sr_comments.key_code = ", 
										"    and sr_comments.key_class = 'R' " +
										"    order by sr_comments.key_time desc "}, new IPBValue[]{es_assoc_key}, transaction_1);
							#endregion
							PB.DB.PBSQL.Open(PB.Web.PBSession.CurrentSession.rtthis, assoc_cursor);
							#region FETCH FOR dbcursor_5
							do
							{
								sql_out = new IPBValue[]{es_comment_date_ts, es_comment_time_ts, es_comment_responsible, es_comment_txt, es_comment_surname, es_comment_given_names};
								PB.DB.PBSQL.Fetch(PB.Web.PBSession.CurrentSession.rtthis, (DB.DBDeclaration)assoc_cursor, new DB.DBStatement(new DB.DBOutputVarInfo[]{new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false)}, DB.DBFetchDirection.Next), new PBDataType[]{PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, sql_out);
								es_comment_date_ts = (PBDateTime)sql_out[0];
								es_comment_time_ts = (PBDateTime)sql_out[1];
								es_comment_responsible = (PBString)sql_out[2];
								es_comment_txt = (PBString)sql_out[3];
								es_comment_surname = (PBString)sql_out[4];
								es_comment_given_names = (PBString)sql_out[5];
								// Leaves the loop on the first fetch that does not return SQLCode
								// 0, before any formatting of values that were not fetched.
								if ((bool)(transaction_1.SQLCode != new PBInt(0))) break;
								es_comment_key_date = PBSystemFunctions.Date(es_comment_date_ts);
								// Each comment is written as the date in "dd-mmm-yy", " @ ", the
								// time in "hh:mm AM/PM", " by " and the author's names. After a
								// line break comes the comment text and another line break.
								es_comment_date = PBSystemFunctions.String(es_comment_key_date, new PBString("dd-mmm-yy"));
								ls_comment_text += es_comment_date;
								es_comment_key_time = PBSystemFunctions.Time(es_comment_time_ts);
								es_comment_time = PBSystemFunctions.String(es_comment_key_time, new PBString("hh:mm AM/PM"));
								ls_comment_text = ls_comment_text + new PBString(" @ ") + es_comment_time + new PBString(" by ");
								if ((bool)PBSystemFunctions.IsNull(es_comment_surname))
								{
									es_comment_surname = new PBString("");
								}
								if ((bool)PBSystemFunctions.IsNull(es_comment_given_names))
								{
									es_comment_given_names = new PBString("");
								}
								if ((bool)PBSystemFunctions.IsNull(es_comment_txt))
								{
									es_comment_txt = new PBString("");
								}
								ls_comment_text = ls_comment_text + es_comment_given_names + new PBString(" ") + es_comment_surname + new PBString("\r\n") + es_comment_txt + new PBString("\r\n");
							} while ((bool)(transaction_1.SQLCode == new PBInt(0)));
							#endregion
							PB.DB.PBSQL.Close(PB.Web.PBSession.CurrentSession.rtthis, (DB.DBDeclaration)assoc_cursor);
							// The collected comments go through the same f_encode_base64_string
							// call as the detail text. The buffer is then cleared so the next
							// request starts empty.
							req_rec.request_comments = c__f_encode_base64_string.f_encode_base64_string(ls_comment_text);
							ls_comment_text = new PBString("");
							// The request is stored only after all of its nested lookups and both
							// text cursors are done, in slot el_audit_ctr of req_dets.
							address_rec.req_dets[address_rec.req_dets.Extend((int)el_audit_ctr)] = (c__request_details)PBSystemFunctions.PBClone(req_rec);
						}
					} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)));
					#endregion
					PB.DB.PBSQL.Close(PB.Web.PBSession.CurrentSession.rtthis, (DB.DBDeclaration)req_cursor);
				}
				/* fetch facilities at address */
				el_audit_ctr = new PBInt(0);
				if ((bool)(ok_access == new PBBoolean(true)))
				{
					#region DBCursor dbcursor_6
					// The left outer join keeps facilities whose type has no code-type '37'
					// description. For those rows the type value comes back from the join without
					// a match.
					fac_cursor = new DB.DBCursor("__DBVARPrefix_c6", new string[]{"select facility_no,facility_id,facility_name,c.code_desc,facility_desc " +
								"    from sr_new_facility f left outer join sr_common_codes c on f.facility_type = c.code_code and c.code_type = '37' " +
								"    where address_id = ", " "}, new IPBValue[]{address_id}, c__traveller.GetCurrentApplication().sqlca);
					#endregion
					PB.DB.PBSQL.Open(PB.Web.PBSession.CurrentSession.rtthis, fac_cursor);
					#region FETCH FOR dbcursor_6
					do
					{
						sql_out = new IPBValue[]{es_facility_no, el_facility_id, es_facility_name, es_facility_type, es_facility_desc};
						PB.DB.PBSQL.Fetch(PB.Web.PBSession.CurrentSession.rtthis, (DB.DBDeclaration)fac_cursor, new DB.DBStatement(new DB.DBOutputVarInfo[]{new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false)}, DB.DBFetchDirection.Next), new PBDataType[]{PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String}, sql_out);
						es_facility_no = (PBString)sql_out[0];
						el_facility_id = (PBLong)sql_out[1];
						es_facility_name = (PBString)sql_out[2];
						es_facility_type = (PBString)sql_out[3];
						es_facility_desc = (PBString)sql_out[4];
						if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
						{
							el_audit_ctr++;
							fac_rec.facility_id = el_facility_id;
							fac_rec.facility_no = es_facility_no;
							fac_rec.facility_name = es_facility_name;
							fac_rec.facility_type = es_facility_type;
							fac_rec.facility_desc = es_facility_desc;
							address_rec.fac_dets[address_rec.fac_dets.Extend((int)el_audit_ctr)] = (c__facility_details)PBSystemFunctions.PBClone(fac_rec);
						}
					} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)));
					#endregion
					PB.DB.PBSQL.Close(PB.Web.PBSession.CurrentSession.rtthis, (DB.DBDeclaration)fac_cursor);
				}
				// Connects to the property system through ws_connect_prop_sys. Its ws_status
				// replaces the login code in el_ret_code and must be 0 for the animal and mapkey
				// steps to run.
				conn_rec = (c__db_connection_result)PBSystemFunctions.PBClone(ws_connect_prop_sys());
				el_ret_code = conn_rec.ws_status;
				// The property counts need ADDR access and istr_property_sys equal to "P".
				// ok_access is then overwritten with the PROP permission, so a denied PROP leaves
				// the three counts at their declared defaults.
				if ((bool)(ok_access == new PBBoolean(true)) && (bool)(istr_property_sys == new PBString("P")))
				{
					ok_access = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("VIEW"), new PBString("PROP"), 
						es_privileges);
					if ((bool)(ok_access == new PBBoolean(true)))
					{
						ll_count_alias = of_get_alias_cnt(es_property_no);
					}
					if ((bool)(ok_access == new PBBoolean(true)))
					{
						ll_count_attrib = of_get_attrib_cnt(es_property_no);
					}
					if ((bool)(ok_access == new PBBoolean(true)))
					{
						// The association count uses the address id, the address counter and the
						// property number together.
						ll_count_assoc = of_get_addr_assoc_cnt(address_id, el_name_ctr, es_property_no);
					}
				}
				else 
				{
					// This branch runs when the first condition fails, for example no ADDR access
					// or a property system other than "P", and sets all three counts to 0.
					ll_count_alias = new PBInt(0);
					ll_count_attrib = new PBInt(0);
					ll_count_assoc = new PBInt(0);
				}
				address_rec.alias_cnt = ll_count_alias;
				address_rec.assoc_cnt = ll_count_assoc;
				address_rec.attrib_cnt = ll_count_attrib;
				// The animal list needs a zero connection status, the "P" property system and an
				// address counter above 0.
				if ((bool)(el_ret_code == new PBInt(0)) && (bool)(istr_property_sys == new PBString("P") & el_name_ctr > new PBInt(0)))
				{
					el_audit_ctr = new PBInt(0);
					#region DBCursor dbcursor_7
					// Reads the animal keys linked to the address counter through 'AniProp'
					// associations on proptransobj. The keys are gathered first because the detail
					// selects below run on that same transaction.
					anim_cursor = new DB.DBCursor("__DBVARPrefix_c5", new string[]{"select key1 from nucassociation where association_type = 'AniProp' and key2 = ", 
							" "}, new IPBValue[]{el_name_ctr}, proptransobj);
					#endregion
					PB.DB.PBSQL.Open(PB.Web.PBSession.CurrentSession.rtthis, anim_cursor);
					#region FETCH FOR dbcursor_7
					do
					{
						sql_out = new IPBValue[]{ll_request_id};
						PB.DB.PBSQL.Fetch(PB.Web.PBSession.CurrentSession.rtthis, (DB.DBDeclaration)anim_cursor, new DB.DBStatement(new DB.DBOutputVarInfo[]{new DB.DBOutputVarInfo(false)}, DB.DBFetchDirection.Next), new PBDataType[]{PBDataType.Long}, sql_out);
						ll_request_id = (PBLong)sql_out[0];
						if ((bool)(proptransobj.SQLCode == new PBInt(0)))
						{
							el_audit_ctr++;
							// ll_request_id only carries the fetched animal key here, and the key
							// is stored at the running index.
							lla_animal_ctr[lla_animal_ctr.Extend((int)el_audit_ctr)] = ll_request_id;
						}
					} while ((bool)(proptransobj.SQLCode == new PBInt(0)));
					#endregion
					PB.DB.PBSQL.Close(PB.Web.PBSession.CurrentSession.rtthis, (DB.DBDeclaration)anim_cursor);
					if ((bool)(PBSystemFunctions.UpperBound(lla_animal_ctr) > new PBInt(0)))
					{
						el_audit_ctr = new PBInt(1);
						// Walks the keys from 1 to UpperBound. el_audit_ctr is both the read index
						// into lla_animal_ctr and the slot index in animal_dets.
						while ((bool)(el_audit_ctr <= PBSystemFunctions.UpperBound(lla_animal_ctr)))
						{
							ll_request_id = lla_animal_ctr[el_audit_ctr];
							sql_out = new IPBValue[]{es_animal_type, es_licence_no, es_dob, el_age, es_status, es_animal_name, es_desexed, es_breed, es_colour, es_class, es_gender, es_chip_no};
							// A SQL Server select with nolock hints. It maps nulls through ISNULL,
							// computes the age in whole years with datediff against getdate, and
							// turns gender 'M' and 'F' into words, with other values giving null.
							PB.DB.PBSQL.Select(PB.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new DB.DBStatement(new string[]{"select 'Animal Type' = animal_type,'Licence No' = ISNULL (licence_no,''),'DOB' = ISNULL (ani.date_of_birth,0) " +
										"  ,'Age' = ISNULL (datediff (Year,ani.date_of_birth,getdate ()),0) " +
										"  ,'Status' = disposal_desc,'Animal Name' = animal_name,'DeSexed' = desexed,'Breed' = brd.description,'Colour' = clr.description,'Class' = cla.description " +
										"   ,'Gender' = (case ani.gender when 'M' then 'Male' when 'F' then 'Female' else Null end) " +
										"  ,'Chip No' = ISNULL (chip_no,'') " +
										"    from animaster ani with (nolock) " +
										"   left outer join nucdescriptor clr with (nolock)on clr.descriptor_type = '#aniclr' and clr.descriptor_value = colour_desc  " +
										"    left outer join nucdescriptor brd with (nolock)ON brd.descriptor_type = '#anibrd' AND brd.descriptor_value = breed_desc  " +
										"    left outer join nucdescriptor cla with (nolock)ON cla.descriptor_type = '#anicls' AND cla.descriptor_value = animal_class  " +
										"    where ani.animal_ctr = ", " "}, new IPBValue[]{ll_request_id}), new DB.DBOutputVarInfo[]{new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false)}), new IPBValue[]{ll_request_id}, sql_out, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, proptransobj);
							es_animal_type = (PBString)sql_out[0];
							es_licence_no = (PBString)sql_out[1];
							es_dob = (PBDateTime)sql_out[2];
							el_age = (PBLong)sql_out[3];
							es_status = (PBString)sql_out[4];
							es_animal_name = (PBString)sql_out[5];
							es_desexed = (PBString)sql_out[6];
							es_breed = (PBString)sql_out[7];
							es_colour = (PBString)sql_out[8];
							es_class = (PBString)sql_out[9];
							es_gender = (PBString)sql_out[10];
							es_chip_no = (PBString)sql_out[11];
							// Only a select with SQLCode 0 fills animal_rec. The animal number is
							// the key as text, the DOB is cut to its date and the age is turned
							// into a string.
							if ((bool)(proptransobj.SQLCode == new PBInt(0)))
							{
								animal_rec.animal_no = PBSystemFunctions.String(ll_request_id);
								animal_rec.animal_type = es_animal_type;
								animal_rec.licence_no = es_licence_no;
								animal_rec.dob = PBSystemFunctions.Date(es_dob);
								animal_rec.age = PBSystemFunctions.String(el_age);
								animal_rec.status = es_status;
								animal_rec.animal_name = es_animal_name;
								animal_rec.desexed = es_desexed;
								animal_rec.breed = es_breed;
								animal_rec.colour = es_colour;
								animal_rec.@class = es_class;
								animal_rec.gender = es_gender;
								animal_rec.chip_no = es_chip_no;
								address_rec.animal_dets[address_rec.animal_dets.Extend((int)el_audit_ctr)] = (c__animal_details)PBSystemFunctions.PBClone(animal_rec);
							}
							// The index moves on whether or not the animal's select succeeded.
							el_audit_ctr += new PBInt(1);
						}
					}
				}
				/* retrieve mapkey */
				if ((bool)(el_ret_code == new PBInt(0)))
				{
					// The map key needs the "P" property system and a non-empty property number;
					// otherwise it is "". When the connection status is nonzero, ls_mapkey keeps
					// its declared default.
					if ((bool)(istr_property_sys == new PBString("P") & es_property_no != new PBString("")))
					{
						ls_mapkey = c__f_rs_get_intramaps_mapkey.f_rs_get_intramaps_mapkey(es_property_no, proptransobj);
					}
					else 
					{
						ls_mapkey = new PBString("");
					}
				}
				address_rec.mapkey = ls_mapkey;
				// Disconnects transaction_1 after its last use. This happens only on the validated
				// path, where Start was called.
				PB.DB.PBSQL.Stop(PB.Web.PBSession.CurrentSession.rtthis, transaction_1);
			}
			// A rejected login returns only status and message. Otherwise the summary carries the
			// address fields and every list and count filled above.
			return address_rec;
		}
		#endregion

	}

#endregion
