/*
 * Links an address to a service request for a web-service caller whose login is checked first,
 * returning a c__ws_result with a status and message. A zero address id creates a new address
 * through f_create_new_address. A non-zero id is first checked against existing links for the
 * request and then compared with the stored address. A difference in house number, suffix, street
 * name, street type or locality creates a new address instead of editing the old one. Otherwise
 * postcode and property number changes are audited, written back in one committed update, and the
 * address is then inserted into sr_req_addrs under its own commit.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;



	public partial class c__ws_elrilin_request : Sybase.PowerBuilder.PBNonVisualObject
	{
		/// <summary>
		/// Column types passed to PBSQL.Select so each output variable is bound as a long or a
		/// string, in the same order as the selected columns.
		/// </summary>
		private static readonly PBDataType SqlLongType = PBDataType.Long;
		private static readonly PBDataType SqlStringType = PBDataType.String;

		#region functions
		#region ws_add_request_address
		/// <summary>
		/// The caller's credentials are checked before any database work. The result's ws_status is
		/// 0 on a successful link and -1 on a duplicate link or failed insert. When address
		/// creation does not yield a positive id, the status and message from the login check or
		/// from f_create_new_address are returned.
		/// </summary>
		[PBFunctionAttribute("ws_add_request_address", PBModifier.Public, PBFunctionType.Function)]
		public virtual c__ws_result ws_add_request_address(PBString user_id, PBString password, PBLong request_id, c__address_details address_dets)
		{
			PBLong ws_status_ll = PBLong.DefaultValue;
			PBLong ll_x_int = PBLong.DefaultValue;
			PBLong address_id_ll = PBLong.DefaultValue;
			PBLong street_id_ll = PBLong.DefaultValue;
			PBLong ll_street_id = PBLong.DefaultValue;
			PBLong ll_result = PBLong.DefaultValue;
			PBString ls_message = PBString.DefaultValue;
			PBString ls_user_profile = PBString.DefaultValue;
			PBString ls_code_desc = PBString.DefaultValue;
			PBString ls_property_no_s = PBString.DefaultValue;
			PBString ls_property_no = PBString.DefaultValue;
			PBString ls_road_type_code_s = PBString.DefaultValue;
			PBString ls_road_type = PBString.DefaultValue;
			PBString ls_house_no_s = PBString.DefaultValue;
			PBString ls_house_no_suffix = PBString.DefaultValue;
			PBString ls_street_name_s = PBString.DefaultValue;
			PBString ls_road_type_s = PBString.DefaultValue;
			PBString ls_district_s = PBString.DefaultValue;
			PBString ls_postcode_s = PBString.DefaultValue;
			PBString ls_house_no = PBString.DefaultValue;
			PBString ls_house_suffix = PBString.DefaultValue;
			PBString ls_street_name = PBString.DefaultValue;
			PBString ls_type_name = PBString.DefaultValue;
			PBString ls_locality = PBString.DefaultValue;
			PBString ls_postcode = PBString.DefaultValue;
			PBString ls_gis_x_s = PBString.DefaultValue;
			PBString ls_gis_y_s = PBString.DefaultValue;
			PBString ls_address_id_s = PBString.DefaultValue;
			PBString ls_audit_type = PBString.DefaultValue;
			PBString ls_audit_entity = PBString.DefaultValue;
			PBString ls_type = PBString.DefaultValue;
			PBString ls_audit_field = PBString.DefaultValue;
			PBString ls_old_value = PBString.DefaultValue;
			PBString ls_new_value = PBString.DefaultValue;
			PBString ls_address_type = PBString.DefaultValue;
			PBBoolean lb_flag1 = PBBoolean.DefaultValue;
			// Starts as a fresh result object and is replaced by the f_create_new_address result
			// whenever an address is created, so that result's message survives unless linking
			// later overwrites it.
			c__ws_result PBTRY_RETVAL = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
			c__login_result lst_login_user = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
			c__st_rs_code_ret lst_rs_code_ret = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
			c__st_rs_addr_help lst_rs_addr_help = (c__st_rs_addr_help)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_addr_help));
			c__st_rs_prop_retn lst_rs_prop_retn = (c__st_rs_prop_retn)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_prop_retn));
			
			/*=====================================================================================================
			//  Function :  ws_add_request_address
			//
			//	Arguments : user_id     username used to login to this webservice
			//              password    password used to login to the webservice
			//              request_id	Integer representing the ws_elrilin_request
			//				address_dets Script Generated object wich is similar to structure st_ws_address to
			//List of address details
			//					long   	address_id  Non zero address handle of an existing address
			//					long    street_id   Street of the address
			//					string  build_name   Unused
			//					string  build_number  Unused
			//					string  house_number
			//					string  house_suffix
			//					string  street_name
			//				    string  street_type
			//				  	string  locality
			//					string  postcode
			//					string  property_no
			//					string  gis_x_coord
			//					string  gis_y_coord
			//
			//					An address exists on the basis of:
			//					House number
			//					House number suffix
			//					Street name, street type and locality
			//					Any change in the above creates a new address record.
			//		Return:          c__ws_result containing ws_status and ws_message		
			//=====================================================================================================*/
			lst_login_user = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
			// The validated flag from the login check chooses the branch. lb_flag1 is reused
			// further down as the "something changed" flag for the audit path.
			lb_flag1 = lst_login_user.validated;
			ws_status_ll = lst_login_user.ws_status;
			if ((lb_flag1 == false))
			{
				// A failed login passes its own status and message straight back, with no database
				// access.
				ls_message = lst_login_user.ws_message;
				PBTRY_RETVAL.ws_status = ws_status_ll;
				PBTRY_RETVAL.ws_message = ls_message;
			}
			else
			{
				// Copies the caller's address fields into locals. The suffix, street name, type
				// and locality are compared with the stored row later, and street_id is passed on
				// when an address is created.
				address_id_ll = address_dets.address_id;
				street_id_ll = address_dets.street_id;
				ls_house_no_s = address_dets.house_number;
				ls_house_no_suffix = address_dets.house_suffix;
				ls_street_name_s = address_dets.street_name;
				ls_road_type_s = address_dets.street_type;
				ls_district_s = address_dets.locality;
				ls_postcode_s = address_dets.postcode;
				ls_property_no_s = address_dets.property_no;
				ls_gis_x_s = address_dets.gis_x_coord;
				ls_gis_y_s = address_dets.gis_y_coord;
				ls_address_type = address_dets.address_type;
				
				IPBValue[] lv_profile_out = new IPBValue[] { ls_user_profile };
				// Looks up the caller's responsible_code by a case-insensitive user_id match. It
				// is used as the user profile in every audit entry written below.
				DBStatement lds_profile = new DBStatement(
					new DBStatement(new string[] { "select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")" }, new IPBValue[] { user_id }),
					new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_profile, new IPBValue[] { user_id }, lv_profile_out, new PBDataType[] { SqlStringType }, c__traveller.GetCurrentApplication().sqlca);
				ls_user_profile = (PBString)lv_profile_out[0];
				
				// if we have a zero address, create the new address
				
				if ((address_id_ll == new PBInt(0)))
				{
					// Fills the address helper from the request, converting the house number text
					// to an integer. The property number is then taken from lst_rs_prop_retn only
					// when its count is exactly 1, and otherwise from the caller's property_no.
					lst_rs_addr_help.s_l_house_no = new PBInt(0);
					lst_rs_addr_help.s_house_no = PBSystemFunctions.Integer(ls_house_no_s);
					lst_rs_addr_help.s_street = ls_street_name_s;
					lst_rs_addr_help.s_type = ls_road_type_s;
					lst_rs_addr_help.s_locality = ls_district_s;
					ll_result = lst_rs_prop_retn.s_count;
					
					if ((ll_result == new PBInt(1)))
					{
						ls_property_no_s = lst_rs_prop_retn.s_ass_id;
					}
					else
					{
						ls_property_no_s = address_dets.property_no;
					}
					// f_create_new_address receives the caller's raw street name, type and
					// locality, not the normalised forms used in the comparison branch.
					PBTRY_RETVAL = (c__ws_result)PBSystemFunctions.PBClone(c__f_create_new_address.f_create_new_address(street_id_ll, ls_house_no_s, ls_house_no_suffix, ls_street_name_s, ls_road_type_s, ls_district_s, ls_postcode_s, ls_property_no_s, ls_road_type_code_s, ls_gis_x_s, ls_gis_y_s));
					// The create function's ws_status is used as the new address id. A value of
					// zero or below makes the linking block further down skip, and this result is
					// returned as it stands.
					address_id_ll = PBTRY_RETVAL.ws_status;
				}
				else
				{
					//check if address is already linked to request
					
					IPBValue[] lv_count_out = new IPBValue[] { ll_x_int };
					// Counts existing sr_req_addrs rows for this address and request pair, so the
					// same address cannot be linked twice to one request.
					DBStatement lds_count = new DBStatement(
						new DBStatement(new string[] { "select count (address_id)    from sr_req_addrs    where address_id = ", "    and request_id = ", " " }, new IPBValue[] { address_id_ll, request_id }),
						new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_count, new IPBValue[] { address_id_ll, request_id }, lv_count_out, new PBDataType[] { SqlLongType }, c__traveller.GetCurrentApplication().sqlca);
					ll_x_int = (PBLong)lv_count_out[0];
					
					if ((ll_x_int > new PBInt(0)))
					{
						// A duplicate link returns -1 at once, without checking the address for
						// changes and without writing anything.
						PBTRY_RETVAL.ws_status = new PBInt(-1);
						PBTRY_RETVAL.ws_message = new PBString("Error - Address is already linked to the request");
						return PBTRY_RETVAL;
					}
					
					// check if any changes were made to the address
					
					IPBValue[] lv_address_out = new IPBValue[] { ls_house_no, ls_house_suffix, ll_street_id, ls_street_name, ls_type_name, ls_locality, ls_postcode, ls_property_no, ls_road_type };
					// Reads the stored address row. Its house number, suffix, street name, type
					// name and locality decide whether the caller's data is still the same
					// address. Its postcode, property number and road type code are the old values
					// for the audit.
					DBStatement lds_address = new DBStatement(
						new DBStatement(new string[] { "select house_number,house_no_suffix,street_id,street_name,type_name,   locality_name,postcode,property_no,road_type_code     from sr_new_address    where address_id = ", " " }, new IPBValue[] { address_id_ll }),
						new DBOutputVarInfo[] {
							new DBOutputVarInfo(false),
							new DBOutputVarInfo(false),
							new DBOutputVarInfo(false),
							new DBOutputVarInfo(false),
							new DBOutputVarInfo(false),
							new DBOutputVarInfo(false),
							new DBOutputVarInfo(false),
							new DBOutputVarInfo(false),
							new DBOutputVarInfo(false)});
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_address, new IPBValue[] { address_id_ll }, lv_address_out,
						new PBDataType[] { SqlStringType, SqlStringType, SqlLongType, SqlStringType, SqlStringType, SqlStringType, SqlStringType, SqlStringType, SqlStringType },
						c__traveller.GetCurrentApplication().sqlca);
					ls_house_no = (PBString)lv_address_out[0];
					ls_house_suffix = (PBString)lv_address_out[1];
					ll_street_id = (PBLong)lv_address_out[2];
					ls_street_name = (PBString)lv_address_out[3];
					ls_type_name = (PBString)lv_address_out[4];
					ls_locality = (PBString)lv_address_out[5];
					ls_postcode = (PBString)lv_address_out[6];
					ls_property_no = (PBString)lv_address_out[7];
					ls_road_type = (PBString)lv_address_out[8];
					
					// Only the street name, type and locality are normalised through these helpers
					// before comparing. The house number and suffix are compared exactly as
					// supplied.
					ls_street_name_s = c__f_rs_get_str_name.f_rs_get_str_name(ls_street_name_s);
					ls_road_type_s = c__f_rs_get_str_type.f_rs_get_str_type(ls_road_type_s);
					ls_district_s = c__f_rs_get_str_locality.f_rs_get_str_locality(ls_district_s);
					
					// Any single difference counts, because the non-short-circuit OR joins the
					// five comparisons. For example, stored "12"/"A" against a supplied "12"/""
					// differs on the suffix, so a new address is created rather than the existing
					// one being changed.
					if ((ls_house_no_s != ls_house_no | ls_house_no_suffix != ls_house_suffix | ls_street_name_s != ls_street_name | ls_road_type_s != ls_type_name | ls_district_s != ls_locality))
					{
						//changes to address - create new address
						PBTRY_RETVAL = (c__ws_result)PBSystemFunctions.PBClone(c__f_create_new_address.f_create_new_address(street_id_ll, ls_house_no_s, ls_house_no_suffix, ls_street_name_s, ls_road_type_s, ls_district_s, ls_postcode_s, ls_property_no_s, ls_road_type_code_s, ls_gis_x_s, ls_gis_y_s));
						address_id_ll = PBTRY_RETVAL.ws_status;
					}
					else
					{
						// audit any changes
						ls_address_id_s = PBSystemFunctions.String(address_id_ll);
						ls_audit_type = "M";
						ls_audit_entity = "ADDRESS";
						ls_type = "DETAIL";
						lb_flag1 = new PBBoolean(false);
						// An empty postcode means "keep the stored one", so the update below
						// writes the stored value back. A non-empty one is compared
						// case-insensitively: "ab1 2cd" against a supplied "AB1 2CD" is not a
						// change and writes no audit entry.
						if ((ls_postcode_s == ""))
						{
							ls_postcode_s = ls_postcode;
						}
						else if ((PBSystemFunctions.Upper(ls_postcode_s) != PBSystemFunctions.Upper(ls_postcode)))
						{
							lb_flag1 = new PBBoolean(true);
							ls_audit_field = "POSTCODE";
							ls_old_value = ls_postcode;
							ls_new_value = ls_postcode_s;
							// The audit entry is written before the update runs, and outside that
							// update's commit or rollback.
							c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_user_profile, ls_audit_entity, ls_type, ls_audit_field, ls_audit_type, ls_address_id_s, ls_old_value, ls_new_value);
						}
						
						// Property number follows the same rule as postcode: empty keeps the
						// stored value, and a case-insensitive difference is audited.
						if ((ls_property_no_s == ""))
						{
							ls_property_no_s = ls_property_no;
						}
						else if ((PBSystemFunctions.Upper(ls_property_no_s) != PBSystemFunctions.Upper(ls_property_no)))
						{
							lb_flag1 = new PBBoolean(true);
							ls_audit_field = "PROPERTY NO";
							ls_old_value = ls_property_no;
							ls_new_value = ls_property_no_s;
							c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_user_profile, ls_audit_entity, ls_type, ls_audit_field, ls_audit_type, ls_address_id_s, ls_old_value, ls_new_value);
						}
						
						// Road type codes are compared the same way. An empty value takes the
						// stored road_type_code, so the update keeps it unchanged.
						if ((ls_road_type_code_s == ""))
						{
							ls_road_type_code_s = ls_road_type;
						}
						else if ((PBSystemFunctions.Upper(ls_road_type_code_s) != PBSystemFunctions.Upper(ls_road_type)))
						{
							lb_flag1 = new PBBoolean(true);
							ls_audit_field = "ROAD TYPE";
							// The audit records descriptions rather than raw codes. Code number 14
							// is looked up with the old code and then the new code as the key.
							lst_rs_code_ret.s_code_no = new PBInt(14);
							lst_rs_code_ret.s_key1 = ls_road_type;
							ls_code_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_rs_code_ret);
							ls_old_value = ls_code_desc;
							lst_rs_code_ret.s_code_no = new PBInt(14);
							lst_rs_code_ret.s_key1 = ls_road_type_code_s;
							ls_code_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_rs_code_ret);
							ls_new_value = ls_code_desc;
							c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_user_profile, ls_audit_entity, ls_type, ls_audit_field, ls_audit_type, ls_address_id_s, ls_old_value, ls_new_value);
						}
						
						// The update runs only if at least one audited field changed. It writes
						// postcode, property number and road type code together, and unchanged
						// fields carry their stored values.
						if ((lb_flag1 == new PBBoolean(true)))
						{
							//disable autocommit
							c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
							
							// Autocommit is turned off just before this update, so the update is
							// only kept by the explicit commit below.
							DBStatement lds_update = new DBStatement(
								new string[] { "update sr_new_address    SET postcode = ", ",   property_no = ", ",   road_type_code = ", "    WHERE (address_id = ", ")" },
								new IPBValue[] { ls_postcode_s, ls_property_no_s, ls_road_type_code_s, address_id_ll });
							PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_update, new IPBValue[] { ls_postcode_s, ls_property_no_s, ls_road_type_code_s, address_id_ll }, c__traveller.GetCurrentApplication().sqlca);
							
							//Error Trapping
							if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
							{
								PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							}
							else
							{
								PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							}
							
						}
					}
				}
				
				//check if we were able to create the address_id above
				
				if ((address_id_ll > new PBInt(0)))
				{
					// A null or empty address type falls back to wb_ltype from sr_parameters. A
					// null parameter value becomes an empty string, so an empty type is inserted
					// rather than a null.
					if ((PBSystemFunctions.IsNull(ls_address_type) | ls_address_type == ""))
					{
						// default the address type from the parameters
						IPBValue[] lv_type_out = new IPBValue[] { ls_code_desc };
						DBStatement lds_type = new DBStatement(
							new DBStatement(new string[] { "select wb_ltype     from sr_parameters " }, null),
							new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
						PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_type, null, lv_type_out, new PBDataType[] { SqlStringType }, c__traveller.GetCurrentApplication().sqlca);
						ls_code_desc = (PBString)lv_type_out[0];
						if ((PBSystemFunctions.IsNull(ls_code_desc)))
						{
							ls_code_desc = "";
						}
						ls_address_type = ls_code_desc;
					}
					//disable autocommit
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
					//add the address
					DBStatement lds_insert = new DBStatement(
						new string[] { "insert into sr_req_addrs (request_id,address_id,address_type)   values (", ",", ",", ")" },
						new IPBValue[] { request_id, address_id_ll, ls_address_type });
					// The insert is committed only when SQLCode is 0. There is no explicit
					// rollback on failure here.
					PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_insert, new IPBValue[] { request_id, address_id_ll, ls_address_type }, c__traveller.GetCurrentApplication().sqlca);
					
					if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
					{
						PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						PBTRY_RETVAL.ws_status = new PBInt(0);
						// For example, linking to request 42 gives the message "Success -  Address
						// is linked to the request 42".
						PBTRY_RETVAL.ws_message = new PBString("Success -  Address is linked to the request ") + PBSystemFunctions.String(request_id);
					}
					else
					{
						PBTRY_RETVAL.ws_status = new PBInt(-1);
						// The database error text is prefixed with "Error - " and returned with
						// status -1.
						PBTRY_RETVAL.ws_message = new PBString("Error - ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
					}
				}
			}
			// Also reached when the address id was not positive. In that case the status and
			// message come from the login check or from the create function.
			return PBTRY_RETVAL;
		}
		#endregion
		#endregion
	}

