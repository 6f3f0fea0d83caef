/*
 * Holds the search criteria and result fields for one request as a PowerBuilder structure of one
 * long and 21 strings, and converts it to and from three other shapes. Clone copies it field by
 * field. The explicit PBAny operator unpacks a positional array into it, and ToUnboundedAnyArray
 * packs it back in the same order, so position n in one method must be position n in the other.
 * Two sequential structs, one with ANSI and one with wide string pointers, mirror the same fields
 * for native calls and convert to and from the class implicitly.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Binds the class to a PowerBuilder structure named by the first argument and stored in the
/// library file given by the path argument.
/// </summary>
[PBGroupAttribute("request_search_details", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__request_search_details : PBStructure {
	/// <summary>
	/// Declaration order matters in four places: the order used by ToUnboundedAnyArray, the 1-based
	/// positions read by the PBAny operator, and the field order of both marshalling structs. Each
	/// field starts from its type's DefaultValue.
	/// </summary>
	public PBLong request_id = PBLong.DefaultValue;
	public PBString service_name = PBString.DefaultValue;
	public PBString request_name = PBString.DefaultValue;
	public PBString function_name = PBString.DefaultValue;
	public PBString input_date = PBString.DefaultValue;
	public PBString finalised_ind = PBString.DefaultValue;
	public PBString surname = PBString.DefaultValue;
	public PBString given_name = PBString.DefaultValue;
	public PBString company_name = PBString.DefaultValue;
	public PBString house_no = PBString.DefaultValue;
	public PBString house_suffix = PBString.DefaultValue;
	public PBString street_name = PBString.DefaultValue;
	public PBString street_type = PBString.DefaultValue;
	public PBString locality_name = PBString.DefaultValue;
	public PBString gis_x_coord = PBString.DefaultValue;
	public PBString gis_y_coord = PBString.DefaultValue;
	public PBString intime_ind = PBString.DefaultValue;
	public PBString escalated_ind = PBString.DefaultValue;
	public PBString facility_name = PBString.DefaultValue;
	public PBString facility_no = PBString.DefaultValue;
	public PBString count_only = PBString.DefaultValue;
	public PBString request_description = PBString.DefaultValue;

	/// <summary>
	/// Starts from base.Clone and casts the result, which requires the base to produce an instance
	/// of this class. It then assigns every one of the 22 fields from this instance, so a field
	/// added above needs its own line here too.
	/// </summary>
	public override object Clone()
	{
		c__request_search_details objclone = (c__request_search_details)base.Clone();
		objclone.request_id = this.request_id;
		objclone.service_name = this.service_name;
		objclone.request_name = this.request_name;
		objclone.function_name = this.function_name;
		objclone.input_date = this.input_date;
		objclone.finalised_ind = this.finalised_ind;
		objclone.surname = this.surname;
		objclone.given_name = this.given_name;
		objclone.company_name = this.company_name;
		objclone.house_no = this.house_no;
		objclone.house_suffix = this.house_suffix;
		objclone.street_name = this.street_name;
		objclone.street_type = this.street_type;
		objclone.locality_name = this.locality_name;
		objclone.gis_x_coord = this.gis_x_coord;
		objclone.gis_y_coord = this.gis_y_coord;
		objclone.intime_ind = this.intime_ind;
		objclone.escalated_ind = this.escalated_ind;
		objclone.facility_name = this.facility_name;
		objclone.facility_no = this.facility_no;
		objclone.count_only = this.count_only;
		objclone.request_description = this.request_description;
		return objclone;
	}

	/// <summary>
	/// Accepts a PBAny that holds either a positional array of field values or an instance of this
	/// class. Callers can therefore pass both the packed form from ToUnboundedAnyArray and a plain
	/// boxed structure.
	/// </summary>
	public static explicit operator c__request_search_details(PBAny v)
	{
		// The array test comes first because a packed value and a boxed instance arrive through
		// the same PBAny type.
		if (v.Value is PBUnboundedArray)
		{
			// Positions start at 1 and follow declaration order. For example, pba[1] becomes
			// request_id, and pba[22], the last element ToUnboundedAnyArray adds, becomes
			// request_description. Each element is cast through PBAny to the field's type, so the
			// element at each position has to hold a value of the matching field type.
			PBUnboundedArray pba = (PBUnboundedArray)(PBArray)v;
			c__request_search_details obj = new c__request_search_details();
			obj.request_id = (PBLong)(PBAny)pba[1];
			obj.service_name = (PBString)(PBAny)pba[2];
			obj.request_name = (PBString)(PBAny)pba[3];
			obj.function_name = (PBString)(PBAny)pba[4];
			obj.input_date = (PBString)(PBAny)pba[5];
			obj.finalised_ind = (PBString)(PBAny)pba[6];
			obj.surname = (PBString)(PBAny)pba[7];
			obj.given_name = (PBString)(PBAny)pba[8];
			obj.company_name = (PBString)(PBAny)pba[9];
			obj.house_no = (PBString)(PBAny)pba[10];
			obj.house_suffix = (PBString)(PBAny)pba[11];
			obj.street_name = (PBString)(PBAny)pba[12];
			obj.street_type = (PBString)(PBAny)pba[13];
			obj.locality_name = (PBString)(PBAny)pba[14];
			obj.gis_x_coord = (PBString)(PBAny)pba[15];
			obj.gis_y_coord = (PBString)(PBAny)pba[16];
			obj.intime_ind = (PBString)(PBAny)pba[17];
			obj.escalated_ind = (PBString)(PBAny)pba[18];
			obj.facility_name = (PBString)(PBAny)pba[19];
			obj.facility_no = (PBString)(PBAny)pba[20];
			obj.count_only = (PBString)(PBAny)pba[21];
			obj.request_description = (PBString)(PBAny)pba[22];
			return obj;
		}
		// Any other held value is cast straight to this class.
		return (c__request_search_details)v.Value;
	}

	/// <summary>
	/// Wraps each field in a PBAny and appends it in declaration order, producing 22 elements whose
	/// first is request_id. The PBAny operator above reads them back by the same positions, so
	/// reordering here without reordering there swaps field values.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray pba = new PBUnboundedAnyArray();
		pba.Add(new PBAny(this.request_id));
		pba.Add(new PBAny(this.service_name));
		pba.Add(new PBAny(this.request_name));
		pba.Add(new PBAny(this.function_name));
		pba.Add(new PBAny(this.input_date));
		pba.Add(new PBAny(this.finalised_ind));
		pba.Add(new PBAny(this.surname));
		pba.Add(new PBAny(this.given_name));
		pba.Add(new PBAny(this.company_name));
		pba.Add(new PBAny(this.house_no));
		pba.Add(new PBAny(this.house_suffix));
		pba.Add(new PBAny(this.street_name));
		pba.Add(new PBAny(this.street_type));
		pba.Add(new PBAny(this.locality_name));
		pba.Add(new PBAny(this.gis_x_coord));
		pba.Add(new PBAny(this.gis_y_coord));
		pba.Add(new PBAny(this.intime_ind));
		pba.Add(new PBAny(this.escalated_ind));
		pba.Add(new PBAny(this.facility_name));
		pba.Add(new PBAny(this.facility_no));
		pba.Add(new PBAny(this.count_only));
		pba.Add(new PBAny(this.request_description));
		return pba;
	}
}
#region ANSI_STRUCT
/// <summary>
/// Pack = 1 removes padding, so service_name starts at byte 4, right after the 4-byte request_id,
/// even where pointers are 8 bytes. The struct is then 4 + 21 × 8 = 172 bytes, or 4 + 21 × 4 = 88
/// bytes with 4-byte pointers. Native code reading it must use the same packing and field order.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
public struct c__request_search_details_ansi
{
	public int request_id;
	/// <summary>
	/// Every string field from here on marshals as a pointer to a null-terminated ANSI string
	/// rather than as inline characters.
	/// </summary>
	[MarshalAs(UnmanagedType.LPStr)]
	public string service_name;
	[MarshalAs(UnmanagedType.LPStr)]
	public string request_name;
	[MarshalAs(UnmanagedType.LPStr)]
	public string function_name;
	[MarshalAs(UnmanagedType.LPStr)]
	public string input_date;
	[MarshalAs(UnmanagedType.LPStr)]
	public string finalised_ind;
	[MarshalAs(UnmanagedType.LPStr)]
	public string surname;
	[MarshalAs(UnmanagedType.LPStr)]
	public string given_name;
	[MarshalAs(UnmanagedType.LPStr)]
	public string company_name;
	[MarshalAs(UnmanagedType.LPStr)]
	public string house_no;
	[MarshalAs(UnmanagedType.LPStr)]
	public string house_suffix;
	[MarshalAs(UnmanagedType.LPStr)]
	public string street_name;
	[MarshalAs(UnmanagedType.LPStr)]
	public string street_type;
	[MarshalAs(UnmanagedType.LPStr)]
	public string locality_name;
	[MarshalAs(UnmanagedType.LPStr)]
	public string gis_x_coord;
	[MarshalAs(UnmanagedType.LPStr)]
	public string gis_y_coord;
	[MarshalAs(UnmanagedType.LPStr)]
	public string intime_ind;
	[MarshalAs(UnmanagedType.LPStr)]
	public string escalated_ind;
	[MarshalAs(UnmanagedType.LPStr)]
	public string facility_name;
	[MarshalAs(UnmanagedType.LPStr)]
	public string facility_no;
	[MarshalAs(UnmanagedType.LPStr)]
	public string count_only;
	[MarshalAs(UnmanagedType.LPStr)]
	public string request_description;

	/// <summary>
	/// Copies each field from the PowerBuilder structure in the same order as the struct layout,
	/// converting request_id with an int cast and each PBString with a string cast.
	/// </summary>
	public static implicit operator c__request_search_details_ansi(c__request_search_details other)
	{
		var s = new c__request_search_details_ansi();
		s.request_id = (int)other.request_id;
		s.service_name = (string)other.service_name;
		s.request_name = (string)other.request_name;
		s.function_name = (string)other.function_name;
		s.input_date = (string)other.input_date;
		s.finalised_ind = (string)other.finalised_ind;
		s.surname = (string)other.surname;
		s.given_name = (string)other.given_name;
		s.company_name = (string)other.company_name;
		s.house_no = (string)other.house_no;
		s.house_suffix = (string)other.house_suffix;
		s.street_name = (string)other.street_name;
		s.street_type = (string)other.street_type;
		s.locality_name = (string)other.locality_name;
		s.gis_x_coord = (string)other.gis_x_coord;
		s.gis_y_coord = (string)other.gis_y_coord;
		s.intime_ind = (string)other.intime_ind;
		s.escalated_ind = (string)other.escalated_ind;
		s.facility_name = (string)other.facility_name;
		s.facility_no = (string)other.facility_no;
		s.count_only = (string)other.count_only;
		s.request_description = (string)other.request_description;
		return s;
	}

	/// <summary>
	/// Builds a new class instance and assigns each plain field to it, relying on implicit
	/// conversions from int to PBLong and from string to PBString.
	/// </summary>
	public static implicit operator c__request_search_details(c__request_search_details_ansi other)
	{
		c__request_search_details local = new c__request_search_details();
		local.request_id = other.request_id;
		local.service_name = other.service_name;
		local.request_name = other.request_name;
		local.function_name = other.function_name;
		local.input_date = other.input_date;
		local.finalised_ind = other.finalised_ind;
		local.surname = other.surname;
		local.given_name = other.given_name;
		local.company_name = other.company_name;
		local.house_no = other.house_no;
		local.house_suffix = other.house_suffix;
		local.street_name = other.street_name;
		local.street_type = other.street_type;
		local.locality_name = other.locality_name;
		local.gis_x_coord = other.gis_x_coord;
		local.gis_y_coord = other.gis_y_coord;
		local.intime_ind = other.intime_ind;
		local.escalated_ind = other.escalated_ind;
		local.facility_name = other.facility_name;
		local.facility_no = other.facility_no;
		local.count_only = other.count_only;
		local.request_description = other.request_description;
		return local;
	}
}
#endregion

#region UNICODE_STRUCT
/// <summary>
/// Same field order, Pack = 1 packing and byte offsets as the ANSI struct; only the string encoding
/// differs.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
public struct c__request_search_details_unicode
{
	public int request_id;
	/// <summary>
	/// Strings here marshal as pointers to null-terminated UTF-16 strings, matching
	/// CharSet.Unicode.
	/// </summary>
	[MarshalAs(UnmanagedType.LPWStr)]
	public string service_name;
	[MarshalAs(UnmanagedType.LPWStr)]
	public string request_name;
	[MarshalAs(UnmanagedType.LPWStr)]
	public string function_name;
	[MarshalAs(UnmanagedType.LPWStr)]
	public string input_date;
	[MarshalAs(UnmanagedType.LPWStr)]
	public string finalised_ind;
	[MarshalAs(UnmanagedType.LPWStr)]
	public string surname;
	[MarshalAs(UnmanagedType.LPWStr)]
	public string given_name;
	[MarshalAs(UnmanagedType.LPWStr)]
	public string company_name;
	[MarshalAs(UnmanagedType.LPWStr)]
	public string house_no;
	[MarshalAs(UnmanagedType.LPWStr)]
	public string house_suffix;
	[MarshalAs(UnmanagedType.LPWStr)]
	public string street_name;
	[MarshalAs(UnmanagedType.LPWStr)]
	public string street_type;
	[MarshalAs(UnmanagedType.LPWStr)]
	public string locality_name;
	[MarshalAs(UnmanagedType.LPWStr)]
	public string gis_x_coord;
	[MarshalAs(UnmanagedType.LPWStr)]
	public string gis_y_coord;
	[MarshalAs(UnmanagedType.LPWStr)]
	public string intime_ind;
	[MarshalAs(UnmanagedType.LPWStr)]
	public string escalated_ind;
	[MarshalAs(UnmanagedType.LPWStr)]
	public string facility_name;
	[MarshalAs(UnmanagedType.LPWStr)]
	public string facility_no;
	[MarshalAs(UnmanagedType.LPWStr)]
	public string count_only;
	[MarshalAs(UnmanagedType.LPWStr)]
	public string request_description;

	/// <summary>
	/// Same copy as the ANSI conversion: an int cast for request_id and string casts for the 21
	/// text fields.
	/// </summary>
	public static implicit operator c__request_search_details_unicode(c__request_search_details other)
	{
		var s = new c__request_search_details_unicode();
		s.request_id = (int)other.request_id;
		s.service_name = (string)other.service_name;
		s.request_name = (string)other.request_name;
		s.function_name = (string)other.function_name;
		s.input_date = (string)other.input_date;
		s.finalised_ind = (string)other.finalised_ind;
		s.surname = (string)other.surname;
		s.given_name = (string)other.given_name;
		s.company_name = (string)other.company_name;
		s.house_no = (string)other.house_no;
		s.house_suffix = (string)other.house_suffix;
		s.street_name = (string)other.street_name;
		s.street_type = (string)other.street_type;
		s.locality_name = (string)other.locality_name;
		s.gis_x_coord = (string)other.gis_x_coord;
		s.gis_y_coord = (string)other.gis_y_coord;
		s.intime_ind = (string)other.intime_ind;
		s.escalated_ind = (string)other.escalated_ind;
		s.facility_name = (string)other.facility_name;
		s.facility_no = (string)other.facility_no;
		s.count_only = (string)other.count_only;
		s.request_description = (string)other.request_description;
		return s;
	}

	/// <summary>
	/// Reverse of the conversion above: creates a new class instance and assigns each field through
	/// implicit conversions to PBLong and PBString.
	/// </summary>
	public static implicit operator c__request_search_details(c__request_search_details_unicode other)
	{
		c__request_search_details local = new c__request_search_details();
		local.request_id = other.request_id;
		local.service_name = other.service_name;
		local.request_name = other.request_name;
		local.function_name = other.function_name;
		local.input_date = other.input_date;
		local.finalised_ind = other.finalised_ind;
		local.surname = other.surname;
		local.given_name = other.given_name;
		local.company_name = other.company_name;
		local.house_no = other.house_no;
		local.house_suffix = other.house_suffix;
		local.street_name = other.street_name;
		local.street_type = other.street_type;
		local.locality_name = other.locality_name;
		local.gis_x_coord = other.gis_x_coord;
		local.gis_y_coord = other.gis_y_coord;
		local.intime_ind = other.intime_ind;
		local.escalated_ind = other.escalated_ind;
		local.facility_name = other.facility_name;
		local.facility_no = other.facility_no;
		local.count_only = other.count_only;
		local.request_description = other.request_description;
		return local;
	}
}
#endregion
