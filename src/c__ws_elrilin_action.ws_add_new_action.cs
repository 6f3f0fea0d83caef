/*
 * Adds a manual action to a service request for a web-service caller. It checks the login, finds
 * the caller's responsible code and the request's service, request and function codes, then builds
 * response settings in layers. The base comes from sr_request_fncts, which a matching
 * sr_req_profile row can replace; for non-override requests with no such row, sr_request_types
 * replaces it. It then allocates an action id and position, deletes any row already at that
 * position, inserts into sr_req_manual_act, and returns the string from f_create_new_action. Every
 * query uses the application's shared sqlca, so the AutoCommit switches made here carry over to
 * later work on that transaction.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System;

public partial class c__ws_elrilin_action : PBNonVisualObject
{
	/// <summary>
	/// Type descriptors used to fill the per-column type arrays given to PBSQL.Select. Each such
	/// array needs one entry per selected column, in the same order as the SELECT list and the
	/// output array.
	/// </summary>
	private static readonly PBDataType LongColumnType = PBDataType.Long;
	private static readonly PBDataType StringColumnType = PBDataType.String;

	/// <summary>
	/// Returns either the login failure message or the text from f_create_new_action, so callers
	/// must read the string itself to tell success from failure. due_date feeds both response_date
	/// and response_time, send_email becomes mail_notify, officer is only passed on to
	/// f_create_new_action, and reason is stored as notes only after a successful result.
	/// </summary>
	[PBFunction("ws_add_new_action", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString ws_add_new_action(PBString user_id, PBString password, PBLong request_id, PBString action_reqd_code, PBDateTime due_date, PBString reason, PBString send_email, PBString officer)
	{
		// Locals start at their type defaults. Several are bound as output slots below and keep
		// that default when no branch reads them, e.g. notifyClient when only sr_request_types
		// supplies the settings.
		PBLong count = PBLong.DefaultValue;
		PBLong responseDays = PBLong.DefaultValue;
		PBLong responseHours = PBLong.DefaultValue;
		PBLong responseMins = PBLong.DefaultValue;
		PBLong actionId = PBLong.DefaultValue;
		PBLong positionNo = PBLong.DefaultValue;
		PBLong sqlCode = PBLong.DefaultValue;
		PBString wsMessage = PBString.DefaultValue;
		PBString result = PBString.DefaultValue;
		PBString serviceCode = PBString.DefaultValue;
		PBString requestCode = PBString.DefaultValue;
		PBString functionCode = PBString.DefaultValue;
		PBString orideInd = PBString.DefaultValue;
		PBString includeSat = PBString.DefaultValue;
		PBString includeSun = PBString.DefaultValue;
		PBString includeHols = PBString.DefaultValue;
		PBString includeShols = PBString.DefaultValue;
		PBString weekendInd = PBString.DefaultValue;
		PBString calCode = PBString.DefaultValue;
		PBString actionFormat = PBString.DefaultValue;
		PBString responsibleCode = PBString.DefaultValue;
		PBString createdBy = PBString.DefaultValue;
		PBString priorityCode = PBString.DefaultValue;
		PBString blankCode = PBString.DefaultValue;
		PBString notifyClient = PBString.DefaultValue;
		PBBoolean validated = PBBoolean.DefaultValue;
		PBDateTime createdOn = PBDateTime.DefaultValue;
		PBDateTime nullDateTime = PBDateTime.DefaultValue;
		PBDateTime responseDate = PBDateTime.DefaultValue;
		c__login_result loginResult = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		// The login check comes before every query in this method; on failure its message is
		// returned as the method's result.
		loginResult = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = loginResult.validated;
		_ = loginResult.ws_status;
		wsMessage = loginResult.ws_message;
		if ((bool)(validated == new PBBoolean(false)))
		{
			return wsMessage;
		}
		// Select fills this array, and its values are read back by index afterwards, so slot order
		// must match the SELECT list.
		IPBValue[] responsibleOutputs = new IPBValue[1] { responsibleCode };
		// Runtime handle of the current session. Each statement below fetches it again just before
		// running.
		IntPtr rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
		// SQL is split into fragments with one bound value between each pair, so n values need n+1
		// fragments. user_id is compared case-insensitively by uppercasing both sides.
		string[] responsibleSql = new string[2] { "select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")" };
		DBStatement responsibleStatement = new DBStatement(responsibleSql, new IPBValue[1] { user_id });
		DBOutputVarInfo[] responsibleOutputInfo = new DBOutputVarInfo[1]
		{
			new DBOutputVarInfo(milliseconds: false)
		};
		// Wraps the bound statement with one output descriptor per selected column, here a single
		// one for responsible_code.
		DBStatement responsibleSelect = new DBStatement(responsibleStatement, responsibleOutputInfo);
		// Repeats the bound values in the same order as the statement's binding list.
		IPBValue[] responsibleInputs = new IPBValue[1] { user_id };
		PBDataType[] responsibleTypes = new PBDataType[1] { StringColumnType };
		PBSQL.Select(rtthis, responsibleSelect, responsibleInputs, responsibleOutputs, responsibleTypes, c__traveller.GetCurrentApplication().sqlca);
		responsibleCode = (PBString)responsibleOutputs[0];
		// Default action format, kept unless a profile row supplies action_format.
		actionFormat = new PBString("D");
		// Creation stamp combines today's date with the current time.
		createdOn = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
		createdBy = responsibleCode;
		// A null datetime, later bound to trigger_date and trigger_time.
		nullDateTime.SetNull();
		// Drops the time from due_date. A due date at 14:30 gives a responseDate of that day at
		// 00:00, while due_date itself is stored whole as response_time.
		responseDate = PBSystemFunctions.DateTime(PBSystemFunctions.Date((PBAny)due_date), PBSystemFunctions.Time(new PBString("00:00:00")));
		// Empty string bound to acknowledge_code and after_pos_no_outcome in the insert.
		blankCode = new PBString("");
		IPBValue[] requestOutputs = new IPBValue[3] { serviceCode, requestCode, functionCode };
		rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
		// Looks up the three codes for request_id; every later lookup is keyed by them.
		string[] requestSql = new string[2] { "select service_code,request_code,function_code     from sr_requests    where request_id = ", " " };
		DBStatement requestStatement = new DBStatement(requestSql, new IPBValue[1] { request_id });
		DBOutputVarInfo[] requestOutputInfo = new DBOutputVarInfo[3]
		{
			new DBOutputVarInfo(milliseconds: false),
			new DBOutputVarInfo(milliseconds: false),
			new DBOutputVarInfo(milliseconds: false)
		};
		DBStatement requestSelect = new DBStatement(requestStatement, requestOutputInfo);
		IPBValue[] requestInputs = new IPBValue[1] { request_id };
		PBDataType[] requestTypes = new PBDataType[3]
		{
			StringColumnType,
			StringColumnType,
			StringColumnType
		};
		PBSQL.Select(rtthis, requestSelect, requestInputs, requestOutputs, requestTypes, c__traveller.GetCurrentApplication().sqlca);
		serviceCode = (PBString)requestOutputs[0];
		requestCode = (PBString)requestOutputs[1];
		functionCode = (PBString)requestOutputs[2];
		// A null or empty function code means the request has no function. The override flag is
		// then forced to 'N' and sr_request_fncts is not read.
		if ((bool)(PBSystemFunctions.IsNull((PBAny)functionCode) | functionCode == new PBString("")))
		{
			orideInd = new PBString("N");
		}
		else
		{
			// Reads the function's override flag and its own response settings. These stay in
			// force unless a profile or request-type lookup below replaces them.
			IPBValue[] functionOutputs = new IPBValue[12]
			{
				orideInd,
				responseDays,
				responseHours,
				responseMins,
				includeSat,
				includeSun,
				includeHols,
				includeShols,
				weekendInd,
				calCode,
				priorityCode,
				notifyClient
			};
			rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
			string[] functionSql = new string[4] { "select oride_ind,normal_response,normal_hours,normal_mins,include_sat,   include_sun,include_hols,include_shols,weekend_ind,cal_code,   priority_code,notify_client     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " };
			DBStatement functionStatement = new DBStatement(functionSql, new IPBValue[3] { serviceCode, requestCode, functionCode });
			DBOutputVarInfo[] functionOutputInfo = new DBOutputVarInfo[12]
			{
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false)
			};
			DBStatement functionSelect = new DBStatement(functionStatement, functionOutputInfo);
			IPBValue[] functionInputs = new IPBValue[3] { serviceCode, requestCode, functionCode };
			// Types line up with the 12 outputs: the three normal_* columns are longs and the rest
			// are strings.
			PBDataType[] functionTypes = new PBDataType[12]
			{
				StringColumnType,
				LongColumnType,
				LongColumnType,
				LongColumnType,
				StringColumnType,
				StringColumnType,
				StringColumnType,
				StringColumnType,
				StringColumnType,
				StringColumnType,
				StringColumnType,
				StringColumnType
			};
			PBSQL.Select(rtthis, functionSelect, functionInputs, functionOutputs, functionTypes, c__traveller.GetCurrentApplication().sqlca);
			orideInd = (PBString)functionOutputs[0];
			responseDays = (PBLong)functionOutputs[1];
			responseHours = (PBLong)functionOutputs[2];
			responseMins = (PBLong)functionOutputs[3];
			includeSat = (PBString)functionOutputs[4];
			includeSun = (PBString)functionOutputs[5];
			includeHols = (PBString)functionOutputs[6];
			includeShols = (PBString)functionOutputs[7];
			weekendInd = (PBString)functionOutputs[8];
			calCode = (PBString)functionOutputs[9];
			priorityCode = (PBString)functionOutputs[10];
			notifyClient = (PBString)functionOutputs[11];
			// A null or empty oride_ind is treated as 'N', the same as having no function code.
			if ((bool)(PBSystemFunctions.IsNull((PBAny)orideInd) | orideInd == new PBString("")))
			{
				orideInd = new PBString("N");
			}
		}
		// Counts profile rows for this action code. With flag 'N', only rows whose function code
		// is null, empty or a single space match. Any other flag, 'Y' included, counts rows for
		// the exact function code.
		if ((bool)(orideInd == new PBString("N")))
		{
			IPBValue[] countOutputs = new IPBValue[1] { count };
			rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
			string[] countSql = new string[4] { "select count (*)    from sr_req_profile    where service_code = ", "    and request_code = ", "    and (function_code is null or function_code = '' or function_code = ' ')   and assign_code = ", " " };
			DBStatement countStatement = new DBStatement(countSql, new IPBValue[3] { serviceCode, requestCode, action_reqd_code });
			DBOutputVarInfo[] countOutputInfo = new DBOutputVarInfo[1]
			{
				new DBOutputVarInfo(milliseconds: false)
			};
			DBStatement countSelect = new DBStatement(countStatement, countOutputInfo);
			IPBValue[] countInputs = new IPBValue[3] { serviceCode, requestCode, action_reqd_code };
			PBDataType[] countTypes = new PBDataType[1] { LongColumnType };
			PBSQL.Select(rtthis, countSelect, countInputs, countOutputs, countTypes, c__traveller.GetCurrentApplication().sqlca);
			count = (PBLong)countOutputs[0];
		}
		else
		{
			IPBValue[] countOutputs = new IPBValue[1] { count };
			rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
			string[] countSql = new string[5] { "select count (*)    from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and assign_code = ", " " };
			DBStatement countStatement = new DBStatement(countSql, new IPBValue[4] { serviceCode, requestCode, functionCode, action_reqd_code });
			DBOutputVarInfo[] countOutputInfo = new DBOutputVarInfo[1]
			{
				new DBOutputVarInfo(milliseconds: false)
			};
			DBStatement countSelect = new DBStatement(countStatement, countOutputInfo);
			IPBValue[] countInputs = new IPBValue[4] { serviceCode, requestCode, functionCode, action_reqd_code };
			PBDataType[] countTypes = new PBDataType[1] { LongColumnType };
			PBSQL.Select(rtthis, countSelect, countInputs, countOutputs, countTypes, c__traveller.GetCurrentApplication().sqlca);
			count = (PBLong)countOutputs[0];
		}
		// A profile row with a blank function code takes priority for requests without a function
		// override. Its response times, flags, calendar code, action format, priority and client
		// notification replace whatever the function row supplied.
		if ((bool)(count > new PBLong(0) & orideInd == new PBString("N")))
		{
			// Output order must follow the SELECT list: three long response values, then nine
			// strings.
			IPBValue[] profileOutputs = new IPBValue[12]
			{
				responseDays,
				responseHours,
				responseMins,
				includeSat,
				includeSun,
				includeHols,
				includeShols,
				weekendInd,
				calCode,
				actionFormat,
				priorityCode,
				notifyClient
			};
			rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
			string[] profileSql = new string[4] { "select response_days,response_hrs,response_mins,include_sat,   include_sun,include_hols,include_shols,weekend_ind,cal_code,action_format,   priority_code,notify_client     from sr_req_profile    where service_code = ", "    and request_code = ", "    and (function_code is null or function_code = '' or function_code = ' ')   and assign_code = ", " " };
			DBStatement profileStatement = new DBStatement(profileSql, new IPBValue[3] { serviceCode, requestCode, action_reqd_code });
			DBOutputVarInfo[] profileOutputInfo = new DBOutputVarInfo[12]
			{
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false)
			};
			DBStatement profileSelect = new DBStatement(profileStatement, profileOutputInfo);
			IPBValue[] profileInputs = new IPBValue[3] { serviceCode, requestCode, action_reqd_code };
			PBDataType[] profileTypes = new PBDataType[12]
			{
				LongColumnType,
				LongColumnType,
				LongColumnType,
				StringColumnType,
				StringColumnType,
				StringColumnType,
				StringColumnType,
				StringColumnType,
				StringColumnType,
				StringColumnType,
				StringColumnType,
				StringColumnType
			};
			PBSQL.Select(rtthis, profileSelect, profileInputs, profileOutputs, profileTypes, c__traveller.GetCurrentApplication().sqlca);
			responseDays = (PBLong)profileOutputs[0];
			responseHours = (PBLong)profileOutputs[1];
			responseMins = (PBLong)profileOutputs[2];
			includeSat = (PBString)profileOutputs[3];
			includeSun = (PBString)profileOutputs[4];
			includeHols = (PBString)profileOutputs[5];
			includeShols = (PBString)profileOutputs[6];
			weekendInd = (PBString)profileOutputs[7];
			calCode = (PBString)profileOutputs[8];
			actionFormat = (PBString)profileOutputs[9];
			priorityCode = (PBString)profileOutputs[10];
			notifyClient = (PBString)profileOutputs[11];
		}
		else if ((bool)(count > new PBLong(0) & orideInd == new PBString("Y")))
		{
			IPBValue[] profileOutputs = new IPBValue[12]
			{
				responseDays,
				responseHours,
				responseMins,
				includeSat,
				includeSun,
				includeHols,
				includeShols,
				weekendInd,
				calCode,
				actionFormat,
				priorityCode,
				notifyClient
			};
			rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
			string[] profileSql = new string[5] { "select response_days,response_hrs,response_mins,include_sat,   include_sun,include_hols,include_shols,weekend_ind,cal_code,action_format,   priority_code,notify_client     from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and assign_code = ", " " };
			DBStatement profileStatement = new DBStatement(profileSql, new IPBValue[4] { serviceCode, requestCode, functionCode, action_reqd_code });
			DBOutputVarInfo[] profileOutputInfo = new DBOutputVarInfo[12]
			{
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false)
			};
			DBStatement profileSelect = new DBStatement(profileStatement, profileOutputInfo);
			IPBValue[] profileInputs = new IPBValue[4] { serviceCode, requestCode, functionCode, action_reqd_code };
			PBDataType[] profileTypes = new PBDataType[12]
			{
				LongColumnType,
				LongColumnType,
				LongColumnType,
				StringColumnType,
				StringColumnType,
				StringColumnType,
				StringColumnType,
				StringColumnType,
				StringColumnType,
				StringColumnType,
				StringColumnType,
				StringColumnType
			};
			PBSQL.Select(rtthis, profileSelect, profileInputs, profileOutputs, profileTypes, c__traveller.GetCurrentApplication().sqlca);
			responseDays = (PBLong)profileOutputs[0];
			responseHours = (PBLong)profileOutputs[1];
			responseMins = (PBLong)profileOutputs[2];
			includeSat = (PBString)profileOutputs[3];
			includeSun = (PBString)profileOutputs[4];
			includeHols = (PBString)profileOutputs[5];
			includeShols = (PBString)profileOutputs[6];
			weekendInd = (PBString)profileOutputs[7];
			calCode = (PBString)profileOutputs[8];
			actionFormat = (PBString)profileOutputs[9];
			priorityCode = (PBString)profileOutputs[10];
			notifyClient = (PBString)profileOutputs[11];
		}
		else if ((bool)(orideInd == new PBString("N")))
		{
			IPBValue[] typeOutputs = new IPBValue[10] { responseDays, responseHours, responseMins, includeSat, includeSun, includeHols, includeShols, weekendInd, calCode, priorityCode };
			rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
			string[] typeSql = new string[3] { "select normal_response,normal_hours,normal_mins,include_sat,   include_sun,include_hols,include_shols,weekend_ind,cal_code,   priority_code     from sr_request_types    where service_code = ", "    and request_code = ", " " };
			DBStatement typeStatement = new DBStatement(typeSql, new IPBValue[2] { serviceCode, requestCode });
			DBOutputVarInfo[] typeOutputInfo = new DBOutputVarInfo[10]
			{
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false),
				new DBOutputVarInfo(milliseconds: false)
			};
			DBStatement typeSelect = new DBStatement(typeStatement, typeOutputInfo);
			IPBValue[] typeInputs = new IPBValue[2] { serviceCode, requestCode };
			PBDataType[] typeTypes = new PBDataType[10]
			{
				LongColumnType,
				LongColumnType,
				LongColumnType,
				StringColumnType,
				StringColumnType,
				StringColumnType,
				StringColumnType,
				StringColumnType,
				StringColumnType,
				StringColumnType
			};
			PBSQL.Select(rtthis, typeSelect, typeInputs, typeOutputs, typeTypes, c__traveller.GetCurrentApplication().sqlca);
			responseDays = (PBLong)typeOutputs[0];
			responseHours = (PBLong)typeOutputs[1];
			responseMins = (PBLong)typeOutputs[2];
			includeSat = (PBString)typeOutputs[3];
			includeSun = (PBString)typeOutputs[4];
			includeHols = (PBString)typeOutputs[5];
			includeShols = (PBString)typeOutputs[6];
			weekendInd = (PBString)typeOutputs[7];
			calCode = (PBString)typeOutputs[8];
			priorityCode = (PBString)typeOutputs[9];
		}
		// The id and position are allocated only after the flag and codes are final, because the
		// position lookup takes them as arguments.
		actionId = c__f_get_action_id.f_get_action_id();
		positionNo = c__f_get_next_act_position_no.f_get_next_act_position_no(request_id, orideInd, serviceCode, requestCode, functionCode);
		// Both are reset here. sqlCode at 0 is what lets the insert run when no existing row needs
		// deleting.
		count = new PBLong(0);
		sqlCode = new PBLong(0);
		// With AutoCommit off, the delete below can be committed or rolled back as a unit.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
		IPBValue[] existingOutputs = new IPBValue[1] { count };
		rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
		// Counts rows already stored for this request at the newly allocated position.
		string[] existingSql = new string[3] { "select count (*)    from sr_req_manual_act    where request_id = ", "    and position_no = ", " " };
		DBStatement existingStatement = new DBStatement(existingSql, new IPBValue[2] { request_id, positionNo });
		DBOutputVarInfo[] existingOutputInfo = new DBOutputVarInfo[1]
		{
			new DBOutputVarInfo(milliseconds: false)
		};
		DBStatement existingSelect = new DBStatement(existingStatement, existingOutputInfo);
		IPBValue[] existingInputs = new IPBValue[2] { request_id, positionNo };
		PBDataType[] existingTypes = new PBDataType[1] { LongColumnType };
		PBSQL.Select(rtthis, existingSelect, existingInputs, existingOutputs, existingTypes, c__traveller.GetCurrentApplication().sqlca);
		count = (PBLong)existingOutputs[0];
		// Any existing row at this request and position is deleted first, so the new row is the
		// only one in that slot.
		if ((bool)(count > new PBLong(0)))
		{
			IntPtr deleteRtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
			string[] deleteSql = new string[3] { "delete from sr_req_manual_act where request_id = ", "    and position_no = ", " " };
			DBStatement deleteStatement = new DBStatement(deleteSql, new IPBValue[2] { request_id, positionNo });
			PBSQL.Delete(deleteRtthis, deleteStatement, new IPBValue[2] { request_id, positionNo }, c__traveller.GetCurrentApplication().sqlca);
			// SQLCode is read straight after the delete. A value of 0 commits; any other value
			// rolls back and leaves sqlCode non-zero, which skips the insert.
			sqlCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(sqlCode == new PBLong(0)))
			{
				PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				// AutoCommit is switched back on once the delete is committed.
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
			}
			else
			{
				PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		// Runs when no existing row was found or when the delete succeeded.
		if ((bool)(sqlCode == new PBLong(0)))
		{
			// AutoCommit goes off again for the insert. This method issues no commit after it, so
			// the insert's outcome rests with later work on the same sqlca.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			IntPtr insertRtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
			// Fragments and the 26 bound values interleave in column order. Literals fill the
			// remaining columns: after_pos_no 0, eight 'N' flags from change_booked_date to
			// on_reject_ind, in_id_no and after_action_id 0, and create_now 'Y'. Adding a column
			// means adding a fragment plus a value at the same position in both value arrays.
			string[] insertSql = new string[27]
			{
				"insert INTO sr_req_manual_act    (request_id,   position_no,   assign_code,   responsible_code,   mail_notify,   priority_code,   response_days,   response_hrs,   response_mins,   response_date,   response_time,   include_sat,   include_sun,   include_hols,   include_shols,   action_format,   notify_client,   acknowledge_code,   weekend_ind,   after_pos_no,   cal_code,   after_pos_no_outcome,   change_booked_date,   change_action_reqd,   change_action_officer,   change_priority,   skip_time_taken,   fasttrack,   allow_reject,   on_reject_ind,   in_id_no,   after_action_id,   action_id,   created_by,   created_on,   trigger_date,   trigger_time,   create_now)   VALUES (",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   0,   ",
				",   ",
				",   'N',   'N',   'N',   'N',   'N',   'N',   'N',   'N',   0,   0,   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   'Y')"
			};
			// Bindings in column order. blankCode fills acknowledge_code and after_pos_no_outcome,
			// responseDate and due_date fill response_date and response_time, and nullDateTime
			// fills trigger_date and trigger_time.
			DBStatement insertStatement = new DBStatement(insertSql, new IPBValue[26]
			{
				request_id,
				positionNo,
				action_reqd_code,
				responsibleCode,
				send_email,
				priorityCode,
				responseDays,
				responseHours,
				responseMins,
				responseDate,
				due_date,
				includeSat,
				includeSun,
				includeHols,
				includeShols,
				actionFormat,
				notifyClient,
				blankCode,
				weekendInd,
				calCode,
				blankCode,
				actionId,
				createdBy,
				createdOn,
				nullDateTime,
				nullDateTime
			});
			// Passes the same 26 values again, in the same order as the statement's bindings.
			PBSQL.Insert(insertRtthis, insertStatement, new IPBValue[26]
			{
				request_id,
				positionNo,
				action_reqd_code,
				responsibleCode,
				send_email,
				priorityCode,
				responseDays,
				responseHours,
				responseMins,
				responseDate,
				due_date,
				includeSat,
				includeSun,
				includeHols,
				includeShols,
				actionFormat,
				notifyClient,
				blankCode,
				weekendInd,
				calCode,
				blankCode,
				actionId,
				createdBy,
				createdOn,
				nullDateTime,
				nullDateTime
			}, c__traveller.GetCurrentApplication().sqlca);
		}
		// Called whether or not the delete and insert ran. Its string becomes the method's return
		// value unchanged.
		result = c__f_create_new_action.f_create_new_action(officer, orideInd, serviceCode, requestCode, functionCode, action_reqd_code, actionId, request_id, positionNo, send_email, responsibleCode);
		// Notes are saved only when the result equals 'SUCCESS' in any letter case and reason is
		// neither null nor empty. For example, 'Success' with reason 'late' stores notes, but
		// 'success' with '' does not.
		if ((bool)(PBSystemFunctions.Upper(result) == new PBString("SUCCESS")) && (bool)!(PBSystemFunctions.IsNull((PBAny)reason) | reason == new PBString("")))
		{
			c__f_rs_set_actn_notes.f_rs_set_actn_notes(actionId, reason, responsibleCode);
		}
		return result;
	}
}
