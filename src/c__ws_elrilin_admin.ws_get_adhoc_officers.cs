/*
 * Returns, for a web service caller whose credentials pass the shared login check, a list of
 * officer records read from sr_responsible. An ini setting picks the mode. By default the list
 * holds only non-terminated officers who share a service group with the caller and whose pb_user
 * login is active; otherwise it holds every sr_responsible row. A second transaction, built from
 * the application's connection settings, runs the per-officer pb_user lookups so they do not
 * disturb the application transaction that drives the open cursors. Each fetched row is copied
 * into one reused detail object, which is then cloned into the result array, and the application
 * connection is closed at the end unless the login message contains "database".
 */
using System;

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_elrilin_admin : PBNonVisualObject
{
	/// <summary>
	/// Returns a c__officers_list. After a failed login it carries only the login status and
	/// message. After a successful login it carries the officer entries in elrilin_officer_details,
	/// numbered from 1 in fetch order, and ws_status and ws_message are not assigned by this
	/// method.
	/// </summary>
	[PBFunction("ws_get_adhoc_officers", PBModifier.Public, PBFunctionType.Public)]
	public virtual c__officers_list ws_get_adhoc_officers(PBString user_id, PBString password)
	{
		PBLong infocode = PBLong.DefaultValue;
		// Reused counter. It first counts the caller's group codes, then indexes them while the IN
		// list is built, and finally counts the officers added to the result.
		PBLong a_num = PBLong.DefaultValue;
		PBLong pos = PBLong.DefaultValue;
		PBString ls_user_id = PBString.DefaultValue;
		PBString ls_responsible_code = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_given_names = PBString.DefaultValue;
		PBString ls_telephone = PBString.DefaultValue;
		PBString ls_supervisor_code = PBString.DefaultValue;
		PBString ls_mail_id = PBString.DefaultValue;
		PBString ls_group_code = PBString.DefaultValue;
		PBString ls_status_ind = PBString.DefaultValue;
		PBString ls_other_officer = PBString.DefaultValue;
		PBString ls_terminate_ind = PBString.DefaultValue;
		PBString ls_fax_no = PBString.DefaultValue;
		PBString ls_level_no = PBString.DefaultValue;
		PBString ls_div_code = PBString.DefaultValue;
		PBString ls_dep_code = PBString.DefaultValue;
		PBString ls_def_printer = PBString.DefaultValue;
		PBString ls_mobile_no = PBString.DefaultValue;
		PBString ls_location = PBString.DefaultValue;
		PBString ls_officer_type = PBString.DefaultValue;
		PBString ls_computer_point = PBString.DefaultValue;
		PBString ls_comments = PBString.DefaultValue;
		PBString ls_profile_name = PBString.DefaultValue;
		PBString ls_profile_password = PBString.DefaultValue;
		PBString ls_mail_client_type = PBString.DefaultValue;
		PBString ls_calendar_code = PBString.DefaultValue;
		PBString ls_user_profile = PBString.DefaultValue;
		PBString ls_security_group = PBString.DefaultValue;
		PBString ls_case_mgr = PBString.DefaultValue;
		PBString ls_validated = PBString.DefaultValue;
		PBString ls_last_responsible_code = PBString.DefaultValue;
		// The caller's service group codes in fetch order, indexed from 1.
		PBUnboundedStringArray long_gp_codes = new PBUnboundedStringArray();
		PBString gp_code_list = PBString.DefaultValue;
		PBString gp_code = PBString.DefaultValue;
		PBString sql_select = PBString.DefaultValue;
		PBString lsAdhoc = PBString.DefaultValue;
		PBString message = PBString.DefaultValue;
		PBString ls_officer_code = PBString.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		// Created only on the validated path and used only for the pb_user active-flag lookups.
		PBTransaction sqlsa_trans = null;
		c__officers_list officers_list = (c__officers_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__officers_list));
		// A single scratch object overwritten for every row; each stored entry is a clone of it.
		c__officer_details officer_details = (c__officer_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__officer_details));
		c__login_result login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		DBCursor long_gp_cursor = null;
		DBCursor cur_officer = null;
		DBCursor cur_resp = null;
		// The login result is cloned, and its validated flag, status and message are copied into
		// locals that the rest of the method reads.
		login_result = (c__login_result)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
		lb_validated = login_result.validated;
		infocode = login_result.ws_status;
		message = login_result.ws_message;
		// On a failed login only the status and message are passed back, and no officer query
		// runs; the final disconnect check still applies.
		if ((bool)(lb_validated == (PBBoolean)new PBBoolean(false)))
		{
			officers_list.ws_status = infocode;
			officers_list.ws_message = message;
		}
		else
		{
			// Copies DBMS, database, login id, password and DBParm from the application's sqlca,
			// so this transaction reaches the same database over its own connection.
			sqlsa_trans = (PBTransaction)CreateInstance(typeof(PBTransaction));
			sqlsa_trans.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			sqlsa_trans.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			sqlsa_trans.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
			sqlsa_trans.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
			sqlsa_trans.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			// Connects sqlsa_trans. This must happen before the pb_user selects in the officer
			// loop, and it is matched by the stop after both branches.
			PBSQL.Start(PBSession.CurrentSession.rtthis, sqlsa_trans, (bool)c__traveller.GetCurrentApplication().FreeDBLibraries);
			// Reads AllAdhoc from the Application section, defaulting to "N" when it is absent.
			// Only "N" selects the group-filtered mode; any other value lists all officers.
			lsAdhoc = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("AllAdhoc"), new PBString("N"));
			if ((bool)(lsAdhoc == new PBString("N")))
			{
				IPBValue[] officer_code_out = new IPBValue[] { ls_officer_code };
				// Maps the caller's login to an officer code. Both sides are upper-cased, so the
				// match ignores case. This runs on the application's sqlca.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select responsible_code " + "    from sr_responsible " + "   where upper (user_id)= upper (", ")" }, new IPBValue[] { user_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { user_id }, officer_code_out, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				ls_officer_code = (PBString)officer_code_out[0];
				// A cursor over the caller's group memberships, bound to the officer code just
				// read.
				long_gp_cursor = new DBCursor("__DBVARPrefix_c2", new string[] { "select group_code from sr_serv_offs where officer_code = ", " " }, new IPBValue[] { ls_officer_code }, c__traveller.GetCurrentApplication().sqlca);
				if (long_gp_cursor == null)
				{
					long_gp_cursor = new DBCursor("__DBVARPrefix_c2", new string[] { "select group_code from sr_serv_offs where officer_code = ", " " }, new IPBValue[] { ls_officer_code }, c__traveller.GetCurrentApplication().sqlca);
				}
				PBSQL.Open(PBSession.CurrentSession.rtthis, long_gp_cursor);
				// Fetches first and then tests SQLCode. Each row with code 0 is appended, and any
				// nonzero code, end of rows or an error, appends nothing and ends the loop.
				do
				{
					IPBValue[] group_out = new IPBValue[] { ls_group_code };
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, long_gp_cursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String }, group_out);
					ls_group_code = (PBString)group_out[0];
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
					{
						a_num++;
						// Grows the array to a_num elements and stores the code at that index, so
						// the third fetched code lands at index 3.
						long_gp_codes[long_gp_codes.Extend((int)a_num)] = ls_group_code;
					}
				} while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)));
				PBSQL.Close(PBSession.CurrentSession.rtthis, long_gp_cursor);
				// Starts empty and stays empty when the caller has no group codes, which skips the
				// officer query below.
				gp_code_list = new PBString("");
				if ((bool)(PBSystemFunctions.UpperBound((PBAny)long_gp_codes) > (PBLong)new PBInt(0)))
				{
					a_num = (PBLong)new PBInt(1);
					// Builds a comma-separated list of quoted codes. For codes A and B, the first
					// pass gives 'A' and the second gives 'A','B'.
					for (; (bool)(a_num <= PBSystemFunctions.UpperBound((PBAny)long_gp_codes)); a_num += (PBLong)1)
					{
						gp_code = (PBString)long_gp_codes[a_num];
						if ((object)gp_code != null && gp_code.Value != null)
						{
							// The codes are spliced into SQL text rather than bound, so embedded
							// single quotes are doubled; X'Y becomes X''Y inside its quotes.
							gp_code = new PBString(gp_code.Value.Replace("'", "''"));
						}
						if ((bool)(a_num == (PBLong)new PBInt(1)))
						{
							gp_code_list = new PBString("'") + gp_code + new PBString("'");
						}
						else
						{
							gp_code_list += new PBString(",'") + gp_code + new PBString("'");
						}
					}
					// Wraps the list for the IN clause, giving ('A','B') for the example above.
					gp_code_list = new PBString("(") + gp_code_list + new PBString(")");
				}
				// With no group codes, no officers are fetched and the returned list is empty.
				if ((bool)(gp_code_list != new PBString("")))
				{
					// a_num restarts at 0 so officer entries are numbered from 1. The empty last
					// code lets the first row always pass the repeat check.
					a_num = (PBLong)new PBInt(0);
					ls_last_responsible_code = new PBString("");
					// The join returns one row per matching group membership, so an officer in two
					// of the caller's groups appears twice. Terminated officers are excluded, and
					// rows are sorted by surname and then given names.
					sql_select = new PBString("select responsible_code, surname, given_names, telephone, supervisor_code, user_id, ") + new PBString("mail_id, sr_responsible.group_code, status_ind, other_officer, terminate_ind, fax_no, ") + new PBString("level_no, div_code, dep_code, def_printer, mobile_no, location, officer_type, ") + new PBString(" computer_point, comments, profile_name, profile_password, mail_client_type, ") + new PBString("calendar_code, user_profile, security_group, case_mgr ") + new PBString(" from sr_responsible, sr_serv_offs ") + new PBString(" where sr_responsible.responsible_code = sr_serv_offs.officer_code ") + new PBString(" and sr_responsible.terminate_ind = 'N' ") + new PBString(" and sr_serv_offs.group_code in ") + gp_code_list + new PBString(" order by sr_responsible.surname, sr_responsible.given_names ");
					// The dynamic cursor is tied to the application's sqlsa, which is prepared
					// with the statement text on the next line.
					cur_resp = new DBCursor("__DBVARPrefix_c3", c__traveller.GetCurrentApplication().sqlsa);
					// Prepares the built SQL against sqlca. The prepare must precede the dynamic
					// open, which executes the prepared statement.
					PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, sql_select.Value, c__traveller.GetCurrentApplication().sqlca);
					if (cur_resp == null)
					{
						cur_resp = new DBCursor("__DBVARPrefix_c3", c__traveller.GetCurrentApplication().sqlsa);
					}
					PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, cur_resp, new DBStatement("__DBVARPrefix_c3"), (IPBValue[])null);
					do
					{
						// The output array is seeded with the current values and filled by
						// position. The 28 variables must stay in the same order as the selected
						// columns and the type list.
						IPBValue[] officer_row = new IPBValue[] { ls_responsible_code, ls_surname, ls_given_names, ls_telephone, ls_supervisor_code, ls_user_id, ls_mail_id, ls_group_code, ls_status_ind, ls_other_officer, ls_terminate_ind, ls_fax_no, ls_level_no, ls_div_code, ls_dep_code, ls_def_printer, ls_mobile_no, ls_location, ls_officer_type, ls_computer_point, ls_comments, ls_profile_name, ls_profile_password, ls_mail_client_type, ls_calendar_code, ls_user_profile, ls_security_group, ls_case_mgr };
						PBSQL.Fetch(PBSession.CurrentSession.rtthis, cur_resp, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, officer_row);
						// The fetched values are copied back. They are only used when the fetch
						// returned SQLCode 0.
						ls_responsible_code = (PBString)officer_row[0];
						ls_surname = (PBString)officer_row[1];
						ls_given_names = (PBString)officer_row[2];
						ls_telephone = (PBString)officer_row[3];
						ls_supervisor_code = (PBString)officer_row[4];
						ls_user_id = (PBString)officer_row[5];
						ls_mail_id = (PBString)officer_row[6];
						ls_group_code = (PBString)officer_row[7];
						ls_status_ind = (PBString)officer_row[8];
						ls_other_officer = (PBString)officer_row[9];
						ls_terminate_ind = (PBString)officer_row[10];
						ls_fax_no = (PBString)officer_row[11];
						ls_level_no = (PBString)officer_row[12];
						ls_div_code = (PBString)officer_row[13];
						ls_dep_code = (PBString)officer_row[14];
						ls_def_printer = (PBString)officer_row[15];
						ls_mobile_no = (PBString)officer_row[16];
						ls_location = (PBString)officer_row[17];
						ls_officer_type = (PBString)officer_row[18];
						ls_computer_point = (PBString)officer_row[19];
						ls_comments = (PBString)officer_row[20];
						ls_profile_name = (PBString)officer_row[21];
						ls_profile_password = (PBString)officer_row[22];
						ls_mail_client_type = (PBString)officer_row[23];
						ls_calendar_code = (PBString)officer_row[24];
						ls_user_profile = (PBString)officer_row[25];
						ls_security_group = (PBString)officer_row[26];
						ls_case_mgr = (PBString)officer_row[27];
						// Skips a row whose code equals the previous row's code. Only back-to-back
						// repeats are caught: codes 7, 7, 9 yield 7 once and then 9.
						if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)) && (bool)(ls_last_responsible_code != ls_responsible_code))
						{
							// Cleared before each lookup so the "Y" test below checks this
							// officer's lookup rather than a value left over from the previous
							// officer.
							ls_validated = new PBString("");
							IPBValue[] validated_out = new IPBValue[] { ls_validated };
							// Reads the pb_user active flag through sqlsa_trans. Because of that,
							// sqlca.SQLCode still holds the fetch result when the loop condition
							// reads it.
							PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select active_flag " + "    from pb_user " + "   where login_id = ", " " }, new IPBValue[] { ls_user_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_user_id }, validated_out, new PBDataType[] { PBDataType.String }, sqlsa_trans);
							ls_validated = (PBString)validated_out[0];
							// Only an active flag of "Y" adds the officer.
							if ((bool)(ls_validated == new PBString("Y")))
							{
								a_num++;
								// Copies every column into the detail object. def_printer goes to
								// default_printer and computer_point goes to provider_no.
								officer_details.responsible_code = ls_responsible_code;
								officer_details.surname = ls_surname;
								officer_details.given_names = ls_given_names;
								officer_details.telephone = ls_telephone;
								officer_details.supervisor_code = ls_supervisor_code;
								officer_details.user_id = ls_user_id;
								officer_details.mail_id = ls_mail_id;
								officer_details.group_code = ls_group_code;
								officer_details.status_ind = ls_status_ind;
								officer_details.other_officer = ls_other_officer;
								officer_details.terminate_ind = ls_terminate_ind;
								officer_details.fax_no = ls_fax_no;
								officer_details.level_no = ls_level_no;
								officer_details.div_code = ls_div_code;
								officer_details.dep_code = ls_dep_code;
								officer_details.default_printer = ls_def_printer;
								officer_details.mobile_no = ls_mobile_no;
								officer_details.location = ls_location;
								officer_details.officer_type = ls_officer_type;
								officer_details.provider_no = ls_computer_point;
								officer_details.comments = ls_comments;
								officer_details.profile_name = ls_profile_name;
								// The fetched profile password is not passed out; the field is set
								// to the default value.
								officer_details.profile_password = PBString.DefaultValue;
								officer_details.mail_client_type = ls_mail_client_type;
								officer_details.calendar_code = ls_calendar_code;
								officer_details.user_profile = ls_user_profile;
								officer_details.security_group = ls_security_group;
								officer_details.case_mgr = ls_case_mgr;
								// Cloning keeps the stored entry unchanged when officer_details is
								// overwritten for the next row. Extend places the entry at index
								// a_num.
								officers_list.elrilin_officer_details[officers_list.elrilin_officer_details.Extend((int)a_num)] = (c__officer_details)PBSystemFunctions.PBClone((PBPowerObject)officer_details);
							}
							// Updated whether or not the officer was active, so a repeat row of an
							// inactive officer is also skipped.
							ls_last_responsible_code = ls_responsible_code;
						}
					} while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)));
					// Closes the officer cursor; sqlsa_trans stays connected until after both
					// branches.
					PBSQL.Close(PBSession.CurrentSession.rtthis, cur_resp);
				}
			}
			else
			{
				// All-officers mode reads every sr_responsible row, sorted by surname and given
				// names. It applies no terminate_ind filter, no active-flag check and no repeat
				// check.
				cur_officer = new DBCursor("__DBVARPrefix_c1", new string[] { "select responsible_code,surname,given_names,telephone,supervisor_code,user_id,   mail_id,group_code,status_ind,other_officer,terminate_ind,fax_no,   level_no,div_code,dep_code,def_printer,mobile_no,location,officer_type,   computer_point,comments,profile_name,profile_password,mail_client_type,   calendar_code,user_profile,security_group,case_mgr    from sr_responsible order by surname,given_names " }, (IPBValue[])null, c__traveller.GetCurrentApplication().sqlca);
				if (cur_officer == null)
				{
					cur_officer = new DBCursor("__DBVARPrefix_c1", new string[] { "select responsible_code,surname,given_names,telephone,supervisor_code,user_id,   mail_id,group_code,status_ind,other_officer,terminate_ind,fax_no,   level_no,div_code,dep_code,def_printer,mobile_no,location,officer_type,   computer_point,comments,profile_name,profile_password,mail_client_type,   calendar_code,user_profile,security_group,case_mgr    from sr_responsible order by surname,given_names " }, (IPBValue[])null, c__traveller.GetCurrentApplication().sqlca);
				}
				PBSQL.Open(PBSession.CurrentSession.rtthis, cur_officer);
				// Same fetch-then-test loop as above: any nonzero SQLCode ends it without adding a
				// row.
				do
				{
					IPBValue[] officer_row = new IPBValue[] { ls_responsible_code, ls_surname, ls_given_names, ls_telephone, ls_supervisor_code, ls_user_id, ls_mail_id, ls_group_code, ls_status_ind, ls_other_officer, ls_terminate_ind, ls_fax_no, ls_level_no, ls_div_code, ls_dep_code, ls_def_printer, ls_mobile_no, ls_location, ls_officer_type, ls_computer_point, ls_comments, ls_profile_name, ls_profile_password, ls_mail_client_type, ls_calendar_code, ls_user_profile, ls_security_group, ls_case_mgr };
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, cur_officer, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, officer_row);
					ls_responsible_code = (PBString)officer_row[0];
					ls_surname = (PBString)officer_row[1];
					ls_given_names = (PBString)officer_row[2];
					ls_telephone = (PBString)officer_row[3];
					ls_supervisor_code = (PBString)officer_row[4];
					ls_user_id = (PBString)officer_row[5];
					ls_mail_id = (PBString)officer_row[6];
					ls_group_code = (PBString)officer_row[7];
					ls_status_ind = (PBString)officer_row[8];
					ls_other_officer = (PBString)officer_row[9];
					ls_terminate_ind = (PBString)officer_row[10];
					ls_fax_no = (PBString)officer_row[11];
					ls_level_no = (PBString)officer_row[12];
					ls_div_code = (PBString)officer_row[13];
					ls_dep_code = (PBString)officer_row[14];
					ls_def_printer = (PBString)officer_row[15];
					ls_mobile_no = (PBString)officer_row[16];
					ls_location = (PBString)officer_row[17];
					ls_officer_type = (PBString)officer_row[18];
					ls_computer_point = (PBString)officer_row[19];
					ls_comments = (PBString)officer_row[20];
					ls_profile_name = (PBString)officer_row[21];
					ls_profile_password = (PBString)officer_row[22];
					ls_mail_client_type = (PBString)officer_row[23];
					ls_calendar_code = (PBString)officer_row[24];
					ls_user_profile = (PBString)officer_row[25];
					ls_security_group = (PBString)officer_row[26];
					ls_case_mgr = (PBString)officer_row[27];
					// Every successful fetch adds one entry. a_num starts at 0 here because this
					// branch does not use it for group codes.
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
					{
						a_num++;
						officer_details.responsible_code = ls_responsible_code;
						officer_details.surname = ls_surname;
						officer_details.given_names = ls_given_names;
						officer_details.telephone = ls_telephone;
						officer_details.supervisor_code = ls_supervisor_code;
						officer_details.user_id = ls_user_id;
						officer_details.mail_id = ls_mail_id;
						officer_details.group_code = ls_group_code;
						officer_details.status_ind = ls_status_ind;
						officer_details.other_officer = ls_other_officer;
						officer_details.terminate_ind = ls_terminate_ind;
						officer_details.fax_no = ls_fax_no;
						officer_details.level_no = ls_level_no;
						officer_details.div_code = ls_div_code;
						officer_details.dep_code = ls_dep_code;
						officer_details.default_printer = ls_def_printer;
						officer_details.mobile_no = ls_mobile_no;
						officer_details.location = ls_location;
						officer_details.officer_type = ls_officer_type;
						officer_details.provider_no = ls_computer_point;
						officer_details.comments = ls_comments;
						officer_details.profile_name = ls_profile_name;
						// As in the group mode, the profile password is blanked rather than
						// copied.
						officer_details.profile_password = PBString.DefaultValue;
						officer_details.mail_client_type = ls_mail_client_type;
						officer_details.calendar_code = ls_calendar_code;
						officer_details.user_profile = ls_user_profile;
						officer_details.security_group = ls_security_group;
						officer_details.case_mgr = ls_case_mgr;
						// Each entry is a separate clone placed at index a_num.
						officers_list.elrilin_officer_details[officers_list.elrilin_officer_details.Extend((int)a_num)] = (c__officer_details)PBSystemFunctions.PBClone((PBPowerObject)officer_details);
					}
				} while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)));
				PBSQL.Close(PBSession.CurrentSession.rtthis, cur_officer);
			}
			// Disconnects the second transaction. This is reached only on the validated path.
			PBSQL.Stop(PBSession.CurrentSession.rtthis, sqlsa_trans);
		}
		// Pos returns 0 when "database" does not occur in the login message.
		pos = PBSystemFunctions.Pos(message, new PBString("database"));
		if ((bool)(pos == (PBLong)new PBInt(0)))
		{
			// The application's sqlca is disconnected after both failed and successful logins,
			// unless the login message contains "database".
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		// Returns the list, which holds either the login failure status or the officer entries,
		// possibly none.
		return officers_list;
	}

}
