/*
 * Converts the PowerBuilder structure c__st_rs_enotify_ret to and from two flat, sequentially
 * laid-out structs, one marshalled with ANSI strings and one with Unicode strings. Each struct has
 * implicit conversion operators in both directions, so a caller can pass the PB structure where
 * either struct is expected and get a PB structure back. Each conversion copies every field by
 * name through an explicit cast between the PB wrapper type and its CLR type, such as PBDecimal to
 * decimal, PBLong to int, PBString to string and PBDateTime to DateTime. The only field whose
 * representation changes is s_attach, a PBBoolean on the PB side and a short here.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Sequential layout with Pack=1 places the fields in declaration order with no padding between
/// them. No CharSet is given, so the default ANSI marshalling applies to the string fields.
/// Reordering, adding or removing a field changes the layout that crosses the boundary.
/// </summary>
[StructLayout(LayoutKind.Sequential,Pack=1)]
public struct c__st_rs_enotify_ret_ansi
{
	/// <summary>
	/// The field list and its order are identical to c__st_rs_enotify_ret_unicode below. A change
	/// here must be repeated there and in all four conversion operators, or the two structs stop
	/// matching.
	/// </summary>
	public decimal s_req_id;
	public decimal s_act_id;
	public int s_event_no;
	/// <summary>
	/// Under the default ANSI CharSet, string fields are marshalled as narrow-character strings, so
	/// characters outside the ANSI code page may not survive the trip.
	/// </summary>
	public string s_event_name;
	public string s_msg_cmgr;
	public string s_msg_from;
	public string s_msg_to;
	public string s_msg_title;
	public string s_msg_body_1;
	public string s_msg_body_2;
	public string s_msg_body_3;
	public string s_to_cmgr;
	public string s_to_vip;
	public string s_to_iparty;
	public string s_to_a_offr;
	public string s_to_r_offr;
	public string s_to_i_offr;
	public string s_fld_name;
	public string s_return;
	public string s_current_txt;
	public string s_new_txt;
	public string s_msg_comment;
	public int s_start;
	public int s_end;
	public int s_from;
	public string s_data;
	public decimal s_key_id;
	public string s_officer;
	public string s_text;
	public decimal s_name_id;
	public string s_service;
	public string s_request;
	public string s_function;
	public string s_raw_text;
	public decimal s_number;
	public decimal s_actv_id;
	public DateTime s_f_dt;
	public DateTime s_t_dt;
	public string s_gtitle;
	public string s_new_ind;
	public DateTime s_dt;
	public decimal s_notify_id;
	public decimal s_doc_id;
	public decimal s_cust_id;
	public string s_retain;
	public string s_priority;
	public string s_case_creation;
	public int s_new_act_id;
	public string s_off_type;
	public int s_vip;
	public int s_send_id;
	public string s_sent_by;
	public string s_officer_name;
	public decimal s_actn_reqd;
	public string s_email_type;
	public string s_multiple;
	/// <summary>
	/// Holds the attach flag as a 0/1 number rather than a bool, so the native side sees a two-byte
	/// integer. The conversions below map it to and from the PBBoolean s_attach of the PB
	/// structure.
	/// </summary>
	public short s_attach;
	/// <summary>
	/// Builds a fresh struct from the PB structure by unwrapping each PB value with an explicit
	/// cast. It assigns every field of this struct, so none is left at its default.
	/// </summary>
	public static implicit operator c__st_rs_enotify_ret_ansi (c__st_rs_enotify_ret other)
	{
		c__st_rs_enotify_ret_ansi ansi = new c__st_rs_enotify_ret_ansi();
		// The decimal, int, string and DateTime casts rely on the explicit conversions the PB
		// wrapper types provide. A numeric value the target type cannot hold depends on those
		// conversions.
		ansi.s_req_id = (decimal)other.s_req_id;
		ansi.s_act_id = (decimal)other.s_act_id;
		ansi.s_event_no = (int)other.s_event_no;
		ansi.s_event_name = (string)other.s_event_name;
		ansi.s_msg_cmgr = (string)other.s_msg_cmgr;
		ansi.s_msg_from = (string)other.s_msg_from;
		ansi.s_msg_to = (string)other.s_msg_to;
		ansi.s_msg_title = (string)other.s_msg_title;
		ansi.s_msg_body_1 = (string)other.s_msg_body_1;
		ansi.s_msg_body_2 = (string)other.s_msg_body_2;
		ansi.s_msg_body_3 = (string)other.s_msg_body_3;
		ansi.s_to_cmgr = (string)other.s_to_cmgr;
		ansi.s_to_vip = (string)other.s_to_vip;
		ansi.s_to_iparty = (string)other.s_to_iparty;
		ansi.s_to_a_offr = (string)other.s_to_a_offr;
		ansi.s_to_r_offr = (string)other.s_to_r_offr;
		ansi.s_to_i_offr = (string)other.s_to_i_offr;
		ansi.s_fld_name = (string)other.s_fld_name;
		ansi.s_return = (string)other.s_return;
		ansi.s_current_txt = (string)other.s_current_txt;
		ansi.s_new_txt = (string)other.s_new_txt;
		ansi.s_msg_comment = (string)other.s_msg_comment;
		ansi.s_start = (int)other.s_start;
		ansi.s_end = (int)other.s_end;
		ansi.s_from = (int)other.s_from;
		ansi.s_data = (string)other.s_data;
		ansi.s_key_id = (decimal)other.s_key_id;
		ansi.s_officer = (string)other.s_officer;
		ansi.s_text = (string)other.s_text;
		ansi.s_name_id = (decimal)other.s_name_id;
		ansi.s_service = (string)other.s_service;
		ansi.s_request = (string)other.s_request;
		ansi.s_function = (string)other.s_function;
		ansi.s_raw_text = (string)other.s_raw_text;
		ansi.s_number = (decimal)other.s_number;
		ansi.s_actv_id = (decimal)other.s_actv_id;
		ansi.s_f_dt = (DateTime)other.s_f_dt;
		ansi.s_t_dt = (DateTime)other.s_t_dt;
		ansi.s_gtitle = (string)other.s_gtitle;
		ansi.s_new_ind = (string)other.s_new_ind;
		ansi.s_dt = (DateTime)other.s_dt;
		ansi.s_notify_id = (decimal)other.s_notify_id;
		ansi.s_doc_id = (decimal)other.s_doc_id;
		ansi.s_cust_id = (decimal)other.s_cust_id;
		ansi.s_retain = (string)other.s_retain;
		ansi.s_priority = (string)other.s_priority;
		ansi.s_case_creation = (string)other.s_case_creation;
		ansi.s_new_act_id = (int)other.s_new_act_id;
		ansi.s_off_type = (string)other.s_off_type;
		ansi.s_vip = (int)other.s_vip;
		ansi.s_send_id = (int)other.s_send_id;
		ansi.s_sent_by = (string)other.s_sent_by;
		ansi.s_officer_name = (string)other.s_officer_name;
		ansi.s_actn_reqd = (decimal)other.s_actn_reqd;
		ansi.s_email_type = (string)other.s_email_type;
		ansi.s_multiple = (string)other.s_multiple;
		// Compares the PBBoolean with PB true and casts the PB result to bool to choose between
		// PBInt.One and PBInt.Zero. The choice is then narrowed to short, so true is stored as 1
		// and false as 0.
		ansi.s_attach = (short)((bool)(other.s_attach == (PBBoolean)true) ? PBInt.One : PBInt.Zero);
		return ansi;
	}
	/// <summary>
	/// Reverse direction: wraps each CLR value in its PB type to rebuild a c__st_rs_enotify_ret.
	/// This is used when the struct comes back from the ANSI side.
	/// </summary>
	public static implicit operator c__st_rs_enotify_ret (c__st_rs_enotify_ret_ansi other)
	{
		// A new PB structure is created and every field listed here is assigned from the struct.
		c__st_rs_enotify_ret nonansi = new c__st_rs_enotify_ret();
		nonansi.s_req_id = (PBDecimal)other.s_req_id;
		nonansi.s_act_id = (PBDecimal)other.s_act_id;
		// The int fields come back as PBLong, which matches the int-to-long mapping used by the
		// forward operator.
		nonansi.s_event_no = (PBLong)other.s_event_no;
		nonansi.s_event_name = (PBString)other.s_event_name;
		nonansi.s_msg_cmgr = (PBString)other.s_msg_cmgr;
		nonansi.s_msg_from = (PBString)other.s_msg_from;
		nonansi.s_msg_to = (PBString)other.s_msg_to;
		nonansi.s_msg_title = (PBString)other.s_msg_title;
		nonansi.s_msg_body_1 = (PBString)other.s_msg_body_1;
		nonansi.s_msg_body_2 = (PBString)other.s_msg_body_2;
		nonansi.s_msg_body_3 = (PBString)other.s_msg_body_3;
		nonansi.s_to_cmgr = (PBString)other.s_to_cmgr;
		nonansi.s_to_vip = (PBString)other.s_to_vip;
		nonansi.s_to_iparty = (PBString)other.s_to_iparty;
		nonansi.s_to_a_offr = (PBString)other.s_to_a_offr;
		nonansi.s_to_r_offr = (PBString)other.s_to_r_offr;
		nonansi.s_to_i_offr = (PBString)other.s_to_i_offr;
		nonansi.s_fld_name = (PBString)other.s_fld_name;
		nonansi.s_return = (PBString)other.s_return;
		nonansi.s_current_txt = (PBString)other.s_current_txt;
		nonansi.s_new_txt = (PBString)other.s_new_txt;
		nonansi.s_msg_comment = (PBString)other.s_msg_comment;
		nonansi.s_start = (PBLong)other.s_start;
		nonansi.s_end = (PBLong)other.s_end;
		nonansi.s_from = (PBLong)other.s_from;
		nonansi.s_data = (PBString)other.s_data;
		nonansi.s_key_id = (PBDecimal)other.s_key_id;
		nonansi.s_officer = (PBString)other.s_officer;
		nonansi.s_text = (PBString)other.s_text;
		nonansi.s_name_id = (PBDecimal)other.s_name_id;
		nonansi.s_service = (PBString)other.s_service;
		nonansi.s_request = (PBString)other.s_request;
		nonansi.s_function = (PBString)other.s_function;
		nonansi.s_raw_text = (PBString)other.s_raw_text;
		nonansi.s_number = (PBDecimal)other.s_number;
		nonansi.s_actv_id = (PBDecimal)other.s_actv_id;
		nonansi.s_f_dt = (PBDateTime)other.s_f_dt;
		nonansi.s_t_dt = (PBDateTime)other.s_t_dt;
		nonansi.s_gtitle = (PBString)other.s_gtitle;
		nonansi.s_new_ind = (PBString)other.s_new_ind;
		nonansi.s_dt = (PBDateTime)other.s_dt;
		nonansi.s_notify_id = (PBDecimal)other.s_notify_id;
		nonansi.s_doc_id = (PBDecimal)other.s_doc_id;
		nonansi.s_cust_id = (PBDecimal)other.s_cust_id;
		nonansi.s_retain = (PBString)other.s_retain;
		nonansi.s_priority = (PBString)other.s_priority;
		nonansi.s_case_creation = (PBString)other.s_case_creation;
		nonansi.s_new_act_id = (PBLong)other.s_new_act_id;
		nonansi.s_off_type = (PBString)other.s_off_type;
		nonansi.s_vip = (PBLong)other.s_vip;
		nonansi.s_send_id = (PBLong)other.s_send_id;
		nonansi.s_sent_by = (PBString)other.s_sent_by;
		nonansi.s_officer_name = (PBString)other.s_officer_name;
		nonansi.s_actn_reqd = (PBDecimal)other.s_actn_reqd;
		nonansi.s_email_type = (PBString)other.s_email_type;
		nonansi.s_multiple = (PBString)other.s_multiple;
		// Any non-zero short becomes true. For example, 1 or 5 both give PBBoolean.True, and only
		// 0 gives False. A struct holding 5 therefore comes back as 1 after a round trip through
		// both operators.
		nonansi.s_attach = (other.s_attach == 0 ? PBBoolean.False : PBBoolean.True);
		return nonansi;
	}
}
/// <summary>
/// Same field set and order as the ANSI struct, with Pack=1, but CharSet.Unicode makes the string
/// fields marshal as wide-character strings. Callers pick this struct or the ANSI one to suit the
/// string encoding the other side expects.
/// </summary>
[StructLayout(LayoutKind.Sequential,Pack=1,CharSet=CharSet.Unicode)]
public struct c__st_rs_enotify_ret_unicode
{
	/// <summary>
	/// Must stay field-for-field aligned with c__st_rs_enotify_ret_ansi, because both are filled
	/// from the same PB structure by parallel code.
	/// </summary>
	public decimal s_req_id;
	public decimal s_act_id;
	public int s_event_no;
	public string s_event_name;
	public string s_msg_cmgr;
	public string s_msg_from;
	public string s_msg_to;
	public string s_msg_title;
	public string s_msg_body_1;
	public string s_msg_body_2;
	public string s_msg_body_3;
	public string s_to_cmgr;
	public string s_to_vip;
	public string s_to_iparty;
	public string s_to_a_offr;
	public string s_to_r_offr;
	public string s_to_i_offr;
	public string s_fld_name;
	public string s_return;
	public string s_current_txt;
	public string s_new_txt;
	public string s_msg_comment;
	public int s_start;
	public int s_end;
	public int s_from;
	public string s_data;
	public decimal s_key_id;
	public string s_officer;
	public string s_text;
	public decimal s_name_id;
	public string s_service;
	public string s_request;
	public string s_function;
	public string s_raw_text;
	public decimal s_number;
	public decimal s_actv_id;
	public DateTime s_f_dt;
	public DateTime s_t_dt;
	public string s_gtitle;
	public string s_new_ind;
	public DateTime s_dt;
	public decimal s_notify_id;
	public decimal s_doc_id;
	public decimal s_cust_id;
	public string s_retain;
	public string s_priority;
	public string s_case_creation;
	public int s_new_act_id;
	public string s_off_type;
	public int s_vip;
	public int s_send_id;
	public string s_sent_by;
	public string s_officer_name;
	public decimal s_actn_reqd;
	public string s_email_type;
	public string s_multiple;
	public short s_attach;
	/// <summary>
	/// Same mapping as the ANSI forward operator. Only the CharSet of the target struct differs, so
	/// a field change must be made in both operators alike.
	/// </summary>
	public static implicit operator c__st_rs_enotify_ret_unicode (c__st_rs_enotify_ret other)
	{
		c__st_rs_enotify_ret_unicode unicode = new c__st_rs_enotify_ret_unicode();
		unicode.s_req_id = (decimal)other.s_req_id;
		unicode.s_act_id = (decimal)other.s_act_id;
		unicode.s_event_no = (int)other.s_event_no;
		unicode.s_event_name = (string)other.s_event_name;
		unicode.s_msg_cmgr = (string)other.s_msg_cmgr;
		unicode.s_msg_from = (string)other.s_msg_from;
		unicode.s_msg_to = (string)other.s_msg_to;
		unicode.s_msg_title = (string)other.s_msg_title;
		unicode.s_msg_body_1 = (string)other.s_msg_body_1;
		unicode.s_msg_body_2 = (string)other.s_msg_body_2;
		unicode.s_msg_body_3 = (string)other.s_msg_body_3;
		unicode.s_to_cmgr = (string)other.s_to_cmgr;
		unicode.s_to_vip = (string)other.s_to_vip;
		unicode.s_to_iparty = (string)other.s_to_iparty;
		unicode.s_to_a_offr = (string)other.s_to_a_offr;
		unicode.s_to_r_offr = (string)other.s_to_r_offr;
		unicode.s_to_i_offr = (string)other.s_to_i_offr;
		unicode.s_fld_name = (string)other.s_fld_name;
		unicode.s_return = (string)other.s_return;
		unicode.s_current_txt = (string)other.s_current_txt;
		unicode.s_new_txt = (string)other.s_new_txt;
		unicode.s_msg_comment = (string)other.s_msg_comment;
		unicode.s_start = (int)other.s_start;
		unicode.s_end = (int)other.s_end;
		unicode.s_from = (int)other.s_from;
		unicode.s_data = (string)other.s_data;
		unicode.s_key_id = (decimal)other.s_key_id;
		unicode.s_officer = (string)other.s_officer;
		unicode.s_text = (string)other.s_text;
		unicode.s_name_id = (decimal)other.s_name_id;
		unicode.s_service = (string)other.s_service;
		unicode.s_request = (string)other.s_request;
		unicode.s_function = (string)other.s_function;
		unicode.s_raw_text = (string)other.s_raw_text;
		unicode.s_number = (decimal)other.s_number;
		unicode.s_actv_id = (decimal)other.s_actv_id;
		unicode.s_f_dt = (DateTime)other.s_f_dt;
		unicode.s_t_dt = (DateTime)other.s_t_dt;
		unicode.s_gtitle = (string)other.s_gtitle;
		unicode.s_new_ind = (string)other.s_new_ind;
		unicode.s_dt = (DateTime)other.s_dt;
		unicode.s_notify_id = (decimal)other.s_notify_id;
		unicode.s_doc_id = (decimal)other.s_doc_id;
		unicode.s_cust_id = (decimal)other.s_cust_id;
		unicode.s_retain = (string)other.s_retain;
		unicode.s_priority = (string)other.s_priority;
		unicode.s_case_creation = (string)other.s_case_creation;
		unicode.s_new_act_id = (int)other.s_new_act_id;
		unicode.s_off_type = (string)other.s_off_type;
		unicode.s_vip = (int)other.s_vip;
		unicode.s_send_id = (int)other.s_send_id;
		unicode.s_sent_by = (string)other.s_sent_by;
		unicode.s_officer_name = (string)other.s_officer_name;
		unicode.s_actn_reqd = (decimal)other.s_actn_reqd;
		unicode.s_email_type = (string)other.s_email_type;
		unicode.s_multiple = (string)other.s_multiple;
		// Same rule as the ANSI version: a true PB flag becomes 1 and a false one 0.
		unicode.s_attach = (short)((bool)(other.s_attach == (PBBoolean)true) ? PBInt.One : PBInt.Zero);
		return unicode;
	}
	/// <summary>
	/// Rebuilds the PB structure from the Unicode struct, wrapping each CLR value in its PB type
	/// exactly as the ANSI reverse operator does.
	/// </summary>
	public static implicit operator c__st_rs_enotify_ret (c__st_rs_enotify_ret_unicode other)
	{
		c__st_rs_enotify_ret nonunicode = new c__st_rs_enotify_ret();
		nonunicode.s_req_id = (PBDecimal)other.s_req_id;
		nonunicode.s_act_id = (PBDecimal)other.s_act_id;
		nonunicode.s_event_no = (PBLong)other.s_event_no;
		nonunicode.s_event_name = (PBString)other.s_event_name;
		nonunicode.s_msg_cmgr = (PBString)other.s_msg_cmgr;
		nonunicode.s_msg_from = (PBString)other.s_msg_from;
		nonunicode.s_msg_to = (PBString)other.s_msg_to;
		nonunicode.s_msg_title = (PBString)other.s_msg_title;
		nonunicode.s_msg_body_1 = (PBString)other.s_msg_body_1;
		nonunicode.s_msg_body_2 = (PBString)other.s_msg_body_2;
		nonunicode.s_msg_body_3 = (PBString)other.s_msg_body_3;
		nonunicode.s_to_cmgr = (PBString)other.s_to_cmgr;
		nonunicode.s_to_vip = (PBString)other.s_to_vip;
		nonunicode.s_to_iparty = (PBString)other.s_to_iparty;
		nonunicode.s_to_a_offr = (PBString)other.s_to_a_offr;
		nonunicode.s_to_r_offr = (PBString)other.s_to_r_offr;
		nonunicode.s_to_i_offr = (PBString)other.s_to_i_offr;
		nonunicode.s_fld_name = (PBString)other.s_fld_name;
		nonunicode.s_return = (PBString)other.s_return;
		nonunicode.s_current_txt = (PBString)other.s_current_txt;
		nonunicode.s_new_txt = (PBString)other.s_new_txt;
		nonunicode.s_msg_comment = (PBString)other.s_msg_comment;
		nonunicode.s_start = (PBLong)other.s_start;
		nonunicode.s_end = (PBLong)other.s_end;
		nonunicode.s_from = (PBLong)other.s_from;
		nonunicode.s_data = (PBString)other.s_data;
		nonunicode.s_key_id = (PBDecimal)other.s_key_id;
		nonunicode.s_officer = (PBString)other.s_officer;
		nonunicode.s_text = (PBString)other.s_text;
		nonunicode.s_name_id = (PBDecimal)other.s_name_id;
		nonunicode.s_service = (PBString)other.s_service;
		nonunicode.s_request = (PBString)other.s_request;
		nonunicode.s_function = (PBString)other.s_function;
		nonunicode.s_raw_text = (PBString)other.s_raw_text;
		nonunicode.s_number = (PBDecimal)other.s_number;
		nonunicode.s_actv_id = (PBDecimal)other.s_actv_id;
		nonunicode.s_f_dt = (PBDateTime)other.s_f_dt;
		nonunicode.s_t_dt = (PBDateTime)other.s_t_dt;
		nonunicode.s_gtitle = (PBString)other.s_gtitle;
		nonunicode.s_new_ind = (PBString)other.s_new_ind;
		nonunicode.s_dt = (PBDateTime)other.s_dt;
		nonunicode.s_notify_id = (PBDecimal)other.s_notify_id;
		nonunicode.s_doc_id = (PBDecimal)other.s_doc_id;
		nonunicode.s_cust_id = (PBDecimal)other.s_cust_id;
		nonunicode.s_retain = (PBString)other.s_retain;
		nonunicode.s_priority = (PBString)other.s_priority;
		nonunicode.s_case_creation = (PBString)other.s_case_creation;
		nonunicode.s_new_act_id = (PBLong)other.s_new_act_id;
		nonunicode.s_off_type = (PBString)other.s_off_type;
		nonunicode.s_vip = (PBLong)other.s_vip;
		nonunicode.s_send_id = (PBLong)other.s_send_id;
		nonunicode.s_sent_by = (PBString)other.s_sent_by;
		nonunicode.s_officer_name = (PBString)other.s_officer_name;
		nonunicode.s_actn_reqd = (PBDecimal)other.s_actn_reqd;
		nonunicode.s_email_type = (PBString)other.s_email_type;
		nonunicode.s_multiple = (PBString)other.s_multiple;
		// A zero short gives PBBoolean.False and any other value gives True. A value such as -1
		// therefore normalises to 1 on the next forward conversion.
		nonunicode.s_attach = (other.s_attach == 0 ? PBBoolean.False : PBBoolean.True);
		return nonunicode;
	}
}
