/*
 * Describes one name type as a PowerBuilder structure of three strings, with Clone, a positional
 * any-array form and a conversion back from PBAny. ToUnboundedAnyArray writes name_type,
 * name_type_desc and input_add at slots 1 to 3, which is the order the PBAny conversion reads
 * them.
 */
using System;
using Sybase.PowerBuilder;
[PBGroupAttribute("name_types_details", PBGroupType.STRUCT, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
public class c__name_types_details : PBStructure {
	public PBString name_type = PBString.DefaultValue;
	public PBString name_type_desc = PBString.DefaultValue;
	public PBString input_add = PBString.DefaultValue;

	public override System.Object Clone() {
		c__name_types_details a = (c__name_types_details) base.Clone();
		a.name_type = this.name_type;
		a.name_type_desc = this.name_type_desc;
		a.input_add = this.input_add;
		return a;
	}

	public static explicit operator c__name_types_details (PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray) v;
			c__name_types_details b = new c__name_types_details();
			b.name_type = (PBString) (PBAny) a[1];
			b.name_type_desc = (PBString) (PBAny) a[2];
			b.input_add = (PBString) (PBAny) a[3];
			return b;
		}
		// A PBAny whose value is not an any-array must already hold a c__name_types_details.
		return (c__name_types_details) v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(name_type));
		a.Add(new PBAny(name_type_desc));
		a.Add(new PBAny(input_add));
		return a;
	}
}
