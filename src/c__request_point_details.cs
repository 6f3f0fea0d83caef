/*
 * Holds four string values as a PowerBuilder structure and converts them between three forms. The
 * first is a PBAny whose wrapped unbounded array is read by position. The second is an unbounded
 * array of PBAny values built in that same position order. The third is a pair of sequential,
 * byte-packed structs for passing to unmanaged code with ANSI or UTF-16 strings. Clone and every
 * conversion assign the fields one by one, so a new field has to be added to each of them at the
 * same position.
 */
#pragma warning disable 1591
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup ("request_point_details", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__request_point_details : PBStructure {
	public PBString x_coord = PBString.DefaultValue;
	public PBString y_coord = PBString.DefaultValue;
	public PBString nearest_addr = PBString.DefaultValue;
	public PBString point_desc = PBString.DefaultValue;

	/// <summary>
	/// Starts from base.Clone and then assigns each of the four fields on the copy from this
	/// instance, so the copy ends up with the same field values as the source.
	/// </summary>
	public override object Clone () {
		c__request_point_details copy = (c__request_point_details)base.Clone ();
		
		copy.x_coord = this.x_coord;
		copy.y_coord = this.y_coord;
		copy.nearest_addr = this.nearest_addr;
		copy.point_desc = this.point_desc;
		return copy;
	}
	/// <summary>
	/// When the PBAny wraps an unbounded array, a new object is filled from positions 1 to 4 in
	/// declaration order; for example, position 3 becomes nearest_addr. Any other wrapped value is
	/// cast straight to this class.
	/// </summary>
	unsafe public static explicit operator c__request_point_details (PBAny v)
	{
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
			c__request_point_details obj = new c__request_point_details ();
			obj.x_coord = (PBString)(PBAny)array[1];
			obj.y_coord = (PBString)(PBAny)array[2];
			obj.nearest_addr = (PBString)(PBAny)array[3];
			obj.point_desc = (PBString)(PBAny)array[4];
			return obj;
		}
		else
			return (c__request_point_details)v.Value;
	}
	/// <summary>
	/// Appends the fields in the same order in which the PBAny conversion reads positions 1 to 4.
	/// Reordering one without the other would put values into the wrong fields.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray ()
	{
		PBUnboundedAnyArray array_ = new PBUnboundedAnyArray ();
		array_.Add (new PBAny (this.x_coord));
		array_.Add (new PBAny (this.y_coord));
		array_.Add (new PBAny (this.nearest_addr));
		array_.Add (new PBAny (this.point_desc));
		return array_;
	}
}

/// <summary>
/// Sequential layout with Pack=1 keeps the fields in declaration order with no padding between
/// them. CharSet.Ansi marshals each string field as an ANSI character string.
/// </summary>
[StructLayout (LayoutKind.Sequential, Pack=1, CharSet = CharSet.Ansi)]
public struct c__request_point_details_ansi {
	public string x_coord;
	public string y_coord;
	public string nearest_addr;
	public string point_desc;

	/// <summary>
	/// Converts each PBString field with an explicit string cast, giving a struct ready for
	/// marshaling.
	/// </summary>
	unsafe public static implicit operator c__request_point_details_ansi (c__request_point_details other) {
		return new c__request_point_details_ansi() {
			x_coord = (string)other.x_coord,
			y_coord = (string)other.y_coord,
			nearest_addr = (string)other.nearest_addr,
			point_desc = (string)other.point_desc,
		};
	}
	/// <summary>
	/// Builds a fresh class instance and wraps each string back into a PBString, the reverse of the
	/// conversion above.
	/// </summary>
	unsafe public static implicit operator c__request_point_details (c__request_point_details_ansi other) {
		c__request_point_details result = new c__request_point_details ();
		result.x_coord = (PBString)other.x_coord;
		result.y_coord = (PBString)other.y_coord;
		result.nearest_addr = (PBString)other.nearest_addr;
		result.point_desc = (PBString)other.point_desc;
		return result;
	}
}

/// <summary>
/// Same fields and packing as the ANSI struct, but CharSet.Unicode marshals the string fields as
/// UTF-16 strings.
/// </summary>
[StructLayout (LayoutKind.Sequential, Pack=1, CharSet = CharSet.Unicode)]
public struct c__request_point_details_unicode {
	public string x_coord;
	public string y_coord;
	public string nearest_addr;
	public string point_desc;

	unsafe public static implicit operator c__request_point_details_unicode (c__request_point_details other) {
		return new c__request_point_details_unicode() {
			x_coord = (string)other.x_coord,
			y_coord = (string)other.y_coord,
			nearest_addr = (string)other.nearest_addr,
			point_desc = (string)other.point_desc,
		};
	}
	unsafe public static implicit operator c__request_point_details (c__request_point_details_unicode other) {
		c__request_point_details result = new c__request_point_details ();
		result.x_coord = (PBString)other.x_coord;
		result.y_coord = (PBString)other.y_coord;
		result.nearest_addr = (PBString)other.nearest_addr;
		result.point_desc = (PBString)other.point_desc;
		return result;
	}
}
#pragma warning restore 1591
