/*
 * Mirrors the address type details structure as a flat struct for native calls, with implicit
 * conversions each way that copy the type code and its description between .NET strings and
 * PBString values.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
/// <summary>
/// No CharSet is given, so the strings marshal as ANSI text, and Pack = 1 puts no padding between
/// fields; the native side sees the fields in declared order.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__address_types_details_ansi
{
	public string address_type;
	public string address_type_desc;
	public static implicit operator c__address_types_details_ansi(c__address_types_details other)
	{
		return new c__address_types_details_ansi { 
			address_type = (string)other.address_type,
			address_type_desc = (string)other.address_type_desc
		};
	}

	public static implicit operator c__address_types_details(c__address_types_details_ansi other)
	{
		c__address_types_details result = new c__address_types_details();
		result.address_type = (PBString)other.address_type;
		result.address_type_desc = (PBString)other.address_type_desc;
		return result;
	}

}
