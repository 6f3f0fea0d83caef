/*
 * Checks a user's credentials through f_check_login, then either reports the login failure or
 * reads the user's centre and received codes from sr_user_options. When the type argument is
 * "MODIFY", it writes the caller's centre and received values into that table inside a manual
 * transaction. On success it commits; on failure it rolls back, re-reads the stored codes and
 * flags the error. The returned settings object carries status and message on failure, and
 * otherwise the centre, received code and an input date-time.
 */
using System;
using System.ComponentModel;
using System.Security.Permissions;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_elrilin_request : PBNonVisualObject 
{
	[PBFunction("ws_get_modify_session_settings", PBModifier.None, PBFunctionType.Function)]
	public virtual c__session_settings ws_get_modify_session_settings(PBString user_id, PBString password, PBString @a_type, c__session_settings a_settings)
	{
		PBLong				local_ws_status = PBLong.DefaultValue;
		PBString			local_ws_message = PBString.DefaultValue;
		PBString			local_centre = PBString.DefaultValue;
		PBString			local_how_received = PBString.DefaultValue;
		PBString			local_centre_desc = PBString.DefaultValue;
		PBString			local_received_desc = PBString.DefaultValue;
		PBString			local_sqlerr = PBString.DefaultValue;
		PBBoolean			local_validated = PBBoolean.DefaultValue;
		PBDateTime			local_input_datetime = PBDateTime.DefaultValue;
		PBDateTime			local_required_datetime = PBDateTime.DefaultValue;
		PBTime				local_required_time = PBTime.DefaultValue;

		c__session_settings				local_session_settings = (c__session_settings)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__session_settings));
		c__login_result					local_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));


		local_login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		local_validated = local_login_result.validated;
		local_ws_status = local_login_result.ws_status;

		// If validation fails, only ws_status and ws_message are filled in, and centre,
		// how_received and input_datetime keep their defaults.
		if( (bool)(local_validated == new PBBoolean(false)) )
		{
			local_ws_message = local_login_result.ws_message;
			local_session_settings.ws_status = local_ws_status;
			local_session_settings.ws_message = local_ws_message;
		}
		else
		{
			// The select writes its results into this array, so the codes are read back from its
			// slots rather than from the locals passed in. Applying upper to both sides makes the
			// user_id match case-insensitive.
			IPBValue[] local_select_values = new IPBValue[]{local_centre, local_how_received};
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select centre_code,received_code " +
    																			   "    from sr_user_options " +
    																			   "   where upper (user_id)= upper (",")"}, new IPBValue[]{user_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{user_id}, local_select_values, new PBDataType[]{PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			local_centre = (PBString)local_select_values[0];
			local_how_received = (PBString)local_select_values[1];
			// The default input date-time is the current date and time, and only a successful
			// MODIFY replaces it.
			local_input_datetime = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());

			// The comparison is exact, so a lower-case "modify" skips the update and just returns
			// the stored codes.
			if( (bool)(@a_type == new PBString("MODIFY")) )
			{
				local_centre_desc = a_settings.centre;
				local_received_desc = a_settings.how_received;
				local_required_datetime = a_settings.input_datetime;
				// With autocommit off, the update stays pending until the explicit commit or
				// rollback below.
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

				PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"update sr_user_options " +
    																   "   set centre_code = ",",   received_code = ", 
																	   "    where upper (user_id)= upper (",")"}, new IPBValue[]{local_centre_desc, local_received_desc, user_id}), new IPBValue[]{local_centre_desc, local_received_desc, user_id}, c__traveller.GetCurrentApplication().sqlca);

				// Any non-zero SQLCode takes the rollback path.
				if( (bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)) )
				{
					PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					local_centre = local_centre_desc;
					local_how_received = local_received_desc;
					local_required_time = PBSystemFunctions.Time(local_required_datetime);

					// A time that formats as "12:00AM", such as 00:00:30, counts as a date with no
					// time. For example, a given date at midnight becomes that same date at the
					// current time of day, say 14:35.
					if( (bool)(PBSystemFunctions.String(local_required_time, new PBString("hh:mmAM/PM")) == new PBString("12:00AM")) )
					{
						local_required_datetime = PBSystemFunctions.DateTime(PBSystemFunctions.Date(local_required_datetime), PBSystemFunctions.Time(PBSystemFunctions.Now()));
					}
				
					local_input_datetime = local_required_datetime;
				}
				else
				{
					// The error text is saved first, because the rollback and the following select
					// both overwrite sqlca.
					local_sqlerr = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
					PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

					// Re-reading the codes makes the response show what the table holds after the
					// rollback, not the caller's rejected values.
					IPBValue[] local_reselect_values = new IPBValue[]{local_centre, local_how_received};
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select centre_code,received_code " +
    																					   "    from sr_user_options " +
    																					   "   where upper (user_id)= upper (",")"}, new IPBValue[]{user_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{user_id}, local_reselect_values, new PBDataType[]{PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					local_centre = (PBString)local_reselect_values[0];
					local_how_received = (PBString)local_reselect_values[1];
					// A status of -1 marks a failed update.
					local_session_settings.ws_status = new PBLong(-1);
					local_session_settings.ws_message = local_sqlerr;
				}
			}

			// After a failed update, input_datetime is still the current time, because it is only
			// replaced on success.
			local_session_settings.input_datetime = local_input_datetime;
			local_session_settings.centre = local_centre;
			local_session_settings.how_received = local_how_received;
		}
			
		return local_session_settings;
	}
}
