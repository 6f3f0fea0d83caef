/*
 * Carries only ws_status and ws_message of c__name_search_result in a Pack=1 Ansi struct. The
 * entry array is not part of it, so converting back yields a result whose array is the one its
 * field initializer creates.
 */
using Sybase.PowerBuilder;
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__name_search_result_ansi {
	public int ws_status;
	public string ws_message;

	public static implicit operator c__name_search_result_ansi (c__name_search_result other)
	{
		return new c__name_search_result_ansi()
		{ 
			ws_status = (int)other.ws_status
, 
			ws_message = (string)other.ws_message
		};
	}

	public static implicit operator c__name_search_result (c__name_search_result_ansi other)
	{
		c__name_search_result a = new c__name_search_result();
		a.ws_status = (PBLong)other.ws_status;
		a.ws_message = (PBString)other.ws_message;
		return a;
	}
}
