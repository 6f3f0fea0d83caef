/*
 * Defines a PowerBuilder structure that holds one action record in 41 typed fields, plus the code
 * that moves that record between three shapes. The first shape is the PBStructure class itself.
 * The second is an untyped PBUnboundedAnyArray: ToUnboundedAnyArray flattens the fields into it in
 * declaration order, and the explicit cast from PBAny reads such an array back by the same 1-based
 * positions, so the two form a round trip. The third is a plain sequentially laid out .NET struct,
 * and the two implicit operators on c__action_details_ansi convert to and from it field by field.
 * Every member lists the fields in the same order, so a field that is added or moved must be
 * changed at the same position in all of them.
 */
using System;
using Sybase.PowerBuilder;


/// <summary>
/// Tags the class for the PowerBuilder runtime as a group of kind Structure named action_details;
/// the class adds no behaviour of its own beyond copying and converting its fields.
/// </summary>
[PBGroupAttribute("action_details", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
public class c__action_details : PBStructure
{
	/// <summary>
	/// Each field starts at its PB type's DefaultValue, so a freshly built instance (as in the
	/// array cast or the conversion from the ansi struct) holds defined values even for fields that
	/// are never assigned. Declaration order is also the array order: action_id is position 1 and
	/// function_name is position 41.
	/// </summary>
	public PBLong action_id = PBLong.DefaultValue;
	public PBLong request_id = PBLong.DefaultValue;
	public PBString action_officer_code = PBString.DefaultValue;
	public PBString action_officer_name = PBString.DefaultValue;
	public PBDateTime assign_datetime = PBDateTime.DefaultValue;
	public PBDateTime outcome_datetime = PBDateTime.DefaultValue;
	public PBDateTime due_datetime = PBDateTime.DefaultValue;
	public PBString outcome_code = PBString.DefaultValue;
	public PBString outcome_name = PBString.DefaultValue;
	public PBString reason_assigned = PBString.DefaultValue;
	public PBString reason_assigned_name = PBString.DefaultValue;
	public PBString status_code = PBString.DefaultValue;
	public PBString status = PBString.DefaultValue;
	public PBString finalised_ind = PBString.DefaultValue;
	public PBString priority_code = PBString.DefaultValue;
	public PBString priority = PBString.DefaultValue;
	public PBLong position_no = PBLong.DefaultValue;
	public PBLong after_pos_no = PBLong.DefaultValue;
	public PBString in_time_ind = PBString.DefaultValue;
	public PBString escalated_ind = PBString.DefaultValue;
	public PBString division_code = PBString.DefaultValue;
	public PBString division_name = PBString.DefaultValue;
	public PBString department_code = PBString.DefaultValue;
	public PBString department_name = PBString.DefaultValue;
	public PBString change_due_date = PBString.DefaultValue;
	public PBString change_action_reqd = PBString.DefaultValue;
	public PBString change_priority = PBString.DefaultValue;
	public PBString change_action_officer = PBString.DefaultValue;
	public PBString skip_time_taken = PBString.DefaultValue;
	public PBString action_format = PBString.DefaultValue;
	public PBString action_comments = PBString.DefaultValue;
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	public PBString mand_comments_ind = PBString.DefaultValue;
	public PBLong audit_count = PBLong.DefaultValue;
	public PBString service_code = PBString.DefaultValue;
	public PBString request_code = PBString.DefaultValue;
	public PBString function_code = PBString.DefaultValue;
	public PBString service_name = PBString.DefaultValue;
	public PBString request_name = PBString.DefaultValue;
	public PBString function_name = PBString.DefaultValue;

	/// <summary>
	/// Starts from base.Clone so that whatever PBStructure copies is kept, then assigns all 41
	/// fields from this instance onto the result. A field left out of this list would be set only
	/// by whatever base.Clone does.
	/// </summary>
	public override object Clone ()
	{
		// The cast assumes base.Clone returns an object of this runtime type; if it returned any
		// other type, the cast would throw InvalidCastException.
		c__action_details __clone = (c__action_details) base.Clone ();

		__clone.action_id = this.action_id;
		__clone.request_id = this.request_id;
		__clone.action_officer_code = this.action_officer_code;
		__clone.action_officer_name = this.action_officer_name;
		__clone.assign_datetime = this.assign_datetime;
		__clone.outcome_datetime = this.outcome_datetime;
		__clone.due_datetime = this.due_datetime;
		__clone.outcome_code = this.outcome_code;
		__clone.outcome_name = this.outcome_name;
		__clone.reason_assigned = this.reason_assigned;
		__clone.reason_assigned_name = this.reason_assigned_name;
		__clone.status_code = this.status_code;
		__clone.status = this.status;
		__clone.finalised_ind = this.finalised_ind;
		__clone.priority_code = this.priority_code;
		__clone.priority = this.priority;
		__clone.position_no = this.position_no;
		__clone.after_pos_no = this.after_pos_no;
		__clone.in_time_ind = this.in_time_ind;
		__clone.escalated_ind = this.escalated_ind;
		__clone.division_code = this.division_code;
		__clone.division_name = this.division_name;
		__clone.department_code = this.department_code;
		__clone.department_name = this.department_name;
		__clone.change_due_date = this.change_due_date;
		__clone.change_action_reqd = this.change_action_reqd;
		__clone.change_priority = this.change_priority;
		__clone.change_action_officer = this.change_action_officer;
		__clone.skip_time_taken = this.skip_time_taken;
		__clone.action_format = this.action_format;
		__clone.action_comments = this.action_comments;
		__clone.ws_status = this.ws_status;
		__clone.ws_message = this.ws_message;
		__clone.mand_comments_ind = this.mand_comments_ind;
		__clone.audit_count = this.audit_count;
		__clone.service_code = this.service_code;
		__clone.request_code = this.request_code;
		__clone.function_code = this.function_code;
		__clone.service_name = this.service_name;
		__clone.request_name = this.request_name;
		__clone.function_name = this.function_name;
		return __clone;
	}
	
	/// <summary>
	/// Handles two cases. When the PBAny wraps an unbounded array, a new instance is filled from
	/// positions 1 to 41, which is the layout ToUnboundedAnyArray produces. Otherwise the wrapped
	/// value is cast straight to c__action_details, which yields null when Value is null and throws
	/// InvalidCastException when Value holds an unrelated type.
	/// </summary>
	public static explicit operator c__action_details(PBAny v)
	{
		if (v.Value is PBUnboundedArray) {
			// The value is cast through PBArray before it is narrowed to PBUnboundedArray, so the
			// conversion from PBAny to an array runs first.
			PBUnboundedArray __array = (PBUnboundedArray)(PBArray)v;
			c__action_details __struct;
			__struct = new c__action_details();
			// Indexes are 1-based, following the PowerBuilder array convention, so __array[1] is
			// the first element appended by ToUnboundedAnyArray, action_id. Each element is
			// wrapped as PBAny again and then cast to the type of its field.
			__struct.action_id = (PBLong)(PBAny)__array[1];
			__struct.request_id = (PBLong)(PBAny)__array[2];
			__struct.action_officer_code = (PBString)(PBAny)__array[3];
			__struct.action_officer_name = (PBString)(PBAny)__array[4];
			__struct.assign_datetime = (PBDateTime)(PBAny)__array[5];
			__struct.outcome_datetime = (PBDateTime)(PBAny)__array[6];
			__struct.due_datetime = (PBDateTime)(PBAny)__array[7];
			__struct.outcome_code = (PBString)(PBAny)__array[8];
			__struct.outcome_name = (PBString)(PBAny)__array[9];
			__struct.reason_assigned = (PBString)(PBAny)__array[10];
			__struct.reason_assigned_name = (PBString)(PBAny)__array[11];
			__struct.status_code = (PBString)(PBAny)__array[12];
			__struct.status = (PBString)(PBAny)__array[13];
			__struct.finalised_ind = (PBString)(PBAny)__array[14];
			__struct.priority_code = (PBString)(PBAny)__array[15];
			__struct.priority = (PBString)(PBAny)__array[16];
			__struct.position_no = (PBLong)(PBAny)__array[17];
			__struct.after_pos_no = (PBLong)(PBAny)__array[18];
			__struct.in_time_ind = (PBString)(PBAny)__array[19];
			__struct.escalated_ind = (PBString)(PBAny)__array[20];
			__struct.division_code = (PBString)(PBAny)__array[21];
			__struct.division_name = (PBString)(PBAny)__array[22];
			__struct.department_code = (PBString)(PBAny)__array[23];
			__struct.department_name = (PBString)(PBAny)__array[24];
			__struct.change_due_date = (PBString)(PBAny)__array[25];
			__struct.change_action_reqd = (PBString)(PBAny)__array[26];
			__struct.change_priority = (PBString)(PBAny)__array[27];
			__struct.change_action_officer = (PBString)(PBAny)__array[28];
			__struct.skip_time_taken = (PBString)(PBAny)__array[29];
			__struct.action_format = (PBString)(PBAny)__array[30];
			__struct.action_comments = (PBString)(PBAny)__array[31];
			// Worked example: ws_status is the 32nd field declared and the 32nd Add in
			// ToUnboundedAnyArray, so it is read from __array[32]. Inserting a new field before it
			// would shift this index and every later one by one, in both methods.
			__struct.ws_status = (PBLong)(PBAny)__array[32];
			__struct.ws_message = (PBString)(PBAny)__array[33];
			__struct.mand_comments_ind = (PBString)(PBAny)__array[34];
			__struct.audit_count = (PBLong)(PBAny)__array[35];
			__struct.service_code = (PBString)(PBAny)__array[36];
			__struct.request_code = (PBString)(PBAny)__array[37];
			__struct.function_code = (PBString)(PBAny)__array[38];
			__struct.service_name = (PBString)(PBAny)__array[39];
			__struct.request_name = (PBString)(PBAny)__array[40];
			// Position 41 is the last one read, so any elements past 41 in the incoming array are
			// ignored.
			__struct.function_name = (PBString)(PBAny)__array[41];
			return __struct;
		} else
			return (c__action_details)v.Value;
	}

	/// <summary>
	/// Builds a new array on every call, wrapping each field in a PBAny and appending in
	/// declaration order. The result therefore has exactly 41 elements, and the explicit cast from
	/// PBAny can read it back.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray ()
	{
		PBUnboundedAnyArray __array = new PBUnboundedAnyArray();
		// This first Add lands at position 1, matching __array[1] in the explicit cast above; the
		// order of the Add calls below must stay in step with those indexes.
		__array.Add(new PBAny(this.action_id));
		__array.Add(new PBAny(this.request_id));
		__array.Add(new PBAny(this.action_officer_code));
		__array.Add(new PBAny(this.action_officer_name));
		__array.Add(new PBAny(this.assign_datetime));
		__array.Add(new PBAny(this.outcome_datetime));
		__array.Add(new PBAny(this.due_datetime));
		__array.Add(new PBAny(this.outcome_code));
		__array.Add(new PBAny(this.outcome_name));
		__array.Add(new PBAny(this.reason_assigned));
		__array.Add(new PBAny(this.reason_assigned_name));
		__array.Add(new PBAny(this.status_code));
		__array.Add(new PBAny(this.status));
		__array.Add(new PBAny(this.finalised_ind));
		__array.Add(new PBAny(this.priority_code));
		__array.Add(new PBAny(this.priority));
		__array.Add(new PBAny(this.position_no));
		__array.Add(new PBAny(this.after_pos_no));
		__array.Add(new PBAny(this.in_time_ind));
		__array.Add(new PBAny(this.escalated_ind));
		__array.Add(new PBAny(this.division_code));
		__array.Add(new PBAny(this.division_name));
		__array.Add(new PBAny(this.department_code));
		__array.Add(new PBAny(this.department_name));
		__array.Add(new PBAny(this.change_due_date));
		__array.Add(new PBAny(this.change_action_reqd));
		__array.Add(new PBAny(this.change_priority));
		__array.Add(new PBAny(this.change_action_officer));
		__array.Add(new PBAny(this.skip_time_taken));
		__array.Add(new PBAny(this.action_format));
		__array.Add(new PBAny(this.action_comments));
		__array.Add(new PBAny(this.ws_status));
		__array.Add(new PBAny(this.ws_message));
		__array.Add(new PBAny(this.mand_comments_ind));
		__array.Add(new PBAny(this.audit_count));
		__array.Add(new PBAny(this.service_code));
		__array.Add(new PBAny(this.request_code));
		__array.Add(new PBAny(this.function_code));
		__array.Add(new PBAny(this.service_name));
		__array.Add(new PBAny(this.request_name));
		// The final Add gives position 41, the highest index the explicit cast reads.
		__array.Add(new PBAny(this.function_name));
		return __array;
	}
}

/// <summary>
/// Sequential layout with Pack = 1 keeps the fields in declaration order with no padding between
/// them when the struct is marshalled. Reordering or inserting fields here therefore changes the
/// marshalled layout as well as the field-by-field conversions below.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__action_details_ansi
{
	/// <summary>
	/// Of the class's fields, the six PBLong fields become Int32 here, the three PBDateTime fields
	/// become DateTime, and the remaining 32 PBString fields become string.
	/// </summary>
	public Int32 action_id;
		
	public Int32 request_id;
		
	public string action_officer_code;
		
	public string action_officer_name;
		
	public DateTime assign_datetime;
		
	public DateTime outcome_datetime;
		
	public DateTime due_datetime;
		
	public string outcome_code;
		
	public string outcome_name;
		
	public string reason_assigned;
		
	public string reason_assigned_name;
		
	public string status_code;
		
	public string status;
		
	public string finalised_ind;
		
	public string priority_code;
		
	public string priority;
		
	public Int32 position_no;
		
	public Int32 after_pos_no;
		
	public string in_time_ind;
		
	public string escalated_ind;
		
	public string division_code;
		
	public string division_name;
		
	public string department_code;
		
	public string department_name;
		
	public string change_due_date;
		
	public string change_action_reqd;
		
	public string change_priority;
		
	public string change_action_officer;
		
	public string skip_time_taken;
		
	public string action_format;
		
	public string action_comments;
		
	public Int32 ws_status;
		
	public string ws_message;
		
	public string mand_comments_ind;
		
	public Int32 audit_count;
		
	public string service_code;
		
	public string request_code;
		
	public string function_code;
		
	public string service_name;
		
	public string request_name;
		
	public string function_name;

	/// <summary>
	/// Converts field by field, using the explicit casts from each PB wrapper type to Int32, string
	/// or DateTime. Because the operator is implicit, a c__action_details can be passed wherever
	/// this struct is expected without writing a cast. other is dereferenced directly, so a null
	/// argument throws NullReferenceException.
	/// </summary>
	public static implicit operator c__action_details_ansi(c__action_details other)
	{
		c__action_details_ansi __struct;
		// Creating the struct with new zero-initialises every field before the assignments below.
		// A field left out of this list would therefore stay 0, null or the default DateTime
		// instead of taking the class's value.
		__struct = new c__action_details_ansi();
		// The cast to Int32 unwraps the PBLong; action_id and request_id come first, matching the
		// field order of the struct.
		__struct.action_id = (Int32)other.action_id;
		__struct.request_id = (Int32)other.request_id;
		__struct.action_officer_code = (string)other.action_officer_code;
		__struct.action_officer_name = (string)other.action_officer_name;
		__struct.assign_datetime = (DateTime)other.assign_datetime;
		__struct.outcome_datetime = (DateTime)other.outcome_datetime;
		__struct.due_datetime = (DateTime)other.due_datetime;
		__struct.outcome_code = (string)other.outcome_code;
		__struct.outcome_name = (string)other.outcome_name;
		__struct.reason_assigned = (string)other.reason_assigned;
		__struct.reason_assigned_name = (string)other.reason_assigned_name;
		__struct.status_code = (string)other.status_code;
		__struct.status = (string)other.status;
		__struct.finalised_ind = (string)other.finalised_ind;
		__struct.priority_code = (string)other.priority_code;
		__struct.priority = (string)other.priority;
		__struct.position_no = (Int32)other.position_no;
		__struct.after_pos_no = (Int32)other.after_pos_no;
		__struct.in_time_ind = (string)other.in_time_ind;
		__struct.escalated_ind = (string)other.escalated_ind;
		__struct.division_code = (string)other.division_code;
		__struct.division_name = (string)other.division_name;
		__struct.department_code = (string)other.department_code;
		__struct.department_name = (string)other.department_name;
		__struct.change_due_date = (string)other.change_due_date;
		__struct.change_action_reqd = (string)other.change_action_reqd;
		__struct.change_priority = (string)other.change_priority;
		__struct.change_action_officer = (string)other.change_action_officer;
		__struct.skip_time_taken = (string)other.skip_time_taken;
		__struct.action_format = (string)other.action_format;
		__struct.action_comments = (string)other.action_comments;
		__struct.ws_status = (Int32)other.ws_status;
		__struct.ws_message = (string)other.ws_message;
		__struct.mand_comments_ind = (string)other.mand_comments_ind;
		__struct.audit_count = (Int32)other.audit_count;
		__struct.service_code = (string)other.service_code;
		__struct.request_code = (string)other.request_code;
		__struct.function_code = (string)other.function_code;
		__struct.service_name = (string)other.service_name;
		__struct.request_name = (string)other.request_name;
		__struct.function_name = (string)other.function_name;
		return __struct;
	}

	/// <summary>
	/// Works in the reverse direction: it builds a new c__action_details on every call and wraps
	/// each .NET value in its PB type. The new instance starts from the class's DefaultValue
	/// initialisers, so a field missing from this list would keep its DefaultValue. A round trip
	/// from class to struct and back yields a separate instance with the same field values, passed
	/// through the casts.
	/// </summary>
	public static implicit operator c__action_details(c__action_details_ansi other)
	{
		c__action_details __struct;
		// Using a new instance means the conversion never changes an existing c__action_details;
		// callers that need to update an existing record must copy the fields across themselves.
		__struct = new c__action_details();
		__struct.action_id = (PBLong)other.action_id;
		__struct.request_id = (PBLong)other.request_id;
		__struct.action_officer_code = (PBString)other.action_officer_code;
		__struct.action_officer_name = (PBString)other.action_officer_name;
		__struct.assign_datetime = (PBDateTime)other.assign_datetime;
		__struct.outcome_datetime = (PBDateTime)other.outcome_datetime;
		__struct.due_datetime = (PBDateTime)other.due_datetime;
		__struct.outcome_code = (PBString)other.outcome_code;
		__struct.outcome_name = (PBString)other.outcome_name;
		__struct.reason_assigned = (PBString)other.reason_assigned;
		__struct.reason_assigned_name = (PBString)other.reason_assigned_name;
		__struct.status_code = (PBString)other.status_code;
		__struct.status = (PBString)other.status;
		__struct.finalised_ind = (PBString)other.finalised_ind;
		__struct.priority_code = (PBString)other.priority_code;
		__struct.priority = (PBString)other.priority;
		__struct.position_no = (PBLong)other.position_no;
		__struct.after_pos_no = (PBLong)other.after_pos_no;
		__struct.in_time_ind = (PBString)other.in_time_ind;
		__struct.escalated_ind = (PBString)other.escalated_ind;
		__struct.division_code = (PBString)other.division_code;
		__struct.division_name = (PBString)other.division_name;
		__struct.department_code = (PBString)other.department_code;
		__struct.department_name = (PBString)other.department_name;
		__struct.change_due_date = (PBString)other.change_due_date;
		__struct.change_action_reqd = (PBString)other.change_action_reqd;
		__struct.change_priority = (PBString)other.change_priority;
		__struct.change_action_officer = (PBString)other.change_action_officer;
		__struct.skip_time_taken = (PBString)other.skip_time_taken;
		__struct.action_format = (PBString)other.action_format;
		__struct.action_comments = (PBString)other.action_comments;
		__struct.ws_status = (PBLong)other.ws_status;
		__struct.ws_message = (PBString)other.ws_message;
		__struct.mand_comments_ind = (PBString)other.mand_comments_ind;
		__struct.audit_count = (PBLong)other.audit_count;
		__struct.service_code = (PBString)other.service_code;
		__struct.request_code = (PBString)other.request_code;
		__struct.function_code = (PBString)other.function_code;
		__struct.service_name = (PBString)other.service_name;
		__struct.request_name = (PBString)other.request_name;
		// function_name is the last of the 41 assignments, the same final position it holds in the
		// field list, the array order and the other conversion.
		__struct.function_name = (PBString)other.function_name;
		return __struct;
	}
}
