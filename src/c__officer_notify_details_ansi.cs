/*
 * Flat ANSI-marshalled form of c__officer_notify_details, with the same six string fields in the
 * same order. It converts implicitly in both directions by copying each field by name.
 */
using System.Runtime.InteropServices;

using Sybase.PowerBuilder;


/// <summary>
/// No CharSet is given, so the default ANSI marshalling applies and each string goes across as an
/// ANSI string pointer. Pack = 1 and sequential layout fix the field order with no padding.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__officer_notify_details_ansi
{
	public string officer_code;
	public string officer_name;
	public string officer_email;
	public string officer_mobile;
	public string officer_type;
	public string officer_type_name;

	public static implicit operator c__officer_notify_details_ansi (c__officer_notify_details other)
	{
		return new c__officer_notify_details_ansi() {
			officer_code = other.officer_code, 
			officer_name = other.officer_name, 
			officer_email = other.officer_email, 
			officer_mobile = other.officer_mobile, 
			officer_type = other.officer_type, 
			officer_type_name = other.officer_type_name
		};
	}

	/// <summary>
	/// Each string is wrapped back into a PBString on a new structure.
	/// </summary>
	public static implicit operator c__officer_notify_details (c__officer_notify_details_ansi other)
	{
		c__officer_notify_details s = new c__officer_notify_details();
		s.officer_code = (PBString)other.officer_code;
		s.officer_name = (PBString)other.officer_name;
		s.officer_email = (PBString)other.officer_email;
		s.officer_mobile = (PBString)other.officer_mobile;
		s.officer_type = (PBString)other.officer_type;
		s.officer_type_name = (PBString)other.officer_type_name;
		return s;
	}
}
