/*
 * Reads the help text for a service, request and function from sr_help_texts through a cursor and
 * returns it in a c__st_rs_help_ret structure. The cursor orders rows by part_no, and each row's
 * part_text is appended in turn, so the text is rebuilt from its numbered parts. If no rows match,
 * the help text is "".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroupAttribute("f_rs_get_help_text", (PBGroupType)5, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__f_rs_get_help_text : PBFunction_Object
{
	[PBFunctionAttribute("f_rs_get_help_text", PBModifier.None, (PBFunctionType)4)]
	public static c__st_rs_help_ret f_rs_get_help_text(PBString a_service, PBString a_request, PBString a_function)
	{
		PBString partText = PBString.DefaultValue;
		PBString docName = PBString.DefaultValue;
		PBLong sqlCode = PBLong.DefaultValue;
		c__st_rs_help_ret helpRet = (c__st_rs_help_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_help_ret));
		// This starts as "" rather than null so that appending parts works from the first row.
		PBString helpText = new PBString("");

		DBCursor cursor = new DBCursor(
			"__DBVARPrefix_c1",
			new string[]
			{
				"   select part_text,doc_name    from sr_help_texts    where service_code = ",
				"    and request_code = ",
				"    and function_code = ",
				"    order by service_code,request_code,function_code,part_no asc "
			},
			new IPBValue[] { a_service, a_request, a_function },
			c__traveller.GetCurrentApplication().sqlca);

		PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor);
		// sqlCode starts at its default of 0, so the loop always makes at least one fetch. The
		// result of opening the cursor is not checked here.
		while ((bool)(sqlCode == (PBLong)new PBInt(0)))
		{
			IPBValue[] row = new IPBValue[] { partText, docName };
			IntPtr rtThis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
			DBStatement fetch = new DBStatement(
				new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) },
				(DBFetchDirection)1);
			PBDataType[] types = new PBDataType[] { PBDataType.String, PBDataType.String };
			PBSQL.Fetch(rtThis, (DBDeclaration)cursor, fetch, types, row);
			partText = (PBString)row[0];
			docName = (PBString)row[1];

			// Fetching stops at the first non-zero SQLCode. This covers both the end of the rows
			// and an error, so a failure partway through returns the parts read so far.
			sqlCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(sqlCode != (PBLong)new PBInt(0)))
			{
				break;
			}
			helpText += partText;
		}
		// The break only leaves the loop, so the cursor is closed on every path.
		PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (DBDeclaration)cursor);

		helpRet.s_help_text = helpText;
		// s_doc_name holds the value left in docName after the last fetch, rather than a value
		// taken from every part.
		helpRet.s_doc_name = docName;
		return helpRet;
	}

	public c__f_rs_get_help_text()
	{
	}
}
