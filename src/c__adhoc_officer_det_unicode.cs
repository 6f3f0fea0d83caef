/*
 * Flattens one ad hoc officer entry into a struct whose strings marshal as Unicode, converting the
 * position number between PBLong and int and both strings between PBString and string in each
 * direction.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
/// <summary>
/// The native layout is an int followed by two wide-string pointers with no padding, in declared
/// order.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
public struct c__adhoc_officer_det_unicode
{
	public int position_no;
	public string action_reqd;
	public string officer;
	public static implicit operator c__adhoc_officer_det_unicode(c__adhoc_officer_det other)
	{
		return new c__adhoc_officer_det_unicode { 
			position_no = (int)other.position_no,
			action_reqd = (string)other.action_reqd,
			officer = (string)other.officer
		};
	}

	public static implicit operator c__adhoc_officer_det(c__adhoc_officer_det_unicode other)
	{
		c__adhoc_officer_det result = new c__adhoc_officer_det();
		result.position_no = (PBLong)other.position_no;
		result.action_reqd = (PBString)other.action_reqd;
		result.officer = (PBString)other.officer;
		return result;
	}

}
