using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
[PBGroupAttribute("ws_elrilin_admin",PBGroupType.UserObject,"c:\\devt\\elrilin\\belnenor\\elrilin_admin_ws.pbl",null)]
public partial class c__ws_elrilin_admin : PBNonVisualObject{
	/// <summary>
	/// Web service event: checks the caller's login, then stores filter_no as the saved starting
	/// filter for that user's action ('A') or complaint ('C') window.
	/// </summary>
	[PBFunctionAttribute("ws_set_default_filter",PBModifier.Default,PBFunctionType.Event)]
	public virtual c__ws_result ws_set_default_filter(PBString user_id, PBString password, PBString filter_type, PBLong filter_no)
	{
		PBLong ws_status = PBLong.DefaultValue;
		PBLong sql_pos = PBLong.DefaultValue;
		PBString filter_dummy = PBString.DefaultValue;
		PBString req_msg = PBString.DefaultValue;
		PBString wt_code = PBString.DefaultValue;
		PBBoolean ws_validate = PBBoolean.DefaultValue;
		PBBoolean wt_exists = PBBoolean.DefaultValue;
		// The session creates both result objects, so the early returns below still hand back a
		// populated instance.
		c__login_result login_info = (c__login_result)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__login_result));
		c__ws_result ws_output = (c__ws_result)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__ws_result));
		//  =====================================================================
		//  ;Function : ws_set_default_filter() - User credentials are validated
		//  ;               and the Default filter for login and action userids
		//  ;               is updated in accordance with the passed variables.  
		//  ;Return   : c__ws_result  
		//  ;----------------
		//  ;$<return.ws_status> = 0 - Filter set Ok, -1 - Invalid user credentials
		//  ;$<return.ws_status> = 0 - Completed Ok, -1 - Invalid user credentials
		//  ;$<return.ws_message> = . if completed Ok. If -1 then validation errors 
		//  ;-------------------
		//  ;Change History:
		//  ;09 08 2007 - Created new
		//  ;It updates the saved filter number settings for the userid.
		login_info = ((c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,password)));
		// The validation flag, status and message come from a clone of the login result, so they
		// are copied before any branch uses them.
		ws_validate = login_info.validated;
		ws_status = login_info.ws_status;
		req_msg = login_info.ws_message;
		if(ws_validate == false)
		{
			//  ① Userid/Password validation failed - close output message
			ws_output.ws_status = ws_status;
			ws_output.ws_message = req_msg;
		}
		else
		{
			// A null filter_type becomes an empty string, so Upper and the comparisons below get a
			// defined value.
			if(PBSystemFunctions.IsNull(filter_type) == true)
			{
				filter_type = "";
			}
			// Matching ignores case, so "a" and "c" are accepted the same as "A" and "C".
			PBString filter_wt = PBSystemFunctions.Upper(filter_type);
			// 'A' looks the number up only among rows whose filter_type is 'ACTION'. A complaint
			// filter number is therefore rejected here.
			if(filter_wt == "A")
			{
				wt_code = "A";
				IPBValue[]outputValues = new IPBValue[]{filter_dummy};
				nint session_handle = PBSession.CurrentSession.rtthis;
				// The singleton select only proves that the row exists. The fetched value lands in
				// filter_dummy and is never used.
				DBStatement action_filter_statement = new DBStatement(new string[]{"select filter_no " + 
					"    from sr_filters " + 
					"   where filter_no = " , 
					" and filter_type = 'ACTION' "},new IPBValue[]{filter_no});
				action_filter_statement = new DBStatement(action_filter_statement,new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
				IPBValue[] action_filter_inputs = new IPBValue[]{filter_no};
				IPBValue[] action_filter_outputs = outputValues;
				PBSQL.Select(session_handle,action_filter_statement,action_filter_inputs,action_filter_outputs,new PBDataType[]{PBDataType.String},c__traveller.GetCurrentApplication().sqlca);
				filter_dummy = (PBString)outputValues[0];
				// SQLCode 0 means a row was found. No row or an error leaves wt_exists false.
				if(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
				{
					wt_exists = true;
				}
				else
				{
					wt_exists = false;
				}
			}
			else
			{
				// 'C' checks the number against 'COMPLAINT' filters in the same way.
				if(filter_wt == "C")
				{
					wt_code = "C";
					IPBValue[]outputValues = new IPBValue[]{filter_dummy};
					nint session_handle = PBSession.CurrentSession.rtthis;
					DBStatement complaint_filter_statement = new DBStatement(new string[]{"select filter_no " + 
						"    from sr_filters " + 
						"   where filter_no = " , 
						" and filter_type = 'COMPLAINT' "},new IPBValue[]{filter_no});
					complaint_filter_statement = new DBStatement(complaint_filter_statement,new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
					IPBValue[] complaint_filter_inputs = new IPBValue[]{filter_no};
					IPBValue[] complaint_filter_outputs = outputValues;
					PBSQL.Select(session_handle,complaint_filter_statement,complaint_filter_inputs,complaint_filter_outputs,new PBDataType[]{PBDataType.String},c__traveller.GetCurrentApplication().sqlca);
					filter_dummy = (PBString)outputValues[0];
					if(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
					{
						wt_exists = true;
					}
					else
					{
						wt_exists = false;
					}
				}
			}
			// wt_exists keeps its default false when filter_type is neither 'A' nor 'C', so such
			// input stops here with the "filter doesn't exist" message.
			if(wt_exists == false)
			{
				//  ② New filter number does not exist
				ws_output.ws_status = -1;
				ws_output.ws_message = "Invalid filter_no value,filter doesnt exist filter not changed!";
				return ws_output;
			}
			if(wt_code != "A" & wt_code != "C" )
			{
				//  ③ Filter type is not valid
				ws_output.ws_status = -1;
				ws_output.ws_message = "Invalid filter_type setting, filter not changed!";
				return ws_output;
			}
			//  ④ New default filter number for wt_type set
			//  Update to set new filter type for user
			nint update_handle = PBSession.CurrentSession.rtthis;
			// filter_no, user_id and wt_code fill the three placeholders in that order. The
			// window_type column is matched against the single letter 'A' or 'C'.
			DBStatement default_filter_statement = new DBStatement(new string[]{"update sr_user_display " + 
				"set init_filter_no = " , 
				"    where user_id = " , 
				" and window_type = " , 
				" "},new IPBValue[]{filter_no,user_id,wt_code});
			IPBValue[] default_filter_inputs = new IPBValue[]{filter_no,user_id,wt_code};
			PBSQL.Update(update_handle,default_filter_statement,default_filter_inputs,c__traveller.GetCurrentApplication().sqlca);
			// The change is committed only when the update reports SQLCode 0. Any other code rolls
			// it back, so a partial change is never kept.
			if(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
			{
				ws_output.ws_status = 0;
				ws_output.ws_message = "";
				//  Release the changed settings when succesfully completed.
				PBSQL.Commit(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
			}
			else
			{
				// On this path the SQL error text is returned in ws_message.
				ws_output.ws_status = -1;
				ws_output.ws_message = "Update failed, SQL Error: " + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				//  Reset the database update if any error exists in the web-service.
				PBSQL.Rollback(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
			}
		}
		//  Check for database connection errors
		sql_pos = PBSystemFunctions.Pos(req_msg,"database");
		// Pos returns 0 when "database" does not occur in the login message. The transaction is
		// stopped in that case.
		if(sql_pos == 0)
		{
			//  If potential database error msg, reset connection
			PBSQL.Stop(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
		}
		//  -----------------------------------------------------------------
		return ws_output;
	}
	
	/// <summary>
	/// Web service event: after a valid login, returns every sr_language code and name, sorted by
	/// name, as req_type_dets entries numbered from 1.
	/// </summary>
	[PBFunctionAttribute("ws_get_req_types",PBModifier.Default,PBFunctionType.Event)]
	public virtual c__req_type_list ws_get_req_types(PBString user_id, PBString password)
	{
		PBLong ws_status = PBLong.DefaultValue;
		PBLong i = PBLong.DefaultValue;
		PBLong sql_pos = PBLong.DefaultValue;
		PBString req_code = PBString.DefaultValue;
		PBString req_name = PBString.DefaultValue;
		PBString req_msg = PBString.DefaultValue;
		PBBoolean ws_validate = PBBoolean.DefaultValue;
		c__req_type_list ws_output = (c__req_type_list)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__req_type_list));
		c__login_result login_info = (c__login_result)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__login_result));
		DBCursor req_type_curs = null;
		//  =====================================================================
		//  ;Function : ws_get_req_type() - Retrieves all language codes and
		//  ;               names from the table sr_language.
		//  ;Return   : c__req_type_list  
		//  ;----------------
		//  ;$<reference.user_id> User id used to log in on 3.x traveller
		//  ;$<reference.password> Login password for web and 3.x Traveller app.
		//  ;$<reference.ws_status> = 0 - Completed Ok, -1 - Invalid user credentials
		//  ;-------------------
		//  ;Change History:
		//  ;19 09 2007 - Created new
		//  ;Otherwise a validation error is returned.
		login_info = ((c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,password)));
		ws_validate = login_info.validated;
		ws_status = login_info.ws_status;
		req_msg = login_info.ws_message;
		if(ws_validate == false)
		{
			//  ① Userid/Password validation failed - close output message
			ws_output.ws_status = ws_status;
			ws_output.ws_message = req_msg;
		}
		else
		{
			//  ② Fetch the required information and return it overall SOAP.
			if(req_type_curs == null)
			{
				// A cursor is built only when none exists yet. Here it is always null on entry, so
				// it is created once per call.
				req_type_curs = new DBCursor("__DBVARPrefix_c1",new string[]{"select language_code," + 
					"language_name " + 
					"from sr_language " + 
					"order by language_name "},null,c__traveller.GetCurrentApplication().sqlca);
			}
			if(req_type_curs == null)
			{
				req_type_curs = new DBCursor("__DBVARPrefix_c1",new string[]{"select language_code," + 
					"language_name " + 
					"from sr_language " + 
					"order by language_name "},null,c__traveller.GetCurrentApplication().sqlca);
			}
			// The cursor is opened only for a validated caller and is closed after the loop on the
			// same path.
			PBSQL.Open(PBSession.CurrentSession.rtthis,req_type_curs);
			// The loop keeps fetching while SQLCode is 0. End of data (100) or an error (-1) ends
			// it, and the row from that last fetch is not added.
			do
			{
				{
					IPBValue[] outputValues = new IPBValue[]{req_code,req_name};
					nint session_handle = PBSession.CurrentSession.rtthis;
					DBStatement fetch_statement = new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false)},DBFetchDirection.Next);
					PBDataType[]outputValueTypes = new PBDataType[]{PBDataType.String,PBDataType.String};
					PBSQL.Fetch(session_handle,req_type_curs,fetch_statement,outputValueTypes,outputValues);
					req_code = (PBString)outputValues[0];
					req_name = (PBString)outputValues[1];
					if(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
					{
						// The counter advances only on a successful fetch. For example, three rows
						// give entries 1, 2 and 3, and an empty table leaves the list empty.
						i = i + 1;
						((c__req_type_details)ws_output.req_type_dets[ws_output.req_type_dets.Extend((int)i)]).req_type_code = req_code;
						((c__req_type_details)ws_output.req_type_dets[ws_output.req_type_dets.Extend((int)i)]).req_type_name = req_name;
					}
				}
			} while(!(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0));
			PBSQL.Close(PBSession.CurrentSession.rtthis,req_type_curs);
		}
		//  Check for database connection errors
		sql_pos = PBSystemFunctions.Pos(req_msg,"database");
		// The same connection check as in ws_set_default_filter runs here, using the login
		// message.
		if(sql_pos == 0)
		{
			//  If potential database error msg, reset connection
			PBSQL.Stop(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
		}
		return ws_output;
	}
	
	/// <summary>
	/// Web service event: after a valid login, returns every sr_window_type row as
	/// window_types_dets entries numbered from 1, in the order the database returns them.
	/// </summary>
	[PBFunctionAttribute("ws_get_window_types",PBModifier.Default,PBFunctionType.Event)]
	public virtual c__window_types_list ws_get_window_types(PBString user_id, PBString password)
	{
		PBLong ws_status = PBLong.DefaultValue;
		PBLong i = PBLong.DefaultValue;
		PBString window_type = PBString.DefaultValue;
		PBString window_desc = PBString.DefaultValue;
		PBString filter_dummy = PBString.DefaultValue;
		PBBoolean ws_validate = PBBoolean.DefaultValue;
		c__window_types_list ws_output = (c__window_types_list)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__window_types_list));
		c__login_result login_info = (c__login_result)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__login_result));
		DBCursor win_type_curs = null;
		//  =====================================================================
		//  ;Function : ws_get_window_types() - Retrieves all traveller window types
		//  ;               from database table sr_window_type.
		//  ;Return   : c__window_types_list  
		//  ;----------------
		//  ;$<reference.user_id> User id used to log in on 3.x traveller
		//  ;$<reference.password> Login password for web and 3.x Traveller app.
		//  ;$<reference.ws_status> = 0 - Completed Ok, -1 - Invalid user credentials
		//  ;-------------------
		//  ;Change History:
		//  ;03 10 2007 - Created new
		//  ;Otherwise a validation error is returned.
		login_info = ((c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,password)));
		ws_validate = login_info.validated;
		ws_status = login_info.ws_status;
		// filter_dummy holds the login message here and is returned as-is when validation fails.
		filter_dummy = login_info.ws_message;
		if(ws_validate == false)
		{
			//  ① Userid/Password validation failed - close output message
			ws_output.ws_status = ws_status;
			ws_output.ws_message = filter_dummy;
		}
		else
		{
			//  ② Fetch the required information and return it overall SOAP.
			if(win_type_curs == null)
			{
				// This select has no order by, so the order of the entries is whatever the
				// database produces.
				win_type_curs = new DBCursor("__DBVARPrefix_c1",new string[]{"select window_type," + 
					"description " + 
					"from sr_window_type "},null,c__traveller.GetCurrentApplication().sqlca);
			}
			if(win_type_curs == null)
			{
				win_type_curs = new DBCursor("__DBVARPrefix_c1",new string[]{"select window_type," + 
					"description " + 
					"from sr_window_type "},null,c__traveller.GetCurrentApplication().sqlca);
			}
			PBSQL.Open(PBSession.CurrentSession.rtthis,win_type_curs);
			do
			{
				{
					IPBValue[] outputValues = new IPBValue[]{window_type,window_desc};
					nint session_handle = PBSession.CurrentSession.rtthis;
					DBStatement fetch_statement = new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false)},DBFetchDirection.Next);
					PBDataType[]outputValueTypes = new PBDataType[]{PBDataType.String,PBDataType.String};
					PBSQL.Fetch(session_handle,win_type_curs,fetch_statement,outputValueTypes,outputValues);
					window_type = (PBString)outputValues[0];
					window_desc = (PBString)outputValues[1];
					// Entries are numbered only from rows that fetched successfully, so no gaps
					// appear between them.
					if(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
					{
						i = i + 1;
						((c__window_types_details)ws_output.window_types_dets[ws_output.window_types_dets.Extend((int)i)]).window_type = window_type;
						((c__window_types_details)ws_output.window_types_dets[ws_output.window_types_dets.Extend((int)i)]).description = window_desc;
					}
				}
			} while(!(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0));
			PBSQL.Close(PBSession.CurrentSession.rtthis,win_type_curs);
		}
		// This method does not run the connection-stop check that the other two methods perform.
		return ws_output;
	}
}
