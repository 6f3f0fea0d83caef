/*
 * Holds an unbounded array of alias entries with a status, a message and an address id, and
 * converts to and from the positional any-array form. ToUnboundedAnyArray writes the four fields
 * in the order the PBAny operator reads them back, so both must change together.
 */
using System;
using Sybase.PowerBuilder;
[PBGroup("alias_det_list", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
public class c__alias_det_list : PBStructure
{
	public override Object Clone()
	{
		c__alias_det_list result = (c__alias_det_list)base.Clone();
		// The array is replaced by its own Clone so original and copy do not share it; the scalars
		// are assigned directly.
		result.alias_det_det = (PBUnboundedArray)((PBArray)this.alias_det_det).Clone();
		result.ws_status = this.ws_status;
		result.ws_message = this.ws_message;
		result.address_id = this.address_id;
		return result;
	}
	[PBArray(typeof(c__alias_det_details))]
	public PBUnboundedArray alias_det_det = new PBUnboundedArray(typeof(c__alias_det_details));
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	public PBLong address_id = PBLong.DefaultValue;
	public static explicit operator c__alias_det_list(PBAny v)
	{
		// Positional layout: 1 the alias array, 2 ws_status, 3 ws_message, 4 address_id.
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray input = (PBUnboundedArray)(PBArray)v;
			c__alias_det_list result = new c__alias_det_list();
			result.alias_det_det = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)input)[1];
			result.ws_status = (PBLong)(PBAny)((PBArray)input)[2];
			result.ws_message = (PBString)(PBAny)((PBArray)input)[3];
			result.address_id = (PBLong)(PBAny)((PBArray)input)[4];
			return result;
		}
		// Otherwise a direct cast; a value of another type throws and null yields null.
		return (c__alias_det_list)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		// This Add order defines those four positions.
		PBUnboundedAnyArray result = new PBUnboundedAnyArray();
		((PBUnboundedArray)result).Add(new PBAny((PBArray)this.alias_det_det));
		((PBUnboundedArray)result).Add(new PBAny(this.ws_status));
		((PBUnboundedArray)result).Add(new PBAny(this.ws_message));
		((PBUnboundedArray)result).Add(new PBAny(this.address_id));
		return result;
	}
}
