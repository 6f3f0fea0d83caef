/*
 * Unicode counterpart of the result struct that holds only ws_status and ws_message. The
 * c__name_search entries are dropped going out, and the rebuilt c__name_search_result keeps the
 * array from its field initializer.
 */
using Sybase.PowerBuilder;
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__name_search_result_unicode {
	public int ws_status;
	public string ws_message;

	public static implicit operator c__name_search_result_unicode (c__name_search_result other)
	{
		return new c__name_search_result_unicode()
		{ 
			ws_status = (int)other.ws_status
, 
			ws_message = (string)other.ws_message
		};
	}

	public static implicit operator c__name_search_result (c__name_search_result_unicode other)
	{
		c__name_search_result a = new c__name_search_result();
		a.ws_status = (PBLong)other.ws_status;
		a.ws_message = (PBString)other.ws_message;
		return a;
	}
}
