/*
 * Holds one address history request entry as a PowerBuilder structure made up of the request
 * identity, two dates, service and function names, flags and the address parts. Clone, the
 * explicit conversion from PBAny and ToUnboundedAnyArray each handle the same 14 fields in the
 * same order. A positional array made by ToUnboundedAnyArray therefore converts back with each
 * value in its original field, and any field change must be made in all three places.
 */
using Sybase.PowerBuilder;

[PBGroupAttribute("address_history_details", PBGroupType.STRUCTURE, @"c:\devt\elrilin\belnenor\talrotec.pbl", (string)null)]
public class c__address_history_details : PBStructure
{
	public PBLong request_id = PBLong.DefaultValue;

	public PBDate request_date = PBDate.DefaultValue;

	public PBDate due_date = PBDate.DefaultValue;

	public PBString service_name = PBString.DefaultValue;

	public PBString request_name = PBString.DefaultValue;

	public PBString function_name = PBString.DefaultValue;

	public PBString finalised_ind = PBString.DefaultValue;

	public PBString count_only = PBString.DefaultValue;

	public PBString house_number = PBString.DefaultValue;

	public PBString house_suffix = PBString.DefaultValue;

	public PBString street_name = PBString.DefaultValue;

	public PBString street_type = PBString.DefaultValue;

	public PBString locality_name = PBString.DefaultValue;

	public PBString postcode = PBString.DefaultValue;

	/// <summary>
	/// There is no nested array here, so every field is simply reassigned onto the object returned
	/// by base.Clone.
	/// </summary>
	public override object Clone()
	{
		c__address_history_details clone = (c__address_history_details) base.Clone();
		clone.request_id = this.request_id;
		clone.request_date = this.request_date;
		clone.due_date = this.due_date;
		clone.service_name = this.service_name;
		clone.request_name = this.request_name;
		clone.function_name = this.function_name;
		clone.finalised_ind = this.finalised_ind;
		clone.count_only = this.count_only;
		clone.house_number = this.house_number;
		clone.house_suffix = this.house_suffix;
		clone.street_name = this.street_name;
		clone.street_type = this.street_type;
		clone.locality_name = this.locality_name;
		clone.postcode = this.postcode;
		return clone;
	}

	/// <summary>
	/// A PBAny holding a positional unbounded array is unpacked slot by slot. One holding the
	/// structure itself is cast directly, and any other content fails that cast.
	/// </summary>
	public static explicit operator c__address_history_details (PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray array = (PBUnboundedArray) (PBArray) v;
			c__address_history_details result = new c__address_history_details();
			// Slots are 1-based: slot 1 is request_id, slots 2 and 3 are the request and due dates
			// as PBDate, and slot 14 is postcode.
			result.request_id = (PBLong) (PBAny) array[1];
			result.request_date = (PBDate) (PBAny) array[2];
			result.due_date = (PBDate) (PBAny) array[3];
			result.service_name = (PBString) (PBAny) array[4];
			result.request_name = (PBString) (PBAny) array[5];
			result.function_name = (PBString) (PBAny) array[6];
			result.finalised_ind = (PBString) (PBAny) array[7];
			result.count_only = (PBString) (PBAny) array[8];
			result.house_number = (PBString) (PBAny) array[9];
			result.house_suffix = (PBString) (PBAny) array[10];
			result.street_name = (PBString) (PBAny) array[11];
			result.street_type = (PBString) (PBAny) array[12];
			result.locality_name = (PBString) (PBAny) array[13];
			result.postcode = (PBString) (PBAny) array[14];
			return result;
		}
		else
		{
			return (c__address_history_details) v.Value;
		}
	}

	/// <summary>
	/// Emits the 14 fields as PBAny entries in declaration order, which is the order the conversion
	/// from PBAny expects.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray array = new PBUnboundedAnyArray();
		array.Add(new PBAny(this.request_id));
		array.Add(new PBAny(this.request_date));
		array.Add(new PBAny(this.due_date));
		array.Add(new PBAny(this.service_name));
		array.Add(new PBAny(this.request_name));
		array.Add(new PBAny(this.function_name));
		array.Add(new PBAny(this.finalised_ind));
		array.Add(new PBAny(this.count_only));
		array.Add(new PBAny(this.house_number));
		array.Add(new PBAny(this.house_suffix));
		array.Add(new PBAny(this.street_name));
		array.Add(new PBAny(this.street_type));
		array.Add(new PBAny(this.locality_name));
		array.Add(new PBAny(this.postcode));
		return array;
	}
}
