/*
 * Flattens the ad hoc officer list into a struct whose message marshals as Unicode, alongside the
 * status and count as ints. The officer array is not carried, so converting back leaves the new
 * list's default array in place.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
/// <summary>
/// CharSet.Unicode affects only ws_message; the two ints follow it directly because of Pack = 1.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
public struct c__adhoc_officer_list_unicode
{
	public string ws_message;
	public int ws_status;
	public int adhoc_count;
	public static implicit operator c__adhoc_officer_list_unicode(c__adhoc_officer_list other)
	{
		return new c__adhoc_officer_list_unicode { 
			ws_message = (string)other.ws_message,
			ws_status = (int)other.ws_status,
			adhoc_count = (int)other.adhoc_count
		};
	}

	public static implicit operator c__adhoc_officer_list(c__adhoc_officer_list_unicode other)
	{
		c__adhoc_officer_list result = new c__adhoc_officer_list();
		result.ws_message = (PBString)other.ws_message;
		result.ws_status = (PBLong)other.ws_status;
		result.adhoc_count = (PBLong)other.adhoc_count;
		return result;
	}

}
