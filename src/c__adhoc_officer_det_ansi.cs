/*
 * Flattens one ad hoc officer entry into a struct for native calls, with implicit conversions that
 * move the position number between PBLong and int and the two strings between PBString and
 * ANSI-marshalled .NET strings.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
/// <summary>
/// Default CharSet is Ansi; Pack = 1 and sequential layout fix the native order as int, then two
/// string pointers.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__adhoc_officer_det_ansi
{
	public int position_no;
	public string action_reqd;
	public string officer;
	public static implicit operator c__adhoc_officer_det_ansi(c__adhoc_officer_det other)
	{
		return new c__adhoc_officer_det_ansi { 
			position_no = (int)other.position_no,
			action_reqd = (string)other.action_reqd,
			officer = (string)other.officer
		};
	}

	public static implicit operator c__adhoc_officer_det(c__adhoc_officer_det_ansi other)
	{
		c__adhoc_officer_det result = new c__adhoc_officer_det();
		result.position_no = (PBLong)other.position_no;
		result.action_reqd = (PBString)other.action_reqd;
		result.officer = (PBString)other.officer;
		return result;
	}

}
