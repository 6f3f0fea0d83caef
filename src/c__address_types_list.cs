/*
 * Holds an unbounded array of address type details plus a status number and message, and converts
 * to and from the positional any-array form. ToUnboundedAnyArray writes the fields in a fixed
 * order and the PBAny operator reads them back by the same 1-based positions, so the two must
 * change together.
 */
using System;
using Sybase.PowerBuilder;
[PBGroup("address_types_list", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
public class c__address_types_list : PBStructure
{
	public override Object Clone()
	{
		c__address_types_list result = (c__address_types_list)base.Clone();
		// The details array is replaced with its own Clone so the copy does not hold the
		// original's array reference; the scalars are assigned directly.
		result.address_types_det = (PBUnboundedArray)((PBArray)this.address_types_det).Clone();
		result.ws_status = this.ws_status;
		result.ws_message = this.ws_message;
		return result;
	}
	[PBArray(typeof(c__address_types_details))]
	public PBUnboundedArray address_types_det = new PBUnboundedArray(typeof(c__address_types_details));
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	public static explicit operator c__address_types_list(PBAny v)
	{
		// Positional form: element 1 is the details array, 2 the status, 3 the message, matching
		// ToUnboundedAnyArray below.
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray input = (PBUnboundedArray)(PBArray)v;
			c__address_types_list result = new c__address_types_list();
			result.address_types_det = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)input)[1];
			result.ws_status = (PBLong)(PBAny)((PBArray)input)[2];
			result.ws_message = (PBString)(PBAny)((PBArray)input)[3];
			return result;
		}
		// Otherwise the boxed value is cast straight to this type, which throws if it is some
		// other object and gives null when the value is null.
		return (c__address_types_list)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray result = new PBUnboundedAnyArray();
		((PBUnboundedArray)result).Add(new PBAny((PBArray)this.address_types_det));
		((PBUnboundedArray)result).Add(new PBAny(this.ws_status));
		((PBUnboundedArray)result).Add(new PBAny(this.ws_message));
		return result;
	}
}
