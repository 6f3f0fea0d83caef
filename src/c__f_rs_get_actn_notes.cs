/*
 * Builds one text log of the comments recorded against an action. A cursor joins sr_comments to
 * sr_responsible on responsible_code, filters on key_code and on key_class 'Y' or 'A', and orders
 * rows by key_time ascending. Each fetched row is appended as a header line of date, time and the
 * author's given name and surname, followed by the comment text, and each line ends in a carriage
 * return and line feed. The loop stops at the first fetch whose SQLCode is not zero, then the
 * cursor is closed and the gathered text returned; with no rows the result is empty.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;


[PBGroup("f_rs_get_actn_notes", PBGroupType.Function, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__f_rs_get_actn_notes : global::Sybase.PowerBuilder.PBFunction_Object
{
	#region true global static function

	// Return Type	: PBString
	// Function		: f_rs_get_actn_notes
	// Arguments	: PBLong a_act_id
	//

	#region global static function (eviction boundary)

	[PBFunction("f_rs_get_actn_notes", PBModifier.Public, PBFunctionType.GlobalStatic)]
	public static global::Sybase.PowerBuilder.PBString f_rs_get_actn_notes(global::Sybase.PowerBuilder.PBLong a_act_id)
	{
		// Arguments
		global::Sybase.PowerBuilder.PBLong     a_act_id_local = global::Sybase.PowerBuilder.PBLong.DefaultValue;

		// Auto Instantiates
		global::Sybase.PowerBuilder.PBString   notes;
		global::Sybase.PowerBuilder.PBString   most_recent;
		global::Sybase.PowerBuilder.PBString   comment          = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBString   responsible_code = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBString   surname          = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBString   given_names      = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBDate     key_date;
		global::Sybase.PowerBuilder.PBTime     key_time;
		global::Sybase.PowerBuilder.PBDateTime key_datetime     = global::Sybase.PowerBuilder.PBDateTime.DefaultValue;
		global::Sybase.PowerBuilder.PBDateTime key_datetime_1   = global::Sybase.PowerBuilder.PBDateTime.DefaultValue;

		// Body
		DBCursor csr_1 = default(DBCursor);
		global::Sybase.PowerBuilder.IPBValue[] fetch_values;
		// most_recent accumulates the output and starts empty. notes is a scratch string reused
		// first for the cursor filter and then for each formatted date and time.
		most_recent = new global::Sybase.PowerBuilder.PBString("");
		notes = new global::Sybase.PowerBuilder.PBString("");
		// The action id is turned into text and bound as the key_code filter, so action 1234
		// matches comments whose key_code equals "1234".
		notes = PBSystemFunctions.String(a_act_id);
		// The single bound value sits between the two fragments, completing "key_code = " before
		// the key_class filter.
		csr_1 = new global::Sybase.PowerBuilder.DB.DBCursor(
			"__DBVARPrefix_c1",
			new string[] {
				"   select sr_comments.key_date,sr_comments.key_time,sr_comments.responsible_code,sr_comments.comment_txt,sr_responsible.surname,sr_responsible.given_names" +
				"    from sr_comments,sr_responsible" +
				"    where sr_comments.responsible_code = sr_responsible.responsible_code" +
				"    and sr_comments.key_code = ",
				"    and (sr_comments.key_class = \'Y\' or sr_comments.key_class = \'A\') " +
				"  order by sr_comments.key_time asc ",
			},
			new global::Sybase.PowerBuilder.IPBValue[] {
				notes,
			},
			c__traveller.GetCurrentApplication().sqlca
		);
		if (csr_1 == null)
		{
			csr_1 = new global::Sybase.PowerBuilder.DB.DBCursor(
				"__DBVARPrefix_c1",
				new string[] {
				"   select sr_comments.key_date,sr_comments.key_time,sr_comments.responsible_code,sr_comments.comment_txt,sr_responsible.surname,sr_responsible.given_names" +
				"    from sr_comments,sr_responsible" +
				"    where sr_comments.responsible_code = sr_responsible.responsible_code" +
				"    and sr_comments.key_code = ",
				"    and (sr_comments.key_class = \'Y\' or sr_comments.key_class = \'A\') " +
				"  order by sr_comments.key_time asc ",
				},
				new global::Sybase.PowerBuilder.IPBValue[] {
				notes,
				},
				c__traveller.GetCurrentApplication().sqlca
			);
		}
		// The cursor is opened before the first fetch. Both ways out of the loop, the break and
		// the loop condition, lead to the Close below.
		global::Sybase.PowerBuilder.DB.PBSQL.Open(global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, csr_1);
		// a_act_id_local doubles as the fetch status. The loop runs while it holds zero, and each
		// fetch overwrites it with sqlca.SQLCode, so a not-found or error code ends the loop.
		while ((bool)(a_act_id_local == (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(0)))
		{
			// The six slots follow the select list order. key_date and key_time both arrive as
			// datetimes, followed by responsible_code, comment_txt, surname and given_names.
			fetch_values = new global::Sybase.PowerBuilder.IPBValue[] {
			key_datetime,
			key_datetime_1,
			responsible_code,
			comment,
			surname,
			given_names,
			};
			global::Sybase.PowerBuilder.DB.PBSQL.Fetch(
				global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
				csr_1,
				new global::Sybase.PowerBuilder.DB.DBStatement(
					new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
				new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					},
					global::Sybase.PowerBuilder.DB.DBFetchDirection.Next
				),
				new global::Sybase.PowerBuilder.PBDataType[] {
				PBDataType.T_DATETIME,
				PBDataType.T_DATETIME,
				PBDataType.T_STRING,
				PBDataType.T_STRING,
				PBDataType.T_STRING,
				PBDataType.T_STRING,
				},
				fetch_values
			);
			// Each slot is read back after every fetch, so the next iteration's buffer is built
			// from these values.
			key_datetime = (global::Sybase.PowerBuilder.PBDateTime)fetch_values[0];
			key_datetime_1 = (global::Sybase.PowerBuilder.PBDateTime)fetch_values[1];
			responsible_code = (global::Sybase.PowerBuilder.PBString)fetch_values[2];
			comment = (global::Sybase.PowerBuilder.PBString)fetch_values[3];
			surname = (global::Sybase.PowerBuilder.PBString)fetch_values[4];
			given_names = (global::Sybase.PowerBuilder.PBString)fetch_values[5];
			a_act_id_local = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// This check comes before any formatting, so a failed or exhausted fetch adds nothing
			// to the output.
			if ((bool)(a_act_id_local != (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(0)))
			{
				break;
			}
			// Only the date part of key_date and the time part of key_time are used. A row whose
			// key_time is 14:30 gets the header text "... @ 02:30 PM".
			key_date = PBSystemFunctions.Date(key_datetime);
			notes = PBSystemFunctions.String(key_date, new global::Sybase.PowerBuilder.PBString("dd-mmm-yy"));
			most_recent = most_recent + notes;
			key_time = PBSystemFunctions.Time(key_datetime_1);
			notes = PBSystemFunctions.String(key_time, new global::Sybase.PowerBuilder.PBString("hh:mm AM/PM"));
			most_recent = (global::Sybase.PowerBuilder.PBString)(object)(((global::Sybase.PowerBuilder.PBString)(object)(most_recent)) + new global::Sybase.PowerBuilder.PBString(" @ ") + ((global::Sybase.PowerBuilder.PBString)(object)(notes)));
			// Null names are replaced by empty text so the concatenation below still produces a
			// line. A null comment is replaced the same way.
			if (((bool)(PBSystemFunctions.IsNull(comment))))
			{
				comment = new global::Sybase.PowerBuilder.PBString("");
			}
			if (((bool)(PBSystemFunctions.IsNull(surname))))
			{
				surname = new global::Sybase.PowerBuilder.PBString("");
			}
			if (((bool)(PBSystemFunctions.IsNull(given_names))))
			{
				given_names = new global::Sybase.PowerBuilder.PBString("");
			}
			// Each entry is a header ending in " by " plus the given name, a space and the
			// surname, then the comment on its own line. A blank given name leaves two spaces
			// between "by" and the surname.
			most_recent = (global::Sybase.PowerBuilder.PBString)(object)(((global::Sybase.PowerBuilder.PBString)(object)(most_recent)) + new global::Sybase.PowerBuilder.PBString(" by ") + ((global::Sybase.PowerBuilder.PBString)(object)(given_names)) + new global::Sybase.PowerBuilder.PBString(" ") + ((global::Sybase.PowerBuilder.PBString)(object)(surname)) + new global::Sybase.PowerBuilder.PBString("\r\n") + ((global::Sybase.PowerBuilder.PBString)(object)(comment)) + new global::Sybase.PowerBuilder.PBString("\r\n"));
		}
		// The gathered text is returned even when the loop ended on an error code, so a caller
		// sees only the rows fetched up to that point.
		global::Sybase.PowerBuilder.DB.PBSQL.Close(global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, csr_1);
		return most_recent;
	}
	#endregion

	#endregion
}
