using System;
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;

/// <summary>
/// This is the native mirror of the mail record. The sequential layout with Pack=1 means field
/// order and types define the byte layout the native side reads. Each PBLong is narrowed to Int32.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__st_rs_req_mail_ansi {
	public String s_officer_id; /* PBString */
	public Int32 s_req_id; /* PBLong */
	public String s_message; /* PBString */
	public Int32 s_act_id; /* PBLong */
	public String s_reason; /* PBString */
	public String s_provider; /* PBString */
	public String s_sender_code; /* PBString */
	public String s_officer_type; /* PBString */
			
	/// <summary>
	/// The conversions from PBString to String and from PBLong to Int32 go through the runtime's
	/// implicit operators, as marked on each line.
	/// </summary>
	public static implicit operator c__st_rs_req_mail_ansi(c__st_rs_req_mail other) {
	  		return new c__st_rs_req_mail_ansi {
	  		s_officer_id = other.s_officer_id, /* PBString to String */
	  		s_req_id = other.s_req_id, /* PBLong to Int32 */
	  		s_message = other.s_message, /* PBString to String */
	  		s_act_id = other.s_act_id, /* PBLong to Int32 */
	  		s_reason = other.s_reason, /* PBString to String */
	  		s_provider = other.s_provider, /* PBString to String */
	  		s_sender_code = other.s_sender_code, /* PBString to String */
	  		s_officer_type = other.s_officer_type, /* PBString to String */
		};
	}
	
	public static implicit operator c__st_rs_req_mail(c__st_rs_req_mail_ansi other) {
		c__st_rs_req_mail v = new c__st_rs_req_mail();
		v.s_officer_id = other.s_officer_id; /* String to PBString */
		v.s_req_id = other.s_req_id; /* Int32 to PBLong */
		v.s_message = other.s_message; /* String to PBString */
		v.s_act_id = other.s_act_id; /* Int32 to PBLong */
		v.s_reason = other.s_reason; /* String to PBString */
		v.s_provider = other.s_provider; /* String to PBString */
		v.s_sender_code = other.s_sender_code; /* String to PBString */
		v.s_officer_type = other.s_officer_type; /* String to PBString */
		return v;
	}
			
}

/// <summary>
/// This is identical to the ANSI mirror except that strings are marshalled as UTF-16. The field
/// order must stay in step with c__st_rs_req_mail_ansi and with the native side.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet= CharSet.Unicode)]
public struct c__st_rs_req_mail_unicode {
	public String s_officer_id; /* PBString */
	public Int32 s_req_id; /* PBLong */
	public String s_message; /* PBString */
	public Int32 s_act_id; /* PBLong */
	public String s_reason; /* PBString */
	public String s_provider; /* PBString */
	public String s_sender_code; /* PBString */
	public String s_officer_type; /* PBString */
			
	public static implicit operator c__st_rs_req_mail_unicode(c__st_rs_req_mail other) {
	  		return new c__st_rs_req_mail_unicode {
	  		s_officer_id = other.s_officer_id, /* PBString to String */
	  		s_req_id = other.s_req_id, /* PBLong to Int32 */
	  		s_message = other.s_message, /* PBString to String */
	  		s_act_id = other.s_act_id, /* PBLong to Int32 */
	  		s_reason = other.s_reason, /* PBString to String */
	  		s_provider = other.s_provider, /* PBString to String */
	  		s_sender_code = other.s_sender_code, /* PBString to String */
	  		s_officer_type = other.s_officer_type, /* PBString to String */
		};
	}
	
	public static implicit operator c__st_rs_req_mail(c__st_rs_req_mail_unicode other) {
		c__st_rs_req_mail v = new c__st_rs_req_mail();
		v.s_officer_id = other.s_officer_id; /* String to PBString */
		v.s_req_id = other.s_req_id; /* Int32 to PBLong */
		v.s_message = other.s_message; /* String to PBString */
		v.s_act_id = other.s_act_id; /* Int32 to PBLong */
		v.s_reason = other.s_reason; /* String to PBString */
		v.s_provider = other.s_provider; /* String to PBString */
		v.s_sender_code = other.s_sender_code; /* String to PBString */
		v.s_officer_type = other.s_officer_type; /* String to PBString */
		return v;
	}
			
}



/// <summary>
/// The runtime uses the group name and library path in this attribute to identify the structure.
/// Every field starts at its type's DefaultValue, and the arrays start empty.
/// </summary>
[PBGroup("st_rs_req_sum",PBGroupType.Structure,"c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__st_rs_req_sum : PBStructure {
		
   	public PBLong s_request_id = PBLong.DefaultValue; /* PBLong */
   	public PBString s_officer = PBString.DefaultValue; /* PBString */
   	public PBDate s_date = PBDate.DefaultValue; /* PBDate */
   	public PBString s_service = PBString.DefaultValue; /* PBString */
   	public PBString s_request = PBString.DefaultValue; /* PBString */
   	public PBString s_format = PBString.DefaultValue; /* PBString */
   	public PBString s_function = PBString.DefaultValue; /* PBString */
   	public PBInt s_position = PBInt.DefaultValue; /* PBInt */
   	public PBInt s_apos_no = PBInt.DefaultValue; /* PBInt */
   	public PBString s_task = PBString.DefaultValue; /* PBString */
   	public PBLong s_limit = PBLong.DefaultValue; /* PBLong */
   	public PBLong s_actual = PBLong.DefaultValue; /* PBLong */
   	public PBString s_area = PBString.DefaultValue; /* PBString */
   	public PBDateTime s_datetime = PBDateTime.DefaultValue; /* PBDateTime */
   	public PBString s_flag = PBString.DefaultValue; /* PBString */
   	public PBLong s_action_id = PBLong.DefaultValue; /* PBLong */
   	public PBString s_sarea = PBString.DefaultValue; /* PBString */
   	public PBString s_prov = PBString.DefaultValue; /* PBString */
   	public PBLong s_name_id = PBLong.DefaultValue; /* PBLong */
   	[PBArray(typeof(PBString))]
   	public PBUnboundedStringArray s_array = new PBUnboundedStringArray(); /* PBString[] */
   	[PBArray(typeof(PBLong))]
   	public PBUnboundedLongArray s_anums = new PBUnboundedLongArray(); /* PBLong[] */
   	public PBString s_reg_no = PBString.DefaultValue; /* PBString */
   	public PBString s_teamware_window = PBString.DefaultValue; /* PBString */
   	public PBString s_manual_act = PBString.DefaultValue; /* PBString */
   	public PBLong s_add_id = PBLong.DefaultValue; /* PBLong */
   	public PBString s_prop_no = PBString.DefaultValue; /* PBString */
   	public PBLong s_address_id = PBLong.DefaultValue; /* PBLong */
   	public PBString s_return = PBString.DefaultValue; /* PBString */
   	public PBString s_oride = PBString.DefaultValue; /* PBString */
   	public PBString s_priority = PBString.DefaultValue; /* PBString */
   	public PBString s_user_id = PBString.DefaultValue; /* PBString */
   	public PBString s_act_reqd = PBString.DefaultValue; /* PBString */
   	public PBString s_officer_code = PBString.DefaultValue; /* PBString */
   	public PBString s_weekend = PBString.DefaultValue; /* PBString */
   	public PBBoolean s_sms_sent = PBBoolean.DefaultValue; /* PBBoolean */
   	public PBBoolean s_email_sent = PBBoolean.DefaultValue; /* PBBoolean */
   	public PBString s_sms_msg = PBString.DefaultValue; /* PBString */
   	public PBString s_email_msg = PBString.DefaultValue; /* PBString */
   	public c__st_rs_req_sum() : base() {			
   	}
   	
   	/// <summary>
   	/// base.Clone yields a copy whose fields are then reassigned one by one. Only the two arrays
   	/// are cloned deeply, so the copy gets its own array instances. Every other field is assigned
   	/// directly, so a new field left out here keeps whatever base.Clone produced.
   	/// </summary>
   	public override object Clone() {
   		c__st_rs_req_sum other = (c__st_rs_req_sum) base.Clone();
		other.s_request_id = this.s_request_id;
		other.s_officer = this.s_officer;
		other.s_date = this.s_date;
		other.s_service = this.s_service;
		other.s_request = this.s_request;
		other.s_format = this.s_format;
		other.s_function = this.s_function;
		other.s_position = this.s_position;
		other.s_apos_no = this.s_apos_no;
		other.s_task = this.s_task;
		other.s_limit = this.s_limit;
		other.s_actual = this.s_actual;
		other.s_area = this.s_area;
		other.s_datetime = this.s_datetime;
		other.s_flag = this.s_flag;
		other.s_action_id = this.s_action_id;
		other.s_sarea = this.s_sarea;
		other.s_prov = this.s_prov;
		other.s_name_id = this.s_name_id;
   		other.s_array = (PBUnboundedStringArray) this.s_array.Clone();
   		other.s_anums = (PBUnboundedLongArray) this.s_anums.Clone();
		other.s_reg_no = this.s_reg_no;
		other.s_teamware_window = this.s_teamware_window;
		other.s_manual_act = this.s_manual_act;
		other.s_add_id = this.s_add_id;
		other.s_prop_no = this.s_prop_no;
		other.s_address_id = this.s_address_id;
		other.s_return = this.s_return;
		other.s_oride = this.s_oride;
		other.s_priority = this.s_priority;
		other.s_user_id = this.s_user_id;
		other.s_act_reqd = this.s_act_reqd;
		other.s_officer_code = this.s_officer_code;
		other.s_weekend = this.s_weekend;
		other.s_sms_sent = this.s_sms_sent;
		other.s_email_sent = this.s_email_sent;
		other.s_sms_msg = this.s_sms_msg;
		other.s_email_msg = this.s_email_msg;
   		return other;
   	}
   	
   	public static explicit operator c__st_rs_req_sum(PBAny v) {
   		// A packed list of values is unpacked by position. The indexes run from 1 to 38 and must
   		// match the order ToUnboundedAnyArray adds fields, so a reorder or insertion in either
   		// method silently shifts every later field.
   		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray av = (PBUnboundedArray)(PBArray)v;
			c__st_rs_req_sum value = new c__st_rs_req_sum();
			value.s_request_id = (PBLong)(PBAny) av[1];
			value.s_officer = (PBString)(PBAny) av[2];
			value.s_date = (PBDate)(PBAny) av[3];
			value.s_service = (PBString)(PBAny) av[4];
			value.s_request = (PBString)(PBAny) av[5];
			value.s_format = (PBString)(PBAny) av[6];
			value.s_function = (PBString)(PBAny) av[7];
			value.s_position = (PBInt)(PBAny) av[8];
			value.s_apos_no = (PBInt)(PBAny) av[9];
			value.s_task = (PBString)(PBAny) av[10];
			value.s_limit = (PBLong)(PBAny) av[11];
			value.s_actual = (PBLong)(PBAny) av[12];
			value.s_area = (PBString)(PBAny) av[13];
			value.s_datetime = (PBDateTime)(PBAny) av[14];
			value.s_flag = (PBString)(PBAny) av[15];
			value.s_action_id = (PBLong)(PBAny) av[16];
			value.s_sarea = (PBString)(PBAny) av[17];
			value.s_prov = (PBString)(PBAny) av[18];
			value.s_name_id = (PBLong)(PBAny) av[19];
			// The two array fields sit at positions 20 and 21, between s_name_id and s_reg_no. The
			// native structs have no counterpart for them, so they survive only the Any-list and
			// Clone paths.
			value.s_array = (PBUnboundedStringArray)(PBArray)(PBAny) av[20];
			value.s_anums = (PBUnboundedLongArray)(PBArray)(PBAny) av[21];
			value.s_reg_no = (PBString)(PBAny) av[22];
			value.s_teamware_window = (PBString)(PBAny) av[23];
			value.s_manual_act = (PBString)(PBAny) av[24];
			value.s_add_id = (PBLong)(PBAny) av[25];
			value.s_prop_no = (PBString)(PBAny) av[26];
			value.s_address_id = (PBLong)(PBAny) av[27];
			value.s_return = (PBString)(PBAny) av[28];
			value.s_oride = (PBString)(PBAny) av[29];
			value.s_priority = (PBString)(PBAny) av[30];
			value.s_user_id = (PBString)(PBAny) av[31];
			value.s_act_reqd = (PBString)(PBAny) av[32];
			value.s_officer_code = (PBString)(PBAny) av[33];
			value.s_weekend = (PBString)(PBAny) av[34];
			value.s_sms_sent = (PBBoolean)(PBAny) av[35];
			value.s_email_sent = (PBBoolean)(PBAny) av[36];
			value.s_sms_msg = (PBString)(PBAny) av[37];
			value.s_email_msg = (PBString)(PBAny) av[38];
		   	return (c__st_rs_req_sum)value;
   		} else {
		   	// A value that is not an unbounded array is taken to already hold a c__st_rs_req_sum.
		   	// Any other content fails the cast at run time.
		   	return (c__st_rs_req_sum) v.Value;
		}
   	}
   	
   	/// <summary>
   	/// The order here defines positions 1 to 38 that the PBAny conversion reads back. A field added
   	/// to the class must be appended in both places at the same index.
   	/// </summary>
   	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
   		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(this.s_request_id));
		arr.Add(new PBAny(this.s_officer));
		arr.Add(new PBAny(this.s_date));
		arr.Add(new PBAny(this.s_service));
		arr.Add(new PBAny(this.s_request));
		arr.Add(new PBAny(this.s_format));
		arr.Add(new PBAny(this.s_function));
		arr.Add(new PBAny(this.s_position));
		arr.Add(new PBAny(this.s_apos_no));
		arr.Add(new PBAny(this.s_task));
		arr.Add(new PBAny(this.s_limit));
		arr.Add(new PBAny(this.s_actual));
		arr.Add(new PBAny(this.s_area));
		arr.Add(new PBAny(this.s_datetime));
		arr.Add(new PBAny(this.s_flag));
		arr.Add(new PBAny(this.s_action_id));
		arr.Add(new PBAny(this.s_sarea));
		arr.Add(new PBAny(this.s_prov));
		arr.Add(new PBAny(this.s_name_id));
		arr.Add(new PBAny(this.s_array));
		arr.Add(new PBAny(this.s_anums));
		arr.Add(new PBAny(this.s_reg_no));
		arr.Add(new PBAny(this.s_teamware_window));
		arr.Add(new PBAny(this.s_manual_act));
		arr.Add(new PBAny(this.s_add_id));
		arr.Add(new PBAny(this.s_prop_no));
		arr.Add(new PBAny(this.s_address_id));
		arr.Add(new PBAny(this.s_return));
		arr.Add(new PBAny(this.s_oride));
		arr.Add(new PBAny(this.s_priority));
		arr.Add(new PBAny(this.s_user_id));
		arr.Add(new PBAny(this.s_act_reqd));
		arr.Add(new PBAny(this.s_officer_code));
		arr.Add(new PBAny(this.s_weekend));
		arr.Add(new PBAny(this.s_sms_sent));
		arr.Add(new PBAny(this.s_email_sent));
		arr.Add(new PBAny(this.s_sms_msg));
		arr.Add(new PBAny(this.s_email_msg));
   		return arr;
   	}

}
   
 
   
 
/// <summary>
/// This is the native mirror of c__st_rs_req_sum, and the field order fixes the layout with Pack=1,
/// so fields are not padded. s_array and s_anums are left out, so converting to this struct and
/// back yields empty arrays. No CharSet is given, so strings use the marshaller's default ANSI
/// encoding.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__st_rs_req_sum_ansi {
	public Int32 s_request_id; /* PBLong */
	public String s_officer; /* PBString */
	/// <summary>
	/// PBDate is carried as a full DateTime. The time part coming back from native code is passed
	/// into the PBDate conversion.
	/// </summary>
	public System.DateTime s_date; /* PBDate */
	public String s_service; /* PBString */
	public String s_request; /* PBString */
	public String s_format; /* PBString */
	public String s_function; /* PBString */
	/// <summary>
	/// PBInt maps to Int16, so the native side must use a 16-bit field here. Widening one side
	/// alone shifts every later field under Pack=1.
	/// </summary>
	public Int16 s_position; /* PBInt */
	public Int16 s_apos_no; /* PBInt */
	public String s_task; /* PBString */
	public Int32 s_limit; /* PBLong */
	public Int32 s_actual; /* PBLong */
	public String s_area; /* PBString */
	public System.DateTime s_datetime; /* PBDateTime */
	public String s_flag; /* PBString */
	public Int32 s_action_id; /* PBLong */
	public String s_sarea; /* PBString */
	public String s_prov; /* PBString */
	public Int32 s_name_id; /* PBLong */
	public String s_reg_no; /* PBString */
	public String s_teamware_window; /* PBString */
	public String s_manual_act; /* PBString */
	public Int32 s_add_id; /* PBLong */
	public String s_prop_no; /* PBString */
	public Int32 s_address_id; /* PBLong */
	public String s_return; /* PBString */
	public String s_oride; /* PBString */
	public String s_priority; /* PBString */
	public String s_user_id; /* PBString */
	public String s_act_reqd; /* PBString */
	public String s_officer_code; /* PBString */
	public String s_weekend; /* PBString */
	/// <summary>
	/// The flag is marshalled as a two-byte integer rather than a bool. The outbound conversion
	/// writes 1 for true and 0 otherwise, so a PBBoolean that is not exactly true, such as a
	/// default or null, is sent as 0.
	/// </summary>
	public Int16 s_sms_sent; /* PBBoolean */
	public Int16 s_email_sent; /* PBBoolean */
	public String s_sms_msg; /* PBString */
	public String s_email_msg; /* PBString */
			
	/// <summary>
	/// Each PBLong is narrowed to Int32 and each PBInt to Int16. The array fields are not copied.
	/// </summary>
	public static implicit operator c__st_rs_req_sum_ansi(c__st_rs_req_sum other) {
	  		return new c__st_rs_req_sum_ansi {
	  		s_request_id = other.s_request_id, /* PBLong to Int32 */
	  		s_officer = other.s_officer, /* PBString to String */
	  		s_date = other.s_date, /* PBDate to System.DateTime */
	  		s_service = other.s_service, /* PBString to String */
	  		s_request = other.s_request, /* PBString to String */
	  		s_format = other.s_format, /* PBString to String */
	  		s_function = other.s_function, /* PBString to String */
	  		s_position = other.s_position, /* PBInt to Int16 */
	  		s_apos_no = other.s_apos_no, /* PBInt to Int16 */
	  		s_task = other.s_task, /* PBString to String */
	  		s_limit = other.s_limit, /* PBLong to Int32 */
	  		s_actual = other.s_actual, /* PBLong to Int32 */
	  		s_area = other.s_area, /* PBString to String */
	  		s_datetime = other.s_datetime, /* PBDateTime to System.DateTime */
	  		s_flag = other.s_flag, /* PBString to String */
	  		s_action_id = other.s_action_id, /* PBLong to Int32 */
	  		s_sarea = other.s_sarea, /* PBString to String */
	  		s_prov = other.s_prov, /* PBString to String */
	  		s_name_id = other.s_name_id, /* PBLong to Int32 */
	  		s_reg_no = other.s_reg_no, /* PBString to String */
	  		s_teamware_window = other.s_teamware_window, /* PBString to String */
	  		s_manual_act = other.s_manual_act, /* PBString to String */
	  		s_add_id = other.s_add_id, /* PBLong to Int32 */
	  		s_prop_no = other.s_prop_no, /* PBString to String */
	  		s_address_id = other.s_address_id, /* PBLong to Int32 */
	  		s_return = other.s_return, /* PBString to String */
	  		s_oride = other.s_oride, /* PBString to String */
	  		s_priority = other.s_priority, /* PBString to String */
	  		s_user_id = other.s_user_id, /* PBString to String */
	  		s_act_reqd = other.s_act_reqd, /* PBString to String */
	  		s_officer_code = other.s_officer_code, /* PBString to String */
	  		s_weekend = other.s_weekend, /* PBString to String */
	  		s_sms_sent = ((bool)(other.s_sms_sent==(PBBoolean)true)?(PBInt.One):(PBInt.Zero)), /* PBBoolean to Int16 */
	  		s_email_sent = ((bool)(other.s_email_sent==(PBBoolean)true)?(PBInt.One):(PBInt.Zero)), /* PBBoolean to Int16 */
	  		s_sms_msg = other.s_sms_msg, /* PBString to String */
	  		s_email_msg = other.s_email_msg, /* PBString to String */
		};
	}
	
	/// <summary>
	/// A fresh structure starts from the runtime defaults, so the two array fields stay empty after
	/// this conversion.
	/// </summary>
	public static implicit operator c__st_rs_req_sum(c__st_rs_req_sum_ansi other) {
		c__st_rs_req_sum v = new c__st_rs_req_sum();
		v.s_request_id = other.s_request_id; /* Int32 to PBLong */
		v.s_officer = other.s_officer; /* String to PBString */
		v.s_date = other.s_date; /* System.DateTime to PBDate */
		v.s_service = other.s_service; /* String to PBString */
		v.s_request = other.s_request; /* String to PBString */
		v.s_format = other.s_format; /* String to PBString */
		v.s_function = other.s_function; /* String to PBString */
		v.s_position = other.s_position; /* Int16 to PBInt */
		v.s_apos_no = other.s_apos_no; /* Int16 to PBInt */
		v.s_task = other.s_task; /* String to PBString */
		v.s_limit = other.s_limit; /* Int32 to PBLong */
		v.s_actual = other.s_actual; /* Int32 to PBLong */
		v.s_area = other.s_area; /* String to PBString */
		v.s_datetime = other.s_datetime; /* System.DateTime to PBDateTime */
		v.s_flag = other.s_flag; /* String to PBString */
		v.s_action_id = other.s_action_id; /* Int32 to PBLong */
		v.s_sarea = other.s_sarea; /* String to PBString */
		v.s_prov = other.s_prov; /* String to PBString */
		v.s_name_id = other.s_name_id; /* Int32 to PBLong */
		v.s_reg_no = other.s_reg_no; /* String to PBString */
		v.s_teamware_window = other.s_teamware_window; /* String to PBString */
		v.s_manual_act = other.s_manual_act; /* String to PBString */
		v.s_add_id = other.s_add_id; /* Int32 to PBLong */
		v.s_prop_no = other.s_prop_no; /* String to PBString */
		v.s_address_id = other.s_address_id; /* Int32 to PBLong */
		v.s_return = other.s_return; /* String to PBString */
		v.s_oride = other.s_oride; /* String to PBString */
		v.s_priority = other.s_priority; /* String to PBString */
		v.s_user_id = other.s_user_id; /* String to PBString */
		v.s_act_reqd = other.s_act_reqd; /* String to PBString */
		v.s_officer_code = other.s_officer_code; /* String to PBString */
		v.s_weekend = other.s_weekend; /* String to PBString */
		// Any nonzero Int16 becomes true, not only 1. A native value of -1 or 2 maps to
		// PBBoolean.True, so a round trip normalises it to 1.
		v.s_sms_sent = (other.s_sms_sent==0) ? PBBoolean.False : PBBoolean.True ; /* Int16 to PBBoolean */
		v.s_email_sent = (other.s_email_sent==0) ? PBBoolean.False : PBBoolean.True ; /* Int16 to PBBoolean */
		v.s_sms_msg = other.s_sms_msg; /* String to PBString */
		v.s_email_msg = other.s_email_msg; /* String to PBString */
		return v;
	}
			
}
