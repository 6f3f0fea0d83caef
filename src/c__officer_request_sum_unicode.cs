/*
 * Flat Unicode form of c__officer_request_sum that carries only ws_status and ws_message and
 * converts implicitly both ways by field name.
 */
using System.Runtime.InteropServices;

using Sybase.PowerBuilder;


[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__officer_request_sum_unicode
{
	public int ws_status;
	public string ws_message;

	public static implicit operator c__officer_request_sum_unicode (c__officer_request_sum other)
	{
		return new c__officer_request_sum_unicode() {
			ws_status = other.ws_status, 
			ws_message = other.ws_message
		};
	}

	/// <summary>
	/// request_det is not carried, so the rebuilt structure holds only the new array from its field
	/// initializer.
	/// </summary>
	public static implicit operator c__officer_request_sum (c__officer_request_sum_unicode other)
	{
		c__officer_request_sum s = new c__officer_request_sum();
		s.ws_status = (PBLong)other.ws_status;
		s.ws_message = (PBString)other.ws_message;
		return s;
	}
}
