/*
 * Builds a one-line street address for an address id from six columns of a single address row. The
 * selected values are copied out of the into-array, and each field is then forced to a non-null
 * string, which is empty after a failed select. Finally the parts are trimmed and joined with
 * single spaces, and the house number is written only once when it equals the suffix.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroup("f_rs_get_addr_det", PBGroupType.Function, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl")]
public class c__f_rs_get_addr_det : PBFunction_Object
{
	[PBFunction("f_rs_get_addr_det", PBModifier.None, PBFunctionType.Private)]
	public static PBString f_rs_get_addr_det(PBLong a_address_id)
	{
		PBLong ll_count = PBLong.DefaultValue;
		PBLong ll_address_id =  PBLong.DefaultValue;
		PBString ls_house_no =  PBString.DefaultValue;
		PBString ls_suffix =  PBString.DefaultValue;
		PBString ls_street_name =  PBString.DefaultValue;
		PBString ls_type_name =  PBString.DefaultValue;
		PBString ls_local_name =  PBString.DefaultValue;
		PBString ls_postcode =  PBString.DefaultValue;
		PBString ls_address =  PBString.DefaultValue;
		ll_address_id = a_address_id;
		// SQL1
		{
		// Output slots are listed in the same order as the selected columns, and lv_into[0] to
		// lv_into[5] are read back below in that order.
		var lv_into = new IPBValue[]{ls_house_no, ls_suffix, ls_street_name, ls_type_name, ls_local_name, ls_postcode}; string[] SQLCmd_sql = new []
		{
			"select house_number,house_no_suffix,street_name,type_name,locality_name,postcode " + 
			"    from sr_new_address" + 
			"    where address_id = ", 
			" "
		};
		IPBValue[] SQLBind_var = new IPBValue[]
		{
			ll_address_id
		};
		var lt_into = new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}; PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(SQLCmd_sql, SQLBind_var), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{ll_address_id}, lv_into, lt_into, c__traveller.GetCurrentApplication().sqlca);
		ls_house_no = (PBString) lv_into[0];ls_suffix = (PBString) lv_into[1];ls_street_name = (PBString) lv_into[2];ls_type_name = (PBString) lv_into[3];ls_local_name = (PBString) lv_into[4];ls_postcode = (PBString) lv_into[5];	};
		ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// A nonzero SQLCode means no row or an error, so all six parts are blanked and the result
		// is built from empty strings.
		if(ll_count != 0){
			ls_house_no = "";
			ls_suffix = "";
			ls_street_name = "";
			ls_type_name = "";
			ls_local_name = "";
			ls_postcode = "";
		}
		if(PBSystemFunctions.IsNull(ls_house_no)){
			ls_house_no = "";
		}
		if(PBSystemFunctions.IsNull(ls_suffix)){
			ls_suffix = "";
		}
		if(PBSystemFunctions.IsNull(ls_street_name)){
			ls_street_name = "";
		}
		if(PBSystemFunctions.IsNull(ls_type_name)){
			ls_type_name = "";
		}
		if(PBSystemFunctions.IsNull(ls_local_name)){
			ls_local_name = "";
		}
		if(PBSystemFunctions.IsNull(ls_postcode)){
			ls_postcode = "";
		}
		// An empty suffix is replaced by the house number so that the next test picks the shorter
		// format. For example, house "12" with no suffix gives "12 Main St Town 3000", while
		// suffix "A" gives "12 A Main St Town 3000".
		if(ls_suffix == ""){
			ls_suffix = ls_house_no;
		}
		if(ls_suffix == ls_house_no){
			// Separators are added even for empty parts, so missing fields leave runs of spaces.
			// For example, a failed lookup returns four spaces.
			ls_address = PBSystemFunctions.Trim(ls_suffix) + " " + PBSystemFunctions.Trim(ls_street_name) + " " + PBSystemFunctions.Trim(ls_type_name) + " " + PBSystemFunctions.Trim(ls_local_name) + " " + PBSystemFunctions.Trim(ls_postcode);
		} else {
			ls_address = PBSystemFunctions.Trim(ls_house_no) + " " + PBSystemFunctions.Trim(ls_suffix) + " " + PBSystemFunctions.Trim(ls_street_name) + " " + PBSystemFunctions.Trim(ls_type_name) + " " + PBSystemFunctions.Trim(ls_local_name) + " " + PBSystemFunctions.Trim(ls_postcode);
		}
		return ls_address;
	}
}
