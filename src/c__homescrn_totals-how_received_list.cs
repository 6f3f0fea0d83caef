/*
 * Defines three PowerBuilder structures as runtime classes: a block of home-screen totals, a
 * how-received entry holding a code and a name, and a list that wraps an array of those entries
 * together with a status and a message. Each class can be cloned field by field, rebuilt from a
 * PBAny that holds either the structure itself or a positional array, and flattened back into such
 * an array. The order used to read the array and the order used to fill it match, so an object
 * survives a round trip. Each class also has a pair of sequential-layout structs, one ANSI and one
 * Unicode, for passing its data to native code, with implicit conversions in both directions.
 */
using Sybase.PowerBuilder;
// Type declarations for exported structures of group talrotec.pbl.


[PBGroup("homescrn_totals",PBGroupType.Structure,@"c:\devt\elrilin\belnenor\talrotec.pbl",null)]
public class c__homescrn_totals : PBStructure
{

	/// <summary>
	/// Copies all 23 fields onto the object that base.Clone returns. A field added to the class
	/// must also be added here, or clones will carry that field's default value.
	/// </summary>
	public override object Clone()
	{
		// The cast assumes that base.Clone returns an instance of the runtime type, so the result
		// is a c__homescrn_totals and not a bare PBStructure.
		var o = (c__homescrn_totals)base.Clone();
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		o.unfin_act_tot = this.unfin_act_tot;
		o.overdue_act_tot = this.overdue_act_tot;
		o.esc_act_tot = this.esc_act_tot;
		o.due_today_act_tot = this.due_today_act_tot;
		o.due_1_5_act_tot = this.due_1_5_act_tot;
		o.due_6_plus_act_tot = this.due_6_plus_act_tot;
		o.fin_act_tot = this.fin_act_tot;
		o.created_act_tot = this.created_act_tot;
		o.amend_act_tot = this.amend_act_tot;
		o.overall_act_tot = this.overall_act_tot;
		o.unfin_req_tot = this.unfin_req_tot;
		o.overdue_req_tot = this.overdue_req_tot;
		o.due_today_req_tot = this.due_today_req_tot;
		o.due_1_5_req_tot = this.due_1_5_req_tot;
		o.due_6_plus_req_tot = this.due_6_plus_req_tot;
		o.fin_req_tot = this.fin_req_tot;
		o.created_req_tot = this.created_req_tot;
		o.amend_req_tot = this.amend_req_tot;
		o.overall_req_tot = this.overall_req_tot;
		o.all_unalloc_req_tot = this.all_unalloc_req_tot;
		o.my_unalloc_req_tot = this.my_unalloc_req_tot;
		return o;
	}

	/// <summary>
	/// Accepts either form a PBAny can hold for this structure. One is a positional array like the
	/// one ToUnboundedAnyArray builds. The other is an existing c__homescrn_totals held directly in
	/// Value.
	/// </summary>
	public static explicit operator c__homescrn_totals(PBAny v)
	{
		PBUnboundedArray a;

		// Checks the array form first, because the direct cast at the end would throw
		// InvalidCastException on an array.
		if (v.Value is PBUnboundedArray)
		{
			a = (PBUnboundedArray)(PBArray)v;
			var o = new c__homescrn_totals();
			// Indexing starts at 1, so a[1] is ws_status, a[2] is ws_message and a[23] is
			// my_unalloc_req_tot. These positions must stay in step with the Add calls in
			// ToUnboundedAnyArray.
			o.ws_status = (PBLong)(PBAny)a[1];
			o.ws_message = (PBString)(PBAny)a[2];
			o.unfin_act_tot = (PBLong)(PBAny)a[3];
			o.overdue_act_tot = (PBLong)(PBAny)a[4];
			o.esc_act_tot = (PBLong)(PBAny)a[5];
			o.due_today_act_tot = (PBLong)(PBAny)a[6];
			o.due_1_5_act_tot = (PBLong)(PBAny)a[7];
			o.due_6_plus_act_tot = (PBLong)(PBAny)a[8];
			o.fin_act_tot = (PBLong)(PBAny)a[9];
			o.created_act_tot = (PBLong)(PBAny)a[10];
			o.amend_act_tot = (PBLong)(PBAny)a[11];
			o.overall_act_tot = (PBLong)(PBAny)a[12];
			o.unfin_req_tot = (PBLong)(PBAny)a[13];
			o.overdue_req_tot = (PBLong)(PBAny)a[14];
			o.due_today_req_tot = (PBLong)(PBAny)a[15];
			o.due_1_5_req_tot = (PBLong)(PBAny)a[16];
			o.due_6_plus_req_tot = (PBLong)(PBAny)a[17];
			o.fin_req_tot = (PBLong)(PBAny)a[18];
			o.created_req_tot = (PBLong)(PBAny)a[19];
			o.amend_req_tot = (PBLong)(PBAny)a[20];
			o.overall_req_tot = (PBLong)(PBAny)a[21];
			o.all_unalloc_req_tot = (PBLong)(PBAny)a[22];
			o.my_unalloc_req_tot = (PBLong)(PBAny)a[23];
			return o;
		}

		// If Value holds some other type, this plain C# cast throws InvalidCastException. If Value
		// is null, the cast returns null instead of a new object.
		return (c__homescrn_totals)v.Value;
	}

	/// <summary>
	/// Flattens the structure into an any-array, one element per field, in declaration order. The
	/// explicit operator reads the elements back by position, so reordering or skipping an Add here
	/// shifts every later field on the way back.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		var a = new PBUnboundedAnyArray();
		a.Add(new PBAny(this.ws_status));
		a.Add(new PBAny(this.ws_message));
		a.Add(new PBAny(this.unfin_act_tot));
		a.Add(new PBAny(this.overdue_act_tot));
		a.Add(new PBAny(this.esc_act_tot));
		a.Add(new PBAny(this.due_today_act_tot));
		a.Add(new PBAny(this.due_1_5_act_tot));
		a.Add(new PBAny(this.due_6_plus_act_tot));
		a.Add(new PBAny(this.fin_act_tot));
		a.Add(new PBAny(this.created_act_tot));
		a.Add(new PBAny(this.amend_act_tot));
		a.Add(new PBAny(this.overall_act_tot));
		a.Add(new PBAny(this.unfin_req_tot));
		a.Add(new PBAny(this.overdue_req_tot));
		a.Add(new PBAny(this.due_today_req_tot));
		a.Add(new PBAny(this.due_1_5_req_tot));
		a.Add(new PBAny(this.due_6_plus_req_tot));
		a.Add(new PBAny(this.fin_req_tot));
		a.Add(new PBAny(this.created_req_tot));
		a.Add(new PBAny(this.amend_req_tot));
		a.Add(new PBAny(this.overall_req_tot));
		a.Add(new PBAny(this.all_unalloc_req_tot));
		a.Add(new PBAny(this.my_unalloc_req_tot));
		return a;
	}
	/// <summary>
	/// A status code and a message travel with the counters. Every field starts at its type's
	/// DefaultValue, so fields that no source sets keep that default.
	/// </summary>
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	/// <summary>
	/// The counters come in two parallel sets, 10 ending in _act_tot and 9 ending in _req_tot, plus
	/// 2 unalloc counters. Only the act set has an esc counter.
	/// </summary>
	public PBLong unfin_act_tot = PBLong.DefaultValue;
	public PBLong overdue_act_tot = PBLong.DefaultValue;
	public PBLong esc_act_tot = PBLong.DefaultValue;
	public PBLong due_today_act_tot = PBLong.DefaultValue;
	public PBLong due_1_5_act_tot = PBLong.DefaultValue;
	public PBLong due_6_plus_act_tot = PBLong.DefaultValue;
	public PBLong fin_act_tot = PBLong.DefaultValue;
	public PBLong created_act_tot = PBLong.DefaultValue;
	public PBLong amend_act_tot = PBLong.DefaultValue;
	public PBLong overall_act_tot = PBLong.DefaultValue;
	public PBLong unfin_req_tot = PBLong.DefaultValue;
	public PBLong overdue_req_tot = PBLong.DefaultValue;
	public PBLong due_today_req_tot = PBLong.DefaultValue;
	public PBLong due_1_5_req_tot = PBLong.DefaultValue;
	public PBLong due_6_plus_req_tot = PBLong.DefaultValue;
	public PBLong fin_req_tot = PBLong.DefaultValue;
	public PBLong created_req_tot = PBLong.DefaultValue;
	public PBLong amend_req_tot = PBLong.DefaultValue;
	public PBLong overall_req_tot = PBLong.DefaultValue;
	public PBLong all_unalloc_req_tot = PBLong.DefaultValue;
	public PBLong my_unalloc_req_tot = PBLong.DefaultValue;
}

/// <summary>
/// Holds the same fields for native interop. LayoutKind.Sequential fixes the field order in memory,
/// and Pack = 1 removes padding, so the order of these declarations must match what the native side
/// expects.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__homescrn_totals_ansi
{
	public int ws_status;
	/// <summary>
	/// No CharSet is given, so the marshaller defaults to Ansi, and this string crosses as a
	/// pointer to a single-byte character string.
	/// </summary>
	public string ws_message;
	public int unfin_act_tot;
	public int overdue_act_tot;
	public int esc_act_tot;
	public int due_today_act_tot;
	public int due_1_5_act_tot;
	public int due_6_plus_act_tot;
	public int fin_act_tot;
	public int created_act_tot;
	public int amend_act_tot;
	public int overall_act_tot;
	public int unfin_req_tot;
	public int overdue_req_tot;
	public int due_today_req_tot;
	public int due_1_5_req_tot;
	public int due_6_plus_req_tot;
	public int fin_req_tot;
	public int created_req_tot;
	public int amend_req_tot;
	public int overall_req_tot;
	public int all_unalloc_req_tot;
	public int my_unalloc_req_tot;
	/// <summary>
	/// Copies field by field and relies on the library's conversions from PBLong to int and from
	/// PBString to string.
	/// </summary>
	public static implicit operator c__homescrn_totals_ansi(c__homescrn_totals other)
	{
		var ext = new c__homescrn_totals_ansi();
		ext.ws_status = other.ws_status;
		ext.ws_message = other.ws_message;
		ext.unfin_act_tot = other.unfin_act_tot;
		ext.overdue_act_tot = other.overdue_act_tot;
		ext.esc_act_tot = other.esc_act_tot;
		ext.due_today_act_tot = other.due_today_act_tot;
		ext.due_1_5_act_tot = other.due_1_5_act_tot;
		ext.due_6_plus_act_tot = other.due_6_plus_act_tot;
		ext.fin_act_tot = other.fin_act_tot;
		ext.created_act_tot = other.created_act_tot;
		ext.amend_act_tot = other.amend_act_tot;
		ext.overall_act_tot = other.overall_act_tot;
		ext.unfin_req_tot = other.unfin_req_tot;
		ext.overdue_req_tot = other.overdue_req_tot;
		ext.due_today_req_tot = other.due_today_req_tot;
		ext.due_1_5_req_tot = other.due_1_5_req_tot;
		ext.due_6_plus_req_tot = other.due_6_plus_req_tot;
		ext.fin_req_tot = other.fin_req_tot;
		ext.created_req_tot = other.created_req_tot;
		ext.amend_req_tot = other.amend_req_tot;
		ext.overall_req_tot = other.overall_req_tot;
		ext.all_unalloc_req_tot = other.all_unalloc_req_tot;
		ext.my_unalloc_req_tot = other.my_unalloc_req_tot;
		return ext;
	}

	/// <summary>
	/// Builds a fresh class instance and relies on the reverse conversions from int and string back
	/// to PBLong and PBString.
	/// </summary>
	public static implicit operator c__homescrn_totals(c__homescrn_totals_ansi other)
	{
		var value = new c__homescrn_totals();
		value.ws_status = other.ws_status;
		value.ws_message = other.ws_message;
		value.unfin_act_tot = other.unfin_act_tot;
		value.overdue_act_tot = other.overdue_act_tot;
		value.esc_act_tot = other.esc_act_tot;
		value.due_today_act_tot = other.due_today_act_tot;
		value.due_1_5_act_tot = other.due_1_5_act_tot;
		value.due_6_plus_act_tot = other.due_6_plus_act_tot;
		value.fin_act_tot = other.fin_act_tot;
		value.created_act_tot = other.created_act_tot;
		value.amend_act_tot = other.amend_act_tot;
		value.overall_act_tot = other.overall_act_tot;
		value.unfin_req_tot = other.unfin_req_tot;
		value.overdue_req_tot = other.overdue_req_tot;
		value.due_today_req_tot = other.due_today_req_tot;
		value.due_1_5_req_tot = other.due_1_5_req_tot;
		value.due_6_plus_req_tot = other.due_6_plus_req_tot;
		value.fin_req_tot = other.fin_req_tot;
		value.created_req_tot = other.created_req_tot;
		value.amend_req_tot = other.amend_req_tot;
		value.overall_req_tot = other.overall_req_tot;
		value.all_unalloc_req_tot = other.all_unalloc_req_tot;
		value.my_unalloc_req_tot = other.my_unalloc_req_tot;
		return value;
	}
}

/// <summary>
/// Has the same layout as the ANSI struct, but CharSet.Unicode makes ws_message marshal as a
/// wide-character string.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__homescrn_totals_unicode
{
	public int ws_status;
	public string ws_message;
	public int unfin_act_tot;
	public int overdue_act_tot;
	public int esc_act_tot;
	public int due_today_act_tot;
	public int due_1_5_act_tot;
	public int due_6_plus_act_tot;
	public int fin_act_tot;
	public int created_act_tot;
	public int amend_act_tot;
	public int overall_act_tot;
	public int unfin_req_tot;
	public int overdue_req_tot;
	public int due_today_req_tot;
	public int due_1_5_req_tot;
	public int due_6_plus_req_tot;
	public int fin_req_tot;
	public int created_req_tot;
	public int amend_req_tot;
	public int overall_req_tot;
	public int all_unalloc_req_tot;
	public int my_unalloc_req_tot;
	/// <summary>
	/// Has the same field mapping as the ANSI conversion. Only the string marshalling differs.
	/// </summary>
	public static implicit operator c__homescrn_totals_unicode(c__homescrn_totals other)
	{
		var ext = new c__homescrn_totals_unicode();
		ext.ws_status = other.ws_status;
		ext.ws_message = other.ws_message;
		ext.unfin_act_tot = other.unfin_act_tot;
		ext.overdue_act_tot = other.overdue_act_tot;
		ext.esc_act_tot = other.esc_act_tot;
		ext.due_today_act_tot = other.due_today_act_tot;
		ext.due_1_5_act_tot = other.due_1_5_act_tot;
		ext.due_6_plus_act_tot = other.due_6_plus_act_tot;
		ext.fin_act_tot = other.fin_act_tot;
		ext.created_act_tot = other.created_act_tot;
		ext.amend_act_tot = other.amend_act_tot;
		ext.overall_act_tot = other.overall_act_tot;
		ext.unfin_req_tot = other.unfin_req_tot;
		ext.overdue_req_tot = other.overdue_req_tot;
		ext.due_today_req_tot = other.due_today_req_tot;
		ext.due_1_5_req_tot = other.due_1_5_req_tot;
		ext.due_6_plus_req_tot = other.due_6_plus_req_tot;
		ext.fin_req_tot = other.fin_req_tot;
		ext.created_req_tot = other.created_req_tot;
		ext.amend_req_tot = other.amend_req_tot;
		ext.overall_req_tot = other.overall_req_tot;
		ext.all_unalloc_req_tot = other.all_unalloc_req_tot;
		ext.my_unalloc_req_tot = other.my_unalloc_req_tot;
		return ext;
	}

	/// <summary>
	/// Rebuilds the class from the Unicode struct, field by field, with the same conversions as the
	/// ANSI path.
	/// </summary>
	public static implicit operator c__homescrn_totals(c__homescrn_totals_unicode other)
	{
		var value = new c__homescrn_totals();
		value.ws_status = other.ws_status;
		value.ws_message = other.ws_message;
		value.unfin_act_tot = other.unfin_act_tot;
		value.overdue_act_tot = other.overdue_act_tot;
		value.esc_act_tot = other.esc_act_tot;
		value.due_today_act_tot = other.due_today_act_tot;
		value.due_1_5_act_tot = other.due_1_5_act_tot;
		value.due_6_plus_act_tot = other.due_6_plus_act_tot;
		value.fin_act_tot = other.fin_act_tot;
		value.created_act_tot = other.created_act_tot;
		value.amend_act_tot = other.amend_act_tot;
		value.overall_act_tot = other.overall_act_tot;
		value.unfin_req_tot = other.unfin_req_tot;
		value.overdue_req_tot = other.overdue_req_tot;
		value.due_today_req_tot = other.due_today_req_tot;
		value.due_1_5_req_tot = other.due_1_5_req_tot;
		value.due_6_plus_req_tot = other.due_6_plus_req_tot;
		value.fin_req_tot = other.fin_req_tot;
		value.created_req_tot = other.created_req_tot;
		value.amend_req_tot = other.amend_req_tot;
		value.overall_req_tot = other.overall_req_tot;
		value.all_unalloc_req_tot = other.all_unalloc_req_tot;
		value.my_unalloc_req_tot = other.my_unalloc_req_tot;
		return value;
	}
}


/// <summary>
/// Registers the how_received_details group as a PowerBuilder structure, which here is a code and a
/// display name. This is the element type of the array in c__how_received_list.
/// </summary>
[PBGroup("how_received_details",PBGroupType.Structure,@"c:\devt\elrilin\belnenor\talrotec.pbl",null)]
public class c__how_received_details : PBStructure
{

	/// <summary>
	/// Both fields are copied onto the base clone. Nothing else is copied.
	/// </summary>
	public override object Clone()
	{
		var o = (c__how_received_details)base.Clone();
		o.how_received_code = this.how_received_code;
		o.how_received_name = this.how_received_name;
		return o;
	}

	/// <summary>
	/// Reads position 1 as the code and position 2 as the name when Value is an array. Otherwise it
	/// casts Value directly, which throws on other types and gives null for a null Value.
	/// </summary>
	public static explicit operator c__how_received_details(PBAny v)
	{
		PBUnboundedArray a;

		if (v.Value is PBUnboundedArray)
		{
			a = (PBUnboundedArray)(PBArray)v;
			var o = new c__how_received_details();
			o.how_received_code = (PBString)(PBAny)a[1];
			o.how_received_name = (PBString)(PBAny)a[2];
			return o;
		}

		return (c__how_received_details)v.Value;
	}

	/// <summary>
	/// Emits the code and then the name, the order the explicit operator expects.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		var a = new PBUnboundedAnyArray();
		a.Add(new PBAny(this.how_received_code));
		a.Add(new PBAny(this.how_received_name));
		return a;
	}
	public PBString how_received_code = PBString.DefaultValue;
	public PBString how_received_name = PBString.DefaultValue;
}

/// <summary>
/// Has two string fields that marshal as ANSI by default, with no padding between them because of
/// Pack = 1.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__how_received_details_ansi
{
	public string how_received_code;
	public string how_received_name;
	public static implicit operator c__how_received_details_ansi(c__how_received_details other)
	{
		var ext = new c__how_received_details_ansi();
		ext.how_received_code = other.how_received_code;
		ext.how_received_name = other.how_received_name;
		return ext;
	}

	public static implicit operator c__how_received_details(c__how_received_details_ansi other)
	{
		var value = new c__how_received_details();
		value.how_received_code = other.how_received_code;
		value.how_received_name = other.how_received_name;
		return value;
	}
}

/// <summary>
/// Is the Unicode counterpart of the ANSI struct above, and both strings marshal as wide-character
/// strings.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__how_received_details_unicode
{
	public string how_received_code;
	public string how_received_name;
	public static implicit operator c__how_received_details_unicode(c__how_received_details other)
	{
		var ext = new c__how_received_details_unicode();
		ext.how_received_code = other.how_received_code;
		ext.how_received_name = other.how_received_name;
		return ext;
	}

	public static implicit operator c__how_received_details(c__how_received_details_unicode other)
	{
		var value = new c__how_received_details();
		value.how_received_code = other.how_received_code;
		value.how_received_name = other.how_received_name;
		return value;
	}
}


/// <summary>
/// Registers the how_received_list group, which is an array of how_received_details entries
/// followed by a status code and a message.
/// </summary>
[PBGroup("how_received_list",PBGroupType.Structure,@"c:\devt\elrilin\belnenor\talrotec.pbl",null)]
public class c__how_received_list : PBStructure
{

	/// <summary>
	/// Unlike the scalar fields, the array goes through its own Clone instead of being assigned. A
	/// plain assignment would leave the copy and the original pointing at the same array object.
	/// </summary>
	public override object Clone()
	{
		var o = (c__how_received_list)base.Clone();
		o.how_received_det = (PBUnboundedArray)this.how_received_det.Clone();
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		return o;
	}

	/// <summary>
	/// In the array form, position 1 holds the entire nested array as one element, and status and
	/// message follow at positions 2 and 3.
	/// </summary>
	public static explicit operator c__how_received_list(PBAny v)
	{
		PBUnboundedArray a;

		if (v.Value is PBUnboundedArray)
		{
			a = (PBUnboundedArray)(PBArray)v;
			var o = new c__how_received_list();
			// The element is unwrapped as a PBArray and then narrowed to PBUnboundedArray. A
			// fixed-size or non-array element at position 1 would make this cast fail.
			o.how_received_det = (PBUnboundedArray)(PBArray)(PBAny)a[1];
			o.ws_status = (PBLong)(PBAny)a[2];
			o.ws_message = (PBString)(PBAny)a[3];
			return o;
		}

		// Falls back to treating Value as a list object already. This throws on other types and
		// returns null for a null Value.
		return (c__how_received_list)v.Value;
	}

	/// <summary>
	/// The nested array takes up one slot, wrapped in a single PBAny, so the result always has 3
	/// elements no matter how many entries the list holds.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		var a = new PBUnboundedAnyArray();
		a.Add(new PBAny((PBArray)this.how_received_det));
		a.Add(new PBAny(this.ws_status));
		a.Add(new PBAny(this.ws_message));
		return a;
	}
	/// <summary>
	/// The attribute names the element type of the array. The initializer creates a new array for
	/// that type, so every new instance gets its own array.
	/// </summary>
	[PBArray(typeof(c__how_received_details))]
	public PBUnboundedArray how_received_det = new PBUnboundedArray(typeof(c__how_received_details));
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
}

/// <summary>
/// Carries only the status and the message. how_received_det has no counterpart here, so converting
/// to this struct drops the entries.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__how_received_list_ansi
{
	public int ws_status;
	public string ws_message;
	public static implicit operator c__how_received_list_ansi(c__how_received_list other)
	{
		var ext = new c__how_received_list_ansi();
		ext.ws_status = other.ws_status;
		ext.ws_message = other.ws_message;
		return ext;
	}

	/// <summary>
	/// The returned object's how_received_det is the array its field initializer creates, not
	/// anything carried from the struct.
	/// </summary>
	public static implicit operator c__how_received_list(c__how_received_list_ansi other)
	{
		var value = new c__how_received_list();
		value.ws_status = other.ws_status;
		value.ws_message = other.ws_message;
		return value;
	}
}

/// <summary>
/// Is the Unicode counterpart of the ANSI list struct, with the same two fields and the message
/// marshalled as a wide-character string.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__how_received_list_unicode
{
	public int ws_status;
	public string ws_message;
	public static implicit operator c__how_received_list_unicode(c__how_received_list other)
	{
		var ext = new c__how_received_list_unicode();
		ext.ws_status = other.ws_status;
		ext.ws_message = other.ws_message;
		return ext;
	}

	/// <summary>
	/// As in the ANSI path, the returned object's entries come only from the field initializer's
	/// fresh array.
	/// </summary>
	public static implicit operator c__how_received_list(c__how_received_list_unicode other)
	{
		var value = new c__how_received_list();
		value.ws_status = other.ws_status;
		value.ws_message = other.ws_message;
		return value;
	}
}
