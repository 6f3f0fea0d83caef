/*
 * Defines the six-field PowerBuilder structure c__st_rs_event_ret with cloning and conversion
 * between PBAny and its positional array form. It also defines ANSI and Unicode blittable mirrors
 * with implicit conversions both ways. PBAny input is either an unbounded array whose 1-based
 * elements 1 to 6 follow the field order of ToUnboundedAnyArray, or an already-typed instance.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup("st_rs_event_ret",PBGroupType.Structure,@"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl",null)]
public class c__st_rs_event_ret : PBStructure
{
	/// <summary>
	/// The decimal field starts at 0, while the string fields start at PBString.DefaultValue.
	/// </summary>
	public PBDecimal s_key_id = new PBDecimal(new decimal(0), 0);
	public PBString s_class = PBString.DefaultValue;
	public PBString s_type = PBString.DefaultValue;
	public PBString s_desc = PBString.DefaultValue;
	public PBString s_return = PBString.DefaultValue;
	public PBString s_officer = PBString.DefaultValue;
	public override object Clone()
	{
		// Lets the base class create the copy, then assigns each field again through a cast so the
		// clone holds its own field values.
		c__st_rs_event_ret another = (c__st_rs_event_ret)base.Clone();
		another.s_key_id = (PBDecimal)s_key_id;
		another.s_class = (PBString)s_class;
		another.s_type = (PBString)s_type;
		another.s_desc = (PBString)s_desc;
		another.s_return = (PBString)s_return;
		another.s_officer = (PBString)s_officer;
		return another;
	}
	public static explicit operator c__st_rs_event_ret (PBAny v)
	{
		// Array input is read by position with 1-based indices, so element 1 is s_key_id and
		// element 6 is s_officer. Changing the field order in ToUnboundedAnyArray without changing
		// these indices would swap values.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray unbounded = (PBUnboundedArray)(PBArray)v;
			c__st_rs_event_ret nstr = new c__st_rs_event_ret();
			nstr.s_key_id = (PBDecimal)(PBAny)((PBArray)unbounded)[1];
			nstr.s_class = (PBString)(PBAny)((PBArray)unbounded)[2];
			nstr.s_type = (PBString)(PBAny)((PBArray)unbounded)[3];
			nstr.s_desc = (PBString)(PBAny)((PBArray)unbounded)[4];
			nstr.s_return = (PBString)(PBAny)((PBArray)unbounded)[5];
			nstr.s_officer = (PBString)(PBAny)((PBArray)unbounded)[6];
			return nstr;
		}
		// Any other input is cast directly. A value that is not a c__st_rs_event_ret throws
		// InvalidCastException.
		return (c__st_rs_event_ret)v.Value;
	}
	public override PBUnboundedAnyArray ToUnboundedAnyArray ()
	{
		// Elements are added in field order. This order is the contract the array branch of the
		// PBAny conversion reads back.
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny((PBDecimal)s_key_id));
		arr.Add(new PBAny((PBString)s_class));
		arr.Add(new PBAny((PBString)s_type));
		arr.Add(new PBAny((PBString)s_desc));
		arr.Add(new PBAny((PBString)s_return));
		arr.Add(new PBAny((PBString)s_officer));
		return arr;
	}
}
/// <summary>
/// ANSI mirror with Pack=1 and default narrow-string marshalling. The fields are copied by name in
/// both directions.
/// </summary>
[StructLayout(LayoutKind.Sequential,Pack=1)]
public struct c__st_rs_event_ret_ansi
{
	public decimal s_key_id;
	public string s_class;
	public string s_type;
	public string s_desc;
	public string s_return;
	public string s_officer;
	public static implicit operator c__st_rs_event_ret_ansi (c__st_rs_event_ret other)
	{
		c__st_rs_event_ret_ansi ansi = new c__st_rs_event_ret_ansi();
		ansi.s_key_id = (decimal)other.s_key_id;
		ansi.s_class = (string)other.s_class;
		ansi.s_type = (string)other.s_type;
		ansi.s_desc = (string)other.s_desc;
		ansi.s_return = (string)other.s_return;
		ansi.s_officer = (string)other.s_officer;
		return ansi;
	}
	public static implicit operator c__st_rs_event_ret (c__st_rs_event_ret_ansi other)
	{
		c__st_rs_event_ret nonansi = new c__st_rs_event_ret();
		nonansi.s_key_id = (PBDecimal)other.s_key_id;
		nonansi.s_class = (PBString)other.s_class;
		nonansi.s_type = (PBString)other.s_type;
		nonansi.s_desc = (PBString)other.s_desc;
		nonansi.s_return = (PBString)other.s_return;
		nonansi.s_officer = (PBString)other.s_officer;
		return nonansi;
	}
}
/// <summary>
/// Unicode mirror of the same six fields. CharSet.Unicode marshals the strings as wide characters.
/// </summary>
[StructLayout(LayoutKind.Sequential,Pack=1,CharSet=CharSet.Unicode)]
public struct c__st_rs_event_ret_unicode
{
	public decimal s_key_id;
	public string s_class;
	public string s_type;
	public string s_desc;
	public string s_return;
	public string s_officer;
	public static implicit operator c__st_rs_event_ret_unicode (c__st_rs_event_ret other)
	{
		c__st_rs_event_ret_unicode unicode = new c__st_rs_event_ret_unicode();
		unicode.s_key_id = (decimal)other.s_key_id;
		unicode.s_class = (string)other.s_class;
		unicode.s_type = (string)other.s_type;
		unicode.s_desc = (string)other.s_desc;
		unicode.s_return = (string)other.s_return;
		unicode.s_officer = (string)other.s_officer;
		return unicode;
	}
	public static implicit operator c__st_rs_event_ret (c__st_rs_event_ret_unicode other)
	{
		c__st_rs_event_ret nonunicode = new c__st_rs_event_ret();
		nonunicode.s_key_id = (PBDecimal)other.s_key_id;
		nonunicode.s_class = (PBString)other.s_class;
		nonunicode.s_type = (PBString)other.s_type;
		nonunicode.s_desc = (PBString)other.s_desc;
		nonunicode.s_return = (PBString)other.s_return;
		nonunicode.s_officer = (PBString)other.s_officer;
		return nonunicode;
	}
}
