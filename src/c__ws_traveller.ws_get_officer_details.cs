/*
 * Returns a summary of one officer to a web-service caller, after checking the supplied user id
 * and password through f_check_login. If the login is rejected, only the login status and message
 * are returned. Otherwise the officer row is read through the application's sqlca, and a second
 * transaction, lookup_trans, is opened with the same connection settings. Division, department and
 * centre names are then looked up, along with counts of unfinalised requests and actions, and all
 * of it is copied into officer_sum. Each query goes through select_into, which builds a statement
 * from SQL fragments and arguments and runs PBSQL.Select on the given transaction.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[assembly: System.Reflection.AssemblyVersion("1.0.0.1")]

[PBGroup("ws_traveller", PBGroupType.UserObject, @"c:\devt\elrilin\belnenor\traveller.pbl", (string)null)]
public partial class c__ws_traveller : PBNonVisualObject
{
	/// <summary>
	/// Column types handed to select_into for text and integer results.
	/// </summary>
	private static readonly PBDataType StringColumn = PBDataType.String;
	private static readonly PBDataType LongColumn = PBDataType.Long;

	/// <summary>
	/// Fills officer_sum with either the login failure, an "Invalid Officer Code" error (status
	/// -1), or a copy of the officer details.
	/// </summary>
	[PBFunction("ws_get_officer_details", PBModifier.None, (PBFunctionType)4)]
	public virtual c__officer_sum ws_get_officer_details(PBString user_id, PBString password, PBString officer_code)
	{
	IPBSession session = (IPBSession)PBSessionBase.GetCurrentSession();
	c__officer_sum officer_sum = (c__officer_sum)session.CreateInstance(typeof(c__officer_sum));
	c__officer_details officer_det = (c__officer_details)session.CreateInstance(typeof(c__officer_details));
	c__login_result login_result;
	PBTransaction lookup_trans = null;
	PBLong ws_status;
	PBString ws_message;
	PBString lookup_name = PBString.DefaultValue;
	PBLong request_count = PBLong.DefaultValue;
	PBLong action_count = PBLong.DefaultValue;

	// The login result is cloned, and its status and message are kept locally; ws_message is later
	// searched for "database" before sqlca is stopped.
	login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
	PBBoolean validated = login_result.validated;
	ws_status = login_result.ws_status;
	ws_message = login_result.ws_message;

	// A rejected login skips every query and passes the login's status and message straight back.
	if ((bool)(validated == new PBBoolean(false)))
	{
		officer_sum.ws_status = ws_status;
		officer_sum.ws_message = ws_message;
	}
	else
	{
		var app = c__traveller.GetCurrentApplication();

		// lookup_trans copies sqlca's DBMS, database, server and parameters, so it opens a second
		// connection to the same database; it is stopped again near the end of this branch.
		lookup_trans = (PBTransaction)base.CreateInstance(typeof(PBTransaction));
		lookup_trans.DBMS = app.sqlca.DBMS;
		lookup_trans.Database = app.sqlca.Database;
		lookup_trans.ServerName = app.sqlca.ServerName;
		lookup_trans.DBParm = app.sqlca.DBParm;
		PBSQL.Start(current_runtime(), lookup_trans, (bool)app.FreeDBLibraries);

		// Thirty output slots, all typed as strings, one for each column in the select list in the
		// same order; for example, slot 13 receives div_code and slot 29 receives centre_code.
		IPBValue[] columns = new IPBValue[30];
		PBDataType[] column_types = new PBDataType[30];
		for (int col = 0; col < columns.Length; col++)
		{
			columns[col] = PBString.DefaultValue;
			column_types[col] = StringColumn;
		}

		// The two fragments are joined around officer_code, giving "... where responsible_code =
		// <officer_code> order by surname,given_names".
		select_into(new string[] {
			"select responsible_code,surname,given_names,telephone,supervisor_code,sr_responsible.user_id,   mail_id,group_code,status_ind,other_officer,terminate_ind,fax_no,   level_no,div_code,dep_code,def_printer,mobile_no,location,officer_type,   computer_point,comments,profile_name,profile_password,mail_client_type,   calendar_code,user_profile,security_group,case_mgr,sr_officer_classes.class_name,centre_code     from sr_responsible left outer join sr_officer_classes on sr_responsible.class_code = sr_officer_classes.class_code    left outer join sr_user_options on sr_responsible.user_id = sr_user_options.user_id    where responsible_code = ",
			"    order by surname,given_names " },
			new IPBValue[] { officer_code }, columns, column_types, app.sqlca);

		// A SQLCode of 0 means a row was read; any other code is reported as an invalid officer
		// code.
		if ((bool)(app.sqlca.SQLCode == (PBLong)new PBInt(0)))
		{
			PBString div_code = (PBString)columns[13];
			PBString dep_code = (PBString)columns[14];
			PBString centre_code = (PBString)columns[29];

			officer_det.responsible_code = (PBString)columns[0];
			officer_det.surname = (PBString)columns[1];
			officer_det.given_names = (PBString)columns[2];
			officer_det.telephone = (PBString)columns[3];
			officer_det.supervisor_code = (PBString)columns[4];
			officer_det.user_id = (PBString)columns[5];
			officer_det.mail_id = (PBString)columns[6];
			officer_det.group_code = (PBString)columns[7];
			officer_det.status_ind = (PBString)columns[8];
			officer_det.other_officer = (PBString)columns[9];
			officer_det.terminate_ind = (PBString)columns[10];
			officer_det.fax_no = (PBString)columns[11];
			officer_det.level_no = (PBString)columns[12];
			officer_det.div_code = div_code;
			officer_det.dep_code = dep_code;
			officer_det.default_printer = (PBString)columns[15];
			officer_det.mobile_no = (PBString)columns[16];
			officer_det.location = (PBString)columns[17];
			officer_det.officer_type = (PBString)columns[18];
			// provider_no takes the computer_point column.
			officer_det.provider_no = (PBString)columns[19];
			officer_det.comments = (PBString)columns[20];
			officer_det.profile_name = (PBString)columns[21];
			// profile_password is not copied from slot 22 and stays at its default value.
			officer_det.profile_password = PBString.DefaultValue;
			officer_det.mail_client_type = (PBString)columns[23];
			officer_det.calendar_code = (PBString)columns[24];
			officer_det.user_profile = (PBString)columns[25];
			officer_det.security_group = (PBString)columns[26];
			officer_det.case_mgr = (PBString)columns[27];
			officer_det.class_name = (PBString)columns[28];

			// The division name is looked up only when div_code is neither null nor empty; the
			// lookup runs on lookup_trans.
			if ((bool)!(PBSystemFunctions.IsNull((PBAny)div_code) | div_code == new PBString("")))
			{
				// lookup_name seeds the output slot, and div_name is set only when the select
				// succeeds, so a failed lookup leaves div_name untouched.
				IPBValue[] result = new IPBValue[] { lookup_name };
				select_into(new string[] { "select div_name     from sr_div_codes    where div_code = ", " " },
					new IPBValue[] { div_code }, result, new PBDataType[] { StringColumn }, lookup_trans);
				lookup_name = (PBString)result[0];
				if ((bool)(lookup_trans.SQLCode == (PBLong)new PBInt(0)))
				{
					officer_det.div_name = lookup_name;
				}
			}

			// The department lookup needs both codes, because sr_dep_codes is keyed by div_code
			// and dep_code together; this query runs on sqlca.
			if ((bool)(!(PBSystemFunctions.IsNull((PBAny)dep_code) | dep_code == new PBString("")) & !(PBSystemFunctions.IsNull((PBAny)div_code) | div_code == new PBString(""))))
			{
				IPBValue[] result = new IPBValue[] { lookup_name };
				select_into(new string[] { "select dep_name     from sr_dep_codes    where div_code = ", "    and dep_code = ", " " },
					new IPBValue[] { div_code, dep_code }, result, new PBDataType[] { StringColumn }, app.sqlca);
				lookup_name = (PBString)result[0];
				if ((bool)(app.sqlca.SQLCode == (PBLong)new PBInt(0)))
				{
					officer_det.dep_name = lookup_name;
				}
			}

			if ((bool)!(PBSystemFunctions.IsNull((PBAny)centre_code) | centre_code == new PBString("")))
			{
				IPBValue[] result = new IPBValue[] { lookup_name };
				select_into(new string[] { "select centre_name     from sr_centre_type    where centre_code = ", " " },
					new IPBValue[] { centre_code }, result, new PBDataType[] { StringColumn }, lookup_trans);
				lookup_name = (PBString)result[0];
				if ((bool)(lookup_trans.SQLCode == (PBLong)new PBInt(0)))
				{
					officer_det.centre_name = lookup_name;
				}
			}

			// This copy holds the names but not yet the counts; the clone at 148 replaces it once
			// both counts are set.
			officer_sum.officer_det = (c__officer_details)PBSystemFunctions.PBClone(officer_det);

			IPBValue[] request_result = new IPBValue[] { request_count };
			// Counts requests for this officer whose finalised_ind is 'N'; the result is read into
			// a Long slot.
			select_into(new string[] { "select count (request_id)    from sr_requests    where responsible_code = ", "    and finalised_ind = 'N' " },
				new IPBValue[] { officer_code }, request_result, new PBDataType[] { LongColumn }, app.sqlca);
			request_count = (PBLong)request_result[0];
			officer_det.request_count = request_count;

			IPBValue[] action_result = new IPBValue[] { action_count };
			select_into(new string[] { "select count (action_id)    from sr_assigned_to    where responsible_code = ", "    and finalised_ind = 'N' " },
				new IPBValue[] { officer_code }, action_result, new PBDataType[] { LongColumn }, app.sqlca);
			action_count = (PBLong)action_result[0];
			officer_det.action_count = action_count;

			officer_sum.officer_det = (c__officer_details)PBSystemFunctions.PBClone(officer_det);
		}
		else
		{
			officer_sum.ws_message = new PBString("Invalid Officer Code");
			officer_sum.ws_status = (PBLong)new PBInt(-1);
		}
		// Stops lookup_trans on both the found and not-found paths of the validated branch.
		PBSQL.Stop(current_runtime(), lookup_trans);
	}

	// Uses the login message, not officer_sum's message: sqlca is stopped only when that message
	// doesn't contain "database", for example when Pos returns 0.
	PBLong database_pos = PBSystemFunctions.Pos(ws_message, new PBString("database"));
	if ((bool)(database_pos == (PBLong)new PBInt(0)))
	{
		PBSQL.Stop(current_runtime(), c__traveller.GetCurrentApplication().sqlca);
	}
	return officer_sum;
	}

	/// <summary>
	/// Runtime handle of the current web session, passed to every PBSQL call here.
	/// </summary>
	private static IntPtr current_runtime()
	{
	return Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
	}

	/// <summary>
	/// sql_parts must hold one more entry than args; the arguments are placed between consecutive
	/// fragments, and each select writes its columns into the matching into slots, typed by types.
	/// </summary>
	private static void select_into(string[] sql_parts, IPBValue[] args, IPBValue[] into, PBDataType[] types, PBTransaction trans)
	{
	// One output descriptor per result slot, each built with false.
	DBOutputVarInfo[] out_info = new DBOutputVarInfo[into.Length];
	for (int col = 0; col < out_info.Length; col++)
	{
		out_info[col] = new DBOutputVarInfo(false);
	}
	DBStatement statement = new DBStatement(new DBStatement(sql_parts, args), out_info);
	// A copy of the args array is passed to PBSQL.Select rather than the caller's array itself.
	PBSQL.Select(current_runtime(), statement, (IPBValue[])args.Clone(), into, types, trans);
	}
}
