/*
 * Builds the list of user-defined fields for one service request, with their stored values, and
 * returns it as the result of a web service call. The caller's login is checked first, then the
 * request's data group, and then the request's service, request and function codes are read from
 * sr_requests. Those codes drive six cursors over sr_serv_udf: three for fields that are not
 * action-level, and three that are reopened for each action assigned to the request. Each accepted
 * row is appended to a set of parallel 1-based arrays under one shared counter. Stored values then
 * come from sr_req_udf or sr_act_udf, and the arrays are copied into c__udf_details elements on
 * the returned c__request_udf_list.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
public partial class c__ws_elrilin_request : Sybase.PowerBuilder.PBNonVisualObject {
	/// <summary>
	/// Every path returns the same udfList instance. When the login is rejected or the data-group
	/// check fails, only ws_status and ws_message are set on it, and udf_dets is not assigned. On
	/// the main path, the field list is filled even when it is empty, in which case a single
	/// placeholder element is sent.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("ws_get_request_udfs", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)4)]
	public virtual c__request_udf_list ws_get_request_udfs(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBLong request_id) {
		#region local variables
		// Holds the status from the login check. It is copied into the result both when validation
		// fails and when the data-group check fails, so the security-failure path reports the
		// login's status code next to its own message.
		Sybase.PowerBuilder.PBLong wsLLogin = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString wsLSLogin = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBBoolean validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		Sybase.PowerBuilder.PBBoolean useRequestUDFs = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		Sybase.PowerBuilder.PBBoolean noUDFs = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		Sybase.PowerBuilder.PBLong row = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Shared row counter for all six field cursors. Every accepted row increments it first and
		// then writes at that index into each parallel array, so indices 1 to maxCount each
		// describe exactly one field. It stays zero only when no cursor produced a row, which
		// triggers the placeholder result near the end.
		Sybase.PowerBuilder.PBLong maxCount = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong sqlresult = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong field_size = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong action_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		// k is reused three times. It first indexes action_reasons while descriptions are built.
		// It then serves as the outer per-action index that selects action_ids, action_reasons and
		// action_descs. Finally it walks the fields for the action-level value load and the copy
		// into wsToUDF.
		Sybase.PowerBuilder.PBLong k = Sybase.PowerBuilder.PBLong.DefaultValue;
		// The udf_no, order_no and depend_on columns are fetched as Int into these three variables
		// and widened to Long when stored in the arrays. As a result, udf_no, udf_order and
		// udf_depends keep Long values even though the fetch types are Int.
		Sybase.PowerBuilder.PBInt s_key = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBInt s_order = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBInt s_depends = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBString service_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString request_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString function_code = Sybase.PowerBuilder.PBString.DefaultValue;
		// Filled with a fixed run of 50 dashes before the cursors run. A row of type C gets three
		// copies concatenated as its displayed data, 150 characters, which also keeps that row out
		// of both stored-value loads because its data is no longer empty.
		Sybase.PowerBuilder.PBString separator = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString count_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString oride_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString udf_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString udf_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString mandatory_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString data_value = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString op_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString udf_value = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString look_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString reason_assigned = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString outcome_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString act_reqd_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString act_comp_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBUnboundedStringArray action_descs = new Sybase.PowerBuilder.PBUnboundedStringArray();
		// udf_action_req_code, udf_action_reqd and udf_action_comp are written only when an
		// action-level row is appended. Rows from the first three cursors get no entry in them,
		// which is why the copy loop reads them through Extend(k) rather than by a plain index.
		Sybase.PowerBuilder.PBUnboundedStringArray udf_action_req_code = new Sybase.PowerBuilder.PBUnboundedStringArray();
		// The udf_* arrays in this block are parallel: entry i of each belongs to the same field,
		// and the same maxCount index is used for every write made while a row is appended. Any
		// change that appends a row must write every array at the new index, or later rows will
		// pair with the wrong values.
		Sybase.PowerBuilder.PBUnboundedLongArray udf_order = new Sybase.PowerBuilder.PBUnboundedLongArray();
		Sybase.PowerBuilder.PBUnboundedLongArray udf_no = new Sybase.PowerBuilder.PBUnboundedLongArray();
		Sybase.PowerBuilder.PBUnboundedLongArray udf_id = new Sybase.PowerBuilder.PBUnboundedLongArray();
		Sybase.PowerBuilder.PBUnboundedLongArray udf_depends = new Sybase.PowerBuilder.PBUnboundedLongArray();
		// action_ids, action_reasons and action_outcomes are parallel arrays filled from
		// sr_assigned_to, one entry per assigned action, indexed from 1 by row. action_descs is
		// later filled at the same indices, so position k in all four refers to the same action.
		Sybase.PowerBuilder.PBUnboundedLongArray action_ids = new Sybase.PowerBuilder.PBUnboundedLongArray();
		Sybase.PowerBuilder.PBUnboundedLongArray udf_action_id = new Sybase.PowerBuilder.PBUnboundedLongArray();
		Sybase.PowerBuilder.PBUnboundedLongArray udf_fld_size = new Sybase.PowerBuilder.PBUnboundedLongArray();
		Sybase.PowerBuilder.PBUnboundedStringArray udf_mandatory_ind = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray udf_types = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray udf_list = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray udf_data = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray udf_level = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray udf_addreqd_ind = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray udf_act_level = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray udf_op_code = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray udf_dep_value = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray action_reasons = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray udf_looktype = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray udf_active_inda = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray udf_action_required = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray udf_action_reqd = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBString action_required = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBUnboundedStringArray udf_action_comp = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray action_outcomes = new Sybase.PowerBuilder.PBUnboundedStringArray();
		// A single descriptor is reused for every code-description lookup. The code number and all
		// four keys are overwritten before each call to f_rs_get_code_desc, so no key from a
		// previous action carries into the next lookup.
		c__st_rs_code_ret stRSCode = (c__st_rs_code_ret)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_rs_code_ret));
		c__login_result loginResult = (c__login_result)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__login_result));
		c__request_udf_list udfList = (c__request_udf_list)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__request_udf_list));
		// Array of c__udf_details that is built from the parallel arrays and then assigned into
		// udfList.udf_dets. Element k corresponds to field k. When no field was found, a single
		// element at index 1 is filled with empty or zero values instead.
		Sybase.PowerBuilder.PBUnboundedArray wsToUDF = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__udf_details));
		#endregion
		
		// Only validated, ws_status, ws_message and data_group are read from the login result.
		// validated picks the branch, data_group feeds the request's security check, and the
		// status and message pass through to the caller only when validation fails.
		loginResult = (c__login_result)Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = loginResult.validated;
		wsLLogin = loginResult.ws_status;
		// A rejected login copies the login status and message into the result and skips every
		// database query in this method, so the caller receives no field list at all.
		if (validated == new Sybase.PowerBuilder.PBBoolean(false)) {
			wsLSLogin = loginResult.ws_message;
			udfList.ws_status = wsLLogin;
			udfList.ws_message = wsLSLogin;
		} else if (c__f_chk_data_secgroup.f_chk_data_secgroup(request_id, loginResult.data_group) == new Sybase.PowerBuilder.PBBoolean(true)) {
			// This branch is reached only when the login is valid and f_chk_data_secgroup accepts
			// this request for the caller's data group. The three code variables seed the output
			// array in the same order as the select lists its columns, and the Select writes its
			// results back into those positions, which the casts after it read.
			Sybase.PowerBuilder.IPBValue[] request_codes_values = new Sybase.PowerBuilder.IPBValue[3];
			request_codes_values[0] = service_code;
			request_codes_values[1] = request_code;
			request_codes_values[2] = function_code;
			// The current session's handle is passed to every PBSQL call in this method. Each
			// query block fetches it again just before it runs, rather than caching it once at the
			// top of the method.
			nint request_codes_session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
			// The statement is built from text fragments with request_id bound between them, plus
			// one output descriptor per selected column. The inner DBStatement carries the SQL
			// text and its bound values, and the outer one adds the three output slots that the
			// Select fills.
			Sybase.PowerBuilder.DB.DBStatement sqlca_getCodesStatement = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[2] {
				"select service_code,request_code,function_code     from sr_requests    where request_id = ",
				" "
			}, new Sybase.PowerBuilder.IPBValue[1] {
				request_id
			}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[3] {
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
			});
			Sybase.PowerBuilder.IPBValue[] request_codes_inputs = new Sybase.PowerBuilder.IPBValue[1] {
				request_id
			};
			Sybase.PowerBuilder.IPBValue[] request_codes_outputs = request_codes_values;
			// Runs the single-row select against the application's sqlca, passing request_id as
			// the input and the three-element values array as the destination, with one String
			// type per column. If no row matches, the codes stay at whatever the array held and
			// are then normalized to empty strings below.
			Sybase.PowerBuilder.DB.PBSQL.Select(request_codes_session_handle, sqlca_getCodesStatement, request_codes_inputs, request_codes_outputs, new Sybase.PowerBuilder.PBDataType[3] {
				Sybase.PowerBuilder.PBDataType.String,
				Sybase.PowerBuilder.PBDataType.String,
				Sybase.PowerBuilder.PBDataType.String
			}, c__traveller.GetCurrentApplication().sqlca);
			service_code = (Sybase.PowerBuilder.PBString)request_codes_values[0];
			request_code = (Sybase.PowerBuilder.PBString)request_codes_values[1];
			function_code = (Sybase.PowerBuilder.PBString)request_codes_values[2];
			sqlresult = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// Null codes become empty strings, so the empty-function test that follows, the cursor
			// binds and the description keys all see "" rather than null. For example, a request
			// row with no function_code ends up with function_code equal to "", which selects the
			// request-type branch.
			if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)service_code)) {
				service_code = new Sybase.PowerBuilder.PBString("");
			}
			if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)request_code)) {
				request_code = new Sybase.PowerBuilder.PBString("");
			}
			if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)function_code)) {
				function_code = new Sybase.PowerBuilder.PBString("");
			}
			// An empty function code reads count_ind from sr_request_types by service and request
			// code, and leaves useRequestUDFs false. A non-empty function code instead reads
			// oride_ind and count_ind from sr_request_fncts, keyed by all three codes.
			if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)function_code) || function_code == new Sybase.PowerBuilder.PBString("")) {
				useRequestUDFs = new Sybase.PowerBuilder.PBBoolean(false);
				Sybase.PowerBuilder.IPBValue[] request_type_values = new Sybase.PowerBuilder.IPBValue[1];
				request_type_values[0] = count_ind;
				nint request_type_session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				Sybase.PowerBuilder.DB.DBStatement sqlca_loadTypeStatement = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[3] {
					"select count_ind     from sr_request_types    Where service_code = ",
					"    and request_code = ",
					" "
				}, new Sybase.PowerBuilder.IPBValue[2] {
					service_code,
					request_code
				}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1] {
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				});
				Sybase.PowerBuilder.IPBValue[] request_type_inputs = new Sybase.PowerBuilder.IPBValue[2] {
					service_code,
					request_code
				};
				Sybase.PowerBuilder.IPBValue[] request_type_outputs = request_type_values;
				Sybase.PowerBuilder.DB.PBSQL.Select(request_type_session_handle, sqlca_loadTypeStatement, request_type_inputs, request_type_outputs, new Sybase.PowerBuilder.PBDataType[1] {
					Sybase.PowerBuilder.PBDataType.String
				}, c__traveller.GetCurrentApplication().sqlca);
				count_ind = (Sybase.PowerBuilder.PBString)request_type_values[0];
			} else {
				// The override lookup fills two output slots, oride_ind first and count_ind
				// second, matching the column order of the select. The results are read back from
				// the array by position after the Select returns.
				Sybase.PowerBuilder.IPBValue[] override_values = new Sybase.PowerBuilder.IPBValue[2];
				override_values[0] = oride_ind;
				override_values[1] = count_ind;
				nint override_session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				Sybase.PowerBuilder.DB.DBStatement sqlca_loadOverridesStatement = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[4] {
					"select oride_ind,count_ind     from sr_request_fncts    where service_code = ",
					"    and request_code = ",
					"    and function_code = ",
					" "
				}, new Sybase.PowerBuilder.IPBValue[3] {
					service_code,
					request_code,
					function_code
				}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[2] {
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				});
				Sybase.PowerBuilder.IPBValue[] override_inputs = new Sybase.PowerBuilder.IPBValue[3] {
					service_code,
					request_code,
					function_code
				};
				Sybase.PowerBuilder.IPBValue[] override_outputs = override_values;
				Sybase.PowerBuilder.DB.PBSQL.Select(override_session_handle, sqlca_loadOverridesStatement, override_inputs, override_outputs, new Sybase.PowerBuilder.PBDataType[2] {
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.String
				}, c__traveller.GetCurrentApplication().sqlca);
				oride_ind = (Sybase.PowerBuilder.PBString)override_values[0];
				count_ind = (Sybase.PowerBuilder.PBString)override_values[1];
				sqlresult = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				// A missing override row or a null oride_ind is treated as "N". Only the exact
				// value "Y" sets useRequestUDFs to true. The flag is used only later, to decide
				// whether the function code becomes the third key in each action's description
				// lookup.
				if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)oride_ind)) {
					oride_ind = new Sybase.PowerBuilder.PBString("N");
				}
				if (oride_ind == new Sybase.PowerBuilder.PBString("Y")) {
					useRequestUDFs = new Sybase.PowerBuilder.PBBoolean(true);
				} else {
					useRequestUDFs = new Sybase.PowerBuilder.PBBoolean(false);
				}
			}
			if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)count_ind) || count_ind == new Sybase.PowerBuilder.PBString("")) {
				count_ind = new Sybase.PowerBuilder.PBString("N");
			}
			separator = new Sybase.PowerBuilder.PBString("--------------------------------------------------");
			// First cursor: service-level fields. request_code and function_code must equal the
			// literal '*ALL*', active_ind must be 'Y' and act_level_ind must be 'N', and rows come
			// back in order_no order. Only service_code is bound. Rows taken from here are tagged
			// with level "S".
			Sybase.PowerBuilder.DB.DBCursor cur_counts = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[2] {
				"   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size    from sr_serv_udf    where service_code = ",
				"    and request_code = '*ALL*'    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'N'    order by order_no asc "
			}, new Sybase.PowerBuilder.IPBValue[1] {
				service_code
			}, c__traveller.GetCurrentApplication().sqlca);
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_counts);
			// sqlresult is reset to zero so that the fetch loop runs at least once. The loop stops
			// on the first nonzero SQLCode, whether that comes from running out of rows or from an
			// error, and a failed fetch appends nothing.
			sqlresult = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			for (; sqlresult == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0); ) {
				// Each iteration seeds a ten-slot array with the current variables, fetches the
				// next row into it and reads each slot back with a cast that matches the fetch
				// type list. The order of these slots must match both the select column list and
				// the type list, or values land in the wrong variables.
				Sybase.PowerBuilder.IPBValue[] service_udf_values = new Sybase.PowerBuilder.IPBValue[10];
				service_udf_values[0] = s_key;
				service_udf_values[1] = s_order;
				service_udf_values[2] = udf_name;
				service_udf_values[3] = udf_type;
				service_udf_values[4] = mandatory_ind;
				service_udf_values[5] = s_depends;
				service_udf_values[6] = op_code;
				service_udf_values[7] = udf_value;
				service_udf_values[8] = look_type;
				service_udf_values[9] = field_size;
				nint service_udf_session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				Sybase.PowerBuilder.DB.DBCursor sqlca_getUDFDetsCursor = cur_counts;
				// The fetch statement is built with DBFetchDirection.Next, so each Fetch on the
				// open cursor advances exactly one row. The ten output descriptors match the ten
				// selected columns.
				Sybase.PowerBuilder.DB.DBStatement sqlca_getUDFDetsStatement = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[10] {
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				}, Sybase.PowerBuilder.DB.DBFetchDirection.Next);
				Sybase.PowerBuilder.IPBValue[] service_udf_outputs = service_udf_values;
				Sybase.PowerBuilder.DB.PBSQL.Fetch(service_udf_session_handle, sqlca_getUDFDetsCursor, sqlca_getUDFDetsStatement, new Sybase.PowerBuilder.PBDataType[10] {
					Sybase.PowerBuilder.PBDataType.Int,
					Sybase.PowerBuilder.PBDataType.Int,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.Int,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.Long
				}, service_udf_outputs);
				s_key = (Sybase.PowerBuilder.PBInt)service_udf_values[0];
				s_order = (Sybase.PowerBuilder.PBInt)service_udf_values[1];
				udf_name = (Sybase.PowerBuilder.PBString)service_udf_values[2];
				udf_type = (Sybase.PowerBuilder.PBString)service_udf_values[3];
				mandatory_ind = (Sybase.PowerBuilder.PBString)service_udf_values[4];
				s_depends = (Sybase.PowerBuilder.PBInt)service_udf_values[5];
				op_code = (Sybase.PowerBuilder.PBString)service_udf_values[6];
				udf_value = (Sybase.PowerBuilder.PBString)service_udf_values[7];
				look_type = (Sybase.PowerBuilder.PBString)service_udf_values[8];
				field_size = (Sybase.PowerBuilder.PBLong)service_udf_values[9];
				// SQLCode is read right after the fetch. Zero appends the row. Any other value
				// ends the loop through the for condition, so the last, failed fetch never writes
				// into the arrays.
				sqlresult = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if (sqlresult == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) {
					// The counter is incremented before any write, so the first accepted row
					// anywhere lands at index 1. For example, two service rows, one request row
					// and three function rows produce indices 1 and 2 at level S, 3 at level R,
					// and 4 to 6 at level F.
					maxCount++;
					udf_no[udf_no.Extend((int)maxCount)] = (Sybase.PowerBuilder.PBLong)s_key;
					udf_order[udf_order.Extend((int)maxCount)] = (Sybase.PowerBuilder.PBLong)s_order;
					udf_types[udf_types.Extend((int)maxCount)] = udf_type;
					udf_looktype[udf_looktype.Extend((int)maxCount)] = look_type;
					udf_fld_size[udf_fld_size.Extend((int)maxCount)] = field_size;
					// Fields that are not action-level get addreqd "N", udf_id 0, action_id 0 and
					// act_level "N". The act_level value of "N" is what later sends these rows to
					// sr_req_udf rather than sr_act_udf when stored values are loaded.
					udf_addreqd_ind[udf_addreqd_ind.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("N");
					udf_level[udf_level.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("S");
					udf_id[udf_id.Extend((int)maxCount)] = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
					udf_action_id[udf_action_id.Extend((int)maxCount)] = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
					udf_act_level[udf_act_level.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("N");
					// A null depend_on is stored as 0. The field is marked active only when it
					// depends on nothing. For example, depend_on 4 gives udf_active_inda "N",
					// while a null or 0 gives "Y".
					if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)s_depends)) {
						s_depends = new Sybase.PowerBuilder.PBInt(0);
					}
					udf_depends[udf_depends.Extend((int)maxCount)] = (Sybase.PowerBuilder.PBLong)s_depends;
					if (s_depends == new Sybase.PowerBuilder.PBInt(0)) {
						udf_active_inda[udf_active_inda.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("Y");
					} else {
						udf_active_inda[udf_active_inda.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("N");
					}
					// Types C and E get their name unchanged as the label and non-empty display
					// data, and their active flag is forced to "N" whatever depend_on said.
					// Because their data is no longer empty, both stored-value loads skip them.
					// For a type E name such as Notes, the data becomes four spaces, eight
					// asterisks, Notes, eight asterisks and four spaces.
					if (udf_type == new Sybase.PowerBuilder.PBString("C")) {
						udf_list[udf_list.Extend((int)maxCount)] = udf_name;
						udf_data[udf_data.Extend((int)maxCount)] = separator + separator + separator;
						udf_active_inda[udf_active_inda.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("N");
					} else if (udf_type == new Sybase.PowerBuilder.PBString("E")) {
						udf_list[udf_list.Extend((int)maxCount)] = udf_name;
						udf_data[udf_data.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("    ********") + udf_name + new Sybase.PowerBuilder.PBString("********    ");
						udf_active_inda[udf_active_inda.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("N");
					} else {
						// Other types get the name followed by a colon and six spaces as the
						// label, and empty data. That empty data is what marks the row for the
						// stored-value lookup after all three cursors have run.
						udf_list[udf_list.Extend((int)maxCount)] = udf_name + new Sybase.PowerBuilder.PBString(":      ");
						udf_data[udf_data.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("");
					}
					// A null or empty mandatory_ind is stored as "N", so the caller always
					// receives a non-empty mandatory flag for each field.
					if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)mandatory_ind) || mandatory_ind == new Sybase.PowerBuilder.PBString("")) {
						mandatory_ind = new Sybase.PowerBuilder.PBString("N");
					}
					udf_mandatory_ind[udf_mandatory_ind.Extend((int)maxCount)] = mandatory_ind;
					udf_op_code[udf_op_code.Extend((int)maxCount)] = op_code;
					udf_dep_value[udf_dep_value.Extend((int)maxCount)] = udf_value;
					// Rows that are not action-level get an empty action description.
					// udf_action_required therefore has an entry at every index, unlike the other
					// action-only arrays.
					udf_action_required[udf_action_required.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("");
				}
			}
			// Each cursor is closed before the next is opened. sqlresult is reset after every
			// open, because the previous loop always leaves it nonzero.
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_counts);
			// Second cursor: request-level fields. service_code and request_code are bound,
			// function_code must be the literal '*ALL*', and the active and non-action filters are
			// the same as in the first cursor. Appended rows are tagged with level "R" and
			// otherwise go through the same per-row steps.
			Sybase.PowerBuilder.DB.DBCursor cur_udfs = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c2", new string[3] {
				"   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size    from sr_serv_udf    where service_code = ",
				"    and request_code = ",
				"    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'N'    order by order_no asc "
			}, new Sybase.PowerBuilder.IPBValue[2] {
				service_code,
				request_code
			}, c__traveller.GetCurrentApplication().sqlca);
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_udfs);
			sqlresult = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			for (; sqlresult == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0); ) {
				Sybase.PowerBuilder.IPBValue[] request_udf_values = new Sybase.PowerBuilder.IPBValue[10];
				request_udf_values[0] = s_key;
				request_udf_values[1] = s_order;
				request_udf_values[2] = udf_name;
				request_udf_values[3] = udf_type;
				request_udf_values[4] = mandatory_ind;
				request_udf_values[5] = s_depends;
				request_udf_values[6] = op_code;
				request_udf_values[7] = udf_value;
				request_udf_values[8] = look_type;
				request_udf_values[9] = field_size;
				nint request_udf_session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				Sybase.PowerBuilder.DB.DBCursor sqlca_getUDFDetsCursor = cur_udfs;
				Sybase.PowerBuilder.DB.DBStatement sqlca_getUDFDetsStatement = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[10] {
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				}, Sybase.PowerBuilder.DB.DBFetchDirection.Next);
				Sybase.PowerBuilder.IPBValue[] request_udf_outputs = request_udf_values;
				Sybase.PowerBuilder.DB.PBSQL.Fetch(request_udf_session_handle, sqlca_getUDFDetsCursor, sqlca_getUDFDetsStatement, new Sybase.PowerBuilder.PBDataType[10] {
					Sybase.PowerBuilder.PBDataType.Int,
					Sybase.PowerBuilder.PBDataType.Int,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.Int,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.Long
				}, request_udf_outputs);
				s_key = (Sybase.PowerBuilder.PBInt)request_udf_values[0];
				s_order = (Sybase.PowerBuilder.PBInt)request_udf_values[1];
				udf_name = (Sybase.PowerBuilder.PBString)request_udf_values[2];
				udf_type = (Sybase.PowerBuilder.PBString)request_udf_values[3];
				mandatory_ind = (Sybase.PowerBuilder.PBString)request_udf_values[4];
				s_depends = (Sybase.PowerBuilder.PBInt)request_udf_values[5];
				op_code = (Sybase.PowerBuilder.PBString)request_udf_values[6];
				udf_value = (Sybase.PowerBuilder.PBString)request_udf_values[7];
				look_type = (Sybase.PowerBuilder.PBString)request_udf_values[8];
				field_size = (Sybase.PowerBuilder.PBLong)request_udf_values[9];
				sqlresult = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if (sqlresult == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) {
					maxCount++;
					udf_no[udf_no.Extend((int)maxCount)] = (Sybase.PowerBuilder.PBLong)s_key;
					udf_order[udf_order.Extend((int)maxCount)] = (Sybase.PowerBuilder.PBLong)s_order;
					udf_types[udf_types.Extend((int)maxCount)] = udf_type;
					udf_looktype[udf_looktype.Extend((int)maxCount)] = look_type;
					udf_fld_size[udf_fld_size.Extend((int)maxCount)] = field_size;
					udf_addreqd_ind[udf_addreqd_ind.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("N");
					udf_level[udf_level.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("R");
					udf_id[udf_id.Extend((int)maxCount)] = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
					udf_action_id[udf_action_id.Extend((int)maxCount)] = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
					udf_act_level[udf_act_level.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("N");
					if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)s_depends)) {
						s_depends = new Sybase.PowerBuilder.PBInt(0);
					}
					udf_depends[udf_depends.Extend((int)maxCount)] = (Sybase.PowerBuilder.PBLong)s_depends;
					if (s_depends == new Sybase.PowerBuilder.PBInt(0)) {
						udf_active_inda[udf_active_inda.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("Y");
					} else {
						udf_active_inda[udf_active_inda.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("N");
					}
					if (udf_type == new Sybase.PowerBuilder.PBString("C")) {
						udf_list[udf_list.Extend((int)maxCount)] = udf_name;
						udf_data[udf_data.Extend((int)maxCount)] = separator + separator + separator;
						udf_active_inda[udf_active_inda.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("N");
					} else if (udf_type == new Sybase.PowerBuilder.PBString("E")) {
						udf_list[udf_list.Extend((int)maxCount)] = udf_name;
						udf_data[udf_data.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("    ********") + udf_name + new Sybase.PowerBuilder.PBString("********    ");
						udf_active_inda[udf_active_inda.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("N");
					} else {
						udf_list[udf_list.Extend((int)maxCount)] = udf_name + new Sybase.PowerBuilder.PBString(":      ");
						udf_data[udf_data.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("");
					}
					if (action_required == new Sybase.PowerBuilder.PBString("E") & udf_name == new Sybase.PowerBuilder.PBString("Attendees")) {
						udf_active_inda[udf_active_inda.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("N");
					}
					if (action_required == new Sybase.PowerBuilder.PBString("E") & udf_name == new Sybase.PowerBuilder.PBString("Transport")) {
						udf_active_inda[udf_active_inda.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("N");
					}
					if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)mandatory_ind) || mandatory_ind == new Sybase.PowerBuilder.PBString("")) {
						mandatory_ind = new Sybase.PowerBuilder.PBString("N");
					}
					udf_mandatory_ind[udf_mandatory_ind.Extend((int)maxCount)] = mandatory_ind;
					udf_op_code[udf_op_code.Extend((int)maxCount)] = op_code;
					udf_dep_value[udf_dep_value.Extend((int)maxCount)] = udf_value;
					udf_action_required[udf_action_required.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("");
				}
			}
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_udfs);
			// Third cursor: function-level fields, matched on all three codes. It is opened
			// whether or not useRequestUDFs is true. When function_code was normalized to "", only
			// rows whose function_code equals that empty string can match. Appended rows are
			// tagged with level "F".
			Sybase.PowerBuilder.DB.DBCursor cur_fnct_udfs = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c3", new string[4] {
				"   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size    from sr_serv_udf    where service_code = ",
				"    and request_code = ",
				"    and function_code = ",
				"    and active_ind = 'Y'    and act_level_ind = 'N'    order by order_no asc "
			}, new Sybase.PowerBuilder.IPBValue[3] {
				service_code,
				request_code,
				function_code
			}, c__traveller.GetCurrentApplication().sqlca);
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_fnct_udfs);
			sqlresult = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			for (; sqlresult == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0); ) {
				Sybase.PowerBuilder.IPBValue[] function_udf_values = new Sybase.PowerBuilder.IPBValue[10];
				function_udf_values[0] = s_key;
				function_udf_values[1] = s_order;
				function_udf_values[2] = udf_name;
				function_udf_values[3] = udf_type;
				function_udf_values[4] = mandatory_ind;
				function_udf_values[5] = s_depends;
				function_udf_values[6] = op_code;
				function_udf_values[7] = udf_value;
				function_udf_values[8] = look_type;
				function_udf_values[9] = field_size;
				nint function_udf_session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				Sybase.PowerBuilder.DB.DBCursor sqlca_getUDFDetsCursor = cur_fnct_udfs;
				Sybase.PowerBuilder.DB.DBStatement sqlca_getUDFDetsStatement = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[10] {
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				}, Sybase.PowerBuilder.DB.DBFetchDirection.Next);
				Sybase.PowerBuilder.IPBValue[] function_udf_outputs = function_udf_values;
				Sybase.PowerBuilder.DB.PBSQL.Fetch(function_udf_session_handle, sqlca_getUDFDetsCursor, sqlca_getUDFDetsStatement, new Sybase.PowerBuilder.PBDataType[10] {
					Sybase.PowerBuilder.PBDataType.Int,
					Sybase.PowerBuilder.PBDataType.Int,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.Int,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.Long
				}, function_udf_outputs);
				s_key = (Sybase.PowerBuilder.PBInt)function_udf_values[0];
				s_order = (Sybase.PowerBuilder.PBInt)function_udf_values[1];
				udf_name = (Sybase.PowerBuilder.PBString)function_udf_values[2];
				udf_type = (Sybase.PowerBuilder.PBString)function_udf_values[3];
				mandatory_ind = (Sybase.PowerBuilder.PBString)function_udf_values[4];
				s_depends = (Sybase.PowerBuilder.PBInt)function_udf_values[5];
				op_code = (Sybase.PowerBuilder.PBString)function_udf_values[6];
				udf_value = (Sybase.PowerBuilder.PBString)function_udf_values[7];
				look_type = (Sybase.PowerBuilder.PBString)function_udf_values[8];
				field_size = (Sybase.PowerBuilder.PBLong)function_udf_values[9];
				sqlresult = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if (sqlresult == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) {
					maxCount++;
					udf_no[udf_no.Extend((int)maxCount)] = (Sybase.PowerBuilder.PBLong)s_key;
					udf_order[udf_order.Extend((int)maxCount)] = (Sybase.PowerBuilder.PBLong)s_order;
					udf_types[udf_types.Extend((int)maxCount)] = udf_type;
					udf_looktype[udf_looktype.Extend((int)maxCount)] = look_type;
					udf_fld_size[udf_fld_size.Extend((int)maxCount)] = field_size;
					udf_addreqd_ind[udf_addreqd_ind.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("N");
					udf_level[udf_level.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("F");
					udf_id[udf_id.Extend((int)maxCount)] = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
					udf_action_id[udf_action_id.Extend((int)maxCount)] = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
					udf_act_level[udf_act_level.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("N");
					if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)s_depends)) {
						s_depends = new Sybase.PowerBuilder.PBInt(0);
					}
					udf_depends[udf_depends.Extend((int)maxCount)] = (Sybase.PowerBuilder.PBLong)s_depends;
					if (s_depends == new Sybase.PowerBuilder.PBInt(0)) {
						udf_active_inda[udf_active_inda.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("Y");
					} else {
						udf_active_inda[udf_active_inda.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("N");
					}
					if (udf_type == new Sybase.PowerBuilder.PBString("C")) {
						udf_list[udf_list.Extend((int)maxCount)] = udf_name;
						udf_data[udf_data.Extend((int)maxCount)] = separator + separator + separator;
						udf_active_inda[udf_active_inda.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("N");
					} else if (udf_type == new Sybase.PowerBuilder.PBString("E")) {
						udf_list[udf_list.Extend((int)maxCount)] = udf_name;
						udf_data[udf_data.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("    ********") + udf_name + new Sybase.PowerBuilder.PBString("********    ");
						udf_active_inda[udf_active_inda.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("N");
					} else {
						udf_list[udf_list.Extend((int)maxCount)] = udf_name + new Sybase.PowerBuilder.PBString(":      ");
						udf_data[udf_data.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("");
					}
					if (action_required == new Sybase.PowerBuilder.PBString("E") & udf_name == new Sybase.PowerBuilder.PBString("Attendees")) {
						udf_active_inda[udf_active_inda.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("N");
					}
					if (action_required == new Sybase.PowerBuilder.PBString("E") & udf_name == new Sybase.PowerBuilder.PBString("Transport")) {
						udf_active_inda[udf_active_inda.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("N");
					}
					if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)mandatory_ind) || mandatory_ind == new Sybase.PowerBuilder.PBString("")) {
						mandatory_ind = new Sybase.PowerBuilder.PBString("N");
					}
					udf_mandatory_ind[udf_mandatory_ind.Extend((int)maxCount)] = mandatory_ind;
					udf_op_code[udf_op_code.Extend((int)maxCount)] = op_code;
					udf_dep_value[udf_dep_value.Extend((int)maxCount)] = udf_value;
					udf_action_required[udf_action_required.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("");
				}
			}
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_fnct_udfs);
			// Loads stored values for fields that are not action-level. The test for empty data
			// skips type C and E rows, and the act_level test leaves action rows to the second
			// load. Each eligible row is looked up in sr_req_udf by request_id, order_no, udf_no,
			// udf_level and udf_type.
			row = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
			for (; row <= maxCount; row++) {
				if (udf_data[row] == new Sybase.PowerBuilder.PBString("") & udf_act_level[row] == new Sybase.PowerBuilder.PBString("N")) {
					Sybase.PowerBuilder.IPBValue[] req_udf_data_values = new Sybase.PowerBuilder.IPBValue[1];
					req_udf_data_values[0] = data_value;
					nint req_udf_data_session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
					Sybase.PowerBuilder.DB.DBStatement sqlca_loadSRUDFDataStatement = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[6] {
						"select data_value     from sr_req_udf    where request_id = ",
						" and    order_no = ",
						" and    udf_no = ",
						" and    udf_level = ",
						" and    udf_type = ",
						" "
					}, new Sybase.PowerBuilder.IPBValue[5] {
						request_id,
						udf_order[row],
						udf_no[row],
						udf_level[row],
						udf_types[row]
					}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1] {
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
					});
					Sybase.PowerBuilder.IPBValue[] req_udf_data_inputs = new Sybase.PowerBuilder.IPBValue[5] {
						request_id,
						udf_order[row],
						udf_no[row],
						udf_level[row],
						udf_types[row]
					};
					Sybase.PowerBuilder.IPBValue[] req_udf_data_outputs = req_udf_data_values;
					Sybase.PowerBuilder.DB.PBSQL.Select(req_udf_data_session_handle, sqlca_loadSRUDFDataStatement, req_udf_data_inputs, req_udf_data_outputs, new Sybase.PowerBuilder.PBDataType[1] {
						Sybase.PowerBuilder.PBDataType.String
					}, c__traveller.GetCurrentApplication().sqlca);
					data_value = (Sybase.PowerBuilder.PBString)req_udf_data_values[0];
					// The fetched value is stored only when the select succeeds, with null turned
					// into "". If no sr_req_udf row matches, udf_data[row] stays "", so the caller
					// sees an empty value rather than an error.
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) {
						if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)data_value) == new Sybase.PowerBuilder.PBBoolean(true)) {
							data_value = new Sybase.PowerBuilder.PBString("");
						}
						udf_data[udf_data.Extend((int)row)] = data_value;
					}
				}
			}
			// row was the index of the loop above and ends at maxCount + 1, so it is reset to zero
			// here. From this point it counts the actions fetched from sr_assigned_to, starting at
			// index 1.
			row = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			// Reads every action assigned to this request. No order by is given, so the order of
			// action indices follows whatever order the database returns.
			Sybase.PowerBuilder.DB.DBCursor cur_actions = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c4", new string[2] {
				"   select action_id,reason_assigned,outcome_code    from sr_assigned_to    where request_id = ",
				" "
			}, new Sybase.PowerBuilder.IPBValue[1] {
				request_id
			}, c__traveller.GetCurrentApplication().sqlca);
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_actions);
			sqlresult = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			for (; sqlresult == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0); ) {
				Sybase.PowerBuilder.IPBValue[] action_values = new Sybase.PowerBuilder.IPBValue[3];
				action_values[0] = action_id;
				action_values[1] = reason_assigned;
				action_values[2] = outcome_code;
				nint action_session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				Sybase.PowerBuilder.DB.DBCursor sqlca_getActionsCursor = cur_actions;
				Sybase.PowerBuilder.DB.DBStatement sqlca_getActionsStatement = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[3] {
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				}, Sybase.PowerBuilder.DB.DBFetchDirection.Next);
				Sybase.PowerBuilder.IPBValue[] action_outputs = action_values;
				Sybase.PowerBuilder.DB.PBSQL.Fetch(action_session_handle, sqlca_getActionsCursor, sqlca_getActionsStatement, new Sybase.PowerBuilder.PBDataType[3] {
					Sybase.PowerBuilder.PBDataType.Long,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.String
				}, action_outputs);
				action_id = (Sybase.PowerBuilder.PBLong)action_values[0];
				reason_assigned = (Sybase.PowerBuilder.PBString)action_values[1];
				outcome_code = (Sybase.PowerBuilder.PBString)action_values[2];
				sqlresult = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				// Each successful fetch appends the action's id, reason and outcome at the same
				// index, keeping the three arrays aligned for the per-action loops that follow.
				if (sqlresult == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) {
					row++;
					action_ids[action_ids.Extend((int)row)] = action_id;
					action_reasons[action_reasons.Extend((int)row)] = reason_assigned;
					action_outcomes[action_outcomes.Extend((int)row)] = outcome_code;
				}
			}
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_actions);
			// Descriptions are built only when at least one action exists. Each call to
			// f_rs_get_code_desc is made with a descriptor filled for that action, and its result
			// is stored at the same index k as the reason.
			if (Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)action_reasons) > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) {
				k = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
				for (; k <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)action_reasons); k++) {
					// The code number is always 32. The keys are the service code, the request
					// code, then the function code only when useRequestUDFs is true (otherwise
					// ""), and finally the action's reason. For example, with oride_ind "N" the
					// third key is "" even when the request has a function code.
					stRSCode.s_code_no = new Sybase.PowerBuilder.PBInt(32);
					stRSCode.s_key1 = service_code;
					stRSCode.s_key2 = request_code;
					if (useRequestUDFs == new Sybase.PowerBuilder.PBBoolean(true)) {
						stRSCode.s_key3 = function_code;
					} else {
						stRSCode.s_key3 = new Sybase.PowerBuilder.PBString("");
					}
					stRSCode.s_key4 = action_reasons[k];
					action_descs[action_descs.Extend((int)k)] = c__f_rs_get_code_desc.f_rs_get_code_desc(stRSCode);
				}
			}
			// Runs once for each assigned action. With no actions the body never runs, so no
			// action-level rows are added and the action value load finds nothing to do. Each pass
			// reopens three fresh cursors, so the same configured field can be appended once for
			// each action it applies to.
			k = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
			for (; k <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)action_ids); k++) {
				// reason_assigned is set to this action's reason before the cursors run, because
				// it is the value that each action-level row's act_reqd_code is compared against
				// in the filters below.
				reason_assigned = action_reasons[k];
				// Fourth cursor: service-level action fields, with act_level_ind 'Y'. It selects
				// two extra columns, act_reqd_code and act_comp_code, which is why its fetch uses
				// twelve slots. For example, two actions and three matching rows with no
				// act_reqd_code produce six appended rows.
				Sybase.PowerBuilder.DB.DBCursor cur_action_udfs = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c7", new string[2] {
					"   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size,act_reqd_code,act_comp_code    from sr_serv_udf    where service_code = ",
					"    and request_code = '*ALL*'    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'Y'    order by order_no asc "
				}, new Sybase.PowerBuilder.IPBValue[1] {
					service_code
				}, c__traveller.GetCurrentApplication().sqlca);
				Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_action_udfs);
				sqlresult = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
				for (; sqlresult == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0); ) {
					Sybase.PowerBuilder.IPBValue[] service_action_udf_values = new Sybase.PowerBuilder.IPBValue[12];
					service_action_udf_values[0] = s_key;
					service_action_udf_values[1] = s_order;
					service_action_udf_values[2] = udf_name;
					service_action_udf_values[3] = udf_type;
					service_action_udf_values[4] = mandatory_ind;
					service_action_udf_values[5] = s_depends;
					service_action_udf_values[6] = op_code;
					service_action_udf_values[7] = udf_value;
					service_action_udf_values[8] = look_type;
					service_action_udf_values[9] = field_size;
					service_action_udf_values[10] = act_reqd_code;
					service_action_udf_values[11] = act_comp_code;
					nint service_action_udf_session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
					Sybase.PowerBuilder.DB.DBCursor sqlca_getActUDFDetsCursor = cur_action_udfs;
					Sybase.PowerBuilder.DB.DBStatement sqlca_getActUDFDetsStatement = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[12] {
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
					}, Sybase.PowerBuilder.DB.DBFetchDirection.Next);
					Sybase.PowerBuilder.IPBValue[] service_action_udf_outputs = service_action_udf_values;
					Sybase.PowerBuilder.DB.PBSQL.Fetch(service_action_udf_session_handle, sqlca_getActUDFDetsCursor, sqlca_getActUDFDetsStatement, new Sybase.PowerBuilder.PBDataType[12] {
						Sybase.PowerBuilder.PBDataType.Int,
						Sybase.PowerBuilder.PBDataType.Int,
						Sybase.PowerBuilder.PBDataType.String,
						Sybase.PowerBuilder.PBDataType.String,
						Sybase.PowerBuilder.PBDataType.String,
						Sybase.PowerBuilder.PBDataType.Int,
						Sybase.PowerBuilder.PBDataType.String,
						Sybase.PowerBuilder.PBDataType.String,
						Sybase.PowerBuilder.PBDataType.String,
						Sybase.PowerBuilder.PBDataType.Long,
						Sybase.PowerBuilder.PBDataType.String,
						Sybase.PowerBuilder.PBDataType.String
					}, service_action_udf_outputs);
					s_key = (Sybase.PowerBuilder.PBInt)service_action_udf_values[0];
					s_order = (Sybase.PowerBuilder.PBInt)service_action_udf_values[1];
					udf_name = (Sybase.PowerBuilder.PBString)service_action_udf_values[2];
					udf_type = (Sybase.PowerBuilder.PBString)service_action_udf_values[3];
					mandatory_ind = (Sybase.PowerBuilder.PBString)service_action_udf_values[4];
					s_depends = (Sybase.PowerBuilder.PBInt)service_action_udf_values[5];
					op_code = (Sybase.PowerBuilder.PBString)service_action_udf_values[6];
					udf_value = (Sybase.PowerBuilder.PBString)service_action_udf_values[7];
					look_type = (Sybase.PowerBuilder.PBString)service_action_udf_values[8];
					field_size = (Sybase.PowerBuilder.PBLong)service_action_udf_values[9];
					act_reqd_code = (Sybase.PowerBuilder.PBString)service_action_udf_values[10];
					act_comp_code = (Sybase.PowerBuilder.PBString)service_action_udf_values[11];
					sqlresult = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					// A row is accepted when the fetch succeeded and its act_reqd_code is null,
					// empty, or equal to the current action's reason. For example, a row with
					// act_reqd_code A is appended under an action whose reason is A and skipped
					// under one whose reason is B, while a null code is appended under every
					// action. A rejected row does not end the loop.
					if (sqlresult == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0) && (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)act_reqd_code) || act_reqd_code == new Sybase.PowerBuilder.PBString("") || act_reqd_code == reason_assigned)) {
						maxCount++;
						udf_no[udf_no.Extend((int)maxCount)] = (Sybase.PowerBuilder.PBLong)s_key;
						udf_order[udf_order.Extend((int)maxCount)] = (Sybase.PowerBuilder.PBLong)s_order;
						udf_types[udf_types.Extend((int)maxCount)] = udf_type;
						udf_looktype[udf_looktype.Extend((int)maxCount)] = look_type;
						udf_fld_size[udf_fld_size.Extend((int)maxCount)] = field_size;
						udf_addreqd_ind[udf_addreqd_ind.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("N");
						// Action rows are tagged with act_level "Y" and the current action's id,
						// so the later value lookup can find them in sr_act_udf. The udf_level is
						// still S, R or F depending on which cursor produced the row.
						udf_level[udf_level.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("S");
						udf_id[udf_id.Extend((int)maxCount)] = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
						udf_act_level[udf_act_level.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("Y");
						udf_action_id[udf_action_id.Extend((int)maxCount)] = action_ids[k];
						if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)s_depends)) {
							s_depends = new Sybase.PowerBuilder.PBInt(0);
						}
						udf_depends[udf_depends.Extend((int)maxCount)] = (Sybase.PowerBuilder.PBLong)s_depends;
						if (s_depends == new Sybase.PowerBuilder.PBInt(0)) {
							udf_active_inda[udf_active_inda.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("Y");
						} else {
							udf_active_inda[udf_active_inda.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("N");
						}
						// Null action codes are stored as "" so that the caller always receives
						// strings for udf_action_reqd and udf_action_comp.
						if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)act_reqd_code)) {
							act_reqd_code = new Sybase.PowerBuilder.PBString("");
						}
						udf_action_reqd[udf_action_reqd.Extend((int)maxCount)] = act_reqd_code;
						if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)act_comp_code)) {
							act_comp_code = new Sybase.PowerBuilder.PBString("");
						}
						udf_action_comp[udf_action_comp.Extend((int)maxCount)] = act_comp_code;
						if (udf_type == new Sybase.PowerBuilder.PBString("C")) {
							udf_list[udf_list.Extend((int)maxCount)] = udf_name;
							udf_data[udf_data.Extend((int)maxCount)] = separator + separator + separator;
							udf_active_inda[udf_active_inda.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("N");
						} else if (udf_type == new Sybase.PowerBuilder.PBString("E")) {
							udf_list[udf_list.Extend((int)maxCount)] = udf_name;
							udf_data[udf_data.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("    ********") + udf_name + new Sybase.PowerBuilder.PBString("********    ");
							udf_active_inda[udf_active_inda.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("N");
						} else {
							udf_list[udf_list.Extend((int)maxCount)] = udf_name + new Sybase.PowerBuilder.PBString(":      ");
							udf_data[udf_data.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("");
						}
						if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)mandatory_ind) || mandatory_ind == new Sybase.PowerBuilder.PBString("")) {
							mandatory_ind = new Sybase.PowerBuilder.PBString("N");
						}
						udf_mandatory_ind[udf_mandatory_ind.Extend((int)maxCount)] = mandatory_ind;
						udf_op_code[udf_op_code.Extend((int)maxCount)] = op_code;
						udf_dep_value[udf_dep_value.Extend((int)maxCount)] = udf_value;
						noUDFs = new Sybase.PowerBuilder.PBBoolean(false);
						// Each action row carries the description of its action and the action's
						// reason code, both taken from index k. This lets the caller tell apart
						// copies of the same field that were appended under different actions.
						udf_action_required[udf_action_required.Extend((int)maxCount)] = action_descs[k];
						udf_action_req_code[udf_action_req_code.Extend((int)maxCount)] = action_reasons[k];
					}
				}
				Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_action_udfs);
				// Fifth cursor: request-level action fields. service_code and request_code are
				// bound and function_code must be '*ALL*'. Accepted rows get level "R" and pass
				// through the same reason filter and per-row steps as the service-level action
				// fields.
				Sybase.PowerBuilder.DB.DBCursor cur_req_action_udfs = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c8", new string[3] {
					"   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size,act_reqd_code,act_comp_code    from sr_serv_udf    where service_code = ",
					"    and request_code = ",
					"    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'Y'    order by order_no asc "
				}, new Sybase.PowerBuilder.IPBValue[2] {
					service_code,
					request_code
				}, c__traveller.GetCurrentApplication().sqlca);
				Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_req_action_udfs);
				sqlresult = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
				for (; sqlresult == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0); ) {
					Sybase.PowerBuilder.IPBValue[] request_action_udf_values = new Sybase.PowerBuilder.IPBValue[12];
					request_action_udf_values[0] = s_key;
					request_action_udf_values[1] = s_order;
					request_action_udf_values[2] = udf_name;
					request_action_udf_values[3] = udf_type;
					request_action_udf_values[4] = mandatory_ind;
					request_action_udf_values[5] = s_depends;
					request_action_udf_values[6] = op_code;
					request_action_udf_values[7] = udf_value;
					request_action_udf_values[8] = look_type;
					request_action_udf_values[9] = field_size;
					request_action_udf_values[10] = act_reqd_code;
					request_action_udf_values[11] = act_comp_code;
					nint request_action_udf_session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
					Sybase.PowerBuilder.DB.DBCursor sqlca_getActUDFDetsCursor = cur_req_action_udfs;
					Sybase.PowerBuilder.DB.DBStatement sqlca_getActUDFDetsStatement = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[12] {
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
					}, Sybase.PowerBuilder.DB.DBFetchDirection.Next);
					Sybase.PowerBuilder.IPBValue[] request_action_udf_outputs = request_action_udf_values;
					Sybase.PowerBuilder.DB.PBSQL.Fetch(request_action_udf_session_handle, sqlca_getActUDFDetsCursor, sqlca_getActUDFDetsStatement, new Sybase.PowerBuilder.PBDataType[12] {
						Sybase.PowerBuilder.PBDataType.Int,
						Sybase.PowerBuilder.PBDataType.Int,
						Sybase.PowerBuilder.PBDataType.String,
						Sybase.PowerBuilder.PBDataType.String,
						Sybase.PowerBuilder.PBDataType.String,
						Sybase.PowerBuilder.PBDataType.Int,
						Sybase.PowerBuilder.PBDataType.String,
						Sybase.PowerBuilder.PBDataType.String,
						Sybase.PowerBuilder.PBDataType.String,
						Sybase.PowerBuilder.PBDataType.Long,
						Sybase.PowerBuilder.PBDataType.String,
						Sybase.PowerBuilder.PBDataType.String
					}, request_action_udf_outputs);
					s_key = (Sybase.PowerBuilder.PBInt)request_action_udf_values[0];
					s_order = (Sybase.PowerBuilder.PBInt)request_action_udf_values[1];
					udf_name = (Sybase.PowerBuilder.PBString)request_action_udf_values[2];
					udf_type = (Sybase.PowerBuilder.PBString)request_action_udf_values[3];
					mandatory_ind = (Sybase.PowerBuilder.PBString)request_action_udf_values[4];
					s_depends = (Sybase.PowerBuilder.PBInt)request_action_udf_values[5];
					op_code = (Sybase.PowerBuilder.PBString)request_action_udf_values[6];
					udf_value = (Sybase.PowerBuilder.PBString)request_action_udf_values[7];
					look_type = (Sybase.PowerBuilder.PBString)request_action_udf_values[8];
					field_size = (Sybase.PowerBuilder.PBLong)request_action_udf_values[9];
					act_reqd_code = (Sybase.PowerBuilder.PBString)request_action_udf_values[10];
					act_comp_code = (Sybase.PowerBuilder.PBString)request_action_udf_values[11];
					sqlresult = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					if (sqlresult == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0) && (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)act_reqd_code) || act_reqd_code == new Sybase.PowerBuilder.PBString("") || act_reqd_code == reason_assigned)) {
						maxCount++;
						udf_no[udf_no.Extend((int)maxCount)] = (Sybase.PowerBuilder.PBLong)s_key;
						udf_order[udf_order.Extend((int)maxCount)] = (Sybase.PowerBuilder.PBLong)s_order;
						udf_types[udf_types.Extend((int)maxCount)] = udf_type;
						udf_looktype[udf_looktype.Extend((int)maxCount)] = look_type;
						udf_fld_size[udf_fld_size.Extend((int)maxCount)] = field_size;
						udf_addreqd_ind[udf_addreqd_ind.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("N");
						udf_level[udf_level.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("R");
						udf_id[udf_id.Extend((int)maxCount)] = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
						udf_act_level[udf_act_level.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("Y");
						udf_action_id[udf_action_id.Extend((int)maxCount)] = action_ids[k];
						if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)s_depends)) {
							s_depends = new Sybase.PowerBuilder.PBInt(0);
						}
						udf_depends[udf_depends.Extend((int)maxCount)] = (Sybase.PowerBuilder.PBLong)s_depends;
						if (s_depends == new Sybase.PowerBuilder.PBInt(0)) {
							udf_active_inda[udf_active_inda.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("Y");
						} else {
							udf_active_inda[udf_active_inda.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("N");
						}
						if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)act_reqd_code)) {
							act_reqd_code = new Sybase.PowerBuilder.PBString("");
						}
						udf_action_reqd[udf_action_reqd.Extend((int)maxCount)] = act_reqd_code;
						if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)act_comp_code)) {
							act_comp_code = new Sybase.PowerBuilder.PBString("");
						}
						udf_action_comp[udf_action_comp.Extend((int)maxCount)] = act_comp_code;
						if (udf_type == new Sybase.PowerBuilder.PBString("C")) {
							udf_list[udf_list.Extend((int)maxCount)] = udf_name;
							udf_data[udf_data.Extend((int)maxCount)] = separator + separator + separator;
							udf_active_inda[udf_active_inda.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("N");
						} else if (udf_type == new Sybase.PowerBuilder.PBString("E")) {
							udf_list[udf_list.Extend((int)maxCount)] = udf_name;
							udf_data[udf_data.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("    ********") + udf_name + new Sybase.PowerBuilder.PBString("********    ");
							udf_active_inda[udf_active_inda.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("N");
						} else {
							udf_list[udf_list.Extend((int)maxCount)] = udf_name + new Sybase.PowerBuilder.PBString(":      ");
							udf_data[udf_data.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("");
						}
						if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)mandatory_ind) || mandatory_ind == new Sybase.PowerBuilder.PBString("")) {
							mandatory_ind = new Sybase.PowerBuilder.PBString("N");
						}
						udf_mandatory_ind[udf_mandatory_ind.Extend((int)maxCount)] = mandatory_ind;
						udf_op_code[udf_op_code.Extend((int)maxCount)] = op_code;
						udf_dep_value[udf_dep_value.Extend((int)maxCount)] = udf_value;
						noUDFs = new Sybase.PowerBuilder.PBBoolean(false);
						udf_action_required[udf_action_required.Extend((int)maxCount)] = action_descs[k];
						udf_action_req_code[udf_action_req_code.Extend((int)maxCount)] = action_reasons[k];
					}
				}
				Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_req_action_udfs);
				// Sixth cursor: function-level action fields, matched on all three codes. Accepted
				// rows get level "F". It is closed at the end of each action pass, so the next
				// action reopens it from the first row.
				Sybase.PowerBuilder.DB.DBCursor cur_fnct_action_udfs = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c9", new string[4] {
					"   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size,act_reqd_code,act_comp_code    from sr_serv_udf    where service_code = ",
					"    and request_code = ",
					"    and function_code = ",
					"    and active_ind = 'Y'    and act_level_ind = 'Y'    order by order_no asc "
				}, new Sybase.PowerBuilder.IPBValue[3] {
					service_code,
					request_code,
					function_code
				}, c__traveller.GetCurrentApplication().sqlca);
				Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_fnct_action_udfs);
				sqlresult = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
				for (; sqlresult == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0); ) {
					Sybase.PowerBuilder.IPBValue[] function_action_udf_values = new Sybase.PowerBuilder.IPBValue[12];
					function_action_udf_values[0] = s_key;
					function_action_udf_values[1] = s_order;
					function_action_udf_values[2] = udf_name;
					function_action_udf_values[3] = udf_type;
					function_action_udf_values[4] = mandatory_ind;
					function_action_udf_values[5] = s_depends;
					function_action_udf_values[6] = op_code;
					function_action_udf_values[7] = udf_value;
					function_action_udf_values[8] = look_type;
					function_action_udf_values[9] = field_size;
					function_action_udf_values[10] = act_reqd_code;
					function_action_udf_values[11] = act_comp_code;
					nint function_action_udf_session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
					Sybase.PowerBuilder.DB.DBCursor sqlca_getActUDFDetsCursor = cur_fnct_action_udfs;
					Sybase.PowerBuilder.DB.DBStatement sqlca_getActUDFDetsStatement = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[12] {
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
					}, Sybase.PowerBuilder.DB.DBFetchDirection.Next);
					Sybase.PowerBuilder.IPBValue[] function_action_udf_outputs = function_action_udf_values;
					Sybase.PowerBuilder.DB.PBSQL.Fetch(function_action_udf_session_handle, sqlca_getActUDFDetsCursor, sqlca_getActUDFDetsStatement, new Sybase.PowerBuilder.PBDataType[12] {
						Sybase.PowerBuilder.PBDataType.Int,
						Sybase.PowerBuilder.PBDataType.Int,
						Sybase.PowerBuilder.PBDataType.String,
						Sybase.PowerBuilder.PBDataType.String,
						Sybase.PowerBuilder.PBDataType.String,
						Sybase.PowerBuilder.PBDataType.Int,
						Sybase.PowerBuilder.PBDataType.String,
						Sybase.PowerBuilder.PBDataType.String,
						Sybase.PowerBuilder.PBDataType.String,
						Sybase.PowerBuilder.PBDataType.Long,
						Sybase.PowerBuilder.PBDataType.String,
						Sybase.PowerBuilder.PBDataType.String
					}, function_action_udf_outputs);
					s_key = (Sybase.PowerBuilder.PBInt)function_action_udf_values[0];
					s_order = (Sybase.PowerBuilder.PBInt)function_action_udf_values[1];
					udf_name = (Sybase.PowerBuilder.PBString)function_action_udf_values[2];
					udf_type = (Sybase.PowerBuilder.PBString)function_action_udf_values[3];
					mandatory_ind = (Sybase.PowerBuilder.PBString)function_action_udf_values[4];
					s_depends = (Sybase.PowerBuilder.PBInt)function_action_udf_values[5];
					op_code = (Sybase.PowerBuilder.PBString)function_action_udf_values[6];
					udf_value = (Sybase.PowerBuilder.PBString)function_action_udf_values[7];
					look_type = (Sybase.PowerBuilder.PBString)function_action_udf_values[8];
					field_size = (Sybase.PowerBuilder.PBLong)function_action_udf_values[9];
					act_reqd_code = (Sybase.PowerBuilder.PBString)function_action_udf_values[10];
					act_comp_code = (Sybase.PowerBuilder.PBString)function_action_udf_values[11];
					sqlresult = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					if (sqlresult == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0) && (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)act_reqd_code) || act_reqd_code == new Sybase.PowerBuilder.PBString("") || act_reqd_code == reason_assigned)) {
						maxCount++;
						udf_no[udf_no.Extend((int)maxCount)] = (Sybase.PowerBuilder.PBLong)s_key;
						udf_order[udf_order.Extend((int)maxCount)] = (Sybase.PowerBuilder.PBLong)s_order;
						udf_types[udf_types.Extend((int)maxCount)] = udf_type;
						udf_looktype[udf_looktype.Extend((int)maxCount)] = look_type;
						udf_fld_size[udf_fld_size.Extend((int)maxCount)] = field_size;
						udf_addreqd_ind[udf_addreqd_ind.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("N");
						udf_level[udf_level.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("F");
						udf_id[udf_id.Extend((int)maxCount)] = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
						udf_act_level[udf_act_level.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("Y");
						udf_action_id[udf_action_id.Extend((int)maxCount)] = action_ids[k];
						if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)s_depends)) {
							s_depends = new Sybase.PowerBuilder.PBInt(0);
						}
						udf_depends[udf_depends.Extend((int)maxCount)] = (Sybase.PowerBuilder.PBLong)s_depends;
						if (s_depends == new Sybase.PowerBuilder.PBInt(0)) {
							udf_active_inda[udf_active_inda.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("Y");
						} else {
							udf_active_inda[udf_active_inda.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("N");
						}
						if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)act_reqd_code)) {
							act_reqd_code = new Sybase.PowerBuilder.PBString("");
						}
						udf_action_reqd[udf_action_reqd.Extend((int)maxCount)] = act_reqd_code;
						if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)act_comp_code)) {
							act_comp_code = new Sybase.PowerBuilder.PBString("");
						}
						udf_action_comp[udf_action_comp.Extend((int)maxCount)] = act_comp_code;
						if (udf_type == new Sybase.PowerBuilder.PBString("C")) {
							udf_list[udf_list.Extend((int)maxCount)] = udf_name;
							udf_data[udf_data.Extend((int)maxCount)] = separator + separator + separator;
							udf_active_inda[udf_active_inda.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("N");
						} else if (udf_type == new Sybase.PowerBuilder.PBString("E")) {
							udf_list[udf_list.Extend((int)maxCount)] = udf_name;
							udf_data[udf_data.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("    ********") + udf_name + new Sybase.PowerBuilder.PBString("********    ");
							udf_active_inda[udf_active_inda.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("N");
						} else {
							udf_list[udf_list.Extend((int)maxCount)] = udf_name + new Sybase.PowerBuilder.PBString(":      ");
							udf_data[udf_data.Extend((int)maxCount)] = new Sybase.PowerBuilder.PBString("");
						}
						if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)mandatory_ind) || mandatory_ind == new Sybase.PowerBuilder.PBString("")) {
							mandatory_ind = new Sybase.PowerBuilder.PBString("N");
						}
						udf_mandatory_ind[udf_mandatory_ind.Extend((int)maxCount)] = mandatory_ind;
						udf_op_code[udf_op_code.Extend((int)maxCount)] = op_code;
						udf_dep_value[udf_dep_value.Extend((int)maxCount)] = udf_value;
						noUDFs = new Sybase.PowerBuilder.PBBoolean(false);
						udf_action_required[udf_action_required.Extend((int)maxCount)] = action_descs[k];
						udf_action_req_code[udf_action_req_code.Extend((int)maxCount)] = action_reasons[k];
					}
				}
				Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_fnct_action_udfs);
			}
			// Loads stored values for action-level rows whose data is still empty. Each is looked
			// up in sr_act_udf by the row's action_id, order_no and udf_no, with the row's
			// udf_level bound to act_level_ind and its udf_type bound as well. Rows that are not
			// action-level were handled in the earlier load.
			if (noUDFs == new Sybase.PowerBuilder.PBBoolean(false)) {
				k = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
				for (; k <= maxCount; k++) {
					if (udf_data[k] == new Sybase.PowerBuilder.PBString("") & udf_act_level[k] == new Sybase.PowerBuilder.PBString("Y")) {
						Sybase.PowerBuilder.IPBValue[] act_udf_data_values = new Sybase.PowerBuilder.IPBValue[1];
						act_udf_data_values[0] = data_value;
						nint act_udf_data_session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
						Sybase.PowerBuilder.DB.DBStatement sqlca_loadActUDFDataStatement = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[6] {
							"select data_value     from sr_act_udf    where action_id = ",
							" and    order_no = ",
							" and    udf_no = ",
							" and    act_level_ind = ",
							" and    udf_type = ",
							" "
						}, new Sybase.PowerBuilder.IPBValue[5] {
							udf_action_id[k],
							udf_order[k],
							udf_no[k],
							udf_level[k],
							udf_types[k]
						}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1] {
							new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
						});
						Sybase.PowerBuilder.IPBValue[] act_udf_data_inputs = new Sybase.PowerBuilder.IPBValue[5] {
							udf_action_id[k],
							udf_order[k],
							udf_no[k],
							udf_level[k],
							udf_types[k]
						};
						Sybase.PowerBuilder.IPBValue[] act_udf_data_outputs = act_udf_data_values;
						Sybase.PowerBuilder.DB.PBSQL.Select(act_udf_data_session_handle, sqlca_loadActUDFDataStatement, act_udf_data_inputs, act_udf_data_outputs, new Sybase.PowerBuilder.PBDataType[1] {
							Sybase.PowerBuilder.PBDataType.String
						}, c__traveller.GetCurrentApplication().sqlca);
						data_value = (Sybase.PowerBuilder.PBString)act_udf_data_values[0];
						// As in the request-level load, the value is stored only on a successful
						// select and null becomes "". When no row matches, the field keeps empty
						// data.
						if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) {
							if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)data_value) == new Sybase.PowerBuilder.PBBoolean(true)) {
								data_value = new Sybase.PowerBuilder.PBString("");
							}
							udf_data[udf_data.Extend((int)k)] = data_value;
						}
					}
				}
			}
			// Copies field k from every parallel array into element k of wsToUDF. udf_name
			// receives the display label from udf_list, not the raw name, so non-C, non-E fields
			// arrive with their trailing colon and spaces. The three action-only arrays are read
			// through Extend(k) because rows that are not action-level never wrote to them.
			k = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
			for (; k <= maxCount; k++) {
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)k)]).udf_number = udf_no[k];
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)k)]).udf_order = udf_order[k];
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)k)]).udf_name = udf_list[k];
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)k)]).udf_type = udf_types[k];
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)k)]).udf_depends = udf_depends[k];
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)k)]).udf_op_code = udf_op_code[k];
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)k)]).udf_dep_value = udf_dep_value[k];
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)k)]).udf_looktype = udf_looktype[k];
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)k)]).udf_fld_size = udf_fld_size[k];
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)k)]).udf_mandatory_ind = udf_mandatory_ind[k];
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)k)]).udf_active_ind = udf_active_inda[k];
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)k)]).udf_action_reqd = udf_action_reqd[udf_action_reqd.Extend((int)k)];
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)k)]).udf_action_comp = udf_action_comp[udf_action_comp.Extend((int)k)];
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)k)]).udf_action_id = udf_action_id[k];
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)k)]).action_required = udf_action_required[k];
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)k)]).udf_data = udf_data[k];
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)k)]).udf_level = udf_level[k];
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)k)]).action_required_code = udf_action_req_code[udf_action_req_code.Extend((int)k)];
			}
			// request_id is echoed on the main path, including when no fields were found, but it
			// is not set on the login or security failure paths.
			udfList.request_id = request_id;
			// When no cursor produced a row, a single placeholder element is filled with zeros and
			// empty strings and marked inactive. The result also gets status -1 and the message
			// "No Defined Fields", so the caller receives one element rather than an empty list.
			if (maxCount == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) {
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)new Sybase.PowerBuilder.PBInt(1))]).udf_number = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)new Sybase.PowerBuilder.PBInt(1))]).udf_order = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)new Sybase.PowerBuilder.PBInt(1))]).udf_name = new Sybase.PowerBuilder.PBString("");
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)new Sybase.PowerBuilder.PBInt(1))]).udf_type = new Sybase.PowerBuilder.PBString("");
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)new Sybase.PowerBuilder.PBInt(1))]).udf_depends = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)new Sybase.PowerBuilder.PBInt(1))]).udf_op_code = new Sybase.PowerBuilder.PBString("");
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)new Sybase.PowerBuilder.PBInt(1))]).udf_dep_value = new Sybase.PowerBuilder.PBString("");
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)new Sybase.PowerBuilder.PBInt(1))]).udf_fld_size = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)new Sybase.PowerBuilder.PBInt(1))]).udf_mandatory_ind = new Sybase.PowerBuilder.PBString("");
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)new Sybase.PowerBuilder.PBInt(1))]).udf_active_ind = new Sybase.PowerBuilder.PBString("N");
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)new Sybase.PowerBuilder.PBInt(1))]).udf_action_reqd = new Sybase.PowerBuilder.PBString("");
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)new Sybase.PowerBuilder.PBInt(1))]).udf_action_comp = new Sybase.PowerBuilder.PBString("");
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)new Sybase.PowerBuilder.PBInt(1))]).udf_action_id = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)new Sybase.PowerBuilder.PBInt(1))]).action_required = new Sybase.PowerBuilder.PBString("");
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)new Sybase.PowerBuilder.PBInt(1))]).udf_data = new Sybase.PowerBuilder.PBString("");
				((c__udf_details)wsToUDF[wsToUDF.Extend((int)new Sybase.PowerBuilder.PBInt(1))]).udf_level = new Sybase.PowerBuilder.PBString("");
				udfList.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(-1);
				udfList.ws_message = new Sybase.PowerBuilder.PBString("No Defined Fields");
			}
			// The whole wsToUDF array, either the real fields or the single placeholder, is
			// assigned into the result in one step on the main path.
			udfList.udf_dets.AssignFrom(wsToUDF);
		} else {
			// Reached when the login is valid but the data-group check rejects the request. No
			// database query runs, and the result carries the login's status code with this fixed
			// message.
			wsLSLogin = new Sybase.PowerBuilder.PBString("Inadequate Data Security to view request.");
			udfList.ws_status = wsLLogin;
			udfList.ws_message = wsLSLogin;
		}
		return udfList;
	}
}
