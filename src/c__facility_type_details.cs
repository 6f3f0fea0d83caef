/*
 * Holds a facility type as a code and name pair in a PowerBuilder structure, with no native layout
 * structs. The pair is cloned by field assignment and converted to and from a two-element
 * any-array, where position 1 is the code and position 2 the name.
 */
using Sybase.PowerBuilder;
using System;
using System.ComponentModel;

[PBGroup("facility_type_details", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__facility_type_details : PBStructure
{
	public PBString facility_type_code = PBString.DefaultValue;
	public PBString facility_type_name = PBString.DefaultValue;


	#region Constructor
	public c__facility_type_details() : base()
	{
	}

	#endregion

	public override Object Clone()
	{
		c__facility_type_details locobj = (c__facility_type_details) base.Clone();
		locobj.facility_type_code = this.facility_type_code;
		locobj.facility_type_name = this.facility_type_name;
		return locobj;
	}

	public static explicit operator c__facility_type_details (PBAny val)
	{
		if (val.Value is PBUnboundedArray)
		{
			c__facility_type_details locobj = new c__facility_type_details();
			locobj.facility_type_code = (PBString) (PBAny) ((PBUnboundedArray) val)[1];
			locobj.facility_type_name = (PBString) (PBAny) ((PBUnboundedArray) val)[2];
			return locobj;
		}

		// Any payload other than an unbounded array is cast as is, so it must already be a
		// c__facility_type_details.
		return (c__facility_type_details) val.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray buffer = new PBUnboundedAnyArray();
		buffer.Add(new PBAny(this.facility_type_code));
		buffer.Add(new PBAny(this.facility_type_name));
		return buffer;
	}

}
