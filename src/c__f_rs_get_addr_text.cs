/*
 * Joins the text pieces stored for one link id into a single string. A cursor selects the pieces
 * in ascending part_no order, and each fetched piece is appended with no separator. Fetching stops
 * at the first nonzero SQLCode, after which the cursor is closed and the accumulated text is
 * returned, which is empty if nothing was found.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroup("f_rs_get_addr_text", PBGroupType.Function, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl")]
public class c__f_rs_get_addr_text : PBFunction_Object
{
	[PBFunction("f_rs_get_addr_text", PBModifier.None, PBFunctionType.Private)]
	public static PBString f_rs_get_addr_text(PBLong a_link_id)
	{
		PBLong ll_count = PBLong.DefaultValue;
		PBLong ll_link_id =  PBLong.DefaultValue;
		PBString ls_text =  PBString.DefaultValue;
		PBString ls_address =  PBString.DefaultValue;
		DBCursor l_cur_addr = null;
		ll_link_id = a_link_id;
		ls_address = "";
		// SQL1
		if(l_cur_addr == null) {
		string[] SQLCmd_sql = new []
		{
			"   select part_test" + 
			"    from sr_address_note" + 
			"    where link_id = ", 
			"    order by part_no asc "
		};
		IPBValue[] SQLBind_var = new IPBValue[]
		{
			ll_link_id
		};
		l_cur_addr = new DBCursor("__DBVARPrefix_c1", SQLCmd_sql, SQLBind_var, c__traveller.GetCurrentApplication().sqlca);
		if(l_cur_addr == null){ 
		string[] SQLPre_sql = new []
		{
			"   select part_test" + 
			"    from sr_address_note" + 
			"    where link_id = ", 
			"    order by part_no asc "
		};
		IPBValue[] SQLPre_bind = new IPBValue[]
		{
			ll_link_id
		};
		l_cur_addr = new DBCursor("__DBVARPrefix_c1", SQLPre_sql, SQLPre_bind, c__traveller.GetCurrentApplication().sqlca);
		}
		};
		PBSQL.Open(PBSession.CurrentSession.rtthis, l_cur_addr);
		// ll_count starts at its default of zero, so the loop is entered. In practice it ends
		// through the break when a fetch returns a nonzero SQLCode, such as at the end of the
		// rows.
		while(ll_count == 0){
		var lv_into = new IPBValue[]{ls_text};
		PBSQL.Fetch(PBSession.CurrentSession.rtthis, l_cur_addr, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[]{PBDataType.String}, lv_into); 	ls_text = (PBString) lv_into[0];
		ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if(ll_count != 0){
			break;
		}
		// A null piece is treated as empty so that concatenation carries on with the remaining
		// parts instead of turning the whole result null.
		if(PBSystemFunctions.IsNull(ls_text)){
			ls_text = "";
		}
		ls_address += ls_text;
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, l_cur_addr);
		return ls_address;
	}
}
