/*
 * Looks up one address description for a request and address pair and returns it as a string. It
 * returns an empty string when the select fails, finds no row or yields a null, so the result is
 * never null.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroup("f_rs_get_addr_desc", PBGroupType.Function, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl")]
public class c__f_rs_get_addr_desc : PBFunction_Object
{
	[PBFunction("f_rs_get_addr_desc", PBModifier.None, PBFunctionType.Private)]
	public static PBString f_rs_get_addr_desc(PBLong a_request_id, PBLong a_address_id)
	{
		PBLong ll_count = PBLong.DefaultValue;
		PBLong ll_request_id =  PBLong.DefaultValue;
		PBLong ll_address_id =  PBLong.DefaultValue;
		PBString ls_addr_text =  PBString.DefaultValue;
		PBString ls_temp_text =  PBString.DefaultValue;
		ll_request_id = a_request_id;
		ll_address_id = a_address_id;
		// SQL1
		{
		// The SQL text is split into pieces at the two places where values are bound, and
		// SQLBind_var lists those values in the same order: request_id first, then address_id.
		string[] SQLCmd_sql = new []
		{
			"select addr_description " + 
			"    from sr_req_addrs" + 
			"    where request_id = ", 
			"    and address_id = ", 
			" "
		};
		IPBValue[] SQLBind_var = new IPBValue[]
		{
			ll_request_id, 
			ll_address_id
		};
		var lv_into = new IPBValue[]{ls_addr_text}; var lt_into = new PBDataType[]{PBDataType.String}; 
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(SQLCmd_sql, SQLBind_var), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[]{ll_request_id, ll_address_id}, lv_into, lt_into, c__traveller.GetCurrentApplication().sqlca); 	ls_addr_text = (PBString) lv_into[0]; };
		// SQLCode on the shared transaction object is read right after the select. Any nonzero
		// code, whether no matching row or a database error, makes the function ignore the fetched
		// value.
		ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if(ll_count != 0){
			ls_temp_text = "";
		} else {
			ls_temp_text = ls_addr_text;
		}
		if(PBSystemFunctions.IsNull(ls_temp_text)){
			ls_temp_text = "";
		}
		return ls_temp_text;
	}
}
