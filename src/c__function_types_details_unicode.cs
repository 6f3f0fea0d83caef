/*
 * Mirrors c__function_types_details as a value struct laid out for native interop with Unicode
 * strings, and converts between the two implicitly in both directions. Each conversion copies all
 * 39 fields by name, building either a new struct or a new c__function_types_details. A details
 * record can therefore be used wherever this struct is expected, and turned back again.
 */
using System;


/// <summary>
/// Sequential layout with Pack=1 keeps the fields in declaration order with no padding, and
/// CharSet.Unicode makes the string fields marshal as UTF-16; field order and types fix the native
/// layout, so reordering or retyping a field changes what the other side reads.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__function_types_details_unicode
{
	public string service_code;
	public string request_code;
	public string function_code;
	public string function_name;
	public string count_only;
	public string priority;
	/// <summary>
	/// The seven int fields (the three response times, max_no and the three allowance fields)
	/// marshal as 32-bit integers, and on_date is the only DateTime field.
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
	public string function_note;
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
	public string oride_ind;
	public string cal_code;
	public string weekend_ind;
	public int allowance_no;
	public int allowance_day;
	public int allowance_month;
	public string function_auto_help_notes;
	public string customer_notify;


	/// <summary>
	/// Builds the struct with an object initializer that reads each same-named field of other;
	/// where field types differ between the two sides, the language's implicit conversions bridge
	/// each assignment. Example: other.response_hrs of 4 becomes response_hrs 4 here.
	/// </summary>
	public static implicit operator c__function_types_details_unicode(c__function_types_details other)
	{
		return new c__function_types_details_unicode()
		{
			service_code = other.service_code,
			request_code = other.request_code,
			function_code = other.function_code,
			function_name = other.function_name,
			count_only = other.count_only,
			priority = other.priority,
			response_days = other.response_days,
			response_hrs = other.response_hrs,
			response_mins = other.response_mins,
			include_sat = other.include_sat,
			include_sun = other.include_sun,
			include_holiday = other.include_holiday,
			include_sholiday = other.include_sholiday,
			notify_client = other.notify_client,
			provider = other.provider,
			function_note = other.function_note,
			responsible_code = other.responsible_code,
			mail_notify = other.mail_notify,
			assign_to_input_officer = other.assign_to_input_officer,
			on_date = other.on_date,
			max_no = other.max_no,
			name_type = other.name_type,
			count_ind = other.count_ind,
			need_provider = other.need_provider,
			need_function = other.need_function,
			esc_notify = other.esc_notify,
			esc_officer = other.esc_officer,
			active_ind = other.active_ind,
			resp_from_actns = other.resp_from_actns,
			set_in_out_ind = other.set_in_out_ind,
			set_esc_ind = other.set_esc_ind,
			oride_ind = other.oride_ind,
			cal_code = other.cal_code,
			weekend_ind = other.weekend_ind,
			allowance_no = other.allowance_no,
			allowance_day = other.allowance_day,
			allowance_month = other.allowance_month,
			function_auto_help_notes = other.function_auto_help_notes,
			customer_notify = other.customer_notify,
		};
	}

	/// <summary>
	/// Reverse direction: starts from new c__function_types_details() and assigns every field back
	/// one by one. A field added to either type needs a matching line in both conversions, or it is
	/// dropped on the round trip.
	/// </summary>
	public static implicit operator c__function_types_details(c__function_types_details_unicode other)
	{
		c__function_types_details target = new c__function_types_details();
		target.service_code = other.service_code;
		target.request_code = other.request_code;
		target.function_code = other.function_code;
		target.function_name = other.function_name;
		target.count_only = other.count_only;
		target.priority = other.priority;
		target.response_days = other.response_days;
		target.response_hrs = other.response_hrs;
		target.response_mins = other.response_mins;
		target.include_sat = other.include_sat;
		target.include_sun = other.include_sun;
		target.include_holiday = other.include_holiday;
		target.include_sholiday = other.include_sholiday;
		target.notify_client = other.notify_client;
		target.provider = other.provider;
		target.function_note = other.function_note;
		target.responsible_code = other.responsible_code;
		target.mail_notify = other.mail_notify;
		target.assign_to_input_officer = other.assign_to_input_officer;
		target.on_date = other.on_date;
		target.max_no = other.max_no;
		target.name_type = other.name_type;
		target.count_ind = other.count_ind;
		target.need_provider = other.need_provider;
		target.need_function = other.need_function;
		target.esc_notify = other.esc_notify;
		target.esc_officer = other.esc_officer;
		target.active_ind = other.active_ind;
		target.resp_from_actns = other.resp_from_actns;
		target.set_in_out_ind = other.set_in_out_ind;
		target.set_esc_ind = other.set_esc_ind;
		target.oride_ind = other.oride_ind;
		target.cal_code = other.cal_code;
		target.weekend_ind = other.weekend_ind;
		target.allowance_no = other.allowance_no;
		target.allowance_day = other.allowance_day;
		target.allowance_month = other.allowance_month;
		target.function_auto_help_notes = other.function_auto_help_notes;
		target.customer_notify = other.customer_notify;
		return target;
	}
}

