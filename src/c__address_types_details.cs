/*
 * Holds an address type code and its description as a PowerBuilder structure. Clone copies it, and
 * it converts to and from a two-entry positional PBAny array.
 */
using Sybase.PowerBuilder;

[PBGroup("address_types_details", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
public class c__address_types_details : PBStructure
{
	public PBString address_type = PBString.DefaultValue;
	public PBString address_type_desc = PBString.DefaultValue;
	
	public override object Clone()
	{
		c__address_types_details newStruct = (c__address_types_details)base.Clone();
		newStruct.address_type = address_type;
		newStruct.address_type_desc = address_type_desc;

		return newStruct;
	}
	
	/// <summary>
	/// An array input is read from 1-based positions 1 and 2, in the order ToUnboundedAnyArray
	/// writes them. Any other wrapped value gets a plain cast to this class.
	/// </summary>
	public static explicit operator c__address_types_details(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray arr = (PBUnboundedArray)(PBArray)v;
			c__address_types_details ret = new c__address_types_details();
			ret.address_type = (PBString)(PBAny)arr[1];
			ret.address_type_desc = (PBString)(PBAny)arr[2];
			return ret;
		}

		return (c__address_types_details)v.Value;
	}
	
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(address_type));
		arr.Add(new PBAny(address_type_desc));
		return arr;
	}
}
