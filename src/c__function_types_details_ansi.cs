/*
 * Mirrors c__function_types_details as a plain struct of CLR strings, ints and a DateTime, laid
 * out for native interop with ANSI strings. Two implicit operators convert between the
 * PowerBuilder structure and this struct, casting each of the 39 fields to the matching CLR or
 * PowerBuilder type. The struct's field order matches the structure's declaration order, and that
 * order sets the unmanaged layout a native caller sees.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web.UI;

/// <summary>
/// Sequential layout with Pack = 1 puts the fields in declaration order with no padding between
/// them, and CharSet.Ansi makes the string fields marshal as single-byte character strings.
/// Reordering or retyping a field therefore changes the native layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct c__function_types_details_ansi
{
	/// <summary>
	/// Each string field marshals as a pointer to an ANSI string, not as inline characters, so the
	/// struct's native size does not depend on string length.
	/// </summary>
	public string service_code;
	public string request_code;
	public string function_code;
	public string function_name;
	public string count_only;
	public string priority;
	/// <summary>
	/// The longs from the PowerBuilder structure become 32-bit ints here; the conversion operators
	/// cast between PBLong and int in both directions.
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
	/// <summary>
	/// on_date is the only non-string, non-int field and is converted to and from PBDateTime by the
	/// operators below.
	/// </summary>
	public DateTime on_date;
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
	/// Builds the interop struct from the PowerBuilder structure by casting every field to string,
	/// int or DateTime. Because the operator is implicit, a c__function_types_details can be passed
	/// wherever this struct is expected.
	/// </summary>
	public static implicit operator c__function_types_details_ansi( c__function_types_details other )
	{
		return new c__function_types_details_ansi {
			service_code = ( (string) other.service_code ) ,
			request_code = ( (string) other.request_code ) ,
			function_code = ( (string) other.function_code ) ,
			function_name = ( (string) other.function_name ) ,
			count_only = ( (string) other.count_only ) ,
			priority = ( (string) other.priority ) ,
			response_days = ( (int) other.response_days ) ,
			response_hrs = ( (int) other.response_hrs ) ,
			response_mins = ( (int) other.response_mins ) ,
			include_sat = ( (string) other.include_sat ) ,
			include_sun = ( (string) other.include_sun ) ,
			include_holiday = ( (string) other.include_holiday ) ,
			include_sholiday = ( (string) other.include_sholiday ) ,
			notify_client = ( (string) other.notify_client ) ,
			provider = ( (string) other.provider ) ,
			function_note = ( (string) other.function_note ) ,
			responsible_code = ( (string) other.responsible_code ) ,
			mail_notify = ( (string) other.mail_notify ) ,
			assign_to_input_officer = ( (string) other.assign_to_input_officer ) ,
			on_date = ( (DateTime) other.on_date ) ,
			max_no = ( (int) other.max_no ) ,
			name_type = ( (string) other.name_type ) ,
			count_ind = ( (string) other.count_ind ) ,
			need_provider = ( (string) other.need_provider ) ,
			need_function = ( (string) other.need_function ) ,
			esc_notify = ( (string) other.esc_notify ) ,
			esc_officer = ( (string) other.esc_officer ) ,
			active_ind = ( (string) other.active_ind ) ,
			resp_from_actns = ( (string) other.resp_from_actns ) ,
			set_in_out_ind = ( (string) other.set_in_out_ind ) ,
			set_esc_ind = ( (string) other.set_esc_ind ) ,
			oride_ind = ( (string) other.oride_ind ) ,
			cal_code = ( (string) other.cal_code ) ,
			weekend_ind = ( (string) other.weekend_ind ) ,
			allowance_no = ( (int) other.allowance_no ) ,
			allowance_day = ( (int) other.allowance_day ) ,
			allowance_month = ( (int) other.allowance_month ) ,
			function_auto_help_notes = ( (string) other.function_auto_help_notes ) ,
			customer_notify = ( (string) other.customer_notify ) 
		};
	}
	
	/// <summary>
	/// Converts back the other way, creating a fresh structure and casting each CLR field to
	/// PBString, PBLong or PBDateTime. This is the step that turns data filled in by native code
	/// into a structure the PowerBuilder side can use.
	/// </summary>
	public static implicit operator c__function_types_details( c__function_types_details_ansi other )
	{
		// Starting from a new instance means every field this operator assigns is overwritten, and
		// the structure's defaults apply only to a field left out of the list.
		c__function_types_details ret = new c__function_types_details();
		ret.service_code = (PBString)( other.service_code );
		ret.request_code = (PBString)( other.request_code );
		ret.function_code = (PBString)( other.function_code );
		ret.function_name = (PBString)( other.function_name );
		ret.count_only = (PBString)( other.count_only );
		ret.priority = (PBString)( other.priority );
		ret.response_days = (PBLong)( other.response_days );
		ret.response_hrs = (PBLong)( other.response_hrs );
		ret.response_mins = (PBLong)( other.response_mins );
		ret.include_sat = (PBString)( other.include_sat );
		ret.include_sun = (PBString)( other.include_sun );
		ret.include_holiday = (PBString)( other.include_holiday );
		ret.include_sholiday = (PBString)( other.include_sholiday );
		ret.notify_client = (PBString)( other.notify_client );
		ret.provider = (PBString)( other.provider );
		ret.function_note = (PBString)( other.function_note );
		ret.responsible_code = (PBString)( other.responsible_code );
		ret.mail_notify = (PBString)( other.mail_notify );
		ret.assign_to_input_officer = (PBString)( other.assign_to_input_officer );
		ret.on_date = (PBDateTime)( other.on_date );
		ret.max_no = (PBLong)( other.max_no );
		ret.name_type = (PBString)( other.name_type );
		ret.count_ind = (PBString)( other.count_ind );
		ret.need_provider = (PBString)( other.need_provider );
		ret.need_function = (PBString)( other.need_function );
		ret.esc_notify = (PBString)( other.esc_notify );
		ret.esc_officer = (PBString)( other.esc_officer );
		ret.active_ind = (PBString)( other.active_ind );
		ret.resp_from_actns = (PBString)( other.resp_from_actns );
		ret.set_in_out_ind = (PBString)( other.set_in_out_ind );
		ret.set_esc_ind = (PBString)( other.set_esc_ind );
		ret.oride_ind = (PBString)( other.oride_ind );
		ret.cal_code = (PBString)( other.cal_code );
		ret.weekend_ind = (PBString)( other.weekend_ind );
		ret.allowance_no = (PBLong)( other.allowance_no );
		ret.allowance_day = (PBLong)( other.allowance_day );
		ret.allowance_month = (PBLong)( other.allowance_month );
		ret.function_auto_help_notes = (PBString)( other.function_auto_help_notes );
		ret.customer_notify = (PBString)( other.customer_notify );
		return ret;
	}
	
}
