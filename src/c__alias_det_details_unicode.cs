/*
 * Flattens one alias entry into a Unicode-marshalled struct, with implicit conversions that move
 * the counter between PBLong and int and the type, description and text strings between PBString
 * and string.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
/// <summary>
/// The native layout is an int followed directly by three UTF-16 string pointers; reordering the
/// fields changes what the native side reads.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
public struct c__alias_det_details_unicode
{
	public int alias_ctr;
	public string alias_type;
	public string alias_desc;
	public string alias_txt;
	public static implicit operator c__alias_det_details_unicode(c__alias_det_details other)
	{
		return new c__alias_det_details_unicode { 
			alias_ctr = (int)other.alias_ctr,
			alias_type = (string)other.alias_type,
			alias_desc = (string)other.alias_desc,
			alias_txt = (string)other.alias_txt
		};
	}

	public static implicit operator c__alias_det_details(c__alias_det_details_unicode other)
	{
		c__alias_det_details result = new c__alias_det_details();
		result.alias_ctr = (PBLong)other.alias_ctr;
		result.alias_type = (PBString)other.alias_type;
		result.alias_desc = (PBString)other.alias_desc;
		result.alias_txt = (PBString)other.alias_txt;
		return result;
	}

}
