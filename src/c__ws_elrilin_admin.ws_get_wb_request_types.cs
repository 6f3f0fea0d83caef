/*
 * Lists the request types a caller may use, after checking their login. A failed login returns
 * only the login status and message. Otherwise the method resolves the caller's security group and
 * data group on the application's sqlca, then opens a cursor over request types tied to that data
 * group. Each fetched row is copied into a reused details object and enriched with a default name
 * type and customer-notify flags; the notify flags come from a second transaction that copies
 * sqlca's connection settings. Finally sqlca is stopped unless the login message contains
 * "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("ws_elrilin_admin", PBGroupType.LIBRARY, "c:\\devt\\elrilin\\belnenor\\elrilin_admin_ws.pbl", null)]
public partial class c__ws_elrilin_admin : PBNonVisualObject
{
	/// <summary>
	/// Takes credentials and a role and returns a request types list. On success the list holds one
	/// cloned details entry per accepted cursor row; on login failure it holds only the status and
	/// message.
	/// </summary>
	[PBFunction("ws_get_wb_request_types", PBModifier.PUBLIC, PBFunctionType.USEREVENT)]
	public virtual c__request_types_list ws_get_wb_request_types(PBString user_id,PBString password,PBString role)
	{
		// Counts only rows that pass the filter, not every fetch, and gives each accepted row its
		// slot in the result array.
		PBLong login_status = PBLong.DefaultValue;
		PBLong row_count = PBLong.DefaultValue;
		PBLong max_no = PBLong.DefaultValue;
		PBLong response_days = PBLong.DefaultValue;
		PBLong response_hrs = PBLong.DefaultValue;
		PBLong response_mins = PBLong.DefaultValue;
		PBLong db_msg_pos = PBLong.DefaultValue;
		PBString service_code = PBString.DefaultValue;
		PBString request_code = PBString.DefaultValue;
		PBString request_name = PBString.DefaultValue;
		PBString count_only = PBString.DefaultValue;
		PBString priority_code = PBString.DefaultValue;
		PBString include_sat = PBString.DefaultValue;
		PBString include_sun = PBString.DefaultValue;
		PBString include_hols = PBString.DefaultValue;
		PBString include_shols = PBString.DefaultValue;
		PBString notify_client = PBString.DefaultValue;
		PBString acknowledge_code = PBString.DefaultValue;
		PBString request_note = PBString.DefaultValue;
		PBString responsible_code = PBString.DefaultValue;
		PBString mail_notify = PBString.DefaultValue;
		PBString internal_ind = PBString.DefaultValue;
		PBString name_type = PBString.DefaultValue;
		PBString count_ind = PBString.DefaultValue;
		PBString need_provider = PBString.DefaultValue;
		PBString need_function = PBString.DefaultValue;
		PBString esc_notify = PBString.DefaultValue;
		PBString esc_officer = PBString.DefaultValue;
		PBString active_ind = PBString.DefaultValue;
		PBString resp_from_actns = PBString.DefaultValue;
		PBString set_in_out_ind = PBString.DefaultValue;
		PBString set_esc_ind = PBString.DefaultValue;
		PBString login_message = PBString.DefaultValue;
		PBString security_group = PBString.DefaultValue;
		PBString data_group = PBString.DefaultValue;
		PBString cal_code = PBString.DefaultValue;
		PBString weekend_ind = PBString.DefaultValue;
		PBString exclude_count_only = PBString.DefaultValue;
		PBString auto_help_ind = PBString.DefaultValue;
		PBString default_name_type = PBString.DefaultValue;
		PBString email_ind = PBString.DefaultValue;
		PBString sms_ind = PBString.DefaultValue;
		PBString customer_notify = PBString.DefaultValue;
		PBDateTime on_date = PBDateTime.DefaultValue;
		PBBoolean validated = PBBoolean.DefaultValue;
		PBBoolean excluded = PBBoolean.DefaultValue;
		// This is a second connection that reuses sqlca's DBMS, Database, ServerName and DBParm.
		// It is used only for the per-row sr_notify_cust lookup, so that query runs apart from the
		// open request cursor on sqlca.
		PBTransaction notify_trans = null;
		// This is one details instance reused for every row. Each row's values are written into it
		// and then cloned into the result.
		c__request_types_details details = (c__request_types_details) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_types_details));
		c__request_types_list result = (c__request_types_list) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_types_list));
		c__login_result login = (c__login_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		DBCursor request_cursor = null;
		// The login result is cloned from f_check_login, replacing the instance created just
		// above. Its validated flag picks the branch below, and its message is tested again at the
		// end.
		login = (c__login_result) PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = login.validated;
		login_status = login.ws_status;
		login_message = login.ws_message;
		// When validation fails, the caller gets the login status and message and no database work
		// is done here. Execution still reaches the sqlca check at the end.
		if((((PBBoolean) ((PBBoolean) validated == new PBBoolean (false)))) != PBBoolean.FALSE)
		{
			result.ws_status = login_status;
			result.ws_message = login_message;
		}
		else
		{
			// The new transaction gets sqlca's connection settings and is started before any
			// query. The matching Stop is inside this same branch, so it runs only after a
			// successful login.
			notify_trans = (PBTransaction) CreateInstance(typeof(PBTransaction));
			notify_trans.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			notify_trans.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			notify_trans.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			notify_trans.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			PBSQL.Start(PBSession.CurrentSession.rtthis, notify_trans, (bool) c__traveller.GetCurrentApplication().FreeDBLibraries);
			IPBValue[] group_vars,data_group_vars,ntype_vars,fetch_vars,notify_vars ;
			string[] sql_parts ;
			IPBValue[] sql_args ;
			DBOutputVarInfo[] out_info ;
			IPBValue[] input_args ;
			PBDataType[] data_types ;
			role = new PBString ("");
			// With no role, the security group is read from sr_responsible for this user. It
			// becomes the role only when that select returns SQLCode 0, so a failed lookup leaves
			// role empty and skips the data-group query.
			if((((PBBoolean) (PBSystemFunctions.IsNull(role) | role == new PBString ("")))) != PBBoolean.FALSE)
			{
				group_vars = new IPBValue[1];
				group_vars[0] = security_group;
				nint group_rt = PBSession.CurrentSession.rtthis;
				sql_parts = new string[2];
				// The user_id argument is placed between the two text parts. Upper-casing both
				// sides makes the match case-insensitive.
				sql_parts[0] = "select security_group     from sr_responsible    where upper (user_id)= upper (";
				sql_parts[1] = ")";
				string[] group_sql = sql_parts;
				sql_args = new IPBValue[1];
				sql_args[0] = user_id;
				DBStatement group_stmt = new DBStatement(group_sql, sql_args);
				out_info = new DBOutputVarInfo[1];
				out_info[0] = new DBOutputVarInfo(false);
				DBStatement group_select = new DBStatement(group_stmt, out_info);
				input_args = new IPBValue[1];
				input_args[0] = user_id;
				IPBValue[] group_inputs = input_args;
				IPBValue[] group_outputs = group_vars;
				data_types = new PBDataType[1];
				data_types[0] = PBDataType.STRING;
				PBSQL.Select(group_rt,group_select,group_inputs,group_outputs,data_types,c__traveller.GetCurrentApplication().sqlca);
				security_group = (PBString) group_vars[0];
				if((((PBBoolean) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt (0)))) != PBBoolean.FALSE)
				{
					role = security_group;
				}
			}
			else
			{
				security_group = role;
			}
			// Runs only when a role was found. The role is used as the security_group key to read
			// the data group.
			if((((PBBoolean) !(PBSystemFunctions.IsNull(role) | role == new PBString ("")))) != PBBoolean.FALSE)
			{
				data_group_vars = new IPBValue[1];
				data_group_vars[0] = data_group;
				nint data_group_rt = PBSession.CurrentSession.rtthis;
				sql_parts = new string[2];
				// The role is placed between the two text parts. Only the row with sys_code
				// SECURITY and function_code DATAGRP supplies wb_code.
				sql_parts[0] = "select wb_code     from sr_sys_funct_data    where security_group = ";
				sql_parts[1] = "    and upper (sys_code)= 'SECURITY'    and upper (function_code)= 'DATAGRP' ";
				string[] data_group_sql = sql_parts;
				sql_args = new IPBValue[1];
				sql_args[0] = role;
				DBStatement data_group_stmt = new DBStatement(data_group_sql, sql_args);
				out_info = new DBOutputVarInfo[1];
				out_info[0] = new DBOutputVarInfo(false);
				DBStatement data_group_select = new DBStatement(data_group_stmt, out_info);
				sql_args = new IPBValue[1];
				sql_args[0] = role;
				IPBValue[] data_group_inputs = sql_args;
				IPBValue[] data_group_outputs = data_group_vars;
				data_types = new PBDataType[1];
				data_types[0] = PBDataType.STRING;
				PBSQL.Select(data_group_rt,data_group_select,data_group_inputs,data_group_outputs,data_types,c__traveller.GetCurrentApplication().sqlca);
				data_group = (PBString) data_group_vars[0];
			}
			// The EXCLUDE permission is checked against security_group, not role. When it is true,
			// exclude_count_only becomes Y and count-only request types are dropped both in the
			// cursor SQL and in the loop filter.
			excluded = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString ("TRAVELLER"), new PBString ("MAINT"), new PBString ("EXCLUDE"), security_group);
			if((((PBBoolean) ((PBBoolean) excluded == new PBBoolean (true)))) != PBBoolean.FALSE)
			{
				exclude_count_only = new PBString ("Y");
			}
			else
			{
				exclude_count_only = new PBString ("N");
			}
			ntype_vars = new IPBValue[1];
			ntype_vars[0] = default_name_type;
			nint ntype_rt = PBSession.CurrentSession.rtthis;
			sql_parts = new string[1];
			// This select has no arguments or WHERE clause and reads wb_ntype from sr_parameters.
			// The value fills in name_type for rows where it is null or blank.
			sql_parts[0] = "select wb_ntype     from sr_parameters ";
			DBStatement ntype_stmt = new DBStatement(sql_parts, (IPBValue[]) null);
			out_info = new DBOutputVarInfo[1];
			out_info[0] = new DBOutputVarInfo(false);
			DBStatement ntype_select = new DBStatement(ntype_stmt, out_info);
			IPBValue[] ntype_outputs = ntype_vars;
			data_types = new PBDataType[1];
			data_types[0] = PBDataType.STRING;
			PBSQL.Select(ntype_rt,ntype_select,null,ntype_outputs,data_types,c__traveller.GetCurrentApplication().sqlca);
			default_name_type = (PBString) ntype_vars[0];
			// With no data group the cursor is never opened, so the returned list has no request
			// types.
			if((((PBBoolean) !(PBSystemFunctions.IsNull(data_group) | data_group == new PBString ("")))) != PBBoolean.FALSE)
			{
				string cursor_name = "__DBVARPrefix_c1";
				sql_parts = new string[3];
				sql_parts[0] = "select a.service_code,b.request_code,request_name,count_only,priority_code,   normal_response,normal_hours,normal_mins,include_sat,include_sun,   include_hols,include_shols,notify_client,acknowledge_code,request_note,   responsible_code,mail_notify,internal_ind,on_date,max_no,name_type,   count_ind,need_provider,need_function,esc_notify,esc_officer,   active_ind,resp_from_actns,set_in_out_ind,set_esc_ind,   cal_code,weekend_ind,auto_help_ind    from sr_request_types a,sr_data_service b    where b.data_group = ";
				sql_parts[1] = "    and a.service_code = b.service_code    and a.request_code = b.request_code    and not ((select IsNull (SUM (CASE WHEN (f.count_only = 'Y' and f.oride_ind = 'Y' and ";
				// The three text parts surround two arguments: data_group after part 0 and
				// exclude_count_only after part 1. The first argument makes the first subquery
				// count only when the flag is Y. For example, a request whose functions include
				// one row with count_only Y and oride_ind Y, and none with count_only N or blank
				// and oride_ind Y, gives sums 1 and 0. With flag Y it is excluded; with flag N the
				// first sum is 0 and it is kept.
				sql_parts[2] = " = 'Y')   THEN 1 ELSE 0 END),0)   from sr_request_fncts f    where a.service_code = f.service_code and a.request_code = f.request_code)> 0    and (select IsNull (SUM (CASE WHEN ((f.count_only = 'N' OR f.count_only = '' or Isnull (f.count_only,'')= '')and f.oride_ind = 'Y')   THEN 1 ELSE 0 END),0)   from sr_request_fncts f    where a.service_code = f.service_code and a.request_code = f.request_code)= 0)   order by a.service_code,a.request_name ";
				string[] cursor_sql = sql_parts;
				sql_args = new IPBValue[2];
				sql_args[0] = data_group;
				sql_args[1] = exclude_count_only;
				request_cursor = new DBCursor(cursor_name,cursor_sql, sql_args,c__traveller.GetCurrentApplication().sqlca);
				if(request_cursor == null)
				{
					string retry_name = "__DBVARPrefix_c1";
					sql_parts = new string[3];
					sql_parts[0] = "select a.service_code,b.request_code,request_name,count_only,priority_code,   normal_response,normal_hours,normal_mins,include_sat,include_sun,   include_hols,include_shols,notify_client,acknowledge_code,request_note,   responsible_code,mail_notify,internal_ind,on_date,max_no,name_type,   count_ind,need_provider,need_function,esc_notify,esc_officer,   active_ind,resp_from_actns,set_in_out_ind,set_esc_ind,   cal_code,weekend_ind,auto_help_ind    from sr_request_types a,sr_data_service b    where b.data_group = ";
					sql_parts[1] = "    and a.service_code = b.service_code    and a.request_code = b.request_code    and not ((select IsNull (SUM (CASE WHEN (f.count_only = 'Y' and f.oride_ind = 'Y' and ";
					sql_parts[2] = " = 'Y')   THEN 1 ELSE 0 END),0)   from sr_request_fncts f    where a.service_code = f.service_code and a.request_code = f.request_code)> 0    and (select IsNull (SUM (CASE WHEN ((f.count_only = 'N' OR f.count_only = '' or Isnull (f.count_only,'')= '')and f.oride_ind = 'Y')   THEN 1 ELSE 0 END),0)   from sr_request_fncts f    where a.service_code = f.service_code and a.request_code = f.request_code)= 0)   order by a.service_code,a.request_name ";
					string[] retry_sql = sql_parts;
					sql_args = new IPBValue[2];
					sql_args[0] = data_group;
					sql_args[1] = exclude_count_only;
					request_cursor = new DBCursor(retry_name,retry_sql, sql_args,c__traveller.GetCurrentApplication().sqlca);
				}
				// The cursor runs on sqlca. Only the notify lookup inside the loop uses
				// notify_trans.
				PBSQL.Open(PBSession.CurrentSession.rtthis, request_cursor);
				// This loop fetches until SQLCode is no longer 0. The final fetch that ends the
				// loop is rejected by the SQLCode test inside, so no extra entry is added.
				do
				{
					// These 33 slots must match the cursor's SELECT column order one to one. Slots
					// 5 to 7 receive normal_response, normal_hours and normal_mins. Adding or
					// reordering a column means changing this array, out_info and data_types
					// together.
					fetch_vars = new IPBValue[33];
					fetch_vars[0] = service_code;
					fetch_vars[1] = request_code;
					fetch_vars[2] = request_name;
					fetch_vars[3] = count_only;
					fetch_vars[4] = priority_code;
					fetch_vars[5] = response_days;
					fetch_vars[6] = response_hrs;
					fetch_vars[7] = response_mins;
					fetch_vars[8] = include_sat;
					fetch_vars[9] = include_sun;
					fetch_vars[10] = include_hols;
					fetch_vars[11] = include_shols;
					fetch_vars[12] = notify_client;
					fetch_vars[13] = acknowledge_code;
					fetch_vars[14] = request_note;
					fetch_vars[15] = responsible_code;
					fetch_vars[16] = mail_notify;
					fetch_vars[17] = internal_ind;
					fetch_vars[18] = on_date;
					fetch_vars[19] = max_no;
					fetch_vars[20] = name_type;
					fetch_vars[21] = count_ind;
					fetch_vars[22] = need_provider;
					fetch_vars[23] = need_function;
					fetch_vars[24] = esc_notify;
					fetch_vars[25] = esc_officer;
					fetch_vars[26] = active_ind;
					fetch_vars[27] = resp_from_actns;
					fetch_vars[28] = set_in_out_ind;
					fetch_vars[29] = set_esc_ind;
					fetch_vars[30] = cal_code;
					fetch_vars[31] = weekend_ind;
					fetch_vars[32] = auto_help_ind;
					nint fetch_rt = PBSession.CurrentSession.rtthis;
					DBCursor fetch_cursor = request_cursor;
					out_info = new DBOutputVarInfo[33];
					out_info[0] = new DBOutputVarInfo(false);
					out_info[1] = new DBOutputVarInfo(false);
					out_info[2] = new DBOutputVarInfo(false);
					out_info[3] = new DBOutputVarInfo(false);
					out_info[4] = new DBOutputVarInfo(false);
					out_info[5] = new DBOutputVarInfo(false);
					out_info[6] = new DBOutputVarInfo(false);
					out_info[7] = new DBOutputVarInfo(false);
					out_info[8] = new DBOutputVarInfo(false);
					out_info[9] = new DBOutputVarInfo(false);
					out_info[10] = new DBOutputVarInfo(false);
					out_info[11] = new DBOutputVarInfo(false);
					out_info[12] = new DBOutputVarInfo(false);
					out_info[13] = new DBOutputVarInfo(false);
					out_info[14] = new DBOutputVarInfo(false);
					out_info[15] = new DBOutputVarInfo(false);
					out_info[16] = new DBOutputVarInfo(false);
					out_info[17] = new DBOutputVarInfo(false);
					out_info[18] = new DBOutputVarInfo(false);
					out_info[19] = new DBOutputVarInfo(false);
					out_info[20] = new DBOutputVarInfo(false);
					out_info[21] = new DBOutputVarInfo(false);
					out_info[22] = new DBOutputVarInfo(false);
					out_info[23] = new DBOutputVarInfo(false);
					out_info[24] = new DBOutputVarInfo(false);
					out_info[25] = new DBOutputVarInfo(false);
					out_info[26] = new DBOutputVarInfo(false);
					out_info[27] = new DBOutputVarInfo(false);
					out_info[28] = new DBOutputVarInfo(false);
					out_info[29] = new DBOutputVarInfo(false);
					out_info[30] = new DBOutputVarInfo(false);
					out_info[31] = new DBOutputVarInfo(false);
					out_info[32] = new DBOutputVarInfo(false);
					DBStatement fetch_stmt = new DBStatement(out_info,DBFetchDirection.NEXT);
					// Data types follow the same column order. Slots 5, 6, 7 and 19 are LONG, slot
					// 18 is DATETIME for on_date, and every other slot is STRING.
					data_types = new PBDataType[33];
					data_types[0] = PBDataType.STRING;
					data_types[1] = PBDataType.STRING;
					data_types[2] = PBDataType.STRING;
					data_types[3] = PBDataType.STRING;
					data_types[4] = PBDataType.STRING;
					data_types[5] = PBDataType.LONG;
					data_types[6] = PBDataType.LONG;
					data_types[7] = PBDataType.LONG;
					data_types[8] = PBDataType.STRING;
					data_types[9] = PBDataType.STRING;
					data_types[10] = PBDataType.STRING;
					data_types[11] = PBDataType.STRING;
					data_types[12] = PBDataType.STRING;
					data_types[13] = PBDataType.STRING;
					data_types[14] = PBDataType.STRING;
					data_types[15] = PBDataType.STRING;
					data_types[16] = PBDataType.STRING;
					data_types[17] = PBDataType.STRING;
					data_types[18] = PBDataType.DATETIME;
					data_types[19] = PBDataType.LONG;
					data_types[20] = PBDataType.STRING;
					data_types[21] = PBDataType.STRING;
					data_types[22] = PBDataType.STRING;
					data_types[23] = PBDataType.STRING;
					data_types[24] = PBDataType.STRING;
					data_types[25] = PBDataType.STRING;
					data_types[26] = PBDataType.STRING;
					data_types[27] = PBDataType.STRING;
					data_types[28] = PBDataType.STRING;
					data_types[29] = PBDataType.STRING;
					data_types[30] = PBDataType.STRING;
					data_types[31] = PBDataType.STRING;
					data_types[32] = PBDataType.STRING;
					// Each fetch reads the next row into fetch_vars. The values are copied back
					// into the named locals before use.
					PBSQL.Fetch(fetch_rt,fetch_cursor,fetch_stmt,data_types,fetch_vars);
					service_code = (PBString) fetch_vars[0];
					request_code = (PBString) fetch_vars[1];
					request_name = (PBString) fetch_vars[2];
					count_only = (PBString) fetch_vars[3];
					priority_code = (PBString) fetch_vars[4];
					response_days = (PBLong) fetch_vars[5];
					response_hrs = (PBLong) fetch_vars[6];
					response_mins = (PBLong) fetch_vars[7];
					include_sat = (PBString) fetch_vars[8];
					include_sun = (PBString) fetch_vars[9];
					include_hols = (PBString) fetch_vars[10];
					include_shols = (PBString) fetch_vars[11];
					notify_client = (PBString) fetch_vars[12];
					acknowledge_code = (PBString) fetch_vars[13];
					request_note = (PBString) fetch_vars[14];
					responsible_code = (PBString) fetch_vars[15];
					mail_notify = (PBString) fetch_vars[16];
					internal_ind = (PBString) fetch_vars[17];
					on_date = (PBDateTime) fetch_vars[18];
					max_no = (PBLong) fetch_vars[19];
					name_type = (PBString) fetch_vars[20];
					count_ind = (PBString) fetch_vars[21];
					need_provider = (PBString) fetch_vars[22];
					need_function = (PBString) fetch_vars[23];
					esc_notify = (PBString) fetch_vars[24];
					esc_officer = (PBString) fetch_vars[25];
					active_ind = (PBString) fetch_vars[26];
					resp_from_actns = (PBString) fetch_vars[27];
					set_in_out_ind = (PBString) fetch_vars[28];
					set_esc_ind = (PBString) fetch_vars[29];
					cal_code = (PBString) fetch_vars[30];
					weekend_ind = (PBString) fetch_vars[31];
					auto_help_ind = (PBString) fetch_vars[32];
					// A row is kept when the fetch succeeded and it is not a count-only type with
					// exclusion on. For example, flag Y with count_only Y drops the row, while
					// flag N keeps every row. The single & evaluates both comparisons.
					if((((PBBoolean) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt (0))) != PBBoolean.FALSE) && (((PBBoolean) !(exclude_count_only == new PBString ("Y") & count_only == new PBString ("Y"))) != PBBoolean.FALSE))
					{
						++row_count;
						details.service_code = service_code;
						details.request_code = request_code;
						details.request_name = request_name;
						details.count_only = count_only;
						details.priority = priority_code;
						details.response_days = response_days;
						details.response_hrs = response_hrs;
						details.response_mins = response_mins;
						details.include_sat = include_sat;
						details.include_sun = include_sun;
						details.include_holiday = include_hols;
						details.include_sholiday = include_shols;
						details.notify_client = notify_client;
						details.provider = acknowledge_code;
						details.request_note = request_note;
						details.responsible_code = responsible_code;
						details.mail_notify = mail_notify;
						details.assign_to_input_officer = internal_ind;
						details.on_date = on_date;
						details.max_no = max_no;
						details.count_ind = count_ind;
						details.need_provider = need_provider;
						details.need_function = need_function;
						details.esc_notify = esc_notify;
						details.esc_officer = esc_officer;
						details.active_ind = active_ind;
						details.resp_from_actns = resp_from_actns;
						details.set_in_out_ind = set_in_out_ind;
						details.set_esc_ind = set_esc_ind;
						details.cal_code = cal_code;
						details.weekend_ind = weekend_ind;
						details.request_auto_help_notes = auto_help_ind;
						// Null is turned into an empty string first, so the test below alone
						// decides whether the parameter default applies.
						if((((PBBoolean) ((PBBoolean) PBSystemFunctions.IsNull(name_type)))) != PBBoolean.FALSE)
						{
							name_type = new PBString ("");
						}
						if((((PBBoolean) ((PBString) name_type == (new PBString (""))))) != PBBoolean.FALSE)
						{
							name_type = default_name_type;
						}
						details.name_type = name_type;
						// The notify indicators are reset for each row before the lookup, so
						// blanks are turned into N below.
						email_ind = new PBString ("");
						sms_ind = new PBString ("");
						customer_notify = new PBString ("N");
						notify_vars = new IPBValue[2];
						notify_vars[0] = email_ind;
						notify_vars[1] = sms_ind;
						nint notify_rt = PBSession.CurrentSession.rtthis;
						sql_parts = new string[3];
						// Only the request-level row with an empty function_code is read.
						// service_code and request_code fill the two argument gaps.
						sql_parts[0] = "select oi_email_ind,oi_sms_ind     from sr_notify_cust    where service_code = ";
						sql_parts[1] = "    and request_code = ";
						sql_parts[2] = "    and function_code = '' ";
						string[] notify_sql = sql_parts;
						sql_args = new IPBValue[2];
						sql_args[0] = service_code;
						sql_args[1] = request_code;
						DBStatement notify_stmt = new DBStatement(notify_sql,sql_args);
						out_info = new DBOutputVarInfo[2];
						out_info[0] = new DBOutputVarInfo(false);
						out_info[1] = new DBOutputVarInfo(false);
						DBStatement notify_select = new DBStatement(notify_stmt,out_info);
						sql_args = new IPBValue[2];
						sql_args[0] = service_code;
						sql_args[1] = request_code;
						IPBValue[] notify_inputs = sql_args;
						IPBValue[] notify_outputs = notify_vars;
						data_types = new PBDataType[2];
						data_types[0] = PBDataType.STRING;
						data_types[1] = PBDataType.STRING;
						// This lookup uses notify_trans, not sqlca, so sqlca's SQLCode stays as
						// the fetch left it for the loop condition.
						PBSQL.Select(notify_rt,notify_select,notify_inputs,notify_outputs,data_types,notify_trans);
						email_ind = (PBString) notify_vars[0];
						sms_ind = (PBString) notify_vars[1];
						// Null or blank indicators become N, so the test below sees only explicit
						// values.
						if((((PBBoolean) (PBSystemFunctions.IsNull(email_ind) | email_ind == new PBString ("")))) != PBBoolean.FALSE)
						{
							email_ind = new PBString ("N");
						}
						if((((PBBoolean) (PBSystemFunctions.IsNull(sms_ind) | sms_ind == new PBString ("")))) != PBBoolean.FALSE)
						{
							sms_ind = new PBString ("N");
						}
						// customer_notify is Y when either channel is Y. For example, email Y and
						// sms N gives Y, while both N gives N.
						if((((PBBoolean) (email_ind == new PBString ("Y") | sms_ind == new PBString ("Y")))) != PBBoolean.FALSE)
						{
							customer_notify = new PBString ("Y");
						}
						else
						{
							customer_notify = new PBString ("N");
						}
						// The entry is cloned before it is stored. Otherwise every entry would
						// refer to the single details object that the next row overwrites.
						details.customer_notify = customer_notify;
						((PBArray) result.request_types_det)[result.request_types_det.Extend((int)(row_count))] = (c__request_types_details)PBSystemFunctions.PBClone(details);
					}
				}
				while((((PBBoolean) !(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong) new PBInt (0)))) != PBBoolean.FALSE);
				// The cursor is closed only on the path where it was opened.
				PBSQL.Close(PBSession.CurrentSession.rtthis, request_cursor);
			}
			// Ends the notify connection started after a successful login. It runs whether or not
			// the cursor was used.
			PBSQL.Stop(PBSession.CurrentSession.rtthis, notify_trans);
		}
		// Pos returns 0 when "database" is absent from the login message.
		db_msg_pos = PBSystemFunctions.Pos(login_message, new PBString ("database"));
		// sqlca is stopped only when the message lacks "database". For example, a message
		// containing "database" at position 1 skips this Stop. A failed login takes this same
		// check.
		if((((PBBoolean) (db_msg_pos == (PBLong) new PBInt (0)))) != PBBoolean.FALSE)
		{
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		// The result is returned in every case. On login failure it carries only ws_status and
		// ws_message.
		return result;
	}
}
