/*
 * Holds one address record as a PowerBuilder structure and converts it between three forms: the
 * structure itself, a positional array of PBAny values, and two sequential-layout structs for
 * native marshaling. ToUnboundedAnyArray writes the fields in declaration order, and the PBAny
 * conversion reads them back from the same 1-based positions, so the two must stay in step. The
 * Unicode and ANSI structs carry only the scalar fields, because the five detail arrays exist only
 * on the class. Clone copies the scalar fields by assignment and gives the copy the Clone result
 * of each detail array.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// The attribute ties the class to a PowerBuilder structure name and library. Each scalar field
/// starts at its PB type's DefaultValue and each detail array is freshly constructed, so a new
/// instance never starts with a null field.
/// </summary>
[PBGroup("address_summary", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
public class c__address_summary : PBStructure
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
	/// <summary>
	/// Five unbounded arrays of nested detail structures. The PBArray attribute and the constructor
	/// argument both name the element type, so if the element type changes, both must change
	/// together.
	/// </summary>
	[PBArray(typeof(c__name_details))]
	public PBUnboundedArray name_dets = new PBUnboundedArray(typeof(c__name_details));
	[PBArray(typeof(c__request_details))]
	public PBUnboundedArray req_dets = new PBUnboundedArray(typeof(c__request_details));
	[PBArray(typeof(c__animal_details))]
	public PBUnboundedArray animal_dets = new PBUnboundedArray(typeof(c__animal_details));
	[PBArray(typeof(c__facility_details))]
	public PBUnboundedArray fac_dets = new PBUnboundedArray(typeof(c__facility_details));
	[PBArray(typeof(c__audit_details))]
	public PBUnboundedArray audit_dets = new PBUnboundedArray(typeof(c__audit_details));
	public PBLong street_id = PBLong.DefaultValue;
	public PBLong facility_id = PBLong.DefaultValue;
	public PBString address_notes = PBString.DefaultValue;
	public PBString mapkey = PBString.DefaultValue;
	public PBLong assoc_cnt = PBLong.DefaultValue;
	public PBLong alias_cnt = PBLong.DefaultValue;
	public PBLong attrib_cnt = PBLong.DefaultValue;
	public PBLong property_count = PBLong.DefaultValue;
	
	/// <summary>
	/// Starts from base.Clone and then assigns every field again. Scalar fields are assigned as
	/// they stand. Each detail array is replaced by its own Clone result, so the copy does not take
	/// the original's array references.
	/// </summary>
	public override object Clone()
	{
		c__address_summary newStruct = (c__address_summary)base.Clone();
		newStruct.address_id = address_id;
		newStruct.house_number = house_number;
		newStruct.house_suffix = house_suffix;
		newStruct.street_name = street_name;
		newStruct.street_type = street_type;
		newStruct.locality = locality;
		newStruct.postcode = postcode;
		newStruct.property_no = property_no;
		newStruct.gis_x_coord = gis_x_coord;
		newStruct.gis_y_coord = gis_y_coord;
		newStruct.address_ctr = address_ctr;
		newStruct.melway_map = melway_map;
		newStruct.melway_ref = melway_ref;
		newStruct.address_type = address_type;
		newStruct.address_desc = address_desc;
		newStruct.address_type_code = address_type_code;
		newStruct.ws_status = ws_status;
		newStruct.ws_message = ws_message;
		newStruct.confidential = confidential;
		newStruct.area_group = area_group;
		newStruct.municipality = municipality;
		newStruct.road_type = road_type;
		newStruct.road_responsibility = road_responsibility;
		newStruct.name_dets = (PBUnboundedArray)name_dets.Clone();
		newStruct.req_dets = (PBUnboundedArray)req_dets.Clone();
		newStruct.animal_dets = (PBUnboundedArray)animal_dets.Clone();
		newStruct.fac_dets = (PBUnboundedArray)fac_dets.Clone();
		newStruct.audit_dets = (PBUnboundedArray)audit_dets.Clone();
		newStruct.street_id = street_id;
		newStruct.facility_id = facility_id;
		newStruct.address_notes = address_notes;
		newStruct.mapkey = mapkey;
		newStruct.assoc_cnt = assoc_cnt;
		newStruct.alias_cnt = alias_cnt;
		newStruct.attrib_cnt = attrib_cnt;
		newStruct.property_count = property_count;

		return newStruct;
	}
	
	public static explicit operator c__address_summary(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			// The cast goes through PBArray first and then narrows to PBUnboundedArray, the kind
			// already checked on Value above.
			PBUnboundedArray arr = (PBUnboundedArray)(PBArray)v;
			c__address_summary ret = new c__address_summary();
			// Indexes are 1-based and follow declaration order. address_id is at 1 and
			// road_responsibility at 23. The five detail arrays sit at 24 to 28, and
			// property_count is at 36. An array laid out any other way does not fit this mapping.
			ret.address_id = (PBLong)(PBAny)arr[1];
			ret.house_number = (PBString)(PBAny)arr[2];
			ret.house_suffix = (PBString)(PBAny)arr[3];
			ret.street_name = (PBString)(PBAny)arr[4];
			ret.street_type = (PBString)(PBAny)arr[5];
			ret.locality = (PBString)(PBAny)arr[6];
			ret.postcode = (PBString)(PBAny)arr[7];
			ret.property_no = (PBString)(PBAny)arr[8];
			ret.gis_x_coord = (PBString)(PBAny)arr[9];
			ret.gis_y_coord = (PBString)(PBAny)arr[10];
			ret.address_ctr = (PBLong)(PBAny)arr[11];
			ret.melway_map = (PBString)(PBAny)arr[12];
			ret.melway_ref = (PBString)(PBAny)arr[13];
			ret.address_type = (PBString)(PBAny)arr[14];
			ret.address_desc = (PBString)(PBAny)arr[15];
			ret.address_type_code = (PBString)(PBAny)arr[16];
			ret.ws_status = (PBLong)(PBAny)arr[17];
			ret.ws_message = (PBString)(PBAny)arr[18];
			ret.confidential = (PBString)(PBAny)arr[19];
			ret.area_group = (PBString)(PBAny)arr[20];
			ret.municipality = (PBString)(PBAny)arr[21];
			ret.road_type = (PBString)(PBAny)arr[22];
			ret.road_responsibility = (PBString)(PBAny)arr[23];
			// The detail arrays come back through a cast to PBUnboundedArray rather than through a
			// structure conversion, so their elements are taken exactly as they were stored in the
			// array.
			ret.name_dets = (PBUnboundedArray)(PBArray)(PBAny)arr[24];
			ret.req_dets = (PBUnboundedArray)(PBArray)(PBAny)arr[25];
			ret.animal_dets = (PBUnboundedArray)(PBArray)(PBAny)arr[26];
			ret.fac_dets = (PBUnboundedArray)(PBArray)(PBAny)arr[27];
			ret.audit_dets = (PBUnboundedArray)(PBArray)(PBAny)arr[28];
			ret.street_id = (PBLong)(PBAny)arr[29];
			ret.facility_id = (PBLong)(PBAny)arr[30];
			ret.address_notes = (PBString)(PBAny)arr[31];
			ret.mapkey = (PBString)(PBAny)arr[32];
			ret.assoc_cnt = (PBLong)(PBAny)arr[33];
			ret.alias_cnt = (PBLong)(PBAny)arr[34];
			ret.attrib_cnt = (PBLong)(PBAny)arr[35];
			ret.property_count = (PBLong)(PBAny)arr[36];
			return ret;
		}

		// When Value is not an array, it gets a plain C# cast to this class, so it must already
		// hold a c__address_summary.
		return (c__address_summary)v.Value;
	}
	
	/// <summary>
	/// Builds the positional form that the PBAny conversion reads: 36 entries, one per field, in
	/// declaration order, so the first Add lands at the conversion's index 1. Adding, removing or
	/// reordering a field means changing Clone, this method and the conversion together.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(address_id));
		arr.Add(new PBAny(house_number));
		arr.Add(new PBAny(house_suffix));
		arr.Add(new PBAny(street_name));
		arr.Add(new PBAny(street_type));
		arr.Add(new PBAny(locality));
		arr.Add(new PBAny(postcode));
		arr.Add(new PBAny(property_no));
		arr.Add(new PBAny(gis_x_coord));
		arr.Add(new PBAny(gis_y_coord));
		arr.Add(new PBAny(address_ctr));
		arr.Add(new PBAny(melway_map));
		arr.Add(new PBAny(melway_ref));
		arr.Add(new PBAny(address_type));
		arr.Add(new PBAny(address_desc));
		arr.Add(new PBAny(address_type_code));
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(confidential));
		arr.Add(new PBAny(area_group));
		arr.Add(new PBAny(municipality));
		arr.Add(new PBAny(road_type));
		arr.Add(new PBAny(road_responsibility));
		// Each detail array is wrapped whole as a single PBAny entry at positions 24 to 28. Its
		// elements are not flattened into this array.
		arr.Add(new PBAny(name_dets));
		arr.Add(new PBAny(req_dets));
		arr.Add(new PBAny(animal_dets));
		arr.Add(new PBAny(fac_dets));
		arr.Add(new PBAny(audit_dets));
		arr.Add(new PBAny(street_id));
		arr.Add(new PBAny(facility_id));
		arr.Add(new PBAny(address_notes));
		arr.Add(new PBAny(mapkey));
		arr.Add(new PBAny(assoc_cnt));
		arr.Add(new PBAny(alias_cnt));
		arr.Add(new PBAny(attrib_cnt));
		arr.Add(new PBAny(property_count));
		return arr;
	}
}

/// <summary>
/// A marshaling view with Unicode strings. Sequential layout with Pack=1 places the fields in
/// declaration order with no padding between them, and the strings marshal as wide-character text.
/// It holds the 31 scalar fields only, and the five detail arrays have no counterpart here.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet = CharSet.Unicode)]
public struct c__address_summary_unicode
{
	/// <summary>
	/// PBLong fields become int and PBString fields become string, in the class's order with the
	/// arrays removed. Reordering a field or changing its type changes the native layout.
	/// </summary>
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
	public string address_notes;
	public string mapkey;
	public int assoc_cnt;
	public int alias_cnt;
	public int attrib_cnt;
	public int property_count;

	/// <summary>
	/// Copies each scalar field through the PB types' explicit conversions to int and string. The
	/// detail arrays are not carried over.
	/// </summary>
	public static implicit operator c__address_summary_unicode(c__address_summary other)
	{
		c__address_summary_unicode ret = new c__address_summary_unicode();
		ret.address_id = (int)other.address_id;
		ret.house_number = (string)other.house_number;
		ret.house_suffix = (string)other.house_suffix;
		ret.street_name = (string)other.street_name;
		ret.street_type = (string)other.street_type;
		ret.locality = (string)other.locality;
		ret.postcode = (string)other.postcode;
		ret.property_no = (string)other.property_no;
		ret.gis_x_coord = (string)other.gis_x_coord;
		ret.gis_y_coord = (string)other.gis_y_coord;
		ret.address_ctr = (int)other.address_ctr;
		ret.melway_map = (string)other.melway_map;
		ret.melway_ref = (string)other.melway_ref;
		ret.address_type = (string)other.address_type;
		ret.address_desc = (string)other.address_desc;
		ret.address_type_code = (string)other.address_type_code;
		ret.ws_status = (int)other.ws_status;
		ret.ws_message = (string)other.ws_message;
		ret.confidential = (string)other.confidential;
		ret.area_group = (string)other.area_group;
		ret.municipality = (string)other.municipality;
		ret.road_type = (string)other.road_type;
		ret.road_responsibility = (string)other.road_responsibility;
		ret.street_id = (int)other.street_id;
		ret.facility_id = (int)other.facility_id;
		ret.address_notes = (string)other.address_notes;
		ret.mapkey = (string)other.mapkey;
		ret.assoc_cnt = (int)other.assoc_cnt;
		ret.alias_cnt = (int)other.alias_cnt;
		ret.attrib_cnt = (int)other.attrib_cnt;
		ret.property_count = (int)other.property_count;
		return ret;
	}
	/// <summary>
	/// Builds a new structure through the implicit conversions from int and string. The struct has
	/// no detail arrays, so the result keeps the empty arrays from its field initializers. A round
	/// trip through this struct therefore drops any detail entries.
	/// </summary>
	public static implicit operator c__address_summary(c__address_summary_unicode other)
	{
		c__address_summary ret = new c__address_summary();
		ret.address_id =other.address_id;
		ret.house_number =other.house_number;
		ret.house_suffix =other.house_suffix;
		ret.street_name =other.street_name;
		ret.street_type =other.street_type;
		ret.locality =other.locality;
		ret.postcode =other.postcode;
		ret.property_no =other.property_no;
		ret.gis_x_coord =other.gis_x_coord;
		ret.gis_y_coord =other.gis_y_coord;
		ret.address_ctr =other.address_ctr;
		ret.melway_map =other.melway_map;
		ret.melway_ref =other.melway_ref;
		ret.address_type =other.address_type;
		ret.address_desc =other.address_desc;
		ret.address_type_code =other.address_type_code;
		ret.ws_status =other.ws_status;
		ret.ws_message =other.ws_message;
		ret.confidential =other.confidential;
		ret.area_group =other.area_group;
		ret.municipality =other.municipality;
		ret.road_type =other.road_type;
		ret.road_responsibility =other.road_responsibility;
		ret.street_id =other.street_id;
		ret.facility_id =other.facility_id;
		ret.address_notes =other.address_notes;
		ret.mapkey =other.mapkey;
		ret.assoc_cnt =other.assoc_cnt;
		ret.alias_cnt =other.alias_cnt;
		ret.attrib_cnt =other.attrib_cnt;
		ret.property_count =other.property_count;
		return ret;
	}
}

/// <summary>
/// Has the same fields and packing as the Unicode view, but no CharSet is given. StructLayout's
/// default of CharSet.Ansi applies, so the strings marshal as narrow ANSI text.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__address_summary_ansi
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
	public string address_notes;
	public string mapkey;
	public int assoc_cnt;
	public int alias_cnt;
	public int attrib_cnt;
	public int property_count;

	/// <summary>
	/// Does the same field-by-field copy as the Unicode conversion, with the detail arrays left
	/// out.
	/// </summary>
	public static implicit operator  c__address_summary_ansi(c__address_summary other)
	{
		c__address_summary_ansi ret = new c__address_summary_ansi();
		ret.address_id = (int)other.address_id;
		ret.house_number = (string)other.house_number;
		ret.house_suffix = (string)other.house_suffix;
		ret.street_name = (string)other.street_name;
		ret.street_type = (string)other.street_type;
		ret.locality = (string)other.locality;
		ret.postcode = (string)other.postcode;
		ret.property_no = (string)other.property_no;
		ret.gis_x_coord = (string)other.gis_x_coord;
		ret.gis_y_coord = (string)other.gis_y_coord;
		ret.address_ctr = (int)other.address_ctr;
		ret.melway_map = (string)other.melway_map;
		ret.melway_ref = (string)other.melway_ref;
		ret.address_type = (string)other.address_type;
		ret.address_desc = (string)other.address_desc;
		ret.address_type_code = (string)other.address_type_code;
		ret.ws_status = (int)other.ws_status;
		ret.ws_message = (string)other.ws_message;
		ret.confidential = (string)other.confidential;
		ret.area_group = (string)other.area_group;
		ret.municipality = (string)other.municipality;
		ret.road_type = (string)other.road_type;
		ret.road_responsibility = (string)other.road_responsibility;
		ret.street_id = (int)other.street_id;
		ret.facility_id = (int)other.facility_id;
		ret.address_notes = (string)other.address_notes;
		ret.mapkey = (string)other.mapkey;
		ret.assoc_cnt = (int)other.assoc_cnt;
		ret.alias_cnt = (int)other.alias_cnt;
		ret.attrib_cnt = (int)other.attrib_cnt;
		ret.property_count = (int)other.property_count;
		return ret;
	}
	
	/// <summary>
	/// Works like the Unicode reverse conversion: the scalars are copied back, and the detail
	/// arrays stay as the new instance's freshly constructed ones.
	/// </summary>
	public static implicit operator c__address_summary(c__address_summary_ansi other)
	{
		c__address_summary ret = new c__address_summary();
		ret.address_id =other.address_id;
		ret.house_number =other.house_number;
		ret.house_suffix =other.house_suffix;
		ret.street_name =other.street_name;
		ret.street_type =other.street_type;
		ret.locality =other.locality;
		ret.postcode =other.postcode;
		ret.property_no =other.property_no;
		ret.gis_x_coord =other.gis_x_coord;
		ret.gis_y_coord =other.gis_y_coord;
		ret.address_ctr =other.address_ctr;
		ret.melway_map =other.melway_map;
		ret.melway_ref =other.melway_ref;
		ret.address_type =other.address_type;
		ret.address_desc =other.address_desc;
		ret.address_type_code =other.address_type_code;
		ret.ws_status =other.ws_status;
		ret.ws_message =other.ws_message;
		ret.confidential =other.confidential;
		ret.area_group =other.area_group;
		ret.municipality =other.municipality;
		ret.road_type =other.road_type;
		ret.road_responsibility =other.road_responsibility;
		ret.street_id =other.street_id;
		ret.facility_id =other.facility_id;
		ret.address_notes =other.address_notes;
		ret.mapkey =other.mapkey;
		ret.assoc_cnt =other.assoc_cnt;
		ret.alias_cnt =other.alias_cnt;
		ret.attrib_cnt =other.attrib_cnt;
		ret.property_count =other.property_count;
		return ret;
	}
}
