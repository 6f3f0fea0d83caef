
/// <summary>
/// Carries only ws_status and ws_message of c__function_types_list in a Pack=1 sequential struct
/// with default ANSI string marshaling. Converting in drops the details array, and converting back
/// yields a new list whose function_types_det is its freshly created array.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__function_types_list_ansi
{
	public int ws_status;
	public string ws_message;


	public static implicit operator c__function_types_list_ansi(c__function_types_list other)
	{
		return new c__function_types_list_ansi()
		{
			ws_status = other.ws_status,
			ws_message = other.ws_message,
		};
	}

	public static implicit operator c__function_types_list(c__function_types_list_ansi other)
	{
		c__function_types_list target = new c__function_types_list();
		target.ws_status = other.ws_status;
		target.ws_message = other.ws_message;
		return target;
	}
}

