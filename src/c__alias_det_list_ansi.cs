/*
 * Flattens the alias list into a struct for native calls holding the status, the message as ANSI
 * text and the address id. The alias array is not carried, so converting back gives the new list's
 * empty array.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
/// <summary>
/// Pack = 1 sequential layout: int, string pointer, int, with no padding.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__alias_det_list_ansi
{
	public int ws_status;
	public string ws_message;
	public int address_id;
	public static implicit operator c__alias_det_list_ansi(c__alias_det_list other)
	{
		return new c__alias_det_list_ansi { 
			ws_status = (int)other.ws_status,
			ws_message = (string)other.ws_message,
			address_id = (int)other.address_id
		};
	}

	public static implicit operator c__alias_det_list(c__alias_det_list_ansi other)
	{
		c__alias_det_list result = new c__alias_det_list();
		result.ws_status = (PBLong)other.ws_status;
		result.ws_message = (PBString)other.ws_message;
		result.address_id = (PBLong)other.address_id;
		return result;
	}

}
