public partial class c__ws_elrilin_action : Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// Checks user_id and password, then builds one SELECT over sr_assigned_to and its joined
	/// tables, runs it as a dynamic cursor and returns each fetched row as an entry of
	/// ai_actions.action_intray_det. The WHERE text comes from one of two paths: filter_no 0 picks
	/// a built-in preset by filter_name, and any other filter_no loads a saved row from sr_filters
	/// and decodes it. A non-empty data_group adds a join and a condition on top of either path. A
	/// failed login does no database work.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("ws_get_action_intray_v5", Sybase.PowerBuilder.PBModifier.Public)]
	public virtual c__action_intray_list ws_get_action_intray_v5(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBString data_group, Sybase.PowerBuilder.PBLong filter_no, Sybase.PowerBuilder.PBDate from_date, Sybase.PowerBuilder.PBDate to_date, Sybase.PowerBuilder.PBString filter_name)
	{
		Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;

		Sybase.PowerBuilder.PBLong filter_provider_no = Sybase.PowerBuilder.PBLong.DefaultValue;

		Sybase.PowerBuilder.PBLong request_id = Sybase.PowerBuilder.PBLong.DefaultValue;

		// officer_count has two jobs: it counts officers fetched into group_officers, and it is
		// later reset to 1 and reused as the loop index when those officers are joined into
		// select_responsible.
		Sybase.PowerBuilder.PBLong officer_count = Sybase.PowerBuilder.PBLong.DefaultValue;

		Sybase.PowerBuilder.PBLong action_id = Sybase.PowerBuilder.PBLong.DefaultValue;

		Sybase.PowerBuilder.PBLong address_id = Sybase.PowerBuilder.PBLong.DefaultValue;

		Sybase.PowerBuilder.PBLong location_id = Sybase.PowerBuilder.PBLong.DefaultValue;

		// detail_cnt counts rows already stored in ai_actions.action_intray_det and gives the
		// 1-based slot for the next one; it is only incremented after a fetch that returned
		// SQLCode 0.
		Sybase.PowerBuilder.PBLong detail_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;

		// and_pos holds the 1-based position of the first "and" in where_string, so the leading
		// connector can be cut off before " WHERE " is put in front.
		Sybase.PowerBuilder.PBLong and_pos = Sybase.PowerBuilder.PBLong.DefaultValue;

		// sqlcode keeps the main cursor's fetch result, taken straight after each fetch. The
		// per-row lookups report through otrans_action.SQLCode, so they cannot change the loop's
		// end test.
		Sybase.PowerBuilder.PBLong sqlcode = Sybase.PowerBuilder.PBLong.DefaultValue;

		Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString filter_data = Sybase.PowerBuilder.PBString.DefaultValue;

		// filter_values receives the decoded list from a saved filter's filter_data; positions 1
		// to 25 are read by fixed index, and position 9 is not read.
		Sybase.PowerBuilder.PBUnboundedStringArray filter_values = new Sybase.PowerBuilder.PBUnboundedStringArray();

		Sybase.PowerBuilder.PBString responsible_code = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString level_no = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString computer_point = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString division = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString department = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString filter_responsible = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString finalised_filter = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString time_filter = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString text_dep = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString priority = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString action_format = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString provider = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString notified_filter = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString text_responsible = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString text_reason_code = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString lang_code = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString status = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString service = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString request_type = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString function_type = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString reason_filter = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString outcome_filter = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString date_type = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString date_field = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString filter_share = Sybase.PowerBuilder.PBString.DefaultValue;

		// group_officers collects the officer_code values of a group when a shared filter asks for
		// every user in it; its entries are later quoted and joined into select_responsible.
		Sybase.PowerBuilder.PBUnboundedStringArray group_officers = new Sybase.PowerBuilder.PBUnboundedStringArray();

		// lookup_value is a scratch target shared by the group-officer fetch and the per-row name
		// lookups. After a failed lookup the code stores an empty string and does not use whatever
		// lookup_value still held.
		Sybase.PowerBuilder.PBString lookup_value = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString group_code = Sybase.PowerBuilder.PBString.DefaultValue;

		// where_string collects conditions that each start with " and ". Just before the SQL runs,
		// the first " and" is stripped and " WHERE " is put in front.
		Sybase.PowerBuilder.PBString where_string = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString select_string = Sybase.PowerBuilder.PBString.DefaultValue;

		// select_responsible becomes a comma-separated list of quoted officer codes, for example
		// 'A1', 'B2'. It is used inside IN ( ... ) when filter_responsible is "*group*".
		Sybase.PowerBuilder.PBString select_responsible = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString in_time_ind = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString escalated_ind = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString finalised_ind = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString work_order_ind = Sybase.PowerBuilder.PBString.DefaultValue;

		// dbms_type, read from sr_parameters, picks the form of date literal: "O" gives TO_DATE
		// calls, and any other value gives plain 'yyyy-mm-dd' strings.
		Sybase.PowerBuilder.PBString dbms_type = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString system_type = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString system_name = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString assign_name = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString customer_surname = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString customer_given_name = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString service_code = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString provider_no = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString provider_notified = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString officer_surname = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString officer_given_name = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString division_code = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString refer_no = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString officer_user_id = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString posted_ind = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString customer_house_no = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString customer_street_name = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString customer_street_type = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString customer_locality_name = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString location_house_no = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString location_street_name = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString location_street_type = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString location_locality_name = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString status_code = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString request_description = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString location_house_suffix = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString customer_gis_x_coord = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString customer_gis_y_coord = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString location_gis_x_coord = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString location_gis_y_coord = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString facility_name = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString show_last_comment = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString action_comment = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString outcome_code = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString reason_assigned = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString officer_code = Sybase.PowerBuilder.PBString.DefaultValue;

		// today_string is today's date as yyyy-mm-dd followed by " 00:00:00". Only the presets use
		// it, so their date tests compare against midnight at the start of today.
		Sybase.PowerBuilder.PBString today_string = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString received_code = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString received_name = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBDate inc_from_date = Sybase.PowerBuilder.PBDate.DefaultValue;

		Sybase.PowerBuilder.PBDate inc_to_date = Sybase.PowerBuilder.PBDate.DefaultValue;

		Sybase.PowerBuilder.PBDateTime assign_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;

		Sybase.PowerBuilder.PBDateTime assign_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;

		Sybase.PowerBuilder.PBDateTime due_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;

		Sybase.PowerBuilder.PBDateTime due_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;

		Sybase.PowerBuilder.PBDateTime request_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;

		Sybase.PowerBuilder.PBDateTime request_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;

		Sybase.PowerBuilder.PBDateTime outcome_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;

		Sybase.PowerBuilder.PBBoolean validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;

		// otrans_action is a second transaction object, connected with the same settings as the
		// application's sqlca. The setting reads and the main cursor run on sqlca, while the
		// per-row name lookups and helper calls run on otrans_action.
		Sybase.PowerBuilder.PBTransaction otrans_action = null;

		// c__action_intray_list
		c__action_intray_list ai_actions = (c__action_intray_list)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__action_intray_list));

		// c__action_intray_details
		c__action_intray_details ai_action_details = (c__action_intray_details)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__action_intray_details));

		// c__login_result
		c__login_result ai_login_result = (c__login_result)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__login_result));

		// Cursor over sr_serv_offs, used only when a filter shared as "R" selects every officer of
		// its group.
		Sybase.PowerBuilder.DB.DBCursor tmp__DBVARPrefix_c1_cursor = null;

		// Dynamic cursor bound to the application's sqlsa; it runs the SELECT text assembled in
		// select_string.
		Sybase.PowerBuilder.DB.DBCursor my_cursor = null;

		ai_login_result = (c__login_result)Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));

		validated = ai_login_result.validated;

		ws_status = ai_login_result.ws_status;

		ws_message = ai_login_result.ws_message;


		// On a failed login the list carries only the login status and message. No transaction is
		// opened and no rows are added to action_intray_det.
		if (validated == new Sybase.PowerBuilder.PBBoolean(false))
		{
			ai_actions.ws_status = ws_status;

			ai_actions.ws_message = ws_message;
		}
		else
		{
			// Start the database transaction
			otrans_action = (Sybase.PowerBuilder.PBTransaction)base.CreateInstance(typeof(Sybase.PowerBuilder.PBTransaction));

			// The new transaction takes DBMS, Database, ServerName and DBParm from sqlca. Start
			// then connects it. The matching Stop at the end runs only after the main cursor is
			// closed.
			otrans_action.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			otrans_action.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			otrans_action.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			otrans_action.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			Sybase.PowerBuilder.DB.PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, otrans_action, c__traveller.GetCurrentApplication().FreeDBLibraries);

			//select dbms_type into :dbms_type from sr_parameters ;

			{
				Sybase.PowerBuilder.IPBValue[] dbms_type_select_values = new Sybase.PowerBuilder.IPBValue[1];

				dbms_type_select_values[0] = dbms_type;

				// Reads the single dbms_type setting. This read and the setting reads after it run
				// on sqlca and do not check SQLCode, so if no row is found the variable keeps its
				// previous value.
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select dbms_type     from sr_parameters " }, (Sybase.PowerBuilder.IPBValue[])null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), null, dbms_type_select_values, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.STRING }, c__traveller.GetCurrentApplication().sqlca);

				dbms_type = (Sybase.PowerBuilder.PBString)dbms_type_select_values[0];

			}

			//select responsible_code, level_no, computer_point into :responsible_code, :level_no, :computer_point from sr_responsible where upper (user_id)= upper (:user_id) ;

			{
				Sybase.PowerBuilder.IPBValue[] officer_select_values = new Sybase.PowerBuilder.IPBValue[3];

				officer_select_values[0] = responsible_code;

				officer_select_values[1] = level_no;

				officer_select_values[2] = computer_point;

				// Finds the caller's officer row by comparing user ids in upper case, so letter
				// case does not matter. responsible_code feeds the presets and the "*rstew*"
				// substitution; level_no and computer_point decide the provider criterion on the
				// saved-filter path.
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select responsible_code,level_no,computer_point     from sr_responsible    where upper (user_id)= upper (", ")" }, new Sybase.PowerBuilder.IPBValue[] { user_id }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { user_id }, officer_select_values, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING }, c__traveller.GetCurrentApplication().sqlca);

				responsible_code = (Sybase.PowerBuilder.PBString)officer_select_values[0];

				level_no = (Sybase.PowerBuilder.PBString)officer_select_values[1];

				computer_point = (Sybase.PowerBuilder.PBString)officer_select_values[2];

			}

			//select ini_data into :system_type from sr_elrilin_ini where upper (ini_group)='APPLICATION'  and upper (ini_name)='SYSTEMTYPE' ;

			{
				Sybase.PowerBuilder.IPBValue[] system_type_select_values = new Sybase.PowerBuilder.IPBValue[1];

				system_type_select_values[0] = system_type;

				// system_type comes from the APPLICATION / SYSTEMTYPE entry of sr_elrilin_ini,
				// with both group and name compared in upper case.
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select ini_data     from sr_elrilin_ini    where upper (ini_group)= 'APPLICATION'    and upper (ini_name)= 'SYSTEMTYPE' " }, (Sybase.PowerBuilder.IPBValue[])null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), null, system_type_select_values, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.STRING }, c__traveller.GetCurrentApplication().sqlca);

				system_type = (Sybase.PowerBuilder.PBString)system_type_select_values[0];

			}

			// A null or empty system_type falls back to "S", so the sr_site_setup lookup below
			// always has a key.
			if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)system_type) | system_type == new Sybase.PowerBuilder.PBString(""))
			{
				system_type = new Sybase.PowerBuilder.PBString("S");
			}

			//select t_entity into :system_name from sr_site_setup where system_code = :system_type ;

			{
				Sybase.PowerBuilder.IPBValue[] system_name_select_values = new Sybase.PowerBuilder.IPBValue[1];

				system_name_select_values[0] = system_name;

				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select t_entity     from sr_site_setup    where system_code = ", " " }, new Sybase.PowerBuilder.IPBValue[] { system_type }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { system_type }, system_name_select_values, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.STRING }, c__traveller.GetCurrentApplication().sqlca);

				system_name = (Sybase.PowerBuilder.PBString)system_name_select_values[0];

			}

			// system_name falls back to "REQUEST" when sr_site_setup gives no usable t_entity. Its
			// only use here is to recognise the "<system name> TYPE" date field; with the
			// fallback, a date_field of "Request Type" selects date_notified.
			if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)system_name) | system_name == new Sybase.PowerBuilder.PBString(""))
			{
				system_name = new Sybase.PowerBuilder.PBString("REQUEST");
			}

			//select ini_data into :show_last_comment from sr_elrilin_ini where upper (ini_group)='APPLICATION'  and upper (ini_name)='SHOWLASTACTIONCOMMENT' ;

			{
				Sybase.PowerBuilder.IPBValue[] show_last_comment_select_values = new Sybase.PowerBuilder.IPBValue[1];

				show_last_comment_select_values[0] = show_last_comment;

				// show_last_comment is read once and handed unchanged to f_get_first_actn_note for
				// every row; no default is applied when the ini entry is missing.
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select ini_data     from sr_elrilin_ini    where upper (ini_group)= 'APPLICATION'    and upper (ini_name)= 'SHOWLASTACTIONCOMMENT' " }, (Sybase.PowerBuilder.IPBValue[])null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), null, show_last_comment_select_values, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.STRING }, c__traveller.GetCurrentApplication().sqlca);

				show_last_comment = (Sybase.PowerBuilder.PBString)show_last_comment_select_values[0];

			}

			// filter_no 0 selects the built-in presets keyed by filter_name; any other value loads
			// the sr_filters row with that filter_no.
			if (filter_no == (Sybase.PowerBuilder.PBLong)0)
			{
				today_string = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)Sybase.PowerBuilder.PBSystemFunctions.Today(), new Sybase.PowerBuilder.PBString("yyyy-mm-dd")) + new Sybase.PowerBuilder.PBString(" 00:00:00");

				// Every preset starts from the caller's own unfinished assignments:
				// responsible_code matches and finalised_ind is 'N'. The branches below add to
				// this text, except COMPLETED and CREATED, which replace it.
				where_string = where_string + new Sybase.PowerBuilder.PBString(" and sr_assigned_to.responsible_code = '") + sql_text(responsible_code) + new Sybase.PowerBuilder.PBString("' and sr_assigned_to.finalised_ind = 'N' ");

				// filter_name is compared in upper case, so "Over Due" and "OVER DUE" pick the
				// same preset. "MY UNFINISHED" and any unrecognised name keep just the base
				// condition.
				Sybase.PowerBuilder.PBString upper_filter_name = Sybase.PowerBuilder.PBSystemFunctions.Upper(filter_name);

				if (!(upper_filter_name == new Sybase.PowerBuilder.PBString("MY UNFINISHED")))
				{
					if (upper_filter_name == new Sybase.PowerBuilder.PBString("OVER DUE"))
					{
						// OVER DUE compares booked_time against the server's current time from
						// GetDate(), not against today_string.
						where_string = where_string + new Sybase.PowerBuilder.PBString(" and sr_assigned_to.booked_time <= GetDate() ");
					}
					else if (upper_filter_name == new Sybase.PowerBuilder.PBString("ESCALATED"))
					{
						where_string = where_string + new Sybase.PowerBuilder.PBString(" and sr_assigned_to.escalated_ind = 'Y' ");
					}
					else if (upper_filter_name == new Sybase.PowerBuilder.PBString("DUE TODAY"))
					{
						// DUE TODAY needs booked_date to equal today's midnight exactly, so only
						// booked_date values without a time part match.
						where_string = where_string + new Sybase.PowerBuilder.PBString(" and sr_assigned_to.booked_date = '") + today_string + new Sybase.PowerBuilder.PBString("' ");
					}
					else if (upper_filter_name == new Sybase.PowerBuilder.PBString("DUE 1-5 DAYS"))
					{
						// DUE 1-5 DAYS is an inclusive window. With T as today's midnight, it
						// keeps booked_date from DateAdd(day,1,T) up to DateAdd(day,5,T), which
						// covers tomorrow and the four days after it. Today stays with DUE TODAY.
						where_string = where_string + new Sybase.PowerBuilder.PBString(" and sr_assigned_to.booked_date >= DateAdd(day,1,'") + today_string + new Sybase.PowerBuilder.PBString("') ") + new Sybase.PowerBuilder.PBString(" and sr_assigned_to.booked_date <= DateAdd(day,5,'") + today_string + new Sybase.PowerBuilder.PBString("') ");
					}
					else if (upper_filter_name == new Sybase.PowerBuilder.PBString("DUE 6+ DAYS"))
					{
						// This preset takes dates from today plus 6 days on, so a booking
						// exactly six days out matches this preset.
						where_string = where_string + new Sybase.PowerBuilder.PBString(" and sr_assigned_to.booked_date >= DateAdd(day,6, '") + today_string + new Sybase.PowerBuilder.PBString("')");
					}
					else if (upper_filter_name == new Sybase.PowerBuilder.PBString("COMPLETED"))
					{
						// COMPLETED replaces the base text. It keeps the caller's responsible_code
						// but requires finalised_ind 'Y' and an outcome_date equal to today's
						// midnight.
						where_string = new Sybase.PowerBuilder.PBString(" and sr_assigned_to.responsible_code ='") + sql_text(responsible_code) + new Sybase.PowerBuilder.PBString("' and sr_assigned_to.finalised_ind = 'Y' and sr_assigned_to.outcome_date = '") + today_string + new Sybase.PowerBuilder.PBString("' ");
					}
					else if (upper_filter_name == new Sybase.PowerBuilder.PBString("CREATED"))
					{
						// CREATED also replaces the base text and keeps only assigned_date equal
						// to today's midnight. There is no condition on responsible_code or
						// finalised_ind, so rows for every officer qualify.
						where_string = new Sybase.PowerBuilder.PBString(" and sr_assigned_to.assigned_date = '") + today_string + new Sybase.PowerBuilder.PBString("' ");
					}
				}

				// Added after every preset. It limits the left-joined sr_req_det_texts rows to
				// part 1, and the is null test still lets requests with no text row through.
				where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_req_det_texts.part_no = 1 or sr_req_det_texts.part_no is null)");

			}
			else
			{
				//select filter_data, filter_share, group_code into :filter_data, :filter_share, :group_code from sr_filters where filter_no = :filter_no ;

				{
					Sybase.PowerBuilder.IPBValue[] filter_select_values = new Sybase.PowerBuilder.IPBValue[3];

					filter_select_values[0] = filter_data;

					filter_select_values[1] = filter_share;

					filter_select_values[2] = group_code;

					// Loads the saved filter's encoded criteria, its share mode and its group
					// code, with filter_no bound into the statement.
					Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select filter_data,filter_share,group_code     from sr_filters    where filter_no = ", " " }, new Sybase.PowerBuilder.IPBValue[] { filter_no }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { filter_no }, filter_select_values, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING }, c__traveller.GetCurrentApplication().sqlca);

					filter_data = (Sybase.PowerBuilder.PBString)filter_select_values[0];

					filter_share = (Sybase.PowerBuilder.PBString)filter_select_values[1];

					group_code = (Sybase.PowerBuilder.PBString)filter_select_values[2];

				}

				// If the filter row is not found or the read fails, none of the saved criteria are
				// applied. where_string keeps its starting value, so only data_group, if given,
				// narrows the result.
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)0)
				{
					// f_decode_parameter_string fills filter_values by reference from filter_data.
					// Criteria are read only when at least one entry comes back, and the reads by
					// fixed index up to 25 assume the list holds that many entries.
					c__f_decode_parameter_string.f_decode_parameter_string(ref filter_values, filter_data);

					if (Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)filter_values) > (Sybase.PowerBuilder.PBLong)0)
					{
						//select ini_data into :work_order_ind from sr_elrilin_ini where upper (ini_group)='APPLICATION'  and upper (ini_name)='INCLUDEWORKORDERS' ;

						{
							Sybase.PowerBuilder.IPBValue[] work_order_select_values = new Sybase.PowerBuilder.IPBValue[1];

							work_order_select_values[0] = work_order_ind;

							// work_order_ind is read only on this path. A missing entry becomes
							// "N", which later adds the action_format <> 'W' condition; the
							// presets never add that condition.
							Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select ini_data     from sr_elrilin_ini    where upper (ini_group)= 'APPLICATION'    and upper (ini_name)= 'INCLUDEWORKORDERS' " }, (Sybase.PowerBuilder.IPBValue[])null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), null, work_order_select_values, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.STRING }, c__traveller.GetCurrentApplication().sqlca);

							work_order_ind = (Sybase.PowerBuilder.PBString)work_order_select_values[0];

						}

						if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)work_order_ind))
						{
							work_order_ind = new Sybase.PowerBuilder.PBString("N");
						}

						// Slot layout of the decoded list: 1 division, 2 department, 3
						// responsible, 4 finalised, 5 time, 6 text_dep, 7 provider number, 8
						// priority, 10 and 11 dates, 12 provider, 13 notified, 14 text
						// responsible, 15 request id, 16 reason code, 17 language, 18 status, 19
						// service, 20 request type, 21 function, 22 reason, 23 outcome, 24 date
						// type, 25 date field. A change to the encoding means changing every index
						// here.
						division = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)filter_values)[(Sybase.PowerBuilder.PBLong)1];

						department = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)filter_values)[(Sybase.PowerBuilder.PBLong)2];

						filter_responsible = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)filter_values)[(Sybase.PowerBuilder.PBLong)3];

						// The marker "*rstew*" in the responsible slot is replaced by the caller's
						// own responsible_code, so one saved filter resolves to whichever officer
						// runs it.
						if (filter_responsible == new Sybase.PowerBuilder.PBString("*rstew*"))
						{
							filter_responsible = responsible_code;
						}

						finalised_filter = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)filter_values)[(Sybase.PowerBuilder.PBLong)4];

						time_filter = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)filter_values)[(Sybase.PowerBuilder.PBLong)5];

						text_dep = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)filter_values)[(Sybase.PowerBuilder.PBLong)6];

						filter_provider_no = Sybase.PowerBuilder.PBSystemFunctions.Long((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)filter_values)[(Sybase.PowerBuilder.PBLong)7]);

						priority = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)filter_values)[(Sybase.PowerBuilder.PBLong)8];

						inc_from_date = Sybase.PowerBuilder.PBSystemFunctions.Date((Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)filter_values)[(Sybase.PowerBuilder.PBLong)10]);

						inc_to_date = Sybase.PowerBuilder.PBSystemFunctions.Date((Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)filter_values)[(Sybase.PowerBuilder.PBLong)11]);

						// When the caller's level_no is "8", the provider criterion is forced to
						// the caller's computer_point and slot 12 of the saved filter is ignored.
						if (level_no == new Sybase.PowerBuilder.PBString("8"))
						{
							provider = computer_point;
						}
						else
						{
							provider = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)filter_values)[(Sybase.PowerBuilder.PBLong)12];
						}

						notified_filter = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)filter_values)[(Sybase.PowerBuilder.PBLong)13];

						text_responsible = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)filter_values)[(Sybase.PowerBuilder.PBLong)14];

						// Same "*rstew*" substitution, applied to the text responsible slot.
						if (text_responsible == new Sybase.PowerBuilder.PBString("*rstew*"))
						{
							text_responsible = responsible_code;
						}

						request_id = Sybase.PowerBuilder.PBSystemFunctions.Long((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)filter_values)[(Sybase.PowerBuilder.PBLong)15]);

						text_reason_code = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)filter_values)[(Sybase.PowerBuilder.PBLong)16];

						lang_code = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)filter_values)[(Sybase.PowerBuilder.PBLong)17];

						status = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)filter_values)[(Sybase.PowerBuilder.PBLong)18];

						service = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)filter_values)[(Sybase.PowerBuilder.PBLong)19];

						request_type = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)filter_values)[(Sybase.PowerBuilder.PBLong)20];

						function_type = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)filter_values)[(Sybase.PowerBuilder.PBLong)21];

						reason_filter = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)filter_values)[(Sybase.PowerBuilder.PBLong)22];

						outcome_filter = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)filter_values)[(Sybase.PowerBuilder.PBLong)23];

						date_type = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)filter_values)[(Sybase.PowerBuilder.PBLong)24];

						date_field = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)filter_values)[(Sybase.PowerBuilder.PBLong)25];

						// Share mode "R" with responsible "******" expands to every officer of the
						// filter's group_code, and the marker "*group*" then selects the IN-list
						// form below. With share "R" and any other responsible value, that value
						// is used unchanged.
						if (filter_share == new Sybase.PowerBuilder.PBString("R"))
						{
							if (filter_responsible == new Sybase.PowerBuilder.PBString("******"))
							{
								// if criteria for section is ****** then get all users in group.
								//select officer_code from sr_serv_offs where group_code = :group_code ;
								tmp__DBVARPrefix_c1_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] { "select officer_code from sr_serv_offs where group_code = ", " " }, new Sybase.PowerBuilder.IPBValue[] { group_code }, c__traveller.GetCurrentApplication().sqlca);

								if (tmp__DBVARPrefix_c1_cursor == null)
								{
									tmp__DBVARPrefix_c1_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] { "select officer_code from sr_serv_offs where group_code = ", " " }, new Sybase.PowerBuilder.IPBValue[] { group_code }, c__traveller.GetCurrentApplication().sqlca);

								}

								// The cursor is opened with group_code bound into its statement
								// and is read until the first fetch that does not return 0.
								Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, tmp__DBVARPrefix_c1_cursor);

								for (; ; )
								{
									{
										//fetch __DBVARPrefix_c1 into :lookup_value ;

										{
											Sybase.PowerBuilder.IPBValue[] group_officer_fetch_values = new Sybase.PowerBuilder.IPBValue[1];

											group_officer_fetch_values[0] = lookup_value;

											Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, tmp__DBVARPrefix_c1_cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }, Sybase.PowerBuilder.DB.DBFetchDirection.NEXT), new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.STRING }, group_officer_fetch_values);

											lookup_value = (Sybase.PowerBuilder.PBString)group_officer_fetch_values[0];

										}

										// Each successful fetch appends one officer at slot
										// officer_count, so three rows fill group_officers[1] to
										// [3]. Any non-zero SQLCode, whether 100 at end of data or
										// a negative error, ends the loop on the check that
										// follows.
										if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)0)
										{
											officer_count++;

											((Sybase.PowerBuilder.PBArray)group_officers)[group_officers.Extend((int)officer_count)] = lookup_value;

										}
										if (c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong)0)
										{
											break;

										}

									}

								}


								// The cursor is closed before filter_responsible is switched to
								// "*group*", the marker that the responsible step below looks for.
								Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, tmp__DBVARPrefix_c1_cursor);

								filter_responsible = new Sybase.PowerBuilder.PBString("*group*");

							}
						}
						else
						{
							// For filters not shared as "R", a concrete responsible code (not
							// null, empty, "******" or "*rstew*") is also copied into
							// text_responsible.
							if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)filter_responsible) | filter_responsible == new Sybase.PowerBuilder.PBString("") | filter_responsible == new Sybase.PowerBuilder.PBString("******") | filter_responsible == new Sybase.PowerBuilder.PBString("*rstew*")))
							{
								text_responsible = filter_responsible;
							}

						}
						// date_type "R" uses the caller's from_date and to_date directly. If
						// either one is null or equals the literal year-1900 date, date_type
						// becomes "N" and no date condition is added.
						if (date_type == new Sybase.PowerBuilder.PBString("R"))
						{
							if (date_type != new Sybase.PowerBuilder.PBString("N"))
							{
								if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)from_date) | from_date == Sybase.PowerBuilder.PBSystemFunctions.Date(new Sybase.PowerBuilder.PBString("1900-01-01")))
								{
									date_type = new Sybase.PowerBuilder.PBString("N");
								}

								if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)to_date) | to_date == Sybase.PowerBuilder.PBSystemFunctions.Date(new Sybase.PowerBuilder.PBString("1900-01-01")))
								{
									date_type = new Sybase.PowerBuilder.PBString("N");
								}

							}
						}
						else
						{
							// Any other date_type except "N" goes to f_get_dates, which gets
							// from_date and to_date by reference and may replace the caller's
							// values before they reach the SQL.
							if (date_type != new Sybase.PowerBuilder.PBString("N"))
							{
								c__f_get_dates.f_get_dates(date_type, ref from_date, ref to_date);

							}

						}
					}

					// where_string is cleared whenever the filter row was read, even if its
					// decoded list was empty. In that case the criteria variables below keep their
					// starting values.
					where_string = new Sybase.PowerBuilder.PBString("");

					// time_filter sets at most one flag. "I" sets in_time_ind to "Y", "O" sets it
					// to "N", "E" sets escalated_ind to "Y", and any other value clears both.
					if (time_filter == new Sybase.PowerBuilder.PBString("I"))
					{
						in_time_ind = new Sybase.PowerBuilder.PBString("Y");
					}
					else if (time_filter == new Sybase.PowerBuilder.PBString("O"))
					{
						in_time_ind = new Sybase.PowerBuilder.PBString("N");
					}
					else if (time_filter == new Sybase.PowerBuilder.PBString("E"))
					{
						escalated_ind = new Sybase.PowerBuilder.PBString("Y");
					}
					else
					{
						in_time_ind = new Sybase.PowerBuilder.PBString("");

						escalated_ind = new Sybase.PowerBuilder.PBString("");
					}

					// finalised_filter passes through only as "Y" or "N"; any other value becomes
					// "" and adds no condition.
					if (finalised_filter == new Sybase.PowerBuilder.PBString("Y"))
					{
						finalised_ind = new Sybase.PowerBuilder.PBString("Y");
					}
					else if (finalised_filter == new Sybase.PowerBuilder.PBString("N"))
					{
						finalised_ind = new Sybase.PowerBuilder.PBString("N");
					}
					else
					{
						finalised_ind = new Sybase.PowerBuilder.PBString("");
					}

					// A null or "******" responsible means no responsible condition. This also
					// covers "******" on filters not shared as "R", where it was not expanded to a
					// group.
					if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)filter_responsible) | filter_responsible == new Sybase.PowerBuilder.PBString("******"))
					{
						filter_responsible = new Sybase.PowerBuilder.PBString("");

					}
					else
					{
						// Builds the IN list. For group_officers A, B, C the loop gives 'A', then
						// 'A', 'B', then 'A', 'B', 'C'. Each code passes through sql_text, so an
						// apostrophe inside a code is doubled.
						if (filter_responsible == new Sybase.PowerBuilder.PBString("*group*") & Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)group_officers) > (Sybase.PowerBuilder.PBLong)0)
						{
							officer_count = (Sybase.PowerBuilder.PBLong)1;

							while (officer_count <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)group_officers))
							{
								lookup_value = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)group_officers)[officer_count];

								if (officer_count == (Sybase.PowerBuilder.PBLong)1)
								{
									select_responsible = new Sybase.PowerBuilder.PBString("'") + sql_text(lookup_value) + new Sybase.PowerBuilder.PBString("'");
								}
								else
								{
									select_responsible = select_responsible + new Sybase.PowerBuilder.PBString(", '") + sql_text(lookup_value) + new Sybase.PowerBuilder.PBString("'");
								}

								officer_count += (Sybase.PowerBuilder.PBLong)1;

							}
						}
					}

					// Null criteria become empty strings so the != "" tests below treat them as
					// unset. In the same way, null numeric slots become 0, which the request_id
					// test treats as unset.
					if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)lang_code))
					{
						lang_code = new Sybase.PowerBuilder.PBString("");
					}

					if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)status))
					{
						status = new Sybase.PowerBuilder.PBString("");
					}

					if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)service))
					{
						service = new Sybase.PowerBuilder.PBString("");
					}

					if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)request_type))
					{
						request_type = new Sybase.PowerBuilder.PBString("");
					}

					if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)function_type))
					{
						function_type = new Sybase.PowerBuilder.PBString("");
					}

					if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)reason_filter))
					{
						reason_filter = new Sybase.PowerBuilder.PBString("");
					}

					if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)outcome_filter))
					{
						outcome_filter = new Sybase.PowerBuilder.PBString("");
					}

					if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)priority))
					{
						priority = new Sybase.PowerBuilder.PBString("");
					}

					if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)division))
					{
						division = new Sybase.PowerBuilder.PBString("");
					}

					if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)department))
					{
						department = new Sybase.PowerBuilder.PBString("");
					}

					if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)provider))
					{
						provider = new Sybase.PowerBuilder.PBString("");
					}

					if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)notified_filter))
					{
						notified_filter = new Sybase.PowerBuilder.PBString("");
					}

					if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)filter_provider_no))
					{
						filter_provider_no = (Sybase.PowerBuilder.PBLong)0;
					}

					if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)request_id))
					{
						request_id = (Sybase.PowerBuilder.PBLong)0;
					}

					// The filter path restarts from the part_no condition, and each later clause
					// is appended after it. Every clause must begin with " and " for the WHERE
					// step further down to strip the first one correctly.
					where_string = new Sybase.PowerBuilder.PBString(" and (sr_req_det_texts.part_no = 1 or sr_req_det_texts.part_no is null)");

					if (service != new Sybase.PowerBuilder.PBString(""))
					{
						// Each text criterion goes into a quoted literal after sql_text doubles
						// its apostrophes, and is compared with = on its column; there is no
						// wildcard matching.
						where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_requests.service_code ='") + sql_text(service) + new Sybase.PowerBuilder.PBString("')");
					}

					if (request_type != new Sybase.PowerBuilder.PBString(""))
					{
						where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_requests.request_code = '") + sql_text(request_type) + new Sybase.PowerBuilder.PBString("')");
					}

					if (function_type != new Sybase.PowerBuilder.PBString(""))
					{
						where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_requests.function_code = '") + sql_text(function_type) + new Sybase.PowerBuilder.PBString("')");
					}

					if (provider != new Sybase.PowerBuilder.PBString(""))
					{
						where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_requests.provider_no = '") + sql_text(provider) + new Sybase.PowerBuilder.PBString("')");
					}

					if (notified_filter != new Sybase.PowerBuilder.PBString(""))
					{
						where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_requests.provider_notified = '") + sql_text(notified_filter) + new Sybase.PowerBuilder.PBString("')");
					}

					if (status != new Sybase.PowerBuilder.PBString(""))
					{
						where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.status_code = '") + sql_text(status) + new Sybase.PowerBuilder.PBString("')");
					}

					if (filter_responsible != new Sybase.PowerBuilder.PBString(""))
					{
						// "*group*" uses the IN list built in select_responsible; any other
						// non-empty value becomes a single responsible_code match.
						if (filter_responsible == new Sybase.PowerBuilder.PBString("*group*"))
						{
							where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.responsible_code in ( ") + select_responsible + new Sybase.PowerBuilder.PBString("))");
						}
						else
						{
							where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.responsible_code = '") + sql_text(filter_responsible) + new Sybase.PowerBuilder.PBString("')");
						}

					}

					// Only the exact value "N" excludes work orders (action_format 'W'); "Y", any
					// other text or an unread setting leaves them in.
					if (work_order_ind == new Sybase.PowerBuilder.PBString("N"))
					{
						where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.action_format <> 'W' )");
					}

					if (reason_filter != new Sybase.PowerBuilder.PBString(""))
					{
						where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.reason_assigned = '") + sql_text(reason_filter) + new Sybase.PowerBuilder.PBString("')");
					}

					if (outcome_filter != new Sybase.PowerBuilder.PBString(""))
					{
						where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.outcome_code = '") + sql_text(outcome_filter) + new Sybase.PowerBuilder.PBString("')");
					}

					if (priority != new Sybase.PowerBuilder.PBString(""))
					{
						where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.priority = '") + sql_text(priority) + new Sybase.PowerBuilder.PBString("')");
					}

					if (division != new Sybase.PowerBuilder.PBString(""))
					{
						where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.div_code = '") + sql_text(division) + new Sybase.PowerBuilder.PBString("')");
					}

					if (department != new Sybase.PowerBuilder.PBString(""))
					{
						where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.dep_code ='") + sql_text(department) + new Sybase.PowerBuilder.PBString("')");
					}

					if (in_time_ind != new Sybase.PowerBuilder.PBString(""))
					{
						where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.in_time_ind='") + sql_text(in_time_ind) + new Sybase.PowerBuilder.PBString("')");
					}

					if (escalated_ind != new Sybase.PowerBuilder.PBString(""))
					{
						where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.escalated_ind ='") + sql_text(escalated_ind) + new Sybase.PowerBuilder.PBString("')");
					}

					if (finalised_ind != new Sybase.PowerBuilder.PBString(""))
					{
						where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.finalised_ind ='") + sql_text(finalised_ind) + new Sybase.PowerBuilder.PBString("')");
					}

					// Date conditions are added unless date_type is "N". date_field picks the
					// column: INPUT uses assign_date, DUE booked_date, STAGE outcome_date, and
					// "<system name> TYPE" date_notified. A date_field that matches none of these
					// adds nothing.
					if (date_type != new Sybase.PowerBuilder.PBString("N"))
					{
						// Oracle form: the date is turned into text by String() with no format,
						// and the TO_DATE mask 'DD-MM-YYYY HH24:MI:SS' must match that text, so
						// the session's default date format has to be day-month-year. Both bounds
						// are set at 00:00:00.
						if (dbms_type == new Sybase.PowerBuilder.PBString("O"))
						{
							Sybase.PowerBuilder.PBString upper_date_field = Sybase.PowerBuilder.PBSystemFunctions.Upper(date_field);

							if (upper_date_field == new Sybase.PowerBuilder.PBString("INPUT"))
							{
								where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.assign_date >= TO_DATE('") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)from_date) + new Sybase.PowerBuilder.PBString(" 00:00:00',") + new Sybase.PowerBuilder.PBString("'DD-MM-YYYY HH24:MI:SS'))");

								where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.assign_date <= TO_DATE ('") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)to_date) + new Sybase.PowerBuilder.PBString(" 00:00:00',") + new Sybase.PowerBuilder.PBString("'DD-MM-YYYY HH24:MI:SS'))");
							}
							else if (upper_date_field == new Sybase.PowerBuilder.PBString("DUE"))
							{
								where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.booked_date >= TO_DATE('") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)from_date) + new Sybase.PowerBuilder.PBString(" 00:00:00',") + new Sybase.PowerBuilder.PBString("'DD-MM-YYYY HH24:MI:SS'))");

								where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.booked_date <= TO_DATE ('") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)to_date) + new Sybase.PowerBuilder.PBString(" 00:00:00',") + new Sybase.PowerBuilder.PBString("'DD-MM-YYYY HH24:MI:SS'))");
							}
							else if (upper_date_field == new Sybase.PowerBuilder.PBString("STAGE"))
							{
								where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.outcome_date >= TO_DATE('") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)from_date) + new Sybase.PowerBuilder.PBString(" 00:00:00',") + new Sybase.PowerBuilder.PBString("'DD-MM-YYYY HH24:MI:SS'))");

								where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.outcome_date <= TO_DATE ('") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)to_date) + new Sybase.PowerBuilder.PBString(" 00:00:00',") + new Sybase.PowerBuilder.PBString("'DD-MM-YYYY HH24:MI:SS'))");
							}
							else if (upper_date_field == Sybase.PowerBuilder.PBSystemFunctions.Upper(system_name) + new Sybase.PowerBuilder.PBString(" TYPE"))
							{
								where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.date_notified >= TO_DATE('") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)from_date) + new Sybase.PowerBuilder.PBString(" 00:00:00',") + new Sybase.PowerBuilder.PBString("'DD-MM-YYYY HH24:MI:SS'))");

								where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.date_notified <= TO_DATE ('") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)to_date) + new Sybase.PowerBuilder.PBString(" 00:00:00',") + new Sybase.PowerBuilder.PBString("'DD-MM-YYYY HH24:MI:SS'))");
							}

						}
						else
						{
							// Other DBMS values put dates in as 'yyyy-mm-dd' literals, with >= for
							// from_date and <= for to_date, so both ends are inclusive.
							Sybase.PowerBuilder.PBString upper_date_field = Sybase.PowerBuilder.PBSystemFunctions.Upper(date_field);

							if (upper_date_field == new Sybase.PowerBuilder.PBString("INPUT"))
							{
								where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.assign_date >= '") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)from_date, new Sybase.PowerBuilder.PBString("yyyy-mm-dd")) + new Sybase.PowerBuilder.PBString("')");

								where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.assign_date <= '") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)to_date, new Sybase.PowerBuilder.PBString("yyyy-mm-dd")) + new Sybase.PowerBuilder.PBString("')");
							}
							else if (upper_date_field == new Sybase.PowerBuilder.PBString("DUE"))
							{
								where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.booked_date >= '") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)from_date, new Sybase.PowerBuilder.PBString("yyyy-mm-dd")) + new Sybase.PowerBuilder.PBString("')");

								where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.booked_date <= '") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)to_date, new Sybase.PowerBuilder.PBString("yyyy-mm-dd")) + new Sybase.PowerBuilder.PBString("')");
							}
							else if (upper_date_field == new Sybase.PowerBuilder.PBString("STAGE"))
							{
								where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.outcome_date >= '") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)from_date, new Sybase.PowerBuilder.PBString("yyyy-mm-dd")) + new Sybase.PowerBuilder.PBString("')");

								where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.outcome_date <= '") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)to_date, new Sybase.PowerBuilder.PBString("yyyy-mm-dd")) + new Sybase.PowerBuilder.PBString("')");
							}
							else if (upper_date_field == Sybase.PowerBuilder.PBSystemFunctions.Upper(system_name) + new Sybase.PowerBuilder.PBString(" TYPE"))
							{
								where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.date_notified >= '") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)from_date, new Sybase.PowerBuilder.PBString("yyyy-mm-dd")) + new Sybase.PowerBuilder.PBString("')");

								where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.date_notified <= '") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)to_date, new Sybase.PowerBuilder.PBString("yyyy-mm-dd")) + new Sybase.PowerBuilder.PBString("')");
							}

						}
					}

					// request_id 0 means no request condition; this includes a null slot turned
					// into 0. Any other value is inlined as a bare number, without quotes.
					if (request_id != (Sybase.PowerBuilder.PBLong)0)
					{
						where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.request_id = ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)request_id) + new Sybase.PowerBuilder.PBString(")");

					}
					// lang_code filters sr_req_ufields.language_code. That table is joined with an
					// inner join, so requests without a ufields row are never listed, whatever the
					// language criterion.
					if (lang_code != new Sybase.PowerBuilder.PBString(""))
					{
						where_string = where_string + new Sybase.PowerBuilder.PBString(" and (sr_req_ufields.language_code ='") + sql_text(lang_code) + new Sybase.PowerBuilder.PBString("')");

					}
				}
			}


			// Select action details...
			select_string = new Sybase.PowerBuilder.PBString("SELECT sr_assigned_to.request_id, " + " sr_assigned_to.action_id, " + " sr_assigned_to.assign_date, " + " sr_assigned_to.assign_time, " + " sr_assigned_to.booked_date, " + " sr_assigned_to.booked_time,  " + " sr_assigned_to.priority_code,  " + " sr_assigned_to.responsible_code, " + " view_sr_actn_reqd.assign_name,  " + " sr_new_name.surname, " + " sr_new_name.given_names,  " + " sr_requests.service_code, " + " sr_request_types.request_name, " + " sr_request_fncts.function_name,  " + " sr_requests.request_date, " + " sr_requests.request_time, " + " sr_requests.provider_no, " + " sr_requests.provider_notified, " + " sr_requests.received_code, " + " sr_assigned_to.finalised_ind,  " + " sr_responsible.surname, " + " sr_responsible.given_names,  " + " sr_dep_codes.div_code, " + " sr_dep_codes.dep_name,  " + " sr_requests.address_id, " + " sr_requests.location_id,  " + " sr_requests.refer_no, " + " sr_responsible.user_id, " + " sr_assigned_to.in_time_ind, " + " sr_assigned_to.escalated_ind, " + " sr_assigned_to.outcome_time, " + " sr_assigned_to.posted_ind, " + " sr_assigned_to.outcome_code, " + " sr_assigned_to.reason_assigned, " + " sr_new_address_a.house_number, " + " sr_new_address_a.street_name, " + " sr_new_address_a.type_name, " + " sr_new_address_a.locality_name, " + " sr_new_address_b.house_number, " + " sr_new_address_b.street_name, " + " sr_new_address_b.type_name, " + " sr_new_address_b.locality_name, " + " sr_assigned_to.status_code, " + " sr_req_det_texts.part_text, " + " sr_new_address_b.house_no_suffix, " + " sr_new_address_a.gis_x_coord, " + " sr_new_address_a.gis_y_coord, " + " sr_new_address_b.gis_x_coord, " + " sr_new_address_b.gis_y_coord " + " FROM sr_assigned_to inner join sr_requests " + " on sr_assigned_to.request_id = sr_requests.request_id " + " left outer join sr_request_types " + " on sr_requests.service_code = sr_request_types.service_code " + " and sr_requests.request_code = sr_request_types.request_code " + " left outer join sr_request_fncts " + " on sr_requests.service_code = sr_request_fncts.service_code " + " and sr_requests.request_code = sr_request_fncts.request_code " + " and sr_requests.function_code = sr_request_fncts.function_code " + " left outer join sr_new_name " + " on sr_requests.name_id = sr_new_name.name_id " + " left outer join sr_new_address sr_new_address_a " + " on sr_requests.address_id = sr_new_address_a.address_id " + " left outer join sr_new_address sr_new_address_b " + " on sr_requests.location_id = sr_new_address_b.address_id " + " left outer join sr_dep_codes " + " on sr_requests.div_code = sr_dep_codes.div_code " + " and sr_requests.dep_code = sr_dep_codes.dep_code " + " left outer join sr_req_det_texts " + " on sr_assigned_to.request_id = sr_req_det_texts.request_id " + " inner join sr_req_ufields " + " on sr_requests.request_id = sr_req_ufields.request_id " + " inner join sr_responsible " + " on sr_assigned_to.responsible_code = sr_responsible.responsible_code " + " inner join view_sr_actn_reqd " + " on sr_assigned_to.reason_assigned = view_sr_actn_reqd.assign_code ");

			// data_group adds an inner join to sr_data_service on service and request code, and
			// puts its condition in front of the other clauses. A null or empty data_group changes
			// neither the join nor the WHERE text.
			if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)data_group) | data_group == new Sybase.PowerBuilder.PBString("")))
			{
				select_string = select_string + new Sybase.PowerBuilder.PBString(" inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code " + " and sr_requests.request_code = sr_data_service.request_code");

				where_string = new Sybase.PowerBuilder.PBString(" and (sr_data_service.data_group= '") + sql_text(data_group) + new Sybase.PowerBuilder.PBString("') ") + where_string;
			}

			// Turns the clause list into a WHERE. Every clause starts with " and ", so Pos finds
			// "and" at position 2 and Mid from 5 drops it. Example: " and (a = 'x') and (b = 'y')"
			// becomes " WHERE  (a = 'x') and (b = 'y')". An empty where_string adds no WHERE.
			if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)where_string) | where_string == new Sybase.PowerBuilder.PBString("")))
			{
				and_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(where_string, new Sybase.PowerBuilder.PBString("and"), (Sybase.PowerBuilder.PBLong)1);

				if (and_pos > (Sybase.PowerBuilder.PBLong)0)
				{
					where_string = Sybase.PowerBuilder.PBSystemFunctions.Mid(where_string, and_pos + (Sybase.PowerBuilder.PBLong)3);

				}
				where_string = new Sybase.PowerBuilder.PBString(" WHERE ") + where_string;

			}


			// Rows are ordered by the locality of the location address (sr_new_address_b, joined
			// on location_id). Because that join is a left outer join, rows without a location
			// still appear.
			select_string = select_string + where_string + new Sybase.PowerBuilder.PBString(" ORDER BY sr_new_address_b.locality_name");


			my_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);


			// The finished text is prepared into sqlsa against sqlca. It is opened with no input
			// parameters because every value is already inlined in the text.
			Sybase.PowerBuilder.DB.PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, select_string.Value, c__traveller.GetCurrentApplication().sqlca);

			if (my_cursor == null)
			{
				my_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);

			}

			Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, my_cursor, new Sybase.PowerBuilder.DB.DBStatement("__DBVARPrefix_my_cursor"), null);

			for (; ; )
			{
				{
					//fetch __DBVARPrefix_my_cursor into :request_id, :action_id, :assign_date, :assign_time, :due_date, :due_time, :priority, :officer_code, :assign_name, :customer_surname, :customer_given_name, :service_code, :request_type, :function_type, :request_date, :request_time, :provider_no, :provider_notified, :received_code, :finalised_ind, :officer_surname, :officer_given_name, :division_code, :department, :address_id, :location_id, :refer_no, :officer_user_id, :in_time_ind, :escalated_ind, :outcome_time, :posted_ind, :outcome_code, :reason_assigned, :customer_house_no, :customer_street_name, :customer_street_type, :customer_locality_name, :location_house_no, :location_street_name, :location_street_type, :location_locality_name, :status_code, :request_description, :location_house_suffix, :customer_gis_x_coord, :customer_gis_y_coord, :location_gis_x_coord, :location_gis_y_coord ;

					{
						// The 49 fetch targets and the type list must match the 49 columns of
						// select_string one-to-one and in order. Adding or moving a column means
						// updating the SELECT, this array, the type list and the copy-back below
						// together.
						Sybase.PowerBuilder.IPBValue[] action_row_fetch_values = new Sybase.PowerBuilder.IPBValue[49];

						// Several targets reuse filter variables: request_id, priority,
						// request_type, function_type, department, in_time_ind, escalated_ind and
						// finalised_ind. The WHERE text is already final at this point, so code
						// added after the cursor opens must not expect these to hold filter
						// criteria.
						action_row_fetch_values[0] = request_id;

						action_row_fetch_values[1] = action_id;

						action_row_fetch_values[2] = assign_date;

						action_row_fetch_values[3] = assign_time;

						action_row_fetch_values[4] = due_date;

						action_row_fetch_values[5] = due_time;

						action_row_fetch_values[6] = priority;

						action_row_fetch_values[7] = officer_code;

						action_row_fetch_values[8] = assign_name;

						action_row_fetch_values[9] = customer_surname;

						action_row_fetch_values[10] = customer_given_name;

						action_row_fetch_values[11] = service_code;

						action_row_fetch_values[12] = request_type;

						action_row_fetch_values[13] = function_type;

						action_row_fetch_values[14] = request_date;

						action_row_fetch_values[15] = request_time;

						action_row_fetch_values[16] = provider_no;

						action_row_fetch_values[17] = provider_notified;

						action_row_fetch_values[18] = received_code;

						action_row_fetch_values[19] = finalised_ind;

						action_row_fetch_values[20] = officer_surname;

						action_row_fetch_values[21] = officer_given_name;

						action_row_fetch_values[22] = division_code;

						action_row_fetch_values[23] = department;

						action_row_fetch_values[24] = address_id;

						action_row_fetch_values[25] = location_id;

						action_row_fetch_values[26] = refer_no;

						action_row_fetch_values[27] = officer_user_id;

						action_row_fetch_values[28] = in_time_ind;

						action_row_fetch_values[29] = escalated_ind;

						action_row_fetch_values[30] = outcome_time;

						action_row_fetch_values[31] = posted_ind;

						action_row_fetch_values[32] = outcome_code;

						action_row_fetch_values[33] = reason_assigned;

						action_row_fetch_values[34] = customer_house_no;

						action_row_fetch_values[35] = customer_street_name;

						action_row_fetch_values[36] = customer_street_type;

						action_row_fetch_values[37] = customer_locality_name;

						action_row_fetch_values[38] = location_house_no;

						action_row_fetch_values[39] = location_street_name;

						action_row_fetch_values[40] = location_street_type;

						action_row_fetch_values[41] = location_locality_name;

						action_row_fetch_values[42] = status_code;

						action_row_fetch_values[43] = request_description;

						action_row_fetch_values[44] = location_house_suffix;

						action_row_fetch_values[45] = customer_gis_x_coord;

						action_row_fetch_values[46] = customer_gis_y_coord;

						action_row_fetch_values[47] = location_gis_x_coord;

						action_row_fetch_values[48] = location_gis_y_coord;

						Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, my_cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
							new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
							new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
							new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
							new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
							new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
							new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
							new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
							new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
							new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
							new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }, Sybase.PowerBuilder.DB.DBFetchDirection.NEXT), new Sybase.PowerBuilder.PBDataType[] {
							Sybase.PowerBuilder.PBDataType.LONG, Sybase.PowerBuilder.PBDataType.LONG, Sybase.PowerBuilder.PBDataType.DATETIME, Sybase.PowerBuilder.PBDataType.DATETIME, Sybase.PowerBuilder.PBDataType.DATETIME, Sybase.PowerBuilder.PBDataType.DATETIME,
							Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING,
							Sybase.PowerBuilder.PBDataType.DATETIME, Sybase.PowerBuilder.PBDataType.DATETIME,
							Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING,
							Sybase.PowerBuilder.PBDataType.LONG, Sybase.PowerBuilder.PBDataType.LONG,
							Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING,
							Sybase.PowerBuilder.PBDataType.DATETIME,
							Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING,
							Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING,
							Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING, Sybase.PowerBuilder.PBDataType.STRING }, action_row_fetch_values);

						// Some mappings differ from the names. due_date and due_time hold
						// booked_date and booked_time, priority holds priority_code, officer_code
						// holds responsible_code, request_type and function_type hold the request
						// and function names, department holds dep_name, and request_description
						// holds part_text.
						request_id = (Sybase.PowerBuilder.PBLong)action_row_fetch_values[0];

						action_id = (Sybase.PowerBuilder.PBLong)action_row_fetch_values[1];

						assign_date = (Sybase.PowerBuilder.PBDateTime)action_row_fetch_values[2];

						assign_time = (Sybase.PowerBuilder.PBDateTime)action_row_fetch_values[3];

						due_date = (Sybase.PowerBuilder.PBDateTime)action_row_fetch_values[4];

						due_time = (Sybase.PowerBuilder.PBDateTime)action_row_fetch_values[5];

						priority = (Sybase.PowerBuilder.PBString)action_row_fetch_values[6];

						officer_code = (Sybase.PowerBuilder.PBString)action_row_fetch_values[7];

						assign_name = (Sybase.PowerBuilder.PBString)action_row_fetch_values[8];

						customer_surname = (Sybase.PowerBuilder.PBString)action_row_fetch_values[9];

						customer_given_name = (Sybase.PowerBuilder.PBString)action_row_fetch_values[10];

						service_code = (Sybase.PowerBuilder.PBString)action_row_fetch_values[11];

						request_type = (Sybase.PowerBuilder.PBString)action_row_fetch_values[12];

						function_type = (Sybase.PowerBuilder.PBString)action_row_fetch_values[13];

						request_date = (Sybase.PowerBuilder.PBDateTime)action_row_fetch_values[14];

						request_time = (Sybase.PowerBuilder.PBDateTime)action_row_fetch_values[15];

						provider_no = (Sybase.PowerBuilder.PBString)action_row_fetch_values[16];

						provider_notified = (Sybase.PowerBuilder.PBString)action_row_fetch_values[17];

						received_code = (Sybase.PowerBuilder.PBString)action_row_fetch_values[18];

						finalised_ind = (Sybase.PowerBuilder.PBString)action_row_fetch_values[19];

						officer_surname = (Sybase.PowerBuilder.PBString)action_row_fetch_values[20];

						officer_given_name = (Sybase.PowerBuilder.PBString)action_row_fetch_values[21];

						division_code = (Sybase.PowerBuilder.PBString)action_row_fetch_values[22];

						department = (Sybase.PowerBuilder.PBString)action_row_fetch_values[23];

						address_id = (Sybase.PowerBuilder.PBLong)action_row_fetch_values[24];

						location_id = (Sybase.PowerBuilder.PBLong)action_row_fetch_values[25];

						refer_no = (Sybase.PowerBuilder.PBString)action_row_fetch_values[26];

						officer_user_id = (Sybase.PowerBuilder.PBString)action_row_fetch_values[27];

						in_time_ind = (Sybase.PowerBuilder.PBString)action_row_fetch_values[28];

						escalated_ind = (Sybase.PowerBuilder.PBString)action_row_fetch_values[29];

						outcome_time = (Sybase.PowerBuilder.PBDateTime)action_row_fetch_values[30];

						posted_ind = (Sybase.PowerBuilder.PBString)action_row_fetch_values[31];

						outcome_code = (Sybase.PowerBuilder.PBString)action_row_fetch_values[32];

						reason_assigned = (Sybase.PowerBuilder.PBString)action_row_fetch_values[33];

						// customer_* values come from sr_new_address_a, joined on address_id, and
						// location_* values from sr_new_address_b, joined on location_id. Both
						// joins are left outer, so these values can be null.
						customer_house_no = (Sybase.PowerBuilder.PBString)action_row_fetch_values[34];

						customer_street_name = (Sybase.PowerBuilder.PBString)action_row_fetch_values[35];

						customer_street_type = (Sybase.PowerBuilder.PBString)action_row_fetch_values[36];

						customer_locality_name = (Sybase.PowerBuilder.PBString)action_row_fetch_values[37];

						location_house_no = (Sybase.PowerBuilder.PBString)action_row_fetch_values[38];

						location_street_name = (Sybase.PowerBuilder.PBString)action_row_fetch_values[39];

						location_street_type = (Sybase.PowerBuilder.PBString)action_row_fetch_values[40];

						location_locality_name = (Sybase.PowerBuilder.PBString)action_row_fetch_values[41];

						status_code = (Sybase.PowerBuilder.PBString)action_row_fetch_values[42];

						request_description = (Sybase.PowerBuilder.PBString)action_row_fetch_values[43];

						location_house_suffix = (Sybase.PowerBuilder.PBString)action_row_fetch_values[44];

						customer_gis_x_coord = (Sybase.PowerBuilder.PBString)action_row_fetch_values[45];

						customer_gis_y_coord = (Sybase.PowerBuilder.PBString)action_row_fetch_values[46];

						location_gis_x_coord = (Sybase.PowerBuilder.PBString)action_row_fetch_values[47];

						location_gis_y_coord = (Sybase.PowerBuilder.PBString)action_row_fetch_values[48];

					}

					// Captured before the lookups below, which run on otrans_action. The loop ends
					// on this value: 0 stores a row, while 100 at end of data or a negative error
					// stops it.
					sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;

					if (sqlcode == (Sybase.PowerBuilder.PBLong)0)
					{
						// ai_action_details is a single instance refilled for every row; each
						// field set from here on overwrites what the previous row left.
						ai_action_details.request_id = request_id;

						ai_action_details.action_id = action_id;

						ai_action_details.assign_date = assign_date;

						ai_action_details.assign_time = assign_time;

						ai_action_details.due_date = due_date;

						ai_action_details.due_time = due_time;

						ai_action_details.priority = priority;

						ai_action_details.officer_code = officer_code;

						ai_action_details.assign_name = assign_name;

						ai_action_details.customer_surname = customer_surname;

						ai_action_details.customer_given_name = customer_given_name;

						//select service_name into :lookup_value from sr_service_types where service_code = :service_code ;
						{
							Sybase.PowerBuilder.IPBValue[] service_name_select_values = new Sybase.PowerBuilder.IPBValue[1];

							service_name_select_values[0] = lookup_value;

							// Service name lookup on otrans_action. On any non-zero SQLCode, not
							// found or error, service_name becomes "" and the old lookup_value is
							// not used. The provider, division and status lookups below follow the
							// same rule.
							Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select service_name     from sr_service_types    where service_code = ", " " }, new Sybase.PowerBuilder.IPBValue[] { service_code }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { service_code }, service_name_select_values, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.STRING }, otrans_action);

							lookup_value = (Sybase.PowerBuilder.PBString)service_name_select_values[0];

						}

						if (otrans_action.SQLCode == (Sybase.PowerBuilder.PBLong)0)
						{
							service = lookup_value;

							// sr_service_types.service_name
						}
						else
						{
							service = new Sybase.PowerBuilder.PBString("");
						}

						ai_action_details.service_name = service;

						// request_name and function_name receive the names fetched from
						// sr_request_types and sr_request_fncts, which travel in the request_type
						// and function_type variables.
						ai_action_details.request_name = request_type;

						ai_action_details.function_name = function_type;

						ai_action_details.request_date = request_date;

						ai_action_details.request_time = request_time;

						//select provider_name into :lookup_value from sr_providers where provider_no = :provider_no ;
						{
							Sybase.PowerBuilder.IPBValue[] provider_name_select_values = new Sybase.PowerBuilder.IPBValue[1];

							provider_name_select_values[0] = lookup_value;

							// provider_no is the fetched sr_requests.provider_no text, bound into
							// the statement to look up provider_name.
							Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select provider_name     from sr_providers    where provider_no = ", " " }, new Sybase.PowerBuilder.IPBValue[] { provider_no }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { provider_no }, provider_name_select_values, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.STRING }, otrans_action);

							lookup_value = (Sybase.PowerBuilder.PBString)provider_name_select_values[0];

						}

						if (otrans_action.SQLCode == (Sybase.PowerBuilder.PBLong)0)
						{
							provider = lookup_value;

							// sr_providers.provider_name
						}
						else
						{
							provider = new Sybase.PowerBuilder.PBString("");
						}

						ai_action_details.provider = provider;

						ai_action_details.provider_notified = provider_notified;

						ai_action_details.finalised_ind = finalised_ind;

						ai_action_details.officer_surname = officer_surname;

						ai_action_details.officer_given_name = officer_given_name;

						//select div_name into :lookup_value from sr_div_codes where div_code = :division_code ;
						{
							Sybase.PowerBuilder.IPBValue[] division_name_select_values = new Sybase.PowerBuilder.IPBValue[1];

							division_name_select_values[0] = lookup_value;

							// division_code is the div_code fetched from sr_dep_codes, and its
							// name comes from sr_div_codes.
							Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select div_name     from sr_div_codes    where div_code = ", " " }, new Sybase.PowerBuilder.IPBValue[] { division_code }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { division_code }, division_name_select_values, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.STRING }, otrans_action);

							lookup_value = (Sybase.PowerBuilder.PBString)division_name_select_values[0];

						}

						if (otrans_action.SQLCode == (Sybase.PowerBuilder.PBLong)0)
						{
							division = lookup_value;

							// sr_div_codes.div_name
						}
						else
						{
							division = new Sybase.PowerBuilder.PBString("");
						}

						ai_action_details.division = division;

						// department holds the fetched dep_name here, so department_name gets the
						// name and not the code.
						ai_action_details.department_name = department;

						ai_action_details.address_id = address_id;

						ai_action_details.location_id = location_id;

						ai_action_details.refer_no = refer_no;

						// user_id is the assigned officer's sr_responsible.user_id, not the
						// user_id parameter of the caller.
						ai_action_details.user_id = officer_user_id;

						ai_action_details.in_time_ind = in_time_ind;

						ai_action_details.escalated_ind = escalated_ind;

						ai_action_details.outcome_time = outcome_time;

						ai_action_details.posted_ind = posted_ind;

						ai_action_details.customer_house_no = customer_house_no;

						ai_action_details.customer_street_name = customer_street_name;

						ai_action_details.customer_street_type = customer_street_type;

						ai_action_details.customer_locality_name = customer_locality_name;

						ai_action_details.location_house_no = location_house_no;

						ai_action_details.location_house_suffix = location_house_suffix;

						ai_action_details.location_street_name = location_street_name;

						ai_action_details.location_street_type = location_street_type;

						ai_action_details.location_locality_name = location_locality_name;

						ai_action_details.outcome_code = outcome_code;

						ai_action_details.reason_assigned = reason_assigned;

						ai_action_details.status_code = status_code;

						//select status_name into :lookup_value from sr_status_types where status_code = :status_code ;
						{
							Sybase.PowerBuilder.IPBValue[] status_name_select_values = new Sybase.PowerBuilder.IPBValue[1];

							status_name_select_values[0] = lookup_value;

							Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select status_name     from sr_status_types    where status_code = ", " " }, new Sybase.PowerBuilder.IPBValue[] { status_code }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { status_code }, status_name_select_values, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.STRING }, otrans_action);

							lookup_value = (Sybase.PowerBuilder.PBString)status_name_select_values[0];

						}

						if (otrans_action.SQLCode == (Sybase.PowerBuilder.PBLong)0)
						{
							status = lookup_value;

							// sr_status_types.status_name
						}
						else
						{
							status = new Sybase.PowerBuilder.PBString("");
						}

						ai_action_details.status = status;

						ai_action_details.request_description = request_description;

						ai_action_details.customer_gis_x_coord = customer_gis_x_coord;

						ai_action_details.customer_gis_y_coord = customer_gis_y_coord;

						ai_action_details.location_gis_x_coord = location_gis_x_coord;

						ai_action_details.location_gis_y_coord = location_gis_y_coord;

						// The facility name comes from f_get_facility, which is given the row's
						// request_id and otrans_action.
						facility_name = c__f_get_facility.f_get_facility(request_id, otrans_action);

						ai_action_details.facility_name = facility_name;

						// f_get_first_actn_note is given the row's action_id, the
						// show_last_comment setting read before the loop, and otrans_action.
						action_comment = c__f_get_first_actn_note.f_get_first_actn_note(action_id, show_last_comment, otrans_action);

						ai_action_details.action_comment = action_comment;

						//select received_name into :received_name from sr_how_received where received_code = :received_code ;
						{
							Sybase.PowerBuilder.IPBValue[] received_name_select_values = new Sybase.PowerBuilder.IPBValue[1];

							received_name_select_values[0] = received_name;

							Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select received_name     from sr_how_received    where received_code = ", " " }, new Sybase.PowerBuilder.IPBValue[] { received_code }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { received_code }, received_name_select_values, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.STRING }, otrans_action);

							received_name = (Sybase.PowerBuilder.PBString)received_name_select_values[0];

						}

						// This lookup writes straight into received_name and blanks it on any
						// non-zero SQLCode, so a failed lookup does not carry the previous row's
						// name forward.
						if (otrans_action.SQLCode != (Sybase.PowerBuilder.PBLong)0)
						{
							received_name = new Sybase.PowerBuilder.PBString("");
						}

						ai_action_details.how_received = received_name;

						// Stores a PBClone of ai_action_details at the 1-based slot detail_cnt
						// rather than the instance itself, because that same instance is refilled
						// for the next row.
						detail_cnt++;

						((Sybase.PowerBuilder.PBArray)ai_actions.action_intray_det)[ai_actions.action_intray_det.Extend((int)detail_cnt)] = (c__action_intray_details)Sybase.PowerBuilder.PBSystemFunctions.PBClone(ai_action_details);


					}
					// Any non-zero fetch result ends the loop, and a row is stored only when the
					// result was 0.
					if (sqlcode != (Sybase.PowerBuilder.PBLong)0)
					{
						break;
					}

				}

			}


			// Closes the main cursor and then disconnects otrans_action. This runs only on the
			// validated path, where the transaction was started.
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, my_cursor);
			Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, otrans_action);
		}

		// Returned on both paths; after a failed login it carries only the status and message from
		// f_check_login.
		return ai_actions;
	}

	/// <summary>
	/// Prepares a value for use inside a single-quoted SQL literal by doubling each apostrophe, so
	/// it's becomes it''s. A C# null, a PowerBuilder null or a null inner string is returned as it
	/// came, and no other character is changed.
	/// </summary>
	private static Sybase.PowerBuilder.PBString sql_text(Sybase.PowerBuilder.PBString value)
	{
		if ((object)value == null || (bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)value) || value.Value == null)
		{
			return value;
		}

		return new Sybase.PowerBuilder.PBString(value.Value.Replace("'", "''"));
	}
}
