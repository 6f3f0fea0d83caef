/*
 * These PowerBuilder global functions read service-request data through the application's shared
 * sqlca transaction. One gathers the saved filters an officer may see, one formats a request's
 * comment history as display text, and one rebuilds a request's description from its stored text
 * parts. Each opens a cursor and fetches row by row into locals until sqlca.SQLCode turns nonzero,
 * then closes the cursor and returns what it built. A failed fetch ends a loop the same way as
 * running out of rows, so the caller gets whatever was gathered and no error code.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroup("f_get_officer_filters", PBGroupType.Function, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__f_get_officer_filters : PBFunction_Object
{

	
	/// <summary>
	/// Returns the filters of the given filter_type that the user owns privately ('P') or that are
	/// shared as 'E' or 'G'. When the officer belongs to any groups, it also returns filters tied
	/// to those groups. A static cursor serves the no-group case, and a prepared dynamic statement
	/// serves the group case.
	/// </summary>
	[PBFunction(@"f_get_officer_filters", PBModifier.Public, PBFunctionType.Function)]
	public static c__filter_list f_get_officer_filters(PBString officer_code, PBString user_id, PBString filter_type)
	{
		// i counts the group codes fetched and is later reused as a loop index.
		PBLong i = 0;
		// i_counter is the 1-based slot for the next row appended to filter_det_list.
		PBLong i_counter = 0;
		PBLong i_filter_no = 0;
		PBString s_group_type = new PBString();
		PBUnboundedStringArray s_officer = new PBUnboundedStringArray();
		PBString s_filter_type = new PBString();
		PBString s_filter_share = new PBString();
		PBString s_filter_name = new PBString();
		PBString s_filter_data = new PBString();
		PBString s_group_code = new PBString();
		
		// One scratch record, refilled for every fetched row in both branches.
		c__filter_details filter_det = (c__filter_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__filter_details));
		
		c__filter_list filter_det_list = (c__filter_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__filter_list));
		
		
		// Lists the officer's groups, with officer_code bound as the value between the two SQL
		// fragments.
		DBCursor c_grp = 
			new DBCursor("__DBVARPrefix_c1", new string[] {@"   select group_code from sr_serv_offs where officer_code = ", @" "}, new IPBValue [] {officer_code}, c__traveller.GetCurrentApplication().sqlca);
		
		if (c_grp == null) {
			c_grp =  new DBCursor("__DBVARPrefix_c1", new string[] {@"   select group_code from sr_serv_offs where officer_code = ", @" "}, new IPBValue [] {officer_code}, c__traveller.GetCurrentApplication().sqlca);
		}
		
		
		PBSQL.Open(PBSession.CurrentSession.rtthis, c_grp);
		// The loop fetches first and appends only on SQLCode 0. Extend(i) grows the array to i
		// elements so that slot i exists. Any nonzero code, whether end of rows or an error, ends
		// the loop.
		do {
			IPBValue[] grp_values = new IPBValue[] {s_group_code};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_grp, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String}, grp_values);
			s_group_code = (PBString)grp_values[0];
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0) {
				i = i + 1;
				((PBArray)s_officer)[s_officer.Extend((int)i)] = s_group_code;
			}
		} while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0));
		
		PBSQL.Close(PBSession.CurrentSession.rtthis, c_grp);
		// Builds one "?" per group, so three groups give "?, ?, ?". From here on s_group_code
		// holds placeholder text, not a code.
		if (PBSystemFunctions.UpperBound(s_officer) > 0) {
			i = 1;
			for (i = 1; (i <= PBSystemFunctions.UpperBound(s_officer)); i += 1) {
				if (i == 1) {
					s_group_code = "?";
				}
				else {
					s_group_code += ", ?";
				}
			}
		}
		else {
			// An empty string steers control to the static cursor below.
			s_group_code = "";
		}
		
		
		if (s_group_code == "") {
			
			// Binds user_id, then filter_type. This query has no ORDER BY and does not select
			// group_code, so rows arrive in database order and group_code is never assigned on
			// this path.
			DBCursor c_filter = 
				new DBCursor("__DBVARPrefix_c2", new string[] {@"   select filter_no,filter_type,filter_share,filter_name,filter_data    from sr_filters    where ((user_id = ", @" and filter_share = 'P')or    (filter_share in ('E','G')))and    filter_type = ", @" "}, new IPBValue [] {user_id, filter_type}, c__traveller.GetCurrentApplication().sqlca);
			
			// Same cursor definition as above, used only if the first construction yielded null.
			if (c_filter == null) {
				c_filter =  new DBCursor("__DBVARPrefix_c2", new string[] {@"   select filter_no,filter_type,filter_share,filter_name,filter_data    from sr_filters    where ((user_id = ", @" and filter_share = 'P')or    (filter_share in ('E','G')))and    filter_type = ", @" "}, new IPBValue [] {user_id, filter_type}, c__traveller.GetCurrentApplication().sqlca);
			}
			
			
			PBSQL.Open(PBSession.CurrentSession.rtthis, c_filter);
			do {
				IPBValue[] filter_values = new IPBValue[] {i_filter_no, s_filter_type, s_filter_share, s_filter_name, s_filter_data};
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_filter,
					new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next),
					new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, filter_values);
				i_filter_no = (PBLong)filter_values[0];
				s_filter_type = (PBString)filter_values[1];
				s_filter_share = (PBString)filter_values[2];
				s_filter_name = (PBString)filter_values[3];
				s_filter_data = (PBString)filter_values[4];
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0) {
					// filter_det is overwritten on every row, so the list stores the result of
					// PBClone rather than the shared instance itself.
					i_counter = i_counter + 1;
					filter_det.filter_no = i_filter_no;
					filter_det.filter_type = s_filter_type;
					filter_det.filter_share = s_filter_share;
					filter_det.filter_name = s_filter_name;
					filter_det.filter_data = s_filter_data;
					((PBArray)filter_det_list.filter_det)[filter_det_list.filter_det.Extend((int)i_counter)] = (c__filter_details)PBSystemFunctions.PBClone(filter_det);
					
				}
			} while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0));
			
			PBSQL.Close(PBSession.CurrentSession.rtthis, c_filter);
		}
		else {
			
			// The SQL text is assembled at run time because the number of IN placeholders varies.
			// Only "?" marks enter the text, and the values travel separately in sql_params.
			// Results are sorted by filter_name and include group_code.
			s_group_type = "SELECT filter_no, filter_type, filter_share, filter_name, group_code, filter_data " + 
				" FROM sr_filters WHERE ((user_id = ? and filter_share = 'P')" + 
				" OR (filter_share in ('E','G')) OR (group_code in (" + s_group_code + ")))" + 
				" AND filter_type = ?" + 
				" ORDER BY filter_name";
			
			// Parameters must follow the placeholder order: user_id, then each group code, then
			// filter_type. With groups G1 and G2 the array has four entries: user_id, G1, G2,
			// filter_type.
			IPBValue[] sql_params = new IPBValue[(int)PBSystemFunctions.UpperBound(s_officer) + 2];
			sql_params[0] = user_id;
			// s_officer is 1-based, so group k lands in sql_params[k], right after user_id at
			// index 0.
			for (i = 1; (i <= PBSystemFunctions.UpperBound(s_officer)); i += 1) {
				sql_params[(int)i] = (PBString)((PBArray)s_officer)[i];
			}
			sql_params[sql_params.Length - 1] = filter_type;
			
			DBCursor my_cursor = 
				new DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
			
			// The statement text is prepared into sqlsa before the cursor declared on sqlsa is
			// opened. OpenDynamically3 then binds sql_params.
			PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, s_group_type.Value, c__traveller.GetCurrentApplication().sqlca);
			
			if (my_cursor == null) {
				my_cursor =  new DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
			}
			
			PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, my_cursor, new DBStatement("__DBVARPrefix_my_cursor"), sql_params);
			do {
				IPBValue[] filter_values = new IPBValue[] {i_filter_no, s_filter_type, s_filter_share, s_filter_name, s_group_code, s_filter_data};
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, my_cursor,
					new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next),
					new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, filter_values);
				i_filter_no = (PBLong)filter_values[0];
				s_filter_type = (PBString)filter_values[1];
				s_filter_share = (PBString)filter_values[2];
				s_filter_name = (PBString)filter_values[3];
				// s_group_code now receives the fetched column. The placeholder text it held
				// earlier is no longer needed once the statement is prepared.
				s_group_code = (PBString)filter_values[4];
				s_filter_data = (PBString)filter_values[5];
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0) {
					i_counter = i_counter + 1;
					filter_det.filter_no = i_filter_no;
					filter_det.filter_type = s_filter_type;
					filter_det.filter_share = s_filter_share;
					filter_det.filter_name = s_filter_name;
					filter_det.group_code = s_group_code;
					filter_det.filter_data = s_filter_data;
					((PBArray)filter_det_list.filter_det)[filter_det_list.filter_det.Extend((int)i_counter)] = (c__filter_details)PBSystemFunctions.PBClone(filter_det);
					
				}
			} while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0));
			
			PBSQL.Close(PBSession.CurrentSession.rtthis, my_cursor);
		}
		// The list is empty when no row matched or the first fetch failed.
		return filter_det_list;
	}

	public c__f_get_officer_filters()
	{
	}
	
};

[PBGroup("f_get_request_notes", PBGroupType.Function, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__f_get_request_notes : PBFunction_Object
{

	
	/// <summary>
	/// Returns a request's comments as one block of text, newest key_time first. Each entry takes
	/// the form "date @ time by given-names surname", then a line break, the comment, and another
	/// line break.
	/// </summary>
	[PBFunction(@"f_get_request_notes", PBModifier.Public, PBFunctionType.Function)]
	public static PBString f_get_request_notes(PBLong request_id)
	{
		PBLong i_return = 0;
		PBString s_request_id = new PBString();
		PBString s_text = new PBString();
		PBString s_display_text = new PBString();
		PBString s_responsible_code = new PBString();
		PBString s_surname = new PBString();
		PBString s_given_names = new PBString();
		PBString s_name = new PBString();
		PBDate d_key_date = PBDate.DefaultValue;
		PBTime t_key_time = PBTime.DefaultValue;
		PBDateTime dt_key_date = PBDateTime.DefaultValue;
		PBDateTime dt_key_time = PBDateTime.DefaultValue;
		
		
		// Starts empty, so a request with no comments returns "".
		s_display_text = new PBString("");
		// The request id is bound to key_code as its string form.
		s_request_id = PBSystemFunctions.String(request_id);
		// The inner join on responsible_code drops any comment whose author has no sr_responsible
		// row.
		DBCursor c_key = 
			new DBCursor("__DBVARPrefix_c1", new string[] {@"   select sr_comments.key_date,sr_comments.key_time,sr_comments.responsible_code,sr_comments.comment_txt,sr_responsible.surname,sr_responsible.given_names    from sr_comments,sr_responsible    where sr_comments.responsible_code = sr_responsible.responsible_code    and sr_comments.key_code = ", @"    and sr_comments.key_class = 'R'    order by sr_comments.key_time desc "}, new IPBValue [] {s_request_id}, c__traveller.GetCurrentApplication().sqlca);
		
		if (c_key == null) {
			c_key =  new DBCursor("__DBVARPrefix_c1", new string[] {@"   select sr_comments.key_date,sr_comments.key_time,sr_comments.responsible_code,sr_comments.comment_txt,sr_responsible.surname,sr_responsible.given_names    from sr_comments,sr_responsible    where sr_comments.responsible_code = sr_responsible.responsible_code    and sr_comments.key_code = ", @"    and sr_comments.key_class = 'R'    order by sr_comments.key_time desc "}, new IPBValue [] {s_request_id}, c__traveller.GetCurrentApplication().sqlca);
		}
		
		
		PBSQL.Open(PBSession.CurrentSession.rtthis, c_key);
		// Loops while the last fetch succeeded. The break after a nonzero SQLCode stops the loop
		// before it formats a row that was never fetched.
		while (i_return == 0) {
			IPBValue[] key_values = new IPBValue[] {dt_key_date, dt_key_time, s_responsible_code, s_text, s_surname, s_given_names};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_key,
				new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next),
				new PBDataType[] {PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, key_values);
			dt_key_date = (PBDateTime)key_values[0];
			dt_key_time = (PBDateTime)key_values[1];
			s_responsible_code = (PBString)key_values[2];
			s_text = (PBString)key_values[3];
			s_surname = (PBString)key_values[4];
			s_given_names = (PBString)key_values[5];
			// An error code ends the loop exactly as end of rows does, leaving the text built so
			// far.
			i_return = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if (i_return != 0) {
				break;
			}
			// The date and time come back as DateTime and are cut to their date and time parts for
			// formatting. s_request_id is reused as scratch for each formatted piece.
			d_key_date = PBSystemFunctions.Date(dt_key_date);
			s_request_id = PBSystemFunctions.String(d_key_date, "dd-mmm-yy");
			s_display_text += s_request_id;
			t_key_time = PBSystemFunctions.Time(dt_key_time);
			s_request_id = PBSystemFunctions.String(t_key_time, "hh:mm AM/PM");
			s_display_text = s_display_text + " @ " + s_request_id;
			// Nulls are replaced with "" because a PowerBuilder concatenation with a null yields
			// null, which would wipe out the accumulated text.
			if (PBSystemFunctions.IsNull(s_surname)) {
				s_surname = "";
			}
			if (PBSystemFunctions.IsNull(s_given_names)) {
				s_given_names = "";
			}
			if (PBSystemFunctions.IsNull(s_text)) {
				s_text = "";
			}
			s_display_text = s_display_text + " by " + s_given_names + " " + s_surname + "\r\n" + s_text + "\r\n";
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, c_key);
		return s_display_text;
	}

	public c__f_get_request_notes()
	{
	}
	
};

[PBGroup("f_get_req_description", PBGroupType.Function, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__f_get_req_description : PBFunction_Object
{

	
	/// <summary>
	/// Rebuilds a request's description by joining its part_text rows in part_no order, with no
	/// separator. Parts "abc" and "def" give "abcdef", and a request with no parts gives "".
	/// </summary>
	[PBFunction(@"f_get_req_description", PBModifier.Public, PBFunctionType.Function)]
	public static PBString f_get_req_description(PBLong request_id)
	{
		PBString s_text = new PBString();
		PBString s_description = new PBString();
		PBLong i_rtn = 0;
		
		
		s_description = new PBString("");
		// Ordering by part_no keeps the pieces in their stored sequence; request_id is constant
		// within the filter.
		DBCursor c_descr = 
			new DBCursor("__DBVARPrefix_c9", new string[] {@"   select part_text    from sr_req_det_texts    where request_id = ", @"    order by request_id,part_no asc "}, new IPBValue [] {request_id}, c__traveller.GetCurrentApplication().sqlca);
		
		if (c_descr == null) {
			c_descr =  new DBCursor("__DBVARPrefix_c9", new string[] {@"   select part_text    from sr_req_det_texts    where request_id = ", @"    order by request_id,part_no asc "}, new IPBValue [] {request_id}, c__traveller.GetCurrentApplication().sqlca);
		}
		
		
		PBSQL.Open(PBSession.CurrentSession.rtthis, c_descr);
		// Runs until a fetch returns a nonzero SQLCode, and the break skips appending on that
		// final fetch.
		while (i_rtn == 0) {
			IPBValue[] text_values = new IPBValue[] {s_text};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_descr, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String}, text_values);
			s_text = (PBString)text_values[0];
			i_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if (i_rtn != 0) {
				break;
			}
			// A null part becomes "" so it cannot turn the whole description null.
			if (PBSystemFunctions.IsNull(s_text)) {
				s_text = "";
			}
			s_description += s_text;
		}
		// The cursor is closed on every path, since the only way out of the loop is the break or
		// the while condition.
		PBSQL.Close(PBSession.CurrentSession.rtthis, c_descr);
		return s_description;
	}

	public c__f_get_req_description()
	{
	}
	
};
