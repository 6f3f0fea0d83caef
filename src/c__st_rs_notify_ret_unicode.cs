/*
 * Mirrors the twelve fields of the notify structure in a sequential layout with one-byte packing
 * and CharSet.Unicode. The strings marshal as UTF-16 and the two identifiers as 32-bit ints.
 * Declaration order fixes the native layout and must match what native code expects.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[StructLayout(LayoutKind.Sequential,CharSet=CharSet.Unicode,Pack=1)]
public struct c__st_rs_notify_ret_unicode{
public int s_request_id;
public int s_action_id;
public string s_officer_code;
public string s_officer_type;
public string s_log_type;
public string s_comments;
public string s_auto_ind;
public string s_return;
public string s_class;
public string s_sender_code;
public string s_sent_to;
public string s_sent_from;
/// <summary>
/// Casts each PBLong to int and each PBString to string, matching fields by name, so declaration
/// order here does not affect the conversion.
/// </summary>
public static implicit operator c__st_rs_notify_ret_unicode(c__st_rs_notify_ret other){

return new c__st_rs_notify_ret_unicode(){
s_request_id = (int)other.s_request_id,
s_action_id = (int)other.s_action_id,
s_officer_code = (string)other.s_officer_code,
s_officer_type = (string)other.s_officer_type,
s_log_type = (string)other.s_log_type,
s_comments = (string)other.s_comments,
s_auto_ind = (string)other.s_auto_ind,
s_return = (string)other.s_return,
s_class = (string)other.s_class,
s_sender_code = (string)other.s_sender_code,
s_sent_to = (string)other.s_sent_to,
s_sent_from = (string)other.s_sent_from};
}

/// <summary>
/// Returns a new notify structure on each call, with all twelve fields cast back from the marshaled
/// values, including both ints turned back into PBLong.
/// </summary>
public static implicit operator c__st_rs_notify_ret(c__st_rs_notify_ret_unicode other){
c__st_rs_notify_ret s = new c__st_rs_notify_ret();
s.s_request_id = (PBLong)other.s_request_id;
s.s_action_id = (PBLong)other.s_action_id;
s.s_officer_code = (PBString)other.s_officer_code;
s.s_officer_type = (PBString)other.s_officer_type;
s.s_log_type = (PBString)other.s_log_type;
s.s_comments = (PBString)other.s_comments;
s.s_auto_ind = (PBString)other.s_auto_ind;
s.s_return = (PBString)other.s_return;
s.s_class = (PBString)other.s_class;
s.s_sender_code = (PBString)other.s_sender_code;
s.s_sent_to = (PBString)other.s_sent_to;
s.s_sent_from = (PBString)other.s_sent_from;
return s;
}
}
