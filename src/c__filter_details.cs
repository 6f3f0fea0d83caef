/*
 * Defines the filter details structure, a numeric filter_no followed by five strings, and moves it
 * between three forms. Clone and the PBAny round trip (ToUnboundedAnyArray going out, the explicit
 * operator coming back) keep the structure's own type. The ansi and unicode structs flatten it for
 * native calls, with filter_no as a 32-bit integer and each string as an ANSI or UTF-16
 * null-terminated pointer. Every conversion handles all six fields, so adding a field means
 * updating Clone, both PBAny methods and all four implicit operators.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup("filter_details", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__filter_details : PBStructure
{
	/// <summary>
	/// After base.Clone, each field is assigned again from this instance; a field left out of this
	/// list would keep whatever base.Clone gave it.
	/// </summary>
	public override object Clone()
	{
		c__filter_details result = (c__filter_details)base.Clone();
		result.filter_no = this.filter_no;
		result.filter_type = this.filter_type;
		result.filter_name = this.filter_name;
		result.filter_share = this.filter_share;
		result.filter_data = this.filter_data;
		result.group_code = this.group_code;
		return result;
	}

	public c__filter_details()
	{
	}


	public PBLong filter_no = PBLong.DefaultValue;
	public PBString filter_type = PBString.DefaultValue;
	public PBString filter_name = PBString.DefaultValue;
	public PBString filter_share = PBString.DefaultValue;
	public PBString filter_data = PBString.DefaultValue;
	public PBString group_code = PBString.DefaultValue;
	public static explicit operator c__filter_details(PBAny v)
	{
		// A packed value arrives as an array whose positions 1 to 6 match ToUnboundedAnyArray's
		// order, for example arr[1] is filter_no and arr[6] is group_code. Anything else is cast
		// directly and throws InvalidCastException unless it already is a c__filter_details.
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray arr = (PBUnboundedArray)v;
			c__filter_details result = new c__filter_details();
			result.filter_no = (PBLong)(PBAny)arr[1];
			result.filter_type = (PBString)(PBAny)arr[2];
			result.filter_name = (PBString)(PBAny)arr[3];
			result.filter_share = (PBString)(PBAny)arr[4];
			result.filter_data = (PBString)(PBAny)arr[5];
			result.group_code = (PBString)(PBAny)arr[6];
			return result;
		}
		return (c__filter_details)v.Value;
	}

	/// <summary>
	/// The Add order fixes each field's 1-based position for the explicit PBAny operator;
	/// reordering these lines without changing its indices would swap fields on the way back.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray result = new PBUnboundedAnyArray();
		result.Add(new PBAny(this.filter_no));
		result.Add(new PBAny(this.filter_type));
		result.Add(new PBAny(this.filter_name));
		result.Add(new PBAny(this.filter_share));
		result.Add(new PBAny(this.filter_data));
		result.Add(new PBAny(this.group_code));
		return result;
	}

}
/// <summary>
/// With Pack=1 the Int32 takes offsets 0 to 3 and the first string pointer starts right at offset
/// 4, with no padding to 8 even in a 64-bit process, so native code must use the same packing.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__filter_details_ansi
{
	public Int32 filter_no;
	[MarshalAsAttribute(UnmanagedType.LPStr)]
	public string filter_type;
	[MarshalAsAttribute(UnmanagedType.LPStr)]
	public string filter_name;
	[MarshalAsAttribute(UnmanagedType.LPStr)]
	public string filter_share;
	[MarshalAsAttribute(UnmanagedType.LPStr)]
	public string filter_data;
	[MarshalAsAttribute(UnmanagedType.LPStr)]
	public string group_code;
	public static implicit operator c__filter_details_ansi(c__filter_details other)
	{
		c__filter_details_ansi result = new c__filter_details_ansi();
		result.filter_no = (Int32)other.filter_no;
		result.filter_type = (string)other.filter_type;
		result.filter_name = (string)other.filter_name;
		result.filter_share = (string)other.filter_share;
		result.filter_data = (string)other.filter_data;
		result.group_code = (string)other.group_code;
		return result;
	}

	public static implicit operator c__filter_details(c__filter_details_ansi other)
	{
		c__filter_details result = new c__filter_details();
		result.filter_no = (PBLong)other.filter_no;
		result.filter_type = (PBString)other.filter_type;
		result.filter_name = (PBString)other.filter_name;
		result.filter_share = (PBString)other.filter_share;
		result.filter_data = (PBString)other.filter_data;
		result.group_code = (PBString)other.group_code;
		return result;
	}
}
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__filter_details_unicode
{
	public Int32 filter_no;
	[MarshalAsAttribute(UnmanagedType.LPWStr)]
	public string filter_type;
	[MarshalAsAttribute(UnmanagedType.LPWStr)]
	public string filter_name;
	[MarshalAsAttribute(UnmanagedType.LPWStr)]
	public string filter_share;
	[MarshalAsAttribute(UnmanagedType.LPWStr)]
	public string filter_data;
	[MarshalAsAttribute(UnmanagedType.LPWStr)]
	public string group_code;
	public static implicit operator c__filter_details_unicode(c__filter_details other)
	{
		c__filter_details_unicode result = new c__filter_details_unicode();
		result.filter_no = (Int32)other.filter_no;
		result.filter_type = (string)other.filter_type;
		result.filter_name = (string)other.filter_name;
		result.filter_share = (string)other.filter_share;
		result.filter_data = (string)other.filter_data;
		result.group_code = (string)other.group_code;
		return result;
	}

	public static implicit operator c__filter_details(c__filter_details_unicode other)
	{
		c__filter_details result = new c__filter_details();
		result.filter_no = (PBLong)other.filter_no;
		result.filter_type = (PBString)other.filter_type;
		result.filter_name = (PBString)other.filter_name;
		result.filter_share = (PBString)other.filter_share;
		result.filter_data = (PBString)other.filter_data;
		result.group_code = (PBString)other.group_code;
		return result;
	}
}
