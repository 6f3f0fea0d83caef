/*
 * Flattens one alias entry into a struct for native calls, converting the counter between PBLong
 * and int and the three strings between PBString and .NET strings that marshal as ANSI text, in
 * both directions.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
/// <summary>
/// Default CharSet is Ansi; with Pack = 1 the native record is an int followed by three string
/// pointers in declared order.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__alias_det_details_ansi
{
	public int alias_ctr;
	public string alias_type;
	public string alias_desc;
	public string alias_txt;
	public static implicit operator c__alias_det_details_ansi(c__alias_det_details other)
	{
		return new c__alias_det_details_ansi { 
			alias_ctr = (int)other.alias_ctr,
			alias_type = (string)other.alias_type,
			alias_desc = (string)other.alias_desc,
			alias_txt = (string)other.alias_txt
		};
	}

	public static implicit operator c__alias_det_details(c__alias_det_details_ansi other)
	{
		c__alias_det_details result = new c__alias_det_details();
		result.alias_ctr = (PBLong)other.alias_ctr;
		result.alias_type = (PBString)other.alias_type;
		result.alias_desc = (PBString)other.alias_desc;
		result.alias_txt = (PBString)other.alias_txt;
		return result;
	}

}
