/*
 * Unicode counterpart of c__name_types_list_ansi: the status and message convert both ways, while
 * name_types_det is left out, so the rebuilt c__name_types_list keeps the array its field
 * initializer creates.
 */
using Sybase.PowerBuilder;
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__name_types_list_unicode {
	public int ws_status;
	public string ws_message;

	public static implicit operator c__name_types_list_unicode (c__name_types_list other)
	{
		return new c__name_types_list_unicode()
		{ 
			ws_status = (int)other.ws_status
, 
			ws_message = (string)other.ws_message
		};
	}

	public static implicit operator c__name_types_list (c__name_types_list_unicode other)
	{
		c__name_types_list a = new c__name_types_list();
		a.ws_status = (PBLong)other.ws_status;
		a.ws_message = (PBString)other.ws_message;
		return a;
	}
}
