/*
 * Carries thirty values, twenty-three PBString and seven PBLong, as a PowerBuilder structure, and
 * converts them among three kinds of forms. These are a PBAny whose wrapped unbounded array is
 * read by position, an unbounded PBAny array written in that same position order, and two
 * sequential, byte-packed structs for unmanaged calls with ANSI or UTF-16 strings. Each PBLong
 * field becomes an int in the structs and each PBString becomes a string. Clone, the PBAny
 * conversion, ToUnboundedAnyArray, the two struct field lists and the four struct conversions all
 * list the fields explicitly in declaration order. A new or moved field therefore has to be
 * changed in every one of those places to keep array positions and struct layouts in step.
 */
#pragma warning disable 1591
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup ("request_profile_details", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__request_profile_details : PBStructure {
	/// <summary>
	/// Declaration order fixes each field's array position: service_code is position 1 and cal_code
	/// is position 30. Both the PBAny conversion and ToUnboundedAnyArray use these same positions.
	/// </summary>
	public PBString service_code = PBString.DefaultValue;
	public PBString request_code = PBString.DefaultValue;
	public PBString function_code = PBString.DefaultValue;
	/// <summary>
	/// First of the seven PBLong fields, at array position 4. In both structs it becomes an int,
	/// and it is rebuilt with a PBLong cast, unlike the PBString fields around it.
	/// </summary>
	public PBLong position_no = PBLong.DefaultValue;
	public PBString assign_code = PBString.DefaultValue;
	public PBString responsible_code = PBString.DefaultValue;
	public PBString mail_notify = PBString.DefaultValue;
	public PBString notify_client = PBString.DefaultValue;
	public PBString priority_code = PBString.DefaultValue;
	/// <summary>
	/// Positions 10, 11 and 12 form the only run of three PBLong fields in a row. The array reader
	/// casts exactly these positions to PBLong, so the values held there must be numeric.
	/// </summary>
	public PBLong response_days = PBLong.DefaultValue;
	public PBLong response_hrs = PBLong.DefaultValue;
	public PBLong response_mins = PBLong.DefaultValue;
	public PBString include_sat = PBString.DefaultValue;
	public PBString include_sun = PBString.DefaultValue;
	public PBString include_holidays = PBString.DefaultValue;
	public PBString include_sholidays = PBString.DefaultValue;
	public PBString weekend_ind = PBString.DefaultValue;
	/// <summary>
	/// Single PBLong at position 18, placed between two runs of PBString fields.
	/// </summary>
	public PBLong after_pos_no = PBLong.DefaultValue;
	public PBString change_due_date = PBString.DefaultValue;
	public PBString change_action_reqd = PBString.DefaultValue;
	public PBString change_action_officer = PBString.DefaultValue;
	public PBString change_priority = PBString.DefaultValue;
	public PBString skip_time_taken = PBString.DefaultValue;
	public PBString trigger_priority = PBString.DefaultValue;
	public PBString promt_for_time = PBString.DefaultValue;
	public PBString request_out_time = PBString.DefaultValue;
	/// <summary>
	/// true_pos_no and false_pos_no sit at positions 27 and 28 and are the last PBLong fields. Only
	/// two PBString fields follow them.
	/// </summary>
	public PBLong true_pos_no = PBLong.DefaultValue;
	public PBLong false_pos_no = PBLong.DefaultValue;
	public PBString action_format = PBString.DefaultValue;
	public PBString cal_code = PBString.DefaultValue;

	/// <summary>
	/// Starts from base.Clone and then assigns all thirty fields from this instance to the copy,
	/// string and numeric fields alike, in declaration order. Any field left out of this list keeps
	/// whatever base.Clone gave it.
	/// </summary>
	public override object Clone () {
		c__request_profile_details copy = (c__request_profile_details)base.Clone ();
		
		copy.service_code = this.service_code;
		copy.request_code = this.request_code;
		copy.function_code = this.function_code;
		copy.position_no = this.position_no;
		copy.assign_code = this.assign_code;
		copy.responsible_code = this.responsible_code;
		copy.mail_notify = this.mail_notify;
		copy.notify_client = this.notify_client;
		copy.priority_code = this.priority_code;
		copy.response_days = this.response_days;
		copy.response_hrs = this.response_hrs;
		copy.response_mins = this.response_mins;
		copy.include_sat = this.include_sat;
		copy.include_sun = this.include_sun;
		copy.include_holidays = this.include_holidays;
		copy.include_sholidays = this.include_sholidays;
		copy.weekend_ind = this.weekend_ind;
		copy.after_pos_no = this.after_pos_no;
		copy.change_due_date = this.change_due_date;
		copy.change_action_reqd = this.change_action_reqd;
		copy.change_action_officer = this.change_action_officer;
		copy.change_priority = this.change_priority;
		copy.skip_time_taken = this.skip_time_taken;
		copy.trigger_priority = this.trigger_priority;
		copy.promt_for_time = this.promt_for_time;
		copy.request_out_time = this.request_out_time;
		copy.true_pos_no = this.true_pos_no;
		copy.false_pos_no = this.false_pos_no;
		copy.action_format = this.action_format;
		copy.cal_code = this.cal_code;
		return copy;
	}
	/// <summary>
	/// If the PBAny wraps an unbounded array, a new object is filled by reading positions 1 through
	/// 30 and casting each one to its field's type. For example, position 1 gives service_code,
	/// position 4 is cast to PBLong for position_no, and position 30 gives cal_code. Any other
	/// wrapped value is cast directly to this class.
	/// </summary>
	unsafe public static explicit operator c__request_profile_details (PBAny v)
	{
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
			c__request_profile_details obj = new c__request_profile_details ();
			obj.service_code = (PBString)(PBAny)array[1];
			obj.request_code = (PBString)(PBAny)array[2];
			obj.function_code = (PBString)(PBAny)array[3];
			// This line and the casts at positions 10 to 12, 18, 27 and 28 go through PBLong.
			// Every other position goes through PBString, so the array's element types must follow
			// the same pattern.
			obj.position_no = (PBLong)(PBAny)array[4];
			obj.assign_code = (PBString)(PBAny)array[5];
			obj.responsible_code = (PBString)(PBAny)array[6];
			obj.mail_notify = (PBString)(PBAny)array[7];
			obj.notify_client = (PBString)(PBAny)array[8];
			obj.priority_code = (PBString)(PBAny)array[9];
			obj.response_days = (PBLong)(PBAny)array[10];
			obj.response_hrs = (PBLong)(PBAny)array[11];
			obj.response_mins = (PBLong)(PBAny)array[12];
			obj.include_sat = (PBString)(PBAny)array[13];
			obj.include_sun = (PBString)(PBAny)array[14];
			obj.include_holidays = (PBString)(PBAny)array[15];
			obj.include_sholidays = (PBString)(PBAny)array[16];
			obj.weekend_ind = (PBString)(PBAny)array[17];
			obj.after_pos_no = (PBLong)(PBAny)array[18];
			obj.change_due_date = (PBString)(PBAny)array[19];
			obj.change_action_reqd = (PBString)(PBAny)array[20];
			obj.change_action_officer = (PBString)(PBAny)array[21];
			obj.change_priority = (PBString)(PBAny)array[22];
			obj.skip_time_taken = (PBString)(PBAny)array[23];
			obj.trigger_priority = (PBString)(PBAny)array[24];
			obj.promt_for_time = (PBString)(PBAny)array[25];
			obj.request_out_time = (PBString)(PBAny)array[26];
			obj.true_pos_no = (PBLong)(PBAny)array[27];
			obj.false_pos_no = (PBLong)(PBAny)array[28];
			obj.action_format = (PBString)(PBAny)array[29];
			obj.cal_code = (PBString)(PBAny)array[30];
			return obj;
		}
		else
			return (c__request_profile_details)v.Value;
	}
	/// <summary>
	/// Builds the array form by wrapping each field in its own PBAny and appending the fields in
	/// declaration order. Element n is then the field that the PBAny conversion reads from position
	/// n; for instance, the eighteenth element added is after_pos_no.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray ()
	{
		PBUnboundedAnyArray array_ = new PBUnboundedAnyArray ();
		array_.Add (new PBAny (this.service_code));
		array_.Add (new PBAny (this.request_code));
		array_.Add (new PBAny (this.function_code));
		// position_no is wrapped as a PBLong here, which matches the PBLong cast the reader
		// applies at position 4.
		array_.Add (new PBAny (this.position_no));
		array_.Add (new PBAny (this.assign_code));
		array_.Add (new PBAny (this.responsible_code));
		array_.Add (new PBAny (this.mail_notify));
		array_.Add (new PBAny (this.notify_client));
		array_.Add (new PBAny (this.priority_code));
		array_.Add (new PBAny (this.response_days));
		array_.Add (new PBAny (this.response_hrs));
		array_.Add (new PBAny (this.response_mins));
		array_.Add (new PBAny (this.include_sat));
		array_.Add (new PBAny (this.include_sun));
		array_.Add (new PBAny (this.include_holidays));
		array_.Add (new PBAny (this.include_sholidays));
		array_.Add (new PBAny (this.weekend_ind));
		array_.Add (new PBAny (this.after_pos_no));
		array_.Add (new PBAny (this.change_due_date));
		array_.Add (new PBAny (this.change_action_reqd));
		array_.Add (new PBAny (this.change_action_officer));
		array_.Add (new PBAny (this.change_priority));
		array_.Add (new PBAny (this.skip_time_taken));
		array_.Add (new PBAny (this.trigger_priority));
		array_.Add (new PBAny (this.promt_for_time));
		array_.Add (new PBAny (this.request_out_time));
		array_.Add (new PBAny (this.true_pos_no));
		array_.Add (new PBAny (this.false_pos_no));
		array_.Add (new PBAny (this.action_format));
		// cal_code is added last, giving thirty elements in total, the same count the reader walks
		// through.
		array_.Add (new PBAny (this.cal_code));
		return array_;
	}
}

/// <summary>
/// Sequential layout with Pack=1 keeps the thirty fields in declaration order with no padding, so
/// each int lies directly after the string field before it. CharSet.Ansi marshals every string
/// field as an ANSI character string. Whatever native structure receives this must use the same
/// order and the same one-byte packing.
/// </summary>
[StructLayout (LayoutKind.Sequential, Pack=1, CharSet = CharSet.Ansi)]
public struct c__request_profile_details_ansi {
	public string service_code;
	public string request_code;
	public string function_code;
	/// <summary>
	/// The int fields here stand for the PBLong fields of the class, at the same relative places in
	/// the field list.
	/// </summary>
	public int position_no;
	public string assign_code;
	public string responsible_code;
	public string mail_notify;
	public string notify_client;
	public string priority_code;
	public int response_days;
	public int response_hrs;
	public int response_mins;
	public string include_sat;
	public string include_sun;
	public string include_holidays;
	public string include_sholidays;
	public string weekend_ind;
	public int after_pos_no;
	public string change_due_date;
	public string change_action_reqd;
	public string change_action_officer;
	public string change_priority;
	public string skip_time_taken;
	public string trigger_priority;
	public string promt_for_time;
	public string request_out_time;
	public int true_pos_no;
	public int false_pos_no;
	public string action_format;
	public string cal_code;

	/// <summary>
	/// Copies every field into a new struct, casting each PBString to string and each PBLong to
	/// int, ready for marshaling with ANSI strings.
	/// </summary>
	unsafe public static implicit operator c__request_profile_details_ansi (c__request_profile_details other) {
		return new c__request_profile_details_ansi() {
			service_code = (string)other.service_code,
			request_code = (string)other.request_code,
			function_code = (string)other.function_code,
			position_no = (int)other.position_no,
			assign_code = (string)other.assign_code,
			responsible_code = (string)other.responsible_code,
			mail_notify = (string)other.mail_notify,
			notify_client = (string)other.notify_client,
			priority_code = (string)other.priority_code,
			response_days = (int)other.response_days,
			response_hrs = (int)other.response_hrs,
			response_mins = (int)other.response_mins,
			include_sat = (string)other.include_sat,
			include_sun = (string)other.include_sun,
			include_holidays = (string)other.include_holidays,
			include_sholidays = (string)other.include_sholidays,
			weekend_ind = (string)other.weekend_ind,
			after_pos_no = (int)other.after_pos_no,
			change_due_date = (string)other.change_due_date,
			change_action_reqd = (string)other.change_action_reqd,
			change_action_officer = (string)other.change_action_officer,
			change_priority = (string)other.change_priority,
			skip_time_taken = (string)other.skip_time_taken,
			trigger_priority = (string)other.trigger_priority,
			promt_for_time = (string)other.promt_for_time,
			request_out_time = (string)other.request_out_time,
			true_pos_no = (int)other.true_pos_no,
			false_pos_no = (int)other.false_pos_no,
			action_format = (string)other.action_format,
			cal_code = (string)other.cal_code,
		};
	}
	/// <summary>
	/// Builds a fresh class instance from the struct, wrapping each string in a PBString and each
	/// int in a PBLong. The result does not come from Clone, so it starts with a new object each
	/// time.
	/// </summary>
	unsafe public static implicit operator c__request_profile_details (c__request_profile_details_ansi other) {
		c__request_profile_details result = new c__request_profile_details ();
		result.service_code = (PBString)other.service_code;
		result.request_code = (PBString)other.request_code;
		result.function_code = (PBString)other.function_code;
		result.position_no = (PBLong)other.position_no;
		result.assign_code = (PBString)other.assign_code;
		result.responsible_code = (PBString)other.responsible_code;
		result.mail_notify = (PBString)other.mail_notify;
		result.notify_client = (PBString)other.notify_client;
		result.priority_code = (PBString)other.priority_code;
		result.response_days = (PBLong)other.response_days;
		result.response_hrs = (PBLong)other.response_hrs;
		result.response_mins = (PBLong)other.response_mins;
		result.include_sat = (PBString)other.include_sat;
		result.include_sun = (PBString)other.include_sun;
		result.include_holidays = (PBString)other.include_holidays;
		result.include_sholidays = (PBString)other.include_sholidays;
		result.weekend_ind = (PBString)other.weekend_ind;
		result.after_pos_no = (PBLong)other.after_pos_no;
		result.change_due_date = (PBString)other.change_due_date;
		result.change_action_reqd = (PBString)other.change_action_reqd;
		result.change_action_officer = (PBString)other.change_action_officer;
		result.change_priority = (PBString)other.change_priority;
		result.skip_time_taken = (PBString)other.skip_time_taken;
		result.trigger_priority = (PBString)other.trigger_priority;
		result.promt_for_time = (PBString)other.promt_for_time;
		result.request_out_time = (PBString)other.request_out_time;
		result.true_pos_no = (PBLong)other.true_pos_no;
		result.false_pos_no = (PBLong)other.false_pos_no;
		result.action_format = (PBString)other.action_format;
		result.cal_code = (PBString)other.cal_code;
		return result;
	}
}

/// <summary>
/// Matches the ANSI struct field for field and in the same packing. Only CharSet.Unicode differs,
/// so its string fields marshal as UTF-16 strings.
/// </summary>
[StructLayout (LayoutKind.Sequential, Pack=1, CharSet = CharSet.Unicode)]
public struct c__request_profile_details_unicode {
	public string service_code;
	public string request_code;
	public string function_code;
	/// <summary>
	/// Same int counterpart of position_no as in the ANSI struct. The int positions must stay
	/// identical in both structs for the two conversions to line up.
	/// </summary>
	public int position_no;
	public string assign_code;
	public string responsible_code;
	public string mail_notify;
	public string notify_client;
	public string priority_code;
	public int response_days;
	public int response_hrs;
	public int response_mins;
	public string include_sat;
	public string include_sun;
	public string include_holidays;
	public string include_sholidays;
	public string weekend_ind;
	public int after_pos_no;
	public string change_due_date;
	public string change_action_reqd;
	public string change_action_officer;
	public string change_priority;
	public string skip_time_taken;
	public string trigger_priority;
	public string promt_for_time;
	public string request_out_time;
	public int true_pos_no;
	public int false_pos_no;
	public string action_format;
	public string cal_code;

	/// <summary>
	/// Converts the class into the UTF-16 struct with the same casts as the ANSI conversion: string
	/// for the PBString fields and int for the PBLong fields.
	/// </summary>
	unsafe public static implicit operator c__request_profile_details_unicode (c__request_profile_details other) {
		return new c__request_profile_details_unicode() {
			service_code = (string)other.service_code,
			request_code = (string)other.request_code,
			function_code = (string)other.function_code,
			position_no = (int)other.position_no,
			assign_code = (string)other.assign_code,
			responsible_code = (string)other.responsible_code,
			mail_notify = (string)other.mail_notify,
			notify_client = (string)other.notify_client,
			priority_code = (string)other.priority_code,
			response_days = (int)other.response_days,
			response_hrs = (int)other.response_hrs,
			response_mins = (int)other.response_mins,
			include_sat = (string)other.include_sat,
			include_sun = (string)other.include_sun,
			include_holidays = (string)other.include_holidays,
			include_sholidays = (string)other.include_sholidays,
			weekend_ind = (string)other.weekend_ind,
			after_pos_no = (int)other.after_pos_no,
			change_due_date = (string)other.change_due_date,
			change_action_reqd = (string)other.change_action_reqd,
			change_action_officer = (string)other.change_action_officer,
			change_priority = (string)other.change_priority,
			skip_time_taken = (string)other.skip_time_taken,
			trigger_priority = (string)other.trigger_priority,
			promt_for_time = (string)other.promt_for_time,
			request_out_time = (string)other.request_out_time,
			true_pos_no = (int)other.true_pos_no,
			false_pos_no = (int)other.false_pos_no,
			action_format = (string)other.action_format,
			cal_code = (string)other.cal_code,
		};
	}
	/// <summary>
	/// Rebuilds a new class instance from the UTF-16 struct, wrapping strings in PBString and ints
	/// in PBLong in declaration order.
	/// </summary>
	unsafe public static implicit operator c__request_profile_details (c__request_profile_details_unicode other) {
		c__request_profile_details result = new c__request_profile_details ();
		result.service_code = (PBString)other.service_code;
		result.request_code = (PBString)other.request_code;
		result.function_code = (PBString)other.function_code;
		result.position_no = (PBLong)other.position_no;
		result.assign_code = (PBString)other.assign_code;
		result.responsible_code = (PBString)other.responsible_code;
		result.mail_notify = (PBString)other.mail_notify;
		result.notify_client = (PBString)other.notify_client;
		result.priority_code = (PBString)other.priority_code;
		result.response_days = (PBLong)other.response_days;
		result.response_hrs = (PBLong)other.response_hrs;
		result.response_mins = (PBLong)other.response_mins;
		result.include_sat = (PBString)other.include_sat;
		result.include_sun = (PBString)other.include_sun;
		result.include_holidays = (PBString)other.include_holidays;
		result.include_sholidays = (PBString)other.include_sholidays;
		result.weekend_ind = (PBString)other.weekend_ind;
		result.after_pos_no = (PBLong)other.after_pos_no;
		result.change_due_date = (PBString)other.change_due_date;
		result.change_action_reqd = (PBString)other.change_action_reqd;
		result.change_action_officer = (PBString)other.change_action_officer;
		result.change_priority = (PBString)other.change_priority;
		result.skip_time_taken = (PBString)other.skip_time_taken;
		result.trigger_priority = (PBString)other.trigger_priority;
		result.promt_for_time = (PBString)other.promt_for_time;
		result.request_out_time = (PBString)other.request_out_time;
		result.true_pos_no = (PBLong)other.true_pos_no;
		result.false_pos_no = (PBLong)other.false_pos_no;
		result.action_format = (PBString)other.action_format;
		result.cal_code = (PBString)other.cal_code;
		return result;
	}
}
#pragma warning restore 1591
