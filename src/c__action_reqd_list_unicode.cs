/*
 * Mirrors the action-required list as a sequentially laid out, byte-packed struct whose strings
 * marshal as Unicode, with implicit conversions in each direction that copy ws_status and
 * ws_message through casts.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Unicode)]
public struct c__action_reqd_list_unicode
{
	public int ws_status;
	public string ws_message;

	public static implicit operator c__action_reqd_list_unicode (c__action_reqd_list other)
	{
		c__action_reqd_list_unicode result = new c__action_reqd_list_unicode();
		result.ws_status = (int) other.ws_status;
		result.ws_message = (string) other.ws_message;
		return result;
	}

	public static implicit operator c__action_reqd_list (c__action_reqd_list_unicode other)
	{
		c__action_reqd_list result = new c__action_reqd_list();
		result.ws_status = (PBLong) other.ws_status;
		result.ws_message = (PBString) other.ws_message;
		return result;
	}

}
