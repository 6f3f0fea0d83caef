/*
 * Returns a list of service-request actions for a user, selected by a stored filter and an
 * optional date range, after a login check. Bad credentials return only the login status and
 * message. Otherwise a second transaction is connected with the same settings as sqlca, and
 * settings, the caller's responsible record and the filter are read. The decoded filter values
 * become a chain of quoted SQL conditions, which is appended to a fixed 48-column join and run as
 * a dynamic cursor on sqlca. Each fetched row fills a reused detail object, looks up display names
 * through the second transaction, and is stored into the list. The second transaction is stopped
 * before returning.
 */
using Sybase.PowerBuilder.Web.Controls;
using Sybase.PowerBuilder;

using System;
using System.ComponentModel;
using Sybase.PowerBuilder.Interop;

public partial class c__ws_elrilin_action: PBNonVisualObject {
	[PBFunctionAttribute("ws_get_action_intray", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__action_intray_list ws_get_action_intray(PBString user_id,PBString password,PBString data_group,PBLong filter_no,PBDate from_date,PBDate to_date) {
		PBLong l_ws_status = PBLong.DefaultValue;
		PBLong l_cnt_resp = PBLong.DefaultValue;
		PBLong l_request_id = PBLong.DefaultValue;
		// Serves two uses in turn: it counts officer codes while the group cursor fills the member
		// array, then it is reset to 1 as the index for joining those codes.
		PBLong l_cnt_min_action = PBLong.DefaultValue;
		PBLong l_action_id = PBLong.DefaultValue;
		PBLong l_address_id = PBLong.DefaultValue;
		PBLong l_location_id = PBLong.DefaultValue;
		// Number of detail entries stored so far; each fetched row raises it by one and the list
		// array is extended to that position.
		PBLong l_cnt = PBLong.DefaultValue;
		// Position of the first "and" in the filter text, used to cut the leading connector before
		// WHERE is added.
		PBLong l_start_pos = PBLong.DefaultValue;
		// Holds sqlca.SQLCode right after each cursor fetch, so the loop condition does not depend
		// on any later database call in the loop body.
		PBLong l_fetch_code = PBLong.DefaultValue;
		PBString l_comment = PBString.DefaultValue;
		PBString l_filter_data = PBString.DefaultValue;
		// Values decoded from the filter row, read by fixed 1-based positions; position 9 is never
		// read here.
		PBUnboundedStringArray filter_parameters = new PBUnboundedStringArray();
		PBString responsible_code = PBString.DefaultValue;
		PBString l_level_no = PBString.DefaultValue;
		PBString l_computer_point = PBString.DefaultValue;
		PBString division_code = PBString.DefaultValue;
		PBString department_code = PBString.DefaultValue;
		PBString member_responsible_code = PBString.DefaultValue;
		PBString finalised_indicator_filter = PBString.DefaultValue;
		PBString time_filter = PBString.DefaultValue;
		PBString task_code = PBString.DefaultValue;
		PBString action_priority_code = PBString.DefaultValue;
		PBString l_user_level = PBString.DefaultValue;
		PBString service_provider = PBString.DefaultValue;
		PBString service_provider_notified = PBString.DefaultValue;
		PBString mgr_responsible_code = PBString.DefaultValue;
		PBString action_responsible = PBString.DefaultValue;
		PBString language_code = PBString.DefaultValue;
		PBString status_code = PBString.DefaultValue;
		PBString service_code = PBString.DefaultValue;
		PBString request_code = PBString.DefaultValue;
		PBString function_code = PBString.DefaultValue;
		PBString reason_escalated = PBString.DefaultValue;
		PBString outcome_reason_code = PBString.DefaultValue;
		PBString requested_action_flag = PBString.DefaultValue;
		PBString l_date_field = PBString.DefaultValue;
		PBString l_filter_share = PBString.DefaultValue;
		// Officer codes of the filter's group, filled only when a shared filter ("R") has the
		// all-members marker.
		PBUnboundedStringArray member_responsible_array = new PBUnboundedStringArray();
		PBString l_item = PBString.DefaultValue;
		PBString l_group_code = PBString.DefaultValue;
		// Built as a chain of " and (...)" clauses; the first connector is later stripped and
		// replaced by WHERE.
		PBString action_filter_sql = PBString.DefaultValue;
		PBString action_retrieve_sql = PBString.DefaultValue;
		// Comma-separated, quoted officer codes for the IN clause; for codes A1 and B2 it becomes
		// "'A1', 'B2'".
		PBString l_responsible_codes = PBString.DefaultValue;
		PBString in_time_ind = PBString.DefaultValue;
		PBString escalated_ind = PBString.DefaultValue;
		PBString finalised_ind = PBString.DefaultValue;
		PBString action_format_w_filter = PBString.DefaultValue;
		PBString l_dbms_type = PBString.DefaultValue;
		PBString user_system_type = PBString.DefaultValue;
		PBString def_system_type = PBString.DefaultValue;
		PBString l_assign_name = PBString.DefaultValue;
		PBString l_cust_surname = PBString.DefaultValue;
		PBString l_cust_given_name = PBString.DefaultValue;
		PBString l_service_code = PBString.DefaultValue;
		PBString l_provider = PBString.DefaultValue;
		PBString l_provider_notified = PBString.DefaultValue;
		PBString l_guy_surname = PBString.DefaultValue;
		PBString l_guy_given_name = PBString.DefaultValue;
		PBString l_div_code = PBString.DefaultValue;
		PBString l_refer_no = PBString.DefaultValue;
		PBString l_user_id2 = PBString.DefaultValue;
		PBString l_posted_ind = PBString.DefaultValue;
		PBString l_cust_address_house_no = PBString.DefaultValue;
		PBString l_cust_address_street = PBString.DefaultValue;
		PBString l_cust_address_type = PBString.DefaultValue;
		PBString l_cust_address_locality = PBString.DefaultValue;
		PBString l_loc_house_no = PBString.DefaultValue;
		PBString l_loc_street = PBString.DefaultValue;
		PBString l_loc_type = PBString.DefaultValue;
		PBString l_loc_locality = PBString.DefaultValue;
		PBString l_status_code = PBString.DefaultValue;
		PBString l_request_description = PBString.DefaultValue;
		PBString l_loc_house_suffix = PBString.DefaultValue;
		PBString l_cust_xcoord = PBString.DefaultValue;
		PBString l_cust_ycoord = PBString.DefaultValue;
		PBString l_loc_xcoord = PBString.DefaultValue;
		PBString l_loc_ycoord = PBString.DefaultValue;
		PBString l_facility_name = PBString.DefaultValue;
		PBString l_show_last_comment = PBString.DefaultValue;
		PBString l_action_comment = PBString.DefaultValue;
		PBString l_outcome_code = PBString.DefaultValue;
		PBString l_reason_assigned = PBString.DefaultValue;
		PBString l_officer_code = PBString.DefaultValue;
		PBString l_date_type = PBString.DefaultValue;
		PBDate l_ad = PBDate.DefaultValue;
		PBDate l_ld = PBDate.DefaultValue;
		PBDateTime l_actn_assign_date = PBDateTime.DefaultValue;
		PBDateTime l_actn_assign_time = PBDateTime.DefaultValue;
		PBDateTime l_actn_booked_date = PBDateTime.DefaultValue;
		PBDateTime l_actn_booked_time = PBDateTime.DefaultValue;
		PBDateTime l_req_request_date = PBDateTime.DefaultValue;
		PBDateTime l_req_request_time = PBDateTime.DefaultValue;
		PBDateTime l_outcome_time = PBDateTime.DefaultValue;
		PBBoolean l_validated = PBBoolean.DefaultValue;
		// Second database transaction, used for the per-row name lookups and the helper calls so
		// that they run apart from sqlca, which carries the open action cursor.
		PBTransaction l_DBTrans_def_DBtrans = null;
		// The value returned in every case; on the normal path its detail array grows by one entry
		// per fetched row.
		c__action_intray_list v_action_list = (c__action_intray_list)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_intray_list));
		// One detail object refilled for every fetched row; each row is stored as a PBClone of it
		// rather than as this shared instance.
		c__action_intray_details v_action_details = (c__action_intray_details)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_intray_details));
		c__login_result v_login_result = (c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		Sybase.PowerBuilder.DB.DBCursor my_curA = null;
		Sybase.PowerBuilder.DB.DBCursor my_cursor = null;
		Sybase.PowerBuilder.PBSessionBase l_session = null;
		// Scratch array for every SELECT and FETCH: the call fills it, and each slot is then cast
		// back into its own variable.
		Sybase.PowerBuilder.IPBValue[] l_outputs = null;
		//************************************************************
		//  PROGRAM            : ws_get_action_intray
		//
		//  DESCRIPTION        : returns service request actions assigned to a particular user. 
		//
		//  RETURN CODE        : Action List
		//************************************************************
		v_login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		// The login result is copied into locals so the failure branch can pass its status and
		// message to the list.
		l_validated = v_login_result.validated;
		l_ws_status = v_login_result.ws_status;
		l_comment = v_login_result.ws_message;
		// A failed login skips every database step and returns a list whose only content is the
		// status and message.
		if ((bool)(l_validated == new PBBoolean(false)))
		{
			v_action_list.ws_status = l_ws_status;
			v_action_list.ws_message = l_comment;
		}
		else
		{
			// The new transaction takes DBMS, database, server and DBParm from sqlca, so it
			// reaches the same database through a separate connection.
			l_DBTrans_def_DBtrans = (PBTransaction)base.CreateInstance(typeof(PBTransaction));
			l_DBTrans_def_DBtrans.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			l_DBTrans_def_DBtrans.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			l_DBTrans_def_DBtrans.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			l_DBTrans_def_DBtrans.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			l_session = Sybase.PowerBuilder.Web.PBSession.CurrentSession;
			// Connects the second transaction; it must be stopped at the end of this branch, which
			// happens whether or not a filter was found.
			Sybase.PowerBuilder.DB.PBSQL.Start(l_session.rtthis, l_DBTrans_def_DBtrans, (bool)c__traveller.GetCurrentApplication().FreeDBLibraries);
			// The DBMS type from sr_parameters later picks the date syntax: "O" uses TO_DATE,
			// anything else uses quoted yyyy-mm-dd literals.
			l_outputs = new Sybase.PowerBuilder.IPBValue[] { l_dbms_type };
			Sybase.PowerBuilder.DB.PBSQL.Select(l_session.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select dbms_type     from sr_parameters " }, (Sybase.PowerBuilder.IPBValue[])null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), (Sybase.PowerBuilder.IPBValue[])null, l_outputs, new PBDataType[] { PBDataType.STRING }, c__traveller.GetCurrentApplication().sqlca);
			l_dbms_type = (PBString)l_outputs[0];
			l_outputs = new Sybase.PowerBuilder.IPBValue[] { responsible_code, l_level_no, l_computer_point };
			// Matches the user id case-insensitively; the responsible code replaces the "*rstew*"
			// marker, level "8" forces the provider filter, and the computer point is the provider
			// used then.
			Sybase.PowerBuilder.DB.PBSQL.Select(l_session.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select responsible_code,level_no,computer_point     from sr_responsible    where upper (user_id)= upper (", ")" }, new Sybase.PowerBuilder.IPBValue[] { user_id }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { user_id }, l_outputs, new PBDataType[] { PBDataType.STRING, PBDataType.STRING, PBDataType.STRING }, c__traveller.GetCurrentApplication().sqlca);
			responsible_code = (PBString)l_outputs[0];
			l_level_no = (PBString)l_outputs[1];
			l_computer_point = (PBString)l_outputs[2];
			l_outputs = new Sybase.PowerBuilder.IPBValue[] { user_system_type };
			Sybase.PowerBuilder.DB.PBSQL.Select(l_session.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select ini_data     from sr_elrilin_ini    where upper (ini_group)= 'APPLICATION'    and upper (ini_name)= 'SYSTEMTYPE' " }, (Sybase.PowerBuilder.IPBValue[])null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), (Sybase.PowerBuilder.IPBValue[])null, l_outputs, new PBDataType[] { PBDataType.STRING }, c__traveller.GetCurrentApplication().sqlca);
			user_system_type = (PBString)l_outputs[0];
			// A null or empty system type falls back to "S" before it is used as the key for the
			// site setup lookup.
			if ((bool)(PBSystemFunctions.IsNull((PBAny)user_system_type) | user_system_type == new PBString("")))
			{
				user_system_type = new PBString("S");
			}
			l_outputs = new Sybase.PowerBuilder.IPBValue[] { def_system_type };
			// The entity name from the site setup is used only to build the "<ENTITY> TYPE"
			// date-field choice further down.
			Sybase.PowerBuilder.DB.PBSQL.Select(l_session.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select t_entity     from sr_site_setup    where system_code = ", " " }, new Sybase.PowerBuilder.IPBValue[] { user_system_type }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { user_system_type }, l_outputs, new PBDataType[] { PBDataType.STRING }, c__traveller.GetCurrentApplication().sqlca);
			def_system_type = (PBString)l_outputs[0];
			// With the fallback "REQUEST", the matching date-field value is "REQUEST TYPE", which
			// filters on date_notified.
			if ((bool)(PBSystemFunctions.IsNull((PBAny)def_system_type) | def_system_type == new PBString("")))
			{
				def_system_type = new PBString("REQUEST");
			}
			l_outputs = new Sybase.PowerBuilder.IPBValue[] { l_show_last_comment };
			// This setting is not examined here; it is passed through to the action-note helper
			// for every row.
			Sybase.PowerBuilder.DB.PBSQL.Select(l_session.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select ini_data     from sr_elrilin_ini    where upper (ini_group)= 'APPLICATION'    and upper (ini_name)= 'SHOWLASTACTIONCOMMENT' " }, (Sybase.PowerBuilder.IPBValue[])null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), (Sybase.PowerBuilder.IPBValue[])null, l_outputs, new PBDataType[] { PBDataType.STRING }, c__traveller.GetCurrentApplication().sqlca);
			l_show_last_comment = (PBString)l_outputs[0];
			//*
			//  Select the filter parameters 
			//*
			l_outputs = new Sybase.PowerBuilder.IPBValue[] { l_filter_data, l_filter_share, l_group_code };
			// The filter row supplies the encoded parameter string, the share mode and the group
			// whose officers may be expanded.
			Sybase.PowerBuilder.DB.PBSQL.Select(l_session.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select filter_data,filter_share,group_code     from sr_filters    where filter_no = ", " " }, new Sybase.PowerBuilder.IPBValue[] { filter_no }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { filter_no }, l_outputs, new PBDataType[] { PBDataType.STRING, PBDataType.STRING, PBDataType.STRING }, c__traveller.GetCurrentApplication().sqlca);
			l_filter_data = (PBString)l_outputs[0];
			l_filter_share = (PBString)l_outputs[1];
			l_group_code = (PBString)l_outputs[2];
			// Only a found filter row (SQLCode 0) leads to a query; otherwise the list stays empty
			// and the transaction is still stopped.
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
			{
				// Splits the stored filter text into the positional array read below; an empty
				// result skips the whole query.
				c__f_decode_parameter_string.f_decode_parameter_string(ref filter_parameters, l_filter_data);
				if ((bool)(PBSystemFunctions.UpperBound((PBAny)(PBArray)filter_parameters) > new PBLong(0)))
				{
					//*
					//  DON'T INCLUDE WORK ORDERS (ACTION_FORMAT <> 'W')
					//*
					l_outputs = new Sybase.PowerBuilder.IPBValue[] { action_format_w_filter };
					// A null setting is treated as "N", which adds the action_format <> 'W'
					// condition; any other non-null value leaves that condition out.
					Sybase.PowerBuilder.DB.PBSQL.Select(l_session.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select ini_data     from sr_elrilin_ini    where upper (ini_group)= 'APPLICATION'    and upper (ini_name)= 'INCLUDEWORKORDERS' " }, (Sybase.PowerBuilder.IPBValue[])null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), (Sybase.PowerBuilder.IPBValue[])null, l_outputs, new PBDataType[] { PBDataType.STRING }, c__traveller.GetCurrentApplication().sqlca);
					action_format_w_filter = (PBString)l_outputs[0];
					if ((bool)(PBSystemFunctions.IsNull((PBAny)action_format_w_filter)))
					{
						action_format_w_filter = new PBString("N");
					}
					// Positions 1 to 8 and 10 to 25 are read without bounds checks, so the decoded
					// array is expected to reach position 25.
					division_code = (PBString)(((PBArray)filter_parameters) [new PBLong(1)]);
					department_code = (PBString)(((PBArray)filter_parameters) [new PBLong(2)]);
					member_responsible_code = (PBString)(((PBArray)filter_parameters) [new PBLong(3)]);
					// "*rstew*" is a placeholder for the calling user; it becomes that user's own
					// responsible code.
					if ((bool)(member_responsible_code == new PBString("*rstew*")))
					{
						member_responsible_code = responsible_code;
					}
					finalised_indicator_filter = (PBString)(((PBArray)filter_parameters) [new PBLong(4)]);
					time_filter = (PBString)(((PBArray)filter_parameters) [new PBLong(5)]);
					task_code = (PBString)(((PBArray)filter_parameters) [new PBLong(6)]);
					// Converted to a number here; a null result is replaced by 0 further down.
					l_cnt_resp = PBSystemFunctions.Long((PBAny)(PBString)(((PBArray)filter_parameters) [new PBLong(7)]));
					action_priority_code = (PBString)(((PBArray)filter_parameters) [new PBLong(8)]);
					// These two dates from positions 10 and 11 are converted here but are not used
					// by the query built below.
					l_ld = PBSystemFunctions.Date((PBString)(((PBArray)filter_parameters) [new PBLong(10)]));
					l_ad = PBSystemFunctions.Date((PBString)(((PBArray)filter_parameters) [new PBLong(11)]));
					// A level "8" user always gets their own computer point as the provider
					// filter, ignoring position 12 of the filter.
					if ((bool)(l_level_no == new PBString("8")))
					{
						service_provider = l_computer_point;
					}
					else
					{
						service_provider = (PBString)(((PBArray)filter_parameters) [new PBLong(12)]);
					}
					service_provider_notified = (PBString)(((PBArray)filter_parameters) [new PBLong(13)]);
					mgr_responsible_code = (PBString)(((PBArray)filter_parameters) [new PBLong(14)]);
					// The manager code takes the same "*rstew*" substitution as the member code.
					if ((bool)(mgr_responsible_code == new PBString("*rstew*")))
					{
						mgr_responsible_code = responsible_code;
					}
					// A request id of 0 or null means no single-request condition; any other value
					// adds sr_assigned_to.request_id = value.
					l_request_id = PBSystemFunctions.Long((PBAny)(PBString)(((PBArray)filter_parameters) [new PBLong(15)]));
					action_responsible = (PBString)(((PBArray)filter_parameters) [new PBLong(16)]);
					language_code = (PBString)(((PBArray)filter_parameters) [new PBLong(17)]);
					status_code = (PBString)(((PBArray)filter_parameters) [new PBLong(18)]);
					service_code = (PBString)(((PBArray)filter_parameters) [new PBLong(19)]);
					request_code = (PBString)(((PBArray)filter_parameters) [new PBLong(20)]);
					function_code = (PBString)(((PBArray)filter_parameters) [new PBLong(21)]);
					reason_escalated = (PBString)(((PBArray)filter_parameters) [new PBLong(22)]);
					outcome_reason_code = (PBString)(((PBArray)filter_parameters) [new PBLong(23)]);
					requested_action_flag = (PBString)(((PBArray)filter_parameters) [new PBLong(24)]);
					// Names which date column the date range applies to: INPUT, DUE, STAGE or the
					// "<ENTITY> TYPE" value, compared in upper case.
					l_date_field = (PBString)(((PBArray)filter_parameters) [new PBLong(25)]);
					// Only shared filters ("R") set to all members ("******") are expanded to the
					// officers of the filter's group.
					if ((bool)(l_filter_share == new PBString("R")))
					{
						if ((bool)(member_responsible_code == new PBString("******")))
						{
							// Reads every officer code of the group on sqlca; the codes are
							// collected before the main cursor is opened.
							my_curA = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] { "select officer_code from sr_serv_offs where group_code = ", " " }, new Sybase.PowerBuilder.IPBValue[] { l_group_code }, c__traveller.GetCurrentApplication().sqlca);
							Sybase.PowerBuilder.DB.PBSQL.Open(l_session.rtthis, my_curA);
							// The loop runs until a fetch returns a nonzero SQLCode; only rows
							// fetched with code 0 are added, so the final failed fetch adds
							// nothing.
							do
							{
								l_outputs = new Sybase.PowerBuilder.IPBValue[] { l_item };
								Sybase.PowerBuilder.DB.PBSQL.Fetch(l_session.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)my_curA, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new PBDataType[] { PBDataType.STRING }, l_outputs);
								l_item = (PBString)l_outputs[0];
								if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
								{
									l_cnt_min_action++;
									((PBArray)member_responsible_array) [((PBUnboundedArray)member_responsible_array).Extend((int)l_cnt_min_action)] = l_item;
								}
							} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)));
							// After the cursor is closed the member code becomes the internal
							// "*group*" marker, which selects the IN clause later.
							Sybase.PowerBuilder.DB.PBSQL.Close(l_session.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)my_curA);
							member_responsible_code = new PBString("*group*");
						}
					}
					else
					{
						// For any other filter, a real member code (not null, empty, "******" or
						// "*rstew*") is copied into the manager code.
						if ((bool)(!(PBSystemFunctions.IsNull((PBAny)member_responsible_code) | member_responsible_code == new PBString("") | member_responsible_code == new PBString("******") | member_responsible_code == new PBString("*rstew*"))))
						{
							mgr_responsible_code = member_responsible_code;
						}
					}
					// With flag "R" the caller's dates are used as given, unless either one is
					// null or the fixed sentinel date, which turns the date condition off by
					// setting the flag to "N".
					if ((bool)(requested_action_flag == new PBString("R")))
					{
						if ((bool)(requested_action_flag != new PBString("N")))
						{
							if ((bool)(PBSystemFunctions.IsNull((PBAny)from_date) | from_date == PBSystemFunctions.Date(new PBString("1900-01-01"))))
							{
								requested_action_flag = new PBString("N");
							}
							if ((bool)(PBSystemFunctions.IsNull((PBAny)to_date) | to_date == PBSystemFunctions.Date(new PBString("1900-01-01"))))
							{
								requested_action_flag = new PBString("N");
							}
						}
					}
					else
					{
						if ((bool)(requested_action_flag != new PBString("N")))
						{
							// Any other flag except "N" is handed to the date helper, which
							// receives both dates by ref and so can set the range from the flag.
							c__f_get_dates.f_get_dates(requested_action_flag, ref from_date, ref to_date);
						}
					}
					// Reset here; the actual clauses start from the text-part condition set below.
					action_filter_sql = new PBString("");
					// "I" and "O" give in_time_ind Y or N, "E" gives escalated_ind Y, and any
					// other code clears both so neither condition is added.
					switch( time_filter.Value )
					{
						case "I":
						{
							in_time_ind = new PBString("Y");
							break;
						}
						case "O":
						{
							in_time_ind = new PBString("N");
							break;
						}
						case "E":
						{
							escalated_ind = new PBString("Y");
							break;
						}
						default:
						{
							in_time_ind = new PBString("");
							escalated_ind = new PBString("");
							break;
						}
					} // end switch
					// Only "Y" and "N" produce a finalised condition; any other value, including
					// empty, leaves it out.
					switch( finalised_indicator_filter.Value )
					{
						case "Y":
						{
							finalised_ind = new PBString("Y");
							break;
						}
						case "N":
						{
							finalised_ind = new PBString("N");
							break;
						}
						default:
						{
							finalised_ind = new PBString("");
							break;
						}
					} // end switch
					// Null or "******" means all members, so no responsible-code condition is
					// added.
					if ((bool)(PBSystemFunctions.IsNull((PBAny)member_responsible_code) | member_responsible_code == new PBString("******")))
					{
						member_responsible_code = new PBString("");
					}
					else
					{
						// Builds the IN list only when the marker is "*group*" and the group
						// returned at least one officer.
						if ((bool)(member_responsible_code == new PBString("*group*") & PBSystemFunctions.UpperBound((PBAny)(PBArray)member_responsible_array) > new PBLong(0)))
						{
							l_cnt_min_action = new PBLong(1);
							// The 1-based loop runs up to UpperBound of the member array, quoting
							// each code through of_sql_quote.
							for (; (bool)(l_cnt_min_action <= PBSystemFunctions.UpperBound((PBAny)(PBArray)member_responsible_array)); l_cnt_min_action += new PBLong(1))
							{
								l_item = (PBString)(((PBArray)member_responsible_array) [l_cnt_min_action]);
								// The first code has no leading comma; later codes are appended
								// after ", ".
								if ((bool)(l_cnt_min_action == new PBLong(1)))
								{
									l_responsible_codes = of_sql_quote(l_item);
								}
								else
								{
									l_responsible_codes = l_responsible_codes + new PBString(", ") + of_sql_quote(l_item);
								}
							}
						}
					}
					// Null filter values become empty strings because each clause below is added
					// only when its value differs from "".
					if ((bool)(PBSystemFunctions.IsNull((PBAny)language_code)))
					{
						language_code = new PBString("");
					}
					if ((bool)(PBSystemFunctions.IsNull((PBAny)status_code)))
					{
						status_code = new PBString("");
					}
					if ((bool)(PBSystemFunctions.IsNull((PBAny)service_code)))
					{
						service_code = new PBString("");
					}
					if ((bool)(PBSystemFunctions.IsNull((PBAny)request_code)))
					{
						request_code = new PBString("");
					}
					if ((bool)(PBSystemFunctions.IsNull((PBAny)function_code)))
					{
						function_code = new PBString("");
					}
					if ((bool)(PBSystemFunctions.IsNull((PBAny)reason_escalated)))
					{
						reason_escalated = new PBString("");
					}
					if ((bool)(PBSystemFunctions.IsNull((PBAny)outcome_reason_code)))
					{
						outcome_reason_code = new PBString("");
					}
					if ((bool)(PBSystemFunctions.IsNull((PBAny)action_priority_code)))
					{
						action_priority_code = new PBString("");
					}
					if ((bool)(PBSystemFunctions.IsNull((PBAny)division_code)))
					{
						division_code = new PBString("");
					}
					if ((bool)(PBSystemFunctions.IsNull((PBAny)department_code)))
					{
						department_code = new PBString("");
					}
					if ((bool)(PBSystemFunctions.IsNull((PBAny)service_provider)))
					{
						service_provider = new PBString("");
					}
					if ((bool)(PBSystemFunctions.IsNull((PBAny)service_provider_notified)))
					{
						service_provider_notified = new PBString("");
					}
					// Numeric values default to 0, which the request-id check treats as no
					// condition.
					if ((bool)(PBSystemFunctions.IsNull((PBAny)l_cnt_resp)))
					{
						l_cnt_resp = new PBLong(0);
					}
					if ((bool)(PBSystemFunctions.IsNull((PBAny)l_request_id)))
					{
						l_request_id = new PBLong(0);
					}
					//*
					//  For backward compatibility the tilda "*" symbol is in use so "" needs to return all values.
					//*
					action_filter_sql = new PBString(" and (sr_req_det_texts.part_no = 1 or sr_req_det_texts.part_no is null)");
					// Each optional value adds one condition; values pass through of_sql_quote, so
					// a code such as it's becomes 'it''s' in the SQL text.
					if ((bool)(service_code != new PBString("")))
					{
						action_filter_sql = action_filter_sql + new PBString(" and (sr_requests.service_code =") + of_sql_quote(service_code) + new PBString(")");
					}
					if ((bool)(request_code != new PBString("")))
					{
						action_filter_sql = action_filter_sql + new PBString(" and (sr_requests.request_code = ") + of_sql_quote(request_code) + new PBString(")");
					}
					if ((bool)(function_code != new PBString("")))
					{
						action_filter_sql = action_filter_sql + new PBString(" and (sr_requests.function_code = ") + of_sql_quote(function_code) + new PBString(")");
					}
					if ((bool)(service_provider != new PBString("")))
					{
						action_filter_sql = action_filter_sql + new PBString(" and (sr_requests.provider_no = ") + of_sql_quote(service_provider) + new PBString(")");
					}
					if ((bool)(service_provider_notified != new PBString("")))
					{
						action_filter_sql = action_filter_sql + new PBString(" and (sr_requests.provider_notified = ") + of_sql_quote(service_provider_notified) + new PBString(")");
					}
					if ((bool)(status_code != new PBString("")))
					{
						action_filter_sql = action_filter_sql + new PBString(" and (sr_assigned_to.status_code = ") + of_sql_quote(status_code) + new PBString(")");
					}
					// "*group*" uses the joined IN list; any other non-empty code is compared
					// directly.
					if ((bool)(member_responsible_code != new PBString("")))
					{
						if ((bool)(member_responsible_code == new PBString("*group*")))
						{
							action_filter_sql = action_filter_sql + new PBString(" and (sr_assigned_to.responsible_code in ( ") + l_responsible_codes + new PBString("))");
						}
						else
						{
							action_filter_sql = action_filter_sql + new PBString(" and (sr_assigned_to.responsible_code = ") + of_sql_quote(member_responsible_code) + new PBString(")");
						}
					}
					// Work-order actions are excluded only when the INCLUDEWORKORDERS setting
					// reads "N" or is missing.
					if ((bool)(action_format_w_filter == new PBString("N")))
					{
						action_filter_sql = action_filter_sql + new PBString(" and (sr_assigned_to.action_format <> 'W' )");
					}
					if ((bool)(reason_escalated != new PBString("")))
					{
						action_filter_sql = action_filter_sql + new PBString(" and (sr_assigned_to.reason_assigned = ") + of_sql_quote(reason_escalated) + new PBString(")");
					}
					if ((bool)(outcome_reason_code != new PBString("")))
					{
						action_filter_sql = action_filter_sql + new PBString(" and (sr_assigned_to.outcome_code = ") + of_sql_quote(outcome_reason_code) + new PBString(")");
					}
					if ((bool)(action_priority_code != new PBString("")))
					{
						action_filter_sql = action_filter_sql + new PBString(" and (sr_assigned_to.priority = ") + of_sql_quote(action_priority_code) + new PBString(")");
					}
					if ((bool)(division_code != new PBString("")))
					{
						action_filter_sql = action_filter_sql + new PBString(" and (sr_assigned_to.div_code = ") + of_sql_quote(division_code) + new PBString(")");
					}
					if ((bool)(department_code != new PBString("")))
					{
						action_filter_sql = action_filter_sql + new PBString(" and (sr_assigned_to.dep_code =") + of_sql_quote(department_code) + new PBString(")");
					}
					// These indicators are set only from fixed "Y" or "N" in the switches above,
					// so they are written into the SQL without of_sql_quote.
					if ((bool)(in_time_ind != new PBString("")))
					{
						action_filter_sql = action_filter_sql + new PBString(" and (sr_assigned_to.in_time_ind='") + in_time_ind + new PBString("')");
					}
					if ((bool)(escalated_ind != new PBString("")))
					{
						action_filter_sql = action_filter_sql + new PBString(" and (sr_assigned_to.escalated_ind ='") + escalated_ind + new PBString("')");
					}
					if ((bool)(finalised_ind != new PBString("")))
					{
						action_filter_sql = action_filter_sql + new PBString(" and (sr_assigned_to.finalised_ind ='") + finalised_ind + new PBString("')");
					}
					// A flag of "N", whether from the filter or set by the null-date checks, adds
					// no date condition.
					if ((bool)(requested_action_flag != new PBString("N")))
					{
						// Oracle type "O" wraps each date in TO_DATE with a DD-MM-YYYY HH24:MI:SS
						// mask; the date itself comes from String with no format argument.
						if ((bool)(l_dbms_type == new PBString("O")))
						{
							l_date_type = PBSystemFunctions.Upper(l_date_field);
							if ((bool)(l_date_type == new PBString("INPUT")))
							{
								// Both bounds carry 00:00:00, so the upper bound sits at the start
								// of to_date.
								action_filter_sql = action_filter_sql + new PBString(" and (sr_assigned_to.assign_date >= TO_DATE('") + PBSystemFunctions.String((PBAny)from_date) + new PBString(" 00:00:00',") + new PBString("'DD-MM-YYYY HH24:MI:SS'))");
								action_filter_sql = action_filter_sql + new PBString(" and (sr_assigned_to.assign_date <= TO_DATE ('") + PBSystemFunctions.String((PBAny)to_date) + new PBString(" 00:00:00',") + new PBString("'DD-MM-YYYY HH24:MI:SS'))");
							}
							else
							{
								if ((bool)(l_date_type == new PBString("DUE")))
								{
									action_filter_sql = action_filter_sql + new PBString(" and (sr_assigned_to.booked_date >= TO_DATE('") + PBSystemFunctions.String((PBAny)from_date) + new PBString(" 00:00:00',") + new PBString("'DD-MM-YYYY HH24:MI:SS'))");
									action_filter_sql = action_filter_sql + new PBString(" and (sr_assigned_to.booked_date <= TO_DATE ('") + PBSystemFunctions.String((PBAny)to_date) + new PBString(" 00:00:00',") + new PBString("'DD-MM-YYYY HH24:MI:SS'))");
								}
								else
								{
									if ((bool)(l_date_type == new PBString("STAGE")))
									{
										action_filter_sql = action_filter_sql + new PBString(" and (sr_assigned_to.outcome_date >= TO_DATE('") + PBSystemFunctions.String((PBAny)from_date) + new PBString(" 00:00:00',") + new PBString("'DD-MM-YYYY HH24:MI:SS'))");
										action_filter_sql = action_filter_sql + new PBString(" and (sr_assigned_to.outcome_date <= TO_DATE ('") + PBSystemFunctions.String((PBAny)to_date) + new PBString(" 00:00:00',") + new PBString("'DD-MM-YYYY HH24:MI:SS'))");
									}
									else
									{
										// The last choice is built from the site entity, for
										// example "REQUEST TYPE"; a date-field value matching none
										// of the four choices adds no date condition.
										if ((bool)(l_date_type == PBSystemFunctions.Upper(def_system_type) + new PBString(" TYPE")))
										{
											action_filter_sql = action_filter_sql + new PBString(" and (sr_assigned_to.date_notified >= TO_DATE('") + PBSystemFunctions.String((PBAny)from_date) + new PBString(" 00:00:00',") + new PBString("'DD-MM-YYYY HH24:MI:SS'))");
											action_filter_sql = action_filter_sql + new PBString(" and (sr_assigned_to.date_notified <= TO_DATE ('") + PBSystemFunctions.String((PBAny)to_date) + new PBString(" 00:00:00',") + new PBString("'DD-MM-YYYY HH24:MI:SS'))");
										}
									}
								}
							}
						}
						else
						{
							// The other DBMS branch writes each date as a quoted yyyy-mm-dd
							// literal and compares it to the same four columns.
							l_date_type = PBSystemFunctions.Upper(l_date_field);
							if ((bool)(l_date_type == new PBString("INPUT")))
							{
								action_filter_sql = action_filter_sql + new PBString(" and (sr_assigned_to.assign_date >= '") + PBSystemFunctions.String((PBAny)from_date, new PBString("yyyy-mm-dd")) + new PBString("')");
								action_filter_sql = action_filter_sql + new PBString(" and (sr_assigned_to.assign_date <= '") + PBSystemFunctions.String((PBAny)to_date, new PBString("yyyy-mm-dd")) + new PBString("')");
							}
							else
							{
								if ((bool)(l_date_type == new PBString("DUE")))
								{
									action_filter_sql = action_filter_sql + new PBString(" and (sr_assigned_to.booked_date >= '") + PBSystemFunctions.String((PBAny)from_date, new PBString("yyyy-mm-dd")) + new PBString("')");
									action_filter_sql = action_filter_sql + new PBString(" and (sr_assigned_to.booked_date <= '") + PBSystemFunctions.String((PBAny)to_date, new PBString("yyyy-mm-dd")) + new PBString("')");
								}
								else
								{
									if ((bool)(l_date_type == new PBString("STAGE")))
									{
										action_filter_sql = action_filter_sql + new PBString(" and (sr_assigned_to.outcome_date >= '") + PBSystemFunctions.String((PBAny)from_date, new PBString("yyyy-mm-dd")) + new PBString("')");
										action_filter_sql = action_filter_sql + new PBString(" and (sr_assigned_to.outcome_date <= '") + PBSystemFunctions.String((PBAny)to_date, new PBString("yyyy-mm-dd")) + new PBString("')");
									}
									else
									{
										if ((bool)(l_date_type == PBSystemFunctions.Upper(def_system_type) + new PBString(" TYPE")))
										{
											action_filter_sql = action_filter_sql + new PBString(" and (sr_assigned_to.date_notified >= '") + PBSystemFunctions.String((PBAny)from_date, new PBString("yyyy-mm-dd")) + new PBString("')");
											action_filter_sql = action_filter_sql + new PBString(" and (sr_assigned_to.date_notified <= '") + PBSystemFunctions.String((PBAny)to_date, new PBString("yyyy-mm-dd")) + new PBString("')");
										}
									}
								}
							}
						}
					}
					// Zero, including the null default, means no request-id condition.
					if ((bool)(l_request_id != new PBLong(0)))
					{
						action_filter_sql = action_filter_sql + new PBString(" and (sr_assigned_to.request_id = ") + PBSystemFunctions.String((PBAny)l_request_id) + new PBString(")");
					}
					// The language condition uses sr_req_ufields, which is inner-joined in the
					// main query.
					if ((bool)(language_code != new PBString("")))
					{
						action_filter_sql = action_filter_sql + new PBString(" and (sr_req_ufields.language_code =") + of_sql_quote(language_code) + new PBString(")");
					}
					// The 48 selected columns must stay in the same order and count as the fetch
					// variables and type list below. Inner joins to sr_req_ufields, sr_responsible
					// and view_sr_actn_reqd drop actions that lack a matching row there, while the
					// name, address, department and text joins are outer.
					action_retrieve_sql = new PBString("SELECT sr_assigned_to.request_id, ") + new PBString(" sr_assigned_to.action_id, ") + new PBString(" sr_assigned_to.assign_date, ") + new PBString(" sr_assigned_to.assign_time, ") + new PBString(" sr_assigned_to.booked_date, ") + new PBString(" sr_assigned_to.booked_time,  ") + new PBString(" sr_assigned_to.priority_code,  ") + new PBString(" sr_assigned_to.responsible_code, ") + new PBString(" view_sr_actn_reqd.assign_name,  ") + new PBString(" sr_new_name.surname, ") + new PBString(" sr_new_name.given_names,  ") + new PBString(" sr_requests.service_code, ") + new PBString(" sr_request_types.request_name, ") + new PBString(" sr_request_fncts.function_name,  ") + new PBString(" sr_requests.request_date, ") + new PBString(" sr_requests.request_time, ") + new PBString(" sr_requests.provider_no, ") + new PBString(" sr_requests.provider_notified, ") + new PBString(" sr_assigned_to.finalised_ind,  ") + new PBString(" sr_responsible.surname, ") + new PBString(" sr_responsible.given_names,  ") + new PBString(" sr_dep_codes.div_code, ") + new PBString(" sr_dep_codes.dep_name,  ") + new PBString(" sr_requests.address_id, ") + new PBString(" sr_requests.location_id,  ") + new PBString(" sr_requests.refer_no, ") + new PBString(" sr_responsible.user_id, ") + new PBString(" sr_assigned_to.in_time_ind, ") + new PBString(" sr_assigned_to.escalated_ind, ") + new PBString(" sr_assigned_to.outcome_time, ") + new PBString(" sr_assigned_to.posted_ind, ") + new PBString(" sr_assigned_to.outcome_code, ") + new PBString(" sr_assigned_to.reason_assigned, ") + new PBString(" sr_new_address_a.house_number, ") + new PBString(" sr_new_address_a.street_name, ") + new PBString(" sr_new_address_a.type_name, ") + new PBString(" sr_new_address_a.locality_name, ") + new PBString(" sr_new_address_b.house_number, ") + new PBString(" sr_new_address_b.street_name, ") + new PBString(" sr_new_address_b.type_name, ") + new PBString(" sr_new_address_b.locality_name, ") + new PBString(" sr_assigned_to.status_code, ") + new PBString(" sr_req_det_texts.part_text, ") + new PBString(" sr_new_address_b.house_no_suffix, ") + new PBString(" sr_new_address_a.gis_x_coord, ") + new PBString(" sr_new_address_a.gis_y_coord, ") + new PBString(" sr_new_address_b.gis_x_coord, ") + new PBString(" sr_new_address_b.gis_y_coord ") + new PBString(" FROM sr_assigned_to inner join sr_requests ") + new PBString(" on sr_assigned_to.request_id = sr_requests.request_id ") + new PBString(" left outer join sr_request_types ") + new PBString(" on sr_requests.service_code = sr_request_types.service_code ") + new PBString(" and sr_requests.request_code = sr_request_types.request_code ") + new PBString(" left outer join sr_request_fncts ") + new PBString(" on sr_requests.service_code = sr_request_fncts.service_code ") + new PBString(" and sr_requests.request_code = sr_request_fncts.request_code ") + new PBString(" and sr_requests.function_code = sr_request_fncts.function_code ") + new PBString(" left outer join sr_new_name ") + new PBString(" on sr_requests.name_id = sr_new_name.name_id ") + new PBString(" left outer join sr_new_address sr_new_address_a ") + new PBString(" on sr_requests.address_id = sr_new_address_a.address_id ") + new PBString(" left outer join sr_new_address sr_new_address_b ") + new PBString(" on sr_requests.location_id = sr_new_address_b.address_id ") + new PBString(" left outer join sr_dep_codes ") + new PBString(" on sr_requests.div_code = sr_dep_codes.div_code ") + new PBString(" and sr_requests.dep_code = sr_dep_codes.dep_code ") + new PBString(" left outer join sr_req_det_texts ") + new PBString(" on sr_assigned_to.request_id = sr_req_det_texts.request_id ") + new PBString(" inner join sr_req_ufields ") + new PBString(" on sr_requests.request_id = sr_req_ufields.request_id ") + new PBString(" inner join sr_responsible ") + new PBString(" on sr_assigned_to.responsible_code = sr_responsible.responsible_code ") + new PBString(" inner join view_sr_actn_reqd ") + new PBString(" on sr_assigned_to.reason_assigned = view_sr_actn_reqd.assign_code ");
					if ((bool)(!(PBSystemFunctions.IsNull((PBAny)data_group) | data_group == new PBString(""))))
					{
						// A non-empty data group adds an inner join to sr_data_service, so only
						// service and request codes linked to that group are returned.
						action_retrieve_sql = action_retrieve_sql + new PBString(" inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code ") + new PBString(" and sr_requests.request_code = sr_data_service.request_code");
						// The data group condition is put in front, so it is the clause whose
						// leading "and" is removed next.
						action_filter_sql = new PBString(" and (sr_data_service.data_group= ") + of_sql_quote(data_group) + new PBString(") ") + action_filter_sql;
					}
					// The text is never empty at this point, because it always begins with the
					// text-part condition.
					if ((bool)(!(PBSystemFunctions.IsNull((PBAny)action_filter_sql) | action_filter_sql == new PBString(""))))
					{
						// Pos finds the first "and", which is the leading connector; for " and (a)
						// and (b)" it returns 2.
						l_start_pos = PBSystemFunctions.Pos(action_filter_sql, new PBString("and"), new PBLong(1));
						if ((bool)(l_start_pos > new PBLong(0)))
						{
							// Mid from position 5 of " and (a) and (b)" leaves " (a) and (b)",
							// which then gets " WHERE " in front.
							action_filter_sql = PBSystemFunctions.Mid(action_filter_sql, l_start_pos + new PBLong(3));
						}
						action_filter_sql = new PBString(" WHERE ") + action_filter_sql;
					}
					// Rows are ordered by the locality of the request's location address (alias
					// b).
					action_retrieve_sql = action_retrieve_sql + action_filter_sql + new PBString(" ORDER BY sr_new_address_b.locality_name");
					// The cursor is dynamic and bound to sqlsa, so the statement text must be
					// prepared on sqlsa before the cursor is opened.
					my_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
					// Prepares the finished SQL text against sqlca; the cursor then runs on that
					// connection.
					Sybase.PowerBuilder.DB.PBSQL.Prepare(l_session.rtthis, c__traveller.GetCurrentApplication().sqlsa, action_retrieve_sql.Value, c__traveller.GetCurrentApplication().sqlca);
					Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3(l_session.rtthis, my_cursor, new Sybase.PowerBuilder.DB.DBStatement("__DBVARPrefix_my_cursor"), (Sybase.PowerBuilder.IPBValue[])null);
					// The loop runs once more for the last fetch; its nonzero code stops the loop
					// without storing a row.
					do
					{
						// Some filter variables are reused as fetch targets, so after the first
						// fetch they hold row values rather than filter values.
						l_outputs = new Sybase.PowerBuilder.IPBValue[] { l_request_id, l_action_id, l_actn_assign_date, l_actn_assign_time, l_actn_booked_date, l_actn_booked_time, action_priority_code, l_officer_code, l_assign_name, l_cust_surname, l_cust_given_name, l_service_code, request_code, function_code, l_req_request_date, l_req_request_time, l_provider, l_provider_notified, finalised_ind, l_guy_surname, l_guy_given_name, l_div_code, department_code, l_address_id, l_location_id, l_refer_no, l_user_id2, in_time_ind, escalated_ind, l_outcome_time, l_posted_ind, l_outcome_code, l_reason_assigned, l_cust_address_house_no, l_cust_address_street, l_cust_address_type, l_cust_address_locality, l_loc_house_no, l_loc_street, l_loc_type, l_loc_locality, l_status_code, l_request_description, l_loc_house_suffix, l_cust_xcoord, l_cust_ycoord, l_loc_xcoord, l_loc_ycoord };
						Sybase.PowerBuilder.DB.PBSQL.Fetch(l_session.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)my_cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
							new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
							new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
							new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
							new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
							new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
							new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new PBDataType[] {
							PBDataType.LONG, PBDataType.LONG, PBDataType.DATETIME, PBDataType.DATETIME, PBDataType.DATETIME, PBDataType.DATETIME, PBDataType.STRING, PBDataType.STRING,
							PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.DATETIME, PBDataType.DATETIME,
							PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.LONG,
							PBDataType.LONG, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.DATETIME, PBDataType.STRING, PBDataType.STRING,
							PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING,
							PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING }, l_outputs);
						// Each slot is read back even on a failed fetch; only the code check below
						// decides whether the values are used.
						l_request_id = (PBLong)l_outputs[0];
						l_action_id = (PBLong)l_outputs[1];
						l_actn_assign_date = (PBDateTime)l_outputs[2];
						l_actn_assign_time = (PBDateTime)l_outputs[3];
						l_actn_booked_date = (PBDateTime)l_outputs[4];
						l_actn_booked_time = (PBDateTime)l_outputs[5];
						action_priority_code = (PBString)l_outputs[6];
						// Position 7 is sr_assigned_to.responsible_code and is stored as the
						// officer code.
						l_officer_code = (PBString)l_outputs[7];
						l_assign_name = (PBString)l_outputs[8];
						l_cust_surname = (PBString)l_outputs[9];
						l_cust_given_name = (PBString)l_outputs[10];
						l_service_code = (PBString)l_outputs[11];
						// Positions 12 and 13 are request_name and function_name from the outer
						// joins, stored as names in the detail object.
						request_code = (PBString)l_outputs[12];
						function_code = (PBString)l_outputs[13];
						l_req_request_date = (PBDateTime)l_outputs[14];
						l_req_request_time = (PBDateTime)l_outputs[15];
						l_provider = (PBString)l_outputs[16];
						l_provider_notified = (PBString)l_outputs[17];
						finalised_ind = (PBString)l_outputs[18];
						l_guy_surname = (PBString)l_outputs[19];
						l_guy_given_name = (PBString)l_outputs[20];
						l_div_code = (PBString)l_outputs[21];
						// Position 22 is sr_dep_codes.dep_name, which later becomes
						// department_name.
						department_code = (PBString)l_outputs[22];
						l_address_id = (PBLong)l_outputs[23];
						l_location_id = (PBLong)l_outputs[24];
						l_refer_no = (PBString)l_outputs[25];
						l_user_id2 = (PBString)l_outputs[26];
						in_time_ind = (PBString)l_outputs[27];
						escalated_ind = (PBString)l_outputs[28];
						l_outcome_time = (PBDateTime)l_outputs[29];
						l_posted_ind = (PBString)l_outputs[30];
						l_outcome_code = (PBString)l_outputs[31];
						l_reason_assigned = (PBString)l_outputs[32];
						l_cust_address_house_no = (PBString)l_outputs[33];
						l_cust_address_street = (PBString)l_outputs[34];
						l_cust_address_type = (PBString)l_outputs[35];
						l_cust_address_locality = (PBString)l_outputs[36];
						l_loc_house_no = (PBString)l_outputs[37];
						l_loc_street = (PBString)l_outputs[38];
						l_loc_type = (PBString)l_outputs[39];
						l_loc_locality = (PBString)l_outputs[40];
						l_status_code = (PBString)l_outputs[41];
						l_request_description = (PBString)l_outputs[42];
						l_loc_house_suffix = (PBString)l_outputs[43];
						l_cust_xcoord = (PBString)l_outputs[44];
						l_cust_ycoord = (PBString)l_outputs[45];
						l_loc_xcoord = (PBString)l_outputs[46];
						l_loc_ycoord = (PBString)l_outputs[47];
						// Saved before any lookup, because the loop must end on the fetch result
						// alone.
						l_fetch_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
						// Only a fetch with SQLCode 0 produces an entry; any other code ends the
						// loop after this pass.
						if ((bool)(l_fetch_code == new PBLong(0)))
						{
							// Fields are copied from the fetched row in turn, and four codes are
							// replaced by names read through the second transaction.
							v_action_details.request_id = l_request_id;
							v_action_details.action_id = l_action_id;
							v_action_details.assign_date = l_actn_assign_date;
							v_action_details.assign_time = l_actn_assign_time;
							v_action_details.due_date = l_actn_booked_date;
							v_action_details.due_time = l_actn_booked_time;
							v_action_details.priority = action_priority_code;
							v_action_details.officer_code = l_officer_code;
							v_action_details.assign_name = l_assign_name;
							v_action_details.customer_surname = l_cust_surname;
							v_action_details.customer_given_name = l_cust_given_name;
							l_outputs = new Sybase.PowerBuilder.IPBValue[] { l_item };
							// Looks up the service name on the second transaction; its SQLCode,
							// not sqlca's, decides whether the name is used.
							Sybase.PowerBuilder.DB.PBSQL.Select(l_session.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select service_name     from sr_service_types    where service_code = ", " " }, new Sybase.PowerBuilder.IPBValue[] { l_service_code }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { l_service_code }, l_outputs, new PBDataType[] { PBDataType.STRING }, l_DBTrans_def_DBtrans);
							l_item = (PBString)l_outputs[0];
							// A missing service row gives an empty name instead of whatever value
							// the scratch variable held before.
							if ((bool)(l_DBTrans_def_DBtrans.SQLCode == new PBLong(0)))
							{
								service_code = l_item;
							}
							else
							{
								service_code = new PBString("");
							}
							// The service filter variable is reused here to carry the looked-up
							// name into the detail object.
							v_action_details.service_name = service_code;
							v_action_details.request_name = request_code;
							v_action_details.function_name = function_code;
							v_action_details.request_date = l_req_request_date;
							v_action_details.request_time = l_req_request_time;
							l_outputs = new Sybase.PowerBuilder.IPBValue[] { l_item };
							// The provider number is turned into a provider name in the same way,
							// falling back to "" when no row is found.
							Sybase.PowerBuilder.DB.PBSQL.Select(l_session.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select provider_name     from sr_providers    where provider_no = ", " " }, new Sybase.PowerBuilder.IPBValue[] { l_provider }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { l_provider }, l_outputs, new PBDataType[] { PBDataType.STRING }, l_DBTrans_def_DBtrans);
							l_item = (PBString)l_outputs[0];
							if ((bool)(l_DBTrans_def_DBtrans.SQLCode == new PBLong(0)))
							{
								service_provider = l_item;
							}
							else
							{
								service_provider = new PBString("");
							}
							v_action_details.provider = service_provider;
							v_action_details.provider_notified = l_provider_notified;
							v_action_details.finalised_ind = finalised_ind;
							v_action_details.officer_surname = l_guy_surname;
							v_action_details.officer_given_name = l_guy_given_name;
							l_outputs = new Sybase.PowerBuilder.IPBValue[] { l_item };
							// The division code is turned into a division name, again with "" when
							// the lookup fails.
							Sybase.PowerBuilder.DB.PBSQL.Select(l_session.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select div_name     from sr_div_codes    where div_code = ", " " }, new Sybase.PowerBuilder.IPBValue[] { l_div_code }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { l_div_code }, l_outputs, new PBDataType[] { PBDataType.STRING }, l_DBTrans_def_DBtrans);
							l_item = (PBString)l_outputs[0];
							if ((bool)(l_DBTrans_def_DBtrans.SQLCode == new PBLong(0)))
							{
								division_code = l_item;
							}
							else
							{
								division_code = new PBString("");
							}
							v_action_details.division = division_code;
							v_action_details.department_name = department_code;
							v_action_details.address_id = l_address_id;
							v_action_details.location_id = l_location_id;
							v_action_details.refer_no = l_refer_no;
							v_action_details.user_id = l_user_id2;
							v_action_details.in_time_ind = in_time_ind;
							v_action_details.escalated_ind = escalated_ind;
							v_action_details.outcome_time = l_outcome_time;
							v_action_details.posted_ind = l_posted_ind;
							v_action_details.customer_house_no = l_cust_address_house_no;
							v_action_details.customer_street_name = l_cust_address_street;
							v_action_details.customer_street_type = l_cust_address_type;
							v_action_details.customer_locality_name = l_cust_address_locality;
							v_action_details.location_house_no = l_loc_house_no;
							v_action_details.location_house_suffix = l_loc_house_suffix;
							v_action_details.location_street_name = l_loc_street;
							v_action_details.location_street_type = l_loc_type;
							v_action_details.location_locality_name = l_loc_locality;
							v_action_details.outcome_code = l_outcome_code;
							v_action_details.reason_assigned = l_reason_assigned;
							v_action_details.status_code = l_status_code;
							l_outputs = new Sybase.PowerBuilder.IPBValue[] { l_item };
							// The status code is stored as is above, and its name is looked up
							// here for the status field.
							Sybase.PowerBuilder.DB.PBSQL.Select(l_session.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select status_name     from sr_status_types    where status_code = ", " " }, new Sybase.PowerBuilder.IPBValue[] { l_status_code }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { l_status_code }, l_outputs, new PBDataType[] { PBDataType.STRING }, l_DBTrans_def_DBtrans);
							l_item = (PBString)l_outputs[0];
							if ((bool)(l_DBTrans_def_DBtrans.SQLCode == new PBLong(0)))
							{
								status_code = l_item;
							}
							else
							{
								status_code = new PBString("");
							}
							v_action_details.status = status_code;
							v_action_details.request_description = l_request_description;
							v_action_details.customer_gis_x_coord = l_cust_xcoord;
							v_action_details.customer_gis_y_coord = l_cust_ycoord;
							v_action_details.location_gis_x_coord = l_loc_xcoord;
							v_action_details.location_gis_y_coord = l_loc_ycoord;
							// The facility name is read per request through the second
							// transaction.
							l_facility_name = c__f_get_facility.f_get_facility(l_request_id, l_DBTrans_def_DBtrans);
							v_action_details.facility_name = l_facility_name;
							// The note helper gets the action id, the SHOWLASTACTIONCOMMENT
							// setting and the second transaction, and its result becomes the
							// action comment.
							l_action_comment = c__f_get_first_actn_note.f_get_first_actn_note(l_action_id, l_show_last_comment, l_DBTrans_def_DBtrans);
							v_action_details.action_comment = l_action_comment;
							// Raising the count first makes the list array 1-based: the first row
							// goes into position 1.
							l_cnt++;
							((PBArray)v_action_list.action_intray_det) [v_action_list.action_intray_det.Extend((int)l_cnt)] = (c__action_intray_details)PBSystemFunctions.PBClone(v_action_details);
						}
					} while ((bool)(l_fetch_code == new PBLong(0)));
					// The main cursor is closed once the loop ends, before the second transaction
					// is stopped.
					Sybase.PowerBuilder.DB.PBSQL.Close(l_session.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)my_cursor);
				}
			}
			// Disconnects the second transaction on every path that connected it, including a
			// missing filter or an empty filter array.
			Sybase.PowerBuilder.DB.PBSQL.Stop(l_session.rtthis, l_DBTrans_def_DBtrans);
		}
		// The same list object is returned on the failed-login path and on every database path.
		return v_action_list;
	} // end ws_get_action_intray

	/// <summary>
	/// Makes a string into a SQL literal for the conditions built above.
	/// </summary>
	private PBString of_sql_quote(PBString value) {
		// A null value is returned unchanged, without quotes.
		if ((bool)PBSystemFunctions.IsNull((PBAny)value))
		{
			return value;
		}
		// Wraps the text in single quotes and doubles each quote inside it, so it's becomes
		// 'it''s'.
		return new PBString("'" + value.Value.Replace("'", "''") + "'");
	} // end of_sql_quote
} // end type
