/*
 * Flattens one alias summary row into a struct for native calls, with implicit conversions that
 * move the four strings between PBString and ANSI-marshalled .NET strings and the count and code
 * between PBLong and int.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
/// <summary>
/// Default ANSI strings, Pack = 1 and sequential layout fix the native record as string, string,
/// int, string, string, int.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__alias_sum_details_ansi
{
	public string type_txt;
	public string type_desc;
	public int type_cnt;
	public string type_key;
	public string status_ind;
	public int type_code;
	/// <summary>
	/// Copies every field of the row into the struct, with each PBLong cast to int and each
	/// PBString to string.
	/// </summary>
	public static implicit operator c__alias_sum_details_ansi(c__alias_sum_details other)
	{
		return new c__alias_sum_details_ansi { 
			type_txt = (string)other.type_txt,
			type_desc = (string)other.type_desc,
			type_cnt = (int)other.type_cnt,
			type_key = (string)other.type_key,
			status_ind = (string)other.status_ind,
			type_code = (int)other.type_code
		};
	}

	/// <summary>
	/// Builds a new summary object and sets all six fields from the struct, so nothing from any
	/// earlier instance carries over.
	/// </summary>
	public static implicit operator c__alias_sum_details(c__alias_sum_details_ansi other)
	{
		c__alias_sum_details result = new c__alias_sum_details();
		result.type_txt = (PBString)other.type_txt;
		result.type_desc = (PBString)other.type_desc;
		result.type_cnt = (PBLong)other.type_cnt;
		result.type_key = (PBString)other.type_key;
		result.status_ind = (PBString)other.status_ind;
		result.type_code = (PBLong)other.type_code;
		return result;
	}

}
