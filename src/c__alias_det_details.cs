/*
 * Holds one alias entry, a counter plus type, description and text strings, and converts between
 * this object and the positional any-array form. The PBAny operator takes either that array or a
 * boxed instance, and ToUnboundedAnyArray emits the array in exactly the order the operator reads.
 */
using System;
using Sybase.PowerBuilder;
[PBGroup("alias_det_details", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
public class c__alias_det_details : PBStructure
{
	public override Object Clone()
	{
		// All four fields are scalars, so after the base copy each is assigned directly.
		c__alias_det_details result = (c__alias_det_details)base.Clone();
		result.alias_ctr = this.alias_ctr;
		result.alias_type = this.alias_type;
		result.alias_desc = this.alias_desc;
		result.alias_txt = this.alias_txt;
		return result;
	}
	public PBLong alias_ctr = PBLong.DefaultValue;
	public PBString alias_type = PBString.DefaultValue;
	public PBString alias_desc = PBString.DefaultValue;
	public PBString alias_txt = PBString.DefaultValue;
	public static explicit operator c__alias_det_details(PBAny v)
	{
		// The array branch reads four 1-based positions and each cast must match the stored type.
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray input = (PBUnboundedArray)(PBArray)v;
			c__alias_det_details result = new c__alias_det_details();
			// For example, an array of 7, "A", "desc", "txt" yields alias_ctr 7, alias_type "A",
			// alias_desc "desc", alias_txt "txt".
			result.alias_ctr = (PBLong)(PBAny)((PBArray)input)[1];
			result.alias_type = (PBString)(PBAny)((PBArray)input)[2];
			result.alias_desc = (PBString)(PBAny)((PBArray)input)[3];
			result.alias_txt = (PBString)(PBAny)((PBArray)input)[4];
			return result;
		}
		// A boxed instance is returned by direct cast; any other type throws.
		return (c__alias_det_details)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		// Keep this order in step with the operator's indexes 1 to 4.
		PBUnboundedAnyArray result = new PBUnboundedAnyArray();
		((PBUnboundedArray)result).Add(new PBAny(this.alias_ctr));
		((PBUnboundedArray)result).Add(new PBAny(this.alias_type));
		((PBUnboundedArray)result).Add(new PBAny(this.alias_desc));
		((PBUnboundedArray)result).Add(new PBAny(this.alias_txt));
		return result;
	}
}
