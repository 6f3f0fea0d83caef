/*
 * Builds one web-service result for a single person in a c__name_details object. It first checks
 * the caller's login. It then finds the caller's data group and reads the person's own record,
 * change history, linked addresses and the requests that group may see, each request with
 * looked-up names, joined description text and formatted comments. Last, it reads registered
 * animals through proptransobj. Outer loops stop on sqlca.SQLCode, while lookups made inside the
 * request loop run on the separate lpjtransobj, so the loop's end condition is never disturbed.
 * The order of calls matters: the login check comes first, Start must precede every select, and
 * Stop runs once at the end of the validated path.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using DB = Sybase.PowerBuilder.DB;

[PBGroup("ws_traveller", PBGroupType.WEB, "c:\\devt\\elrilin\\belnenor\\traveller.pbl", null)]
public partial class c__ws_traveller : PBNonVisualObject
{
	/// <summary>
	/// Returns one person's details, change history, addresses, linked requests and registered
	/// animals. It requires a valid login. On a failed login only ws_status and ws_message are
	/// filled in.
	/// </summary>
	[PBFunction("ws_get_name_details", PBModifier.Public, PBFunctionType.kUserFunction)]
	public virtual c__name_details ws_get_name_details(PBString user_id, PBString password, PBLong name_id)
	{
		// ll_ws_status and ls_message only carry the login result; on the validated path they are
		// never copied into the returned object, so there its ws_status and ws_message are never
		// set here.
		PBLong ll_ws_status = 0;
		PBLong ll_name_ctr = 0;
		PBLong ll_address_id = 0;
		PBLong ll_request_id = 0;
		PBLong ll_cnt = 0;
		PBLong ll_animal_no = 0;
		// Holds one request id per entry added to req_dets, at the same 1-based position.
		PBUnboundedLongArray lla_req_ids = new PBUnboundedLongArray();
		PBLong ll_status = 0;
		// Animal numbers gathered in the first pass over the property system. The second pass
		// reads each one's details.
		PBUnboundedLongArray lla_animals = new PBUnboundedLongArray();
		PBLong ll_address_ctr = 0;
		PBLong ll_age = 0;
		// These locals act as typed in/out slots. Each is placed in lva_values before a select or
		// fetch and read back from the same position afterwards, so the order in those arrays must
		// match the column order of the SQL text.
		PBString ls_message = "";
		PBString ls_surname = "";
		PBString ls_given_names = "";
		PBString ls_initials = "";
		PBString ls_pref_title = "";
		PBString ls_telephone = "";
		PBString ls_work_phone = "";
		PBString ls_mobile_no = "";
		PBString ls_fax_no = "";
		PBString ls_email_address = "";
		PBString ls_company_name = "";
		PBString ls_audit_field = "";
		PBString ls_operation = "";
		PBString ls_before_data = "";
		PBString ls_after_data = "";
		PBString ls_hno1 = "";
		PBString ls_hno2 = "";
		PBString ls_street = "";
		PBString ls_type = "";
		PBString ls_locality = "";
		PBString ls_postc = "";
		PBString ls_prop_no = "";
		PBString ls_gis_x = "";
		PBString ls_gis_y = "";
		PBString ls_mapmel = "";
		PBString ls_melref = "";
		PBString ls_ref_key = "";
		PBString ls_record_key = "";
		PBString ls_service = "";
		PBString ls_request = "";
		PBString ls_function = "";
		PBString ls_name_type = "";
		PBString ls_officer = "";
		PBString ls_status = "";
		PBString ls_status_desc = "";
		PBString ls_final_ind = "";
		PBString ls_comment = "";
		PBString ls_cmt_resp_code = "";
		PBString ls_cmt_surname = "";
		PBString ls_cmt_given_names = "";
		PBString ls_request_no = "";
		PBString ls_security_group = "";
		PBString ls_resp_code = "";
		PBString ls_datagroup = "";
		PBString ls_animal_type = "";
		PBString ls_licence_no = "";
		PBString ls_animal_name = "";
		PBString ls_desexed = "";
		PBString ls_breed = "";
		PBString ls_colour = "";
		PBString ls_class = "";
		PBString ls_gender = "";
		PBString ls_chip = "";
		// Two datetime locals feed the comment header. Date() keeps the date part of key_date and
		// Time() keeps the time part of key_time.
		PBDateTime ldt_time = PBDateTime.DefaultValue;
		PBDateTime ldt_dob = PBDateTime.DefaultValue;
		PBDateTime ldt_request_date = PBDateTime.DefaultValue;
		PBDateTime ldt_due_date = PBDateTime.DefaultValue;
		PBDateTime ldt_status_date = PBDateTime.DefaultValue;
		PBDateTime ldt_time1 = PBDateTime.DefaultValue;
		PBDateTime ldt_comment_date = PBDateTime.DefaultValue;
		PBDate ld_comment_date = PBDate.DefaultValue;
		PBTime lt_comment_time = PBTime.DefaultValue;
		PBBoolean lb_ret = PBBoolean.DefaultValue;
		// Second transaction used only for lookups nested inside the request loop. It is created
		// and started only after a successful login.
		PBTransaction lpjtransobj = null;
		// One result object is created up front and returned on every path, including a failed
		// login.
		c__name_details lstr_name_details = (c__name_details)CreateInstance(typeof(c__name_details));
		// The address, request, audit and animal objects are reused buffers. They are filled once
		// per row and then stored through PBClone, so each array element is separate from the
		// buffer that the next row overwrites.
		c__address_details lstr_address_details = (c__address_details)CreateInstance(typeof(c__address_details));
		c__request_details lstr_request_details = (c__request_details)CreateInstance(typeof(c__request_details));
		c__audit_details lstr_audit_details = (c__audit_details)CreateInstance(typeof(c__audit_details));
		c__login_result lstr_login_result = (c__login_result)CreateInstance(typeof(c__login_result));
		c__db_connection_result lstr_db_connection_result = (c__db_connection_result)CreateInstance(typeof(c__db_connection_result));
		c__animal_details lstr_animal_details = (c__animal_details)CreateInstance(typeof(c__animal_details));
		DBCursor audit_cursor = null;
		DBCursor address_cursor = null;
		DBCursor request_cursor = null;
		DBCursor part_cursor = null;
		DBCursor comment_cursor = null;
		DBCursor animal_cursor = null;
		// Shared parameter array, rebuilt before each select or fetch with the slots for that
		// statement's columns.
		IPBValue[] lva_values = null;
		// Runtime handle for the current web session. It is passed to every PBSQL call below.
		IntPtr rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
		// The login result is cloned, and only validated, ws_status and ws_message are read from
		// it.
		lstr_login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lb_ret = lstr_login_result.validated;
		ll_ws_status = lstr_login_result.ws_status;
		ls_message = (PBString)lstr_login_result.ws_message;
		// On a failed login no transaction is started and no query runs, so Stop is never needed
		// on this path.
		if (lb_ret == false)
		{
			lstr_name_details.ws_status = ll_ws_status;
			lstr_name_details.ws_message = ls_message;
		}
		else
		{
			// This second transaction takes its connection settings from sqlca. The lookups inside
			// the request loop run on it so that they do not overwrite sqlca.SQLCode, which drives
			// that loop's fetches.
			lpjtransobj = (PBTransaction)CreateInstance(typeof(PBTransaction));
			// Only DBMS, Database, ServerName and DBParm are copied from sqlca. No other
			// transaction property is set here.
			lpjtransobj.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			lpjtransobj.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			lpjtransobj.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			lpjtransobj.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			// Everything after this point reads through either sqlca or this transaction.
			DB.PBSQL.Start(rtthis, lpjtransobj, c__traveller.GetCurrentApplication().FreeDBLibraries);
			// The audit table keys records by a string, so the numeric name_id is converted before
			// it is bound.
			ls_record_key = PBSystemFunctions.String(name_id);
			// Slots for security_group and responsible_code, in that order.
			lva_values = new IPBValue[]
			{
				ls_security_group,
				ls_resp_code
			};
			// Looks up the caller's security group and responsible code, matching the user id
			// without regard to case.
			DB.PBSQL.Select(rtthis, new DB.DBStatement(new DB.DBStatement(new[]
			{
				"select security_group,responsible_code" + "     from sr_responsible" + "    where upper (user_id)= upper (", "" + ")"
			}, new IPBValue[]
			{
				user_id
			}), new DB.DBOutputVarInfo[]
			{
				new DB.DBOutputVarInfo(false),
				new DB.DBOutputVarInfo(false)
			}), new IPBValue[]
			{
				user_id
			}, lva_values, new[]
			{
				PBDataType.String,
				PBDataType.String
			}, c__traveller.GetCurrentApplication().sqlca);
			// SQLCode is not checked after this select. The values are read back from the slots
			// whether or not a row was found.
			ls_security_group = (PBString)lva_values[0];
			ls_resp_code = (PBString)lva_values[1];
			// The data group is looked up only when the caller has a security group. Otherwise
			// ls_datagroup keeps its initial value, and that value is what filters the request
			// query further down.
			if (!(PBSystemFunctions.IsNull(ls_security_group) | ls_security_group == ""))
			{
				// Single slot for gen_code.
				lva_values = new IPBValue[]
				{
					ls_datagroup
				};
				// The DATAGRP setting of the caller's security group decides which request types
				// this caller may see.
				DB.PBSQL.Select(rtthis, new DB.DBStatement(new DB.DBStatement(new[]
				{
					"select gen_code" + "     from sr_sys_funct_data" + "    where security_group = ", "" + "    and sys_code = 'SECURITY'" + "    and function_code = 'DATAGRP' "
				}, new IPBValue[]
				{
					ls_security_group
				}), new DB.DBOutputVarInfo[]
				{
					new DB.DBOutputVarInfo(false)
				}), new IPBValue[]
				{
					ls_security_group
				}, lva_values, new[]
				{
					PBDataType.String
				}, c__traveller.GetCurrentApplication().sqlca);
				// Only this read-back updates ls_datagroup, and it happens only when the caller
				// has a non-empty security group.
				ls_datagroup = (PBString)lva_values[0];
			}
			// Eleven slots. The first ten are strings and the last, name_ctr, is a Long, matching
			// the PBDataType list below.
			lva_values = new IPBValue[]
			{
				ls_surname,
				ls_given_names,
				ls_initials,
				ls_pref_title,
				ls_telephone,
				ls_work_phone,
				ls_mobile_no,
				ls_fax_no,
				ls_email_address,
				ls_company_name,
				ll_name_ctr
			};
			// Reads the person's own record. The history, addresses, requests and animals are only
			// gathered when this select succeeds. When no row is found, the result is returned
			// with default values only.
			DB.PBSQL.Select(rtthis, new DB.DBStatement(new DB.DBStatement(new[]
			{
				"select surname,given_names,initials,pref_title,telephone,work_phone,mobile_no,fax_no,email_address,   company_name,name_ctr" + "     from sr_new_name" + "    where name_id = ", "" + " "
			}, new IPBValue[]
			{
				name_id
			}), new DB.DBOutputVarInfo[]
			{
				new DB.DBOutputVarInfo(false),
				new DB.DBOutputVarInfo(false),
				new DB.DBOutputVarInfo(false),
				new DB.DBOutputVarInfo(false),
				new DB.DBOutputVarInfo(false),
				new DB.DBOutputVarInfo(false),
				new DB.DBOutputVarInfo(false),
				new DB.DBOutputVarInfo(false),
				new DB.DBOutputVarInfo(false),
				new DB.DBOutputVarInfo(false),
				new DB.DBOutputVarInfo(false)
			}), new IPBValue[]
			{
				name_id
			}, lva_values, new[]
			{
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.Long
			}, c__traveller.GetCurrentApplication().sqlca);
			// The read-back order must follow the select list: surname first and name_ctr last, at
			// index 10.
			ls_surname = (PBString)lva_values[0];
			ls_given_names = (PBString)lva_values[1];
			ls_initials = (PBString)lva_values[2];
			ls_pref_title = (PBString)lva_values[3];
			ls_telephone = (PBString)lva_values[4];
			ls_work_phone = (PBString)lva_values[5];
			ls_mobile_no = (PBString)lva_values[6];
			ls_fax_no = (PBString)lva_values[7];
			ls_email_address = (PBString)lva_values[8];
			ls_company_name = (PBString)lva_values[9];
			ll_name_ctr = (PBLong)lva_values[10];
			// Everything from here to the property-system step depends on this one check. With a
			// non-zero SQLCode the result keeps only its defaults.
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
			{
				// Nulls in the person's fields are turned into empty strings, so the result never
				// carries null text for these fields.
				if (PBSystemFunctions.IsNull(ls_surname))
				{
					ls_surname = "";
				}
				if (PBSystemFunctions.IsNull(ls_given_names))
				{
					ls_given_names = "";
				}
				if (PBSystemFunctions.IsNull(ls_initials))
				{
					ls_initials = "";
				}
				if (PBSystemFunctions.IsNull(ls_pref_title))
				{
					ls_pref_title = "";
				}
				if (PBSystemFunctions.IsNull(ls_telephone))
				{
					ls_telephone = "";
				}
				if (PBSystemFunctions.IsNull(ls_work_phone))
				{
					ls_work_phone = "";
				}
				if (PBSystemFunctions.IsNull(ls_mobile_no))
				{
					ls_mobile_no = "";
				}
				if (PBSystemFunctions.IsNull(ls_fax_no))
				{
					ls_fax_no = "";
				}
				if (PBSystemFunctions.IsNull(ls_email_address))
				{
					ls_email_address = "";
				}
				if (PBSystemFunctions.IsNull(ls_company_name))
				{
					ls_company_name = "";
				}
				// A null name_ctr becomes 0. The property-system lookup further down requires
				// name_ctr > 0, so that step is skipped for this person.
				if (PBSystemFunctions.IsNull(ll_name_ctr))
				{
					ll_name_ctr = (PBInt)0;
				}
				// name_id is taken from the parameter, not from the selected row.
				lstr_name_details.name_id = name_id;
				lstr_name_details.surname = ls_surname;
				lstr_name_details.given_names = ls_given_names;
				lstr_name_details.initials = ls_initials;
				lstr_name_details.pref_title = ls_pref_title;
				lstr_name_details.telephone = ls_telephone;
				lstr_name_details.work_phone = ls_work_phone;
				lstr_name_details.mobile_no = ls_mobile_no;
				lstr_name_details.fax_no = ls_fax_no;
				lstr_name_details.email_address = ls_email_address;
				lstr_name_details.company_name = ls_company_name;
				// name_ctr is stored through a decimal conversion with AssignFrom instead of plain
				// assignment.
				lstr_name_details.name_ctr.AssignFrom((PBDecimal)ll_name_ctr);
				// ll_cnt is the 1-based position of the next array element. It is reset before
				// each list is built.
				ll_cnt = (PBInt)0;
				// Reads change history for the person's detail and other-data records, oldest
				// first.
				audit_cursor = new DBCursor("__DBVARPrefix_c7", new[]
				{
					"select date_time_stamp,change_field,operation,old_data,new_data" + "    from pb_audit" + "    where entity = 'NAME'" + "    and (sub_entity = 'DETAIL' or sub_entity = 'OTHER DATA')" + "   and record_key = ", "" + "    order by date_time_stamp "
				}, new IPBValue[]
				{
					ls_record_key
				}, c__traveller.GetCurrentApplication().sqlca);
				// Both branches build the same cursor on sqlca.
				if (audit_cursor == null)
				{
					audit_cursor = new DBCursor("__DBVARPrefix_c7", new[]
					{
						"select date_time_stamp,change_field,operation,old_data,new_data" + "    from pb_audit" + "    where entity = 'NAME'" + "    and (sub_entity = 'DETAIL' or sub_entity = 'OTHER DATA')" + "   and record_key = ", "" + "    order by date_time_stamp "
					}, new IPBValue[]
					{
						ls_record_key
					}, c__traveller.GetCurrentApplication().sqlca);
				}
				// The audit cursor runs on sqlca, so its fetches set the SQLCode that this
				// do-while tests.
				DB.PBSQL.Open(rtthis, audit_cursor);
				// Each loop below fetches until SQLCode is no longer 0, whether that is end of
				// data or an error. A row is added only when its fetch returned 0, so an empty
				// result adds nothing.
				do
				{
					// Five slots in select order: timestamp, field, operation, old data and new
					// data.
					lva_values = new IPBValue[]
					{
						ldt_time,
						ls_audit_field,
						ls_operation,
						ls_before_data,
						ls_after_data
					};
					DB.PBSQL.Fetch(rtthis, audit_cursor, new DB.DBStatement(new DB.DBOutputVarInfo[]
					{
						new DB.DBOutputVarInfo(false),
						new DB.DBOutputVarInfo(false),
						new DB.DBOutputVarInfo(false),
						new DB.DBOutputVarInfo(false),
						new DB.DBOutputVarInfo(false)
					}, DB.DBFetchDirection.Next), new[]
					{
						PBDataType.DateTime,
						PBDataType.String,
						PBDataType.String,
						PBDataType.String,
						PBDataType.String
					}, lva_values);
					// The values are read back before SQLCode is tested, so after the final failed
					// fetch these locals may hold leftovers, but nothing stores them.
					ldt_time = (PBDateTime)lva_values[0];
					ls_audit_field = (PBString)lva_values[1];
					ls_operation = (PBString)lva_values[2];
					ls_before_data = (PBString)lva_values[3];
					ls_after_data = (PBString)lva_values[4];
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
					{
						// Because the increment comes before the store, the first row goes to
						// position 1, the second to 2, and so on.
						ll_cnt++;
						lstr_audit_details.audit_date = ldt_time;
						lstr_audit_details.audit_operation = ls_operation;
						lstr_audit_details.audit_field = ls_audit_field;
						lstr_audit_details.before_data = ls_before_data;
						lstr_audit_details.after_data = ls_after_data;
						((PBArray)lstr_name_details.audit_dets)[lstr_name_details.audit_dets.Extend((int)ll_cnt)] = (c__audit_details)PBSystemFunctions.PBClone(lstr_audit_details);
					}
				} while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0));
				// The cursor is closed before the next list is built on the same sqlca.
				DB.PBSQL.Close(rtthis, audit_cursor);
				// Restarts numbering so the address list begins at position 1.
				ll_cnt = (PBInt)0;
				// Reads every address linked to the person through sr_name_addrs.
				address_cursor = new DBCursor("__DBVARPrefix_c1", new[]
				{
					"   select addr.address_id,addr.house_number,addr.house_no_suffix,addr.street_name,addr.type_name,   addr.locality_name,addr.postcode,addr.property_no,addr.gis_x_coord,addr.gis_y_coord,   addr.address_ctr,addr.melway_map,addr.melway_ref" + "    from sr_name_addrs,sr_new_address addr" + "    where sr_name_addrs.name_id = ", "" + "    and sr_name_addrs.address_id = addr.address_id "
				}, new IPBValue[]
				{
					name_id
				}, c__traveller.GetCurrentApplication().sqlca);
				// Both branches build the same cursor, keyed by name_id through the sr_name_addrs
				// link table.
				if (address_cursor == null)
				{
					address_cursor = new DBCursor("__DBVARPrefix_c1", new[]
					{
						"   select addr.address_id,addr.house_number,addr.house_no_suffix,addr.street_name,addr.type_name,   addr.locality_name,addr.postcode,addr.property_no,addr.gis_x_coord,addr.gis_y_coord,   addr.address_ctr,addr.melway_map,addr.melway_ref" + "    from sr_name_addrs,sr_new_address addr" + "    where sr_name_addrs.name_id = ", "" + "    and sr_name_addrs.address_id = addr.address_id "
					}, new IPBValue[]
					{
						name_id
					}, c__traveller.GetCurrentApplication().sqlca);
				}
				// Opened on sqlca, like the audit cursor.
				DB.PBSQL.Open(rtthis, address_cursor);
				do
				{
					// Thirteen slots. address_id and address_ctr are Longs and the rest are
					// strings, matching the select list.
					lva_values = new IPBValue[]
					{
						ll_address_id,
						ls_hno1,
						ls_hno2,
						ls_street,
						ls_type,
						ls_locality,
						ls_postc,
						ls_prop_no,
						ls_gis_x,
						ls_gis_y,
						ll_address_ctr,
						ls_mapmel,
						ls_melref
					};
					DB.PBSQL.Fetch(rtthis, address_cursor, new DB.DBStatement(new DB.DBOutputVarInfo[]
					{
						new DB.DBOutputVarInfo(false),
						new DB.DBOutputVarInfo(false),
						new DB.DBOutputVarInfo(false),
						new DB.DBOutputVarInfo(false),
						new DB.DBOutputVarInfo(false),
						new DB.DBOutputVarInfo(false),
						new DB.DBOutputVarInfo(false),
						new DB.DBOutputVarInfo(false),
						new DB.DBOutputVarInfo(false),
						new DB.DBOutputVarInfo(false),
						new DB.DBOutputVarInfo(false),
						new DB.DBOutputVarInfo(false),
						new DB.DBOutputVarInfo(false)
					}, DB.DBFetchDirection.Next), new[]
					{
						PBDataType.Long,
						PBDataType.String,
						PBDataType.String,
						PBDataType.String,
						PBDataType.String,
						PBDataType.String,
						PBDataType.String,
						PBDataType.String,
						PBDataType.String,
						PBDataType.String,
						PBDataType.Long,
						PBDataType.String,
						PBDataType.String
					}, lva_values);
					// The address fields are stored as fetched, with no null-to-empty conversion,
					// unlike the person's own fields.
					ll_address_id = (PBLong)lva_values[0];
					ls_hno1 = (PBString)lva_values[1];
					ls_hno2 = (PBString)lva_values[2];
					ls_street = (PBString)lva_values[3];
					ls_type = (PBString)lva_values[4];
					ls_locality = (PBString)lva_values[5];
					ls_postc = (PBString)lva_values[6];
					ls_prop_no = (PBString)lva_values[7];
					ls_gis_x = (PBString)lva_values[8];
					ls_gis_y = (PBString)lva_values[9];
					ll_address_ctr = (PBLong)lva_values[10];
					ls_mapmel = (PBString)lva_values[11];
					ls_melref = (PBString)lva_values[12];
					// As in the audit loop, only a fetch that returns 0 adds an element.
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
					{
						ll_cnt++;
						lstr_address_details.address_id = ll_address_id;
						lstr_address_details.house_number = ls_hno1;
						lstr_address_details.house_suffix = ls_hno2;
						lstr_address_details.street_name = ls_street;
						lstr_address_details.street_type = ls_type;
						lstr_address_details.locality = ls_locality;
						lstr_address_details.postcode = ls_postc;
						lstr_address_details.property_no = ls_prop_no;
						lstr_address_details.gis_x_coord = ls_gis_x;
						lstr_address_details.gis_y_coord = ls_gis_y;
						lstr_address_details.address_ctr = ll_address_ctr;
						lstr_address_details.melway_map = ls_mapmel;
						lstr_address_details.melway_ref = ls_melref;
						((PBArray)lstr_name_details.address_det)[lstr_name_details.address_det.Extend((int)ll_cnt)] = (c__address_details)PBSystemFunctions.PBClone(lstr_address_details);
					}
				} while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0));
				// Closed before the request cursor reuses sqlca.
				DB.PBSQL.Close(rtthis, address_cursor);
				// Restarts numbering for both req_dets and lla_req_ids.
				ll_cnt = (PBInt)0;
				// Reads requests the person is named on, limited to request types whose data group
				// equals the caller's data group.
				request_cursor = new DBCursor("__DBVARPrefix_c2", new[]
				{
					"   select sr_req_names.request_id,r.service_code,r.request_code,r.function_code,request_time,booked_time,status_time,finalised_ind,responsible_code,   sr_req_names.name_type,status_code" + "    from sr_req_names,sr_requests r,sr_data_service d" + "    where sr_req_names.request_id = r.request_id and" + "    r.service_code = d.service_code and" + "    r.request_code = d.request_code and" + "    d.data_group = ", " and" + "    sr_req_names.name_id = ", " "
				}, new IPBValue[]
				{
					ls_datagroup,
					name_id
				}, c__traveller.GetCurrentApplication().sqlca);
				// Both branches build the same cursor. It binds ls_datagroup first and name_id
				// second, matching the order of the two placeholders.
				if (request_cursor == null)
				{
					request_cursor = new DBCursor("__DBVARPrefix_c2", new[]
					{
						"   select sr_req_names.request_id,r.service_code,r.request_code,r.function_code,request_time,booked_time,status_time,finalised_ind,responsible_code,   sr_req_names.name_type,status_code" + "    from sr_req_names,sr_requests r,sr_data_service d" + "    where sr_req_names.request_id = r.request_id and" + "    r.service_code = d.service_code and" + "    r.request_code = d.request_code and" + "    d.data_group = ", " and" + "    sr_req_names.name_id = ", " "
					}, new IPBValue[]
					{
						ls_datagroup,
						name_id
					}, c__traveller.GetCurrentApplication().sqlca);
				}
				// While this cursor is open, only lpjtransobj is used for other queries. A select
				// on sqlca here would change SQLCode and end or extend this loop early.
				DB.PBSQL.Open(rtthis, request_cursor);
				// Each row triggers up to four single-row lookups and two nested cursors, all on
				// lpjtransobj.
				do
				{
					// Eleven slots. The three dates are DateTimes, request_id is a Long and the
					// rest are strings.
					lva_values = new IPBValue[]
					{
						ll_request_id,
						ls_service,
						ls_request,
						ls_function,
						ldt_request_date,
						ldt_due_date,
						ldt_status_date,
						ls_final_ind,
						ls_officer,
						ls_name_type,
						ls_status
					};
					DB.PBSQL.Fetch(rtthis, request_cursor, new DB.DBStatement(new DB.DBOutputVarInfo[]
					{
						new DB.DBOutputVarInfo(false),
						new DB.DBOutputVarInfo(false),
						new DB.DBOutputVarInfo(false),
						new DB.DBOutputVarInfo(false),
						new DB.DBOutputVarInfo(false),
						new DB.DBOutputVarInfo(false),
						new DB.DBOutputVarInfo(false),
						new DB.DBOutputVarInfo(false),
						new DB.DBOutputVarInfo(false),
						new DB.DBOutputVarInfo(false),
						new DB.DBOutputVarInfo(false)
					}, DB.DBFetchDirection.Next), new[]
					{
						PBDataType.Long,
						PBDataType.String,
						PBDataType.String,
						PBDataType.String,
						PBDataType.DateTime,
						PBDataType.DateTime,
						PBDataType.DateTime,
						PBDataType.String,
						PBDataType.String,
						PBDataType.String,
						PBDataType.String
					}, lva_values);
					// ls_officer receives responsible_code and ls_status receives status_code,
					// both used in the lookups below.
					ll_request_id = (PBLong)lva_values[0];
					ls_service = (PBString)lva_values[1];
					ls_request = (PBString)lva_values[2];
					ls_function = (PBString)lva_values[3];
					ldt_request_date = (PBDateTime)lva_values[4];
					ldt_due_date = (PBDateTime)lva_values[5];
					ldt_status_date = (PBDateTime)lva_values[6];
					ls_final_ind = (PBString)lva_values[7];
					ls_officer = (PBString)lva_values[8];
					ls_name_type = (PBString)lva_values[9];
					ls_status = (PBString)lva_values[10];
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
					{
						// Request ids are also kept in lla_req_ids, in the same order as req_dets.
						ll_cnt++;
						((PBArray)lla_req_ids)[((PBUnboundedArray)lla_req_ids).Extend((int)ll_cnt)] = ll_request_id;
						// The shared buffer carries values from the previous request. status_code
						// and status are reset below, and every other field is overwritten on each
						// pass.
						lstr_request_details.request_id = ll_request_id;
						lstr_request_details.request_datetime = ldt_request_date;
						lstr_request_details.due_datetime = ldt_due_date;
						lstr_request_details.status_datetime = ldt_status_date;
						lstr_request_details.finalised_ind = ls_final_ind;
						// Reset so that a request with no status, or a failed lookup, gets empty
						// strings instead of the previous request's values.
						lstr_request_details.status_code = "";
						lstr_request_details.status = "";
						// The status description is set only when there is a status code and its
						// lookup succeeds.
						if (!(PBSystemFunctions.IsNull(ls_status) | ls_status == ""))
						{
							lstr_request_details.status_code = ls_status;
							// Single slot for status_name.
							lva_values = new IPBValue[]
							{
								ls_status_desc
							};
							DB.PBSQL.Select(rtthis, new DB.DBStatement(new DB.DBStatement(new[]
							{
								"select status_name" + "     from sr_status_types" + "    where status_code = ", " "
							}, new IPBValue[]
							{
								ls_status
							}), new DB.DBOutputVarInfo[]
							{
								new DB.DBOutputVarInfo(false)
							}), new IPBValue[]
							{
								ls_status
							}, lva_values, new[]
							{
								PBDataType.String
							}, lpjtransobj);
							// The description is read back but used only when lpjtransobj reports
							// success.
							ls_status_desc = (PBString)lva_values[0];
							if (lpjtransobj.SQLCode == 0)
							{
								lstr_request_details.status = ls_status_desc;
							}
						}
						// ls_status_desc is scratch space for each lookup. It is cleared first, so
						// a field whose lookup is skipped gets an empty string.
						ls_status_desc = "";
						// Single slot for service_name.
						lva_values = new IPBValue[]
						{
							ls_status_desc
						};
						// Only the service code is needed here. SQLCode is not checked; a null or
						// missing name is turned into an empty string below.
						DB.PBSQL.Select(rtthis, new DB.DBStatement(new DB.DBStatement(new[]
						{
							"select service_name" + "     from sr_service_types" + "    where service_code = ", " "
						}, new IPBValue[]
						{
							ls_service
						}), new DB.DBOutputVarInfo[]
						{
							new DB.DBOutputVarInfo(false)
						}), new IPBValue[]
						{
							ls_service
						}, lva_values, new[]
						{
							PBDataType.String
						}, lpjtransobj);
						// The null check below turns a missing name into an empty string.
						ls_status_desc = (PBString)lva_values[0];
						if (PBSystemFunctions.IsNull(ls_status_desc))
						{
							ls_status_desc = "";
						}
						lstr_request_details.service_name = ls_status_desc;
						ls_status_desc = "";
						// Single slot for request_name.
						lva_values = new IPBValue[]
						{
							ls_status_desc
						};
						// Request names are keyed by the pair of service code and request code.
						DB.PBSQL.Select(rtthis, new DB.DBStatement(new DB.DBStatement(new[]
						{
							"select request_name" + "     from sr_request_types" + "    where service_code = ", "" + "    and request_code = ", "" + " "
						}, new IPBValue[]
						{
							ls_service,
							ls_request
						}), new DB.DBOutputVarInfo[]
						{
							new DB.DBOutputVarInfo(false)
						}), new IPBValue[]
						{
							ls_service,
							ls_request
						}, lva_values, new[]
						{
							PBDataType.String
						}, lpjtransobj);
						// Null is turned into an empty string, as for the service name.
						ls_status_desc = (PBString)lva_values[0];
						if (PBSystemFunctions.IsNull(ls_status_desc))
						{
							ls_status_desc = "";
						}
						lstr_request_details.request_name = ls_status_desc;
						ls_status_desc = "";
						// Without a function code, the lookup is skipped and function_name is set
						// to an empty string.
						if (!(PBSystemFunctions.IsNull(ls_function) | ls_function == ""))
						{
							// Single slot for function_name.
							lva_values = new IPBValue[]
							{
								ls_status_desc
							};
							// Function names need all three codes: service, request and function.
							DB.PBSQL.Select(rtthis, new DB.DBStatement(new DB.DBStatement(new[]
							{
								"select function_name" + "     from sr_request_fncts" + "    where service_code = ", "" + "    and request_code = ", "" + "    and function_code = ", "" + " "
							}, new IPBValue[]
							{
								ls_service,
								ls_request,
								ls_function
							}), new DB.DBOutputVarInfo[]
							{
								new DB.DBOutputVarInfo(false)
							}), new IPBValue[]
							{
								ls_service,
								ls_request,
								ls_function
							}, lva_values, new[]
							{
								PBDataType.String
							}, lpjtransobj);
							ls_status_desc = (PBString)lva_values[0];
							if (PBSystemFunctions.IsNull(ls_status_desc))
							{
								ls_status_desc = "";
							}
						}
						// Receives either the looked-up name or the cleared value from the
						// previous line.
						lstr_request_details.function_name = ls_status_desc;
						ls_status_desc = "";
						ls_surname = "";
						ls_given_names = "";
						// Two slots for the officer's surname and given names.
						lva_values = new IPBValue[]
						{
							ls_surname,
							ls_given_names
						};
						// The person's surname and given names are already copied into the result.
						// This lookup reuses the variables for the responsible officer.
						DB.PBSQL.Select(rtthis, new DB.DBStatement(new DB.DBStatement(new[]
						{
							"select surname,given_names" + "     from sr_responsible" + "    where responsible_code = ", " "
						}, new IPBValue[]
						{
							ls_officer
						}), new DB.DBOutputVarInfo[]
						{
							new DB.DBOutputVarInfo(false),
							new DB.DBOutputVarInfo(false)
						}), new IPBValue[]
						{
							ls_officer
						}, lva_values, new[]
						{
							PBDataType.String,
							PBDataType.String
						}, lpjtransobj);
						// If the officer has no row or null names, both values become empty
						// strings, and the trimmed name below is empty.
						ls_surname = (PBString)lva_values[0];
						ls_given_names = (PBString)lva_values[1];
						if (PBSystemFunctions.IsNull(ls_surname))
						{
							ls_surname = "";
						}
						if (PBSystemFunctions.IsNull(ls_given_names))
						{
							ls_given_names = "";
						}
						// Trim removes the extra space when one of the officer's names is empty.
						// For example, given names "Ann" with an empty surname gives "Ann".
						ls_status_desc = PBSystemFunctions.Trim(ls_given_names + " " + ls_surname);
						lstr_request_details.officer_responsible_name = ls_status_desc;
						ls_status_desc = "";
						// Text parts are joined in part_no order into one description.
						part_cursor = new DBCursor("__DBVARPrefix_c3", new[]
						{
							"select part_text from sr_req_det_texts" + "    where request_id = ", " order by request_id,part_no asc "
						}, new IPBValue[]
						{
							ll_request_id
						}, lpjtransobj);
						// Both branches build the same cursor on lpjtransobj, keyed by the current
						// request id.
						if (part_cursor == null)
						{
							part_cursor = new DBCursor("__DBVARPrefix_c3", new[]
							{
								"select part_text from sr_req_det_texts" + "    where request_id = ", " order by request_id,part_no asc "
							}, new IPBValue[]
							{
								ll_request_id
							}, lpjtransobj);
						}
						// This nested cursor ends on lpjtransobj.SQLCode, so it does not touch the
						// sqlca code that the outer request loop tests.
						DB.PBSQL.Open(rtthis, part_cursor);
						do
						{
							// Single slot for part_text.
							lva_values = new IPBValue[]
							{
								ls_status_desc
							};
							DB.PBSQL.Fetch(rtthis, part_cursor, new DB.DBStatement(new DB.DBOutputVarInfo[]
							{
								new DB.DBOutputVarInfo(false)
							}, DB.DBFetchDirection.Next), new[]
							{
								PBDataType.String
							}, lva_values);
							// Null parts add nothing. For example, parts "Broken ", null and
							// "gate" join into "Broken gate".
							ls_status_desc = (PBString)lva_values[0];
							if (lpjtransobj.SQLCode == 0)
							{
								if (PBSystemFunctions.IsNull(ls_status_desc))
								{
									ls_status_desc = "";
								}
								// ls_ref_key builds the text for one request. It is cleared after
								// each encode, so text from one request does not carry over to the
								// next.
								ls_ref_key += ls_status_desc;
							}
						} while (!(lpjtransobj.SQLCode != 0));
						// Must be closed before the same request's comment cursor opens on
						// lpjtransobj.
						DB.PBSQL.Close(rtthis, part_cursor);
						// The joined description is base64-encoded before it is returned.
						lstr_request_details.request_description = c__f_encode_base64_string.f_encode_base64_string(ls_ref_key);
						// Cleared so the comment text for this request starts from nothing.
						ls_ref_key = "";
						ls_status_desc = "";
						// Comments are keyed by the request number as a string. For example,
						// request id 1234 is matched with key_code "1234".
						ls_request_no = PBSystemFunctions.String(ll_request_id);
						// Comments on this request (key_class 'R', keyed by the request number as
						// a string), newest first. Comments whose responsible code has no
						// sr_responsible row are left out by the join.
						comment_cursor = new DBCursor("__DBVARPrefix_c4", new[]
						{
							"declare C1 cursor for" + "    select sr_comments.key_date,sr_comments.key_time,sr_comments.responsible_code,sr_comments.comment_txt,sr_responsible.surname,sr_responsible.given_names" + "    from sr_comments,sr_responsible" + "    where sr_comments.responsible_code = sr_responsible.responsible_code" + "    and sr_comments.key_code = ", "" + "    and sr_comments.key_class = 'R'" + "    order by sr_comments.key_time desc "
						}, new IPBValue[]
						{
							ls_request_no
						}, lpjtransobj);
						// Both branches build the same cursor on lpjtransobj. Its text starts with
						// a declare clause, unlike the other cursors.
						if (comment_cursor == null)
						{
							comment_cursor = new DBCursor("__DBVARPrefix_c4", new[]
							{
								"declare C1 cursor for" + "    select sr_comments.key_date,sr_comments.key_time,sr_comments.responsible_code,sr_comments.comment_txt,sr_responsible.surname,sr_responsible.given_names" + "    from sr_comments,sr_responsible" + "    where sr_comments.responsible_code = sr_responsible.responsible_code" + "    and sr_comments.key_code = ", "" + "    and sr_comments.key_class = 'R'" + "    order by sr_comments.key_time desc "
							}, new IPBValue[]
							{
								ls_request_no
							}, lpjtransobj);
						}
						// Also ends on lpjtransobj.SQLCode. The part cursor is already closed at
						// this point.
						DB.PBSQL.Open(rtthis, comment_cursor);
						do
						{
							// Six slots: the date, the time, the responsible code, the comment
							// text and the commenter's surname and given names.
							lva_values = new IPBValue[]
							{
								ldt_comment_date,
								ldt_time1,
								ls_cmt_resp_code,
								ls_comment,
								ls_cmt_surname,
								ls_cmt_given_names
							};
							DB.PBSQL.Fetch(rtthis, comment_cursor, new DB.DBStatement(new DB.DBOutputVarInfo[]
							{
								new DB.DBOutputVarInfo(false),
								new DB.DBOutputVarInfo(false),
								new DB.DBOutputVarInfo(false),
								new DB.DBOutputVarInfo(false),
								new DB.DBOutputVarInfo(false),
								new DB.DBOutputVarInfo(false)
							}, DB.DBFetchDirection.Next), new[]
							{
								PBDataType.DateTime,
								PBDataType.DateTime,
								PBDataType.String,
								PBDataType.String,
								PBDataType.String,
								PBDataType.String
							}, lva_values);
							// ls_cmt_resp_code is fetched but not used in the text that is built.
							ldt_comment_date = (PBDateTime)lva_values[0];
							ldt_time1 = (PBDateTime)lva_values[1];
							ls_cmt_resp_code = (PBString)lva_values[2];
							ls_comment = (PBString)lva_values[3];
							ls_cmt_surname = (PBString)lva_values[4];
							ls_cmt_given_names = (PBString)lva_values[5];
							if (lpjtransobj.SQLCode == 0)
							{
								// Each comment adds a header of the form "dd-mmm-yy @ hh:mm AM/PM
								// by Given Surname", then a CRLF, the comment text and another
								// CRLF. The date comes from key_date and the time from key_time.
								ld_comment_date = PBSystemFunctions.Date(ldt_comment_date);
								// The date part is added first, then " @ " and the time.
								ls_status_desc = PBSystemFunctions.String(ld_comment_date, "dd-mmm-yy");
								ls_ref_key += ls_status_desc;
								lt_comment_time = PBSystemFunctions.Time(ldt_time1);
								// With AM/PM in the format, hours are on the 12-hour clock. For
								// example, a key_time of 14:05 gives "02:05 PM".
								ls_status_desc = PBSystemFunctions.String(lt_comment_time, "hh:mm AM/PM");
								ls_ref_key = ls_ref_key + " @ " + ls_status_desc;
								if (PBSystemFunctions.IsNull(ls_cmt_surname))
								{
									ls_cmt_surname = "";
								}
								if (PBSystemFunctions.IsNull(ls_cmt_given_names))
								{
									ls_cmt_given_names = "";
								}
								if (PBSystemFunctions.IsNull(ls_comment))
								{
									ls_comment = "";
								}
								// Given names come before the surname, matching the officer name.
								// Nothing trims this text, so an empty given name leaves a leading
								// space before the surname.
								ls_ref_key = ls_ref_key + " by " + ls_cmt_given_names + " " + ls_cmt_surname + "\r\n" + ls_comment + "\r\n";
							}
						} while (!(lpjtransobj.SQLCode != 0));
						// Closed before the next request row, whose part and comment cursors are
						// opened again on lpjtransobj.
						DB.PBSQL.Close(rtthis, comment_cursor);
						// The comments text is base64-encoded like the description.
						lstr_request_details.request_comments = c__f_encode_base64_string.f_encode_base64_string(ls_ref_key);
						// Cleared so the next request's description starts empty.
						ls_ref_key = "";
						((PBArray)lstr_name_details.req_dets)[lstr_name_details.req_dets.Extend((int)ll_cnt)] = (c__request_details)PBSystemFunctions.PBClone(lstr_request_details);
					}
				} while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0));
				// The request cursor stays open until all nested lookups for the last row are
				// done.
				DB.PBSQL.Close(rtthis, request_cursor);
				// The property system is queried only if its connection succeeds, it reports type
				// "P", and the person has a positive name_ctr.
				lstr_db_connection_result = (c__db_connection_result)PBSystemFunctions.PBClone(ws_connect_prop_sys());
				// Only ws_status of the connection result is used. istr_property_sys and
				// proptransobj are instance members read in the test below.
				ll_status = lstr_db_connection_result.ws_status;
				// Both sides of & are evaluated. The test passes only when the status is 0, the
				// property-system type is "P" and name_ctr is at least 1.
				if (ll_status == 0 && (istr_property_sys == "P" & ll_name_ctr > 0))
				{
					// Restarts numbering for lla_animals.
					ll_cnt = (PBInt)0;
					// Animal numbers are collected first and each is read afterwards. The detail
					// select runs on proptransobj, so running it inside this fetch loop would
					// overwrite the SQLCode that ends the loop.
					animal_cursor = new DBCursor("__DBVARPrefix_c5", new[]
					{
						"select key1 from nucassociation where association_type = 'AniOwner' and key2 = ", " "
					}, new IPBValue[]
					{
						ll_name_ctr
					}, proptransobj);
					// Both branches build the same cursor on proptransobj. It matches the person's
					// name_ctr against key2 of 'AniOwner' associations.
					if (animal_cursor == null)
					{
						animal_cursor = new DBCursor("__DBVARPrefix_c5", new[]
						{
							"select key1 from nucassociation where association_type = 'AniOwner' and key2 = ", " "
						}, new IPBValue[]
						{
							ll_name_ctr
						}, proptransobj);
					}
					// This loop stops on proptransobj.SQLCode, not on sqlca.
					DB.PBSQL.Open(rtthis, animal_cursor);
					do
					{
						// Single Long slot for key1, the animal number.
						lva_values = new IPBValue[]
						{
							ll_animal_no
						};
						DB.PBSQL.Fetch(rtthis, animal_cursor, new DB.DBStatement(new DB.DBOutputVarInfo[]
						{
							new DB.DBOutputVarInfo(false)
						}, DB.DBFetchDirection.Next), new[]
						{
							PBDataType.Long
						}, lva_values);
						ll_animal_no = (PBLong)lva_values[0];
						// Each successful fetch appends at the next position, so lla_animals stays
						// dense from 1 upward.
						if (proptransobj.SQLCode == 0)
						{
							ll_cnt++;
							((PBArray)lla_animals)[((PBUnboundedArray)lla_animals).Extend((int)ll_cnt)] = ll_animal_no;
						}
					} while (!(proptransobj.SQLCode != 0));
					// The cursor must be closed before the detail selects run on the same
					// proptransobj.
					DB.PBSQL.Close(rtthis, animal_cursor);
					// No association rows means no detail selects and an empty animal_dets.
					if (PBSystemFunctions.UpperBound(lla_animals) > 0)
					{
						// ll_cnt is both the index into lla_animals and the position written into
						// animal_dets. It advances whether or not the detail select succeeds.
						ll_cnt = (PBInt)1;
						while (ll_cnt <= PBSystemFunctions.UpperBound(lla_animals))
						{
							// Example: with lla_animals holding 10, 20 and 30 and the select for
							// 20 failing, details are written at positions 1 and 3 and nothing is
							// written at position 2.
							ll_animal_no = (PBLong)((PBArray)lla_animals)[ll_cnt];
							// Twelve slots in select order. DOB is a DateTime, Age is a Long, and
							// all others are strings. ls_status is reused here for the animal's
							// disposal status.
							lva_values = new IPBValue[]
							{
								ls_animal_type,
								ls_licence_no,
								ldt_dob,
								ll_age,
								ls_status,
								ls_animal_name,
								ls_desexed,
								ls_breed,
								ls_colour,
								ls_class,
								ls_gender,
								ls_chip
							};
							// Null date of birth and age come back as 0. Null licence and chip
							// numbers come back as empty strings. Gender codes M and F become
							// words, and any other code is null.
							DB.PBSQL.Select(rtthis, new DB.DBStatement(new DB.DBStatement(new[]
							{
								"select 'Animal Type' = animal_type," + "'Licence No' = ISNULL (licence_no,'')," + "'DOB' = ISNULL (ani.date_of_birth,0)," + "'Age' = ISNULL (datediff (Year,ani.date_of_birth,getdate ()),0)  ," + "'Status' = disposal_desc," + "'Animal Name' = animal_name," + "'DeSexed' = desexed," + "'Breed' = brd.description," + "'Colour' = clr.description," + "'Class' = cla.description   ," + "'Gender' = (case ani.gender when 'M' then 'Male' when 'F' then 'Female' else Null end)  ," + "'Chip No' = ISNULL (chip_no,'')" + "    from animaster ani with (nolock)" + "   left outer join nucdescriptor clr with (nolock)" + "on clr.descriptor_type = '#aniclr' and clr.descriptor_value = colour_desc" + "    left outer join nucdescriptor brd with (nolock)" + "ON brd.descriptor_type = '#anibrd' AND brd.descriptor_value = breed_desc" + "    left outer join nucdescriptor cla with (nolock)" + "ON cla.descriptor_type = '#anicls' AND cla.descriptor_value = animal_class" + "    where ani.animal_ctr = ", " "
							}, new IPBValue[]
							{
								ll_animal_no
							}), new DB.DBOutputVarInfo[]
							{
								new DB.DBOutputVarInfo(false),
								new DB.DBOutputVarInfo(false),
								new DB.DBOutputVarInfo(false),
								new DB.DBOutputVarInfo(false),
								new DB.DBOutputVarInfo(false),
								new DB.DBOutputVarInfo(false),
								new DB.DBOutputVarInfo(false),
								new DB.DBOutputVarInfo(false),
								new DB.DBOutputVarInfo(false),
								new DB.DBOutputVarInfo(false),
								new DB.DBOutputVarInfo(false),
								new DB.DBOutputVarInfo(false)
							}), new IPBValue[]
							{
								ll_animal_no
							}, lva_values, new[]
							{
								PBDataType.String,
								PBDataType.String,
								PBDataType.DateTime,
								PBDataType.Long,
								PBDataType.String,
								PBDataType.String,
								PBDataType.String,
								PBDataType.String,
								PBDataType.String,
								PBDataType.String,
								PBDataType.String,
								PBDataType.String
							}, proptransobj);
							// The read-back order follows the column aliases from Animal Type to
							// Chip No.
							ls_animal_type = (PBString)lva_values[0];
							ls_licence_no = (PBString)lva_values[1];
							ldt_dob = (PBDateTime)lva_values[2];
							ll_age = (PBLong)lva_values[3];
							ls_status = (PBString)lva_values[4];
							ls_animal_name = (PBString)lva_values[5];
							ls_desexed = (PBString)lva_values[6];
							ls_breed = (PBString)lva_values[7];
							ls_colour = (PBString)lva_values[8];
							ls_class = (PBString)lva_values[9];
							ls_gender = (PBString)lva_values[10];
							ls_chip = (PBString)lva_values[11];
							// A failed select writes nothing for this animal, but ll_cnt still
							// advances below.
							if (proptransobj.SQLCode == 0)
							{
								// The animal number is returned as a string, for example 10
								// becomes "10".
								lstr_animal_details.animal_no = PBSystemFunctions.String(ll_animal_no);
								lstr_animal_details.animal_type = ls_animal_type;
								lstr_animal_details.licence_no = ls_licence_no;
								// Only the date part of the date of birth is returned, and the age
								// is returned as a string.
								lstr_animal_details.dob = PBSystemFunctions.Date(ldt_dob);
								// Age comes from DATEDIFF in years, which counts year boundaries
								// crossed between the birth date and the current date.
								lstr_animal_details.age = PBSystemFunctions.String(ll_age);
								lstr_animal_details.status = ls_status;
								lstr_animal_details.animal_name = ls_animal_name;
								lstr_animal_details.desexed = ls_desexed;
								lstr_animal_details.breed = ls_breed;
								lstr_animal_details.colour = ls_colour;
								lstr_animal_details.@class = ls_class;
								lstr_animal_details.gender = ls_gender;
								lstr_animal_details.chip_no = ls_chip;
								((PBArray)lstr_name_details.animal_dets)[lstr_name_details.animal_dets.Extend((int)ll_cnt)] = (c__animal_details)PBSystemFunctions.PBClone(lstr_animal_details);
							}
							// The increment sits outside the success branch, so the loop always
							// advances and ends after the last stored number.
							ll_cnt++;
						}
					}
				}
			}
			// Stop runs on every validated path, including when the person's record was not found,
			// which pairs it with the earlier Start.
			DB.PBSQL.Stop(rtthis, lpjtransobj);
		}
		// The same object is returned on every path. Which parts are filled depends on how far the
		// steps above got.
		return lstr_name_details;
	}
}
