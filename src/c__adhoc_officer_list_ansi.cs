/*
 * Flattens the ad hoc officer list into a struct for native calls carrying the message as ANSI
 * text plus the status and count as ints. The officer array has no field here, so converting back
 * yields the new instance's empty array.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
/// <summary>
/// Native order is a string pointer then two ints, packed with no padding.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__adhoc_officer_list_ansi
{
	public string ws_message;
	public int ws_status;
	public int adhoc_count;
	public static implicit operator c__adhoc_officer_list_ansi(c__adhoc_officer_list other)
	{
		return new c__adhoc_officer_list_ansi { 
			ws_message = (string)other.ws_message,
			ws_status = (int)other.ws_status,
			adhoc_count = (int)other.adhoc_count
		};
	}

	public static implicit operator c__adhoc_officer_list(c__adhoc_officer_list_ansi other)
	{
		c__adhoc_officer_list result = new c__adhoc_officer_list();
		result.ws_message = (PBString)other.ws_message;
		result.ws_status = (PBLong)other.ws_status;
		result.adhoc_count = (PBLong)other.adhoc_count;
		return result;
	}

}
