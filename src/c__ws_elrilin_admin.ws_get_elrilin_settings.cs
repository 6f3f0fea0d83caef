/*
 * Builds a settings object for a web caller. It checks the user id and password first, and reads
 * configuration through the application's shared SQLCA transaction only when the login is valid. A
 * row from sr_parameters supplies the admin code, the dbms type and three wb values. A lookup in
 * sr_elrilin_ini that ignores case gives the system type, and that type keys a single 60-column
 * read from sr_site_setup. When that last read reports a nonzero SQLCode, built-in labels for
 * system types C, A, S and H replace some of the t_ values, and at the end the login message
 * decides whether PBSQL.Stop runs on SQLCA.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;


	public partial class c__ws_elrilin_admin : global::Sybase.PowerBuilder.PBNonVisualObject
	{
		/// <summary>
		/// Every path returns the one c__elrilin_settings created below. ws_status and ws_message
		/// are set only when the login is rejected. The other fields are left as created when the
		/// login fails or when no system type is configured.
		/// </summary>
		[global::Sybase.PowerBuilder.PBFunctionAttribute("ws_get_elrilin_settings", global::Sybase.PowerBuilder.PBModifier.Public, global::Sybase.PowerBuilder.PBFunctionType.Function)]
		public virtual c__elrilin_settings ws_get_elrilin_settings(global::Sybase.PowerBuilder.PBString user_id, global::Sybase.PowerBuilder.PBString password)
		{
			// Declaration of local variables
			PBLong ll_status = PBLong.DefaultValue, ll_status_code = PBLong.DefaultValue;
			// Each ls_ string holds one selected column. The t_, p_ and m_ locals take the
			// sr_site_setup columns of the same names, and ls_error takes the dbms_type column
			// from sr_parameters.
			PBString ls_message = PBString.DefaultValue, ls_system_type = PBString.DefaultValue, ls_system_admin_code = PBString.DefaultValue, ls_t_request_id = PBString.DefaultValue, ls_t_req_id = PBString.DefaultValue, ls_t_service = PBString.DefaultValue, ls_t_request = PBString.DefaultValue, ls_t_function = PBString.DefaultValue, ls_t_provider = PBString.DefaultValue, ls_t_associate = PBString.DefaultValue, ls_t_req_type = PBString.DefaultValue, ls_t_location = PBString.DefaultValue, ls_t_customer = PBString.DefaultValue, ls_t_outcome = PBString.DefaultValue, ls_t_processed = PBString.DefaultValue, ls_p_provider = PBString.DefaultValue, ls_p_associate = PBString.DefaultValue, ls_p_processing = PBString.DefaultValue, ls_p_outcome = PBString.DefaultValue, ls_p_del_action = PBString.DefaultValue, ls_p_del_request = PBString.DefaultValue, ls_p_edit_act_text = PBString.DefaultValue, ls_p_edit_act_other = PBString.DefaultValue, ls_p_edit_req_text = PBString.DefaultValue, ls_p_edit_req_na = PBString.DefaultValue, ls_p_edit_req_other = PBString.DefaultValue, ls_p_bookings = PBString.DefaultValue, ls_p_affected = PBString.DefaultValue, ls_t_entity = PBString.DefaultValue, ls_p_req_type = PBString.DefaultValue, ls_p_reopen_act = PBString.DefaultValue, ls_p_reopen_req = PBString.DefaultValue, ls_p_allow_suspend = PBString.DefaultValue, ls_t_actn = PBString.DefaultValue, ls_t_action_id = PBString.DefaultValue, ls_t_act_id = PBString.DefaultValue, ls_t_officer = PBString.DefaultValue, ls_t_div = PBString.DefaultValue, ls_t_area = PBString.DefaultValue, ls_t_sarea = PBString.DefaultValue, ls_m_entity = PBString.DefaultValue, ls_m_actn = PBString.DefaultValue, ls_m_service = PBString.DefaultValue, ls_m_request = PBString.DefaultValue, ls_m_function = PBString.DefaultValue, ls_m_req_type = PBString.DefaultValue, ls_m_outcome = PBString.DefaultValue, ls_m_processed = PBString.DefaultValue, ls_m_officer = PBString.DefaultValue, ls_m_customer = PBString.DefaultValue, ls_m_provider = PBString.DefaultValue, ls_m_associate = PBString.DefaultValue, ls_m_location = PBString.DefaultValue, ls_m_div = PBString.DefaultValue, ls_p_service_area = PBString.DefaultValue, ls_t_dep = PBString.DefaultValue, ls_m_area = PBString.DefaultValue, ls_m_sarea = PBString.DefaultValue, ls_t_centre = PBString.DefaultValue, ls_m_dep = PBString.DefaultValue, ls_m_centre = PBString.DefaultValue, ls_t_response = PBString.DefaultValue, ls_m_response = PBString.DefaultValue, ls_error = PBString.DefaultValue, ls_wb_ntype = PBString.DefaultValue, ls_wb_atype = PBString.DefaultValue, ls_wb_ltype = PBString.DefaultValue;
			PBBoolean lb_validated = PBBoolean.DefaultValue;
			// The result is created through the current session before any branch. Both the
			// failed-login branch and the configured branch write into this instance, and the last
			// line returns it.
			c__elrilin_settings lstr_elrilin_settings = (c__elrilin_settings)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__elrilin_settings));
			// This instance is replaced at once by the clone of the login check result, so only
			// its type matters here.
			c__login_result lstr_login = (c__login_result)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__login_result));
			// Function body
			lstr_login = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
			lb_validated = lstr_login.validated;
			ll_status = lstr_login.ws_status;
			ls_message = lstr_login.ws_message;
			// A rejected login skips every database read, so the settings carry nothing but the
			// status and message copied below.
			if ((bool)(lb_validated == new PBBoolean(false)))
			{
				// Status and message pass through unchanged, so the caller sees the same code and
				// text that the login check produced.
				lstr_elrilin_settings.ws_status = ll_status;
				lstr_elrilin_settings.ws_message = ls_message;
			}
			else
			{
				// SELECT sr_parameters.responsible_code, sr_parameters.dbms_type, sr_parameters.wb_ntype, sr_parameters.wb_atype, sr_parameters.wb_ltype INTO :ls_system_admin_code, :ls_error, :ls_wb_ntype, :ls_wb_atype, :ls_wb_ltype FROM sr_parameters USING SQLCA;
				IPBValue[] arg_select_arg_1;
				// The five slots start as the locals and must stay in select-list order:
				// responsible_code, dbms_type, wb_ntype, wb_atype, wb_ltype.
				arg_select_arg_1 = new IPBValue[] { ls_system_admin_code, ls_error, ls_wb_ntype, ls_wb_atype, ls_wb_ltype };
				// No input values are bound. One DBOutputVarInfo and one PBString type are given
				// per output column, so both five-entry arrays must change together with the
				// column list. The values read are used without a SQLCode test.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new global::Sybase.PowerBuilder.DB.DBStatement(new global::Sybase.PowerBuilder.DB.DBStatement(new string[] { "select responsible_code,dbms_type,wb_ntype,wb_atype,wb_ltype " +
						"    from sr_parameters " }, (IPBValue[])null), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), (IPBValue[])null, arg_select_arg_1, new PBDataType[] { PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString }, c__traveller.GetCurrentApplication().sqlca);
				// Results come back through the array slots, so each one is read back into its
				// local by position, with indexes 0 to 4 following the select list.
				ls_system_admin_code = (PBString)arg_select_arg_1[0];
				ls_error = (PBString)arg_select_arg_1[1];
				ls_wb_ntype = (PBString)arg_select_arg_1[2];
				ls_wb_atype = (PBString)arg_select_arg_1[3];
				ls_wb_ltype = (PBString)arg_select_arg_1[4];
				// A null responsible_code becomes an empty string, so system_admin_code is never
				// null in the result. dbms_type is copied as returned.
				if ((bool)(PBSystemFunctions.IsNull(ls_system_admin_code))) { ls_system_admin_code = new PBString(""); }
				lstr_elrilin_settings.system_admin_code = ls_system_admin_code;
				// ls_error holds only the dbms_type column from the select above and is used for
				// nothing else.
				lstr_elrilin_settings.dbms_type = ls_error;
				// SELECT sr_elrilin_ini.ini_data INTO :ls_system_type FROM sr_elrilin_ini WHERE upper (ini_group) = 'APPLICATION' AND upper (ini_name) = 'SYSTEMTYPE' USING SQLCA;
				IPBValue[] arg_select_arg_2;
				// One slot for ini_data. ini_group and ini_name go through upper() and are
				// compared with uppercase literals, so stored values such as 'Application' and
				// 'SystemType' also match.
				arg_select_arg_2 = new IPBValue[] { ls_system_type };
				PBSQL.Select(PBSession.CurrentSession.rtthis, new global::Sybase.PowerBuilder.DB.DBStatement(new global::Sybase.PowerBuilder.DB.DBStatement(new string[] { "select ini_data " +
						"    from sr_elrilin_ini" +
						"    where upper (ini_group)= 'APPLICATION'" +
						"    and upper (ini_name)= 'SYSTEMTYPE' " }, (IPBValue[])null), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), (IPBValue[])null, arg_select_arg_2, new PBDataType[] { PBDataType.PBString }, c__traveller.GetCurrentApplication().sqlca);
				// ls_system_type is used three times: as the gate below, as the value matched
				// against sr_site_setup.system_code, and as the selector for the built-in labels.
				ls_system_type = (PBString)arg_select_arg_2[0];
				// A null or empty system type skips the site setup read entirely. That also skips
				// copying the wb_ntype, wb_atype and wb_ltype values read earlier, because they
				// are assigned only inside this block.
				if ((bool)(!(PBSystemFunctions.IsNull(ls_system_type) || ls_system_type == new PBString(""))))
				{
					// SELECT sr_site_setup.t_request_id, sr_site_setup.t_req_id, sr_site_setup.t_service, sr_site_setup.t_request, sr_site_setup.t_function, sr_site_setup.t_provider, sr_site_setup.t_associate, sr_site_setup.t_req_type, sr_site_setup.t_location, sr_site_setup.t_customer, sr_site_setup.t_outcome, sr_site_setup.t_processed, sr_site_setup.p_provider, sr_site_setup.p_associate, sr_site_setup.p_processing, sr_site_setup.p_outcome, sr_site_setup.p_del_action, sr_site_setup.p_del_request, sr_site_setup.p_edit_act_text, sr_site_setup.p_edit_act_other, sr_site_setup.p_edit_req_text, sr_site_setup.p_edit_req_na, sr_site_setup.p_edit_req_other, sr_site_setup.p_bookings, sr_site_setup.p_affected, sr_site_setup.p_service_area, sr_site_setup.t_entity, sr_site_setup.p_req_type, sr_site_setup.p_reopen_act, sr_site_setup.p_reopen_req, sr_site_setup.p_allow_suspend, sr_site_setup.t_actn, sr_site_setup.t_action_id, sr_site_setup.t_act_id, sr_site_setup.t_officer, sr_site_setup.t_div, sr_site_setup.t_dep, sr_site_setup.t_area, sr_site_setup.t_sarea, sr_site_setup.m_entity, sr_site_setup.m_actn, sr_site_setup.m_service, sr_site_setup.m_request, sr_site_setup.m_function, sr_site_setup.m_req_type, sr_site_setup.m_outcome, sr_site_setup.m_processed, sr_site_setup.m_officer, sr_site_setup.m_customer, sr_site_setup.m_provider, sr_site_setup.m_associate, sr_site_setup.m_location, sr_site_setup.m_div, sr_site_setup.m_dep, sr_site_setup.m_area, sr_site_setup.m_sarea, sr_site_setup.t_centre, sr_site_setup.m_centre, sr_site_setup.t_response, sr_site_setup.m_response INTO :ls_t_request_id, :ls_t_req_id, :ls_t_service, :ls_t_request, :ls_t_function, :ls_t_provider, :ls_t_associate, :ls_t_req_type, :ls_t_location, :ls_t_customer, :ls_t_outcome, :ls_t_processed, :ls_p_provider, :ls_p_associate, :ls_p_processing, :ls_p_outcome, :ls_p_del_action, :ls_p_del_request, :ls_p_edit_act_text, :ls_p_edit_act_other, :ls_p_edit_req_text, :ls_p_edit_req_na, :ls_p_edit_req_other, :ls_p_bookings, :ls_p_affected, :ls_p_service_area, :ls_t_entity, :ls_p_req_type, :ls_p_reopen_act, :ls_p_reopen_req, :ls_p_allow_suspend, :ls_t_actn, :ls_t_action_id, :ls_t_act_id, :ls_t_officer, :ls_t_div, :ls_t_dep, :ls_t_area, :ls_t_sarea, :ls_m_entity, :ls_m_actn, :ls_m_service, :ls_m_request, :ls_m_function, :ls_m_req_type, :ls_m_outcome, :ls_m_processed, :ls_m_officer, :ls_m_customer, :ls_m_provider, :ls_m_associate, :ls_m_location, :ls_m_div, :ls_m_dep, :ls_m_area, :ls_m_sarea, :ls_t_centre, :ls_m_centre, :ls_t_response, :ls_m_response FROM sr_site_setup WHERE sr_site_setup.system_code = :ls_system_type USING SQLCA;
					IPBValue[] arg_select_arg_3;
					// The sixty slots follow the select list exactly, which differs from the
					// declaration order. For example, p_service_area sits at index 25, and t_dep
					// sits at index 36, between t_div and t_area.
					arg_select_arg_3 = new IPBValue[] { ls_t_request_id, ls_t_req_id, ls_t_service, ls_t_request, ls_t_function, ls_t_provider, ls_t_associate, ls_t_req_type, ls_t_location, ls_t_customer, ls_t_outcome, ls_t_processed, ls_p_provider, ls_p_associate, ls_p_processing, ls_p_outcome, ls_p_del_action, ls_p_del_request, ls_p_edit_act_text, ls_p_edit_act_other, ls_p_edit_req_text, ls_p_edit_req_na, ls_p_edit_req_other, ls_p_bookings, ls_p_affected, ls_p_service_area, ls_t_entity, ls_p_req_type, ls_p_reopen_act, ls_p_reopen_req, ls_p_allow_suspend, ls_t_actn, ls_t_action_id, ls_t_act_id, ls_t_officer, ls_t_div, ls_t_dep, ls_t_area, ls_t_sarea, ls_m_entity, ls_m_actn, ls_m_service, ls_m_request, ls_m_function, ls_m_req_type, ls_m_outcome, ls_m_processed, ls_m_officer, ls_m_customer, ls_m_provider, ls_m_associate, ls_m_location, ls_m_div, ls_m_dep, ls_m_area, ls_m_sarea, ls_t_centre, ls_m_centre, ls_t_response, ls_m_response };
					// The statement text is split into two fragments, with ls_system_type supplied
					// as the value after "system_code =". The same value is passed again as the
					// input array below. The column list, the slot array, the DBOutputVarInfo
					// array and the type array must all hold 60 entries in the same order.
					PBSQL.Select(PBSession.CurrentSession.rtthis, new global::Sybase.PowerBuilder.DB.DBStatement(new global::Sybase.PowerBuilder.DB.DBStatement(new string[] { "select t_request_id,t_req_id,t_service,t_request,t_function,t_provider,t_associate, " +
						"  t_req_type,t_location,t_customer,t_outcome,t_processed,p_provider, " +
						"  p_associate,p_processing,p_outcome,p_del_action,p_del_request, " +
						"  p_edit_act_text,p_edit_act_other,p_edit_req_text,p_edit_req_na, " +
						"  p_edit_req_other,p_bookings,p_affected,p_service_area,t_entity,p_req_type, " +
						"  p_reopen_act,p_reopen_req,p_allow_suspend,t_actn,t_action_id,t_act_id, " +
						"  t_officer,t_div,t_dep,t_area,t_sarea,m_entity,m_actn,m_service,m_request, " +
						"  m_function,m_req_type,m_outcome,m_processed,m_officer,m_customer,m_provider, " +
						"  m_associate,m_location,m_div,m_dep,m_area,m_sarea,t_centre,m_centre, " +
						"  t_response,m_response " +
						"    from sr_site_setup" +
						"    where system_code = ", " " }, new IPBValue[] { ls_system_type }), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
						new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new IPBValue[] { ls_system_type }, arg_select_arg_3, new PBDataType[] {
						PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString,
						PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString,
						PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString,
						PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString,
						PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString,
						PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString }, c__traveller.GetCurrentApplication().sqlca);
					// Each index must match the column's position in the select above. Inserting a
					// column means renumbering every later line: a new column after t_request_id
					// would move t_req_id from 1 to 2 and t_m_response from 59 to 60.
					ls_t_request_id = (PBString)arg_select_arg_3[0];
					ls_t_req_id = (PBString)arg_select_arg_3[1];
					ls_t_service = (PBString)arg_select_arg_3[2];
					ls_t_request = (PBString)arg_select_arg_3[3];
					ls_t_function = (PBString)arg_select_arg_3[4];
					ls_t_provider = (PBString)arg_select_arg_3[5];
					ls_t_associate = (PBString)arg_select_arg_3[6];
					ls_t_req_type = (PBString)arg_select_arg_3[7];
					ls_t_location = (PBString)arg_select_arg_3[8];
					ls_t_customer = (PBString)arg_select_arg_3[9];
					ls_t_outcome = (PBString)arg_select_arg_3[10];
					ls_t_processed = (PBString)arg_select_arg_3[11];
					ls_p_provider = (PBString)arg_select_arg_3[12];
					ls_p_associate = (PBString)arg_select_arg_3[13];
					ls_p_processing = (PBString)arg_select_arg_3[14];
					ls_p_outcome = (PBString)arg_select_arg_3[15];
					ls_p_del_action = (PBString)arg_select_arg_3[16];
					ls_p_del_request = (PBString)arg_select_arg_3[17];
					ls_p_edit_act_text = (PBString)arg_select_arg_3[18];
					ls_p_edit_act_other = (PBString)arg_select_arg_3[19];
					ls_p_edit_req_text = (PBString)arg_select_arg_3[20];
					ls_p_edit_req_na = (PBString)arg_select_arg_3[21];
					ls_p_edit_req_other = (PBString)arg_select_arg_3[22];
					ls_p_bookings = (PBString)arg_select_arg_3[23];
					ls_p_affected = (PBString)arg_select_arg_3[24];
					// Index 25 is p_service_area because the select list places it before
					// t_entity, not beside the other p_ columns.
					ls_p_service_area = (PBString)arg_select_arg_3[25];
					ls_t_entity = (PBString)arg_select_arg_3[26];
					ls_p_req_type = (PBString)arg_select_arg_3[27];
					ls_p_reopen_act = (PBString)arg_select_arg_3[28];
					ls_p_reopen_req = (PBString)arg_select_arg_3[29];
					ls_p_allow_suspend = (PBString)arg_select_arg_3[30];
					ls_t_actn = (PBString)arg_select_arg_3[31];
					ls_t_action_id = (PBString)arg_select_arg_3[32];
					ls_t_act_id = (PBString)arg_select_arg_3[33];
					ls_t_officer = (PBString)arg_select_arg_3[34];
					ls_t_div = (PBString)arg_select_arg_3[35];
					ls_t_dep = (PBString)arg_select_arg_3[36];
					ls_t_area = (PBString)arg_select_arg_3[37];
					ls_t_sarea = (PBString)arg_select_arg_3[38];
					ls_m_entity = (PBString)arg_select_arg_3[39];
					ls_m_actn = (PBString)arg_select_arg_3[40];
					ls_m_service = (PBString)arg_select_arg_3[41];
					ls_m_request = (PBString)arg_select_arg_3[42];
					ls_m_function = (PBString)arg_select_arg_3[43];
					ls_m_req_type = (PBString)arg_select_arg_3[44];
					ls_m_outcome = (PBString)arg_select_arg_3[45];
					ls_m_processed = (PBString)arg_select_arg_3[46];
					ls_m_officer = (PBString)arg_select_arg_3[47];
					ls_m_customer = (PBString)arg_select_arg_3[48];
					ls_m_provider = (PBString)arg_select_arg_3[49];
					ls_m_associate = (PBString)arg_select_arg_3[50];
					ls_m_location = (PBString)arg_select_arg_3[51];
					ls_m_div = (PBString)arg_select_arg_3[52];
					ls_m_dep = (PBString)arg_select_arg_3[53];
					ls_m_area = (PBString)arg_select_arg_3[54];
					ls_m_sarea = (PBString)arg_select_arg_3[55];
					ls_t_centre = (PBString)arg_select_arg_3[56];
					ls_m_centre = (PBString)arg_select_arg_3[57];
					ls_t_response = (PBString)arg_select_arg_3[58];
					ls_m_response = (PBString)arg_select_arg_3[59];
					// A nonzero SQLCode after the site setup read, such as no row for this
					// system_code or an error, switches to built-in labels. Only t_ values are
					// replaced here; every p_ and m_ value keeps whatever the read left in its
					// slot.
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)))
					{
						// The four type checks are independent ifs on exact values, so a system
						// type outside C, A, S and H gets no built-in labels. For C, t_request_id
						// is not assigned and keeps the value left by the read.
						if ((bool)(ls_system_type == new PBString("C")))
						{
							ls_t_entity = new PBString("Case");
							ls_t_req_id = new PBString("Case ID");
							ls_t_service = new PBString("Service");
							ls_t_request = new PBString("Request");
							ls_t_function = new PBString("Function");
							ls_t_provider = new PBString("Member");
							ls_t_associate = new PBString("Associate");
							ls_t_req_type = new PBString("Case Type");
							ls_t_location = new PBString("Postal");
							ls_t_customer = new PBString("Customer");
							ls_t_outcome = new PBString("Outcome");
							ls_t_processed = new PBString("Processed");
							ls_t_response = new PBString("Response");
						}
						// Type A sets both ID labels to "Meet ID" and blanks t_outcome and
						// t_processed, so those two labels come back as empty strings.
						if ((bool)(ls_system_type == new PBString("A")))
						{
							ls_t_entity = new PBString("Meeting");
							ls_t_request_id = new PBString("Meet ID");
							ls_t_req_id = new PBString("Meet ID");
							ls_t_service = new PBString("Service");
							ls_t_request = new PBString("Request");
							ls_t_function = new PBString("Function");
							ls_t_provider = new PBString("Provider");
							ls_t_associate = new PBString("Associate");
							ls_t_req_type = new PBString("Meet Type");
							ls_t_location = new PBString("Location");
							ls_t_customer = new PBString("Customer");
							ls_t_response = new PBString("Response");
							ls_t_outcome = new PBString("");
							ls_t_processed = new PBString("");
						}
						// S and H assign identical labels, including the empty outcome and
						// processed labels. Editing one block without the other makes the two
						// types differ.
						if ((bool)(ls_system_type == new PBString("S")))
						{
							ls_t_entity = new PBString("Request");
							ls_t_request_id = new PBString("Request ID");
							ls_t_req_id = new PBString("Req ID");
							ls_t_service = new PBString("Service");
							ls_t_request = new PBString("Request");
							ls_t_function = new PBString("Function");
							ls_t_provider = new PBString("Provider");
							ls_t_associate = new PBString("Associate");
							ls_t_req_type = new PBString("Req Type");
							ls_t_location = new PBString("Location");
							ls_t_customer = new PBString("Customer");
							ls_t_response = new PBString("Response");
							ls_t_outcome = new PBString("");
							ls_t_processed = new PBString("");
						}
						// Same label values as the S block above.
						if ((bool)(ls_system_type == new PBString("H")))
						{
							ls_t_entity = new PBString("Request");
							ls_t_request_id = new PBString("Request ID");
							ls_t_req_id = new PBString("Req ID");
							ls_t_service = new PBString("Service");
							ls_t_request = new PBString("Request");
							ls_t_function = new PBString("Function");
							ls_t_provider = new PBString("Provider");
							ls_t_associate = new PBString("Associate");
							ls_t_req_type = new PBString("Req Type");
							ls_t_location = new PBString("Location");
							ls_t_customer = new PBString("Customer");
							ls_t_response = new PBString("Response");
							ls_t_outcome = new PBString("");
							ls_t_processed = new PBString("");
						}
					}
					// Settings fields are filled from the locals by name.
					lstr_elrilin_settings.t_request_id = ls_t_request_id;
					lstr_elrilin_settings.t_req_id = ls_t_req_id;
					lstr_elrilin_settings.t_service = ls_t_service;
					lstr_elrilin_settings.t_request = ls_t_request;
					lstr_elrilin_settings.t_function = ls_t_function;
					lstr_elrilin_settings.t_provider = ls_t_provider;
					lstr_elrilin_settings.t_associate = ls_t_associate;
					lstr_elrilin_settings.t_req_type = ls_t_req_type;
					lstr_elrilin_settings.t_location = ls_t_location;
					lstr_elrilin_settings.t_customer = ls_t_customer;
					// t_response is assigned here and again further down from the same local. If
					// either line is changed, the later assignment decides the final value.
					lstr_elrilin_settings.t_response = ls_t_response;
					lstr_elrilin_settings.t_outcome = ls_t_outcome;
					lstr_elrilin_settings.t_processed = ls_t_processed;
					lstr_elrilin_settings.p_provider = ls_p_provider;
					lstr_elrilin_settings.p_associate = ls_p_associate;
					lstr_elrilin_settings.p_processing = ls_p_processing;
					lstr_elrilin_settings.p_outcome = ls_p_outcome;
					lstr_elrilin_settings.p_del_action = ls_p_del_action;
					lstr_elrilin_settings.p_del_request = ls_p_del_request;
					lstr_elrilin_settings.p_edit_act_text = ls_p_edit_act_text;
					lstr_elrilin_settings.p_edit_act_other = ls_p_edit_act_other;
					lstr_elrilin_settings.p_edit_req_text = ls_p_edit_req_text;
					lstr_elrilin_settings.p_edit_req_na = ls_p_edit_req_na;
					lstr_elrilin_settings.p_edit_req_other = ls_p_edit_req_other;
					lstr_elrilin_settings.p_bookings = ls_p_bookings;
					lstr_elrilin_settings.p_affected = ls_p_affected;
					lstr_elrilin_settings.p_service_area = ls_p_service_area;
					lstr_elrilin_settings.t_entity = ls_t_entity;
					lstr_elrilin_settings.p_req_type = ls_p_req_type;
					lstr_elrilin_settings.p_reopen_act = ls_p_reopen_act;
					lstr_elrilin_settings.p_reopen_req = ls_p_reopen_req;
					lstr_elrilin_settings.p_allow_suspend = ls_p_allow_suspend;
					lstr_elrilin_settings.t_actn = ls_t_actn;
					lstr_elrilin_settings.t_action_id = ls_t_action_id;
					lstr_elrilin_settings.t_act_id = ls_t_act_id;
					lstr_elrilin_settings.t_officer = ls_t_officer;
					lstr_elrilin_settings.t_div = ls_t_div;
					lstr_elrilin_settings.t_dep = ls_t_dep;
					lstr_elrilin_settings.t_area = ls_t_area;
					lstr_elrilin_settings.t_sarea = ls_t_sarea;
					lstr_elrilin_settings.m_entity = ls_m_entity;
					lstr_elrilin_settings.m_actn = ls_m_actn;
					lstr_elrilin_settings.m_service = ls_m_service;
					lstr_elrilin_settings.m_request = ls_m_request;
					lstr_elrilin_settings.m_function = ls_m_function;
					lstr_elrilin_settings.m_req_type = ls_m_req_type;
					lstr_elrilin_settings.m_outcome = ls_m_outcome;
					lstr_elrilin_settings.m_processed = ls_m_processed;
					lstr_elrilin_settings.m_officer = ls_m_officer;
					lstr_elrilin_settings.m_customer = ls_m_customer;
					lstr_elrilin_settings.m_provider = ls_m_provider;
					lstr_elrilin_settings.m_associate = ls_m_associate;
					lstr_elrilin_settings.m_location = ls_m_location;
					lstr_elrilin_settings.m_div = ls_m_div;
					lstr_elrilin_settings.m_dep = ls_m_dep;
					lstr_elrilin_settings.m_area = ls_m_area;
					lstr_elrilin_settings.m_sarea = ls_m_sarea;
					lstr_elrilin_settings.t_centre = ls_t_centre;
					lstr_elrilin_settings.m_centre = ls_m_centre;
					lstr_elrilin_settings.t_response = ls_t_response;
					lstr_elrilin_settings.m_response = ls_m_response;
					// The wb values come from the sr_parameters read and reach the result only on
					// this path, where a system type was found.
					lstr_elrilin_settings.wb_ntype = ls_wb_ntype;
					lstr_elrilin_settings.wb_atype = ls_wb_atype;
					lstr_elrilin_settings.wb_ltype = ls_wb_ltype;
				}
			}
			// Pos returns the 1-based position of the first "database", or 0 when it is absent.
			// For a message of "Invalid database login" it gives 9, and the stop below is skipped.
			// After a valid login, ls_message still holds the login check's message.
			ll_status_code = PBSystemFunctions.Pos(ls_message, new PBString("database"));
			if ((bool)(ll_status_code == new PBInt(0)))
			{
				// This runs on the application's shared SQLCA whichever branch was taken, whenever
				// the message lacks "database". Code that calls this method and then uses SQLCA
				// must allow for this call having run.
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			// The result is returned even when the site setup read failed. In that case the t_
			// labels may be the built-in values, and the other site fields hold whatever the read
			// left.
			return lstr_elrilin_settings;
		}
	}

