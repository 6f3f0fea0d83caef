/*
 * A sequential struct that mirrors st_rs_gen_notify_ret in plain .NET types, for interop
 * marshalling with ANSI strings. It has two implicit conversions, one to and one from the
 * PowerBuilder structure. Longs become int, strings become string, and the three booleans become
 * shorts holding 1 or 0. The attachment array has no field here, so it is lost on a round trip
 * through this struct.
 */
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;

/// <summary>
/// Pack = 1 removes padding between fields. With no CharSet given, the marshaller's default of Ansi
/// applies, so each string field is marshalled as a pointer to single-byte characters.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__st_rs_gen_notify_ret_ansi
{
	public int s_req_id;
	
	public int s_act_id;
	
	public int s_name_id;
	
	public string s_event;
	
	public string s_mode;
	
	public string s_email_addr;
	
	public string s_phone_no;
	
	public string s_subject;
	
	public string s_msg;
	
	public string s_officer;
	
	public string s_elrilin_link;
	
	/// <summary>
	/// Flag stored as a short, 1 for true and 0 otherwise, set by the conversion below.
	/// </summary>
	public short s_from_me;
	
	public string s_femail_addr;
	
	public string s_from_window;
	
	public string s_service;
	
	public string s_request;
	
	public string s_function;
	
	public string s_officer_code;
	
	public string s_officer_type;
	
	public string s_event_officer;
	
	public string s_email;
	
	public string s_sms;
	
	public short s_sms_sent;
	
	public short s_email_sent;
	
	public string s_sms_msg;
	
	public string s_email_msg;

	/// <summary>
	/// Converts the PowerBuilder structure into this struct field by field, in the same order as
	/// the declarations.
	/// </summary>
	public static implicit operator c__st_rs_gen_notify_ret_ansi(c__st_rs_gen_notify_ret other)
	{
		// Each boolean maps to 1 only when it compares equal to true; any other value becomes 0.
		// s_email_attach is not read, because this struct has nowhere to hold it.
		return new c__st_rs_gen_notify_ret_ansi()
		{
			s_req_id = (int)other.s_req_id,
			s_act_id = (int)other.s_act_id,
			s_name_id = (int)other.s_name_id,
			s_event = (string)other.s_event,
			s_mode = (string)other.s_mode,
			s_email_addr = (string)other.s_email_addr,
			s_phone_no = (string)other.s_phone_no,
			s_subject = (string)other.s_subject,
			s_msg = (string)other.s_msg,
			s_officer = (string)other.s_officer,
			s_elrilin_link = (string)other.s_elrilin_link,
			s_from_me = (short)((bool)(other.s_from_me == (PBBoolean)true) ? PBInt.One : PBInt.Zero),
			s_femail_addr = (string)other.s_femail_addr,
			s_from_window = (string)other.s_from_window,
			s_service = (string)other.s_service,
			s_request = (string)other.s_request,
			s_function = (string)other.s_function,
			s_officer_code = (string)other.s_officer_code,
			s_officer_type = (string)other.s_officer_type,
			s_event_officer = (string)other.s_event_officer,
			s_email = (string)other.s_email,
			s_sms = (string)other.s_sms,
			s_sms_sent = (short)((bool)(other.s_sms_sent == (PBBoolean)true) ? PBInt.One : PBInt.Zero),
			s_email_sent = (short)((bool)(other.s_email_sent == (PBBoolean)true) ? PBInt.One : PBInt.Zero),
			s_sms_msg = (string)other.s_sms_msg,
			s_email_msg = (string)other.s_email_msg,
		};
	}

	/// <summary>
	/// Rebuilds a new PowerBuilder structure from the struct. Any nonzero flag becomes True, so a
	/// short of 2 gives True and 0 gives False.
	/// </summary>
	public static implicit operator c__st_rs_gen_notify_ret(c__st_rs_gen_notify_ret_ansi other)
	{
		// s_email_attach is not set in this initializer, so the result keeps the field's initial
		// empty array.
		return new c__st_rs_gen_notify_ret()
		{
			s_req_id = (PBLong)other.s_req_id,
			s_act_id = (PBLong)other.s_act_id,
			s_name_id = (PBLong)other.s_name_id,
			s_event = (PBString)other.s_event,
			s_mode = (PBString)other.s_mode,
			s_email_addr = (PBString)other.s_email_addr,
			s_phone_no = (PBString)other.s_phone_no,
			s_subject = (PBString)other.s_subject,
			s_msg = (PBString)other.s_msg,
			s_officer = (PBString)other.s_officer,
			s_elrilin_link = (PBString)other.s_elrilin_link,
			s_from_me = other.s_from_me == 0 ? PBBoolean.False : PBBoolean.True,
			s_femail_addr = (PBString)other.s_femail_addr,
			s_from_window = (PBString)other.s_from_window,
			s_service = (PBString)other.s_service,
			s_request = (PBString)other.s_request,
			s_function = (PBString)other.s_function,
			s_officer_code = (PBString)other.s_officer_code,
			s_officer_type = (PBString)other.s_officer_type,
			s_event_officer = (PBString)other.s_event_officer,
			s_email = (PBString)other.s_email,
			s_sms = (PBString)other.s_sms,
			s_sms_sent = other.s_sms_sent == 0 ? PBBoolean.False : PBBoolean.True,
			s_email_sent = other.s_email_sent == 0 ? PBBoolean.False : PBBoolean.True,
			s_sms_msg = (PBString)other.s_sms_msg,
			s_email_msg = (PBString)other.s_email_msg,
		};
	}
}
