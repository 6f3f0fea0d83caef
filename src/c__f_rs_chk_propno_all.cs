/*
 * Finds the address_id of a stored address matching all six parts of the given address details,
 * ignoring letter case. Each part is upper-cased and compared with the upper-cased column in
 * sr_new_address through a cursor. Only the first fetched row is used. The result is that id, or 0
 * when no row is fetched or the fetch fails.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroup("f_rs_chk_propno_all", PBGroupType.Function, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl")]
public class c__f_rs_chk_propno_all : PBFunction_Object
{
	[PBFunction("f_rs_chk_propno_all", PBModifier.None, PBFunctionType.Method)]
	public static new PBLong f_rs_chk_propno_all(
		c__address_details a_param)
	{
		PBLong al_address_id = PBLong.DefaultValue ;
		PBLong ll_address_id = PBLong.DefaultValue ;
		PBString ls_house_number = PBString.DefaultValue ;
		PBString ls_house_suffix = PBString.DefaultValue ;
		PBString ls_street_name = PBString.DefaultValue ;
		PBString ls_street_type = PBString.DefaultValue ;
		PBString ls_locality = PBString.DefaultValue ;
		PBString ls_property_no = PBString.DefaultValue ;
		DBCursor rs = null ;
		ls_house_number = PBSystemFunctions.Upper(a_param.house_number);
		ls_house_suffix = PBSystemFunctions.Upper(a_param.house_suffix);
		ls_street_name = PBSystemFunctions.Upper(a_param.street_name);
		ls_street_type = PBSystemFunctions.Upper(a_param.street_type);
		ls_locality = PBSystemFunctions.Upper(a_param.locality);
		ls_property_no = PBSystemFunctions.Upper(a_param.property_no);
		// The six values bind to the six equality tests in order, so house_suffix pairs with
		// house_no_suffix and street_type with type_name.
		rs = new DBCursor("__DBVARPrefix_c10",
			new string[]{
				 "   select address_id" +
				 "    from sr_new_address" +
				 "    where Upper (house_number)= ",
				 "    and Upper (house_no_suffix)= ",
				 "    and Upper (street_name)= ",
				 "    and Upper (type_name)= ",
				 "    and Upper (locality_name)= ",
				 "    and Upper (property_no)= ",
				 "    order by property_no desc "
				},
			new IPBValue[]{
				ls_house_number,
				ls_house_suffix,
				ls_street_name,
				ls_street_type,
				ls_locality,
				ls_property_no,
			}, c__traveller.GetCurrentApplication().sqlca); 
		PBSQL.Open(PBSession.CurrentSession.rtthis, rs);
		IPBValue[] lsa_params = {(IPBValue)al_address_id};
		PBSQL.Fetch(PBSession.CurrentSession.rtthis, (DBDeclaration)rs, new DBStatement(new DBOutputVarInfo[]{ new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{ PBDataType.PBLong }, lsa_params);
		al_address_id = (PBLong) lsa_params[0] ;
		// SQLCode 0 means a row was read; no row and an error both give 0, so the return value
		// cannot tell them apart.
		if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
		{
			ll_address_id = al_address_id;
		}
		else
		{
			ll_address_id = (PBLong)0;
		}
		// Both outcomes reach this close, so the cursor is not left open on the sqlca transaction.
		PBSQL.Close(PBSession.CurrentSession.rtthis, (DBDeclaration)rs);
		return ll_address_id;
	}
	public   c__f_rs_chk_propno_all()
	{
	}
};
