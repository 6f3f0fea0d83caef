/*
 * Flattens the alias list into a struct with the message marshalled as Unicode between the status
 * and address id ints. The alias array has no field here, so a converted-back list keeps a new
 * instance's empty array.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
/// <summary>
/// CharSet.Unicode applies to ws_message only; Pack = 1 keeps the ints adjacent to it.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
public struct c__alias_det_list_unicode
{
	public int ws_status;
	public string ws_message;
	public int address_id;
	public static implicit operator c__alias_det_list_unicode(c__alias_det_list other)
	{
		return new c__alias_det_list_unicode { 
			ws_status = (int)other.ws_status,
			ws_message = (string)other.ws_message,
			address_id = (int)other.address_id
		};
	}

	public static implicit operator c__alias_det_list(c__alias_det_list_unicode other)
	{
		c__alias_det_list result = new c__alias_det_list();
		result.ws_status = (PBLong)other.ws_status;
		result.ws_message = (PBString)other.ws_message;
		result.address_id = (PBLong)other.address_id;
		return result;
	}

}
