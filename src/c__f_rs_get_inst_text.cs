/*
 * Rebuilds one request's instruction text by reading its part_text rows from sr_req_inst_texts in
 * part_no order through a cursor and appending them into one string. Null parts count as empty, so
 * the parts "Turn ", null and "left" give "Turn left". A request with no rows gives an empty
 * string.
 */
using System;
using System.Runtime.CompilerServices;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("f_rs_get_inst_text", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__f_rs_get_inst_text : PBFunction_Object
{
	[PBFunction("f_rs_get_inst_text", PBModifier.Public, PBFunctionType.Function)]
	public static PBString f_rs_get_inst_text(PBLong a_req_id)
	{
		PBString ls_final = PBString.DefaultValue;
		PBString ls_part = PBString.DefaultValue;
		PBLong li_sqlcode = PBLong.DefaultValue;
		DBCursor c1 = null;
		IPBValue[] lv_outputs;

		ls_final = new PBString("");
		c1 = new DBCursor("__DBVARPrefix_c1", new string[] { "   select part_text" + "    from sr_req_inst_texts" + "    where request_id = ", "    order by request_id,part_no asc " }, new IPBValue[] { a_req_id }, c__traveller.GetCurrentApplication().sqlca);
		PBSQL.Open(PBSession.CurrentSession.rtthis, c1);
		// The loop relies on li_sqlcode starting at its default of zero. It stops at the first
		// fetch with a nonzero code, which is either the end of the rows or a failure.
		while ((bool)(li_sqlcode == (PBLong)new PBInt(0)))
		{
			lv_outputs = new IPBValue[] { ls_part };
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, c1, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String }, lv_outputs);
			ls_part = (PBString)lv_outputs[0];
			li_sqlcode = (PBLong)(c__traveller.GetCurrentApplication().sqlca.SQLCode);
			if ((bool)(li_sqlcode != (PBLong)new PBInt(0)))
			{
				break;
			}
			if ((bool)PBSystemFunctions.IsNull(ls_part))
			{
				ls_part = new PBString("");
			}
			ls_final = (PBString)(ls_final + ls_part);

		}

		PBSQL.Close(PBSession.CurrentSession.rtthis, c1);

		return ls_final;
	}

	public c__f_rs_get_inst_text()
	{
	}


}
