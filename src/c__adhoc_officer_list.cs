/*
 * Holds an unbounded array of ad hoc officer entries with a message, a status and a count, and
 * converts to and from the positional any-array form. ToUnboundedAnyArray and the PBAny operator
 * share one field order, which here puts the message before the status, unlike the address types
 * list.
 */
using System;
using Sybase.PowerBuilder;
[PBGroup("adhoc_officer_list", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
public class c__adhoc_officer_list : PBStructure
{
	public override Object Clone()
	{
		c__adhoc_officer_list result = (c__adhoc_officer_list)base.Clone();
		// Cloning the array gives the copy its own array object; the other three fields are
		// assigned directly.
		result.officer_det = (PBUnboundedArray)((PBArray)this.officer_det).Clone();
		result.ws_message = this.ws_message;
		result.ws_status = this.ws_status;
		result.adhoc_count = this.adhoc_count;
		return result;
	}
	[PBArray(typeof(c__adhoc_officer_det))]
	public PBUnboundedArray officer_det = new PBUnboundedArray(typeof(c__adhoc_officer_det));
	public PBString ws_message = PBString.DefaultValue;
	public PBLong ws_status = PBLong.DefaultValue;
	public PBLong adhoc_count = PBLong.DefaultValue;
	public static explicit operator c__adhoc_officer_list(PBAny v)
	{
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray input = (PBUnboundedArray)(PBArray)v;
			c__adhoc_officer_list result = new c__adhoc_officer_list();
			// Positions: 1 is the officer array, 2 ws_message, 3 ws_status, 4 adhoc_count; reading
			// index 2 as a PBLong would fail here.
			result.officer_det = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)input)[1];
			result.ws_message = (PBString)(PBAny)((PBArray)input)[2];
			result.ws_status = (PBLong)(PBAny)((PBArray)input)[3];
			result.adhoc_count = (PBLong)(PBAny)((PBArray)input)[4];
			return result;
		}
		// Non-array values must already be this type; a cast of any other object throws.
		return (c__adhoc_officer_list)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		// The order of these Add calls defines the array positions the operator above reads.
		PBUnboundedAnyArray result = new PBUnboundedAnyArray();
		((PBUnboundedArray)result).Add(new PBAny((PBArray)this.officer_det));
		((PBUnboundedArray)result).Add(new PBAny(this.ws_message));
		((PBUnboundedArray)result).Add(new PBAny(this.ws_status));
		((PBUnboundedArray)result).Add(new PBAny(this.adhoc_count));
		return result;
	}
}
