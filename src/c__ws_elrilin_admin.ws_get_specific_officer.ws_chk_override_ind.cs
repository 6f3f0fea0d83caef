/*
 * Two public web-service functions that first check the caller's credentials with f_check_login,
 * then query the database through the application's sqlca transaction. ws_get_specific_officer
 * reads the sr_responsible rows for one responsible code through a cursor and returns them as an
 * array of officer detail objects. ws_chk_override_ind selects the oride_ind value for a service,
 * request and function from sr_request_fncts. When the login fails, both put the login status and
 * message into the result and skip the query. Both then call Stop on sqlca unless the login
 * message contains "database".
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;



	public partial class c__ws_elrilin_admin : PBNonVisualObject
	{
		/// <summary>
		/// On a failed login, only ws_status and ws_message are set on the returned list. On
		/// success, those two fields are left unset, and elrilin_officer_details receives one entry
		/// per fetched row.
		/// </summary>
		[PBFunction("ws_get_specific_officer", PBModifier.Public, PBFunctionType.Function)]
		public virtual c__officers_list ws_get_specific_officer(PBString user_id, PBString password, PBString responsible_code)
		{
			// status and message come from the login check. message is reused at the end to decide
			// whether to stop sqlca.
			PBLong status = PBLong.DefaultValue;

			// Counts the rows stored so far. It is incremented before each append and passed to
			// Extend, so the array grows by one element for each stored row.
			PBLong count = PBLong.DefaultValue;

			PBLong l_pos = PBLong.DefaultValue;

			PBString responsible_code_t = PBString.DefaultValue;

			PBString surname = PBString.DefaultValue;

			PBString given_names = PBString.DefaultValue;

			PBString telephone = PBString.DefaultValue;

			PBString supervisor_code = PBString.DefaultValue;

			PBString user_id_t = PBString.DefaultValue;

			PBString mail_id = PBString.DefaultValue;

			PBString group_code = PBString.DefaultValue;

			PBString status_ind = PBString.DefaultValue;

			PBString other_officer = PBString.DefaultValue;

			PBString terminate_ind = PBString.DefaultValue;

			PBString fax_no = PBString.DefaultValue;

			PBString mobile_no = PBString.DefaultValue;

			PBString location = PBString.DefaultValue;

			PBString officer_type = PBString.DefaultValue;

			PBString computer_point = PBString.DefaultValue;

			PBString comments = PBString.DefaultValue;

			PBString profile_name = PBString.DefaultValue;

			PBString profile_password = PBString.DefaultValue;

			PBString mail_client_type = PBString.DefaultValue;

			PBString calendar_code = PBString.DefaultValue;

			PBString user_profile = PBString.DefaultValue;

			PBString security_group = PBString.DefaultValue;

			PBString case_mgr = PBString.DefaultValue;

			PBString level_no = PBString.DefaultValue;

			PBString div_code = PBString.DefaultValue;

			PBString dep_code = PBString.DefaultValue;

			PBString def_printer = PBString.DefaultValue;

			PBString message = PBString.DefaultValue;

			PBBoolean validated = PBBoolean.DefaultValue;

			c__officers_list officers_list_obj = (c__officers_list)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__officers_list));

			// A single scratch object, overwritten for every fetched row. Each row stores a
			// PBClone of it, so the array entries do not share this instance.
			c__officer_details officer_details_obj = (c__officer_details)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__officer_details));

			c__login_result login_result_obj = (c__login_result)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__login_result));

			// Declare a local variable to store a cursor.
			Sybase.PowerBuilder.DB.DBCursor officer_cursor = null;

			// The login result replaces the instance created just above.
			login_result_obj = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));

			validated = login_result_obj.validated;
			status = login_result_obj.ws_status;
			message = login_result_obj.ws_message;

			if (validated == new PBBoolean(false))
			{
				officers_list_obj.ws_status = status;
				officers_list_obj.ws_message = message;
			}
			else
			{
				// responsible_code is bound between the two SQL fragments. The 28 selected columns
				// are in a different order from the result object's fields (level_no through
				// def_printer follow fax_no). The array of values, the output infos and the types
				// in the fetch must keep this exact column order.
				officer_cursor = new DBCursor("__DBVARPrefix_c1",	new string[]{ "select responsible_code,surname,given_names,telephone,supervisor_code,user_id, " + "  mail_id,group_code,status_ind,other_officer,terminate_ind,fax_no, " + "  level_no,div_code,dep_code,def_printer,mobile_no,location,officer_type, " + "  computer_point,comments,profile_name,profile_password,mail_client_type, " + "  calendar_code,user_profile,security_group,case_mgr    from sr_responsible where responsible_code = " , " " },	new IPBValue[]{ responsible_code	}, c__traveller.GetCurrentApplication().sqlca);

				PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, officer_cursor);

				// The loop fetches before it tests. For two matching rows, the first two fetches
				// leave SQLCode 0 and count goes 1 then 2. The third fetch reports no row with a
				// non-zero SQLCode, so nothing is stored and the loop ends. A fetch error ends it
				// the same way.
				do
				{
					// Fetch all columns into local variables.
					IPBValue[] officer_values = new IPBValue[]{ responsible_code_t, surname, given_names, telephone, supervisor_code, user_id_t, mail_id, group_code, status_ind, other_officer, terminate_ind, fax_no, level_no, div_code, dep_code, def_printer, mobile_no, location, officer_type, computer_point, comments, profile_name, profile_password, mail_client_type, calendar_code, user_profile, security_group, case_mgr	};
					// Fetch writes its results into officer_values. The 28 output infos and 28
					// string types must match the 28 columns in the cursor's select list.
					PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, officer_cursor, new DBStatement(new DBOutputVarInfo[]{ new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String	}, officer_values);
					// The values are read back by position, so each index must follow the column
					// order of the cursor's select list.
					responsible_code_t = (PBString)officer_values[0];
					surname = (PBString)officer_values[1];
					given_names = (PBString)officer_values[2];
					telephone = (PBString)officer_values[3];
					supervisor_code = (PBString)officer_values[4];
					user_id_t = (PBString)officer_values[5];
					mail_id = (PBString)officer_values[6];
					group_code = (PBString)officer_values[7];
					status_ind = (PBString)officer_values[8];
					other_officer = (PBString)officer_values[9];
					terminate_ind = (PBString)officer_values[10];
					fax_no = (PBString)officer_values[11];
					level_no = (PBString)officer_values[12];
					div_code = (PBString)officer_values[13];
					dep_code = (PBString)officer_values[14];
					def_printer = (PBString)officer_values[15];
					mobile_no = (PBString)officer_values[16];
					location = (PBString)officer_values[17];
					officer_type = (PBString)officer_values[18];
					computer_point = (PBString)officer_values[19];
					comments = (PBString)officer_values[20];
					profile_name = (PBString)officer_values[21];
					profile_password = (PBString)officer_values[22];
					mail_client_type = (PBString)officer_values[23];
					calendar_code = (PBString)officer_values[24];
					user_profile = (PBString)officer_values[25];
					security_group = (PBString)officer_values[26];
					case_mgr = (PBString)officer_values[27];
					// Without this check, the final fetch that returns no row would append another
					// entry holding the previous row's data.
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBInt)0)
					{
						count++;
						officer_details_obj.responsible_code = responsible_code_t;
						officer_details_obj.surname = surname;
						officer_details_obj.given_names = given_names;
						officer_details_obj.telephone = telephone;
						officer_details_obj.supervisor_code = supervisor_code;
						officer_details_obj.user_id = user_id_t;
						officer_details_obj.mail_id = mail_id;
						officer_details_obj.group_code = group_code;
						officer_details_obj.status_ind = status_ind;
						officer_details_obj.other_officer = other_officer;
						officer_details_obj.terminate_ind = terminate_ind;
						officer_details_obj.fax_no = fax_no;
						officer_details_obj.level_no = level_no;
						officer_details_obj.div_code = div_code;
						officer_details_obj.dep_code = dep_code;
						// The def_printer column fills the default_printer field.
						officer_details_obj.default_printer = def_printer;
						officer_details_obj.mobile_no = mobile_no;
						officer_details_obj.location = location;
						officer_details_obj.officer_type = officer_type;
						// The computer_point column fills the provider_no field.
						officer_details_obj.provider_no = computer_point;
						officer_details_obj.comments = comments;
						officer_details_obj.profile_name = profile_name;
						// The fetched profile_password is never put in the result; the field is
						// set to the default value instead.
						officer_details_obj.profile_password = PBString.DefaultValue;
						officer_details_obj.mail_client_type = mail_client_type;
						officer_details_obj.calendar_code = calendar_code;
						officer_details_obj.user_profile = user_profile;
						officer_details_obj.security_group = security_group;
						// After case_mgr, the next step raises the array to count elements and
						// stores a PBClone of the filled scratch object in the new slot.
						officer_details_obj.case_mgr = case_mgr;
						((PBArray)officers_list_obj.elrilin_officer_details)[officers_list_obj.elrilin_officer_details.Extend((int)count)] = (c__officer_details)PBSystemFunctions.PBClone(officer_details_obj);
					}
				}
				while(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBInt)0);

				// The cursor is opened only on the validated path, so it is closed only there.
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, officer_cursor);
			}
			// Pos returns 0 when "database" does not occur in the login message. In that case
			// sqlca is stopped; otherwise it is left as is.
			l_pos = PBSystemFunctions.Pos(message, "database");

			if (l_pos == 0)
			{
				PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			// After a successful login with no matching rows, the list comes back with an empty
			// detail array and no status set.
			return officers_list_obj;
		}

		/// <summary>
		/// override_ind is "N" when the column is null or empty, and holds the stored value when
		/// one is found. Any non-zero SQLCode gives "Y" with ws_status -1 and the SQL error text.
		/// For example, a missing row yields SQLCode 100, so the result is "Y", -1.
		/// </summary>
		[PBFunction("ws_chk_override_ind", PBModifier.Public, PBFunctionType.Function)]
		public virtual c__srf_override ws_chk_override_ind(PBString user_id, PBString password, PBString service, PBString request, PBString func)
		{
			// count and mail_id are reused to hold the login status and message. They store no
			// count or mail address.
			PBLong count = PBLong.DefaultValue;

			PBLong l_pos = PBLong.DefaultValue;

			PBString mail_id = PBString.DefaultValue;

			PBString override_ind = PBString.DefaultValue;

			PBBoolean validated = PBBoolean.DefaultValue;

			c__srf_override srf_override_obj = (c__srf_override)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__srf_override));

			c__login_result login_result_obj = (c__login_result)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__login_result));

			// Login is checked before any query; the returned result replaces the instance created
			// above.
			login_result_obj = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));

			validated = login_result_obj.validated;
			count = login_result_obj.ws_status;
			mail_id = login_result_obj.ws_message;

			// On a failed login, the override indicator is left unset and no select runs.
			if (validated == new PBBoolean(false))
			{
				srf_override_obj.ws_status = count;
				srf_override_obj.ws_message = mail_id;
			}
			else
			{
				// Select into statements
				IPBValue[] override_values = new IPBValue[]{ override_ind	};
				// This is a singleton select. service, request and func bind to the three where
				// clauses in that order, and one string output receives oride_ind.
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{ "select oride_ind " + "    from sr_request_fncts " + "   where service_code = ", "    and request_code = ", "    and function_code = ", " " }, new IPBValue[]{ service, request, func }), new DBOutputVarInfo[]{ new DBOutputVarInfo(false) }), new IPBValue[]{ service, request, func }, override_values, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				override_ind = (PBString)override_values[0];
				// A successful select keeps ws_status and ws_message unset and fills in only
				// override_ind.
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBInt)0)
				{
					// A null or empty stored indicator is reported as "N".
					if (PBSystemFunctions.IsNull(override_ind) || override_ind == "")
					{
						override_ind = "N";
					}
					srf_override_obj.override_ind = override_ind;
				}
				else
				{
					// A select that fails or finds no row defaults the indicator to "Y" and
					// reports the sqlca error text with status -1.
					srf_override_obj.override_ind = "Y";
					srf_override_obj.ws_status = (PBInt)(- 1);
					srf_override_obj.ws_message = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				}
			}
			// mail_id holds the login message here, so Stop depends on the login outcome and not
			// on the select.
			l_pos = PBSystemFunctions.Pos(mail_id, "database");

			if (l_pos == 0)
			{
				PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			return srf_override_obj;
		}
	}

