/*
 * Flattens the address types list into a struct for native calls that carries only the status
 * number and message as ANSI text. It has no field for the details array, so converting back
 * yields a list whose array is the empty one a new instance starts with.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__address_types_list_ansi
{
	public int ws_status;
	public string ws_message;
	public static implicit operator c__address_types_list_ansi(c__address_types_list other)
	{
		return new c__address_types_list_ansi { 
			ws_status = (int)other.ws_status,
			ws_message = (string)other.ws_message
		};
	}

	public static implicit operator c__address_types_list(c__address_types_list_ansi other)
	{
		c__address_types_list result = new c__address_types_list();
		result.ws_status = (PBLong)other.ws_status;
		result.ws_message = (PBString)other.ws_message;
		return result;
	}

}
