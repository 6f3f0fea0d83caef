/*
 * Holds one address record as a PowerBuilder structure of PBLong and PBString fields plus a nested
 * unbounded array of udf details. Clone, the explicit conversion from PBAny and
 * ToUnboundedAnyArray all walk the same 26 fields in the same order. Because of that shared order,
 * the positional array built by ToUnboundedAnyArray can be turned back into a structure by the
 * conversion. A field that is added, removed or reordered must be changed in all three places and
 * in the ansi and unicode struct mirrors.
 */
using Sybase.PowerBuilder;

[PBGroupAttribute("address_details", PBGroupType.STRUCTURE, @"c:\devt\elrilin\belnenor\talrotec.pbl", (string)null)]
public class c__address_details : PBStructure
{
	public PBLong address_id = PBLong.DefaultValue;

	public PBString house_number = PBString.DefaultValue;

	public PBString house_suffix = PBString.DefaultValue;

	public PBString street_name = PBString.DefaultValue;

	public PBString street_type = PBString.DefaultValue;

	public PBString locality = PBString.DefaultValue;

	public PBString postcode = PBString.DefaultValue;

	public PBString property_no = PBString.DefaultValue;

	public PBString gis_x_coord = PBString.DefaultValue;

	public PBString gis_y_coord = PBString.DefaultValue;

	public PBLong address_ctr = PBLong.DefaultValue;

	public PBString melway_map = PBString.DefaultValue;

	public PBString melway_ref = PBString.DefaultValue;

	public PBString address_type = PBString.DefaultValue;

	public PBString address_desc = PBString.DefaultValue;

	public PBString address_type_code = PBString.DefaultValue;

	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	public PBString confidential = PBString.DefaultValue;

	public PBString area_group = PBString.DefaultValue;

	public PBString municipality = PBString.DefaultValue;

	public PBString road_type = PBString.DefaultValue;

	public PBString road_responsibility = PBString.DefaultValue;

	public PBLong street_id = PBLong.DefaultValue;

	public PBLong facility_id = PBLong.DefaultValue;

	/// <summary>
	/// The element type named in the attribute must match the one given to the constructor, and
	/// each new instance starts with its own newly created array.
	/// </summary>
	[PBArrayAttribute(typeof(c__udf_details))]
	public PBUnboundedArray udf_dets = new PBUnboundedArray(typeof(c__udf_details));

	/// <summary>
	/// Starts from base.Clone and then reassigns every field. Only udf_dets gets its own copy,
	/// through its Clone call, so the clone holds a separate array object instead of sharing the
	/// original's reference.
	/// </summary>
	public override object Clone()
	{
		c__address_details clone = (c__address_details) base.Clone();
		clone.address_id = this.address_id;
		clone.house_number = this.house_number;
		clone.house_suffix = this.house_suffix;
		clone.street_name = this.street_name;
		clone.street_type = this.street_type;
		clone.locality = this.locality;
		clone.postcode = this.postcode;
		clone.property_no = this.property_no;
		clone.gis_x_coord = this.gis_x_coord;
		clone.gis_y_coord = this.gis_y_coord;
		clone.address_ctr = this.address_ctr;
		clone.melway_map = this.melway_map;
		clone.melway_ref = this.melway_ref;
		clone.address_type = this.address_type;
		clone.address_desc = this.address_desc;
		clone.address_type_code = this.address_type_code;
		clone.ws_status = this.ws_status;
		clone.ws_message = this.ws_message;
		clone.confidential = this.confidential;
		clone.area_group = this.area_group;
		clone.municipality = this.municipality;
		clone.road_type = this.road_type;
		clone.road_responsibility = this.road_responsibility;
		clone.street_id = this.street_id;
		clone.facility_id = this.facility_id;
		clone.udf_dets = (PBUnboundedArray) this.udf_dets.Clone();
		return clone;
	}

	/// <summary>
	/// Accepts a PBAny that wraps either a positional unbounded array or a c__address_details
	/// itself. Any other wrapped value makes the cast in the else branch fail at run time.
	/// </summary>
	public static explicit operator c__address_details (PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			// Indexes start at 1, so position 1 is address_id and position 26 is udf_dets,
			// matching the order in which ToUnboundedAnyArray adds them.
			PBUnboundedArray array = (PBUnboundedArray) (PBArray) v;
			c__address_details result = new c__address_details();
			result.address_id = (PBLong) (PBAny) array[1];
			result.house_number = (PBString) (PBAny) array[2];
			result.house_suffix = (PBString) (PBAny) array[3];
			result.street_name = (PBString) (PBAny) array[4];
			result.street_type = (PBString) (PBAny) array[5];
			result.locality = (PBString) (PBAny) array[6];
			result.postcode = (PBString) (PBAny) array[7];
			result.property_no = (PBString) (PBAny) array[8];
			result.gis_x_coord = (PBString) (PBAny) array[9];
			result.gis_y_coord = (PBString) (PBAny) array[10];
			result.address_ctr = (PBLong) (PBAny) array[11];
			result.melway_map = (PBString) (PBAny) array[12];
			result.melway_ref = (PBString) (PBAny) array[13];
			result.address_type = (PBString) (PBAny) array[14];
			result.address_desc = (PBString) (PBAny) array[15];
			result.address_type_code = (PBString) (PBAny) array[16];
			result.ws_status = (PBLong) (PBAny) array[17];
			result.ws_message = (PBString) (PBAny) array[18];
			result.confidential = (PBString) (PBAny) array[19];
			result.area_group = (PBString) (PBAny) array[20];
			result.municipality = (PBString) (PBAny) array[21];
			result.road_type = (PBString) (PBAny) array[22];
			result.road_responsibility = (PBString) (PBAny) array[23];
			result.street_id = (PBLong) (PBAny) array[24];
			result.facility_id = (PBLong) (PBAny) array[25];
			// The last slot holds the nested array as one entry, which is unwrapped from PBAny
			// back to an unbounded array rather than rebuilt field by field.
			result.udf_dets = (PBUnboundedArray) (PBArray) (PBAny) array[26];
			return result;
		}
		else
		{
			return (c__address_details) v.Value;
		}
	}

	/// <summary>
	/// Flattens the structure into 26 PBAny entries in declaration order. The conversion from PBAny
	/// reads them back by the same positions, so the two methods must stay aligned.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray array = new PBUnboundedAnyArray();
		array.Add(new PBAny(this.address_id));
		array.Add(new PBAny(this.house_number));
		array.Add(new PBAny(this.house_suffix));
		array.Add(new PBAny(this.street_name));
		array.Add(new PBAny(this.street_type));
		array.Add(new PBAny(this.locality));
		array.Add(new PBAny(this.postcode));
		array.Add(new PBAny(this.property_no));
		array.Add(new PBAny(this.gis_x_coord));
		array.Add(new PBAny(this.gis_y_coord));
		array.Add(new PBAny(this.address_ctr));
		array.Add(new PBAny(this.melway_map));
		array.Add(new PBAny(this.melway_ref));
		array.Add(new PBAny(this.address_type));
		array.Add(new PBAny(this.address_desc));
		array.Add(new PBAny(this.address_type_code));
		array.Add(new PBAny(this.ws_status));
		array.Add(new PBAny(this.ws_message));
		array.Add(new PBAny(this.confidential));
		array.Add(new PBAny(this.area_group));
		array.Add(new PBAny(this.municipality));
		array.Add(new PBAny(this.road_type));
		array.Add(new PBAny(this.road_responsibility));
		array.Add(new PBAny(this.street_id));
		array.Add(new PBAny(this.facility_id));
		// The detail array is wrapped as a PBArray so that the whole array travels as the single
		// entry in slot 26.
		array.Add(new PBAny((PBArray) this.udf_dets));
		return array;
	}
}
