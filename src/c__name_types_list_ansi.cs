/*
 * Holds only ws_status and ws_message of c__name_types_list in a Pack=1 Ansi struct.
 * name_types_det is not carried, so a list rebuilt from it has only the array its field
 * initializer creates.
 */
using Sybase.PowerBuilder;
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__name_types_list_ansi {
	public int ws_status;
	public string ws_message;

	public static implicit operator c__name_types_list_ansi (c__name_types_list other)
	{
		return new c__name_types_list_ansi()
		{ 
			ws_status = (int)other.ws_status
, 
			ws_message = (string)other.ws_message
		};
	}

	public static implicit operator c__name_types_list (c__name_types_list_ansi other)
	{
		c__name_types_list a = new c__name_types_list();
		a.ws_status = (PBLong)other.ws_status;
		a.ws_message = (PBString)other.ws_message;
		return a;
	}
}
