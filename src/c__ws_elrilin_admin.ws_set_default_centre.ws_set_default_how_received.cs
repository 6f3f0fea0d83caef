/*
 * Exposes two web service operations that each change one stored default for a user in
 * sr_user_options: the centre code and the how-received code. Both follow the same path: check the
 * login, reject a null or empty new code, read the old value, update the row on the application's
 * shared sqlca, then either commit or roll back. After a commit that changes the value, they write
 * an audit entry that records the old and new descriptions, taken from code table 41 for centres
 * or 40 for how-received codes. Both end by calling PBSQL.Stop on sqlca unless the login message
 * contains "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_elrilin_admin : PBNonVisualObject
{
	/// ws_set_default_centre:
	/// arguments: PBString user_id PBString password PBString centre_code
	/// returnType: c__ws_result
	[PBFunction("ws_set_default_centre", PBModifier.Default, PBFunctionType.PublicFunction)]
	public virtual c__ws_result ws_set_default_centre(PBString user_id, PBString password, PBString centre_code)
	{
		// Returns a c__ws_result: status 0 with an empty message on success, -1 on bad input or a
		// failed update, or the login status and message when the login is refused.
		PBLong ll_no_of_rows = new PBLong(), ll_pos = new PBLong();
		PBString ls_old_centre_code = new PBString(), ls_old_description = new PBString(),
			ls_new_description = new PBString(), ls_responsible_code = new PBString(), ls_err_text = new PBString();
		PBBoolean validated = new PBBoolean();
		c__login_result slr_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__ws_result slr_set_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		c__st_rs_code_ret lst_rs_code_ret = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		
		// The login result is cloned, so this method reads its own copy; the instance created
		// above is simply replaced.
		slr_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		
		validated = slr_result.validated;
		ll_no_of_rows = slr_result.ws_status;
		ls_err_text = slr_result.ws_message;
		
		if (validated == new PBBoolean(false))
		{
			// A refused login passes the login's own status and message straight back, and no SQL
			// is run.
			slr_set_result.ws_status = ll_no_of_rows;
			slr_set_result.ws_message = ls_err_text;
		}
		else
		{	
			// Both sides of the non-short-circuit | are evaluated; a null or empty code fails here
			// before any table is read or written.
			if ((PBSystemFunctions.IsNull(centre_code) == new PBBoolean(true)) | (centre_code == new PBString("")))
			{
				slr_set_result.ws_status = new PBInt(-1);
				slr_set_result.ws_message = new PBString("Invalid centre_code setting, centre_code not changed!");
			}          // Must have a valid centre_code
			else
			{
				// The select writes its output into this array, so the value has to be read back
				// out of slot 0 afterwards.
				IPBValue[] lv_old_centre_code = new IPBValue[] { ls_old_centre_code };
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
					new DBStatement(new DBStatement(new string[]{"select centre_code "
								+ "    from sr_user_options"
								+ "    where user_id = ", " "}, new IPBValue[] { user_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
					new IPBValue[] { user_id }, lv_old_centre_code, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				ls_old_centre_code = (PBString)lv_old_centre_code[0];

				// A null old code becomes "", so the comparison and the description lookup below
				// always get a string; for example, a user with no centre compared with "N1"
				// counts as a change.
				if (PBSystemFunctions.IsNull(ls_old_centre_code))
				{
					ls_old_centre_code = new PBString("");
				}

				PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
					new DBStatement(new string[]{"update sr_user_options "
								+ "set centre_code = ", "    where user_id = ", " "}, new IPBValue[] { centre_code, user_id }),
					new IPBValue[] { centre_code, user_id }, c__traveller.GetCurrentApplication().sqlca);

				// Only SQLCode 0 counts as success; any other code falls through to the rollback
				// branch.
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
				{
					slr_set_result.ws_status = new PBInt(0);
					slr_set_result.ws_message = new PBString("");
					// The commit comes before the audit steps, so the new centre is already
					// committed when they run.
					PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

					// The audit is written only when the value really changes; setting the same
					// code again still returns success but leaves no audit row.
					if (ls_old_centre_code != centre_code)        // Object has changed
					{
						IPBValue[] lv_responsible_code = new IPBValue[] { ls_responsible_code };
						// Unlike the sr_user_options queries, this match upper-cases both sides,
						// so the user id here is matched regardless of case.
						PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
							new DBStatement(new DBStatement(new string[]{"select responsible_code "
									+ "    from sr_responsible"
									+ "    where upper (user_id)= upper (", ")"}, new IPBValue[] { user_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
							new IPBValue[] { user_id }, lv_responsible_code, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
						ls_responsible_code = (PBString)lv_responsible_code[0];

						// The same struct is reused for both lookups in code table 41, first keyed
						// by the old code and then by the new one.
						lst_rs_code_ret.s_code_no = new PBInt(41);
						lst_rs_code_ret.s_key1 = ls_old_centre_code;
						ls_old_description = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_rs_code_ret);
						lst_rs_code_ret.s_code_no = new PBInt(41);
						lst_rs_code_ret.s_key1 = centre_code;
						ls_new_description = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_rs_code_ret);

						// The audit entry records user, area "OFFICER OPTIONS", field "CENTRE",
						// action "M", the responsible code and both descriptions.
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("OFFICER"), new PBString("OFFICER OPTIONS"), new PBString("CENTRE"),
							new PBString("M"), ls_responsible_code, ls_old_description, ls_new_description);
					}                     // Object has changed
				}                                 // Valid Data entered
				else
				{
					// The status is set to -1 when the update failed, and ws_message carries
					// the error. The transaction is rolled back after the
					// message captures SQLErrText.
					slr_set_result.ws_status = new PBInt(-1);
					slr_set_result.ws_message = new PBString("Update failed, SQL Error: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
					PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
			}
		}                   // Valid logon

		// ls_err_text still holds the login message, not any SQL error, so this check depends only
		// on the login outcome.
		ll_pos = PBSystemFunctions.Pos(ls_err_text, new PBString("database"));

		// Pos returns 0 when "database" is not found, for example on an empty message after a good
		// login, so Stop runs in that case.
		if (ll_pos == new PBInt(0))
		{
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}


		// Every path reaches this return with slr_set_result filled in.
		return slr_set_result;
	}

	/// ws_set_default_how_received:
	/// arguments: PBString user_id PBString password PBString how_received_code
	/// returnType: c__ws_result
	[PBFunction("ws_set_default_how_received", PBModifier.Default, PBFunctionType.PublicFunction)]
	public virtual c__ws_result ws_set_default_how_received(PBString user_id, PBString password, PBString how_received_code)
	{
		// Mirrors ws_set_default_centre, but works on the received_code column, uses code table 40
		// and labels the audit field "HOW RECEIVED".
		PBLong ll_no_of_rows = new PBLong(), ll_pos = new PBLong();
		PBString ls_old_received_code = new PBString(),
			ls_old_description = new PBString(), ls_new_description = new PBString(), ls_responsible_code = new PBString(),
			ls_err_text = new PBString();
		PBBoolean validated = new PBBoolean();
		c__login_result slr_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__ws_result slr_set_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		c__st_rs_code_ret lst_rs_code_ret = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		
		slr_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		
		validated = slr_result.validated;
		ll_no_of_rows = slr_result.ws_status;
	    ls_err_text = slr_result.ws_message;
		
		if (validated == new PBBoolean(false))
		{
			slr_set_result.ws_status = ll_no_of_rows;
			slr_set_result.ws_message = ls_err_text;
		}
		else
		{	
			// A null or empty code is rejected with status -1 before any database access.
			if ((PBSystemFunctions.IsNull(how_received_code) == new PBBoolean(true)) | (how_received_code == new PBString("")))
			{
				slr_set_result.ws_status = new PBInt(-1);
				slr_set_result.ws_message = new PBString("Invalid how_received_code, how received not changed!");
			}       // Must have a valid how_received_code
			else
			{
				IPBValue[] lv_old_received_code = new IPBValue[] { ls_old_received_code };
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
					new DBStatement(new DBStatement(new string[]{"select received_code "
								+ "    from sr_user_options"
								+ "    where user_id = ", " "}, new IPBValue[] { user_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
					new IPBValue[] { user_id }, lv_old_received_code, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				ls_old_received_code = (PBString)lv_old_received_code[0];

				// A missing old received code is treated as "", so a first-time setting counts as
				// a change and is audited.
				if (PBSystemFunctions.IsNull(ls_old_received_code))
				{
					ls_old_received_code = new PBString("");
				}

				PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
					new DBStatement(new string[]{"update sr_user_options "
								+ "set received_code = ", "    where user_id = ", " "}, new IPBValue[] { how_received_code, user_id }),
					new IPBValue[] { how_received_code, user_id }, c__traveller.GetCurrentApplication().sqlca);

				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
				{
					slr_set_result.ws_status = new PBInt(0);
					slr_set_result.ws_message = new PBString("");
					// The commit happens before the audit lookup, matching the centre method.
					PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

					if (ls_old_received_code != how_received_code)        // Object has changed
					{
						IPBValue[] lv_responsible_code = new IPBValue[] { ls_responsible_code };
						PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
							new DBStatement(new DBStatement(new string[]{"select responsible_code "
									+ "    from sr_responsible"
									+ "    where upper (user_id)= upper (", ")"}, new IPBValue[] { user_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
							new IPBValue[] { user_id }, lv_responsible_code, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
						ls_responsible_code = (PBString)lv_responsible_code[0];

						// Code table 40 supplies the descriptions; struct fields are overwritten
						// in place between the two lookups.
						lst_rs_code_ret.s_code_no = new PBInt(40);
						lst_rs_code_ret.s_key1 = ls_old_received_code;
						ls_old_description = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_rs_code_ret);
						lst_rs_code_ret.s_code_no = new PBInt(40);
						lst_rs_code_ret.s_key1 = how_received_code;
						ls_new_description = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_rs_code_ret);

						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("OFFICER"), new PBString("OFFICER OPTIONS"), new PBString("HOW RECEIVED"),
							new PBString("M"), ls_responsible_code, ls_old_description, ls_new_description);
					}                     // Object has changed
				}                                 // Valid Data entered
				else
				{
					// The status is set to -1 when the update failed, and ws_message carries
					// the error. The transaction is rolled back after the
					// message captures SQLErrText.
					slr_set_result.ws_status = new PBInt(-1);
					slr_set_result.ws_message = new PBString("Update failed, SQL Error: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
					PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
			}
		}                   // Valid logon

		// As in the centre method, this tests the login message; a failed update's SQL error text
		// is never checked here.
		ll_pos = PBSystemFunctions.Pos(ls_err_text, new PBString("database"));

		if (ll_pos == new PBInt(0))
		{
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}


		return slr_set_result;
	}
}
