/*
 * Fills a caller-supplied address structure in place from the address row chosen by its
 * s_address_id. Seven columns are selected and copied out of the into-array. Null or empty text
 * parts become a single space, and the values are then written back into the structure. Every path
 * returns 0, so the outcome of the lookup shows only in the field contents.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroup("f_rs_get_addr_info", PBGroupType.Function, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl")]
public class c__f_rs_get_addr_info : PBFunction_Object
{
	[PBFunction("f_rs_get_addr_info", PBModifier.None, PBFunctionType.Private)]
	public static PBInt f_rs_get_addr_info<T0>(ref T0 a_st_addr) where T0 : c__st_rs_other_addr
	{
		PBLong ll_count = PBLong.DefaultValue;
		PBLong ll_address_id =  PBLong.DefaultValue;
		PBString ls_house_no =  PBString.DefaultValue;
		PBString ls_suffix =  PBString.DefaultValue;
		PBString ls_street_name =  PBString.DefaultValue;
		PBString ls_type_name =  PBString.DefaultValue;
		PBString ls_local_name =  PBString.DefaultValue;
		PBString ls_postcode =  PBString.DefaultValue;
		PBString ls_addr_desc =  PBString.DefaultValue;
		PBString ls_property_no =  PBString.DefaultValue;
		ll_address_id = a_st_addr.s_address_id;
		// SQL1
		{
		var lv_into = new IPBValue[]{ls_house_no, ls_suffix, ls_street_name, ls_type_name, ls_local_name, ls_postcode, ls_property_no}; string[] SQLCmd_sql = new []
		{
			"select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,property_no " + 
			"    from sr_new_address" + 
			"    where address_id = ", 
			" "
		};
		IPBValue[] SQLBind_var = new IPBValue[]
		{
			ll_address_id
		};
		var lt_into = new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}; PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(SQLCmd_sql, SQLBind_var), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{ll_address_id}, lv_into, lt_into, c__traveller.GetCurrentApplication().sqlca);
		ls_house_no = (PBString) lv_into[0];ls_suffix = (PBString) lv_into[1];ls_street_name = (PBString) lv_into[2];ls_type_name = (PBString) lv_into[3];ls_local_name = (PBString) lv_into[4];ls_postcode = (PBString) lv_into[5];ls_property_no = (PBString) lv_into[6];	};
		ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// On any nonzero SQLCode (no row or an error), the six address parts and the description
		// are each set to a single space.
		if(ll_count != 0){
			ls_house_no = " ";
			ls_suffix = " ";
			ls_addr_desc = " ";
			ls_street_name = " ";
			ls_type_name = " ";
			ls_local_name = " ";
			ls_postcode = " ";
		}
		// Null or empty values become one space rather than empty, so none of these six fields is
		// handed back empty. For example, a row with no suffix stores " " in s_house_no_suffix.
		if(PBSystemFunctions.IsNull(ls_house_no) || ls_house_no == ""){
			ls_house_no = " ";
		}
		if(PBSystemFunctions.IsNull(ls_suffix) || ls_suffix == ""){
			ls_suffix = " ";
		}
		if(PBSystemFunctions.IsNull(ls_street_name) || ls_street_name == ""){
			ls_street_name = " ";
		}
		if(PBSystemFunctions.IsNull(ls_type_name) || ls_type_name == ""){
			ls_type_name = " ";
		}
		if(PBSystemFunctions.IsNull(ls_local_name) || ls_local_name == ""){
			ls_local_name = " ";
		}
		if(PBSystemFunctions.IsNull(ls_postcode) || ls_postcode == ""){
			ls_postcode = " ";
		}
		a_st_addr.s_house_number = ls_house_no;
		a_st_addr.s_house_no_suffix = ls_suffix;
		// Field names differ from the source columns: the street, type and locality name text goes
		// into s_street_code, s_type_code and s_locality_code.
		a_st_addr.s_street_code = ls_street_name;
		a_st_addr.s_type_code = ls_type_name;
		a_st_addr.s_locality_code = ls_local_name;
		a_st_addr.s_postcode = ls_postcode;
		a_st_addr.s_addr_description = ls_addr_desc;
		a_st_addr.s_property_no = ls_property_no;
		return 0;
	}
}
