/*
 * Mirrors four PowerBuilder structures as .NET classes and pairs each with two flat, fixed-layout
 * structs for marshaling: one uses single-byte characters and one uses two-byte characters. Each
 * class converts to and from a PowerBuilder any-array by position. ToUnboundedAnyArray writes the
 * fields in declaration order, and the explicit PBAny operator reads them back from index 1
 * upward, so the two must always change together. The flat structs copy field by field through
 * implicit operators in both directions. String lengths are limited only when a struct is
 * marshaled.
 */
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;

using System.Runtime.InteropServices;
/// <summary>
/// Single-byte layout of street_segment_details. Pack = 1 removes all padding, so the 16-byte
/// decimal, the 7-, 10- and 10-slot buffers, the four 4-byte ints and the remaining buffers sit
/// back to back: 16 + 27 + 16 + 10 + 100 = 169 bytes. Each ByValTStr buffer keeps one slot for the
/// terminator, so street_code holds at most 6 characters and an 8-character code is cut to its
/// first 6.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
 public struct c__street_segment_details_ansi {
	public decimal street_id;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
	public string street_code;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
	public string type_code;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
	public string locality_code;
	/// <summary>
	/// The four range fields are plain ints copied unchanged in both directions; nothing here
	/// orders a low value against its high value.
	/// </summary>
	public int range_odd_low;
	public int range_odd_high;
	public int range_even_low;
	public int range_even_high;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
	public string municipality_code;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
	public string melway_map;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
	public string melway_ref;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
	public string group_code;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
	public string road_type_code;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
	public string road_resp_code;

	/// <summary>
	/// Builds a new struct and copies every field of the class into it. Because the operator is
	/// implicit, passing the class where this struct is expected converts without a cast. The
	/// managed string fields still hold full values until marshaling applies the buffer limits.
	/// </summary>
	public static implicit operator c__street_segment_details_ansi(c__street_segment_details other)
	{
		c__street_segment_details_ansi retval = new c__street_segment_details_ansi();
		retval.street_id = other.street_id;
		retval.street_code = other.street_code;
		retval.type_code = other.type_code;
		retval.locality_code = other.locality_code;
		retval.range_odd_low = other.range_odd_low;
		retval.range_odd_high = other.range_odd_high;
		retval.range_even_low = other.range_even_low;
		retval.range_even_high = other.range_even_high;
		retval.municipality_code = other.municipality_code;
		retval.melway_map = other.melway_map;
		retval.melway_ref = other.melway_ref;
		retval.group_code = other.group_code;
		retval.road_type_code = other.road_type_code;
		retval.road_resp_code = other.road_resp_code;
		return retval;
	}

	/// <summary>
	/// Builds a fresh class from the struct, so the result shares no instance with any earlier
	/// class object. A struct read back after marshaling brings any truncated strings into the
	/// class.
	/// </summary>
	public static implicit operator c__street_segment_details(c__street_segment_details_ansi other)
	{
		c__street_segment_details retval = new c__street_segment_details();
		retval.street_id = other.street_id;
		retval.street_code = other.street_code;
		retval.type_code = other.type_code;
		retval.locality_code = other.locality_code;
		retval.range_odd_low = other.range_odd_low;
		retval.range_odd_high = other.range_odd_high;
		retval.range_even_low = other.range_even_low;
		retval.range_even_high = other.range_even_high;
		retval.municipality_code = other.municipality_code;
		retval.melway_map = other.melway_map;
		retval.melway_ref = other.melway_ref;
		retval.group_code = other.group_code;
		retval.road_type_code = other.road_type_code;
		retval.road_resp_code = other.road_resp_code;
		return retval;
	}
}

/// <summary>
/// Same fields in the same order as the single-byte layout, but CharSet.Unicode makes every buffer
/// slot two bytes: 16 + 16 + 2 × 137 = 306 bytes. SizeConst still counts characters, so street_code
/// keeps the same 6-character limit.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
 public struct c__street_segment_details_unicode {
	public decimal street_id;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
	public string street_code;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
	public string type_code;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
	public string locality_code;
	public int range_odd_low;
	public int range_odd_high;
	public int range_even_low;
	public int range_even_high;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
	public string municipality_code;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
	public string melway_map;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
	public string melway_ref;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
	public string group_code;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
	public string road_type_code;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
	public string road_resp_code;

	/// <summary>
	/// Same field-by-field copy as the single-byte struct; only the marshaled width differs.
	/// </summary>
	public static implicit operator c__street_segment_details_unicode(c__street_segment_details other)
	{
		c__street_segment_details_unicode retval = new c__street_segment_details_unicode();
		retval.street_id = other.street_id;
		retval.street_code = other.street_code;
		retval.type_code = other.type_code;
		retval.locality_code = other.locality_code;
		retval.range_odd_low = other.range_odd_low;
		retval.range_odd_high = other.range_odd_high;
		retval.range_even_low = other.range_even_low;
		retval.range_even_high = other.range_even_high;
		retval.municipality_code = other.municipality_code;
		retval.melway_map = other.melway_map;
		retval.melway_ref = other.melway_ref;
		retval.group_code = other.group_code;
		retval.road_type_code = other.road_type_code;
		retval.road_resp_code = other.road_resp_code;
		return retval;
	}

	/// <summary>
	/// Reverse copy into a new class, matching the single-byte reverse operator field for field.
	/// </summary>
	public static implicit operator c__street_segment_details(c__street_segment_details_unicode other)
	{
		c__street_segment_details retval = new c__street_segment_details();
		retval.street_id = other.street_id;
		retval.street_code = other.street_code;
		retval.type_code = other.type_code;
		retval.locality_code = other.locality_code;
		retval.range_odd_low = other.range_odd_low;
		retval.range_odd_high = other.range_odd_high;
		retval.range_even_low = other.range_even_low;
		retval.range_even_high = other.range_even_high;
		retval.municipality_code = other.municipality_code;
		retval.melway_map = other.melway_map;
		retval.melway_ref = other.melway_ref;
		retval.group_code = other.group_code;
		retval.road_type_code = other.road_type_code;
		retval.road_resp_code = other.road_resp_code;
		return retval;
	}
}

/// <summary>
/// Holds a list of segment detail records plus a status and a message. The group attribute gives
/// the PowerBuilder structure name this class stands for, and the array attribute fixes
/// c__street_segment_details as the element type of street_segment_det.
/// </summary>
[global::Sybase.PowerBuilder.PBGroupAttribute("street_segment_list", global::Sybase.PowerBuilder.PBGroupType.STRUCTURE, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
public  class c__street_segment_list:PBStructure {
	[global::Sybase.PowerBuilder.PBArrayAttribute(typeof(c__street_segment_details))]
	public PBUnboundedArray street_segment_det = new PBUnboundedArray(typeof(c__street_segment_details));
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	/// <summary>
	/// Starts from base.Clone, then clones the detail array itself so the copy and the original do
	/// not hold the same array object. The status and message are reassigned from this instance.
	/// </summary>
	public override object Clone()
	{
		c__street_segment_list copy = (c__street_segment_list)base.Clone();
		copy.street_segment_det = (PBUnboundedArray)street_segment_det.Clone();
		copy.ws_status = ws_status;
		copy.ws_message = ws_message;
		return copy;
	}

	/// <summary>
	/// Accepts either the packed form or the structure itself. For an unbounded array, elements 1,
	/// 2 and 3 are read as the detail array, the status and the message, the order
	/// ToUnboundedAnyArray writes them in; the elements must have those types for the casts to
	/// succeed. Any other held value is cast directly, so an unrelated type throws
	/// InvalidCastException and a null value yields null.
	/// </summary>
	public static explicit operator c__street_segment_list (PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray vals = (PBUnboundedArray)(PBArray)v;
			c__street_segment_list ret = new c__street_segment_list();
			// Element 1 is unwrapped from PBAny to PBArray before the unbounded-array cast,
			// because the detail array was packed as one nested element.
			ret.street_segment_det = (PBUnboundedArray)(PBArray)(PBAny)vals[1];
			ret.ws_status = (PBLong)(PBAny)vals[2];
			ret.ws_message = (PBString)(PBAny)vals[3];
			return ret;
		}
		else
			return (c__street_segment_list)v.Value;
	}

	/// <summary>
	/// Adds the three fields in declaration order. The detail array goes in as a single nested
	/// element rather than being flattened, which is why the reader casts element 1 back to an
	/// array.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray ret = new PBUnboundedAnyArray();
		ret.Add(new PBAny(street_segment_det));
		ret.Add(new PBAny(ws_status));
		ret.Add(new PBAny(ws_message));
		return ret;
	}

}

/// <summary>
/// The flat list layout carries only the status and the message: 4 + 51 = 55 bytes with Pack = 1.
/// The detail array has no field here, so converting back gives a list whose street_segment_det is
/// the empty array from its field initializer. ws_message keeps at most 50 characters.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
 public struct c__street_segment_list_ansi {
	public int ws_status;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)]
	public string ws_message;

	/// <summary>
	/// Copies only ws_status and ws_message; any detail records in the class are not carried into
	/// the struct.
	/// </summary>
	public static implicit operator c__street_segment_list_ansi(c__street_segment_list other)
	{
		c__street_segment_list_ansi retval = new c__street_segment_list_ansi();
		retval.ws_status = other.ws_status;
		retval.ws_message = other.ws_message;
		return retval;
	}

	public static implicit operator c__street_segment_list(c__street_segment_list_ansi other)
	{
		c__street_segment_list retval = new c__street_segment_list();
		retval.ws_status = other.ws_status;
		retval.ws_message = other.ws_message;
		return retval;
	}
}

/// <summary>
/// Two-byte variant of the list layout, 4 + 2 × 51 = 106 bytes, with the same 50-character message
/// limit and no detail array.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
 public struct c__street_segment_list_unicode {
	public int ws_status;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)]
	public string ws_message;

	public static implicit operator c__street_segment_list_unicode(c__street_segment_list other)
	{
		c__street_segment_list_unicode retval = new c__street_segment_list_unicode();
		retval.ws_status = other.ws_status;
		retval.ws_message = other.ws_message;
		return retval;
	}

	public static implicit operator c__street_segment_list(c__street_segment_list_unicode other)
	{
		c__street_segment_list retval = new c__street_segment_list();
		retval.ws_status = other.ws_status;
		retval.ws_message = other.ws_message;
		return retval;
	}
}
/// <summary>
/// Pairs a street type code with its name. Both fields start at PBString.DefaultValue.
/// </summary>
[global::Sybase.PowerBuilder.PBGroupAttribute("street_types_details", global::Sybase.PowerBuilder.PBGroupType.STRUCTURE, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
public  class c__street_types_details:PBStructure {
	public PBString street_type_code = PBString.DefaultValue;
	public PBString street_type_name = PBString.DefaultValue;
	/// <summary>
	/// Reassigns both fields onto the base copy; this structure has no nested array to clone.
	/// </summary>
	public override object Clone()
	{
		c__street_types_details copy = (c__street_types_details)base.Clone();
		copy.street_type_code = street_type_code;
		copy.street_type_name = street_type_name;
		return copy;
	}

	/// <summary>
	/// For the packed form, the code is read from element 1 and the name from element 2, matching
	/// ToUnboundedAnyArray. Any other held value is cast directly to this class.
	/// </summary>
	public static explicit operator c__street_types_details (PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray vals = (PBUnboundedArray)(PBArray)v;
			c__street_types_details ret = new c__street_types_details();
			ret.street_type_code = (PBString)(PBAny)vals[1];
			ret.street_type_name = (PBString)(PBAny)vals[2];
			return ret;
		}
		else
			return (c__street_types_details)v.Value;
	}

	/// <summary>
	/// Writes the code first and the name second; this order must match the PBAny operator.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray ret = new PBUnboundedAnyArray();
		ret.Add(new PBAny(street_type_code));
		ret.Add(new PBAny(street_type_name));
		return ret;
	}

}

/// <summary>
/// Single-byte layout of 10 + 30 = 40 bytes. Because of the terminator, the code keeps at most 9
/// characters and the name at most 29.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
 public struct c__street_types_details_ansi {
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
	public string street_type_code;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
	public string street_type_name;

	public static implicit operator c__street_types_details_ansi(c__street_types_details other)
	{
		c__street_types_details_ansi retval = new c__street_types_details_ansi();
		retval.street_type_code = other.street_type_code;
		retval.street_type_name = other.street_type_name;
		return retval;
	}

	public static implicit operator c__street_types_details(c__street_types_details_ansi other)
	{
		c__street_types_details retval = new c__street_types_details();
		retval.street_type_code = other.street_type_code;
		retval.street_type_name = other.street_type_name;
		return retval;
	}
}

/// <summary>
/// Two-byte layout of the same two buffers, 80 bytes, with the same 9- and 29-character limits.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
 public struct c__street_types_details_unicode {
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
	public string street_type_code;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
	public string street_type_name;

	public static implicit operator c__street_types_details_unicode(c__street_types_details other)
	{
		c__street_types_details_unicode retval = new c__street_types_details_unicode();
		retval.street_type_code = other.street_type_code;
		retval.street_type_name = other.street_type_name;
		return retval;
	}

	public static implicit operator c__street_types_details(c__street_types_details_unicode other)
	{
		c__street_types_details retval = new c__street_types_details();
		retval.street_type_code = other.street_type_code;
		retval.street_type_name = other.street_type_name;
		return retval;
	}
}

/// <summary>
/// Same shape as street_segment_list, but it holds street type records; the array attribute sets
/// c__street_types_details as the element type of street_type_det.
/// </summary>
[global::Sybase.PowerBuilder.PBGroupAttribute("street_types_list", global::Sybase.PowerBuilder.PBGroupType.STRUCTURE, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
public  class c__street_types_list:PBStructure {
	[global::Sybase.PowerBuilder.PBArrayAttribute(typeof(c__street_types_details))]
	public PBUnboundedArray street_type_det = new PBUnboundedArray(typeof(c__street_types_details));
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	/// <summary>
	/// Clones street_type_det so the copy gets its own array, then reassigns the status and
	/// message.
	/// </summary>
	public override object Clone()
	{
		c__street_types_list copy = (c__street_types_list)base.Clone();
		copy.street_type_det = (PBUnboundedArray)street_type_det.Clone();
		copy.ws_status = ws_status;
		copy.ws_message = ws_message;
		return copy;
	}

	/// <summary>
	/// Reads element 1 as the type array, element 2 as the status and element 3 as the message. Any
	/// non-array value is cast directly.
	/// </summary>
	public static explicit operator c__street_types_list (PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray vals = (PBUnboundedArray)(PBArray)v;
			c__street_types_list ret = new c__street_types_list();
			ret.street_type_det = (PBUnboundedArray)(PBArray)(PBAny)vals[1];
			ret.ws_status = (PBLong)(PBAny)vals[2];
			ret.ws_message = (PBString)(PBAny)vals[3];
			return ret;
		}
		else
			return (c__street_types_list)v.Value;
	}

	/// <summary>
	/// Packs the type array as one nested element, followed by the status and the message, in the
	/// order the PBAny operator expects.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray ret = new PBUnboundedAnyArray();
		ret.Add(new PBAny(street_type_det));
		ret.Add(new PBAny(ws_status));
		ret.Add(new PBAny(ws_message));
		return ret;
	}

}

/// <summary>
/// As with the segment list, only the status and message cross: 55 bytes here. street_type_det is
/// left out, so converting back yields an empty type array.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
 public struct c__street_types_list_ansi {
	public int ws_status;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)]
	public string ws_message;

	public static implicit operator c__street_types_list_ansi(c__street_types_list other)
	{
		c__street_types_list_ansi retval = new c__street_types_list_ansi();
		retval.ws_status = other.ws_status;
		retval.ws_message = other.ws_message;
		return retval;
	}

	public static implicit operator c__street_types_list(c__street_types_list_ansi other)
	{
		c__street_types_list retval = new c__street_types_list();
		retval.ws_status = other.ws_status;
		retval.ws_message = other.ws_message;
		return retval;
	}
}

/// <summary>
/// Two-byte variant, 106 bytes. It has the same 50-character message limit and also leaves out the
/// type array.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
 public struct c__street_types_list_unicode {
	public int ws_status;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)]
	public string ws_message;

	public static implicit operator c__street_types_list_unicode(c__street_types_list other)
	{
		c__street_types_list_unicode retval = new c__street_types_list_unicode();
		retval.ws_status = other.ws_status;
		retval.ws_message = other.ws_message;
		return retval;
	}

	public static implicit operator c__street_types_list(c__street_types_list_unicode other)
	{
		c__street_types_list retval = new c__street_types_list();
		retval.ws_status = other.ws_status;
		retval.ws_message = other.ws_message;
		return retval;
	}
}
/// <summary>
/// Six-field result record. s_key_id starts from a decimal zero built with new PBDecimal(0m, 0);
/// the string fields start at PBString.DefaultValue.
/// </summary>
[global::Sybase.PowerBuilder.PBGroupAttribute("st_event_ret", global::Sybase.PowerBuilder.PBGroupType.STRUCTURE, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public  class c__st_event_ret:PBStructure {
	public PBDecimal s_key_id = new PBDecimal(0m, 0);
	public PBString s_class = PBString.DefaultValue;
	public PBString s_type = PBString.DefaultValue;
	public PBString s_desc = PBString.DefaultValue;
	public PBString s_return = PBString.DefaultValue;
	public PBString s_officer = PBString.DefaultValue;
	/// <summary>
	/// Reassigns all six fields onto the base copy. There is no array, so nothing needs a deeper
	/// clone.
	/// </summary>
	public override object Clone()
	{
		c__st_event_ret copy = (c__st_event_ret)base.Clone();
		copy.s_key_id = s_key_id;
		copy.s_class = s_class;
		copy.s_type = s_type;
		copy.s_desc = s_desc;
		copy.s_return = s_return;
		copy.s_officer = s_officer;
		return copy;
	}

	/// <summary>
	/// For the packed form, elements 1 to 6 map in order to the key, class, type, description,
	/// return and officer. Element 1 must hold a decimal and the rest must hold strings for the
	/// casts to succeed.
	/// </summary>
	public static explicit operator c__st_event_ret (PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray vals = (PBUnboundedArray)(PBArray)v;
			c__st_event_ret ret = new c__st_event_ret();
			ret.s_key_id = (PBDecimal)(PBAny)vals[1];
			ret.s_class = (PBString)(PBAny)vals[2];
			ret.s_type = (PBString)(PBAny)vals[3];
			ret.s_desc = (PBString)(PBAny)vals[4];
			ret.s_return = (PBString)(PBAny)vals[5];
			ret.s_officer = (PBString)(PBAny)vals[6];
			return ret;
		}
		else
			return (c__st_event_ret)v.Value;
	}

	/// <summary>
	/// Writes the fields in the order the PBAny operator reads them. A new field must be added here
	/// and in that operator at the same position, and in both flat structs, or it will be dropped
	/// by those conversions.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray ret = new PBUnboundedAnyArray();
		ret.Add(new PBAny(s_key_id));
		ret.Add(new PBAny(s_class));
		ret.Add(new PBAny(s_type));
		ret.Add(new PBAny(s_desc));
		ret.Add(new PBAny(s_return));
		ret.Add(new PBAny(s_officer));
		return ret;
	}

}

/// <summary>
/// Single-byte layout: a 16-byte decimal followed by buffers of 16, 16, 80, 32 and 20, for 180
/// bytes in total. Usable lengths are one less than each buffer, so s_desc keeps 79 characters and
/// s_officer keeps 19.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
 public struct c__st_event_ret_ansi {
	public decimal s_key_id;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
	public string s_class;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
	public string s_type;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
	public string s_desc;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
	public string s_return;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
	public string s_officer;

	/// <summary>
	/// Copies each of the six fields into a new struct. Long strings are cut to their buffer sizes
	/// only when the struct is marshaled.
	/// </summary>
	public static implicit operator c__st_event_ret_ansi(c__st_event_ret other)
	{
		c__st_event_ret_ansi retval = new c__st_event_ret_ansi();
		retval.s_key_id = other.s_key_id;
		retval.s_class = other.s_class;
		retval.s_type = other.s_type;
		retval.s_desc = other.s_desc;
		retval.s_return = other.s_return;
		retval.s_officer = other.s_officer;
		return retval;
	}

	/// <summary>
	/// Builds a new class from the struct, so s_key_id takes the struct's decimal instead of the
	/// zero from the field initializer.
	/// </summary>
	public static implicit operator c__st_event_ret(c__st_event_ret_ansi other)
	{
		c__st_event_ret retval = new c__st_event_ret();
		retval.s_key_id = other.s_key_id;
		retval.s_class = other.s_class;
		retval.s_type = other.s_type;
		retval.s_desc = other.s_desc;
		retval.s_return = other.s_return;
		retval.s_officer = other.s_officer;
		return retval;
	}
}

/// <summary>
/// Two-byte counterpart of the event layout: 16 + 2 × 164 = 344 bytes, with the same per-field
/// character limits.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
 public struct c__st_event_ret_unicode {
	public decimal s_key_id;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
	public string s_class;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
	public string s_type;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
	public string s_desc;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
	public string s_return;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
	public string s_officer;

	/// <summary>
	/// Same six-field copy as the single-byte operator; only the marshaled character width differs.
	/// </summary>
	public static implicit operator c__st_event_ret_unicode(c__st_event_ret other)
	{
		c__st_event_ret_unicode retval = new c__st_event_ret_unicode();
		retval.s_key_id = other.s_key_id;
		retval.s_class = other.s_class;
		retval.s_type = other.s_type;
		retval.s_desc = other.s_desc;
		retval.s_return = other.s_return;
		retval.s_officer = other.s_officer;
		return retval;
	}

	/// <summary>
	/// Reverse copy into a fresh class, matching the single-byte reverse operator field for field.
	/// </summary>
	public static implicit operator c__st_event_ret(c__st_event_ret_unicode other)
	{
		c__st_event_ret retval = new c__st_event_ret();
		retval.s_key_id = other.s_key_id;
		retval.s_class = other.s_class;
		retval.s_type = other.s_type;
		retval.s_desc = other.s_desc;
		retval.s_return = other.s_return;
		retval.s_officer = other.s_officer;
		return retval;
	}
}

