/*
 * Gives the facility type details structure two flat forms for native calls. One form marshals
 * both strings as null-terminated ANSI pointers and the other as UTF-16 pointers. Each form has
 * implicit conversions in both directions, so a c__facility_type_details can be passed where the
 * native struct is expected and rebuilt afterwards, field by field, through string and PBString
 * casts.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Pack=1 puts the two string pointers back to back, so the second one starts at offset 4 in a
/// 32-bit process and at offset 8 in a 64-bit one.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__facility_type_details_ansi
{
	[MarshalAsAttribute(UnmanagedType.LPStr)]
	public string facility_type_code;
	[MarshalAsAttribute(UnmanagedType.LPStr)]
	public string facility_type_name;
	public static implicit operator c__facility_type_details_ansi(c__facility_type_details other)
	{
		c__facility_type_details_ansi result = new c__facility_type_details_ansi();
		result.facility_type_code = (string)other.facility_type_code;
		result.facility_type_name = (string)other.facility_type_name;
		return result;
	}

	public static implicit operator c__facility_type_details(c__facility_type_details_ansi other)
	{
		c__facility_type_details result = new c__facility_type_details();
		result.facility_type_code = (PBString)other.facility_type_code;
		result.facility_type_name = (PBString)other.facility_type_name;
		return result;
	}
}
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__facility_type_details_unicode
{
	[MarshalAsAttribute(UnmanagedType.LPWStr)]
	public string facility_type_code;
	[MarshalAsAttribute(UnmanagedType.LPWStr)]
	public string facility_type_name;
	public static implicit operator c__facility_type_details_unicode(c__facility_type_details other)
	{
		c__facility_type_details_unicode result = new c__facility_type_details_unicode();
		result.facility_type_code = (string)other.facility_type_code;
		result.facility_type_name = (string)other.facility_type_name;
		return result;
	}

	public static implicit operator c__facility_type_details(c__facility_type_details_unicode other)
	{
		c__facility_type_details result = new c__facility_type_details();
		result.facility_type_code = (PBString)other.facility_type_code;
		result.facility_type_name = (PBString)other.facility_type_name;
		return result;
	}
}
