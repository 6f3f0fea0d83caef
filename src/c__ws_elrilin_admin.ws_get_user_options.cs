/*
 * Builds a user's option set for a web service call: it checks the supplied login, then fills a
 * c__user_options result from tables keyed by a responsible code and by the user id found for that
 * code. ws_get_user_options first calls f_check_login. On failure only the login status and
 * message are returned. Otherwise it reads sr_responsible, then sr_user_options, then the global
 * ACTION and COMPLAINT filter numbers from sr_filters, and finally every sr_user_display row for
 * the user, appending each row to user_disp. When a user id is found, window types "A" and "C"
 * each end up with at least one display entry, and a missing or zero filter is replaced by the
 * matching global filter. The two static helpers build the descriptor and type arrays that each
 * PBSQL select and fetch call takes. All queries run on the application's shared sqlca, and the
 * method ends by calling Stop on it unless the login message contains "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_elrilin_admin : Sybase.PowerBuilder.PBNonVisualObject {
	/// <summary>
	/// Builds the output-variable descriptor array passed with each select or fetch, one
	/// DBOutputVarInfo per selected column; callers pass the statement's column count, e.g. 17 for
	/// the sr_responsible select, 18 for sr_user_options and 52 for sr_user_display.
	/// </summary>
	private static Sybase.PowerBuilder.DB.DBOutputVarInfo[] new_output_vars(int count) {
		Sybase.PowerBuilder.DB.DBOutputVarInfo[] vars = new Sybase.PowerBuilder.DB.DBOutputVarInfo[count];
		for (int n = 0; n < count; n++) {
			// Each slot gets its own instance constructed with false; a count of 0 yields an empty
			// array.
			vars[n] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
		}
		return vars;
	}

	/// <summary>
	/// Returns count copies of one column type; callers then overwrite the slots that hold long
	/// columns, as with positions 6, 9 and 12 of the sr_user_options fetch.
	/// </summary>
	private static Sybase.PowerBuilder.PBDataType[] new_types(int count, Sybase.PowerBuilder.PBDataType type) {
		Sybase.PowerBuilder.PBDataType[] types = new Sybase.PowerBuilder.PBDataType[count];
		for (int n = 0; n < count; n++) {
			types[n] = type;
		}
		return types;
	}

	/// <summary>
	/// Returns a c__user_options for the given login and responsible code. A failed login yields an
	/// object carrying only ws_status and ws_message, while a select that finds no row or fails
	/// leaves the matching fields at their defaults instead of raising an error.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("ws_get_user_options",
		Sybase.PowerBuilder.PBModifier.Public,
		Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual c__user_options ws_get_user_options(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBString responsible_code) {
		Sybase.PowerBuilder.PBDataType l_string_type = Sybase.PowerBuilder.PBDataType.String;
		Sybase.PowerBuilder.PBDataType l_long_type = Sybase.PowerBuilder.PBDataType.Long;
		// One fetch direction value is shared by all four cursor fetches below.
		const Sybase.PowerBuilder.DB.DBFetchDirection l_fetch_direction = (Sybase.PowerBuilder.DB.DBFetchDirection) 1;
		Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
		// l_cnt counts the user_disp entries appended so far; it starts from the PBLong default of
		// 0 and is incremented before each append, so the first entry goes to position 1, matching
		// PowerBuilder's one-based arrays.
		Sybase.PowerBuilder.PBLong l_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong l_filter_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong new_filter_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ass_filter_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong esc_filter_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong l_action_filter_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong l_complaint_filter_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString surname = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString given_names = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString telephone = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString supervisor_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString user_id2 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString mail_id = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString status_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString terminate_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fax_no = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString div_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString dep_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString class_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString other_officer = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString mobile_no = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString computer_point = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString mail_client_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString security_group = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString double_click_open = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString name_format = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString status_format = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString new_mail_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString new_if_i_add = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString new_if_assigned = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ass_mail_id = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ass_if_i_ass = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString esc_mail_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString esc_if_i_ass = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString grey_closed = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString start_window = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString centre_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString show_tooltips = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString received_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString window_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_01 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_02 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_03 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_04 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_05 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_06 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_07 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_08 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_09 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_10 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_11 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_12 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_13 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_14 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_15 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_16 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_17 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_18 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_19 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_20 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_21 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_22 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_23 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_24 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_25 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_26 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_27 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_28 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_29 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_30 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_31 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_32 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_33 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_34 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_35 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_36 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_37 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_38 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_39 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_40 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_41 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_42 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_43 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_44 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_45 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_46 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_47 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_48 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_49 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fld_no_50 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBBoolean validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		// Set once a stored display row has window type "A" (l_updatepasswd) or "C"
		// (l_updatepassmeth); a flag still false after the loop causes a default entry of that
		// type to be appended.
		Sybase.PowerBuilder.PBBoolean l_updatepasswd = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		Sybase.PowerBuilder.PBBoolean l_updatepassmeth = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		Sybase.PowerBuilder.PBTransaction sqlca = null;
		Sybase.PowerBuilder.PBLong l_boolean = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString l_responsible_code = Sybase.PowerBuilder.PBString.DefaultValue;
		// The result object and a scratch display row are created up front, so the failed-login
		// path still returns an instance; l_user_display is reused for every fetched row.
		c__user_options l_user_options = (c__user_options) ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__user_options));
		c__user_display l_user_display = (c__user_display) ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__user_display));
		c__login_result l_login = (c__login_result) ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		DBCursor c1 = null;
		DBCursor c3 = null;
		DBCursor c4 = null;
		DBCursor c2 = null;
		// The credentials go to f_check_login, and its cloned result supplies the validated flag,
		// status and message; ws_message also decides at the end whether Stop is called.
		l_login = ((c__login_result) Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password)));
		validated = ((Sybase.PowerBuilder.PBBoolean) l_login.validated);
		ws_status = ((Sybase.PowerBuilder.PBLong) l_login.ws_status);
		ws_message = ((Sybase.PowerBuilder.PBString) l_login.ws_message);
		// On a failed login only the login's status and message are copied into the result, and no
		// query runs; the Stop check at the end still runs on this path.
		if ((bool) ((validated == new Sybase.PowerBuilder.PBBoolean(false)))) {
			l_user_options.ws_status = ((Sybase.PowerBuilder.PBLong) ws_status);
			l_user_options.ws_message = ((Sybase.PowerBuilder.PBString) ws_message);
		}
		else {
			// A separate transaction object receives the application transaction's Database,
			// LogID, LogPass and DBParm; every statement below runs on c__traveller's application
			// sqlca, and that is also where SQLCode is read.
			sqlca = ((Sybase.PowerBuilder.PBTransaction) base.CreateInstance(typeof(Sybase.PowerBuilder.PBTransaction)));
			sqlca.Database = ((Sybase.PowerBuilder.PBString) c__traveller.GetCurrentApplication().sqlca.Database);
			sqlca.LogID = ((Sybase.PowerBuilder.PBString) c__traveller.GetCurrentApplication().sqlca.LogID);
			sqlca.LogPass = ((Sybase.PowerBuilder.PBString) c__traveller.GetCurrentApplication().sqlca.LogPass);
			sqlca.DBParm = ((Sybase.PowerBuilder.PBString) c__traveller.GetCurrentApplication().sqlca.DBParm);
			// The responsible code is converted through String before it is used as the single
			// value of the sr_responsible select.
			l_responsible_code = ((Sybase.PowerBuilder.PBString) Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny) responsible_code));
			// Seventeen output slots in the same order as the select list; the order matters
			// because the results are read back by index.
			Sybase.PowerBuilder.IPBValue[] l_select_values = new Sybase.PowerBuilder.IPBValue[]{ surname, given_names, telephone, supervisor_code, user_id2, mail_id, status_ind, terminate_ind, fax_no, div_code, dep_code, class_code, other_officer, mobile_no, computer_point, mail_client_type, security_group};
			// The statement text is split into two fragments around one value, the responsible
			// code, and is paired with 17 output descriptors, one for each selected column.
			Sybase.PowerBuilder.DB.DBStatement l_select = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{ "select surname,given_names,telephone,supervisor_code,user_id,   mail_id,status_ind,terminate_ind,fax_no,div_code,dep_code,   class_code,other_officer,mobile_no,computer_point,mail_client_type,security_group     from sr_responsible    where responsible_code = ",
				" " }, new Sybase.PowerBuilder.IPBValue[]{ l_responsible_code }), new_output_vars(17));
			// Select writes its row into l_select_values with all 17 columns typed as strings, so
			// each local below is reassigned from its slot.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_select, new Sybase.PowerBuilder.IPBValue[]{ l_responsible_code }, l_select_values, new_types(17, l_string_type), c__traveller.GetCurrentApplication().sqlca);
			surname = ((Sybase.PowerBuilder.PBString) l_select_values[0]);
			given_names = ((Sybase.PowerBuilder.PBString) l_select_values[1]);
			telephone = ((Sybase.PowerBuilder.PBString) l_select_values[2]);
			supervisor_code = ((Sybase.PowerBuilder.PBString) l_select_values[3]);
			user_id2 = ((Sybase.PowerBuilder.PBString) l_select_values[4]);
			mail_id = ((Sybase.PowerBuilder.PBString) l_select_values[5]);
			status_ind = ((Sybase.PowerBuilder.PBString) l_select_values[6]);
			terminate_ind = ((Sybase.PowerBuilder.PBString) l_select_values[7]);
			fax_no = ((Sybase.PowerBuilder.PBString) l_select_values[8]);
			div_code = ((Sybase.PowerBuilder.PBString) l_select_values[9]);
			dep_code = ((Sybase.PowerBuilder.PBString) l_select_values[10]);
			class_code = ((Sybase.PowerBuilder.PBString) l_select_values[11]);
			other_officer = ((Sybase.PowerBuilder.PBString) l_select_values[12]);
			mobile_no = ((Sybase.PowerBuilder.PBString) l_select_values[13]);
			computer_point = ((Sybase.PowerBuilder.PBString) l_select_values[14]);
			mail_client_type = ((Sybase.PowerBuilder.PBString) l_select_values[15]);
			security_group = ((Sybase.PowerBuilder.PBString) l_select_values[16]);
			// The fields are copied only when the application sqlca reports SQLCode 0; if no
			// sr_responsible row matches or the select fails, the result's name, contact and code
			// fields stay at their defaults.
			if ((bool) ((c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0)))) {
				l_user_options.surname = ((Sybase.PowerBuilder.PBString) surname);
				l_user_options.given_name = ((Sybase.PowerBuilder.PBString) given_names);
				l_user_options.telephone = ((Sybase.PowerBuilder.PBString) telephone);
				l_user_options.supervisor_code = ((Sybase.PowerBuilder.PBString) supervisor_code);
				l_user_options.user_id = ((Sybase.PowerBuilder.PBString) user_id2);
				l_user_options.mail_id = ((Sybase.PowerBuilder.PBString) mail_id);
				l_user_options.status_ind = ((Sybase.PowerBuilder.PBString) status_ind);
				l_user_options.terminate_ind = ((Sybase.PowerBuilder.PBString) terminate_ind);
				l_user_options.fax_no = ((Sybase.PowerBuilder.PBString) fax_no);
				l_user_options.div_code = ((Sybase.PowerBuilder.PBString) div_code);
				l_user_options.dep_code = ((Sybase.PowerBuilder.PBString) dep_code);
				l_user_options.class_code = ((Sybase.PowerBuilder.PBString) class_code);
				l_user_options.other_officer = ((Sybase.PowerBuilder.PBString) other_officer);
				l_user_options.mobile_no = ((Sybase.PowerBuilder.PBString) mobile_no);
				// The computer_point column is returned in the result's provider_no field.
				l_user_options.provider_no = ((Sybase.PowerBuilder.PBString) computer_point);
				l_user_options.mail_client_type = ((Sybase.PowerBuilder.PBString) mail_client_type);
				l_user_options.security_group = ((Sybase.PowerBuilder.PBString) security_group);
			}
			// The remaining lookups depend on the user_id read from sr_responsible; a null or
			// empty value skips them all, so user_disp gets no entries, not even the default "A"
			// and "C" ones.
			if ((bool) (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny) user_id2) | user_id2 == new Sybase.PowerBuilder.PBString("")))) {
				// Cursor over sr_user_options for that user id; only one fetch is made, so if
				// several rows match, only the first one fetched is used.
				c1 = new DBCursor("__DBVARPrefix_c1", new string[]{ "   select double_click_open,name_format,status_format,new_mail_ind,   new_if_i_add,new_if_assigned,new_filter_no,ass_mail_id,   ass_if_i_ass,ass_filter_no,esc_mail_ind,esc_if_i_ass,esc_filter_no,   grey_closed,start_window,centre_code,show_tooltips,received_code    from sr_user_options    where user_id = ",
					" " }, new Sybase.PowerBuilder.IPBValue[]{ user_id2 }, c__traveller.GetCurrentApplication().sqlca); 
				PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1);
				Sybase.PowerBuilder.IPBValue[] l_fetch_c1 = new Sybase.PowerBuilder.IPBValue[]{ double_click_open, name_format, status_format, new_mail_ind, new_if_i_add, new_if_assigned, new_filter_no, ass_mail_id, ass_if_i_ass, ass_filter_no, esc_mail_ind, esc_if_i_ass, esc_filter_no, grey_closed, start_window, centre_code, show_tooltips, received_code};
				// All eighteen columns default to string, and then slots 6, 9 and 12
				// (new_filter_no, ass_filter_no, esc_filter_no) are switched to long to match the
				// PBLong locals they are cast back to.
				Sybase.PowerBuilder.PBDataType[] l_fetch_c1_types = new_types(18, l_string_type);
				l_fetch_c1_types[6] = l_long_type;
				l_fetch_c1_types[9] = l_long_type;
				l_fetch_c1_types[12] = l_long_type;
				// The fetch writes into l_fetch_c1, so each local is reassigned from its slot
				// below; the indexes follow the column order of the cursor's select list.
				PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1, new Sybase.PowerBuilder.DB.DBStatement(new_output_vars(18), l_fetch_direction), l_fetch_c1_types, l_fetch_c1);
				double_click_open = ((Sybase.PowerBuilder.PBString) l_fetch_c1[0]);
				name_format = ((Sybase.PowerBuilder.PBString) l_fetch_c1[1]);
				status_format = ((Sybase.PowerBuilder.PBString) l_fetch_c1[2]);
				new_mail_ind = ((Sybase.PowerBuilder.PBString) l_fetch_c1[3]);
				new_if_i_add = ((Sybase.PowerBuilder.PBString) l_fetch_c1[4]);
				new_if_assigned = ((Sybase.PowerBuilder.PBString) l_fetch_c1[5]);
				new_filter_no = ((Sybase.PowerBuilder.PBLong) l_fetch_c1[6]);
				ass_mail_id = ((Sybase.PowerBuilder.PBString) l_fetch_c1[7]);
				ass_if_i_ass = ((Sybase.PowerBuilder.PBString) l_fetch_c1[8]);
				ass_filter_no = ((Sybase.PowerBuilder.PBLong) l_fetch_c1[9]);
				esc_mail_ind = ((Sybase.PowerBuilder.PBString) l_fetch_c1[10]);
				esc_if_i_ass = ((Sybase.PowerBuilder.PBString) l_fetch_c1[11]);
				esc_filter_no = ((Sybase.PowerBuilder.PBLong) l_fetch_c1[12]);
				grey_closed = ((Sybase.PowerBuilder.PBString) l_fetch_c1[13]);
				start_window = ((Sybase.PowerBuilder.PBString) l_fetch_c1[14]);
				centre_code = ((Sybase.PowerBuilder.PBString) l_fetch_c1[15]);
				show_tooltips = ((Sybase.PowerBuilder.PBString) l_fetch_c1[16]);
				received_code = ((Sybase.PowerBuilder.PBString) l_fetch_c1[17]);
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1);
				// The option fields are copied into the result only when the application sqlca
				// shows SQLCode 0 at this point; otherwise they keep their defaults.
				if ((bool) ((c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0)))) {
					l_user_options.double_click_open = ((Sybase.PowerBuilder.PBString) double_click_open);
					l_user_options.name_format = ((Sybase.PowerBuilder.PBString) name_format);
					l_user_options.status_format = ((Sybase.PowerBuilder.PBString) status_format);
					l_user_options.new_mail_ind = ((Sybase.PowerBuilder.PBString) new_mail_ind);
					l_user_options.new_if_i_add = ((Sybase.PowerBuilder.PBString) new_if_i_add);
					l_user_options.new_if_assigned = ((Sybase.PowerBuilder.PBString) new_if_assigned);
					l_user_options.new_filter_no = ((Sybase.PowerBuilder.PBLong) new_filter_no);
					l_user_options.ass_mail_id = ((Sybase.PowerBuilder.PBString) ass_mail_id);
					l_user_options.ass_if_i_ass = ((Sybase.PowerBuilder.PBString) ass_if_i_ass);
					l_user_options.ass_filter_no = ((Sybase.PowerBuilder.PBLong) ass_filter_no);
					l_user_options.esc_mail_ind = ((Sybase.PowerBuilder.PBString) esc_mail_ind);
					l_user_options.esc_if_i_ass = ((Sybase.PowerBuilder.PBString) esc_if_i_ass);
					l_user_options.esc_filter_no = ((Sybase.PowerBuilder.PBLong) esc_filter_no);
					l_user_options.grey_closed = ((Sybase.PowerBuilder.PBString) grey_closed);
					l_user_options.start_window = ((Sybase.PowerBuilder.PBString) start_window);
					l_user_options.centre_code = ((Sybase.PowerBuilder.PBString) centre_code);
					l_user_options.show_tooltips = ((Sybase.PowerBuilder.PBString) show_tooltips);
					l_user_options.received_code = ((Sybase.PowerBuilder.PBString) received_code);
				}
				// The global ACTION filter is the first row of sr_filters with filter_share 'G'
				// and filter_type 'ACTION'. Its number replaces a null or zero init_filter_no on
				// "A" rows and fills the appended default "A" entry.
				c3 = new DBCursor("__DBVARPrefix_c3", new string[]{ "select filter_no from sr_filters where filter_share = 'G' and filter_type = 'ACTION' " }, (Sybase.PowerBuilder.IPBValue[]) null, c__traveller.GetCurrentApplication().sqlca); 
				PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c3);
				Sybase.PowerBuilder.IPBValue[] l_fetch_c3 = new Sybase.PowerBuilder.IPBValue[]{ l_action_filter_no};
				// Only one row is fetched, so when several global ACTION filters exist, only the
				// first one returned is used.
				PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c3, new Sybase.PowerBuilder.DB.DBStatement(new_output_vars(1), l_fetch_direction), new_types(1, l_long_type), l_fetch_c3);
				l_action_filter_no = ((Sybase.PowerBuilder.PBLong) l_fetch_c3[0]);
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c3);
				// The global COMPLAINT filter is looked up the same way and plays the same part
				// for "C" rows and the default "C" entry.
				c4 = new DBCursor("__DBVARPrefix_c4", new string[]{ "select filter_no from sr_filters where filter_share = 'G' and filter_type = 'COMPLAINT' " }, (Sybase.PowerBuilder.IPBValue[]) null, c__traveller.GetCurrentApplication().sqlca); 
				PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c4);
				Sybase.PowerBuilder.IPBValue[] l_fetch_c4 = new Sybase.PowerBuilder.IPBValue[]{ l_complaint_filter_no};
				PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c4, new Sybase.PowerBuilder.DB.DBStatement(new_output_vars(1), l_fetch_direction), new_types(1, l_long_type), l_fetch_c4);
				l_complaint_filter_no = ((Sybase.PowerBuilder.PBLong) l_fetch_c4[0]);
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c4);
				// Cursor over every sr_user_display row for the user, with 52 columns:
				// window_type, init_filter_no, then fld_no_01 to fld_no_50.
				c2 = new DBCursor("__DBVARPrefix_c2", new string[]{ "   select window_type,init_filter_no,fld_no_01,fld_no_02,fld_no_03,fld_no_04,fld_no_05,   fld_no_06,fld_no_07,fld_no_08,fld_no_09,fld_no_10,   fld_no_11,fld_no_12,fld_no_13,fld_no_14,fld_no_15,   fld_no_16,fld_no_17,fld_no_18,fld_no_19,fld_no_20,   fld_no_21,fld_no_22,fld_no_23,fld_no_24,fld_no_25,   fld_no_26,fld_no_27,fld_no_28,fld_no_29,fld_no_30,   fld_no_31,fld_no_32,fld_no_33,fld_no_34,fld_no_35,   fld_no_36,fld_no_37,fld_no_38,fld_no_39,fld_no_40,   fld_no_41,fld_no_42,fld_no_43,fld_no_44,fld_no_45,   fld_no_46,fld_no_47,fld_no_48,fld_no_49,fld_no_50    from sr_user_display    where user_id = ",
					" " }, new Sybase.PowerBuilder.IPBValue[]{ user_id2 }, c__traveller.GetCurrentApplication().sqlca); 
				PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c2);
				// Fetches one row per pass and stops after the first fetch that leaves SQLCode
				// nonzero, such as the end of the rows; a row is stored only when its fetch gave
				// SQLCode 0.
				while (true) {
					// The output array is rebuilt on each pass from the current locals in
					// select-list order, and init_filter_no lands in l_filter_no.
					Sybase.PowerBuilder.IPBValue[] l_fetch_c2 = new Sybase.PowerBuilder.IPBValue[]{ window_type, l_filter_no, fld_no_01, fld_no_02, fld_no_03, fld_no_04, fld_no_05, fld_no_06, fld_no_07, fld_no_08, fld_no_09, fld_no_10, fld_no_11, fld_no_12, fld_no_13, fld_no_14, fld_no_15, fld_no_16, fld_no_17, fld_no_18, fld_no_19, fld_no_20, fld_no_21, fld_no_22, fld_no_23, fld_no_24, fld_no_25, fld_no_26, fld_no_27, fld_no_28, fld_no_29, fld_no_30, fld_no_31, fld_no_32, fld_no_33, fld_no_34, fld_no_35, fld_no_36, fld_no_37, fld_no_38, fld_no_39, fld_no_40, fld_no_41, fld_no_42, fld_no_43, fld_no_44, fld_no_45, fld_no_46, fld_no_47, fld_no_48, fld_no_49, fld_no_50};
					// Only slot 1, init_filter_no, is long; the other 51 slots are strings.
					Sybase.PowerBuilder.PBDataType[] l_fetch_c2_types = new_types(52, l_string_type);
					l_fetch_c2_types[1] = l_long_type;
					// The fetch writes into l_fetch_c2, and the following lines reassign the
					// locals from its slots.
					PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c2, new Sybase.PowerBuilder.DB.DBStatement(new_output_vars(52), l_fetch_direction), l_fetch_c2_types, l_fetch_c2);
					window_type = ((Sybase.PowerBuilder.PBString) l_fetch_c2[0]);
					l_filter_no = ((Sybase.PowerBuilder.PBLong) l_fetch_c2[1]);
					fld_no_01 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[2]);
					fld_no_02 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[3]);
					fld_no_03 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[4]);
					fld_no_04 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[5]);
					fld_no_05 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[6]);
					fld_no_06 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[7]);
					fld_no_07 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[8]);
					fld_no_08 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[9]);
					fld_no_09 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[10]);
					fld_no_10 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[11]);
					fld_no_11 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[12]);
					fld_no_12 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[13]);
					fld_no_13 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[14]);
					fld_no_14 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[15]);
					fld_no_15 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[16]);
					fld_no_16 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[17]);
					fld_no_17 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[18]);
					fld_no_18 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[19]);
					fld_no_19 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[20]);
					fld_no_20 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[21]);
					fld_no_21 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[22]);
					fld_no_22 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[23]);
					fld_no_23 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[24]);
					fld_no_24 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[25]);
					fld_no_25 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[26]);
					fld_no_26 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[27]);
					fld_no_27 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[28]);
					fld_no_28 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[29]);
					fld_no_29 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[30]);
					fld_no_30 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[31]);
					fld_no_31 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[32]);
					fld_no_32 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[33]);
					fld_no_33 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[34]);
					fld_no_34 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[35]);
					fld_no_35 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[36]);
					fld_no_36 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[37]);
					fld_no_37 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[38]);
					fld_no_38 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[39]);
					fld_no_39 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[40]);
					fld_no_40 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[41]);
					fld_no_41 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[42]);
					fld_no_42 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[43]);
					fld_no_43 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[44]);
					fld_no_44 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[45]);
					fld_no_45 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[46]);
					fld_no_46 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[47]);
					fld_no_47 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[48]);
					fld_no_48 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[49]);
					fld_no_49 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[50]);
					fld_no_50 = ((Sybase.PowerBuilder.PBString) l_fetch_c2[51]);
					// Each successful fetch bumps l_cnt before the row is stored, so the rows go
					// to positions 1, 2, 3 and so on, in fetch order.
					if ((bool) ((c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0)))) {
						l_cnt++;
						// A null or zero init_filter_no is replaced with the global filter for its
						// window type: an "A" row with filter 0 gets l_action_filter_no, a "C" row
						// gets l_complaint_filter_no, and any other type keeps its null or zero.
						// The flag for "A" or "C" is set on both branches.
						if ((bool) ((Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny) l_filter_no) | l_filter_no == new Sybase.PowerBuilder.PBLong(0)))) {
							if ((bool) ((window_type == new Sybase.PowerBuilder.PBString("A")))) {
								l_filter_no = ((Sybase.PowerBuilder.PBLong) l_action_filter_no);
								l_updatepasswd = new Sybase.PowerBuilder.PBBoolean(true);
							}
							else if ((bool) ((window_type == new Sybase.PowerBuilder.PBString("C")))) {
								l_filter_no = ((Sybase.PowerBuilder.PBLong) l_complaint_filter_no);
								l_updatepassmeth = new Sybase.PowerBuilder.PBBoolean(true);
							}
						}
						else {
							// A row with its own filter number keeps that number; only the
							// seen-flag for "A" or "C" is set.
							if ((bool) ((window_type == new Sybase.PowerBuilder.PBString("A")))) {
								l_updatepasswd = new Sybase.PowerBuilder.PBBoolean(true);
							}
							if ((bool) ((window_type == new Sybase.PowerBuilder.PBString("C")))) {
								l_updatepassmeth = new Sybase.PowerBuilder.PBBoolean(true);
							}
						}
						// Every column is copied into the reused l_user_display, which is then
						// passed through PBClone and stored in user_disp at position l_cnt. All
						// fields are overwritten on each pass, so nothing carries over from the
						// previous row.
						l_user_display.window_type = ((Sybase.PowerBuilder.PBString) window_type);
						l_user_display.init_filter_no = ((Sybase.PowerBuilder.PBLong) l_filter_no);
						l_user_display.fld_no_01 = ((Sybase.PowerBuilder.PBString) fld_no_01);
						l_user_display.fld_no_02 = ((Sybase.PowerBuilder.PBString) fld_no_02);
						l_user_display.fld_no_03 = ((Sybase.PowerBuilder.PBString) fld_no_03);
						l_user_display.fld_no_04 = ((Sybase.PowerBuilder.PBString) fld_no_04);
						l_user_display.fld_no_05 = ((Sybase.PowerBuilder.PBString) fld_no_05);
						l_user_display.fld_no_06 = ((Sybase.PowerBuilder.PBString) fld_no_06);
						l_user_display.fld_no_07 = ((Sybase.PowerBuilder.PBString) fld_no_07);
						l_user_display.fld_no_08 = ((Sybase.PowerBuilder.PBString) fld_no_08);
						l_user_display.fld_no_09 = ((Sybase.PowerBuilder.PBString) fld_no_09);
						l_user_display.fld_no_10 = ((Sybase.PowerBuilder.PBString) fld_no_10);
						l_user_display.fld_no_11 = ((Sybase.PowerBuilder.PBString) fld_no_11);
						l_user_display.fld_no_12 = ((Sybase.PowerBuilder.PBString) fld_no_12);
						l_user_display.fld_no_13 = ((Sybase.PowerBuilder.PBString) fld_no_13);
						l_user_display.fld_no_14 = ((Sybase.PowerBuilder.PBString) fld_no_14);
						l_user_display.fld_no_15 = ((Sybase.PowerBuilder.PBString) fld_no_15);
						l_user_display.fld_no_16 = ((Sybase.PowerBuilder.PBString) fld_no_16);
						l_user_display.fld_no_17 = ((Sybase.PowerBuilder.PBString) fld_no_17);
						l_user_display.fld_no_18 = ((Sybase.PowerBuilder.PBString) fld_no_18);
						l_user_display.fld_no_19 = ((Sybase.PowerBuilder.PBString) fld_no_19);
						l_user_display.fld_no_20 = ((Sybase.PowerBuilder.PBString) fld_no_20);
						l_user_display.fld_no_21 = ((Sybase.PowerBuilder.PBString) fld_no_21);
						l_user_display.fld_no_22 = ((Sybase.PowerBuilder.PBString) fld_no_22);
						l_user_display.fld_no_23 = ((Sybase.PowerBuilder.PBString) fld_no_23);
						l_user_display.fld_no_24 = ((Sybase.PowerBuilder.PBString) fld_no_24);
						l_user_display.fld_no_25 = ((Sybase.PowerBuilder.PBString) fld_no_25);
						l_user_display.fld_no_26 = ((Sybase.PowerBuilder.PBString) fld_no_26);
						l_user_display.fld_no_27 = ((Sybase.PowerBuilder.PBString) fld_no_27);
						l_user_display.fld_no_28 = ((Sybase.PowerBuilder.PBString) fld_no_28);
						l_user_display.fld_no_29 = ((Sybase.PowerBuilder.PBString) fld_no_29);
						l_user_display.fld_no_30 = ((Sybase.PowerBuilder.PBString) fld_no_30);
						l_user_display.fld_no_31 = ((Sybase.PowerBuilder.PBString) fld_no_31);
						l_user_display.fld_no_32 = ((Sybase.PowerBuilder.PBString) fld_no_32);
						l_user_display.fld_no_33 = ((Sybase.PowerBuilder.PBString) fld_no_33);
						l_user_display.fld_no_34 = ((Sybase.PowerBuilder.PBString) fld_no_34);
						l_user_display.fld_no_35 = ((Sybase.PowerBuilder.PBString) fld_no_35);
						l_user_display.fld_no_36 = ((Sybase.PowerBuilder.PBString) fld_no_36);
						l_user_display.fld_no_37 = ((Sybase.PowerBuilder.PBString) fld_no_37);
						l_user_display.fld_no_38 = ((Sybase.PowerBuilder.PBString) fld_no_38);
						l_user_display.fld_no_39 = ((Sybase.PowerBuilder.PBString) fld_no_39);
						l_user_display.fld_no_40 = ((Sybase.PowerBuilder.PBString) fld_no_40);
						l_user_display.fld_no_41 = ((Sybase.PowerBuilder.PBString) fld_no_41);
						l_user_display.fld_no_42 = ((Sybase.PowerBuilder.PBString) fld_no_42);
						l_user_display.fld_no_43 = ((Sybase.PowerBuilder.PBString) fld_no_43);
						l_user_display.fld_no_44 = ((Sybase.PowerBuilder.PBString) fld_no_44);
						l_user_display.fld_no_45 = ((Sybase.PowerBuilder.PBString) fld_no_45);
						l_user_display.fld_no_46 = ((Sybase.PowerBuilder.PBString) fld_no_46);
						l_user_display.fld_no_47 = ((Sybase.PowerBuilder.PBString) fld_no_47);
						l_user_display.fld_no_48 = ((Sybase.PowerBuilder.PBString) fld_no_48);
						l_user_display.fld_no_49 = ((Sybase.PowerBuilder.PBString) fld_no_49);
						l_user_display.fld_no_50 = ((Sybase.PowerBuilder.PBString) fld_no_50);
						((Sybase.PowerBuilder.PBArray) l_user_options.user_disp)[l_user_options.user_disp.Extend((int) l_cnt)] = ((c__user_display) Sybase.PowerBuilder.PBSystemFunctions.PBClone(l_user_display));
					}
					// Checked after every fetch, whether or not the row was stored; a failing
					// first fetch ends the loop with no entries.
					if ((bool) ((c__traveller.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0)))) break;
				}
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c2);
				// If no "A" row was stored, one more entry is appended with only window_type "A"
				// and the global action filter assigned; e.g. with two stored rows "B" and "C",
				// l_cnt becomes 3 and element 3 is the "A" default.
				if ((bool) ((l_updatepasswd == new Sybase.PowerBuilder.PBBoolean(false)))) {
					// l_cnt is incremented once, and both assignments below pass that same
					// position to Extend, so they fill the same new element.
					l_cnt++;
					((c__user_display) ((Sybase.PowerBuilder.PBArray) l_user_options.user_disp)[l_user_options.user_disp.Extend((int) l_cnt)]).window_type = new Sybase.PowerBuilder.PBString("A");
					((c__user_display) ((Sybase.PowerBuilder.PBArray) l_user_options.user_disp)[l_user_options.user_disp.Extend((int) l_cnt)]).init_filter_no = ((Sybase.PowerBuilder.PBLong) l_action_filter_no);
				}
				// A "C" default entry is appended in the same way when no "C" row was stored; it
				// follows the "A" default if both are missing, so a user with no display rows gets
				// element 1 "A" and element 2 "C".
				if ((bool) ((l_updatepassmeth == new Sybase.PowerBuilder.PBBoolean(false)))) {
					l_cnt++;
					((c__user_display) ((Sybase.PowerBuilder.PBArray) l_user_options.user_disp)[l_user_options.user_disp.Extend((int) l_cnt)]).window_type = new Sybase.PowerBuilder.PBString("C");
					((c__user_display) ((Sybase.PowerBuilder.PBArray) l_user_options.user_disp)[l_user_options.user_disp.Extend((int) l_cnt)]).init_filter_no = ((Sybase.PowerBuilder.PBLong) l_complaint_filter_no);
				}
			}
		}
		// Runs on both paths: Pos looks for "database" in the login message, and a result of 0,
		// meaning the word is absent, leads to PBSQL.Stop on the application sqlca; a message that
		// contains the word leaves the transaction as it is.
		l_boolean = ((Sybase.PowerBuilder.PBLong) Sybase.PowerBuilder.PBSystemFunctions.Pos(ws_message, new Sybase.PowerBuilder.PBString("database")));
		if ((bool) ((l_boolean == new Sybase.PowerBuilder.PBInt(0)))) {
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		// On a failed login the result carries only ws_status and ws_message; on the success path
		// neither of them is set here.
		return l_user_options;
	}
}
