/*
 * Defines two PowerBuilder structures, a workflow action record with ten string fields and a list
 * holding a status, a message and an array of those records. Each record can be built from or
 * flattened to a PBAny-held unbounded array, and the field order is shared by both directions.
 * Paired ansi and unicode structs give sequential, one-byte-packed layouts with implicit
 * conversions each way. These differ only in the character set used when their strings are
 * marshalled.
 */
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;

/// <summary>
/// A single workflow action; every field is a PBString that starts at PBString.DefaultValue.
/// </summary>
[PBGroupAttribute("workflow_details", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
public class c__workflow_details : Sybase.PowerBuilder.PBStructure {
	public PBString action_name = PBString.DefaultValue;
	public PBString action_type = PBString.DefaultValue;
	public PBString position_no = PBString.DefaultValue;
	public PBString after_position_no = PBString.DefaultValue;
	public PBString due_date = PBString.DefaultValue;
	public PBString action_notify = PBString.DefaultValue;
	public PBString officer_name = PBString.DefaultValue;
	public PBString action_status = PBString.DefaultValue;
	public PBString action_outcome = PBString.DefaultValue;
	public PBString action_trigger = PBString.DefaultValue;
	public c__workflow_details() {}
	/// <summary>
	/// Builds the copy from base.Clone() and then assigns each of the ten fields from this
	/// instance, so the copy holds the same field values as the source.
	/// </summary>
	public override object Clone() {
		c__workflow_details clone = (c__workflow_details)base.Clone();
		clone.action_name = action_name;
		clone.action_type = action_type;
		clone.position_no = position_no;
		clone.after_position_no = after_position_no;
		clone.due_date = due_date;
		clone.action_notify = action_notify;
		clone.officer_name = officer_name;
		clone.action_status = action_status;
		clone.action_outcome = action_outcome;
		clone.action_trigger = action_trigger;
		return clone;
	}
	/// <summary>
	/// Accepts either a flattened unbounded array or a PBAny that already wraps a
	/// c__workflow_details.
	/// </summary>
	public static explicit operator c__workflow_details(PBAny v) {
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray) {
			Sybase.PowerBuilder.PBUnboundedArray array = (Sybase.PowerBuilder.PBUnboundedArray)(PBArray)v;
			c__workflow_details val = new c__workflow_details();
			// Indexes start at 1 and follow declaration order, so array[1] is action_name and
			// array[10] is action_trigger. This must stay in step with the Add order in
			// ToUnboundedAnyArray.
			val.action_name = (PBString)(PBAny)array[1];
			val.action_type = (PBString)(PBAny)array[2];
			val.position_no = (PBString)(PBAny)array[3];
			val.after_position_no = (PBString)(PBAny)array[4];
			val.due_date = (PBString)(PBAny)array[5];
			val.action_notify = (PBString)(PBAny)array[6];
			val.officer_name = (PBString)(PBAny)array[7];
			val.action_status = (PBString)(PBAny)array[8];
			val.action_outcome = (PBString)(PBAny)array[9];
			val.action_trigger = (PBString)(PBAny)array[10];
			return val;
		}
		// Any held value that is not an unbounded array is cast directly. A value of another type
		// throws InvalidCastException, and a null value yields null.
		return (c__workflow_details)v.Value;
	}
	/// <summary>
	/// Wraps each field in a PBAny and adds it in declaration order, producing the flat form that
	/// the explicit PBAny conversion reads back. For example, position_no is the third Add and is
	/// read back from array[3].
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray __rtn = new PBUnboundedAnyArray();
		__rtn.Add(new PBAny(action_name));
		__rtn.Add(new PBAny(action_type));
		__rtn.Add(new PBAny(position_no));
		__rtn.Add(new PBAny(after_position_no));
		__rtn.Add(new PBAny(due_date));
		__rtn.Add(new PBAny(action_notify));
		__rtn.Add(new PBAny(officer_name));
		__rtn.Add(new PBAny(action_status));
		__rtn.Add(new PBAny(action_outcome));
		__rtn.Add(new PBAny(action_trigger));
		return __rtn;
	}
}

/// <summary>
/// No CharSet is given, so C# string fields marshal with the default Ansi character set. Pack=1
/// places the ten fields with no padding between them.
/// </summary>
[StructLayoutAttribute(LayoutKind.Sequential, Pack=1)]
public struct c__workflow_details_ansi {
	public string action_name;
	public string action_type;
	public string position_no;
	public string after_position_no;
	public string due_date;
	public string action_notify;
	public string officer_name;
	public string action_status;
	public string action_outcome;
	public string action_trigger;
	/// <summary>
	/// Copies the ten fields one to one, relying on the conversion between PBString and string.
	/// </summary>
	public static implicit operator c__workflow_details_ansi(c__workflow_details other) {
		return new c__workflow_details_ansi { action_name = other.action_name, action_type = other.action_type, position_no = other.position_no, after_position_no = other.after_position_no, due_date = other.due_date, action_notify = other.action_notify, officer_name = other.officer_name, action_status = other.action_status, action_outcome = other.action_outcome, action_trigger = other.action_trigger };
	}
	/// <summary>
	/// Builds a fresh structure and assigns the fields back, so the result has no link to the
	/// struct it came from.
	/// </summary>
	public static implicit operator c__workflow_details(c__workflow_details_ansi other) {
		c__workflow_details __result = new c__workflow_details();
		__result.action_name = other.action_name;
		__result.action_type = other.action_type;
		__result.position_no = other.position_no;
		__result.after_position_no = other.after_position_no;
		__result.due_date = other.due_date;
		__result.action_notify = other.action_notify;
		__result.officer_name = other.officer_name;
		__result.action_status = other.action_status;
		__result.action_outcome = other.action_outcome;
		__result.action_trigger = other.action_trigger;
		return __result;
	}
}

/// <summary>
/// Matches the ansi struct field for field; the only difference is CharSet.Unicode, which marshals
/// the strings as UTF-16.
/// </summary>
[StructLayoutAttribute(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__workflow_details_unicode {
	public string action_name;
	public string action_type;
	public string position_no;
	public string after_position_no;
	public string due_date;
	public string action_notify;
	public string officer_name;
	public string action_status;
	public string action_outcome;
	public string action_trigger;
	public static implicit operator c__workflow_details_unicode(c__workflow_details other) {
		return new c__workflow_details_unicode { action_name = other.action_name, action_type = other.action_type, position_no = other.position_no, after_position_no = other.after_position_no, due_date = other.due_date, action_notify = other.action_notify, officer_name = other.officer_name, action_status = other.action_status, action_outcome = other.action_outcome, action_trigger = other.action_trigger };
	}
	public static implicit operator c__workflow_details(c__workflow_details_unicode other) {
		c__workflow_details __result = new c__workflow_details();
		__result.action_name = other.action_name;
		__result.action_type = other.action_type;
		__result.position_no = other.position_no;
		__result.after_position_no = other.after_position_no;
		__result.due_date = other.due_date;
		__result.action_notify = other.action_notify;
		__result.officer_name = other.officer_name;
		__result.action_status = other.action_status;
		__result.action_outcome = other.action_outcome;
		__result.action_trigger = other.action_trigger;
		return __result;
	}
}

/// <summary>
/// Result envelope: ws_status and ws_message describe the outcome, and workflow_dets carries the
/// action records.
/// </summary>
[PBGroupAttribute("workflow_list", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
public class c__workflow_list : Sybase.PowerBuilder.PBStructure {
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	/// <summary>
	/// Declares the element type so the runtime knows the unbounded array holds c__workflow_details
	/// items.
	/// </summary>
	[PBArrayAttribute(typeof(c__workflow_details))]
	public PBUnboundedArray workflow_dets = new PBUnboundedArray(typeof(c__workflow_details));
	public c__workflow_list() {}
	public override object Clone() {
		c__workflow_list clone = (c__workflow_list)base.Clone();
		clone.ws_status = ws_status;
		clone.ws_message = ws_message;
		// The array is copied through its own Clone rather than assigned like the two scalar
		// fields.
		clone.workflow_dets = (PBUnboundedArray)this.workflow_dets.Clone();
		return clone;
	}
	/// <summary>
	/// Reads the flat form that ToUnboundedAnyArray writes: position 1 is the status, 2 is the
	/// message and 3 is the nested array.
	/// </summary>
	public static explicit operator c__workflow_list(PBAny v) {
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray) {
			Sybase.PowerBuilder.PBUnboundedArray array = (Sybase.PowerBuilder.PBUnboundedArray)(PBArray)v;
			c__workflow_list val = new c__workflow_list();
			val.ws_status = (PBLong)(PBAny)array[1];
			val.ws_message = (PBString)(PBAny)array[2];
			// The nested element is itself a PBAny and is unwrapped to an unbounded array. Its
			// items are not converted here.
			val.workflow_dets = (PBUnboundedArray)(PBArray)(PBAny)array[3];
			return val;
		}
		return (c__workflow_list)v.Value;
	}
	/// <summary>
	/// The array goes in as a PBArray inside a PBAny, which is the form the explicit conversion
	/// unwraps at index 3.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray __rtn = new PBUnboundedAnyArray();
		__rtn.Add(new PBAny(ws_status));
		__rtn.Add(new PBAny(ws_message));
		__rtn.Add(new PBAny((PBArray)this.workflow_dets));
		return __rtn;
	}
}

/// <summary>
/// Carries only the status as an int and the message; workflow_dets has no counterpart in this
/// layout.
/// </summary>
[StructLayoutAttribute(LayoutKind.Sequential, Pack=1)]
public struct c__workflow_list_ansi {
	public int ws_status;
	public string ws_message;
	public static implicit operator c__workflow_list_ansi(c__workflow_list other) {
		return new c__workflow_list_ansi { ws_status = other.ws_status, ws_message = other.ws_message };
	}
	/// <summary>
	/// Only status and message carry over. The returned object's workflow_dets is the empty array
	/// created by its field initializer.
	/// </summary>
	public static implicit operator c__workflow_list(c__workflow_list_ansi other) {
		c__workflow_list __result = new c__workflow_list();
		__result.ws_status = other.ws_status;
		__result.ws_message = other.ws_message;
		return __result;
	}
}

/// <summary>
/// Same two fields as the ansi form, with the message marshalled as Unicode.
/// </summary>
[StructLayoutAttribute(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__workflow_list_unicode {
	public int ws_status;
	public string ws_message;
	public static implicit operator c__workflow_list_unicode(c__workflow_list other) {
		return new c__workflow_list_unicode { ws_status = other.ws_status, ws_message = other.ws_message };
	}
	public static implicit operator c__workflow_list(c__workflow_list_unicode other) {
		c__workflow_list __result = new c__workflow_list();
		__result.ws_status = other.ws_status;
		__result.ws_message = other.ws_message;
		return __result;
	}
}
