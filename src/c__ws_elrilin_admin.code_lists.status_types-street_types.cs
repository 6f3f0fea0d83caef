[Sybase.PowerBuilder.PBGroupAttribute("ws_elrilin_admin", Sybase.PowerBuilder.PBGroupType.UserObject, "c:\\devt\\elrilin\\belnenor\\elrilin_admin_ws.pbl", (string)null)]
public partial class c__ws_elrilin_admin : Sybase.PowerBuilder.PBNonVisualObject
{

	/// <summary>
	/// Returns the rows of sr_status_types, sorted by status_name, in a list object, but only after
	/// f_check_login accepts the user id and password. If the login is rejected, the list carries
	/// only the login status and message and has no rows. If the login is accepted, rows are read
	/// one at a time through a cursor into a single details object, and a clone of that object is
	/// added to the list for each row. Either way, the SQLCA transaction is stopped at the end
	/// unless the login message contains "database".
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("ws_get_status_types", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)4)]
	public virtual c__status_types_list ws_get_status_types(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password)
	{
		Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Starts at the PBLong default of zero and is incremented before each row is added, so the
		// first stored row uses slot 1. After the loop it equals the number of rows stored.
		Sybase.PowerBuilder.PBLong ws_count = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ws_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ws_status_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ws_status_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ws_finalised_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ws_letter_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ws_log_letter = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ws_resubmit_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBBoolean ws_valid_login = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		// The list is created before the login check so that both branches fill in and return this
		// same object.
		c__status_types_list ws_status_types_list = (c__status_types_list)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__status_types_list));
		c__status_types_details ws_status_types_details = (c__status_types_details)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__status_types_details));
		c__login_result ws_login_result = (c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		Sybase.PowerBuilder.DB.DBCursor c_status_types = null;
		// Only the validated flag, status and message are taken from the cloned login result. The
		// status and message are copied onto the returned list only in the rejected branch below.
		ws_login_result = (c__login_result)Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		ws_valid_login = ws_login_result.validated;
		ws_status = ws_login_result.ws_status;
		ws_message = ws_login_result.ws_message;
		// Only a validated value of false skips the query. Any other value goes on to open the
		// cursor.
		if ((bool)(ws_valid_login == new Sybase.PowerBuilder.PBBoolean(false)))
		{
			ws_status_types_list.ws_status = ws_status;
			ws_status_types_list.ws_message = ws_message;
		}
		else
		{
			// The cursor binds no input values and runs on the application's SQLCA transaction
			// object. The column order in this select list is the order that every fetch array
			// below must follow.
			c_status_types = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[1]
			{
				"select status_code,status_name,finalised_ind,letter_code,   log_letter,resubmit_ind from sr_status_types order by status_name "
			}, (Sybase.PowerBuilder.IPBValue[])null, c__traveller.GetCurrentApplication().sqlca);
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_status_types);
			// Because this is a do-while, at least one fetch always runs. The loop continues while
			// SQLCode is 0 and stops at the first non-zero code, whether that comes from running
			// out of rows or from an error. With an empty table the first fetch ends the loop and
			// the list stays empty.
			do
			{
				// The current local values seed this array, and the fetched values are read back
				// from the same positions. This array, the output-info array, the data-type array
				// and the SELECT list must have the same length and order, so a new column means
				// changing all four plus the read-back lines.
				Sybase.PowerBuilder.IPBValue[] fetch_values = new Sybase.PowerBuilder.IPBValue[6]
				{
					ws_status_code,
					ws_status_name,
					ws_finalised_ind,
					ws_letter_code,
					ws_log_letter,
					ws_resubmit_ind
				};
				Sybase.PowerBuilder.DB.DBStatement fetch_statement = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[6]
				{
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				}, (Sybase.PowerBuilder.DB.DBFetchDirection)1);
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)c_status_types, fetch_statement, new Sybase.PowerBuilder.PBDataType[6]
				{
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.String
				}, fetch_values);
				// The read-back happens before SQLCode is checked. After the final unsuccessful
				// fetch these locals may change, but nothing from that fetch is stored.
				ws_status_code = (Sybase.PowerBuilder.PBString)fetch_values[0];
				ws_status_name = (Sybase.PowerBuilder.PBString)fetch_values[1];
				ws_finalised_ind = (Sybase.PowerBuilder.PBString)fetch_values[2];
				ws_letter_code = (Sybase.PowerBuilder.PBString)fetch_values[3];
				ws_log_letter = (Sybase.PowerBuilder.PBString)fetch_values[4];
				ws_resubmit_ind = (Sybase.PowerBuilder.PBString)fetch_values[5];
				// A row is added only when the fetch just made returned SQLCode 0. That is the
				// same test that keeps the loop running.
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
				{
					ws_count++;
					ws_status_types_details.status_code = ws_status_code;
					ws_status_types_details.status_name = ws_status_name;
					ws_status_types_details.finalised_ind = ws_finalised_ind;
					ws_status_types_details.letter_code = ws_letter_code;
					ws_status_types_details.log_letter = ws_log_letter;
					ws_status_types_details.resubmit_ind = ws_resubmit_ind;
					// The one details object is refilled for every row, so the list stores the
					// PBClone result rather than the object itself. The value returned by
					// Extend(ws_count) is used as the slot index. On the third accepted row, for
					// example, ws_count is 3.
					ws_status_types_list.status_types_det[ws_status_types_list.status_types_det.Extend((int)ws_count)] = (c__status_types_details)Sybase.PowerBuilder.PBSystemFunctions.PBClone(ws_status_types_details);
				}
			}
			while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)));
			// The cursor is closed only in this branch because it is opened only here, after a
			// validated login.
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)c_status_types);
		}
		// Pos returns 0 when "database" does not occur in the login message, and only then is
		// SQLCA stopped. For a message containing "database" at position 12, Pos gives 12 and the
		// transaction is left as it is. This check runs after both the rejected and the accepted
		// branch.
		ws_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ws_message, new Sybase.PowerBuilder.PBString("database"));
		if ((bool)(ws_pos == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		// The same list object is returned in both outcomes. When the login was rejected it has
		// status and message and no rows; when accepted it has rows.
		return ws_status_types_list;
	}

	/// <summary>
	/// Returns every row of sr_street_detail as a list of street segment details, using the same
	/// login gate, cursor loop and final stop rule as ws_get_status_types. The difference is that
	/// fourteen columns are fetched, five of them as Long. The query has no ORDER BY, so list order
	/// is whatever order the database returns.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("ws_get_street_segment", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)4)]
	public virtual c__street_segment_list ws_get_street_segment(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password)
	{
		Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ws_count = Sybase.PowerBuilder.PBLong.DefaultValue;
		// street_id and the four range values are PBLong locals because they are fetched as
		// PBDataType.Long. Every other column is fetched into a PBString.
		Sybase.PowerBuilder.PBLong ws_street_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ws_range_odd_low = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ws_range_odd_high = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ws_range_even_high = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ws_range_even_low = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ws_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ws_street_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ws_type_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ws_locality_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ws_municip_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ws_melway_map = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ws_melway_ref = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ws_group_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ws_road_type_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ws_road_resp_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBBoolean ws_valid_login = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		// One details object is created and reused for every row. Its clone, not the object
		// itself, is what goes into the list.
		c__street_segment_details ws_street_segment_details = (c__street_segment_details)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__street_segment_details));
		c__street_segment_list ws_street_segment_list = (c__street_segment_list)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__street_segment_list));
		c__login_result ws_login_result = (c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		Sybase.PowerBuilder.DB.DBCursor c_street_segment = null;
		// As in the status-type method, only validated, status and message are read from the
		// cloned login result.
		ws_login_result = (c__login_result)Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		ws_valid_login = ws_login_result.validated;
		ws_status = ws_login_result.ws_status;
		ws_message = ws_login_result.ws_message;
		// On rejection, only status and message are set on the list and the street query is never
		// opened.
		if ((bool)(ws_valid_login == new Sybase.PowerBuilder.PBBoolean(false)))
		{
			ws_street_segment_list.ws_status = ws_status;
			ws_street_segment_list.ws_message = ws_message;
		}
		else
		{
			// There is no ORDER BY here, unlike the two code-list queries in this class, so rows
			// are not sorted by name. Cursor columns are in the order that all fetch arrays below
			// must match.
			c_street_segment = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[1]
			{
				"select street_id,street_code,type_code,locality_code,range_odd_low,range_odd_high,   range_even_low,range_even_high,municip_code,melway_map,melway_ref,   group_code,road_type_code,road_resp_code    from sr_street_detail "
			}, (Sybase.PowerBuilder.IPBValue[])null, c__traveller.GetCurrentApplication().sqlca);
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_street_segment);
			// The loop runs at least one fetch and ends on the first non-zero SQLCode. An empty
			// sr_street_detail table gives a list with no segment rows.
			do
			{
				// Fourteen positions in select-list order. Positions 0 and 4 to 7 hold PBLong
				// values and the rest hold PBString values, matching the type array passed to
				// Fetch.
				Sybase.PowerBuilder.IPBValue[] fetch_values = new Sybase.PowerBuilder.IPBValue[14]
				{
					ws_street_id,
					ws_street_code,
					ws_type_code,
					ws_locality_code,
					ws_range_odd_low,
					ws_range_odd_high,
					ws_range_even_low,
					ws_range_even_high,
					ws_municip_code,
					ws_melway_map,
					ws_melway_ref,
					ws_group_code,
					ws_road_type_code,
					ws_road_resp_code
				};
				Sybase.PowerBuilder.DB.DBStatement fetch_statement = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[14]
				{
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				}, (Sybase.PowerBuilder.DB.DBFetchDirection)1);
				// These data types must line up with both the select list and the casts in the
				// read-back lines. Positions 0 and 4 to 7 are Long and the others are String.
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)c_street_segment, fetch_statement, new Sybase.PowerBuilder.PBDataType[14]
				{
					Sybase.PowerBuilder.PBDataType.Long,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.Long,
					Sybase.PowerBuilder.PBDataType.Long,
					Sybase.PowerBuilder.PBDataType.Long,
					Sybase.PowerBuilder.PBDataType.Long,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.String
				}, fetch_values);
				// Each cast assumes the type declared at the same position in the Fetch call.
				// Reordering one list without the others would mismatch the casts.
				ws_street_id = (Sybase.PowerBuilder.PBLong)fetch_values[0];
				ws_street_code = (Sybase.PowerBuilder.PBString)fetch_values[1];
				ws_type_code = (Sybase.PowerBuilder.PBString)fetch_values[2];
				ws_locality_code = (Sybase.PowerBuilder.PBString)fetch_values[3];
				ws_range_odd_low = (Sybase.PowerBuilder.PBLong)fetch_values[4];
				ws_range_odd_high = (Sybase.PowerBuilder.PBLong)fetch_values[5];
				ws_range_even_low = (Sybase.PowerBuilder.PBLong)fetch_values[6];
				ws_range_even_high = (Sybase.PowerBuilder.PBLong)fetch_values[7];
				ws_municip_code = (Sybase.PowerBuilder.PBString)fetch_values[8];
				ws_melway_map = (Sybase.PowerBuilder.PBString)fetch_values[9];
				ws_melway_ref = (Sybase.PowerBuilder.PBString)fetch_values[10];
				ws_group_code = (Sybase.PowerBuilder.PBString)fetch_values[11];
				ws_road_type_code = (Sybase.PowerBuilder.PBString)fetch_values[12];
				ws_road_resp_code = (Sybase.PowerBuilder.PBString)fetch_values[13];
				// Only a fetch that returned SQLCode 0 turns into a stored segment. Values read
				// back after the last fetch are left unused.
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
				{
					// Incremented before the append, so ws_count is also the slot number used for
					// this row.
					ws_count++;
					// Unlike the other fields, street_id is set through AssignFrom with the
					// fetched Long converted to PBDecimal. For a fetched id of 1024, AssignFrom
					// receives the decimal 1024.
					ws_street_segment_details.street_id.AssignFrom((Sybase.PowerBuilder.PBDecimal)ws_street_id);
					ws_street_segment_details.street_code = ws_street_code;
					ws_street_segment_details.type_code = ws_type_code;
					ws_street_segment_details.locality_code = ws_locality_code;
					// The four range values are copied as fetched, with no check that low is at
					// most high or that the odd and even values have the matching parity.
					ws_street_segment_details.range_odd_low = ws_range_odd_low;
					ws_street_segment_details.range_odd_high = ws_range_odd_high;
					ws_street_segment_details.range_even_low = ws_range_even_low;
					ws_street_segment_details.range_even_high = ws_range_even_high;
					// The column municip_code is stored in the details field named
					// municipality_code. Every other field keeps its column's name.
					ws_street_segment_details.municipality_code = ws_municip_code;
					ws_street_segment_details.melway_map = ws_melway_map;
					ws_street_segment_details.melway_ref = ws_melway_ref;
					ws_street_segment_details.group_code = ws_group_code;
					ws_street_segment_details.road_type_code = ws_road_type_code;
					ws_street_segment_details.road_resp_code = ws_road_resp_code;
					// Storing a clone keeps each slot separate from the details object that the
					// next row will overwrite. After five accepted rows, slots 1 to 5 are filled.
					ws_street_segment_list.street_segment_det[ws_street_segment_list.street_segment_det.Extend((int)ws_count)] = (c__street_segment_details)Sybase.PowerBuilder.PBSystemFunctions.PBClone(ws_street_segment_details);
				}
			}
			while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)));
			// Closed only in the accepted branch, where the cursor was opened.
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)c_street_segment);
		}
		// SQLCA is stopped only when the login message does not contain "database", exactly as in
		// the status-type method.
		ws_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ws_message, new Sybase.PowerBuilder.PBString("database"));
		if ((bool)(ws_pos == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		// Returns the segment list either with rows, or, after a rejected login, with only status
		// and message.
		return ws_street_segment_list;
	}

	/// <summary>
	/// Returns the rows of sr_street_type as code and name pairs, sorted by type_name, behind the
	/// same login check. It follows the same flow as the other two methods: a rejected login
	/// returns status and message only, an accepted one fills the list through a cursor, and SQLCA
	/// is stopped unless the message contains "database".
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("ws_get_street_types", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)4)]
	public virtual c__street_types_list ws_get_street_types(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password)
	{
		Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ws_count = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ws_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ws_type_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ws_type_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBBoolean ws_valid_login = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		c__street_types_list ws_street_type_list = (c__street_types_list)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__street_types_list));
		c__street_types_details ws_street_type_details = (c__street_types_details)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__street_types_details));
		c__login_result ws_login_result = (c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		Sybase.PowerBuilder.DB.DBCursor c_street_types = null;
		// Only validated, status and message are used from the cloned login result.
		ws_login_result = (c__login_result)Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		ws_valid_login = ws_login_result.validated;
		ws_status = ws_login_result.ws_status;
		ws_message = ws_login_result.ws_message;
		if ((bool)(ws_valid_login == new Sybase.PowerBuilder.PBBoolean(false)))
		{
			ws_street_type_list.ws_status = ws_status;
			ws_street_type_list.ws_message = ws_message;
		}
		else
		{
			// Two columns, sorted by type_name, so the list comes back in name order rather than
			// code order.
			c_street_types = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[1]
			{
				"select type_code,type_name from sr_street_type order by type_name "
			}, (Sybase.PowerBuilder.IPBValue[])null, c__traveller.GetCurrentApplication().sqlca);
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_street_types);
			// At least one fetch runs, and the loop stops on the first non-zero SQLCode. A table
			// with no rows leaves street_type_det empty.
			do
			{
				// Two positions, code then name, matching the select list and the two String types
				// passed to Fetch.
				Sybase.PowerBuilder.IPBValue[] fetch_values = new Sybase.PowerBuilder.IPBValue[2]
				{
					ws_type_code,
					ws_type_name
				};
				Sybase.PowerBuilder.DB.DBStatement fetch_statement = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[2]
				{
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				}, (Sybase.PowerBuilder.DB.DBFetchDirection)1);
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)c_street_types, fetch_statement, new Sybase.PowerBuilder.PBDataType[2]
				{
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.String
				}, fetch_values);
				ws_type_code = (Sybase.PowerBuilder.PBString)fetch_values[0];
				ws_type_name = (Sybase.PowerBuilder.PBString)fetch_values[1];
				// The row is kept only when the fetch returned SQLCode 0.
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
				{
					ws_count++;
					// type_code and type_name are stored in fields named street_type_code and
					// street_type_name.
					ws_street_type_details.street_type_code = ws_type_code;
					ws_street_type_details.street_type_name = ws_type_name;
					// The index returned by Extend(ws_count) receives a clone of the reused
					// details object. With three types in the table, slots 1 to 3 are filled.
					ws_street_type_list.street_type_det[ws_street_type_list.street_type_det.Extend((int)ws_count)] = (c__street_types_details)Sybase.PowerBuilder.PBSystemFunctions.PBClone(ws_street_type_details);
				}
			}
			while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)));
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)c_street_types);
		}
		// The same rule as in the other methods decides whether SQLCA is stopped. It applies after
		// both branches.
		ws_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ws_message, new Sybase.PowerBuilder.PBString("database"));
		if ((bool)(ws_pos == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		return ws_street_type_list;
	}
}
