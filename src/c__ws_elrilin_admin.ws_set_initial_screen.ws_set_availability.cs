/*
 * Two web-service methods that each validate the caller's login and then change one user's
 * settings row, writing audit entries for the values that changed. Both call f_check_login first;
 * if validation fails, its status and message are returned unchanged and no database work is done.
 * On success, each method reads the current row values and then runs a single UPDATE through the
 * application's sqlca transaction. It commits or rolls back depending on SQLCode, and compares old
 * and new values for auditing only after a commit. Both finish the same way: they disconnect sqlca
 * when the login message does not contain "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
public partial class c__ws_elrilin_admin : PBNonVisualObject
{
	/// <summary>
	/// Stores the caller's chosen start screen as a one-letter code in sr_user_options.start_window
	/// and returns status 0, or -1 with the SQL error text.
	/// </summary>
	[PBFunctionAttribute("ws_set_initial_screen", PBModifier.None, (PBFunctionType) 4)]
	public virtual c__initial_screen_result ws_set_initial_screen(PBString user_id, PBString password, PBString initial_screen)
	{
		PBString var_s_user_desc = PBString.DefaultValue;
		PBString var_screen_desc = PBString.DefaultValue;
		PBString var_curr_screen_desc = PBString.DefaultValue;
		PBString var_start_window = PBString.DefaultValue;
		PBString var_s_user_type_desc = PBString.DefaultValue;
		c__login_result var_login_response = ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result)) as c__login_result;
		PBBoolean var_validated = PBBoolean.DefaultValue;
		PBLong var_ws_status = PBLong.DefaultValue;
		PBString var_ws_message = PBString.DefaultValue;
		PBLong var_pos_temp = PBLong.DefaultValue;
		c__initial_screen_result var_str_response = ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__initial_screen_result)) as c__initial_screen_result;
		var_login_response = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password)) as c__login_result;
		var_validated = var_login_response.validated;
		var_ws_status = var_login_response.ws_status;
		var_ws_message = var_login_response.ws_message;
		// An unvalidated caller gets only the login status and message back; the mapping, update
		// and audit below are skipped.
		if (var_validated == false)
		{
			var_str_response.ws_status = var_ws_status;
			var_str_response.ws_message = var_ws_message;
		}
		else
		{
			if (PBSystemFunctions.IsNull(initial_screen) == true)
			{
				// A null screen becomes an empty string, so it reaches the default mapping below
				// and can be compared later.
				initial_screen = "";
			}
			var_s_user_type_desc = initial_screen;
			// The match is exact and case-sensitive. For example, "Request Intray" maps to "C",
			// while "request intray", an empty string or any other text falls to the default "A".
			if (var_s_user_type_desc == "Action Intray")
			{
				var_screen_desc = "A";
			}
			else if (var_s_user_type_desc == "Request Intray")
			{
				var_screen_desc = "C";
			}
			else if (var_s_user_type_desc == "New Request")
			{
				var_screen_desc = "W";
			}
			else
			{
				var_screen_desc = "A";
			}
			{
				IPBValue[] var_start_window_values = new IPBValue[1]
				{
					var_start_window
				};
				{
					IntPtr CS_rtthis = PBSession.CurrentSession.rtthis;
					// Reads the stored code before it is overwritten, so the audit can record the
					// old screen. This select's SQLCode is never checked, because the update below
					// sets SQLCode again before the test.
					PBSQL.Select(CS_rtthis, new DBStatement(new DBStatement(new string[2]
					{
						"select start_window     from sr_user_options    where user_id = ",
						" "
					}, new IPBValue[1]
					{
						user_id
					}), new DBOutputVarInfo[1]
					{
						new DBOutputVarInfo(false)
					}), new IPBValue[1]
					{
						user_id
					}, var_start_window_values, new PBDataType[1]
					{
						PBDataType.PBString
					}, c__traveller.GetCurrentApplication().sqlca);
				}
				var_start_window = var_start_window_values[0] as PBString;
			}
			// Turns the stored code back into a description. If the stored value is not A, C or W,
			// or no row was found, var_curr_screen_desc stays at its default value.
			if (var_start_window == "A")
			{
				var_curr_screen_desc = "Action Intray";
			}
			else if (var_start_window == "C")
			{
				var_curr_screen_desc = "Request Intray";
			}
			else if (var_start_window == "W")
			{
				var_curr_screen_desc = "New Request";
			}
			{
				IntPtr CS_rtthis = PBSession.CurrentSession.rtthis;
				// Writes the mapped code, not the caller's text, so unrecognised input is stored
				// as "A".
				PBSQL.Update(CS_rtthis, new DBStatement(new string[3]
				{
					"update sr_user_options set start_window = ",
					"    where user_id = ",
					" "
				}, new IPBValue[2]
				{
					var_screen_desc,
					user_id
				}), new IPBValue[2]
				{
					var_screen_desc,
					user_id
				}, c__traveller.GetCurrentApplication().sqlca);
			}
			// Only the update's result decides success. The commit happens before the
			// responsible-code lookup and the audit write, so a failure in either of those leaves
			// the update in place.
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
			{
				var_str_response.ws_status = 0;
				var_str_response.ws_message = "";
				PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				IPBValue[] var_responsible_values = new IPBValue[1]
				{
					var_s_user_desc
				};
				{
					IntPtr CS_rtthis = PBSession.CurrentSession.rtthis;
					// Fetches responsible_code with a case-insensitive match on user_id; it is
					// used only as the key of the audit entry.
					PBSQL.Select(CS_rtthis, new DBStatement(new DBStatement(new string[2]
					{
						"select responsible_code     from sr_responsible    where upper (user_id)= upper (",
						")"
					}, new IPBValue[1]
					{
						user_id
					}), new DBOutputVarInfo[1]
					{
						new DBOutputVarInfo(false)
					}), new IPBValue[1]
					{
						user_id
					}, var_responsible_values, new PBDataType[1]
					{
						PBDataType.PBString
					}, c__traveller.GetCurrentApplication().sqlca);
				}
				var_s_user_desc = var_responsible_values[0] as PBString;
				// The comparison ignores case. A stored "C" gives "Request Intray", which matches
				// a request for "request intray", so no audit is written. The audit's new value is
				// the caller's raw text. A request for "Foo" is stored as "A", but the audit
				// records "Foo".
				if (PBSystemFunctions.Upper(var_curr_screen_desc) != PBSystemFunctions.Upper(initial_screen))
				{
					c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, "OFFICER", "OFFICER OPTIONS", "START SCREEN", "M", var_s_user_desc, var_curr_screen_desc, initial_screen);
				}
			}
			else
			{
				// A failed update returns status -1, and the message carries the SQL error
				// text.
				var_str_response.ws_status = -1;
				var_str_response.ws_message = "Update failed, SQL Error: " + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		// var_ws_message still holds the login message, not the response message. Pos returns 0
		// when "database" is absent, and in that case sqlca is disconnected before returning.
		var_pos_temp = PBSystemFunctions.Pos(var_ws_message, "database");
		if (var_pos_temp == 0)
		{
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return var_str_response;
	}
	/// <summary>
	/// Sets a user's availability flag, unavailable-from and unavailable-to dates, and alternate
	/// officer in sr_responsible. An audit entry is written for each value that differs from what
	/// was stored.
	/// </summary>
	[PBFunctionAttribute("ws_set_availability", PBModifier.None, (PBFunctionType) 4)]
	public virtual c__ws_result ws_set_availability(PBString user_id, PBString password, PBString available_ind, PBDateTime avail_from, PBDateTime avail_to, PBString alternate_officer)
	{
		c__login_result var_login_response = ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result)) as c__login_result;
		PBString var_ws_message = PBString.DefaultValue;
		PBBoolean var_validated = PBBoolean.DefaultValue;
		PBLong var_ws_status = PBLong.DefaultValue;
		PBString var_s_responsible_code = PBString.DefaultValue;
		PBString var_curr_availability = PBString.DefaultValue;
		PBString var_current_alt_officer = PBString.DefaultValue;
		PBString var_curr_alt_off = PBString.DefaultValue;
		PBString var_new_alt_off = PBString.DefaultValue;
		PBString var_until_time = PBString.DefaultValue;
		PBString var_from_time = PBString.DefaultValue;
		PBDateTime var_lastAvailableFrom = PBDateTime.DefaultValue;
		PBDateTime var_lastAvailableUntil = PBDateTime.DefaultValue;
		PBDateTime var_curAvailableFrom = PBDateTime.DefaultValue;
		PBDateTime var_curAvailableUntil = PBDateTime.DefaultValue;
		PBString var_temp_str = PBString.DefaultValue;
		PBLong var_pos_temp = PBLong.DefaultValue;
		c__ws_result var_response = ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result)) as c__ws_result;
		c__st_rs_code_ret var_param_rs_get_code_desc = ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret)) as c__st_rs_code_ret;
		var_login_response = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password)) as c__login_result;
		var_validated = var_login_response.validated;
		var_ws_status = var_login_response.ws_status;
		var_ws_message = var_login_response.ws_message;
		if (var_validated == false)
		{
			var_response.ws_status = var_ws_status;
			var_response.ws_message = var_ws_message;
		}
		else
		{
			// Both operands are always evaluated because | and & are not short-circuit. Only the
			// exact values "Y" and "N" pass, so "y" or a null is rejected with status -1 and
			// nothing is written.
			if (PBSystemFunctions.IsNull(available_ind) == true | (available_ind != "Y" & available_ind != "N"))
			{
				var_response.ws_status = -1;
				var_response.ws_message = "Invalid availability setting, availability not changed!";
			}
			else
			{
				// The requested dates are written exactly as given, and are also compared later
				// against the stored dates.
				var_lastAvailableFrom = avail_from;
				var_lastAvailableUntil = avail_to;
				{
					IPBValue[] var_responsible_values = new IPBValue[5]
					{
						var_s_responsible_code,
						var_current_alt_officer,
						var_curr_availability,
						var_curAvailableFrom,
						var_curAvailableUntil
					};
					{
						IntPtr CS_rtthis = PBSession.CurrentSession.rtthis;
						// Reads the five current values so they can be compared after the update.
						// The results come back by position, in the order of the
						// var_responsible_values array.
						PBSQL.Select(CS_rtthis, new DBStatement(new DBStatement(new string[2]
						{
							"select responsible_code,other_officer,status_ind,unavail_from,unavail_to     from sr_responsible    where user_id = ",
							" "
						}, new IPBValue[1]
						{
							user_id
						}), new DBOutputVarInfo[5]
						{
							new DBOutputVarInfo(false),
							new DBOutputVarInfo(false),
							new DBOutputVarInfo(false),
							new DBOutputVarInfo(false),
							new DBOutputVarInfo(false)
						}), new IPBValue[1]
						{
							user_id
						}, var_responsible_values, new PBDataType[5]
						{
							PBDataType.PBString,
							PBDataType.PBString,
							PBDataType.PBString,
							PBDataType.PBDateTime,
							PBDataType.PBDateTime
						}, c__traveller.GetCurrentApplication().sqlca);
					}
					var_s_responsible_code = var_responsible_values[0] as PBString;
					var_current_alt_officer = var_responsible_values[1] as PBString;
					var_curr_availability = var_responsible_values[2] as PBString;
					var_curAvailableFrom = var_responsible_values[3] as PBDateTime;
					var_curAvailableUntil = var_responsible_values[4] as PBDateTime;
					// A null stored officer becomes "", so the later comparison and code lookup
					// work with an empty string rather than null.
					if (PBSystemFunctions.IsNull(var_current_alt_officer))
					{
						var_current_alt_officer = "";
					}
				}
				{
					IntPtr CS_rtthis = PBSession.CurrentSession.rtthis;
					// All four columns are written on every call, even when they are unchanged;
					// the audits below then record only the values that differ.
					PBSQL.Update(CS_rtthis, new DBStatement(new string[6]
					{
						"update sr_responsible set status_ind = ",
						",unavail_from = ",
						",unavail_to = ",
						",other_officer = ",
						"    where user_id = ",
						" "
					}, new IPBValue[5]
					{
						available_ind,
						var_lastAvailableFrom,
						var_lastAvailableUntil,
						alternate_officer,
						user_id
					}), new IPBValue[5]
					{
						available_ind,
						var_lastAvailableFrom,
						var_lastAvailableUntil,
						alternate_officer,
						user_id
					}, c__traveller.GetCurrentApplication().sqlca);
				}
				// Audit entries are written only after the commit, and only on this branch.
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
				{
					var_response.ws_status = 0;
					var_response.ws_message = "";
					PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					// Looks up descriptions in code table 6 for both the old and the new officer.
					// The same parameter object is reused, so s_key1 is overwritten between the
					// two calls and the first description must be taken before the second lookup.
					if (var_current_alt_officer != alternate_officer)
					{
						var_param_rs_get_code_desc.s_code_no = 6;
						var_param_rs_get_code_desc.s_key1 = var_current_alt_officer;
						var_curr_alt_off = c__f_rs_get_code_desc.f_rs_get_code_desc(var_param_rs_get_code_desc);
						var_param_rs_get_code_desc.s_code_no = 6;
						var_param_rs_get_code_desc.s_key1 = alternate_officer;
						var_new_alt_off = c__f_rs_get_code_desc.f_rs_get_code_desc(var_param_rs_get_code_desc);
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, "OFFICER", "DETAIL", "ALTERNATE OFFICER", "M", var_s_responsible_code, var_curr_alt_off, var_new_alt_off);
					}
					// The availability-flag audit records the raw "Y"/"N" values.
					if (var_curr_availability != available_ind)
					{
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, "OFFICER", "DETAIL", "AVAILABILITY", "M", var_s_responsible_code, var_curr_availability, available_ind);
					}
					if (var_curAvailableFrom != var_lastAvailableFrom)
					{
						// A stored date that is null, or that formats as "01-01-1900", is audited
						// as empty text; any other date uses the long date-and-time format. Here
						// var_until_time holds the old from-date and var_from_time the new one, so
						// the audit receives old then new.
						var_temp_str = PBSystemFunctions.String(PBSystemFunctions.Date(var_curAvailableFrom), "dd-mm-yyyy");
						if (var_temp_str == "01-01-1900" | PBSystemFunctions.IsNull(var_curAvailableFrom))
						{
							var_until_time = "";
						}
						else
						{
							var_until_time = PBSystemFunctions.String(var_curAvailableFrom, "dd-mmm-yyyy hh:mmAM/PM");
						}
						var_temp_str = PBSystemFunctions.String(PBSystemFunctions.Date(var_lastAvailableFrom), "dd-mm-yyyy");
						if (var_temp_str == "01-01-1900" | PBSystemFunctions.IsNull(var_lastAvailableFrom))
						{
							var_from_time = "";
						}
						else
						{
							var_from_time = PBSystemFunctions.String(var_lastAvailableFrom, "dd-mmm-yyyy hh:mmAM/PM");
						}
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, "OFFICER", "DETAIL", "AVAILABILITY", "M", var_s_responsible_code, var_until_time, var_from_time);
					}
					// The same empty-text rule applies to the until-dates. Here var_from_time
					// holds the old value and var_until_time the new one, again passed as old then
					// new.
					if (var_curAvailableUntil != var_lastAvailableUntil)
					{
						var_temp_str = PBSystemFunctions.String(PBSystemFunctions.Date(var_curAvailableUntil), "dd-mm-yyyy");
						if (var_temp_str == "01-01-1900" | PBSystemFunctions.IsNull(var_curAvailableUntil))
						{
							var_from_time = "";
						}
						else
						{
							var_from_time = PBSystemFunctions.String(var_curAvailableUntil, "dd-mmm-yyyy hh:mmAM/PM");
						}
						var_temp_str = PBSystemFunctions.String(PBSystemFunctions.Date(var_lastAvailableUntil), "dd-mm-yyyy");
						if (var_temp_str == "01-01-1900" | PBSystemFunctions.IsNull(var_lastAvailableUntil))
						{
							var_until_time = "";
						}
						else
						{
							var_until_time = PBSystemFunctions.String(var_lastAvailableUntil, "dd-mmm-yyyy hh:mmAM/PM");
						}
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, "OFFICER", "DETAIL", "AVAILABILITY", "M", var_s_responsible_code, var_from_time, var_until_time);
					}
				}
				else
				{
					// A failed update returns status -1 with the SQL error text in the message,
					// after rolling back.
					var_response.ws_status = -1;
					var_response.ws_message = "Update failed, SQL Error: " + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
					PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
			}
		}
		// Uses the same rule as the other method: the login message decides whether sqlca is
		// disconnected.
		var_pos_temp = PBSystemFunctions.Pos(var_ws_message, "database");
		if (var_pos_temp == 0)
		{
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return var_response;
	}
}
