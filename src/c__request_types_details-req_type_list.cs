/// <summary>
/// Holds the same request records in two forms: PowerBuilder structure classes built from PBString,
/// PBLong and PBUnboundedArray fields, and plain structs with sequential, one-byte-packed layout
/// for passing to native code. Each structure class turns itself into an any-array with
/// ToUnboundedAnyArray. Its explicit operator rebuilds it from a PBAny by reading that array back
/// by position, in the order the fields were added. Each record also has an _ansi and a _unicode
/// struct that differ only in the string character set, and implicit operators copy field by field
/// between these structs and the class. The list structs keep only their status, message and id
/// values, so detail arrays stay in the class form.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__request_types_details_ansi
{
	/// <summary>
	/// Under LayoutKind.Sequential the declaration order is the marshalled order. Pack=1 places
	/// each field straight after the previous one without padding, so moving or inserting a field
	/// changes the native layout. With no CharSet given, strings marshal as ANSI.
	/// </summary>
	public string service_code;
	public string request_code;
	public string request_name;
	public string count_only;
	public string priority;
	/// <summary>
	/// These ints, like max_no and the allowance_* fields, receive PBLong values through an (int)
	/// cast in the operator below and are wrapped back into PBLong on the way in.
	/// </summary>
	public int response_days;
	public int response_hrs;
	public int response_mins;
	public string include_sat;
	public string include_sun;
	public string include_holiday;
	public string include_sholiday;
	public string notify_client;
	public string provider;
	public string request_note;
	public string responsible_code;
	public string mail_notify;
	public string assign_to_input_officer;
	/// <summary>
	/// This is the only date field: it is System.DateTime here and PBDateTime in the managed
	/// record, and casts in both operators convert between them.
	/// </summary>
	public System.DateTime on_date;
	public int max_no;
	public string name_type;
	public string count_ind;
	public string need_provider;
	public string need_function;
	public string esc_notify;
	public string esc_officer;
	public string active_ind;
	public string resp_from_actns;
	public string set_in_out_ind;
	public string set_esc_ind;
	public string cal_code;
	public string weekend_ind;
	public int allowance_no;
	public int allowance_day;
	public int allowance_month;
	public string request_auto_help_notes;
	public string customer_notify;
	/// <summary>
	/// Because this operator is implicit, a c__request_types_details can be assigned or passed
	/// where this struct is expected without a cast. Each of the 37 fields is read from the record
	/// and cast to its plain type: PBString to string, PBLong to int, PBDateTime to DateTime. A
	/// field added to the record needs a line here, one in the reverse operator and the same pair
	/// in the _unicode struct. Otherwise it is left at the struct's zero value, null or 0, when
	/// converting this way.
	/// </summary>
	public static implicit operator c__request_types_details_ansi(c__request_types_details other)
	{
		// Using new on a struct zero-initialises every field, so the assignments below are what
		// give each field its value.
		c__request_types_details_ansi result_ = new c__request_types_details_ansi();
		result_.service_code = (string)other.service_code;
		result_.request_code = (string)other.request_code;
		result_.request_name = (string)other.request_name;
		result_.count_only = (string)other.count_only;
		result_.priority = (string)other.priority;
		result_.response_days = (int)other.response_days;
		result_.response_hrs = (int)other.response_hrs;
		result_.response_mins = (int)other.response_mins;
		result_.include_sat = (string)other.include_sat;
		result_.include_sun = (string)other.include_sun;
		result_.include_holiday = (string)other.include_holiday;
		result_.include_sholiday = (string)other.include_sholiday;
		result_.notify_client = (string)other.notify_client;
		result_.provider = (string)other.provider;
		result_.request_note = (string)other.request_note;
		result_.responsible_code = (string)other.responsible_code;
		result_.mail_notify = (string)other.mail_notify;
		result_.assign_to_input_officer = (string)other.assign_to_input_officer;
		result_.on_date = (System.DateTime)other.on_date;
		result_.max_no = (int)other.max_no;
		result_.name_type = (string)other.name_type;
		result_.count_ind = (string)other.count_ind;
		result_.need_provider = (string)other.need_provider;
		result_.need_function = (string)other.need_function;
		result_.esc_notify = (string)other.esc_notify;
		result_.esc_officer = (string)other.esc_officer;
		result_.active_ind = (string)other.active_ind;
		result_.resp_from_actns = (string)other.resp_from_actns;
		result_.set_in_out_ind = (string)other.set_in_out_ind;
		result_.set_esc_ind = (string)other.set_esc_ind;
		result_.cal_code = (string)other.cal_code;
		result_.weekend_ind = (string)other.weekend_ind;
		result_.allowance_no = (int)other.allowance_no;
		result_.allowance_day = (int)other.allowance_day;
		result_.allowance_month = (int)other.allowance_month;
		result_.request_auto_help_notes = (string)other.request_auto_help_notes;
		result_.customer_notify = (string)other.customer_notify;
		return result_;
	}

	/// <summary>
	/// A new c__request_types_details is created, and each plain value is wrapped in PBString,
	/// PBLong or PBDateTime through their conversion operators, in the same field order as the
	/// forward operator. Only the fields listed here are set; anything else on the record keeps
	/// what its constructor gives it.
	/// </summary>
	public static implicit operator c__request_types_details(c__request_types_details_ansi other)
	{
		c__request_types_details result_ = new c__request_types_details();
		result_.service_code = (Sybase.PowerBuilder.PBString)other.service_code;
		result_.request_code = (Sybase.PowerBuilder.PBString)other.request_code;
		result_.request_name = (Sybase.PowerBuilder.PBString)other.request_name;
		result_.count_only = (Sybase.PowerBuilder.PBString)other.count_only;
		result_.priority = (Sybase.PowerBuilder.PBString)other.priority;
		result_.response_days = (Sybase.PowerBuilder.PBLong)other.response_days;
		result_.response_hrs = (Sybase.PowerBuilder.PBLong)other.response_hrs;
		result_.response_mins = (Sybase.PowerBuilder.PBLong)other.response_mins;
		result_.include_sat = (Sybase.PowerBuilder.PBString)other.include_sat;
		result_.include_sun = (Sybase.PowerBuilder.PBString)other.include_sun;
		result_.include_holiday = (Sybase.PowerBuilder.PBString)other.include_holiday;
		result_.include_sholiday = (Sybase.PowerBuilder.PBString)other.include_sholiday;
		result_.notify_client = (Sybase.PowerBuilder.PBString)other.notify_client;
		result_.provider = (Sybase.PowerBuilder.PBString)other.provider;
		result_.request_note = (Sybase.PowerBuilder.PBString)other.request_note;
		result_.responsible_code = (Sybase.PowerBuilder.PBString)other.responsible_code;
		result_.mail_notify = (Sybase.PowerBuilder.PBString)other.mail_notify;
		result_.assign_to_input_officer = (Sybase.PowerBuilder.PBString)other.assign_to_input_officer;
		result_.on_date = (Sybase.PowerBuilder.PBDateTime)other.on_date;
		result_.max_no = (Sybase.PowerBuilder.PBLong)other.max_no;
		result_.name_type = (Sybase.PowerBuilder.PBString)other.name_type;
		result_.count_ind = (Sybase.PowerBuilder.PBString)other.count_ind;
		result_.need_provider = (Sybase.PowerBuilder.PBString)other.need_provider;
		result_.need_function = (Sybase.PowerBuilder.PBString)other.need_function;
		result_.esc_notify = (Sybase.PowerBuilder.PBString)other.esc_notify;
		result_.esc_officer = (Sybase.PowerBuilder.PBString)other.esc_officer;
		result_.active_ind = (Sybase.PowerBuilder.PBString)other.active_ind;
		result_.resp_from_actns = (Sybase.PowerBuilder.PBString)other.resp_from_actns;
		result_.set_in_out_ind = (Sybase.PowerBuilder.PBString)other.set_in_out_ind;
		result_.set_esc_ind = (Sybase.PowerBuilder.PBString)other.set_esc_ind;
		result_.cal_code = (Sybase.PowerBuilder.PBString)other.cal_code;
		result_.weekend_ind = (Sybase.PowerBuilder.PBString)other.weekend_ind;
		result_.allowance_no = (Sybase.PowerBuilder.PBLong)other.allowance_no;
		result_.allowance_day = (Sybase.PowerBuilder.PBLong)other.allowance_day;
		result_.allowance_month = (Sybase.PowerBuilder.PBLong)other.allowance_month;
		result_.request_auto_help_notes = (Sybase.PowerBuilder.PBString)other.request_auto_help_notes;
		result_.customer_notify = (Sybase.PowerBuilder.PBString)other.customer_notify;
		return result_;
	}
}

/// <summary>
/// This struct has the same fields in the same order as c__request_types_details_ansi.
/// CharSet.Unicode makes its strings marshal as two-byte UTF-16 characters instead of ANSI bytes,
/// so the two structs must be edited together to keep their layouts parallel.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__request_types_details_unicode
{
	public string service_code;
	public string request_code;
	public string request_name;
	public string count_only;
	public string priority;
	public int response_days;
	public int response_hrs;
	public int response_mins;
	public string include_sat;
	public string include_sun;
	public string include_holiday;
	public string include_sholiday;
	public string notify_client;
	public string provider;
	public string request_note;
	public string responsible_code;
	public string mail_notify;
	public string assign_to_input_officer;
	public System.DateTime on_date;
	public int max_no;
	public string name_type;
	public string count_ind;
	public string need_provider;
	public string need_function;
	public string esc_notify;
	public string esc_officer;
	public string active_ind;
	public string resp_from_actns;
	public string set_in_out_ind;
	public string set_esc_ind;
	public string cal_code;
	public string weekend_ind;
	public int allowance_no;
	public int allowance_day;
	public int allowance_month;
	public string request_auto_help_notes;
	public string customer_notify;
	/// <summary>
	/// This is the same copy as the ANSI forward operator, with identical string casts; the
	/// character set matters only once the struct is marshalled.
	/// </summary>
	public static implicit operator c__request_types_details_unicode(c__request_types_details other)
	{
		c__request_types_details_unicode result_ = new c__request_types_details_unicode();
		result_.service_code = (string)other.service_code;
		result_.request_code = (string)other.request_code;
		result_.request_name = (string)other.request_name;
		result_.count_only = (string)other.count_only;
		result_.priority = (string)other.priority;
		result_.response_days = (int)other.response_days;
		result_.response_hrs = (int)other.response_hrs;
		result_.response_mins = (int)other.response_mins;
		result_.include_sat = (string)other.include_sat;
		result_.include_sun = (string)other.include_sun;
		result_.include_holiday = (string)other.include_holiday;
		result_.include_sholiday = (string)other.include_sholiday;
		result_.notify_client = (string)other.notify_client;
		result_.provider = (string)other.provider;
		result_.request_note = (string)other.request_note;
		result_.responsible_code = (string)other.responsible_code;
		result_.mail_notify = (string)other.mail_notify;
		result_.assign_to_input_officer = (string)other.assign_to_input_officer;
		result_.on_date = (System.DateTime)other.on_date;
		result_.max_no = (int)other.max_no;
		result_.name_type = (string)other.name_type;
		result_.count_ind = (string)other.count_ind;
		result_.need_provider = (string)other.need_provider;
		result_.need_function = (string)other.need_function;
		result_.esc_notify = (string)other.esc_notify;
		result_.esc_officer = (string)other.esc_officer;
		result_.active_ind = (string)other.active_ind;
		result_.resp_from_actns = (string)other.resp_from_actns;
		result_.set_in_out_ind = (string)other.set_in_out_ind;
		result_.set_esc_ind = (string)other.set_esc_ind;
		result_.cal_code = (string)other.cal_code;
		result_.weekend_ind = (string)other.weekend_ind;
		result_.allowance_no = (int)other.allowance_no;
		result_.allowance_day = (int)other.allowance_day;
		result_.allowance_month = (int)other.allowance_month;
		result_.request_auto_help_notes = (string)other.request_auto_help_notes;
		result_.customer_notify = (string)other.customer_notify;
		return result_;
	}

	/// <summary>
	/// The body matches the ANSI reverse operator line for line, wrapping each value back into
	/// PowerBuilder types on a new record.
	/// </summary>
	public static implicit operator c__request_types_details(c__request_types_details_unicode other)
	{
		c__request_types_details result_ = new c__request_types_details();
		result_.service_code = (Sybase.PowerBuilder.PBString)other.service_code;
		result_.request_code = (Sybase.PowerBuilder.PBString)other.request_code;
		result_.request_name = (Sybase.PowerBuilder.PBString)other.request_name;
		result_.count_only = (Sybase.PowerBuilder.PBString)other.count_only;
		result_.priority = (Sybase.PowerBuilder.PBString)other.priority;
		result_.response_days = (Sybase.PowerBuilder.PBLong)other.response_days;
		result_.response_hrs = (Sybase.PowerBuilder.PBLong)other.response_hrs;
		result_.response_mins = (Sybase.PowerBuilder.PBLong)other.response_mins;
		result_.include_sat = (Sybase.PowerBuilder.PBString)other.include_sat;
		result_.include_sun = (Sybase.PowerBuilder.PBString)other.include_sun;
		result_.include_holiday = (Sybase.PowerBuilder.PBString)other.include_holiday;
		result_.include_sholiday = (Sybase.PowerBuilder.PBString)other.include_sholiday;
		result_.notify_client = (Sybase.PowerBuilder.PBString)other.notify_client;
		result_.provider = (Sybase.PowerBuilder.PBString)other.provider;
		result_.request_note = (Sybase.PowerBuilder.PBString)other.request_note;
		result_.responsible_code = (Sybase.PowerBuilder.PBString)other.responsible_code;
		result_.mail_notify = (Sybase.PowerBuilder.PBString)other.mail_notify;
		result_.assign_to_input_officer = (Sybase.PowerBuilder.PBString)other.assign_to_input_officer;
		result_.on_date = (Sybase.PowerBuilder.PBDateTime)other.on_date;
		result_.max_no = (Sybase.PowerBuilder.PBLong)other.max_no;
		result_.name_type = (Sybase.PowerBuilder.PBString)other.name_type;
		result_.count_ind = (Sybase.PowerBuilder.PBString)other.count_ind;
		result_.need_provider = (Sybase.PowerBuilder.PBString)other.need_provider;
		result_.need_function = (Sybase.PowerBuilder.PBString)other.need_function;
		result_.esc_notify = (Sybase.PowerBuilder.PBString)other.esc_notify;
		result_.esc_officer = (Sybase.PowerBuilder.PBString)other.esc_officer;
		result_.active_ind = (Sybase.PowerBuilder.PBString)other.active_ind;
		result_.resp_from_actns = (Sybase.PowerBuilder.PBString)other.resp_from_actns;
		result_.set_in_out_ind = (Sybase.PowerBuilder.PBString)other.set_in_out_ind;
		result_.set_esc_ind = (Sybase.PowerBuilder.PBString)other.set_esc_ind;
		result_.cal_code = (Sybase.PowerBuilder.PBString)other.cal_code;
		result_.weekend_ind = (Sybase.PowerBuilder.PBString)other.weekend_ind;
		result_.allowance_no = (Sybase.PowerBuilder.PBLong)other.allowance_no;
		result_.allowance_day = (Sybase.PowerBuilder.PBLong)other.allowance_day;
		result_.allowance_month = (Sybase.PowerBuilder.PBLong)other.allowance_month;
		result_.request_auto_help_notes = (Sybase.PowerBuilder.PBString)other.request_auto_help_notes;
		result_.customer_notify = (Sybase.PowerBuilder.PBString)other.customer_notify;
		return result_;
	}
}

/// <summary>
/// Registers the class under the structure name request_types_list. It carries a growable array of
/// c__request_types_details rows plus a status number and a message. It is the only form of this
/// record that holds the rows, because its _ansi and _unicode structs have no array field.
/// </summary>
[Sybase.PowerBuilder.PBGroup("request_types_list", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl")]
public class c__request_types_list : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// Starts from base.Clone() and then reassigns each declared field. request_types_det is set to
	/// the result of its own Clone() rather than to this instance's reference, while ws_status and
	/// ws_message are assigned directly.
	/// </summary>
	public override object Clone()
	{
		// The cast throws InvalidCastException if base.Clone() returns an object of another type.
		c__request_types_list result_ = (c__request_types_list)base.Clone();
		result_.request_types_det = (Sybase.PowerBuilder.PBUnboundedArray)request_types_det.Clone();
		result_.ws_status = ws_status;
		result_.ws_message = ws_message;
		return result_;
	}
	/// <summary>
	/// Accepts two shapes of PBAny. When the value is an unbounded array, it is read by position:
	/// [1] as request_types_det, [2] as ws_status and [3] as ws_message, the same order
	/// ToUnboundedAnyArray adds them. Otherwise the value is cast straight to this class, which
	/// throws InvalidCastException for any other type and returns null when the value is null.
	/// </summary>
	public static explicit operator c__request_types_list(Sybase.PowerBuilder.PBAny v)
	{
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
		{
			Sybase.PowerBuilder.PBUnboundedArray anyArray = (Sybase.PowerBuilder.PBUnboundedArray)v;
			c__request_types_list result = new c__request_types_list();
			// Indexing starts at 1, not 0, so the first entry ToUnboundedAnyArray adds is read
			// here from [1]. Each element is first taken as PBAny and then converted to the
			// field's type.
			result.request_types_det = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBAny)anyArray[1];
			result.ws_status = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)anyArray[2];
			result.ws_message = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)anyArray[3];
			return result;
		}
		else
		{
			return (c__request_types_list)v.Value;
		}
	}
	/// <summary>
	/// Writes the three fields in declaration order: array, status, message. The explicit operator
	/// above reads positions 1 to 3 with this meaning, so any change to the order or set of fields
	/// has to be made in both methods.
	/// </summary>
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		Sybase.PowerBuilder.PBUnboundedAnyArray anyArray = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		anyArray.Add(new Sybase.PowerBuilder.PBAny(request_types_det));
		anyArray.Add(new Sybase.PowerBuilder.PBAny(ws_status));
		anyArray.Add(new Sybase.PowerBuilder.PBAny(ws_message));
		return anyArray;
	}
	/// <summary>
	/// Gives the element type of the unbounded array as metadata. It names the same type as the
	/// typeof passed to the constructor, and the two should change together.
	/// </summary>
	[Sybase.PowerBuilder.PBArray(typeof(c__request_types_details))]
	public Sybase.PowerBuilder.PBUnboundedArray request_types_det = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__request_types_details));
	/// <summary>
	/// Both scalars start from their type's DefaultValue. The _ansi and _unicode reverse operators
	/// overwrite them, while request_types_det stays as the field initializer created it.
	/// </summary>
	public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
}

/// <summary>
/// This packed struct holds only the status and message, since request_types_det has no counterpart
/// here. Converting a list to this struct leaves its rows behind, and converting back gives a new
/// list whose array is the one its initializer made.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__request_types_list_ansi
{
	/// <summary>
	/// With Pack=1 the int comes first and the string field follows immediately, with no padding
	/// between them.
	/// </summary>
	public int ws_status;
	public string ws_message;
	public static implicit operator c__request_types_list_ansi(c__request_types_list other)
	{
		c__request_types_list_ansi result_ = new c__request_types_list_ansi();
		result_.ws_status = (int)other.ws_status;
		result_.ws_message = (string)other.ws_message;
		return result_;
	}

	/// <summary>
	/// Sets only ws_status and ws_message on the new list, so none of the source list's detail rows
	/// appear in the result.
	/// </summary>
	public static implicit operator c__request_types_list(c__request_types_list_ansi other)
	{
		c__request_types_list result_ = new c__request_types_list();
		result_.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
		result_.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
		return result_;
	}
}

/// <summary>
/// Uses the same two fields and order as the ANSI list struct, with the message marshalled as a
/// Unicode string.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__request_types_list_unicode
{
	public int ws_status;
	public string ws_message;
	/// <summary>
	/// Copies status and message only; request_types_det is not read.
	/// </summary>
	public static implicit operator c__request_types_list_unicode(c__request_types_list other)
	{
		c__request_types_list_unicode result_ = new c__request_types_list_unicode();
		result_.ws_status = (int)other.ws_status;
		result_.ws_message = (string)other.ws_message;
		return result_;
	}

	/// <summary>
	/// The result's request_types_det is whatever the new list's field initializer creates.
	/// </summary>
	public static implicit operator c__request_types_list(c__request_types_list_unicode other)
	{
		c__request_types_list result_ = new c__request_types_list();
		result_.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
		result_.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
		return result_;
	}
}

/// <summary>
/// Registers the structure request_udf_list: a status, a message and a request_id followed by an
/// array of c__udf_details rows. Here the array is the last member, so its any-array positions are
/// 1 ws_status, 2 ws_message, 3 request_id and 4 udf_dets. This differs from c__request_types_list,
/// where the array comes first.
/// </summary>
[Sybase.PowerBuilder.PBGroup("request_udf_list", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl")]
public class c__request_udf_list : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// As in the other Clone methods, the three scalars, request_id included, are reassigned
	/// directly, and only udf_dets takes the result of its own Clone().
	/// </summary>
	public override object Clone()
	{
		c__request_udf_list result_ = (c__request_udf_list)base.Clone();
		result_.ws_status = ws_status;
		result_.ws_message = ws_message;
		result_.request_id = request_id;
		result_.udf_dets = (Sybase.PowerBuilder.PBUnboundedArray)udf_dets.Clone();
		return result_;
	}
	/// <summary>
	/// Mirrors ToUnboundedAnyArray. For example, an array whose entries are a status, a message, a
	/// request id and a row array, in that order, fills ws_status from [1], ws_message from [2],
	/// request_id from [3] and udf_dets from [4]. An array built in another order would put values
	/// in the wrong fields.
	/// </summary>
	public static explicit operator c__request_udf_list(Sybase.PowerBuilder.PBAny v)
	{
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
		{
			Sybase.PowerBuilder.PBUnboundedArray anyArray = (Sybase.PowerBuilder.PBUnboundedArray)v;
			c__request_udf_list result = new c__request_udf_list();
			result.ws_status = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)anyArray[1];
			result.ws_message = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)anyArray[2];
			result.request_id = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)anyArray[3];
			result.udf_dets = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBAny)anyArray[4];
			return result;
		}
		else
		{
			// A PBAny that already holds a c__request_udf_list yields that same object, not a
			// copy.
			return (c__request_udf_list)v.Value;
		}
	}
	/// <summary>
	/// Adds four entries in declaration order; udf_dets is added last, so the explicit operator
	/// reads it from position 4.
	/// </summary>
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		Sybase.PowerBuilder.PBUnboundedAnyArray anyArray = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		anyArray.Add(new Sybase.PowerBuilder.PBAny(ws_status));
		anyArray.Add(new Sybase.PowerBuilder.PBAny(ws_message));
		anyArray.Add(new Sybase.PowerBuilder.PBAny(request_id));
		anyArray.Add(new Sybase.PowerBuilder.PBAny(udf_dets));
		return anyArray;
	}
	public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBLong request_id = Sybase.PowerBuilder.PBLong.DefaultValue;
	/// <summary>
	/// This is element-type metadata for udf_dets and matches the typeof given to the array
	/// constructor.
	/// </summary>
	[Sybase.PowerBuilder.PBArray(typeof(c__udf_details))]
	public Sybase.PowerBuilder.PBUnboundedArray udf_dets = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__udf_details));
}

/// <summary>
/// Keeps the three scalar members of c__request_udf_list but leaves out udf_dets, so only the
/// scalar values cross through this struct.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__request_udf_list_ansi
{
	public int ws_status;
	public string ws_message;
	/// <summary>
	/// Sequential layout places this after the string field, so the native layout is status,
	/// message, id in that order.
	/// </summary>
	public int request_id;
	public static implicit operator c__request_udf_list_ansi(c__request_udf_list other)
	{
		c__request_udf_list_ansi result_ = new c__request_udf_list_ansi();
		result_.ws_status = (int)other.ws_status;
		result_.ws_message = (string)other.ws_message;
		result_.request_id = (int)other.request_id;
		return result_;
	}

	/// <summary>
	/// Rebuilds a list with the three scalars; udf_dets on the result is the array made by the
	/// field initializer.
	/// </summary>
	public static implicit operator c__request_udf_list(c__request_udf_list_ansi other)
	{
		c__request_udf_list result_ = new c__request_udf_list();
		result_.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
		result_.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
		result_.request_id = (Sybase.PowerBuilder.PBLong)other.request_id;
		return result_;
	}
}

/// <summary>
/// Has the same fields and order as c__request_udf_list_ansi, with the message marshalled as
/// Unicode.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__request_udf_list_unicode
{
	public int ws_status;
	public string ws_message;
	public int request_id;
	/// <summary>
	/// Makes the same three copies as the ANSI version.
	/// </summary>
	public static implicit operator c__request_udf_list_unicode(c__request_udf_list other)
	{
		c__request_udf_list_unicode result_ = new c__request_udf_list_unicode();
		result_.ws_status = (int)other.ws_status;
		result_.ws_message = (string)other.ws_message;
		result_.request_id = (int)other.request_id;
		return result_;
	}

	public static implicit operator c__request_udf_list(c__request_udf_list_unicode other)
	{
		c__request_udf_list result_ = new c__request_udf_list();
		result_.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
		result_.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
		result_.request_id = (Sybase.PowerBuilder.PBLong)other.request_id;
		return result_;
	}
}

/// <summary>
/// Registers the structure req_type_details, which holds a name string and a code string and
/// nothing else. Unlike the list structures, its _ansi and _unicode forms therefore carry every
/// member.
/// </summary>
[Sybase.PowerBuilder.PBGroup("req_type_details", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl")]
public class c__req_type_details : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// With no array member, Clone only reassigns the two strings after base.Clone().
	/// </summary>
	public override object Clone()
	{
		c__req_type_details result_ = (c__req_type_details)base.Clone();
		result_.req_type_name = req_type_name;
		result_.req_type_code = req_type_code;
		return result_;
	}
	/// <summary>
	/// Reads [1] as req_type_name and [2] as req_type_code, the order ToUnboundedAnyArray writes
	/// them. Swapping the order on only one side would exchange name and code.
	/// </summary>
	public static explicit operator c__req_type_details(Sybase.PowerBuilder.PBAny v)
	{
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
		{
			Sybase.PowerBuilder.PBUnboundedArray anyArray = (Sybase.PowerBuilder.PBUnboundedArray)v;
			c__req_type_details result = new c__req_type_details();
			result.req_type_name = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)anyArray[1];
			result.req_type_code = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)anyArray[2];
			return result;
		}
		else
		{
			return (c__req_type_details)v.Value;
		}
	}
	/// <summary>
	/// Writes two entries: the name first, then the code.
	/// </summary>
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		Sybase.PowerBuilder.PBUnboundedAnyArray anyArray = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		anyArray.Add(new Sybase.PowerBuilder.PBAny(req_type_name));
		anyArray.Add(new Sybase.PowerBuilder.PBAny(req_type_code));
		return anyArray;
	}
	/// <summary>
	/// This declaration order is also the order used in the any-array and in both structs below.
	/// </summary>
	public Sybase.PowerBuilder.PBString req_type_name = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString req_type_code = Sybase.PowerBuilder.PBString.DefaultValue;
}

/// <summary>
/// This is a complete ANSI copy of c__req_type_details, with both strings in the same order.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__req_type_details_ansi
{
	public string req_type_name;
	public string req_type_code;
	/// <summary>
	/// Each PBString becomes a plain string through its cast operator.
	/// </summary>
	public static implicit operator c__req_type_details_ansi(c__req_type_details other)
	{
		c__req_type_details_ansi result_ = new c__req_type_details_ansi();
		result_.req_type_name = (string)other.req_type_name;
		result_.req_type_code = (string)other.req_type_code;
		return result_;
	}

	/// <summary>
	/// Creates a new c__req_type_details and wraps both strings back into PBString.
	/// </summary>
	public static implicit operator c__req_type_details(c__req_type_details_ansi other)
	{
		c__req_type_details result_ = new c__req_type_details();
		result_.req_type_name = (Sybase.PowerBuilder.PBString)other.req_type_name;
		result_.req_type_code = (Sybase.PowerBuilder.PBString)other.req_type_code;
		return result_;
	}
}

/// <summary>
/// This Unicode twin of c__req_type_details_ansi differs only in that its strings marshal as
/// UTF-16.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__req_type_details_unicode
{
	public string req_type_name;
	public string req_type_code;
	public static implicit operator c__req_type_details_unicode(c__req_type_details other)
	{
		c__req_type_details_unicode result_ = new c__req_type_details_unicode();
		result_.req_type_name = (string)other.req_type_name;
		result_.req_type_code = (string)other.req_type_code;
		return result_;
	}

	public static implicit operator c__req_type_details(c__req_type_details_unicode other)
	{
		c__req_type_details result_ = new c__req_type_details();
		result_.req_type_name = (Sybase.PowerBuilder.PBString)other.req_type_name;
		result_.req_type_code = (Sybase.PowerBuilder.PBString)other.req_type_code;
		return result_;
	}
}

/// <summary>
/// Registers the structure req_type_list, a list of c__req_type_details rows with a message and a
/// status. Its members run message, status, array, unlike c__request_types_list, which runs array,
/// status, message. Any-arrays of the two list types therefore cannot be read with the same
/// indexes.
/// </summary>
[Sybase.PowerBuilder.PBGroup("req_type_list", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl")]
public class c__req_type_list : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// The message and status are reassigned directly, and req_type_dets receives the result of its
	/// own Clone().
	/// </summary>
	public override object Clone()
	{
		c__req_type_list result_ = (c__req_type_list)base.Clone();
		result_.ws_message = ws_message;
		result_.ws_status = ws_status;
		result_.req_type_dets = (Sybase.PowerBuilder.PBUnboundedArray)req_type_dets.Clone();
		return result_;
	}
	/// <summary>
	/// For the any-array written by ToUnboundedAnyArray, [1] is the message string, [2] the status
	/// number and [3] the row array. Only [2] has the same meaning as in c__request_types_list,
	/// where [1] is the array and [3] the message.
	/// </summary>
	public static explicit operator c__req_type_list(Sybase.PowerBuilder.PBAny v)
	{
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
		{
			Sybase.PowerBuilder.PBUnboundedArray anyArray = (Sybase.PowerBuilder.PBUnboundedArray)v;
			c__req_type_list result = new c__req_type_list();
			result.ws_message = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)anyArray[1];
			result.ws_status = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)anyArray[2];
			result.req_type_dets = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBAny)anyArray[3];
			return result;
		}
		else
		{
			// When the PBAny already holds this structure, the same object is returned.
			return (c__req_type_list)v.Value;
		}
	}
	/// <summary>
	/// Writes the message first, the status second and the array third; the explicit operator above
	/// depends on this order.
	/// </summary>
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		Sybase.PowerBuilder.PBUnboundedAnyArray anyArray = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		anyArray.Add(new Sybase.PowerBuilder.PBAny(ws_message));
		anyArray.Add(new Sybase.PowerBuilder.PBAny(ws_status));
		anyArray.Add(new Sybase.PowerBuilder.PBAny(req_type_dets));
		return anyArray;
	}
	public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
	/// <summary>
	/// This element-type metadata names c__req_type_details, matching the constructor argument.
	/// </summary>
	[Sybase.PowerBuilder.PBArray(typeof(c__req_type_details))]
	public Sybase.PowerBuilder.PBUnboundedArray req_type_dets = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__req_type_details));
}

/// <summary>
/// The string comes first and the int second, following the class's member order, and req_type_dets
/// is dropped.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__req_type_list_ansi
{
	public string ws_message;
	/// <summary>
	/// With Pack=1 this int follows the string field directly.
	/// </summary>
	public int ws_status;
	public static implicit operator c__req_type_list_ansi(c__req_type_list other)
	{
		c__req_type_list_ansi result_ = new c__req_type_list_ansi();
		result_.ws_message = (string)other.ws_message;
		result_.ws_status = (int)other.ws_status;
		return result_;
	}

	/// <summary>
	/// Returns a list with message and status set and req_type_dets as built by the initializer.
	/// </summary>
	public static implicit operator c__req_type_list(c__req_type_list_ansi other)
	{
		c__req_type_list result_ = new c__req_type_list();
		result_.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
		result_.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
		return result_;
	}
}

/// <summary>
/// This Unicode counterpart of the ANSI req_type_list struct has the same field order and no array.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__req_type_list_unicode
{
	public string ws_message;
	public int ws_status;
	public static implicit operator c__req_type_list_unicode(c__req_type_list other)
	{
		c__req_type_list_unicode result_ = new c__req_type_list_unicode();
		result_.ws_message = (string)other.ws_message;
		result_.ws_status = (int)other.ws_status;
		return result_;
	}

	/// <summary>
	/// Gives the same result as the ANSI reverse operator: message and status only.
	/// </summary>
	public static implicit operator c__req_type_list(c__req_type_list_unicode other)
	{
		c__req_type_list result_ = new c__req_type_list();
		result_.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
		result_.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
		return result_;
	}
}
