/*
 * Holds one ad hoc officer entry (a position number, a required action and an officer string) and
 * converts between this object and the positional any-array form. The explicit operator accepts
 * either that array or a boxed instance, and ToUnboundedAnyArray produces the array in the order
 * the operator reads it.
 */
using System;
using Sybase.PowerBuilder;
[PBGroup("adhoc_officer_det", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
public class c__adhoc_officer_det : PBStructure
{
	public override Object Clone()
	{
		// All three fields are scalar PowerBuilder values, so they are assigned directly after the
		// base copy.
		c__adhoc_officer_det result = (c__adhoc_officer_det)base.Clone();
		result.position_no = this.position_no;
		result.action_reqd = this.action_reqd;
		result.officer = this.officer;
		return result;
	}
	public PBLong position_no = PBLong.DefaultValue;
	public PBString action_reqd = PBString.DefaultValue;
	public PBString officer = PBString.DefaultValue;
	public static explicit operator c__adhoc_officer_det(PBAny v)
	{
		// Array form is 1-based: position_no at 1, action_reqd at 2, officer at 3.
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray input = (PBUnboundedArray)(PBArray)v;
			c__adhoc_officer_det result = new c__adhoc_officer_det();
			result.position_no = (PBLong)(PBAny)((PBArray)input)[1];
			result.action_reqd = (PBString)(PBAny)((PBArray)input)[2];
			result.officer = (PBString)(PBAny)((PBArray)input)[3];
			return result;
		}
		// A non-array value is cast directly; a different type throws, a null value yields null.
		return (c__adhoc_officer_det)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray result = new PBUnboundedAnyArray();
		((PBUnboundedArray)result).Add(new PBAny(this.position_no));
		((PBUnboundedArray)result).Add(new PBAny(this.action_reqd));
		((PBUnboundedArray)result).Add(new PBAny(this.officer));
		return result;
	}
}
