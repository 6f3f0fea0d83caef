/*
 * Validates a user's credentials for a web service and returns a c__login_result whose validated
 * flag, ws_status and ws_message describe the outcome. After f_setup_transaction connects, ini
 * settings decide two things: whether a network logon is tried through c__traveller.logonuser, and
 * whether a failed network logon may fall back to the password stored in pb_user. Either path then
 * reads the pb_user row, closes the logon handle, and looks the user up in sr_responsible to
 * reject terminated or inactive accounts. Each failure returns at once with a nonzero ws_status
 * and validated false, while success returns status 0 with the user's class code.
 */
using System;


[Sybase.PowerBuilder.PBGroupAttribute("f_check_login", (Sybase.PowerBuilder.PBGroupType)5, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__f_check_login: Sybase.PowerBuilder.PBFunction_Object
{
	[Sybase.PowerBuilder.PBFunctionAttribute("f_check_login", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)4)]
	public static c__login_result f_check_login(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password)
	{
		// Both this value and local_NetGroup are passed unchanged as the fourth and fifth
		// arguments to c__traveller.logonuser and are not changed anywhere else here.
		Sybase.PowerBuilder.PBULong local_NTAuthenticated = new Sybase.PowerBuilder.PBInt(3);
		Sybase.PowerBuilder.PBULong local_NetGroup = new Sybase.PowerBuilder.PBInt(0);
		// Receives the handle from logonuser by reference and is later passed to closehandle; if
		// logonuser is never called, it keeps its default value.
		Sybase.PowerBuilder.PBULong hUser = Sybase.PowerBuilder.PBULong.DefaultValue;
		Sybase.PowerBuilder.PBBoolean netret = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		Sybase.PowerBuilder.PBLong status = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString dbpass = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString logon_id = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString responsible_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString surname = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString given_names = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString class_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString sec_group = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString act_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString usenetauth = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString terminated = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString travusenetfails = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString travNTdomain = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString assigned_user_id = Sybase.PowerBuilder.PBString.DefaultValue;
		// Created through the current session's CreateInstance; every return path fills and
		// returns this one object.
		c__login_result f_check_login_result = (c__login_result)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__login_result));
		// A nonzero status from the transaction setup is passed straight through as ws_status, so
		// callers see the setup's own code rather than -1.
		status = c__f_setup_transaction.f_setup_transaction();
		if (status != new Sybase.PowerBuilder.PBInt(0))
		{	// error connecting to the database
			f_check_login_result.ws_status = status;
			f_check_login_result.ws_message = "Error connecting to the database";
			f_check_login_result.validated = false;
			return f_check_login_result;
		}
		// User must log on from here
		usenetauth = c__f_rs_get_ini_value.f_rs_get_ini_value("Application", "UseNTAuth", "N");
		// Both flags take effect only when exactly "Y"; a missing setting falls back to "N", and
		// the domain falls back to an empty string.
		travusenetfails = c__f_rs_get_ini_value.f_rs_get_ini_value("Application", "TravellerNTFailsUseCRMPass", "N");
		travNTdomain = c__f_rs_get_ini_value.f_rs_get_ini_value("Application", "TravellerNTDomain", "");
		if (usenetauth == "Y")
		{
			// netret reports whether the network logon succeeded for user_id in the configured
			// domain.
			netret = c__traveller.logonuser(user_id, travNTdomain, password, local_NTAuthenticated, local_NetGroup, ref hUser);
		}
		else
		{
			netret = false;  //as we are not using NT logins make netret false
		}
		// Example: UseNTAuth is Y, the logon fails and TravellerNTFailsUseCRMPass is N, which
		// gives this rejection; with the fallback set to Y, the code drops into the database
		// password check below instead.
		if (netret == false && usenetauth == "Y" && travusenetfails != "Y")
		{	// NT Login has failed and no fallback
			f_check_login_result.ws_message = "Network Authentication Error: invalid username/password";
			f_check_login_result.ws_status = new Sybase.PowerBuilder.PBInt(-1);
			f_check_login_result.validated = false;
			return f_check_login_result;
		}
		// Reached whenever netret is false, which covers both network authentication turned off
		// and a failed network logon with fallback allowed; a successful network logon takes the
		// else branch and skips the password comparison.
		if (netret == false || usenetauth == "Y" && netret == false)
		{    //carry on with normal login
			Sybase.PowerBuilder.IPBValue[] password_values = new Sybase.PowerBuilder.IPBValue[] { logon_id, dbpass, act_ind };
			// The first lookup binds user_id as a parameter and forces the case-sensitive
			// SQL_Latin1_General_CP1_CS_AS collation, so login_id must match in exact case.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
				new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new System.String[] {"select login_id,password,active_flag     from pb_user    WHERE login_id = ", " collate SQL_Latin1_General_CP1_CS_AS " }, new Sybase.PowerBuilder.IPBValue[] { user_id }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }),
				new Sybase.PowerBuilder.IPBValue[] { user_id },
				password_values, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			// Select writes into the array slots, not the local variables, so each value is read
			// back and cast in select-list order: login_id, password, active_flag.
			logon_id = (Sybase.PowerBuilder.PBString)password_values[0];
			dbpass = (Sybase.PowerBuilder.PBString)password_values[1];
			act_ind = (Sybase.PowerBuilder.PBString)password_values[2];
			// Any nonzero SQLCode, whether no row or an error, triggers a second lookup without
			// the collation clause, which compares under the column's default collation.
			if(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0)
			{	// check a bit more in case a case sensitivity issue
				Sybase.PowerBuilder.IPBValue[] retry_values = new Sybase.PowerBuilder.IPBValue[] { logon_id, dbpass, act_ind };
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
				new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new System.String[] {"select login_id,password,active_flag     from pb_user    WHERE login_id = ", " " }, new Sybase.PowerBuilder.IPBValue[] { user_id }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }),
				new Sybase.PowerBuilder.IPBValue[] { user_id },
				retry_values, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				logon_id = (Sybase.PowerBuilder.PBString)retry_values[0];
				dbpass = (Sybase.PowerBuilder.PBString)retry_values[1];
				act_ind = (Sybase.PowerBuilder.PBString)retry_values[2];
				// The login is rejected only if the retry also fails, with the database error text
				// appended to the message.
				if(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0)
				{
					f_check_login_result.ws_message = "Error retrieving password data: " + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
					f_check_login_result.ws_status = new Sybase.PowerBuilder.PBInt(-1);
					f_check_login_result.validated = false;
					return f_check_login_result;
				}
			}
			// An active_flag of "I" rejects the user before the password is looked at.
			if (act_ind == "I")
			{
				f_check_login_result.ws_message = "Error user not active in Elrilin. Please contact your System Administrator";
				f_check_login_result.ws_status = new Sybase.PowerBuilder.PBInt(-1);
				f_check_login_result.validated = false;
				return f_check_login_result;
			}
			// Exact string comparison of the stored password with the one supplied by the caller.
			if (dbpass != password)
			{
				f_check_login_result.ws_message = "Error invalid Elrilin username/password entered";
				f_check_login_result.ws_status = new Sybase.PowerBuilder.PBInt(-1);
				f_check_login_result.validated = false;
				return f_check_login_result;
			}
			// A null stored password is reported with its own message, separate from a wrong
			// password.
			if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(dbpass))
			{
				f_check_login_result.ws_message = "No password set in Elrilin";
				f_check_login_result.ws_status = new Sybase.PowerBuilder.PBInt(-1);
				f_check_login_result.validated = false;
				return f_check_login_result;
			}
		}
		else
		{
			//NT Login has been done by now
			// Get the logon username from the database
			Sybase.PowerBuilder.IPBValue[] account_values = new Sybase.PowerBuilder.IPBValue[] { logon_id, dbpass, act_ind };
			// After a successful network logon only the account row is needed; the stored password
			// is fetched but not compared, and no case-sensitive collation is applied.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
				new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new System.String[] {"select login_id,password,active_flag     from pb_user    WHERE login_id = ", " " }, new Sybase.PowerBuilder.IPBValue[] { user_id }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }),
				new Sybase.PowerBuilder.IPBValue[] { user_id },
				account_values, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			logon_id = (Sybase.PowerBuilder.PBString)account_values[0];
			dbpass = (Sybase.PowerBuilder.PBString)account_values[1];
			act_ind = (Sybase.PowerBuilder.PBString)account_values[2];
			// A missing row and an inactive flag share one message, with any database error text
			// appended.
			if(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0 || act_ind == "I")
			{
				f_check_login_result.ws_message = "Error authenticated user not active in Elrilin. Please contact your System Administrator: " + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				f_check_login_result.ws_status = new Sybase.PowerBuilder.PBInt(-1);
				f_check_login_result.validated = false;
				return f_check_login_result;
			}
		}
		// Runs after either branch, so on the database-only path it receives hUser's default
		// value.
		c__traveller.closehandle(hUser);
	       // check to see if logon account is setup in elrilin

		Sybase.PowerBuilder.IPBValue[] responsible_values = new Sybase.PowerBuilder.IPBValue[] { assigned_user_id, surname, given_names, responsible_code, class_code, sec_group, terminated };
		// Matches user_id against sr_responsible case-insensitively by applying Upper to both
		// sides; responsible_code is selected twice, and its first copy fills assigned_user_id.
		Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new System.String[] {"select responsible_code,surname,given_names,responsible_code,class_code,security_group,terminate_ind     from sr_responsible    WHERE Upper (user_id)= Upper (", ")" }, new Sybase.PowerBuilder.IPBValue[] { user_id }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }),
			new Sybase.PowerBuilder.IPBValue[] { user_id },
			responsible_values, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		// The seven values come back in select-list order and are cast back into the locals.
		assigned_user_id = (Sybase.PowerBuilder.PBString)responsible_values[0];
		surname = (Sybase.PowerBuilder.PBString)responsible_values[1];
		given_names = (Sybase.PowerBuilder.PBString)responsible_values[2];
		responsible_code = (Sybase.PowerBuilder.PBString)responsible_values[3];
		class_code = (Sybase.PowerBuilder.PBString)responsible_values[4];
		sec_group = (Sybase.PowerBuilder.PBString)responsible_values[5];
		terminated = (Sybase.PowerBuilder.PBString)responsible_values[6];
		// No matching sr_responsible row, or a query error, means the account is not set up, even
		// though the credentials passed.
		if(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0)
		{	// error in retrieving user information
			f_check_login_result.ws_message = "Error user not setup correctly in Elrilin: " + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
			f_check_login_result.ws_status = new Sybase.PowerBuilder.PBInt(-1);
			f_check_login_result.validated = false;
			return f_check_login_result;
		}
		// act_ind still holds active_flag from the pb_user lookup, so the inactive flag is checked
		// again alongside terminate_ind; the appended SQLErrText comes from the sr_responsible
		// query.
		if (terminated == "Y" || act_ind == "I")
		{	// check to see if the user is terminated
			f_check_login_result.ws_message = "Error user has terminated status in Elrilin: " + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
			f_check_login_result.ws_status = new Sybase.PowerBuilder.PBInt(-1);
			f_check_login_result.validated = false;
			return f_check_login_result;
		}
		// On success, class_code from sr_responsible becomes the result's class, the message is
		// cleared and ws_status is 0.
		f_check_login_result.@class = class_code;
		f_check_login_result.ws_message = "";
		f_check_login_result.ws_status = new Sybase.PowerBuilder.PBInt(0);
		f_check_login_result.validated = true;
		return f_check_login_result;
	}
}

