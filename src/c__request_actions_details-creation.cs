/*
 * Defines three request records (action details, a count-only status reply and a creation reply).
 * Each record is a PBStructure subclass with two fixed-layout structs that carry the same fields
 * to native code. Each structure class can clone itself, flatten itself into a positional array of
 * PBAny values, and be rebuilt from such an array or unwrapped from a PBAny that holds the
 * structure directly. The ansi and unicode structs differ only in how strings are marshaled, and
 * their implicit operators copy every field to and from the structure class, turning PBBoolean
 * fields into a 0/1 short and back. The order of Add calls in each ToUnboundedAnyArray and the
 * indexes read in each explicit operator must stay in step.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;

/// <summary>
/// Tags the class as a Structure named request_actions_details and ties it to the given library
/// path; the attribute carries that name, not the C# class name.
/// </summary>
[PBGroup("request_actions_details" , PBGroupType.Structure , @"c:\devt\elrilin\belnenor\talrotec.pbl" , null)]
public class c__request_actions_details : PBStructure
{
	/// <summary>
	/// action_id is the only numeric field and becomes a 32-bit int in the native structs; the
	/// declaration order of these fields also fixes the array positions and the native field order.
	/// </summary>
	public PBLong action_id= PBLong.DefaultValue;
	public PBString action_officer= PBString.DefaultValue;
	public PBString action_required= PBString.DefaultValue;
	public PBString action_completed= PBString.DefaultValue;
	public PBString priority= PBString.DefaultValue;
	public PBString action_type= PBString.DefaultValue;
	public PBString finalised_ind= PBString.DefaultValue;
	public PBString in_time_ind= PBString.DefaultValue;
	public PBString escalated_ind= PBString.DefaultValue;
	/// <summary>
	/// The three PBDateTime fields become System.DateTime in the native structs.
	/// </summary>
	public PBDateTime assign_time= PBDateTime.DefaultValue;
	public PBDateTime outcome_time= PBDateTime.DefaultValue;
	public PBDateTime due_time= PBDateTime.DefaultValue;
	public PBString comments= PBString.DefaultValue;
	public PBString status= PBString.DefaultValue;
	public PBString status_code= PBString.DefaultValue;
	public PBString outcome= PBString.DefaultValue;
	public PBString can_modify_act_due= PBString.DefaultValue;
	/// <summary>
	/// Starts from base.Clone and then assigns each of the 17 fields from this instance, so a field
	/// added to the class also needs a line here or this method will not set it.
	/// </summary>
	public override object Clone()
	{
		c__request_actions_details val = (c__request_actions_details)base.Clone();
		val.action_id = this.action_id;
		val.action_officer = this.action_officer;
		val.action_required = this.action_required;
		val.action_completed = this.action_completed;
		val.priority = this.priority;
		val.action_type = this.action_type;
		val.finalised_ind = this.finalised_ind;
		val.in_time_ind = this.in_time_ind;
		val.escalated_ind = this.escalated_ind;
		val.assign_time = this.assign_time;
		val.outcome_time = this.outcome_time;
		val.due_time = this.due_time;
		val.comments = this.comments;
		val.status = this.status;
		val.status_code = this.status_code;
		val.outcome = this.outcome;
		val.can_modify_act_due = this.can_modify_act_due;
		return val;
	}
	/// <summary>
	/// Accepts two shapes of PBAny: the flattened positional array built by ToUnboundedAnyArray, or
	/// a PBAny that already wraps this structure.
	/// </summary>
	public static explicit operator c__request_actions_details (PBAny v)
	{
		// An unbounded array is read as the flattened form, field by field, into a new instance.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__request_actions_details val = new c__request_actions_details();
			// Indexes are 1-based and follow declaration order, so a[1] is action_id and a[17] is
			// can_modify_act_due; each element is cast through PBAny to that field's PB type.
			val.action_id = (PBLong)(PBAny)a[1];
			val.action_officer = (PBString)(PBAny)a[2];
			val.action_required = (PBString)(PBAny)a[3];
			val.action_completed = (PBString)(PBAny)a[4];
			val.priority = (PBString)(PBAny)a[5];
			val.action_type = (PBString)(PBAny)a[6];
			val.finalised_ind = (PBString)(PBAny)a[7];
			val.in_time_ind = (PBString)(PBAny)a[8];
			val.escalated_ind = (PBString)(PBAny)a[9];
			val.assign_time = (PBDateTime)(PBAny)a[10];
			val.outcome_time = (PBDateTime)(PBAny)a[11];
			val.due_time = (PBDateTime)(PBAny)a[12];
			val.comments = (PBString)(PBAny)a[13];
			val.status = (PBString)(PBAny)a[14];
			val.status_code = (PBString)(PBAny)a[15];
			val.outcome = (PBString)(PBAny)a[16];
			val.can_modify_act_due = (PBString)(PBAny)a[17];
			return val;
		}
		else
		{
			// Any other content is expected to be this structure type itself and is cast directly.
			return (c__request_actions_details)v.Value;
		}
	}//end operator

	/// <summary>
	/// Appends the 17 fields as PBAny values in declaration order, which is the order the explicit
	/// operator reads back; reordering either side would put values in the wrong fields on a round
	/// trip.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		((PBUnboundedArray)a).Add(new PBAny(this.action_id));
		((PBUnboundedArray)a).Add(new PBAny(this.action_officer));
		((PBUnboundedArray)a).Add(new PBAny(this.action_required));
		((PBUnboundedArray)a).Add(new PBAny(this.action_completed));
		((PBUnboundedArray)a).Add(new PBAny(this.priority));
		((PBUnboundedArray)a).Add(new PBAny(this.action_type));
		((PBUnboundedArray)a).Add(new PBAny(this.finalised_ind));
		((PBUnboundedArray)a).Add(new PBAny(this.in_time_ind));
		((PBUnboundedArray)a).Add(new PBAny(this.escalated_ind));
		((PBUnboundedArray)a).Add(new PBAny(this.assign_time));
		((PBUnboundedArray)a).Add(new PBAny(this.outcome_time));
		((PBUnboundedArray)a).Add(new PBAny(this.due_time));
		((PBUnboundedArray)a).Add(new PBAny(this.comments));
		((PBUnboundedArray)a).Add(new PBAny(this.status));
		((PBUnboundedArray)a).Add(new PBAny(this.status_code));
		((PBUnboundedArray)a).Add(new PBAny(this.outcome));
		((PBUnboundedArray)a).Add(new PBAny(this.can_modify_act_due));
		return a;
	}
	public c__request_actions_details()
	{
	}
}

/// <summary>
/// Sequential layout with Pack=1 places fields in declaration order with no padding between them;
/// with no CharSet given, strings marshal as ANSI.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__request_actions_details_ansi
{
	/// <summary>
	/// Holds the PBLong action_id after an (int) cast.
	/// </summary>
	public int action_id;
	public string action_officer;
	public string action_required;
	public string action_completed;
	public string priority;
	public string action_type;
	public string finalised_ind;
	public string in_time_ind;
	public string escalated_ind;
	public System.DateTime assign_time;
	public System.DateTime outcome_time;
	public System.DateTime due_time;
	public string comments;
	public string status;
	public string status_code;
	public string outcome;
	public string can_modify_act_due;
	/// <summary>
	/// Copies every field out of the structure class, casting each PB value to its .NET
	/// counterpart; this struct has no boolean fields, so no 0/1 folding is needed.
	/// </summary>
	public static implicit operator c__request_actions_details_ansi(c__request_actions_details other)
	{
		return new c__request_actions_details_ansi() {action_id = (int)other.action_id, action_officer = (string)other.action_officer, action_required = (string)other.action_required, action_completed = (string)other.action_completed, priority = (string)other.priority, action_type = (string)other.action_type, finalised_ind = (string)other.finalised_ind, in_time_ind = (string)other.in_time_ind, escalated_ind = (string)other.escalated_ind, assign_time = (System.DateTime)other.assign_time, outcome_time = (System.DateTime)other.outcome_time, due_time = (System.DateTime)other.due_time, comments = (string)other.comments, status = (string)other.status, status_code = (string)other.status_code, outcome = (string)other.outcome, can_modify_act_due = (string)other.can_modify_act_due};
	}//end operator

	/// <summary>
	/// Builds a new structure class and assigns each native field back, relying on conversions from
	/// int, string and DateTime to the PB field types.
	/// </summary>
	public static implicit operator c__request_actions_details(c__request_actions_details_ansi other)
	{
		c__request_actions_details rtn = new c__request_actions_details();
		rtn.action_id = other.action_id;
		rtn.action_officer = other.action_officer;
		rtn.action_required = other.action_required;
		rtn.action_completed = other.action_completed;
		rtn.priority = other.priority;
		rtn.action_type = other.action_type;
		rtn.finalised_ind = other.finalised_ind;
		rtn.in_time_ind = other.in_time_ind;
		rtn.escalated_ind = other.escalated_ind;
		rtn.assign_time = other.assign_time;
		rtn.outcome_time = other.outcome_time;
		rtn.due_time = other.due_time;
		rtn.comments = other.comments;
		rtn.status = other.status;
		rtn.status_code = other.status_code;
		rtn.outcome = other.outcome;
		rtn.can_modify_act_due = other.can_modify_act_due;
		return rtn;
	}//end operator

}//end struct

/// <summary>
/// Same fields and order as the ansi struct; only CharSet.Unicode differs, so strings marshal as
/// UTF-16.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__request_actions_details_unicode
{
	public int action_id;
	public string action_officer;
	public string action_required;
	public string action_completed;
	public string priority;
	public string action_type;
	public string finalised_ind;
	public string in_time_ind;
	public string escalated_ind;
	public System.DateTime assign_time;
	public System.DateTime outcome_time;
	public System.DateTime due_time;
	public string comments;
	public string status;
	public string status_code;
	public string outcome;
	public string can_modify_act_due;
	/// <summary>
	/// Mirrors the ansi conversion field for field.
	/// </summary>
	public static implicit operator c__request_actions_details_unicode(c__request_actions_details other)
	{
		return new c__request_actions_details_unicode() {action_id = (int)other.action_id, action_officer = (string)other.action_officer, action_required = (string)other.action_required, action_completed = (string)other.action_completed, priority = (string)other.priority, action_type = (string)other.action_type, finalised_ind = (string)other.finalised_ind, in_time_ind = (string)other.in_time_ind, escalated_ind = (string)other.escalated_ind, assign_time = (System.DateTime)other.assign_time, outcome_time = (System.DateTime)other.outcome_time, due_time = (System.DateTime)other.due_time, comments = (string)other.comments, status = (string)other.status, status_code = (string)other.status_code, outcome = (string)other.outcome, can_modify_act_due = (string)other.can_modify_act_due};
	}//end operator

	/// <summary>
	/// Mirrors the ansi conversion back into a new structure class.
	/// </summary>
	public static implicit operator c__request_actions_details(c__request_actions_details_unicode other)
	{
		c__request_actions_details rtn = new c__request_actions_details();
		rtn.action_id = other.action_id;
		rtn.action_officer = other.action_officer;
		rtn.action_required = other.action_required;
		rtn.action_completed = other.action_completed;
		rtn.priority = other.priority;
		rtn.action_type = other.action_type;
		rtn.finalised_ind = other.finalised_ind;
		rtn.in_time_ind = other.in_time_ind;
		rtn.escalated_ind = other.escalated_ind;
		rtn.assign_time = other.assign_time;
		rtn.outcome_time = other.outcome_time;
		rtn.due_time = other.due_time;
		rtn.comments = other.comments;
		rtn.status = other.status;
		rtn.status_code = other.status_code;
		rtn.outcome = other.outcome;
		rtn.can_modify_act_due = other.can_modify_act_due;
		return rtn;
	}//end operator

}//end struct

/// <summary>
/// Tags the class as the Structure named request_countonly in the same library path.
/// </summary>
[PBGroup("request_countonly" , PBGroupType.Structure , @"c:\devt\elrilin\belnenor\talrotec.pbl" , null)]
public class c__request_countonly : PBStructure
{
	public PBLong ws_status= PBLong.DefaultValue;
	public PBString ws_message= PBString.DefaultValue;
	/// <summary>
	/// count_only is a PBBoolean here and crosses to native code as a short.
	/// </summary>
	public PBBoolean count_only= PBBoolean.DefaultValue;
	public PBString flag_value= PBString.DefaultValue;
	/// <summary>
	/// Copies all four fields after base.Clone, in the same way as the action-details clone.
	/// </summary>
	public override object Clone()
	{
		c__request_countonly val = (c__request_countonly)base.Clone();
		val.ws_status = this.ws_status;
		val.ws_message = this.ws_message;
		val.count_only = this.count_only;
		val.flag_value = this.flag_value;
		return val;
	}
	/// <summary>
	/// Reads the flattened form with a[1] as ws_status, a[2] ws_message, a[3] count_only and a[4]
	/// flag_value; any other content is cast directly to this structure.
	/// </summary>
	public static explicit operator c__request_countonly (PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__request_countonly val = new c__request_countonly();
			val.ws_status = (PBLong)(PBAny)a[1];
			val.ws_message = (PBString)(PBAny)a[2];
			val.count_only = (PBBoolean)(PBAny)a[3];
			val.flag_value = (PBString)(PBAny)a[4];
			return val;
		}
		else
		{
			return (c__request_countonly)v.Value;
		}
	}//end operator

	/// <summary>
	/// Appends the four fields in the order the explicit operator reads them.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		((PBUnboundedArray)a).Add(new PBAny(this.ws_status));
		((PBUnboundedArray)a).Add(new PBAny(this.ws_message));
		((PBUnboundedArray)a).Add(new PBAny(this.count_only));
		((PBUnboundedArray)a).Add(new PBAny(this.flag_value));
		return a;
	}
	public c__request_countonly()
	{
	}
}

/// <summary>
/// Packed sequential layout with ANSI strings, matching the other ansi structs.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__request_countonly_ansi
{
	public int ws_status;
	public string ws_message;
	/// <summary>
	/// The boolean is carried as a 16-bit short.
	/// </summary>
	public short count_only;
	public string flag_value;
	public static implicit operator c__request_countonly_ansi(c__request_countonly other)
	{
		// Only a value that compares equal to true becomes 1; false, or anything else that does
		// not compare equal to true, becomes 0.
		return new c__request_countonly_ansi() {ws_status = (int)other.ws_status, ws_message = (string)other.ws_message, count_only = (short)(((bool)(other.count_only == (PBBoolean)true)) ? PBInt.One : PBInt.Zero), flag_value = (string)other.flag_value};
	}//end operator

	public static implicit operator c__request_countonly(c__request_countonly_ansi other)
	{
		c__request_countonly rtn = new c__request_countonly();
		rtn.ws_status = other.ws_status;
		rtn.ws_message = other.ws_message;
		// The reverse test treats only 0 as false, so native values 1, -1 and 5 all become True; a
		// round trip through this struct therefore turns any nonzero value into 1.
		rtn.count_only = (other.count_only == (int)0) ? PBBoolean.False : PBBoolean.True;
		rtn.flag_value = other.flag_value;
		return rtn;
	}//end operator

}//end struct

/// <summary>
/// Same fields as the ansi struct, with strings marshaled as UTF-16.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__request_countonly_unicode
{
	public int ws_status;
	public string ws_message;
	/// <summary>
	/// The boolean is carried as a 16-bit short, as in the ansi struct.
	/// </summary>
	public short count_only;
	public string flag_value;
	public static implicit operator c__request_countonly_unicode(c__request_countonly other)
	{
		// Folds count_only to 1 or 0 by the same equality-with-true test as the ansi struct.
		return new c__request_countonly_unicode() {ws_status = (int)other.ws_status, ws_message = (string)other.ws_message, count_only = (short)(((bool)(other.count_only == (PBBoolean)true)) ? PBInt.One : PBInt.Zero), flag_value = (string)other.flag_value};
	}//end operator

	public static implicit operator c__request_countonly(c__request_countonly_unicode other)
	{
		c__request_countonly rtn = new c__request_countonly();
		rtn.ws_status = other.ws_status;
		rtn.ws_message = other.ws_message;
		// Only 0 maps to False; every other short maps to True.
		rtn.count_only = (other.count_only == (int)0) ? PBBoolean.False : PBBoolean.True;
		rtn.flag_value = other.flag_value;
		return rtn;
	}//end operator

}//end struct

/// <summary>
/// Tags the class as the Structure named request_creation in the same library path.
/// </summary>
[PBGroup("request_creation" , PBGroupType.Structure , @"c:\devt\elrilin\belnenor\talrotec.pbl" , null)]
public class c__request_creation : PBStructure
{
	/// <summary>
	/// request_id comes first, so it is element 1 of the flattened array and the first field of
	/// both native structs.
	/// </summary>
	public PBLong request_id= PBLong.DefaultValue;
	public PBLong ws_status= PBLong.DefaultValue;
	public PBString ws_message= PBString.DefaultValue;
	/// <summary>
	/// Here count_only is a PBString, not a boolean, so it passes through every conversion as a
	/// string with no 0/1 folding.
	/// </summary>
	public PBString count_only= PBString.DefaultValue;
	/// <summary>
	/// sms_sent and email_sent are the two booleans in this structure and each becomes a short in
	/// the native structs.
	/// </summary>
	public PBBoolean sms_sent= PBBoolean.DefaultValue;
	public PBString sms_message= PBString.DefaultValue;
	public PBBoolean email_sent= PBBoolean.DefaultValue;
	public PBString email_message= PBString.DefaultValue;
	/// <summary>
	/// Copies all eight fields after base.Clone.
	/// </summary>
	public override object Clone()
	{
		c__request_creation val = (c__request_creation)base.Clone();
		val.request_id = this.request_id;
		val.ws_status = this.ws_status;
		val.ws_message = this.ws_message;
		val.count_only = this.count_only;
		val.sms_sent = this.sms_sent;
		val.sms_message = this.sms_message;
		val.email_sent = this.email_sent;
		val.email_message = this.email_message;
		return val;
	}
	/// <summary>
	/// Reads eight elements: a[1] request_id, a[2] ws_status, a[3] ws_message, a[4] count_only,
	/// a[5] sms_sent, a[6] sms_message, a[7] email_sent and a[8] email_message.
	/// </summary>
	public static explicit operator c__request_creation (PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__request_creation val = new c__request_creation();
			val.request_id = (PBLong)(PBAny)a[1];
			val.ws_status = (PBLong)(PBAny)a[2];
			val.ws_message = (PBString)(PBAny)a[3];
			val.count_only = (PBString)(PBAny)a[4];
			val.sms_sent = (PBBoolean)(PBAny)a[5];
			val.sms_message = (PBString)(PBAny)a[6];
			val.email_sent = (PBBoolean)(PBAny)a[7];
			val.email_message = (PBString)(PBAny)a[8];
			return val;
		}
		else
		{
			// A PBAny that does not hold an array is expected to wrap this structure directly.
			return (c__request_creation)v.Value;
		}
	}//end operator

	/// <summary>
	/// Appends the eight fields in the same order the explicit operator reads them, so both
	/// booleans land at positions 5 and 7.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		((PBUnboundedArray)a).Add(new PBAny(this.request_id));
		((PBUnboundedArray)a).Add(new PBAny(this.ws_status));
		((PBUnboundedArray)a).Add(new PBAny(this.ws_message));
		((PBUnboundedArray)a).Add(new PBAny(this.count_only));
		((PBUnboundedArray)a).Add(new PBAny(this.sms_sent));
		((PBUnboundedArray)a).Add(new PBAny(this.sms_message));
		((PBUnboundedArray)a).Add(new PBAny(this.email_sent));
		((PBUnboundedArray)a).Add(new PBAny(this.email_message));
		return a;
	}
	public c__request_creation()
	{
	}
}

/// <summary>
/// Packed sequential layout with ANSI strings, matching the other ansi structs.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__request_creation_ansi
{
	public int request_id;
	public int ws_status;
	public string ws_message;
	public string count_only;
	/// <summary>
	/// 16-bit flag for sms_sent; email_sent below uses the same scheme.
	/// </summary>
	public short sms_sent;
	public string sms_message;
	public short email_sent;
	public string email_message;
	public static implicit operator c__request_creation_ansi(c__request_creation other)
	{
		// Each boolean is folded on its own: for example, sms_sent true and email_sent false give
		// 1 and 0.
		return new c__request_creation_ansi() {request_id = (int)other.request_id, ws_status = (int)other.ws_status, ws_message = (string)other.ws_message, count_only = (string)other.count_only, sms_sent = (short)(((bool)(other.sms_sent == (PBBoolean)true)) ? PBInt.One : PBInt.Zero), sms_message = (string)other.sms_message, email_sent = (short)(((bool)(other.email_sent == (PBBoolean)true)) ? PBInt.One : PBInt.Zero), email_message = (string)other.email_message};
	}//end operator

	public static implicit operator c__request_creation(c__request_creation_ansi other)
	{
		c__request_creation rtn = new c__request_creation();
		rtn.request_id = other.request_id;
		rtn.ws_status = other.ws_status;
		rtn.ws_message = other.ws_message;
		rtn.count_only = other.count_only;
		// Any nonzero short gives True and only 0 gives False, for sms_sent here and email_sent
		// two lines below.
		rtn.sms_sent = (other.sms_sent == (int)0) ? PBBoolean.False : PBBoolean.True;
		rtn.sms_message = other.sms_message;
		rtn.email_sent = (other.email_sent == (int)0) ? PBBoolean.False : PBBoolean.True;
		rtn.email_message = other.email_message;
		return rtn;
	}//end operator

}//end struct

/// <summary>
/// Same fields as the ansi creation struct, with strings marshaled as UTF-16.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__request_creation_unicode
{
	public int request_id;
	public int ws_status;
	public string ws_message;
	public string count_only;
	public short sms_sent;
	public string sms_message;
	public short email_sent;
	public string email_message;
	public static implicit operator c__request_creation_unicode(c__request_creation other)
	{
		// Folds sms_sent and email_sent to 1 or 0 by equality with true, as in the ansi struct.
		return new c__request_creation_unicode() {request_id = (int)other.request_id, ws_status = (int)other.ws_status, ws_message = (string)other.ws_message, count_only = (string)other.count_only, sms_sent = (short)(((bool)(other.sms_sent == (PBBoolean)true)) ? PBInt.One : PBInt.Zero), sms_message = (string)other.sms_message, email_sent = (short)(((bool)(other.email_sent == (PBBoolean)true)) ? PBInt.One : PBInt.Zero), email_message = (string)other.email_message};
	}//end operator

	public static implicit operator c__request_creation(c__request_creation_unicode other)
	{
		c__request_creation rtn = new c__request_creation();
		rtn.request_id = other.request_id;
		rtn.ws_status = other.ws_status;
		rtn.ws_message = other.ws_message;
		rtn.count_only = other.count_only;
		// Only 0 maps to False for both flags; any other value maps to True.
		rtn.sms_sent = (other.sms_sent == (int)0) ? PBBoolean.False : PBBoolean.True;
		rtn.sms_message = other.sms_message;
		rtn.email_sent = (other.email_sent == (int)0) ? PBBoolean.False : PBBoolean.True;
		rtn.email_message = other.email_message;
		return rtn;
	}//end operator

}//end struct
