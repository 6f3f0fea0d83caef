/*
 * Gives the address type details structure a flat struct for native calls whose strings marshal as
 * wide Unicode text, with implicit conversions each way that copy both strings field by field.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
/// <summary>
/// CharSet.Unicode makes each string field marshal as a UTF-16 pointer, and Pack = 1 with
/// sequential layout means reordering the fields changes what native code reads.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
public struct c__address_types_details_unicode
{
	public string address_type;
	public string address_type_desc;
	public static implicit operator c__address_types_details_unicode(c__address_types_details other)
	{
		return new c__address_types_details_unicode { 
			address_type = (string)other.address_type,
			address_type_desc = (string)other.address_type_desc
		};
	}

	public static implicit operator c__address_types_details(c__address_types_details_unicode other)
	{
		c__address_types_details result = new c__address_types_details();
		result.address_type = (PBString)other.address_type;
		result.address_type_desc = (PBString)other.address_type_desc;
		return result;
	}

}
