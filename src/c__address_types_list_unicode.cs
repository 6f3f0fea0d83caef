/*
 * Flattens the address types list into a Unicode-marshalled struct holding only the status and
 * message. No details array is carried, so converting back gives a list with the array a new
 * instance starts with.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
/// <summary>
/// Sequential layout with Pack = 1: an int followed directly by a wide-string pointer, no padding.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
public struct c__address_types_list_unicode
{
	public int ws_status;
	public string ws_message;
	public static implicit operator c__address_types_list_unicode(c__address_types_list other)
	{
		return new c__address_types_list_unicode { 
			ws_status = (int)other.ws_status,
			ws_message = (string)other.ws_message
		};
	}

	public static implicit operator c__address_types_list(c__address_types_list_unicode other)
	{
		c__address_types_list result = new c__address_types_list();
		result.ws_status = (PBLong)other.ws_status;
		result.ws_message = (PBString)other.ws_message;
		return result;
	}

}
