/*
 * Answers a web-service request for the records linked to one address through association rows. It
 * checks the caller's login and whether the user's security group may run this lookup. It then
 * reads the address's property number and address counter, and lists the linked animals, names,
 * land, applications, addresses, debtors, properties or themes, depending on type_key. Everything
 * returned travels in one c__assoc_det_list: tag_txt holds the column captions, and assoc_det_det
 * holds one c__assoc_det_details per row whose data_txt01, data_txt02 and so on line up with the
 * captions by position. Login and connection failures come back through ws_status and ws_message
 * on that list, and address_id is echoed on every path. The steps run in a fixed order: login
 * check, transaction start, permission check, address lookup, property-system connection, one
 * listing, then transaction stop.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_traveller : PBNonVisualObject
{
    
#region Functions

	/// <summary>
	/// Web method that always returns the list created at its start, never null. type_txt is bound
	/// as the association type in every listing cursor. type_key picks the listing. type_code picks
	/// the join direction. history_ind "Y" lifts the end-date cut-off for type codes 1 and 2.
	/// key_name matters only in the name listing, and only when type_code is neither 1 nor 2.
	/// </summary>
	[PBFunction("ws_get_assoc_dets", PBModifier.None, PBFunctionType.WebMethod)]
	public virtual c__assoc_det_list ws_get_assoc_dets(PBString user_id, PBString password, PBString type_txt, PBString type_desc, PBLong type_cnt, PBString type_key, PBLong type_code, PBString form_name, PBString key_name, PBLong address_id, PBString history_ind)
	{
		PBLong ll_status = PBLong.DefaultValue;
		PBLong ll_address_ctr = PBLong.DefaultValue;
		PBLong ll_connect_status = PBLong.DefaultValue;
		// ll_row is the one-based index of the last row written. It starts at zero before the
		// listing, and each stored row advances it by one, so the first row lands at index 1.
		// After a one-pass listing it equals the number of rows stored.
		PBLong ll_row = PBLong.DefaultValue;
		// Holds proptransobj.SQLCode after each fetch. The fetch loops run while it is 0 and stop
		// on the first nonzero code, so the end of the rows (100) and an error (negative) both
		// finish a loop.
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBLong ll_animal_ctr = PBLong.DefaultValue;
		PBLong ll_type_code = PBLong.DefaultValue;
		// One counter per fetched row in the name and address listings, kept at the same index as
		// that row's other columns. Its upper bound later gives the number of rows to build. Only
		// one listing runs per call, so it starts empty for whichever of the two fills it.
		PBUnboundedLongArray lla_key_ctr = new PBUnboundedLongArray();
		// Property numbers from the address listing, indexed like lla_key_ctr. The second pass
		// uses each entry to choose how that row's address text is built.
		PBUnboundedLongArray lla_property_no = new PBUnboundedLongArray();
		PBLong ll_property_no = PBLong.DefaultValue;
		PBLong ll_key_ctr = PBLong.DefaultValue;
		PBLong ll_upper = PBLong.DefaultValue;
		PBLong ll_parent_ctr = PBLong.DefaultValue;
		PBLong ll_ram_year = PBLong.DefaultValue;
		PBLong ll_ram_number = PBLong.DefaultValue;
		PBLong ll_terms_in_days = PBLong.DefaultValue;
		PBLong ll_vol = PBLong.DefaultValue;
		PBLong ll_name_key = PBLong.DefaultValue;
		PBLong ll_bank_reference_no = PBLong.DefaultValue;
		PBLong ll_theme_no = PBLong.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		PBString ls_security_group = PBString.DefaultValue;
		PBString ls_responsible_code = PBString.DefaultValue;
		PBString ls_key_value = PBString.DefaultValue;
		PBString ls_key_name = PBString.DefaultValue;
		PBString ls_key_name_upper = PBString.DefaultValue;
		PBString ls_string = PBString.DefaultValue;
		PBString ls_type_txt = PBString.DefaultValue;
		PBString ls_type_key = PBString.DefaultValue;
		PBString ls_debtor_no = PBString.DefaultValue;
		PBString ls_debtor_type = PBString.DefaultValue;
		PBString ls_assessment_no = PBString.DefaultValue;
		PBString ls_charge_balance = PBString.DefaultValue;
		PBString ls_animal_class = PBString.DefaultValue;
		PBString ls_animal_type = PBString.DefaultValue;
		PBString ls_breed_desc = PBString.DefaultValue;
		PBString ls_colour_desc = PBString.DefaultValue;
		PBString ls_animal_name = PBString.DefaultValue;
		PBString ls_gender = PBString.DefaultValue;
		PBString ls_licence_no = PBString.DefaultValue;
		PBString ls_disposal_desc = PBString.DefaultValue;
		// These three arrays hold the address listing's text columns by row index, already turned
		// from null to empty strings. This lets the second pass read them after the cursor is
		// closed.
		PBUnboundedStringArray lsa_address_detail = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_locality_name = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_postcode = new PBUnboundedStringArray();
		PBString ls_folio = PBString.DefaultValue;
		PBString ls_lot = PBString.DefaultValue;
		PBString ls_part_lot = PBString.DefaultValue;
		PBString ls_section_for_lot = PBString.DefaultValue;
		PBString ls_plan_no = PBString.DefaultValue;
		PBString ls_address_detail = PBString.DefaultValue;
		PBString ls_locality_name = PBString.DefaultValue;
		PBString ls_postcode = PBString.DefaultValue;
		PBString ls_ram_primary_group = PBString.DefaultValue;
		PBString ls_ram_primary_category = PBString.DefaultValue;
		PBString ls_ram_id = PBString.DefaultValue;
		PBString ls_decision = PBString.DefaultValue;
		PBString ls_status = PBString.DefaultValue;
		PBString ls_name_type_desc = PBString.DefaultValue;
		PBString ls_name = PBString.DefaultValue;
		PBString ls_given_names = PBString.DefaultValue;
		PBString ls_name_gender = PBString.DefaultValue;
		PBString ls_title_desc = PBString.DefaultValue;
		PBString ls_home_phone = PBString.DefaultValue;
		PBString ls_work_phone = PBString.DefaultValue;
		PBString ls_mobile_phone = PBString.DefaultValue;
		PBString ls_fax_phone = PBString.DefaultValue;
		// The name listing's parallel columns. Entry i of every one of these arrays, and of
		// lla_key_ctr, belongs to the same fetched row, so all of them must be written at the same
		// index.
		PBUnboundedStringArray lsa_name_type_desc = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_name = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_given_names = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_name_gender = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_title_desc = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_home_phone = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_work_phone = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_mobile_phone = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_fax_phone = new PBUnboundedStringArray();
		PBString ls_theme_type = PBString.DefaultValue;
		PBString ls_theme_desc = PBString.DefaultValue;
		PBString ls_synopsis = PBString.DefaultValue;
		PBDate ld_null = PBDate.DefaultValue;
		// Cut-off date bound twice into each type code 1 or 2 cursor. It is null when history_ind
		// is "Y" and today's date otherwise.
		PBDate ld_form_date = PBDate.DefaultValue;
		// Both amounts start at 0 with two decimal places and receive credit_limit and
		// current_balance in the debtor listing. A null fetched value is replaced by 0 before
		// formatting.
		PBDecimal ldc_credit_limit = new PBDecimal(new decimal(0), 2);
		PBDecimal ldc_current_balance = new PBDecimal(new decimal(0), 2);
		PBBoolean lb_valid_user = PBBoolean.DefaultValue;
		// Answer of the permission check. Only true lets the address lookup, the connection and a
		// listing run.
		PBBoolean lb_process_ind = PBBoolean.DefaultValue;
		// Created only on the valid-login path and started and stopped inside it, so it stays null
		// when the login fails.
		PBTransaction ltr_traveller = null;
		// Created before any check, so every exit path, including a failed login, returns a
		// non-null object.
		c__assoc_det_list ls_assoc_det_list = (c__assoc_det_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__assoc_det_list));
		// One detail structure is filled field by field for each row and stored through PBClone,
		// so this single variable serves every row of a listing.
		c__assoc_det_details lstr_assoc_det = (c__assoc_det_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__assoc_det_details));
		// Both result structures are replaced by the cloned results of f_check_login and
		// ws_connect_prop_sys before any of their fields is read.
		c__login_result ll_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__db_connection_result lstr_connection_result = (c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
		// Each listing has a pair of cursors. The _1 cursor serves type codes 1 and 2, and the _2
		// cursor serves any other code. At most one cursor of the pair is opened in a call, and it
		// is closed right after its fetch loop.
		DBCursor lcur_animal_1 = null;
		DBCursor lcur_animal_2 = null;
		DBCursor lcur_name_1 = null;
		DBCursor lcur_name_2 = null;
		DBCursor lcur_land_1 = null;
		DBCursor lcur_land_2 = null;
		DBCursor lcur_ram_1 = null;
		DBCursor lcur_ram_2 = null;
		DBCursor lcur_address_1 = null;
		DBCursor lcur_address_2 = null;
		DBCursor lcur_debtor_1 = null;
		DBCursor lcur_debtor_2 = null;
		DBCursor lcur_property_1 = null;
		DBCursor lcur_property_2 = null;
		DBCursor lcur_theme_1 = null;
		DBCursor lcur_theme_2 = null;
		// Shared bind buffer for every select and fetch. It is rebuilt from the current variables
		// before each call and filled by PBSQL. The variables take the new values only through the
		// casts that follow each call.
		IPBValue[] lva_values;
        
		// --------------------------------------------  
		// Check for user login validity   
		// --------------------------------------------   
		ll_login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lb_valid_user = ll_login_result.validated;
		ll_status = ll_login_result.ws_status;
		ls_message = ll_login_result.ws_message;
		// Set before the login branch, so even a rejected call returns the requested address_id.
		ls_assoc_det_list.address_id = address_id;
		// return if user does not have login permissions for database   
		if (lb_valid_user == new PBBoolean(false))
		{
			ls_assoc_det_list.ws_status = ll_status;
			// ll_status indicates error type on login
			ls_assoc_det_list.ws_message = ls_message;
			// ls_message indicates reason for login validity error
		}
		else
		{
			// The transaction copies DBMS, Database, ServerName and DBParm from the application's
			// sqlca, so it targets the same database with the same parameters.
			ltr_traveller = (PBTransaction)base.CreateInstance(typeof(PBTransaction));
			ltr_traveller.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			ltr_traveller.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			ltr_traveller.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			ltr_traveller.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			// Begins work on ltr_traveller, passing the application's FreeDBLibraries flag. The
			// matching PBSQL.Stop below runs on every valid-login path, whether or not the
			// permission check and connection succeed.
			PBSQL.Start(PBSession.CurrentSession.rtthis, ltr_traveller, (bool)c__traveller.GetCurrentApplication().FreeDBLibraries);
			// The security group and responsible code come from sr_responsible, with upper()
			// applied to both sides of the user_id match. A caller logging in as "user01"
			// therefore matches a stored "USER01".
			lva_values = new IPBValue[]{ls_security_group, ls_responsible_code};
			// This select and the address select below both run on the application's sqlca, not on
			// ltr_traveller or proptransobj.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select security_group,responsible_code     from sr_responsible    where upper (user_id)= upper (",
								")"}, new IPBValue[]{user_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false)}), new IPBValue[]{user_id}, lva_values, new PBDataType[]{PBDataType.PBString, PBDataType.PBString}, c__traveller.GetCurrentApplication().sqlca);
			ls_security_group = (PBString)lva_values[0];
			ls_responsible_code = (PBString)lva_values[1];
			// The security group is checked against three literal codes passed as they stand. When
			// the answer is not true, the method goes straight to stopping the transaction and
			// returns the list with no rows, captions or status set here, only address_id.
			lb_process_ind = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("ADDRESS"), new PBString("ADDRSUM4"), new PBString("ASSOC"), ls_security_group);
			if (lb_process_ind == new PBBoolean(true))
			{
				// sr_new_address gives, for the requested address_id, the property number (read as
				// a string into ls_key_value) and the address counter. ls_key_value is the key
				// bound into the listing cursors, and ll_address_ctr feeds the name listing's key
				// choice.
				lva_values = new IPBValue[]{ls_key_value, ll_address_ctr};
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select property_no,address_ctr     from sr_new_address    where address_id = ",
									" "}, new IPBValue[]{address_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false)}), new IPBValue[]{address_id}, lva_values, new PBDataType[]{PBDataType.PBString, PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
				ls_key_value = (PBString)lva_values[0];
				ll_address_ctr = (PBLong)lva_values[1];
				// The property-system connection is made only after the address lookup. Its result
				// is cloned, a status of 0 lets the listing run, and any other status is handed
				// back in the list with its message.
				lstr_connection_result = (c__db_connection_result)PBSystemFunctions.PBClone(ws_connect_prop_sys());
				ll_connect_status = lstr_connection_result.ws_status;
				if (ll_connect_status == new PBInt(0))
				{
					// Listings run only when istr_property_sys is exactly "P". For any other value
					// the list comes back with no rows and no status set by this method, even
					// though the connection reported 0.
					if (istr_property_sys == new PBString("P"))
					{
						// Only an exact "Y" selects history mode, where a null form date makes the
						// "or date is null" clause true and ended associations are listed too. Any
						// other value, including "y", uses today: an association that ended
						// yesterday is dropped and one ending tomorrow is kept.
						if (history_ind == new PBString("Y"))
						{
							ld_form_date.SetNull();
						}
						else
						{
							ld_form_date = PBSystemFunctions.Today();
						}
						// The inputs are copied into locals. ls_key_name may be replaced by the
						// name listing's key-name lookup, while the other copies stay as passed.
						ls_type_txt = type_txt;
						ls_type_key = type_key;
						ll_type_code = type_code;
						ls_key_name = key_name;
						// ll_row starts at zero here. At most one listing block below runs,
						// because each compares type_key with a different value, so the counter
						// and the row arrays serve a single listing. A type_key matching none of
						// them returns no captions and no rows.
						ll_row = new PBInt(0);
						// Animal listing, chosen by exactly "a" or "A". Nine captions go to
						// tag_txt positions 1 to 9, and each row fills data_txt01 to data_txt09 in
						// the same order.
						if (ls_type_key == new PBString("a") | ls_type_key == new PBString("A"))
						{
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(1)] = new PBString("Control");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(2)] = new PBString("Animal Class");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(3)] = new PBString("Animal Type");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(4)] = new PBString("Animal Breed");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(5)] = new PBString("Animal Colour");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(6)] = new PBString("Animal Name");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(7)] = new PBString("Gender");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(8)] = new PBString("Licence No");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(9)] = new PBString("Status");
							// Type codes 1 and 2 both take the first cursor, which joins the
							// animal to key2, binds the address key to key1 and applies the
							// form-date filter. Any other code takes the second cursor, which
							// reverses the join and tests date_ended against getdate(), so
							// history_ind does not change its result.
							if (ll_type_code == new PBInt(1) | ll_type_code == new PBInt(2))
							{
								// Besides the association and date filters, only animals whose
								// disposal_desc is 'Active' or 'Moved' are listed. The four binds
								// fill the gaps in the text in order: key, form date, form date,
								// association type.
								lcur_animal_1 = new DBCursor("__DBVARPrefix_c1", new string[]{"   Select aniMaster.animal_ctr,aniMaster.animal_class,aniMaster.animal_type,aniMaster.breed_desc,   aniMaster.colour_desc,aniMaster.animal_name,aniMaster.gender,aniMaster.licence_no,aniMaster.disposal_desc    From aniMaster,nucAssociation    Where aniMaster.animal_ctr = nucAssociation.key2    and nucAssociation.key1 = ",
												"    and (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
												" or ",
												" is null)   and nucAssociation.association_type = ",
												"    and aniMaster.disposal_desc in ('Active','Moved')   "}, new IPBValue[]{ls_key_value, ld_form_date, ld_form_date, ls_type_txt}, proptransobj);
								// ll_sqlcode is forced to 0 after the open, so the loop always
								// makes at least one fetch.
								PBSQL.Open(PBSession.CurrentSession.rtthis, lcur_animal_1);
								ll_sqlcode = new PBInt(0);
								while (ll_sqlcode == new PBInt(0))
								{
									lva_values = new IPBValue[]{ll_animal_ctr, ls_animal_class, ls_animal_type, ls_breed_desc, ls_colour_desc, ls_animal_name, ls_gender, ls_licence_no, ls_disposal_desc};
									// Each fetch moves to the next row and writes its nine columns
									// into lva_values in select order. The type array expects a
									// Long for animal_ctr and strings for the other eight.
									PBSQL.Fetch(PBSession.CurrentSession.rtthis, lcur_animal_1, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString}, lva_values);
									ll_animal_ctr = (PBLong)lva_values[0];
									ls_animal_class = (PBString)lva_values[1];
									ls_animal_type = (PBString)lva_values[2];
									ls_breed_desc = (PBString)lva_values[3];
									ls_colour_desc = (PBString)lva_values[4];
									ls_animal_name = (PBString)lva_values[5];
									ls_gender = (PBString)lva_values[6];
									ls_licence_no = (PBString)lva_values[7];
									ls_disposal_desc = (PBString)lva_values[8];
									// SQLCode is read from proptransobj right after the fetch. A
									// nonzero code skips the row handling and ends the loop, so
									// the last, unsuccessful fetch never adds a row.
									ll_sqlcode = proptransobj.SQLCode;
									if (ll_sqlcode == new PBInt(0))
									{
										// Null text columns become empty strings, so every
										// data_txt field and code lookup gets a non-null value.
										// animal_ctr is not checked.
										if (PBSystemFunctions.IsNull(ls_animal_class))
										{
											ls_animal_class = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_animal_type))
										{
											ls_animal_type = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_breed_desc))
										{
											ls_breed_desc = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_colour_desc))
										{
											ls_colour_desc = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_animal_name))
										{
											ls_animal_name = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_gender))
										{
											ls_gender = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_licence_no))
										{
											ls_licence_no = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_disposal_desc))
										{
											ls_disposal_desc = new PBString("");
										}
										// Class, breed and colour go through of_get_code_desc with
										// their code-table names while the cursor is still open.
										// Type, name, gender, licence and disposal status are
										// stored as fetched.
										lstr_assoc_det.data_txt01 = PBSystemFunctions.String((PBAny)ll_animal_ctr);
										ls_string = of_get_code_desc(new PBString("#anicls"), ls_animal_class);
										lstr_assoc_det.data_txt02 = ls_string;
										lstr_assoc_det.data_txt03 = ls_animal_type;
										ls_string = of_get_code_desc(new PBString("#anibrd"), ls_breed_desc);
										lstr_assoc_det.data_txt04 = ls_string;
										ls_string = of_get_code_desc(new PBString("#aniclr"), ls_colour_desc);
										lstr_assoc_det.data_txt05 = ls_string;
										lstr_assoc_det.data_txt06 = ls_animal_name;
										lstr_assoc_det.data_txt07 = ls_gender;
										lstr_assoc_det.data_txt08 = ls_licence_no;
										lstr_assoc_det.data_txt09 = ls_disposal_desc;
										// The counter advances only after a successful fetch. With
										// three matching animals, the rows land at indexes 1, 2
										// and 3, and the fourth fetch, returning a nonzero code,
										// adds nothing.
										ll_row = ll_row + new PBInt(1);
										// The reused detail structure is stored through PBClone at
										// index ll_row before it is filled again for the next row.
										ls_assoc_det_list.assoc_det_det[ls_assoc_det_list.assoc_det_det.Extend((int)ll_row)] = (c__assoc_det_details)PBSystemFunctions.PBClone(lstr_assoc_det);
									}
								}
								// The cursor is closed as soon as its loop ends, before anything
								// else in the method runs.
								PBSQL.Close(PBSession.CurrentSession.rtthis, lcur_animal_1);
							}
							else
							{
								// The reverse cursor joins aniMaster.animal_ctr to key1 and binds
								// the address key to key2. Its two binds run in order: key,
								// association type. The same Active/Moved filter applies.
								lcur_animal_2 = new DBCursor("__DBVARPrefix_c2", new string[]{"   Select aniMaster.animal_ctr,aniMaster.animal_class,aniMaster.animal_type,aniMaster.breed_desc,   aniMaster.colour_desc,aniMaster.animal_name,aniMaster.gender,aniMaster.licence_no,aniMaster.disposal_desc    From aniMaster,nucAssociation    Where aniMaster.animal_ctr = nucAssociation.key1    and nucAssociation.key2 = ",
												"    and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.association_type = ",
												"    and aniMaster.disposal_desc in ('Active','Moved')   "}, new IPBValue[]{ls_key_value, ls_type_txt}, proptransobj);
								// The loop below runs the same way as the first animal loop:
								// forced first fetch, stop on the first nonzero SQLCode.
								PBSQL.Open(PBSession.CurrentSession.rtthis, lcur_animal_2);
								ll_sqlcode = new PBInt(0);
								while (ll_sqlcode == new PBInt(0))
								{
									lva_values = new IPBValue[]{ll_animal_ctr, ls_animal_class, ls_animal_type, ls_breed_desc, ls_colour_desc, ls_animal_name, ls_gender, ls_licence_no, ls_disposal_desc};
									PBSQL.Fetch(PBSession.CurrentSession.rtthis, lcur_animal_2, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString}, lva_values);
									ll_animal_ctr = (PBLong)lva_values[0];
									ls_animal_class = (PBString)lva_values[1];
									ls_animal_type = (PBString)lva_values[2];
									ls_breed_desc = (PBString)lva_values[3];
									ls_colour_desc = (PBString)lva_values[4];
									ls_animal_name = (PBString)lva_values[5];
									ls_gender = (PBString)lva_values[6];
									ls_licence_no = (PBString)lva_values[7];
									ls_disposal_desc = (PBString)lva_values[8];
									// The nonzero code that ends this loop comes from
									// proptransobj, the same transaction the cursor was declared
									// on.
									ll_sqlcode = proptransobj.SQLCode;
									if (ll_sqlcode == new PBInt(0))
									{
										// The same null-to-empty rules as the first animal cursor,
										// so both directions give rows of the same shape.
										if (PBSystemFunctions.IsNull(ls_animal_class))
										{
											ls_animal_class = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_animal_type))
										{
											ls_animal_type = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_breed_desc))
										{
											ls_breed_desc = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_colour_desc))
										{
											ls_colour_desc = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_animal_name))
										{
											ls_animal_name = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_gender))
										{
											ls_gender = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_licence_no))
										{
											ls_licence_no = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_disposal_desc))
										{
											ls_disposal_desc = new PBString("");
										}
										// Row building matches the first animal cursor field for
										// field, so both directions return the same layout under
										// the same nine captions.
										lstr_assoc_det.data_txt01 = PBSystemFunctions.String((PBAny)ll_animal_ctr);
										ls_string = of_get_code_desc(new PBString("#anicls"), ls_animal_class);
										lstr_assoc_det.data_txt02 = ls_string;
										lstr_assoc_det.data_txt03 = ls_animal_type;
										ls_string = of_get_code_desc(new PBString("#anibrd"), ls_breed_desc);
										lstr_assoc_det.data_txt04 = ls_string;
										ls_string = of_get_code_desc(new PBString("#aniclr"), ls_colour_desc);
										lstr_assoc_det.data_txt05 = ls_string;
										lstr_assoc_det.data_txt06 = ls_animal_name;
										lstr_assoc_det.data_txt07 = ls_gender;
										lstr_assoc_det.data_txt08 = ls_licence_no;
										lstr_assoc_det.data_txt09 = ls_disposal_desc;
										ll_row = ll_row + new PBInt(1);
										// Rows are added in fetch order. Nothing here sorts them,
										// so their order is whatever the query returns.
										ls_assoc_det_list.assoc_det_det[ls_assoc_det_list.assoc_det_det.Extend((int)ll_row)] = (c__assoc_det_details)PBSystemFunctions.PBClone(lstr_assoc_det);
									}
								}
								// Closed after the loop. Whichever animal cursor ran, ll_row ends
								// equal to the number of rows stored.
								PBSQL.Close(PBSession.CurrentSession.rtthis, lcur_animal_2);
							}
						}
						// Name listing, chosen by exactly "n" or "N". Ten captions are set, and
						// rows are built in a second pass after the cursor is closed.
						if (ls_type_key == new PBString("n") | ls_type_key == new PBString("N"))
						{
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(1)] = new PBString("Name Ctr");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(2)] = new PBString("Name Type");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(3)] = new PBString("Name");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(4)] = new PBString("Given Names");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(5)] = new PBString("Gender");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(6)] = new PBString("Title");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(7)] = new PBString("Home Phone");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(8)] = new PBString("Work Phone");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(9)] = new PBString("Mobile Phone");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(10)] = new PBString("Fax Phone");
							// For type code 1 the association control's identity1_keyname becomes
							// the key name, and for code 2 identity2_keyname. Any other code keeps
							// the key_name argument. Both selects run on proptransobj and match
							// association_type to type_txt.
							if (ll_type_code == new PBInt(1))
							{
								lva_values = new IPBValue[]{ls_key_name};
								PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select identity1_keyname     from nucassociationcontrol    where association_type = ",
													" "}, new IPBValue[]{ls_type_txt}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{ls_type_txt}, lva_values, new PBDataType[]{PBDataType.PBString}, proptransobj);
								ls_key_name = (PBString)lva_values[0];
							}
							else if (ll_type_code == new PBInt(2))
							{
								lva_values = new IPBValue[]{ls_key_name};
								PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select identity2_keyname     from nucassociationcontrol    where association_type = ",
													" "}, new IPBValue[]{ls_type_txt}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{ls_type_txt}, lva_values, new PBDataType[]{PBDataType.PBString}, proptransobj);
								ls_key_name = (PBString)lva_values[0];
							}
							// The key-name test is case-insensitive, so "property_no" and
							// "PROPERTY_NO" both select the property number, turned from the
							// ls_key_value string into a long ("1042" gives 1042). Every other key
							// name, ADDRESS_CTR included, uses the address counter from
							// sr_new_address.
							ls_key_name_upper = PBSystemFunctions.Upper(ls_key_name);
							if (ls_key_name_upper == new PBString("PROPERTY_NO"))
							{
								ll_name_key = PBSystemFunctions.Long((PBAny)ls_key_value);
							}
							else if (ls_key_name_upper == new PBString("ADDRESS_CTR"))
							{
								ll_name_key = ll_address_ctr;
							}
							else
							{
								ll_name_key = ll_address_ctr;
							}
							// The name cursors bind ll_name_key, not ls_key_value, so the key
							// chosen above decides which association rows match. Direction and
							// date rules follow the same type-code split as the other listings.
							if (ll_type_code == new PBInt(1) | ll_type_code == new PBInt(2))
							{
								// Joins nucName.name_ctr to key2 with the name key in key1. The
								// four binds run in order: name key, form date, form date,
								// association type.
								lcur_name_1 = new DBCursor("__DBVARPrefix_c11", new string[]{"   Select nucName.name_ctr,nucName.name_type_desc,nucName.name,nucName.given_names,nucName.gender,   nucName.title_desc,nucName.home_phone,nucName.work_phone,nucName.mobile_phone,nucName.fax_phone    From nucName,nucAssociation    Where nucName.name_ctr = nucAssociation.key2    and nucAssociation.key1 = ",
												"    and (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
												" or ",
												" is null)   and nucAssociation.association_type = ",
												"    "}, new IPBValue[]{ll_name_key, ld_form_date, ld_form_date, ls_type_txt}, proptransobj);
								PBSQL.Open(PBSession.CurrentSession.rtthis, lcur_name_1);
								ll_sqlcode = new PBInt(0);
								while (ll_sqlcode == new PBInt(0))
								{
									lva_values = new IPBValue[]{ll_key_ctr, ls_name_type_desc, ls_name, ls_given_names, ls_name_gender, ls_title_desc, ls_home_phone, ls_work_phone, ls_mobile_phone, ls_fax_phone};
									// Ten columns come back per row: name_ctr as a Long and nine
									// strings.
									PBSQL.Fetch(PBSession.CurrentSession.rtthis, lcur_name_1, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString}, lva_values);
									ll_key_ctr = (PBLong)lva_values[0];
									ls_name_type_desc = (PBString)lva_values[1];
									ls_name = (PBString)lva_values[2];
									ls_given_names = (PBString)lva_values[3];
									ls_name_gender = (PBString)lva_values[4];
									ls_title_desc = (PBString)lva_values[5];
									ls_home_phone = (PBString)lva_values[6];
									ls_work_phone = (PBString)lva_values[7];
									ls_mobile_phone = (PBString)lva_values[8];
									ls_fax_phone = (PBString)lva_values[9];
									// As in the other loops, a nonzero code from proptransobj ends
									// the loop without storing the row.
									ll_sqlcode = proptransobj.SQLCode;
									if (ll_sqlcode == new PBInt(0))
									{
										// Here the counter advances before the null checks, and
										// every column is saved at that index in its own array.
										// For the second fetched name, index 2 of lla_key_ctr and
										// of each lsa_ array all refer to it.
										ll_row = ll_row + new PBInt(1);
										lla_key_ctr[lla_key_ctr.Extend((int)ll_row)] = ll_key_ctr;
										// Nulls become empty strings before being stored, so the
										// second pass needs no null checks of its own.
										if (PBSystemFunctions.IsNull(ls_name_type_desc))
										{
											ls_name_type_desc = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_name))
										{
											ls_name = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_given_names))
										{
											ls_given_names = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_name_gender))
										{
											ls_name_gender = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_title_desc))
										{
											ls_title_desc = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_home_phone))
										{
											ls_home_phone = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_work_phone))
										{
											ls_work_phone = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_mobile_phone))
										{
											ls_mobile_phone = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_fax_phone))
										{
											ls_fax_phone = new PBString("");
										}
										// All nine text arrays are written at the same ll_row as
										// lla_key_ctr. Skipping one would misalign every later row
										// in the second pass.
										lsa_name_type_desc[lsa_name_type_desc.Extend((int)ll_row)] = ls_name_type_desc;
										lsa_name[lsa_name.Extend((int)ll_row)] = ls_name;
										lsa_given_names[lsa_given_names.Extend((int)ll_row)] = ls_given_names;
										lsa_name_gender[lsa_name_gender.Extend((int)ll_row)] = ls_name_gender;
										lsa_title_desc[lsa_title_desc.Extend((int)ll_row)] = ls_title_desc;
										lsa_home_phone[lsa_home_phone.Extend((int)ll_row)] = ls_home_phone;
										lsa_work_phone[lsa_work_phone.Extend((int)ll_row)] = ls_work_phone;
										lsa_mobile_phone[lsa_mobile_phone.Extend((int)ll_row)] = ls_mobile_phone;
										lsa_fax_phone[lsa_fax_phone.Extend((int)ll_row)] = ls_fax_phone;
									}
								}
								// After this close, the name rows exist only in the arrays;
								// assoc_det_det is still empty.
								PBSQL.Close(PBSession.CurrentSession.rtthis, lcur_name_1);
							}
							else
							{
								// The reverse name cursor joins name_ctr to key1 with the name key
								// in key2, tests date_ended against getdate(), and binds in order:
								// name key, association type.
								lcur_name_2 = new DBCursor("__DBVARPrefix_c12", new string[]{"   Select nucName.name_ctr,nucName.name_type_desc,nucName.name,nucName.given_names,nucName.gender,   nucName.title_desc,nucName.home_phone,nucName.work_phone,nucName.mobile_phone,nucName.fax_phone    From nucName,nucAssociation    Where nucName.name_ctr = nucAssociation.key1    and nucAssociation.key2 = ",
												"    and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.association_type = ",
												"    "}, new IPBValue[]{ll_name_key, ls_type_txt}, proptransobj);
								PBSQL.Open(PBSession.CurrentSession.rtthis, lcur_name_2);
								ll_sqlcode = new PBInt(0);
								while (ll_sqlcode == new PBInt(0))
								{
									lva_values = new IPBValue[]{ll_key_ctr, ls_name_type_desc, ls_name, ls_given_names, ls_name_gender, ls_title_desc, ls_home_phone, ls_work_phone, ls_mobile_phone, ls_fax_phone};
									PBSQL.Fetch(PBSession.CurrentSession.rtthis, lcur_name_2, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString}, lva_values);
									ll_key_ctr = (PBLong)lva_values[0];
									ls_name_type_desc = (PBString)lva_values[1];
									ls_name = (PBString)lva_values[2];
									ls_given_names = (PBString)lva_values[3];
									ls_name_gender = (PBString)lva_values[4];
									ls_title_desc = (PBString)lva_values[5];
									ls_home_phone = (PBString)lva_values[6];
									ls_work_phone = (PBString)lva_values[7];
									ls_mobile_phone = (PBString)lva_values[8];
									ls_fax_phone = (PBString)lva_values[9];
									ll_sqlcode = proptransobj.SQLCode;
									if (ll_sqlcode == new PBInt(0))
									{
										ll_row = ll_row + new PBInt(1);
										// The storing scheme is the same as for the first name
										// cursor. Whichever cursor ran, the arrays hold one entry
										// per row at indexes 1 to ll_row.
										lla_key_ctr[lla_key_ctr.Extend((int)ll_row)] = ll_key_ctr;
										if (PBSystemFunctions.IsNull(ls_name_type_desc))
										{
											ls_name_type_desc = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_name))
										{
											ls_name = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_given_names))
										{
											ls_given_names = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_name_gender))
										{
											ls_name_gender = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_title_desc))
										{
											ls_title_desc = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_home_phone))
										{
											ls_home_phone = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_work_phone))
										{
											ls_work_phone = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_mobile_phone))
										{
											ls_mobile_phone = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_fax_phone))
										{
											ls_fax_phone = new PBString("");
										}
										lsa_name_type_desc[lsa_name_type_desc.Extend((int)ll_row)] = ls_name_type_desc;
										lsa_name[lsa_name.Extend((int)ll_row)] = ls_name;
										lsa_given_names[lsa_given_names.Extend((int)ll_row)] = ls_given_names;
										lsa_name_gender[lsa_name_gender.Extend((int)ll_row)] = ls_name_gender;
										lsa_title_desc[lsa_title_desc.Extend((int)ll_row)] = ls_title_desc;
										lsa_home_phone[lsa_home_phone.Extend((int)ll_row)] = ls_home_phone;
										lsa_work_phone[lsa_work_phone.Extend((int)ll_row)] = ls_work_phone;
										lsa_mobile_phone[lsa_mobile_phone.Extend((int)ll_row)] = ls_mobile_phone;
										lsa_fax_phone[lsa_fax_phone.Extend((int)ll_row)] = ls_fax_phone;
									}
								}
								// Closed before the second pass, so the code lookups below run
								// with no name cursor open.
								PBSQL.Close(PBSession.CurrentSession.rtthis, lcur_name_2);
							}
							// The second pass counts to lla_key_ctr's upper bound, which equals
							// the number of stored names. With no names the bound is 0, no row is
							// built, and only the captions are returned.
							ll_upper = PBSystemFunctions.UpperBound((PBArray)lla_key_ctr);
							// ll_row is reset and reused as the loop index, so each detail is
							// written at the same index its columns were collected under.
							ll_row = new PBInt(0);
							while (ll_row < ll_upper)
							{
								ll_row = ll_row + new PBInt(1);
								ll_key_ctr = (PBLong)lla_key_ctr[ll_row];
								lstr_assoc_det.data_txt01 = PBSystemFunctions.String((PBAny)ll_key_ctr);
								ls_name_type_desc = (PBString)lsa_name_type_desc[ll_row];
								// The name type is the only name column mapped through
								// of_get_code_desc, using the "#pe" table. The other columns are
								// copied as stored.
								ls_name_type_desc = of_get_code_desc(new PBString("#pe"), ls_name_type_desc);
								lstr_assoc_det.data_txt02 = ls_name_type_desc;
								ls_name = (PBString)lsa_name[ll_row];
								lstr_assoc_det.data_txt03 = ls_name;
								ls_given_names = (PBString)lsa_given_names[ll_row];
								lstr_assoc_det.data_txt04 = ls_given_names;
								ls_name_gender = (PBString)lsa_name_gender[ll_row];
								lstr_assoc_det.data_txt05 = ls_name_gender;
								ls_title_desc = (PBString)lsa_title_desc[ll_row];
								lstr_assoc_det.data_txt06 = ls_title_desc;
								ls_home_phone = (PBString)lsa_home_phone[ll_row];
								lstr_assoc_det.data_txt07 = ls_home_phone;
								ls_work_phone = (PBString)lsa_work_phone[ll_row];
								lstr_assoc_det.data_txt08 = ls_work_phone;
								ls_mobile_phone = (PBString)lsa_mobile_phone[ll_row];
								lstr_assoc_det.data_txt09 = ls_mobile_phone;
								ls_fax_phone = (PBString)lsa_fax_phone[ll_row];
								lstr_assoc_det.data_txt10 = ls_fax_phone;
								// Each built row goes into assoc_det_det at index ll_row, with
								// data_txt01 to data_txt10 following the ten captions in order.
								ls_assoc_det_list.assoc_det_det[ls_assoc_det_list.assoc_det_det.Extend((int)ll_row)] = (c__assoc_det_details)PBSystemFunctions.PBClone(lstr_assoc_det);
							}
						}
						// Land listing, chosen by exactly "l" or "L", with eight captions and a
						// single pass.
						if (ls_type_key == new PBString("l") | ls_type_key == new PBString("L"))
						{
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(1)] = new PBString("Land No");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(2)] = new PBString("Vol");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(3)] = new PBString("Folio");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(4)] = new PBString("Lot");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(5)] = new PBString("Part Lot");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(6)] = new PBString("Section For Lot");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(7)] = new PBString("Plan No");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(8)] = new PBString("Status");
							if (ll_type_code == new PBInt(1) | ll_type_code == new PBInt(2))
							{
								// Joins nucLand.land_no to key2 with the address key in key1. The
								// four binds run in order: key, form date, form date, association
								// type.
								lcur_land_1 = new DBCursor("__DBVARPrefix_c9", new string[]{"   Select nucLand.land_no,nucLand.vol,nucLand.folio,nucLand.lot,nucLand.part_lot,nucLand.section_for_lot,nucLand.plan_no,nucLand.status    From nucLand,nucAssociation    Where nucLand.land_no = nucAssociation.key2    and nucAssociation.key1 = ",
												"    and (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
												" or ",
												" is null)   and nucAssociation.association_type = ",
												"    "}, new IPBValue[]{ls_key_value, ld_form_date, ld_form_date, ls_type_txt}, proptransobj);
								PBSQL.Open(PBSession.CurrentSession.rtthis, lcur_land_1);
								ll_sqlcode = new PBInt(0);
								while (ll_sqlcode == new PBInt(0))
								{
									// vol is fetched as a Long like land_no. Both numbers become
									// text with String when the row is built, and only the six
									// text columns are null-checked.
									lva_values = new IPBValue[]{ll_key_ctr, ll_vol, ls_folio, ls_lot, ls_part_lot, ls_section_for_lot, ls_plan_no, ls_status};
									PBSQL.Fetch(PBSession.CurrentSession.rtthis, lcur_land_1, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.Long, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString}, lva_values);
									ll_key_ctr = (PBLong)lva_values[0];
									ll_vol = (PBLong)lva_values[1];
									ls_folio = (PBString)lva_values[2];
									ls_lot = (PBString)lva_values[3];
									ls_part_lot = (PBString)lva_values[4];
									ls_section_for_lot = (PBString)lva_values[5];
									ls_plan_no = (PBString)lva_values[6];
									ls_status = (PBString)lva_values[7];
									// The fetch result is read from proptransobj; only a zero code
									// lets this row through.
									ll_sqlcode = proptransobj.SQLCode;
									if (ll_sqlcode == new PBInt(0))
									{
										if (PBSystemFunctions.IsNull(ls_folio))
										{
											ls_folio = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_lot))
										{
											ls_lot = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_part_lot))
										{
											ls_part_lot = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_section_for_lot))
										{
											ls_section_for_lot = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_plan_no))
										{
											ls_plan_no = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_status))
										{
											ls_status = new PBString("");
										}
										// data_txt01 and data_txt02 are land_no and vol as text,
										// so 57 and 12 give "57" and "12". The rest are copied
										// after the null checks.
										lstr_assoc_det.data_txt01 = PBSystemFunctions.String((PBAny)ll_key_ctr);
										lstr_assoc_det.data_txt02 = PBSystemFunctions.String((PBAny)ll_vol);
										lstr_assoc_det.data_txt03 = ls_folio;
										lstr_assoc_det.data_txt04 = ls_lot;
										lstr_assoc_det.data_txt05 = ls_part_lot;
										lstr_assoc_det.data_txt06 = ls_section_for_lot;
										lstr_assoc_det.data_txt07 = ls_plan_no;
										lstr_assoc_det.data_txt08 = ls_status;
										// The counter advances just before storing, as in the
										// animal listing, so row n sits at index n.
										ll_row = ll_row + new PBInt(1);
										ls_assoc_det_list.assoc_det_det[ls_assoc_det_list.assoc_det_det.Extend((int)ll_row)] = (c__assoc_det_details)PBSystemFunctions.PBClone(lstr_assoc_det);
									}
								}
								PBSQL.Close(PBSession.CurrentSession.rtthis, lcur_land_1);
							}
							else
							{
								// The reverse land cursor joins land_no to key1 with the key in
								// key2, tests date_ended against getdate(), and binds in order:
								// key, association type.
								lcur_land_2 = new DBCursor("__DBVARPrefix_c10", new string[]{"   Select nucLand.land_no,nucLand.vol,nucLand.folio,nucLand.lot,nucLand.part_lot,nucLand.section_for_lot,nucLand.plan_no,nucLand.status    From nucLand,nucAssociation    Where nucLand.land_no = nucAssociation.key1    and nucAssociation.key2 = ",
												"    and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.association_type = ",
												"    "}, new IPBValue[]{ls_key_value, ls_type_txt}, proptransobj);
								PBSQL.Open(PBSession.CurrentSession.rtthis, lcur_land_2);
								ll_sqlcode = new PBInt(0);
								while (ll_sqlcode == new PBInt(0))
								{
									lva_values = new IPBValue[]{ll_key_ctr, ll_vol, ls_folio, ls_lot, ls_part_lot, ls_section_for_lot, ls_plan_no, ls_status};
									PBSQL.Fetch(PBSession.CurrentSession.rtthis, lcur_land_2, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.Long, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString}, lva_values);
									ll_key_ctr = (PBLong)lva_values[0];
									ll_vol = (PBLong)lva_values[1];
									ls_folio = (PBString)lva_values[2];
									ls_lot = (PBString)lva_values[3];
									ls_part_lot = (PBString)lva_values[4];
									ls_section_for_lot = (PBString)lva_values[5];
									ls_plan_no = (PBString)lva_values[6];
									ls_status = (PBString)lva_values[7];
									ll_sqlcode = proptransobj.SQLCode;
									if (ll_sqlcode == new PBInt(0))
									{
										// The same null handling as the first land cursor, so the
										// layout under the eight captions does not depend on
										// direction.
										if (PBSystemFunctions.IsNull(ls_folio))
										{
											ls_folio = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_lot))
										{
											ls_lot = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_part_lot))
										{
											ls_part_lot = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_section_for_lot))
										{
											ls_section_for_lot = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_plan_no))
										{
											ls_plan_no = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_status))
										{
											ls_status = new PBString("");
										}
										lstr_assoc_det.data_txt01 = PBSystemFunctions.String((PBAny)ll_key_ctr);
										lstr_assoc_det.data_txt02 = PBSystemFunctions.String((PBAny)ll_vol);
										lstr_assoc_det.data_txt03 = ls_folio;
										lstr_assoc_det.data_txt04 = ls_lot;
										lstr_assoc_det.data_txt05 = ls_part_lot;
										lstr_assoc_det.data_txt06 = ls_section_for_lot;
										lstr_assoc_det.data_txt07 = ls_plan_no;
										lstr_assoc_det.data_txt08 = ls_status;
										ll_row = ll_row + new PBInt(1);
										// Rows are stored through PBClone at index ll_row in fetch
										// order.
										ls_assoc_det_list.assoc_det_det[ls_assoc_det_list.assoc_det_det.Extend((int)ll_row)] = (c__assoc_det_details)PBSystemFunctions.PBClone(lstr_assoc_det);
									}
								}
								// Closed once the fetch loop ends; the land listing has no second
								// pass.
								PBSQL.Close(PBSession.CurrentSession.rtthis, lcur_land_2);
							}
						}
						// Chosen through Upper, so "ramap" or "RamAp" also select it. The
						// single-letter keys are instead compared against both cases explicitly.
						if (PBSystemFunctions.Upper(ls_type_key) == new PBString("RAMAP"))
						{
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(1)] = new PBString("Process Ctr");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(2)] = new PBString("Parent Ctr");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(3)] = new PBString("Primary Group");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(4)] = new PBString("Primary Category");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(5)] = new PBString("Ram Id");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(6)] = new PBString("Year");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(7)] = new PBString("Ram No.");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(8)] = new PBString("Decision");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(9)] = new PBString("Status");
							if (ll_type_code == new PBInt(1) | ll_type_code == new PBInt(2))
							{
								// This cursor binds the history form date for both date
								// parameters, so end dates filter the result as in the other
								// listings.
								lcur_ram_1 = new DBCursor("__DBVARPrefix_c5", new string[]{"   Select ramApplicationProcess.ram_process_ctr,ramApplicationProcess.ram_parent_ctr,ramApplicationProcess.ram_primary_group,   ramApplicationProcess.ram_primary_category,ramApplicationProcess.ram_id,ramApplicationProcess.ram_year,   ramApplicationProcess.ram_number,ramApplicationProcess.decision,ramApplicationProcess.status    From ramApplicationProcess,nucAssociation    Where ramApplicationProcess.ram_process_ctr = nucAssociation.key2    and (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
												" or ",
												" is null)   and nucAssociation.key1 = ",
												"    and nucAssociation.association_type = ",
												"    "}, new IPBValue[]{ld_form_date, ld_form_date, ls_key_value, ls_type_txt}, proptransobj);
								// The gaps in this cursor's text take the binds in the order form
								// date, form date, key, association type, which differs from the
								// animal and land cursors. The join puts ram_process_ctr on key2.
								PBSQL.Open(PBSession.CurrentSession.rtthis, lcur_ram_1);
								ll_sqlcode = new PBInt(0);
								while (ll_sqlcode == new PBInt(0))
								{
									// Year and number are fetched as Longs along with the two
									// counters. All four numbers become text when the row is
									// built, and only the five text columns are null-checked.
									lva_values = new IPBValue[]{ll_key_ctr, ll_parent_ctr, ls_ram_primary_group, ls_ram_primary_category, ls_ram_id, ll_ram_year, ll_ram_number, ls_decision, ls_status};
									PBSQL.Fetch(PBSession.CurrentSession.rtthis, lcur_ram_1, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.Long, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.Long, PBDataType.Long, PBDataType.PBString, PBDataType.PBString}, lva_values);
									ll_key_ctr = (PBLong)lva_values[0];
									ll_parent_ctr = (PBLong)lva_values[1];
									ls_ram_primary_group = (PBString)lva_values[2];
									ls_ram_primary_category = (PBString)lva_values[3];
									ls_ram_id = (PBString)lva_values[4];
									ll_ram_year = (PBLong)lva_values[5];
									ll_ram_number = (PBLong)lva_values[6];
									ls_decision = (PBString)lva_values[7];
									ls_status = (PBString)lva_values[8];
									// A nonzero code here ends the loop with no row added for that
									// fetch.
									ll_sqlcode = proptransobj.SQLCode;
									if (ll_sqlcode == new PBInt(0))
									{
										if (PBSystemFunctions.IsNull(ls_ram_primary_group))
										{
											ls_ram_primary_group = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_ram_primary_category))
										{
											ls_ram_primary_category = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_ram_id))
										{
											ls_ram_id = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_decision))
										{
											ls_decision = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_status))
										{
											ls_status = new PBString("");
										}
										// Captions 1 to 9 map, in order, to process counter,
										// parent counter, group, category, id, year, number,
										// decision and status.
										lstr_assoc_det.data_txt01 = PBSystemFunctions.String((PBAny)ll_key_ctr);
										lstr_assoc_det.data_txt02 = PBSystemFunctions.String((PBAny)ll_parent_ctr);
										lstr_assoc_det.data_txt03 = ls_ram_primary_group;
										lstr_assoc_det.data_txt04 = ls_ram_primary_category;
										lstr_assoc_det.data_txt05 = ls_ram_id;
										lstr_assoc_det.data_txt06 = PBSystemFunctions.String((PBAny)ll_ram_year);
										lstr_assoc_det.data_txt07 = PBSystemFunctions.String((PBAny)ll_ram_number);
										lstr_assoc_det.data_txt08 = ls_decision;
										lstr_assoc_det.data_txt09 = ls_status;
										// One row per successful fetch, stored at the incremented
										// ll_row.
										ll_row = ll_row + new PBInt(1);
										ls_assoc_det_list.assoc_det_det[ls_assoc_det_list.assoc_det_det.Extend((int)ll_row)] = (c__assoc_det_details)PBSystemFunctions.PBClone(lstr_assoc_det);
									}
								}
								PBSQL.Close(PBSession.CurrentSession.rtthis, lcur_ram_1);
							}
							else
							{
								// The reverse application cursor joins ram_process_ctr to key1
								// with the key in key2, tests date_ended against getdate(), and
								// binds in order: key, association type.
								lcur_ram_2 = new DBCursor("__DBVARPrefix_c6", new string[]{"   Select ramApplicationProcess.ram_process_ctr,ramApplicationProcess.ram_parent_ctr,ramApplicationProcess.ram_primary_group,   ramApplicationProcess.ram_primary_category,ramApplicationProcess.ram_id,ramApplicationProcess.ram_year,   ramApplicationProcess.ram_number,ramApplicationProcess.decision,ramApplicationProcess.status    From ramApplicationProcess,nucAssociation    Where ramApplicationProcess.ram_process_ctr = nucAssociation.key1    and nucAssociation.key2 = ",
												"    and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.association_type = ",
												"    "}, new IPBValue[]{ls_key_value, ls_type_txt}, proptransobj);
								PBSQL.Open(PBSession.CurrentSession.rtthis, lcur_ram_2);
								ll_sqlcode = new PBInt(0);
								while (ll_sqlcode == new PBInt(0))
								{
									lva_values = new IPBValue[]{ll_key_ctr, ll_parent_ctr, ls_ram_primary_group, ls_ram_primary_category, ls_ram_id, ll_ram_year, ll_ram_number, ls_decision, ls_status};
									PBSQL.Fetch(PBSession.CurrentSession.rtthis, lcur_ram_2, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.Long, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.Long, PBDataType.Long, PBDataType.PBString, PBDataType.PBString}, lva_values);
									ll_key_ctr = (PBLong)lva_values[0];
									ll_parent_ctr = (PBLong)lva_values[1];
									ls_ram_primary_group = (PBString)lva_values[2];
									ls_ram_primary_category = (PBString)lva_values[3];
									ls_ram_id = (PBString)lva_values[4];
									ll_ram_year = (PBLong)lva_values[5];
									ll_ram_number = (PBLong)lva_values[6];
									ls_decision = (PBString)lva_values[7];
									ls_status = (PBString)lva_values[8];
									ll_sqlcode = proptransobj.SQLCode;
									if (ll_sqlcode == new PBInt(0))
									{
										// The same null rules as the first application cursor, so
										// both directions return nine filled fields.
										if (PBSystemFunctions.IsNull(ls_ram_primary_group))
										{
											ls_ram_primary_group = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_ram_primary_category))
										{
											ls_ram_primary_category = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_ram_id))
										{
											ls_ram_id = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_decision))
										{
											ls_decision = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_status))
										{
											ls_status = new PBString("");
										}
										// The numeric fields are turned to text with String
										// exactly as in the first application cursor.
										lstr_assoc_det.data_txt01 = PBSystemFunctions.String((PBAny)ll_key_ctr);
										lstr_assoc_det.data_txt02 = PBSystemFunctions.String((PBAny)ll_parent_ctr);
										lstr_assoc_det.data_txt03 = ls_ram_primary_group;
										lstr_assoc_det.data_txt04 = ls_ram_primary_category;
										lstr_assoc_det.data_txt05 = ls_ram_id;
										lstr_assoc_det.data_txt06 = PBSystemFunctions.String((PBAny)ll_ram_year);
										lstr_assoc_det.data_txt07 = PBSystemFunctions.String((PBAny)ll_ram_number);
										lstr_assoc_det.data_txt08 = ls_decision;
										lstr_assoc_det.data_txt09 = ls_status;
										ll_row = ll_row + new PBInt(1);
										ls_assoc_det_list.assoc_det_det[ls_assoc_det_list.assoc_det_det.Extend((int)ll_row)] = (c__assoc_det_details)PBSystemFunctions.PBClone(lstr_assoc_det);
									}
								}
								// Closed after the loop; no second pass follows for application
								// rows.
								PBSQL.Close(PBSession.CurrentSession.rtthis, lcur_ram_2);
							}
						}
						// Address listing, chosen case-insensitively by "ADDR". It has three
						// captions and, like the name listing, collects rows first and builds them
						// after the cursor is closed.
						if (PBSystemFunctions.Upper(ls_type_key) == new PBString("ADDR"))
						{
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(1)] = new PBString("Property No");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(2)] = new PBString("Address Detail");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(3)] = new PBString("Address Ctr");
							if (ll_type_code == new PBInt(1) | ll_type_code == new PBInt(2))
							{
								// Joins nucAddress.address_ctr to key2 with the key in key1. The
								// binds run in order: form date, form date, key, association type.
								lcur_address_1 = new DBCursor("__DBVARPrefix_c3", new string[]{"   Select nucAddress.address_ctr,nucAddress.property_no,nucAddress.address_detail,nucAddress.locality_name,nucAddress.postcode    From nucAddress,nucAssociation    Where nucAddress.address_ctr = nucAssociation.key2    and (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
												" or ",
												" is null)   and nucAssociation.key1 = ",
												"    and nucAssociation.association_type = ",
												"    "}, new IPBValue[]{ld_form_date, ld_form_date, ls_key_value, ls_type_txt}, proptransobj);
								PBSQL.Open(PBSession.CurrentSession.rtthis, lcur_address_1);
								ll_sqlcode = new PBInt(0);
								while (ll_sqlcode == new PBInt(0))
								{
									// property_no is fetched here as a Long, unlike the string
									// read from sr_new_address earlier.
									lva_values = new IPBValue[]{ll_key_ctr, ll_property_no, ls_address_detail, ls_locality_name, ls_postcode};
									PBSQL.Fetch(PBSession.CurrentSession.rtthis, lcur_address_1, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.Long, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString}, lva_values);
									ll_key_ctr = (PBLong)lva_values[0];
									ll_property_no = (PBLong)lva_values[1];
									ls_address_detail = (PBString)lva_values[2];
									ls_locality_name = (PBString)lva_values[3];
									ls_postcode = (PBString)lva_values[4];
									ll_sqlcode = proptransobj.SQLCode;
									if (ll_sqlcode == new PBInt(0))
									{
										// The counter advances before storing. The address counter
										// and property number are kept at that index even when
										// property_no is null, and the text columns are
										// null-checked first.
										ll_row = ll_row + new PBInt(1);
										lla_key_ctr[lla_key_ctr.Extend((int)ll_row)] = ll_key_ctr;
										if (PBSystemFunctions.IsNull(ls_address_detail))
										{
											ls_address_detail = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_locality_name))
										{
											ls_locality_name = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_postcode))
										{
											ls_postcode = new PBString("");
										}
										// All four columns are written at the same ll_row as
										// lla_key_ctr, keeping the second pass aligned.
										lla_property_no[lla_property_no.Extend((int)ll_row)] = ll_property_no;
										lsa_address_detail[lsa_address_detail.Extend((int)ll_row)] = ls_address_detail;
										lsa_locality_name[lsa_locality_name.Extend((int)ll_row)] = ls_locality_name;
										lsa_postcode[lsa_postcode.Extend((int)ll_row)] = ls_postcode;
									}
								}
								PBSQL.Close(PBSession.CurrentSession.rtthis, lcur_address_1);
							}
							else
							{
								// The reverse address cursor joins address_ctr to key1 with the
								// key in key2, tests date_ended against getdate(), and binds in
								// order: key, association type.
								lcur_address_2 = new DBCursor("__DBVARPrefix_c4", new string[]{"   Select nucAddress.address_ctr,nucAddress.property_no,nucAddress.address_detail,nucAddress.locality_name,nucAddress.postcode    From nucAddress,nucAssociation    Where nucAddress.address_ctr = nucAssociation.key1    and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.key2 = ",
												"    and nucAssociation.association_type = ",
												"    "}, new IPBValue[]{ls_key_value, ls_type_txt}, proptransobj);
								PBSQL.Open(PBSession.CurrentSession.rtthis, lcur_address_2);
								ll_sqlcode = new PBInt(0);
								while (ll_sqlcode == new PBInt(0))
								{
									lva_values = new IPBValue[]{ll_key_ctr, ll_property_no, ls_address_detail, ls_locality_name, ls_postcode};
									PBSQL.Fetch(PBSession.CurrentSession.rtthis, lcur_address_2, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.Long, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString}, lva_values);
									ll_key_ctr = (PBLong)lva_values[0];
									ll_property_no = (PBLong)lva_values[1];
									ls_address_detail = (PBString)lva_values[2];
									ls_locality_name = (PBString)lva_values[3];
									ls_postcode = (PBString)lva_values[4];
									ll_sqlcode = proptransobj.SQLCode;
									if (ll_sqlcode == new PBInt(0))
									{
										// The storing scheme is the same as for the first address
										// cursor, so the second pass works for either direction.
										ll_row = ll_row + new PBInt(1);
										lla_key_ctr[lla_key_ctr.Extend((int)ll_row)] = ll_key_ctr;
										if (PBSystemFunctions.IsNull(ls_address_detail))
										{
											ls_address_detail = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_locality_name))
										{
											ls_locality_name = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_postcode))
										{
											ls_postcode = new PBString("");
										}
										lla_property_no[lla_property_no.Extend((int)ll_row)] = ll_property_no;
										lsa_address_detail[lsa_address_detail.Extend((int)ll_row)] = ls_address_detail;
										lsa_locality_name[lsa_locality_name.Extend((int)ll_row)] = ls_locality_name;
										lsa_postcode[lsa_postcode.Extend((int)ll_row)] = ls_postcode;
									}
								}
								// After this close, the address rows exist only in the arrays
								// until the pass below builds them.
								PBSQL.Close(PBSession.CurrentSession.rtthis, lcur_address_2);
							}
							// The row count comes from lla_key_ctr's upper bound. Zero stored
							// addresses leave the loop unrun and return only the three captions.
							ll_upper = PBSystemFunctions.UpperBound((PBArray)lla_key_ctr);
							ll_row = new PBInt(0);
							while (ll_row < ll_upper)
							{
								ll_row = ll_row + new PBInt(1);
								// data_txt01 shows the property number and data_txt03 the address
								// counter, with the built address text between them.
								ll_property_no = (PBLong)lla_property_no[ll_row];
								lstr_assoc_det.data_txt01 = PBSystemFunctions.String((PBAny)ll_property_no);
								ll_key_ctr = (PBLong)lla_key_ctr[ll_row];
								// A null or non-positive property number means the text is
								// assembled from the stored columns. A positive one means
								// of_get_addr_txt builds it from the address counter.
								if (PBSystemFunctions.IsNull(ll_property_no) | ll_property_no <= new PBInt(0))
								{
									ls_address_detail = (PBString)lsa_address_detail[ll_row];
									ls_locality_name = (PBString)lsa_locality_name[ll_row];
									if (PBSystemFunctions.IsNull(ls_locality_name))
									{
										ls_locality_name = new PBString("");
									}
									ls_postcode = (PBString)lsa_postcode[ll_row];
									if (PBSystemFunctions.IsNull(ls_postcode))
									{
										ls_postcode = new PBString("");
									}
									// Trim removes only the outer spaces. Detail "12 High St" with
									// an empty locality and postcode gives "12 High St", but an
									// empty locality with postcode "3000" gives "12 High St
									// 3000", with two inner spaces.
									ls_string = PBSystemFunctions.Trim(ls_address_detail + new PBString(" ") + ls_locality_name + new PBString(" ") + ls_postcode);
									lstr_assoc_det.data_txt02 = ls_string;
								}
								else
								{
									// of_get_addr_txt receives the address counter, not the
									// property number, and its result is used as the whole address
									// text.
									ls_address_detail = of_get_addr_txt(ll_key_ctr);
									lstr_assoc_det.data_txt02 = ls_address_detail;
								}
								lstr_assoc_det.data_txt03 = PBSystemFunctions.String((PBAny)ll_key_ctr);
								// Each built row is stored at the index its columns were collected
								// under.
								ls_assoc_det_list.assoc_det_det[ls_assoc_det_list.assoc_det_det.Extend((int)ll_row)] = (c__assoc_det_details)PBSystemFunctions.PBClone(lstr_assoc_det);
							}
						}
						// Debtor listing, chosen case-insensitively by "DEBTORS", with seven
						// captions and a single pass.
						if (PBSystemFunctions.Upper(ls_type_key) == new PBString("DEBTORS"))
						{
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(1)] = new PBString("Debtor Ctr");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(2)] = new PBString("Debtor No");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(3)] = new PBString("Debtor Type");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(4)] = new PBString("Credit Status");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(5)] = new PBString("Term In Days");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(6)] = new PBString("Credit Limit");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(7)] = new PBString("Current Balance");
							if (ll_type_code == new PBInt(1) | ll_type_code == new PBInt(2))
							{
								// Joins debAccount.debtor_ctr to key2 with the key in key1. The
								// binds run in order: key, form date, form date, association type.
								lcur_debtor_1 = new DBCursor("__DBVARPrefix_c7", new string[]{"   Select debAccount.debtor_ctr,debAccount.debtor_no,debAccount.debtor_type,debAccount.credit_status,   debAccount.terms_in_days,debAccount.credit_limit,debAccount.current_balance    From debAccount,nucAssociation    Where debAccount.debtor_ctr = nucAssociation.key2    and nucAssociation.key1 = ",
												"    and (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
												" or ",
												" is null)   and nucAssociation.association_type = ",
												"    "}, new IPBValue[]{ls_key_value, ld_form_date, ld_form_date, ls_type_txt}, proptransobj);
								PBSQL.Open(PBSession.CurrentSession.rtthis, lcur_debtor_1);
								ll_sqlcode = new PBInt(0);
								while (ll_sqlcode == new PBInt(0))
								{
									// Credit limit and balance are fetched as decimals and
									// terms_in_days as a Long. The three text columns and both
									// decimals are null-checked; terms_in_days is not.
									lva_values = new IPBValue[]{ll_key_ctr, ls_debtor_no, ls_debtor_type, ls_status, ll_terms_in_days, ldc_credit_limit, ldc_current_balance};
									PBSQL.Fetch(PBSession.CurrentSession.rtthis, lcur_debtor_1, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.Long, PBDataType.Decimal, PBDataType.Decimal}, lva_values);
									ll_key_ctr = (PBLong)lva_values[0];
									ls_debtor_no = (PBString)lva_values[1];
									ls_debtor_type = (PBString)lva_values[2];
									ls_status = (PBString)lva_values[3];
									ll_terms_in_days = (PBLong)lva_values[4];
									ldc_credit_limit = (PBDecimal)lva_values[5];
									ldc_current_balance = (PBDecimal)lva_values[6];
									// Only a zero code from proptransobj lets the debtor row
									// through.
									ll_sqlcode = proptransobj.SQLCode;
									if (ll_sqlcode == new PBInt(0))
									{
										if (PBSystemFunctions.IsNull(ls_debtor_no))
										{
											ls_debtor_no = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_debtor_type))
										{
											ls_debtor_type = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_status))
										{
											ls_status = new PBString("");
										}
										// A null amount becomes 0, so it formats as "$0.00"
										// instead of leaving the field empty.
										if (PBSystemFunctions.IsNull(ldc_credit_limit))
										{
											ldc_credit_limit.AssignFrom(new PBDecimal(0));
										}
										if (PBSystemFunctions.IsNull(ldc_current_balance))
										{
											ldc_current_balance.AssignFrom(new PBDecimal(0));
										}
										lstr_assoc_det.data_txt01 = PBSystemFunctions.String((PBAny)ll_key_ctr);
										lstr_assoc_det.data_txt02 = ls_debtor_no;
										lstr_assoc_det.data_txt03 = ls_debtor_type;
										lstr_assoc_det.data_txt04 = ls_status;
										lstr_assoc_det.data_txt05 = PBSystemFunctions.String((PBAny)ll_terms_in_days);
										// The mask gives a dollar sign, thousands separators and
										// two decimals: 1234.5 becomes "$1,234.50" and 0 becomes
										// "$0.00".
										ls_string = PBSystemFunctions.String((PBAny)ldc_credit_limit, new PBString("$#,##0.00"));
										lstr_assoc_det.data_txt06 = ls_string;
										ls_string = PBSystemFunctions.String((PBAny)ldc_current_balance, new PBString("$#,##0.00"));
										lstr_assoc_det.data_txt07 = ls_string;
										// One row per successful fetch, stored at the incremented
										// ll_row.
										ll_row = ll_row + new PBInt(1);
										ls_assoc_det_list.assoc_det_det[ls_assoc_det_list.assoc_det_det.Extend((int)ll_row)] = (c__assoc_det_details)PBSystemFunctions.PBClone(lstr_assoc_det);
									}
								}
								PBSQL.Close(PBSession.CurrentSession.rtthis, lcur_debtor_1);
							}
							else
							{
								// The reverse debtor cursor joins debtor_ctr to key1 with the key
								// in key2, tests date_ended against getdate(), and binds in order:
								// key, association type.
								lcur_debtor_2 = new DBCursor("__DBVARPrefix_c8", new string[]{"   Select debAccount.debtor_ctr,debAccount.debtor_no,debAccount.debtor_type,debAccount.credit_status,   debAccount.terms_in_days,debAccount.credit_limit,debAccount.current_balance    From debAccount,nucAssociation    Where debAccount.debtor_ctr = nucAssociation.key1    and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.key2 = ",
												"    and nucAssociation.association_type = ",
												"    "}, new IPBValue[]{ls_key_value, ls_type_txt}, proptransobj);
								PBSQL.Open(PBSession.CurrentSession.rtthis, lcur_debtor_2);
								ll_sqlcode = new PBInt(0);
								while (ll_sqlcode == new PBInt(0))
								{
									lva_values = new IPBValue[]{ll_key_ctr, ls_debtor_no, ls_debtor_type, ls_status, ll_terms_in_days, ldc_credit_limit, ldc_current_balance};
									PBSQL.Fetch(PBSession.CurrentSession.rtthis, lcur_debtor_2, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.Long, PBDataType.Decimal, PBDataType.Decimal}, lva_values);
									ll_key_ctr = (PBLong)lva_values[0];
									ls_debtor_no = (PBString)lva_values[1];
									ls_debtor_type = (PBString)lva_values[2];
									ls_status = (PBString)lva_values[3];
									ll_terms_in_days = (PBLong)lva_values[4];
									ldc_credit_limit = (PBDecimal)lva_values[5];
									ldc_current_balance = (PBDecimal)lva_values[6];
									ll_sqlcode = proptransobj.SQLCode;
									if (ll_sqlcode == new PBInt(0))
									{
										if (PBSystemFunctions.IsNull(ls_debtor_no))
										{
											ls_debtor_no = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_debtor_type))
										{
											ls_debtor_type = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_status))
										{
											ls_status = new PBString("");
										}
										// The same zero substitution for null amounts as the first
										// debtor cursor, so both directions format identically.
										if (PBSystemFunctions.IsNull(ldc_credit_limit))
										{
											ldc_credit_limit.AssignFrom(new PBDecimal(0));
										}
										if (PBSystemFunctions.IsNull(ldc_current_balance))
										{
											ldc_current_balance.AssignFrom(new PBDecimal(0));
										}
										lstr_assoc_det.data_txt01 = PBSystemFunctions.String((PBAny)ll_key_ctr);
										lstr_assoc_det.data_txt02 = ls_debtor_no;
										lstr_assoc_det.data_txt03 = ls_debtor_type;
										lstr_assoc_det.data_txt04 = ls_status;
										lstr_assoc_det.data_txt05 = PBSystemFunctions.String((PBAny)ll_terms_in_days);
										// The same currency mask as the first debtor cursor for
										// both amounts.
										ls_string = PBSystemFunctions.String((PBAny)ldc_credit_limit, new PBString("$#,##0.00"));
										lstr_assoc_det.data_txt06 = ls_string;
										ls_string = PBSystemFunctions.String((PBAny)ldc_current_balance, new PBString("$#,##0.00"));
										lstr_assoc_det.data_txt07 = ls_string;
										ll_row = ll_row + new PBInt(1);
										ls_assoc_det_list.assoc_det_det[ls_assoc_det_list.assoc_det_det.Extend((int)ll_row)] = (c__assoc_det_details)PBSystemFunctions.PBClone(lstr_assoc_det);
									}
								}
								// Closed after the loop; the debtor listing needs no second pass.
								PBSQL.Close(PBSession.CurrentSession.rtthis, lcur_debtor_2);
							}
						}
						// Property listing, chosen case-insensitively by "PR", with five captions
						// and a single pass.
						if (PBSystemFunctions.Upper(ls_type_key) == new PBString("PR"))
						{
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(1)] = new PBString("Property No");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(2)] = new PBString("Assessment No");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(3)] = new PBString("Bank Ref No");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(4)] = new PBString("Charge Balance");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(5)] = new PBString("Status");
							if (ll_type_code == new PBInt(1) | ll_type_code == new PBInt(2))
							{
								// Joins nucProperty.property_no to key2 with the key in key1. The
								// binds run in order: form date, form date, key, association type.
								lcur_property_1 = new DBCursor("__DBVARPrefix_c13", new string[]{"   Select nucProperty.property_no,nucProperty.assessment_no,nucProperty.bank_reference_no,nucProperty.status,nucProperty.charge_balance    From nucProperty,nucAssociation    Where nucProperty.property_no = nucAssociation.key2    and (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
												" or ",
												" is null)   and nucAssociation.key1 = ",
												"    and nucAssociation.association_type = ",
												"    "}, new IPBValue[]{ld_form_date, ld_form_date, ls_key_value, ls_type_txt}, proptransobj);
								PBSQL.Open(PBSession.CurrentSession.rtthis, lcur_property_1);
								ll_sqlcode = new PBInt(0);
								while (ll_sqlcode == new PBInt(0))
								{
									// charge_balance is fetched as a string, so it is passed on as
									// stored with no currency mask. bank_reference_no is fetched
									// as a Long.
									lva_values = new IPBValue[]{ll_key_ctr, ls_assessment_no, ll_bank_reference_no, ls_status, ls_charge_balance};
									PBSQL.Fetch(PBSession.CurrentSession.rtthis, lcur_property_1, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.PBString, PBDataType.Long, PBDataType.PBString, PBDataType.PBString}, lva_values);
									ll_key_ctr = (PBLong)lva_values[0];
									ls_assessment_no = (PBString)lva_values[1];
									ll_bank_reference_no = (PBLong)lva_values[2];
									ls_status = (PBString)lva_values[3];
									ls_charge_balance = (PBString)lva_values[4];
									ll_sqlcode = proptransobj.SQLCode;
									if (ll_sqlcode == new PBInt(0))
									{
										if (PBSystemFunctions.IsNull(ls_assessment_no))
										{
											ls_assessment_no = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_status))
										{
											ls_status = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_charge_balance))
										{
											ls_charge_balance = new PBString("");
										}
										// Fields follow caption order, not select order: charge
										// balance goes to data_txt04 and status to data_txt05,
										// although the select reads status before charge_balance.
										lstr_assoc_det.data_txt01 = PBSystemFunctions.String((PBAny)ll_key_ctr);
										lstr_assoc_det.data_txt02 = ls_assessment_no;
										lstr_assoc_det.data_txt03 = PBSystemFunctions.String((PBAny)ll_bank_reference_no);
										lstr_assoc_det.data_txt04 = ls_charge_balance;
										lstr_assoc_det.data_txt05 = ls_status;
										ll_row = ll_row + new PBInt(1);
										ls_assoc_det_list.assoc_det_det[ls_assoc_det_list.assoc_det_det.Extend((int)ll_row)] = (c__assoc_det_details)PBSystemFunctions.PBClone(lstr_assoc_det);
									}
								}
								PBSQL.Close(PBSession.CurrentSession.rtthis, lcur_property_1);
							}
							else
							{
								// The reverse property cursor joins property_no to key1 with the
								// key in key2, tests date_ended against getdate(), and binds in
								// order: key, association type.
								lcur_property_2 = new DBCursor("__DBVARPrefix_c14", new string[]{"   Select nucProperty.property_no,nucProperty.assessment_no,nucProperty.bank_reference_no,nucProperty.status,nucProperty.charge_balance    From nucProperty,nucAssociation    Where nucProperty.property_no = nucAssociation.key1    and nucAssociation.key2 = ",
												"    and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.association_type = ",
												"    "}, new IPBValue[]{ls_key_value, ls_type_txt}, proptransobj);
								PBSQL.Open(PBSession.CurrentSession.rtthis, lcur_property_2);
								ll_sqlcode = new PBInt(0);
								while (ll_sqlcode == new PBInt(0))
								{
									lva_values = new IPBValue[]{ll_key_ctr, ls_assessment_no, ll_bank_reference_no, ls_status, ls_charge_balance};
									PBSQL.Fetch(PBSession.CurrentSession.rtthis, lcur_property_2, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.PBString, PBDataType.Long, PBDataType.PBString, PBDataType.PBString}, lva_values);
									ll_key_ctr = (PBLong)lva_values[0];
									ls_assessment_no = (PBString)lva_values[1];
									ll_bank_reference_no = (PBLong)lva_values[2];
									ls_status = (PBString)lva_values[3];
									ls_charge_balance = (PBString)lva_values[4];
									ll_sqlcode = proptransobj.SQLCode;
									if (ll_sqlcode == new PBInt(0))
									{
										if (PBSystemFunctions.IsNull(ls_assessment_no))
										{
											ls_assessment_no = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_status))
										{
											ls_status = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_charge_balance))
										{
											ls_charge_balance = new PBString("");
										}
										// The same field placement as the first property cursor,
										// with charge balance before status.
										lstr_assoc_det.data_txt01 = PBSystemFunctions.String((PBAny)ll_key_ctr);
										lstr_assoc_det.data_txt02 = ls_assessment_no;
										lstr_assoc_det.data_txt03 = PBSystemFunctions.String((PBAny)ll_bank_reference_no);
										lstr_assoc_det.data_txt04 = ls_charge_balance;
										lstr_assoc_det.data_txt05 = ls_status;
										ll_row = ll_row + new PBInt(1);
										ls_assoc_det_list.assoc_det_det[ls_assoc_det_list.assoc_det_det.Extend((int)ll_row)] = (c__assoc_det_details)PBSystemFunctions.PBClone(lstr_assoc_det);
									}
								}
								// Closed after the loop; property rows are complete once stored.
								PBSQL.Close(PBSession.CurrentSession.rtthis, lcur_property_2);
							}
						}
						// Theme listing, chosen case-insensitively by "NUCTHEME", with five
						// captions and a single pass.
						if (PBSystemFunctions.Upper(ls_type_key) == new PBString("NUCTHEME"))
						{
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(1)] = new PBString("Theme No");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(2)] = new PBString("Theme Type");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(3)] = new PBString("Theme Desc");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(4)] = new PBString("Status");
							ls_assoc_det_list.tag_txt[ls_assoc_det_list.tag_txt.Extend(5)] = new PBString("Synopsis");
							if (ll_type_code == new PBInt(1) | ll_type_code == new PBInt(2))
							{
								// Joins nucTheme.theme_ctr to key2 with the key in key1. The binds
								// run in order: form date, form date, key, association type.
								lcur_theme_1 = new DBCursor("__DBVARPrefix_c15", new string[]{"   Select nucTheme.theme_ctr,nucTheme.theme_type,nucTheme.theme_desc,nucTheme.theme_no,nucTheme.status,nucTheme.synopsis    From nucTheme,nucAssociation    Where nucTheme.theme_ctr = nucAssociation.key2    and (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
												" or ",
												" is null)   and nucAssociation.key1 = ",
												"    and nucAssociation.association_type = ",
												"    "}, new IPBValue[]{ld_form_date, ld_form_date, ls_key_value, ls_type_txt}, proptransobj);
								PBSQL.Open(PBSession.CurrentSession.rtthis, lcur_theme_1);
								ll_sqlcode = new PBInt(0);
								while (ll_sqlcode == new PBInt(0))
								{
									// The join uses theme_ctr, fetched into ll_key_ctr, but each
									// row shows theme_no under the "Theme No" caption, so
									// theme_ctr itself is not returned.
									lva_values = new IPBValue[]{ll_key_ctr, ls_theme_type, ls_theme_desc, ll_theme_no, ls_status, ls_synopsis};
									PBSQL.Fetch(PBSession.CurrentSession.rtthis, lcur_theme_1, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.PBString, PBDataType.PBString, PBDataType.Long, PBDataType.PBString, PBDataType.PBString}, lva_values);
									ll_key_ctr = (PBLong)lva_values[0];
									ls_theme_type = (PBString)lva_values[1];
									ls_theme_desc = (PBString)lva_values[2];
									ll_theme_no = (PBLong)lva_values[3];
									ls_status = (PBString)lva_values[4];
									ls_synopsis = (PBString)lva_values[5];
									ll_sqlcode = proptransobj.SQLCode;
									if (ll_sqlcode == new PBInt(0))
									{
										// Text columns are null-checked; theme_no, a Long, is
										// passed to String as fetched.
										if (PBSystemFunctions.IsNull(ls_theme_type))
										{
											ls_theme_type = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_theme_desc))
										{
											ls_theme_desc = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_status))
										{
											ls_status = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_synopsis))
										{
											ls_synopsis = new PBString("");
										}
										lstr_assoc_det.data_txt01 = PBSystemFunctions.String((PBAny)ll_theme_no);
										lstr_assoc_det.data_txt02 = ls_theme_type;
										lstr_assoc_det.data_txt03 = ls_theme_desc;
										lstr_assoc_det.data_txt04 = ls_status;
										lstr_assoc_det.data_txt05 = ls_synopsis;
										// One row per successful fetch, stored at the incremented
										// ll_row.
										ll_row = ll_row + new PBInt(1);
										ls_assoc_det_list.assoc_det_det[ls_assoc_det_list.assoc_det_det.Extend((int)ll_row)] = (c__assoc_det_details)PBSystemFunctions.PBClone(lstr_assoc_det);
									}
								}
								PBSQL.Close(PBSession.CurrentSession.rtthis, lcur_theme_1);
							}
							else
							{
								// The reverse theme cursor joins theme_ctr to key1 with the key in
								// key2, tests date_ended against getdate(), and binds in order:
								// key, association type.
								lcur_theme_2 = new DBCursor("__DBVARPrefix_c16", new string[]{"   Select nucTheme.theme_ctr,nucTheme.theme_type,nucTheme.theme_desc,nucTheme.theme_no,nucTheme.status,nucTheme.synopsis    From nucTheme,nucAssociation    Where nucTheme.theme_ctr = nucAssociation.key1    and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.key2 = ",
												"    and nucAssociation.association_type = ",
												"    "}, new IPBValue[]{ls_key_value, ls_type_txt}, proptransobj);
								PBSQL.Open(PBSession.CurrentSession.rtthis, lcur_theme_2);
								ll_sqlcode = new PBInt(0);
								while (ll_sqlcode == new PBInt(0))
								{
									lva_values = new IPBValue[]{ll_key_ctr, ls_theme_type, ls_theme_desc, ll_theme_no, ls_status, ls_synopsis};
									PBSQL.Fetch(PBSession.CurrentSession.rtthis, lcur_theme_2, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.PBString, PBDataType.PBString, PBDataType.Long, PBDataType.PBString, PBDataType.PBString}, lva_values);
									ll_key_ctr = (PBLong)lva_values[0];
									ls_theme_type = (PBString)lva_values[1];
									ls_theme_desc = (PBString)lva_values[2];
									ll_theme_no = (PBLong)lva_values[3];
									ls_status = (PBString)lva_values[4];
									ls_synopsis = (PBString)lva_values[5];
									ll_sqlcode = proptransobj.SQLCode;
									if (ll_sqlcode == new PBInt(0))
									{
										if (PBSystemFunctions.IsNull(ls_theme_type))
										{
											ls_theme_type = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_theme_desc))
										{
											ls_theme_desc = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_status))
										{
											ls_status = new PBString("");
										}
										if (PBSystemFunctions.IsNull(ls_synopsis))
										{
											ls_synopsis = new PBString("");
										}
										// The same field layout as the first theme cursor:
										// theme_no first, then type, description, status and
										// synopsis.
										lstr_assoc_det.data_txt01 = PBSystemFunctions.String((PBAny)ll_theme_no);
										lstr_assoc_det.data_txt02 = ls_theme_type;
										lstr_assoc_det.data_txt03 = ls_theme_desc;
										lstr_assoc_det.data_txt04 = ls_status;
										lstr_assoc_det.data_txt05 = ls_synopsis;
										ll_row = ll_row + new PBInt(1);
										ls_assoc_det_list.assoc_det_det[ls_assoc_det_list.assoc_det_det.Extend((int)ll_row)] = (c__assoc_det_details)PBSystemFunctions.PBClone(lstr_assoc_det);
									}
								}
								// Closing the last possible cursor ends the listing; control falls
								// through to the transaction stop.
								PBSQL.Close(PBSession.CurrentSession.rtthis, lcur_theme_2);
							}
						}
					}
				}
				else
				{
					// A nonzero connection status skips all listings. The list returns with that
					// status and message, no captions and no rows.
					ls_assoc_det_list.ws_status = lstr_connection_result.ws_status;
					ls_assoc_det_list.ws_message = lstr_connection_result.ws_message;
				}
			}
			// Runs on every valid-login path: after a listing, after a refused permission check,
			// or after a failed connection.
			PBSQL.Stop(PBSession.CurrentSession.rtthis, ltr_traveller);
		}
		// The same list object is returned on every path. Callers tell outcomes apart by
		// ws_status, ws_message, and whether tag_txt and assoc_det_det have entries.
		return ls_assoc_det_list;
	}
#endregion
}
