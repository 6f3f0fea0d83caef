/*
 * Gives c__st_rs_other_addr a fixed-layout Unicode form for native calls, and converts between the
 * two in both directions by copying each of the fourteen fields by name. The struct is laid out in
 * declaration order with no padding. Each string sits in an inline buffer of SizeConst two-byte
 * characters, so the field order and sizes define the native layout and must not be rearranged.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;


	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
	public struct c__st_rs_other_addr_unicode {
		/// <summary>
		/// Each ByValTStr size counts the terminating null, so 21 leaves room for 20 characters,
		/// and longer strings are cut short when marshalled.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
		public string s_house_number;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
		public string s_house_no_suffix;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
		public string s_street_code;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
		public string s_type_code;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
		public string s_locality_code;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
		public string s_district_code;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
		public string s_country_code;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
		public string s_postcode;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
		public string s_rural_ind;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
		public string s_property_no;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 101)]
		public string s_addr_description;
		/// <summary>
		/// With Pack = 1 these two 4-byte integers sit directly after the 101-character description
		/// buffer, with no alignment padding.
		/// </summary>
		public int s_address_id;
		public int s_other_id;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
		public string s_conf_ind;

		/// <summary>
		/// Copies each field by name from the managed structure, so any field added to one type
		/// must be added to both operators.
		/// </summary>
		public static implicit operator c__st_rs_other_addr_unicode (c__st_rs_other_addr other) {
			return new c__st_rs_other_addr_unicode() { s_house_number = other.s_house_number, s_house_no_suffix = other.s_house_no_suffix, s_street_code = other.s_street_code, s_type_code = other.s_type_code, s_locality_code = other.s_locality_code, s_district_code = other.s_district_code, s_country_code = other.s_country_code, s_postcode = other.s_postcode, s_rural_ind = other.s_rural_ind, s_property_no = other.s_property_no, s_addr_description = other.s_addr_description, s_address_id = other.s_address_id, s_other_id = other.s_other_id, s_conf_ind = other.s_conf_ind };
		}
		/// <summary>
		/// Builds a new managed instance rather than changing an existing one.
		/// </summary>
		public static implicit operator c__st_rs_other_addr (c__st_rs_other_addr_unicode other) {
			c__st_rs_other_addr result = new c__st_rs_other_addr();
			result.s_house_number = other.s_house_number;
			result.s_house_no_suffix = other.s_house_no_suffix;
			result.s_street_code = other.s_street_code;
			result.s_type_code = other.s_type_code;
			result.s_locality_code = other.s_locality_code;
			result.s_district_code = other.s_district_code;
			result.s_country_code = other.s_country_code;
			result.s_postcode = other.s_postcode;
			result.s_rural_ind = other.s_rural_ind;
			result.s_property_no = other.s_property_no;
			result.s_addr_description = other.s_addr_description;
			result.s_address_id = other.s_address_id;
			result.s_other_id = other.s_other_id;
			result.s_conf_ind = other.s_conf_ind;
			return result;
		}
	}

