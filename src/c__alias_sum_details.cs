/*
 * Holds one alias summary row, with text, description, key and status strings and a count and code
 * as longs, and converts between this object and the positional any-array form. The PBAny operator
 * accepts either that array or a boxed instance, and ToUnboundedAnyArray writes the six fields in
 * the order the operator reads.
 */
using System;
using Sybase.PowerBuilder;
[PBGroup("alias_sum_details", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
public class c__alias_sum_details : PBStructure
{
	public override Object Clone()
	{
		// All six fields are scalars assigned directly after the base copy.
		c__alias_sum_details result = (c__alias_sum_details)base.Clone();
		result.type_txt = this.type_txt;
		result.type_desc = this.type_desc;
		result.type_cnt = this.type_cnt;
		result.type_key = this.type_key;
		result.status_ind = this.status_ind;
		result.type_code = this.type_code;
		return result;
	}
	public PBString type_txt = PBString.DefaultValue;
	public PBString type_desc = PBString.DefaultValue;
	public PBLong type_cnt = PBLong.DefaultValue;
	public PBString type_key = PBString.DefaultValue;
	public PBString status_ind = PBString.DefaultValue;
	public PBLong type_code = PBLong.DefaultValue;
	public static explicit operator c__alias_sum_details(PBAny v)
	{
		// Strings and longs alternate irregularly, so each index must be cast to the right type.
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray input = (PBUnboundedArray)(PBArray)v;
			c__alias_sum_details result = new c__alias_sum_details();
			// For example, an array of "T", "Desc", 3, "K", "A", 12 gives type_txt "T", type_desc
			// "Desc", type_cnt 3, type_key "K", status_ind "A", type_code 12.
			result.type_txt = (PBString)(PBAny)((PBArray)input)[1];
			result.type_desc = (PBString)(PBAny)((PBArray)input)[2];
			result.type_cnt = (PBLong)(PBAny)((PBArray)input)[3];
			result.type_key = (PBString)(PBAny)((PBArray)input)[4];
			result.status_ind = (PBString)(PBAny)((PBArray)input)[5];
			result.type_code = (PBLong)(PBAny)((PBArray)input)[6];
			return result;
		}
		// A boxed instance is cast directly; another type throws.
		return (c__alias_sum_details)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		// Keep this order matched to indexes 1 to 6 in the operator above.
		PBUnboundedAnyArray result = new PBUnboundedAnyArray();
		((PBUnboundedArray)result).Add(new PBAny(this.type_txt));
		((PBUnboundedArray)result).Add(new PBAny(this.type_desc));
		((PBUnboundedArray)result).Add(new PBAny(this.type_cnt));
		((PBUnboundedArray)result).Add(new PBAny(this.type_key));
		((PBUnboundedArray)result).Add(new PBAny(this.status_ind));
		((PBUnboundedArray)result).Add(new PBAny(this.type_code));
		return result;
	}
}
