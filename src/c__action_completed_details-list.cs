/*
 * Defines a record of twelve string fields describing one action, and a list record that holds an
 * unbounded array of such records plus a long status, a message and two more strings. Each class
 * derives from PBStructure and can travel inside a PBAny in two shapes: a positional
 * PBUnboundedAnyArray built by ToUnboundedAnyArray and read back by the explicit operator, or a
 * PBAny whose Value already is the class. The ansi and unicode structs are sequential,
 * one-byte-packed copies for native interop, filled field by field through implicit operators.
 * Field order is shared by Clone, both positional conversions and the structs, so a field added in
 * one place must be added in all of them.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroupAttribute("action_completed_details", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__action_completed_details : PBStructure
{
	/// <summary>
	/// Every field starts at PBString.DefaultValue, so a record built by new and left unfilled
	/// still has a value in each slot.
	/// </summary>
	public PBString service_code = PBString.DefaultValue;
	public PBString request_code = PBString.DefaultValue;
	public PBString function_code = PBString.DefaultValue;
	public PBString assign_code = PBString.DefaultValue;
	public PBString action_code = PBString.DefaultValue;
	public PBString action_name = PBString.DefaultValue;
	public PBString active_ind = PBString.DefaultValue;
	public PBString status_code = PBString.DefaultValue;
	public PBString allow_man_ind = PBString.DefaultValue;
	public PBString true_false_ind = PBString.DefaultValue;
	public PBString note_ind = PBString.DefaultValue;
	public PBString resubmit = PBString.DefaultValue;
	
	/// <summary>
	/// Starts from base.Clone so the copy has this runtime type, then assigns each of the twelve
	/// fields across by plain assignment.
	/// </summary>
	public override object Clone ()
	{
		c__action_completed_details clone = (c__action_completed_details)base.Clone();
		clone.service_code = this.service_code;
		clone.request_code = this.request_code;
		clone.function_code = this.function_code;
		clone.assign_code = this.assign_code;
		clone.action_code = this.action_code;
		clone.action_name = this.action_name;
		clone.active_ind = this.active_ind;
		clone.status_code = this.status_code;
		clone.allow_man_ind = this.allow_man_ind;
		clone.true_false_ind = this.true_false_ind;
		clone.note_ind = this.note_ind;
		clone.resubmit = this.resubmit;
		return clone;
	}

	/// <summary>
	/// Accepts either shape of PBAny; a Value that is neither a PBUnboundedArray nor this class
	/// makes the direct cast below throw InvalidCastException.
	/// </summary>
	public static explicit operator c__action_completed_details(PBAny v)
	{
		// An array Value is read positionally, matching the order ToUnboundedAnyArray writes.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray arr = (PBUnboundedArray)(PBArray)v;
			c__action_completed_details val = new c__action_completed_details();
			// Indexing is 1-based: arr[1] is service_code and arr[12] is resubmit, the first and
			// last items added by ToUnboundedAnyArray.
			val.service_code = (PBString)(PBAny)arr[1];
			val.request_code = (PBString)(PBAny)arr[2];
			val.function_code = (PBString)(PBAny)arr[3];
			val.assign_code = (PBString)(PBAny)arr[4];
			val.action_code = (PBString)(PBAny)arr[5];
			val.action_name = (PBString)(PBAny)arr[6];
			val.active_ind = (PBString)(PBAny)arr[7];
			val.status_code = (PBString)(PBAny)arr[8];
			val.allow_man_ind = (PBString)(PBAny)arr[9];
			val.true_false_ind = (PBString)(PBAny)arr[10];
			val.note_ind = (PBString)(PBAny)arr[11];
			val.resubmit = (PBString)(PBAny)arr[12];
			return val;
		}
		else
			return (c__action_completed_details)v.Value;
	}
	/// <summary>
	/// Wraps each field in a PBAny in declaration order; the explicit operator depends on this
	/// exact order to rebuild the record.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(this.service_code)); 
		arr.Add(new PBAny(this.request_code)); 
		arr.Add(new PBAny(this.function_code)); 
		arr.Add(new PBAny(this.assign_code)); 
		arr.Add(new PBAny(this.action_code)); 
		arr.Add(new PBAny(this.action_name)); 
		arr.Add(new PBAny(this.active_ind)); 
		arr.Add(new PBAny(this.status_code)); 
		arr.Add(new PBAny(this.allow_man_ind)); 
		arr.Add(new PBAny(this.true_false_ind)); 
		arr.Add(new PBAny(this.note_ind)); 
		arr.Add(new PBAny(this.resubmit)); 
		return arr;
	}
}
/// <summary>
/// Sequential layout with Pack = 1 keeps the fields in declaration order with no padding, and
/// CharSet.Ansi makes each string field marshal as a pointer to a single-byte character string.
/// </summary>
[StructLayoutAttribute(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct c__action_completed_details_ansi
{
	public string service_code;
	public string request_code;
	public string function_code;
	public string assign_code;
	public string action_code;
	public string action_name;
	public string active_ind;
	public string status_code;
	public string allow_man_ind;
	public string true_false_ind;
	public string note_ind;
	public string resubmit;
	
	/// <summary>
	/// Copies all twelve fields; each assignment relies on the conversion from PBString to string.
	/// </summary>
	public static implicit operator c__action_completed_details_ansi (c__action_completed_details other)
	{
		c__action_completed_details_ansi val = new c__action_completed_details_ansi();
		val.service_code = other.service_code;
		val.request_code = other.request_code;
		val.function_code = other.function_code;
		val.assign_code = other.assign_code;
		val.action_code = other.action_code;
		val.action_name = other.action_name;
		val.active_ind = other.active_ind;
		val.status_code = other.status_code;
		val.allow_man_ind = other.allow_man_ind;
		val.true_false_ind = other.true_false_ind;
		val.note_ind = other.note_ind;
		val.resubmit = other.resubmit;
		return val;
	}
	/// <summary>
	/// Builds a new class instance from the struct, so the result shares no object with the struct
	/// besides the converted strings.
	/// </summary>
	public static implicit operator c__action_completed_details (c__action_completed_details_ansi other)
	{
		c__action_completed_details val = new c__action_completed_details();
		val.service_code = other.service_code;
		val.request_code = other.request_code;
		val.function_code = other.function_code;
		val.assign_code = other.assign_code;
		val.action_code = other.action_code;
		val.action_name = other.action_name;
		val.active_ind = other.active_ind;
		val.status_code = other.status_code;
		val.allow_man_ind = other.allow_man_ind;
		val.true_false_ind = other.true_false_ind;
		val.note_ind = other.note_ind;
		val.resubmit = other.resubmit;
		return val;
	}
}
/// <summary>
/// Same layout as the ansi struct, but CharSet.Unicode makes each string field marshal as a pointer
/// to a UTF-16 string.
/// </summary>
[StructLayoutAttribute(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__action_completed_details_unicode
{
	public string service_code;
	public string request_code;
	public string function_code;
	public string assign_code;
	public string action_code;
	public string action_name;
	public string active_ind;
	public string status_code;
	public string allow_man_ind;
	public string true_false_ind;
	public string note_ind;
	public string resubmit;
	
	public static implicit operator c__action_completed_details_unicode (c__action_completed_details other)
	{
		c__action_completed_details_unicode val = new c__action_completed_details_unicode();
		val.service_code = other.service_code;
		val.request_code = other.request_code;
		val.function_code = other.function_code;
		val.assign_code = other.assign_code;
		val.action_code = other.action_code;
		val.action_name = other.action_name;
		val.active_ind = other.active_ind;
		val.status_code = other.status_code;
		val.allow_man_ind = other.allow_man_ind;
		val.true_false_ind = other.true_false_ind;
		val.note_ind = other.note_ind;
		val.resubmit = other.resubmit;
		return val;
	}
	public static implicit operator c__action_completed_details (c__action_completed_details_unicode other)
	{
		c__action_completed_details val = new c__action_completed_details();
		val.service_code = other.service_code;
		val.request_code = other.request_code;
		val.function_code = other.function_code;
		val.assign_code = other.assign_code;
		val.action_code = other.action_code;
		val.action_name = other.action_name;
		val.active_ind = other.active_ind;
		val.status_code = other.status_code;
		val.allow_man_ind = other.allow_man_ind;
		val.true_false_ind = other.true_false_ind;
		val.note_ind = other.note_ind;
		val.resubmit = other.resubmit;
		return val;
	}
	
}
[PBGroupAttribute("action_completed_list", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__action_completed_list : PBStructure
{
	/// <summary>
	/// The attribute records the element type of the array, which the constructor call repeats.
	/// </summary>
	[PBArrayAttribute(typeof(c__action_completed_details))]
	public PBUnboundedArray action_completed_det = new PBUnboundedArray(typeof(c__action_completed_details));
	/// <summary>
	/// PBLong maps to the 32-bit int fields of the ansi and unicode list structs.
	/// </summary>
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	public PBString assign_name = PBString.DefaultValue;
	public PBString finalised_ind = PBString.DefaultValue;
	
	public override object Clone ()
	{
		c__action_completed_list clone = (c__action_completed_list)base.Clone();
		// Unlike the scalar fields, the array goes through its own Clone call rather than being
		// assigned, so the copy does not hold the same array object as the original.
		clone.action_completed_det = (PBUnboundedArray)((PBArray)this.action_completed_det).Clone();
		clone.ws_status = this.ws_status;
		clone.ws_message = this.ws_message;
		clone.assign_name = this.assign_name;
		clone.finalised_ind = this.finalised_ind;
		return clone;
	}

	/// <summary>
	/// Same two shapes as the details operator: five positional items, or a Value that already is
	/// this class.
	/// </summary>
	public static explicit operator c__action_completed_list(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray arr = (PBUnboundedArray)(PBArray)v;
			c__action_completed_list val = new c__action_completed_list();
			// Item 1 is itself a PBAny holding the nested array, so it is cast through PBArray to
			// reach the PBUnboundedArray.
			val.action_completed_det = (PBUnboundedArray)(PBArray)(PBAny)arr[1];
			val.ws_status = (PBLong)(PBAny)arr[2];
			val.ws_message = (PBString)(PBAny)arr[3];
			val.assign_name = (PBString)(PBAny)arr[4];
			val.finalised_ind = (PBString)(PBAny)arr[5];
			return val;
		}
		else
			return (c__action_completed_list)v.Value;
	}
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		// The nested array is added as a PBArray inside a single PBAny, making it item 1 of five.
		arr.Add(new PBAny((PBArray)this.action_completed_det)); 
		arr.Add(new PBAny(this.ws_status)); 
		arr.Add(new PBAny(this.ws_message)); 
		arr.Add(new PBAny(this.assign_name)); 
		arr.Add(new PBAny(this.finalised_ind)); 
		return arr;
	}
}
/// <summary>
/// Holds only the four scalar list fields; the action_completed_det array has no counterpart here,
/// so it does not cross into native code.
/// </summary>
[StructLayoutAttribute(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct c__action_completed_list_ansi
{
	/// <summary>
	/// Declared int to match the 32-bit PBLong ws_status.
	/// </summary>
	public int ws_status;
	public string ws_message;
	public string assign_name;
	public string finalised_ind;
	
	public static implicit operator c__action_completed_list_ansi (c__action_completed_list other)
	{
		c__action_completed_list_ansi val = new c__action_completed_list_ansi();
		val.ws_status = other.ws_status;
		val.ws_message = other.ws_message;
		val.assign_name = other.assign_name;
		val.finalised_ind = other.finalised_ind;
		return val;
	}
	/// <summary>
	/// A list rebuilt from this struct gets the empty array from the field initializer, so a round
	/// trip through the struct drops every details record.
	/// </summary>
	public static implicit operator c__action_completed_list (c__action_completed_list_ansi other)
	{
		c__action_completed_list val = new c__action_completed_list();
		val.ws_status = other.ws_status;
		val.ws_message = other.ws_message;
		val.assign_name = other.assign_name;
		val.finalised_ind = other.finalised_ind;
		return val;
	}
}
/// <summary>
/// Same four fields as the ansi list struct, with strings marshalled as UTF-16.
/// </summary>
[StructLayoutAttribute(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__action_completed_list_unicode
{
	public int ws_status;
	public string ws_message;
	public string assign_name;
	public string finalised_ind;
	
	public static implicit operator c__action_completed_list_unicode (c__action_completed_list other)
	{
		c__action_completed_list_unicode val = new c__action_completed_list_unicode();
		val.ws_status = other.ws_status;
		val.ws_message = other.ws_message;
		val.assign_name = other.assign_name;
		val.finalised_ind = other.finalised_ind;
		return val;
	}
	/// <summary>
	/// As with the ansi form, the rebuilt list's action_completed_det stays empty after conversion.
	/// </summary>
	public static implicit operator c__action_completed_list (c__action_completed_list_unicode other)
	{
		c__action_completed_list val = new c__action_completed_list();
		val.ws_status = other.ws_status;
		val.ws_message = other.ws_message;
		val.assign_name = other.assign_name;
		val.finalised_ind = other.finalised_ind;
		return val;
	}
	
}
