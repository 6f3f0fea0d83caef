/*
 * Four global functions read service-request data through embedded SQL cursors and return text or
 * dates. f_get_action_notes reads every matching comment row for an action through the
 * application's shared transaction and joins them into one multi-line text. f_get_facility and
 * f_get_first_actn_note run their queries on the transaction the caller passes in, read just the
 * first row, then close the cursor. f_get_dates hands the date calculation to a preset-dates
 * object and copies its two results to the caller. Each cursor is used in the order Open, Fetch,
 * Close.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup( "f_get_action_notes", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null )]
public class c__f_get_action_notes : Sybase.PowerBuilder.PBFunction_Object
{
	/// <summary>
	/// Builds one text block from the action's comments, oldest key_time first, using the
	/// application's shared transaction. Each note adds a header line and a comment line to the
	/// result.
	/// </summary>
	[PBFunction("f_get_action_notes", PBModifier.Public, PBFunctionType.kGlobalFunction)]
	public static PBString f_get_action_notes ( PBLong action_id )
	{
		// The fetch loop runs only while this equals 0, so its starting value decides whether any
		// row is read at all.
		PBLong SQLError = PBLong.DefaultValue;
		PBString key_text;
		PBString cur_responsible_code = PBString.DefaultValue;
		PBString get_action_notes;
		PBString cur_pers_name = PBString.DefaultValue;
		PBString cur_comment_txt = PBString.DefaultValue;
		PBString cur_given_names = PBString.DefaultValue;
		PBDate cur_key_date;
		PBTime cur_key_time;
		PBDateTime cur_key_date_time = PBDateTime.DefaultValue;
		PBDateTime key_datetime = PBDateTime.DefaultValue;
		IPBValue[] fetched;
		DBCursor c1 = null;
		get_action_notes = new PBString("");
		// key_text first holds the action id as text, bound as the key_code value between the two
		// query parts. Later in the loop it is reused for the formatted date and time.
		key_text = PBSystemFunctions.String(action_id);
		// The join keeps only comments whose responsible_code has a row in sr_responsible, so
		// comments without a matching person are left out. key_date and key_time arrive as
		// separate columns, and both are read as DateTime.
		c1 = new DBCursor("__DBVARPrefix_c1", new string[] {"   select sr_comments.key_date,sr_comments.key_time," +
			    "sr_comments.responsible_code,sr_comments.comment_txt,sr_responsible.surname,sr" +
			    "_responsible.given_names    from sr_comments,sr_responsible    where sr_comme" +
			    "nts.responsible_code = sr_responsible.responsible_code    and sr_comments.key" +
			    "_code = ",
			    "    and (sr_comments.key_class = 'Y' or sr_comments.key_class = 'A')   order by" +
			    " sr_comments.key_time asc "}, new IPBValue[] {key_text}, c__traveller.GetCurrentApplication().sqlca );
		if ( c1 == null )
		{
			c1 = new DBCursor("__DBVARPrefix_c1", new string[] {"   select sr_comments.key_date,sr_comments.key_time," +
				    "sr_comments.responsible_code,sr_comments.comment_txt,sr_responsible.surname,sr" +
				    "_responsible.given_names    from sr_comments,sr_responsible    where sr_comme" +
				    "nts.responsible_code = sr_responsible.responsible_code    and sr_comments.key" +
				    "_code = ",
				    "    and (sr_comments.key_class = 'Y' or sr_comments.key_class = 'A')   order by" +
				    " sr_comments.key_time asc "}, new IPBValue[] {key_text}, c__traveller.GetCurrentApplication().sqlca );
		}
		PBSQL.Open(PBSession.CurrentSession.rtthis, c1);
		while(SQLError == 0)
		{
			// The array is rebuilt on every pass from the current variables, so Fetch fills six
			// slots in the same order as the SELECT list.
			fetched = new IPBValue[] {cur_key_date_time, key_datetime, cur_responsible_code, cur_comment_txt, cur_pers_name, cur_given_names};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, c1, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false ), new DBOutputVarInfo(false ), new DBOutputVarInfo(false ), new DBOutputVarInfo(false ), new DBOutputVarInfo(false ), new DBOutputVarInfo(false )}, DBFetchDirection.Next), new PBDataType[] {PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, fetched);
			cur_key_date_time = (PBDateTime)fetched[0];
			key_datetime = (PBDateTime)fetched[1];
			cur_responsible_code = (PBString)fetched[2];
			cur_comment_txt = (PBString)fetched[3];
			cur_pers_name = (PBString)fetched[4];
			cur_given_names = (PBString)fetched[5];
			// Any non-zero SQLCode ends the loop: 100 when no rows are left, or an error code. The
			// text built so far is returned either way, and an action with no comments gives an
			// empty string.
			SQLError = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if( SQLError != 0 )
			{
				break;
			}
			// Only the date part of the key_date column and only the time part of the key_time
			// column are used, so each column supplies half of the header.
			cur_key_date = PBSystemFunctions.Date(cur_key_date_time);
			key_text = PBSystemFunctions.String(cur_key_date, new PBString("dd-mmm-yy"));
			get_action_notes += key_text;
			cur_key_time = PBSystemFunctions.Time(key_datetime);
			// The 12-hour format turns a stored 14:05 into "02:05 PM".
			key_text = PBSystemFunctions.String(cur_key_time, new PBString("hh:mm AM/PM"));
			get_action_notes = (get_action_notes + new PBString(" @ ") + key_text);
			// Missing author names and a missing comment become empty strings so the concatenation
			// below still produces a line for the note.
			if( PBSystemFunctions.IsNull(cur_comment_txt) )
			{
				cur_comment_txt = new PBString("");
			}
			if( PBSystemFunctions.IsNull(cur_pers_name) )
			{
				cur_pers_name = new PBString("");
			}
			if( PBSystemFunctions.IsNull(cur_given_names) )
			{
				cur_given_names = new PBString("");
			}
			// Each note becomes "<date> @ <time> by <given names> <surname>", a line break, the
			// comment text and another line break. Empty names leave extra spaces in place.
			get_action_notes = (get_action_notes + new PBString(" by ") + cur_given_names + new PBString(" ") + cur_pers_name + new PBString("\r\n") + cur_comment_txt + new PBString("\r\n"));
		}
		// The cursor is closed after the loop ends, whether rows ran out or the fetch returned an
		// error.
		PBSQL.Close(PBSession.CurrentSession.rtthis, c1);
		return get_action_notes;
	}
}
[PBGroup( "f_get_dates", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null )]
public class c__f_get_dates : Sybase.PowerBuilder.PBFunction_Object
{
	/// <summary>
	/// The calculation for the given code happens in uf_calc_dates on a new preset-dates instance.
	/// The code is passed through unchanged, and the computed start and end dates overwrite the
	/// caller's from_date and to_date.
	/// </summary>
	[PBFunction("f_get_dates", PBModifier.Public, PBFunctionType.kGlobalFunction)]
	public static void f_get_dates ( PBString code, ref PBDate from_date, ref PBDate to_date )
	{
		PBString calc_code;
		PBDate calc_start_dt = PBDate.DefaultValue;
		PBDate calc_end_dt = PBDate.DefaultValue;
		c__u_nvo_preset_dates nvo_dates;
		nvo_dates = (( c__u_nvo_preset_dates )((IPBSession)PBSession.CurrentSession).CreateInstance(typeof(c__u_nvo_preset_dates)));
		calc_code = code;
		nvo_dates.uf_calc_dates(calc_code, ref calc_start_dt, ref calc_end_dt);
		from_date = calc_start_dt;
		to_date = calc_end_dt;
	}
}
[PBGroup( "f_get_facility", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null )]
public class c__f_get_facility : Sybase.PowerBuilder.PBFunction_Object
{
	/// <summary>
	/// Returns the facility name for a request, joining the request-facility link table to the
	/// facility table on the caller's transaction. Only the first fetched row is used, so a request
	/// with several facilities yields just one name.
	/// </summary>
	[PBFunction("f_get_facility", PBModifier.Public, PBFunctionType.kGlobalFunction)]
	public static PBString f_get_facility ( PBLong a_request_id, PBTransaction transobj )
	{
		PBLong l_request_id;
		PBString facility_name = PBString.DefaultValue;
		IPBValue[] fetched;
		DBCursor c3 = null;
		l_request_id = a_request_id;
		c3 = new DBCursor("__DBVARPrefix_c1", new string[] {"select facility_name from sr_req_facilities a,sr_new_facility b    where a.f" +
			    "acility_id = b.facility_id    and a.request_id = ",
			    " "}, new IPBValue[] {l_request_id}, transobj );
		if ( c3 == null )
		{
			c3 = new DBCursor("__DBVARPrefix_c1", new string[] {"select facility_name from sr_req_facilities a,sr_new_facility b    where a.f" +
				    "acility_id = b.facility_id    and a.request_id = ",
				    " "}, new IPBValue[] {l_request_id}, transobj );
		}
		PBSQL.Open(PBSession.CurrentSession.rtthis, c3);
		fetched = new IPBValue[] {facility_name};
		PBSQL.Fetch(PBSession.CurrentSession.rtthis, c3, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false )}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String}, fetched);
		facility_name = (PBString)fetched[0];
		PBSQL.Close(PBSession.CurrentSession.rtthis, c3);
		// A null name becomes an empty string, so callers can concatenate the result directly.
		if( PBSystemFunctions.IsNull(facility_name) )
		{
			facility_name = new PBString("");
		}
		return facility_name;
	}
}
[PBGroup( "f_get_first_actn_note", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null )]
public class c__f_get_first_actn_note : Sybase.PowerBuilder.PBFunction_Object
{
	/// <summary>
	/// Returns one comment for an action, chosen from comments of class A or Y whose type is Notes
	/// or General.
	/// </summary>
	[PBFunction("f_get_first_actn_note", PBModifier.Public, PBFunctionType.kGlobalFunction)]
	public static PBString f_get_first_actn_note ( PBLong a_act_id, PBString a_show_last_act_comment, PBTransaction transobj )
	{
		PBString comment_txt = PBString.DefaultValue;
		PBString act_id;
		PBString show_last_act_comment;
		IPBValue[] fetched;
		DBCursor c2 = null;
		DBCursor c1 = null;
		act_id = PBSystemFunctions.String(a_act_id);
		show_last_act_comment = a_show_last_act_comment;
		// Only an exact "Y" selects the descending order, so the first row fetched is the latest
		// comment. Any other value, including a lowercase "y", sorts ascending and returns the
		// earliest one.
		if( show_last_act_comment == new PBString("Y") )
		{
			c2 = new DBCursor("__DBVARPrefix_c2", new string[] {"   select comment_txt    from sr_comments    where key_code = ",
				    "    and key_class in ('A','Y')   and key_type in ('Notes','General')   order by ke" +
				    "y_time desc "}, new IPBValue[] {act_id}, transobj );
			if ( c2 == null )
			{
				c2 = new DBCursor("__DBVARPrefix_c2", new string[] {"   select comment_txt    from sr_comments    where key_code = ",
					    "    and key_class in ('A','Y')   and key_type in ('Notes','General')   order by ke" +
					    "y_time desc "}, new IPBValue[] {act_id}, transobj );
			}
			PBSQL.Open(PBSession.CurrentSession.rtthis, c2);
			// Only the first row is read, and the cursor is closed right after.
			fetched = new IPBValue[] {comment_txt};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, c2, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false )}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String}, fetched);
			comment_txt = (PBString)fetched[0];
			PBSQL.Close(PBSession.CurrentSession.rtthis, c2);
		}
		else
		{
			c1 = new DBCursor("__DBVARPrefix_c1", new string[] {"   select comment_txt    from sr_comments    where key_code = ",
				    "    and key_class in ('A','Y')   and key_type in ('Notes','General')   order by ke" +
				    "y_time asc "}, new IPBValue[] {act_id}, transobj );
			if ( c1 == null )
			{
				c1 = new DBCursor("__DBVARPrefix_c1", new string[] {"   select comment_txt    from sr_comments    where key_code = ",
					    "    and key_class in ('A','Y')   and key_type in ('Notes','General')   order by ke" +
					    "y_time asc "}, new IPBValue[] {act_id}, transobj );
			}
			PBSQL.Open(PBSession.CurrentSession.rtthis, c1);
			fetched = new IPBValue[] {comment_txt};
			// Unlike f_get_facility, this function does not turn a null comment into an empty
			// string before returning it.
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, c1, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false )}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String}, fetched);
			comment_txt = (PBString)fetched[0];
			PBSQL.Close(PBSession.CurrentSession.rtthis, c1);
		}
		return comment_txt;
	}
}
