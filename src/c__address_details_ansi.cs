/*
 * Mirrors address_details as a flat struct for native interop, with strings marshalled as ANSI and
 * no padding between fields. Implicit conversions copy each scalar field in both directions
 * through casts. The nested udf_dets array has no counterpart here, so a round trip through this
 * struct leaves the result holding the newly created array from the field initializer instead of
 * the original details.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Sequential layout with Pack = 1 makes the field declaration order the marshalled layout, so
/// reordering or inserting a field changes that layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Ansi)]
public struct c__address_details_ansi
{
	public int address_id;
	public string house_number;
	public string house_suffix;
	public string street_name;
	public string street_type;
	public string locality;
	public string postcode;
	public string property_no;
	public string gis_x_coord;
	public string gis_y_coord;
	public int address_ctr;
	public string melway_map;
	public string melway_ref;
	public string address_type;
	public string address_desc;
	public string address_type_code;
	public int ws_status;
	public string ws_message;
	public string confidential;
	public string area_group;
	public string municipality;
	public string road_type;
	public string road_responsibility;
	public int street_id;
	public int facility_id;

	/// <summary>
	/// Copies the 25 scalar fields out of the structure, casting PBLong to int and PBString to
	/// string. udf_dets is dropped because this struct has no field for it.
	/// </summary>
	public static implicit operator c__address_details_ansi (c__address_details other)
	{
		c__address_details_ansi result = new c__address_details_ansi();
		result.address_id = (int) other.address_id;
		result.house_number = (string) other.house_number;
		result.house_suffix = (string) other.house_suffix;
		result.street_name = (string) other.street_name;
		result.street_type = (string) other.street_type;
		result.locality = (string) other.locality;
		result.postcode = (string) other.postcode;
		result.property_no = (string) other.property_no;
		result.gis_x_coord = (string) other.gis_x_coord;
		result.gis_y_coord = (string) other.gis_y_coord;
		result.address_ctr = (int) other.address_ctr;
		result.melway_map = (string) other.melway_map;
		result.melway_ref = (string) other.melway_ref;
		result.address_type = (string) other.address_type;
		result.address_desc = (string) other.address_desc;
		result.address_type_code = (string) other.address_type_code;
		result.ws_status = (int) other.ws_status;
		result.ws_message = (string) other.ws_message;
		result.confidential = (string) other.confidential;
		result.area_group = (string) other.area_group;
		result.municipality = (string) other.municipality;
		result.road_type = (string) other.road_type;
		result.road_responsibility = (string) other.road_responsibility;
		result.street_id = (int) other.street_id;
		result.facility_id = (int) other.facility_id;
		return result;
	}

	/// <summary>
	/// Builds a new structure from the struct's fields by casting back to PBLong and PBString.
	/// udf_dets is never assigned, so it stays as the fresh array set by the structure's own
	/// initializer.
	/// </summary>
	public static implicit operator c__address_details (c__address_details_ansi other)
	{
		c__address_details result = new c__address_details();
		result.address_id = (PBLong) other.address_id;
		result.house_number = (PBString) other.house_number;
		result.house_suffix = (PBString) other.house_suffix;
		result.street_name = (PBString) other.street_name;
		result.street_type = (PBString) other.street_type;
		result.locality = (PBString) other.locality;
		result.postcode = (PBString) other.postcode;
		result.property_no = (PBString) other.property_no;
		result.gis_x_coord = (PBString) other.gis_x_coord;
		result.gis_y_coord = (PBString) other.gis_y_coord;
		result.address_ctr = (PBLong) other.address_ctr;
		result.melway_map = (PBString) other.melway_map;
		result.melway_ref = (PBString) other.melway_ref;
		result.address_type = (PBString) other.address_type;
		result.address_desc = (PBString) other.address_desc;
		result.address_type_code = (PBString) other.address_type_code;
		result.ws_status = (PBLong) other.ws_status;
		result.ws_message = (PBString) other.ws_message;
		result.confidential = (PBString) other.confidential;
		result.area_group = (PBString) other.area_group;
		result.municipality = (PBString) other.municipality;
		result.road_type = (PBString) other.road_type;
		result.road_responsibility = (PBString) other.road_responsibility;
		result.street_id = (PBLong) other.street_id;
		result.facility_id = (PBLong) other.facility_id;
		return result;
	}

}
