/*
 * Holds a PowerBuilder address structure of eleven strings, two long identifiers and a final
 * string, and converts it between structure form and a positional array of PBAny values.
 * ToUnboundedAnyArray appends the fields in declaration order, and the explicit operator from
 * PBAny reads them back by position. The order must therefore stay identical in the field list and
 * in both methods. Clone returns the result of base.Clone with every field assigned from the
 * source.
 */
using Sybase.PowerBuilder;
[PBGroupAttribute("st_rs_other_addr", PBGroupType.Struct,@"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl",null)]
public class c__st_rs_other_addr : PBStructure{
public PBString s_house_number = PBString.DefaultValue;
public PBString s_house_no_suffix = PBString.DefaultValue;
public PBString s_street_code = PBString.DefaultValue;
public PBString s_type_code = PBString.DefaultValue;
public PBString s_locality_code = PBString.DefaultValue;
public PBString s_district_code = PBString.DefaultValue;
public PBString s_country_code = PBString.DefaultValue;
public PBString s_postcode = PBString.DefaultValue;
public PBString s_rural_ind = PBString.DefaultValue;
public PBString s_property_no = PBString.DefaultValue;
public PBString s_addr_description = PBString.DefaultValue;
public PBLong s_address_id = PBLong.DefaultValue;
public PBLong s_other_id = PBLong.DefaultValue;
public PBString s_conf_ind = PBString.DefaultValue;
/// <summary>
/// Assigns all fourteen fields onto the base copy, so any new field needs its own line here too.
/// </summary>
public override object Clone(){
  c__st_rs_other_addr t = (c__st_rs_other_addr) base.Clone();
  t.s_house_number = this.s_house_number;
  t.s_house_no_suffix = this.s_house_no_suffix;
  t.s_street_code = this.s_street_code;
  t.s_type_code = this.s_type_code;
  t.s_locality_code = this.s_locality_code;
  t.s_district_code = this.s_district_code;
  t.s_country_code = this.s_country_code;
  t.s_postcode = this.s_postcode;
  t.s_rural_ind = this.s_rural_ind;
  t.s_property_no = this.s_property_no;
  t.s_addr_description = this.s_addr_description;
  t.s_address_id = this.s_address_id;
  t.s_other_id = this.s_other_id;
  t.s_conf_ind = this.s_conf_ind;
  return t;
}
public static explicit operator c__st_rs_other_addr(PBAny v)
	{
		// A flattened structure arrives as an array. Positions 1 to 11 are the strings from
		// s_house_number to s_addr_description, positions 12 and 13 are the longs s_address_id and
		// s_other_id, and position 14 is s_conf_ind, mirroring the Add order in
		// ToUnboundedAnyArray.
		if (((v.Value) is PBUnboundedArray))
		{
			PBUnboundedArray arr = (PBUnboundedArray)(PBArray)v;
			c__st_rs_other_addr result = new c__st_rs_other_addr();
			result.s_house_number = (PBString)(PBAny)arr[1];
			result.s_house_no_suffix = (PBString)(PBAny)arr[2];
			result.s_street_code = (PBString)(PBAny)arr[3];
			result.s_type_code = (PBString)(PBAny)arr[4];
			result.s_locality_code = (PBString)(PBAny)arr[5];
			result.s_district_code = (PBString)(PBAny)arr[6];
			result.s_country_code = (PBString)(PBAny)arr[7];
			result.s_postcode = (PBString)(PBAny)arr[8];
			result.s_rural_ind = (PBString)(PBAny)arr[9];
			result.s_property_no = (PBString)(PBAny)arr[10];
			result.s_addr_description = (PBString)(PBAny)arr[11];
			result.s_address_id = (PBLong)(PBAny)arr[12];
			result.s_other_id = (PBLong)(PBAny)arr[13];
			result.s_conf_ind = (PBString)(PBAny)arr[14];
			return result;
		}
		// A value that is not an array is cast straight to this structure type, and a value of any
		// other type makes that cast throw.
		return (c__st_rs_other_addr)v.Value;
	}

/// <summary>
/// The two longs go in at positions 12 and 13, after the eleven strings and before s_conf_ind,
/// which matches the read order in the explicit operator.
/// </summary>
public override PBUnboundedAnyArray ToUnboundedAnyArray(){
	PBUnboundedAnyArray result = new PBUnboundedAnyArray();
	result.Add(new PBAny(this.s_house_number));
	result.Add(new PBAny(this.s_house_no_suffix));
	result.Add(new PBAny(this.s_street_code));
	result.Add(new PBAny(this.s_type_code));
	result.Add(new PBAny(this.s_locality_code));
	result.Add(new PBAny(this.s_district_code));
	result.Add(new PBAny(this.s_country_code));
	result.Add(new PBAny(this.s_postcode));
	result.Add(new PBAny(this.s_rural_ind));
	result.Add(new PBAny(this.s_property_no));
	result.Add(new PBAny(this.s_addr_description));
	result.Add(new PBAny(this.s_address_id));
	result.Add(new PBAny(this.s_other_id));
	result.Add(new PBAny(this.s_conf_ind));
	return result;
}
}
