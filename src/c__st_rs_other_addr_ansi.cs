/*
 * Mirrors the fourteen address fields in a sequential layout with one-byte packing and no CharSet.
 * The strings marshal as ANSI, and s_address_id and s_other_id marshal as 32-bit ints placed
 * between s_addr_description and s_conf_ind. Declaration order is the native layout, so reordering
 * the fields changes what native code sees.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[StructLayout(LayoutKind.Sequential,Pack=1)]
public struct c__st_rs_other_addr_ansi{
public string s_house_number;
public string s_house_no_suffix;
public string s_street_code;
public string s_type_code;
public string s_locality_code;
public string s_district_code;
public string s_country_code;
public string s_postcode;
public string s_rural_ind;
public string s_property_no;
public string s_addr_description;
public int s_address_id;
public int s_other_id;
public string s_conf_ind;
/// <summary>
/// Copies field by field, casting each PBString to string and the two PBLong values to int.
/// Matching is by name, so this does not depend on declaration order.
/// </summary>
public static implicit operator c__st_rs_other_addr_ansi(c__st_rs_other_addr other){

return new c__st_rs_other_addr_ansi(){
s_house_number = (string)other.s_house_number,
s_house_no_suffix = (string)other.s_house_no_suffix,
s_street_code = (string)other.s_street_code,
s_type_code = (string)other.s_type_code,
s_locality_code = (string)other.s_locality_code,
s_district_code = (string)other.s_district_code,
s_country_code = (string)other.s_country_code,
s_postcode = (string)other.s_postcode,
s_rural_ind = (string)other.s_rural_ind,
s_property_no = (string)other.s_property_no,
s_addr_description = (string)other.s_addr_description,
s_address_id = (int)other.s_address_id,
s_other_id = (int)other.s_other_id,
s_conf_ind = (string)other.s_conf_ind};
}

/// <summary>
/// Returns a new address structure on each call, with all fourteen fields cast back from the
/// marshaled values and the two ints turned back into PBLong.
/// </summary>
public static implicit operator c__st_rs_other_addr(c__st_rs_other_addr_ansi other){
c__st_rs_other_addr s = new c__st_rs_other_addr();
s.s_house_number = (PBString)other.s_house_number;
s.s_house_no_suffix = (PBString)other.s_house_no_suffix;
s.s_street_code = (PBString)other.s_street_code;
s.s_type_code = (PBString)other.s_type_code;
s.s_locality_code = (PBString)other.s_locality_code;
s.s_district_code = (PBString)other.s_district_code;
s.s_country_code = (PBString)other.s_country_code;
s.s_postcode = (PBString)other.s_postcode;
s.s_rural_ind = (PBString)other.s_rural_ind;
s.s_property_no = (PBString)other.s_property_no;
s.s_addr_description = (PBString)other.s_addr_description;
s.s_address_id = (PBLong)other.s_address_id;
s.s_other_id = (PBLong)other.s_other_id;
s.s_conf_ind = (PBString)other.s_conf_ind;
return s;
}
}
