/*
 * Flattens the three string fields of c__name_types_details into a sequential Pack=1 struct that
 * marshals strings with the default Ansi character set. It converts implicitly both ways by
 * casting each field between string and PBString.
 */
using Sybase.PowerBuilder;
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__name_types_details_ansi {
	public string name_type;
	public string name_type_desc;
	public string input_add;

	public static implicit operator c__name_types_details_ansi (c__name_types_details other)
	{
		return new c__name_types_details_ansi()
		{ 
			name_type = (string)other.name_type
, 
			name_type_desc = (string)other.name_type_desc
, 
			input_add = (string)other.input_add
		};
	}

	public static implicit operator c__name_types_details (c__name_types_details_ansi other)
	{
		c__name_types_details a = new c__name_types_details();
		a.name_type = (PBString)other.name_type;
		a.name_type_desc = (PBString)other.name_type_desc;
		a.input_add = (PBString)other.input_add;
		return a;
	}
}
