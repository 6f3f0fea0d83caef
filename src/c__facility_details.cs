/*
 * Holds one facility record, with its address fields and an officer name, as a PowerBuilder
 * structure, and converts it to and from the other shapes the runtime and native calls use. The
 * class keeps its fields as PBLong and PBString values. ToUnboundedAnyArray flattens them into a
 * positional any-array, and the explicit PBAny conversion rebuilds them from such an array by
 * 1-based position, so both must list the fields in the same order. The ANSI and Unicode structs
 * repeat the same fields as plain Int32 and String in a fixed sequential layout, and convert to
 * and from the class field by field.
 */
using Sybase.PowerBuilder;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

/// <summary>
/// Marks the class as the PowerBuilder structure facility_details. The field order below is the
/// order that every conversion in this file follows.
/// </summary>
[PBGroup("facility_details", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__facility_details : PBStructure
{
	/// <summary>
	/// Each field starts at its type's DefaultValue, so a fresh instance, such as the one the PBAny
	/// conversion builds, has every member set before any assignment.
	/// </summary>
	public PBLong facility_id = PBLong.DefaultValue;
	public PBString facility_name = PBString.DefaultValue;
	public PBString facility_desc = PBString.DefaultValue;
	public PBString facility_no = PBString.DefaultValue;
	public PBString facility_type = PBString.DefaultValue;
	public PBLong address_id = PBLong.DefaultValue;
	public PBString house_number = PBString.DefaultValue;
	public PBString house_suffix = PBString.DefaultValue;
	public PBString street_name = PBString.DefaultValue;
	public PBString street_type = PBString.DefaultValue;
	public PBString locality = PBString.DefaultValue;
	public PBString postcode = PBString.DefaultValue;
	public PBString property_no = PBString.DefaultValue;
	/// <summary>
	/// The coordinates are held as strings rather than numbers and pass through every conversion in
	/// this file as strings.
	/// </summary>
	public PBString gis_x_coord = PBString.DefaultValue;
	public PBString gis_y_coord = PBString.DefaultValue;
	/// <summary>
	/// This is one of three numeric members, along with facility_id and address_id. In the
	/// any-array it sits at position 16, and in both structs it maps to Int32.
	/// </summary>
	public PBLong address_ctr = PBLong.DefaultValue;
	public PBString melway_map = PBString.DefaultValue;
	public PBString melway_ref = PBString.DefaultValue;
	public PBString address_type = PBString.DefaultValue;
	public PBString address_desc = PBString.DefaultValue;
	public PBString officer_name = PBString.DefaultValue;


	#region Constructor
	public c__facility_details() : base()
	{
	}

	#endregion

	/// <summary>
	/// Starts from base.Clone, casts the result back to this type, then assigns each of the 21
	/// fields from this instance onto it. A field added to the class needs its own line here as
	/// well.
	/// </summary>
	public override Object Clone()
	{
		c__facility_details locobj = (c__facility_details) base.Clone();
		locobj.facility_id = this.facility_id;
		locobj.facility_name = this.facility_name;
		locobj.facility_desc = this.facility_desc;
		locobj.facility_no = this.facility_no;
		locobj.facility_type = this.facility_type;
		locobj.address_id = this.address_id;
		locobj.house_number = this.house_number;
		locobj.house_suffix = this.house_suffix;
		locobj.street_name = this.street_name;
		locobj.street_type = this.street_type;
		locobj.locality = this.locality;
		locobj.postcode = this.postcode;
		locobj.property_no = this.property_no;
		locobj.gis_x_coord = this.gis_x_coord;
		locobj.gis_y_coord = this.gis_y_coord;
		locobj.address_ctr = this.address_ctr;
		locobj.melway_map = this.melway_map;
		locobj.melway_ref = this.melway_ref;
		locobj.address_type = this.address_type;
		locobj.address_desc = this.address_desc;
		locobj.officer_name = this.officer_name;
		return locobj;
	}

	/// <summary>
	/// Rebuilds the structure from an any value in one of two ways. If the payload is an unbounded
	/// array, a new instance is filled from it by position. Otherwise the payload itself is cast to
	/// c__facility_details.
	/// </summary>
	public static explicit operator c__facility_details (PBAny val)
	{
		// The array form is what ToUnboundedAnyArray produces, so this branch reverses it.
		if (val.Value is PBUnboundedArray)
		{
			c__facility_details locobj = new c__facility_details();
			// Positions are 1-based and follow ToUnboundedAnyArray's Add order: position 1 is
			// facility_id, 6 is address_id and 16 is address_ctr. Reordering either method without
			// the other loads values into the wrong fields.
			locobj.facility_id = (PBLong) (PBAny) ((PBUnboundedArray) val)[1];
			locobj.facility_name = (PBString) (PBAny) ((PBUnboundedArray) val)[2];
			locobj.facility_desc = (PBString) (PBAny) ((PBUnboundedArray) val)[3];
			locobj.facility_no = (PBString) (PBAny) ((PBUnboundedArray) val)[4];
			locobj.facility_type = (PBString) (PBAny) ((PBUnboundedArray) val)[5];
			locobj.address_id = (PBLong) (PBAny) ((PBUnboundedArray) val)[6];
			locobj.house_number = (PBString) (PBAny) ((PBUnboundedArray) val)[7];
			locobj.house_suffix = (PBString) (PBAny) ((PBUnboundedArray) val)[8];
			locobj.street_name = (PBString) (PBAny) ((PBUnboundedArray) val)[9];
			locobj.street_type = (PBString) (PBAny) ((PBUnboundedArray) val)[10];
			locobj.locality = (PBString) (PBAny) ((PBUnboundedArray) val)[11];
			locobj.postcode = (PBString) (PBAny) ((PBUnboundedArray) val)[12];
			locobj.property_no = (PBString) (PBAny) ((PBUnboundedArray) val)[13];
			locobj.gis_x_coord = (PBString) (PBAny) ((PBUnboundedArray) val)[14];
			locobj.gis_y_coord = (PBString) (PBAny) ((PBUnboundedArray) val)[15];
			locobj.address_ctr = (PBLong) (PBAny) ((PBUnboundedArray) val)[16];
			locobj.melway_map = (PBString) (PBAny) ((PBUnboundedArray) val)[17];
			locobj.melway_ref = (PBString) (PBAny) ((PBUnboundedArray) val)[18];
			locobj.address_type = (PBString) (PBAny) ((PBUnboundedArray) val)[19];
			locobj.address_desc = (PBString) (PBAny) ((PBUnboundedArray) val)[20];
			locobj.officer_name = (PBString) (PBAny) ((PBUnboundedArray) val)[21];
			return locobj;
		}

		// A payload that is not an array is cast directly, so it must already hold a
		// c__facility_details.
		return (c__facility_details) val.Value;
	}

	/// <summary>
	/// Adds one PBAny per field in declaration order, giving 21 elements that the PBAny conversion
	/// above reads back at positions 1 through 21.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray buffer = new PBUnboundedAnyArray();
		buffer.Add(new PBAny(this.facility_id));
		buffer.Add(new PBAny(this.facility_name));
		buffer.Add(new PBAny(this.facility_desc));
		buffer.Add(new PBAny(this.facility_no));
		buffer.Add(new PBAny(this.facility_type));
		buffer.Add(new PBAny(this.address_id));
		buffer.Add(new PBAny(this.house_number));
		buffer.Add(new PBAny(this.house_suffix));
		buffer.Add(new PBAny(this.street_name));
		buffer.Add(new PBAny(this.street_type));
		buffer.Add(new PBAny(this.locality));
		buffer.Add(new PBAny(this.postcode));
		buffer.Add(new PBAny(this.property_no));
		buffer.Add(new PBAny(this.gis_x_coord));
		buffer.Add(new PBAny(this.gis_y_coord));
		buffer.Add(new PBAny(this.address_ctr));
		buffer.Add(new PBAny(this.melway_map));
		buffer.Add(new PBAny(this.melway_ref));
		buffer.Add(new PBAny(this.address_type));
		buffer.Add(new PBAny(this.address_desc));
		buffer.Add(new PBAny(this.officer_name));
		return buffer;
	}

}

/// <summary>
/// Mirrors the class for native calls, with Int32 and String in place of PBLong and PBString.
/// LayoutKind.Sequential keeps the declared field order in memory, Pack = 1 leaves no padding
/// between fields, and CharSet.Ansi marshals each String as an ANSI string.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct c__facility_details_ansi
{
	public Int32 facility_id;
	public String facility_name;
	public String facility_desc;
	public String facility_no;
	public String facility_type;
	public Int32 address_id;
	public String house_number;
	public String house_suffix;
	public String street_name;
	public String street_type;
	public String locality;
	public String postcode;
	public String property_no;
	public String gis_x_coord;
	public String gis_y_coord;
	public Int32 address_ctr;
	public String melway_map;
	public String melway_ref;
	public String address_type;
	public String address_desc;
	public String officer_name;
	/// <summary>
	/// Copies each class field into the struct. The PBLong-to-Int32 and PBString-to-String steps
	/// use implicit conversions, since no casts are written.
	/// </summary>
	public static implicit operator c__facility_details_ansi (c__facility_details other)
	{
		c__facility_details_ansi outValue = new c__facility_details_ansi();
		outValue.facility_id = other.facility_id;
		outValue.facility_name = other.facility_name;
		outValue.facility_desc = other.facility_desc;
		outValue.facility_no = other.facility_no;
		outValue.facility_type = other.facility_type;
		outValue.address_id = other.address_id;
		outValue.house_number = other.house_number;
		outValue.house_suffix = other.house_suffix;
		outValue.street_name = other.street_name;
		outValue.street_type = other.street_type;
		outValue.locality = other.locality;
		outValue.postcode = other.postcode;
		outValue.property_no = other.property_no;
		outValue.gis_x_coord = other.gis_x_coord;
		outValue.gis_y_coord = other.gis_y_coord;
		outValue.address_ctr = other.address_ctr;
		outValue.melway_map = other.melway_map;
		outValue.melway_ref = other.melway_ref;
		outValue.address_type = other.address_type;
		outValue.address_desc = other.address_desc;
		outValue.officer_name = other.officer_name;
		return outValue;
	}
	
	/// <summary>
	/// Builds a new class instance from the struct, turning Int32 and String back into PBLong and
	/// PBString. Together with the conversion above, this gives a round trip across native calls.
	/// </summary>
	public static implicit operator c__facility_details(c__facility_details_ansi other)
	{
		c__facility_details outValue = new c__facility_details();
		outValue.facility_id = other.facility_id;
		outValue.facility_name = other.facility_name;
		outValue.facility_desc = other.facility_desc;
		outValue.facility_no = other.facility_no;
		outValue.facility_type = other.facility_type;
		outValue.address_id = other.address_id;
		outValue.house_number = other.house_number;
		outValue.house_suffix = other.house_suffix;
		outValue.street_name = other.street_name;
		outValue.street_type = other.street_type;
		outValue.locality = other.locality;
		outValue.postcode = other.postcode;
		outValue.property_no = other.property_no;
		outValue.gis_x_coord = other.gis_x_coord;
		outValue.gis_y_coord = other.gis_y_coord;
		outValue.address_ctr = other.address_ctr;
		outValue.melway_map = other.melway_map;
		outValue.melway_ref = other.melway_ref;
		outValue.address_type = other.address_type;
		outValue.address_desc = other.address_desc;
		outValue.officer_name = other.officer_name;
		return outValue;
	}
}

/// <summary>
/// Has the same fields in the same order as the ANSI struct, but CharSet.Unicode marshals each
/// String as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__facility_details_unicode
{
	public Int32 facility_id;
	public String facility_name;
	public String facility_desc;
	public String facility_no;
	public String facility_type;
	public Int32 address_id;
	public String house_number;
	public String house_suffix;
	public String street_name;
	public String street_type;
	public String locality;
	public String postcode;
	public String property_no;
	public String gis_x_coord;
	public String gis_y_coord;
	public Int32 address_ctr;
	public String melway_map;
	public String melway_ref;
	public String address_type;
	public String address_desc;
	public String officer_name;
	/// <summary>
	/// Performs the same field-by-field copy as the ANSI struct's conversion, targeting the Unicode
	/// layout.
	/// </summary>
	public static implicit operator c__facility_details_unicode (c__facility_details other)
	{
		c__facility_details_unicode outValue = new c__facility_details_unicode();
		outValue.facility_id = other.facility_id;
		outValue.facility_name = other.facility_name;
		outValue.facility_desc = other.facility_desc;
		outValue.facility_no = other.facility_no;
		outValue.facility_type = other.facility_type;
		outValue.address_id = other.address_id;
		outValue.house_number = other.house_number;
		outValue.house_suffix = other.house_suffix;
		outValue.street_name = other.street_name;
		outValue.street_type = other.street_type;
		outValue.locality = other.locality;
		outValue.postcode = other.postcode;
		outValue.property_no = other.property_no;
		outValue.gis_x_coord = other.gis_x_coord;
		outValue.gis_y_coord = other.gis_y_coord;
		outValue.address_ctr = other.address_ctr;
		outValue.melway_map = other.melway_map;
		outValue.melway_ref = other.melway_ref;
		outValue.address_type = other.address_type;
		outValue.address_desc = other.address_desc;
		outValue.officer_name = other.officer_name;
		return outValue;
	}
	
	public static implicit operator c__facility_details(c__facility_details_unicode other)
	{
		c__facility_details outValue = new c__facility_details();
		outValue.facility_id = other.facility_id;
		outValue.facility_name = other.facility_name;
		outValue.facility_desc = other.facility_desc;
		outValue.facility_no = other.facility_no;
		outValue.facility_type = other.facility_type;
		outValue.address_id = other.address_id;
		outValue.house_number = other.house_number;
		outValue.house_suffix = other.house_suffix;
		outValue.street_name = other.street_name;
		outValue.street_type = other.street_type;
		outValue.locality = other.locality;
		outValue.postcode = other.postcode;
		outValue.property_no = other.property_no;
		outValue.gis_x_coord = other.gis_x_coord;
		outValue.gis_y_coord = other.gis_y_coord;
		outValue.address_ctr = other.address_ctr;
		outValue.melway_map = other.melway_map;
		outValue.melway_ref = other.melway_ref;
		outValue.address_type = other.address_type;
		outValue.address_desc = other.address_desc;
		outValue.officer_name = other.officer_name;
		return outValue;
	}
}
